/*
 * Describes one chiller controller model to the shared protocol layer: polling requests, reply
 * checks, status and warning decoding, UI and trend values, change-log text, and the daily Excel
 * and printed report layouts. The class is used as a single lazily created instance. A poll cycle
 * sends the two read requests from GetPollingData in index order. CheckRecvData collects both
 * replies into the controller's buffer and reports completion only after the second. The register
 * addresses decoded here (218–220 for temperatures, 244 to 246 for run and warning bits, 300 and
 * 301 for switches) fall inside the two polled ranges, 200–299 and 300–357. The trend, Excel and
 * print methods all use the same three items in the same order: temperature (218), heating monitor
 * (219) and freeze protection (220).
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using Common;
using Util;
using XControls;
using XProtocol.DetailView;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XProtocol.FPContainer;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// A stateless protocol handler; all per-device data arrives through the Controller and
    /// byte-array arguments, so one shared instance serves every controller of this type.
    /// </summary>
    class PT_Chiller5Cycle_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        // singleton pattern
        private static volatile PT_Chiller5Cycle_V100 _instance = null; 
        /// <summary>
        /// Lock object used only to guard the first creation of the shared instance.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the volatile field is read without locking on every call, and
        /// the lock is taken only while the instance is still null. The second null test inside the
        /// lock stops two threads that both saw null from creating two instances.
        /// </summary>
        public static PT_Chiller5Cycle_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_Chiller5Cycle_V100();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the change-log text for a setting written to a register address, in the form
        /// "item changed : value unit". The result is an empty string for the addresses grouped
        /// with 258–261 and for any address not listed. Numeric values are written with their
        /// default formatting followed by itemUnit, with no scaling.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string changeValue = string.Empty;

            switch (address)
            {
                case 249:   // 공급수온도_설정온도
                case 250:   // 공급수온도_온도차이_부하증가
                case 251:   // 공급수온도_온도차_0.5도이하
                case 252:   // 공급수온도_상향한계
                case 253:   // 공급수온도_하향한계
                case 254:   // 공급수온도_냉각부동
                case 255:   // 공급수온도_온도차이_부하감소
                case 256:   // 공급수온도_온도차_0.5도_초과
                case 257:   // 공급수온도_가열부동
                case 262:   // 열원비설정_가열열원사용_종류
                case 263:   // 열원비설정_냉각열원사용_종류
                case 264:   // 열원비설정_제상시_냉동기사용
                case 265:   // 열원비설정_제상시_축열조사용
                case 266:   // 열원비설정_1차측동결방지
                case 267:   // 열원비설정_2차측동결방지
                case 268:   // 열원비설정_year_기록설정
                    // Zero means the setting is off, so the localized "unused" word replaces the
                    // number. For example, value 3 with unit "℃" gives "item changed : 3℃", while
                    // value 0 gives "item changed : unused".
                    if (value == 0)// unused
                        changeValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                    {
                        changeValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;

                case 258:   //가열운전_Priority
                case 259:   //냉각운전_Priority
                case 260:   //제상운전_Priority
                case 271:   // 최대상한_기동설정
                case 269:   // 가열온도변화량_T1_T2_기록
                case 270:   // 냉각온도변화량_T1_T2_기록
                case 261:   // 총_시퀀셜_ON_OFF
                    // These addresses fall through to the empty result, so callers receive no
                    // change text for them.
                    break;

                case 272:   // 최대제상시간
                case 273:   // 제상중단시_온도이하
                    // Here a threshold replaces the zero test. Any value at or below -50.1 is
                    // logged as "unused", so -50.1 and -60 read "unused", while -50.0 still prints
                    // as a number.
                    if (value <= -50.1)
                        changeValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                    {
                        changeValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;

                case 300:   // 가열모니터_SWITCH
                case 301:   // 동결보호ON_SWITCH
                case 345:
                    // Two-state switches: 0 maps to "unused", and any nonzero value maps to
                    // "used". Registers 300 and 301 are also the flags UpdateUIForControllerItem
                    // checks before showing values 2 and 3.
                    changeValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("unused") : Res2Str("used"));
                    break;

                case 307:
                case 308:
                case 309:
                case 323:
                case 324:
                case 338:
                case 339:
                case 340:
                case 341:
                case 342:
                case 346:
                case 347:
                case 348:
                case 349:
                case 354:
                case 355:
                case 356:
                case 357:
                    // Plain numeric settings, always logged as value plus unit, even when the
                    // value is 0.
                    changeValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 343://"장비구성_압축기_시퀀셜스위치모드"
                    // Only 0 selects sequential switching; every other value, including negative
                    // or fractional ones, is reported as integral shift.
                    changeValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("sequencial_switching") : Res2Str("integral_shift"));
                    break;
                case 350:   //열원비설정_가열열원사용
                case 351:   //열원비설정_냉각열원사용
                case 352:   //열원비설정_제상시냉동기사용
                case 353:   //열원비설정_제상시축열조사용

                    // 0, 1 and 2 map to unused, heating and cooling. Every other value, such as 3,
                    // 7 or -1, falls into the final branch and reads as the temperature-record
                    // option.
                    if (value == 0)//unused
                        changeValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)//heating
                        changeValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2)//cooling
                        changeValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else//Temper_test_record
                        changeValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_record"));

                    break;

                default :
                    break;
            }
            return changeValue;
        }

        /// <summary>
        /// Rebuilds items as a map from a fixed warning number to a localized name, for every
        /// warning bit that is set. It returns how many warnings were found, or -1 when no
        /// dictionary is given. Each key is added at most once after Clear, so Add cannot fail on a
        /// duplicate key.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            items.Clear();

            int pos = 0;
            // data must already hold the buffered poll reply; the helper turns register 245 into a
            // byte offset within that buffer.
            pos = CalAddress.mGetConverterAddressPos(245);

            // Bits 0x01 through 0x80 of the byte at pos+1 become warnings 0 to 7. For example, the
            // byte 0x41 adds warning 0 (main pump) and warning 6 (low water level).
            if ((data[pos + 1] & 0x01) > 0) items.Add(0, Res2Str("main_pump"));
            if ((data[pos + 1] & 0x02) > 0) items.Add(1, Res2Str("sub_pump"));
            if ((data[pos + 1] & 0x04) > 0) items.Add(2, Res2Str("circulation_pump"));
            if ((data[pos + 1] & 0x08) > 0) items.Add(3, Res2Str("comp1"));
            if ((data[pos + 1] & 0x10) > 0) items.Add(4, Res2Str("comp2"));
            if ((data[pos + 1] & 0x20) > 0) items.Add(5, Res2Str("comp3"));
            if ((data[pos + 1] & 0x40) > 0) items.Add(6, Res2Str("low_water_level"));
            if ((data[pos + 1] & 0x80) > 0) items.Add(7, Res2Str("water_flow"));
            // In the byte at pos, only bits 0x02 through 0x80 are mapped, to warnings 8 to 14; bit
            // 0x01 of this byte produces no item.
            if ((data[pos] & 0x02) > 0) items.Add(8, Res2Str("supercool_tc"));
            if ((data[pos] & 0x04) > 0) items.Add(9, Res2Str("superheat_tc"));
            if ((data[pos] & 0x08) > 0) items.Add(10, Res2Str("control_sensor"));
            if ((data[pos] & 0x10) > 0) items.Add(11, Res2Str("low_temper"));
            if ((data[pos] & 0x20) > 0) items.Add(12, Res2Str("high_temper"));
            if ((data[pos] & 0x40) > 0) items.Add(13, Res2Str("high_water_level"));
            if ((data[pos] & 0x80) > 0) items.Add(14, Res2Str("comp4"));

            pos = CalAddress.mGetConverterAddressPos(246);
            // Register 246 supplies warnings 15 to 17. Warnings 15 and 16 share the same display
            // name, so two entries with identical text can appear together.
            if ((data[pos + 1] & 0x01) > 0) items.Add(15, Res2Str("heating_monitor_sensor"));
            if ((data[pos + 1] & 0x02) > 0) items.Add(16, Res2Str("heating_monitor_sensor"));
            if ((data[pos + 1] & 0x04) > 0) items.Add(17, Res2Str("freezing_protect_sensor"));

            return items.Count();
        }

        /// <summary>
        /// Running state is read from bit 0x01 of the byte at pos+1 of register 244; every other
        /// bit in that register is ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int pos = 0;
            pos = CalAddress.mGetConverterAddressPos(244);

            if ((data[pos + 1] & 0x01) > 0) return true;

            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int pos = 0;
            pos = CalAddress.mGetConverterAddressPos(245);

            // Any nonzero bit in the four bytes starting at register 245's offset counts as a
            // warning, including bits that CheckWarningData does not map. For example, 0x01 at
            // data[pos] alone makes this true while CheckWarningData returns 0.
            if (data[pos] > 0 || data[pos + 1] > 0 || data[pos + 2] > 0 || data[pos + 3] > 0)
                return true;

            return false;
        }


        /// <summary>
        /// Adds the latest readings to the trend accumulation at a 0.1 scale. Channel 0 is always
        /// recorded. Channels 1 and 2 are recorded only while controller.recent_data[100] and [101]
        /// are positive, so disabled sources leave no samples.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            AccumTrend(controller, 18, 0.1, 0); // T0 공급수온도
            if(controller.recent_data[100] > 0)
                AccumTrend(controller, 19, 0.1, 1); // 열원온도1  
            if (controller.recent_data[101] > 0)
                AccumTrend(controller, 20, 0.1, 2); // 열원온도2
        }

        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            Common.TrendLogItems td = new TrendLogItems(controller);

            // Only the temperature item carries a setpoint, taken from recent_data[140] and scaled
            // by 0.1; for example, a raw value of 235 becomes 23.5.
            StatTrendData(controller, td, 218, 0, 1, controller.recent_data[140] * 0.1, true); // T0 온도 
            StatTrendData(controller, td, 219, 1, 1, 0, false); // 열원모니터 
            StatTrendData(controller, td, 220, 2, 1, 0, false); // 동결보호 

            // The buffer is cleared and the start time reset only after all three statistics are
            // taken. Calling these first would summarize an emptied buffer, so the next summary
            // starts from this moment.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return td;
        }

        /// <summary>
        /// Writes one controller's block of the daily sheet. datum is the first worksheet column of
        /// the block, and on success it moves right by the block's four columns, ready for the next
        /// controller.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            bool bExportSuccess = true;

            try
            {

                ExcelBaseLayoutForDaily(ws, datum, controller.Name);
                ExcelPrintDataForDaily(ws, datum, log);
                datum = datum + 4;
            }
            catch
            {
                // Any exception from layout or data writing is swallowed. datum is then not
                // advanced, so the next controller's block starts at the same column.
                bExportSuccess = false;
            }

            return bExportSuccess;
        }

        /// <summary>
        /// Describes the exported trend groups in the same order as GetTrendDataItems. Address 218
        /// appears twice, once as the setpoint series (true) and once as the measured series
        /// (false).
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup etg = new Common.ExcelDraw.ExcelTrendGroup(controller.Name,
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"),
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 218, true),
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 218, false)),


                new Common.ExcelDraw.ExcelTrenditems(Res2Str("heating_monitor"), 219),
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("freeze_protection"), 220)
            );

            return etg;
        }

        /// <summary>
        /// Data Printing
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // EPPlus GetAddress takes row before column. In this method the variable named
            // currentRow therefore holds a column number, and the block occupies columns datum to
            // datum+3.
            if (ws == null) return;

            int currentRow = 0;
            string address = string.Empty;

            currentRow = (int)datum + 3;
            // Row 4, columns datum to datum+3, are merged for the controller name. For datum 10,
            // that is J4:M4.
            address = ExcelCellBase.GetAddress(4, datum, 4, currentRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            currentRow = (int)datum + 0;
            currentRow++;
            // The temperature header spans two columns (datum and datum+1) in row 5, above the
            // setting and measure cells written below.
            address = ExcelCellBase.GetAddress(5, datum, 5, currentRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            currentRow++;
            // Heating monitor uses a single column (datum+2), merged over rows 5 and 6 because it
            // has no sub-header.
            address = ExcelCellBase.GetAddress(5, currentRow, 6, currentRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("heating_monitor"));

            currentRow++;
            address = ExcelCellBase.GetAddress(5, currentRow, 6, currentRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("freeze_protection"));

            currentRow = (int)datum + 0;
            // Row 6 holds the sub-headers: "setting" in column datum and "measure" in column
            // datum+1.
            address = ExcelCellBase.GetAddress(6, currentRow);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(currentRow + 1).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, currentRow += 1);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(currentRow + 1).Width = 6.63;

            currentRow = (int)datum + 3;
            // A thin frame runs from row 4 down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, across
            // the block's four columns.
            SetBorderAround(ws,
                          ExcelCellBase.GetAddress(4, datum),
                          ExcelCellBase.GetAddress(4, currentRow),
                          ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                          ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, currentRow),
                          ExcelBorderStyle.Thin);

            currentRow = (int)datum + 3;
            address = ExcelCellBase.GetAddress(5, datum, 5, currentRow);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            currentRow = (int)datum + 0;
            currentRow = currentRow + 3;
            address = ExcelCellBase.GetAddress(6, datum, 6, currentRow);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            currentRow = (int)datum + 0;
            // A dotted right edge on column datum, from row 6 down, separates the setting and
            // measure columns. The thin edges on datum+1 and datum+2 below separate the three
            // items.
            address = ExcelCellBase.GetAddress(6, currentRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, currentRow);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            currentRow = (int)datum + 0;
            currentRow++;
            address = ExcelCellBase.GetAddress(5, currentRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, currentRow);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            currentRow++;
            address = ExcelCellBase.GetAddress(5, currentRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, currentRow);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            currentRow = (int)datum + 3;
            // Dotted separators go under rows 7 to COUNT+5. The last record row, 6+COUNT, is left
            // out of the loop because the surrounding thin frame already draws its bottom edge.
            for (int hr = 0; hr < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; hr++)
            {
                address = ExcelCellBase.GetAddress(hr + 7, datum, hr + 7, currentRow);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the data rows under the headers from ExcelBaseLayoutForDaily. The variable named
        /// currentRow is again a column index.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {

            if (ws == null) return;
            if (logValues == null) return;

            int currentRow = 0;
            string address = string.Empty;

            currentRow = (int)datum + 0;
            ExcelPrintLogValues(ws, logValues, 218, currentRow++, true);//온도

            // Column datum+1 is skipped here; it sits under the "measure" sub-header of the
            // temperature group, and the 218 call is the one made with the setpoint flag.
            currentRow++;
            ExcelPrintLogValues(ws, logValues, 219, currentRow++, false);//열원
            ExcelPrintLogValues(ws, logValues, 220, currentRow++, false);//동결
        }

        /// <summary>
        /// Fills items with the trend names in index order 0 to 2. This order matches
        /// GetTrendDataItemAddress, so a selected list position can be turned into a register
        /// address.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("heating_monitor"));
            items.Add(Res2Str("freeze_protection"));

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index other than 0, 1 or 2.
            ushort addr = 0xFFFF;

            switch (index)
            {
                case 0:
                    addr = 218; // T0 공급수온도, T1온도
                    break;
                case 1:
                    addr = 219; // 열원온도 1, 2
                    break;
                case 2:
                    addr = 220;
                    break;
            }

            return addr;
        }

        /// <summary>
        /// Polling Packet 개수
        /// </summary>
        /// <returns></returns>
        public int GetPollingDataCount()
        {
            // Must match the number of indexes for which GetPollingData returns a packet.
            return 2;
        }

        /// <summary>
        /// Polling Packet
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public byte[] GetPollingData(byte id, int index)
        {
            // Builds a Modbus RTU read-holding-registers request (function 0x03): slave id, start
            // address, register count, then CRC. Index 0 reads 100 registers from 200, index 1
            // reads 58 registers from 300, and any other index returns null.
            ushort startAddr;
            byte[] d0 = null;

            if (index == 0)
            {
                byte[] data = new byte[(int)8];
                data[0] = id;
                data[1] = 0x03;
                startAddr = 200;
                // BitConverter gives host byte order. Taking d0[1] first writes the 16-bit value
                // high byte first on a little-endian host: 200 = 0x00C8 becomes 00 C8.
                d0 = BitConverter.GetBytes(startAddr);
                data[2] = d0[1];
                data[3] = d0[0];
                startAddr = 100;
                d0 = BitConverter.GetBytes(startAddr);
                data[4] = d0[1];
                data[5] = d0[0];
                // The CRC is computed over the six header bytes only, so it must be taken after
                // bytes 0 to 5 are filled.
                startAddr = CRC.GetCRC16(data, 6);
                d0 = BitConverter.GetBytes(startAddr);
                data[6] = d0[1];
                data[7] = d0[0];
                return data;
            }
            else if (index == 1)
            {
                byte[] data = new byte[(int)8];
                data[0] = id;
                data[1] = 0x03;
                startAddr = 300;
                d0 = BitConverter.GetBytes(startAddr);
                data[2] = d0[1];
                data[3] = d0[0];
                startAddr = 58;
                d0 = BitConverter.GetBytes(startAddr);
                data[4] = d0[1];
                data[5] = d0[0];
                startAddr = CRC.GetCRC16(data, 6);
                d0 = BitConverter.GetBytes(startAddr);
                data[6] = d0[1];
                data[7] = d0[0];
                return data;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 맞는 패킷인지 체크, 보낸 패킷과 리턴 packet의 길이로 맞는지 체크한다.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Reassembles the two poll replies in order. A Modbus reply has 3 header bytes, 2
            // bytes per register and a 2-byte CRC, so the 100-register reply is 3+200+2 = 205
            // bytes and the 58-register reply is 3+116+2 = 121 bytes. A reply of the wrong length
            // discards everything buffered so far.
            if (controller.DataBufferingCount == 0)
            {
                if (length == 205)
                {
                    // The first reply is stored from offset 0 with its header but without the last
                    // two bytes, so 203 bytes are stored.
                    controller.BufferingData(packet, 0, length - 2);
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }
            else
            {
                if (length == 121)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    // The method returns true only here, once the second reply has been appended,
                    // which marks the buffered data as complete.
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
        /// Data Printer
        /// </summary>
        /// <returns></returns>
        public int GetPrintPageWidth()
        {
            // Total print width: 100 for temperature (two 50-wide columns) plus 50 each for
            // heating monitor and freeze protection.
            return 200;
        }

        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Lays out the print headers to mirror the Excel block: a 30-high name row, then a
            // 20-high temperature header over setting and measure. The heating monitor and freeze
            // protection headers are 40 high, spanning both header rows. Data starts at top offset
            // 70+30+20+20 = 140.
            int topOffset = 70;
            int width = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);

            topOffset += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("heating_monitor"), g, mNormalFont, leftOffset + (int)100, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("freeze_protection"), g, mNormalFont, leftOffset + 150, topOffset, 50, 40, mSFAlignmentCenter);

            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;

            int rightSide = topOffset;
            // leftOffset advances by each item's width (100, then 50), so the three columns sit
            // side by side.
            PrintLogDataItem(g, 218, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, 219, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 220, logValues, leftOffset, topOffset, false, PageNo);
        }

        /// <summary>
        /// Detail View
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI is called before the view is returned, so callers get a view that is
            // ready to use.
            BaseDetailView _detailView = new DetailView.DV_Chiller5cycle_V100(controller);
            _detailView.InitializeUI();
            return _detailView;
        }

        /// <summary>
        /// Controller Panel View
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Three value slots with "℃" units are used; the fourth slot is left blank, and the
            // count argument is 3.
            return new ControllerItem(controller.ConverterID,
                controller.ID,
                controller.Name,
                Res2Str("temper") , "℃",
                Res2Str("heating_monitor"), "℃",
                Res2Str("freeze_protection") , "℃",
                "" , "",
                3, false, false, false);
        }

        /// <summary>
        /// 컨트롤러 UI(Controller Item)가 응답이 없을때
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] data = new byte[2];
            short rawTemper = 0;

            //공급수온도
            rawTemper = CalAddress.mGetConverterAddrToInt16(packet, 218);
            // Raw register values are tenths of a degree. For example, 235 shows as "23.5℃" and
            // -52 as "-5.2℃".
            item.Value1Current = string.Format("{0:F1}℃", rawTemper * 0.1);

            //열원온도 1
            if (CalAddress.mGetConverterAddrToInt16(packet, 300) > 0)
            {
                rawTemper = CalAddress.mGetConverterAddrToInt16(packet, 219);
                item.Value2Current = string.Format("{0:F1}℃", rawTemper * 0.1);

                item.IsShowValue2 = true;
            }
            else
            {
                item.IsShowValue2 = false;
            }

            //열원온도 2
            if (CalAddress.mGetConverterAddrToInt16(packet, 301) > 0)
            {
                rawTemper = CalAddress.mGetConverterAddrToInt16(packet, 220);
                item.Value3Current = string.Format("{0:F1}℃", rawTemper * 0.1);

                item.IsShowValue3 = true;
            }
            else
            {
                item.IsShowValue3 = false;
            }

            // Running and warning flags are copied from the controller, not decoded from this
            // packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {

        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Run and stop are written through register 244, the same register whose 0x01 bit
            // CheckControllerIsRunning reads; the "Run" and "Stop" strings label the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
    }
}
