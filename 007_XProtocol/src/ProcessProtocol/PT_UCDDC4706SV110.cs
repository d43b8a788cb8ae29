/*
 * Adapts one multi-unit cooler controller to the shared protocol framework. It defines two
 * register read requests and checks and buffers their replies. It then turns the buffered
 * registers into status flags, warning lists, trend statistics, on-screen item values, Excel
 * sheets and printed logs. The ordered list of nine measurement items built in the constructor
 * drives every report layout, and the trend indices 0 to 8 used in TrendDataLogging and
 * SummaryTrendData follow that same order. UpdateUIForControllerItem stores its packet in a field
 * that GetSignedIntValue reads, so the two must run in that order, while control writes go out
 * through XProtocolManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using OfficeOpenXml;
using OfficeOpenXml.Table;
using OfficeOpenXml.FormulaParsing.Excel.Functions.RefAndLookup;
using OfficeOpenXml.Style;
using System.Drawing;
using System.Drawing.Printing;
using Common;
using XProtocol.DetailView;
using Util;
using XControls;
using XProtocol.FPPProcess;
using XProtocol.FPContainer;
namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Apart from the packet field, the instance holds only fixed lists built in the constructor,
    /// so one object can serve several controllers.
    /// </summary>
    public class PT_UCDDC4706SV110 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// volatile keeps a thread that reads _instance outside the lock from seeing a reference to
        /// a partly constructed object.
        /// </summary>
        private static volatile PT_UCDDC4706SV110 _instance = null;
        private static object syncRoot = new Object();
        /// <summary>
        /// Returns the shared instance. The constructor is also public, so code that calls new gets
        /// a separate object with its own lists and packet field.
        /// </summary>
        public static PT_UCDDC4706SV110 Instance()
        {
            // double check lock
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // The second null test inside the lock stops two threads that both passed the
                    // first test from each building an instance.
                    if (_instance == null)
                        _instance = new PT_UCDDC4706SV110();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Last packet handed to UpdateUIForControllerItem and read by GetSignedIntValue. When the
        /// shared instance is used, it holds whichever controller's packet arrived last.
        /// </summary>
        private byte[] packet = null;

        public PT_UCDDC4706SV110()
            : base()
        {
            // Both requests use function code 3. Each reply must match the quantity that
            // CheckRecvData checks, e.g. 110 registers give a 110*2+5 = 225 byte reply.
            _polling = new List<PollingItem>();
            _polling.Add(new PollingItem()
            {
                Index = 1,
                Function = 3,
                StartAddress = 200,
                Quantity = 110
            });
            // Starts right after the first block (200+110 = 310) and reads 112 registers up to
            // 421, which covers registers 341, 381 and 391 used further down.
            _polling.Add(new PollingItem()
            {
                Index = 2,
                Function = 3,
                StartAddress = 310,
                Quantity = (110+2)
            });

            // The order of this list sets the Excel and print column order and the trend item
            // positions, and it must match the hard-coded indices 0–8 in TrendDataLogging and
            // SummaryTrendData. Inserting or reordering items therefore means updating those
            // methods too. Readings are tenths (Multiply 0.1). Setting registers for units 1–6
            // step by 15 from 251, and SettingAddress 0 with UseSettingValue false marks an item
            // with only a measured column.
            _mi = new List<MeasurementItem>();
            _mi.Add(new MeasurementItem() { Address = 211, Name = (Res2Str("unit1") + Res2Str("temper")), Unit = "℃", Multiply = 0.1, SettingAddress = 251, UseSettingValue = true }); // 취출온도 1
            _mi.Add(new MeasurementItem() { Address = 212, Name = (Res2Str("unit2") + Res2Str("temper")), Unit = "℃", Multiply = 0.1, SettingAddress = 266, UseSettingValue = true }); // 취출온도 2
            _mi.Add(new MeasurementItem() { Address = 213, Name = (Res2Str("unit3") + Res2Str("temper")), Unit = "℃", Multiply = 0.1, SettingAddress = 281, UseSettingValue = true }); // 취출온도 3
            _mi.Add(new MeasurementItem() { Address = 214, Name = (Res2Str("unit4") + Res2Str("temper")), Unit = "℃", Multiply = 0.1, SettingAddress = 296, UseSettingValue = true }); // 취출온도 4
            _mi.Add(new MeasurementItem() { Address = 215, Name = (Res2Str("unit5") + Res2Str("temper")), Unit = "℃", Multiply = 0.1, SettingAddress = 311, UseSettingValue = true }); // 취출온도 5
            _mi.Add(new MeasurementItem() { Address = 216, Name = (Res2Str("unit6") + Res2Str("temper")), Unit = "℃", Multiply = 0.1, SettingAddress = 326, UseSettingValue = true }); // 취출온도 6
            _mi.Add(new MeasurementItem() { Address = 224, Name = Res2Str("avg_temp2"), Unit = "℃", Multiply = 0.1, SettingAddress = 0, UseSettingValue = false }); // 취출평균온도
            _mi.Add(new MeasurementItem() { Address = 225, Name = Res2Str("current_temp"), Unit = "℃", Multiply = 0.1, SettingAddress = 0, UseSettingValue = false }); // 현재온도 (계산값)
            _mi.Add(new MeasurementItem() { Address = 226, Name = Res2Str("current_humi"), Unit = "%", Multiply = 0.1, SettingAddress = 341, UseSettingValue = true }); // 현재습도
        }

        /// <summary>
        /// Returns -1 without touching anything when items is null.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, System.Collections.Generic.Dictionary<int, String> items)
        {
            if (items == null) return -1;
            items.Clear();

            // Each warning register from 246 to 249 supplies 16 flags. The dictionary key is the
            // register's offset from 246 times 16 plus the bit number, e.g. bit 3 of register 247
            // gives key 19.
            int Warning = CalAddress.mGetConverterAddrToUInt16(data, 246);
            if ((Warning & 0x0001) > 0) items.Add(0, ("AI" + 1));
            if ((Warning >> 1 & 0x0001) > 0) items.Add(1, ("AI" + 2));
            if ((Warning >> 2 & 0x0001) > 0) items.Add(2, ("AI" + 3));
            if ((Warning >> 3 & 0x0001) > 0) items.Add(3, ("AI" + 4));
            if ((Warning >> 4 & 0x0001) > 0) items.Add(4, ("AI" + 5));
            if ((Warning >> 5 & 0x0001) > 0) items.Add(5, ("AI" + 6));
            if ((Warning >> 6 & 0x0001) > 0) items.Add(6, ("AI" + 7));
            if ((Warning >> 7 & 0x0001) > 0) items.Add(7, ("AI" + 8));
            if ((Warning >> 8 & 0x0001) > 0) items.Add(8, ("CP01" + Res2Str("sensor")));
            if ((Warning >> 9 & 0x0001) > 0) items.Add(9, ("CP01" + Res2Str("sensor") + Res2Str("comm")));
            if ((Warning >> 10 & 0x0001) > 0) items.Add(10, (Res2Str("cooler_fan") + 1));
            if ((Warning >> 11 & 0x0001) > 0) items.Add(11, (Res2Str("cooler_fan") + 2));
            if ((Warning >> 12 & 0x0001) > 0) items.Add(12, (Res2Str("cooler_fan") + 3));
            if ((Warning >> 13 & 0x0001) > 0) items.Add(13, (Res2Str("cooler_fan") + 4));
            if ((Warning >> 14 & 0x0001) > 0) items.Add(14, (Res2Str("cooler_fan") + 5));
            if ((Warning >> 15 & 0x0001) > 0) items.Add(15, (Res2Str("cooler_fan") + 6));

            Warning = CalAddress.mGetConverterAddrToUInt16(data, 247);
            if ((Warning & 0x0001) > 0) items.Add(16, ("CDU" + 1));
            if ((Warning >> 1 & 0x0001) > 0) items.Add(17, ("CDU" + 2));
            if ((Warning >> 2 & 0x0001) > 0) items.Add(18, ("CDU" + 3));
            if ((Warning >> 3 & 0x0001) > 0) items.Add(19, ("CDU" + 4));
            if ((Warning >> 4 & 0x0001) > 0) items.Add(20, ("CDU" + 5));
            if ((Warning >> 5 & 0x0001) > 0) items.Add(21, ("CDU" + 6));
            if ((Warning >> 6 & 0x0001) > 0) items.Add(22, (Res2Str("lp") + 1));
            if ((Warning >> 7 & 0x0001) > 0) items.Add(23, (Res2Str("lp") + 2));
            if ((Warning >> 8 & 0x0001) > 0) items.Add(24, (Res2Str("lp") + 3));
            if ((Warning >> 9 & 0x0001) > 0) items.Add(25, (Res2Str("lp") + 4));
            if ((Warning >> 10 & 0x0001) > 0) items.Add(26, (Res2Str("lp") + 5));
            if ((Warning >> 11 & 0x0001) > 0) items.Add(27, (Res2Str("lp") + 6));
            if ((Warning >> 12 & 0x0001) > 0) items.Add(28, (Res2Str("lp_unstable") + 1));
            if ((Warning >> 13 & 0x0001) > 0) items.Add(29, (Res2Str("lp_unstable") + 2));
            if ((Warning >> 14 & 0x0001) > 0) items.Add(30, (Res2Str("lp_unstable") + 3));
            if ((Warning >> 15 & 0x0001) > 0) items.Add(31, (Res2Str("lp_unstable") + 4));

            Warning = CalAddress.mGetConverterAddrToUInt16(data, 248);
            if ((Warning & 0x0001) > 0) items.Add(32, (Res2Str("lp_unstable") + 5));
            if ((Warning >> 1 & 0x0001) > 0) items.Add(33, (Res2Str("lp_unstable") + 6));
            if ((Warning >> 2 & 0x0001) > 0) items.Add(34, (Res2Str("low_temper") + 1));
            if ((Warning >> 3 & 0x0001) > 0) items.Add(35, (Res2Str("low_temper") + 2));
            if ((Warning >> 4 & 0x0001) > 0) items.Add(36, (Res2Str("low_temper") + 3));
            if ((Warning >> 5 & 0x0001) > 0) items.Add(37, (Res2Str("low_temper") + 4));
            if ((Warning >> 6 & 0x0001) > 0) items.Add(38, (Res2Str("low_temper") + 5));
            if ((Warning >> 7 & 0x0001) > 0) items.Add(39, (Res2Str("low_temper") + 6));
            if ((Warning >> 8 & 0x0001) > 0) items.Add(40, (Res2Str("high_temper") + 1));
            if ((Warning >> 9 & 0x0001) > 0) items.Add(41, (Res2Str("high_temper") + 2));
            if ((Warning >> 10 & 0x0001) > 0) items.Add(42, (Res2Str("high_temper") + 3));
            if ((Warning >> 11 & 0x0001) > 0) items.Add(43, (Res2Str("high_temper") + 4));
            if ((Warning >> 12 & 0x0001) > 0) items.Add(44, (Res2Str("high_temper") + 5));
            if ((Warning >> 13 & 0x0001) > 0) items.Add(45, (Res2Str("high_temper") + 6));
            if ((Warning >> 14 & 0x0001) > 0) items.Add(46, (Res2Str("avg_temp") + Res2Str("sensor")));
            if ((Warning >> 15 & 0x0001) > 0) items.Add(47, (Res2Str("defrost") + 1));

            // Only bits 0–4 of register 249 are mapped, so keys run from 0 to 52 at most.
            Warning = CalAddress.mGetConverterAddrToUInt16(data, 249);
            if ((Warning & 0x0001) > 0) items.Add(48, (Res2Str("defrost") + 2));
            if ((Warning >> 1 & 0x0001) > 0) items.Add(49, (Res2Str("defrost") + 3));
            if ((Warning >> 2 & 0x0001) > 0) items.Add(50, (Res2Str("defrost") + 4));
            if ((Warning >> 3 & 0x0001) > 0) items.Add(51, (Res2Str("defrost") + 5));
            if ((Warning >> 4 & 0x0001) > 0) items.Add(52, (Res2Str("defrost") + 6));

            // Returns the number of active warnings, 0 when none. items was cleared first, so each
            // key is added at most once and Add cannot meet a duplicate.
            return items.Count();
        }

        /// <summary>
        /// Writes this controller's header and one day of log values starting at column datum. It
        /// then advances datum past the columns used so the next controller starts beside it: 16
        /// columns for the current list of seven two-column items and two single ones. If any step
        /// throws, false is returned before datum moves.
        /// </summary>
        public Boolean ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(ws, datum, controller.Name);
                ExcelPrintDataForDaily(ws, datum, log);
                foreach (MeasurementItem mi in _mi)
                    if (mi.UseSettingValue)
                        datum += 2;
                    else
                        datum += 1;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Draws the fixed frame for one controller block: the title on row 4, item names on row 5,
        /// setting and measure labels on row 6, and borders down to the last data row. Nothing
        /// happens when ws is null.
        /// </summary>
        protected void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, String controllerName)
        {
            if (ws == null) return;
            int inx = 0;
            String adr = String.Empty;
            int width = 0;
            MeasurementItem item;
            foreach (MeasurementItem mi in _mi)
            {
                item = mi;
                // width first counts columns, then is reduced by one so datum+width is the last
                // column. With the current list, 16 columns give a width of 15.
                width += item.UseSettingValue ? 2 : 1;
            }
            width--;

            inx = datum + width;
            // Row 4 holds the controller name, merged across the whole block.
            adr = ExcelCellBase.GetAddress(4, datum, 4, inx);
            ws.Cells[adr].Merge = true;
            SetExcelText(ws, adr, 10, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            inx = datum;
            foreach (MeasurementItem mi in _mi)
            {
                item = mi;
                // Each item name is merged over its own columns. The pre-increment moves inx to
                // the second column only for two-column items, and the inx++ below then steps to
                // the next item.
                adr = ExcelCellBase.GetAddress(5, inx, 5, item.UseSettingValue ? ++inx : inx);
                ws.Cells[adr].Merge = true;

                SetExcelText(ws, adr, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item.Name);

                inx++;
            }
            inx = datum;
            foreach (MeasurementItem mi in _mi)
            {
                item = mi;

                // For items that carry a setting, a setting label precedes the measure label. This
                // matches the guide-then-avg order written by ExcelPrintLogValues.
                if (item.UseSettingValue)
                {
                    adr = ExcelCellBase.GetAddress(6, inx);
                    SetExcelText(ws, adr, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(inx).Width = 9;
                    inx++;
                }

                adr = ExcelCellBase.GetAddress(6, inx);
                SetExcelText(ws, adr, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(inx).Width = 9;
                inx++;
            }
            inx = datum + width;
            // The thin outline runs from row 4 to row 6 plus the record count, because data rows
            // start at 7.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, inx), ExcelCellBase.GetAddress((6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT), datum), ExcelCellBase.GetAddress((6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT), inx), ExcelBorderStyle.Thin);

            inx = datum + width;
            adr = ExcelCellBase.GetAddress(5, datum, 5, inx);
            ws.Cells[adr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[adr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            inx = datum;
            inx += width;
            adr = ExcelCellBase.GetAddress(6, datum, 6, inx);
            ws.Cells[adr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // This is only the first item's column. The dotted line separates its setting column
            // from its measure column.
            inx = datum;
            adr = ExcelCellBase.GetAddress(6, inx, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, inx);
            ws.Cells[adr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starting one column left of datum and adding each item's width lands inx on each
            // item's last column, e.g. datum 2 gives 3, 5, 7 for the first two-column items. A
            // thin right border closes each item, and a dotted left border splits setting from
            // measure.
            inx = datum - 1;
            foreach (MeasurementItem mi in _mi)
            {
                item = mi;
                if (item.UseSettingValue) inx += 2;
                else inx++;
                adr = ExcelCellBase.GetAddress(5, inx, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, inx);
                ws.Cells[adr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if (item.UseSettingValue)
                    ws.Cells[adr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            inx = datum + width;
            // Dotted separators go under rows 7 to 5 plus the count. The last data row is left to
            // the outline drawn above.
            for (int m = 0; m < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; m++)
            {
                adr = ExcelCellBase.GetAddress(7 + m, datum, 7 + m, inx);
                ws.Cells[adr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Walks the items with the same column step as the layout so each value lands under its
        /// header. Nothing is written when ws or logValues is null.
        /// </summary>
        protected void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            foreach (MeasurementItem mi in _mi)
            {
                ExcelPrintLogValues(ws, logValues, (ushort)mi.Address, datum, mi.UseSettingValue);
                if (mi.UseSettingValue) datum += 2;
                else datum++;
            }
        }

        /// <summary>
        /// Fills one item's columns from row 7, one row per record index, and leaves cells empty
        /// where bSet is false. values must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries,
        /// since every index below that count is read. An address missing from the dictionary
        /// writes nothing.
        /// </summary>
        protected void ExcelPrintLogValues(ExcelWorksheet ws, Dictionary<ushort, LogValue[]> logValues, ushort address, int col, Boolean bUsedSetup)
        {
            if (logValues.ContainsKey(address))
            {
                String adr;
                LogValue[] values = null;
                if (logValues.TryGetValue(address, out values))
                {
                    if (values != null)
                    {
                        for (int index = 0; index < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (values[index].bSet)
                            {
                                // Two-column items put the setting (guide) in col and the measured
                                // average in col+1. Single items put only the average in col.
                                if (bUsedSetup)
                                {
                                    adr = ExcelCellBase.GetAddress(index + 7, col);
                                    SetExcelText(ws, adr, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[index].guide);

                                    adr = ExcelCellBase.GetAddress(index + 7, col + 1);
                                    SetExcelText(ws, adr, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[index].avg);
                                }
                                else
                                {
                                    adr = ExcelCellBase.GetAddress(index + 7, col);
                                    SetExcelText(ws, adr, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[index].avg);

                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Running is bit 0 of register 250's low byte. The low byte is the one after the position
        /// CalAddress returns, the same layout GetSignedIntValue relies on.
        /// </summary>
        public Boolean CheckControllerIsRunning(Controller controller, byte[] data)
        {
            var PP = CalAddress.mGetConverterAddressPos(250);
            if ((data[PP + 1] & 0x0001) > 0) return true;
            return false;
        }

        /// <summary>
        /// Reports a warning when any bit of registers 246–249 is set, including bits 5–15 of
        /// register 249 that CheckWarningData never turns into items. This can therefore be true
        /// while that list is empty.
        /// </summary>
        public Boolean CheckControllerIsWarning(Controller controller, byte[] data)
        {
            ushort warning1 = CalAddress.mGetConverterAddrToUInt16(data, 246);
            ushort warning2 = CalAddress.mGetConverterAddrToUInt16(data, 247);
            ushort warning3 = CalAddress.mGetConverterAddrToUInt16(data, 248);
            ushort warning4 = CalAddress.mGetConverterAddrToUInt16(data, 249);
            if ((warning1 > 0) || (warning2 > 0) || (warning3 > 0) || (warning4 > 0))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds the latest readings to the trend accumulator. The recent_data indices and the first
        /// AccumTrend numbers line up with register addresses minus 200 (181 with 381, 191 with
        /// 391, 11–16 with 211–216, 24–26 with 224–226). The last argument is the item's position
        /// in _mi.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            int Warning = controller.recent_data[181];
            // Only res[0], the low byte, is tested. Its bits 0–5 gate units 1–6 and match the
            // sensor-use bits that UpdateUIForControllerItem reads from register 381.
            byte[] res = BitConverter.GetBytes(Warning);

            if (ExtractBits(res[0], 1, 0) == 1) AccumTrend(controller, 11, 0.1, 0);
            if (ExtractBits(res[0], 1, 1) == 1) AccumTrend(controller, 12, 0.1, 1);
            if (ExtractBits(res[0], 1, 2) == 1) AccumTrend(controller, 13, 0.1, 2);
            if (ExtractBits(res[0], 1, 3) == 1) AccumTrend(controller, 14, 0.1, 3);
            if (ExtractBits(res[0], 1, 4) == 1) AccumTrend(controller, 15, 0.1, 4);
            if (ExtractBits(res[0], 1, 5) == 1) AccumTrend(controller, 16, 0.1, 5);
            // The average temperature is accumulated on every call, without a gate.
            AccumTrend(controller, 24, 0.1, 6);

            // Current temperature and humidity are accumulated only while the value matching
            // register 391, the CP01 use flag, is nonzero.
            Warning = controller.recent_data[191];
            if (Warning > 0)
            {
                AccumTrend(controller, 25, 0.1, 7);
                AccumTrend(controller, 26, 0.1, 8);
            }
        }

        /// <summary>
        /// Builds one trend record from what TrendDataLogging accumulated, then clears the buffer
        /// and restarts the period clock, so each call closes one logging period. For items with a
        /// setting, each call passes the setting register's value scaled by 0.1, e.g.
        /// recent_data[51] for unit 1's setting register 251. Items 224 and 225 pass 0 and false.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Controller controller)
        {
            Common.TrendLogItems newItem = new Common.TrendLogItems(controller);

            StatTrendData(controller, newItem, 211, 0, 1, (double)controller.recent_data[51] *0.1, true);
            StatTrendData(controller, newItem, 212, 1, 1, (double)controller.recent_data[66] * 0.1, true);
            StatTrendData(controller, newItem, 213, 2, 1, (double)controller.recent_data[81] * 0.1, true);
            StatTrendData(controller, newItem, 214, 3, 1, (double)controller.recent_data[96] * 0.1, true);
            StatTrendData(controller, newItem, 215, 4, 1, (double)controller.recent_data[111] * 0.1, true);
            StatTrendData(controller, newItem, 216, 5, 1, (double)controller.recent_data[126] * 0.1, true);
            StatTrendData(controller, newItem, 224, 6, 1, 0, false);
            StatTrendData(controller, newItem, 225, 7, 1, 0, false);
            StatTrendData(controller, newItem, 226, 8, 1, (double)controller.recent_data[141] * 0.1, true);
            
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return newItem;
        }

        /// <summary>
        /// Fills items with display names in _mi order, so position i matches
        /// GetTrendDataItemAddress(i). Returns -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<String> items)
        {
            if (items == null) return -1;

            items.Clear();
            foreach (MeasurementItem mi in _mi)
            {
                items.Add(mi.Name);
            }

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xffff marks an index at or past the end of the list.
            if (_mi.Count <= index) return 0xffff;
            return _mi[index].Address;
        }
        /// <summary>
        /// No control description is produced for this model, so callers always get an empty
        /// string.
        /// </summary>
        public String GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            return String.Empty;
        }

        public int GetPollingDataCount()
        {
            // A single polling entry is reported as -1. With the two entries defined here, the
            // result is 2.
            return _polling.Count == 1 ? -1 : _polling.Count;
        }

        /// <summary>
        /// Returns null once index reaches the number of polling entries.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            if (index < _polling.Count)
                return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);

            return null;
        }

        /// <summary>
        /// Here packet is the parameter, not the field used by UpdateUIForControllerItem.
        /// </summary>
        public Boolean CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // The expected length is 3 header bytes plus 2 bytes per register plus 2 trailing
            // bytes: 225 for the first block and 229 for the second. DataBufferingCount selects
            // which block is awaited and must stay below the polling count.
            int r_length = (_polling[controller.DataBufferingCount].Quantity * 2) + 5;

            // The first reply is buffered from offset 0 with its last two bytes dropped, so its
            // header is kept. A wrong length clears the buffer, and this branch returns false
            // either way.
            if (controller.DataBufferingCount == 0)
            {
                if (length == r_length)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // A later reply of the right length is the only path that returns true. A mismatch
                // clears the buffer instead.
                if (length == r_length)
                {
                    controller.BufferingData(packet, 3, length - 3); // ID(1) + Func(1) + Length(1)를 삭제한다.
                    return true;
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }
            return false;
        }
        /// <summary>
        /// Log 출력 시 페이지 가로 길이
        /// </summary>
        public int GetPrintPageWidth()
        {
            int width = 0;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue) width += 100;
                else width += 50;
            }
            return width;
        }

        /// <summary>
        /// Log 출력
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="controller">대상 장치</param>
        /// <param name="logValues">하루분량 셋팅값, 현재값</param>
        /// <param name="leftOffset">Left 시작위치</param>
        /// <param name="PageNo">현재 페이지 번호</param>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // yPos starts at 70; the title takes 30 and each of the two header rows takes 20, so
            // data starts at 140.
            int xPos = 0;
            int yPos = 70;
            int width = GetPrintPageWidth();
            int ONE_SECTION_WIDTH = 50;
            int DOUBLE_SECTION_WIDTH = ONE_SECTION_WIDTH * 2;
            int HEADER_HEIGTH = 20;
            int TITLE_HEIGTH = 30;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, yPos, width, TITLE_HEIGTH, mSFAlignmentCenter);
            yPos += TITLE_HEIGTH;

            // The first header row shows item names spanning one or two 50-wide sections, the same
            // split as Excel row 5.
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + xPos, yPos, DOUBLE_SECTION_WIDTH, HEADER_HEIGTH, mSFAlignmentCenter);
                    xPos += DOUBLE_SECTION_WIDTH;
                }
                else
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + xPos, yPos, ONE_SECTION_WIDTH, HEADER_HEIGTH, mSFAlignmentCenter);
                    xPos += ONE_SECTION_WIDTH;
                }
            }
            yPos += HEADER_HEIGTH;

            xPos = 0;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + xPos, yPos, ONE_SECTION_WIDTH, HEADER_HEIGTH, mSFAlignmentCenter);
                    xPos += ONE_SECTION_WIDTH;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + xPos, yPos, ONE_SECTION_WIDTH, HEADER_HEIGTH, mSFAlignmentCenter);
                    xPos += ONE_SECTION_WIDTH;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + xPos, yPos, ONE_SECTION_WIDTH, HEADER_HEIGTH, mSFAlignmentCenter);
                    xPos += ONE_SECTION_WIDTH;
                }

            }
            yPos += HEADER_HEIGTH;
            int firstYPoint = yPos;
            // leftOffset itself advances per item, so PrintLogDataItem receives each item's left
            // edge and the shared data start yPos.
            foreach (MeasurementItem mi in _mi)
            {
                PrintLogDataItem(g, mi.Address, logValues, leftOffset, yPos, mi.UseSettingValue, PageNo);
                if (mi.UseSettingValue) leftOffset += DOUBLE_SECTION_WIDTH;
                else leftOffset += ONE_SECTION_WIDTH;
            }
        }

        /// <summary>
        /// Builds the model's detail view and initializes its UI before returning it.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView dv = new DV_UCDDC4706SV110(controller);
            dv.InitializeUI();
            return dv;
        }

        /// <summary>
        /// Sets the tile state shown before any reply: disconnected, all flags off, readings zero,
        /// and every unit and CP01 marked in use. UpdateUIForControllerItem later overwrites these
        /// from the packet.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            MultiUnitCoolerControllerItem item = new MultiUnitCoolerControllerItem
            {
                IsCP01Use = true,
                IsSenser1Use = true,
                IsSenser2Use = true,
                IsSenser3Use = true,
                IsSenser4Use = true,
                IsSenser5Use = true,
                IsSenser6Use = true,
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
                TemperatureSenser1 = 0.0,
                TemperatureSenser2 = 0.0,
                TemperatureSenser3 = 0.0,
                TemperatureSenser4 = 0.0,
                TemperatureSenser5 = 0.0,
                TemperatureSenser6 = 0.0,
                CurrHumi = 0.0,
                Currtemper = 0.0,
                SettingHumi = 0.0,
                TemperAvg = 0.0
            };
            return item;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // The reset on no reply is left to the item itself.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// item must be the MultiUnitCoolerControllerItem produced by GetControllerItem. With any
        /// other type, the as-cast gives null and the first assignment to tcItem throws.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
          
            // This is stored first because GetSignedIntValue reads the field, not a parameter.
            this.packet = packet;

            MultiUnitCoolerControllerItem tcItem = item as MultiUnitCoolerControllerItem;

            // Registers hold signed tenths, e.g. raw bytes 0xFF 0x38 read as -200 and show as
            // -20.0.
            int Unit1Temp = GetSignedIntValue(211);
            int Unit2Temp = GetSignedIntValue(212);
            int Unit3Temp = GetSignedIntValue(213);
            int Unit4Temp = GetSignedIntValue(214);
            int Unit5Temp = GetSignedIntValue(215);
            int Unit6Temp = GetSignedIntValue(216);
            int SettingHumi = GetSignedIntValue(341); // 설정습도
            int CurrentHumi = GetSignedIntValue(226); // 현재습도
            int AvgTemp = GetSignedIntValue(224); // 평균온도
            int CurrTemp = GetSignedIntValue(225); // 현재온도
            
            tcItem.TemperatureSenser1 = Unit1Temp * 0.1;
            tcItem.TemperatureSenser2 = Unit2Temp * 0.1;
            tcItem.TemperatureSenser3 = Unit3Temp * 0.1;
            tcItem.TemperatureSenser4 = Unit4Temp * 0.1;
            tcItem.TemperatureSenser5 = Unit5Temp * 0.1;
            tcItem.TemperatureSenser6 = Unit6Temp * 0.1;
            tcItem.TemperAvg = AvgTemp * 0.1;
            tcItem.Currtemper = CurrTemp * 0.1;
            tcItem.CurrHumi = CurrentHumi * 0.1;
            tcItem.SettingHumi = SettingHumi * 0.1;

            // Bits 0–5 of register 381's low byte say which of the six units' sensors are in use.
            var dataPoint = CalAddress.mGetConverterAddressPos(381);
            byte besedata = packet[dataPoint + 1];
            
            tcItem.IsSenser1Use = ExtractBits(besedata, 1, 0) == 1;
            tcItem.IsSenser2Use = ExtractBits(besedata, 1, 1) == 1;
            tcItem.IsSenser3Use = ExtractBits(besedata, 1, 2) == 1;
            tcItem.IsSenser4Use = ExtractBits(besedata, 1, 3) == 1;
            tcItem.IsSenser5Use = ExtractBits(besedata, 1, 4) == 1;
            tcItem.IsSenser6Use = ExtractBits(besedata, 1, 5) == 1;

            item.ShowDefrosting = true;
            // Any nonzero value in register 391 marks CP01 as used.
            ushort cp01use = CalAddress.mGetConverterAddrToUInt16(packet, 391);
            tcItem.IsCP01Use = cp01use > 0 ? true : false;
            // Running and warning come from the controller's own flags, not from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;

            // Register 250's low byte also carries the mode: bit 2 cooling, bit 3 heating, bit 5
            // defrosting. Bit 0 is the running flag read by CheckControllerIsRunning.
            dataPoint = CalAddress.mGetConverterAddressPos(250);
            besedata = packet[dataPoint + 1];
            
            tcItem.IsCooling = ExtractBits(besedata, 1, 2) == 1 ? true : false;
            tcItem.IsHeating = ExtractBits(besedata, 1, 3) == 1 ? true : false;
            item.IsDefrosting = ExtractBits(besedata, 1, 5) == 1 ? true : false;
         }

        /// <summary>
        /// Reads a big-endian register from the stored packet: the byte after the CalAddress
        /// position is the low byte. Swapping the bytes into rx1 suits BitConverter on a
        /// little-endian host.
        /// </summary>
        private int GetSignedIntValue(int address)
        {
            byte[] rx1 = new byte[2];
            int dataPoint = CalAddress.mGetConverterAddressPos(address);
            rx1[0] = packet[dataPoint + 1];
            rx1[1] = packet[dataPoint + 0];

            return BitConverter.ToInt16(rx1, 0);
        }

        /// <summary>
        /// Shifts right by loc and masks with area, so with area 1 it returns the single bit at loc
        /// as 0 or 1.
        /// </summary>
        private static byte ExtractBits(byte src, byte area, int loc)
        {
            byte t = (byte)((src >> loc) & area);

            return t;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor plan updates go through the shared BaseFPPProcess instance.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Describes the trend export columns: each item gets a measure entry, and items with a
        /// setting also get a setting entry on the same address. The two entries are told apart
        /// only by the boolean flag.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            var g = new Common.ExcelDraw.ExcelTrendGroup();
            g.GroupTitle = controller.Name;

            Common.ExcelDraw.ExcelTrenditems item = null;
            foreach (MeasurementItem mi in _mi)
            {
                if(mi.UseSettingValue)
                {
                    item = new Common.ExcelDraw.ExcelTrenditems(mi.Name, new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), mi.Address, false), new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), mi.Address, true));
                }
                else
                {
                    item = new Common.ExcelDraw.ExcelTrenditems(mi.Name, new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), mi.Address, false));
                }
                g.list.Add(item);
            }

            return g;
        }

        public void RunControl(Controller controller, Boolean bRun)
        {
            // Run and stop are written as a bit change on register 250, the same register whose
            // bit 0 CheckControllerIsRunning reads.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)250, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Controller controller)
        {
            var now = DateTime.Now;
            // Writes six consecutive registers from 200 in one packet: hour, minute, second, day,
            // month, and year minus 2000.
            var bytes = GetFC16Packet(controller.ID, 200, new int[] {
                now.Hour, now.Minute, now.Second, now.Day, now.Month, now.Year - 2000
            });
            // A null packet from GetFC16Packet ends the call without sending anything.
            if (bytes == null) return;

            XProtocolManager.Instance().SetCommandForController(controller, bytes, bytes.Length);
        }
    }
}
