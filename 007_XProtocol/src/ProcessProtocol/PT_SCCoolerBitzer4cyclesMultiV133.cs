/*
 * Implements the process protocol for a controller whose data covers four units labelled 1호기 to
 * 4호기, exposed as one shared instance through Instance(). It reads registers 200 to 527 in three
 * consecutive function-3 requests, and CheckRecvData stitches the three replies into the
 * controller's buffer; the running, warning and alarm checks read bytes from that buffer.
 * TrendDataLogging folds each new sample of up to 28 channels into the controller's
 * loggingDataForStatus rows, and SummaryTrendData turns those rows into max/avg/min trend items
 * and then clears them, so logging has to run between summaries. Bits 0x0001, 0x0002 and 0x0004 of
 * recent_data[320] decide whether units 2, 3 and 4 are logged, summarized and listed, while the
 * Excel, print and template methods always lay out all 28 channels at fixed addresses 243 to 274.
 * GetControllingString, RunControl and SetClock cover the write side: change messages, the run bit
 * and the clock registers.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing;
using Control = Common.Controller;
using System.Linq;
using System.Linq.Expressions;
using XControls;
using XLanguage;
using Common;
using Common.ExcelDraw;
using XProtocol.DetailView;
using System.Drawing.Printing;
using Util;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
	/// <summary>
	/// Every method below takes the controller, data or sheet it works on as an argument; the only
	/// field filled here is the polling list, built once in the constructor, so one instance can
	/// serve every controller of this type.
	/// </summary>
	class PT_SCCoolerBitzer4cyclesMultiV133 : BaseProcessProtocolData, IProcessProtocolData
	{
		// 싱글톤 인스턴스
		private static volatile PT_SCCoolerBitzer4cyclesMultiV133 _instance = null;
		/// <summary>
		/// Lock object for the creation step in Instance; it is static so every caller locks the
		/// same object.
		/// </summary>
		private static object syncRoot = new object();

		// 접근 제한자 private
		private PT_SCCoolerBitzer4cyclesMultiV133()
        {
			// _polling is not declared in this class, so it comes from the base class.
			// GetPollingData serves it by index, and CheckRecvData assumes replies arrive in this
			// same order because it tells them apart only by how many it has already buffered.
			_polling = new List<PollingItem>();
			// Function 3 read of 120 registers from 200, that is 200 to 319; the reply carries 240
			// data bytes.
			_polling.Add(new PollingItem() { Index = 1, Function = 3, StartAddress = 200, Quantity = 120 });
			// Starts at 320, exactly where the first block ends, so the buffered data covers one
			// unbroken register range.
			_polling.Add(new PollingItem() { Index = 2, Function = 3, StartAddress = 320, Quantity = 120 });
			// Last block, 440 to 527 (440 + 88 − 1); 88 registers give 176 data bytes, which with
			// the 3-byte header and 2 trailing bytes makes the 181-byte reply CheckRecvData waits
			// for.
			_polling.Add(new PollingItem() { Index = 3, Function = 3, StartAddress = 440, Quantity = 88 });
		}

		// Instance 조회
		public static PT_SCCoolerBitzer4cyclesMultiV133 Instance()
		{
			// First check without the lock, so once the instance exists, callers never contend for
			// syncRoot.
			if (_instance == null)
			{
				lock (syncRoot)
				{
					// Second check inside the lock: two threads can both pass the outer test, and
					// only the first one to get in creates the object; volatile on _instance keeps
					// the other thread from seeing a stale null after the lock.
					if (_instance == null)
						_instance = new PT_SCCoolerBitzer4cyclesMultiV133();
				}
			}
			return _instance;
		}


		/// <summary>
		/// Builds the message shown when a value is written to a register: the item name, the text
		/// Res2Str gives for "changed", then either a word for a special or coded value or the
		/// number followed by itemUnit. Only the address picks the case, and controller is not
		/// read. Any address not listed, and any coded value without its own branch (for example 3
		/// at address 362), yields an empty string.
		/// </summary>
		public string GetControllingString(Control controller, string itemName, string itemUnit, ushort address, double value)
		{
			string result = string.Empty;

			switch(address)
			{
				#region ### BIT 일때

				// Registers where 0 means the feature is off: 0 prints the "unused" text, any
				// other value prints the number and unit. Example: value 0 gives "name <changed> :
				// <unused>", value 5 with unit "s" gives "name <changed> : 5s", where <...> stands
				// for the text Res2Str returns.
				case 337:
				case 338:
				case 339:
				case 340:
				case 341:
				case 352:
				case 356:
				case 357:
				case 358:
				case 359:
				case 360:
				case 361:
				case 366:
				case 372:
				case 379:
				case 396:
				case 397:
				case 398:
				case 399:
				case 400:
				case 401:
				case 402:
				case 403:
				case 404:
				case 405:
				case 406:
				case 407:
				case 408:
				case 409:
				case 410:
				case 411:
				case 412:
				case 413:
				case 415:
				case 514:
				case 515:
				case 519:
					if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				// Same pattern as the first group, but the off value is −451 instead of 0, so a
				// written 0 is shown as the number 0 with its unit.
				case 417:
				case 418:
				case 457:
				case 459:
					if (value == -451) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				// Here −11 is the off value; every other value, 0 included, is printed as a number
				// with its unit.
				case 511:
				case 517:
					if (value == -11) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				// Plain numeric registers with no special values: the number is always printed
				// with its unit, e.g. 12 with unit "℃" gives "name <changed> : 12℃".
				case 344:
				case 345:
				case 346:
				case 347:
				case 348:
				case 349:
				case 350:
				case 351:
				case 363:
				case 364:
				case 365:
				case 374:
				case 375:
				case 390:
				case 392:
				case 414:
				case 416:
				case 423:
				case 424:
				case 425:
				case 426:
				case 427:
				case 428:
				case 429:
				case 430:
				case 431:
				case 432:
				case 433:
				case 434:
				case 435:
				case 436:
				case 437:
				case 438:
				case 439:
				case 440:
				case 441:
				case 442:
				case 443:
				case 444:
				case 445:
				case 446:
				case 447:
				case 448:
				case 449:
				case 450:
				case 451:
				case 452:
				case 453:
				case 454:
				case 458:
				case 460:
				case 505:
				case 506:
				case 507:
				case 508:
				case 518:
				case 522:
				case 524:
					result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;

				// Coded register with three settings; only 0, 1 and 2 produce text, and any other
				// value leaves result empty.
				case 362:
					if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always_used"));
					else if (value == 2) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("driving"));
					break;

				// 0 and 1 use Res2Str keys, while the text for 2 is a fixed literal placed
				// straight into the message.
				case 370:
					if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
					else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
					else if (value == 2) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "온도압력");
					break;

				// The two-state registers from here through 378 share one shape: 0 and 1 map to
				// two fixed texts or resource keys, and any other value gives an empty string.
				case 371:
					if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
					else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
					break;

				case 373:
					if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequential_operation"));
					else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
					break;

				case 376:
					if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CDU");
					else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("chiller"));
					break;

				case 378:
					if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("yd_type"));
					else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pw_type"));
					break;

				// Three settings: 0 for unused, and 1 and 2 for the time and temperature keys;
				// other values give an empty string.
				case 391:
					if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
					else if (value == 2) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
					break;

				// On/off registers where, unlike the first group, 1 prints the "used" text instead
				// of the number 1, and values above 1 give an empty string.
				case 342:
				case 353:
				case 419:
				case 420:
				case 421:
				case 422:
				case 520:
					if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
					break;

				// Coded the other way round from the used/unused group: 0 prints ON and 1 prints
				// OFF, both as fixed strings.
				case 354:
				case 355:
					if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "ON");
					else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OFF");
					break;

				// Eight registers sharing one three-way code: 0 uses the text for
				// "control_temper", while 1 and 2 print the fixed labels LP and HP.
				case 487:
				case 488:
				case 489:
				case 490:
				case 491:
				case 492:
				case 493:
				case 494:
					if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("control_temper"));
					else if (value == 1) result = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
					else if (value == 2) result = string.Format("{0} {1} : HP", itemName, Res2Str("changed"));
					break;

				// Fixed labels OFS and MPV for 0 and 1; they are not looked up through Res2Str.
				case 513:
					if (value == 0) result = string.Format("{0} {1} : OFS", itemName, Res2Str("changed"));
					else if (value == 1) result = string.Format("{0} {1} : MPV", itemName, Res2Str("changed"));
					break;

				// 0 prints a fixed Korean label and 1 prints UNIT1; other values give an empty
				// string.
				case 525:
					if (value == 0) result = string.Format("{0} {1} : 개별표시", itemName, Res2Str("changed"));
					else if (value == 1) result = string.Format("{0} {1} : UNIT1", itemName, Res2Str("changed"));
					break;

				#endregion
			}

			// Still string.Empty if no case matched, or if a coded case had no branch for the
			// value.
			return result;
		}




		/// <summary>
		/// Decodes the alarm bits of all four units from the buffered reply into the caller's
		/// dictionary and returns how many entries it ends with, or −1 when items is null. Unit 1
		/// is written straight into the caller's dictionary. Units 2 to 4 are each collected in a
		/// fresh dictionary and merged in, because their keys (1 to 31) repeat unit 1's. data must
		/// be at least 273 bytes long, since byte 272 is the highest read; a shorter array makes
		/// the indexing throw IndexOutOfRangeException.
		/// </summary>
		public int CheckWarningData(Control controller, byte[] data, Dictionary<int, string> items)
		{
			// A null dictionary returns −1 before data is touched.
			if (items == null)
				return -1;

			// Cleared first, so entries from an earlier call never survive into this result.
			items.Clear();
			// result keeps a reference to the caller's dictionary. The items variable is later
			// pointed at new dictionaries, and all merging goes back into result.
			Dictionary<int, string> result = items;

			// 고장 Bit 0 - 7
			ushort ptr = 256 + 2;
			// Each unit's alarms are two 16-bit registers stored high byte first. If the buffer
			// starts with the 3-byte reply header, register 200 + n begins at byte 3 + 2n. So
			// bytes 257-258 hold register 327, and this byte, 258, is its low byte carrying keys 0
			// to 7.
			if ((data[ptr] & 0x01) > 0)
				items.Add(0, "1호기-송풍/펌프점검");
			if ((data[ptr] & 0x02) > 0)
				items.Add(1, "1호기-콤프점검");
			if ((data[ptr] & 0x04) > 0)
				items.Add(2, "1호기-저압입력점검");
			if ((data[ptr] & 0x08) > 0)
				items.Add(3, "1호기-고압입력점검");
			if ((data[ptr] & 0x10) > 0)
				items.Add(4, "1호기-INT점검");
			if ((data[ptr] & 0x20) > 0)
				items.Add(5, "1호기-오일흐름/MPV점검");
			if ((data[ptr] & 0x40) > 0)
				items.Add(6, "1호기-오일레벨점검");
			if ((data[ptr] & 0x80) > 0)
				items.Add(7, "1호기-오일차압점검");

			// 고장 Bit 8 - 15
			ptr = 256 + 1;
			// Byte 257, the high byte of register 327, carries keys 8 to 15.
			if ((data[ptr] & 0x01) > 0)
				items.Add(8, "1호기-역상점검");
			if ((data[ptr] & 0x02) > 0)
				items.Add(9, "1호기-C.F1점검");
			if ((data[ptr] & 0x04) > 0)
				items.Add(10, "1호기-C.F2점검");
			if ((data[ptr] & 0x08) > 0)
				items.Add(11, "1호기-C.F3점검");
			if ((data[ptr] & 0x10) > 0)
				items.Add(12, "1호기-C.F4점검");
			if ((data[ptr] & 0x20) > 0)
				items.Add(13, "1호기-저압불안정점검");
			if ((data[ptr] & 0x40) > 0)
				items.Add(14, "1호기-고압점검");
			if ((data[ptr] & 0x80) > 0)
				items.Add(15, "1호기-차압점검");

			// 고장 Bit 16 - 23
			ptr = 256 + 4;
			// Byte 260 is the low byte of register 328; its bits map to keys 16, 17 and 18 and
			// then 20 to 24.
			if ((data[ptr] & 0x01) > 0)
				items.Add(16, "1호기-저압센서점검");
			if ((data[ptr] & 0x02) > 0)
				items.Add(17, "1호기-고압센서점검");
			if ((data[ptr] & 0x04) > 0)
				items.Add(18, "1호기-유압센서점검");
			if ((data[ptr] & 0x08) > 0)
				items.Add(20, "1호기-토출센서점검");
			if ((data[ptr] & 0x10) > 0)
				items.Add(21, "1호기-제어센서점검");
			if ((data[ptr] & 0x20) > 0)
				items.Add(22, "1호기-오일센서점검");
			if ((data[ptr] & 0x40) > 0)
				items.Add(23, "1호기-흡입센서점검");
			if ((data[ptr] & 0x80) > 0)
				items.Add(24, "1호기-전류센서점검");

			// 고장 Bit 24 - 31
			ptr = 256 + 3;
			// Byte 259, the high byte of register 328, maps to keys 25 to 32.
			if ((data[ptr] & 0x01) > 0)
				items.Add(25, "1호기-토출고온점검");
			if ((data[ptr] & 0x02) > 0)
				items.Add(26, "1호기-오일팬점검");
			if ((data[ptr] & 0x04) > 0)
				items.Add(27, "1호기-저온점검");
			if ((data[ptr] & 0x08) > 0)
				items.Add(28, "1호기-고온점검");
			if ((data[ptr] & 0x10) > 0)
				items.Add(29, "1호기-저압점검");
			if ((data[ptr] & 0x20) > 0)
				items.Add(30, "1호기-슬레이브통신에러");
			if ((data[ptr] & 0x40) > 0)
				items.Add(31, "1호기-과냉점검");
			if ((data[ptr] & 0x80) > 0)
				items.Add(32, "1호기-오일고온점검");

			// From here items is a new dictionary, and result is left untouched. Calling Add on
			// result with keys that unit 1 may already hold would throw ArgumentException, so
			// units 2 to 4 go through MergeWarnings instead.
			items = new Dictionary<int, string>();
			// 2호기 고장 Bit 0 - 7
			ptr = 260 + 2;
			// Unit 2's registers are 329 and 330 (bytes 261 to 264), the same layout four bytes
			// further on; this byte is the low byte of 329.
			if ((data[ptr] & 0x02) > 0)
				items.Add(1, "2호기-콤프점검");
			if ((data[ptr] & 0x04) > 0)
				items.Add(2, "2호기-저압입력점검");
			if ((data[ptr] & 0x08) > 0)
				items.Add(3, "2호기-고압입력점검");
			if ((data[ptr] & 0x10) > 0)
				items.Add(4, "2호기-INT점검");
			if ((data[ptr] & 0x20) > 0)
				items.Add(5, "2호기-오일흐름/MPV점검");
			if ((data[ptr] & 0x40) > 0)
				items.Add(6, "2호기-오일레벨점검");
			if ((data[ptr] & 0x80) > 0)
				items.Add(7, "2호기-오일차압점검");

			// 2호기 고장 Bit 8 - 15
			ptr = 260 + 1;
			// High byte of register 329; for units 2 to 4 only bits 0x01, 0x20, 0x40 and 0x80 of
			// this byte are tested.
			if ((data[ptr] & 0x01) > 0)
				items.Add(8, "2호기-역상점검");
			if ((data[ptr] & 0x20) > 0)
				items.Add(13, "2호기-저압불안정점검");
			if ((data[ptr] & 0x40) > 0)
				items.Add(14, "2호기-고압점검");
			if ((data[ptr] & 0x80) > 0)
				items.Add(15, "2호기-차압점검");

			// 2호기 고장 Bit 16 - 23
			ptr = 260 + 4;
			if ((data[ptr] & 0x01) > 0)
				items.Add(16, "2호기-저압센서점검");
			if ((data[ptr] & 0x02) > 0)
				items.Add(17, "2호기-고압센서점검");
			if ((data[ptr] & 0x04) > 0)
				items.Add(18, "2호기-유압센서점검");
			if ((data[ptr] & 0x08) > 0)
				items.Add(20, "2호기-토출센서점검");
			if ((data[ptr] & 0x10) > 0)
				items.Add(21, "2호기-제어센서점검");
			if ((data[ptr] & 0x20) > 0)
				items.Add(22, "2호기-오일센서점검");
			if ((data[ptr] & 0x40) > 0)
				items.Add(23, "2호기-흡입센서점검");
			if ((data[ptr] & 0x80) > 0)
				items.Add(24, "2호기-전류센서점검");

			// 2호기 고장 Bit 24 - 31
			ptr = 260 + 3;
			if ((data[ptr] & 0x01) > 0)
				items.Add(25, "2호기-토출고온점검");
			if ((data[ptr] & 0x02) > 0)
				items.Add(26, "2호기-오일팬점검");
			if ((data[ptr] & 0x04) > 0)
				items.Add(27, "2호기-저온점검");
			if ((data[ptr] & 0x08) > 0)
				items.Add(28, "2호기-고온점검");
			if ((data[ptr] & 0x10) > 0)
				items.Add(29, "2호기-저압점검");
			if ((data[ptr] & 0x20) > 0)
				items.Add(30, "2호기-슬레이브통신에러");
			// In units 2 to 4 the top bit of this byte is stored under key 31, where unit 1 uses
			// key 32.
			if ((data[ptr] & 0x80) > 0)
				items.Add(31, "2호기-오일고온점검");

			// The merge has to happen before items is replaced on the next line, because until
			// then unit 2's entries exist only in this dictionary.
			MergeWarnings(result, items);
			items = new Dictionary<int, string>();
			// 3호기 고장 Bit 0 - 7
			ptr = 264 + 2;
			// Unit 3 reads registers 331 and 332, bytes 265 to 268, with the same bit-to-key
			// mapping as unit 2.
			if ((data[ptr] & 0x02) > 0)
				items.Add(1, "3호기-콤프점검");
			if ((data[ptr] & 0x04) > 0)
				items.Add(2, "3호기-저압입력점검");
			if ((data[ptr] & 0x08) > 0)
				items.Add(3, "3호기-고압입력점검");
			if ((data[ptr] & 0x10) > 0)
				items.Add(4, "3호기-INT점검");
			if ((data[ptr] & 0x20) > 0)
				items.Add(5, "3호기-오일흐름/MPV점검");
			if ((data[ptr] & 0x40) > 0)
				items.Add(6, "3호기-오일레벨점검");
			if ((data[ptr] & 0x80) > 0)
				items.Add(7, "3호기-오일차압점검");

			// 3호기 고장 Bit 8 - 15
			ptr = 264 + 1;
			if ((data[ptr] & 0x01) > 0)
				items.Add(8, "3호기-역상점검");
			if ((data[ptr] & 0x20) > 0)
				items.Add(13, "3호기-저압불안정점검");
			if ((data[ptr] & 0x40) > 0)
				items.Add(14, "3호기-고압점검");
			if ((data[ptr] & 0x80) > 0)
				items.Add(15, "3호기-차압점검");

			// 3호기 고장 Bit 16 - 23
			ptr = 264 + 4;
			if ((data[ptr] & 0x01) > 0)
				items.Add(16, "3호기-저압센서점검");
			if ((data[ptr] & 0x02) > 0)
				items.Add(17, "3호기-고압센서점검");
			if ((data[ptr] & 0x04) > 0)
				items.Add(18, "3호기-유압센서점검");
			if ((data[ptr] & 0x08) > 0)
				items.Add(20, "3호기-토출센서점검");
			if ((data[ptr] & 0x10) > 0)
				items.Add(21, "3호기-제어센서점검");
			if ((data[ptr] & 0x20) > 0)
				items.Add(22, "3호기-오일센서점검");
			if ((data[ptr] & 0x40) > 0)
				items.Add(23, "3호기-흡입센서점검");
			if ((data[ptr] & 0x80) > 0)
				items.Add(24, "3호기-전류센서점검");

			// 3호기 고장 Bit 24 - 31
			ptr = 264 + 3;
			if ((data[ptr] & 0x01) > 0)
				items.Add(25, "3호기-토출고온점검");
			if ((data[ptr] & 0x02) > 0)
				items.Add(26, "3호기-오일팬점검");
			if ((data[ptr] & 0x04) > 0)
				items.Add(27, "3호기-저온점검");
			if ((data[ptr] & 0x08) > 0)
				items.Add(28, "3호기-고온점검");
			if ((data[ptr] & 0x10) > 0)
				items.Add(29, "3호기-저압점검");
			if ((data[ptr] & 0x20) > 0)
				items.Add(30, "3호기-슬레이브통신에러");
			if ((data[ptr] & 0x80) > 0)
				items.Add(31, "3호기-오일고온점검");

			MergeWarnings(result, items);
			items = new Dictionary<int, string>();
			// 4호기 고장 Bit 0 - 7
			ptr = 268 + 2;
			// Unit 4 reads registers 333 and 334, bytes 269 to 272, the last bytes this method
			// touches.
			if ((data[ptr] & 0x02) > 0)
				items.Add(1, "4호기-콤프점검");
			if ((data[ptr] & 0x04) > 0)
				items.Add(2, "4호기-저압입력점검");
			if ((data[ptr] & 0x08) > 0)
				items.Add(3, "4호기-고압입력점검");
			if ((data[ptr] & 0x10) > 0)
				items.Add(4, "4호기-INT점검");
			if ((data[ptr] & 0x20) > 0)
				items.Add(5, "4호기-오일흐름/MPV점검");
			if ((data[ptr] & 0x40) > 0)
				items.Add(6, "4호기-오일레벨점검");
			if ((data[ptr] & 0x80) > 0)
				items.Add(7, "4호기-오일차압점검");

			// 4호기 고장 Bit 8 - 15
			ptr = 268 + 1;
			if ((data[ptr] & 0x01) > 0)
				items.Add(8, "4호기-역상점검");
			if ((data[ptr] & 0x20) > 0)
				items.Add(13, "4호기-저압불안정점검");
			if ((data[ptr] & 0x40) > 0)
				items.Add(14, "4호기-고압점검");
			if ((data[ptr] & 0x80) > 0)
				items.Add(15, "4호기-차압점검");

			// 4호기 고장 Bit 16 - 23
			ptr = 268 + 4;
			if ((data[ptr] & 0x01) > 0)
				items.Add(16, "4호기-저압센서점검");
			if ((data[ptr] & 0x02) > 0)
				items.Add(17, "4호기-고압센서점검");
			if ((data[ptr] & 0x04) > 0)
				items.Add(18, "4호기-유압센서점검");
			if ((data[ptr] & 0x08) > 0)
				items.Add(20, "4호기-토출센서점검");
			if ((data[ptr] & 0x10) > 0)
				items.Add(21, "4호기-제어센서점검");
			if ((data[ptr] & 0x20) > 0)
				items.Add(22, "4호기-오일센서점검");
			if ((data[ptr] & 0x40) > 0)
				items.Add(23, "4호기-흡입센서점검");
			if ((data[ptr] & 0x80) > 0)
				items.Add(24, "4호기-전류센서점검");

			// 4호기 고장 Bit 24 - 31
			ptr = 268 + 3;
			if ((data[ptr] & 0x01) > 0)
				items.Add(25, "4호기-토출고온점검");
			if ((data[ptr] & 0x02) > 0)
				items.Add(26, "4호기-오일팬점검");
			if ((data[ptr] & 0x04) > 0)
				items.Add(27, "4호기-저온점검");
			if ((data[ptr] & 0x08) > 0)
				items.Add(28, "4호기-고온점검");
			if ((data[ptr] & 0x10) > 0)
				items.Add(29, "4호기-저압점검");
			if ((data[ptr] & 0x20) > 0)
				items.Add(30, "4호기-슬레이브통신에러");
			if ((data[ptr] & 0x80) > 0)
				items.Add(31, "4호기-오일고온점검");

			// Last merge; without it unit 4's alarms would be lost when the method returns.
			MergeWarnings(result, items);
			// Counts the caller's dictionary after all merges, so the total depends on how
			// AddWarning treats keys already present.
			return result.Count();
		}

		/// <summary>
		/// Passes every entry of source, in the dictionary's enumeration order, to AddWarning
		/// together with target; only target is handed on to be changed.
		/// </summary>
		private static void MergeWarnings(Dictionary<int, string> target, Dictionary<int, string> source)
		{
			foreach (KeyValuePair<int, string> kv in source)
				AddWarning(target, kv.Key, kv.Value);
		}






		/// <summary>
		/// Reports running when bit 0x0001 of register 335 is set, the same register and mask that
		/// RunControl changes.
		/// </summary>
		public bool CheckControllerIsRunning(Control controller, byte[] data)
		{
			// Registers are stored high byte first, so ptr + 1 is the low byte of register 335,
			// where bit 0x0001 sits.
			int ptr = CalAddress.mGetConverterAddressPos(335);
			if ((data[ptr + 1] & 0x01) > 0) //  BIT 설정이 이런 형태
				return true;

			return false;
		}


		/// <summary>
		/// Any nonzero byte in the sixteen bytes starting at register 327 counts as a warning.
		/// Sixteen bytes is eight registers, 327-334.
		/// </summary>
		public bool CheckControllerIsWarning(Control controller, byte[] data)
		{
			// These are the same eight registers that CheckWarningData reads bit by bit, so a
			// warning here means at least one bit in those registers is set.
			int ptr = CalAddress.mGetConverterAddressPos(327);
			for (int i = 0; i < 16; i++)
				if (data[ptr + i] > 0)
					return true;

			return false;
		}



		/// <summary>
		/// Adds one sample of every enabled channel to the controller's loggingDataForStatus rows,
		/// keeping a running max, min, sum and count per row for SummaryTrendData. Each value is
		/// recent_data[n] × 0.1, and the channel read from recent_data[n] is later reported under
		/// trend address 200 + n. Unit 1's seven channels are always logged, while units 2 to 4
		/// depend on bits of recent_data[320]. Rows are filled in sequence with no gaps, so a unit
		/// that is off takes no rows and the next enabled unit moves up.
		/// </summary>
		public void TrendDataLogging(Control controller)
		{
			// Row cursor; it advances only after a channel has been stored, which is what packs
			// the rows.
			int row = 0;
			double value = 0;

			#region # 저압/고압/유압/토출/오일/흡입/전류 - 온도(01) + 압력(23)
			{
				// Scale by 0.1: a raw 253 becomes 25.3. Index 43 pairs with trend address 243 in
				// SummaryTrendData.
				value = controller.recent_data[43] * 0.1;
				// The first sample seeds max, min and sum with the value itself, so no artificial
				// starting extreme is needed; later samples only widen max and min and add to sum.
				if (controller.loggingDataForStatus[row].count == 0)
				{
					controller.loggingDataForStatus[row].max = value;
					controller.loggingDataForStatus[row].min = value;
					controller.loggingDataForStatus[row].sum = value;
				}
				else
				{
					if (value > controller.loggingDataForStatus[row].max) controller.loggingDataForStatus[row].max = value;
					if (value < controller.loggingDataForStatus[row].min) controller.loggingDataForStatus[row].min = value;
					controller.loggingDataForStatus[row].sum += value;
				}
				// count rises in both branches and is the divisor SummaryTrendData uses for the
				// average.
				controller.loggingDataForStatus[row].count++;
				row++;

				value = controller.recent_data[44] * 0.1;
				if (controller.loggingDataForStatus[row].count == 0)
				{
					controller.loggingDataForStatus[row].max = value;
					controller.loggingDataForStatus[row].min = value;
					controller.loggingDataForStatus[row].sum = value;
				}
				else
				{
					if (value > controller.loggingDataForStatus[row].max) controller.loggingDataForStatus[row].max = value;
					if (value < controller.loggingDataForStatus[row].min) controller.loggingDataForStatus[row].min = value;
					controller.loggingDataForStatus[row].sum += value;
				}
				controller.loggingDataForStatus[row].count++;
				row++;

				value = controller.recent_data[45] * 0.1;
				if (controller.loggingDataForStatus[row].count == 0)
				{
					controller.loggingDataForStatus[row].max = value;
					controller.loggingDataForStatus[row].min = value;
					controller.loggingDataForStatus[row].sum = value;
				}
				else
				{
					if (value > controller.loggingDataForStatus[row].max) controller.loggingDataForStatus[row].max = value;
					if (value < controller.loggingDataForStatus[row].min) controller.loggingDataForStatus[row].min = value;
					controller.loggingDataForStatus[row].sum += value;
				}
				controller.loggingDataForStatus[row].count++;
				row++;

				value = controller.recent_data[46] * 0.1;
				if (controller.loggingDataForStatus[row].count == 0)
				{
					controller.loggingDataForStatus[row].max = value;
					controller.loggingDataForStatus[row].min = value;
					controller.loggingDataForStatus[row].sum = value;
				}
				else
				{
					if (value > controller.loggingDataForStatus[row].max) controller.loggingDataForStatus[row].max = value;
					if (value < controller.loggingDataForStatus[row].min) controller.loggingDataForStatus[row].min = value;
					controller.loggingDataForStatus[row].sum += value;
				}
				controller.loggingDataForStatus[row].count++;
				row++;

				// Index 47 is skipped, so unit 1's seven rows come from 43-46 and 48-50, matching
				// the absence of address 247 from the trend addresses.
				value = controller.recent_data[48] * 0.1;
				if (controller.loggingDataForStatus[row].count == 0)
				{
					controller.loggingDataForStatus[row].max = value;
					controller.loggingDataForStatus[row].min = value;
					controller.loggingDataForStatus[row].sum = value;
				}
				else
				{
					if (value > controller.loggingDataForStatus[row].max) controller.loggingDataForStatus[row].max = value;
					if (value < controller.loggingDataForStatus[row].min) controller.loggingDataForStatus[row].min = value;
					controller.loggingDataForStatus[row].sum += value;
				}
				controller.loggingDataForStatus[row].count++;
				row++;

				value = controller.recent_data[49] * 0.1;
				if (controller.loggingDataForStatus[row].count == 0)
				{
					controller.loggingDataForStatus[row].max = value;
					controller.loggingDataForStatus[row].min = value;
					controller.loggingDataForStatus[row].sum = value;
				}
				else
				{
					if (value > controller.loggingDataForStatus[row].max) controller.loggingDataForStatus[row].max = value;
					if (value < controller.loggingDataForStatus[row].min) controller.loggingDataForStatus[row].min = value;
					controller.loggingDataForStatus[row].sum += value;
				}
				controller.loggingDataForStatus[row].count++;
				row++;

				value = controller.recent_data[50] * 0.1;
				if (controller.loggingDataForStatus[row].count == 0)
				{
					controller.loggingDataForStatus[row].max = value;
					controller.loggingDataForStatus[row].min = value;
					controller.loggingDataForStatus[row].sum = value;
				}
				else
				{
					if (value > controller.loggingDataForStatus[row].max) controller.loggingDataForStatus[row].max = value;
					if (value < controller.loggingDataForStatus[row].min) controller.loggingDataForStatus[row].min = value;
					controller.loggingDataForStatus[row].sum += value;
				}
				controller.loggingDataForStatus[row].count++;
				row++;


				// Unit 2 is logged only while bit 0x0001 of recent_data[320] is set. Example: with
				// only bit 0x0004 set, unit 4 fills rows 7 to 13 instead of 21 to 27.
				if ((controller.recent_data[320] & 0x0001) > 0)
				{
					// Unit 2 reads indices 51-54 and 56-58, skipping 55, for trend addresses
					// 251-254 and 256-258.
					value = controller.recent_data[51] * 0.1;
					if (controller.loggingDataForStatus[row].count == 0)
					{
						controller.loggingDataForStatus[row].max = value;
						controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum = value;
					}
					else
					{
						if (value > controller.loggingDataForStatus[row].max) controller.loggingDataForStatus[row].max = value;
						if (value < controller.loggingDataForStatus[row].min) controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum += value;
					}
					controller.loggingDataForStatus[row].count++;
					row++;

					value = controller.recent_data[52] * 0.1;
					if (controller.loggingDataForStatus[row].count == 0)
					{
						controller.loggingDataForStatus[row].max = value;
						controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum = value;
					}
					else
					{
						if (value > controller.loggingDataForStatus[row].max) controller.loggingDataForStatus[row].max = value;
						if (value < controller.loggingDataForStatus[row].min) controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum += value;
					}
					controller.loggingDataForStatus[row].count++;
					row++;

					value = controller.recent_data[53] * 0.1;
					if (controller.loggingDataForStatus[row].count == 0)
					{
						controller.loggingDataForStatus[row].max = value;
						controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum = value;
					}
					else
					{
						if (value > controller.loggingDataForStatus[row].max) controller.loggingDataForStatus[row].max = value;
						if (value < controller.loggingDataForStatus[row].min) controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum += value;
					}
					controller.loggingDataForStatus[row].count++;
					row++;

					value = controller.recent_data[54] * 0.1;
					if (controller.loggingDataForStatus[row].count == 0)
					{
						controller.loggingDataForStatus[row].max = value;
						controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum = value;
					}
					else
					{
						if (value > controller.loggingDataForStatus[row].max) controller.loggingDataForStatus[row].max = value;
						if (value < controller.loggingDataForStatus[row].min) controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum += value;
					}
					controller.loggingDataForStatus[row].count++;
					row++;

					value = controller.recent_data[56] * 0.1;
					if (controller.loggingDataForStatus[row].count == 0)
					{
						controller.loggingDataForStatus[row].max = value;
						controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum = value;
					}
					else
					{
						if (value > controller.loggingDataForStatus[row].max) controller.loggingDataForStatus[row].max = value;
						if (value < controller.loggingDataForStatus[row].min) controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum += value;
					}
					controller.loggingDataForStatus[row].count++;
					row++;

					value = controller.recent_data[57] * 0.1;
					if (controller.loggingDataForStatus[row].count == 0)
					{
						controller.loggingDataForStatus[row].max = value;
						controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum = value;
					}
					else
					{
						if (value > controller.loggingDataForStatus[row].max) controller.loggingDataForStatus[row].max = value;
						if (value < controller.loggingDataForStatus[row].min) controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum += value;
					}
					controller.loggingDataForStatus[row].count++;
					row++;

					value = controller.recent_data[58] * 0.1;
					if (controller.loggingDataForStatus[row].count == 0)
					{
						controller.loggingDataForStatus[row].max = value;
						controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum = value;
					}
					else
					{
						if (value > controller.loggingDataForStatus[row].max) controller.loggingDataForStatus[row].max = value;
						if (value < controller.loggingDataForStatus[row].min) controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum += value;
					}
					controller.loggingDataForStatus[row].count++;
					row++;
				}
				

				// Unit 3, gated by bit 0x0002, reads indices 59-62 and 64-66 into the next free
				// rows.
				if ((controller.recent_data[320] & 0x0002) > 0)
				{
					value = controller.recent_data[59] * 0.1;
					if (controller.loggingDataForStatus[row].count == 0)
					{
						controller.loggingDataForStatus[row].max = value;
						controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum = value;
					}
					else
					{
						if (value > controller.loggingDataForStatus[row].max) controller.loggingDataForStatus[row].max = value;
						if (value < controller.loggingDataForStatus[row].min) controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum += value;
					}
					controller.loggingDataForStatus[row].count++;
					row++;

					value = controller.recent_data[60] * 0.1;
					if (controller.loggingDataForStatus[row].count == 0)
					{
						controller.loggingDataForStatus[row].max = value;
						controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum = value;
					}
					else
					{
						if (value > controller.loggingDataForStatus[row].max) controller.loggingDataForStatus[row].max = value;
						if (value < controller.loggingDataForStatus[row].min) controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum += value;
					}
					controller.loggingDataForStatus[row].count++;
					row++;

					value = controller.recent_data[61] * 0.1;
					if (controller.loggingDataForStatus[row].count == 0)
					{
						controller.loggingDataForStatus[row].max = value;
						controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum = value;
					}
					else
					{
						if (value > controller.loggingDataForStatus[row].max) controller.loggingDataForStatus[row].max = value;
						if (value < controller.loggingDataForStatus[row].min) controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum += value;
					}
					controller.loggingDataForStatus[row].count++;
					row++;

					value = controller.recent_data[62] * 0.1;
					if (controller.loggingDataForStatus[row].count == 0)
					{
						controller.loggingDataForStatus[row].max = value;
						controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum = value;
					}
					else
					{
						if (value > controller.loggingDataForStatus[row].max) controller.loggingDataForStatus[row].max = value;
						if (value < controller.loggingDataForStatus[row].min) controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum += value;
					}
					controller.loggingDataForStatus[row].count++;
					row++;

					value = controller.recent_data[64] * 0.1;
					if (controller.loggingDataForStatus[row].count == 0)
					{
						controller.loggingDataForStatus[row].max = value;
						controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum = value;
					}
					else
					{
						if (value > controller.loggingDataForStatus[row].max) controller.loggingDataForStatus[row].max = value;
						if (value < controller.loggingDataForStatus[row].min) controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum += value;
					}
					controller.loggingDataForStatus[row].count++;
					row++;

					value = controller.recent_data[65] * 0.1;
					if (controller.loggingDataForStatus[row].count == 0)
					{
						controller.loggingDataForStatus[row].max = value;
						controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum = value;
					}
					else
					{
						if (value > controller.loggingDataForStatus[row].max) controller.loggingDataForStatus[row].max = value;
						if (value < controller.loggingDataForStatus[row].min) controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum += value;
					}
					controller.loggingDataForStatus[row].count++;
					row++;

					value = controller.recent_data[66] * 0.1;
					if (controller.loggingDataForStatus[row].count == 0)
					{
						controller.loggingDataForStatus[row].max = value;
						controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum = value;
					}
					else
					{
						if (value > controller.loggingDataForStatus[row].max) controller.loggingDataForStatus[row].max = value;
						if (value < controller.loggingDataForStatus[row].min) controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum += value;
					}
					controller.loggingDataForStatus[row].count++;
					row++;
				}


				// Unit 4, gated by bit 0x0004, reads indices 67-70 and 72-74.
				if ((controller.recent_data[320] & 0x0004) > 0)
				{
					value = controller.recent_data[67] * 0.1;
					if (controller.loggingDataForStatus[row].count == 0)
					{
						controller.loggingDataForStatus[row].max = value;
						controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum = value;
					}
					else
					{
						if (value > controller.loggingDataForStatus[row].max) controller.loggingDataForStatus[row].max = value;
						if (value < controller.loggingDataForStatus[row].min) controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum += value;
					}
					controller.loggingDataForStatus[row].count++;
					row++;

					value = controller.recent_data[68] * 0.1;
					if (controller.loggingDataForStatus[row].count == 0)
					{
						controller.loggingDataForStatus[row].max = value;
						controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum = value;
					}
					else
					{
						if (value > controller.loggingDataForStatus[row].max) controller.loggingDataForStatus[row].max = value;
						if (value < controller.loggingDataForStatus[row].min) controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum += value;
					}
					controller.loggingDataForStatus[row].count++;
					row++;

					value = controller.recent_data[69] * 0.1;
					if (controller.loggingDataForStatus[row].count == 0)
					{
						controller.loggingDataForStatus[row].max = value;
						controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum = value;
					}
					else
					{
						if (value > controller.loggingDataForStatus[row].max) controller.loggingDataForStatus[row].max = value;
						if (value < controller.loggingDataForStatus[row].min) controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum += value;
					}
					controller.loggingDataForStatus[row].count++;
					row++;

					value = controller.recent_data[70] * 0.1;
					if (controller.loggingDataForStatus[row].count == 0)
					{
						controller.loggingDataForStatus[row].max = value;
						controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum = value;
					}
					else
					{
						if (value > controller.loggingDataForStatus[row].max) controller.loggingDataForStatus[row].max = value;
						if (value < controller.loggingDataForStatus[row].min) controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum += value;
					}
					controller.loggingDataForStatus[row].count++;
					row++;

					value = controller.recent_data[72] * 0.1;
					if (controller.loggingDataForStatus[row].count == 0)
					{
						controller.loggingDataForStatus[row].max = value;
						controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum = value;
					}
					else
					{
						if (value > controller.loggingDataForStatus[row].max) controller.loggingDataForStatus[row].max = value;
						if (value < controller.loggingDataForStatus[row].min) controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum += value;
					}
					controller.loggingDataForStatus[row].count++;
					row++;

					value = controller.recent_data[73] * 0.1;
					if (controller.loggingDataForStatus[row].count == 0)
					{
						controller.loggingDataForStatus[row].max = value;
						controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum = value;
					}
					else
					{
						if (value > controller.loggingDataForStatus[row].max) controller.loggingDataForStatus[row].max = value;
						if (value < controller.loggingDataForStatus[row].min) controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum += value;
					}
					controller.loggingDataForStatus[row].count++;
					row++;

					value = controller.recent_data[74] * 0.1;
					if (controller.loggingDataForStatus[row].count == 0)
					{
						controller.loggingDataForStatus[row].max = value;
						controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum = value;
					}
					else
					{
						if (value > controller.loggingDataForStatus[row].max) controller.loggingDataForStatus[row].max = value;
						if (value < controller.loggingDataForStatus[row].min) controller.loggingDataForStatus[row].min = value;
						controller.loggingDataForStatus[row].sum += value;
					}
					controller.loggingDataForStatus[row].count++;
					// With all three bits set, row ends at 28, so loggingDataForStatus must have
					// at least 28 entries.
					row++;
				}
			}
			#endregion

		}




		/// <summary>
		/// Turns each logged row into a trend item of max, average and min, each rounded to one
		/// decimal, under the address the row was logged for. It then clears the buffers and
		/// restarts the logging clock. It walks the rows in the same packed order as
		/// TrendDataLogging and uses the current bits of recent_data[320] to decide which units are
		/// present. Those bits must therefore match the ones seen during logging for row k to reach
		/// the right address.
		/// </summary>
		public TrendLogItems SummaryTrendData(Control controller)
		{
			// Reused for every row; all three are set again before each AddTrendItem, so nothing
			// carries over between rows.
			double max = 0;
			double min = 0;
			double avg = 0;

			TrendLogItems trend = new TrendLogItems(controller);

			#region # 저압/고압/유압/토출/오일/흡입/전류 - 온도(01) + 압력(23)
			int row = 0;
			// A row with no samples gets no trend item at all; the check also keeps the average
			// from dividing a zero sum by a zero count, which would give NaN.
			if (controller.loggingDataForStatus[row].count > 0)
			{
				max = controller.loggingDataForStatus[row].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[row].min;
				min = Math.Round(min, 1);
				// Average over the period: samples 25.3 and 25.7 give 51.0 / 2 = 25.5, and the
				// rounding keeps one decimal.
				avg = (double)controller.loggingDataForStatus[row].sum / controller.loggingDataForStatus[row].count;
				avg = Math.Round(avg, 1);
				trend.AddTrendItem(243, max, avg, min, 0);
			}

			row++;
			// Row 1 goes to address 244; rows and addresses keep TrendDataLogging's pairing of
			// recent_data[n] with address 200 + n.
			if (controller.loggingDataForStatus[row].count > 0)
			{
				max = controller.loggingDataForStatus[row].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[row].min;
				min = Math.Round(min, 1);
				avg = (double)controller.loggingDataForStatus[row].sum / controller.loggingDataForStatus[row].count;
				avg = Math.Round(avg, 1);
				trend.AddTrendItem(244, max, avg, min, 0);
			}

			row++;
			if (controller.loggingDataForStatus[row].count > 0)
			{
				max = controller.loggingDataForStatus[row].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[row].min;
				min = Math.Round(min, 1);
				avg = (double)controller.loggingDataForStatus[row].sum / controller.loggingDataForStatus[row].count;
				avg = Math.Round(avg, 1);
				trend.AddTrendItem(245, max, avg, min, 0);
			}

			row++;
			if (controller.loggingDataForStatus[row].count > 0)
			{
				max = controller.loggingDataForStatus[row].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[row].min;
				min = Math.Round(min, 1);
				avg = (double)controller.loggingDataForStatus[row].sum / controller.loggingDataForStatus[row].count;
				avg = Math.Round(avg, 1);
				trend.AddTrendItem(246, max, avg, min, 0);
			}

			row++;
			if (controller.loggingDataForStatus[row].count > 0)
			{
				max = controller.loggingDataForStatus[row].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[row].min;
				min = Math.Round(min, 1);
				avg = (double)controller.loggingDataForStatus[row].sum / controller.loggingDataForStatus[row].count;
				avg = Math.Round(avg, 1);
				trend.AddTrendItem(248, max, avg, min, 0);
			}

			row++;
			if (controller.loggingDataForStatus[row].count > 0)
			{
				max = controller.loggingDataForStatus[row].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[row].min;
				min = Math.Round(min, 1);
				avg = (double)controller.loggingDataForStatus[row].sum / controller.loggingDataForStatus[row].count;
				avg = Math.Round(avg, 1);
				trend.AddTrendItem(249, max, avg, min, 0);
			}

			row++;
			if (controller.loggingDataForStatus[row].count > 0)
			{
				max = controller.loggingDataForStatus[row].max;
				max = Math.Round(max, 1);
				min = controller.loggingDataForStatus[row].min;
				min = Math.Round(min, 1);
				avg = (double)controller.loggingDataForStatus[row].sum / controller.loggingDataForStatus[row].count;
				avg = Math.Round(avg, 1);
				trend.AddTrendItem(250, max, avg, min, 0);
			}
			// row is now 7, the first row of whichever unit was logged next.
			row++;

			// Same gate as in TrendDataLogging; unit 2's rows exist only if this bit was also set
			// while logging.
			if ((controller.recent_data[320] & 0x0001) > 0)
			{
				if (controller.loggingDataForStatus[row].count > 0)
				{
					max = controller.loggingDataForStatus[row].max;
					max = Math.Round(max, 1);
					min = controller.loggingDataForStatus[row].min;
					min = Math.Round(min, 1);
					avg = (double)controller.loggingDataForStatus[row].sum / controller.loggingDataForStatus[row].count;
					avg = Math.Round(avg, 1);
					trend.AddTrendItem(251, max, avg, min, 0);
				}

				row++;
				if (controller.loggingDataForStatus[row].count > 0)
				{
					max = controller.loggingDataForStatus[row].max;
					max = Math.Round(max, 1);
					min = controller.loggingDataForStatus[row].min;
					min = Math.Round(min, 1);
					avg = (double)controller.loggingDataForStatus[row].sum / controller.loggingDataForStatus[row].count;
					avg = Math.Round(avg, 1);
					trend.AddTrendItem(252, max, avg, min, 0);
				}

				row++;
				if (controller.loggingDataForStatus[row].count > 0)
				{
					max = controller.loggingDataForStatus[row].max;
					max = Math.Round(max, 1);
					min = controller.loggingDataForStatus[row].min;
					min = Math.Round(min, 1);
					avg = (double)controller.loggingDataForStatus[row].sum / controller.loggingDataForStatus[row].count;
					avg = Math.Round(avg, 1);
					trend.AddTrendItem(253, max, avg, min, 0);
				}

				row++;
				if (controller.loggingDataForStatus[row].count > 0)
				{
					max = controller.loggingDataForStatus[row].max;
					max = Math.Round(max, 1);
					min = controller.loggingDataForStatus[row].min;
					min = Math.Round(min, 1);
					avg = (double)controller.loggingDataForStatus[row].sum / controller.loggingDataForStatus[row].count;
					avg = Math.Round(avg, 1);
					trend.AddTrendItem(254, max, avg, min, 0);
				}

				row++;
				if (controller.loggingDataForStatus[row].count > 0)
				{
					max = controller.loggingDataForStatus[row].max;
					max = Math.Round(max, 1);
					min = controller.loggingDataForStatus[row].min;
					min = Math.Round(min, 1);
					avg = (double)controller.loggingDataForStatus[row].sum / controller.loggingDataForStatus[row].count;
					avg = Math.Round(avg, 1);
					trend.AddTrendItem(256, max, avg, min, 0);
				}

				row++;
				if (controller.loggingDataForStatus[row].count > 0)
				{
					max = controller.loggingDataForStatus[row].max;
					max = Math.Round(max, 1);
					min = controller.loggingDataForStatus[row].min;
					min = Math.Round(min, 1);
					avg = (double)controller.loggingDataForStatus[row].sum / controller.loggingDataForStatus[row].count;
					avg = Math.Round(avg, 1);
					trend.AddTrendItem(257, max, avg, min, 0);
				}

				row++;
				if (controller.loggingDataForStatus[row].count > 0)
				{
					max = controller.loggingDataForStatus[row].max;
					max = Math.Round(max, 1);
					min = controller.loggingDataForStatus[row].min;
					min = Math.Round(min, 1);
					avg = (double)controller.loggingDataForStatus[row].sum / controller.loggingDataForStatus[row].count;
					avg = Math.Round(avg, 1);
					trend.AddTrendItem(258, max, avg, min, 0);
				}
				row++;
			}

			// Unit 3; if unit 2 is off, row is still 7 here, so unit 3's first item is read from
			// row 7.
			if ((controller.recent_data[320] & 0x0002) > 0)
			{
				if (controller.loggingDataForStatus[row].count > 0)
				{
					max = controller.loggingDataForStatus[row].max;
					max = Math.Round(max, 1);
					min = controller.loggingDataForStatus[row].min;
					min = Math.Round(min, 1);
					avg = (double)controller.loggingDataForStatus[row].sum / controller.loggingDataForStatus[row].count;
					avg = Math.Round(avg, 1);
					trend.AddTrendItem(259, max, avg, min, 0);
				}

				row++;
				if (controller.loggingDataForStatus[row].count > 0)
				{
					max = controller.loggingDataForStatus[row].max;
					max = Math.Round(max, 1);
					min = controller.loggingDataForStatus[row].min;
					min = Math.Round(min, 1);
					avg = (double)controller.loggingDataForStatus[row].sum / controller.loggingDataForStatus[row].count;
					avg = Math.Round(avg, 1);
					trend.AddTrendItem(260, max, avg, min, 0);
				}

				row++;
				if (controller.loggingDataForStatus[row].count > 0)
				{
					max = controller.loggingDataForStatus[row].max;
					max = Math.Round(max, 1);
					min = controller.loggingDataForStatus[row].min;
					min = Math.Round(min, 1);
					avg = (double)controller.loggingDataForStatus[row].sum / controller.loggingDataForStatus[row].count;
					avg = Math.Round(avg, 1);
					trend.AddTrendItem(261, max, avg, min, 0);
				}

				row++;
				if (controller.loggingDataForStatus[row].count > 0)
				{
					max = controller.loggingDataForStatus[row].max;
					max = Math.Round(max, 1);
					min = controller.loggingDataForStatus[row].min;
					min = Math.Round(min, 1);
					avg = (double)controller.loggingDataForStatus[row].sum / controller.loggingDataForStatus[row].count;
					avg = Math.Round(avg, 1);
					trend.AddTrendItem(262, max, avg, min, 0);
				}

				row++;
				if (controller.loggingDataForStatus[row].count > 0)
				{
					max = controller.loggingDataForStatus[row].max;
					max = Math.Round(max, 1);
					min = controller.loggingDataForStatus[row].min;
					min = Math.Round(min, 1);
					avg = (double)controller.loggingDataForStatus[row].sum / controller.loggingDataForStatus[row].count;
					avg = Math.Round(avg, 1);
					trend.AddTrendItem(264, max, avg, min, 0);
				}

				row++;
				if (controller.loggingDataForStatus[row].count > 0)
				{
					max = controller.loggingDataForStatus[row].max;
					max = Math.Round(max, 1);
					min = controller.loggingDataForStatus[row].min;
					min = Math.Round(min, 1);
					avg = (double)controller.loggingDataForStatus[row].sum / controller.loggingDataForStatus[row].count;
					avg = Math.Round(avg, 1);
					trend.AddTrendItem(265, max, avg, min, 0);
				}

				row++;
				if (controller.loggingDataForStatus[row].count > 0)
				{
					max = controller.loggingDataForStatus[row].max;
					max = Math.Round(max, 1);
					min = controller.loggingDataForStatus[row].min;
					min = Math.Round(min, 1);
					avg = (double)controller.loggingDataForStatus[row].sum / controller.loggingDataForStatus[row].count;
					avg = Math.Round(avg, 1);
					trend.AddTrendItem(266, max, avg, min, 0);
				}
				row++;
			}

			// Unit 4 is read from wherever the enabled earlier units left row: 7, 14 or 21.
			if ((controller.recent_data[320] & 0x0004) > 0)
			{
				if (controller.loggingDataForStatus[row].count > 0)
				{
					max = controller.loggingDataForStatus[row].max;
					max = Math.Round(max, 1);
					min = controller.loggingDataForStatus[row].min;
					min = Math.Round(min, 1);
					avg = (double)controller.loggingDataForStatus[row].sum / controller.loggingDataForStatus[row].count;
					avg = Math.Round(avg, 1);
					trend.AddTrendItem(267, max, avg, min, 0);
				}

				row++;
				if (controller.loggingDataForStatus[row].count > 0)
				{
					max = controller.loggingDataForStatus[row].max;
					max = Math.Round(max, 1);
					min = controller.loggingDataForStatus[row].min;
					min = Math.Round(min, 1);
					avg = (double)controller.loggingDataForStatus[row].sum / controller.loggingDataForStatus[row].count;
					avg = Math.Round(avg, 1);
					trend.AddTrendItem(268, max, avg, min, 0);
				}

				row++;
				if (controller.loggingDataForStatus[row].count > 0)
				{
					max = controller.loggingDataForStatus[row].max;
					max = Math.Round(max, 1);
					min = controller.loggingDataForStatus[row].min;
					min = Math.Round(min, 1);
					avg = (double)controller.loggingDataForStatus[row].sum / controller.loggingDataForStatus[row].count;
					avg = Math.Round(avg, 1);
					trend.AddTrendItem(269, max, avg, min, 0);
				}

				row++;
				if (controller.loggingDataForStatus[row].count > 0)
				{
					max = controller.loggingDataForStatus[row].max;
					max = Math.Round(max, 1);
					min = controller.loggingDataForStatus[row].min;
					min = Math.Round(min, 1);
					avg = (double)controller.loggingDataForStatus[row].sum / controller.loggingDataForStatus[row].count;
					avg = Math.Round(avg, 1);
					trend.AddTrendItem(270, max, avg, min, 0);
				}

				row++;
				if (controller.loggingDataForStatus[row].count > 0)
				{
					max = controller.loggingDataForStatus[row].max;
					max = Math.Round(max, 1);
					min = controller.loggingDataForStatus[row].min;
					min = Math.Round(min, 1);
					avg = (double)controller.loggingDataForStatus[row].sum / controller.loggingDataForStatus[row].count;
					avg = Math.Round(avg, 1);
					trend.AddTrendItem(272, max, avg, min, 0);
				}

				row++;
				if (controller.loggingDataForStatus[row].count > 0)
				{
					max = controller.loggingDataForStatus[row].max;
					max = Math.Round(max, 1);
					min = controller.loggingDataForStatus[row].min;
					min = Math.Round(min, 1);
					avg = (double)controller.loggingDataForStatus[row].sum / controller.loggingDataForStatus[row].count;
					avg = Math.Round(avg, 1);
					trend.AddTrendItem(273, max, avg, min, 0);
				}

				row++;
				if (controller.loggingDataForStatus[row].count > 0)
				{
					max = controller.loggingDataForStatus[row].max;
					max = Math.Round(max, 1);
					min = controller.loggingDataForStatus[row].min;
					min = Math.Round(min, 1);
					avg = (double)controller.loggingDataForStatus[row].sum / controller.loggingDataForStatus[row].count;
					avg = Math.Round(avg, 1);
					trend.AddTrendItem(274, max, avg, min, 0);
				}
				row++;
			}
			#endregion

			// Buffers are reset only after every row has been read, so the next summary covers
			// only samples logged after this call.
			controller.ClearLoggingBuffer();
			// Marks the start of the next logging period.
			controller.first_data_logging_time = DateTime.Now;

			return trend;
		}



		/// <summary>
		/// Writes this controller's daily block starting at column datum, then advances datum by 28
		/// for the next block. Any exception returns false, and datum is left unchanged.
		/// </summary>
		public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Control controller, Dictionary<ushort, LogValue[]> log)
		{
			try
			{
				// The layout is drawn before the values, and both use the same datum so header
				// columns and data columns line up.
				ExcelBaseLayout_Daily(worksheet, datum, controller.Name);
				ExcelPrintData_Daily(worksheet, datum, log);

				// 28 columns per block: four units of seven channels, columns datum to datum + 27.
				datum += 28;
			}
			catch
			{
				return false;
			}

			return true;
		}



		/// <summary>
		/// Lists all 28 channels with their trend addresses in the same unit-by-unit order used for
		/// the daily sheet and the printout. Unlike GetTrendDataItems, it does not look at the unit
		/// bits, so units that are switched off are included.
		/// </summary>
		public ExcelTrendGroup ExcelExportTemplate(Control controller)
		{
			// Labels are the unit prefix plus the channel name, the same strings GetTrendDataItems
			// produces, and the addresses follow GetTrendDataItemAddress index by index.
			ExcelTrendGroup group = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[] {
				new ExcelTrenditems("1호기-저압", 243),
				new ExcelTrenditems("1호기-고압", 244),
				new ExcelTrenditems("1호기-유압", 245),
				new ExcelTrenditems("1호기-토출", 246),
				new ExcelTrenditems("1호기-오일", 248),
				new ExcelTrenditems("1호기-흡입", 249),
				new ExcelTrenditems("1호기-전류", 250),

				new ExcelTrenditems("2호기-저압", 251),
				new ExcelTrenditems("2호기-고압", 252),
				new ExcelTrenditems("2호기-유압", 253),
				new ExcelTrenditems("2호기-토출", 254),
				new ExcelTrenditems("2호기-오일", 256),
				new ExcelTrenditems("2호기-흡입", 257),
				new ExcelTrenditems("2호기-전류", 258),

				new ExcelTrenditems("3호기-저압", 259),
				new ExcelTrenditems("3호기-고압", 260),
				new ExcelTrenditems("3호기-유압", 261),
				new ExcelTrenditems("3호기-토출", 262),
				new ExcelTrenditems("3호기-오일", 264),
				new ExcelTrenditems("3호기-흡입", 265),
				new ExcelTrenditems("3호기-전류", 266),

				new ExcelTrenditems("4호기-저압", 267),
				new ExcelTrenditems("4호기-고압", 268),
				new ExcelTrenditems("4호기-유압", 269),
				new ExcelTrenditems("4호기-토출", 270),
				new ExcelTrenditems("4호기-오일", 272),
				new ExcelTrenditems("4호기-흡입", 273),
				new ExcelTrenditems("4호기-전류", 274),
			});

			return group;
		}



		/// <summary>
		/// Draws one controller's 28-column header block on the daily sheet. Row 4 holds the
		/// controller name across the block, row 5 the four unit labels of seven columns each, and
		/// row 6 the seven channel labels repeated for each unit. It then adds borders, column
		/// separators and dotted row lines down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
		/// </summary>
		private void ExcelBaseLayout_Daily(ExcelWorksheet ws, int datum, string controllerName)
		{
			// ExcelPrintData_Daily makes the same null check, so a null sheet leaves both steps
			// empty and ExcelPrintData still returns true.
			if (ws == null)
				return;

			// A
			int x;
			int y;
			string address = string.Empty;

			// GetAddress takes from-row, from-column, to-row, to-column; here it spans row 4 from
			// datum to datum + 27.
			x = datum + 27;
			address = ExcelCellBase.GetAddress(4, datum, 4, x);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

			// B
			x = datum + 6;
			// x++ hands over datum + 6 and then moves x to datum + 7. Trace for datum 1: columns
			// 1-7; then x = 8 + 6 = 14 for columns 8-14, 21 for 15-21 and 28 for 22-28.
			address = ExcelCellBase.GetAddress(5, datum, 5, x++);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "1호기");

			x = x + 6;
			address = ExcelCellBase.GetAddress(5, datum + 7, 5, x++);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "2호기");

			x = x + 6;
			address = ExcelCellBase.GetAddress(5, datum + 14, 5, x++);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "3호기");

			x = x + 6;
			address = ExcelCellBase.GetAddress(5, datum + 21, 5, x++);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "4호기");

			// down direction
			x = datum;
			// Arguments are evaluated left to right, so both column arguments read the same x
			// before x++ advances it; each channel label is a one-cell range.
			address = ExcelCellBase.GetAddress(6, x, 6, x++);
			ws.Cells[address].Merge = true;
			// Each channel keeps the same fill colour in every unit, so the seven colours repeat
			// four times across row 6.
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "저압");
			address = ExcelCellBase.GetAddress(6, x, 6, x++);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "고압");
			address = ExcelCellBase.GetAddress(6, x, 6, x++);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "유압");
			address = ExcelCellBase.GetAddress(6, x, 6, x++);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "토출");
			address = ExcelCellBase.GetAddress(6, x, 6, x++);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor10, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "오일");
			address = ExcelCellBase.GetAddress(6, x, 6, x++);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "흡입");
			address = ExcelCellBase.GetAddress(6, x, 6, x++);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor12, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "전류");

			// The second unit's seven labels start at datum + 7, where x now stands after the
			// first seven increments.
			address = ExcelCellBase.GetAddress(6, x, 6, x++);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "저압");
			address = ExcelCellBase.GetAddress(6, x, 6, x++);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "고압");
			address = ExcelCellBase.GetAddress(6, x, 6, x++);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "유압");
			address = ExcelCellBase.GetAddress(6, x, 6, x++);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "토출");
			address = ExcelCellBase.GetAddress(6, x, 6, x++);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor10, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "오일");
			address = ExcelCellBase.GetAddress(6, x, 6, x++);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "흡입");
			address = ExcelCellBase.GetAddress(6, x, 6, x++);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor12, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "전류");

			address = ExcelCellBase.GetAddress(6, x, 6, x++);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "저압");
			address = ExcelCellBase.GetAddress(6, x, 6, x++);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "고압");
			address = ExcelCellBase.GetAddress(6, x, 6, x++);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "유압");
			address = ExcelCellBase.GetAddress(6, x, 6, x++);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "토출");
			address = ExcelCellBase.GetAddress(6, x, 6, x++);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor10, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "오일");
			address = ExcelCellBase.GetAddress(6, x, 6, x++);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "흡입");
			address = ExcelCellBase.GetAddress(6, x, 6, x++);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor12, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "전류");

			address = ExcelCellBase.GetAddress(6, x, 6, x++);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "저압");
			address = ExcelCellBase.GetAddress(6, x, 6, x++);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "고압");
			address = ExcelCellBase.GetAddress(6, x, 6, x++);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "유압");
			address = ExcelCellBase.GetAddress(6, x, 6, x++);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "토출");
			address = ExcelCellBase.GetAddress(6, x, 6, x++);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor10, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "오일");
			address = ExcelCellBase.GetAddress(6, x, 6, x++);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "흡입");
			address = ExcelCellBase.GetAddress(6, x, 6, x++);
			ws.Cells[address].Merge = true;
			SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor12, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "전류");

			// Border
			x = datum + 27;
			// Both SetBorderAround calls reach down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT
			// across columns datum to datum + 27; this one starts at the name row 4, the next at
			// the channel-label row 6.
			SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(5, x),
							ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, x), ExcelBorderStyle.Thin);

			// Border
			x = datum + 27;
			SetBorderAround(ws, ExcelCellBase.GetAddress(6, datum), ExcelCellBase.GetAddress(6, x),
							ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, x), ExcelBorderStyle.Thin);

			x = datum + 27;
			// Solid lines above and below the channel-label row across all 28 columns.
			address = ExcelCellBase.GetAddress(6, datum, 6, x);
			ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
			ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

			x = datum;
			x += 7;
			address = ExcelCellBase.GetAddress(6, datum, 6, x);
			ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

			x = datum;
			// Right borders on columns datum to datum + 26 start at row 5, so the merged name cell
			// in row 4 gets no inner lines.
			address = ExcelCellBase.GetAddress(5, x, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, x);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
			x++;
			address = ExcelCellBase.GetAddress(5, x, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, x);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
			x++;
			address = ExcelCellBase.GetAddress(5, x, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, x);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
			x++;
			address = ExcelCellBase.GetAddress(5, x, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, x);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
			x++;
			address = ExcelCellBase.GetAddress(5, x, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, x);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
			x++;
			address = ExcelCellBase.GetAddress(5, x, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, x);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
			x++;
			address = ExcelCellBase.GetAddress(5, x, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, x);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
			x++;
			address = ExcelCellBase.GetAddress(5, x, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, x);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
			x++;
			address = ExcelCellBase.GetAddress(5, x, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, x);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
			x++;
			address = ExcelCellBase.GetAddress(5, x, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, x);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
			x++;
			address = ExcelCellBase.GetAddress(5, x, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, x);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
			x++;
			address = ExcelCellBase.GetAddress(5, x, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, x);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
			x++;
			address = ExcelCellBase.GetAddress(5, x, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, x);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
			x++;
			address = ExcelCellBase.GetAddress(5, x, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, x);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
			x++;
			address = ExcelCellBase.GetAddress(5, x, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, x);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
			x++;
			address = ExcelCellBase.GetAddress(5, x, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, x);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
			x++;
			address = ExcelCellBase.GetAddress(5, x, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, x);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
			x++;
			address = ExcelCellBase.GetAddress(5, x, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, x);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
			x++;
			address = ExcelCellBase.GetAddress(5, x, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, x);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
			x++;
			address = ExcelCellBase.GetAddress(5, x, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, x);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
			x++;
			address = ExcelCellBase.GetAddress(5, x, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, x);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
			x++;
			address = ExcelCellBase.GetAddress(5, x, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, x);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
			x++;
			address = ExcelCellBase.GetAddress(5, x, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, x);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
			x++;
			address = ExcelCellBase.GetAddress(5, x, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, x);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
			x++;
			address = ExcelCellBase.GetAddress(5, x, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, x);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
			x++;
			address = ExcelCellBase.GetAddress(5, x, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, x);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
			x++;
			address = ExcelCellBase.GetAddress(5, x, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, x);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
			x++;
			// The last column, datum + 27, starts at row 4 so the name cell also gets its right
			// edge.
			address = ExcelCellBase.GetAddress(4, x, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, x);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			// Convert.ToChar followed by the implicit char-to-int conversion gives back the same
			// number, so y is datum + 27.
			y = Convert.ToChar(datum + 27);
			// Dotted lines go under data rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT; the
			// last data row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, is left to the borders drawn
			// above.
			for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
			{
				address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, y);
				ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
			}
		}



		/// <summary>
		/// Writes the logged values of the 28 trend addresses into columns datum to datum + 27, one
		/// address per column through ExcelPrintLogValues, in the same order as the header row.
		/// </summary>
		private void ExcelPrintData_Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
		{
			if (ws == null)
				return;

			// Without logs no values are written, and the header drawn by ExcelBaseLayout_Daily
			// stays empty.
			if (logValues == null)
				return;

			int x;
			string address = string.Empty; ;

			x = datum;
			// 246 is followed directly by 248, so unit 1's seven columns hold 243-246 and 248-250;
			// each later unit repeats this gap.
			ExcelPrintLogValues(ws, logValues, 243, x++, false);
			ExcelPrintLogValues(ws, logValues, 244, x++, false);
			ExcelPrintLogValues(ws, logValues, 245, x++, false);
			ExcelPrintLogValues(ws, logValues, 246, x++, false);
			ExcelPrintLogValues(ws, logValues, 248, x++, false);
			ExcelPrintLogValues(ws, logValues, 249, x++, false);
			ExcelPrintLogValues(ws, logValues, 250, x++, false);
			ExcelPrintLogValues(ws, logValues, 251, x++, false);
			ExcelPrintLogValues(ws, logValues, 252, x++, false);
			ExcelPrintLogValues(ws, logValues, 253, x++, false);
			ExcelPrintLogValues(ws, logValues, 254, x++, false);
			ExcelPrintLogValues(ws, logValues, 256, x++, false);
			ExcelPrintLogValues(ws, logValues, 257, x++, false);
			ExcelPrintLogValues(ws, logValues, 258, x++, false);
			ExcelPrintLogValues(ws, logValues, 259, x++, false);
			ExcelPrintLogValues(ws, logValues, 260, x++, false);
			ExcelPrintLogValues(ws, logValues, 261, x++, false);
			ExcelPrintLogValues(ws, logValues, 262, x++, false);
			ExcelPrintLogValues(ws, logValues, 264, x++, false);
			ExcelPrintLogValues(ws, logValues, 265, x++, false);
			ExcelPrintLogValues(ws, logValues, 266, x++, false);
			ExcelPrintLogValues(ws, logValues, 267, x++, false);
			ExcelPrintLogValues(ws, logValues, 268, x++, false);
			ExcelPrintLogValues(ws, logValues, 269, x++, false);
			ExcelPrintLogValues(ws, logValues, 270, x++, false);
			ExcelPrintLogValues(ws, logValues, 272, x++, false);
			ExcelPrintLogValues(ws, logValues, 273, x++, false);
			ExcelPrintLogValues(ws, logValues, 274, x++, false);
		}



		/// <summary>
		/// Fills items with the display names of the enabled channels and returns their count. That
		/// is always unit 1's seven, plus seven for each of bits 0x0001, 0x0002 and 0x0004 of
		/// recent_data[320] that is set, so 7, 14, 21 or 28. Returns −1 when items is null.
		/// </summary>
		public int GetTrendDataItems(Control controller, List<string> items)
		{
			if (items == null)
				return -1;

			items.Clear();
			items.Add("1호기-저압");
			items.Add("1호기-고압");
			items.Add("1호기-유압");
			items.Add("1호기-토출");
			items.Add("1호기-오일");
			items.Add("1호기-흡입");
			items.Add("1호기-전류");

			// Same gates as TrendDataLogging; names are appended with no gaps, so with only bit
			// 0x0004 set, unit 4's names take positions 7 to 13.
			if ((controller.recent_data[320] & 0x0001) > 0)
			{
				items.Add("2호기-저압");
				items.Add("2호기-고압");
				items.Add("2호기-유압");
				items.Add("2호기-토출");
				items.Add("2호기-오일");
				items.Add("2호기-흡입");
				items.Add("2호기-전류");
			}

			if ((controller.recent_data[320] & 0x0002) > 0)
			{
				items.Add("3호기-저압");
				items.Add("3호기-고압");
				items.Add("3호기-유압");
				items.Add("3호기-토출");
				items.Add("3호기-오일");
				items.Add("3호기-흡입");
				items.Add("3호기-전류");
			}

			if ((controller.recent_data[320] & 0x0004) > 0)
			{
				items.Add("4호기-저압");
				items.Add("4호기-고압");
				items.Add("4호기-유압");
				items.Add("4호기-토출");
				items.Add("4호기-오일");
				items.Add("4호기-흡입");
				items.Add("4호기-전류");
			}

			return items.Count();
		}



		/// <summary>
		/// Maps a position in the full four-unit channel order to its trend address: index = 7 ×
		/// (unit − 1) + channel. So index 10 is unit 2's fourth channel, address 254. The fifth
		/// address of each unit (247, 255, 263, 271) never appears, and the unit bits are not
		/// consulted.
		/// </summary>
		public ushort GetTrendDataItemAddress(int index)
		{
			// 0xFFFF is returned for any index outside 0 to 27, negative ones included.
			ushort address = 0xFFFF;

			if (index == 0) address = 243;
			else if (index == 1) address = 244;
			else if (index == 2) address = 245;
			else if (index == 3) address = 246;
			else if (index == 4) address = 248;
			else if (index == 5) address = 249;
			else if (index == 6) address = 250;

			else if (index == 7) address = 251;
			else if (index == 8) address = 252;
			else if (index == 9) address = 253;
			else if (index == 10) address = 254;
			else if (index == 11) address = 256;
			else if (index == 12) address = 257;
			else if (index == 13) address = 258;

			else if (index == 14) address = 259;
			else if (index == 15) address = 260;
			else if (index == 16) address = 261;
			else if (index == 17) address = 262;
			else if (index == 18) address = 264;
			else if (index == 19) address = 265;
			else if (index == 20) address = 266;

			else if (index == 21) address = 267;
			else if (index == 22) address = 268;
			else if (index == 23) address = 269;
			else if (index == 24) address = 270;
			else if (index == 25) address = 272;
			else if (index == 26) address = 273;
			else if (index == 27) address = 274;

			return address;
		}



		/// <summary>
		/// Three, the number of blocks built in the constructor.
		/// </summary>
		public int GetPollingDataCount()
		{
			return _polling.Count;
		}



		/// <summary>
		/// Builds the request for block index with the given device id from that block's function,
		/// start and quantity; an index at or beyond the count returns null.
		/// </summary>
		public byte[] GetPollingData(byte id, int index)
		{
			if (index < _polling.Count)
				return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);

			return null;
		}



		/// <summary>
		/// Collects the three replies into the controller's buffer and returns true only when the
		/// third one, of the right length, has been added. DataBufferingCount picks the step, so
		/// replies must come in polling order. Any reply of the wrong length clears the buffer, and
		/// the set has to start again from the first block.
		/// </summary>
		public bool CheckRecvData(Control controller, byte[] packet, int length)
		{
			// The first reply is buffered from offset 0 with length − 2, header included. The
			// second is buffered from offset 3 with length − 5, leaving out its 3-byte header and
			// 2 trailing bytes, so its 240 data bytes follow the first block's data with no gap.
			if (controller.DataBufferingCount == 0)
			{
				/// 245 = 3 + 120 * 2 + 2
				if (length == 245)
					controller.BufferingData(packet, 0, length - 2);
				else
					controller.ClearDataBuffer();
			}
			else if (controller.DataBufferingCount == 1)
			{
				/// 245 = 3 + 120 * 2 + 2
				if (length == 245)
					controller.BufferingData(packet, 3, length - 5);
				else
					controller.ClearDataBuffer();
			}
			else
			{
				/// 181 = 3 + 88 * 2 + 2
				if (length == 181)
				{
					// Third reply from offset 3; this is the only path that returns true.
					controller.BufferingData(packet, 3, length - 3);
					return true;
				}
				else
				{
					// A wrong length here also discards the first two blocks.
					controller.ClearDataBuffer();
				}
			}
			return false;
		}



		/// <summary>
		/// PrintLogData places its 28 columns, 40 wide each, at offsets 0 to 1080 from leftOffset.
		/// </summary>
		public int GetPrintPageWidth()
		{
			return 1080;
		}



		/// <summary>
		/// Prints one block: the controller name, a row of 28 channel labels, a row of "measure"
		/// headings, and then the logged values of each address in its own 40-wide column, all
		/// measured from leftOffset. All four units are printed whatever the unit bits say.
		/// </summary>
		public void PrintLogData(Graphics g, Control controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
		{
			int top = 70;
			int width = GetPrintPageWidth();

			// The title rectangle is 50 high, but the label row begins 30 below top, at 100.
			DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, width, 50, mSFAlignmentCenter);

			top = top + 20 + 10;
            // Column k (0 to 27) starts at leftOffset + 40 × k; the last, unit 4's seventh
            // channel, starts at leftOffset + 1080.
            DrawTextWithRect("1호기    저압", g, mNormalFont, leftOffset+ 0, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("1호기    고압", g, mNormalFont, leftOffset + 40, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("1호기    유압", g, mNormalFont, leftOffset + 80, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("1호기    토출", g, mNormalFont, leftOffset + 120, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("1호기    오일", g, mNormalFont, leftOffset + 160, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("1호기    흡입", g, mNormalFont, leftOffset + 200, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("1호기    전류", g, mNormalFont, leftOffset + 240, top, 40, 20, mSFAlignmentCenter);

            DrawTextWithRect("2호기    저압", g, mNormalFont, leftOffset + 280, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("2호기    고압", g, mNormalFont, leftOffset + 320, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("2호기    유압", g, mNormalFont, leftOffset + 360, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("2호기    토출", g, mNormalFont, leftOffset + 400, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("2호기    오일", g, mNormalFont, leftOffset + 440, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("2호기    흡입", g, mNormalFont, leftOffset + 480, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("2호기    전류", g, mNormalFont, leftOffset + 520, top, 40, 20, mSFAlignmentCenter);

            DrawTextWithRect("3호기    저압", g, mNormalFont, leftOffset + 560, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("3호기    고압", g, mNormalFont, leftOffset + 600, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("3호기    유압", g, mNormalFont, leftOffset + 640, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("3호기    토출", g, mNormalFont, leftOffset + 680, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("3호기    오일", g, mNormalFont, leftOffset + 720, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("3호기    흡입", g, mNormalFont, leftOffset + 760, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("3호기    전류", g, mNormalFont, leftOffset + 800, top, 40, 20, mSFAlignmentCenter);

            DrawTextWithRect("4호기    저압", g, mNormalFont, leftOffset + 840, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("4호기    고압", g, mNormalFont, leftOffset + 880, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("4호기    유압", g, mNormalFont, leftOffset + 920, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("4호기    토출", g, mNormalFont, leftOffset + 960, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("4호기    오일", g, mNormalFont, leftOffset + 1000, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("4호기    흡입", g, mNormalFont, leftOffset + 1040, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect("4호기    전류", g, mNormalFont, leftOffset + 1080, top, 40, 20, mSFAlignmentCenter);

            // 구분 기준 20px 띄우고 출력하기
            top += 20;
            // The heading row is 20 below the labels, at 120, with the same 40-wide columns.
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 0, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 40, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 80, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 120, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 160, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 240, top, 40, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 280, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 320, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 360, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 440, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 480, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 520, top, 40, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 560, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 600, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 640, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 680, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 720, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 760, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 800, top, 40, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 840, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 880, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 920, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 960, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 1000, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 1040, top, 40, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 1080, top, 40, 20, mSFAlignmentCenter);
            top += 20;
			int tempTop = top; ;

			// Data starts at 140. leftOffset is a value parameter, so stepping it by 40 per column
			// moves only this call's copy, in step with the header positions above.
			PrintLogManyDataItem(g, 243, logValues, leftOffset, top, false, PageNo); // 1호기 저압
			leftOffset += 40;
			PrintLogManyDataItem(g, 244, logValues, leftOffset, top, false, PageNo); // 1호기 고압
			leftOffset += 40;
			PrintLogManyDataItem(g, 245, logValues, leftOffset, top, false, PageNo); // 1호기 유압
			leftOffset += 40;
			PrintLogManyDataItem(g, 246, logValues, leftOffset, top, false, PageNo); // 1호기 토출
			leftOffset += 40;
			PrintLogManyDataItem(g, 248, logValues, leftOffset, top, false, PageNo); // 1호기 오일
			leftOffset += 40;
			PrintLogManyDataItem(g, 249, logValues, leftOffset, top, false, PageNo); // 1호기 흡입
			leftOffset += 40;
			PrintLogManyDataItem(g, 250, logValues, leftOffset, top, false, PageNo); // 1호기 전류

			leftOffset += 40;
			PrintLogManyDataItem(g, 251, logValues, leftOffset, top, false, PageNo); // 2호기 저압
			leftOffset += 40;
			PrintLogManyDataItem(g, 252, logValues, leftOffset, top, false, PageNo); // 2호기 고압
			leftOffset += 40;
			PrintLogManyDataItem(g, 253, logValues, leftOffset, top, false, PageNo); // 2호기 유압
			leftOffset += 40;
			PrintLogManyDataItem(g, 254, logValues, leftOffset, top, false, PageNo); // 2호기 토출
			leftOffset += 40;
			PrintLogManyDataItem(g, 256, logValues, leftOffset, top, false, PageNo); // 2호기 오일
			leftOffset += 40;
			PrintLogManyDataItem(g, 257, logValues, leftOffset, top, false, PageNo); // 2호기 흡입
			leftOffset += 40;
			PrintLogManyDataItem(g, 258, logValues, leftOffset, top, false, PageNo); // 2호기 전류

			leftOffset += 40;
			PrintLogManyDataItem(g, 259, logValues, leftOffset, top, false, PageNo); // 3호기 저압
			leftOffset += 40;
			PrintLogManyDataItem(g, 260, logValues, leftOffset, top, false, PageNo); // 3호기 고압
			leftOffset += 40;
			PrintLogManyDataItem(g, 261, logValues, leftOffset, top, false, PageNo); // 3호기 유압
			leftOffset += 40;
			PrintLogManyDataItem(g, 262, logValues, leftOffset, top, false, PageNo); // 3호기 토출
			leftOffset += 40;
			PrintLogManyDataItem(g, 264, logValues, leftOffset, top, false, PageNo); // 3호기 오일
			leftOffset += 40;
			PrintLogManyDataItem(g, 265, logValues, leftOffset, top, false, PageNo); // 3호기 흡입
			leftOffset += 40;
			PrintLogManyDataItem(g, 266, logValues, leftOffset, top, false, PageNo); // 3호기 전류

			leftOffset += 40;
			PrintLogManyDataItem(g, 267, logValues, leftOffset, top, false, PageNo); // 4호기 저압
			leftOffset += 40;
			PrintLogManyDataItem(g, 268, logValues, leftOffset, top, false, PageNo); // 4호기 고압
			leftOffset += 40;
			PrintLogManyDataItem(g, 269, logValues, leftOffset, top, false, PageNo); // 4호기 유압
			leftOffset += 40;
			PrintLogManyDataItem(g, 270, logValues, leftOffset, top, false, PageNo); // 4호기 토출
			leftOffset += 40;
			PrintLogManyDataItem(g, 272, logValues, leftOffset, top, false, PageNo); // 4호기 오일
			leftOffset += 40;
			PrintLogManyDataItem(g, 273, logValues, leftOffset, top, false, PageNo); // 4호기 흡입
			leftOffset += 40;
			PrintLogManyDataItem(g, 274, logValues, leftOffset, top, false, PageNo); // 4호기 전류
		}



		/// <summary>
		/// Creates the detail view for this controller and runs InitializeUI before returning it.
		/// </summary>
		public XProtocol.DetailView.BaseDetailView GetDetailView(Control controller)
		{
			BaseDetailView bd = new DV_SCCoolerBitzer4cyclesMultiV133(controller, controller.Name);
			bd.InitializeUI();
			return bd;
		}

		public ControllerItem GetControllerItem(Control controller)
		{
			// Only the converter id, id and name are filled; the remaining string arguments are
			// empty, the number is 0 and the three bool arguments are false.
			return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, "", "", "", "", "", "", "", "", 0, false, false, false);
		}

		public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
		{
			// Resets the item through InitDataForNoReply; the controller is not used.
			item.InitDataForNoReply();
		}

		/// <summary>
		/// Copies the controller's running and warning flags onto the item and marks it connected;
		/// packet is not read.
		/// </summary>
		public void UpdateUIForControllerItem(ControllerItem item, Control controller, byte[] packet)
		{
			byte[] temp = new byte[2];
			short value;
			string stemp = string.Empty;

			item.IsRunning = controller.IsRunning;
			item.IsWarning = controller.IsWarning;
			item.IsConnected = true;

		}

		public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Control controller, byte[] packet)
		{
			// Floor-plan drawing is delegated to the shared
			// FPP_SCCoolerBitzer1cyclesPremiumCyvitixV330 instance, which receives this panel,
			// controller and packet unchanged.
			FPP_SCCoolerBitzer1cyclesPremiumCyvitixV330.Instance.UpdateFPP(panel, controller, packet);
		}

		public void RunControl(Common.Controller controller, bool bRun)
		{
			// Changes bit 0x0001 of register 335, the bit CheckControllerIsRunning reads; bRun
			// selects the new state, and "Run" and "Stop" are passed along with it.
			XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 335, 0x0001, bRun, "Run", "Stop");
		}


		/// <summary>
		/// Writes the PC's current time to the register block starting at 200 in the order hour,
		/// minute, second, day, month, year − 2000. For example, minute 5 is sent as 5, and a year
		/// in the 2000s is sent as its last two digits.
		/// </summary>
		public void SetClock(Control controller)
		{
			DateTime t = DateTime.Now;
			// DateTime.Now is read once, so all six fields come from the same instant.
			Byte[] data = base.GetFC16Packet(controller.ID, 200, new int[] { t.Hour, t.Minute, t.Second, t.Day, t.Month, t.Year - 2000 });
			// If no packet is built, nothing is sent.
			if (data == null)
				return;

			// Hands the packet and its full length to the protocol manager for this controller.
			XProtocolManager.Instance().SetCommandForController(controller, data, data.Length);
		}
	}
}
