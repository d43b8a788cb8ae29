/*
 * Turns one raw buffer from a climate controller into display-ready state. The controller has
 * compressors, valves, heaters, a humidifier, dampers and a weekly schedule. Update reads each
 * value by a fixed address through CalAddress and does one of three things with it: splits packed
 * words into flags, scales tenths into temperatures and humidities, or maps numeric codes to
 * Korean or resource-string labels. Init puts every displayed value back to empty, false or zero.
 * The property setters only store into their fields, so each of these methods ends with one
 * OnPropertyChanged call that covers the whole pass. A null or empty buffer leaves the state
 * untouched, and several coded fields keep their previous text when a code outside their known set
 * arrives.
 */
using System;

using Util;
using XLanguage;
namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Holds the decoded state as plain properties grouped by topic. No setter raises anything, so
    /// code that sets properties directly must call OnPropertyChanged itself, as Update and Init do
    /// at their ends. The main sensor readings exist twice: a double for calculation and a
    /// formatted string for display. Update writes both forms from the same raw word in the same
    /// pass.
    /// </summary>
    class DV_HVAC_DDC470_BRINEBEX_V105Model : DetailViewModelBase
    {
        #region 현재 상태 (READ-ONLY)

        //Temp to double
        double m_dCur_Temp;
        /// <summary>
        /// Set by Update from address 213 times 0.1, so raw 235 becomes 23.5; Cur_Temp holds the
        /// same reading as text, and Init returns this to 0.
        /// </summary>
        public double dCur_Temp
        {
            get { return this.m_dCur_Temp; }
            set { this.m_dCur_Temp = value; }
        }

        //Humi to double
        double m_dCur_Humi;
        /// <summary>
        /// From address 214 times 0.1, so raw 456 becomes 45.6; paired with the text in Cur_Humi.
        /// </summary>
        public double dCur_Humi
        {
            get { return this.m_dCur_Humi; }
            set { this.m_dCur_Humi = value; }
        }

        //OATemp to double
        double m_dCur_OATemp;
        /// <summary>
        /// From address 230 times 0.1; negative raw values are scaled as they are, so -35 gives
        /// -3.5. Cur_OATemp is the text form.
        /// </summary>
        public double dCur_OATemp
        {
            get { return this.m_dCur_OATemp; }
            set { this.m_dCur_OATemp = value; }
        }

        //OAHumi to double
        double m_dCur_OAHumi;
        /// <summary>
        /// From address 231 times 0.1, matched by the text in Cur_OAHumi.
        /// </summary>
        public double dCur_OAHumi
        {
            get { return this.m_dCur_OAHumi; }
            set { this.m_dCur_OAHumi = value; }
        }

        //EATemp to double
        double m_dCur_EATemp;
        /// <summary>
        /// From address 232 times 0.1, matched by Cur_EATemp.
        /// </summary>
        public double dCur_EATemp
        {
            get { return this.m_dCur_EATemp; }
            set { this.m_dCur_EATemp = value; }
        }

        //EAHumi to double
        double m_dCur_EAHumi;
        /// <summary>
        /// From address 233 times 0.1, matched by Cur_EAHumi.
        /// </summary>
        public double dCur_EAHumi
        {
            get { return this.m_dCur_EAHumi; }
            set { this.m_dCur_EAHumi = value; }
        }

        //MixTemp to double
        double m_dCur_MixTemp;
        /// <summary>
        /// From address 234 times 0.1, matched by Cur_MixTemp.
        /// </summary>
        public double dCur_MixTemp
        {
            get { return this.m_dCur_MixTemp; }
            set { this.m_dCur_MixTemp = value; }
        }

        //MixHumi to double
        double m_dCur_MixHumi;
        /// <summary>
        /// From address 235 times 0.1, matched by Cur_MixHumi.
        /// </summary>
        public double dCur_MixHumi
        {
            get { return this.m_dCur_MixHumi; }
            set { this.m_dCur_MixHumi = value; }
        }

        //Temp
        string m_Cur_Temp;
        /// <summary>
        /// Text form of address 213: the tenths value printed with one decimal and a ℃ suffix, so
        /// raw 235 shows "23.5℃"; no format provider is passed, so the decimal separator follows
        /// the current culture.
        /// </summary>
        public string Cur_Temp
        {
            get { return this.m_Cur_Temp; }
            set { this.m_Cur_Temp = value; }
        }

        //Humi
        string m_Cur_Humi;
        /// <summary>
        /// Text form of address 214 with one decimal and a % suffix; raw 5 shows "0.5%".
        /// </summary>
        public string Cur_Humi
        {
            get { return this.m_Cur_Humi; }
            set { this.m_Cur_Humi = value; }
        }

        //AO1
        string m_Cur_AO1;
        /// <summary>
        /// Address 215 printed as a whole number with %, with no scaling, so raw 75 shows "75%".
        /// </summary>
        public string Cur_AO1
        {
            get { return this.m_Cur_AO1; }
            set { this.m_Cur_AO1 = value; }
        }

        //AO2
        string m_Cur_AO2;
        /// <summary>
        /// Address 216, unscaled, with a % suffix.
        /// </summary>
        public string Cur_AO2
        {
            get { return this.m_Cur_AO2; }
            set { this.m_Cur_AO2 = value; }
        }

        //AO3
        string m_Cur_AO3;
        /// <summary>
        /// Address 217, unscaled, with a % suffix.
        /// </summary>
        public string Cur_AO3
        {
            get { return this.m_Cur_AO3; }
            set { this.m_Cur_AO3 = value; }
        }

        //AO4
        string m_Cur_AO4;
        /// <summary>
        /// Address 218, unscaled, with a % suffix; the next analog reads start at 220, and 219 is
        /// not read.
        /// </summary>
        public string Cur_AO4
        {
            get { return this.m_Cur_AO4; }
            set { this.m_Cur_AO4 = value; }
        }

        //AI1
        string m_Cur_AI1;
        /// <summary>
        /// Address 220 in tenths shown with ℃; the odd-numbered AI inputs get ℃ and the even ones
        /// %, so raw 212 here reads "21.2℃".
        /// </summary>
        public string Cur_AI1
        {
            get { return this.m_Cur_AI1; }
            set { this.m_Cur_AI1 = value; }
        }

        //AI2
        string m_Cur_AI2;
        /// <summary>
        /// Address 221 in tenths shown with %.
        /// </summary>
        public string Cur_AI2
        {
            get { return this.m_Cur_AI2; }
            set { this.m_Cur_AI2 = value; }
        }

        //AI3
        string m_Cur_AI3;
        /// <summary>
        /// Address 222 in tenths shown with ℃.
        /// </summary>
        public string Cur_AI3
        {
            get { return this.m_Cur_AI3; }
            set { this.m_Cur_AI3 = value; }
        }

        //AI4
        string m_Cur_AI4;
        /// <summary>
        /// Address 223 in tenths shown with %.
        /// </summary>
        public string Cur_AI4
        {
            get { return this.m_Cur_AI4; }
            set { this.m_Cur_AI4 = value; }
        }

        //가습기 제습
        string m_Cur_Step_Dehumi;
        /// <summary>
        /// Address 226 as a plain count followed by the Korean step suffix, so raw 2 gives "2스텝";
        /// the count is not range-checked.
        /// </summary>
        public string Cur_Step_Dehumi
        {
            get { return this.m_Cur_Step_Dehumi; }
            set { this.m_Cur_Step_Dehumi = value; }
        }

        //냉방 스탭
        string m_Cur_Step_Cool;
        /// <summary>
        /// Address 227 as a count with the step suffix.
        /// </summary>
        public string Cur_Step_Cool
        {
            get { return this.m_Cur_Step_Cool; }
            set { this.m_Cur_Step_Cool = value; }
        }

        //난방 스탭
        string m_Cur_Step_Heat;
        /// <summary>
        /// Address 228 as a count with the step suffix.
        /// </summary>
        public string Cur_Step_Heat
        {
            get { return this.m_Cur_Step_Heat; }
            set { this.m_Cur_Step_Heat = value; }
        }

        //OATemp
        string m_Cur_OATemp;
        /// <summary>
        /// Address 230 formatted like Cur_Temp; carries the same reading as dCur_OATemp.
        /// </summary>
        public string Cur_OATemp
        {
            get { return this.m_Cur_OATemp; }
            set { this.m_Cur_OATemp = value; }
        }

        //OAHumi
        string m_Cur_OAHumi;
        /// <summary>
        /// Address 231 formatted like Cur_Humi; same reading as dCur_OAHumi.
        /// </summary>
        public string Cur_OAHumi
        {
            get { return this.m_Cur_OAHumi; }
            set { this.m_Cur_OAHumi = value; }
        }

        //EATemp
        string m_Cur_EATemp;
        /// <summary>
        /// Address 232 with ℃; same reading as dCur_EATemp.
        /// </summary>
        public string Cur_EATemp
        {
            get { return this.m_Cur_EATemp; }
            set { this.m_Cur_EATemp = value; }
        }

        //EAHumi
        string m_Cur_EAHumi;
        /// <summary>
        /// Address 233 with %; same reading as dCur_EAHumi.
        /// </summary>
        public string Cur_EAHumi
        {
            get { return this.m_Cur_EAHumi; }
            set { this.m_Cur_EAHumi = value; }
        }

        //MixTemp
        string m_Cur_MixTemp;
        /// <summary>
        /// Address 234 with ℃; same reading as dCur_MixTemp.
        /// </summary>
        public string Cur_MixTemp
        {
            get { return this.m_Cur_MixTemp; }
            set { this.m_Cur_MixTemp = value; }
        }

        //MixHumi
        string m_Cur_MixHumi;
        /// <summary>
        /// Address 235 with %; same reading as dCur_MixHumi.
        /// </summary>
        public string Cur_MixHumi
        {
            get { return this.m_Cur_MixHumi; }
            set { this.m_Cur_MixHumi = value; }
        }

        //냉방 제어(비례) 값
        string m_Cur_Prop_Cooling;
        /// <summary>
        /// Address 236 as an unscaled percentage, so raw 40 shows "40%".
        /// </summary>
        public string Cur_Prop_Cooling
        {
            get { return this.m_Cur_Prop_Cooling; }
            set { this.m_Cur_Prop_Cooling = value; }
        }

        //난방 제어(비례) 값
        string m_Cur_Prop_Heating;
        /// <summary>
        /// Address 237 as an unscaled percentage.
        /// </summary>
        public string Cur_Prop_Heating
        {
            get { return this.m_Cur_Prop_Heating; }
            set { this.m_Cur_Prop_Heating = value; }
        }

        //가습 제어(비례) 값
        string m_Cur_Prop_Humi;
        /// <summary>
        /// Address 238 as an unscaled percentage.
        /// </summary>
        public string Cur_Prop_Humi
        {
            get { return this.m_Cur_Prop_Humi; }
            set { this.m_Cur_Prop_Humi = value; }
        }

        //제습 제어(비례) 값
        string m_Cur_Prop_Dehumi;
        /// <summary>
        /// Address 239 as an unscaled percentage.
        /// </summary>
        public string Cur_Prop_Dehumi
        {
            get { return this.m_Cur_Prop_Dehumi; }
            set { this.m_Cur_Prop_Dehumi = value; }
        }

        //펌프 지연
        string m_ETC_Delay;
        /// <summary>
        /// Read from address 240 into a ushort, so it cannot be negative. Zero gives an empty
        /// string rather than the "unused" text the other delays use. Raw 30 gives "30" followed by
        /// the "sec" resource text.
        /// </summary>
        public string ETC_Delay
        {
            get { return this.m_ETC_Delay; }
            set { this.m_ETC_Delay = value; }
        }

        //복귀시 압축기 제어
        string m_ETC_Return;
        /// <summary>
        /// Address 241, handled like ETC_Delay: empty on zero, otherwise a seconds value.
        /// </summary>
        public string ETC_Return
        {
            get { return this.m_ETC_Return; }
            set { this.m_ETC_Return = value; }
        }

        #endregion

        #region 시스템 (READ-ONLY)
        //시스템 가동
        bool m_System_Run;
        /// <summary>
        /// Bit 0 of the system word at address 244.
        /// </summary>
        public bool System_Run
        {
            get { return this.m_System_Run; }
            set { this.m_System_Run = value; }
        }

        //냉방
        bool m_System_Cool;
        /// <summary>
        /// Bit 1 of address 244.
        /// </summary>
        public bool System_Cool
        {
            get { return this.m_System_Cool; }
            set { this.m_System_Cool = value; }
        }

        //난방
        bool m_System_Heat;
        /// <summary>
        /// Bit 2 of address 244.
        /// </summary>
        public bool System_Heat
        {
            get { return this.m_System_Heat; }
            set { this.m_System_Heat = value; }
        }

        //가습
        bool m_System_Humi;
        /// <summary>
        /// Bit 3 of address 244.
        /// </summary>
        public bool System_Humi
        {
            get { return this.m_System_Humi; }
            set { this.m_System_Humi = value; }
        }

        //제습
        bool m_System_Dehumi;
        /// <summary>
        /// Bit 4 of address 244.
        /// </summary>
        public bool System_Dehumi
        {
            get { return this.m_System_Dehumi; }
            set { this.m_System_Dehumi = value; }
        }

        //OA호지
        bool m_System_OACool;
        /// <summary>
        /// Bit 14 of address 244; bits 5 through 13 of that word are not mapped to any property.
        /// </summary>
        public bool System_OACool
        {
            get { return this.m_System_OACool; }
            set { this.m_System_OACool = value; }
        }
        #endregion

        #region 출력 ( READ-ONLY)
        //급기
        bool m_Output_SupFan;
        /// <summary>
        /// Bit 0 of address 207; with raw 0x09, bits 0 and 3 are set, so this and Output_Comp1
        /// become true while the other six flags of the word stay false.
        /// </summary>
        public bool Output_SupFan
        {
            get { return this.m_Output_SupFan; }
            set { this.m_Output_SupFan = value; }
        }

        //환기
        bool m_Output_ReturnFan;
        /// <summary>
        /// Bit 1 of address 207.
        /// </summary>
        public bool Output_ReturnFan
        {
            get { return this.m_Output_ReturnFan; }
            set { this.m_Output_ReturnFan = value; }
        }

        //SV1
        bool m_Output_SV1;
        /// <summary>
        /// Bit 2 of address 207; valves and compressors alternate from here, SV on even bits and
        /// Comp on odd bits.
        /// </summary>
        public bool Output_SV1
        {
            get { return this.m_Output_SV1; }
            set { this.m_Output_SV1 = value; }
        }

        //Comp1
        bool m_Output_Comp1;
        /// <summary>
        /// Bit 3 of address 207.
        /// </summary>
        public bool Output_Comp1
        {
            get { return this.m_Output_Comp1; }
            set { this.m_Output_Comp1 = value; }
        }

        //SV2
        bool m_Output_SV2;
        /// <summary>
        /// Bit 4 of address 207.
        /// </summary>
        public bool Output_SV2
        {
            get { return this.m_Output_SV2; }
            set { this.m_Output_SV2 = value; }
        }

        //Comp2
        bool m_Output_Comp2;
        /// <summary>
        /// Bit 5 of address 207.
        /// </summary>
        public bool Output_Comp2
        {
            get { return this.m_Output_Comp2; }
            set { this.m_Output_Comp2 = value; }
        }

        //SV3
        bool m_Output_SV3;
        /// <summary>
        /// Bit 6 of address 207.
        /// </summary>
        public bool Output_SV3
        {
            get { return this.m_Output_SV3; }
            set { this.m_Output_SV3 = value; }
        }

        //Comp3
        bool m_Output_Comp3;
        /// <summary>
        /// Bit 7 of address 207; bits above 7 of that word are not read.
        /// </summary>
        public bool Output_Comp3
        {
            get { return this.m_Output_Comp3; }
            set { this.m_Output_Comp3 = value; }
        }

        //SV4
        bool m_Output_SV4;
        /// <summary>
        /// Bit 0 of address 208; the valve and compressor pairs continue from address 207, so pair
        /// 4 lands at the start of this second word.
        /// </summary>
        public bool Output_SV4
        {
            get { return this.m_Output_SV4; }
            set { this.m_Output_SV4 = value; }
        }

        //Comp4
        bool m_Output_Comp4;
        /// <summary>
        /// Bit 1 of address 208.
        /// </summary>
        public bool Output_Comp4
        {
            get { return this.m_Output_Comp4; }
            set { this.m_Output_Comp4 = value; }
        }

        //Heater1
        bool m_Output_Heater1;
        /// <summary>
        /// Bit 2 of address 208; the five heater flags occupy bits 2 through 6 in order.
        /// </summary>
        public bool Output_Heater1
        {
            get { return this.m_Output_Heater1; }
            set { this.m_Output_Heater1 = value; }
        }

        //Heater2
        bool m_Output_Heater2;
        /// <summary>
        /// Bit 3 of address 208.
        /// </summary>
        public bool Output_Heater2
        {
            get { return this.m_Output_Heater2; }
            set { this.m_Output_Heater2 = value; }
        }

        //Heater3
        bool m_Output_Heater3;
        /// <summary>
        /// Bit 4 of address 208.
        /// </summary>
        public bool Output_Heater3
        {
            get { return this.m_Output_Heater3; }
            set { this.m_Output_Heater3 = value; }
        }

        //Heater4
        bool m_Output_Heater4;
        /// <summary>
        /// Bit 5 of address 208.
        /// </summary>
        public bool Output_Heater4
        {
            get { return this.m_Output_Heater4; }
            set { this.m_Output_Heater4 = value; }
        }

        //Heater5
        bool m_Output_Heater5;
        /// <summary>
        /// Bit 6 of address 208.
        /// </summary>
        public bool Output_Heater5
        {
            get { return this.m_Output_Heater5; }
            set { this.m_Output_Heater5 = value; }
        }

        //Humi
        bool m_Output_Humi;
        /// <summary>
        /// Bit 7 of address 208.
        /// </summary>
        public bool Output_Humi
        {
            get { return this.m_Output_Humi; }
            set { this.m_Output_Humi = value; }
        }

        //댐퍼
        bool m_Output_Damper;
        /// <summary>
        /// Bit 0 of address 209.
        /// </summary>
        public bool Output_Damper
        {
            get { return this.m_Output_Damper; }
            set { this.m_Output_Damper = value; }
        }

        //WL_DH
        bool m_Output_WL_DH;
        /// <summary>
        /// Bit 1 of address 209.
        /// </summary>
        public bool Output_WL_DH
        {
            get { return this.m_Output_WL_DH; }
            set { this.m_Output_WL_DH = value; }
        }

        //온수제어
        bool m_Output_WaterSup;
        /// <summary>
        /// Bit 2 of address 209.
        /// </summary>
        public bool Output_WaterSup
        {
            get { return this.m_Output_WaterSup; }
            set { this.m_Output_WaterSup = value; }
        }

        //알람
        bool m_Output_Alarm;
        /// <summary>
        /// Bit 3 of address 209; only the low four bits of that word are decoded.
        /// </summary>
        public bool Output_Alarm
        {
            get { return this.m_Output_Alarm; }
            set { this.m_Output_Alarm = value; }
        }
        #endregion

        #region 알람 ( READ-ONLY)
        //급기 이상
        bool m_Alarm_SupFan;
        /// <summary>
        /// Bit 0 of the first alarm word at address 245; of its sixteen bits, 2 and 3 have no
        /// property.
        /// </summary>
        public bool Alarm_SupFan
        {
            get { return this.m_Alarm_SupFan; }
            set { this.m_Alarm_SupFan = value; }
        }

        //환기 이상
        bool m_Alarm_ReturnFan;
        /// <summary>
        /// Bit 1 of address 245.
        /// </summary>
        public bool Alarm_ReturnFan
        {
            get { return this.m_Alarm_ReturnFan; }
            set { this.m_Alarm_ReturnFan = value; }
        }

        //AI1 센서 단선
        bool m_Alarm_AI1_Sensor;
        /// <summary>
        /// Bit 4 of address 245; the four AI sensor alarms take bits 4 through 7 in order.
        /// </summary>
        public bool Alarm_AI1_Sensor
        {
            get { return this.m_Alarm_AI1_Sensor; }
            set { this.m_Alarm_AI1_Sensor = value; }
        }

        //AI2 센서 단선
        bool m_Alarm_AI2_Sensor;
        /// <summary>
        /// Bit 5 of address 245.
        /// </summary>
        public bool Alarm_AI2_Sensor
        {
            get { return this.m_Alarm_AI2_Sensor; }
            set { this.m_Alarm_AI2_Sensor = value; }
        }

        //AI3 센서 단선
        bool m_Alarm_AI3_Sensor;
        /// <summary>
        /// Bit 6 of address 245.
        /// </summary>
        public bool Alarm_AI3_Sensor
        {
            get { return this.m_Alarm_AI3_Sensor; }
            set { this.m_Alarm_AI3_Sensor = value; }
        }

        //AI4 센서 단선
        bool m_Alarm_AI4_Sensor;
        /// <summary>
        /// Bit 7 of address 245.
        /// </summary>
        public bool Alarm_AI4_Sensor
        {
            get { return this.m_Alarm_AI4_Sensor; }
            set { this.m_Alarm_AI4_Sensor = value; }
        }

        //온도 센서 단선
        bool m_Alarm_TempSensor;
        /// <summary>
        /// Bit 8 of address 245.
        /// </summary>
        public bool Alarm_TempSensor
        {
            get { return this.m_Alarm_TempSensor; }
            set { this.m_Alarm_TempSensor = value; }
        }

        //습도 센서 단선
        bool m_Alarm_HumiSensor;
        /// <summary>
        /// Bit 9 of address 245.
        /// </summary>
        public bool Alarm_HumiSensor
        {
            get { return this.m_Alarm_HumiSensor; }
            set { this.m_Alarm_HumiSensor = value; }
        }

        //압축기1 이상
        bool m_Alarm_Comp1;
        /// <summary>
        /// Bit 10 of address 245; the four compressor alarms sit in bits 10 through 13 in order.
        /// </summary>
        public bool Alarm_Comp1
        {
            get { return this.m_Alarm_Comp1; }
            set { this.m_Alarm_Comp1 = value; }
        }

        //압축기2 이상
        bool m_Alarm_Comp2;
        /// <summary>
        /// Bit 11 of address 245.
        /// </summary>
        public bool Alarm_Comp2
        {
            get { return this.m_Alarm_Comp2; }
            set { this.m_Alarm_Comp2 = value; }
        }

        //압축기3 이상
        bool m_Alarm_Comp3;
        /// <summary>
        /// Bit 12 of address 245.
        /// </summary>
        public bool Alarm_Comp3
        {
            get { return this.m_Alarm_Comp3; }
            set { this.m_Alarm_Comp3 = value; }
        }

        //압축기4 이상
        bool m_Alarm_Comp4;
        /// <summary>
        /// Bit 13 of address 245.
        /// </summary>
        public bool Alarm_Comp4
        {
            get { return this.m_Alarm_Comp4; }
            set { this.m_Alarm_Comp4 = value; }
        }

        //히터 이상
        bool m_Alarm_Heater;
        /// <summary>
        /// Bit 14 of address 245; one flag covers all five heaters.
        /// </summary>
        public bool Alarm_Heater
        {
            get { return this.m_Alarm_Heater; }
            set { this.m_Alarm_Heater = value; }
        }

        //가습기 이상 
        bool m_Alarm_Humidifier;
        /// <summary>
        /// Bit 15 of address 245, the top bit of the word. The test shifts right by 15 and masks
        /// with 1, so the flag reads as set whether the word comes back sign-extended or as a
        /// positive value.
        /// </summary>
        public bool Alarm_Humidifier
        {
            get { return this.m_Alarm_Humidifier; }
            set { this.m_Alarm_Humidifier = value; }
        }

        //누수
        bool m_Alarm_WaterLeak;
        /// <summary>
        /// Bit 0 of the second alarm word at address 246.
        /// </summary>
        public bool Alarm_WaterLeak
        {
            get { return this.m_Alarm_WaterLeak; }
            set { this.m_Alarm_WaterLeak = value; }
        }

        //수위
        bool m_Alarm_WaterLevel;
        /// <summary>
        /// Bit 1 of address 246.
        /// </summary>
        public bool Alarm_WaterLevel
        {
            get { return this.m_Alarm_WaterLevel; }
            set { this.m_Alarm_WaterLevel = value; }
        }

        //수위
        bool m_Alarm_WaterLowLvl;
        /// <summary>
        /// Bit 2 of address 246; it shares its Korean label with Alarm_WaterLevel but is a separate
        /// bit.
        /// </summary>
        public bool Alarm_WaterLowLvl
        {
            get { return this.m_Alarm_WaterLowLvl; }
            set { this.m_Alarm_WaterLowLvl = value; }
        }

        //온도 저온
        bool m_Alarm_TempLow;
        /// <summary>
        /// Bit 3 of address 246.
        /// </summary>
        public bool Alarm_TempLow
        {
            get { return this.m_Alarm_TempLow; }
            set { this.m_Alarm_TempLow = value; }
        }

        //온도 고온
        bool m_Alarm_TempHigh;
        /// <summary>
        /// Bit 4 of address 246.
        /// </summary>
        public bool Alarm_TempHigh
        {
            get { return this.m_Alarm_TempHigh; }
            set { this.m_Alarm_TempHigh = value; }
        }

        //습도 저습
        bool m_Alarm_HumiLow;
        /// <summary>
        /// Bit 5 of address 246.
        /// </summary>
        public bool Alarm_HumiLow
        {
            get { return this.m_Alarm_HumiLow; }
            set { this.m_Alarm_HumiLow = value; }
        }

        //습도 고습
        bool m_Alarm_HumiHigh;
        /// <summary>
        /// Bit 6 of address 246.
        /// </summary>
        public bool Alarm_HumiHigh
        {
            get { return this.m_Alarm_HumiHigh; }
            set { this.m_Alarm_HumiHigh = value; }
        }

        //온수제어
        bool m_Alarm_WaterSup;
        /// <summary>
        /// Bit 7 of address 246.
        /// </summary>
        public bool Alarm_WaterSup
        {
            get { return this.m_Alarm_WaterSup; }
            set { this.m_Alarm_WaterSup = value; }
        }

        //DP
        bool m_Alarm_DP;
        /// <summary>
        /// Bit 8 of address 246; bit 9 has no property.
        /// </summary>
        public bool Alarm_DP
        {
            get { return this.m_Alarm_DP; }
            set { this.m_Alarm_DP = value; }
        }

        //OA Temp
        bool m_Alarm_OA_Temp;
        /// <summary>
        /// Bit 10 of address 246.
        /// </summary>
        public bool Alarm_OA_Temp
        {
            get { return this.m_Alarm_OA_Temp; }
            set { this.m_Alarm_OA_Temp = value; }
        }

        //OA Humi
        bool m_Alarm_OA_Humi;
        /// <summary>
        /// Bit 11 of address 246.
        /// </summary>
        public bool Alarm_OA_Humi
        {
            get { return this.m_Alarm_OA_Humi; }
            set { this.m_Alarm_OA_Humi = value; }
        }

        //EA Temp
        bool m_Alarm_EA_Temp;
        /// <summary>
        /// Bit 12 of address 246.
        /// </summary>
        public bool Alarm_EA_Temp
        {
            get { return this.m_Alarm_EA_Temp; }
            set { this.m_Alarm_EA_Temp = value; }
        }

        //EA Humi
        bool m_Alarm_EA_Humi;
        /// <summary>
        /// Bit 13 of address 246.
        /// </summary>
        public bool Alarm_EA_Humi
        {
            get { return this.m_Alarm_EA_Humi; }
            set { this.m_Alarm_EA_Humi = value; }
        }

        //MIX Temp
        bool m_Alarm_MIX_Temp;
        /// <summary>
        /// Bit 14 of address 246.
        /// </summary>
        public bool Alarm_MIX_Temp
        {
            get { return this.m_Alarm_MIX_Temp; }
            set { this.m_Alarm_MIX_Temp = value; }
        }

        //MIX Humi
        bool m_Alarm_MIX_Humi;
        /// <summary>
        /// Bit 15 of address 246, read the same way as Alarm_Humidifier.
        /// </summary>
        public bool Alarm_MIX_Humi
        {
            get { return this.m_Alarm_MIX_Humi; }
            set { this.m_Alarm_MIX_Humi = value; }
        }


        #endregion

        #region 누적시간 (READ-ONLY)
        //압축기1
        string m_Time_Comp1;
        /// <summary>
        /// Address 314 printed as a whole number with the Korean hours suffix, so raw 1200 gives
        /// "1200시간"; unlike the delay fields, zero still prints "0시간".
        /// </summary>
        public string Time_Comp1
        {
            get { return this.m_Time_Comp1; }
            set { this.m_Time_Comp1 = value; }
        }

        //압축기2
        string m_Time_Comp2;
        /// <summary>
        /// Address 315 in the same hours format.
        /// </summary>
        public string Time_Comp2
        {
            get { return this.m_Time_Comp2; }
            set { this.m_Time_Comp2 = value; }
        }

        //압축기3
        string m_Time_Comp3;
        /// <summary>
        /// Address 316 in the same hours format.
        /// </summary>
        public string Time_Comp3
        {
            get { return this.m_Time_Comp3; }
            set { this.m_Time_Comp3 = value; }
        }

        //압축기4
        string m_Time_Comp4;
        /// <summary>
        /// Address 317 in the same hours format.
        /// </summary>
        public string Time_Comp4
        {
            get { return this.m_Time_Comp4; }
            set { this.m_Time_Comp4 = value; }
        }

        //히터1
        string m_Time_Heat1;
        /// <summary>
        /// Address 318; the heater counters run on one address each through 322.
        /// </summary>
        public string Time_Heat1
        {
            get { return this.m_Time_Heat1; }
            set { this.m_Time_Heat1 = value; }
        }

        //히터2
        string m_Time_Heat2;
        /// <summary>
        /// Address 319 in hours.
        /// </summary>
        public string Time_Heat2
        {
            get { return this.m_Time_Heat2; }
            set { this.m_Time_Heat2 = value; }
        }

        //히터3
        string m_Time_Heat3;
        /// <summary>
        /// Address 320 in hours.
        /// </summary>
        public string Time_Heat3
        {
            get { return this.m_Time_Heat3; }
            set { this.m_Time_Heat3 = value; }
        }

        //히터4
        string m_Time_Heat4;
        /// <summary>
        /// Address 321 in hours.
        /// </summary>
        public string Time_Heat4
        {
            get { return this.m_Time_Heat4; }
            set { this.m_Time_Heat4 = value; }
        }

        //히터5
        string m_Time_Heat5;
        /// <summary>
        /// Address 322 in hours.
        /// </summary>
        public string Time_Heat5
        {
            get { return this.m_Time_Heat5; }
            set { this.m_Time_Heat5 = value; }
        }

        //가습
        string m_Time_Humi1;
        /// <summary>
        /// Address 323 in the same hours format.
        /// </summary>
        public string Time_Humi1
        {
            get { return this.m_Time_Humi1; }
            set { this.m_Time_Humi1 = value; }
        }
        #endregion

        #region 설정온도 (READ-ONLY)
        //설정온도
        string m_Set_Temp;
        /// <summary>
        /// Address 259 in tenths with ℃, so raw 240 shows "24.0℃".
        /// </summary>
        public string Set_Temp
        {
            get { return this.m_Set_Temp; }
            set { this.m_Set_Temp = value; }
        }

        //설정습도
        string m_Set_Humi;
        /// <summary>
        /// Address 260 in tenths with %.
        /// </summary>
        public string Set_Humi
        {
            get { return this.m_Set_Humi; }
            set { this.m_Set_Humi = value; }
        }

        //OA온도
        string m_Set_OATemp;
        /// <summary>
        /// Address 378 in tenths with ℃; it lies outside the 259–264 block that the other setpoints
        /// use.
        /// </summary>
        public string Set_OATemp
        {
            get { return this.m_Set_OATemp; }
            set { this.m_Set_OATemp = value; }
        }

        //냉방 비례 적용 편차
        string m_Dev_Cool;
        /// <summary>
        /// Address 261 in tenths, shown in ℃.
        /// </summary>
        public string Dev_Cool
        {
            get { return this.m_Dev_Cool; }
            set { this.m_Dev_Cool = value; }
        }

        //난방 비례 적용 편차
        string m_Dev_Heat;
        /// <summary>
        /// Address 262 in tenths, shown in ℃.
        /// </summary>
        public string Dev_Heat
        {
            get { return this.m_Dev_Heat; }
            set { this.m_Dev_Heat = value; }
        }

        //가습 비례 적용 편차
        string m_Dev_Humi;
        /// <summary>
        /// Address 263 in tenths, shown in %.
        /// </summary>
        public string Dev_Humi
        {
            get { return this.m_Dev_Humi; }
            set { this.m_Dev_Humi = value; }
        }

        //제습 비례 적용 편차
        string m_Dev_Dehumi;
        /// <summary>
        /// Address 264 in tenths, shown in %.
        /// </summary>
        public string Dev_Dehumi
        {
            get { return this.m_Dev_Dehumi; }
            set { this.m_Dev_Dehumi = value; }
        }

        //OA 비례 적용 편차
        string m_Dev_OA;
        /// <summary>
        /// Address 379 in tenths, shown in ℃.
        /// </summary>
        public string Dev_OA
        {
            get { return this.m_Dev_OA; }
            set { this.m_Dev_OA = value; }
        }

        //OA Damper 출력
        string m_DamperOutput_OA;
        /// <summary>
        /// Address 345 as an unscaled percentage.
        /// </summary>
        public string DamperOutput_OA
        {
            get { return this.m_DamperOutput_OA; }
            set { this.m_DamperOutput_OA = value; }
        }

        //EA Damper 출력
        string m_DamperOutput_EA;
        /// <summary>
        /// Address 347; RA comes from 346, so the damper addresses do not follow the order of the
        /// properties.
        /// </summary>
        public string DamperOutput_EA
        {
            get { return this.m_DamperOutput_EA; }
            set { this.m_DamperOutput_EA = value; }
        }

        //RA Damper 출력
        string m_DamperOutput_RA;
        /// <summary>
        /// Address 346 as an unscaled percentage.
        /// </summary>
        public string DamperOutput_RA
        {
            get { return this.m_DamperOutput_RA; }
            set { this.m_DamperOutput_RA = value; }
        }

        //SA Damper 출력
        string m_DamperOutput_SA;
        /// <summary>
        /// Address 348 as an unscaled percentage.
        /// </summary>
        public string DamperOutput_SA
        {
            get { return this.m_DamperOutput_SA; }
            set { this.m_DamperOutput_SA = value; }
        }

        //FAN 출력
        string m_DamperOutput_Fan;
        /// <summary>
        /// Address 374 as an unscaled percentage, kept with the damper outputs.
        /// </summary>
        public string DamperOutput_Fan
        {
            get { return this.m_DamperOutput_Fan; }
            set { this.m_DamperOutput_Fan = value; }
        }

        //MIX Damper 출력
        string m_DamperOutput_MIX;
        /// <summary>
        /// Address 377 as an unscaled percentage.
        /// </summary>
        public string DamperOutput_MIX
        {
            get { return this.m_DamperOutput_MIX; }
            set { this.m_DamperOutput_MIX = value; }
        }

        //설정 - 복전복귀
        string m_Param_OutageRecovery;
        /// <summary>
        /// Address 248 in seconds. Zero or any negative value shows the "unused" resource text, so
        /// 0 and -1 look the same. Raw 5 shows "5" followed by the "sec" text.
        /// </summary>
        public string Param_OutageRecovery
        {
            get { return this.m_Param_OutageRecovery; }
            set { this.m_Param_OutageRecovery = value; }
        }

        //설정 - 정지지연
        string m_Param_StopDelay;
        /// <summary>
        /// Address 249 under the same seconds-or-unused rule.
        /// </summary>
        public string Param_StopDelay
        {
            get { return this.m_Param_StopDelay; }
            set { this.m_Param_StopDelay = value; }
        }

        //설정 - 냉방지연
        string m_Param_CoolingDelay;
        /// <summary>
        /// Address 250 under the same seconds-or-unused rule.
        /// </summary>
        public string Param_CoolingDelay
        {
            get { return this.m_Param_CoolingDelay; }
            set { this.m_Param_CoolingDelay = value; }
        }

        //설정 - 난방지연
        string m_Param_HeatingDelay;
        /// <summary>
        /// Address 251 under the same seconds-or-unused rule.
        /// </summary>
        public string Param_HeatingDelay
        {
            get { return this.m_Param_HeatingDelay; }
            set { this.m_Param_HeatingDelay = value; }
        }

        //설정 - 가습지연
        string m_Param_HumiDelay;
        /// <summary>
        /// Address 252 under the same seconds-or-unused rule.
        /// </summary>
        public string Param_HumiDelay
        {
            get { return this.m_Param_HumiDelay; }
            set { this.m_Param_HumiDelay = value; }
        }

        //설정 - 펌프다운
        string m_Param_PumpDown;
        /// <summary>
        /// Address 253 under the same seconds-or-unused rule.
        /// </summary>
        public string Param_PumpDown
        {
            get { return this.m_Param_PumpDown; }
            set { this.m_Param_PumpDown = value; }
        }

        //설정 - 강제제습
        string m_Param_StopDehumiTemp;
        /// <summary>
        /// Address 258 shown as a temperature in tenths with ℃; there is no unused case, so zero
        /// prints "0.0℃".
        /// </summary>
        public string Param_StopDehumiTemp
        {
            get { return this.m_Param_StopDehumiTemp; }
            set { this.m_Param_StopDehumiTemp = value; }
        }

        //설정 - 댐퍼지연
        string m_Param_DamperDelay;
        /// <summary>
        /// Address 375 under the seconds-or-unused rule.
        /// </summary>
        public string Param_DamperDelay
        {
            get { return this.m_Param_DamperDelay; }
            set { this.m_Param_DamperDelay = value; }
        }

        //설정 - FAN지연
        string m_Param_FanDelay;
        /// <summary>
        /// Address 382 under the seconds-or-unused rule; this is the highest address Update reads.
        /// </summary>
        public string Param_FanDelay
        {
            get { return this.m_Param_FanDelay; }
            set { this.m_Param_FanDelay = value; }
        }

        //냉방 Step
        string m_OPSystem_CoolingStep;
        /// <summary>
        /// Text for the code at address 265: 0 means not used, 1 to 4 give a step count, and 5 and
        /// 6 give the two proportional labels. Any other code leaves the previous text.
        /// </summary>
        public string OPSystem_CoolingStep
        {
            get { return this.m_OPSystem_CoolingStep; }
            set { this.m_OPSystem_CoolingStep = value; }
        }

        //난방 Step
        string m_OPSystem_HeatingStep;
        /// <summary>
        /// From address 267, with each range one higher than the cooling table: steps 1 to 5, then
        /// 6 and 7 proportional.
        /// </summary>
        public string OPSystem_HeatingStep
        {
            get { return this.m_OPSystem_HeatingStep; }
            set { this.m_OPSystem_HeatingStep = value; }
        }

        //가습 Step
        string m_OPSystem_HumiStep;
        /// <summary>
        /// From address 268, which allows a single step before the proportional codes 2 and 3.
        /// </summary>
        public string OPSystem_HumiStep
        {
            get { return this.m_OPSystem_HumiStep; }
            set { this.m_OPSystem_HumiStep = value; }
        }

        //제습 Step
        string m_OPSystem_DehumiStep;
        /// <summary>
        /// Built from two words: address 266 picks the mode and address 376 holds the step code,
        /// decoded with a table chosen by the mode.
        /// </summary>
        public string OPSystem_DehumiStep
        {
            get { return this.m_OPSystem_DehumiStep; }
            set { this.m_OPSystem_DehumiStep = value; }
        }

        //압축기 교번1
        string m_OPSystem_SwitchCool;
        /// <summary>
        /// From address 339, where 0 and 1 choose between two Korean alternation labels.
        /// </summary>
        public string OPSystem_SwitchCool
        {
            get { return this.m_OPSystem_SwitchCool; }
            set { this.m_OPSystem_SwitchCool = value; }
        }

        //압축기 교번2
        string m_OPSystem_SwitchHeat;
        /// <summary>
        /// From address 340, using the same two labels as OPSystem_SwitchCool.
        /// </summary>
        public string OPSystem_SwitchHeat
        {
            get { return this.m_OPSystem_SwitchHeat; }
            set { this.m_OPSystem_SwitchHeat = value; }
        }

        //제습
        string m_OPSystem_Dehumi;
        /// <summary>
        /// From address 266, the same word that selects the step table for OPSystem_DehumiStep.
        /// </summary>
        public string OPSystem_Dehumi
        {
            get { return this.m_OPSystem_Dehumi; }
            set { this.m_OPSystem_Dehumi = value; }
        }

        //냉방시가습
        string m_OPSystem_HumiWhileCool;
        /// <summary>
        /// From address 269; 0 and 1 map to not-used and used.
        /// </summary>
        public string OPSystem_HumiWhileCool
        {
            get { return this.m_OPSystem_HumiWhileCool; }
            set { this.m_OPSystem_HumiWhileCool = value; }
        }

        //DO18
        string m_OPSystem_DO18;
        /// <summary>
        /// From address 337, choosing between two Korean labels for 0 and 1.
        /// </summary>
        public string OPSystem_DO18
        {
            get { return this.m_OPSystem_DO18; }
            set { this.m_OPSystem_DO18 = value; }
        }

        //제어센서
        string m_OPSystem_ControlSensor;
        /// <summary>
        /// From address 373; 0 and 1 pick between two fixed labels, the second being "AI".
        /// </summary>
        public string OPSystem_ControlSensor
        {
            get { return this.m_OPSystem_ControlSensor; }
            set { this.m_OPSystem_ControlSensor = value; }
        }

        //운영 - OA호지 옵션
        //소프트웨어 저온 설정
        string m_OPSystem_OALowTemp;
        /// <summary>
        /// Address 380 in tenths with ℃.
        /// </summary>
        public string OPSystem_OALowTemp
        {
            get { return this.m_OPSystem_OALowTemp; }
            set { this.m_OPSystem_OALowTemp = value; }
        }

        //소프트웨어 고온 설정
        string m_OPSystem_OAHighTemp;
        /// <summary>
        /// Address 381 in tenths with ℃.
        /// </summary>
        public string OPSystem_OAHighTemp
        {
            get { return this.m_OPSystem_OAHighTemp; }
            set { this.m_OPSystem_OAHighTemp = value; }
        }

        //호지중 가습동작
        string m_OPSystem_HumiWhileOA;
        public string OPSystem_HumiWhileOA
        {
            get { return this.m_OPSystem_HumiWhileOA; }
            set { this.m_OPSystem_HumiWhileOA = value; }
        }

        #endregion

        #region 스케줄 (READ-ONLY)
        //스케줄 사용
        bool m_Schedule_Use;
        /// <summary>
        /// True when address 362 is above zero, so a negative raw value counts as off.
        /// </summary>
        public bool Schedule_Use
        {
            get { return this.m_Schedule_Use; }
            set { this.m_Schedule_Use = value; }
        }

        //금일
        string m_Schedule_DayOfWeek;
        /// <summary>
        /// Day name built from the code at address 270 by DayOfWeek.
        /// </summary>
        public string Schedule_DayOfWeek
        {
            get { return this.m_Schedule_DayOfWeek; }
            set { this.m_Schedule_DayOfWeek = value; }
        }

        //일요일 사용
        bool m_Schedule_Use_Sunday;
        /// <summary>
        /// True when address 285 is above zero; the per-day flags run Sunday to Saturday over
        /// addresses 285–291.
        /// </summary>
        public bool Schedule_Use_Sunday
        {
            get { return this.m_Schedule_Use_Sunday; }
            set { this.m_Schedule_Use_Sunday = value; }
        }

        //월요일 사용
        bool m_Schedule_Use_Monday;
        /// <summary>
        /// Address 286 above zero.
        /// </summary>
        public bool Schedule_Use_Monday
        {
            get { return this.m_Schedule_Use_Monday; }
            set { this.m_Schedule_Use_Monday = value; }
        }

        //화요일 사용
        bool m_Schedule_Use_Tuesday;
        /// <summary>
        /// Address 287 above zero.
        /// </summary>
        public bool Schedule_Use_Tuesday
        {
            get { return this.m_Schedule_Use_Tuesday; }
            set { this.m_Schedule_Use_Tuesday = value; }
        }

        //수요일 사용
        bool m_Schedule_Use_Wednesday;
        /// <summary>
        /// Address 288 above zero.
        /// </summary>
        public bool Schedule_Use_Wednesday
        {
            get { return this.m_Schedule_Use_Wednesday; }
            set { this.m_Schedule_Use_Wednesday = value; }
        }

        //목요일 사용
        bool m_Schedule_Use_Thursday;
        /// <summary>
        /// Address 289 above zero.
        /// </summary>
        public bool Schedule_Use_Thursday
        {
            get { return this.m_Schedule_Use_Thursday; }
            set { this.m_Schedule_Use_Thursday = value; }
        }

        //금요일 사용
        bool m_Schedule_Use_Friday;
        /// <summary>
        /// Address 290 above zero.
        /// </summary>
        public bool Schedule_Use_Friday
        {
            get { return this.m_Schedule_Use_Friday; }
            set { this.m_Schedule_Use_Friday = value; }
        }

        //토요일 사용
        bool m_Schedule_Use_Saturday;
        /// <summary>
        /// Address 291 above zero.
        /// </summary>
        public bool Schedule_Use_Saturday
        {
            get { return this.m_Schedule_Use_Saturday; }
            set { this.m_Schedule_Use_Saturday = value; }
        }

        //자동 시간 - 일요일
        int m_Schedule_Start_Sunday;
        /// <summary>
        /// Raw integer from address 271, stored without scaling or formatting, unlike most fields
        /// here; 271–277 hold Sunday to Saturday.
        /// </summary>
        public int Schedule_Start_Sunday
        {
            get { return this.m_Schedule_Start_Sunday; }
            set { this.m_Schedule_Start_Sunday = value; }
        }

        //자동 시간 - 월요일
        int m_Schedule_Start_Monday;
        /// <summary>
        /// Raw integer from address 272.
        /// </summary>
        public int Schedule_Start_Monday
        {
            get { return this.m_Schedule_Start_Monday; }
            set { this.m_Schedule_Start_Monday = value; }
        }

        //자동 시간 - 화요일
        int m_Schedule_Start_Tuesday;
        /// <summary>
        /// Raw integer from address 273.
        /// </summary>
        public int Schedule_Start_Tuesday
        {
            get { return this.m_Schedule_Start_Tuesday; }
            set { this.m_Schedule_Start_Tuesday = value; }
        }

        //자동 시간 - 수요일
        int m_Schedule_Start_Wednesday;
        /// <summary>
        /// Raw integer from address 274.
        /// </summary>
        public int Schedule_Start_Wednesday
        {
            get { return this.m_Schedule_Start_Wednesday; }
            set { this.m_Schedule_Start_Wednesday = value; }
        }

        //자동 시간 - 목요일
        int m_Schedule_Start_Thursday;
        /// <summary>
        /// Raw integer from address 275.
        /// </summary>
        public int Schedule_Start_Thursday
        {
            get { return this.m_Schedule_Start_Thursday; }
            set { this.m_Schedule_Start_Thursday = value; }
        }

        //자동 시간 - 금요일
        int m_Schedule_Start_Friday;
        /// <summary>
        /// Raw integer from address 276.
        /// </summary>
        public int Schedule_Start_Friday
        {
            get { return this.m_Schedule_Start_Friday; }
            set { this.m_Schedule_Start_Friday = value; }
        }

        //자동 시간 - 토요일
        int m_Schedule_Start_Saturday;
        /// <summary>
        /// Raw integer from address 277.
        /// </summary>
        public int Schedule_Start_Saturday
        {
            get { return this.m_Schedule_Start_Saturday; }
            set { this.m_Schedule_Start_Saturday = value; }
        }

        //수동 시간 - 일요일
        int m_Schedule_Finish_Sunday;
        /// <summary>
        /// Raw integer from address 278; 278–284 hold Sunday to Saturday.
        /// </summary>
        public int Schedule_Finish_Sunday
        {
            get { return this.m_Schedule_Finish_Sunday; }
            set { this.m_Schedule_Finish_Sunday = value; }
        }

        //수동 시간 - 월요일
        int m_Schedule_Finish_Monday;
        /// <summary>
        /// Raw integer from address 279.
        /// </summary>
        public int Schedule_Finish_Monday
        {
            get { return this.m_Schedule_Finish_Monday; }
            set { this.m_Schedule_Finish_Monday = value; }
        }

        //수동 시간 - 화요일
        int m_Schedule_Finish_Tuesday;
        /// <summary>
        /// Raw integer from address 280.
        /// </summary>
        public int Schedule_Finish_Tuesday
        {
            get { return this.m_Schedule_Finish_Tuesday; }
            set { this.m_Schedule_Finish_Tuesday = value; }
        }

        //수동 시간 - 수요일
        int m_Schedule_Finish_Wednesday;
        /// <summary>
        /// Raw integer from address 281.
        /// </summary>
        public int Schedule_Finish_Wednesday
        {
            get { return this.m_Schedule_Finish_Wednesday; }
            set { this.m_Schedule_Finish_Wednesday = value; }
        }

        //수동 시간 - 목요일
        int m_Schedule_Finish_Thursday;
        /// <summary>
        /// Raw integer from address 282.
        /// </summary>
        public int Schedule_Finish_Thursday
        {
            get { return this.m_Schedule_Finish_Thursday; }
            set { this.m_Schedule_Finish_Thursday = value; }
        }

        //수동 시간 - 금요일
        int m_Schedule_Finish_Friday;
        /// <summary>
        /// Raw integer from address 283.
        /// </summary>
        public int Schedule_Finish_Friday
        {
            get { return this.m_Schedule_Finish_Friday; }
            set { this.m_Schedule_Finish_Friday = value; }
        }

        //수동 시간 - 토요일
        int m_Schedule_Finish_Saturday;
        /// <summary>
        /// Raw integer from address 284.
        /// </summary>
        public int Schedule_Finish_Saturday
        {
            get { return this.m_Schedule_Finish_Saturday; }
            set { this.m_Schedule_Finish_Saturday = value; }
        }
        #endregion

        #region DI (READ-ONLY)
        //DI1 SF
        string m_DI1_SF;
        /// <summary>
        /// "N.C" when bit 0 of address 292 is set, otherwise "N.O"; DI1 through DI15 take bits 0
        /// through 14 in order.
        /// </summary>
        public string DI1_SF
        {
            get { return this.m_DI1_SF; }
            set { this.m_DI1_SF = value; }
        }

        //DI2 RF
        string m_DI2_RF;
        /// <summary>
        /// Bit 1 of address 292.
        /// </summary>
        public string DI2_RF
        {
            get { return this.m_DI2_RF; }
            set { this.m_DI2_RF = value; }
        }

        //DI3 Comp1
        string m_DI3_Comp1;
        /// <summary>
        /// Bit 2 of address 292.
        /// </summary>
        public string DI3_Comp1
        {
            get { return this.m_DI3_Comp1; }
            set { this.m_DI3_Comp1 = value; }
        }

        //DI4 Comp2
        string m_DI4_Comp2;
        /// <summary>
        /// Bit 3 of address 292.
        /// </summary>
        public string DI4_Comp2
        {
            get { return this.m_DI4_Comp2; }
            set { this.m_DI4_Comp2 = value; }
        }

        //DI5 Comp3
        string m_DI5_Comp3;
        /// <summary>
        /// Bit 4 of address 292.
        /// </summary>
        public string DI5_Comp3
        {
            get { return this.m_DI5_Comp3; }
            set { this.m_DI5_Comp3 = value; }
        }

        //DI6 Comp4
        string m_DI6_Comp4;
        /// <summary>
        /// Bit 5 of address 292.
        /// </summary>
        public string DI6_Comp4
        {
            get { return this.m_DI6_Comp4; }
            set { this.m_DI6_Comp4 = value; }
        }

        //DI7 RH
        string m_DI7_RH;
        /// <summary>
        /// Bit 6 of address 292.
        /// </summary>
        public string DI7_RH
        {
            get { return this.m_DI7_RH; }
            set { this.m_DI7_RH = value; }
        }

        //DI8 HH
        string m_DI8_HH;
        /// <summary>
        /// Bit 7 of address 292.
        /// </summary>
        public string DI8_HH
        {
            get { return this.m_DI8_HH; }
            set { this.m_DI8_HH = value; }
        }

        //DI9 WLeak
        string m_DI9_WLeak;
        /// <summary>
        /// Bit 8 of address 292.
        /// </summary>
        public string DI9_WLeak
        {
            get { return this.m_DI9_WLeak; }
            set { this.m_DI9_WLeak = value; }
        }

        //DI10 DP
        string m_DI10_DP;
        /// <summary>
        /// Bit 9 of address 292.
        /// </summary>
        public string DI10_DP
        {
            get { return this.m_DI10_DP; }
            set { this.m_DI10_DP = value; }
        }

        //DI11 WLvl1
        string m_DI11_WLvl1;
        /// <summary>
        /// Bit 10 of address 292.
        /// </summary>
        public string DI11_WLvl1
        {
            get { return this.m_DI11_WLvl1; }
            set { this.m_DI11_WLvl1 = value; }
        }

        //DI12 WLvl2
        string m_DI12_WLvl2;
        /// <summary>
        /// Bit 11 of address 292.
        /// </summary>
        public string DI12_WLvl2
        {
            get { return this.m_DI12_WLvl2; }
            set { this.m_DI12_WLvl2 = value; }
        }

        //DI13 Haron
        string m_DI13_Haron;
        /// <summary>
        /// Bit 12 of address 292.
        /// </summary>
        public string DI13_Haron
        {
            get { return this.m_DI13_Haron; }
            set { this.m_DI13_Haron = value; }
        }

        //DI14 Remote
        string m_DI14_Remote;
        /// <summary>
        /// Bit 13 of address 292.
        /// </summary>
        public string DI14_Remote
        {
            get { return this.m_DI14_Remote; }
            set { this.m_DI14_Remote = value; }
        }

        //DI15 NoHeat
        string m_DI15_NoHeat;
        /// <summary>
        /// Bit 14 of address 292; bit 15 has no input.
        /// </summary>
        public string DI15_NoHeat
        {
            get { return this.m_DI15_NoHeat; }
            set { this.m_DI15_NoHeat = value; }
        }
        #endregion

        #region 알람해제(READ-ONLY)
        //SF
        string m_SetAlarm_SF;
        /// <summary>
        /// Address 294 under the seconds-or-unused rule.
        /// </summary>
        public string SetAlarm_SF
        {
            get { return this.m_SetAlarm_SF; }
            set { this.m_SetAlarm_SF = value; }
        }

        //RF
        string m_SetAlarm_RF;
        /// <summary>
        /// Address 295 under the seconds-or-unused rule.
        /// </summary>
        public string SetAlarm_RF
        {
            get { return this.m_SetAlarm_RF; }
            set { this.m_SetAlarm_RF = value; }
        }

        //Comp
        string m_SetAlarm_Comp;
        /// <summary>
        /// Address 296 under the seconds-or-unused rule.
        /// </summary>
        public string SetAlarm_Comp
        {
            get { return this.m_SetAlarm_Comp; }
            set { this.m_SetAlarm_Comp = value; }
        }

        //Heat
        string m_SetAlarm_Heat;
        /// <summary>
        /// Address 300; addresses 297 to 299 are not read.
        /// </summary>
        public string SetAlarm_Heat
        {
            get { return this.m_SetAlarm_Heat; }
            set { this.m_SetAlarm_Heat = value; }
        }

        //Humi
        string m_SetAlarm_Humi;
        /// <summary>
        /// Address 301 under the seconds-or-unused rule.
        /// </summary>
        public string SetAlarm_Humi
        {
            get { return this.m_SetAlarm_Humi; }
            set { this.m_SetAlarm_Humi = value; }
        }

        //WLeak
        string m_SetAlarm_WLeak;
        /// <summary>
        /// Address 302 under the seconds-or-unused rule.
        /// </summary>
        public string SetAlarm_WLeak
        {
            get { return this.m_SetAlarm_WLeak; }
            set { this.m_SetAlarm_WLeak = value; }
        }

        //DP
        string m_SetAlarm_DP;
        /// <summary>
        /// Address 303 under the seconds-or-unused rule.
        /// </summary>
        public string SetAlarm_DP
        {
            get { return this.m_SetAlarm_DP; }
            set { this.m_SetAlarm_DP = value; }
        }

        //Haron
        string m_SetAlarm_Haron;
        /// <summary>
        /// Address 306; 304 and 305 are not read.
        /// </summary>
        public string SetAlarm_Haron
        {
            get { return this.m_SetAlarm_Haron; }
            set { this.m_SetAlarm_Haron = value; }
        }

        //Remote
        string m_SetAlarm_Remote;
        /// <summary>
        /// Address 307 under the seconds-or-unused rule.
        /// </summary>
        public string SetAlarm_Remote
        {
            get { return this.m_SetAlarm_Remote; }
            set { this.m_SetAlarm_Remote = value; }
        }

        //저온
        string m_SetAlarm_LowTemp;
        /// <summary>
        /// Address 255 in tenths with ℃. Raw -201 or lower shows the "unused" text, so -200 still
        /// prints "-20.0℃".
        /// </summary>
        public string SetAlarm_LowTemp
        {
            get { return this.m_SetAlarm_LowTemp; }
            set { this.m_SetAlarm_LowTemp = value; }
        }

        //고온
        string m_SetAlarm_HighTemp;
        /// <summary>
        /// Address 254 with the same -201 threshold; the high-temperature address sits below the
        /// low one.
        /// </summary>
        public string SetAlarm_HighTemp
        {
            get { return this.m_SetAlarm_HighTemp; }
            set { this.m_SetAlarm_HighTemp = value; }
        }

        //저습
        string m_SetAlarm_LowHumi;
        /// <summary>
        /// Address 257 in tenths with %. Any negative value shows "unused", while zero prints
        /// "0.0%".
        /// </summary>
        public string SetAlarm_LowHumi
        {
            get { return this.m_SetAlarm_LowHumi; }
            set { this.m_SetAlarm_LowHumi = value; }
        }

        //고습
        string m_SetAlarm_HighHumi;
        /// <summary>
        /// Address 256 under the same negative-means-unused rule.
        /// </summary>
        public string SetAlarm_HighHumi
        {
            get { return this.m_SetAlarm_HighHumi; }
            set { this.m_SetAlarm_HighHumi = value; }
        }
        #endregion

        #region 기록값
        //온도 상한 기록
        string m_Record_TempUpperLimit;
        /// <summary>
        /// Address 334 in tenths with ℃.
        /// </summary>
        public string Record_TempUpperLimit
        {
            get { return this.m_Record_TempUpperLimit; }
            set { this.m_Record_TempUpperLimit = value; }
        }

        //온도 하한 기록
        string m_Record_TempLowerLimit;
        /// <summary>
        /// Address 333 in tenths with ℃; the lower record sits one address below the upper.
        /// </summary>
        public string Record_TempLowerLimit
        {
            get { return this.m_Record_TempLowerLimit; }
            set { this.m_Record_TempLowerLimit = value; }
        }

        //습도 상한 기록
        string m_Record_HumiUpperLimit;
        /// <summary>
        /// Address 336 in tenths with %.
        /// </summary>
        public string Record_HumiUpperLimit
        {
            get { return this.m_Record_HumiUpperLimit; }
            set { this.m_Record_HumiUpperLimit = value; }
        }

        //습도 하한 기록
        string m_Record_HumiLowerLimit;
        /// <summary>
        /// Address 335 in tenths with %.
        /// </summary>
        public string Record_HumiLowerLimit
        {
            get { return this.m_Record_HumiLowerLimit; }
            set { this.m_Record_HumiLowerLimit = value; }
        }
        #endregion

        #region 설정 - 센서
        //설정 - 센서 - 온도 보정
        string m_Cal_TempSensor;
        /// <summary>
        /// Address 312 in tenths with ℃; a negative raw value prints with its sign, so -5 gives
        /// "-0.5℃".
        /// </summary>
        public string Cal_TempSensor
        {
            get { return this.m_Cal_TempSensor; }
            set { this.m_Cal_TempSensor = value; }
        }

        //설정 - 센서 - 습도 보정
        string m_Cal_HumiSensor;
        /// <summary>
        /// Address 313 in tenths with %.
        /// </summary>
        public string Cal_HumiSensor
        {
            get { return this.m_Cal_HumiSensor; }
            set { this.m_Cal_HumiSensor = value; }
        }

        //설정  - 도입 온도 모니터
        string m_Cal_MonitorTempSensor;
        /// <summary>
        /// Address 371 in tenths with ℃.
        /// </summary>
        public string Cal_MonitorTempSensor
        {
            get { return this.m_Cal_MonitorTempSensor; }
            set { this.m_Cal_MonitorTempSensor = value; }
        }

        //설정 - 도입 습도 모니터
        string m_Cal_MonitorHumiSensor;
        /// <summary>
        /// Address 372 in tenths with %.
        /// </summary>
        public string Cal_MonitorHumiSensor
        {
            get { return this.m_Cal_MonitorHumiSensor; }
            set { this.m_Cal_MonitorHumiSensor = value; }
        }

        //Cal_ OA 온도
        string m_Cal_OATempSensor;
        /// <summary>
        /// Address 356 in tenths with ℃.
        /// </summary>
        public string Cal_OATempSensor
        {
            get { return this.m_Cal_OATempSensor; }
            set { this.m_Cal_OATempSensor = value; }
        }

        //Cal - OA 습도
        string m_Cal_OAHumiSensor;
        /// <summary>
        /// Address 357 in tenths with %.
        /// </summary>
        public string Cal_OAHumiSensor
        {
            get { return this.m_Cal_OAHumiSensor; }
            set { this.m_Cal_OAHumiSensor = value; }
        }

        //Cal - EA 온도
        string m_Cal_EATempSensor;
        /// <summary>
        /// Address 358 in tenths with ℃.
        /// </summary>
        public string Cal_EATempSensor
        {
            get { return this.m_Cal_EATempSensor; }
            set { this.m_Cal_EATempSensor = value; }
        }

        //Cal - EA 습도
        string m_Cal_EAHumiSensor;
        /// <summary>
        /// Address 359 in tenths with %.
        /// </summary>
        public string Cal_EAHumiSensor
        {
            get { return this.m_Cal_EAHumiSensor; }
            set { this.m_Cal_EAHumiSensor = value; }
        }

        //Cal -  MIX 온도
        string m_Cal_MIXTempSensor;
        /// <summary>
        /// Address 360 in tenths with ℃.
        /// </summary>
        public string Cal_MIXTempSensor
        {
            get { return this.m_Cal_MIXTempSensor; }
            set { this.m_Cal_MIXTempSensor = value; }
        }

        //Cal -  MIX 습도
        string m_Cal_MIXHumiSensor;
        /// <summary>
        /// Address 361 in tenths with %.
        /// </summary>
        public string Cal_MIXHumiSensor
        {
            get { return this.m_Cal_MIXHumiSensor; }
            set { this.m_Cal_MIXHumiSensor = value; }
        }
        #endregion

        #region 설정 - AO
        //AO1
        string m_SetAO_AO1;
        /// <summary>
        /// Label for the code at address 325, one of eleven codes 0 to 10; any other code leaves
        /// the previous label.
        /// </summary>
        public string SetAO_AO1
        {
            get { return this.m_SetAO_AO1; }
            set { this.m_SetAO_AO1 = value; }
        }

        //AO2
        string m_SetAO_AO2;
        /// <summary>
        /// Label for address 326, using the same eleven-code table.
        /// </summary>
        public string SetAO_AO2
        {
            get { return this.m_SetAO_AO2; }
            set { this.m_SetAO_AO2 = value; }
        }

        //AO3
        string m_SetAO_AO3;
        /// <summary>
        /// Label for address 327, using the same table.
        /// </summary>
        public string SetAO_AO3
        {
            get { return this.m_SetAO_AO3; }
            set { this.m_SetAO_AO3 = value; }
        }

        //AO4
        string m_SetAO_AO4;
        /// <summary>
        /// Label for address 328, using the same table.
        /// </summary>
        public string SetAO_AO4
        {
            get { return this.m_SetAO_AO4; }
            set { this.m_SetAO_AO4 = value; }
        }

        //AO1
        string m_SetAO_AO1Cal;
        /// <summary>
        /// Address 329 as an unscaled percentage.
        /// </summary>
        public string SetAO_AO1Cal
        {
            get { return this.m_SetAO_AO1Cal; }
            set { this.m_SetAO_AO1Cal = value; }
        }

        //AO2
        string m_SetAO_AO2Cal;
        /// <summary>
        /// Address 330 as an unscaled percentage.
        /// </summary>
        public string SetAO_AO2Cal
        {
            get { return this.m_SetAO_AO2Cal; }
            set { this.m_SetAO_AO2Cal = value; }
        }

        //AO3
        string m_SetAO_AO3Cal;
        /// <summary>
        /// Address 331 as an unscaled percentage.
        /// </summary>
        public string SetAO_AO3Cal
        {
            get { return this.m_SetAO_AO3Cal; }
            set { this.m_SetAO_AO3Cal = value; }
        }

        //AO4
        string m_SetAO_AO4Cal;
        /// <summary>
        /// Address 332 as an unscaled percentage.
        /// </summary>
        public string SetAO_AO4Cal
        {
            get { return this.m_SetAO_AO4Cal; }
            set { this.m_SetAO_AO4Cal = value; }
        }
        #endregion

        #region 센서 사용
        //실내 모니터 온도 센서
        string m_SensorUse_MonitorTemp;
        /// <summary>
        /// From address 351: "사용안함" for 0, "사용함" for 1, otherwise unchanged.
        /// </summary>
        public string SensorUse_MonitorTemp
        {
            get { return this.m_SensorUse_MonitorTemp; }
            set { this.m_SensorUse_MonitorTemp = value; }
        }

        //실내 모니터 습도 센서
        string m_SensorUse_MonitorHumi;
        /// <summary>
        /// From address 352, with the same two labels.
        /// </summary>
        public string SensorUse_MonitorHumi
        {
            get { return this.m_SensorUse_MonitorHumi; }
            set { this.m_SensorUse_MonitorHumi = value; }
        }

        //OA sensor
        string m_SensorUse_OA;
        /// <summary>
        /// Text for address 353, set in the same branch as bSensorUse_OA, so after any Update that
        /// sees 0 or 1 the two agree.
        /// </summary>
        public string SensorUse_OA
        {
            get { return this.m_SensorUse_OA; }
            set { this.m_SensorUse_OA = value; }
        }

        //EA sensor
        string m_SensorUse_EA;
        /// <summary>
        /// Text for address 354, kept in step with bSensorUse_EA.
        /// </summary>
        public string SensorUse_EA
        {
            get { return this.m_SensorUse_EA; }
            set { this.m_SensorUse_EA = value; }
        }

        //MIX sensor
        string m_SensorUse_MIX;
        /// <summary>
        /// Text for address 355, kept in step with bSensorUse_MIX.
        /// </summary>
        public string SensorUse_MIX
        {
            get { return this.m_SensorUse_MIX; }
            set { this.m_SensorUse_MIX = value; }
        }

        //OA sensor
        bool m_bSensorUse_OA;
        /// <summary>
        /// Bool form of address 353: false for 0, true for 1.
        /// </summary>
        public bool bSensorUse_OA
        {
            get { return this.m_bSensorUse_OA; }
            set { this.m_bSensorUse_OA = value; }
        }

        //EA sensor
        bool m_bSensorUse_EA;
        /// <summary>
        /// Bool form of address 354.
        /// </summary>
        public bool bSensorUse_EA
        {
            get { return this.m_bSensorUse_EA; }
            set { this.m_bSensorUse_EA = value; }
        }

        //MIX sensor
        bool m_bSensorUse_MIX;
        /// <summary>
        /// Bool form of address 355.
        /// </summary>
        public bool bSensorUse_MIX
        {
            get { return this.m_bSensorUse_MIX; }
            set { this.m_bSensorUse_MIX = value; }
        }
        #endregion

        #region private funcs.

        /// <summary>
        /// Maps the day code from address 270 to a day name. Codes 1 (Sunday) through 7 (Saturday)
        /// go through Res2Str. Anything else, including 0, returns the literal "unknown" without a
        /// resource lookup.
        /// </summary>
        private string DayOfWeek(int value)
        {
            switch (value)
            {
                // Numbering starts at 1 with Sunday, so it is one higher than the System.DayOfWeek
                // enum, where Sunday is 0.
                case 1: //일
                    return Res2Str("sun");
                case 2: //월
                    return Res2Str("mon");
                case 3: //화
                    return Res2Str("tue");
                case 4: //수
                    return Res2Str("wed");
                case 5: //목
                    return Res2Str("thu");
                case 6: //금
                    return Res2Str("fri");
                case 7: //토
                    return Res2Str("sat");

                // Out-of-range codes, such as 0 from an unset word, land here.
                default:
                    return "unknown";
            }

        }
        #endregion

        #region public funcs.
        /// <summary>
        /// Decodes one buffer into every property in a single pass. The order is: outputs, live
        /// readings, system and alarm words, setpoints and parameters, operation options, schedule,
        /// digital inputs, alarm settings, records, calibration, AO setup, sensor use, and run
        /// hours. Each field is read by its own address, so sections can be moved without changing
        /// results. The shared iRet scratch variable is the only coupling between sections. The
        /// single notification comes last.
        /// </summary>
        public void Update(byte[] data)
        {
            // A null buffer returns before any property changes, so the view keeps the previous
            // values and no notification is raised.
            if (data == null)
                return;

            // An empty array is treated the same way. No other length check is made, so a
            // non-empty buffer must reach the highest address read, 382.
            if (data.Length == 0)
                return;

            // iRet is scratch for nearly every field; each read overwrites it, so its value only
            // matters between a read and the assignments right after it.
            int iRet = 0;
            // Used only for addresses 240 and 241, which are read unsigned.
            ushort uShort = 0;

            //출력 값
            iRet = CalAddress.mGetConverterAddrToInt16(data, 207);      // 207 : 출력값(지역) 
            // Each flag isolates one bit by shifting right and masking with 0x01. For example, raw
            // 0x09 (binary 1001) sets SupFan from bit 0 and Comp1 from bit 3.
            Output_SupFan = (iRet & 0x01) > 0 ? true : false;
            Output_ReturnFan = ((iRet >> 1) & 0x01) > 0 ? true : false;
            Output_SV1 = ((iRet >> 2) & 0x01) > 0 ? true : false;
            Output_Comp1 = ((iRet >> 3) & 0x01) > 0 ? true : false;
            Output_SV2 = ((iRet >> 4) & 0x01) > 0 ? true : false;
            Output_Comp2 = ((iRet >> 5) & 0x01) > 0 ? true : false;
            Output_SV3 = ((iRet >> 6) & 0x01) > 0 ? true : false;
            Output_Comp3 = ((iRet >> 7) & 0x01) > 0 ? true : false;

            // Second output word; numbering continues from the first, with the fourth valve and
            // compressor at bits 0 and 1.
            iRet = CalAddress.mGetConverterAddrToInt16(data, 208);      // 208 : 출력값(2) 
            Output_SV4 = (iRet & 0x01) > 0 ? true : false;
            Output_Comp4 = ((iRet >> 1) & 0x01) > 0 ? true : false;
            Output_Heater1 = ((iRet >> 2) & 0x01) > 0 ? true : false;
            Output_Heater2 = ((iRet >> 3) & 0x01) > 0 ? true : false;
            Output_Heater3 = ((iRet >> 4) & 0x01) > 0 ? true : false;
            Output_Heater4 = ((iRet >> 5) & 0x01) > 0 ? true : false;
            Output_Heater5 = ((iRet >> 6) & 0x01) > 0 ? true : false;
            Output_Humi = ((iRet >> 7) & 0x01) > 0 ? true : false;

            // Third output word; only bits 0 to 3 are used.
            iRet = CalAddress.mGetConverterAddrToInt16(data, 209);      // 209 : 출력값(3) 
            Output_Damper = (iRet & 0x01) > 0 ? true : false;
            Output_WL_DH = ((iRet >> 1) & 0x01) > 0 ? true : false;
            Output_WaterSup = ((iRet >> 2) & 0x01) > 0 ? true : false;
            Output_Alarm = ((iRet >> 3) & 0x01) > 0 ? true : false;

            //현재값
            iRet = CalAddress.mGetConverterAddrToInt16(data, 213);      // 213 : 온도
            // The double and the string are computed from the same iRet, so the numeric and
            // displayed reading always match after this pass.
            dCur_Temp = (iRet * 0.1);
            // F1 rounds to one decimal, which also hides double rounding noise: 3 * 0.1 is
            // 0.30000000000000004 but prints "0.3℃".
            Cur_Temp = String.Format("{0:F1}℃", (iRet * 0.1));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 214);      // 214 : 습도
            dCur_Humi = (iRet * 0.1);
            Cur_Humi = String.Format("{0:F1}%", (iRet * 0.1));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 215);      // 215 : AO1
            // AO values are printed as raw integers with a % sign, with no tenths scaling.
            Cur_AO1 = String.Format("{0}%", (iRet));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 216);      // 216 : AO2
            Cur_AO2 = String.Format("{0}%", (iRet));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 217);      // 217 : AO3
            Cur_AO3 = String.Format("{0}%", (iRet));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 218);      // 218 : AO4
            Cur_AO4 = String.Format("{0}%", (iRet));

            // The AI inputs are all tenths, but AI1 and AI3 are labelled ℃ while AI2 and AI4 are
            // labelled %.
            iRet = CalAddress.mGetConverterAddrToInt16(data, 220);      // 220 : AI1
            Cur_AI1 = String.Format("{0:F1}℃", (iRet * 0.1));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 221);      // 221 : AI2
            Cur_AI2 = String.Format("{0:F1}%", (iRet * 0.1));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 222);      // 222 : AI3
            Cur_AI3 = String.Format("{0:F1}℃", (iRet * 0.1));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 223);      // 223 : AI4
            Cur_AI4 = String.Format("{0:F1}%", (iRet * 0.1));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 226);      // 226 : 가습기 제습 Step
            // Step counts are printed raw with the Korean step suffix and are not range-checked.
            Cur_Step_Dehumi = String.Format("{0}스텝", (iRet));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 227);      // 227 : 냉방 Step
            Cur_Step_Cool = String.Format("{0}스텝", (iRet));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 228);      // 228 : 난방 Step
            Cur_Step_Heat = String.Format("{0}스텝", (iRet));

            // Addresses 230 to 235 are three temperature and humidity pairs, each stored both as a
            // double and as text.
            iRet = CalAddress.mGetConverterAddrToInt16(data, 230);      // 230 : OA 온도
            dCur_OATemp = (iRet * 0.1);
            Cur_OATemp = String.Format("{0:F1}℃", (iRet * 0.1));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 231);      // 231 : OA 습도
            dCur_OAHumi = (iRet * 0.1);
            Cur_OAHumi = String.Format("{0:F1}%", (iRet * 0.1));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 232);      // 232 : EA 온도
            dCur_EATemp = (iRet * 0.1);
            Cur_EATemp = String.Format("{0:F1}℃", (iRet * 0.1));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 233);      // 233 : EA 습도
            dCur_EAHumi = (iRet * 0.1);
            Cur_EAHumi = String.Format("{0:F1}%", (iRet * 0.1));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 234);      // 234 : MIX 온도
            dCur_MixTemp = (iRet * 0.1);
            Cur_MixTemp = String.Format("{0:F1}℃", (iRet * 0.1));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 235);      // 235 : MIX 습도
            dCur_MixHumi = (iRet * 0.1);
            Cur_MixHumi = String.Format("{0:F1}%", (iRet * 0.1));

            // Proportional control outputs are whole percentages, unscaled.
            iRet = CalAddress.mGetConverterAddrToInt16(data, 236);      // 236 : 냉방제어(비례)값
            Cur_Prop_Cooling = String.Format("{0}%", (iRet));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 237);      // 237 : 난방제어(비례)값
            Cur_Prop_Heating = String.Format("{0}%", (iRet));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 238);      // 238 : 가습제어(비례)값
            Cur_Prop_Humi = String.Format("{0}%", (iRet));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 239);      // 239 : 제습 제어(비례)값
            Cur_Prop_Dehumi = String.Format("{0}%", (iRet));

            // The read happens inside the condition. A ushort can only fail the test at zero,
            // which leaves the field empty instead of showing "0" or the "unused" text.
            if ((uShort = CalAddress.mGetConverterAddrToUInt16(data, 240)) > 0)      // 240 : 펌프지연
                ETC_Delay = String.Format("{0}{1}", uShort, Res2Str("sec"));
            else
                ETC_Delay = string.Empty;
            
            // Same pattern for address 241.
            if ((uShort = CalAddress.mGetConverterAddrToUInt16(data, 241)) > 0)     // 241 : 복귀시 압축기 제어
                ETC_Return = String.Format("{0}{1}", uShort, Res2Str("sec"));
            else
                ETC_Return = string.Empty; 

            //시스템
            iRet = CalAddress.mGetConverterAddrToInt16(data, 244);      // 244 : 시스템1
            // System word: bits 0 to 4 are run and the four modes, and bit 14 is read separately
            // below.
            System_Run = (iRet & 0x01) > 0 ? true : false;
            System_Cool = ((iRet >> 1) & 0x01) > 0 ? true : false;
            System_Heat = ((iRet >> 2) & 0x01) > 0 ? true : false;
            System_Humi = ((iRet >> 3) & 0x01) > 0 ? true : false;
            System_Dehumi = ((iRet >> 4) & 0x01) > 0 ? true : false;

            // Bits 5 through 13 of address 244 are skipped.
            System_OACool = ((iRet >> 14) & 0x01) > 0 ? true : false;

            //알람
            iRet = CalAddress.mGetConverterAddrToInt16(data, 245);      // 245 : 알람1
            // First alarm word; each bit raises one flag, and bits 2 and 3 are not mapped.
            Alarm_SupFan = (iRet & 0x01) > 0 ? true : false;                //급기 이상
            Alarm_ReturnFan = ((iRet >> 1) & 0x01) > 0 ? true : false;      //환기 이상
            Alarm_AI1_Sensor = ((iRet >> 4) & 0x01) > 0 ? true : false;      //AI1 센서 단선
            Alarm_AI2_Sensor = ((iRet >> 5) & 0x01) > 0 ? true : false;      //AI2 센서 단선
            Alarm_AI3_Sensor = ((iRet >> 6) & 0x01) > 0 ? true : false;      //AI3 센서 단선
            Alarm_AI4_Sensor = ((iRet >> 7) & 0x01) > 0 ? true : false;      //AI4 센서 단선
            Alarm_TempSensor = ((iRet >> 8) & 0x01) > 0 ? true : false;     //온도 센서 단선
            Alarm_HumiSensor = ((iRet >> 9) & 0x01) > 0 ? true : false;     //습도 센서 단선
            Alarm_Comp1 = ((iRet >> 10) & 0x01) > 0 ? true : false;          //압축기1 이상
            Alarm_Comp2 = ((iRet >> 11) & 0x01) > 0 ? true : false;         //압축기2 이상
            Alarm_Comp3 = ((iRet >> 12) & 0x01) > 0 ? true : false;         //압축기3 이상
            Alarm_Comp4 = ((iRet >> 13) & 0x01) > 0 ? true : false;         //압축기4 이상
            Alarm_Heater = ((iRet >> 14) & 0x01) > 0 ? true : false;         //히터 이상
            Alarm_Humidifier = ((iRet >> 15) & 0x01) > 0 ? true : false;         //가습기 이상

            // Second alarm word; bit 9 is not mapped.
            iRet = CalAddress.mGetConverterAddrToInt16(data, 246);      // 246 : 알람2
            Alarm_WaterLeak = (iRet & 0x01) > 0 ? true : false;             //누수
            Alarm_WaterLevel = ((iRet >> 1) & 0x01) > 0 ? true : false;          //수위
            Alarm_WaterLowLvl = ((iRet >> 2) & 0x01) > 0 ? true : false;  //수위
            Alarm_TempLow = ((iRet >> 3) & 0x01) > 0 ? true : false;          //온도 저온
            Alarm_TempHigh = ((iRet >> 4) & 0x01) > 0 ? true : false;         //온도 고온
            Alarm_HumiLow = ((iRet >> 5) & 0x01) > 0 ? true : false;         //습도 저습
            Alarm_HumiHigh = ((iRet >> 6) & 0x01) > 0 ? true : false;         //습도 고습
            Alarm_WaterSup = ((iRet >> 7) & 0x01) > 0 ? true : false;         //온수제어
            Alarm_DP = ((iRet >> 8) & 0x01) > 0 ? true : false;         //DP

            Alarm_OA_Temp = ((iRet >> 10) & 0x01) > 0 ? true : false;    //OA Temp
            Alarm_OA_Humi = ((iRet >> 11) & 0x01) > 0 ? true : false;         //OA Humi
            Alarm_EA_Temp = ((iRet >> 12) & 0x01) > 0 ? true : false;    //EA Temp
            Alarm_EA_Humi = ((iRet >> 13) & 0x01) > 0 ? true : false;         //EA Humi
            Alarm_MIX_Temp = ((iRet >> 14) & 0x01) > 0 ? true : false;    //MIX Temp
            Alarm_MIX_Humi = ((iRet >> 15) & 0x01) > 0 ? true : false;         //MIX Humi

            //설정온도
            iRet = CalAddress.mGetConverterAddrToInt16(data, 259);      // 259 : 설정 온도
            // Setpoints are tenths: raw 240 prints "24.0℃" and raw 500 at address 260 prints
            // "50.0%".
            Set_Temp = String.Format("{0:F1}℃", (iRet * 0.1));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 260);      // 260 : 설정 습도
            Set_Humi = String.Format("{0:F1}%", (iRet * 0.1));

            // Address 378 is read here, between 260 and 261, to keep it next to the other
            // setpoints.
            iRet = CalAddress.mGetConverterAddrToInt16(data, 378);      // 378 : 설정 OA 온도
            Set_OATemp = String.Format("{0:F1}℃", (iRet * 0.1));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 261);      // 261 : 냉방 비례 적용 편차
            Dev_Cool = String.Format("{0:F1}℃", (iRet * 0.1));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 262);      // 262 : 난방 비례 적용 편차
            Dev_Heat = String.Format("{0:F1}℃", (iRet * 0.1));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 263);      // 263 : 가습 비례 적용 편차
            Dev_Humi = String.Format("{0:F1}%", (iRet * 0.1));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 264);      // 264 : 제습 비례 적용 편차
            Dev_Dehumi = String.Format("{0:F1}%", (iRet * 0.1));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 379);      // 379 : OA 비례 적용 편차
            Dev_OA = String.Format("{0:F1}℃", (iRet * 0.1));

            // Damper and fan outputs are raw whole percentages; the addresses 345, 347, 346, 348,
            // 374 and 377 are not in property order.
            iRet = CalAddress.mGetConverterAddrToInt16(data, 345);      // 345 : OA Damper 출력
            DamperOutput_OA = String.Format("{0}%", (iRet));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 347);      // 347 : EA Damper 출력
            DamperOutput_EA = String.Format("{0}%", (iRet));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 346);      // 346 : RA Damper 출력
            DamperOutput_RA = String.Format("{0}%", (iRet));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 348);      // 348 : SA Damper 출력
            DamperOutput_SA = String.Format("{0}%", (iRet));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 374);      // 374 : FAN 출력
            DamperOutput_Fan = String.Format("{0}%", (iRet));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 377);      // 377 : Mix Damper Out
            DamperOutput_MIX = String.Format("{0}%", (iRet));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 248);      // 248 : 설정 - 복전복귀
            // Seconds-or-unused rule: iRet of 0 or less gives the "unused" text, and 120 gives
            // "120" followed by the "sec" text. The same rule repeats for the delays below.
            Param_OutageRecovery = (iRet) <= 0 ? Res2Str("unused") : String.Format("{0}{1}", (iRet), Res2Str("sec"));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 249);      // 249 : 설정 - 정지지연
            Param_StopDelay = (iRet) <= 0 ? Res2Str("unused") : String.Format("{0}{1}", (iRet), Res2Str("sec"));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 250);      // 250 : 설정 - 냉방지연
            Param_CoolingDelay = (iRet) <= 0 ? Res2Str("unused") : String.Format("{0}{1}", (iRet), Res2Str("sec"));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 251);      // 251 : 설정 - 난방지연
            Param_HeatingDelay = (iRet) <= 0 ? Res2Str("unused") : String.Format("{0}{1}", (iRet), Res2Str("sec"));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 252);      // 252 : 설정 - 가습지연
            Param_HumiDelay = (iRet) <= 0 ? Res2Str("unused") : String.Format("{0}{1}", (iRet), Res2Str("sec"));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 253);      // 253 : 설정 - 펌프다운
            Param_PumpDown = (iRet) <= 0 ? Res2Str("unused") : String.Format("{0}{1}", (iRet), Res2Str("sec"));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 258);      // 258 : 설정 - 강제제습
            // Address 258 sits among the delays but is a temperature in tenths, with no unused
            // case.
            Param_StopDehumiTemp = String.Format("{0:F1}℃", (iRet * 0.1));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 375);      // 375 : 설정 - 댐퍼지연
            Param_DamperDelay = (iRet) <= 0 ? Res2Str("unused") : String.Format("{0}{1}", (iRet), Res2Str("sec"));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 382);      // 382 : 설정 - FAN 지연
            Param_FanDelay = (iRet) <= 0 ? Res2Str("unused") : String.Format("{0}{1}", (iRet), Res2Str("sec"));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 265);      // 265 : 운영 - 냉방 스탭
            // Codes 0, 1 to 4, 5 and 6 each have a branch. Any other code, such as 7 or a negative
            // value, matches nothing, so the field keeps what the last Update or Init left, which
            // is empty after Init.
            if(iRet == 0)
                OPSystem_CoolingStep = "사용안함"; 
            else if(iRet > 0 && iRet < 5)
                OPSystem_CoolingStep = iRet + "스텝"; 
            else if (iRet == 5)
                OPSystem_CoolingStep = "정비례"; 
            else if (iRet == 6)
                OPSystem_CoolingStep = "역비례";

            iRet = CalAddress.mGetConverterAddrToInt16(data, 267);      // 267 : 운영 - 난방 스탭
            // The heating table is one wider than cooling: 1 to 5 are steps, and 6 and 7 are the
            // proportional labels.
            if (iRet == 0)
                OPSystem_HeatingStep = "사용안함";
            else if (iRet > 0 && iRet < 6)
                OPSystem_HeatingStep = iRet + "스텝";
            else if (iRet == 6)
                OPSystem_HeatingStep = "정비례";
            else if (iRet == 7)
                OPSystem_HeatingStep = "역비례";

            iRet = CalAddress.mGetConverterAddrToInt16(data, 268);      // 268 : 운영 - 가습 스탭
            // Humidification has a single step; 2 and 3 are the proportional labels.
            if (iRet == 0)
                OPSystem_HumiStep = "사용안함";
            else if (iRet == 1)
                OPSystem_HumiStep = iRet + "스텝";
            else if (iRet == 2)
                OPSystem_HumiStep = "정비례";
            else if (iRet == 3)
                OPSystem_HumiStep = "역비례";

            // iRet2 holds the mode from address 266 while iRet takes the step code from 376; both
            // are needed because the mode picks which table decodes the step code.
            int iRet2 = CalAddress.mGetConverterAddrToInt16(data, 266);      // 266 : 운영 - 제습 스탭
            iRet = CalAddress.mGetConverterAddrToInt16(data, 376);      // 376 : 운영 - 제습 스탭2
            // Mode 0 means not used whatever address 376 holds; modes other than 0, 1 and 2 leave
            // the previous text.
            if (iRet2 == 0)
                OPSystem_DehumiStep = "사용안함";
            else if (iRet2 == 1)
            {
                // Mode 1 decodes address 376 with the cooling ranges: steps 1 to 4, then 5 and 6.
                // For example, 266 = 1 and 376 = 3 gives "3스텝".
                if (iRet == 0)
                    OPSystem_DehumiStep = "사용안함";
                else if (iRet > 0 && iRet < 5)
                    OPSystem_DehumiStep = iRet + "스텝";
                else if (iRet == 5)
                    OPSystem_DehumiStep = "정비례";
                else if (iRet == 6)
                    OPSystem_DehumiStep = "역비례";
            }
            else if (iRet2 == 2)
            {
                // Mode 2 decodes address 376 with the heating ranges: steps 1 to 5, then 6 and 7.
                // So 376 = 6 gives "정비례" here, but the other proportional label under mode 1.
                if (iRet == 0)
                    OPSystem_DehumiStep = "사용안함";
                else if (iRet > 0 && iRet < 6)
                    OPSystem_DehumiStep = iRet + "스텝";
                else if (iRet == 6)
                    OPSystem_DehumiStep = "정비례";
                else if (iRet == 7)
                    OPSystem_DehumiStep = "역비례";
            }

            // 0 and 1 pick between two alternation labels; other codes leave the previous text.
            iRet = CalAddress.mGetConverterAddrToInt16(data, 339);      // 339 : 압축기 교번1
            if (iRet == 0)
                OPSystem_SwitchCool = "순차교번";
            else if (iRet == 1)
                OPSystem_SwitchCool = "적산교번";

            iRet = CalAddress.mGetConverterAddrToInt16(data, 340);      // 340 : 압축기 교번2
            if (iRet == 0)
                OPSystem_SwitchHeat = "순차교번";
            else if (iRet == 1)
                OPSystem_SwitchHeat = "적산교번";

            // Address 266 is read a second time. It yields the same value as iRet2, so
            // OPSystem_Dehumi and OPSystem_DehumiStep come from one mode value within a pass.
            iRet = CalAddress.mGetConverterAddrToInt16(data, 266);      // 266 : 운영 - 제습
            if (iRet == 0)
                OPSystem_Dehumi = "사용안함";
            else if (iRet == 1)
                OPSystem_Dehumi = "냉방제습";
            else if (iRet == 2)
                OPSystem_Dehumi = "난방제습";

            // 0 and 1 map to not-used and used; other codes leave the previous text.
            iRet = CalAddress.mGetConverterAddrToInt16(data, 269);      // 269 : 운영 - 냉방시가습
            if (iRet == 0)
                OPSystem_HumiWhileCool = "사용안함";
            else if (iRet == 1)
                OPSystem_HumiWhileCool = "사용함";

            // 0 and 1 map to two labels; other codes leave the previous text.
            iRet = CalAddress.mGetConverterAddrToInt16(data, 337);      // 337 : 운영 - DO18
            if (iRet == 0)
                OPSystem_DO18 = "누수";
            else if (iRet == 1)
                OPSystem_DO18 = "제습";

            // 0 and 1 map to two fixed labels; other codes leave the previous text.
            iRet = CalAddress.mGetConverterAddrToInt16(data, 373);      // 373 : 운영 - 제어센서
            if (iRet == 0)
                OPSystem_ControlSensor = "STH-CR5N";
            else if (iRet == 1)
                OPSystem_ControlSensor = "AI";

            // Both OA options are tenths in ℃, so raw 50 prints "5.0℃".
            iRet = CalAddress.mGetConverterAddrToInt16(data, 380);      // 380 : 운영 - OA호지 Opt
            OPSystem_OALowTemp = String.Format("{0:F1}℃", (iRet * 0.1));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 381);      // 381 : 운영 - OA호지 Opt2
            OPSystem_OAHighTemp = String.Format("{0:F1}℃", (iRet * 0.1));

            //스케줄
            Schedule_Use = ((iRet = CalAddress.mGetConverterAddrToInt16(data, 362)) > 0); // 362 : 스케줄 사용

            // A code of 1 becomes the "sun" resource text; 0 or anything above 7 becomes
            // "unknown".
            iRet = CalAddress.mGetConverterAddrToInt16(data, 270);      // 270 : 스케줄 - 금일
            Schedule_DayOfWeek = DayOfWeek(iRet);

            // Start and finish times are copied as raw integers for the view to format; 271 to 277
            // run Sunday to Saturday.
            Schedule_Start_Sunday = CalAddress.mGetConverterAddrToInt16(data, 271);      // 271 : 자동 - 일
            Schedule_Start_Monday = CalAddress.mGetConverterAddrToInt16(data, 272);      // 272 : 자동 - 월
            Schedule_Start_Tuesday = CalAddress.mGetConverterAddrToInt16(data, 273);     // 273 : 자동 - 화
            Schedule_Start_Wednesday = CalAddress.mGetConverterAddrToInt16(data, 274);   // 274 : 자동 - 수
            Schedule_Start_Thursday = CalAddress.mGetConverterAddrToInt16(data, 275);    // 275 : 자동 - 목
            Schedule_Start_Friday = CalAddress.mGetConverterAddrToInt16(data, 276);      // 276 : 자동 - 금
            Schedule_Start_Saturday = CalAddress.mGetConverterAddrToInt16(data, 277);    // 277 : 자동 - 토

            // Finish times follow at 278 to 284, in the same day order.
            Schedule_Finish_Sunday = CalAddress.mGetConverterAddrToInt16(data, 278);     // 278 : 수동 - 일
            Schedule_Finish_Monday = CalAddress.mGetConverterAddrToInt16(data, 279);     // 279 : 수동 - 월
            Schedule_Finish_Tuesday = CalAddress.mGetConverterAddrToInt16(data, 280);    // 280 : 수동 - 화
            Schedule_Finish_Wednesday = CalAddress.mGetConverterAddrToInt16(data, 281);  // 281 : 수동 - 수
            Schedule_Finish_Thursday = CalAddress.mGetConverterAddrToInt16(data, 282);   // 282 : 수동 - 목
            Schedule_Finish_Friday = CalAddress.mGetConverterAddrToInt16(data, 283);     // 283 : 수동 - 금
            Schedule_Finish_Saturday = CalAddress.mGetConverterAddrToInt16(data, 284);   // 284 : 수동 - 토

            // Each per-day flag is true only for a positive value. Because the read is assigned
            // inside the comparison, iRet holds address 291 when these lines finish.
            Schedule_Use_Sunday = ((iRet = CalAddress.mGetConverterAddrToInt16(data, 285)) > 0);          // 285 : 스케줄 사용 - 일
            Schedule_Use_Monday = ((iRet = CalAddress.mGetConverterAddrToInt16(data, 286)) > 0);          // 286 : 스케줄 사용 - 월
            Schedule_Use_Tuesday = ((iRet = CalAddress.mGetConverterAddrToInt16(data, 287)) > 0);         // 287 : 스케줄 사용 - 화
            Schedule_Use_Wednesday = ((iRet = CalAddress.mGetConverterAddrToInt16(data, 288)) > 0);       // 288 : 스케줄 사용 - 수
            Schedule_Use_Thursday = ((iRet = CalAddress.mGetConverterAddrToInt16(data, 289)) > 0);        // 289 : 스케줄 사용 - 목
            Schedule_Use_Friday = ((iRet = CalAddress.mGetConverterAddrToInt16(data, 290)) > 0);          // 290 : 스케줄 사용 - 금
            Schedule_Use_Saturday = ((iRet = CalAddress.mGetConverterAddrToInt16(data, 291)) > 0);        // 291 : 스케줄 사용 - 토


            //DI
            iRet = CalAddress.mGetConverterAddrToInt16(data, 292);// 292 : DI
            // A set bit shows "N.C" and a clear bit shows "N.O". For example, raw 0x0005 gives DI1
            // "N.C", DI2 "N.O" and DI3 "N.C", with all higher inputs "N.O".
            DI1_SF = (iRet & 0x01) > 0 ? "N.C" : "N.O"; // 0:N.O 1:N.C
            DI2_RF = ((iRet >> 1) & 0x01) > 0 ? "N.C" : "N.O"; // 0:N.O 1:N.C
            DI3_Comp1 = ((iRet >> 2) & 0x01) > 0 ? "N.C" : "N.O"; // 0:N.O 1:N.C
            DI4_Comp2 = ((iRet >> 3) & 0x01) > 0 ? "N.C" : "N.O"; // 0:N.O 1:N.C
            DI5_Comp3 = ((iRet >> 4) & 0x01) > 0 ? "N.C" : "N.O"; // 0:N.O 1:N.C;
            DI6_Comp4 = ((iRet >> 5) & 0x01) > 0 ? "N.C" : "N.O"; // 0:N.O 1:N.C
            DI7_RH = ((iRet >> 6) & 0x01) > 0 ? "N.C" : "N.O"; // 0:N.O 1:N.C;
            DI8_HH = ((iRet >> 7) & 0x01) > 0 ? "N.C" : "N.O"; // 0:N.O 1:N.C
            DI9_WLeak = ((iRet >> 8) & 0x01) > 0 ? "N.C" : "N.O"; // 0:N.O 1:N.C;
            DI10_DP = ((iRet >> 9) & 0x01) > 0 ? "N.C" : "N.O"; // 0:N.O 1:N.C;
            DI11_WLvl1 = ((iRet >> 10) & 0x01) > 0 ? "N.C" : "N.O"; // 0:N.O 1:N.C;
            DI12_WLvl2 = ((iRet >> 11) & 0x01) > 0 ? "N.C" : "N.O"; // 0:N.O 1:N.C;
            DI13_Haron = ((iRet >> 12) & 0x01) > 0 ? "N.C" : "N.O"; // 0:N.O 1:N.C;
            DI14_Remote = ((iRet >> 13) & 0x01) > 0 ? "N.C" : "N.O"; // 0:N.O 1:N.C;
            // Bit 14 is the last input decoded from address 292.
            DI15_NoHeat = ((iRet >> 14) & 0x01) > 0 ? "N.C" : "N.O"; // 0:N.O 1:N.C;

            //알람 설정
            iRet = CalAddress.mGetConverterAddrToInt16(data, 294);      // 294 : 알람해제 - SF
            // Alarm-clear times use the seconds-or-unused rule: 0 or less shows the "unused" text.
            SetAlarm_SF = (iRet) <= 0 ? Res2Str("unused") : String.Format("{0}{1}", (iRet), Res2Str("sec"));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 295);      // 295 : 알람해제 - RF
            SetAlarm_RF = (iRet) <= 0 ? Res2Str("unused") : String.Format("{0}{1}", (iRet), Res2Str("sec"));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 296);      // 296 : 알람해제 - Comp
            SetAlarm_Comp = (iRet) <= 0 ? Res2Str("unused") : String.Format("{0}{1}", (iRet), Res2Str("sec"));

            // Addresses 297 to 299 are skipped between Comp and Heat.
            iRet = CalAddress.mGetConverterAddrToInt16(data, 300);      // 300 : 알람해제 - Heat
            SetAlarm_Heat = (iRet) <= 0 ? Res2Str("unused") : String.Format("{0}{1}", (iRet), Res2Str("sec"));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 301);      // 301 : 알람해제 - Humi
            SetAlarm_Humi = (iRet) <= 0 ? Res2Str("unused") : String.Format("{0}{1}", (iRet), Res2Str("sec"));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 302);      // 302 : 알람해제 - WLeak
            SetAlarm_WLeak = (iRet) <= 0 ? Res2Str("unused") : String.Format("{0}{1}", (iRet), Res2Str("sec"));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 303);      // 303 : 알람해제 - DP
            SetAlarm_DP = (iRet) <= 0 ? Res2Str("unused") : String.Format("{0}{1}", (iRet), Res2Str("sec"));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 306);      // 306 : 알람해제 - Haron
            SetAlarm_Haron = (iRet) <= 0 ? Res2Str("unused") : String.Format("{0}{1}", (iRet), Res2Str("sec"));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 307);      // 307 : 알람해제 - Remote
            SetAlarm_Remote = (iRet) <= 0 ? Res2Str("unused") : String.Format("{0}{1}", (iRet), Res2Str("sec"));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 255);      // 255 : 알람해제 - 저온
            // Temperature limits use -201 as the cutoff. Raw -201 shows the "unused" text, while
            // -200 prints "-20.0℃" and 350 prints "35.0℃".
            SetAlarm_LowTemp = (iRet) <= -201 ? Res2Str("unused") : String.Format("{0:F1}℃", (iRet * 0.1));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 254);      // 254 : 알람해제 - 고온
            SetAlarm_HighTemp = (iRet) <= -201 ? Res2Str("unused") : String.Format("{0:F1}℃", (iRet * 0.1));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 257);      // 257 : 알람해제 - 저습
            // Humidity limits switch to "unused" for any negative value, so 0 prints "0.0%" and
            // 800 prints "80.0%".
            SetAlarm_LowHumi = (iRet) <= -1 ? Res2Str("unused") : String.Format("{0:F1}%", (iRet * 0.1));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 256);      // 256 : 알람해제 - 고습
            SetAlarm_HighHumi = (iRet) <= -1 ? Res2Str("unused") : String.Format("{0:F1}%", (iRet * 0.1));

            //기록
            iRet = CalAddress.mGetConverterAddrToInt16(data, 334);      // 334 : 온도 최대 기록
            // The upper temperature record comes from 334 and the lower from 333, one address
            // apart.
            Record_TempUpperLimit = String.Format("{0:F1}℃", (iRet * 0.1));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 333);      // 333 : 온도 최소 기록
            Record_TempLowerLimit = String.Format("{0:F1}℃", (iRet * 0.1));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 336);      // 336 : 습도 상한 기록
            Record_HumiUpperLimit = String.Format("{0:F1}%", (iRet * 0.1));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 335);      // 335 : 습도 하한 기록
            Record_HumiLowerLimit = String.Format("{0:F1}%", (iRet * 0.1));

            //설정 - 센서
            iRet = CalAddress.mGetConverterAddrToInt16(data, 312);      // 312 : 설정 - 센서 - 온도 보정
            // Calibration offsets are tenths and keep their sign, so raw -12 prints "-1.2℃".
            Cal_TempSensor = String.Format("{0:F1}℃", (iRet * 0.1));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 313);      // 313 : 설정 - 센서 - 습도 보정
            Cal_HumiSensor = String.Format("{0:F1}%", (iRet * 0.1));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 371);      // 371 : 도입 온도 모니터
            Cal_MonitorTempSensor = String.Format("{0:F1}℃", (iRet * 0.1));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 372);      // 372 : 도입 습도 모니터
            Cal_MonitorHumiSensor = String.Format("{0:F1}%", (iRet * 0.1));

            // The OA, EA and MIX offsets occupy 356 to 361, alternating temperature and humidity.
            iRet = CalAddress.mGetConverterAddrToInt16(data, 356);      // 356 : Cal_OA Temp값
            Cal_OATempSensor = String.Format("{0:F1}℃", (iRet * 0.1));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 357);      // 357 : Cal_OA Humi값
            Cal_OAHumiSensor = String.Format("{0:F1}%", (iRet * 0.1));


            iRet = CalAddress.mGetConverterAddrToInt16(data, 358);      // 358 : Cal_EA Temp값
            Cal_EATempSensor = String.Format("{0:F1}℃", (iRet * 0.1));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 359);      // 359 : Cal_EA Humi값
            Cal_EAHumiSensor = String.Format("{0:F1}%", (iRet * 0.1));


            iRet = CalAddress.mGetConverterAddrToInt16(data, 360);      // 360 : Cal_MIX Temp값
            Cal_MIXTempSensor = String.Format("{0:F1}℃", (iRet * 0.1));

            iRet = CalAddress.mGetConverterAddrToInt16(data, 361);      // 361 : Cal_MIX Humi값
            Cal_MIXHumiSensor = String.Format("{0:F1}%", (iRet * 0.1));

            //설정 - PV설정
            iRet = CalAddress.mGetConverterAddrToInt16(data, 325);      // 325 : 설정 - PV설정 - AO1
            // Eleven codes from 0 to 10 select a label; for example, raw 9 gives "팬". Any other
            // code matches no branch and keeps the previous label.
            if (iRet == 0)
                SetAO_AO1 = "냉방";
            else if (iRet == 1)
                SetAO_AO1 = "난방";
            else if (iRet == 2)
                SetAO_AO1 = "가습";
            else if (iRet == 3)
                SetAO_AO1 = "온도";
            else if (iRet == 4)
                SetAO_AO1 = "습도";
            else if (iRet == 5)
                SetAO_AO1 = "OA";
            else if (iRet == 6)
                SetAO_AO1 = "EA";
            else if (iRet == 7)
                SetAO_AO1 = "RA";
            else if (iRet == 8)
                SetAO_AO1 = "SA";
            else if (iRet == 9)
                SetAO_AO1 = "팬";
            else if (iRet == 10)
                SetAO_AO1 = "MIX";

            iRet = CalAddress.mGetConverterAddrToInt16(data, 326);      // 326 : 설정 - PV설정 - AO2
            // The same eleven-code table as AO1, applied to address 326.
            if (iRet == 0)
                SetAO_AO2 = "냉방";
            else if (iRet == 1)
                SetAO_AO2 = "난방";
            else if (iRet == 2)
                SetAO_AO2 = "가습";
            else if (iRet == 3)
                SetAO_AO2 = "온도";
            else if (iRet == 4)
                SetAO_AO2 = "습도";
            else if (iRet == 5)
                SetAO_AO2 = "OA";
            else if (iRet == 6)
                SetAO_AO2 = "EA";
            else if (iRet == 7)
                SetAO_AO2 = "RA";
            else if (iRet == 8)
                SetAO_AO2 = "SA";
            else if (iRet == 9)
                SetAO_AO2 = "팬";
            else if (iRet == 10)
                SetAO_AO2 = "MIX";

            iRet = CalAddress.mGetConverterAddrToInt16(data, 327);      // 327 : 설정 - PV설정 - AO3
            // The same table for address 327.
            if (iRet == 0)
                SetAO_AO3 = "냉방";
            else if (iRet == 1)
                SetAO_AO3 = "난방";
            else if (iRet == 2)
                SetAO_AO3 = "가습";
            else if (iRet == 3)
                SetAO_AO3 = "온도";
            else if (iRet == 4)
                SetAO_AO3 = "습도";
            else if (iRet == 5)
                SetAO_AO3 = "OA";
            else if (iRet == 6)
                SetAO_AO3 = "EA";
            else if (iRet == 7)
                SetAO_AO3 = "RA";
            else if (iRet == 8)
                SetAO_AO3 = "SA";
            else if (iRet == 9)
                SetAO_AO3 = "팬";
            else if (iRet == 10)
                SetAO_AO3 = "MIX";

            iRet = CalAddress.mGetConverterAddrToInt16(data, 328);      // 328 : 설정 - PV설정 - AO4
            // The same table for address 328.
            if (iRet == 0)
                SetAO_AO4 = "냉방";
            else if (iRet == 1)
                SetAO_AO4 = "난방";
            else if (iRet == 2)
                SetAO_AO4 = "가습";
            else if (iRet == 3)
                SetAO_AO4 = "온도";
            else if (iRet == 4)
                SetAO_AO4 = "습도";
            else if (iRet == 5)
                SetAO_AO4 = "OA";
            else if (iRet == 6)
                SetAO_AO4 = "EA";
            else if (iRet == 7)
                SetAO_AO4 = "RA";
            else if (iRet == 8)
                SetAO_AO4 = "SA";
            else if (iRet == 9)
                SetAO_AO4 = "팬";
            else if (iRet == 10)
                SetAO_AO4 = "MIX";

            iRet = CalAddress.mGetConverterAddrToInt16(data, 329);      // 329 : 설정 - PV - 초기값 설정 - AO1
            // Initial AO values are raw whole percentages, so raw 20 shows "20%".
            SetAO_AO1Cal = String.Format("{0}%", iRet);

            iRet = CalAddress.mGetConverterAddrToInt16(data, 330);      // 330 : 설정 - PV - 초기값 설정 - AO2
            SetAO_AO2Cal = String.Format("{0}%", iRet);

            iRet = CalAddress.mGetConverterAddrToInt16(data, 331);      // 331 : 설정 - PV - 초기값 설정 - AO3
            SetAO_AO3Cal = String.Format("{0}%", iRet);

            iRet = CalAddress.mGetConverterAddrToInt16(data, 332);      // 332 : 설정 - PV - 초기값 설정 - AO4
            SetAO_AO4Cal = String.Format("{0}%", iRet);

            //센서 사용
            iRet = CalAddress.mGetConverterAddrToInt16(data, 351);      // 351 : 실내 모니터 온도 센서 사용
            // 0 and 1 map to not-used and used; other values leave the previous text.
            if (iRet == 0)
                SensorUse_MonitorTemp = "사용안함";
            else if (iRet == 1)
                SensorUse_MonitorTemp = "사용함";

            iRet = CalAddress.mGetConverterAddrToInt16(data, 352);      // 352 : 실내 모니터 습도 센서 사용
            if (iRet == 0)
                SensorUse_MonitorHumi = "사용안함";
            else if (iRet == 1)
                SensorUse_MonitorHumi = "사용함";

            iRet = CalAddress.mGetConverterAddrToInt16(data, 353);      // 353 : OA Sensor
            // The text and the bool are set together in each branch. A code other than 0 or 1
            // changes neither, so they cannot drift apart in this method.
            if (iRet == 0)
            {
                SensorUse_OA = "사용안함";
                bSensorUse_OA = false;
            }
            else if (iRet == 1)
            {
                SensorUse_OA = "사용함";
                bSensorUse_OA = true;
            }

            iRet = CalAddress.mGetConverterAddrToInt16(data, 354);      // 354 : EA Sensor
            // Same paired update for the EA sensor at address 354.
            if (iRet == 0)
            {
                SensorUse_EA = "사용안함";
                bSensorUse_EA = false;
            }
            else if (iRet == 1)
            {
                SensorUse_EA = "사용함";
                bSensorUse_EA = true;
            }

            iRet = CalAddress.mGetConverterAddrToInt16(data, 355);      // 355 : MIX Sensor
            // Same paired update for the MIX sensor at address 355.
            if (iRet == 0)
            {
                SensorUse_MIX = "사용안함";
                bSensorUse_MIX = false;
            }
            else if (iRet == 1)
            {
                SensorUse_MIX = "사용함";
                bSensorUse_MIX = true;
            }

            //누적 시간
            iRet = CalAddress.mGetConverterAddrToInt16(data, 314);      // 314 : 누적시간- 압축기1
            // Run hours print raw with the Korean hours suffix, so zero shows "0시간" rather than a
            // not-used label.
            Time_Comp1 = String.Format("{0}{1}", (iRet),"시간");

            iRet = CalAddress.mGetConverterAddrToInt16(data, 315);      // 315 : 누적시간- 압축기2
            Time_Comp2 = String.Format("{0}{1}", (iRet), "시간");

            iRet = CalAddress.mGetConverterAddrToInt16(data, 316);      // 316 : 누적시간- 압축기3
            Time_Comp3 = String.Format("{0}{1}", (iRet), "시간");

            iRet = CalAddress.mGetConverterAddrToInt16(data, 317);      // 317 : 누적시간- 압축기4
            Time_Comp4 = String.Format("{0}{1}", (iRet), "시간");

            iRet = CalAddress.mGetConverterAddrToInt16(data, 318);      // 318 : 누적시간- 히터1
            Time_Heat1 = String.Format("{0}{1}", (iRet), "시간");

            iRet = CalAddress.mGetConverterAddrToInt16(data, 319);      // 319 : 누적시간- 히터2
            Time_Heat2 = String.Format("{0}{1}", (iRet), "시간");

            iRet = CalAddress.mGetConverterAddrToInt16(data, 320);      // 320 : 누적시간- 히터3
            Time_Heat3 = String.Format("{0}{1}", (iRet), "시간");

            iRet = CalAddress.mGetConverterAddrToInt16(data, 321);      // 321 : 누적시간- 히터4
            Time_Heat4 = String.Format("{0}{1}", (iRet), "시간");

            iRet = CalAddress.mGetConverterAddrToInt16(data, 322);      // 322 : 누적시간- 히터5
            Time_Heat5 = String.Format("{0}{1}", (iRet), "시간");

            iRet = CalAddress.mGetConverterAddrToInt16(data, 323);      // 323 : 누적시간- 가습
            Time_Humi1 = String.Format("{0}{1}", (iRet), "시간");

            // This is the single notification for the whole pass, since no setter raises one. The
            // name is empty, which under the INotifyPropertyChanged convention tells bound views
            // that every property changed.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Clears the view state: flags to false, numbers to 0 and text to empty. Update returns
        /// early on a null or empty buffer without clearing anything, so this is how a caller
        /// blanks the display. Fields with unmatched codes stay empty after Init until a recognised
        /// code arrives.
        /// </summary>
        public void Init()
        {
            // Output flags are all cleared so no output appears active before the first Update.
            Output_SupFan = false;
            Output_ReturnFan = false;
            Output_SV1 = false;
            Output_Comp1 = false;
            Output_SV2 = false;
            Output_Comp2 = false;
            Output_SV3 = false;
            Output_Comp3 = false;
            Output_SV4 = false;
            Output_Comp4 = false;
            Output_Heater1 = false;
            Output_Heater2 = false;
            Output_Heater3 = false;
            Output_Heater4 = false;
            Output_Heater5 = false;
            Output_Humi = false;
            Output_Damper = false;
            Output_WL_DH = false;
            Output_WaterSup = false;
            Output_Alarm = false;

            // The numeric readings go to 0, while their text forms below go to empty, so a bound
            // view shows blanks rather than "0.0℃".
            dCur_Temp = 0;
            dCur_Humi = 0;
            dCur_OATemp = 0;
            dCur_OAHumi = 0;
            dCur_EATemp = 0;
            dCur_EAHumi = 0;
            dCur_MixTemp = 0;
            dCur_MixHumi = 0;

            // Text fields are set to string.Empty instead of null, so anything binding to them
            // receives an empty string.
            Cur_Temp = string.Empty;
            Cur_Humi = string.Empty;
            Cur_AO1 = string.Empty;
            Cur_AO2 = string.Empty;
            Cur_AO3 = string.Empty;
            Cur_AO4 = string.Empty;
            Cur_AI1 = string.Empty;
            Cur_AI2 = string.Empty;
            Cur_AI3 = string.Empty;
            Cur_AI4 = string.Empty;
            Cur_Step_Dehumi = string.Empty;
            Cur_Step_Cool = string.Empty;
            Cur_Step_Heat = string.Empty;
            Cur_OATemp = string.Empty;
            Cur_OAHumi = string.Empty;
            Cur_EATemp = string.Empty;
            Cur_EAHumi = string.Empty;
            Cur_MixTemp = string.Empty;
            Cur_MixHumi = string.Empty;
            Cur_Prop_Cooling = string.Empty;
            Cur_Prop_Heating = string.Empty;
            Cur_Prop_Humi = string.Empty;
            Cur_Prop_Dehumi = string.Empty;
            ETC_Delay = string.Empty;
            ETC_Return = string.Empty;
            // System and alarm flags are cleared so no mode or alarm appears active without data.
            System_Run = false;
            System_Cool = false;
            System_Heat = false;
            System_Humi = false;
            System_Dehumi = false;
            System_OACool = false;
            Alarm_SupFan = false;
            Alarm_ReturnFan = false;
            Alarm_AI1_Sensor = false;
            Alarm_AI2_Sensor = false;
            Alarm_AI3_Sensor = false;
            Alarm_AI4_Sensor = false;
            Alarm_TempSensor = false;
            Alarm_HumiSensor = false;
            Alarm_Comp1 = false;
            Alarm_Comp2 = false;
            Alarm_Comp3 = false;
            Alarm_Comp4 = false;
            Alarm_Heater = false;
            Alarm_Humidifier = false;
            Alarm_WaterLeak = false;
            Alarm_WaterLevel = false;
            Alarm_WaterLowLvl = false;
            Alarm_TempLow = false;
            Alarm_TempHigh = false;
            Alarm_HumiLow = false;
            Alarm_HumiHigh = false;
            Alarm_WaterSup = false;
            Alarm_DP = false;
            Alarm_OA_Temp = false;
            Alarm_OA_Humi = false;
            Alarm_EA_Temp = false;
            Alarm_EA_Humi = false;
            Alarm_MIX_Temp = false;
            Alarm_MIX_Humi = false;

            // Setpoint, parameter and operation texts are cleared; the coded fields among them
            // stay empty until Update sees a known code.
            Set_Temp = string.Empty;
            Set_Humi = string.Empty;
            Set_OATemp = string.Empty;
            Dev_Cool = string.Empty;
            Dev_Heat = string.Empty;
            Dev_Humi = string.Empty;
            Dev_Dehumi = string.Empty;
            Dev_OA = string.Empty;
            DamperOutput_OA = string.Empty;
            DamperOutput_EA = string.Empty;
            DamperOutput_RA = string.Empty;
            DamperOutput_SA = string.Empty;
            DamperOutput_Fan = string.Empty;
            DamperOutput_MIX = string.Empty;
            Param_OutageRecovery = string.Empty;
            Param_StopDelay = string.Empty;
            Param_CoolingDelay = string.Empty;
            Param_HeatingDelay = string.Empty;
            Param_HumiDelay = string.Empty;
            Param_PumpDown = string.Empty;
            Param_StopDehumiTemp = string.Empty;
            Param_DamperDelay = string.Empty;
            Param_FanDelay = string.Empty;
            OPSystem_CoolingStep = string.Empty;
            OPSystem_HeatingStep = string.Empty;
            OPSystem_HumiStep = string.Empty;
            OPSystem_DehumiStep = string.Empty;
            OPSystem_SwitchCool = string.Empty;
            OPSystem_SwitchHeat = string.Empty;
            OPSystem_Dehumi = string.Empty;
            OPSystem_HumiWhileCool = string.Empty;
            OPSystem_DO18 = string.Empty;
            OPSystem_ControlSensor = string.Empty;
            OPSystem_OALowTemp = string.Empty;
            OPSystem_OAHighTemp = string.Empty;
            OPSystem_HumiWhileOA = string.Empty;

            // The schedule flags go to false and the times to 0, the same values Update would
            // store for all-zero words.
            Schedule_Use = false;
            Schedule_DayOfWeek = string.Empty;
            Schedule_Use_Sunday = false;
            Schedule_Use_Monday = false;
            Schedule_Use_Tuesday = false;
            Schedule_Use_Wednesday = false;
            Schedule_Use_Thursday = false;
            Schedule_Use_Friday = false;
            Schedule_Use_Saturday = false;
            Schedule_Start_Sunday = 0;
            Schedule_Start_Monday = 0;
            Schedule_Start_Tuesday = 0;
            Schedule_Start_Wednesday = 0;
            Schedule_Start_Thursday = 0;
            Schedule_Start_Friday = 0;
            Schedule_Start_Saturday = 0;
            Schedule_Finish_Sunday = 0;
            Schedule_Finish_Monday = 0;
            Schedule_Finish_Tuesday = 0;
            Schedule_Finish_Wednesday = 0;
            Schedule_Finish_Thursday = 0;
            Schedule_Finish_Friday = 0;
            Schedule_Finish_Saturday = 0;

            // The digital input texts go empty rather than "N.O", so a cleared view does not show
            // a polarity.
            DI1_SF = string.Empty;
            DI2_RF = string.Empty;
            DI3_Comp1 = string.Empty;
            DI4_Comp2 = string.Empty;
            DI5_Comp3 = string.Empty;
            DI6_Comp4 = string.Empty;
            DI7_RH = string.Empty;
            DI8_HH = string.Empty;
            DI9_WLeak = string.Empty;
            DI10_DP = string.Empty;
            DI11_WLvl1 = string.Empty;
            DI12_WLvl2 = string.Empty;
            DI13_Haron = string.Empty;
            DI14_Remote = string.Empty;
            DI15_NoHeat = string.Empty;

            // Alarm-setting texts are cleared instead of being set to the "unused" resource text.
            SetAlarm_SF = string.Empty;
            SetAlarm_RF = string.Empty;
            SetAlarm_Comp = string.Empty;
            SetAlarm_Heat = string.Empty;
            SetAlarm_Humi = string.Empty;
            SetAlarm_WLeak = string.Empty;
            SetAlarm_DP = string.Empty;
            SetAlarm_Haron = string.Empty;
            SetAlarm_Remote = string.Empty;
            SetAlarm_LowTemp = string.Empty;
            SetAlarm_HighTemp = string.Empty;
            SetAlarm_LowHumi = string.Empty;
            SetAlarm_HighHumi = string.Empty;

            // The record, calibration, AO and sensor texts are cleared.
            Record_TempUpperLimit = string.Empty;
            Record_TempLowerLimit = string.Empty;
            Record_HumiUpperLimit = string.Empty;
            Record_HumiLowerLimit = string.Empty;

            Cal_TempSensor = string.Empty;
            Cal_HumiSensor = string.Empty;
            Cal_MonitorTempSensor = string.Empty;
            Cal_MonitorHumiSensor = string.Empty;
            Cal_OATempSensor = string.Empty;
            Cal_OAHumiSensor = string.Empty;
            Cal_EATempSensor = string.Empty;
            Cal_EAHumiSensor = string.Empty;
            Cal_MIXTempSensor = string.Empty;
            Cal_MIXHumiSensor = string.Empty;

            SetAO_AO1 = string.Empty;
            SetAO_AO2 = string.Empty;
            SetAO_AO3 = string.Empty;
            SetAO_AO4 = string.Empty;
            SetAO_AO1Cal = string.Empty;
            SetAO_AO2Cal = string.Empty;
            SetAO_AO3Cal = string.Empty;
            SetAO_AO4Cal = string.Empty;

            SensorUse_MonitorTemp = string.Empty;
            SensorUse_MonitorHumi = string.Empty;
            SensorUse_OA = string.Empty;
            SensorUse_EA = string.Empty;
            SensorUse_MIX = string.Empty;

            // The run-hour texts are cleared, so no "0시간" shows before data arrives.
            Time_Comp1 = string.Empty;
            Time_Comp2 = string.Empty;
            Time_Comp3 = string.Empty;
            Time_Comp4 = string.Empty;
            Time_Heat1 = string.Empty;
            Time_Heat2 = string.Empty;
            Time_Heat3 = string.Empty;
            Time_Heat4 = string.Empty;
            Time_Heat5 = string.Empty;
            Time_Humi1 = string.Empty;

            // One notification after all resets lets bound views refresh once instead of once per
            // field.
            OnPropertyChanged("");
        }
        #endregion
    }
}
