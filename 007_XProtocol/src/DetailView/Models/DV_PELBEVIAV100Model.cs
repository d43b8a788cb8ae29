/*
 * Decodes four consecutive 16-bit registers into named on/off flags for units labelled CTCH01,
 * CTCHSB, CTCH02 and SEU01, for hot-water pumps, for boilers and for numbered valves. Update reads
 * registers 0 to 3, relative to start address 0, through Util.CalAddress and sets each flag from a
 * single bit, then sends one property-change notification. Init sets every flag to false and both
 * temperature strings to empty, then notifies the same way. The setters only store their backing
 * field, so a view sees new values only after one of these methods returns. Both methods are
 * virtual, so a derived model can replace the decoding or the reset.
 */
namespace XProtocol.DetailView.Models
{
    public class DV_PELBEVIAV100Model : DetailViewModelBase
    {
        /// <summary>
        /// The backing fields follow the register layout in order: jhj to jhw for register 0, jhx
        /// to jii for register 1, jij to jiw for register 2, jix to jja for register 3, and jjb and
        /// jjc for the two temperature strings.
        /// </summary>
        private bool jhj;
        private bool jhk;
        private bool jhl;
        private bool jhm;
        private bool jhn;
        private bool jho;
        private bool jhp;
        private bool jhq;
        private bool jhr;
        private bool jhs;
        private bool jht;
        private bool jhu;
        private bool jhv;
        private bool jhw;
        private bool jhx;
        private bool jhy;
        private bool jhz;
        private bool jia;
        private bool jib;
        private bool jic;
        private bool jid;
        private bool jie;
        private bool jif;
        private bool jig;
        private bool jih;
        private bool jii;
        private bool jij;
        private bool jik;
        private bool jil;
        private bool jim;
        private bool jin;
        private bool jio;
        private bool jip;
        private bool jiq;
        private bool jir;
        private bool jis;
        private bool jit;
        private bool jiu;
        private bool jiv;
        private bool jiw;
        private bool jix;
        private bool jiy;
        private bool jiz;
        private bool jja;
        private string jjb;
        private string jjc;
        /// <summary>
        /// Register 0, bit 0. The properties that follow continue in bit order, four per unit, as
        /// run, fault, manual and auto: CTCH01 uses bits 0 to 3, CTCHSB bits 4 to 7 and CTCH02 bits
        /// 8 to 11.
        /// </summary>
        public bool CTCH01RUN
        {
            get => jhj;
            set => jhj = value;
        }
        public bool CTCH01FAULT
        {
            get => jhk;
            set => jhk = value;
        }
        public bool CTCH01MVDMANUAL
        {
            get => jhl;
            set => jhl = value;
        }
        public bool CTCH01MVDAUTO
        {
            get => jhm;
            set => jhm = value;
        }
        public bool CTCHSBRUN
        {
            get => jhn;
            set => jhn = value;
        }
        public bool CTCHSBFAULT
        {
            get => jho;
            set => jho = value;
        }
        public bool CTCHSBMVDMANUAL
        {
            get => jhp;
            set => jhp = value;
        }
        public bool CTCHSBMVDAUTO
        {
            get => jhq;
            set => jhq = value;
        }
        public bool CTCH02RUN
        {
            get => jhr;
            set => jhr = value;
        }
        public bool CTCH02FAULT
        {
            get => jhs;
            set => jhs = value;
        }
        public bool CTCH02MVDMANUAL
        {
            get => jht;
            set => jht = value;
        }
        public bool CTCH02MVDAUTO
        {
            get => jhu;
            set => jhu = value;
        }
        /// <summary>
        /// SEU01 run and fault come from bits 12 and 13 of register 0; bits 14 and 15 of that
        /// register are not read.
        /// </summary>
        public bool SEU01RUN
        {
            get => jhv;
            set => jhv = value;
        }
        public bool SEU01FAULT
        {
            get => jhw;
            set => jhw = value;
        }
        /// <summary>
        /// Register 1, bits 0 to 11, in the order the properties are declared from HotwaterpumpA to
        /// BoilerFAULT2. Bits 12 to 15 are not read.
        /// </summary>
        public bool HotwaterpumpA
        {
            get => jhx;
            set => jhx = value;
        }
        public bool HotwaterpumpB
        {
            get => jhy;
            set => jhy = value;
        }
        public bool Convectivepump
        {
            get => jhz;
            set => jhz = value;
        }
        public bool BoilerStart1
        {
            get => jia;
            set => jia = value;
        }
        public bool BoilerStart2
        {
            get => jib;
            set => jib = value;
        }
        public bool Hotwatertemp
        {
            get => jic;
            set => jic = value;
        }
        public bool Excessivewatertemp
        {
            get => jid;
            set => jid = value;
        }
        public bool HotwaterpumpTRIPA
        {
            get => jie;
            set => jie = value;
        }
        public bool HotwaterpumpTRIPB
        {
            get => jif;
            set => jif = value;
        }
        public bool ConvectivepumpTRIP
        {
            get => jig;
            set => jig = value;
        }
        public bool BoilerFAULT1
        {
            get => jih;
            set => jih = value;
        }
        public bool BoilerFAULT2
        {
            get => jii;
            set => jii = value;
        }
        /// <summary>
        /// Register 2, bits 0 to 13, in declaration order. The numbers in the names are not bit
        /// positions: CTCHSBMVD3 is bit 6 and CTCH2MVD8 is bit 11.
        /// </summary>
        public bool CTCH1MVD1
        {
            get => jij;
            set => jij = value;
        }
        public bool CTCH1MVD2
        {
            get => jik;
            set => jik = value;
        }
        public bool CTCH1MVD5
        {
            get => jil;
            set => jil = value;
        }
        public bool CTCH1MVD6
        {
            get => jim;
            set => jim = value;
        }
        public bool CTCH1MVD9
        {
            get => jin;
            set => jin = value;
        }
        public bool CTCH1MVD12
        {
            get => jio;
            set => jio = value;
        }
        public bool CTCHSBMVD3
        {
            get => jip;
            set => jip = value;
        }
        public bool CTCHSBMVD4
        {
            get => jiq;
            set => jiq = value;
        }
        public bool CTCHSBMVD7
        {
            get => jir;
            set => jir = value;
        }
        public bool CTCHSBMVD10
        {
            get => jis;
            set => jis = value;
        }
        public bool CTCHSBMVD13
        {
            get => jit;
            set => jit = value;
        }
        public bool CTCH2MVD8
        {
            get => jiu;
            set => jiu = value;
        }
        public bool CTCH2MVD11
        {
            get => jiv;
            set => jiv = value;
        }
        public bool CTCH2MVD14
        {
            get => jiw;
            set => jiw = value;
        }
        /// <summary>
        /// Register 3, bits 0 to 3, in declaration order from WritHotwaterpumpA to
        /// WritBoilerStart2. Bits 4 to 15 are not read.
        /// </summary>
        public bool WritHotwaterpumpA
        {
            get => jix;
            set => jix = value;
        }
        public bool WritConvectivepump
        {
            get => jiy;
            set => jiy = value;
        }
        public bool WritBoilerStart1
        {
            get => jiz;
            set => jiz = value;
        }
        public bool WritBoilerStart2
        {
            get => jja;
            set => jja = value;
        }
        /// <summary>
        /// Init sets this to an empty string, and Update does not change it.
        /// </summary>
        public string PTempA
        {
            get => jjb;
            set => jjb = value;
        }
        public string STempA
        {
            get => jjc;
            set => jjc = value;
        }
        /// <summary>
        /// A null or empty array returns at once with every flag unchanged. Each register is
        /// fetched by passing its address and the start address 0 to the shared helper, then split
        /// into bits with shift-and-mask.
        /// </summary>
        public virtual void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;
            
