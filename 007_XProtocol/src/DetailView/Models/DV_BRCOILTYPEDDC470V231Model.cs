/*
 * Adds the defrost run mode from address 267 to the V.23.0 model and chains to the parent in both
 * Update and Init.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    class DV_BRCOILTYPEDDC470V231Model : DV_BRCOILTYPEDDC470V230Model
    {
        string _DeforstRun;

        public string DeforstRun
        {
            get => _DeforstRun;
            set => _DeforstRun = value;
        }

        public void Update(byte[] data)
        {
            int nTmp = 0;
            nTmp = CalAddress.mGetConverterAddrToInt16(data, 267);

            // Only 0 and 1 set a value. Any other code leaves DeforstRun at whatever it held
            // before, such as the empty string from Init.
            if (nTmp == 0) DeforstRun = Res2Str("defrost_after_stop");
            else if (nTmp == 1) DeforstRun = Res2Str("normal_op");

            base.Update(data);
        }

        public void Init()
        {
            DeforstRun = string.Empty;

            base.Init();
        }
    }
}
