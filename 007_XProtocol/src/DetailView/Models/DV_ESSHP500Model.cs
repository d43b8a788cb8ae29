/*
 * Turns one polled register image from the heat pump into display text, numbers and flags for a
 * detail view. Update reads each value by its register address through the static CalAddress
 * helpers imported here. Tenths are scaled by 0.1, a unit is appended, and the strings are
 * formatted. Update then raises one change notification. Init puts every property back to the
 * empty, zero or false state the initializers also give, and notifies once. The two methods share
 * only the properties, so either may run at any time, but Update changes nothing unless it is
 * given a non-empty image.
 */
using static Util.CalAddress;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the ESS heat pump V5.0.0 (base of the V5.0.3 model): the current values
    /// the view hands to its setup dialogs or shows on its setup buttons (output stop delays, LPS
    /// deviations, sensor calibrations 335-349, analog outputs 326-333 and 441-444), read at the
    /// registers and scales that setup writes (tenths where it divides by 10); the twenty graph
    /// readings (213-220, 229-235, 238-240, 254-255, tenths) and the fifteen sensor use flags
    /// (bits of 334 and 435), at the addresses and in the order the handler's trend logging reads
    /// them.
    /// </summary>
    public class DV_ESSHP500Model : DetailViewModelBase
    {
        /// <summary>
        /// Set temperatures from registers 303 and 304, stored in tenths of a degree and shown with
        /// one decimal and ℃. These and every other string property start empty, so a view bound
        /// before the first Update shows blanks rather than zeros.
        /// </summary>
        public string HeatingTemp { get; set; } = string.Empty;
        public string CoolingTemp { get; set; } = string.Empty;
        /// <summary>
        /// Delays from registers 306-309, in whole seconds. Each is shown as the raw count followed
        /// by the text Res2Str returns for the "sec" key, with no scaling.
        /// </summary>
        public string Param_OutageRecovery { get; set; } = string.Empty;
        public string Param_PumpStopDelay { get; set; } = string.Empty;
        public string Param_RestartDelay { get; set; } = string.Empty;
        public string Param_FourWaysSwitchingDelay { get; set; } = string.Empty;
        /// <summary>
        /// Limits and deviations from registers 310-313 and 315-318, all in tenths of a degree and
        /// shown with one decimal and ℃.
        /// </summary>
        public string Param_HeatingMax { get; set; } = string.Empty;
        public string Param_HeatingDev { get; set; } = string.Empty;
        public string Param_CoolingMin { get; set; } = string.Empty;
        public string Param_CoolingDev { get; set; } = string.Empty;
        public string Param_INJTemp { get; set; } = string.Empty;
        public string Param_INJDev { get; set; } = string.Empty;
        public string Param_DRHTemp { get; set; } = string.Empty;
        public string Param_DRHDev { get; set; } = string.Empty;
        /// <summary>
        /// Defrost conditions. Registers 321 and 324 are whole minutes, and 322, 323 and 325 are
        /// tenths of a degree. DC_OACompIn and DC_HPFinish, further down, add registers 439 and 440
        /// to the group.
        /// </summary>
        public string DC_DefrostStandby { get; set; } = string.Empty;
        public string DC_OATemp { get; set; } = string.Empty;
        public string DC_OACoilOut { get; set; } = string.Empty;
        public string DC_DefrostMax { get; set; } = string.Empty;
        public string DC_CoilInFinish { get; set; } = string.Empty;
        /// <summary>
        /// Delays from registers 353-362 and 364, each a whole number of seconds shown unscaled
        /// with the localized seconds text.
        /// </summary>
        public string IS_Pump { get; set; } = string.Empty;
        public string IS_Fan1 { get; set; } = string.Empty;
        public string IS_Fan2 { get; set; } = string.Empty;
        public string IS_Comp1 { get; set; } = string.Empty;
        public string IS_WFS1 { get; set; } = string.Empty;
        public string IS_WFS2 { get; set; } = string.Empty;
        public string IS_NPR { get; set; } = string.Empty;
        public string IS_Def { get; set; } = string.Empty;
        public string IS_OCS { get; set; } = string.Empty;
        public string IS_Comp2 { get; set; } = string.Empty;
        public string IS_Remote { get; set; } = string.Empty;
        /// <summary>
        /// Alarm settings from registers 371-378. All are tenths of a degree except 375 and 376,
        /// which are whole counts shown with the per-hour unit text.
        /// </summary>
        public string AS_CoolingWaterOutLowTemp { get; set; } = string.Empty;
        public string AS_HeatingWaterOutHighTemp { get; set; } = string.Empty;
        public string AS_HeatingWaterOutLowTemp { get; set; } = string.Empty;
        public string AS_CoolingWaterOutHighTemp { get; set; } = string.Empty;
        public string AS_DefrostUnstable { get; set; } = string.Empty;
        public string AS_LPUnstable { get; set; } = string.Empty;
        public string AS_OAInhaleTempDiff { get; set; } = string.Empty;
        public string AS_DischargeTemp { get; set; } = string.Empty;
        /// <summary>
        /// Per-mode output settings, eleven consecutive registers per mode: heating 391-401,
        /// cooling 402-412, hybrid 413-423 and defrost 424-434. Within each block, offsets 0-5 are
        /// seconds (output, fan, compressor, then the same three stops). Offsets 6-10 are tenths of
        /// a bar (HPS, HPC, LPS, HPC deviation, LPS deviation).
        /// </summary>
        public string OP_Heating_Output { get; set; } = string.Empty;
        public string OP_Heating_Fan { get; set; } = string.Empty;
        public string OP_Heating_Comp { get; set; } = string.Empty;
        public string OP_Heating_Fan_Stop { get; set; } = string.Empty;
        public string OP_Heating_Comp_Stop { get; set; } = string.Empty;
        public string OP_Heating_HPS { get; set; } = string.Empty;
        public string OP_Heating_HPC { get; set; } = string.Empty;
        public string OP_Heating_LPS { get; set; } = string.Empty;
        public string OP_Heating_HPC_Dev { get; set; } = string.Empty;
        public string OP_Cooling_Output { get; set; } = string.Empty;
        public string OP_Cooling_Fan { get; set; } = string.Empty;
        public string OP_Cooling_Comp { get; set; } = string.Empty;
        public string OP_Cooling_Fan_Stop { get; set; } = string.Empty;
        public string OP_Cooling_Comp_Stop { get; set; } = string.Empty;
        public string OP_Cooling_HPS { get; set; } = string.Empty;
        public string OP_Cooling_HPC { get; set; } = string.Empty;
        public string OP_Cooling_LPS { get; set; } = string.Empty;
        public string OP_Cooling_HPC_Dev { get; set; } = string.Empty;
        public string OP_Hybrid_Output { get; set; } = string.Empty;
        public string OP_Hybrid_Fan { get; set; } = string.Empty;
        public string OP_Hybrid_Comp { get; set; } = string.Empty;
        public string OP_Hybrid_Fan_Stop { get; set; } = string.Empty;
        public string OP_Hybrid_Comp_Stop { get; set; } = string.Empty;
        public string OP_Hybrid_HPS { get; set; } = string.Empty;
        public string OP_Hybrid_HPC { get; set; } = string.Empty;
        public string OP_Hybrid_LPS { get; set; } = string.Empty;
        public string OP_Hybrid_HPC_Dev { get; set; } = string.Empty;
        public string OP_Defrost_Output { get; set; } = string.Empty;
        public string OP_Defrost_Fan { get; set; } = string.Empty;
        public string OP_Defrost_Comp { get; set; } = string.Empty;
        public string OP_Defrost_Fan_Stop { get; set; } = string.Empty;
        public string OP_Defrost_Comp_Stop { get; set; } = string.Empty;
        public string OP_Defrost_HPS { get; set; } = string.Empty;
        public string OP_Defrost_HPC { get; set; } = string.Empty;
        public string OP_Defrost_LPS { get; set; } = string.Empty;
        public string OP_Defrost_HPC_Dev { get; set; } = string.Empty;
        /// <summary>
        /// Freeze alarm temperature from register 438, plus two more defrost values: 439 in tenths
        /// of a degree and 440 in tenths of a bar.
        /// </summary>
        public string AS_Freeze { get; set; } = string.Empty;
        public string DC_OACompIn { get; set; } = string.Empty;
        public string DC_HPFinish { get; set; } = string.Empty;
        /// <summary>
        /// Output stop and LPS deviation of each mode, at offsets 3 and 10 of that mode's
        /// eleven-register block, for example heating 394 and 401.
        /// </summary>
        public string OP_Heating_Output_Stop { get; set; } = string.Empty;
        public string OP_Heating_LPS_Dev { get; set; } = string.Empty;
        public string OP_Cooling_Output_Stop { get; set; } = string.Empty;
        public string OP_Cooling_LPS_Dev { get; set; } = string.Empty;
        public string OP_Hybrid_Output_Stop { get; set; } = string.Empty;
        public string OP_Hybrid_LPS_Dev { get; set; } = string.Empty;
        public string OP_Defrost_Output_Stop { get; set; } = string.Empty;
        public string OP_Defrost_LPS_Dev { get; set; } = string.Empty;
        /// <summary>
        /// Analog output settings. Registers 326 and 327 hold the fan low-pressure target and
        /// deviation in tenths of a bar, and 328 and 329 its proportional minimum and maximum as
        /// plain percentages. Registers 330-333 hold the cold and hot water temperatures and
        /// deviations in tenths of a degree, and 441-444 add the hot and cold water percentages.
        /// </summary>
        public string AO_Fan_LP { get; set; } = string.Empty;
        public string AO_Fan_LPDev { get; set; } = string.Empty;
        public string AO_Fan_LPPropMin { get; set; } = string.Empty;
        public string AO_Fan_LPPropMax { get; set; } = string.Empty;
        public string AO_ColdWater_Temp { get; set; } = string.Empty;
        public string AO_ColdWater_TempDev { get; set; } = string.Empty;
        public string AO_HotWater_Temp { get; set; } = string.Empty;
        public string AO_HotWater_TempDev { get; set; } = string.Empty;
        public string AO_HotWater_PropMin { get; set; } = string.Empty;
        public string AO_HotWater_PropMax { get; set; } = string.Empty;
        public string AO_ColdWater_PropMin { get; set; } = string.Empty;
        public string AO_ColdWater_PropMax { get; set; } = string.Empty;
        /// <summary>
        /// Sensor calibrations from registers 335-349, one per sensor, in the same sensor order as
        /// the graph readings and the use flags below. Each is in tenths of a degree, so a helper
        /// result of -12 shows as "-1.2℃".
        /// </summary>
        public string CAL_OA { get; set; } = string.Empty;
        public string CAL_Coil1In { get; set; } = string.Empty;
        public string CAL_Coil1Out { get; set; } = string.Empty;
        public string CAL_Comp1In { get; set; } = string.Empty;
        public string CAL_Comp1Out { get; set; } = string.Empty;
        public string CAL_PHE1Out { get; set; } = string.Empty;
        public string CAL_Water1In { get; set; } = string.Empty;
        public string CAL_Water1Out { get; set; } = string.Empty;
        public string CAL_Comp2In { get; set; } = string.Empty;
        public string CAL_Comp2Out { get; set; } = string.Empty;
        public string CAL_Coil2In { get; set; } = string.Empty;
        public string CAL_Coil2Out { get; set; } = string.Empty;
        public string CAL_PHE2Out { get; set; } = string.Empty;
        public string CAL_Water2In { get; set; } = string.Empty;
        public string CAL_Water2Out { get; set; } = string.Empty;
        /// <summary>
        /// Graph readings, kept as doubles rather than text, all in tenths. Unit 1 sensor
        /// temperatures come from 213-220 and unit 2 from 229-235. Superheat and the first high and
        /// low pressures come from 238-240, and the second pressure pair from 254-255.
        /// </summary>
        public double D_OATemp { get; set; }
        public double D_Coil1InTemp { get; set; }
        public double D_Coil1OutTemp { get; set; }
        public double D_Comp1InTemp { get; set; }
        public double D_Comp1OutTemp { get; set; }
        public double D_PHE1OutTemp { get; set; }
        public double D_Water1InTemp { get; set; }
        public double D_Water1OutTemp { get; set; }
        public double D_Comp2InTemp { get; set; }
        public double D_Comp2OutTemp { get; set; }
        public double D_Coil2InTemp { get; set; }
        public double D_Coil2OutTemp { get; set; }
        public double D_PHE2OutTemp { get; set; }
        public double D_Water2InTemp { get; set; }
        public double D_Water2OutTemp { get; set; }
        public double D_SuperHeat { get; set; }
        public double D_HP1 { get; set; }
        public double D_LP1 { get; set; }
        public double D_HP2 { get; set; }
        public double D_LP2 { get; set; }
        /// <summary>
        /// Sensor use flags. The first eight are bits 0-7 of register 334, and the last seven are
        /// bits 0-6 of register 435.
        /// </summary>
        public bool SU_OA { get; set; }
        public bool SU_Coil1In { get; set; }
        public bool SU_Coil1Out { get; set; }
        public bool SU_Comp1In { get; set; }
        public bool SU_Comp1Out { get; set; }
        public bool SU_PHE1Out { get; set; }
        public bool SU_Water1In { get; set; }
        public bool SU_Water1Out { get; set; }
        public bool SU_Comp2In { get; set; }
        public bool SU_Comp2Out { get; set; }
        public bool SU_Coil2In { get; set; }
        public bool SU_Coil2Out { get; set; }
        public bool SU_PHE2Out { get; set; }
        public bool SU_Water2In { get; set; }
        public bool SU_Water2Out { get; set; }

        /// <summary>
        /// Refreshes every property from one register image, then notifies once. The properties are
        /// plain auto-properties, so no binding sees a half-updated state while the assignments
        /// run. The order of the assignments below therefore carries no meaning; they could be
        /// regrouped without changing what a view shows.
        /// </summary>
        public void Update(byte[] data)
        {
            // A null or empty image returns before any property changes and without a
            // notification, so the view keeps showing the last values it received.
            if (data == null) return;
            if (data.Length == 0) return;

            // Tenths example: a register value of 235 gives 235 * 0.1. The F1 format rounds this
            // to "23.5", which also hides the tiny binary error of the multiplication, and the
            // text becomes "23.5℃". string.Format is called without a format provider, so the
            // decimal separator follows the current culture.
            HeatingTemp = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 303) * 0.1, "℃");
            CoolingTemp = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 304) * 0.1, "℃");
            // Whole-number settings take no scale: a register value of 30 becomes "30" followed
            // directly by the localized seconds text, with no space, because the format string
            // puts the unit right after the number.
            Param_OutageRecovery = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 306), Res2Str("sec"));
            Param_PumpStopDelay = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 307), Res2Str("sec"));
            Param_RestartDelay = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 308), Res2Str("sec"));
            Param_FourWaysSwitchingDelay = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 309), Res2Str("sec"));
            Param_HeatingMax = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 310) * 0.1, "℃");
            Param_HeatingDev = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 311) * 0.1, "℃");
            Param_CoolingMin = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 312) * 0.1, "℃");
            Param_CoolingDev = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 313) * 0.1, "℃");
            Param_INJTemp = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 315) * 0.1, "℃");
            Param_INJDev = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 316) * 0.1, "℃");
            Param_DRHTemp = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 317) * 0.1, "℃");
            Param_DRHDev = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 318) * 0.1, "℃");
            // Minutes are unscaled and take the localized minute text, like the maximum defrost
            // time at register 324.
            DC_DefrostStandby = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 321), Res2Str("minute"));
            DC_OATemp = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 322) * 0.1, "℃");
            DC_OACoilOut = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 323) * 0.1, "℃");
            DC_DefrostMax = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 324), Res2Str("minute"));
            DC_CoilInFinish = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 325) * 0.1, "℃");
            // Register 363 lies between the second compressor at 362 and the remote input at 364,
            // and nothing here reads it into a property.
            IS_Pump = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 353), Res2Str("sec"));
            IS_Fan1 = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 354), Res2Str("sec"));
            IS_Fan2 = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 355), Res2Str("sec"));
            IS_Comp1 = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 356), Res2Str("sec"));
            IS_WFS1 = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 357), Res2Str("sec"));
            IS_WFS2 = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 358), Res2Str("sec"));
            IS_NPR = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 359), Res2Str("sec"));
            IS_Def = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 360), Res2Str("sec"));
            IS_OCS = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 361), Res2Str("sec"));
            IS_Comp2 = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 362), Res2Str("sec"));
            IS_Remote = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 364), Res2Str("sec"));
            // Each alarm temperature uses the same tenths scale, so a register value of -50 is
            // shown as "-5.0℃".
            AS_CoolingWaterOutLowTemp = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 371) * 0.1, "℃");
            AS_HeatingWaterOutHighTemp = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 372) * 0.1, "℃");
            AS_HeatingWaterOutLowTemp = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 373) * 0.1, "℃");
            AS_CoolingWaterOutHighTemp = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 374) * 0.1, "℃");
            // The unstable-defrost and unstable-LP counts are whole numbers: a value of 3 gives
            // "3" plus the per-hour text.
            AS_DefrostUnstable = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 375), Res2Str("count_per_hour"));
            AS_LPUnstable = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 376), Res2Str("count_per_hour"));
            AS_OAInhaleTempDiff = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 377) * 0.1, "℃");
            AS_DischargeTemp = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 378) * 0.1, "℃");
            // Start of the heating block at 391. The cooling, hybrid and defrost blocks below
            // repeat its layout shifted by 11 registers each; for example, HPS sits at 397, 408,
            // 419 and 430.
            OP_Heating_Output = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 391), Res2Str("sec"));
            OP_Heating_Fan = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 392), Res2Str("sec"));
            OP_Heating_Comp = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 393), Res2Str("sec"));
            OP_Heating_Fan_Stop = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 395), Res2Str("sec"));
            OP_Heating_Comp_Stop = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 396), Res2Str("sec"));
            // Pressures are tenths of a bar: a value of 152 gives "15.2bar", with the unit
            // attached directly to the number.
            OP_Heating_HPS = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 397) * 0.1, "bar");
            OP_Heating_HPC = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 398) * 0.1, "bar");
            OP_Heating_LPS = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 399) * 0.1, "bar");
            OP_Heating_HPC_Dev = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 400) * 0.1, "bar");
            // Cooling block, 402-412, laid out as the heating block: seconds at offsets 0-5 and
            // bar tenths at offsets 6-10.
            OP_Cooling_Output = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 402), Res2Str("sec"));
            OP_Cooling_Fan = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 403), Res2Str("sec"));
            OP_Cooling_Comp = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 404), Res2Str("sec"));
            OP_Cooling_Fan_Stop = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 406), Res2Str("sec"));
            OP_Cooling_Comp_Stop = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 407), Res2Str("sec"));
            OP_Cooling_HPS = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 408) * 0.1, "bar");
            OP_Cooling_HPC = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 409) * 0.1, "bar");
            OP_Cooling_LPS = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 410) * 0.1, "bar");
            OP_Cooling_HPC_Dev = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 411) * 0.1, "bar");
            // Hybrid block, 413-423, with the same offsets as the heating block.
            OP_Hybrid_Output = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 413), Res2Str("sec"));
            OP_Hybrid_Fan = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 414), Res2Str("sec"));
            OP_Hybrid_Comp = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 415), Res2Str("sec"));
            OP_Hybrid_Fan_Stop = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 417), Res2Str("sec"));
            OP_Hybrid_Comp_Stop = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 418), Res2Str("sec"));
            OP_Hybrid_HPS = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 419) * 0.1, "bar");
            OP_Hybrid_HPC = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 420) * 0.1, "bar");
            OP_Hybrid_LPS = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 421) * 0.1, "bar");
            OP_Hybrid_HPC_Dev = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 422) * 0.1, "bar");
            // Defrost block, 424-434, the last of the four eleven-register mode blocks.
            OP_Defrost_Output = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 424), Res2Str("sec"));
            OP_Defrost_Fan = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 425), Res2Str("sec"));
            OP_Defrost_Comp = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 426), Res2Str("sec"));
            OP_Defrost_Fan_Stop = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 428), Res2Str("sec"));
            OP_Defrost_Comp_Stop = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 429), Res2Str("sec"));
            OP_Defrost_HPS = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 430) * 0.1, "bar");
            OP_Defrost_HPC = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 431) * 0.1, "bar");
            OP_Defrost_LPS = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 432) * 0.1, "bar");
            OP_Defrost_HPC_Dev = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 433) * 0.1, "bar");
            AS_Freeze = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 438) * 0.1, "℃");
            DC_OACompIn = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 439) * 0.1, "℃");
            // The defrost finish value at 440 is a pressure, so unlike its temperature neighbours
            // it is shown in bar.
            DC_HPFinish = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 440) * 0.1, "bar");
            // Offsets 3 and 10 of each mode block (394/401, 405/412, 416/423 and 427/434) are
            // filled here, after the main blocks. Offset 3 is seconds and offset 10 is tenths of a
            // bar, as in their blocks.
            OP_Heating_Output_Stop = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 394), Res2Str("sec"));
            OP_Heating_LPS_Dev = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 401) * 0.1, "bar");
            OP_Cooling_Output_Stop = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 405), Res2Str("sec"));
            OP_Cooling_LPS_Dev = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 412) * 0.1, "bar");
            OP_Hybrid_Output_Stop = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 416), Res2Str("sec"));
            OP_Hybrid_LPS_Dev = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 423) * 0.1, "bar");
            OP_Defrost_Output_Stop = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 427), Res2Str("sec"));
            OP_Defrost_LPS_Dev = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 434) * 0.1, "bar");
            // The fan low-pressure target and deviation are pressures in tenths of a bar, unlike
            // the water settings further down, which are tenths of a degree.
            AO_Fan_LP = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 326) * 0.1, "bar");
            AO_Fan_LPDev = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 327) * 0.1, "bar");
            // Percentages are stored unscaled: 75 gives "75%".
            AO_Fan_LPPropMin = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 328), "%");
            AO_Fan_LPPropMax = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 329), "%");
            // Cold and hot water targets and deviations, each in tenths of a degree.
            AO_ColdWater_Temp = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 330) * 0.1, "℃");
            AO_ColdWater_TempDev = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 331) * 0.1, "℃");
            AO_HotWater_Temp = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 332) * 0.1, "℃");
            AO_HotWater_TempDev = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 333) * 0.1, "℃");
            // Registers 441-444 continue the analog output percentages outside the 326-333 range,
            // hot water first and then cold water.
            AO_HotWater_PropMin = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 441), "%");
            AO_HotWater_PropMax = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 442), "%");
            AO_ColdWater_PropMin = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 443), "%");
            AO_ColdWater_PropMax = string.Format("{0}{1}", mGetConverterAddrToInt16(data, 444), "%");
            // The calibration at 335 belongs to the same outdoor-air sensor as the graph reading
            // at 213 and the use flag in bit 0 of 334. The other fourteen follow in the same
            // sensor order.
            CAL_OA = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 335) * 0.1, "℃");
            CAL_Coil1In = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 336) * 0.1, "℃");
            CAL_Coil1Out = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 337) * 0.1, "℃");
            CAL_Comp1In = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 338) * 0.1, "℃");
            CAL_Comp1Out = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 339) * 0.1, "℃");
            CAL_PHE1Out = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 340) * 0.1, "℃");
            CAL_Water1In = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 341) * 0.1, "℃");
            CAL_Water1Out = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 342) * 0.1, "℃");
            CAL_Comp2In = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 343) * 0.1, "℃");
            CAL_Comp2Out = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 344) * 0.1, "℃");
            CAL_Coil2In = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 345) * 0.1, "℃");
            CAL_Coil2Out = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 346) * 0.1, "℃");
            CAL_PHE2Out = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 347) * 0.1, "℃");
            CAL_Water2In = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 348) * 0.1, "℃");
            CAL_Water2Out = string.Format("{0:F1}{1}", mGetConverterAddrToInt16(data, 349) * 0.1, "℃");

            // Graph values stay numeric for plotting and keep the raw double of the
            // multiplication. For example, 3 * 0.1 gives 0.30000000000000004 rather than exactly
            // 0.3, so any display or equality test should round.
            D_OATemp = mGetConverterAddrToInt16(data, 213) * 0.1;
            D_Coil1InTemp = mGetConverterAddrToInt16(data, 214) * 0.1;
            D_Coil1OutTemp = mGetConverterAddrToInt16(data, 215) * 0.1;
            D_Comp1InTemp = mGetConverterAddrToInt16(data, 216) * 0.1;
            D_Comp1OutTemp = mGetConverterAddrToInt16(data, 217) * 0.1;
            D_PHE1OutTemp = mGetConverterAddrToInt16(data, 218) * 0.1;
            D_Water1InTemp = mGetConverterAddrToInt16(data, 219) * 0.1;
            D_Water1OutTemp = mGetConverterAddrToInt16(data, 220) * 0.1;
            // The unit-2 temperatures resume at register 229 in a different sensor order from unit
            // 1: compressor first, then coil, heat exchanger and water.
            D_Comp2InTemp = mGetConverterAddrToInt16(data, 229) * 0.1;
            D_Comp2OutTemp = mGetConverterAddrToInt16(data, 230) * 0.1;
            D_Coil2InTemp = mGetConverterAddrToInt16(data, 231) * 0.1;
            D_Coil2OutTemp = mGetConverterAddrToInt16(data, 232) * 0.1;
            D_PHE2OutTemp = mGetConverterAddrToInt16(data, 233) * 0.1;
            D_Water2InTemp = mGetConverterAddrToInt16(data, 234) * 0.1;
            D_Water2OutTemp = mGetConverterAddrToInt16(data, 235) * 0.1;
            // The addresses are not contiguous. After 235 they continue at 238 and then at 254, so
            // each field carries its own register number rather than an index into a range.
            D_SuperHeat = mGetConverterAddrToInt16(data, 238) * 0.1;
            D_HP1 = mGetConverterAddrToInt16(data, 239) * 0.1;
            D_LP1 = mGetConverterAddrToInt16(data, 240) * 0.1;
            D_HP2 = mGetConverterAddrToInt16(data, 254) * 0.1;
            D_LP2 = mGetConverterAddrToInt16(data, 255) * 0.1;

            // Both flag words are read through the unsigned helper into int, so the mask tests see
            // the plain bit pattern. A flag is true exactly when its bit is set.
            int use1 = mGetConverterAddrToUInt16(data, 334);
            int use2 = mGetConverterAddrToUInt16(data, 435);
            // Example: use1 = 0x05 sets SU_OA (bit 0) and SU_Coil1Out (bit 2) and clears
            // SU_Coil1In (bit 1).
            SU_OA = (use1 & (1 << 0)) > 0;
            SU_Coil1In = (use1 & (1 << 1)) > 0;
            SU_Coil1Out = (use1 & (1 << 2)) > 0;
            SU_Comp1In = (use1 & (1 << 3)) > 0;
            SU_Comp1Out = (use1 & (1 << 4)) > 0;
            SU_PHE1Out = (use1 & (1 << 5)) > 0;
            SU_Water1In = (use1 & (1 << 6)) > 0;
            SU_Water1Out = (use1 & (1 << 7)) > 0;
            // The second word starts again at bit 0 with the second unit's sensors. Bits 0-6 are
            // read, giving fifteen flags across the two words.
            SU_Comp2In = (use2 & (1 << 0)) > 0;
            SU_Comp2Out = (use2 & (1 << 1)) > 0;
            SU_Coil2In = (use2 & (1 << 2)) > 0;
            SU_Coil2Out = (use2 & (1 << 3)) > 0;
            SU_PHE2Out = (use2 & (1 << 4)) > 0;
            SU_Water2In = (use2 & (1 << 5)) > 0;
            SU_Water2Out = (use2 & (1 << 6)) > 0;

            // One notification with an empty property name after all assignments, in place of one
            // per property, so bound controls reread the whole snapshot together.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Returns every property to its initial value (empty text, 0 or false), independent of any
        /// image, and notifies once so bound controls clear together.
        /// </summary>
        public void Init()
        {
            // Clearing the strings to empty rather than to a formatted zero keeps a cleared view
            // distinguishable from a device that actually reported 0.
            HeatingTemp = string.Empty;
            CoolingTemp = string.Empty;
            Param_OutageRecovery = string.Empty;
            Param_PumpStopDelay = string.Empty;
            Param_RestartDelay = string.Empty;
            Param_FourWaysSwitchingDelay = string.Empty;
            Param_HeatingMax = string.Empty;
            Param_HeatingDev = string.Empty;
            Param_CoolingMin = string.Empty;
            Param_CoolingDev = string.Empty;
            Param_INJTemp = string.Empty;
            Param_INJDev = string.Empty;
            Param_DRHTemp = string.Empty;
            Param_DRHDev = string.Empty;
            DC_DefrostStandby = string.Empty;
            DC_OATemp = string.Empty;
            DC_OACoilOut = string.Empty;
            DC_DefrostMax = string.Empty;
            DC_CoilInFinish = string.Empty;
            IS_Pump = string.Empty;
            IS_Fan1 = string.Empty;
            IS_Fan2 = string.Empty;
            IS_Comp1 = string.Empty;
            IS_WFS1 = string.Empty;
            IS_WFS2 = string.Empty;
            IS_NPR = string.Empty;
            IS_Def = string.Empty;
            IS_OCS = string.Empty;
            IS_Comp2 = string.Empty;
            IS_Remote = string.Empty;
            AS_CoolingWaterOutLowTemp = string.Empty;
            AS_HeatingWaterOutHighTemp = string.Empty;
            AS_HeatingWaterOutLowTemp = string.Empty;
            AS_CoolingWaterOutHighTemp = string.Empty;
            AS_DefrostUnstable = string.Empty;
            AS_LPUnstable = string.Empty;
            AS_OAInhaleTempDiff = string.Empty;
            AS_DischargeTemp = string.Empty;
            OP_Heating_Output = string.Empty;
            OP_Heating_Fan = string.Empty;
            OP_Heating_Comp = string.Empty;
            OP_Heating_Fan_Stop = string.Empty;
            OP_Heating_Comp_Stop = string.Empty;
            OP_Heating_HPS = string.Empty;
            OP_Heating_HPC = string.Empty;
            OP_Heating_LPS = string.Empty;
            OP_Heating_HPC_Dev = string.Empty;
            OP_Cooling_Output = string.Empty;
            OP_Cooling_Fan = string.Empty;
            OP_Cooling_Comp = string.Empty;
            OP_Cooling_Fan_Stop = string.Empty;
            OP_Cooling_Comp_Stop = string.Empty;
            OP_Cooling_HPS = string.Empty;
            OP_Cooling_HPC = string.Empty;
            OP_Cooling_LPS = string.Empty;
            OP_Cooling_HPC_Dev = string.Empty;
            OP_Hybrid_Output = string.Empty;
            OP_Hybrid_Fan = string.Empty;
            OP_Hybrid_Comp = string.Empty;
            OP_Hybrid_Fan_Stop = string.Empty;
            OP_Hybrid_Comp_Stop = string.Empty;
            OP_Hybrid_HPS = string.Empty;
            OP_Hybrid_HPC = string.Empty;
            OP_Hybrid_LPS = string.Empty;
            OP_Hybrid_HPC_Dev = string.Empty;
            OP_Defrost_Output = string.Empty;
            OP_Defrost_Fan = string.Empty;
            OP_Defrost_Comp = string.Empty;
            OP_Defrost_Fan_Stop = string.Empty;
            OP_Defrost_Comp_Stop = string.Empty;
            OP_Defrost_HPS = string.Empty;
            OP_Defrost_HPC = string.Empty;
            OP_Defrost_LPS = string.Empty;
            OP_Defrost_HPC_Dev = string.Empty;
            AS_Freeze = string.Empty;
            DC_OACompIn = string.Empty;
            DC_HPFinish = string.Empty;
            OP_Heating_Output_Stop = string.Empty;
            OP_Heating_LPS_Dev = string.Empty;
            OP_Cooling_Output_Stop = string.Empty;
            OP_Cooling_LPS_Dev = string.Empty;
            OP_Hybrid_Output_Stop = string.Empty;
            OP_Hybrid_LPS_Dev = string.Empty;
            OP_Defrost_Output_Stop = string.Empty;
            OP_Defrost_LPS_Dev = string.Empty;
            AO_Fan_LP = string.Empty;
            AO_Fan_LPDev = string.Empty;
            AO_Fan_LPPropMin = string.Empty;
            AO_Fan_LPPropMax = string.Empty;
            AO_ColdWater_Temp = string.Empty;
            AO_ColdWater_TempDev = string.Empty;
            AO_HotWater_Temp = string.Empty;
            AO_HotWater_TempDev = string.Empty;
            AO_HotWater_PropMin = string.Empty;
            AO_HotWater_PropMax = string.Empty;
            AO_ColdWater_PropMin = string.Empty;
            AO_ColdWater_PropMax = string.Empty;
            CAL_OA = string.Empty;
            CAL_Coil1In = string.Empty;
            CAL_Coil1Out = string.Empty;
            CAL_Comp1In = string.Empty;
            CAL_Comp1Out = string.Empty;
            CAL_PHE1Out = string.Empty;
            CAL_Water1In = string.Empty;
            CAL_Water1Out = string.Empty;
            CAL_Comp2In = string.Empty;
            CAL_Comp2Out = string.Empty;
            CAL_Coil2In = string.Empty;
            CAL_Coil2Out = string.Empty;
            CAL_PHE2Out = string.Empty;
            CAL_Water2In = string.Empty;
            CAL_Water2Out = string.Empty;
            // Numeric readings return to 0 and flags to false, the same values they hold before
            // the first Update.
            D_OATemp = 0;
            D_Coil1InTemp = 0;
            D_Coil1OutTemp = 0;
            D_Comp1InTemp = 0;
            D_Comp1OutTemp = 0;
            D_PHE1OutTemp = 0;
            D_Water1InTemp = 0;
            D_Water1OutTemp = 0;
            D_Comp2InTemp = 0;
            D_Comp2OutTemp = 0;
            D_Coil2InTemp = 0;
            D_Coil2OutTemp = 0;
            D_PHE2OutTemp = 0;
            D_Water2InTemp = 0;
            D_Water2OutTemp = 0;
            D_SuperHeat = 0;
            D_HP1 = 0;
            D_LP1 = 0;
            D_HP2 = 0;
            D_LP2 = 0;
            SU_OA = false;
            SU_Coil1In = false;
            SU_Coil1Out = false;
            SU_Comp1In = false;
            SU_Comp1Out = false;
            SU_PHE1Out = false;
            SU_Water1In = false;
            SU_Water1Out = false;
            SU_Comp2In = false;
            SU_Comp2Out = false;
            SU_Coil2In = false;
            SU_Coil2Out = false;
            SU_PHE2Out = false;
            SU_Water2In = false;
            SU_Water2Out = false;

            // As in Update, a single empty-name notification publishes the cleared state in one
            // step.
            OnPropertyChanged("");
        }
    }
}
