/*
 * Turns a block of raw register bytes into display values for three tanks (extraction,
 * concentration and mix) plus a storage-tank alarm. Update reads registers 200 to 209 through
 * Util.CalAddress, scales the temperatures, builds the display strings and takes the alarm bits,
 * then raises one property-change notification. Init puts every value back to zero, empty or false
 * and notifies the same way. The property setters only store their field, so a bound view learns
 * of new values only when one of these two methods finishes. The two mGetConverterStartAddr
 * helpers read a 16-bit word whose byte position is computed from a register address.
 */
using System;

namespace XProtocol.DetailView.Models
{
    class DV_IXLETRO_ConcentrateTankSystem_V100Model : DetailViewModelBase
    {
        /// <summary>
        /// Backing fields: jjd to jjf hold the scaled temperatures, jjg to jji their formatted
        /// text, jjj to jjl the operation-time text, and jjm to jjp the alarm flags.
        /// </summary>
        private double jjd;
        private double jje;
        private double jjf;
        private string jjg;
        private string jjh;
        private string jji;
        private string jjj;
        private string jjk;
        private string jjl;
        private bool jjm;
        private bool jjn;
        private bool jjo;
        private bool jjp;
        /// <summary>
        /// Temperature in degrees Celsius as a number: the signed raw register value times 0.1.
        /// Update builds the matching string property from this value.
        /// </summary>
        public double dExtraction_tank_temp
        {
            get => jjd;
            set => jjd = value;
        }
        public double dConecentration_tank_temp
        {
            get => jje;
            set => jje = value;
        }
        public double dMix_tank_temp
        {
            get => jjf;
            set => jjf = value;
        }
        public string Extraction_tank_temp
        {
            get => jjg;
            set => jjg = value;
        }
        public string Conecentration_tank_temp
        {
            get => jjh;
            set => jjh = value;
        }
        public string Mix_tank_temp
        {
            get => jji;
            set => jji = value;
        }
        /// <summary>
        /// Operation time as text: the raw register value written as an integer, followed directly,
        /// with no space, by the text Res2Str returns for the key "minute".
        /// </summary>
        public string Extraction_tank_operationtime
        {
            get => jjj;
            set => jjj = value;
        }
        public string Concentration_tank_operationtime
        {
            get => jjk;
            set => jjk = value;
        }
        public string Mix_tank_operationtime
        {
            get => jjl;
            set => jjl = value;
        }
        /// <summary>
        /// Each alarm comes from bit 0 of its tank's status register; the other bits of that
        /// register are not read.
        /// </summary>
        public bool Extraction_tank_alarm
        {
            get => jjm;
            set => jjm = value;
        }
        public bool Concentration_tank_alarm
        {
            get => jjn;
            set => jjn = value;
        }
        public bool Mix_tank_alarm
        {
            get => jjo;
            set => jjo = value;
        }
        public bool Storage_tank_alarm
        {
            get => jjp;
            set => jjp = value;
        }

        /// <summary>
        /// Each tank uses three consecutive registers in the order operation time, temperature,
        /// alarm: 200 to 202 for extraction, 203 to 205 for concentration and 206 to 208 for mix.
        /// Register 209 holds the storage-tank alarm. A null or empty array returns at once and
        /// leaves every value as it was.
        /// </summary>
        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;
            UInt16 dataTemp = 0;
            int tempValue, iTemp, iDefaultPos;
            int addressOffset = 3;
            tempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 200);
            Extraction_tank_operationtime = string.Format("{0}{1}", tempValue, Res2Str("minute"));
            tempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 201);
            // A raw value of 253 gives 25.3 and the text "25.3℃"; a negative raw value such as -5
            // gives "-0.5℃".
            dExtraction_tank_temp = tempValue * (0.1);
            Extraction_tank_temp = string.Format("{0:F1}℃", dExtraction_tank_temp);
            tempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 203);
            Concentration_tank_operationtime = string.Format("{0}{1}", tempValue, Res2Str("minute"));
            tempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 204);
            dConecentration_tank_temp = tempValue * (0.1);
            Conecentration_tank_temp = string.Format("{0:F1}℃", dConecentration_tank_temp);
            tempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 206);
            Mix_tank_operationtime = string.Format("{0}{1}", tempValue, Res2Str("minute"));
            tempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 207);
            dMix_tank_temp = tempValue * (0.1);
            Mix_tank_temp = string.Format("{0:F1}℃", dMix_tank_temp);
            dataTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 202);
            // Only bit 0 decides the flag: a register value of 0x0002 gives false, while 0x0003
            // gives true.
            Extraction_tank_alarm = (dataTemp & 0x01) > 0;
            dataTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 205);
            Concentration_tank_alarm = (dataTemp & 0x01) > 0;
            dataTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 208);
            Mix_tank_alarm = (dataTemp & 0x01) > 0;
            dataTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 209);
            Storage_tank_alarm = (dataTemp & 0x01) > 0;

            // Raised once, after every value is written, because the setters themselves send no
            // notification.
            OnPropertyChanged("");

        }
        /// <summary>
        /// Returns the model to its blank state, with numbers at 0.0, text empty and alarms false,
        /// and then sends a single notification so bound views refresh.
        /// </summary>
        public void Init()
        {
            dExtraction_tank_temp = 0.0;
            dConecentration_tank_temp = 0.0;
            dMix_tank_temp = 0.0;
            Extraction_tank_temp = string.Empty;
            Conecentration_tank_temp = string.Empty;               
            Mix_tank_temp = string.Empty;
            Extraction_tank_operationtime = string.Empty;
            Concentration_tank_operationtime = string.Empty;
            Mix_tank_operationtime = string.Empty;
            Extraction_tank_alarm = false;
            Concentration_tank_alarm = false;
            Mix_tank_alarm = false;
            Storage_tank_alarm = false;
            OnPropertyChanged("");
        }

        public UInt16 mGetConverterStartAddrToUInt16(byte[] src, UInt16 address, UInt16 startAddr, int offset)
        {
            // Each register takes two bytes, so the byte index is the register's distance from
            // startAddr, doubled, plus offset. For example, address 205 with startAddr 200 and
            // offset 3 gives index 13.
            int tempIndex = (address - startAddr) * 2 + offset;

            // src[tempIndex] is placed second, so on a little-endian host it becomes the high
            // byte. For example, the bytes 0x01, 0x2C read as 0x012C, which is 300.
            return BitConverter.ToUInt16(new byte[] { src[tempIndex + 1], src[tempIndex + 0] }, 0);
        }
        public Int16 mGetConverterStartAddrToInt16(byte[] src, UInt16 address, UInt16 startAddr, int offset)
        {
            int tempIndex = (address - startAddr) * 2 + offset;

            // Uses the same byte order as the unsigned helper, but the word is read as signed
            // two's complement, so the bytes 0xFF, 0xFB give -5.
            return BitConverter.ToInt16(new byte[] { src[tempIndex + 1], src[tempIndex + 0] }, 0);
        }
    }
    
}
