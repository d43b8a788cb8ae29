/*
 * Turns the controller's register block into what the Dormetec heat pump detail view binds: eight
 * AI use flags and twelve scaled readings. Update and Init are the only writers. Each of them
 * assigns every property and then raises a single change notice, because the auto-properties raise
 * none of their own. Update does nothing on a null or empty array, so the view keeps the last
 * values it was given until Init clears them.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the Dormetec heat pump V1.0.0: the AI use flags (registers 320-327,
    /// bit 0) and the readings the realtime graph plots (temperatures 213-220 and pressures
    /// 228-231, tenths), in the order and at the addresses the handler's trend logging reads them.
    /// </summary>
    public class DV_AHHitPumpDDC470DormetecV100Model : DetailViewModelBase
    {
        /// <summary>
        /// Each flag keeps only bit 0 of its register, one register per flag: AI1 reads 320 and AI8
        /// reads 327.
        /// </summary>
        public bool SensorUseAI1 { get; set; }
        public bool SensorUseAI2 { get; set; }
        public bool SensorUseAI3 { get; set; }
        public bool SensorUseAI4 { get; set; }
        public bool SensorUseAI5 { get; set; }
        public bool SensorUseAI6 { get; set; }
        public bool SensorUseAI7 { get; set; }
        public bool SensorUseAI8 { get; set; }

        /// <summary>
        /// Readings are in display units, the raw signed register times 0.1, so a raw 235 shows as
        /// 23.5 and a raw -40 as -4.0.
        /// </summary>
        public double SensorValueTankTemp { get; set; }
        public double SensorValueWaterInletTemp { get; set; }
        public double SensorValueWaterOutletTemp { get; set; }
        public double SensorValueDefrostTemp { get; set; }
        public double SensorValueOATemp { get; set; }
        public double SensorValueDischargeTemp1 { get; set; }
        public double SensorValueDischargeTemp2 { get; set; }
        public double SensorValueLPTemp1 { get; set; }
        public double SensorValueSPGLP1 { get; set; }
        public double SensorValueSPGHP1 { get; set; }
        public double SensorValueSPGLP2 { get; set; }
        public double SensorValueSPGHP2 { get; set; }

        public void Update(byte[] data)
        {
            // A missing or empty frame leaves every property untouched and raises no change
            // notice.
            if (data == null) return;
            if (data.Length == 0) return;

            // Masking with 0x0001 ignores the upper bits, so a raw 0x0003 gives true and a raw
            // 0x0002 gives false.
            SensorUseAI1 = (CalAddress.mGetConverterAddrToUInt16(data, 320) & 0x0001) > 0;
            SensorUseAI2 = (CalAddress.mGetConverterAddrToUInt16(data, 321) & 0x0001) > 0;
            SensorUseAI3 = (CalAddress.mGetConverterAddrToUInt16(data, 322) & 0x0001) > 0;
            SensorUseAI4 = (CalAddress.mGetConverterAddrToUInt16(data, 323) & 0x0001) > 0;
            SensorUseAI5 = (CalAddress.mGetConverterAddrToUInt16(data, 324) & 0x0001) > 0;
            SensorUseAI6 = (CalAddress.mGetConverterAddrToUInt16(data, 325) & 0x0001) > 0;
            SensorUseAI7 = (CalAddress.mGetConverterAddrToUInt16(data, 326) & 0x0001) > 0;
            SensorUseAI8 = (CalAddress.mGetConverterAddrToUInt16(data, 327) & 0x0001) > 0;

            // Temperatures come from the run 213 to 220 and pressures from 228 to 231; registers
            // 221 to 227 are not read here.
            SensorValueTankTemp = CalAddress.mGetConverterAddrToInt16(data, 213) * 0.1;
            SensorValueWaterInletTemp = CalAddress.mGetConverterAddrToInt16(data, 214) * 0.1;
            SensorValueWaterOutletTemp = CalAddress.mGetConverterAddrToInt16(data, 215) * 0.1;
            SensorValueDefrostTemp = CalAddress.mGetConverterAddrToInt16(data, 216) * 0.1;
            SensorValueOATemp = CalAddress.mGetConverterAddrToInt16(data, 217) * 0.1;
            SensorValueDischargeTemp1 = CalAddress.mGetConverterAddrToInt16(data, 218) * 0.1;
            SensorValueDischargeTemp2 = CalAddress.mGetConverterAddrToInt16(data, 219) * 0.1;
            SensorValueLPTemp1 = CalAddress.mGetConverterAddrToInt16(data, 220) * 0.1;
            SensorValueSPGLP1 = CalAddress.mGetConverterAddrToInt16(data, 228) * 0.1;
            SensorValueSPGHP1 = CalAddress.mGetConverterAddrToInt16(data, 229) * 0.1;
            SensorValueSPGLP2 = CalAddress.mGetConverterAddrToInt16(data, 230) * 0.1;
            SensorValueSPGHP2 = CalAddress.mGetConverterAddrToInt16(data, 231) * 0.1;

            // Raised once, after all twenty assignments, so the view refreshes from a complete set
            // of values.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Sets every flag to false and every reading to 0, then notifies. This is the only way to
        /// clear the model, because Update skips empty frames.
        /// </summary>
        public void Init()
        {
            SensorUseAI1 = false;
            SensorUseAI2 = false;
            SensorUseAI3 = false;
            SensorUseAI4 = false;
            SensorUseAI5 = false;
            SensorUseAI6 = false;
            SensorUseAI7 = false;
            SensorUseAI8 = false;

            SensorValueTankTemp = 0;
            SensorValueWaterInletTemp = 0;
            SensorValueWaterOutletTemp = 0;
            SensorValueDefrostTemp = 0;
            SensorValueOATemp = 0;
            SensorValueDischargeTemp1 = 0;
            SensorValueDischargeTemp2 = 0;
            SensorValueLPTemp1 = 0;
            SensorValueSPGLP1 = 0;
            SensorValueSPGHP1 = 0;
            SensorValueSPGLP2 = 0;
            SensorValueSPGHP2 = 0;

            OnPropertyChanged("");
        }
    }
}
