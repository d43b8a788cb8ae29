/*
 * Adds one minutes setting, decoded from address 278, on top of the V.22.2 model. A value of 0 is
 * shown as unused, and any other count as the number plus the minute text. Update then chains to
 * the parent decoder, and Init clears the value before the parent reset.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    class DV_BRCOILTYPEDDC470V223Model : DV_BRCOILTYPEDDC470V222Model
    {
        string _DefrostAfterCooling_minute;

        public string DefrostAfterCooling_minute
        {
            get => _DefrostAfterCooling_minute;
            set => _DefrostAfterCooling_minute = value;
        }

        public void Update(byte[] data)
        {
            ushort wTmp = 0;

            wTmp = CalAddress.mGetConverterAddrToUInt16(data, 278);
            DefrostAfterCooling_minute = wTmp == 0 ? Res2Str("unused") : string.Format("{0}{1}", wTmp, Res2Str("minute"));

            base.Update(data);
        }
        public void Init()
        {
            DefrostAfterCooling_minute = string.Empty;

            base.Init();
        }
    }
}
