/*
 * Resets the controls of the DV_ESSHP101 detail view by passing each one to a helper inherited
 * from BaseDetailView, section by section. The InitializeUI override takes no arguments and reads
 * no device data. Each helper gets only the control itself, plus a pair of zero constants for the
 * indicator images. Two button images are handled first, then four state controls, then live
 * readings, output and warning indicators, run accumulations and the setup groups. The method
 * keeps no state of its own, so what a control shows afterwards depends on the helper it is routed
 * to.
 */
namespace XProtocol.DetailView
{
    public partial class DV_ESSHP101 : BaseDetailView
    {
        public override void InitializeUI()
        {
            // The power and forced-defrost images each have their own helper, separate from the
            // LED helpers used for the indicators below.
            SetImagePowerButton(this.imgPower);
            SetImageDefrostButton(this.imgForcedDefrosting);

            // Cooling, heating, real run and defrost each have one state control passed to
            // UpdateState. A new state control needs its own call here, or this method leaves it
            // untouched.
            UpdateState(this.stateCooling);
            UpdateState(this.stateHeating);
            UpdateState(this.stateRealRun);
            UpdateState(this.stateDefrost);

            /////////////
            //ESS Value//
            /////////////
            UpdateTextBlock(this.txtWaterIn);
            // This section has fourteen live-reading text blocks, from water in through the AO
            // pressure proportion. Each goes alone to UpdateTextBlock with no value from this
            // method, and the same helper serves every accumulation and setup block further down.
            UpdateTextBlock(this.txtWaterOut);
            UpdateTextBlock(this.txtPHEIn);
            UpdateTextBlock(this.txtPHEOut);
            UpdateTextBlock(this.txtOATemp);
            UpdateTextBlock(this.txtCompIn);
            UpdateTextBlock(this.txtCompOut);
            UpdateTextBlock(this.txtSuperheat);
            UpdateTextBlock(this.txtCoilIn);
            UpdateTextBlock(this.txtCoilOut);
            UpdateTextBlock(this.txtDRH);
            UpdateTextBlock(this.txtHP);
            UpdateTextBlock(this.txtLP);
            UpdateTextBlock(this.txtAOPressureProp);

            ////////////
            //Output Status//
            ////////////
            SetLEDForSystem(0, 0, this.imgOutputPump);
            // All twelve output indicators, starting with the pump image above, go to
            // SetLEDForSystem with the same two zero arguments. Giving one of them a different
            // starting call means changing its arguments here.
            SetLEDForSystem(0, 0, this.imgOutputFan1);
            SetLEDForSystem(0, 0, this.imgOutputFan2);
            SetLEDForSystem(0, 0, this.imgOutputComp);
            SetLEDForSystem(0, 0, this.imgOutputHeatStatus);
            SetLEDForSystem(0, 0, this.imgOutputCoolStatus);
            SetLEDForSystem(0, 0, this.imgOutputCoolHeatStatus);
            SetLEDForSystem(0, 0, this.imgOutput4way);
            SetLEDForSystem(0, 0, this.imgOutputINJ);
            SetLEDForSystem(0, 0, this.imgOutputDRH);
            SetLEDForSystem(0, 0, this.imgOutputCCH);
            SetLEDForSystem(0, 0, this.imgOutputAlarm);

            ///////////////////////
            //ESS Warning Status//
            /////////////////////
            SetLEDForWarning(0, 0, this.imgWarnPump);
            // The forty warning indicators, starting with the pump warning above, use
            // SetLEDForWarning instead of SetLEDForSystem, again with both arguments zero. Moving
            // an image between the output and warning lists also moves it to the other helper.
            SetLEDForWarning(0, 0, this.imgWarnFan1);
            SetLEDForWarning(0, 0, this.imgWarnFan2);
            SetLEDForWarning(0, 0, this.imgWarnComp);
            SetLEDForWarning(0, 0, this.imgWarnWFS1);
            SetLEDForWarning(0, 0, this.imgWarnWFS2);
            SetLEDForWarning(0, 0, this.imgWarnNPR);
            SetLEDForWarning(0, 0, this.imgWarnWaterOutLowTemp);
            SetLEDForWarning(0, 0, this.imgWarnWaterOutHighTemp);
            SetLEDForWarning(0, 0, this.imgWarnWaterInLowTemp);
            SetLEDForWarning(0, 0, this.imgWarnWaterInHighTemp);
            SetLEDForWarning(0, 0, this.imgWarnDefrostUnstable);
            SetLEDForWarning(0, 0, this.imgWarnLPUnstable);
            SetLEDForWarning(0, 0, this.imgWarnOAInhaleTempDiff);
            SetLEDForWarning(0, 0, this.imgWarnDischargeTemp);
            SetLEDForWarning(0, 0, this.imgWarnHP);
            SetLEDForWarning(0, 0, this.imgWarnLP);
            SetLEDForWarning(0, 0, this.imgWarnEmergencyHP);
            // AI1 through AI8 and MC8NTPort1 through MC8NTPort8 are two runs of eight numbered
            // images. An added channel needs its own call in the matching run.
            SetLEDForWarning(0, 0, this.imgWarnAI1);
            SetLEDForWarning(0, 0, this.imgWarnAI2);
            SetLEDForWarning(0, 0, this.imgWarnAI3);
            SetLEDForWarning(0, 0, this.imgWarnAI4);
            SetLEDForWarning(0, 0, this.imgWarnAI5);
            SetLEDForWarning(0, 0, this.imgWarnAI6);
            SetLEDForWarning(0, 0, this.imgWarnAI7);
            SetLEDForWarning(0, 0, this.imgWarnAI8);
            SetLEDForWarning(0, 0, this.imgWarnMC8NTPort1);
            SetLEDForWarning(0, 0, this.imgWarnMC8NTPort2);
            SetLEDForWarning(0, 0, this.imgWarnMC8NTPort3);
            SetLEDForWarning(0, 0, this.imgWarnMC8NTPort4);
            SetLEDForWarning(0, 0, this.imgWarnMC8NTPort5);
            SetLEDForWarning(0, 0, this.imgWarnMC8NTPort6);
            SetLEDForWarning(0, 0, this.imgWarnMC8NTPort7);
            SetLEDForWarning(0, 0, this.imgWarnMC8NTPort8);
            // The last six warnings cover the HP and LP sensors, the two communication images, OCS
            // and freeze. imgWarnFreeze closes the warning section.
            SetLEDForWarning(0, 0, this.imgWarnHPSensor);
            SetLEDForWarning(0, 0, this.imgWarnLPSensor);
            SetLEDForWarning(0, 0, this.imgWarnPressureSensorComm);
            SetLEDForWarning(0, 0, this.imgWarnMC8NTComm);
            SetLEDForWarning(0, 0, this.imgWarnOCS);
            SetLEDForWarning(0, 0, this.imgWarnFreeze);

            ////////////////////////
            //ESS Run Accumulation//
            ///////////////////////
            UpdateTextBlock(this.txtAccumEqpRun);
            // Four accumulation text blocks follow the equipment-run block above: fan 1, fan 2,
            // compressor and defrost.
            UpdateTextBlock(this.txtAccumFan1);
            UpdateTextBlock(this.txtAccumFan2);
            UpdateTextBlock(this.txtAccumComp);
            UpdateTextBlock(this.txtAccumDefrost);

            /////////////////
            //General Setup//
            /////////////////
            UpdateTextBlock(this.txtOutageRecovery);
            // General setup passes thirteen text blocks, counting the outage-recovery block just
            // above. They run from operating mode and target temperatures through the delays and
            // limits to pump run.
            UpdateTextBlock(this.txtSetupOPMode);
            UpdateTextBlock(this.txtSetupHeatingTemper);
            UpdateTextBlock(this.txtSetupCoolingTemper);
            UpdateTextBlock(this.txtSetupOutageRecovery);
            UpdateTextBlock(this.txtSetupPumpStopDelay);
            UpdateTextBlock(this.txtSetupRestartDelay);
            UpdateTextBlock(this.txtSetup4waySwitchingDelay);
            UpdateTextBlock(this.txtSetupHeatingMax);
            UpdateTextBlock(this.txtSetupHeatingDev);
            UpdateTextBlock(this.txtSetupCoolingMin);
            UpdateTextBlock(this.txtSetupCoolingDev);
            UpdateTextBlock(this.txtSetupPumpRun);

            //////////////////////////
            //Protection Mode Setup//
            /////////////////////////
            // Device Check Heating
            UpdateTextBlock(this.txtDCHSetupStatusStartDelay);
            // The four device-check groups, prefixed DCH, DCC, DCCH and DCDef, list the same
            // eleven suffixes in the same order: six start and stop delays, then HPS, HPC, LPS,
            // HPCDev and LPSDev. Keeping the order identical makes it easy to check that a field
            // added to one group was added to the other three.
            UpdateTextBlock(this.txtDCHSetupFanStartDelay);
            UpdateTextBlock(this.txtDCHSetupCompStartDelay);
            UpdateTextBlock(this.txtDCHSetupStatusStopDelay);
            UpdateTextBlock(this.txtDCHSetupFanStopDelay);
            UpdateTextBlock(this.txtDCHSetupCompStopDelay);
            UpdateTextBlock(this.txtDCHSetupHPS);
            UpdateTextBlock(this.txtDCHSetupHPC);
            UpdateTextBlock(this.txtDCHSetupLPS);
            UpdateTextBlock(this.txtDCHSetupHPCDev);
            UpdateTextBlock(this.txtDCHSetupLPSDev);

            // Device Check Cooling
            UpdateTextBlock(this.txtDCCSetupStatusStartDelay);
            UpdateTextBlock(this.txtDCCSetupFanStartDelay);
            UpdateTextBlock(this.txtDCCSetupCompStartDelay);
            UpdateTextBlock(this.txtDCCSetupStatusStopDelay);
            UpdateTextBlock(this.txtDCCSetupFanStopDelay);
            UpdateTextBlock(this.txtDCCSetupCompStopDelay);
            UpdateTextBlock(this.txtDCCSetupHPS);
            UpdateTextBlock(this.txtDCCSetupHPC);
            UpdateTextBlock(this.txtDCCSetupLPS);
            UpdateTextBlock(this.txtDCCSetupHPCDev);
            UpdateTextBlock(this.txtDCCSetupLPSDev);

            // Device Check C-H
            UpdateTextBlock(this.txtDCCHSetupStatusStartDelay);
            UpdateTextBlock(this.txtDCCHSetupFanStartDelay);
            UpdateTextBlock(this.txtDCCHSetupCompStartDelay);
            UpdateTextBlock(this.txtDCCHSetupStatusStopDelay);
            UpdateTextBlock(this.txtDCCHSetupFanStopDelay);
            UpdateTextBlock(this.txtDCCHSetupCompStopDelay);
            UpdateTextBlock(this.txtDCCHSetupHPS);
            UpdateTextBlock(this.txtDCCHSetupHPC);
            UpdateTextBlock(this.txtDCCHSetupLPS);
            UpdateTextBlock(this.txtDCCHSetupHPCDev);
            UpdateTextBlock(this.txtDCCHSetupLPSDev);

            // Device Check Defrost
            UpdateTextBlock(this.txtDCDefSetupStatusStartDelay);
            // This is the last of the four device-check groups and repeats the same eleven-suffix
            // order.
            UpdateTextBlock(this.txtDCDefSetupFanStartDelay);
            UpdateTextBlock(this.txtDCDefSetupCompStartDelay);
            UpdateTextBlock(this.txtDCDefSetupStatusStopDelay);
            UpdateTextBlock(this.txtDCDefSetupFanStopDelay);
            UpdateTextBlock(this.txtDCDefSetupCompStopDelay);
            UpdateTextBlock(this.txtDCDefSetupHPS);
            UpdateTextBlock(this.txtDCDefSetupHPC);
            UpdateTextBlock(this.txtDCDefSetupLPS);
            UpdateTextBlock(this.txtDCDefSetupHPCDev);
            UpdateTextBlock(this.txtDCDefSetupLPSDev);

            // Auxiliary Heater Setup
            UpdateTextBlock(this.txtAuxSetupINJTemp);
            // Auxiliary heater setup pairs a temperature block with a deviation block for each of
            // INJ, DRH and CCH, six calls in all.
            UpdateTextBlock(this.txtAuxSetupINJDev);
            UpdateTextBlock(this.txtAuxSetupDRHTemp);
            UpdateTextBlock(this.txtAuxSetupDRHDev);
            UpdateTextBlock(this.txtAuxSetupCCHTemp);
            UpdateTextBlock(this.txtAuxSetupCCHDev);

            //Defrost Setup
            UpdateTextBlock(this.txtDefrostSetupOATemp);
            UpdateTextBlock(this.txtDefrostSetupOAInhaleTempDiff);
            UpdateTextBlock(this.txtDefrostSetupSuspendTime);
            UpdateTextBlock(this.txtDefrostSetupOPTime);
            UpdateTextBlock(this.txtDefrostSetupFinHP);
            UpdateTextBlock(this.txtSetupOutageRecovery);

            //AO Setup
            UpdateTextBlock(this.txtAOSetupHeatingPressure);
            // AO setup lists eight blocks, heating first and cooling second. Each side has a
            // pressure or proportion block, a deviation block and a min/max pair.
            UpdateTextBlock(this.txtAOSetupHeatingPressureDev);
            UpdateTextBlock(this.txtAOSetupHeatingPropMin);
            UpdateTextBlock(this.txtAOSetupHeatingPropMax);
            UpdateTextBlock(this.txtAOSetupCoolingProp);
            UpdateTextBlock(this.txtAOSetupCoolingPressureDev);
            UpdateTextBlock(this.txtAOSetupCoolingPropMin);
            UpdateTextBlock(this.txtAOSetupCoolingPropMax);

            //sensor Setup->Use
            UpdateTextBlock(this.txtSensorSetupUseOA);
            // The sensor use blocks cover ten sensors: OA, coil in and out, comp in and out, DRH,
            // inlet, outlet, and PHE in and out.
            UpdateTextBlock(this.txtSensorSetupUseCoilIn);
            UpdateTextBlock(this.txtSensorSetupUseCoilOut);
            UpdateTextBlock(this.txtSensorSetupUseCompIn);
            UpdateTextBlock(this.txtSensorSetupUseCompOut);
            UpdateTextBlock(this.txtSensorSetupUseDRH);
            UpdateTextBlock(this.txtSensorSetupUseInlet);
            UpdateTextBlock(this.txtSensorSetupUseOutlet);
            UpdateTextBlock(this.txtSensorSetupUsePHEIn);
            UpdateTextBlock(this.txtSensorSetupUsePHEOut);

            //sensor Setup->Cal
            UpdateTextBlock(this.txtSensorSetupCalOA);
            // The calibration blocks name the same ten sensors as the use blocks but list comp
            // before coil. A sensor added to one list must be matched in the other by name, not by
            // position.
            UpdateTextBlock(this.txtSensorSetupCalCompIn);
            UpdateTextBlock(this.txtSensorSetupCalCompOut);
            UpdateTextBlock(this.txtSensorSetupCalCoilIn);
            UpdateTextBlock(this.txtSensorSetupCalCoilOut);
            UpdateTextBlock(this.txtSensorSetupCalDRH);
            UpdateTextBlock(this.txtSensorSetupCalInlet);
            UpdateTextBlock(this.txtSensorSetupCalOutlet);
            UpdateTextBlock(this.txtSensorSetupCalPHEIn);
            UpdateTextBlock(this.txtSensorSetupCalPHEOut);

            //Check Preference
            UpdateTextBlock(this.txtCPSetupPump);
            // The CP blocks and the IST blocks below share the same ten suffixes in the same
            // order, from pump through remote.
            UpdateTextBlock(this.txtCPSetupFan1);
            UpdateTextBlock(this.txtCPSetupFan2);
            UpdateTextBlock(this.txtCPSetupComp);
            UpdateTextBlock(this.txtCPSetupWFS1);
            UpdateTextBlock(this.txtCPSetupWFS2);
            UpdateTextBlock(this.txtCPSetupRP);
            UpdateTextBlock(this.txtCPSetupDEF);
            UpdateTextBlock(this.txtCPSetupOCS);
            UpdateTextBlock(this.txtCPSetupRemote);

            //Inform Setup
            UpdateTextBlock(this.txtISTSetupPump);
            // An item added to the CP list needs a twin in the same position here to keep the two
            // lists parallel.
            UpdateTextBlock(this.txtISTSetupFan1);
            UpdateTextBlock(this.txtISTSetupFan2);
            UpdateTextBlock(this.txtISTSetupComp);
            UpdateTextBlock(this.txtISTSetupWFS1);
            UpdateTextBlock(this.txtISTSetupWFS2);
            UpdateTextBlock(this.txtISTSetupRP);
            UpdateTextBlock(this.txtISTSetupDEF);
            UpdateTextBlock(this.txtISTSetupOCS);
            UpdateTextBlock(this.txtISTSetupRemote);

            //Alarm Preference
            UpdateTextBlock(this.txtAlarmSetupHeatingWaterOutLowTemp);
            // The nine alarm setup blocks end the method. Heating and cooling water temperature
            // limits alternate first, followed by defrost, LP, OA inhale difference, discharge and
            // freeze.
            UpdateTextBlock(this.txtAlarmSetupCoolingWaterOutHighTemp);
            UpdateTextBlock(this.txtAlarmSetupHeatingWaterInLowTemp);
            UpdateTextBlock(this.txtAlarmSetupCoolingWaterInHighTemp);
            UpdateTextBlock(this.txtAlarmSetupDefrostUnstable);
            UpdateTextBlock(this.txtAlarmSetupLPUnstable);
            UpdateTextBlock(this.txtAlarmSetupOAInhaleTempDiff);
            UpdateTextBlock(this.txtAlarmSetupDischargeHighTemp);
            UpdateTextBlock(this.txtAlarmSetupFreezeProtection);
        }
    }
}
