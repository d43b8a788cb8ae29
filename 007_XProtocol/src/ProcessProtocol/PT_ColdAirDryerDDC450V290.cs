/*
 * Handles one controller type end to end. It builds two read requests that together cover
 * addresses 200–366 and joins the two replies in the Controller's buffer. It then reads run and
 * alarm bits from that data and writes change-log texts. Temperature and humidity are gathered per
 * interval and summarised as trend items under 355 and 356. Those two addresses tie the trend
 * summary, the Excel template, the Excel daily sheet and the printed page together.
 * TrendDataLogging must collect samples before SummaryTrendData, which reads them and then clears
 * the Controller's logging buffer.
 */
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Apart from the singleton, the class keeps no fields of its own. Per-device state, such as
    /// receive and logging buffers, lives on the Controller passed into each call.
    /// </summary>
    public class PT_ColdAirDryerDDC450V290 : BaseProcessProtocolData, IProcessProtocolData
    {
        // 싱글톤 객체 선언
        private static volatile PT_ColdAirDryerDDC450V290 _instance = null;
        // 싱글톤 객체 선언
        private static object syncRoot = new Object();

        /// <summary>
        /// Uses double-checked locking. The outer check skips the lock once the instance exists.
        /// The check inside syncRoot stops two threads that both saw null from each creating an
        /// instance. volatile makes the finished object visible to the unlocked read.
        /// </summary>
        public static PT_ColdAirDryerDDC450V290 Instance()
        {
            //멀티스레드 처리
            if (_instance == null)
            {
                //멀티스레드 처리를 위한 lock 처리
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_ColdAirDryerDDC450V290();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the change-log text for a write to one address. The switch decides how value is
        /// shown: as a number with its unit, as 0 meaning unused, or as one of two or three named
        /// choices. Addresses not listed fall through and return an empty string rather than
        /// throwing.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string result = string.Empty;

            switch (address)
            {
                case 200: // Operation Mode
                    {
                        // Only 0 selects refrigeration mode. Any other value, not just 1, reads as
                        // dry mode.
                        result = string.Format ("{0} {1} : {2}"
                            , itemName
                            , Res2Str("changed") 
                            , (value == 0 ? Res2Str("refrigeration_mode") : Res2Str("dry_mode")));
                    }
                    break;
                // Unit
                case 201: case 202: case 203:
                case 211: case 212: case 213:
                case 217: case 218:
                case 222: case 223:
                case 227: case 228:
                case 232: case 233:
                case 237: case 238:
                case 242: case 243:
                case 247: case 248: 
                case 252: case 253:
                case 257: case 258:
                case 262: case 263:
                case 267: case 268:
                case 272: case 273:
                case 277: case 278:
                case 282: case 283:
                case 287: case 288:
                case 292: case 293:
                case 297: case 298:
                case 302: case 303: 
                case 307: case 308: 
                case 312: case 313: case 314: case 315:
                case 316: case 318: case 319: case 320:
                case 321: case 322: case 323: case 324:
                case 325: case 326: case 327: case 328:
                case 329: case 333: case 334: case 335:
                case 336: case 337: case 339: case 340:
                case 341: case 343: case 350:
                    // The value uses default double formatting with the unit right after it. For
                    // example, value 25 with unit "℃" gives "<itemName> <changed text> : 25℃".
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // On|Off (선택되지 않으면 0이 넘어온다(0:미사용)
                case 204:  case 205:  case 207:  case 208:
                case 209:  case 214:  case 215:  case 216:
                case 219:  case 220:  case 221:  case 224:
                case 225:  case 226:  case 229:  case 230:
                case 231:  case 234:  case 235:  case 236:
                case 239:  case 240:  case 241:  case 244:
                case 245:  case 246:  case 249:  case 250:
                case 251:  case 254:  case 255:  case 256:
                case 259:  case 260:  case 261:  case 264:
                case 265:  case 266:  case 269:  case 270:
                case 271:  case 274:  case 275:  case 276:
                case 279:  case 280:  case 281:  case 284:
                case 285:  case 286:  case 289:  case 290:
                case 291:  case 294:  case 295:  case 296:
                case 299:  case 300:  case 301:  case 304:
                case 305:  case 306:  case 309:  case 310:
                case 311:           
                    {
                        // Zero means nothing was selected, so the unused text is shown instead of
                        // "0" and a unit. Any nonzero value prints like the unit group above.
                        if (value == 0)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }                  
                    break;
                // 0 shows the heater text; any other value shows the natural text.
                case 206:
                    result = string.Format("{0} {1} : {2}"
                        , itemName
                        , Res2Str("changed")
                        , (value == 0 ? Res2Str("heater") : Res2Str("natural")));
                    break;
                // Three-way choice: 0 is step run, 1 is repeat run, and any other value (2 or
                // anything out of range) is dry-refrigeration.
                case 210:
                    result = string.Format("{0} {1} : {2}"
                        , itemName
                        , Res2Str("changed")
                        , (value == 0 ? Res2Str("step_run") : value == 1 ? Res2Str("repeat_run") : Res2Str("dry_refrigeration")));
                        
                    break;
                case 317:
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0 ? Res2Str("upper_limit") : Res2Str("lower_limit")));
                    break;
                // Two addresses share one auto/manual mapping: 0 is auto, and anything else is
                // manual.
                case 330: case 338:
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0 ? Res2Str("auto") : Res2Str("manual")));
                    break;
                case 331: case 332: case 342:
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0 ? Res2Str("unused") : Res2Str("used")));
                    break;
            }

            return result;
        }

        /// <summary>
        /// Turns two alarm bytes into a numbered list. Bits 0–7 of data[308] become keys 0–7, and
        /// bits 0–7 of data[307] become keys 8–15. Example: data[308]=0x05 and data[307]=0x80 give
        /// keys 0 (fan), 2 (lp1) and 15 (HP2), and the method returns 3. A null items returns -1,
        /// and data must hold at least 309 bytes.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first keeps Dictionary.Add from throwing on keys left from an earlier call,
            // because each key 0–15 is added at most once per call.
            items.Clear();

            ushort nAddress = 308;
            if ((data[nAddress] & 0x01) > 0) items.Add(0, Res2Str("fan"));
            if ((data[nAddress] & 0x02) > 0) items.Add(1, Res2Str("comp1"));
            if ((data[nAddress] & 0x04) > 0) items.Add(2, Res2Str("lp1"));
            if ((data[nAddress] & 0x08) > 0) items.Add(3, Res2Str("hp1"));
            // Some alarm labels are fixed strings passed as they stand, not looked up through
            // Res2Str.
            if ((data[nAddress] & 0x10) > 0) items.Add(4, "OHTC");
            if ((data[nAddress] & 0x20) > 0) items.Add(5, Res2Str("temper_humi_sensor"));
            if ((data[nAddress] & 0x40) > 0) items.Add(6, "INT2");
            if ((data[nAddress] & 0x80) > 0) items.Add(7, Res2Str("op_alarm"));
            nAddress = 307;
            if ((data[nAddress] & 0x01) > 0) items.Add(8, "INT1");
            if ((data[nAddress] & 0x02) > 0) items.Add(9, "EOCR");
            if ((data[nAddress] & 0x04) > 0) items.Add(10, Res2Str("alarm_high_temper"));
            if ((data[nAddress] & 0x08) > 0) items.Add(11, Res2Str("high_humi"));
            if ((data[nAddress] & 0x10) > 0) items.Add(12, Res2Str("alarm_low_temper"));
            if ((data[nAddress] & 0x20) > 0) items.Add(13, Res2Str("comp2"));
            if ((data[nAddress] & 0x40) > 0) items.Add(14, "LP2");
            if ((data[nAddress] & 0x80) > 0) items.Add(15, "HP2");

            // The count equals the number of set bits across both bytes, so it is 0 when no alarm
            // bit is on.
            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Only bit 0 of data[306] decides running. The other bits of that byte are ignored.
            if ((data[306] & 0x01) > 0)
                return true;

            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // A nonzero value in either byte is exactly the case in which CheckWarningData would
            // return a count above 0.
            if (data[307] > 0 || data[308] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds one sample per call to two accumulators: slot 0 from recent_data[155] and slot 1
        /// from recent_data[156]. Each is scaled by 0.1, so raw 235 becomes 23.5. A count of 0
        /// marks a fresh interval, and the first sample then seeds max, min and sum so leftover
        /// values cannot survive.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value = controller.recent_data[155] * 0.1; // 현재온도            
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = value;
                controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = value;
                if (value < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum += value;
            }
            // The count goes up in both branches, and SummaryTrendData later divides the sum by
            // it.
            controller.loggingDataForStatus[0].count++;

            value = controller.recent_data[156] * 0.1; // 현재습도
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = value;
                controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = value;
                if (value < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum += value;
            }
            controller.loggingDataForStatus[1].count++;
        }

        /// <summary>
        /// Closes one logging interval. For each slot with at least one sample, it rounds max, min
        /// and mean to one decimal and adds them under 355 (slot 0) or 356 (slot 1). Example:
        /// samples 23.4, 23.5 and 23.6 give sum 70.5, count 3 and mean 23.5. A slot with count 0
        /// adds no item, which also avoids dividing by zero.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max_value = 0.0;
            double min_value = 0.0;
            double avg_value = 0.0;

            TrendLogItems items = new TrendLogItems(controller);

            // 현재온도 합계
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max_value = controller.loggingDataForStatus[0].max;
                max_value = Math.Round(max_value, 1);

                min_value = controller.loggingDataForStatus[0].min;
                min_value = Math.Round(min_value, 1);

                // Both operands are cast to double so the mean keeps its fraction before rounding.
                avg_value = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                avg_value = Math.Round(avg_value, 1);

                items.AddTrendItem(355, max_value, avg_value, min_value, 0.0);
            }
            // 현재습도 합계
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max_value = controller.loggingDataForStatus[1].max;
                max_value = Math.Round(max_value, 1);

                min_value = controller.loggingDataForStatus[1].min;
                min_value = Math.Round(min_value, 1);

                avg_value = (double)controller.loggingDataForStatus[1].sum / (double)controller.loggingDataForStatus[1].count;
                avg_value = Math.Round(avg_value, 1);

                items.AddTrendItem(356, max_value, avg_value, min_value, 0.0);
            }

            // The buffer is cleared only after both slots are read. Setting
            // first_data_logging_time to now marks the start of the next interval.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Writes this controller's block on the daily sheet at column datum, then moves datum two
        /// columns on, since the block is two columns wide. Any exception returns false and leaves
        /// datum unchanged, because the increment comes after both calls.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            //Layout
            try
            {
                ExcelBaseLayoutForDDC450ColdAirDryerV290Daily(ws, datum, controller.Name);
                ExcelPrintDataForDDC450ColdAirDryerV290Daily(ws, datum, log);

                datum += 2;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes two trend groups, temperature and humidity. Each has a setting entry and a
        /// measure entry on the same address, 355 or 356; only the bool tells them apart. These
        /// addresses match the ones SummaryTrendData writes.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string sheetName = controller.Name;
            ExcelTrendGroup group = new ExcelTrendGroup(sheetName,
                new ExcelTrenditems[2]
                {                   
                    new ExcelTrenditems(Res2Str("temper"),
                    new ExcelTrenditem[2]
                        {
                            new ExcelTrenditem(Res2Str("setting"), 355, true),
                            new ExcelTrenditem(Res2Str("measure"), 355, false)
                        }),
                    new ExcelTrenditems(Res2Str("humi"),
                    new ExcelTrenditem[2]
                        {
                            new ExcelTrenditem(Res2Str("setting"),356, true),
                            new ExcelTrenditem(Res2Str("measure"), 356, false)
                        }),                }
                );

            return group;
        }
        
        /// <summary>
        /// EPPlus GetAddress takes the row first and then the column. So datum and the local named
        /// row hold column numbers, and the first arguments are sheet rows. The block layout is:
        /// rows 4–5 hold a merged title over columns datum and datum+1, row 6 holds the headers,
        /// and records run from row 7 to row 6+DAILY_REPORT_TOTAL_RECORD_COUNT. A null ws returns
        /// without drawing anything.
        /// </summary>
        private void ExcelBaseLayoutForDDC450ColdAirDryerV290Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
            {
                return;
            }

            int row = 0;
            string address = string.Empty;

            //   일             정온                   정습                
            //   시  항목   설정  측정   설정    측정
            // | 구뷴 |    |     |    |     |    |     |
            row = datum + 1;
            // The four-argument form spans rows 4–5 and columns datum to datum+1, giving one
            // merged cell for the controller name.
            address = ExcelCellBase.GetAddress(4, datum, 5, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, string.Empty, true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center
                , controllerName);

            //      정온
            row = datum;
            // Row 6, first column of the block: the temperature header.
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            SetExcelText(ws, address, 10f, string.Empty, false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center
                , Res2Str("temper"));
            int nCol = 6; row = datum + 1;
            // Here nCol is a sheet row and row is a column, so this is row 6, column datum+1: the
            // humidity header.
            address = ExcelCellBase.GetAddress(nCol, row, 6, row);
            SetExcelText(ws, address, 10f, string.Empty, false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center
                , Res2Str("humi"));
            // Title Line
            row = datum + 1;
            // Draws the outline through the four corners of the block, from row 4 down to the last
            // record row, across both columns.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, row),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                ExcelBorderStyle.Thin);

            // Border Left top bottom
            row = datum + 1;
            // Row 5 across both columns gets top and bottom lines.
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            // border bottom
            row = datum; row++;
            // Underlines the header row 6 across both columns, separating the headers from the
            // first record.
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            // get border right
            row = datum;
            // Puts a right border on the first column from row 5 to the last record row, dividing
            // temperature from humidity.
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            // border record hair
            row = datum + 1;
            // Draws a hair line under each record row from row 7 to the second-to-last record. The
            // last record's bottom edge is the outline from SetBorderAround, so the loop stops one
            // short at TOTAL - 1.
            for (int nATColumn = 0; nATColumn < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; nATColumn++)
            {
                address = ExcelCellBase.GetAddress(nATColumn + 7, datum, nATColumn + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Hair;
            }
        }

        /// <summary>
        /// Fills the record rows. items[col] goes to sheet row col+7, with the 355 array in column
        /// datum and the 356 array in column datum+1. Only entries whose bSet is true get text; the
        /// rest stay blank inside the borders. Each array needs at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT elements, or the index exception reaches ExcelPrintData
        /// and comes back as false.
        /// </summary>
        private void ExcelPrintDataForDDC450ColdAirDryerV290Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
            {
                return;
            }
            // A null dictionary writes nothing and leaves the layout cells empty.
            if (logValues == null)
                return;

            int row = 0;
            string address = string.Empty;


            row = datum;

            // 정온
            if (logValues.ContainsKey(355))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(355, out items))
                {
                    if (items != null)
                    {
                        for (int col = 0; col < DAILY_REPORT_TOTAL_RECORD_COUNT; col++)
                        {
                            if (items[col].bSet)
                            {
                                address = ExcelCellBase.GetAddress(col + 7, row);
                                SetExcelText(ws, address, 8f, string.Empty, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, items[col].avg);
                            }
                        }
                    }
                }
            }
            // datum is a by-value copy here, so moving to the humidity column does not affect the
            // caller. ExcelPrintData applies its own +2.
            datum++; row = datum;

            // 정습
            if (logValues.ContainsKey(356))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(356, out items))
                {
                    if (items != null)
                    {
                        for (int col = 0; col < DAILY_REPORT_TOTAL_RECORD_COUNT; col++)
                        {
                            if (items[col].bSet)
                            {
                                address = ExcelCellBase.GetAddress(col + 7, row);
                                SetExcelText(ws, address, 8f, string.Empty, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, items[col].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lists names in the same order GetTrendDataItemAddress maps indexes: 0 is temperature at
        /// 355, and 1 is humidity at 356. Returns 2, or -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index other than 0 or 1, meaning no address.
            ushort nAddress = 0xFFFF;

            switch (index)
            {
                case 0:
                    nAddress = 355;
                    break;
                case 1:
                    nAddress = 356;
                    break;
            }

            return nAddress;
        }

        /// <summary>
        /// Matches the two indexes GetPollingData can build. Any other index there returns null.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds one 8-byte request: device id, command byte 0x03, a 16-bit start address, a
        /// 16-bit count, and a CRC over the first six bytes, each value high byte first. Index 0
        /// starts at 0x00C8 = 200 with count 0x53 = 83, covering 200–282. Index 1 starts at 0x011B
        /// = 283 with count 0x54 = 84, covering 283–366, so the two reads meet without gap or
        /// overlap.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            if (index == 0)
            {
                byte[] buf = new byte[8];
                buf[0] = id;
                buf[1] = 0x03;
                ushort val = 0x00C8;
                byte[] addr = BitConverter.GetBytes(val);
                // BitConverter.GetBytes puts the low byte first on little-endian machines, so
                // addr[1] is the high byte and is sent first.
                buf[2] = addr[1];
                buf[3] = addr[0];
                val = 0x53;
                addr = BitConverter.GetBytes(val);
                buf[4] = addr[1];
                buf[5] = addr[0];

                // The CRC covers bytes 0–5 only, computed before it is appended, and is stored
                // high byte first like the other fields.
                val = CRC.GetCRC16(buf, 6);
                addr = BitConverter.GetBytes(val);
                buf[6] = addr[1];
                buf[7] = addr[0];

                return buf;
            }
            else if (index == 1)
            {
                byte[] buf = new byte[8];
                buf[0] = id;
                buf[1] = 0x03;
                ushort val = 0x011B;
                byte[] addr = BitConverter.GetBytes(val);
                buf[2] = addr[1];
                buf[3] = addr[0];
                val = 0x54;
                addr = BitConverter.GetBytes(val);
                buf[4] = addr[1];
                buf[5] = addr[0];

                val = CRC.GetCRC16(buf, 6);
                addr = BitConverter.GetBytes(val);
                buf[6] = addr[1];
                buf[7] = addr[0];

                return buf;
            }

            return null;
        }

        /// <summary>
        /// Joins the two replies in the controller's buffer and returns true only once the second
        /// part is accepted. With an empty buffer, only a 171-byte (0xAB) reply is taken, which is
        /// 3 + 2×83 + 2 for the first request. After that, only 173 bytes (0xAD) is taken, which is
        /// 3 + 2×84 + 2 for the second. Any other length clears the buffer, so a stray or lost
        /// reply restarts from the first part.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                if (length == 0xAB)
                {
                    // The last two bytes of this reply are not passed into the buffer.
                    controller.BufferingData(packet, 0, length - 2);
                }
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 0xAD)
                {
                    // This part is passed starting at offset 3, so its three leading bytes are
                    // skipped and it is appended after the first part.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            return false;
        }

        /// <summary>
        /// Four 50-wide columns (temperature setting and measure, then humidity setting and
        /// measure) make 200, matching the widths PrintLogData draws.
        /// </summary>
        public int GetPrintPageWidth() { return 200; }

        #region Print Method
        /// <summary>
        /// Draws one printed page. The name band is 30 high at y=70, then come two 20-high header
        /// rows, then one 20-high row per record starting at y=140. Temperature fills the left 100
        /// units and humidity the right 100, both starting at the same y.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int nOffsetY = 70;
            int nPageWidth = GetPrintPageWidth();

            int nRecordCountPerPage = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            // PageNo is compared before it is made zero-based. So pages count from 1, and page
            // DAILY_REPORT_PAGE_COUNT is the last one, with its own row count.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                nRecordCountPerPage = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            // Converts to zero-based, treating page 0 like page 1. Records are read at nRow +
            // PageNo × DAILY_REPORT_RECORD_COUNT_PER_PAGE, so page 3 starts at 2 × the per-page
            // count. The final page uses the same stride with its own row count.
            if (PageNo != 0)
                PageNo--;

            // Controller Name
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, nOffsetY, nPageWidth, 30, mSFAlignmentCenter);
            nOffsetY += 30;

            //  정온
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, nOffsetY, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, nOffsetY, 100, 20, mSFAlignmentCenter);
            nOffsetY += 20;
            // 설정
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, nOffsetY, 50, 20, mSFAlignmentCenter);
            // 측정
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, nOffsetY, 50, 20, mSFAlignmentCenter);
            // 설정
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, nOffsetY, 50, 20, mSFAlignmentCenter);
            // 측정
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, nOffsetY, 50, 20, mSFAlignmentCenter);
            nOffsetY += 20;

            // Saved so the humidity columns start at the same y as the temperature rows, not below
            // them.
            int nBackOffsetY = nOffsetY;
            if (logValues.ContainsKey(355))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(355, out items))
                {
                    if (items != null)
                    {
                        for(int nRow = 0; nRow < nRecordCountPerPage; nRow++)
                        {
                            // The guide value goes in the setting column and avg in the measure
                            // column. Unset slots get empty boxes so the grid stays whole. The
                            // array must reach the highest index of the last page.
                            if (items[nRow + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(items[nRow + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, nOffsetY, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(items[nRow + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, nOffsetY, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {                              
                                g.DrawRectangle(Pens.Black, leftOffset, nOffsetY, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, nOffsetY, 50, 20);
                            }
                            nOffsetY += 20;
                        }
                    }
                }
            }
            else
            {
                // With no temperature series at all, empty boxes are still drawn for every row so
                // the table keeps its shape.
                for(int nRow = 0; nRow < nRecordCountPerPage; nRow++)
                {                       
                    g.DrawRectangle(Pens.Black, leftOffset, nOffsetY, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, nOffsetY, 50, 20);                    
                    nOffsetY += 20;
                }
            }

            // Resets y to the first record row for the right-hand humidity columns.
            nOffsetY = nBackOffsetY;
            if (logValues.ContainsKey(356))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(356, out items))
                {
                    if (items != null)
                    {
                        for (int nRow = 0; nRow < nRecordCountPerPage; nRow++)
                        {
                            if (items[nRow + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(items[nRow + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, nOffsetY, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(items[nRow + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, nOffsetY, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, nOffsetY, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, nOffsetY, 50, 20);
                            }
                            nOffsetY += 20;
                        }
                    }
                }
            }
            else
            {
                // Same placeholder grid for humidity when address 356 is absent.
                for (int nRow = 0; nRow < nRecordCountPerPage; nRow++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, nOffsetY, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, nOffsetY, 50, 20);
                    nOffsetY += 20;
                }
            }
        }
        #endregion

        #region for GUI Screen Dispalying
        /// <summary>
        /// Creates this device's detail view and calls InitializeUI before returning it, so the
        /// caller gets a ready view.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view = new DV_ColdAirDryerDDC450V290(controller, controller.Name);
            // UI 초기화
            view.InitializeUI();
            return view;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // "-0℃" and "-0%" stand in until UpdateUIForControllerItem writes measured values.
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper"), "-0℃", Res2Str("humi"), "-0%",
                "", "", "", "", 2, false, false);
            return item;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // The item resets itself for a missing reply; the controller argument is not used.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Reads two signed 16-bit values stored high byte first: packet[313..314] for temperature
        /// and [315..316] for humidity, each scaled by 0.1 and shown with one decimal. Example:
        /// 0x00, 0xEB gives 235, shown as "23.5℃". Example: 0xFF, 0x38 gives -200, shown as
        /// "-20.0℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // The two bytes are swapped into b because BitConverter.ToInt16 reads the low byte
            // first on little-endian machines.
            byte[] b = new byte[2];
            b[0] = packet[314];
            b[1] = packet[313];
            Int16 num = BitConverter.ToInt16(b, 0);
            item.Value1Current = String.Format("{0:F1}℃", num * 0.1);
            b[0] = packet[316];
            b[1] = packet[315];
            num = BitConverter.ToInt16(b, 0);
            item.Value2Current = String.Format("{0:F1}%", num * 0.1);
            // Running and warning flags are copied from the controller, not worked out from this
            // packet. IsConnected is set because a packet arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor plan drawing is handed to the shared BaseFPPProcess instance.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region Control Method common ---------------------

        public void RunControl(Controller controller, bool bRun)
        {
            // Sends the run/stop change through XProtocolManager as a bit change at address 351
            // with argument 1. It passes bRun, the localised run_handling text, and the
            // "Run"/"Stop" labels along with it.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 351, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
        #endregion
    }
}
