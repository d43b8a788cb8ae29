/*
 * Turns button clicks on a controller detail view's setup page into write requests, one controller
 * address per click. Value handlers pass five things to ParameterSetupControllerValue or
 * SetupControllerValue_SingleMatchedValue: a label from Res2Str, the text of the matching text
 * box, a unit, the target address, and a factor of 10 or 1 along with a range text from Range2Str
 * and numeric bounds. Bit handlers read the current flags from controller.recent_data at the
 * address minus 200, then ask SetupBitControl for the opposite state of one bit. Every handler
 * relies on recent_data already holding a reading for the entry it reads.
 */
using System.Windows;
using System.Windows.Controls;
namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_ESSHP10.xaml 的交互逻辑
    /// </summary>
    public partial class DV_ESSHP10 : BaseDetailView
    {
        #region auxiliary setup
        private void btnAuxSetupINJDev_Click(object sender, RoutedEventArgs e)
        {
            // Plain value write to address 316. The factor 10 goes with ranges written to one
            // decimal, such as 1.0~30.0. Handlers whose ranges are whole numbers pass 1 instead.
            ParameterSetupControllerValue(Res2Str("inj_dev"), txtAuxSetupINJDev.Text, "℃", 316, 10, Range2Str("1.0~30.0", "℃"), 1, 30);
        }
        private void btnAuxSetupDRHTemp_Click(object sender, RoutedEventArgs e)
        {
            // Same shape as a plain write, plus three more arguments: true, a matched value 0
            // labelled "unused", and whether recent_data[117] now equals 0. Index 117 is address
            // 317 minus 200, the same offset the bit handlers below apply explicitly. The range
            // starts at 0.1, so 0 lies outside it.
            SetupControllerValue_SingleMatchedValue(Res2Str("drh_temp"), txtAuxSetupDRHTemp.Text, "℃", 317, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[117] == 0x00);
        }
        private void btnAuxSetupDRHDev_Click(object sender, RoutedEventArgs e)
        {
            // The deviation at 318 takes no matched value and no current reading. Its range
            // 1.0~30.0 does not contain 0 either.
            ParameterSetupControllerValue(Res2Str("drh_dev"), txtAuxSetupDRHDev.Text, "℃", 318, 10, Range2Str("1.0~30.0", "℃"), 1, 30);
        }
        private void btnAuxSetupCCHTemp_Click(object sender, RoutedEventArgs e)
        {
            // Address 319 pairs with index 119. If a setting moves to another address, keep the
            // index in step, or the comparison reads a different entry.
            SetupControllerValue_SingleMatchedValue(Res2Str("cch_temper"), txtAuxSetupCCHTemp.Text, "℃", 319, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[119] == 0x00);
        }
        private void btnAuxSetupCCHDev_Click(object sender, RoutedEventArgs e)
        {
            // Plain write to 320 with the same 1.0~30.0 bounds and factor 10 as the other
            // deviation handlers in this region.
            ParameterSetupControllerValue(Res2Str("cch_dev"), txtAuxSetupCCHDev.Text, "℃", 320, 10, Range2Str("1.0~30.0", "℃"), 1, 30);
        }
        #endregion
        #region defrost setup
        private void btnDefrostSetupOATemp_Click(object sender, RoutedEventArgs e)
        {
            // Address 322 pairs with index 122. The range 0.1~30.0 is narrower than the 0.1~150.0
            // used by the auxiliary temperature setpoints above.
            SetupControllerValue_SingleMatchedValue(Res2Str("oa_temper"), txtDefrostSetupOATemp.Text, "℃", 322, 10, Range2Str("0.1~30.0", "℃"), 0.1, 30, true, 0, Res2Str("unused"), controller.recent_data[122] == 0x00);
        }
        private void btnDefrostSetupOAInhaleTempDiff_Click(object sender, RoutedEventArgs e)
        {
            // Address 323, index 123. The alarm region below writes a setting with the same label
            // and range to a separate address, 377.
            SetupControllerValue_SingleMatchedValue(Res2Str("oa_inhale_temp_diff"), txtDefrostSetupOAInhaleTempDiff.Text, "℃", 323, 10, Range2Str("0.1~30.0", "℃"), 0.1, 30, true, 0, Res2Str("unused"), controller.recent_data[123] == 0x00);
        }
        private void btnDefrostSetupSuspendTime_Click(object sender, RoutedEventArgs e)
        {
            // Suspend time goes to 321, one address below the outside-air temperature handler
            // above, so the order of handlers here does not follow address order. Minutes use
            // factor 1 with the whole-number range 1~30.
            SetupControllerValue_SingleMatchedValue(Res2Str("suspend_time2"), txtDefrostSetupSuspendTime.Text, Res2Str("minute"), 321, 1, Range2Str("1~30", Res2Str("minute")), 1, 30, true, 0, Res2Str("unused"), controller.recent_data[121] == 0x00);
        }
        private void btnDefrostSetupOPTime_Click(object sender, RoutedEventArgs e)
        {
            // Address 324 pairs with index 124. It has the same minute unit, factor 1 and 1~30
            // bounds as the suspend time.
            SetupControllerValue_SingleMatchedValue(Res2Str("operation_time"), txtDefrostSetupOPTime.Text, Res2Str("minute"), 324, 1, Range2Str("1~30", Res2Str("minute")), 1, 30, true, 0, Res2Str("unused"), controller.recent_data[124]==0x00);
        }
        private void btnDefrostSetupFinHP_Click(object sender, RoutedEventArgs e)
        {
            // Pressure settings use -11 instead of 0 as the matched value, and compare
            // recent_data[125] with -11. Here 0 falls inside -1.0~50.0, unlike the temperature
            // ranges above, which start at 0.1.
            SetupControllerValue_SingleMatchedValue(Res2Str("end_hp"), txtDefrostSetupFinHP.Text, "bar", 325, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), controller.recent_data[125] == -11);
        }

        #endregion

        #region ao setup
        private void btnAOSetupHeatingPressure_Click(object sender, RoutedEventArgs e)
        {
            // Same -11 matched value and -1.0~50.0 bar range as the defrost end pressure, read
            // from index 126 for address 326.
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_pressure"), txtAOSetupHeatingPressure.Text, "bar", 326, 10, Range2Str("-1.0~50.0", "bar"), -1, 50,true,-11,Res2Str("unused"),controller.recent_data[126]==-11);
        }
        private void btnAOSetupHeatingPressureDev_Click(object sender, RoutedEventArgs e)
        {
            // The pressure deviation at 327 is a plain write with no matched value. Its range is
            // 1.0~30.0 bar.
            ParameterSetupControllerValue(Res2Str("heating_pressure_dev"), txtAOSetupHeatingPressureDev.Text, "bar", 327, 10, Range2Str("1.0~30.0", "bar"), 1, 30);
        }
        private void btnAOSetupHeatingPropMin_Click(object sender, RoutedEventArgs e)
        {
            // Percent bounds 0 and 100 with factor 1, so 0 is a valid input here. The minimum at
            // 328 and the maximum at 329 are written by separate clicks, and neither call refers
            // to the other.
            ParameterSetupControllerValue(Res2Str("heating_prop_min"), txtAOSetupHeatingPropMin.Text, "%", 328, 1, Range2Str("0~100", "%"), 0, 100);
        }
        private void btnAOSetupHeatingPropMax_Click(object sender, RoutedEventArgs e)
        {
            // The maximum heating proportion at 329 has the same bounds as the minimum and is sent
            // independently of it.
            ParameterSetupControllerValue(Res2Str("heating_prop_max"), txtAOSetupHeatingPropMax.Text, "%", 329, 1, Range2Str("0~100", "%"), 0, 100);
        }
        private void btnAOSetupCoolingProp_Click(object sender, RoutedEventArgs e)
        {
            // The label is cooling_pressure while the text box is named txtAOSetupCoolingProp. The
            // bar unit, the -1.0~50.0 range and the -11 matched value follow the pressure pattern,
            // at address 330 with index 130.
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_pressure"), txtAOSetupCoolingProp.Text, "bar", 330, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), controller.recent_data[130] == -11);
        }
        private void btnAOSetupCoolingPressureDev_Click(object sender, RoutedEventArgs e)
        {
            // Plain write to 331, mirroring the heating pressure deviation at 327.
            ParameterSetupControllerValue(Res2Str("cooling_pressure_dev"), txtAOSetupCoolingPressureDev.Text, "bar", 331, 10, Range2Str("1.0~30.0", "bar"), 1, 30);
        }
        private void btnAOSetupCoolingPropMin_Click(object sender, RoutedEventArgs e)
        {
            // The cooling proportion bounds at 332 and 333 mirror the heating pair at 328 and 329.
            ParameterSetupControllerValue(Res2Str("cooling_prop_min"), txtAOSetupCoolingPropMin.Text, "%", 332, 1, Range2Str("0~100", "%"), 0, 100);
        }
        private void btnAOSetupCoolingPropMax_Click(object sender, RoutedEventArgs e)
        {
            // Last analog-output write, address 333, percent with factor 1.
            ParameterSetupControllerValue(Res2Str("cooling_prop_max"), txtAOSetupCoolingPropMax.Text, "%", 333, 1, Range2Str("0~100", "%"), 0, 100);
        }
        #endregion

        #region sensor setup
        //(334)used
        private void btnSensorSetupUseIndoorUnitAI1_Click(object sender, RoutedEventArgs e)
        {
            // All sixteen sensor-use flags share address 334, one bit per input.
            ushort addr = 334;
            int mask = 1;
            // addr - 200 maps the address to its recent_data index, here 134. The AND with mask is
            // positive only when that bit is set, so bit holds the state last read.
            bool bit = (this.controller.recent_data[addr - 200] & mask) > 0;
            // Passing !bit makes each click request the opposite of the last reading. If
            // recent_data is stale, the request flips that stale value. The used/unused labels and
            // the trailing true are handed to SetupBitControl as they are.
            SetupBitControl(Res2Str("indoor_unit_ai1"), addr, mask, !bit, Res2Str("used"), Res2Str("unused"), true);
        }
        private void btnSensorSetupUseIndoorUnitAI2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 334;
            int mask = 2;
            bool bit = (this.controller.recent_data[addr - 200] & mask) > 0;
            // Mask 2 is bit 1 of the same entry. Only the mask and the label differ from the AI1
            // handler.
            SetupBitControl(Res2Str("indoor_unit_ai2"), addr, mask, !bit, Res2Str("used"), Res2Str("unused"), true);
        }
        private void btnSensorSetupUseIndoorUnitAI3_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 334;
            int mask = 4;
            bool bit = (this.controller.recent_data[addr - 200] & mask) > 0;
            SetupBitControl(Res2Str("indoor_unit_ai3"), addr, mask, !bit, Res2Str("used"), Res2Str("unused"), true);
        }
        private void btnSensorSetupUseIndoorUnitAI4_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 334;
            int mask = 8;
            bool bit = (this.controller.recent_data[addr - 200] & mask) > 0;
            SetupBitControl(Res2Str("indoor_unit_ai4"), addr, mask, !bit, Res2Str("used"), Res2Str("unused"), true);
        }
        private void btnSensorSetupUseIndoorUnitAI5_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 334;
            int mask = 16;
            bool bit = (this.controller.recent_data[addr - 200] & mask) > 0;
            SetupBitControl(Res2Str("indoor_unit_ai5"), addr, mask, !bit, Res2Str("used"), Res2Str("unused"), true);
        }
        private void btnSensorSetupUseIndoorUnitAI6_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 334;
            int mask = 32;
            bool bit = (this.controller.recent_data[addr - 200] & mask) > 0;
            SetupBitControl(Res2Str("indoor_unit_ai6"), addr, mask, !bit, Res2Str("used"), Res2Str("unused"), true);
        }
        private void btnSensorSetupUseIndoorUnitAI7_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 334;
            int mask = 64;
            bool bit = (this.controller.recent_data[addr - 200] & mask) > 0;
            SetupBitControl(Res2Str("indoor_unit_ai7"), addr, mask, !bit, Res2Str("used"), Res2Str("unused"), true);
        }
        private void btnSensorSetupUseIndoorUnitAI8_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 334;
            int mask = 128;
            bool bit = (this.controller.recent_data[addr - 200] & mask) > 0;
            // Mask 128 is bit 7. Indoor AI1 to AI8 take bits 0 to 7 of entry 134.
            SetupBitControl(Res2Str("indoor_unit_ai8"), addr, mask, !bit, Res2Str("used"), Res2Str("unused"), true);
        }

        private void btnSensorSetupUseOutdoorUnitAI1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 334;
            // Outdoor inputs continue in the same entry. Mask 256 is bit 8, so outdoor AI1 to AI8
            // take bits 8 to 15.
            int mask = 256;
            bool bit = (this.controller.recent_data[addr - 200] & mask) > 0;
            SetupBitControl(Res2Str("outdoor_unit_ai1"), addr, mask, !bit, Res2Str("used"), Res2Str("unused"), true);
        }
        private void btnSensorSetupUseOutdoorUnitAI2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 334;
            int mask = 512;
            bool bit = (this.controller.recent_data[addr - 200] & mask) > 0;
            SetupBitControl(Res2Str("outdoor_unit_ai2"), addr, mask, !bit, Res2Str("used"), Res2Str("unused"), true);
        }
        private void btnSensorSetupUseOutdoorUnitAI3_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 334;
            int mask = 1024;
            bool bit = (this.controller.recent_data[addr - 200] & mask) > 0;
            SetupBitControl(Res2Str("outdoor_unit_ai3"), addr, mask, !bit, Res2Str("used"), Res2Str("unused"), true);
        }
        private void btnSensorSetupUseOutdoorUnitAI4_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 334;
            int mask = 2048;
            bool bit = (this.controller.recent_data[addr - 200] & mask) > 0;
            SetupBitControl(Res2Str("outdoor_unit_ai4"), addr, mask, !bit, Res2Str("used"), Res2Str("unused"), true);
        }
        private void btnSensorSetupUseOutdoorUnitAI5_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 334;
            int mask = 4096;
            bool bit = (this.controller.recent_data[addr - 200] & mask) > 0;
            SetupBitControl(Res2Str("outdoor_unit_ai5"), addr, mask, !bit, Res2Str("used"), Res2Str("unused"), true);
        }
        private void btnSensorSetupUseOutdoorUnitAI6_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 334;
            int mask = 8192;
            bool bit = (this.controller.recent_data[addr - 200] & mask) > 0;
            SetupBitControl(Res2Str("outdoor_unit_ai6"), addr, mask, !bit, Res2Str("used"), Res2Str("unused"), true);
        }
        private void btnSensorSetupUseOutdoorUnitAI7_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 334;
            int mask = 16384;
            bool bit = (this.controller.recent_data[addr - 200] & mask) > 0;
            SetupBitControl(Res2Str("outdoor_unit_ai7"), addr, mask, !bit, Res2Str("used"), Res2Str("unused"), true);
        }
        private void btnSensorSetupUseOutdoorUnitAI8_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 334;
            int mask = 32768;
            bool bit = (this.controller.recent_data[addr - 200] & mask) > 0;
            // Mask 32768 is bit 15, the highest bit toggled at address 334.
            SetupBitControl(Res2Str("outdoor_unit_ai8"), addr, mask, !bit, Res2Str("used"), Res2Str("unused"), true);
        }
        private void btnSensorSetupCalIndoorUnitAI1_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets take a signed range, -30.0~30.0 with factor 10, so negative
            // input is allowed and 0 lies inside the bounds. Indoor AI1 is written to 335.
            ParameterSetupControllerValue(Res2Str("indoor_unit_ai1"), txtSensorSetupCalIndoorUnitAI1.Text, "℃", 335, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }
        private void btnSensorSetupCalIndoorUnitAI2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("indoor_unit_ai2"), txtSensorSetupCalIndoorUnitAI2.Text, "℃", 336, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }
        private void btnSensorSetupCalIndoorUnitAI3_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("indoor_unit_ai3"), txtSensorSetupCalIndoorUnitAI3.Text, "℃", 337, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }
        private void btnSensorSetupCalIndoorUnitAI4_Click(object sender, RoutedEventArgs e)
        {
            // Indoor calibration runs from 335 to 338 for AI1 to AI4. The label is shared with the
            // use-flag handler for the same input.
            ParameterSetupControllerValue(Res2Str("indoor_unit_ai4"), txtSensorSetupCalIndoorUnitAI4.Text, "℃", 338, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }
        private void btnSensorSetupCalOutdoorUnitAI1_Click(object sender, RoutedEventArgs e)
        {
            // Outdoor calibration starts at 343 and runs through 349 for AI1 to AI7.
            ParameterSetupControllerValue(Res2Str("outdoor_unit_ai1"), txtSensorSetupCalOutdoorUnitAI1.Text, "℃", 343, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }
        private void btnSensorSetupCalOutdoorUnitAI2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("outdoor_unit_ai2"), txtSensorSetupCalOutdoorUnitAI2.Text, "℃", 344, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }
        private void btnSensorSetupCalOutdoorUnitAI3_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("outdoor_unit_ai3"), txtSensorSetupCalOutdoorUnitAI3.Text, "℃", 345, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }
        private void btnSensorSetupCalOutdoorUnitAI4_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("outdoor_unit_ai4"), txtSensorSetupCalOutdoorUnitAI4.Text, "℃", 346, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }
        private void btnSensorSetupCalOutdoorUnitAI5_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("outdoor_unit_ai5"), txtSensorSetupCalOutdoorUnitAI5.Text, "℃", 347, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }
        private void btnSensorSetupCalOutdoorUnitAI6_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("outdoor_unit_ai6"), txtSensorSetupCalOutdoorUnitAI6.Text, "℃", 348, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }
        private void btnSensorSetupCalOutdoorUnitAI7_Click(object sender, RoutedEventArgs e)
        {
            // Last calibration write, outdoor AI7 at 349, with the same bounds as the others.
            ParameterSetupControllerValue(Res2Str("outdoor_unit_ai7"), txtSensorSetupCalOutdoorUnitAI7.Text, "℃", 349, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
        }
        #endregion

        #region checkpoint setup
        private void btnCPSetupPump_Click(object sender, RoutedEventArgs e)
        {
            // Checkpoint flags share address 351, index 151. Each handler follows the same
            // read-then-toggle steps as the sensor flags.
            ushort addr = 351;
            int mask = 1;
            bool bit = (this.controller.recent_data[addr - 200] & mask) > 0;
            SetupBitControl(Res2Str("pump"), addr, mask, !bit, Res2Str("used"), Res2Str("unused"), true);
        }
        private void btnCPSetupFan1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int mask = 2;
            bool bit = (this.controller.recent_data[addr - 200] & mask) > 0;
            SetupBitControl(Res2Str("fan1"), addr, mask, !bit, Res2Str("used"), Res2Str("unused"), true);
        }
        private void btnCPSetupFan2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int mask = 4;
            bool bit = (this.controller.recent_data[addr - 200] & mask) > 0;
            SetupBitControl(Res2Str("fan2"), addr, mask, !bit, Res2Str("used"), Res2Str("unused"), true);
        }
        private void btnCPSetupComp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int mask = 8;
            bool bit = (this.controller.recent_data[addr - 200] & mask) > 0;
            SetupBitControl(Res2Str("comp"), addr, mask, !bit, Res2Str("used"), Res2Str("unused"), true);
        }
        private void btnCPSetupWFS1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int mask = 16;
            bool bit = (this.controller.recent_data[addr - 200] & mask) > 0;
            // WFS1 is passed as a literal label rather than through Res2Str. The interlock handler
            // for it below does the same.
            SetupBitControl("WFS1", addr, mask, !bit, Res2Str("used"), Res2Str("unused"), true);
        }
        private void btnCPSetupWFS2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int mask = 32;
            bool bit = (this.controller.recent_data[addr - 200] & mask) > 0;
            SetupBitControl("WFS2", addr, mask, !bit, Res2Str("used"), Res2Str("unused"), true);
        }
        private void btnCPSetupRP_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int mask = 64;
            bool bit = (this.controller.recent_data[addr - 200] & mask) > 0;
            SetupBitControl(Res2Str("rp"), addr, mask, !bit, Res2Str("used"), Res2Str("unused"), true);
        }
        private void btnCPSetupDefrost_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int mask = 128;
            bool bit = (this.controller.recent_data[addr - 200] & mask) > 0;
            // Mask 128 is bit 7. The checkpoint bits run contiguously from bit 0 through bit 8.
            SetupBitControl(Res2Str("defrost"), addr, mask, !bit, Res2Str("used"), Res2Str("unused"), true);
        }
        private void btnCPSetupEmergencyHP_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            int mask = 256;
            bool bit = (this.controller.recent_data[addr - 200] & mask) > 0;
            SetupBitControl(Res2Str("emergency_hp"), addr, mask, !bit, Res2Str("used"), Res2Str("unused"), true);
        }
        private void btnCPSetupRemote_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 351;
            // Remote uses mask 2048, which is bit 11. No handler in this file toggles bits 9 or 10
            // of address 351.
            int mask = 2048;
            bool bit = (this.controller.recent_data[addr - 200] & mask) > 0;
            SetupBitControl(Res2Str("remote"), addr, mask, !bit, Res2Str("used"), Res2Str("unused"), true);
        }
        #endregion

        #region interlock setup
        private void btnISTSetupPump_Click(object sender, RoutedEventArgs e)
        {
            // Interlock times are in seconds with factor 1 and range 1~250. Address 353 has a
            // matched value of 0, checked against recent_data[153].
            SetupControllerValue_SingleMatchedValue(Res2Str("pump"), txtISTSetupPump.Text, Res2Str("sec"), 353, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"),controller.recent_data[153]==0x00);
        }
        private void btnISTSetupFan1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("fan1"), txtISTSetupFan1.Text, Res2Str("sec"), 354, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[154] == 0x00);
        }
        private void btnISTSetupFan2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("fan2"), txtISTSetupFan2.Text, Res2Str("sec"), 355, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[155] == 0x00);
        }
        private void btnISTSetupComp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp"), txtISTSetupComp.Text, Res2Str("sec"), 356, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[156] == 0x00) ;
        }
        private void btnISTSetupWFS1_Click(object sender, RoutedEventArgs e)
        {
            // Another literal label, with address 357 paired to index 157.
            SetupControllerValue_SingleMatchedValue("WFS1", txtISTSetupWFS1.Text, Res2Str("sec"), 357, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[157] == 0x00);
        }
        private void btnISTSetupWFS2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("WFS2", txtISTSetupWFS2.Text, Res2Str("sec"), 358, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[158] == 0x00);
        }
        private void btnISTSetupRP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("rp"), txtISTSetupRP.Text, Res2Str("sec"), 359, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[159] == 0x00);
        }
        private void btnISTSetupDefrost_Click(object sender, RoutedEventArgs e)
        {
            // Reads txtISTSetupDEF, whose name differs from the pattern of the other interlock
            // text boxes. Address 360 pairs with index 160.
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost"), txtISTSetupDEF.Text, Res2Str("sec"), 360, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[160] == 0x00);
        }
        private void btnISTSetupEmergencyHP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("emergency_hp"), txtISTSetupEmergencyHP.Text, Res2Str("sec"), 361, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[161] == 0x00);
        }
        private void btnISTSetupRemote_Click(object sender, RoutedEventArgs e)
        {
            // The remote interlock goes to address 364 and index 164. No handler in this file
            // writes 362 or 363.
            SetupControllerValue_SingleMatchedValue(Res2Str("remote"), txtISTSetupRemote.Text, Res2Str("sec"), 364, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[164] == 0x00);
        }
        #endregion

        #region alarm setup
        private void btnAlarmSetupHeatingWaterOutLowTemp_Click(object sender, RoutedEventArgs e)
        {
            // Alarm thresholds from 371 follow the temperature pattern: factor 10, range
            // 0.1~150.0, and a matched value of 0 checked at index 171.
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_water_out_low_temp"), txtAlarmSetupHeatingWaterOutLowTemp.Text, "℃", 371, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[171] == 0x00);
        }
        private void btnAlarmSetupCoolingWaterOutHighTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_water_outlet_high_temp"), txtAlarmSetupCoolingWaterOutHighTemp.Text, "℃", 372, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[172] == 0x00);
        }
        private void btnAlarmSetupHeatingWaterInLowTemp_Click(object sender, RoutedEventArgs e)
        {
            // The label key boiled_water_inlet_low_temp is used for the heating water inlet
            // handler. The address is 373 and the index 173.
            SetupControllerValue_SingleMatchedValue(Res2Str("boiled_water_inlet_low_temp"), txtAlarmSetupHeatingWaterInLowTemp.Text, "℃", 373, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[173] == 0x00);
        }
        private void btnAlarmSetupCoolingWaterInHighTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_water_inlet_high_temp"), txtAlarmSetupCoolingWaterInHighTemp.Text, "℃", 374, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[174] == 0x00);
        }
        private void btnAlarmSetupDefrostUnstable_Click(object sender, RoutedEventArgs e)
        {
            // Counts per hour use factor 1 and the bounds 1~30. The matched value 0 is read from
            // index 175.
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_unstable"), txtAlarmSetupDefrostUnstable.Text, Res2Str("count_per_hour"), 375, 1, Range2Str("1~30", Res2Str("count_per_hour")), 1, 30, true, 0, Res2Str("unused"), controller.recent_data[175] == 0x00);
        }
        private void btnAlarmSetupLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_unstable"), txtAlarmSetupLPUnstable.Text, Res2Str("count_per_hour"), 376, 1, Range2Str("1~30", Res2Str("count_per_hour")), 1, 30, true, 0, Res2Str("unused"), controller.recent_data[176] == 0x00);
        }
        private void btnAlarmSetupOAInhaleTempDiff_Click(object sender, RoutedEventArgs e)
        {
            // Same label, range and factor as the defrost setting at 323, but written to its own
            // address, 377.
            SetupControllerValue_SingleMatchedValue(Res2Str("oa_inhale_temp_diff"), txtAlarmSetupOAInhaleTempDiff.Text, "℃", 377, 10, Range2Str("0.1~30.0", "℃"), 0.1, 30, true, 0, Res2Str("unused"), controller.recent_data[177] == 0x00);
        }
        private void btnAlarmSetupDischargeHighTemp_Click(object sender, RoutedEventArgs e)
        {
            // Last alarm threshold, at address 378 with index 178, following the 0.1~150.0
            // temperature pattern.
            SetupControllerValue_SingleMatchedValue(Res2Str("discharge_high_temp"), txtAlarmSetupDischargeHighTemp.Text, "℃", 378, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[178]==0x00);
        }
        #endregion
    }
}
