/*
 * Decodes one status buffer from a multi-unit controller and shows every field in this detail
 * view. Digital output, input and warning bits light images, signed and unsigned 16-bit words
 * become text scaled to tenths with a unit, and coded words become labels. Values come either from
 * Util.CalAddress helpers that take an address number, or from the byte at the position
 * mGetConverterAddressPos returns and the byte after it. Apart from the controls, the only state
 * changed is mScrewType, set from the address-334 value read at the start. Blocks do not depend on
 * each other, but the scratch locals and nAddrPos are shared, so each block assigns what it reads
 * before using it.
 */
using System;
using System.Diagnostics;
using System.Windows;

namespace XProtocol.DetailView
{
    public partial class DV_SCCoolerBitzer34cyclesMultiCyvitixV103 : BaseDetailView
    {
        /// <summary>
        /// Rebuilds every bound control from one buffer in a single pass. It keeps no copy of data,
        /// so each call starts fresh except for mScrewType. Only null and empty arrays are
        /// rejected. The caller must therefore pass a buffer that covers the highest address read
        /// here (475) and the raw bytes 351 to 356; direct indexing past the end throws
        /// IndexOutOfRangeException partway through, leaving earlier controls updated and later
        /// ones stale.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null buffer returns before any control is touched, so the view keeps whatever the
            // previous call displayed and mScrewType keeps its last value.
            if (data == null) { return; }
            // An empty array is handled the same way. Any other length goes on to the reads below
            // with no further size check.
            if (data.Length == 0) { return; }

            // Two-byte scratch array used only by the three option-bit blocks near the end. Each
            // of those blocks writes both elements before converting, so nothing carries over from
            // one block to the next.
            byte[] tTemp = new byte[2];

            // i16Temp, ui16Temp and strTemp are scratch values reused by every block in turn. Each
            // block assigns the one it formats before use, and strTemp starts as an empty string.
            Int16 i16Temp = 0;
            UInt16 ui16Temp = 0;
            string strTemp = string.Empty;

