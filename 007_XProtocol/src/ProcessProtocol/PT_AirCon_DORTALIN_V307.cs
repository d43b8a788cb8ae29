/*
 * Handles one air-conditioner controller protocol. It turns setting writes into readable change
 * messages, decodes running and alarm bits from the converter's byte buffer, and collects
 * temperature and humidity statistics between trend summaries. It also lays out the Excel daily
 * block and the printed log page, and builds the UI objects for the controller. Register numbers
 * such as 243–245 and 265–266 are mapped to byte offsets by
 * Util.CalAddress.mGetConverterAddressPos. TrendDataLogging fills controller.loggingDataForStatus
 * slots 0 and 1, and SummaryTrendData reads and then clears them. The shared instance comes from
 * Instance().
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// A single shared instance serves every controller of this type; all per-controller state
    /// lives on the Common.Controller passed to each method, not on this object.
    /// </summary>
    class PT_AirCon_DORTALIN_V307 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Instance() reads this field outside the lock on its fast path, and volatile makes a
        /// write from one thread visible to threads that check it without locking.
        /// </summary>
        private static volatile PT_AirCon_DORTALIN_V307 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Returns the one shared object, creating it on the first call; later calls return the
        /// same reference without taking the lock.
        /// </summary>
        public static PT_AirCon_DORTALIN_V307 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Two threads can both pass the outer null check; this second check inside the
                    // lock stops the later one from building another instance once the first has
                    // released the lock.
                    if (_instance == null)
                        _instance = new PT_AirCon_DORTALIN_V307();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the log line for a write of value to register address, usually "itemName
        /// &lt;changed&gt; : text". For example, address 209 with value 1 gives "itemName
        /// &lt;changed&gt; : 380V". Any address not listed in the switch returns the empty string
        /// from pString's initial value.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string pString = string.Empty;

            switch(address)
            {
                case 200:
                case 201:
                case 202:
                case 203:
                case 206:
                case 207:
                case 208:
                case 210:
                case 211:
                case 234:
                    // The number is printed with the unit appended directly, so value 23.5 with
                    // unit "℃" yields "... : 23.5℃".
                    pString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 204:
                case 212:
                case 213:
                case 214:
                case 236:
                    // For these registers zero is shown as the localized "unused" text instead of
                    // a number; any other value is printed with its unit.
                    if (value == 0)
                        pString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        pString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 209:
                    // Values 0, 1 and 2 select a voltage label. Any other value returns only the
                    // localized "unused" text, without the item name or the "changed" word.
                    if (value == 0)
                        pString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "220V");
                    else if (value == 1)
                        pString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "380V");
                    else if (value == 2)
                        pString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "440V");
                    else
                        pString = Res2Str("unused");
                    break;
                case 215:
                    // Only 1 and 2 are named here; 0 and every other value fall through to the
                    // literal "unknown".
                    if(value == 1)
                        pString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("electrode"));
                    else if(value == 2)
                        pString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heat_type"));
                    else
                        pString = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                case 216:
                case 217:
                case 219:
                    // Values 0–3 map to unused, step1, step2 and proportion; anything else prints
                    // "unknown".
                    if(value == 0)
                        pString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if(value == 1)
                        pString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step1"));
                    else if(value == 2)
                        pString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step2"));
                    else if(value == 3)
                        pString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    else
                        pString = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                case 218:
                    // Like the case above but with five steps, so proportion moves to value 6; 7
                    // and above print "unknown".
                    if (value == 0)
                        pString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        pString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step1"));
                    else if (value == 2)
                        pString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step2"));
                    else if (value == 3)
                        pString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step3"));
                    else if (value == 4)
                        pString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step4"));
                    else if (value == 5)
                        pString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step5"));
                    else if (value == 6)
                        pString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    else
                        pString = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                // Plain number-plus-unit format, the same as the first group of cases.
                case 220:
                case 221:
                case 222:
                case 223:
                    pString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 235:
                case 238:
                    // 0 and 1 print the literal "N.O." and "N.C.", which are not passed through
                    // Res2Str; other values print "unknown".
                    if (value == 0)
                        pString = string.Format("{0} {1} : N.O.", itemName, Res2Str("changed"));
                    else if (value == 1)
                        pString = string.Format("{0} {1} : N.C.", itemName, Res2Str("changed"));
                    else
                        pString = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                case 237:
                    // 0 and 1 map to the localized unused and used labels.
                    if (value == 0)
                        pString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        pString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    else
                        pString = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
            }

            // Empty when no case matched, as noted at the switch.
            return pString;
        }

        /// <summary>
        /// Rebuilds items from the alarm bits of registers 244 and 245 and returns how many alarms
        /// are set, or -1 when items is null. Each dictionary key is a fixed alarm index and is
        /// added at most once, because the dictionary is cleared first. No bit maps to key 7. For
        /// example, if byte offset+1 of register 244 holds 0x05 and register 245 is all zero, keys
        /// 0 and 2 are added and 2 is returned. data must be long enough to cover register 245's
        /// bytes.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            // nAddrPos is the byte offset of the register inside data; most alarms are taken from
            // the byte at nAddrPos + 1.
            int nAddrPos = 0;
            // address 244
            nAddrPos = Util.CalAddress.mGetConverterAddressPos(244);

            if ((data[nAddrPos + 1] & 0x001) > 0)
                items.Add(0, Res2Str("air_blower_alarm"));
            if ((data[nAddrPos + 1] & 0x002) > 0)
                items.Add(1, Res2Str("comp1_alarm"));
            if ((data[nAddrPos + 1] & 0x004) > 0)
                items.Add(2, Res2Str("comp2_alarm"));
            if ((data[nAddrPos + 1] & 0x008) > 0)
                items.Add(3, Res2Str("temper_sensor_alarm"));
            if ((data[nAddrPos + 1] & 0x010) > 0)
                items.Add(4, Res2Str("humi_sensor_alarm"));
            if ((data[nAddrPos + 1] & 0x020) > 0)
                items.Add(5, Res2Str("humidifier_alarm"));
            if ((data[nAddrPos + 1] & 0x040) > 0)
                items.Add(6, Res2Str("wl"));
            // This is the one alarm read from the first byte (nAddrPos) of register 244 rather
            // than the second.
            if((data[nAddrPos] & 0x002) > 0)
                items.Add(8, Res2Str("alarm_high_temper"));

            // address 245
            nAddrPos = Util.CalAddress.mGetConverterAddressPos(245);

            // Register 245's alarms continue the key sequence at 9, so keys from the two registers
            // never collide.
            if ((data[nAddrPos + 1] & 0x001) > 0)
                items.Add(9, Res2Str("heater_alarm"));
            if ((data[nAddrPos + 1] & 0x002) > 0)
                items.Add(10, Res2Str("current_sensor_alarm"));
            if ((data[nAddrPos + 1] & 0x004) > 0)
                items.Add(11, Res2Str("drain_check_3"));
            if ((data[nAddrPos + 1] & 0x008) > 0)
                items.Add(12, Res2Str("humidifier_overcurrent"));
            if ((data[nAddrPos + 1] & 0x010) > 0)
                items.Add(13, Res2Str("water_supply_alarm"));
            if ((data[nAddrPos + 1] & 0x020) > 0)
                items.Add(14, Res2Str("water_level_meter_check"));
            if ((data[nAddrPos + 1] & 0x040) > 0)
                items.Add(15, Res2Str("water_shortage"));
            if ((data[nAddrPos + 1] & 0x080) > 0)
                items.Add(16, Res2Str("water_flow_alarm"));


            // Returns 0 when no known bit is set.
            return items.Count();
        }

        /// <summary>
        /// The controller counts as running when bit 0x01 of the second byte of register 243 is
        /// set. RunControl writes the run state through register 243 as well.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            int pos = Util.CalAddress.mGetConverterAddressPos(243);
            // The running flag lives in the byte after the register's base offset, the same byte
            // layout CheckWarningData uses for most alarms.
            int nAddrPos = pos+1;

            if ((data[nAddrPos] & 0x001) > 0)
                return true;
            
            return false;
        }

        /// <summary>
        /// Returns true if any of the four bytes starting at register 244's offset is non-zero.
        /// With two bytes per register, as CheckWarningData reads them, these four bytes span
        /// registers 244 and 245.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            int pos = Util.CalAddress.mGetConverterAddressPos(244);
            // Whole bytes are tested, so any set bit counts, including bits that CheckWarningData
            // does not turn into a named alarm.
            if (data[pos] > 0 || data[pos+1] > 0 || data[pos+2] > 0 || data[pos+3] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds one sample per call to the two statistic slots: slot 0 takes recent_data[65] and
        /// slot 1 takes recent_data[66], each scaled by 0.1. A raw 235 becomes 23.5.
        /// SummaryTrendData later reads these slots and resets them.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            double value = controller.recent_data[65] * 0.1;
            // A count of zero means the slot was cleared since the last summary, so the first
            // sample seeds max, min and sum. Comparing it against leftover values would skew the
            // result.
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
            // count grows on every call, whether or not a new extreme was set, so SummaryTrendData
            // can divide sum by it.
            controller.loggingDataForStatus[0].count++;

            value = controller.recent_data[66] * 0.1;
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
        /// Turns the accumulated slots into trend items for registers 265 and 266, with max, min
        /// and average rounded to one decimal. Example: three samples summing to 70.5 give an
        /// average of 23.5. A slot with count 0 is skipped, so no division by zero happens.
        /// Afterwards the buffer is cleared and the logging start time is reset, which starts a new
        /// interval.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double vMax = 0.0, vMin = 0.0, vAvg = 0.0;
            Common.TrendLogItems trendItems = new Common.TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                vMax = controller.loggingDataForStatus[0].max;
                vMax = Math.Round(vMax, 1);
                vMin = controller.loggingDataForStatus[0].min;
                vMin = Math.Round(vMin, 1);
                vAvg = (double)(controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count);
                vAvg = Math.Round(vAvg, 1);
                // Arguments are passed as max, average, min, then recent_data[0] scaled by 0.1;
                // the trend item for 266 below uses recent_data[1] in the same position.
                trendItems.AddTrendItem(265, vMax, vAvg, vMin, controller.recent_data[0] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                vMax = controller.loggingDataForStatus[1].max;
                vMax = Math.Round(vMax, 1);
                vMin = controller.loggingDataForStatus[1].min;
                vMin = Math.Round(vMin, 1);
                vAvg = (double)(controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count);
                vAvg = Math.Round(vAvg, 1);
                trendItems.AddTrendItem(266, vMax, vAvg, vMin, controller.recent_data[1] * 0.1, true);
            }

            // The clear and the time reset run even when neither slot had samples, so each call
            // always starts a fresh interval.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendItems;
        }

        /// <summary>
        /// Writes this controller's daily block starting at column datum. The layout is drawn first
        /// and the values second, because the value writer only fills cells inside that layout.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                // Each controller's block takes four columns, so the next block starts 4 further
                // on.
                datum += 4;
            }
            catch
            {
                // Any exception from either step returns false, and datum is then left unchanged
                // because the increment is skipped.
                return false;
            }

            return true;
        }


        // Excel Template
        // trend 묶음을 설정 후 add
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            //Define Template
            string controllerName = controller.Name;

            // Two trend groups, temperature on register 265 and humidity on register 266, each
            // with a setting series (flag true) and a measured series (flag false).
            Common.ExcelDraw.ExcelTrenditems[] titems = new Common.ExcelDraw.ExcelTrenditems[2];

            titems[0] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"), new Common.ExcelDraw.ExcelTrenditem[] { new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 265, true), new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 265, false) });
            titems[1] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("humi"), new Common.ExcelDraw.ExcelTrenditem[] { new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 266, true), new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 266, false) });

            Common.ExcelDraw.ExcelTrendGroup tGroup = new Common.ExcelDraw.ExcelTrendGroup(controllerName, titems);

            return tGroup;
        }



        /// <summary>
        /// Draws the empty frame of one controller's block. EPPlus GetAddress takes row first and
        /// column second, so datum and the variable nRow hold column numbers here. Row 4 holds the
        /// name, row 5 the two group titles, row 6 the setting/measure headers, and rows 7 to 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT the records.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int nRow;
            string addrStr = string.Empty;

            nRow = datum + 3;
            // Row 4, columns datum to datum+3, merged for the controller name.
            addrStr = ExcelCellBase.GetAddress(4, datum, 4, nRow);
            ws.Cells[addrStr].Merge = true;
            SetExcelText(ws, addrStr, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            nRow = datum;
            nRow++;
            // Columns datum and datum+1 of row 5 form the temperature group title.
            addrStr = ExcelCellBase.GetAddress(5, datum, 5, nRow);
            ws.Cells[addrStr].Merge = true;
            SetExcelText(ws, addrStr, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            nRow = datum + 1;
            // C# evaluates arguments left to right, so with nRow = datum+1 this becomes (5,
            // datum+2, 5, datum+3), the humidity title over the last two columns.
            addrStr = ExcelCellBase.GetAddress(5, ++nRow, 5, ++nRow);
            ws.Cells[addrStr].Merge = true;
            SetExcelText(ws, addrStr, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            nRow = datum;
            // Row 6 headers alternate setting and measure across the four columns, and each of
            // those columns is set to width 6.63.
            addrStr = ExcelCellBase.GetAddress(6, nRow);
            SetExcelText(ws, addrStr, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(nRow).Width = 6.63;

            addrStr = ExcelCellBase.GetAddress(6, ++nRow);
            SetExcelText(ws, addrStr, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(nRow).Width = 6.63;

            addrStr = ExcelCellBase.GetAddress(6, ++nRow);
            SetExcelText(ws, addrStr, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(nRow).Width = 6.63;

            addrStr = ExcelCellBase.GetAddress(6, ++nRow);
            SetExcelText(ws, addrStr, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(nRow).Width = 6.63;

            nRow = datum + 3;

            // Passes the four corner cells of the block, rows 4 to 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT and columns datum to datum+3, for a thin outer
            // border.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, nRow), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nRow), ExcelBorderStyle.Thin);

            nRow = datum + 3;
            addrStr = ExcelCellBase.GetAddress(5, datum, 5, nRow);
            ws.Cells[addrStr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addrStr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            nRow = datum;
            nRow += 3;
            addrStr = ExcelCellBase.GetAddress(6, datum, 6, nRow);
            ws.Cells[addrStr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            nRow = datum + 1;
            // A dotted left edge on column datum+1 separates setting from measure under the
            // temperature title.
            addrStr = ExcelCellBase.GetAddress(6, nRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nRow);
            ws.Cells[addrStr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            nRow += 2;
            // nRow is now datum+3, giving the same dotted split between setting and measure under
            // humidity.
            addrStr = ExcelCellBase.GetAddress(6, nRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nRow);
            ws.Cells[addrStr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            nRow = datum + 2;
            // A thin left edge on column datum+2, from the title row down, divides the temperature
            // and humidity groups.
            addrStr = ExcelCellBase.GetAddress(5, nRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nRow);
            ws.Cells[addrStr].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            nRow = datum + 3;
            // Dotted bottoms go under rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT. The last
            // record row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, is left to the outer border drawn
            // above.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                addrStr = ExcelCellBase.GetAddress(i + 7, datum, i + 7, nRow);
                ws.Cells[addrStr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the record rows: record i goes to row 7+i, with the guide value in the setting
        /// column and avg in the measure column. Records whose bSet is false stay blank. Each
        /// LogValue array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries, or indexing
        /// throws, and ExcelPrintData reports that as false.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int nRow;
            string addrStr = string.Empty;

            nRow = datum;
            ++nRow;

            if (logValues.ContainsKey(265))
            {
                Common.LogValue[] pLogValue = null;
                if (logValues.TryGetValue(265, out pLogValue))
                {
                    if (pLogValue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (pLogValue[i].bSet)
                            {
                                // Temperature (265) uses columns datum and nRow = datum+1.
                                addrStr = ExcelCellBase.GetAddress(7 + i, datum);
                                SetExcelText(ws, addrStr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, pLogValue[i].guide);
                                addrStr = ExcelCellBase.GetAddress(7 + i, nRow);
                                SetExcelText(ws, addrStr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, pLogValue[i].avg);
                            }
                        }
                    }
                }
            }

            // datum is a by-value copy, so moving it by 2 shifts to the humidity columns without
            // touching the caller's position.
            datum += 2;
            nRow = datum + 1;

            if (logValues.ContainsKey(266))
            {
                Common.LogValue[] pLogValue = null;
                if (logValues.TryGetValue(266, out pLogValue))
                {
                    if (pLogValue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (pLogValue[i].bSet)
                            {
                                addrStr = ExcelCellBase.GetAddress(7 + i, datum);
                                SetExcelText(ws, addrStr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, pLogValue[i].guide);
                                addrStr = ExcelCellBase.GetAddress(7 + i, nRow);
                                SetExcelText(ws, addrStr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, pLogValue[i].avg);
                            }
                        }
                    }
                }
            }      
        }

        // 출력 대상이 되는 데이터를 정의한다.
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            // Returns -1 when items is null; otherwise it returns 2, with the names in the same
            // order as the indices GetTrendDataItemAddress accepts.
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // Index 0 maps to 265 and index 1 to 266; any other index returns 0xFFFF.
            ushort address = 0xFFFF;

            if (index == 0) address = 265;
            if (index == 1) address = 266;

            return address;
        }


        // Convertor가 사용하지 않고 Controller에게만 보내는 명령, Vaildation 과 같이 주기적으로 보내야 할 명령이 있을 때 리턴값이 2 이상이면 그 개수만큼 Controller에게 명령을 전달한다
        public int GetPollingDataCount()
        {
            // -1 is below the threshold of 2, so no extra polling commands are sent for this
            // controller.
            return -1;
        }

        // Controller에게만 보내는 명령이 있을 때 지정한 RS485 ID에 해당하는 Vaildation 명령을 리턴
        public byte[] GetPollingData(byte id, int index)
        {
            // Returns null for every id and index, matching the count above that asks for no
            // commands.
            return null;
        }

        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            // Returns false for every packet, whatever its content or length.
            return false;
        }

        #region Implementation of Log Print Function
        public int GetPrintPageWidth()
        {
            // 200 is the total width of the four 50-wide columns that PrintLogData draws.
            return 200;
        }

        /// <summary>
        /// Draws one printed page: the title, the group and setting/measure headers, then one
        /// 20-high row per record for temperature (265) on the left and humidity (266) on the
        /// right. PageNo is 1-based here. Page 2 becomes 1, so its records start at index
        /// DAILY_REPORT_RECORD_COUNT_PER_PAGE. Pages 0 and 1 both start at index 0.
        /// </summary>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int offset = 70;
            int width = GetPrintPageWidth();
            int cnt = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            // The final-page check uses the 1-based number, so it must run before the decrement
            // below.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                cnt = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            if (PageNo != 0)
                PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, offset, width, 30, mSFAlignmentCenter);
            offset += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, offset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, offset, 100, 20, mSFAlignmentCenter);
            offset += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, offset, 50, 20, mSFAlignmentCenter);
            offset += 20;

            // Remembers the top of the record rows so the humidity column, drawn second, can
            // restart at the same height.
            int standardPoint = offset;
            if (logValues.ContainsKey(265))
            {
                Common.LogValue[] pLogValue = null;
                if (logValues.TryGetValue(265, out pLogValue))
                {
                    if (pLogValue != null)
                    {
                        for (int i = 0; i < cnt; i++)
                        {
                            if (pLogValue[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                // The guide value goes in the setting box and avg in the measure
                                // box, each drawn with a surrounding rectangle.
                                DrawTextWithRect(pLogValue[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, offset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(pLogValue[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, offset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // An unset record still gets two empty boxes, which keeps the grid
                                // continuous.
                                g.DrawRectangle(Pens.Black, leftOffset, offset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, offset, 50, 20);
                            }

                            offset += 20;
                        }
                    }
                }
            }
            else
            {
                // When the register is absent, the whole column is drawn as empty boxes. If the
                // key exists but maps to null, nothing is drawn for that column.
                for (int i = 0; i < cnt; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, offset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, offset, 50, 20);
                    offset += 20;
                }
            }

            // Back to the first record row so the humidity values line up with the temperature
            // rows.
            offset = standardPoint;
            if (logValues.ContainsKey(266))
            {
                Common.LogValue[] pLogValue = null;
                if (logValues.TryGetValue(266, out pLogValue))
                {
                    if (pLogValue != null)
                    {
                        for (int i = 0; i < cnt; i++)
                        {
                            if (pLogValue[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(pLogValue[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset+100, offset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(pLogValue[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, offset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset+100, offset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, offset, 50, 20);
                            }

                            offset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < cnt; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, offset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, offset, 50, 20);
                    offset += 20;
                }
            }
        }
        #endregion

        public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            // A new detail view is built on every call, and InitializeUI runs before it is
            // returned.
            XProtocol.DetailView.BaseDetailView view = new DetailView.DV_AirCon_DORTALIN_V307(controller, controller.Name);
            view.InitializeUI();

            return view;
        }

        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            // Starts with temperature and humidity labels and "-" as placeholder values, which
            // UpdateUIForControllerItem replaces once a packet arrives.
            XControls.ControllerItem item = new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-", Res2Str("humi"), "-", "", "", "", "", 2, false, false, false);
            return item;
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            // Reads signed 16-bit values at registers 265 and 266 and scales them by 0.1 to one
            // decimal. A raw 235 shows "23.5℃" and a raw -50 shows "-5.0℃".
            short value = Util.CalAddress.mGetConverterAddrToInt16(packet, 265);
            item.Value1Current = string.Format("{0:F1}℃", value * 0.1);
            value = Util.CalAddress.mGetConverterAddrToInt16(packet, 266);
            item.Value2Current = string.Format("{0:F1}%", value * 0.1);
            // Running and warning come from the controller's stored flags, not from this packet.
            // IsConnected is set true here, while NoReplyForControllerItem resets the item through
            // InitDataForNoReply.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // The floor-plan drawing is handed off entirely to that type's shared instance.
            XProtocol.FPPProcess.FPP_AirCon_DORTALIN_V307.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Common.Controller controller, bool bRun)
        {            
            // Sets or clears the run bit on register 243 through the protocol manager, passing the
            // localized label and the "Run"/"Stop" texts.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 243, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Does nothing when called.
        /// </summary>
        public void SetClock(Common.Controller controller)
        { }
    }
}
