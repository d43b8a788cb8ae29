/*
 * Translates one chiller controller's Modbus register map into the application's monitoring,
 * logging, reporting and control hooks. A poll cycle sends the two read frames from
 * GetPollingData; CheckRecvData joins the two replies into the controller's buffer, and the
 * status, warning and UI methods then read registers out of that buffer through CalAddress.
 * Registers 218, 219 and 220 carry the three values shown, trended, printed and exported, while
 * registers 300 and 301 decide whether the second and third are shown. SummaryTrendData closes a
 * logging period, so it belongs after the TrendDataLogging calls for that period.
 */
using Common;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Declares no instance fields of its own, so the single shared instance serves every
    /// controller of this type through the Controller and buffer passed to each method.
    /// </summary>
    internal class PT_Chiller4CycleV130 : BaseProcessProtocolData
                                        , IProcessProtocolData
    {
        /// <summary>
        /// Modbus function codes the polling frames use.
        /// </summary>
        private enum ModbusFunctionCode : byte
        {
            /// <summary>
            /// Function 0x03 asks the slave for a block of consecutive 16-bit registers, starting
            /// at a big-endian address and running for a big-endian count.
            /// </summary>
            ReadHoldingRegister = 0x03,
        }

        #region singleton instance
        /// <summary>
        /// Volatile, so that with the double-checked lock below a thread that skips the lock still
        /// sees the fully constructed instance.
        /// </summary>
        private static volatile PT_Chiller4CycleV130 _instance = null;
        private static object syncRoot = new object();
        // 싱글톤 인스턴스 생성
        public static PT_Chiller4CycleV130 Instance()
        {
            // The first check skips the lock on every call after creation.
            if (_instance == null)
            {
                // Two threads may pass the outer check together, so the inner check keeps a second
                // instance from being made.
                lock (syncRoot)
                {
                    // 널 참조 체크
                    if (_instance == null)
                        _instance = new PT_Chiller4CycleV130();
                }
            }
            return _instance;
        }
        #endregion
        #region Writing Protocol Functions
        /// <summary>
        /// Builds the log line for a write to a holding register, formatted by address; an address
        /// with no case yields an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string str = string.Empty;
            switch (address)
            {
                // For these registers 0 means the feature is off, so a write of 0 logs "unused"
                // and any other value logs the value with its unit.
                case 249: // use pump
                case 250:
                case 251:
                case 252:
                case 253:
                case 254:
                case 255:
                case 256:
                case 257:
                case 261:
                case 262:
                case 263:
                case 264:
                case 265:
                case 266:
                case 267:
                case 343:
                    if (value == 0d)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 272: // 교환수 상한 알람 설정 온도
                case 273: // 교환수 하한 알람 설정
                    // Any value at or below -50.1 counts as off: -51 logs "unused", while -50.0
                    // logs "-50" with the unit.
                    if (value <= -50.1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 300: // 교환수 부하감시기능 사용 설정, 1: 사용 안함 2: 사용
                case 301: // 냉각기 프로텍션 기능 사용설정, 1: 사용안함 2: 사용 
                case 344:  // double pump use mode (0 : preference mode, 1 : wear-leveling mode
                    // Only 0 logs "unused"; 1, 2 or any other non-zero value logs "used".
                    str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"),
                        value == 0d ? Res2Str("unused") : Res2Str("used"));
                    break;
                case 307: // 저탱크 수위 상한 알람 설정
                case 308: // 저탱크 수위 하한 알람 설정
                case 309: // 펌프 순환시간
                case 323: // 저탱커 수위 하한 예지 기능 수위
                case 324: // 저탱크 수위 하한 예지 해제 상한 수위
                case 337: // secondary pump preheat time
                case 338: // secondary pump postpone time
                case 339: // third pump preheat time
                case 340: // third pump postpone time
                case 341: // 냉수 온도 감시 설정 시간
                case 345: // chiller topping (reserve condition)
                case 346: // chiller topping (start period)
                case 347: // restart condition
                case 348: // restart (establish period)
                case 353: // freeze precaution on time
                case 354: // freeze precaution take action mode
                case 355: // freeze precaution drain valve open rate
                case 356: // freeze precaution bypass regulate valve open rate
                    // Plain numeric settings, logged as the value followed by the unit passed in.
                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"),
                        value, itemUnit);
                    break;
                case 342: // 펌프 인터록 운전 방식, 0: 순차운전, 1: 일체운전
                    str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"),
                        value == 0d ? Res2Str("sequencial_switching") : Res2Str("integral_shift"));
                    break;
                case 349: // reserve function use
                case 350: // load reserve integrate operation schedule
                case 351: // load primary chiller registation state
                case 352: // load secondary chiller registration state
                    // 0, 1 and 2 get their own wording; every other value, such as 3 or -1, falls
                    // to the last one.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_record"));
                    break;
            }
            return str;
        }
        #endregion
        #region Common Functions
        /// <summary>
        /// Fills items with one entry per set alarm bit, keyed 0 to 17, and returns the count, or
        /// -1 when items is null. Register 245 is held high byte first, so keys 0-7 come from its
        /// low byte at pos + 1 and keys 8-15 from its high byte at pos; keys 16 and 17 come from
        /// bits 0 and 1 of register 246's low byte. Example: a low byte of 0x05 at 245 adds
        /// main_pump (0) and circulation_pump (2).
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;
            // Cleared first so the dictionary holds only this buffer's alarms and Add never meets
            // a key left from an earlier call.
            items.Clear();
            int pos = CalAddress.mGetConverterAddressPos(245);
            if ((data[pos + 1] & 0x01) > 0)
                items.Add(0, Res2Str("main_pump"));
            if ((data[pos + 1] & 0x02) > 0)
                items.Add(1, Res2Str("sub_pump"));
            if ((data[pos + 1] & 0x04) > 0)
                items.Add(2, Res2Str("circulation_pump"));
            if ((data[pos + 1] & 0x08) > 0)
                items.Add(3, Res2Str("comp1"));
            if ((data[pos + 1] & 0x10) > 0)
                items.Add(4, Res2Str("comp2"));
            if ((data[pos + 1] & 0x20) > 0)
                items.Add(5, Res2Str("comp3"));
            if ((data[pos + 1] & 0x40) > 0)
                items.Add(6, Res2Str("low_water_level"));
            if ((data[pos + 1] & 0x80) > 0)
                items.Add(7, Res2Str("water_flow"));
            if ((data[pos] & 0x01) > 0)
                items.Add(8, Res2Str("halon"));
            if ((data[pos] & 0x02) > 0)
                items.Add(9, Res2Str("supercool_tc"));
            if ((data[pos] & 0x04) > 0)
                items.Add(10, Res2Str("superheat_tc"));
            if ((data[pos] & 0x08) > 0)
                items.Add(11, Res2Str("control_sensor"));
            if ((data[pos] & 0x10) > 0)
                items.Add(12, Res2Str("low_temper"));
            if ((data[pos] & 0x20) > 0)
                items.Add(13, Res2Str("high_temper"));
            if ((data[pos] & 0x40) > 0)
                items.Add(14, Res2Str("high_water_level"));
            if ((data[pos] & 0x80) > 0)
                items.Add(15, Res2Str("comp4"));
            pos = CalAddress.mGetConverterAddressPos(246);
            if ((data[pos + 1] & 0x01) > 0)
                items.Add(16, Res2Str("heating_monitor_sensor"));
            if ((data[pos + 1] & 0x02) > 0)
                items.Add(17, Res2Str("freezing_protect_sensor"));
            return items.Count();
        }
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running is bit 0 of the low byte of register 244, the register RunControl writes.
            int rstPos = CalAddress.mGetConverterAddressPos(244);
            if ((data[rstPos + 1] & 0x01) > 0)
                return true;
            return false;
        }
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Tests all four bytes of registers 245 and 246 together, so any set bit in either
            // register counts, including bits CheckWarningData does not name.
            int pos = CalAddress.mGetConverterAddressPos(245);
            if (data[pos] > 0 || data[pos + 1] > 0 ||
                data[pos + 2] > 0 || data[pos + 3] > 0)
                return true;
            return false;
        }
        public void TrendDataLogging(Controller controller)
        {
            // The first value is always accumulated, scaled by 0.1, into slot 0.
            AccumTrend(controller, 18, 0.1, 0);
            // The second and third slots only accumulate while recent_data[100] and
            // recent_data[101] are positive, which parallels the way UpdateUIForControllerItem
            // hides values 2 and 3 using registers 300 and 301.
            if (controller.recent_data[100] > 0)
                AccumTrend(controller, 19, 0.1, 1);
            if (controller.recent_data[101] > 0)
                AccumTrend(controller, 20, 0.1, 2);
        }
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems items = new TrendLogItems(controller);
            // 온도 제어
            StatTrendData(controller, items, 218, 0,
                1, controller.recent_data[139] * 0.1, true);
            // 가온 감시
            StatTrendData(controller, items, 219, 1, 1);
            // 동결 예방
            StatTrendData(controller, items, 220, 2, 1);

            // Clearing the buffer and restarting the period clock here makes each call close one
            // logging period, so calling it twice in a row summarises an empty period the second
            // time.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return items;
        }
        /// <summary>
        /// Draws one controller block at column datum, then moves datum 4 columns on for the next
        /// controller. Any exception returns false and leaves datum where it was.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(ws, datum, controller.Name);
                ExcelPrintDataForDaily(ws, datum, log);
                datum += 4;
            }
            catch
            {
                return false;
            }
            return true;
        }
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // The temperature group lists register 218 twice: once flagged as the setpoint and
            // once as the measured value.
            ExcelTrendGroup group = new ExcelTrendGroup(controller.Name,
                new ExcelTrenditems(Res2Str("temper"),
                    new ExcelTrenditem(Res2Str("setting"), 218, true),
                    new ExcelTrenditem(Res2Str("measure"), 218)),
                new ExcelTrenditems(Res2Str("heating_monitor"), 219),
                new ExcelTrenditems(Res2Str("freeze_protection"), 220));
            return group;
        }
        /// <summary>
        /// EPPlus's GetAddress takes the row first, so here datum and the local named row are
        /// column numbers while rows 4 to 6 are fixed header rows. The block spans columns datum to
        /// datum + 3: row 4 holds the controller name across all four, row 5 the temperature title
        /// over datum and datum + 1, and rows 5-6 the other two titles in datum + 2 and datum + 3.
        /// </summary>
        void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;
            int row;
            string address = string.Empty;
            // controller name
            row = datum + 3;
            // With datum 4, this merges row 4 across columns 4 to 7.
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, string.Empty, true, ref excelFontColor,
                ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            ++row;
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, string.Empty, false, ref excelFontColor,
                ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("temper"));

            ++row;
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, string.Empty, false, ref excelFontColor,
                ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("heating_monitor"));
            ++row;
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, string.Empty, false, ref excelFontColor,
                ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("freeze_protection"));

            // Row 6 labels column datum as the setpoint and column datum + 1 as the measured
            // value.
            row = datum;
            address = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, address, 9, string.Empty, false, ref excelFontColor,
                ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("setting"));
            // Sets the width of column datum + 1 here and of column datum + 2 after the next
            // increment.
            ws.Column(row+1).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, string.Empty, false, ref excelFontColor,
                ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row + 1).Width = 6.63;
            row = datum + 3;
            // The outer thin frame runs from header row 4 down to the last record row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, row),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                ExcelBorderStyle.Thin);
            row = datum + 3;
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            // circle line
            row = datum;
            row += 3;
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            // A dotted line separates the setpoint column from the measured column down the full
            // height of the records.
            address = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            ++row;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            ++row;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row = datum + 3;
            // Dotted bottom borders on record rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT;
            // the last record row is left out because the outer frame already closes it.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; ++i)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;
            int row;
            string address = string.Empty;
            row = datum;
            // setting
            ExcelPrintLogValues(ws, logValues, 218, row++, true);
            // This extra increment skips column datum + 1, so 219 and 220 land in columns datum +
            // 2 and datum + 3 under their titles.
            row++;
            // heating monitor
            ExcelPrintLogValues(ws, logValues, 219, row++);
            // freeze protection
            ExcelPrintLogValues(ws, logValues, 220, row++);
        }
        #endregion
        #region UI Functions
        /// <summary>
        /// Adds the three names in the order GetTrendDataItemAddress maps indexes 0, 1 and 2.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;
            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("heating_monitor"));
            items.Add(Res2Str("freeze_protection"));
            return items.Count();
        }
        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index other than 0, 1 or 2.
            ushort address = 0xFFFF;
            switch (index)
            {
                case 0:
                    address = 218;
                    break;
                case 1:
                    address = 219;
                    break;
                case 2:
                    address = 220;
                    break;
            }
            return address;
        }
        #endregion
        #region protocol functions
        public int GetPollingDataCount()
        {
            // Matches the two frames GetPollingData builds for indexes 0 and 1.
            return 2;
        }
        /// <summary>
        /// Each frame is 8 bytes: slave id, function code, start register and register count both
        /// high byte first, then the two bytes from CRC.GetCRC16 over the first six. Index 0 reads
        /// 100 registers from 200 (200-299) and index 1 reads 57 from 300 (300-356); any other
        /// index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort addr;
            byte[] data = null;
            if (index == 0)
            {
                byte[] packet = new byte[8];
                packet[0] = id;
                packet[1] = (byte)ModbusFunctionCode.ReadHoldingRegister;
                addr = 200;
                data = BitConverter.GetBytes(addr);
                // BitConverter.GetBytes gives the low byte first on little-endian hosts, so
                // data[1] goes out first to send the address high byte first.
                packet[2] = data[1]; packet[3] = data[0];
                addr = 100;
                data = BitConverter.GetBytes(addr);
                packet[4] = data[1]; packet[5] = data[0];
                addr = CRC.GetCRC16(packet, packet.Length - 2);
                data = BitConverter.GetBytes(addr);
                packet[6] = data[1]; packet[7] = data[0];
                return packet;
            }
            else if (index == 1)
            {
                byte[] packet = new byte[8];
                packet[0] = id;
                packet[1] = (byte)ModbusFunctionCode.ReadHoldingRegister;
                addr = 300;
                data = BitConverter.GetBytes(addr);
                packet[2] = data[1]; packet[3] = data[0];
                addr = 57;
                data = BitConverter.GetBytes(addr);
                packet[4] = data[1]; packet[5] = data[0];
                addr = CRC.GetCRC16(packet, packet.Length - 2);
                data = BitConverter.GetBytes(addr);
                packet[6] = data[1]; packet[7] = data[0];
                return packet;
            }
            return null;
        }
        /// <summary>
        /// Joins the two poll replies and returns true only when the second one completes the set.
        /// A 100-register reply is 3 + 200 + 2 = 205 bytes and a 57-register reply is 3 + 114 + 2 =
        /// 119 bytes. Example: 205 then 119 returns false, then true; a length that is wrong at
        /// either stage clears the buffer and returns false, so the next cycle starts again from
        /// the first frame.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // The first reply keeps its 3 header bytes and drops only the 2 CRC bytes.
                if (length == 205) // 첫패킷
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 119)// secondary packet
                {
                    // The second reply starts at offset 3, after its header, so its register data
                    // follows the first reply's data in the buffer.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }
            return false;
        }
        #endregion
        #region  print function
        public int GetPrintPageWidth()
        {
            // The width equals the three printed columns in PrintLogData: 100 for temperature plus
            // 50 each for the other two.
            return 200;
        }
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int width = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);
            topOffset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20,
                mSFAlignmentCenter);
            // These two titles are 40 high to span both header rows, while temperature is 20 high
            // with the setting and measured sub-headers under it.
            DrawTextWithRect(Res2Str("heating_monitor"), g, mNormalFont, leftOffset + 100, topOffset, 50, 40,
                mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("freeze_protection"), g, mNormalFont, leftOffset + 150, topOffset, 50, 40,
                mSFAlignmentCenter);
            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;
            // All three columns start their data at this same top, side by side at offsets 0, 100
            // and 150 from the starting left edge.
            int topOrgOffset = topOffset;
            // Only 218 passes true, matching its 100-wide column with setting and measured halves.
            PrintLogDataItem(g, 218, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, 219, logValues, leftOffset, topOrgOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 220, logValues, leftOffset, topOrgOffset,  false, PageNo);
        }
        #endregion
        #region UI Functions
        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI runs before the view is handed back, so callers receive a built view.
            BaseDetailView view = new DV_Chiller4cycle_V130(controller);
            view.InitializeUI();
            return view;
        }
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Declares three values, all in ℃, with blank fourth labels and units.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper"), "℃", Res2Str("heating_monitor"), "℃",
                Res2Str("freeze_protection"), "℃",
                string.Empty, string.Empty, 3, false, false, false);
        }
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }
        public void UpdateUIForControllerItem(ControllerItem item,
            Controller controller, byte[] packet)
        {
            byte[] org = new byte[2];
            // The register is read as signed and scaled by 0.1, so raw 235 shows "23.5℃" and raw
            // -52 shows "-5.2℃".
            short temp = CalAddress.mGetConverterAddrToInt16(packet, 218);
            item.Value1Current = string.Format("{0:F1}℃", temp * 0.1);
            // Values 2 and 3 are shown only while registers 300 and 301 are positive; when hidden,
            // their text keeps whatever it held before.
            if (CalAddress.mGetConverterAddrToInt16(packet, 300) > 0)
            {
                temp = CalAddress.mGetConverterAddrToInt16(packet, 219);
                item.Value2Current = string.Format("{0:F1}℃", temp * 0.1);
                item.IsShowValue2 = true;
            }
            else
                item.IsShowValue2 = false;
            if (CalAddress.mGetConverterAddrToInt16(packet, 301) > 0)
            {
                temp = CalAddress.mGetConverterAddrToInt16(packet, 220);
                item.Value3Current = string.Format("{0:F1}℃", temp * 0.1);
                item.IsShowValue3 = true;
            }
            else
                item.IsShowValue3 = false;
            // Running and warning states are copied from the controller rather than read from this
            // packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        public void UpdateFloorPlanPanel(FloorPlanPanel panel,
            Controller controller, byte[] packet)
        {
            // Drawing is handed to the FPP_Chiller4cycle_V120 instance with the same controller
            // and packet.
            FPP_Chiller4cycle_V120.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion
        #region controlling functions
        public void RunControl(Controller controller, bool bRun)
        {
            // Writes through XProtocolManager's ChangeBit on register 244, the register
            // CheckControllerIsRunning reads, with "Run" or "Stop" chosen by bRun.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Controller controller)
        {

        }
        #endregion
    }
}
