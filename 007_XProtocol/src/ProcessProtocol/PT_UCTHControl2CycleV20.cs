/*
 * Turns one controller type's raw status packets and logged values into UI text, alarm lists,
 * trend statistics, printed pages and Excel report columns. One instance from Instance() is shared
 * by all callers, so per-controller state lives in the Controller passed in, not in this class.
 * TrendDataLogging adds to max, min, sum and count for each item on every poll. SummaryTrendData
 * turns those into rounded figures under addresses 217, 218, 223 and 229 and then clears the
 * buffer. Those four addresses tie the trend item list, the Excel template, the Excel daily sheet
 * and the printed page together, so they must change together.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// UCTH 제어기 2Cycle 프로토콜 처리
    /// </summary>
    public class PT_UCTHControl2CycleV20 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Holds the lazily created shared instance; volatile so a thread that skips the lock still
        /// sees a fully built object once the field is non-null.
        /// </summary>
        private static volatile PT_UCTHControl2CycleV20 _instance = null;
        /// <summary>
        /// Lock object guarding the creation in Instance().
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the outer null test avoids taking the lock on every call. The
        /// inner test stops a second thread that waited on the lock from building another instance.
        /// </summary>
        public static PT_UCTHControl2CycleV20 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot) if (_instance == null) _instance = new PT_UCTHControl2CycleV20();
            }

            return _instance;
        }

        /// <summary>
        /// Builds the log text for a setting written to a register address; controller and address
        /// pick nothing else here. An address not listed in the switch returns an empty string.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string message = string.Empty;

            // For example, address 200 with value 25 and unit "℃" gives "<itemName> <changed text>
            // : 25℃".
            switch(address)
            {
                // These addresses always print the plain number followed by the unit, with no
                // special case for zero.
                case 200:
                case 201:
                case 203:
                case 207:
                case 214:
                case 221:
                case 222:
                case 230:
                case 231:
                case 232:
                    message = string.Format("{0} {1} : {2}{3}", itemName, this.Res2Str("changed"), value, itemUnit);
                    break;
                // Value 0 prints a fixed label instead of a number; any other value prints the
                // number plus unit, so 5 with unit "s" gives "5s".
                case 202:
                    message = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? "사용안함" : value.ToString() + itemUnit);
                    break;
                // The OFF test is an exact double comparison with 1.9, so only a value that
                // converts to exactly 1.9 shows OFF; 1.90001 prints as a number.
                case 206:
                    message = string.Format("{0} 변경 : {1}", itemName, (value == 1.9) ? "OFF" : value.ToString() + itemUnit);
                    break;
                // Two-way choice: 0 selects one resource text and any other value selects the
                // other, with no unit shown.
                case 208:
                    message = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? this.Res2Str("natural") : this.Res2Str("heater"));
                    break;
                case 210:
                    message = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? "OFF" : value.ToString() + itemUnit);
                    break;
                case 211:
                    message = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? "항상ON" : this.Res2Str("interlock2"));
                    break;
                case 212:
                    message = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? "LP" : value.ToString() + itemUnit);
                    break;
                case 213:
                    message = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? "OFF" : value.ToString() + itemUnit);
                    break;
                // Addresses 224 to 228 share one on/off style message: 0 gives the fixed label,
                // anything else the "used" resource text.
                case 224:
                case 225:
                case 226:
                case 227:
                case 228:
                    message = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? "사용안함" : this.Res2Str("used"));
                    break;
                case 233:
                    message = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? "냉방" : this.Res2Str("dehumi"));
                    break;
            }

            return message;
        }

        /// <summary>
        /// Rebuilds items from the alarm bits in bytes 36 and 35 of data and returns how many were
        /// found, or -1 when items is null. Clearing first means each key from 0 to 9 is added at
        /// most once, so Add cannot throw on a duplicate.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            items.Clear();

            // Byte 36 carries the first seven alarms in bits 0x02 to 0x80. For example 0x0A (0x02
            // | 0x08) adds keys 0 and 2.
            ushort address = 36 ;
            if ((data[address] & 0x02) > 0) items.Add(0, "FAN 경보");
            if ((data[address] & 0x04) > 0) items.Add(1, "COMP1 경보");
            if ((data[address] & 0x08) > 0) items.Add(2, "COMP2 경보");
            if ((data[address] & 0x10) > 0) items.Add(3, "LP1 경보");
            if ((data[address] & 0x20) > 0) items.Add(4, "LP2 경보");
            if ((data[address] & 0x40) > 0) items.Add(5, this.Res2Str("alarm_high_temper"));
            if ((data[address] & 0x80) > 0) items.Add(6, "하한경보");
            // Byte 35 carries three sensor alarms in its low bits 0x01, 0x02 and 0x04, keyed 7 to
            // 9.
            address = 35;
            if ((data[address] & 0x01) > 0) items.Add(7, "온/습도센서경보");
            if ((data[address] & 0x02) > 0) items.Add(8, "품온센서경보");
            if ((data[address] & 0x04) > 0) items.Add(9, "토출가스온도센서경보");

            return items.Count();
        }

        /// <summary>
        /// Running state is bit 0x01 of byte 34; the other bits of that byte are ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            if ((data[34] & 0x01) > 0) return true;
            else return false;
        }

        /// <summary>
        /// Any nonzero byte 35 or 36 counts as a warning, including bits CheckWarningData does not
        /// map. So data[36] = 0x01 returns true while CheckWarningData returns 0 items.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            if ((data[35] > 0) || (data[36] > 0)) return true;
            else return false;
        }

        /// <summary>
        /// Adds the latest decoded values to four running max/min/sum/count slots on the
        /// controller; SummaryTrendData later reads and clears them. Values are tenths, so a raw
        /// 253 becomes 25.3.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            double value;

            // Current Temperature
            value = controller.recent_data[17] * 0.1;
            // The first sample of a window seeds max, min and sum, so stale figures from an
            // earlier window are not compared against.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = value;
                controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = value;
                if (value < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum += value;
            }
            controller.loggingDataForStatus[0].count++;

            // Current Humidity
            value = controller.recent_data[18] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = value;
                controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = value;
                if (value < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum += value;
            }
            controller.loggingDataForStatus[1].count++;

            // UCTH Device Item Temperature
            if (controller.recent_data[27] > 0)
            {
                value = controller.recent_data[23] * 0.1;
                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = value;
                    controller.loggingDataForStatus[2].min = value;
                    controller.loggingDataForStatus[2].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = value;
                    if (value < controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = value;
                    controller.loggingDataForStatus[2].sum += value;
                }
                controller.loggingDataForStatus[2].count++;
            }

            // UCTH Device Item Humidity
            if (controller.recent_data[28] > 0)
            {
                value = controller.recent_data[29] * 0.1;
                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = value;
                    controller.loggingDataForStatus[3].min = value;
                    controller.loggingDataForStatus[3].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[3].max) controller.loggingDataForStatus[3].max = value;
                    if (value < controller.loggingDataForStatus[3].min) controller.loggingDataForStatus[3].min = value;
                    controller.loggingDataForStatus[3].sum += value;
                }
                controller.loggingDataForStatus[3].count++;
            }
        }

        /// <summary>
        /// Converts the accumulated slots into one TrendLogItems entry per slot with at least one
        /// sample, each rounded to one decimal. For example, sum 75.6 over count 3 gives avg 25.2.
        /// A slot with count 0 is skipped, so no division by zero occurs.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double max = 0, min = 0, avg = 0;
            Common.TrendLogItems logstruct = new Common.TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // Temperature and humidity also store a set value taken from words 0 and 7 and are
                // flagged true; slots 2 and 3 pass 0 and false.
                logstruct.AddTrendItem(217, max, avg, min, controller.recent_data[0] * 0.1, true);
            }
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                logstruct.AddTrendItem(218, max, avg, min, controller.recent_data[7] * 0.1, true);
            }
            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);
                logstruct.AddTrendItem(223, max, avg, min, 0, false);
            }
            if (controller.loggingDataForStatus[3].count > 0)
            {
                max = controller.loggingDataForStatus[3].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avg = Math.Round(avg, 1);
                logstruct.AddTrendItem(229, max, avg, min, 0, false);
            }

            // Must stay after all four reads above, because it clears the data they are computed
            // from.
            controller.ClearLoggingBuffer();

            // Marks the start of the next logging window.
            controller.first_data_logging_time = DateTime.Now;

            return logstruct;
        }

        /// <summary>
        /// Writes one controller's block to the daily sheet and moves datum on by 6 for the next
        /// controller. Any exception, such as a log array shorter than the record count, returns
        /// false and leaves datum unchanged, because the increment runs only after both calls
        /// succeed.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForUCTHControl169Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUCTHControl169Daily(worksheet, datum, log);
                datum = datum + 6;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the four Excel trend groups, in the same order and with the same addresses as
        /// GetTrendDataItems and GetTrendDataItemAddress. Temperature and humidity each get a
        /// setting series (true) and a measured series (false); the other two have one series each.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            string groupname = controller.Name;
            Common.ExcelDraw.ExcelTrendGroup grpitems;
            Common.ExcelDraw.ExcelTrenditems[] items = new Common.ExcelDraw.ExcelTrenditems[4];
            items[0] = new Common.ExcelDraw.ExcelTrenditems(this.Res2Str("temper"), new Common.ExcelDraw.ExcelTrenditem[] { new Common.ExcelDraw.ExcelTrenditem(this.Res2Str("setting"), 217, true), new Common.ExcelDraw.ExcelTrenditem(this.Res2Str("measure"), 217, false) });
            items[1] = new Common.ExcelDraw.ExcelTrenditems(this.Res2Str("humi"), new Common.ExcelDraw.ExcelTrenditem[] { new Common.ExcelDraw.ExcelTrenditem(this.Res2Str("setting"), 218, true), new Common.ExcelDraw.ExcelTrenditem(this.Res2Str("measure"), 218, false) });
            items[2] = new Common.ExcelDraw.ExcelTrenditems("품온온도", 223) { horizontalWidth = 10 };
            items[3] = new Common.ExcelDraw.ExcelTrenditems("토출가스온도", 229) { horizontalWidth = 13 };
            grpitems = new Common.ExcelDraw.ExcelTrendGroup(groupname, items);

            return grpitems;
        }

        /// <summary>
        /// EPPlus GetAddress takes row first, then column, so the sheet is transposed: datum and
        /// the variable named row are column indexes. Rows 4 to 6 hold headers and rows 7 onward
        /// hold one record each. Each controller spans columns datum to datum+5.
        /// </summary>
        private void ExcelBaseLayoutForUCTHControl169Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int row = datum;
            string address = string.Empty;

            // 컨트롤러명
            int endrow = datum + 5;
            // Row 4, columns datum to datum+5, merged for the controller name.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, endrow);
            ws.Cells[address].Merge = true;
            this.SetExcelText(ws, address, 10f, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            row = row + 1;
            // Row 5, columns datum and datum+1, merged for the temperature header.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Merge = true;
            this.SetExcelText(ws, address, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, this.Res2Str("temper"));

            int col = 5;
            int startrow = row + 1;
            row = startrow;
            row = row + 1;
            // Row 5, columns datum+2 and datum+3, merged for the humidity header.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(col, startrow, 5, row);
            ws.Cells[address].Merge = true;
            this.SetExcelText(ws, address, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, this.Res2Str("humi"));

            row = row + 1;
            // Rows 5 to 6 of column datum+4 are merged, and that column is widened to 13.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            this.SetExcelText(ws, address, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor7, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "토출가스온도");
            ws.Column(row).Width = 13;

            row = row + 1;
            // Rows 5 to 6 of column datum+5 are merged, and that column is widened to 11.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            this.SetExcelText(ws, address, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor12, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "품온온도");
            ws.Column(row).Width = 11;

            // 설정1 제목
            row = datum;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, row);
            this.SetExcelText(ws, address, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, this.Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            // 측정1 제목
            row = row + 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, row);
            this.SetExcelText(ws, address, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, this.Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            // 설정2 제목
            row = row + 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, row);
            this.SetExcelText(ws, address, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, this.Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            // 측정2 제목
            row = row + 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, row);
            this.SetExcelText(ws, address, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, this.Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            // Set a border of all cells 
            row = datum + 5;
            // Thin outline around rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, columns datum to
            // datum+5, which covers every record row.
            this.SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum), OfficeOpenXml.ExcelCellBase.GetAddress(4, row), OfficeOpenXml.ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), OfficeOpenXml.ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row), OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            row = datum + 5;
            // Thin top and bottom on row 5 across the block, separating the group headers from the
            // name row and the sub-header row.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = datum;
            row = row + 3;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = datum + 1;
            // Dotted left edges on columns datum+1 and datum+3 from row 6 down split each setting
            // column from its measure column.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, row, (6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT), row);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            row = row + 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, row, (6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT), row);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            row = datum + 2;
            // Thin left edges on columns datum+2, datum+4 and datum+5 from row 5 down separate the
            // four value groups.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, (6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT), row);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = row + 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, (6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT), row);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = row + 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, (6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT), row);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin; ;

            // Bottom border at each record
            row = datum + 5;
            // Dotted bottom under record rows 7 to COUNT+5; the last record row is left out
            // because the outline already draws its bottom edge.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills record rows 7 onward with logged values, writing only entries whose bSet is true
        /// and leaving other cells blank. Each array must hold at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT items or indexing throws, which ExcelPrintData catches.
        /// </summary>
        private void ExcelPrintDataForUCTHControl169Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int row = 0;
            string address = string.Empty;

            // Here row is the column next to datum: 217 setting goes in column datum and its
            // measured average in datum+1.
            row = datum;
            row = row + 1;
            Common.LogValue[] avalues;
            if (logValues.ContainsKey(217) == true)
            {
                avalues = null;
                if (logValues.TryGetValue(217, out avalues) == true)
                {
                    if (avalues != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (avalues[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum);
                                this.SetExcelText(ws, address, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, avalues[i].guide);

                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, row);
                                this.SetExcelText(ws, address, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, avalues[i].avg);
                            }
                        }
                    }
                }
            }

            // datum is a by-value parameter, so shifting it two columns affects only the writes
            // below and not the caller.
            datum = datum + 2;

            // Humidity fills columns datum+2 and datum+3 of the original block.
            row = datum + 1;
            if (logValues.ContainsKey(218) == true)
            {
                avalues = null;
                if (logValues.TryGetValue(218, out avalues) == true)
                {
                    if (avalues != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (avalues[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum);
                                this.SetExcelText(ws, address, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, avalues[i].guide);

                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, row);
                                this.SetExcelText(ws, address, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, avalues[i].avg);
                            }
                        }
                    }
                }
            }

            // Address 229 goes in column datum+4, matching the header set in that column of the
            // layout.
            row = row + 1;
            if (logValues.ContainsKey(229) == true)
            {
                avalues = null;
                if (logValues.TryGetValue(229, out avalues) == true)
                {
                    if (avalues != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (avalues[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, row);
                                this.SetExcelText(ws, address, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, avalues[i].avg);
                            }
                        }
                    }
                }
            }

            // Address 223 goes in column datum+5, the last column of the block.
            row = row + 1;
            if (logValues.ContainsKey(223) == true)
            {
                avalues = null;
                if (logValues.TryGetValue(223, out avalues) == true)
                {
                    if (avalues != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (avalues[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, row);
                                this.SetExcelText(ws, address, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, avalues[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns -1 for a null list; otherwise replaces its contents with the four trend labels
        /// and returns 4. Position in the list is the index GetTrendDataItemAddress expects.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();

            items.Add(this.Res2Str("temper"));
            items.Add(this.Res2Str("humi"));
            items.Add("품온온도");
            items.Add("토출가스온도");

            return items.Count();
        }

        /// <summary>
        /// Maps a trend list index to its log address; any index outside 0 to 3 returns 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xFFFF;

            if (index == 0) address = 217;
            else if (index == 1) address = 218;
            else if (index == 2) address = 223;
            else if (index == 3) address = 229;

            return address;
        }

        /// <summary>
        /// Returns -1, 0 for polling data, null for GetPollingData and false for CheckRecvData;
        /// callers get these fixed results.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            return false;
        }

        #region >>>> 출력을 위한 메소드 정의 <<<<
        /// <summary>
        /// 300 equals the six 50-unit value columns that PrintLogData draws.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 300;
        }

        /// <summary>
        /// Draws a name row, a group header row, a sub-header row and then the logged values at top
        /// offset 140 for one controller. leftOffset advances by 100 for the two-column groups and
        /// by 50 for the single ones, giving x offsets 0, 100, 200 and 250.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int cellWidth = this.GetPrintPageWidth();
            int cellHeight = 0;
            bool first_row;

            // Print controller name
            cellHeight = 30;
            this.DrawTextWithRect(controller.Name, g, this.mControllerNameFont, leftOffset, topOffset, cellWidth, cellHeight, this.mSFAlignmentCenter);

            // Print items
            topOffset = topOffset + cellHeight;
            // The group header row is 20 high at y 100; temperature and humidity are 100 wide
            // each, the last two groups 50 wide at x 200 and 250.
            cellWidth = 100;
            cellHeight = 20;
            //////// First row
            this.DrawTextWithRect(this.Res2Str("temper"), g, this.mNormalFont, leftOffset, topOffset, cellWidth, cellHeight, this.mSFAlignmentCenter);
            this.DrawTextWithRect(this.Res2Str("humi"), g, this.mNormalFont, leftOffset + cellWidth, topOffset, cellWidth, cellHeight, this.mSFAlignmentCenter);
            cellWidth = 50;
            this.DrawTextWithRect(this.Res2Str("discharge_temper"), g, this.mNormalFont, leftOffset + (cellWidth * 4), topOffset, cellWidth, cellHeight, this.mSFAlignmentCenter);
            this.DrawTextWithRect("품온온도", g, this.mNormalFont, leftOffset + (cellWidth * 5), topOffset, cellWidth, cellHeight, this.mSFAlignmentCenter);
            //////// Second row
            topOffset = topOffset + cellHeight;
            this.DrawTextWithRect(this.Res2Str("setting"), g, this.mTimeFont, leftOffset + (cellWidth * 0), topOffset, cellWidth, cellHeight, this.mSFAlignmentCenter);
            this.DrawTextWithRect(this.Res2Str("measure"), g, this.mTimeFont, leftOffset + (cellWidth * 1), topOffset, cellWidth, cellHeight, this.mSFAlignmentCenter);
            this.DrawTextWithRect(this.Res2Str("setting"), g, this.mTimeFont, leftOffset + (cellWidth * 2), topOffset, cellWidth, cellHeight, this.mSFAlignmentCenter);
            this.DrawTextWithRect(this.Res2Str("measure"), g, this.mTimeFont, leftOffset + (cellWidth * 3), topOffset, cellWidth, cellHeight, this.mSFAlignmentCenter);
            this.DrawTextWithRect(this.Res2Str("measure"), g, this.mTimeFont, leftOffset + (cellWidth * 4), topOffset, cellWidth, cellHeight, this.mSFAlignmentCenter);
            this.DrawTextWithRect(this.Res2Str("measure"), g, this.mTimeFont, leftOffset + (cellWidth * 5), topOffset, cellWidth, cellHeight, this.mSFAlignmentCenter);
            //////// Value row
            topOffset = topOffset + cellHeight;
            int value_topOffset = topOffset;
            first_row = true;
            // first_row is a local passed by value, so the ternary that follows sees exactly the
            // value just set: true steps 100, false steps 50.
            this.PrintLogDataItem(g, 217, logValues, leftOffset, topOffset, first_row, PageNo);
            leftOffset = leftOffset + (first_row == true ? 100 : 50);
            first_row = true;
            this.PrintLogDataItem(g, 218, logValues, leftOffset, topOffset, first_row, PageNo);
            leftOffset = leftOffset + (first_row == true ? 100 : 50);
            // Address 229 is printed before 223 so each lands under its own header at x 200 and x
            // 250.
            first_row = false;
            this.PrintLogDataItem(g, 229, logValues, leftOffset, topOffset, first_row, PageNo);
            leftOffset = leftOffset + (first_row == true ? 100 : 50);
            first_row = false;
            this.PrintLogDataItem(g, 223, logValues, leftOffset, topOffset, first_row, PageNo);

            return;
        }
        #endregion

        public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            // The view is initialised here before it is returned, so callers receive it ready to
            // show.
            XProtocol.DetailView.BaseDetailView view = new XProtocol.DetailView.DV_UCTHControl2CycleV20(controller, controller.Name);
            view.InitializeUI();

            return view;
        }

        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            // Starts the tile with four labelled slots and "-0" placeholders until the first
            // packet arrives through UpdateUIForControllerItem.
            XControls.ControllerItem item = new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, this.Res2Str("temper"), "-0℃", this.Res2Str("humi"), "-0%", "품온온도", "-0℃", "토출가스온도", "-0℃", 4, false, false, false);

            return item;
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Decodes signed 16-bit values stored high byte first in the packet and shows them in
        /// tenths. BitConverter follows host byte order, so on a little-endian host data[0] is the
        /// low byte. For example, bytes 37-38 = 0x00,0xFA give 250 and "25.0℃"; 0xFF,0x9C give -100
        /// and "-10.0℃".
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] data = new byte[2];
            short value;

            data[0] = packet[38];
            data[1] = packet[37];
            value = BitConverter.ToInt16(data, 0);
            item.Value1Current = string.Format("{0:F1}℃", (value * 0.1));
            data[0] = packet[40];
            data[1] = packet[39];
            value = BitConverter.ToInt16(data, 0);
            item.Value2Current = string.Format("{0:F1}%", (value * 0.1));

            // Slot 3 is shown only while byte 58 is nonzero, and its value is read from bytes
            // 49-50.
            if (packet[58] > 0)
            {
                item.IsShowValue3 = true;
                data[0] = packet[50];
                data[1] = packet[49];
                value = BitConverter.ToInt16(data, 0);
                item.Value3Current = string.Format("{0:F1}℃", (value * 0.1));
            }
            else
            {
                item.IsShowValue3 = false;
            }

            // Slot 4 is shown only while byte 60 is nonzero, and its value is read from bytes
            // 61-62.
            if (packet[60] > 0)
            {
                item.IsShowValue4 = true;
                data[0] = packet[62];
                data[1] = packet[61];
                value = BitConverter.ToInt16(data, 0);
                item.Value4Current = string.Format("{0:F1}℃", (value * 0.1));
            }
            else
            {
                item.IsShowValue4 = false;
            }

            // Running and warning come from the controller's stored flags, not from this packet;
            // reaching this method sets the tile as connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Floor plan drawing is delegated entirely to the shared FPP_UCDDC201THC1SV169001
            // instance.
            XProtocol.FPPProcess.FPP_UCDDC201THC1SV169001.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Sends run or stop through the manager's ChangeBit with address 0xD7 (215) and 1,
            // passing bRun along with the "Run" and "Stop" labels.
            XProtocol.XProtocolManager.Instance().ChangeBit(controller, this.Res2Str("run_handling"), 0xD7, 1, bRun, "Run", "Stop");

        }

        public void SetClock(Common.Controller controller)
        {
        }
    }
}
