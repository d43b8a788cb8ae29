/*
 * Adds an always-out output flag and a fan air volume percentage to the V110 model. Update decodes
 * both from the buffer and then chains to V110, which chains to V100. Init resets both and then
 * calls the base.
 */
using Util;

namespace XProtocol.DetailView
{
    namespace Models
    {
        internal class DV_MultipurposeControllerJalbebexExFan_V111Model : DV_MultipurposeControllerJalbebexExFan_V110Model
        {
            private bool outputAlwaysOut;
            private string fanAirVolume;

            public bool Output_AlwaysOut
            {
                get { return outputAlwaysOut; }
                set { outputAlwaysOut = value; }
            }

            public string Fan_Air_Volume
            {
                get { return fanAirVolume; }
                set { fanAirVolume = value; }
            }

            public override void Update(byte[] data)
            {
                if (data == null)
                    return;

                if (data.Length == 0)
                    return;

                short Data = 0;
                //
                //0xcf
                //
                int Pos = CalAddress.mGetConverterAddressPos(207);
                // Tests bit 0x08 of the byte after the mapped position, so Pos + 1 must lie inside
                // data. A byte of 0x0C there gives true, and 0x04 gives false.
                Output_AlwaysOut = (data[Pos + 1] & 0x08 ) > 0;
                
                Data = CalAddress.mGetConverterAddrToInt16(data, (232));
                // The value is shown unscaled, so 75 becomes "75%" and a negative value keeps its
                // sign.
                Fan_Air_Volume = string.Format("{0}%", Data);

                //
                //parent
                //
                base.Update(data);
            }

            public override void Init()
            {
                Output_AlwaysOut = false;                
                Fan_Air_Volume = string.Empty;

                //
                //parent
                //
                base.Init();
            }
        }
    }
}
