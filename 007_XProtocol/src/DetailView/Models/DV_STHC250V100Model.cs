/*
 * Holds one sensor's CO2, temperature and humidity readings in two forms: doubles for graphing and
 * unit-suffixed strings for display, plus an alarm flag. Update fills all of them from a received
 * byte array, and Init resets them to a no-reading state. Both methods raise a single
 * property-change notification after setting every field, so views refresh once per update.
 */
using System;

namespace XProtocol.DetailView.Models
{
    class DV_STHC250V100Model : DetailViewModelBase
    {
        /// <summary>
        /// The double fields feed the graph properties; the string fields hold the same readings
        /// already formatted with units.
        /// </summary>
        double co2;
        double temp;
        double humi;
        string co2Value;
        string tempValue;
        string humiValue;
        bool sensorAlarm;

        /// <summary>
        /// 감지기 CO2값
        /// </summary>
        public double GraphCO2Value
        {
            get { return this.co2; }
            set { this.co2 = value; }
        }

        /// <summary>
        /// 감지기 온도값
        /// </summary>
        public double GraphTempValue
        {
            get { return this.temp; }
            set { this.temp = value; }
        }

        /// <summary>
        /// 감지기 습도값
        /// </summary>
        public double GraphHumiValue
        {
            get { return this.humi; }
            set { this.humi = value; }
        }

        /// <summary>
        /// 감지기 CO2값
        /// </summary>
        public string CO2Value
        {
            get { return this.co2Value; }
            set { this.co2Value = value; }
        }

        /// <summary>
        /// 감지기 온도값
        /// </summary>
        public string TempValue
        {
            get { return this.tempValue; }
            set { this.tempValue = value; }
        }

        /// <summary>
        /// 감지기 습도값
        /// </summary>
        public string HumiValue
        {
            get { return this.humiValue; }
            set { this.humiValue = value; }
        }

        /// <summary>
        /// 감지기 트러블
        /// </summary>
        public bool SensorAlarm
        {
            get { return this.sensorAlarm; }
            set { this.sensorAlarm = value; }
        }

        /// <summary>
        /// 수신한 배열로 감지기 정보 초기화
        /// </summary>
        /// <param name="data"></param>
        public void Update(byte[] data)
        {
            // A null or empty array returns before any field is touched, so the previous readings
            // and the alarm stay as they were.
            if (data == null)
                return;
            if (data.Length == 0)
                return;

            short i16 = -1;
            ushort u16 = 0;

            //CO2값 감지기 개별값
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, Convert.ToUInt16(100), Convert.ToUInt16(100));
            // Each reading is fetched by its address (100 to 103) with 100 as the second argument;
            // CO2 is used unscaled, so a raw 412 shows as "412ppm".
            GraphCO2Value = i16;
            CO2Value = string.Format("{0}ppm", i16);
            //온도값 (실제 10.1이면 data값은 101)
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, Convert.ToUInt16(101), Convert.ToUInt16(100));
            // The raw value is read as signed and scaled by 0.1, so a raw 235 gives 23.5 for the
            // graph and "23.5℃" with one decimal.
            GraphTempValue = i16 * 0.1;
            TempValue = string.Format("{0:F1}℃", i16 * 0.1);
            //습도값 (실제 10.1이면 data값은 101)
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, Convert.ToUInt16(102), Convert.ToUInt16(100));
            GraphHumiValue = i16 * 0.1;
            HumiValue = string.Format("{0:F1}%", i16 * 0.1);

            // Address 103 is read unsigned; only the exact value 49 sets the alarm, and any other
            // value clears it.
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, Convert.ToUInt16(103), Convert.ToUInt16(100));
            SensorAlarm = (u16 == 49) ? true : false;

            OnPropertyChanged("");
        }

        public void Init()
        {
            // NaN rather than zero marks the graph values as having no reading, so a real 0 stays
            // distinct, while the emptied strings blank the display.
            GraphCO2Value = Double.NaN;
            GraphTempValue = Double.NaN;
            GraphHumiValue = Double.NaN;
            CO2Value = String.Empty;
            TempValue = String.Empty;
            HumiValue = String.Empty;
            SensorAlarm = false;
            OnPropertyChanged("");
        }
    }
}
