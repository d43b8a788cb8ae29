/*
 * Turns one controller model's raw register data into run state, alarm lists, list-panel values,
 * trend summaries, an Excel block and a printed page. GetPollingData builds two read requests
 * (function 0x03, each with a CRC). CheckRecvData puts the two replies together in the
 * controller's buffer, and only the second reply completes a cycle. TrendDataLogging adds each
 * sample to per-channel min/max/sum slots on the controller. SummaryTrendData turns those slots
 * into trend items and then clears them, so sampling must come before summarising. The nine trend
 * addresses, in one fixed column order, are repeated in the trend list, the Excel template, the
 * sheet layout and the print layout, so a change to a channel must be made in every one of them.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Holds no per-controller state of its own. Everything it reads or updates lives on the
    /// Common.Controller argument, so one shared instance can serve every controller of this model.
    /// </summary>
    public class PT_WDDDC470LorvaTecV130 : BaseProcessProtocolData, IProcessProtocolData
	{
        /// <summary>
        /// Marked volatile so that a thread which skips the lock still sees a fully built instance.
        /// </summary>
        private static volatile PT_WDDDC470LorvaTecV130 _instance = null;
        private static object syncRoot = new Object();

		/// <summary>
		/// Uses double-checked locking. The outer null test avoids taking the lock once the
		/// instance exists. The inner test stops two threads that both passed the outer test from
		/// each building an instance.
		/// </summary>
		public static PT_WDDDC470LorvaTecV130 Instance()
		{
			if (_instance == null)
			{
				lock (syncRoot)
				{
					if (_instance == null)
						_instance = new PT_WDDDC470LorvaTecV130();
				}
			}
			return _instance;
		}

		/// <summary>
		/// Builds the log text for a setting write, chosen by register address. Each group of
		/// addresses decides how the value is shown: as a number with its unit, as the word for
		/// unused when a sentinel value is given, or as a fixed mode label.
		/// </summary>
		public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
		{
			string ss = string.Empty;

			switch (address)
			{
				// For these registers, 0 means the feature is off, so 0 is shown as unused instead
				// of "0" plus the unit.
				case 0xf8:		// 248
				case 0xf9:		// 249
				case 0xfA:		// 250
				case 0xfB:		// 251
				case 0xfC:		// 252
				case 0xff:		// 255
				case 0x100:		// 256
				case 0x11b:		// 283
				case 0x11c:		// 284
				case 0x11e:		// 286
				case 0x125:		// 293
				case 0x126:		// 294
					if (value == 0)
						ss = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						ss = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				case 0x12d:		// 301
				case 0x12e:		// 302
					// The sentinel is compared with exact double equality. A value of -20.1 shows
					// as unused, while -20.0 or any value off by rounding is printed as a number,
					// so the caller must pass the value exactly as decoded.
					if (value == -20.1)
						ss = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						ss = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				case 0x12f:		// 303
				case 0x130:		// 304
					// This pair uses -0.1 as its unused sentinel, compared exactly in the same way
					// as the -20.1 pair above.
					if (value == -0.1)
						ss = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						ss = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				case 0xFD:		// 253
				case 0xFE:		// 254
				case 0x138:		// 312
				case 0x139:		// 313
				case 0x13a:		// 314
				case 0x13b:		// 315
				case 0x13c:		// 316
				case 0x13d:		// 317
				case 0x13e:		// 318
				case 0x13f:		// 319
				case 0x148:		// 328
				case 0x149:		// 329
				case 0x14a:		// 330
				case 0x14b:		// 331
				case 0x14c:		// 332
				case 0x14d:		// 333
				case 0x14e:		// 334
				case 0x14f:		// 335
				case 0x15a:		// 346
				case 0x15b:		// 347
				case 0x15c:		// 348
				case 0x15d:		// 349
				case 0x15e:		// 350
				case 0x15f:		// 351
				case 0x160:		// 352
				case 0x161:		// 353
				case 0x162:		// 354
				case 0x163:		// 355
				case 0x164:		// 356
				case 0x165:		// 357
				case 0x166:		// 358
				case 0x167:		// 359
				case 0x169:		// 361
				case 0x16a:		// 362
				case 0x16c:		// 364
				case 0x16d:		// 365
				case 0x16f:		// 367
				case 0x172:		// 370
				case 0x173:		// 371
				case 0x174:		// 372
				case 0x175:		// 373
				case 0x176:		// 374
				case 0x177:		// 375
				case 0x17E:		// 382
				case 0x17F:		// 383
				case 0x180:		// 384
				case 0x181:		// 385
				case 0x182:		// 386
				case 0x183:		// 387
				case 0x184:		// 388
				case 0x185:		// 389
				case 0x186:		// 390
				case 0x187:		// 391
				case 0x18C:		// 396
				case 0x190:		// 400
				case 0x191:		// 401
				case 0x192:		// 402
				case 0x193:		// 403
					// These registers have no sentinel, so every value, 0 included, is printed
					// with its unit.
					ss = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				case 0x101:		// 257
				case 0x178:		// 376
					// Only 0 and 1 map to a label, and these labels are fixed strings rather than
					// Res2Str lookups. Any other value falls through and leaves the result empty.
					if (value == 0)
						ss = string.Format("{0} 변경 : 순차운전", itemName);
					else if (value == 1)
						ss = string.Format("{0} 변경 : 적산교번", itemName);
					break;

				case 0x131:		// 305
				case 0x132:		// 306
				case 0x133:		// 307
				case 0x134:		// 308
				case 0x135:		// 309
				case 0x136:		// 310
				case 0x188:		// 392
					// A value of 1 reads as used and 0 as unused. Any other value gives an empty
					// string.
					if (value == 0)
						ss = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else if (value == 1)
						ss = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
					break;

				case 0x140:		// 320
				case 0x141:		// 321
				case 0x142:		// 322
				case 0x143:		// 323
				case 0x144:		// 324
				case 0x145:		// 325
				case 0x146:		// 326
				case 0x147:		// 327
					// Values 0 to 7 each select one of eight fixed labels. A fractional value or
					// one outside 0..7 matches no branch and returns an empty string.
					if (value == 0)
						ss = string.Format("{0} 변경 : BP1", itemName);
					else if (value == 1)
						ss = string.Format("{0} 변경 : BP2", itemName);
					else if (value == 2)
						ss = string.Format("{0} 변경 : 외기댐퍼", itemName);
					else if (value == 3)
						ss = string.Format("{0} 변경 : 흡입1", itemName);
					else if (value == 4)
						ss = string.Format("{0} 변경 : 흡입2", itemName);
					else if (value == 5)
						ss = string.Format("{0} 변경 : 난방1", itemName);
					else if (value == 6)
						ss = string.Format("{0} 변경 : 난방2", itemName);
					else if (value == 7)
						ss = string.Format("{0} 변경 : 냉방비례", itemName);
					break;

				case 0x168:		// 360
				case 0x16b:		// 363
				case 0x16e:		// 366
					// A two-state mode. Only 0 and 1 produce text.
					if (value == 0)
						ss = string.Format("{0} 변경 : 수동", itemName);
					else if (value == 1)
						ss = string.Format("{0} 변경 : 자동", itemName);
					break;
			}

			// An address not listed in any case returns string.Empty. Callers can test for that to
			// skip logging.
			return ss;
		}

		/// <summary>
		/// Fills items with the alarms whose bits are set in bytes 93 to 96 and returns how many
		/// there are. It returns -1 only when items is null. Keys 0 to 24 are fixed per bit, so a
		/// caller can spot a given alarm by its key.
		/// </summary>
		public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
		{
			if (items == null)
				return -1;

			items.Clear();

            // The low byte of each big-endian pair is read first. Byte 94 gives keys 0 to 7, its
            // high byte 93 gives keys 8 to 10, then byte 96 gives keys 11 to 18 and byte 95 gives
            // keys 19 to 24. For example, data[94] = 0x11 yields keys 0 and 4.
            UInt16 addr = 94;    // 비트로 표기되는 경보는 addr 94부터 시작한다.
            {
				if ((data[addr] & 0x01) > 0)
					items.Add(0, "FAN 점검");
				if ((data[addr] & 0x02) > 0)
					items.Add(1, "COMP1 점검");
				if ((data[addr] & 0x04) > 0)
					items.Add(2, "COMP2 점검");
				if ((data[addr] & 0x08) > 0)
					items.Add(3, Res2Str("heating_alarm"));
				if ((data[addr] & 0x10) > 0)
					items.Add(4, "온도센서 이상");
				if ((data[addr] & 0x20) > 0)
					items.Add(5, "습도센서 이상");
				if ((data[addr] & 0x40) > 0)
					items.Add(6, "LP1센서 점검");
				if ((data[addr] & 0x80) > 0)
					items.Add(7, "LP2센서 점검");

				// Only bits 0 to 2 of byte 93 are decoded here. Its other bits are not turned into
				// items.
				addr = 93;
				if ((data[addr] & 0x01) > 0)
					items.Add(8, "HP1센서 점검");
				if ((data[addr] & 0x02) > 0)
					items.Add(9, "HP2센서 점검");
				if ((data[addr] & 0x04) > 0)
					items.Add(10, "코일센서 점검");

				// The second word follows the same low-byte-first order: byte 96 holds keys 11 to
				// 18.
				addr = 96;
				if ((data[addr] & 0x01) > 0)
					items.Add(11, "저온경보");
				if ((data[addr] & 0x02) > 0)
					items.Add(12, "고온경보");
				if ((data[addr] & 0x04) > 0)
					items.Add(13, "저습경보");
				if ((data[addr] & 0x08) > 0)
					items.Add(14, "고습경보");
				if ((data[addr] & 0x10) > 0)
					items.Add(15, "흡입온도센서경보");
				if ((data[addr] & 0x20) > 0)
					items.Add(16, "흡입습도센서경보");
				if ((data[addr] & 0x40) > 0)
					items.Add(17, "배기온도센서경보");
				if ((data[addr] & 0x80) > 0)
					items.Add(18, "배기습도센서경보");

				// Only bits 0 to 5 of byte 95 are decoded, giving keys 19 to 24.
				addr = 95;
				if ((data[addr] & 0x01) > 0)
					items.Add(19, "믹스온도센서경보");
				if ((data[addr] & 0x02) > 0)
					items.Add(20, "믹스습도센서경보");
				if ((data[addr] & 0x04) > 0)
					items.Add(21, "LP1저압경보");
				if ((data[addr] & 0x08) > 0)
					items.Add(22, "LP2저압경보");
				if ((data[addr] & 0x10) > 0)
					items.Add(23, "HP1고압경보");
				if ((data[addr] & 0x20) > 0)
					items.Add(24, "HP2고압경보");
			}

			// Because items was cleared on entry, this count covers only the current data array.
			return items.Count();
		}

		/// <summary>
		/// The run state is bit 0 of byte 92 alone. The other bits of that byte do not affect the
		/// result.
		/// </summary>
		public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
		{
			// Run/Stop
            if ((data[92] & 0x01) > 0)
            {
                return true;
            }

            return false;
		}

		public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
		{
            // Tests whole bytes, so a set bit that CheckWarningData does not decode still makes
            // this return true. In that case the alarm list can be empty while the warning flag is
            // set.
            if (data[93] > 0
                 || data[94] > 0
                 || data[95] > 0
                 || data[96] > 0)
            {
                return true;
            }

            return false;
		}

		/// <summary>
		/// Called once per sample. Each of nine slots in loggingDataForStatus keeps max, min, sum
		/// and count for one channel. Slots 0 to 3 always sample. Slots 4 to 8 sample only while
		/// their gating byte in recent_data is nonzero.
		/// </summary>
		public void TrendDataLogging(Common.Controller controller)
		{
			double tempValue;
			int index = 0;

            // 흡입1온도
            index = 0;
			// Raw values are in tenths. A raw 235 becomes 23.5.
			tempValue = controller.recent_data[13] * 0.1;
			// count == 0 marks an empty slot. The first sample sets max, min and sum directly, so
			// earlier leftovers never leak into the new window.
			if (controller.loggingDataForStatus[index].count == 0)
			{
				controller.loggingDataForStatus[index].max = tempValue;
				controller.loggingDataForStatus[index].min = tempValue;
				controller.loggingDataForStatus[index].sum = tempValue;
			}
			else
			{
				if (tempValue > controller.loggingDataForStatus[index].max)     controller.loggingDataForStatus[index].max = tempValue;
				if (tempValue < controller.loggingDataForStatus[index].min)     controller.loggingDataForStatus[index].min = tempValue;

				controller.loggingDataForStatus[index].sum += tempValue;
			}
			// The count is raised after both branches, so after n samples count equals n and sum
			// holds all n values.
			controller.loggingDataForStatus[index].count++;

			// 흡입1습도
			index = 1;
			tempValue = controller.recent_data[14] * 0.1;
			if (controller.loggingDataForStatus[index].count == 0)
			{
				controller.loggingDataForStatus[index].max = tempValue;
				controller.loggingDataForStatus[index].min = tempValue;
				controller.loggingDataForStatus[index].sum = tempValue;
			}
			else
			{
				if (tempValue > controller.loggingDataForStatus[index].max ) controller.loggingDataForStatus[index].max = tempValue;
				if (tempValue < controller.loggingDataForStatus[index].min ) controller.loggingDataForStatus[index].min = tempValue;
				
				controller.loggingDataForStatus[index].sum += tempValue;
			}
			controller.loggingDataForStatus[index].count++;

			// 흡입2온도
			index = 2;
			tempValue = controller.recent_data[37] * 0.1;
			if (controller.loggingDataForStatus[index].count == 0)
			{
				controller.loggingDataForStatus[index].max = tempValue;
				controller.loggingDataForStatus[index].min = tempValue;
				controller.loggingDataForStatus[index].sum = tempValue;
			}
			else
			{
				if (tempValue > controller.loggingDataForStatus[index].max)     controller.loggingDataForStatus[index].max = tempValue;
				if (tempValue < controller.loggingDataForStatus[index].min)     controller.loggingDataForStatus[index].min = tempValue;

				controller.loggingDataForStatus[index].sum += tempValue;
			}
			controller.loggingDataForStatus[index].count++;
			
			// 흡입2습도
			index = 3;
			tempValue = controller.recent_data[38] * 0.1;
			if (controller.loggingDataForStatus[index].count == 0)
			{
				controller.loggingDataForStatus[index].max = tempValue;
				controller.loggingDataForStatus[index].min = tempValue;
				controller.loggingDataForStatus[index].sum = tempValue;
			}
			else
			{
				if (tempValue > controller.loggingDataForStatus[index].max)     controller.loggingDataForStatus[index].max = tempValue;
				if (tempValue < controller.loggingDataForStatus[index].min)     controller.loggingDataForStatus[index].min = tempValue;

				controller.loggingDataForStatus[index].sum += tempValue;
			}
			controller.loggingDataForStatus[index].count++;


            // 덕트온도
            if (controller.recent_data[110] > 0)
            {
                index = 4;
                tempValue = controller.recent_data[39] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = tempValue;
                    controller.loggingDataForStatus[index].min = tempValue;
                    controller.loggingDataForStatus[index].sum = tempValue;
                }
                else
                {
                    if (tempValue > controller.loggingDataForStatus[index].max)     controller.loggingDataForStatus[index].max = tempValue;
                    if (tempValue < controller.loggingDataForStatus[index].min)     controller.loggingDataForStatus[index].min = tempValue;

                    controller.loggingDataForStatus[index].sum += tempValue;
                }
                controller.loggingDataForStatus[index].count++;

                // 덕트습도
                index = 5;
                tempValue = controller.recent_data[40] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = tempValue;
                    controller.loggingDataForStatus[index].min = tempValue;
                    controller.loggingDataForStatus[index].sum = tempValue;
                }
                else
                {
                    if (tempValue > controller.loggingDataForStatus[index].max)     controller.loggingDataForStatus[index].max = tempValue;
                    if (tempValue < controller.loggingDataForStatus[index].min)     controller.loggingDataForStatus[index].min = tempValue;

                    controller.loggingDataForStatus[index].sum += tempValue;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else
            {
                // When the gate is off, only count is reset. SummaryTrendData then skips these
                // slots, and the next enabled sample reseeds max, min and sum.
                controller.loggingDataForStatus[4].count = 0;
                controller.loggingDataForStatus[5].count = 0;
            }
            
            // 믹스온도
			if (controller.recent_data[111] > 0)
            {
                // Slots 6 and 7 are gated by recent_data[111], read from registers 41 and 42.
                index = 6;
                tempValue = controller.recent_data[41] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = tempValue;
                    controller.loggingDataForStatus[index].min = tempValue;
                    controller.loggingDataForStatus[index].sum = tempValue;
                }
                else
                {
                    if (tempValue > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = tempValue;
                    if (tempValue < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = tempValue;

                    controller.loggingDataForStatus[index].sum += tempValue;
                }
                controller.loggingDataForStatus[index].count++;

                // 믹스습도
                index = 7;
                tempValue = controller.recent_data[42] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = tempValue;
                    controller.loggingDataForStatus[index].min = tempValue;
                    controller.loggingDataForStatus[index].sum = tempValue;
                }
                else
                {
                    if (tempValue > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = tempValue;
                    if (tempValue < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = tempValue;

                    controller.loggingDataForStatus[index].sum += tempValue;
                }

                controller.loggingDataForStatus[index].count++;
            }
            else
            {
                controller.loggingDataForStatus[6].count = 0;
                controller.loggingDataForStatus[7].count = 0;
            }

			// 코일온도
			index = 8;
			// Slot 8 is gated by recent_data[192] and samples recent_data[28]. If the gate is off,
			// count is reset as for the other gated pairs.
			if (controller.recent_data[192] > 0) {
                tempValue = controller.recent_data[28] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = tempValue;
                    controller.loggingDataForStatus[index].min = tempValue;
                    controller.loggingDataForStatus[index].sum = tempValue;
                }
                else
                {
                    if (tempValue > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = tempValue;
                    if (tempValue < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = tempValue;

                    controller.loggingDataForStatus[index].sum += tempValue;
                }
                controller.loggingDataForStatus[index].count++;
			}
			else
				controller.loggingDataForStatus[index].count = 0;
		}

		/// <summary>
		/// Turns the accumulated slots into one TrendLogItems record, with one item per slot that
		/// has samples. It then empties the buffer and restarts the logging window. Each trend
		/// address is 200 plus the recent_data index that TrendDataLogging reads for that slot, for
		/// example 0xd5 = 213 for index 13.
		/// </summary>
		public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
		{
			double max = 0, min = 0, avg = 0;

			Common.TrendLogItems log = new Common.TrendLogItems(controller);

			int index = 0;
			// A slot with no samples since the last summary, such as a gated slot switched off,
			// adds no item for this period.
			if (controller.loggingDataForStatus[index].count > 0)
			{
				max = controller.loggingDataForStatus[index].max;
				max = Math.Round(max, 1);

				min = controller.loggingDataForStatus[index].min;
				min = Math.Round(min, 1);

				// The average is sum divided by count, rounded to one decimal. For example,
				// samples 23.4, 23.5 and 23.6 give a sum of 70.5 over 3 samples, so the average is
				// 23.5.
				avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
				avg = Math.Round(avg, 1);

                // Only 0xd5 and 0xee pass a setpoint (recent_data[154] and [155] in tenths) with
                // the flag true. These two channels get both a setting column and a measure column
                // in the Excel and print layouts.
                log.AddTrendItem(0xd5, max, avg, min, controller.recent_data[154] * 0.1, true);
            }

            index = 1;
			if (controller.loggingDataForStatus[index].count > 0)
			{
				max = controller.loggingDataForStatus[index].max;
				max = Math.Round(max, 1);

				min = controller.loggingDataForStatus[index].min;
				min = Math.Round(min, 1);

				avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
				avg = Math.Round(avg, 1);

                // Channels without a setpoint pass 0 and false.
                log.AddTrendItem(0xd6, max, avg, min, 0, false);
            }

            index = 2;
			if (controller.loggingDataForStatus[index].count > 0)
			{
				max = controller.loggingDataForStatus[index].max;
				max = Math.Round(max, 1);

				min = controller.loggingDataForStatus[index].min;
				min = Math.Round(min, 1);

				avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
				avg = Math.Round(avg, 1);

                log.AddTrendItem(0xed, max, avg, min, 0, false);
            }

            index = 3;
			if (controller.loggingDataForStatus[index].count > 0)
			{
				max = controller.loggingDataForStatus[index].max;
				max = Math.Round(max, 1);

				min = controller.loggingDataForStatus[index].min;
				min = Math.Round(min, 1);

				avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
				avg = Math.Round(avg, 1);

                log.AddTrendItem(0xee, max, avg, min, controller.recent_data[155] * 0.1, true);
            }

            index = 4;
			if (controller.loggingDataForStatus[index].count > 0)
			{
				max = controller.loggingDataForStatus[index].max;
				max = Math.Round(max, 1);

				min = controller.loggingDataForStatus[index].min;
				min = Math.Round(min, 1);

				avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
				avg = Math.Round(avg, 1);

                log.AddTrendItem(0xef, max, avg, min, 0, false);
            }

            // EA Humi
            index = 5;
			if (controller.loggingDataForStatus[index].count > 0)
			{
				max = controller.loggingDataForStatus[index].max;
				max = Math.Round(max, 1);

				min = controller.loggingDataForStatus[index].min;
				min = Math.Round(min, 1);

				avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
				avg = Math.Round(avg, 1);

                log.AddTrendItem(0xf0, max, avg, min, 0, false);
            }

            index = 6;
			if (controller.loggingDataForStatus[index].count > 0)
			{
				max = controller.loggingDataForStatus[index].max;
				max = Math.Round(max, 1);

				min = controller.loggingDataForStatus[index].min;
				min = Math.Round(min, 1);

				avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
				avg = Math.Round(avg, 1);

                log.AddTrendItem(0xf1, max, avg, min, 0, false);
            }

            index = 7;
			if (controller.loggingDataForStatus[index].count > 0)
			{
				max = controller.loggingDataForStatus[index].max;
				max = Math.Round(max, 1);

				min = controller.loggingDataForStatus[index].min;
				min = Math.Round(min, 1);

				avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
				avg = Math.Round(avg, 1);

                log.AddTrendItem(0xf2, max, avg, min, 0, false);
            }

            index = 8;
			if (controller.loggingDataForStatus[index].count > 0)
			{
				max = controller.loggingDataForStatus[index].max;
				max = Math.Round(max, 1);

				min = controller.loggingDataForStatus[index].min;
				min = Math.Round(min, 1);

				avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
				avg = Math.Round(avg, 1);

                log.AddTrendItem(0xe4, max, avg, min, 0, false);
            }

            // 데이터 저장이 완료된 후에는 버퍼를 비우고 현재 시간을 저장해 놓는다.
            controller.ClearLoggingBuffer();
			// This runs after every item is built, because ClearLoggingBuffer empties the slots
			// read above. The timestamp then marks the start of the next window.
			controller.first_data_logging_time = DateTime.Now;

			return log;
		}

		/// <summary>
		/// Draws this controller's block on the worksheet starting at column datum, then fills in
		/// its values. On success, datum is moved past the block so the next controller's block
		/// starts just after it. Any exception from layout or data returns false.
		/// </summary>
		public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
		{
			try
			{
				ExcelBaseLayout(worksheet, datum, controller.Name);
				ExcelPrintData(worksheet, datum, log);
				// The block spans 11 columns, datum to datum+10: two each for the 0xd5 and 0xee
				// channels and one for each of the other seven.
				datum += 11;
			}
			catch
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Describes the same nine channels, in the same order as the sheet and print layouts. The
		/// 0xd5 and 0xee entries list two sub-items: the setting value (flag true) and the measured
		/// value (flag false).
		/// </summary>
		public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
		{
			var groupItem = new Common.ExcelDraw.ExcelTrendGroup(controller.Name,
				new Common.ExcelDraw.ExcelTrenditems("흡입1온도", new Common.ExcelDraw.ExcelTrenditem[] {
						new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 0xd5, true),
						new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 0xd5, false)
					}),
				new Common.ExcelDraw.ExcelTrenditems("흡입1습도", 0xd6) { horizontalWidth = 13 },
				new Common.ExcelDraw.ExcelTrenditems("흡입2온도", 0xed) { horizontalWidth = 13 },
				new Common.ExcelDraw.ExcelTrenditems("흡입2습도", new Common.ExcelDraw.ExcelTrenditem[] {
						new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 0xee, true),
						new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 0xee, false)
					}),
				new Common.ExcelDraw.ExcelTrenditems("배기온도", 0xef) { horizontalWidth = 10 },
				new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_humi"), 0xf0) { horizontalWidth = 10 },
				new Common.ExcelDraw.ExcelTrenditems("믹스온도", 0xf1) { horizontalWidth = 10 },
				new Common.ExcelDraw.ExcelTrenditems("믹스습도", 0xf2) { horizontalWidth = 10 },
				new Common.ExcelDraw.ExcelTrenditems("코일온도", 0xe4) { horizontalWidth = 10 }
            );

			return groupItem;
		}

		#region Private Methods

		/// <summary>
		/// Lays out rows 4 to 6 and the column borders for one controller block. Row 4 holds the
		/// controller name, row 5 the channel headers and row 6 the setting and measure
		/// sub-headers. Data rows run from 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
		/// </summary>
		private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
		{
			if (ws == null)
				return;

			int add1 = datum;
			string addr1;

			// Controller ID
			add1 += 10;
			// GetAddress takes (fromRow, fromCol, toRow, toCol). Here that is row 4, columns datum
			// to datum+10, merged for the controller name.
			addr1 = ExcelCellBase.GetAddress(4, datum, 4, add1);
			ws.Cells[addr1].Merge = true;
			SetExcelText(ws, addr1, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

			// AHU
			add1 = datum;
			add1 += 1;
			// The first channel has setting and measure columns, so its header merges columns
			// datum and datum+1 on row 5.
			addr1 = ExcelCellBase.GetAddress(5, datum, 5, add1);
			ws.Cells[addr1].Merge = true;
			SetExcelText(ws, addr1, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "흡입1온도");

			// A single-column channel merges rows 5 and 6 in its one column. That is why it has no
			// sub-header.
			add1 += 1;	addr1 = ExcelCellBase.GetAddress(5, add1, 6, add1);
			ws.Cells[addr1].Merge = true;
			SetExcelText(ws, addr1, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "흡입1습도");

			add1 += 1;	addr1 = ExcelCellBase.GetAddress(5, add1, 6, add1);
			ws.Cells[addr1].Merge = true;
			SetExcelText(ws, addr1, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "흡입2온도");

			// Arguments are evaluated left to right. The start column is datum+4, then add1 += 1
			// makes the end column datum+5, so this header spans two columns on row 5 and add1 is
			// left at datum+5.
			add1 += 1;	addr1 = ExcelCellBase.GetAddress(5, add1, 5, add1 += 1);
			ws.Cells[addr1].Merge = true;
			SetExcelText(ws, addr1, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "흡입2습도");

			add1 += 1;	addr1 = ExcelCellBase.GetAddress(5, add1, 6, add1);
			ws.Cells[addr1].Merge = true;
			SetExcelText(ws, addr1, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "배기온도");

			add1 += 1;	addr1 = ExcelCellBase.GetAddress(5, add1, 6, add1);
			ws.Cells[addr1].Merge = true;
			SetExcelText(ws, addr1, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_humi"));

			add1 += 1;	addr1 = ExcelCellBase.GetAddress(5, add1, 6, add1);
			ws.Cells[addr1].Merge = true;
			SetExcelText(ws, addr1, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "믹스온도");

			add1 += 1;	addr1 = ExcelCellBase.GetAddress(5, add1, 6, add1);
			ws.Cells[addr1].Merge = true;
			SetExcelText(ws, addr1, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "믹스습도");

			add1 += 1; addr1 = ExcelCellBase.GetAddress(5, add1, 6, add1);
			ws.Cells[addr1].Merge = true;
			SetExcelText(ws, addr1, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "코일온도");

            // setting, measure
            add1 = datum;
            // Sub-headers only go in the two-column channels: columns datum and datum+1, then
            // datum+4 and datum+5. Each of those columns also gets a fixed width.
            addr1 = ExcelCellBase.GetAddress(6, add1);
            SetExcelText(ws, addr1, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "설정");
            ws.Column(add1).Width = 6.63;

            add1 += 1; addr1 = ExcelCellBase.GetAddress(6, add1);
            SetExcelText(ws, addr1, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "측정");
            ws.Column(add1).Width = 6.63;

			// Moving from datum+1 by 3 lands on datum+4, the setting column of the 0xee channel.
			add1 += 3; addr1 = ExcelCellBase.GetAddress(6, add1);
			SetExcelText(ws, addr1, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "설정");
			ws.Column(add1).Width = 6.63;

			add1 += 1; addr1 = ExcelCellBase.GetAddress(6, add1);
			SetExcelText(ws, addr1, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "측정");
			ws.Column(add1).Width = 6.63;

			// 외곽 Cell Border 표시
			add1 = datum + 10;
			// Draws a thin box around rows 4 to 6+N and columns datum to datum+10, where N is
			// DAILY_REPORT_TOTAL_RECORD_COUNT.
			SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, add1)
			, ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, add1), ExcelBorderStyle.Thin);

			// single border
			add1 = datum + 10;
			addr1 = ExcelCellBase.GetAddress(5, datum, 5, add1);
            ws.Cells[addr1].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr1].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Vertical Line
			add1 = datum;
            add1 += 10;
            addr1 = ExcelCellBase.GetAddress(6, datum, 6, add1);
            ws.Cells[addr1].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

			// Dotted lines split setting from measure inside each two-column channel: the left
			// edge of datum+1 and the right edge of datum+4.
			add1 = datum + 1;
            addr1 = ExcelCellBase.GetAddress(6, add1, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, add1);
            ws.Cells[addr1].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
			add1 += 3;
            addr1 = ExcelCellBase.GetAddress(6, add1, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, add1);
            ws.Cells[addr1].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

			// Thin vertical lines separate each channel from its neighbour, starting at row 5 so
			// the header row is divided too.
			add1 = datum + 2;
            addr1 = ExcelCellBase.GetAddress(5, add1, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, add1);
            ws.Cells[addr1].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr1].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			add1 += 1;
            addr1 = ExcelCellBase.GetAddress(5, add1, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, add1);
			ws.Cells[addr1].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			add1 += 2;
            addr1 = ExcelCellBase.GetAddress(5, add1, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, add1);
			ws.Cells[addr1].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			// add1 is increased inside the argument list, so the first such call targets datum+6
			// and the last targets datum+10.
			addr1 = ExcelCellBase.GetAddress(5, add1 += 1, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, add1);
			ws.Cells[addr1].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			addr1 = ExcelCellBase.GetAddress(5, add1 += 1, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, add1);
			ws.Cells[addr1].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			addr1 = ExcelCellBase.GetAddress(5, add1 += 1, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, add1);
			ws.Cells[addr1].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			addr1 = ExcelCellBase.GetAddress(5, add1 += 1, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, add1);
			ws.Cells[addr1].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			addr1 = ExcelCellBase.GetAddress(5, add1 += 1, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, add1);
			ws.Cells[addr1].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			// 시간영역 구분선 그리기
			add1 = datum + 10;
			// Dotted separators go under data rows 7 to 5+N. The last data row is left out because
			// the outer box already draws its bottom edge.
			for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
			{
				addr1 = ExcelCellBase.GetAddress(i + 7, datum, i + 7, add1);
				ws.Cells[addr1].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
			}
		}

		/// <summary>
		/// Writes record i of each channel to row i+7 in the columns set up by ExcelBaseLayout.
		/// Only records with bSet are written, so missing periods stay blank. Each array must hold
		/// at least DAILY_REPORT_TOTAL_RECORD_COUNT entries, or the indexing throws, and the public
		/// wrapper then returns false.
		/// </summary>
		private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
		{
			if (ws == null)
				return;
			if (logValues == null)
				return;

			int add1;
			string addr;

			// 흡입1온도
			add1 = datum;
            add1 += 1;
			// The keys are the trend addresses in decimal: 213 is 0xd5, 214 is 0xd6, 237 is 0xed,
			// and so on up to 228, which is 0xe4.
			if (logValues.ContainsKey(213))
			{
				Common.LogValue[] data = null;
				if (logValues.TryGetValue(213, out data))
				{
					if (data != null)
					{
						for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
						{
							if (data[i].bSet)
							{
								// For a two-column channel, guide goes in the setting column
								// (datum here) and avg in the measure column next to it.
								addr = ExcelCellBase.GetAddress(i + 7, datum);
								SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, data[i].guide);

								addr = ExcelCellBase.GetAddress(i + 7, add1);
								SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, data[i].avg);
							}
						}
					}
				}
			}

			// 흡입1습도
			add1 = datum + 2;
			if (logValues.ContainsKey(214))
			{
				Common.LogValue[] data = null;
				if (logValues.TryGetValue(214, out data))
				{
					if (data != null)
					{
						for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
						{
							if (data[i].bSet)
							{
								addr = ExcelCellBase.GetAddress(i + 7, add1);
								SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, data[i].avg);
							}
						}
					}
				}
			}

			// 흡입2온도
			add1 = datum + 3;
			if (logValues.ContainsKey(237))
			{
				Common.LogValue[] data = null;
				if (logValues.TryGetValue(237, out data))
				{
					if (data != null)
					{
						for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
						{
							if (data[i].bSet)
							{
								addr = ExcelCellBase.GetAddress(i + 7, add1);
								SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, data[i].avg);
							}
						}
					}
				}
			}

			// 흡입2습도
			add1 = datum + 4;
			if (logValues.ContainsKey(238))
			{
				Common.LogValue[] data = null;
				if (logValues.TryGetValue(238, out data))
				{
					if (data != null)
					{
						for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
						{
							if (data[i].bSet)
							{
								// The 0xee channel starts at datum+4. Its guide goes in datum+4
								// and its avg in datum+5, matching the merged header above them.
								addr = ExcelCellBase.GetAddress(i + 7, add1);
								SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, data[i].guide);

								addr = ExcelCellBase.GetAddress(i + 7, add1 + 1);
								SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, data[i].avg);
							}
						}
					}
				}
			}

			// 배기온도
			add1 = datum + 6;
			if (logValues.ContainsKey(239))
			{
				Common.LogValue[] data = null;
				if (logValues.TryGetValue(239, out data))
				{
					if (data != null)
					{
						for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
						{
							if (data[i].bSet)
							{
								addr = ExcelCellBase.GetAddress(i + 7, add1);
								SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, data[i].avg);
							}
						}
					}
				}
			}

			// EA Humi
			add1 = datum + 7;
			if (logValues.ContainsKey(240))
			{
				Common.LogValue[] data = null;
				if (logValues.TryGetValue(240, out data))
				{
					if (data != null)
					{
						for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
						{
							if (data[i].bSet)
							{
								addr = ExcelCellBase.GetAddress(i + 7, add1);
								SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, data[i].avg);
							}
						}
					}
				}
			}

			// 믹스온도
			add1 = datum + 8;
			if (logValues.ContainsKey(241))
			{
				Common.LogValue[] data = null;
				if (logValues.TryGetValue(241, out data))
				{
					if (data != null)
					{
						for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
						{
							if (data[i].bSet)
							{
								addr = ExcelCellBase.GetAddress(i + 7, add1);
								SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, data[i].avg);
							}
						}
					}
				}
			}

			// 믹스습도
			add1 = datum + 9;
			if (logValues.ContainsKey(242))
			{
				Common.LogValue[] data = null;
				if (logValues.TryGetValue(242, out data))
				{
					if (data != null)
					{
						for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
						{
							if (data[i].bSet)
							{
								addr = ExcelCellBase.GetAddress(i + 7, add1);
								SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, data[i].avg);
							}
						}
					}
				}
			}

			// 코일온도
			add1 = datum + 10;
			if (logValues.ContainsKey(228))
			{
				Common.LogValue[] data = null;
				if (logValues.TryGetValue(228, out data))
				{
					if (data != null)
					{
						for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
						{
							if (data[i].bSet)
							{
								addr = ExcelCellBase.GetAddress(i + 7, add1);
								SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, data[i].avg);
							}
						}
					}
				}
			}
		}
		#endregion


		/// <summary>
		/// Gives the nine channel labels by index. The order must match GetTrendDataItemAddress, so
		/// that item i and address i refer to the same channel.
		/// </summary>
		public int GetTrendDataItems(Common.Controller controller, List<string> items)
		{
			if (items == null)
				return -1;

			items.Clear();
			items.Add("흡입1온도");
			items.Add("흡입1습도");
			items.Add("흡입2온도");
			items.Add("흡입2습도");
            items.Add("배기온도");
			items.Add(Res2Str("ea_humi"));
			items.Add("믹스온도");
			items.Add("믹스습도");
			items.Add("코일온도");

			return items.Count();
		}

		public UInt16 GetTrendDataItemAddress(int index)
		{
			// 0xffff is returned for any index outside 0 to 8, meaning there is no channel.
			UInt16 address = 0xffff;
			if (index == 0) address = 0xd5;
			else if (index == 1) address = 0xd6;
			else if (index == 2) address = 0xed;
			else if (index == 3) address = 0xee;
			else if (index == 4) address = 0xef;
			else if (index == 5) address = 0xf0;
			else if (index == 6) address = 0xf1;
			else if (index == 7) address = 0xf2;
			else if (index == 8) address = 0xe4;
			return address;
		}

		public int GetPollingDataCount()
		{
			// Two requests are needed per cycle. This count must match the indexes that
			// GetPollingData handles and the two-reply sequence that CheckRecvData expects.
			return 2;
		}

		/// <summary>
		/// Builds an 8-byte read request: id, function 0x03, a 2-byte start address, a 2-byte
		/// register count and a 2-byte CRC over the first six bytes. Index 0 reads 103 registers
		/// from 200. Index 1 reads 101 registers from 303. Any other index returns null.
		/// </summary>
		public byte[] GetPollingData(byte id, int index)
		{
			UInt16 addr;
			byte[] addrb = null;

			if (index == 0)
			{
				byte[] bytes = new byte[] { id, 0x03, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
				addr = 200;
				// On a little-endian host BitConverter puts the low byte at index 0, so copying
				// [1] then [0] writes the value big-endian. For example, 200 = 0x00C8 becomes
				// 0x00, 0xC8.
				addrb = BitConverter.GetBytes(addr);
				bytes[2] = addrb[1];
				bytes[3] = addrb[0];
				addr = 103;
				addrb = BitConverter.GetBytes(addr);
				bytes[4] = addrb[1];
				bytes[5] = addrb[0];
				// The CRC covers bytes 0 to 5 only. It must be computed after the address and
				// count are in place.
				addr = Util.CRC.GetCRC16(bytes, 6);
				addrb = BitConverter.GetBytes(addr);
				bytes[6] = addrb[1];
				bytes[7] = addrb[0];
				return bytes;
			}
			else if (index == 1)
			{
                byte[] bytes = new byte[] { id, 0x03, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
				// 303 = 0x012F and 101 = 0x0065, written high byte first as above.
				addr = 303;
				addrb = BitConverter.GetBytes(addr);
				bytes[2] = addrb[1];
				bytes[3] = addrb[0];
				addr = 101;
				addrb = BitConverter.GetBytes(addr);
				bytes[4] = addrb[1];
				bytes[5] = addrb[0];
				addr = Util.CRC.GetCRC16(bytes, 6);
				addrb = BitConverter.GetBytes(addr);
				bytes[6] = addrb[1];
				bytes[7] = addrb[0];
				return bytes;
			}
			return null;
		}

		/// <summary>
		/// Puts the two replies together in one buffer. It returns true only when the second reply
		/// has been stored, which completes the cycle. A reply of the wrong length at either stage
		/// clears the buffer, and the sequence restarts at the first reply.
		/// </summary>
		public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
		{
			if (controller.DataBufferingCount == 0)
			{
                // 0xd3 (211) fits the reply for 103 registers: 3 header bytes, 206 data bytes and
                // 2 check bytes. The first 209 bytes are kept, header included, so the data that
                // follows starts at buffer offset 3.
                if (length == 0xd3)
                    controller.BufferingData(packet, 0, length-2);
				else
					controller.ClearDataBuffer();
			}
			else
			{
				if (length == 0xcf)
				{
					// 0xcf (207) fits the reply for 101 registers. The 3-byte header is skipped,
					// and the 204 bytes after it are appended to the first reply.
					controller.BufferingData(packet, 3, length - 3);
					return true;
				}
				else
					controller.ClearDataBuffer();
			}
			return false;
		}

		public int GetPrintPageWidth()
		{
			// Equals the sum of the printed column widths: 100 + 50 + 50 + 100 + 5 × 50 = 550.
			return 550;
		}

		/// <summary>
		/// Draws one controller's printed table: a 30-unit name row, a 20-unit header row and a
		/// 20-unit sub-header row, so data starts at yOffset 140. The nine channels follow in the
		/// same order as the Excel sheet.
		/// </summary>
		public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller, Dictionary<UInt16, Common.LogValue[]> logValues, int leftOffset, int PageNo)
		{
			int yOffset = 70;

			int printWidth = GetPrintPageWidth();

			DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, yOffset, printWidth, 30, mSFAlignmentCenter);

			yOffset += 30;
			// 두줄 헤더
			DrawTextWithRect("흡입1온도", g, mNormalFont, leftOffset +  0, yOffset, 100, 20, mSFAlignmentCenter);
			DrawTextWithRect("흡입1습도", g, mNormalFont, leftOffset + 100, yOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect("흡입2온도", g, mNormalFont, leftOffset + 150, yOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect("흡입2습도", g, mNormalFont, leftOffset + 200, yOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("배기온도", g, mNormalFont, leftOffset + 300, yOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("배기습도", g, mNormalFont, leftOffset + 350, yOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect("믹스온도", g, mNormalFont, leftOffset +  400, yOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect("믹스습도", g, mNormalFont, leftOffset +  450, yOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("코일온도", g, mNormalFont, leftOffset + 500, yOffset, 50, 20, mSFAlignmentCenter);

			yOffset += 20;
			// 두줄 서브 헤더
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 0, yOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset +  50, yOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, yOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, yOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 200, yOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, yOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, yOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, yOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, yOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, yOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 500, yOffset, 50, 20, mSFAlignmentCenter);

			yOffset += 20;
			int bYOffset = yOffset;

			bool lastCol = true;
			// The flag passed with each channel also sets how far leftOffset moves: 100 when it is
			// true, 50 when false. Traced, the channels land at 0, 100, 150, 200, 300, 350, 400,
			// 450 and 500. The flag is set to true just before 0xee, the second two-column
			// channel, so it gets 100 units, matching its header.
			PrintLogDataItem(g, 0xd5, logValues, leftOffset, yOffset, lastCol, PageNo); leftOffset += lastCol ? 100 : 50; lastCol = false;
			PrintLogDataItem(g, 0xd6, logValues, leftOffset, yOffset, lastCol, PageNo); leftOffset += lastCol ? 100 : 50; lastCol = false;
			PrintLogDataItem(g, 0xed, logValues, leftOffset, yOffset, lastCol, PageNo); leftOffset += lastCol ? 100 : 50; lastCol = true;
			PrintLogDataItem(g, 0xee, logValues, leftOffset, yOffset, lastCol, PageNo); leftOffset += lastCol ? 100 : 50; lastCol = false;
            PrintLogDataItem(g, 0xef, logValues, leftOffset, yOffset, lastCol, PageNo); leftOffset += lastCol ? 100 : 50; lastCol = false;
            PrintLogDataItem(g, 0xf0, logValues, leftOffset, yOffset, lastCol, PageNo); leftOffset += lastCol ? 100 : 50; lastCol = false;
			PrintLogDataItem(g, 0xf1, logValues, leftOffset, yOffset, lastCol, PageNo); leftOffset += lastCol ? 100 : 50; lastCol = false;
            PrintLogDataItem(g, 0xf2, logValues, leftOffset, yOffset, lastCol, PageNo); leftOffset += lastCol ? 100 : 50; lastCol = false;
			PrintLogDataItem(g, 0xe4, logValues, leftOffset, yOffset, lastCol, PageNo);
        }

        public BaseDetailView GetDetailView(Common.Controller controller)
        {
            // The detail view must have InitializeUI called before it is returned to the caller.
            BaseDetailView view = new DetailView.DV_WDDDC470LorvaTecV130(controller, controller.Name);
            view.InitializeUI();
            return view;
        }

        public ControllerItem GetControllerItem(Common.Controller controller)
        {
            // The "-0" texts are what the list item shows until UpdateUIForControllerItem writes
            // the first real readings.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                        "온도", "-0℃",
                                        "습도", "-0%",
                                        "", "", "", "",
                                        2, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Shows two signed values in tenths on the list item, along with the controller's cached
        /// run and warning flags. Setting IsConnected to true here is what clears the state left by
        /// NoReplyForControllerItem.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] bTemp = new byte[2];
            // Bytes 29 and 30 are swapped into little-endian order for ToInt16. After the 3-byte
            // reply header, they are the 14th register of the read starting at 200, which is
            // register 213 (0xd5). A raw -15 shows as -1.5℃.
            bTemp[0] = packet[30];  bTemp[1] = packet[29];
            short sTemp = BitConverter.ToInt16(bTemp, 0);
            item.Value1Current = string.Format("{0:F1}℃", sTemp * 0.1);

            // Bytes 79 and 80 are register 238 (0xee) by the same offset rule: (79 - 3) / 2 = 38.
            bTemp[0] = packet[80];  bTemp[1] = packet[79];
            sTemp = BitConverter.ToInt16(bTemp, 0);
            item.Value2Current = string.Format("{0:F1}%", sTemp * 0.1);

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Floor-plan drawing is handed to that panel class's shared instance, together with
            // the same packet.
            FPP_WDDDC470LorvaTecV130001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Run and stop go through XProtocolManager.ChangeBit on address 0xF4 with argument 1. bRun
        /// picks which of the "Run" and "Stop" labels is used.
        /// </summary>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            // 제어기 정지 시 Stop, 운전시 Run 명령어 전송
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0xF4, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {
        }
    }
}
