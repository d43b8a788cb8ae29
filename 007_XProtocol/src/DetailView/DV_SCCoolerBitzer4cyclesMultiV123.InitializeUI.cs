/*
 * Puts the detail view into a blank starting state. InitializeUI first calls RunAnimation on ani
 * with false. It then passes a long list of indicator images to SetLEDForSystem or
 * SetLEDForWarning with two zero arguments, and a long list of text blocks to UpdateTextBlock with
 * an empty string. SetImagePowerButton runs last. Every control is named as a member of this
 * partial class, so each name here must match a declared field exactly or the build fails. The
 * method takes no input and has no branches, so it makes the same fixed sequence of calls on every
 * run.
 */
using System.Windows;
using System.Windows.Controls;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SCCoolerBitzer4cyclesMultiV123.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SCCoolerBitzer4cyclesMultiV123 : BaseDetailView
    {
        /// <summary>
        /// Overrides the base-class initialization hook. What "reset" means for an image or a text
        /// block is decided inside the five helpers this method calls, not here; this method only
        /// chooses which controls are passed, the arguments, and the call order.
        /// </summary>
        public override void InitializeUI()
        {
            // This call comes before any indicator is touched, so whatever it does to ani has
            // already happened when the resets below begin.
            RunAnimation(ani, false);

            #region Main SYSTEM
            // SetLEDForSystem takes the two zeros first and the image last. SetImagePowerButton at
            // the end of the method takes the image first, so the argument order differs between
            // the helpers.
            SetLEDForSystem(0, 0, imgSystemCooling);
            // imgSystemRemote to imgSystemRemote4 form a set of four whose first member carries no
            // number. Many grouped controls in this method follow the same unnumbered-first
            // pattern, so a new member of a set should follow it too.
            SetLEDForSystem(0, 0, imgSystemRemote);
            SetLEDForSystem(0, 0, imgSystemRemote2);
            SetLEDForSystem(0, 0, imgSystemRemote3);
            SetLEDForSystem(0, 0, imgSystemRemote4);
            // The screwRun images have a lowercase s after imgSystem, and a rename must keep that
            // exact spelling to match the declared field.
            SetLEDForSystem(0, 0, imgSystemscrewRun1);
            SetLEDForSystem(0, 0, imgSystemscrewRun2);
            SetLEDForSystem(0, 0, imgSystemscrewRun3);
            SetLEDForSystem(0, 0, imgSystemscrewRun4);
            // imgOutputCF1 to CF4 and imgOutputFan are passed to SetLEDForSystem again, with the
            // same arguments, at the start of the output region.
            SetLEDForSystem(0, 0, imgOutputCF1);
            SetLEDForSystem(0, 0, imgOutputCF2);
            SetLEDForSystem(0, 0, imgOutputCF3);
            SetLEDForSystem(0, 0, imgOutputCF4);
            SetLEDForSystem(0, 0, imgOutputFan);
            #endregion Intialize - Main System

            #region Intializing - Warnning
            // Warning images go to SetLEDForWarning, which is a separate helper from the system
            // images, again with two zeros before the image. The warning images fall into four
            // blank-line-separated blocks: this unsuffixed block has 32 entries, and the blocks
            // suffixed 2, 3 and 4 have 26 each.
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
            // imgWarnSuperCooling and imgWarnBlastPump, like imgWarnCF1 to CF4, appear only in
            // this unsuffixed block. None of the suffixed blocks has a counterpart for them.
            SetLEDForWarning(0, 0, imgWarnSuperCooling);
            SetLEDForWarning(0, 0, imgWarnBlastPump);
            SetLEDForWarning(0, 0, imgWarnLowPressureIn);
            SetLEDForWarning(0, 0, imgWarnHighPressureIn);
            SetLEDForWarning(0, 0, imgWarnOilMPV);
            SetLEDForWarning(0, 0, imgWarnOilSeq);
            // The lowercase spelling Lowpressureinstability is used in all four blocks and must
            // stay identical to the declared field names.
            SetLEDForWarning(0, 0, imgWarnLowpressureinstability);
            SetLEDForWarning(0, 0, imgWarnHighPressure);
            SetLEDForWarning(0, 0, imgWarnSeq);
            SetLEDForWarning(0, 0, imgWarnLowPress);
            SetLEDForWarning(0, 0, imgWarnDisTemper);
            SetLEDForWarning(0, 0, imgWarnLowPreSensor);
            SetLEDForWarning(0, 0, imgWarnHighPreSensor);
            SetLEDForWarning(0, 0, imgWarnHydPreSensor);
            SetLEDForWarning(0, 0, imgWarnControl);
            SetLEDForWarning(0, 0, imgWarnInhalSensor);
            SetLEDForWarning(0, 0, imgWarnCurSensor);
            SetLEDForWarning(0, 0, imgWarnLowTemper);
            SetLEDForWarning(0, 0, imgWarnHighTemper);
            // The spelling SleveComunication is used in the same form in all four blocks and must
            // match the declared field names.
            SetLEDForWarning(0, 0, imgWarnSleveComunication);
            SetLEDForWarning(0, 0, imgWarnOilHighTemper);

            // The block suffixed 2 orders its names differently from the first block: Comp,
            // LowPressureIn, HighPressureIn, INT and so on. The blocks suffixed 3 and 4 copy this
            // order exactly.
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
            SetLEDForWarning(0, 0, imgWarnDisTemper2);
            SetLEDForWarning(0, 0, imgWarnOilFan2);
            SetLEDForWarning(0, 0, imgWarnLowTemper2);
            SetLEDForWarning(0, 0, imgWarnHighTemper2);
            SetLEDForWarning(0, 0, imgWarnLowPress2);
            SetLEDForWarning(0, 0, imgWarnSleveComunication2);
            SetLEDForWarning(0, 0, imgWarnOilHighTemper2);

            // The block suffixed 3 has the same 26 names in the same order as the block suffixed
            // 2. A warning added to one of these blocks can therefore go at the matching position
            // in the others.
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
            SetLEDForWarning(0, 0, imgWarnDisTemper3);
            SetLEDForWarning(0, 0, imgWarnOilFan3);
            SetLEDForWarning(0, 0, imgWarnLowTemper3);
            SetLEDForWarning(0, 0, imgWarnHighTemper3);
            SetLEDForWarning(0, 0, imgWarnLowPress3);
            SetLEDForWarning(0, 0, imgWarnSleveComunication3);
            SetLEDForWarning(0, 0, imgWarnOilHighTemper3);

            // The block suffixed 4 closes the warning images. The text resets that follow still
            // sit inside the warning region, even though they use UpdateTextBlock instead of an
            // LED helper.
            SetLEDForWarning(0, 0, imgWarnComp4);
            SetLEDForWarning(0, 0, imgWarnLowPressureIn4);
            SetLEDForWarning(0, 0, imgWarnHighPressureIn4);
            SetLEDForWarning(0, 0, imgWarnINT4);
            SetLEDForWarning(0, 0, imgWarnOilMPV4);
            SetLEDForWarning(0, 0, imgWarnOilLevel4);
            SetLEDForWarning(0, 0, imgWarnOilSeq4);
            SetLEDForWarning(0, 0, imgWarnDP4);
            SetLEDForWarning(0, 0, imgWarnLowpressureinstability4);
            SetLEDForWarning(0, 0, imgWarnHighPressure4);
            SetLEDForWarning(0, 0, imgWarnSeq4);
            SetLEDForWarning(0, 0, imgWarnLowPreSensor4);
            SetLEDForWarning(0, 0, imgWarnHighPreSensor4);
            SetLEDForWarning(0, 0, imgWarnHydPreSensor4);
            SetLEDForWarning(0, 0, imgWarnDischargeSensor4);
            SetLEDForWarning(0, 0, imgWarnControl4);
            SetLEDForWarning(0, 0, imgWarnOilSensor4);
            SetLEDForWarning(0, 0, imgWarnInhalSensor4);
            SetLEDForWarning(0, 0, imgWarnCurSensor4);
            SetLEDForWarning(0, 0, imgWarnDisTemper4);
            SetLEDForWarning(0, 0, imgWarnOilFan4);
            SetLEDForWarning(0, 0, imgWarnLowTemper4);
            SetLEDForWarning(0, 0, imgWarnHighTemper4);
            SetLEDForWarning(0, 0, imgWarnLowPress4);
            SetLEDForWarning(0, 0, imgWarnSleveComunication4);
            SetLEDForWarning(0, 0, imgWarnOilHighTemper4);

            // Text blocks are reset by passing an empty string to UpdateTextBlock. The
            // accumulated-time fields are Airblow, Comp to Comp4, and CondensorFan1 to 4.
            UpdateTextBlock(txtAccumTimeAirblow, "");
            UpdateTextBlock(txtAccumTimeComp, "");
            UpdateTextBlock(txtAccumTimeComp2, "");
            UpdateTextBlock(txtAccumTimeComp3, "");
            UpdateTextBlock(txtAccumTimeComp4, "");
            UpdateTextBlock(txtAccumTimeCondensorFan1, "");
            UpdateTextBlock(txtAccumTimeCondensorFan2, "");
            UpdateTextBlock(txtAccumTimeCondensorFan3, "");
            UpdateTextBlock(txtAccumTimeCondensorFan4, "");
            // txtCurStep to txtCurStep4 are separate fields from txtUnit1CurStep to
            // txtUnit4CurStep further down, and both sets are cleared. The two sets put the number
            // in different places in the name.
            UpdateTextBlock(txtCurStep, "");
            UpdateTextBlock(txtCurStep2, "");
            UpdateTextBlock(txtCurStep3, "");
            UpdateTextBlock(txtCurStep4, "");
            // This text block is cleared a second time in the output region, next to
            // txtStopDelayRemainTime.
            UpdateTextBlock(txtPowerReturnRemainTime, "");
            // In the step-delay fields the number comes before StepDelay. The six-value setup sets
            // that follow put the number at the end instead.
            UpdateTextBlock(txtSetup1StepDelay, "");
            UpdateTextBlock(txtSetup2StepDelay, "");
            UpdateTextBlock(txtSetup3StepDelay, "");
            UpdateTextBlock(txtSetup4StepDelay, "");
            // The set LP, 50Run, 75Stop, 75Run, 100Stop and 100Run repeats for no suffix and for
            // 2, 3 and 4, giving 24 calls in a fixed order.
            UpdateTextBlock(txtSetupLP, "");
            UpdateTextBlock(txtSetup50Run, "");
            UpdateTextBlock(txtSetup75Stop, "");
            UpdateTextBlock(txtSetup75Run, "");
            UpdateTextBlock(txtSetup100Stop, "");
            UpdateTextBlock(txtSetup100Run, "");
            UpdateTextBlock(txtSetupLP2, "");
            UpdateTextBlock(txtSetup50Run2, "");
            UpdateTextBlock(txtSetup75Stop2, "");
            UpdateTextBlock(txtSetup75Run2, "");
            UpdateTextBlock(txtSetup100Stop2, "");
            UpdateTextBlock(txtSetup100Run2, "");
            UpdateTextBlock(txtSetupLP3, "");
            UpdateTextBlock(txtSetup50Run3, "");
            UpdateTextBlock(txtSetup75Stop3, "");
            UpdateTextBlock(txtSetup75Run3, "");
            UpdateTextBlock(txtSetup100Stop3, "");
            UpdateTextBlock(txtSetup100Run3, "");
            UpdateTextBlock(txtSetupLP4, "");
            UpdateTextBlock(txtSetup50Run4, "");
            UpdateTextBlock(txtSetup75Stop4, "");
            UpdateTextBlock(txtSetup75Run4, "");
            UpdateTextBlock(txtSetup100Stop4, "");
            UpdateTextBlock(txtSetup100Run4, "");
            // From here the setup text blocks mostly carry no number suffix and are cleared one by
            // one, not in sets of four.
            UpdateTextBlock(txtSetup50RunTime, "");
            UpdateTextBlock(txtSetupAirblowType, "");
            // txtSetupAO1 and txtSetupAO2 get UpdateTextBlock again later with the same empty
            // string, at the head of the setup AO list.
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
            UpdateTextBlock(txtSetupOBCTTemp, "");
            UpdateTextBlock(txtSetupOBCTTempDev, "");
            UpdateTextBlock(txtSetupOilFanTemp, "");
            UpdateTextBlock(txtSetupOilFanTempDev, "");
            // The calibration fields form a four-by-eight grid: the leading digit runs 1 to 4 and
            // the A number runs 1 to 8, giving 32 calls. The AI text blocks in the output region
            // have the same shape.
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
            UpdateTextBlock(txt4UnitA1Cal, "");
            UpdateTextBlock(txt4UnitA2Cal, "");
            UpdateTextBlock(txt4UnitA3Cal, "");
            UpdateTextBlock(txt4UnitA4Cal, "");
            UpdateTextBlock(txt4UnitA5Cal, "");
            UpdateTextBlock(txt4UnitA6Cal, "");
            UpdateTextBlock(txt4UnitA7Cal, "");
            UpdateTextBlock(txt4UnitA8Cal, "");
            UpdateTextBlock(txtLPSbasics, "");
            UpdateTextBlock(txtLPDP, "");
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
            // The txtSetupWarn fields run roughly in name order from Airblow to WaterFlow, with
            // LPtime placed just before WaterFlow.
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
            UpdateTextBlock(txtSetupWarnWaterFlow, "");
            UpdateTextBlock(txtSetupYDDelay, "");
            // These four come after txtSetupYDDelay and sit outside that name-ordered run.
            UpdateTextBlock(txtSetupStopType, "");
            UpdateTextBlock(txtSetupWarnOilHighTemperDev, "");
            UpdateTextBlock(txtSetupWarnOilHighTemper, "");
            UpdateTextBlock(txtSetupPartWindingDelay, "");

            // The AO text blocks come in pairs for 1 to 4, with the number before AO. The setup AO
            // fields below leave the first pair unnumbered and put 2, 3 and 4 right after
            // txtSetup.
            UpdateTextBlock(txt1AO1, "");
            UpdateTextBlock(txt1AO2, "");

            UpdateTextBlock(txt2AO1, "");
            UpdateTextBlock(txt2AO2, "");

            UpdateTextBlock(txt3AO1, "");
            UpdateTextBlock(txt3AO2, "");

            UpdateTextBlock(txt4AO1, "");
            UpdateTextBlock(txt4AO2, "");

            // These current-step fields number all four, including the first, unlike txtCurStep to
            // txtCurStep4 earlier.
            UpdateTextBlock(txtUnit1CurStep, "");
            UpdateTextBlock(txtUnit2CurStep, "");
            UpdateTextBlock(txtUnit3CurStep, "");
            UpdateTextBlock(txtUnit4CurStep, "");
            UpdateTextBlock(txtOverheating1, "");
            UpdateTextBlock(txtOverheating2, "");
            UpdateTextBlock(txtOverheating3, "");
            UpdateTextBlock(txtOverheating4, "");
            // The setup AO list starts with the unnumbered pair, which was already cleared
            // earlier, and continues with txtSetup2AO1 to txtSetup4AO2 in numeric order.
            UpdateTextBlock(txtSetupAO1, "");
            UpdateTextBlock(txtSetupAO2, "");
            UpdateTextBlock(txtSetup2AO1, "");
            UpdateTextBlock(txtSetup2AO2, "");
            UpdateTextBlock(txtSetup3AO1, "");
            UpdateTextBlock(txtSetup3AO2, "");
            UpdateTextBlock(txtSetup4AO1, "");
            UpdateTextBlock(txtSetup4AO2, "");
            // The AO calibration fields put the number at the end and leave the first unnumbered.
            // The call order is not numeric: Cal to Cal3 for AO1, then Cal to Cal3 for AO2, then
            // both Cal4 entries.
            UpdateTextBlock(txtSetupAO1Cal, "");
            UpdateTextBlock(txtSetupAO1Cal2, "");
            UpdateTextBlock(txtSetupAO1Cal3, "");
            UpdateTextBlock(txtSetupAO2Cal, "");
            UpdateTextBlock(txtSetupAO2Cal2, "");
            UpdateTextBlock(txtSetupAO2Cal3, "");
            UpdateTextBlock(txtSetupAO1Cal4, "");
            UpdateTextBlock(txtSetupAO2Cal4, "");
            // txtSetupDI16 is a separate field from txtSetupDI6 earlier, and the UpdateTextBlock
            // list calls both. The spelling txtSetupUpwerCur must match its declared field.
            UpdateTextBlock(txtSetupDI16, "");
            UpdateTextBlock(txtSetupRefrigerant, "");
            UpdateTextBlock(txtSetupLowerCur, "");
            UpdateTextBlock(txtSetupUpwerCur, "");
            UpdateTextBlock(txtSetupWarnLPDev, "");

            #endregion Intialize - Warnning

            #region Intialize - Output
            // The output region repeats, with the same arguments, the five SetLEDForSystem calls
            // already made near the start of the system region.
            SetLEDForSystem(0, 0, imgOutputCF1);
            SetLEDForSystem(0, 0, imgOutputCF2);
            SetLEDForSystem(0, 0, imgOutputCF3);
            SetLEDForSystem(0, 0, imgOutputCF4);
            SetLEDForSystem(0, 0, imgOutputFan);
            // imgOutputSV1 to SV3 form a set of three, and this method has no fourth member of
            // that set.
            SetLEDForSystem(0, 0, imgOutputSV1);
            SetLEDForSystem(0, 0, imgOutputSV2);
            SetLEDForSystem(0, 0, imgOutputSV3);
            // The number-4 CMain, CY and CD images, and the CR44_1 to CR44_3 images, are listed
            // before sets 1 to 3. The grouping here follows the names only.
            SetLEDForSystem(0, 0, imgOutputCMain4);
            SetLEDForSystem(0, 0, imgOutputCY4);
            SetLEDForSystem(0, 0, imgOutputCD4);
            SetLEDForSystem(0, 0, imgOutputCR44_1);
            SetLEDForSystem(0, 0, imgOutputCR44_2);
            SetLEDForSystem(0, 0, imgOutputCR44_3);
            SetLEDForSystem(0, 0, imgOutputCMain1);
            SetLEDForSystem(0, 0, imgOutputCMain2);
            SetLEDForSystem(0, 0, imgOutputCMain3);
            SetLEDForSystem(0, 0, imgOutputCY1);
            SetLEDForSystem(0, 0, imgOutputCY2);
            SetLEDForSystem(0, 0, imgOutputCY3);
            SetLEDForSystem(0, 0, imgOutputCD1);
            SetLEDForSystem(0, 0, imgOutputCD2);
            SetLEDForSystem(0, 0, imgOutputCD3);
            // Each of CR1 to CR4 has three images ending _1 to _3, which makes twelve calls. The
            // CR4 images are a different field family from the CR44 images above.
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
            // imgOutputCR44_4 is the only CR image with a _4 ending that this method resets.
            SetLEDForSystem(0, 0, imgOutputCR44_4);

            // Again the number-4 images of each kind come first: Economizer, Injection, Bypass,
            // OilFan, OBCT, UnitAlarm and Alarm. After them come numbers 1 to 3, grouped by kind.
            SetLEDForSystem(0, 0, imgOutputEconomizer4);
            SetLEDForSystem(0, 0, imgOutputInjection4);
            SetLEDForSystem(0, 0, imgOutputBypass4);
            SetLEDForSystem(0, 0, imgOutputOilFan4);
            SetLEDForSystem(0, 0, imgOutputOBCT4);
            // The UnitAlarm and Alarm images have no Output prefix, but they are reset through
            // SetLEDForSystem like the output images, not through SetLEDForWarning.
            SetLEDForSystem(0, 0, imgUnitAlarm4);
            SetLEDForSystem(0, 0, imgAlarm4);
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
            SetLEDForSystem(0, 0, imgUnitAlarm1);
            SetLEDForSystem(0, 0, imgUnitAlarm2);
            SetLEDForSystem(0, 0, imgUnitAlarm3);
            SetLEDForSystem(0, 0, imgAlarm1);
            SetLEDForSystem(0, 0, imgAlarm2);
            SetLEDForSystem(0, 0, imgAlarm3);


            // The CD, SRT and Restarting text blocks are numbered 1 to 4 and are cleared one kind
            // at a time.
            UpdateTextBlock(txtCD1, "");
            UpdateTextBlock(txtCD2, "");
            UpdateTextBlock(txtCD3, "");
            UpdateTextBlock(txtCD4, "");
            UpdateTextBlock(txtSRT1, "");
            UpdateTextBlock(txtSRT2, "");
            UpdateTextBlock(txtSRT3, "");
            UpdateTextBlock(txtSRT4, "");
            UpdateTextBlock(txtRestarting1, "");
            UpdateTextBlock(txtRestarting2, "");
            UpdateTextBlock(txtRestarting3, "");
            UpdateTextBlock(txtRestarting4, "");
            // txtPowerReturnRemainTime was already passed an empty string in the warning region,
            // so this call resets it a second time.
            UpdateTextBlock(txtStopDelayRemainTime, "");
            UpdateTextBlock(txtPowerReturnRemainTime, "");

            // Each step-set group has StepSet0, 50, 75 and 100. The groups are called in the order
            // 2, 3, 1, 4, not in numeric order.
            UpdateTextBlock(txt2StepSet0, "");
            UpdateTextBlock(txt2StepSet50, "");
            UpdateTextBlock(txt2StepSet75, "");
            UpdateTextBlock(txt2StepSet100, "");

            UpdateTextBlock(txt3StepSet0, "");
            UpdateTextBlock(txt3StepSet50, "");
            UpdateTextBlock(txt3StepSet75, "");
            UpdateTextBlock(txt3StepSet100, "");

            // The number-1 step-set group comes after groups 2 and 3, so anyone checking groups by
            // position has to allow for that order.
            UpdateTextBlock(txt1StepSet0, "");
            UpdateTextBlock(txt1StepSet50, "");
            UpdateTextBlock(txt1StepSet75, "");
            UpdateTextBlock(txt1StepSet100, "");

            UpdateTextBlock(txt4StepSet0, "");
            UpdateTextBlock(txt4StepSet50, "");
            UpdateTextBlock(txt4StepSet75, "");
            UpdateTextBlock(txt4StepSet100, "");

            // The setup PS fields come in eight kinds: Low, High, Hyd, Dis, Control, Oil,
            // Inhalation and Cur. They repeat for no suffix and for 2, 3 and 4, which makes 32
            // calls.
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
            UpdateTextBlock(txtSetupLowPS4, "");
            UpdateTextBlock(txtSetupHighPS4, "");
            UpdateTextBlock(txtSetupHydPS4, "");
            UpdateTextBlock(txtSetupDisPS4, "");
            UpdateTextBlock(txtSetupControlPS4, "");
            UpdateTextBlock(txtSetupOilPS4, "");
            UpdateTextBlock(txtSetupInhalationPS4, "");
            UpdateTextBlock(txtSetupCurPS4, "");
            // The AI text blocks have the same four-by-eight shape as the UnitA calibration
            // fields: the leading digit runs 1 to 4 and the AI number runs 1 to 8.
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
            UpdateTextBlock(txt4AI1, "");
            UpdateTextBlock(txt4AI2, "");
            UpdateTextBlock(txt4AI3, "");
            UpdateTextBlock(txt4AI4, "");
            UpdateTextBlock(txt4AI5, "");
            UpdateTextBlock(txt4AI6, "");
            UpdateTextBlock(txt4AI7, "");
            UpdateTextBlock(txt4AI8, "");

            // The txtCP fields are unsuffixed except CF1 to CF4, and each one is cleared once in
            // this method.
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
            UpdateTextBlock(txtCPCF1, "");
            UpdateTextBlock(txtCPCF2, "");
            UpdateTextBlock(txtCPCF3, "");
            UpdateTextBlock(txtCPCF4, "");
            UpdateTextBlock(txtCPWF, "");
            // txtUNIT2 to txtUNIT4 have no txtUNIT1 counterpart here.
            UpdateTextBlock(txtUNIT2, "");
            UpdateTextBlock(txtUNIT3, "");
            UpdateTextBlock(txtUNIT4, "");
            UpdateTextBlock(txtSetupUNITdelay, "");
            UpdateTextBlock(txtSetdatamode, "");
            UpdateTextBlock(txtSetupErrorcount, "");
            UpdateTextBlock(txtSensorDisplay, "");
            #endregion Intialize - Main System

            // This call runs after every LED and text reset. Its argument order differs from the
            // LED helpers, so a copied SetLEDForSystem line would need its arguments reordered.
            SetImagePowerButton(imgPower, 0, 0);
        }
    }
}
