/*
 * Handles the setup buttons of the DV_ESSHP101 detail view. Each click sends one controller
 * register. Value handlers hard-code a register address, a scale, a unit, a range string and
 * matching numeric bounds, then pass them to a shared setup routine together with either the text
 * of a paired text box or the clicked sender. Enable/disable handlers read the cached word at
 * register address minus 200 in controller.recent_data, test one bit, and pass the inverted bit to
 * SetupBitControl. Both the bit toggles and the "unused" comparisons read recent_data, so it must
 * already hold current register values when a button is clicked.
 */
namespace XProtocol.DetailView
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// DV_ESSHP101.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_ESSHP101 : BaseDetailView
    {
        /// <summary>
        /// A scale of 10.0 appears wherever the bounds carry one decimal, and 1.0 wherever they are
        /// whole numbers. A new entry should keep that pairing with its own bounds.
        /// </summary>
        private void btnDCDefSetupHPCDev_Click(object sender, RoutedEventArgs e)
        {
            // The range text "1.0~30.0" and the numeric bounds 1.0 and 30.0 state the same limits
            // twice, so both must be edited together. Register 433 lies outside the 3xx block that
            // most entries in this file use.
            ParameterSetupControllerValue(Res2Str("hpc_dev"), txtDCDefSetupHPCDev.Text, "bar", 433, 10.0, Range2Str("1.0~30.0", "bar"), 1.0, 30.0);
        }

        private void btnDCDefSetupLPSDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("lps_dev"), txtDCDefSetupLPSDev.Text, "bar", 434, 10.0, Range2Str("1.0~30.0", "bar"), 1.0, 30.0);
        }

        /// <summary>
        /// Setpoints use SetupControllerValue_SingleMatchedValue rather than
        /// ParameterSetupControllerValue. The extra arguments are a flag, a matched value, an
        /// "unused" label, and a bool. That bool tests whether the cached register already equals
        /// the matched value; address 315 minus 200 gives index 115.
        /// </summary>
        private void btnAuxSetupINJTemp_Click(object sender, RoutedEventArgs e)
        {
            // The matched value 0.0 lies outside the accepted 0.1~150.0 range, so it cannot
            // collide with an ordinary setpoint. The same index must be used in the comparison as
            // the address minus 200.
            SetupControllerValue_SingleMatchedValue(Res2Str("inj_temp"), txtAuxSetupINJTemp.Text, "℃", 315, 10.0, Range2Str("0.1~150.0", "℃"), 0.1, 150.0, true, 0.0, Res2Str("unused"), controller.recent_data[115] == 0);
        }

        private void btnAuxSetupINJDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("inj_dev"), txtAuxSetupINJDev.Text, "℃", 316, 10.0, Range2Str("1.0~30.0", "℃"), 1.0, 30.0);
        }

        private void btnAuxSetupDRHTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("drh_temp"), txtAuxSetupDRHTemp.Text, "℃", 317, 10.0, Range2Str("0.1~150.0", "℃"), 0.1, 150.0, true, 0.0, Res2Str("unused"), controller.recent_data[117] == 0);
        }

        private void btnAuxSetupDRHDev_Click(object sender, RoutedEventArgs e)
        {
            // Deviation entries pass no matched value: 1.0~30.0 at scale 10 for both temperature
            // and pressure.
            ParameterSetupControllerValue(Res2Str("drh_dev"), txtAuxSetupDRHDev.Text, "℃", 318, 10.0, Range2Str("1.0~30.0", "℃"), 1.0, 30.0);
        }

        private void btnAuxSetupCCHTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cch_temper"), txtAuxSetupCCHTemp.Text, "℃", 319, 10.0, Range2Str("0.1~150.0", "℃"), 0.1, 150.0, true, 0.0, Res2Str("unused"), controller.recent_data[119] == 0);
        }

        private void btnAuxSetupCCHDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("cch_dev"), txtAuxSetupCCHDev.Text, "℃", 320, 10.0, Range2Str("1.0~30.0", "℃"), 1.0, 30.0);
        }

        private void btnDefrostSetupOATemp_Click(object sender, RoutedEventArgs e)
        {
            // Defrost temperatures use a narrower range of 0.1~30.0. The matched value stays 0 and
            // the cache index is 122 for address 322.
            SetupControllerValue_SingleMatchedValue(Res2Str("oa_temper"), txtDefrostSetupOATemp.Text, "℃", 322, 10.0, Range2Str("0.1~30.0", "℃"), 0.1, 30.0, true, 0.0, Res2Str("unused"), controller.recent_data[122] == 0);
        }

        private void btnDefrostSetupOAInhaleTempDiff_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("oa_inhale_temp_diff"), txtDefrostSetupOAInhaleTempDiff.Text, "℃", 323, 10.0, Range2Str("0.1~30.0", "℃"), 0.1, 30.0, true, 0.0, Res2Str("unused"), controller.recent_data[123] == 0);
        }

        private void btnDefrostSetupSuspendTime_Click(object sender, RoutedEventArgs e)
        {
            // Times use scale 1.0, so only whole minutes fit the 1~30 bounds. The translated
            // minute unit is passed both as the unit and inside the range text. Address 321 maps
            // to index 121.
            SetupControllerValue_SingleMatchedValue(Res2Str("suspend_time2"), txtDefrostSetupSuspendTime.Text, Res2Str("minute"), 321, 1.0, Range2Str("1~30", Res2Str("minute")), 1.0, 30.0, true, 0.0, Res2Str("unused"), controller.recent_data[121] == 0);
        }

        private void btnDefrostSetupOPTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("operation_time"), txtDefrostSetupOPTime.Text, Res2Str("minute"), 324, 1.0, Range2Str("1~30", Res2Str("minute")), 1.0, 30.0, true, 0.0, Res2Str("unused"), controller.recent_data[124] == 0);
        }

        private void btnDefrostSetupFinHP_Click(object sender, RoutedEventArgs e)
        {
            // Zero cannot serve as the matched value here because it lies inside -1.0~50.0. The
            // code uses -11.0 instead, with -11 in the comparison, and that value lies outside the
            // range whether read raw or divided by the scale of 10 (-1.1).
            SetupControllerValue_SingleMatchedValue(Res2Str("end_hp"), txtDefrostSetupFinHP.Text, "bar", 325, 10.0, Range2Str("-1.0~50.0", "bar"), -1.0, 50.0, true, -11.0, Res2Str("unused"), controller.recent_data[125] == -11);
        }

        private void btnAOSetupHeatingPressure_Click(object sender, RoutedEventArgs e)
        {
            // Same pressure pattern as above: range -1.0~50.0, matched value -11, cache index 126
            // for address 326.
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_pressure"), txtAOSetupHeatingPressure.Text, "bar", 326, 10.0, Range2Str("-1.0~50.0", "bar"), -1.0, 50.0, true, -11.0, Res2Str("unused"), controller.recent_data[126] == -11);
        }

        private void btnAOSetupHeatingPressureDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("heating_pressure_dev"), txtAOSetupHeatingPressureDev.Text, "bar", 327, 10.0, Range2Str("1.0~30.0", "bar"), 1.0, 30.0);
        }

        private void btnAOSetupHeatingPropMin_Click(object sender, RoutedEventArgs e)
        {
            // Percent entries use scale 1.0 and the full 0~100 range. The min and max values go to
            // separate registers, 328 and 329, and are written independently of each other.
            ParameterSetupControllerValue(Res2Str("heating_prop_min"), txtAOSetupHeatingPropMin.Text, "%", 328, 1.0, Range2Str("0~100", "%"), 0.0, 100.0);
        }

        private void btnAOSetupHeatingPropMax_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("heating_prop_max"), txtAOSetupHeatingPropMax.Text, "%", 329, 1.0, Range2Str("0~100", "%"), 0.0, 100.0);
        }

        private void btnAOSetupCoolingProp_Click(object sender, RoutedEventArgs e)
        {
            // Address 330 maps to index 130. Like the other pressure setpoints, it uses -11 as the
            // matched value because its range admits zero.
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_pressure"), txtAOSetupCoolingProp.Text, "bar", 330, 10.0, Range2Str("-1.0~50.0", "bar"), -1.0, 50.0, true, -11.0, Res2Str("unused"), controller.recent_data[130] == -11);
        }

        private void btnAOSetupCoolingPressureDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("cooling_pressure_dev"), txtAOSetupCoolingPressureDev.Text, "bar", 331, 10.0, Range2Str("1.0~30.0", "bar"), 1.0, 30.0);
        }

        private void btnAOSetupCoolingPropMin_Click(object sender, RoutedEventArgs e)
        {
            // Cooling min and max follow the heating pair, using registers 332 and 333.
            ParameterSetupControllerValue(Res2Str("cooling_prop_min"), txtAOSetupCoolingPropMin.Text, "%", 332, 1.0, Range2Str("0~100", "%"), 0.0, 100.0);
        }

        private void btnAOSetupCoolingPropMax_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("cooling_prop_max"), txtAOSetupCoolingPropMax.Text, "%", 333, 1.0, Range2Str("0~100", "%"), 0.0, 100.0);
        }

        private void btnSensorSetupUseOA_Click(object sender, RoutedEventArgs e)
        {
            // Register 334 carries one enable bit per sensor. This button uses bit 1, and the
            // following buttons use 2, 4, 8, 16 and 32. Some labels come from Res2Str and others
            // are literal strings.
            SetSensorValue(Res2Str("oa_temper"), 334, 1);
        }

        private void btnSensorSetupUseCoilIn_Click(object sender, RoutedEventArgs e)
        {
            SetSensorValue("Coil In", 334, 2);
        }

        private void btnSensorSetupUseCoilOut_Click(object sender, RoutedEventArgs e)
        {
            SetSensorValue("Coil Out", 334, 4);
        }

        private void btnSensorSetupUseCompIn_Click(object sender, RoutedEventArgs e)
        {
            SetSensorValue("Comp In", 334, 8);
        }

        private void btnSensorSetupUseCompOut_Click(object sender, RoutedEventArgs e)
        {
            SetSensorValue("Comp Out", 334, 16);
        }

        private void btnSensorSetupUseDRH_Click(object sender, RoutedEventArgs e)
        {
            SetSensorValue("DRH", 334, 32);
        }

        private void btnSensorSetupUseInlet_Click(object sender, RoutedEventArgs e)
        {
            // Water and PHE sensors use a second register, 435, with bits 1, 2, 4 and 8. Its
            // cached copy sits at index 235.
            SetSensorValue(Res2Str("water_inlet"), 435, 1);
        }

        private void btnSensorSetupUseOutlet_Click(object sender, RoutedEventArgs e)
        {
            SetSensorValue(Res2Str("water_outlet"), 435, 2);
        }

        private void btnSensorSetupUsePHEIn_Click(object sender, RoutedEventArgs e)
        {
            SetSensorValue("PHE In", 435, 4);
        }

        private void btnSensorSetupUsePHEOut_Click(object sender, RoutedEventArgs e)
        {
            SetSensorValue("PHE Out", 435, 8);
        }

        /// <summary>
        /// Toggles one bit of a sensor register. The method combines the cached state with the
        /// target register and mask, and passes the rest on to SetupBitControl with "used" and
        /// "unused" labels.
        /// </summary>
        private void SetSensorValue(string name, ushort address, int mask)
        {
            // Subtracting 200 turns the register address into a cache index; for example, 334
            // becomes 134. The mask isolates one bit. With a cached word of 5 and mask 4, the AND
            // gives 4, so isEnabled is true. With mask 2, the AND gives 0, so isEnabled is false.
            bool isEnabled = (controller.recent_data[address - 200] & mask) > 0;

            // Passing !isEnabled requests the opposite of the cached bit, so each click asks for a
            // toggle. If recent_data is stale, the request is based on the stale bit.
            SetupBitControl(name, address, mask, !isEnabled, Res2Str("used"), Res2Str("unused"), true);
        }

        private void btnSensorSetupCalOA_Click(object sender, RoutedEventArgs e)
        {
            // This overload receives the sender instead of a label and text. Calibration offsets
            // span -30.0~30.0, so negatives and zero are ordinary values, and no matched value is
            // passed.
            ParameterSetupControllerValue(sender, "℃", 335, 10.0, Range2Str("-30.0~30.0", "℃"), -30.0, 30.0);
        }

        private void btnSensorSetupCalCoilIn_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 336, 10.0, Range2Str("-30.0~30.0", "℃"), -30.0, 30.0);
        }

        private void btnSensorSetupCalCoilOut_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 337, 10.0, Range2Str("-30.0~30.0", "℃"), -30.0, 30.0);
        }

        private void btnSensorSetupCalCompIn_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 338, 10.0, Range2Str("-30.0~30.0", "℃"), -30.0, 30.0);
        }

        private void btnSensorSetupCalCompOut_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 339, 10.0, Range2Str("-30.0~30.0", "℃"), -30.0, 30.0);
        }

        private void btnSensorSetupCalDRH_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 340, 10.0, Range2Str("-30.0~30.0", "℃"), -30.0, 30.0);
        }

        private void btnSensorSetupCalInlet_Click(object sender, RoutedEventArgs e)
        {
            // Inlet and outlet calibrations use 343 and 344 rather than 341 and 342. Register
            // numbers therefore cannot be derived from button order.
            ParameterSetupControllerValue(sender, "℃", 343, 10.0, Range2Str("-30.0~30.0", "℃"), -30.0, 30.0);
        }

        private void btnSensorSetupCalOutlet_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 344, 10.0, Range2Str("-30.0~30.0", "℃"), -30.0, 30.0);
        }

        private void btnSensorSetupCalPHEIn_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 345, 10.0, Range2Str("-30.0~30.0", "℃"), -30.0, 30.0);
        }

        private void btnSensorSetupCalPHEOut_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 346, 10.0, Range2Str("-30.0~30.0", "℃"), -30.0, 30.0);
        }

        /// <summary>
        /// Register 351 holds one enable bit per output. This handler and the ones after it repeat
        /// the read, mask and invert steps of SetSensorValue inline, using masks 1 through 256 and
        /// then 2048.
        /// </summary>
        private void btnCPSetupPump_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 351;
            int mask = 1;

            // Index 151 is 351 minus 200. The bit test is the same as in SetSensorValue.
            bool isEnabled = (controller.recent_data[address - 200] & mask) > 0;

            SetupBitControl(Res2Str("pump"), address, mask, !isEnabled, Res2Str("used"), Res2Str("unused"), true);
        }

        private void btnCPSetupFan1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 351;
            int mask = 2;

            bool isEnabled = (controller.recent_data[address - 200] & mask) > 0;

            SetupBitControl(Res2Str("fan1"), address, mask, !isEnabled, Res2Str("used"), Res2Str("unused"), true);
        }

        private void btnCPSetupFan2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 351;
            int mask = 4;

            bool isEnabled = (controller.recent_data[address - 200] & mask) > 0;

            SetupBitControl(Res2Str("fan2"), address, mask, !isEnabled, Res2Str("used"), Res2Str("unused"), true);
        }

        private void btnCPSetupComp_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 351;
            int mask = 8;

            bool isEnabled = (controller.recent_data[address - 200] & mask) > 0;

            SetupBitControl(Res2Str("comp"), address, mask, !isEnabled, Res2Str("used"), Res2Str("unused"), true);
        }

        private void btnCPSetupWFS1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 351;
            int mask = 16;

            bool isEnabled = (controller.recent_data[address - 200] & mask) > 0;

            // WFS1 and WFS2 labels are literal strings, while most others are looked up through
            // Res2Str.
            SetupBitControl("WFS1", address, mask, !isEnabled, Res2Str("used"), Res2Str("unused"), true);
        }

        private void btnCPSetupWFS2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 351;
            int mask = 32;

            bool isEnabled = (controller.recent_data[address - 200] & mask) > 0;

            SetupBitControl("WFS2", address, mask, !isEnabled, Res2Str("used"), Res2Str("unused"), true);
        }

        private void btnCPSetupRP_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 351;
            int mask = 64;

            bool isEnabled = (controller.recent_data[address - 200] & mask) > 0;

            SetupBitControl(Res2Str("rp"), address, mask, !isEnabled, Res2Str("used"), Res2Str("unused"), true);
        }

        private void btnCPSetupDefrost_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 351;
            int mask = 128;

            bool isEnabled = (controller.recent_data[address - 200] & mask) > 0;

            SetupBitControl(Res2Str("defrost"), address, mask, !isEnabled, Res2Str("used"), Res2Str("unused"), true);
        }

        private void btnCPSetupOCS_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 351;
            int mask = 256;

            bool isEnabled = (controller.recent_data[address - 200] & mask) > 0;

            // Mask 256 is bit 8, the highest contiguous bit used before the remote entry.
            SetupBitControl("OCS", address, mask, !isEnabled, Res2Str("used"), Res2Str("unused"), true);
        }

        private void btnCPSetupRemote_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 351;
            // Mask 2048 is bit 11. Masks 512 and 1024 are not used by any handler in this file.
            int mask = 2048;
            bool isEnabled = (controller.recent_data[address - 200] & mask) > 0;

            SetupBitControl(Res2Str("remote"), address, mask, !isEnabled, Res2Str("used"), Res2Str("unused"), true);
        }

        private void btnISTSetupPump_Click(object sender, RoutedEventArgs e)
        {
            // Second-based entries 353 to 364 take whole seconds, 1~250 at scale 1.0. The matched
            // value is 0, checked at the address minus 200, which is 153 here.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump"), txtISTSetupPump.Text, Res2Str("sec"), 353, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[153] == 0);
        }

        private void btnISTSetupFan1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("fan1"), txtISTSetupFan1.Text, Res2Str("sec"), 354, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[154] == 0);
        }

        private void btnISTSetupFan2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("fan2"), txtISTSetupFan2.Text, Res2Str("sec"), 355, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[155] == 0);
        }

        private void btnISTSetupComp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp"), txtISTSetupComp.Text, Res2Str("sec"), 356, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[156] == 0);
        }

        private void btnISTSetupWFS1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("WFS1", txtISTSetupWFS1.Text, Res2Str("sec"), 357, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[157] == 0);
        }

        private void btnISTSetupWFS2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("WFS2", txtISTSetupWFS2.Text, Res2Str("sec"), 358, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[158] == 0);
        }

        private void btnISTSetupRP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("rp"), txtISTSetupRP.Text, Res2Str("sec"), 359, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[159] == 0);
        }

        private void btnISTSetupDefrost_Click(object sender, RoutedEventArgs e)
        {
            // The text box is txtISTSetupDEF, and the register is 360 with cache index 160.
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost"), txtISTSetupDEF.Text, Res2Str("sec"), 360, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[160] == 0);
        }

        private void btnISTSetupOCS_Click(object sender, RoutedEventArgs e)
        {
            // The OCS entry passes sender instead of a label and text box value, using the
            // sender-based overload. It keeps the same bounds and the matched value 0 at index
            // 161.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 361, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[161] == 0);
        }

        private void btnISTSetupRemote_Click(object sender, RoutedEventArgs e)
        {
            // The remote entry uses register 364 with index 164. Registers 362 and 363 are not
            // written by any handler here.
            SetupControllerValue_SingleMatchedValue(Res2Str("remote"), txtISTSetupRemote.Text, Res2Str("sec"), 364, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[164] == 0);
        }

        private void btnAlarmSetupHeatingWaterOutLowTemp_Click(object sender, RoutedEventArgs e)
        {
            // Alarm thresholds occupy registers 371 to 378. Temperature thresholds use 0.1~150.0
            // at scale 10, with 0 as the matched value compared at address minus 200.
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_water_out_low_temp"), txtAlarmSetupHeatingWaterOutLowTemp.Text, "℃", 371, 10.0, Range2Str("0.1~150.0", "℃"), 0.1, 150.0, true, 0.0, Res2Str("unused"), controller.recent_data[171] == 0);
        }

        private void btnAlarmSetupCoolingWaterOutHighTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_water_outlet_high_temp"), txtAlarmSetupCoolingWaterOutHighTemp.Text, "℃", 372, 10.0, Range2Str("0.1~150.0", "℃"), 0.1, 150.0, true, 0.0, Res2Str("unused"), controller.recent_data[172] == 0);
        }

        private void btnAlarmSetupHeatingWaterInLowTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("boiled_water_inlet_low_temp"), txtAlarmSetupHeatingWaterInLowTemp.Text, "℃", 373, 10.0, Range2Str("0.1~150.0", "℃"), 0.1, 150.0, true, 0.0, Res2Str("unused"), controller.recent_data[173] == 0);
        }

        private void btnAlarmSetupCoolingWaterInHighTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_water_inlet_high_temp"), txtAlarmSetupCoolingWaterInHighTemp.Text, "℃", 374, 10.0, Range2Str("0.1~150.0", "℃"), 0.1, 150.0, true, 0.0, Res2Str("unused"), controller.recent_data[174] == 0);
        }

        private void btnAlarmSetupDefrostUnstable_Click(object sender, RoutedEventArgs e)
        {
            // Count-per-hour thresholds are whole numbers, 1~30 at scale 1.0. The translated unit
            // is reused inside the range text.
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_unstable"), txtAlarmSetupDefrostUnstable.Text, Res2Str("count_per_hour"), 375, 1.0, Range2Str("1~30", Res2Str("count_per_hour")), 1.0, 30.0, true, 0.0, Res2Str("unused"), controller.recent_data[175] == 0);
        }

        private void btnAlarmSetupLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_unstable"), txtAlarmSetupLPUnstable.Text, Res2Str("count_per_hour"), 376, 1.0, Range2Str("1~30", Res2Str("count_per_hour")), 1.0, 30.0, true, 0.0, Res2Str("unused"), controller.recent_data[176] == 0);
        }

        private void btnAlarmSetupOAInhaleTempDiff_Click(object sender, RoutedEventArgs e)
        {
            // This alarm shares its label key with the defrost entry at 323 but writes its own
            // register, 377, with the same 0.1~30.0 bounds.
            SetupControllerValue_SingleMatchedValue(Res2Str("oa_inhale_temp_diff"), txtAlarmSetupOAInhaleTempDiff.Text, "℃", 377, 10.0, Range2Str("0.1~30.0", "℃"), 0.1, 30.0, true, 0.0, Res2Str("unused"), controller.recent_data[177] == 0);
        }

        private void btnAlarmSetupDischargeHighTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("discharge_high_temp"), txtAlarmSetupDischargeHighTemp.Text, "℃", 378, 10.0, Range2Str("0.1~150.0", "℃"), 0.1, 150.0, true, 0.0, Res2Str("unused"), controller.recent_data[178] == 0);
        }

        private void btnAlarmSetupFreezeProtection_Click(object sender, RoutedEventArgs e)
        {
            // Freeze protection accepts negatives down to -50.0, so neither 0 nor -11 can serve as
            // the matched value. It uses -501.0 instead, compared at index 238 (438 minus 200).
            // That value lies outside -50.0~10.0 both raw and divided by the scale of 10 (-50.1).
            SetupControllerValue_SingleMatchedValue(sender, "℃", 438, 10.0, Range2Str("-50.0~10.0", "℃"), -50.0, 10.0, true, -501.0, Res2Str("unused"), controller.recent_data[238] == -501);
        }
    }
}
