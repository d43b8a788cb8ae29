/*
 * Handles clicks on the controller setup buttons. Numeric handlers build a localized range text,
 * choose bounds, a scale factor and a setting number, and pass them with the entered text to one
 * of the base view's setup helpers. List handlers build a numbered list of choices instead.
 * Wherever a handler reads the current value of the setting it writes, the setting number equals
 * that controller.recent_data index plus 200, so 308 pairs with recent_data[108]. Some bounds are
 * read from recent_data at click time, so they follow the last data received. The handlers keep no
 * state beyond their locals.
 */
using System.Windows.Controls;
using System.Windows;
using System.Drawing.Imaging;
using System.Windows.Controls.Primitives;
using Microsoft.Win32;
using System.Xaml;

namespace XProtocol.DetailView
{
    public partial class DV_HVACCO2License_DDC470_V100 : BaseDetailView
    {
        #region Setup

        /// <summary>
        /// Heating alarm time is accepted from 1 to 250 seconds at scale 1. The value 0, one below
        /// the minimum, is offered under the "unused" label. The last argument tells the helper
        /// whether recent_data[108], the value behind setting 308, already holds that 0.
        /// </summary>
        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The text repeats the literal bounds 1 and 250 passed on the next line, so a change
            // to one must be made to the other or the prompt and the check will disagree.
            string msg = "{0} : 1~250{1}".sFormat(Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), this.txtSetupHeatingAlarm.Text, Res2Str("sec"), 308, 1, msg, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[108]==0);
        }
        /// <summary>
        /// Same pattern as the heating alarm: setting 309 pairs with recent_data[109], and 0 is the
        /// "unused" value.
        /// </summary>
        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            string msg = "{0} : 1~250{1}".sFormat(Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_alarm_time"), this.txtSetupHumidAlarm.Text, Res2Str("sec"), 309, 1, msg, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[109]==0);
        }
        /// <summary>
        /// Setting 310 pairs with recent_data[110]; range 1 to 250 seconds, with 0 as "unused".
        /// </summary>
        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            string msg = "{0} : 1~250{1}".sFormat(Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), this.txtSetupLeakAlarm.Text, Res2Str("sec"), 310, 1, msg, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[110]==0);
        }
        /// <summary>
        /// Setting 311 pairs with recent_data[111]; range 1 to 250 seconds, with 0 as "unused".
        /// </summary>
        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            string msg = "{0} : 1~250{1}".sFormat(Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm_time"), this.txtSetupDPAlarm.Text, Res2Str("sec"), 311, 1, msg, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[111]==0);
        }
        /// <summary>
        /// Uses the overload that takes the clicked button in place of a title and a text box, so
        /// which control is read depends on sender. The setting is 314 with recent_data[114],
        /// numbered after the halon and remote alarms below.
        /// </summary>
        private void btnSetupWaterLevel1Alarm_Click(object sender, RoutedEventArgs e)
        {
            string msg = "{0} : 1~250{1}".sFormat(Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 314, 1, msg, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[114] == 0);
        }
        /// <summary>
        /// Same overload as water level 1, for setting 315 and recent_data[115].
        /// </summary>
        private void btnSetupWaterLevel2Alarm_Click(object sender, RoutedEventArgs e)
        {
            string msg = "{0} : 1~250{1}".sFormat(Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 315, 1, msg, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[115] == 0);
        }
        /// <summary>
        /// Setting 312 pairs with recent_data[112]; range 1 to 250 seconds, with 0 as "unused".
        /// </summary>
        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            string msg = "{0} : 1~250{1}".sFormat(Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"), this.txtSetupHalonAlarm.Text, Res2Str("sec"), 312, 1, msg, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[112]==0);
        }
        /// <summary>
        /// Setting 313 pairs with recent_data[113]; range 1 to 250 seconds, with 0 as "unused".
        /// </summary>
        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            string msg = "{0} : 1~250{1}".sFormat(Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), this.txtSetupRemoteAlarm.Text, Res2Str("sec"), 313, 1, msg, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[113]==0);
        }
        /// <summary>
        /// Scale 10 goes with the one-decimal range text. The bounds -20 and 80 are given in
        /// display units. The "unused" value -201 lies just below -20 × 10 = -200 and is compared
        /// directly with recent_data[62], with no division by 10.
        /// </summary>
        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            string msg = "{0} : -20.0~80.0℃".sFormat(Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), this.txtSetupHighTempAlarm.Text, "℃", 262, 10, msg, -20, 80, true, -201, Res2Str("unused"), controller.recent_data[62] == -201);
        }
        /// <summary>
        /// Same scheme as the high temperature alarm for setting 263. The upper bound here is 90
        /// rather than 80, and -201 is compared with recent_data[63].
        /// </summary>
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            string msg = "{0} : -20.0~90.0℃".sFormat(Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), this.txtSetupLowTempAlarm.Text, "℃", 263, 10, msg, -20, 90, true, -201, Res2Str("unused"), controller.recent_data[63] == -201);
        }
        /// <summary>
        /// Humidity alarms use scale 10 over 0.0 to 100.0%. The "unused" value is -1, below the
        /// minimum of 0, and it is compared directly with recent_data[64].
        /// </summary>
        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            string msg = "{0} : 0.0~100.0%".sFormat(Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), this.txtSetupHighHumidAlarm.Text, "%", 264, 10, msg, 0, 100, true, -1, Res2Str("unused"), controller.recent_data[64] == -1);
        }
        /// <summary>
        /// Same scheme as the high humidity alarm: setting 265 with recent_data[65], and -1 as
        /// "unused".
        /// </summary>
        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            string msg = "{0} : 0.0~100.0%".sFormat(Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), this.txtSetuplowHumidAlarm.Text, "%", 265, 10, msg, 0, 100, true, -1, Res2Str("unused"), controller.recent_data[65] == -1);
        }
        /// <summary>
        /// Recording limits go through ParameterSetupControllerValue, which takes no "unused" value
        /// and no current-value flag. Both temperature limits use the fixed range -50.0 to 100.0℃
        /// at scale 10. Unlike the CO₂ limits further down, neither limit reads its partner to
        /// narrow the range.
        /// </summary>
        private void btnSetupRecordTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            string msg = "{0} : -50.0~100.0℃".sFormat(Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("record_temper_lower_limit"), this.txtSetupRecordTempLowerLimit.Text, "℃", 341, 10, msg, -50, 100);
        }
        /// <summary>
        /// The upper limit, setting 342, has the same fixed range as the lower limit; it is not
        /// bounded by the current lower limit.
        /// </summary>
        private void btnSetupRecordTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string msg = "{0} : -50.0~100.0℃".sFormat(Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("record_temper_upper_limit"), this.txtSetupRecordTempUpperLimit.Text, "℃", 342, 10, msg, -50, 100);
        }
        /// <summary>
        /// Humidity recording limits, settings 343 and 344, both use 0.0 to 100.0% at scale 10.
        /// </summary>
        private void btnSetupRecordHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            string msg = "{0} : 0.0~100.0%".sFormat(Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("record_humi_lower_limit"), this.txtSetupRecordHumidLowerLimit.Text, "%", 343, 10, msg, 0, 100);
        }
        /// <summary>
        /// Setting 344 has the same fixed range as setting 343.
        /// </summary>
        private void btnSetupRecordHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string msg = "{0} : 0.0~100.0%".sFormat(Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("record_humi_upper_limit"), this.txtSetupRecordHumidUpperLimit.Text, "%", 344, 10, msg, 0, 100);
        }
        /// <summary>
        /// Sensor corrections are offsets centred on zero, accepted from -20.0 to 20.0 at scale 10.
        /// The room sensor uses settings 320 and 321.
        /// </summary>
        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string msg = "{0} : -20.0~20.0℃".sFormat(Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("temper_cal"), this.txtSetupTempCorrection.Text, "℃", 320, 10, msg, -20, 20);
        }
        /// <summary>
        /// Humidity offset for the room sensor, setting 321, also -20.0 to 20.0 at scale 10.
        /// </summary>
        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string msg = "{0} : -20.0~20.0%".sFormat(Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("humi_cal"), this.txtSetupHumidCorrection.Text, "%", 321, 10, msg, -20, 20);
        }
        /// <summary>
        /// Outdoor, exhaust and mix offsets occupy settings 364 to 369 in temperature and humidity
        /// pairs.
        /// </summary>
        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string msg = "{0} : -20.0~20.0℃".sFormat(Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("oa_temper_cal"), this.txtSetupOutdoorTempCorrection.Text, "℃", 364, 10, msg, -20, 20);
        }
        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string msg = "{0} : -20.0~20.0%".sFormat(Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("oa_humi_cal"), this.txtSetupOutdoorHumidCorrection.Text, "%", 365, 10, msg, -20, 20);
        }
        /// <summary>
        /// Exhaust temperature offset, setting 366.
        /// </summary>
        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string msg = "{0} : -20.0~20.0℃".sFormat(Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ea_temper_cal"), this.txtSetupExhaustTempCorrection.Text, "℃", 366, 10, msg, -20, 20);
        }
        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string msg = "{0} : -20.0~20.0%".sFormat(Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ea_humi_cal"), this.txtSetupExhaustHumidCorrection.Text, "%", 367, 10, msg, -20, 20);
        }
        /// <summary>
        /// Mix temperature and humidity offsets are the last of the pairs, settings 368 and 369.
        /// </summary>
        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string msg = "{0} : -20.0~20.0℃".sFormat(Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("mix_temp_cal"), this.txtSetupMixTempCorrection.Text, "℃", 368, 10, msg, -20, 20);
        }
        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string msg = "{0} : -20.0~20.0%".sFormat(Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("mix_humi_cal"), this.txtSetupMixHumidCorrection.Text, "%", 369, 10, msg, -20, 20);
        }
        /// <summary>
        /// The CO₂ offset uses scale 1, so it is entered in whole ppm from -200 to 200, with no
        /// decimal in the text.
        /// </summary>
        private void btnSetupCO2Correction_Click(object sender, RoutedEventArgs e)
        {
            string msg = "{0} : -200~200ppm".sFormat(Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("co2_cal"), this.txtSetupCO2Correction.Text, "ppm", 375, 1, msg, -200, 200);
        }
        /// <summary>
        /// The monitoring sensor offsets use settings 381 to 383 and the defrost sensor offset uses
        /// 384, all at -20.0 to 20.0℃.
        /// </summary>
        private void btnSetupMonitoring1Correction_Click(object sender, RoutedEventArgs e)
        {
            string msg = "{0} : -20.0~20.0℃".sFormat(Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("monitoring_temper1_cal"), this.txtSetupMonitoring1Correction.Text, "℃", 381, 10, msg,-20, 20);
        }
        private void btnSetupMonitoring2Correction_Click(object sender, RoutedEventArgs e)
        {
            string msg = "{0} : -20.0~20.0℃".sFormat(Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("monitoring_temper2_cal"), this.txtSetupMonitoring2Correction.Text, "℃", 382, 10, msg, -20, 20);
        }
        private void btnSetupMonitoring3Correction_Click(object sender, RoutedEventArgs e)
        {
            string msg = "{0} : -20.0~20.0℃".sFormat(Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("monitoring_temper3_cal"), this.txtSetupMonitoring3Correction.Text, "℃", 383, 10, msg, -20, 20);
        }
        /// <summary>
        /// Defrost sensor offset, setting 384, with the same range as the monitoring sensors.
        /// </summary>
        private void btnSetupDefrostTemperCorrection_Click(object sender, RoutedEventArgs e)
        {
            string msg = "{0} : -20.0~20.0℃".sFormat(Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("defrost_temper_cal"), this.txtSetupDefrostTemperCorrection.Text, "℃", 384, 10, msg, -20, 20);
        }
        /// <summary>
        /// Chooses what analog output 1 drives from 14 choices keyed 0 to 13. The key is passed
        /// along with recent_data[133] as the current value and setting 333.
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            // The list is rebuilt on every click and is the same in all four AO handlers. Adding
            // or renumbering a choice must be repeated in each handler to keep the outputs
            // consistent.
            SetupWindows.ListValueItems SetupItems = new SetupWindows.ListValueItems();
            SetupItems.Add(0, Res2Str("cooling"));
            SetupItems.Add(1, Res2Str("heating"));
            SetupItems.Add(2, Res2Str("humidify"));
            SetupItems.Add(3, Res2Str("temper"));
            SetupItems.Add(4, Res2Str("humi"));
            SetupItems.Add(5, Res2Str("oa_damper"));
            SetupItems.Add(6, Res2Str("ea_damper"));
            SetupItems.Add(7, Res2Str("ra_damper"));
            SetupItems.Add(8, Res2Str("sa_damper"));
            SetupItems.Add(9, Res2Str("co2_direct_prop"));
            SetupItems.Add(10, Res2Str("co2_inverse_prop"));
            // Key 11 uses a fixed label instead of a resource string, so it shows the same text in
            // every language.
            SetupItems.Add(11, "CO₂REC");
            SetupItems.Add(12, Res2Str("co2_damper"));
            SetupItems.Add(13, Res2Str("fan_rate"));
            SetupControllerListValue("AO1", controller.recent_data[133], 333, true, SetupItems);
        }
        /// <summary>
        /// AO2 uses recent_data[134] and setting 334.
        /// </summary>
        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems SetupItems = new SetupWindows.ListValueItems();
            SetupItems.Add(0, Res2Str("cooling"));
            SetupItems.Add(1, Res2Str("heating"));
            SetupItems.Add(2, Res2Str("humidify"));
            SetupItems.Add(3, Res2Str("temper"));
            SetupItems.Add(4, Res2Str("humi"));
            SetupItems.Add(5, Res2Str("oa_damper"));
            SetupItems.Add(6, Res2Str("ea_damper"));
            SetupItems.Add(7, Res2Str("ra_damper"));
            SetupItems.Add(8, Res2Str("sa_damper"));
            SetupItems.Add(9, Res2Str("co2_direct_prop"));
            SetupItems.Add(10, Res2Str("co2_inverse_prop"));
            SetupItems.Add(11, "CO₂REC");
            SetupItems.Add(12, Res2Str("co2_damper"));
            SetupItems.Add(13, Res2Str("fan_rate"));
            SetupControllerListValue("AO2", controller.recent_data[134], 334, true, SetupItems);
        }
        /// <summary>
        /// AO3 uses recent_data[135] and setting 335.
        /// </summary>
        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems SetupItems = new SetupWindows.ListValueItems();
            SetupItems.Add(0, Res2Str("cooling"));
            SetupItems.Add(1, Res2Str("heating"));
            SetupItems.Add(2, Res2Str("humidify"));
            SetupItems.Add(3, Res2Str("temper"));
            SetupItems.Add(4, Res2Str("humi"));
            SetupItems.Add(5, Res2Str("oa_damper"));
            SetupItems.Add(6, Res2Str("ea_damper"));
            SetupItems.Add(7, Res2Str("ra_damper"));
            SetupItems.Add(8, Res2Str("sa_damper"));
            SetupItems.Add(9, Res2Str("co2_direct_prop"));
            SetupItems.Add(10, Res2Str("co2_inverse_prop"));
            SetupItems.Add(11, "CO₂REC");
            SetupItems.Add(12, Res2Str("co2_damper"));
            SetupItems.Add(13, Res2Str("fan_rate"));
            SetupControllerListValue("AO3", controller.recent_data[135], 335, true, SetupItems);
        }
        /// <summary>
        /// AO4 uses recent_data[136] and setting 336.
        /// </summary>
        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems SetupItems = new SetupWindows.ListValueItems();
            SetupItems.Add(0, Res2Str("cooling"));
            SetupItems.Add(1, Res2Str("heating"));
            SetupItems.Add(2, Res2Str("humidify"));
            SetupItems.Add(3, Res2Str("temper"));
            SetupItems.Add(4, Res2Str("humi"));
            SetupItems.Add(5, Res2Str("oa_damper"));
            SetupItems.Add(6, Res2Str("ea_damper"));
            SetupItems.Add(7, Res2Str("ra_damper"));
            SetupItems.Add(8, Res2Str("sa_damper"));
            SetupItems.Add(9, Res2Str("co2_direct_prop"));
            SetupItems.Add(10, Res2Str("co2_inverse_prop"));
            SetupItems.Add(11, "CO₂REC");
            SetupItems.Add(12, Res2Str("co2_damper"));
            SetupItems.Add(13, Res2Str("fan_rate"));
            SetupControllerListValue("AO4", controller.recent_data[136], 336, true, SetupItems);
        }
        /// <summary>
        /// Output offsets come right after the output selections at settings 337 to 340. They use
        /// scale 1, so whole percent from -20 to 20.
        /// </summary>
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            string msg = "{0} : -20~20%".sFormat(Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ao1_cal"), this.txtSetupAO1Correction.Text, "%", 337, 1, msg, -20, 20);
        }
        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            string msg = "{0} : -20~20%".sFormat(Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ao2_cal"), this.txtSetupAO2Correction.Text, "%", 338, 1, msg, -20, 20);
        }
        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            string msg = "{0} : -20~20%".sFormat(Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ao3_cal"), this.txtSetupAO3Correction.Text, "%", 339, 1, msg, -20, 20);
        }
        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            string msg = "{0} : -20~20%".sFormat(Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ao4_cal"), this.txtSetupAO4Correction.Text, "%", 340, 1, msg, -20, 20);
        }
        /// <summary>
        /// The minimum fan rate cannot exceed the current maximum. Its upper bound is
        /// recent_data[209], the value behind setting 409 that the next handler writes. For
        /// example, if recent_data[209] is 80, the text reads "0~80%" and the accepted range is 0
        /// to 80.
        /// </summary>
        private void btnSetupCO2PropMin_Click(object sender, RoutedEventArgs e)
        {
            // The bound is read at click time, so it reflects the last received data rather than a
            // maximum edited since then.
            int upper_limit = controller.recent_data[209];
            string msg = "{0} : 0~{1}%".sFormat(Res2Str("range"), upper_limit);
            SetupControllerValue(Res2Str("co2_fan_rate_min_run"), this.txtSetupCO2PropMin.Text, "%", 408, 1, msg, 0, upper_limit);
        }
        /// <summary>
        /// Mirror of the minimum handler: the lower bound is recent_data[208], the value behind
        /// setting 408. With recent_data[208] at 30, the range is 30 to 100%.
        /// </summary>
        private void btnSetupCO2PropMax_Click(object sender, RoutedEventArgs e)
        {
            int lower_limit = controller.recent_data[208];
            string msg = "{0} : {1}~100%".sFormat(Res2Str("range"), lower_limit);
            SetupControllerValue(Res2Str("co2_fan_rate_max_run"), this.txtSetupCO2PropMax.Text, "%", 409, 1, msg, lower_limit, 100);
        }
        /// <summary>
        /// Sensor enable lists map 0 to unused and 1 to used. The outdoor sensor pairs
        /// recent_data[161] with setting 361.
        /// </summary>
        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems SetupItems = new SetupWindows.ListValueItems();
            SetupItems.Add(0, Res2Str("unused"));
            SetupItems.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("enable_oa_sensor"), controller.recent_data[161], 361, true, SetupItems);
        }
        /// <summary>
        /// Exhaust sensor enable: recent_data[162] with setting 362.
        /// </summary>
        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems SetupItems = new SetupWindows.ListValueItems();
            SetupItems.Add(0, Res2Str("unused"));
            SetupItems.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("enable_ea_sensor"), controller.recent_data[162], 362, true, SetupItems);
        }
        /// <summary>
        /// Mix sensor enable: recent_data[163] with setting 363.
        /// </summary>
        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems SetupItems = new SetupWindows.ListValueItems();
            SetupItems.Add(0, Res2Str("unused"));
            SetupItems.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("enable_mix_sensor"), controller.recent_data[163], 363, true, SetupItems);
        }
        /// <summary>
        /// Selects the CO₂ source: key 0 is the analog input, labelled with fixed text, and key 1
        /// is communication. It pairs recent_data[197] with setting 397.
        /// </summary>
        private void btnSetupCO2Sensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems SetupItems = new SetupWindows.ListValueItems();
            SetupItems.Add(0, "AI");
            SetupItems.Add(1, Res2Str("comm"));
            SetupControllerListValue("CO₂", controller.recent_data[197], 397, true, SetupItems);
        }
        /// <summary>
        /// The monitoring sensor enables use settings 357 to 359, paired with recent_data[157] to
        /// recent_data[159].
        /// </summary>
        private void btnSetupMonitoring1Sensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems SetupItems = new SetupWindows.ListValueItems();
            SetupItems.Add(0, Res2Str("unused"));
            SetupItems.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("enable_monitoring_temper1"), controller.recent_data[157], 357, true, SetupItems);
        }
        private void btnSetupMonitoring2Sensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems SetupItems = new SetupWindows.ListValueItems();
            SetupItems.Add(0, Res2Str("unused"));
            SetupItems.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("enable_monitoring_temper2"), controller.recent_data[158], 358, true, SetupItems);
        }
        private void btnSetupMonitoring3Sensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems SetupItems = new SetupWindows.ListValueItems();
            SetupItems.Add(0, Res2Str("unused"));
            SetupItems.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("enable_monitoring_temper3"), controller.recent_data[159], 359, true, SetupItems);
        }
        /// <summary>
        /// Despite its button name, this handler edits the defrost sensor enable at setting 360,
        /// with recent_data[160].
        /// </summary>
        private void btnSetupAI4Sensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems SetupItems = new SetupWindows.ListValueItems();
            SetupItems.Add(0, Res2Str("unused"));
            SetupItems.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("enable_defrost_temper_sensor"), controller.recent_data[160], 360, true, SetupItems);
        }
        /// <summary>
        /// The lower end of the CO₂ analog input range is capped by the current upper end,
        /// recent_data[180], the value behind setting 380. If that value is 2000, the range offered
        /// is 0 to 2000 ppm.
        /// </summary>
        private void btnAIRangeSetupCO2LowerLimit_Click(object sender, RoutedEventArgs e)
        {
            int upper_limit = controller.recent_data[180];
            string msg = "{0} : 0~{1}ppm".sFormat(Res2Str("range"), upper_limit);
            ParameterSetupControllerValue(Res2Str("ai_sensor_co2_lower_limit"), this.txtAIRangeSetupCO2LowerLimit.Text, "ppm", 379, 1, msg , 0, upper_limit);
        }
        /// <summary>
        /// The upper end starts at the current lower end, recent_data[179], which is behind setting
        /// 379. With 400 there, the range is 400 to 10000 ppm.
        /// </summary>
        private void btnAIRangeSetupCO2UpperLimit_Click(object sender, RoutedEventArgs e)
        {
            int lower_limit = controller.recent_data[179];
            string msg = "{0} : {1}~10000ppm".sFormat(Res2Str("range"), lower_limit);
            ParameterSetupControllerValue(Res2Str("ai_sensor_co2_upper_limit"), this.txtAIRangeSetupCO2UpperLimit.Text, "ppm", 380, 1, msg, lower_limit, 10000);
        }
        #endregion

    }
}
