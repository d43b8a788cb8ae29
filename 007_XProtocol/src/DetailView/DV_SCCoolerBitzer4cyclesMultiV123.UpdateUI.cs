/*
 * Decodes one snapshot of a cooler controller's register image, a byte array addressed through
 * Util.CalAddress, into the detail view's LEDs, text blocks and visible grid rows for up to four
 * compressor units. UpdateUI is the only member here and works in one straight pass: status bit
 * words 209–217 drive output LEDs, then live readings, set points, timers and run steps, warning
 * words 318–334, setup parameters, calibration offsets and accumulated hours. Three kinds of value
 * recur: bit flags tested with one-bit masks, signed or unsigned 16-bit words scaled by 0.1 and
 * formatted with a unit, and small codes mapped to labels. Some values also change layout or
 * instance state. These are the selected screw model stored in mScrewType, the rows shown for the
 * control type and data mode, and the unit rows toggled by the bitmask at address 520.
 */
using System;
using System.Windows;
using System.Windows.Markup;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SCCooler.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SCCoolerBitzer4cyclesMultiV123 : BaseDetailView
    {
        /// <summary>
        /// Refreshes the whole view from one register snapshot. Each reading goes through
        /// Util.CalAddress, which turns a register address into a byte position or a converted
        /// 16-bit value. The result is passed to UpdateTextBlock, SetLEDForSystem, SetLEDForWarning
        /// or SetImagePowerButton on the base view. Nothing is returned. The view's state after the
        /// call is whatever the last write for each control set. The steps do not depend on one
        /// another's results, except that strDisplay and tUint16 are reused and selType is read
        /// first.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null snapshot leaves every control as it was, because no control is touched before
            // this check.
            if (data == null) return;
            // Only null and empty arrays are rejected. Any non-empty array must still reach every
            // register position read below, up to address 525 and the raw indices 441–448, or an
            // index read partway through will throw, leaving the controls before that point
            // updated and the rest unchanged.
            if (data.Length == 0) return;

            // Two-byte scratch buffer, reused four times near the end to build a 16-bit word from
            // raw indices 441–448 with BitConverter. Each use overwrites both bytes, so nothing
            // carries between uses.
            byte[] dataBuffer = new byte[2];
            // Holds each signed reading in turn: temperatures, pressures, percentages, currents,
            // and set points that use negative sentinels such as -451 or -11.
            Int16 tInt16;
            // Holds each unsigned reading in turn: timers, hours, counts, mode codes and bitmasks.
            // It is overwritten before every use.
            UInt16 tUint16;
            // Shared text for every label write below. Each branch assigns it before it is passed
            // to UpdateTextBlock.
            string strDisplay = string.Empty;

            // The screw model code at address 377 is read here, before any other work, and kept in
            // its own variable. The branch that maps it to a label and to mScrewType near the end
            // uses this value rather than the later re-read of the same address.
            UInt16 selType = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 377);
            //cooler address 209
            int pos = Util.CalAddress.mGetConverterAddressPos(209);
            // Word 209 holds unit 1's output states as single bits in its second byte. Each call
            // gets the same byte with a different one-bit mask, from 1 through 128. For example, a
            // byte of 0x05 carries bits 1 and 4, which belong to the fan and CMain1 images, and
            // leaves the other six bits clear. The first byte of the word is not read for this
            // group.
            this.SetLEDForSystem(data[pos + 1], 1, this.imgOutputFan);
            // The mask doubles on each line, so every bit of the byte is tested exactly once. The
            // image on each line is the only link between a bit and what it means on screen.
            this.SetLEDForSystem(data[pos + 1], 2, this.imgOutputSV1); //processed by pos+1
            this.SetLEDForSystem(data[pos + 1], 4, this.imgOutputCMain1); //cooler main value
            this.SetLEDForSystem(data[pos + 1], 8, this.imgOutputCY1); //cooler sub value
            this.SetLEDForSystem(data[pos + 1], 16, this.imgOutputCD1); //cooler dehumidifier value
            this.SetLEDForSystem(data[pos + 1], 32, this.imgOutputCR1_1); //reheater 1 value
            this.SetLEDForSystem(data[pos + 1], 64, this.imgOutputCR1_2);
            this.SetLEDForSystem(data[pos + 1], 128, this.imgOutputCR1_3);
            //address 210
            pos = Util.CalAddress.mGetConverterAddressPos(210);
            // Word 210 follows the layout of word 209 for unit 2, but mask 1 is not tested.
            // Mapping starts at bit 2 with the SV2 image and runs through bit 128.
            this.SetLEDForSystem(data[pos + 1], 2, this.imgOutputSV2);
            this.SetLEDForSystem(data[pos + 1], 4, this.imgOutputCMain2);
            this.SetLEDForSystem(data[pos + 1], 8, this.imgOutputCY2);
            this.SetLEDForSystem(data[pos + 1], 16, this.imgOutputCD2);
            this.SetLEDForSystem(data[pos + 1], 32, this.imgOutputCR2_1);
            this.SetLEDForSystem(data[pos + 1], 64, this.imgOutputCR2_2);
            this.SetLEDForSystem(data[pos + 1], 128, this.imgOutputCR2_3);
            //address 211
            pos = Util.CalAddress.mGetConverterAddressPos(211);
            // Word 211 gives unit 3 the same mapping as word 210: bits 2 to 128 go to SV3, CMain3,
            // CY3, CD3 and the three CR3 reheater images.
            this.SetLEDForSystem(data[pos + 1], 2, this.imgOutputSV3);
            this.SetLEDForSystem(data[pos + 1], 4, this.imgOutputCMain3);
            this.SetLEDForSystem(data[pos + 1], 8, this.imgOutputCY3);
            this.SetLEDForSystem(data[pos + 1], 16, this.imgOutputCD3);
            this.SetLEDForSystem(data[pos + 1], 32, this.imgOutputCR3_1);
            this.SetLEDForSystem(data[pos + 1], 64, this.imgOutputCR3_2);
            this.SetLEDForSystem(data[pos + 1], 128, this.imgOutputCR3_3);
            //address 212
            pos = Util.CalAddress.mGetConverterAddressPos(212);
            // Word 212 covers unit 4 with the same bit layout. Its three reheater images keep the
            // CR44_ prefix, unlike the CR1_ to CR3_ names used for units 1 to 3.
            this.SetLEDForSystem(data[pos + 1], 2, this.imgOutputSV4);
            this.SetLEDForSystem(data[pos + 1], 4, this.imgOutputCMain4);
            this.SetLEDForSystem(data[pos + 1], 8, this.imgOutputCY4);
            this.SetLEDForSystem(data[pos + 1], 16, this.imgOutputCD4);
            this.SetLEDForSystem(data[pos + 1], 32, this.imgOutputCR44_1);
            this.SetLEDForSystem(data[pos + 1], 64, this.imgOutputCR44_2);
            this.SetLEDForSystem(data[pos + 1], 128, this.imgOutputCR44_3);
            //address 213
            pos = Util.CalAddress.mGetConverterAddressPos(213);
            // Word 213 carries unit 1's extra outputs and alarms. Bit 1 goes to CR4_1, the next
            // five bits to economizer, injection, bypass, oil fan and OBCT images, and the top two
            // bits to the unit alarm and alarm LEDs.
            this.SetLEDForSystem(data[pos + 1], 1, this.imgOutputCR4_1);
            this.SetLEDForSystem(data[pos + 1], 2, this.imgOutputEconomizer1);
            this.SetLEDForSystem(data[pos + 1], 4, this.imgOutputInjection1);
            this.SetLEDForSystem(data[pos + 1], 8, this.imgOutputBypass1);
            this.SetLEDForSystem(data[pos + 1], 16, this.imgOutputOilFan1);
            this.SetLEDForSystem(data[pos + 1], 32, this.imgOutputOBCT1);
            this.SetLEDForSystem(data[pos + 1], 64, this.imgUnitAlarm1);
            this.SetLEDForSystem(data[pos + 1], 128, this.imgAlarm1);
            //address 214
            pos = Util.CalAddress.mGetConverterAddressPos(214);
            // Word 214 repeats word 213's layout for unit 2, with bit 1 going to CR4_2 and bits 64
            // and 128 to imgUnitAlarm2 and imgAlarm2.
            this.SetLEDForSystem(data[pos + 1], 1, this.imgOutputCR4_2);
            this.SetLEDForSystem(data[pos + 1], 2, this.imgOutputEconomizer2);
            this.SetLEDForSystem(data[pos + 1], 4, this.imgOutputInjection2);
            this.SetLEDForSystem(data[pos + 1], 8, this.imgOutputBypass2);
            this.SetLEDForSystem(data[pos + 1], 16, this.imgOutputOilFan2);
            this.SetLEDForSystem(data[pos + 1], 32, this.imgOutputOBCT2);
            this.SetLEDForSystem(data[pos + 1], 64, this.imgUnitAlarm2);
            this.SetLEDForSystem(data[pos + 1], 128, this.imgAlarm2);
            //address 215
            pos = Util.CalAddress.mGetConverterAddressPos(215);
            // Word 215 repeats the same layout for unit 3, with bit 1 going to CR4_3.
            this.SetLEDForSystem(data[pos + 1], 1, this.imgOutputCR4_3);
            this.SetLEDForSystem(data[pos + 1], 2, this.imgOutputEconomizer3);
            this.SetLEDForSystem(data[pos + 1], 4, this.imgOutputInjection3);
            this.SetLEDForSystem(data[pos + 1], 8, this.imgOutputBypass3);
            this.SetLEDForSystem(data[pos + 1], 16, this.imgOutputOilFan3);
            this.SetLEDForSystem(data[pos + 1], 32, this.imgOutputOBCT3);
            this.SetLEDForSystem(data[pos + 1], 64, this.imgUnitAlarm3);
            this.SetLEDForSystem(data[pos + 1], 128, this.imgAlarm3);
            //address 216
            pos = Util.CalAddress.mGetConverterAddressPos(216);
            // Word 216 repeats the layout for unit 4. Its bit 1 drives imgOutputCR44_4, not a CR4_
            // image, so this word and word 212 both feed the CR44_ group.
            this.SetLEDForSystem(data[pos + 1], 1, this.imgOutputCR44_4);
            this.SetLEDForSystem(data[pos + 1], 2, this.imgOutputEconomizer4);
            this.SetLEDForSystem(data[pos + 1], 4, this.imgOutputInjection4);
            this.SetLEDForSystem(data[pos + 1], 8, this.imgOutputBypass4);
            this.SetLEDForSystem(data[pos + 1], 16, this.imgOutputOilFan4);
            this.SetLEDForSystem(data[pos + 1], 32, this.imgOutputOBCT4);
            this.SetLEDForSystem(data[pos + 1], 64, this.imgUnitAlarm4);
            this.SetLEDForSystem(data[pos + 1], 128, this.imgAlarm4);
            //address 217
            pos = Util.CalAddress.mGetConverterAddressPos(217);
            // Word 217 uses only its low four bits, one per condenser fan CF1 to CF4. Bits 16 to
            // 128 of this byte are not tested.
            this.SetLEDForSystem(data[pos + 1], 1, this.imgOutputCF1);
            this.SetLEDForSystem(data[pos + 1], 2, this.imgOutputCF2);
            this.SetLEDForSystem(data[pos + 1], 4, this.imgOutputCF3);
            this.SetLEDForSystem(data[pos + 1], 8, this.imgOutputCF4);

            //address 233  : insert 20200227_2
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 233); //ref by 1 stage
            // Analog outputs are shown as whole signed percentages, with no scaling. A raw value
            // of 65 shows "65%", and a negative raw value would show with its minus sign.
            strDisplay = string.Format("{0}%", tInt16);
            // Addresses 233 to 240 go in pairs per unit: 233 and 234 to unit 1's AO1 and AO2, then
            // 235/236, 237/238 and 239/240 to units 2, 3 and 4.
            this.UpdateTextBlock(this.txt1AO1, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 234); //ref by 2 stage
            strDisplay = string.Format("{0}%", tInt16);
            this.UpdateTextBlock(this.txt1AO2, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 235); //ref by 1 stage
            strDisplay = string.Format("{0}%", tInt16);
            this.UpdateTextBlock(this.txt2AO1, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 236); //ref by 2 stage
            strDisplay = string.Format("{0}%", tInt16);
            this.UpdateTextBlock(this.txt2AO2, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 237); //ref by 1 stage
            strDisplay = string.Format("{0}%", tInt16);
            this.UpdateTextBlock(this.txt3AO1, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 238); //insert 20200227_2
            strDisplay = string.Format("{0}%", tInt16);
            this.UpdateTextBlock(this.txt3AO2, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 239); //ref by 1 stage
            strDisplay = string.Format("{0}%", tInt16);
            this.UpdateTextBlock(this.txt4AO1, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 240); //ref by 2 stage
            strDisplay = string.Format("{0}%", tInt16);
            this.UpdateTextBlock(this.txt4AO2, strDisplay);
            //address 243
            //LP
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 243);
            // Analog inputs 243 to 250 are unit 1's eight sensor channels. The first three are
            // pressures in tenths of a bar, so a raw 123 gives 0.1 × 123 = 12.3 and shows
            // "12.3bar"; F1 always prints one decimal place.
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt1AI1, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 244);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt1AI2, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 245);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt1AI3, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 246);
            // Channels four to seven hold temperatures in tenths of a degree, read as signed
            // values, so a raw -45 shows "-4.5℃" and a raw 250 shows "25.0℃".
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt1AI4, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 247);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt1AI5, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 248);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt1AI6, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 249);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt1AI7, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 250);
            // The eighth channel is a current shown in whole amperes without scaling, so a raw 18
            // shows "18A".
            strDisplay = string.Format("{0}A", tInt16);
            this.UpdateTextBlock(this.txt1AI8, strDisplay);
            //address 251
            //HP
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 251);
            // Addresses 251 to 258 give unit 2 the same eight-channel layout: three pressures,
            // four temperatures and one current, with the same 0.1 scaling.
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt2AI1, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 252);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt2AI2, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 253);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt2AI3, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 254);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt2AI4, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt2AI5, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt2AI6, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 257);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt2AI7, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 258);
            strDisplay = string.Format("{0}A", tInt16);
            this.UpdateTextBlock(this.txt2AI8, strDisplay);
            //addr 259
            //proc temp
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 259);
            // Addresses 259 to 266 follow the same eight-channel layout for unit 3. The scaling
            // and units match unit 1 channel for channel, whatever the heading above says.
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt3AI1, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 260);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt3AI2, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 261);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt3AI3, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 262);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt3AI4, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 263);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt3AI5, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 264);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt3AI6, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 265);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt3AI7, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 266);
            strDisplay = string.Format("{0}A", tInt16);
            this.UpdateTextBlock(this.txt3AI8, strDisplay);
            //addr 267
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 267);
            // Addresses 267 to 274 are unit 4's eight channels, with the same order of units and
            // scaling as the three blocks above.
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt4AI1, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 268);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt4AI2, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 269);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt4AI3, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 270);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt4AI4, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 271);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt4AI5, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 272);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt4AI6, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 273);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt4AI7, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 274);
            strDisplay = string.Format("{0}A", tInt16);
            this.UpdateTextBlock(this.txt4AI8, strDisplay);
            //address 275
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 275);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            // Addresses 275 to 278 are unit 1's four step pressure set points, named for 0, 50, 75
            // and 100 percent. Each is in tenths of a bar, so a raw 35 shows "3.5bar".
            this.UpdateTextBlock(this.txt1StepSet0, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 276);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt1StepSet50, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 277);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt1StepSet75, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 278);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt1StepSet100, strDisplay);
            //address 279
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 279);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            // Addresses 279 to 282 hold the same four step pressures for unit 2.
            this.UpdateTextBlock(this.txt2StepSet0, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 280);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt2StepSet50, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 281);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt2StepSet75, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 282);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt2StepSet100, strDisplay);
            //address 283
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 283);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            // Addresses 283 to 286 hold the same four step pressures for unit 3.
            this.UpdateTextBlock(this.txt3StepSet0, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 284);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt3StepSet50, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 285);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt3StepSet75, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 286);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt3StepSet100, strDisplay);
            //address 287
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 287);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            // Addresses 287 to 290 hold the same four step pressures for unit 4. The reads stop
            // here and resume at 296.
            this.UpdateTextBlock(this.txt4StepSet0, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 288);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt4StepSet50, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 289);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt4StepSet75, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 290);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt4StepSet100, strDisplay);
            //address 296
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 296);
            // Timer words are unsigned whole seconds followed by the localized text Res2Str
            // returns for "sec". A raw 90 shows as "90" followed by that text, so the exact suffix
            // depends on the loaded resources.
            strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            // Addresses 296 to 299 fill the CD timers of units 1 to 4, in order.
            this.UpdateTextBlock(this.txtCD1, strDisplay);
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 297);
            strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtCD2, strDisplay);
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 298); //insert 20200227_2
            strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtCD3, strDisplay);
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 299);
            strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtCD4, strDisplay);
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 300);
            strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            // Addresses 300 to 303 fill the SRT timers of units 1 to 4, in the same per-unit
            // order.
            this.UpdateTextBlock(this.txtSRT1, strDisplay);
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 301);
            strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtSRT2, strDisplay);
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 302); //insert 20200227_2
            strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtSRT3, strDisplay);
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 303);
            strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtSRT4, strDisplay);
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 304);
            strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            // Addresses 304 to 307 fill the restarting timers of units 1 to 4.
            this.UpdateTextBlock(this.txtRestarting1, strDisplay);
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 305);
            strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtRestarting2, strDisplay);
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 306); //insert 20200227_2
            strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtRestarting3, strDisplay);
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 307);
            strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtRestarting4, strDisplay);
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 308);
            strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            // Addresses 308 and 309 are shared rather than per unit: the remaining stop delay and
            // the remaining power return time, both in seconds.
            this.UpdateTextBlock(this.txtStopDelayRemainTime, strDisplay);
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 309);
            strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtPowerReturnRemainTime, strDisplay);
            //address 310
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 310);
            // Addresses 310 to 313 are each unit's current step, a signed count followed by the
            // "step" resource text, with no scaling.
            strDisplay = string.Format("{0}{1}", tInt16, this.Res2Str("step"));
            this.UpdateTextBlock(this.txtUnit1CurStep, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 311);
            strDisplay = string.Format("{0}{1}", tInt16, this.Res2Str("step"));
            this.UpdateTextBlock(this.txtUnit2CurStep, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 312);
            strDisplay = string.Format("{0}{1}", tInt16, this.Res2Str("step"));
            this.UpdateTextBlock(this.txtUnit3CurStep, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 313);
            strDisplay = string.Format("{0}{1}", tInt16, this.Res2Str("step"));
            this.UpdateTextBlock(this.txtUnit4CurStep, strDisplay);
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 314);
            // Addresses 314 to 317 are each unit's overheating value, read unsigned and scaled by
            // 0.1 into kelvin. A raw 65 shows "6.5K". Because the value is unsigned, a negative
            // value cannot be shown.
            strDisplay = string.Format("{0:F1}K", 0.1 * tUint16);
            this.UpdateTextBlock(this.txtOverheating1, strDisplay);
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 315);
            strDisplay = string.Format("{0:F1}K", 0.1 * tUint16);
            this.UpdateTextBlock(this.txtOverheating2, strDisplay);
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 316);
            strDisplay = string.Format("{0:F1}K", 0.1 * tUint16);
            this.UpdateTextBlock(this.txtOverheating3, strDisplay);
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 317);
            strDisplay = string.Format("{0:F1}K", 0.1 * tUint16);
            this.UpdateTextBlock(this.txtOverheating4, strDisplay);
            //address 318
            pos = Util.CalAddress.mGetConverterAddressPos(318);
            // Word 318 uses the low four bits of its second byte, one per unit, for the screw run
            // indicators. These go through SetLEDForWarning rather than SetLEDForSystem, so they
            // use that method's display.
            this.SetLEDForWarning(data[pos + 1], 1, this.imgSystemscrewRun1); //ref by 1 stage
            this.SetLEDForWarning(data[pos + 1], 2, this.imgSystemscrewRun2); //ref by 2 stage
            this.SetLEDForWarning(data[pos + 1], 4, this.imgSystemscrewRun3); //ref by 1 stage
            this.SetLEDForWarning(data[pos + 1], 8, this.imgSystemscrewRun4);
            //address 319
            pos = Util.CalAddress.mGetConverterAddressPos(319);
            // Word 319 is read from its first byte, data[pos], unlike word 318 just above, which
            // reads data[pos + 1]. Bits 1, 2, 4 and 8 drive the remote indicators of units 1 to 4.
            this.SetLEDForWarning(data[pos], 1, this.imgSystemRemote);
            this.SetLEDForWarning(data[pos], 2, this.imgSystemRemote2); //ref by 2 stage : insert 20200227_2
            this.SetLEDForWarning(data[pos], 4, this.imgSystemRemote3);
            this.SetLEDForWarning(data[pos], 8, this.imgSystemRemote4);
            //address 320
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 320); //ref by 1 stage
            // Codes 0 to 5 pick one of six fixed Korean labels for unit 1: the stop stage, the
            // start stage, and the 25, 50, 75 and 100 percent stages. For example, a code of 3
            // gives the 50 percent label.
            if (tUint16 == 0) strDisplay = "1호기- 정지단계"; //ref by 1 stage
            else if (tUint16 == 1) strDisplay = "1호기- 스타트단계";
            else if (tUint16 == 2) strDisplay = "1호기- 25%단계";
            else if (tUint16 == 3) strDisplay = "1호기- 50%단계";
            else if (tUint16 == 4) strDisplay = "1호기- 75%단계";
            else if (tUint16 == 5) strDisplay = "1호기- 100%단계";
            // The same label goes to two controls, txtCurStep and txtStep, so both always show the
            // same text after this call.
            this.UpdateTextBlock(this.txtCurStep, strDisplay);
            this.UpdateTextBlock(this.txtStep, strDisplay);
            // Address 321 maps the same six codes to unit 2's labels. The result goes to
            // txtCurStep2 and txtStep2; txtStep2 is also one of the controls shown or hidden later
            // by bit 0x01 of word 520.
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 321); //ref by 2 stage
            if (tUint16 == 0) strDisplay = "2호기- 정지단계";
            else if (tUint16 == 1) strDisplay = "2호기- 스타트단계";
            else if (tUint16 == 2) strDisplay = "2호기- 25%단계";
            else if (tUint16 == 3) strDisplay = "2호기- 50%단계";
            else if (tUint16 == 4) strDisplay = "2호기- 75%단계";
            else if (tUint16 == 5) strDisplay = "2호기- 100%단계";
            this.UpdateTextBlock(this.txtCurStep2, strDisplay);
            this.UpdateTextBlock(this.txtStep2, strDisplay); //insert 20200227_2
            // Address 322 maps codes 0 to 5 to unit 3's labels, in the same way.
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 322); //insert 20200227_2
            if (tUint16 == 0) strDisplay = "3호기- 정지단계"; // ref by 1 stage
            else if (tUint16 == 1) strDisplay = "3호기- 스타트단계";
            else if (tUint16 == 2) strDisplay = "3호기- 25%단계";
            else if (tUint16 == 3) strDisplay = "3호기- 50%단계";
            else if (tUint16 == 4) strDisplay = "3호기- 75%단계";
            else if (tUint16 == 5) strDisplay = "3호기- 100%단계";
            // txtStep3 is written here and is shown or hidden later by bit 0x02 of word 520.
            this.UpdateTextBlock(this.txtCurStep3, strDisplay);
            this.UpdateTextBlock(this.txtStep3, strDisplay);
            // Address 323 maps codes 0 to 5 to unit 4's labels. txtStep4 is shown or hidden later
            // by bit 0x04 of word 520.
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 323); //insert 20200227_2
            if (tUint16 == 0) strDisplay = "4호기- 정지단계";
            else if (tUint16 == 1) strDisplay = "4호기- 스타트단계";
            else if (tUint16 == 2) strDisplay = "4호기- 25%단계";
            else if (tUint16 == 3) strDisplay = "4호기- 50%단계";
            else if (tUint16 == 4) strDisplay = "4호기- 75%단계";
            else if (tUint16 == 5) strDisplay = "4호기- 100%단계";
            this.UpdateTextBlock(this.txtCurStep4, strDisplay);
            this.UpdateTextBlock(this.txtStep4, strDisplay);

            // Word 327 is unit 1's main warning word and uses all sixteen bits. The eight bits of
            // the second byte are read first, for blast pump through oil sequence, then the eight
            // bits of the first byte, for DP through the sequence warning.
            pos = Util.CalAddress.mGetConverterAddressPos(327);
            this.SetLEDForWarning(data[pos + 1], 1, this.imgWarnBlastPump); //ref by 1 stage
            this.SetLEDForWarning(data[pos + 1], 2, this.imgWarnComp);
            this.SetLEDForWarning(data[pos + 1], 4, this.imgWarnLowPressureIn);
            this.SetLEDForWarning(data[pos + 1], 8, this.imgWarnHighPressureIn);
            this.SetLEDForWarning(data[pos + 1], 16, this.imgWarnINT);
            this.SetLEDForWarning(data[pos + 1], 32, this.imgWarnOilMPV);
            this.SetLEDForWarning(data[pos + 1], 64, this.imgWarnOilLevel);
            this.SetLEDForWarning(data[pos + 1], 128, this.imgWarnOilSeq);
            // From here the first byte of word 327 is read. The masks run 1 to 128 again, so the
            // same mask value means a different warning depending on which byte it is applied to.
            this.SetLEDForWarning(data[pos], 1, this.imgWarnDP);
            this.SetLEDForWarning(data[pos], 2, this.imgWarnCF1);
            this.SetLEDForWarning(data[pos], 4, this.imgWarnCF2);
            this.SetLEDForWarning(data[pos], 8, this.imgWarnCF3);
            this.SetLEDForWarning(data[pos], 16, this.imgWarnCF4);
            this.SetLEDForWarning(data[pos], 32, this.imgWarnLowpressureinstability);
            this.SetLEDForWarning(data[pos], 64, this.imgWarnHighPressure);
            this.SetLEDForWarning(data[pos], 128, this.imgWarnSeq);
            //addresss 328
            pos = Util.CalAddress.mGetConverterAddressPos(328);
            // Word 328 is unit 1's sensor and temperature warning word, again sixteen flags.
            // Sensor faults are in the second byte; discharge temperature, oil fan, temperature,
            // low pressure, slave communication, supercooling and oil high temperature are in the
            // first.
            this.SetLEDForWarning(data[pos + 1], 1, this.imgWarnLowPreSensor);
            this.SetLEDForWarning(data[pos + 1], 2, this.imgWarnHighPreSensor);
            this.SetLEDForWarning(data[pos + 1], 4, this.imgWarnHydPreSensor);
            this.SetLEDForWarning(data[pos + 1], 8, this.imgWarnDischargeSensor);
            this.SetLEDForWarning(data[pos + 1], 16, this.imgWarnControl);
            this.SetLEDForWarning(data[pos + 1], 32, this.imgWarnOilSensor);
            this.SetLEDForWarning(data[pos + 1], 64, this.imgWarnInhalSensor);
            this.SetLEDForWarning(data[pos + 1], 128, this.imgWarnCurSensor);
            this.SetLEDForWarning(data[pos], 1, this.imgWarnDisTemper);
            this.SetLEDForWarning(data[pos], 2, this.imgWarnOilFan);
            this.SetLEDForWarning(data[pos], 4, this.imgWarnLowTemper);
            this.SetLEDForWarning(data[pos], 8, this.imgWarnHighTemper);
            this.SetLEDForWarning(data[pos], 16, this.imgWarnLowPress);
            this.SetLEDForWarning(data[pos], 32, this.imgWarnSleveComunication);
            this.SetLEDForWarning(data[pos], 64, this.imgWarnSuperCooling);
            this.SetLEDForWarning(data[pos], 128, this.imgWarnOilHighTemper);
            //address 329
            pos = Util.CalAddress.mGetConverterAddressPos(329);
            // Word 329 is unit 2's counterpart of word 327, but with fewer flags. The second byte
            // skips mask 1, and the first byte uses only masks 1, 32, 64 and 128, so the condenser
            // fan bits 2 to 16 are not shown for this unit.
            this.SetLEDForWarning(data[pos + 1], 2, this.imgWarnComp2);
            this.SetLEDForWarning(data[pos + 1], 4, this.imgWarnLowPressureIn2);
            this.SetLEDForWarning(data[pos + 1], 8, this.imgWarnHighPressureIn2);
            this.SetLEDForWarning(data[pos + 1], 16, this.imgWarnINT2);
            this.SetLEDForWarning(data[pos + 1], 32, this.imgWarnOilMPV2);
            this.SetLEDForWarning(data[pos + 1], 64, this.imgWarnOilLevel2);
            this.SetLEDForWarning(data[pos + 1], 128, this.imgWarnOilSeq2);
            this.SetLEDForWarning(data[pos], 1, this.imgWarnDP2);
            this.SetLEDForWarning(data[pos], 32, this.imgWarnLowpressureinstability2);
            this.SetLEDForWarning(data[pos], 64, this.imgWarnHighPressure2);
            this.SetLEDForWarning(data[pos], 128, this.imgWarnSeq2);
            //address 330
            pos = Util.CalAddress.mGetConverterAddressPos(330);
            // Word 330 mirrors word 328 for unit 2 with every sensor bit in the second byte. The
            // first byte skips mask 64, so there is no supercooling LED for this unit.
            this.SetLEDForWarning(data[pos + 1], 1, this.imgWarnLowPreSensor2);
            this.SetLEDForWarning(data[pos + 1], 2, this.imgWarnHighPreSensor2);
            this.SetLEDForWarning(data[pos + 1], 4, this.imgWarnHydPreSensor2);
            this.SetLEDForWarning(data[pos + 1], 8, this.imgWarnDischargeSensor2);
            this.SetLEDForWarning(data[pos + 1], 16, this.imgWarnControl2);
            this.SetLEDForWarning(data[pos + 1], 32, this.imgWarnOilSensor2);
            this.SetLEDForWarning(data[pos + 1], 64, this.imgWarnInhalSensor2);
            this.SetLEDForWarning(data[pos + 1], 128, this.imgWarnCurSensor2);
            this.SetLEDForWarning(data[pos], 1, this.imgWarnDisTemper2);
            this.SetLEDForWarning(data[pos], 2, this.imgWarnOilFan2);
            this.SetLEDForWarning(data[pos], 4, this.imgWarnLowTemper2);
            this.SetLEDForWarning(data[pos], 8, this.imgWarnHighTemper2);
            this.SetLEDForWarning(data[pos], 16, this.imgWarnLowPress2);
            this.SetLEDForWarning(data[pos], 32, this.imgWarnSleveComunication2);
            this.SetLEDForWarning(data[pos], 128, this.imgWarnOilHighTemper2);
            //addresss 331
            pos = Util.CalAddress.mGetConverterAddressPos(331);
            // Word 331 gives unit 3 the same subset of bits as word 329 gives unit 2.
            this.SetLEDForWarning(data[pos + 1], 2, this.imgWarnComp3);
            this.SetLEDForWarning(data[pos + 1], 4, this.imgWarnLowPressureIn3);
            this.SetLEDForWarning(data[pos + 1], 8, this.imgWarnHighPressureIn3);
            this.SetLEDForWarning(data[pos + 1], 16, this.imgWarnINT3);
            this.SetLEDForWarning(data[pos + 1], 32, this.imgWarnOilMPV3);
            this.SetLEDForWarning(data[pos + 1], 64, this.imgWarnOilLevel3);
            this.SetLEDForWarning(data[pos + 1], 128, this.imgWarnOilSeq3);
            this.SetLEDForWarning(data[pos], 1, this.imgWarnDP3);
            this.SetLEDForWarning(data[pos], 32, this.imgWarnLowpressureinstability3);
            this.SetLEDForWarning(data[pos], 64, this.imgWarnHighPressure3);
            this.SetLEDForWarning(data[pos], 128, this.imgWarnSeq3);
            //addresss 332
            pos = Util.CalAddress.mGetConverterAddressPos(332); //insert 20200227_2
            // Word 332 gives unit 3 the same layout as word 330, again without the mask-64
            // supercooling bit in the first byte.
            this.SetLEDForWarning(data[pos + 1], 1, this.imgWarnLowPreSensor3);
            this.SetLEDForWarning(data[pos + 1], 2, this.imgWarnHighPreSensor3);
            this.SetLEDForWarning(data[pos + 1], 4, this.imgWarnHydPreSensor3);
            this.SetLEDForWarning(data[pos + 1], 8, this.imgWarnDischargeSensor3);
            this.SetLEDForWarning(data[pos + 1], 16, this.imgWarnControl3);
            this.SetLEDForWarning(data[pos + 1], 32, this.imgWarnOilSensor3);
            this.SetLEDForWarning(data[pos + 1], 64, this.imgWarnInhalSensor3);
            this.SetLEDForWarning(data[pos + 1], 128, this.imgWarnCurSensor3);
            this.SetLEDForWarning(data[pos], 1, this.imgWarnDisTemper3);
            this.SetLEDForWarning(data[pos], 2, this.imgWarnOilFan3);
            this.SetLEDForWarning(data[pos], 4, this.imgWarnLowTemper3);
            this.SetLEDForWarning(data[pos], 8, this.imgWarnHighTemper3);
            this.SetLEDForWarning(data[pos], 16, this.imgWarnLowPress3);
            this.SetLEDForWarning(data[pos], 32, this.imgWarnSleveComunication3);
            this.SetLEDForWarning(data[pos], 128, this.imgWarnOilHighTemper3);
            //addresss 333
            pos = Util.CalAddress.mGetConverterAddressPos(333); //insert 20200227_2
            // Word 333 gives unit 4 the same subset of bits as words 329 and 331.
            this.SetLEDForWarning(data[pos + 1], 2, this.imgWarnComp4);
            this.SetLEDForWarning(data[pos + 1], 4, this.imgWarnLowPressureIn4);
            this.SetLEDForWarning(data[pos + 1], 8, this.imgWarnHighPressureIn4);
            this.SetLEDForWarning(data[pos + 1], 16, this.imgWarnINT4);
            this.SetLEDForWarning(data[pos + 1], 32, this.imgWarnOilMPV4);
            this.SetLEDForWarning(data[pos + 1], 64, this.imgWarnOilLevel4);
            this.SetLEDForWarning(data[pos + 1], 128, this.imgWarnOilSeq4);
            this.SetLEDForWarning(data[pos], 1, this.imgWarnDP4);
            this.SetLEDForWarning(data[pos], 32, this.imgWarnLowpressureinstability4);
            this.SetLEDForWarning(data[pos], 64, this.imgWarnHighPressure4);
            this.SetLEDForWarning(data[pos], 128, this.imgWarnSeq4);
            //addresss 334
            pos = Util.CalAddress.mGetConverterAddressPos(334); //insert 20200227_2
            // Word 334 gives unit 4 the same layout as words 330 and 332.
            this.SetLEDForWarning(data[pos + 1], 1, this.imgWarnLowPreSensor4);
            this.SetLEDForWarning(data[pos + 1], 2, this.imgWarnHighPreSensor4);
            this.SetLEDForWarning(data[pos + 1], 4, this.imgWarnHydPreSensor4);
            this.SetLEDForWarning(data[pos + 1], 8, this.imgWarnDischargeSensor4);
            this.SetLEDForWarning(data[pos + 1], 16, this.imgWarnControl4);
            this.SetLEDForWarning(data[pos + 1], 32, this.imgWarnOilSensor4);
            this.SetLEDForWarning(data[pos + 1], 64, this.imgWarnInhalSensor4);
            this.SetLEDForWarning(data[pos + 1], 128, this.imgWarnCurSensor4);
            this.SetLEDForWarning(data[pos], 1, this.imgWarnDisTemper4);
            this.SetLEDForWarning(data[pos], 2, this.imgWarnOilFan4);
            this.SetLEDForWarning(data[pos], 4, this.imgWarnLowTemper4);
            this.SetLEDForWarning(data[pos], 8, this.imgWarnHighTemper4);
            this.SetLEDForWarning(data[pos], 16, this.imgWarnLowPress4);
            this.SetLEDForWarning(data[pos], 32, this.imgWarnSleveComunication4);
            this.SetLEDForWarning(data[pos], 128, this.imgWarnOilHighTemper4);
            //address 335 - control: power button
            pos = Util.CalAddress.mGetConverterAddressPos(335);
            // Word 335's second byte drives two controls from separate bits: bit 1 sets the power
            // button image through SetImagePowerButton, and bit 16 sets the cooling system LED.
            this.SetImagePowerButton(this.imgPower, data[pos + 1], 1);
            this.SetLEDForSystem(data[pos + 1], 16, this.imgSystemCooling);
            //address 337
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 337);
            // For this and the following delay settings, a raw 0 shows the "unused" resource text
            // instead of "0" plus the seconds suffix. Any other value, for example 120, shows as
            // the number followed by the "sec" text.
            if (tUint16 == 0) strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupPowerReturn, strDisplay);
            //address 338
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 338);
            if (tUint16 == 0) strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupStopDelay, strDisplay);
            //address 339
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 339); //insert 20200227_2
            if (tUint16 == 0) strDisplay = this.Res2Str("unused");
            else
                strDisplay = tUint16.ToString() + this.Res2Str("sec");
            this.UpdateTextBlock(this.txtSetupCompDelay, strDisplay);
            //address 340
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 340);
            if (tUint16 == 0) strDisplay = this.Res2Str("unused");
            else
                strDisplay = tUint16.ToString() + this.Res2Str("sec");
            this.UpdateTextBlock(this.txtSetupCompRestart, strDisplay);
            //address 341
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 341);
            if (tUint16 == 0) strDisplay = this.Res2Str("unused");
            else
                strDisplay = tUint16.ToString() + this.Res2Str("sec");
            this.UpdateTextBlock(this.txtSetupCondensorFanDelay, strDisplay);
            //address 342
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 342);
            // Address 342 is shown only as a flag: zero is "unused" and any non-zero value is
            // "used". Its magnitude is never displayed.
            if (tUint16 == 0) strDisplay = this.Res2Str("unused");
            else
                strDisplay = this.Res2Str("used");
            this.UpdateTextBlock(this.txtStartLSV, strDisplay);
            //address 343
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 343);
            // Address 343 mixes signed codes with a duration. -2 shows "100%", -1 shows "75%", 0
            // shows "unused", and any other value is whole minutes. A raw 15 shows "15" followed
            // by the "minute" text, and a raw -3 would show "-3" with the same suffix.
            if (tInt16 == -2)
                strDisplay = "100%";
            else if (tInt16 == -1)
                strDisplay = "75%";
            else if (tInt16 == 0)
                strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0}{1}", tInt16, this.Res2Str("minute"));
            this.UpdateTextBlock(this.txtSetupECOOutput, strDisplay);
            //address 344
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 344); //insert 20200227_2
            // The setup temperature and its deviation, at addresses 344 and 345, are signed tenths
            // of a degree. A raw 55 shows "5.5℃".
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetupTemp, strDisplay);
            //address 345
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 345); //insert 20200227_2
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetupTempDev, strDisplay);
            //address 346
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 346);
            // Addresses 346 to 351 are unit 1's low pressure setting and its stop and run
            // pressures for the 50, 75 and 100 percent steps, all in tenths of a bar.
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetupLP, strDisplay);
            //address 347
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 347);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetup50Run, strDisplay);
            //address 348
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 348);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetup75Stop, strDisplay);
            //address 349
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 349);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetup75Run, strDisplay);
            //address 350
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 350);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetup100Stop, strDisplay);
            //address 351
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 351);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetup100Run, strDisplay);

            //address 352 2stage
            //address 352
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 352);
            // Addresses 352 to 357 repeat the six-value pressure block for unit 2, in the same
            // order as 346 to 351.
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetupLP2, strDisplay);
            //address 353
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 353);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetup50Run2, strDisplay);
            //address 354
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 354);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetup75Stop2, strDisplay);
            //address 355
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 355);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetup75Run2, strDisplay);
            //address 356
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 356);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetup100Stop2, strDisplay);
            //address 357
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 357);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetup100Run2, strDisplay);
            //address 358
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 358);
            // Addresses 358 to 363 repeat the same six pressures for unit 3.
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetupLP3, strDisplay);
            //address 359
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 359);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetup50Run3, strDisplay);
            //address 360
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 360);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetup75Stop3, strDisplay);
            //address 361
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 361);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetup75Run3, strDisplay);
            //address 362
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 362);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetup100Stop3, strDisplay);
            //address 363
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 363);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetup100Run3, strDisplay);
            //address 364
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 364);
            // Addresses 364 to 369 repeat the same six pressures for unit 4, completing four
            // blocks of six addresses.
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetupLP4, strDisplay);
            //address 365
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 365);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetup50Run4, strDisplay);
            //address 366
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 366);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetup75Stop4, strDisplay);
            //address 367
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 367);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetup75Run4, strDisplay);
            //address 368
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 368);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetup100Stop4, strDisplay);
            //address 369
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 369);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetup100Run4, strDisplay);


            //address 370
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 370);
            // The control type does two things at once. Zero shows the "pressure" resource text
            // and hides grid row rdf16 through ShowSensorRowDefinition3. Any non-zero value shows
            // a fixed Korean label for temperature and pressure and shows the row.
            if (tInt16 == 0)
            {
                strDisplay = this.Res2Str("pressure");
                this.ShowSensorRowDefinition3(rdf16, false);
            }
            else
            {
                strDisplay = "온도압력";
                this.ShowSensorRowDefinition3(rdf16, true);
            }
            this.UpdateTextBlock(this.txtSetupControlType, strDisplay);
            //address 371
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 371);
            // Airblow type code 0 is manual and 1 is auto. Every other code shows the literal
            // "unknown", so the label never keeps an older value here.
            if (tUint16 == 0)
                strDisplay = this.Res2Str("manual");
            else if (tUint16 == 1)
                strDisplay = this.Res2Str("auto");
            else
                strDisplay = "unknown";
            this.UpdateTextBlock(this.txtSetupAirblowType, strDisplay);
            //address 372
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 372);
            // For the condenser fan step, zero means "unused". Otherwise the value is a step count
            // followed by the "step" resource text, for example "3" plus that text.
            if (tUint16 == 0)
                strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("step"));
            this.UpdateTextBlock(this.txtSetupCondensorFanStep, strDisplay);
            //address 373
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 373);
            // Condenser fan switching code 0 shows the "sequencial" resource key's text, 1 shows
            // "runtime", and any other value shows "unknown".
            if (tUint16 == 0)
                strDisplay = this.Res2Str("sequencial");
            else if (tUint16 == 1)
                strDisplay = this.Res2Str("runtime");
            else
                strDisplay = "unknown";
            this.UpdateTextBlock(this.txtSetupCondensorFanSwitching, strDisplay);
            //address 374
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 374);
            // The condenser fan high pressure setting and its deviation, at addresses 374 and 375,
            // are signed tenths of a bar.
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetupCondensorFanHP, strDisplay);
            //address 375
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 375);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetupCondensorFanHPDev, strDisplay);
            //address 376
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 376);
            // Run type 0 shows the "unit_cooler" text and 1 shows "chiller".
            if (tUint16 == 0)
            {
                strDisplay = this.Res2Str("unit_cooler");
            }
            else if (tUint16 == 1)
            {
                strDisplay = this.Res2Str("chiller");
            }
            this.UpdateTextBlock(this.txtSetupRunType, strDisplay);
            //address 377
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 377);

            //selType 0 CSH 	1,2,3 Screw

            if (selType == 0)
            {
                strDisplay = "CSH";
                this.mScrewType = SCREW_MODEL.CSH;
            }
            else if (selType == 1)
            {
                strDisplay = "HS64";
                this.mScrewType = SCREW_MODEL.HS64;
            }
            else if (selType == 2)
            {
                strDisplay = "HS74";
                this.mScrewType = SCREW_MODEL.HS74;
            }
            else if (selType == 3)
            {
                strDisplay = " HS85";
                this.mScrewType = SCREW_MODEL.HS85;
            }
            else
            {
                strDisplay = "unknown";
                this.mScrewType = SCREW_MODEL.NONE;
            }

            // The model label goes to a single text block. mScrewType is assigned before this
            // write on every branch.
            this.UpdateTextBlock(this.txtSetupScrewType, strDisplay);
            //address 378
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 378);
            // Compressor start type code 0 shows the "yd_type" text, 1 shows "pw_type", and other
            // codes show "unknown".
            if (tUint16 == 0)
                strDisplay = this.Res2Str("yd_type");
            else if (tUint16 == 1)
                strDisplay = this.Res2Str("pw_type");
            else
                strDisplay = "unknown";
            this.UpdateTextBlock(this.txtSetupCompType, strDisplay);
            //address 379
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 379);
            // The two start delays at 379 and 380 are unsigned tenths of a second, so a raw 25
            // shows "2.5" followed by the "sec" text, always with one decimal place.
            strDisplay = string.Format("{0:F1}{1}", 0.1 * tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupYDDelay, strDisplay);
            //address 380 
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 380);
            strDisplay = string.Format("{0:F1}{1}", 0.1 * tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupPartWindingDelay, strDisplay);
            //address 381
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 381);
            // The step setting is a two-way code: 0 shows a fixed Korean label for one step, 1 a
            // label for three steps, and any other value shows "unknown".
            if (tUint16 == 0)
                strDisplay = "1단계";
            else if (tUint16 == 1)
                strDisplay = "3단계";
            else
                strDisplay = "unknown";
            this.UpdateTextBlock(this.txtSetupStep, strDisplay);
            //address 382
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 382);
            // For the 50 percent run time, zero shows "unused"; otherwise the value is whole
            // minutes, so a raw 10 shows "10" followed by the "minute" text.
            if (tUint16 == 0)
                strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("minute"));
            this.UpdateTextBlock(this.txtSetup50RunTime, strDisplay);
            //address 383
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 383);
            // Addresses 383 to 387 share one pattern: zero shows "unused", otherwise whole
            // seconds. They fill the start time and the four per-step delays, in address order.
            if (tUint16 == 0)
                strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupStartTime, strDisplay);
            //address 384
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 384);
            if (tUint16 == 0)
                strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetup1StepDelay, strDisplay);
            //address 385
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 385);
            if (tUint16 == 0)
                strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetup2StepDelay, strDisplay);
            //address 386
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 386);
            if (tUint16 == 0)
                strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetup3StepDelay, strDisplay);
            //address 387
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 387);
            if (tUint16 == 0)
                strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetup4StepDelay, strDisplay);
            //address 388
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 388);
            // Addresses 388 to 390 are signed temperatures in tenths: the compressor stop
            // temperature, the injection output temperature and the injection stop deviation.
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetupCompStop, strDisplay);
            //address 389
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 389);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetupInjectionOutputTemp, strDisplay);
            //address 390
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 390);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetupInjectionStopDev, strDisplay);
            //address 391
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 391);
            // Injection output mode code 0 shows "unused", 1 shows the "hours" text, 2 shows the
            // "temper" text, and other codes show "unknown".
            if (tUint16 == 0)
                strDisplay = this.Res2Str("unused");
            else if (tUint16 == 1)
                strDisplay = this.Res2Str("hours");
            else if (tUint16 == 2)
                strDisplay = this.Res2Str("temper");
            else
                strDisplay = "unknown";
            this.UpdateTextBlock(this.txtSetupInjectionOutput, strDisplay);
            //address 392
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 392);
            // The injection delay has no zero case, so a raw 0 shows as zero seconds rather than
            // "unused".
            strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupInjectionDelay, strDisplay);
            //address 394,395
            pos = Util.CalAddress.mGetConverterAddressPos(394);
            // Word 394 holds the contact type of each digital input as one bit. A set bit shows
            // "N.C" and a clear bit shows "N.O". For example, a second byte of 0x24 marks the fan
            // and HP inputs as N.C and the other four inputs tested from that byte as N.O.
            this.UpdateTextBlock(this.txtCPFan, ((data[pos + 1] & 0x04) > 0) ? "N.C" : "N.O");
            this.UpdateTextBlock(this.txtCPComp, ((data[pos + 1] & 0x08) > 0) ? "N.C" : "N.O");
            this.UpdateTextBlock(this.txtCPLP, ((data[pos + 1] & 0x10) > 0) ? "N.C" : "N.O");
            this.UpdateTextBlock(this.txtCPHP, ((data[pos + 1] & 0x20) > 0) ? "N.C" : "N.O");
            this.UpdateTextBlock(this.txtCPINT, ((data[pos + 1] & 0x40) > 0) ? "N.C" : "N.O");
            this.UpdateTextBlock(this.txtCPOilFlow, ((data[pos + 1] & 0x80) > 0) ? "N.C" : "N.O");
            // From here the first byte of word 394 is tested. Mask 0x08 is skipped, so CF1 to CF4
            // use masks 0x10 to 0x80.
            this.UpdateTextBlock(this.txtCPOilLevel, ((data[pos] & 0x01) > 0) ? "N.C" : "N.O");
            this.UpdateTextBlock(this.txtCPOilDP, ((data[pos] & 0x02) > 0) ? "N.C" : "N.O");
            this.UpdateTextBlock(this.txtCPOilFan, ((data[pos] & 0x04) > 0) ? "N.C" : "N.O");
            this.UpdateTextBlock(this.txtCPCF1, ((data[pos] & 0x10) > 0) ? "N.C" : "N.O");
            this.UpdateTextBlock(this.txtCPCF2, ((data[pos] & 0x20) > 0) ? "N.C" : "N.O");
            this.UpdateTextBlock(this.txtCPCF3, ((data[pos] & 0x40) > 0) ? "N.C" : "N.O");
            this.UpdateTextBlock(this.txtCPCF4, ((data[pos] & 0x80) > 0) ? "N.C" : "N.O");

            // Word 395 adds two more contact types, RP and WF, from the two lowest bits of its
            // second byte.
            pos = Util.CalAddress.mGetConverterAddressPos(395);
            this.UpdateTextBlock(this.txtCPRP, ((data[pos + 1] & 0x01) > 0) ? "N.C" : "N.O");
            this.UpdateTextBlock(this.txtCPWF, ((data[pos + 1] & 0x02) > 0) ? "N.C" : "N.O");
            //address 398
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 398);
            // Warning delays from address 398 onward share one pattern: zero shows "unused", any
            // other value is whole seconds. Each address feeds one warning setup text block.
            if (tUint16 == 0)
                strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnAirblow, strDisplay);
            //address 399
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 399);
            if (tUint16 == 0)
                strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnComp, strDisplay);
            //address 400
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 400);
            if (tUint16 == 0)
                strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnLPInput, strDisplay);
            //address 401
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 401);
            if (tUint16 == 0)
                strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnHPInput, strDisplay);
            //address 402
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 402);
            if (tUint16 == 0)
                strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnINT, strDisplay);
            //address 403
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 403);
            if (tUint16 == 0)
                strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnOilFlow, strDisplay);
            //address 404
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 404);
            if (tUint16 == 0)
                strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnOilLevel, strDisplay);
            //address 405
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 405);
            if (tUint16 == 0)
                strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnOilDP, strDisplay);

            //address 406
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 406);
            if (tUint16 == 0)
                strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnOilFan, strDisplay);
            //address 408
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 408);
            if (tUint16 == 0)
                strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnCondensorFan1, strDisplay);
            //address 409
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 409);
            if (tUint16 == 0)
                strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnCondensorFan2, strDisplay);
            //address 410
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 410);
            if (tUint16 == 0)
                strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnCondensorFan3, strDisplay);
            //address 411
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 411);
            if (tUint16 == 0)
                strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnCondensorFan4, strDisplay);
            //address 407
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 407);
            if (tUint16 == 0)
                strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnReverse, strDisplay);
            //address 412
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 412);
            if (tUint16 == 0)
                strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnWaterFlow, strDisplay);
            //address 414 
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 414);
            // The low pressure instability setting is a count, not a time: zero shows "unused",
            // otherwise the value is followed by the "count" resource text.
            if (tUint16 == 0)
                strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("count"));
            this.UpdateTextBlock(this.txtSetupWarnLPUnstable, strDisplay);
            //address 415
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 415);
            // The DP warning is a signed pressure in tenths of a bar, with zero shown as "unused".
            // A raw 15 shows "1.5bar".
            if (tInt16 == 0)
                strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetupWarnDP, strDisplay);
            //address 416
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 416);
            strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            // The DP warning delay has no zero case and always shows the raw seconds.
            this.UpdateTextBlock(this.txtSetupWarnDPDelay, strDisplay);
            //address 417
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 417);
            // For the high and low temperature warnings, the raw value -451 is the only one shown
            // as "unused". Any other value, including 0, is formatted as tenths of a degree, so
            // -450 shows "-45.0℃".
            if (tInt16 == -451)
                strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetupWarnHighTemp, strDisplay);
            //address 418
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 418);
            if (tInt16 == -451)
                strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetupWarnLowTemp, strDisplay);
            //address 441,442
            dataBuffer[0] = data[442];
            dataBuffer[1] = data[441];
            // On a little-endian machine BitConverter reads dataBuffer[0] as the low byte. So
            // data[442] gives bits 0x01 to 0x80 and data[441] only affects the high bits, which
            // are not tested here. For example, data[442] = 0x09 marks the low pressure and
            // discharge pressure sensors as used.
            tUint16 = BitConverter.ToUInt16(dataBuffer, 0);
            // Each of the eight low bits is one sensor's enable flag. A set bit shows "used" and a
            // clear bit shows "unused", one text block per sensor, from low pressure through
            // current.
            if ((tUint16 & 0x01) > 0)
                strDisplay = this.Res2Str("used");
            else
                strDisplay = this.Res2Str("unused");
            this.UpdateTextBlock(this.txtSetupLowPS, strDisplay);
            if ((tUint16 & 0x02) > 0)
                strDisplay = this.Res2Str("used");
            else
                strDisplay = this.Res2Str("unused");
            this.UpdateTextBlock(this.txtSetupHighPS, strDisplay);
            if ((tUint16 & 0x04) > 0)
                strDisplay = this.Res2Str("used");
            else
                strDisplay = this.Res2Str("unused");
            this.UpdateTextBlock(this.txtSetupHydPS, strDisplay);
            if ((tUint16 & 0x08) > 0)
                strDisplay = this.Res2Str("used");
            else
                strDisplay = this.Res2Str("unused");
            this.UpdateTextBlock(this.txtSetupDisPS, strDisplay);
            if ((tUint16 & 0x10) > 0)
                strDisplay = this.Res2Str("used");
            else
                strDisplay = this.Res2Str("unused");
            this.UpdateTextBlock(this.txtSetupControlPS, strDisplay);
            if ((tUint16 & 0x20) > 0)
                strDisplay = this.Res2Str("used");
            else
                strDisplay = this.Res2Str("unused");
            this.UpdateTextBlock(this.txtSetupOilPS, strDisplay);
            if ((tUint16 & 0x40) > 0)
                strDisplay = this.Res2Str("used");
            else
                strDisplay = this.Res2Str("unused");
            this.UpdateTextBlock(this.txtSetupInhalationPS, strDisplay);
            if ((tUint16 & 0x80) > 0)
                strDisplay = this.Res2Str("used");
            else
                strDisplay = this.Res2Str("unused");
            this.UpdateTextBlock(this.txtSetupCurPS, strDisplay);

            // address 443,444 2stage
            dataBuffer[0] = data[444];
            dataBuffer[1] = data[443];
            tUint16 = BitConverter.ToUInt16(dataBuffer, 0);
            if ((tUint16 & 0x01) > 0)
                strDisplay = this.Res2Str("used");
            else
                strDisplay = this.Res2Str("unused");
            this.UpdateTextBlock(this.txtSetupLowPS2, strDisplay);
            if ((tUint16 & 0x02) > 0)
                strDisplay = this.Res2Str("used");
            else
                strDisplay = this.Res2Str("unused");
            this.UpdateTextBlock(this.txtSetupHighPS2, strDisplay);
            if ((tUint16 & 0x04) > 0)
                strDisplay = this.Res2Str("used");
            else
                strDisplay = this.Res2Str("unused");
            this.UpdateTextBlock(this.txtSetupHydPS2, strDisplay);
            if ((tUint16 & 0x08) > 0)
                strDisplay = this.Res2Str("used");
            else
                strDisplay = this.Res2Str("unused");
            this.UpdateTextBlock(this.txtSetupDisPS2, strDisplay);
            if ((tUint16 & 0x10) > 0)
                strDisplay = this.Res2Str("used");
            else
                strDisplay = this.Res2Str("unused");
            this.UpdateTextBlock(this.txtSetupControlPS2, strDisplay);
            if ((tUint16 & 0x20) > 0)
                strDisplay = this.Res2Str("used");
            else
                strDisplay = this.Res2Str("unused");
            this.UpdateTextBlock(this.txtSetupOilPS2, strDisplay);
            if ((tUint16 & 0x40) > 0)
                strDisplay = this.Res2Str("used");
            else
                strDisplay = this.Res2Str("unused");
            this.UpdateTextBlock(this.txtSetupInhalationPS2, strDisplay);
            if ((tUint16 & 0x80) > 0)
                strDisplay = this.Res2Str("used");
            else
                strDisplay = this.Res2Str("unused");
            this.UpdateTextBlock(this.txtSetupCurPS2, strDisplay);

            // address 445,446  3stage

            dataBuffer[0] = data[446];
            dataBuffer[1] = data[445];
            tUint16 = BitConverter.ToUInt16(dataBuffer, 0);
            if ((tUint16 & 0x01) > 0)
                strDisplay = this.Res2Str("used");
            else
                strDisplay = this.Res2Str("unused");
            this.UpdateTextBlock(this.txtSetupLowPS3, strDisplay);
            if ((tUint16 & 0x02) > 0)
                strDisplay = this.Res2Str("used");
            else
                strDisplay = this.Res2Str("unused");
            this.UpdateTextBlock(this.txtSetupHighPS3, strDisplay);
            if ((tUint16 & 0x04) > 0)
                strDisplay = this.Res2Str("used");
            else
                strDisplay = this.Res2Str("unused");
            this.UpdateTextBlock(this.txtSetupHydPS3, strDisplay);
            if ((tUint16 & 0x08) > 0)
                strDisplay = this.Res2Str("used");
            else
                strDisplay = this.Res2Str("unused");
            this.UpdateTextBlock(this.txtSetupDisPS3, strDisplay);
            if ((tUint16 & 0x10) > 0)
                strDisplay = this.Res2Str("used");
            else
                strDisplay = this.Res2Str("unused");
            this.UpdateTextBlock(this.txtSetupControlPS3, strDisplay);
            if ((tUint16 & 0x20) > 0)
                strDisplay = this.Res2Str("used");
            else
                strDisplay = this.Res2Str("unused");
            this.UpdateTextBlock(this.txtSetupOilPS3, strDisplay);
            if ((tUint16 & 0x40) > 0)
                strDisplay = this.Res2Str("used");
            else
                strDisplay = this.Res2Str("unused");
            this.UpdateTextBlock(this.txtSetupInhalationPS3, strDisplay);
            if ((tUint16 & 0x80) > 0)
                strDisplay = this.Res2Str("used");
            else
                strDisplay = this.Res2Str("unused");
            this.UpdateTextBlock(this.txtSetupCurPS3, strDisplay);

            // address 447,448  4stage

            dataBuffer[0] = data[448];
            dataBuffer[1] = data[447];
            tUint16 = BitConverter.ToUInt16(dataBuffer, 0);
            if ((tUint16 & 0x01) > 0)
                strDisplay = this.Res2Str("used");
            else
                strDisplay = this.Res2Str("unused");
            this.UpdateTextBlock(this.txtSetupLowPS4, strDisplay);
            if ((tUint16 & 0x02) > 0)
                strDisplay = this.Res2Str("used");
            else
                strDisplay = this.Res2Str("unused");
            this.UpdateTextBlock(this.txtSetupHighPS4, strDisplay);
            if ((tUint16 & 0x04) > 0)
                strDisplay = this.Res2Str("used");
            else
                strDisplay = this.Res2Str("unused");
            this.UpdateTextBlock(this.txtSetupHydPS4, strDisplay);
            if ((tUint16 & 0x08) > 0)
                strDisplay = this.Res2Str("used");
            else
                strDisplay = this.Res2Str("unused");
            this.UpdateTextBlock(this.txtSetupDisPS4, strDisplay);
            if ((tUint16 & 0x10) > 0)
                strDisplay = this.Res2Str("used");
            else
                strDisplay = this.Res2Str("unused");
            this.UpdateTextBlock(this.txtSetupControlPS4, strDisplay);
            if ((tUint16 & 0x20) > 0)
                strDisplay = this.Res2Str("used");
            else
                strDisplay = this.Res2Str("unused");
            this.UpdateTextBlock(this.txtSetupOilPS4, strDisplay);
            if ((tUint16 & 0x40) > 0)
                strDisplay = this.Res2Str("used");
            else
                strDisplay = this.Res2Str("unused");
            this.UpdateTextBlock(this.txtSetupInhalationPS4, strDisplay);
            if ((tUint16 & 0x80) > 0)
                strDisplay = this.Res2Str("used");
            else
                strDisplay = this.Res2Str("unused");
            this.UpdateTextBlock(this.txtSetupCurPS4, strDisplay);

            //address 423
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 423);
            // Addresses 423 to 430 are unit 1's calibration values, laid out like its live analog
            // inputs: three pressures and four temperatures in tenths, then a current in whole
            // amperes.
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt1UnitA1Cal, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 424);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt1UnitA2Cal, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 425);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt1UnitA3Cal, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 426);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt1UnitA4Cal, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 427);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt1UnitA5Cal, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 428);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt1UnitA6Cal, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 429);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt1UnitA7Cal, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 430);
            strDisplay = string.Format("{0}A", tInt16);
            this.UpdateTextBlock(this.txt1UnitA8Cal, strDisplay);
            //address 431 2 stage
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 431);
            // Addresses 431 to 438 hold unit 2's calibration values in the same eight-channel
            // layout.
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt2UnitA1Cal, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 432);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt2UnitA2Cal, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 433);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt2UnitA3Cal, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 434);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt2UnitA4Cal, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 435);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt2UnitA5Cal, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 436);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt2UnitA6Cal, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 437);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt2UnitA7Cal, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 438);
            strDisplay = string.Format("{0}A", tInt16);
            this.UpdateTextBlock(this.txt2UnitA8Cal, strDisplay);
            //address 439 3 stage
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 439);
            // Addresses 439 to 446 hold unit 3's calibration values. These go through the address
            // converter, so they are unrelated to the raw array indices 441 to 446 used for the
            // enable flags.
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt3UnitA1Cal, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 440);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt3UnitA2Cal, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 441);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt3UnitA3Cal, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 442);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt3UnitA4Cal, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 443);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt3UnitA5Cal, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 444);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt3UnitA6Cal, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 445);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt3UnitA7Cal, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 446);
            strDisplay = string.Format("{0}A", tInt16);
            this.UpdateTextBlock(this.txt3UnitA8Cal, strDisplay);

            //address 447 4 stage
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 447);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt4UnitA1Cal, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 448);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt4UnitA2Cal, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 449);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt4UnitA3Cal, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 450);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt4UnitA4Cal, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 451);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt4UnitA5Cal, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 452);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt4UnitA6Cal, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 453);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txt4UnitA7Cal, strDisplay);
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 454);
            strDisplay = string.Format("{0}A", tInt16);
            this.UpdateTextBlock(this.txt4UnitA8Cal, strDisplay);

            // Addresses 455 and 456 are two shared low pressure settings in tenths of a bar, both
            // shown without a zero case.
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 455);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtLPSbasics, strDisplay);
            //address 456
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 456);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtLPDP, strDisplay);
            //addr 457
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 457);
            // The oil fan and OBCT temperature set points, at 457 and 459, use -451 to show
            // "unused". Their deviations, at 458 and 460, have no sentinel and are always
            // formatted.
            if (tInt16 == -451)
                strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetupOilFanTemp, strDisplay);
            //addr 458
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 458);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetupOilFanTempDev, strDisplay);
            //addr 459
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 459);
            if (tInt16 == -451)
                strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetupOBCTTemp, strDisplay);
            //addr 460
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 460);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetupOBCTTempDev, strDisplay);
            //address 463
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 463);
            // Accumulated run times are unsigned whole hours, so the largest value shown is 65535
            // followed by the "hours" text.
            strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("hours"));
            this.UpdateTextBlock(this.txtAccumTimeAirblow, strDisplay);
            //address 464
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 464);
            strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("hours"));
            this.UpdateTextBlock(this.txtAccumTimeComp, strDisplay);
            //address 465
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 465);
            strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("hours"));
            this.UpdateTextBlock(this.txtAccumTimeCondensorFan1, strDisplay);
            //address 466
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 466);
            strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("hours"));
            this.UpdateTextBlock(this.txtAccumTimeCondensorFan2, strDisplay);
            //address 467
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 467);
            strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("hours"));
            this.UpdateTextBlock(this.txtAccumTimeCondensorFan3, strDisplay);
            //address 468
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 468);
            strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("hours"));
            this.UpdateTextBlock(this.txtAccumTimeCondensorFan4, strDisplay);

            // address 470
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 470);
            strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("hours"));
            this.UpdateTextBlock(this.txtAccumTimeComp2, strDisplay);

            // address 476
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 476);
            strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("hours"));
            this.UpdateTextBlock(this.txtAccumTimeComp3, strDisplay);

            // address 482
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 482);
            strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("hours"));
            this.UpdateTextBlock(this.txtAccumTimeComp4, strDisplay);

            //address 487
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 487);
            // Each analog output source code maps 0 to the "control_temper" text, 1 to "LP", 2 to
            // "HP", and anything else to "unknown". Addresses 487 to 494 are AO1 and AO2 for units
            // 1 to 4 in turn.
            if (tUint16 == 0)
                strDisplay = this.Res2Str("control_temper");
            else if (tUint16 == 1)
                strDisplay = "LP";
            else if (tUint16 == 2)
                strDisplay = "HP";
            else
                strDisplay = "unknown";
            this.UpdateTextBlock(this.txtSetupAO1, strDisplay);
            //address 488
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 488);
            if (tUint16 == 0)
                strDisplay = this.Res2Str("control_temper");
            else if (tUint16 == 1)
                strDisplay = "LP";
            else if (tUint16 == 2)
                strDisplay = "HP";
            else
                strDisplay = "unknown";
            this.UpdateTextBlock(this.txtSetupAO2, strDisplay);

            //address 489
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 489);
            if (tUint16 == 0)
                strDisplay = this.Res2Str("control_temper");
            else if (tUint16 == 1)
                strDisplay = "LP";
            else if (tUint16 == 2)
                strDisplay = "HP";
            else
                strDisplay = "unknown";
            this.UpdateTextBlock(this.txtSetup2AO1, strDisplay);
            //address 490
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 490);
            if (tUint16 == 0)
                strDisplay = this.Res2Str("control_temper");
            else if (tUint16 == 1)
                strDisplay = "LP";
            else if (tUint16 == 2)
                strDisplay = "HP";
            else
                strDisplay = "unknown";
            this.UpdateTextBlock(this.txtSetup2AO2, strDisplay);

            //address 491
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 491);
            if (tUint16 == 0)
                strDisplay = this.Res2Str("control_temper");
            else if (tUint16 == 1)
                strDisplay = "LP";
            else if (tUint16 == 2)
                strDisplay = "HP";
            else
                strDisplay = "unknown";
            this.UpdateTextBlock(this.txtSetup3AO1, strDisplay);
            //address 492
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 492);
            if (tUint16 == 0)
                strDisplay = this.Res2Str("control_temper");
            else if (tUint16 == 1)
                strDisplay = "LP";
            else if (tUint16 == 2)
                strDisplay = "HP";
            else
                strDisplay = "unknown";
            this.UpdateTextBlock(this.txtSetup3AO2, strDisplay);

            //address 493
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 493);
            if (tUint16 == 0)
                strDisplay = this.Res2Str("control_temper");
            else if (tUint16 == 1)
                strDisplay = "LP";
            else if (tUint16 == 2)
                strDisplay = "HP";
            else
                strDisplay = "unknown";
            this.UpdateTextBlock(this.txtSetup4AO1, strDisplay);
            //address 494
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 494);
            if (tUint16 == 0)
                strDisplay = this.Res2Str("control_temper");
            else if (tUint16 == 1)
                strDisplay = "LP";
            else if (tUint16 == 2)
                strDisplay = "HP";
            else
                strDisplay = "unknown";
            this.UpdateTextBlock(this.txtSetup4AO2, strDisplay);

            //addr 495 ,1 stage- sleve,mpv
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 495);
            // Addresses 495 to 502 are AO calibration percentages, unsigned and unscaled, again as
            // AO1/AO2 pairs for units 1 to 4.
            strDisplay = string.Format("{0}%", tUint16);
            this.UpdateTextBlock(this.txtSetupAO1Cal, strDisplay);
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 496);
            strDisplay = string.Format("{0}%", tUint16);
            this.UpdateTextBlock(this.txtSetupAO2Cal, strDisplay);
            // addr 497 2stage sleve,mpv
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 497);
            strDisplay = string.Format("{0}%", tUint16);
            this.UpdateTextBlock(this.txtSetupAO1Cal2, strDisplay);
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 498);
            strDisplay = string.Format("{0}%", tUint16);
            this.UpdateTextBlock(this.txtSetupAO2Cal2, strDisplay);
            // addr 499 3stage
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 499);
            strDisplay = string.Format("{0}%", tUint16);
            this.UpdateTextBlock(this.txtSetupAO1Cal3, strDisplay);
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 500);
            strDisplay = string.Format("{0}%", tUint16);
            this.UpdateTextBlock(this.txtSetupAO2Cal3, strDisplay);

            // addr 501 4stage
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 501);
            strDisplay = string.Format("{0}%", tUint16);
            this.UpdateTextBlock(this.txtSetupAO1Cal4, strDisplay);
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 502);
            strDisplay = string.Format("{0}%", tUint16);
            this.UpdateTextBlock(this.txtSetupAO2Cal4, strDisplay);
            //address 503
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 503);
            // Only zero selects the "water_flow" text. Every non-zero value shows "supercooling".
            if (tUint16 == 0)
                strDisplay = this.Res2Str("water_flow");
            else
                strDisplay = this.Res2Str("supercooling");
            //DI 16
            this.UpdateTextBlock(this.txtSetupDI16, strDisplay);

            //address 504
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 504);
            // Refrigerant codes 0, 1 and 2 name specific refrigerants. Every other value, not just
            // 3, falls through to "R-507A".
            if (tUint16 == 0)
                strDisplay = "R-22";
            else if (tUint16 == 1)
                strDisplay = "R-404A";
            else if (tUint16 == 2)
                strDisplay = "R-448A";
            else
                strDisplay = "R-507A";
            this.UpdateTextBlock(this.txtSetupRefrigerant, strDisplay);

            //address 505
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 505);
            // Addresses 505 to 508 are display limits: temperatures in tenths of a degree and
            // pressures in tenths of a bar. Note that the lower pressure limit at 507 is read
            // before the upper one at 508.
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetupTempUpperLimit, strDisplay);
            //address 506
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 506);
            strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetupTempLowerLimit, strDisplay);
            //address 507
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 507);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetupPressureLowerLimit, strDisplay);
            //address 508
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 508);
            strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetupPressureUpperLimit, strDisplay);
            //address 509
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 509);
            // The current limits at 509 and 510 are whole amperes, shown without scaling.
            strDisplay = string.Format("{0}A", tInt16);
            this.UpdateTextBlock(this.txtSetupLowerCur, strDisplay);
            //address 510
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 510);
            strDisplay = string.Format("{0}A", tInt16);
            this.UpdateTextBlock(this.txtSetupUpwerCur, strDisplay);
            //address 511
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 511);
            // For the high and low pressure warnings at 511 and 517, the raw value -11 is the only
            // one shown as "unused". Anything else, including 0, is formatted as tenths of a bar.
            if (tInt16 == -11)
                strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetupWarnHP, strDisplay);
            //address 512
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 512);
            // For the stop-after-start time, zero shows "unused"; otherwise the value is whole
            // seconds.
            if (tUint16 == 0)
                strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupStopAfterStart, strDisplay);
            //address 513
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 513);
            // DI6's function has two labels: zero shows "OFS" and any non-zero value shows "MPV".
            if (tUint16 == 0)
                strDisplay = "OFS";
            else
                strDisplay = "MPV";
            this.UpdateTextBlock(this.txtSetupDI6, strDisplay);
            //address 514
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 514);
            // For the oil high temperature warning, zero means "unused" rather than 0.0℃. A raw
            // 850 shows "85.0℃".
            if (tInt16 == 0)
                strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetupWarnOilHighTemper, strDisplay);
            
            // Address 515, the deviation for the oil high temperature warning, uses the same
            // zero-means-unused rule as address 514.
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 515);
            if (tInt16 == 0)
                strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0:F1}℃", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetupWarnOilHighTemperDev, strDisplay);
            //address 516
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 516); //insert 20200227_2
            // Stop type code 0 shows the "time" text, 1 shows "pressure", and 2 shows
            // "time_press".
            if (tUint16 == 0)
                strDisplay = this.Res2Str("time");
            else if (tUint16 == 1)
                strDisplay = this.Res2Str("pressure");
            else if (tUint16 == 2)
                strDisplay = this.Res2Str("time_press");
            this.UpdateTextBlock(this.txtSetupStopType, strDisplay);
            //address 517
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 517);
            if (tInt16 == -11)
                strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetupWarnLP, strDisplay);
            //address 518
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 518);
            // The low pressure warning time always shows whole seconds, with no zero case.
            strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupWarnLPtime, strDisplay);
            //address 519
            tInt16 = Util.CalAddress.mGetConverterAddrToInt16(data, 519);
            // The low pressure deviation warning is signed tenths of a bar, with zero shown as
            // "unused".
            if (tInt16 == 0)
                strDisplay = this.Res2Str("unused");
            else
                strDisplay = string.Format("{0:F1}bar", 0.1 * tInt16);
            this.UpdateTextBlock(this.txtSetupWarnLPDev, strDisplay);
            //address 520
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 520);
            // Bits 0x01, 0x02 and 0x04 of word 520 switch on units 2, 3 and 4. Each clear bit
            // shows "unused", hides that unit's rdoff controls through ShowUI and hides its sensor
            // rows and step text through ShowSensorRowDefinition. For example, 0x05 shows units 2
            // and 4 and hides unit 3.
            if ((tUint16 & 0x01) == 0)
            {
                strDisplay = this.Res2Str("unused");
                // Bit 0x01 governs the controls with suffix 1, together with txtUNIT2 and
                // txtStep2.
                this.ShowUI(rdoff1, rdoffC1, rdoffD1, rdoffJ1, false);
                //ROW change
                this.ShowSensorRowDefinition(rdfrowA1, rdfrowB1, rdfrowC1, rdfrowD1, rdfrowF1, rdfrowG1, rdfrowH1, rdfrowJ1, rdfrowK1, rdfrowL1, rdfrowN1, txtStep2, false);
            }
            else
            {
                // When the bit is set the same controls are shown again. So each update sets
                // visibility both ways rather than only hiding.
                strDisplay = this.Res2Str("used");
                this.ShowUI(rdoff1, rdoffC1, rdoffD1, rdoffJ1, true);
                this.ShowSensorRowDefinition(rdfrowA1, rdfrowB1, rdfrowC1, rdfrowD1, rdfrowF1, rdfrowG1, rdfrowH1, rdfrowJ1, rdfrowK1, rdfrowL1, rdfrowN1, txtStep2, true);
            }
            this.UpdateTextBlock(this.txtUNIT2, strDisplay);
            // Bit 0x02 governs the controls with suffix 2, together with txtUNIT3 and txtStep3.
            if ((tUint16 & 0x02) == 0)
            {
                strDisplay = this.Res2Str("unused");
                this.ShowUI(rdoff2, rdoffC2, rdoffD2, rdoffJ2, false);
                this.ShowSensorRowDefinition(rdfrowA2, rdfrowB2, rdfrowC2, rdfrowD2, rdfrowF2, rdfrowG2, rdfrowH2, rdfrowJ2, rdfrowK2, rdfrowL2, rdfrowN2, txtStep3, false);
            }
            else
            {
                strDisplay = this.Res2Str("used");
                this.ShowUI(rdoff2, rdoffC2, rdoffD2, rdoffJ2, true);
                this.ShowSensorRowDefinition(rdfrowA2, rdfrowB2, rdfrowC2, rdfrowD2, rdfrowF2, rdfrowG2, rdfrowH2, rdfrowJ2, rdfrowK2, rdfrowL2, rdfrowN2, txtStep3, true);
            }
            this.UpdateTextBlock(this.txtUNIT3, strDisplay);
            // Bit 0x04 governs the controls with suffix 3, together with txtUNIT4 and txtStep4.
            // Higher bits of word 520 are not tested.
            if ((tUint16 & 0x04) == 0)
            {
                strDisplay = this.Res2Str("unused");
                this.ShowUI(rdoff3, rdoffC3, rdoffD3, rdoffJ3, false);
                this.ShowSensorRowDefinition(rdfrowA3, rdfrowB3, rdfrowC3, rdfrowD3, rdfrowF3, rdfrowG3, rdfrowH3, rdfrowJ3, rdfrowK3, rdfrowL3, rdfrowN3, txtStep4, false);
            }
            else
            {
                strDisplay = this.Res2Str("used");
                this.ShowUI(rdoff3, rdoffC3, rdoffD3, rdoffJ3, true);
                this.ShowSensorRowDefinition(rdfrowA3, rdfrowB3, rdfrowC3, rdfrowD3, rdfrowF3, rdfrowG3, rdfrowH3, rdfrowJ3, rdfrowK3, rdfrowL3, rdfrowN3, txtStep4, true);
            }
            this.UpdateTextBlock(this.txtUNIT4, strDisplay);

            //address 522
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 522);
            // The unit delay is unsigned whole seconds with no zero case.
            strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupUNITdelay, strDisplay);
            //address 523
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 523);
            // Data mode 0 shows the "standard" text and hides rows rdf12 to rdf15 through
            // ShowSensorRowDefinition2. Any non-zero value shows "engineer" and makes those rows
            // visible.
            if (tUint16 == 0)
            {
                strDisplay = this.Res2Str("standard");
                this.ShowSensorRowDefinition2(rdf12, rdf13, rdf14, rdf15, false);
            }
            else
            {
                strDisplay = this.Res2Str("engineer");
                this.ShowSensorRowDefinition2(rdf12, rdf13, rdf14, rdf15, true);
            }
            this.UpdateTextBlock(this.txtSetdatamode, strDisplay);
            // Address 524 feeds txtSetupErrorcount, but it is formatted with the "sec" suffix like
            // the timers, not with the "count" text used at address 414.
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 524);
            strDisplay = string.Format("{0}{1}", tUint16, this.Res2Str("sec"));
            this.UpdateTextBlock(this.txtSetupErrorcount, strDisplay);
            //address 525
            tUint16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 525);
            // Sensor display code 0 shows a fixed Korean label for individual display, and 1 shows
            // "UNIT1".
            if (tUint16 == 0)
                strDisplay = "개별 표시";
            else if (tUint16 == 1)
                strDisplay = "UNIT1";
            this.UpdateTextBlock(this.txtSensorDisplay, strDisplay);


        }
    }
}
