/*
 * Click handlers for a detail view that let the user edit numbered controller settings. Each
 * handler builds a localized range text with Res2Str, picks a unit, an address, a scale and
 * numeric bounds, and passes them to one of the base view's setup helpers. Current values are
 * always read from controller.recent_data at the address minus 200, so address 314 is read from
 * index 114. The schedule part opens a modal ten-step editor and fills its shared model through
 * RefreshSchedule. Edits from that window are written back at 382 + field + (step - 1) * 8.
 */
using System.Windows;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
	/// <summary>
	/// DV_TORVALOR_HVACCO2License_DDC470_V104.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class DV_TORVALOR_HVACCO2License_DDC470_V104 : BaseDetailView
	{
        #region Event handlers
        #region 시간 설정 - Right #1																		fromDDC-470
        /// <summary>
        /// Sets a whole-second value at address 314, in the range 1~250. Unlike the Halon and
        /// remote alarm handlers, it passes sender in place of a title and text box text. The
        /// trailing flag is true when recent_data[114], the slot for address 314, currently equals
        /// the 0 that is passed next to the "unused" label.
        /// </summary>
        private void btnSetupWaterLevel1Alarm_Click(object sender, RoutedEventArgs e)
        {
            // rangeDesc is only text shown to the user. The numeric bounds go to the helper
            // separately as 1 and 250, so changing the range means editing both places.
            string rangeDesc
                = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            // Scale 1 means the word holds whole seconds with no decimal.
            SetupControllerValue_SingleMatchedValue(
                sender,
                Res2Str("sec"),
                314,		// Address : 314
                1,
                rangeDesc,
                1, 250,
                true,
                0,
                Res2Str("unused"),
                controller.recent_data[114] == 0);
        }
        /// <summary>
        /// Same pattern as the first water level alarm, for address 315. Its current value is in
        /// recent_data[115], which the flag compares against the 0 sentinel.
        /// </summary>
        private void btnSetupWaterLevel2Alarm_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc
                = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(
                sender,
                Res2Str("sec"),
                315,		// Address : 315
                1,
                rangeDesc,
                1, 250,
                true,
                0,
                    Res2Str("unused"),
                controller.recent_data[115] == 0);
        }
        /// <summary>
        /// Takes the title from the alarm_time_halon resource and the current text from
        /// txtSetupHalonAlarm instead of from sender. Address 312 is read back at recent_data[112].
        /// </summary>
        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc
                = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(
                Res2Str("alarm_time_halon"),
                txtSetupHalonAlarm.Text,
                Res2Str("sec"),
                312,				// Address : 312
                1,
                rangeDesc,
                1, 250,
                true,
                0,
                Res2Str("unused"),
                controller.recent_data[112] == 0);
        }   
        /// <summary>
        /// Same as the Halon handler for address 313, labelled with alarm_time_remote. The flag
        /// checks recent_data[113] against 0.
        /// </summary>
        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc
                = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(

                Res2Str("alarm_time_remote"),                               
                txtSetupRemoteAlarm.Text,
                Res2Str("sec"),
                313,				// Address : 313
                1,
                rangeDesc,
                1, 250, 
                true,
                0,
                Res2Str("unused"),
                controller.recent_data[113] == 0);
        }
        #endregion

        #region 온습도 설정 - Right #2																		fromDDC-470
        /// <summary>
        /// Scale 10 pairs the whole-number bounds -20 and 80 with one-decimal text, matching the
        /// tenths that RefreshSchedule reads. In those tenths a stored 235 stands for 23.5℃.
        /// </summary>
        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc
                = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));

            // The sentinel here is -201 rather than 0, because 0 lies inside the -20..80 range. In
            // tenths, -201 is -20.1, just below the -20.0 floor. The flag is true when
            // recent_data[62], the slot for address 262, equals -201.
            SetupControllerValue_SingleMatchedValue(
                Res2Str("alarm_high_temper"),
                txtSetupHighTempAlarm.Text,
                "℃",
                262,			// Address : 262
                10,
                rangeDesc,
                -20, 80,
                true,
                -201,
                Res2Str("unused"),
                controller.recent_data[62] == -201);
        }
        /// <summary>
        /// Low temperature alarm at address 263, with bounds -20..90 in tenths. recent_data[63] is
        /// compared against the same -201 sentinel.
        /// </summary>
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc
                = string.Format("{0} : -20.0~90.0℃", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(
                Res2Str("alarm_low_temper"),
                txtSetupLowTempAlarm.Text,
                "℃",
                263,				// Address : 263
                10,
                rangeDesc,
                -20, 90, 
                true,
                -201,
                Res2Str("unused"),
                controller.recent_data[63] == -201);
        }
        /// <summary>
        /// High humidity alarm at address 264, in tenths with bounds 0..100. The sentinel is -1,
        /// which in tenths is -0.1, just below the 0.0 floor, so 0 stays a real setting. The
        /// current word is recent_data[64].
        /// </summary>
        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc
                = string.Format("{0} : 0.0~100.0%", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(
                Res2Str("high_humi_alarm"),
                txtSetupHighHumidAlarm.Text,
                "%",
                264,				// Address : 264
                10,
                rangeDesc,
                0, 100, 
                true,
                -1,
                Res2Str("unused"),
                controller.recent_data[64] == -1);
        }
        /// <summary>
        /// Low humidity alarm, same as high humidity, for address 265 and recent_data[65].
        /// </summary>
        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc
                = string.Format("{0} : 0.0~100.0%", Res2Str("range")); 

            SetupControllerValue_SingleMatchedValue(
                Res2Str("low_humi_alarm"),
                txtSetuplowHumidAlarm.Text,
                "%",
                265,				// Address : 265
                10,
                rangeDesc,
                0, 100,
                true,
                -1,
                Res2Str("unused"),
                controller.recent_data[65] == -1);
        }
        #endregion

        #region 정지기능 설정 - Middle #1															fromDDC-470
        /// <summary>
        /// Compressor restart delay in whole seconds at address 316. The wider 1~600 limit appears
        /// both in rangeDesc and in the bounds, and recent_data[116] is compared against the 0
        /// sentinel.
        /// </summary>
        private void btnSetupCompRestartDealy_Click(object sender, RoutedEventArgs e)
        {
			string rangeDesc= string.Format("{0} : 1~600{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(
                Res2Str("comp_restart_delay_time"),
                txtSetupCompRestartDelay.Text,
                Res2Str("sec"),
                316,				// Address : 316
                1,
                rangeDesc,
                1, 600,
                true,
                0,
                Res2Str("unused"),
                controller.recent_data[116] == 0);
        }
        #endregion

        #region 이상기록 설정 - Middle #2															fromDDC-470
        //온습도 이상기록 범위 설정
        private void btnSetupRecordTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // The record limit handlers call ParameterSetupControllerValue with no sentinel or
            // "unused" label, so every value has to lie in the stated range. Scale 10 again means
            // tenths, so -50..100 corresponds to -50.0~100.0℃.
            string rangeDesc
                = string.Format("{0} : -50.0~100.0℃", Res2Str("range"));

            // The lower limit's bounds are fixed and do not depend on the current upper limit at
            // 342. This differs from the CO2 fan rate and CO2 sensor limit pairs further down.
            ParameterSetupControllerValue(
                Res2Str("record_temper_lower_limit"),
                txtSetupRecordTempLowerLimit.Text,
                "℃",
                341,		// Address : 341
                10,
                rangeDesc,
                -50, 100);
        }
        /// <summary>
        /// Upper temperature record limit at address 342, with the same range and scale as the
        /// lower limit at 341.
        /// </summary>
        private void btnSetupRecordTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc
                = string.Format("{0} : -50.0~100.0℃", Res2Str("range"));

            ParameterSetupControllerValue(
                Res2Str("record_temper_upper_limit"),
                txtSetupRecordTempUpperLimit.Text,
                "℃",
                342,		// Address : 342
                10,
                rangeDesc,
                -50, 100);
        }
        /// <summary>
        /// Humidity record lower limit at address 343, 0.0~100.0% in tenths.
        /// </summary>
        private void btnSetupRecordHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc
                = string.Format("{0} : 0.0~100.0%", Res2Str("range"));

            ParameterSetupControllerValue(
                Res2Str("record_humi_lower_limit"),
                txtSetupRecordHumidLowerLimit.Text,
                "%",
                343,		// Address : 343
                10,
                rangeDesc,
                0, 100);
        }
        /// <summary>
        /// Humidity record upper limit at address 344. Addresses 341 to 344 run: temperature lower,
        /// temperature upper, humidity lower, humidity upper.
        /// </summary>
        private void btnSetupRecordHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc
                = string.Format("{0} : 0.0~100.0%", Res2Str("range"));

            ParameterSetupControllerValue(
                Res2Str("record_humi_upper_limit"),
                txtSetupRecordHumidUpperLimit.Text,
                "%",
                344,		// Address : 344
                10,
                rangeDesc,
                0, 100);
        }
        #endregion

        #region Sensor Correction #1																		fromDDC-470
        /// <summary>
        /// Room temperature offset at address 320. The symmetric -20..20 bounds allow negative
        /// corrections, and scale 10 gives steps of 0.1.
        /// </summary>
        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc
                = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));

            ParameterSetupControllerValue(
                Res2Str("temper_cal"),
                txtSetupTempCorrection.Text,
                "℃",
                320,					// Address : 320
                10,
                rangeDesc,
                -20, 20);
        }
        /// <summary>
        /// Room humidity offset at address 321. Only the unit and the resource key differ from the
        /// temperature offset.
        /// </summary>
        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc
                = string.Format("{0} : -20.0~20.0%", Res2Str("range"));

            ParameterSetupControllerValue(
                Res2Str("humi_cal"),
                txtSetupHumidCorrection.Text,
                "%",
                321,					// Address : 321
                10,
                rangeDesc,
                -20, 20);
        }
        /// <summary>
        /// The outdoor, exhaust and mix offsets are not next to the room offsets. They occupy 364
        /// to 369 as temperature/humidity pairs in that order, starting here with outdoor
        /// temperature.
        /// </summary>
        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc
                = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));

            ParameterSetupControllerValue(
                Res2Str("oa_temper_cal"),
                txtSetupOutdoorTempCorrection.Text,
                "℃",
                364,				// Address : 364
                10,
                rangeDesc,
                -20, 20);
        }
        /// <summary>
        /// Outdoor humidity offset, address 365, tenths, -20..20.
        /// </summary>
        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc
                = string.Format("{0} : -20.0~20.0%", Res2Str("range"));

            ParameterSetupControllerValue(
                Res2Str("oa_humi_cal"),
                txtSetupOutdoorHumidCorrection.Text,
                "%",
                365,					// Address : 365
                10,
                rangeDesc,
                -20, 20);
        }
        /// <summary>
        /// Exhaust temperature offset, address 366, tenths, -20..20.
        /// </summary>
        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc
                = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));

            ParameterSetupControllerValue(
                Res2Str("ea_temper_cal"),
                txtSetupExhaustTempCorrection.Text,
                "℃",
                366,				// Address : 366
                10,
                rangeDesc,
                -20, 20);
        }
        /// <summary>
        /// Exhaust humidity offset, address 367, tenths, -20..20.
        /// </summary>
        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc
                = string.Format("{0} : -20.0~20.0%", Res2Str("range"));

            ParameterSetupControllerValue(
                Res2Str("ea_humi_cal"),
                txtSetupExhaustHumidCorrection.Text,
                "%",
                367,					// Address : 367
                10,
                rangeDesc,
                -20, 20);
        }
        /// <summary>
        /// Mix temperature offset, address 368, tenths, -20..20.
        /// </summary>
        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc
                = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));

            ParameterSetupControllerValue(
                Res2Str("mix_temp_cal"),
                txtSetupMixTempCorrection.Text,
                "℃",
                368,				// Address : 368
                10,
                rangeDesc,
                -20, 20);
        }
        /// <summary>
        /// Mix humidity offset, address 369, the last of the 364 to 369 block.
        /// </summary>
        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc
                = string.Format("{0} : -20.0~20.0%", Res2Str("range"));

            ParameterSetupControllerValue(
                Res2Str("mix_humi_cal"),
                txtSetupMixHumidCorrection.Text,
                "%",
                369,					// Address : 369
                10,
                rangeDesc,
                -20, 20);
        }
        /// <summary>
        /// The CO2 offset at address 375 uses scale 1, so -200..200 are whole ppm with no decimal,
        /// unlike the tenths-based temperature and humidity offsets.
        /// </summary>
        private void btnSetupCO2Correction_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc
                = string.Format("{0} : -200~200ppm", Res2Str("range"));

            ParameterSetupControllerValue(
                Res2Str("co2_cal"),
                txtSetupCO2Correction.Text,
                "ppm",
                375,						// Address : 375
                1,
                rangeDesc,
                -200, 200);
        }
        #endregion

        #region Sensor Correction #2																		fromDDC-470
        /// <summary>
        /// The monitoring temperature offsets occupy 376 to 378, and the defrost offset follows at
        /// 379. All use tenths with -20..20 bounds.
        /// </summary>
        private void btnSetupMonitoring1Correction_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc
                = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));

            ParameterSetupControllerValue(
                Res2Str("monitoring_temper1_cal"),
                txtSetupMonitoring1Correction.Text,
                "℃",
                376,				// Address : 376
                10,
                rangeDesc,
                -20, 20);
        }
        /// <summary>
        /// Second monitoring temperature offset, address 377.
        /// </summary>
        private void btnSetupMonitoring2Correction_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc
                = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));

            ParameterSetupControllerValue(
                Res2Str("monitoring_temper2_cal"),
                txtSetupMonitoring2Correction.Text,
                "℃",
                377,				// Address : 377
                10,
                rangeDesc,
                -20, 20);
        }
        /// <summary>
        /// Third monitoring temperature offset, address 378.
        /// </summary>
        private void btnSetupMonitoring3Correction_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc
                = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));

            ParameterSetupControllerValue(
                Res2Str("monitoring_temper3_cal"),
                txtSetupMonitoring3Correction.Text,
                "℃",
                378,				// Address : 378
                10,
                rangeDesc,
                -20, 20);
        }
        /// <summary>
        /// Defrost temperature offset, address 379. The enable switch for this sensor is the AI4
        /// handler at address 360.
        /// </summary>
        private void btnSetupDefrostTemperCorrection_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc
                = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));

            ParameterSetupControllerValue(
                Res2Str("defrost_temper_cal"),
                txtSetupDefrostTemperCorrection.Text,
                "℃",
                379,				// Address : 379
                10,
                rangeDesc,
                -20, 20);
        }
        #endregion

        #region AO Setup																							fromDDC-470
        /// <summary>
        /// Offers fourteen output function choices with keys 0 to 13. Item 11 uses a literal label
        /// instead of a resource key. The current selection comes from recent_data[133], the slot
        /// for address 333, cast to int for the helper.
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            // The list is rebuilt on every click, separately in each of the four AO handlers.
            // Adding or renumbering a choice means editing all four lists the same way.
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

            // The title is the literal "AO1" rather than a resource. The fourth argument is true
            // here, as in most list setups in this view; only the schedule list setups pass false.
            SetupControllerListValue("AO1", (int)controller.recent_data[133], 333, true, items);
        }
        /// <summary>
        /// AO2 output function: same fourteen-entry list, address 334, current value from
        /// recent_data[134].
        /// </summary>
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

            SetupControllerListValue(
                "AO2",
                (int)controller.recent_data[134],
                334,
                true,
                items);
        }
        /// <summary>
        /// AO3 output function: address 335, current value from recent_data[135].
        /// </summary>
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

            SetupControllerListValue(
                "AO3",
                (int)controller.recent_data[135],
                335,
                true,
                items);
        }
        /// <summary>
        /// AO4 output function: address 336, current value from recent_data[136].
        /// </summary>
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
            SetupControllerListValue(
                "AO4",                
                (int)controller.recent_data[136],
                336,
                true,
                items);
        }

        /// <summary>
        /// The analog output offsets at 337 to 340 use scale 1, in whole percent, with -20..20
        /// bounds. They are not tenths like the sensor offsets.
        /// </summary>
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc
                = string.Format("{0} : -20~20%", Res2Str("range"));

            ParameterSetupControllerValue(
                Res2Str("ao1_cal"),
                txtSetupAO1Correction.Text,
                "%",
                337,						// Address : 337
                1,
                rangeDesc,
                -20, 20);
        }
        /// <summary>
        /// AO2 offset, address 338, whole percent.
        /// </summary>
        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc
                = string.Format("{0} : -20~20%", Res2Str("range"));

            ParameterSetupControllerValue(
                Res2Str("ao2_cal"),
                txtSetupAO2Correction.Text,
                "%",
                338,						// Address : 338
                1,
                rangeDesc,
                -20, 20);
        }
        /// <summary>
        /// AO3 offset, address 339, whole percent.
        /// </summary>
        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc
                = string.Format("{0} : -20~20%", Res2Str("range"));

            ParameterSetupControllerValue(
                Res2Str("ao3_cal"),
                txtSetupAO3Correction.Text,
                "%",
                339,						// Address : 339
                1,
                rangeDesc,
                -20, 20);
        }
        /// <summary>
        /// AO4 offset, address 340, whole percent.
        /// </summary>
        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc
                = string.Format("{0} : -20~20%", Res2Str("range"));

            ParameterSetupControllerValue(
                Res2Str("ao4_cal"),
                txtSetupAO4Correction.Text,
                "%",
                340,						// Address : 340
                1,
                rangeDesc,
                -20, 20);
        }

        #endregion

        #region CO2 FAN Rate													- 팬 제어 카드																fromDDC-470
        /// <summary>
        /// The allowed top for the minimum fan rate is the controller's current maximum, read from
        /// recent_data[93] (address 293). For example, a stored maximum of 80 gives the text
        /// "0~80%" and bounds 0 and 80.
        /// </summary>
        private void btnSetupCO2PropMin_Click(object sender, RoutedEventArgs e)
        {
            // This is taken from the latest values in recent_data, not from the maximum's text
            // box. A maximum typed but not yet sent plays no part here.
            int currentCO2PropMax = controller.recent_data[93];
            string rangeDesc
                = string.Format("{0} : 0~{1}%", Res2Str("range"), currentCO2PropMax);
            
            ParameterSetupControllerValue(
                Res2Str("co2_fan_rate_min_run"),
                txtSetupCO2PropMin.Text,
                "%",
                292,					// Address : 292
                1,
                rangeDesc,
                0, currentCO2PropMax);
        }
        /// <summary>
        /// Mirror of the minimum: the floor is the current minimum from recent_data[92] (address
        /// 292), and the top is fixed at 100. A stored minimum of 30 gives "30~100%" and bounds 30
        /// and 100.
        /// </summary>
        private void btnSetupCO2PropMax_Click(object sender, RoutedEventArgs e)
        {
            int currentCO2PropMin = controller.recent_data[92];
            string rangeDesc
                = string.Format("{0} : {1}~100%", Res2Str("range"), currentCO2PropMin);

            ParameterSetupControllerValue(
                Res2Str("co2_fan_rate_max_run"),
                txtSetupCO2PropMax.Text,
                "%",
                293,					// Address : 293
                1,
                rangeDesc,
                currentCO2PropMin, 100);
        }

        #endregion

        #region AI Setup 																						fromDDC-470
        /// <summary>
        /// Outdoor air sensor enable, where key 0 is unused and key 1 is used. It is stored at
        /// address 361, with the current key read from recent_data[161].
        /// </summary>
        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(
                Res2Str("enable_oa_sensor"),
                (int)controller.recent_data[161],
                361,						// Address : 361
                true,
                items);
        }
        /// <summary>
        /// Exhaust air sensor enable, address 362, current key from recent_data[162].
        /// </summary>
        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(
                Res2Str("enable_ea_sensor"),
                (int)controller.recent_data[162],
                362,						// Address : 362
                true,
                items);
        }
        /// <summary>
        /// Mix sensor enable, address 363, current key from recent_data[163].
        /// </summary>
        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(
                Res2Str("enable_mix_sensor"),
                (int)controller.recent_data[163],
                363,						// Address : 363
                true,
                items);
        }
        /// <summary>
        /// CO2 source choice: key 0 is the literal "AI" and key 1 the comm resource. It is stored
        /// at address 397, with the current key from recent_data[197]. The title is a literal with
        /// a subscript two.
        /// </summary>
        private void btnSetupCO2Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "AI");
            items.Add(1, Res2Str("comm"));

            SetupControllerListValue(
                "CO₂",
                (int)controller.recent_data[197],
                397,						// Address : 397
                true,
                items);
        }
        /// <summary>
        /// First monitoring temperature sensor enable, address 357, current key from
        /// recent_data[157].
        /// </summary>
        private void btnSetupMonitoring1Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(
                Res2Str("enable_monitoring_temper1"),
                (int)controller.recent_data[157],
                357,					// Address : 357
                true,
                items);
        }
        /// <summary>
        /// Second monitoring temperature sensor enable, address 358, current key from
        /// recent_data[158].
        /// </summary>
        private void btnSetupMonitoring2Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(
                Res2Str("enable_monitoring_temper2"),
                (int)controller.recent_data[158],
                358,					// Address : 358
                true,
                items);
        }
        /// <summary>
        /// Third monitoring temperature sensor enable, address 359, current key from
        /// recent_data[159].
        /// </summary>
        private void btnSetupMonitoring3Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(
                Res2Str("enable_monitoring_temper3"),
                (int)controller.recent_data[159],
                359,					// Address : 359
                true,
                items);
        }
        /// <summary>
        /// The fourth analog input's enable is labelled with the defrost temperature sensor
        /// resource. It is stored at address 360, with the current key from recent_data[160].
        /// </summary>
        private void btnSetupAI4Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(
                Res2Str("enable_defrost_temper_sensor"),
                (int)controller.recent_data[160],
                360,					// Address : 360
                true,
                items);
        }
        #endregion

        #region AI Range																							fromDDC-470
        /// <summary>
        /// The CO2 lower limit's top is the current upper limit, read from recent_data[181]
        /// (address 381). For example, an upper limit of 2000 gives "0~2000ppm" and bounds 0 and
        /// 2000.
        /// </summary>
        private void btnAIRangeSetupCO2LowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // co2Hi is read once per click, so it reflects the stored upper limit, not one being
            // edited at the same moment.
            int co2Hi = controller.recent_data[181];
            string rangeDesc
                = string.Format("{0} : 0~{1}ppm", Res2Str("range"), co2Hi);

            ParameterSetupControllerValue(
                Res2Str("ai_sensor_co2_lower_limit"),
                txtAIRangeSetupCO2LowerLimit.Text,
                "ppm",
                380,						// Address : 380
                1,
                rangeDesc,
                0, co2Hi);
        }
        /// <summary>
        /// The upper limit's floor is the current lower limit from recent_data[180] (address 380),
        /// and its top is fixed at 10000. A lower limit of 400 gives "400~10000ppm".
        /// </summary>
        private void btnAIRangeSetupCO2UpperLimit_Click(object sender, RoutedEventArgs e)
        {
            int co2Low = controller.recent_data[180];
            string rangeDesc
                = string.Format("{0} : {1}~10000ppm", Res2Str("range"), co2Low);

            ParameterSetupControllerValue(
                Res2Str("ai_sensor_co2_upper_limit"),
                txtAIRangeSetupCO2UpperLimit.Text,
                "ppm",
                381,						// Address : 381
                1,
                rangeDesc,
                co2Low, 10000);
        }

        #endregion

        #region Humid Setup																					fromDDC-470
        /// <summary>
        /// Humidifier type, with five choices keyed 0 to 4, at address 294 with the current key
        /// from recent_data[94]. Like the other handlers in this region, it passes sender instead
        /// of a title.
        /// </summary>
        private void btnSetupHumidifierType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("electrode"));
            items.Add(2, Res2Str("heat_type"));
            items.Add(3, Res2Str("direct_prop"));
            items.Add(4, Res2Str("inverse_prop"));

            SetupControllerListValue(
                sender,
                (int)controller.recent_data[94],
                294,				// Address : 294
                true,
                items);
        }
        /// <summary>
        /// The stored word is the list key, not the voltage. For example, key 1 selects "380V" and
        /// key 4 selects "480V". Address 295, with the current key from recent_data[95].
        /// </summary>
        private void btnSetupElectrodeVolt_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "220V");
            items.Add(1, "380V");
            items.Add(2, "440V");
            items.Add(3, "460V");
            items.Add(4, "480V");

            SetupControllerListValue(
                sender,
                (int)controller.recent_data[95],
                295,					// Address : 295
                true,
                items);
        }
        /// <summary>
        /// Electrode capacity in whole kg, 2~45, at address 296, using the sender overload of
        /// ParameterSetupControllerValue.
        /// </summary>
        private void btnSetupElectrodeCapacity_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc
                = string.Format("{0} : 2~45kg", Res2Str("range"));

            ParameterSetupControllerValue(
                sender,
                "kg",
                296,				// Address : 296    
                1,
                rangeDesc,
                2, 45);
        }
        /// <summary>
        /// Drain count 7~15 at address 297. The unit comes from the same count resource that is
        /// used in rangeDesc.
        /// </summary>
        private void btnSetupElectrodeDranCount_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc
                = string.Format("{0} : 7~15{1}", Res2Str("range"), Res2Str("count"));

            ParameterSetupControllerValue(
                sender,
                Res2Str("count"),
                297,			// Address : 297    
                1,
                rangeDesc,
                7, 15);
        }
        /// <summary>
        /// Humidifier output mode, key 0 for continuity and key 1 for cycle, at address 317 with
        /// the current key from recent_data[117].
        /// </summary>
        private void btnSetupHumidOutputType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("continuity"));
            items.Add(1, Res2Str("cycle"));

            SetupControllerListValue(
                sender,
                (int)controller.recent_data[117],
                317,			    // Address : 317    
                true,
                items);
        }
        /// <summary>
        /// Humidifier output time in seconds at address 318, with a minimum of 1.
        /// </summary>
        private void btnSetupHumidOutputTime_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc
                = string.Format("{0} : 1~9999{1}", Res2Str("range"), Res2Str("sec"));

            ParameterSetupControllerValue(
                sender,
                Res2Str("sec"),
                318,				// Address : 318    
                1,
                rangeDesc,
                1, 9999);
        }
        /// <summary>
        /// Output cycle at address 319 accepts 0 as its minimum, unlike output time, whose minimum
        /// is 1.
        /// </summary>
        private void btnSetupHumidOutputCycle_Click(object sender, RoutedEventArgs e)
        {
            string rangeDesc
                = string.Format("{0} : 0~9999{1}", Res2Str("range"), Res2Str("sec"));

            ParameterSetupControllerValue(
                sender,
                Res2Str("sec"),
                319,			// Address : 319    
                1,
                rangeDesc,
                0, 9999);
        }

        #endregion

        #region Schedule																							fromDDC-470
        /// <summary>
        /// Schedule enable at address 370, with the current key from recent_data[170]. The fourth
        /// argument is false here and in the step count handler, while the other list setups pass
        /// true.
        /// </summary>
        private void btnScheduleSetupUse_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(
               sender,
               (int)controller.recent_data[170],
               370,					// Address : 370
               false,
               items);
        }
       
        /// <summary>
        /// The step count keys run 1 to 10, not 0 to 9, so each key equals the step number. At i =
        /// 2 the key is 3, and the label is "3" followed by the step_2 text. The current key comes
        /// from recent_data[171] (address 371).
        /// </summary>
        private void btnScheduleStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            for (int i = 0; i < 10; i++)
            {
                items.Add(i + 1, string.Format("{0}{1}", i + 1, Res2Str("step_2")));
            }

            SetupControllerListValue(
               sender,
               (int)controller.recent_data[171],
               371,					// Address : 371
               false,
               items);
        }

        //Refresh Schedule Model
        private void RefreshSchedule()
        {
            // Nothing happens until btnSetting_Schedule_Click has stored a model in
            // scheduleWndModel. A call before any schedule window exists returns without effect.
            if (scheduleWndModel != null)
            {
                int sch_index = 0;
                int start_address = 0;
                int last_address = 0;

                //#1 RunTime
                last_address = 382;
                // Each step holds eight consecutive words starting at 382, one per field. So field
                // f of zero-based step s is read at index (382 + f) - 200 + s * 8. RunTime[0]
                // reads index 182, and RunTime[9], if present, reads index 254.
                for (sch_index = 0; sch_index < scheduleWndModel.RunTime.Length; sch_index++)
                {
                    // start_address is set back to the same base on every pass, so the index
                    // changes only through sch_index * 8.
                    start_address = last_address;
                    int controller_index = start_address - 200 + sch_index * 8;

                    // Run time is shown as the raw word with the hours resource appended, with no
                    // scaling.
                    scheduleWndModel.RunTime[sch_index]
                        = string.Format("{0}{1}",
                        controller.recent_data[(controller_index)],
                        Res2Str("hours"));
                }

                //#2 Temp
                last_address = 383;
                // Temperatures start one word later, at 383. For example, Temps[2] reads index 183
                // + 16 = 199.
                for (sch_index = 0; sch_index < scheduleWndModel.Temps.Length; sch_index++)
                {
                    start_address = last_address;
                    int controller_index = start_address - 200 + sch_index * 8;
                    // Tenths become one decimal through * 0.1 and format F1. A stored 235 becomes
                    // "23.5℃", and -45 becomes "-4.5℃".
                    scheduleWndModel.Temps[sch_index]
                        = string.Format("{0:F1}{1}",
                        controller.recent_data[(controller_index)] * 0.1,
                        "℃");
                }

                //#3 Humi
                last_address = 384;
                // Humidity starts at 384 and is also stored in tenths. A stored 455 shows as
                // "45.5%".
                for (sch_index = 0; sch_index < scheduleWndModel.Humis.Length; sch_index++)
                {
                    start_address = last_address;
                    int controller_index = start_address - 200 + sch_index * 8;
                    scheduleWndModel.Humis[sch_index]
                        = string.Format("{0:F1}{1}",
                        controller.recent_data[(controller_index)] * 0.1,
                        "%");
                }

                //#4 CO2
                last_address = 385;
                // CO2 starts at 385 and is shown in whole ppm without scaling.
                for (sch_index = 0; sch_index < scheduleWndModel.Co2.Length; sch_index++)
                {
                    start_address = last_address;
                    int controller_index = start_address - 200 + sch_index * 8;
                    scheduleWndModel.Co2[sch_index]
                        = string.Format("{0}{1}",
                        controller.recent_data[(controller_index)],
                        "ppm");
                }

                //#5 Lamp Output Time
                last_address = 386;
                // Lamp output time starts at 386, in whole seconds.
                for (sch_index = 0; sch_index < scheduleWndModel.LampOutputTime.Length; sch_index++)
                {
                    start_address = last_address;
                    int controller_index = start_address - 200 + sch_index * 8;
                    scheduleWndModel.LampOutputTime[sch_index]
                        = string.Format("{0}{1}",
                        controller.recent_data[(controller_index)],
                        Res2Str("sec"));
                }

                //#6 Lamp Waiting Time
                last_address = 387;
                // Lamp waiting time starts at 387, in whole seconds.
                for (sch_index = 0; sch_index < scheduleWndModel.LampWaitingTime.Length; sch_index++)
                {
                    start_address = last_address;
                    int controller_index = start_address - 200 + sch_index * 8;
                    scheduleWndModel.LampWaitingTime[sch_index]
                        = string.Format("{0}{1}",
                        controller.recent_data[(controller_index)],
                        Res2Str("sec"));
                }

                //#7 Humi Output Time
                last_address = 388;
                // Humidifier output time starts at 388, in whole seconds.
                for (sch_index = 0; sch_index < scheduleWndModel.HumiOutputTime.Length; sch_index++)
                {
                    start_address = last_address;
                    int controller_index = start_address - 200 + sch_index * 8;
                    scheduleWndModel.HumiOutputTime[sch_index]
                        = string.Format("{0}{1}",
                        controller.recent_data[(controller_index)],
                        Res2Str("sec"));
                }

                //#8 Humi Waiting Time
                last_address = 389;
                // Humidifier waiting time starts at 389, the eighth and last word of each step.
                // The next step begins eight words later, at 390.
                for (sch_index = 0; sch_index < scheduleWndModel.HumiWaitingTime.Length; sch_index++)
                {
                    start_address = last_address;
                    int controller_index = start_address - 200 + sch_index * 8;
                    scheduleWndModel.HumiWaitingTime[sch_index]
                        = string.Format("{0}{1}",
                        controller.recent_data[(controller_index)],
                        Res2Str("sec"));
                }

                // Called once, after all eight arrays are filled, rather than once per field.
                scheduleWndModel.Update();
            }
        }

        private void btnSetting_Schedule_Click(object sender, RoutedEventArgs e)
        {
            // A new window and model are created on each click. The model is kept in the
            // scheduleWndModel field, which is what RefreshSchedule writes into.
            Schedul_10Step_Setup_for_Torvalor_Co2License newWnd
                = new Schedul_10Step_Setup_for_Torvalor_Co2License();
            // This assignment has to come before RefreshSchedule, which returns early while the
            // field is null.
            scheduleWndModel = newWnd.GetModel();

            // All ten steps are marked in use, whatever step count is stored at address 371.
            // UseSteps must accept indices 0 to 9.
            for (int tempindex = 0; tempindex < 10; tempindex++)
            {
                scheduleWndModel.UseSteps[tempindex] = true;
            }

            // The dialog's owner is set to the owner window held by XProtocolManager.
            newWnd.Owner = XProtocolManager.Instance().Owner;
            // Each field edit in the window reaches a handler here with a 1-based step number and
            // the field's current text. The subscriptions must be made before ShowDialog, which
            // blocks until the window closes.
            newWnd.OnSettingRuntime += new Schedul_10Step_Setup_for_Torvalor_Co2License.SettingRunTime(scheduleWnd_OnSettingRunTime);
            newWnd.OnSettingTemp += new Schedul_10Step_Setup_for_Torvalor_Co2License.SettingTemp(scheduleWnd_OnSettingTemp);
            newWnd.OnSettingHumi += new Schedul_10Step_Setup_for_Torvalor_Co2License.SettingHumi(scheduleWnd_OnSettingHumi);
            newWnd.OnSettingCo2 += new Schedul_10Step_Setup_for_Torvalor_Co2License.SettingCo2(scheduleWnd_OnSettingCo2);
            newWnd.OnSettingLampOutputTime += new Schedul_10Step_Setup_for_Torvalor_Co2License.SettingLampOutputTime(scheduleWnd_OnSettingLampOutputTime);
            newWnd.OnSettingLampWaitingTimei += new Schedul_10Step_Setup_for_Torvalor_Co2License.SettingLampWaitingTiem(scheduleWnd_OnSettingLampWaitingTime);
            newWnd.OnSettingHumiOutputTime += new Schedul_10Step_Setup_for_Torvalor_Co2License.SettingHumiOutputTime(scheduleWnd_OnSettingHumiOutputTime);
            newWnd.OnSettingHumiWaitingTime += new Schedul_10Step_Setup_for_Torvalor_Co2License.SettingHumiWaitingTime(scheduleWnd_OnSettingHumiWaitingTime);

            // The model is filled from recent_data just before showing, so the window opens with
            // the latest values read from the controller.
            RefreshSchedule();
            newWnd.ShowDialog();
        }

        /// <summary>
        /// Steps are 1-based here, while RefreshSchedule's arrays are 0-based, so step 1
        /// corresponds to RunTime[0].
        /// </summary>
        private void scheduleWnd_OnSettingRunTime(int step, string current)
        {
            // Step numbers outside 1 to 10 are dropped without a write. This keeps startIndexPos
            // between 382 and 454 before the cast to ushort.
            if (step < 1
                || step > 10)
                return;

            //설정해야 되는 워드 테이블의 Start Index File
            int startIndexPos = 382 + (step - 1) * 8;

            // For example, step 4 writes address 382 + 24 = 406, which RefreshSchedule reads back
            // at index 206 as RunTime[3]. Range2Str builds the range text from the range string
            // and the unit, instead of the string.Format used by the click handlers above.
            SetupControllerValue(
                string.Format("{0}{1} {2}", step, Res2Str("step"), Res2Str("operation_time")),
                current,
                Res2Str("hours"),
                (ushort)startIndexPos,
                1,
                Range2Str("1~99", Res2Str("hours")),
                1, 99);
        }
        /// <summary>
        /// Writes a step's temperature at 383 + (step - 1) * 8, with scale 10 and bounds -20..80.
        /// Step 1 writes address 383, and step 10 writes 455.
        /// </summary>
        private void scheduleWnd_OnSettingTemp(int step, string current)
        {
            if (step < 1
                || step > 10)
                return;

            //설정해야 되는 워드 테이블의 Start Index File
            int startIndexPos = 383 + (step - 1) * 8;

            SetupControllerValue(
                string.Format("{0}{1} {2}", step, Res2Str("step"), Res2Str("temper")),
                current,
                "℃",
                (ushort)startIndexPos,
                10,
                Range2Str("-20.0~80.0", "℃"),
                -20, 80);
        }
        /// <summary>
        /// Writes a step's humidity at 384 + (step - 1) * 8, in tenths with bounds 0..100. Step 10
        /// writes address 456.
        /// </summary>
        private void scheduleWnd_OnSettingHumi(int step, string current)
        {
            if (step < 1
                || step > 10)
                return;

            //설정해야 되는 워드 테이블의 Start Index File
            int startIndexPos = 384 + (step - 1) * 8;

            SetupControllerValue(
                            string.Format("{0}{1} {2}", step, Res2Str("step"), Res2Str("humi")),
                current,
                "%",
                (ushort)startIndexPos,
                10,
                Range2Str("0.0~100.0", "%"),
                0, 100);
        }
        /// <summary>
        /// Writes a step's CO2 at 385 + (step - 1) * 8, in whole ppm with bounds 0..10000. Step 2
        /// writes address 393.
        /// </summary>
        private void scheduleWnd_OnSettingCo2(int step, string current)
        {
            if (step < 1
                || step > 10)
                return;

            //설정해야 되는 워드 테이블의 Start Index File
            int startIndexPos = 385 + (step - 1) * 8;

            SetupControllerValue(
                string.Format("{0}{1} {2}", step, Res2Str("step"), "CO₂"),
                current,
                "ppm",
                (ushort)startIndexPos,
                1,
                Range2Str("0~10000", "ppm"),
                0, 10000);
        }
        /// <summary>
        /// Writes a step's lamp output time at 386 + (step - 1) * 8, in whole seconds with bounds
        /// 1..9999. Step 3 writes address 402, which RefreshSchedule reads at index 202 as
        /// LampOutputTime[2].
        /// </summary>
        private void scheduleWnd_OnSettingLampOutputTime(int step, string current)
        {
            if (step < 1
                || step > 10)
                return;

            //설정해야 되는 워드 테이블의 Start Index File
            int startIndexPos = 386 + (step - 1) * 8;

            SetupControllerValue(
                string.Format("{0}{1} {2}", step, Res2Str("step"), Res2Str("lamp_output_time")),
                current,
                Res2Str("sec"),
                (ushort)startIndexPos,
                1,
                Range2Str("1~9999", Res2Str("sec")),
                1, 9999);
        }
        #endregion
        #endregion
    }
}
