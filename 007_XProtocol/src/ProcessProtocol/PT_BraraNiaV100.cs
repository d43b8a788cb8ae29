/*
 * Adapts one controller type to the shared protocol interface. It builds two polling requests, one
 * for registers 200–299 and one for 300–364, reassembles their replies and decodes the warning and
 * running flags. It also turns eleven readings (addresses 230–236 and 361–364) into trend
 * statistics, Excel sheets, printed pages and list-item text. Those eleven addresses appear in the
 * same order in the logging, summary, Excel, print and trend-item methods, so adding or reordering
 * a reading means editing all of them together. Per-controller state lives on the Controller
 * passed in; TrendDataLogging accumulates samples that SummaryTrendData later reads and clears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OfficeOpenXml;
using System.Drawing;
using System.Windows.Media;
using OfficeOpenXml.Style;
using XProtocol.DetailView;
using Common;

namespace XProtocol.ProcessProtocol
{


	/// <summary>
	/// Holds no per-controller state of its own, so the single shared instance can serve every
	/// controller of this type; each method works only on the Controller, buffers and workbook
	/// objects it is given.
	/// </summary>
	class PT_BraraNiaV100 : BaseProcessProtocolData, IProcessProtocolData
	{
		#region Singleton Pattern
		/// <summary>
		/// Marked volatile so a thread that sees a non-null value in the unlocked first check also
		/// sees a fully constructed object.
		/// </summary>
		private static volatile PT_BraraNiaV100 _instance = null;
		private static object syncRoot = new object();

		/// <summary>
		/// Double-checked locking: the outer null test avoids taking the lock on every call once
		/// the instance exists, and the inner test stops two threads that both passed the outer
		/// test from each creating an instance.
		/// </summary>
		public static PT_BraraNiaV100 Instance()
		{
			if (_instance == null)
			{
				lock (syncRoot)
				{
					if (_instance == null)
						_instance = new PT_BraraNiaV100();
				}
			}

			return _instance;
		}
		#endregion

		/// <summary>
		/// Fills items with one entry per set warning bit and returns how many were added, or -1
		/// when items is null. Keys 0–15 come from the sixteen bits of address 250 and keys 16–25
		/// from bits 0–9 of address 251; bits 10–15 of 251 add nothing. The controller argument is
		/// not read.
		/// </summary>
		public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
		{
			if(items == null) return -1;

			// Clearing first means the result reflects only the current packet; without it, a
			// second call would throw on Dictionary.Add because the keys would repeat.
			items.Clear();

			//Relay Warning(100~123)
			UInt16 relayWarningData = Util.CalAddress.mGetConverterAddrToUInt16(data, 250);

			// Bit n of address 250 maps to key n. Example: a word of 0x0101 has bits 0 and 8 set,
			// so the dictionary gets key 0 "AI1" and key 8 with the low-temperature text.
			if((relayWarningData & 1) > 0) items.Add(0, "AI1");
			if((relayWarningData & 2) > 0) items.Add(1, "AI2");
			if((relayWarningData & 4) > 0) items.Add(2, "AI3");
			if((relayWarningData & 8) > 0) items.Add(3, "AI4");
			if((relayWarningData & 16) > 0) items.Add(4, "AI5");
			if((relayWarningData & 32) > 0) items.Add(5, "AI6");
			if((relayWarningData & 64) > 0) items.Add(6, "AI7");
			if((relayWarningData & 128) > 0) items.Add(7, "AI8");
			// From bit 8 on, the labels come from the resource table through Res2Str instead of
			// being fixed strings.
			if((relayWarningData & 256) > 0) items.Add(8, Res2Str("low_temper"));
			if((relayWarningData & 512) > 0) items.Add(9, Res2Str("high_temper"));
			if((relayWarningData & 1024) > 0) items.Add(10, Res2Str("low_humi"));
			if((relayWarningData & 2048) > 0) items.Add(11, Res2Str("high_humi"));
			if((relayWarningData & 4096) > 0) items.Add(12, "EC-FAN1");
			if((relayWarningData & 8192) > 0) items.Add(13, "EC-FAN2");
			if((relayWarningData & 16384) > 0) items.Add(14, "EC-FAN3");
			if((relayWarningData & 32768) > 0) items.Add(15, Res2Str("fire"));

			//Runing Warning(200~209)
			UInt16 runningWarningData = Util.CalAddress.mGetConverterAddrToUInt16(data, 251);

			// Bits of address 251 continue the key numbering at 16, so bit k here becomes key 16 +
			// k. Example: a word of 0x0021 (bits 0 and 5) gives keys 16 and 21.
			if((runningWarningData & 1) > 0) items.Add(16, Res2Str("sensor1_comm"));
			if((runningWarningData & 2) > 0) items.Add(17, Res2Str("sensor1"));
			if((runningWarningData & 4) > 0) items.Add(18, Res2Str("sensor2_comm"));
			if((runningWarningData & 8) > 0) items.Add(19, Res2Str("sensor2"));
			if((runningWarningData & 16) > 0) items.Add(20, Res2Str("control_sensor"));
			if((runningWarningData & 32) > 0) items.Add(21, Res2Str("blackout"));
			if((runningWarningData & 64) > 0) items.Add(22, Res2Str("sensor3_comm"));
			if((runningWarningData & 128) > 0) items.Add(23, Res2Str("sensor3"));
			if((runningWarningData & 256) > 0) items.Add(24, Res2Str("sensor4_comm"));
			if((runningWarningData & 512) > 0) items.Add(25, Res2Str("sensor4"));

			// The count equals the number of set bits among the 26 bits checked, 0 to 26.
			return items.Count();
		}

		/// <summary>
		/// Reports the running state from a single bit of address 252, the same address RunControl
		/// writes through ChangeBit with bit argument 1.
		/// </summary>
		public bool CheckControllerIsRunning(Controller controller, byte[] data)
		{
			// Address to Position on byte arraay
			int pos = Util.CalAddress.mGetConverterAddressPos(252);
			// Tests mask 0x02 on the byte after the address's start position. Any other bit in
			// either byte of 252 does not affect the result.
			if((data[pos+1]&0x02) > 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns true when any warning bit is set in addresses 250 or 251, without building the
		/// labels that CheckWarningData produces.
		/// </summary>
		public bool CheckControllerIsWarning(Controller controller, byte[] data)
		{
			/*
			 * Warning
			 * 
			 * 100 ~ 123 열판제어기 PNL-A24E03H 접점상태 워닝
			 * 100 BIT0 = AI1(IN)
			 * 101 BIT1 = AI2(HCFC)
			 * 102 BIT2 = AI3(FIRE)
			 * 103 BIT3 = AI4(STOP)
			 * 104 BIT4 = AI5(HI TEMP)
			 * 105 BIT5 = AI6
			 * 106 BIT6 = AI7
			 * 107 BIT7 = AI8
			 * 108 BIT8 = LOW TEMP
			 * 109 BIT9 = HIGH TEMP
			 * 110 BIT10 = LOW HUMI
			 * 111 BIT11 = HIGH HUMI
			 * 112 BIT12 = EC-FAN#1
			 * 113 BIT13 = EC-FAN#2
			 * 114 BIT14 = EC-FAN#3
			 * 115 BIT15 = FIRE
			 */

			int pos = Util.CalAddress.mGetConverterAddressPos(250);
			// At two bytes per UInt16 word, these four bytes span the two words CheckWarningData
			// decodes, so a nonzero byte here means that method would return at least one item.
			if(data[pos]>0 || data[pos+1]>0 || data[pos+2]>0 || data[pos+3]>0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Adds one sample of each of the eleven trend readings to the running max/min/sum/count in
		/// controller.loggingDataForStatus, slots 0–10. Slot order must match SummaryTrendData,
		/// which maps slot 0 to address 230 and slot 10 to address 364.
		/// </summary>
		public void TrendDataLogging(Controller controller)
		{
			// logIndex walks the slots 0 to 10 in step with the fixed recent_data indices below.
			int logIndex = 0;
			// Each index is the trend address minus 200, the start address of the first poll
			// request (230 − 200 = 30). Raw values are scaled by 0.1, so a stored 253 becomes
			// 25.3.
			double value = (double)controller.recent_data[30] * 0.1;
			// A zero count means the slot was cleared, so the first sample seeds max, min and sum.
			// Without this, a stale max or min could survive into the new period.
			if(controller.loggingDataForStatus[logIndex].count == 0)
			{
				controller.loggingDataForStatus[logIndex].max = value;
				controller.loggingDataForStatus[logIndex].min = value;
				controller.loggingDataForStatus[logIndex].sum = value;
			}
			else
			{
				if(value > controller.loggingDataForStatus[logIndex].max) controller.loggingDataForStatus[logIndex].max = value;
				if(value < controller.loggingDataForStatus[logIndex].min) controller.loggingDataForStatus[logIndex].min = value;
				controller.loggingDataForStatus[logIndex].sum += value;
			}

			// The count is raised for every sample, seeded or not; SummaryTrendData divides the
			// sum by it.
			controller.loggingDataForStatus[logIndex].count++;
			logIndex++;

			value = (double)controller.recent_data[31] * 0.1;
			if(controller.loggingDataForStatus[logIndex].count == 0)
			{
				controller.loggingDataForStatus[logIndex].max = value;
				controller.loggingDataForStatus[logIndex].min = value;
				controller.loggingDataForStatus[logIndex].sum = value;
			}
			else
			{
				if(value > controller.loggingDataForStatus[logIndex].max) controller.loggingDataForStatus[logIndex].max = value;
				if(value < controller.loggingDataForStatus[logIndex].min) controller.loggingDataForStatus[logIndex].min = value;
				controller.loggingDataForStatus[logIndex].sum += value;
			}

			controller.loggingDataForStatus[logIndex].count++;
			logIndex++;

			// Address 232 lands at slot 2.
			value = (double)controller.recent_data[32] * 0.1;
			if(controller.loggingDataForStatus[logIndex].count == 0)
			{
				controller.loggingDataForStatus[logIndex].max = value;
				controller.loggingDataForStatus[logIndex].min = value;
				controller.loggingDataForStatus[logIndex].sum = value;
			}
			else
			{
				if(value > controller.loggingDataForStatus[logIndex].max) controller.loggingDataForStatus[logIndex].max = value;
				if(value < controller.loggingDataForStatus[logIndex].min) controller.loggingDataForStatus[logIndex].min = value;
				controller.loggingDataForStatus[logIndex].sum += value;
			}

			controller.loggingDataForStatus[logIndex].count++;
			logIndex++;

			value = (double)controller.recent_data[33] * 0.1;
			if(controller.loggingDataForStatus[logIndex].count == 0)
			{
				controller.loggingDataForStatus[logIndex].max = value;
				controller.loggingDataForStatus[logIndex].min = value;
				controller.loggingDataForStatus[logIndex].sum = value;
			}
			else
			{
				if(value > controller.loggingDataForStatus[logIndex].max) controller.loggingDataForStatus[logIndex].max = value;
				if(value < controller.loggingDataForStatus[logIndex].min) controller.loggingDataForStatus[logIndex].min = value;
				controller.loggingDataForStatus[logIndex].sum += value;
			}

			controller.loggingDataForStatus[logIndex].count++;
			logIndex++;

			value = (double)controller.recent_data[34] * 0.1;
			if(controller.loggingDataForStatus[logIndex].count == 0)
			{
				controller.loggingDataForStatus[logIndex].max = value;
				controller.loggingDataForStatus[logIndex].min = value;
				controller.loggingDataForStatus[logIndex].sum = value;
			}
			else
			{
				if(value > controller.loggingDataForStatus[logIndex].max) controller.loggingDataForStatus[logIndex].max = value;
				if(value < controller.loggingDataForStatus[logIndex].min) controller.loggingDataForStatus[logIndex].min = value;
				controller.loggingDataForStatus[logIndex].sum += value;
			}

			controller.loggingDataForStatus[logIndex].count++;
			logIndex++;

			value = (double)controller.recent_data[35] * 0.1;
			if(controller.loggingDataForStatus[logIndex].count == 0)
			{
				controller.loggingDataForStatus[logIndex].max = value;
				controller.loggingDataForStatus[logIndex].min = value;
				controller.loggingDataForStatus[logIndex].sum = value;
			}
			else
			{
				if(value > controller.loggingDataForStatus[logIndex].max) controller.loggingDataForStatus[logIndex].max = value;
				if(value < controller.loggingDataForStatus[logIndex].min) controller.loggingDataForStatus[logIndex].min = value;
				controller.loggingDataForStatus[logIndex].sum += value;
			}

			controller.loggingDataForStatus[logIndex].count++;
			logIndex++;

			value = (double)controller.recent_data[36] * 0.1;
			if(controller.loggingDataForStatus[logIndex].count == 0)
			{
				controller.loggingDataForStatus[logIndex].max = value;
				controller.loggingDataForStatus[logIndex].min = value;
				controller.loggingDataForStatus[logIndex].sum = value;
			}
			else
			{
				if(value > controller.loggingDataForStatus[logIndex].max) controller.loggingDataForStatus[logIndex].max = value;
				if(value < controller.loggingDataForStatus[logIndex].min) controller.loggingDataForStatus[logIndex].min = value;
				controller.loggingDataForStatus[logIndex].sum += value;
			}

			controller.loggingDataForStatus[logIndex].count++;
			logIndex++;

			// The gap in recent_data indices matches the jump from address 236 to 361 (161 = 361 −
			// 200), while the slot number continues at 7.
			value = (double)controller.recent_data[161] * 0.1;
			if(controller.loggingDataForStatus[logIndex].count == 0)
			{
				controller.loggingDataForStatus[logIndex].max = value;
				controller.loggingDataForStatus[logIndex].min = value;
				controller.loggingDataForStatus[logIndex].sum = value;
			}
			else
			{
				if(value > controller.loggingDataForStatus[logIndex].max) controller.loggingDataForStatus[logIndex].max = value;
				if(value < controller.loggingDataForStatus[logIndex].min) controller.loggingDataForStatus[logIndex].min = value;
				controller.loggingDataForStatus[logIndex].sum += value;
			}

			controller.loggingDataForStatus[logIndex].count++;
			logIndex++;

			value = (double)controller.recent_data[162] * 0.1;
			if(controller.loggingDataForStatus[logIndex].count == 0)
			{
				controller.loggingDataForStatus[logIndex].max = value;
				controller.loggingDataForStatus[logIndex].min = value;
				controller.loggingDataForStatus[logIndex].sum = value;
			}
			else
			{
				if(value > controller.loggingDataForStatus[logIndex].max) controller.loggingDataForStatus[logIndex].max = value;
				if(value < controller.loggingDataForStatus[logIndex].min) controller.loggingDataForStatus[logIndex].min = value;
				controller.loggingDataForStatus[logIndex].sum += value;
			}

			controller.loggingDataForStatus[logIndex].count++;
			logIndex++;

			value = (double)controller.recent_data[163] * 0.1;
			if(controller.loggingDataForStatus[logIndex].count == 0)
			{
				controller.loggingDataForStatus[logIndex].max = value;
				controller.loggingDataForStatus[logIndex].min = value;
				controller.loggingDataForStatus[logIndex].sum = value;
			}
			else
			{
				if(value > controller.loggingDataForStatus[logIndex].max) controller.loggingDataForStatus[logIndex].max = value;
				if(value < controller.loggingDataForStatus[logIndex].min) controller.loggingDataForStatus[logIndex].min = value;
				controller.loggingDataForStatus[logIndex].sum += value;
			}

			controller.loggingDataForStatus[logIndex].count++;
			logIndex++;

			value = (double)controller.recent_data[164] * 0.1;
			if(controller.loggingDataForStatus[logIndex].count == 0)
			{
				controller.loggingDataForStatus[logIndex].max = value;
				controller.loggingDataForStatus[logIndex].min = value;
				controller.loggingDataForStatus[logIndex].sum = value;
			}
			else
			{
				if(value > controller.loggingDataForStatus[logIndex].max) controller.loggingDataForStatus[logIndex].max = value;
				if(value < controller.loggingDataForStatus[logIndex].min) controller.loggingDataForStatus[logIndex].min = value;
				controller.loggingDataForStatus[logIndex].sum += value;
			}

			// The last slot, 10, takes address 364; no increment follows because no further slot
			// is used.
			controller.loggingDataForStatus[logIndex].count++;
		}
		/// <summary>
		/// Converts the accumulated slots into one trend entry per address and then resets the
		/// accumulation period. Slots with no samples are skipped, so the returned set can hold
		/// fewer than eleven items or none.
		/// </summary>
		public TrendLogItems SummaryTrendData(Controller controller)
		{
			// These locals are reused for each slot and overwritten before each AddTrendItem call,
			// so no value carries over between addresses.
			double max = 0;
			double min = 0;
			double avg = 0;

			TrendLogItems logItems = new TrendLogItems(controller);
			int logIndex = 0;

			//	0
			if(controller.loggingDataForStatus[logIndex].count > 0)
			{
				// Values are rounded to one decimal place, matching the 0.1 scaling applied when
				// they were logged.
				max = (double)controller.loggingDataForStatus[logIndex].max;
				max = Math.Round(max, 1);
				min = (double)controller.loggingDataForStatus[logIndex].min;
				min = Math.Round(min, 1);
				// Average is sum over count. Example: samples 25.0, 25.1 and 25.2 give sum 75.3
				// and count 3, so the average is 25.1.
				avg = (double)controller.loggingDataForStatus[logIndex].sum / (double)controller.loggingDataForStatus[logIndex].count;
				avg = Math.Round(avg, 1);
				// Slot 0 is reported under address 230; each later block pairs the next slot with
				// its address.
				logItems.AddTrendItem((UInt16)230, max, avg, min, 0, false);
			}
			logIndex++;
			//	1
			if(controller.loggingDataForStatus[logIndex].count > 0)
			{
				max = (double)controller.loggingDataForStatus[logIndex].max;
				max = Math.Round(max, 1);
				min = (double)controller.loggingDataForStatus[logIndex].min;
				min = Math.Round(min, 1);
				avg = (double)controller.loggingDataForStatus[logIndex].sum / (double)controller.loggingDataForStatus[logIndex].count;
				avg = Math.Round(avg, 1);
				logItems.AddTrendItem((UInt16)231, max, avg, min, 0, false);
			}
			logIndex++;
			//	2
			if(controller.loggingDataForStatus[logIndex].count > 0)
			{
				max = (double)controller.loggingDataForStatus[logIndex].max;
				max = Math.Round(max, 1);
				min = (double)controller.loggingDataForStatus[logIndex].min;
				min = Math.Round(min, 1);
				avg = (double)controller.loggingDataForStatus[logIndex].sum / (double)controller.loggingDataForStatus[logIndex].count;
				avg = Math.Round(avg, 1);
				logItems.AddTrendItem((UInt16)232, max, avg, min, 0, false);
			}
			logIndex++;
			//	3
			if(controller.loggingDataForStatus[logIndex].count > 0)
			{
				max = (double)controller.loggingDataForStatus[logIndex].max;
				max = Math.Round(max, 1);
				min = (double)controller.loggingDataForStatus[logIndex].min;
				min = Math.Round(min, 1);
				avg = (double)controller.loggingDataForStatus[logIndex].sum / (double)controller.loggingDataForStatus[logIndex].count;
				avg = Math.Round(avg, 1);
				logItems.AddTrendItem((UInt16)233, max, avg, min, 0, false);
			}
			logIndex++;
			//	4
			if(controller.loggingDataForStatus[logIndex].count > 0)
			{
				max = (double)controller.loggingDataForStatus[logIndex].max;
				max = Math.Round(max, 1);
				min = (double)controller.loggingDataForStatus[logIndex].min;
				min = Math.Round(min, 1);
				avg = (double)controller.loggingDataForStatus[logIndex].sum / (double)controller.loggingDataForStatus[logIndex].count;
				avg = Math.Round(avg, 1);
				logItems.AddTrendItem((UInt16)234, max, avg, min, 0, false);
			}
			logIndex++;
			//	5
			if(controller.loggingDataForStatus[logIndex].count > 0)
			{
				max = (double)controller.loggingDataForStatus[logIndex].max;
				max = Math.Round(max, 1);
				min = (double)controller.loggingDataForStatus[logIndex].min;
				min = Math.Round(min, 1);
				avg = (double)controller.loggingDataForStatus[logIndex].sum / (double)controller.loggingDataForStatus[logIndex].count;
				avg = Math.Round(avg, 1);
				logItems.AddTrendItem((UInt16)235, max, avg, min, 0, false);
			}
			logIndex++;
			//	6
			if(controller.loggingDataForStatus[logIndex].count > 0)
			{
				max = (double)controller.loggingDataForStatus[logIndex].max;
				max = Math.Round(max, 1);
				min = (double)controller.loggingDataForStatus[logIndex].min;
				min = Math.Round(min, 1);
				avg = (double)controller.loggingDataForStatus[logIndex].sum / (double)controller.loggingDataForStatus[logIndex].count;
				avg = Math.Round(avg, 1);
				logItems.AddTrendItem((UInt16)236, max, avg, min, 0, false);
			}
			logIndex++;
			//	7
			if(controller.loggingDataForStatus[logIndex].count > 0)
			{
				max = (double)controller.loggingDataForStatus[logIndex].max;
				max = Math.Round(max, 1);
				min = (double)controller.loggingDataForStatus[logIndex].min;
				min = Math.Round(min, 1);
				avg = (double)controller.loggingDataForStatus[logIndex].sum / (double)controller.loggingDataForStatus[logIndex].count;
				avg = Math.Round(avg, 1);
				// Slot 7 reports address 361, the first of the second address range.
				logItems.AddTrendItem((UInt16)361, max, avg, min, 0, false);
			}
			logIndex++;
			//	8
			if(controller.loggingDataForStatus[logIndex].count > 0)
			{
				max = (double)controller.loggingDataForStatus[logIndex].max;
				max = Math.Round(max, 1);
				min = (double)controller.loggingDataForStatus[logIndex].min;
				min = Math.Round(min, 1);
				avg = (double)controller.loggingDataForStatus[logIndex].sum / (double)controller.loggingDataForStatus[logIndex].count;
				avg = Math.Round(avg, 1);
				logItems.AddTrendItem((UInt16)362, max, avg, min, 0, false);
			}
			logIndex++;
			//	9
			if(controller.loggingDataForStatus[logIndex].count > 0)
			{
				max = (double)controller.loggingDataForStatus[logIndex].max;
				max = Math.Round(max, 1);
				min = (double)controller.loggingDataForStatus[logIndex].min;
				min = Math.Round(min, 1);
				avg = (double)controller.loggingDataForStatus[logIndex].sum / (double)controller.loggingDataForStatus[logIndex].count;
				avg = Math.Round(avg, 1);
				logItems.AddTrendItem((UInt16)363, max, avg, min, 0, false);
			}
			logIndex++;
			//	10
			if(controller.loggingDataForStatus[logIndex].count > 0)
			{
				max = (double)controller.loggingDataForStatus[logIndex].max;
				max = Math.Round(max, 1);
				min = (double)controller.loggingDataForStatus[logIndex].min;
				min = Math.Round(min, 1);
				avg = (double)controller.loggingDataForStatus[logIndex].sum / (double)controller.loggingDataForStatus[logIndex].count;
				avg = Math.Round(avg, 1);
				logItems.AddTrendItem((UInt16)364, max, avg, min, 0, false);
			}

			// Clearing after the summary starts a new period; TrendDataLogging then reseeds each
			// slot on its next sample because counts return to zero.
			controller.ClearLoggingBuffer();
			// Marks the start of the new period.
			controller.first_data_logging_time = DateTime.Now;

			return logItems;
		}

		/// <summary>
		/// Draws one controller's block at column datum and moves datum past it so the next
		/// controller's block starts to its right.
		/// </summary>
		public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
		{
			try
			{
				// The layout and headers are drawn before the values, which fill the rows below
				// them.
				ExcelBaseLayout(ws, datum, controller.Name);
				ExcelPrintData(ws, datum, log);

				// The block uses columns datum to datum + 10, eleven in all, so the next block
				// begins at datum + 11. Example: datum 2 uses columns 2–12 and leaves datum at 13.
				datum += 11;
			}
			catch
			{
				// Any exception while drawing returns false and skips the datum advance, so the
				// caller sees the failure and keeps its column position.
				return false;
			}

			return true;
		}
		/// <summary>
		/// Describes the export columns: one label and address per trend reading, in the same order
		/// as the worksheet layout, each with horizontal width 10.
		/// </summary>
		public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
		{
			Common.ExcelDraw.ExcelTrendGroup exportTemplateGroup = new Common.ExcelDraw.ExcelTrendGroup(controller.Name,
				new Common.ExcelDraw.ExcelTrenditems(Res2Str("control_temper"), 230) { horizontalWidth = 10 },
				new Common.ExcelDraw.ExcelTrenditems(Res2Str("control_humi"), 231) { horizontalWidth = 10 },
				new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"), 232) { horizontalWidth = 10 },
				new Common.ExcelDraw.ExcelTrenditems(Res2Str("number1_sensor_temp"), 233) { horizontalWidth = 10 },
				new Common.ExcelDraw.ExcelTrenditems(Res2Str("number1_sensor_humi"), 234) { horizontalWidth = 10 },
				new Common.ExcelDraw.ExcelTrenditems(Res2Str("number2_sensor_temp"), 235) { horizontalWidth = 10 },
				new Common.ExcelDraw.ExcelTrenditems(Res2Str("number2_sensor_humi"), 236) { horizontalWidth = 10 },
				new Common.ExcelDraw.ExcelTrenditems(Res2Str("number3_sensor_temp"), 361) { horizontalWidth = 10 },
				new Common.ExcelDraw.ExcelTrenditems(Res2Str("number3_sensor_humi"), 362) { horizontalWidth = 10 },
				new Common.ExcelDraw.ExcelTrenditems(Res2Str("number4_sensor_temp"), 363) { horizontalWidth = 10 },
				new Common.ExcelDraw.ExcelTrenditems(Res2Str("number4_sensor_humi"), 364) { horizontalWidth = 10 }
				);
			return exportTemplateGroup;
		}

		/// <summary>
		/// Lays out one controller's header and borders. Row 4 carries the controller name across
		/// all eleven columns, rows 5–6 hold one merged label per reading, and data rows start at
		/// row 7. A null worksheet leaves it unchanged.
		/// </summary>
		private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
		{
			if(ws == null) return;

			int column;
			string merge = string.Empty;

			// merge
			column = datum + 10;
			// GetAddress takes from-row, from-column, to-row, to-column. Example: datum 2 merges
			// row 4 from column 2 to column 12.
			merge = ExcelCellBase.GetAddress(4, datum, 4, column);
			ws.Cells[merge].Merge = true;
			SetExcelText(ws, merge, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);

			column = datum;
			// Each label spans rows 5 and 6 of its own column, so the header takes two rows above
			// the data.
			merge = ExcelCellBase.GetAddress(5, datum, 6, datum);
			ws.Cells[merge].Merge = true;
			SetExcelText(ws, merge, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("control_temper"));
			// The first three columns (control temperature, control humidity, outside temperature)
			// get width 10; the eight sensor columns after them get width 15.
			ws.Column(column).Width = 10;
			column++;
			merge = ExcelCellBase.GetAddress(5, column, 6, column);
			ws.Cells[merge].Merge = true;
			SetExcelText(ws, merge, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("control_humi"));
			ws.Column(column).Width = 10;
			column++;
			merge = ExcelCellBase.GetAddress(5, column, 6, column);
			ws.Cells[merge].Merge = true;
			SetExcelText(ws, merge, 10, "", false, ref excelFontColor, ref excelCellColor9, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("oa_temper"));
			ws.Column(column).Width = 10;
			column++;
			merge = ExcelCellBase.GetAddress(5, column, 6, column);
			ws.Cells[merge].Merge = true;
			SetExcelText(ws, merge, 10, "", false, ref excelFontColor, ref excelCellColor10, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("number1_sensor_temp"));
			ws.Column(column).Width = 15;
			column++;
			merge = ExcelCellBase.GetAddress(5, column, 6, column);
			ws.Cells[merge].Merge = true;
			SetExcelText(ws, merge, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("number1_sensor_humi"));
			ws.Column(column).Width = 15;
			column++;
			merge = ExcelCellBase.GetAddress(5, column, 6, column);
			ws.Cells[merge].Merge = true;
			SetExcelText(ws, merge, 10, "", false, ref excelFontColor, ref excelCellColor12, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("number2_sensor_temp"));
			ws.Column(column).Width = 15;
			column++;
			merge = ExcelCellBase.GetAddress(5, column, 6, column);
			ws.Cells[merge].Merge = true;
			SetExcelText(ws, merge, 10, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("number2_sensor_humi"));
			ws.Column(column).Width = 15;
			column++;
			merge = ExcelCellBase.GetAddress(5, column, 6, column);
			ws.Cells[merge].Merge = true;
			SetExcelText(ws, merge, 10, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("number3_sensor_temp"));
			ws.Column(column).Width = 15;
			column++;
			merge = ExcelCellBase.GetAddress(5, column, 6, column);
			ws.Cells[merge].Merge = true;
			SetExcelText(ws, merge, 10, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("number3_sensor_humi"));
			ws.Column(column).Width = 15;
			column++;
			merge = ExcelCellBase.GetAddress(5, column, 6, column);
			ws.Cells[merge].Merge = true;
			SetExcelText(ws, merge, 10, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("number4_sensor_temp"));
			ws.Column(column).Width = 15;
			column++;
			merge = ExcelCellBase.GetAddress(5, column, 6, column);
			ws.Cells[merge].Merge = true;
			SetExcelText(ws, merge, 10, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("number4_sensor_humi"));
			ws.Column(column).Width = 15;

			//border
			column = datum + 10;
			// The medium outer box runs from row 4 to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, the
			// last data row, because data begins at row 7.
			SetBorderAround(ws,
				ExcelCellBase.GetAddress(4, datum),
				ExcelCellBase.GetAddress(4, column),
				ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
				ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column),
				ExcelBorderStyle.Medium);
			column = datum + 10;
			merge = ExcelCellBase.GetAddress(5, datum, 5, column);
			// Medium lines above and below row 5 and below row 6 set the header apart from the
			// name row and from the data.
			ws.Cells[merge].Style.Border.Top.Style = ExcelBorderStyle.Medium;
			ws.Cells[merge].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

			column = datum;
			column += 10;
			merge = ExcelCellBase.GetAddress(6, datum, 6, column);
			ws.Cells[merge].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

			// right border
			column = datum;
			column++;
			// Each vertical right border runs from the header row 5 down to the last data row.
			merge = ExcelCellBase.GetAddress(5, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
			ws.Cells[merge].Style.Border.Right.Style = ExcelBorderStyle.Medium;
			column++;
			merge = ExcelCellBase.GetAddress(5, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
			ws.Cells[merge].Style.Border.Right.Style = ExcelBorderStyle.Medium;
			column++;
			merge = ExcelCellBase.GetAddress(5, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
			ws.Cells[merge].Style.Border.Right.Style = ExcelBorderStyle.Medium;
			column++;
			merge = ExcelCellBase.GetAddress(5, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
			ws.Cells[merge].Style.Border.Right.Style = ExcelBorderStyle.Medium;
			column++;
			merge = ExcelCellBase.GetAddress(5, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
			ws.Cells[merge].Style.Border.Right.Style = ExcelBorderStyle.Medium;
			column++;
			merge = ExcelCellBase.GetAddress(5, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
			ws.Cells[merge].Style.Border.Right.Style = ExcelBorderStyle.Medium;
			column++;
			merge = ExcelCellBase.GetAddress(5, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
			ws.Cells[merge].Style.Border.Right.Style = ExcelBorderStyle.Medium;
			column++;
			merge = ExcelCellBase.GetAddress(5, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
			ws.Cells[merge].Style.Border.Right.Style = ExcelBorderStyle.Medium;
			column++;
			merge = ExcelCellBase.GetAddress(5, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
			ws.Cells[merge].Style.Border.Right.Style = ExcelBorderStyle.Medium;
			column++;
			merge = ExcelCellBase.GetAddress(5, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
			ws.Cells[merge].Style.Border.Right.Style = ExcelBorderStyle.Medium;
			column++;
			merge = ExcelCellBase.GetAddress(5, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
			ws.Cells[merge].Style.Border.Right.Style = ExcelBorderStyle.Medium;
			
			//border
			{
				column = datum + 10;
				// Dotted bottom borders go on rows 7 up to the second-to-last data row; the last
				// data row gets no dotted line because the medium outer border closes it.
				for(int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
				{
					merge = ExcelCellBase.GetAddress(i + 7, datum, i + 7, column);
					ws.Cells[merge].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
				}
			}
		}
		/// <summary>
		/// Writes the logged values of each trend address into its own column, starting at datum.
		/// The address order must match the header order in ExcelBaseLayout, or values would sit
		/// under the wrong labels. A null worksheet or null log writes nothing.
		/// </summary>
		private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
		{
			if(ws == null) return;
			if(logValues == null) return;

			int column;
			string merge = string.Empty;

			column = datum;
			// Column datum + i receives the i-th address of the fixed list, from 230 at datum to
			// 364 at datum + 10.
			ExcelPrintLogValues(ws, logValues, 230, column, false);
			column = column + 1;
			ExcelPrintLogValues(ws, logValues, 231, column, false);
			column = column + 1;
			ExcelPrintLogValues(ws, logValues, 232, column, false);
			column++;
			ExcelPrintLogValues(ws, logValues, 233, column, false);
			column++;
			ExcelPrintLogValues(ws, logValues, 234, column, false);
			column++;
			ExcelPrintLogValues(ws, logValues, 235, column, false);
			column++;
			ExcelPrintLogValues(ws, logValues, 236, column, false);
			column++;
			ExcelPrintLogValues(ws, logValues, 361, column, false);
			column++;
			ExcelPrintLogValues(ws, logValues, 362, column, false);
			column++;
			ExcelPrintLogValues(ws, logValues, 363, column, false);
			column++;
			ExcelPrintLogValues(ws, logValues, 364, column, false);

		}

		/// <summary>
		/// Fills items with the display names of the eleven trend readings and returns 11, or -1
		/// when items is null. A list position here is the index GetTrendDataItemAddress expects,
		/// so both lists must change together.
		/// </summary>
		public int GetTrendDataItems(Controller controller, List<string> items)
		{
			if(items == null)
				return -1;

			// Clearing first keeps the result at exactly eleven entries even when the caller
			// reuses a list.
			items.Clear();

			items.Add(Res2Str("control_temper"));
			items.Add(Res2Str("control_humi"));
			items.Add(Res2Str("oa_temper"));
			items.Add(Res2Str("number1_sensor_temp"));
			items.Add(Res2Str("number1_sensor_humi"));
			items.Add(Res2Str("number2_sensor_temp"));
			items.Add(Res2Str("number2_sensor_humi"));
			items.Add(Res2Str("number3_sensor_temp"));
			items.Add(Res2Str("number3_sensor_humi"));
			items.Add(Res2Str("number4_sensor_temp"));
			items.Add(Res2Str("number4_sensor_humi"));

			return items.Count();
		}

		/// <summary>
		/// Maps a trend item index, in the order GetTrendDataItems lists the names, to its register
		/// address.
		/// </summary>
		public UInt16 GetTrendDataItemAddress(int index)
		{
			// 0xFFFF is returned for any index outside 0–10, including negative ones, so callers
			// can tell a valid address from no match.
			UInt16 address = 0xFFFF;

			if(index == 0)
				address = 230;
			else if(index == 1)
				address = 231;
			else if(index == 2)
				address = 232;
			else if(index == 3)
				address = 233;
			else if(index == 4)
				address = 234;
			else if(index == 5)
				address = 235;
			else if(index == 6)
				address = 236;
			else if(index == 7)
				address = 361;
			else if(index == 8)
				address = 362;
			else if(index == 9)
				address = 363;
			else if(index == 10)
				address = 364;

			return address;
		}
		/// <summary>
		/// Builds the log message for a setting change at address, or returns an empty string when
		/// the address is not listed or its value has no matching label. Plain numeric settings
		/// show the value with itemUnit; coded settings show a resource label instead.
		/// </summary>
		public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
		{
			string controlMessage = string.Empty;

			switch(address)
			{
				//RTC 및 시리얼
				case 254:	// auto mode lock
				case 255:	// num of sensor
				//시즌 관련 설정
				case 263:	// summer temp
				case 264:	// season1 temp
				case 265:	// season2 temp
				case 266:	// winter temp
				case 267:	// summer humi
				case 268:	// season1 humi
				case 269:	// season2 humi
				case 270:	// winter humi
				case 289:	// fan mode lock
				//환기팬 디졸브
				case 298:	// ec fan1 dissolve
				case 299:	// ec fan2 dissolve
				case 300:	// ec fan3 dissolve
				case 301:	// ec fan4 dissolve
				//환기팬 가동시간
				case 324:	// ec fan1 run time
				case 325:	// ec fan2 run time
				case 326:	// ec fan3 run time
				case 327:	// ec fan4 run time
				case 328:	// ec fan5 run time
				case 329:	// ec fan6 run time
				case 330:	// ec fan7 run time
				case 331:	// ec fan8 run time
				//환기팬 휴지시간
				case 333:	// ec fan1 stop time
				case 334:	// ec fan2 stop time
				case 335:	// ec fan3 stop time
				case 336:	// ec fan4 stop time
				case 337:	// ec fan5 stop time
				case 338:	// ec fan6 stop time
				case 339:	// ec fan7 stop time
				case 340:	// ec fan8 stop time
				//환기팬 테스트 가동시간
				case 341:	// test ec fan1 run time
				case 342:	// test ec fan2 run time
				case 343:	// test ec fan3 run time
				case 344:	// test ec fan4 run time
				case 345:	// test ec fan5 run time
				case 346:	// test ec fan6 run time
				case 347:	// test ec fan7 run time
				case 348:	// test ec fan8 run time
				//환기팬 테스트 휴지시간
				case 349:	// test ec fan1 stop time
				case 350:	// test ec fan2 stop time
				case 351:	// test ec fan3 stop time
				case 352:	// test ec fan4 stop time
				case 353:	// test ec fan5 stop time
				case 354:	// test ec fan6 stop time
				case 355:	// test ec fan7 stop time
				case 356:	// test ec fan8 stop time
				//환기팬 선택별 고유 설정
				case 357:	// ac fan type
				case 358:	// dc fan type
				case 359:	// gas sensor type
				case 360:	// gas1 4ma채널 시작값
					{
						// The value is formatted with its default string form followed by the
						// unit, with no space between them.
						controlMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					}
					break;

				//IPF-S 2차 제어 PID 설정
				case 257:	// ipf-s pid gain
				case 259:	// ipf-s i permit Band
				case 260:	// ipf-s i time
				case 272:	// ipf-s pid low hz
				case 273:	// ipf-s pid high hz
				case 277:	// ipf-s pid strait ec fan
				case 286:	// sensor high alarm
				case 287:	// sensor low alarm
					{
						// For this group, zero is reported with the "unused" label instead of a
						// number.
						if(value == 0)
							controlMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
						else
							controlMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					}
					break;
				//냉동기 on/off 설정 온도
				case 284:	// chiller on temp
				case 285:	// chiller off temp
					{
						// These two settings use -20.1 as their "unused" marker. The test is an
						// exact double comparison, so only a value equal to that double gets the
						// label.
						if(value == -20.1)
							controlMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
						else
							controlMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					}
					break;
				//시즌
				case 237:	// current season
				{
					// Values 1–4 name a season and 5–7 show alarm labels. Any other value, 0
					// included, leaves the message empty.
					if(value == 1)
						controlMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("summer"));
					else if(value == 2)
						controlMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("season1"));
					else if(value == 3)
						controlMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("season2"));
					else if(value == 4)
						controlMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("winter"));
					//알람
					else if(value == 5)
						controlMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("high_humi"));	// alarm state
					else if(value == 6)
						controlMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("blackout"));	// alarm state
					else if(value == 7)
						controlMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("fire"));	// alarm state
					break;
				}
				//운전 관련 설정
				case 253:	//mode
				{
					// Mode 0 is automatic and 1–4 pick a fixed season. Other values produce no
					// message.
					if(value == 0)
						controlMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
					else if(value == 1)
						controlMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("summer"));
					else if(value == 2)
						controlMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("season1"));
					else if(value == 3)
						controlMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("season2"));
					else if(value == 4)
						controlMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("winter"));
					break;
				}														   
				//4채널 인터락킹 방식 - 0:3-interlocking, 1:4-interlocking
				case 261:	// 4-interlock mode
				{
					// Only 0 and 1 have labels, as the comment above states.
					if(value == 0)
						controlMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("3interlocking"));
					else if(value == 1)
						controlMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("4interlocking"));
					break;
				}
				//15 외부온습도 - 0:sensor1, 1:sensor2, 2:avg
				case 297:	// external input mode
				{
					// 0 and 1 pick one sensor and 2 reports the average. Other values give no
					// message.
					if(value == 0)
						controlMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("number1_sensor"));
					else if(value == 1)
						controlMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("number2_sensor"));
					else if(value == 2)
						controlMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("avg"));
					break;
				}
				//환기팬 타입 - 0:unused, 1~8(ECFAN1~8)
				case 316:	// ecfan1 type
				case 317:	// ecfan2 type
				case 318:	// ecfan3 type
				case 319:	// ecfan4 type
				case 320:	// ecfan5 type
				case 321:	// ecfan6 type
				case 322:	// ecfan7 type
				case 323:	// ecfan8 type
				{
					// 0 means unused and 1–8 are shown as the fixed names ECFAN1–ECFAN8. Values
					// above 8 give an empty message.
					if(value == 0)
						controlMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else if(value == 1)
						controlMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "ECFAN1");
					else if(value == 2)
						controlMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "ECFAN2");
					else if(value == 3)
						controlMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "ECFAN3");
					else if(value == 4)
						controlMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "ECFAN4");
					else if(value == 5)
						controlMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "ECFAN5");
					else if(value == 6)
						controlMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "ECFAN6");
					else if(value == 7)
						controlMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "ECFAN7");
					else if(value == 8)
						controlMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "ECFAN8");
					break;
				}
			}

			return controlMessage;
		}
		/// <summary>
		/// Tells the poller to cycle GetPollingData through indexes 0 and 1.
		/// </summary>
		public int GetPollingDataCount()
		{
			return 2;
		}
		/// <summary>
		/// Builds an 8-byte read request (function code 0x03): id, function, start address,
		/// register count and a CRC over the first six bytes. Index 0 reads 100 registers from 200
		/// and index 1 reads 65 from 300; any other index returns null.
		/// </summary>
		public byte[] GetPollingData(byte id, int index)
		{
			UInt16 val;
			byte[] value = null;
			if(0 == index)
			{
				//운전 정보 요청
				byte[] packet = new byte[8];
				packet[0] = id;
				packet[1] = 0x03;	//FC
				val = 200;
				value = BitConverter.GetBytes(val);
				// BitConverter gives the bytes in machine order, so element 1 is written first. On
				// a little-endian machine that puts the high byte first: 200 (0x00C8) becomes
				// bytes 0x00, 0xC8.
				packet[2] = value[1];
				packet[3] = value[0];
				val = 100;
				value = BitConverter.GetBytes(val);
				packet[4] = value[1];
				packet[5] = value[0];
				// The CRC is computed over bytes 0–5 only and stored in the last two bytes,
				// element 1 of its byte array first.
				val = Util.CRC.GetCRC16(packet, 6);
				value = BitConverter.GetBytes(val);
				packet[6] = value[1];
				packet[7] = value[0];
				return packet;
			}
			else if(1 == index)
			{
				//운전 설정 정보 요청
				byte[] packet = new byte[8];
				packet[0] = id;
				packet[1] = 0x03;	//FC
				val = 300;
				value = BitConverter.GetBytes(val);
				packet[2] = value[1];
				packet[3] = value[0];
				// 65 registers from 300 end at address 364, the last trend address.
				val = 65;
				value = BitConverter.GetBytes(val);
				packet[4] = value[1];
				packet[5] = value[0];
				val = Util.CRC.GetCRC16(packet, 6);
				value = BitConverter.GetBytes(val);
				packet[6] = value[1];
				packet[7] = value[0];
				return packet;
			}
			return null;
		}
		/// <summary>
		/// Joins the two poll replies into one buffer and returns true only when the second has
		/// been stored. It assumes the replies arrive in poll order: a wrong length at either step
		/// clears the buffer and starts over.
		/// </summary>
		public bool CheckRecvData(Controller controller, byte[] packet, int length)
		{
			//아래 코드는 프로토콜마다 다를수 있다
			if(controller.DataBufferingCount == 0)
			{
				// 205 bytes is a 3-byte header, 100 registers × 2 = 200 data bytes and a 2-byte
				// CRC. Buffering length − 2 keeps the header and data and leaves out the CRC.
				if(length == 205) //일 때만 다음 데이터가 올거니까
					controller.BufferingData(packet, 0, length - 2);
				else
					controller.ClearDataBuffer();
			}
			else
			{
				// 135 bytes is 3 header bytes, 65 × 2 = 130 data bytes and 2 CRC bytes. Offset 3
				// skips this reply's header, so its data follows the first reply's data in the
				// buffer.
				if(length == 135)
				{
					controller.BufferingData(packet, 3, length - 3);
					return true;
				}
				// A second reply of any other length drops the partial data, so the next 205-byte
				// reply must start a new pair.
				controller.ClearDataBuffer();
			}
			return false;
		}
		public int GetPrintPageWidth()
		{
			// 600 leaves room for the eleven 50-wide columns, which take 550.
			return 600;	// 프로토콜별로 프린트할 코드의 데이터 컬럼 수에 맞게 세팅작업
		}
		/// <summary>
		/// Draws one page for a controller: the name across the page, a row of reading labels, a
		/// row of "measure" captions, then one 50-wide column of logged values per address. The
		/// column order matches the Excel layout and the trend item lists.
		/// </summary>
		public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
		{
			int topOffset = 70;
			int pageWidth = GetPrintPageWidth();
			
			//장치이름
			DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
			// The name row is 30 high; each of the next two header rows is 20 high, so values
			// start at topOffset 70 + 30 + 20 + 20 = 140.
			topOffset += 30;

			//Data1
			DrawTextWithRect(Res2Str("control_temper"), g, mNormalFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
			// Each label sits 50 to the right of the previous one, matching the 50-wide value
			// columns drawn below.
			DrawTextWithRect(Res2Str("control_humi"), g, mNormalFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("number1_sensor_temp"), g, mNormalFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("number1_sensor_humi"), g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("number2_sensor_temp"), g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("number2_sensor_humi"), g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("number3_sensor_temp"), g, mNormalFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("number3_sensor_humi"), g, mNormalFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("number4_sensor_temp"), g, mNormalFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("number4_sensor_humi"), g, mNormalFont, leftOffset + 500, topOffset, 50, 20, mSFAlignmentCenter);
			
			topOffset += 20;
			
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 500, topOffset, 50, 20, mSFAlignmentCenter);
			
			topOffset += 20;
			
			int dataoffsetY = topOffset;

			// leftOffset is advanced after each column, so the eleven value columns line up under
			// the labels: address 230 at the starting offset and 364 at offset + 500.
			PrintLogDataItem(g, 230, logValues, leftOffset, topOffset, false, PageNo);	// Data 1
			leftOffset += 50;
			PrintLogDataItem(g, 231, logValues, leftOffset, topOffset, false, PageNo);	// Data 2
			leftOffset += 50;
			PrintLogDataItem(g, 232, logValues, leftOffset, topOffset, false, PageNo);	// Data 3
			leftOffset += 50;
			PrintLogDataItem(g, 233, logValues, leftOffset, topOffset, false, PageNo);	// Data 4
			leftOffset += 50;
			PrintLogDataItem(g, 234, logValues, leftOffset, topOffset, false, PageNo);	// Data 5
			leftOffset += 50;
			PrintLogDataItem(g, 235, logValues, leftOffset, topOffset, false, PageNo);	// Data 6
			leftOffset += 50;
			PrintLogDataItem(g, 236, logValues, leftOffset, topOffset, false, PageNo);	// Data 7
			leftOffset += 50;
			PrintLogDataItem(g, 361, logValues, leftOffset, topOffset, false, PageNo);	// Data 8
			leftOffset += 50;
			PrintLogDataItem(g, 362, logValues, leftOffset, topOffset, false, PageNo);	// Data 9
			leftOffset += 50;
			PrintLogDataItem(g, 363, logValues, leftOffset, topOffset, false, PageNo);	// Data 10
			leftOffset += 50;
			PrintLogDataItem(g, 364, logValues, leftOffset, topOffset, false, PageNo);	// Data 11
		}
		/// <summary>
		/// Creates the detail view for this controller type and calls InitializeUI before returning
		/// it, so callers get a view that is ready to show.
		/// </summary>
		public DetailView.BaseDetailView GetDetailView(Controller controller)
		{
			BaseDetailView detailView = new DV_BraraNiaV100(controller);
			detailView.InitializeUI();
			return detailView;
		}
		public XControls.ControllerItem GetControllerItem(Controller controller)
		{
			// The item starts with placeholder values "-℃" and "-%" that UpdateUIForControllerItem
			// later replaces with readings from addresses 230–232; the fourth label and unit slot
			// is left empty.
			XControls.ControllerItem item = new XControls.ControllerItem(
				controller.ConverterID,
				controller.ID,
				controller.Name,
				Res2Str("control_temper"), "-℃", 
				Res2Str("control_humi"), "-%",
				Res2Str("oa_temper"), "-℃",
				"", "",
				3,
				false, false, false
				);
			return item;
		}
		public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
		{
			// On a missed reply the item is reset to its no-data state through the item's own
			// method; the controller argument is not read.
			item.InitDataForNoReply();
		}
		public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
		{
			// Values are read as signed 16-bit numbers, so below-zero temperatures come through.
			// Example: raw −35 is scaled by 0.1 and shown with one decimal as "-3.5℃".
			Int16 value = Util.CalAddress.mGetConverterAddrToInt16(packet, 230);
			item.Value1Current = string.Format("{0:F1}℃", ((double)value * 0.1));
			value = Util.CalAddress.mGetConverterAddrToInt16(packet, 231);
			item.Value2Current = string.Format("{0:F1}%", ((double)value * 0.1));
			value = Util.CalAddress.mGetConverterAddrToInt16(packet, 232);
			item.Value3Current = string.Format("{0:F1}℃", ((double)value * 0.1));
			// Running and warning flags are copied from the controller rather than decoded from
			// this packet.
			item.IsRunning = controller.IsRunning;
			item.IsWarning = controller.IsWarning;
			// Receiving a packet marks the item connected; NoReplyForControllerItem handles the
			// missed-reply case.
			item.IsConnected = true;

		}
		public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
		{
			// Passes the work to the shared floor-plan processor, which gets the full packet.
			XProtocol.FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
		}
		public void RunControl(Controller controller, bool bRun)
		{
			// Uses address 252 with bit argument 1, the same address CheckControllerIsRunning
			// tests. The resource string and the "Run"/"Stop" texts are handed to ChangeBit along
			// with bRun.
			XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 252, 1, bRun, "Run", "Stop");
		}
		public void SetClock(Controller controller)
		{
			DateTime now = DateTime.Now;
			// Writes six values with a function 16 packet starting at address 200, in the order
			// hour, minute, second, day, month, then the year minus 2000.
			byte[] packet = GetFC16Packet(controller.ID, 200,
				new int[] { now.Hour, now.Minute, now.Second, now.Day, now.Month, now.Year - 2000 });
			// A null packet skips sending, so nothing is queued when the packet could not be
			// built.
			if(packet == null) return;
			XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
		}
	}
}
