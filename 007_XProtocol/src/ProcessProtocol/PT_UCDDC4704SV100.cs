/*
 * Implements the device protocol for one controller model: it builds the two register-read
 * requests, accepts and buffers their responses, and turns the buffered registers into warnings,
 * run state, UI values, trend statistics, change-log text, Excel sheets and printed pages. The
 * request is a Modbus-style "read holding registers" frame (function 3) with a CRC16, sent first
 * for registers from 200 and then from 300, and CheckRecvData accepts the two replies in that
 * order. The _mi list is the shared layout: the Excel, print, trend-name and export methods all
 * walk it in the same order, so their columns line up. UpdateUIForControllerItem stores the packet
 * in a field that GetSignedIntValue reads, so that field must be set before any signed read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Util;
using Common;
using XProtocol.DetailView;
using XControls;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using System.Drawing;
using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// 다출력콘덴싱유니트쿨러 SV100
    /// </summary>
    public class PT_UCDDC4704SV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Declared volatile so the double-checked lock in Instance() never hands out a reference
        /// to a half-built object.
        /// </summary>
        private static volatile PT_UCDDC4704SV100 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Creates the shared instance lazily under a double-checked lock. The constructor is still
        /// public, so other instances can exist, and each one builds its own _mi list.
        /// </summary>
        public static PT_UCDDC4704SV100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UCDDC4704SV100();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Holds the last packet passed to UpdateUIForControllerItem. GetSignedIntValue reads it,
        /// and it stays null until that method runs once.
        /// </summary>
        private byte[] packet = null;

        /// <summary>
        /// Fills the polling blocks and the seven measurement items. The order of _mi matters:
        /// GetTrendDataItemAddress indexes it by position, and the Excel and print layouts place
        /// columns in this order.
        /// </summary>
        public PT_UCDDC4704SV100()
            : base()
        {
            _polling = new List<PollingItem>();
            // The first block reads 100 registers starting at 200, which covers addresses 200–299.
            // The second block starts at 300.
            _polling.Add(new PollingItem { Index = 1, Function = 3, StartAddress = 200, Quantity = 100 });
            _polling.Add(new PollingItem { Index = 2, Function = 3, StartAddress = 300, Quantity = 88 });

            _mi = new List<MeasurementItem>();
            // Multiply 0.1 scales the raw register to the displayed value, so a raw 235 shows as
            // 23.5 ℃. With UseSettingValue true the item gets two report columns: the set point
            // from SettingAddress and the measurement.
            _mi.Add(new MeasurementItem { Address = 211, Name = String.Format("{0}{1}", Res2Str("unit1"), Res2Str("temper")), Unit = "℃", Multiply = 0.1, SettingAddress = 248, UseSettingValue = true });
            _mi.Add(new MeasurementItem { Address = 212, Name = String.Format("{0}{1}", Res2Str("unit2"), Res2Str("temper")), Unit = "℃", Multiply = 0.1, SettingAddress = 263, UseSettingValue = true });
            _mi.Add(new MeasurementItem { Address = 213, Name = String.Format("{0}{1}", Res2Str("unit3"), Res2Str("temper")), Unit = "℃", Multiply = 0.1, SettingAddress = 278, UseSettingValue = true });
            _mi.Add(new MeasurementItem { Address = 214, Name = String.Format("{0}{1}", Res2Str("unit4"), Res2Str("temper")), Unit = "℃", Multiply = 0.1, SettingAddress = 293, UseSettingValue = true });
            // The average and current temperatures have no set point, so each takes a single
            // column in the reports.
            _mi.Add(new MeasurementItem { Address = 224, Name = Res2Str("avg_temp2"), Unit = "℃", Multiply = 0.1, SettingAddress = 0, UseSettingValue = false });
            _mi.Add(new MeasurementItem { Address = 225, Name = Res2Str("current_temp"), Unit = "℃", Multiply = 0.1, SettingAddress = 0, UseSettingValue = false });
            _mi.Add(new MeasurementItem { Address = 226, Name = Res2Str("current_humi"), Unit = "%", Multiply = 0.1, SettingAddress = 308, UseSettingValue = true });
        }

        /// <summary>
        /// Returns -1 when items is null. Otherwise it clears items, adds one entry for each set
        /// alarm bit in registers 243–245 and returns the count. Keys 0–15 come from register 243,
        /// keys 16–29 from bits 0–13 of register 244, and keys 40–43 and 46 from bits 0–4 of
        /// register 245. The other bits of 244 and 245 add nothing, so the keys are not contiguous.
        /// Because the keys are distinct and the dictionary is cleared first, Add never meets a
        /// duplicate.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            /// WarningCode
            UInt16 address = 0;
            UInt16 value = 0;
            int bit = 0;
            //AI Input
            address = 243;
            // For example, a value of 0x0005 sets bits 0 and 2, which adds only the AI1 and AI3
            // entries.
            value = CalAddress.mGetConverterAddrToUInt16(data, address);
            bit = 0;
            // In C#, >> binds tighter than &, so each test is (value >> bit) & 1. The
            // pre-increment ++bit moves the tested bit up by one on each following line.
            if ((value >> bit & 0x01) > 0)
                items.Add(0, String.Format("{0}{1}", "AI", "1"));
            if ((value >> ++bit & 0x01) > 0)
                items.Add(1, String.Format("{0}{1}", "AI", "2"));
            if ((value >> ++bit & 0x01) > 0)
                items.Add(2, String.Format("{0}{1}", "AI", "3"));
            if ((value >> ++bit & 0x01) > 0)
                items.Add(3, String.Format("{0}{1}", "AI", "4"));
            if ((value >> ++bit & 0x01) > 0)
                items.Add(4, String.Format("{0}{1}", "AI", "5"));
            if ((value >> ++bit & 0x01) > 0)
                items.Add(5, String.Format("{0}{1}", "AI", "6"));
            if ((value >> ++bit & 0x01) > 0)
                items.Add(6, String.Format("{0}{1}", "AI", "7"));
            if ((value >> ++bit & 0x01) > 0)
                items.Add(7, String.Format("{0}{1}", "AI", "8"));
            if ((value >> ++bit & 0x01) > 0)
                items.Add(8, String.Format("{0}{1}", "CP01", Res2Str("sensor")));
            if ((value >> ++bit & 0x01) > 0)
                items.Add(9, String.Format("{0}{1}{2}", "CP01", Res2Str("sensor"), Res2Str("comm")));
            if ((value >> ++bit & 0x01) > 0)
                items.Add(10, String.Format("{0}{1}", Res2Str("cooler_fan"), 1));
            if ((value >> ++bit & 0x01) > 0)
                items.Add(11, String.Format("{0}{1}", Res2Str("cooler_fan"), 2));
            if ((value >> ++bit & 0x01) > 0)
                items.Add(12, String.Format("{0}{1}", Res2Str("cooler_fan"), 3));
            if ((value >> ++bit & 0x01) > 0)
                items.Add(13, String.Format("{0}{1}", Res2Str("cooler_fan"), 4));
            if ((value >> ++bit & 0x01) > 0)
                items.Add(14, String.Format("{0}{1}", "CDU", 1));
            if ((value >> ++bit & 0x01) > 0)
                items.Add(15, String.Format("{0}{1}", "CDU", 2));

            // bit is reset to 0 so that the second word is also tested from its lowest bit.
            address = 244;
            value = CalAddress.mGetConverterAddrToUInt16(data, address);
            bit = 0;
            if ((value >> bit & 0x01) > 0)
                items.Add(16, String.Format("{0}{1}", "CDU", 3));
            if ((value >> ++bit & 0x01) > 0)
                items.Add(17, String.Format("{0}{1}", "CDU", 4));
            if ((value >> ++bit & 0x01) > 0)
                items.Add(18, String.Format("{0}{1}", Res2Str("lp"), 1));
            if ((value >> ++bit & 0x01) > 0)
                items.Add(19, String.Format("{0}{1}", Res2Str("lp"), 2));
            if ((value >> ++bit & 0x01) > 0)
                items.Add(20, String.Format("{0}{1}", Res2Str("lp"), 3));
            if ((value >> ++bit & 0x01) > 0)
                items.Add(21, String.Format("{0}{1}", Res2Str("lp"), 4));
            if ((value >> ++bit & 0x01) > 0)
                items.Add(22, String.Format("{0}{1}", Res2Str("lp_unstable"), 1));
            if ((value >> ++bit & 0x01) > 0)
                items.Add(23, String.Format("{0}{1}", Res2Str("lp_unstable"), 2));
            if ((value >> ++bit & 0x01) > 0)
                items.Add(24, String.Format("{0}{1}", Res2Str("lp_unstable"), 3));
            if ((value >> ++bit & 0x01) > 0)
                items.Add(25, String.Format("{0}{1}", Res2Str("lp_unstable"), 4));
            if ((value >> ++bit & 0x01) > 0)
                items.Add(26, String.Format("{0}{1}", Res2Str("low_temper"), 1));
            if ((value >> ++bit & 0x01) > 0)
                items.Add(27, String.Format("{0}{1}", Res2Str("low_temper"), 2));
            if ((value >> ++bit & 0x01) > 0)
                items.Add(28, String.Format("{0}{1}", Res2Str("low_temper"), 3));
            if ((value >> ++bit & 0x01) > 0)
                items.Add(29, String.Format("{0}{1}", Res2Str("low_temper"), 4));

            address = 245;
            value = CalAddress.mGetConverterAddrToUInt16(data, address);
            bit = 0;
            // This register's bits map to keys starting at 40 rather than continuing from 30. Bit
            // 4 maps to key 46.
            if ((value >> bit & 0x01) > 0)
                items.Add(40, String.Format("{0}{1}", Res2Str("high_temper"), 1));
            if ((value >> ++bit & 0x01) > 0)
                items.Add(41, String.Format("{0}{1}", Res2Str("high_temper"), 2));
            if ((value >> ++bit & 0x01) > 0)
                items.Add(42, String.Format("{0}{1}", Res2Str("high_temper"), 3));
            if ((value >> ++bit & 0x01) > 0)
                items.Add(43, String.Format("{0}{1}", Res2Str("high_temper"), 4));
            if ((value >> ++bit & 0x01) > 0)
                items.Add(46, String.Format("{0}{1}", Res2Str("avg_temp"), Res2Str("sensor")));

            return items.Count();      
        }

        /// <summary>
        /// Draws the layout and data starting at column datum, then moves datum past the columns
        /// used: two for each item with a set point and one otherwise. With the current _mi that is
        /// 5×2 + 2×1 = 12. An exception returns false before datum is advanced.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(ws, datum, controller.Name);
                ExcelPrintDataForDaily(ws, datum, log); 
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
        /// In EPPlus, ExcelCellBase.GetAddress takes the row first and the column second. So here
        /// datum and the local named row are column numbers, and sheet rows 4, 5, 6 and 7 onward
        /// hold the controller name, item names, setting/measure labels and time slots. Returns
        /// without drawing when ws is null.
        /// </summary>
        protected void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int row = 0;
            string address = String.Empty;

            int recordItems = 0;
            foreach (MeasurementItem mi in _mi)
            {
                recordItems += (mi.UseSettingValue) ? 2 : 1;
            }
            // recordItems becomes the offset of the last column, not the count. With 12 columns
            // and datum 10, the block spans columns 10 to 21.
            recordItems--;

            row = datum + recordItems;
            // Sheet row 4 is merged across all of this controller's columns to hold its name.
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);
            

            //런타임 및 알람
            row = datum;
            foreach (MeasurementItem mi in _mi)
            {
                // In sheet row 5, an item with a set point is merged over two columns, so its name
                // spans both its setting and measure columns.
                if(mi.UseSettingValue)
                    address = ExcelCellBase.GetAddress(5, row, 5, row+1);
                else
                    address = ExcelCellBase.GetAddress(5, row, 5, row);
                ws.Cells[address].Merge = true;
                SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, mi.Name);
                row++;
                if (mi.UseSettingValue)
                    row++;
            }

            // Sheet row 6 gets the "setting" label before "measure" for each paired item.
            // ExcelPrintLogValues writes guide and then avg in the same order. Each column is set
            // to width 9.
            row = datum;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    SetExcelText(ws, ExcelCellBase.GetAddress(6, row), 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(row).Width = 9;
                    row++;
                }
                SetExcelText(ws, ExcelCellBase.GetAddress(6, row), 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(row).Width = 9;
                row++;
            }

            //border
            row = datum + recordItems;
            // The outer frame runs from sheet row 4 down to the last time-slot row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across all columns of the block.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            //좌, 우줄
            row = datum + recordItems;
            // Thin top and bottom lines on the item-name row, across the whole block.
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            row = datum;

            row += recordItems;
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // A dotted right edge on the block's first column, from the label row to the last data
            // row.
            row = datum;
            address = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starting one column before datum and stepping by 2 or 1 lands on each item's last
            // column. For example, with datum 10 the first item lands on 11 and the second on 13.
            // A thin right edge there separates items, and a dotted left edge on the same column
            // separates setting from measure.
            row = datum - 1;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                    row+=2;
                else
                    row++;
                address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
                ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if (mi.UseSettingValue)
                    ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            row = datum + recordItems;
            // Dotted lines below sheet rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT separate
            // the time slots. The last slot row has no dotted line because the outer frame covers
            // it.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT-1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// datum is a column number here and moves exactly as in ExcelBaseLayoutForDaily, so each
        /// item's values land under its labels. Because datum is passed by value, the caller's
        /// column does not change. Returns without writing when ws or logValues is null.
        /// </summary>
        protected void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            foreach (MeasurementItem mi in _mi)
            {
                ExcelPrintLogValues(ws, logValues, mi.Address, datum, mi.UseSettingValue);
                if (mi.UseSettingValue)
                    datum+=2;
                else
                    datum++;
            }
        }

        /// <summary>
        /// For each of the DAILY_REPORT_TOTAL_RECORD_COUNT slots whose bSet is true, writes to
        /// sheet row i + 7. A paired item gets guide in column col and avg in col + 1; a single
        /// item gets avg in col. Slots that are not set, and addresses missing from logValues,
        /// leave their cells blank. The logs array must hold at least that many entries.
        /// </summary>
        protected void ExcelPrintLogValues(ExcelWorksheet ws, Dictionary<UInt16, LogValue[]> logValues, UInt16 address, int col, bool bUsedSetup)
        {
            if (logValues.ContainsKey(address))
            {
                string address2 = String.Empty;
                LogValue[] logs = null;
                if (logValues.TryGetValue(address, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logs[i].bSet)
                            {
                                if (bUsedSetup)
                                {
                                    address2 = ExcelCellBase.GetAddress(i + 7, col);
                                    SetExcelText(ws, address2, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].guide);
                                    address2 = ExcelCellBase.GetAddress(i + 7, col+1);
                                    SetExcelText(ws, address2, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].avg);
                                }
                                else
                                {
                                    address2 = ExcelCellBase.GetAddress(i + 7, col);
                                    SetExcelText(ws, address2, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].avg);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads bit 0 of the byte at offset + 1 of register 247. GetSignedIntValue treats that
        /// byte as the register's low byte.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int address = CalAddress.mGetConverterAddressPos(247);
            if ((data[address + 1] & 0x01) > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Reports a warning when any bit of registers 243–245 is set. This includes bits that
        /// CheckWarningData turns into no entry, such as bits 14–15 of register 244.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            UInt16 warning1 = CalAddress.mGetConverterAddrToUInt16(data, 243);
            UInt16 warning2 = CalAddress.mGetConverterAddrToUInt16(data, 244);
            UInt16 warning3 = CalAddress.mGetConverterAddrToUInt16(data, 245);
            if(warning1>0||warning2>0||warning3>0)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// The recent_data indexes in this method and SummaryTrendData match register address minus
        /// 200: 48 pairs with 248, 108 with 308, and 148 with 348. Bits 0–3 of the low byte of
        /// index 148 choose which of sensors 1–4 accumulate into slots 0–3. Slot 6 (average
        /// temperature) always accumulates.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            //다출력 유니트쿨러 용도 구분
            int na = controller.recent_data[148];
            byte[] NA = BitConverter.GetBytes(na);
            if (ExtractBits(NA[0], 0x01, 0x00) == 0x01)
                AccumTrend(controller, 11, 0.1, 0);
            if (ExtractBits(NA[0], 0x01, 0x01) == 0x01)
                AccumTrend(controller, 12, 0.1, 1);
            if (ExtractBits(NA[0], 0x01, 0x02) == 0x01)
                AccumTrend(controller, 13, 0.1, 2);
            if (ExtractBits(NA[0], 0x01, 0x03) == 0x01)
                AccumTrend(controller, 14, 0.1, 3);
            AccumTrend(controller, 24, 0.1, 6);
            // Index 158 matches register 358, the flag UpdateUIForControllerItem uses for CP01.
            // Only when it is non-zero do the current temperature and humidity accumulate into
            // slots 7 and 8.
            na = controller.recent_data[158];
            if (na>0)
            {
                AccumTrend(controller, 25, 0.1, 7);
                AccumTrend(controller, 26, 0.1, 8);
            }

        }

        /// <summary>
        /// Builds statistics for all seven items, whatever the enable bits say. Items with set
        /// points pass their set point scaled by 0.1; items 224 and 225 pass 0 with false. It then
        /// clears the controller's logging buffer and restarts first_data_logging_time, so each
        /// call closes one accumulation window and starts the next.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems items = new TrendLogItems(controller);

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
        /// Returns -1 when items is null. Otherwise it replaces the contents with the _mi names in
        /// order, so that a position in this list is a valid index for GetTrendDataItemAddress.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            foreach (MeasurementItem line in _mi)
            {
                items.Add(line.Name);
            }
            return items.Count();
        }

        /// <summary>
        /// Returns 0xFFFF when the index is past the end of _mi.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            if (_mi.Count <= index)
                return 0xFFFF;

            return _mi[index].Address;
        }

        /// <summary>
        /// Maps a changed register address and its new value to a log line. Plain settings show the
        /// value with its unit. Mode registers map 0, 1 and 2 to named states. For example, address
        /// 229 with value 2 yields the "heater" text. A mode value outside the listed ones, an
        /// address in the second group, or any address not listed returns an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string message = string.Empty;
            switch (address)
            {
                #region PT_SV210
                case 248:
                case 249:
                case 250:
                case 252:
                case 253:

                case 263:
                case 264:
                case 265:
                case 267:
                case 268:

                case 278:
                case 279:
                case 280:
                case 282:
                case 283:

                case 293:
                case 294:
                case 295:
                case 297:
                case 298:

                case 308:
                case 309:

                case 319:
                case 320:
                case 321:
                case 322:
                case 349:
                case 350:
                case 351:
                case 352:
                case 359:
                case 360:
                case 379:
                case 380:
                case 382:
                case 383:
                case 384:
                case 385:
                case 386:
                case 387:
                    message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 229:
                case 266:
                case 281:
                case 296:
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 2)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    break;
                case 310:
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("indivisual"));
                    else if (value == 1)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("synchronization"));
                    break;
                case 311:
                case 312:
                case 314:
                case 315:
                case 316:
                case 327:
                case 328:
                case 329:
                case 330:
                case 331:
                case 332:
                case 333:
                case 334:
                case 335:
                case 336:
                case 337:
                case 338:
                case 347:
                case 388:
                case 389:
                    // For these registers, 0 means "unused" and any other value is shown with its
                    // unit.
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 317:
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always"));
                    else if (value == 1)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("interlock2"));
                    break;
                case 318:
                case 358:
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 345:
                case 346:
                    // On registers 345 and 346 the value -401 means "unused". This matches the
                    // -401 note in UpdateUIForControllerItem.
                    if (value == -401)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 357:
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("indivisual"));
                    else if (value == 1)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("avg"));
                    break;

                case 377:
                case 378:
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    break;
                #endregion

                #region not used
                case 251:
                case 254:
                case 255:
                case 256:
                case 257:
                case 258:
                case 259:
                case 260:
                case 261:
                case 262:
                case 269:
                case 270:
                case 271:
                case 272:
                case 273:
                case 274:
                case 275:
                case 276:
                case 277:
                case 284:
                case 285:
                case 286:
                case 287:
                case 288:
                case 289:
                case 290:
                case 291:
                case 292:
                case 299:
                case 300:
                case 301:
                case 302:
                case 303:
                case 304:
                case 305:
                case 306:
                case 307:
                case 313:
                case 323:
                case 324:
                case 325:
                case 326:
                case 339:
                case 340:
                case 341:
                case 342:
                case 343:
                case 344:
                case 348:
                case 353:
                case 354:
                case 355:
                case 356:
                case 361:
                case 362:
                case 363:
                case 364:
                case 365:
                case 366:
                case 367:
                case 368:
                case 369:
                case 370:
                case 371:
                case 372:
                case 373:
                case 374:
                case 375:
                case 376:
                case 381:
                    break;
                #endregion
            }
            return message;
        }

        /// <summary>
        /// The count matches the two indexes that GetPollingData answers.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte request: id, function 3, start address and register count (each high
        /// byte first on a little-endian host), then CRC.GetCRC16 over the first six bytes. For
        /// example, index 0 with id 02 gives 02 03 00 C8 00 64 followed by the CRC, and index 1
        /// gives 02 03 01 2C 00 5A. Any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 value;
            byte[] bData = null;

            /* -------------------------
                • 폴링패킷 1의 예
                    ID : 02
                    Function Code : 03
                    시작 주소 200 : 00 C8
                    Quantity of Registers : 64H
                    CRC : BE F6
            -------------------------*/
            if (index == 0)
            {
                /* -------------------------
                 * 폴링패킷
                    ID : 02
                    Function Code : 03
                    시작 주소 200 : 00 C8
                    Quantity of Registers : 64H
                    CRC :  CRC16
                * -------------------------*/
                byte[] Data = new byte[8];

                //ID 
                Data[0]=id;
                //Function code
                Data[1] = 0x03;

                //시작주소
                value = (UInt16)(200);
                bData = BitConverter.GetBytes(value);
                Data[2] = bData[1];
                Data[3] = bData[0];
                //레지스터수
                value = (UInt16)(100);
                bData = BitConverter.GetBytes(value);
                Data[4] = bData[1];
                Data[5] = bData[0];
                //CRC
                value = CRC.GetCRC16(Data, 6);
                bData = BitConverter.GetBytes(value);
                Data[6] = bData[1];
                Data[7] = bData[0];

                return Data;
            }
            /* -------------------------
                • 폴링패킷2의 예
                    ID : 02
                    Function Code : 03
                    시작 주소 300 : 01 2C
                    Quantity of Registers : 5AH
                    CRC : CRC16
              -------------------------*/
            else if (index == 1)
            {
                /* -------------------------
                 * 폴링패킷
                    ID : 02
                    Function Code : 03
                    시작 주소 300 : 01 2C
                    Quantity of Registers : 5AH
                    CRC : CRC16
                * -------------------------*/
                byte[] Data = new byte[8];

                //ID 
                Data[0] = id;
                //Function code
                Data[1] = 0x03;

                //시작주소
                value = (UInt16)(300);
                bData = BitConverter.GetBytes(value);
                Data[2] = bData[1];
                Data[3] = bData[0];
                //레지스터수
                value = (UInt16)(90);
                bData = BitConverter.GetBytes(value);
                Data[4] = bData[1];
                Data[5] = bData[0];
                //CRC
                value = CRC.GetCRC16(Data, 6);
                bData = BitConverter.GetBytes(value);
                Data[6] = bData[1];
                Data[7] = bData[0];

                return Data;
            }

            return null;
        }

        /// <summary>
        /// 콘버터에서 수집된 데이터를 검사하여 저장한다.
        /// 데이터는 FnProtocol의 interface를 위한 패킷구성을 한다.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            /* -------------------------
             * Polling 1
                수신데이터 : ID, 03, C8(100*2) + 데이터 200바이트 + CRC 2바이트 = 205바이트
             * Polling 2
                수신데이터 : ID, 03, B4(90*2) + 데이터 180바이트 + CRC 2바이트 = 185바이트
             * -------------------------*/
            if (controller.DataBufferingCount == 0)
            {
                // A reply to the first poll is 3 header bytes + 200 data bytes + 2 CRC bytes =
                // 205. The buffer is filled from offset 0 with length - 2 = 203, so the header
                // stays at the front. Any other length clears the buffer, and the next reply is
                // again treated as the first stage.
                if (length == 205)//이랑틀리면 변환기에 다른명령을 내림.
                {
                    controller.BufferingData(packet, 0, (length - 2));
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }
            else
            {
                //Polling 02 Packet
                if (length == 185)//이랑틀리면 변환기에 다른명령을 내림.
                {
                    // The second reply is 3 + 180 + 2 = 185 bytes and is passed from offset 3 with
                    // length - 3 = 182. Returning true only here tells the caller that both blocks
                    // are buffered. A wrong length clears the buffer and returns false, so a
                    // failed second reply restarts the pair from the first poll.
                    controller.BufferingData(packet, 3, (length - 3));
                    return true;
                }
                else
                {
                    //Buffer를 지운다.
                    controller.ClearDataBuffer();
                }
            }

            return false;
        }

        /// <summary>
        /// Gives 100 pixels for each paired item and 50 for each single one. With the current _mi
        /// that is 5×100 + 2×50 = 600.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int nPixel = 0;
            foreach (MeasurementItem mi in _mi)
            {
                if(mi.UseSettingValue)
                    nPixel+=100;
                else
                    nPixel+=50;
            }
            return nPixel;
        }

        /// <summary>
        /// Draws the controller name 30 pixels high across the page width, starting 70 pixels from
        /// the top. Below it come a 20-pixel item-name row and a 20-pixel setting/measure row. Each
        /// item's data column is then drawn by PrintLogDataItem, with leftOffset moving by the same
        /// 100 or 50 pixels so the data sits under its titles.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int offsetLocation = 0;

            int topLocation = 70;
            int pageWidth = GetPrintPageWidth();
            int oneColumnWidth = 50;
            int doubleColumnWidth = oneColumnWidth * 2;
            int rowHeight = 20;
            int rowHeight2 = 30;

            //draw controller name
            DrawTextWithRect(controller.Name, g, this.mControllerNameFont, leftOffset, topLocation, pageWidth, rowHeight2, mSFAlignmentCenter);
            topLocation += rowHeight2;

            //main title
            foreach (MeasurementItem mi in _mi)
            {
                if(mi.UseSettingValue)
                {
                    DrawTextWithRect(mi.Name, g, this.mNormalFont, leftOffset + offsetLocation, topLocation, doubleColumnWidth, rowHeight, mSFAlignmentCenter);
                    offsetLocation += doubleColumnWidth;
                }
                else
                {
                    DrawTextWithRect(mi.Name, g, this.mNormalFont, leftOffset + offsetLocation, topLocation, oneColumnWidth, rowHeight, mSFAlignmentCenter);
                    offsetLocation += oneColumnWidth;
                }
            }
            topLocation += rowHeight;

            //sub title
            offsetLocation = 0;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, this.mTimeFont, leftOffset + offsetLocation, topLocation, oneColumnWidth, rowHeight, mSFAlignmentCenter);
                    offsetLocation += oneColumnWidth;
                    DrawTextWithRect(Res2Str("measure"), g, this.mTimeFont, leftOffset + offsetLocation, topLocation, oneColumnWidth, rowHeight, mSFAlignmentCenter);
                    offsetLocation += oneColumnWidth;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, this.mTimeFont, leftOffset + offsetLocation, topLocation, oneColumnWidth, rowHeight, mSFAlignmentCenter);
                    offsetLocation += oneColumnWidth;
                }

            }
            topLocation += rowHeight;

            //data table
            int offsetTopDataTable = topLocation;
            foreach (MeasurementItem mi in _mi)
            {
                PrintLogDataItem(g, mi.Address, logValues, leftOffset, topLocation, mi.UseSettingValue, PageNo);
                if (mi.UseSettingValue)
                    leftOffset += doubleColumnWidth;
                else
                    leftOffset += oneColumnWidth;
            }
        }

        /// <summary>
        /// Creates the detail view and initializes its UI before handing it back.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            //다출력기참조 : 마지막 숫자는 유니트쿨러 대수A01, A02, B01...
            BaseDetailView view = new DV_UCDDC4704SV100(controller, controller.Name);
            view.InitializeUI();
            return view;
        }

        /// <summary>
        /// Returns a disconnected placeholder with zero values, in which CP01 and sensors 1–4 count
        /// as used. UpdateUIForControllerItem later sets those flags from registers 358 and 348.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            //다출력기참조286Page : 마지막 숫자는 유니트쿨러 대수A01, A02, B01...
            //다출력기 내부유니트에는 별도의 온도 센서가 없음.
            MultiUnitCoolerControllerItem item = new MultiUnitCoolerControllerItem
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
            return item;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// The item must be a MultiUnitCoolerControllerItem, such as one from GetControllerItem;
        /// otherwise itemus is null when its properties are set. packet is stored first because
        /// GetSignedIntValue reads the field, not the parameter. Register values are signed and
        /// scaled by 0.1, so raw -100 shows as -10.0.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            this.packet = packet;
            MultiUnitCoolerControllerItem itemus = item as MultiUnitCoolerControllerItem;
            //the "-1" value means the unused value.
            //-401 value is unused value too.
            int senser1 = GetSignedIntValue(211);
            int senser2 = GetSignedIntValue(212);
            int senser3 = GetSignedIntValue(213);
            int senser4 = GetSignedIntValue(214);
            int settingHumi = (GetSignedIntValue(308));
            int currHumi = (GetSignedIntValue(226));
            int avgTemp = GetSignedIntValue(224);
            int currTemp = GetSignedIntValue(225);


            itemus.TemperatureSenser1 = (senser1) * 0.1;
            itemus.TemperatureSenser2 = (senser2) * 0.1;
            itemus.TemperatureSenser3 = (senser3) * 0.1;
            itemus.TemperatureSenser4 = (senser4) * 0.1;
            itemus.TemperAvg = avgTemp * 0.1;
            itemus.Currtemper = (currTemp) * 0.1;
            itemus.CurrHumi = (currHumi) * 0.1;
            itemus.SettingHumi = (settingHumi) * 0.1;

            // Bits 0–3 of the low byte of register 348 turn sensors 1–4 on or off.
            int add = CalAddress.mGetConverterAddressPos(348);
            byte bit = packet[add + 1];
            itemus.IsSenser1Use = (ExtractBits(bit, 0x01, 0x00) == 0x01);//0,1,2,3 bit
            itemus.IsSenser2Use = (ExtractBits(bit, 0x01, 0x01) == 0x01);
            itemus.IsSenser3Use = (ExtractBits(bit, 0x01, 0x02) == 0x01);
            itemus.IsSenser4Use = (ExtractBits(bit, 0x01, 0x03) == 0x01);

            item.ShowDefrosting = true;

            //다출력기, 외부 cp01unit 설치여부
            ushort value = CalAddress.mGetConverterAddrToUInt16(packet, 358);
            itemus.IsCP01Use = value > 0 ? true : false;

            //수신기 퍼스트패턴 0x06,  운영정보:RUN/STOP, Alarm
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;

            //Cooling / Heating / Defrosting
            add = CalAddress.mGetConverterAddressPos(247);
            bit = packet[add + 1];
            itemus.IsCooling = (ExtractBits(bit, 0x01, 0x02) == 0x01) ? true : false;
            itemus.IsHeating = (ExtractBits(bit, 0x01, 0x03) == 0x01) ? true : false;
            item.IsDefrosting = (ExtractBits(bit, 0x01, 0x05) == 0x01) ? true : false;

        }

        /// <summary>
        /// Reads the register as big-endian: on a little-endian host, packet[add] becomes the high
        /// byte. For example, bytes FF 9C give -100, which callers scale to -10.0.
        /// </summary>
        private int GetSignedIntValue(int address)
        {
            byte[] Value = new byte[2];
            int add = CalAddress.mGetConverterAddressPos(address);
            //MSB
            Value[0] = packet[add + 1];
            //LSB
            Value[1] = packet[add];

            return BitConverter.ToInt16(Value, 0);
        }

        /// <summary>
        /// Shifts right by loc and masks with area. For example, src 0x24 with loc 5 and area 1
        /// returns 1.
        /// </summary>
        private static byte ExtractBits(byte src, byte area, int loc)
        {
            byte b = (byte)((src >> loc) & area);
            return b;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_UCDDC4704SV100001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Each item becomes one group entry. Paired items list a measure entry (false) and a
        /// setting entry (true), and both use the measurement address.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup group = new ExcelTrendGroup();
            group.GroupTitle = controller.Name;
            ExcelTrenditems items = null;

            foreach (var mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    items = new ExcelTrenditems(mi.Name, new ExcelTrenditem(Res2Str("measure"), mi.Address, false), new ExcelTrenditem(Res2Str("setting"), mi.Address, true));
                }
                else
                {
                    items = new ExcelTrenditems(mi.Name, new ExcelTrenditem(Res2Str("measure"), mi.Address, false));
                }
                group.list.Add(items);
            }
            return group;
        }

        /// <summary>
        /// Requests run or stop through XProtocolManager.ChangeBit on register 247. This is the
        /// same register whose low-byte bit 0 CheckControllerIsRunning reads.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 247, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
    }
}
