/*
 * Turns one raw device data block into display-ready values for a detail view. Update passes the
 * byte array and fixed addresses to the Util.CalAddress helpers, scales temperature and humidity
 * readings by 0.1, splits packed status words into single-bit flags, and builds strings with units
 * or Res2Str texts. Init puts every value back to a blank state of NaN, 0, false or empty. No
 * setter raises a change notification, so Update and Init each end with one OnPropertyChanged("")
 * call, and a value set directly from outside reaches bindings only after one of them runs. Values
 * persist between calls, and the AI1 group is rewritten only for selector values 1 and 2, so
 * earlier values can remain there until Init clears them.
 */
using System.Windows;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// SRQ_ILL_Transmitter_A.xml 에 대한 Detail View Model
    /// </summary>
    public class DV_SRQ_ILL_TRANSMITTER_EVRIZO_V101Model : DetailViewModelBase
    {
        #region [ Output Message ]

        /// <summary>
        /// True when bit 0 of the output word Update reads at address 207 is set. For example, a
        /// word of 0x0005 sets this flag and Oouput_Doubleopen and clears the other five output
        /// flags. Init sets it to false.
        /// </summary>
        private bool m_Oouput_Singleopen;
        public bool Oouput_Singleopen 
        {
            get
            {
                return this.m_Oouput_Singleopen;
            }
            set
            {
                this.m_Oouput_Singleopen = value; 
            }
        }

        /// <summary>
        /// Bit 1 of the output word at address 207. A word of 0x0002 makes this the only output
        /// flag that is true.
        /// </summary>
        private bool m_Oouput_Singleclose;
        public bool Oouput_Singleclose 
        {
            get
            {
                return this.m_Oouput_Singleclose;
            }
            set
            {
                this.m_Oouput_Singleclose = value; 
            }
        }

        /// <summary>
        /// Bit 2 of the output word at address 207. It is set together with Oouput_Singleopen when
        /// the word is 0x0005.
        /// </summary>
        private bool m_Oouput_Doubleopen;
        public bool Oouput_Doubleopen 
        {
            get
            {
                return this.m_Oouput_Doubleopen;
            }
            set
            {
                this.m_Oouput_Doubleopen = value; 
            }
        }

        /// <summary>
        /// Bit 3 of the output word at address 207. A word of 0x0008 sets only this flag.
        /// </summary>
        private bool m_Oouput_Doubleclose;
        public bool Oouput_Doubleclose 
        {
            get
            {
                return this.m_Oouput_Doubleclose;
            }
            set
            {
                this.m_Oouput_Doubleclose = value; 
            }
        }

        /// <summary>
        /// Bit 4 of the output word at address 207. A word of 0x0010 sets only this flag.
        /// </summary>
        private bool m_Oouput_Rafan;
        public bool Oouput_Rafan 
        {
            get
            {
                return this.m_Oouput_Rafan;
            }
            set
            {
                this.m_Oouput_Rafan = value; 
            }
        }

        /// <summary>
        /// Bit 5 of the output word at address 207. A word of 0x0020 sets only this flag.
        /// </summary>
        private bool m_Oouput_Floatingfan;
        public bool Oouput_Floatingfan 
        {
            get
            {
                return this.m_Oouput_Floatingfan;
            }
            set
            {
                this.m_Oouput_Floatingfan = value; 
            }
        }

        /// <summary>
        /// Bit 6 of the output word at address 207, the highest bit Update takes from that word.
        /// Bits 7 and above are not read.
        /// </summary>
        private bool m_Oouput_Heating_Hotwater;
        public bool Oouput_Heating_Hotwater 
        { 
            get
            {
                return this.m_Oouput_Heating_Hotwater;
            }
            set
            {
                this.m_Oouput_Heating_Hotwater = value; 
            }
        }


        /// <summary>
        /// The value at address 209 multiplied by 0.1, so a raw 235 becomes 23.5. Init sets NaN
        /// rather than 0, so a view can tell "no reading yet" from a real zero.
        /// </summary>
        private double m_PT1;
        public double PT1 
        {
            get
            {
                return this.m_PT1;
            }
            set
            {
                this.m_PT1 = value; 
            }
        }

        /// <summary>
        /// The value at address 210 multiplied by 0.1, scaled the same way as PT1. It is NaN after
        /// Init.
        /// </summary>
        private double m_PT2;
        public double PT2 
        {
            get
            {
                return this.m_PT2;
            }
            set
            {
                this.m_PT2 = value; 
            }
        }

        /// <summary>
        /// The value at address 211 multiplied by 0.1, so a raw 182 becomes 18.2. It is NaN after
        /// Init.
        /// </summary>
        private double m_NTC;
        public double NTC 
        {
            get
            {
                return this.m_NTC;
            }
            set
            {
                this.m_NTC = value; 
            }
        }

        /// <summary>
        /// Written only when the selector at address 278 is 1 or 2. Selector 1 reads it through
        /// mGetConverterAddrToInt32CDAB with 200 and 217, and selector 2 reads address 228 with the
        /// 16-bit helper. Neither case scales the value. Selector 0 and any value above 2 leave the
        /// previous number in place.
        /// </summary>
        private int m_AI1;
        public int AI1 
        {
            get
            {
                return this.m_AI1;
            }
            set
            {
                this.m_AI1 = value; 
            }
        }

        /// <summary>
        /// Taken unscaled from address 219, unlike the temperature readings, which are multiplied
        /// by 0.1. A raw 640 stays 640.
        /// </summary>
        private int m_SRQ;
        public int SRQ 
        {
            get
            {
                return this.m_SRQ;
            }
            set
            {
                this.m_SRQ = value; 
            }
        }

        /// <summary>
        /// The value at address 223 times 0.1, so 245 becomes 24.5. It is NaN after Init.
        /// </summary>
        private double m_Temp;
        public double Temp 
        {
            get
            {
                return this.m_Temp;
            }
            set
            {
                this.m_Temp = value; 
            }
        }

        /// <summary>
        /// The value at address 224 times 0.1, so 456 becomes 45.6. It is NaN after Init.
        /// </summary>
        private double m_Humi;
        public double Humi 
        {
            get
            {
                return this.m_Humi;
            }
            set
            {
                this.m_Humi = value; 
            }
        }

        /// <summary>
        /// Taken unscaled from address 225. Of the three STHC250 readings it is the only one
        /// without the 0.1 factor.
        /// </summary>
        private int m_STHC250_CO2;
        public int STHC250_CO2 
        {
            get
            {
                return this.m_STHC250_CO2;
            }
            set
            {
                this.m_STHC250_CO2 = value; 
            }
        }

        /// <summary>
        /// The value at address 226 times 0.1. It is NaN after Init.
        /// </summary>
        private double m_STHC250_Temp;
        public double STHC250_Temp 
        {
            get
            {
                return this.m_STHC250_Temp;
            }
            set
            {
                this.m_STHC250_Temp = value; 
            }
        }

        /// <summary>
        /// The value at address 227 times 0.1, so 530 becomes 53.0. It is NaN after Init.
        /// </summary>
        private double m_STHC250_Humi;
        public double STHC250_Humi 
        {
            get
            {
                return this.m_STHC250_Humi;
            }
            set
            {
                this.m_STHC250_Humi = value; 
            }
        }

        private int m_Externalinsolation;
        public int Externalinsolation 
        {
            get
            {
                return this.m_Externalinsolation;
            }
            set
            {
                this.m_Externalinsolation = value; 
            }
        }

        #endregion

        #region [ AI1 Current ]
        /// <summary>
        /// Update builds it from AI1 plus a literal unit that the selector chooses. For example,
        /// AI1 = 1200 under selector 1 gives "1200lux", and AI1 = 350 under selector 2 gives
        /// "350W/㎡". The unit texts do not go through Res2Str.
        /// </summary>
        private string m_CurAI1;
        /// <summary>
        /// 조도 혹은 외부일사의 현재값(AI1)
        /// </summary>
        public string CurAI1
        {
            get 
            {
                return this.m_CurAI1;
            }
            set
            {
                this.m_CurAI1 = value; 
         
            }
        }
        #endregion

        #region [ DI Function Alarm ]
        /// <summary>
        /// Bit 0 of the alarm word at address 241. A word of 0x0001 raises only this alarm.
        /// </summary>
        private bool m_Alarm_PT1;
        public bool Alarm_PT1 
        {
            get
            {
                return this.m_Alarm_PT1;
            }
            set
            {
                this.m_Alarm_PT1 = value; 
            }
        }

        /// <summary>
        /// Bit 1 of the alarm word at address 241.
        /// </summary>
        private bool m_Alarm_PT2;
        public bool Alarm_PT2 
        {
            get
            {
                return this.m_Alarm_PT2;
            }
            set
            {
                this.m_Alarm_PT2 = value; 
            }
        }

        /// <summary>
        /// Bit 2 of the alarm word at address 241.
        /// </summary>
        private bool m_Alarm_NTC;
        public bool Alarm_NTC 
        {
            get
            {
                return this.m_Alarm_NTC;
            }
            set
            {
                this.m_Alarm_NTC = value; 
            }
        }

        /// <summary>
        /// Bit 3 of the alarm word at address 241. A word of 0x0008 raises only this alarm.
        /// </summary>
        private bool m_Alarm_ILL;
        public bool Alarm_ILL 
        {
            get
            {
                return this.m_Alarm_ILL;
            }
            set
            {
                this.m_Alarm_ILL = value; 
            }
        }

        /// <summary>
        /// Bit 4 of the alarm word at address 241.
        /// </summary>
        private bool m_Alarm_SRQ;
        public bool Alarm_SRQ 
        {
            get
            {
                return this.m_Alarm_SRQ;
            }
            set
            {
                this.m_Alarm_SRQ = value; 
            }
        }

        /// <summary>
        /// Bit 5 of the alarm word at address 241.
        /// </summary>
        private bool m_Alarm_INT_NTC;
        public bool Alarm_INT_NTC 
        {
            get
            {
                return this.m_Alarm_INT_NTC;
            }
            set
            {
                this.m_Alarm_INT_NTC = value; 
            }
        }

        /// <summary>
        /// Bit 6 of the alarm word at address 241.
        /// </summary>
        private bool m_Alarm_CP_01_Comm;
        public bool Alarm_CP_01_Comm 
        {
            get
            {
                return this.m_Alarm_CP_01_Comm;
            }
            set
            {
                this.m_Alarm_CP_01_Comm = value; 
            }
        }

        /// <summary>
        /// Bit 7 of the alarm word at address 241.
        /// </summary>
        private bool m_Alarm_CP_01;
        public bool Alarm_CP_01 
        {
            get
            {
                return this.m_Alarm_CP_01;
            }
            set
            {
                this.m_Alarm_CP_01 = value; 
            }
        }

        /// <summary>
        /// Bit 8 of the alarm word at address 241. A word of 0x0900 sets this flag and
        /// Alarm_STHC_250_Comm (bit 11).
        /// </summary>
        private bool m_Alarm_Heating_Hotwater;
        public bool Alarm_Heating_Hotwater 
        {
            get
            {
                return this.m_Alarm_Heating_Hotwater;
            }
            set
            {
                this.m_Alarm_Heating_Hotwater = value; 
            }
        }


        /// <summary>
        /// Bit 9 of the alarm word at address 241.
        /// </summary>
        private bool m_Alarm_Ra_Fan;
        public bool Alarm_Ra_Fan 
        {
            get
            {
                return this.m_Alarm_Ra_Fan;
            }
            set
            {
                this.m_Alarm_Ra_Fan = value; 
            }
        }


        /// <summary>
        /// Bit 10 of the alarm word at address 241.
        /// </summary>
        private bool m_Alarm_Floating_Fan;
        public bool Alarm_Floating_Fan 
        {
            get
            {
                return this.m_Alarm_Floating_Fan;
            }
            set
            {
                this.m_Alarm_Floating_Fan = value; 
            }
        }

        /// <summary>
        /// Bit 11 of the alarm word at address 241.
        /// </summary>
        private bool m_Alarm_STHC_250_Comm;
        public bool Alarm_STHC_250_Comm 
        {
            get
            {
                return this.m_Alarm_STHC_250_Comm;
            }
            set
            {
                this.m_Alarm_STHC_250_Comm = value; 
            }
        }

        /// <summary>
        /// Bit 12 of the alarm word at address 241.
        /// </summary>
        private bool m_Alarm_STHC_250;
        public bool Alarm_STHC_250 
        {
            get
            {
                return this.m_Alarm_STHC_250;
            }
            set
            {
                this.m_Alarm_STHC_250 = value; 
            }
        }

        /// <summary>
        /// Bit 13 of the alarm word at address 241, the highest alarm bit decoded. Bits 14 and 15
        /// of that word are not read.
        /// </summary>
        private bool m_Alarm_EI_sensor;
        public bool Alarm_EI_sensor 
        {
            get
            {
                return this.m_Alarm_EI_sensor;
            }
            set
            {
                this.m_Alarm_EI_sensor = value; 
            }
        }
        #endregion

        #region [ DI Function Setting ]
        /// <summary>
        /// Bit 0 of the status word at address 245. The same word also feeds System_Run_Status,
        /// Gamwoo_Detection and Gamwoodetection_State.
        /// </summary>
        private bool m_System_Run;
        public bool System_Run 
        {
            get
            {
                return this.m_System_Run;
            }
            set
            {
                this.m_System_Run = value; 
            }
        }


        /// <summary>
        /// Bit 1 of the status word at address 245.
        /// </summary>
        private bool m_System_Run_Status;
        public bool System_Run_Status 
        {
            get
            {
                return this.m_System_Run_Status;
            }
            set
            {
                this.m_System_Run_Status = value; 
            }
        }

        /// <summary>
        /// Bit 2 of the status word at address 245. Bits 3 to 5 are skipped, and bit 6 goes to
        /// Gamwoodetection_State.
        /// </summary>
        private bool m_Gamwoo_Detection;
        public bool Gamwoo_Detection 
        {
            get
            {
                return this.m_Gamwoo_Detection;
            }
            set
            {
                this.m_Gamwoo_Detection = value; 
            }
        }



        /// <summary>
        /// Bit 0 of the contact-type word at address 249. A set bit gives the literal "N.C" and a
        /// clear bit gives "N.O". Neither text goes through Res2Str. Init leaves it empty.
        /// </summary>
        private string m_DISingle_Window_Reset;
        public string DISingle_Window_Reset 
        {
            get
            {
                return this.m_DISingle_Window_Reset;
            }
            set
            {
                this.m_DISingle_Window_Reset = value; 
            }
        }

        /// <summary>
        /// Bit 1 of the contact-type word at address 249, mapped to "N.C" or "N.O" the same way.
        /// </summary>
        private string m_DIDouble_Window_Reset;
        public string DIDouble_Window_Reset 
        {
            get
            {
                return this.m_DIDouble_Window_Reset;
            }
            set
            {
                this.m_DIDouble_Window_Reset = value; 
            }
        }

        /// <summary>
        /// Bit 2 of the contact-type word at address 249.
        /// </summary>
        private string m_DIHeating_Hotwater;
        public string DIHeating_Hotwater 
        {
            get
            {
                return this.m_DIHeating_Hotwater;
            }
            set
            {
                this.m_DIHeating_Hotwater = value; 
            }
        }

        /// <summary>
        /// Bit 3 of the contact-type word at address 249.
        /// </summary>
        private string m_DIRa_Fan;
        public string DIRa_Fan 
        {
            get
            {
                return this.m_DIRa_Fan;
            }
            set
            {
                this.m_DIRa_Fan = value; 
            }
        }

        /// <summary>
        /// Bit 4 of the contact-type word at address 249.
        /// </summary>
        private string m_DIFloating_Fan;
        public string DIFloating_Fan 
        {
            get
            {
                return this.m_DIFloating_Fan;
            }
            set
            {
                this.m_DIFloating_Fan = value; 
            }
        }

        /// <summary>
        /// Bit 5 of the contact-type word at address 249, the last bit decoded from that word.
        /// </summary>
        private string m_DIGamwoo_Detection;
        public string DIGamwoo_Detection 
        {
            get
            {
                return this.m_DIGamwoo_Detection;
            }
            set
            {
                this.m_DIGamwoo_Detection = value; 
            }
        }


        /// <summary>
        /// Built from address 250. A raw 0 gives the Res2Str text for "unused". Any other value
        /// gives the number followed directly by the Res2Str "sec" text with no space, so 30 gives
        /// "30" plus that text.
        /// </summary>
        private string m_DITimeSingle_Window_Reset;
        /// <summary>
        /// 미사용,   xx sec
        /// </summary>
        public string DITimeSingle_Window_Reset
        {
            get 
            {
                return this.m_DITimeSingle_Window_Reset;
            }
            set
            {
                this.m_DITimeSingle_Window_Reset = value; 
         
            }
        }

        /// <summary>
        /// Built from address 251 with the same rule: zero gives the "unused" text, and anything
        /// else gives the number plus the "sec" text.
        /// </summary>
        private string m_DITimeDouble_Window_Reset;
        /// <summary>
        /// 미사용,   xx sec
        /// </summary>
        public string DITimeDouble_Window_Reset
        {
            get 
            {
                return this.m_DITimeDouble_Window_Reset;
            }
            set
            {
                this.m_DITimeDouble_Window_Reset = value; 
         
            }
        }

        /// <summary>
        /// Built from address 252 with the same zero-means-unused rule.
        /// </summary>
        private string m_DITimeHeating_Hotwater;
        /// <summary>
        /// 미사용,   xx sec
        /// </summary>
        public string DITimeHeating_Hotwater
        {
            get 
            {
                return this.m_DITimeHeating_Hotwater;
            }
            set
            {
                this.m_DITimeHeating_Hotwater = value; 
         
            }
        }

        /// <summary>
        /// Built from address 253 with the same zero-means-unused rule.
        /// </summary>
        private string m_DITimeRa_Fan;
        /// <summary>
        /// 미사용,   xx sec
        /// </summary>
        public string DITimeRa_Fan
        {
            get 
            {
                return this.m_DITimeRa_Fan;
            }
            set
            {
                this.m_DITimeRa_Fan = value; 
         
            }
        }

        /// <summary>
        /// Built from address 254 with the same zero-means-unused rule.
        /// </summary>
        private string m_DITimeFloating_Fan;
        /// <summary>
        /// 미사용,   xx sec
        /// </summary>
        public string DITimeFloating_Fan
        {
            get 
            {
                return this.m_DITimeFloating_Fan;
            }
            set
            {
                this.m_DITimeFloating_Fan = value; 
         
            }
        }

        /// <summary>
        /// Built from address 255, the last of the six delay words, with the same zero-means-unused
        /// rule.
        /// </summary>
        private string m_DITimeGamwoo_Detection;
        /// <summary>
        /// 미사용,   xx sec
        /// </summary>
        public string DITimeGamwoo_Detection
        {
            get 
            {
                return this.m_DITimeGamwoo_Detection;
            }
            set
            {
                this.m_DITimeGamwoo_Detection = value; 
         
            }
        }

        #endregion

        #region [ Sensor Using ]
        #region [ DI ]
        /// <summary>
        /// Only bit 0 of address 275 counts, so a raw 2 gives false and a raw 3 gives true.
        /// </summary>
        private bool m_Sensor_PT1_Use;
        public bool Sensor_PT1_Use 
        {
            get
            {
                return this.m_Sensor_PT1_Use;
            }
            set
            {
                this.m_Sensor_PT1_Use = value; 
            }
        }


        /// <summary>
        /// Bit 0 of address 276. Higher bits in that word are ignored.
        /// </summary>
        private bool m_Sensor_PT2_Use;
        public bool Sensor_PT2_Use 
        {
            get
            {
                return this.m_Sensor_PT2_Use;
            }
            set
            {
                this.m_Sensor_PT2_Use = value; 
            }
        }

        /// <summary>
        /// Bit 0 of address 277. Higher bits in that word are ignored.
        /// </summary>
        private bool m_Sensor_NTC_Use;
        public bool Sensor_NTC_Use 
        {
            get
            {
                return this.m_Sensor_NTC_Use;
            }
            set
            {
                this.m_Sensor_NTC_Use = value; 
            }
        }

        /// <summary>
        /// Selector text from address 278. A value of 0 gives the Res2Str "unused" text, 1 gives
        /// "illumination" and 2 gives "external_insolation". Any other value matches no branch and
        /// keeps the previous text, which is empty after Init.
        /// </summary>
        private string m_Sensor_AI1;
        public string Sensor_AI1 
        {
            get
            {
                return this.m_Sensor_AI1;
            }
            set
            {
                this.m_Sensor_AI1 = value; 
            }
        }


        /// <summary>
        /// Assigned only in the selector 1 and 2 branches. After the selector drops back to 0 it
        /// still holds the text from the last non-zero selector until Init empties it.
        /// </summary>
        private string m_Sensor_AI1Text;
        /// <summary>
        /// AI1에서 "미사용"을 제외한 조도센서 or 외부일사센서의 text
        /// </summary>
        public string Sensor_AI1Text
        {
            get 
            {
                return this.m_Sensor_AI1Text;
            }
            set
            {
                this.m_Sensor_AI1Text = value; 
         
            }
        }

        /// <summary>
        /// Set true in the selector 1 and 2 branches and false for selector 0. Values above 2 leave
        /// it as it was.
        /// </summary>
        private bool m_Sensor_AI1_Use;
        /// <summary>
        /// Sensor_AI1의 결과값이 "미사용"인 경우 false
        /// </summary>
        public bool Sensor_AI1_Use
        {
            get 
            {
                return this.m_Sensor_AI1_Use;
            }
            set
            {
                this.m_Sensor_AI1_Use = value; 
            }
        }


        /// <summary>
        /// Bit 0 of address 279. Higher bits in that word are ignored.
        /// </summary>
        private bool m_Sensor_SRQ_Use;
        public bool Sensor_SRQ_Use 
        {
            get
            {
                return this.m_Sensor_SRQ_Use;
            }
            set
            {
                this.m_Sensor_SRQ_Use = value; 
            }
        }
        #endregion

        #region [ R ]
        /// <summary>
        /// The value at address 281 times 0.1, formatted with one decimal and "℃". A raw 5 becomes
        /// "0.5℃" and a raw 0 becomes "0.0℃".
        /// </summary>
        private string m_Sensor_PT1_Cal;
        /// <summary>
        /// 단위 : ℃
        /// </summary>
        public string Sensor_PT1_Cal
        {
            get 
            {
                return this.m_Sensor_PT1_Cal;
            }
            set
            {
                this.m_Sensor_PT1_Cal = value; 
         
            }
        }

        /// <summary>
        /// The value at address 282 times 0.1, formatted with one decimal and "℃".
        /// </summary>
        private string m_Sensor_PT2_Cal;
        /// <summary>
        /// 단위 : ℃
        /// </summary>
        public string Sensor_PT2_Cal
        {
            get 
            {
                return this.m_Sensor_PT2_Cal;
            }
            set
            {
                this.m_Sensor_PT2_Cal = value; 
         
            }
        }

        /// <summary>
        /// The value at address 283 times 0.1, formatted with one decimal and "℃".
        /// </summary>
        private string m_Sensor_NTC_Cal;
        /// <summary>
        /// 단위 : ℃
        /// </summary>
        public string Sensor_NTC_Cal
        {
            get 
            {
                return this.m_Sensor_NTC_Cal;
            }
            set
            {
                this.m_Sensor_NTC_Cal = value; 
         
            }
        }

        /// <summary>
        /// The unscaled value at address 284 with the unit the selector picks, so 10 becomes
        /// "10lux" or "10W/㎡". It is not rewritten when the selector is 0.
        /// </summary>
        private string m_Sensor_AI1_Cal;
        /// <summary>
        /// 조도센서 : xx lux  , 외부일사 : xx W/㎡
        /// </summary>
        public string Sensor_AI1_Cal
        {
            get 
            {
                return this.m_Sensor_AI1_Cal;
            }
            set
            {
                this.m_Sensor_AI1_Cal = value; 
         
            }
        }

        /// <summary>
        /// The unscaled value at address 285 with "W/㎡" appended, so 12 becomes "12W/㎡". Unlike the
        /// AI1 limits, this is read on every Update whatever the AI1 selector holds.
        /// </summary>
        private string m_Sensor_SRQ_Cal;
        /// <summary>
        /// 단위 : W/㎡
        /// </summary>
        public string Sensor_SRQ_Cal
        {
            get 
            {
                return this.m_Sensor_SRQ_Cal;
            }
            set
            {
                this.m_Sensor_SRQ_Cal = value; 
         
            }
        }

        /// <summary>
        /// Read through mGetConverterAddrToInt32CDAB with 200 and 287, not through the 16-bit
        /// helper the SRQ limits use. Its unit follows the AI1 selector, and it changes only under
        /// selector 1 or 2.
        /// </summary>
        private string m_Sensor_AI1_Min;
        /// <summary>
        /// 조도센서 : xx lux  , 외부일사 : xx W/㎡
        /// </summary>
        public string Sensor_AI1_Min
        {
            get 
            {
                return this.m_Sensor_AI1_Min;
            }
            set
            {
                this.m_Sensor_AI1_Min = value; 
         
            }
        }

        /// <summary>
        /// Read through mGetConverterAddrToInt32CDAB with 200 and 289. The unit and update rules
        /// are the same as for Sensor_AI1_Min.
        /// </summary>
        private string m_Sensor_AI1_Max;
        /// <summary>
        /// 조도센서 : xx lux  , 외부일사 : xx W/㎡
        /// </summary>
        public string Sensor_AI1_Max
        {
            get 
            {
                return this.m_Sensor_AI1_Max;
            }
            set
            {
                this.m_Sensor_AI1_Max = value; 
         
            }
        }


        /// <summary>
        /// The unscaled value at address 291 with "W/㎡". It is read by the 16-bit helper on every
        /// Update.
        /// </summary>
        private string m_Sensor_SRQ_Min;
        /// <summary>
        /// 단위 : W/㎡
        /// </summary>
        public string Sensor_SRQ_Min
        {
            get 
            {
                return this.m_Sensor_SRQ_Min;
            }
            set
            {
                this.m_Sensor_SRQ_Min = value; 
         
            }
        }

        /// <summary>
        /// The unscaled value at address 292 with "W/㎡". It is read by the 16-bit helper on every
        /// Update.
        /// </summary>
        private string m_Sensor_SRQ_Max;
        /// <summary>
        /// 단위 : W/㎡
        /// </summary>
        public string Sensor_SRQ_Max
        {
            get 
            {
                return this.m_Sensor_SRQ_Max;
            }
            set
            {
                this.m_Sensor_SRQ_Max = value; 
         
            }
        }
        #endregion

        #region [TH Sensor]
        /// <summary>
        /// Bit 0 of address 294. Higher bits in that word are ignored.
        /// </summary>
        private bool m_Sensor_TH_Use;
        public bool Sensor_TH_Use 
        {
            get
            {
                return this.m_Sensor_TH_Use;
            }
            set
            {
                this.m_Sensor_TH_Use = value; 
            }
        }

        /// <summary>
        /// The value at address 295 times 0.1, formatted with one decimal and "℃", so 15 becomes
        /// "1.5℃".
        /// </summary>
        private string m_Sensor_Temp_Cal;
        /// <summary>
        /// 단위 : ℃
        /// </summary>
        public string Sensor_Temp_Cal
        {
            get 
            {
                return this.m_Sensor_Temp_Cal;
            }
            set
            {
                this.m_Sensor_Temp_Cal = value; 
         
            }
        }

        /// <summary>
        /// The value at address 296 times 0.1, formatted with one decimal and "%", so 20 becomes
        /// "2.0%".
        /// </summary>
        private string m_Sensor_Humi_Cal;
        /// <summary>
        /// 단위 : %
        /// </summary>
        public string Sensor_Humi_Cal
        {
            get 
            {
                return this.m_Sensor_Humi_Cal;
            }
            set
            {
                this.m_Sensor_Humi_Cal = value; 
         
            }
        }

    
        #endregion
        #endregion

        #region [ DO ]

        /// <summary>
        /// Bit 0 of the manual-output word at address 297, shown as the literal "ON" or "OFF"
        /// without Res2Str.
        /// </summary>
        private string m_Manual_Single_Window;
        public string Manual_Single_Window 
        {
            get
            {
                return this.m_Manual_Single_Window;
            }
            set
            {
                this.m_Manual_Single_Window = value; 
            }
        }

        /// <summary>
        /// Bit 1 of the manual-output word at address 297, shown as "ON" or "OFF".
        /// </summary>
        private string m_Manual_Double_Window;
        public string Manual_Double_Window 
        {
            get
            {
                return this.m_Manual_Double_Window;
            }
            set
            {
                this.m_Manual_Double_Window = value; 
            }
        }

        /// <summary>
        /// Bit 2 of the manual-output word at address 297, shown as "ON" or "OFF".
        /// </summary>
        private string m_Manual_Ra_Fan;
        public string Manual_Ra_Fan 
        {
            get
            {
                return this.m_Manual_Ra_Fan;
            }
            set
            {
                this.m_Manual_Ra_Fan = value; 
            }
        }

        /// <summary>
        /// Bit 3 of the manual-output word at address 297, shown as "ON" or "OFF".
        /// </summary>
        private string m_Manual_Floating_Fan;
        public string Manual_Floating_Fan 
        {
            get
            {
                return this.m_Manual_Floating_Fan;
            }
            set
            {
                this.m_Manual_Floating_Fan = value; 
            }
        }

        /// <summary>
        /// Bit 4 of the manual-output word at address 297, shown as "ON" or "OFF". The word 0x0011
        /// turns on this flag and Manual_Single_Window.
        /// </summary>
        private string m_Manual_Heating_Hotwater;
        public string Manual_Heating_Hotwater 
        {
            get
            {
                return this.m_Manual_Heating_Hotwater;
            }
            set
            {
                this.m_Manual_Heating_Hotwater = value; 
            }
        }

        /// <summary>
        /// Bit 0 of the mode word at address 298. A set bit gives the Res2Str "auto" text and a
        /// clear bit gives "manual".
        /// </summary>
        private string m_Controlmode_Single_Window;
        public string Controlmode_Single_Window 
        {
            get
            {
                return this.m_Controlmode_Single_Window;
            }
            set
            {
                this.m_Controlmode_Single_Window = value; 
            }
        }

        /// <summary>
        /// Bit 1 of the mode word at address 298, mapped to the "auto" or "manual" text.
        /// </summary>
        private string m_Controlmode_Double_Window;
        public string Controlmode_Double_Window 
        {
            get
            {
                return this.m_Controlmode_Double_Window;
            }
            set
            {
                this.m_Controlmode_Double_Window = value; 
            }
        }

        /// <summary>
        /// Bit 2 of the mode word at address 298, mapped to the "auto" or "manual" text.
        /// </summary>
        private string m_Controlmode_Ra_Fan;
        public string Controlmode_Ra_Fan 
        {
            get
            {
                return this.m_Controlmode_Ra_Fan;
            }
            set
            {
                this.m_Controlmode_Ra_Fan = value; 
            }
        }

        /// <summary>
        /// Bit 3 of the mode word at address 298, mapped to the "auto" or "manual" text.
        /// </summary>
        private string m_Controlmode_Floating_Fan;
        public string Controlmode_Floating_Fan 
        {
            get
            {
                return this.m_Controlmode_Floating_Fan;
            }
            set
            {
                this.m_Controlmode_Floating_Fan = value; 
            }
        }

        /// <summary>
        /// Bit 4 of the mode word at address 298, mapped to the "auto" or "manual" text.
        /// </summary>
        private string m_Controlmode_Heating_Hotwater;
        public string Controlmode_Heating_Hotwater 
        {
            get
            {
                return this.m_Controlmode_Heating_Hotwater;
            }
            set
            {
                this.m_Controlmode_Heating_Hotwater = value; 
            }
        }


        /// <summary>
        /// Bit 0 of address 299. A set bit gives the Res2Str "schedule" text and a clear bit gives
        /// "continuity".
        /// </summary>
        private string m_Schedule_Single_Window;
        /// <summary>
        /// 연속 or schedule
        /// </summary>
        public string Schedule_Single_Window
        {
            get 
            {
                return this.m_Schedule_Single_Window;
            }
            set
            {
                this.m_Schedule_Single_Window = value; 
         
            }
        }

        /// <summary>
        /// Bit 1 of address 299, the same position Double_Window uses in the words at 297 and 298.
        /// </summary>
        private string m_Schedule_Double_Window;
        /// <summary>
        /// 연속 or schedule
        /// </summary>
        public string Schedule_Double_Window
        {
            get 
            {
                return this.m_Schedule_Double_Window;
            }
            set
            {
                this.m_Schedule_Double_Window = value; 
         
            }
        }

        /// <summary>
        /// Bit 4 of address 299, the same position heating hot water uses in the words at 297 and
        /// 298. Bits 2 and 3 of address 299 are not read.
        /// </summary>
        private string m_Schedule_Heating_Hotwater;
        /// <summary>
        /// 연속 or schedule
        /// </summary>
        public string Schedule_Heating_Hotwater
        {
            get 
            {
                return this.m_Schedule_Heating_Hotwater;
            }
            set
            {
                this.m_Schedule_Heating_Hotwater = value; 
         
            }
        }

        /// <summary>
        /// Bit 0 of address 300. Higher bits in that word are ignored.
        /// </summary>
        private bool m_STHC250_USE;
        public bool STHC250_USE 
        {
            get
            {
                return this.m_STHC250_USE;
            }
            set
            {
                this.m_STHC250_USE = value; 
            }
        }

        /// <summary>
        /// Bit 0 of address 301, mapped to the Res2Str "used" or "unused" text.
        /// </summary>
        private string m_Gamwoodetection_USE;
        /// <summary>
        /// 사용, 미사용
        /// </summary>
        public string Gamwoodetection_USE
        {
            get 
            {
                return this.m_Gamwoodetection_USE;
            }
            set
            {
                this.m_Gamwoodetection_USE = value; 
         
            }
        }

        /// <summary>
        /// The number at address 302 plus the "sec" text, with no zero check. A raw 0 therefore
        /// shows as "0" plus "sec" rather than the "unused" text.
        /// </summary>
        private string m_Time_Detect_Gamwoo;
        public string Time_Detect_Gamwoo 
        {
            get
            {
                return this.m_Time_Detect_Gamwoo;
            }
            set
            {
                this.m_Time_Detect_Gamwoo = value; 
            }
        }


        /// <summary>
        /// Address 303. Zero gives the "unused" text, and any other value gives the number plus the
        /// "sec" text.
        /// </summary>
        private string m_Waiting_Time_Detect_Gamwoo;
        public string Waiting_Time_Detect_Gamwoo 
        {
            get
            {
                return this.m_Waiting_Time_Detect_Gamwoo;
            }
            set
            {
                this.m_Waiting_Time_Detect_Gamwoo = value; 
            }
        }


        /// <summary>
        /// The number at address 304 plus the "sec" text. Like Time_Detect_Gamwoo it has no
        /// zero-means-unused rule.
        /// </summary>
        private string m_Single_Window_Starttime;
        public string Single_Window_Starttime 
        {
            get
            {
                return this.m_Single_Window_Starttime;
            }
            set
            {
                this.m_Single_Window_Starttime = value; 
            }
        }
        
        /// <summary>
        /// Address 305. Zero gives the "unused" text, and any other value gives the number plus the
        /// "sec" text.
        /// </summary>
        private string m_Waiting_Time_Singwindow;
        public string Waiting_Time_Singwindow 
        {
            get
            {
                return this.m_Waiting_Time_Singwindow;
            }
            set
            {
                this.m_Waiting_Time_Singwindow = value; 
            }
        }

        /// <summary>
        /// The value at address 306 times 0.1, formatted with one decimal and "℃", so 220 becomes
        /// "22.0℃".
        /// </summary>
        private string m_Single_Window_Tempset;
        public string Single_Window_Tempset 
        {
            get
            {
                return this.m_Single_Window_Tempset;
            }
            set
            {
                this.m_Single_Window_Tempset = value; 
            }
        }

        /// <summary>
        /// The value at address 307 times 0.1, formatted with one decimal and "℃", so 15 becomes
        /// "1.5℃".
        /// </summary>
        private string m_Single_WIndow_Tempdev;
        public string Single_WIndow_Tempdev 
        {
            get
            {
                return this.m_Single_WIndow_Tempdev;
            }
            set
            {
                this.m_Single_WIndow_Tempdev = value; 
            }
        }

        /// <summary>
        /// Bit 0 of the step-enable word at address 308, mapped to the "used" or "unused" text.
        /// </summary>
        private string m_Single_1Step_Use;
        public string Single_1Step_Use 
        {
            get
            {
                return this.m_Single_1Step_Use;
            }
            set
            {
                this.m_Single_1Step_Use = value; 
            }
        }

        /// <summary>
        /// Bit 1 of the step-enable word at address 308.
        /// </summary>
        private string m_Single_2Step_Use;
        public string Single_2Step_Use 
        {
            get
            {
                return this.m_Single_2Step_Use;
            }
            set
            {
                this.m_Single_2Step_Use = value; 
            }
        }

        /// <summary>
        /// Bit 2 of the step-enable word at address 308.
        /// </summary>
        private string m_Single_3Step_Use;
        public string Single_3Step_Use 
        {
            get
            {
                return this.m_Single_3Step_Use;
            }
            set
            {
                this.m_Single_3Step_Use = value; 
            }
        }

        /// <summary>
        /// Bit 3 of the step-enable word at address 308.
        /// </summary>
        private string m_Single_4Step_Use;
        public string Single_4Step_Use 
        {
            get
            {
                return this.m_Single_4Step_Use;
            }
            set
            {
                this.m_Single_4Step_Use = value; 
            }
        }

        /// <summary>
        /// Bit 4 of the step-enable word at address 308.
        /// </summary>
        private string m_Single_5Step_Use;
        public string Single_5Step_Use 
        {
            get
            {
                return this.m_Single_5Step_Use;
            }
            set
            {
                this.m_Single_5Step_Use = value; 
            }
        }

        /// <summary>
        /// Bit 5 of the step-enable word at address 308. Bits 6 and above are not read.
        /// </summary>
        private string m_Single_6Step_Use;
        public string Single_6Step_Use 
        {
            get
            {
                return this.m_Single_6Step_Use;
            }
            set
            {
                this.m_Single_6Step_Use = value; 
            }
        }


        /// <summary>
        /// Display text for step 1's start, built from Single_Start1Stephour and
        /// Single_Start1Stepmin taken from address 309.
        /// </summary>
        private string m_Single_Start1Step;
        public string Single_Start1Step 
        {
            get
            {
                return this.m_Single_Start1Step;
            }
            set
            {
                this.m_Single_Start1Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the hour and minute bytes at address 311.
        /// </summary>
        private string m_Single_Start2Step;
        public string Single_Start2Step 
        {
            get
            {
                return this.m_Single_Start2Step;
            }
            set
            {
                this.m_Single_Start2Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the hour and minute bytes at address 313.
        /// </summary>
        private string m_Single_Start3Step;
        public string Single_Start3Step 
        {
            get
            {
                return this.m_Single_Start3Step;
            }
            set
            {
                this.m_Single_Start3Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the hour and minute bytes at address 315.
        /// </summary>
        private string m_Single_Start4Step;
        public string Single_Start4Step 
        {
            get
            {
                return this.m_Single_Start4Step;
            }
            set
            {
                this.m_Single_Start4Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the hour and minute bytes at address 317.
        /// </summary>
        private string m_Single_Start5Step;
        public string Single_Start5Step 
        {
            get
            {
                return this.m_Single_Start5Step;
            }
            set
            {
                this.m_Single_Start5Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the hour and minute bytes at address 319.
        /// </summary>
        private string m_Single_Start6Step;
        public string Single_Start6Step 
        {
            get
            {
                return this.m_Single_Start6Step;
            }
            set
            {
                this.m_Single_Start6Step = value; 
            }
        }


        /// <summary>
        /// Display text for step 1's end, built from the two bytes at address 310, the word right
        /// after step 1's start.
        /// </summary>
        private string m_Single_End1Step;
        public string Single_End1Step 
        {
            get
            {
                return this.m_Single_End1Step;
            }
            set
            {
                this.m_Single_End1Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the two bytes at address 312.
        /// </summary>
        private string m_Single_End2Step;
        public string Single_End2Step 
        {
            get
            {
                return this.m_Single_End2Step;
            }
            set
            {
                this.m_Single_End2Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the two bytes at address 314.
        /// </summary>
        private string m_Single_End3Step;
        public string Single_End3Step 
        {
            get
            {
                return this.m_Single_End3Step;
            }
            set
            {
                this.m_Single_End3Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the two bytes at address 316.
        /// </summary>
        private string m_Single_End4Step;
        public string Single_End4Step 
        {
            get
            {
                return this.m_Single_End4Step;
            }
            set
            {
                this.m_Single_End4Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the two bytes at address 318.
        /// </summary>
        private string m_Single_End5Step;
        public string Single_End5Step 
        {
            get
            {
                return this.m_Single_End5Step;
            }
            set
            {
                this.m_Single_End5Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the two bytes at address 320, the last word of the single-window
        /// time table.
        /// </summary>
        private string m_Single_End6Step;
        public string Single_End6Step 
        {
            get
            {
                return this.m_Single_End6Step;
            }
            set
            {
                this.m_Single_End6Step = value; 
            }
        }

        /// <summary>
        /// High byte of address 309. It is stored before Single_Start1Step is formatted because the
        /// text reads it back through this property. Any byte value from 0 to 255 is shown as read.
        /// </summary>
        private byte m_Single_Start1Stephour;
        public byte Single_Start1Stephour 
        {
            get
            {
                return this.m_Single_Start1Stephour;
            }
            set
            {
                this.m_Single_Start1Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 309. It is printed with D2 padding, so 5 shows as "05".
        /// </summary>
        private byte m_Single_Start1Stepmin;
        public byte Single_Start1Stepmin 
        {
            get
            {
                return this.m_Single_Start1Stepmin;
            }
            set
            {
                this.m_Single_Start1Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 311.
        /// </summary>
        private byte m_Single_Start2Stephour;
        public byte Single_Start2Stephour 
        {
            get
            {
                return this.m_Single_Start2Stephour;
            }
            set
            {
                this.m_Single_Start2Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 311.
        /// </summary>
        private byte m_Single_Start2Stepmin;
        public byte Single_Start2Stepmin 
        {
            get
            {
                return this.m_Single_Start2Stepmin;
            }
            set
            {
                this.m_Single_Start2Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 313.
        /// </summary>
        private byte m_Single_Start3Stephour;
        public byte Single_Start3Stephour 
        {
            get
            {
                return this.m_Single_Start3Stephour;
            }
            set
            {
                this.m_Single_Start3Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 313.
        /// </summary>
        private byte m_Single_Start3Stepmin;
        public byte Single_Start3Stepmin 
        {
            get
            {
                return this.m_Single_Start3Stepmin;
            }
            set
            {
                this.m_Single_Start3Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 315.
        /// </summary>
        private byte m_Single_Start4Stephour;
        public byte Single_Start4Stephour 
        {
            get
            {
                return this.m_Single_Start4Stephour;
            }
            set
            {
                this.m_Single_Start4Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 315.
        /// </summary>
        private byte m_Single_Start4Stepmin;
        public byte Single_Start4Stepmin 
        {
            get
            {
                return this.m_Single_Start4Stepmin;
            }
            set
            {
                this.m_Single_Start4Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 317.
        /// </summary>
        private byte m_Single_Start5Stephour;
        public byte Single_Start5Stephour 
        {
            get
            {
                return this.m_Single_Start5Stephour;
            }
            set
            {
                this.m_Single_Start5Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 317.
        /// </summary>
        private byte m_Single_Start5Stepmin;
        public byte Single_Start5Stepmin 
        {
            get
            {
                return this.m_Single_Start5Stepmin;
            }
            set
            {
                this.m_Single_Start5Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 319.
        /// </summary>
        private byte m_Single_Start6Stephour;
        public byte Single_Start6Stephour 
        {
            get
            {
                return this.m_Single_Start6Stephour;
            }
            set
            {
                this.m_Single_Start6Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 319.
        /// </summary>
        private byte m_Single_Start6Stepmin;
        public byte Single_Start6Stepmin 
        {
            get
            {
                return this.m_Single_Start6Stepmin;
            }
            set
            {
                this.m_Single_Start6Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 310. It is assigned before Single_End1Step is built from it.
        /// </summary>
        private byte m_Single_End1Stephour;
        public byte Single_End1Stephour 
        {
            get
            {
                return this.m_Single_End1Stephour;
            }
            set
            {
                this.m_Single_End1Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 310.
        /// </summary>
        private byte m_Single_End1Stepmin;
        public byte Single_End1Stepmin 
        {
            get
            {
                return this.m_Single_End1Stepmin;
            }
            set
            {
                this.m_Single_End1Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 312.
        /// </summary>
        private byte m_Single_End2Stephour;
        public byte Single_End2Stephour 
        {
            get
            {
                return this.m_Single_End2Stephour;
            }
            set
            {
                this.m_Single_End2Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 312.
        /// </summary>
        private byte m_Single_End2Stepmin;
        public byte Single_End2Stepmin 
        {
            get
            {
                return this.m_Single_End2Stepmin;
            }
            set
            {
                this.m_Single_End2Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 314.
        /// </summary>
        private byte m_Single_End3Stephour;
        public byte Single_End3Stephour 
        {
            get
            {
                return this.m_Single_End3Stephour;
            }
            set
            {
                this.m_Single_End3Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 314.
        /// </summary>
        private byte m_Single_End3Stepmin;
        public byte Single_End3Stepmin 
        {
            get
            {
                return this.m_Single_End3Stepmin;
            }
            set
            {
                this.m_Single_End3Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 316.
        /// </summary>
        private byte m_Single_End4Stephour;
        public byte Single_End4Stephour 
        {
            get
            {
                return this.m_Single_End4Stephour;
            }
            set
            {
                this.m_Single_End4Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 316.
        /// </summary>
        private byte m_Single_End4Stepmin;
        public byte Single_End4Stepmin 
        {
            get
            {
                return this.m_Single_End4Stepmin;
            }
            set
            {
                this.m_Single_End4Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 318.
        /// </summary>
        private byte m_Single_End5Stephour;
        public byte Single_End5Stephour 
        {
            get
            {
                return this.m_Single_End5Stephour;
            }
            set
            {
                this.m_Single_End5Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 318.
        /// </summary>
        private byte m_Single_End5Stepmin;
        public byte Single_End5Stepmin 
        {
            get
            {
                return this.m_Single_End5Stepmin;
            }
            set
            {
                this.m_Single_End5Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 320.
        /// </summary>
        private byte m_Single_End6Stephour;
        public byte Single_End6Stephour 
        {
            get
            {
                return this.m_Single_End6Stephour;
            }
            set
            {
                this.m_Single_End6Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 320.
        /// </summary>
        private byte m_Single_End6Stepmin;
        public byte Single_End6Stepmin 
        {
            get
            {
                return this.m_Single_End6Stepmin;
            }
            set
            {
                this.m_Single_End6Stepmin = value; 
            }
        }


        /// <summary>
        /// The value at address 321 times 0.1 with one decimal and "℃", so 250 becomes "25.0℃".
        /// </summary>
        private string m_Single_Temp1Step;
        public string Single_Temp1Step 
        {
            get
            {
                return this.m_Single_Temp1Step;
            }
            set
            {
                this.m_Single_Temp1Step = value; 
            }
        }

        /// <summary>
        /// The value at address 322 times 0.1 with one decimal and "℃".
        /// </summary>
        private string m_Single_Temp2Step;
        public string Single_Temp2Step 
        {
            get
            {
                return this.m_Single_Temp2Step;
            }
            set
            {
                this.m_Single_Temp2Step = value; 
            }
        }

        /// <summary>
        /// The value at address 323 times 0.1 with one decimal and "℃".
        /// </summary>
        private string m_Single_Temp3Step;
        public string Single_Temp3Step 
        {
            get
            {
                return this.m_Single_Temp3Step;
            }
            set
            {
                this.m_Single_Temp3Step = value; 
            }
        }

        /// <summary>
        /// The value at address 324 times 0.1 with one decimal and "℃".
        /// </summary>
        private string m_Single_Temp4Step;
        public string Single_Temp4Step 
        {
            get
            {
                return this.m_Single_Temp4Step;
            }
            set
            {
                this.m_Single_Temp4Step = value; 
            }
        }

        /// <summary>
        /// The value at address 325 times 0.1 with one decimal and "℃".
        /// </summary>
        private string m_Single_Temp5Step;
        public string Single_Temp5Step 
        {
            get
            {
                return this.m_Single_Temp5Step;
            }
            set
            {
                this.m_Single_Temp5Step = value; 
            }
        }

        /// <summary>
        /// The value at address 326 times 0.1 with one decimal and "℃".
        /// </summary>
        private string m_Single_Temp6Step;
        public string Single_Temp6Step 
        {
            get
            {
                return this.m_Single_Temp6Step;
            }
            set
            {
                this.m_Single_Temp6Step = value; 
            }
        }



        /// <summary>
        /// The value at address 327 times 0.1 with one decimal and "℃", following the same pattern
        /// as Single_Window_Tempset.
        /// </summary>
        private string m_Double_Window_Tempset;
        public string Double_Window_Tempset 
        {
            get
            {
                return this.m_Double_Window_Tempset;
            }
            set
            {
                this.m_Double_Window_Tempset = value; 
            }
        }


        /// <summary>
        /// The value at address 328 times 0.1 with one decimal and "℃".
        /// </summary>
        private string m_Double_WIndow_Tempdev;
        public string Double_WIndow_Tempdev 
        {
            get
            {
                return this.m_Double_WIndow_Tempdev;
            }
            set
            {
                this.m_Double_WIndow_Tempdev = value;
            }
        }

        /// <summary>
        /// Bit 0 of the step-enable word at address 329, mapped to the "used" or "unused" text.
        /// </summary>
        private string m_Double_1Step_Use;
        public string Double_1Step_Use 
        {
            get
            {
                return this.m_Double_1Step_Use;
            }
            set
            {
                this.m_Double_1Step_Use = value; 
            }
        }

        /// <summary>
        /// Bit 1 of the step-enable word at address 329.
        /// </summary>
        private string m_Double_2Step_Use;
        public string Double_2Step_Use 
        {
            get
            {
                return this.m_Double_2Step_Use;
            }
            set
            {
                this.m_Double_2Step_Use = value;
            }
        }

        /// <summary>
        /// Bit 2 of the step-enable word at address 329.
        /// </summary>
        private string m_Double_3Step_Use;
        public string Double_3Step_Use 
        {
            get
            {
                return this.m_Double_3Step_Use;
            }
            set
            {
                this.m_Double_3Step_Use = value; 
            }
        }

        /// <summary>
        /// Bit 3 of the step-enable word at address 329.
        /// </summary>
        private string m_Double_4Step_Use;
        public string Double_4Step_Use 
        {
            get
            {
                return this.m_Double_4Step_Use;
            }
            set
            {
                this.m_Double_4Step_Use = value; 
            }
        }

        /// <summary>
        /// Bit 4 of the step-enable word at address 329.
        /// </summary>
        private string m_Double_5Step_Use;
        public string Double_5Step_Use 
        {
            get
            {
                return this.m_Double_5Step_Use;
            }
            set
            {
                this.m_Double_5Step_Use = value; 
            }
        }

        /// <summary>
        /// Bit 5 of the step-enable word at address 329.
        /// </summary>
        private string m_Double_6Step_Use;
        public string Double_6Step_Use 
        {
            get
            {
                return this.m_Double_6Step_Use;
            }
            set
            {
                this.m_Double_6Step_Use = value; 
            }
        }


        /// <summary>
        /// Display text built from the hour and minute bytes at address 330.
        /// </summary>
        private string m_Double_Start1Step;
        public string Double_Start1Step 
        {
            get
            {
                return this.m_Double_Start1Step;
            }
            set
            {
                this.m_Double_Start1Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the bytes at address 332.
        /// </summary>
        private string m_Double_Start2Step;
        public string Double_Start2Step 
        {
            get
            {
                return this.m_Double_Start2Step;
            }
            set
            {
                this.m_Double_Start2Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the bytes at address 334.
        /// </summary>
        private string m_Double_Start3Step;
        public string Double_Start3Step 
        {
            get
            {
                return this.m_Double_Start3Step;
            }
            set
            {
                this.m_Double_Start3Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the bytes at address 336.
        /// </summary>
        private string m_Double_Start4Step;
        public string Double_Start4Step 
        {
            get
            {
                return this.m_Double_Start4Step;
            }
            set
            {
                this.m_Double_Start4Step = value;
            }
        }

        /// <summary>
        /// Display text built from the bytes at address 338.
        /// </summary>
        private string m_Double_Start5Step;
        public string Double_Start5Step 
        {
            get
            {
                return this.m_Double_Start5Step;
            }
            set
            {
                this.m_Double_Start5Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the bytes at address 340.
        /// </summary>
        private string m_Double_Start6Step;
        public string Double_Start6Step 
        {
            get
            {
                return this.m_Double_Start6Step;
            }
            set
            {
                this.m_Double_Start6Step = value; 
            }
        }


        /// <summary>
        /// Display text built from the bytes at address 331, the word after step 1's start.
        /// </summary>
        private string m_Double_End1Step;
        public string Double_End1Step 
        {
            get
            {
                return this.m_Double_End1Step;
            }
            set
            {
                this.m_Double_End1Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the bytes at address 333.
        /// </summary>
        private string m_Double_End2Step;
        public string Double_End2Step 
        {
            get
            {
                return this.m_Double_End2Step;
            }
            set
            {
                this.m_Double_End2Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the bytes at address 335.
        /// </summary>
        private string m_Double_End3Step;
        public string Double_End3Step 
        {
            get
            {
                return this.m_Double_End3Step;
            }
            set
            {
                this.m_Double_End3Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the bytes at address 337.
        /// </summary>
        private string m_Double_End4Step;
        public string Double_End4Step 
        {
            get
            {
                return this.m_Double_End4Step;
            }
            set
            {
                this.m_Double_End4Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the bytes at address 339.
        /// </summary>
        private string m_Double_End5Step;
        public string Double_End5Step 
        {
            get
            {
                return this.m_Double_End5Step;
            }
            set
            {
                this.m_Double_End5Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the bytes at address 341.
        /// </summary>
        private string m_Double_End6Step;
        public string Double_End6Step 
        {
            get
            {
                return this.m_Double_End6Step;
            }
            set
            {
                this.m_Double_End6Step = value; 
            }
        }

        /// <summary>
        /// High byte of address 330. It is read before Double_Start1Step is built from it.
        /// </summary>
        private byte m_Double_Start1Stephour;
        public byte Double_Start1Stephour 
        {
            get
            {
                return this.m_Double_Start1Stephour;
            }
            set
            {
                this.m_Double_Start1Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 330, padded to two digits in the text.
        /// </summary>
        private byte m_Double_Start1Stepmin;
        public byte Double_Start1Stepmin 
        {
            get
            {
                return this.m_Double_Start1Stepmin;
            }
            set
            {
                this.m_Double_Start1Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 332.
        /// </summary>
        private byte m_Double_Start2Stephour;
        public byte Double_Start2Stephour 
        {
            get
            {
                return this.m_Double_Start2Stephour;
            }
            set
            {
                this.m_Double_Start2Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 332.
        /// </summary>
        private byte m_Double_Start2Stepmin;
        public byte Double_Start2Stepmin 
        {
            get
            {
                return this.m_Double_Start2Stepmin;
            }
            set
            {
                this.m_Double_Start2Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 334.
        /// </summary>
        private byte m_Double_Start3Stephour;
        public byte Double_Start3Stephour 
        {
            get
            {
                return this.m_Double_Start3Stephour;
            }
            set
            {
                this.m_Double_Start3Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 334.
        /// </summary>
        private byte m_Double_Start3Stepmin;
        public byte Double_Start3Stepmin 
        {
            get
            {
                return this.m_Double_Start3Stepmin;
            }
            set
            {
                this.m_Double_Start3Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 336.
        /// </summary>
        private byte m_Double_Start4Stephour;
        public byte Double_Start4Stephour 
        {
            get
            {
                return this.m_Double_Start4Stephour;
            }
            set
            {
                this.m_Double_Start4Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 336.
        /// </summary>
        private byte m_Double_Start4Stepmin;
        public byte Double_Start4Stepmin 
        {
            get
            {
                return this.m_Double_Start4Stepmin;
            }
            set
            {
                this.m_Double_Start4Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 338.
        /// </summary>
        private byte m_Double_Start5Stephour;
        public byte Double_Start5Stephour 
        {
            get
            {
                return this.m_Double_Start5Stephour;
            }
            set
            {
                this.m_Double_Start5Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 338.
        /// </summary>
        private byte m_Double_Start5Stepmin;
        public byte Double_Start5Stepmin 
        {
            get
            {
                return this.m_Double_Start5Stepmin;
            }
            set
            {
                this.m_Double_Start5Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 340.
        /// </summary>
        private byte m_Double_Start6Stephour;
        public byte Double_Start6Stephour 
        {
            get
            {
                return this.m_Double_Start6Stephour;
            }
            set
            {
                this.m_Double_Start6Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 340.
        /// </summary>
        private byte m_Double_Start6Stepmin;
        public byte Double_Start6Stepmin 
        {
            get
            {
                return this.m_Double_Start6Stepmin;
            }
            set
            {
                this.m_Double_Start6Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 331.
        /// </summary>
        private byte m_Double_End1Stephour;
        public byte Double_End1Stephour 
        {
            get
            {
                return this.m_Double_End1Stephour;
            }
            set
            {
                this.m_Double_End1Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 331.
        /// </summary>
        private byte m_Double_End1Stepmin;
        public byte Double_End1Stepmin 
        {
            get
            {
                return this.m_Double_End1Stepmin;
            }
            set
            {
                this.m_Double_End1Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 333.
        /// </summary>
        private byte m_Double_End2Stephour;
        public byte Double_End2Stephour 
        {
            get
            {
                return this.m_Double_End2Stephour;
            }
            set
            {
                this.m_Double_End2Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 333.
        /// </summary>
        private byte m_Double_End2Stepmin;
        public byte Double_End2Stepmin 
        {
            get
            {
                return this.m_Double_End2Stepmin;
            }
            set
            {
                this.m_Double_End2Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 335.
        /// </summary>
        private byte m_Double_End3Stephour;
        public byte Double_End3Stephour 
        {
            get
            {
                return this.m_Double_End3Stephour;
            }
            set
            {
                this.m_Double_End3Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 335.
        /// </summary>
        private byte m_Double_End3Stepmin;
        public byte Double_End3Stepmin 
        {
            get
            {
                return this.m_Double_End3Stepmin;
            }
            set
            {
                this.m_Double_End3Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 337.
        /// </summary>
        private byte m_Double_End4Stephour;
        public byte Double_End4Stephour 
        {
            get
            {
                return this.m_Double_End4Stephour;
            }
            set
            {
                this.m_Double_End4Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 337.
        /// </summary>
        private byte m_Double_End4Stepmin;
        public byte Double_End4Stepmin 
        {
            get
            {
                return this.m_Double_End4Stepmin;
            }
            set
            {
                this.m_Double_End4Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 339.
        /// </summary>
        private byte m_Double_End5Stephour;
        public byte Double_End5Stephour 
        {
            get
            {
                return this.m_Double_End5Stephour;
            }
            set
            {
                this.m_Double_End5Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 339.
        /// </summary>
        private byte m_Double_End5Stepmin;
        public byte Double_End5Stepmin 
        {
            get
            {
                return this.m_Double_End5Stepmin;
            }
            set
            {
                this.m_Double_End5Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 341.
        /// </summary>
        private byte m_Double_End6Stephour;
        public byte Double_End6Stephour 
        {
            get
            {
                return this.m_Double_End6Stephour;
            }
            set
            {
                this.m_Double_End6Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 341.
        /// </summary>
        private byte m_Double_End6Stepmin;
        public byte Double_End6Stepmin 
        {
            get
            {
                return this.m_Double_End6Stepmin;
            }
            set
            {
                this.m_Double_End6Stepmin = value; 
            }
        }


        /// <summary>
        /// The value at address 342 times 0.1 with one decimal and "℃".
        /// </summary>
        private string m_Double_Temp1Step;
        public string Double_Temp1Step 
        {
            get
            {
                return this.m_Double_Temp1Step;
            }
            set
            {
                this.m_Double_Temp1Step = value; 
            }
        }

        /// <summary>
        /// The value at address 343 times 0.1 with one decimal and "℃".
        /// </summary>
        private string m_Double_Temp2Step;
        public string Double_Temp2Step 
        {
            get
            {
                return this.m_Double_Temp2Step;
            }
            set
            {
                this.m_Double_Temp2Step = value; 
            }
        }

        /// <summary>
        /// The value at address 344 times 0.1 with one decimal and "℃".
        /// </summary>
        private string m_Double_Temp3Step;
        public string Double_Temp3Step 
        {
            get
            {
                return this.m_Double_Temp3Step;
            }
            set
            {
                this.m_Double_Temp3Step = value; 
            }
        }

        /// <summary>
        /// The value at address 345 times 0.1 with one decimal and "℃".
        /// </summary>
        private string m_Double_Temp4Step;
        public string Double_Temp4Step 
        {
            get
            {
                return this.m_Double_Temp4Step;
            }
            set
            {
                this.m_Double_Temp4Step = value;
            }
        }

        /// <summary>
        /// The value at address 346 times 0.1 with one decimal and "℃".
        /// </summary>
        private string m_Double_Temp5Step;
        public string Double_Temp5Step 
        {
            get
            {
                return this.m_Double_Temp5Step;
            }
            set
            {
                this.m_Double_Temp5Step = value; 
            }
        }

        /// <summary>
        /// The value at address 347 times 0.1 with one decimal and "℃".
        /// </summary>
        private string m_Double_Temp6Step;
        public string Double_Temp6Step 
        {
            get
            {
                return this.m_Double_Temp6Step;
            }
            set
            {
                this.m_Double_Temp6Step = value; 
            }
        }


        /// <summary>
        /// The value at address 348 times 0.1 with one decimal and "℃". This fan has no step
        /// schedule in this model, only this setpoint and Ra_Fan_Tempdev.
        /// </summary>
        private string m_Ra_Fan_TempSet;
        public string Ra_Fan_TempSet 
        {
            get
            {
                return this.m_Ra_Fan_TempSet;
            }
            set
            {
                this.m_Ra_Fan_TempSet = value; 
            }
        }


        /// <summary>
        /// The value at address 349 times 0.1 with one decimal and "℃".
        /// </summary>
        private string m_Ra_Fan_Tempdev;
        public string Ra_Fan_Tempdev 
        {
            get
            {
                return this.m_Ra_Fan_Tempdev;
            }
            set
            {
                this.m_Ra_Fan_Tempdev = value; 
            }
        }


        /// <summary>
        /// The value at address 350 times 0.1 with one decimal and "℃".
        /// </summary>
        private string m_Floating_Fan_Tempdev;
        public string Floating_Fan_Tempdev 
        {
            get
            {
                return this.m_Floating_Fan_Tempdev;
            }
            set
            {
                this.m_Floating_Fan_Tempdev = value; 
            }
        }

        /// <summary>
        /// Bit 0 of the step-enable word at address 351, mapped to the "used" or "unused" text.
        /// </summary>
        private string m_Floating_Fan_1Step_Use;
        public string Floating_Fan_1Step_Use 
        {
            get
            {
                return this.m_Floating_Fan_1Step_Use;
            }
            set
            {
                this.m_Floating_Fan_1Step_Use = value; 
            }
        }

        /// <summary>
        /// Bit 1 of the step-enable word at address 351.
        /// </summary>
        private string m_Floating_Fan_2Step_Use;
        public string Floating_Fan_2Step_Use 
        {
            get
            {
                return this.m_Floating_Fan_2Step_Use;
            }
            set
            {
                this.m_Floating_Fan_2Step_Use = value;
            }
        }

        /// <summary>
        /// Bit 2 of the step-enable word at address 351.
        /// </summary>
        private string m_Floating_Fan_3Step_Use;
        public string Floating_Fan_3Step_Use 
        {
            get
            {
                return this.m_Floating_Fan_3Step_Use;
            }
            set
            {
                this.m_Floating_Fan_3Step_Use = value; 
            }
        }

        /// <summary>
        /// Bit 3 of the step-enable word at address 351.
        /// </summary>
        private string m_Floating_Fan_4Step_Use;
        public string Floating_Fan_4Step_Use 
        {
            get
            {
                return this.m_Floating_Fan_4Step_Use;
            }
            set
            {
                this.m_Floating_Fan_4Step_Use = value; 
            }
        }

        /// <summary>
        /// Bit 4 of the step-enable word at address 351.
        /// </summary>
        private string m_Floating_Fan_5Step_Use;
        public string Floating_Fan_5Step_Use 
        {
            get
            {
                return this.m_Floating_Fan_5Step_Use;
            }
            set
            {
                this.m_Floating_Fan_5Step_Use = value; 
            }
        }

        /// <summary>
        /// Bit 5 of the step-enable word at address 351.
        /// </summary>
        private string m_Floating_Fan_6Step_Use;
        public string Floating_Fan_6Step_Use 
        {
            get
            {
                return this.m_Floating_Fan_6Step_Use;
            }
            set
            {
                this.m_Floating_Fan_6Step_Use = value; 
            }
        }


        /// <summary>
        /// Display text built from the hour and minute bytes at address 352.
        /// </summary>
        private string m_Floating_Fan_Start1Step;
        public string Floating_Fan_Start1Step 
        {
            get
            {
                return this.m_Floating_Fan_Start1Step;
            }
            set
            {
                this.m_Floating_Fan_Start1Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the bytes at address 354.
        /// </summary>
        private string m_Floating_Fan_Start2Step;
        public string Floating_Fan_Start2Step 
        {
            get
            {
                return this.m_Floating_Fan_Start2Step;
            }
            set
            {
                this.m_Floating_Fan_Start2Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the bytes at address 356.
        /// </summary>
        private string m_Floating_Fan_Start3Step;
        public string Floating_Fan_Start3Step 
        {
            get
            {
                return this.m_Floating_Fan_Start3Step;
            }
            set
            {
                this.m_Floating_Fan_Start3Step = value;
            }
        }

        /// <summary>
        /// Display text built from the bytes at address 358.
        /// </summary>
        private string m_Floating_Fan_Start4Step;
        public string Floating_Fan_Start4Step 
        {
            get
            {
                return this.m_Floating_Fan_Start4Step;
            }
            set
            {
                this.m_Floating_Fan_Start4Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the bytes at address 360.
        /// </summary>
        private string m_Floating_Fan_Start5Step;
        public string Floating_Fan_Start5Step 
        {
            get
            {
                return this.m_Floating_Fan_Start5Step;
            }
            set
            {
                this.m_Floating_Fan_Start5Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the bytes at address 362.
        /// </summary>
        private string m_Floating_Fan_Start6Step;
        public string Floating_Fan_Start6Step 
        {
            get
            {
                return this.m_Floating_Fan_Start6Step;
            }
            set
            {
                this.m_Floating_Fan_Start6Step = value; 
            }
        }


        /// <summary>
        /// Display text built from the bytes at address 353.
        /// </summary>
        private string m_Floating_Fan_End1Step;
        public string Floating_Fan_End1Step 
        {
            get
            {
                return this.m_Floating_Fan_End1Step;
            }
            set
            {
                this.m_Floating_Fan_End1Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the bytes at address 355.
        /// </summary>
        private string m_Floating_Fan_End2Step;
        public string Floating_Fan_End2Step 
        {
            get
            {
                return this.m_Floating_Fan_End2Step;
            }
            set
            {
                this.m_Floating_Fan_End2Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the bytes at address 357.
        /// </summary>
        private string m_Floating_Fan_End3Step;
        public string Floating_Fan_End3Step 
        {
            get
            {
                return this.m_Floating_Fan_End3Step;
            }
            set
            {
                this.m_Floating_Fan_End3Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the bytes at address 359.
        /// </summary>
        private string m_Floating_Fan_End4Step;
        public string Floating_Fan_End4Step 
        {
            get
            {
                return this.m_Floating_Fan_End4Step;
            }
            set
            {
                this.m_Floating_Fan_End4Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the bytes at address 361.
        /// </summary>
        private string m_Floating_Fan_End5Step;
        public string Floating_Fan_End5Step 
        {
            get
            {
                return this.m_Floating_Fan_End5Step;
            }
            set
            {
                this.m_Floating_Fan_End5Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the bytes at address 363.
        /// </summary>
        private string m_Floating_Fan_End6Step;
        public string Floating_Fan_End6Step 
        {
            get
            {
                return this.m_Floating_Fan_End6Step;
            }
            set
            {
                this.m_Floating_Fan_End6Step = value; 
            }
        }

        /// <summary>
        /// High byte of address 352. It is read before Floating_Fan_Start1Step is built from it.
        /// </summary>
        private byte m_Floating_Fan_Start1Stephour;
        public byte Floating_Fan_Start1Stephour 
        {
            get
            {
                return this.m_Floating_Fan_Start1Stephour;
            }
            set
            {
                this.m_Floating_Fan_Start1Stephour = value;
            }
        }

        /// <summary>
        /// Low byte of address 352, padded to two digits in the text.
        /// </summary>
        private byte m_Floating_Fan_Start1Stepmin;
        public byte Floating_Fan_Start1Stepmin 
        {
            get
            {
                return this.m_Floating_Fan_Start1Stepmin;
            }
            set
            {
                this.m_Floating_Fan_Start1Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 354.
        /// </summary>
        private byte m_Floating_Fan_Start2Stephour;
        public byte Floating_Fan_Start2Stephour 
        {
            get
            {
                return this.m_Floating_Fan_Start2Stephour;
            }
            set
            {
                this.m_Floating_Fan_Start2Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 354.
        /// </summary>
        private byte m_Floating_Fan_Start2Stepmin;
        public byte Floating_Fan_Start2Stepmin 
        {
            get
            {
                return this.m_Floating_Fan_Start2Stepmin;
            }
            set
            {
                this.m_Floating_Fan_Start2Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 356.
        /// </summary>
        private byte m_Floating_Fan_Start3Stephour;
        public byte Floating_Fan_Start3Stephour 
        {
            get
            {
                return this.m_Floating_Fan_Start3Stephour;
            }
            set
            {
                this.m_Floating_Fan_Start3Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 356.
        /// </summary>
        private byte m_Floating_Fan_Start3Stepmin;
        public byte Floating_Fan_Start3Stepmin 
        {
            get
            {
                return this.m_Floating_Fan_Start3Stepmin;
            }
            set
            {
                this.m_Floating_Fan_Start3Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 358.
        /// </summary>
        private byte m_Floating_Fan_Start4Stephour;
        public byte Floating_Fan_Start4Stephour 
        {
            get
            {
                return this.m_Floating_Fan_Start4Stephour;
            }
            set
            {
                this.m_Floating_Fan_Start4Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 358.
        /// </summary>
        private byte m_Floating_Fan_Start4Stepmin;
        public byte Floating_Fan_Start4Stepmin 
        {
            get
            {
                return this.m_Floating_Fan_Start4Stepmin;
            }
            set
            {
                this.m_Floating_Fan_Start4Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 360.
        /// </summary>
        private byte m_Floating_Fan_Start5Stephour;
        public byte Floating_Fan_Start5Stephour 
        {
            get
            {
                return this.m_Floating_Fan_Start5Stephour;
            }
            set
            {
                this.m_Floating_Fan_Start5Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 360.
        /// </summary>
        private byte m_Floating_Fan_Start5Stepmin;
        public byte Floating_Fan_Start5Stepmin 
        {
            get
            {
                return this.m_Floating_Fan_Start5Stepmin;
            }
            set
            {
                this.m_Floating_Fan_Start5Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 362.
        /// </summary>
        private byte m_Floating_Fan_Start6Stephour;
        public byte Floating_Fan_Start6Stephour 
        {
            get
            {
                return this.m_Floating_Fan_Start6Stephour;
            }
            set
            {
                this.m_Floating_Fan_Start6Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 362.
        /// </summary>
        private byte m_Floating_Fan_Start6Stepmin;
        public byte Floating_Fan_Start6Stepmin 
        {
            get
            {
                return this.m_Floating_Fan_Start6Stepmin;
            }
            set
            {
                this.m_Floating_Fan_Start6Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 353.
        /// </summary>
        private byte m_Floating_Fan_End1Stephour;
        public byte Floating_Fan_End1Stephour 
        {
            get
            {
                return this.m_Floating_Fan_End1Stephour;
            }
            set
            {
                this.m_Floating_Fan_End1Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 353.
        /// </summary>
        private byte m_Floating_Fan_End1Stepmin;
        public byte Floating_Fan_End1Stepmin 
        {
            get
            {
                return this.m_Floating_Fan_End1Stepmin;
            }
            set
            {
                this.m_Floating_Fan_End1Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 355.
        /// </summary>
        private byte m_Floating_Fan_End2Stephour;
        public byte Floating_Fan_End2Stephour 
        {
            get
            {
                return this.m_Floating_Fan_End2Stephour;
            }
            set
            {
                this.m_Floating_Fan_End2Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 355.
        /// </summary>
        private byte m_Floating_Fan_End2Stepmin;
        public byte Floating_Fan_End2Stepmin 
        {
            get
            {
                return this.m_Floating_Fan_End2Stepmin;
            }
            set
            {
                this.m_Floating_Fan_End2Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 357.
        /// </summary>
        private byte m_Floating_Fan_End3Stephour;
        public byte Floating_Fan_End3Stephour 
        {
            get
            {
                return this.m_Floating_Fan_End3Stephour;
            }
            set
            {
                this.m_Floating_Fan_End3Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 357.
        /// </summary>
        private byte m_Floating_Fan_End3Stepmin;
        public byte Floating_Fan_End3Stepmin 
        {
            get
            {
                return this.m_Floating_Fan_End3Stepmin;
            }
            set
            {
                this.m_Floating_Fan_End3Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 359.
        /// </summary>
        private byte m_Floating_Fan_End4Stephour;
        public byte Floating_Fan_End4Stephour 
        {
            get
            {
                return this.m_Floating_Fan_End4Stephour;
            }
            set
            {
                this.m_Floating_Fan_End4Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 359.
        /// </summary>
        private byte m_Floating_Fan_End4Stepmin;
        public byte Floating_Fan_End4Stepmin 
        {
            get
            {
                return this.m_Floating_Fan_End4Stepmin;
            }
            set
            {
                this.m_Floating_Fan_End4Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 361.
        /// </summary>
        private byte m_Floating_Fan_End5Stephour;
        public byte Floating_Fan_End5Stephour 
        {
            get
            {
                return this.m_Floating_Fan_End5Stephour;
            }
            set
            {
                this.m_Floating_Fan_End5Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 361.
        /// </summary>
        private byte m_Floating_Fan_End5Stepmin;
        public byte Floating_Fan_End5Stepmin 
        {
            get
            {
                return this.m_Floating_Fan_End5Stepmin;
            }
            set
            {
                this.m_Floating_Fan_End5Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 363.
        /// </summary>
        private byte m_Floating_Fan_End6Stephour;
        public byte Floating_Fan_End6Stephour 
        {
            get
            {
                return this.m_Floating_Fan_End6Stephour;
            }
            set
            {
                this.m_Floating_Fan_End6Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 363.
        /// </summary>
        private byte m_Floating_Fan_End6Stepmin;
        public byte Floating_Fan_End6Stepmin 
        {
            get
            {
                return this.m_Floating_Fan_End6Stepmin;
            }
            set
            {
                this.m_Floating_Fan_End6Stepmin = value; 
            }
        }


        /// <summary>
        /// The value at address 364 times 0.1 with one decimal and "℃", so 180 becomes "18.0℃".
        /// Unlike the other three groups, the floating fan has low and high limits here instead of
        /// six per-step temperatures.
        /// </summary>
        private string m_Floating_Fan_TempLow;
        public string Floating_Fan_TempLow 
        {
            get
            {
                return this.m_Floating_Fan_TempLow;
            }
            set
            {
                this.m_Floating_Fan_TempLow = value; 
            }
        }

        /// <summary>
        /// The value at address 365 times 0.1 with one decimal and "℃".
        /// </summary>
        private string m_Floating_Fan_TempHigh;
        public string Floating_Fan_TempHigh 
        {
            get
            {
                return this.m_Floating_Fan_TempHigh;
            }
            set
            {
                this.m_Floating_Fan_TempHigh = value; 
            }
        }


        /// <summary>
        /// The value at address 370 times 0.1 with one decimal and "℃".
        /// </summary>
        private string m_Heating_Hotwater_TempSet;
        public string Heating_Hotwater_TempSet 
        {
            get
            {
                return this.m_Heating_Hotwater_TempSet;
            }
            set
            {
                this.m_Heating_Hotwater_TempSet = value; 
            }
        }

        /// <summary>
        /// The value at address 371 times 0.1 with one decimal and "℃".
        /// </summary>
        private string m_Heating_Hotwater_Tempdev;
        public string Heating_Hotwater_Tempdev 
        {
            get
            {
                return this.m_Heating_Hotwater_Tempdev;
            }
            set
            {
                this.m_Heating_Hotwater_Tempdev = value; 
            }
        }

        /// <summary>
        /// Bit 0 of the step-enable word at address 372, mapped to the "used" or "unused" text.
        /// </summary>
        private string m_Heating_Hotwater_1Step_Use;
        public string Heating_Hotwater_1Step_Use 
        {
            get
            {
                return this.m_Heating_Hotwater_1Step_Use;
            }
            set
            {
                this.m_Heating_Hotwater_1Step_Use = value; 
            }
        }

        /// <summary>
        /// Bit 1 of the step-enable word at address 372.
        /// </summary>
        private string m_Heating_Hotwater_2Step_Use;
        public string Heating_Hotwater_2Step_Use 
        {
            get
            {
                return this.m_Heating_Hotwater_2Step_Use;
            }
            set
            {
                this.m_Heating_Hotwater_2Step_Use = value; 
            }
        }

        /// <summary>
        /// Bit 2 of the step-enable word at address 372.
        /// </summary>
        private string m_Heating_Hotwater_3Step_Use;
        public string Heating_Hotwater_3Step_Use 
        {
            get
            {
                return this.m_Heating_Hotwater_3Step_Use;
            }
            set
            {
                this.m_Heating_Hotwater_3Step_Use = value; 
            }
        }

        /// <summary>
        /// Bit 3 of the step-enable word at address 372.
        /// </summary>
        private string m_Heating_Hotwater_4Step_Use;
        public string Heating_Hotwater_4Step_Use 
        {
            get
            {
                return this.m_Heating_Hotwater_4Step_Use;
            }
            set
            {
                this.m_Heating_Hotwater_4Step_Use = value; 
            }
        }

        /// <summary>
        /// Bit 4 of the step-enable word at address 372.
        /// </summary>
        private string m_Heating_Hotwater_5Step_Use;
        public string Heating_Hotwater_5Step_Use 
        {
            get
            {
                return this.m_Heating_Hotwater_5Step_Use;
            }
            set
            {
                this.m_Heating_Hotwater_5Step_Use = value;
            }
        }

        /// <summary>
        /// Bit 5 of the step-enable word at address 372.
        /// </summary>
        private string m_Heating_Hotwater_6Step_Use;
        public string Heating_Hotwater_6Step_Use 
        {
            get
            {
                return this.m_Heating_Hotwater_6Step_Use;
            }
            set
            {
                this.m_Heating_Hotwater_6Step_Use = value;
            }
        }

        /// <summary>
        /// Display text built from the hour and minute bytes at address 373.
        /// </summary>
        private string m_Heating_Hotwater_Start1Step;
        public string Heating_Hotwater_Start1Step 
        {
            get
            {
                return this.m_Heating_Hotwater_Start1Step;
            }
            set
            {
                this.m_Heating_Hotwater_Start1Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the bytes at address 375.
        /// </summary>
        private string m_Heating_Hotwater_Start2Step;
        public string Heating_Hotwater_Start2Step 
        {
            get
            {
                return this.m_Heating_Hotwater_Start2Step;
            }
            set
            {
                this.m_Heating_Hotwater_Start2Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the bytes at address 377.
        /// </summary>
        private string m_Heating_Hotwater_Start3Step;
        public string Heating_Hotwater_Start3Step 
        {
            get
            {
                return this.m_Heating_Hotwater_Start3Step;
            }
            set
            {
                this.m_Heating_Hotwater_Start3Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the bytes at address 379.
        /// </summary>
        private string m_Heating_Hotwater_Start4Step;
        public string Heating_Hotwater_Start4Step 
        {
            get
            {
                return this.m_Heating_Hotwater_Start4Step;
            }
            set
            {
                this.m_Heating_Hotwater_Start4Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the bytes at address 381.
        /// </summary>
        private string m_Heating_Hotwater_Start5Step;
        public string Heating_Hotwater_Start5Step 
        {
            get
            {
                return this.m_Heating_Hotwater_Start5Step;
            }
            set
            {
                this.m_Heating_Hotwater_Start5Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the bytes at address 383.
        /// </summary>
        private string m_Heating_Hotwater_Start6Step;
        public string Heating_Hotwater_Start6Step 
        {
            get
            {
                return this.m_Heating_Hotwater_Start6Step;
            }
            set
            {
                this.m_Heating_Hotwater_Start6Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the bytes at address 374.
        /// </summary>
        private string m_Heating_Hotwater_End1Step;
        public string Heating_Hotwater_End1Step 
        {
            get
            {
                return this.m_Heating_Hotwater_End1Step;
            }
            set
            {
                this.m_Heating_Hotwater_End1Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the bytes at address 376.
        /// </summary>
        private string m_Heating_Hotwater_End2Step;
        public string Heating_Hotwater_End2Step 
        {
            get
            {
                return this.m_Heating_Hotwater_End2Step;
            }
            set
            {
                this.m_Heating_Hotwater_End2Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the bytes at address 378.
        /// </summary>
        private string m_Heating_Hotwater_End3Step;
        public string Heating_Hotwater_End3Step 
        {
            get
            {
                return this.m_Heating_Hotwater_End3Step;
            }
            set
            {
                this.m_Heating_Hotwater_End3Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the bytes at address 380.
        /// </summary>
        private string m_Heating_Hotwater_End4Step;
        public string Heating_Hotwater_End4Step 
        {
            get
            {
                return this.m_Heating_Hotwater_End4Step;
            }
            set
            {
                this.m_Heating_Hotwater_End4Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the bytes at address 382.
        /// </summary>
        private string m_Heating_Hotwater_End5Step;
        public string Heating_Hotwater_End5Step 
        {
            get
            {
                return this.m_Heating_Hotwater_End5Step;
            }
            set
            {
                this.m_Heating_Hotwater_End5Step = value; 
            }
        }

        /// <summary>
        /// Display text built from the bytes at address 384.
        /// </summary>
        private string m_Heating_Hotwater_End6Step;
        public string Heating_Hotwater_End6Step 
        {
            get
            {
                return this.m_Heating_Hotwater_End6Step;
            }
            set
            {
                this.m_Heating_Hotwater_End6Step = value; 
            }
        }

        /// <summary>
        /// High byte of address 373. It is read before Heating_Hotwater_Start1Step is built from
        /// it.
        /// </summary>
        private byte m_Heating_Hotwater_Start1Stephour;
        public byte Heating_Hotwater_Start1Stephour 
        {
            get
            {
                return this.m_Heating_Hotwater_Start1Stephour;
            }
            set
            {
                this.m_Heating_Hotwater_Start1Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 373, padded to two digits in the text.
        /// </summary>
        private byte m_Heating_Hotwater_Start1Stepmin;
        public byte Heating_Hotwater_Start1Stepmin 
        {
            get
            {
                return this.m_Heating_Hotwater_Start1Stepmin;
            }
            set
            {
                this.m_Heating_Hotwater_Start1Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 375.
        /// </summary>
        private byte m_Heating_Hotwater_Start2Stephour;
        public byte Heating_Hotwater_Start2Stephour 
        {
            get
            {
                return this.m_Heating_Hotwater_Start2Stephour;
            }
            set
            {
                this.m_Heating_Hotwater_Start2Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 375.
        /// </summary>
        private byte m_Heating_Hotwater_Start2Stepmin;
        public byte Heating_Hotwater_Start2Stepmin 
        {
            get
            {
                return this.m_Heating_Hotwater_Start2Stepmin;
            }
            set
            {
                this.m_Heating_Hotwater_Start2Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 377.
        /// </summary>
        private byte m_Heating_Hotwater_Start3Stephour;
        public byte Heating_Hotwater_Start3Stephour 
        {
            get
            {
                return this.m_Heating_Hotwater_Start3Stephour;
            }
            set
            {
                this.m_Heating_Hotwater_Start3Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 377.
        /// </summary>
        private byte m_Heating_Hotwater_Start3Stepmin;
        public byte Heating_Hotwater_Start3Stepmin 
        {
            get
            {
                return this.m_Heating_Hotwater_Start3Stepmin;
            }
            set
            {
                this.m_Heating_Hotwater_Start3Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 379.
        /// </summary>
        private byte m_Heating_Hotwater_Start4Stephour;
        public byte Heating_Hotwater_Start4Stephour 
        {
            get
            {
                return this.m_Heating_Hotwater_Start4Stephour;
            }
            set
            {
                this.m_Heating_Hotwater_Start4Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 379.
        /// </summary>
        private byte m_Heating_Hotwater_Start4Stepmin;
        public byte Heating_Hotwater_Start4Stepmin 
        {
            get
            {
                return this.m_Heating_Hotwater_Start4Stepmin;
            }
            set
            {
                this.m_Heating_Hotwater_Start4Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 381.
        /// </summary>
        private byte m_Heating_Hotwater_Start5Stephour;
        public byte Heating_Hotwater_Start5Stephour 
        {
            get
            {
                return this.m_Heating_Hotwater_Start5Stephour;
            }
            set
            {
                this.m_Heating_Hotwater_Start5Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 381.
        /// </summary>
        private byte m_Heating_Hotwater_Start5Stepmin;
        public byte Heating_Hotwater_Start5Stepmin 
        {
            get
            {
                return this.m_Heating_Hotwater_Start5Stepmin;
            }
            set
            {
                this.m_Heating_Hotwater_Start5Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 383.
        /// </summary>
        private byte m_Heating_Hotwater_Start6Stephour;
        public byte Heating_Hotwater_Start6Stephour 
        {
            get
            {
                return this.m_Heating_Hotwater_Start6Stephour;
            }
            set
            {
                this.m_Heating_Hotwater_Start6Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 383.
        /// </summary>
        private byte m_Heating_Hotwater_Start6Stepmin;
        public byte Heating_Hotwater_Start6Stepmin 
        {
            get
            {
                return this.m_Heating_Hotwater_Start6Stepmin;
            }
            set
            {
                this.m_Heating_Hotwater_Start6Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 374.
        /// </summary>
        private byte m_Heating_Hotwater_End1Stephour;
        public byte Heating_Hotwater_End1Stephour 
        {
            get
            {
                return this.m_Heating_Hotwater_End1Stephour;
            }
            set
            {
                this.m_Heating_Hotwater_End1Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 374.
        /// </summary>
        private byte m_Heating_Hotwater_End1Stepmin;
        public byte Heating_Hotwater_End1Stepmin 
        {
            get
            {
                return this.m_Heating_Hotwater_End1Stepmin;
            }
            set
            {
                this.m_Heating_Hotwater_End1Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 376.
        /// </summary>
        private byte m_Heating_Hotwater_End2Stephour;
        public byte Heating_Hotwater_End2Stephour 
        {
            get
            {
                return this.m_Heating_Hotwater_End2Stephour;
            }
            set
            {
                this.m_Heating_Hotwater_End2Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 376.
        /// </summary>
        private byte m_Heating_Hotwater_End2Stepmin;
        public byte Heating_Hotwater_End2Stepmin 
        {
            get
            {
                return this.m_Heating_Hotwater_End2Stepmin;
            }
            set
            {
                this.m_Heating_Hotwater_End2Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 378.
        /// </summary>
        private byte m_Heating_Hotwater_End3Stephour;
        public byte Heating_Hotwater_End3Stephour 
        {
            get
            {
                return this.m_Heating_Hotwater_End3Stephour;
            }
            set
            {
                this.m_Heating_Hotwater_End3Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 378.
        /// </summary>
        private byte m_Heating_Hotwater_End3Stepmin;
        public byte Heating_Hotwater_End3Stepmin 
        {
            get
            {
                return this.m_Heating_Hotwater_End3Stepmin;
            }
            set
            {
                this.m_Heating_Hotwater_End3Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 380.
        /// </summary>
        private byte m_Heating_Hotwater_End4Stephour;
        public byte Heating_Hotwater_End4Stephour 
        {
            get
            {
                return this.m_Heating_Hotwater_End4Stephour;
            }
            set
            {
                this.m_Heating_Hotwater_End4Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 380.
        /// </summary>
        private byte m_Heating_Hotwater_End4Stepmin;
        public byte Heating_Hotwater_End4Stepmin 
        {
            get
            {
                return this.m_Heating_Hotwater_End4Stepmin;
            }
            set
            {
                this.m_Heating_Hotwater_End4Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 382.
        /// </summary>
        private byte m_Heating_Hotwater_End5Stephour;
        public byte Heating_Hotwater_End5Stephour 
        {
            get
            {
                return this.m_Heating_Hotwater_End5Stephour;
            }
            set
            {
                this.m_Heating_Hotwater_End5Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 382.
        /// </summary>
        private byte m_Heating_Hotwater_End5Stepmin;
        public byte Heating_Hotwater_End5Stepmin 
        {
            get
            {
                return this.m_Heating_Hotwater_End5Stepmin;
            }
            set
            {
                this.m_Heating_Hotwater_End5Stepmin = value; 
            }
        }

        /// <summary>
        /// High byte of address 384.
        /// </summary>
        private byte m_Heating_Hotwater_End6Stephour;
        public byte Heating_Hotwater_End6Stephour 
        {
            get
            {
                return this.m_Heating_Hotwater_End6Stephour;
            }
            set
            {
                this.m_Heating_Hotwater_End6Stephour = value; 
            }
        }

        /// <summary>
        /// Low byte of address 384.
        /// </summary>
        private byte m_Heating_Hotwater_End6Stepmin;
        public byte Heating_Hotwater_End6Stepmin 
        {
            get
            {
                return this.m_Heating_Hotwater_End6Stepmin;
            }
            set
            {
                this.m_Heating_Hotwater_End6Stepmin = value; 
            }
        }


        /// <summary>
        /// The value at address 385 times 0.1 with one decimal and "℃".
        /// </summary>
        private string m_Heating_Hotwater_Temp1Step;
        public string Heating_Hotwater_Temp1Step 
        {
            get
            {
                return this.m_Heating_Hotwater_Temp1Step;
            }
            set
            {
                this.m_Heating_Hotwater_Temp1Step = value; 
            }
        }

        /// <summary>
        /// The value at address 386 times 0.1 with one decimal and "℃".
        /// </summary>
        private string m_Heating_Hotwater_Temp2Step;
        public string Heating_Hotwater_Temp2Step 
        {
            get
            {
                return this.m_Heating_Hotwater_Temp2Step;
            }
            set
            {
                this.m_Heating_Hotwater_Temp2Step = value; 
            }
        }

        /// <summary>
        /// The value at address 387 times 0.1 with one decimal and "℃".
        /// </summary>
        private string m_Heating_Hotwater_Temp3Step;
        public string Heating_Hotwater_Temp3Step 
        {
            get
            {
                return this.m_Heating_Hotwater_Temp3Step;
            }
            set
            {
                this.m_Heating_Hotwater_Temp3Step = value; 
            }
        }

        /// <summary>
        /// The value at address 388 times 0.1 with one decimal and "℃".
        /// </summary>
        private string m_Heating_Hotwater_Temp4Step;
        public string Heating_Hotwater_Temp4Step 
        {
            get
            {
                return this.m_Heating_Hotwater_Temp4Step;
            }
            set
            {
                this.m_Heating_Hotwater_Temp4Step = value; 
            }
        }

        /// <summary>
        /// The value at address 389 times 0.1 with one decimal and "℃".
        /// </summary>
        private string m_Heating_Hotwater_Temp5Step;
        public string Heating_Hotwater_Temp5Step 
        {
            get
            {
                return this.m_Heating_Hotwater_Temp5Step;
            }
            set
            {
                this.m_Heating_Hotwater_Temp5Step = value; 
            }
        }

        /// <summary>
        /// The value at address 390 times 0.1 with one decimal and "℃", the highest address Update
        /// reads.
        /// </summary>
        private string m_Heating_Hotwater_Temp6Step;
        public string Heating_Hotwater_Temp6Step 
        {
            get
            {
                return this.m_Heating_Hotwater_Temp6Step;
            }
            set
            {
                this.m_Heating_Hotwater_Temp6Step = value; 
            }
        }
        #endregion

        #region [ JDA ]
        /// <summary>
        /// Bit 6 of the status word at address 245, the same word that feeds System_Run. Init
        /// resets it last, after the heating hot-water fields.
        /// </summary>
        private bool m_Gamwoodetection_State;
        public bool Gamwoodetection_State 
        {
            get
            {
                return this.m_Gamwoodetection_State;
            }
            set
            {
                this.m_Gamwoodetection_State = value; 
            }
        }
        #endregion


        /// <summary>
        /// Decodes one data block into every property in a fixed order. It reads the measured
        /// values, then the packed status and alarm words, DI contact types and delays, sensor
        /// setup, manual, auto and schedule modes, and finally the single-window, double-window,
        /// floating-fan and heating hot-water settings. Each read passes the array and a fixed
        /// address to a Util.CalAddress helper. Apart from the AI1 group, which depends on the
        /// selector at address 278, every property is overwritten on each call that passes the
        /// input check.
        /// </summary>
        public void Update(byte[] data)
        {
            // A null or empty array returns before any property changes or any notification is
            // raised, so the view keeps showing the previous values. Beyond these two checks the
            // method does no length checking of its own; every read goes through the
            // Util.CalAddress helpers.
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            // One scratch integer is reused for every read. Each block assigns it before use, so
            // no value carries over from one block to the next, including out of the AI1 branches.
            int ival = 0;


            // Temperature-like readings arrive as integers in tenths. A raw 235 at address 209
            // becomes PT1 = 23.5, and the same factor applies to PT2, NTC, Temp, Humi and the
            // STHC250 temperature and humidity.
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 209);
            this.PT1 = ival * 0.1;

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 210);
            this.PT2 = ival * 0.1;

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 211);
            this.NTC = ival * 0.1;

            // SRQ goes straight into an int property with no 0.1 factor, so its raw value is the
            // displayed value.
            this.SRQ = Util.CalAddress.mGetConverterAddrToInt16(data, 219);

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
            this.Temp = ival * 0.1;

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 224);
            this.Humi = ival * 0.1;

            // CO2 also stays unscaled, while the two readings around it are divided by ten.
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 225);
            this.STHC250_CO2 = ival;

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 226);
            this.STHC250_Temp = ival * 0.1;

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 227);
            this.STHC250_Humi = ival * 0.1;



            // Each output flag is one bit of the word at address 207. Shift precedence makes ival
            // >> n & 0x01 mean (ival >> n) & 1. For example, 0x0045 (binary 1000101) sets
            // Singleopen, Doubleopen and Heating_Hotwater and clears the other four flags.
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 207);
            this.Oouput_Singleopen = (ival >> 0 & 0x01) > 0 ? true : false;
            this.Oouput_Singleclose = (ival >> 1 & 0x01) > 0 ? true : false;
            this.Oouput_Doubleopen = (ival >> 2 & 0x01) > 0 ? true : false;
            this.Oouput_Doubleclose = (ival >> 3 & 0x01) > 0 ? true : false;
            this.Oouput_Rafan = (ival >> 4 & 0x01) > 0 ? true : false;
            this.Oouput_Floatingfan = (ival >> 5 & 0x01) > 0 ? true : false;
            this.Oouput_Heating_Hotwater = (ival >> 6 & 0x01) > 0 ? true : false;


            // Fourteen alarm flags are unpacked from bits 0 to 13 of the word at address 241. A
            // word of 0x2001 raises Alarm_PT1 and Alarm_EI_sensor only. A bit that was set on the
            // previous call and is clear now turns its flag back to false, because every flag is
            // rewritten.
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 241);
            this.Alarm_PT1 = (ival >> 0 & 0x01) > 0 ? true : false;
            this.Alarm_PT2 = (ival >> 1 & 0x01) > 0 ? true : false;
            this.Alarm_NTC = (ival >> 2 & 0x01) > 0 ? true : false;
            this.Alarm_ILL = (ival >> 3 & 0x01) > 0 ? true : false;
            this.Alarm_SRQ = (ival >> 4 & 0x01) > 0 ? true : false;
            this.Alarm_INT_NTC = (ival >> 5 & 0x01) > 0 ? true : false;
            this.Alarm_CP_01_Comm = (ival >> 6 & 0x01) > 0 ? true : false;
            this.Alarm_CP_01 = (ival >> 7 & 0x01) > 0 ? true : false;
            this.Alarm_Heating_Hotwater = (ival >> 8 & 0x01) > 0 ? true : false;
            this.Alarm_Ra_Fan = (ival >> 9 & 0x01) > 0 ? true : false;
            this.Alarm_Floating_Fan = (ival >> 10 & 0x01) > 0 ? true : false;
            this.Alarm_STHC_250_Comm = (ival >> 11 & 0x01) > 0 ? true : false;
            this.Alarm_STHC_250 = (ival >> 12 & 0x01) > 0 ? true : false;
            this.Alarm_EI_sensor = (ival >> 13 & 0x01) > 0 ? true : false;
          


            // Bits 0, 1 and 2 of address 245 feed three run and detection flags, and bit 6 feeds
            // Gamwoodetection_State. Bits 3 to 5 are not decoded.
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 245);
            this.System_Run = (ival >> 0 & 0x01) > 0 ? true : false;
            this.System_Run_Status = (ival >> 1 & 0x01) > 0 ? true : false;
            this.Gamwoo_Detection = (ival >> 2 & 0x01) > 0 ? true : false;
            this.Gamwoodetection_State = (ival >> 6 & 0x01) > 0 ? true : false;



            // Each bit of address 249 selects the text for one digital input: a set bit gives
            // "N.C" and a clear bit gives "N.O". A word of 0x0021 marks the single-window reset
            // and detection inputs "N.C" and the other four "N.O".
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 249);
            this.DISingle_Window_Reset = (ival >> 0 & 0x01) > 0 ? "N.C" : "N.O";
            this.DIDouble_Window_Reset = (ival >> 1 & 0x01) > 0 ? "N.C" : "N.O";
            this.DIHeating_Hotwater = (ival >> 2 & 0x01) > 0 ? "N.C" : "N.O";
            this.DIRa_Fan = (ival >> 3 & 0x01) > 0 ? "N.C" : "N.O";
            this.DIFloating_Fan = (ival >> 4 & 0x01) > 0 ? "N.C" : "N.O";
            this.DIGamwoo_Detection = (ival >> 5 & 0x01) > 0 ? "N.C" : "N.O";


            // The six delay words at addresses 250 to 255 share one rule. Zero becomes the
            // "unused" text, and any other value becomes the number followed directly by the "sec"
            // text. For example, a raw 15 gives "15" plus that text, with no space in between.
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 250);

            if (ival == 0)
                this.DITimeSingle_Window_Reset = Res2Str("unused");
            else
                this.DITimeSingle_Window_Reset = string.Format("{0}{1}", ival, Res2Str("sec"));
         
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 251);
            if (ival == 0)
                this.DITimeDouble_Window_Reset = Res2Str("unused");
            else
                this.DITimeDouble_Window_Reset = string.Format("{0}{1}", ival, Res2Str("sec"));

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 252);
            if (ival == 0)
                this.DITimeHeating_Hotwater = Res2Str("unused");
            else
                this.DITimeHeating_Hotwater = string.Format("{0}{1}", ival, Res2Str("sec"));

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 253);
            if (ival == 0)
                this.DITimeRa_Fan = Res2Str("unused");
            else
                this.DITimeRa_Fan = string.Format("{0}{1}", ival, Res2Str("sec"));

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 254);
            if (ival == 0)
                this.DITimeFloating_Fan = Res2Str("unused");
            else
                this.DITimeFloating_Fan = string.Format("{0}{1}", ival, Res2Str("sec"));

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            if (ival == 0)
                this.DITimeGamwoo_Detection = Res2Str("unused");
            else
                this.DITimeGamwoo_Detection = string.Format("{0}{1}", ival, Res2Str("sec"));


            // Addresses 275, 276 and 277 are separate words, and only bit 0 of each is tested. A
            // raw value of 2 therefore gives false.
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 275);
            this.Sensor_PT1_Use = (ival >> 0 & 0x01) > 0 ? true : false;



            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 276);
            this.Sensor_PT2_Use = (ival >> 0 & 0x01) > 0 ? true : false;

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 277);
            this.Sensor_NTC_Use = (ival >> 0 & 0x01) > 0 ? true : false;

            // The word at address 278 chooses what the AI1 input holds. Case 0 updates only
            // Sensor_AI1 and Sensor_AI1_Use. Cases 1 and 2 also refresh Sensor_AI1Text, AI1,
            // CurAI1 and the minimum, maximum and calibration texts with a matching unit. Any
            // other value matches no branch, so the whole AI1 group keeps its previous contents.
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 278);
            if (ival == 0)
            {
                this.Sensor_AI1 = Res2Str("unused");
                this.Sensor_AI1_Use = false;
            }
            else if (ival == 1)
            {
                // Illumination case. Every AI1 text set in this branch carries the literal unit
                // "lux".
                this.Sensor_AI1 = Res2Str("illumination");
                this.Sensor_AI1_Use = true;

                this.Sensor_AI1Text = Res2Str("illumination");

                // The current value comes from the 32-bit helper, called with 200 and 217, and is
                // not scaled. With AI1 = 1200, CurAI1 becomes "1200lux".
                this.AI1 = Util.CalAddress.mGetConverterAddrToInt32CDAB(data, 200, 217);
                this.CurAI1 = string.Format("{0}{1}", this.AI1, "lux");


                // The minimum and maximum also go through the 32-bit helper, at 287 and 289 with
                // the same 200 argument. The SRQ limits further down use the 16-bit helper
                // instead.
                ival = Util.CalAddress.mGetConverterAddrToInt32CDAB(data, 200, 287);
                this.Sensor_AI1_Min = string.Format("{0}lux", ival);

                ival = Util.CalAddress.mGetConverterAddrToInt32CDAB(data, 200, 289);
                this.Sensor_AI1_Max = string.Format("{0}lux", ival);

                // The calibration offset is a plain 16-bit read at address 284 with no 0.1 factor,
                // unlike the PT and NTC calibrations.
                ival = Util.CalAddress.mGetConverterAddrToInt16(data, 284);
                this.Sensor_AI1_Cal = string.Format("{0}lux", ival);
            }
            else if (ival == 2)
            {
                // External insolation case. It reads the same limit and calibration addresses as
                // the illumination case but tags each text with "W/㎡".
                this.Sensor_AI1 = Res2Str("external_insolation");
                this.Sensor_AI1_Use = true;

                this.Sensor_AI1Text = Res2Str("external_insolation");

                // Here the current value comes from a 16-bit read at address 228 instead of the
                // 32-bit read used for illumination. A raw 350 gives CurAI1 = "350W/㎡".
                this.AI1 = Util.CalAddress.mGetConverterAddrToInt16(data, 228);
                this.CurAI1 = string.Format("{0}{1}", this.AI1, "W/㎡");


                // These are the same 32-bit reads at 287 and 289 as in the illumination branch;
                // only the unit suffix differs.
                ival = Util.CalAddress.mGetConverterAddrToInt32CDAB(data, 200, 287);
                this.Sensor_AI1_Min = string.Format("{0}W/㎡", ival);

                ival = Util.CalAddress.mGetConverterAddrToInt32CDAB(data, 200, 289);
                this.Sensor_AI1_Max = string.Format("{0}W/㎡", ival);

                // The same 16-bit calibration read at address 284 as in the illumination branch,
                // with the "W/㎡" suffix.
                ival = Util.CalAddress.mGetConverterAddrToInt16(data, 284);
                this.Sensor_AI1_Cal = string.Format("{0}W/㎡", ival);
            }


            // Bit 0 of address 279 is read outside the selector logic, so it changes on every
            // Update.
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 279);
            this.Sensor_SRQ_Use = (ival >> 0 & 0x01) > 0 ? true : false;


            // Bit 0 of address 294. It is read before the calibration words at 281 to 285, but
            // because each read is independent, the order has no effect on the results.
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 294);
            this.Sensor_TH_Use = (ival >> 0 & 0x01) > 0 ? true : false;

            // The three temperature calibrations at 281 to 283 use the 0.1 factor with F1 format,
            // so 5 becomes "0.5℃" and 12 becomes "1.2℃".
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 281);
            this.Sensor_PT1_Cal = string.Format("{0:F1}℃",  ival * 0.1);

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 282);
            this.Sensor_PT2_Cal = string.Format("{0:F1}℃", ival * 0.1);

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 283);
            this.Sensor_NTC_Cal = string.Format("{0:F1}℃", ival * 0.1);

            // The SRQ calibration and limits at 285, 291 and 292 are shown unscaled with "W/㎡", so
            // 1000 becomes "1000W/㎡".
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 285);
            this.Sensor_SRQ_Cal = string.Format("{0}W/㎡", ival);

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 291);
            this.Sensor_SRQ_Min = string.Format("{0}W/㎡", ival);

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 292);
            this.Sensor_SRQ_Max = string.Format("{0}W/㎡", ival);

            // The temperature and humidity calibrations at 295 and 296 use the 0.1 factor with F1
            // format, so 20 gives "2.0℃" and "2.0%" respectively.
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 295);
            this.Sensor_Temp_Cal = string.Format("{0:F1}℃", ival * 0.1);

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 296);
            this.Sensor_Humi_Cal = string.Format("{0:F1}%", ival * 0.1);


            // Bits 0 to 4 of address 297 give each output's manual state as the literal "ON" or
            // "OFF". A word of 0x0003 turns both windows on and leaves the fans and heating off.
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 297);
            this.Manual_Single_Window = (ival >> 0 & 0x01) > 0 ? "ON" : "OFF";
            this.Manual_Double_Window = (ival >> 1 & 0x01) > 0 ? "ON" : "OFF";
            this.Manual_Ra_Fan = (ival >> 2 & 0x01) > 0 ? "ON" : "OFF";
            this.Manual_Floating_Fan = (ival >> 3 & 0x01) > 0 ? "ON" : "OFF";
            this.Manual_Heating_Hotwater = (ival >> 4 & 0x01) > 0 ? "ON" : "OFF";


            // The same five bit positions in address 298 choose between the Res2Str "auto" and
            // "manual" texts for each output.
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 298);
            this.Controlmode_Single_Window = (ival >> 0 & 0x01) > 0 ? Res2Str("auto") : Res2Str("manual");
            this.Controlmode_Double_Window = (ival >> 1 & 0x01) > 0 ? Res2Str("auto") : Res2Str("manual");
            this.Controlmode_Ra_Fan = (ival >> 2 & 0x01) > 0 ? Res2Str("auto") : Res2Str("manual");
            this.Controlmode_Floating_Fan = (ival >> 3 & 0x01) > 0 ? Res2Str("auto") : Res2Str("manual");
            this.Controlmode_Heating_Hotwater = (ival >> 4 & 0x01) > 0 ? Res2Str("auto") : Res2Str("manual");


            // Only three outputs have a schedule flag: bit 0 for the single window, bit 1 for the
            // double window and bit 4 for heating hot water. These match the bit positions in the
            // two words above. A set bit gives the "schedule" text and a clear bit gives
            // "continuity".
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 299);
            this.Schedule_Single_Window = (ival >> 0 & 0x01) > 0 ? Res2Str("schedule") : Res2Str("continuity");
            this.Schedule_Double_Window = (ival >> 1 & 0x01) > 0 ? Res2Str("schedule") : Res2Str("continuity");
            this.Schedule_Heating_Hotwater = (ival >> 4 & 0x01) > 0 ? Res2Str("schedule") : Res2Str("continuity");


            // Bit 0 of address 300.
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 300);
            this.STHC250_USE = (ival >> 0 & 0x01) > 0 ? true : false;


            // Bit 0 of address 301, shown as the "used" or "unused" text rather than a bool.
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 301);
            this.Gamwoodetection_USE = (ival >> 0 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");

            // The time at address 302 is always printed with the "sec" text, so 0 shows as "0"
            // plus that text. The waiting time at 303 that follows treats 0 as "unused" instead.
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 302);
            this.Time_Detect_Gamwoo = string.Format("{0}{1}", ival, Res2Str("sec"));

            // Zero at address 303 means "unused"; any other value means that many units of the
            // "sec" text.
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 303);
            if (ival == 0)
                this.Waiting_Time_Detect_Gamwoo = Res2Str("unused");
            else
                this.Waiting_Time_Detect_Gamwoo = string.Format("{0}{1}", ival, Res2Str("sec"));

            // The start time at address 304 has no zero rule and is always printed with the "sec"
            // text.
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 304);
            this.Single_Window_Starttime = string.Format("{0}{1}", ival, Res2Str("sec"));

            // Address 305 follows the zero-means-unused rule, like the waiting time at 303.
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 305);
            if (ival == 0)
                this.Waiting_Time_Singwindow = Res2Str("unused");
            else
                this.Waiting_Time_Singwindow = string.Format("{0}{1}", ival, Res2Str("sec"));

            // The setpoint and deviation at 306 and 307 are in tenths and printed with one
            // decimal, so 220 becomes "22.0℃" and 15 becomes "1.5℃".
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 306);
            this.Single_Window_Tempset = string.Format("{0:F1}{1}", ival * 0.1, "℃");

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 307);
            this.Single_WIndow_Tempdev = string.Format("{0:F1}{1}", ival * 0.1, "℃");

            // Bits 0 to 5 of address 308 enable steps 1 to 6. For example, 0x0023 (binary 100011)
            // marks steps 1, 2 and 6 as used and steps 3 to 5 as unused.
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 308);
            this.Single_1Step_Use = (ival >> 0 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            this.Single_2Step_Use = (ival >> 1 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            this.Single_3Step_Use = (ival >> 2 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            this.Single_4Step_Use = (ival >> 3 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            this.Single_5Step_Use = (ival >> 4 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            this.Single_6Step_Use = (ival >> 5 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");


            // Each step time is one word at an address: the high byte holds the hour and the low
            // byte the minute. Both bytes are stored first, and the text is then built from those
            // properties. Hour 7 and minute 5 give "7", the "hour2" text, a space, "05" and the
            // "minute" text, because the minute is padded to two digits and the hour is not.
            this.Single_Start1Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 309);
            this.Single_Start1Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 309);
            this.Single_Start1Step = string.Format("{0}{1} {2:D2}{3}", this.Single_Start1Stephour, Res2Str("hour2"), this.Single_Start1Stepmin, Res2Str("minute"));

            // End times sit directly after start times, so step 1's start and end are at 309 and
            // 310 and step 2 begins at 311. In general, step n starts at 309 + 2(n-1) and ends at
            // 310 + 2(n-1).
            this.Single_End1Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 310);
            this.Single_End1Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 310);
            this.Single_End1Step = string.Format("{0}{1} {2:D2}{3}", this.Single_End1Stephour, Res2Str("hour2"), this.Single_End1Stepmin, Res2Str("minute"));

            this.Single_Start2Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 311);
            this.Single_Start2Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 311);
            this.Single_Start2Step = string.Format("{0}{1} {2:D2}{3}", this.Single_Start2Stephour, Res2Str("hour2"), this.Single_Start2Stepmin, Res2Str("minute"));

            this.Single_End2Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 312);
            this.Single_End2Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 312);
            this.Single_End2Step = string.Format("{0}{1} {2:D2}{3}", this.Single_End2Stephour, Res2Str("hour2"), this.Single_End2Stepmin, Res2Str("minute"));

            this.Single_Start3Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 313);
            this.Single_Start3Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 313);
            this.Single_Start3Step = string.Format("{0}{1} {2:D2}{3}", this.Single_Start3Stephour, Res2Str("hour2"), this.Single_Start3Stepmin, Res2Str("minute"));

            this.Single_End3Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 314);
            this.Single_End3Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 314);
            this.Single_End3Step = string.Format("{0}{1} {2:D2}{3}", this.Single_End3Stephour, Res2Str("hour2"), this.Single_End3Stepmin, Res2Str("minute"));

            this.Single_Start4Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 315);
            this.Single_Start4Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 315);
            this.Single_Start4Step = string.Format("{0}{1} {2:D2}{3}", this.Single_Start4Stephour, Res2Str("hour2"), this.Single_Start4Stepmin, Res2Str("minute"));

            this.Single_End4Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 316);
            this.Single_End4Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 316);
            this.Single_End4Step = string.Format("{0}{1} {2:D2}{3}", this.Single_End4Stephour, Res2Str("hour2"), this.Single_End4Stepmin, Res2Str("minute"));

            this.Single_Start5Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 317);
            this.Single_Start5Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 317);
            this.Single_Start5Step = string.Format("{0}{1} {2:D2}{3}", this.Single_Start5Stephour, Res2Str("hour2"), this.Single_Start5Stepmin, Res2Str("minute"));

            this.Single_End5Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 318);
            this.Single_End5Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 318);
            this.Single_End5Step = string.Format("{0}{1} {2:D2}{3}", this.Single_End5Stephour, Res2Str("hour2"), this.Single_End5Stepmin, Res2Str("minute"));


            // Step 6 occupies 319 and 320, the last pair of the single-window table.
            this.Single_Start6Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 319);
            this.Single_Start6Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 319);
            this.Single_Start6Step = string.Format("{0}{1} {2:D2}{3}", this.Single_Start6Stephour, Res2Str("hour2"), this.Single_Start6Stepmin, Res2Str("minute"));

            this.Single_End6Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 320);
            this.Single_End6Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 320);
            this.Single_End6Step = string.Format("{0}{1} {2:D2}{3}", this.Single_End6Stephour, Res2Str("hour2"), this.Single_End6Stepmin, Res2Str("minute"));


            // The six per-step temperatures at 321 to 326 follow the time table and are printed in
            // tenths with one decimal, so 250 becomes "25.0℃".
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 321);
            this.Single_Temp1Step = string.Format("{0:F1}{1}", ival * 0.1, "℃");

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 322);
            this.Single_Temp2Step = string.Format("{0:F1}{1}", ival * 0.1, "℃");

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 323);
            this.Single_Temp3Step = string.Format("{0:F1}{1}", ival * 0.1, "℃");

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 324);
            this.Single_Temp4Step = string.Format("{0:F1}{1}", ival * 0.1, "℃");

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 325);
            this.Single_Temp5Step = string.Format("{0:F1}{1}", ival * 0.1, "℃");

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 326);
            this.Single_Temp6Step = string.Format("{0:F1}{1}", ival * 0.1, "℃");

            // The double-window block starts at 327 with its setpoint and deviation, laid out the
            // same way as the single-window block at 306 and 307.
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 327);
            this.Double_Window_Tempset = string.Format("{0:F1}{1}", ival * 0.1, "℃");

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 328);
            this.Double_WIndow_Tempdev = string.Format("{0:F1}{1}", ival * 0.1, "℃");


            // Bits 0 to 5 of address 329 enable double-window steps 1 to 6, using the same bit
            // layout as the single-window word at 308.
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 329);
            this.Double_1Step_Use = (ival >> 0 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            this.Double_2Step_Use = (ival >> 1 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            this.Double_3Step_Use = (ival >> 2 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            this.Double_4Step_Use = (ival >> 3 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            this.Double_5Step_Use = (ival >> 4 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            this.Double_6Step_Use = (ival >> 5 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");


            // The double-window time table runs from 330 to 341, with the same start/end
            // interleaving and high-byte hour, low-byte minute split as the single-window table.
            this.Double_Start1Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 330);
            this.Double_Start1Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 330);
            this.Double_Start1Step = string.Format("{0}{1} {2:D2}{3}", this.Double_Start1Stephour, Res2Str("hour2"), this.Double_Start1Stepmin, Res2Str("minute"));
          
            this.Double_End1Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 331);
            this.Double_End1Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 331);
            this.Double_End1Step = string.Format("{0}{1} {2:D2}{3}", this.Double_End1Stephour, Res2Str("hour2"), this.Double_End1Stepmin, Res2Str("minute"));

            this.Double_Start2Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 332);
            this.Double_Start2Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 332);
            this.Double_Start2Step = string.Format("{0}{1} {2:D2}{3}", this.Double_Start2Stephour, Res2Str("hour2"), this.Double_Start2Stepmin, Res2Str("minute"));

            this.Double_End2Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 333);
            this.Double_End2Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 333);
            this.Double_End2Step = string.Format("{0}{1} {2:D2}{3}", this.Double_End2Stephour, Res2Str("hour2"), this.Double_End2Stepmin, Res2Str("minute"));

            this.Double_Start3Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 334);
            this.Double_Start3Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 334);
            this.Double_Start3Step = string.Format("{0}{1} {2:D2}{3}", this.Double_Start3Stephour, Res2Str("hour2"), this.Double_Start3Stepmin, Res2Str("minute"));

            this.Double_End3Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 335);
            this.Double_End3Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 335);
            this.Double_End3Step = string.Format("{0}{1} {2:D2}{3}", this.Double_End3Stephour, Res2Str("hour2"), this.Double_End3Stepmin, Res2Str("minute"));

            this.Double_Start4Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 336);
            this.Double_Start4Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 336);
            this.Double_Start4Step = string.Format("{0}{1} {2:D2}{3}", this.Double_Start4Stephour, Res2Str("hour2"), this.Double_Start4Stepmin, Res2Str("minute"));

            this.Double_End4Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 337);
            this.Double_End4Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 337);
            this.Double_End4Step = string.Format("{0}{1} {2:D2}{3}", this.Double_End4Stephour, Res2Str("hour2"), this.Double_End4Stepmin, Res2Str("minute"));

            this.Double_Start5Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 338);
            this.Double_Start5Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 338);
            this.Double_Start5Step = string.Format("{0}{1} {2:D2}{3}", this.Double_Start5Stephour, Res2Str("hour2"), this.Double_Start5Stepmin, Res2Str("minute"));

            this.Double_End5Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 339);
            this.Double_End5Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 339);
            this.Double_End5Step = string.Format("{0}{1} {2:D2}{3}", this.Double_End5Stephour, Res2Str("hour2"), this.Double_End5Stepmin, Res2Str("minute"));

            this.Double_Start6Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 340);
            this.Double_Start6Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 340);
            this.Double_Start6Step = string.Format("{0}{1} {2:D2}{3}", this.Double_Start6Stephour, Res2Str("hour2"), this.Double_Start6Stepmin, Res2Str("minute"));

            this.Double_End6Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 341);
            this.Double_End6Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 341);
            this.Double_End6Step = string.Format("{0}{1} {2:D2}{3}", this.Double_End6Stephour, Res2Str("hour2"), this.Double_End6Stepmin, Res2Str("minute"));


            // The double-window per-step temperatures at 342 to 347 are printed in tenths with one
            // decimal and "℃".
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 342);
            this.Double_Temp1Step = string.Format("{0:F1}{1}", ival * 0.1, "℃");

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 343);
            this.Double_Temp2Step = string.Format("{0:F1}{1}", ival * 0.1, "℃");

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 344);
            this.Double_Temp3Step = string.Format("{0:F1}{1}", ival * 0.1, "℃");

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 345);
            this.Double_Temp4Step = string.Format("{0:F1}{1}", ival * 0.1, "℃");

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 346);
            this.Double_Temp5Step = string.Format("{0:F1}{1}", ival * 0.1, "℃");

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 347);
            this.Double_Temp6Step = string.Format("{0:F1}{1}", ival * 0.1, "℃");


            // The two fan words at 348 and 349 are a setpoint and a deviation in tenths, so 260
            // becomes "26.0℃".
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 348);
            this.Ra_Fan_TempSet = string.Format("{0:F1}{1}", ival * 0.1, "℃");

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 349);
            this.Ra_Fan_Tempdev = string.Format("{0:F1}{1}", ival * 0.1, "℃");

            // The floating fan has a deviation at 350 but no setpoint read here; its temperature
            // band comes from the low and high limits at 364 and 365.
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 350);
            this.Floating_Fan_Tempdev = string.Format("{0:F1}{1}", ival * 0.1, "℃");


            // Bits 0 to 5 of address 351 enable floating-fan steps 1 to 6.
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 351);
            this.Floating_Fan_1Step_Use = (ival >> 0 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            this.Floating_Fan_2Step_Use = (ival >> 1 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            this.Floating_Fan_3Step_Use = (ival >> 2 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            this.Floating_Fan_4Step_Use = (ival >> 3 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            this.Floating_Fan_5Step_Use = (ival >> 4 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            this.Floating_Fan_6Step_Use = (ival >> 5 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");


            // The floating-fan time table runs from 352 to 363, with start and end words
            // interleaved per step.
            this.Floating_Fan_Start1Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 352);
            this.Floating_Fan_Start1Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 352);
            this.Floating_Fan_Start1Step = string.Format("{0}{1} {2:D2}{3}", this.Floating_Fan_Start1Stephour, Res2Str("hour2"), this.Floating_Fan_Start1Stepmin, Res2Str("minute"));
          
            this.Floating_Fan_End1Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 353);
            this.Floating_Fan_End1Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 353);
            this.Floating_Fan_End1Step = string.Format("{0}{1} {2:D2}{3}", this.Floating_Fan_End1Stephour, Res2Str("hour2"), this.Floating_Fan_End1Stepmin, Res2Str("minute"));

            this.Floating_Fan_Start2Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 354);
            this.Floating_Fan_Start2Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 354);
            this.Floating_Fan_Start2Step = string.Format("{0}{1} {2:D2}{3}", this.Floating_Fan_Start2Stephour, Res2Str("hour2"), this.Floating_Fan_Start2Stepmin, Res2Str("minute"));

            this.Floating_Fan_End2Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 355);
            this.Floating_Fan_End2Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 355);
            this.Floating_Fan_End2Step = string.Format("{0}{1} {2:D2}{3}", this.Floating_Fan_End2Stephour, Res2Str("hour2"), this.Floating_Fan_End2Stepmin, Res2Str("minute"));

            this.Floating_Fan_Start3Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 356);
            this.Floating_Fan_Start3Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 356);
            this.Floating_Fan_Start3Step = string.Format("{0}{1} {2:D2}{3}", this.Floating_Fan_Start3Stephour, Res2Str("hour2"), this.Floating_Fan_Start3Stepmin, Res2Str("minute"));

            this.Floating_Fan_End3Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 357);
            this.Floating_Fan_End3Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 357);
            this.Floating_Fan_End3Step = string.Format("{0}{1} {2:D2}{3}", this.Floating_Fan_End3Stephour, Res2Str("hour2"), this.Floating_Fan_End3Stepmin, Res2Str("minute"));

            this.Floating_Fan_Start4Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 358);
            this.Floating_Fan_Start4Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 358);
            this.Floating_Fan_Start4Step = string.Format("{0}{1} {2:D2}{3}", this.Floating_Fan_Start4Stephour, Res2Str("hour2"), this.Floating_Fan_Start4Stepmin, Res2Str("minute"));

            this.Floating_Fan_End4Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 359);
            this.Floating_Fan_End4Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 359);
            this.Floating_Fan_End4Step = string.Format("{0}{1} {2:D2}{3}", this.Floating_Fan_End4Stephour, Res2Str("hour2"), this.Floating_Fan_End4Stepmin, Res2Str("minute"));

            this.Floating_Fan_Start5Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 360);
            this.Floating_Fan_Start5Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 360);
            this.Floating_Fan_Start5Step = string.Format("{0}{1} {2:D2}{3}", this.Floating_Fan_Start5Stephour, Res2Str("hour2"), this.Floating_Fan_Start5Stepmin, Res2Str("minute"));

            this.Floating_Fan_End5Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 361);
            this.Floating_Fan_End5Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 361);
            this.Floating_Fan_End5Step = string.Format("{0}{1} {2:D2}{3}", this.Floating_Fan_End5Stephour, Res2Str("hour2"), this.Floating_Fan_End5Stepmin, Res2Str("minute"));
            

            this.Floating_Fan_Start6Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 362);
            this.Floating_Fan_Start6Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 362);
            this.Floating_Fan_Start6Step = string.Format("{0}{1} {2:D2}{3}", this.Floating_Fan_Start6Stephour, Res2Str("hour2"), this.Floating_Fan_Start6Stepmin, Res2Str("minute"));

            this.Floating_Fan_End6Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 363);
            this.Floating_Fan_End6Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 363);
            this.Floating_Fan_End6Step = string.Format("{0}{1} {2:D2}{3}", this.Floating_Fan_End6Stephour, Res2Str("hour2"), this.Floating_Fan_End6Stepmin, Res2Str("minute"));


            // The low and high limits at 364 and 365 are in tenths, so 180 and 300 become "18.0℃"
            // and "30.0℃". They stand in for the six per-step temperatures the other schedules
            // have.
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 364);
            this.Floating_Fan_TempLow = string.Format("{0:F1}{1}", ival*0.1, "℃");

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 365);
            this.Floating_Fan_TempHigh = string.Format("{0:F1}{1}", ival * 0.1, "℃");


            // The heating hot-water block starts at 370 with its setpoint and deviation. Addresses
            // 366 to 369 are not read.
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 370);
            this.Heating_Hotwater_TempSet =  string.Format("{0:F1}{1}", ival * 0.1, "℃");

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 371);
            this.Heating_Hotwater_Tempdev = string.Format("{0:F1}{1}", ival * 0.1, "℃");

            // Bits 0 to 5 of address 372 enable heating hot-water steps 1 to 6.
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 372);
            this.Heating_Hotwater_1Step_Use = (ival >> 0 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            this.Heating_Hotwater_2Step_Use = (ival >> 1 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            this.Heating_Hotwater_3Step_Use = (ival >> 2 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            this.Heating_Hotwater_4Step_Use = (ival >> 3 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            this.Heating_Hotwater_5Step_Use = (ival >> 4 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
            this.Heating_Hotwater_6Step_Use = (ival >> 5 & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");


            // The heating hot-water time table runs from 373 to 384, with start and end words
            // interleaved per step.
            this.Heating_Hotwater_Start1Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 373);
            this.Heating_Hotwater_Start1Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 373);
            this.Heating_Hotwater_Start1Step = string.Format("{0}{1} {2:D2}{3}", this.Heating_Hotwater_Start1Stephour, Res2Str("hour2"), this.Heating_Hotwater_Start1Stepmin, Res2Str("minute"));


            this.Heating_Hotwater_End1Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 374);
            this.Heating_Hotwater_End1Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 374);
            this.Heating_Hotwater_End1Step = string.Format("{0}{1} {2:D2}{3}", this.Heating_Hotwater_End1Stephour, Res2Str("hour2"), this.Heating_Hotwater_End1Stepmin, Res2Str("minute"));

            this.Heating_Hotwater_Start2Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 375);
            this.Heating_Hotwater_Start2Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 375);
            this.Heating_Hotwater_Start2Step = string.Format("{0}{1} {2:D2}{3}", this.Heating_Hotwater_Start2Stephour, Res2Str("hour2"), this.Heating_Hotwater_Start2Stepmin, Res2Str("minute"));

            this.Heating_Hotwater_End2Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 376);
            this.Heating_Hotwater_End2Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 376);
            this.Heating_Hotwater_End2Step = string.Format("{0}{1} {2:D2}{3}", this.Heating_Hotwater_End2Stephour, Res2Str("hour2"), this.Heating_Hotwater_End2Stepmin, Res2Str("minute"));

            this.Heating_Hotwater_Start3Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 377);
            this.Heating_Hotwater_Start3Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 377);
            this.Heating_Hotwater_Start3Step = string.Format("{0}{1} {2:D2}{3}", this.Heating_Hotwater_Start3Stephour, Res2Str("hour2"), this.Heating_Hotwater_Start3Stepmin, Res2Str("minute"));

            this.Heating_Hotwater_End3Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 378);
            this.Heating_Hotwater_End3Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 378);
            this.Heating_Hotwater_End3Step = string.Format("{0}{1} {2:D2}{3}", this.Heating_Hotwater_End3Stephour, Res2Str("hour2"), this.Heating_Hotwater_End3Stepmin, Res2Str("minute"));

            this.Heating_Hotwater_Start4Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 379);
            this.Heating_Hotwater_Start4Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 379);
            this.Heating_Hotwater_Start4Step = string.Format("{0}{1} {2:D2}{3}", this.Heating_Hotwater_Start4Stephour, Res2Str("hour2"), this.Heating_Hotwater_Start4Stepmin, Res2Str("minute"));

            this.Heating_Hotwater_End4Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 380);
            this.Heating_Hotwater_End4Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 380);
            this.Heating_Hotwater_End4Step = string.Format("{0}{1} {2:D2}{3}", this.Heating_Hotwater_End4Stephour, Res2Str("hour2"), this.Heating_Hotwater_End4Stepmin, Res2Str("minute"));

            this.Heating_Hotwater_Start5Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 381);
            this.Heating_Hotwater_Start5Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 381);
            this.Heating_Hotwater_Start5Step = string.Format("{0}{1} {2:D2}{3}", this.Heating_Hotwater_Start5Stephour, Res2Str("hour2"), this.Heating_Hotwater_Start5Stepmin, Res2Str("minute"));

            this.Heating_Hotwater_End5Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 382);
            this.Heating_Hotwater_End5Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 382);
            this.Heating_Hotwater_End5Step = string.Format("{0}{1} {2:D2}{3}", this.Heating_Hotwater_End5Stephour, Res2Str("hour2"), this.Heating_Hotwater_End5Stepmin, Res2Str("minute"));
            

            this.Heating_Hotwater_Start6Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 383);
            this.Heating_Hotwater_Start6Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 383);
            this.Heating_Hotwater_Start6Step = string.Format("{0}{1} {2:D2}{3}", this.Heating_Hotwater_Start6Stephour, Res2Str("hour2"), this.Heating_Hotwater_Start6Stepmin, Res2Str("minute"));

            this.Heating_Hotwater_End6Stephour = Util.CalAddress.mGetConverterAddrToHighByte(data, 384);
            this.Heating_Hotwater_End6Stepmin = Util.CalAddress.mGetConverterAddrToLowByte(data, 384);
            this.Heating_Hotwater_End6Step = string.Format("{0}{1} {2:D2}{3}", this.Heating_Hotwater_End6Stephour, Res2Str("hour2"), this.Heating_Hotwater_End6Stepmin, Res2Str("minute"));


            // The six heating hot-water step temperatures at 385 to 390 are printed in tenths with
            // one decimal and "℃".
            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 385);
            this.Heating_Hotwater_Temp1Step = string.Format("{0:F1}{1}", ival * 0.1, "℃");

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 386);
            this.Heating_Hotwater_Temp2Step = string.Format("{0:F1}{1}", ival * 0.1, "℃");

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 387);
            this.Heating_Hotwater_Temp3Step = string.Format("{0:F1}{1}", ival * 0.1, "℃");

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 388);
            this.Heating_Hotwater_Temp4Step = string.Format("{0:F1}{1}", ival * 0.1, "℃");

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 389);
            this.Heating_Hotwater_Temp5Step = string.Format("{0:F1}{1}", ival * 0.1, "℃");

            ival = Util.CalAddress.mGetConverterAddrToInt16(data, 390);
            this.Heating_Hotwater_Temp6Step = string.Format("{0:F1}{1}", ival * 0.1, "℃");

            // None of the setters raise change notifications, so this single call is what tells
            // bindings that the new values are in place. By the INotifyPropertyChanged convention,
            // an empty property name means every property changed. It runs once, after all
            // assignments, so a view never refreshes halfway through a block.
            this.OnPropertyChanged("");
        }

        /// <summary>
        /// Returns every property to a blank state and then raises one change notification.
        /// Measured doubles become NaN, counts and byte fields 0, flags false, and display strings
        /// empty. This clears the AI1 group too, which Update leaves unchanged for selector 0 or
        /// values above 2.
        /// </summary>
        public void Init()
        {
            this.Oouput_Singleopen = false;
            this.Oouput_Singleclose = false;
            this.Oouput_Doubleopen = false;
            this.Oouput_Doubleclose = false;
            this.Oouput_Rafan = false;
            this.Oouput_Floatingfan = false;
            this.Oouput_Heating_Hotwater = false;

            // NaN rather than 0 marks "no reading", so a real 0.0 from a later Update is still
            // distinguishable from the reset state.
            this.PT1 = double.NaN;
            this.PT2 = double.NaN;
            this.NTC = double.NaN;
            // Integer readings have no NaN, so they fall back to 0, which cannot be told apart
            // from a real zero reading.
            this.AI1 = 0;
            this.CurAI1 = string.Empty;
            this.SRQ = 0;
            this.Temp = double.NaN;
            this.Humi = double.NaN;
            this.STHC250_CO2 = 0;
            this.STHC250_Temp = double.NaN;
            this.STHC250_Humi = double.NaN;
            this.Externalinsolation = 0;

            this.Alarm_PT1 = false;
            this.Alarm_PT2 = false;
            this.Alarm_NTC = false;
            this.Alarm_ILL = false;
            this.Alarm_SRQ = false;
            this.Alarm_INT_NTC = false;
            this.Alarm_CP_01_Comm = false;
            this.Alarm_CP_01 = false;
            this.Alarm_Heating_Hotwater = false;
            this.Alarm_Ra_Fan = false;
            this.Alarm_Floating_Fan = false;
            this.Alarm_STHC_250_Comm = false;
            this.Alarm_STHC_250 = false;
            this.Alarm_EI_sensor = false;

            this.System_Run = false;
            this.System_Run_Status = false;
            this.Gamwoo_Detection = false;

            this.Sensor_PT1_Use = false;
            this.Sensor_PT2_Use = false;
            this.Sensor_NTC_Use = false;
            // The AI1 texts are emptied here because Update rewrites them only when the selector
            // is 1 or 2.
            this.Sensor_AI1 = string.Empty;
            this.Sensor_AI1Text = string.Empty;
            this.Sensor_AI1_Use = false;
            this.Sensor_SRQ_Use = false;
            this.Sensor_PT1_Cal = string.Empty;
            this.Sensor_PT2_Cal = string.Empty;
            this.Sensor_NTC_Cal = string.Empty;
            this.Sensor_AI1_Cal = string.Empty;
            this.Sensor_SRQ_Cal = string.Empty;
            this.Sensor_AI1_Min = string.Empty;
            this.Sensor_AI1_Max = string.Empty;
            this.Sensor_SRQ_Min = string.Empty;
            this.Sensor_SRQ_Max = string.Empty;
            this.Sensor_TH_Use = false;
            this.Sensor_Temp_Cal = string.Empty;
            this.Sensor_Humi_Cal = string.Empty;

            // The contact-type and delay texts start empty rather than "N.O" or "unused", so the
            // view shows nothing until the first Update.
            this.DISingle_Window_Reset = string.Empty;
            this.DIDouble_Window_Reset = string.Empty;
            this.DIHeating_Hotwater = string.Empty;
            this.DIRa_Fan = string.Empty;
            this.DIFloating_Fan = string.Empty;
            this.DIGamwoo_Detection = string.Empty;
            this.DITimeSingle_Window_Reset = string.Empty;
            this.DITimeDouble_Window_Reset = string.Empty;
            this.DITimeHeating_Hotwater = string.Empty;
            this.DITimeRa_Fan = string.Empty;
            this.DITimeFloating_Fan = string.Empty;
            this.DITimeGamwoo_Detection = string.Empty;

            this.Manual_Single_Window = string.Empty;
            this.Manual_Double_Window = string.Empty;
            this.Manual_Ra_Fan = string.Empty;
            this.Manual_Floating_Fan = string.Empty;
            this.Manual_Heating_Hotwater = string.Empty;
            this.Controlmode_Single_Window = string.Empty;
            this.Controlmode_Double_Window = string.Empty;
            this.Controlmode_Ra_Fan = string.Empty;
            this.Controlmode_Floating_Fan = string.Empty;
            this.Controlmode_Heating_Hotwater = string.Empty;
            this.Schedule_Single_Window = string.Empty;
            this.Schedule_Double_Window = string.Empty;
            this.Schedule_Heating_Hotwater = string.Empty;
            this.STHC250_USE = false;

            this.Gamwoodetection_USE = string.Empty;
            this.Time_Detect_Gamwoo = string.Empty;
            this.Waiting_Time_Detect_Gamwoo = string.Empty;
            this.Single_Window_Starttime = string.Empty;
            this.Waiting_Time_Singwindow = string.Empty;
            this.Single_Window_Tempset = string.Empty;
            this.Single_WIndow_Tempdev = string.Empty;
            this.Single_1Step_Use = string.Empty;
            this.Single_2Step_Use = string.Empty;
            this.Single_3Step_Use = string.Empty;
            this.Single_4Step_Use = string.Empty;
            this.Single_5Step_Use = string.Empty;
            this.Single_6Step_Use = string.Empty;

            this.Single_Start1Step = string.Empty;
            this.Single_Start2Step = string.Empty;
            this.Single_Start3Step = string.Empty;
            this.Single_Start4Step = string.Empty;
            this.Single_Start5Step = string.Empty;
            this.Single_Start6Step = string.Empty;
            this.Single_End1Step = string.Empty;
            this.Single_End2Step = string.Empty;
            this.Single_End3Step = string.Empty;
            this.Single_End4Step = string.Empty;
            this.Single_End5Step = string.Empty;
            this.Single_End6Step = string.Empty;
            // The hour and minute bytes are cleared along with their texts. Update sets each byte
            // before formatting its text, so the order of the two resets does not matter.
            this.Single_Start1Stephour = 0;
            this.Single_Start1Stepmin = 0;
            this.Single_Start2Stephour = 0;
            this.Single_Start2Stepmin = 0;
            this.Single_Start3Stephour = 0;
            this.Single_Start3Stepmin = 0;
            this.Single_Start4Stephour = 0;
            this.Single_Start4Stepmin = 0;
            this.Single_Start5Stephour = 0;
            this.Single_Start5Stepmin = 0;
            this.Single_Start6Stephour = 0;
            this.Single_Start6Stepmin = 0;
            this.Single_End1Stephour = 0;
            this.Single_End1Stepmin = 0;
            this.Single_End2Stephour = 0;
            this.Single_End2Stepmin = 0;
            this.Single_End3Stephour = 0;
            this.Single_End3Stepmin = 0;
            this.Single_End4Stephour = 0;
            this.Single_End4Stepmin = 0;
            this.Single_End5Stephour = 0;
            this.Single_End5Stepmin = 0;
            this.Single_End6Stephour = 0;
            this.Single_End6Stepmin = 0;
            this.Single_Temp1Step = string.Empty;
            this.Single_Temp2Step = string.Empty;
            this.Single_Temp3Step = string.Empty;
            this.Single_Temp4Step = string.Empty;
            this.Single_Temp5Step = string.Empty;
            this.Single_Temp6Step = string.Empty;

            this.Double_Window_Tempset = string.Empty;
            this.Double_WIndow_Tempdev = string.Empty;
            this.Double_1Step_Use = string.Empty;
            this.Double_2Step_Use = string.Empty;
            this.Double_3Step_Use = string.Empty;
            this.Double_4Step_Use = string.Empty;
            this.Double_5Step_Use = string.Empty;
            this.Double_6Step_Use = string.Empty;

            this.Double_Start1Step = string.Empty;
            this.Double_Start2Step = string.Empty;
            this.Double_Start3Step = string.Empty;
            this.Double_Start4Step = string.Empty;
            this.Double_Start5Step = string.Empty;
            this.Double_Start6Step = string.Empty;
            this.Double_End1Step = string.Empty;
            this.Double_End2Step = string.Empty;
            this.Double_End3Step = string.Empty;
            this.Double_End4Step = string.Empty;
            this.Double_End5Step = string.Empty;
            this.Double_End6Step = string.Empty;
            this.Double_Start1Stephour = 0;
            this.Double_Start1Stepmin = 0;
            this.Double_Start2Stephour = 0;
            this.Double_Start2Stepmin = 0;
            this.Double_Start3Stephour = 0;
            this.Double_Start3Stepmin = 0;
            this.Double_Start4Stephour = 0;
            this.Double_Start4Stepmin = 0;
            this.Double_Start5Stephour = 0;
            this.Double_Start5Stepmin = 0;
            this.Double_Start6Stephour = 0;
            this.Double_Start6Stepmin = 0;
            this.Double_End1Stephour = 0;
            this.Double_End1Stepmin = 0;
            this.Double_End2Stephour = 0;
            this.Double_End2Stepmin = 0;
            this.Double_End3Stephour = 0;
            this.Double_End3Stepmin = 0;
            this.Double_End4Stephour = 0;
            this.Double_End4Stepmin = 0;
            this.Double_End5Stephour = 0;
            this.Double_End5Stepmin = 0;
            this.Double_End6Stephour = 0;
            this.Double_End6Stepmin = 0;
            this.Double_Temp1Step = string.Empty;
            this.Double_Temp2Step = string.Empty;
            this.Double_Temp3Step = string.Empty;
            this.Double_Temp4Step = string.Empty;
            this.Double_Temp5Step = string.Empty;
            this.Double_Temp6Step = string.Empty;

            this.Ra_Fan_TempSet = string.Empty;
            this.Ra_Fan_Tempdev = string.Empty;
            this.Floating_Fan_Tempdev = string.Empty;
            this.Floating_Fan_1Step_Use = string.Empty;
            this.Floating_Fan_2Step_Use = string.Empty;
            this.Floating_Fan_3Step_Use = string.Empty;
            this.Floating_Fan_4Step_Use = string.Empty;
            this.Floating_Fan_5Step_Use = string.Empty;
            this.Floating_Fan_6Step_Use = string.Empty;

            this.Floating_Fan_Start1Step = string.Empty;
            this.Floating_Fan_Start2Step = string.Empty;
            this.Floating_Fan_Start3Step = string.Empty;
            this.Floating_Fan_Start4Step = string.Empty;
            this.Floating_Fan_Start5Step = string.Empty;
            this.Floating_Fan_Start6Step = string.Empty;
            this.Floating_Fan_End1Step = string.Empty;
            this.Floating_Fan_End2Step = string.Empty;
            this.Floating_Fan_End3Step = string.Empty;
            this.Floating_Fan_End4Step = string.Empty;
            this.Floating_Fan_End5Step = string.Empty;
            this.Floating_Fan_End6Step = string.Empty;
            this.Floating_Fan_Start1Stephour = 0;
            this.Floating_Fan_Start1Stepmin = 0;
            this.Floating_Fan_Start2Stephour = 0;
            this.Floating_Fan_Start2Stepmin = 0;
            this.Floating_Fan_Start3Stephour = 0;
            this.Floating_Fan_Start3Stepmin = 0;
            this.Floating_Fan_Start4Stephour = 0;
            this.Floating_Fan_Start4Stepmin = 0;
            this.Floating_Fan_Start5Stephour = 0;
            this.Floating_Fan_Start5Stepmin = 0;
            this.Floating_Fan_Start6Stephour = 0;
            this.Floating_Fan_Start6Stepmin = 0;
            this.Floating_Fan_End1Stephour = 0;
            this.Floating_Fan_End1Stepmin = 0;
            this.Floating_Fan_End2Stephour = 0;
            this.Floating_Fan_End2Stepmin = 0;
            this.Floating_Fan_End3Stephour = 0;
            this.Floating_Fan_End3Stepmin = 0;
            this.Floating_Fan_End4Stephour = 0;
            this.Floating_Fan_End4Stepmin = 0;
            this.Floating_Fan_End5Stephour = 0;
            this.Floating_Fan_End5Stepmin = 0;
            this.Floating_Fan_End6Stephour = 0;
            this.Floating_Fan_End6Stepmin = 0;
            this.Floating_Fan_TempLow = string.Empty;
            this.Floating_Fan_TempHigh = string.Empty;




            this.Heating_Hotwater_TempSet = string.Empty;
            this.Heating_Hotwater_Tempdev = string.Empty;
            this.Heating_Hotwater_1Step_Use = string.Empty;
            this.Heating_Hotwater_2Step_Use = string.Empty;
            this.Heating_Hotwater_3Step_Use = string.Empty;
            this.Heating_Hotwater_4Step_Use = string.Empty;
            this.Heating_Hotwater_5Step_Use = string.Empty;
            this.Heating_Hotwater_6Step_Use = string.Empty;

            this.Heating_Hotwater_Start1Step = string.Empty;
            this.Heating_Hotwater_Start2Step = string.Empty;
            this.Heating_Hotwater_Start3Step = string.Empty;
            this.Heating_Hotwater_Start4Step = string.Empty;
            this.Heating_Hotwater_Start5Step = string.Empty;
            this.Heating_Hotwater_Start6Step = string.Empty;
            this.Heating_Hotwater_End1Step = string.Empty;
            this.Heating_Hotwater_End2Step = string.Empty;
            this.Heating_Hotwater_End3Step = string.Empty;
            this.Heating_Hotwater_End4Step = string.Empty;
            this.Heating_Hotwater_End5Step = string.Empty;
            this.Heating_Hotwater_End6Step = string.Empty;
            this.Heating_Hotwater_Start1Stephour = 0;
            this.Heating_Hotwater_Start1Stepmin = 0;
            this.Heating_Hotwater_Start2Stephour = 0;
            this.Heating_Hotwater_Start2Stepmin = 0;
            this.Heating_Hotwater_Start3Stephour = 0;
            this.Heating_Hotwater_Start3Stepmin = 0;
            this.Heating_Hotwater_Start4Stephour = 0;
            this.Heating_Hotwater_Start4Stepmin = 0;
            this.Heating_Hotwater_Start5Stephour = 0;
            this.Heating_Hotwater_Start5Stepmin = 0;
            this.Heating_Hotwater_Start6Stephour = 0;
            this.Heating_Hotwater_Start6Stepmin = 0;
            this.Heating_Hotwater_End1Stephour = 0;
            this.Heating_Hotwater_End1Stepmin = 0;
            this.Heating_Hotwater_End2Stephour = 0;
            this.Heating_Hotwater_End2Stepmin = 0;
            this.Heating_Hotwater_End3Stephour = 0;
            this.Heating_Hotwater_End3Stepmin = 0;
            this.Heating_Hotwater_End4Stephour = 0;
            this.Heating_Hotwater_End4Stepmin = 0;
            this.Heating_Hotwater_End5Stephour = 0;
            this.Heating_Hotwater_End5Stepmin = 0;
            this.Heating_Hotwater_End6Stephour = 0;
            this.Heating_Hotwater_End6Stepmin = 0;
            this.Heating_Hotwater_Temp1Step = string.Empty;
            this.Heating_Hotwater_Temp2Step = string.Empty;
            this.Heating_Hotwater_Temp3Step = string.Empty;
            this.Heating_Hotwater_Temp4Step = string.Empty;
            this.Heating_Hotwater_Temp5Step = string.Empty;
            this.Heating_Hotwater_Temp6Step = string.Empty;
            // This flag comes from bit 6 of address 245 and is reset with the other status flags,
            // last in this method.
            this.Gamwoodetection_State = false;

            // As in Update, one notification with an empty name refreshes every binding once all
            // values have been reset.
            this.OnPropertyChanged("");
        }
    }
}
