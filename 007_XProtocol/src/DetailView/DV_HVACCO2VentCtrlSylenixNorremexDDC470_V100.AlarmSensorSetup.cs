/*
 * These are the click handlers for one ventilation controller's detail view. Each one turns a
 * button press into a request to change controller values. Most follow one path: read a current
 * value or a bound from controller.recent_data, build a localized range caption with Res2Str, then
 * pass a label, unit, numeric address, scale and limits to a base-class setup helper. Several
 * bounds come from the paired setting's current value instead of a literal. The schedule handler
 * fills a dialog from recent_data and does nothing further while bit 0 of the run-state word is
 * set. Otherwise it writes one enable flag and twenty-one day values in a fixed order.
 */
namespace XProtocol.DetailView
{
    using System;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows;
    using XProtocol.SetupWindows;

    public partial class DV_HVACCO2VentCtrlSylenixNorremexDDC470_V100 : BaseDetailView
    {
        #region 알람 설정
        /// <summary>
        /// The alarm-time handlers pass arguments of the same shape: scale 1, bounds 1 to 250,
        /// true, the special value 0 paired with the localized "unused" label, and a flag. The flag
        /// compares the controller's current reading with that same special value. Here
        /// recent_data[0x6C] == 0 yields true, so the 0 in the argument list and the 0 in the
        /// comparison must always change together. Across this file, each recent_data index that is
        /// read sits at the write address minus 200: 308 pairs with 0x6C, which is 108.
        /// </summary>
        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The caption reads "<range> : 1~250<sec>" with both words localized. Its 1 and 250
            // are separate literals from the numeric bounds passed on the next line, so editing
            // one without the other leaves the caption disagreeing with the limits actually
            // passed.
            String range = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupHeatingAlarm.Text, Res2Str("sec"), 308, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[0x6C] == 0);
        }

        /// <summary>
        /// This is the same pattern as the heating alarm, with address 309 and current value index
        /// 0x6D (109). The text box supplies the value shown as the starting input.
        /// </summary>
        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_alarm_time"), txtSetupHumidAlarm.Text, Res2Str("sec"), 309, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[0x6D] == 0);
        }

        /// <summary>
        /// This handler uses address 310 and reads index 0x6E (110). The flag is true when the
        /// controller reports 0, the value also passed as the special value.
        /// </summary>
        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), txtSetupLeakAlarm.Text, Res2Str("sec"), 310, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[0x6E] == 0);
        }

        /// <summary>
        /// This handler uses address 311 and reads index 0x6F (111). The bounds and caption
        /// literals are identical to the other alarm times and must be edited together if the range
        /// changes.
        /// </summary>
        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm_time"), txtSetupDPAlarm.Text, Res2Str("sec"), 311, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[0x6F] == 0);
        }

        /// <summary>
        /// This handler uses address 314 and reads index 0x72 (114). Addresses 312 and 313 are
        /// skipped by these handlers, and the index keeps the same minus-200 offset.
        /// </summary>
        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"), txtSetupHalonAlarm.Text, Res2Str("sec"), 314, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[0x72] == 0);
        }

        /// <summary>
        /// This handler uses address 315 and reads index 0x73 (115), with the same 1 to 250 second
        /// bounds and the same 0-means-unused pairing.
        /// </summary>
        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupRemoteAlarm.Text, Res2Str("sec"), 315, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[0x73] == 0);
        }

        /// <summary>
        /// Unlike the other alarm-time handlers, this one passes sender in place of a label and a
        /// text box value, using the overload that takes the clicked control. It still writes
        /// address 316 and reads index 0x74 (116).
        /// </summary>
        private void btnSetupCO2FanAlarm_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // The argument list is otherwise identical to the heating alarm's. Only the label
            // source differs.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 316, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[0x74] == 0);
        }

        /// <summary>
        /// The temperature alarm handlers pass a scale of 10, matching the one-decimal caption. The
        /// bounds -20 and 80 are written in whole degrees. The special value is -201, and the flag
        /// compares recent_data[0x3E] with -201 directly, so the comparison is made on the raw
        /// stored number. At scale 10, -201 is one step below -20.0.
        /// </summary>
        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            // The address is 262 and the index is 0x3E (62). Both the argument -201 and the
            // comparison -201 must stay equal.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTempAlarm.Text, "℃", 262, 10, range, -20, 80, true, -201, Res2Str("unused"), controller.recent_data[0x3E] == -201);
        }

        /// <summary>
        /// This handler's upper bound is 90 rather than the 80 used for the high alarm. The caption
        /// literal "-20.0~90.0" is kept in step with it by hand.
        /// </summary>
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -20.0~90.0℃", Res2Str("range"));
            // This handler uses address 263 and reads index 0x3F (63), with the same -201 special
            // value and scale 10 as the high-temperature alarm.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTempAlarm.Text, "℃", 263, 10, range, -20, 90, true, -201, Res2Str("unused"), controller.recent_data[0x3F] == -201);
        }

        /// <summary>
        /// The humidity alarms use -1 as the special value instead of -201. At scale 10, -1 is one
        /// step below 0.0, the lower bound. The flag is true when recent_data[0x40] holds -1.
        /// </summary>
        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtSetupHighHumidAlarm.Text, "%", 264, 10, range, 0, 100, true, -1, Res2Str("unused"), controller.recent_data[0x40] == -1);
        }

        /// <summary>
        /// This handler uses address 265 and reads index 0x41 (65), with the same -1 pairing and 0
        /// to 100 bounds as the high-humidity alarm.
        /// </summary>
        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtSetuplowHumidAlarm.Text, "%", 265, 10, range, 0, 100, true, -1, Res2Str("unused"), controller.recent_data[0x41] == -1);
        }
        #endregion

        #region 컨트롤러의 기록 값 설정
        /// <summary>
        /// The record-limit handlers call ParameterSetupControllerValue, which takes no special
        /// value or unused flag, so every value in these handlers is a plain number within the
        /// bounds. Temperature and humidity use scale 10 with one-decimal captions. Addresses run
        /// from 341 to 344.
        /// </summary>
        private void btnSetupRecordTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -50.0~100.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("record_temper_lower_limit"), txtSetupRecordTempLowerLimit.Text, "℃", 341, 10, range, -50, 100);
        }

        /// <summary>
        /// The upper limit shares the -50 to 100 bounds with the lower limit. Nothing in this
        /// handler compares the two temperature record limits with each other.
        /// </summary>
        private void btnSetupRecordTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -50.0~100.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("record_temper_upper_limit"), txtSetupRecordTempUpperLimit.Text, "℃", 342, 10, range, -50, 100);
        }

        /// <summary>
        /// Humidity record limits use 0 to 100 at scale 10, the same bounds for both the lower
        /// limit (343) and the upper limit (344).
        /// </summary>
        private void btnSetupRecordHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 0.0~100.0%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("record_humi_lower_limit"), txtSetupRecordHumidLowerLimit.Text, "%", 343, 10, range, 0, 100);
        }

        private void btnSetupRecordHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : 0.0~100.0%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("record_humi_upper_limit"), txtSetupRecordHumidUpperLimit.Text, "%", 344, 10, range, 0, 100);
        }

        private void btnSetupRecordNH3UpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // 암모니아는 측정 범위가 정해져 있으므로, 설정의 한계치도 측정 범위에 따 라 제한하는 것이 안전하다.
            double measurementMinimum = controller.recent_data[0xD2];
            // The minimum is the current NH3 lower-limit setting, because index 0xD2 (210) is the
            // value behind address 410. If the controller reports 30, the caption becomes "<range>
            // : 30~100ppm" and 30 is passed as the minimum. The setting is read when the button is
            // clicked, so it is only as current as recent_data.
            String range = String.Format("{0} : {1}~100ppm", Res2Str("range"), measurementMinimum);
            // Passing sender selects the overload that takes the clicked control instead of a
            // label and text value. The scale is 1, so ppm values are whole numbers.
            ParameterSetupControllerValue(sender, "ppm", 411, 1, range, measurementMinimum, 100);
        }

        private void btnSetupRecordNH3LowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // 암모니아는 측정 범위가 정해져 있으므로, 설정의 한계치도 측정 범위에 따 라 제한하는 것이 안전하다.
            double measurementMaximum = controller.recent_data[0xD3];
            // The maximum is the current NH3 upper-limit setting at index 0xD3 (211), which pairs
            // with address 411. This pairing keeps the lower limit from being offered above the
            // upper limit.
            String range = String.Format("{0} : 0~{1}ppm", Res2Str("range"), measurementMaximum);
            ParameterSetupControllerValue(sender, "ppm", 410, 1, range, 0, measurementMaximum);
        }

        private void btnSetupRecordVOCUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // The VOC upper limit's minimum is read from index 0xD4 (212), the current value of
            // the VOC lower-limit address 412. The caption embeds that number, for example
            // "<range> : 5~100%LEL" when it is 5.
            double measurementMinimum = controller.recent_data[0xD4];
            String range = String.Format("{0} : {1}~100%LEL", Res2Str("range"), measurementMinimum);
            ParameterSetupControllerValue(sender, "%LEL", 413, 1, range, measurementMinimum, 100);
        }

        private void btnSetupRecordVOCLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // The VOC lower limit's maximum is read from index 0xD5 (213), the current value of
            // the VOC upper-limit address 413. This mirrors the NH3 pairing.
            double measurementMaximum = controller.recent_data[0xD5];
            String range = String.Format("{0} : 0~{1}%LEL", Res2Str("range"), measurementMaximum);
            ParameterSetupControllerValue(sender, "%LEL", 412, 1, range, 0, measurementMaximum);
        }

        private void btnSetupRecordIlluminationUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // The illumination upper limit's minimum is read from index 0xD6 (214), the current
            // value of the illumination lower-limit address 414. The fixed ceiling of 100 is
            // written both in the caption and in the argument.
            double measurementMinimum = controller.recent_data[0xD6];
            String range = String.Format("{0} : {1}~100lux", Res2Str("range"), measurementMinimum);
            ParameterSetupControllerValue(sender, "lux", 415, 1, range, measurementMinimum, 100);
        }

        private void btnSetupRecordIlluminationLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // The illumination lower limit's maximum is read from index 0xD7 (215), the current
            // value of address 415.
            double measurementMaximum = controller.recent_data[0xD7];
            String range = String.Format("{0} : 0~{1}lux", Res2Str("range"), measurementMaximum);
            ParameterSetupControllerValue(sender, "lux", 414, 1, range, 0, measurementMaximum);
        }
        #endregion

        #region 컨트롤러의 보정 값 설정
        /// <summary>
        /// The correction handlers pass signed offsets with symmetric bounds. Temperature and
        /// humidity use scale 10 with ±20.0, so one decimal place of offset can be expressed. The
        /// scale 1 entries further down allow whole units only.
        /// </summary>
        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            // The address is 320, and the humidity correction uses 321. The outdoor, exhaust and
            // mixed sensor corrections continue from 364 to 369.
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTempCorrection.Text, "℃", 320, 10, range, -20, 20);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -20.0~20.0%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%", 321, 10, range, -20, 20);
        }

        /// <summary>
        /// The outdoor temperature correction uses address 364, with the same ±20.0 °C bounds and
        /// scale 10 as the room temperature correction.
        /// </summary>
        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("oa_temper_cal"), txtSetupOutdoorTempCorrection.Text, "℃", 364, 10, range, -20, 20);
        }

        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -20.0~20.0%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("oa_humi_cal"), txtSetupOutdoorHumidCorrection.Text, "%", 365, 10, range, -20, 20);
        }

        /// <summary>
        /// The exhaust sensor corrections use 366 for temperature and 367 for humidity, with the
        /// same bounds as the other sensors.
        /// </summary>
        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ea_temper_cal"), txtSetupExhaustTempCorrection.Text, "℃", 366, 10, range, -20, 20);
        }

        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -20.0~20.0%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ea_humi_cal"), txtSetupExhaustHumidCorrection.Text, "%", 367, 10, range, -20, 20);
        }

        /// <summary>
        /// The mixed sensor corrections use 368 for temperature and 369 for humidity.
        /// </summary>
        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("mix_temp_cal"), txtSetupMixTempCorrection.Text, "℃", 368, 10, range, -20, 20);
        }

        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -20.0~20.0%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("mix_humi_cal"), txtSetupMixHumidCorrection.Text, "%", 369, 10, range, -20, 20);
        }

        /// <summary>
        /// The CO2 correction uses scale 1 with ±200 ppm bounds and writes address 375.
        /// </summary>
        private void btnSetupCO2Correction_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -200~200ppm", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("co2_cal"), txtSetupCO2Correction.Text, "ppm", 375, 1, range, -200, 200);
        }

        /// <summary>
        /// The monitoring corrections pass sender and use the overload that takes the clicked
        /// control, like the monitoring sensor enable handlers. Addresses 381 to 383 follow in
        /// order.
        /// </summary>
        private void btnSetupMonitoring1Correction_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -20~20ppm", Res2Str("range"));
            ParameterSetupControllerValue(sender, "ppm", 381, 1, range, -20, 20);
        }

        private void btnSetupMonitoring2Correction_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -20~20%LEL", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%LEL", 382, 1, range, -20, 20);
        }

        private void btnSetupMonitoring3Correction_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -200~200lux", Res2Str("range"));
            ParameterSetupControllerValue(sender, "lux", 383, 1, range, -4000, 4000);
        }

        /// <summary>
        /// The defrost temperature correction uses address 384 at scale 10 with the same ±20.0
        /// bounds as the other temperature corrections.
        /// </summary>
        private void btnSetupDefrostTemperCorrection_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("defrost_temper_cal"), txtSetupDefrostTemperCorrection.Text, "℃", 384, 10, range, -20, 20);
        }
        #endregion

        #region AO 설정
        /// <summary>
        /// The four AO output handlers build identical choice lists with codes 0 to 13, so any
        /// change to the choices has to be repeated in all four. Entry 11 is a fixed literal rather
        /// than a Res2Str lookup, so it is not localized.
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, Res2Str("oa_damper"));
            items.Add(6, Res2Str("ea_damper"));
            items.Add(7, Res2Str("ra_damper"));
            items.Add(8, Res2Str("sa_damper"));
            items.Add(9, Res2Str("co2_direct_prop"));
            items.Add(10, Res2Str("co2_inverse_prop"));
            items.Add(11, "CO₂REC");
            items.Add(12, Res2Str("co2_damper"));
            items.Add(13, Res2Str("fan_rate"));
            // The current selection passed to the helper is recent_data[0x85] (133), which pairs
            // with write address 333. The AO label is passed as a literal string.
            SetupControllerListValue("AO1", controller.recent_data[0x85], 333, true, items);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, Res2Str("oa_damper"));
            items.Add(6, Res2Str("ea_damper"));
            items.Add(7, Res2Str("ra_damper"));
            items.Add(8, Res2Str("sa_damper"));
            items.Add(9, Res2Str("co2_direct_prop"));
            items.Add(10, Res2Str("co2_inverse_prop"));
            items.Add(11, "CO₂REC");
            items.Add(12, Res2Str("co2_damper"));
            items.Add(13, Res2Str("fan_rate"));
            // AO2 reads its current value from 0x86 (134) and writes to 334.
            SetupControllerListValue("AO2", controller.recent_data[0x86], 334, true, items);
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, Res2Str("oa_damper"));
            items.Add(6, Res2Str("ea_damper"));
            items.Add(7, Res2Str("ra_damper"));
            items.Add(8, Res2Str("sa_damper"));
            items.Add(9, Res2Str("co2_direct_prop"));
            items.Add(10, Res2Str("co2_inverse_prop"));
            items.Add(11, "CO₂REC");
            items.Add(12, Res2Str("co2_damper"));
            items.Add(13, Res2Str("fan_rate"));
            // AO3 reads from 0x87 (135) and writes to 335.
            SetupControllerListValue("AO3", controller.recent_data[0x87], 335, true, items);
        }

        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, Res2Str("oa_damper"));
            items.Add(6, Res2Str("ea_damper"));
            items.Add(7, Res2Str("ra_damper"));
            items.Add(8, Res2Str("sa_damper"));
            items.Add(9, Res2Str("co2_direct_prop"));
            items.Add(10, Res2Str("co2_inverse_prop"));
            items.Add(11, "CO₂REC");
            items.Add(12, Res2Str("co2_damper"));
            items.Add(13, Res2Str("fan_rate"));
            // AO4 reads from 0x88 (136) and writes to 336.
            SetupControllerListValue("AO4", controller.recent_data[0x88], 336, true, items);
        }

        /// <summary>
        /// The AO corrections use whole-percent offsets, scale 1 and ±20, at addresses 337 to 340,
        /// one per output in order.
        /// </summary>
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -20~20%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ao1_cal"), txtSetupAO1Correction.Text, "%", 337, 1, range, -20, 20);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -20~20%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ao2_cal"), txtSetupAO2Correction.Text, "%", 338, 1, range, -20, 20);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -20~20%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ao3_cal"), txtSetupAO3Correction.Text, "%", 339, 1, range, -20, 20);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0} : -20~20%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ao4_cal"), txtSetupAO4Correction.Text, "%", 340, 1, range, -20, 20);
        }
        #endregion

        #region CO2 Fan Prop 제어 설정
        /// <summary>
        /// This handler uses SetupControllerValue rather than the Parameter variant. Its maximum is
        /// the current fan-rate maximum at index 0xD1 (209), the value behind address 409. The
        /// value is held in an int here, whereas the record-limit handlers use double.
        /// </summary>
        private void btnSetupCO2PropMin_Click(object sender, RoutedEventArgs e)
        {
            // If the controller reports a maximum of 80, the caption reads "<range> : 0~80%" and
            // 80 is passed as the upper bound.
            int measurementMaximum = controller.recent_data[0xD1];
            String range = String.Format("{0} : 0~{1}%", Res2Str("range"), measurementMaximum);
            SetupControllerValue(Res2Str("co2_fan_rate_min_run"), txtSetupCO2PropMin.Text, "%", 408, 1, range, 0, measurementMaximum);
        }

        private void btnSetupCO2PropMax_Click(object sender, RoutedEventArgs e)
        {
            // The maximum-rate handler takes its lower bound from index 0xD0 (208), the current
            // minimum-rate value at address 408. This closes the pairing in the other direction.
            int measurementMinimum = controller.recent_data[0xD0];
            String range = String.Format("{0} : {1}~100%", Res2Str("range"), measurementMinimum);
            SetupControllerValue(Res2Str("co2_fan_rate_max_run"), txtSetupCO2PropMax.Text, "%", 409, 1, range, measurementMinimum, 100);
        }
        #endregion

        #region 온습도와 CO2 센서 설정
        /// <summary>
        /// The sensor enable handlers offer two codes, 0 for unused and 1 for used. Each passes the
        /// current code read from recent_data so the dialog starts at the controller's present
        /// state. This one reads 0xA1 (161) and writes 361.
        /// </summary>
        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("enable_oa_sensor"), controller.recent_data[0xA1], 361, true, items);
        }

        /// <summary>
        /// The exhaust sensor enable reads 0xA2 (162) and writes 362.
        /// </summary>
        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("enable_ea_sensor"), controller.recent_data[0xA2], 362, true, items);
        }

        /// <summary>
        /// The mixed sensor enable reads 0xA3 (163) and writes 363.
        /// </summary>
        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("enable_mix_sensor"), controller.recent_data[0xA3], 363, true, items);
        }

        /// <summary>
        /// The CO2 sensor source uses different codes: 0 is the analog-input literal "AI" and 1 is
        /// the localized communication label. It reads 0xC5 (197) and writes 397.
        /// </summary>
        private void btnSetupCO2Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "AI");
            items.Add(1, Res2Str("comm"));
            SetupControllerListValue("CO₂", controller.recent_data[0xC5], 397, true, items);
        }

        /// <summary>
        /// The monitoring sensor enables pass sender in place of a label, use the same 0 and 1
        /// choices, and cover addresses 357 to 360 through indexes 0x9D to 0xA0.
        /// </summary>
        private void btnSetupMonitoring1Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[0x9D], 357, true, items);
        }

        private void btnSetupMonitoring2Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[0x9E], 358, true, items);
        }

        private void btnSetupMonitoring3Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[0x9F], 359, true, items);
        }

        private void btnSetupAI4Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[0xA0], 360, true, items);
        }

        /// <summary>
        /// The maximum for the analog CO2 lower limit is the current upper limit at index 0xB4
        /// (180), which pairs with address 380.
        /// </summary>
        private void btnAIRangeSetupCO2LowerLimit_Click(object sender, RoutedEventArgs e)
        {
            int measurementMaximum = controller.recent_data[0xB4];
            String range = String.Format("{0} : 0~{1}ppm", Res2Str("range"), measurementMaximum);
            ParameterSetupControllerValue(Res2Str("ai_sensor_co2_lower_limit"), txtAIRangeSetupCO2LowerLimit.Text, "ppm", 379, 1, range, 0, measurementMaximum);
        }

        private void btnAIRangeSetupCO2UpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // The minimum for the analog CO2 upper limit is the current lower limit at index 0xB3
            // (179), which pairs with address 379. The fixed ceiling is 10000 ppm.
            int measurementMinimum = controller.recent_data[0xB3];
            String range = String.Format("{0} : {1}~10000ppm", Res2Str("range"), measurementMinimum);
            ParameterSetupControllerValue(Res2Str("ai_sensor_co2_upper_limit"), txtAIRangeSetupCO2UpperLimit.Text, "ppm", 380, 1, range, measurementMinimum, 10000);
        }
        #endregion

        #region 스케줄 설정
        /// <summary>
        /// The schedule dialog is filled from recent_data: the overall enable, then each day's use
        /// flag, start index and end index. The check boxes are only ever set to true here. A day
        /// whose flag is 0 keeps whatever state the window starts with. The combo indexes are
        /// assigned straight from the stored numbers.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            ScheduleWndForHVAC wnd = new ScheduleWndForHVAC();

            if (controller.recent_data[0xAA] > 0)
                wnd.chkUseSchedule.IsChecked = true;

            if (controller.recent_data[0x5D] > 0)
                wnd.chkSundayUse.IsChecked = true;
            // The stored start and end values are used directly as SelectedIndex. The combo box
            // rows and the controller codes therefore have to line up one to one.
            wnd.cmbSundayStartTime.SelectedIndex = controller.recent_data[0x4F];
            wnd.cmbSundayEndTime.SelectedIndex = controller.recent_data[0x56];

            if (controller.recent_data[0x5E] > 0)
                wnd.chkMondayUse.IsChecked = true;
            wnd.cmbMondayStartTime.SelectedIndex = controller.recent_data[0x50];
            wnd.cmbMondayEndTime.SelectedIndex = controller.recent_data[0x57];

            if (controller.recent_data[0x5F] > 0)
                wnd.chkTuesdayUse.IsChecked = true;
            wnd.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[0x51];
            wnd.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[0x58];

            if (controller.recent_data[0x60] > 0)
                wnd.chkWednsdayUse.IsChecked = true;
            wnd.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[0x52];
            wnd.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[0x59];

            if (controller.recent_data[0x61] > 0)
                wnd.chkThursdayUse.IsChecked = true;
            wnd.cmbThursdayStartTime.SelectedIndex = controller.recent_data[0x53];
            wnd.cmbThursdayEndTime.SelectedIndex = controller.recent_data[0x5A];

            if (controller.recent_data[0x62] > 0)
                wnd.chkFridayUse.IsChecked = true;
            wnd.cmbFridayStartTime.SelectedIndex = controller.recent_data[0x54];
            wnd.cmbFridayEndTime.SelectedIndex = controller.recent_data[0x5B];

            if (controller.recent_data[0x63] > 0)
                wnd.chkSaturdayUse.IsChecked = true;
            wnd.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[0x55];
            wnd.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[0x5C];

            // A cancelled dialog returns before anything is checked or written.
            if (wnd.ShowDialog().Value == false)
                return;

            // Bit 0 of recent_data[0x34] is tested after the dialog closes. If it is set, the
            // user's edits are discarded with a message and no value is sent. For example, 0x05
            // has bit 0 set and blocks the writes, while 0x04 does not.
            int work_state_vent_on = controller.recent_data[0x34];
            bool isRunning = (work_state_vent_on & (1 << 0)) > 0;
            if (isRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"));
                return;
            }

            // The two-slot array is only scratch space reused between calls. Each value is passed
            // to SetValueForController before its slot is overwritten.
            ushort[] values = new ushort[2];

            {
                // The write order is fixed: the enable flag at 370, then start indexes at 279 to
                // 285, end indexes at 286 to 292, and use flags at 293 to 299. Each group runs
                // Sunday through Saturday, and every address is the matching recent_data index
                // plus 200.
                SetValueForController(370, wnd.chkUseSchedule.IsChecked.Value ? 1 : 0);

                values[0] = (ushort)wnd.cmbSundayStartTime.SelectedIndex;
                SetValueForController(279, values[0]);
                values[0] = (ushort)wnd.cmbMondayStartTime.SelectedIndex;
                SetValueForController(280, values[0]);
                values[0] = (ushort)wnd.cmbTuesdayStartTime.SelectedIndex;
                SetValueForController(281, values[0]);
                values[0] = (ushort)wnd.cmbWednsdayStartTime.SelectedIndex;
                SetValueForController(282, values[0]);
                values[0] = (ushort)wnd.cmbThursdayStartTime.SelectedIndex;
                SetValueForController(283, values[0]);
                values[0] = (ushort)wnd.cmbFridayStartTime.SelectedIndex;
                SetValueForController(284, values[0]);
                values[0] = (ushort)wnd.cmbSaturdayStartTime.SelectedIndex;
                SetValueForController(285, values[0]);

                // End indexes go to 286 to 292 in the same day order as the start indexes. The
                // Sunday end is read from 0x56 (86) when the dialog is filled.
                values[1] = (ushort)wnd.cmbSundayEndTime.SelectedIndex;
                SetValueForController(286, values[1]);
                values[1] = (ushort)wnd.cmbMondayEndTime.SelectedIndex;
                SetValueForController(287, values[1]);
                values[1] = (ushort)wnd.cmbTuesdayEndTime.SelectedIndex;
                SetValueForController(288, values[1]);
                values[1] = (ushort)wnd.cmbWednsdayEndTime.SelectedIndex;
                SetValueForController(289, values[1]);
                values[1] = (ushort)wnd.cmbThursdayEndTime.SelectedIndex;
                SetValueForController(290, values[1]);
                values[1] = (ushort)wnd.cmbFridayEndTime.SelectedIndex;
                SetValueForController(291, values[1]);
                values[1] = (ushort)wnd.cmbSaturdayEndTime.SelectedIndex;
                SetValueForController(292, values[1]);

                // The use flags are written as 1 or 0 in pairs. Sunday and Monday go to 293 and
                // 294, and so on through Saturday at 299.
                values[0] = wnd.chkSundayUse.IsChecked.Value ? (ushort)1 : (ushort)0;
                values[1] = wnd.chkMondayUse.IsChecked.Value ? (ushort)1 : (ushort)0;
                SetValueForController(293, values[0]);
                SetValueForController(294, values[1]);

                values[0] = wnd.chkTuesdayUse.IsChecked.Value ? (ushort)1 : (ushort)0;
                values[1] = wnd.chkWednsdayUse.IsChecked.Value ? (ushort)1 : (ushort)0;
                SetValueForController(295, values[0]);
                SetValueForController(296, values[1]);

                values[0] = wnd.chkThursdayUse.IsChecked.Value ? (ushort)1 : (ushort)0;
                values[1] = wnd.chkFridayUse.IsChecked.Value ? (ushort)1 : (ushort)0;
                SetValueForController(297, values[0]);
                SetValueForController(298, values[1]);

                values[0] = wnd.chkSaturdayUse.IsChecked.Value ? (ushort)1 : (ushort)0;
                // Only this last write passes the "changed_schedule" text. Any reordering should
                // keep it on the final call so it follows all the other day values.
                SetValueForController(299, values[0], Res2Str("changed_schedule"));
            }
        }
        #endregion
    }
}
