/*
 * Handles the setup buttons of the detail view for a CO₂ ventilation controller. Each click reads
 * the current raw value from controller.recent_data, builds a localized range hint, and passes a
 * label, the textbox text, a unit, a write address, a scale and limits to a base-class setup
 * routine. Each write address is 200 above the recent_data index it mirrors: alarm time 308 is
 * shown from recent_data[108], and AO1 output 333 from recent_data[133]. Paired limits read each
 * other's current value to bound themselves. The schedule handler loads 22 values into a dialog
 * and writes them back in a fixed order, but only while the machine is stopped.
 */
using System.Windows;
using System.Windows.Controls;

using XLanguage;
using XProtocol.SetupWindows;


namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACCO2VentCtrl.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACCO2VentCtrl_DDC470_V151 : BaseDetailView
    {
        #region Settings        
        /// <summary>
        /// Sets the heating alarm delay at address 308, from 1 to 250 seconds. The value 0 is
        /// passed next to the unused label, and the final argument is true when recent_data[108]
        /// currently holds that same 0.
        /// </summary>
        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
			string help = Res2Str("range") + " : 1~250" + Res2Str("sec");			
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), this.txtSetupHeatingAlarm.Text, Res2Str("sec"), 308, 1, help, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[108] == 0);
		}

        /// <summary>
        /// Sets the humidify alarm delay at 309 and mirrors recent_data[109]. It follows the same
        /// 1–250 s range and the same 0-means-unused pairing as the heating alarm.
        /// </summary>
        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
			string help = Res2Str("range") + " : 1~250" + Res2Str("sec");
			SetupControllerValue_SingleMatchedValue(Res2Str("humidify_alarm_time"), this.txtSetupHumidAlarm.Text, Res2Str("sec"), 309, 1, help, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[109] == 0);

		}

        /// <summary>
        /// Sets the leak alarm delay at 310 and mirrors recent_data[110], with the same range and
        /// the same unused pairing.
        /// </summary>
        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
			string help = Res2Str("range") + " : 1~250" + Res2Str("sec");	
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), this.txtSetupLeakAlarm.Text, Res2Str("sec"), 310, 1, help, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[110] == 0);
		}

        /// <summary>
        /// Sets the differential pressure alarm delay at 311 and mirrors recent_data[111].
        /// </summary>
        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
			string help = Res2Str("range") + " : 1~250" + Res2Str("sec");
			SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm_time"), this.txtSetupDPAlarm.Text, Res2Str("sec"), 311, 1, help, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[111] == 0);
		}

        /// <summary>
        /// Sets the halon alarm delay at 314 and mirrors recent_data[114]. Addresses 312 and 313
        /// are not written by any handler in this file.
        /// </summary>
        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
			string help = Res2Str("range") + " : 1~250" + Res2Str("sec");
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"), this.txtSetupHalonAlarm.Text, Res2Str("sec"), 314, 1, help, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[114] == 0);
		}

        /// <summary>
        /// Sets the remote alarm delay at 315 and mirrors recent_data[115].
        /// </summary>
        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {        
			string help = Res2Str("range") + " : 1~250" + Res2Str("sec");
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), this.txtSetupRemoteAlarm.Text, Res2Str("sec"), 315, 1, help, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[115] == 0);
		}

        /// <summary>
        /// Sets the high temperature alarm at 262. The scale is 10 and the hint shows one decimal
        /// place, while the limits stay in whole degrees (-20 to 80). The value -201 is paired with
        /// the unused label, and the final argument is true when recent_data[62] equals -201.
        /// </summary>
        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
			string help = Res2Str("range") + " : -20.0~80.0℃";
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), this.txtSetupHighTempAlarm.Text, "℃", 262, 10, help, -20, 80, true, -201, Res2Str("unused"), controller.recent_data[62] == -201);
		}

        /// <summary>
        /// Sets the low temperature alarm at 263. Its upper limit is 90, not the 80 used by the
        /// high alarm. It uses the same -201 unused value, checked against recent_data[63].
        /// </summary>
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
			string help = Res2Str("range") + " : -20.0~90.0℃";
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), this.txtSetupLowTempAlarm.Text, "℃", 263, 10, help, -20, 90, true, -201, Res2Str("unused"), controller.recent_data[63] == -201);
		}

        //0~100%
        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
			string help = Res2Str("range") + " : 0.0~100.0%";
			// Sets the high humidity alarm at 264, scaled by 10. Here -1 rather than -201 is the
			// value paired with unused, checked against recent_data[64].
			SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), this.txtSetupHighHumidAlarm.Text, "%", 264, 10, help, 0, 100, true, -1, Res2Str("unused"), controller.recent_data[64] == -1);
		}

        //0~100%
        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
			string help = Res2Str("range") + " : 0.0~100.0%";
			// Sets the low humidity alarm at 265, with the same -1 unused value checked against
			// recent_data[65].
			SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), this.txtSetuplowHumidAlarm.Text, "%", 265, 10, help, 0, 100, true, -1, Res2Str("unused"), controller.recent_data[65] == -1);
		}

        //-50~100℃
        private void btnSetupRecordTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
			string help = Res2Str("range") + " : -50.0~100.0℃";
			// Sets the record temperature lower limit at 341. Unlike the CO₂ AI limits further
			// down, the lower and upper record limits are each checked only against the fixed -50
			// to 100 range, not against each other.
			ParameterSetupControllerValue(Res2Str("record_temper_lower_limit"), this.txtSetupRecordTempLowerLimit.Text, "℃", 341, 10, help, -50, 100);
		}

        //-50~100℃
        private void btnSetupRecordTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
			string help = Res2Str("range") + " : -50.0~100.0℃";
			// Sets the record temperature upper limit at 342, with the same fixed range and scale
			// 10 as the lower limit.
			ParameterSetupControllerValue(Res2Str("record_temper_upper_limit"), this.txtSetupRecordTempUpperLimit.Text, "℃", 342, 10, help, -50, 100);
		}

        //0~100%
        private void btnSetupRecordHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
			string help = Res2Str("range") + " : 0.0~100.0%";
			// Sets the record humidity lower limit at 343, from 0 to 100 % at scale 10.
			ParameterSetupControllerValue(Res2Str("record_humi_lower_limit"), this.txtSetupRecordHumidLowerLimit.Text, "%", 343, 10, help, 0, 100);
		}

        //0~100%
        private void btnSetupRecordHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
			string help = Res2Str("range") + " : 0.0~100.0%";
			// Sets the record humidity upper limit at 344. It is checked only against 0–100, not
			// against the lower limit.
			ParameterSetupControllerValue(Res2Str("record_humi_upper_limit"), this.txtSetupRecordHumidUpperLimit.Text, "%", 344, 10, help, 0, 100);
		}

        //-20~20℃
        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
			string help = Res2Str("range") + " : -20.0~20.0℃";
			// Sets the supply temperature correction at 320. The offset range is symmetric (-20 to
			// 20) at scale 10, matching the one-decimal hint.
			ParameterSetupControllerValue(Res2Str("temper_cal"), this.txtSetupTempCorrection.Text, "℃", 320, 10, help, -20, 20);
		}

        //-20~20%
        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
			string help = Res2Str("range") + " : -20.0~20.0%";
			// Sets the supply humidity correction at 321, with the same symmetric range and scale
			// 10.
			ParameterSetupControllerValue(Res2Str("humi_cal"), this.txtSetupHumidCorrection.Text, "%", 321, 10, help, -20, 20);
		}

        //-20~20℃
        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
			string help = Res2Str("range") + " : -20.0~20.0℃";
			// Sets the outdoor air temperature correction at 364. The four outdoor and exhaust
			// corrections use consecutive addresses 364–367.
			ParameterSetupControllerValue(Res2Str("oa_temper_cal"), this.txtSetupOutdoorTempCorrection.Text, "℃", 364, 10, help, -20, 20);
		}

        //-20~20%
        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
			string help = Res2Str("range") + " : -20.0~20.0%";
			// Sets the outdoor air humidity correction at 365.
			ParameterSetupControllerValue(Res2Str("oa_humi_cal"), this.txtSetupOutdoorHumidCorrection.Text, "%", 365, 10, help, -20, 20);
		}

        //-20~20℃
        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
			string help = Res2Str("range") + " : -20.0~20.0℃";
			// Sets the exhaust air temperature correction at 366.
			ParameterSetupControllerValue(Res2Str("ea_temper_cal"), this.txtSetupExhaustTempCorrection.Text, "℃", 366, 10, help, -20, 20);
		}

        //-20~20%
        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
			string help = Res2Str("range") + " : -20.0~20.0%";
			// Sets the exhaust air humidity correction at 367.
			ParameterSetupControllerValue(Res2Str("ea_humi_cal"), this.txtSetupExhaustHumidCorrection.Text, "%", 367, 10, help, -20, 20);
		}

        //-20~20℃
        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
			string help = Res2Str("range") + " : -20.0~20.0℃";
			// Sets the mix temperature correction at 368. The mix pair continues the block at
			// 368–369.
			ParameterSetupControllerValue(Res2Str("mix_temp_cal"), this.txtSetupMixTempCorrection.Text, "℃", 368, 10, help, -20, 20);
		}

        //-20~20%
        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
			string help = Res2Str("range") + " : -20.0~20.0%";
			// Sets the mix humidity correction at 369.
			ParameterSetupControllerValue(Res2Str("mix_humi_cal"), this.txtSetupMixHumidCorrection.Text, "%", 369, 10, help, -20, 20);
		}

        //-200~200ppm
        private void btnSetupCO2Correction_Click(object sender, RoutedEventArgs e)
        {
			string help = Res2Str("range") + " : -200~200ppm";
			// Sets the CO₂ correction at 375. It uses scale 1, so the offset is whole ppm, as the
			// hint without a decimal shows.
			ParameterSetupControllerValue(Res2Str("co2_cal"), this.txtSetupCO2Correction.Text, "ppm", 375, 1, help, -200, 200);
		}

        //-20~20℃
        private void btnSetupMonitoring1Correction_Click(object sender, RoutedEventArgs e)
        {
			string help = Res2Str("range") + " : -20.0~20.0℃";
			// Sets the first monitoring temperature correction at 381. The three monitoring
			// corrections take 381–383, and their enable switches take 357–359.
			ParameterSetupControllerValue(Res2Str("monitoring_temper1_cal"), this.txtSetupMonitoring1Correction.Text, "℃", 381, 10, help, -20, 20);
		}

        //-20~20℃
        private void btnSetupMonitoring2Correction_Click(object sender, RoutedEventArgs e)
        {
			string help = Res2Str("range") + " : -20.0~20.0℃";
			// Sets the second monitoring temperature correction at 382.
			ParameterSetupControllerValue(Res2Str("monitoring_temper2_cal"), this.txtSetupMonitoring2Correction.Text, "℃", 382, 10, help, -20, 20);
		}

        //-20~20℃
        private void btnSetupMonitoring3Correction_Click(object sender, RoutedEventArgs e)
        {
			string help = Res2Str("range") + " : -20.0~20.0℃";
			// Sets the third monitoring temperature correction at 383.
			ParameterSetupControllerValue(Res2Str("monitoring_temper3_cal"), this.txtSetupMonitoring3Correction.Text, "℃", 383, 10, help, -20, 20);
		}

        //AI4Sensor
        private void btnSetupDefrostTemperCorrection_Click(object sender, RoutedEventArgs e)
        {
			string help = Res2Str("range") + " : -20.0~20.0℃";
			// Sets the defrost temperature correction at 384. Its sensor is switched on or off by
			// btnSetupAI4Sensor_Click at 360.
			ParameterSetupControllerValue(Res2Str("defrost_temper_cal"), this.txtSetupDefrostTemperCorrection.Text, "℃", 384, 10, help, -20, 20);
		}

        /// <summary>
        /// Chooses what analog output 1 follows. The index of each entry is the raw value stored at
        /// 333. Entry 11 is a fixed literal that is not localized. AO2–AO4 build the same 14-entry
        /// list, so any change must be made in all four handlers.
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
			ListValueItems itemList = new ListValueItems();

			itemList.Add(0, Res2Str("cooling"));	
			itemList.Add(1, Res2Str("heating"));	
			itemList.Add(2, Res2Str("humidify"));		
			itemList.Add(3, Res2Str("temper"));			
			itemList.Add(4, Res2Str("humi"));		
			itemList.Add(5, Res2Str("oa_damper"));	
			itemList.Add(6, Res2Str("ea_damper"));		
			itemList.Add(7, Res2Str("ra_damper"));	
			itemList.Add(8, Res2Str("sa_damper"));	
			itemList.Add(9, Res2Str("co2_direct_prop"));			
			itemList.Add(10, Res2Str("co2_inverse_prop"));	
			itemList.Add(11, "CO₂REC");	
			itemList.Add(12, Res2Str("co2_damper"));						
			itemList.Add(13, Res2Str("fan_rate"));
			
            // The current choice comes from recent_data[133], the mirror of 333.
            SetupControllerListValue("AO1", controller.recent_data[133], 333, true, itemList);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            // Builds the same list for AO2, stored at 334.
            ListValueItems itemList = new ListValueItems();

			itemList.Add(0, Res2Str("cooling"));	
			itemList.Add(1, Res2Str("heating"));	
			itemList.Add(2, Res2Str("humidify"));		
			itemList.Add(3, Res2Str("temper"));				
			itemList.Add(4, Res2Str("humi"));		
			itemList.Add(5, Res2Str("oa_damper"));	
			itemList.Add(6, Res2Str("ea_damper"));		
			itemList.Add(7, Res2Str("ra_damper"));	
			itemList.Add(8, Res2Str("sa_damper"));	
			itemList.Add(9, Res2Str("co2_direct_prop"));			
			itemList.Add(10, Res2Str("co2_inverse_prop"));	
			itemList.Add(11, "CO₂REC");
			itemList.Add(12, Res2Str("co2_damper"));						
			itemList.Add(13, Res2Str("fan_rate"));

            SetupControllerListValue("AO2", controller.recent_data[134], 334, true, itemList);
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            // Builds the same list for AO3, stored at 335.
            ListValueItems itemList = new ListValueItems();

			itemList.Add(0, Res2Str("cooling"));	
			itemList.Add(1, Res2Str("heating"));	
			itemList.Add(2, Res2Str("humidify"));		
			itemList.Add(3, Res2Str("temper"));			
			itemList.Add(4, Res2Str("humi"));		
			itemList.Add(5, Res2Str("oa_damper"));	
			itemList.Add(6, Res2Str("ea_damper"));		
			itemList.Add(7, Res2Str("ra_damper"));	
			itemList.Add(8, Res2Str("sa_damper"));	
			itemList.Add(9, Res2Str("co2_direct_prop"));			
			itemList.Add(10, Res2Str("co2_inverse_prop"));	
			itemList.Add(11, "CO₂REC");
			itemList.Add(12, Res2Str("co2_damper"));						
			itemList.Add(13, Res2Str("fan_rate"));
			
            SetupControllerListValue("AO3", controller.recent_data[135], 335, true, itemList);
        }

        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            // Builds the same list for AO4, stored at 336.
            ListValueItems itemList = new ListValueItems();

			itemList.Add(0, Res2Str("cooling"));	
			itemList.Add(1, Res2Str("heating"));	
			itemList.Add(2, Res2Str("humidify"));		
			itemList.Add(3, Res2Str("temper"));			
			itemList.Add(4, Res2Str("humi"));		
			itemList.Add(5, Res2Str("oa_damper"));	
			itemList.Add(6, Res2Str("ea_damper"));		
			itemList.Add(7, Res2Str("ra_damper"));	
			itemList.Add(8, Res2Str("sa_damper"));	
			itemList.Add(9, Res2Str("co2_direct_prop"));			
			itemList.Add(10, Res2Str("co2_inverse_prop"));	
			itemList.Add(11, "CO₂REC");
			itemList.Add(12, Res2Str("co2_damper"));						
			itemList.Add(13, Res2Str("fan_rate"));
			
            SetupControllerListValue("AO4", controller.recent_data[136], 336, true, itemList);
        }

        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
			string help = Res2Str("range") + " : -20~20%";
			// Sets the AO1 output correction at 337, in whole percent (scale 1). AO2–AO4 follow at
			// 338–340.
			ParameterSetupControllerValue(Res2Str("ao1_cal"), this.txtSetupAO1Correction.Text, "%", 337, 1, help, -20, 20);
		}

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
			string help = Res2Str("range") + " : -20~20%";
			// Sets the AO2 correction at 338.
			ParameterSetupControllerValue(Res2Str("ao2_cal"), this.txtSetupAO2Correction.Text, "%", 338, 1, help, -20, 20);
		}

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
			string help = Res2Str("range") + " : -20~20%";
			// Sets the AO3 correction at 339.
			ParameterSetupControllerValue(Res2Str("ao3_cal"), this.txtSetupAO3Correction.Text, "%", 339, 1, help, -20, 20);
		}

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
			string help = Res2Str("range") + " : -20~20%";
			// Sets the AO4 correction at 340.
			ParameterSetupControllerValue(Res2Str("ao4_cal"), this.txtSetupAO4Correction.Text, "%", 340, 1, help, -20, 20);
		}

        private void btnSetupCO2PropMin_Click(object sender, RoutedEventArgs e)
        {
			// The upper bound of the minimum fan rate is the current maximum setting,
			// recent_data[209], which mirrors 409. For example, if that value is 80, the range is
			// 0~80 %, so the minimum cannot be set above the maximum.
			int maxLimit = controller.recent_data[209];
			string help = Res2Str("range") + " : 0~" + maxLimit + "%";
			SetupControllerValue(Res2Str("co2_fan_rate_min_run"), this.txtSetupCO2PropMin.Text, "%", 408, 1, help, 0, maxLimit);
		}

        private void btnSetupCO2PropMax_Click(object sender, RoutedEventArgs e)
        {
			// The lower bound of the maximum fan rate is the current minimum, recent_data[208].
			// For example, a minimum of 30 gives a range of 30~100 % for 409.
			int minLimit = controller.recent_data[208];
			string help = Res2Str("range") + " : " + minLimit + "~100%";
			SetupControllerValue(Res2Str("co2_fan_rate_max_run"), this.txtSetupCO2PropMax.Text, "%", 409, 1, help, minLimit, 100);
		}

        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
			// Turns the outdoor sensor on or off: 0 means unused and 1 means used, stored at 361
			// and read from recent_data[161].
			ListValueItems itemList = new ListValueItems();

			itemList.Add(0, Res2Str("unused"));	
			itemList.Add(1, Res2Str("used"));	
			
            SetupControllerListValue(Res2Str("enable_oa_sensor"), controller.recent_data[161], 361, true, itemList);
        }

        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            // Turns the exhaust sensor on or off at 362 with the same 0/1 list.
            ListValueItems itemList = new ListValueItems();

			itemList.Add(0, Res2Str("unused"));	
			itemList.Add(1, Res2Str("used"));			
			
            SetupControllerListValue(Res2Str("enable_ea_sensor"), controller.recent_data[162], 362, true, itemList);			
        }

        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
			// Turns the mix sensor on or off at 363.
			ListValueItems itemList = new ListValueItems();

			itemList.Add(0, Res2Str("unused"));	
			itemList.Add(1, Res2Str("used"));			
			
            SetupControllerListValue(Res2Str("enable_mix_sensor"), controller.recent_data[163], 363, true, itemList);			
		}

        private void btnSetupCO2Sensor_Click(object sender, RoutedEventArgs e)
        {
			// Chooses the CO₂ input source at 397: 0 is the analog input and 1 is communication.
			// The dialog title is a fixed string, not a resource.
			ListValueItems itemList = new ListValueItems();

			itemList.Add(0, "AI");	
			itemList.Add(1, Res2Str("comm"));

			SetupControllerListValue("CO₂", controller.recent_data[197], 397, true, itemList);			
		}

        private void btnSetupMonitoring1Sensor_Click(object sender, RoutedEventArgs e)
        {
			// Enables monitoring temperature 1 at 357.
			ListValueItems itemList = new ListValueItems();

			itemList.Add(0, Res2Str("unused"));	
			itemList.Add(1, Res2Str("used"));	
			
            SetupControllerListValue(Res2Str("enable_monitoring_temper1"), controller.recent_data[157], 357, true, itemList);			
		}

        private void btnSetupMonitoring2Sensor_Click(object sender, RoutedEventArgs e)
        {
			// Enables monitoring temperature 2 at 358.
			ListValueItems itemList = new ListValueItems();

			itemList.Add(0, Res2Str("unused"));	
			itemList.Add(1, Res2Str("used"));				
			
            SetupControllerListValue(Res2Str("enable_monitoring_temper2"), controller.recent_data[158], 358, true, itemList);			
		}

        private void btnSetupMonitoring3Sensor_Click(object sender, RoutedEventArgs e)
        {
			// Enables monitoring temperature 3 at 359.
			ListValueItems itemList = new ListValueItems();

			itemList.Add(0, Res2Str("unused"));	
			itemList.Add(1, Res2Str("used"));			
				
            SetupControllerListValue(Res2Str("enable_monitoring_temper3"), controller.recent_data[159], 359, true, itemList);			
		}

        private void btnSetupAI4Sensor_Click(object sender, RoutedEventArgs e)
        {
			// Enables the defrost temperature sensor at 360, which pairs with the correction at
			// 384.
			ListValueItems itemList = new ListValueItems();

			itemList.Add(0, Res2Str("unused"));	
			itemList.Add(1, Res2Str("used"));	
			
            SetupControllerListValue(Res2Str("enable_defrost_temper_sensor"), controller.recent_data[160], 360, true, itemList);			
		}

        private void btnAIRangeSetupCO2LowerLimit_Click(object sender, RoutedEventArgs e)
        {
			// The CO₂ AI lower limit (379) is bounded above by the current upper limit,
			// recent_data[180]. For example, an upper limit of 2000 gives 0~2000 ppm.
			int maxLimit = controller.recent_data[180];
			string help = Res2Str("range") + " : 0~" + maxLimit + "ppm";	
			ParameterSetupControllerValue(Res2Str("ai_sensor_co2_lower_limit"), this.txtAIRangeSetupCO2LowerLimit.Text, "ppm", 379, 1, help, 0, maxLimit);
        }

        private void btnAIRangeSetupCO2UpperLimit_Click(object sender, RoutedEventArgs e)
        {
			// The upper limit (380) runs from the current lower limit, recent_data[179], to a
			// fixed 10000 ppm.
			int minLimit = controller.recent_data[179];
			string help = Res2Str("range") + " : " + minLimit + "~10000ppm";
			ParameterSetupControllerValue(Res2Str("ai_sensor_co2_upper_limit"), this.txtAIRangeSetupCO2UpperLimit.Text, "ppm", 380, 1, help, minLimit, 10000);
        }

        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
			// Fills the schedule dialog from the raw values. Start times come from
			// recent_data[79..85], end times from [86..92] and day flags from [93..99], each
			// ordered Sunday to Saturday.
			ScheduleWndForHVAC wnd = new ScheduleWndForHVAC();
		
			// Checkboxes are only ever set to checked here, so a raw value of 0 or less leaves the
			// box in the state the dialog starts with.
			if (controller.recent_data[170] > 0) wnd.chkUseSchedule.IsChecked = true;

			if (controller.recent_data[93] > 0) wnd.chkSundayUse.IsChecked = true;
			// The raw value is used directly as SelectedIndex, so the order of the combo entries
			// must match the controller's time encoding.
			wnd.cmbSundayStartTime.SelectedIndex = controller.recent_data[79];
			wnd.cmbSundayEndTime.SelectedIndex = controller.recent_data[86];

			if (controller.recent_data[94] > 0) wnd.chkMondayUse.IsChecked = true;
			wnd.cmbMondayStartTime.SelectedIndex = controller.recent_data[80];
			wnd.cmbMondayEndTime.SelectedIndex = controller.recent_data[87];

			if (controller.recent_data[95] > 0) wnd.chkTuesdayUse.IsChecked = true;
			wnd.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[81];
			wnd.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[88];

			if (controller.recent_data[96] > 0) wnd.chkWednsdayUse.IsChecked = true;
			wnd.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[82];
			wnd.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[89];

			if (controller.recent_data[97] > 0) wnd.chkThursdayUse.IsChecked = true;
			wnd.cmbThursdayStartTime.SelectedIndex = controller.recent_data[83];
			wnd.cmbThursdayEndTime.SelectedIndex = controller.recent_data[90];

			if (controller.recent_data[98] > 0) wnd.chkFridayUse.IsChecked = true;
			wnd.cmbFridayStartTime.SelectedIndex = controller.recent_data[84];
			wnd.cmbFridayEndTime.SelectedIndex = controller.recent_data[91];

			if (controller.recent_data[99] > 0) wnd.chkSaturdayUse.IsChecked = true;
			wnd.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[85];
			wnd.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[92];

			// Only a dialog result of true leads to any writes; a cancelled dialog leaves the
			// controller untouched.
			if (wnd.ShowDialog().Value)
			{
				// Bit 0 of recent_data[52] means the machine is running. For example, a status of
				// 0x0003 has that bit set, so a message is shown and nothing is written. This
				// check runs after the dialog closes, so any edits made in it are discarded.
				int machineStatus = controller.recent_data[52];
				bool machineRun = (machineStatus & 0x0001) > 0;
				if (machineRun)
				{
					MessageBox.Show(Res2Str("cant_change_on_running"));
					return;
				}

				ushort value = 0;

				// The use-schedule flag at 370 mirrors recent_data[170].
				SetValueForController(370,  wnd.chkUseSchedule.IsChecked.Value ? 1 : 0);
				
				// Start times are written to 279–285, Sunday first, matching the read indices
				// 79–85.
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

				// End times are written to 286–292, matching the read indices 86–92.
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

				// Day flags are written to 293–299, matching the read indices 93–99.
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
				// This is the 22nd and last write, and the only one given the changed_schedule
				// text. It should stay last if the order of the writes changes.
				SetValueForController(299, value, Res2Str("changed_schedule"));

				
			}

		}
		#endregion
	}
}
