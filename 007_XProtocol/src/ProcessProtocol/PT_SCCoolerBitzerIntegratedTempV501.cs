/*
 * Polls one cooler controller model, decodes its registers and turns them into status, alarms,
 * trend logs, Excel sheets and printed pages. The register map lives in three lists built once by
 * a lazily created singleton: polling blocks, measurement items and alarm bits. Cached values in
 * controller.recent_data are indexed by address minus 200, which matches the single polling block
 * starting at address 200. The three measurement items in _mi drive most per-item loops; the Excel
 * and print loops give an item with a setting value two slots and any other item one, so those
 * loops must stay in step.
 */
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Documents;
using System.Windows.Media;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    class PT_SCCoolerBitzerIntegratedTempV501 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region boolean
        /// <summary>
        /// Double-checked locking: volatile keeps a half-built instance from being seen, and the
        /// second null test inside the lock stops two threads that both passed the first test from
        /// each creating one.
        /// </summary>
        static volatile PT_SCCoolerBitzerIntegratedTempV501 _instance = null;
        static object syncRoot = new object();
        public static PT_SCCoolerBitzerIntegratedTempV501 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_SCCoolerBitzerIntegratedTempV501();
                }
            }
            return _instance;
        }
        /// <summary>
        /// Private, so Instance() is the only way to get an object; the lists built here are the
        /// shared register map for every controller that uses this protocol.
        /// </summary>
        private PT_SCCoolerBitzerIntegratedTempV501() : base()
        {
            _polling = new List<PollingItem>();
            // Addresses 200 through 277 (200 + 78 - 1) are read in one block, so every address the
            // other methods look up in recent_data, including 258–260 and 272–277, falls inside
            // this range.
            _polling.Add(new PollingItem() { Index = 1, Function = 3, StartAddress = 200, Quantity = 78 }); 

            _mi = new List<MeasurementItem>();
            // The measured value at 258 is scaled by 0.1, so a raw 235 logs as 23.5℃;
            // SettingAddress 200 supplies the paired setpoint because UseSettingValue is true.
            _mi.Add(new MeasurementItem() { Address = 258, Name = Res2Str("temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 200, UseSettingValue = true });
            // CheckUsing gates trend logging of this item on register 225 holding UseValue 1, and
            // UseSettingValue pairs it with the setpoint at 217.
            _mi.Add(new MeasurementItem() { Address = 259, Name = Res2Str("oil_temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 217, UseSettingValue = true, CheckUsing = true, UseAddress = 225, UseValue = 1, UseBitMask = 0x01 });
            // Has no setting value, so it takes one Excel column and one 50-wide print column
            // instead of two; it is logged only when register 238 equals 1.
            _mi.Add(new MeasurementItem() { Address = 260, Name = Res2Str("discharge_temper"), Unit = "℃", Multiply = 0.1, CheckUsing = true, UseAddress = 238, UseValue = 1, UseBitMask = 0x01 });
            

            _alarm_items = new List<AlarmItems>();
            // Every bit in this list is read from register 253, the same register
            // CheckControllerIsWarning tests as a whole.
            AlarmItems ai_253 = new AlarmItems(253);
            ai_253.AddItem(0, 0, Res2Str("hp"));
            ai_253.AddItem(1, 1, Res2Str("discharge_high_temp"));
            // AddItem takes the bit number first and the report index second. The index becomes
            // the dictionary key in CheckWarningData, so it must be unique within this list.
            ai_253.AddItem(2, 2, "INT");
            ai_253.AddItem(3, 3, Res2Str("oil_circulation"));
            ai_253.AddItem(4, 4, Res2Str("oil_level"));
            ai_253.AddItem(5, 5, "LPS");
            ai_253.AddItem(6, 6, Res2Str("overcurrent"));
            ai_253.AddItem(7, 7, Res2Str("indoor_temp_sensor"));
            ai_253.AddItem(8, 8, Res2Str("air_blower"));
            ai_253.AddItem(9, 9, Res2Str("supercooling"));
            ai_253.AddItem(10, 10, Res2Str("oil_temp_sensor"));
            // Bit 12 (WFS) reports as index 11 and bit 13 (discharge sensor) as index 13, apart
            // from the oil temperature sensor's index 10.
            ai_253.AddItem(12, 11, "WFS");
            ai_253.AddItem(13, 13, Res2Str("discharge_temper_sensor"));
            _alarm_items.Add(ai_253);
        }
        #endregion

        /// <summary>
        /// Builds the change-log text for a written setting, chosen by the register address; an
        /// address not listed returns an empty string. Most cases share the form "name changed :
        /// value", and they differ only in how the raw value is shown.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string result = string.Empty;

            switch (address)
            {
                case 200:
                case 202:
                case 203:
                case 204:
                case 205:
                case 214:
                case 215:
                case 217:
                case 223:
                case 230:
                case 231:
                case 232:
                case 233:
                case 237:
                case 239:
                case 240:
                case 241:
                case 275:
                case 276:
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 206:
                case 208:
                case 209:
                case 210:
                case 211:
                case 212:
                case 213:
                case 219:
                case 220:
                case 221:
                case 222:
                case 228:
                case 236:
                case 242:
                case 277:
                    // Here 0 is a sentinel for an unused setting; any other value, including a
                    // negative one, is printed with its unit.
                    if (value == 0)
                       result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 216:
                case 243:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    break;
                case 218:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OFF");
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    break;
                case 224:

                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OFF");
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pump"));
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("fan"));
                    break;
                case 225:
                case 226:
                case 227:
                case 229:
                case 238:
                case 273:
                    if (value == 0)
                       result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 234:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("standard"));
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("interlock2"));
                    break;
                // Three ranges share one register: 0 means unused, 1 to 59 print with the item's
                // own unit, and 60 or more print as minutes counted from 60, so 60 gives 1 minute
                // and 75 gives 16 minutes.
                case 235:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if(value < 60)
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value - 59, Res2Str("minute"));
                    break;
                case 244:
                    // recent_data[29] is address 229 (index plus 200); when it is non-zero the
                    // choices are 0→50%, 1→75%, anything else→100%, and when it is zero only 0→75%
                    // and anything else→100% remain.
                    if (controller.recent_data[29] != 0)
                    {
                        if (value == 0)
                            result = string.Format("{0} {1} : 50%", itemName, Res2Str("changed"));
                        else if (value == 1)
                            result = string.Format("{0} {1} : 75%", itemName, Res2Str("changed"));
                        else
                            result = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                    }
                    else
                    {
                        if (value == 0)
                            result = string.Format("{0} {1} : 75%", itemName, Res2Str("changed"));
                        else
                            result = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                    }
                    break;
                case 249:
                    if (value == 0)
                       result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step3_control"));
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step1_control"));
                    break;
                case 272:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("supercooling"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("rp"));
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp"));
                    break;
                case 274:
                    // Only a value exactly equal to -45.1 is shown as unused; any other value,
                    // even one very close to it, is printed with its unit.
                    if (value == -45.1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Returns -1 without reading data when items is null; otherwise clears items and refills
        /// it with report index → name for every set alarm bit. For example, register 253 holding
        /// 0x1005 sets bits 0, 2 and 12, which gives indices 0, 2 and 11.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            ushort val;
            items.Clear();
            foreach (var itemlist in _alarm_items)
            {
                // The whole 16-bit alarm word is read once per register, and each bit is then
                // tested against it.
                val = CalAddress.mGetConverterAddrToUInt16(data, itemlist.Address);
                foreach (var item in itemlist.Items.Values)
                {
                    // Dictionary.Add throws on a repeated key, so two entries with the same report
                    // index would abort the scan once both bits are set.
                    if (((val >> item.BitIndex) & 0x01) > 0)
                        items.Add(item.Index, item.ItemName);
                }
            }
            // The count is 0 when no mapped bit is set; bits with no entry, such as 11, 14 and 15,
            // are never reported here.
            return items.Count();
        }
    
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Bit 0 of register 0xFB is the running flag; bit 0x0020 of the same register is read
            // as defrosting in UpdateUIForControllerItem.
            ushort val = (ushort)CalAddress.mGetConverterAddrToUInt16(data, 0xFB);
            return ((val & 0x0001) > 0);
        }
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any non-zero bit counts as a warning, including bits of register 253 that
            // CheckWarningData has no name for.
            ushort val = (ushort)CalAddress.mGetConverterAddrToUInt16(data, 0xFD);
            return (val > 0);
        }

        /// <summary>
        /// Adds one sample per measurement item to the controller's accumulation buffer, at row =
        /// the item's position in _mi, so SummaryTrendData later finds each item under the same
        /// row.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            int row = 0;

            foreach (var item in this._mi)
            {
                if (item.CheckUsing)
                {
                    // The gate compares the whole cached register with UseValue; for oil
                    // temperature a register 225 holding 2 skips the sample, even though
                    // UpdateUIForControllerItem still shows the value because it only tests for
                    // non-zero.
                    if (controller.recent_data[item.UseAddress - 200] == item.UseValue)
                    {
                        if (item.UseReplaceAddr)
                        {
                            if (controller.recent_data[item.ReplaceCheckAddr - 200] == item.ReplaceValue)
                                AccumTrend( controller, item.ReplaceAddr - 200, item.Multiply, row);
                            else
                                AccumTrend( controller, item.Address - 200, item.Multiply, row);

                        }
                        else
                        {
                            AccumTrend( controller, item.Address - 200, item.Multiply, row);
                        }
                    }
                }
                else
                {
                    AccumTrend( controller, item.Address - 200, item.Multiply, row);
                }
                // The row advances even when a gated item is skipped, so the items after it keep
                // their fixed rows.
                row++;
            }
        }

        /// <summary>
        /// Closes one trend interval: it builds statistics from what TrendDataLogging accumulated,
        /// then empties the buffer and restarts the interval clock, so it belongs after the logging
        /// calls for that interval.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems item = new TrendLogItems(controller);
            int row = 0;

            foreach (var measureItem in this._mi)
            {
                // The setting value passed along is the cached setpoint times 0.1, so register 200
                // holding 50 gives 5.0; items without a setting pass 0 and false.
                StatTrendData(controller, item, measureItem.Address, row, MultiplyToRoundNumber(measureItem.Multiply), 
                    measureItem.UseSettingValue ? controller.recent_data[measureItem.SettingAddress - 200] * 0.1 : 0, measureItem.UseSettingValue);
                row++;
            }

            // Clearing only after the statistics are built keeps this interval's samples from
            // being counted again in the next summary.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return item;
        }

        /// <summary>
        /// datum is the first column of this controller's block and comes back moved past the
        /// columns it used, 2 + 2 + 1 = 5 for the three items, so the next controller can start
        /// right after it.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum,
                                  Controller controller,
                                  Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);
                foreach (var item in _mi)
                {
                    if (item.UseSettingValue)
                        datum += 2;
                    else
                        datum += 1;
                }
            }
            catch
            {
                // Any exception in layout or printing ends the export with false; datum is left
                // unchanged if the failure comes before the advance loop.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns one entry per measurement item: a single "measure" series, or a "measure" and
        /// "setting" pair that share the item's address and differ in the flag.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup group = new Common.ExcelDraw.ExcelTrendGroup();
            group.GroupTitle = controller.Name;
            Common.ExcelDraw.ExcelTrenditems items = null;
            foreach (var item in this._mi)
            {
                if (item.UseSettingValue)
                {
                    items = new Common.ExcelDraw.ExcelTrenditems(item.Name,
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), item.Address, false),
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), item.Address, true)
                                                          );

                }
                else
                {
                    items = new Common.ExcelDraw.ExcelTrenditems(item.Name,
                       new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), item.Address, false)
                                                         );
                }
                group.list.Add(items);
            }

            return group;
        }
        /// <summary>
        /// Draws the header and grid of one controller block, where the first argument of
        /// GetAddress is the row and the second the column. Row 4 holds the controller name, row 5
        /// the item names, row 6 the setting/measure labels, and the data rows follow from row 7.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int current = 0;
            string addr = string.Empty;
            int Height = 0;
            foreach (var item in this._mi)
            {
                // Counts the columns the block spans, then subtracts one so datum + Height is the
                // last column; with 2 + 2 + 1 = 5 columns, Height is 4 and datum 10 ends at 14.
                Height += item.UseSettingValue ? 2 : 1;
            }
            Height--;

            current = datum + Height;
            // The controller name is merged across row 4 over every column of the block.
            addr = ExcelCellBase.GetAddress(4, datum, 4, current);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            current = datum;
            foreach (var item in this._mi)
            {
                // The pre-increment widens the merged name cell to two columns for an item with a
                // setting, and the current++ below then moves past both; for datum 10 the names
                // cover 10–11, 12–13 and 14.
                addr = ExcelCellBase.GetAddress(5, current, 5,
                    item.UseSettingValue ? ++current : current);
                ws.Cells[addr].Merge = true;
                SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor3,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item.Name);
                current++;
            }

            current = datum;
            foreach (var item in this._mi)
            {
                // The setting label goes in the left column and the measure label in the right,
                // which is the column order the data printer must follow.
                if (item.UseSettingValue)
                {
                    addr = ExcelCellBase.GetAddress(6, current);
                    SetExcelText(ws, addr, 9f, "", false, ref excelFontColor, ref excelCellColor6,
                        ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(current).Width = 9;
                    current++;
                }
                addr = ExcelCellBase.GetAddress(6, current);
                SetExcelText(ws, addr, 9f, "", false, ref excelFontColor, ref excelCellColor6,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(current).Width = 9;
                current++;
            }

            // Frames the block from row 4 down to the last data row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across all of its columns.
            current = datum + Height;
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum),
                                ExcelCellBase.GetAddress(4, current),
                                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, current),
                                ExcelBorderStyle.Thin);

            //title row border
            current = datum + Height;
            addr = ExcelCellBase.GetAddress(5, datum, 5, current);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            current = datum;
            current += Height;
            addr = ExcelCellBase.GetAddress(6, datum, 6, current);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            current = datum;
            // Puts a dotted right border on the first column from the label row through the last
            // data row.
            addr = ExcelCellBase.GetAddress(6, current, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, current);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starting one column before datum and adding each item's width puts current on every
            // item's last column; that column gets a solid right border to divide items, plus a
            // dotted left border that splits the setting and measure columns.
            current = datum - 1;
            foreach (var item in this._mi)
            {
                if (item.UseSettingValue)
                    current += 2;
                else
                    current++;
                addr = ExcelCellBase.GetAddress(5, current, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, current);
                ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if (item.UseSettingValue)
                    ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            current = datum + Height;
            // Dotted row separators go under each data row except the last, which keeps the outer
            // frame's solid bottom.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                addr = ExcelCellBase.GetAddress(i + 7, datum, i + 7, current);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Writes each item's logged values from column datum onward; returns early when the sheet
        /// or the log is null, and advances by 2 or 1 columns in the same pattern as
        /// ExcelBaseLayout.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum,
                                 Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            foreach (var measureItem in _mi)
            {
                ExcelPrintLogValues(ws, logValues, measureItem.Address, 
                    datum, measureItem.UseSettingValue);
                if (measureItem.UseSettingValue)
                    datum += 2;
                else
                    datum++;
            }
        }

        /// <summary>
        /// Returns -1 for a null list; otherwise returns the item names in _mi order, so a position
        /// here matches GetTrendDataItemAddress and the trend rows.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;
            items.Clear();
            foreach (var item in this._mi)
            {
                items.Add(item.Name);
            }
            return items.Count();
        }
        /// <summary>
        /// An index past the end gives 0xFFFF rather than throwing; a negative index is not
        /// checked.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            if (this._mi.Count <= index)
                return 0xFFFF;
            return this._mi[index].Address;
        }
        /// <summary>
        /// With exactly one polling entry, as the constructor builds, the result is -1 rather than
        /// 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            if (this._polling.Count == 1)
                return -1;
            return this._polling.Count;
        }
        /// <summary>
        /// Builds a request only when more than one polling entry exists, so with the single entry
        /// from the constructor every call returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            if (this._polling.Count > 1)
            {
                if (index < this._polling.Count)
                    return MakePollingData(id, this._polling[index].Function, this._polling[index].StartAddress, this._polling[index].Quantity);
                else
                    return null;
            }
            else
                return null;
        }
        /// <summary>
        /// Returns false for every packet.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }
        #region Printing ...

        /// <summary>
        /// Sums the print column widths: 100 for an item with a setting value (two 50-wide columns)
        /// and 50 otherwise, so the three items need 250.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int width = 0;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                    width += 100;
                else
                    width += 50;
            }
            return width;
        }
        public void PrintLogData(System.Drawing.Graphics g,
                      Controller controller,
                      Dictionary<ushort, LogValue[]> logValues,
                      int leftOffset, int PageNo)
        {
            int left = 0;
            // The page layout stacks a 30-high controller name, a 20-high item-name row and a
            // 20-high setting/measure row, so the data starts at 70 + 30 + 20 + 20 = 140.
            int top = 70;

            int width = GetPrintPageWidth();
            int width1 = 50;
            int width2 = width1 * 2;
            int height1 = 20;
            int height2 = 30;

            //Group Name..
            DrawTextWithRect(controller.Name, g, mControllerNameFont,
                             leftOffset, top, width, height2, mSFAlignmentCenter);

            top += height2;

            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(item.Name, g, mNormalFont,
                                     leftOffset + left, top, width2, height1, mSFAlignmentCenter);
                    left += width2;
                }
                else
                {
                    DrawTextWithRect(item.Name, g, mNormalFont,
                                     leftOffset + left, top, width1, height1, mSFAlignmentCenter);
                    left += width1;
                }
            }
            top += height1;

            left = 0;
            foreach (var item in this._mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont,
                                 leftOffset + left, top, width1, height1, mSFAlignmentCenter);
                    left += width1;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont,
                                left + leftOffset, top, width1, height1, mSFAlignmentCenter);
                    left += width1;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont,
                               left + leftOffset, top, width1, height1, mSFAlignmentCenter);
                    left += width1;
                }
            }
            // The setting label comes before measure, so PrintLogDataItem is expected to draw the
            // setting column on the left, as the Excel sheet does.
            top += height1;

            // leftOffset is a copy of the argument, so moving it here by each item's width only
            // shifts this page's columns.
            foreach (var item in this._mi)
            {
                PrintLogDataItem(g, item.Address, logValues, leftOffset, top, item.UseSettingValue, PageNo);
                if (item.UseSettingValue)
                    leftOffset += width2;
                else
                    leftOffset += width1;
            }
        }
        #endregion Printing ...

        /// <summary>
        /// Each call builds a new detail view for the controller and initializes its UI before
        /// returning it.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view = new DetailView.DV_SCCoolerBitzerIntegratedTempV501(controller);
            view.InitializeUI();
            return view;
        }
        /// <summary>
        /// Builds the status tile with three value slots labelled temperature, oil temperature and
        /// discharge temperature, each showing "-℃" until the first update.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            ControllerItem item = new ControllerItem(controller.ConverterID,
                controller.ID,
                controller.Name,
                Res2Str("temper"),
                "-℃",
                Res2Str("oil_temper"),
                "-℃",
                Res2Str("discharge_temper"),
                "-℃", "","",3, false, false, false, false);

            return item;
        }
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Fills the status tile from a raw packet addressed by absolute register number rather
        /// than by the minus-200 index of recent_data.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Read as signed 16-bit so below-zero readings keep their sign: a raw -125 shows as
            // -12.5℃.
            short val = CalAddress.mGetConverterAddrToInt16(packet, 258);
            item.Value1Current = string.Format("{0:F1}℃", val * 0.1);
            // Oil temperature is shown for any non-zero value in register 225, and discharge
            // temperature for any non-zero value in register 238.
            item.IsShowValue2 = CalAddress.mGetConverterAddrToInt16(packet, 225) != 0 ? true : false;
            if (item.IsShowValue2)
            {
                val = CalAddress.mGetConverterAddrToInt16(packet, 259);
                item.Value2Current = string.Format("{0:F1}℃", val * 0.1);
            }
            item.IsShowValue3 = CalAddress.mGetConverterAddrToInt16(packet, 238) != 0 ? true : false;
            if (item.IsShowValue3)
            {
                val = CalAddress.mGetConverterAddrToInt16(packet, 260);
                item.Value3Current = string.Format("{0:F1}℃", val * 0.1);
            }
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;

            item.ShowDefrosting = true;
            // Defrost state is bit 0x0020 of the same register 0xFB that holds the running bit.
            item.IsDefrosting = (CalAddress.mGetConverterAddrToUInt16(packet, 0xFB) & 0x0020) > 0;
        }
        /// <summary>
        /// Floor-plan drawing is delegated entirely to FPP_SCDDC400RHSNCSHV451001.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_SCDDC400RHSNCSHV451001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Run and stop are written as a bit change on register 0xFB, the same register
        /// CheckControllerIsRunning reads, with "Run"/"Stop" passed as the two state texts.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0xFB, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Controller controller)
        {
        }
    }
}
