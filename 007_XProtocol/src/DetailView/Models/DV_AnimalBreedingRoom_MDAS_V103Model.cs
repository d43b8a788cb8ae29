using MVVMBase.Command;
using System;
using System.Windows.Input;

namespace XProtocol.DetailView.Models
{
    class DV_AnimalBreedingRoom_MDAS_V103Model
        : DetailViewModelBase
    {
        /// <summary>
        /// MCU 시간
        /// </summary>
        public string Clock { get { return _clock; } set { _clock = value; } }
        /// <summary>
        /// 급기(SA) 출력
        /// </summary>
        public bool Output_SF { get { return _outputs[0]; } set { _outputs[0] = value; } }

        /// <summary>
        /// 배기(EA) 출력
        /// </summary>
        public bool Output_EF { get { return _outputs[1]; } set { _outputs[1] = value; } }
		
        /// <summary>
        /// 운전 출력
        /// </summary>
        public bool Output_Run { get { return _outputs[2]; } set { _outputs[2] = value; } }

        /// <summary>
        /// 알람 출력
        /// </summary>
        public bool Output_Alarm { get { return _outputs[3]; } set { _outputs[3] = value; } }

        /// <summary>
        /// 급기 측정값
        /// </summary>
        public double SupplyVelocity { get { return _present[0]; } set { _present[0] = value; } }

        /// <summary>
        /// CO₂ 측정값
        /// </summary>
        public double CO2 { get { return _present[1]; } set { _present[1] = value; } }

        /// <summary>
        /// Filter 1 DP 측정값
        /// </summary>
        public double Filter1DP { get { return _present[2]; } set { _present[2] = value; } }

        /// <summary>
        /// Filter 2 DP 측정값
        /// </summary>
        public double Filter2DP { get { return _present[3]; } set { _present[3] = value; } }

        /// <summary>
        /// Cage DP 측정값
        /// </summary>
        public double CageDP { get { return _present[4]; } set { _present[4] = value; } }

        /// <summary>
        /// Ammonia 측정값
        /// </summary>
        public double Ammonia { get { return _present[5]; } set { _present[5] = value; } }

        /// <summary>
        /// Temperature 측정값
        /// </summary>
        public double Temp { get { return _present[6]; } set { _present[6] = value; } }

        /// <summary>
        /// Humidity 측정값
        /// </summary>
        public double Humi { get { return _present[7]; } set { _present[7] = value; } }

        /// <summary>
        /// 급기 현재 값
        /// </summary>
        public string Prop_SA { get { return _prop[0]; } set { _prop[0] = value; } }

        /// <summary>
        /// 배기 현재 값
        /// </summary>
        public string Prop_EA { get { return _prop[1]; } set { _prop[1] = value; } }

        /// <summary>
        /// 공기 교환 횟수
        /// </summary>
        public string ETC_RACount { get { return _etc[0]; } set { _etc[0] = value; } }

        /// <summary>
        /// 지연 시간
        /// </summary>
        public string ETC_Delay { get { return _etc[1]; } set { _etc[1] = value; } }

        /// <summary>
        /// 급기 센서 사용 안함
        /// </summary>
        public bool SensorUse_Velocity { get { return _sensor_use[0]; } set { _sensor_use[0] = value; } }

        /// <summary>
        /// CO₂ 센서 사용 안함
        /// </summary>
        public bool SensorUse_CO2 { get { return _sensor_use[1]; } set { _sensor_use[1] = value; } }

        /// <summary>
        /// Filter 1 DP 센서 사용 안함
        /// </summary>
        public bool SensorUse_Filter1DP { get { return _sensor_use[2]; } set { _sensor_use[2] = value; } }

        /// <summary>
        /// Filter 2 DP 센서 사용 안함
        /// </summary>
        public bool SensorUse_Filter2DP { get { return _sensor_use[3]; } set { _sensor_use[3] = value; } }

        /// <summary>
        /// Cage DP 센서 사용 안함
        /// </summary>
        public bool SensorUse_CageDP { get { return _sensor_use[4]; } set { _sensor_use[4] = value; } }

        /// <summary>
        /// NH₃ 센서 사용 안함
        /// </summary>
        public bool SensorUse_Ammonia { get { return _sensor_use[5]; } set { _sensor_use[5] = value; } }

        /// <summary>
        /// TH 센서 사용 안함
        /// </summary>
        public bool SensorUse_TH { get { return _sensor_use[6]; } set { _sensor_use[6] = value; } }


        /// <summary>
        /// 센서 사용 안함
        /// </summary>
        public ICommand Cmd_SensorUse_TH { get { return _cmd_sensoruse_th; } }

        private ICommand _cmd_sensoruse_th = null;
        /// <summary>
        /// Each call replaces the earlier command. The getter returns null until this runs once.
        /// </summary>
        public void SetCmd_SensorUse_TH(Action<object> action, Predicate<object> canExecute)
        {
            _cmd_sensoruse_th = new AppCommand(action, canExecute);
        }



        /// <summary>
        /// 시스템 운전
        /// </summary>
        public bool System_Run { get { return _systems[0]; } set { _systems[0] = value; } }

        /// <summary>
        /// 시스템 운전
        /// </summary>
        public ICommand Cmd_Run { get { return _cmd_run; } }

        private ICommand _cmd_run = null;
        public void SetCmd_Run(Action<object> action, Predicate<object> canExecute)
        {
            _cmd_run = new AppCommand(action, canExecute);
        }



        /// <summary>
        /// 급기(SA) 출력 알람 발생
        /// </summary>
        public bool Alarm_SF { get { return _alarms[0]; } set { _alarms[0] = value; } }

        /// <summary>
        /// 배기(EA) 출력 알람 발생
        /// </summary>
        public bool Alarm_EF { get { return _alarms[1]; } set { _alarms[1] = value; } }

        /// <summary>
        /// Temperature 센서 이상 알람 발생
        /// </summary>
        public bool Alarm_TempSensor { get { return _alarms[2]; } set { _alarms[2] = value; } }

        /// <summary>
        /// Humidity 센서 이상 알람 발생
        /// </summary>
        public bool Alarm_HumiSensor { get { return _alarms[3]; } set { _alarms[3] = value; } }

        /// <summary>
        /// 급기 센서 이상 알람 발생
        /// </summary>
        public bool Alarm_VelocitySensor { get { return _alarms[4]; } set { _alarms[4] = value; } }

        /// <summary>
        /// CO₂ 센서 이상 알람 발생
        /// </summary>
        public bool Alarm_CO2Sensor { get { return _alarms[5]; } set { _alarms[5] = value; } }

        /// <summary>
        /// Filter 1 DP 센서 이상 알람 발생
        /// </summary>
        public bool Alarm_Filter1DP { get { return _alarms[6]; } set { _alarms[6] = value; } }

        /// <summary>
        /// Filter 2 DP 센서 이상 알람 발생
        /// </summary>
        public bool Alarm_Filter2DP { get { return _alarms[7]; } set { _alarms[7] = value; } }

        /// <summary>
        /// Cage DP 센서 이상 알람 발생
        /// </summary>
        public bool Alarm_CageDP { get { return _alarms[8]; } set { _alarms[8] = value; } }

        /// <summary>
        /// Ammonia 센서 이상 알람 발생
        /// </summary>
        public bool Alarm_AmmoniaSensor { get { return _alarms[9]; } set { _alarms[9] = value; } }

        /// <summary>
        /// 급기 풍속 하한 이상 알람 발생
        /// </summary>
        public bool Alarm_SAVelocityLowerLimit { get { return _alarms[10]; } set { _alarms[10] = value; } }

        /// <summary>
        /// 급기 풍속 상한 이상 알람 발생
        /// </summary>
        public bool Alarm_SAVelocityUpperLimit { get { return _alarms[11]; } set { _alarms[11] = value; } }

        /// <summary>
        /// Temperature 하한 이상 알람 발생
        /// </summary>
        public bool Alarm_TempLowerLimit { get { return _alarms[12]; } set { _alarms[12] = value; } }

        /// <summary>
        /// Temperature 상한 이상 알람 발생
        /// </summary>
        public bool Alarm_TempUpperLimit { get { return _alarms[13]; } set { _alarms[13] = value; } }

        /// <summary>
        /// Humidity 하한 이상 알람 발생
        /// </summary>
        public bool Alarm_HumiLowerLimit { get { return _alarms[14]; } set { _alarms[14] = value; } }

        /// <summary>
        /// Humidity 상한 이상 알람 발생
        /// </summary>
        public bool Alarm_HumiUpperLimit { get { return _alarms[15]; } set { _alarms[15] = value; } }

        /// <summary>
        /// CO₂ 하한 이상 알람 발생
        /// </summary>
        public bool Alarm_CO2LowerLimit { get { return _alarms[16]; } set { _alarms[16] = value; } }

        /// <summary>
        /// CO₂ 상한 이상 알람 발생
        /// </summary>
        public bool Alarm_CO2UpperLimit { get { return _alarms[17]; } set { _alarms[17] = value; } }

        /// <summary>
        /// Filter 1 DP 하한 이상 알람 발생
        /// </summary>
        public bool Alarm_Filter1DPLowerLimit { get { return _alarms[18]; } set { _alarms[18] = value; } }

        /// <summary>
        /// Filter 1 DP 상한 이상 알람 발생
        /// </summary>
        public bool Alarm_Filter1DPUpperLimit { get { return _alarms[19]; } set { _alarms[19] = value; } }

        /// <summary>
        /// Filter 2 DP 하한 이상 알람 발생
        /// </summary>
        public bool Alarm_Filter2DPLowerLimit { get { return _alarms[20]; } set { _alarms[20] = value; } }

        /// <summary>
        /// Filter 2 DP 상한 이상 알람 발생
        /// </summary>
        public bool Alarm_Filter2DPUpperLimit { get { return _alarms[21]; } set { _alarms[21] = value; } }

        /// <summary>
        /// Cage DP 하한 이상 알람 발생
        /// </summary>
        public bool Alarm_CageLowerLimit { get { return _alarms[22]; } set { _alarms[22] = value; } }

        /// <summary>
        /// Cage DP 상한 이상 알람 발생
        /// </summary>
        public bool Alarm_CageUpperLimit { get { return _alarms[23]; } set { _alarms[23] = value; } }

        /// <summary>
        /// Ammonia 하한 이상 알람 발생
        /// </summary>
        public bool Alarm_AmmoniaLowerLimit { get { return _alarms[24]; } set { _alarms[24] = value; } }

        /// <summary>
        /// Ammonia 상한 이상 알람 발생
        /// </summary>
        public bool Alarm_AmmoniaUpperLimit { get { return _alarms[25]; } set { _alarms[25] = value; } }

        /// <summary>
        /// 급기 팬 가동 시간
        /// </summary>
        public string Runtime_SF { get { return _runtime[0]; } set { _runtime[0] = value; } }

        /// <summary>
        /// 배기 팬 가동 시간
        /// </summary>
        public string Runtime_EF { get { return _runtime[1]; } set { _runtime[1] = value; } }



        /// <summary>
        /// Temperature 보정값
        /// </summary>
        public string SensorCal_Temp { get { return _sensor_cal[0]; } set { _sensor_cal[0] = value; } }

        /// <summary>
        /// Humidity 보정값
        /// </summary>
        public string SensorCal_Humi { get { return _sensor_cal[1]; } set { _sensor_cal[1] = value; } }

        /// <summary>
        /// CO₂ 보정값
        /// </summary>
        public string SensorCal_CO2 { get { return _sensor_cal[2]; } set { _sensor_cal[2] = value; } }

        /// <summary>
        /// NH₃ 보정값
        /// </summary>
        public string SensorCal_NH3 { get { return _sensor_cal[3]; } set { _sensor_cal[3] = value; } }

        /// <summary>
        /// 급기 풍속 보정값
        /// </summary>
        public string SensorCal_Velocity { get { return _sensor_cal[4]; } set { _sensor_cal[4] = value; } }

        /// <summary>
        /// Filter 1 DP 보정값
        /// </summary>
        public string SensorCal_FilterDP1 { get { return _sensor_cal[5]; } set { _sensor_cal[5] = value; } }

        /// <summary>
        /// Filter 2 DP 보정값
        /// </summary>
        public string SensorCal_FilterDP2 { get { return _sensor_cal[6]; } set { _sensor_cal[6] = value; } }

        /// <summary>
        /// Cage DP 보정값
        /// </summary>
        public string SensorCal_CageDP { get { return _sensor_cal[7]; } set { _sensor_cal[7] = value; } }


        /// <summary>
        /// Temperature 보정값
        /// </summary>
        public ICommand Cmd_SensorCal_Temp { get { return _cmd_sensorcal[0]; } }

        /// <summary>
        /// Humidity 보정값
        /// </summary>
        public ICommand Cmd_SensorCal_Humi { get { return _cmd_sensorcal[1]; } }

        /// <summary>
        /// CO₂ 보정값
        /// </summary>
        public ICommand Cmd_SensorCal_CO2 { get { return _cmd_sensorcal[2]; } }

        /// <summary>
        /// NH₃ 보정값
        /// </summary>
        public ICommand Cmd_SensorCal_NH3 { get { return _cmd_sensorcal[3]; } }

        /// <summary>
        /// 급기 풍속 보정값
        /// </summary>
        public ICommand Cmd_SensorCal_Velocity { get { return _cmd_sensorcal[4]; } }

        /// <summary>
        /// Filter 1 DP 보정값
        /// </summary>
        public ICommand Cmd_SensorCal_FilterDP1 { get { return _cmd_sensorcal[5]; } }

        /// <summary>
        /// Filter 2 DP 보정값
        /// </summary>
        public ICommand Cmd_SensorCal_FilterDP2 { get { return _cmd_sensorcal[6]; } }

        /// <summary>
        /// Cage DP 보정값
        /// </summary>
        public ICommand Cmd_SensorCal_CageDP { get { return _cmd_sensorcal[7]; } }

        private ICommand[] _cmd_sensorcal
            = new ICommand[8];
        /// <summary>
        /// The index selects the slot in the same order as the Cmd_SensorCal_* getters, 0 to 7; any
        /// other index throws. Until a slot is set, its getter returns null.
        /// </summary>
        public void SetCmd_SensorCal(int index, Action<object> action, Predicate<object> canExecute)
        {
            _cmd_sensorcal[index] = new AppCommand(action, canExecute);
        }



        /// <summary>
        /// 급기 풍속 하한 알람 설정값
        /// </summary>
        public string AlarmSetting_VelocityLowerLimit { get { return _alarm_setting[0]; } set { _alarm_setting[0] = value; } }

        /// <summary>
        /// Temperature 하한 알람 설정값
        /// </summary>
        public string AlarmSetting_TempLowerLimit { get { return _alarm_setting[1]; } set { _alarm_setting[1] = value; } }

        /// <summary>
        /// Humidity 하한 알람 설정값
        /// </summary>
        public string AlarmSetting_HumiLowerLimit { get { return _alarm_setting[2]; } set { _alarm_setting[2] = value; } }

        /// <summary>
        /// CO₂ 하한 알람 설정값
        /// </summary>
        public string AlarmSetting_CO2LowerLimit { get { return _alarm_setting[3]; } set { _alarm_setting[3] = value; } }

        /// <summary>
        /// NH₃ 하한 알람 설정값
        /// </summary>
        public string AlarmSetting_NH3LowerLimit { get { return _alarm_setting[4]; } set { _alarm_setting[4] = value; } }

        /// <summary>
        /// Filter 1 DP 하한 알람 설정값
        /// </summary>
        public string AlarmSetting_FilterDP1LowerLimit { get { return _alarm_setting[5]; } set { _alarm_setting[5] = value; } }

        /// <summary>
        /// Filter 2 DP 하한 알람 설정값
        /// </summary>
        public string AlarmSetting_FilterDP2LowerLimit { get { return _alarm_setting[6]; } set { _alarm_setting[6] = value; } }

        /// <summary>
        /// Cage DP 하한 알람 설정값
        /// </summary>
        public string AlarmSetting_CageDPLowerLimit { get { return _alarm_setting[7]; } set { _alarm_setting[7] = value; } }

        /// <summary>
        /// 급기 풍속 상한 알람 설정값
        /// </summary>
        public string AlarmSetting_VelocityUpperLimit { get { return _alarm_setting[8]; } set { _alarm_setting[8] = value; } }

        /// <summary>
        /// Temperature 상한 알람 설정값
        /// </summary>
        public string AlarmSetting_TempUpperLimit { get { return _alarm_setting[9]; } set { _alarm_setting[9] = value; } }

        /// <summary>
        /// Humidity 상한 알람 설정값
        /// </summary>
        public string AlarmSetting_HumiUpperLimit { get { return _alarm_setting[10]; } set { _alarm_setting[10] = value; } }

        /// <summary>
        /// CO₂ 상한 알람 설정값
        /// </summary>
        public string AlarmSetting_CO2UpperLimit { get { return _alarm_setting[11]; } set { _alarm_setting[11] = value; } }

        /// <summary>
        /// NH₃ 상한 알람 설정값
        /// </summary>
        public string AlarmSetting_NH3UpperLimit { get { return _alarm_setting[12]; } set { _alarm_setting[12] = value; } }

        /// <summary>
        /// Filter 1 DP 상한 알람 설정값
        /// </summary>
        public string AlarmSetting_FilterDP1UpperLimit { get { return _alarm_setting[13]; } set { _alarm_setting[13] = value; } }

        /// <summary>
        /// Filter 2 DP 상한 알람 설정값
        /// </summary>
        public string AlarmSetting_FilterDP2UpperLimit { get { return _alarm_setting[14]; } set { _alarm_setting[14] = value; } }

        /// <summary>
        /// Cage DP 상한 알람 설정값
        /// </summary>
        public string AlarmSetting_CageDPUpperLimit { get { return _alarm_setting[15]; } set { _alarm_setting[15] = value; } }

        /// <summary>
        /// 급기 풍속 알람 감지 시간 설정값
        /// </summary>
        public string AlarmSetting_VelocityDelay { get { return _alarm_setting[16]; } set { _alarm_setting[16] = value; } }

        /// <summary>
        /// CO₂ 알람 감지 시간 설정값
        /// </summary>
        public string AlarmSetting_CO2Delay { get { return _alarm_setting[17]; } set { _alarm_setting[17] = value; } }

        /// <summary>
        /// Filter 1 DP 알람 감지 시간 설정값
        /// </summary>
        public string AlarmSetting_FilterDP1Delay { get { return _alarm_setting[18]; } set { _alarm_setting[18] = value; } }

        /// <summary>
        /// Filter 2 DP 알람 감지 시간 설정값
        /// </summary>
        public string AlarmSetting_FilterDP2Delay { get { return _alarm_setting[19]; } set { _alarm_setting[19] = value; } }

        /// <summary>
        /// Cage DP 알람 감지 시간 설정값
        /// </summary>
        public string AlarmSetting_CageDPDelay { get { return _alarm_setting[20]; } set { _alarm_setting[20] = value; } }

        /// <summary>
        /// Teamperature 알람 감지 시간 설정값
        /// </summary>
        public string AlarmSetting_TempDelay { get { return _alarm_setting[21]; } set { _alarm_setting[21] = value; } }

        /// <summary>
        /// Humidity 알람 감지 시간 설정값
        /// </summary>
        public string AlarmSetting_HumiDelay { get { return _alarm_setting[22]; } set { _alarm_setting[22] = value; } }

        /// <summary>
        /// NH₃ 알람 감지 시간 설정값
        /// </summary>
        public string AlarmSetting_NH3Delay { get { return _alarm_setting[23]; } set { _alarm_setting[23] = value; } }


        /// <summary>
        /// 급기 풍속 하한 알람 설정값
        /// </summary>
        public ICommand Cmd_AlarmSetting_VelocityLowerLimit { get { return _cmd_alarm_setting[0]; } }

        /// <summary>
        /// Temperature 하한 알람 설정값
        /// </summary>
        public ICommand Cmd_AlarmSetting_TempLowerLimit { get { return _cmd_alarm_setting[1]; } }

        /// <summary>
        /// Humidity 하한 알람 설정값
        /// </summary>
        public ICommand Cmd_AlarmSetting_HumiLowerLimit { get { return _cmd_alarm_setting[2]; } }

        /// <summary>
        /// CO₂ 하한 알람 설정값
        /// </summary>
        public ICommand Cmd_AlarmSetting_CO2LowerLimit { get { return _cmd_alarm_setting[3]; } }

        /// <summary>
        /// NH₃ 하한 알람 설정값
        /// </summary>
        public ICommand Cmd_AlarmSetting_NH3LowerLimit { get { return _cmd_alarm_setting[4]; } }

        /// <summary>
        /// Filter 1 DP 하한 알람 설정값
        /// </summary>
        public ICommand Cmd_AlarmSetting_FilterDP1LowerLimit { get { return _cmd_alarm_setting[5]; } }

        /// <summary>
        /// Filter 2 DP 하한 알람 설정값
        /// </summary>
        public ICommand Cmd_AlarmSetting_FilterDP2LowerLimit { get { return _cmd_alarm_setting[6]; } }

        /// <summary>
        /// Cage DP 하한 알람 설정값
        /// </summary>
        public ICommand Cmd_AlarmSetting_CageDPLowerLimit { get { return _cmd_alarm_setting[7]; } }

        /// <summary>
        /// 급기 풍속 상한 알람 설정값
        /// </summary>
        public ICommand Cmd_AlarmSetting_VelocityUpperLimit { get { return _cmd_alarm_setting[8]; } }

        /// <summary>
        /// Temperature 상한 알람 설정값
        /// </summary>
        public ICommand Cmd_AlarmSetting_TempUpperLimit { get { return _cmd_alarm_setting[9]; } }

        /// <summary>
        /// Humidity 상한 알람 설정값
        /// </summary>
        public ICommand Cdm_AlarmSetting_HumiUpperLimit { get { return _cmd_alarm_setting[10]; } }

        /// <summary>
        /// CO₂ 상한 알람 설정값
        /// </summary>
        public ICommand Cmd_AlarmSetting_CO2UpperLimit { get { return _cmd_alarm_setting[11]; } }

        /// <summary>
        /// NH₃ 상한 알람 설정값
        /// </summary>
        public ICommand Cmd_AlarmSetting_NH3UpperLimit { get { return _cmd_alarm_setting[12]; } }

        /// <summary>
        /// Filter 1 DP 상한 알람 설정값
        /// </summary>
        public ICommand Cmd_AlarmSetting_FilterDP1UpperLimit { get { return _cmd_alarm_setting[13]; } }

        /// <summary>
        /// Filter 2 DP 상한 알람 설정값
        /// </summary>
        public ICommand Cmd_AlarmSetting_FilterDP2UpperLimit { get { return _cmd_alarm_setting[14]; } }

        /// <summary>
        /// Cage DP 상한 알람 설정값
        /// </summary>
        public ICommand Cmd_AlarmSetting_CageDPUpperLimit { get { return _cmd_alarm_setting[15]; } }

        /// <summary>
        /// 급기 풍속 알람 감지 시간 설정값
        /// </summary>
        public ICommand Cmd_AlarmSetting_VelocityDelay { get { return _cmd_alarm_setting[16]; } }

        /// <summary>
        /// CO₂ 알람 감지 시간 설정값
        /// </summary>
        public ICommand Cmd_AlarmSetting_CO2Delay { get { return _cmd_alarm_setting[17]; } }

        /// <summary>
        /// Filter 1 DP 알람 감지 시간 설정값
        /// </summary>
        public ICommand Cdm_AlarmSetting_FilterDP1Delay { get { return _cmd_alarm_setting[18]; } }

        /// <summary>
        /// Filter 2 DP 알람 감지 시간 설정값
        /// </summary>
        public ICommand Cmd_AlarmSetting_FilterDP2Delay { get { return _cmd_alarm_setting[19]; } }

        /// <summary>
        /// Cage DP 알람 감지 시간 설정값
        /// </summary>
        public ICommand Cmd_AlarmSetting_CageDPDelay { get { return _cmd_alarm_setting[20]; } }

        /// <summary>
        /// Teamperature 알람 감지 시간 설정값
        /// </summary>
        public ICommand Cmd_AlarmSetting_TempDelay { get { return _cmd_alarm_setting[21]; } }

        /// <summary>
        /// Humidity 알람 감지 시간 설정값
        /// </summary>
        public ICommand Cmd_AlarmSetting_HumiDelay { get { return _cmd_alarm_setting[22]; } }

        /// <summary>
        /// NH₃ 알람 감지 시간 설정값
        /// </summary>
        public ICommand Cmd_AlarmSetting_NH3Delay { get { return _cmd_alarm_setting[23]; } }


        private ICommand[] _cmd_alarm_setting
            = new ICommand[24];
        /// <summary>
        /// Index 0 to 23 follows the _alarm_setting layout: lower limits 0 to 7, upper limits 8 to
        /// 15, delays 16 to 23.
        /// </summary>
        public void SetCmd_AlarmSetting(int index, Action<object> action, Predicate<object> canExecute)
        {
            _cmd_alarm_setting[index] = new AppCommand(action, canExecute);
        }



        /// <summary>
        /// 급기측 Manual 제습, 냉각, 가습 운전 출력 값
        /// </summary>
        public string Env_SFManual { get { return _env[0]; } set { _env[0] = value; } }

        /// <summary>
        /// 배기측 Manual 제습, 냉각, 가습 운전 출력 값
        /// </summary>
        public string Env_EFManual { get { return _env[1]; } set { _env[1] = value; } }

        /// <summary>
        /// 공기 교환 횟수
        /// </summary>
        public string Env_RACount { get { return _env[2]; } set { _env[2] = value; } }

        /// <summary>
        /// Cage DP 하한
        /// </summary>
        public string Env_CageDP { get { return _env[3]; } set { _env[3] = value; } }

        /// <summary>
        /// EF 최소 운전 시간
        /// </summary>
        public string Env_EFMinRun { get { return _env[4]; } set { _env[4] = value; } }

        /// <summary>
        /// 급기측 CO₂ 온습도 제어
        /// </summary>
        public string Env_SFControl { get { return _env[5]; } set { _env[5] = value; } }

        /// <summary>
        /// 배기측 CO₂ 온습도 제어
        /// </summary>
        public string Env_EFControl { get { return _env[6]; } set { _env[6] = value; } }

        /// <summary>
        /// 급기측 Manual 제습, 냉각, 가습 운전 출력 값
        /// </summary>
        public ICommand Cmd_Env_SFManual { get { return _cmd_env[0]; } }

        /// <summary>
        /// 배기측 Manual 제습, 냉각, 가습 운전 출력 값
        /// </summary>
        public ICommand Cmd_Env_EFManual { get { return _cmd_env[1]; } }

        /// <summary>
        /// 공기 교환 횟수
        /// </summary>
        public ICommand Cdm_Env_RACount { get { return _cmd_env[2]; } }

        /// <summary>
        /// Cage DP 하한
        /// </summary>
        public ICommand Cmd_Env_CageDP { get { return _cmd_env[3]; } }

        /// <summary>
        /// EF 최소 운전 시간
        /// </summary>
        public ICommand Cmd_Env_EFMinRun { get { return _cmd_env[4]; } }

        /// <summary>
        /// 급기측 CO₂ 온습도 제어
        /// </summary>
        public ICommand Cmd_Env_SFControl { get { return _cmd_env[5]; } }

        /// <summary>
        /// 배기측 CO₂ 온습도 제어
        /// </summary>
        public ICommand Cmd_Env_EFControl { get { return _cmd_env[6]; } }

        private ICommand[] _cmd_env
            = new ICommand[7];
        /// <summary>
        /// Index 0 to 6 matches the _env slots. Slot 2 is exposed through the getter
        /// Cdm_Env_RACount, so bindings must use that name.
        /// </summary>
        public void SetCmd_Env(int index, Action<object> action, Predicate<object> canExecute)
        {
            _cmd_env[index] = new AppCommand(action, canExecute);
        }



        /// <summary>
        /// Cage 종 설정값
        /// </summary>
        public string Model_Type { get { return _model[0]; } set { _model[0] = value; } }

        /// <summary>
        /// Cage 크기 설정값
        /// </summary>
        public string Model_CageSize { get { return _model[1]; } set { _model[1] = value; } }

        /// <summary>
        /// Rack 배열 설정값
        /// </summary>
        public string Model_Arrange { get { return _model[2]; } set { _model[2] = value; } }

        /// <summary>
        /// Cage 단수 설정값
        /// </summary>
        public string Model_CageQuantity { get { return _model[3]; } set { _model[3] = value; } }



        /// <summary>
        /// Cage 종 설정값
        /// </summary>
        public ICommand Cmd_Model_Type { get { return _cmd_model[0]; } }

        /// <summary>
        /// Cage 크기 설정값
        /// </summary>
        public ICommand Cmd_Model_CageSize { get { return _cmd_model[1]; } }

        /// <summary>
        /// Rack 배열 설정값
        /// </summary>
        public ICommand Cmd_Model_Arrange { get { return _cmd_model[2]; } }

        /// <summary>
        /// Cage 단수 설정값
        /// </summary>
        public ICommand Cmd_Model_CageQuantity { get { return _cmd_model[3]; } }

        private ICommand[] _cmd_model
            = new ICommand[4];
        public void SetCmd_Model(int index, Action<object> action, Predicate<object> canExecute)
        {
            _cmd_model[index] = new AppCommand(action, canExecute);
        }


        /// <summary>
        /// 정전 복귀 설정값
        /// </summary>
        public string Param_OutageRecovery { get { return _param[0]; } set { _param[0] = value; } }

        /// <summary>
        /// Supply Fan Delay 설정값
        /// </summary>
        public string Param_SFDelay { get { return _param[1]; } set { _param[1] = value; } }

        /// <summary>
        /// Exhaust Fan Delay 설정값
        /// </summary>
        public string Param_EFDelay { get { return _param[2]; } set { _param[2] = value; } }

        /// <summary>
        /// 정전 복귀 설정값
        /// </summary>
        public ICommand Cmd_Param_OutageRecovery { get { return _cmd_param[0]; } }

        /// <summary>
        /// Supply Fan Delay 설정값
        /// </summary>
        public ICommand Cmd_Param_SFDelay { get { return _cmd_param[1]; } }

        /// <summary>
        /// Exhaust Fan Delay 설정값
        /// </summary>
        public ICommand Cmd_Param_EFDelay { get { return _cmd_param[2]; } }

        private ICommand[] _cmd_param
            = new ICommand[3];
        public void SetCmd_Param(int index, Action<object> action, Predicate<object> canExecute)
        {
            _cmd_param[index] = new AppCommand(action, canExecute);
        }


        /// <summary>
        /// AI1 Sensor
        /// </summary>
        public string Sensor_AI1 { get { return _sensor[0]; } set { _sensor[0] = value; } }

        /// <summary>
        /// AI2 Sensor
        /// </summary>
        public string Sensor_AI2 { get { return _sensor[1]; } set { _sensor[1] = value; } }

        /// <summary>
        /// AI3 Sensor
        /// </summary>
        public string Sensor_AI3 { get { return _sensor[2]; } set { _sensor[2] = value; } }

        /// <summary>
        /// AI4 Sensor
        /// </summary>
        public string Sensor_AI4 { get { return _sensor[3]; } set { _sensor[3] = value; } }

        /// <summary>
        /// AI5 Sensor
        /// </summary>
        public string Sensor_AI5 { get { return _sensor[4]; } set { _sensor[4] = value; } }

        /// <summary>
        /// AI6 Sensor
        /// </summary>
        public string Sensor_AI6 { get { return _sensor[5]; } set { _sensor[5] = value; } }

        /// <summary>
        /// AI7 Sensor
        /// </summary>
        public string Sensor_AI7 { get { return _sensor[6]; } set { _sensor[6] = value; } }

        /// <summary>
        /// AI8 Sensor
        /// </summary>
        public string Sensor_AI8 { get { return _sensor[7]; } set { _sensor[7] = value; } }

        /// <summary>
        /// CO₂ In 하한
        /// </summary>
        public string Sensor_CO2InLowerLimit { get { return _sensor[8]; } set { _sensor[8] = value; } }

        /// <summary>
        /// CO₂ In 상한
        /// </summary>
        public string Sensor_CO2InUpperLimit { get { return _sensor[9]; } set { _sensor[9] = value; } }

        /// <summary>
        /// NH₃ In 하한
        /// </summary>
        public string Sensor_NH3InLowerLimit { get { return _sensor[10]; } set { _sensor[10] = value; } }


        /// <summary>
        /// NH₃ In 상한
        /// </summary>
        public string Sensor_NH3InUpperLimit { get { return _sensor[11]; } set { _sensor[11] = value; } }

        /// <summary>
        /// Filter 1 DP Range
        /// </summary>
        public string Sensor_FilterDP1_Range { get { return _sensor[12]; } set { _sensor[12] = value; } }

        /// <summary>
        /// Filter 2 DP Range
        /// </summary>
        public string Sensor_FilterDP2_Range { get { return _sensor[13]; } set { _sensor[13] = value; } }



        /// <summary>
        /// AI1 Sensor
        /// </summary>
        public ICommand Cmd_Sensor_AI1 { get { return _cmd_sensor[0]; } }

        /// <summary>
        /// AI2 Sensor
        /// </summary>
        public ICommand Cmd_Sensor_AI2 { get { return _cmd_sensor[1]; } }

        /// <summary>
        /// AI3 Sensor
        /// </summary>
        public ICommand Cmd_Sensor_AI3 { get { return _cmd_sensor[2]; } }

        /// <summary>
        /// AI4 Sensor
        /// </summary>
        public ICommand Cmd_Sensor_AI4 { get { return _cmd_sensor[3]; } }

        /// <summary>
        /// AI5 Sensor
        /// </summary>
        public ICommand Cmd_Sensor_AI5 { get { return _cmd_sensor[4]; } }

        /// <summary>
        /// AI6 Sensor
        /// </summary>
        public ICommand Cmd_Sensor_AI6 { get { return _cmd_sensor[5]; } }

        /// <summary>
        /// AI7 Sensor
        /// </summary>
        public ICommand Cmd_Sensor_AI7 { get { return _cmd_sensor[6]; } }

        /// <summary>
        /// AI8 Sensor
        /// </summary>
        public ICommand Cmd_Sensor_AI8 { get { return _cmd_sensor[7]; } }

        /// <summary>
        /// CO₂ In 하한
        /// </summary>
        public ICommand Cmd_Sensor_CO2InLowerLimit { get { return _cmd_sensor[8]; } }

        /// <summary>
        /// CO₂ In 상한
        /// </summary>
        public ICommand Cmd_Sensor_CO2InUpperLimit { get { return _cmd_sensor[9]; } }

        /// <summary>
        /// NH₃ In 하한
        /// </summary>
        public ICommand Cmd_Sensor_NH3InLowerLimit { get { return _cmd_sensor[10]; } }

        /// <summary>
        /// NH₃ In 상한
        /// </summary>
        public ICommand Cmd_Sensor_NH3InUpperLimit { get { return _cmd_sensor[11]; } }

        /// <summary>
        /// Filter 1 DP Range
        /// </summary>
        public ICommand Cmd_Sensor_FilterDP1_Range { get { return _cmd_sensor[12]; } }

        /// <summary>
        /// Filter 2 DP Range
        /// </summary>
        public ICommand Cmd_Sensor_FilterDP2_Range { get { return _cmd_sensor[13]; } }

        private ICommand[] _cmd_sensor
            = new ICommand[14];
        public void SetCmd_Sensor(int index, Action<object> action, Predicate<object> canExecute)
        {
            _cmd_sensor[index] = new AppCommand(action, canExecute);
        }


        /// <summary>
        /// SF CP 차압센서로 운전 제어
        /// </summary>
        public bool CP_SF { get { return _cp[0]; } set { _cp[0] = value; } }

        /// <summary>
        /// EF CP 차압센서로 운전 제어
        /// </summary>
        public bool CP_EF { get { return _cp[1]; } set { _cp[1] = value; } }


        /// <summary>
        /// SF Delay 설정값
        /// </summary>
        public string DSD_SF { get { return _di_sense_delay[0]; } set { _di_sense_delay[0] = value; } }

        /// <summary>
        /// EF Delay 설정값
        /// </summary>
        public string DSD_EF { get { return _di_sense_delay[1]; } set { _di_sense_delay[1] = value; } }


        /// <summary>
        /// SF Delay 설정값
        /// </summary>
        public ICommand Cmd_DSD_SF { get { return _cmd_di_sense_delay[0]; } }

        /// <summary>
        /// EF Delay 설정값
        /// </summary>
        public ICommand Cmd_DSD_EF { get { return _cmd_di_sense_delay[1]; } }

        private ICommand[] _cmd_di_sense_delay
            = new ICommand[2];
        public void SetCmd_DSD(int index, Action<object> action, Predicate<object> canExecute)
        {
            _cmd_di_sense_delay[index] = new AppCommand(action, canExecute);
        }



        /// <summary>
        /// AO 1
        /// </summary>
        public string AO_1 { get { return _ao[0]; } set { _ao[0] = value; } }

        /// <summary>
        /// AO 2
        /// </summary>
        public string AO_2 { get { return _ao[1]; } set { _ao[1] = value; } }

        /// <summary>
        /// AO 3
        /// </summary>
        public string AO_3 { get { return _ao[2]; } set { _ao[2] = value; } }

        /// <summary>
        /// AO 4
        /// </summary>
        public string AO_4 { get { return _ao[3]; } set { _ao[3] = value; } }

        /// <summary>
        /// AO 5
        /// </summary>
        public string AO_5 { get { return _ao[4]; } set { _ao[4] = value; } }

        /// <summary>
        /// AO 6
        /// </summary>
        public string AO_6 { get { return _ao[5]; } set { _ao[5] = value; } }

        /// <summary>
        /// AO 7
        /// </summary>
        public string AO_7 { get { return _ao[6]; } set { _ao[6] = value; } }

        /// <summary>
        /// AO 8
        /// </summary>
        public string AO_8 { get { return _ao[7]; } set { _ao[7] = value; } }


        /// <summary>
        /// AO 1~8
        /// </summary>
        public ICommand[] Cmd_AO { get { return _cmd_ao; } }

        private ICommand[] _cmd_ao
            = new ICommand[8];
        /// <summary>
        /// The array is exposed as it is, so a binding reads each slot by index. Unset slots are
        /// null.
        /// </summary>
        public void SetCmd_AO(int index, Action<object> action, Predicate<object> canExecute)
        {
            _cmd_ao[index] = new AppCommand(action, canExecute);
        }


        /// <summary>
        /// AO 1
        /// </summary>
        public string AOCal_1 { get { return _ao_cal[0]; } set { _ao_cal[0] = value; } }

        /// <summary>
        /// AO 2
        /// </summary>
        public string AOCal_2 { get { return _ao_cal[1]; } set { _ao_cal[1] = value; } }

        /// <summary>
        /// AO 3
        /// </summary>
        public string AOCal_3 { get { return _ao_cal[2]; } set { _ao_cal[2] = value; } }

        /// <summary>
        /// AO 4
        /// </summary>
        public string AOCal_4 { get { return _ao_cal[3]; } set { _ao_cal[3] = value; } }

        /// <summary>
        /// AO 5
        /// </summary>
        public string AOCal_5 { get { return _ao_cal[4]; } set { _ao_cal[4] = value; } }

        /// <summary>
        /// AO 6
        /// </summary>
        public string AOCal_6 { get { return _ao_cal[5]; } set { _ao_cal[5] = value; } }

        /// <summary>
        /// AO 7
        /// </summary>
        public string AOCal_7 { get { return _ao_cal[6]; } set { _ao_cal[6] = value; } }

        /// <summary>
        /// AO 8
        /// </summary>
        public string AOCal_8 { get { return _ao_cal[7]; } set { _ao_cal[7] = value; } }


        /// <summary>
        /// AOCal 1~8
        /// </summary>
        public ICommand[] Cmd_AOCal { get { return _cmd_ao_cal; } }

        private ICommand[] _cmd_ao_cal
            = new ICommand[8];
        public void SetCmd_AOCal(int index, Action<object> action, Predicate<object> canExecute)
        {
            _cmd_ao_cal[index] = new AppCommand(action, canExecute);
        }


        /// <summary>
        /// Temperature 상한 설정값
        /// </summary>
        public string Record_TempUpperLimit { get { return _record[0]; } set { _record[0] = value; } }

        /// <summary>
        /// Temperature 하한 설정값
        /// </summary>
        public string Record_TempLowerLimit { get { return _record[1]; } set { _record[1] = value; } }

        /// <summary>
        /// Humidity 상한 설정값
        /// </summary>
        public string Record_HumiUpperLimit { get { return _record[2]; } set { _record[2] = value; } }

        /// <summary>
        /// Humidity 하한 설정값
        /// </summary>
        public string Record_HumiLowerLimit { get { return _record[3]; } set { _record[3] = value; } }

        /// <summary>
        /// CO₂ 상한 설정값
        /// </summary>
        public string Record_CO2UpperLimit { get { return _record[4]; } set { _record[4] = value; } }

        /// <summary>
        /// CO₂ 하한 설정값
        /// </summary>
        public string Record_CO2LowerLimit { get { return _record[5]; } set { _record[5] = value; } }

        /// <summary>
        /// NH₃ 상한 설정값
        /// </summary>
        public string Record_NH3UpperLimit { get { return _record[6]; } set { _record[6] = value; } }

        /// <summary>
        /// NH₃ 하한 설정값
        /// </summary>
        public string Record_NH3LowerLimit { get { return _record[7]; } set { _record[7] = value; } }

        /// <summary>
        /// Cage DP 상한 설정값
        /// </summary>
        public string Record_CageDPUpperLimit { get { return _record[8]; } set { _record[8] = value; } }

        /// <summary>
        /// Cage DP 하한 설정값
        /// </summary>
        public string Record_CageDPLowerLimit { get { return _record[9]; } set { _record[9] = value; } }



        /// <summary>
        /// Temperature 상한 설정값
        /// </summary>
        public ICommand Cmd_Record_TempUpperLimit { get { return _cmd_record[0]; } }

        /// <summary>
        /// Temperature 하한 설정값
        /// </summary>
        public ICommand Cmd_Record_TempLowerLimit { get { return _cmd_record[1]; } }

        /// <summary>
        /// Humidity 상한 설정값
        /// </summary>
        public ICommand Cmd_Record_HumiUpperLimit { get { return _cmd_record[2]; } }

        /// <summary>
        /// Humidity 하한 설정값
        /// </summary>
        public ICommand Cmd_Record_HumiLowerLimit { get { return _cmd_record[3]; } }

        /// <summary>
        /// CO₂ 상한 설정값
        /// </summary>
        public ICommand Cmd_Record_CO2UpperLimit { get { return _cmd_record[4]; } }

        /// <summary>
        /// CO₂ 하한 설정값
        /// </summary>
        public ICommand Cmd_Record_CO2LowerLimit { get { return _cmd_record[5]; } }

        /// <summary>
        /// NH₃ 상한 설정값
        /// </summary>
        public ICommand Cmd_Record_NH3UpperLimit { get { return _cmd_record[6]; } }

        /// <summary>
        /// NH₃ 하한 설정값
        /// </summary>
        public ICommand Cmd_Record_NH3LowerLimit { get { return _cmd_record[7]; } }

        /// <summary>
        /// Cage DP 상한 설정값
        /// </summary>
        public ICommand Cmd_Record_CageDPUpperLimit { get { return _cmd_record[8]; } }

        /// <summary>
        /// Cage DP 하한 설정값
        /// </summary>
        public ICommand Cmd_Record_CageDPLowerLimit { get { return _cmd_record[9]; } }

        private ICommand[] _cmd_record
            = new ICommand[10];
        public void SetCmd_Record(int index, Action<object> action, Predicate<object> canExecute)
        {
            _cmd_record[index] = new AppCommand(action, canExecute);
        }


        /// <summary>
        /// HEPA 필터 수명 설정값
        /// </summary>
        public string Filter_HEPALifecycle { get { return _filter[0]; } set { _filter[0] = value; } }

        /// <summary>
        /// 예비 필터 수명 설정값
        /// </summary>
        public string Filter_PreLifecycle { get { return _filter[1]; } set { _filter[1] = value; } }

        /// <summary>
        /// Cabon 필터 수명 설정값
        /// </summary>
        public string Filter_CabonLifecycle { get { return _filter[2]; } set { _filter[2] = value; } }

        /// <summary>
        /// HEPA 필터 사용 시간
        /// </summary>
        public string Filter_HEPAUsingTime { get { return _filter[3]; } set { _filter[3] = value; } }

        /// <summary>
        /// 예비 필터 사용 시간
        /// </summary>
        public string Filter_PreUsingTime { get { return _filter[4]; } set { _filter[4] = value; } }

        /// <summary>
        /// Cabon 필터 사용 시간
        /// </summary>
        public string Filter_CabonUsingTime { get { return _filter[5]; } set { _filter[5] = value; } }


        /// <summary>
        /// HEPA 필터 수명 설정값
        /// </summary>
        public ICommand Cmd_Filter_HEPALifecycle { get { return _cmd_filter[0]; } }

        /// <summary>
        /// 예비 필터 수명 설정값
        /// </summary>
        public ICommand Cmd_Filter_PreLifecycle { get { return _cmd_filter[1]; } }

        /// <summary>
        /// Cabon 필터 수명 설정값
        /// </summary>
        public ICommand Cmd_Filter_CabonLifecycle { get { return _cmd_filter[2]; } }

        /// <summary>
        /// HEPA 필터 사용 시간 초기화
        /// </summary>
        public ICommand Cmd_Init_HEPAFilterUsingTime { get { return _cmd_filter[3]; } }

        /// <summary>
        /// 예비 필터 사용 시간 초기화
        /// </summary>
        public ICommand Cmd_Init_PreFilterUsingTime { get { return _cmd_filter[4]; } }

        /// <summary>
        /// Cabon 필터 사용 시간 초기화
        /// </summary>
        public ICommand Cmd_Init_CabonFilterUsingTime { get { return _cmd_filter[5]; } }

        private ICommand[] _cmd_filter
            = new ICommand[6];
        /// <summary>
        /// Slots 0 to 2 set filter lifetimes and slots 3 to 5 reset the used time for HEPA, pre and
        /// carbon filters, in that order.
        /// </summary>
        public void SetCmd_Filter(int index, Action<object> action, Predicate<object> canExecute)
        {
            _cmd_filter[index] = new AppCommand(action, canExecute);
        }

        /// <summary>
        /// 예비 필터 수명 종료 알림
        /// </summary>
        public bool Ani_PreFilter { get { return _ani_filter[0]; } set { _ani_filter[0] = value; } }

        /// <summary>
        /// HEPA 필터 수명 종료 알림
        /// </summary>
        public bool Ani_HEPAFilter { get { return _ani_filter[1]; } set { _ani_filter[1] = value; } }

        /// <summary>
        /// Carbon 필터 수명 종료 알림
        /// </summary>
        public bool Ani_CarbonFilter { get { return _ani_filter[2]; } set { _ani_filter[2] = value; } }

        /// <summary>
        /// Animal room State
        /// </summary>
        public string Ani_State { get { return _ani_state; } set { _ani_state = value; } }


       
        private string _clock;
        private bool[] _outputs = new bool[4];
        private double[] _present = new double[8];
        private string[] _prop = new string[2];
        private string[] _etc = new string[2];
        private bool[] _sensor_use = new bool[7];
        private bool[] _systems = new bool[1];
        private bool[] _alarms = new bool[26];
        private string[] _runtime = new string[2];
        private string[] _sensor_cal = new string[8];
        private string[] _alarm_setting = new string[24];
        private string[] _env = new string[7];
        private string[] _model = new string[4];
        private string[] _param = new string[3];
        private string[] _sensor = new string[14];
        private bool[] _cp = new bool[2];
        private string[] _di_sense_delay = new string[2];
        private string[] _ao = new string[8];
        private string[] _ao_cal = new string[8];
        private string[] _record = new string[10];
        private string[] _filter = new string[6];
        private bool[] _ani_filter = new bool[3];
        private string _ani_state;


        /// <summary>
        /// AI Sensor 유형 반환
        /// </summary>
        /// <param name="value">0x0001: 풍속 0x0002: CO2 0x0003: Filter1차압 0x0004: Filter 2차압 0x0005: Cage 0x0006: Ammonia</param>
        /// <returns></returns>
        private string AISensor(int value)
        {
            switch (value)
            {
                case 0:
                    return Res2Str("unused");
                case 1:
                    return Res2Str("velocity");
                case 2:
                    return "CO₂";
                case 3:
                    return Res2Str("filter1");
                case 4:
                    return Res2Str("filter2");
                case 5:
                    return Res2Str("cage");
                case 6:
                    return Res2Str("ammonia");
                default:
                    return "unknown";
            }
        }

        /// <summary>
        /// AO → Sensor Controls 값 반환
        /// </summary>
        /// <param name="value">0: 급기 팬 1: 배기 팬 2: 온도 3: 습도 4: CO₂ 5: 차압 6: 암모니아</param>
        /// <returns></returns>
        private string AOString(int value)
        {
            switch (value)
            {
                case 0:
                    return "S FAN";
                case 1:
                    return "E FAN";
                case 2:
                    return "Temp";
                case 3:
                    return "Humi";
                case 4:
                    return "CO₂";
                case 5:
                    return "DP";
                case 6:
                    return "NH3";
                default:
                    return "unknown";
            }
        }



        public void Update(byte[] data)
        {
            // A null or empty block leaves all earlier values as they were and raises no change
            // notice.
            if (null == data) return;
            if (0 == data.Length) return;

            // The year register holds only the offset from 2000, so a stored 24 shows as 2024. The
            // fields are read out of address order: 205 year, 204 month, 203 day, then 200 to 202
            // for the time.
            _clock = string.Format("{0}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}({6})",
                Util.CalAddress.mGetConverterAddrToInt16(data, 205) + 2000,
                Util.CalAddress.mGetConverterAddrToInt16(data, 204),
                Util.CalAddress.mGetConverterAddrToInt16(data, 203),
                Util.CalAddress.mGetConverterAddrToInt16(data, 200),
                Util.CalAddress.mGetConverterAddrToInt16(data, 201),
                Util.CalAddress.mGetConverterAddrToInt16(data, 202),
                Value2WeekDay(Util.CalAddress.mGetConverterAddrToInt16(data, 206))
                );

            // Bits 0 to 3 of register 207 map in order to the supply fan, exhaust fan, run and
            // alarm outputs; higher bits are ignored.
            int val = Util.CalAddress.mGetConverterAddrToInt16(data, 207);
            _outputs[0] = ((val >> 0) & 1) > 0;
            _outputs[1] = ((val >> 1) & 1) > 0;
            _outputs[2] = ((val >> 2) & 1) > 0;
            _outputs[3] = ((val >> 3) & 1) > 0;

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
            // Supply velocity is stored in tenths, so a raw 35 reads as 3.5. The other present
            // values in this group are used unscaled.
            _present[0] = val * 0.1;
            _present[1] = Util.CalAddress.mGetConverterAddrToInt16(data, 214);
            _present[2] = Util.CalAddress.mGetConverterAddrToInt16(data, 215);
            _present[3] = Util.CalAddress.mGetConverterAddrToInt16(data, 216);
            _present[4] = Util.CalAddress.mGetConverterAddrToInt16(data, 217);
            _present[5] = Util.CalAddress.mGetConverterAddrToInt16(data, 218);

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 221);
            _prop[0] = string.Format("{0}%", val);
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
            _prop[1] = string.Format("{0}%", val);

            // Temperature and humidity come in tenths and are truncated toward negative infinity,
            // not rounded, so a raw 257 shows as 25 and a raw -5 shows as -1.
            _present[6] = System.Math.Floor(Util.CalAddress.mGetConverterAddrToInt16(data, 230) * 0.1);
            _present[7] = System.Math.Floor(Util.CalAddress.mGetConverterAddrToInt16(data, 232) * 0.1);

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 235);
            _etc[0] = string.Format("{0}{1}", val, Res2Str("count"));

