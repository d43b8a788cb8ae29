/*
 * Adapts one family of cooling-tower controllers to the shared process-protocol interface. It
 * turns written setting values into readable change messages, reads run and alarm bits from status
 * buffers, and collects and summarises two temperature trends. It then lays those trends out on
 * daily Excel sheets and printed pages. One shared instance is handed out by Instance(). Trend
 * data moves in a fixed cycle: TrendDataLogging folds controller.recent_data into
 * loggingDataForStatus slots 0 and 1, and SummaryTrendData turns those slots into trend items
 * under addresses 249 and 250 and clears the buffer. The Excel and print routines later read logs
 * keyed by those same two addresses, and controller.ProtocolKey picks the message table and detail
 * view.
 */
using Common;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Documents;
using System.Windows.Media;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Implements IProcessProtocolData on top of BaseProcessProtocolData, whose text lookup
    /// (Res2Str), Excel helpers, drawing helpers, fonts and packet builder are used throughout.
    /// </summary>
    public class PT_CoolingTowerV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singlton Pattern
        /// <summary>
        /// volatile makes a thread that reads _instance outside the lock see a fully built object
        /// once the reference is published.
        /// </summary>
        private static volatile PT_CoolingTowerV100 _instance = null;
        private static object syncRoot = new object();
        /// <summary>
        /// Double-checked locking: the outer null test skips the lock on every call after creation,
        /// and the inner test stops two threads that both saw null from each creating an instance.
        /// </summary>
        public static PT_CoolingTowerV100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_CoolingTowerV100();
                }
            }
            return _instance;
        }
        #endregion

        #region Controlling
        /// <summary>
        /// Builds the log text for a write of value to address. Numeric items print the value
        /// followed by the unit, e.g. itemName "A", value 25, unit "℃" gives "A &lt;changed&gt; :
        /// 25℃". Choice items swap the number for a label. An address not listed for the
        /// controller's key returns string.Empty, so callers must accept an empty message.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string s = string.Empty;
            // Each protocol key has its own address table because the same address can be numeric
            // under one key and a choice under another; 221, for example, is numeric here but
            // used/unused in the other tables.
            if (controller.ProtocolKey.Equals("CTDDC201V200001"))
            {
                switch (address)
                {
                    case 200:
                    case 201:
                    case 202:
                    case 203:
                    case 204:
                    case 205:
                    case 212:
                    case 213:
                    case 214:
                    case 215:
                    case 216:
                    case 217:
                    case 218:
                    case 219:
                    case 221:
                    case 222:
                    case 223:
                    case 225:
                    case 226:
                    case 227:
                    case 228:
                    case 229:
                    case 230:
                    case 231:
                    case 253:
                    case 254:
                    case 261:
                    case 262:
                    case 263:
                        s = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        break;
                    case 207:
                        // Value 0 selects the first label; any other value, such as 1 or 5,
                        // selects the second.
                        s = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("inlet_temper_sensor") : Res2Str("outlet_temper_sensor"));
                        break;
                    case 208:
                        s = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("brine") : Res2Str("cold_water"));
                        break;
                    case 209:
                        s = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("step1") : Res2Str("step2"));
                        break;
                    case 264:
                        s = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("always") : Res2Str("control"));
                        break;
                }
            }
            else if (controller.ProtocolKey.Equals("CTDDC201V110001"))
            {
                switch (address)
                {
                    case 200:
                    case 201:
                    case 212:
                    case 213:
                    case 214:
                    case 215:
                    case 216:
                    case 217:
                    case 218:
                    case 219:
                    case 222:
                    case 223:
                    case 225:
                    case 226:
                    case 227:
                    case 228:
                    case 229:
                    case 230:
                    case 231:
                    case 234:
                    case 235:
                    case 253:
                    case 254:
                    case 255:
                        s = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        break;
                    case 202:
                    case 203:
                    case 204:
                    case 205:
                        // A zero here means the item is switched off, so the unused label replaces
                        // a literal "0" plus unit.
                        if (value == 0)
                            s = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            s = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        break;
                    case 207:
                        s = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("inlet_temper_sensor") : Res2Str("outlet_temper_sensor"));
                        break;
                    case 208:
                        s = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("brine") : Res2Str("cold_water"));
                        break;
                    case 220:
                    case 221:
                    case 233:
                        s = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("unused") : Res2Str("used"));
                        break;
                    case 256:
                        // Four-way choice for 0, 1, 2 and 3; any other value matches no branch and
                        // leaves s empty.
                        if (value == 0)
                            s = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            s = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("air_blow"));
                        else if (value == 2)
                            s = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                        else if (value == 3)
                            s = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                        break;
                }
            }
            else
            {
                // Fallback table for every other key, including "CTDDC201V100001" and
                // "CTDDC201V101001", which GetDetailView also recognises.
                switch (address)
                {
                    case 200:
                    case 201:
                    case 202:
                    case 203:
                    case 204:
                    case 205:
                    case 212:
                    case 213:
                    case 214:
                    case 215:
                    case 216:
                    case 217:
                    case 218:
                    case 219:
                    case 222:
                    case 223:
                    case 225:
                    case 226:
                    case 227:
                    case 228:
                    case 229:
                    case 230:
                    case 231:
                    case 253:
                    case 254:
                        s = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        break;
                    case 207:
                        s = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("inlet_temper_sensor") : Res2Str("outlet_temper_sensor"));
                        break;
                    case 208:
                        s = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("brine") : Res2Str("cold_water"));
                        break;
                    case 209:
                        s = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("step1") : Res2Str("step2"));
                        break;
                    case 220:
                    case 221:
                        s = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("unused") : Res2Str("used"));
                        break;
                }
            }

            return s;
        }
        #endregion

        #region Protocol Packet High Level Analyzing
        /// <summary>
        /// Fills items with one entry per active alarm bit and returns the entry count, or -1 when
        /// items is null. data must hold at least 83 bytes, because indexes 81 and 82 are read
        /// directly. items is cleared first so entries from an earlier packet do not carry over.
        /// Example: data[82] = 0x05 and data[81] = 0x01 give keys 0, 2 and 8, so the result is 3.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;
            items.Clear();
            // Bits 0–7 of byte 82 map in order to keys 0–7.
            ushort ofs = 82;
            if ((data[ofs] & 0x01) > 0)
                items.Add(0, Res2Str("brine_main_pump"));
            if ((data[ofs] & 0x02) > 0)
                items.Add(1, Res2Str("brine_sub_pump"));
            if ((data[ofs] & 0x04) > 0)
                items.Add(2, Res2Str("coolant_main_pump"));
            if ((data[ofs] & 0x08) > 0)
                items.Add(3, Res2Str("coolant_sub_pump"));
            if ((data[ofs] & 0x10) > 0)
                items.Add(4, Res2Str("air_blow_alarm"));
            if ((data[ofs] & 0x20) > 0)
                items.Add(5, Res2Str("heater_overheat"));
            if ((data[ofs] & 0x40) > 0)
                items.Add(6, Res2Str("water_flow"));
            if ((data[ofs] & 0x80) > 0)
                items.Add(7, Res2Str("inlet_temper_sensor"));
            // Only bit 0 of byte 81 is named (key 8). CheckControllerIsWarning treats any set bit
            // in 81 or 82 as a warning, so a warning can report fewer items here.
            ofs = 81;
            if ((data[ofs] & 0x01) > 0)
                items.Add(8, Res2Str("outlet_temper_sensor"));

            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Only bit 0 of byte 80 counts; the other bits in that byte do not affect the result.
            if ((data[80] & 0x01) > 0)
                return true;
            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any non-zero bit in either alarm byte counts as a warning, e.g. data[81] = 0x02
            // returns true even though CheckWarningData names no item for it.
            if (data[81] > 0 || data[82] > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Keeps a running max, min, sum and count per trend slot for the current period. Raw words
        /// are scaled by 0.1, so recent_data[49] = 253 is logged as 25.3. Slot 0 is fed from
        /// recent_data[49] and slot 1 from recent_data[50].
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            /****************************************************************
             * !! 주의!!
             **  아래에 로그 데이터의 인덱스 순서는 반드시 SummaryTrendData의 로그 아이템
             **  생성 순서대로 되어야 한다.
             ***************************************************************/

            double value = controller.recent_data[49] * 0.1;
            // On the first sample of a period, all three statistics are seeded with the value, so
            // max and min are never compared against leftovers from an earlier period.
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
            // The count goes up after the update on both paths, so SummaryTrendData can divide sum
            // by count to get the mean.
            controller.loggingDataForStatus[0].count++;

            value = controller.recent_data[50] * 0.1;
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
        /// Turns each non-empty slot into one trend item, rounded to one decimal. Example: samples
        /// 25.3, 25.7 and 26.0 give max 26.0, min 25.3 and avg 77.0 / 3 = 25.67, rounded to 25.7.
        /// Slots with count 0 add no item, which also avoids dividing by zero. Slot 0 is stored
        /// under 249 and slot 1 under 250, the addresses GetTrendDataItemAddress reports.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0, min = 0, avg = 0;

            TrendLogItems items = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // Both items pass recent_data[0] scaled by 0.1 as their extra value, not a value
                // from their own slot.
                items.AddTrendItem(249, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(250, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            // Ends the current period after the items are built; first_data_logging_time marks now
            // as the start of the next one.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }
        #endregion

        #region Excel Printing
        /// <summary>
        /// datum is the first column of this controller's block. The layout and data each fill
        /// columns datum to datum + 2, so datum moves on by 3 for the next controller. Any
        /// exception returns false; if it is thrown before the increment, datum is left unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForCoolingTower_10Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForCooling_10Daily(worksheet, datum, log);
                datum += 3;
            }
            catch
            {
                return false;
            }
            return true;
        }

        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Column set matching the daily sheet: inlet has a setting entry (flag true) and a
            // measured entry (flag false), both from address 249, and outlet has a single entry
            // from 250.
            ExcelTrendGroup group = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[]
            {
                new ExcelTrenditems(Res2Str("inlet_temper"), new ExcelTrenditem[] {
                    new ExcelTrenditem(Res2Str("setting"), (ushort)249, true),
                    new ExcelTrenditem(Res2Str("measure"), (ushort)249, false)
                }),
                new ExcelTrenditems(Res2Str("outlet_temper"), 250){ horizontalWidth = 10.0 }
            });
            return group;
        }

        /// <summary>
        /// Draws one controller's block in three columns, datum to datum + 2. GetAddress is called
        /// as (row, column): rows 4–5 hold the merged name, row 6 the headers, and rows 7 to 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT the records. A null worksheet draws nothing.
        /// </summary>
        private void ExcelBaseLayoutForCoolingTower_10Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;
            int j;
            j = datum + 2;
            string address1 = ExcelCellBase.GetAddress(4, datum, 5, j);
            ws.Cells[address1].Merge = true;
            SetExcelText(ws, address1, 10.0f, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            j = datum;
            address1 = ExcelCellBase.GetAddress(6, j);
            SetExcelText(ws, address1, 9.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // Column widths are set here, as each header is written, so the data writers never
            // need to size columns.
            ws.Column(j).Width = 6.63;
            address1 = ExcelCellBase.GetAddress(6, ++j);
            SetExcelText(ws, address1, 10.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("inlet_temper"));
            ws.Column(j).Width = 8.63;
            address1 = ExcelCellBase.GetAddress(6, ++j);
            SetExcelText(ws, address1, 10.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("outlet_temper"));
            ws.Column(j).Width = 8.63;

            j = datum + 2;
            // Frame around the whole block, from row 4 down to the last record row, given by its
            // four corner cells.
            SetBorderAround(ws,
                 ExcelCellBase.GetAddress(4, datum),
                 ExcelCellBase.GetAddress(4, j),
                 ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                 ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, j)
                 , ExcelBorderStyle.Thin);

            // header bottom boarder 
            j = datum + 2;
            // Lines above and below row 5 separate the merged name from the header row.
            address1 = ExcelCellBase.GetAddress(5, datum);
            string address2 = ExcelCellBase.GetAddress((ushort)5, (int)j);
            ws.Cells[address1 + ":" + address2].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address1 + ":" + address2].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //only int trend names
            j = datum;
            j += 2;
            address1 = ExcelCellBase.GetAddress((ushort)6, (int)datum);
            address2 = ExcelCellBase.GetAddress((ushort)6, (int)j);
            ws.Cells[address1 + ":" + address2].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //frame border
            j = datum;
            ushort x = 6;
            int y = j + 1;

            // Dotted left and right edges on the middle column, rows 6 to the last record, split
            // the three columns inside the frame.
            j = y;
            address1 = ExcelCellBase.GetAddress(x, (int)y);
            address2 = ExcelCellBase.GetAddress((ushort)(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT), j);
            ws.Cells[address1 + ":" + address2].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[address1 + ":" + address2].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            //vertical border
            j = datum;
            // Solid line on the right of the first column, from row 5 down, sets the setting
            // column apart from the two measured columns.
            address1 = ExcelCellBase.GetAddress((ushort)5, (int)datum, (ushort)(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT), j);
            ws.Cells[address1].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            j = datum + 2;
            char ch = Convert.ToChar(j);
            // Dotted line under each record row except the last, whose bottom edge is already the
            // frame; with 24 records, rows 7 to 29 get dotted lines.
            for (int i = 0; i < (BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                address1 = ExcelCellBase.GetAddress((ushort)(i + 7), (int)datum, (ushort)(i + 7), ch);
                ws.Cells[address1].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes record i to row i + 7: the setting (guide) goes in column datum, the inlet
        /// average in datum + 1 and the outlet average in datum + 2. Records whose bSet is false
        /// are skipped and their cells stay blank. Each log array must hold at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries. A missing key leaves that column empty.
        /// </summary>
        private void ExcelPrintDataForCooling_10Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            string excelAddress = string.Empty;
            if (ws == null)
                return;
            if (logValues == null)
                return;
            //inlet temp
            int jj;
            jj = datum;
            jj += 1;
            if (logValues.ContainsKey((ushort)249))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue(249, out logs))
                {
                    if (logs != null)
                    {
                        //for setting value
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logs[i].bSet)
                            {
                                excelAddress = ExcelCellBase.GetAddress(i + 7, (int)datum);
                                SetExcelText(ws, excelAddress, 8.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].guide);
                                excelAddress = ExcelCellBase.GetAddress(i + 7, jj);
                                SetExcelText(ws, excelAddress, 8.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].avg);
                            }
                        }
                    }
                }
            }
            // datum is a local copy, so moving it to the outlet column does not change the
            // caller's value.
            datum += 2;

            //outlet temp
            if (logValues.ContainsKey((ushort)250))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue(250, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logs[i].bSet)
                            {
                                excelAddress = ExcelCellBase.GetAddress((ushort)(i + 7), (int)datum);
                                SetExcelText(ws, excelAddress, 8.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].avg);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Writes the averages for address 213 into column datum and for 214 into datum + 1, one
        /// record per row from row 7. Records whose bSet is false stay blank.
        /// </summary>
        private void ExcelPrintDataForDDC470ColdAirDryerV52Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            int i = 0;
            string excelAddress = string.Empty;
            if (ws == null)
                return;
            if (logValues == null)
                return;
            //set temp
            i = datum;
            if (logValues.ContainsKey((ushort)213))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue(213, out logs))
                {
                    if (logs != null)
                    {
                        for (int j = 0; j < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (logs[j].bSet)
                            {
                                excelAddress = ExcelCellBase.GetAddress((ushort)(j + 7), (int)i);
                                SetExcelText(ws, excelAddress, 8.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[j].avg);
                            }
                        }
                    }
                }
            }
            datum += 1;

            //return temp
            i = datum;
            if (logValues.ContainsKey((ushort)214))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue(214, out logs))
                {
                    if (logs != null)
                    {
                        for (int j = 0; j < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (logs[j].bSet)
                            {
                                excelAddress = ExcelCellBase.GetAddress((ushort)(j + 7), (int)i);
                                SetExcelText(ws, excelAddress, 8.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[j].avg);
                            }
                        }
                    }
                }
            }

        }
        #endregion

        #region Trend
        /// <summary>
        /// Names are added in the same order as the indexes in GetTrendDataItemAddress: index 0 is
        /// 249 (inlet) and index 1 is 250 (outlet). Returns -1 for a null list.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;
            items.Clear();
            items.Add(Res2Str("inlet_temper"));
            items.Add(Res2Str("outlet_temper"));
            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index other than 0 or 1.
            ushort address = 0xFFFF;
            switch (index)
            {
                case 0:
                    address = 249;
                    break;
                case 1:
                    address = 250;
                    break;
            }
            return address;
        }
        #endregion

        #region Automatic Data Polling
        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }
        #endregion

        #region Receive Packet Analyzing
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }
        #endregion

        #region Log Printing
        public int GetPrintPageWidth()
        {
            // 150 matches the three 50-wide columns PrintLogData draws from leftOffset to
            // leftOffset + 150.
            return 150;
        }

        /// <summary>
        /// Draws one printed page. A 30-high title sits at y 70, then two 20-high header rows, then
        /// one 20-high row per record from y 140. PageNo comes in 1-based. Example: with 12 records
        /// per page, PageNo 2 becomes pageStart 12 and prints records 12 to 23. Each log array must
        /// reach pageStart + recordCount.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int y = 70;
            int pageWidth = GetPrintPageWidth();
            int recordCount = BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // The final-page check runs before the decrement because DAILY_REPORT_PAGE_COUNT is
            // compared with the 1-based page number.
            if (PageNo == BaseProcessProtocolData.DAILY_REPORT_PAGE_COUNT)
                recordCount = BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            // A PageNo of 0 is not decremented, so it prints from record 0, the same as page 1.
            if (PageNo != 0)
                PageNo--;
            int pageStart = PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, y, pageWidth, 30, mSFAlignmentCenter);
            y += 30;
            DrawTextWithRect(Res2Str("inlet_temper"), g, mNormalFont, leftOffset, y, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("outlet_temper"), g, mNormalFont, leftOffset + 100, y, 100, 20, mSFAlignmentCenter);
            y += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, y, 50, 20, mSFAlignmentCenter);
            y += 20;
            int dataTop = y;

            //inlet temp
            if (logValues.ContainsKey((ushort)249))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue(249, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < recordCount; i++)
                        {
                            if (logs[pageStart + i].bSet)
                            {
                                DrawTextWithRect(logs[pageStart + i].guide.ToString(), g, mTimeFont, leftOffset, y, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(logs[pageStart + i].avg.ToString(), g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, y, 50, 20);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, y, 50, 20);
                            }
                            y += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < recordCount; i++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, y, 50, 20);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, y, 50, 20);
                    y += 20;
                }
            }

            //outlet temp
            y = dataTop;
            if (logValues.ContainsKey((ushort)250))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue(250, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < recordCount; i++)
                        {
                            if (logs[pageStart + i].bSet)
                                DrawTextWithRect(logs[pageStart + i].avg.ToString(), g, mTimeFont, leftOffset + 100, y, 50, 20, mSFAlignmentCenter);
                            else
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 100, y, 50, 20);
                            y += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < recordCount; i++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 100, y, 50, 20);
                    y += 20;
                }
            }
        }
        #endregion

        #region Detail View
        /// <summary>
        /// Picks the detail view class by ProtocolKey; four keys are recognised. InitializeUI runs
        /// before the view is returned, so callers get a view that is ready to show.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view = null;
            if (controller.ProtocolKey == "CTDDC201V100001")
                view = new DetailView.DV_CoolingTowerV100(controller, controller.Name);
            else if (controller.ProtocolKey == "CTDDC201V200001")
                view = new DetailView.DV_CoolingTowerV200(controller, controller.Name);
            else if (controller.ProtocolKey == "CTDDC201V101001")
                view = new DetailView.DV_CoolingTowerV101(controller, controller.Name);
            else if (controller.ProtocolKey == "CTDDC201V110001")
                view = new DetailView.DV_CoolingTowerV110(controller, controller.Name);
            view.InitializeUI();
            return view;
        }
        #endregion

        #region Controller Item View
        public ControllerItem GetControllerItem(Controller controller)
        {
            // The "-0℃" placeholders stay on the item until UpdateUIForControllerItem writes the
            // first readings. Only two value slots are labelled; the other text slots are empty.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                    Res2Str("inlet_temper"), "-0℃",
                                    Res2Str("outlet_temper"), "-0℃",
                                    "", "", "", "",
                                    2, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Bytes 101–104 of the packet hold two signed 16-bit readings, high byte first. Copying
        /// them into the buffer in swapped order lets BitConverter, on a little-endian host, read
        /// them correctly. Example: 0x00, 0xFD gives 253 and "25.3℃"; 0xFF, 0xCE gives -50 and
        /// "-5.0℃". Run and warning state are copied from the controller rather than read from this
        /// packet.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] chnage = new byte[2];

            chnage[0] = packet[102];
            chnage[1] = packet[101];
            short raw_value = BitConverter.ToInt16(chnage, 0);
            item.Value1Current = (raw_value * 0.1).ToString("F1") + "℃";

            chnage[0] = packet[104];
            chnage[1] = packet[103];
            raw_value = BitConverter.ToInt16(chnage, 0);
            item.Value2Current = (raw_value * 0.1).ToString("F1") + "℃";

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        #endregion

        #region FloorPlan View
        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Every protocol key handled by this class uses the same floor-plan updater instance.
            FPP_CTDDC201V100001.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region Common Control
        public void RunControl(Controller controller, bool bRun)
        {
            // Start and stop both go through ChangeBit at address 238, with bRun choosing the
            // state and the "Run" and "Stop" labels passed along for the change.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 238, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Controller controller)
        {
            DateTime time = DateTime.Now;
            // Builds a write-multiple-registers (function 16) packet with seven values from
            // address 240: hour, minute, second, day, month, year minus 2000, and weekday. The
            // current time is read once, so all fields come from the same instant. If no packet is
            // built, nothing is sent.
            byte[] packet = this.GetFC16Packet(controller.ID, 240, new int[] { time.Hour, time.Minute, time.Second, time.Day, time.Month, time.Year - 2000, DayOfWeekToInt(time.DayOfWeek) });
            if (packet == null)
                return;
            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }

        /// <summary>
        /// Sunday is 0 and Saturday is 6, the same numbering as the DayOfWeek enum. The default
        /// branch is reached only for a value outside the enum's defined members.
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
                default: return 0;
            }
        }
        #endregion

        #region Floor Plan Panel
        /// <summary>
        /// Each call builds a new DefaultFloorPlanPanel2, so callers do not share a panel.
        /// </summary>
        public override FloorPlanPanel GetFloorPlanPanel()
        {
            DefaultFloorPlanPanel2 panel = new DefaultFloorPlanPanel2();
            return panel;
        }
        #endregion
    }
}