            short dataTemp = 0;
            string  strTemp = string.Empty;
            
            // dataTemp is a short, so the shift promotes it to int with sign extension. Only bits
            // 0 to 13 are tested, so a set sign bit changes no flag. For example, 0x1011 sets bits
            // 0, 4 and 12, so only CTCH01RUN, CTCHSBRUN and SEU01RUN become true.
            dataTemp = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)0, (ushort)0);
            CTCH01RUN = (dataTemp & 0x1) > 0;
            CTCH01FAULT = ((dataTemp >> 1) & 0x1) > 0;
            CTCH01MVDMANUAL = ((dataTemp >> 2) & 0x1) > 0;
            CTCH01MVDAUTO = ((dataTemp >> 3) & 0x1) > 0;
            CTCHSBRUN = ((dataTemp >> 4) & 0x1) > 0;
            CTCHSBFAULT = ((dataTemp >> 5) & 0x1) > 0;
            CTCHSBMVDMANUAL = ((dataTemp >> 6) & 0x1) > 0;
            CTCHSBMVDAUTO = ((dataTemp >> 7) & 0x1) > 0;
            CTCH02RUN = ((dataTemp >> 8) & 0x1) > 0;
            CTCH02FAULT = ((dataTemp >> 9) & 0x1) > 0;
            CTCH02MVDMANUAL = ((dataTemp >> 10) & 0x1) > 0;
            CTCH02MVDAUTO = ((dataTemp >> 11) & 0x1) > 0;
            SEU01RUN = ((dataTemp >> 12) & 0x1) > 0;
            SEU01FAULT = ((dataTemp >> 13) & 0x1) > 0;

            // For example, 0x0180 sets bits 7 and 8, so HotwaterpumpTRIPA and HotwaterpumpTRIPB
            // are true and the other ten flags from this register are false.
            dataTemp = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)1, (ushort)0);
            HotwaterpumpA = (dataTemp & 0x1) > 0;
            HotwaterpumpB = ((dataTemp >> 1) & 0x1) > 0;
            Convectivepump = ((dataTemp >> 2) & 0x1) > 0;
            BoilerStart1 = ((dataTemp >> 3) & 0x1) > 0;
            BoilerStart2 = ((dataTemp >> 4) & 0x1) > 0;
            Hotwatertemp = ((dataTemp >> 5) & 0x1) > 0;
            Excessivewatertemp = ((dataTemp >> 6) & 0x1) > 0;
            HotwaterpumpTRIPA = ((dataTemp >> 7) & 0x1) > 0;
            HotwaterpumpTRIPB = ((dataTemp >> 8) & 0x1) > 0;
            ConvectivepumpTRIP = ((dataTemp >> 9) & 0x1) > 0;
            BoilerFAULT1 = ((dataTemp >> 10) & 0x1) > 0;
            BoilerFAULT2 = ((dataTemp >> 11) & 0x1) > 0;
            
            // For example, 0x0840 sets bits 6 and 11, so only CTCHSBMVD3 and CTCH2MVD8 become
            // true.
            dataTemp = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)2, (ushort)0);
            CTCH1MVD1 = (dataTemp & 0x1) > 0;
            CTCH1MVD2 = ((dataTemp >> 1) & 0x1) > 0;
            CTCH1MVD5 = ((dataTemp >> 2) & 0x1) > 0;
            CTCH1MVD6 = ((dataTemp >> 3) & 0x1) > 0;
            CTCH1MVD9 = ((dataTemp >> 4) & 0x1) > 0;
            CTCH1MVD12 = ((dataTemp >> 5) & 0x1) > 0;
            CTCHSBMVD3 = ((dataTemp >> 6) & 0x1) > 0;
            CTCHSBMVD4 = ((dataTemp >> 7) & 0x1) > 0;
            CTCHSBMVD7 = ((dataTemp >> 8) & 0x1) > 0;
            CTCHSBMVD10 = ((dataTemp >> 9) & 0x1) > 0;
            CTCHSBMVD13 = ((dataTemp >> 10) & 0x1) > 0;
            CTCH2MVD8 = ((dataTemp >> 11) & 0x1) > 0;
            CTCH2MVD11 = ((dataTemp >> 12) & 0x1) > 0;
            CTCH2MVD14 = ((dataTemp >> 13) & 0x1) > 0;
            
            // For example, 0x000C sets bits 2 and 3, so WritBoilerStart1 and WritBoilerStart2 are
            // true while WritHotwaterpumpA and WritConvectivepump are false.
            dataTemp = Util.CalAddress.mGetConverterAddrToInt16(data, (ushort)3, (ushort)0);
            WritHotwaterpumpA = (dataTemp & 0x1) > 0;
            WritConvectivepump = ((dataTemp >> 1) & 0x1) > 0;
            WritBoilerStart1 = ((dataTemp >> 2) & 0x1) > 0;
            WritBoilerStart2 = ((dataTemp >> 3) & 0x1) > 0;

            // Sent once, after all four registers are decoded, because the setters notify nothing;
            // bound views are told of the change only when the whole block has been applied.
            OnPropertyChanged("");

        }

        /// <summary>
        /// Puts every flag back to false and both temperature strings back to empty, so the model
        /// shows no data. It then sends the same single notification that Update uses.
        /// </summary>
        public virtual void Init()
        {
            CTCH01RUN = false;
            CTCH01FAULT = false;
            CTCH01MVDMANUAL = false;
            CTCH01MVDAUTO = false;
            CTCHSBRUN = false;
            CTCHSBFAULT = false;
            CTCHSBMVDMANUAL = false;
            CTCHSBMVDAUTO = false;
            CTCH02RUN = false;
            CTCH02FAULT = false;
            CTCH02MVDMANUAL = false;
            CTCH02MVDAUTO = false;
            SEU01RUN = false;
            SEU01FAULT = false;
            HotwaterpumpA = false;
            HotwaterpumpB = false;
            Convectivepump = false;
            BoilerStart1 = false;
            BoilerStart2 = false;
            Hotwatertemp = false;
            Excessivewatertemp = false;
            HotwaterpumpTRIPA = false;
            HotwaterpumpTRIPB = false;
            ConvectivepumpTRIP = false;
            BoilerFAULT1 = false;
            BoilerFAULT2 = false;
            CTCH1MVD1 = false;
            CTCH1MVD2 = false;
            CTCH1MVD5 = false;
            CTCH1MVD6 = false;
            CTCH1MVD9 = false;
            CTCH1MVD12 = false;
            CTCHSBMVD3 = false;
            CTCHSBMVD4 = false;
            CTCHSBMVD7 = false;
            CTCHSBMVD10 = false;
            CTCHSBMVD13 = false;
            CTCH2MVD8 = false;
            CTCH2MVD11 = false;
            CTCH2MVD14 = false;
            WritHotwaterpumpA = false;
            WritConvectivepump = false;
            WritBoilerStart1 = false;
            WritBoilerStart2 = false;
            PTempA = string.Empty;
            STempA = string.Empty;
            OnPropertyChanged("");
        }
    }
}
