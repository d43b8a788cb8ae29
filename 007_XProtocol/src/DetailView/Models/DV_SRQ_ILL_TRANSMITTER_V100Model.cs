/*
 * Turns a register snapshot into illuminance and solar-radiation readings, their two alarm bits,
 * and calibration and minimum/maximum texts with unit suffixes. Update fills every property from
 * the buffer and Init resets them. Each ends with one change notification, because the property
 * setters raise none.
 */
using Util;    //Data형변환용

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Properties are plain backing-field pairs, so a caller that sets one directly gets no change
    /// notification until Update or Init runs.
    /// </summary>
    public class DV_SRQ_ILL_TRANSMITTER_V100Model : DetailViewModelBase
    {
        private int _ill;
        public int ILL
        {
            get { return _ill; }
            set { _ill = value; }
        }

        private int _srq;
        public int SRQ
        {
            get { return _srq; }
            set { _srq = value; }
        }

        private bool _alarm_ill;
        public bool Alarm_ILL
        {
            get { return _alarm_ill; }
            set { _alarm_ill = value; }
        }

        private bool _alarm_srq;
        public bool Alarm_SRQ
        {
            get { return _alarm_srq; }
            set { _alarm_srq = value; }
        }

        private string _sensor_ill_cal;
        public string Sensor_ILL_Cal
        {
            get { return _sensor_ill_cal; }
            set { _sensor_ill_cal = value; }
        }
        
        private string _sensor_srq_cal;
        public string Sensor_SRQ_Cal
        {
            get { return _sensor_srq_cal; }
            set { _sensor_srq_cal = value; }
        }

        private string _sensor_ill_min;
        public string Sensor_ILL_Min
        {
            get { return _sensor_ill_min; }
            set { _sensor_ill_min = value; }
        }

        private string _sensor_ill_max;
        public string Sensor_ILL_Max
        {
            get { return _sensor_ill_max; }
            set { _sensor_ill_max = value; }
        }

        private string _sensor_srq_min;
        public string Sensor_SRQ_Min
        {
            get { return _sensor_srq_min; }
            set { _sensor_srq_min = value; }
        }

        private string _sensor_srq_max;
        public string Sensor_SRQ_Max
        {
            get { return _sensor_srq_max; }
            set { _sensor_srq_max = value; }
        }        

        public void Update(byte[] data)
        {
            // A null or empty buffer returns before anything is assigned, so every property keeps
            // its previous value and no notification is raised.
            if (data == null) return;
            if (data.Length == 0) return;

            int temp = 0;

            //219   (C)일사량(W/㎡)
            SRQ = Util.CalAddress.mGetConverterAddrToInt16(data, 219);

            //200   (C)조도(Lux)
            ILL = Util.CalAddress.mGetConverterAddrToInt32CDAB(data, 200, 217);
            
            //241 = 0b_0000_0000_1111_1111
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 241);
            // Shift binds tighter than &, so this tests bit 3 and the next line tests bit 4. A
            // word of 0x18 sets both alarms, while 0x08 sets only Alarm_ILL.
            Alarm_ILL = (temp >> 3 & 0x01) > 0;
            Alarm_SRQ = (temp >> 4 & 0x01) > 0;

            //284 = 0b_0000_0111_1111_1111
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 284);
            // Raw register values are shown unscaled with a unit suffix, so a word of 150 becomes
            // "150lux".
            Sensor_ILL_Cal = string.Format("{0}lux", temp);
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 285);
            Sensor_SRQ_Cal = string.Format("{0}W/㎡", temp);            

            //287 LOW = 0b_0111_1111_1111_1111
            temp = Util.CalAddress.mGetConverterAddrToInt32CDAB(data, 200, 287);
            // The ILL minimum and maximum use the same two-argument 32-bit read as ILL itself,
            // while the SRQ limits below use single 16-bit reads.
            Sensor_ILL_Min = string.Format("{0}lux", temp);

            //289 HIGH = 0b_0000_0111_1111_1111
            temp = Util.CalAddress.mGetConverterAddrToInt32CDAB(data, 200, 289);
            Sensor_ILL_Max = string.Format("{0}lux", temp);
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 291);
            Sensor_SRQ_Min = string.Format("{0}W/㎡", temp);
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 292);
            Sensor_SRQ_Max = string.Format("{0}W/㎡", temp);

            // One notification after all assignments lets bound views refresh once, with every
            // value taken from the same buffer.
            OnPropertyChanged("");
        }

        public void Init()
        {
            // Numbers return to 0 and texts to empty, so after a reset a view shows zeros and
            // blanks rather than values from the last buffer.
            ILL = 0;
            SRQ = 0;
            Alarm_ILL = false;
            Alarm_SRQ = false;
            Sensor_ILL_Cal = string.Empty;
            Sensor_SRQ_Cal = string.Empty;
            Sensor_ILL_Min = string.Empty;
            Sensor_ILL_Max = string.Empty;
            Sensor_SRQ_Min = string.Empty;
            Sensor_SRQ_Max = string.Empty;
            
            OnPropertyChanged("");
        }
    }
}
