/*
 * Holds the state that Update fills from the device buffer and Init resets. Every member is a
 * plain auto-property, so assigning one raises nothing on its own. The view learns of changes only
 * through the single OnPropertyChanged call at the end of Update or Init. Many signals come as a
 * bool for logic plus a string already formatted with units or state text for display.
 */
using System; using System.Collections.Generic; using System.Linq; using System.Text; namespace XProtocol.DetailView.Models { internal partial class DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model : DetailViewModelBase {
        #region Property 계산기 setter/getter 만들어주는 visual studio extension
        /// <summary>
        /// These are bits 0 to 7 of word 207, in declaration order.
        /// </summary>
        public bool Output_Fan1 { get; set; }
        public bool Output_Fan2 { get; set; }
        public bool Output_OADamper1 { get; set; }
        public bool Output_OADamper2 { get; set; }
        public bool Output_ReleaseDamper1 { get; set; }
        public bool Output_ReleaseDamper2 { get; set; }
        public bool Output_NoHeat1 { get; set; }
        public bool Output_NoHeat2 { get; set; }
        /// <summary>
        /// Bit 3 of word 209.
        /// </summary>
        public bool Output_OveralAlarm { get; set; }
        /// <summary>
        /// Temperature and humidity strings carry one decimal, from tenths. The AO and fan output
        /// strings are whole percent with no scaling.
        /// </summary>
        public string Cur_AI1OATemp { get; set; }
        public string Cur_AO1 { get; set; }
        public string Cur_AO2 { get; set; }
        public string Cur_AO3 { get; set; }
        public string Cur_AO4 { get; set; }
        public string Cur_ControlTemp { get; set; }
        public string Cur_ControlHumi { get; set; }
        public string Cur_OATemp { get; set; }
        /// <summary>
        /// These are the same scaled numbers behind Cur_ControlTemp, Cur_ControlHumi and
        /// Cur_OATemp; for example, 253 gives 25.3. Init does not reset them.
        /// </summary>
        public double dCur_ControlTemp { get; set; }
        public double dCur_ControlHumi { get; set; }
        public double dCur_OATemp { get; set; }

        public string Cur_SensorTemp1 { get; set; }
        public string Cur_SensorHumi1 { get; set; }
        public string Cur_SensorTemp2 { get; set; }
        public string Cur_SensorHumi2 { get; set; }
        public string Cur_SensorTemp3 { get; set; }
        public string Cur_SensorHumi3 { get; set; }
        public string Cur_SensorTemp4 { get; set; }
        public string Cur_SensorHumi4 { get; set; }
        public string Cur_OutputFan1 { get; set; }
        public string Cur_OutputFan2 { get; set; }
        public string Cur_OutputFan3 { get; set; }
        public string Cur_OutputFan4 { get; set; }
        /// <summary>
        /// ETC_Delay and ETC_Return are empty for a zero reading, otherwise a count plus the sec
        /// resource text. ETC_Clock is built from words 200 to 206.
        /// </summary>
        public string ETC_Delay { get; set; }
        public string ETC_Return { get; set; }
        public string ETC_Clock { get; set; }
        /// <summary>
        /// Flags from word 243, bits 0 to 5 and 8 to 11.
        /// </summary>
        public bool Alarm_AI1 { get; set; }
        public bool Alarm_AI2 { get; set; }
        public bool Alarm_AI3 { get; set; }
        public bool Alarm_AI4 { get; set; }
        public bool Alarm_FAN1 { get; set; }
        public bool Alarm_FAN2 { get; set; }
        public bool Alarm_LowTemp { get; set; }
        public bool Alarm_HighTemp { get; set; }
        public bool Alarm_LowHumi { get; set; }
        public bool Alarm_HighHumi { get; set; }
        /// <summary>
        /// From word 244: each Comm flag comes from an even bit, and the sensor flag after it from
        /// the next odd bit.
        /// </summary>
        public bool Alarm_Sensor1Comm { get; set; }
        public bool Alarm_Sensor1 { get; set; }
        public bool Alarm_Sensor2Comm { get; set; }
        public bool Alarm_Sensor2 { get; set; }
        public bool Alarm_Sensor3Comm { get; set; }
        public bool Alarm_Sensor3 { get; set; }
        public bool Alarm_Sensor4Comm { get; set; }
        public bool Alarm_Sensor4 { get; set; }
        /// <summary>
        /// Word 245, bits 0, 1, 2, 14 and 15 in declaration order.
        /// </summary>
        public bool System_Run { get; set; }
        public bool System_RunState { get; set; }
        public bool System_OATempRunCondition { get; set; }
        public bool System_HaronStop { get; set; }
        public bool System_RemoteStop { get; set; }
        /// <summary>
        /// Set by Update from System_OATempRunCondition as one of two fixed Korean literals.
        /// </summary>
        public string System_strOATempRunCondition { get; set; }
        /// <summary>
        /// Setpoints and parameters as display text. Set_FanControl changes only for raw values 0
        /// and 1, and the delay-type Param_ strings hold the unused text for zero or below.
        /// </summary>
        public string Set_LowerTemp { get; set; }
        public string Set_UpperTemp { get; set; }
        public string Set_LowerRun { get; set; }
        public string Set_UpperRun { get; set; }
        public string Set_FanControl { get; set; }
        public string Set_ManualControl { get; set; }
        public string Param_ReturnPower { get; set; }
        public string Param_StopDelay { get; set; }
        public string Param_DamperDelay { get; set; }
        public string Param_OALowerTemp { get; set; }
        public string Param_OAUpperTemp { get; set; }
        /// <summary>
        /// Each CP_ flag is true when its bit in word 267 is set. The matching strCP_ text reads
        /// "N.C" for set and "N.O" for clear.
        /// </summary>
        public bool CP_Fan1 { get; set; }
        public bool CP_Fan2 { get; set; }
        public bool CP_Haron { get; set; }
        public bool CP_Remote { get; set; }
        public string strCP_Fan1 { get; set; }
        public string strCP_Fan2 { get; set; }
        public string strCP_Haron { get; set; }
        public string strCP_Remote { get; set; }
        /// <summary>
        /// Delay limits are unused at zero or below, temperature limits at -201 tenths or below,
        /// and humidity limits at -1 or below.
        /// </summary>
        public string SetAlarm_Fan1 { get; set; }
        public string SetAlarm_Fan2 { get; set; }
        public string SetAlarm_Haron { get; set; }
        public string SetAlarm_RemoteStop { get; set; }
        public string SetAlarm_LowTemp { get; set; }
        public string SetAlarm_HighTemp { get; set; }
        public string SetAlarm_LowHumi { get; set; }
        public string SetAlarm_HighHumi { get; set; }
        /// <summary>
        /// The used text appears only for positive values.
        /// </summary>
        public string Use_OASensor { get; set; }
        public string Use_TempHumiSensor1 { get; set; }
        public string Use_TempHumiSensor2 { get; set; }
        public string Use_TempHumiSensor3 { get; set; }
        public string Use_TempHumiSensor4 { get; set; }
        /// <summary>
        /// True exactly when the matching word is zero or negative, the same case that gives the
        /// Use_ text the unused resource.
        /// </summary>
        public bool bUse_OASensor { get; set; }
        public bool bUse_TempHumiSensor1 { get; set; }
        public bool bUse_TempHumiSensor2 { get; set; }
        public bool bUse_TempHumiSensor3 { get; set; }
        public bool bUse_TempHumiSensor4 { get; set; }
        /// <summary>
        /// Calibration values in tenths, which may be negative.
        /// </summary>
        public string Cal_OASensor { get; set; }
        public string Cal_TempSensor1 { get; set; }
        public string Cal_TempSensor2 { get; set; }
        public string Cal_TempSensor3 { get; set; }
        public string Cal_TempSensor4 { get; set; }
        public string Cal_HumiSensor1 { get; set; }
        public string Cal_HumiSensor2 { get; set; }
        public string Cal_HumiSensor3 { get; set; }
        public string Cal_HumiSensor4 { get; set; }
        /// <summary>
        /// Words 326 to 329, unscaled percent.
        /// </summary>
        public string AOCal_1 { get; set; }
        public string AOCal_2 { get; set; }
        public string AOCal_3 { get; set; }
        public string AOCal_4 { get; set; }
        /// <summary>
        /// Counters from words 310 to 317, followed by a fixed Korean unit literal.
        /// </summary>
        public string Runtime_1 { get; set; }
        public string Runtime_2 { get; set; }
        public string Runtime_3 { get; set; }
        public string Runtime_4 { get; set; }
        public string Runtime_5 { get; set; }
        public string Runtime_6 { get; set; }
        public string Runtime_7 { get; set; }
        public string Runtime_8 { get; set; }
        #endregion
    }
}
