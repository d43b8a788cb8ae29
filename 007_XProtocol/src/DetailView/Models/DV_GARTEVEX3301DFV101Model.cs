/*
 * Turns a raw register block from one device into display text and flags for a detail view. Update
 * reads numbered addresses from 200 up to 224 out of the byte array through the Util.CalAddress
 * helpers. It scales temperatures by 0.1, swaps certain raw codes for words such as OFF, and
 * unpacks bit flags for run state, alarms and outputs. Init blanks every property. Both methods
 * assign through plain setters and raise a single change notification at the end, so a bound view
 * refreshes once per call rather than once per property.
 */
namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Property setters raise no notification of their own, so a caller that sets a property
    /// directly must call OnPropertyChanged afterwards for a bound view to see the change.
    /// </summary>
    public class DV_GARTEVEX3301DFV101Model : DetailViewModelBase
    {
        #region Private Members
        /// <summary>
        /// String fields hold already formatted text with unit suffixes, so their values can't be
        /// used for arithmetic without parsing.
        /// </summary>
        private string equipmentnumber;
        private string settingtemp;
        private string tempdev;
        private string defrostcycle;
        private string defrosttime;
        private string sensordev;
        private string alarmhightemp;
        private string alarmlowtemp;
        private string heatingset;
        private string defrosttype;
        private string airblowcontrolondefrost;
        private string airblowdelayafterdefrost;
        private string airblowcontroloncooling;
        private string pumpdown;
        private string compAlarm;
        private string lpAlarm;
        private string baud;
        /// <summary>
        /// Bool fields mirror single bits of the registers at addresses 220, 221 and 224.
        /// </summary>
        private bool systempRun;
        private bool systempDefrost;
        private bool alarmtempsensor;
        private bool alarmlowtemper;
        private bool alarmhightemper;
        private bool alarmcomp;
        private bool alarmairblower;
        private bool alarmlp;
        private bool alarmbeconfined;
        private string currenttemp;
        private bool outputcomp;
        private bool outputdefrost;
        private bool outputsv;
        private bool outputairblower;
        private bool outputheater;
        private bool outputalarm;
        #endregion

        #region Public Members
        public string Equipmentnumber { get => equipmentnumber; set => equipmentnumber = value; }
        public string Settingtemp { get => settingtemp; set => settingtemp = value; }
        public string Tempdev { get => tempdev; set => tempdev = value; }
        public string Defrostcycle { get => defrostcycle; set => defrostcycle = value; }
        public string Defrosttime { get => defrosttime; set => defrosttime = value; }
        public string Sensordev { get => sensordev; set => sensordev = value; }
        public string Alarmhightemp { get => alarmhightemp; set => alarmhightemp = value; }
        public string Alarmlowtemp { get => alarmlowtemp; set => alarmlowtemp = value; }
        public string Heatingset { get => heatingset; set => heatingset = value; }
        public string Defrosttype { get => defrosttype; set => defrosttype = value; }
        public string Airblowcontrolondefrost { get => airblowcontrolondefrost; set => airblowcontrolondefrost = value; }
        public string Airblowdelayafterdefrost { get => airblowdelayafterdefrost; set => airblowdelayafterdefrost = value; }
        public string Airblowcontroloncooling { get => airblowcontroloncooling; set => airblowcontroloncooling = value; }
        public string Pumpdown { get => pumpdown; set => pumpdown = value; }
        public string CompAlarm { get => compAlarm; set => compAlarm = value; }
        public string LpAlarm { get => lpAlarm; set => lpAlarm = value; }
        public string Baud { get => baud; set => baud = value; }
        public bool SystempRun { get => systempRun; set => systempRun = value; }
        public bool SystempDefrost { get => systempDefrost; set => systempDefrost = value; }
        public bool Alarmtempsensor { get => alarmtempsensor; set => alarmtempsensor = value; }
        public bool Alarmlowtemper { get => alarmlowtemper; set => alarmlowtemper = value; }
        public bool Alarmhightemper { get => alarmhightemper; set => alarmhightemper = value; }
        public bool Alarmcomp { get => alarmcomp; set => alarmcomp = value; }
        public bool Alarmairblower { get => alarmairblower; set => alarmairblower = value; }
        public bool Alarmlp { get => alarmlp; set => alarmlp = value; }
        public bool Alarmbeconfined { get => alarmbeconfined; set => alarmbeconfined = value; }
        public string Currenttemp { get => currenttemp; set => currenttemp = value; }
        public bool Outputcomp { get => outputcomp; set => outputcomp = value; }
        public bool Outputdefrost { get => outputdefrost; set => outputdefrost = value; }
        public bool Outputsv { get => outputsv; set => outputsv = value; }
        public bool Outputairblower { get => outputairblower; set => outputairblower = value; }
        public bool Outputheater { get => outputheater; set => outputheater = value; }
        public bool Outputalarm { get => outputalarm; set => outputalarm = value; }

        #endregion

        /// <summary>
        /// Reads each address in turn, formats its value, assigns the matching property, and
        /// notifies once at the end.
        /// </summary>
        public void Update(byte[] data)
        {
            // A null or empty buffer leaves every property at its previous value and raises no
            // notification.
            if (data == null) return;
            if (data.Length == 0) return;


            // Each address number is passed to the helper, which finds and converts that
            // register's value in data. Res2Str supplies the unit text that follows the number.
            var raw = Util.CalAddress.mGetConverterAddrToInt16(data, 200);
            Equipmentnumber = string.Format("{0}{1}", raw, this.Res2Str("times"));
            raw = Util.CalAddress.mGetConverterAddrToInt16(data, 201);
            // Temperatures come in tenths: raw 235 gives 23.5℃ and raw -50 gives -5.0℃. F1
            // formatting uses the current culture's decimal separator.
            Settingtemp = string.Format("{0:F1}℃", raw * 0.1);
            raw = Util.CalAddress.mGetConverterAddrToInt16(data, 202);
            Tempdev = string.Format("{0:F1}℃", raw * 0.1);
            raw = Util.CalAddress.mGetConverterAddrToInt16(data, 203);

            // Zero shows OFF. Any other value is the count followed by the text for the hours key.
            if(raw == 0)
                Defrostcycle = "OFF";
            else
                Defrostcycle = string.Format("{0}{1}", raw, this.Res2Str("hours"));

            // Address 204 goes through a different converter from its neighbours, so raw here
            // holds what that conversion yields, not the Int16 reading.
            raw = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 204);
            Defrosttime = string.Format("{0}{1}", raw, this.Res2Str("minute"));
            raw = Util.CalAddress.mGetConverterAddrToInt16(data, 205);
            Sensordev = string.Format("{0:F1}℃", raw * 0.1);
            raw = Util.CalAddress.mGetConverterAddrToInt16(data, 206);

            // For this address and the next two, the raw value 4, not 0, is shown as OFF. A
            // reading of 4 therefore never appears as 0.4℃, while 0 prints as 0.0℃.
            if (raw == 4)
                Alarmhightemp = "OFF";
            else
                Alarmhightemp = string.Format("{0:F1}℃", raw * 0.1);
            raw = Util.CalAddress.mGetConverterAddrToInt16(data, 207);

            if (raw == 4)
                Alarmlowtemp = "OFF";
            else
                Alarmlowtemp = string.Format("{0:F1}℃", raw * 0.1);
            raw = Util.CalAddress.mGetConverterAddrToInt16(data, 208);

            if (raw == 4)
                Heatingset = "OFF";
            else
                Heatingset = string.Format("{0:F1}℃", raw * 0.1);
            raw = Util.CalAddress.mGetConverterAddrToInt16(data, 209);

            // Only zero gives FAN; every non-zero value gives HEATER.
            if (raw == 0)
                Defrosttype = "FAN";
            else
                Defrosttype = "HEATER";
            raw = Util.CalAddress.mGetConverterAddrToInt16(data, 210);

            if (raw == 0)
                Airblowcontrolondefrost = "OFF";
            else
                Airblowcontrolondefrost = "ON";
            raw = Util.CalAddress.mGetConverterAddrToInt16(data, 211);

            if (raw == 0)
                Airblowdelayafterdefrost = "OFF";
            else
                Airblowdelayafterdefrost = string.Format("{0}{1}", raw, this.Res2Str("sec"));
            raw = Util.CalAddress.mGetConverterAddrToInt16(data, 212);

            // Here zero shows ON and any non-zero value shows SYNC, unlike the zero-means-OFF rule
            // used elsewhere.
            if (raw == 0)
                Airblowcontroloncooling = "ON";
            else
                Airblowcontroloncooling = "SYNC";
            raw = Util.CalAddress.mGetConverterAddrToInt16(data, 213);

            // Zero shows LP; any other value is a time followed by the seconds text.
            if (raw == 0)
                Pumpdown = "LP";
            else
                Pumpdown = string.Format("{0}{1}", raw, this.Res2Str("sec"));
            // CompAlarm and LpAlarm share the zero-means-OFF rule but differ in unit: seconds
            // here, minutes for address 218.
            raw = Util.CalAddress.mGetConverterAddrToInt16(data, 217);

            if (raw == 0)
                CompAlarm = "OFF";
            else
                CompAlarm = string.Format("{0}{1}", raw, this.Res2Str("sec"));
            raw = Util.CalAddress.mGetConverterAddrToInt16(data, 218);

            if (raw == 0)
                LpAlarm = "OFF";
            else
                LpAlarm = string.Format("{0}{1}", raw, this.Res2Str("minute"));
            raw = Util.CalAddress.mGetConverterAddrToInt16(data, 219);

            // Only codes 0 through 4 are mapped. Any other code leaves Baud with its text from the
            // previous Update or Init, or null if neither has set it yet.
            if (raw == 0)
                Baud = "9.6K";
            else if (raw == 1)
                Baud = "19.2K";
            else if (raw == 2)
                Baud = "38.4K";
            else if (raw == 3)
                Baud = "57.6K";
            else if (raw == 4)
                Baud = "115.2K";

            // mGetConverterAddressPos turns an address into a byte offset. Flags are taken only
            // from data[i + 1], and the byte at i is not examined. For example, a byte of 0x03
            // sets both SystempRun and SystempDefrost.
            int i = Util.CalAddress.mGetConverterAddressPos(220);
            { SystempRun = (data[i + 1] & 0x01) > 0; }
            { SystempDefrost = (data[i + 1] & 0x02) > 0; }


            // Seven alarm bits, 0x01 through 0x40, each set one flag, and bit 0x80 is not read.
            // For example, 0x0A sets Alarmlowtemper and Alarmcomp.
            i = Util.CalAddress.mGetConverterAddressPos(221);
            { Alarmtempsensor = (data[i + 1] & 0x01) > 0; }
            { Alarmlowtemper = (data[i + 1] & 0x02) > 0; }
            { Alarmhightemper = (data[i + 1] & 0x04) > 0; }
            { Alarmcomp = (data[i + 1] & 0x08) > 0; }
            { Alarmairblower = (data[i + 1] & 0x10) > 0; }
            { Alarmlp = (data[i + 1] & 0x20) > 0; }
            { Alarmbeconfined = (data[i + 1] & 0x40) > 0; }

            // Current temperature uses the same tenths scaling as the set points.
            raw = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
            Currenttemp = string.Format("{0:F1}℃", raw * 0.1);

            // Bits 0x01 through 0x20 map to six outputs. For example, 0x21 turns on Outputcomp and
            // Outputalarm.
            i = Util.CalAddress.mGetConverterAddressPos(224);
            { Outputcomp = (data[i + 1] & 0x01) > 0; }
            { Outputdefrost = (data[i + 1] & 0x02) > 0; }
            { Outputsv = (data[i + 1] & 0x04) > 0; }
            { Outputairblower = (data[i + 1] & 0x08) > 0; }
            { Outputheater = (data[i + 1] & 0x10) > 0; }
            { Outputalarm = (data[i + 1] & 0x20) > 0; }


            // An empty name tells bindings, by the INotifyPropertyChanged convention, that every
            // property may have changed. Without this call the view would keep showing old values,
            // because the setters stay silent.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Resets the display state and, unlike Update, always raises the notification, whatever
        /// data last arrived.
        /// </summary>
        public void Init()
        {
            // Text properties become empty rather than null, so bound fields show blanks.
            Equipmentnumber = string.Empty;
            Settingtemp = string.Empty;
            Tempdev = string.Empty;
            Defrostcycle = string.Empty;
            Defrosttime = string.Empty;
            Sensordev = string.Empty;
            Alarmhightemp = string.Empty;
            Alarmlowtemp = string.Empty;
            Heatingset = string.Empty;
            Defrosttype = string.Empty;
            Airblowcontrolondefrost = string.Empty;
            Airblowdelayafterdefrost = string.Empty;
            Airblowcontroloncooling = string.Empty;
            Pumpdown = string.Empty;
            CompAlarm = string.Empty;
            LpAlarm = string.Empty;
            Baud = string.Empty;
            SystempRun = false;
            SystempDefrost = false;
            Alarmtempsensor = false;
            Alarmlowtemper = false;
            Alarmhightemper = false;
            Alarmcomp = false;
            Alarmairblower = false;
            Alarmlp = false;
            Alarmbeconfined = false;
            Currenttemp = string.Empty;
            Outputcomp = false;
            Outputdefrost = false;
            Outputsv = false;
            Outputairblower = false;
            Outputheater = false;
            Outputalarm = false;
            // This single notification refreshes all bindings after the silent resets above.
            OnPropertyChanged("");
        }
    }
}
