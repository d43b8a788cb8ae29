/*
 * Adapts one controller model, spoken to over Modbus, to the application's shared controller
 * interface: it builds its polling requests, joins the two read replies into one register image,
 * reads that image for alarms, run and warning state and icon values, and writes the daily Excel
 * sheet, printed log page, trend log and change messages. The register map and the ordered _mi
 * list, both filled once by the constructor, drive every layout and every value loop, so column
 * and slot positions come from their order. UpdateUIForControllerItem stores the reply in the
 * packet field before GetSignedIntValue reads from it. Instances come from a double-checked lock
 * singleton.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using XProtocol.FPPProcess;
using XProtocol.ProcessProtocol;
using XProtocol.DetailView;
using System.Windows.Controls;
using XControls;
using System.Windows;
using Common;
using System.IO.Ports;
using System.Net.Sockets;
using Common.ExcelDraw;
using System.Drawing;
using XProtocol.FPContainer;
using OfficeOpenXml;

namespace XProtocol.ProcessProtocol
{
    public class PT_UCDDC4704SV120 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Reply buffer last passed to UpdateUIForControllerItem; GetSignedIntValue reads only from
        /// here, so it is valid only after that method has stored it.
        /// </summary>
        private byte[] packet = null;

        #region Singleton
        /// <summary>
        /// Marked volatile so a thread that skips the lock in Instance sees a fully built object
        /// and not a half-set reference.
        /// </summary>
        private static volatile PT_UCDDC4704SV120 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// The outer null check avoids taking the lock on every call, and the inner check stops two
        /// threads that both passed the outer check from building two instances.
        /// </summary>
        public static PT_UCDDC4704SV120 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UCDDC4704SV120();
                }
            }
            return _instance;
        }
        #endregion

        #region Constructor
        public PT_UCDDC4704SV120()
        {
            // Two read blocks of function 3 (read holding registers), starting at registers 200
            // and 300.
            _polling = new List<PollingItem>();
            _polling.Add(new PollingItem() { Index = 1, Function = 3, StartAddress = 200, Quantity = 100 });
            _polling.Add(new PollingItem() { Index = 2, Function = 3, StartAddress = 300, Quantity = 91 });

            // Order matters: the Excel columns, print columns, trend names, trend slots and export
            // groups all follow this list order.
            _mi = new List<MeasurementItem>();
            // Each item pairs a measured register with the register holding its set point, and
            // UseSettingValue makes it take two columns (setting, measure) in the reports instead
            // of one. Multiply 0.1 means a raw register value of 235 shows as 23.5.
            _mi.Add(new MeasurementItem() { Address = 211, Name = String.Format("{0}{1}", Res2Str("unit1"), Res2Str("temper")), Unit = "℃", Multiply = 0.1, SettingAddress = 248, UseSettingValue = true });
            _mi.Add(new MeasurementItem() { Address = 212, Name = String.Format("{0}{1}", Res2Str("unit2"), Res2Str("temper")), Unit = "℃", Multiply = 0.1, SettingAddress = 263, UseSettingValue = true });
            _mi.Add(new MeasurementItem() { Address = 213, Name = String.Format("{0}{1}", Res2Str("unit3"), Res2Str("temper")), Unit = "℃", Multiply = 0.1, SettingAddress = 278, UseSettingValue = true });
            _mi.Add(new MeasurementItem() { Address = 214, Name = String.Format("{0}{1}", Res2Str("unit4"), Res2Str("temper")), Unit = "℃", Multiply = 0.1, SettingAddress = 293, UseSettingValue = true });
            // Both averaged and current temperature have no set point, so they get only a measure
            // column.
            _mi.Add(new MeasurementItem() { Address = 224, Name = Res2Str("avg_temp2"), Unit = "℃", Multiply = 0.1, SettingAddress = 0, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 225, Name = Res2Str("current_temp"), Unit = "℃", Multiply = 0.1, SettingAddress = 0, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 226, Name = Res2Str("current_humi"), Unit = "%", Multiply = 0.1, SettingAddress = 308, UseSettingValue = true });
        }
        #endregion

        #region Warning Data
        /// <summary>
        /// Turns the alarm bits of registers 243, 244 and 245 into a map from alarm number to label
        /// and returns how many are set, or -1 when no map is given. The map is cleared first, so
        /// earlier keys can never collide. Example: register 243 = 0x0101 gives keys 0 ("AI1") and
        /// 8, so the result is 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            // Each 16-bit register gives one group of flags; the low byte is tested first (bits
            // 0x0001 to 0x0080), then the high byte.
            ushort empty = Util.CalAddress.mGetConverterAddrToUInt16(data, 243);
            // byte[0]
            if ((empty & 0x0001) > 0) items.Add(0, String.Format("{0}{1}", "AI", 1)); 
            if ((empty & 0x0002) > 0) items.Add(1, String.Format("{0}{1}", "AI", 2));
            if ((empty & 0x0004) > 0) items.Add(2, String.Format("{0}{1}", "AI", 3));
            if ((empty & 0x0008) > 0) items.Add(3, String.Format("{0}{1}", "AI", 4));
            if ((empty & 0x0010) > 0) items.Add(4, String.Format("{0}{1}", "AI", 5));
            if ((empty & 0x0020) > 0) items.Add(5, String.Format("{0}{1}", "AI", 6));
            if ((empty & 0x0040) > 0) items.Add(6, String.Format("{0}{1}", "AI", 7));
            if ((empty & 0x0080) > 0) items.Add(7, String.Format("{0}{1}", "AI", 8));
            // byte[1]
            if ((empty & 0x0100) > 0) items.Add(8, String.Format("{0}{1}", "CP01", Res2Str("sensor")));
            if ((empty & 0x0200) > 0) items.Add(9, String.Format("{0}{1}{2}", "CP01", Res2Str("sensor"), Res2Str("comm")));
            if ((empty & 0x0400) > 0) items.Add(10, String.Format("{0}{1}", Res2Str("cooler_fan"), 1));
            if ((empty & 0x0800) > 0) items.Add(11, String.Format("{0}{1}", Res2Str("cooler_fan"), 2));
            if ((empty & 0x1000) > 0) items.Add(12, String.Format("{0}{1}", Res2Str("cooler_fan"), 3));
            if ((empty & 0x2000) > 0) items.Add(13, String.Format("{0}{1}", Res2Str("cooler_fan"), 4));
            if ((empty & 0x4000) > 0) items.Add(14, String.Format("{0}{1}", "CDU", 1));
            if ((empty & 0x8000) > 0) items.Add(15, String.Format("{0}{1}", "CDU", 2));

            // This register supplies alarm numbers 16 to 29 from bits 0x0001 to 0x2000; its top
            // two bits are not tested.
            empty = Util.CalAddress.mGetConverterAddrToUInt16(data, 244);
            // byte[0]
            if ((empty & 0x0001) > 0) items.Add(16, String.Format("{0}{1}", "CDU", 3));
            if ((empty & 0x0002) > 0) items.Add(17, String.Format("{0}{1}", "CDU", 4));
            if ((empty & 0x0004) > 0) items.Add(18, String.Format("{0}{1}", Res2Str("lp"), 1));
            if ((empty & 0x0008) > 0) items.Add(19, String.Format("{0}{1}", Res2Str("lp"), 2));
            if ((empty & 0x0010) > 0) items.Add(20, String.Format("{0}{1}", Res2Str("lp"), 3));
            if ((empty & 0x0020) > 0) items.Add(21, String.Format("{0}{1}", Res2Str("lp"), 4));
            if ((empty & 0x0040) > 0) items.Add(22, String.Format("{0}{1}", Res2Str("lp_unstable"), 1));
            if ((empty & 0x0080) > 0) items.Add(23, String.Format("{0}{1}", Res2Str("lp_unstable"), 2));
            // byte[1]
            if ((empty & 0x0100) > 0) items.Add(24, String.Format("{0}{1}", Res2Str("lp_unstable"), 3));
            if ((empty & 0x0200) > 0) items.Add(25, String.Format("{0}{1}", Res2Str("lp_unstable"), 4));
            if ((empty & 0x0400) > 0) items.Add(26, String.Format("{0}{1}", Res2Str("low_temper"), 1));
            if ((empty & 0x0800) > 0) items.Add(27, String.Format("{0}{1}", Res2Str("low_temper"), 2));
            if ((empty & 0x1000) > 0) items.Add(28, String.Format("{0}{1}", Res2Str("low_temper"), 3));
            if ((empty & 0x2000) > 0) items.Add(29, String.Format("{0}{1}", Res2Str("low_temper"), 4));

            // Alarm numbers continue at 40, not at 30, and 44 and 45 are skipped, so keys from
            // this register go 40 to 43 and then 46 to 50, taken from bits 0x0001 to 0x0100.
            empty = Util.CalAddress.mGetConverterAddrToUInt16(data, 245);
            // byte[0]
            if ((empty & 0x0001) > 0) items.Add(40, String.Format("{0}{1}", Res2Str("high_temper"), 1));
            if ((empty & 0x0002) > 0) items.Add(41, String.Format("{0}{1}", Res2Str("high_temper"), 2));
            if ((empty & 0x0004) > 0) items.Add(42, String.Format("{0}{1}", Res2Str("high_temper"), 3));
            if ((empty & 0x0008) > 0) items.Add(43, String.Format("{0}{1}", Res2Str("high_temper"), 4));
            // skip 2
            if ((empty & 0x0010) > 0) items.Add(46, String.Format("{0}{1}", Res2Str("avg_temp"), Res2Str("sensor")));
            if ((empty & 0x0020) > 0) items.Add(47, String.Format("{0}{1}", Res2Str("defrost"), 1));
            if ((empty & 0x0040) > 0) items.Add(48, String.Format("{0}{1}", Res2Str("defrost"), 2));
            if ((empty & 0x0080) > 0) items.Add(49, String.Format("{0}{1}", Res2Str("defrost"), 3));
            if ((empty & 0x0100) > 0) items.Add(50, String.Format("{0}{1}", Res2Str("defrost"), 4));

            return items.Count();
        }
        #endregion

        #region Print Daily Report
        /// <summary>
        /// Draws this controller's block into the daily sheet starting at column datum, then moves
        /// datum past the block so the caller can place the next controller to its right. Any
        /// exception is caught and reported as false. If it fails partway through, datum has not
        /// been moved.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // Base layout...
                ExcelBaseLayoutForDaily(ws, datum, controller.Name);
                // Print DailyReport Values
                ExcelPrintDataForDaily(ws, datum, log);

                // datum 
                foreach (MeasurementItem m in _mi)
                {
                    // Same width rule as the layout: two columns per item with a set point and one
                    // otherwise, so with the current list datum grows by 5×2 + 2×1 = 12.
                    if (m.UseSettingValue)
                        datum = datum + 2;
                    else
                        datum = datum + 1;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Lays out the fixed frame of the block: the controller name on row 4, item names on row
        /// 5, "setting"/"measure" headers on row 6, and data rows 7 to
        /// 6+DAILY_REPORT_TOTAL_RECORD_COUNT, plus the borders. Does nothing when the sheet is
        /// null.
        /// </summary>
        protected void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int lastCol = 0;
            string sRange = string.Empty;

            // settingCount ends as the block width minus one, so datum + settingCount is the last
            // column. With the current list: 10 + 2 − 1 = 11, so for datum 2 the block covers
            // columns 2 to 13.
            int settingCount = 0;

            foreach (MeasurementItem m in _mi)
            {
                settingCount += m.UseSettingValue ? 2 : 1;
            }
            settingCount -= 1;

            lastCol = datum + settingCount;

            // Controller Name
            sRange = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, lastCol);
            // The controller name is merged across the full width of the block on row 4.
            ws.Cells[sRange].Merge = true;
            SetExcelText(ws, sRange, 10, "", true, ref excelFontColor, ref excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            // Log Item Title
            int tempCol = datum;
            // Arguments are evaluated left to right, so the start column is read before ++tempCol.
            // An item with a set point therefore merges two cells (e.g. columns 2–3), and the
            // tempCol++ that follows moves to the next item's first column.
            foreach (MeasurementItem m in _mi)
            {
                sRange = OfficeOpenXml.ExcelCellBase.GetAddress(5, tempCol, 5, m.UseSettingValue ? ++tempCol : tempCol);
                ws.Cells[sRange].Merge = true;
                SetExcelText(ws, sRange, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, m.Name);
                tempCol++;
            }

            // measure/Setting
            tempCol = datum;
            // Row 6 has to line up with ExcelPrintLogValues: the setting column comes first and
            // its measure column is to its right.
            foreach (MeasurementItem m in _mi)
            {
                if (m.UseSettingValue)
                {
                    sRange = OfficeOpenXml.ExcelCellBase.GetAddress(6, tempCol);
                    SetExcelText(ws, sRange, 9, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(tempCol).Width = 9;
                    tempCol++;
                }
                // Measure
                sRange = OfficeOpenXml.ExcelCellBase.GetAddress(6, tempCol);
                SetExcelText(ws, sRange, 9, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(tempCol).Width = 9;
                tempCol++;
            }

            // Calculate..
            lastCol = datum + settingCount;

            // Border the table
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum), OfficeOpenXml.ExcelCellBase.GetAddress(4, lastCol),
                             OfficeOpenXml.ExcelCellBase.GetAddress(6+DAILY_REPORT_TOTAL_RECORD_COUNT, datum), OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, lastCol),
                            OfficeOpenXml.Style.ExcelBorderStyle.Medium);

            // Vertical Line
            lastCol = datum + settingCount;
            // Medium lines above and below the item-name row across the whole block.
            sRange = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, lastCol);
            ws.Cells[sRange].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Medium;
            ws.Cells[sRange].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Medium;

            // Vertical Line
            lastCol = datum;
            lastCol += settingCount;
            // Medium line under the header row separates the headers from the data rows.
            sRange = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, lastCol);
            ws.Cells[sRange].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Medium;

            lastCol = datum;
            // Thin right border on the block's first column, down through every data row.
            sRange = OfficeOpenXml.ExcelCellBase.GetAddress(6, lastCol, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, lastCol);
            ws.Cells[sRange].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // Starts one column before the block so that adding each item's width lands on that
            // item's last column. Example with datum 2: the first item gives tempCol 3, and column
            // 3 gets a medium right border and, since it has a set point, a thin left border that
            // splits its setting and measure columns.
            tempCol = datum-1; 
            foreach (MeasurementItem m in _mi)
            {
                if (m.UseSettingValue)
                    tempCol += 2;
                else
                    tempCol++;

                sRange = OfficeOpenXml.ExcelCellBase.GetAddress(5, tempCol, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, tempCol);
                ws.Cells[sRange].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Medium;
                if (m.UseSettingValue)
                    ws.Cells[sRange].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            }

            //thin line
            lastCol = datum + settingCount;

            // Thin lines under data rows 7 to 5+DAILY_REPORT_TOTAL_RECORD_COUNT; the last data row
            // is left out because the medium outer border already lies along its bottom.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                sRange = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum, i + 7, lastCol);
                ws.Cells[sRange].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            }
        }
        /// <summary>
        /// Writes the logged values column by column, moving col by the same width rule as the
        /// layout so each item's values fall under its own headers. Returns with nothing written
        /// when the sheet or the log is null.
        /// </summary>
        protected void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            foreach (MeasurementItem m in _mi)
            {
                ExcelPrintLogValues(ws, logValues, m.Address, datum, m.UseSettingValue);
                if (m.UseSettingValue)
                    datum += 2;
                else
                    datum += 1;
            }
        }

        /// <summary>
        /// For one register, writes record i to sheet row i+7. Records whose bSet is false are
        /// skipped and leave the cell empty. The array must hold at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries, or indexing throws.
        /// </summary>
        protected void ExcelPrintLogValues(ExcelWorksheet ws, Dictionary<ushort, LogValue[]> logValues, ushort address, int col, bool bUsedSetup)
        {
            string sRange;

            // Measured..
            if (logValues.ContainsKey(address))
            {
                LogValue[] valueT = null;
                if (logValues.TryGetValue(address, out valueT))
                {
                    if (valueT != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (valueT[i].bSet)
                            {
                                // Setting Value
                                if (bUsedSetup)
                                {
                                    // The set-point value (guide) goes in the left column and the
                                    // average in the right, matching the "setting"/"measure"
                                    // headers on row 6.
                                    sRange = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, col);
                                    SetExcelText(ws, sRange, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, valueT[i].guide);

                                    sRange = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, col + 1);
                                    SetExcelText(ws, sRange, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, valueT[i].avg);
                                }
                                else
                                {
                                    // An item without a set point has one column, which holds the
                                    // average.
                                    sRange = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, col);
                                    SetExcelText(ws, sRange, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, valueT[i].avg);
                                }
                            }
                        }
                    }
                }
            }
        }  
        #endregion

        #region Color/Running/Defrost/Warning
        /// <summary>
        /// Running state is bit 0 of byte pos+1 of register 247. GetSignedIntValue reads that same
        /// byte as the low-order byte of a register.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int pos = Util.CalAddress.mGetConverterAddressPos(247);

            if ((data[pos+1] & 0x0001)>0)
                return true;

            return false;
        }
        /// <summary>
        /// Reports a warning when any of the three alarm registers read by CheckWarningData is
        /// non-zero. Each register is compared as a whole and not bit by bit.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            ushort flag = Util.CalAddress.mGetConverterAddrToUInt16(data, 243);
            ushort flag2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 244);
            ushort flag3 = Util.CalAddress.mGetConverterAddrToUInt16(data, 245);
            if (flag > 0 || flag2 > 0 || flag3 > 0)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region Trend Log
        public void TrendDataLogging(Controller controller)
        {
            // Reads the sensor-enable flags from the low-order byte of this value:
            // BitConverter.GetBytes gives the least significant byte first on little-endian hosts.
            // Bits 0 to 3 choose which of the four unit temperatures are added to the trend.
            int state1 = controller.recent_data[148];

            byte[] buf = BitConverter.GetBytes(state1);

            // state1
            if (ExtractBits(buf[0], 0x01, 0) == 1)
                AccumTrend(controller, 11, 0.1, 0);
            // Trend slots 0 to 3 match the slot numbers SummaryTrendData uses for registers 211 to
            // 214.
            if (ExtractBits(buf[0], 0x01, 1) == 1)
                AccumTrend(controller, 12, 0.1, 1);
            if (ExtractBits(buf[0], 0x01, 2) == 1)
                AccumTrend(controller, 13, 0.1, 2);
            if (ExtractBits(buf[0], 0x01, 3) == 1)
                AccumTrend(controller, 14, 0.1, 3);

            // Average Temperature
            AccumTrend(controller, 24, 0.1, 6);

            // Current temperature and humidity, slots 7 and 8, are added only when this value is
            // non-zero. The averaged temperature above, slot 6, is added every time.
            state1 = controller.recent_data[158];
            if (state1 > 0)
            {
                AccumTrend(controller, 25, 0.1, 7);
                AccumTrend(controller, 26, 0.1, 8);
            }
        }
        /// <summary>
        /// Closes one trend period. For each slot it passes the register, the slot number and the
        /// current set point (raw value × 0.1) to StatTrendData, with false and 0 for items that
        /// have no set point. It then clears the controller's logging buffer and resets the period
        /// start time, so it must run after the AccumTrend calls for that period.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems items = new TrendLogItems(controller);

            // The set-point values come from recent_data[48], [63], [78], [93] and [108]. These
            // are 200 below the SettingAddress values 248, 263, 278, 293 and 308 in the
            // constructor.
            StatTrendData(controller, items, 211, 0, 1, controller.recent_data[48] * 0.1, true);
            StatTrendData(controller, items, 212, 1, 1, controller.recent_data[63] * 0.1, true);
            StatTrendData(controller, items, 213, 2, 1, controller.recent_data[78] * 0.1, true);
            StatTrendData(controller, items, 214, 3, 1, controller.recent_data[93] * 0.1, true);
            StatTrendData(controller, items, 224, 6, 1, 0, false);
            StatTrendData(controller, items, 225, 7, 1, 0, false);
            StatTrendData(controller, items, 226, 8, 1, controller.recent_data[108] * 0.1, true);

            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }
        /// <summary>
        /// Fills the list with item names in _mi order, which matches the indexes that
        /// GetTrendDataItemAddress accepts. Returns the count, or -1 when no list is given.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear(); 
            foreach (MeasurementItem px in _mi)
            {
                items.Add(px.Name);
            }

            return items.Count();
        }
        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF marks an index past the end of the list.
            if (_mi.Count <= index)
                return 0xFFFF;

            return _mi[index].Address;
        }
        #endregion

        #region Operations related to Modbus
        /// <summary>
        /// Builds the message logged when a register is written. Plain numeric settings show the
        /// value with its unit; coded registers map 0, 1 or 2 to labels. An address not listed
        /// here, or a code value without a label, gives an empty string. Example: address 390 with
        /// value 2 gives "&lt;name&gt; &lt;changed&gt; : &lt;cooling_defrost&gt;", and address 311
        /// with value 0 shows the "unused" label in place of a number.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string sResult = string.Empty;

            // Addresses in this group are always shown as the number followed by the unit, with no
            // special case for zero.
            if (address == 248 || address == 249 || address == 250 || address == 252 || address == 253 || // Cool 설정온도
                address == 263 || address == 264 || address == 265 || address == 267 || address == 268 || // Defrost 설정온도
                address == 278 || address == 279 || address == 280 || address == 282 || address == 283 || // DeHumi 설정온도
                address == 293 || address == 294 || address == 295 || address == 297 || address == 298  || // Humi 설정온도
                address == 308 || address == 309 || // 설정습도
                address == 319 || address == 320 || address == 321 || address == 322 || // Cold Room
                address == 349 || address == 350 || address == 351 || address == 352 || // CP01
                address == 359 || address == 360 || // CDU1/CDU2
                address == 379 || address == 380 || // 검지기
                address == 382 || address == 383 || address == 384 || address == 385 || address == 386 || address == 387 || // Defrost ~ Adjust #4 
                address == 391 || address == 392) // Avg
            {
                sResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
            }
            else if (address == 311 || address == 312 || address == 314 || address == 315 || address == 316 || // 가습/제습시 존재하는 Fan #1, Fan #2, Fan #3, Defrost, Drain
                     address == 327 || address == 328 || address == 329 || address == 330 || // Fan #1 On/off
                     address == 331 || address == 332 || address == 333 || address == 334 || // Fan #2 On/off
                     address == 335 || address == 336 || address == 337 || address == 338 || // Fan #3 On/off
                     address == 339 || address == 340 || address == 341 || address == 342 || // Defrost On/off
                     address == 344 || // Drain off
                     address == 347 ||  // 자연 On delay
                     address == 388 || address == 389) // Cooling Defrost, DeHumi Output
            {
                if (value == 0)
                    sResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                else
                    sResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
            }
            else if (address == 390) // Pre Action
            {
                if (value == 0)
                    sResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                else if (value == 1)
                    sResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi_output"));
                else if (value == 2)
                    sResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_defrost"));
            }
            else if (address == 229 || address == 266 || address == 281 || address == 296) // 제습,말랑,제약,검지기 냉매방식
            {
                if (value == 0)
                    sResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                else if (value == 1)
                    sResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                else if (value == 2)
                    sResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
            }
            else if (address == 310) // 팬상태
            {
                if (value == 0)
                    sResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("indivisual"));
                else if (value == 1)
                    sResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("synchronization"));
            }
            else if (address == 317) // 디히트 인터락
            {
                if (value == 0)
                    sResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always"));
                else if (value == 1)
                    sResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("interlock2"));
            }
            else if (address == 318 || address == 358) // CP01
            {
                if (value == 0)
                    sResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                else if (value == 1)
                    sResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
            }
            else if (address == 345 || address == 346) // COLD ROOM
            {
                // For these two addresses the code value -401 is shown as "unused" and any other
                // value is shown as a number.
                if (value == -401) //CDU의 Low, Over 값
                    sResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                else
                    sResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
            }
            else if (address == 357) // 온도 제어방식
            {
                if (value == 0)
                    sResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("indivisual"));
                else if (value == 1)
                    sResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("avg"));
            }
            else if (address == 377 || address == 378) // 실내기 표준열교환방식...
            {
                if (value == 0)
                    sResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                else if (value == 1)
                    sResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                else if (value == 2)
                    sResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
            }

            return sResult;
        }
        /// <summary>
        /// Matches the two request indexes 0 and 1 that GetPollingData answers.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }
        /// <summary>
        /// Builds an 8-byte read request: slave id, function 3, start register and register count,
        /// each split into high byte then low byte (BitConverter is little-endian, so buff[1] is
        /// the high byte), then the CRC of the first 6 bytes. Any index other than 0 or 1 returns
        /// null.
        /// </summary>
        public Byte[] GetPollingData(byte id, int index)
        {
            UInt16 uShortData;
            byte[] buff = null;
            if (index == 0)
            {
                // 200 ~ 299
                byte[] req = new byte[8];

                req[0] = id; // ID
                req[1] = 0x03; // Function

                uShortData = 200; // Address
                buff = BitConverter.GetBytes(uShortData);
                req[2] = buff[1];
                req[3] = buff[0];

                uShortData = 100; // Quantity
                buff = BitConverter.GetBytes(uShortData);
                req[4] = buff[1];
                req[5] = buff[0];

                // The CRC's buff[1] byte is stored at req[6] and buff[0] at req[7].
                uShortData = Util.CRC.GetCRC16(req, 6);
                buff = BitConverter.GetBytes(uShortData);
                req[6] = buff[1];
                req[7] = buff[0];

                return req;
            }
            else if (index == 1)
            {
                // 300 ~ 399
                byte[] req = new byte[8];

                req[0] = id; // ID
                req[1] = 0x03; // Function

                uShortData = 300; // Address
                buff = BitConverter.GetBytes(uShortData);
                req[2] = buff[1];
                req[3] = buff[0];

                // The 93 registers asked for here decide the expected reply length checked in
                // CheckRecvData: 93 × 2 data bytes + 5 = 191.
                uShortData = 93; // Quantity
                buff = BitConverter.GetBytes(uShortData);
                req[4] = buff[1];
                req[5] = buff[0];

                uShortData = Util.CRC.GetCRC16(req, 6);
                buff = BitConverter.GetBytes(uShortData);
                req[6] = buff[1];
                req[7] = buff[0];

                return req;
            }

            return null;
        }
        /// <summary>
        /// Joins the two poll replies into one buffer. The first reply must be 205 bytes (100
        /// registers × 2 + id, function, byte count and 2 CRC bytes). It is buffered without its
        /// last two bytes. The second must be 191 bytes and is buffered from offset 3, after its
        /// three header bytes. True is returned only once the second part has been added. A reply
        /// of any other length clears the buffer, so the pair starts over.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // Which branch runs depends only on whether the controller's buffer count is zero.
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 191)
                {
                    // Returning true tells the caller the combined buffer is complete.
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

        #region Print Log
        /// <summary>
        /// Width of the printed table: 100 per item with a set point and 50 per item without, so 5
        /// × 100 + 2 × 50 = 600 with the current list.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int total = 0;
            // Setting + Measurement
            foreach (MeasurementItem m in _mi)
            {
                if (m.UseSettingValue)
                    total += 100;
                else
                    total += 50;
            }
            return total;
        }

        /// <summary>
        /// Prints one log page. The controller name row (height 30) starts at y 70, item names at y
        /// 100, setting/measure labels at y 120, and values from y 140 down. Each row advances x by
        /// the same widths as GetPrintPageWidth so the columns line up.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int listValueOffset = 0;
            int lineTop = 70;

            int width = GetPrintPageWidth();
            int HEIGHT_HEADER = 30;
            int HEIGHT_ITEM = 20;
            int WIDTH_MEASURE = 50;
            int WIDTH_SETTING = WIDTH_MEASURE * 2;

            // controller Name
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, lineTop, width, HEIGHT_HEADER, mSFAlignmentCenter);
            // lineTop is advanced only after each full row, so every cell in a row shares one top
            // edge.
            lineTop += HEIGHT_HEADER;

            foreach (MeasurementItem m in _mi)
            {
                if (m.UseSettingValue)
                {
                    DrawTextWithRect(m.Name, g, mNormalFont, leftOffset + listValueOffset, lineTop, WIDTH_SETTING, HEIGHT_ITEM, mSFAlignmentCenter);
                    listValueOffset += WIDTH_SETTING; 
                }
                else
                {
                    DrawTextWithRect(m.Name, g, mNormalFont, leftOffset + listValueOffset, lineTop, WIDTH_MEASURE, HEIGHT_ITEM, mSFAlignmentCenter);
                    listValueOffset += WIDTH_MEASURE;
                }
            }
            lineTop += HEIGHT_ITEM;

            // The x offset resets so the setting/measure labels start again under the first item
            // name.
            listValueOffset = 0;
            foreach (MeasurementItem m in _mi)
            {
                if (m.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + listValueOffset, lineTop, WIDTH_MEASURE, HEIGHT_ITEM, mSFAlignmentCenter);
                    listValueOffset += WIDTH_MEASURE; 
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + listValueOffset, lineTop, WIDTH_MEASURE, HEIGHT_ITEM, mSFAlignmentCenter);
                    listValueOffset += WIDTH_MEASURE;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + listValueOffset, lineTop, WIDTH_MEASURE, HEIGHT_ITEM, mSFAlignmentCenter);
                    listValueOffset += WIDTH_MEASURE;
                }
            }

            lineTop += HEIGHT_ITEM;

            // Value
            foreach (MeasurementItem m in _mi)
            {
                // leftOffset is reused as the column cursor here, so each item's values start
                // under its own header.
                PrintLogDataItem(g, m.Address, logValues, leftOffset, lineTop, m.UseSettingValue, PageNo);

                if (m.UseSettingValue)
                    leftOffset += WIDTH_SETTING;
                else
                    leftOffset += WIDTH_MEASURE;
            }
        }
        #endregion

        #region 출력 공통 요소.
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // The view is initialised before it is returned, so callers get it ready to show.
            DetailView.BaseDetailView view = new DetailView.DV_UCDDC4704SV120(controller, controller.Name);
            view.InitializeUI();
            return view;
        }
        #endregion

        #region 아이콘 정보 생성
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Starting state for the icon: disconnected, not running, all values zero.
            // UpdateUIForControllerItem later overwrites the sensor, humidity, state and
            // connection fields from live data.
            ControllerItem item = new MultiUnitCoolerControllerItem()
            {
                IsCP01Use = true,
                IsSenser1Use = true,
                IsSenser2Use = true,
                IsSenser3Use = true,
                IsSenser4Use = true,
                IsSenser5Use = false,
                IsSenser6Use = false,
                IsShowValue1 = false,
                IsShowValue2 = false,
                IsShowValue3 = false,
                IsShowValue4 = false,
                ControllerID = controller.ID,
                ConverterID = controller.ConverterID,
                ControllerName = controller.Name,
                Value1Name = Res2Str("temper"),
                Value1Current = "0",
                Value2Name = Res2Str("temper"),
                Value2Current = "0",
                Value3Name = Res2Str("temper"),
                Value3Current = "0",
                Value4Name = Res2Str("temper"),
                Value4Current = "0",
                IsConnected = false,
                IsDefrosting = false,
                IsCooling = false,
                IsHeating = false,
                IsRunning = false,
                IsWarning = false,
                ShowDefrosting = false,
                TemperatureSenser1 = 0,
                TemperatureSenser2 = 0,
                TemperatureSenser3 = 0,
                TemperatureSenser4 = 0,
                TemperatureSenser5 = 0,
                TemperatureSenser6 = 0,
                CurrHumi = 0,
                Currtemper = 0,
                SettingHumi = 0,
                TemperAvg = 0
            };

            // Sensors 5 and 6 stay disabled; UpdateUIForControllerItem sets only the flags for
            // sensors 1 to 4 from the reply.
            return item;
        }
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Resetting the icon data is left entirely to the item itself.
            item.InitDataForNoReply();
        }
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Has to come first, since every GetSignedIntValue call below reads this stored
            // buffer.
            this.packet = packet;

            MultiUnitCoolerControllerItem newItem = item as MultiUnitCoolerControllerItem;

            int temp211 = GetSignedIntValue(211); // 온도1
            int temp212 = GetSignedIntValue(212); // 온도2
            int temp213 = GetSignedIntValue(213); // 온도3
            int temp214 = GetSignedIntValue(214); // 온도4
            int humiSetting = GetSignedIntValue(308);
            int humiPV = GetSignedIntValue(226); // Humi
            int empCurrentAvg = GetSignedIntValue(224);
            int tempCurrent = GetSignedIntValue(225);

            // Signed raw values × 0.1, so a raw value of -200 shows as -20.0.
            newItem.TemperatureSenser1 = (double)temp211 * 0.1;
            newItem.TemperatureSenser2 = (double)temp212 * 0.1;
            newItem.TemperatureSenser3 = (double)temp213 * 0.1;
            newItem.TemperatureSenser4 = (double)temp214 * 0.1;

            newItem.TemperAvg = empCurrentAvg * 0.1;
            newItem.Currtemper = tempCurrent * 0.1;

            newItem.CurrHumi = (double)humiPV * 0.1;
            newItem.SettingHumi = (double)humiSetting * 0.1;

            // Bits 0 to 3 of the low-order byte of register 348 turn the icon's sensors 1 to 4 on
            // or off.
            int pos = Util.CalAddress.mGetConverterAddressPos(348);
            byte state1 = packet[pos + 1];

            newItem.IsSenser1Use = ExtractBits(state1, 0x01, 0) == 1;
            newItem.IsSenser2Use = ExtractBits(state1, 0x01, 1) == 1;
            newItem.IsSenser3Use = ExtractBits(state1, 0x01, 2) == 1;
            newItem.IsSenser4Use = ExtractBits(state1, 0x01, 3) == 1;
            newItem.ShowDefrosting = true;

            // CP01 is shown as in use whenever register 358 is non-zero.
            ushort flag3 = Util.CalAddress.mGetConverterAddrToUInt16(packet, 358);
            newItem.IsCP01Use = flag3 > 0 ? true : false;
            // Running and warning come from the controller's stored state, not from this packet.
            newItem.IsRunning = controller.IsRunning;
            newItem.IsWarning = controller.IsWarning;
            newItem.IsConnected = true;

            // Register 247's low-order byte also holds the running bit 0 that
            // CheckControllerIsRunning reads.
            pos = Util.CalAddress.mGetConverterAddressPos(247);
            state1 = packet[pos + 1];

            // Bit 2 means cooling, bit 3 heating and bit 5 defrosting.
            newItem.IsCooling = ExtractBits(state1, 0x01, 2) == 1 ? true : false;
            newItem.IsHeating = ExtractBits(state1, 0x01, 3) == 1 ? true : false;
            newItem.IsDefrosting = ExtractBits(state1, 0x01, 5) == 1 ? true : false;
        }
        /// <summary>
        /// Reads one register as a signed 16-bit value from the stored packet, with packet[pos] as
        /// the high byte. Example: bytes 0xFF, 0x38 become buf {0x38, 0xFF}, which BitConverter
        /// reads as 0xFF38 = -200.
        /// </summary>
        private int GetSignedIntValue(int address)
        {
            byte[] buf = new byte[2];

            int pos = Util.CalAddress.mGetConverterAddressPos(address);
            buf[0] = packet[pos + 1];
            buf[1] = packet[pos];

            return BitConverter.ToInt16(buf, 0);
        }
        private static byte ExtractBits(byte src, byte area, int loc)
        {
            // Shifts the wanted bit down to position 0 and masks it. Example: src 0x2C (binary
            // 00101100) with loc 2 becomes 0x0B & 0x01 = 1.
            byte retVal = (byte)((src >> loc) & area);

            return retVal;
        }
        #endregion

        #region floorplan relate...
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates are handed off entirely to the FPP_UCDDC4704SV105001 singleton.
            FPP_UCDDC4704SV105001.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region Excel Export
        /// <summary>
        /// Builds one export group named after the controller, with one entry per item in _mi
        /// order. An item with a set point has a "measure" entry and then a "setting" entry (flag
        /// true), both on the measured register's address.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup groups = new ExcelTrendGroup();
            groups.GroupTitle = controller.Name;

            ExcelTrenditems iterm = null;
            foreach (MeasurementItem m in _mi)
            {
                if (m.UseSettingValue)
                {
                    iterm = new ExcelTrenditems(m.Name, new ExcelTrenditem[] { new ExcelTrenditem(Res2Str("measure"), m.Address, false), new ExcelTrenditem(Res2Str("setting"), m.Address, true) });
                }
                else
                {
                    iterm = new ExcelTrenditems(m.Name, new ExcelTrenditem[] { new ExcelTrenditem(Res2Str("measure"), m.Address, false) });
                }
                groups.list.Add(iterm);
            }
            return groups;
        }
        #endregion
        #region Basic Control..

        /// <summary>
        /// Asks the protocol manager to change bit 1 of register 247 for this controller, passing
        /// "Run"/"Stop" as the two state labels.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 247, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {

        }

        #endregion
    }
}
