/*
 * Maps one temperature controller's block of holding registers to status flags, alarm lists, trend
 * logs, Excel sheets, printed pages and UI items for the rest of the program. The private
 * constructor builds three lists that every other method reads: one polling block, one measurement
 * item (temperature at 209 with its set point at 228) and one alarm word at 225. Register data
 * arrives as byte arrays or as controller.recent_data, which is indexed by register address minus
 * the polling start of 200. Trend methods accumulate values per measurement item, SummaryTrendData
 * turns them into statistics and clears the buffer, and the Excel and print methods lay out one or
 * two columns per item.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Drawing;

using Util;
using XControls;

using XLanguage;
using OfficeOpenXml;
using ExcelRowColum = OfficeOpenXml.ExcelRow;
using ExcelStyle = OfficeOpenXml.Style;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Shares Excel, printing and trend helpers with BaseProcessProtocolData, and every member
    /// reads the shared lists set up once by the private constructor.
    /// </summary>
    class PT_TIC2M_IXLETRO_OEM_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region 1. Singleton pattern
        /// <summary>
        /// 단일 인스턴스는 volatile로 선언 => 변수의 동시 접근.
        /// 동기화 처리를 위한 syncRoot 변수 선언 필요
        /// </summary>
        private static volatile PT_TIC2M_IXLETRO_OEM_V100 _instance = null;

        /// <summary>
        /// Lock object for the instance check below, so that the constructor runs at most once.
        /// </summary>
        private static object syncRoot = new Object();
                
        /// <summary>
        /// Singleton class 인스턴트 제공
        /// </summary>
        /// <returns>Singleton class의 reference</returns>
        public static PT_TIC2M_IXLETRO_OEM_V100 Instance()
        {
            // 인스턴스가 생성되지 않았다면 syncRoot개체를 대상으로 lock
            // => syncRoot개체가 lock에 잡힌 동안 다른 스레드의 진입은 막혀 있음을 보장
            if (null == _instance)
            {
                // Reached only while no instance exists; after the first creation, callers return
                // through the unlocked check without taking the lock.
                lock (syncRoot)
                {
                    // lock에 진입후 한번더 null 검사 수행
                    // 만일 null 검사를 하지 않는다면 첫번째 스레드가 lock에 들어와 인스턴스 생성
                    // 후 빠져나간 다음에 그 다음 스레드가 lock에 보장되어도 lock이 걸리기 때문에 
                    // 결론적으로 중복 생성됨
                    if (null == _instance)
                    {
                        // The constructor fills _polling, _mi and _alarm_items before the
                        // reference is published, so later callers see the finished lists.
                        _instance = new PT_TIC2M_IXLETRO_OEM_V100();
                    }
                }
            }

            return _instance;
        }
        #endregion

        #region 2. Constructor
        private PT_TIC2M_IXLETRO_OEM_V100()
        {
            // One read of 58 registers from 200 covers addresses 200 to 257, which includes every
            // address used below (209, 224, 225, 228, 251 and the 228 to 255 settings).
            _polling = new List<PollingItem>();
            _polling.Add(new PollingItem()
            {
                Index = 1,
                Function = 3, // read holding register
                StartAddress = 200,
                Quantity = 58,
            });

            // Each entry produces one trend column, or two when UseSettingValue is set: here the
            // raw value at 209 times 0.1 gives degrees, so a raw 253 becomes 25.3.
            _mi = new List<MeasurementItem>();
            // measurement items for trend data
            _mi.Add(new MeasurementItem()
            {
                Address = 209,
                Name = Res2Str("temper"),
                Unit = @"℃",
                Multiply = 0.1,
                SettingAddress = 228,
                UseSettingValue = true,
            });
            // Each AlarmItems group reads one register and tests the bits added to it.
            _alarm_items = new List<AlarmItems>();

            // Alarm word at 225; the same register decides CheckControllerIsWarning.
            AlarmItems ai = new AlarmItems(225);		
            // The first argument is the key reported by CheckWarningData and the second is the bit
            // tested, so bit 4 reports index 9.
            ai.AddItem(1, 0, Res2Str("comp"));
            ai.AddItem(2, 1, Res2Str("heater"));
            ai.AddItem(4, 2, Res2Str("sensor_alarm"));
            ai.AddItem(8, 3, Res2Str("alarm_high_temper"));
            ai.AddItem(9, 4, Res2Str("alarm_low_temper"));
            _alarm_items.Add(ai);
        }
        #endregion

        #region 3. IProcessProtocol 인터페이스 구현
        /// <summary>
        /// Builds the log text for a changed setting, chosen by register address; addresses not
        /// listed below return an empty string.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string retv = string.Empty;
            // Each group sets its own rule for when a value is shown as "unused" or as a named
            // choice instead of a number.
            switch (address)
            {
                case 228: //_addr_range_sva
                case 229: //_addr_dead_range_sva
                case 253:
                    retv = string.Format(@"{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 230: //_addr_temp_meassure
                case 231: //_addr_temp_meassure_diff
                case 232: //_addr_temp_measure_diff_up_down 
                case 233: //_addr_hot_time 
                case 234: //_addr_target_temp_diff 
                case 235:
                case 236: //_addr_run_remain_time 
                case 237: //_addr_switch_change_time
                case 254: //_addr_compasitor_run_min
                case 255: //_addr_heater_run_min:
                    // For these times and differences a value of 0 means the function is off, so
                    // the text shows "unused" instead of "0".
                    if (value == 0)
                    {
                        retv = string.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else
                    {
                        retv = string.Format(@"{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 238:	// _addr_diff_high_temp : 정상도(-20.0도부터)
                case 239:	// _addr_diff_low_temp
                    // The value -40.1 marks these high and low limits as off; any other value,
                    // such as -20.0, is printed with its unit.
                    if (value == -40.1)
                    {
                        retv = string.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else
                    {
                        retv = string.Format(@"{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 243:	// _addr_error_alarm_sel_1
                case 244:	// _addr_error_alarm_sel_2
                    // Selector registers: 0 and 1 name the compressor and heater outputs, and any
                    // other value, such as 2, is shown as the warning choice.
                    if (value == 0)
                    {
                        retv = string.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp"));
                    }
                    else if (value == 1)
                    {
                        retv = string.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    }
                    else
                    {
                        retv = string.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("warning"));
                    }
                    break;
                // Same as above except that values other than 0 and 1 name remote stop.
                case 246:	// _addr_error_range_sel_storage
                case 247:
                    if (value == 0)
                    {
                        retv = string.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp"));
                    }
                    else if (value == 1)
                    {
                        retv = string.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    }
                    else
                    {
                        retv = string.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("remote_stop"));
                    }
                    break;
            }

            // Stays empty when the address matches no case.
            return retv;
        }

        /// <summary>
        /// Returns -1 for a null list, and otherwise the number of active alarms written into it as
        /// key and name.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (null == items)
            {
                return -1;
            }

            // The dictionary is filled fresh on each call, so alarms that have cleared drop out.
            items.Clear();

            int value = 0;

            foreach (AlarmItems ai in _alarm_items)
            {
                // Reads the 16-bit word at the group's register; 225 here.
                value = CalAddress.mGetConverterAddrToUInt16(data, ai.Address);
                
                foreach (AlarmItem ais in ai.Items.Values)
                {
                    // Example: a word of 0x0011 has bits 0 and 4 set and yields keys 1
                    // (compressor) and 9 (low temperature alarm).
                    if (((value >> ais.BitIndex) & 1) > 0)
                    {
                        // Dictionary.Add throws if a key repeats, so keys must be unique across
                        // all groups.
                        items.Add(ais.Index, ais.ItemName);
                    }
                }
            }

            return items.Count();
        }

       
        #region check for running, error status
        /// <summary>
        /// Running state comes from bit 3 of register 224.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            int value = CalAddress.mGetConverterAddrToUInt16(data, 224);
            // Example: a word of 0x000C has bit 3 set and returns true; 0x0004 returns false.
            bool retv = (((value & 0x08)) > 0 ? true : false);

            return retv;
        }

        /// <summary>
        /// Any nonzero alarm word at 225 counts as a warning, whether or not the bit is one of
        /// those listed in the constructor.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            int value = CalAddress.mGetConverterAddrToUInt16(data, 225);
            bool retv = (value > 0 ? true : false);

            return retv;
        }
        #endregion

        #region Trend log data
        /// <summary>
        /// Adds the current reading of each measurement item to the trend buffer at slot pos, which
        /// follows the item's order in _mi.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            int pos = 0;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.CheckUsing)
                {
                    // Offsets into recent_data are address minus 200, the polling start; for
                    // example 209 maps to index 9.
                    if (controller.recent_data[mi.UseAddress - _polling[0].StartAddress] == mi.UseValue)
                    {
                        if (mi.UseReplaceAddr)
                        {
                            // When the check register holds ReplaceValue, the replacement register
                            // is logged in the item's slot instead of its own address.
                            if (controller.recent_data[mi.ReplaceCheckAddr - 200] == mi.ReplaceValue)
                                AccumTrend(controller, mi.ReplaceAddr - 200, mi.Multiply, pos);
                            else
                                AccumTrend(controller, mi.Address - 200, mi.Multiply, pos);
                        }
                        else
                        {
                            AccumTrend(controller, mi.Address - 200, mi.Multiply, pos);
                        }
                    }
                }
                else
                {
                    AccumTrend(controller, mi.Address - 200, mi.Multiply, pos);
                }

                // Advances for every item, logged or not, so slots stay aligned with _mi indexes
                // used by SummaryTrendData and GetTrendDataItemAddress.
                pos++;
            }
        }

        //// _mi is used by the function SummaryTrendData() 
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            // Turns the buffered trend values into per-item statistics, then empties the buffer
            // and restarts its time window.
            Common.TrendLogItems items = new Common.TrendLogItems(controller);

            int pos = 0;
            foreach (MeasurementItem mi in _mi)
            {
                // The set point is read as raw times 0.1 from recent_data; for 228 the index is
                // 28, so a raw 250 passes 25.0.
                StatTrendData(controller, items, mi.Address, pos, MultiplyToRoundNumber(mi.Multiply), mi.UseSettingValue ? (controller.recent_data[mi.SettingAddress - _polling[0].StartAddress] * 0.1) : 0, mi.UseSettingValue);
                pos++;
            }
            // trend log buffer clear
            controller.ClearLoggingBuffer();
            // Clearing must follow the statistics call, since StatTrendData reads the same buffer;
            // the timestamp starts the next period.
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        #region Excel Save
        //// _mi is used by the function ExcelPrintData() 
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Common.Controller controller, 
            Dictionary<UInt16, Common.LogValue[]> log)
        {
            // Any exception while writing returns false, and datum then stays where it was.
            try
            {
                // The frame and headers are drawn first at column datum, then the values go into
                // the same columns.
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);
                // Moves datum past this controller's columns: two for an item with a set point,
                // one otherwise; here datum grows by 2.
                foreach (MeasurementItem mi in _mi)
                {
                    if (mi.UseSettingValue)
                        datum += 2;
                    else
                        datum += 1;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Lists each measurement item with its sub-columns: "measure" alone, or "measure" plus
        /// "setting" at the same address, with the flag set to true on the setting.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup group = new Common.ExcelDraw.ExcelTrendGroup();
            group.GroupTitle = controller.Name;
            Common.ExcelDraw.ExcelTrenditems etis = null;            

            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    etis = new Common.ExcelDraw.ExcelTrenditems(mi.Name,
                        new Common.ExcelDraw.ExcelTrenditem[]
                        {
                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), mi.Address, false),
                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), mi.Address, true),
                        }
                        );
                }
                else
                {
                    etis = new Common.ExcelDraw.ExcelTrenditems(mi.Name,
                        new Common.ExcelDraw.ExcelTrenditem[]
                        {
                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), mi.Address, false),
                        }
                        );
                }

                group.list.Add(etis);
            }
            return group;
        }

        /// <param name="datum">A column of excel for offset</param>
        private void ExcelBaseLayout(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            // Rows are fixed (4 controller name, 5 item names, 6 sub-labels, then data), while
            // columns start at datum; variables named row hold column numbers, since GetAddress
            // takes row first.
            if (null == ws)
                return;

            int row = 0;
            string cellAddress = string.Empty;

            // cnt becomes the total column count minus one, so datum + cnt is the last column;
            // with one set-point item, cnt is 1.
            int cnt = 0;
            foreach (MeasurementItem mi in _mi)
                cnt += mi.UseSettingValue ? 2 : 1;
            cnt--;
            row = datum + cnt;

            //// merge the cell of controller name
            cellAddress = ExcelRange.GetAddress(4, datum, 4, row);
            // Example: with datum 10 the name spans columns 10 to 11 of row 4.
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10f, string.Empty, true, ref excelFontColor,
                ref excelCellColor, ExcelStyle.ExcelHorizontalAlignment.CenterContinuous, ExcelStyle.ExcelVerticalAlignment.Center, controllerName);

            // The constant is used as a row number: item names go in row 5.
            const ushort FIXED_COL_TREND = 5;

            //// measurement name items
            row = datum;
            foreach (MeasurementItem mi in _mi)
            {
                // Arguments are evaluated left to right, so the start column is taken before
                // ++row; a set-point item merges two columns, e.g. 10 to 11, and the ++row below
                // moves to 12.
                cellAddress = ExcelRange.GetAddress(FIXED_COL_TREND, row, FIXED_COL_TREND, mi.UseSettingValue ? ++row : row);
                ws.Cells[cellAddress].Merge = true;
                SetExcelText(ws, cellAddress, 10f, string.Empty, false, ref excelFontColor, ref excelCellColor3,
                    ExcelStyle.ExcelHorizontalAlignment.CenterContinuous, ExcelStyle.ExcelVerticalAlignment.Center, mi.Name);
                ++row;
            }

            // Also a row number: the "setting" and "measure" labels go in row 6, and data follows
            // beneath.
            const int FIXED_ROW_TREND = 6;
            const float DEFAULT_WIDTH = 9.0F;

            //// Description items
            row = datum;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    // A set-point item puts "setting" in its first column and "measure" in the
                    // next.
                    cellAddress = ExcelRange.GetAddress(FIXED_ROW_TREND, row);
                    SetExcelText(ws, cellAddress, 9f, string.Empty, false, ref excelFontColor, ref excelCellColor6,
                        ExcelStyle.ExcelHorizontalAlignment.CenterContinuous, ExcelStyle.ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(row).Width = DEFAULT_WIDTH;
                    ++row;
                }

                cellAddress = ExcelRange.GetAddress(FIXED_ROW_TREND, row);
                SetExcelText(ws, cellAddress, 9f, string.Empty, false, ref excelFontColor, ref excelCellColor6,
                    ExcelStyle.ExcelHorizontalAlignment.CenterContinuous, ExcelStyle.ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(row).Width = DEFAULT_WIDTH;
                ++row;
            }

            //// Borders Style
            row = datum + cnt;
            // Outlines the whole block from row 4 to the last data row, 6 plus
            // DAILY_REPORT_TOTAL_RECORD_COUNT.
            SetBorderAround(ws, ExcelRange.GetAddress(4, datum), ExcelRange.GetAddress(4, row),
                ExcelRange.GetAddress(FIXED_ROW_TREND + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelRange.GetAddress(FIXED_ROW_TREND + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                ExcelStyle.ExcelBorderStyle.Thin);

            row = datum + cnt;
            cellAddress = ExcelRange.GetAddress(FIXED_COL_TREND, datum, FIXED_COL_TREND, row);
            ws.Cells[cellAddress].Style.Border.Top.Style = ExcelStyle.ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelStyle.ExcelBorderStyle.Thin;

            row = datum;
            row += cnt;
            cellAddress = ExcelRange.GetAddress(FIXED_ROW_TREND, datum, FIXED_ROW_TREND, row);
            ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelStyle.ExcelBorderStyle.Thin;

            row = datum;
            // Dotted line on the right of the first column through all data rows, which for a
            // set-point item splits setting from measure.
            cellAddress = ExcelRange.GetAddress(FIXED_ROW_TREND, row, FIXED_ROW_TREND + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelStyle.ExcelBorderStyle.Dotted;

            // Starts one column before datum so that the step below lands on each item's last
            // column.
            row = datum - 1;
            foreach (MeasurementItem mi in _mi)
            {
                // Each item's last column gets a solid right edge from row 5 down; set-point items
                // also get a dotted left edge there.
                row += mi.UseSettingValue ? 2 : 1;
                cellAddress = ExcelRange.GetAddress(FIXED_COL_TREND, row, FIXED_ROW_TREND + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
                ws.Cells[cellAddress].Style.Border.Right.Style = ExcelStyle.ExcelBorderStyle.Thin;
                if (mi.UseSettingValue)
                    ws.Cells[cellAddress].Style.Border.Left.Style = ExcelStyle.ExcelBorderStyle.Dotted;
            }

            row = datum + cnt;
            // Dotted lines under each data row except the last, from row 7 on; the bottom of the
            // last row comes from the outline above.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cellAddress = ExcelRange.GetAddress(i + FIXED_ROW_TREND + 1, datum, i + FIXED_ROW_TREND + 1, row);
                ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelStyle.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the logged values per item into columns starting at datum; the datum here is a
        /// copy, so the caller's value does not move.
        /// </summary>
        private void ExcelPrintData(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<UInt16, Common.LogValue[]> logValues)
        {
            if (null == ws)
                return;

            if (null == logValues)
                return;

            //// Measurement Items
            foreach (MeasurementItem mi in _mi)
            {
                // The flag tells the helper to fill a setting column as well as the measured one.
                ExcelPrintLogValues(ws, logValues, mi.Address, datum, mi.UseSettingValue);
                if (mi.UseSettingValue)
                    datum += 2;
                else
                    datum += 1;
            }
        }
        #endregion

        #endregion        
        #region Graph Create
        /// <summary>
        /// Fills the list with item names in _mi order, matching the index used by
        /// GetTrendDataItemAddress; returns -1 for a null list.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (null == items)
            {
                return -1;
            }

            items.Clear();

            foreach (MeasurementItem mi in _mi)
            {
                items.Add(mi.Name);
            }

            return items.Count();
        }

        /// <summary>
        /// Returns 65535 when the index is at or past the end of _mi.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            if (_mi.Count <= index)
                return 65535;

            return _mi[index].Address;
        }
        #endregion

        #region Polling int packet 포함
        /// <summary>
        /// A single polling block is reported as -1, as it is with the one block set in the
        /// constructor.
        /// </summary>
        public int GetPollingDataCount()
        {
            return (_polling.Count == 1) ? -1 : _polling.Count;
        }
        /// <summary>
        /// Builds a request only when there is more than one block and the index is in range; with
        /// the single block set up here it returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            if (_polling.Count > 1)
            {
                if (index < _polling.Count)
                    return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);
                else
                    return null;
            }
            else
                return null;
        }

        /// <summary>
        /// Always reports that a packet was not handled here.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            return false;
        }
        #endregion        
        #region Data printing
        const int DEFAULT_COLUMN_WIDTH_1 = 50;
        const int DEFAULT_COLUMN_WIDTH_2 = 100;

        /// <summary>
        /// Adds 100 for each set-point item and 50 for each other item; here the width is 100.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int width = 0; 
            foreach (MeasurementItem mi in _mi)
            {
                width += mi.UseSettingValue ? DEFAULT_COLUMN_WIDTH_2 : DEFAULT_COLUMN_WIDTH_1;
            }

            return width;
        }

        /// <summary>
        /// Draws rows from top 70: the controller name box (30 high), then item titles at 100,
        /// sub-labels at 120 and values from 140.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller, Dictionary<UInt16, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            const int TOP_MARGIN = 70;
            const int HORIZONTAL_CELL_HEIGHT = 20;
            const int CONTROLLER_NAME_BOX_HEIGHT = 30;

            int curLeft = 0;
            int curTop = TOP_MARGIN;
            int pageWidth = GetPrintPageWidth();

            int columnWidth1 = DEFAULT_COLUMN_WIDTH_1;
            // Equals DEFAULT_COLUMN_WIDTH_2, so title widths match GetPrintPageWidth.
            int columnWidth2 = DEFAULT_COLUMN_WIDTH_1 * 2;

            // The name box spans the whole page width, the sum of all item columns.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, curTop, pageWidth, CONTROLLER_NAME_BOX_HEIGHT, mSFAlignmentCenter);
            curTop += CONTROLLER_NAME_BOX_HEIGHT;
            
            // draw title
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + curLeft, curTop, columnWidth2, HORIZONTAL_CELL_HEIGHT, mSFAlignmentCenter);
                    curLeft += columnWidth2;
                }
                else
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + curLeft, curTop, columnWidth1, HORIZONTAL_CELL_HEIGHT, mSFAlignmentCenter);
                    curLeft += columnWidth1;

                }
            }
            // curLeft goes back to 0 so the label row lines up under the titles.
            curTop += HORIZONTAL_CELL_HEIGHT;
            curLeft = 0;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + curLeft, curTop, columnWidth1, HORIZONTAL_CELL_HEIGHT, mSFAlignmentCenter);
                    curLeft += columnWidth1;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + curLeft, curTop, columnWidth1, HORIZONTAL_CELL_HEIGHT, mSFAlignmentCenter);
                    curLeft += columnWidth1;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + curLeft, curTop, columnWidth1, HORIZONTAL_CELL_HEIGHT, mSFAlignmentCenter);
                    curLeft += columnWidth1;
                }
            }
            curTop += HORIZONTAL_CELL_HEIGHT;

            // leftOffset itself moves here, so each value column starts where its header was
            // drawn.
            foreach (MeasurementItem mi in _mi)
            {
                PrintLogDataItem(g, mi.Address, logValues, leftOffset, curTop, mi.UseSettingValue, PageNo);

                if (mi.UseSettingValue)
                    leftOffset += columnWidth2;
                else
                    leftOffset += columnWidth1;
            }
        }

        #endregion

        public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            XProtocol.DetailView.BaseDetailView dv = new DetailView.DV_TIC2M_IXLETRO_OEM_V100(controller);
            // The view is set up before it is returned, so callers get a ready view.
            dv.InitializeUI();

            return dv;
        }

        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            // Starts with the temperature label and "-℃" as a placeholder until the first reply.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), @"-℃", "", "", "",
                "", "", "", 1, false, false, false);
        }
        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            // The value is read as signed, so a raw -53 shows as "-5.3℃" with one decimal.
            short tempVal = CalAddress.mGetConverterAddrToInt16(packet, 209);
            item.Value1Current = string.Format(@"{0:F1}℃", tempVal * 0.1);
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Floor-plan updates go to the shared BaseFPPProcess instance.
            XProtocol.FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Run and stop are sent through XProtocolManager as a change at register 251 with 1
            // and the bRun flag; "Run" and "Stop" are the labels passed with it.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"),
                251, 1, bRun, @"Run", @"Stop");
        }
        /// <summary>
        /// The controller has no clock to set, so this does nothing.
        /// </summary>
        public void SetClock(Common.Controller controller)
        {
            // no function
        }
        #endregion
    }
}
