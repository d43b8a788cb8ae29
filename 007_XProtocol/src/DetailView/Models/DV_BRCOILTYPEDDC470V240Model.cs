/*
 * Adds two more warning bits and two warning setups to the V.23.2 model, each setup being an
 * enable flag, a pressure and a delay. Update guards against a null or empty buffer and reads bits
 * 4 and 5 of address 246, the same word whose bits 0 to 3 the V.20.2 level decodes. It then reads
 * addresses 395 to 400 before chaining to the parent, and Init clears everything it owns before
 * the parent reset.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    class DV_BRCOILTYPEDDC470V240Model : DV_BRCOILTYPEDDC470V232Model
    {
        bool _WarnLSLPOPDP;

        public bool WarnLSLPOPDP
        {
            get => _WarnLSLPOPDP;
            set => _WarnLSLPOPDP = value;
        }
        bool _WarnHSLPOPDP;

        public bool WarnHSLPOPDP
        {
            get => _WarnHSLPOPDP;
            set => _WarnHSLPOPDP = value;
        }

        bool _SetupWarninLSLPOPDP_Use;

        public bool SetupWarninLSLPOPDP_Use
        {
            get => _SetupWarninLSLPOPDP_Use;
            set => _SetupWarninLSLPOPDP_Use = value;
        }

        string _SetupWarninLSLPOPDP_Set;

        public string SetupWarninLSLPOPDP_Set
        {
            get => _SetupWarninLSLPOPDP_Set;
            set => _SetupWarninLSLPOPDP_Set = value;
        }
        string _SetupWarninLSLPOPDP_Delaytime;

        public string SetupWarninLSLPOPDP_Delaytime
        {
            get => _SetupWarninLSLPOPDP_Delaytime;
            set => _SetupWarninLSLPOPDP_Delaytime = value;
        }

        bool _SetupWarninHSLPOPDP_Use;

        public bool SetupWarninHSLPOPDP_Use
        {
            get => _SetupWarninHSLPOPDP_Use;
            set => _SetupWarninHSLPOPDP_Use = value;
        }
        string _SetupWarninHSLPOPDP_Set;

        public string SetupWarninHSLPOPDP_Set
        {
            get => _SetupWarninHSLPOPDP_Set;
            set => _SetupWarninHSLPOPDP_Set = value;
        }
        string _SetupWarninHSLPOPDP_Delaytime;

        public string SetupWarninHSLPOPDP_Delaytime
        {
            get => _SetupWarninHSLPOPDP_Delaytime;
            set => _SetupWarninHSLPOPDP_Delaytime = value;
        }
        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            short wTmp = 0;
            wTmp = CalAddress.mGetConverterAddrToInt16(data, 246);
            // The short is promoted to int and shifted before masking, so each test isolates one
            // bit even if the word reads as negative; 0x30 sets both flags.
            WarnLSLPOPDP = (wTmp >> 4 & 0x01) > 0;
            WarnHSLPOPDP = (wTmp >> 5 & 0x01) > 0;

            // Any positive value enables the setup, while 0 and negative values both read as off.
            wTmp = CalAddress.mGetConverterAddrToInt16(data, 395);
            SetupWarninLSLPOPDP_Use = wTmp > 0;
            wTmp = CalAddress.mGetConverterAddrToInt16(data, 396);
            // Tenths of kgf/㎠: 12 becomes "1.2kgf/㎠".
            SetupWarninLSLPOPDP_Set = string.Format("{0:F1}kgf/㎠", wTmp*0.1);
            wTmp = CalAddress.mGetConverterAddrToInt16(data, 397);
            // The delay is the raw minute count with no unused case, so 0 shows as "0" plus the
            // minute text.
            SetupWarninLSLPOPDP_Delaytime = string.Format("{0}{1}", wTmp, Res2Str("minute"));

            // Addresses 398 to 400 repeat the same enable, pressure and delay layout for the
            // high-step setup.
            wTmp = CalAddress.mGetConverterAddrToInt16(data, 398);
            SetupWarninHSLPOPDP_Use = wTmp > 0;
            wTmp = CalAddress.mGetConverterAddrToInt16(data, 399);
            SetupWarninHSLPOPDP_Set = string.Format("{0:F1}kgf/㎠", wTmp * 0.1);
            wTmp = CalAddress.mGetConverterAddrToInt16(data, 400);
            SetupWarninHSLPOPDP_Delaytime = string.Format("{0}{1}", wTmp, Res2Str("minute"));

            base.Update(data);
        }
        public void Init()
        {
            WarnLSLPOPDP = false;
            WarnHSLPOPDP = false;

            SetupWarninLSLPOPDP_Use = false;
            SetupWarninLSLPOPDP_Set = string.Empty;
            SetupWarninLSLPOPDP_Delaytime = string.Empty;

            SetupWarninHSLPOPDP_Use = false;
            SetupWarninHSLPOPDP_Set = string.Empty;
            SetupWarninHSLPOPDP_Delaytime = string.Empty;

            base.Init();
        }
    }
}
