/*
 * Handles the setup buttons of a detail view for an HVAC controller with CO₂ control. Each click
 * handler builds a localized range hint, then passes a label, the current text or reading, a unit,
 * a write address, a scale and limits to setup helpers inherited from the base class. A value
 * written at address N is read back from controller.recent_data[N - 200]; RefreshSchedule uses the
 * same offset. Some limits come from live readings, so one setting's range is capped by its
 * partner's current value. The schedule dialog shares the scheduleWndModel field with
 * RefreshSchedule, and its per-step events come back to handlers that work out each step's
 * address.
 */
using System.Windows;
using System.Windows.Controls;
using HVACControlLibrary;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using Common;
using Util;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    public partial class DV_TORVALOR_HVACCO2License_DDC470_V105 : BaseDetailView
    {
        /// <summary>
        /// Sets the DP alarm delay at address 311, using the text box's current contents as the
        /// starting value.
        /// </summary>
        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The hint is built from localized words, so only the numbers 1~250 are fixed here;
            // they must match the min and max passed below.
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            // Address 311 is mirrored at recent_data[111], 311 minus 200. The last argument is
            // true when that reading equals 0, the value passed with the "unused" label. The 1~250
            // range does not include 0, so it cannot be mistaken for a real delay.
            SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm_time"), txtSetupDPAlarm.Text, Res2Str("sec"),
                311, 1.0, range, 1.0, 250.0,
                true, 0,
                Res2Str("unused"), controller.recent_data[111] == 0);
        }

        /// <summary>
        /// Same as the DP alarm handler, but uses the overload that takes the sender in place of a
        /// label and text.
        /// </summary>
        private void btnSetupWaterLevel1Alarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            // Address 314 pairs with recent_data[114], and 0 is again the "unused" value.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                314, 1.0, range, 1.0, 250.0,
                true, 0,
                Res2Str("unused"), controller.recent_data[114] == 0);
        }

        /// <summary>
        /// Second water level alarm, at address 315 and reading 115, otherwise the same as the
        /// first.
        /// </summary>
        private void btnSetupWaterLevel2Alarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                315, 1.0, range, 1.0, 250.0,
                true, 0,
                Res2Str("unused"), controller.recent_data[115] == 0);
        }

        /// <summary>
        /// Halon alarm delay at address 312, read back from recent_data[112].
        /// </summary>
        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"), txtSetupHalonAlarm.Text, Res2Str("sec"),
                312, 1.0, range, 1.0, 250.0,
                true, 0,
                Res2Str("unused"), controller.recent_data[112] == 0);
        }

        /// <summary>
        /// Remote alarm delay at address 313, read back from recent_data[113].
        /// </summary>
        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupRemoteAlarm.Text, Res2Str("sec"),
                313, 1.0, range, 1.0, 250.0,
                true, 0,
                Res2Str("unused"), controller.recent_data[113] == 0);
        }

        /// <summary>
        /// Temperature alarms use scale 10.0, which matches the tenths format RefreshSchedule
        /// applies when it multiplies raw values by 0.1. An entry of 30.5℃ therefore corresponds to
        /// a raw 305.
        /// </summary>
        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The hint allows -20.0~80.0℃ for the high alarm, while the low alarm below allows
            // -20.0~90.0℃; each hint matches its own min and max arguments.
            string range = string.Format("{0} : {1}", Res2Str("range"), "-20.0~80.0℃");

            // Here the "unused" value is -201, compared with the raw reading at recent_data[62],
            // which mirrors address 262.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTempAlarm.Text, "℃",
                262, 10.0, range, -20.0, 80.0,
                true, -201,
                Res2Str("unused"), controller.recent_data[62] == -201);
        }

        /// <summary>
        /// Low temperature alarm at address 263, read back from recent_data[63], with -201 as its
        /// "unused" value.
        /// </summary>
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : {1}", Res2Str("range"), "-20.0~90.0℃");

            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTempAlarm.Text, "℃",
                263, 10.0, range, -20.0, 90.0,
                true, -201,
                Res2Str("unused"), controller.recent_data[63] == -201);
        }


        /// <summary>
        /// Humidity alarms use scale 10.0 and -1 as the "unused" value, compared against
        /// recent_data[64] for address 264.
        /// </summary>
        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : {1}", Res2Str("range"), "0.0~100.0%");

            // The raw reading is compared with -1 directly, so the test does not depend on the
            // scale.
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtSetupHighHumidAlarm.Text, "%",
                264, 10.0, range, 0.0, 100.0,
                true, -1,
                Res2Str("unused"), controller.recent_data[64] == -1);
        }


        /// <summary>
        /// Low humidity alarm at address 265, read back from recent_data[65].
        /// </summary>
        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : {1}", Res2Str("range"), "0.0~100.0%");

            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtSetuplowHumidAlarm.Text, "%",
                265, 10.0, range, 0.0, 100.0,
                true, -1,
                Res2Str("unused"), controller.recent_data[65] == -1);
        }


        /// <summary>
        /// The compressor restart delay allows up to 600 seconds, unlike the 250-second alarm
        /// delays. It is written to 316 and read back from recent_data[116].
        /// </summary>
        private void btnSetupCompRestartDealy_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~600{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("comp_restart_delay_time"), txtSetupCompRestartDelay.Text, Res2Str("sec"),
                316, 1.0, range, 1.0, 600.0,
                true, 0,
                Res2Str("unused"), controller.recent_data[116] == 0);
        }


        /// <summary>
        /// Recording limits and sensor corrections go through ParameterSetupControllerValue, which
        /// takes no "unused" value or flag, only a label, text, unit, address, scale, hint and
        /// range.
        /// </summary>
        private void btnSetupRecordTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : {1}", Res2Str("range"), "-50.0~100.0℃");
            // The lower recording limit (341) and the upper limit (342) share the same fixed
            // -50.0~100.0℃ range. Neither handler checks one limit against the other.
            ParameterSetupControllerValue(Res2Str("record_temper_lower_limit"), txtSetupRecordTempLowerLimit.Text,
                "℃", 341, 10.0, range, -50.0, 100.0);
        }

        private void btnSetupRecordTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : {1}", Res2Str("range"), "-50.0~100.0℃");
            ParameterSetupControllerValue(Res2Str("record_temper_upper_limit"), txtSetupRecordTempUpperLimit.Text,
                "℃", 342, 10.0, range, -50.0, 100.0);
        }

        /// <summary>
        /// Humidity recording limits at 343 and 344 use scale 10.0 over 0.0~100.0%.
        /// </summary>
        private void btnSetupRecordHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : {1}", Res2Str("range"), "0.0~100.0%");
            ParameterSetupControllerValue(Res2Str("record_humi_lower_limit"), txtSetupRecordHumidLowerLimit.Text,
                "%", 343, 10.0, range, 0.0, 100.0);
        }

        private void btnSetupRecordHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : {1}", Res2Str("range"), "0.0~100.0%");
            ParameterSetupControllerValue(Res2Str("record_humi_upper_limit"), txtSetupRecordHumidUpperLimit.Text,
                "%", 344, 10.0, range, 0.0, 100.0);
        }

        /// <summary>
        /// Each temperature or humidity correction allows ±20.0 at scale 10.0, so the raw values
        /// sent lie between -200 and 200.
        /// </summary>
        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : {1}", Res2Str("range"), "-20.0~20.0℃");
            // Room temperature correction at address 320; humidity follows at 321.
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTempCorrection.Text,
                "℃", 320, 10.0, range, -20.0, 20.0);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : {1}", Res2Str("range"), "-20.0~20.0%");
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text,
                "%", 321, 10.0, range, -20.0, 20.0);
        }

        /// <summary>
        /// Correction addresses for the outdoor, exhaust and mixed sensors run in pairs from 364 to
        /// 369: temperature first, then humidity.
        /// </summary>
        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : {1}", Res2Str("range"), "-20.0~20.0℃");
            ParameterSetupControllerValue(Res2Str("oa_temper_cal"), txtSetupOutdoorTempCorrection.Text,
                "℃", 364, 10.0, range, -20.0, 20.0);
        }

        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : {1}", Res2Str("range"), "-20.0~20.0%");
            ParameterSetupControllerValue(Res2Str("oa_humi_cal"), txtSetupOutdoorHumidCorrection.Text,
                "%", 365, 10.0, range, -20.0, 20.0);
        }

        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : {1}", Res2Str("range"), "-20.0~20.0℃");
            ParameterSetupControllerValue(Res2Str("ea_temper_cal"), txtSetupExhaustTempCorrection.Text,
                "℃", 366, 10.0, range, -20.0, 20.0);
        }

        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : {1}", Res2Str("range"), "-20.0~20.0%");
            ParameterSetupControllerValue(Res2Str("ea_humi_cal"), txtSetupExhaustHumidCorrection.Text,
                "%", 367, 10.0, range, -20.0, 20.0);
        }

        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : {1}", Res2Str("range"), "-20.0~20.0℃");
            ParameterSetupControllerValue(Res2Str("mix_temp_cal"), txtSetupMixTempCorrection.Text,
                "℃", 368, 10.0, range, -20.0, 20.0);
        }

        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : {1}", Res2Str("range"), "-20.0~20.0%");
            ParameterSetupControllerValue(Res2Str("mix_humi_cal"), txtSetupMixHumidCorrection.Text,
                "%", 369, 10.0, range, -20.0, 20.0);
        }

        /// <summary>
        /// The CO₂ correction works in whole ppm, so its scale is 1.0 rather than 10.0.
        /// </summary>
        private void btnSetupCO2Correction_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : {1}", Res2Str("range"), "-200~200ppm");
            // Written to address 375; the monitoring and defrost corrections follow at 376 to 379.
            ParameterSetupControllerValue(Res2Str("co2_cal"), txtSetupCO2Correction.Text,
                "ppm", 375, 1.0, range, -200.0, 200.0);
        }

        /// <summary>
        /// The label keys are shifted by one against the handler names: Monitoring1 uses the
        /// control temperature label, Monitoring2 uses monitoring temperature 1, and Monitoring3
        /// uses monitoring temperature 2. The same shift appears in the sensor enable handlers.
        /// </summary>
        private void btnSetupMonitoring1Correction_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : {1}", Res2Str("range"), "-20.0~20.0℃");
            ParameterSetupControllerValue(Res2Str("control_temper_cal"), txtSetupMonitoring1Correction.Text,
                "℃", 376, 10.0, range, -20.0, 20.0);
        }

        private void btnSetupMonitoring2Correction_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : {1}", Res2Str("range"), "-20.0~20.0℃");
            ParameterSetupControllerValue(Res2Str("monitoring_temper1_cal"), txtSetupMonitoring2Correction.Text,
                "℃", 377, 10.0, range, -20.0, 20.0);
        }

        private void btnSetupMonitoring3Correction_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : {1}", Res2Str("range"), "-20.0~20.0℃");
            ParameterSetupControllerValue(Res2Str("monitoring_temper2_cal"), txtSetupMonitoring3Correction.Text,
                "℃", 378, 10.0, range, -20.0, 20.0);
        }

        private void btnSetupDefrostTemperCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : {1}", Res2Str("range"), "-20.0~20.0℃");
            ParameterSetupControllerValue(Res2Str("defrost_temper_cal"), txtSetupDefrostTemperCorrection.Text,
                "℃", 379, 10.0, range, -20.0, 20.0);
        }

        /// <summary>
        /// The four analog output handlers build the same 14-entry list and differ only in the
        /// title, the reading and the address.
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            // Each list key is the code stored in the controller, and each text is what the user
            // sees. The codes run 0 to 13 with no gaps.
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
            // Entry 11 is a fixed, unlocalized label, unlike its neighbours.
            items.Add(11, "CO₂REC");
            items.Add(12, Res2Str("co2_damper"));
            items.Add(13, Res2Str("fan_rate"));

            // The current selection is read from recent_data[133] and written to 333; AO2 to AO4
            // use 134/334 through 136/336.
            SetupControllerListValue("AO1", controller.recent_data[133], 333, true, items);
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

            SetupControllerListValue("AO2", controller.recent_data[134], 334, true, items);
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

            SetupControllerListValue("AO3", controller.recent_data[135], 335, true, items);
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

            SetupControllerListValue("AO4", controller.recent_data[136], 336, true, items);
        }

        /// <summary>
        /// The analog output corrections are whole percentages at scale 1.0, within ±20, at
        /// addresses 337 to 340.
        /// </summary>
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : {1}", Res2Str("range"), "-20~20%");
            ParameterSetupControllerValue(Res2Str("ao1_cal"), txtSetupAO1Correction.Text,
                "%", 337, 1.0, range, -20.0, 20.0);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : {1}", Res2Str("range"), "-20~20%");
            ParameterSetupControllerValue(Res2Str("ao2_cal"), txtSetupAO2Correction.Text,
                "%", 338, 1.0, range, -20.0, 20.0);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : {1}", Res2Str("range"), "-20~20%");
            ParameterSetupControllerValue(Res2Str("ao3_cal"), txtSetupAO3Correction.Text,
                "%", 339, 1.0, range, -20.0, 20.0);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : {1}", Res2Str("range"), "-20~20%");
            ParameterSetupControllerValue(Res2Str("ao4_cal"), txtSetupAO4Correction.Text,
                "%", 340, 1.0, range, -20.0, 20.0);
        }

        /// <summary>
        /// The upper bound of this range comes from a live reading, so the allowed span changes
        /// with the controller's current state.
        /// </summary>
        private void btnSetupCO2PropMin_Click(object sender, RoutedEventArgs e)
        {
            // recent_data[93] mirrors address 293, which the handler below writes as the CO₂
            // maximum fan rate. The variable named minvalue therefore holds the current maximum.
            int minvalue = controller.recent_data[93];

            // With a current maximum of 80, the hint reads "0~80%" and the minimum cannot be
            // entered above 80.
            string range = string.Format("{0} : 0~{1}%", Res2Str("range"), minvalue);

            ParameterSetupControllerValue(Res2Str("co2_fan_rate_min_run"), txtSetupCO2PropMin.Text,
                "%", 292, 1, range, 0, minvalue);
        }

        /// <summary>
        /// Mirrors the handler above: the maximum's lower bound is the current minimum.
        /// </summary>
        private void btnSetupCO2PropMax_Click(object sender, RoutedEventArgs e)
        {
            // recent_data[92] mirrors address 292, the minimum set above, despite the variable
            // name maxvalue. With a minimum of 30, the range becomes 30~100%.
            int maxvalue = controller.recent_data[92];

            string range = string.Format("{0} : {1}~100%", Res2Str("range"), maxvalue);

            ParameterSetupControllerValue(Res2Str("co2_fan_rate_max_run"), txtSetupCO2PropMax.Text,
                "%", 293, 1, range, maxvalue, 100);
        }

        /// <summary>
        /// Sensor enable switches are two-entry lists in which 0 is unused and 1 is used. The
        /// outdoor, exhaust and mixed switches sit at 361 to 363.
        /// </summary>
        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // The selection starts from recent_data[161], the mirror of address 361.
            SetupControllerListValue(Res2Str("enable_oa_sensor"), controller.recent_data[161], 361, true, items);
        }

        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("enable_ea_sensor"), controller.recent_data[162], 362, true, items);
        }

        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("enable_mix_sensor"), controller.recent_data[163], 363, true, items);
        }

        /// <summary>
        /// Selects where the CO₂ value comes from: code 0 is "AI", and code 1 is the localized
        /// communication label.
        /// </summary>
        private void btnSetupCO2Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, "AI");
            items.Add(1, Res2Str("comm"));

            // Read back from recent_data[197] and written to 397.
            SetupControllerListValue("CO₂", controller.recent_data[197], 397, true, items);
        }

        /// <summary>
        /// The three monitoring switches occupy 357 to 359, and the defrost sensor switch below
        /// uses 360, just before the 361 to 363 block.
        /// </summary>
        private void btnSetupMonitoring1Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("control_temper"), controller.recent_data[157], 357, true, items);
        }

        private void btnSetupMonitoring2Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("enable_monitoring_temper1"), controller.recent_data[158], 358, true, items);
        }

        private void btnSetupMonitoring3Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("enable_monitoring_temper2"), controller.recent_data[159], 359, true, items);
        }

        private void btnSetupAI4Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("enable_defrost_temper_sensor"), controller.recent_data[160], 360, true, items);
        }

        /// <summary>
        /// The two CO₂ analog-input scaling limits bound each other through their live readings,
        /// just as the fan rate pair does.
        /// </summary>
        private void btnAIRangeSetupCO2LowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // recent_data[181] mirrors address 381, the upper limit written below. With an upper
            // limit of 2000, the lower limit's range is 0~2000ppm.
            int maxvalue = controller.recent_data[181];

            string range = string.Format("{0} : 0~{1}ppm", Res2Str("range"), maxvalue);

            ParameterSetupControllerValue(Res2Str("ai_sensor_co2_lower_limit"), txtAIRangeSetupCO2LowerLimit.Text, "ppm", 380, 1, range, 0, maxvalue);
        }

        /// <summary>
        /// The upper limit can go no lower than the current lower limit and no higher than
        /// 10000ppm.
        /// </summary>
        private void btnAIRangeSetupCO2UpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // recent_data[180] mirrors address 380, the lower limit. With a lower limit of 400,
            // the range shown is 400~10000ppm.
            int minvalue = controller.recent_data[180];

            string range = string.Format("{0} : {1}~10000ppm", Res2Str("range"), minvalue);

            ParameterSetupControllerValue(Res2Str("ai_sensor_co2_upper_limit"), txtAIRangeSetupCO2UpperLimit.Text, "ppm", 381, 1, range, minvalue, 10000);
        }

        /// <summary>
        /// The humidifier type list has codes 0 to 4, with code 0 meaning unused. It is written to
        /// 294 and read back from recent_data[94].
        /// </summary>
        private void btnSetupHumidifierType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("electrode"));
            items.Add(2, Res2Str("heat_type"));
            items.Add(3, Res2Str("direct_prop"));
            items.Add(4, Res2Str("inverse_prop"));

            // Passing the sender selects the overload that takes its title from the clicked button
            // rather than from a string argument.
            SetupControllerListValue(sender, controller.recent_data[94], 294, true, items);
        }

        /// <summary>
        /// The supply voltage is stored as a code from 0 to 4, not as a number of volts: code 2,
        /// for example, selects the 440V entry.
        /// </summary>
        private void btnSetupElectrodeVolt_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, "220V");
            items.Add(1, "380V");
            items.Add(2, "440V");
            items.Add(3, "460V");
            items.Add(4, "480V");

            // Read back from recent_data[95] and written to 295.
            SetupControllerListValue(sender, controller.recent_data[95], 295, true, items);
        }

        /// <summary>
        /// The electrode humidifier capacity is a whole number of kilograms at scale 1.0, from 2 to
        /// 45, at address 296.
        /// </summary>
        private void btnSetupElectrodeCapacity_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 2~45kg", Res2Str("range"));
            ParameterSetupControllerValue(sender, "kg", 296, 1.0, range, 2.0, 45);
        }

        /// <summary>
        /// The drain count is limited to 7 to 15 and written to 297. The unit and the hint share
        /// the localized "count" word.
        /// </summary>
        private void btnSetupElectrodeDranCount_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : {1}", Res2Str("range"), "7~15" + Res2Str("count"));
            ParameterSetupControllerValue(sender, Res2Str("count"), 297, 1.0, range, 7.0, 15);
        }


        /// <summary>
        /// The humidifier output mode is either continuous (0) or cycle (1), at address 317 with
        /// its reading at recent_data[117].
        /// </summary>
        private void btnSetupHumidOutputType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("continuity"));
            items.Add(1, Res2Str("cycle"));

            SetupControllerListValue(sender, controller.recent_data[117], 317, true, items);
        }

        /// <summary>
        /// The cycle timing uses address 318 for the output time (1~9999 s) and 319 for the cycle
        /// (0~9999 s). Only the cycle accepts 0.
        /// </summary>
        private void btnSetupHumidOutputTime_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : {1}", Res2Str("range"), "1~9999" + Res2Str("sec"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), 318, 1.0, range, 1, 9999);
        }

        private void btnSetupHumidOutputCycle_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : {1}", Res2Str("range"), "0~9999" + Res2Str("sec"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), 319, 1.0, range, 0, 9999);
        }

		/// <summary>
		/// The schedule enable switch passes false for the flag that every other list setup in this
		/// class passes as true.
		/// </summary>
		private void btnScheduleSetupUse_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();

			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("used"));

			// Read back from recent_data[170] and written to 370.
			SetupControllerListValue(sender, controller.recent_data[170], 370, false, items);
		}

		/// <summary>
		/// Chooses how many schedule steps run. The list keys are 1 to 10, not 0 to 9, so the value
		/// stored is the step count itself.
		/// </summary>
		private void btnScheduleStep_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();

			for (int i = 0; i < 10; i++)
			{
				// With i = 2, the key is 3 and the label is "3" followed by the localized step
				// word.
				items.Add(i+1, string.Format("{0}{1}", i+1, Res2Str("step_2")));
			}

			// Like the enable switch, it passes false for the flag, and it writes to 371.
			SetupControllerListValue(sender, controller.recent_data[171], 371, false, items);
		}


        /// <summary>
        /// Copies the controller's cached schedule readings into the dialog's model as display
        /// strings. It does nothing until btnSetting_Schedule_Click has created the model.
        /// </summary>
        private void RefreshSchedule()
        {
            // scheduleWndModel is assigned only when the schedule dialog opens, so calls made
            // before that are skipped.
            if (scheduleWndModel != null)
            {
                int index = 0;
                int offset = 0;
                int recentDataIndex = 0;
                // Each loop runs to its own array's length, which the model decides, so the arrays
                // need not share a size.
                for (index = 0; index < scheduleWndModel.RunTime.Length; ++index)
                {
                    // Each of the ten steps holds eight consecutive addresses starting at 382: run
                    // time, temperature, humidity, CO₂, lamp output, lamp waiting, humidifier
                    // output and humidifier waiting.
                    recentDataIndex = 382;
                    // The address is turned into a cache index by subtracting 200. For step index
                    // 2, run time is at 382 + 16 = 398, which is recent_data[198].
                    offset = recentDataIndex - 200 + index * 8;

                    scheduleWndModel.RunTime[index] = string.Format("{0}{1}", controller.recent_data[offset], Res2Str("hours"));
                }
                for (index = 0; index < scheduleWndModel.Temps.Length; ++index)
                {
                    recentDataIndex = 383;
                    offset = recentDataIndex - 200 + index * 8;

                    // Temperatures are stored in tenths, so a raw 235 is shown as "23.5℃" through
                    // the F1 format.
                    scheduleWndModel.Temps[index] = string.Format("{0:F1}{1}", controller.recent_data[offset] * 0.1, "℃");
                }
                for (index = 0; index < scheduleWndModel.Humis.Length; ++index)
                {
                    recentDataIndex = 384;
                    offset = recentDataIndex - 200 + index * 8;

                    // Humidity is also in tenths: a raw 555 is shown as "55.5%".
                    scheduleWndModel.Humis[index] = string.Format("{0:F1}{1}", controller.recent_data[offset] * 0.1, "%");
                }
                // CO₂ and the four timing fields are whole numbers shown with their unit, without
                // scaling.
                for (index = 0; index < scheduleWndModel.Co2.Length; ++index)
                {
                    recentDataIndex = 385;
                    offset = recentDataIndex - 200 + index * 8;

                    scheduleWndModel.Co2[index] = string.Format("{0}{1}", controller.recent_data[offset], "ppm");
                }
                for (index = 0; index < scheduleWndModel.LampOutputTime.Length; ++index)
                {
                    recentDataIndex = 386;
                    offset = recentDataIndex - 200 + index * 8;

                    scheduleWndModel.LampOutputTime[index] = string.Format("{0}{1}", controller.recent_data[offset], Res2Str("sec"));
                }
                for (index = 0; index < scheduleWndModel.LampWaitingTime.Length; ++index)
                {
                    recentDataIndex = 387;
                    offset = recentDataIndex - 200 + index * 8;

                    scheduleWndModel.LampWaitingTime[index] = string.Format("{0}{1}", controller.recent_data[offset], Res2Str("sec"));
                }
                for (index = 0; index < scheduleWndModel.HumiOutputTime.Length; ++index)
                {
                    recentDataIndex = 388;
                    offset = recentDataIndex - 200 + index * 8;

                    scheduleWndModel.HumiOutputTime[index] = string.Format("{0}{1}", controller.recent_data[offset], Res2Str("sec"));
                }
                for (index = 0; index < scheduleWndModel.HumiWaitingTime.Length; ++index)
                {
                    recentDataIndex = 389;
                    offset = recentDataIndex - 200 + index * 8;

                    scheduleWndModel.HumiWaitingTime[index] = string.Format("{0}{1}", controller.recent_data[offset], Res2Str("sec"));
                }
                // Called once after all the arrays are filled, so the model is told of the change
                // in one step.
                scheduleWndModel.Update();
            }
        }
        /// <summary>
        /// 스케줄링 설정
        /// </summary>
        private void btnSetting_Schedule_Click(object sender, RoutedEventArgs e)
        {
            // Builds a fresh dialog on every click, and replaces the shared model reference that
            // RefreshSchedule fills.
            XProtocol.SetupWindows.Schedul_10Step_Setup_for_Torvalor_Co2License schedulSetupWnd = new Schedul_10Step_Setup_for_Torvalor_Co2License();
            // The model must be stored before RefreshSchedule runs below, because that method
            // writes only into scheduleWndModel.
            scheduleWndModel = schedulSetupWnd.GetModel();

            // Marks the first ten steps as in use; the loop count matches the 1 to 10 step range
            // the setting handlers accept.
            for (int i = 0; i < 10; ++i)
            {
                scheduleWndModel.UseSteps[i] = true;
            }

            // Giving the dialog an owner keeps it tied to the main window while it is shown.
            schedulSetupWnd.Owner = XProtocolManager.Instance().Owner;

            // Each event reports a 1-based step number and the shown text. The handlers turn that
            // step number into an address within the eight-address block for that step.
            schedulSetupWnd.OnSettingRuntime += new XProtocol.SetupWindows.Schedul_10Step_Setup_for_Torvalor_Co2License.SettingRunTime(scheduleWnd_OnSettingRunTime);
            schedulSetupWnd.OnSettingTemp += new XProtocol.SetupWindows.Schedul_10Step_Setup_for_Torvalor_Co2License.SettingTemp(scheduleWnd_OnSettingTemp);
            schedulSetupWnd.OnSettingHumi += new XProtocol.SetupWindows.Schedul_10Step_Setup_for_Torvalor_Co2License.SettingHumi(scheduleWnd_OnSettingHumi);
            schedulSetupWnd.OnSettingCo2 += new XProtocol.SetupWindows.Schedul_10Step_Setup_for_Torvalor_Co2License.SettingCo2(scheduleWnd_OnSettingCo2);

            schedulSetupWnd.OnSettingLampOutputTime += new XProtocol.SetupWindows.Schedul_10Step_Setup_for_Torvalor_Co2License.SettingLampOutputTime(scheduleWnd_OnSettingLampOutputTime);
            schedulSetupWnd.OnSettingLampWaitingTimei += new XProtocol.SetupWindows.Schedul_10Step_Setup_for_Torvalor_Co2License.SettingLampWaitingTiem(scheduleWnd_OnSettingLampWaitingTime);
            schedulSetupWnd.OnSettingHumiOutputTime += new XProtocol.SetupWindows.Schedul_10Step_Setup_for_Torvalor_Co2License.SettingHumiOutputTime(scheduleWnd_OnSettingHumiOutputTime);
            schedulSetupWnd.OnSettingHumiWaitingTime += new XProtocol.SetupWindows.Schedul_10Step_Setup_for_Torvalor_Co2License.SettingHumiWaitingTime(scheduleWnd_OnSettingHumiWaitingTime);

            // Fills the model before the dialog is shown, so it opens with the controller's
            // current schedule.
            RefreshSchedule();
            // ShowDialog is modal: this handler does not return until the dialog is closed, and
            // the event handlers run while it is open.
            schedulSetupWnd.ShowDialog();
        }

        /// <summary>
        /// Called by the schedule dialog to edit one step's run time in hours, from 1 to 99, at
        /// scale 1.
        /// </summary>
        private void scheduleWnd_OnSettingRunTime(int step, string current)
        {
            // Step numbers outside 1 to 10 are ignored, which keeps the computed address inside
            // the 80-address schedule block.
            if (step < 1 || step > 10) return;
            // For step 3 the address is 382 + 2 × 8 = 398. RefreshSchedule reads the same value
            // from recent_data[198].
            ushort StartAddress = (ushort)(382 + (step - 1) * 8);
            SetupControllerValue(string.Format("{0}{1} {2}", step, Res2Str("step"), Res2Str("operation_time")), current, Res2Str("hours"), StartAddress, 1, Range2Str("1~99", Res2Str("hours")), 1, 99);
        }

        /// <summary>
        /// Edits one step's temperature at scale 10 over -20.0~80.0℃. For step 1 the address is
        /// 383.
        /// </summary>
        private void scheduleWnd_OnSettingTemp(int step, string current)
        {
            if (step < 1 || step > 10) return;
            ushort StartAddress = (ushort)(383 + (step - 1) * 8);

            // The label joins the step number, the localized step word and the field name, so step
            // 2 shows "2", the step word, then the temperature label.
            SetupControllerValue(string.Format("{0}{1} {2}", step, Res2Str("step"), Res2Str("temper")), current, "℃", StartAddress, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        /// <summary>
        /// Edits one step's humidity at scale 10 over 0.0~100.0%; step 10 writes to 384 + 72 = 456.
        /// </summary>
        private void scheduleWnd_OnSettingHumi(int step, string current)
        {
            if (step < 1 || step > 10) return;
            ushort StartAddress = (ushort)(384 + (step - 1) * 8);

            SetupControllerValue(string.Format("{0}{1} {2}", step, Res2Str("step"), Res2Str("humi")), current, "%", StartAddress, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        /// <summary>
        /// Edits one step's CO₂ target in whole ppm, from 0 to 10000; step 1 writes to 385.
        /// </summary>
        private void scheduleWnd_OnSettingCo2(int step, string current)
        {
            if (step < 1 || step > 10) return;
            ushort StartAddress = (ushort)(385 + (step - 1) * 8);

            // The CO₂ label is a fixed string, while the other step fields use localized labels.
            SetupControllerValue(string.Format("{0}{1} {2}", step, Res2Str("step"), "CO₂"), current, "ppm", StartAddress, 1, Range2Str("0~10000", "ppm"), 0, 10000);
        }
    }
}