            // Captured once here, before the long run of reads, and used only when the
            // control-type label is built further down.
            UInt16 type = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 327); // DI-8상세보기 추가 소스
            // Also captured up front. This value alone decides both the screw-type text and the
            // mScrewType field set further down, so that field follows the IgnoreHighBit reading
            // of address 334.
            UInt16 stype = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 334); // DI-15상세보기 추가 소스

            // DO0-DO7
            int nAddrPos = Util.CalAddress.mGetConverterAddressPos(207); // SC_DO_1G_DATA1
            // Digital outputs are packed one per bit. The byte at nAddrPos + 1 is tested against
            // the masks 1, 2, 4 … 128 (bits 0 to 7), with one image per mask. Example: a byte of
            // 0x05 has bits 0 and 2 set, so only the imgOutputFan and imgOutputCMain1 calls see a
            // set bit and the other six see it clear. Only this byte of the address-207 word is
            // used.
            SetLEDForSystem(data[nAddrPos + 1], 1, this.imgOutputFan);
            SetLEDForSystem(data[nAddrPos + 1], 2, this.imgOutputSV1);
            SetLEDForSystem(data[nAddrPos + 1], 4, this.imgOutputCMain1);
            SetLEDForSystem(data[nAddrPos + 1], 8, this.imgOutputCY1);
            SetLEDForSystem(data[nAddrPos + 1], 16, this.imgOutputCD1);
            SetLEDForSystem(data[nAddrPos + 1], 32, this.imgOutputCR1_1);
            SetLEDForSystem(data[nAddrPos + 1], 64, this.imgOutputCR1_2);
            SetLEDForSystem(data[nAddrPos + 1], 128, this.imgOutputCR1_3);

            nAddrPos = Util.CalAddress.mGetConverterAddressPos(208); // SC_DO_1G_DATA2
            // Addresses 208 and 209 repeat the unit-1 layout for units 2 and 3 from mask 2 upward.
            // Mask 1 of these bytes has no image, so the fan output exists only in the address-207
            // byte.
            SetLEDForSystem(data[nAddrPos + 1], 2, this.imgOutputSV2);
            SetLEDForSystem(data[nAddrPos + 1], 4, this.imgOutputCMain2);
            SetLEDForSystem(data[nAddrPos + 1], 8, this.imgOutputCY2);
            SetLEDForSystem(data[nAddrPos + 1], 16, this.imgOutputCD2);
            SetLEDForSystem(data[nAddrPos + 1], 32, this.imgOutputCR2_1);
            SetLEDForSystem(data[nAddrPos + 1], 64, this.imgOutputCR2_2);
            SetLEDForSystem(data[nAddrPos + 1], 128, this.imgOutputCR2_3);

            nAddrPos = Util.CalAddress.mGetConverterAddressPos(209); // SC_DO_1G_DATA3
            // Same seven masks as address 208, driving the images suffixed 3.
            SetLEDForSystem(data[nAddrPos + 1], 2, this.imgOutputSV3);
            SetLEDForSystem(data[nAddrPos + 1], 4, this.imgOutputCMain3);
            SetLEDForSystem(data[nAddrPos + 1], 8, this.imgOutputCY3);
            SetLEDForSystem(data[nAddrPos + 1], 16, this.imgOutputCD3);
            SetLEDForSystem(data[nAddrPos + 1], 32, this.imgOutputCR3_1);
            SetLEDForSystem(data[nAddrPos + 1], 64, this.imgOutputCR3_2);
            SetLEDForSystem(data[nAddrPos + 1], 128, this.imgOutputCR3_3);
            // DO8-DO15

            nAddrPos = Util.CalAddress.mGetConverterAddressPos(211); // SC_DO_1G_DATA5
            // Addresses 211, 212 and 213 hold one byte per unit with an eight-mask layout. From
            // bit 0 to bit 7 the order is CR4, economizer, injection, bypass, oil fan, OBCT, unit
            // alarm and alarm. Address 210 is not read.
            SetLEDForSystem(data[nAddrPos + 1], 1, this.imgOutputCR4_1);
            SetLEDForSystem(data[nAddrPos + 1], 2, this.imgOutputEconomizer1);
            SetLEDForSystem(data[nAddrPos + 1], 4, this.imgOutputInjection1);
            SetLEDForSystem(data[nAddrPos + 1], 8, this.imgOutputBypass1);
            SetLEDForSystem(data[nAddrPos + 1], 16, this.imgOutputOilFan1);
            SetLEDForSystem(data[nAddrPos + 1], 32, this.imgOutputOBCT1);
            SetLEDForSystem(data[nAddrPos + 1], 64, this.imgUnitAlarm1);
            SetLEDForSystem(data[nAddrPos + 1], 128, this.imgAlarm1);

            nAddrPos = Util.CalAddress.mGetConverterAddressPos(212); // SC_DO_1G_DATA6
            SetLEDForSystem(data[nAddrPos + 1], 1, this.imgOutputCR4_2);
            SetLEDForSystem(data[nAddrPos + 1], 2, this.imgOutputEconomizer2);
            SetLEDForSystem(data[nAddrPos + 1], 4, this.imgOutputInjection2);
            SetLEDForSystem(data[nAddrPos + 1], 8, this.imgOutputBypass2);
            SetLEDForSystem(data[nAddrPos + 1], 16, this.imgOutputOilFan2);
            SetLEDForSystem(data[nAddrPos + 1], 32, this.imgOutputOBCT2);
            SetLEDForSystem(data[nAddrPos + 1], 64, this.imgUnitAlarm2);
            SetLEDForSystem(data[nAddrPos + 1], 128, this.imgAlarm2);

            nAddrPos = Util.CalAddress.mGetConverterAddressPos(213); // SC_DO_1G_DATA7
            SetLEDForSystem(data[nAddrPos + 1], 1, this.imgOutputCR4_3);
            SetLEDForSystem(data[nAddrPos + 1], 2, this.imgOutputEconomizer3);
            SetLEDForSystem(data[nAddrPos + 1], 4, this.imgOutputInjection3);
            SetLEDForSystem(data[nAddrPos + 1], 8, this.imgOutputBypass3);
            SetLEDForSystem(data[nAddrPos + 1], 16, this.imgOutputOilFan3);
            SetLEDForSystem(data[nAddrPos + 1], 32, this.imgOutputOBCT3);
            SetLEDForSystem(data[nAddrPos + 1], 64, this.imgUnitAlarm3);
            SetLEDForSystem(data[nAddrPos + 1], 128, this.imgAlarm3);

            // DO16-23
            nAddrPos = Util.CalAddress.mGetConverterAddressPos(215); // SC_DO_1G_DATA9
            // Only the four lowest bits of the address-215 byte are mapped, one each to the CF1 to
            // CF4 output images. Bits 4 to 7 drive nothing here.
            SetLEDForSystem(data[nAddrPos + 1], 1, this.imgOutputCF1);
            SetLEDForSystem(data[nAddrPos + 1], 2, this.imgOutputCF2);
            SetLEDForSystem(data[nAddrPos + 1], 4, this.imgOutputCF3);
            SetLEDForSystem(data[nAddrPos + 1], 8, this.imgOutputCF4);

            // DI0-DI7
            nAddrPos = Util.CalAddress.mGetConverterAddressPos(219); // SC_DI_1G_DATA1
            // Digital inputs follow the same scheme as the outputs. Address 219 carries unit 1's
            // eight input bits, from the fan input at mask 1 to ODS at mask 128. Example: 0x0C
            // sets only the low- and high-pressure inputs.
            SetLEDForSystem(data[nAddrPos + 1], 1, this.imgInPutFan);
            SetLEDForSystem(data[nAddrPos + 1], 2, this.imgInPutComp1);
            SetLEDForSystem(data[nAddrPos + 1], 4, this.imgInPutLowPressure1);
            SetLEDForSystem(data[nAddrPos + 1], 8, this.imgInPutHighPressure1);
            SetLEDForSystem(data[nAddrPos + 1], 16, this.imgInPutINT1);
            SetLEDForSystem(data[nAddrPos + 1], 32, this.imgInPutOFS1);
            SetLEDForSystem(data[nAddrPos + 1], 64, this.imgInPutOLS1);
            SetLEDForSystem(data[nAddrPos + 1], 128, this.imgInPutODS1);

            nAddrPos = Util.CalAddress.mGetConverterAddressPos(220); // SC_DI_1G_DATA2
            // Addresses 220 and 221 mirror address 219 for units 2 and 3 but start at mask 2, so
            // bit 0 of these bytes is shown nowhere.
            SetLEDForSystem(data[nAddrPos + 1], 2, this.imgInPutComp2);
            SetLEDForSystem(data[nAddrPos + 1], 4, this.imgInPutLowPressure2);
            SetLEDForSystem(data[nAddrPos + 1], 8, this.imgInPutHighPressure2);
            SetLEDForSystem(data[nAddrPos + 1], 16, this.imgInPutINT2);
            SetLEDForSystem(data[nAddrPos + 1], 32, this.imgInPutOFS2);
            SetLEDForSystem(data[nAddrPos + 1], 64, this.imgInPutOLS2);
            SetLEDForSystem(data[nAddrPos + 1], 128, this.imgInPutODS2);

            nAddrPos = Util.CalAddress.mGetConverterAddressPos(221); // SC_DI_1G_DATA3
            // Unit-3 inputs, with the same masks as the unit-2 byte.
            SetLEDForSystem(data[nAddrPos + 1], 2, this.imgInPutComp3);
            SetLEDForSystem(data[nAddrPos + 1], 4, this.imgInPutLowPressure3);
            SetLEDForSystem(data[nAddrPos + 1], 8, this.imgInPutHighPressure3);
            SetLEDForSystem(data[nAddrPos + 1], 16, this.imgInPutINT3);
            SetLEDForSystem(data[nAddrPos + 1], 32, this.imgInPutOFS3);
            SetLEDForSystem(data[nAddrPos + 1], 64, this.imgInPutOLS3);
            SetLEDForSystem(data[nAddrPos + 1], 128, this.imgInPutODS3);


            // DI8-DI15
            nAddrPos = Util.CalAddress.mGetConverterAddressPos(223); // SC_DI_1G_DATA5
            // Address 223 mixes shared inputs. Bit 0 is unit 1's oil-fan input, and masks 2, 4 and
            // 8 go to the upside-down, remote and CF1 images. Bits 4 to 7 are not mapped.
            SetLEDForSystem(data[nAddrPos + 1], 1, this.imgInPutOilFan1);
            SetLEDForSystem(data[nAddrPos + 1], 2, this.imgInPutUpsideDown);
            SetLEDForSystem(data[nAddrPos + 1], 4, this.imgInPutRemote);
            SetLEDForSystem(data[nAddrPos + 1], 8, this.imgInPutCF1);


            nAddrPos = Util.CalAddress.mGetConverterAddressPos(224); // SC_DI_1G_DATA6
            // Addresses 224 and 225 each contribute a single bit, bit 0, to the oil-fan inputs of
            // units 2 and 3.
            SetLEDForSystem(data[nAddrPos + 1], 1, this.imgInPutOilFan2);

            nAddrPos = Util.CalAddress.mGetConverterAddressPos(225); // SC_DI_1G_DATA7
            SetLEDForSystem(data[nAddrPos + 1], 1, this.imgInPutOilFan3);

            // DI16-DI23
            nAddrPos = Util.CalAddress.mGetConverterAddressPos(227); // SC_DI_1G_DATA9
            // Address 227 holds CF2 to CF4 and the supercooled input in bits 0 to 3, plus two unit
            // inputs at masks 16 and 32. Addresses 228 and 229 reuse only masks 16 and 32, for the
            // matching images suffixed 2 and 3.
            SetLEDForSystem(data[nAddrPos + 1], 1, this.imgInPutCF2);
            SetLEDForSystem(data[nAddrPos + 1], 2, this.imgInPutCF3);
            SetLEDForSystem(data[nAddrPos + 1], 4, this.imgInPutCF4);
            SetLEDForSystem(data[nAddrPos + 1], 8, this.imgInPutSupercooled);
            SetLEDForSystem(data[nAddrPos + 1], 16, this.imgInPutUINT21_3);
            SetLEDForSystem(data[nAddrPos + 1], 32, this.imgInPutUINT31_3);

            nAddrPos = Util.CalAddress.mGetConverterAddressPos(228); // SC_DI_1G_DATA10
            SetLEDForSystem(data[nAddrPos + 1], 16, this.imgInPutUINT22_3);
            SetLEDForSystem(data[nAddrPos + 1], 32, this.imgInPutUINT32_3);

            nAddrPos = Util.CalAddress.mGetConverterAddressPos(229); // SC_DI_1G_DATA11
            SetLEDForSystem(data[nAddrPos + 1], 16, this.imgInPutUINT23_3);
            SetLEDForSystem(data[nAddrPos + 1], 32, this.imgInPutUINT33_3);

            // SC Value Set
            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 231); // SC_AO_1G_DATA1
            // Analog output values are shown as the raw signed 16-bit number with a percent sign
            // and no scaling. For example, raw 45 shows "45%" and raw -5 shows "-5%". Addresses
            // 231 to 236 give two outputs per unit, in unit order.
            strTemp = string.Format("{0}%", i16Temp);
            this.UpdateTextBlock(this.txt1AO1, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 232); // SC_AO_1G_DATA2
            strTemp = string.Format("{0}%", i16Temp);
            this.UpdateTextBlock(this.txt1AO2, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 233); // SC_AO_1G_DATA3
            strTemp = string.Format("{0}%", i16Temp);
            this.UpdateTextBlock(this.txt2AO1, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 234); // SC_AO_1G_DATA4
            strTemp = string.Format("{0}%", i16Temp);
            this.UpdateTextBlock(this.txt2AO2, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 235); // SC_AO_1G_DATA5
            strTemp = string.Format("{0}%", i16Temp);
            this.UpdateTextBlock(this.txt3AO1, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 236); // SC_AO_1G_DATA6
            strTemp = string.Format("{0}%", i16Temp);
            this.UpdateTextBlock(this.txt3AO2, strTemp);


            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 239); // SC_AI_1G_DATA1
            // Analog inputs are stored in tenths. The signed value is multiplied by 0.1 and
            // printed with one decimal, so raw 125 shows "12.5bar" and raw -35 shows "-3.5bar".
            // string.Format uses the current culture here, so the decimal separator follows the
            // machine's settings. The Int16 range limits readings to -3276.8 through 3276.7.
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt1AI1, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 240); // SC_AI_1G_DATA2
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt1AI2, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 241); // SC_AI_1G_DATA3
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt1AI3, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 242); // SC_AI_1G_DATA4
            // In each unit's block of eight inputs, inputs 1 to 3 are pressures, inputs 4 to 7 are
            // temperatures and input 8 is a current, all in tenths. For example, raw 52 shows
            // "5.2℃".
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt1AI4, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 243); // SC_AI_1G_DATA5
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt1AI5, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 244); // SC_AI_1G_DATA6
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt1AI6, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 245); // SC_AI_1G_DATA7
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt1AI7, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 246); // SC_AI_1G_DATA8
            // Eighth input of unit 1, a current in tenths of an ampere. For example, raw 183 shows
            // "18.3A".
            strTemp = string.Format("{0:F1}A", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt1AI8, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 247); // SC_AI_1G_DATA9
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            // Addresses 247 to 254 repeat the unit-1 layout for unit 2, in the same order: three
            // bar values, four ℃ values, then one A value.
            this.UpdateTextBlock(this.txt2AI1, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 248); // SC_AI_1G_DATA10
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt2AI2, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 249); // SC_AI_1G_DATA11
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt2AI3, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 250); // SC_AI_1G_DATA12
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt2AI4, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 251); // SC_AI_1G_DATA13
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt2AI5, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 252); // SC_AI_1G_DATA14
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt2AI6, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 253); // SC_AI_1G_DATA15
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt2AI7, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 254); // SC_AI_1G_DATA16
            strTemp = string.Format("{0:F1}A", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt2AI8, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 255); // SC_AI_1G_DATA17
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            // Addresses 255 to 262 complete unit 3 with the same eight-slot layout, so address =
            // 239 + 8 × (unit − 1) + (input − 1). For example, unit 3, input 4 is 239 + 16 + 3 =
            // 258, which feeds txt3AI4.
            this.UpdateTextBlock(this.txt3AI1, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 256); // SC_AI_1G_DATA18
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt3AI2, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 257); // SC_AI_1G_DATA19
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt3AI3, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 258); // SC_AI_1G_DATA20
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt3AI4, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 259); // SC_AI_1G_DATA21
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt3AI5, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 260); // SC_AI_1G_DATA22
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt3AI6, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 261); // SC_AI_1G_DATA23
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt3AI7, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 262); // SC_AI_GG_DATA24
            strTemp = string.Format("{0:F1}A", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt3AI8, strTemp);

            // Warning
            nAddrPos = Util.CalAddress.mGetConverterAddressPos(302);
            // Warning bits use SetLEDForWarning rather than SetLEDForSystem, and each warning
            // address supplies both bytes of its word. The byte at nAddrPos + 1 holds the eight
            // warnings here, and the byte at nAddrPos holds eight more. Example: 0x06 at nAddrPos
            // + 1 flags only the comp and low-pressure-input warnings.
            SetLEDForWarning(data[nAddrPos + 1], 1, this.imgWarnBlastPump);
            SetLEDForWarning(data[nAddrPos + 1], 2, this.imgWarnComp);
            SetLEDForWarning(data[nAddrPos + 1], 4, this.imgWarnLowPressureIn);
            SetLEDForWarning(data[nAddrPos + 1], 8, this.imgWarnHighPressureIn);
            SetLEDForWarning(data[nAddrPos + 1], 16, this.imgWarnINT);
            SetLEDForWarning(data[nAddrPos + 1], 32, this.imgWarnOilMPV);
            SetLEDForWarning(data[nAddrPos + 1], 64, this.imgWarnOilLevel);
            SetLEDForWarning(data[nAddrPos + 1], 128, this.imgWarnOilSeq);
            // Second byte of the same word. Masks 2 to 16 are the four CF warnings, which appear
            // only in this unit-1 word; the unit-2 and unit-3 words leave these bits unmapped.
            SetLEDForWarning(data[nAddrPos], 1, this.imgWarnDP);
            SetLEDForWarning(data[nAddrPos], 2, this.imgWarnCF1);
            SetLEDForWarning(data[nAddrPos], 4, this.imgWarnCF2);
            SetLEDForWarning(data[nAddrPos], 8, this.imgWarnCF3);
            SetLEDForWarning(data[nAddrPos], 16, this.imgWarnCF4);
            SetLEDForWarning(data[nAddrPos], 32, this.imgWarnLowpressureinstability);
            SetLEDForWarning(data[nAddrPos], 64, this.imgWarnHighPressure);
            SetLEDForWarning(data[nAddrPos], 128, this.imgWarnSeq);

            nAddrPos = Util.CalAddress.mGetConverterAddressPos(303);
            // Address 303 is unit 1's second warning word. Sensor faults are in the byte at
            // nAddrPos + 1; oil fan, temperature, communication, cooling and water-flow warnings
            // are in the byte at nAddrPos. For example, 0x81 in the latter flags only the oil-fan
            // and water-flow warnings.
            SetLEDForWarning(data[nAddrPos + 1], 1, this.imgWarnLowPreSensor);
            SetLEDForWarning(data[nAddrPos + 1], 2, this.imgWarnHighPreSensor);
            SetLEDForWarning(data[nAddrPos + 1], 4, this.imgWarnHydPreSensor);
            SetLEDForWarning(data[nAddrPos + 1], 8, this.imgWarnDischargeSensor);
            SetLEDForWarning(data[nAddrPos + 1], 16, this.imgWarnControl);
            SetLEDForWarning(data[nAddrPos + 1], 32, this.imgWarnOilSensor);
            SetLEDForWarning(data[nAddrPos + 1], 64, this.imgWarnInhalSensor);
            SetLEDForWarning(data[nAddrPos + 1], 128, this.imgWarnCurSensor);
            SetLEDForWarning(data[nAddrPos], 1, this.imgWarnOilFan);
            SetLEDForWarning(data[nAddrPos], 2, this.imgWarnLowTemper);
            SetLEDForWarning(data[nAddrPos], 4, this.imgWarnHighTemper);
            SetLEDForWarning(data[nAddrPos], 8, this.imgWarnSleveComunication);
            SetLEDForWarning(data[nAddrPos], 16, this.imgWarnOverCool);
            SetLEDForWarning(data[nAddrPos], 32, this.imgWarnOilHighTemper);
            SetLEDForWarning(data[nAddrPos], 64, this.imgWarnSuperCooling);
            SetLEDForWarning(data[nAddrPos], 128, this.imgWarnWaterFlow);

            nAddrPos = Util.CalAddress.mGetConverterAddressPos(304);
            // Address 304 is unit 2's first warning word. It follows the unit-1 layout of address
            // 302 except that mask 1 of this byte has no image.
            SetLEDForWarning(data[nAddrPos + 1], 2, this.imgWarnComp2);
            SetLEDForWarning(data[nAddrPos + 1], 4, this.imgWarnLowPressureIn2);
            SetLEDForWarning(data[nAddrPos + 1], 8, this.imgWarnHighPressureIn2);
            SetLEDForWarning(data[nAddrPos + 1], 16, this.imgWarnINT2);
            SetLEDForWarning(data[nAddrPos + 1], 32, this.imgWarnOilMPV2);
            SetLEDForWarning(data[nAddrPos + 1], 64, this.imgWarnOilLevel2);
            SetLEDForWarning(data[nAddrPos + 1], 128, this.imgWarnOilSeq2);
            // In the byte at nAddrPos, only masks 1, 32, 64 and 128 are used for unit 2. Masks 2
            // to 16 have no unit-2 image.
            SetLEDForWarning(data[nAddrPos], 1, this.imgWarnDP2);
            SetLEDForWarning(data[nAddrPos], 32, this.imgWarnLowpressureinstability2);
            SetLEDForWarning(data[nAddrPos], 64, this.imgWarnHighPressure2);
            SetLEDForWarning(data[nAddrPos], 128, this.imgWarnSeq2);

            nAddrPos = Util.CalAddress.mGetConverterAddressPos(305);
            // Address 305 mirrors address 303 bit for bit, driving the images suffixed 2.
            SetLEDForWarning(data[nAddrPos + 1], 1, this.imgWarnLowPreSensor2);
            SetLEDForWarning(data[nAddrPos + 1], 2, this.imgWarnHighPreSensor2);
            SetLEDForWarning(data[nAddrPos + 1], 4, this.imgWarnHydPreSensor2);
            SetLEDForWarning(data[nAddrPos + 1], 8, this.imgWarnDischargeSensor2);
            SetLEDForWarning(data[nAddrPos + 1], 16, this.imgWarnControl2);
            SetLEDForWarning(data[nAddrPos + 1], 32, this.imgWarnOilSensor2);
            SetLEDForWarning(data[nAddrPos + 1], 64, this.imgWarnInhalSensor2);
            SetLEDForWarning(data[nAddrPos + 1], 128, this.imgWarnCurSensor2);
            SetLEDForWarning(data[nAddrPos], 1, this.imgWarnOilFan2);
            SetLEDForWarning(data[nAddrPos], 2, this.imgWarnLowTemper2);
            SetLEDForWarning(data[nAddrPos], 4, this.imgWarnHighTemper2);
            SetLEDForWarning(data[nAddrPos], 8, this.imgWarnSleveComunication2);
            SetLEDForWarning(data[nAddrPos], 16, this.imgWarnOverCool2);
            SetLEDForWarning(data[nAddrPos], 32, this.imgWarnOilHighTemper2);
            SetLEDForWarning(data[nAddrPos], 64, this.imgWarnSuperCooling2);
            SetLEDForWarning(data[nAddrPos], 128, this.imgWarnWaterFlow2);

            nAddrPos = Util.CalAddress.mGetConverterAddressPos(306);
            // Address 306 has the same gaps as address 304, for unit 3.
            SetLEDForWarning(data[nAddrPos + 1], 2, this.imgWarnComp3);
            SetLEDForWarning(data[nAddrPos + 1], 4, this.imgWarnLowPressureIn3);
            SetLEDForWarning(data[nAddrPos + 1], 8, this.imgWarnHighPressureIn3);
            SetLEDForWarning(data[nAddrPos + 1], 16, this.imgWarnINT3);
            SetLEDForWarning(data[nAddrPos + 1], 32, this.imgWarnOilMPV3);
            SetLEDForWarning(data[nAddrPos + 1], 64, this.imgWarnOilLevel3);
            SetLEDForWarning(data[nAddrPos + 1], 128, this.imgWarnOilSeq3);
            SetLEDForWarning(data[nAddrPos], 1, this.imgWarnDP3);
            SetLEDForWarning(data[nAddrPos], 32, this.imgWarnLowpressureinstability3);
            SetLEDForWarning(data[nAddrPos], 64, this.imgWarnHighPressure3);
            SetLEDForWarning(data[nAddrPos], 128, this.imgWarnSeq3);

            nAddrPos = Util.CalAddress.mGetConverterAddressPos(307);
            // Address 307 mirrors address 303 for the images suffixed 3. The warnings therefore
            // run in pairs: 302/303 for unit 1, 304/305 for unit 2 and 306/307 for unit 3.
            SetLEDForWarning(data[nAddrPos + 1], 1, this.imgWarnLowPreSensor3);
            SetLEDForWarning(data[nAddrPos + 1], 2, this.imgWarnHighPreSensor3);
            SetLEDForWarning(data[nAddrPos + 1], 4, this.imgWarnHydPreSensor3);
            SetLEDForWarning(data[nAddrPos + 1], 8, this.imgWarnDischargeSensor3);
            SetLEDForWarning(data[nAddrPos + 1], 16, this.imgWarnControl3);
            SetLEDForWarning(data[nAddrPos + 1], 32, this.imgWarnOilSensor3);
            SetLEDForWarning(data[nAddrPos + 1], 64, this.imgWarnInhalSensor3);
            SetLEDForWarning(data[nAddrPos + 1], 128, this.imgWarnCurSensor3);
            SetLEDForWarning(data[nAddrPos], 1, this.imgWarnOilFan3);
            SetLEDForWarning(data[nAddrPos], 2, this.imgWarnLowTemper3);
            SetLEDForWarning(data[nAddrPos], 4, this.imgWarnHighTemper3);
            SetLEDForWarning(data[nAddrPos], 8, this.imgWarnSleveComunication3);
            SetLEDForWarning(data[nAddrPos], 16, this.imgWarnOverCool3);
            SetLEDForWarning(data[nAddrPos], 32, this.imgWarnOilHighTemper3);
            SetLEDForWarning(data[nAddrPos], 64, this.imgWarnSuperCooling3);
            SetLEDForWarning(data[nAddrPos], 128, this.imgWarnWaterFlow3);

            // System
            nAddrPos = Util.CalAddress.mGetConverterAddressPos(310);
            // SetImagePowerButton takes the image first and the byte second, the reverse of the
            // LED helpers. It receives bit 0 of the address-310 byte at nAddrPos + 1.
            SetImagePowerButton(this.imgPower, data[nAddrPos + 1], 1);
            // Mask 16 of the same byte drives the cooling indicator. The remote indicator comes
            // from mask 128 of the byte at nAddrPos, the other half of the word.
            SetLEDForSystem(data[nAddrPos + 1], 16, this.imgSystemCooling);
            SetLEDForSystem(data[nAddrPos], 128, this.imgRemote);

            // SC Value Set
            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 312);
            // Timer settings use 0 as the off value. Zero shows the unused label; anything else
            // shows the unsigned seconds count followed by the sec label, so raw 30 shows "30"
            // plus that label. Reading as UInt16 rules out negatives, giving a range of 0 to
            // 65535.
            if (ui16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupPowerReturn, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 313);
            if (ui16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupStopDelay, strTemp);

            // The ToString concatenation used for these three timers gives the same text as the
            // string.Format form used for the two above.
            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 314);
            if (ui16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = ui16Temp.ToString() + Res2Str("sec");
            this.UpdateTextBlock(this.txtSetupCompDelay, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 315);
            if (ui16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = ui16Temp.ToString() + Res2Str("sec");
            this.UpdateTextBlock(this.txtSetupCompRestart, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 316);
            if (ui16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = ui16Temp.ToString() + Res2Str("sec");
            this.UpdateTextBlock(this.txtSetupCondensorFanDelay, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 317);
            // This is a flag rather than a duration: every nonzero value, not only 1, shows the
            // used label.
            if (ui16Temp == 0) { strTemp = Res2Str("unused"); }
            else { strTemp = Res2Str("used"); }
            this.UpdateTextBlock(this.txtStartLSV, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 318);
            // The ECO output setting packs several meanings into one signed word. -2 shows "100%",
            // -1 shows "75%" and 0 shows the unused label. Every other value, including negatives
            // below -2, is printed as minutes: raw 15 shows "15" and raw -3 shows "-3", each
            // followed by the minute label.
            if (i16Temp == -2) { strTemp = "100%"; }
            else if (i16Temp == -1) { strTemp = "75%"; }
            else if (i16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0}{1}", i16Temp, Res2Str("minute"));
            this.UpdateTextBlock(this.txtSetupECOOutput, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 319);
            // Setpoint temperature and its deviation, both in signed tenths of a degree. For
            // example, raw -180 shows "-18.0℃".
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txtSetupTemp, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 320);
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txtSetupTempDev, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 321);
            // Addresses 321 to 326 are pressure thresholds in tenths of a bar, one per text block,
            // named for LP, 50 run, 75 stop/run and 100 stop/run. For example, raw 32 shows
            // "3.2bar".
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txtSetupLP, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 322);
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txtSetup50Run, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 323);
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txtSetup75Stop, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 324);
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txtSetup75Run, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 325);
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txtSetup100Stop, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 326);
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txtSetup100Run, strTemp);

            // The control-type label below is chosen from type, which was read from this same
            // address at the start of the method with the IgnoreHighBit helper.
            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 327);
            // The value 0 shows the pressure text. Any other value shows the literal "unknown".
            if (type == 0) { strTemp = Res2Str("pressure"); }
            else { strTemp = "unknown"; }
            this.UpdateTextBlock(this.txtSetupControlType, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 328);
            // Coded setting: 0 selects the manual label, 1 the auto label, and any other value the
            // literal "unknown". That literal is not passed through Res2Str.
            if (ui16Temp == 0) { strTemp = Res2Str("manual"); }
            else if (ui16Temp == 1) { strTemp = Res2Str("auto"); }
            else { strTemp = "unknown"; }
            this.UpdateTextBlock(this.txtSetupAirblowType, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 329);
            // Fan step count: 0 shows the unused label; otherwise the count is followed by the
            // step label, so raw 3 shows "3" and that label.
            if (ui16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("step"));
            this.UpdateTextBlock(this.txtSetupCondensorFanStep, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 330);
            // 0 selects the "sequencial" key and 1 the "runtime" key; any other value shows
            // "unknown". Res2Str receives the keys exactly as spelled here.
            if (ui16Temp == 0) { strTemp = Res2Str("sequencial"); }
            else if (ui16Temp == 1) { strTemp = Res2Str("runtime"); }
            else { strTemp = "unknown"; }
            this.UpdateTextBlock(this.txtSetupCondensorFanSwitching, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 331);
            // Condenser fan HP setpoint and its deviation, in signed tenths of a bar. For example,
            // raw 150 shows "15.0bar".
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txtSetupCondensorFanHP, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 332);
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txtSetupCondensorFanHPDev, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 333);
            // Run type: 0 selects the unit_cooler label and 1 the chiller label.
            if (ui16Temp == 0) { strTemp = Res2Str("unit_cooler"); }
            else if (ui16Temp == 1) { strTemp = Res2Str("chiller"); }
            this.UpdateTextBlock(this.txtSetupRunType, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 334);
            // Only stype decides this branch. 1 selects HS64 and 2 selects HS74; anything else
            // shows "unknown" and sets mScrewType to SCREW_MODEL.NONE. Every call that gets this
            // far rewrites mScrewType, so it tracks the latest buffer, while null or empty calls
            // leave it unchanged.
            if (stype == 1)
            {
                strTemp = "HS64";
                mScrewType = SCREW_MODEL.HS64;
            }
            else if (stype == 2)
            {
                strTemp = "HS74";
                mScrewType = SCREW_MODEL.HS74;
            }
            else
            {
                strTemp = "unknown";
                mScrewType = SCREW_MODEL.NONE;
            }
            this.UpdateTextBlock(this.txtSetupScrewType, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 263); // SC_AO_1G_DATA7
            // Step setpoints as raw percentages. Addresses 263 to 266 are unit 2's 0, 50, 75 and
            // 100 steps, and 267 to 270 are unit 3's. Unit 1's four come later, at 292 to 295.
            strTemp = string.Format("{0}%", i16Temp);
            this.UpdateTextBlock(this.txt2StepSet0, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 264); // SC_AO_1G_DATA8
            strTemp = string.Format("{0}%", i16Temp);
            this.UpdateTextBlock(this.txt2StepSet50, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 265); // SC_AO_1G_DATA9
            strTemp = string.Format("{0}%", i16Temp);
            this.UpdateTextBlock(this.txt2StepSet75, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 266); // SC_AO_1G_DATA10
            strTemp = string.Format("{0}%", i16Temp);
            this.UpdateTextBlock(this.txt2StepSet100, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 267); // SC_AO_1G_DATA11
            strTemp = string.Format("{0}%", i16Temp);
            this.UpdateTextBlock(this.txt3StepSet0, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 268); // SC_AO_1G_DATA12
            strTemp = string.Format("{0}%", i16Temp);
            this.UpdateTextBlock(this.txt3StepSet50, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 269); // SC_AO_1G_DATA13
            strTemp = string.Format("{0}%", i16Temp);
            this.UpdateTextBlock(this.txt3StepSet75, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 270); // SC_AO_1G_DATA14
            strTemp = string.Format("{0}%", i16Temp);
            this.UpdateTextBlock(this.txt3StepSet100, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 272); // SC_AO_1G_DATA16
            // Per-unit durations at 272 to 274 have no zero off value: raw 0 shows "0" plus the
            // sec label instead of the unused label.
            strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtCD1, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 273); // SC_AO_1G_DATA17
            strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtCD2, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 274); // SC_AO_1G_DATA18
            strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtCD3, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 276); // SC_AO_1G_DATA20
            // Addresses 276 to 278 are per-unit unsigned counts shown with the step label. Address
            // 275 is not read.
            strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("step"));
            this.UpdateTextBlock(this.txtSRT1, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 277); // SC_AO_1G_DATA21
            strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("step"));
            this.UpdateTextBlock(this.txtSRT2, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 278); // SC_AO_1G_DATA22
            strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("step"));
            this.UpdateTextBlock(this.txtSRT3, strTemp);


            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 280); // SC_AO_1G_DATA24
            strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            // Restart times for units 1 to 3 at 280 to 282, in unsigned seconds with no off value.
            // Addresses 279 and 283 are not read.
            this.UpdateTextBlock(this.txtRestarting1, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 281); // SC_AO_1G_DATA25
            strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtRestarting2, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 282); // SC_AO_1G_DATA26
            strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtRestarting3, strTemp);


            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 284); // SC_AO_1G_DATA28
            strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            // Remaining-time counters are read as unsigned seconds and printed as they are, so raw
            // 120 shows "120" plus the sec label.
            UpdateTextBlock(this.txtStopDelayRemainTime, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 285); // SC_AO_1G_DATA29
            strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            UpdateTextBlock(this.txtPowerReturnRemainTime, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 286); // SC_AO_1G_DATA30
            // Current step per unit at 286 to 288 is read signed, unlike the neighbouring unsigned
            // step values, so a raw word of 0xFFFF shows "-1" here.
            strTemp = string.Format("{0}{1}", i16Temp, Res2Str("step"));
            UpdateTextBlock(this.txtUnit1CurStep, strTemp);


            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 287); // SC_AO_1G_DATA31
            strTemp = string.Format("{0}{1}", i16Temp, Res2Str("step"));
            UpdateTextBlock(this.txtUnit2CurStep, strTemp);


            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 288); // SC_AO_1G_DATA32
            strTemp = string.Format("{0}{1}", i16Temp, Res2Str("step"));
            UpdateTextBlock(this.txtUnit3CurStep, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 289); // SC_AO_1G_DATA33
            strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("step"));
            // Overheating values at 289 to 291 are unsigned and carry the step label, with no
            // temperature scaling.
            UpdateTextBlock(this.txtOverheating1, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 290); // SC_AO_1G_DATA34
            strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("step"));
            UpdateTextBlock(this.txtOverheating2, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 291); // SC_AO_1G_DATA35
            strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("step"));
            UpdateTextBlock(this.txtOverheating3, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 292); // SC_AO_1G_DATA36
            strTemp = string.Format("{0}%", i16Temp);
            // Unit 1's 0, 50, 75 and 100 percent step setpoints, raw and unscaled like the unit-2
            // and unit-3 sets at 263 to 270.
            this.UpdateTextBlock(this.txt1StepSet0, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 293); // SC_AO_1G_DATA37
            strTemp = string.Format("{0}%", i16Temp);
            this.UpdateTextBlock(this.txt1StepSet50, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 294); // SC_AO_1G_DATA38
            strTemp = string.Format("{0}%", i16Temp);
            this.UpdateTextBlock(this.txt1StepSet75, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 295); // SC_AO_1G_DATA39
            strTemp = string.Format("{0}%", i16Temp);
            this.UpdateTextBlock(this.txt1StepSet100, strTemp);

            nAddrPos = Util.CalAddress.mGetConverterAddressPos(296); // SC_AO_1G_DATA82_1
            // Run indicators come from bits 0 to 2 of the address-296 byte, one bit per unit, and
            // are drawn with the warning helper. For example, 0x05 marks only units 1 and 3.
            SetLEDForWarning(data[nAddrPos + 1], 1, this.imgSystemscrewRun1);
            SetLEDForWarning(data[nAddrPos + 1], 2, this.imgSystemscrewRun2);
            SetLEDForWarning(data[nAddrPos + 1], 4, this.imgSystemscrewRun3);

            nAddrPos = Util.CalAddress.mGetConverterAddressPos(297); // SC_AO_1G_DATA83_1
            // Only bit 0 of the address-297 byte is used, for imgSystemRemote. imgRemote in the
            // system section comes from address 310 instead.
            SetLEDForWarning(data[nAddrPos + 1], 1, this.imgSystemRemote);

            // 1, 2, 3 호기 단계
            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 298); // SC_AO_1G_DATA84_1
            // Unit stage code: values 0 to 5 each pick one fixed label. Values 2 to 5 carry the
            // 25%, 50%, 75% and 100% stages.
            if (ui16Temp == 0) { strTemp = "1호기- 정지단계"; }
            else if (ui16Temp == 1) { strTemp = "1호기- 스타트단계"; }
            else if (ui16Temp == 2) { strTemp = "1호기- 25%단계"; }
            else if (ui16Temp == 3) { strTemp = "1호기- 50%단계"; }
            else if (ui16Temp == 4) { strTemp = "1호기- 75%단계"; }
            else if (ui16Temp == 5) { strTemp = "1호기- 100%단계"; }
            // The same stage text goes to two controls, so both show identical text after each
            // call.
            this.UpdateTextBlock(this.txtCurStep, strTemp);
            this.UpdateTextBlock(this.txtStep, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 299); // SC_AO_1G_DATA85_1
            // Unit 2's stage comes from address 299, with the same six codes and the unit number
            // in the label changed.
            if (ui16Temp == 0) { strTemp = "2호기- 정지단계"; }
            else if (ui16Temp == 1) { strTemp = "2호기- 스타트단계"; }
            else if (ui16Temp == 2) { strTemp = "2호기- 25%단계"; }
            else if (ui16Temp == 3) { strTemp = "2호기- 50%단계"; }
            else if (ui16Temp == 4) { strTemp = "2호기- 75%단계"; }
            else if (ui16Temp == 5) { strTemp = "2호기- 100%단계"; }
            this.UpdateTextBlock(this.txtCurStep2, strTemp);
            this.UpdateTextBlock(this.txtStep2, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 300); // SC_AO_1G_DATA86_1
            // Unit 3's stage comes from address 300, with the same mapping.
            if (ui16Temp == 0) { strTemp = "3호기- 정지단계"; }
            else if (ui16Temp == 1) { strTemp = "3호기- 스타트단계"; }
            else if (ui16Temp == 2) { strTemp = "3호기- 25%단계"; }
            else if (ui16Temp == 3) { strTemp = "3호기- 50%단계"; }
            else if (ui16Temp == 4) { strTemp = "3호기- 75%단계"; }
            else if (ui16Temp == 5) { strTemp = "3호기- 100%단계"; }
            this.UpdateTextBlock(this.txtCurStep3, strTemp);
            this.UpdateTextBlock(this.txtStep3, strTemp);

            // SC Value Set2

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 335); // SC_AO_1G_DATA6
            // Comp type: 0 selects the yd_type label, 1 the pw_type label, and anything else shows
            // "unknown".
            if (ui16Temp == 0) { strTemp = Res2Str("yd_type"); }
            else if (ui16Temp == 1) { strTemp = Res2Str("pw_type"); }
            else { strTemp = "unknown"; }
            this.UpdateTextBlock(this.txtSetupCompType, strTemp);

            // Unsigned tenths of a second, with 0 as off. Raw 25 shows "2.5" plus the sec label,
            // and raw 0 shows the unused label.
            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 336); // SC_AO_1G_DATA7
            if (ui16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0:F1}{1}", ui16Temp * 0.1, Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupYDDelay, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 337); // SC_AO_1G_DATA8
            // 0 and 1 each map to a fixed step label that names step 1 and step 3 respectively;
            // other values show "unknown".
            if (ui16Temp == 0) { strTemp = "1단계"; }
            else if (ui16Temp == 1) { strTemp = "3단계"; }
            else { strTemp = "unknown"; }
            this.UpdateTextBlock(this.txtSetupStep, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 338); // SC_AO_1G_DATA9
            // This duration is in minutes rather than seconds; 0 shows the unused label.
            if (ui16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("minute"));
            this.UpdateTextBlock(this.txtSetup50RunTime, strTemp);


            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 339); // SC_AO_1G_DATA10
            // The start time and the four step delays at 339 to 343 share the same format: 0 means
            // unused, anything else is seconds.
            if (ui16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupStartTime, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 340); // SC_AO_1G_DATA11
            if (ui16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetup1StepDelay, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 341); // SC_AO_1G_DATA12
            if (ui16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetup2StepDelay, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 342); // SC_AO_1G_DATA13
            if (ui16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetup3StepDelay, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 343); // SC_AO_1G_DATA14
            if (ui16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetup4StepDelay, strTemp);


            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 344); // SC_AO_1G_DATA15
            // Signed tenths of a degree for the comp stop temperature and the two injection
            // settings that follow. For example, raw 850 shows "85.0℃".
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txtSetupCompStop, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 345); // SC_AO_1G_DATA16
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txtSetupInjectionOutputTemp, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 346); // SC_AO_1G_DATA17
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txtSetupInjectionStopDev, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 347); // SC_AO_1G_DATA18
            // Injection output mode: 0 selects the unused label, 1 hours, 2 temper, and anything
            // else shows "unknown".
            if (ui16Temp == 0) { strTemp = Res2Str("unused"); }
            else if (ui16Temp == 1) { strTemp = Res2Str("hours"); }
            else if (ui16Temp == 2) { strTemp = Res2Str("temper"); }
            else { strTemp = "unknown"; }
            this.UpdateTextBlock(this.txtSetupInjectionOutput, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 348); // SC_AO_1G_DATA19
            // The injection delay has no off value, so raw 0 shows "0" with the sec label.
            strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupInjectionDelay, strTemp);

            // Contact polarity word: a set bit shows "N.C" and a clear bit shows "N.O". The byte
            // at nAddrPos + 1 carries DI0 to DI7 in mask order, so 0x05 makes the fan and
            // low-pressure inputs N.C and the other six N.O. The byte at nAddrPos carries DI8 to
            // DI15 under the same rule. Masks written like 0x010 are ordinary hex and equal 16.
            nAddrPos = Util.CalAddress.mGetConverterAddressPos(349); // SC_AO_1G_DATA71
            //DI0-DI7
            this.UpdateTextBlock(this.txtCPFan, ((data[nAddrPos + 1] & 0x01) > 0) ? "N.C" : "N.O");    // Inverter Fan
            this.UpdateTextBlock(this.txtCPComp, ((data[nAddrPos + 1] & 0x02) > 0) ? "N.C" : "N.O");   // Comp1 AUX
            this.UpdateTextBlock(this.txtCPLP, ((data[nAddrPos + 1] & 0x04) > 0) ? "N.C" : "N.O");    // Low Pressure
            this.UpdateTextBlock(this.txtCPHP, ((data[nAddrPos + 1] & 0x08) > 0) ? "N.C" : "N.O");    // High Pressure
            this.UpdateTextBlock(this.txtCPINT, ((data[nAddrPos + 1] & 0x010) > 0) ? "N.C" : "N.O");  // INT
            this.UpdateTextBlock(this.txtCPOilFlow, ((data[nAddrPos + 1] & 0x020) > 0) ? "N.C" : "N.O");   // Oil Pressure Switch
            this.UpdateTextBlock(this.txtCPOilLevel, ((data[nAddrPos + 1] & 0x040) > 0) ? "N.C" : "N.O");  // Oil Level Switch
            this.UpdateTextBlock(this.txtCPOilDP, ((data[nAddrPos + 1] & 0x080) > 0) ? "N.C" : "N.O");     // Oil DP

            // DI8-DI15
            this.UpdateTextBlock(this.txtCPOilFan, ((data[nAddrPos] & 0x01) > 0) ? "N.C" : "N.O");       // Oil Fan
            this.UpdateTextBlock(this.txtCPRP, ((data[nAddrPos] & 0x02) > 0) ? "N.C" : "N.O");           // Reverce Phase
            this.UpdateTextBlock(this.txtCPRemote, ((data[nAddrPos] & 0x04) > 0) ? "N.C" : "N.O");       // Remote
            this.UpdateTextBlock(this.txtCPCF1, ((data[nAddrPos] & 0x08) > 0) ? "N.C" : "N.O");          // Condenser Fan 1A
            this.UpdateTextBlock(this.txtCPCF2, ((data[nAddrPos] & 0x010) > 0) ? "N.C" : "N.O");         // Condenser Fan 1B
            this.UpdateTextBlock(this.txtCPCF3, ((data[nAddrPos] & 0x020) > 0) ? "N.C" : "N.O");         // Condenser Fan 2A
            this.UpdateTextBlock(this.txtCPCF4, ((data[nAddrPos] & 0x040) > 0) ? "N.C" : "N.O");         // Condenser Fan 2B
            this.UpdateTextBlock(this.txtCPWF, ((data[nAddrPos] & 0x080) > 0) ? "N.C" : "N.O");          // Water Flow


            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 351); // SC_AO_1G_DATA23
            // Warning delays at 351 to 368 all use 0 as off and seconds otherwise. Address 350 is
            // not read.
            if (ui16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnAirblow, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 352); // SC_AO_1G_DATA24
            if (ui16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnComp, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 353); // SC_AO_1G_DATA25
            if (ui16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnLPInput, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 354); // SC_AO_1G_DATA26
            if (ui16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnHPInput, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 355); // SC_AO_1G_DATA27
            if (ui16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnINT, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 356); // SC_AO_1G_DATA28
            if (ui16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnOilFlow, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 357); // SC_AO_1G_DATA29
            if (ui16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnOilLevel, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 358); // SC_AO_1G_DATA30
            if (ui16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnOilDP, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 359); // SC_AO_1G_DATA31
            if (ui16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnOilFan, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 360); // SC_AO_1G_DATA32
            if (ui16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnReverse, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 361); // SC_AO_1G_DATA33
            if (ui16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnDefrost, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 362); // SC_AO_1G_DATA34
            if (ui16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnRemote, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 363); // SC_AO_1G_DATA35
            if (ui16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnCondensorFan1, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 364); // SC_AO_1G_DATA36
            if (ui16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnCondensorFan2, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 365); // SC_AO_1G_DATA37
            if (ui16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnCondensorFan3, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 366); // SC_AO_1G_DATA38
            if (ui16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnCondensorFan4, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 367); // SC_AO_1G_DATA39
            if (ui16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnWaterFlow, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 368); // SC_AO_1G_DATA40
            if (ui16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnSuperCooling, strTemp);

            // Same off value, but the number is a count rather than seconds. For example, raw 5
            // shows "5" plus the count label.
            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 369); // SC_AO_1G_DATA41
            if (ui16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("count"));
            this.UpdateTextBlock(this.txtSetupWarnLPUnstable, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 370); // SC_AO_1G_DATA42            
            // Signed tenths of a bar with 0 as off, so a setting of exactly 0.0 bar shows the
            // unused label instead of a pressure.
            if (i16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txtSetupWarnDP, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 371); // SC_AO_1G_DATA43
            // The DP delay has no off value and is printed as seconds for every value, including
            // 0.
            strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnDPDelay, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 372); // SC_AO_1G_DATA44
            // -451 is the off value for this temperature limit; every other value is tenths of a
            // degree. So -450 still shows "-45.0℃" and -452 shows "-45.2℃".
            if (i16Temp == -451) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txtSetupWarnHighTemp, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 373); // SC_AO_1G_DATA45
            // The low-temperature limit uses the same -451 off value.
            if (i16Temp == -451) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txtSetupWarnLowTemp, strTemp);


            // These three blocks index data directly instead of going through
            // mGetConverterAddressPos. The pair is swapped into tTemp so that, on a little-endian
            // machine, BitConverter.ToUInt16 reads data[351] as the high byte and data[352] as the
            // low one. For example, data[351] = 0x12 and data[352] = 0x05 give 0x1205.
            tTemp[0] = data[352];
            tTemp[1] = data[351];
            ui16Temp = BitConverter.ToUInt16(tTemp, 0);
            // Only masks 0x01 to 0x80 are tested, so only the low byte, data[352], decides the
            // eight labels. With 0x1205, the low-pressure and hyd labels read used and the other
            // six read unused.
            if ((ui16Temp & 0x01) > 0) { strTemp = Res2Str("used"); }
            else { strTemp = Res2Str("unused"); }
            this.UpdateTextBlock(this.txtSetupLowPS, strTemp);

            if ((ui16Temp & 0x02) > 0) { strTemp = Res2Str("used"); }
            else { strTemp = Res2Str("unused"); }
            this.UpdateTextBlock(this.txtSetupHighPS, strTemp);

            if ((ui16Temp & 0x04) > 0) { strTemp = Res2Str("used"); }
            else { strTemp = Res2Str("unused"); }
            this.UpdateTextBlock(this.txtSetupHydPS, strTemp);

            if ((ui16Temp & 0x08) > 0) { strTemp = Res2Str("used"); }
            else { strTemp = Res2Str("unused"); }
            this.UpdateTextBlock(this.txtSetupDisPS, strTemp);

            if ((ui16Temp & 0x10) > 0) { strTemp = Res2Str("used"); }
            else { strTemp = Res2Str("unused"); }
            this.UpdateTextBlock(this.txtSetupControlPS, strTemp);

            if ((ui16Temp & 0x20) > 0) { strTemp = Res2Str("used"); }
            else { strTemp = Res2Str("unused"); }
            this.UpdateTextBlock(this.txtSetupOilPS, strTemp);

            if ((ui16Temp & 0x40) > 0) { strTemp = Res2Str("used"); }
            else { strTemp = Res2Str("unused"); }
            this.UpdateTextBlock(this.txtSetupInhalationPS, strTemp);

            if ((ui16Temp & 0x80) > 0) { strTemp = Res2Str("used"); }
            else { strTemp = Res2Str("unused"); }
            this.UpdateTextBlock(this.txtSetupCurPS, strTemp);


            // The second byte pair, 353 and 354, feeds the labels suffixed 2, decoded the same way
            // with data[354] as the byte the masks test.
            tTemp[0] = data[354];
            tTemp[1] = data[353];
            ui16Temp = BitConverter.ToUInt16(tTemp, 0);
            if ((ui16Temp & 0x01) > 0) { strTemp = Res2Str("used"); }
            else { strTemp = Res2Str("unused"); }
            this.UpdateTextBlock(this.txtSetupLowPS2, strTemp);

            if ((ui16Temp & 0x02) > 0) { strTemp = Res2Str("used"); }
            else { strTemp = Res2Str("unused"); }
            this.UpdateTextBlock(this.txtSetupHighPS2, strTemp);

            if ((ui16Temp & 0x04) > 0) { strTemp = Res2Str("used"); }
            else { strTemp = Res2Str("unused"); }
            this.UpdateTextBlock(this.txtSetupHydPS2, strTemp);

            if ((ui16Temp & 0x08) > 0) { strTemp = Res2Str("used"); }
            else { strTemp = Res2Str("unused"); }
            this.UpdateTextBlock(this.txtSetupDisPS2, strTemp);

            if ((ui16Temp & 0x10) > 0) { strTemp = Res2Str("used"); }
            else { strTemp = Res2Str("unused"); }
            this.UpdateTextBlock(this.txtSetupControlPS2, strTemp);

            if ((ui16Temp & 0x20) > 0) { strTemp = Res2Str("used"); }
            else { strTemp = Res2Str("unused"); }
            this.UpdateTextBlock(this.txtSetupOilPS2, strTemp);

            if ((ui16Temp & 0x40) > 0) { strTemp = Res2Str("used"); }
            else { strTemp = Res2Str("unused"); }
            this.UpdateTextBlock(this.txtSetupInhalationPS2, strTemp);

            if ((ui16Temp & 0x80) > 0) { strTemp = Res2Str("used"); }
            else { strTemp = Res2Str("unused"); }
            this.UpdateTextBlock(this.txtSetupCurPS2, strTemp);

            // The third pair, 355 and 356, feeds the labels suffixed 3, with data[356] as the byte
            // the masks test.
            tTemp[0] = data[356];
            tTemp[1] = data[355];
            ui16Temp = BitConverter.ToUInt16(tTemp, 0);
            if ((ui16Temp & 0x01) > 0) { strTemp = Res2Str("used"); }
            else { strTemp = Res2Str("unused"); }
            this.UpdateTextBlock(this.txtSetupLowPS3, strTemp);

            if ((ui16Temp & 0x02) > 0) { strTemp = Res2Str("used"); }
            else { strTemp = Res2Str("unused"); }
            this.UpdateTextBlock(this.txtSetupHighPS3, strTemp);

            if ((ui16Temp & 0x04) > 0) { strTemp = Res2Str("used"); }
            else { strTemp = Res2Str("unused"); }
            this.UpdateTextBlock(this.txtSetupHydPS3, strTemp);

            if ((ui16Temp & 0x08) > 0) { strTemp = Res2Str("used"); }
            else { strTemp = Res2Str("unused"); }
            this.UpdateTextBlock(this.txtSetupDisPS3, strTemp);

            if ((ui16Temp & 0x10) > 0) { strTemp = Res2Str("used"); }
            else { strTemp = Res2Str("unused"); }
            this.UpdateTextBlock(this.txtSetupControlPS3, strTemp);

            if ((ui16Temp & 0x20) > 0) { strTemp = Res2Str("used"); }
            else { strTemp = Res2Str("unused"); }
            this.UpdateTextBlock(this.txtSetupOilPS3, strTemp);

            if ((ui16Temp & 0x40) > 0) { strTemp = Res2Str("used"); }
            else { strTemp = Res2Str("unused"); }
            this.UpdateTextBlock(this.txtSetupInhalationPS3, strTemp);

            if ((ui16Temp & 0x80) > 0) { strTemp = Res2Str("used"); }
            else { strTemp = Res2Str("unused"); }
            this.UpdateTextBlock(this.txtSetupCurPS3, strTemp);

            // SC Value Set (3 rc)
            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 378); // SC_AO_1G_DATA54
            // Calibration values at 378 to 401 come in eight-slot blocks per unit, in signed
            // tenths. Slots 1 to 3 are bar, 4 to 6 are ℃, slot 7 is bar and slot 8 is A. Slot 7 is
            // a pressure here, whereas analog input 7 is a temperature.
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt1UnitA1Cal, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 379); // SC_AO_1G_DATA55
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt1UnitA2Cal, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 380); // SC_AO_1G_DATA56
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt1UnitA3Cal, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 381); // SC_AO_1G_DATA57
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt1UnitA4Cal, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 382); // SC_AO_1G_DATA58
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt1UnitA5Cal, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 383); // SC_AO_1G_DATA59
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt1UnitA6Cal, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 384); // SC_AO_1G_DATA60
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt1UnitA7Cal, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 385); // SC_AO_1G_DATA61
            strTemp = string.Format("{0:F1}A", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt1UnitA8Cal, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 386); // SC_AO_1G_DATA62
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            // Unit 2's calibration block, addresses 386 to 393, uses the same slot units.
            this.UpdateTextBlock(this.txt2UnitA1Cal, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 387); // SC_AO_1G_DATA63
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt2UnitA2Cal, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 388); // SC_AO_1G_DATA64
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt2UnitA3Cal, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 389); // SC_AO_1G_DATA65
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt2UnitA4Cal, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 390); // SC_AO_1G_DATA66
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt2UnitA5Cal, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 391); // SC_AO_1G_DATA67
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt2UnitA6Cal, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 392); // SC_AO_1G_DATA68
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt2UnitA7Cal, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 393); // SC_AO_1G_DATA69
            strTemp = string.Format("{0:F1}A", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt2UnitA8Cal, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 394); // SC_AO_1G_DATA70
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            // Unit 3's calibration block, addresses 394 to 401, uses the same slot units.
            this.UpdateTextBlock(this.txt3UnitA1Cal, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 395); // SC_AO_1G_DATA71
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt3UnitA2Cal, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 396); // SC_AO_1G_DATA72
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt3UnitA3Cal, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 397); // SC_AO_1G_DATA73
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt3UnitA4Cal, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 398); // SC_AO_1G_DATA74
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt3UnitA5Cal, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 399); // SC_AO_1G_DATA75
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt3UnitA6Cal, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 400); // SC_AO_1G_DATA76
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt3UnitA7Cal, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 401); // SC_AO_1G_DATA77
            strTemp = string.Format("{0:F1}A", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt3UnitA8Cal, strTemp);

            // Addresses 402 to 409 are further pressure settings in tenths of a bar. Addresses 404
            // to 409 feed the controls suffixed 2.
            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 402); // SC_AO_1G_DATA78
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txtLPSbasics, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 403); // SC_AO_1G_DATA79
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txtLPDP, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 404); // SC_AO_1G_DATA80
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txtLPS2, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 405); // SC_AO_1G_DATA81
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt50RUN2, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 406); // SC_AO_1G_DATA82
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt75STOP2, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 407); // SC_AO_1G_DATA83
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt75RUN2, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 408); // SC_AO_1G_DATA84
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt100STOP2, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 409); // SC_AO_1G_DATA85
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt100RUN2, strTemp);

            // Oil fan and OBCT temperatures with their deviations, at 410 to 413, in signed tenths
            // of a degree.
            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 410); // SC_AO_1G_DATA86
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txtSetupOilFanTemp, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 411); // SC_AO_1G_DATA87
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txtSetupOilFanTempDev, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 412); // SC_AO_1G_DATA88
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txtSetupOBCTTemp, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 413); // SC_AO_1G_DATA89
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txtSetupOBCTTempDev, strTemp);

            // Accumulated run times are unsigned hour counts from 0 to 65535, with no scaling.
            // They come from 416 to 421, then 423 for comp 2 and 429 for comp 3.
            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 416); // SC_AO_1G_DATA4x
            strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("hours"));
            this.UpdateTextBlock(this.txtAccumTimeAirblow, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 417); // SC_AO_1G_DATA4x
            strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("hours"));
            this.UpdateTextBlock(this.txtAccumTimeComp, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 418); // SC_AO_1G_DATA4x
            strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("hours"));
            this.UpdateTextBlock(this.txtAccumTimeCondensorFan1, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 419); // SC_AO_1G_DATA4x
            strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("hours"));
            this.UpdateTextBlock(this.txtAccumTimeCondensorFan2, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 420); // SC_AO_1G_DATA4x
            strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("hours"));
            this.UpdateTextBlock(this.txtAccumTimeCondensorFan3, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 421); // SC_AO_1G_DATA4x
            strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("hours"));
            this.UpdateTextBlock(this.txtAccumTimeCondensorFan4, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 423); // SC_AO_1G_DATA4x
            strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("hours"));
            this.UpdateTextBlock(this.txtAccumTimeComp2, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 429); // SC_AO_1G_DATA4x
            strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("hours"));
            this.UpdateTextBlock(this.txtAccumTimeComp3, strTemp);

            // Unit 3's LP and stage pressure settings at 434 to 439 use the same order and scaling
            // as 404 to 409 for unit 2.
            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 434); // SC_AO_1G_DATA4x
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txtLPS3, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 435); // SC_AO_1G_DATA4x
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt50RUN3, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 436); // SC_AO_1G_DATA4x
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt75STOP3, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 437); // SC_AO_1G_DATA4x
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt75RUN3, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 438); // SC_AO_1G_DATA4x
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt100STOP3, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 439); // SC_AO_1G_DATA4x
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txt100RUN3, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 440); // SC_AO_1G_DATA4x
            // Source of each analog output, at 440 to 445, two words per unit in unit order. 0
            // selects the control_temper label, 1 "LP", 2 "HP", and anything else "unknown".
            if (ui16Temp == 0) { strTemp = Res2Str("control_temper"); }
            else if (ui16Temp == 1) { strTemp = "LP"; }
            else if (ui16Temp == 2) { strTemp = "HP"; }
            else { strTemp = "unknown"; }
            this.UpdateTextBlock(this.txtSetupAO1, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 441); // SC_AO_1G_DATA4x
            if (ui16Temp == 0) { strTemp = Res2Str("control_temper"); }
            else if (ui16Temp == 1) { strTemp = "LP"; }
            else if (ui16Temp == 2) { strTemp = "HP"; }
            else { strTemp = "unknown"; }
            this.UpdateTextBlock(this.txtSetupAO2, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 442); // SC_AO_1G_DATA4x
            if (ui16Temp == 0) { strTemp = Res2Str("control_temper"); }
            else if (ui16Temp == 1) { strTemp = "LP"; }
            else if (ui16Temp == 2) { strTemp = "HP"; }
            else { strTemp = "unknown"; }
            this.UpdateTextBlock(this.txtSetup2AO1, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 443); // SC_AO_1G_DATA4x
            if (ui16Temp == 0) { strTemp = Res2Str("control_temper"); }
            else if (ui16Temp == 1) { strTemp = "LP"; }
            else if (ui16Temp == 2) { strTemp = "HP"; }
            else { strTemp = "unknown"; }
            this.UpdateTextBlock(this.txtSetup2AO2, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 444); // SC_AO_1G_DATA4x
            if (ui16Temp == 0) { strTemp = Res2Str("control_temper"); }
            else if (ui16Temp == 1) { strTemp = "LP"; }
            else if (ui16Temp == 2) { strTemp = "HP"; }
            else { strTemp = "unknown"; }
            this.UpdateTextBlock(this.txtSetup3AO1, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 445); // SC_AO_1G_DATA4x
            if (ui16Temp == 0) { strTemp = Res2Str("control_temper"); }
            else if (ui16Temp == 1) { strTemp = "LP"; }
            else if (ui16Temp == 2) { strTemp = "HP"; }
            else { strTemp = "unknown"; }
            this.UpdateTextBlock(this.txtSetup3AO2, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 448); // SC_AO_1G_DATA4x
            // AO calibration values at 448 to 453 are unsigned and unscaled, so raw 100 shows
            // "100%".
            UpdateTextBlock(this.txtSetupAO1Cal, string.Format("{0}%", ui16Temp));

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 449); // SC_AO_1G_DATA4x
            UpdateTextBlock(this.txtSetupAO2Cal, string.Format("{0}%", ui16Temp));

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 450); // SC_AO_1G_DATA4x
            UpdateTextBlock(this.txtSetupAO1Cal2, string.Format("{0}%", ui16Temp));

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 451); // SC_AO_1G_DATA4x
            UpdateTextBlock(this.txtSetupAO2Cal2, string.Format("{0}%", ui16Temp));

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 452); // SC_AO_1G_DATA4x
            UpdateTextBlock(this.txtSetupAO1Cal3, string.Format("{0}%", ui16Temp));

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 453); // SC_AO_1G_DATA4x
            UpdateTextBlock(this.txtSetupAO2Cal3, string.Format("{0}%", ui16Temp));

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 454); // SC_AO_1G_DATA4x
            // Any nonzero value, not only 1, selects the supercooling label.
            if (ui16Temp == 0) { strTemp = Res2Str("water_flow"); }
            else { strTemp = Res2Str("supercooling"); }
            this.UpdateTextBlock(this.txtSetupDI16, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 455); // SC_AO_1G_DATA4x
            // Refrigerant code: 0, 1 and 2 pick R-22, R-404A and R-448A, and every other value
            // from 3 to 65535 shows R-507C.
            if (ui16Temp == 0) { strTemp = "R-22"; }
            else if (ui16Temp == 1) { strTemp = "R-404A"; }
            else if (ui16Temp == 2) { strTemp = "R-448A"; }
            else { strTemp = "R-507C"; }
            this.UpdateTextBlock(this.txtSetupRefrigerant, strTemp);

            // Limits at 456 to 461: two temperatures, two pressures and two currents, each in
            // signed tenths. For example, raw 400 on a current shows "40.0A".
            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 456); // SC_AO_1G_DATA4x
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txtSetupTempUpperLimit, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 457); // SC_AO_1G_DATA4x
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txtSetupTempLowerLimit, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 458); // SC_AO_1G_DATA4x
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txtSetupPressureLowerLimit, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 459); // SC_AO_1G_DATA4x
            strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txtSetupPressureUpperLimit, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 460); // SC_AO_1G_DATA4x
            strTemp = string.Format("{0:F1}A", i16Temp * 0.1);
            this.UpdateTextBlock(this.txtSetupLowerCur, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 461); // SC_AO_1G_DATA4x
            strTemp = string.Format("{0:F1}A", i16Temp * 0.1);
            this.UpdateTextBlock(this.txtSetupUpwerCur, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 462); // SC_AO_1G_DATA4x
            // -11 is the off value for this pressure warning; otherwise the value is tenths of a
            // bar, so -10 still shows "-1.0bar".
            if (i16Temp == -11) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txtSetupWarnHP, strTemp);

            // 0 shows the unused label; otherwise the value is shown as seconds.
            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 463); // SC_AO_1G_DATA4x
            if (ui16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupStopAfterStart, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 464); // SC_AO_1G_DATA4x
            // DI6 function: 0 shows "OFS" and any nonzero value shows "MPV".
            if (ui16Temp == 0) { strTemp = "OFS"; }
            else { strTemp = "MPV"; }
            this.UpdateTextBlock(this.txtSetupDI6, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 465); // SC_AO_1G_DATA4x
            // The oil high-temperature warning and its deviation use 0 as off, unlike the -451 off
            // value of the temperature limits above.
            if (i16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txtSetupWarnOilHighTemper, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 466); // SC_AO_1G_DATA4x
            if (i16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(this.txtSetupWarnOilHighTemperDev, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 467); // SC_AO_1G_DATA4x
            // Stop type: 0 selects the time label, 1 pressure and 2 time_press.
            if (ui16Temp == 0) { strTemp = Res2Str("time"); }
            else if (ui16Temp == 1) { strTemp = Res2Str("pressure"); }
            else if (ui16Temp == 2) { strTemp = Res2Str("time_press"); }
            this.UpdateTextBlock(this.txtSetupStopType, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 468); // SC_AO_1G_DATA4x
            // Same -11 off value as the HP warning.
            if (i16Temp == -11) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txtSetupWarnLP, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 469); // SC_AO_1G_DATA4x
            // The LP warning time has no off value and is always printed as seconds.
            strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnLPtime, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 470); // SC_AO_1G_DATA4x
            // The LP deviation uses 0 as off rather than -11.
            if (i16Temp == 0) { strTemp = Res2Str("unused"); }
            else strTemp = string.Format("{0:F1}bar", i16Temp * 0.1);
            this.UpdateTextBlock(this.txtSetupWarnLPDev, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 471); // SC_AO_1G_DATA4x
            // Unit enable bits: bit 0 marks unit 2 as used and bit 1 marks unit 3. For example, 2
            // shows unit 2 unused and unit 3 used, and 3 shows both used. This word has no bit for
            // unit 1.
            if ((ui16Temp & 1) > 0) { this.UpdateTextBlock(this.txtUNIT2, Res2Str("used")); }
            else this.UpdateTextBlock(this.txtUNIT2, Res2Str("unused"));
            if ((ui16Temp & 2) > 0) { this.UpdateTextBlock(this.txtUNIT3, Res2Str("used")); }
            else this.UpdateTextBlock(this.txtUNIT3, Res2Str("unused"));

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 472); // SC_AO_1G_DATA4x
            // Unit shift mode: 0 selects the sequential_operation label and 1 the integral_shift
            // label.
            if (ui16Temp == 0) { strTemp = Res2Str("sequential_operation"); }
            else if (ui16Temp == 1) { strTemp = Res2Str("integral_shift"); }
            this.UpdateTextBlock(this.txtSetupUNITshift, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 473); // SC_AO_1G_DATA4x
            // Unit delay in seconds, with no off value.
            strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupUNITdelay, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 474); // SC_AO_1G_DATA4x
            // Data mode: 0 selects the standard label and 1 the engineer label.
            if (ui16Temp == 0) { strTemp = Res2Str("standard"); }
            else if (ui16Temp == 1) { strTemp = Res2Str("engineer"); }
            this.UpdateTextBlock(this.txtSetdatamode, strTemp);

            ui16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 475); // SC_AO_1G_DATA4x
            // The final value is printed as an unsigned number followed by the sec label.
            strTemp = string.Format("{0}{1}", ui16Temp, Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupErrorcount, strTemp);
        }
    }
}
