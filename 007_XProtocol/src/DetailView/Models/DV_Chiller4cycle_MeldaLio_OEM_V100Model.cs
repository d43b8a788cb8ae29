/*
 * Adds a water-supply output flag to the V120 chiller model, reading it from the data block at
 * converter address 0x00D0 before the base model parses the same data.
 */
using System;

namespace XProtocol.DetailView.Models
{
    class DV_Chiller4cycle_MeldaLio_OEM_V100Model : DV_Chiller4cycle_V120Model
    {
        private bool _output;

        public bool Output_WaterSupply
        {
            get { return _output; }
            set { _output = value; }
        }

        /// <summary>
        /// Because this uses new rather than override, a call through a V120-typed reference skips
        /// this flag.
        /// </summary>
        public new void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            Int32 pos;
            pos = Util.CalAddress.mGetConverterAddressPos(0x00D0);
            // Tests bit 0x10 of the byte after pos, so 0x30 gives true and 0x20 gives false.
            _output = ((data[pos + 1] & 0x0010) > 0);

            base.Update(data);
        }

        public new void Init()
        {
            _output = false;
            base.Init();
        }
    }
}
