/*
 * Adapts one controller model to the shared protocol framework: one read of 70 registers starting
 * at 200 fills the controller's data, and every method here interprets that block by register
 * address. Three measured values drive trend logging, summaries, Excel sheets, printed pages and
 * the list tile: temperature at 251, humidity at 266 and defrost temperature at 252. The order of
 * _mi fixes both the trend slot index and the column order in every output. Alarms come from the
 * word at register 240, the run flag from bit 0 of register 239, and written settings are turned
 * into readable log text per register. TrendDataLogging accumulates samples that SummaryTrendData
 * later reduces and then clears, and the single shared instance is created lazily under a lock.
 */
using System.Collections.Generic;
using System.Linq;
using Util;
using Common;
using System.Windows;
using System.Drawing;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Common.ExcelDraw;
using System;

using DynamicDataDisplay;
using DynamicDataDisplay.DataSources;

using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

using System.Windows.Controls;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Register-level handler for one controller model; the lists built in the constructor are only
    /// read afterwards, and every other value comes in through the Controller argument, so one
    /// instance serves every controller of this kind.
    /// </summary>
    class PT_AHDDC201THSensorDehumiV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// volatile so that a thread taking the unlocked path in Instance sees a fully constructed
        /// object once it has been published.
        /// </summary>
        private static volatile PT_AHDDC201THSensorDehumiV100 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: once created, callers skip the lock; the second null check
        /// inside the lock stops two threads that both saw null from each building an instance.
        /// </summary>
        public static PT_AHDDC201THSensorDehumiV100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_AHDDC201THSensorDehumiV100();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Private, so Instance is the only way to obtain the object.
        /// </summary>
        private PT_AHDDC201THSensorDehumiV100() : base()
        {
            // One polling block covering registers 200 to 269; recent_data index 0 holds register
            // 200, which is why later lookups subtract 200 from an address.
            _polling = new List<PollingItem>();
            _polling.Add(new PollingItem()
            {
                Index = 1,
                Function = 3,
                StartAddress = 200,
                Quantity = 70
            });

            // Position in this list is the trend slot index used by TrendDataLogging and
            // SummaryTrendData and returned by GetTrendDataItemAddress, and it is also the column
            // order in Excel and print. Multiply 0.1 scales a raw register to display units, so
            // raw 235 becomes 23.5.
            _mi = new List<MeasurementItem>();
            // UseSettingValue gives this item a setting column beside its measure column in every
            // output; SummaryTrendData takes this item's setpoint from register 201, 202 or 203 by
            // mode rather than from SettingAddress.
            _mi.Add(new MeasurementItem()
            {
                Address = 251,
                Name = Res2Str("temper"),
                Unit = "℃",
                Multiply = 0.1,
                SettingAddress = 263,
                UseSettingValue = true
            });
            // Humidity is paired with setting register 267, which SummaryTrendData reads through
            // SettingAddress.
            _mi.Add(new MeasurementItem()
            {
                Address = 266,
                Name = Res2Str("humi"),
                Unit = "%",
                Multiply = 0.1,
                SettingAddress = 267,
                UseSettingValue = true
            });
            // No setting value, so this item takes a single measure column in Excel and print.
            _mi.Add(new MeasurementItem()
            {
                Address = 252,
                Name = Res2Str("defrost_temper"),
                Unit = "℃",
                Multiply = 0.1
            });

            // Each entry pairs a reported index with a bit of the register-240 word; as built
            // here, bit n maps to index n+1, giving indexes 1 to 12 for bits 0 to 11.
            _alarm_items = new List<AlarmItems>();
            AlarmItems ai = new AlarmItems(240);
            ai.AddItem(1, 0, Res2Str("defrost_sensor"));
            ai.AddItem(2, 1, Res2Str("air_blower"));
            ai.AddItem(3, 2, Res2Str("comp1"));
            ai.AddItem(4, 3, Res2Str("comp2"));
            ai.AddItem(5, 4, "LP");
            ai.AddItem(6, 5, "HP");
            ai.AddItem(7, 6, "OP");
            ai.AddItem(8, 7, Res2Str("defrost"));
            ai.AddItem(9, 8, Res2Str("high_temper"));
            ai.AddItem(10, 9, Res2Str("low_temper"));
            ai.AddItem(11, 10, Res2Str("lp_unstable2"));
            ai.AddItem(12, 11, Res2Str("temper_humi_sensor"));
            _alarm_items.Add(ai);
        }

        /// <summary>
        /// Builds the log line "name changed : value" for a written setting; the register address
        /// selects how the value is rendered, and any address not listed returns string.Empty.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string command = string.Empty;
            switch (address)
            {
                // Register 200 is the operating mode: 0 constant-temperature dehumidify, 1
                // heating, any other value cooling; SummaryTrendData reads the same register
                // through recent_data[0].
                case 200:
                    if (value == 0)
                        command = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("constant_temp_dehumi"));
                    else if (value == 1)
                        command = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_mode"));
                    else
                        command = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_mode"));
                    break;

                // Plain numeric settings: the value followed by the unit, so 25 with "℃" gives
                // "name changed : 25℃".
                case 201: case 202: case 203: case 204: case 205: case 206:
                case 227: case 228: case 229:
                case 233: case 234:
                case 267:
                    command = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // For these registers 0 means disabled and is shown as unused instead of a number.
                case 207: case 208: case 209: case 211:
                case 217: case 218: case 219: case 220: case 221: case 222: case 223: case 224:
                case 232:
                case 265: case 268: case 269:
                    if (value == 0)
                        command = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        command = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 210:
                    if (value == 0)
                        command = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else
                        command = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;

                // Zero is rendered as the literal LP rather than a number.
                case 212:
                    if (value == 0)
                        command = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else
                        command = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 213:
                    if (value == 0)
                        command = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else
                        command = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;

                // One register holds two ranges: values from 1 to 59 are shown with the item unit,
                // and from 60 up they count minutes offset by 59, so 60 gives 1 minute and 75
                // gives 16 minutes.
                case 214:
                    if (value == 0)
                        command = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value < 60)
                        command = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    else
                        command = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value - 59, Res2Str("minute"));
                    break;

                // Defrost method; every value above 2 means reverse cycle.
                // UpdateUIForControllerItem shows the defrost temperature only when this register
                // is not 0.
                case 225:
                    if (value == 0)
                        command = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        command = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
                    else if (value == 2)
                        command = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else
                        command = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("reverse_cycle"));
                    break;

                // Values 0 to 3 are named individually; 4 or more all map to cycle_temp.
                case 226:
                    if (value == 0)
                        command = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1)
                        command = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2)
                        command = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    else if (value == 3)
                        command = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temp_input"));
                    else
                        command = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle_temp"));
                    break;

                // -50.1 or lower means unused, so -50.1 shows unused while -50 shows "-50" with
                // the unit.
                case 230: case 231:
                    if (value <= -50.1)
                        command = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        command = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Simple on/off flags: 0 is unused and any other value is used.
                case 261:
                case 262:
                    if (value == 0)
                        command = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        command = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // 0 shows OP and any other value OHTC, both literal text.
                case 264:
                    if (value == 0)
                        command = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OP");
                    else
                        command = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OHTC");
                    break;
            }
            return command;
        }

        /// <summary>
        /// Refills items with every active alarm keyed by its index and returns how many there are,
        /// or -1 when items is null; Add would throw if two entries shared an index, and the
        /// indexes built here are unique.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            int nValue = 0;
            foreach (AlarmItems alarm in _alarm_items)
            {
                // One 16-bit word per alarm group, then each configured bit is tested; a word of
                // 0x0005 sets bits 0 and 2, adding indexes 1 and 3.
                nValue = CalAddress.mGetConverterAddrToUInt16(data, alarm.Address);
                foreach (AlarmItem item in alarm.Items.Values)
                {
                    if (((nValue >> item.BitIndex) & 0x01) > 0)
                        items.Add(item.Index, item.ItemName);
                }
            }

            return items.Count();
        }

        /// <summary>
        /// Only bit 0 of register 239 decides running; other bits of that word are ignored.
        /// RunControl writes to this same register.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int nValue = CalAddress.mGetConverterAddrToUInt16(data, 239);
            return (nValue & 0x01) > 0;
        }

        /// <summary>
        /// Any nonzero alarm word counts as a warning, including bits 12 to 15 that _alarm_items
        /// does not list, so this can be true while CheckWarningData reports 0 items.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            return CalAddress.mGetConverterAddrToUInt16(data, 240) > 0;
        }

        /// <summary>
        /// Adds one sample per measurement item into that item's slot; index advances even when a
        /// gated item is skipped, so slots stay aligned with positions in _mi.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            int index = 0;

            foreach (MeasurementItem item in _mi)
            {
                // Gated items are sampled only when their enabling register equals UseValue, and
                // may read from a replacement register when the check register matches
                // ReplaceValue.
                if (item.CheckUsing)
                {
                    if (controller.recent_data[item.UseAddress - 200] == item.UseValue)
                    {
                        if (item.UseReplaceAddr)
                        {
                            if (controller.recent_data[item.ReplaceCheckAddr - 200] == item.ReplaceValue)
                                AccumTrend(controller, item.ReplaceAddr - 200, item.Multiply, index);
                            else
                                AccumTrend(controller, item.Address - 200, item.Multiply, index);
                        }
                        else
                        {
                            AccumTrend(controller, item.Address - 200, item.Multiply, index);
                        }
                    }
                }
                else
                {
                    // Ungated items are always sampled from their own address.
                    AccumTrend(controller, item.Address - 200, item.Multiply, index);
                }

                index++;
            }
        }

        /// <summary>
        /// Reduces the samples accumulated since the last call into a TrendLogItems, passing each
        /// item's current setpoint scaled by 0.1 or 0.0 when it has none; call it at the end of a
        /// logging period, because it clears the buffer afterwards.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems tli = new TrendLogItems(controller);
            int index = 0;

            foreach (MeasurementItem item in _mi)
            {
                // The temperature setpoint register follows the mode in register 200: 0 selects
                // 201, 1 selects 202, 2 selects 203 and any other value falls back to 201; mode 1
                // with register 202 holding 180 gives a setpoint of 18.0.
                if (item.Address == 251)
                {
                    int unit = controller.recent_data[0];
                    ushort settingAddress = 201;
                    if (unit == 1)
                        settingAddress = 202;
                    else if (unit == 2)
                        settingAddress = 203;
                    StatTrendData(controller, tli, item.Address, index, MultiplyToRoundNumber(item.Multiply),
                        item.UseSettingValue ? controller.recent_data[settingAddress - 200] * 0.1 : 0.0, item.UseSettingValue);
                }
                else
                {
                    // Other items read their own SettingAddress, so humidity takes register 267;
                    // items without a setting pass 0.0 and false.
                    StatTrendData(controller, tli, item.Address, index, MultiplyToRoundNumber(item.Multiply),
                        item.UseSettingValue ? controller.recent_data[item.SettingAddress - 200] * 0.1 : 0.0, item.UseSettingValue);
                }

                index++;
            }

            // Clearing and restamping the start time makes the next summary cover only samples
            // taken after this point.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return tli;
        }

        /// <summary>
        /// Draws the header block and the data starting at column datum, then advances datum past
        /// the columns used (2 per setting item, 1 otherwise, 5 in total here) so the next
        /// controller is placed to the right. On an exception it returns false and datum stays
        /// unchanged, since the advance runs only after both calls succeed.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);

                foreach (MeasurementItem item in _mi)
                {
                    if (item.UseSettingValue)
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
        /// Describes the same column layout as a template: items with a setting get a measure entry
        /// and a setting entry, which differ only by the true flag.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup etg = new ExcelTrendGroup();
            etg.GroupTitle = controller.Name;

            ExcelTrenditems eti = null;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    eti = new ExcelTrenditems(item.Name,
                        new ExcelTrenditem[] {
                            new ExcelTrenditem(Res2Str("measure"), item.Address, false),
                            new ExcelTrenditem(Res2Str("setting"), item.Address, true)
                        });
                }
                else
                {
                    eti = new ExcelTrenditems(item.Name,
                        new ExcelTrenditem[] {
                            new ExcelTrenditem(Res2Str("measure"), item.Address, false)
                        });
                }

                etg.list.Add(eti);
            }

            return etg;
        }

        // EPPlus
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            // Draws header rows 4 to 6 and the grid borders for this controller's block, using
            // datum as the first column; a null sheet draws nothing.
            if (ws == null)
                return;

            // 0
            int column = 0;
            string cellAddress = string.Empty;
            int mergedRow = 0;

            // Counts the block's columns and subtracts one, so datum + mergedRow is the last
            // column: 2 + 2 + 1 = 5 columns, and datum 2 spans columns 2 to 6.
            foreach (MeasurementItem item in _mi)
                mergedRow = mergedRow + (item.UseSettingValue ? 2 : 1);
            mergedRow--;
            column = datum + mergedRow;

            // Row 4 is a single merged cell across the whole block holding the controller name.
            cellAddress = ExcelCellBase.GetAddress(4, datum, 4, column);
            ws.Cells[cellAddress].Merge = true; // 시간 cell merge
            SetExcelText(ws, cellAddress, 10, string.Empty, true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName); // 장비명

            // 1
            column = datum;
            // Row 5 holds item names, merged over two columns for setting items; with datum 2,
            // temperature covers 2 to 3, humidity 4 to 5 and defrost temperature 6.
            foreach (MeasurementItem item in _mi)
            {
                int lastRow = item.UseSettingValue ? column + 1 : column;
                cellAddress = ExcelCellBase.GetAddress(5, column, 5, lastRow);
                ws.Cells[cellAddress].Merge = true;
                SetExcelText(ws, cellAddress, 10, string.Empty, false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item.Name);
                column = lastRow;
                column++;
            }

            // 2
            column = datum;
            // Row 6 labels each column, with "setting" placed left of "measure" for setting items,
            // and fixes every column's width at 9.
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    cellAddress = ExcelCellBase.GetAddress(6, column);
                    SetExcelText(ws, cellAddress, 9, string.Empty, false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(column).Width = 9;
                    column++;
                }

                cellAddress = ExcelCellBase.GetAddress(6, column);
                SetExcelText(ws, cellAddress, 9, string.Empty, false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(column).Width = 9;
                column++;
            }

            // border
            column = datum + mergedRow;
            // Thin outline from row 4 down to the last data row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, column),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column), ExcelBorderStyle.Thin);

            column = datum + mergedRow;
            cellAddress = ExcelCellBase.GetAddress(5, datum, 5, column);
            ws.Cells[cellAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            column = datum;
            column += mergedRow;
            cellAddress = ExcelCellBase.GetAddress(6, datum, 6, column);
            ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            column = datum;
            // With the order built here the first column is the temperature setting, so this
            // dotted line separates it from its measure column.
            cellAddress = ExcelCellBase.GetAddress(6, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starting one column before datum makes each step land on an item's last column: with
            // datum 2 the steps reach 3, 5 and 6, where the thin right border closes each item;
            // for two-column items the dotted left border also divides setting from measure.
            column = datum - 1;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                    column = column + 2;
                else
                    column = column + 1;

                cellAddress = ExcelCellBase.GetAddress(5, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
                ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

                if (item.UseSettingValue)
                    ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            column = datum + mergedRow;
            // Dotted lines under data rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT; the last
            // row's bottom edge comes from the outline drawn above.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cellAddress = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, column);
                ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each item's logged values starting at that item's first column, with the setting
        /// flag telling ExcelPrintLogValues to fill two columns; nothing is written when the sheet
        /// or the log is null. datum is a copy here, so the caller advances its own value
        /// separately.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            foreach (MeasurementItem item in _mi)
            {
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);

                if (item.UseSettingValue)
                    datum += 2;
                else
                    datum++;
            }
        }

        /// <summary>
        /// Names are added in _mi order, so position i matches GetTrendDataItemAddress(i); a null
        /// list returns -1.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            foreach (MeasurementItem item in _mi)
            {
                items.Add(item.Name);
            }

            return items.Count();
        }

        /// <summary>
        /// An index past the end of _mi returns 0xffff instead of an address.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            if (_mi.Count <= index)
                return 0xffff;

            return _mi[index].Address;
        }

        /// <summary>
        /// A single block reports -1 instead of 1; with the one block configured here the result is
        /// always -1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return _polling.Count == 1 ? -1 : _polling.Count;
        }

        /// <summary>
        /// A request is built only when there is more than one block, so with the single block here
        /// every index returns null.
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
        /// Always false for this model, whatever the packet holds.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        /// <summary>
        /// 100 per setting item and 50 otherwise, so the three items here give 100 + 100 + 50 =
        /// 250.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int value = 0;

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                    value += 100;
                else
                    value += 50;
            }
            return value;
        }

        /// <summary>
        /// Lays the page out top to bottom: controller name at y 70 with height 30, item names at
        /// 100, setting/measure labels at 120, and log data from 140. Setting items take 100 units
        /// of width split 50/50, other items 50.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int offsetLeft = 0;
            int offsetTop = 70;
            int printWidth = GetPrintPageWidth();

            int averageColumnPerfectWidth3 = 50;                /* measure 기준 */
            int averageColumnPerfectWidth2 = averageColumnPerfectWidth3 * 2; // setting이 있는 경우 해당 항목 출력 width
            int headerHeight = 20;                  /* column header */
            int controllerItemNameHeight = 30;      /* controller item name */

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, offsetTop, printWidth, controllerItemNameHeight, mSFAlignmentCenter);
            offsetTop += controllerItemNameHeight;

            // Column Header
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + offsetLeft, offsetTop, averageColumnPerfectWidth2, headerHeight, mSFAlignmentCenter);
                    offsetLeft += averageColumnPerfectWidth2;
                }
                else
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + offsetLeft, offsetTop, averageColumnPerfectWidth3, headerHeight, mSFAlignmentCenter);
                    offsetLeft += averageColumnPerfectWidth3;
                }
            }
            offsetTop += headerHeight;
            
            offsetLeft = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + offsetLeft, offsetTop, averageColumnPerfectWidth3, headerHeight, mSFAlignmentCenter);
                    offsetLeft += averageColumnPerfectWidth3;

                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + offsetLeft, offsetTop, averageColumnPerfectWidth3, headerHeight, mSFAlignmentCenter);
                    offsetLeft += averageColumnPerfectWidth3;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + offsetLeft, offsetTop, averageColumnPerfectWidth3, headerHeight, mSFAlignmentCenter);
                    offsetLeft += averageColumnPerfectWidth3;
                }
            }
            offsetTop += headerHeight;

            // leftOffset, the method's own copy, is advanced by each item's width so each item's
            // data starts under its header.
            foreach (MeasurementItem item in _mi)
            {
                PrintLogDataItem(g, item.Address, logValues, leftOffset, offsetTop, item.UseSettingValue, PageNo);

                if (item.UseSettingValue)
                    leftOffset += averageColumnPerfectWidth2;
                else
                    leftOffset += averageColumnPerfectWidth3;
            }
        }
        /// <summary>
        /// A fresh detail view is created for every call, and its UI is initialised before it is
        /// returned.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView bdv = new DV_AHDDC201THSensorDehumiV100(controller);
            bdv.InitializeUI();
            return bdv;
        }

        /// <summary>
        /// The tile starts with placeholder text "-℃", "-%" and "-℃"; UpdateUIForControllerItem
        /// replaces it once a packet arrives.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                        Res2Str("temper"), "-℃",
                        Res2Str("humi"), "-%",
                        Res2Str("defrost_temper"), "-℃",
                        "", "", 
                        3, false, false, false);
        }

        /// <summary>
        /// On a missed reply the tile's shown data is reset through InitDataForNoReply.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Registers are read as signed values, so readings below zero stay negative: raw -52 gives
        /// "-5.2℃", and F1 always prints one decimal.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            Int16 val = CalAddress.mGetConverterAddrToInt16(packet, 251);
            item.Value1Current = string.Format("{0:F1}℃", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(packet, 266);
            item.Value2Current = string.Format("{0:F1}%", val * 0.1);

            // The defrost temperature is shown only when register 225 is not 0, the value
            // GetControllingString shows as unused; otherwise Value3Current is left untouched.
            item.IsShowValue3 = CalAddress.mGetConverterAddrToInt16(packet, 225) == 0 ? false : true;
            if (item.IsShowValue3)
            {
                val = CalAddress.mGetConverterAddrToInt16(packet, 252);
                item.Value3Current = string.Format("{0:F1}℃", val * 0.1);
            }

            // Running and warning states are copied from the controller rather than decoded from
            // this packet, and IsConnected is set because a packet was received.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor-plan drawing is handed to the matching panel handler's shared instance along with
        /// the same packet.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_AHDDC201THSensorDehumiV100.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Run and stop go through the protocol manager as a bit change on register 239, the same
        /// register CheckControllerIsRunning reads bit 0 of; "Run" and "Stop" are the labels passed
        /// along with the change.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 239, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {

        }
    }
}
