/*
 * Puts this detail view into its blank starting state. It runs one fixed sequence of calls with
 * literal arguments and no branches. First it calls RunAnimation on ani with false. Then it passes
 * each status, output and alarm lamp to SetLEDForSystem and each imgWarn lamp to SetLEDForWarning,
 * with 0 and 0 in both cases. It clears every text field by passing an empty string to
 * UpdateTextBlock, and last it resets the power button. Most controls come in sets for four units,
 * and the comments below trace those naming patterns so a new control can be added beside its
 * siblings.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using HVACControlLibrary;
using Util;

namespace XProtocol.DetailView
{
    public partial class DV_SCCoolerBitzer4cyclesMultiV133 : BaseDetailView
    {
        /// <summary>
        /// InitializeUI takes no arguments and reads no field values. Every argument it passes is
        /// either the pair 0, 0 or an empty string, so a second run makes the same calls in the
        /// same order. Unit numbering appears in two forms: a trailing digit 2, 3 or 4, where the
        /// undigited name belongs to the first unit (imgWarnComp, imgWarnComp2), or a leading txt1
        /// to txt4 prefix that names all four units explicitly.
        /// </summary>
        public override void InitializeUI()
        {
            // This is the only call that takes a boolean and the only use of ani in the method.
            // Because it comes first, every lamp and text reset below runs after it.
            RunAnimation(ani, false);
            // System lamps go through SetLEDForSystem, and imgWarn lamps go through
            // SetLEDForWarning from the warning block onward. A new lamp should use the helper of
            // the group it joins so that it starts in the same state as its neighbours. The remote
            // and screw-run lamps follow the trailing-digit scheme: imgSystemRemote is the first
            // unit, then imgSystemRemote2 to Remote4, while screwRun uses 1 to 4.
            SetLEDForSystem(0, 0, imgSystemCooling);
            SetLEDForSystem(0, 0, imgSystemRemote);
            SetLEDForSystem(0, 0, imgSystemRemote2);
            SetLEDForSystem(0, 0, imgSystemRemote3);
            SetLEDForSystem(0, 0, imgSystemRemote4);
            SetLEDForSystem(0, 0, imgSystemscrewRun1);
            SetLEDForSystem(0, 0, imgSystemscrewRun2);
            SetLEDForSystem(0, 0, imgSystemscrewRun3);
            SetLEDForSystem(0, 0, imgSystemscrewRun4);
            // imgOutputCF1 to CF4 and imgOutputFan are also passed to SetLEDForSystem with the
            // same 0, 0 at the start of the output block further down. A change to the starting
            // values of these five lamps has to be made in both places to stay consistent.
            SetLEDForSystem(0, 0, imgOutputCF1);
            SetLEDForSystem(0, 0, imgOutputCF2);
            SetLEDForSystem(0, 0, imgOutputCF3);
            SetLEDForSystem(0, 0, imgOutputCF4);
            SetLEDForSystem(0, 0, imgOutputFan);
            // The undigited warnings for the first unit start here. They hold 28 lamps after the
            // four CF warnings. That is the 26 kinds repeated for each later unit plus
            // imgWarnSuperCooling and imgWarnBlastPump, which have no numbered copies. Their order
            // differs from the order shared by units 2 to 4, so comparing unit one with another
            // unit has to go by name rather than by position.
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
            SetLEDForWarning(0, 0, imgWarnBlastPump);
            SetLEDForWarning(0, 0, imgWarnLowPressureIn);
            SetLEDForWarning(0, 0, imgWarnHighPressureIn);
            SetLEDForWarning(0, 0, imgWarnOilMPV);
            SetLEDForWarning(0, 0, imgWarnOilSeq);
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
            SetLEDForWarning(0, 0, imgWarnSleveComunication);
            SetLEDForWarning(0, 0, imgWarnOilHighTemper);
            // Units 2, 3 and 4 each get a run of 26 warnings in one shared order, from Comp
            // through OilHighTemper. Keeping that order when a warning is added to one unit lets
            // the three runs be checked side by side.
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
            // Unit 3's run begins here. It matches unit 2's run entry for entry with the suffix
            // changed from 2 to 3.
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
            // Unit 4's run begins here and closes the warning lamps. Everything after this point
            // is either a text field or a lamp reset through SetLEDForSystem.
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
            
            //--------- 스탭 , 타이머, 유닛제어시간  운전조건 메뉴 ---------------
            UpdateTextBlock(txtAccumTimeAirblow, "");
            // UpdateTextBlock gets an empty string for every field, so each field is left empty
            // rather than showing a placeholder such as 0. Per-unit fields in this block use the
            // trailing-digit scheme: txtAccumTimeComp and txtCurStep are the first unit, followed
            // by 2 to 4.
            UpdateTextBlock(txtAccumTimeComp, "");
            UpdateTextBlock(txtAccumTimeComp2, "");
            UpdateTextBlock(txtAccumTimeComp3, "");
            UpdateTextBlock(txtAccumTimeComp4, "");
            UpdateTextBlock(txtAccumTimeCondensorFan1, "");
            UpdateTextBlock(txtAccumTimeCondensorFan2, "");
            UpdateTextBlock(txtAccumTimeCondensorFan3, "");
            UpdateTextBlock(txtAccumTimeCondensorFan4, "");
            UpdateTextBlock(txtCurStep, "");
            UpdateTextBlock(txtCurStep2, "");
            UpdateTextBlock(txtCurStep3, "");
            UpdateTextBlock(txtCurStep4, "");
            // txtPowerReturnRemainTime is cleared here and again in the per-unit status block,
            // both times with an empty string. A different starting text would have to be set in
            // both places.
            UpdateTextBlock(txtPowerReturnRemainTime, "");
            // The deviation, start-time and capacity fields from here to the end of this block are
            // single fields with no per-unit copies.
            UpdateTextBlock(txtSetupLP, "");
            UpdateTextBlock(txtstartupdeviation, "");
            UpdateTextBlock(txtStopdeviation, "");
            UpdateTextBlock(txtIncreasingdeviation, "");
            UpdateTextBlock(txtDecreaseddeviation, "");
            UpdateTextBlock(txtUnitControl, "");
            UpdateTextBlock(txtStarttime, "");
            UpdateTextBlock(txtCapacityreductionRun, "");
            UpdateTextBlock(txtCapacityreductionStop, "");
            UpdateTextBlock(txtCapacityincreaseDelay, "");
            UpdateTextBlock(txtCapacityStop, "");
            
            //--------- 셋업-----------
            UpdateTextBlock(txtFreezingPreRun, "");
            // The setup values are cleared in loose groups. The Freezing fields come first, then
            // compressor and condenser fan setup, then injection, OBCT and oil fan settings, then
            // the per-unit calibration grid.
            UpdateTextBlock(txtFreezingPreTemp, "");
            UpdateTextBlock(txtFreezingPreDev, "");
            UpdateTextBlock(txtFreezingPrePump, "");
            UpdateTextBlock(txtFreezPumpStoptime, "");
            UpdateTextBlock(txtSetupAirblowType, "");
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
            UpdateTextBlock(txtSetupDI8, "");
            UpdateTextBlock(txtSetupInjectionDelay, "");
            UpdateTextBlock(txtSetupInjectionOutput, "");
            UpdateTextBlock(txtSetupInjectionOutputTemp, "");
            UpdateTextBlock(txtSetupInjectionStopDev, "");
            UpdateTextBlock(txtSetupOBCTTemp, "");
            UpdateTextBlock(txtSetupOBCTTempDev, "");
            UpdateTextBlock(txtSetupOilFanTemp, "");
            UpdateTextBlock(txtSetupOilFanTempDev, "");
            // The calibration fields form a grid named txt<unit>UnitA<n>Cal, with unit 1 to 4 and
            // n 1 to 8, for 32 fields ordered unit by unit. A similar 4 by 8 grid named txt1AI1 to
            // txt4AI8 is cleared in the last block.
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
            // The remaining setup and warning-setup fields through txtSetupPartWindingDelay are
            // single values. The only numbered ones are txtSetupWarnCondensorFan1 to 4, which
            // follow the same 1 to 4 numbering as the condenser fan accumulated-time fields above.
            UpdateTextBlock(txtSetupPowerReturn, "");
            UpdateTextBlock(txtSetupPressureLowerLimit, "");
            UpdateTextBlock(txtSetupPressureUpperLimit, "");
            UpdateTextBlock(txtSetupRunType, "");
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
            UpdateTextBlock(txtSetupWarnWaterFlow, "");
            UpdateTextBlock(txtSetupYDDelay, "");
            UpdateTextBlock(txtSetupWarnOilHighTemperDev, "");
            UpdateTextBlock(txtSetupWarnOilHighTemper, "");
            UpdateTextBlock(txtSetupPartWindingDelay, "");
            // The AO fields use the leading-prefix scheme, two per unit, from txt1AO1 through
            // txt4AO2. The txtSetup AO fields that follow use the trailing-digit scheme instead,
            // and txtSetupAO1 and txtSetupAO2 were already cleared near the top of this setup
            // block with the same empty string.
            UpdateTextBlock(txt1AO1, "");
            UpdateTextBlock(txt1AO2, "");
            UpdateTextBlock(txt2AO1, "");
            UpdateTextBlock(txt2AO2, "");
            UpdateTextBlock(txt3AO1, "");
            UpdateTextBlock(txt3AO2, "");
            UpdateTextBlock(txt4AO1, "");
            UpdateTextBlock(txt4AO2, "");
            // txtUnit1CurStep to txtUnit4CurStep carry the unit inside the name. This differs from
            // txtCurStep to txtCurStep4 in the first text block, which use a trailing digit.
            UpdateTextBlock(txtUnit1CurStep, "");
            UpdateTextBlock(txtUnit2CurStep, "");
            UpdateTextBlock(txtUnit3CurStep, "");
            UpdateTextBlock(txtUnit4CurStep, "");
            UpdateTextBlock(txtSetupAO1, "");
            UpdateTextBlock(txtSetupAO2, "");
            UpdateTextBlock(txtSetup2AO1, "");
            UpdateTextBlock(txtSetup2AO2, "");
            UpdateTextBlock(txtSetup3AO1, "");
            UpdateTextBlock(txtSetup3AO2, "");
            UpdateTextBlock(txtSetup4AO1, "");
            UpdateTextBlock(txtSetup4AO2, "");
            // The AO calibration fields use a trailing digit for units 2 to 4 and none for the
            // first unit, but they are not listed in unit order. Units 1 to 3 of AO1 and AO2 come
            // first, and both unit-4 fields follow at the end.
            UpdateTextBlock(txtSetupAO1Cal, "");
            UpdateTextBlock(txtSetupAO1Cal2, "");
            UpdateTextBlock(txtSetupAO1Cal3, "");
            UpdateTextBlock(txtSetupAO2Cal, "");
            UpdateTextBlock(txtSetupAO2Cal2, "");
            UpdateTextBlock(txtSetupAO2Cal3, "");
            UpdateTextBlock(txtSetupAO1Cal4, "");
            UpdateTextBlock(txtSetupAO2Cal4, "");
            UpdateTextBlock(txtSetupDI18, "");
            UpdateTextBlock(txtSetupLowerCur, "");
            UpdateTextBlock(txtSetupUpwerCur, "");
            UpdateTextBlock(txtSetupWarnLPDev, "");

            //--------- 출력 -----------

            SetLEDForSystem(0, 0, imgOutputCF1);
            // This block repeats the calls for imgOutputCF1 to CF4 and imgOutputFan from the first
            // lamp block, then adds the SV, compressor, valve and auxiliary output lamps. Unit 4's
            // CMain, CY and CD lamps are listed before those of units 1 to 3, so the order here
            // does not follow the unit number.
            SetLEDForSystem(0, 0, imgOutputCF2);
            SetLEDForSystem(0, 0, imgOutputCF3);
            SetLEDForSystem(0, 0, imgOutputCF4);
            SetLEDForSystem(0, 0, imgOutputFan);
            SetLEDForSystem(0, 0, imgOutputSV1);
            SetLEDForSystem(0, 0, imgOutputSV2);
            SetLEDForSystem(0, 0, imgOutputSV3);
            SetLEDForSystem(0, 0, imgOutputCMain4);
            SetLEDForSystem(0, 0, imgOutputCY4);
            SetLEDForSystem(0, 0, imgOutputCD4);
            SetLEDForSystem(0, 0, imgOutputCMain1);
            SetLEDForSystem(0, 0, imgOutputCMain2);
            SetLEDForSystem(0, 0, imgOutputCMain3);
            SetLEDForSystem(0, 0, imgOutputCY1);
            SetLEDForSystem(0, 0, imgOutputCY2);
            SetLEDForSystem(0, 0, imgOutputCY3);
            SetLEDForSystem(0, 0, imgOutputCD1);
            SetLEDForSystem(0, 0, imgOutputCD2);
            SetLEDForSystem(0, 0, imgOutputCD3);
            SetLEDForSystem(0, 0, imgOutputStartSV);
            SetLEDForSystem(0, 0, imgOutputInSV);
            SetLEDForSystem(0, 0, imgOutputDeSV);
            SetLEDForSystem(0, 0, imgOutputStartSV2);
            SetLEDForSystem(0, 0, imgOutputInSV2);
            SetLEDForSystem(0, 0, imgOutputDeSV2);
            SetLEDForSystem(0, 0, imgOutputStartSV3);
            SetLEDForSystem(0, 0, imgOutputInSV3);
            SetLEDForSystem(0, 0, imgOutputDeSV3);
            SetLEDForSystem(0, 0, imgOutputStartSV4);
            SetLEDForSystem(0, 0, imgOutputInSV4);
            SetLEDForSystem(0, 0, imgOutputDeSV4);
            // Unit 4's economizer, injection, bypass, oil fan, OBCT and alarm lamps come as one
            // run before the same six kinds for units 1 to 3. Each of those later kinds is listed
            // as units 1, 2, 3 in turn.
            SetLEDForSystem(0, 0, imgOutputEconomizer4);
            SetLEDForSystem(0, 0, imgOutputInjection4);
            SetLEDForSystem(0, 0, imgOutputBypass4);
            SetLEDForSystem(0, 0, imgOutputOilFan4);
            SetLEDForSystem(0, 0, imgOutputOBCT4);
            // imgUnitAlarm1 to 4 and imgAlarm1 to 4 are reset with SetLEDForSystem like the
            // outputs around them, not with SetLEDForWarning as the imgWarn lamps are. A new alarm
            // lamp placed in this group should follow the same helper.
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

            //--------- 유닛별 운전상황 1,2,3,4-----------
            UpdateTextBlock(txtCD1, "");
            // The per-unit status fields use digits 1 to 4 on every name, with no undigited first
            // unit. txtCD, txtSRT and txtRestarting each come as four fields in unit order.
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
            // txtStopDelayRemainTime is a single field. The txtPowerReturnRemainTime call on the
            // next line repeats the one in the step and timer block with the same empty string.
            UpdateTextBlock(txtStopDelayRemainTime, "");
            UpdateTextBlock(txtPowerReturnRemainTime, "");
            // Each unit has four condition fields: Stopcondition, reductioncondition,
            // Increasecondition and maneuvercondition, 16 in all. They are listed as units 2, 3,
            // 1, 4, so a search for one unit's fields should go by the leading digit rather than
            // by position.
            UpdateTextBlock(txt2Stopcondition, "");
            UpdateTextBlock(txt2reductioncondition, "");
            UpdateTextBlock(txt2Increasecondition, "");
            UpdateTextBlock(txt2maneuvercondition, "");
            UpdateTextBlock(txt3Stopcondition, "");
            UpdateTextBlock(txt3reductioncondition, "");
            UpdateTextBlock(txt3Increasecondition, "");
            UpdateTextBlock(txt3maneuvercondition, "");
            UpdateTextBlock(txt1Stopcondition, "");
            UpdateTextBlock(txt1reductioncondition, "");
            UpdateTextBlock(txt1Increasecondition, "");
            UpdateTextBlock(txt1maneuvercondition, "");
            UpdateTextBlock(txt4Stopcondition, "");
            UpdateTextBlock(txt4reductioncondition, "");
            UpdateTextBlock(txt4Increasecondition, "");
            UpdateTextBlock(txt4maneuvercondition, "");

            //--------- 유닛별 셋업화면1,2,3,4-지수,유닛별 스탭,지수셋업-----------
            UpdateTextBlock(txtSetupLowPS, "");
            // Each unit has eight sensor setup fields, from LowPS through CurPS in a fixed order.
            // They are undigited for the first unit and suffixed 2 to 4 after it, which gives 32
            // fields in four runs of the same order.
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
            // txtLPSensor and txtHPSensor have no per-unit copies. The txt1AI1 to txt4AI8 fields
            // after them use the leading-prefix scheme, with eight inputs for each of four units,
            // ordered unit by unit.
            UpdateTextBlock(txtLPSensor, "");
            UpdateTextBlock(txtHPSensor, "");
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

            // The txtCP fields are single values except txtCPCF1 to txtCPCF4. Those four are
            // numbered 1 to 4 in the same way as imgOutputCF1 to CF4 and txtSetupWarnCondensorFan1
            // to 4.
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

            // Only the txtUNIT fields in this last text group carry a number, from 2 to 4. The
            // shift, delay, data mode, error count, sensor display and alarm sensing fields are
            // single values cleared like the rest.
            UpdateTextBlock(txtUNIT2, "");
            UpdateTextBlock(txtUNIT3, "");
            UpdateTextBlock(txtUNIT4, "");
            UpdateTextBlock(txtSetupUNITshift, "");
            UpdateTextBlock(txtSetupUNITdelay, "");
            UpdateTextBlock(txtSetupdatamode, "");
            UpdateTextBlock(txtSetupErrorcount, "");
            UpdateTextBlock(txtSensorDisplay, "");
            UpdateTextBlock(txtAlarmsensing, "");

            // The power button is reset last. SetImagePowerButton takes the image first and the
            // two zeros after it, the reverse of the LED helpers, which take the two numbers first
            // and the image last. A call copied from one of the LED lines needs its arguments
            // reordered.
            SetImagePowerButton(imgPower, 0, 0);
        }
    }
}
