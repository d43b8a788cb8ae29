/*
 * Decodes one raw controller snapshot, a byte array addressed by word numbers, into a WPF detail
 * view laid out as four parallel units. UpdateUI is the single entry point: it reads each value
 * through the Util.CalAddress helpers or by direct byte index, scales signed tenths by 0.1, adds a
 * unit or a Res2Str resource text, and passes the result to base-class helpers such as
 * UpdateTextBlock, UpdateAnimation and the SetLEDFor methods. Word 370 is read first and decides
 * which setup buttons are visible and whether condition values carry ℃ or bar. The pass runs top
 * to bottom, keeps no state of its own, and ends with word 520, whose bits show or hide the
 * per-unit panel groups.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace XProtocol.DetailView
{
	/// <summary>
	/// DV_SCCoolerBitzer4cyclesMultiV133.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class DV_SCCoolerBitzer4cyclesMultiV133 : BaseDetailView
	{
		/// <summary>
		/// Every control is rewritten from the given array alone; no field of this class is read or
		/// written directly here, so what the view shows after a call depends only on this call's
		/// data and on whatever the base-class helpers do with it. The order is animations, set
		/// points, lamps, live readings, timers, steps, alarms, setup values, calibration, and
		/// finally panel visibility.
		/// </summary>
		public override void UpdateUI(byte[] data)
		{
			// Null or empty input returns before any control changes, so the view keeps the
			// previous snapshot. No other length check exists: a non-empty array shorter than the
			// highest position read makes direct indexing such as data[448] throw
			// IndexOutOfRangeException partway through, after earlier controls have already been
			// updated.
			if (data == null)
				return;

			if (data.Length == 0)
				return;
			// Two-byte scratch buffer used only by the four blocks near the end that assemble a
			// 16-bit value by hand from raw byte indices instead of through the helper.
			byte[] d = new byte[2];
			// i16 carries signed readings, which may be negative (temperatures below zero, or the
			// -451 and -11 markers tested later); u16 carries counts, seconds and hours, which are
			// shown without a sign in the range 0 to 65535.
			Int16 i16;
			UInt16 u16;
			string strtmp = string.Empty;

			// Word 370 is read once and kept in addrin because it steers two things below: which
			// of the three setup buttons are visible, and whether the set points 346-351 and
			// conditions 275-290 are suffixed with ℃ (addrin == 2) or bar (every other value,
			// including 0 and 1). The same word is read again near the end for the control-type
			// label.
			int addrin = Util.CalAddress.mGetConverterAddrToInt16(data, 370);
			// Each known value applies one full visibility pattern: 1 shows both temperature
			// buttons and hides LP, 2 shows only btnSetupTemp, 0 shows only btnSetupLP. A value
			// outside 0-2 makes no ShowUI1 call at all, so the buttons stay as the last recognized
			// value left them.
			if (addrin == 1)
			{
				ShowUI1(btnSetupTemp, true);
				ShowUI1(btnSetupTempDev, true);
				ShowUI1(btnSetupLP, false);
			}
			else if (addrin == 2)
			{
				ShowUI1(btnSetupTemp, true);
				ShowUI1(btnSetupTempDev, false);
				ShowUI1(btnSetupLP, false);
			}
			else if (addrin == 0)
			{
				ShowUI1(btnSetupTemp, false);
				ShowUI1(btnSetupTempDev, false);
				ShowUI1(btnSetupLP, true);
			}

			// d1 to d6 live only inside this call; each holds one scaled set point from words
			// 346-351 just long enough to be formatted.
			double d1 = 0.0, d2 = 0.0, d3 = 0.0, d4 = 0.0, d5 = 0.0, d6 = 0.0;
			// Animation flags come from raw byte index 22 of the array, not from a word address
			// through the helper, so they depend on the absolute byte layout. Each test makes
			// exactly one UpdateAnimation call with true or false, so a cleared bit actively
			// passes false rather than leaving the previous state alone.
			if ((data[22 + 0] & 0x40) > 0)
				UpdateAnimation(ani, "Defrost", true);
			else
				UpdateAnimation(ani, "Defrost", false);

			// Bit 0x01 drives Evaporator and bit 0x02 SolenoidValve; together with Defrost on 0x40
			// these are independent tests, so any combination can be active at once.
			if ((data[22 + 0] & 0x01) > 0)
				UpdateAnimation(ani, "Evaporator", true);
			else
				UpdateAnimation(ani, "Evaporator", false);

			if ((data[22 + 0] & 0x02) > 0)
				UpdateAnimation(ani, "SolenoidValve", true);
			else
				UpdateAnimation(ani, "SolenoidValve", false);

			// Compressor and Pipe share one condition and are always switched together: true if
			// any of bits 0x04, 0x08 or 0x10 of byte 22 is set. For example byte 22 = 0x08 turns
			// both on, while 0x43 (bits 0x40, 0x02, 0x01) turns them off and leaves Defrost,
			// SolenoidValve and Evaporator on.
			if ((data[22 + 0] & 0x04) > 0 || (data[22 + 0] & 0x08) > 0 || (data[22 + 0] & 0x10) > 0)
			{
				UpdateAnimation(ani, "Compressor", true);
				UpdateAnimation(ani, "Pipe", true);
			}
			else
			{
				UpdateAnimation(ani, "Compressor", false);
				UpdateAnimation(ani, "Pipe", false);
			}

			// Condensor is on when any of the low four bits of raw byte 38 is set, which equals
			// (data[38] & 0x0F) != 0; bits 0x10 to 0x80 of that byte are not read here.
			if ((data[38 + 0] & 0x01) > 0 || (data[38 + 0] & 0x02) > 0 || (data[38 + 0] & 0x04) > 0 || (data[38 + 0] & 0x08) > 0)
			{
				UpdateAnimation(ani, "Condensor", true);
			}
			else
			{
				UpdateAnimation(ani, "Condensor", false);
			}


			// 1 단말기 설정 스텝 LP
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 346);
			// Word 346 is a signed tenths value: the raw integer times 0.1 gives the shown number,
			// so 235 becomes 23.5 and -12 becomes -1.2. Because the product is a double, F1
			// formatting rounds away binary noise such as 3 * 0.1 = 0.30000000000000004, which
			// prints as 0.3; the decimal separator follows the current culture.
			d1 = i16 * 0.1;
			// The suffix follows addrin from word 370: only 2 selects ℃, while 0, 1 and any
			// unexpected value all show bar. The number is formatted the same way in both
			// branches, so only the unit text changes.
			if (addrin == 2)
				strtmp = string.Format("{0:F1}℃", d1);
			else
				strtmp = string.Format("{0:F1}bar", d1);
			// Words 346 to 351 are six consecutive set points handled identically: read signed,
			// scale by 0.1, choose the suffix by addrin, and write each to its own text block.
			UpdateTextBlock(txtSetupLP, strtmp);
			// LP 편차
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 347);
			d2 = i16 * 0.1;
			if (addrin == 2)
				strtmp = string.Format("{0:F1}℃", d2);
			else
				strtmp = string.Format("{0:F1}bar", d2);
			UpdateTextBlock(txtstartupdeviation, strtmp);
			// 정지편차
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 348);
			d3 = i16 * 0.1;
			if (addrin == 2)
				strtmp = string.Format("{0:F1}℃", d3);
			else
				strtmp = string.Format("{0:F1}bar", d3);
			UpdateTextBlock(txtStopdeviation, strtmp);
			// 증가편차
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 349);
			d4 = i16 * 0.1;
			if (addrin == 2)
				strtmp = string.Format("{0:F1}℃", d4);
			else
				strtmp = string.Format("{0:F1}bar", d4);
			UpdateTextBlock(txtIncreasingdeviation, strtmp);
			// 감소편차
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 350);
			d5 = i16 * 0.1;
			if (addrin == 2)
				strtmp = string.Format("{0:F1}℃", d5);
			else
				strtmp = string.Format("{0:F1}bar", d5);
			UpdateTextBlock(txtDecreaseddeviation, strtmp);
			// 변동편차
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 351);
			d6 = i16 * 0.1;
			if (addrin == 2)
				strtmp = string.Format("{0:F1}℃", d6);
			else
				strtmp = string.Format("{0:F1}bar", d6);
			UpdateTextBlock(txtUnitControl, strtmp);

			

			// 1유닛 1대 출력 상태
			int ioaddr = Util.CalAddress.mGetConverterAddressPos(209);
			// mGetConverterAddressPos turns word 209 into a position in data, and each lamp tests
			// one mask against the byte at that position + 1; SetLEDForSystem receives the byte
			// and the mask and decides the lamp state itself. Unit 1's output word uses all eight
			// bits 0x01 to 0x80, the first of them for the fan lamp.
			SetLEDForSystem(data[ioaddr + 1], 0x01, imgOutputFan);	// 송풍팬
			SetLEDForSystem(data[ioaddr + 1], 0x02, imgOutputSV1);	// 솔
			SetLEDForSystem(data[ioaddr + 1], 0x04, imgOutputCMain1); // 압축기메인
			SetLEDForSystem(data[ioaddr + 1], 0x08, imgOutputCY1);	// 용량
			SetLEDForSystem(data[ioaddr + 1], 0x10, imgOutputCD1);	// 용량다운
			SetLEDForSystem(data[ioaddr + 1], 0x20, imgOutputStartSV);	// 스타트 솔
			SetLEDForSystem(data[ioaddr + 1], 0x40, imgOutputInSV);	// 인젝션  솔
			SetLEDForSystem(data[ioaddr + 1], 0x80, imgOutputDeSV);	// 디페시 솔

			// 2유닛 2대 출력 상태
			ioaddr = Util.CalAddress.mGetConverterAddressPos(210);
			// Units 2 to 4 (words 210, 211 and 212) follow unit 1's bit layout from 0x02 upward;
			// bit 0x01 of these bytes is not mapped to any lamp in this view.
			SetLEDForSystem(data[ioaddr + 1], 0x02, imgOutputSV2);	// 솔
			SetLEDForSystem(data[ioaddr + 1], 0x04, imgOutputCMain2); // 압축기메인
			SetLEDForSystem(data[ioaddr + 1], 0x08, imgOutputCY2);	// 용량
			SetLEDForSystem(data[ioaddr + 1], 0x10, imgOutputCD2);	// 용량다운
			SetLEDForSystem(data[ioaddr + 1], 0x20, imgOutputStartSV2);	// 스타트 솔
			SetLEDForSystem(data[ioaddr + 1], 0x40, imgOutputInSV2);	// 인젝션  솔
			SetLEDForSystem(data[ioaddr + 1], 0x80, imgOutputDeSV2);	// 디페시 솔

			// 3유닛 3대 출력 상태
			ioaddr = Util.CalAddress.mGetConverterAddressPos(211);
			SetLEDForSystem(data[ioaddr + 1], 0x02, imgOutputSV3);	// 솔
			SetLEDForSystem(data[ioaddr + 1], 0x04, imgOutputCMain3); // 압축기메인
			SetLEDForSystem(data[ioaddr + 1], 0x08, imgOutputCY3);	// 용량
			SetLEDForSystem(data[ioaddr + 1], 0x10, imgOutputCD3);	// 용량다운
			SetLEDForSystem(data[ioaddr + 1], 0x20, imgOutputStartSV3);	// 스타트 솔
			SetLEDForSystem(data[ioaddr + 1], 0x40, imgOutputInSV3);	// 인젝션  솔
			SetLEDForSystem(data[ioaddr + 1], 0x80, imgOutputDeSV3);	// 디페시 솔

			// 4유닛 4대 출력 상태
			ioaddr = Util.CalAddress.mGetConverterAddressPos(212);
			SetLEDForSystem(data[ioaddr + 1], 0x02, imgOutputSV4);	// 솔
			SetLEDForSystem(data[ioaddr + 1], 0x04, imgOutputCMain4); // 압축기메인
			SetLEDForSystem(data[ioaddr + 1], 0x08, imgOutputCY4);	// 용량
			SetLEDForSystem(data[ioaddr + 1], 0x10, imgOutputCD4);	// 용량다운
			SetLEDForSystem(data[ioaddr + 1], 0x20, imgOutputStartSV4);	// 스타트 솔
			SetLEDForSystem(data[ioaddr + 1], 0x40, imgOutputInSV4);	// 인젝션  솔
			SetLEDForSystem(data[ioaddr + 1], 0x80, imgOutputDeSV4);	// 디페시 솔


			// 1대 상세 출력상태
			ioaddr = Util.CalAddress.mGetConverterAddressPos(213);
			// Detail output words 213 to 216, one per unit, share one layout: 0x02 economizer
			// through 0x40 unit alarm and 0x80 the general alarm lamp. Only the byte at position +
			// 1 is read, so the other byte of each of these words has no effect on the view.
			SetLEDForSystem(data[ioaddr + 1], 0x02, imgOutputEconomizer1);	// 이코노마이저
			SetLEDForSystem(data[ioaddr + 1], 0x04, imgOutputInjection1); // 순시
			SetLEDForSystem(data[ioaddr + 1], 0x08, imgOutputBypass1);	// 바이패스
			SetLEDForSystem(data[ioaddr + 1], 0x10, imgOutputOilFan1);	// 팬
			SetLEDForSystem(data[ioaddr + 1], 0x20, imgOutputOBCT1);	// OBCT
			SetLEDForSystem(data[ioaddr + 1], 0x40, imgUnitAlarm1);	// UNIT  알람
			SetLEDForSystem(data[ioaddr + 1], 0x80, imgAlarm1);

			// 2대 상세 출력상태
			ioaddr = Util.CalAddress.mGetConverterAddressPos(214);
			SetLEDForSystem(data[ioaddr + 1], 0x02, imgOutputEconomizer2);	// 이코노마이저
			SetLEDForSystem(data[ioaddr + 1], 0x04, imgOutputInjection2); // 순시
			SetLEDForSystem(data[ioaddr + 1], 0x08, imgOutputBypass2);	// 바이패스
			SetLEDForSystem(data[ioaddr + 1], 0x10, imgOutputOilFan2);	// 팬
			SetLEDForSystem(data[ioaddr + 1], 0x20, imgOutputOBCT2);	// OBCT
			SetLEDForSystem(data[ioaddr + 1], 0x40, imgUnitAlarm2);	// UNIT  알람
			SetLEDForSystem(data[ioaddr + 1], 0x80, imgAlarm2);

			// 3대 상세 출력상태
			ioaddr = Util.CalAddress.mGetConverterAddressPos(215);
			SetLEDForSystem(data[ioaddr + 1], 0x02, imgOutputEconomizer3);	// 이코노마이저
			SetLEDForSystem(data[ioaddr + 1], 0x04, imgOutputInjection3); // 순시
			SetLEDForSystem(data[ioaddr + 1], 0x08, imgOutputBypass3);	// 바이패스
			SetLEDForSystem(data[ioaddr + 1], 0x10, imgOutputOilFan3);	// 팬
			SetLEDForSystem(data[ioaddr + 1], 0x20, imgOutputOBCT3);	// OBCT
			SetLEDForSystem(data[ioaddr + 1], 0x40, imgUnitAlarm3);	// UNIT  알람
			SetLEDForSystem(data[ioaddr + 1], 0x80, imgAlarm3);

			// 4대 상세 출력상태
			ioaddr = Util.CalAddress.mGetConverterAddressPos(216);
			SetLEDForSystem(data[ioaddr + 1], 0x02, imgOutputEconomizer4);	// 이코노마이저
			SetLEDForSystem(data[ioaddr + 1], 0x04, imgOutputInjection4); // 순시
			SetLEDForSystem(data[ioaddr + 1], 0x08, imgOutputBypass4);	// 바이패스
			SetLEDForSystem(data[ioaddr + 1], 0x10, imgOutputOilFan4);	// 팬
			SetLEDForSystem(data[ioaddr + 1], 0x20, imgOutputOBCT4);	// OBCT
			SetLEDForSystem(data[ioaddr + 1], 0x40, imgUnitAlarm4);	// UNIT  알람
			SetLEDForSystem(data[ioaddr + 1], 0x80, imgAlarm4);

			// 1~4대 응축팬 출력상태
			ioaddr = Util.CalAddress.mGetConverterAddressPos(217);
			// Word 217 packs the four condenser fan outputs into the low four bits, fan n at mask
			// 1 << (n - 1); fan 3, for example, is 0x04.
			SetLEDForSystem(data[ioaddr + 1], 0x01, imgOutputCF1);	// 응축팬1
			SetLEDForSystem(data[ioaddr + 1], 0x02, imgOutputCF2);	// 응축팬2
			SetLEDForSystem(data[ioaddr + 1], 0x04, imgOutputCF3);	// 응축팬3
			SetLEDForSystem(data[ioaddr + 1], 0x08, imgOutputCF4);	// 응축팬4

			// 1유닛 1대 Analog output
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 233);
			// Analog outputs take two consecutive words per unit starting at 233, so unit n uses
			// 233 + 2(n - 1) and the word after it; unit 3 reads 237 and 238. They are shown
			// unscaled as whole percent, so 57 becomes "57%", and a negative raw value prints with
			// its minus sign.
			strtmp = string.Format("{0}%", i16);
			UpdateTextBlock(txt1AO1, strtmp);
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 234);
			strtmp = string.Format("{0}%", i16);
			UpdateTextBlock(txt1AO2, strtmp);

			// 2유닛 2대 Analog output
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 235);
			strtmp = string.Format("{0}%", i16);
			UpdateTextBlock(txt2AO1, strtmp);
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 236);
			strtmp = string.Format("{0}%", i16);
			UpdateTextBlock(txt2AO2, strtmp);

			// 3유닛 3대 Analog output
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 237);
			strtmp = string.Format("{0}%", i16);
			UpdateTextBlock(txt3AO1, strtmp);
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 238);
			strtmp = string.Format("{0}%", i16);
			UpdateTextBlock(txt3AO2, strtmp);

			// 4유닛 4대 Analog output
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 239);
			strtmp = string.Format("{0}%", i16);
			UpdateTextBlock(txt4AO1, strtmp);
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 240);
			strtmp = string.Format("{0}%", i16);
			UpdateTextBlock(txt4AO2, strtmp);


			// __ LPSENSOR~~~~4유닛 4대 Analog Input_________________________
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 241);
			// Words 241 and 242 feed the shared LP and HP sensor labels in tenths of bar, so a raw
			// 125 shows as 12.5bar.
			strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txtLPSensor, strtmp);
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 242);
			strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txtHPSensor, strtmp);

			// 1유닛 1대 Analog input
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 243);
			// Each unit has a block of eight analog input words starting at 243 + 8(n - 1): unit 2
			// starts at 251, unit 4 at 267. Within a block the first three are tenths of bar, the
			// next four tenths of ℃, and the eighth whole amperes.
			strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt1AI1, strtmp);
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 244);
			strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt1AI2, strtmp);
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 245);
			strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt1AI3, strtmp);
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 246);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txt1AI4, strtmp);
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 247);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txt1AI5, strtmp);
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 248);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txt1AI6, strtmp);
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 249);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txt1AI7, strtmp);
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 250);
			// The eighth input is the only one not multiplied by 0.1, so a raw 42 is shown as 42A,
			// not 4.2A.
			strtmp = string.Format("{0}A", i16);
			UpdateTextBlock(txt1AI8, strtmp);


			// 2유닛 2대 Analog input
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 251);
			// Unit 2's block begins at 251 = 243 + 8, with the same channel order, scaling and
			// units as unit 1.
			strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt2AI1, strtmp);
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 252);
			strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt2AI2, strtmp);
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 253);
			strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt2AI3, strtmp);
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 254);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txt2AI4, strtmp);
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txt2AI5, strtmp);
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txt2AI6, strtmp);
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 257);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txt2AI7, strtmp);
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 258);
			strtmp = string.Format("{0}A", i16);
			UpdateTextBlock(txt2AI8, strtmp);

			// 3유닛 3대 Analog input
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 259);
			strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt3AI1, strtmp);
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 260);
			strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt3AI2, strtmp);
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 261);
			strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt3AI3, strtmp);
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 262);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txt3AI4, strtmp);
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 263);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txt3AI5, strtmp);
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 264);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txt3AI6, strtmp);
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 265);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txt3AI7, strtmp);
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 266);
			strtmp = string.Format("{0}A", i16);
			UpdateTextBlock(txt3AI8, strtmp);

			// 4유닛 4대 Analog input
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 267);
			strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt4AI1, strtmp);
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 268);
			strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt4AI2, strtmp);
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 269);
			strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt4AI3, strtmp);
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 270);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txt4AI4, strtmp);
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 271);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txt4AI5, strtmp);
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 272);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txt4AI6, strtmp);
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 273);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txt4AI7, strtmp);
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 274);
			strtmp = string.Format("{0}A", i16);
			UpdateTextBlock(txt4AI8, strtmp);
			// ________________________________________

			// 정지조건(텍스트)
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 275);
			// Words 275 to 290 hold four condition values per unit (stop, reduction, increase,
			// change) in unit order, so unit n's stop condition is 275 + 4(n - 1); unit 3's is
			// 283. Each is scaled by 0.1 and suffixed by addrin exactly like the set points
			// 346-351.
			if (addrin == 2)
				strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			else
				strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt1Stopcondition, strtmp);
			// 감소조건
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 276);
			if (addrin == 2)
				strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			else
				strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt1reductioncondition, strtmp);
			// 증가조건
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 277);
			if (addrin == 2)
				strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			else
				strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt1Increasecondition, strtmp);
			// 변동조건
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 278);
			if (addrin == 2)
				strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			else
				strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt1maneuvercondition, strtmp);

			// 정지조건(텍스트)
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 279);
			if (addrin == 2)
				strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			else
				strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt2Stopcondition, strtmp);
			// 감소조건
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 280);
			if (addrin == 2)
				strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			else
				strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt2reductioncondition, strtmp);
			// 증가조건
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 281);
			if (addrin == 2)
				strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			else
				strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt2Increasecondition, strtmp);
			// 변동조건
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 282);
			if (addrin == 2)
				strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			else
				strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt2maneuvercondition, strtmp);

			// 정지조건(텍스트)
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 283);
			if (addrin == 2)
				strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			else
				strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt3Stopcondition, strtmp);
			// 감소조건
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 284);
			if (addrin == 2)
				strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			else
				strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt3reductioncondition, strtmp);
			// 증가조건
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 285);
			if (addrin == 2)
				strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			else
				strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt3Increasecondition, strtmp);
			// 변동조건
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 286);
			if (addrin == 2)
				strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			else
				strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt3maneuvercondition, strtmp);


			// 정지조건(텍스트)
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 287);
			if (addrin == 2)
				strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			else
				strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt4Stopcondition, strtmp);
			// 감소조건
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 288);
			if (addrin == 2)
				strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			else
				strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt4reductioncondition, strtmp);
			// 증가조건
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 289);
			if (addrin == 2)
				strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			else
				strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt4Increasecondition, strtmp);
			// 변동조건
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 290);
			if (addrin == 2)
				strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			else
				strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt4maneuvercondition, strtmp);

			// 1유닛 1대 재기동시간  남은시간(텍스트)
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 296);
			// Remaining-time counters use the unsigned read and are shown as plain seconds:
			// 296-299 are per-unit restart waits, 300-303 start waits and 304-307 automatic
			// restart waits, one word per unit in unit order. The suffix is looked up under the
			// "sec" key through Res2Str, as are all resource texts below.
			strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtCD1, strtmp);
			// 2유닛 2대 재기동시간  남은시간(텍스트)
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 297);
			strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtCD2, strtmp);
			// 3유닛 3대 재기동시간  남은시간(텍스트)
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 298);
			strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtCD3, strtmp);
			// 4유닛 4대 재기동시간  남은시간(텍스트)
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 299);
			strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtCD4, strtmp);

			// 1대의 스타트 시간남은(텍스트)
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 300);
			strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtSRT1, strtmp);
			// 2대의 스타트 시간남은(텍스트)
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 301);
			strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtSRT2, strtmp);
			// 3대의 스타트 시간남은(텍스트)
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 302);
			strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtSRT3, strtmp);
			// 4대의 스타트 시간남은(텍스트)
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 303);
			strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtSRT4, strtmp);

			//  자동재기동 남은시간
			// 1대
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 304);
			strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtRestarting1, strtmp);
			// 2대
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 305);
			strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtRestarting2, strtmp);
			// 3대
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 306);
			strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtRestarting3, strtmp);
			// 4대
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 307);
			strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtRestarting4, strtmp);

			//  정지지연 남음시간
			// Word 308
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 308);
			// Words 308 and 309 are single system-wide values rather than per-unit ones, each
			// shown as a plain seconds count including zero.
			strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtStopDelayRemainTime, strtmp);
			// 파워리턴 남은시간
			// Word 309
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 309);
			strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtPowerReturnRemainTime, strtmp);


			// 단계(1호기용량변경 단계 텍스트)
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 310);
			// Words 310-313 hold each unit's capacity change state as a code: 0 stop/keep, 1
			// increase, 2 decrease. Anything else, including a negative value from the signed
			// read, shows the literal "Unknown" instead of a resource text.
			if (i16 == 0)
				strtmp = Res2Str("stop_keep");
			else if (i16 == 1)
				strtmp = Res2Str("increase");
			else if (i16 == 2)
				strtmp = Res2Str("decrease");
			else
				strtmp = "Unknown";
			UpdateTextBlock(txtUnit1CurStep, strtmp);
			// 2호기용량변경 단계 텍스트
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 311);
			if (i16 == 0)
				strtmp = Res2Str("stop_keep");
			else if (i16 == 1)
				strtmp = Res2Str("increase");
			else if (i16 == 2)
				strtmp = Res2Str("decrease");
			else
				strtmp = "Unknown";
			UpdateTextBlock(txtUnit2CurStep, strtmp);
			// 3호기용량변경 단계 텍스트
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 312);
			if (i16 == 0)
				strtmp = Res2Str("stop_keep");
			else if (i16 == 1)
				strtmp = Res2Str("increase");
			else if (i16 == 2)
				strtmp = Res2Str("decrease");
			else
				strtmp = "Unknown";
			UpdateTextBlock(txtUnit3CurStep, strtmp);
			// 4호기용량변경 단계 텍스트
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 313);
			if (i16 == 0)
				strtmp = Res2Str("stop_keep");
			else if (i16 == 1)
				strtmp = Res2Str("increase");
			else if (i16 == 2)
				strtmp = Res2Str("decrease");
			else
				strtmp = "Unknown";
			UpdateTextBlock(txtUnit4CurStep, strtmp);

			// 스크류 가동 램프(UNIT)
			ioaddr = Util.CalAddress.mGetConverterAddressPos(318);
			// Screw run lamps for all four units sit in word 318 as bits 0x01 to 0x08 of the byte
			// at position + 1; they go through SetLEDForWarning rather than SetLEDForSystem, so
			// they take whatever appearance that helper gives.
			SetLEDForWarning(data[ioaddr + 1], 0x01, imgSystemscrewRun1);	// 1호기
			SetLEDForWarning(data[ioaddr + 1], 0x02, imgSystemscrewRun2);	// 2호기
			SetLEDForWarning(data[ioaddr + 1], 0x04, imgSystemscrewRun3);	// 3호기
			SetLEDForWarning(data[ioaddr + 1], 0x08, imgSystemscrewRun4);	// 4호기
			// 원격 신호(UNIT)
			ioaddr = Util.CalAddress.mGetConverterAddressPos(319);
			// The remote flags use the same per-unit bit layout as the run lamps above but come
			// from the byte at the position itself, not position + 1, so words 318 and 319 carry
			// their flags in opposite bytes.
			SetLEDForWarning(data[ioaddr], 0x01, imgSystemRemote);	// 1호기
			SetLEDForWarning(data[ioaddr], 0x02, imgSystemRemote2);	// 2호기
			SetLEDForWarning(data[ioaddr], 0x04, imgSystemRemote3);	// 3호기
			SetLEDForWarning(data[ioaddr], 0x08, imgSystemRemote4);	// 4호기


			// 용량 단계 1호기

			u16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 320);
			// Words 320-323 give each unit's step code through the IgnoreHighBit read, matched as
			// 0 stop, 1 start, 2 increase/decrease. The text is a fixed Korean literal with the
			// unit number built in rather than a resource lookup, and any other code shows
			// "Unknown".
			if (u16 == 0)
				strtmp = "1호기- 정지단계";
			else if (u16 == 1)
				strtmp = "1호기- 스타트단계";
			else if (u16 == 2)
				strtmp = "1호기- 증가감소단계";
			else
				strtmp = "Unknown";
			// Each unit's step text is written to two blocks, txtCurStepN and txtStepN, so both
			// always show the same wording.
			UpdateTextBlock(txtCurStep, strtmp);
			UpdateTextBlock(txtStep, strtmp);

			// Unit 2's step is word 321, with the same codes and two target blocks; txtStep2 is
			// also shown or hidden later together with bit 0x01 of word 520.
			u16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 321);
			if (u16 == 0)
				strtmp = "2호기- 정지단계";
			else if (u16 == 1)
				strtmp = "2호기- 스타트단계";
			else if (u16 == 2)
				strtmp = "2호기- 증가감소단계";
			else
				strtmp = "Unknown";
			UpdateTextBlock(txtCurStep2, strtmp);
			UpdateTextBlock(txtStep2, strtmp);

			u16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 322);
			if (u16 == 0)
				strtmp = "3호기- 정지단계";
			else if (u16 == 1)
				strtmp = "3호기- 스타트단계";
			else if (u16 == 2)
				strtmp = "3호기- 증가감소단계";
			else
				strtmp = "Unknown";
			UpdateTextBlock(txtCurStep3, strtmp);
			UpdateTextBlock(txtStep3, strtmp);

			u16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 323);
			if (u16 == 0)
				strtmp = "4호기- 정지단계";
			else if (u16 == 1)
				strtmp = "4호기- 스타트단계";
			else if (u16 == 2)
				strtmp = "4호기- 증가감소단계";
			else
				strtmp = "Unknown";
			UpdateTextBlock(txtCurStep4, strtmp);
			UpdateTextBlock(txtStep4, strtmp);


			// Bit Image __________________________________________________

			// Unit1 1대 경보 // Unit2 2대 경보// Unit3 3대 경보// Unit4 4대 경보
			ioaddr = Util.CalAddress.mGetConverterAddressPos(327);
			// Word 327 carries unit 1's alarm flags in both bytes, all sixteen bits mapped. The
			// byte at position + 1 covers blast pump, compressor, LP and HP inputs, INT, MPV, oil
			// level and oil flow at 0x01 to 0x80.
			SetLEDForWarning(data[ioaddr + 1], 0x01, imgWarnBlastPump);	// 블라스트펌프
			SetLEDForWarning(data[ioaddr + 1], 0x02, imgWarnComp);	// 압축기
			SetLEDForWarning(data[ioaddr + 1], 0x04, imgWarnLowPressureIn);	// 저압입력
			SetLEDForWarning(data[ioaddr + 1], 0x08, imgWarnHighPressureIn);	// 고압입력
			SetLEDForWarning(data[ioaddr + 1], 0x10, imgWarnINT);	// INT
			SetLEDForWarning(data[ioaddr + 1], 0x20, imgWarnOilMPV);	// MPV
			SetLEDForWarning(data[ioaddr + 1], 0x40, imgWarnOilLevel);	// 오일레벨 OLS
			SetLEDForWarning(data[ioaddr + 1], 0x80, imgWarnOilSeq);	// 오일센서 OFS

			// The byte at the position itself holds unit 1's remaining alarms: 0x01 oil
			// differential pressure, 0x02 to 0x10 condenser fans 1 to 4, then 0x20 LP instability,
			// 0x40 HP and 0x80 phase sequence.
			SetLEDForWarning(data[ioaddr], 0x01, imgWarnDP); // 오일센서 차압
			SetLEDForWarning(data[ioaddr], 0x02, imgWarnCF1);	// 응축팬 1
			SetLEDForWarning(data[ioaddr], 0x04, imgWarnCF2);	// 응축팬 2
			SetLEDForWarning(data[ioaddr], 0x08, imgWarnCF3);	// 응축팬 3
			SetLEDForWarning(data[ioaddr], 0x10, imgWarnCF4);	// 응축팬 4
			SetLEDForWarning(data[ioaddr], 0x20, imgWarnLowpressureinstability);	// 저압불안정
			SetLEDForWarning(data[ioaddr], 0x40, imgWarnHighPressure); // 고압
			SetLEDForWarning(data[ioaddr], 0x80, imgWarnSeq);	// 상순

			// Unit1 1대 센서 // Unit2 2대 센서// Unit3 3대 센서// Unit4 4대센서
			ioaddr = Util.CalAddress.mGetConverterAddressPos(328);
			// Word 328 is unit 1's sensor fault word with the same two-byte split: the byte at
			// position + 1 holds eight sensor faults, the byte at the position holds temperature,
			// pressure and communication faults.
			SetLEDForWarning(data[ioaddr + 1], 0x01, imgWarnLowPreSensor);	// 저압센서
			SetLEDForWarning(data[ioaddr + 1], 0x02, imgWarnHighPreSensor);	// 고압센서
			SetLEDForWarning(data[ioaddr + 1], 0x04, imgWarnHydPreSensor);	// 유압센서
			SetLEDForWarning(data[ioaddr + 1], 0x08, imgWarnDischargeSensor);	// 토출온도
			SetLEDForWarning(data[ioaddr + 1], 0x10, imgWarnControl);	// 제어PS
			SetLEDForWarning(data[ioaddr + 1], 0x20, imgWarnOilSensor);	// 오일센서
			SetLEDForWarning(data[ioaddr + 1], 0x40, imgWarnInhalSensor);	// 흡입온도
			SetLEDForWarning(data[ioaddr + 1], 0x80, imgWarnCurSensor);	// 전류센서

			// In unit 1's sensor word every bit of the position byte is mapped, including 0x40 for
			// the supercooling lamp.
			SetLEDForWarning(data[ioaddr], 0x01, imgWarnDisTemper);	// 배출온도
			SetLEDForWarning(data[ioaddr], 0x02, imgWarnOilFan); // 오일온도
			SetLEDForWarning(data[ioaddr], 0x04, imgWarnLowTemper);	// 저온부 냉각
			SetLEDForWarning(data[ioaddr], 0x08, imgWarnHighTemper);	// 고온부 냉각
			SetLEDForWarning(data[ioaddr], 0x10, imgWarnLowPress);	// 저압화함
			SetLEDForWarning(data[ioaddr], 0x20, imgWarnSleveComunication); // 슬레이브 통신
			SetLEDForWarning(data[ioaddr], 0x40, imgWarnSuperCooling);	// 과냉각
			SetLEDForWarning(data[ioaddr], 0x80, imgWarnOilHighTemper);	// 오일고온

			// 2호기
			ioaddr = Util.CalAddress.mGetConverterAddressPos(329);
			// Units 2 to 4 use word pairs 329/330, 331/332 and 333/334, that is alarm word 327 +
			// 2(n - 1) and sensor word 328 + 2(n - 1). Their alarm words start at 0x02 in the
			// position + 1 byte; bit 0x01, unit 1's blast pump, has no lamp for these units.
			SetLEDForWarning(data[ioaddr + 1], 0x02, imgWarnComp2);	// 압축기
			SetLEDForWarning(data[ioaddr + 1], 0x04, imgWarnLowPressureIn2);	// 저압입력
			SetLEDForWarning(data[ioaddr + 1], 0x08, imgWarnHighPressureIn2);	// 고압입력
			SetLEDForWarning(data[ioaddr + 1], 0x10, imgWarnINT2);	// INT
			SetLEDForWarning(data[ioaddr + 1], 0x20, imgWarnOilMPV2);	// MPV
			SetLEDForWarning(data[ioaddr + 1], 0x40, imgWarnOilLevel2);	// 오일레벨 OLS
			SetLEDForWarning(data[ioaddr + 1], 0x80, imgWarnOilSeq2);	// 오일센서 OFS

			// In the position byte only 0x01, 0x20, 0x40 and 0x80 are read for units 2 to 4; bits
			// 0x02 to 0x10 are not mapped, and the four condenser fan alarm lamps are driven from
			// word 327 alone.
			SetLEDForWarning(data[ioaddr], 0x01, imgWarnDP2); // 오일센서 차압
			SetLEDForWarning(data[ioaddr], 0x20, imgWarnLowpressureinstability2);	// 저압불안정
			SetLEDForWarning(data[ioaddr], 0x40, imgWarnHighPressure2); // 고압
			SetLEDForWarning(data[ioaddr], 0x80, imgWarnSeq2);	// 상순

			ioaddr = Util.CalAddress.mGetConverterAddressPos(330);
			SetLEDForWarning(data[ioaddr + 1], 0x01, imgWarnLowPreSensor2);	// 저압센서
			SetLEDForWarning(data[ioaddr + 1], 0x02, imgWarnHighPreSensor2);	// 고압센서
			SetLEDForWarning(data[ioaddr + 1], 0x04, imgWarnHydPreSensor2);	// 유압센서
			SetLEDForWarning(data[ioaddr + 1], 0x08, imgWarnDischargeSensor2);	// 토출온도
			SetLEDForWarning(data[ioaddr + 1], 0x10, imgWarnControl2);	// 제어PS
			SetLEDForWarning(data[ioaddr + 1], 0x20, imgWarnOilSensor2);	// 오일센서
			SetLEDForWarning(data[ioaddr + 1], 0x40, imgWarnInhalSensor2);	// 흡입온도
			SetLEDForWarning(data[ioaddr + 1], 0x80, imgWarnCurSensor2);	// 전류센서

			// Unit 2's sensor word maps every bit except 0x40 of the position byte, which in unit
			// 1's word is the supercooling lamp; no per-unit supercooling lamp is set for units 2
			// to 4.
			SetLEDForWarning(data[ioaddr], 0x01, imgWarnDisTemper2);	// 배출온도
			SetLEDForWarning(data[ioaddr], 0x02, imgWarnOilFan2); // 오일온도
			SetLEDForWarning(data[ioaddr], 0x04, imgWarnLowTemper2);	// 저온부 냉각
			SetLEDForWarning(data[ioaddr], 0x08, imgWarnHighTemper2);	// 고온부 냉각
			SetLEDForWarning(data[ioaddr], 0x10, imgWarnLowPress2);	// 저압화함
			SetLEDForWarning(data[ioaddr], 0x20, imgWarnSleveComunication2); // 슬레이브 통신
			SetLEDForWarning(data[ioaddr], 0x80, imgWarnOilHighTemper2);	// 오일고온

			// 3호기
			ioaddr = Util.CalAddress.mGetConverterAddressPos(331);
			SetLEDForWarning(data[ioaddr + 1], 0x02, imgWarnComp3);	// 압축기
			SetLEDForWarning(data[ioaddr + 1], 0x04, imgWarnLowPressureIn3);	// 저압입력
			SetLEDForWarning(data[ioaddr + 1], 0x08, imgWarnHighPressureIn3);	// 고압입력
			SetLEDForWarning(data[ioaddr + 1], 0x10, imgWarnINT3);	// INT
			SetLEDForWarning(data[ioaddr + 1], 0x20, imgWarnOilMPV3);	// MPV
			SetLEDForWarning(data[ioaddr + 1], 0x40, imgWarnOilLevel3);	// 오일레벨 OLS
			SetLEDForWarning(data[ioaddr + 1], 0x80, imgWarnOilSeq3);	// 오일센서 OFS

			SetLEDForWarning(data[ioaddr], 0x01, imgWarnDP3); // 오일센서 차압
			SetLEDForWarning(data[ioaddr], 0x20, imgWarnLowpressureinstability3);	// 저압불안정
			SetLEDForWarning(data[ioaddr], 0x40, imgWarnHighPressure3); // 고압
			SetLEDForWarning(data[ioaddr], 0x80, imgWarnSeq3);	// 상순

			ioaddr = Util.CalAddress.mGetConverterAddressPos(332);
			SetLEDForWarning(data[ioaddr + 1], 0x01, imgWarnLowPreSensor3);	// 저압센서
			SetLEDForWarning(data[ioaddr + 1], 0x02, imgWarnHighPreSensor3);	// 고압센서
			SetLEDForWarning(data[ioaddr + 1], 0x04, imgWarnHydPreSensor3);	// 유압센서
			SetLEDForWarning(data[ioaddr + 1], 0x08, imgWarnDischargeSensor3);	// 토출온도
			SetLEDForWarning(data[ioaddr + 1], 0x10, imgWarnControl3);	// 제어PS
			SetLEDForWarning(data[ioaddr + 1], 0x20, imgWarnOilSensor3);	// 오일센서
			SetLEDForWarning(data[ioaddr + 1], 0x40, imgWarnInhalSensor3);	// 흡입온도
			SetLEDForWarning(data[ioaddr + 1], 0x80, imgWarnCurSensor3);	// 전류센서

			SetLEDForWarning(data[ioaddr], 0x01, imgWarnDisTemper3);	// 배출온도
			SetLEDForWarning(data[ioaddr], 0x02, imgWarnOilFan3); // 오일온도
			SetLEDForWarning(data[ioaddr], 0x04, imgWarnLowTemper3);	// 저온부 냉각
			SetLEDForWarning(data[ioaddr], 0x08, imgWarnHighTemper3);	// 고온부 냉각
			SetLEDForWarning(data[ioaddr], 0x10, imgWarnLowPress3);	// 저압화함
			SetLEDForWarning(data[ioaddr], 0x20, imgWarnSleveComunication3);	// 슬레이브 통신
			SetLEDForWarning(data[ioaddr], 0x80, imgWarnOilHighTemper3);	// 오일고온

			// 4호기
			ioaddr = Util.CalAddress.mGetConverterAddressPos(333);
			SetLEDForWarning(data[ioaddr + 1], 0x02, imgWarnComp4);	// 압축기
			SetLEDForWarning(data[ioaddr + 1], 0x04, imgWarnLowPressureIn4);	// 저압입력
			SetLEDForWarning(data[ioaddr + 1], 0x08, imgWarnHighPressureIn4);	// 고압입력
			SetLEDForWarning(data[ioaddr + 1], 0x10, imgWarnINT4);	// INT
			SetLEDForWarning(data[ioaddr + 1], 0x20, imgWarnOilMPV4);	// MPV
			SetLEDForWarning(data[ioaddr + 1], 0x40, imgWarnOilLevel4);	// 오일레벨 OLS
			SetLEDForWarning(data[ioaddr + 1], 0x80, imgWarnOilSeq4);	// 오일센서 OFS

			SetLEDForWarning(data[ioaddr], 0x01, imgWarnDP4); // 오일센서 차압
			SetLEDForWarning(data[ioaddr], 0x20, imgWarnLowpressureinstability4);	// 저압불안정
			SetLEDForWarning(data[ioaddr], 0x40, imgWarnHighPressure4); // 고압
			SetLEDForWarning(data[ioaddr], 0x80, imgWarnSeq4);	// 상순

			ioaddr = Util.CalAddress.mGetConverterAddressPos(334);
			SetLEDForWarning(data[ioaddr + 1], 0x01, imgWarnLowPreSensor4);	// 저압센서
			SetLEDForWarning(data[ioaddr + 1], 0x02, imgWarnHighPreSensor4);	// 고압센서
			SetLEDForWarning(data[ioaddr + 1], 0x04, imgWarnHydPreSensor4);	// 유압센서
			SetLEDForWarning(data[ioaddr + 1], 0x08, imgWarnDischargeSensor4);	// 토출온도
			SetLEDForWarning(data[ioaddr + 1], 0x10, imgWarnControl4);	// 제어PS
			SetLEDForWarning(data[ioaddr + 1], 0x20, imgWarnOilSensor4);	// 오일센서
			SetLEDForWarning(data[ioaddr + 1], 0x40, imgWarnInhalSensor4);	// 흡입온도
			SetLEDForWarning(data[ioaddr + 1], 0x80, imgWarnCurSensor4);	// 전류센서

			SetLEDForWarning(data[ioaddr], 0x01, imgWarnDisTemper4);	// 배출온도
			SetLEDForWarning(data[ioaddr], 0x02, imgWarnOilFan4); // 오일온도
			SetLEDForWarning(data[ioaddr], 0x04, imgWarnLowTemper4);	// 저온부 냉각
			SetLEDForWarning(data[ioaddr], 0x08, imgWarnHighTemper4);	// 고온부 냉각
			SetLEDForWarning(data[ioaddr], 0x10, imgWarnLowPress4);	// 저압화함
			SetLEDForWarning(data[ioaddr], 0x20, imgWarnSleveComunication4);	// 슬레이브 통신
			SetLEDForWarning(data[ioaddr], 0x80, imgWarnOilHighTemper4);	// 오일고온

			// Unit1~4 1~4대 송풍팬, 냉각팬 램프
			ioaddr = Util.CalAddress.mGetConverterAddressPos(335);
			// Word 335 drives the power button image through SetImagePowerButton with bit 0x01 and
			// the system cooling lamp with bit 0x10, both from the byte at position + 1.
			SetImagePowerButton(imgPower, data[ioaddr + 1], 0x01);
			SetLEDForSystem(data[ioaddr + 1], 0x10, imgSystemCooling);

			// Word 337
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 337);
			// For setup delays 337 and 338, zero is shown as the "unused" text and any other value
			// as seconds, so 30 becomes 30 followed by the seconds text.
			if (u16 == (UInt16)0)
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupPowerReturn, strtmp);
			// Word 338
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 338);
			if (u16 == (UInt16)0)
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupStopDelay, strtmp);
			// Word 339
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 339);
			// Words 339 to 341 build the text by concatenation instead of string.Format, but the
			// result has the same shape: the number immediately followed by the seconds text.
			if (u16 == (UInt16)0)
				strtmp = Res2Str("unused");
			else
				strtmp = u16.ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupCompDelay, strtmp);
			// Word 340
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 340);
			if (u16 == (UInt16)0)
				strtmp = Res2Str("unused");
			else
				strtmp = u16.ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupCompRestart, strtmp);
			// Word 341
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 341);
			if (u16 == (UInt16)0)
				strtmp = Res2Str("unused");
			else
				strtmp = u16.ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupCondensorFanDelay, strtmp);
			// Word 342
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 342);
			// Word 342 is a plain switch: zero shows "unused", every nonzero value "used", and the
			// number itself is not displayed.
			if (u16 == (UInt16)0)
				strtmp = Res2Str("unused");
			else
				strtmp = Res2Str("used");
			UpdateTextBlock(txtStartLSV, strtmp);
			// Word 344
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 344);
			// Words 344 and 345 are always shown in ℃, independent of addrin, unlike the block
			// starting at 346.
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txtSetupTemp, strtmp);
			// Word 345
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 345);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txtSetupTempDev, strtmp);


			// 시작시간  352번지 16비트 부호 초단위
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 352);
			// Words 352 and 356 to 361 are signed second counts where zero means "unused"; any
			// other value, negative ones included, prints with its sign followed by the seconds
			// text.
			if (i16 == 0)
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0}{1}", i16, Res2Str("sec"));
			UpdateTextBlock(txtStarttime, strtmp);

			// 시운전

			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 353);
			// Word 353: zero shows "unused", any other value "used".
			if (i16 == 0)
				strtmp = Res2Str("unused");
			else
				strtmp = Res2Str("used");
			UpdateTextBlock(txtStartoperationRun, strtmp);

			// 중압전자밸브절환

			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 354);
			// Words 354 and 355 map 0 to "ON" and 1 to "OFF", the opposite direction from the
			// zero-means-unused rule used elsewhere; both texts are literals rather than resource
			// keys.
			if (i16 == 0)
				strtmp = "ON";
			else if (i16 == 1)
				strtmp = "OFF";
			UpdateTextBlock(txtmediumElectvariableRun, strtmp);


			// 감압전자밸브 운전
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 355);
			if (i16 == 0)
				strtmp = "ON";
			else if (i16 == 1)
				strtmp = "OFF";
			UpdateTextBlock(txtDecreaseElectvariableRun, strtmp);


			// 용량증가 동작시간
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 356);
			if (i16 == 0)
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0}{1}", i16, Res2Str("sec"));
			UpdateTextBlock(txtCapacityincreaseRun, strtmp);

			// 용량증가 정지시간
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 357);
			if (i16 == 0)
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0}{1}", i16, Res2Str("sec"));
			UpdateTextBlock(txtCapacityincreaseStop, strtmp);

			// 용량감소 동작시간
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 358);
			if (i16 == 0)
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0}{1}", i16, Res2Str("sec"));
			UpdateTextBlock(txtCapacityreductionRun, strtmp);


			// 용량감소 정지시간
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 359);
			if (i16 == 0)
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0}{1}", i16, Res2Str("sec"));
			UpdateTextBlock(txtCapacityreductionStop, strtmp);

			// 용량증감지연
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 360);
			if (i16 == 0)
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0}{1}", i16, Res2Str("sec"));
			UpdateTextBlock(txtCapacityincreaseDelay, strtmp);

			// 용량제한정지온도
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 361);
			if (i16 == 0)
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0}{1}", i16, Res2Str("sec"));
			UpdateTextBlock(txtCapacityStop, strtmp);

			// FreezingPre운전

			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 362);
			// Word 362 is a three-way code: 0 unused, 1 the "always_used" text, and every other
			// value, negatives included, the "driving" text.
			if (i16 == 0)
				strtmp = Res2Str("unused");
			else if (i16 == 1)
				strtmp = Res2Str("always_used");
			else
				strtmp = Res2Str("driving");
			UpdateTextBlock(txtFreezingPreRun, strtmp);

			// Word 363
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 363);
			// Words 363 and 364 are tenths of ℃ regardless of addrin, with no unused marker, so 0
			// prints 0.0℃.
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txtFreezingPreTemp, strtmp);
			// Word 364
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 364);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txtFreezingPreDev, strtmp);

			// Freezing Pre 펌프운전시간
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 365);
			// Word 365 is whole minutes shown as is, zero included, while word 366 below treats
			// zero as "unused".
			strtmp = string.Format("{0}{1}", i16, Res2Str("minute"));
			UpdateTextBlock(txtFreezingPrePump, strtmp);


			// Freezing Pre 펌프정지 시간(빙축열 정지시간)
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 366);
			if (i16 == 0)
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0}{1}", i16, Res2Str("minute"));
			UpdateTextBlock(txtFreezPumpStoptime, strtmp);



			// 제어방식 370
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 370);
			// Word 370 is read again for the control-type label: only 2 has a resource text
			// ("temper") and passes true for row definition rdf16 to ShowSensorRowDefinition3.
			// Every other value, including 0 and 1 which do set button patterns above, shows
			// "Unknown" and passes false.
			if (i16 == 2)
			{
				strtmp = Res2Str("temper");
				ShowSensorRowDefinition3(rdf16, true);
			}
			else
			{
				strtmp = "Unknown";
				ShowSensorRowDefinition3(rdf16, false);
			}
			
			UpdateTextBlock(txtSetupControlType, strtmp);

			// 송풍 제어 방식
			// Word 371
			u16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 371);
			// Words 371 to 373 are small enumerations read through the IgnoreHighBit helper; codes
			// without a match print the lowercase literal "unknown".
			if (u16 == (UInt16)0)
				strtmp = Res2Str("manual");
			else if (u16 == (UInt16)1)
				strtmp = Res2Str("auto");
			else
				strtmp = "unknown";
			UpdateTextBlock(txtSetupAirblowType, strtmp);
			// Word 372
			u16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 372);
			// Word 372: zero is "unused", otherwise the count followed by the "step" text, so 3
			// shows 3 and the step label.
			if (u16 == (UInt16)0)
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0}{1}", u16, Res2Str("step"));
			UpdateTextBlock(txtSetupCondensorFanStep, strtmp);
			// Word 373
			u16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 373);
			if (u16 == (UInt16)0)
				strtmp = Res2Str("sequencial");
			else if (u16 == (UInt16)1)
				strtmp = Res2Str("runtime");
			else
				strtmp = "unknown";
			UpdateTextBlock(txtSetupCondensorFanSwitching, strtmp);
			// Word 374
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 374);
			// Words 374 and 375 are tenths of bar, always shown in bar whatever addrin holds.
			strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txtSetupCondensorFanHP, strtmp);
			// Word 375
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 375);
			strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txtSetupCondensorFanHPDev, strtmp);
			// Word 376
			u16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 376);
			// Word 376: 0 shows the literal "Unknown" and 1 the "chiller" resource text.
			if (u16 == (UInt16)0)
				strtmp = "Unknown";
			else if (u16 == (UInt16)1)
				strtmp = Res2Str("chiller");
			UpdateTextBlock(txtSetupRunType, strtmp);
			// Word 378
			u16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 378);
			// Word 378 chooses between the two start-type texts, yd_type for 0 and pw_type for 1;
			// other values print "unknown".
			if (u16 == (UInt16)0)
				strtmp = Res2Str("yd_type");
			else if (u16 == (UInt16)1)
				strtmp = Res2Str("pw_type");
			else
				strtmp = "unknown";
			UpdateTextBlock(txtSetupCompType, strtmp);
			// Word 379
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 379);
			// Words 379 and 380 are unsigned tenths of a second, so 25 is shown as 2.5 followed by
			// the seconds text. u16 * 0.1 is computed as a double, covering 0.0 to 6553.5 without
			// overflow.
			strtmp = string.Format("{0:F1}{1}", u16 * 0.1, Res2Str("sec"));
			UpdateTextBlock(txtSetupYDDelay, strtmp);
			// Word 380 
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 380);
			strtmp = string.Format("{0:F1}{1}", u16 * 0.1, Res2Str("sec"));
			UpdateTextBlock(txtSetupPartWindingDelay, strtmp);

			// Word 388
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 388);
			// Words 388 to 390 are tenths of ℃ with no unused marker, so a raw 0 prints 0.0℃.
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txtSetupCompStop, strtmp);

			// Word 389
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 389);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txtSetupInjectionOutputTemp, strtmp);

			// Word 390
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 390);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txtSetupInjectionStopDev, strtmp);

			// Word 391
			u16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 391);
			// Word 391: 0 unused, 1 the "hours" text, 2 the "temper" text, any other value
			// "unknown".
			if (u16 == (UInt16)0)
				strtmp = Res2Str("unused");
			else if (u16 == (UInt16)1)
				strtmp = Res2Str("hours");
			else if (u16 == (UInt16)2)
				strtmp = Res2Str("temper");
			else
				strtmp = "unknown";
			UpdateTextBlock(txtSetupInjectionOutput, strtmp);

			// Word 392
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 392);
			// Word 392 is shown as seconds even when zero; it has no unused case.
			strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupInjectionDelay, strtmp);

			// CP 팬
			ioaddr = Util.CalAddress.mGetConverterAddressPos(394);
			// Contact types for the CP inputs come bit by bit from word 394: a set bit shows
			// "N.C", a clear bit "N.O". The byte at position + 1 carries bits 0x04 to 0x80 (fan
			// through oil flow); the byte at the position carries oil level, oil DP and oil fan at
			// 0x01 to 0x04 and the four condenser fans at 0x10 to 0x80. The masks 0x010, 0x020 and
			// 0x040 equal 0x10, 0x20 and 0x40.
			UpdateTextBlock(txtCPFan, (data[ioaddr + 1] & 0x04) > 0 ? "N.C" : "N.O");
			// CP 압축기
			UpdateTextBlock(txtCPComp, (data[ioaddr + 1] & 0x08) > 0 ? "N.C" : "N.O");
			// CP 저압
			UpdateTextBlock(txtCPLP, (data[ioaddr + 1] & 0x010) > 0 ? "N.C" : "N.O");
			// CP 고압
			UpdateTextBlock(txtCPHP, (data[ioaddr + 1] & 0x020) > 0 ? "N.C" : "N.O");
			// CP INT
			UpdateTextBlock(txtCPINT, (data[ioaddr + 1] & 0x040) > 0 ? "N.C" : "N.O");
			// CP 오일유량
			UpdateTextBlock(txtCPOilFlow, (data[ioaddr + 1] & 0x80) > 0 ? "N.C" : "N.O");
			// CP 오일레벨
			UpdateTextBlock(txtCPOilLevel, (data[ioaddr] & 0x01) > 0 ? "N.C" : "N.O");
			// CP 오일차압
			UpdateTextBlock(txtCPOilDP, (data[ioaddr] & 0x02) > 0 ? "N.C" : "N.O");
			// CP 오일팬
			UpdateTextBlock(txtCPOilFan, (data[ioaddr] & 0x04) > 0 ? "N.C" : "N.O");
			// CP 응축팬1
			UpdateTextBlock(txtCPCF1, (data[ioaddr] & 0x10) > 0 ? "N.C" : "N.O");
			// CP 응축팬2
			UpdateTextBlock(txtCPCF2, (data[ioaddr] & 0x20) > 0 ? "N.C" : "N.O");
			// CP 응축팬3
			UpdateTextBlock(txtCPCF3, (data[ioaddr] & 0x40) > 0 ? "N.C" : "N.O");
			// CP 응축팬4
			UpdateTextBlock(txtCPCF4, (data[ioaddr] & 0x80) > 0 ? "N.C" : "N.O");

			// CP 릴레이
			ioaddr = Util.CalAddress.mGetConverterAddressPos(395);
			// Word 395 supplies two more contact types, relay at bit 0x01 and flow monitoring at
			// 0x02, both from the byte at position + 1.
			UpdateTextBlock(txtCPRP, (data[ioaddr + 1] & 0x01) > 0 ? "N.C" : "N.O");
			// CP 유량감시
			UpdateTextBlock(txtCPWF, (data[ioaddr + 1] & 0x02) > 0 ? "N.C" : "N.O");
			
			// Word 398
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 398);

			// Words 398 to 412 are alarm delay settings, zero showing "unused" and any other value
			// seconds. Word 407 is handled after 411 here; each word is read independently, so the
			// order of these blocks has no effect on the result.
			if (u16 == (UInt16)0)
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupWarnAirblow, strtmp);
			// Word 399
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 399);
			if (u16 == (UInt16)0)
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupWarnComp, strtmp);
			// Word 400
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 400);
			if (u16 == (UInt16)0)
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupWarnLPInput, strtmp);
			// Word 401
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 401);
			if (u16 == (UInt16)0)
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupWarnHPInput, strtmp);
			// Word 402
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 402);
			if (u16 == (UInt16)0)
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupWarnINT, strtmp);
			// Word 403
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 403);
			if (u16 == (UInt16)0)
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupWarnOilFlow, strtmp);
			// Word 404
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 404);
			if (u16 == (UInt16)0)
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupWarnOilLevel, strtmp);
			// Word 405
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 405);
			if (u16 == (UInt16)0)
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupWarnOilDP, strtmp);
			// Word 406
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 406);
			if (u16 == (UInt16)0)
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupWarnOilFan, strtmp);

			// Word 408 
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 408);
			if (u16 == (UInt16)0)
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupWarnCondensorFan1, strtmp);
			// Word 409
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 409);
			if (u16 == (UInt16)0)
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupWarnCondensorFan2, strtmp);
			// Word 410
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 410);
			if (u16 == (UInt16)0)
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupWarnCondensorFan3, strtmp);
			// Word 411
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 411);
			if (u16 == (UInt16)0)
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupWarnCondensorFan4, strtmp);
			// Word 407
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 407);
			if (u16 == (UInt16)0)
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupWarnReverse, strtmp);
			// Word 412
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 412);
			if (u16 == (UInt16)0)
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupWarnWaterFlow, strtmp);
			// Word 414
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 414);
			// Word 414 is a count rather than seconds and is suffixed with the "count" resource
			// text.
			if (u16 == (UInt16)0)
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0}{1}", u16, Res2Str("count"));
			UpdateTextBlock(txtSetupWarnLPUnstable, strtmp);
			// Word 415
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 415);
			// Word 415 is signed tenths of bar with zero meaning unused, so 5 shows 0.5bar.
			if (i16 == 0)
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txtSetupWarnDP, strtmp);
			// Word 416
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 416);
			// Word 416 has no unused case; zero prints as 0 followed by the seconds text.
			strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupWarnDPDelay, strtmp);
			// Word 417
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 417);
			// For words 417 and 418 the raw value -451 is the marker for "unused" instead of zero,
			// so zero here prints as 0.0℃; any other value is tenths of ℃, for example -450 shows
			// -45.0℃.
			if (i16 == (Int16)(-451))
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txtSetupWarnHighTemp, strtmp);
			// Word 418
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 418);
			if (i16 == (Int16)(-451))
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txtSetupWarnLowTemp, strtmp);

			// 441

			d[0] = data[442];
			// These four blocks build a 16-bit value by hand from raw byte indices (441 and 442
			// here) instead of through the helper: data[442] goes into d[0] and data[441] into
			// d[1]. On a little-endian machine BitConverter.ToUInt16 takes d[0] as the low byte,
			// so bytes 0x00 at 441 and 0x05 at 442 give 0x0005.
			d[1] = data[441];
			u16 = BitConverter.ToUInt16(d, 0);

			// Bits 0x01 to 0x80 of the assembled value map to eight sensor enable labels, each
			// "used" when set and "unused" when clear; the high byte, taken from data[441], is not
			// tested by any mask.
			if ((u16 & 0x01) > 0)
				strtmp = Res2Str("used");
			else
				strtmp = Res2Str("unused");
			UpdateTextBlock(txtSetupLowPS, strtmp);
			if ((u16 & 0x02) > 0)
				strtmp = Res2Str("used");
			else
				strtmp = Res2Str("unused");
			UpdateTextBlock(txtSetupHighPS, strtmp);
			if ((u16 & 0x04) > 0)
				strtmp = Res2Str("used");
			else
				strtmp = Res2Str("unused");
			UpdateTextBlock(txtSetupHydPS, strtmp);
			if ((u16 & 0x08) > 0)
				strtmp = Res2Str("used");
			else
				strtmp = Res2Str("unused");
			UpdateTextBlock(txtSetupDisPS, strtmp);
			if ((u16 & 0x10) > 0)
				strtmp = Res2Str("used");
			else
				strtmp = Res2Str("unused");
			UpdateTextBlock(txtSetupControlPS, strtmp);
			if ((u16 & 0x20) > 0)
				strtmp = Res2Str("used");
			else
				strtmp = Res2Str("unused");
			UpdateTextBlock(txtSetupOilPS, strtmp);
			if ((u16 & 0x40) > 0)
				strtmp = Res2Str("used");
			else
				strtmp = Res2Str("unused"); 
			UpdateTextBlock(txtSetupInhalationPS, strtmp);
			if ((u16 & 0x80) > 0)
				strtmp = Res2Str("used");
			else
				strtmp = Res2Str("unused");
			UpdateTextBlock(txtSetupCurPS, strtmp);

			// 443

			d[0] = data[444];
			// Unit 2 repeats the pattern with raw bytes 443 and 444, 443 as the high byte; units 3
			// and 4 use 445/446 and 447/448, so unit n reads bytes 441 + 2(n - 1) and the one
			// after it.
			d[1] = data[443];
			u16 = BitConverter.ToUInt16(d, 0);

			if ((u16 & 0x01) > 0)
				strtmp = Res2Str("used");
			else
				strtmp = Res2Str("unused");
			UpdateTextBlock(txtSetupLowPS2, strtmp);
			if ((u16 & 0x02) > 0)
				strtmp = Res2Str("used");
			else
				strtmp = Res2Str("unused");
			UpdateTextBlock(txtSetupHighPS2, strtmp);
			if ((u16 & 0x04) > 0)
				strtmp = Res2Str("used");
			else
				strtmp = Res2Str("unused");
			UpdateTextBlock(txtSetupHydPS2, strtmp);
			if ((u16 & 0x08) > 0)
				strtmp = Res2Str("used");
			else
				strtmp = Res2Str("unused");
			UpdateTextBlock(txtSetupDisPS2, strtmp);
			if ((u16 & 0x10) > 0)
				strtmp = Res2Str("used");
			else
				strtmp = Res2Str("unused");
			UpdateTextBlock(txtSetupControlPS2, strtmp);
			if ((u16 & 0x20) > 0)
				strtmp = Res2Str("used");
			else
				strtmp = Res2Str("unused");
			UpdateTextBlock(txtSetupOilPS2, strtmp);
			if ((u16 & 0x40) > 0)
				strtmp = Res2Str("used");
			else
				strtmp = Res2Str("unused");
			UpdateTextBlock(txtSetupInhalationPS2, strtmp);
			if ((u16 & 0x80) > 0)
				strtmp = Res2Str("used");
			else
				strtmp = Res2Str("unused");
			UpdateTextBlock(txtSetupCurPS2, strtmp);

			// 445

			d[0] = data[446];
			d[1] = data[445];
			u16 = BitConverter.ToUInt16(d, 0);

			if ((u16 & 0x01) > 0)
				strtmp = Res2Str("used");
			else
				strtmp = Res2Str("unused");
			UpdateTextBlock(txtSetupLowPS3, strtmp);
			if ((u16 & 0x02) > 0)
				strtmp = Res2Str("used");
			else
				strtmp = Res2Str("unused");
			UpdateTextBlock(txtSetupHighPS3, strtmp);
			if ((u16 & 0x04) > 0)
				strtmp = Res2Str("used");
			else
				strtmp = Res2Str("unused");
			UpdateTextBlock(txtSetupHydPS3, strtmp);
			if ((u16 & 0x08) > 0)
				strtmp = Res2Str("used");
			else
				strtmp = Res2Str("unused");
			UpdateTextBlock(txtSetupDisPS3, strtmp);
			if ((u16 & 0x10) > 0)
				strtmp = Res2Str("used");
			else
				strtmp = Res2Str("unused");
			UpdateTextBlock(txtSetupControlPS3, strtmp);
			if ((u16 & 0x20) > 0)
				strtmp = Res2Str("used");
			else
				strtmp = Res2Str("unused");
			UpdateTextBlock(txtSetupOilPS3, strtmp);
			if ((u16 & 0x40) > 0)
				strtmp = Res2Str("used");
			else
				strtmp = Res2Str("unused");
			UpdateTextBlock(txtSetupInhalationPS3, strtmp);
			if ((u16 & 0x80) > 0)
				strtmp = Res2Str("used");
			else
				strtmp = Res2Str("unused");
			UpdateTextBlock(txtSetupCurPS3, strtmp);

			// 447

			d[0] = data[448];
			d[1] = data[447];
			u16 = BitConverter.ToUInt16(d, 0);

			if ((u16 & 0x01) > 0)
				strtmp = Res2Str("used");
			else
				strtmp = Res2Str("unused");
			UpdateTextBlock(txtSetupLowPS4, strtmp);
			if ((u16 & 0x02) > 0)
				strtmp = Res2Str("used");
			else
				strtmp = Res2Str("unused");
			UpdateTextBlock(txtSetupHighPS4, strtmp);
			if ((u16 & 0x04) > 0)
				strtmp = Res2Str("used");
			else
				strtmp = Res2Str("unused");
			UpdateTextBlock(txtSetupHydPS4, strtmp);
			if ((u16 & 0x08) > 0)
				strtmp = Res2Str("used");
			else
				strtmp = Res2Str("unused");
			UpdateTextBlock(txtSetupDisPS4, strtmp);
			if ((u16 & 0x10) > 0)
				strtmp = Res2Str("used");
			else
				strtmp = Res2Str("unused");
			UpdateTextBlock(txtSetupControlPS4, strtmp);
			if ((u16 & 0x20) > 0)
				strtmp = Res2Str("used");
			else
				strtmp = Res2Str("unused");
			UpdateTextBlock(txtSetupOilPS4, strtmp);
			if ((u16 & 0x40) > 0)
				strtmp = Res2Str("used");
			else
				strtmp = Res2Str("unused");
			UpdateTextBlock(txtSetupInhalationPS4, strtmp);
			if ((u16 & 0x80) > 0)
				strtmp = Res2Str("used");
			else
				strtmp = Res2Str("unused");
			UpdateTextBlock(txtSetupCurPS4, strtmp);



			//  당해 캐리브레이션값

			// 1교체기 1대 1열
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 423);
			// Calibration values follow the live analog input layout: eight words per unit
			// starting at 423, so unit n channel k is 423 + 8(n - 1) + (k - 1); unit 3 channel 1
			// is 439. Channels 1 to 3 are tenths of bar, 4 to 7 tenths of ℃ and 8 whole amperes,
			// matching words 243 to 274.
			strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt1UnitA1Cal, strtmp);
			// 1교체기 1대 2열
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 424);
			strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt1UnitA2Cal, strtmp);
			// 1교체기 1대 3열
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 425);
			strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt1UnitA3Cal, strtmp);
			// 1교체기 1대 4열
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 426);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txt1UnitA4Cal, strtmp);
			// 1교체기 1대 5열
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 427);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txt1UnitA5Cal, strtmp);
			// 1교체기 1대 6열
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 428);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txt1UnitA6Cal, strtmp);
			// 1교체기 1대 7열
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 429);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txt1UnitA7Cal, strtmp);
			// 1교체기 1대 8열
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 430);
			// Channel 8 is whole amperes and is not scaled, so 42 prints 42A.
			strtmp = string.Format("{0}A", i16);
			UpdateTextBlock(txt1UnitA8Cal, strtmp);

			// 2교체기 2대 1열
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 431);
			// Unit 2's calibration block starts at 431 = 423 + 8, with the same channel order and
			// units.
			strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt2UnitA1Cal, strtmp);
			// 2교체기 2대 2열
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 432);
			strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt2UnitA2Cal, strtmp);
			// 2교체기 2대 3열
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 433);
			strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt2UnitA3Cal, strtmp);
			// 2교체기 2대 4열
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 434);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txt2UnitA4Cal, strtmp);
			// 2교체기 2대 5열
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 435);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txt2UnitA5Cal, strtmp);
			// 2교체기 2대 6열
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 436);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txt2UnitA6Cal, strtmp);
			// 2교체기 2대 7열
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 437);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txt2UnitA7Cal, strtmp);
			// 2교체기 2대 8열
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 438);
			strtmp = string.Format("{0}A", i16);
			UpdateTextBlock(txt2UnitA8Cal, strtmp);

			// 3교체기 3대 1열
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 439);
			strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt3UnitA1Cal, strtmp);
			// 3교체기 3대 2열
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 440);
			strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt3UnitA2Cal, strtmp);
			// 3교체기 3대 3열
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 441);
			strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt3UnitA3Cal, strtmp);
			// 3교체기 3대 4열
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 442);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txt3UnitA4Cal, strtmp);
			// 3교체기 3대 5열
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 443);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txt3UnitA5Cal, strtmp);
			// 3교체기 3대 6열
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 444);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txt3UnitA6Cal, strtmp);
			// 3교체기 3대 7열
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 445);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txt3UnitA7Cal, strtmp);
			// 3교체기 3대 8열
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 446);
			strtmp = string.Format("{0}A", i16);
			UpdateTextBlock(txt3UnitA8Cal, strtmp);

			// 4교체기 4대 1열
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 447);
			strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt4UnitA1Cal, strtmp);
			// 4교체기 4대 2열
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 448);
			strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt4UnitA2Cal, strtmp);
			// 4교체기 4대 3열
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 449);
			strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txt4UnitA3Cal, strtmp);
			// 4교체기 4대 4열
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 450);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txt4UnitA4Cal, strtmp);
			// 4교체기 4대 5열
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 451);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txt4UnitA5Cal, strtmp);
			// 4교체기 4대 6열
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 452);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txt4UnitA6Cal, strtmp);
			// 4교체기 4대 7열
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 453);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txt4UnitA7Cal, strtmp);
			// 4교체기 4대 8열
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 454);
			strtmp = string.Format("{0}A", i16);
			UpdateTextBlock(txt4UnitA8Cal, strtmp);

			// Word 457
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 457);
			// Words 457 and 459 use the same -451 marker for "unused" as words 417 and 418; their
			// deviation words 458 and 460 have no unused case.
			if (i16 == -451)
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txtSetupOilFanTemp, strtmp);
			// Word 458
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 458);
			// Word 458 has no marker, so a raw 0 prints 0.0℃.
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txtSetupOilFanTempDev, strtmp);
			// Word 459
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 459);
			if (i16 == -451)
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txtSetupOBCTTemp, strtmp);
			// Word 460
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 460);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txtSetupOBCTTempDev, strtmp);


			// Word 463
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 463);
			// Words 463 to 468 and 470, 476, 482 are unsigned hour counters shown unscaled. The
			// per-unit compressor hours sit six words apart (464, 470, 476, 482), so unit 3's is
			// 464 + 12 = 476.
			strtmp = string.Format("{0}{1}", u16, Res2Str("hours"));
			UpdateTextBlock(txtAccumTimeAirblow, strtmp);
			// Word 464
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 464);
			strtmp = string.Format("{0}{1}", u16, Res2Str("hours"));
			UpdateTextBlock(txtAccumTimeComp, strtmp);
			// Word 465
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 465);
			strtmp = string.Format("{0}{1}", u16, Res2Str("hours"));
			UpdateTextBlock(txtAccumTimeCondensorFan1, strtmp);
			// Word 466
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 466);
			strtmp = string.Format("{0}{1}", u16, Res2Str("hours"));
			UpdateTextBlock(txtAccumTimeCondensorFan2, strtmp);
			// Word 467
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 467);
			strtmp = string.Format("{0}{1}", u16, Res2Str("hours"));
			UpdateTextBlock(txtAccumTimeCondensorFan3, strtmp);
			// Word 468
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 468);
			strtmp = string.Format("{0}{1}", u16, Res2Str("hours"));
			UpdateTextBlock(txtAccumTimeCondensorFan4, strtmp);
			// Word 470
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 470);
			// Word 470 = 464 + 6 is unit 2's compressor hour counter.
			strtmp = string.Format("{0}{1}", u16, Res2Str("hours"));
			UpdateTextBlock(txtAccumTimeComp2, strtmp);
			// Word 476
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 476);
			strtmp = string.Format("{0}{1}", u16, Res2Str("hours"));
			UpdateTextBlock(txtAccumTimeComp3, strtmp);
			// Word 482
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 482);
			strtmp = string.Format("{0}{1}", u16, Res2Str("hours"));
			UpdateTextBlock(txtAccumTimeComp4, strtmp);


			// Word 487
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 487);

			// Words 487 to 494 select the source for each unit's two analog outputs, two words per
			// unit in unit order, unit n at 487 + 2(n - 1) and the next word: 0 the
			// "control_temper" text, 1 "LP", 2 "HP", anything else "unknown".
			if (u16 == (UInt16)0)
				strtmp = Res2Str("control_temper");
			else if (u16 == (UInt16)1)
				strtmp = "LP";
			else if (u16 == (UInt16)2)
				strtmp = "HP";
			else
				strtmp = "unknown";
			UpdateTextBlock(txtSetupAO1, strtmp);

			// Word 488
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 488);

			if (u16 == (UInt16)0)
				strtmp = Res2Str("control_temper");
			else if (u16 == (UInt16)1)
				strtmp = "LP";
			else if (u16 == (UInt16)2)
				strtmp = "HP";
			else
				strtmp = "unknown";
			UpdateTextBlock(txtSetupAO2, strtmp);

			// Word 489
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 489);

			if (u16 == (UInt16)0)
				strtmp = Res2Str("control_temper");
			else if (u16 == (UInt16)1)
				strtmp = "LP";
			else if (u16 == (UInt16)2)
				strtmp = "HP";
			else
				strtmp = "unknown";
			UpdateTextBlock(txtSetup2AO1, strtmp);

			// Word 490
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 490);

			if (u16 == (UInt16)0)
				strtmp = Res2Str("control_temper");
			else if (u16 == (UInt16)1)
				strtmp = "LP";
			else if (u16 == (UInt16)2)
				strtmp = "HP";
			else
				strtmp = "unknown";
			UpdateTextBlock(txtSetup2AO2, strtmp);

			// Word 491
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 491);

			if (u16 == (UInt16)0)
				strtmp = Res2Str("control_temper");
			else if (u16 == (UInt16)1)
				strtmp = "LP";
			else if (u16 == (UInt16)2)
				strtmp = "HP";
			else
				strtmp = "unknown";
			UpdateTextBlock(txtSetup3AO1, strtmp);

			// Word 492
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 492);

			if (u16 == (UInt16)0)
				strtmp = Res2Str("control_temper");
			else if (u16 == (UInt16)1)
				strtmp = "LP";
			else if (u16 == (UInt16)2)
				strtmp = "HP";
			else
				strtmp = "unknown";
			UpdateTextBlock(txtSetup3AO2, strtmp);
			// Word 493
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 493);

			if (u16 == (UInt16)0)
				strtmp = Res2Str("control_temper");
			else if (u16 == (UInt16)1)
				strtmp = "LP";
			else if (u16 == (UInt16)2)
				strtmp = "HP";
			else
				strtmp = "unknown";
			UpdateTextBlock(txtSetup4AO1, strtmp);
			// Word 494
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 494);

			if (u16 == (UInt16)0)
				strtmp = Res2Str("control_temper");
			else if (u16 == (UInt16)1)
				strtmp = "LP";
			else if (u16 == (UInt16)2)
				strtmp = "HP";
			else
				strtmp = "unknown";
			UpdateTextBlock(txtSetup4AO2, strtmp);

			// Word 495

			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 495);
			// Words 495 to 502 are the matching analog output calibration percentages in the same
			// two-per-unit order, read unsigned and shown without scaling.
			UpdateTextBlock(txtSetupAO1Cal, string.Format("{0}%", u16));

			// Word 496

			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 496);
			UpdateTextBlock(txtSetupAO2Cal, string.Format("{0}%", u16));

			// 2호기
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 497);
			UpdateTextBlock(txtSetupAO1Cal2, string.Format("{0}%", u16));
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 498);
			UpdateTextBlock(txtSetupAO2Cal2, string.Format("{0}%", u16));

			// 3호기
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 499);
			UpdateTextBlock(txtSetupAO1Cal3, string.Format("{0}%", u16));
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 500);
			UpdateTextBlock(txtSetupAO2Cal3, string.Format("{0}%", u16));

			// 4호기
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 501);
			UpdateTextBlock(txtSetupAO1Cal4, string.Format("{0}%", u16));
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 502);
			UpdateTextBlock(txtSetupAO2Cal4, string.Format("{0}%", u16));

			// WORD 503
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 503);
			// Word 503 is a binary choice: zero shows the "water_flow" text and every nonzero
			// value the "supercooling" text.
			if (u16 == (UInt16)0)
				strtmp = Res2Str("water_flow");
			else
				strtmp = Res2Str("supercooling");
			UpdateTextBlock(txtSetupDI18, strtmp);

			// Word 505
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 505);
			// Limits 505 to 508 are two tenths-of-℃ values followed by two tenths-of-bar values;
			// 509 and 510 after them are whole amperes.
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txtSetupTempUpperLimit, strtmp);
			// WORD 506
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 506);
			strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txtSetupTempLowerLimit, strtmp);

			// WORD (LP) 507
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 507);
			strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txtSetupPressureLowerLimit, strtmp);

			// WORD (HP) 508
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 508);
			strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txtSetupPressureUpperLimit, strtmp);

			// WORD 509
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 509);
			strtmp = string.Format("{0}A", i16);
			UpdateTextBlock(txtSetupLowerCur, strtmp);

			// WORD 510
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 510);
			strtmp = string.Format("{0}A", i16);
			UpdateTextBlock(txtSetupUpwerCur, strtmp);

			// WORD 511
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 511);
			// For words 511 and 517 the "unused" marker is -11, so -11 shows "unused" while -10
			// shows -1.0bar and 0 shows 0.0bar.
			if (i16 == -11)
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txtSetupWarnHP, strtmp);

			// WORD 513
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 513);
			// Word 513 selects the label for DI8: zero shows "OFS", any other value "MPV".
			if (u16 == (UInt16)0)
				strtmp = "OFS";
			else
				strtmp = "MPV";
			UpdateTextBlock(txtSetupDI8, strtmp);

			// WORD 514
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 514);
			// Words 514 and 515 treat zero as "unused", unlike the -451 marker used for the
			// temperature alarms 417 and 418.
			if (i16 == (Int16)0)
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txtSetupWarnOilHighTemper, strtmp);

			// WORD 515
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 515);
			if (i16 == (Int16)0)
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0:F1}℃", i16 * 0.1);
			UpdateTextBlock(txtSetupWarnOilHighTemperDev, strtmp);


			// WORD 517

			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 517);
			// Word 517 uses the same -11 marker as word 511.
			if (i16 == -11)
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txtSetupWarnLP, strtmp);

			// WORD 518
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 518);
			// Word 518 is a seconds count with no unused case, while word 519 after it is tenths
			// of bar with zero as "unused".
			strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupWarnLPtime, strtmp);
			// WORD 519
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 519);
			if (i16 == 0)
				strtmp = Res2Str("unused");
			else
				strtmp = string.Format("{0:F1}bar", i16 * 0.1);
			UpdateTextBlock(txtSetupWarnLPDev, strtmp);

			// word 520
			// 1번유닛visible
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 520);
			// Word 520 is a bit mask for the extra unit panels: bit 0x01 drives the suffix-1 group
			// and the txtUNIT2 label, 0x02 the suffix-2 group and txtUNIT3, 0x04 the suffix-3
			// group and txtUNIT4. For example 0x05 passes true for the first and third groups and
			// false for the second. No other bit is read.
			if ((u16 & 0x01) == 0x00)
			{
				// A clear bit empties the label and passes false to both ShowUI and
				// ShowSensorRowDefinition for that group; a set bit shows the "used" text and
				// passes true.
				strtmp = "";
				ShowUI(rdoff1, rdoffC1, rdoffD1, rdoffJ1, false);
				// ShowSensorRowDefinition receives eleven row definitions plus txtStep2, so the
				// step label filled from word 321 is switched together with these rows.
				ShowSensorRowDefinition(rdfrowA1, rdfrowB1, rdfrowC1, rdfrowD1, rdfrowF1, rdfrowG1, rdfrowH1, rdfrowJ1, rdfrowK1, rdfrowL1, rdfrowN1, txtStep2, false);
			}
			else
			{
				strtmp = Res2Str("used");
				ShowUI(rdoff1, rdoffC1, rdoffD1, rdoffJ1, true);
				ShowSensorRowDefinition(rdfrowA1, rdfrowB1, rdfrowC1, rdfrowD1, rdfrowF1, rdfrowG1, rdfrowH1, rdfrowJ1, rdfrowK1, rdfrowL1, rdfrowN1, txtStep2, true);
			}
			UpdateTextBlock(txtUNIT2, strtmp);
			// 2번유닛visible

			if ((u16 & 0x02) == 0x00)
			{
				strtmp = "";
				ShowUI(rdoff2, rdoffC2, rdoffD2, rdoffJ2, false);
				ShowSensorRowDefinition(rdfrowA2, rdfrowB2, rdfrowC2, rdfrowD2, rdfrowF2, rdfrowG2, rdfrowH2, rdfrowJ2, rdfrowK2, rdfrowL2, rdfrowN2, txtStep3, false);
			}
			else
			{
				strtmp = Res2Str("used");
				ShowUI(rdoff2, rdoffC2, rdoffD2, rdoffJ2, true);
				ShowSensorRowDefinition(rdfrowA2, rdfrowB2, rdfrowC2, rdfrowD2, rdfrowF2, rdfrowG2, rdfrowH2, rdfrowJ2, rdfrowK2, rdfrowL2, rdfrowN2, txtStep3, true);
			}
			UpdateTextBlock(txtUNIT3, strtmp);
			// 3번유닛visible
			if ((u16 & 0x04) == 0x00)
			{
				strtmp = "";
				ShowUI(rdoff3, rdoffC3, rdoffD3, rdoffJ3, false);
				ShowSensorRowDefinition(rdfrowA3, rdfrowB3, rdfrowC3, rdfrowD3, rdfrowF3, rdfrowG3, rdfrowH3, rdfrowJ3, rdfrowK3, rdfrowL3, rdfrowN3, txtStep4, false);
			}
			else
			{
				strtmp = Res2Str("used");
				ShowUI(rdoff3, rdoffC3, rdoffD3, rdoffJ3, true);
				ShowSensorRowDefinition(rdfrowA3, rdfrowB3, rdfrowC3, rdfrowD3, rdfrowF3, rdfrowG3, rdfrowH3, rdfrowJ3, rdfrowK3, rdfrowL3, rdfrowN3, txtStep4, true);
			}
			UpdateTextBlock(txtUNIT4, strtmp);

			// WORD 521
			u16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 521);
			// Word 521, read through the IgnoreHighBit helper, has two texts: 0 sequential
			// operation and 1 integral shift.
			if (u16 == (UInt16)0)
				strtmp = Res2Str("sequential_operation");
			else if (u16 == (UInt16)1)
				strtmp = Res2Str("integral_shift");
			UpdateTextBlock(txtSetupUNITshift, strtmp);
			// WORD 522
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 522);
			// Word 522 is an unsigned seconds count with no unused case.
			strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupUNITdelay, strtmp);
			// WORD 523
			u16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 523);
			// Word 523 chooses between two fixed Korean labels, basic for 0 and engineer for 1;
			// both are literals, not resource keys.
			if (u16 == (UInt16)0)
				strtmp = "기본";
			else if (u16 == (UInt16)1)
				strtmp = "엔지니어";
			UpdateTextBlock(txtSetupdatamode, strtmp);

			// WORD 524
			u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 524);
			// Word 524 is shown as an unsigned number followed by the seconds text.
			strtmp = string.Format("{0}{1}", u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupErrorcount, strtmp);
			// WORD 525
			u16 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 525);
			// Word 525 picks the sensor display mode: 0 shows the fixed Korean label for
			// individual display, 1 shows "UNIT1".
			if (u16 == (UInt16)0)
				strtmp = "개별 표시";
			else if (u16 == (UInt16)1)
				strtmp = "UNIT1";
			UpdateTextBlock(txtSensorDisplay, strtmp);
			// WORD 526
			i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 526);
			// Word 526 is read signed and picks one of two fixed Korean labels for alarm sensing,
			// always for 0 and during control for 1.
			if (i16 == 0)
				strtmp = "상시";
			else if (i16 == 1)
				strtmp = "제어 시";
			UpdateTextBlock(txtAlarmsensing, strtmp);

		}

	}
}
