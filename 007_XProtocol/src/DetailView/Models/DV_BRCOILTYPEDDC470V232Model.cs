/*
 * Adds low and high deviation pressures from addresses 365 and 366 to the V.23.1 model and chains
 * to the parent for the rest.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    class DV_BRCOILTYPEDDC470V232Model : DV_BRCOILTYPEDDC470V231Model
    {
        string _LowDeviation;
        string _HightDeviation;

        public string LowDeviation
        {
            get => _LowDeviation;
            set => _LowDeviation = value;
        }

        public string HightDeviation
        {
            get => _HightDeviation;
            set => _HightDeviation = value;
        }
        public void Update(byte[] data)
        {
            // A null or empty buffer returns before base.Update, so no level of the chain is
            // refreshed and all properties keep their previous values.
            if (data == null) return;
            if (data.Length == 0) return;

            short wTmp = 0;
            wTmp = CalAddress.mGetConverterAddrToInt16(data, 365);
            // Here 0, not a negative marker, means unused; 15 shows as "1.5kgf/㎠".
            if (wTmp == 0) LowDeviation = Res2Str("unused");
            else LowDeviation = string.Format("{0:F1}kgf/㎠", wTmp * 0.1);

            wTmp = CalAddress.mGetConverterAddrToInt16(data, 366);
            if (wTmp == 0) HightDeviation = Res2Str("unused");
            else HightDeviation = string.Format("{0:F1}kgf/㎠", wTmp * 0.1);

            base.Update(data);
        }

        public void Init()
        {
            HightDeviation = string.Empty;
            LowDeviation = string.Empty;
            base.Init();
        }
    }
}
