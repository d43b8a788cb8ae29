/*
 * Adds cooling-mode and heating-mode texts to the V100 detail model, both decoded from a received
 * byte buffer. Update reads 16-bit values at addresses 256 and 257 through CalAddress, maps each
 * to a resource text, then passes the same buffer to the base model. Init clears both texts before
 * base initialisation.
 */
using Util;

namespace XProtocol.DetailView
{
    namespace Models
    {
        internal class DV_MultipurposeControllerJalbebexExFan_V110Model : DV_MultipurposeControllerJalbebexExFan_V100Model
        {
            private string coolingMode;

            private string heatingMode;

            public string SetCoolingMode
            {
                get { return coolingMode; }
                set { coolingMode = value; }
            }

            public string SetHeatingMode
            {
                get { return heatingMode; }
                set { heatingMode = value; }
            }

            public override void Update(byte[] data)
            {
                // A null or empty buffer returns before base.Update, so the base fields keep their
                // old values too.
                if (data == null)
                    return;

                if (data.Length == 0)
                    return;

                var Data = CalAddress.mGetConverterAddrToInt16(data, (256));
                // Only exactly 0 gives "unused"; any other value, such as 5 or -1, gives "used".
                if (Data == 0)
                    SetCoolingMode = Res2Str("unused");
                else
                    SetCoolingMode = Res2Str("used");

                Data = CalAddress.mGetConverterAddrToInt16(data, (257));
                if (Data == 0)
                    SetHeatingMode = Res2Str("unused");
                else
                    SetHeatingMode = Res2Str("used");

                //
                //parent
                //
                base.Update(data);
            }

            public override void Init()
            {
                SetHeatingMode = "";
                SetCoolingMode = "";

                //
                //parent
                //
                base.Init();
            }
        }
    }
}