            // The order differs from the register order: 239 feeds the HEPA flag (index 1) and 240
            // the pre-filter flag (index 0). A flag is set when the remaining count is zero or
            // below.
            _ani_filter[1] = Util.CalAddress.mGetConverterAddrToInt16(data, 239) <= 0;
            _ani_filter[0] = Util.CalAddress.mGetConverterAddrToInt16(data, 240) <= 0;
            _ani_filter[2] = Util.CalAddress.mGetConverterAddrToInt16(data, 241) <= 0;

            // Only bits 0 to 5 are read here; the TH sensor flag (index 6) comes from register 319
            // further down.
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 236);
            _sensor_use[0] = ((val >> 0) & 1) > 0;
            _sensor_use[1] = ((val >> 1) & 1) > 0;
            _sensor_use[2] = ((val >> 2) & 1) > 0;
            _sensor_use[3] = ((val >> 3) & 1) > 0;
            _sensor_use[4] = ((val >> 4) & 1) > 0;
            _sensor_use[5] = ((val >> 5) & 1) > 0;

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 244);
            _systems[0] = ((val >> 0) & 1) > 0;

            // Only one of registers 242 and 243 is read, picked by the run bit just decoded, so
            // this step must stay after register 244 is read. A zero or negative value leaves the
            // previous delay text in place, not cleared.
            if (_systems[0])
            {
                val = Util.CalAddress.mGetConverterAddrToInt16(data, 242);
                if (val > 0) _etc[1] = string.Format("{0}{1}", val, Res2Str("sec"));
            }
            else
            {
                val = Util.CalAddress.mGetConverterAddrToInt16(data, 243);
                if (val > 0) _etc[1] = string.Format("{0}{1}", val, Res2Str("sec"));
            }

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 245);
            _alarms[0] = ((val >> 0) & 1) > 0;
            _alarms[1] = ((val >> 1) & 1) > 0;
            _alarms[2] = ((val >> 2) & 1) > 0;
            _alarms[3] = ((val >> 3) & 1) > 0;
            _alarms[4] = ((val >> 4) & 1) > 0;
            _alarms[5] = ((val >> 5) & 1) > 0;
            _alarms[6] = ((val >> 6) & 1) > 0;
            _alarms[7] = ((val >> 7) & 1) > 0;
            _alarms[8] = ((val >> 8) & 1) > 0;
            _alarms[9] = ((val >> 9) & 1) > 0;
            // Bits 10 and 11 of register 245 are skipped, so from here the alarm index runs two
            // behind the bit number: alarm 10 is bit 12, and alarm 13 is bit 15.
            _alarms[10] = ((val >> 12) & 1) > 0;
            _alarms[11] = ((val >> 13) & 1) > 0;
            _alarms[12] = ((val >> 14) & 1) > 0;
            _alarms[13] = ((val >> 15) & 1) > 0;

            int val2 = Util.CalAddress.mGetConverterAddrToInt16(data, 246);
            _alarms[14] = ((val2 >> 0) & 1) > 0;
            _alarms[15] = ((val2 >> 1) & 1) > 0;
            _alarms[16] = ((val2 >> 2) & 1) > 0;
            _alarms[17] = ((val2 >> 3) & 1) > 0;
            _alarms[18] = ((val2 >> 4) & 1) > 0;
            _alarms[19] = ((val2 >> 5) & 1) > 0;
            _alarms[20] = ((val2 >> 6) & 1) > 0;
            _alarms[21] = ((val2 >> 7) & 1) > 0;
            _alarms[22] = ((val2 >> 8) & 1) > 0;
            _alarms[23] = ((val2 >> 9) & 1) > 0;
            _alarms[24] = ((val2 >> 10) & 1) > 0;
            _alarms[25] = ((val2 >> 11) & 1) > 0;

            // val still holds the register-245 word here, so any set bit in 245 or 246 shows the
            // warning state, including bits 10 and 11 of 245, which feed no alarm property;
            // warning wins over running, and running over standby.
            if (val != 0 || val2 != 0)
                _ani_state = Res2Str("warning");
            else if (_systems[0])
                _ani_state = Res2Str("running");
            else
                _ani_state = Res2Str("standby");


            val = Util.CalAddress.mGetConverterAddrToInt16(data, 248);
            _cp[0] = ((val >> 0) & 1) > 0;
            _cp[1] = ((val >> 1) & 1) > 0;

            _di_sense_delay[0] = SingleMatchedValue(Util.CalAddress.mGetConverterAddrToInt16(data, 249), 0, Res2Str("unused"), Res2Str("sec"), 0);

            _di_sense_delay[1] = SingleMatchedValue(Util.CalAddress.mGetConverterAddrToInt16(data, 250), 0, Res2Str("unused"), Res2Str("sec"), 0);



            val = Util.CalAddress.mGetConverterAddrToInt16(data, 261);
            _runtime[0] = string.Format("{0}{1}", val, Res2Str("hours"));

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 262);
            _runtime[1] = string.Format("{0}{1}", val, Res2Str("hours"));

            // Registers 273 to 280 hold one sensor type code per analog input, AI1 to AI8, filling
            // _sensor slots 0 to 7.
            for (int i = 0; i < 8; i++)
            {
                val = Util.CalAddress.mGetConverterAddrToInt16(data, 273 + i);
                _sensor[i] = AISensor(val);
            }

            // The calibration registers are not in property order: 281 is velocity (slot 4), 282
            // CO₂ (slot 2), 283 to 285 the three DP values (slots 5 to 7), and 286 NH₃ (slot 3).
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 281);
            _sensor_cal[4] = string.Format("{0:F1}m/s", (val * 0.1));

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 282);
            _sensor_cal[2] = string.Format("{0}ppm", val);

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 283);
            _sensor_cal[5] = string.Format("{0}㎩", val);

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 284);
            _sensor_cal[6] = string.Format("{0}㎩", val);

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 285);
            _sensor_cal[7] = string.Format("{0}㎩", val);

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 286);
            _sensor_cal[3] = string.Format("{0}ppm", val);

            // Each pass reads two parallel blocks: 289 to 296 give the AO assignment codes and 297
            // to 304 the matching percentages for the same output.
            for (int i = 0; i < 8; i++)
            {
                val = Util.CalAddress.mGetConverterAddrToInt16(data, 289 + i);
                _ao[i] = AOString(val);
                val = Util.CalAddress.mGetConverterAddrToInt16(data, 297 + i);
                _ao_cal[i] = string.Format("{0}%", val);
            }


            val = Util.CalAddress.mGetConverterAddrToInt16(data, 311);
            _sensor_cal[0] = string.Format("{0:F0}℃", System.Math.Floor(val * 0.1));

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 315);
            _sensor_cal[1] = string.Format("{0:F0}%", System.Math.Floor(val * 0.1));

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 319);
            // Any positive value counts as enabled; zero or negative does not.
            _sensor_use[6] = val > 0;

            // The register order is 320 supply fan delay, 321 exhaust fan delay, 322 outage
            // recovery, which does not match the _param index order. A zero shows as the unused
            // text.
            _param[1] = SingleMatchedValue(Util.CalAddress.mGetConverterAddrToInt16(data, 320), 0,
                Res2Str("unused"), Res2Str("sec"), 0);
            _param[2] = SingleMatchedValue(Util.CalAddress.mGetConverterAddrToInt16(data, 321), 0,
                Res2Str("unused"), Res2Str("sec"), 0);
            _param[0] = SingleMatchedValue(Util.CalAddress.mGetConverterAddrToInt16(data, 322), 0,
                Res2Str("unused"), Res2Str("sec"), 0);


            // Lower and upper limits sit in adjacent registers but are stored eight slots apart in
            // _alarm_setting: lower limits in 0 to 7, upper limits in 8 to 15.
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 323);
            _alarm_setting[0] = SingleMatchedValue(val * 0.1, 0, Res2Str("unused"), "m/s", 1);

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 324);
            _alarm_setting[8] = SingleMatchedValue(val * 0.1, 0, Res2Str("unused"), "m/s", 1);

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 325);
            _alarm_setting[3] = SingleMatchedValue(val, 0, Res2Str("unused"), "ppm", 0);

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 326);
            _alarm_setting[11] = SingleMatchedValue(val, 0, Res2Str("unused"), "ppm", 0);

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 327);
            // For filter DP, 501 marks the unused state instead of 0, so a raw zero still shows as
            // 0㎩.
            _alarm_setting[5] = SingleMatchedValue(val, 501, Res2Str("unused"), "㎩", 0);

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 328);
            _alarm_setting[13] = SingleMatchedValue(val, 501, Res2Str("unused"), "㎩", 0);

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 329);
            _alarm_setting[6] = SingleMatchedValue(val, 501, Res2Str("unused"), "㎩", 0);

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 330);
            _alarm_setting[14] = SingleMatchedValue(val, 501, Res2Str("unused"), "㎩", 0);

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 331);
            // For cage DP, -51 marks the unused state, so a raw zero still shows as a real value.
            _alarm_setting[7] = SingleMatchedValue(val, -51, Res2Str("unused"), "㎩", 0);

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 332);
            _alarm_setting[15] = SingleMatchedValue(val, -51, Res2Str("unused"), "㎩", 0);

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 333);
            // The unused test runs after truncation, so any raw value from 0 to 9 counts as zero
            // and shows the unused text.
            _alarm_setting[1] = SingleMatchedValue(System.Math.Floor(val * 0.1), 0, Res2Str("unused"), "℃", 0);

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 334);
            _alarm_setting[9] = SingleMatchedValue(System.Math.Floor(val * 0.1), 0, Res2Str("unused"), "℃", 0);

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 335);
            _alarm_setting[2] = SingleMatchedValue(System.Math.Floor(val * 0.1), 0, Res2Str("unused"), "%", 0);

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 336);
            _alarm_setting[10] = SingleMatchedValue(System.Math.Floor(val * 0.1), 0, Res2Str("unused"), "%", 0);

            // The detection delays have no unused marker; zero shows as a zero-second value.
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 337);
            _alarm_setting[16] = string.Format("{0}{1}", val, Res2Str("sec"));

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 338);
            _alarm_setting[17] = string.Format("{0}{1}", val, Res2Str("sec"));

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 339);
            _alarm_setting[18] = string.Format("{0}{1}", val, Res2Str("sec"));

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 340);
            _alarm_setting[19] = string.Format("{0}{1}", val, Res2Str("sec"));

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 341);
            _alarm_setting[20] = string.Format("{0}{1}", val, Res2Str("sec"));

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 342);
            _alarm_setting[21] = string.Format("{0}{1}", val, Res2Str("sec"));

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 343);
            _alarm_setting[22] = string.Format("{0}{1}", val, Res2Str("sec"));

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 344);
            _alarm_setting[23] = string.Format("{0}{1}", val, Res2Str("sec"));

            _filter[0] = SingleMatchedValue(Util.CalAddress.mGetConverterAddrToInt16(data, 345), 0,
                Res2Str("unused"), Res2Str("days"), 0);
            _filter[1] = SingleMatchedValue(Util.CalAddress.mGetConverterAddrToInt16(data, 346), 0,
                Res2Str("unused"), Res2Str("days"), 0);
            _filter[2] = SingleMatchedValue(Util.CalAddress.mGetConverterAddrToInt16(data, 347), 0,
                Res2Str("unused"), Res2Str("days"), 0);

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 350);
            _env[0] = string.Format("{0}%", val);

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 351);
            _env[1] = string.Format("{0}%", val);

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 352);
            _env[2] = string.Format("{0}{1}", val, Res2Str("count"));

            // Bit 0 sets supply-side control and bit 1 exhaust-side control. A set bit means auto,
            // a clear bit manual.
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 353);
            _env[5] = ((val >> 0) & 1) > 0 ? Res2Str("auto") : Res2Str("manual");
            _env[6] = ((val >> 1) & 1) > 0 ? Res2Str("auto") : Res2Str("manual");

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 354);
            _env[3] = string.Format("{0}㎩", val);

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 355);
            _env[4] = string.Format("{0}%", val);

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 356);
            // The species code picks which cage-size register to read: 348 for MOUSE and 349 for
            // RAT, both in thousandths (raw 1250 shows as 1.250). For an unknown code the cage
            // size keeps its previous text.
            switch (val)
            {
                case 0:
                    _model[0] = "MOUSE";
                    _model[1] = string.Format("{0:F3}", Util.CalAddress.mGetConverterAddrToInt16(data, 348) * 0.001);
                    break;
                case 1:
                    _model[0] = "RAT";
                    _model[1] = string.Format("{0:F3}", Util.CalAddress.mGetConverterAddrToInt16(data, 349) * 0.001);
                    break;
                default:
                    _model[0] = "unknown";
                    break;
            }

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 357);
            switch (val)
            {
                case 0:
                    _model[2] = "SINGLE";
                    break;
                case 1:
                    _model[2] = "DUAL";
                    break;
                default:
                    _model[2] = "unknown";
                    break;
            }

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 358);
            _model[3] = string.Format("{0}EA", val);

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 359);
            _filter[3] = string.Format("{0}{1}", val, Res2Str("days"));
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 360);
            _filter[4] = string.Format("{0}{1}", val, Res2Str("days"));
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 361);
            _filter[5] = string.Format("{0}{1}", val, Res2Str("days"));

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 362);
            _sensor[8] = string.Format("{0}ppm", val);
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 363);
            _sensor[9] = string.Format("{0}ppm", val);
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 364);
            _sensor[10] = string.Format("{0}ppm", val);
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 365);
            _sensor[11] = string.Format("{0}ppm", val);

            // The NH₃ alarm limits are read here, away from the other limits, and are not passed
            // through the unused check, so zero shows as 0ppm.
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 366);
            _alarm_setting[4] = string.Format("{0}ppm", val);
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 367);
            _alarm_setting[12] = string.Format("{0}ppm", val);

            // Bit 0 picks the Filter 1 range and bit 1 the Filter 2 range. A set bit means the
            // signed range -500 ~ 500.
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 368);
            _sensor[12] = ((val >> 0) & 1) > 0 ? "-500 ~ 500" : "0 ~ 500";
            _sensor[13] = ((val >> 1) & 1) > 0 ? "-500 ~ 500" : "0 ~ 500";

            // In each pair, the lower address holds the lower limit and goes into the odd _record
            // slot, and the next address holds the upper limit in the even slot.
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 369);
            _record[1] = string.Format("{0:F0}℃", System.Math.Floor(val * 0.1));
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 370);
            _record[0] = string.Format("{0:F0}℃", System.Math.Floor(val * 0.1));

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 371);
            _record[3] = string.Format("{0:F0}%", System.Math.Floor(val * 0.1));
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 372);
            _record[2] = string.Format("{0:F0}%", System.Math.Floor(val * 0.1));

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 373);
            _record[5] = string.Format("{0}ppm", val);
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 374);
            _record[4] = string.Format("{0}ppm", val);

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 375);
            _record[7] = string.Format("{0}ppm", val);
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 376);
            _record[6] = string.Format("{0}ppm", val);

            val = Util.CalAddress.mGetConverterAddrToInt16(data, 377);
            _record[9] = string.Format("{0}㎩", val);
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 378);
            _record[8] = string.Format("{0}㎩", val);

            // An empty name signals that every property changed, so bindings refresh once after
            // the whole block has been decoded.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Returns the marker text when the value equals the marker exactly; otherwise the value
        /// plus its unit. Values compared here are whole numbers or products with 0.1, so the exact
        /// equality holds for the markers used.
        /// </summary>
        private string SingleMatchedValue(double value, double single_match_value
            , string single_match_value_str, string unit, int decimal_count)
        {
            if (value == single_match_value)
                return single_match_value_str;
            else
            {
                // Only a positive count fixes the digits: with 1, the value 3.5 and "m/s" give
                // "3.5m/s". With 0 the value uses default formatting, so fractions are not cut.
                if (decimal_count > 0)
                {
                    string format = string.Format("{{0:F{0}}}{{1}}", decimal_count);
                    return string.Format(format, value, unit);
                }
                else
                    return string.Format("{0}{1}", value, unit);
            }
        }

        /// <summary>
        /// Days run 1 = Sunday to 7 = Saturday. Any other value gives an empty weekday in the clock
        /// text.
        /// </summary>
        private string Value2WeekDay(int value)
        {
            switch (value)
            {
                case 1:
                    return Res2Str("sunday");
                case 2:
                    return Res2Str("monday");
                case 3:
                    return Res2Str("tuesday");
                case 4:
                    return Res2Str("wednesday");
                case 5:
                    return Res2Str("thursday");
                case 6:
                    return Res2Str("friday");
                case 7:
                    return Res2Str("saturday");
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Clears every shown value. Present readings go to NaN rather than 0, so they cannot be
        /// mistaken for real zero readings. The animal room state is left unchanged, and so are the
        /// three filter end-of-life flags.
        /// </summary>
        public void Init()
        {
            _clock = string.Empty;

            for (int i = 0; i < _outputs.Length; i++) {
                _outputs[i] = false;
            }
            for (int i = 0; i < _present.Length; i++) {
                _present[i] = double.NaN;
            }
            for (int i = 0; i < _prop.Length; i++) {
                _prop[i] = string.Empty;
            }
            for (int i = 0; i < _etc.Length; i++) {
                _etc[i] = string.Empty;
            }
            for (int i = 0; i < _sensor_use.Length; i++) {
                _sensor_use[i] = false;
            }
            for (int i = 0; i < _systems.Length; i++) {
                _systems[i] = false;
            }
            for (int i = 0; i < _alarms.Length; i++) {
                _alarms[i] = false;
            }
            for (int i = 0; i < _runtime.Length; i++) {
                _runtime[i] = string.Empty;
            }
            for (int i = 0; i < _sensor_cal.Length; i++) {
                _sensor_cal[i] = string.Empty;
            }
            for (int i = 0; i < _alarm_setting.Length; i++) {
                _alarm_setting[i] = string.Empty;
            }
            for (int i = 0; i < _env.Length; i++) {
                _env[i] = string.Empty;
            }
            for (int i = 0; i < _model.Length; i++) {
                _model[i] = string.Empty;
            }
            for (int i = 0; i < _param.Length; i++) {
                _param[i] = string.Empty;
            }
            for (int i = 0; i < _sensor.Length; i++) {
                _sensor[i] = string.Empty;
            }
            for (int i = 0; i < _cp.Length; i++) {
                _cp[i] = false;
            }
            for (int i = 0; i < _di_sense_delay.Length; i++) {
                _di_sense_delay[i] = string.Empty;
            }
            for (int i = 0; i < _ao.Length; i++) {
                _ao[i] = string.Empty;
            }
            for (int i = 0; i < _ao_cal.Length; i++) {
                _ao_cal[i] = string.Empty;
            }
            for (int i = 0; i < _record.Length; i++) {
                _record[i] = string.Empty;
            }
            for (int i = 0; i < _filter.Length; i++) {
                _filter[i] = string.Empty;
            }

            OnPropertyChanged("");
        }
    }
}
