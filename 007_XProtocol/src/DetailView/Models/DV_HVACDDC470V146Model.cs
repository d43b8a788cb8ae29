/*
 * Decodes a raw byte buffer into the flags, counters and status text shown by a detail view.
 * Update takes the byte after each position that CalAddress maps from a register number. From
 * those bytes it sets twenty output flags and five system flags, counts the active units in three
 * groups, and maps one 16-bit value to a label. It then raises a single change notification. Init
 * clears only the output and system flags. The public properties read and write the private arrays
 * directly, so they share state with Update and Init.
 */
using XLanguage;
using Util;

namespace XProtocol.DetailView.Models
{
    internal class DV_HVACDDC470V146Model : DetailViewModelBase
    {
     
        public bool Output_SF { get { return _outputs[0]; } set { _outputs[0] = value; } }
        public bool Output_RF { get { return _outputs[1]; } set { _outputs[1] = value; } }
        public bool Output_SV1 { get { return _outputs[2]; } set { _outputs[2] = value; } }
        public bool Output_Comp1 { get { return _outputs[3]; } set { _outputs[3] = value; } }
        public bool Output_SV2 { get { return _outputs[4]; } set { _outputs[4] = value; } }
        public bool Output_Comp2 { get { return _outputs[5]; } set { _outputs[5] = value; } }
        public bool Output_SV3 { get { return _outputs[6]; } set { _outputs[6] = value; } }
        public bool Output_Comp3 { get { return _outputs[7]; } set { _outputs[7] = value; } }
        public bool Output_SV4 { get { return _outputs[8]; } set { _outputs[8] = value; } }
        public bool Output_Comp4 { get { return _outputs[9]; } set { _outputs[9] = value; } }
        public bool Output_RH1 { get { return _outputs[10]; } set { _outputs[10] = value; } }
        public bool Output_RH2 { get { return _outputs[11]; } set { _outputs[11] = value; } }
        public bool Output_RH3 { get { return _outputs[12]; } set { _outputs[12] = value; } }
        public bool Output_RH4 { get { return _outputs[13]; } set { _outputs[13] = value; } }
        public bool Output_RH5 { get { return _outputs[14]; } set { _outputs[14] = value; } }
        public bool Output_HH1 { get { return _outputs[15]; } set { _outputs[15] = value; } }
        public bool Output_HH2 { get { return _outputs[16]; } set { _outputs[16] = value; } }
        public bool Output_WaterLeakDehumi { get { return _outputs[17]; } set { _outputs[17] = value; } }
        public bool Output_WaterSupply { get { return _outputs[18]; } set { _outputs[18] = value; } }
        public bool Output_Alarm { get { return _outputs[19]; } set { _outputs[19] = value; } }


        public bool System_Run { get { return _systems[0]; } set { _systems[0] = value; } }
        public bool System_Cooling { get { return _systems[1]; } set { _systems[1] = value; } }
        public bool System_Heating { get { return _systems[2]; } set { _systems[2] = value; } }
        public bool System_Humi { get { return _systems[3]; } set { _systems[3] = value; } }
        public bool System_Dehumi { get { return _systems[4]; } set { _systems[4] = value; } }

        public string OS_DO18 { get { return _os[0]; } set { _os[0] = value; } }


        public bool ShowCount_Cooling { get { return _showCount[0]; } set { _showCount[0] = value; } }
        public bool ShowCount_Heating { get { return _showCount[1]; } set { _showCount[1] = value; } }
        public bool ShowCount_Humi { get { return _showCount[2]; } set { _showCount[2] = value; } }

        public string Count_Cooling { get { return _count[0]; } set { _count[0] = value; } }
        public string Count_Heating { get { return _count[1]; } set { _count[1] = value; } }
        public string Count_Humi { get { return _count[2]; } set { _count[2] = value; } }


        /// <summary>
        /// Has no field or setter of its own and is true when either of the first two outputs is
        /// set. It only appears changed to a bound view through the notifications raised by Update
        /// and Init.
        /// </summary>
        public bool Ani_Damper { get { return Output_SF || Output_RF; } }

