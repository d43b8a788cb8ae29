/*
 * Holds the readings, alarm flags, run flags and sensor settings shown by one detail view, and
 * fills them from a raw byte buffer. Update reads fixed addresses through the CalAddress
 * converters, divides most single-word readings by ten, unpacks alarm and use flags from bits, and
 * turns calibration and range values into strings with units appended. It then raises one change
 * notification for the whole object. Init puts the properties back to NaN, 0, false or empty and
 * notifies the same way.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using XLanguage;
using Util;


namespace XProtocol.DetailView.Models
{
    public class DV_SRQ_ILL_TRANSMITTER_V110Model : DetailViewModelBase
    {
        /// <summary>
        /// PT1, PT2, NTC, Temp and Humi are stored already divided by ten from their raw words,
        /// while ILL and SRQ keep their raw integer values.
        /// </summary>
        private double mPT1;
        private double mPT2;
        private double mNTC;
        private int mILL;
        private int mSRQ;
        private double mTemp;
        private double mHumi;
        // Alarms
        private bool mAlarm_PT1;
        /// <summary>
        /// Each alarm flag mirrors one bit, 0 through 7, of a single status word that Update
        /// decodes in one pass.
        /// </summary>
        private bool mAlarm_PT2;
        private bool mAlarm_NTC;
        private bool mAlarm_ILL;
        private bool mAlarm_SRQ;
        private bool mAlarm_INT_NTC;
        private bool mAlarm_CP_01_Comm;
        private bool mAlarm_CP_01;
        // System
        private bool mSystem_Run;
        /// <summary>
        /// Only Init writes these two flags in this class; Update leaves them as they were.
        /// </summary>
        private bool mSystem_Run_Status;
        // Sensing Info
        private bool mSensor_PT1_Use;
        private bool mSensor_PT2_Use;
        private bool mSensor_NTC_Use;
        private bool mSensor_ILL_Use;
        private bool mSensor_SRQ_Use;
        /// <summary>
        /// Calibration and range values are kept as display strings with units appended, not as
        /// numbers, so code that needs the number must parse it back out of the text.
        /// </summary>
        private string mSensor_PT1_Cal;
        private string mSensor_PT2_Cal;
        private string mSensor_NTC_Cal;
        private string mSensor_ILL_Cal;
        private string mSensor_SRQ_Cal;
        private string mSensor_ILL_Min;
        private string mSensor_ILL_Max;
        private string mSensor_SRQ_Min;
        private string mSensor_SRQ_Max;
        // T/H Sensing Info
        private bool mSensor_TH_Use;
        private string mSensor_Temp_Cal;
        private string mSensor_Humi_Cal;

        // MONITORING.
        public double PT1  
        {
            // These properties assign their backing field without raising a change notification
            // themselves; views learn of new values only from the single notification at the end
            // of Update or Init.
            get => mPT1;
            set => mPT1 = value;
        }
        public double PT2  
        {
            get => mPT2;
            set => mPT2 = value;
        }
        public double NTC  
        {
            get => mNTC;
            set => mNTC = value;
        }
        public int ILL
        {
            get => mILL;
            set => mILL = value;
        }
        public int SRQ
        {
            get => mSRQ;
            set => mSRQ = value;
        }
        public double Temp
        {
            get => mTemp;
            set => mTemp = value;
        }
        public double Humi
        {
            get => mHumi;
            set => mHumi = value;
        }
        // Alarm.

        public bool Alarm_PT1
        {
            get => mAlarm_PT1;
            set => mAlarm_PT1 = value;
        }
        public bool Alarm_PT2
        {
            get => mAlarm_PT2;
            set => mAlarm_PT2 = value;
        }
        public bool Alarm_NTC
        {
            get => mAlarm_NTC;
            set => mAlarm_NTC = value;
        }
        public bool Alarm_ILL
        {
            get => mAlarm_ILL;
            set => mAlarm_ILL = value;
        }
        public bool Alarm_SRQ
        {
            get => mAlarm_SRQ;
            set => mAlarm_SRQ = value;
        }
        public bool Alarm_INT_NTC
        {
            get => mAlarm_INT_NTC;
            set => mAlarm_INT_NTC = value;
        }
        public bool Alarm_CP_01_Comm
        {
            get => mAlarm_CP_01_Comm;
            set => mAlarm_CP_01_Comm = value;
        }
        public bool Alarm_CP_01
        {
            get => mAlarm_CP_01;
            set => mAlarm_CP_01 = value;
        }

        // System Operation.
        public bool System_Run
        {
            get => mSystem_Run;
            set => mSystem_Run = value;
        }
        public bool System_Run_Status
        {
            get => mSystem_Run_Status;
            set => mSystem_Run_Status = value;
        }
        // Sensing info.
        public bool Sensor_PT1_Use
        {
            get => mSensor_PT1_Use;
            set => mSensor_PT1_Use = value;
        }
        public bool Sensor_PT2_Use
        {
            get => mSensor_PT2_Use;
            set => mSensor_PT2_Use = value;
        }
        public bool Sensor_NTC_Use
        {
            get => mSensor_NTC_Use;
            set => mSensor_NTC_Use = value;
        }
        public bool Sensor_ILL_Use
        {
            get => mSensor_ILL_Use;
            set => mSensor_ILL_Use = value;
        }
        public bool Sensor_SRQ_Use
        {
            get => mSensor_SRQ_Use;
            set => mSensor_SRQ_Use = value;
        }
        public string Sensor_PT1_Cal
        {
            get => mSensor_PT1_Cal;
            set => mSensor_PT1_Cal = value;
        }
        public string Sensor_PT2_Cal
        {
            get => mSensor_PT2_Cal;
            set => mSensor_PT2_Cal = value;
        }
        public string Sensor_NTC_Cal
        {
            get => mSensor_NTC_Cal;
            set => mSensor_NTC_Cal = value;
        }
        public string Sensor_ILL_Cal
        {
            get => mSensor_ILL_Cal;
            set => mSensor_ILL_Cal = value;
        }
        public string Sensor_SRQ_Cal
        {
            get => mSensor_SRQ_Cal;
            set => mSensor_SRQ_Cal = value;
        }
        public string Sensor_ILL_Min
        {
            get => mSensor_ILL_Min;
            set => mSensor_ILL_Min = value;
        }
        public string Sensor_ILL_Max
        {
            get => mSensor_ILL_Max;
            set => mSensor_ILL_Max = value;
        }
        public string Sensor_SRQ_Min
        {
            get => mSensor_SRQ_Min;
            set => mSensor_SRQ_Min = value;
        }
        public string Sensor_SRQ_Max
        {
            get => mSensor_SRQ_Max;
            set => mSensor_SRQ_Max = value;
        }

        public bool Sensor_TH_Use
        {
            get => mSensor_TH_Use;
            set => mSensor_TH_Use = value;
        }

        public string Sensor_Temp_Cal
        {
            get => mSensor_Temp_Cal;
            set => mSensor_Temp_Cal = value;
        }
        public string Sensor_Humi_Cal
        {
            get => mSensor_Humi_Cal;
            set => mSensor_Humi_Cal = value;
        }
        public void Update(byte[] data)
        {
            // A null or empty buffer returns before anything is touched, so the previous values
            // stay and no notification is raised.
            if (data == null) return;
            if (data.Length == 0) return;

            int tmp_data = 0;
            // PT #1.
            tmp_data = CalAddress.mGetConverterAddrToInt16(data, 209);
            // Raw words are in tenths, so a raw 253 becomes 25.3 here.
            PT1 = (double)tmp_data * 0.1;
            // PT #2.
            tmp_data = CalAddress.mGetConverterAddrToInt16(data, 210);
            PT2 = (double)tmp_data * 0.1;
            // NTC.
            tmp_data = CalAddress.mGetConverterAddrToInt16(data, 211);
            NTC = (double)tmp_data * 0.1;
            // Illumination.
            ILL = CalAddress.mGetConverterAddrToInt32CDAB(data, 200, 217);
            // Shortwave radiation.
            SRQ = CalAddress.mGetConverterAddrToInt16(data, 219);
            // Temperature.
            tmp_data = CalAddress.mGetConverterAddrToInt16(data, 223);
            Temp = (double)tmp_data * 0.1;
            // Relative humidity. %.
            tmp_data = CalAddress.mGetConverterAddrToInt16(data, 224);
            Humi = (double)tmp_data * 0.1;

            // Alarms.
            tmp_data = CalAddress.mGetConverterAddrToInt16(data, 241);

            // With a status word of 0x05, bits 0 and 2 are set, so Alarm_PT1 and Alarm_NTC become
            // true and the other six become false; bits above 7 are not examined.
            Alarm_PT1 = ((tmp_data >> 0) & 0x01) > 0 ? true : false;
            Alarm_PT2 = ((tmp_data >> 1) & 0x01) > 0 ? true : false;
            Alarm_NTC = ((tmp_data >> 2) & 0x01) > 0 ? true : false;
            Alarm_ILL = ((tmp_data >> 3) & 0x01) > 0 ? true : false;
            Alarm_SRQ = ((tmp_data >> 4) & 0x01) > 0 ? true : false;
            Alarm_INT_NTC = ((tmp_data >> 5) & 0x01) > 0 ? true : false;
            Alarm_CP_01_Comm = ((tmp_data >> 6) & 0x01) > 0 ? true : false;
            Alarm_CP_01 = ((tmp_data >> 7) & 0x01) > 0 ? true : false;

            // Sensing info.
            tmp_data = CalAddress.mGetConverterAddrToInt16(data, 275);
            // Each sensor's use flag comes from bit 0 of its own word, so the other bits in those
            // words are ignored.
            Sensor_PT1_Use = ((tmp_data >> 0) & 0x01) > 0 ? true : false;

            tmp_data = CalAddress.mGetConverterAddrToInt16(data, 276);
            Sensor_PT2_Use = ((tmp_data >> 0) & 0x01) > 0 ? true : false;

            tmp_data = CalAddress.mGetConverterAddrToInt16(data, 277);
            Sensor_NTC_Use = ((tmp_data >> 0) & 0x01) > 0 ? true : false;

            tmp_data = CalAddress.mGetConverterAddrToInt16(data, 278);
            Sensor_ILL_Use = ((tmp_data >> 0) & 0x01) > 0 ? true : false;

            tmp_data = CalAddress.mGetConverterAddrToInt16(data, 279);
            Sensor_SRQ_Use = ((tmp_data >> 0) & 0x01) > 0 ? true : false;

            // The T/H use word at 294 is read out of address order, before the calibration words
            // from 281. Each read stands on its own, so the order of these statements does not
            // change the result.
            tmp_data = CalAddress.mGetConverterAddrToInt16(data, 294);
            Sensor_TH_Use = ((tmp_data >> 0) & 0x01) > 0 ? true : false;

            tmp_data = CalAddress.mGetConverterAddrToInt16(data, 281);
            // A raw -12 formats as "-1.2℃". string.Format uses the current culture, so the decimal
            // separator can differ between machines.
            Sensor_PT1_Cal = string.Format("{0:F1}℃", (double)tmp_data * 0.1);

            tmp_data = CalAddress.mGetConverterAddrToInt16(data, 282);
            Sensor_PT2_Cal = string.Format("{0:F1}℃", (double)tmp_data * 0.1);

            tmp_data = CalAddress.mGetConverterAddrToInt16(data, 283);
            Sensor_NTC_Cal = string.Format("{0:F1}℃", (double)tmp_data * 0.1);

            tmp_data = CalAddress.mGetConverterAddrToInt16(data, 284);
            // The illumination calibration is shown as the raw integer with no scaling, so 150
            // becomes "150lux".
            Sensor_ILL_Cal = string.Format("{0}lux", tmp_data);

            tmp_data = CalAddress.mGetConverterAddrToInt16(data, 285);
            Sensor_SRQ_Cal = string.Format("{0}W/㎡", tmp_data);

            // 287 ~ 2 ==> 0:LOW WORD, 2:HIGH WORD.
            tmp_data = CalAddress.mGetConverterAddrToInt32CDAB(data, 200, 287);
            // The two-word limit is held in the same int as the single-word values and is
            // formatted without scaling.
            Sensor_ILL_Min = string.Format("{0}lux", tmp_data);

            // 289 ~ 2. ==> 0:LOW WORD, 2:HIGH WORD.
            tmp_data = CalAddress.mGetConverterAddrToInt32CDAB(data, 200, 289);
            Sensor_ILL_Max = string.Format("{0}lux", tmp_data);

            tmp_data = CalAddress.mGetConverterAddrToInt16(data, 291);
            // The SRQ limits are single words, unlike the two-word illumination limits above.
            Sensor_SRQ_Min = string.Format("{0}W/㎡", tmp_data);

            tmp_data = CalAddress.mGetConverterAddrToInt16(data, 292);
            Sensor_SRQ_Max = string.Format("{0}W/㎡", tmp_data);

            tmp_data = CalAddress.mGetConverterAddrToInt16(data, 295);
            Sensor_Temp_Cal = string.Format("{0:F1}℃", (double)tmp_data*0.1);

            tmp_data = CalAddress.mGetConverterAddrToInt16(data, 296);
            // Humidity calibration uses the same tenths scaling as the temperatures but takes a
            // percent suffix.
            Sensor_Humi_Cal = string.Format("{0:F1}%", (double)tmp_data * 0.1);

            // One notification with an empty property name is raised after all fields are written.
            // Under the INotifyPropertyChanged convention an empty name tells bindings that every
            // property may have changed, so they refresh together rather than seeing a
            // half-updated state.
            OnPropertyChanged("");
        }
        public void Init()
        {
            // The doubles reset to NaN, while ILL and SRQ, being int, can only fall back to 0, so
            // a displayed 0 for those does not by itself show that a reading arrived.
            PT1 = Double.NaN;
            PT2 = Double.NaN;
            NTC = Double.NaN;
            ILL = 0;
            SRQ = 0;
            Temp = Double.NaN;
            Humi = Double.NaN;

            Alarm_PT1 = false;
            Alarm_PT2 = false;
            Alarm_NTC = false;
            Alarm_ILL = false;
            Alarm_SRQ = false;
            Alarm_INT_NTC = false;
            Alarm_CP_01_Comm = false;
            Alarm_CP_01 = false;

            System_Run = false;
            System_Run_Status = false;

            // Sensing info.
            Sensor_PT1_Use = false;
            Sensor_PT2_Use = false;
            Sensor_NTC_Use = false;
            Sensor_ILL_Use = false;
            Sensor_SRQ_Use = false;

            // Calibration and range strings reset to empty rather than null, so bindings show
            // blank text until Update formats new values.
            Sensor_PT1_Cal = string.Empty;

            Sensor_PT2_Cal = string.Empty;

            Sensor_NTC_Cal = string.Empty;

            Sensor_ILL_Cal = string.Empty;

            Sensor_SRQ_Cal = string.Empty;

            Sensor_ILL_Min = string.Empty;

            Sensor_ILL_Max = string.Empty;

            Sensor_SRQ_Min = string.Empty;

            Sensor_SRQ_Max = string.Empty;
            // Sensor_TH_Use sits among the strings here but is reset to false like the other use
            // flags.
            Sensor_TH_Use = false;

            Sensor_Temp_Cal = string.Empty;
            Sensor_Humi_Cal = string.Empty;
            // This is the same whole-object notification as in Update, so views show the cleared
            // state at once.
            OnPropertyChanged("");
        }

    }
}
