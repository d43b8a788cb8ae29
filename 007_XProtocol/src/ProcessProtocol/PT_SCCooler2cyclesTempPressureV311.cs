/*
 * Implements the device protocol for one controller type that reports two circuits in pressure or
 * temperature. It builds two Modbus RTU read requests (function 0x03) and collects their replies
 * into the controller's buffer. It decodes registers from that data into run state, 31 alarm
 * flags, setting-change log lines and the list-item display. A separate path samples registers 288
 * to 294 into the controller's seven logging slots, and SummaryTrendData turns those slots into
 * rounded max/avg/min trend items before clearing them. The same seven registers, in the order 288
 * to 294, drive the daily Excel block, the printed log page and the trend item lists. Writes go
 * out as a run/stop bit change on register 273 and an FC16 clock write at register 200.
 */
using Common;
using Common.ExcelDraw;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using OfficeOpenXml.Table;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Text;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
	/// <summary>
	/// Callers reach the shared object through Instance(). Its only mutable state is unit and
	/// multi, which UpdateUIForControllerItem rewrites on every call.
	/// </summary>
	public class PT_SCCooler2cyclesTempPressureV311 : BaseProcessProtocolData, IProcessProtocolData
	{
		/// <summary>
		/// volatile so that a thread seeing a non-null reference outside the lock also sees a fully
		/// constructed object.
		/// </summary>
		private static volatile PT_SCCooler2cyclesTempPressureV311 _instance = null;

		/// <summary>
		/// Lock object guarding the second null check in Instance().
		/// </summary>
		private static object syncRoot = new object();

		/// <summary>
		/// Display unit and scale for the list item's current values. Both are overwritten at the
		/// start of every UpdateUIForControllerItem call, the only place that reads them, so these
		/// initial values never reach the output.
		/// </summary>
		private string unit = "bar";

		private double multi = 0.1;

        /// <summary>
        /// Double-checked locking: the unlocked test skips the lock once the instance exists. The
        /// locked re-test stops two threads that both saw null from creating two instances.
        /// </summary>
        public static PT_SCCooler2cyclesTempPressureV311 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_SCCooler2cyclesTempPressureV311();
                }
            }

            return _instance;
        }
        /// <summary>
        /// Builds a log line from the name, the text Res2Str gives for "changed", a colon and the
        /// new value. Addresses in the first group print the value and unit as given, e.g. value
        /// 12.5 with unit "℃" gives "name &lt;changed text&gt; : 12.5℃". Unlisted addresses, and
        /// selector addresses whose value matches no branch, return an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
		{
			string context = string.Empty;
			switch (address)
			{
				case 201:
				case 202:
				case 207:
				case 208:
				case 209:
				case 210:
				case 211:
				case 212:
				case 213:
				case 214:
				case 215:
				case 220:
				case 221:
				case 222:
				case 223:
				case 224:
				case 225:
				case 231:
				case 233:
				case 235:
				case 236:
				case 240:
				case 241:
				case 243:
				case 244:
				case 245:
				case 246:
				case 247:
				case 248:
				case 249:
				case 250:
				case 251:
				case 252:
				case 253:
				case 254:
				case 255:
				case 260:
				case 261:
				case 262:
				case 263:
				case 264:
				case 265:
				case 266:
				case 270:
					context = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				// For these three registers zero stands for the feature being off, so the "unused"
				// text replaces the number. Any other value prints like the plain group.
				case 227:
				case 268:
				case 269:
					if (value == 0.0)
						context = string.Format("{0} {1} : {2}",itemName,Res2Str("changed"),Res2Str("unused"));
					else
						context = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
					break;
				// Two-choice selector: only 1 and 2 produce text, the fixed inlet and outlet
				// temperature labels. 0 or any other value leaves the result empty.
				case 216:
					if (value == 1.0)
						context = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "입구 온도");
					else if (value == 2.0)
						context = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "출구 온도");
					break;
				// Only exact 0.0 and 1.0 are mapped, because the double comparison is exact. A
				// value such as 1.5 yields an empty string.
				case 218:
					if (value == 0.0)
						context = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("standard"));
					else if (value == 1.0)
						context = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
					break;
				case 228:
					if (value == 0.0)
						context = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
					else if (value == 1.0)
						context = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hours"));
					break;
				// On/off flags: 0 gives the "unused" text, 1 gives "used", and anything else
				// yields an empty string.
				case 229:////BOOL
				case 242:////BOOL
				case 257:////BOOL
				case 258:////BOOL
				case 259:////BOOL
					if (value == 0.0)
						context = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else if (value == 1.0)
						context = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
					break;
				// Register 256 picks pressure (0) or temperature (1). UpdateUIForControllerItem
				// reads the same register to choose bar or ℃.
				case 256:
					if (value == 0.0)
						context = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
					else if (value == 1.0)
						context = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
					break;
				// 0 maps to manual and 1 to auto; other values return an empty string.
				case 272:
					if (value == 0.0)
						context = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
					else if (value == 1.0)
						context = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
					break;
			}

			return context;
		}

        /// <summary>
        /// Rebuilds items with one entry per set alarm bit and returns the entry count, or -1 when
        /// items is null. Keys 0 to 15 follow bits 0 to 15 of register 275, and keys 16 to 30
        /// follow register 274. Example: 275 = 0x0005 and 274 = 0 gives keys 0 and 2 and returns 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first stops Add from throwing on keys left over from an earlier call with
            // the same dictionary.
            items.Clear();

			// 경보1
			ushort state = CalAddress.mGetConverterAddrToUInt16(data, 275);
			// First alarm word, read from register 275; key n is set when bit n of this word is
			// set.
			if ((state & 0x0001) > 0) items.Add(0, " 고압설정1경보");
			if ((state & 0x0002) > 0) items.Add(1, "저압설정1경보");
			if ((state & 0x0004) > 0) items.Add(2, "응축기경보");
			if ((state & 0x0008) > 0) items.Add(3, "물흐름경보");
			if ((state & 0x0010) > 0) items.Add(4, "콤프1과전류경보");
			if ((state & 0x0020) > 0) items.Add(5, "차압1경보");
			if ((state & 0x0040) > 0) items.Add(6, "센서1경보");
			if ((state & 0x0080) > 0) items.Add(7, "센서2경보");
			if ((state & 0x0100) > 0) items.Add(8, "센서4경보");
			if ((state & 0x0200) > 0) items.Add(9, "토출1센서경보");
			if ((state & 0x0400) > 0) items.Add(10, "센서3경보");
			if ((state & 0x0800) > 0) items.Add(11, "냉매1경보");
			if ((state & 0x1000) > 0) items.Add(12, "고압1스위치경보");
			if ((state & 0x2000) > 0) items.Add(13, "오일레벨경보");
			if ((state & 0x4000) > 0) items.Add(14, "역상경보");
			if ((state & 0x8000) > 0) items.Add(15, "토출1고온경보");

			// 경보2
			state = CalAddress.mGetConverterAddrToUInt16(data, 274);
			// Second alarm word, read from register 274; key 16 + n tracks bit n, up to bit 12.
			if ((state & 0x0001) > 0) items.Add(16, "토출2고온경보");
			if ((state & 0x0002) > 0) items.Add(17, "펌프경보");
			if ((state & 0x0004) > 0) items.Add(18, "오일누적경보");
			if ((state & 0x0008) > 0) items.Add(19, "콤프2과전류경보");
			if ((state & 0x0010) > 0) items.Add(20, "냉매2경보");
			if ((state & 0x0020) > 0) items.Add(21, "고압2스위치경보");
			if ((state & 0x0040) > 0) items.Add(22, "업보드통신에러");
			if ((state & 0x0080) > 0) items.Add(23, "과냉경보");
			if ((state & 0x0100) > 0) items.Add(24, "과열1경보");
			if ((state & 0x0200) > 0) items.Add(25, "과열2경보");
			if ((state & 0x0400) > 0) items.Add(26, "차압2경보");
			if ((state & 0x0800) > 0) items.Add(27, "토출2센서경보");
			if ((state & 0x1000) > 0) items.Add(28, "센서7경보");
			// Bit 0x2000 of register 274 has no entry, so key 29 is bit 14 and key 30 is bit 15.
			if ((state & 0x4000) > 0) items.Add(29, "고압설정2경보");
			if ((state & 0x8000) > 0) items.Add(30, "저압설정2경보");
			
			return items.Count();
        }

		/// <summary>
		/// Running is bit 0 (mask 0x0001) of register 273, the register RunControl writes. The
		/// other bits of the word are ignored.
		/// </summary>
		public bool CheckControllerIsRunning(Controller controller, byte[] data)
		{
			ushort state = CalAddress.mGetConverterAddrToUInt16(data, 273);
			if ((state & 0x0001) > 0)return true;
			return false;
		}

		/// <summary>
		/// True when either alarm word is non-zero. This matches a positive CheckWarningData count
		/// except for bit 0x2000 of register 274, which counts here but has no entry there.
		/// </summary>
		public bool CheckControllerIsWarning(Controller controller, byte[] data)
		{
			ushort warning1 = CalAddress.mGetConverterAddrToUInt16(data, 274);
			ushort warning2 = CalAddress.mGetConverterAddrToUInt16(data, 275);

			if ((warning1 > 0) || (warning2 > 0))return true;

			return false;
		}

		/// <summary>
		/// Adds one sample per register 288 to 294 into loggingDataForStatus slots 0 to 6 (slot =
		/// address - 288). Each raw recent_data value is scaled by 0.1, so raw 253 becomes 25.3.
		/// SummaryTrendData later reads and clears these slots, so samples pile up between two
		/// summaries.
		/// </summary>
		public void TrendDataLogging(Controller controller)
        {
			double val;
			// mGetRecentDataAddressPos maps the register address to a recent_data index. The slot
			// index below is fixed separately and must match the one SummaryTrendData reads for
			// the same address.
			int datanIndex = CalAddress.mGetRecentDataAddressPos(288);
			val = ((double)controller.recent_data[datanIndex] * 0.1);
			// LP센서/입구센서 288
			if (controller.loggingDataForStatus[0].count == 0)
			{
				// Seeding max, min and sum from the first sample after a clear, instead of from
				// zero, keeps min and max from being pulled toward 0.
				controller.loggingDataForStatus[0].max = val;
				controller.loggingDataForStatus[0].min = val;
				controller.loggingDataForStatus[0].sum = val;
			}
			else
			{
				if (val > controller.loggingDataForStatus[0].max)
					controller.loggingDataForStatus[0].max = val;

				if (val < controller.loggingDataForStatus[0].min)
					controller.loggingDataForStatus[0].min = val;


				// Later samples only widen max/min and add to sum; the average is computed at
				// summary time.
				controller.loggingDataForStatus[0].sum += val;
			}

			// count rises once per call and becomes the divisor for the average.
			controller.loggingDataForStatus[0].count++;

			datanIndex = CalAddress.mGetRecentDataAddressPos(289);
			val = ((double)controller.recent_data[datanIndex] * 0.1);
			// HP센서/출구센서 289
			if (controller.loggingDataForStatus[1].count == 0)
			{
				controller.loggingDataForStatus[1].max = val;
				controller.loggingDataForStatus[1].min = val;
				controller.loggingDataForStatus[1].sum = val;
			}
			else
			{
				if (val > controller.loggingDataForStatus[1].max)
					controller.loggingDataForStatus[1].max = val;

				if (val < controller.loggingDataForStatus[1].min)
					controller.loggingDataForStatus[1].min = val;


				controller.loggingDataForStatus[1].sum += val;
			}

			controller.loggingDataForStatus[1].count++;

			// Slot 2 for register 290, same seed-or-accumulate pattern as the two slots above.
			datanIndex = CalAddress.mGetRecentDataAddressPos(290);
			val = ((double)controller.recent_data[datanIndex] * 0.1);
			// LP2센서/과냉센서 290
			if (controller.loggingDataForStatus[2].count == 0)
			{
				controller.loggingDataForStatus[2].max = val;
				controller.loggingDataForStatus[2].min = val;
				controller.loggingDataForStatus[2].sum = val;
			}
			else
			{
				if (val > controller.loggingDataForStatus[2].max)
					controller.loggingDataForStatus[2].max = val;

				if (val < controller.loggingDataForStatus[2].min)
					controller.loggingDataForStatus[2].min = val;


				controller.loggingDataForStatus[2].sum += val;
			}

			controller.loggingDataForStatus[2].count++;

			datanIndex = CalAddress.mGetRecentDataAddressPos(291);
			val = ((double)controller.recent_data[datanIndex] * 0.1);
			// HP2센서 291
			if (controller.loggingDataForStatus[3].count == 0)
			{
				controller.loggingDataForStatus[3].max = val;
				controller.loggingDataForStatus[3].min = val;
				controller.loggingDataForStatus[3].sum = val;
			}
			else
			{
				if (val > controller.loggingDataForStatus[3].max)
					controller.loggingDataForStatus[3].max = val;

				if (val < controller.loggingDataForStatus[3].min)
					controller.loggingDataForStatus[3].min = val;


				controller.loggingDataForStatus[3].sum += val;
			}

			controller.loggingDataForStatus[3].count++;

			datanIndex = CalAddress.mGetRecentDataAddressPos(292);
			val = ((double)controller.recent_data[datanIndex] * 0.1);
			// 토출1 292
			if (controller.loggingDataForStatus[4].count == 0)
			{
				controller.loggingDataForStatus[4].max = val;
				controller.loggingDataForStatus[4].min = val;
				controller.loggingDataForStatus[4].sum = val;
			}
			else
			{
				if (val > controller.loggingDataForStatus[4].max)
					controller.loggingDataForStatus[4].max = val;

				if (val < controller.loggingDataForStatus[4].min)
					controller.loggingDataForStatus[4].min = val;


				controller.loggingDataForStatus[4].sum += val;
			}

			controller.loggingDataForStatus[4].count++;

			datanIndex = CalAddress.mGetRecentDataAddressPos(293);
			val = ((double)controller.recent_data[datanIndex] * 0.1);
			// 토출2 293
			if (controller.loggingDataForStatus[5].count == 0)
			{
				controller.loggingDataForStatus[5].max = val;
				controller.loggingDataForStatus[5].min = val;
				controller.loggingDataForStatus[5].sum = val;
			}
			else
			{
				if (val > controller.loggingDataForStatus[5].max)
					controller.loggingDataForStatus[5].max = val;

				if (val < controller.loggingDataForStatus[5].min)
					controller.loggingDataForStatus[5].min = val;


				controller.loggingDataForStatus[5].sum += val;
			}

			controller.loggingDataForStatus[5].count++;

			// Slot 6, register 294, is the last of the seven slots that SummaryTrendData reads.
			datanIndex = CalAddress.mGetRecentDataAddressPos(294);
			val = ((double)controller.recent_data[datanIndex] * 0.1);
			// 제어센서 294
			if (controller.loggingDataForStatus[6].count == 0)
			{
				controller.loggingDataForStatus[6].max = val;
				controller.loggingDataForStatus[6].min = val;
				controller.loggingDataForStatus[6].sum = val;
			}
			else
			{
				if (val > controller.loggingDataForStatus[6].max)
					controller.loggingDataForStatus[6].max = val;

				if (val < controller.loggingDataForStatus[6].min)
					controller.loggingDataForStatus[6].min = val;


				controller.loggingDataForStatus[6].sum += val;
			}

			controller.loggingDataForStatus[6].count++;
		}

        /// <summary>
        /// Turns each slot with samples into one trend item rounded to one decimal, with avg = sum
        /// / count; sum 76.2 over count 3 gives 25.4. Slots with count 0 are skipped, which also
        /// avoids dividing by zero. The buffer is then cleared and the period start reset, so each
        /// call covers only the samples since the previous call.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
			double max = 0;
			double min = 0;
			double avg = 0;

			TrendLogItems items = new TrendLogItems(controller);
            #region LP센서/입구센서 288
            if (controller.loggingDataForStatus[0].count > 0)
			{
				max = ((double)controller.loggingDataForStatus[0].max);
				max = Math.Round(max, 1);
				min = ((double)controller.loggingDataForStatus[0].min);
				min = Math.Round(min, 1);
				// The average comes from the unrounded sum and is rounded once afterwards.
				avg = ((double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count);
				avg = Math.Round(avg, 1);

				// Argument order is address, max, avg, min.
				items.AddTrendItem(288, max, avg, min);
			}
			#endregion
			#region HP센서/출구센서 289
			if (controller.loggingDataForStatus[1].count > 0)
			{
				max = ((double)controller.loggingDataForStatus[1].max);
				max = Math.Round(max, 1);
				min = ((double)controller.loggingDataForStatus[1].min);
				min = Math.Round(min, 1);
				avg = ((double)controller.loggingDataForStatus[1].sum / (double)controller.loggingDataForStatus[1].count);
				avg = Math.Round(avg, 1);

				items.AddTrendItem(289, max, avg, min);
			}
            #endregion

            #region LP2센서/과냉센서 290
            if (controller.loggingDataForStatus[2].count > 0)
			{
				max = ((double)controller.loggingDataForStatus[2].max);
				max = Math.Round(max, 1);
				min = ((double)controller.loggingDataForStatus[2].min);
				min = Math.Round(min, 1);
				avg = ((double)controller.loggingDataForStatus[2].sum / (double)controller.loggingDataForStatus[2].count);
				avg = Math.Round(avg, 1);

				items.AddTrendItem(290, max, avg, min);
			}
            #endregion

            #region HP2센서 291
            if (controller.loggingDataForStatus[3].count > 0)
			{
				max = ((double)controller.loggingDataForStatus[3].max);
				max = Math.Round(max, 1);
				min = ((double)controller.loggingDataForStatus[3].min);
				min = Math.Round(min, 1);
				avg = ((double)controller.loggingDataForStatus[3].sum / (double)controller.loggingDataForStatus[3].count);
				avg = Math.Round(avg, 1);

				items.AddTrendItem(291, max, avg, min);
			}
            #endregion
            #region 토출1 292
            if (controller.loggingDataForStatus[4].count > 0)
			{
				max = ((double)controller.loggingDataForStatus[4].max);
				max = Math.Round(max, 1);
				min = ((double)controller.loggingDataForStatus[4].min);
				min = Math.Round(min, 1);
				avg = ((double)controller.loggingDataForStatus[4].sum / (double)controller.loggingDataForStatus[4].count);
				avg = Math.Round(avg, 1);

				items.AddTrendItem(292, max, avg, min);
			}
            #endregion
            #region 토출2 293
            if (controller.loggingDataForStatus[5].count > 0)
			{
				max = ((double)controller.loggingDataForStatus[5].max);
				max = Math.Round(max, 1);
				min = ((double)controller.loggingDataForStatus[5].min);
				min = Math.Round(min, 1);
				avg = ((double)controller.loggingDataForStatus[5].sum / (double)controller.loggingDataForStatus[5].count);
				avg = Math.Round(avg, 1);

				items.AddTrendItem(293, max, avg, min);
			}
            #endregion

            #region 제어센서 294
            if (controller.loggingDataForStatus[6].count > 0)
			{
				max = ((double)controller.loggingDataForStatus[6].max);
				max = Math.Round(max, 1);
				min = ((double)controller.loggingDataForStatus[6].min);
				min = Math.Round(min, 1);
				avg = ((double)controller.loggingDataForStatus[6].sum / (double)controller.loggingDataForStatus[6].count);
				avg = Math.Round(avg, 1);

				items.AddTrendItem(294, max, avg, min);
			}
            #endregion

            // This comes after all seven items are built, because they read the slots being
            // cleared.
            controller.ClearLoggingBuffer();

            // Marks the start of the next logging period.
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Draws this controller's block, fills in its data, then moves datum on by 7, the block's
        /// width. EPPlus ExcelCellBase.GetAddress takes row before column, so datum is a column
        /// number here. Each controller takes seven adjacent columns, and records run down the
        /// rows. Any exception returns false and leaves datum unchanged, since the increment comes
        /// after both calls.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout_Daily(worksheet, datum, controller.Name);
                ExcelPrintData_Daily(worksheet, datum, log);
                // 2 + 1 + 1 + 1 + 1 + 1 = 7 columns, one per register 288 to 294.
                datum += (2 + 1 + 1 + 1 + 1 + 1);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same seven labels and addresses, in the same order as the sheet columns and
        /// GetTrendDataItems.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup group = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[]
                {
                    new ExcelTrenditems("LP센서/입구센서", (ushort)288),
                    new ExcelTrenditems("HP센서/출구센서", (ushort)289),
                    new ExcelTrenditems("LP2센서/과냉센서", (ushort)290),
                    new ExcelTrenditems("HP2센서", (ushort)291),
                    new ExcelTrenditems("토출1", (ushort)292),
                    new ExcelTrenditems("토출2", (ushort)293),
                    new ExcelTrenditems("제어센서", (ushort)294),
                });

            return group;
        }

        /// <summary>
        /// Lays out one seven-column block starting at column datum. Row 4 holds the merged
        /// controller name, rows 5 and 6 are merged per column for the labels, and data rows start
        /// at 7. The outer box ends at row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, the last data row.
        /// </summary>
        private void ExcelBaseLayout_Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int row;
            string address = string.Empty;

            // Row 4, columns datum to datum + 6: the name spans the whole block.
            address = ExcelCellBase.GetAddress(4, datum, 4, datum + 6);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            // In this method row holds a column number. The post-increment moves each later label
            // one column right while the rows stay 5 to 6; with datum 10 the labels fill columns
            // 10 to 16.
            address = ExcelCellBase.GetAddress(5, datum, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, "LP센서/입구센서");

            address = ExcelCellBase.GetAddress(5, row, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, "HP센서/출구센서");

            address = ExcelCellBase.GetAddress(5, row, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor7, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, "LP2센서/과냉센서");

            address = ExcelCellBase.GetAddress(5, row, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor8, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, "HP2센서");

            address = ExcelCellBase.GetAddress(5, row, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor9, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, "토출1");

            address = ExcelCellBase.GetAddress(5, row, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor10, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, "토출2");

            address = ExcelCellBase.GetAddress(5, row, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor11, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, "제어센서");

            // Corner cells of the medium outer box: rows 4 and 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, columns datum and datum + 6.
            row = datum + 6;
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Medium);

            row = datum + 6;
            // Row 5 across all seven columns gets medium top and bottom edges; the top edge
            // separates the labels from the name row.
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Medium;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            row = datum;
            // Adds 6, so the range below is row 6, columns datum to datum + 6, closing the label
            // area from beneath.
            row += (1 + 1 + 1 + 1 + 1 + 1);
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;


			row = datum;
            // Each of these seven ranges is one column (row is a column number) from row 5 to the
            // last data row. The medium right edge separates neighbouring sensor columns.
            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Medium;

            row++;
            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Medium;

            row++;
            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Medium;

			row++;
            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Medium;

			row++;
            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Medium;

			row++;
            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Medium;

			row++;
            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Medium;
            // Convert.ToChar keeps the number datum + 6, and the char widens back to int in
            // GetAddress. tmp is therefore the block's last column.
            char tmp = Convert.ToChar(datum + 6);
            // Thin bottom borders go on data rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT. The
            // last data row takes the outer box's medium edge instead.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, tmp);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }
        }

        /// <summary>
        /// Writes each record's stored average into its cell: record i of register 288 + k goes to
        /// row i + 7, column datum + k. Records without bSet, and registers missing from logValues,
        /// leave blank cells. Each array is read for DAILY_REPORT_TOTAL_RECORD_COUNT entries, so a
        /// shorter array throws, which ExcelPrintData turns into false.
        /// </summary>
        private void ExcelPrintData_Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;
            int row;
            string address = string.Empty;

            // row again holds a column number and advances once per register.
            row = datum;

            #region LP센서/입구센서 - 288
            if (logValues.ContainsKey(288))
            {
                LogValue[] tmp = null;
                if (logValues.TryGetValue(288, out tmp))
                {
                    if (tmp != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (tmp[i].bSet)
                            {
                                // Two-argument GetAddress is row then column, so the record index
                                // selects the row.
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                                   tmp[i].avg);
                            }
                        }
                    }
                }
            }

            #endregion

            #region HP센서/출구센서 - 289
            // Advanced before the key test, so a missing register still uses up its column and the
            // rest stay under their labels.
            row++;
            if (logValues.ContainsKey(289))
            {
                LogValue[] tmp = null;
                if (logValues.TryGetValue(289, out tmp))
                {
                    if (tmp != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (tmp[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                                   tmp[i].avg);
                            }
                        }
                    }
                }
            }
            #endregion

            #region LP2센서/과냉센서 - 290
            row++;
            if (logValues.ContainsKey(290))
            {
                LogValue[] tmp = null;
                if (logValues.TryGetValue(290, out tmp))
                {
                    if (tmp != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (tmp[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                                   tmp[i].avg);
                            }
                        }
                    }
                }
            }
            #endregion

            #region HP2센서 - 291
            row++;
            if (logValues.ContainsKey(291))
            {
                LogValue[] tmp = null;
                if (logValues.TryGetValue(291, out tmp))
                {
                    if (tmp != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (tmp[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                                   tmp[i].avg);
                            }
                        }
                    }
                }
            }
            #endregion

            #region 토출1 - 292
            row++;
            if (logValues.ContainsKey(292))
            {
                LogValue[] tmp = null;
                if (logValues.TryGetValue(292, out tmp))
                {
                    if (tmp != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (tmp[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                                   tmp[i].avg);
                            }
                        }
                    }
                }
            }
            #endregion

            #region 토출2 - 293
            row++;
            if (logValues.ContainsKey(293))
            {
                LogValue[] tmp = null;
                if (logValues.TryGetValue(293, out tmp))
                {
                    if (tmp != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (tmp[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                                   tmp[i].avg);
                            }
                        }
                    }
                }
            }
            #endregion

            #region 제어센서 - 294
            row++;
            if (logValues.ContainsKey(294))
            {
                LogValue[] tmp = null;
                if (logValues.TryGetValue(294, out tmp))
                {
                    if (tmp != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (tmp[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                                   tmp[i].avg);
                            }
                        }
                    }
                }
            }
            #endregion
        }
        
        /// <summary>
        /// Fills items with the seven display names and returns 7, or -1 when items is null.
        /// Position n matches GetTrendDataItemAddress(n).
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add("LP센서/입구센서");
            items.Add("HP센서/출구센서");
            items.Add("LP2센서/과냉센서");
            items.Add("HP2센서");
            items.Add("토출1");
            items.Add("토출2");
            items.Add("제어센서");
            return items.Count();
        }

        /// <summary>
        /// Maps list positions 0 to 6 onto registers 288 to 294; any other index returns 0xFFFF.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 ret = 0xFFFF;

            if (index == 0) ret = 288;
            else if (index == 1) ret = 289;
            else if (index == 2) ret = 290;
            else if (index == 3) ret = 291;
            else if (index == 4) ret = 292;
            else if (index == 5) ret = 293;
			else if (index == 6) ret = 294;

            return ret;
        }

        /// <summary>
        /// Two requests per poll cycle, matching the two indexes GetPollingData answers and the two
        /// reply sizes CheckRecvData accepts.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte Modbus RTU read request: slave id, function 0x03, start address and
        /// register count high byte first, then the CRC. Index 0 reads 100 registers from 200,
        /// index 1 reads 4 from 300, and other indexes return null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
           byte[] pollingData = null;
           if(index == 0)
           {
                byte[] packet = new byte[8];
                packet[0] = id;
                packet[1] = 0x03;

                UInt16 refAddr = 200;
                pollingData = BitConverter.GetBytes(refAddr);
                // On a little-endian host BitConverter puts the low byte at [0], so taking [1]
                // first sends the high byte first; 200 goes out as 0x00, 0xC8.
                packet[2] = pollingData[1];
                packet[3] = pollingData[0];

                // 100 registers cover 200 to 299. That range includes the clock at 200, status
                // word 273, alarm words 274 and 275, and trend registers 288 to 294.
                UInt16 dataCnt = 100;
                pollingData = BitConverter.GetBytes(dataCnt);
                packet[4] = pollingData[1];
                packet[5] = pollingData[0];

                // The CRC covers the first six bytes, and its bytes are placed in the same
                // [1]-then-[0] order as the fields above.
                UInt16 xor = CRC.GetCRC16(packet, 6);
                pollingData = BitConverter.GetBytes(xor);
                packet[6] = pollingData[1];
                packet[7] = pollingData[0];

                return packet;
            }
            else if(index == 1)
            {
                byte[] packet = new byte[8];
                packet[0] = id;
                packet[1] = 0x03;

                UInt16 refAddr = 300;
                pollingData = BitConverter.GetBytes(refAddr);
                packet[2] = pollingData[1];
                packet[3] = pollingData[0];

                // Four registers give the 8-byte data field that CheckRecvData expects in the
                // second reply.
                UInt16 dataCnt = 4;
                pollingData = BitConverter.GetBytes(dataCnt);
                packet[4] = pollingData[1];
                packet[5] = pollingData[0];

                UInt16 xor = CRC.GetCRC16(packet, 6);
                pollingData = BitConverter.GetBytes(xor);
                packet[6] = pollingData[1];
                packet[7] = pollingData[0];

                return packet;
            }

           return null;
        }

        /// <summary>
        /// 데이터블럭 복제
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Collects the two replies in poll order. An empty buffer accepts only the 205-byte
            // reply to the 100-register read, and any later reply must be the 13-byte reply to the
            // 4-register read. Returns true only once the second reply is stored; a wrong length
            // at either stage clears the buffer.
            if (controller.DataBufferingCount == 0)
            {
                // 205 = 3 header bytes (id, function, byte count) + 200 data bytes + 2 CRC bytes.
                // Start 0 and length - 2 = 203 pass everything before the CRC.
                if (length == (200 + 4 + 1))
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // 13 = 3 header bytes + 8 data bytes + 2 CRC bytes. Here the start is 3, past the
                // header, and length - 3 = 10 is passed.
                if (length == (8 + 3 + 2))
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }
            return false;
        }

        /// <summary>
        /// Seven 50-pixel columns, as laid out by PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 350;
        }

        /// <summary>
        /// Draws the controller name across the full width, a header row with one label per
        /// register (AI1 to AI4 for 288 to 291), and a row of "measure" texts. It then hands
        /// registers 288 to 294 to PrintLogDataItem in 50-pixel steps. Values start at y = 140 (70
        /// + 30 + 20 + 20).
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int top = 70;
            int width = this.GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, width, 30, mSFAlignmentCenter);
            top += 30;

            DrawTextWithRect("AI1", g, mNormalFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI2", g, mNormalFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI3", g, mNormalFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI4", g, mNormalFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("토출1", g, mNormalFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("토출2", g, mNormalFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("제어센서", g, mNormalFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);
            top += 20;


            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);

            top += 20;
            int _top = top;

            // AI1
            this.PrintLogDataItem(g, 288, logValues, leftOffset, top, false, PageNo);
            // leftOffset is a by-value parameter, so advancing it only moves the next column on
            // this page.
            leftOffset += 50;

            // AI2
            this.PrintLogDataItem(g, 289, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;


            // AI3
            this.PrintLogDataItem(g, 290, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;

            // AI4
            this.PrintLogDataItem(g, 291, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;

            // 토출1
            this.PrintLogDataItem(g, 292, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;

            // 토출2
            this.PrintLogDataItem(g, 293, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;

            // 제어센서
            this.PrintLogDataItem(g, 294, logValues, leftOffset, top, false, PageNo);
        }

        /// <summary>
        /// The view is initialised before it is returned, so callers receive it ready to show.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view = new DV_SCCooler2cyclesTempPressureV311(controller, controller.Name);
            view.InitializeUI();
            return view;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, "",
                                 "-0", "", "-0", "", "", "", "", 2,
                                 false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list item from a reply packet. Register 256 picks the unit and the pair of
        /// sensor names, and registers 288 and 289 become the two current values scaled by 0.1.
        /// Example: 256 = 1 and raw 288 = 253 give the inlet-sensor name and "25.3℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            #region 수온 센서 설정
			// 0 shows bar and any non-zero value shows ℃, but names are set only for 0 and 1. A
			// value of 2 therefore gives ℃ with empty names.
			ushort temUnit = CalAddress.mGetConverterAddrToUInt16(packet, 256);
            if (temUnit == 0)
            {
                unit = "bar";
                multi = 0.1;
            }
            else
            {
                unit = "℃";
                multi = 0.1;
            }
            #endregion

            short _value;

            #region LP센서, HP센서
			//LP센서 //입구센서
			string valu1name;
			// Same register read as signed; for 0 and 1 it matches temUnit.
			int lpSort = CalAddress.mGetConverterAddrToInt16(packet, 256);
            if (lpSort == 0) {
				valu1name = "LP센서";
			}
			else if (lpSort == 1) {
				valu1name = "입구센서";
			}
			else {
				valu1name = "";
			}
			item.Value1Name = string.Format("{0}", valu1name);//출력대상 name
			string valu2name;
			int hpSort = CalAddress.mGetConverterAddrToInt16(packet, 256);
            if (hpSort == 0) {
				valu2name = "HP센서";
			}
			else if (hpSort == 1) {
				valu2name = "출구센서";
			}
			else {
				valu2name = "";
            }
			item.Value2Name = string.Format("{0}", valu2name);//출력대상 name

			// 288
			_value = CalAddress.mGetConverterAddrToInt16(packet, 288);
			// Signed read, so a raw -15 shows as -1.5 in the current unit.
			item.Value1Current = string.Format("{0}{1}", (_value * multi), unit);

            // 289
            _value = CalAddress.mGetConverterAddrToInt16(packet, 289);
 			item.Value2Current = string.Format("{0}{1}", (_value * multi), unit);
            #endregion
            
            // Run and warning flags are copied from the controller object rather than decoded from
            // this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor-plan drawing is handed to another protocol's panel updater singleton with the same
        /// arguments.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_SCDDC472SCREWMULTI2CYCLESV1000001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Passes register 273 and 1 to the protocol manager's bit change; CheckControllerIsRunning
        /// reads the running state from bit 0 of that register.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 273, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Sends the host clock as seven registers in one FC16 write from register 200: hour,
        /// minute, second, day, month, year minus 2000, and weekday 0 to 6. If GetFC16Packet
        /// returns null, nothing is sent.
        /// </summary>
        public void SetClock(Controller controller)
        {
            DateTime now = DateTime.Now;
            // Register 200 is also the first register of poll request 0, so the written clock lies
            // inside the polled block.
            byte[] packet = GetFC16Packet(controller.ID, 200, new int[]
            {
                    now.Hour, now.Minute, now.Second, now.Day, now.Month, now.Year - 2000, DayOfWeekToInt(now.DayOfWeek)
            });

            if (packet == null) return;
            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }

        /// <summary>
        /// Sunday 0 through Saturday 6, the same numbers as the DayOfWeek enum; the final return 0
        /// is reached only for values outside the enum.
        /// </summary>
        private int DayOfWeekToInt(DayOfWeek dow)
        {
            switch (dow)
            {
                case DayOfWeek.Sunday: return 0;
                case DayOfWeek.Monday: return 1;
                case DayOfWeek.Tuesday: return 2;
                case DayOfWeek.Wednesday: return 3;
                case DayOfWeek.Thursday: return 4;
                case DayOfWeek.Friday: return 5;
                case DayOfWeek.Saturday: return 6;
            }
            return 0;
        }
    }
}
