/*
 * Implements the per-model protocol logic for one air-conditioner controller type, working on raw
 * register buffers and on the shared Controller object. Packets are decoded into alarm lists, run
 * and warning flags, and summary-screen values. Repeated calls to TrendDataLogging build running
 * max, min, sum and count figures in controller.loggingDataForStatus slots 0 to 2.
 * SummaryTrendData turns those slots into one TrendLogItems, then clears them and starts a new
 * period. The Excel and print reports read the resulting LogValue arrays, keyed by the same
 * register addresses 258, 259 and 246, and lay them out as five columns: temperature setting and
 * measure, humidity setting and measure, and current.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XControls;
using Common;
using Common.ExcelDraw;
using Util;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Keeps no per-controller fields of its own. Every method writes its results into the
    /// Controller, item, worksheet or Graphics passed to it, so the single instance from Instance()
    /// can serve any number of controllers.
    /// </summary>
    class PT_AirCon_DORTALIN_Defrost_Out_V303 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a thread reading _instance outside the lock in Instance() never
        /// sees a reference to a partly constructed object.
        /// </summary>
        private static volatile PT_AirCon_DORTALIN_Defrost_Out_V303 _instance = null;
        private static object syncRoot = new Object();
        /// <summary>
        /// Uses double-checked locking. The outer null test skips the lock once the instance
        /// exists. The inner test, made while holding syncRoot, stops two threads that both passed
        /// the outer test from creating two instances.
        /// </summary>
        public static PT_AirCon_DORTALIN_Defrost_Out_V303 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_AirCon_DORTALIN_Defrost_Out_V303();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Fills items with alarm index to localized text for every alarm bit that is set, and
        /// returns the number added, or -1 when items is null. Keys are fixed per bit (0 to 15), so
        /// a caller can tell alarms apart by key. For example, if the byte at address+1 is 0x05 and
        /// every other tested bit is clear, items gets keys 0 and 2 and the method returns 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first matters because Dictionary.Add throws on a duplicate key, and entries
            // left from an earlier call would otherwise collide with, or pass for, current alarms.
            items.Clear();

            // Converts register number 237 into a byte offset inside data. The code then reads the
            // byte at that offset and the byte after it, so data must extend at least two bytes
            // past it.
            int address = CalAddress.mGetConverterAddressPos(237);

            // Bits 0x01 to 0x40 of the byte at address+1 map to keys 0 to 6. Bit 0x80 of that byte
            // is not tested.
            if ((data[address + 1] & 0x01) > 0)
                items.Add(0, Res2Str("air_blower"));

            if ((data[address + 1] & 0x02) > 0)
                items.Add(1, Res2Str("comp1"));

            if ((data[address + 1] & 0x04) > 0)
                items.Add(2, Res2Str("comp2"));

            if ((data[address + 1] & 0x08) > 0)
                items.Add(3, Res2Str("temper_sensor"));

            if ((data[address + 1] & 0x10) > 0)
                items.Add(4, Res2Str("humi_sensor"));

            if ((data[address + 1] & 0x20) > 0)
                items.Add(5, Res2Str("humidifier"));

            if ((data[address + 1] & 0x40) > 0)
                items.Add(6, Res2Str("wl"));

            // Bits 0x01 to 0x04 of the byte at address itself map to keys 7 to 9.
            if ((data[address] & 0x01) > 0)
                items.Add(7, Res2Str("filter"));

            if ((data[address] & 0x02) > 0)
                items.Add(8, Res2Str("high_temper"));

            if ((data[address] & 0x04) > 0)
                items.Add(9, Res2Str("defrost"));

            // For register 238 only the byte at offset+1 is read. Its bits 0x01 to 0x10 give keys
            // 10 to 14, and bit 0x40 gives key 15.
            address = CalAddress.mGetConverterAddressPos(238) + 1;
            if ((data[address] & 0x01) > 0)
                items.Add(10, Res2Str("heater"));

            if ((data[address] & 0x02) > 0)
                items.Add(11, Res2Str("current_shortage"));

            if ((data[address] & 0x04) > 0)
                items.Add(12, Res2Str("drain_check"));

            if ((data[address] & 0x08) > 0)
                items.Add(13, Res2Str("overcurrent"));

            if ((data[address] & 0x10) > 0)
                items.Add(14, Res2Str("water_supply"));

            if ((data[address] & 0x40) > 0)
                items.Add(15, Res2Str("water_shortage"));

            return items.Count();
        }

        /// <summary>
        /// Reports running when bit 0x01 of the byte at offset+1 of register 236 is set. This is
        /// the same register RunControl changes.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int address = CalAddress.mGetConverterAddressPos(236);

            if ((data[address + 1] & 0x01) > 0)
                return true;

            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int address = CalAddress.mGetConverterAddressPos(237);
            // Tests all four bytes from register 237's offset for any nonzero value. Any set bit
            // counts as a warning here, including bits CheckWarningData does not map to a key, so
            // this can return true while CheckWarningData returns 0.
            if (data[address] > 0 || data[address + 1] > 0 || data[address + 2] > 0 || data[address + 3] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds one sample to each running statistic in controller.loggingDataForStatus: slot 0 for
        /// temperature, slot 1 for humidity and slot 2 for current. It is meant to be called
        /// repeatedly between SummaryTrendData calls, which read and then clear these slots.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Raw values are tenths. For example, a raw 235 becomes 23.5.
            double val = controller.recent_data[58] * 0.1;//눈높이 온도
            // The first sample of a period seeds max, min and sum. Without this, a stale or zero
            // max would stay in place; for example, a run of readings all below zero would never
            // replace a max of 0.
            if (controller.loggingDataForStatus[0].count == 0)
            {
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

                controller.loggingDataForStatus[0].sum += val;
            }
            // Counting after the update keeps count equal to the number of values in sum, which
            // SummaryTrendData divides by.
            controller.loggingDataForStatus[0].count++;

            val = controller.recent_data[59] * 0.1;//눈높이 습도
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

            // Current is sampled only while recent_data[15] equals 1, and it is used raw, without
            // the 0.1 scale.
            if (controller.recent_data[15] == 1)
            {
                val = controller.recent_data[46];//유입전류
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
            }
            else
            {
                // Setting count to 0 makes the next qualifying sample reseed slot 2, which drops
                // everything gathered earlier in the period. For example, samples 10 and 12, then
                // a sample with the flag off, then 11, leave max = min = sum = 11 and count = 1. A
                // period that ends with the flag off gives count 0, and SummaryTrendData then
                // skips the current item.
                controller.loggingDataForStatus[2].count = 0;
            }
        }

        /// <summary>
        /// Adds one trend item per slot that holds samples, keyed by register address (258, 259,
        /// 246). Slots with count 0 add nothing. Calling it consumes the data: the buffers are
        /// cleared afterwards, so a second call before further logging returns an empty log.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max, min, avg;
            max = min = avg = 0;
            TrendLogItems log = new TrendLogItems(controller);

            //유입공기
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = System.Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = System.Math.Round(min, 1);
                // Casting to double before dividing gives a fractional average. For example, sum
                // 70.6 over count 3 gives 23.533…, which rounds to 23.5.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = System.Math.Round(avg, 1);

                // The temperature and humidity items also pass a reading scaled from
                // recent_data[0] or recent_data[1] together with true. The current item passes 0
                // and false.
                log.AddTrendItem(258, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            //유입습도
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = System.Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = System.Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = System.Math.Round(avg, 1);

                log.AddTrendItem(259, max, avg, min, controller.recent_data[1] * 0.1, true);
            }

            //유입전류
            if (controller.loggingDataForStatus[2].count > 0)
            {
                // Max and min for current are not rounded, unlike temperature and humidity; only
                // its average is rounded to one decimal.
                max = controller.loggingDataForStatus[2].max;
                min = controller.loggingDataForStatus[2].min;
                avg = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = System.Math.Round(avg, 1);

                log.AddTrendItem(246, max, avg, min, 0, false);
            }

            // Clearing only after the log has been built ensures the values above are read before
            // they are reset. Resetting first_data_logging_time marks the start of the next
            // period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return log;
        }

        /// <summary>
        /// Draws one controller's block and then its data. The int arguments to
        /// ExcelCellBase.GetAddress are (row, column[, toRow, toColumn]), so datum is a column
        /// index. Each controller takes five columns, datum to datum+4. On success datum advances
        /// by 5 to the next free column; for example, 1 becomes 6. If any step throws, datum is
        /// left unchanged and false is returned.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(ws, datum, controller.Name);
                ExcelPrintData(ws, datum, log);
                datum += 5;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the export columns in the same order as the report block: temperature and
        /// humidity each have a setting entry (flag true) and a measured entry (flag false) on
        /// registers 258 and 259, and current has a single entry on 246.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string controller_name = controller.Name;
            return new ExcelTrendGroup(controller_name,
                new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem(Res2Str("setting"), 258, true), new ExcelTrenditem(Res2Str("measure"), 258, false)),
                new ExcelTrenditems(Res2Str("humi"), new ExcelTrenditem(Res2Str("setting"), 259, true), new ExcelTrenditem(Res2Str("measure"), 259, false)),
                new ExcelTrenditems(Res2Str("current"), 246));
        }

        /// <summary>
        /// Draws headers and borders for one block spanning columns datum to datum+4. Row 4 holds
        /// the controller name and rows 5 and 6 hold headers. The record rows run from 7 to
        /// 6+DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int row = 0;
            string address = String.Empty;

            row = datum + 4;
            // Row 4, columns datum to datum+4, is merged for the controller name.
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum;

            row = row + 1;
            // Row 5, columns datum to datum+1, is merged for the temperature header.
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            row = row + 1;
            // The pre-increment makes this span row 5, columns datum+2 to datum+3, and leaves row
            // at datum+3 for the next step.
            address = ExcelCellBase.GetAddress(5, row, 5, ++row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            row = row + 1;
            // Column datum+4 is merged across rows 5 and 6, because current has no setting/measure
            // split.
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("current"));

            row = datum;
            // Row 6 gets setting, measure, setting, measure in columns datum to datum+3, each 9
            // wide. Here row holds a column number.
            address = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, address, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 9;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 9;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 9;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 9;

            row = datum + 4;
            // Outlines the whole block, from row 4 to the last record row and from column datum to
            // datum+4.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, row),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                ExcelBorderStyle.Thin);


            row = datum + 4;
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row = row + 4;
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            // Dotted left and right borders on columns datum+1 and datum+2 from row 6 down.
            address = ExcelCellBase.GetAddress(6, ++row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, ++row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            row = datum;
            row = row + 1;
            // A thin right border on column datum+1 separates the temperature pair from the
            // humidity pair.
            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // row is now datum+3, so this thin line separates humidity from current.
            row = row + 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row = datum + 4;
            // Dotted bottom lines under record rows 7 to 5+N. The last record row is covered by
            // the outer border instead.
            for (int col = 0; col < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; col++)
            {
                address = ExcelCellBase.GetAddress(col + 7, datum, col + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the daily values into the block. datum is a value parameter, so changing it here
        /// does not affect the caller. Each LogValue array must hold at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries. Entries whose bSet is false leave their cells
        /// blank.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int row = 0;
            string address = String.Empty;

            row = datum;
            row = row + 1;
            LogValue[] log;
            if (logValues.ContainsKey(258))
            {
                log = null;
                if (logValues.TryGetValue(258, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet)
                            {
                                // Record i goes to row i+7. Column datum receives the setting
                                // (guide) and column datum+1 receives the average.
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].guide);
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].avg);
                            }
                        }
                    }
                }
            }

            // Shifts to humidity's two columns: datum+2 for the setting and datum+3 for the
            // average.
            datum = datum + 2;
            row = datum + 1;
            if (logValues.ContainsKey(259))
            {
                log = null;
                if (logValues.TryGetValue(259, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].guide);
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].avg);
                            }
                        }
                    }
                }
            }

            // row becomes the original datum+4, the current column. Current writes only averages.
            row = row + 1;
            if (logValues.ContainsKey(246))
            {
                log = null;
                if (logValues.TryGetValue(246, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns 3 after filling three names, or -1 when items is null. Position i here matches
        /// index i in GetTrendDataItemAddress.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add(Res2Str("current"));

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index other than 0, 1 or 2, meaning no trend item.
            ushort address = 0xFFFF;
            switch (index)
            {
                case 0:
                    address = 258;//눈높이 온도
                    break;
                case 1:
                    address = 259;//눈높이 습도
                    break;
                case 2:
                    address = 246;//유입전류
                    break;
                default:
                    break;
            }
            return address;
        }

        /// <summary>
        /// Builds a "name changed : value" message for a changed setting register. Registers 205,
        /// 224 to 233 and any unlisted address produce an empty string. The value is a double, so
        /// 3.0 formats as 3.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string str = String.Empty;
            switch (address)
            {
                case 200://제습가습 설정온도
                case 201://제습가습 설정습도
                case 202://눈높이 설정온도
                case 203://눈높이 설정습도
                case 204://정풍설정
                case 206://누수량?
                case 207://누수?
                case 208://누수기동
                case 210://풍량설정
                case 211://필터오염설정
                case 212://고온도설정
                case 213://제상구동온도
                case 214://전류단락보호각도
                case 220://냉각동온도
                case 221://제상완료온도
                case 222://최대제상시간
                case 223://과냉각판단시간
                case 234://배수기동시간
                case 262://결로예방기준온도
                    // Plain numeric settings show the value followed by the caller's unit. This
                    // format has two spaces after the name, unlike most of the others.
                    str = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 209://전압설정
                    // Codes 0, 1 and 2 map to 220V, 380V and 440V; any other code shows "unknown".
                    str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? "220V" : value == 1 ? "380V" : value == 2 ? "440V" : "unknown");
                    break;
                case 215://전류단락SSR타입
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("electrode"));
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heat_type"));
                    else if (value == 3)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    else
                        str = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                // For 216 and 217, 0 means Off and 3 means proportional, while other values show
                // as a step count. For example, value 2 gives "name changed : 2" followed by the
                // step text.
                case 216://전기히터출력제한
                case 217://가스1차가열출력제한
                    if (value == 0)
                        str = string.Format("{0} {1} : Off", itemName, Res2Str("changed"));
                    else if (value == 3)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // Unlike 216 and 217, register 218 treats 6 as proportional, so value 3 here is
                // shown as a step count.
                case 218://가스2차가열출력제한
                    if (value == 0)
                        str = string.Format("{0} {1} : Off", itemName, Res2Str("changed"));
                    else if (value == 6)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                case 219://가습구성
                    if (value == 0)
                        str = string.Format("{0} {1} : Off", itemName, Res2Str("changed"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    else
                        str = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                // 0 shows "unused"; any other value shows the number with the unit.
                case 261://친환경냉매
                case 263://소음감소
                case 264://물배수부스터
                    if (value == 0)
                        str = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 265://히터가열식모드
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else
                        str = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                case 205://가습구성

                case 224://자외선제어(일)

                case 225://블로워풍량올림풍속

                case 226://블로워풍량내림풍속

                case 227://블로워정풍올림풍속

                case 228://블로워정풍내림풍속

                case 229://팬모터올림풍속

                case 230://팬모터내림풍속

                case 231://열교환팬올림풍속

                case 232://열교환팬내림풍속

                case 233://가스예열기출력비율
                default:
                    break;
            }
            return str;
        }

        /// <summary>
        /// Returns -1, null and false: this type supplies no polling requests of its own and
        /// accepts no received packet here.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        /// <summary>
        /// 250 equals the width of the five 50-pixel columns PrintLogData draws. It also sets the
        /// width of the controller-name header.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 250;
        }

        /// <summary>
        /// PageNo is 1-based: the last page, DAILY_REPORT_PAGE_COUNT, uses
        /// DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE rows, and every other page uses
        /// DAILY_REPORT_RECORD_COUNT_PER_PAGE. Records start at (PageNo-1)*PER_PAGE; for example,
        /// page 3 starts at 2*PER_PAGE. Columns sit at x offsets 0/50 (temperature
        /// setting/measure), 100/150 (humidity) and 200 (current), and each record row is 20 pixels
        /// high.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int printPageWidth = GetPrintPageWidth();
            int count = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // The last-page test must come before PageNo is decremented, because
            // DAILY_REPORT_PAGE_COUNT is compared as a 1-based page number.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
            {
                count = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            }

            // Page 0 and page 1 both start at record 0.
            if (PageNo != 0)
                --PageNo;
            DrawTextWithRect(controller.Name, g, this.mControllerNameFont, leftOffset, topOffset, printPageWidth, 30, this.mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(Res2Str("temper"), g, this.mNormalFont, leftOffset, topOffset, 100, 20, this.mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, this.mNormalFont, leftOffset + 100, topOffset, 100, 20, this.mSFAlignmentCenter);
            // The current header is 40 high, so it spans both header rows, because current has no
            // setting/measure subheaders.
            DrawTextWithRect(Res2Str("current"), g, this.mNormalFont, leftOffset + 200, topOffset, 50, 40, this.mSFAlignmentCenter);
            topOffset += 20;

            DrawTextWithRect(Res2Str("setting"), g, this.mTimeFont, leftOffset, topOffset, 50, 20, this.mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, this.mTimeFont, leftOffset + 50, topOffset, 50, 20, this.mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, this.mTimeFont, leftOffset + 100, topOffset, 50, 20, this.mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, this.mTimeFont, leftOffset + 150, topOffset, 50, 20, this.mSFAlignmentCenter);
            topOffset += 20;

            // Each column group draws from this same top, so the three groups line up row by row.
            int orgTopOffset = topOffset;
            LogValue[] log;
            if (logValues.ContainsKey(258))
            {
                log = null;
                if (logValues.TryGetValue(258, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            if (log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, this.mTimeFont, leftOffset, topOffset, 50, 20, this.mSFAlignmentCenter);
                                DrawTextWithRect(log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, this.mTimeFont, leftOffset + 50, topOffset, 50, 20, this.mSFAlignmentCenter);
                            }
                            else
                            {
                                // Unset records still get empty boxes, so the grid stays complete.
                                g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                // When the address is missing from the dictionary, count empty rows are drawn. A
                // key whose value is null draws nothing for that group.
                for (int i = 0; i < count; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = orgTopOffset;
            if (logValues.ContainsKey(259))
            {
                log = null;
                if (logValues.TryGetValue(259, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            if (log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, this.mTimeFont, leftOffset + 100, topOffset, 50, 20, this.mSFAlignmentCenter);
                                DrawTextWithRect(log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, this.mTimeFont, leftOffset + 150, topOffset, 50, 20, this.mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < count; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = orgTopOffset;
            if (logValues.ContainsKey(246))
            {
                log = null;
                if (logValues.TryGetValue(246, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            if (log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, this.mTimeFont, leftOffset + 200, topOffset, 50, 20, this.mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 200, topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < count; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 200, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
        }

        #region UI, 보고서 출력, 제어문자열
        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI is called before returning, so callers receive a ready-to-use view.
            BaseDetailView detail = new DV_AirCon_DORTALIN_Defrost_Out_V303(controller);
            detail.InitializeUI();
            return detail;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                    Res2Str("temper"), "", Res2Str("humi"), "", Res2Str("current"), "", "", "",
                    3, false, false, false);

            return item;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] valueBuffer = new byte[2];

            // Registers are read as signed 16-bit tenths; for example, -15 shows as "-1.5℃".
            short sValue = CalAddress.mGetConverterAddrToInt16(packet, 258);//눈높이 온도
            item.Value1Current = String.Format("{0:F1}℃", sValue * 0.1);

            sValue = CalAddress.mGetConverterAddrToInt16(packet, 259);//눈높이 습도
            item.Value2Current = String.Format("{0:F1}%", sValue * 0.1);

            // Current is shown only when register 215 equals 1, which GetControllingString labels
            // "electrode". For any other value the third field is hidden.
            sValue = CalAddress.mGetConverterAddrToInt16(packet, 215);//전류단락보호 SSR타입
            if (sValue == 1)
            {
                sValue = CalAddress.mGetConverterAddrToInt16(packet, 246);//유입전류
                item.Value3Current = String.Format("{0}A", sValue);
                item.IsShowValue3 = true;
            }
            else
            {
                item.IsShowValue3 = false;
            }

            // Running and warning are copied from the controller's existing flags, not decoded
            // from this packet. IsConnected is set because a reply has arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates go to the shared BaseFPPProcess with no model-specific handling.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Changes a bit of register 236, the register CheckControllerIsRunning reads. The
            // localized label and the "Run"/"Stop" strings describe the change.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 236, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {

        }
        #endregion
    }
}
