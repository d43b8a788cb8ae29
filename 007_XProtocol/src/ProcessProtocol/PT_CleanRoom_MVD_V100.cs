/*
 * Describes one controller type that has eight channels, and drives its polling, decoding,
 * display, logging and report output. The constructor fixes the eight channel definitions in _mi,
 * and most methods walk that list in order, so a channel's list index is also its trend slot,
 * report column pair and print column. Polling sends two Modbus read-holding-register requests
 * covering registers 200–299 and 300–373. CheckRecvData stitches the two replies into the
 * controller's buffer. The status, warning and display methods then read registers from that
 * packet through Util.CalAddress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Diagnostics;
using XControls;
using System.Windows.Controls;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Only one instance exists, reached through Instance(). It implements IProcessProtocolData by
    /// mapping register addresses to texts, flags, trend slots and report cells for this controller
    /// type.
    /// </summary>
    class PT_CleanRoom_MVD_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton
       
        /// <summary>
        /// volatile makes sure the second null check in Instance() sees a fully built object
        /// written by another thread.
        /// </summary>
        private static volatile PT_CleanRoom_MVD_V100 _instance = null;
        private static object syncRoot = new object();
        public static PT_CleanRoom_MVD_V100 Instance()
        {
            if (_instance == null)
            {
                // Double-checked locking: the outer check skips the lock once the instance exists,
                // and the inner check stops two threads that both passed the outer check from each
                // building one.
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_CleanRoom_MVD_V100();
                }
            }

            return _instance;
        }
        
        #endregion

        

        /// <summary>
        /// Private, so the only way to get an object is the Instance() singleton.
        /// </summary>
        private PT_CleanRoom_MVD_V100()
        {
            // Order matters: index i of _mi is used as the trend slot in TrendDataLogging, as the
            // column pair in the Excel and print layouts, and as the lookup index in
            // GetTrendDataItemAddress.
            _mi = new List<MeasurementItem>();

            // Each channel pairs a measured register (230–237) with a setting register (255–262);
            // Multiply 0.1 scales raw register values, so a raw 123 becomes 12.3.
            _mi.Add(new MeasurementItem() { Address = 230, SettingAddress = 255, Name = "MVD1", Unit = "", Multiply = 0.1, UseSettingValue = true });
            _mi.Add(new MeasurementItem() { Address = 231, SettingAddress = 256, Name = "MVD2", Unit = "", Multiply = 0.1, UseSettingValue = true});
            _mi.Add(new MeasurementItem() { Address = 232, SettingAddress = 257, Name = "MVD3", Unit = "", Multiply = 0.1, UseSettingValue = true});
            _mi.Add(new MeasurementItem() { Address = 233, SettingAddress = 258, Name = "MVD4", Unit = "", Multiply = 0.1, UseSettingValue = true});
            _mi.Add(new MeasurementItem() { Address = 234, SettingAddress = 259, Name = "MVD5", Unit = "", Multiply = 0.1, UseSettingValue = true});
            _mi.Add(new MeasurementItem() { Address = 235, SettingAddress = 260, Name = "MVD6", Unit = "", Multiply = 0.1, UseSettingValue = true});
            _mi.Add(new MeasurementItem() { Address = 236, SettingAddress = 261, Name = "MVD7", Unit = "", Multiply = 0.1, UseSettingValue = true});
            _mi.Add(new MeasurementItem() { Address = 237, SettingAddress = 262, Name = "MVD8", Unit = "", Multiply = 0.1, UseSettingValue = true});

           
        }

        /// <summary>
        /// Builds the history text for a setting change at a register address, formatted as "name
        /// changed-text : value". For example, address 256, name "A", value 12.5 and unit "Pa" give
        /// "A &lt;changed&gt; : 12.5Pa". Addresses that match no case, such as 287 or anything
        /// above 345, return string.Empty.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {

            string result = string.Empty;
            switch (address)
            {
                // These registers are plain numeric settings, so the value and unit are printed as
                // given.
                case 255:
                case 256: case 257: case 258:
                case 259: case 260: case 261: case 262:
                case 263: case 264: case 265: case 266:
                case 267: case 268: case 269: case 270:
                case 279: case 280: case 281: case 282:
                case 283: case 284: case 285: case 286:
                case 298: case 299: case 300: case 301:
                case 302: case 303: case 304: case 305:
                case 306: case 307: case 308: case 309:
                case 310: case 311: case 312: case 313:
                case 314: case 315: case 316: case 317:
                case 318: case 319: case 320: case 321:
                case 330: case 331: case 332: case 333:
                case 334: case 335: case 336: case 337:
                case 338: case 339: case 340: case 341:
                case 342: case 343: case 344: case 345:
                    result = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 271:
                case 272: case 273: case 274: case 275:
                case 276: case 277: case 278:
                    // Exact double comparison: only a value of exactly -0.1 is shown as the
                    // "unused" text. Any other value, including one that is close to -0.1, is
                    // printed as a number.
                    if (value == -0.1)
                    {
                        result = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else
                    {
                        result = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 288:
                    if (value == 0)
                    {
                        result = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else
                    {
                        result = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // Register 289 is a unit selector: 0 shows ㎩ and any other value shows ㎜H₂O.
                // UpdateUIForControllerItem picks the display unit from the same register with the
                // same rule.
                case 289:
                    if (value == 0)
                    {
                        result = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "㎩");
                    }
                    else
                    {
                        result = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "㎜H₂O");
                    }
                    break;
                // Registers 290–297 are three-way selectors: 0 is unused, 1 is the 4~20㎃ text, and
                // every other value, including negatives, falls to the comm text.
                case 290:
                case 291: case 292: case 293: case 294:
                case 295: case 296: case 297:
                    if (value == 0)
                    {
                        result = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else if (value == 1)
                    {
                        result = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "4~20㎃");
                    }
                    else
                    {
                        result = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comm"));
                    }
                    break;
                // Registers 322–329 hold a channel number: values 1–8 print the matching MVD name,
                // and anything else, including 0, prints "unused".
                case 322:
                case 323: case 324: case 325:
                case 326: case 327: case 328:
                case 329:
                    if (value == 1)
                    {
                        result = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "MVD1");
                    }
                    else if (value == 2)
                    {
                        result = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "MVD2");
                    }
                    else if (value == 3)
                    {
                        result = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "MVD3");
                    }
                    else if (value == 4)
                    {
                        result = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "MVD4");
                    }
                    else if (value == 5)
                    {
                        result = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "MVD5");
                    }
                    else if (value == 6)
                    {
                        result = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "MVD6");
                    }
                    else if (value == 7)
                    {
                        result = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "MVD7");
                    }
                    else if (value == 8)
                    {
                        result = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "MVD8");
                    }
                    else
                    {
                        result = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    break;
            }

            return result;
        }

        /// <summary>
        /// Fills items with one entry per set alarm bit and returns how many were added. It returns
        /// -1 without touching data when items is null. Clearing first keeps the fixed keys 0–23
        /// unique, so Add cannot throw on a repeated key.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
            {
                return -1;
            }

            items.Clear();

           

            // Each register takes two bytes, high byte first. data[address + 1] is the low byte of
            // register 250, and data[address] is its high byte.
            int address = Util.CalAddress.mGetConverterAddressPos(250);
            // The low byte of register 250 maps bits 0–7 to AI1–AI8 with keys 0–7. For example, a
            // low byte of 0x03 adds AI1 and AI2.
            if ((data[address + 1] & 0x01) > 0) { items.Add(0, "AI1"); }
            if ((data[address + 1] & 0x02) > 0) { items.Add(1, "AI2"); }
            if ((data[address + 1] & 0x04) > 0) { items.Add(2, "AI3"); }
            if ((data[address + 1] & 0x08) > 0) { items.Add(3, "AI4"); }
            if ((data[address + 1] & 0x10) > 0) { items.Add(4, "AI5"); }
            if ((data[address + 1] & 0x20) > 0) { items.Add(5, "AI6"); }
            if ((data[address + 1] & 0x40) > 0) { items.Add(6, "AI7"); }
            if ((data[address + 1] & 0x80) > 0) { items.Add(7, "AI8"); }
            // The high byte of register 250 maps bits 0–7 to MVD1–MVD8 with keys 8–15. A register
            // value of 0x0103 therefore yields AI1, AI2 and MVD1, and a return of 3.
            if ((data[address] & 0x01) > 0) { items.Add(8, "MVD1"); }
            if ((data[address] & 0x02) > 0) { items.Add(9, "MVD2"); }
            if ((data[address] & 0x04) > 0) { items.Add(10, "MVD3"); }
            if ((data[address] & 0x08) > 0) { items.Add(11, "MVD4"); }
            if ((data[address] & 0x10) > 0) { items.Add(12, "MVD5"); }
            if ((data[address] & 0x20) > 0) { items.Add(13, "MVD6"); }
            if ((data[address] & 0x40) > 0) { items.Add(14, "MVD7"); }
            if ((data[address] & 0x80) > 0) { items.Add(15, "MVD8"); }

            // Only the low byte of register 251 is decoded, into eight sensor communication alarms
            // with keys 16–23.
            address = Util.CalAddress.mGetConverterAddressPos(251);
            if ((data[address + 1] & 0x01) > 0) { items.Add(16, Res2Str("dp1_sensor_comm")); }
            if ((data[address + 1] & 0x02) > 0) { items.Add(17, Res2Str("dp2_sensor_comm")); }
            if ((data[address + 1] & 0x04) > 0) { items.Add(18, Res2Str("dp3_sensor_comm")); }
            if ((data[address + 1] & 0x08) > 0) { items.Add(19, Res2Str("dp4_sensor_comm")); }
            if ((data[address + 1] & 0x10) > 0) { items.Add(20, Res2Str("dp5_sensor_comm")); }
            if ((data[address + 1] & 0x20) > 0) { items.Add(21, Res2Str("dp6_sensor_comm")); }
            if ((data[address + 1] & 0x40) > 0) { items.Add(22, Res2Str("dp7_sensor_comm")); }
            if ((data[address + 1] & 0x80) > 0) { items.Add(23, Res2Str("dp8_sensor_comm")); }

          
            return items.Count();
        }

       

        /// <summary>
        /// Running is taken from bit 0x02 of the low byte of register 254. The other bits of that
        /// register are ignored here.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
           

            int address = Util.CalAddress.mGetConverterAddressPos(254);
            if ((data[address+1] & 0x02) > 0) { return true; }

            return false;
        }

        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            int address = Util.CalAddress.mGetConverterAddressPos(250);
            // Tests all four bytes of registers 250 and 251 for any nonzero value. A set bit in
            // the high byte of 251 therefore raises the warning flag even though CheckWarningData
            // lists no item for it.
            if (data[address] > 0 || data[address + 1] > 0 || data[address + 2] > 0 || data[address + 3] > 0) { return true; }

            return false;
        }

        /// <summary>
        /// Adds the current measurement of each active channel to its trend accumulator. Index 90 +
        /// loopInx lines up with registers 290–297 when recent_data is counted from register 200,
        /// the first polled address. A zero or negative selector there marks the channel inactive
        /// and resets its count instead.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            int BaseAddress = 90;
            
            int loopInx = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (controller.recent_data[BaseAddress + loopInx] > 0)
                {
                    // item.Address - 200 turns register 230–237 into offset 30–37, the same
                    // offset-from-200 scheme as the recent_data indexes above.
                    AccumTrend(controller, item.Address - 200, item.Multiply, loopInx);
                }
                else
                {
                    controller.loggingDataForStatus[loopInx].count = 0;
                }
                loopInx++;
            }
        }

        /// <summary>
        /// Builds one trend log entry from the accumulated data and then starts a new accumulation
        /// window. StatTrendData must run for every channel before ClearLoggingBuffer wipes the
        /// data it reads.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            Common.TrendLogItems newTrendLogItem = new Common.TrendLogItems(controller);

            int i = 0;
            foreach (MeasurementItem item in _mi)
            {
                // recent_data[i + 55] corresponds to registers 255–262, the channels' setting
                // registers, so each entry gets the current setting scaled by Multiply (raw 250
                // gives 25.0).
                StatTrendData(controller, newTrendLogItem, _mi[i].Address, i, 1, controller.recent_data[i + 55] * _mi[i].Multiply, true);
                i++;
            }

            controller.ClearLoggingBuffer();
            // Resets the window start so the next summary covers only data gathered after this
            // call.
            controller.first_data_logging_time = DateTime.Now;
            return newTrendLogItem;

        }

        /// <summary>
        /// Writes this controller's block of the daily sheet and moves datum past it. The block is
        /// 16 columns, two per channel for eight channels, all with setting values. If anything
        /// throws, it returns false and leaves datum unchanged, so the caller's next block starts
        /// at the same column.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<UInt16, Common.LogValue[]> log)
        {
            try
            {

                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet,datum, log);

                datum += 16;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes each channel to the Excel trend export as two series on the same register
        /// address, told apart only by the true (setting) or false (measure) flag.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup trendGroup = new Common.ExcelDraw.ExcelTrendGroup();
            trendGroup.GroupTitle = controller.Name;

            foreach (var item in _mi)
            {
                Common.ExcelDraw.ExcelTrenditems trenditems = new Common.ExcelDraw.ExcelTrenditems(
                 item.Name, new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), item.Address, true),
                  new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), item.Address, false));
                trendGroup.list.Add(trenditems);
            }

            return trendGroup;
        }

        /// <summary>
        /// In EPPlus, GetAddress takes row then column. datum is therefore a column and dataEndRow
        /// tracks columns: rows 4–6 are headers, and each channel spans columns across.
        /// </summary>
        private void ExcelBaseLayoutForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
            {
                return;
            }

            string mergeCellsFromToAdd = string.Empty;
            // 8 channels × 2 columns - 1 = 15, the offset of the last column. With datum 3, the
            // block covers columns 3–18.
            int concurrentMeasureCount = _mi.Count * 2 - 1;
            int dataEndRow = datum + concurrentMeasureCount;

            // Row 4 holds the controller name merged across the whole block.
            mergeCellsFromToAdd = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, dataEndRow);
            ws.Cells[mergeCellsFromToAdd].Merge = true;
            SetExcelText(ws, mergeCellsFromToAdd, 10, "", true, ref BaseProcessProtocolData.excelFontColor,
                 ref BaseProcessProtocolData.excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                      OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            dataEndRow = datum - 1;
            foreach (var item in _mi)
            {
                // Row 5 merges two columns per channel. The column is advanced twice inside the
                // GetAddress call, so with datum 3 the first name spans columns 3–4, the next 5–6,
                // and so on.
                mergeCellsFromToAdd = OfficeOpenXml.ExcelCellBase.GetAddress(5, (dataEndRow = dataEndRow + 1), 5, (dataEndRow = dataEndRow + 1));
                ws.Cells[mergeCellsFromToAdd].Merge = true;
                SetExcelText(ws, mergeCellsFromToAdd, 10, "", false, ref BaseProcessProtocolData.excelFontColor,
                                  ref BaseProcessProtocolData.excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                  OfficeOpenXml.Style.ExcelVerticalAlignment.Center, item.Name);
            }

            dataEndRow = datum - 1;
            // Row 6 labels each column of a pair, setting then measure, and sets each of these
            // columns to width 6.63.
            for (int i = 0; i < _mi.Count; i++)
            {
                mergeCellsFromToAdd = OfficeOpenXml.ExcelCellBase.GetAddress(6, (dataEndRow = dataEndRow + 1));
                SetExcelText(ws, mergeCellsFromToAdd, 9, "", false, ref BaseProcessProtocolData.excelFontColor,
                                   ref BaseProcessProtocolData.excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                       OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
                ws.Column(dataEndRow).Width = 6.63;

                mergeCellsFromToAdd = OfficeOpenXml.ExcelCellBase.GetAddress(6, (dataEndRow = dataEndRow + 1));
                SetExcelText(ws, mergeCellsFromToAdd, 9, "", false, ref BaseProcessProtocolData.excelFontColor,
                                   ref BaseProcessProtocolData.excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                       OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(dataEndRow).Width = 6.63;
            }

            dataEndRow = datum + concurrentMeasureCount;
            // Draws a thin outline around the block from row 4 to the last record row (6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT) over all 16 columns.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum),
                 OfficeOpenXml.ExcelCellBase.GetAddress(4, dataEndRow), 
                       OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), 
                           OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, dataEndRow), 
                               OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            dataEndRow = datum + concurrentMeasureCount;
            mergeCellsFromToAdd = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, dataEndRow);
            ws.Cells[mergeCellsFromToAdd].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[mergeCellsFromToAdd].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            dataEndRow = datum;
            dataEndRow += concurrentMeasureCount;
            mergeCellsFromToAdd = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, dataEndRow);
            ws.Cells[mergeCellsFromToAdd].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // Puts a dotted left edge on the first channel's measure column for the whole height,
            // splitting it from its setting column.
            dataEndRow = datum + 1;
            mergeCellsFromToAdd = OfficeOpenXml.ExcelCellBase.GetAddress(6, dataEndRow, 
                6 + DAILY_REPORT_TOTAL_RECORD_COUNT, dataEndRow);
            ws.Cells[mergeCellsFromToAdd].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            // Moves to each channel's last column: 2 ahead for setting-plus-measure channels and 1
            // otherwise. It gives that column a thin right edge, and a dotted left edge when the
            // channel has two columns.
            dataEndRow = datum - 1;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue) { dataEndRow = dataEndRow + 2; }
                else { dataEndRow = dataEndRow + 1; }

                mergeCellsFromToAdd = OfficeOpenXml.ExcelCellBase.GetAddress(5, dataEndRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, dataEndRow);
                ws.Cells[mergeCellsFromToAdd].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
                if (item.UseSettingValue) { ws.Cells[mergeCellsFromToAdd].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted; }

              }

            dataEndRow = datum + concurrentMeasureCount;

            // Record rows start at row 7. Each gets a dotted bottom edge, except the last record
            // row, which the outline already closes.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                mergeCellsFromToAdd = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum, i + 7, dataEndRow);
                ws.Cells[mergeCellsFromToAdd].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// datum is a local copy here, so stepping it per channel (2 columns with setting, 1
        /// without) never moves the caller's position. The step must match the layout so that
        /// values land under their headers.
        /// </summary>
        private void ExcelPrintDataForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<UInt16, Common.LogValue[]> logValues)
        {
            if (ws == null)
            {
                return;
            }

            if (logValues == null)
            {
                return;
            }

            foreach(var item in _mi)
            {
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);


                if (item.UseSettingValue)
                {
                    datum += 2;
                }
                else
                {
                    datum += 1;
                }

            }
            


        }

        /// <summary>
        /// Fills items with the channel names in _mi order and returns the count, or -1 when items
        /// is null. The position of a name matches the index expected by GetTrendDataItemAddress.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null)
            {
                return -1;
            }

            items.Clear();

            foreach(var item in _mi) { items.Add(item.Name); }
            


            return items.Count();

        }

        /// <summary>
        /// Returns UInt16.MaxValue when index is past the last channel. A negative index passes
        /// this check and makes the List indexer throw ArgumentOutOfRangeException.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            if(_mi.Count <= index)
            {
                return UInt16.MaxValue;
            }

            return _mi[index].Address;
        }

        #region Polling Process

        /// <summary>
        /// Two requests make one full poll cycle. GetPollingData answers indexes 0 and 1, and
        /// CheckRecvData expects their replies in that order.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds a Modbus read-holding-registers frame: id, function 0x03, start address, register
        /// count, then CRC. Index 0 reads 100 registers from 200, and index 1 reads 74 from 300,
        /// which covers 200–373 in total. Any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 val;
            byte[] pkt = null;

            if (index == 0)
            {
                byte[] txBytes = new byte[8];
                txBytes[0] = id;
                txBytes[1] = 0x03;
                val = 200;
                // On a little-endian host BitConverter puts the low byte at [0], so writing pkt[1]
                // then pkt[0] sends the value high byte first.
                pkt = BitConverter.GetBytes(val);

                txBytes[2] = pkt[1];
                txBytes[3] = pkt[0];

                val = 100;
                pkt = BitConverter.GetBytes(val);

                txBytes[4] = pkt[1];
                txBytes[5] = pkt[0];

                // The CRC covers only the first six bytes and goes into the last two, in the byte
                // order of the returned value.
                val = Util.CRC.GetCRC16(txBytes, 6);
                pkt = BitConverter.GetBytes(val);

                txBytes[6] = pkt[1];
                txBytes[7] = pkt[0];

                return txBytes;
            }
            else if (index == 1)
            {
                byte[] txBytes = new byte[8];
                txBytes[0] = id;
                txBytes[1] = 0x03;
                val = 300;
                pkt = BitConverter.GetBytes(val);

                txBytes[2] = pkt[1];
                txBytes[3] = pkt[0];

                val = 74;
                pkt = BitConverter.GetBytes(val);

                txBytes[4] = pkt[1];
                txBytes[5] = pkt[0];
                val = Util.CRC.GetCRC16(txBytes, 6);
                pkt = BitConverter.GetBytes(val);

                txBytes[6] = pkt[1];
                txBytes[7] = pkt[0];

                return txBytes;
            }



            return null;
        }

        /// <summary>
        /// Accepts the two poll replies in order and returns true only when the second one
        /// completes the buffer. A reply of the wrong length clears the buffer, and the cycle has
        /// to start again from the first request. A second-size reply that arrives while the buffer
        /// is empty is dropped.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // 100 registers give 200 data bytes plus id, function, byte count and 2 CRC bytes,
                // for 205 in total. The header stays in the buffer and the trailing 2 bytes are
                // left out.
                if (length == 205)
                {   // 정상패킷이 200 + 5byte
                    controller.BufferingData(packet, 0, length - 2);
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }
            else
            {
                // 74 registers give 148 data bytes plus 5, for 153 in total. Copying starts at
                // offset 3, past the id, function and byte count, so the register data follows the
                // first block's data behind a single header.
                if (length == 153)
                {   // 정상패킷이 148 + 5byte
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }

            return false;
        }

        #endregion

        /// <summary>
        /// Each channel takes 100 pixels with a setting column and 50 without, which gives 800 for
        /// the eight channels defined here. PrintLogData uses this as the width of the title cell.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int result = 0;

            foreach (var item in _mi)
            {
                if(item.UseSettingValue) { result += 100; }
                else { result += 50; }
            }
            return result;
        }

        /// <summary>
        /// Draws three header rows starting at y = 70: the controller name (30 high), the channel
        /// names (20 high), and the setting/measure labels (20 high). It then hands each channel's
        /// column to PrintLogDataItem. currXPos lays out the headers, while the final loop moves
        /// leftOffset itself. leftOffset is a by-value parameter, so the caller's value is
        /// unchanged.
        /// </summary>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<UInt16, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {

            int currXPos = 0;
            int currYPos = 70;

            int measCellWidth = GetPrintPageWidth();
            int widthForOne = 50;
            int widthForTwo = widthForOne * 2;
            int cellHeight = 20;
            int controllerCellHeight = 30;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, currXPos + leftOffset, currYPos, measCellWidth, controllerCellHeight, mSFAlignmentCenter);
            currYPos += controllerCellHeight;
            foreach (var item in _mi)
            {

                // The widths must match GetPrintPageWidth and the final loop, otherwise names,
                // labels and data columns fall out of line.
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, currXPos + leftOffset, currYPos, widthForTwo, cellHeight, mSFAlignmentCenter);
                    currXPos += widthForTwo;
                }
                else
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, currXPos + leftOffset, currYPos, widthForOne, cellHeight, mSFAlignmentCenter);
                    currXPos += widthForOne;
                }   
               
            }

            currYPos += cellHeight;
            currXPos = 0;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, currXPos + leftOffset, currYPos, widthForOne, cellHeight, mSFAlignmentCenter);
                    currXPos += widthForOne;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, currXPos + leftOffset, currYPos, widthForOne, cellHeight, mSFAlignmentCenter);
                    currXPos += widthForOne;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, currXPos + leftOffset, currYPos, widthForOne, cellHeight, mSFAlignmentCenter);
                    currXPos += widthForOne;
                }
             }
            currYPos += cellHeight;
            int lastYPos = currYPos;
            // Each channel's log values are printed below the headers, starting at currYPos, in a
            // column shifted by the widths of the channels before it.
            foreach (var item in _mi)
            {
                PrintLogDataItem(g, item.Address, logValues, leftOffset, currYPos, item.UseSettingValue, PageNo);

                if (item.UseSettingValue)
                {
                    leftOffset += widthForTwo;
                }
                else
                {
                    leftOffset += widthForOne;
                }
            }
        }
       
        #region GetDetailView

        /// <summary>
        /// InitializeUI is called before the view is returned, so callers receive a view whose UI
        /// is already built.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            XProtocol.DetailView.BaseDetailView detailView = new XProtocol.DetailView.DV_CleanRoom_MVD_V100(controller);
            detailView.InitializeUI();

            return detailView;
        }

        #endregion

        #region GetControllerItem

        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            ControllerItem controllerItem;

            // Four value slots, each labelled with the dp resource text and a channel pair (1/2
            // through 7/8). UpdateUIForControllerItem fills the same four slots in the same pair
            // order.
            controllerItem = new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                 string.Format("{0} 1/2", Res2Str("dp")), "",
                                 string.Format("{0} 3/4", Res2Str("dp")), "",
                                   string.Format("{0} 5/6", Res2Str("dp")), "",
                                         string.Format("{0} 7/8", Res2Str("dp")), "",                                          
                                          4 , false, false, false);

            return controllerItem;
        }

        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Shows each channel pair as "a / b" from the measured registers 230–237 scaled by 0.1,
        /// with the unit chosen by register 289. Each pair's selectors (290/291 for 1/2, up to
        /// 296/297 for 7/8) decide which side shows a value. For example, selectors 1 and 0 with
        /// register 230 = 123 give "12.3㎩ / -".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] tempData = new byte[2];
            // MVD1/2
            Int16 destvlvType = Util.CalAddress.mGetConverterAddrToInt16(packet, 289);
            Int16 destvlvUse;
            string unit;
            // 0 selects ㎩ and any other value selects ㎜H₂O, the same rule as GetControllingString
            // uses for register 289.
            if (destvlvType == 0)
            {
                unit = "㎩";
            }
            else
            {
                unit = "㎜H₂O";
            }
            // destvlvType is reused: it first holds the selector and is then overwritten with the
            // measured raw value. The selector must be tested before it is overwritten.
            destvlvType = Util.CalAddress.mGetConverterAddrToInt16(packet, 290);
            destvlvUse = Util.CalAddress.mGetConverterAddrToInt16(packet, 291);
            // The slot is hidden only when both selectors are exactly 0. A negative selector still
            // shows the slot, as "- / -" or with one dash.
            if (destvlvType == 0 && destvlvUse == 0)
            {
                item.IsShowValue1 = false;
            }
            else
            {
                StringBuilder value = new StringBuilder();
                if (destvlvType > 0)
                {
                    destvlvType = Util.CalAddress.mGetConverterAddrToInt16(packet, 230);
                    value.AppendFormat("{0:F1}{1} / ",
                                      destvlvType * 0.1,
                                     unit);
                }
                else
                {
                    value.Append("- / ");
                }
                if (destvlvUse > 0)
                {
                    destvlvType = Util.CalAddress.mGetConverterAddrToInt16(packet, 231);
                    value.AppendFormat("{0:F1}{1}",
                                      destvlvType * 0.1,
                                      unit);
                }
                else
                {
                    value.Append("-");
                }
                item.Value1Current = value.ToString();
                item.IsShowValue1 = true;
            }

            // MVD3/4
            destvlvType = Util.CalAddress.mGetConverterAddrToInt16(packet, 292);
            destvlvUse = Util.CalAddress.mGetConverterAddrToInt16(packet, 293);
            if (destvlvType == 0 && destvlvUse == 0)
            {
                item.IsShowValue2 = false;
            }
            else
            {
                StringBuilder value = new StringBuilder();
                if (destvlvType > 0)
                {
                    destvlvType = Util.CalAddress.mGetConverterAddrToInt16(packet, 232);
                    value.AppendFormat("{0:F1}{1} / ",
                                       destvlvType * 0.1,
                                       unit);
                }
                else
                {
                    value.Append("- / ");
                }
                if (destvlvUse > 0)
                {
                    destvlvType = Util.CalAddress.mGetConverterAddrToInt16(packet, 233);
                    value.AppendFormat("{0:F1}{1}",
                                        destvlvType * 0.1,
                                        unit);
                }
                else
                {
                    value.Append("-");
                }
                item.Value2Current = value.ToString();
                item.IsShowValue2 = true;
            }

            // MVD5/6
            destvlvType = Util.CalAddress.mGetConverterAddrToInt16(packet, 294);
            destvlvUse = Util.CalAddress.mGetConverterAddrToInt16(packet, 295);
            if (destvlvType == 0 && destvlvUse == 0)
            {
                item.IsShowValue3 = false;
            }
            else
            {
                StringBuilder value = new StringBuilder();
                if (destvlvType > 0)
                {
                    destvlvType = Util.CalAddress.mGetConverterAddrToInt16(packet, 234);
                    value.AppendFormat("{0:F1}{1} / ",
                                        destvlvType * 0.1,
                                        unit);
                }
                else
                {
                    value.Append("- / ");
                }
                if (destvlvUse > 0)
                {
                    destvlvType = Util.CalAddress.mGetConverterAddrToInt16(packet, 235);
                    value.AppendFormat("{0:F1}{1}",
                                        destvlvType * 0.1,
                                        unit);
                }
                else
                {
                    value.Append("-");
                }
                item.Value3Current = value.ToString();
                item.IsShowValue3 = true;
            }

            // MVD7/8
            destvlvType = Util.CalAddress.mGetConverterAddrToInt16(packet, 296);
            destvlvUse = Util.CalAddress.mGetConverterAddrToInt16(packet, 297);
            if (destvlvType == 0 && destvlvUse == 0)
            {
                item.IsShowValue4 = false;
            }
            else
            {
                StringBuilder value = new StringBuilder();
                if (destvlvType > 0)
                {
                    destvlvType = Util.CalAddress.mGetConverterAddrToInt16(packet, 236);
                    value.AppendFormat("{0:F1}{1} / ",
                                        destvlvType * 0.1,
                                        unit);
                }
                else
                {
                    value.Append("- / ");
                }

                if (destvlvUse > 0)
                {
                    destvlvType = Util.CalAddress.mGetConverterAddrToInt16(packet, 237);
                    value.AppendFormat("{0:F1}{1}",
                                        destvlvType * 0.1,
                                        unit);
                }
                else
                {
                    value.Append("-");
                }
                item.Value4Current = value.ToString();
                item.IsShowValue4 = true;
            } 


           // Running and warning come from flags already set on the controller, not from this
           // packet. Reaching this point marks the item as connected.
           item.IsRunning = controller.IsRunning;
           item.IsWarning = controller.IsWarning;
           item.IsConnected = true;
        }

        #endregion


        #region FloorPlanPanel

        /// <summary>
        /// Floor-plan drawing is handed entirely to the matching FPP singleton with the same
        /// packet.
        /// </summary>
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            XProtocol.FPPProcess.FPP_CleanRoomMVD_V100.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region RunControl

        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Writes the run or stop request through ChangeBit on register 254, the same register
            // CheckControllerIsRunning reads, and passes the labels used for the change record.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 254, 2, bRun, "Run", "Stop");
        }

        #endregion

        #region SetClock

        public void SetClock(Common.Controller controller)
        {

        }
        #endregion


    }
}