        /// <summary>
        /// Returns without changing anything for null or empty data. Otherwise no bounds check is
        /// made, so a mapped position whose pos + 1 falls outside data throws.
        /// </summary>
        public void Update(byte[] data)
        {
            if (data == null) return;  
            if (data.Length == 0) return;

            short s;
            int pos;
            int coolingCount = 0;
            int heatingCount = 0;
            int humiCount = 0;


            // Flags are read from data[pos + 1], never from data[pos]. In each byte, mask 0x01
            // fills the lowest array index of the group and 0x80 the highest.
            pos= CalAddress.mGetConverterAddressPos(207);
            _outputs[0] = (data[pos + 1] & 0x01) > 0;
            _outputs[1] = (data[pos + 1] & 0x02) > 0;

            _outputs[2] = (data[pos + 1] & 0x04) > 0;
            _outputs[3] = (data[pos + 1] & 0x08) > 0;
            // Only outputs 3, 5, 7 and 9 add to coolingCount. For example, masks 0x08 and 0x20 set
            // in this byte, with 0x80 clear and 0x02 of the next register clear, give a count of
            // 2.
            if (_outputs[3]) coolingCount++;

            _outputs[4] = (data[pos + 1] & 0x10) > 0;
            _outputs[5] = (data[pos + 1] & 0x20) > 0;
            if (_outputs[5]) coolingCount++;

            _outputs[6] = (data[pos + 1] & 0x40) > 0;
            _outputs[7] = (data[pos + 1] & 0x80) > 0;
            if (_outputs[7]) coolingCount++;

            pos = CalAddress.mGetConverterAddressPos(208);
            _outputs[8] = (data[pos + 1] & 0x01) > 0;
            _outputs[9] = (data[pos + 1] & 0x02) > 0;
            if (_outputs[9]) coolingCount++;

            // Outputs 10 to 14 add to the heating count. Output 15 (mask 0x80 here) and output 16
            // (mask 0x01 of the next register) add to the humidity count, so that group spans two
            // registers.
            _outputs[10] = (data[pos + 1] & 0x04) > 0;
            if (_outputs[10]) heatingCount++;
            _outputs[11] = (data[pos + 1] & 0x08) > 0;
            if (_outputs[11]) heatingCount++;
            _outputs[12] = (data[pos + 1] & 0x10) > 0;
            if (_outputs[12]) heatingCount++;
            _outputs[13] = (data[pos + 1] & 0x20) > 0;
            if (_outputs[13]) heatingCount++;
            _outputs[14] = (data[pos + 1] & 0x40) > 0;
            if (_outputs[14]) heatingCount++;

            _outputs[15] = (data[pos + 1] & 0x80) > 0;
            if (_outputs[15]) humiCount++;

            pos = CalAddress.mGetConverterAddressPos(209);
            _outputs[16] = (data[pos + 1] & 0x01) > 0;
            if (_outputs[16]) humiCount++;
            _outputs[17] = (data[pos + 1] & 0x02) > 0;
            _outputs[18] = (data[pos + 1] & 0x04) > 0;
            _outputs[19] = (data[pos + 1] & 0x08) > 0;


            // A zero count clears only the visibility flag and keeps the previous count string, so
            // the old text stays in place but is hidden.
            if (coolingCount>0)
            {
                _count[0] = string.Format("{0}", coolingCount);
                _showCount[0] = true;
            }else
            {
                _showCount[0] = false;
            }

            if (heatingCount > 0)
            {
                _count[1] = string.Format("{0}", heatingCount);
                _showCount[1] = true;
            }
            else
            {
                _showCount[1] = false;
            }

            if (humiCount > 0)
            {
                _count[2] = string.Format("{0}", humiCount);
                _showCount[2] = true;
            }
            else
            {
                _showCount[2] = false;
            }


            // The five system flags come from the low five bits of one register; bits 0x20 to 0x80
            // are ignored.
            pos = CalAddress.mGetConverterAddressPos(244);
            _systems[0] = (data[pos + 1] & 0x01) > 0;
            _systems[1] = (data[pos + 1] & 0x02) > 0;
            _systems[2] = (data[pos + 1] & 0x04) > 0;
            _systems[3] = (data[pos + 1] & 0x08) > 0;
            _systems[4] = (data[pos + 1] & 0x10) > 0;

         

            // A value of 0 or 1 takes its label from Res2Str, and any other value gets the literal
            // "unknown", which does not go through Res2Str.
            s = CalAddress.mGetConverterAddrToInt16(data, 337);
            if (s == 0) _os[0] = Res2Str("wl");
            else if (s == 1) _os[0] = Res2Str("dehumi");
            else _os[0] = "unknown";
            
            // Called once after every array has been written, so bound views do not see a mix of
            // old and new values.
            OnPropertyChanged("");
        }

        public void Init()
        {
           
            // Clears only _outputs and _systems; _showCount, _count and _os keep whatever Update
            // last wrote.
            for (var i = 0; i < _outputs.Length; i++)
            {
                _outputs[i] = false;
            }
            for (var i = 0; i < _systems.Length; i++)
            {
                _systems[i] = false;
            }

            OnPropertyChanged("");
        }

        #region members
        /// <summary>
        /// The array lengths must cover the highest index used by the properties and Update, for
        /// example index 19 in _outputs. The _os and _count entries stay null until Update assigns
        /// them.
        /// </summary>
        private bool[] _outputs=new bool[20];
        private bool[] _systems = new bool[5];
        private string[] _os = new string[1];

        private bool[] _showCount = new bool[3];
        private string[] _count = new string[3];
        #endregion
    }
}
