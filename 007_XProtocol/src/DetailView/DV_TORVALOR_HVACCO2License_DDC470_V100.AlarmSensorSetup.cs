/*
 * Click handlers for the detail view's setup buttons turn each controller setting into a call to a
 * shared setup helper, passing a write address, a scale factor, a localized range caption and
 * numeric bounds. Wherever a handler reads the current value, it reads recent_data at the write
 * address minus 200, so address 314 is shown from recent_data[114]. Numeric settings go through
 * SetupControllerValue_SingleMatchedValue or ParameterSetupControllerValue, and choice settings go
 * through SetupControllerListValue with a table of code-to-label pairs. The ten-step schedule
 * dialog shares scheduleWndModel with RefreshSchedule, which fills the model from recent_data, and
 * with per-step handlers whose addresses lie eight registers apart.
 */
#region
using System;
using System.Windows;
using System.Windows.Controls;
using Facilities;
using XProtocol.SetupWindows;

#endregion

namespace XProtocol.DetailView {
	/// <summary>
	///   DV_TORVALOR_HVACCO2License_DDC470_V100.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class DV_TORVALOR_HVACCO2License_DDC470_V100 : BaseDetailView {
		#region  Click : 상세정보 Setup메뉴 처리

		/// <summary>
		/// Accepts whole seconds (scale 1) in the range 1 to 250. The value 0 is passed with the
		/// "unused" label as a special value outside that range. The last argument tells the helper
		/// whether register 114, the read side of address 314, currently holds that 0.
		/// </summary>
		private void btnSetupWaterLevel1Alarm_Click(object sender, RoutedEventArgs e) {
			var Range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
				314,
				1,
				Range,
				1, 250, true, 0, Res2Str("unused"), controller.recent_data[114] == 0);
		}
		private void btnSetupWaterLevel2Alarm_Click(object sender, RoutedEventArgs e) {
			var Range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
				315,
				1,
				Range,
				1, 250, true, 0, Res2Str("unused"), controller.recent_data[115] == 0);
		}
		/// <summary>
		/// Unlike the two water-level handlers above, this overload is given an explicit title and
		/// the text box's current text instead of the sender.
		/// </summary>
		private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e) {
			var Range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"), txtSetupHalonAlarm.Text, Res2Str("sec"),
				312,
				1,
				Range,
				1, 250, true, 0, Res2Str("unused"), controller.recent_data[112] == 0);
		}

		private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e) {
			var Range = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupRemoteAlarm.Text, Res2Str("sec"),
				313,
				1,
				Range,
				1, 250, true, 0, Res2Str("unused"), controller.recent_data[113] == 0);
		}

		/// <summary>
		/// Scale 10 pairs with a range written to one decimal, so the setting is handled in tenths.
		/// The special "unused" value -201 lies just below -20.0 × 10 = -200, so it cannot collide
		/// with a value inside the range. Register 62 is compared with it to see whether the alarm
		/// is currently off.
		/// </summary>
		private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e) {
			var Range = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTempAlarm.Text,
				"℃",
				262,
				10,
				Range,
				-20, 80, true, -201, Res2Str("unused"), controller.recent_data[62] == -201);
		}

		/// <summary>
		/// The lower bound and the special value match the high-temperature alarm. Only the upper
		/// bound differs, at 90 instead of 80.
		/// </summary>
		private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e) {
			var Range = string.Format("{0} : -20.0~90.0℃", Res2Str("range"));
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTempAlarm.Text,
				"℃",
				263,
				10,
				Range,
				-20, 90, true, -201, Res2Str("unused"), controller.recent_data[63] == -201);
		}

		/// <summary>
		/// For humidity in tenths, the "unused" marker is -1, one step below the 0.0% minimum.
		/// Register 64 is tested against -1 to detect the unused state.
		/// </summary>
		private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e) {
			var Range = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
			SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtSetupHighHumidAlarm.Text, "%",
				264,
				10,
				Range,
				0, 100, true, -1, Res2Str("unused"), controller.recent_data[64] == -1);
		}

		private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e) {
			var Range = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
			SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtSetuplowHumidAlarm.Text, "%",
				265,
				10,
				Range,
				0, 100, true, -1, Res2Str("unused"), controller.recent_data[65] == -1);
		}

		/// <summary>
		/// The compressor restart delay allows a wider range, 1 to 600 seconds, than the alarm
		/// timers. It still uses 0 as the "unused" marker, checked against register 116.
		/// </summary>
		private void btnSetupCompRestartDealy_Click(object sender, RoutedEventArgs e) {
			var Range = string.Format("{0} : 1~600{1}", Res2Str("range"), Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(Res2Str("comp_restart_delay_time"), txtSetupCompRestartDelay.Text,
				Res2Str("sec"),
				316,
				1,
				Range,
				1, 600, true, 0, Res2Str("unused"), controller.recent_data[116] == 0);
		}

		/// <summary>
		/// The four record limits (341 to 344) go through ParameterSetupControllerValue. They have
		/// no special "unused" value, so only the fixed range applies.
		/// </summary>
		private void btnSetupRecordTempLowerLimit_Click(object sender, RoutedEventArgs e) {
			var Range = string.Format("{0} : -50.0~100.0℃", Res2Str("range"));
			ParameterSetupControllerValue(Res2Str("record_temper_lower_limit"), txtSetupRecordTempLowerLimit.Text, "℃",
				341,
				10,
				Range,
				-50, 100);
		}

		private void btnSetupRecordTempUpperLimit_Click(object sender, RoutedEventArgs e) {
			var Range = string.Format("{0} : -50.0~100.0℃", Res2Str("range"));
			ParameterSetupControllerValue(Res2Str("record_temper_upper_limit"), txtSetupRecordTempUpperLimit.Text, "℃",
				342,
				10,
				Range,
				-50, 100);
		}

		private void btnSetupRecordHumidLowerLimit_Click(object sender, RoutedEventArgs e) {
			var Range = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
			ParameterSetupControllerValue(Res2Str("record_humi_lower_limit"), txtSetupRecordHumidLowerLimit.Text, "%",
				343,
				10,
				Range,
				0, 100);
		}

		private void btnSetupRecordHumidUpperLimit_Click(object sender, RoutedEventArgs e) {
			var Range = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
			ParameterSetupControllerValue(Res2Str("record_humi_upper_limit"), txtSetupRecordHumidUpperLimit.Text, "%",
				344,
				10,
				Range,
				0, 100);
		}

		/// <summary>
		/// The correction offsets from here to the defrost sensor share a range of ±20 in tenths
		/// (scale 10). Each one differs only in its caption, its unit and its write address.
		/// </summary>
		private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e) {
			var Range = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
			ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTempCorrection.Text, "℃",
				320,
				10,
				Range,
				-20, 20);
		}

		private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e) {
			var Range = string.Format("{0} : -20.0~20.0%", Res2Str("range"));
			ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%",
				321,
				10,
				Range,
				-20, 20);
		}

		private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e) {
			var Range = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
			ParameterSetupControllerValue(Res2Str("oa_temper_cal"), txtSetupOutdoorTempCorrection.Text, "℃",
				364,
				10,
				Range,
				-20, 20);
		}


		private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e) {
			var Range = string.Format("{0} : -20.0~20.0%", Res2Str("range"));
			ParameterSetupControllerValue(Res2Str("oa_humi_cal"), txtSetupOutdoorHumidCorrection.Text, "%",
				365,
				10,
				Range,
				-20, 20);
		}

		private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e) {
			var Range = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
			ParameterSetupControllerValue(Res2Str("ea_temper_cal"), txtSetupExhaustTempCorrection.Text, "℃",
				366,
				10,
				Range,
				-20, 20);
		}

		private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e) {
			var Range = string.Format("{0} : -20.0~20.0%", Res2Str("range"));
			ParameterSetupControllerValue(Res2Str("ea_humi_cal"), txtSetupExhaustHumidCorrection.Text, "%",
				367,
				10,
				Range,
				-20, 20);
		}

		private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e) {
			var Range = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
			ParameterSetupControllerValue(Res2Str("mix_temp_cal"), txtSetupMixTempCorrection.Text, "℃",
				368,
				10,
				Range,
				-20, 20);
		}

		private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e) {
			var Range = string.Format("{0} : -20.0~20.0%", Res2Str("range"));
			ParameterSetupControllerValue(Res2Str("mix_humi_cal"), txtSetupMixHumidCorrection.Text, "%",
				369,
				10,
				Range,
				-20, 20);
		}

		/// <summary>
		/// The CO₂ correction is the exception among the offsets: it is whole ppm (scale 1) with
		/// bounds of ±200.
		/// </summary>
		private void btnSetupCO2Correction_Click(object sender, RoutedEventArgs e) {
			var Range = string.Format("{0} : -200~200ppm", Res2Str("range"));
			ParameterSetupControllerValue(Res2Str("co2_cal"), txtSetupCO2Correction.Text, "ppm",
				375,
				1,
				Range,
				-200, 200);
		}

		private void btnSetupMonitoring1Correction_Click(object sender, RoutedEventArgs e) {
			var Range = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
			ParameterSetupControllerValue(Res2Str("monitoring_temper1_cal"), txtSetupMonitoring1Correction.Text, "℃",
				376,
				10,
				Range,
				-20, 20);
		}

		private void btnSetupMonitoring2Correction_Click(object sender, RoutedEventArgs e) {
			var Range = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
			ParameterSetupControllerValue(Res2Str("monitoring_temper2_cal"), txtSetupMonitoring2Correction.Text, "℃",
				377,
				10,
				Range,
				-20, 20);
		}


		private void btnSetupMonitoring3Correction_Click(object sender, RoutedEventArgs e) {
			var Range = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
			ParameterSetupControllerValue(Res2Str("monitoring_temper3_cal"), txtSetupMonitoring3Correction.Text, "℃",
				378,
				10,
				Range,
				-20, 20);
		}

		private void btnSetupDefrostTemperCorrection_Click(object sender, RoutedEventArgs e) {
			var Range = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
			ParameterSetupControllerValue(Res2Str("defrost_temper_cal"), txtSetupDefrostTemperCorrection.Text, "℃",
				379,
				10,
				Range,
				-20, 20);
		}
		/// <summary>
		/// The code table holds 14 choices, 0 to 13. The same table is repeated for AO2 to AO4, so
		/// adding a choice means editing all four handlers.
		/// </summary>
		private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e) {
			var items = new ListValueItems {
				{ 0, Res2Str("cooling") },
				{ 1, Res2Str("heating") },
				{ 2, Res2Str("humidify") },
				{ 3, Res2Str("temper") },
				{ 4, Res2Str("humi") },
				{ 5, Res2Str("oa_damper") },
				{ 6, Res2Str("ea_damper") },
				{ 7, Res2Str("ra_damper") },
				{ 8, Res2Str("sa_damper") },
				{ 9, Res2Str("co2_direct_prop") },				
				{ 10, Res2Str("co2_inverse_prop") },
				{ 11, "CO₂REC" },
				{ 12, Res2Str("co2_damper") },
				{ 13, Res2Str("fan_rate") }
			};
			// Address 333 is written, and its current code is read back from recent_data[133].
			SetupControllerListValue("AO1", controller.recent_data[133], 333, true, items);
		}

		private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e) {
			var items = new ListValueItems {
				{ 0, Res2Str("cooling") },
				{ 1, Res2Str("heating") },
				{ 2, Res2Str("humidify") },
				{ 3, Res2Str("temper") },
				{ 4, Res2Str("humi") },
				{ 5, Res2Str("oa_damper") },
				{ 6, Res2Str("ea_damper") },
				{ 7, Res2Str("ra_damper") },
				{ 8, Res2Str("sa_damper") },
				{ 9, Res2Str("co2_direct_prop") },
				{ 10, Res2Str("co2_inverse_prop") },
				{ 11, "CO₂REC" },
				{ 12, Res2Str("co2_damper") },
				{ 13, Res2Str("fan_rate") }
			};
			SetupControllerListValue("AO2", controller.recent_data[134], 334, true, items);
		}

		private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e) {
			var items = new ListValueItems {
				{ 0, Res2Str("cooling") },
				{ 1, Res2Str("heating") },
				{ 2, Res2Str("humidify") },
				{ 3, Res2Str("temper") },
				{ 4, Res2Str("humi") },
				{ 5, Res2Str("oa_damper") },
				{ 6, Res2Str("ea_damper") },
				{ 7, Res2Str("ra_damper") },
				{ 8, Res2Str("sa_damper") },
				{ 9, Res2Str("co2_direct_prop") },
				{ 10, Res2Str("co2_inverse_prop") },
				{ 11, "CO₂REC" },
				{ 12, Res2Str("co2_damper") },
				{ 13, Res2Str("fan_rate") }
			};
			SetupControllerListValue("AO3", controller.recent_data[135], 335, true, items);
		}

		private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e) {
			var items = new ListValueItems {
				{ 0, Res2Str("cooling") },
				{ 1, Res2Str("heating") },
				{ 2, Res2Str("humidify") },
				{ 3, Res2Str("temper") },
				{ 4, Res2Str("humi") },
				{ 5, Res2Str("oa_damper") },
				{ 6, Res2Str("ea_damper") },
				{ 7, Res2Str("ra_damper") },
				{ 8, Res2Str("sa_damper") },
				{ 9, Res2Str("co2_direct_prop") },
				{ 10, Res2Str("co2_inverse_prop") },
				{ 11, "CO₂REC" },
				{ 12, Res2Str("co2_damper") },
				{ 13, Res2Str("fan_rate") }
			};
			SetupControllerListValue("AO4", controller.recent_data[136], 336, true, items);
		}

		/// <summary>
		/// The analog output corrections (337 to 340) use whole percent (scale 1), unlike the
		/// tenth-based sensor offsets above.
		/// </summary>
		private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e) {
			var Range = string.Format("{0} : -20~20%", Res2Str("range"));
			ParameterSetupControllerValue(Res2Str("ao1_cal"), txtSetupAO1Correction.Text, "%",
				337,
				1,
				Range,
				-20, 20);
		}

		private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e) {
			var Range = string.Format("{0} : -20~20%", Res2Str("range"));
			ParameterSetupControllerValue(Res2Str("ao2_cal"), txtSetupAO2Correction.Text, "%",
				338,
				1,
				Range,
				-20, 20);
		}

		private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e) {
			var Range = string.Format("{0} : -20~20%", Res2Str("range"));
			ParameterSetupControllerValue(Res2Str("ao3_cal"), txtSetupAO3Correction.Text, "%",
				339,
				1,
				Range,
				-20, 20);
		}

		private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e) {
			var Range = string.Format("{0} : -20~20%", Res2Str("range"));
			ParameterSetupControllerValue(Res2Str("ao4_cal"), txtSetupAO4Correction.Text, "%",
				340,
				1,
				Range,
				-20, 20);
		}

		/// <summary>
		/// The minimum's upper bound is the live maximum from recent_data[93], which is the read
		/// side of address 293. The two values therefore cannot cross: if the maximum is 80, the
		/// range offered becomes 0 to 80.
		/// </summary>
		private void btnSetupCO2PropMin_Click(object sender, RoutedEventArgs e) {
			var max = controller.recent_data[93];
			var Range = string.Format("{0} : 0~{1}%", Res2Str("range"), max);
			ParameterSetupControllerValue(Res2Str("co2_fan_rate_min_run"),
				txtSetupCO2PropMin.Text,
				"%",
				292,
				1,
				Range,
				0, max);
		}

		/// <summary>
		/// The maximum's lower bound is the live minimum from recent_data[92], which is address
		/// 292. With a minimum of 30, the range becomes 30 to 100.
		/// </summary>
		private void btnSetupCO2PropMax_Click(object sender, RoutedEventArgs e) {
			var min = controller.recent_data[92];
			var Range = string.Format("{0} : {1}~100%", Res2Str("range"), min);
			ParameterSetupControllerValue(Res2Str("co2_fan_rate_max_run"),
				txtSetupCO2PropMax.Text,
				"%",
				293,
				1,
				Range,
				min, 100);
		}

		/// <summary>
		/// Sensor enable switches use the code 0 for unused and 1 for used. Each one reads the
		/// register at its write address minus 200.
		/// </summary>
		private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e) {
			var items = new ListValueItems {
				{ 0, Res2Str("unused") },
				{ 1, Res2Str("used") }
			};
			SetupControllerListValue(Res2Str("enable_oa_sensor"), controller.recent_data[161], 361, true, items);
		}

		private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e) {
			var items = new ListValueItems {
				{ 0, Res2Str("unused") },
				{ 1, Res2Str("used") }
			};
			SetupControllerListValue(Res2Str("enable_ea_sensor"), controller.recent_data[162], 362, true, items);
		}

		private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e) {
			var items = new ListValueItems {
				{ 0, Res2Str("unused") },
				{ 1, Res2Str("used") }
			};
			SetupControllerListValue(Res2Str("enable_mix_sensor"), controller.recent_data[163], 363, true, items);
		}

		/// <summary>
		/// The CO₂ source choice uses different labels: code 0 means analog input and code 1 means
		/// communication.
		/// </summary>
		private void btnSetupCO2Sensor_Click(object sender, RoutedEventArgs e) {
			var items = new ListValueItems {
				{ 0, "AI" },
				{ 1, Res2Str("comm") }
			};
			SetupControllerListValue("CO₂", controller.recent_data[197], 397, true, items);
		}

		private void btnSetupMonitoring1Sensor_Click(object sender, RoutedEventArgs e) {
			var items = new ListValueItems {
				{ 0, Res2Str("unused") },
				{ 1, Res2Str("used") }
			};
			SetupControllerListValue(Res2Str("enable_monitoring_temper1"), controller.recent_data[157], 357, true, items);
		}

		private void btnSetupMonitoring2Sensor_Click(object sender, RoutedEventArgs e) {
			var items = new ListValueItems {
				{ 0, Res2Str("unused") },
				{ 1, Res2Str("used") }
			};
			SetupControllerListValue(Res2Str("enable_monitoring_temper2"), controller.recent_data[158], 358, true, items);
		}

		private void btnSetupMonitoring3Sensor_Click(object sender, RoutedEventArgs e) {
			var items = new ListValueItems {
				{ 0, Res2Str("unused") },
				{ 1, Res2Str("used") }
			};
			SetupControllerListValue(Res2Str("enable_monitoring_temper3"), controller.recent_data[159], 359, true, items);
		}

		private void btnSetupAI4Sensor_Click(object sender, RoutedEventArgs e) {
			var items = new ListValueItems {
				{ 0, Res2Str("unused") },
				{ 1, Res2Str("used") }
			};
			SetupControllerListValue(Res2Str("enable_defrost_temper_sensor"), controller.recent_data[160], 360, true, items);
		}

		/// <summary>
		/// As with the CO₂ fan-rate pair, each limit is bounded by the other's live register. The
		/// lower limit (380) is capped by recent_data[181], the read side of the upper limit at
		/// 381.
		/// </summary>
		private void btnAIRangeSetupCO2LowerLimit_Click(object sender, RoutedEventArgs e) {
			var max = controller.recent_data[181];
			var Range = string.Format("{0} : 0~{1}ppm", Res2Str("range"), max);
			ParameterSetupControllerValue(Res2Str("ai_sensor_co2_lower_limit"),
				txtAIRangeSetupCO2LowerLimit.Text,
				"ppm",
				380,
				1,
				Range,
				0, max);
		}

		/// <summary>
		/// The upper limit's floor is the current lower limit in recent_data[180], and its ceiling
		/// is fixed at 10000 ppm.
		/// </summary>
		private void btnAIRangeSetupCO2UpperLimit_Click(object sender, RoutedEventArgs e) {
			var min = controller.recent_data[180];
			var Range = string.Format("{0} : {1}~10000ppm", Res2Str("range"), min);
			ParameterSetupControllerValue(Res2Str("ai_sensor_co2_upper_limit"),
				txtAIRangeSetupCO2UpperLimit.Text,
				"ppm",
				381,
				1,
				Range,
				min, 10000);
		}

		/// <summary>
		/// The handlers from here on pass sender instead of a caption and the current text to the
		/// list and parameter overloads.
		/// </summary>
		private void btnSetupHumidifierType_Click(object sender, RoutedEventArgs e) {
			var items = new ListValueItems {
				{ 0, Res2Str("unused") },
				{ 1, Res2Str("electrode") },
				{ 2, Res2Str("heat_type") },
				{ 3, Res2Str("direct_prop") },
				{ 4, Res2Str("inverse_prop") }
			};
			SetupControllerListValue(sender, controller.recent_data[94], 294, true, items);
		}

		private void btnSetupElectrodeVolt_Click(object sender, RoutedEventArgs e) {
			var items = new ListValueItems {
				{ 0, "220V" },
				{ 1, "380V" },
				{ 2, "440V" },
				{ 3, "460V" },
				{ 4, "480V" }
			};
			SetupControllerListValue(sender, controller.recent_data[95], 295, true, items);
		}

		/// <summary>
		/// The capacity is whole kilograms from 2 to 45 and is written to address 296.
		/// </summary>
		private void btnSetupElectrodeCapacity_Click(object sender, RoutedEventArgs e) {
			var Range = string.Format("{0} : 2~45kg", Res2Str("range"));
			ParameterSetupControllerValue(sender, "kg", 296,
				1,
				Range,
				2, 45);
		}

		private void btnSetupElectrodeDranCount_Click(object sender, RoutedEventArgs e) {
			var Range = string.Format("{0} : 7~15{1}", Res2Str("range"), Res2Str("count"));
			ParameterSetupControllerValue(sender, Res2Str("count"), 297,
				1,
				Range,
				7, 15);
		}

		/// <summary>
		/// The output type is a two-choice list: code 0 for continuity and code 1 for cycle,
		/// written to 317.
		/// </summary>
		private void btnSetupHumidOutputType_Click(object sender, RoutedEventArgs e) {
			var items = new ListValueItems {
				{ 0, Res2Str("continuity") },
				{ 1, Res2Str("cycle") }
			};
			SetupControllerListValue(sender, controller.recent_data[117], 317, true, items);
		}

		/// <summary>
		/// The output time (318) must be at least 1 second, while the output cycle below (319)
		/// allows 0.
		/// </summary>
		private void btnSetupHumidOutputTime_Click(object sender, RoutedEventArgs e) {
			var Range = string.Format("{0} : 1~9999{1}", Res2Str("range"), Res2Str("sec"));
			ParameterSetupControllerValue(sender, Res2Str("sec"), 318,
				1,
				Range,
				1, 9999);
		}

		private void btnSetupHumidOutputCycle_Click(object sender, RoutedEventArgs e) {
			var Range = string.Format("{0} : 0~9999{1}", Res2Str("range"), Res2Str("sec"));
			ParameterSetupControllerValue(sender, Res2Str("sec"), 319,
				1,
				Range,
				0, 9999);
		}

		/// <summary>
		/// The schedule enable and the step count pass false as the fourth argument, where every
		/// other list setting in this file passes true.
		/// </summary>
		private void btnScheduleSetupUse_Click(object sender, RoutedEventArgs e) {
			var items = new ListValueItems {
				{ 0, Res2Str("unused") },
				{ 1, Res2Str("used") }
			};
			SetupControllerListValue(sender, controller.recent_data[170], 370, false, items);
		}

		/// <summary>
		/// The step list is keyed 1 to 10 rather than from 0, so the code written to 371 equals the
		/// step number shown.
		/// </summary>
		private void btnScheduleStep_Click(object sender, RoutedEventArgs e) {
			var items = new ListValueItems();
			for (var i = 0; i < 10; i++) {
				// Each label is the step number followed by the localized "step_2" suffix.
				items.Add(i + 1, string.Format("{0}{1}", i + 1, Res2Str("step_2")));
			}
			SetupControllerListValue(sender, controller.recent_data[171], 371, false, items);
		}

		/// <summary>
		/// Copies the current schedule registers into the dialog model as display strings, then
		/// calls Update. It does nothing until btnSetting_Schedule_Click has stored a model. Each
		/// array is walked up to its own length, and the register for step idx is the field's write
		/// address minus 200 plus idx × 8.
		/// </summary>
		private void RefreshSchedule() {
			if (scheduleWndModel != null) {
				var idx = 0;
				var reg = 0;
				var addr = 0;

				idx = 0;
				while (idx < scheduleWndModel.RunTime.Length) {
					addr = 382;
					// For run time at idx 2: 382 - 200 + 16 = 198, which is the read side of
					// address 398 used by scheduleWnd_OnSettingRunTime for step 3.
					reg = addr - 200 + idx * 8;
					scheduleWndModel.RunTime[idx] = string.Format("{0}{1}", controller.recent_data[reg], Res2Str("hours"));
					idx++;
				}
				idx = 0;
				while (idx < scheduleWndModel.Temps.Length) {
					addr = 383;
					reg = addr - 200 + idx * 8;
					// Temperature and humidity are stored in tenths and scaled back by 0.1. A
					// register value of 235 therefore shows as "23.5℃".
					scheduleWndModel.Temps[idx] = string.Format("{0:F1}{1}", controller.recent_data[reg] * 0.1, "℃");
					idx++;
				}
				idx = 0;
				while (idx < scheduleWndModel.Humis.Length) {
					addr = 384;
					reg = addr - 200 + idx * 8;
					scheduleWndModel.Humis[idx] = string.Format("{0:F1}{1}", controller.recent_data[reg] * 0.1, "%");
					idx++;
				}
				idx = 0;
				while (idx < scheduleWndModel.Co2.Length) {
					addr = 385;
					reg = addr - 200 + idx * 8;
					// CO₂ is shown as the raw register value with a ppm suffix, with no scaling.
					scheduleWndModel.Co2[idx] = string.Format("{0}{1}", controller.recent_data[reg], "ppm");
					idx++;
				}
				idx = 0;
				while (idx < scheduleWndModel.LampOutputTime.Length) {
					addr = 386;
					reg = addr - 200 + idx * 8;
					scheduleWndModel.LampOutputTime[idx] = string.Format("{0}{1}", controller.recent_data[reg], Res2Str("sec"));
					idx++;
				}
				idx = 0;
				while (idx < scheduleWndModel.LampWaitingTime.Length) {
					addr = 387;
					reg = addr - 200 + idx * 8;
					scheduleWndModel.LampWaitingTime[idx] = string.Format("{0}{1}", controller.recent_data[reg], Res2Str("sec"));
					idx++;
				}
				idx = 0;
				while (idx < scheduleWndModel.HumiOutputTime.Length) {
					addr = 388;
					reg = addr - 200 + idx * 8;
					scheduleWndModel.HumiOutputTime[idx] = string.Format("{0}{1}", controller.recent_data[reg], Res2Str("sec"));
					idx++;
				}
				idx = 0;
				while (idx < scheduleWndModel.HumiWaitingTime.Length) {
					addr = 389;
					reg = addr - 200 + idx * 8;
					scheduleWndModel.HumiWaitingTime[idx] = string.Format("{0}{1}", controller.recent_data[reg], Res2Str("sec"));
					idx++;
				}
				// The model is refreshed only after all eight arrays are filled, so the dialog
				// sees the complete snapshot at once.
				scheduleWndModel.Update();
			}
		}

		/// <summary>
		/// Builds the schedule dialog, keeps its model in scheduleWndModel, and wires each per-step
		/// edit event to a handler that writes one register.
		/// </summary>
		private void btnSetting_Schedule_Click(object sender, RoutedEventArgs e) {
			var __dlg = new Schedul_10Step_Setup_for_Torvalor_Co2License();
			// The model must be stored before RefreshSchedule runs, because RefreshSchedule
			// returns early while scheduleWndModel is null.
			scheduleWndModel = __dlg.GetModel();
			// All ten steps are marked as used, so the dialog treats every step as active.
			for (var i = 0; i < 10; i++) {
				scheduleWndModel.UseSteps[i] = true;
			}
			__dlg.Owner = XProtocolManager.Instance().Owner;
			__dlg.OnSettingRuntime += scheduleWnd_OnSettingRunTime;
			__dlg.OnSettingTemp += scheduleWnd_OnSettingTemp;
			__dlg.OnSettingHumi += scheduleWnd_OnSettingHumi;
			__dlg.OnSettingCo2 += scheduleWnd_OnSettingCo2;
			__dlg.OnSettingLampOutputTime += scheduleWnd_OnSettingLampOutputTime;
			__dlg.OnSettingLampWaitingTimei += scheduleWnd_OnSettingLampWaitingTime;
			__dlg.OnSettingHumiOutputTime += scheduleWnd_OnSettingHumiOutputTime;
			__dlg.OnSettingHumiWaitingTime += scheduleWnd_OnSettingHumiWaitingTime;
			// The model is filled from recent_data before ShowDialog, which blocks until the
			// dialog closes.
			RefreshSchedule();
			__dlg.ShowDialog();
		}

		/// <summary>
		/// Steps outside 1 to 10 are ignored. Each step owns an eight-register block, and run time
		/// is the first field in it.
		/// </summary>
		private void scheduleWnd_OnSettingRunTime(int step, string current) {
			if (step < 1 || step > 10) return;
			// For step 1 the address is 382; for step 10 it is 382 + 72 = 454.
			var addr = (ushort)(382 + (step - 1) * 8);
			SetupControllerValue(string.Format("{0}{1} {2}", step, Res2Str("step"), Res2Str("operation_time")), current, Res2Str("hours"), addr,
				1,
				Range2Str("1~99", Res2Str("hours")),
				1, 99);
		}

		/// <summary>
		/// The temperature is the second field in the block: step 3 writes 383 + 16 = 399, in
		/// tenths (scale 10) over -20.0 to 80.0.
		/// </summary>
		private void scheduleWnd_OnSettingTemp(int step, string current) {
			if (step < 1 || step > 10) return;
			var addr = (ushort)(383 + (step - 1) * 8);
			SetupControllerValue(string.Format("{0}{1} {2}", step, Res2Str("step"), Res2Str("temper")), current, "℃", addr,
				10,
				Range2Str("-20.0~80.0", "℃"),
				-20, 80);
		}

		/// <summary>
		/// Humidity is the third field in the block, handled in tenths over 0.0 to 100.0%.
		/// </summary>
		private void scheduleWnd_OnSettingHumi(int step, string current) {
			if (step < 1 || step > 10) return;
			var addr = (ushort)(384 + (step - 1) * 8);
			SetupControllerValue(string.Format("{0}{1} {2}", step, Res2Str("step"), Res2Str("humi")), current, "%", addr,
				10,
				Range2Str("0.0~100.0", "%"),
				0, 100);
		}

		/// <summary>
		/// CO₂ is the fourth field, in whole ppm from 0 to 10000.
		/// </summary>
		private void scheduleWnd_OnSettingCo2(int step, string current) {
			if (step < 1 || step > 10) return;
			var addr = (ushort)(385 + (step - 1) * 8);
			SetupControllerValue(string.Format("{0}{1} {2}", step, Res2Str("step"), "CO₂"), current, "ppm", addr,
				1,
				Range2Str("0~10000", "ppm"),
				0, 10000);
		}

		/// <summary>
		/// The lamp output time is the fifth field in the block, in whole seconds from 1 to 9999.
		/// </summary>
		private void scheduleWnd_OnSettingLampOutputTime(int step, string current) {
			if (step < 1 || step > 10) return;
			var addr = (ushort)(386 + (step - 1) * 8);
			SetupControllerValue(string.Format("{0}{1} {2}", step, Res2Str("step"), Res2Str("lamp_output_time")), current
				,Res2Str("sec"), addr,
				1,
				Range2Str("1~9999", Res2Str("sec")),
				1, 9999);
		}
		#endregion
	}
}
