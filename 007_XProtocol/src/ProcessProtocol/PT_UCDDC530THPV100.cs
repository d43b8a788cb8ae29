/*
 * Serves one controller type's register map to the rest of the program. It builds the two Modbus
 * read requests and joins their replies, then decodes run and alarm bits, setting-change messages
 * and display values from the register data, finding each register's position through CalAddress.
 * Per-controller statistics live on the Controller object: TrendDataLogging adds one sample per
 * call to five slots, and SummaryTrendData turns those slots into an interval summary and clears
 * them, so it must run after the samples it reports. Five trend addresses, 222, 223, 231, 232 and
 * 233, tie together the DB item list, the Excel template, the daily sheet and the printed log
 * page. Run/stop and clock writes go out through XProtocolManager, and the shared object comes
 * from Instance().
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Data;

using System.Drawing.Printing;
using System.Drawing;

using System.Windows;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Style;
using Common;
using Util;

namespace XProtocol.ProcessProtocol
{
	/// <summary>
	/// This class declares no instance fields; per-controller data lives on the Controller passed
	/// to each method, so the one object from Instance() can answer for every controller of this
	/// type.
	/// </summary>
	class PT_UCDDC530THPV100 : BaseProcessProtocolData, IProcessProtocolData
	{
		#region * for Common

		/// <summary>
		/// Builds the log line "itemName changedText : shown" for a written setting. The shown part
		/// is either the raw value plus the unit or a label for a coded value. The address picks
		/// the rule. An address with no case returns an empty string, and so does a coded address
		/// whose value matches none of its options, so callers must handle "". Example: address
		/// 300, value 5, unit "min" gives "itemName &lt;changed&gt; : 5min". Comparisons on the
		/// double are exact, so coded values must arrive as whole numbers.
		/// </summary>
		public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, UInt16 address, double value)
		{
			string retStr = string.Empty;
			switch(address)
			{
			// for only value
			case 259:
			case 260:
			case 262:
			case 263:
			case 264:
			case 265:
			case 266:
			case 273:
			case 277:
			case 279:
			case 280:
			case 287:
			case 288:
			case 289:
			case 300:
			case 301:
			case 307:
			case 308:
			case 309:
			case 310:
			case 311:
			case 312:
			case 317:
			case 318:
			case 319:
			case 320:
			case 321:
			case 322:
			case 323:
			case 324:
			case 344:
			case 345:
			case 346:
			case 347:
			case 348:
			case 349:
			case 350:
			case 351:
			case 352:
			case 353:
			case 354:
			case 355:
			case 358:
			case 359:
			case 361:
			case 363:
			case 364:
			case 365:
			case 366:
			case 367:
			case 368:
			case 369:
			case 370:
			case 371:
			case 372:
			case 373:
			case 374:
			case 375:
			case 376:
			case 377:
			case 378:
			case 379:
			case 380:
			case 381:
			case 382:
			case 383:
			case 384:
			case 385:
			case 386:
			case 387:
			case 388:
			case 389:
			case 390:
			case 391:
			case 392:
			case 393:
			case 395:
			case 396:
			case 398:
			case 400:
			case 402:
				// Plain numeric settings print the value with double's default formatting,
				// followed directly by the unit with no space between them.
				retStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
				break;

			// for ON/OFF or value
			case 261:
			case 267:
			case 268:
			case 269:
			case 270:
			case 271:
			case 272:
			case 302:
			case 303:
			case 304:
			case 326:
			case 327:
			case 328:
			case 329:
			case 330:
			case 331:
			case 332:
			case 333:
			case 334:
			case 335:
			case 336:
			case 337:
			case 338:
			case 341:
			case 342:
			case 343:
			case 404:
				// In this group zero means the function is switched off, so the "unused" label
				// replaces "0" plus unit; any other value prints as a number.
				if(value == 0)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
				else
					retStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
				break;

			// value
			case 274: // 카렌 흡입(기준)
				if(value == 0)
				{
					// Zero reads as "LP" only when ProtocolKey equals this exact string, compared
					// ordinally and case-sensitively; every other key shows the unused label.
					if(controller.ProtocolKey == "UCDDC530PREMIUMV111001")
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "LP");
					else
						retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
				}
				else
				{
					retStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
				}
				break;

			case 276: // EEV 사용 유무
				// Two-way selector; a value other than 0 or 1 leaves the result empty.
				if(value == 0)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "STH-CR5N");
				else if(value == 1)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "AI");
				break;

			case 278: // 압축기 간격 판단 기준
				// Three-way selector over 0, 1 and 2; any other value leaves the result empty.
				if(value == 0)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always"));
				else if(value == 1)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("interlock2"));
				else if(value == 2)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
				break;
			case 281:
				if(value == 0)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("supercooling"));
				else if(value == 1)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost"));
				break;
			case 282:
				if(value == 0)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("remote_stop"));
				else if(value == 1)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("door"));
				break;
			case 283:
				if(value == 0)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
				else if(value == 1)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi_output"));
				break;
			case 284: // 제상 방식(출력시점)
				if(value == 0)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
				else if(value == 1)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
				else if(value == 2)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
				else if(value == 3)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
				break;
			case 285: // 제상 운전
				// Six options, 0 to 5; option 2 joins two labels with no separator.
				if(value == 0)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
				else if(value == 1)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
				else if(value == 2)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle") + Res2Str("temper"));
				else if(value == 3)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
				else if(value == 4)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
				else if(value == 5)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_temp"));
				break;
			case 286: // 제상 운전 완료 모드
				if(value == 0)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
				else if(value == 1)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
				else if(value == 2)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_temp"));
				break;
			case 275:
			case 305:
			case 360:
				// One handler serves three addresses as an unused/used switch, so only itemName
				// tells them apart in the output.
				if(value == 0)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
				else if(value == 1)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
				break;
			case 313: // 보조 센서1 용도
			case 314: // 보조 센서2 용도
			case 315: // 보조 센서3 용도
			case 316: // 보조 센서4 용도
				// Sensor-role selector with options 0 to 6, shared by four addresses.
				if(value == 0)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
				else if(value == 1)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
				else if(value == 2)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
				else if(value == 3)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
				else if(value == 4)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
				else if(value == 5)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_record"));
				else if(value == 6)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi_record"));
				if(value == 0)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("air_blow"));
				break;
			case 339:
			case 340:
				// Here the off marker is -401 rather than 0, so 0 prints as a real value. For
				// example, -401 gives the unused label while -40 prints "-40" plus the unit.
				if(value == -401)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
				else
					retStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
				break;
			case 405:
				if(value == 0)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial"));
				else if(value == 1)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("switching"));
				break;
			case 362: // 냉각 모드
				if(value == 0)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("stop2"));
				else if(value == 1)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("normal_run"));
				break;
			case 394: // 송풍 모드
				if(value == 0)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("blast3"));
				else if(value == 1)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "INT");
				break;
			case 397:
			case 399:
			case 401:
				// Same pattern, with -11 as the off marker for these three addresses.
				if(value == -11)
					retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
				else
					retStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
				break;
			}
			
			return retStr;
		}
		
		/// <summary>
		/// Rebuilds items from alarm registers 255 to 257: each set bit adds one entry, keyed 0 to
		/// 30, with its label. Returns the number of entries, or -1 when items is null. data must
		/// hold bytes at the positions CalAddress gives for these addresses; a shorter buffer
		/// throws IndexOutOfRangeException.
		/// </summary>
		public int CheckWarningData(Common.Controller controller, byte [] data, Dictionary<int, string> items)
		{
			if(items == null)
				return -1;

			// Clearing first keeps the keys unique, so no Add below can hit a duplicate key.
			items.Clear();

			int startPos;
            // For register 255 the byte at startPos+1 supplies keys 0 to 7 (bit 0x01 is key 0, bit
            // 0x80 is key 7), and the byte at startPos supplies keys 8 to 15. A key therefore
            // equals its bit number when the pair is read with startPos as the high byte. For
            // example, bytes 0x00, 0x05 give keys 0 and 2.
            startPos = CalAddress.mGetConverterAddressPos(255);
			if((data[startPos + 1] & 0x01) > 0)
				items.Add(0, Res2Str("control_temper"));
			if((data[startPos + 1] & 0x02) > 0)
				items.Add(1, Res2Str("defrost_temper"));
			if((data[startPos + 1] & 0x04) > 0)
				items.Add(2, Res2Str("current"));
			if((data[startPos + 1] & 0x08) > 0)
				items.Add(3, "AI4");
			if((data[startPos + 1] & 0x10) > 0)
				items.Add(4, Res2Str("th_sensor_comm"));
			if((data[startPos + 1] & 0x20) > 0)
				items.Add(5, Res2Str("air_blower") + "1");
			if((data[startPos + 1] & 0x40) > 0)
				items.Add(6, Res2Str("air_blower") + "2");
			if((data[startPos + 1] & 0x80) > 0)
				items.Add(7, Res2Str("air_blower") + "3");

			if((data[startPos] & 0x01) > 0)
				items.Add(8, Res2Str("comp1"));
			if((data[startPos] & 0x02) > 0)
				items.Add(9, Res2Str("lp1"));
			if((data[startPos] & 0x04) > 0)
				items.Add(10, Res2Str("hp1"));
			if((data[startPos] & 0x08) > 0)
				items.Add(11, Res2Str("op"));
			if((data[startPos] & 0x10) > 0)
				items.Add(12, Res2Str("supercooling") + "/" + Res2Str("defrost"));
			if((data[startPos] & 0x20) > 0)
				items.Add(13, Res2Str("rp"));
			if((data[startPos] & 0x40) > 0)
				items.Add(14, Res2Str("condenser_pan1"));
			if((data[startPos] & 0x80) > 0)
				items.Add(15, Res2Str("condenser_pan2"));

            // Register 256 uses only its startPos+1 byte here, for keys 16 to 23.
            startPos = CalAddress.mGetConverterAddressPos(256);
			if((data[startPos + 1] & 0x01) > 0)
				items.Add(16, Res2Str("condenser_pan3"));
			if((data[startPos + 1] & 0x02) > 0)
				items.Add(17, Res2Str("lp_unstable"));
			if((data[startPos + 1] & 0x04) > 0)
				items.Add(18, "INT");
			if((data[startPos + 1] & 0x08) > 0)
				items.Add(19, Res2Str("low_temper"));
			if((data[startPos + 1] & 0x10) > 0)
				items.Add(20, Res2Str("high_temper"));
			if((data[startPos + 1] & 0x20) > 0)
				items.Add(21, Res2Str("low_humi"));
			if((data[startPos + 1] & 0x40) > 0)
				items.Add(22, Res2Str("high_humi"));
			if((data[startPos + 1] & 0x80) > 0)
				items.Add(23, Res2Str("th_sensor"));

            // Register 257 uses only the byte at startPos, bits 0x01 to 0x40, for keys 24 to 30.
            startPos = CalAddress.mGetConverterAddressPos(257);
			if((data[startPos] & 0x01) > 0)
				items.Add(24, Res2Str("pressure_sensor1"));
			if((data[startPos] & 0x02) > 0)
				items.Add(25, Res2Str("pressure_sensor1_comm"));
			if((data[startPos] & 0x04) > 0)
				items.Add(26, Res2Str("pressure_sensor2"));
			if((data[startPos] & 0x08) > 0)
				items.Add(27, Res2Str("pressure_sensor2_comm"));
			if((data[startPos] & 0x10) > 0)
				items.Add(28, Res2Str("sensor_low_pressure"));
			if((data[startPos] & 0x20) > 0)
				items.Add(29, Res2Str("sensor_high_pressure"));
			if((data[startPos] & 0x40) > 0)
				items.Add(30, Res2Str("sensor_hydraulics"));

			// The LINQ Count() on a dictionary returns the same number as its Count property.
			return items.Count();
		}
		
		/// <summary>
		/// The running state is bit 0x02 of the byte at position+1 of register 254. RunControl
		/// changes bit 1 of this same register through ChangeBit.
		/// </summary>
		public bool CheckControllerIsRunning(Common.Controller controller, byte [] data)
		{
            int offset = CalAddress.mGetConverterAddressPos(254);
			if((data[offset + 1] & 0x02) > 0)
				return true;

			return false;
		}
		
		/// <summary>
		/// Any nonzero byte in registers 255 to 258 counts as a warning. This test is wider than
		/// CheckWarningData, which names no item for register 258 or for the bits it does not test.
		/// So this method can return true while that item list comes back empty.
		/// </summary>
		public bool CheckControllerIsWarning(Common.Controller controller, byte [] data)
		{
			// 알람 메모리 영역
            int offset0 = CalAddress.mGetConverterAddressPos(255);
            int offset1 = CalAddress.mGetConverterAddressPos(256);
            int offset2 = CalAddress.mGetConverterAddressPos(257);
            int offset3 = CalAddress.mGetConverterAddressPos(258);
			
			if(data[offset0] > 0 || data[offset0 + 1] > 0)
				return true;
			if(data[offset1] > 0 || data[offset1 + 1] > 0)
				return true;
			if(data[offset2] > 0 || data[offset2 + 1] > 0)
				return true;
			if(data[offset3] > 0 || data[offset3 + 1] > 0)
				return true;

			return false;
		}

		/// <summary>
		/// Adds one sample to five running statistics in controller.loggingDataForStatus, slots 0
		/// to 4. Indices 22, 23, 31, 32 and 33 of recent_data are the trend addresses 222, 223,
		/// 231, 232 and 233 less 200, and each raw value is scaled by 0.1. A slot's first sample
		/// (count 0) seeds max, min and sum; later samples widen max and min and add to sum.
		/// </summary>
		public void TrendDataLogging(Common.Controller controller)
		{
			// sv_temper
            double sv_temper = controller.recent_data[22] * 0.1;
			// Seeding from the first sample matters: starting max and min at 0 would pin min at 0
			// for positive readings and max at 0 for negative ones.
			if(controller.loggingDataForStatus[0].count == 0)
			{
                controller.loggingDataForStatus[0].max = sv_temper;
                controller.loggingDataForStatus[0].min = sv_temper;
                controller.loggingDataForStatus[0].sum = sv_temper;
			}
			else
			{
                if (sv_temper > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = sv_temper;
                if (sv_temper < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = sv_temper;
                controller.loggingDataForStatus[0].sum += sv_temper;
			}
            controller.loggingDataForStatus[0].count++;

			// sv_humi
            double sv_humi = controller.recent_data[23] * 0.1;
			if(controller.loggingDataForStatus[1].count == 0)
			{
                controller.loggingDataForStatus[1].max = sv_humi;
                controller.loggingDataForStatus[1].min = sv_humi;
                controller.loggingDataForStatus[1].sum = sv_humi;
			}
			else
			{
                if (sv_humi > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = sv_humi;
                if (sv_humi < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = sv_humi;
                controller.loggingDataForStatus[1].sum += sv_humi;
			}
            controller.loggingDataForStatus[1].count++;

			// refrig_suc_t
            double refrig_suc_t = controller.recent_data[31] * 0.1;
			if(controller.loggingDataForStatus[2].count == 0)
			{
                controller.loggingDataForStatus[2].max = refrig_suc_t;
                controller.loggingDataForStatus[2].min = refrig_suc_t;
                controller.loggingDataForStatus[2].sum = refrig_suc_t;
			}
			else
			{
                if (refrig_suc_t > controller.loggingDataForStatus[2].max)
                    controller.loggingDataForStatus[2].max = refrig_suc_t;
                if (refrig_suc_t < controller.loggingDataForStatus[2].min)
                    controller.loggingDataForStatus[2].min = refrig_suc_t;
                controller.loggingDataForStatus[2].sum += refrig_suc_t;
			}
            controller.loggingDataForStatus[2].count++;

			// refrig_discharge_t
            double refrig_discharge_t = controller.recent_data[32] * 0.1;
			if(controller.loggingDataForStatus[3].count == 0)
			{
                controller.loggingDataForStatus[3].max = refrig_discharge_t;
                controller.loggingDataForStatus[3].min = refrig_discharge_t;
                controller.loggingDataForStatus[3].sum = refrig_discharge_t;
			}
			else
			{
                if (refrig_discharge_t > controller.loggingDataForStatus[3].max)
                    controller.loggingDataForStatus[3].max = refrig_discharge_t;
                if (refrig_discharge_t < controller.loggingDataForStatus[3].min)
                    controller.loggingDataForStatus[3].min = refrig_discharge_t;
                controller.loggingDataForStatus[3].sum += refrig_discharge_t;
			}
            controller.loggingDataForStatus[3].count++;

            // 전류
            double current = controller.recent_data[33] * 0.1;
            if (controller.loggingDataForStatus[4].count == 0)
            {
                controller.loggingDataForStatus[4].max = current;
                controller.loggingDataForStatus[4].min = current;
                controller.loggingDataForStatus[4].sum = current;
            }
            else
            {
                if (current > controller.loggingDataForStatus[4].max)
                    controller.loggingDataForStatus[4].max = current;
                if (current < controller.loggingDataForStatus[4].min)
                    controller.loggingDataForStatus[4].min = current;
                controller.loggingDataForStatus[4].sum += current;
            }
            controller.loggingDataForStatus[4].count++;

		}

        /// <summary>
        /// Closes a logging interval. For each slot with samples it adds max, average and min, each
        /// rounded to one decimal, under the slot's trend address. Slots with count 0 add nothing,
        /// so an interval without TrendDataLogging calls yields a summary with no items. Afterwards
        /// the buffers are cleared and first_data_logging_time restarts, so each call starts a
        /// fresh interval and no sample is summarized twice.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double max_val = 0;
            double min_val = 0;
            double avg_val = 0;


            Common.TrendLogItems summaryData = new Common.TrendLogItems(controller);

            // 설정온도
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max_val = controller.loggingDataForStatus[0].max;
                max_val = Math.Round(max_val, 1);
                min_val = controller.loggingDataForStatus[0].min;
                min_val = Math.Round(min_val, 1);
                // Continuing the example: 73.0 / 3 = 24.333…, which rounds to 24.3. Math.Round
                // without a mode sends exact midpoints to the even digit.
                avg_val = ((double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count);
                avg_val = Math.Round(avg_val, 1);
                // Temperature and humidity also pass a reference value, here recent_data[35], with
                // the true flag; the other three slots pass 0 and false.
                summaryData.AddTrendItem(222, max_val, avg_val, min_val, controller.recent_data[35] * 0.1, true);
            }

            // 설정습도
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max_val = controller.loggingDataForStatus[1].max;
                max_val = Math.Round(max_val, 1);
                min_val = controller.loggingDataForStatus[1].min;
                min_val = Math.Round(min_val, 1);
                avg_val = ((double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count);
                avg_val = Math.Round(avg_val, 1);
                // recent_data[75] is address 275, the same humidity-use flag that
                // UpdateUIForControllerItem checks. When it is 1 the reference comes from index
                // 36, otherwise from index 62.
                if (controller.recent_data[75] == 1)
                    summaryData.AddTrendItem(223, max_val, avg_val, min_val, controller.recent_data[36] * 0.1, true);
                else
                    summaryData.AddTrendItem(223, max_val, avg_val, min_val, controller.recent_data[62] * 0.1, true);
            }

            // refrig_suc_t (흡입온도)
            if (controller.loggingDataForStatus[2].count > 0)
            {
                max_val = controller.loggingDataForStatus[2].max;
                max_val = Math.Round(max_val, 1);
                min_val = controller.loggingDataForStatus[2].min;
                min_val = Math.Round(min_val, 1);
                avg_val = ((double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count);
                avg_val = Math.Round(avg_val, 1);
                summaryData.AddTrendItem(231, max_val, avg_val, min_val, 0, false);
            }

            // refrig_discharge_t (토출온도)
            if (controller.loggingDataForStatus[3].count > 0)
            {
                max_val = controller.loggingDataForStatus[3].max;
                max_val = Math.Round(max_val, 1);
                min_val = controller.loggingDataForStatus[3].min;
                min_val = Math.Round(min_val, 1);
                avg_val = ((double)controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count);
                avg_val = Math.Round(avg_val, 1);
                summaryData.AddTrendItem(232, max_val, avg_val, min_val, 0, false);
            }

            // 전류
            if (controller.loggingDataForStatus[4].count > 0)
            {
                max_val = controller.loggingDataForStatus[4].max;
                max_val = Math.Round(max_val, 1);
                min_val = controller.loggingDataForStatus[4].min;
                min_val = Math.Round(min_val, 1);
                avg_val = ((double)controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count);
                avg_val = Math.Round(avg_val, 1);
                summaryData.AddTrendItem(233, max_val, avg_val, min_val, 0, false);
            }

            // The reset has to follow every read above, or the summary would be built from emptied
            // buffers.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = System.DateTime.Now;

            return summaryData;
        }
		#endregion

		#region * for EXCEL

		/// <summary>
		/// Writes one controller's block into the daily sheet: the layout and borders first, then
		/// the values. On success it moves datum 7 columns right, the block's width, so the next
		/// controller is placed beside it. Any exception returns false and leaves datum unchanged,
		/// because the increment comes after both calls.
		/// </summary>
		public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<UInt16, Common.LogValue []> log)
		{
			try
			{
				// temperature row
				ExcelBaseLayoutForUC1CycleSepV25Daily(worksheet, datum, controller.Name);
				ExcelPrintDataForUC1CycleSepV30Daily(worksheet, datum, log);

				datum += 7;
			}
			catch
			{
				return false;
			}
			return true;
		}

		/* Note
		 * 각 리플렉션에서 단순하게 프로토콜만 정의하는 것이 아니라
		 * 대시보드의 구현까지 정의해줘야 한다 대시보드 기본 폼에서 가공을 최대한 배제하겠다는 의도로 판단된다.
		 */
		public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
		{
			// Describes the export chart groups: five groups in the same order, and on the same
			// addresses, as GetTrendDataItems and GetTrendDataItemAddress. Temperature and
			// humidity each carry two entries on one address, told apart by the bool and labelled
			// setting and measure. The other three groups have one entry each.
			string name = controller.Name;

			Common.ExcelDraw.ExcelTrendGroup ret;
			Common.ExcelDraw.ExcelTrenditems [] items;
			items = new Common.ExcelDraw.ExcelTrenditems [5];

            // 설정 온도
            items[0] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"), new Common.ExcelDraw.ExcelTrenditem[] {
                 new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 222, true),
                 new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 222, false)});
            // 설정 습도
            items[1] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("humi"), new Common.ExcelDraw.ExcelTrenditem[] {
                 new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 223, true),
                 new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 223, false)});
            // 흡입온도
            items[2] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("lp"), 231);
            // 토출온도
            items[3] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("hp"), 232);
            // 전류
            items[4] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("current"), 233);

			ret = new Common.ExcelDraw.ExcelTrendGroup(name, items);
			return ret;

		}
		
		/// <summary>
		/// In ExcelCellBase.GetAddress the first argument is the row and the second the column. So
		/// datum is a column number here, and r1 and r2 also hold column numbers. The block runs
		/// from row 4 to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, across columns datum to datum+6.
		/// Row 4 holds the name, rows 5 and 6 the headings, and each later row one record. Nothing
		/// is drawn when ws is null.
		/// </summary>
		private void ExcelBaseLayoutForUC1CycleSepV25Daily(ExcelWorksheet ws, int datum, string controllerName)
		{
			if (ws == null)
				return;

			int r1 = 0, r2 = 0;
			string address = string.Empty;

			r2 = datum + 6;

			address = ExcelCellBase.GetAddress(4, datum, 4, r2);
			ws.Cells[address].Merge = true;
			// Row 4 merges all seven columns for the controller name.
			this.SetExcelText(ws, address, 10, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

			r2 = datum;
			r2++;

			// In row 5 the temperature heading spans columns datum and datum+1; humidity spans the
			// next two.
			address = ExcelCellBase.GetAddress(5, datum, 5, r2);
			ws.Cells[address].Merge = true;
			this.SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

			r1 = r2 + 1;
			r2 = r1 + 1;

			address = ExcelCellBase.GetAddress(5, r1, 5, r2);
			ws.Cells[address].Merge = true;
			this.SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

			r2++;

			// Each single-value heading merges rows 5 and 6 in one column: datum+4, datum+5 and
			// datum+6 in turn.
			address = ExcelCellBase.GetAddress(5, r2, 6, r2);
			ws.Cells[address].Merge = true;
			this.SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("lp"));

			r2++;

			address = ExcelCellBase.GetAddress(5, r2, 6, r2);
			ws.Cells[address].Merge = true;
			this.SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("hp"));

			r2++;

			address = ExcelCellBase.GetAddress(5, r2, 6, r2);
			ws.Cells[address].Merge = true;
			this.SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("current"));

			r1 = datum;

			// Row 6 labels the two setting/measure pairs in columns datum to datum+3, and each of
			// those four columns gets width 6.63.
			address = ExcelCellBase.GetAddress(6, r1);
			this.SetExcelText(ws, address, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
			ws.Column (r1).Width = 6.63;

			address = ExcelCellBase.GetAddress(6, ++r1);
			this.SetExcelText(ws, address, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
			ws.Column (r1).Width = 6.63;

			address = ExcelCellBase.GetAddress(6, ++r1);
			this.SetExcelText(ws, address, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
			ws.Column (r1).Width = 6.63;

			address = ExcelCellBase.GetAddress(6, ++r1);
			this.SetExcelText(ws, address, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
			ws.Column (r1).Width = 6.63;


			// Border
			r2 = datum + 6;

			// A thin outline around the whole block, given by its four corner cells.
			SetBorderAround(ws,
			                ExcelCellBase.GetAddress(4, datum),
			                ExcelCellBase.GetAddress(4, r2),
			                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
			                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, r2),
			                ExcelBorderStyle.Thin);

			r2 = datum + 6;

			// Thin lines above and below heading row 5, across all seven columns.
			address = ExcelCellBase.GetAddress(5, datum, 5, r2);
			ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
			ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

			r2 = datum;

			r2 += 6;

            // A thin line under row 6 separates the headings from the record rows.
            address = ExcelCellBase.GetAddress(6, datum, 6, r2);
			ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
			
			r1 = datum;

            // Dotted right edges on columns datum and datum+2, from row 6 down, divide setting
            // from measure inside each pair.
            address = ExcelCellBase.GetAddress(6, r1, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, r1);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

			r1 += 2;

            address = ExcelCellBase.GetAddress(6, r1, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, r1);
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

			r1 = datum;

			r1++;
			// Thin left and right edges on datum+1 and on datum+3 close off the two pairs.
			address = ExcelCellBase.GetAddress(5, r1, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, r1);
			ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			r1 += 2;

			address = ExcelCellBase.GetAddress(5, r1, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, r1);
			ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
			ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

			r1 += 2;

			// Thin left edges on datum+5 and datum+6 separate the single-value columns.
			address = ExcelCellBase.GetAddress(5, r1, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, r1);
			ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;

			r1++;

			address = ExcelCellBase.GetAddress(5, r1, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, r1);
			ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;

			r2 = datum + 6;
			// Dotted bottom edges go on record rows 7 through 5 + count. The last record row is
			// left to the outer thin border.
			for(int i = 0 ; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1 ; i ++)
			{
				address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, r2);
				ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
			}
		}

		/// <summary>
		/// Fills the record rows of the block the layout method drew, using row 7+i for record i.
		/// Address 222 writes guide to column datum and avg to datum+1, and 223 uses datum+2 and
		/// datum+3. Addresses 231, 232 and 233 write only avg, to datum+4, datum+5 and datum+6.
		/// Missing addresses, null arrays and records without bSet leave cells blank. Each present
		/// array needs at least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
		/// </summary>
		private void ExcelPrintDataForUC1CycleSepV30Daily(ExcelWorksheet ws, int datum, Dictionary<UInt16, Common.LogValue []> logValues)
		{
			if (ws == null)
				return;
	
			if (logValues == null)
				return;

			int r = 0;
			string address = string.Empty;

			r = datum;
			r++;

			if(logValues.ContainsKey((ushort)222))
			{
				Common.LogValue [] items = null;
				
				if(logValues.TryGetValue((ushort)222, out items))
				{
					if(items != null)
					{
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
						{
							if(items[i].bSet)
							{
								address = ExcelCellBase.GetAddress(i + 7, datum);
                                this.SetExcelText(ws, address, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
									              items[i].guide);
								
								address = ExcelCellBase.GetAddress(i + 7, r);
                                this.SetExcelText(ws, address, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
									              items[i].avg);
							}
						}
					}
				}
			}

			// datum is a local copy here: shifting it by 2 moves only the humidity columns and
			// leaves the caller's value alone.
			datum += 2;
			r = datum + 1;

			if(logValues.ContainsKey((ushort)223))
			{
				Common.LogValue [] items = null;
				
				if(logValues.TryGetValue((ushort)223, out items))
				{
					if(items != null)
					{
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
						{
							if(items[i].bSet)
							{
								address = ExcelCellBase.GetAddress(i + 7, datum);
                                this.SetExcelText(ws, address, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
									              items[i].guide);
								
								address = ExcelCellBase.GetAddress(i + 7, r);
                                this.SetExcelText(ws, address, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
									              items[i].avg);
							}
						}
					}
				}
			}

			// From here r steps one column at a time for the three single-value addresses.
			r++;
			if(logValues.ContainsKey((ushort)231))
			{
				Common.LogValue [] items = null;
				
				if(logValues.TryGetValue((ushort)231, out items))
				{
					if(items != null)
					{
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
						{
							if(items[i].bSet)
							{
								address = ExcelCellBase.GetAddress(i + 7, r);
                                this.SetExcelText(ws, address, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
									              items[i].avg);
							}
						}
					}
				}
			}

			r++;
			if(logValues.ContainsKey((ushort)232))
			{
				Common.LogValue [] items = null;
				
				if(logValues.TryGetValue((ushort)232, out items))
				{
					if(items != null)
					{
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
						{
							if(items[i].bSet)
							{
								address = ExcelCellBase.GetAddress(i + 7, r);
                                this.SetExcelText(ws, address, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
									              items[i].avg);
							}
						}
					}
				}
			}

			r++;
			if(logValues.ContainsKey((ushort)233))
			{
				Common.LogValue [] items = null;
				
				if(logValues.TryGetValue((ushort)233, out items))
				{
					if(items != null)
					{
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
						{
							if(items[i].bSet)
							{
								address = ExcelCellBase.GetAddress(i + 7, r);
                                this.SetExcelText(ws, address, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
									              items[i].avg);
							}
						}
					}
				}
			}
		}
		
		#endregion

		#region * for DB
		
		/// <summary>
		/// Fills items with the five trend labels in index order 0 to 4, the order
		/// GetTrendDataItemAddress maps to addresses. Returns 5, or -1 when items is null.
		/// </summary>
		public int GetTrendDataItems(Common.Controller controller, List<string> items)
		{
			if(items == null)
				return -1;

			items.Clear();
			items.Add(Res2Str("temper"));
			items.Add(Res2Str("humi"));
			items.Add(Res2Str("lp"));
			items.Add(Res2Str("hp"));
			items.Add(Res2Str("current"));

			return items.Count();
		}
		
		/* Note
		 * status 테이블의 컬럼과 일대일로 매핑한다.
		 */
		public UInt16 GetTrendDataItemAddress(int index)
		{
			// 0xFFFF is what any index outside 0 to 4 returns.
			UInt16 address = 0xFFFF;
			switch(index)
			{
			case 0:
				address = 222;
				break;
			case 1:
				address = 223;
				break;
			case 2:
				address = 231;
				break;
			case 3:
				address = 232;
				break;
			case 4:
				address = 233;
				break;
			}
			return address;
		}
		
		#endregion

		#region * for Controlling

		/* Note
		 * 주기 폴링을 위한 패킷으로 현재 운영등으로 예약해야 할 것으로 보이는데
		 * 밸브 개도가 0이 될 수 있으므로 고민을 해보자.
		 */
		public int GetPollingDataCount()
		{
			// Must equal the number of index values GetPollingData answers, 0 and 1.
			return 2;
		}
		
		/// <summary>
		/// Builds an 8-byte Modbus RTU read-holding-registers request (function 0x03): slave id,
		/// start address, register count and CRC. Index 0 reads 100 registers from 200 (200 to
		/// 299), and index 1 reads 106 from 300 (300 to 405). Together they cover every register
		/// address read in this class. Any other index returns null. tmpCRC holds the start and the
		/// count before it holds the CRC.
		/// </summary>
		public byte [] GetPollingData(byte id, int index)
		{
			UInt16 tmpCRC;
			byte [] tmpCRC16;
			
			if(index == 0)
			{
				byte [] packet = new byte[8];
				packet[0] = id;
				packet[1] = 0x03;
				tmpCRC = 200;
				// BitConverter.GetBytes follows the host's byte order. Taking element 1 and then
				// element 0 puts the high byte first on a little-endian host: 200 (0x00C8) becomes
				// 0x00, 0xC8.
				tmpCRC16 = BitConverter.GetBytes(tmpCRC);
				packet[2] = tmpCRC16[1];
				packet[3] = tmpCRC16[0];
				
				tmpCRC = 100;
				tmpCRC16 = BitConverter.GetBytes(tmpCRC);
				packet[4] = tmpCRC16[1];
				packet[5] = tmpCRC16[0];
				
				// The CRC covers the first six bytes and is stored as element 1, then element 0,
				// of its GetBytes result.
				tmpCRC = CRC.GetCRC16(packet, 6);
				tmpCRC16 = BitConverter.GetBytes(tmpCRC);
				packet[6] = tmpCRC16[1];
				packet[7] = tmpCRC16[0];
				return packet;
			}
			else if(index == 1)
			{
				byte [] packet = new byte[8];
				
				packet[0] = id;
				packet[1] = 0x03;
				tmpCRC = 300;
				tmpCRC16 = BitConverter.GetBytes(tmpCRC);
				packet[2] = tmpCRC16[1];
				packet[3] = tmpCRC16[0];
				
				tmpCRC = 106;
				tmpCRC16 = BitConverter.GetBytes(tmpCRC);
				packet[4] = tmpCRC16[1];
				packet[5] = tmpCRC16[0];
				
				tmpCRC = CRC.GetCRC16(packet, 6);
				tmpCRC16 = BitConverter.GetBytes(tmpCRC);
				packet[6] = tmpCRC16[1];
				packet[7] = tmpCRC16[0];
				return packet;
			}
			return null;
		}

		/// <summary>
		/// Joins the two poll replies in order. With an empty buffer, only a 205-byte reply is kept
		/// (3 header bytes + 100 registers × 2 + 2 CRC bytes), passed from offset 0 with length
		/// 203. Once data is buffered, only a 217-byte reply (3 + 106 × 2 + 2) is appended, from
		/// offset 3 with length 214, and true reports a full set. Any other length clears the
		/// buffer and returns false, so a lost or short frame never pairs with a half from another
		/// cycle.
		/// </summary>
		public bool CheckRecvData(Common.Controller controller, byte [] packet, int length)
		{
			if(controller.DataBufferingCount == 0)
			{
				if (length == 205)
					controller.BufferingData(packet, 0, length - 2);
				else
					controller.ClearDataBuffer();
			}
			else
			{
				if (length == 217)
				{
					controller.BufferingData(packet, 3, length - 3);
					return true;
				}
				else
					controller.ClearDataBuffer();
			}
			return false;
		}

		#endregion
		
		#region * DataHistory

		public int GetPrintPageWidth()
		{
			// 250 is the total of the five 50-wide columns PrintLogData draws.
			return 250;
		}

		/// <summary>
		/// Draws one page of the daily log as a 250-wide table at leftOffset: a name bar, group
		/// headings, column headings, then one row 20 high per record. Each value column restarts
		/// at the y saved in t. Records without bSet, and addresses missing from logValues, get
		/// empty boxes so the grid stays whole.
		/// </summary>
		public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<UInt16, Common.LogValue []> logValues, int leftOffset, int PageNo)
		{
			int top = 70;
			int width = GetPrintPageWidth();

			// Page DAILY_REPORT_PAGE_COUNT is the last page and draws
			// DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE rows; every other page draws the full
			// per-page count.
			int record_count = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

			if(PageNo == DAILY_REPORT_PAGE_COUNT)
				record_count = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
			// Pages count from 1 here, so the decrement makes a zero-based block and record index
			// j + PageNo × DAILY_REPORT_RECORD_COUNT_PER_PAGE. If the per-page count were 24, page
			// 2 would start at record 24. Page 0 is drawn like page 1.
			if(PageNo != 0)
				PageNo--;

			// The name bar is 30 high and the two heading rows 20 each, so record rows start at y
			// 140.
			DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, width, 30, mSFAlignmentCenter);

			top += 30;
			DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, top, 100, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, top, 100, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("defrost_temper"), g, mNormalFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);

			top += 20;
			// Setting and measure sit under temperature (x+0, x+50) and under humidity (x+100,
			// x+150); a single measure sits in the last column (x+200).
			DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
	
			top += 20;
			int t;
			t = top;

			// set temper
			if(logValues.ContainsKey((UInt16)222))
			{
				Common.LogValue [] items = null;
				
				if(logValues.TryGetValue((UInt16)222, out items))
				{
					if(items != null)
					{
						for(int j = 0 ; j < record_count ; j ++)
						{
                            // The index must stay inside items, so each array needs entries up to
                            // the last record of the final page.
                            if (items[j + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
							{
                                DrawTextWithRect(items[j + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(items[j + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
							}
							else
							{
								g.DrawRectangle(Pens.Black, leftOffset, top, 50, 20);
								g.DrawRectangle(Pens.Black, leftOffset + 50, top, 50, 20);
							}
							
							top += 20;
						}
					}
				}
			}
			else
			{
				for(int j = 0 ; j < record_count ; j ++)
				{
					g.DrawRectangle(Pens.Black, leftOffset, top, 50, 20);
					g.DrawRectangle(Pens.Black, leftOffset + 50, top, 50, 20);
					top += 20;
				}
			}

			// set humi
			top = t;
			if(logValues.ContainsKey((UInt16)223))
			{
				Common.LogValue[] items = null;

				if(logValues.TryGetValue((UInt16)223, out items))
				{
					if (items != null)
					{
						for (int j = 0; j < record_count; j++)
						{
							if(items[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
							{
								DrawTextWithRect(items[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
								DrawTextWithRect(items[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
							}
							else
							{
								g.DrawRectangle(Pens.Black, leftOffset + 100, top, 50, 20);
								g.DrawRectangle(Pens.Black, leftOffset + 150, top, 50, 20);
							}

							top += 20;
						}
					}
				}
			}
			else
			{
				for(int j = 0 ; j < record_count ; j ++)
				{
					g.DrawRectangle(Pens.Black, leftOffset + 100, top, 50, 20);
					g.DrawRectangle(Pens.Black, leftOffset + 150, top, 50, 20);
					top += 20;
				}
			}

			// temper 1
			top = t;
			// Addresses 231, 232 and 233 each draw their avg into the column at leftOffset + 200.
			if(logValues.ContainsKey((UInt16)231))
			{
				Common.LogValue[] items = null;

				if(logValues.TryGetValue((UInt16)231, out items))
				{
					if (items != null)
					{
						for (int j = 0; j < record_count; j++)
						{
							if(items[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
							{
								DrawTextWithRect(items[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
							}
							else
							{
								g.DrawRectangle(Pens.Black, leftOffset + 200, top, 50, 20);
							}

							top += 20;
						}
					}
				}
			}
			else
			{
				for(int j = 0 ; j < record_count ; j ++)
				{
					g.DrawRectangle(Pens.Black, leftOffset + 200, top, 50, 20);
					top += 20;
				}
			}

			// temper 2
			top = t;
			if(logValues.ContainsKey((UInt16)232))
			{
				Common.LogValue [] items = null;

				if(logValues.TryGetValue((UInt16)232, out items))
				{
					if (items != null)
					{
						for (int j = 0; j < record_count; j++)
						{
							if(items[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
							{
								DrawTextWithRect(items[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
							}
							else
							{
								g.DrawRectangle(Pens.Black, leftOffset + 200, top, 50, 20);
							}

							top += 20;
						}
					}
				}
			}
			else
			{
				for(int j = 0 ; j < record_count ; j ++)
				{
					g.DrawRectangle(Pens.Black, leftOffset + 200, top, 50, 20);
					top += 20;
				}
			}

			// temper 3
			top = t;
			if(logValues.ContainsKey((UInt16)233))
			{
				Common.LogValue[] items = null;

				if(logValues.TryGetValue((UInt16)233, out items))
				{
					if (items != null)
					{
						for (int j = 0; j < record_count; j++)
						{
							if(items[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
							{
								DrawTextWithRect(items[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
							}
							else
							{
								g.DrawRectangle(Pens.Black, leftOffset + 200, top, 50, 20);
							}

							top += 20;
						}
					}
				}
			}
			else
			{
				for(int j = 0 ; j < record_count ; j ++)
				{
					g.DrawRectangle(Pens.Black, leftOffset + 200, top, 50, 20);
					top += 20;
				}
			}
		}

		#endregion

		#region * for FloorPlanPanel

		/// <summary>
		/// Builds the detail view and calls InitializeUI before returning it, so callers receive a
		/// ready view.
		/// </summary>
		public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
		{
			XProtocol.DetailView.BaseDetailView view = new XProtocol.DetailView.DV_UCDDC530THPV100(controller, controller.Name);
			view.InitializeUI();
			return view;
		}

		public XControls.ControllerItem GetControllerItem(Common.Controller controller)
		{
			// The texts "-0℃", "-0%", "-0K/-0K" and "-0A" show until the first
			// UpdateUIForControllerItem call replaces them.
			return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name,
			                                    Res2Str("temper"), "-0℃", Res2Str("humi"), "-0%",
			                                    Res2Str("lp") + " / " + Res2Str("hp"), "-0K/-0K", 
			                                    Res2Str("current"), "-0A",
			                                    4, false, false, false);
		}

		/// <summary>
		/// When a poll gets no reply, the item resets its own displayed values.
		/// </summary>
		public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
		{
			item.InitDataForNoReply();
		}

		/// <summary>
		/// Reads registers from packet through CalAddress, scales them by 0.1 and formats them with
		/// one decimal, e.g. a raw -52 at 222 gives "-5.2℃". Run and warning flags come from the
		/// controller, and IsConnected is set because a reply arrived.
		/// </summary>
		public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte [] packet)
		{
			Int16 iVal;
			UInt16 uVal;

			iVal =	Util.CalAddress.mGetConverterAddrToInt16(packet, 222);
			item.Value1Current = string.Format("{0:F1}℃", iVal * 0.1);

			uVal = Util.CalAddress.mGetConverterAddrToUInt16(packet, 275);
			// Humidity shows only when register 275 equals 1, the same used/unused setting
			// GetControllingString formats; otherwise the field is hidden, not cleared.
			if(uVal == 1)
			{
				item.IsShowValue2 = true;
				iVal =	Util.CalAddress.mGetConverterAddrToInt16(packet, 223); // humi
				item.Value2Current = string.Format("{0:F1}%", iVal * 0.1);
			}
			else
			{
				item.IsShowValue2 = false;
			}

			iVal =	Util.CalAddress.mGetConverterAddrToInt16(packet, 231);
			Int16 iVal2 = Util.CalAddress.mGetConverterAddrToInt16(packet, 232);
			// Registers 231 and 232 share Value3, each in K and joined by " / ", e.g. "3.2K /
			// 45.0K".
			item.Value3Current = string.Format("{0:F1}K", iVal * 0.1) + " / " + string.Format("{0:F1}K", iVal2 * 0.1);


			uVal = Util.CalAddress.mGetConverterAddrToUInt16(packet, 306);
			// Current shows only when bit 0x04 of register 306 is set, and its reading is taken
			// from register 213.
			if((uVal & 0x04) != 0)
			{
				item.IsShowValue4 = true;
				iVal =	Util.CalAddress.mGetConverterAddrToInt16(packet, 213); // current
				item.Value4Current = string.Format("{0:F1}A", iVal * 0.1);
			}
			else
			{
				item.IsShowValue4 = false;
			}

			item.IsRunning = controller.IsRunning;
			item.IsWarning = controller.IsWarning;
			item.IsConnected = true;

		}
		
		public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte [] packet)
		{
			// Drawing of the floor plan panel goes to the shared BaseFPPProcess instance.
			FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
		}

		#endregion

		#region * for Default Function Button

		public void RunControl(Common.Controller controller, bool bRun)
		{
            // Sets or clears bit 1 of register 254, the bit CheckControllerIsRunning reads as
            // 0x02. "Run" and "Stop" are passed along for the two states, with the run_handling
            // text as the item name.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (UInt16)254, 1, bRun, "Run", "Stop");
		}

		public void SetClock(Common.Controller controller)
		{
            DateTime dt = System.DateTime.Now;
            // Writes six consecutive registers from 200: hour, minute, second, day, month and year
            // minus 2000, all from this machine's local clock. The year is stored as two digits
            // for years 2000 to 2099.
            byte[] packet = GetFC16Packet(controller.ID, 200, new int[]{ dt.Hour, dt.Minute, dt.Second, dt.Day, dt.Month, dt.Year - 2000 });
            // If GetFC16Packet returns null, nothing is queued.
            if (packet == null)
				return;
            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
		}

		#endregion

		#region * Singleton

		public PT_UCDDC530THPV100()
		{
		}

		/// <summary>
		/// volatile makes a fully built instance visible to threads that skip the lock. The
		/// constructor is public, so Instance() is not the only way to create one.
		/// </summary>
		private static volatile PT_UCDDC530THPV100 _instance = null;
		private static object syncRoot = new Object();

		public static PT_UCDDC530THPV100 Instance()
		{
			// Double-checked locking: the outer test skips the lock once the instance exists, and
			// the inner test stops two threads that both passed the outer test from each creating
			// one.
			if (_instance == null)
			{
				lock(syncRoot)
				{
					if (_instance == null)
						_instance = new PT_UCDDC530THPV100();
				}
			}
			return _instance;
		}

		#endregion
		
	}
}
