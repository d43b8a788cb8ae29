/*
 * Polls one controller model and turns its register data into warnings, run state, trend
 * statistics, Excel and printed reports, and change-log text. GetPollingData builds two read
 * requests, and CheckRecvData stores the two replies into the controller's buffer in that order,
 * reporting completion only after the second. The decoding methods read registers through
 * CalAddress or controller.recent_data. TrendDataLogging accumulates registers 220 and 221 into
 * slots 0 and 1 of controller.loggingDataForStatus, and SummaryTrendData turns those slots into
 * trend items and then clears the buffer. The report methods lay out the same two values from
 * per-address LogValue arrays.
 */
using Common;
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Controls;
using Util;
using XControls;
using XLanguage;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    // UCDDC470_BinaryVaporCycle
    class PT_UCDDC470_BinaryVaporCycle_V102 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// The single shared instance, created lazily by Instance; it is volatile for the
        /// double-checked locking there.
        /// </summary>
        private static volatile PT_UCDDC470_BinaryVaporCycle_V102 _instance = null;
        /// <summary>
        /// Lock object used only by Instance.
        /// </summary>
        private static object syncRoot = new object();
        
        public static PT_UCDDC470_BinaryVaporCycle_V102 Instance()
        {
            // The first check skips the lock once the instance exists; the second check inside the
            // lock stops two threads that both saw null from each creating one.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_UCDDC470_BinaryVaporCycle_V102();
                }
            }

            return _instance;
        }
        /// <summary>
        /// Fills items with one entry per set warning bit in registers 245 and 246 and returns how
        /// many were found, or -1 when items is null. Each bit has a fixed key from 0 to 22, so a
        /// caller can map a key back to its bit. The first byte of each register is at addrPos and
        /// the second at addrPos + 1. Example: a first byte of 0x05 in register 245 adds keys 4 and
        /// 6, COMP1(L) and HP1(L).
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            int addrPos = 0;

            if (items == null)
                return -1;

            // Cleared first so entries from an earlier call do not remain; Dictionary.Add would
            // otherwise throw on a key that is already present.
            items.Clear();

            addrPos = CalAddress.mGetConverterAddressPos(245); // warning
            // 2nd byte
            if ((data[addrPos + 1] & 0x01) > 0) items.Add(0, Res2Str("fan"));
            if ((data[addrPos + 1] & 0x02) > 0) items.Add(1, Res2Str("rp"));
            // Bits 0x04 and 0x08 of this byte are not mapped and add nothing.
            if ((data[addrPos + 1] & 0x10) > 0) items.Add(2, Res2Str("control_temper_sensor"));
            if ((data[addrPos + 1] & 0x20) > 0) items.Add(3, Res2Str("defrost_temper_sensor"));
            // 1st byte
            if ((data[addrPos + 0] & 0x01) > 0) items.Add(4, "COMP1(L)");
            if ((data[addrPos + 0] & 0x02) > 0) items.Add(5, "LP1(L)");
            if ((data[addrPos + 0] & 0x04) > 0) items.Add(6, "HP1(L)");
            if ((data[addrPos + 0] & 0x08) > 0) items.Add(7, Res2Str("lp1_l_unstable"));
            if ((data[addrPos + 0] & 0x10) > 0) items.Add(8, "COMP1(H)");
            if ((data[addrPos + 0] & 0x20) > 0) items.Add(9, "LP1(H)");
            if ((data[addrPos + 0] & 0x40) > 0) items.Add(10, "HP1(H)");
            if ((data[addrPos + 0] & 0x80) > 0) items.Add(11, Res2Str("lp1_h_unstable"));

            // The position is looked up again for 246 rather than assumed to follow 245.
            addrPos = CalAddress.mGetConverterAddressPos(246); // warning
            // 2nd byte
            if ((data[addrPos + 1] & 0x01) > 0) items.Add(12, "COMP2(L)");
            if ((data[addrPos + 1] & 0x02) > 0) items.Add(13, "LP2(L)");
            if ((data[addrPos + 1] & 0x04) > 0) items.Add(14, "HP2(L)");
            if ((data[addrPos + 1] & 0x08) > 0) items.Add(15, Res2Str("lp2_l_unstable"));
            if ((data[addrPos + 1] & 0x10) > 0) items.Add(16, "COMP2(H)");
            if ((data[addrPos + 1] & 0x20) > 0) items.Add(17, "LP2(H)");
            if ((data[addrPos + 1] & 0x40) > 0) items.Add(18, "HP2(H)");
            if ((data[addrPos + 1] & 0x80) > 0) items.Add(19, Res2Str("lp2_h_unstable"));
            // 1st byte
            if ((data[addrPos + 0] & 0x01) > 0) items.Add(20, Res2Str("low_temper"));
            if ((data[addrPos + 0] & 0x02) > 0) items.Add(21, Res2Str("high_temper"));
            if ((data[addrPos + 0] & 0x04) > 0) items.Add(22, Res2Str("superheat_tc"));

            // This is the number of set bits that are mapped, and 0 when none is set.
            return items.Count();
        }
        /// <summary>
        /// True when bit 0x01 of the second byte of register 244 is set; the other bits of 244 are
        /// ignored. RunControl writes to this same register.
        /// </summary>
        public Boolean CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int addrPos = CalAddress.mGetConverterAddressPos(244);

            if ((data[addrPos + 1] & 0x01) > 0x00) return true;
            return false;
        }
        /// <summary>
        /// True when any of the four bytes from register 245's position is nonzero. Because it
        /// tests whole bytes, bits that CheckWarningData does not list also make this true, and
        /// that method can then return no items.
        /// </summary>
        public Boolean CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int addrPos = CalAddress.mGetConverterAddressPos(245);
            if (data[addrPos + 0] > 0x00 || data[addrPos + 1] > 0x00 ||
                data[addrPos + 2] > 0x00 || data[addrPos + 3] > 0x00) return true;
            return false;
        }
        /// <summary>
        /// Adds one sample of each trend value to the running statistics the controller keeps
        /// between summaries. Slot 0 takes recent_data[20] and slot 1 takes recent_data[21], each
        /// scaled by 0.1. The first sample after a reset (count 0) seeds max, min and sum, so no
        /// stale value is compared against. Example: raw samples 231, 245 and 238 give max 24.5,
        /// min 23.1, sum 71.4 and count 3.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double dValue;

            // Outlet 
            //   address = 220
            dValue = (double)controller.recent_data[20] * 0.1;

            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = dValue;
                controller.loggingDataForStatus[0].min = dValue;
                controller.loggingDataForStatus[0].sum = dValue;
            }
            else
            {
                if (dValue > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = dValue;
                if (dValue < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = dValue;
                controller.loggingDataForStatus[0].sum += dValue;
            }

            // count rises on every call, so SummaryTrendData can divide sum by it.
            controller.loggingDataForStatus[0].count++;

            // Defrost
            dValue = (double)controller.recent_data[21] * 0.1;

            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = dValue;
                controller.loggingDataForStatus[1].min = dValue;
                controller.loggingDataForStatus[1].sum = dValue;
            }
            else
            {
                if (dValue > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = dValue;
                if (dValue < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = dValue;
                controller.loggingDataForStatus[1].sum += dValue;
            }

            controller.loggingDataForStatus[1].count++;
        }
        /// <summary>
        /// Turns the accumulated statistics into trend items for addresses 220 and 221, then
        /// empties the buffer and stamps the start of a new period. A slot with count 0 adds no
        /// item, so an interval without samples yields an empty TrendLogItems. Values are rounded
        /// to one decimal with Math.Round, which by default rounds midpoints to even. Example: a
        /// sum of 71.4 over a count of 3 gives an average of 23.8.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avr = 0;

            TrendLogItems logItems = new TrendLogItems(controller);

            // 220
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // count is above zero inside this branch, so the division is never by zero.
                avr = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avr = Math.Round(avr, 1);

                // Address 220 is logged with an extra value, recent_data[113] scaled by 0.1, and
                // the flag true; 221 below passes 0 and false.
                logItems.AddTrendItem(220, max, avr, min, (double)controller.recent_data[113] * 0.1, true);
            }

            // 221
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avr = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avr = Math.Round(avr, 1);

                logItems.AddTrendItem(221, max, avr, min, 0, false);
            }

            // This runs whether or not any item was added, so every summary starts a new period,
            // with first_data_logging_time set to the current time.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return logItems;
        }
        /// <summary>
        /// Writes one controller's block into the worksheet starting at column datum, then moves
        /// datum three columns on for the next block. Any exception returns false and leaves datum
        /// unchanged, because the advance comes after both writes; cells already written stay in
        /// the sheet.
        /// </summary>
        public Boolean ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(ws, datum, controller.Name);
                // This calls the private three-argument overload below, not this method.
                ExcelPrintData(ws, datum, log);
                datum += 3;
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Describes the export columns: a temperature group with setting and measure, both on
        /// address 220 and told apart by the bool, and a defrost group on 221. The order matches
        /// the Excel columns datum, datum + 1 and datum + 2 used by the writers below.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelDraw.ExcelTrendGroup trendGroup = new ExcelDraw.ExcelTrendGroup(
                controller.Name,
                new ExcelDraw.ExcelTrenditems(
                Res2Str("temper"),
                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 220, true),
                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 220, false)),
                new ExcelDraw.ExcelTrenditems(
                Res2Str("defrost_temper"), 221)); ;

            return trendGroup;
        }
        /// <summary>
        /// Draws the headings and borders of one controller's block. EPPlus GetAddress takes the
        /// row first, so datum and every targetRow value here are column numbers: rows 4 to 6 hold
        /// the headings and records start at row 7. The block spans columns datum to datum + 2.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int targetRow = 0;
            String targetCell = String.Empty;

            targetRow = datum + 2;
            // Row 4, columns datum to datum + 2, is merged for the controller name. Example: datum
            // 8 gives H4:J4.
            targetCell = ExcelCellBase.GetAddress(4, datum, 4, targetRow);
            ws.Cells[targetCell].Merge = true;
            SetExcelText(ws, targetCell, 10, "", true, ref excelFontColor, ref excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            targetRow = datum;
            targetRow++;
            // Row 5 of the first two columns is merged under one temperature heading.
            targetCell = ExcelCellBase.GetAddress(5, datum, 5, targetRow);
            ws.Cells[targetCell].Merge = true;
            SetExcelText(ws, targetCell, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("temper"));

            targetRow++;
            // In the third column, rows 5 and 6 are merged, so the defrost heading fills both
            // heading rows because it has a single sub-column.
            targetCell = ExcelCellBase.GetAddress(5, targetRow, 6, targetRow);
            ws.Cells[targetCell].Merge = true;
            SetExcelText(ws, targetCell, 10, "", false, ref excelFontColor, ref excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("defrost_temper"));

            targetRow = datum;
            // Row 6 gets the setting and measure sub-headings in columns datum and datum + 1, and
            // the width is set on those columns.
            targetCell = ExcelCellBase.GetAddress(6, targetRow);
            SetExcelText(ws, targetCell, 9, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(targetRow).Width = 9;

            targetRow++;
            targetCell = ExcelCellBase.GetAddress(6, targetRow);
            SetExcelText(ws, targetCell, 9, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(targetRow).Width = 9;

            // around
            targetRow = datum + 2;
            // The outline runs from row 4 to the last record row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across the three columns, and is given by its four
            // corner cells.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, targetRow),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, targetRow),
                OfficeOpenXml.Style.ExcelBorderStyle.Medium);

            targetRow = datum + 2;
            targetCell = ExcelCellBase.GetAddress(5, datum, 5, targetRow);
            // Medium lines above and below heading row 5 across the block.
            ws.Cells[targetCell].Style.Border.Top.Style =
                ws.Cells[targetCell].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Medium;

            targetRow = datum;
            targetRow += 2;

            targetCell = ExcelCellBase.GetAddress(6, datum, 6, targetRow);
            // A medium line under sub-heading row 6 separates the headings from the records.
            ws.Cells[targetCell].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Medium;


            targetRow = datum;
            targetCell = ExcelCellBase.GetAddress(6, targetRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, targetRow);
            // A thin line on the right of the setting column, from row 6 down, separates setting
            // from measure.
            ws.Cells[targetCell].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            targetRow = datum;
            targetRow++;
            // A medium line on the right of the measure column, from row 5 down, sets the
            // temperature group apart from the defrost column.
            targetCell = ExcelCellBase.GetAddress(5, targetRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, targetRow);
            ws.Cells[targetCell].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Medium;

            targetRow = datum + 2;
            // Thin lines go under record rows 7 up to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT. The
            // loop stops one row short so the last record row keeps the medium outline drawn
            // above.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                targetCell = ExcelCellBase.GetAddress(i + 7, datum, i + 7, targetRow);
                ws.Cells[targetCell].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            }
        }
        /// <summary>
        /// Fills one block's record rows from the logged values: row 7 + i holds record i. Column
        /// datum gets the guide of 220 under the setting heading, datum + 1 gets the avg of 220,
        /// and datum + 2 gets the avg of 221. Records whose bSet is false stay blank, and a missing
        /// key or a null array leaves its columns empty. Each array must hold at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int targetRow = 0;
            String targetCell = String.Empty;

            // max
            targetRow = datum;
            // targetRow is a column here: datum + 1 for the measured values of 220.
            targetRow++;

            // 220
            if (logValues.ContainsKey(220))
            {
                LogValue[] log = null;
                if (logValues.TryGetValue(220, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet)
                            {
                                // The guide value goes to column datum, which sits under the
                                // setting heading.
                                targetCell = (ExcelCellBase.GetAddress(i + 7, datum));
                                SetExcelText(ws, targetCell, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, log[i].guide);

                                targetCell = ExcelCellBase.GetAddress(i + 7, targetRow);
                                SetExcelText(ws, targetCell, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, log[i].avg);
                            }

                        }
                    }
                }
            }

            // Moves to column datum + 2 for address 221.
            targetRow++;

            // 221
            if (logValues.ContainsKey(221))
            {
                LogValue[] log = null;
                if (logValues.TryGetValue(221, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet)
                            {
                                targetCell = (ExcelCellBase.GetAddress(i + 7, targetRow));
                                SetExcelText(ws, targetCell, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, log[i].avg);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Lists the two trend names in index order. Indexes 0 and 1 must match the addresses
        /// GetTrendDataItemAddress returns, so the two methods change together. Returns 2, or -1
        /// when items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<String> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            // 220
            items.Add(Res2Str("temper"));
            // 221
            items.Add(Res2Str("defrost_temper"));

            return items.Count();
        }
        /// <summary>
        /// Maps a trend index to its register: 0 gives 220, 1 gives 221, and any other index gives
        /// 0xffff.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort retAddress = 0xffff;

            switch (index)
            {
                case 0:
                    retAddress = 220;
                    break;
                case 1:
                    retAddress = 221;
                    break;
            }
            return retAddress;
        }
        /// <summary>
        /// Builds the change-log line for a parameter written at address, reading value by what it
        /// means for that address. The addresses fall into groups: numbers where 0 means unused,
        /// 0/1 use flags, plain numbers, and enumerated modes. An address not listed returns an
        /// empty string. Texts come from Res2Str, so the words shown depend on the language
        /// resources.
        /// </summary>
        public String GetControllingString(Controller controller, String itemName, String itemUnit, UInt16 address, double value)
        {
            String retString = String.Empty;

            switch (address)
            {
                case 250:
                case 251:
                case 252:
                case 253:
                case 254:
                case 255:
                case 256:
                case 257:
                case 258:
                case 259:
                case 260:
                case 261:
                case 262:
                case 263:
                case 264:
                case 265:
                case 266:
                case 314:
                case 321:
                case 322:
                case 324:
                case 325:
                case 326:
                case 327:
                case 328:
                case 329:
                case 340:
                case 341:
                case 351:
                    {
                        // 0 reads as unused, and any other value, negatives included, prints with
                        // itemUnit. Example: 3.5 with unit ℃ gives the name, two spaces, the
                        // changed text, then " : 3.5℃".
                        if (value == 0)
                            retString = String.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            retString = String.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        break;
                    }
                case 279:
                case 280:
                case 317:
                case 318:
                    {
                        // 279 and 280 are the flags UpdateUIForControllerItem checks before it
                        // shows values 220 and 221; 317 and 318 follow the same 0/1 rule. Any
                        // other value prints unknown.
                        if (value == 0)
                            retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                        else
                            retString = String.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                        break;
                    }
                case 283:
                case 284:
                case 291:
                case 292:
                case 293:
                case 294:
                case 313:
                case 315:
                case 316:
                case 319:
                case 335:
                case 336:
                case 338:
                case 339:
                case 344:
                    {
                        // These have no special values, so the number always prints with itemUnit,
                        // even when it is 0.
                        retString = String.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        break;
                    }
                case 287:
                case 288:
                case 289:
                case 290:
                    {
                        // 0 selects the air_blow text and 1 the heating text; anything else is
                        // unknown.
                        if (value == 0)
                            retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("air_blow"));
                        else if (value == 1)
                            retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                        else
                            retString = String.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                        break;
                    }
                case 323:
                    {
                        // Three modes, numbered 0 to 2; any other value is unknown.
                        if (value == 0)
                            retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                        else if (value == 1)
                            retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                        else if (value == 2)
                            retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mixing"));
                        else
                            retString = String.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                        break;
                    }
                case 331:
                    {
                        // A nonzero value prints with the step text in place of itemUnit.
                        if (value == 0)
                            retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            retString = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                        break;
                    }
                case 332:
                    {
                        // The tests run in order, so 1, 2 and any negative value reach the step
                        // branch. Only 3 gets heating_prop, and every other value, such as 2.5 or
                        // 4, is unknown.
                        if (value == 0)
                            retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value <= 2)
                            retString = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                        else if (value == 3)
                            retString = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("heating_prop"));
                        else
                            retString = String.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                        break;
                    }
                case 333:
                    {
                        // 333 allows three methods, but 334 below allows only the first two, so
                        // 334 with value 2 prints unknown.
                        if (value == 0)
                            retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                        else if (value == 1)
                            retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                        else if (value == 2)
                            retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("simultaneous"));
                        else
                            retString = String.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                        break;
                    }
                case 334:
                    {
                        if (value == 0)
                            retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                        else if (value == 1)
                            retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                        else
                            retString = String.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                        break;
                    }
                case 337:
                    {
                        if (value == 0)
                            retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                        else if (value == 1)
                            retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                        else
                            retString = String.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                        break;
                    }
                case 342:
                case 347:
                case 348:
                    {
                        // For these three addresses -451 is the value shown as unused, and 0
                        // prints as an ordinary number.
                        if (value == -451)
                            retString = String.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            retString = String.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        break;
                    }
                case 343:
                    {
                        // 0 is unused, 1 is the cycle text and 2 is the comp_run_time text; other
                        // values are unknown.
                        if (value == 0)
                            retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                        else if (value == 2)
                            retString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                        else
                            retString = String.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                        break;
                    }
            }
            return retString;
        }
        /// <summary>
        /// Matches the two requests GetPollingData builds for index 0 and index 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }
        /// <summary>
        /// Builds an 8-byte read request for controller id: id, function 0x03, start register,
        /// register count, then two CRC bytes over the first six bytes. Index 0 asks for 100
        /// registers from 200, index 1 asks for 52 from 300, and any other index returns null.
        /// Example: 200 is 0x00C8, so bytes 2 and 3 are 0x00 and 0xC8, and a count of 100 gives
        /// 0x00 and 0x64.
        /// </summary>
        public Byte[] GetPollingData(Byte id, int index)
        {
            UInt16 crc;
            Byte[] crcBytes = null;

            if (index == 0)
            {
                Byte[] pBuf = new Byte[8];

                pBuf[0] = id;
                pBuf[1] = 0x03;

                UInt16 addr = 200;
                // BitConverter follows the machine's byte order. On a little-endian system index 1
                // is the high byte, so the high byte is sent first.
                crcBytes = BitConverter.GetBytes(addr);

                pBuf[2] = crcBytes[1];
                pBuf[3] = crcBytes[0];

                UInt16 number = 100;
                crcBytes = BitConverter.GetBytes(number);

                pBuf[4] = crcBytes[1];
                pBuf[5] = crcBytes[0];

                // The CRC covers bytes 0 to 5 and is stored with crcBytes[1] first, in the same
                // order as the fields above.
                crc = CRC.GetCRC16(pBuf, 6);
                crcBytes = BitConverter.GetBytes(crc);
                pBuf[6] = crcBytes[1];
                pBuf[7] = crcBytes[0];

                return pBuf;
            }
            else if (index == 1)
            {
                Byte[] pBuf = new Byte[8];

                pBuf[0] = id;
                pBuf[1] = 0x03;

                // Second block: 300 is 0x012C and 52 is 0x0034.
                UInt16 addr = 300;
                crcBytes = BitConverter.GetBytes(addr);

                pBuf[2] = crcBytes[1];
                pBuf[3] = crcBytes[0];

                UInt16 number = 52;
                crcBytes = BitConverter.GetBytes(number);

                pBuf[4] = crcBytes[1];
                pBuf[5] = crcBytes[0];

                crc = CRC.GetCRC16(pBuf, 6);
                crcBytes = BitConverter.GetBytes(crc);
                pBuf[6] = crcBytes[1];
                pBuf[7] = crcBytes[0];

                return pBuf;
            }

            return null;
        }
        /// <summary>
        /// Assembles the two polling replies into one controller buffer and returns true only once
        /// the second reply is stored. DataBufferingCount shows which reply is expected: while it
        /// is zero only a 205-byte packet is kept, and after that only a 109-byte one. A packet of
        /// any other length clears the buffer and returns false. The lengths fit the requests: 3 +
        /// 100 × 2 + 2 = 205 and 3 + 52 × 2 + 2 = 109.
        /// </summary>
        public Boolean CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // The first packet is kept from byte 0, header included, without its last 2 bytes.
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 109)
                {
                    // The second packet is appended from byte 3, skipping its 3 leading bytes.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            return false;
        }
        /// <summary>
        /// 150 is the width of the three 50-unit columns PrintLogData draws.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 150;
        }
        /// <summary>
        /// Prints one page of a controller's daily log at leftOffset as three columns: setting
        /// (guide of 220), measure (avg of 220) and defrost (avg of 221), with one 20-unit row per
        /// record. The page number picks the slice of the log, and the final page draws
        /// DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE rows. Unset records and a missing address draw
        /// empty boxes so the grid stays complete.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topMargin = 70;

            int drawWidth = GetPrintPageWidth();
            int record_count = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            // This is tested before PageNo is lowered below, so the final-page row count follows
            // the caller's number. After lowering, pages 0 and 1 both read from record 0, and page
            // 3 reads from record 2 × DAILY_REPORT_RECORD_COUNT_PER_PAGE.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                record_count = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // 첫페이지는 PageNo 0 에서 시작함
            if (PageNo != 0)
                PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topMargin, drawWidth, 30, mSFAlignmentCenter);

            topMargin += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topMargin, 100, 20, mSFAlignmentCenter);
            // The defrost heading is 40 high and spans both heading rows, because it has no
            // sub-columns.
            DrawTextWithRect(Res2Str("defrost_temper"), g, mNormalFont, leftOffset + 100, topMargin, 50, 40, mSFAlignmentCenter);

            topMargin += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topMargin, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topMargin, 50, 20, mSFAlignmentCenter);
            topMargin += 20;

            // Saved so the defrost column starts on the same row as the temperature columns.
            int tempTopHeight = topMargin;

            // 220
            if (logValues.ContainsKey(220))
            {
                LogValue[] log = null;
                if (logValues.TryGetValue(220, out log))
                {
                    // A null array draws nothing in these columns, unlike a missing key, which
                    // draws empty boxes below.
                    if (log != null)
                    {
                        for (int i = 0; i < record_count; i++)
                        {
                            // The array must be long enough for the page offset plus record_count.
                            if (log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, topMargin, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, topMargin, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, topMargin, 50, 20);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, topMargin, 50, 20);
                            }

                            topMargin += 20;
                        }
                    }
                }
            }
            else
            {
                // With no log for 220, empty boxes are drawn for every row to keep the grid.
                for (int i = 0; i < record_count; i++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, topMargin, 50, 20);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, topMargin, 50, 20);
                    topMargin += 20;
                }
            }

            // Back to the first record row for the third column.
            topMargin = tempTopHeight;

            // 221
            if (logValues.ContainsKey(221))
            {
                LogValue[] log = null;
                if (logValues.TryGetValue(221, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < record_count; i++)
                        {
                            // Only the avg is printed for 221, in the third column at leftOffset +
                            // 100.
                            if (log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 100, topMargin, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 100, topMargin, 50, 20);
                            }

                            topMargin += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < record_count; i++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 100, topMargin, 50, 20);
                    topMargin += 20;
                }
            }
        }
        /// <summary>
        /// Creates this model's detail view and calls InitializeUI before returning it, so callers
        /// get it ready to show.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_UCDDC470_BinaryVaporCycle_V102(controller);
            detailView.InitializeUI();
            return detailView;
        }
        /// <summary>
        /// Sets up the list entry with the temperature and defrost labels for its two values.
        /// UpdateUIForControllerItem later fills Value1Current and Value2Current in the same order.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            ControllerItem item = new ControllerItem(
                controller.ConverterID,
                controller.ID,
                controller.Name,
                Res2Str("temper"), "",
                Res2Str("defrost_temper"), "",
                "", "", "", "",
                2, false, false, false);

            return item;
        }
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Refreshes the list entry from a reply packet. Value 1 shows register 220 and value 2
        /// shows register 221, each only while its use flag (279 or 280) is exactly 1; otherwise
        /// that value is hidden. Raw values are signed tenths: -52 becomes -5.2, shown with one
        /// decimal.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, Byte[] packet)
        {
            byte[] data = new byte[2];
            short temp_16 = 0;

            temp_16 = CalAddress.mGetConverterAddrToInt16(packet, 279);

            if (temp_16 == 1)
            {
                temp_16 = CalAddress.mGetConverterAddrToInt16(packet, 220);
                item.Value1Current = String.Format("{0:F1}℃", (double)temp_16 * 0.1);
                item.IsShowValue1 = true;
            }
            else
                item.IsShowValue1 = false;

            temp_16 = CalAddress.mGetConverterAddrToInt16(packet, 280);

            if (temp_16 == 1)
            {
                temp_16 = CalAddress.mGetConverterAddrToInt16(packet, 221);
                item.Value2Current = String.Format("{0:F1}%", (double)temp_16 * 0.1);
                item.IsShowValue2 = true;
            }
            else
                item.IsShowValue2 = false;

            // Running and warning state are taken from the controller rather than the packet, and
            // IsConnected is set because a packet arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, Byte[] packet)
        {
            // The floor-plan update goes through the shared BaseFPPProcess instance.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        /// <summary>
        /// Writes register 244, the same register CheckControllerIsRunning reads.
        /// </summary>
        public void RunControl(Controller controller, Boolean bRun)
        {
            // Sets or clears bit 0 of register 244. The text and the two labels name the action in
            // the change log.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Controller controller)
        {

        }
    }
}
