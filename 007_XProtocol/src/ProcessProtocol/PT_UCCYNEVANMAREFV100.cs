/*
 * Handles one controller model's data exchange and reporting. GetPollingData builds two read
 * requests, and CheckRecvData accepts their replies in that order and reports when both are
 * buffered. The status, warning, tile and trend methods then decode fixed word addresses from the
 * resulting byte arrays, while GetControllingString turns setting changes into log lines. Eight
 * items in a fixed order (temperature 223, humidity 224, then 213 to 218) run through trend
 * logging, trend summaries, Excel export and printing, so that address order must stay the same in
 * all of them. Per-controller data lives in the Controller passed in: TrendDataLogging adds
 * samples, and SummaryTrendData closes the period and clears the buffer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using XControls;
using XLanguage;
using XProtocol.DetailView;
using XProtocol.FPPProcess;
using Common;
using Common.ExcelDraw;
using static Util.CalAddress;
using static Util.CRC;
using OfficeOpenXml;
using OfficeOpenXml.Style;


namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// One shared instance serves every controller of this model; the data for each call comes in
    /// through the Controller and the byte arrays passed to each method.
    /// </summary>
    public class PT_UCCYNEVANMAREFV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a thread which skips the lock in Instance sees a fully
        /// constructed object once the reference is non-null.
        /// </summary>
        private static volatile PT_UCCYNEVANMAREFV100 _instance = null;
        /// <summary>
        /// Lock object that guards the first creation of _instance.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer test avoids taking the lock once the instance exists,
        /// and the inner test stops two threads that both saw null from each constructing an
        /// instance.
        /// </summary>
        public static PT_UCCYNEVANMAREFV100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UCCYNEVANMAREFV100();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the log line for a setting written to address, in the form of item name, the
        /// Res2Str "changed" text, a colon, then the value. Numeric settings show the value
        /// followed by itemUnit, while coded settings map the value to a Res2Str text. An address
        /// not listed in any case yields an empty string. Example: address 0x0119 with value 1
        /// gives itemName, the "changed" text and the "temper" text.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string str = string.Empty;

            switch (address)
            {
                // These addresses always print the raw value and unit, even when the value is
                // zero.
                case 0x00FD:
                case 0x00FE:
                case 0x00FF:
                case 0x0100:
                case 0x0101:
                case 0x010F:
                case 0x0110:
                case 0x0111:
                case 0x0112:
                case 0x0113:
                case 0x0114:
                case 0x0115:
                case 0x0116:
                case 0x0118:
                case 0x011B:
                case 0x011C:
                case 0x011D:
                case 0x0123:
                case 0x0124:
                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // In this group a value of exactly 0 is shown as the "unused" text instead of a
                // number. For example, 0x0127 with 0 prints the "unused" text, and with 5 it
                // prints 5 followed by the unit.
                case 0x0103:
                case 0x0104:
                case 0x0105:
                case 0x0106:
                case 0x0107:
                case 0x010D:
                case 0x011E:
                case 0x011F:
                case 0x0120:
                case 0x0127:
                case 0x0128:
                case 0x0129:
                case 0x012A:
                case 0x012B:
                case 0x012C:
                case 0x012F:
                case 0x0130:
                case 0x0133:
                case 0x0134:
                case 0x0135:
                case 0x0136:
                case 0x0137:
                case 0x013A:
                case 0x013B:
                case 0x013C:
                case 0x013D:
                case 0x013E:
                case 0x013F:
                case 0x0140:
                case 0x0141:
                case 0x0142:
                case 0x0143:
                case 0x0144:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // The "unused" marker here is -35.1, compared with ==, so it matches only when the
                // caller passes that exact double; a value that differs in its last bit prints as
                // a number.
                case 0x0145:
                case 0x0146:
                    if (value == -35.1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Same pattern as above, with -0.1 as the "unused" marker.
                case 0x0147:
                case 0x0148:
                    if (value == -0.1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Same pattern as above, with -1.1 as the "unused" marker.
                case 0x0149:
                case 0x014A:
                    if (value == -1.1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Zero shows the fixed text LP rather than a resource string; any other value
                // prints as number and unit.
                case 0x0108:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "LP");
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Values 0, 1 and 2 select sequencial, normal and runtime. Every other value,
                // including negatives and anything of 3 or more, falls to "simultaneous".
                case 0x010A:
                case 0x010B:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("normal"));
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("runtime"));
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("simultaneous"));
                    break;
                // Two-way choice: 0 gives "always", and any other value gives "interlock2".
                case 0x010C:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always"));
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("interlock2"));
                    break;
                // 0 gives "manual", and any other value gives "auto".
                case 0x010E:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;

                // 0 gives unused, 1 heater and 2 natural; any other value gives hotgas.
                case 0x0117:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
                    break;

                // 0 gives cycle and 1 temper; any other value gives input.
                case 0x0119:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    break;
                // 0 gives time, 1 temper and 2 time_temp; any other value gives input. The
                // numbering differs from 0x0119, where "input" already starts at 2.
                case 0x011A:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_temp"));
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    break;

                // 0 gives unused and 1 cooling; any other value gives heating.
                case 0x0121:
                case 0x0122:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
                // Uses the fixed literals CP01 for 0 and AI otherwise, not resource lookups.
                case 0x0125:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CP01");
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "AI");
                    break;
            }

            return str;
        }
        /// <summary>
        /// Fills items with one entry per set alarm bit in the words at 0xFB and 0xFC. Keys run
        /// from 0 to 26, fixed per bit, whichever bits are set. Returns the number of entries, or
        /// -1 when items is null. Example: a word of 0x0203 at 0xFB sets bits 0, 1 and 9, giving
        /// keys 0 (LP), 1 (HP) and 7 (comp1).
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first means keys left from an earlier call cannot collide with Add below,
            // which would throw on a duplicate key.
            items.Clear();

            // Bits 0x01 to 0x20 and 0x0100 to 0x8000 are mapped. Bits 0x40 and 0x80 of this word
            // add no item, so keys run 0 to 5 and continue at 6 for bit 0x0100.
            ushort addr = mGetConverterAddrToUInt16(data, 0xFB);
            if ((addr & 0x01) > 0)
                items.Add(0, "LP");
            if ((addr & 0x02) > 0)
                items.Add(1, "HP");
            if ((addr & 0x04) > 0)
                items.Add(2, Res2Str("discharge_temper") + "1");
            if ((addr & 0x08) > 0)
                items.Add(3, Res2Str("discharge_temper") + "2");
            if ((addr & 0x10) > 0)
                items.Add(4, Res2Str("indoor_temp"));
            if ((addr & 0x20) > 0)
                items.Add(5, Res2Str("defrost_temper"));
            if ((addr & 0x0100) > 0)
                items.Add(6, Res2Str("air_blower"));
            if ((addr & 0x0200) > 0)
                items.Add(7, Res2Str("comp1"));
            if ((addr & 0x0400) > 0)
                items.Add(8, Res2Str("comp2"));
            if ((addr & 0x0800) > 0)
                items.Add(9, Res2Str("oil_level") + "1");
            if ((addr & 0x1000) > 0)
                items.Add(10, Res2Str("oil_level") + "2");
            if ((addr & 0x2000) > 0)
                items.Add(11, "INT");
            if ((addr & 0x4000) > 0)
                items.Add(12, Res2Str("heater"));
            if ((addr & 0x8000) > 0)
                items.Add(13, Res2Str("defrost"));

            // Second word: bits 0x01 to 0x1000 map to keys 14 to 26; bits 0x2000 to 0x8000 add
            // nothing.
            addr = mGetConverterAddrToUInt16(data, 0xFC);
            if ((addr & 0x01) > 0)
                items.Add(14, Res2Str("door"));
            if ((addr & 0x02) > 0)
                items.Add(15, Res2Str("supercooling"));
            if ((addr & 0x04) > 0)
                items.Add(16, Res2Str("condenser_fan1"));
            if ((addr & 0x08) > 0)
                items.Add(17, Res2Str("condenser_fan2"));
            if ((addr & 0x10) > 0)
                items.Add(18, Res2Str("condenser_fan3"));
            if ((addr & 0x20) > 0)
                items.Add(19, Res2Str("low_temper"));
            if ((addr & 0x40) > 0)
                items.Add(20, Res2Str("high_temper"));
            if ((addr & 0x80) > 0)
                items.Add(21, Res2Str("low_humi"));
            if ((addr & 0x0100) > 0)
                items.Add(22, Res2Str("high_humi"));
            if ((addr & 0x0200) > 0)
                items.Add(23, Res2Str("lp"));
            if ((addr & 0x0400) > 0)
                items.Add(24, Res2Str("hp"));
            if ((addr & 0x0800) > 0)
                items.Add(25, Res2Str("control_temper"));
            if ((addr & 0x1000) > 0)
                items.Add(26, Res2Str("control_humi"));

            return items.Count();
        }

        /// <summary>
        /// Running state is bit 0x01 of the byte one past the position of address 0xFA in data; the
        /// byte at pos itself is not tested.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int pos = mGetConverterAddressPos(0xFA);
            if ((data[pos + 1] & 0x01) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Reports a warning when any of the four bytes starting at the position of 0xFB is
        /// nonzero, without decoding which bit is set; CheckWarningData gives the detail. data must
        /// reach at least four bytes past that position, or the indexing throws.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int pos = mGetConverterAddressPos(0x00FB);
            if (data[pos] > 0 || data[pos + 1] > 0 || data[pos + 2] > 0 || data[pos + 3] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Reads the enable word at decimal 294 (0x0126, the same word UpdateUIForControllerItem
        /// reads for its show flags) from the latest raw data. Slots 0 and 1 (indices 23 and 24)
        /// are always accumulated. Slots 2 to 7 (indices 13 to 18) are accumulated only when bits
        /// 0x01 to 0x20 are set. Every call passes a factor of 0.1, and the slot numbers follow the
        /// order of GetTrendDataItems.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            ushort addr = mGetConverterAddrToUInt16(controller.byte_recent_data, 294);

            AccumTrend(controller, 23, 0.1, 0);
            AccumTrend(controller, 24, 0.1, 1);
            // Example: an enable word of 0x0005 adds samples only for slots 2 and 4, which are lp
            // and discharge1_temper.
            if ((addr & 0x0001) > 0) AccumTrend(controller, 13, 0.1, 2);
            if ((addr & 0x0002) > 0) AccumTrend(controller, 14, 0.1, 3);
            if ((addr & 0x0004) > 0) AccumTrend(controller, 15, 0.1, 4);
            if ((addr & 0x0008) > 0) AccumTrend(controller, 16, 0.1, 5);
            if ((addr & 0x0010) > 0) AccumTrend(controller, 17, 0.1, 6);
            if ((addr & 0x0020) > 0) AccumTrend(controller, 18, 0.1, 7);
        }

        /// <summary>
        /// Closes a trend period. It computes statistics for each of the eight addresses into a new
        /// TrendLogItems, then clears the controller's logging buffer and restarts
        /// first_data_logging_time, so each call begins a fresh period.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems summaryData = new TrendLogItems(controller);
            // Addresses 223 and 224 get a setting value taken from recent_data[53] and
            // recent_data[56] scaled by 0.1, so a stored 250 becomes 25.0. The other six items
            // pass 0 as their setting.
            StatTrendData(controller, summaryData, 223, 0, 1, controller.recent_data[53] * 0.1, false);
            StatTrendData(controller, summaryData, 224, 1, 1, controller.recent_data[56] * 0.1, false);
            StatTrendData(controller, summaryData, 213, 2, 1, 0, false);
            StatTrendData(controller, summaryData, 214, 3, 1, 0, false);
            StatTrendData(controller, summaryData, 215, 4, 1, 0, false);
            StatTrendData(controller, summaryData, 216, 5, 1, 0, false);
            StatTrendData(controller, summaryData, 217, 6, 1, 0, false);
            StatTrendData(controller, summaryData, 218, 7, 1, 0, false);

            // Order matters: the statistics are taken from the buffer before it is cleared.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return summaryData;
        }

        //DailyReport - Excel print
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // datum is the first worksheet column of this controller's block, since EPPlus
            // GetAddress takes the row before the column. Any exception, such as a log array
            // shorter than DAILY_REPORT_TOTAL_RECORD_COUNT, returns false with datum unchanged,
            // and cells already written stay in place.
            try
            {
                ExcelBaseLayoutForUC2CycleSepV22Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUC2CycleSepV22Daily(worksheet, datum, log);

                // Each controller occupies ten columns, datum to datum + 9, so the next
                // controller's block starts right after this one.
                datum += 10;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the export columns. Temperature and humidity each have a setting and a measure
        /// entry for the same address, with the bool marking the setting entry; the other six items
        /// are single columns. The address order matches GetTrendDataItemAddress.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string device_id = controller.Name;


            ExcelTrenditems[] items =
                {
                        new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[]
                        {
                            new ExcelTrenditem(Res2Str("setting"), (ushort)223, true),
                            new ExcelTrenditem(Res2Str("measure"), 223, false)
                        }),

                        new ExcelTrenditems(Res2Str("humi"), new ExcelTrenditem[]
                        {
                            new ExcelTrenditem(Res2Str("setting"), (ushort)224, true),
                            new ExcelTrenditem(Res2Str("measure"), 224, false)
                        }),

                        new ExcelTrenditems(Res2Str("lp"), 213),
                        new ExcelTrenditems(Res2Str("hp"), 214),
                        new ExcelTrenditems(Res2Str("discharge1_temper"), 215),
                         new ExcelTrenditems(Res2Str("discharge2_temper"), 216),
                         new ExcelTrenditems(Res2Str("indoor_temp"), 217),
                         new ExcelTrenditems(Res2Str("defrost_temper"), 218),
                    };

            ExcelTrendGroup trends = new ExcelTrendGroup(device_id, items);
            return trends;
        }


        /// <summary>
        /// Draws the fixed header and borders for one controller block. Rows 4 to 6 hold the
        /// header, and record rows run from 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT. In most steps
        /// the local row holds a column number, because GetAddress takes the row first.
        /// </summary>
        private void ExcelBaseLayoutForUC2CycleSepV22Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int row = 0;
            string addr = string.Empty;

            // Name header: row 4, with columns datum to datum + 9 merged.
            row = datum + 9;
            addr = ExcelCellBase.GetAddress(4, datum, 4, (row));
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, string.Empty, true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            row++;
            //온도
            addr = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, string.Empty, false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            // Here column holds row number 5 and tmpRow holds the start column datum + 2, so the
            // humidity title spans datum + 2 to datum + 3.
            int column = 5;
            int tmpRow = row + 1;
            row = tmpRow;
            row++;
            //습도
            addr = ExcelCellBase.GetAddress(column, tmpRow, column, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, string.Empty, false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            // Row 6 sub-headers: setting and measure alternate across columns datum to datum + 3,
            // and each of those columns is given a width of 6.63.
            row = datum;
            //설정값-온도
            addr = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, addr, 9f, string.Empty, false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;
            //측정값-온도
            addr = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, addr, 9f, string.Empty, false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;
            //설정값-습도
            addr = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, addr, 9f, string.Empty, false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;
            //측정값-습도
            addr = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, addr, 9f, string.Empty, false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            // Each of the remaining six items takes one column, datum + 4 to datum + 9, with its
            // title merged over rows 5 and 6. Fill colours alternate between excelCellColor7 and
            // excelCellColor8.
            row++;

            addr = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, string.Empty, false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "LP");

            row++;
            addr = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, string.Empty, false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "HP");

            row++;
            addr = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, string.Empty, false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge1_temper"));

            row++;
            addr = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, string.Empty, false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge2_temper"));

            row++;
            addr = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, string.Empty, false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("indoor_temp"));

            row++;
            addr = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, string.Empty, false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("defrost_temper"));

            // Outline around the whole block, rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT and
            // columns datum to datum + 9, given by its four corner addresses.
            row = datum + 9;
            SetBorderAround(ws,
                 ExcelCellBase.GetAddress(4, datum),
                 ExcelCellBase.GetAddress(4, row),
                 ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                 ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            // Top and bottom lines on title row 5 across the block.
            row = datum + 9;
            addr = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row += 9;

            // Line under sub-header row 6, separating the header from the records.
            addr = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;


            // Vertical separators from here on. Dotted lines start at row 6 and split setting from
            // measure at columns datum + 1 and datum + 3. Thin lines start at row 5 and separate
            // the item groups at each column from datum + 2 to datum + 9.
            row = datum + 1;
            addr = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            row++;
            addr = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            row++;
            addr = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            row++;
            addr = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            row++;
            addr = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;


            row++;
            addr = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            row++;
            addr = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            row++;
            addr = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            row++;
            addr = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            // Dotted lines go under each record row except the last, whose bottom is the outer
            // border; that is why the loop runs COUNT - 1 times.
            row = datum + 9;
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                addr = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, row);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }



        /// <summary>
        /// Writes the log values into the record rows under the layout's columns. 223 starts at
        /// datum and 224 at datum + 2, each taking two columns, hence the double increments. Then
        /// 213 to 218 take one column each, from datum + 4 to datum + 9. These offsets must match
        /// ExcelBaseLayoutForUC2CycleSepV22Daily, or values land under the wrong title.
        /// </summary>
        private void ExcelPrintDataForUC2CycleSepV22Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            int row = datum;

            ExcelPrint(ws, logValues, 223, row, true);
            row++;
            row++;

            ExcelPrint(ws, logValues, 224, row, true);
            row++;
            row++;

            ExcelPrint(ws, logValues, 213, row, false);
            row++;
            ExcelPrint(ws, logValues, 214, row, false);
            row++;

            ExcelPrint(ws, logValues, 215, row, false);
            row++;
            ExcelPrint(ws, logValues, 216, row, false);
            row++;

            ExcelPrint(ws, logValues, 217, row, false);
            row++;
            ExcelPrint(ws, logValues, 218, row, false);
        }
        /// <summary>
        /// Writes record i into row 7 + i of column col. With bUseSetttingValue, the guide value
        /// goes in col and the average in col + 1; otherwise only the average goes in col. Records
        /// with bSet false, and addresses absent from logValues, leave their cells empty. The array
        /// needs at least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrint(ExcelWorksheet ws, Dictionary<ushort, LogValue[]> logValues, ushort address, int col, bool bUseSetttingValue)
        {
            string addr = string.Empty;

            if (logValues.ContainsKey(address))
            {
                LogValue[] value = null;
                if (logValues.TryGetValue(address, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                if (bUseSetttingValue)
                                {
                                    addr = ExcelCellBase.GetAddress(7 + i, col);
                                    SetExcelText(ws, addr, 8f, string.Empty, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[i].guide);

                                    addr = ExcelCellBase.GetAddress(7 + i, col + 1);
                                    SetExcelText(ws, addr, 8f, string.Empty, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[i].avg);
                                }
                                else
                                {
                                    addr = ExcelCellBase.GetAddress(7 + i, col);
                                    SetExcelText(ws, addr, 8f, string.Empty, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[i].avg);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the display names of the eight trend items in slot order, so index i matches
        /// GetTrendDataItemAddress(i) and the slots TrendDataLogging fills. Returns 8, or -1 when
        /// items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add(Res2Str("lp"));
            items.Add(Res2Str("hp"));
            items.Add(Res2Str("discharge1_temper"));
            items.Add(Res2Str("discharge2_temper"));
            items.Add(Res2Str("indoor_temp"));
            items.Add(Res2Str("defrost_temper"));

            return items.Count();
        }

        /// <summary>
        /// Maps a trend slot to its address: 0 to 223, 1 to 224, and 2 through 7 to 213 through
        /// 218. Any other index, such as -1 or 8, returns 0xFFFF. Example: index 4 gives 215, the
        /// discharge1_temper item.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort addr = 0xFFFF;

            if (index == 0)
                addr = 223;
            if (index == 1)
                addr = 224;
            if (index == 2)
                addr = 213;
            if (index == 3)
                addr = 214;
            if (index == 4)
                addr = 215;
            if (index == 5)
                addr = 216;
            if (index == 6)
                addr = 217;
            if (index == 7)
                addr = 218;

            return addr;
        }

        /// <summary>
        /// Two requests per poll cycle; GetPollingData accepts only indexes 0 and 1.
        /// </summary>
        public int GetPollingDataCount() { return 2; }
        /// <summary>
        /// Builds an 8-byte read request: device id, function 0x03, a 16-bit start address, a
        /// 16-bit count, then the CRC of the first six bytes. Index 0 asks for 100 words from 200
        /// and index 1 for 46 words from 300; any other index returns null. Example: id 1 with
        /// index 0 gives 01 03 00 C8 00 64 followed by two CRC bytes.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort word;
            byte[] cmd = null;

            if (index == 0)
            {
                byte[] packet = new byte[8];

                packet[0] = id;
                packet[1] = 0x03;
                word = 200;
                cmd = BitConverter.GetBytes(word);
                // BitConverter.GetBytes yields the low byte first on a little-endian host, so
                // cmd[1] is the high byte and each field goes out high byte first.
                packet[2] = cmd[1];
                packet[3] = cmd[0];
                word = 100;
                cmd = BitConverter.GetBytes(word);
                packet[4] = cmd[1];
                packet[5] = cmd[0];
                // The CRC covers bytes 0 to 5, and its high byte is written first.
                word = GetCRC16(packet, 6);
                cmd = BitConverter.GetBytes(word);
                packet[6] = cmd[1];
                packet[7] = cmd[0];

                return packet;
            }
            else if (index == 1)
            {
                byte[] packet = new byte[8];
                packet[0] = id;
                packet[1] = 0x03;
                word = 300;
                cmd = BitConverter.GetBytes(word);
                packet[2] = cmd[1];
                packet[3] = cmd[0];
                word = 46;
                cmd = BitConverter.GetBytes(word);
                packet[4] = cmd[1];
                packet[5] = cmd[0];
                word = GetCRC16(packet, 6);
                cmd = BitConverter.GetBytes(word);
                packet[6] = cmd[1];
                packet[7] = cmd[0];

                return packet;
            }

            return null;
        }

        /// <summary>
        /// Reassembles the two poll replies in order and returns true only once the second one has
        /// been buffered. 0xCD is 205 and 0x61 is 97, which equal 5 + 2 × 100 and 5 + 2 × 46 for
        /// the word counts GetPollingData requests. A frame of the wrong length clears the buffer,
        /// so assembly restarts with the next first reply.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                if (length == 0xCD)
                {
                    // Buffers from offset 0 with length - 2, leaving out the last two bytes of the
                    // first frame.
                    controller.BufferingData(packet, 0, length - 2);
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }
            else
            {
                if (length == 0x61)
                {
                    // Starts at offset 3 and passes length - 3, so the first three bytes of the
                    // second frame are not buffered.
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

        #region Print
        /// <summary>
        /// Total width of the printed table: 2 × 100 for temperature and humidity plus 6 × 50 for
        /// the other items.
        /// </summary>
        public int GetPrintPageWidth() { return 500; }

        /// <summary>
        /// Draws one controller's daily table. The name bar is 30 high at y 70, and the item titles
        /// start at y 100. The temperature and humidity titles are 20 high; the other six titles
        /// are 40 high, so they span the setting and measure row at y 120. Values start at y 140.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int y_offset = 70;
            int page_width = GetPrintPageWidth();

            //Grid Headers
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, y_offset, page_width, 30,
                mSFAlignmentCenter);
            y_offset += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, y_offset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, y_offset, 100, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("lp"), g, mNormalFont, leftOffset + 200, y_offset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("hp"), g, mNormalFont, leftOffset + 250, y_offset, 50, 40, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("discharge1_temper"), g, mNormalFont, leftOffset + 300, y_offset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge2_temper"), g, mNormalFont, leftOffset + 350, y_offset, 50, 40, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("indoor_temp"), g, mNormalFont, leftOffset + 400, y_offset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("defrost_temper"), g, mNormalFont, leftOffset + 450, y_offset, 50, 40, mSFAlignmentCenter);

            y_offset += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, y_offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, y_offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, y_offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, y_offset, 50, 20, mSFAlignmentCenter);

            y_offset += 20;

            // Values
            PrintLogDataItem(g, 223, logValues, leftOffset, y_offset, true, PageNo);
            leftOffset += 100;

            PrintLogDataItem(g, 224, logValues, leftOffset, y_offset, true, PageNo);
            leftOffset += 100;

            PrintLogDataItem(g, 213, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 214, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 215, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 216, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 217, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 218, logValues, leftOffset, y_offset, false, PageNo);
        }

        /// <summary>
        /// Draws a 50 by 20 cell for each record, stacking down from y_offset. Records with bSet
        /// show their average, and unset records get an empty box. An address with no log entry
        /// gets a full column of empty boxes.
        /// </summary>
        private void PrintExcelData(Graphics g, Dictionary<ushort, LogValue[]> logValues, ushort address, int y_offset, int leftOffset)
        {
            if (logValues.ContainsKey(address))
            {
                LogValue[] value = null;
                if (logValues.TryGetValue(address, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                DrawTextWithRect(value[i].avg.ToString(), g, mTimeFont, leftOffset, y_offset,
                                    50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset, y_offset, 50, 20);
                            }
                            y_offset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, y_offset, 50, 20);
                    y_offset += 20;
                }
            }
        }
        #endregion

        /// <summary>
        /// Each call builds a new detail view for the controller and runs InitializeUI before
        /// returning it.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_UCCYNEVANMAREFV100(controller, controller.Name);

            detailView.InitializeUI();

            return detailView;
        }
        /// <summary>
        /// Creates the list tile with placeholder texts, shown until UpdateUIForControllerItem
        /// replaces them. Value 3 is not switched on here; its visibility, like that of values 4
        /// and 5, is set from bits of 0x0126 on each update.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            ControllerItem item = new ControllerItemSizeUp(controller.ConverterID,
              controller.ID,
              controller.Name,
              Res2Str("temper"), "-0℃",
              Res2Str("humi"), "-0" + "%",
              Res2Str("indoor_temp"), "-0℃",
              "LP", "-0bar",
              6, "HP", "-0bar",
              Res2Str("ventilation_door"), "OFF",
              false, false, false)
            {
                IsShowValue1 = true,
                IsShowValue2 = true,
                IsShowValue4 = true,
                IsShowValue5 = true,
                IsShowValue6 = true
            };

            return item;
        }

        /// <summary>
        /// Only ControllerItemSizeUp tiles are reset; any other item type, or null, is left as it
        /// is.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            ControllerItemSizeUp mitem = item as ControllerItemSizeUp;
            mitem?.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the tile from a reply packet and returns early for tiles that are not
        /// ControllerItemSizeUp. Measured values are signed 16-bit words scaled by 0.1 and printed
        /// with one decimal: a raw -55 at 0xDF gives -5.5℃, and a raw 235 gives 23.5℃.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            ControllerItemSizeUp mitem = item as ControllerItemSizeUp;

            if (mitem == null)
                return;

            Int16 value = mGetConverterAddrToInt16(packet, 0x00DF);
            mitem.Value1Current = string.Format("{0:F1}℃", (value * 0.1));
            value = mGetConverterAddrToInt16(packet, 0x00E0);
            mitem.Value2Current = string.Format("{0:F1}%", (value * 0.1));

            // Bits of 0x0126 choose which optional values are shown: 0x10 for value 3 and 0x01 and
            // 0x02 for the LP and HP values. Decimal 294 in TrendDataLogging is this same word.
            ushort addr1 = mGetConverterAddrToUInt16(packet, 0x0126);
            if ((addr1 & 0x10) > 0)
                mitem.IsShowValue3 = true;
            else
                mitem.IsShowValue3 = false;
            if ((addr1 & 0x01) > 0)
                mitem.IsShowValue4 = true;
            else
                mitem.IsShowValue4 = false;
            if ((addr1 & 0x02) > 0)
                mitem.IsShowValue5 = true;
            else
                mitem.IsShowValue5 = false;

            // 0xD9, 0xD5 and 0xD6 are decimal 217, 213 and 214, the addresses of the indoor, LP
            // and HP trend items.
            value = mGetConverterAddrToInt16(packet, 0x00D9);
            mitem.Value3Current = string.Format("{0:F1}℃", (value * 0.1));
            value = mGetConverterAddrToInt16(packet, 0x00D5);
            mitem.Value4Current = string.Format("{0:F1}bar", (value * 0.1));
            value = mGetConverterAddrToInt16(packet, 0x00D6);
            mitem.Value5Current = string.Format("{0:F1}bar", (value * 0.1));

            // Bit 0x40 of 0xD0 sets the ON or OFF text of the sixth value.
            addr1 = mGetConverterAddrToUInt16(packet, 0xD0);
            if ((addr1 & 0x40) > 0)
                mitem.Value6Current = "ON";
            else
                mitem.Value6Current = "OFF";

            // Bit 0x10 of 0xFA marks defrosting. ShowDefrosting is set on every update, so the
            // indicator is shown from the first received packet onward.
            addr1 = mGetConverterAddrToUInt16(packet, 0x00FA);

            item.IsDefrosting = ((addr1 & 0x010) > 0) ? true : false;
            item.ShowDefrosting = true;

            // The running and warning flags are copied from the controller rather than read from
            // this packet, so they reflect whatever the controller last stored.
            mitem.IsRunning = controller.IsRunning;
            mitem.IsWarning = controller.IsWarning;
            mitem.IsConnected = true;
        }

        /// <summary>
        /// Delegates floor plan updates to the shared FPP_UCDDC470CYNEVANTEMPPRESSEV100001
        /// instance.
        /// </summary>
        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_UCDDC470CYNEVANTEMPPRESSEV100001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Sets bit 0x01 of 0xFA when bRun is true and clears it when false, through
        /// XProtocolManager.ChangeBit. The run_handling text and the Run and Stop labels are passed
        /// along with the bit change.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"),
                (ushort)0xFA, 0x01, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {

        }
    }
}
