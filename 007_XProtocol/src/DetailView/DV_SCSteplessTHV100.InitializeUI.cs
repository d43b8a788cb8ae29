/*
 * Puts the detail view's controls into a neutral starting state. The four mode indicators are
 * switched off, the power image gets zero arguments and three status texts are hidden. Each text
 * block the method names is set to an empty string, and each output and warning LED image is given
 * zero values. The work is a flat sequence of calls into helpers inherited from BaseDetailView,
 * each taking one control and a fixed value. No result is read back and no field is changed
 * directly, so the calls do not depend on one another.
 */
namespace XProtocol.DetailView
{
    using System.Windows.Controls;

    /// <summary>
    /// DV_SCSteplessTHV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SCSteplessTHV100 : BaseDetailView
    {
        /// <summary>
        /// Overrides the base view's hook with a fixed reset that takes no input and reads no
        /// device data, so calling it again returns the same controls to the same blank, off state.
        /// When a control is added to the view, a matching reset line belongs here, or the control
        /// keeps whatever this method found in it.
        /// </summary>
        public override void InitializeUI()
        {
            // Each of the four mode borders gets false, so no mode starts out marked as active.
            SetHVACState(bdCooing, false);
            SetHVACState(bdHeating, false);
            SetHVACState(bdHumid, false);
            SetHVACState(bdDehumid, false);

            // The power image helper takes the control first and two numeric arguments after it,
            // both 0 here. The LED helpers further down take the control last, so the argument
            // order must be checked when copying lines between the two.
            SetImagePowerButton(imgPower, 0, 0);

            // These three texts are hidden through ShowControl instead of being given an empty
            // string, unlike every other text block in this method.
            ShowControl(txtRunDelay, false);
            ShowControl(txtHaronStop, false);
            ShowControl(txtRemoteStop, false);

            // An empty string, rather than a placeholder such as 0, leaves a setting field blank,
            // so a value that has not been filled in cannot be read as a real zero setting.
            UpdateTextBlock(this.txtSetupCoolingTemper, "");
            UpdateTextBlock(this.txtSetupCoolingOPDeviation, "");
            UpdateTextBlock(this.txtSetupCoolingIncDeviation, "");
            UpdateTextBlock(this.txtSetupCoolingStopDeviation, "");
            UpdateTextBlock(this.txtSetupCoolingDecDeviation, "");

            UpdateTextBlock(this.txtSetupDHHumi, "");
            UpdateTextBlock(this.txtSetupDHOPDeviation, "");
            UpdateTextBlock(this.txtSetupDHIncDeviation, "");
            UpdateTextBlock(this.txtSetupDHStopDeviation, "");
            UpdateTextBlock(this.txtSetupDHDecDeviation, "");

            UpdateTextBlock(this.txtSetupHHTemper, "");
            UpdateTextBlock(this.txtSetupHHDeviation, "");
            UpdateTextBlock(this.txtSetupHHHumi, "");
            UpdateTextBlock(this.txtSetupHHDeviationHumi, "");

            // The damper outputs OA, EA, RA and SA and the fan proportion are cleared together.
            // txtProportionFan further down is a separate control and is cleared on its own line.
            UpdateTextBlock(this.txtSetupDamperOutputOA, "");
            UpdateTextBlock(this.txtSetupDamperOutputEA, "");
            UpdateTextBlock(this.txtSetupDamperOutputRA, "");
            UpdateTextBlock(this.txtSetupDamperOutputSA, "");
            UpdateTextBlock(this.txtSetupDamperOutputFanProportion, "");


            // All eleven Comp setup fields are text blocks, including txtSetupCompRunType, so a
            // field that shows a type rather than a number is reset the same way, with an empty
            // string.
            UpdateTextBlock(this.txtSetupCompRunType, "");
            UpdateTextBlock(this.txtSetupCompYDSwitchingTime, "");
            UpdateTextBlock(this.txtSetupCompStartMaintain, "");
            UpdateTextBlock(this.txtSetupCompDecRunOnStarting, "");
            UpdateTextBlock(this.txtSetupCompIncSVRun, "");
            UpdateTextBlock(this.txtSetupCompDecSVRun, "");
            UpdateTextBlock(this.txtSetupCompCapaIncRun, "");
            UpdateTextBlock(this.txtSetupCompCapaIncCycle, "");
            UpdateTextBlock(this.txtSetupCompCapaDecRun, "");
            UpdateTextBlock(this.txtSetupCompCapaDecCycle, "");
            UpdateTextBlock(this.txtSetupCompIncOutputDelay, "");

            UpdateTextBlock(this.txtSetupParameterOutageRecovery, "");
            UpdateTextBlock(this.txtSetupParameterStopDelay, "");
            UpdateTextBlock(this.txtSetupParameterCoolingDelay, "");
            UpdateTextBlock(this.txtSetupParameterHeatingDelay, "");
            UpdateTextBlock(this.txtSetupParameterHumiDelay, "");
            UpdateTextBlock(this.txtSetupParameterCompRerun, "");
            UpdateTextBlock(this.txtSetupParameterDHStopTemper, "");
            UpdateTextBlock(this.txtSetupParameterDamperDelay, "");

            // The controller clock sits between the parameter and OS groups but is reset like any
            // other text block: it is blanked, not hidden.
            UpdateTextBlock(this.txtControllerClock, "");

            UpdateTextBlock(this.txtSetupOSCoolingStep, "");
            UpdateTextBlock(this.txtSetupOSHeatingStep, "");
            UpdateTextBlock(this.txtSetupOSHumiStep, "");
            UpdateTextBlock(this.txtSetupOSHeatingSwitching, "");
            UpdateTextBlock(this.txtSetupOSHumiSwitching, "");
            UpdateTextBlock(this.txtSetupOSDHType, "");
            UpdateTextBlock(this.txtSetupOSHumiOnCooling, "");
            UpdateTextBlock(this.txtSetupOSDO18, "");

            UpdateTextBlock(this.txtSetupRecordInOutControlTemperUpperLimit, "");
            UpdateTextBlock(this.txtSetupRecordInOutControlTemperLowerLimit, "");
            UpdateTextBlock(this.txtSetupRecordInOutControlHumiUpperLimit, "");
            UpdateTextBlock(this.txtSetupRecordInOutControlHumiLowerLimit, "");

            // These DP1 and DP2 limit fields are distinct from txtSetupDP1, txtSetupDP2 and their
            // Dev fields cleared at the end of the method, and from the DP calibration and use
            // fields below. Each of these controls needs its own line here.
            UpdateTextBlock(this.txtSetupDP1UpperLimit, "");
            UpdateTextBlock(this.txtSetupDP1LowerLimit, "");
            UpdateTextBlock(this.txtSetupDP2UpperLimit, "");
            UpdateTextBlock(this.txtSetupDP2LowerLimit, ""); 
           

            UpdateTextBlock(this.txtSetupSensorCalControlTemper, "");
            UpdateTextBlock(this.txtSetupSensorCalControlHumi, "");
            UpdateTextBlock(this.txtSetupSensorCalMonitor1Temper, "");
            UpdateTextBlock(this.txtSetupSensorCalMonitor1Humi, "");
            UpdateTextBlock(this.txtSetupSensorCalMonitor2Temper, "");
            UpdateTextBlock(this.txtSetupSensorCalMonitor2Humi, "");
            UpdateTextBlock(this.txtSetupSensorCalDischargeTemper, "");
            UpdateTextBlock(this.txtSetupSensorCalDP1, "");
            UpdateTextBlock(this.txtSetupSensorCalDP2, "");

            // The sensor use settings are text blocks as well, so their reset is an empty string
            // and not a checked or unchecked state.
            UpdateTextBlock(this.txtSetupSensorUseMonitor1, "");
            UpdateTextBlock(this.txtSetupSensorUseMonitor2, "");
            UpdateTextBlock(this.txtSetupSensorUseDischage, "");
            UpdateTextBlock(this.txtSetupSensorUseDP1, "");
            UpdateTextBlock(this.txtSetupSensorUseDP2, "");


            UpdateTextBlock(this.txtSetupDischargeCompStopTemper, "");
            UpdateTextBlock(this.txtSetupDischargeInjectionOutputTemper, "");
            UpdateTextBlock(this.txtSetupDischargeInjectionStopDeviation, "");
            UpdateTextBlock(this.txtSetupDischargeInjectionOutput, "");
            UpdateTextBlock(this.txtSetupDischargeDelayTime, "");


            // txtSetupAO1 to txtSetupAO4, their Cal counterparts and the readouts txtAO1 to txtAO4
            // further down are three separate sets of four. Clearing one set leaves the other two
            // unchanged.
            UpdateTextBlock(this.txtSetupAO1, "");
            UpdateTextBlock(this.txtSetupAO2, "");
            UpdateTextBlock(this.txtSetupAO3, "");
            UpdateTextBlock(this.txtSetupAO4, "");

            UpdateTextBlock(this.txtSetupAO1Cal, "");
            UpdateTextBlock(this.txtSetupAO2Cal, "");
            UpdateTextBlock(this.txtSetupAO3Cal, "");
            UpdateTextBlock(this.txtSetupAO4Cal, "");

            // Eighteen warning setting texts are cleared here. The warning LED images are separate
            // controls reset by SetLEDForWarning below, so clearing these texts does not change
            // any LED.
            UpdateTextBlock(this.txtSetupWarnSF, "");
            UpdateTextBlock(this.txtSetupWarnRF, "");
            UpdateTextBlock(this.txtSetupWarnComp, "");
            UpdateTextBlock(this.txtSetupWarnLP, "");
            UpdateTextBlock(this.txtSetupWarnHP, "");
            UpdateTextBlock(this.txtSetupWarnINT, "");
            UpdateTextBlock(this.txtSetupWarnRP, "");
            UpdateTextBlock(this.txtSetupWarnHeating, "");
            UpdateTextBlock(this.txtSetupWarnHumi, "");
            UpdateTextBlock(this.txtSetupWarnHaron, "");
            UpdateTextBlock(this.txtSetupWarnRemote, "");
            UpdateTextBlock(this.txtSetupWarnLowTemper, "");
            UpdateTextBlock(this.txtSetupWarnHighTemper, "");
            UpdateTextBlock(this.txtSetupWarnLowHumi, "");
            UpdateTextBlock(this.txtSetupWarnHighHumi, "");
            UpdateTextBlock(this.txtSetupWarnLPUnstable, "");
            UpdateTextBlock(this.txtSetupWarnDP1, "");
            UpdateTextBlock(this.txtSetupWarnDP2, "");




            // The nine key value readouts, numbered 1 to 9, are cleared in sequence.
            UpdateTextBlock(this.txtKeyValue1, "");
            UpdateTextBlock(this.txtKeyValue2, "");
            UpdateTextBlock(this.txtKeyValue3, "");
            UpdateTextBlock(this.txtKeyValue4, "");
            UpdateTextBlock(this.txtKeyValue5, "");
            UpdateTextBlock(this.txtKeyValue6, "");
            UpdateTextBlock(this.txtKeyValue7, "");
            UpdateTextBlock(this.txtKeyValue8, "");
            UpdateTextBlock(this.txtKeyValue9, "");

            UpdateTextBlock(this.txtAO1, "");
            UpdateTextBlock(this.txtAO2, "");
            UpdateTextBlock(this.txtAO3, "");
            UpdateTextBlock(this.txtAO4, "");

            // Twenty output LEDs are reset through SetLEDForSystem, with both numeric arguments 0
            // and the image passed last.
            SetLEDForSystem(0, 0, this.imgOutputSupplyFan);
            SetLEDForSystem(0, 0, this.imgOutputReturnFan);
            SetLEDForSystem(0, 0, this.imgOutputCMAIN);
            SetLEDForSystem(0, 0, this.imgOutputCY);
            SetLEDForSystem(0, 0, this.imgOutputCD);
            SetLEDForSystem(0, 0, this.imgOutputStartSV);
            SetLEDForSystem(0, 0, this.imgOutputISV);
            SetLEDForSystem(0, 0, this.imgOutputDSV);
            SetLEDForSystem(0, 0, this.imgOutputINJ);
            SetLEDForSystem(0, 0, this.imgOutputLSV);
            SetLEDForSystem(0, 0, this.imgOutputHeater1);
            SetLEDForSystem(0, 0, this.imgOutputHeater2);
            SetLEDForSystem(0, 0, this.imgOutputHeater3);
            SetLEDForSystem(0, 0, this.imgOutputHeater4);
            SetLEDForSystem(0, 0, this.imgOutputHeater5);
            SetLEDForSystem(0, 0, this.imgOutputHumi1);
            SetLEDForSystem(0, 0, this.imgOutputHumi2);
            SetLEDForSystem(0, 0, this.imgOutputWaterLeak);
            SetLEDForSystem(0, 0, this.imgOutputWaterSupply);
            SetLEDForSystem(0, 0, this.imgOutputAlarm);

            // The thirty-two warning LEDs go through SetLEDForWarning, a different helper from the
            // output LEDs, again with both numbers 0. A new warning LED should use this helper, or
            // its reset runs through the output LED logic instead.
            SetLEDForWarning(0, 0, this.imgWarnSupplyFan);
            SetLEDForWarning(0, 0, this.imgWarnReturnFan);
            SetLEDForWarning(0, 0, this.imgWarnLPUnstable);
            SetLEDForWarning(0, 0, this.imgWarnINT);
            SetLEDForWarning(0, 0, this.imgWarnDischargeSensor);
            SetLEDForWarning(0, 0, this.imgWarnAI2Sensor);
            SetLEDForWarning(0, 0, this.imgWarnDP1Sensor);
            SetLEDForWarning(0, 0, this.imgWarnDP2Sensor);
            SetLEDForWarning(0, 0, this.imgWarnTemperSensor);
            SetLEDForWarning(0, 0, this.imgWarnHumiSensor);
            SetLEDForWarning(0, 0, this.imgWarnComp);
            SetLEDForWarning(0, 0, this.imgWarnDischargeHighTemper);
            SetLEDForWarning(0, 0, this.imgWarnLP);
            SetLEDForWarning(0, 0, this.imgWarnHP);
            SetLEDForWarning(0, 0, this.imgWarnHeater);
            SetLEDForWarning(0, 0, this.imgWarnHumidifier);
            SetLEDForWarning(0, 0, this.imgWarnWaterleak);
            SetLEDForWarning(0, 0, this.imgWarnWaterLevelSensor);
            SetLEDForWarning(0, 0, this.imgWarnLowWaterLevel);
            SetLEDForWarning(0, 0, this.imgWarnLowTemper);
            SetLEDForWarning(0, 0, this.imgWarnHighTemper);
            SetLEDForWarning(0, 0, this.imgWarnLowHumi);
            SetLEDForWarning(0, 0, this.imgWarnHighHumi);
            SetLEDForWarning(0, 0, this.imgWarnWaterSupply);
            SetLEDForWarning(0, 0, this.imgWarnDP1);
            SetLEDForWarning(0, 0, this.imgWarnDP2);
            SetLEDForWarning(0, 0, this.imgWarnMonitoring1TemperSensor);
            SetLEDForWarning(0, 0, this.imgWarnMonitoring1HumiSensor);
            SetLEDForWarning(0, 0, this.imgWarnMonitoring2TemperSensor);
            SetLEDForWarning(0, 0, this.imgWarnMonitoring2HumiSensor);
            SetLEDForWarning(0, 0, this.imgWarnReversePhase);
            SetLEDForWarning(0, 0, this.imgWarnMixHumiSensor);


            // The eight AT readouts are five RH, two HH and CMain, all blanked.
            UpdateTextBlock(this.txtATRH1, "");
            UpdateTextBlock(this.txtATRH2, "");
            UpdateTextBlock(this.txtATRH3, "");
            UpdateTextBlock(this.txtATRH4, "");
            UpdateTextBlock(this.txtATRH5, "");
            UpdateTextBlock(this.txtATHH1, "");
            UpdateTextBlock(this.txtATHH2, "");
            UpdateTextBlock(this.txtATCMain, "");

            // The eleven CP texts follow the same order as the first eleven txtSetupWarn fields
            // above, from the supply fan entry to Remote. Keeping that order makes it easy to
            // check that each pair is reset together.
            UpdateTextBlock(this.txtCPSupplyFan, "");
            UpdateTextBlock(this.txtCPReturnFan, "");
            UpdateTextBlock(this.txtCPComp, "");
            UpdateTextBlock(this.txtCPLP, "");
            UpdateTextBlock(this.txtCPHP, "");
            UpdateTextBlock(this.txtCPINT, "");
            UpdateTextBlock(this.txtCPRP, "");
            UpdateTextBlock(this.txtCPHeating, "");
            UpdateTextBlock(this.txtCPHumi, "");
            UpdateTextBlock(this.txtCPHalon, "");
            UpdateTextBlock(this.txtCPRemote, "");


            // The four AI readouts are blanked like the AO readouts above.
            UpdateTextBlock(this.txtAI1, "");
            UpdateTextBlock(this.txtAI2, "");
            UpdateTextBlock(this.txtAI3, "");
            UpdateTextBlock(this.txtAI4, "");

            // Five proportion readouts are cleared: cooling, heating, Humi, DH and fan.
            UpdateTextBlock(this.txtProportionCooling, "");
            UpdateTextBlock(this.txtProportionHeating, "");
            UpdateTextBlock(this.txtProportionHumi, "");
            UpdateTextBlock(this.txtProportionDH, "");
            UpdateTextBlock(this.txtProportionFan, "");


            // These last four DP fields are written without the this. prefix used elsewhere. In C#
            // both forms name the same field, so the reset is the same.
            UpdateTextBlock(txtSetupDP1, "");
            UpdateTextBlock(txtSetupDP1Dev, "");
            UpdateTextBlock(txtSetupDP2, "");
            UpdateTextBlock(txtSetupDP2Dev, "");
        }
    }
}
