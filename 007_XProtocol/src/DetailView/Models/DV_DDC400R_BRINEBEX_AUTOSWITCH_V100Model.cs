/*
 * Turns a raw byte buffer from a controller with two units into display values for a detail view.
 * Update reads fixed addresses from the buffer, maps run-mode codes to Korean labels, adds unit
 * suffixes to settings and counters, and splits status words into bit flags. It then raises one
 * change notification. Init blanks the same properties. The property setters only store values, so
 * callers see changes only through the notification at the end of Update or Init.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    internal class DV_DDC400R_BRINEBEX_AUTOSWITCH_V100Model : DetailViewModelBase
    {
        /// <summary>
        /// Backing fields hold text that is already formatted for display, units included, so
        /// bindings show it as it is.
        /// </summary>
        private string setRunMode, setCutTime, setLowerRun, setAlarmDelay, setReturnPower, runtime1;
        private string runtime2, alarmCnt1, alarmCnt2, etcReturn, etcSwitchingDay, etcSwitchingHour, etcSwitchingTime;
        private bool systemRun, systemRun1, systemRun2;
        private string systemRun1Text, systemRun2Text;
        private bool alarm1, alarm2, outputAlarm1, outputAlarm2, outputRun1, outputRun2;

        public string Set_RunMode { get => setRunMode; set => setRunMode = value; }
        public string Set_CutTime { get => setCutTime; set => setCutTime = value; }
        public string Set_LowerRun { get => setLowerRun; set => setLowerRun = value; }
        public string Set_AlarmDelay { get => setAlarmDelay; set => setAlarmDelay = value; }
        public string Set_ReturnPower { get => setReturnPower; set => setReturnPower = value; }
        public string Runtime_1 { get => runtime1; set => runtime1 = value; }
        public string Runtime_2 { get => runtime2; set => runtime2 = value; }
        public string AlarmCnt_1 { get => alarmCnt1; set => alarmCnt1 = value; }
        public string AlarmCnt_2 { get => alarmCnt2; set => alarmCnt2 = value; }
        public string ETC_Return { get => etcReturn; set => etcReturn = value; }
        public string ETC_Switching_Day { get => etcSwitchingDay; set => etcSwitchingDay = value; }
        public string ETC_Switching_Hour { get => etcSwitchingHour; set => etcSwitchingHour = value; }
        public string ETC_Switching_Time { get => etcSwitchingTime; set => etcSwitchingTime = value; }

        public bool System_Run { get => systemRun; set => systemRun = value; }
        public bool System_Run1 { get => systemRun1; set => systemRun1 = value; }
        public bool System_Run2 { get => systemRun2; set => systemRun2 = value; }

        /// <summary>
        /// Labels derived from System_Run1 and System_Run2 in Update: "운전" when running, "정지" when
        /// stopped.
        /// </summary>
        public string strSystem_Run1 { get => systemRun1Text; set => systemRun1Text = value; }
        public string strSystem_Run2 { get => systemRun2Text; set => systemRun2Text = value; }

        public bool Alarm_1 { get => alarm1; set => alarm1 = value; }
        public bool Alarm_2 { get => alarm2; set => alarm2 = value; }

        public bool Output_Alarm1 { get => outputAlarm1; set => outputAlarm1 = value; }
        public bool Output_Alarm2 { get => outputAlarm2; set => outputAlarm2 = value; }
        public bool Output_Run1 { get => outputRun1; set => outputRun1 = value; }
        public bool Output_Run2 { get => outputRun2; set => outputRun2 = value; }




        /// <summary>
        /// Fills the properties from one buffer. Each value comes from
        /// CalAddress.mGetConverterAddrToInt16 at a fixed address, so the buffer layout must match
        /// the addresses used below.
        /// </summary>
        public void Update(byte[] data)
        {
            // A null or empty buffer leaves all properties and the view untouched, and no
            // notification is raised.
            if (data == null) return;
            if (data.Length == 0) return;

            int idx = 0;

            // Codes 0 to 4 map to unit 1, unit 2, simultaneous, manual input and switchover. Any
            // other code leaves Set_RunMode at its previous value.
            idx = CalAddress.mGetConverterAddrToInt16(data, 207);
            if (idx == 0) Set_RunMode = "1호기";
            else if (idx == 1) Set_RunMode = "2호기";
            else if (idx == 2) Set_RunMode = "동시운전";
            else if (idx == 3) Set_RunMode = "수동입력";
            else if (idx == 4) Set_RunMode = "절체운전";

            // Zero means the cut time is not used. Otherwise the count gets the day suffix, so 7
            // becomes "7일".
            idx = CalAddress.mGetConverterAddrToInt16(data, 208);
            if (idx == 0) Set_CutTime = "사용안함";
            else Set_CutTime = string.Format("{0}일", idx);

            // Lower run and alarm delay are shown as plain counts with minute and second suffixes,
            // zero included, unlike the cut time.
            idx = CalAddress.mGetConverterAddrToInt16(data, 209);
            Set_LowerRun = string.Format("{0}분", idx);

            idx = CalAddress.mGetConverterAddrToInt16(data, 210);
            Set_AlarmDelay = string.Format("{0}초", idx);

            idx = CalAddress.mGetConverterAddrToInt16(data, 211);
            // Follows the same zero-means-unused rule as the cut time, with a seconds suffix.
            if (idx == 0) Set_ReturnPower = "사용안함";
            else Set_ReturnPower = string.Format("{0}초", idx);

            idx = CalAddress.mGetConverterAddrToInt16(data, 212);
            Runtime_1 = string.Format("{0}시간", idx);

            idx = CalAddress.mGetConverterAddrToInt16(data, 213);
            Runtime_2 = string.Format("{0}시간", idx);

            idx = CalAddress.mGetConverterAddrToInt16(data, 214);
            AlarmCnt_1 = string.Format("{0}회", idx);

            idx = CalAddress.mGetConverterAddrToInt16(data, 215);
            AlarmCnt_2 = string.Format("{0}회", idx);


            idx = CalAddress.mGetConverterAddrToInt16(data, 223);
            ETC_Return = string.Format("{0}초", idx);

            idx = CalAddress.mGetConverterAddrToInt16(data, 224);
            ETC_Switching_Day = string.Format("{0}일", idx);

            idx = CalAddress.mGetConverterAddrToInt16(data, 225);
            ETC_Switching_Hour = string.Format("{0}시간", idx);

            // Built from the two strings just set, so it must come after them. Day 3 and hour 12
            // give "3일 12시간".
            this.ETC_Switching_Time = this.ETC_Switching_Day + " " + this.ETC_Switching_Hour;


            // Bit 0 is the overall run flag, and bits 1 and 2 are the two units. A value of 5
            // (binary 101) sets System_Run and System_Run2 and clears System_Run1, which yields
            // "정지" for unit 1 and "운전" for unit 2.
            idx = CalAddress.mGetConverterAddrToInt16(data, 227);
            System_Run = (idx & 1) > 0;
            System_Run1 = ((idx >> 1) & 1) > 0;
            System_Run2 = ((idx >> 2) & 1) > 0;
            if (System_Run1) strSystem_Run1 = "운전";
            else strSystem_Run1 = "정지";
            if (System_Run2) strSystem_Run2 = "운전";
            else strSystem_Run2 = "정지";


            // Only bits 0 and 1 are read, one alarm flag per unit. Higher bits are ignored.
            idx = CalAddress.mGetConverterAddrToInt16(data, 228);
            Alarm_1 = (idx & 1) > 0;
            Alarm_2 = ((idx >> 1) & 1) > 0;


            // Bits 0 to 3 are alarm output 1, alarm output 2, run output 1 and run output 2. A
            // value of 10 (binary 1010) sets only Output_Alarm2 and Output_Run2.
            idx = CalAddress.mGetConverterAddrToInt16(data, 230);
            Output_Alarm1 = (idx & 1) > 0;
            Output_Alarm2 = ((idx >> 1) & 1) > 0;
            Output_Run1 = ((idx >> 2) & 1) > 0;
            Output_Run2 = ((idx >> 3) & 1) > 0;

            // One notification comes after all assignments, since the setters raise none
            // themselves.
            this.OnPropertyChanged("");
        }

        /// <summary>
        /// Resets properties to empty text and false flags and notifies once, so the view shows
        /// blanks until the next Update.
        /// </summary>
        public void Init()
        {
            Set_RunMode = string.Empty;
            Set_CutTime = string.Empty;
            Set_LowerRun = string.Empty;
            Set_AlarmDelay = string.Empty;
            Set_ReturnPower = string.Empty;

            Runtime_1 = string.Empty;
            Runtime_2 = string.Empty;

            AlarmCnt_1 = string.Empty;
            AlarmCnt_2 = string.Empty;

            ETC_Return = string.Empty;
            ETC_Switching_Day = string.Empty;
            ETC_Switching_Hour = string.Empty;

            System_Run = false;
            System_Run1 = false;
            System_Run2 = false;

            Alarm_1 = false;
            Alarm_2 = false;

            Output_Alarm1 = false;
            Output_Alarm2 = false;
            Output_Run1 = false;
            Output_Run2 = false;

            this.OnPropertyChanged("");
        }




    }
}
