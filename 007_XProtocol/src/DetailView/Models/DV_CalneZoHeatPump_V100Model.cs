/*
 * Holds the latest monitoring readings, alarm flags and settings of one heat pump unit and fills
 * them from a raw register block. Update reads 16-bit words at fixed offsets from address 0x1000,
 * scales temperatures and pressures by 0.1, splits the alarm and run words into single bits, and
 * formats the setting values into display strings. Init puts the readings back to NaN, empty or
 * false before any data arrives. The property setters only store values and raise nothing, so
 * views learn of changes only through the single notification at the end of Update or Init.
 */
using System;
namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Res2Str and OnPropertyChanged, used below without a qualifier, come through
    /// DetailViewModelBase.
    /// </summary>
    class DV_CalneZoHeatPump_V100Model : DetailViewModelBase
    {
        #region Monitoring Values

        /// <summary>
        /// 外気温度 (out door temp)
        /// </summary>
        private double oaTemp;
        public double OATemp
        {
            get { return this.oaTemp; } 
            set { this.oaTemp = value; } 
        }

        /// <summary>
        /// 吐出温度 (discharge temp)
        /// </summary>
        private double dischargeTemp;
        public double DischargeTemp
        {
            get { return this.dischargeTemp; } 
            set { this.dischargeTemp = value; } 
        }

        /// <summary>
        /// 室温 (indoor temp)
        /// </summary>
        private double indoorTemp;
        public double IndoorTemp
        {
            get { return this.indoorTemp; } 
            set { this.indoorTemp = value; } 
        }

        /// <summary>
        /// 圧縮機温度 (comp temp)
        /// </summary>
        private double compTemp;
        public double CompTemp
        {
            get { return this.compTemp; } 
            set { this.compTemp = value; } 
        }

        /// <summary>
        /// HP
        /// </summary>
        private double hp;
        public double HP
        {
            get { return this.hp; } 
            set { this.hp = value; } 
        }

        /// <summary>
        /// LP
        /// </summary>
        private double lp;
        public double LP
        {
            get { return this.lp; } 
            set { this.lp = value; } 
        }

        /// <summary>
        /// 運転（停止）状態 (system_stop=0,system_run=1)
        /// </summary>
        private bool systemRun;
        /// <summary>
        /// Set from bit 0 of the run word at offset 0x0007, the same bit GetRunMode tests as its
        /// power flag.
        /// </summary>
        public bool System_Run
        {
            get { return this.systemRun; } 
            set { this.systemRun = value; } 
        }

        /// <summary>
        /// 運転モード (関数より　取得)
        /// </summary>
        private string systemRunMode;
        /// <summary>
        /// Holds the resource text that GetRunMode picks from bits 0 to 2 of the run word.
        /// </summary>
        public string System_RunMode
        {
            get { return this.systemRunMode; } 
            set { this.systemRunMode = value; } 
        }

        /// <summary>
        /// 吐出温度異常,false=異常無 true=異常有
        /// </summary>
        private bool alarmDischargeTempSensor;
        public bool Alarm_DischargeTempSensor
        {
            get { return this.alarmDischargeTempSensor; } 
            set { this.alarmDischargeTempSensor = value; } 
        }

        /// <summary>
        /// 室温温度異常,false=異常無 true=異常有
        /// </summary>
        private bool alarmIndoorTempSensor;
        public bool Alarm_IndoorTempSensor
        {
            get { return this.alarmIndoorTempSensor; } 
            set { this.alarmIndoorTempSensor = value; } 
        }

        /// <summary>
        /// 圧縮機温度異常,false=異常無 true=異常有
        /// </summary>
        private bool alarmCompTempSensorOverheat;
        public bool Alarm_CompTempSensorOverheat
        {
            get { return this.alarmCompTempSensorOverheat; } 
            set { this.alarmCompTempSensorOverheat = value; } 
        }

        /// <summary>
        /// 外気温度異常,false=異常無 true=異常有
        /// </summary>
        private bool alarmOATempSensor;
        public bool Alarm_OATempSensor
        {
            get { return this.alarmOATempSensor; } 
            set { this.alarmOATempSensor = value; } 
        }


        /// <summary>
        /// 圧縮機DP異常,false=異常無 true=異常有
        /// </summary>
        private bool alarmCompDP;
        public bool Alarm_CompDP
        {
            get { return this.alarmCompDP; } 
            set { this.alarmCompDP = value; } 
        }

        /// <summary>
        /// 圧縮機油圧異常,false=異常無 true=異常有
        /// </summary>
        private bool alarmCompPress;
        public bool Alarm_CompPress
        {
            get { return this.alarmCompPress; } 
            set { this.alarmCompPress = value; } 
        }

        /// <summary>
        /// 高圧上限異常,false=異常無 true=異常有
        /// </summary>
        private bool alarmHPUpperLimit;
        public bool Alarm_HPUpperLimit
        {
            get { return this.alarmHPUpperLimit; } 
            set { this.alarmHPUpperLimit = value; } 
        }

        /// <summary>
        /// 高圧下限異常,false=異常無 true=異常有
        /// </summary>
        private bool alarmHPLowerLimit;
        public bool Alarm_HPLowerLimit
        {
            get { return this.alarmHPLowerLimit; } 
            set { this.alarmHPLowerLimit = value; } 
        }

        /// <summary>
        /// コントローラ他電源異常,false=異常無 true=異常有
        /// </summary>
        private bool alarmControllerPowerSource;
        public bool Alarm_ControllerPowerSource
        {
            get { return this.alarmControllerPowerSource; } 
            set { this.alarmControllerPowerSource = value; } 
        }

        /// <summary>
        /// 室温設定 (SettingIndoorTemp)
        /// </summary>
        private double settingIndoorTemp;
        public double Setting_IndoorTemp
        {
            get { return this.settingIndoorTemp; } 
            set { this.settingIndoorTemp = value; } 
        }

        /// <summary>
        /// DB時間 (SettingDBTime)
        /// </summary>
        private string settingDBTime;
        public string Setting_DBTime
        {
            get { return this.settingDBTime; } 
            set { this.settingDBTime = value; } 
        }

        /// <summary>
        /// DB幅 (SettingDBand)
        /// </summary>
        private string settingDBand;
        public string Setting_DBand
        {
            get { return this.settingDBand; } 
            set { this.settingDBand = value; } 
        }

        /// <summary>
        /// 室外機ファン運転設定 (SettingFanRun)
        /// </summary>
        private string settingFanRun;
        public string Setting_FanRun
        {
            get { return this.settingFanRun; } 
            set { this.settingFanRun = value; } 
        }

        /// <summary>
        /// 上昇ポンプアップ最大油圧設定 (SettingMaxPress)
        /// </summary>
        private string settingMaxPress;
        public string Setting_MaxPress
        {
            get { return this.settingMaxPress; } 
            set { this.settingMaxPress = value; } 
        }

        /// <summary>
        /// 上昇ポンプアップ最大目標差圧設定 (SettingMinPress)
        /// </summary>
        private string settingMinPress;
        public string Setting_MinPress
        {
            get { return this.settingMinPress; } 
            set { this.settingMinPress = value; } 
        }

        /// <summary>
        /// ファン時間 (SettingFanTime)
        /// </summary>
        private string settingFanTime;
        public string Setting_FanTime
        {
            get { return this.settingFanTime; } 
            set { this.settingFanTime = value; } 
        }

        /// <summary>
        /// LP/HPセンサ設定 (SettingLHPress)
        /// </summary>
        private string settingLHPress;
        public string Setting_LHPress
        {
            get { return this.settingLHPress; } 
            set { this.settingLHPress = value; } 
        }

        /// <summary>
        /// 外気温度　7F判定
        /// </summary>
        private bool is7FOATemp;
        /// <summary>
        /// Each IS_7F flag is true only when the raw word for its reading equals 32767; the scaled
        /// value is still stored next to it, so a flagged OATemp reads 3276.7.
        /// </summary>
        public bool IS_7F_OATemp 
        { 
            get { return this.is7FOATemp; } 
            set { this.is7FOATemp = value; } 
        }
        /// <summary>
        /// 吐出温度 7F判定
        /// </summary>
        private bool is7FDischargeTemp;
        public bool IS_7F_DischargeTemp 
        {
            get { return this.is7FDischargeTemp; } 
            set { this.is7FDischargeTemp = value; } 
        }
        /// <summary>
        /// 室温温度　7F判定
        /// </summary>
        private bool is7FIndoorTemp;
        public bool IS_7F_IndoorTemp 
        {
            get { return this.is7FIndoorTemp; } 
            set { this.is7FIndoorTemp = value; } 
        }
        /// <summary>
        /// HP 7F判定
        /// </summary>
        private bool is7FHP;
        public bool IS_7F_HP 
        {
            get { return this.is7FHP; } 
            set { this.is7FHP = value; } 
        }
        /// <summary>
        /// LP 7F判定
        /// </summary>
        private bool is7FLP;
        public bool IS_7F_LP 
        {
            get { return this.is7FLP; } 
            set { this.is7FLP = value; } 
        }

        #endregion

        /// <summary>
        /// Decodes one register block into every field in a fixed order of offsets, then notifies
        /// once; the helper is always given the address as 0x1000 plus an offset, together with
        /// 0x1000 as the block start.
        /// </summary>
        public void Update(Byte[] data)
        {

            // A null or empty block returns at once, leaving the previous values in place and
            // raising no notification.
            if (data == null) return;
            if (data.Length == 0) return;

            // mt_Conv_32 carries signed readings and mt_Conv_32U the words that are tested bit by
            // bit; both are reused for several offsets in turn.
            int mt_Conv_32 = 0;
            int mt_Conv_32U = 0;

            // The signed read lets temperatures go below zero: a raw 235 gives 23.5 and a raw -50
            // gives -5.0.
            mt_Conv_32 = Util.CalAddress.mGetConverterAddrToInt16(data, ( UInt16 )(0x1000 + 0x0000), ( UInt16 )0x1000);
                // The flag is taken from the raw integer before scaling, because Check7FData
                // compares against an exact whole number.
                IS_7F_OATemp = Check7FData(mt_Conv_32);
            OATemp = mt_Conv_32 * 0.1;
            mt_Conv_32 = Util.CalAddress.mGetConverterAddrToInt16(data, ( UInt16 )(0x1000 + 0x0001), ( UInt16 )0x1000);
                IS_7F_DischargeTemp = Check7FData(mt_Conv_32);
            DischargeTemp = mt_Conv_32 * 0.1;
            mt_Conv_32 = Util.CalAddress.mGetConverterAddrToInt16(data, ( UInt16 )(0x1000 + 0x0002), ( UInt16 )0x1000);
                IS_7F_IndoorTemp= Check7FData(mt_Conv_32);
            IndoorTemp = mt_Conv_32 * 0.1;
            // Read and scaled in one step with no flag kept; a raw 450 gives 45.0.
            CompTemp = Util.CalAddress.mGetConverterAddrToInt16(data, ( UInt16 )(0x1000 + 0x0003), ( UInt16 )0x1000) * 0.1;
            mt_Conv_32 = Util.CalAddress.mGetConverterAddrToInt16(data, ( UInt16 )(0x1000 + 0x0004), ( UInt16 )0x1000);
                IS_7F_HP = Check7FData(mt_Conv_32);
            HP = mt_Conv_32 * 0.1;
            mt_Conv_32 = Util.CalAddress.mGetConverterAddrToInt16(data, (UInt16)(0x1000 + 0x0005), (UInt16)0x1000);
                IS_7F_LP = Check7FData(mt_Conv_32);
            LP = mt_Conv_32* 0.1;

            // Each alarm is one bit of this word, bits 1 to 9 in order; for example 0x0006 has
            // bits 1 and 2 set, so only the discharge and indoor sensor alarms become true.
            mt_Conv_32U = Util.CalAddress.mGetConverterAddrToUInt16(data, (UInt16)(0x1000 + 0x0006), (UInt16)0x1000);
            Alarm_DischargeTempSensor = ((( mt_Conv_32U >>  1) & 0x0001 ) > 0);
            Alarm_IndoorTempSensor = ((( mt_Conv_32U >>  2) & 0x0001 ) > 0);
            Alarm_CompTempSensorOverheat = ((( mt_Conv_32U >>  3) & 0x0001 ) > 0);
            Alarm_OATempSensor = ((( mt_Conv_32U >>  4) & 0x0001 ) > 0);
            Alarm_CompDP = ((( mt_Conv_32U >>  5) & 0x0001 ) > 0);
            Alarm_CompPress = ((( mt_Conv_32U >>  6) & 0x0001 ) > 0);
            Alarm_HPUpperLimit = ((( mt_Conv_32U >>  7) & 0x0001 ) > 0);
            Alarm_HPLowerLimit = ((( mt_Conv_32U >>  8) & 0x0001 ) > 0);
            Alarm_ControllerPowerSource = ((( mt_Conv_32U >>  9) & 0x0001 ) > 0);

            // The run word feeds both System_Run and GetRunMode; 0x0003 gives System_Run true and
            // the auto_run text, 0x0004 gives false and the air_blow text.
            mt_Conv_32U = Util.CalAddress.mGetConverterAddrToUInt16(data, (UInt16)(0x1000 + 0x0007), (UInt16)0x1000);
            System_Run = (( mt_Conv_32U & 0x0001 ) > 0);
            System_RunMode = GetRunMode(mt_Conv_32U);

            // Scaled like the readings, so a raw 250 gives 25.0.
            Setting_IndoorTemp = Util.CalAddress.mGetConverterAddrToInt16(data, (UInt16)(0x1000 + 0x0009), (UInt16)0x1000) * 0.1;
            // The unscaled count is followed directly by the minute text with no space, so a raw 5
            // shows as 5 and then that text.
            Setting_DBTime = string.Format("{0}{1}", Util.CalAddress.mGetConverterAddrToInt16(data, (UInt16)(0x1000 + 0x000a), (UInt16)0x1000), Res2Str("minute"));
            // F1 keeps one decimal place, so a raw 15 becomes 1.5℃.
            Setting_DBand = string.Format("{0:F1}℃", Util.CalAddress.mGetConverterAddrToInt16(data, (UInt16)(0x1000 + 0x000b), (UInt16)0x1000) * 0.1);

            mt_Conv_32 = Util.CalAddress.mGetConverterAddrToInt16(data, (UInt16)(0x1000 + 0x000c), (UInt16)0x1000);
            // Only 0 and 1 map to resource texts; any other value stores the literal unknown,
            // which is not passed through Res2Str.
            if( mt_Conv_32 == 0 ) Setting_FanRun = Res2Str("stop2");
            else if (mt_Conv_32 == 1) Setting_FanRun = Res2Str("operation");
            else Setting_FanRun = "unknown";
            // A raw 35 becomes 3.5㎏f/㎠; Setting_MinPress on the next line is built the same way
            // from offset 0x000e.
            Setting_MaxPress = string.Format("{0:F1}㎏f/㎠", Util.CalAddress.mGetConverterAddrToInt16(data, (UInt16)(0x1000 + 0x000d), (UInt16)0x1000) * 0.1);
            Setting_MinPress = string.Format("{0:F1}㎏f/㎠", Util.CalAddress.mGetConverterAddrToInt16(data, (UInt16)(0x1000 + 0x000e), (UInt16)0x1000) * 0.1);

            // Offset 0x0010 holds a count shown with the seconds text appended, so a raw 30 shows
            // as 30 and then that text.
            Setting_FanTime = string.Format("{0}{1}", Util.CalAddress.mGetConverterAddrToInt16(data, (UInt16)(0x1000 + 0x0010), (UInt16)0x1000), Res2Str("sec"));
            mt_Conv_32 = Util.CalAddress.mGetConverterAddrToInt16(data, (UInt16)(0x1000 + 0x0011), (UInt16)0x1000);
            // Same two-value mapping as Setting_FanRun, with 0 picking the LP sensor text and 1
            // the HP sensor text.
            if( mt_Conv_32 == 0 ) Setting_LHPress = Res2Str("lp_sensor");
            else if( mt_Conv_32 == 1 ) Setting_LHPress = Res2Str("hp_sensor");
            else Setting_LHPress = "unknown";

            // Raised once after every field has been written, so a view refreshes against one
            // complete block instead of a half-updated one.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Bit 0 chooses which other bit matters: with bit 0 set, bit 1 picks auto over cooling and
        /// bit 2 is ignored; with bit 0 clear, bit 2 picks air blow over stop and bit 1 is ignored.
        /// So 0x0001 gives cooling_run and 0x0000 gives stop_operation.
        /// </summary>
        private string GetRunMode( int value )
        {
            bool power = ( value & 0x1 ) > 0;
            if( power )
            {
                bool mode = ( value & 0x2 ) > 0;
                if( mode )
                {
                    return( Res2Str("auto_run"));
                }
                else
                {
                    return( Res2Str("cooling_run"));
                }
            }
            else
            {
                bool mode = ( value & 0x4 )>0;
                if( mode )
                {
                    return( Res2Str("air_blow"));
                }
                else
                {
                    return( Res2Str("stop_operation"));
                }
            }
        }

        /// <summary>
        /// Resets the readings, alarms, settings and flags to a no-data state and notifies once, so
        /// a view shows blanks until the first Update.
        /// </summary>
        public void Init()
        {
            // NaN marks a reading as not yet received, which a real scaled value can never be.
            OATemp = Double.NaN;
            DischargeTemp = Double.NaN;
            IndoorTemp = Double.NaN;
            CompTemp = Double.NaN;
            HP = Double.NaN;
            LP = Double.NaN;
            // All alarms and System_Run start as false, the same as a word with no bits set.
            System_Run = false;
            Alarm_DischargeTempSensor = false;
            Alarm_IndoorTempSensor = false;
            Alarm_CompTempSensorOverheat = false;
            Alarm_OATempSensor = false;
            Alarm_CompDP = false;
            Alarm_CompPress = false;
            Alarm_HPUpperLimit = false;
            Alarm_HPLowerLimit = false;
            Alarm_ControllerPowerSource = false;
            Setting_IndoorTemp = Double.NaN;
            // Setting texts start empty, as they are only built from a received block.
            Setting_DBTime = string.Empty;
            Setting_DBand = string.Empty;
            Setting_FanRun = string.Empty;
            Setting_MaxPress = string.Empty;
            Setting_MinPress = string.Empty;
            Setting_FanTime = string.Empty;
            Setting_LHPress = string.Empty;
            // The 7F flags start false, since no raw word has been seen yet.
            IS_7F_OATemp = false;
            IS_7F_DischargeTemp = false;
            IS_7F_IndoorTemp = false;
            IS_7F_HP = false;
            IS_7F_LP = false;
            // As in Update, the setters raise nothing themselves, so this one call is what tells
            // bound views about the reset.
            OnPropertyChanged("");
        }

        /// <summary>
        /// True only for an exact 32767, which is 0x7FFF and the largest Int16 value; every other
        /// value, including any negative one, gives false.
        /// </summary>
        public bool Check7FData(int data)
        {
            return (data == 32767) ? true : false;
        }
    }
}
