/*
 * Turns one raw byte buffer into display-ready properties. Update returns at once on a null or
 * empty buffer; otherwise it reads values at fixed addresses through Util.CalAddress. It splits
 * bit-field words into booleans, scales tenths into one-decimal temperature and humidity text, and
 * appends unit or state text from Res2Str. DayOfWeek maps day codes 1 to 7, starting at sun, to
 * resource text for the clock line; any other code gives the literal "unknown". Init resets most
 * properties to false or empty. Update and Init each finish with one OnPropertyChanged call,
 * because the auto-properties they assign raise no notice of their own.
 */
using System; using System.Collections.Generic; using System.Linq; using System.Text; namespace XProtocol.DetailView.Models { internal partial class DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model : DetailViewModelBase { string DayOfWeek(int value) { switch (value) { case 1 : return Res2Str("sun"); case 2 : return Res2Str("mon"); case 3 : return Res2Str("tue"); case 4 : return Res2Str("wed"); case 5 : return Res2Str("thu"); case 6 : return Res2Str("fri"); case 7 : return Res2Str("sat"); } return "unknown"; } public void Update(byte[] data) { if (data == null) return; if (data.Length == 0) return; int tmp = 0; int tmp2 = 0;
            // getTmp2 is a ushort, so the delay and return values read into it below are never
            // negative, and the > 0 test only separates zero from a count.
            ushort getTmp = 0; ushort getTmp2 = 0;
            #region MyRegion      
            // Words 200 to 206 build the clock. The year word is offset by 2000 and month, day,
            // hour, minute and second are zero-padded to two digits. The day name follows the day
            // with no space. For example, year 24, month 3, day 5, day code 3, hour 9, minute 7
            // and second 30 give "2024/03/05" plus the tue resource text, then " 09:07:30".
            ETC_Clock = string.Format("{0}/{1:D2}/{2:D2}{3} {4:D2}:{5:D2}:{6:D2}", ((Util.CalAddress.mGetConverterAddrToInt16(data, 205)) + 2000), (Util.CalAddress.mGetConverterAddrToInt16(data, 204)), (Util.CalAddress.mGetConverterAddrToInt16(data, 203)), DayOfWeek((int)Util.CalAddress.mGetConverterAddrToInt16(data, 206)), (Util.CalAddress.mGetConverterAddrToInt16(data, 200)), Util.CalAddress.mGetConverterAddrToInt16(data, 201), Util.CalAddress.mGetConverterAddrToInt16(data, 202));


            // Bits 0 to 7 of word 207 map in order to the eight outputs. For example, 0x0005 sets
            // Output_Fan1 and Output_OADamper1 and clears the other six.
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 207);
            Output_Fan1 = (tmp & (1 << 0)) > 0;
            Output_Fan2 = (tmp & (1 << 1)) > 0;
            Output_OADamper1 = (tmp & (1 << 2)) > 0;
            Output_OADamper2 = (tmp & (1 << 3)) > 0;
            Output_ReleaseDamper1 = (tmp & (1 << 4)) > 0;
            Output_ReleaseDamper2 = (tmp & (1 << 5)) > 0;
            Output_NoHeat1 = (tmp & (1 << 6)) > 0;
            Output_NoHeat2 = (tmp & (1 << 7)) > 0;

            // Only bit 3 of word 209 is read; the other bits of that word are ignored.
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 209);
            Output_OveralAlarm = (tmp & (1 << 3)) > 0;

            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 212);
            // The word holds tenths of a degree, and F1 keeps one decimal, so 253 gives "25.3℃"
            // and -15 gives "-1.5℃".
            Cur_AI1OATemp = string.Format(@"{0:F1}℃", (tmp * 0.1));

            // Analog outputs are shown as whole-number percent with no scaling, so 75 gives "75%".
            Cur_AO1 = string.Format(@"{0}%", (Util.CalAddress.mGetConverterAddrToInt16(data, 216)));
            Cur_AO2 = string.Format(@"{0}%", (Util.CalAddress.mGetConverterAddrToInt16(data, 217)));
            Cur_AO3 = string.Format(@"{0}%", (Util.CalAddress.mGetConverterAddrToInt16(data, 218)));
            Cur_AO4 = string.Format(@"{0}%", (Util.CalAddress.mGetConverterAddrToInt16(data, 219)));

            // A zero reading leaves ETC_Delay empty instead of showing 0 with a unit. For example,
            // 12 gives "12" followed by the sec resource text.
            if ((getTmp2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 221)) > 0)
                ETC_Delay = string.Format("{0}{1}", (getTmp2), (Res2Str("sec")));
            else { ETC_Delay = string.Empty; }


            // ETC_Return uses the same blank-on-zero rule, read from word 220, which sits just
            // before the delay word.
            if ((getTmp2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 220)) > 0)
                ETC_Return = string.Format("{0}{1}", (getTmp2), (Res2Str("sec")));
            else { ETC_Return = string.Empty; }


            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
            // dCur_ keeps the scaled number itself alongside the formatted string, for code that
            // needs a value rather than text. 253 gives 25.3 here and "25.3℃" below.
            dCur_ControlTemp = (tmp * 0.1);
            Cur_ControlTemp = string.Format(@"{0:F1}℃", (tmp * 0.1));

            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 224);
            dCur_ControlHumi = (tmp * 0.1);
            Cur_ControlHumi = string.Format(@"{0:F1}%", (tmp * 0.1));

            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 225);
            dCur_OATemp = (tmp * 0.1);
            Cur_OATemp = string.Format(@"{0:F1}℃", (tmp * 0.1));

            // Sensors 1 to 4 occupy words 226 to 233, alternating temperature and humidity, all in
            // tenths.
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 226);
            Cur_SensorTemp1 = string.Format(@"{0:F1}℃", (tmp * 0.1));

            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 227);
            Cur_SensorHumi1 = string.Format(@"{0:F1}%", (tmp * 0.1));

            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 228);
            Cur_SensorTemp2 = string.Format(@"{0:F1}℃", (tmp * 0.1));

            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 229);
            Cur_SensorHumi2 = string.Format(@"{0:F1}%", (tmp * 0.1));

            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 230);
            Cur_SensorTemp3 = string.Format(@"{0:F1}℃", (tmp * 0.1));

            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 231);
            Cur_SensorHumi3 = string.Format(@"{0:F1}%", (tmp * 0.1));

            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 232);
            Cur_SensorTemp4 = string.Format(@"{0:F1}℃", (tmp * 0.1));

            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 233);
            Cur_SensorHumi4 = string.Format(@"{0:F1}%", (tmp * 0.1));

            // Fan outputs come from words 235 to 238 as unscaled percent.
            Cur_OutputFan1 = string.Format(@"{0}%", (Util.CalAddress.mGetConverterAddrToInt16(data, 235)));
            Cur_OutputFan2 = string.Format(@"{0}%", (Util.CalAddress.mGetConverterAddrToInt16(data, 236)));
            Cur_OutputFan3 = string.Format(@"{0}%", (Util.CalAddress.mGetConverterAddrToInt16(data, 237)));
            Cur_OutputFan4 = string.Format(@"{0}%", (Util.CalAddress.mGetConverterAddrToInt16(data, 238)));


            // Word 243 uses bits 0 to 5 for input and fan alarms and bits 8 to 11 for the limit
            // alarms; bits 6 and 7 are not mapped. For example, 0x0301 sets Alarm_AI1,
            // Alarm_LowTemp and Alarm_HighTemp.
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 243);

            Alarm_AI1 = (tmp & (1 << 0)) > 0;
            Alarm_AI2 = (tmp & (1 << 1)) > 0;
            Alarm_AI3 = (tmp & (1 << 2)) > 0;
            Alarm_AI4 = (tmp & (1 << 3)) > 0;
            Alarm_FAN1 = (tmp & (1 << 4)) > 0;
            Alarm_FAN2 = (tmp & (1 << 5)) > 0;
            Alarm_LowTemp = (tmp & (1 << 8)) > 0;
            Alarm_HighTemp = (tmp & (1 << 9)) > 0;
            Alarm_LowHumi = (tmp & (1 << 10)) > 0;
            Alarm_HighHumi = (tmp & (1 << 11)) > 0;

            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 244);
            // Each sensor takes a bit pair in word 244: the even bit is its Comm alarm and the
            // next odd bit its sensor alarm.
            Alarm_Sensor1Comm = (tmp & (1 << 0)) > 0;
            Alarm_Sensor1 = (tmp & (1 << 1)) > 0;
            Alarm_Sensor2Comm = (tmp & (1 << 2)) > 0;
            Alarm_Sensor2 = (tmp & (1 << 3)) > 0;
            Alarm_Sensor3Comm = (tmp & (1 << 4)) > 0;
            Alarm_Sensor3 = (tmp & (1 << 5)) > 0;
            Alarm_Sensor4Comm = (tmp & (1 << 6)) > 0;
            Alarm_Sensor4 = (tmp & (1 << 7)) > 0;

            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 245);
            // Only bits 0, 1, 2, 14 and 15 of word 245 are used. Because the mask keeps just one
            // bit, bit 15 tests true both when the word arrives as 32768 and when it arrives as a
            // negative value sign-extended into the int.
            System_Run = (tmp & (1 << 0)) > 0;
            System_RunState = (tmp & (1 << 1)) > 0;
            System_OATempRunCondition = (tmp & (1 << 2)) > 0;
            System_HaronStop = (tmp & (1 << 14)) > 0;
            System_RemoteStop = (tmp & (1 << 15)) > 0;


            // The text is derived from the flag set just above, so it must stay after that
            // assignment. Both choices are fixed Korean literals rather than Res2Str lookups, so
            // they do not follow the resource language.
            if (System_OATempRunCondition) System_strOATempRunCondition = "운전";
            else System_strOATempRunCondition = "대기";

            #endregion
            #region MyRegion

            // Lower and upper setpoints in words 246 and 247 are tenths of a degree, like the
            // readings above.
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 246);
            Set_LowerTemp = string.Format(@"{0:F1}℃", (tmp * 0.1));
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 247);
            Set_UpperTemp = string.Format(@"{0:F1}℃", (tmp * 0.1));

            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 248);
            // Run limits from words 248 and 249 are shown as unscaled percent.
            Set_LowerRun = string.Format(@"{0}%", tmp);
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 249);
            Set_UpperRun = string.Format(@"{0}%", tmp);

            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 250);
            // Only 0 and 1 map to text, both fixed Korean literals. Any other value leaves
            // Set_FanControl holding whatever it held before this call.
            if (tmp == 0)
                Set_FanControl = "수동";
            else if (tmp == 1)
                Set_FanControl = "자동";

            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 251);
            Set_ManualControl = string.Format(@"{0}%", tmp);

            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 253);
            // For the delay words 253 to 255, zero or below shows the unused resource text, and a
            // positive count gets the sec text. For example, 30 gives "30" plus sec.
            Param_ReturnPower = (tmp <= 0) ? Res2Str("unused") : string.Format("{0}{1}", tmp, Res2Str("sec"));
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 254);
            Param_StopDelay = (tmp <= 0) ? Res2Str("unused") : string.Format("{0}{1}", tmp, Res2Str("sec"));
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            Param_DamperDelay = (tmp <= 0) ? Res2Str("unused") : string.Format("{0}{1}", tmp, Res2Str("sec"));
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            // Outside-air limits in words 256 and 257 are tenths of a degree.
            Param_OALowerTemp = string.Format(@"{0:F1}℃", (tmp * 0.1));
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 257);
            Param_OAUpperTemp = string.Format(@"{0:F1}℃", (tmp * 0.1));
            #endregion
            #region MyRegion

            // Word 267 uses bits 0, 1, 6 and 7. Each sets a bool and a matching text that reads
            // "N.C" when the bit is set and "N.O" when it is clear.
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 267);
            CP_Fan1 = (tmp & (1 << 0)) > 0;
            strCP_Fan1 = ((tmp & (1 << 0)) > 0) ? "N.C" : "N.O";
            CP_Fan2 = (tmp & (1 << 1)) > 0;
            strCP_Fan2 = ((tmp & (1 << 1)) > 0) ? "N.C" : "N.O";
            CP_Haron = (tmp & (1 << 6)) > 0;
            strCP_Haron = ((tmp & (1 << 6)) > 0) ? "N.C" : "N.O";
            CP_Remote = (tmp & (1 << 7)) > 0;
            strCP_Remote = ((tmp & (1 << 7)) > 0) ? "N.C" : "N.O";

            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 269);
            // Alarm delays come from words 269, 270, 275 and 276, which are not contiguous. Zero
            // or below means unused; otherwise the value is seconds.
            SetAlarm_Fan1 = (tmp <= 0) ? Res2Str("unused") : string.Format("{0}{1}", tmp, Res2Str("sec"));
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 270);
            SetAlarm_Fan2 = (tmp <= 0) ? Res2Str("unused") : string.Format("{0}{1}", tmp, Res2Str("sec"));
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 275);
            SetAlarm_Haron = (tmp <= 0) ? Res2Str("unused") : string.Format("{0}{1}", tmp, Res2Str("sec"));
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 276);
            SetAlarm_RemoteStop = (tmp <= 0) ? Res2Str("unused") : string.Format("{0}{1}", tmp, Res2Str("sec"));
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 287);
            // Temperature alarm limits are tenths, and -201 or lower marks them unused. So -200
            // still shows as "-20.0℃", while -201 shows the unused text.
            SetAlarm_LowTemp = (tmp <= -201) ? Res2Str("unused") : string.Format(@"{0:F1}℃", (tmp * 0.1)); ;
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 288);
            SetAlarm_HighTemp = (tmp <= -201) ? Res2Str("unused") : string.Format(@"{0:F1}℃", (tmp * 0.1));
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 289);
            // Humidity alarm limits use -1 or lower as unused, so 0 is still shown, as "0.0%".
            SetAlarm_LowHumi = (tmp <= -1) ? Res2Str("unused") : string.Format("{0:F1}%", (tmp * 0.1));
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 290);
            SetAlarm_HighHumi = (tmp <= -1) ? Res2Str("unused") : string.Format("{0:F1}%", (tmp * 0.1));
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 291);
            // Positive values show the used text, and zero or negative values the unused text. The
            // bUse_ flag beside each is true in exactly the zero-or-negative case. The OA sensor
            // word is 291, and sensors 1 to 4 use words 296 to 299.
            Use_OASensor = (tmp <= 0) ? Res2Str("unused") : Res2Str("used");
            bUse_OASensor = (tmp <= (0));
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 296);
            Use_TempHumiSensor1 = (tmp <= 0) ? Res2Str("unused") : Res2Str("used");
            bUse_TempHumiSensor1 = (tmp <= (0));
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 297);
            Use_TempHumiSensor2 = (tmp <= 0) ? Res2Str("unused") : Res2Str("used");
            bUse_TempHumiSensor2 = (tmp <= (0));
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 298);
            Use_TempHumiSensor3 = (tmp <= 0) ? Res2Str("unused") : Res2Str("used");
            bUse_TempHumiSensor3 = (tmp <= (0));
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 299);
            Use_TempHumiSensor4 = (tmp <= 0) ? Res2Str("unused") : Res2Str("used");
            bUse_TempHumiSensor4 = (tmp <= (0));
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 292);
            // Calibration values are tenths and may be negative, so -5 gives "-0.5℃". The OA value
            // is at word 292, and the sensor pairs are at words 300 to 307.
            Cal_OASensor = string.Format(@"{0:F1}℃", (tmp * 0.1));
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 300);
            Cal_TempSensor1 = string.Format(@"{0:F1}℃", (tmp * 0.1));
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 301);
            Cal_HumiSensor1 = string.Format(@"{0:F1}%", (tmp * 0.1));
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 302);
            Cal_TempSensor2 = string.Format(@"{0:F1}℃", (tmp * 0.1));
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 303);
            Cal_HumiSensor2 = string.Format(@"{0:F1}%", (tmp * 0.1));
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 304);
            Cal_TempSensor3 = string.Format(@"{0:F1}℃", (tmp * 0.1));
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 305);
            Cal_HumiSensor3 = string.Format(@"{0:F1}%", (tmp * 0.1));
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 306);
            Cal_TempSensor4 = string.Format(@"{0:F1}℃", (tmp * 0.1));
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 307);
            Cal_HumiSensor4 = string.Format(@"{0:F1}%", (tmp * 0.1));
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 326);
            // Analog output calibration in words 326 to 329 is shown as unscaled percent.
            AOCal_1 = string.Format(@"{0}%", tmp);
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 327);
            AOCal_2 = string.Format(@"{0}%", tmp);
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 328);
            AOCal_3 = string.Format(@"{0}%", tmp);
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 329);
            AOCal_4 = string.Format(@"{0}%", tmp);
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 310);
            // Runtime counters in words 310 to 317 are shown unscaled, with a fixed Korean unit
            // literal rather than a Res2Str lookup.
            Runtime_1 = string.Format("{0}{1}", tmp, ("시간"));
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 311);
            Runtime_2 = string.Format("{0}{1}", tmp, ("시간"));
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 312);
            Runtime_3 = string.Format("{0}{1}", tmp, ("시간"));
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 313);
            Runtime_4 = string.Format("{0}{1}", tmp, ("시간"));
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 314);
            Runtime_5 = string.Format("{0}{1}", tmp, ("시간"));
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 315);
            Runtime_6 = string.Format("{0}{1}", tmp, ("시간"));
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 316);
            Runtime_7 = string.Format("{0}{1}", tmp, ("시간"));
            tmp = Util.CalAddress.mGetConverterAddrToInt16(data, 317);
            Runtime_8 = string.Format("{0}{1}", tmp, ("시간"));
            #endregion
            // One notification is sent after every property is assigned; listeners see no
            // intermediate state while the buffer is being read.
            base.OnPropertyChanged("");
        }

        /// <summary>
        /// Init sets the listed properties to false or empty and sends one notification. It does
        /// not assign ETC_Return, the dCur_ values, the strCP_ texts, the bUse_ flags or
        /// System_strOATempRunCondition, so those keep whatever the last Update set.
        /// </summary>
        public void Init()
        {
            Output_Fan1 = false; Output_Fan2 = false; Output_OADamper1 = false; Output_OADamper2 = false; Output_ReleaseDamper1 = false; Output_ReleaseDamper2 = false; Output_NoHeat1 = false; Output_NoHeat2 = false;
            Output_OveralAlarm = false;
            Cur_AI1OATemp = string.Empty;
            Cur_AO1 = string.Empty;
            Cur_AO2 = string.Empty;
            Cur_AO3 = string.Empty;
            Cur_AO4 = string.Empty;
            Cur_ControlTemp = string.Empty;
            Cur_ControlHumi = string.Empty;
            Cur_OATemp = string.Empty;
            Cur_SensorTemp1 = string.Empty;
            Cur_SensorHumi1 = string.Empty;
            Cur_SensorTemp2 = string.Empty;
            Cur_SensorHumi2 = string.Empty;
            Cur_SensorTemp3 = string.Empty;
            Cur_SensorHumi3 = string.Empty;
            Cur_SensorTemp4 = string.Empty;
            Cur_SensorHumi4 = string.Empty;
            Cur_OutputFan1 = string.Empty;
            Cur_OutputFan2 = string.Empty;
            Cur_OutputFan3 = string.Empty;
            Cur_OutputFan4 = string.Empty;
            ETC_Delay = string.Empty;
            ETC_Clock = string.Empty;
            Alarm_AI1 = false;
            Alarm_AI2 = false;
            Alarm_AI3 = false;
            Alarm_AI4 = false;
            Alarm_FAN1 = false;
            Alarm_FAN2 = false;
            Alarm_LowTemp = false;
            Alarm_HighTemp = false;
            Alarm_LowHumi = false;
            Alarm_HighHumi = false;
            Alarm_Sensor1Comm = false;
            Alarm_Sensor1 = false;
            Alarm_Sensor2Comm = false;
            Alarm_Sensor2 = false;
            Alarm_Sensor3Comm = false;
            Alarm_Sensor3 = false;
            Alarm_Sensor4Comm = false;
            Alarm_Sensor4 = false;
            System_Run = false;
            System_RunState = false;
            System_OATempRunCondition = false;
            System_HaronStop = false;
            System_RemoteStop = false;
            Set_LowerTemp = string.Empty;
            Set_UpperTemp = string.Empty;
            Set_LowerRun = string.Empty;
            Set_UpperRun = string.Empty;
            Set_FanControl = string.Empty;
            Set_ManualControl = string.Empty;
            Param_ReturnPower = string.Empty;
            Param_StopDelay = string.Empty;
            Param_DamperDelay = string.Empty;
            Param_OALowerTemp = string.Empty;
            Param_OAUpperTemp = string.Empty;
            CP_Fan1 = false;
            CP_Fan2 = false;
            CP_Haron = false;
            CP_Remote = false;
            SetAlarm_Fan1 = string.Empty;
            SetAlarm_Fan2 = string.Empty;
            SetAlarm_Haron = string.Empty;
            SetAlarm_RemoteStop = string.Empty;
            SetAlarm_LowTemp = string.Empty;
            SetAlarm_HighTemp = string.Empty;
            SetAlarm_LowHumi = string.Empty;
            SetAlarm_HighHumi = string.Empty;
            Use_OASensor = string.Empty;
            Use_TempHumiSensor1 = string.Empty;
            Use_TempHumiSensor2 = string.Empty;
            Use_TempHumiSensor3 = string.Empty;
            Use_TempHumiSensor4 = string.Empty;
            Cal_OASensor = string.Empty;
            Cal_TempSensor1 = string.Empty;
            Cal_TempSensor2 = string.Empty;
            Cal_TempSensor3 = string.Empty;
            Cal_TempSensor4 = string.Empty;
            Cal_HumiSensor1 = string.Empty;
            Cal_HumiSensor2 = string.Empty;
            Cal_HumiSensor3 = string.Empty;
            Cal_HumiSensor4 = string.Empty;
            AOCal_1 = string.Empty;
            AOCal_2 = string.Empty;
            AOCal_3 = string.Empty;
            AOCal_4 = string.Empty;
            Runtime_1 = string.Empty;
            Runtime_2 = string.Empty;
            Runtime_3 = string.Empty;
            Runtime_4 = string.Empty;
            Runtime_5 = string.Empty;
            Runtime_6 = string.Empty;
            Runtime_7 = string.Empty;
            Runtime_8 = string.Empty;
            base.OnPropertyChanged("");
        }
    }
}
