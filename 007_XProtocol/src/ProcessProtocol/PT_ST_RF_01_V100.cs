/*
 * Implements the protocol for an air quality sensor that reports radon and formaldehyde. One
 * polled read of 61 registers from address 200 feeds buffering, the live display, warning checks,
 * trend logging, Excel export and printed logs. A single shared instance holds the unit fields.
 * UnitUpdate rewrites those fields from unit registers 236 and 237 before the code that scales or
 * labels a value, so the multiplier and format match the data just read. Raw readings are signed
 * 16-bit registers 225 and 226. Report layouts take their widths from the two measurement items:
 * each item uses one slot, or two when it also uses a setting value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Util;
using Common;
using Common.ExcelDraw;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// PT_ST_RF_01_V100.cs
    /// 공기질 센서 Protocols
    /// 2017-05-15
    /// </summary>
    class PT_ST_RF_01_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so the unlocked first check in Instance reads the current reference
        /// rather than a cached one.
        /// </summary>
        static volatile PT_ST_RF_01_V100 _instance = null;
        static object syncRoot = new object();

        /// <summary>
        /// Unit state is shared by every controller that uses this singleton and is rewritten on
        /// each UnitUpdate call, so it is only valid for the data last passed to that method. The
        /// Multiply fields scale raw register counts, and the StringConvert fields are format
        /// strings that take the value and then the unit.
        /// </summary>
        String RadonUnit;
        double RadonMultiply;
        String RadonMultiplyStringConvert;
        String FormaldehydeUnit;
        double FormaldehydeMultiply;
        String FormaldehydeMultiplyStringConvert;

        /// <summary>
        /// Sets both units, multipliers and formats from the unit registers in data and returns
        /// true. The results stay in the shared fields for the caller to read next.
        /// </summary>
        bool UnitUpdate(byte[] data)
        {
            try
            {
                int UnitLoc = 0;
                
                Int32 Regi = 236;
                UnitLoc = CalAddress.mGetConverterAddrToInt16(data, Regi);
                // Code 0 selects pCi/L in tenths, so raw 25 becomes 2.5 and is shown as
                // "2.5pCi/L". Any other code selects Bq/㎥ with the raw count unscaled.
                if (UnitLoc == 0)
                {
                    RadonUnit = "pCi/L";
                    RadonMultiply = 0.1;
                    RadonMultiplyStringConvert = "{0:F1}{1}";
                }
                else
                {
                    RadonUnit = "Bq/㎥";
                    RadonMultiply = 1.0;
                    RadonMultiplyStringConvert = "{0}{1}";
                }

                Regi = 237;
                UnitLoc = CalAddress.mGetConverterAddrToInt16(data, Regi);
                // Code 0 gives ㎍/㎥ in tenths. Code 1 gives ㎎/㎥ with four decimals, so raw 1234
                // becomes 0.1234. Every other code falls through to ppb, unscaled.
                if (UnitLoc == 0)
                {
                    FormaldehydeUnit = "㎍/㎥";
                    FormaldehydeMultiply = 0.1;
                    FormaldehydeMultiplyStringConvert = "{0:F1}{1}";
                }
                else if (UnitLoc == 1)
                {
                    FormaldehydeUnit = "㎎/㎥";
                    FormaldehydeMultiply = 0.0001;
                    FormaldehydeMultiplyStringConvert = "{0:F4}{1}";
                }
                else
                {
                    FormaldehydeUnit = "ppb";
                    FormaldehydeMultiply = 1.0;
                    FormaldehydeMultiplyStringConvert = "{0}{1}";
                }

                return true;
            }
            catch (Exception)
            {
                // On any exception false is returned, and the unit fields keep whatever they held
                // before. Callers that ignore the result therefore reuse the previous units.
                return false;
            }
        }

        /// <summary>
        /// Method for singleton.
        /// </summary>
        public static PT_ST_RF_01_V100 Instance()
        {
            // Double-checked locking: the lock is taken only while no instance exists, and the
            // second check stops two racing threads from each constructing one.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_ST_RF_01_V100();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        private PT_ST_RF_01_V100()
        {
            //
            // 폴링 메시지 리스트 초기화
            //
            _polling = new List<PollingItem>();
            // A single read request, function 3, for 61 registers starting at 200, which covers
            // registers 200 to 260. Every register address used below lies inside this block.
            _polling.Add(new PollingItem{ Index = 1,
                                          Function = 3,
                                          StartAddress = 200,
                                          Quantity = 61 });
            //
            // 측정 항목 리스트 초기화
            //
            _mi = new List<MeasurementItem>();
            // Unit and Multiply stay neutral here because the real unit and scale come from
            // registers 236 and 237 at run time through UnitUpdate. SettingAddress is not read
            // while UseSettingValue is false.
            _mi.Add(new MeasurementItem { Address = 225, Name = Res2Str("radon"),       Unit = "", Multiply = 1, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem { Address = 226, Name = Res2Str("formaldehyde"),Unit = "", Multiply = 1, SettingAddress = 200, UseSettingValue = false });
        } // << PT_ST_RF_01_V100

        /// <summary>
        /// 제어 장치 제어 및 설정 메시지 작성
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            // Builds the readable log line for a write of value to a register. Registers that are
            // not listed keep the empty string, and so do codes that are not listed under the
            // enumerated cases.
            string rStr = string.Empty;

            switch (address)
            {
                case 235:
                case 238:
                case 239:
                case 240:
                case 241:
                case 253:
                case 254:
                case 255:
                case 256:
                    rStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these registers zero means the feature is off, so the text shows the
                // "unused" label instead of a number and unit.
                case 242:
                case 243:
                case 244:
                case 245:
                    if (value == 0) rStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else rStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // The unit selectors match UnitUpdate: 236 picks the radon unit and 237 the
                // formaldehyde unit, each by its numeric code.
                case 236:
                    if (value == 0) rStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "pCi/L");
                    else if (value == 1) rStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "Bq/㎥");
                    break;
                case 237:
                    if (value == 0) rStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "㎍/㎥");
                    else if (value == 1) rStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "㎎/㎥");
                    else if (value == 2) rStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "ppb");
                    break;
                // Registers 251 and 252 take an item code: 0 for none, 1 for radon, 2 for
                // formaldehyde.
                case 251:
                case 252:
                    if (value == 0) rStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) rStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("radon"));
                    else if (value == 2) rStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("formaldehyde"));
                    break;
            } // << End Switch Case

            return rStr;
        } // << GetControllingString

        /// <summary>
        /// 경보 정보 체크
        /// 경보 사항들을 리스트에 업데이트 합니다.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // Returns -1 for a null list. Otherwise the list is cleared and refilled with one
            // entry per recognised bit that is set.
            if (items == null) return -1;
            items.Clear();

            // Register 227 is a fault bit field. Bits 0 to 3 are sensor and sensor communication
            // faults, 4 to 7 are lower and upper limit alarms, 8 and 9 are expiry, 10 is RTC and
            // 11 is EEPROM. Each key equals its bit number. For example 0x0021 sets bits 0 and 5,
            // giving radon sensor and radon upper limit, and the method returns 2.
            int error_value = CalAddress.mGetConverterAddrToUInt16(data, 227);
            if ((error_value & 0x01) > 0)            items.Add(0, string.Format("{0} {1}", Res2Str("radon"), Res2Str("sensor")));
            if ((error_value >> 0x01 & 0x01) > 0)    items.Add(1, string.Format("{0} {1}", Res2Str("radon"), Res2Str("sensor_comm")));
            if ((error_value >> 0x02 & 0x01) > 0)    items.Add(2, string.Format("{0} {1}", Res2Str("formaldehyde"), Res2Str("sensor")));
            if ((error_value >> 0x03 & 0x01) > 0)    items.Add(3, string.Format("{0} {1}", Res2Str("formaldehyde"), Res2Str("sensor_comm")));

            if ((error_value >> 0x04 & 0x01) > 0)    items.Add(4, string.Format("{0} {1}", Res2Str("radon"), Res2Str("lower_limit")));
            if ((error_value >> 0x05 & 0x01) > 0)    items.Add(5, string.Format("{0} {1}", Res2Str("radon"), Res2Str("upper_limit")));
            if ((error_value >> 0x06 & 0x01) > 0)    items.Add(6, string.Format("{0} {1}", Res2Str("formaldehyde"), Res2Str("lower_limit")));
            if ((error_value >> 0x07 & 0x01) > 0)    items.Add(7, string.Format("{0} {1}", Res2Str("formaldehyde"), Res2Str("upper_limit")));

            if ((error_value >> 0x08 & 0x01) > 0)    items.Add(8, string.Format("{0} {1}", Res2Str("radon"), Res2Str("expired")));
            if ((error_value >> 0x09 & 0x01) > 0)    items.Add(9, string.Format("{0} {1}", Res2Str("formaldehyde"), Res2Str("expired")));
            if ((error_value >> 0x0A & 0x01) > 0)    items.Add(10, "RTC");
            if ((error_value >> 0x0B & 0x01) > 0)    items.Add(11, "EEPROM");

            return items.Count();
        } // << CheckWarningData

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // No run state is read for this model; it is always reported as running.
            return true; // 무한
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Tests both raw bytes of register 227, so any of its 16 bits raises the warning. That
            // includes bits 12 to 15, which CheckWarningData does not name.
            int pos = CalAddress.mGetConverterAddressPos(227);
            if (data[pos] > 0 || data[pos+1] > 0) return true;
            else return false;
        }

        public void TrendDataLogging(Controller controller)
        {
            // Units are refreshed from the last received data first. When that fails, nothing is
            // accumulated this cycle.
            if (this.UnitUpdate(controller.byte_recent_data))
            {
                int count = 0;
                double multi = 0.0;

                foreach (var item in _mi)
                {
                    if (item.Address == 225)
                    {
                        multi = RadonMultiply;
                    }
                    else if (item.Address == 226)
                    {
                        multi = FormaldehydeMultiply;
                    }
                    // Address minus 200 turns the register address into its index in the polled
                    // block, so 225 becomes 25 and 226 becomes 26. count is the running trend
                    // slot, in _mi order.
                    AccumTrend(controller, item.Address - 200, multi, count++);
                }
            }
        }

        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems summary = new TrendLogItems(controller);

            // The summary is only filled, and the logging buffer only cleared, when the units are
            // read successfully. Otherwise the summary is returned as constructed and the buffer
            // keeps accumulating.
            if (this.UnitUpdate(controller.byte_recent_data))
            {
                int count = 0;
                double multi = 0.0;

                foreach (var item in _mi)
                {
                    if (item.Address == 225)
                    {
                        multi = RadonMultiply;
                    }
                    else if (item.Address == 226)
                    {
                        multi = FormaldehydeMultiply;
                    }

                    // The decimal places are derived from the multiplier UnitUpdate just chose for
                    // this item.
                    int roundNumber = MultiplyToRoundNumber(multi); // 소수점 자리수

                    // A setting value, read as tenths of the register at SettingAddress, is used
                    // only by items that have one. Both items here pass 0.0 and false.
                    StatTrendData(controller, summary, item.Address, count, roundNumber, item.UseSettingValue ? controller.recent_data[item.SettingAddress - 200] * 0.1 : 0.0, item.UseSettingValue);
                    count++;
                }

                // Clearing the buffer and restarting its timestamp after the statistics are taken
                // starts a new accumulation interval from now.
                controller.ClearLoggingBuffer();
                controller.first_data_logging_time = DateTime.Now;
            }

            return summary;
        }

        /// <summary>
        /// 엑셀 워크시트에 측정값을 출력합니다.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // The layout is drawn first and then the values, both from the same datum.
                // Afterwards datum moves by one slot per item, or two when an item has a setting.
                // With the two items here it grows by 2, so the caller's next controller starts
                // right after this block.
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                foreach (var item in _mi)
                {
                    if (item.UseSettingValue) datum += 2;
                    else datum += 1;
                }
            }
            catch
            {
                // Any failure while drawing returns false, and datum is not advanced in that case.
                return false;
            }

            return true;
        } // << ExcelPrintData

        /// <summary>
        /// 엑셀 기본 레이아웃 정의
        /// </summary>
        protected void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            // In EPPlus, GetAddress takes the row before the column. So the fixed numbers 4, 5, 6
            // and 7 onward are sheet rows, while datum and the variable named row are column
            // numbers. Each controller fills a block of columns.
            int row = 0;
            string address = String.Empty;
            int count = 0;

            foreach (var item in _mi)
            {
                count += item.UseSettingValue ? 2 : 1;
            }
            // count becomes the offset of the block's last column. With two plain items it is 1,
            // so the block spans columns datum and datum+1.
            count -= 1;
            row = datum + count;

            // 제어기 이름
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            // Row 4 holds the controller name, merged across all of the block's columns.
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // 항목
            row = datum;
            foreach (var item in _mi)
            {
                // Row 5 gets each item name, merged across two columns when the item also has a
                // setting column. The pre-increment steps over that extra column.
                address = ExcelCellBase.GetAddress(5, row, 5, item.UseSettingValue ? ++row : row);
                ws.Cells[address].Merge = true;
                SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item.Name);
                ++row;
            }

            // 설정
            row = datum ;
            // Row 6 labels each column as setting or measure, in the same column order that
            // ExcelPrintDataForDaily writes the values. Here ws.Column is indexed by the column
            // counter.
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    address = ExcelCellBase.GetAddress(6, row);
                    SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(row).Width = 9;
                    row++;
                }

                address = ExcelCellBase.GetAddress(6, row);
                SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(row).Width = 9;
                row++;
            }

            //
            // 테두리:
            //
            // 바깥 테두리(얇은 실선)
            row = datum + count;
            // Draws a thin frame from row 4 down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT,
            // across the whole column block.
            SetBorderAround(ws,
                            ExcelCellBase.GetAddress(4, datum),
                            ExcelCellBase.GetAddress(4, row),
                            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            // 항목
            row = datum + count;
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // 설정 <-> 측정값
            row = datum;
            row += count;
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // 경보 <-> 시간
            row = datum;
            address = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

                  
            // 항목 구분 세로줄
            row = datum - 1;
            // The counter starts one column before datum so that it lands on each item's last
            // column. A thin right border there separates one item from the next.
            foreach (var item in _mi)
            {
                if (item.UseSettingValue) row += 2;
                else ++row;
                address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
                ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if (item.UseSettingValue) ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            // 설정 <-> 측정값 가로줄 점선
            row = datum + count;
            // Each data row from row 7 gets a dotted bottom edge across the block's columns.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++) // 마지막 열은 의미가 없으니 테두리 그리지 않음
            {
                address = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        } // << ExcelBaseLayout

        /// <summary>
        /// 엑셀 데이타 부분 출력
        /// </summary>
        protected void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            // Nothing is written without a worksheet and a log. Each item's values are printed at
            // its column, and datum advances by the same one or two columns the layout reserved,
            // which keeps values and layout in step.
            if (ws == null)
                return;
            if (logValues == null)
                return;

            // 설정1, 주기1
            foreach (var item in this._mi)
            {
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);
                if (item.UseSettingValue) datum += 2;
                else datum += 1;
            } 
        } // << ExcelPrintData

        /// <summary>
        /// 엑셀 출력 템플릿
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Builds one group per controller with one entry per item. Each entry has a measure
            // series, plus a setting series flagged true when the item uses a setting.
            ExcelTrendGroup eTrendGroup = new ExcelTrendGroup();
            eTrendGroup.GroupTitle = controller.Name;
            ExcelTrenditems eTrenditems = null;

            foreach (var item in _mi)
            {
                if (item.UseSettingValue) eTrenditems = new ExcelTrenditems(item.Name, new ExcelTrenditem(Res2Str("measure"), item.Address, false), new ExcelTrenditem(Res2Str("setting"), item.Address, true));
                else eTrenditems = new ExcelTrenditems(item.Name, new ExcelTrenditem(Res2Str("measure"), item.Address, false));
                eTrendGroup.list.Add(eTrenditems);
            }

            return eTrendGroup;
        } // << ExcelExportTemplate

        /// <summary>
        /// 트렌드 데이터 내용을 반환
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Names are added in _mi order, so positions in the list match the indexes taken by
            // GetTrendDataItemAddress.
            if (items == null) return -1; // invalid parameter
            items.Clear();

            foreach (var item in _mi)
            {
                items.Add(item.Name);
            }
            return items.Count();
        } // << GetTrendDataItems

        /// <summary>
        /// 트렌드 데이터 항목의 레지스터 주소를 반환
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            // An index past the end returns UInt16.MaxValue as a not-found marker.
            if (_mi.Count <= index) return UInt16.MaxValue;

            return _mi[index].Address;
        }

        /// <summary>
        /// 폴링 루틴
        /// </summary>
        public int GetPollingDataCount()
        {
            // With the single polling request built in the constructor this returns -1. Only two
            // or more requests give a count.
            return (_polling.Count == 1) ? -1 : _polling.Count;
        } // << GetPollingDataCount

        /// <summary>
        /// 폴링 정보 반환
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            // The index is zero-based. An out-of-range index returns null and no request is built.
            if (index < _polling.Count)  // 0부터 시작
                return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity); // 상태 정보를 요청
            else
                return null;
        } // << GetPollingData

        /// <summary>
        /// 수신 데이터 확인
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // The expected reply length is two bytes per register plus five framing bytes, two of
            // them CRC. With 61 registers that is 127 bytes.
            int size = _polling[controller.DataBufferingCount].Quantity * 2 + 5;

            // The first block is stored from byte 0 without its trailing CRC, and the method still
            // returns false when the length matches. A wrong length empties the buffer.
            if (controller.DataBufferingCount == 0)
            {
                if (length == size)
                    controller.BufferingData(packet, 0, length - 2);  // crc 2바이트 제외
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // Later blocks drop their first three bytes before buffering, and a matching
                // length returns true. A wrong length empties the buffer here as well.
                if (length == size)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }
            return false;
        } // << CheckRecvData

        /// <summary>
        /// 로그 인쇄 (장당 Page width)
        /// </summary>
        public int GetPrintPageWidth()
        {
            // Allows 50 per item, or 100 when the item adds a setting column. The two items here
            // give 100, which PrintLogData uses as the width of the controller name cell.
            int width = 0;

            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                    width += 50 * 2;
                else
                    width += 50;
            }

            return width;
        }

        /// <summary>
        /// 로그 인쇄 (장비별 로그)
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Prints three header bands and then the data. The bands are the controller name, 30
            // high at top offset 70, then item names and setting/measure labels, each 20 high.
            // After that comes one column set per item, with leftOffset advanced by the same
            // widths as GetPrintPageWidth so the columns line up under their headers.
            int width = 0;
            int topOffset = 70;
            int controllerNameWidth = GetPrintPageWidth();
            int itemColumnWidth = 50;
            int itemColumnWidth2 = itemColumnWidth * 2;
            int itemColumnHeight = 20;
            int labelColumnHeight = 30;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, controllerNameWidth, labelColumnHeight, mSFAlignmentCenter);
            topOffset += labelColumnHeight;

            // Radon, HCHO

            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + width, topOffset, itemColumnWidth2, itemColumnHeight, mSFAlignmentCenter);
                    width += itemColumnWidth2;
                }
                else
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + width, topOffset, itemColumnWidth, itemColumnHeight, mSFAlignmentCenter);
                    width += itemColumnWidth;
                }
            }
            topOffset += itemColumnHeight;

            // Set Point, Measure Value

            width = 0;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + width, topOffset, itemColumnWidth, itemColumnHeight, mSFAlignmentCenter);
                    width += itemColumnWidth;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + width, topOffset, itemColumnWidth, itemColumnHeight, mSFAlignmentCenter);
                    width += itemColumnWidth;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + width, topOffset, itemColumnWidth, itemColumnHeight, mSFAlignmentCenter);
                    width += itemColumnWidth;
                }
            }
            topOffset += itemColumnHeight;

            foreach (var item in _mi)
            {
                PrintLogDataItem(g, item.Address, logValues, leftOffset, topOffset, item.UseSettingValue, PageNo);
                if (item.UseSettingValue)
                    leftOffset += itemColumnWidth2;
                else
                    leftOffset += itemColumnWidth;
            }
        }

        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // The detail view's UI is initialised before the view is returned.
            BaseDetailView bdv = new DV_ST_RF_01_V100(controller);
            bdv.InitializeUI();
            return bdv;
        }

        /// <summary>
        /// Control을 생성해 모델별 제어기 데이터를 보여줍니다.
        /// </summary>
        /// <returns></returns>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Units are refreshed from the last data so the item is created with the current unit
            // labels. A failed refresh leaves the previous units in place.
            this.UnitUpdate(controller.byte_recent_data);
            return new ControllerItem(controller.ConverterID,
                                      controller.ID, controller.Name,
                                      Res2Str("radon"), RadonUnit, Res2Str("formaldehyde"), FormaldehydeUnit, "", "", "", "",
                                      2, false, false, false);
        }

        /// <summary>
        /// 미사용 레지스터 자료 Clear
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Clearing is left to the item itself; the controller argument is not used.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Control을 생성한 이후 DataBuffering(); 을 호출하여 실시간 데이터 업데이트
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Units come from the same packet as the values, so the scale and format match it. For
            // example, radon unit code 0 with raw 25 gives "2.5pCi/L", and formaldehyde unit code
            // 2 with raw 40 gives "40ppb". Raw values are signed, so negative counts display as
            // negative.
            this.UnitUpdate(packet);
            Int16 val = CalAddress.mGetConverterAddrToInt16(packet, 225);
            item.Value1Current = string.Format(RadonMultiplyStringConvert, val * RadonMultiply, RadonUnit);
            val = CalAddress.mGetConverterAddrToInt16(packet, 226);
            item.Value2Current = string.Format(FormaldehydeMultiplyStringConvert, val * FormaldehydeMultiply, FormaldehydeUnit);
            // The warning state comes from the controller, and any packet that reaches this method
            // marks the item as connected.
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Control을 생성한 이후 DataBuffering(); 을 호출하여 실시간 데이터 업데이트
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor plan updates are passed on to the shared panel handler for this model.
            FPP_STRF01V100001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// 제어기 가동 on/off 제어
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            // No run or stop command is sent for this model; the request is ignored.
            return;
        }

        /// <summary>
        /// 제어기 RTC 설정 
        /// </summary>
        public void SetClock(Controller controller)
        {
            DateTime now = DateTime.Now;
            // Writes six registers from 200 in this order: hour, minute, second, day, month, and
            // the year minus 2000.
            byte[] wb = GetFC16Packet(controller.ID, (UInt16)200, new int[] { now.Hour, now.Minute, now.Second, now.Day, now.Month, now.Year - 2000 });
            // When no packet could be built, nothing is queued.
            if (wb == null) return; // 설정할 시간 없음

            // The write is queued for the controller through the protocol manager, using the
            // packet's full length.
            XProtocolManager.Instance().SetCommandForController(controller, wb, wb.Length);
        }
    } // << PT_ST_RF_01_V100
}
