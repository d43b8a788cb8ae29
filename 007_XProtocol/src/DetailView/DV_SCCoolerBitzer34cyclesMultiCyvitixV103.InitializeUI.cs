/*
 * Puts a multi-unit cooler detail view into a blank starting state by driving each listed
 * indicator image and text block to a neutral value. The one method overrides the base view's
 * InitializeUI and runs straight through without branches. It stops the animation, resets status
 * images with SetLEDForSystem and warning images with SetLEDForWarning, writes an empty string
 * into each text block, and finally resets the power button image. Every argument is a constant,
 * so the result depends only on what those helpers draw for zero and empty input, not on any
 * earlier data shown in the view.
 */
using XControls;
using Facilities;

namespace XProtocol.DetailView
{
    public partial class DV_SCCoolerBitzer34cyclesMultiCyvitixV103 : BaseDetailView {
        /// <summary>
        /// All arguments below are literals, so calling this again always asks for the same blank
        /// state. A control that has no call here keeps whatever it last showed, so a new image or
        /// text block added to the view needs its own matching line.
        /// </summary>
        public override void InitializeUI()
        {
            // The animation control is handled first, with false as its flag, before any indicator
            // or text is touched.
            RunAnimation(ani, false);
            // Status-style images are reset through SetLEDForSystem with both numeric arguments
            // set to zero; the control is always the last argument for this helper.
            SetLEDForSystem(0, 0, imgSystemCooling);
            SetLEDForSystem(0, 0, imgSystemRemote);
            SetLEDForSystem(0, 0, imgRemote);
            SetLEDForSystem(0, 0, imgSystemscrewRun1);
            SetLEDForSystem(0, 0, imgSystemscrewRun2);
            SetLEDForSystem(0, 0, imgSystemscrewRun3);
            // The condenser-fan and fan output images come next, before the warning block; the
            // same five images are passed again further down.
            SetLEDForSystem(0, 0, imgOutputCF1);
            SetLEDForSystem(0, 0, imgOutputCF2);
            SetLEDForSystem(0, 0, imgOutputCF3);
            SetLEDForSystem(0, 0, imgOutputCF4);
            SetLEDForSystem(0, 0, imgOutputFan);
            // Warning images use SetLEDForWarning instead of SetLEDForSystem, with the same two
            // zero arguments. Which helper a control is passed to is the only thing here that
            // separates warning images from status images.
            SetLEDForWarning(0, 0, imgWarnCF1);
            SetLEDForWarning(0, 0, imgWarnCF2);
            SetLEDForWarning(0, 0, imgWarnCF3);
            SetLEDForWarning(0, 0, imgWarnCF4);
            SetLEDForWarning(0, 0, imgWarnComp);
            SetLEDForWarning(0, 0, imgWarnDischargeSensor);
            SetLEDForWarning(0, 0, imgWarnDP);
            SetLEDForWarning(0, 0, imgWarnINT);
            SetLEDForWarning(0, 0, imgWarnOilFan);
            SetLEDForWarning(0, 0, imgWarnOilLevel);
            SetLEDForWarning(0, 0, imgWarnOilSensor);
            SetLEDForWarning(0, 0, imgWarnSuperCooling);
            SetLEDForWarning(0, 0, imgWarnWaterFlow);
            SetLEDForWarning(0, 0, imgWarnBlastPump);
            SetLEDForWarning(0, 0, imgWarnLowPressureIn);
            SetLEDForWarning(0, 0, imgWarnHighPressureIn);
            SetLEDForWarning(0, 0, imgWarnOilMPV);
            SetLEDForWarning(0, 0, imgWarnOilSeq);
            SetLEDForWarning(0, 0, imgWarnLowpressureinstability);
            SetLEDForWarning(0, 0, imgWarnHighPressure);
            SetLEDForWarning(0, 0, imgWarnSeq);
            SetLEDForWarning(0, 0, imgWarnLowPreSensor);
            SetLEDForWarning(0, 0, imgWarnHighPreSensor);
            SetLEDForWarning(0, 0, imgWarnHydPreSensor);
            SetLEDForWarning(0, 0, imgWarnControl);
            SetLEDForWarning(0, 0, imgWarnInhalSensor);
            SetLEDForWarning(0, 0, imgWarnCurSensor);
            SetLEDForWarning(0, 0, imgWarnLowTemper);
            SetLEDForWarning(0, 0, imgWarnHighTemper);
            SetLEDForWarning(0, 0, imgWarnSleveComunication);
            SetLEDForWarning(0, 0, imgWarnOverCool);
            SetLEDForWarning(0, 0, imgWarnOilHighTemper);
            // The controls with suffix 2 repeat the first warning group's names, but in a
            // different order. When adding or removing a warning for one group, find the same name
            // in each group rather than relying on position.
            SetLEDForWarning(0, 0, imgWarnComp2);
            SetLEDForWarning(0, 0, imgWarnLowPressureIn2);
            SetLEDForWarning(0, 0, imgWarnHighPressureIn2);
            SetLEDForWarning(0, 0, imgWarnINT2);
            SetLEDForWarning(0, 0, imgWarnOilMPV2);
            SetLEDForWarning(0, 0, imgWarnOilLevel2);
            SetLEDForWarning(0, 0, imgWarnOilSeq2);
            SetLEDForWarning(0, 0, imgWarnDP2);
            SetLEDForWarning(0, 0, imgWarnLowpressureinstability2);
            SetLEDForWarning(0, 0, imgWarnHighPressure2);
            SetLEDForWarning(0, 0, imgWarnSeq2);
            SetLEDForWarning(0, 0, imgWarnLowPreSensor2);
            SetLEDForWarning(0, 0, imgWarnHighPreSensor2);
            SetLEDForWarning(0, 0, imgWarnHydPreSensor2);
            SetLEDForWarning(0, 0, imgWarnDischargeSensor2);
            SetLEDForWarning(0, 0, imgWarnControl2);
            SetLEDForWarning(0, 0, imgWarnOilSensor2);
            SetLEDForWarning(0, 0, imgWarnInhalSensor2);
            SetLEDForWarning(0, 0, imgWarnCurSensor2);
            SetLEDForWarning(0, 0, imgWarnOilFan2);
            SetLEDForWarning(0, 0, imgWarnLowTemper2);
            SetLEDForWarning(0, 0, imgWarnHighTemper2);
            SetLEDForWarning(0, 0, imgWarnSleveComunication2);
            SetLEDForWarning(0, 0, imgWarnOverCool2);
            SetLEDForWarning(0, 0, imgWarnOilHighTemper2);
            SetLEDForWarning(0, 0, imgWarnSuperCooling2);
            SetLEDForWarning(0, 0, imgWarnWaterFlow2);
            // The controls with suffix 3 follow the same order as the suffix 2 group, line for
            // line, which makes these two groups easy to compare.
            SetLEDForWarning(0, 0, imgWarnComp3);
            SetLEDForWarning(0, 0, imgWarnLowPressureIn3);
            SetLEDForWarning(0, 0, imgWarnHighPressureIn3);
            SetLEDForWarning(0, 0, imgWarnINT3);
            SetLEDForWarning(0, 0, imgWarnOilMPV3);
            SetLEDForWarning(0, 0, imgWarnOilLevel3);
            SetLEDForWarning(0, 0, imgWarnOilSeq3);
            SetLEDForWarning(0, 0, imgWarnDP3);
            SetLEDForWarning(0, 0, imgWarnLowpressureinstability3);
            SetLEDForWarning(0, 0, imgWarnHighPressure3);
            SetLEDForWarning(0, 0, imgWarnSeq3);
            SetLEDForWarning(0, 0, imgWarnLowPreSensor3);
            SetLEDForWarning(0, 0, imgWarnHighPreSensor3);
            SetLEDForWarning(0, 0, imgWarnHydPreSensor3);
            SetLEDForWarning(0, 0, imgWarnDischargeSensor3);
            SetLEDForWarning(0, 0, imgWarnControl3);
            SetLEDForWarning(0, 0, imgWarnOilSensor3);
            SetLEDForWarning(0, 0, imgWarnInhalSensor3);
            SetLEDForWarning(0, 0, imgWarnCurSensor3);
            SetLEDForWarning(0, 0, imgWarnOilFan3);
            SetLEDForWarning(0, 0, imgWarnLowTemper3);
            SetLEDForWarning(0, 0, imgWarnHighTemper3);
            SetLEDForWarning(0, 0, imgWarnSleveComunication3);
            SetLEDForWarning(0, 0, imgWarnOverCool3);
            SetLEDForWarning(0, 0, imgWarnOilHighTemper3);
            SetLEDForWarning(0, 0, imgWarnSuperCooling3);
            SetLEDForWarning(0, 0, imgWarnWaterFlow3);
            // Text blocks get an empty string rather than a number such as 0, so each field shows
            // nothing instead of a stale or misleading value. Accumulated-time, current-step and
            // setup fields are all cleared this way.
            UpdateTextBlock(txtAccumTimeAirblow, "");
            UpdateTextBlock(txtAccumTimeComp, "");
            UpdateTextBlock(txtAccumTimeComp2, "");
            UpdateTextBlock(txtAccumTimeComp3, "");
            UpdateTextBlock(txtAccumTimeCondensorFan1, "");
            UpdateTextBlock(txtAccumTimeCondensorFan2, "");
            UpdateTextBlock(txtAccumTimeCondensorFan3, "");
            UpdateTextBlock(txtAccumTimeCondensorFan4, "");
            UpdateTextBlock(txtCurStep, "");
            UpdateTextBlock(txtCurStep2, "");
            UpdateTextBlock(txtCurStep3, "");
            UpdateTextBlock(txtPowerReturnRemainTime, "");
            UpdateTextBlock(txtSetup100Run, "");
            UpdateTextBlock(txtSetup100Stop, "");
            UpdateTextBlock(txtSetup1StepDelay, "");
            UpdateTextBlock(txtSetup2StepDelay, "");
            UpdateTextBlock(txtSetup3StepDelay, "");
            UpdateTextBlock(txtSetup4StepDelay, "");
            UpdateTextBlock(txtSetup50Run, "");
            UpdateTextBlock(txtSetup50RunTime, "");
            UpdateTextBlock(txtSetup75Run, "");
            UpdateTextBlock(txtSetup75Stop, "");
            UpdateTextBlock(txtSetupAirblowType, "");
            // txtSetupAO1 and txtSetupAO2 are cleared here and again later next to their suffix 2
            // and 3 partners.
            UpdateTextBlock(txtSetupAO1, "");
            UpdateTextBlock(txtSetupAO2, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupCompRestart, "");
            UpdateTextBlock(txtSetupCompStop, "");
            UpdateTextBlock(txtSetupCompType, "");
            UpdateTextBlock(txtSetupCondensorFanDelay, "");
            UpdateTextBlock(txtStartLSV, "");
            UpdateTextBlock(txtSetupCondensorFanHP, "");
            UpdateTextBlock(txtSetupCondensorFanHPDev, "");
            UpdateTextBlock(txtSetupCondensorFanStep, "");
            UpdateTextBlock(txtSetupCondensorFanSwitching, "");
            UpdateTextBlock(txtSetupControlType, "");
            UpdateTextBlock(txtSetupDI6, "");
            UpdateTextBlock(txtSetupECOOutput, "");
            UpdateTextBlock(txtSetupInjectionDelay, "");
            UpdateTextBlock(txtSetupInjectionOutput, "");
            UpdateTextBlock(txtSetupInjectionOutputTemp, "");
            UpdateTextBlock(txtSetupInjectionStopDev, "");
            UpdateTextBlock(txtSetupLP, "");
            UpdateTextBlock(txtSetupOBCTTemp, "");
            UpdateTextBlock(txtSetupOBCTTempDev, "");
            UpdateTextBlock(txtSetupOilFanTemp, "");
            UpdateTextBlock(txtSetupOilFanTempDev, "");
            // These form a grid of 24 fields: prefixes 1, 2 and 3, each with A1 to A8 calibration
            // fields. Keep all three rows in step when the number of A fields changes.
            UpdateTextBlock(txt1UnitA1Cal, "");
            UpdateTextBlock(txt1UnitA2Cal, "");
            UpdateTextBlock(txt1UnitA3Cal, "");
            UpdateTextBlock(txt1UnitA4Cal, "");
            UpdateTextBlock(txt1UnitA5Cal, "");
            UpdateTextBlock(txt1UnitA6Cal, "");
            UpdateTextBlock(txt1UnitA7Cal, "");
            UpdateTextBlock(txt1UnitA8Cal, "");
            UpdateTextBlock(txt2UnitA1Cal, "");
            UpdateTextBlock(txt2UnitA2Cal, "");
            UpdateTextBlock(txt2UnitA3Cal, "");
            UpdateTextBlock(txt2UnitA4Cal, "");
            UpdateTextBlock(txt2UnitA5Cal, "");
            UpdateTextBlock(txt2UnitA6Cal, "");
            UpdateTextBlock(txt2UnitA7Cal, "");
            UpdateTextBlock(txt2UnitA8Cal, "");
            UpdateTextBlock(txt3UnitA1Cal, "");
            UpdateTextBlock(txt3UnitA2Cal, "");
            UpdateTextBlock(txt3UnitA3Cal, "");
            UpdateTextBlock(txt3UnitA4Cal, "");
            UpdateTextBlock(txt3UnitA5Cal, "");
            UpdateTextBlock(txt3UnitA6Cal, "");
            UpdateTextBlock(txt3UnitA7Cal, "");
            UpdateTextBlock(txt3UnitA8Cal, "");
            // Only the suffix 2 and 3 groups get their own LPS, 50 RUN, 75 STOP, 75 RUN, 100 STOP
            // and 100 RUN fields here, six per suffix. The unsuffixed versions of the first group
            // are cleared earlier under their txtSetup names.
            UpdateTextBlock(txtLPSbasics, "");
            UpdateTextBlock(txtLPDP, "");
            UpdateTextBlock(txtLPS2, "");
            UpdateTextBlock(txt50RUN2, "");
            UpdateTextBlock(txt75STOP2, "");
            UpdateTextBlock(txt75RUN2, "");
            UpdateTextBlock(txt100STOP2, "");
            UpdateTextBlock(txt100RUN2, "");
            UpdateTextBlock(txtLPS3, "");
            UpdateTextBlock(txt50RUN3, "");
            UpdateTextBlock(txt75STOP3, "");
            UpdateTextBlock(txt75RUN3, "");
            UpdateTextBlock(txt100STOP3, "");
            UpdateTextBlock(txt100RUN3, "");
            // The remaining unsuffixed setup fields cover power return, limits, run, stop and type
            // settings. They are followed by the warning setup fields, which are cleared the same
            // way.
            UpdateTextBlock(txtSetupPowerReturn, "");
            UpdateTextBlock(txtSetupPressureLowerLimit, "");
            UpdateTextBlock(txtSetupPressureUpperLimit, "");
            UpdateTextBlock(txtSetupRunType, "");
            UpdateTextBlock(txtSetupScrewType, "");
            UpdateTextBlock(txtSetupStartTime, "");
            UpdateTextBlock(txtSetupStep, "");
            UpdateTextBlock(txtSetupStopAfterStart, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupTemp, "");
            UpdateTextBlock(txtSetupTempDev, "");
            UpdateTextBlock(txtSetupTempLowerLimit, "");
            UpdateTextBlock(txtSetupTempUpperLimit, "");
            UpdateTextBlock(txtSetupWarnAirblow, "");
            UpdateTextBlock(txtSetupWarnComp, "");
            UpdateTextBlock(txtSetupWarnCondensorFan1, "");
            UpdateTextBlock(txtSetupWarnCondensorFan2, "");
            UpdateTextBlock(txtSetupWarnCondensorFan3, "");
            UpdateTextBlock(txtSetupWarnCondensorFan4, "");
            UpdateTextBlock(txtSetupWarnDP, "");
            UpdateTextBlock(txtSetupWarnDPDelay, "");
            UpdateTextBlock(txtSetupWarnHighTemp, "");
            UpdateTextBlock(txtSetupWarnHP, "");
            UpdateTextBlock(txtSetupWarnHPInput, "");
            UpdateTextBlock(txtSetupWarnINT, "");
            UpdateTextBlock(txtSetupWarnLowTemp, "");
            UpdateTextBlock(txtSetupWarnLPInput, "");
            UpdateTextBlock(txtSetupWarnLPUnstable, "");
            UpdateTextBlock(txtSetupWarnOilDP, "");
            UpdateTextBlock(txtSetupWarnOilFan, "");
            UpdateTextBlock(txtSetupWarnOilFlow, "");
            UpdateTextBlock(txtSetupWarnOilLevel, "");
            UpdateTextBlock(txtSetupWarnLPtime, "");
            UpdateTextBlock(txtSetupWarnSuperCooling, "");
            UpdateTextBlock(txtSetupWarnWaterFlow, "");
            UpdateTextBlock(txtSetupYDDelay, "");
            UpdateTextBlock(txtSetupStopType, "");
            UpdateTextBlock(txtSetupWarnOilHighTemperDev, "");
            UpdateTextBlock(txtSetupWarnOilHighTemper, "");
            // These are the analog output fields, two per prefix for prefixes 1 to 3, six in all.
            // The current-step and overheating fields that follow use the same three-way split.
            UpdateTextBlock(txt1AO1, "");
            UpdateTextBlock(txt1AO2, "");
            UpdateTextBlock(txt2AO1, "");
            UpdateTextBlock(txt2AO2, "");
            UpdateTextBlock(txt3AO1, "");
            UpdateTextBlock(txt3AO2, "");
            UpdateTextBlock(txtUnit1CurStep, "");
            UpdateTextBlock(txtUnit2CurStep, "");
            UpdateTextBlock(txtUnit3CurStep, "");
            UpdateTextBlock(txtOverheating1, "");
            UpdateTextBlock(txtOverheating2, "");
            UpdateTextBlock(txtOverheating3, "");
            // The per-group AO setup fields and their calibration fields come next, with the first
            // group's fields unsuffixed. The following lines cover suffix 2 and 3 for both AO1 and
            // AO2.
            UpdateTextBlock(txtSetupAO1, "");
            UpdateTextBlock(txtSetupAO2, "");
            UpdateTextBlock(txtSetup2AO1, "");
            UpdateTextBlock(txtSetup2AO2, "");
            UpdateTextBlock(txtSetup3AO1, "");
            UpdateTextBlock(txtSetup3AO2, "");
            UpdateTextBlock(txtSetupAO1Cal, "");
            UpdateTextBlock(txtSetupAO1Cal2, "");
            UpdateTextBlock(txtSetupAO1Cal3, "");
            UpdateTextBlock(txtSetupAO2Cal, "");
            UpdateTextBlock(txtSetupAO2Cal2, "");
            UpdateTextBlock(txtSetupAO2Cal3, "");
            UpdateTextBlock(txtSetupDI16, "");
            UpdateTextBlock(txtSetupRefrigerant, "");
            UpdateTextBlock(txtSetupLowerCur, "");
            UpdateTextBlock(txtSetupUpwerCur, "");
            UpdateTextBlock(txtSetupWarnLPDev, "");
            // The output image block starts by passing the condenser-fan and fan images again. It
            // then moves on to the per-group output images, most of which come in threes with
            // suffixes 1 to 3.
            SetLEDForSystem(0, 0, imgOutputCF1);
            SetLEDForSystem(0, 0, imgOutputCF2);
            SetLEDForSystem(0, 0, imgOutputCF3);
            SetLEDForSystem(0, 0, imgOutputCF4);
            SetLEDForSystem(0, 0, imgOutputFan);
            SetLEDForSystem(0, 0, imgOutputSV1);
            SetLEDForSystem(0, 0, imgOutputSV2);
            SetLEDForSystem(0, 0, imgOutputSV3);
            SetLEDForSystem(0, 0, imgOutputCMain1);
            SetLEDForSystem(0, 0, imgOutputCMain2);
            SetLEDForSystem(0, 0, imgOutputCMain3);
            SetLEDForSystem(0, 0, imgOutputCY1);
            SetLEDForSystem(0, 0, imgOutputCY2);
            SetLEDForSystem(0, 0, imgOutputCY3);
            SetLEDForSystem(0, 0, imgOutputCD1);
            SetLEDForSystem(0, 0, imgOutputCD2);
            SetLEDForSystem(0, 0, imgOutputCD3);
            // The CR images form a 4 by 3 set: CR1 to CR4, each with _1, _2 and _3, for twelve
            // calls.
            SetLEDForSystem(0, 0, imgOutputCR1_1);
            SetLEDForSystem(0, 0, imgOutputCR1_2);
            SetLEDForSystem(0, 0, imgOutputCR1_3);
            SetLEDForSystem(0, 0, imgOutputCR2_1);
            SetLEDForSystem(0, 0, imgOutputCR2_2);
            SetLEDForSystem(0, 0, imgOutputCR2_3);
            SetLEDForSystem(0, 0, imgOutputCR3_1);
            SetLEDForSystem(0, 0, imgOutputCR3_2);
            SetLEDForSystem(0, 0, imgOutputCR3_3);
            SetLEDForSystem(0, 0, imgOutputCR4_1);
            SetLEDForSystem(0, 0, imgOutputCR4_2);
            SetLEDForSystem(0, 0, imgOutputCR4_3);
            // Economizer, injection, bypass, oil fan and OBCT outputs each have exactly three
            // images, suffixes 1 to 3, all reset the same way.
            SetLEDForSystem(0, 0, imgOutputEconomizer1);
            SetLEDForSystem(0, 0, imgOutputEconomizer2);
            SetLEDForSystem(0, 0, imgOutputEconomizer3);
            SetLEDForSystem(0, 0, imgOutputInjection1);
            SetLEDForSystem(0, 0, imgOutputInjection2);
            SetLEDForSystem(0, 0, imgOutputInjection3);
            SetLEDForSystem(0, 0, imgOutputBypass1);
            SetLEDForSystem(0, 0, imgOutputBypass2);
            SetLEDForSystem(0, 0, imgOutputBypass3);
            SetLEDForSystem(0, 0, imgOutputOilFan1);
            SetLEDForSystem(0, 0, imgOutputOilFan2);
            SetLEDForSystem(0, 0, imgOutputOilFan3);
            SetLEDForSystem(0, 0, imgOutputOBCT1);
            SetLEDForSystem(0, 0, imgOutputOBCT2);
            SetLEDForSystem(0, 0, imgOutputOBCT3);
            // The unit alarm and alarm images are passed to SetLEDForSystem, not SetLEDForWarning,
            // so they are reset together with the output images rather than the warning group.
            SetLEDForSystem(0, 0, imgUnitAlarm1);
            SetLEDForSystem(0, 0, imgUnitAlarm2);
            SetLEDForSystem(0, 0, imgUnitAlarm3);
            SetLEDForSystem(0, 0, imgAlarm1);
            SetLEDForSystem(0, 0, imgAlarm2);
            SetLEDForSystem(0, 0, imgAlarm3);
            // Input images start with the fan input. Then come three runs of seven, one per group:
            // Comp, LowPressure, HighPressure, INT, OFS, OLS and ODS with suffix 1, then 2, then
            // 3.
            SetLEDForSystem(0, 0, imgInPutFan);
            SetLEDForSystem(0, 0, imgInPutComp1);
            SetLEDForSystem(0, 0, imgInPutLowPressure1);
            SetLEDForSystem(0, 0, imgInPutHighPressure1);
            SetLEDForSystem(0, 0, imgInPutINT1);
            SetLEDForSystem(0, 0, imgInPutOFS1);
            SetLEDForSystem(0, 0, imgInPutOLS1);
            SetLEDForSystem(0, 0, imgInPutODS1);
            SetLEDForSystem(0, 0, imgInPutComp2);
            SetLEDForSystem(0, 0, imgInPutLowPressure2);
            SetLEDForSystem(0, 0, imgInPutHighPressure2);
            SetLEDForSystem(0, 0, imgInPutINT2);
            SetLEDForSystem(0, 0, imgInPutOFS2);
            SetLEDForSystem(0, 0, imgInPutOLS2);
            SetLEDForSystem(0, 0, imgInPutODS2);
            SetLEDForSystem(0, 0, imgInPutComp3);
            SetLEDForSystem(0, 0, imgInPutLowPressure3);
            SetLEDForSystem(0, 0, imgInPutHighPressure3);
            SetLEDForSystem(0, 0, imgInPutINT3);
            SetLEDForSystem(0, 0, imgInPutOFS3);
            SetLEDForSystem(0, 0, imgInPutOLS3);
            SetLEDForSystem(0, 0, imgInPutODS3);
            // The inputs shared by the whole view are mixed in with the per-group oil-fan inputs.
            // The three oil-fan inputs do not appear next to each other, so search by name when
            // editing them.
            SetLEDForSystem(0, 0, imgInPutOilFan1);
            SetLEDForSystem(0, 0, imgInPutUpsideDown);
            SetLEDForSystem(0, 0, imgInPutRemote);
            SetLEDForSystem(0, 0, imgInPutCF1);
            SetLEDForSystem(0, 0, imgInPutOilFan2);
            SetLEDForSystem(0, 0, imgInPutOilFan3);
            SetLEDForSystem(0, 0, imgInPutCF2);
            SetLEDForSystem(0, 0, imgInPutCF3);
            SetLEDForSystem(0, 0, imgInPutCF4);
            SetLEDForSystem(0, 0, imgInPutSupercooled);
            // Six further input images with these names are reset the same way as the other
            // inputs, each with two zero arguments.
            SetLEDForSystem(0, 0, imgInPutUINT21_3);
            SetLEDForSystem(0, 0, imgInPutUINT31_3);
            SetLEDForSystem(0, 0, imgInPutUINT22_3);
            SetLEDForSystem(0, 0, imgInPutUINT32_3);
            SetLEDForSystem(0, 0, imgInPutUINT23_3);
            SetLEDForSystem(0, 0, imgInPutUINT33_3);
            // The CD, SRT and restarting fields come in threes, suffixes 1 to 3, followed by the
            // two remaining-time fields.
            UpdateTextBlock(txtCD1, "");
            UpdateTextBlock(txtCD2, "");
            UpdateTextBlock(txtCD3, "");
            UpdateTextBlock(txtSRT1, "");
            UpdateTextBlock(txtSRT2, "");
            UpdateTextBlock(txtSRT3, "");
            UpdateTextBlock(txtRestarting1, "");
            UpdateTextBlock(txtRestarting2, "");
            UpdateTextBlock(txtRestarting3, "");
            UpdateTextBlock(txtStopDelayRemainTime, "");
            // txtPowerReturnRemainTime was already cleared in the first text block run and is
            // cleared again here beside the stop-delay timer.
            UpdateTextBlock(txtPowerReturnRemainTime, "");
            // Each group has four step-set fields, for 0, 50, 75 and 100. The prefix order here is
            // 2, 3, then 1, so the first group comes last.
            UpdateTextBlock(txt2StepSet0, "");
            UpdateTextBlock(txt2StepSet50, "");
            UpdateTextBlock(txt2StepSet75, "");
            UpdateTextBlock(txt2StepSet100, "");
            UpdateTextBlock(txt3StepSet0, "");
            UpdateTextBlock(txt3StepSet50, "");
            UpdateTextBlock(txt3StepSet75, "");
            UpdateTextBlock(txt3StepSet100, "");
            UpdateTextBlock(txt1StepSet0, "");
            UpdateTextBlock(txt1StepSet50, "");
            UpdateTextBlock(txt1StepSet75, "");
            UpdateTextBlock(txt1StepSet100, "");
            // The sensor setup fields form three runs of eight: Low, High, Hyd, Dis, Control, Oil,
            // Inhalation and Cur. The first run is unsuffixed, then suffix 2, then suffix 3, all
            // in the same order.
            UpdateTextBlock(txtSetupLowPS, "");
            UpdateTextBlock(txtSetupHighPS, "");
            UpdateTextBlock(txtSetupHydPS, "");
            UpdateTextBlock(txtSetupDisPS, "");
            UpdateTextBlock(txtSetupControlPS, "");
            UpdateTextBlock(txtSetupOilPS, "");
            UpdateTextBlock(txtSetupInhalationPS, "");
            UpdateTextBlock(txtSetupCurPS, "");
            UpdateTextBlock(txtSetupLowPS2, "");
            UpdateTextBlock(txtSetupHighPS2, "");
            UpdateTextBlock(txtSetupHydPS2, "");
            UpdateTextBlock(txtSetupDisPS2, "");
            UpdateTextBlock(txtSetupControlPS2, "");
            UpdateTextBlock(txtSetupOilPS2, "");
            UpdateTextBlock(txtSetupInhalationPS2, "");
            UpdateTextBlock(txtSetupCurPS2, "");
            UpdateTextBlock(txtSetupLowPS3, "");
            UpdateTextBlock(txtSetupHighPS3, "");
            UpdateTextBlock(txtSetupHydPS3, "");
            UpdateTextBlock(txtSetupDisPS3, "");
            UpdateTextBlock(txtSetupControlPS3, "");
            UpdateTextBlock(txtSetupOilPS3, "");
            UpdateTextBlock(txtSetupInhalationPS3, "");
            UpdateTextBlock(txtSetupCurPS3, "");
            // These are 24 analog input fields, three prefixes with AI1 to AI8 each. This grid has
            // the same shape as the calibration grid cleared earlier.
            UpdateTextBlock(txt1AI1, "");
            UpdateTextBlock(txt1AI2, "");
            UpdateTextBlock(txt1AI3, "");
            UpdateTextBlock(txt1AI4, "");
            UpdateTextBlock(txt1AI5, "");
            UpdateTextBlock(txt1AI6, "");
            UpdateTextBlock(txt1AI7, "");
            UpdateTextBlock(txt1AI8, "");
            UpdateTextBlock(txt2AI1, "");
            UpdateTextBlock(txt2AI2, "");
            UpdateTextBlock(txt2AI3, "");
            UpdateTextBlock(txt2AI4, "");
            UpdateTextBlock(txt2AI5, "");
            UpdateTextBlock(txt2AI6, "");
            UpdateTextBlock(txt2AI7, "");
            UpdateTextBlock(txt2AI8, "");
            UpdateTextBlock(txt3AI1, "");
            UpdateTextBlock(txt3AI2, "");
            UpdateTextBlock(txt3AI3, "");
            UpdateTextBlock(txt3AI4, "");
            UpdateTextBlock(txt3AI5, "");
            UpdateTextBlock(txt3AI6, "");
            UpdateTextBlock(txt3AI7, "");
            UpdateTextBlock(txt3AI8, "");
            // Sixteen CP fields are cleared in a row, including four numbered condenser-fan
            // fields.
            UpdateTextBlock(txtCPFan, "");
            UpdateTextBlock(txtCPComp, "");
            UpdateTextBlock(txtCPLP, "");
            UpdateTextBlock(txtCPHP, "");
            UpdateTextBlock(txtCPINT, "");
            UpdateTextBlock(txtCPOilFlow, "");
            UpdateTextBlock(txtCPOilLevel, "");
            UpdateTextBlock(txtCPOilDP, "");
            UpdateTextBlock(txtCPOilFan, "");
            UpdateTextBlock(txtCPRP, "");
            UpdateTextBlock(txtCPRemote, "");
            UpdateTextBlock(txtCPCF1, "");
            UpdateTextBlock(txtCPCF2, "");
            UpdateTextBlock(txtCPCF3, "");
            UpdateTextBlock(txtCPCF4, "");
            UpdateTextBlock(txtCPWF, "");
            // The remaining unit, shift, delay, data-mode and error-count fields are the last text
            // blocks reset before the power button.
            UpdateTextBlock(txtUNIT2, "");
            UpdateTextBlock(txtUNIT3, "");
            UpdateTextBlock(txtSetupUNITshift, "");
            UpdateTextBlock(txtSetupUNITdelay, "");
            UpdateTextBlock(txtSetdatamode, "");
            UpdateTextBlock(txtSetupErrorcount, "");
            // The power button is reset last. Unlike the LED helpers, SetImagePowerButton takes
            // the control first and the two zero values after it, so keep that order when copying
            // this line.
            SetImagePowerButton(imgPower, 0, 0);
        }
    }
}
