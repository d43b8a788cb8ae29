/*
 * Resets every control this detail view names to a blank or zero starting state by calling helpers
 * with fixed arguments. No device data is read and nothing branches, so every call produces the
 * same set of helper calls. Four borders go through SetHVACState with false and the power image
 * gets two zeros. Three text controls are hidden, a long run of text blocks is set to empty
 * strings, and two groups of indicator images get zeros through two different helpers. A second
 * run of text blocks is then emptied. Any control not listed here keeps whatever it last showed,
 * so each new control added to the view must also get a line here.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_SCSteplessTHV103.xaml
    /// </summary>
    public partial class DV_SCSteplessTHV103 : BaseDetailView
    {
        /// <summary>
        /// Overrides the base view's InitializeUI with no parameters and no return value. Every
        /// argument below is a literal or a field of this instance, so the method's only effect is
        /// whatever the helpers do with those values.
        /// </summary>
        public override void InitializeUI()
        {
            //  HVAC State
            SetHVACState(this.bdCooing, false);
            // Heating, humid and dehumid borders get the same false flag as bdCooing above. These
            // four are the only controls passed to SetHVACState in this method.
            SetHVACState(this.bdHeating, false);
            SetHVACState(this.bdHumid, false);
            SetHVACState(this.bdDehumid, false);
            //  Power Button
            SetImagePowerButton(this.imgPower, 0, 0);
            //  Run Delay      
            ShowControl(this.txtRunDelay, false);
            // txtRunDelay, txtHaronStop and txtRemoteStop are passed only a visibility flag of
            // false. Their text is not emptied here, unlike the text blocks that follow.
            ShowControl(this.txtHaronStop, false);
            ShowControl(this.txtRemoteStop, false);
            
            //  Setting
            UpdateTextBlock(this.txtSetupCoolingTemper, "");
            // Each setup text block is cleared by passing an empty string. Any new entry should
            // use the same literal so all fields start from one value.
            UpdateTextBlock(this.txtSetupCoolingOPDeviation, "");
            UpdateTextBlock(this.txtSetupCoolingIncDeviation, "");
            UpdateTextBlock(this.txtSetupCoolingStopDeviation, "");
            UpdateTextBlock(this.txtSetupCoolingDecDeviation, "");
            UpdateTextBlock(this.txtSetupDHHumi, "");
            UpdateTextBlock(this.txtSetupDHOPDeviation, "");
            UpdateTextBlock(this.txtSetupDHIncDeviation, "");
            UpdateTextBlock(this.txtSetupDHStopDeviation, "");
            UpdateTextBlock(this.txtSetupDHDecDeviation, "");
            // The HH temperature, deviation and humidity fields are cleared alongside the cooling
            // and DH groups. Their names are used as they stand and have no special handling in
            // this method.
            UpdateTextBlock(this.txtSetupHHTemper, "");
            UpdateTextBlock(this.txtSetupHHDeviation, "");
            UpdateTextBlock(this.txtSetupHHHumi, "");
            UpdateTextBlock(this.txtSetupHHDeviationHumi, "");
            UpdateTextBlock(this.txtSetupDamperOutputOA, "");
            UpdateTextBlock(this.txtSetupDamperOutputEA, "");
            UpdateTextBlock(this.txtSetupDamperOutputRA, "");
            UpdateTextBlock(this.txtSetupDamperOutputSA, "");
            UpdateTextBlock(this.txtSetupDamperOutputFanProportion, "");
            // The Comp fields, from run type through increase output delay, are cleared one per
            // line. Each field appears once, so removing a line leaves that field unreset.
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
            // The Parameter fields end at txtSetupParameterDamperDelay. txtControllerClock follows
            // on the next line and is cleared the same way as its neighbours.
            UpdateTextBlock(this.txtSetupParameterOutageRecovery, "");
            UpdateTextBlock(this.txtSetupParameterStopDelay, "");
            UpdateTextBlock(this.txtSetupParameterCoolingDelay, "");
            UpdateTextBlock(this.txtSetupParameterHeatingDelay, "");
            UpdateTextBlock(this.txtSetupParameterHumiDelay, "");
            UpdateTextBlock(this.txtSetupParameterCompRerun, "");
            UpdateTextBlock(this.txtSetupParameterDHStopTemper, "");
            UpdateTextBlock(this.txtSetupParameterDamperDelay, "");
            // txtControllerClock sits in the middle of the setup run, but nothing in this method
            // treats it differently from the fields around it.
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
            // txtSetupDP1UpperLimit and its siblings are separate fields from txtSetupDP1,
            // txtSetupDP1Dev, txtSetupDP2 and txtSetupDP2Dev, which are cleared near the end.
            // Search by exact name before adding a DP field so it is not missed or listed twice.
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
            // The sensor calibration fields for DP1 and DP2 are different fields again from the DP
            // limit and DP deviation fields. Each is cleared exactly once.
            UpdateTextBlock(this.txtSetupSensorCalDP1, "");
            UpdateTextBlock(this.txtSetupSensorCalDP2, "");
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
            // txtSetupAO1 to txtSetupAO4 and their Cal counterparts are distinct from txtAO1 to
            // txtAO4, which are cleared a few lines below. All twelve are separate controls.
            UpdateTextBlock(this.txtSetupAO1, "");
            UpdateTextBlock(this.txtSetupAO2, "");
            UpdateTextBlock(this.txtSetupAO3, "");
            UpdateTextBlock(this.txtSetupAO4, "");
            UpdateTextBlock(this.txtSetupAO1Cal, "");
            UpdateTextBlock(this.txtSetupAO2Cal, "");
            UpdateTextBlock(this.txtSetupAO3Cal, "");
            UpdateTextBlock(this.txtSetupAO4Cal, "");
            // The SetupWarn fields run through txtSetupWarnDP2LowerLimit. Their names partly
            // mirror the warning images below, but these are text blocks emptied with a string,
            // not images.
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
            UpdateTextBlock(this.txtSetupWarnWaterLeakage, "");
            UpdateTextBlock(this.txtSetupWarnLowTemper, "");
            UpdateTextBlock(this.txtSetupWarnHighTemper, "");
            UpdateTextBlock(this.txtSetupWarnLowHumi, "");
            UpdateTextBlock(this.txtSetupWarnHighHumi, "");
            UpdateTextBlock(this.txtSetupWarnLPUnstable, "");
            UpdateTextBlock(this.txtSetupWarnDP1Deviation, "");
            UpdateTextBlock(this.txtSetupWarnDP2Deviation, "");
            UpdateTextBlock(this.txtSetupWarnDP1UpperLimit, "");
            UpdateTextBlock(this.txtSetupWarnDP1LowerLimit, "");
            UpdateTextBlock(this.txtSetupWarnDP2UpperLimit, "");
            UpdateTextBlock(this.txtSetupWarnDP2LowerLimit, "");
            // txtKeyValue1 to txtKeyValue9 are cleared in numeric order. A tenth key value field
            // would need its own line.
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
            //  Output            
            SetLEDForSystem(0, 0, this.imgOutputSupplyFan);
            // Output images go through SetLEDForSystem with two zero arguments followed by the
            // image. The warning images below use SetLEDForWarning instead, so a new image should
            // use the helper of its group.
            SetLEDForSystem(0, 0, this.imgOutputReturnFan);
            SetLEDForSystem(0, 0, this.imgOutputCMAIN);
            SetLEDForSystem(0, 0, this.imgOutputCY);
            SetLEDForSystem(0, 0, this.imgOutputCD);
            SetLEDForSystem(0, 0, this.imgOutputStartSV);
            SetLEDForSystem(0, 0, this.imgOutputISV);
            SetLEDForSystem(0, 0, this.imgOutputDSV);
            SetLEDForSystem(0, 0, this.imgOutputINJ);
            SetLEDForSystem(0, 0, this.imgOutputLSV);
            // Heater1 to Heater5 and Humi1 to Humi2 are listed individually. Adding an output
            // image means adding a matching call here.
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
            //  Warning
            SetLEDForWarning(0, 0, this.imgWarnSupplyFan);
            SetLEDForWarning(0, 0, this.imgWarnReturnFan);
            SetLEDForWarning(0, 0, this.imgWarnLPUnstable);
            // The warning images are not sorted by name. For example, imgWarnDP2UpperLimit appears
            // early while imgWarnDP2LowerLimit is last, so scan the whole block before adding or
            // removing one.
            SetLEDForWarning(0, 0, this.imgWarnINT);            
            SetLEDForWarning(0, 0, this.imgWarnDischargeSensor);
            SetLEDForWarning(0, 0, this.imgWarnDP2UpperLimit);
            SetLEDForWarning(0, 0, this.imgWarnDP1Sensor);
            SetLEDForWarning(0, 0, this.imgWarnDP2Sensor);
            SetLEDForWarning(0, 0, this.imgWarnTemperSensor);
            SetLEDForWarning(0, 0, this.imgWarnHumiSensor);
            SetLEDForWarning(0, 0, this.imgWarnComp);
            SetLEDForWarning(0, 0, this.imgWarnDischargeHighTemper);
            SetLEDForWarning(0, 0, this.imgWarnLP);
            // imgWarnLP and imgWarnHP are cleared here, while imgWarnLPUnstable is cleared further
            // up in the same block.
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
            SetLEDForWarning(0, 0, this.imgWarnDP1UpperLimit);
            SetLEDForWarning(0, 0, this.imgWarnDP1LowerLimit);           
            // The Monitoring1 and Monitoring2 sensor images are set in temperature then humidity
            // order for each monitor.
            SetLEDForWarning(0, 0, this.imgWarnMonitoring1TemperSensor);
            SetLEDForWarning(0, 0, this.imgWarnMonitoring1HumiSensor);
            SetLEDForWarning(0, 0, this.imgWarnMonitoring2TemperSensor);
            SetLEDForWarning(0, 0, this.imgWarnMonitoring2HumiSensor);
            SetLEDForWarning(0, 0, this.imgWarnReversePhase);
            SetLEDForWarning(0, 0, this.imgWarnDP2LowerLimit);            

            // After the image calls, a second run of text blocks is emptied. Text fields are
            // therefore cleared both before and after the indicator images, and a new text field
            // may sit in either run.
            UpdateTextBlock(this.txtATRH1, "");
            UpdateTextBlock(this.txtATRH2, "");
            UpdateTextBlock(this.txtATRH3, "");
            UpdateTextBlock(this.txtATRH4, "");
            UpdateTextBlock(this.txtATRH5, "");
            UpdateTextBlock(this.txtATHH1, "");
            UpdateTextBlock(this.txtATHH2, "");
            UpdateTextBlock(this.txtATCMain, "");
            // The CP fields are distinct controls from the SetupWarn fields with similar suffixes.
            // txtCPHalon and txtSetupWarnHaron are spelled differently, so search by exact name.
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
            // txtAI1 to txtAI4 are cleared here. This is separate from txtAO1 to txtAO4 and from
            // the setup AO fields in the first run.
            UpdateTextBlock(this.txtAI1, "");
            UpdateTextBlock(this.txtAI2, "");
            UpdateTextBlock(this.txtAI3, "");
            UpdateTextBlock(this.txtAI4, "");
            // The five Proportion fields are cleared together, covering cooling, heating,
            // humidity, DH and fan.
            UpdateTextBlock(this.txtProportionCooling, "");
            UpdateTextBlock(this.txtProportionHeating, "");
            UpdateTextBlock(this.txtProportionHumi, "");
            UpdateTextBlock(this.txtProportionDH, "");
            UpdateTextBlock(this.txtProportionFan, "");
            // These four DP fields close the method. After this line every control named in the
            // method has received its fixed blank or zero argument.
            UpdateTextBlock(this.txtSetupDP1, "");
            UpdateTextBlock(this.txtSetupDP1Dev, "");
            UpdateTextBlock(this.txtSetupDP2, "");
            UpdateTextBlock(this.txtSetupDP2Dev, "");
        }
    }
}
