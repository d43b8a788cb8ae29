/*
 * Decodes one register snapshot of the mushroom storage controller into display text, sensor
 * enable flags and a seven-day schedule for its detail view. Update formats the readings as text
 * with their units and splits the enable register into six flags. It also fills five parallel
 * arrays indexed by day, Sunday at 0, which the get-only schedule properties read. Init clears the
 * same state, and both end with one notification for all properties, since none of the setters
 * raise one.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the mushroom storage controller V100. Update reads the six readings as
    /// the handler shows them (temperature 228, humidity 229, outdoor temperature 230 and defrost
    /// temperature 231 in signed tenths, CO₂ 232 and illumination 233 raw), the sensor enable bits
    /// the handler reads from 236 (bit 0 temperature to bit 5 illumination), and the weekly
    /// schedule as the view writes it (use bits at 306, Sunday = bit 0; start times 307 to 313 and
    /// end times 314 to 320, Sunday first, hour in the high byte and minute in the low byte).
    /// </summary>
    public class DV_IXLETROMushroomStorageV100Model : DetailViewModelBase
    {
        /// <summary>
        /// Sizes every schedule array and bounds both loops; the 7 also fixes the register spans
        /// 307 to 313 and 314 to 320.
        /// </summary>
        private const int DAY_COUNT = 7;

        /// <summary>
        /// The arrays are created once and only their elements change, so the schedule getters can
        /// index them even before the first Update.
        /// </summary>
        private bool[] _scheduleUse = new bool[DAY_COUNT];
        private int[] _startHour = new int[DAY_COUNT];
        private int[] _startMin = new int[DAY_COUNT];
        private int[] _finishHour = new int[DAY_COUNT];
        private int[] _finishMin = new int[DAY_COUNT];

        public string Temp { get; set; }
        public string Humi { get; set; }
        public string OATemp { get; set; }
        public string DefrostTemp { get; set; }
        public string Co2 { get; set; }
        public string Illumination { get; set; }

        public bool SensorStatus_Temp { get; set; }
        public bool SensorStatus_Humi { get; set; }
        public bool SensorStatus_OA_Temp { get; set; }
        public bool SensorStatus_Defrost_Temp { get; set; }
        public bool SensorStatus_Co2 { get; set; }
        public bool SensorStatus_Ill { get; set; }

        /// <summary>
        /// Each day exposes five get-only values taken from index 0 (Sunday) to 6 (Saturday) of the
        /// arrays; they change only through Update or Init.
        /// </summary>
        public bool Schedule_Use_Sunday { get { return _scheduleUse[0]; } }
        public int Schedule_Start_Sunday_H { get { return _startHour[0]; } }
        public int Schedule_Start_Sunday_M { get { return _startMin[0]; } }
        public int Schedule_Finish_Sunday_H { get { return _finishHour[0]; } }
        public int Schedule_Finish_Sunday_M { get { return _finishMin[0]; } }
        public bool Schedule_Use_Monday { get { return _scheduleUse[1]; } }
        public int Schedule_Start_Monday_H { get { return _startHour[1]; } }
        public int Schedule_Start_Monday_M { get { return _startMin[1]; } }
        public int Schedule_Finish_Monday_H { get { return _finishHour[1]; } }
        public int Schedule_Finish_Monday_M { get { return _finishMin[1]; } }
        public bool Schedule_Use_Tuesday { get { return _scheduleUse[2]; } }
        public int Schedule_Start_Tuesday_H { get { return _startHour[2]; } }
        public int Schedule_Start_Tuesday_M { get { return _startMin[2]; } }
        public int Schedule_Finish_Tuesday_H { get { return _finishHour[2]; } }
        public int Schedule_Finish_Tuesday_M { get { return _finishMin[2]; } }
        public bool Schedule_Use_Wednesday { get { return _scheduleUse[3]; } }
        public int Schedule_Start_Wednesday_H { get { return _startHour[3]; } }
        public int Schedule_Start_Wednesday_M { get { return _startMin[3]; } }
        public int Schedule_Finish_Wednesday_H { get { return _finishHour[3]; } }
        public int Schedule_Finish_Wednesday_M { get { return _finishMin[3]; } }
        public bool Schedule_Use_Thursday { get { return _scheduleUse[4]; } }
        public int Schedule_Start_Thursday_H { get { return _startHour[4]; } }
        public int Schedule_Start_Thursday_M { get { return _startMin[4]; } }
        public int Schedule_Finish_Thursday_H { get { return _finishHour[4]; } }
        public int Schedule_Finish_Thursday_M { get { return _finishMin[4]; } }
        public bool Schedule_Use_Friday { get { return _scheduleUse[5]; } }
        public int Schedule_Start_Friday_H { get { return _startHour[5]; } }
        public int Schedule_Start_Friday_M { get { return _startMin[5]; } }
        public int Schedule_Finish_Friday_H { get { return _finishHour[5]; } }
        public int Schedule_Finish_Friday_M { get { return _finishMin[5]; } }
        public bool Schedule_Use_Saturday { get { return _scheduleUse[6]; } }
        public int Schedule_Start_Saturday_H { get { return _startHour[6]; } }
        public int Schedule_Start_Saturday_M { get { return _startMin[6]; } }
        public int Schedule_Finish_Saturday_H { get { return _finishHour[6]; } }
        public int Schedule_Finish_Saturday_M { get { return _finishMin[6]; } }

        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            // Signed tenths keep below-zero values: a register of -25 shows as "-2.5℃", with the
            // current culture's decimal separator.
            Temp = string.Format("{0:F1}℃", CalAddress.mGetConverterAddrToInt16(data, 228) * 0.1);
            Humi = string.Format("{0:F1}%", CalAddress.mGetConverterAddrToInt16(data, 229) * 0.1);
            OATemp = string.Format("{0:F1}℃", CalAddress.mGetConverterAddrToInt16(data, 230) * 0.1);
            DefrostTemp = string.Format("{0:F1}℃", CalAddress.mGetConverterAddrToInt16(data, 231) * 0.1);
            // CO₂ and illumination are shown as whole numbers with no scaling, such as 850 giving
            // "850ppm".
            Co2 = string.Format("{0}ppm", CalAddress.mGetConverterAddrToInt16(data, 232));
            Illumination = string.Format("{0}lux", CalAddress.mGetConverterAddrToInt16(data, 233));

            // Only bits 0 to 5 are tested: a value of 0x13 enables temperature, humidity and CO₂
            // and leaves the other three off.
            int sensor = CalAddress.mGetConverterAddrToInt16(data, 236);
            SensorStatus_Temp = (sensor & 0x01) == 0x01;
            SensorStatus_Humi = (sensor & 0x02) == 0x02;
            SensorStatus_OA_Temp = (sensor & 0x04) == 0x04;
            SensorStatus_Defrost_Temp = (sensor & 0x08) == 0x08;
            SensorStatus_Co2 = (sensor & 0x10) == 0x10;
            SensorStatus_Ill = (sensor & 0x20) == 0x20;

            // Bit i of this register turns day i on: 0x41 has bits 0 and 6 set, so only Sunday and
            // Saturday are used.
            int use = CalAddress.mGetConverterAddrToUInt16(data, 306);
            for (int i = 0; i < DAY_COUNT; i++)
            {
                _scheduleUse[i] = (use & (1 << i)) > 0;
                // Day i reads its start time from 307 + i and its end time from 314 + i; a start
                // register of 0x081E gives hour 8 and minute 30, taken with no range check.
                _startHour[i] = CalAddress.mGetConverterAddrToHighByte(data, 307 + i);
                _startMin[i] = CalAddress.mGetConverterAddrToLowByte(data, 307 + i);
                _finishHour[i] = CalAddress.mGetConverterAddrToHighByte(data, 314 + i);
                _finishMin[i] = CalAddress.mGetConverterAddrToLowByte(data, 314 + i);
            }

            OnPropertyChanged("");
        }

        /// <summary>
        /// Returns the model to its blank state until the next Update fills it: text empty, flags
        /// off, and every day unused at 00:00.
        /// </summary>
        public void Init()
        {
            Temp = string.Empty;
            Humi = string.Empty;
            OATemp = string.Empty;
            DefrostTemp = string.Empty;
            Co2 = string.Empty;
            Illumination = string.Empty;
            SensorStatus_Temp = false;
            SensorStatus_Humi = false;
            SensorStatus_OA_Temp = false;
            SensorStatus_Defrost_Temp = false;
            SensorStatus_Co2 = false;
            SensorStatus_Ill = false;
            // Resets each day's elements in place, so the day properties then read false and
            // zeros.
            for (int i = 0; i < DAY_COUNT; i++)
            {
                _scheduleUse[i] = false;
                _startHour[i] = 0;
                _startMin[i] = 0;
                _finishHour[i] = 0;
                _finishMin[i] = 0;
            }

            // Without this call the cleared values would not reach the view, since the fields and
            // properties change silently.
            OnPropertyChanged("");
        }
    }
}
