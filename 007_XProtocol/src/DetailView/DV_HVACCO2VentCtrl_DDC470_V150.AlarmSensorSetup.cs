/*
 * Click handlers for the setup buttons of one controller's detail view, covering alarm delays and
 * thresholds, data-record limits, sensor corrections and enables, analog output modes and
 * corrections, CO₂ fan limits, AI sensor ranges and the weekly schedule. Most handlers follow one
 * path. They build a localized range text with Res2Str and read any current value they need from
 * controller.recent_data. They then pass a title, the entered text, a unit, a register number, a
 * scale factor and limits to one of the setup helpers. Several bounds come from the stored value
 * of a partner setting, so they are only as current as the last recent_data update.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using XProtocol;
using XProtocol.SetupWindows;
using XControls;

/// <summary>
/// 온습매입형CO2컨트롤외츨력형펌드팬(DDC470) v1.50 전체사양
/// </summary>
namespace XProtocol.DetailView
{
    public partial class DV_HVACCO2VentCtrl_DDC470_V150 : BaseDetailView
    {
        #region Events
        /// <summary>
        /// First of six alarm-delay handlers (registers 308–311, 314, 315) that share one shape: a
        /// 1–250 second range with factor 1.0, the sentinel 0 paired with the "unused" text, and a
        /// flag that is true when the stored delay already equals that sentinel. Only the title,
        /// the text box, the register and the PROTOCOL_INDEX slot read for the flag differ.
        /// </summary>
        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // The last argument is evaluated at click time from recent_data, not from the text
            // box. A stored 0 gives true, and any stored 1–250 gives false.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupHeatingAlarm.Text, Res2Str("sec"), 308, 1.0, strRange, 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[(int)PROTOCOL_INDEX.ST_AL_WAIT] == 0);
        }

        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_alarm_time"), txtSetupHumidAlarm.Text, Res2Str("sec"), 309, 1.0, strRange, 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[(int)PROTOCOL_INDEX.HU_AL_WAIT] == 0);
        }

        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), txtSetupLeakAlarm.Text, Res2Str("sec"), 310, 1.0, strRange, 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[(int)PROTOCOL_INDEX.LK_AL_WAIT] == 0);
        }

        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm_time"), txtSetupDPAlarm.Text, Res2Str("sec"), 311, 1.0, strRange, 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[(int)PROTOCOL_INDEX.DP_AL_WAIT] == 0);
        }

        /// <summary>
        /// Each handler in this group reads its own *_AL_WAIT slot for the sentinel flag. When
        /// copying one, change the register number and that slot together, or the flag will
        /// describe a different alarm than the one being written.
        /// </summary>
        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"), txtSetupHalonAlarm.Text, Res2Str("sec"), 314, 1.0, strRange, 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[(int)PROTOCOL_INDEX.HL_AL_WAIT] == 0);
        }

        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupRemoteAlarm.Text, Res2Str("sec"), 315, 1.0, strRange, 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[(int)PROTOCOL_INDEX.RT_AL_WAIT] == 0);
        }

        /// <summary>
        /// Temperature thresholds use factor 10.0, and the range text has one decimal. The sentinel
        /// is -201 here, and the same constant is used in the comparison, so the flag is true only
        /// when the stored raw value is exactly -201. The high alarm's text and upper bound say
        /// 80.0 and the low alarm's say 90.0, and each handler passes the same numbers it shows.
        /// </summary>
        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTempAlarm.Text, "℃", 262, 10.0, strRange, -20.0, 80.0, true, -201, Res2Str("unused"), controller.recent_data[(int)PROTOCOL_INDEX.TP_H_AL_HI] == -201);
        }

        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~90.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTempAlarm.Text, "℃", 263, 10.0, strRange, -20.0, 90.0, true, -201, Res2Str("unused"), controller.recent_data[(int)PROTOCOL_INDEX.TP_L_AL_HI] == -201);
        }

        /// <summary>
        /// Humidity thresholds (264, 265) keep factor 10.0 and a 0.0–100.0% range, but their
        /// sentinel is -1 instead of -201. Both the passed sentinel and the comparison must change
        /// together if either is edited.
        /// </summary>
        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtSetupHighHumidAlarm.Text, "%", 264, 10.0, strRange, 0.0, 100.0, true, -1, Res2Str("unused"), controller.recent_data[(int)PROTOCOL_INDEX.HU_H_AL_HI] == -1);
        }

        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtSetuplowHumidAlarm.Text, "%", 265, 10.0, strRange, 0.0, 100.0, true, -1, Res2Str("unused"), controller.recent_data[(int)PROTOCOL_INDEX.HU_L_AL_HI] == -1);
        }

        /// <summary>
        /// Record limits go through ParameterSetupControllerValue with fixed bounds of -50.0–100.0
        /// ℃. Neither limit reads the other's stored value, so the view does not stop a lower limit
        /// above the upper one. The AI range handlers further down do tie each pair together.
        /// </summary>
        private void btnSetupRecordTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -50.0~100.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("record_temper_lower_limit"), txtSetupRecordTempLowerLimit.Text, "℃", 341, 10.0, strRange, -50.0, 100.0);
        }

        private void btnSetupRecordTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -50.0~100.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("record_temper_upper_limit"), txtSetupRecordTempUpperLimit.Text, "℃", 342, 10.0, strRange, -50.0, 100.0);
        }

        /// <summary>
        /// Humidity record limits (343, 344) use the same independent scheme, with fixed 0.0–100.0%
        /// bounds and factor 10.0.
        /// </summary>
        private void btnSetupRecordHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("record_humi_lower_limit"), txtSetupRecordHumidLowerLimit.Text, "%", 343, 10.0, strRange, 0.0, 100.0);
        }

        private void btnSetupRecordHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("record_humi_upper_limit"), txtSetupRecordHumidUpperLimit.Text, "%", 344, 10.0, strRange, 0.0, 100.0);
        }

        /// <summary>
        /// Temperature and humidity corrections all allow ±20.0 with factor 10.0. The main sensor
        /// uses 381/382, the outdoor, exhaust and mix pairs use 364–369 in that order, and the
        /// defrost sensor uses 384.
        /// </summary>
        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTempCorrection.Text, "℃", 381, 10.0, strRange, -20.0, 20.0);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~20.0%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%", 382, 10.0, strRange, -20.0, 20.0);
        }

        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("oa_temper_cal"), txtSetupOutdoorTempCorrection.Text, "℃", 364, 10.0, strRange, -20.0, 20.0);
        }

        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~20.0%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("oa_humi_cal"), txtSetupOutdoorHumidCorrection.Text, "%", 365, 10.0, strRange, -20.0, 20.0);
        }

        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ea_temper_cal"), txtSetupExhaustTempCorrection.Text, "℃", 366, 10.0, strRange, -20.0, 20.0);
        }

        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~20.0%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ea_humi_cal"), txtSetupExhaustHumidCorrection.Text, "%", 367, 10.0, strRange, -20.0, 20.0);
        }

        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("mix_temp_cal"), txtSetupMixTempCorrection.Text, "℃", 368, 10.0, strRange, -20.0, 20.0);
        }

        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~20.0%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("mix_humi_cal"), txtSetupMixHumidCorrection.Text, "%", 369, 10.0, strRange, -20.0, 20.0);
        }

        /// <summary>
        /// CO₂ correction is whole ppm, so it passes factor 1.0 and its range text has no decimal,
        /// unlike the tenth-based temperature and humidity corrections.
        /// </summary>
        private void btnSetupCO2Correction_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -200~200ppm", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("co2_cal"), txtSetupCO2Correction.Text, "ppm", 383, 1.0, strRange, -200.0, 200.0);
        }

        private void btnSetupDefrostTemperCorrection_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("defrost_temper_cal"), txtSetupDefrostTemperCorrection.Text, "℃", 384, 10.0, strRange, -20.0, 20.0);
        }

        /// <summary>
        /// The mode list is rebuilt on every click and is identical in all four AO handlers: 14
        /// entries keyed 0–13, with entry 11 a fixed label rather than a resource lookup. A new
        /// mode must be added to all four lists to appear for every output. Index 13 is the highest
        /// key a user can pick.
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems outputModes = new SetupWindows.ListValueItems();
            outputModes.Add(0, Res2Str("cooling"));
            outputModes.Add(1, Res2Str("heating"));
            outputModes.Add(2, Res2Str("humidify"));
            outputModes.Add(3, Res2Str("temper"));
            outputModes.Add(4, Res2Str("humi"));
            outputModes.Add(5, Res2Str("oa_damper"));
            outputModes.Add(6, Res2Str("ea_damper"));
            outputModes.Add(7, Res2Str("ra_damper"));
            outputModes.Add(8, Res2Str("sa_damper"));
            outputModes.Add(9, Res2Str("co2_direct_prop"));
            outputModes.Add(10, Res2Str("co2_inverse_prop"));
            outputModes.Add(11, "CO₂REC");
            outputModes.Add(12, Res2Str("co2_damper"));
            outputModes.Add(13, Res2Str("fan_rate"));
            // The current mode is read from raw recent_data index 133 while the choice is written
            // to register 333. AO2–AO4 keep the same 200 offset (134→334, 135→335, 136→336).
            SetupControllerListValue("AO1", controller.recent_data[133], 333, true, outputModes);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems outputModes = new SetupWindows.ListValueItems();
            outputModes.Add(0, Res2Str("cooling"));
            outputModes.Add(1, Res2Str("heating"));
            outputModes.Add(2, Res2Str("humidify"));
            outputModes.Add(3, Res2Str("temper"));
            outputModes.Add(4, Res2Str("humi"));
            outputModes.Add(5, Res2Str("oa_damper"));
            outputModes.Add(6, Res2Str("ea_damper"));
            outputModes.Add(7, Res2Str("ra_damper"));
            outputModes.Add(8, Res2Str("sa_damper"));
            outputModes.Add(9, Res2Str("co2_direct_prop"));
            outputModes.Add(10, Res2Str("co2_inverse_prop"));
            outputModes.Add(11, "CO₂REC");
            outputModes.Add(12, Res2Str("co2_damper"));
            outputModes.Add(13, Res2Str("fan_rate"));
            SetupControllerListValue("AO2", controller.recent_data[134], 334, true, outputModes);
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems outputModes = new SetupWindows.ListValueItems();
            outputModes.Add(0, Res2Str("cooling"));
            outputModes.Add(1, Res2Str("heating"));
            outputModes.Add(2, Res2Str("humidify"));
            outputModes.Add(3, Res2Str("temper"));
            outputModes.Add(4, Res2Str("humi"));
            outputModes.Add(5, Res2Str("oa_damper"));
            outputModes.Add(6, Res2Str("ea_damper"));
            outputModes.Add(7, Res2Str("ra_damper"));
            outputModes.Add(8, Res2Str("sa_damper"));
            outputModes.Add(9, Res2Str("co2_direct_prop"));
            outputModes.Add(10, Res2Str("co2_inverse_prop"));
            outputModes.Add(11, "CO₂REC");
            outputModes.Add(12, Res2Str("co2_damper"));
            outputModes.Add(13, Res2Str("fan_rate"));
            SetupControllerListValue("AO3", controller.recent_data[135], 335, true, outputModes);
        }

        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems outputModes = new SetupWindows.ListValueItems();
            outputModes.Add(0, Res2Str("cooling"));
            outputModes.Add(1, Res2Str("heating"));
            outputModes.Add(2, Res2Str("humidify"));
            outputModes.Add(3, Res2Str("temper"));
            outputModes.Add(4, Res2Str("humi"));
            outputModes.Add(5, Res2Str("oa_damper"));
            outputModes.Add(6, Res2Str("ea_damper"));
            outputModes.Add(7, Res2Str("ra_damper"));
            outputModes.Add(8, Res2Str("sa_damper"));
            outputModes.Add(9, Res2Str("co2_direct_prop"));
            outputModes.Add(10, Res2Str("co2_inverse_prop"));
            outputModes.Add(11, "CO₂REC");
            outputModes.Add(12, Res2Str("co2_damper"));
            outputModes.Add(13, Res2Str("fan_rate"));
            SetupControllerListValue("AO4", controller.recent_data[136], 336, true, outputModes);
        }

        /// <summary>
        /// AO corrections (337–340) are whole percent, ±20 with factor 1.0, and each is set
        /// independently of the output's mode.
        /// </summary>
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20~20%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ao1_cal"), txtSetupAO1Correction.Text, "%", 337, 1.0, strRange, -20.0, 20.0);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20~20%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ao2_cal"), txtSetupAO2Correction.Text, "%", 338, 1.0, strRange, -20.0, 20.0);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20~20%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ao3_cal"), txtSetupAO3Correction.Text, "%", 339, 1.0, strRange, -20.0, 20.0);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20~20%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ao4_cal"), txtSetupAO4Correction.Text, "%", 340, 1.0, strRange, -20.0, 20.0);
        }

        /// <summary>
        /// The upper bound of the minimum run rate is the stored maximum. With FAN_CO2_MAX at 80,
        /// the range reads "0~80%" and 80 is the largest accepted value. Raising the minimum above
        /// the current maximum therefore needs the maximum raised first, and recent_data must have
        /// picked that change up.
        /// </summary>
        private void btnSetupCO2PropMin_Click(object sender, RoutedEventArgs e)
        {
            int fan_rate_max = controller.recent_data[(int)PROTOCOL_INDEX.FAN_CO2_MAX];
            string strRange = string.Format("{0} : 0~{1}%", Res2Str("range"), fan_rate_max);
            SetupControllerValue(Res2Str("co2_fan_rate_min_run"), txtSetupCO2PropMin.Text, "%", 408, 1.0, strRange, 0, fan_rate_max);
        }

        /// <summary>
        /// This bound mirrors the handler above. With FAN_CO2_MIN at 30, the range becomes
        /// "30~100%", so the maximum cannot be set below the stored minimum.
        /// </summary>
        private void btnSetupCO2PropMax_Click(object sender, RoutedEventArgs e)
        {
            int fan_rate_min = controller.recent_data[(int)PROTOCOL_INDEX.FAN_CO2_MIN];
            string strRange = string.Format("{0} : {1}~100%", Res2Str("range"), fan_rate_min);
            SetupControllerValue(Res2Str("co2_fan_rate_max_run"), txtSetupCO2PropMax.Text, "%", 409, 1.0, strRange, fan_rate_min, 100);
        }

        /// <summary>
        /// Sensor enable handlers offer 0 for unused and 1 for used. They write registers 361
        /// (outdoor), 362 (exhaust), 363 (mix) and, further down, 360 for the AI4 defrost sensor.
        /// </summary>
        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("enable_oa_sensor"), controller.recent_data[(int)PROTOCOL_INDEX.OA_ENABLE], 361, true, items);
        }

        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("enable_ea_sensor"), controller.recent_data[(int)PROTOCOL_INDEX.EA_ENABLE], 362, true, items);
        }

        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("enable_mix_sensor"), controller.recent_data[(int)PROTOCOL_INDEX.MA_ENABLE], 363, true, items);
        }

        /// <summary>
        /// The CO₂ source choice writes register 397, with 0 for the analog input and 1 for the
        /// communication source. It preselects the value held in ST_CO2_MODE.
        /// </summary>
        private void btnSetupCO2Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "AI");
            items.Add(1, Res2Str("comm"));
            SetupControllerListValue("CO₂", controller.recent_data[(int)PROTOCOL_INDEX.ST_CO2_MODE], 397, true, items);
        }

        private void btnSetupAI4Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("enable_defrost_temper_sensor"), controller.recent_data[(int)PROTOCOL_INDEX.AI4_ENABLE], 360, true, items);
        }

        /// <summary>
        /// The stored upper limit is a raw value in tenths, so it is multiplied by 0.1 for both the
        /// text and the bound. With AI_T_HI at 1200, the text reads "0.0~120.0℃" and 120.0 is the
        /// largest accepted lower limit.
        /// </summary>
        private void btnAIRangeSetupTemperLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            int upper = controller.recent_data[(int)PROTOCOL_INDEX.AI_T_HI];
            string strRange = string.Format("{0} : 0.0~{1:F1}℃", Res2Str("range"), upper * 0.1);
            ParameterSetupControllerValue(Res2Str("ai_sensor_temper_lower_limit"), txtAIRangeSetupTemperLowerLimit.Text, "℃", 375, 10.0, strRange, -50.0, upper * 0.1);
        }

        /// <summary>
        /// The lower bound comes from the stored lower limit in tenths. With AI_T_LO at -100, the
        /// range becomes "-10.0~150.0℃". This keeps a new upper limit from going below the stored
        /// lower one.
        /// </summary>
        private void btnAIRangeSetupTemperUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            int lower = controller.recent_data[(int)PROTOCOL_INDEX.AI_T_LO];
            string strRange = string.Format("{0}:{1:F1}~150.0℃", Res2Str("range"), lower * 0.1);
            ParameterSetupControllerValue(Res2Str("ai_sensor_temper_upper_limit"), txtAIRangeSetupTemperUpperLimit.Text, "℃", 376, 10.0, strRange, lower * 0.1, 150.0);
        }

        /// <summary>
        /// The humidity pair (377, 378) uses the same cross-bounding in tenths, with a fixed
        /// ceiling of 100.0%.
        /// </summary>
        private void btnAIRangeSetupHumiLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            int upper = controller.recent_data[(int)PROTOCOL_INDEX.AI_H_HI];
            string strRange = string.Format("{0} : 0.0~{1:F1}%", Res2Str("range"), upper * 0.1);
            ParameterSetupControllerValue(Res2Str("ai_sensor_humi_lower_limit"), txtAIRangeSetupHumiLowerLimit.Text, "%", 377, 10.0, strRange, 0.0, upper * 0.1);
        }

        private void btnAIRangeSetupHumiUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            int lower = controller.recent_data[(int)PROTOCOL_INDEX.AI_H_LO];
            string strRange = string.Format("{0} : {1:F1}~100.0%", Res2Str("range"), lower * 0.1);
            ParameterSetupControllerValue(Res2Str("ai_sensor_humi_upper_limit"), txtAIRangeSetupHumiUpperLimit.Text, "%", 378, 10.0, strRange, lower * 0.1, 100.0);
        }

        /// <summary>
        /// The CO₂ pair is whole ppm with no 0.1 scaling. With AI_CO2_HI at 5000, the lower limit
        /// may be 0–5000, and the upper limit handler allows from the stored lower value up to
        /// 10000.
        /// </summary>
        private void btnAIRangeSetupCO2LowerLimit_Click(object sender, RoutedEventArgs e)
        {
            int upper = controller.recent_data[(int)PROTOCOL_INDEX.AI_CO2_HI];
            string strRange = string.Format("{0} : 0~{1}ppm", Res2Str("range"), upper);
            ParameterSetupControllerValue(Res2Str("ai_sensor_co2_lower_limit"), txtAIRangeSetupCO2LowerLimit.Text, "ppm", 379, 1.0, strRange, 0, upper);
        }

        private void btnAIRangeSetupCO2UpperLimit_Click(object sender, RoutedEventArgs e)
        {
            int lower = controller.recent_data[(int)PROTOCOL_INDEX.AI_CO2_LO];
            string strRange = string.Format("{0} : {1}~10000ppm", Res2Str("range"), lower);
            ParameterSetupControllerValue(Res2Str("ai_sensor_co2_upper_limit"), txtAIRangeSetupCO2UpperLimit.Text, "ppm", 380, 1.0, strRange, lower, 10000);
        }

        /// <summary>
        /// The dialog is filled from recent_data before it is shown. Each check box is only set to
        /// true when its stored flag is above 0, and is otherwise left as the window created it.
        /// Each combo index is taken directly from the stored start or end value.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            var wnd = new ScheduleWndForHVAC();
            if (controller.recent_data[(int)PROTOCOL_INDEX.SCD_ON_OFF] > 0) wnd.chkUseSchedule.IsChecked = true;
            if (controller.recent_data[(int)PROTOCOL_INDEX.SCD_EN_SUN] > 0) wnd.chkSundayUse.IsChecked = true;
            wnd.cmbSundayStartTime.SelectedIndex = controller.recent_data[(int)PROTOCOL_INDEX.SCD1_ON_SUN];
            wnd.cmbSundayEndTime.SelectedIndex = controller.recent_data[(int)PROTOCOL_INDEX.SCD1_OFF_SUN];
            if (controller.recent_data[(int)PROTOCOL_INDEX.SCD_EN_MON] > 0) wnd.chkMondayUse.IsChecked = true;
            wnd.cmbMondayStartTime.SelectedIndex = controller.recent_data[(int)PROTOCOL_INDEX.SCD1_ON_MON];
            wnd.cmbMondayEndTime.SelectedIndex = controller.recent_data[(int)PROTOCOL_INDEX.SCD1_OFF_MON];
            if (controller.recent_data[(int)PROTOCOL_INDEX.SCD_EN_TUE] > 0) wnd.chkTuesdayUse.IsChecked = true;
            wnd.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[(int)PROTOCOL_INDEX.SCD1_ON_TUE];
            wnd.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[(int)PROTOCOL_INDEX.SCD1_OFF_TUE];
            if (controller.recent_data[(int)PROTOCOL_INDEX.SCD_EN_WED] > 0) wnd.chkWednsdayUse.IsChecked = true;
            wnd.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[(int)PROTOCOL_INDEX.SCD1_ON_WED];
            wnd.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[(int)PROTOCOL_INDEX.SCD1_OFF_WED];
            if (controller.recent_data[(int)PROTOCOL_INDEX.SCD_EN_THU] > 0) wnd.chkThursdayUse.IsChecked = true;
            wnd.cmbThursdayStartTime.SelectedIndex = controller.recent_data[(int)PROTOCOL_INDEX.SCD1_ON_THU];
            wnd.cmbThursdayEndTime.SelectedIndex = controller.recent_data[(int)PROTOCOL_INDEX.SCD1_OFF_THU];
            if (controller.recent_data[(int)PROTOCOL_INDEX.SCD_EN_FRI] > 0) wnd.chkFridayUse.IsChecked = true;
            wnd.cmbFridayStartTime.SelectedIndex = controller.recent_data[(int)PROTOCOL_INDEX.SCD1_ON_FRI];
            wnd.cmbFridayEndTime.SelectedIndex = controller.recent_data[(int)PROTOCOL_INDEX.SCD1_OFF_FRI];
            if (controller.recent_data[(int)PROTOCOL_INDEX.SCD_EN_SAT] > 0) wnd.chkSaturdayUse.IsChecked = true;
            wnd.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[(int)PROTOCOL_INDEX.SCD1_ON_SAT];
            wnd.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[(int)PROTOCOL_INDEX.SCD1_OFF_SAT];
            // ShowDialog returns a nullable bool, and only a true result reaches the writes.
            // Cancelling or closing the window leaves the controller unchanged.
            if (wnd.ShowDialog().Value)
            {
                // Bit 0 of RUN_MODE is checked. A value of 0x03 has it set and blocks the change,
                // while 0x02 does not. The check runs after the user has edited the dialog, so a
                // block discards those edits without writing any of them.
                int b0 = controller.recent_data[(int)PROTOCOL_INDEX.RUN_MODE];
                bool isOn = (b0 & 0x01) > 0;
                if (isOn)
                {
                    System.Windows.MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }
                // Twenty-two writes follow, one register per call: the schedule flag, then seven
                // start indexes, seven end indexes and seven day enables, each group ordered
                // Sunday to Saturday.
                ushort value = 0;
                // Register 370 gets 1 or 0 from the schedule check box. It is written before the
                // per-day values.
                SetValueForController(370, wnd.chkUseSchedule.IsChecked.Value ? 1 : 0);
                // Start times go to 279–285 as the combo's SelectedIndex cast to ushort. The
                // stored value therefore equals the list position, the same way it was read back
                // above.
                value = (ushort)wnd.cmbSundayStartTime.SelectedIndex;
                SetValueForController(279, value);
                value = (ushort)wnd.cmbMondayStartTime.SelectedIndex;
                SetValueForController(280, value);
                value = (ushort)wnd.cmbTuesdayStartTime.SelectedIndex;
                SetValueForController(281, value);
                value = (ushort)wnd.cmbWednsdayStartTime.SelectedIndex;
                SetValueForController(282, value);
                value = (ushort)wnd.cmbThursdayStartTime.SelectedIndex;
                SetValueForController(283, value);
                value = (ushort)wnd.cmbFridayStartTime.SelectedIndex;
                SetValueForController(284, value);
                value = (ushort)wnd.cmbSaturdayStartTime.SelectedIndex;
                SetValueForController(285, value);
                // End times go to 286–292, again as raw combo indexes in the same day order.
                value = (ushort)wnd.cmbSundayEndTime.SelectedIndex;
                SetValueForController(286, value);
                value = (ushort)wnd.cmbMondayEndTime.SelectedIndex;
                SetValueForController(287, value);
                value = (ushort)wnd.cmbTuesdayEndTime.SelectedIndex;
                SetValueForController(288, value);
                value = (ushort)wnd.cmbWednsdayEndTime.SelectedIndex;
                SetValueForController(289, value);
                value = (ushort)wnd.cmbThursdayEndTime.SelectedIndex;
                SetValueForController(290, value);
                value = (ushort)wnd.cmbFridayEndTime.SelectedIndex;
                SetValueForController(291, value);
                value = (ushort)wnd.cmbSaturdayEndTime.SelectedIndex;
                SetValueForController(292, value);
                // Day enables go to 293–299 as 1 for checked and 0 otherwise.
                value = (ushort)(wnd.chkSundayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(293, value);
                value = (ushort)(wnd.chkMondayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(294, value);
                value = (ushort)(wnd.chkTuesdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(295, value);
                value = (ushort)(wnd.chkWednsdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(296, value);
                value = (ushort)(wnd.chkThursdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(297, value);
                value = (ushort)(wnd.chkFridayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(298, value);
                value = (ushort)(wnd.chkSaturdayUse.IsChecked.Value ? 1 : 0);
                // Only this final write passes the "changed_schedule" text. A single message
                // therefore follows the whole batch, and it is attached to the Saturday enable
                // register.
                SetValueForController(299, value, Res2Str("changed_schedule"));
            }
        }
        #endregion Events
    }
}
