/*
 * Drives one controller model over a register-based serial protocol. It builds two read requests
 * and joins their two replies into the controller's buffer. From that data it decodes alarm bits,
 * run state and scaled temperature and humidity readings. A singleton holds the four measurement
 * items built in the constructor, and every trend, Excel and print routine walks that list in the
 * same order, giving two columns to an item with a setpoint and one to an item without. Polling
 * sends GetPollingData index 0 and then index 1, and CheckRecvData must receive the matching
 * 205-byte and then 113-byte replies before the buffer is complete.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Drawing.Chart;
using OfficeOpenXml.Style;
using Common;
using Common.ExcelDraw;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XLanguage;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Only one instance exists, obtained through Instance(). The inherited _mi list fixes the
    /// column order, the trend indices and which items depend on the outdoor sensor.
    /// </summary>
    class PT_UCDDC470_PellaRix_ExhaustHumi : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so a thread that reads the field outside the lock in Instance() sees a
        /// fully assigned reference.
        /// </summary>
        private static volatile PT_UCDDC470_PellaRix_ExhaustHumi _instance = null;
        /// <summary>
        /// Lock object that guards the one-time creation of _instance.
        /// </summary>
        private static object syncRoot = new System.Object();

        /// <summary>
        /// Uses double-checked locking. The outer test skips the lock once the instance exists, and
        /// the inner test stops a second thread that waited on the lock from creating another
        /// object.
        /// </summary>
        public static PT_UCDDC470_PellaRix_ExhaustHumi Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) 
                        _instance = new PT_UCDDC470_PellaRix_ExhaustHumi();
                }
            }

            return _instance;
        }

        // Singleton 클래스에서 Private Constructor는 매우 중요함을 명심!!!!!
        private PT_UCDDC470_PellaRix_ExhaustHumi() //Singleton
        {
            // Other methods rely on this item order. Indices 0 and 1 are the measured temperature
            // and humidity, whose setpoints live at registers 0xFD and 0x100. Indices 2 and 3 are
            // the outdoor values, which TrendDataLogging accumulates only when the outdoor sensor
            // flag is set. Multiply 0.1 turns a raw register value of 235 into 23.5.
            _mi = new List<MeasurementItem>();
            _mi.Add(new MeasurementItem() { Address = 0xE0, Name = Res2Str("temper"), Unit = "℃", Multiply = 0.1, UseSettingValue = true, SettingAddress = 0xFD });
            _mi.Add(new MeasurementItem() { Address = 0xE1, Name = Res2Str("humi"), Unit = "%", Multiply = 0.1, UseSettingValue = true, SettingAddress = 0x100 });
            _mi.Add(new MeasurementItem() { Address = 0xE2, Name = Res2Str("oa_temper"), Unit = "℃", Multiply = 0.1 });
            _mi.Add(new MeasurementItem() { Address = 0xE3, Name = Res2Str("oa_humi"), Unit = "%", Multiply = 0.1 });            
        }

        /// <returns>경고 갯수</returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null dictionary yields -1 rather than a count, so callers can tell it apart from
            // zero warnings. Otherwise the dictionary is emptied and refilled on every call.
            if (items == null)
                return -1;

            items.Clear();

            int BasePos;

            // Register 0xFA carries sixteen flags. Bits of its second byte map to keys 0 to 7 and
            // bits of its first byte to keys 8 to 15, so each key equals the bit position with the
            // second byte as the low half. For example, a second byte of 0x05 adds key 0 (AI1) and
            // key 2 (AI3).
            BasePos = CalAddress.mGetConverterAddressPos(0xFA);
            if ((data[BasePos + 1] & 0x01) > 0) items.Add(0, "AI1");
            if ((data[BasePos + 1] & 0x02) > 0) items.Add(1, "AI2");
            if ((data[BasePos + 1] & 0x04) > 0) items.Add(2, "AI3");
            if ((data[BasePos + 1] & 0x08) > 0) items.Add(3, "AI4");
            if ((data[BasePos + 1] & 0x10) > 0) items.Add(4, Res2Str("air_blower"));
            if ((data[BasePos + 1] & 0x20) > 0) items.Add(5, Res2Str("comp"));
            if ((data[BasePos + 1] & 0x40) > 0) items.Add(6, Res2Str("lp"));
            if ((data[BasePos + 1] & 0x80) > 0) items.Add(7, Res2Str("hp"));
            if ((data[BasePos    ] & 0x01) > 0) items.Add(8, Res2Str("op"));
            if ((data[BasePos    ] & 0x02) > 0) items.Add(9, "INT");
            if ((data[BasePos    ] & 0x04) > 0) items.Add(10, Res2Str("supercooling"));
            if ((data[BasePos    ] & 0x08) > 0) items.Add(11, Res2Str("heater"));
            if ((data[BasePos    ] & 0x10) > 0) items.Add(12, Res2Str("defrost_heater"));
            if ((data[BasePos    ] & 0x20) > 0) items.Add(13, Res2Str("exhaust_humi"));
            if ((data[BasePos    ] & 0x40) > 0) items.Add(14, Res2Str("exhaust_humi_heater"));
            if ((data[BasePos    ] & 0x80) > 0) items.Add(15, Res2Str("rp"));

            // Register 0xFB continues the numbering. Bits of its second byte give keys 16 to 23
            // (range and sensor faults), and only bit 0 of its first byte is read, as key 24.
            BasePos = CalAddress.mGetConverterAddressPos(0xFB);
            if ((data[BasePos + 1] & 0x01) > 0) items.Add(16, Res2Str("low_temper"));
            if ((data[BasePos + 1] & 0x02) > 0) items.Add(17, Res2Str("high_temper"));
            if ((data[BasePos + 1] & 0x04) > 0) items.Add(18, Res2Str("low_humi"));
            if ((data[BasePos + 1] & 0x08) > 0) items.Add(19, Res2Str("high_humi"));
            if ((data[BasePos + 1] & 0x10) > 0) items.Add(20, Res2Str("control_sensor"));
            if ((data[BasePos + 1] & 0x20) > 0) items.Add(21, Res2Str("control_sensor_comm"));
            if ((data[BasePos + 1] & 0x40) > 0) items.Add(22, Res2Str("oa_sensor"));
            if ((data[BasePos + 1] & 0x80) > 0) items.Add(23, Res2Str("oa_sensor_comm"));

            if ((data[BasePos] & 0x01) > 0) items.Add(24, Res2Str("lp_unstable"));

            // The result equals the number of flags found, and is 0 when no bit is set.
            return items.Count();
        }

        /// <summary>
        /// 제어기가 운전 중인지(알람과 무관, 운전 중이면 true)
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int BasePos;
            // Running is bit 1 (mask 0x02) of the second byte of register 0xFC and does not depend
            // on any alarm flag. RunControl passes the same register, 0xFC, with bit argument 1 to
            // ChangeBit.
            BasePos = CalAddress.mGetConverterAddressPos(0xFC);
            if ((data[BasePos + 1] & 0x02) > 0) 
                return true;

            return false;
        }

        /// <summary>
        /// 제어기가 경보 중인지
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int BasePos;

            // Tests the four bytes starting at register 0xFA's position for any nonzero value,
            // without decoding which flag is set.
            BasePos = CalAddress.mGetConverterAddressPos(0xFA);
            if (data[BasePos] > 0 || data[BasePos + 1] > 0 || data[BasePos + 2] > 0 || data[BasePos + 3] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// 추세 데이터 로깅
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Item indices follow the constructor order. Address - 200 turns a register address
            // into an offset from register 200 (0xC8), the first register polled; for example 0xE0
            // = 224 becomes 24.
            var index = 0;
            AccumTrend(controller, _mi[index].Address - 200, _mi[index].Multiply, index);
            index++;
            AccumTrend(controller, _mi[index].Address - 200, _mi[index].Multiply, index);
            index++;
            // Index 135 is register 200 + 135 = 335 = 0x14F, the same register
            // UpdateUIForControllerItem tests before showing outdoor values. Items 2 and 3 are
            // therefore accumulated only when that register is nonzero.
            if (controller.recent_data[135] > 0) // 외기 센서 있을 때만
            {
                AccumTrend(controller, _mi[index].Address - 200, _mi[index].Multiply, index);
                index++;
                AccumTrend(controller, _mi[index].Address - 200, _mi[index].Multiply, index);
                index++;

            }
        }

        /// <summary>
        /// 추세 데이터 저장
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            var trendLogItems = new TrendLogItems(controller);

            var index = 0;
            foreach (var mi in _mi)
            {
                // The setpoint is read from recent_data at the setting register minus 200 and
                // scaled by 0.1. For temperature, 0xFD = 253 gives index 53, so a raw 250 becomes
                // 25.0. Items without a setpoint pass 0 and false. All four items are summarized
                // here, including the outdoor ones.
                StatTrendData(controller, trendLogItems, mi.Address, index, MultiplyToRoundNumber(mi.Multiply), mi.UseSettingValue ? controller.recent_data[mi.SettingAddress - 200] * 0.1 : 0, mi.UseSettingValue);
                index++;
            }

            // This runs only after the loop, so every StatTrendData call sees the same buffer. The
            // next period then starts from an empty buffer stamped with the current time.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendLogItems;
        }

        /// <summary>
        /// Here datum is a column index, because EPPlus GetAddress takes row first and column
        /// second. The controller block is drawn and filled starting at that column, then datum is
        /// moved past it so the next controller starts to its right. Any exception returns false
        /// and leaves datum unchanged, because the advance comes last.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Common.Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(ws, datum, controller.Name);
                ExcelPrintData(ws, datum, log);

                // Despite its name, rowCount counts worksheet columns: two for an item with a
                // setpoint and one otherwise. With the current items that is 2 + 2 + 1 + 1 = 6,
                // the same widths ExcelBaseLayout and the private ExcelPrintData use.
                var rowCount = 0;
                foreach (var mi in _mi)
                {
                    if (mi.UseSettingValue)
                        rowCount += 2;
                    else
                        rowCount++;
                }

                datum += rowCount;
            }
            catch (Exception ex)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the export description in item order. An item with a setpoint gets a measure
        /// entry and a setting entry that share its register address and differ only in the bool
        /// flag; any other item gets a measure entry alone.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            var eTrendGroup = new ExcelTrendGroup();
            eTrendGroup.GroupTitle = controller.Name;

            ExcelTrenditems arTrendItems = null;
            foreach (var mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    arTrendItems = new ExcelTrenditems(mi.Name,
                    new ExcelTrenditem(Res2Str("measure"), mi.Address, false),
                    new ExcelTrenditem(Res2Str("setting"), mi.Address, true));
                }
                else
                {
                    arTrendItems = new ExcelTrenditems(mi.Name, new ExcelTrenditem(Res2Str("measure"), mi.Address, false));
                }
                eTrendGroup.list.Add(arTrendItems);
            }

            return eTrendGroup;
        }

        /// <summary>
        /// Draws the header grid for one controller: row 4 holds the controller name merged across
        /// all its columns, row 5 each item name, and row 6 the setting and measure labels. Rows 7
        /// to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT receive the logged values. A null worksheet draws
        /// nothing.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) 
                return;

            var BasePos = 0;
            var range = string.Empty;
            var totalRowCnt = 0;
            foreach (var mi in _mi)
            {
                totalRowCnt += mi.UseSettingValue ? 2 : 1;
            }
            // totalRowCnt becomes the last column's offset from datum: 6 columns minus 1 = 5. With
            // datum 2, the controller name spans columns 2 to 7.
            totalRowCnt -= 1;

            BasePos = datum + totalRowCnt;
            range = ExcelCellBase.GetAddress(4, datum, 4, BasePos);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            BasePos = datum;
            foreach (var mi in _mi)
            {
                // C# evaluates arguments left to right, so the start column is read before
                // ++BasePos moves it. A setpoint item therefore merges two columns (2 and 3 for
                // temperature when datum is 2), and the increment below steps to the next item's
                // first column.
                range = ExcelCellBase.GetAddress(5, BasePos, 5, mi.UseSettingValue ? ++BasePos : BasePos);
                ws.Cells[range].Merge = true;
                SetExcelText(ws, range, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, mi.Name);
                BasePos++;
            }

            BasePos = datum;
            foreach (var mi in _mi)
            {
                // The setting label goes in a setpoint item's first column and the measure label
                // in the next. With datum 2, row 6 reads setting, measure, setting, measure,
                // measure, measure across columns 2 to 7, and each of those columns is given width
                // 9.
                if (mi.UseSettingValue)
                {
                    range = ExcelCellBase.GetAddress(6, BasePos);
                    SetExcelText(ws, range, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous,
                        ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(BasePos).Width = 9;
                    BasePos++;
                }
                range = ExcelCellBase.GetAddress(6, BasePos);
                SetExcelText(ws, range, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous,
                    ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(BasePos).Width = 9;
                BasePos++;
            }

            BasePos = datum + totalRowCnt;
            // Draws a thin outline around the whole block, given by its four corner cells: rows 4
            // to the last data row, columns datum to the last column.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, BasePos),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, BasePos),
                ExcelBorderStyle.Thin);

            BasePos = datum + totalRowCnt;
            range = ExcelCellBase.GetAddress(5, datum, 5, BasePos);
            ws.Cells[range].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            BasePos = datum;
            BasePos += totalRowCnt;
            range = ExcelCellBase.GetAddress(6, datum, 6, BasePos);
            ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            BasePos = datum;
            // Draws a dotted right edge on column datum from row 6 downward, the line between the
            // first item's setting column and its measure column.
            range = ExcelCellBase.GetAddress(6, BasePos, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, BasePos);
            ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starting one column left of datum, each step lands on an item's last column; with
            // datum 2 the thin right borders fall on columns 3, 5, 6 and 7. For a setpoint item,
            // the left edge of that last column is dotted, which separates measure from setting.
            BasePos = datum-1;
            foreach (var mi in _mi)
            {
                if (mi.UseSettingValue)
                    BasePos += 2;
                else
                    BasePos++;

                range = ExcelCellBase.GetAddress(5, BasePos, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, BasePos);
                ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Thin;

                if (mi.UseSettingValue)
                    ws.Cells[range].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            BasePos = datum + totalRowCnt;
            // Draws dotted lines under each data row except the last, covering rows 7 to 5 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT. The outline already draws the last row's bottom
            // edge.
            for (var i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; ++i)
            {
                range = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, BasePos);
                ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each item's logged values starting at that item's first column. datum advances by
        /// the same 2-or-1 widths as ExcelBaseLayout, so the values sit under their headers. A null
        /// worksheet or null log writes nothing.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) 
                return;
            if (logValues == null) 
                return;

            foreach (var mi in _mi)
            {
                ExcelPrintLogValues(ws, logValues, mi.Address, datum, mi.UseSettingValue);
                if (mi.UseSettingValue)
                    datum += 2;
                else
                    datum += 1;
            }
        }

        /// <summary>
        /// A null list returns -1. Otherwise the list is replaced with every item name in
        /// constructor order, so a name's position is the index that GetTrendDataItemAddress
        /// accepts.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            foreach (var mi in _mi)
            {
                items.Add(mi.Name);
            }

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // An index at or past the item count returns 0xFFFF instead of an address.
            if (_mi.Count <= index) 
                return 0xFFFF;

            return _mi[index].Address;
        }

        /// <summary>
        /// Turns a written register address and its new value into a log line; any address not
        /// listed leaves an empty string. Depending on the address group, the value is shown as a
        /// number with the caller's unit, as used or unused, or as a numeric code followed by a
        /// mode label.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            var controllingString = string.Empty;

            switch (address)
            {
                case 0xFD:  //온도 설정
                case 0xFE:
                case 0xFF:
                case 0x100:
                case 0x101:
                case 0x102:
                case 0x104:
                case 0x105:
                case 0x117:
                case 0x119:
                case 0x130: //Full Auto Hyst(열+)
                case 0x131: //Full Auto Hyst(열-)
                case 0x132:
                case 0x133:
                case 0x139: //Full Auto Hyst(냉방)
                case 0x13A: //Full Auto Hyst(자연냉방)
                case 0x13B: //Full Auto Hyst(자연냉방 히터)
                case 0x13C: //Full Auto Hyst(히터)
                case 0x13E: //Full Auto Hyst 제상 후
                case 0x13F: //Supply Temp ON(냉방)
                case 0x140: //Supply Temp OFf(냉방)
                case 0x141: //Supply Temp ON(자연냉방)
                case 0x142: //Supply Temp OFF(자연냉방)
                case 0x143: //Supply Temp ON(난방)
                case 0x144: //Supply Temp OFF(난방)
                case 0x145: //Compe ON Reset
                case 0x146: //Compe OFF Reset
                case 0x147: //Expanser ON Reset
                case 0x148: //Expanser OFF Reset
                case 0x149: //Heater ON Reset
                case 0x150: //PTC Volt In
                case 0x151: //PTC Volt Out
                case 0x152: //Humi Out
                case 0x153:
                    // The line is the name, two spaces and the localized "changed" word, followed
                    // by the value and unit with no space between them. For example, value 25 with
                    // unit ℃ ends in ": 25℃".
                    string format1 = "{0}  {1} : {2}{3}";
                    controllingString = string.Format(format1, itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0x103:  //CDW 설정
                case 0x110:
                case 0x14F:
                    // Only exactly zero reads as unused; any other value, fractions included,
                    // reads as used.
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 0x106:  // DrainHOPP(자동)
                case 0x108:  //Pump Control
                case 0x109:  //Drain HOPP
                case 0x10A:  //Drain Pump
                case 0x10B:  //Drain DCLV
                case 0x10C:  //Brine Line 설정
                case 0x10D:  //Input Cond Sensor
                case 0x10E:  //Input Brine Sensor
                case 0x11A:
                case 0x11B:
                case 0x11E:
                case 0x11F:
                case 0x120:
                case 0x121:  //Month
                case 0x122:
                case 0x123:
                case 0x124:
                case 0x125:
                case 0x126:
                case 0x127:
                case 0x128:
                case 0x129:
                case 0x12A:
                case 0x12F:
                case 0x134:
                    // Zero prints the unused label; any other value prints the number with the
                    // caller's unit.
                    if (value == 0)
                        controllingString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                    {
                        string format8 = "{0}  {1} : {2}{3}";
                        controllingString = string.Format(format8, itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 0x111:
                case 0x113:
                case 0x114:
                    // Zero is unused and exactly 1 adds the step1_3 label. Every other value, 2
                    // included, adds the proportion label.
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                    {
                        string format9 = "{0} {1} : {2}{3}";
                        controllingString = string.Format(format9, itemName, Res2Str("changed"), value, Res2Str("step1_3"));
                    }
                    else
                    {
                        string format10 = "{0} {1} : {2}{3}";
                        controllingString = string.Format(format10, itemName, Res2Str("changed"), value, Res2Str("proportion"));
                    }
                    break;
                case 0x112:
                    // Register 0x112 has its own label for each of 1, 2 and 3. For example, value
                    // 2 prints the number 2 followed directly by the step2_3 text, and any value
                    // above 3 gets the proportion label.
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                    {
                        string format11 = "{0} {1} : {2}{3}";
                        controllingString = string.Format(format11, itemName, Res2Str("changed"), value, Res2Str("step1_3"));
                    }
                    else if (value == 2)
                    {
                        string format12 = "{0} {1} : {2}{3}";
                        controllingString = string.Format(format12, itemName, Res2Str("changed"), value, Res2Str("step2_3"));
                    }
                    else if (value == 3)
                    {
                        string format13 = "{0} {1} : {2}{3}";
                        controllingString = string.Format(format13, itemName, Res2Str("changed"), value, Res2Str("step3_3"));
                    }
                    else
                    {
                        string format14 = "{0} {1} : {2}{3}";
                        controllingString = string.Format(format14, itemName, Res2Str("changed"), value, Res2Str("proportion"));
                    }
                    break;
                case 0x115:  //OutDampperType(0: Sequencial Switching, 1: Integral Shift)
                    // Zero selects the sequencial_switching label, and every nonzero value selects
                    // integral_shift.
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                case 0x116:  //BackAir OutType(0: 미사용, 1: Natural, 2: Heater)
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if(value == 1)
                    {
                        string format17 = "{0} {1} : {2}{3}";
                        controllingString = string.Format(format17, itemName, Res2Str("changed"), value, Res2Str("natural"));
                    }
                    else
                    {
                        string format18 = "{0} {1} : {2}{3}";
                        controllingString = string.Format(format18, itemName, Res2Str("changed"), value, Res2Str("heater"));
                    }
                    break;
                case 0x118:  //Comp ON/OFF Delay(0: 싸이클, 1: 시간)
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else
                    {
                        string format19 = "{0} {1} : {2}{3}";
                        controllingString = string.Format(format19, itemName, Res2Str("changed"), value, Res2Str("comp_cycle"));
                    }
                    break;
                case 0x135:  //강제 제습 사용(0: 미사용, 1: 냉방, 2: 난방, 3: 가습)
                case 0x136:  //Compe No.1
                case 0x137:  //Compe No.2
                case 0x138:  //Compe No.3
                    // Zero is unused, 1 is cooling and 2 is heating. Any other value, 3 included,
                    // is reported with the humidify label.
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                    {
                        string format23 = "{0} {1} : {2}{3}";
                        controllingString = string.Format(format23, itemName, Res2Str("changed"), value, Res2Str("cooling"));
                    }
                    else if (value == 2)
                    {
                        string format24 = "{0} {1} : {2}{3}";
                        controllingString = string.Format(format24, itemName, Res2Str("changed"), value, Res2Str("heating"));
                    }
                    else
                    {
                        string format25 = "{0} {1} : {2}{3}";
                        controllingString = string.Format(format25, itemName, Res2Str("changed"), value, Res2Str("humidify"));
                    }
                    break;
                default:
                    break;
            }

            return controllingString;
        }

        /// <summary>
        /// Must match the indices that GetPollingData answers, which are 0 and 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte read request: station id, function 0x03, then the start register and
        /// the register count each high byte first, then a CRC over the first six bytes. Index 0
        /// reads 100 registers from 0xC8 (200), giving [id, 03, 00, C8, 00, 64, crc, crc]. Index 1
        /// reads 54 registers from 0x12C (300), covering registers 300 to 353. Any other index
        /// returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort address;

            byte[] PollingData = null;

            if (index == 0)
            {
                Int32 CrcResult;
                byte[] AddrBits;
                byte[] ReadPacket = new byte[8];

                ReadPacket[0] = (byte)id;
                ReadPacket[1] = 0x03;

                address = 0x0c8;
                AddrBits = BitConverter.GetBytes(address);
                // BitConverter follows host byte order, so on little-endian hosts the two bytes
                // are swapped to put the high byte first.
                if (BitConverter.IsLittleEndian)
                {
                    ReadPacket[2] = AddrBits[1];
                    ReadPacket[3] = AddrBits[0];
                }
                else
                {
                    ReadPacket[2] = AddrBits[0];
                    ReadPacket[3] = AddrBits[1];
                }

                address = 100;
                AddrBits = BitConverter.GetBytes(address);
                if (BitConverter.IsLittleEndian)
                {
                    ReadPacket[4] = AddrBits[1];
                    ReadPacket[5] = AddrBits[0];
                }
                else
                {
                    ReadPacket[4] = AddrBits[0];
                    ReadPacket[5] = AddrBits[1];
                }

                // The CRC covers bytes 0 to 5, which is everything before the CRC field.
                CrcResult = CRC.GetCRC16(ReadPacket, 6);

                // GetBytes of the Int32 result yields four bytes. On little-endian hosts, byte 6
                // takes bits 8 to 15 and byte 7 takes bits 0 to 7.
                AddrBits = BitConverter.GetBytes(CrcResult);
                if (BitConverter.IsLittleEndian)
                {
                    ReadPacket[6] = AddrBits[1];
                    ReadPacket[7] = AddrBits[0];
                }
                else
                {
                    ReadPacket[6] = AddrBits[0];
                    ReadPacket[7] = AddrBits[1];
                }

                return ReadPacket;
            }
            else if (index == 1)
            {
                Int32 CrcResult;
                byte[] AddrBits;
                byte[] ReadPacket = new byte[8];

                ReadPacket[0] = (byte)id;
                ReadPacket[1] = 0x03;

                address = 0x12c;
                AddrBits = BitConverter.GetBytes(address);
                if (BitConverter.IsLittleEndian)
                {
                    ReadPacket[2] = AddrBits[1];
                    ReadPacket[3] = AddrBits[0];
                }
                else
                {
                    ReadPacket[2] = AddrBits[0];
                    ReadPacket[3] = AddrBits[1];
                }

                // 108 / 2 = 54 registers, which is 108 data bytes in the reply.
                address = 108 / 2;
                AddrBits = BitConverter.GetBytes(address);
                if (BitConverter.IsLittleEndian)
                {
                    ReadPacket[4] = AddrBits[1];
                    ReadPacket[5] = AddrBits[0];
                }
                else
                {
                    ReadPacket[4] = AddrBits[0];
                    ReadPacket[5] = AddrBits[1];
                }

                CrcResult = CRC.GetCRC16(ReadPacket, 6);

                AddrBits = BitConverter.GetBytes(CrcResult);
                if (BitConverter.IsLittleEndian)
                {
                    ReadPacket[6] = AddrBits[1];
                    ReadPacket[7] = AddrBits[0];
                }
                else
                {
                    ReadPacket[6] = AddrBits[0];
                    ReadPacket[7] = AddrBits[1];
                }

                return ReadPacket;
            }

            return null;
        }

        /// <summary>
        /// Reassembles the two replies in the order they were requested. A DataBufferingCount of 0
        /// means the first reply is due: 205 = 3 header bytes + 200 data bytes (100 registers) + 2
        /// CRC bytes. Otherwise the second reply is due: 113 = 3 + 108 + 2. A wrong length at
        /// either stage clears the buffer, so an incomplete pair never completes, and true is
        /// returned only once the second reply is stored.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)  // 첫번째
            {
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else  // 두번째
            {
                if (length == 113)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }
            return false;
        }

        /// <summary>
        /// Returns the page width in print units: 100 for an item with a setpoint and 50 otherwise,
        /// which totals 300 for the current four items. PrintLogData draws with the same 50-wide
        /// cells.
        /// </summary>
        public int GetPrintPageWidth()
        {
            var pagewidth = 0;
            foreach (var mi in _mi)
            {
                if (mi.UseSettingValue)
                    pagewidth += 100;
                else
                    pagewidth += 50;
            }

            return pagewidth;
        }

        /// <summary>
        /// Draws the controller name across the full width in a band 30 high starting at top 70.
        /// Below it come a row 20 high of item names and a row 20 high of setting and measure
        /// labels, so data starts at 140. PrintLogDataItem then draws each item's values from that
        /// top, one or two cells wide.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            var relativeX = 0;
            var rangeTop = 70;
            var pagewidth = GetPrintPageWidth();
            var cellwidth = 50;
            var cellwidth2 = cellwidth * 2;
            var cellheight = 20;
            var dividingHeight = cellheight + 10;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, rangeTop, pagewidth, dividingHeight, mSFAlignmentCenter);
            rangeTop += dividingHeight;

            foreach (var mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + relativeX, rangeTop, cellwidth2, cellheight, mSFAlignmentCenter);
                    relativeX += cellwidth2;
                }
                else
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + relativeX, rangeTop, cellwidth, cellheight, mSFAlignmentCenter);
                    relativeX += cellwidth;
                }
            }
            rangeTop += cellheight;

            relativeX = 0;
            foreach (var mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + relativeX, rangeTop, cellwidth, cellheight, mSFAlignmentCenter);
                    relativeX += cellwidth;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + relativeX, rangeTop, cellwidth, cellheight, mSFAlignmentCenter);
                    relativeX += cellwidth;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + relativeX, rangeTop, cellwidth, cellheight, mSFAlignmentCenter);
                    relativeX += cellwidth;
                }
            }
            rangeTop += cellheight;


            // leftOffset is a by-value copy, so moving it one or two 50-wide cells per item does
            // not change the caller's value.
            var beginTop = rangeTop;
            foreach (var mi in _mi)
            {
                PrintLogDataItem(g, mi.Address, logValues, leftOffset, rangeTop, mi.UseSettingValue, PageNo);
                if (mi.UseSettingValue)
                    leftOffset += cellwidth2;
                else
                    leftOffset += cellwidth;
            }
        }

        /// <summary>
        /// Creates a new detail view on every call and initializes its UI before returning it.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_UCDDC470_PellaRix_ExhaustHumi(controller);
            detailView.InitializeUI();
            return detailView;
        }

        /// <summary>
        /// The four labels follow the same order as Value1 to Value4 in UpdateUIForControllerItem:
        /// temperature, humidity, outdoor temperature, outdoor humidity.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                    Res2Str("temper"), "", Res2Str("humi"), "", Res2Str("oa_temper"), "", Res2Str("oa_humi"), "",
                                    4, false, false, false);
        }
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // There is no packet to decode, so the item is reset through its own no-reply
            // initializer.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            var arValue = new byte[2];

            // Each value is a signed 16-bit register scaled by 0.1 and shown with one decimal
            // place. For example, raw 235 gives "23.5℃" and raw -50 gives "-5.0℃".
            Int16 nValue = CalAddress.mGetConverterAddrToInt16(packet, 0xE0);
            item.Value1Current = string.Format("{0:F1}℃", nValue * 0.1);
            item.IsShowValue1 = true;
            nValue = CalAddress.mGetConverterAddrToInt16(packet, 0xE1);
            item.Value2Current = string.Format("{0:F1}%", nValue * 0.1);
            item.IsShowValue2 = true;

            // Register 0x14F, which GetControllingString logs as a used or unused setting, decides
            // whether the outdoor values appear. A value of zero or less hides Value3 and Value4.
            nValue = CalAddress.mGetConverterAddrToInt16(packet, 0x14F);
            if (nValue > 0)
            {
                //외기 온, 습도
                nValue = CalAddress.mGetConverterAddrToInt16(packet, 0xE2);
                item.Value3Current = string.Format("{0:F1}℃", nValue * 0.1);
                item.IsShowValue3 = true;
                nValue = CalAddress.mGetConverterAddrToInt16(packet, 0xE3);
                item.Value4Current = string.Format("{0:F1}%", nValue * 0.1);
                item.IsShowValue4 = true;
            }
            else
            {
                item.IsShowValue3 = false;
                item.IsShowValue4 = false;
            }

            // The running and warning states are copied from the controller rather than decoded
            // from this packet, and IsConnected is set to true on every update.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing is delegated to the matching panel singleton.
            FPP_UCDDC470_PellaRix_ExhaustHumi.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Passes register 0xFC, bit argument 1, bRun and the Run and Stop labels to ChangeBit.
            // CheckControllerIsRunning reads mask 0x02 of the same register.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0xFC, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            //시계 기능 없음.
        }
    }
}
