/*
 * Drives a temperature and humidity controller that is polled with Modbus-style "read holding
 * registers" requests (function code 3) and reports on it. GetPollingData builds two read
 * requests, and CheckRecvData joins the two replies into the controller's buffer. The run, warning
 * and UI methods then read status bytes and the values at 213 and 214. TrendDataLogging adds each
 * sample to min/max/sum/count accumulators on the Controller. SummaryTrendData turns them into one
 * trend record and resets them, so it must follow a run of logging calls. The Excel and print
 * methods lay out temperature and humidity side by side, each with setting and measured columns
 * keyed by 213 and 214, and keep all per-controller state on the Controller.
 */
using DynamicDataDisplay.Common.Auxiliary;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common;
using System.Windows.Controls;
using Util;
using XControls;
using System.Windows;
using System.Windows.Media;
using XProtocol.DetailView;
using XProtocol.FPPProcess;
using XProtocol.FPContainer;

namespace XProtocol.ProcessProtocol
{
    public class PT_OBRORIO_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Lazily created shared instance; volatile so the unlocked first null check in Instance
        /// never sees a half-built object.
        /// </summary>
        private static volatile PT_OBRORIO_V100 _instance = null;
        private static object syncRoot = new Object();
        /// <summary>
        /// Double-checked locking: the outer check avoids taking the lock once the instance exists,
        /// and the inner check stops two threads that both saw null from each creating one.
        /// </summary>
        public static PT_OBRORIO_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_OBRORIO_V100();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the log line for a setting change at a register address; an address not listed in
        /// any case leaves the result as the empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string logString = string.Empty;
            switch (address)
            {
                case 252:
                case 253:
                case 254:
                case 255:
                case 256:
                case 257:
                case 379:
                    {
                        // For these addresses a value of 0 means the setting is off, so "unused"
                        // is logged instead of a number, e.g. 0 gives "name changed : unused" and
                        // 5 with unit "℃" gives "name changed : 5℃".
                        if (value == 0)
                            logString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            logString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 258:
                case 259:
                    {
                        // Here the off marker is -20.1 rather than 0, so 0 is logged as a real
                        // value; the exact double compare only matches when the caller passes that
                        // same literal.
                        if (value == -20.1)
                            logString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            logString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);

                    }
                    break;
                case 260:
                case 261:
                    {
                        // Same pattern with -0.1 as the off marker.
                        if (value == -0.1)
                            logString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            logString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // These addresses have no off marker and always log the value followed by its
                // unit.
                case 263:
                case 264:
                case 265:
                case 266:
                case 267:
                case 268:
                case 298:
                case 299:
                case 300:
                case 301:
                case 302:
                case 303:
                case 304:
                case 316:
                case 317:
                case 333:
                case 334:
                case 335:
                case 336:
                case 349:
                case 350:
                case 351:
                case 352:
                case 353:
                case 354:
                case 355:
                case 356:
                case 358:
                case 359:
                case 360:
                case 361:
                case 362:
                case 363:
                case 364:
                case 365:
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
                case 394:
                case 395:
                    {
                        logString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 296:
                    {
                        // A contact-type setting: 0 is logged as N.O and any other value as N.C,
                        // and no unit is added.
                        if (value == 0)
                            logString = string.Format("{0}  {1} : N.O", itemName, Res2Str("changed"));
                        else
                            logString = string.Format("{0}  {1} : N.C", itemName, Res2Str("changed"));
                    }
                    break;
                case 366:
                    {
                        // An on/off setting logged as "unused" for 0 and "used" for any other
                        // value.
                        if (value == 0)
                            logString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            logString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    }
                    break;
            }

            return logString;
        }

        /// <summary>
        /// Fills items with one entry per set alarm bit, keyed 0 to 10, and returns how many were
        /// found; a null dictionary returns -1 and leaves nothing changed.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            // Cleared first so alarms from an earlier call do not stay in the caller's dictionary.
            items.Clear();

            // Bits 0 to 7 of byte 102 map to keys 0 to 7 in order; e.g. byte 102 = 0x05 adds keys
            // 0 (Main) and 2 (heating) and the method returns 2.
            if ((data[102] & 0x01) > 0) items.Add(0, "Main 이상");
            if ((data[102] & 0x02) > 0) items.Add(1, "냉방 이상");
            if ((data[102] & 0x04) > 0) items.Add(2, "난방 이상");
            if ((data[102] & 0x08) > 0) items.Add(3, "가습 이상");
            if ((data[102] & 0x10) > 0) items.Add(4, "제습 이상");

            if ((data[102] & 0x20) > 0) items.Add(5, "온도센서 이상");
            if ((data[102] & 0x40) > 0) items.Add(6, "습도 센서 이상");
            if ((data[102] & 0x80) > 0) items.Add(7, "고온 이상");

            // Byte 101 supplies keys 8 to 10; the high-humidity test uses mask 0x44, so either of
            // those two bits adds key 10.
            if ((data[101] & 0x01) > 0) items.Add(8, "저온 이상");
            if ((data[101] & 0x02) > 0) items.Add(9, "저습 이상");
            if ((data[101] & 0x44) > 0) items.Add(10, "고습 이상");

            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Only bit 0 of byte 100 marks the unit as running; other bits in that byte are
            // ignored.
            if ((data[100] & 0x01) > 0) return true;
            else return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any nonzero bit in either alarm byte counts as a warning, including bits that
            // CheckWarningData does not map to a key.
            if (data[101] > 0 || data[102] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Adds one sample to the two running accumulators: slot 0 takes temperature from
        /// recent_data[13] and slot 1 takes humidity from recent_data[14], both scaled by 0.1 (raw
        /// 235 becomes 23.5).
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double temp = controller.recent_data[13] * 0.1;
            // On the first sample after a reset, max, min and sum all start from that value, so no
            // earlier leftovers or a zero minimum affect the result.
            if (controller.loggingDataForStatus[0].count==0)
            {
                controller.loggingDataForStatus[0].max = temp;
                controller.loggingDataForStatus[0].min = temp;
                controller.loggingDataForStatus[0].sum = temp;
            }
            else
            {
                if(temp > controller.loggingDataForStatus[0].max)
                {
                    controller.loggingDataForStatus[0].max = temp;
                }
                if(temp<controller.loggingDataForStatus[0].min)
                {
                    controller.loggingDataForStatus[0].min = temp;
                }
                controller.loggingDataForStatus[0].sum += temp;
            }
            // count is raised in both branches, and SummaryTrendData divides sum by it to get the
            // average.
            controller.loggingDataForStatus[0].count++;

            temp = controller.recent_data[14] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = temp;
                controller.loggingDataForStatus[1].min = temp;
                controller.loggingDataForStatus[1].sum = temp;
            }
            else
            {
                if (temp > controller.loggingDataForStatus[1].max)
                {
                    controller.loggingDataForStatus[1].max = temp;
                }
                if (temp < controller.loggingDataForStatus[1].min)
                {
                    controller.loggingDataForStatus[1].min = temp;
                }
                controller.loggingDataForStatus[1].sum += temp;
            }
            controller.loggingDataForStatus[1].count++;
        }

