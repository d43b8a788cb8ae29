/*
 * Resets the detail view to a blank, "off" state. It does this by writing a fixed starting value
 * into every control it names: the power and defrost buttons get off codes, the cooling and
 * heating states get false, each output and warning LED gets LED_OFF, and each text block gets an
 * empty string. The method only writes to controls. It reads no device data, keeps no state, and
 * returns nothing. A control not named here keeps whatever it showed before. Enum in this file is
 * a project type that holds the nested SYSTEM_POWER, SYSTEM_DEFROSTING and LED_STATUS enums; it is
 * not System.Enum, which has no such members.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_ESSHP10.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_ESSHP10 : BaseDetailView
    {
        /// <summary>
        /// Overrides the base view's InitializeUI as one flat run of calls, with no branches or
        /// loops. No call reads a value that another call sets, so reordering the calls does not
        /// change the value each control receives. Every control named here must exist as a field
        /// of this partial class, or the file will not compile.
        /// </summary>
        public override void InitializeUI()
        {
            // The helpers take integer codes, so each enum member is cast to int before it is
            // passed. The trailing 0 is the same second argument used by every button and LED call
            // in this method.
            SetImagePowerButton(imgPower, (int)Enum.SYSTEM_POWER.POWER_OFF, 0);
            // The forced-defrost button starts from the DEF_OFF code, in the same way as the power
            // button above.
            SetImageDefrostButton(imgForcedDefrosting, (int)Enum.SYSTEM_DEFROSTING.DEF_OFF, 0);
            // Cooling and heating are both set to false, so neither mode is shown as active after
            // the reset.
            UpdateState(this.stateCooling, false);
            UpdateState(this.stateHeating, false);

            //제어 및 센서 정보
            UpdateTextBlock(this.txtWaterIn, "");
            // The reading fields get empty text instead of a number such as 0, so no value appears
            // in them until fresh data is written.
            UpdateTextBlock(this.txtWaterOut, "");
            UpdateTextBlock(this.txtPHEIn, "");
            UpdateTextBlock(this.txtPHEOut, "");
            UpdateTextBlock(this.txtOATemp, "");
            UpdateTextBlock(this.txtDischargeTemp, "");
            UpdateTextBlock(this.txtInhaleTemp, "");
            UpdateTextBlock(this.txtCondenseTemp, "");
            UpdateTextBlock(this.txtCoilIn, "");
            UpdateTextBlock(this.txtCoilOut, "");
            UpdateTextBlock(this.txtDRH, "");
            UpdateTextBlock(this.txtHP, "");
            UpdateTextBlock(this.txtLP, "");
            UpdateTextBlock(this.txt4waySwitching, "");
            // SetLEDForSystem is used for the twelve output indicators, from pump through alarm,
            // and each gets LED_OFF.
            SetLEDForSystem((int)Enum.LED_STATUS.LED_OFF, 0, imgOutputPump);
            SetLEDForSystem((int)Enum.LED_STATUS.LED_OFF, 0, imgOutputFan1);
            SetLEDForSystem((int)Enum.LED_STATUS.LED_OFF, 0, imgOutputFan2);
            SetLEDForSystem((int)Enum.LED_STATUS.LED_OFF, 0, imgOutputComp);
            SetLEDForSystem((int)Enum.LED_STATUS.LED_OFF, 0, imgOutputHeatStatus);
            SetLEDForSystem((int)Enum.LED_STATUS.LED_OFF, 0, imgOutputCoolStatus);
            SetLEDForSystem((int)Enum.LED_STATUS.LED_OFF, 0, imgOutputCoolHeatStatus);
            SetLEDForSystem((int)Enum.LED_STATUS.LED_OFF, 0, imgOutput4way);
            SetLEDForSystem((int)Enum.LED_STATUS.LED_OFF, 0, imgOutputINJ);
            SetLEDForSystem((int)Enum.LED_STATUS.LED_OFF, 0, imgOutputDRH);
            SetLEDForSystem((int)Enum.LED_STATUS.LED_OFF, 0, imgOutputCCH);
            SetLEDForSystem((int)Enum.LED_STATUS.LED_OFF, 0, imgOutputAlarm);

            // The warning indicators use a separate helper, SetLEDForWarning, with the same
            // LED_OFF code. A new LED should be reset through the helper that matches its group.
            // This block clears thirty-nine warning LEDs.
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnPump);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnFan1);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnFan2);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnComp);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnWFS1);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnWFS2);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnRP);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnWaterOutLowTemp);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnWaterOutHighTemp);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnWaterInLowTemp);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnWaterInHighTemp);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnDefrostUnstable);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnLPUnstable);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnOAInhaleTempDiff);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnDischargeTemp);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnHP);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnLP);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnEmergencyHP);
            // Indoor AI warnings run from 1 to 8 and outdoor AI warnings from 1 to 8. These match
            // the sixteen use-flag text fields cleared in the sensor setup block further down.
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnIndoorAI1);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnIndoorAI2);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnIndoorAI3);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnIndoorAI4);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnIndoorAI5);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnIndoorAI6);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnIndoorAI7);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnIndoorAI8);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnOutdoorAI1);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnOutdoorAI2);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnOutdoorAI3);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnOutdoorAI4);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnOutdoorAI5);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnOutdoorAI6);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnOutdoorAI7);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnOutdoorAI8);
            // The last five warnings concern pressure sensors and communication; they are cleared
            // in the same way as the rest.
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnHPSensor);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnLPSensor);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnPressureSensorComm);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnOutdoorUnitComm);
            SetLEDForWarning((int)Enum.LED_STATUS.LED_OFF, 0, imgWarnPressureSensorCommUnstable);

            // Five accumulated-run fields are cleared: equipment, fan 1, fan 2, compressor and
            // defrost.
            UpdateTextBlock(this.txtAccumEqpRun, "");
            UpdateTextBlock(this.txtAccumFan1, "");
            UpdateTextBlock(this.txtAccumFan2, "");
            UpdateTextBlock(this.txtAccumComp, "");
            UpdateTextBlock(this.txtAccumDefrost, "");

            //통신 기능
            UpdateTextBlock(this.txtOutageRecovery, "");

            //설정
            UpdateTextBlock(this.txtSetupOPMode, "");
            // Setting values are blanked the same way as sensor values, with empty text, so the
            // settings area shows nothing until it is filled again.
            UpdateTextBlock(this.txtSetupHeatingTemper, "");
            UpdateTextBlock(this.txtSetupCoolingTemper, "");
            UpdateTextBlock(this.txtSetupOutageRecovery, "");
            UpdateTextBlock(this.txtSetupPumpStopDelay, "");
            UpdateTextBlock(this.txtSetupRestartDelay, "");
            UpdateTextBlock(this.txtSetup4waySwitchingDelay, "");
            UpdateTextBlock(this.txtSetupHeatingMax, "");
            UpdateTextBlock(this.txtSetupHeatingDev, "");
            UpdateTextBlock(this.txtSetupCoolingMin, "");
            UpdateTextBlock(this.txtSetupCoolingDev, "");
            UpdateTextBlock(this.txtSetupPumpRun, "");
            // The DCH, DCC, DCCH and DCDef blocks each clear the same eleven fields, in the same
            // order: three start delays, three stop delays, HPS, HPC, LPS, HPCDev and LPSDev. A
            // field added to one block usually has a counterpart to add in the other three.
            UpdateTextBlock(this.txtDCHSetupStatusStartDelay, "");
            UpdateTextBlock(this.txtDCHSetupFanStartDelay, "");
            UpdateTextBlock(this.txtDCHSetupCompStartDelay, "");
            UpdateTextBlock(this.txtDCHSetupStatusStopDelay, "");
            UpdateTextBlock(this.txtDCHSetupFanStopDelay, "");
            UpdateTextBlock(this.txtDCHSetupCompStopDelay, "");
            UpdateTextBlock(this.txtDCHSetupHPS, "");
            UpdateTextBlock(this.txtDCHSetupHPC, "");
            UpdateTextBlock(this.txtDCHSetupLPS, "");
            UpdateTextBlock(this.txtDCHSetupHPCDev, "");
            UpdateTextBlock(this.txtDCHSetupLPSDev, "");
            // Second block of the eleven-field pattern, with the DCC prefix.
            UpdateTextBlock(this.txtDCCSetupStatusStartDelay, "");
            UpdateTextBlock(this.txtDCCSetupFanStartDelay, "");
            UpdateTextBlock(this.txtDCCSetupCompStartDelay, "");
            UpdateTextBlock(this.txtDCCSetupStatusStopDelay, "");
            UpdateTextBlock(this.txtDCCSetupFanStopDelay, "");
            UpdateTextBlock(this.txtDCCSetupCompStopDelay, "");
            UpdateTextBlock(this.txtDCCSetupHPS, "");
            UpdateTextBlock(this.txtDCCSetupHPC, "");
            UpdateTextBlock(this.txtDCCSetupLPS, "");
            UpdateTextBlock(this.txtDCCSetupHPCDev, "");
            UpdateTextBlock(this.txtDCCSetupLPSDev, "");
            // Third block of the eleven-field pattern, with the DCCH prefix.
            UpdateTextBlock(this.txtDCCHSetupStatusStartDelay, "");
            UpdateTextBlock(this.txtDCCHSetupFanStartDelay, "");
            UpdateTextBlock(this.txtDCCHSetupCompStartDelay, "");
            UpdateTextBlock(this.txtDCCHSetupStatusStopDelay, "");
            UpdateTextBlock(this.txtDCCHSetupFanStopDelay, "");
            UpdateTextBlock(this.txtDCCHSetupCompStopDelay, "");
            UpdateTextBlock(this.txtDCCHSetupHPS, "");
            UpdateTextBlock(this.txtDCCHSetupHPC, "");
            UpdateTextBlock(this.txtDCCHSetupLPS, "");
            UpdateTextBlock(this.txtDCCHSetupHPCDev, "");
            UpdateTextBlock(this.txtDCCHSetupLPSDev, "");
            // Fourth block of the eleven-field pattern, with the DCDef prefix.
            UpdateTextBlock(this.txtDCDefSetupStatusStartDelay, "");
            UpdateTextBlock(this.txtDCDefSetupFanStartDelay, "");
            UpdateTextBlock(this.txtDCDefSetupCompStartDelay, "");
            UpdateTextBlock(this.txtDCDefSetupStatusStopDelay, "");
            UpdateTextBlock(this.txtDCDefSetupFanStopDelay, "");
            UpdateTextBlock(this.txtDCDefSetupCompStopDelay, "");
            UpdateTextBlock(this.txtDCDefSetupHPS, "");
            UpdateTextBlock(this.txtDCDefSetupHPC, "");
            UpdateTextBlock(this.txtDCDefSetupLPS, "");
            UpdateTextBlock(this.txtDCDefSetupHPCDev, "");
            UpdateTextBlock(this.txtDCDefSetupLPSDev, "");
            // The auxiliary settings come in three temperature and deviation pairs, INJ, DRH and
            // CCH, each cleared as a pair.
            UpdateTextBlock(this.txtAuxSetupINJTemp, "");
            UpdateTextBlock(this.txtAuxSetupINJDev, "");
            UpdateTextBlock(this.txtAuxSetupDRHTemp, "");
            UpdateTextBlock(this.txtAuxSetupDRHDev, "");
            UpdateTextBlock(this.txtAuxSetupCCHTemp, "");
            UpdateTextBlock(this.txtAuxSetupCCHDev, "");
            // Five defrost settings are cleared, from outdoor-air temperature through the
            // finishing HP value.
            UpdateTextBlock(this.txtDefrostSetupOATemp, "");
            UpdateTextBlock(this.txtDefrostSetupOAInhaleTempDiff, "");
            UpdateTextBlock(this.txtDefrostSetupSuspendTime, "");
            UpdateTextBlock(this.txtDefrostSetupOPTime, "");
            UpdateTextBlock(this.txtDefrostSetupFinHP, "");
            UpdateTextBlock(this.txtSetupOutageRecovery, "");

            // Eight AO settings are cleared as two groups of four, heating first and then cooling.
            UpdateTextBlock(this.txtAOSetupHeatingPressure, "");
            UpdateTextBlock(this.txtAOSetupHeatingPressureDev, "");
            UpdateTextBlock(this.txtAOSetupHeatingPropMin, "");
            UpdateTextBlock(this.txtAOSetupHeatingPropMax, "");
            UpdateTextBlock(this.txtAOSetupCoolingProp, "");
            UpdateTextBlock(this.txtAOSetupCoolingPressureDev, "");
            UpdateTextBlock(this.txtAOSetupCoolingPropMin, "");
            UpdateTextBlock(this.txtAOSetupCoolingPropMax, "");

            // The use flags cover indoor AI1–AI8 and outdoor AI1–AI8, sixteen fields in all.
            UpdateTextBlock(this.txtSensorSetupUseIndoorUnitAI1, "");
            UpdateTextBlock(this.txtSensorSetupUseIndoorUnitAI2, "");
            UpdateTextBlock(this.txtSensorSetupUseIndoorUnitAI3, "");
            UpdateTextBlock(this.txtSensorSetupUseIndoorUnitAI4, "");
            UpdateTextBlock(this.txtSensorSetupUseIndoorUnitAI5, "");
            UpdateTextBlock(this.txtSensorSetupUseIndoorUnitAI6, "");
            UpdateTextBlock(this.txtSensorSetupUseIndoorUnitAI7, "");
            UpdateTextBlock(this.txtSensorSetupUseIndoorUnitAI8, "");
            UpdateTextBlock(this.txtSensorSetupUseOutdoorUnitAI1, "");
            UpdateTextBlock(this.txtSensorSetupUseOutdoorUnitAI2, "");
            UpdateTextBlock(this.txtSensorSetupUseOutdoorUnitAI3, "");
            UpdateTextBlock(this.txtSensorSetupUseOutdoorUnitAI4, "");
            UpdateTextBlock(this.txtSensorSetupUseOutdoorUnitAI5, "");
            UpdateTextBlock(this.txtSensorSetupUseOutdoorUnitAI6, "");
            UpdateTextBlock(this.txtSensorSetupUseOutdoorUnitAI7, "");
            UpdateTextBlock(this.txtSensorSetupUseOutdoorUnitAI8, "");
            // The calibration fields cleared here are indoor AI1–AI4 and outdoor AI1–AI7. Not
            // every AI with a use flag above has a calibration field in this list.
            UpdateTextBlock(this.txtSensorSetupCalIndoorUnitAI1, "");
            UpdateTextBlock(this.txtSensorSetupCalIndoorUnitAI2, "");
            UpdateTextBlock(this.txtSensorSetupCalIndoorUnitAI3, "");
            UpdateTextBlock(this.txtSensorSetupCalIndoorUnitAI4, "");
            UpdateTextBlock(this.txtSensorSetupCalOutdoorUnitAI1, "");
            UpdateTextBlock(this.txtSensorSetupCalOutdoorUnitAI2, "");
            UpdateTextBlock(this.txtSensorSetupCalOutdoorUnitAI3, "");
            UpdateTextBlock(this.txtSensorSetupCalOutdoorUnitAI4, "");
            UpdateTextBlock(this.txtSensorSetupCalOutdoorUnitAI5, "");
            UpdateTextBlock(this.txtSensorSetupCalOutdoorUnitAI6, "");
            UpdateTextBlock(this.txtSensorSetupCalOutdoorUnitAI7, "");

            // The CP settings cover ten points: pump, fan 1, fan 2, compressor, WFS1, WFS2, RP,
            // DEF, emergency HP and remote.
            UpdateTextBlock(this.txtCPSetupPump, "");
            UpdateTextBlock(this.txtCPSetupFan1, "");
            UpdateTextBlock(this.txtCPSetupFan2, "");
            UpdateTextBlock(this.txtCPSetupComp, "");
            UpdateTextBlock(this.txtCPSetupWFS1, "");
            UpdateTextBlock(this.txtCPSetupWFS2, "");
            UpdateTextBlock(this.txtCPSetupRP, "");
            UpdateTextBlock(this.txtCPSetupDEF, "");
            UpdateTextBlock(this.txtCPSetupEmergencyHP, "");
            UpdateTextBlock(this.txtCPSetupRemote, "");

            // The IST settings use the same ten suffixes as the CP block above, in the same order.
            // A point added to one block likely needs a line in the other.
            UpdateTextBlock(this.txtISTSetupPump, "");
            UpdateTextBlock(this.txtISTSetupFan1, "");
            UpdateTextBlock(this.txtISTSetupFan2, "");
            UpdateTextBlock(this.txtISTSetupComp, "");
            UpdateTextBlock(this.txtISTSetupWFS1, "");
            UpdateTextBlock(this.txtISTSetupWFS2, "");
            UpdateTextBlock(this.txtISTSetupRP, "");
            UpdateTextBlock(this.txtISTSetupDEF, "");
            UpdateTextBlock(this.txtISTSetupEmergencyHP, "");
            UpdateTextBlock(this.txtISTSetupRemote, "");

            // Eight alarm settings end the reset: water-out and water-in temperature limits,
            // defrost and LP instability, the outdoor-air inhale difference, and discharge high
            // temperature.
            UpdateTextBlock(this.txtAlarmSetupHeatingWaterOutLowTemp, "");
            UpdateTextBlock(this.txtAlarmSetupCoolingWaterOutHighTemp, "");
            UpdateTextBlock(this.txtAlarmSetupHeatingWaterInLowTemp, "");
            UpdateTextBlock(this.txtAlarmSetupCoolingWaterInHighTemp, "");
            UpdateTextBlock(this.txtAlarmSetupDefrostUnstable, "");
            UpdateTextBlock(this.txtAlarmSetupLPUnstable, "");
            UpdateTextBlock(this.txtAlarmSetupOAInhaleTempDiff, "");
            // This is the final write. After it returns, every control named in the method holds
            // its off, false or empty starting value.
            UpdateTextBlock(this.txtAlarmSetupDischargeHighTemp, "");
        }
    }
}