        /// <summary>
        /// Turns the accumulated samples into a TrendLogItems and resets the accumulators; a slot
        /// with no samples adds no trend item, which also keeps the average from dividing by zero.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;
            TrendLogItems logItems = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);

                // Average is sum over count rounded to one decimal, e.g. samples 23.4, 23.5 and
                // 23.6 give 70.5 / 3 = 23.5.
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                // Stored under key 213; the fifth value comes from recent_data[63] scaled by 0.1,
                // while max, avg and min come from the accumulators.
                logItems.AddTrendItem(213, max, avg, min, controller.recent_data[63] * 0.1, true);
            }
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);

                avg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);

                // Humidity goes under key 214, and its fifth value comes from recent_data[64].
                logItems.AddTrendItem(214, max, avg, min, controller.recent_data[64] * 0.1, true);
            }

            // Clearing the buffer and restarting the period time makes the next summary cover only
            // samples logged after this call.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return logItems;
        }

        /// <summary>
        /// Writes one controller's block to the sheet and moves the shared position on by 12 so the
        /// next controller's block does not overlap; any exception returns false, and datum is then
        /// left unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {

                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);
                datum += 12;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the export columns: a temperature group and a humidity group, each with a
        /// setting column (flag true) and a measured column (flag false), keyed by the same 213 and
        /// 214 that SummaryTrendData uses.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string controllerName = controller.Name;
            Common.ExcelDraw.ExcelTrendGroup templateGroup;
            Common.ExcelDraw.ExcelTrenditems[] items;
            items = new Common.ExcelDraw.ExcelTrenditems[2];

            items[0] = new Common.ExcelDraw.ExcelTrenditems(base.Res2Str("temper"), new Common.ExcelDraw.ExcelTrenditem[2]
            {
                new Common.ExcelDraw.ExcelTrenditem(base.Res2Str("setting"),213, true),
                new Common.ExcelDraw.ExcelTrenditem(base.Res2Str("measure"),213, false)
            });

            items[1] = new Common.ExcelDraw.ExcelTrenditems(base.Res2Str("humi"), new Common.ExcelDraw.ExcelTrenditem[2]
            {
                new Common.ExcelDraw.ExcelTrenditem(base.Res2Str("setting"),214, true),
                new Common.ExcelDraw.ExcelTrenditem(base.Res2Str("measure"),214, false)
            });


            templateGroup = new Common.ExcelDraw.ExcelTrendGroup(controllerName, items);

            return templateGroup;
        }

        #region EXCEL

        /// <summary>
        /// EPPlus GetAddress takes the row first and then the column, so datum here is the block's
        /// first column and rowNo mostly holds column numbers. The layout has the name in row 4,
        /// group titles in row 5, setting/measured titles in row 6 and data from row 7.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int rowNo;
            string address = string.Empty;

            // Row 4, columns datum to datum+4 merged for the controller name.
            rowNo = datum + 4;
            address = ExcelCellBase.GetAddress(4, datum, 4, rowNo);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            rowNo = datum;
            rowNo++;
            // Row 5, columns datum to datum+1 merged for the temperature title.
            address = ExcelCellBase.GetAddress(5, datum, 5, rowNo);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            int columnNo = 5;
            rowNo++;
            // The inline assignment makes the span columns datum+2 to datum+3 on row 5 for the
            // humidity title.
            address = ExcelCellBase.GetAddress(columnNo, rowNo, 5, (rowNo = rowNo + 1));
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            rowNo = datum;
            // Row 6 gets setting, measured, setting and measured in columns datum to datum+3, each
            // 6.63 wide, lining up under the two group titles.
            address = ExcelCellBase.GetAddress(6, rowNo);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(rowNo).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, (rowNo = rowNo + 1));
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(rowNo).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, (rowNo = rowNo + 1));
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(rowNo).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, (rowNo = rowNo + 1));
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(rowNo).Width = 6.63;

            // The outer border runs from row 4 down to row 6 plus the record count, so it encloses
            // every data row ExcelPrintData can write.
            rowNo = datum + 4;
            //Whole Border
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, rowNo), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, rowNo), ExcelBorderStyle.Thin);
            rowNo = datum + 3;
            address = ExcelCellBase.GetAddress(5, datum, 5, rowNo);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            rowNo = datum;
            rowNo = rowNo + 2 + 1;
            address = ExcelCellBase.GetAddress(6, datum, 6, rowNo);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            rowNo = datum + 1;
            address = ExcelCellBase.GetAddress(6, rowNo, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, rowNo);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            rowNo = datum + 2;
            address = ExcelCellBase.GetAddress(5, rowNo, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, (rowNo = rowNo + 1));
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            rowNo = datum + 3;
            // Dotted lines are drawn across columns datum to datum+3, one row at a time, from row
            // 3 to one row short of the record count.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 3, datum, i + 3, rowNo);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the data rows under the headers: row i+7 holds record i, with the setting
        /// ("guide") in the left column of each pair and the measured average in the right. A
        /// missing key or a null array skips that group.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int rowNo = 0;
            string address = string.Empty;

            rowNo = datum;
            rowNo++;
            if (logValues.ContainsKey(213))
            {
                LogValue[] item = null;
                if (logValues.TryGetValue(213, out item))
                {
                    if (item != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            // Only records marked bSet are written, so empty periods leave blank
                            // cells instead of zeros.
                            if (item[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item[i].guide);
                                address = ExcelCellBase.GetAddress(i + 7, rowNo);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item[i].avg);
                            }
                        }
                    }
                }
            }

            // Humidity uses the next column pair, datum+2 and datum+3, matching its header.
            datum += 2;
            rowNo = datum;
            rowNo++;
            if (logValues.ContainsKey(214))
            {
                LogValue[] item = null;
                if (logValues.TryGetValue(214, out item))
                {
                    if (item != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (item[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item[i].guide);
                                address = ExcelCellBase.GetAddress(i + 7, rowNo);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item[i].avg);

                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns 2 with temperature then humidity; that order must match the indexes
        /// GetTrendDataItemAddress maps to 213 and 214. A null list returns -1.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;
            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));

            return items.Count();
        }

        /// <summary>
        /// Any index other than 0 or 1 returns 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort Address = 0xFFFF;
            if (index == 0)
                Address = 213;
            else if (index == 1)
                Address = 214;
            return Address;
        }

        /// <summary>
        /// Must match the number of indexes GetPollingData answers (0 and 1).
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte read request: unit id, function 3, start address, register count and a
        /// CRC16 over the first 6 bytes. On a little-endian host, taking tmp[1] then tmp[0] stores
        /// each field high byte first.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort addr;
            byte[] tmp = null;

            if (index == 0)
            {
                byte[] pollingData = new byte[8];
                pollingData[0] = id;
                pollingData[1] = 3;

                //start
                addr = 200;
                tmp = BitConverter.GetBytes(addr);
                pollingData[2] = tmp[1];
                pollingData[3] = tmp[0];

                //count
                addr = 100;
                tmp = BitConverter.GetBytes(addr);
                pollingData[4] = tmp[1];
                pollingData[5] = tmp[0];

                addr = CRC.GetCRC16(pollingData, 6);
                tmp = BitConverter.GetBytes(addr);
                pollingData[6] = tmp[1];
                pollingData[7] = tmp[0];

                return pollingData;
            }
            else if (index == 1)
            {
                byte[] pollingData = new byte[8];
                pollingData[0] = id;
                pollingData[1] = 3;

                //start
                addr = 300;
                tmp = BitConverter.GetBytes(addr);
                pollingData[2] = tmp[1];
                pollingData[3] = tmp[0];

                //count
                addr = 97;
                tmp = BitConverter.GetBytes(addr);
                pollingData[4] = tmp[1];
                pollingData[5] = tmp[0];

                addr = CRC.GetCRC16(pollingData, 6);
                tmp = BitConverter.GetBytes(addr);
                pollingData[6] = tmp[1];
                pollingData[7] = tmp[0];

                return pollingData;
            }
            else
                return null;
        }

        /// <summary>
        /// Joins the two replies in order and returns true only when the second one completes the
        /// buffer. A wrong length at either step clears the buffer and returns false, so the next
        /// first-frame reply starts over.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // 205 bytes is 3 header bytes + 100 registers × 2 + 2 CRC bytes, the size of the
                // reply to the first request; its trailing 2 bytes are not buffered.
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // 199 bytes is 3 + 97 × 2 + 2, the reply to the second request; its 3-byte header
                // is skipped so its register data follows the first frame's.
                if (length == 199)
                {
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
            // Four printed columns of 50 each: setting and measured for temperature and for
            // humidity.
            return (4 * 50);
        }

        /// <summary>
        /// Draws the header rows (name 30 high, group titles 20, subtitles 20) and then each item's
        /// values under them, with humidity starting 100 to the right of temperature.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int width = 0;
            int topOffset = 70;

            //장비명
            width = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, this.mControllerNameFont, leftOffset, topOffset, width, 30, this.mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(Res2Str("temper"), g, this.mNormalFont, leftOffset, topOffset, 100, 20, this.mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, this.mNormalFont, leftOffset + 100, topOffset, 100, 20, this.mSFAlignmentCenter);
            topOffset += 20;

            DrawTextWithRect(Res2Str("setting"), g, this.mTimeFont, leftOffset, topOffset, 50, 20, this.mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, this.mTimeFont, leftOffset+50, topOffset, 50, 20, this.mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, this.mTimeFont, leftOffset + 100, topOffset, 50, 20, this.mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, this.mTimeFont, leftOffset + 150, topOffset, 50, 20, this.mSFAlignmentCenter);
            topOffset += 20;


            int newtopOffset = topOffset;

            PrintLogDataItem(g, 213, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, 214, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 100;
        }

        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // The view is built and InitializeUI is called before it is handed back.
            XProtocol.DetailView.BaseDetailView dv = new DV_ET_OBRORIO_V100(controller, controller.Name);
            dv.InitializeUI();
            return dv;
        }

        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // Tiles start with temperature and humidity labels and "-0℃" and "-0%" as placeholders
            // until the first reply replaces them.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, "온도", "-0℃", "습도", "-0%", "", "", "", "", 2, false, false, false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            // Values are read as signed 16-bit and scaled by 0.1, so below-zero readings show
            // properly, e.g. raw -15 shows as "-1.5℃" and 456 as "45.6%".
            short val = CalAddress.mGetConverterAddrToInt16(packet, 213);
            item.Value1Current = string.Format("{0:F1}℃", val * 0.1);
            val = CalAddress.mGetConverterAddrToInt16(packet, 214);
            item.Value2Current = string.Format("{0:F1}%", val * 0.1);
            // Run and warning state are copied from the Controller rather than recomputed from
            // this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // The floor-plan update is forwarded to another protocol's shared panel updater.
            FPP_HVDDC478V127001.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // XProtocolManager.ChangeBit is called with address 0xF8, the value 1 and the bRun
            // flag, with "Run" and "Stop" as its labels.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0xF8, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
    }
}
