/*
 * Drives one Modbus device that reports a radon value and a formaldehyde value. It builds the poll
 * request, checks and buffers replies, decodes values, warning bits and units, and feeds trend
 * logs, daily Excel sheets, printed logs and UI items. A single read of 61 holding registers
 * starting at address 200 covers every register the class reads (225–227 and 236–237). UnitUpdate
 * has to run before any value is scaled, because it sets the shared unit, multiplier and format
 * fields that the trend and UI methods read. The measurement list built in the constructor sets
 * the column layout of the Excel and print routines.
 */
using System;
using System.Collections.Generic;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using OfficeOpenXml.Drawing.Chart;
using Common;
using Common.ExcelDraw;
using Util;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Drawing;
using System.Linq;
using XControls;
using XProtocol.FPContainer;
using XProtocol.DetailView;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// 방사능/포름알데히드 센서양
    /// </summary>
    class PT_ST_RF_01_V101 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Modbus function codes of the polling items.
        /// </summary>
        private static class ModbusBase
        {
            public enum FunctionCode
            {
                /// <summary>
                /// Standard Modbus "read holding registers" code, and the only function this class
                /// polls with. Its reply carries one byte count followed by two bytes per register.
                /// </summary>
                READ_HOLDING_REGISTERS = 0x03,
            }
        }

        #region # Singleton
        /// <summary>
        /// Volatile, so a thread that sees a non-null reference in the unlocked first check also
        /// sees a fully built object.
        /// </summary>
        private static volatile PT_ST_RF_01_V101 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking. The outer test skips the lock once the instance exists, and the
        /// inner test stops two threads that both passed the outer test from building two
        /// instances.
        /// </summary>
        public static PT_ST_RF_01_V101 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_ST_RF_01_V101();
                }
            }
            return _instance;
        }
        #endregion
        /// <summary>
        /// These six fields are shared state written only by UnitUpdate. Each call to UnitUpdate
        /// overwrites them from whatever buffer it was given, so the last buffer decoded decides
        /// the units for every later caller.
        /// </summary>
        private string RadonUnit;
        private double RadonMultiply;
        private string RadonMultiplyStringConvert;
        private string FormaldehydeUnit;
        private double FormaldehydeMultiply;
        private string FormaldehydeMultiplyStringConvert;

        /// <summary>
        /// Reads the unit registers 236 (radon) and 237 (formaldehyde) and picks a display unit, a
        /// scale factor for the raw register and a format string for each. Example: with 236 = 0
        /// and a raw radon value of 123, the scale is 0.1 and "{0:F1}{1}" gives "12.3pCi/L".
        /// Returns false only if reading throws. Any field assigned before the throw keeps its new
        /// value, and the rest keep their old ones.
        /// </summary>
        private bool UnitUpdate(byte[] data)
        {
            try
            {
                int nConverter = 0;

                // 방사능 단위는 0(pCi/L), 그 외(Bq/m3)
                nConverter = CalAddress.mGetConverterAddrToInt16(data, 236);
                // Only 0 selects pCi/L with one decimal place. Every other value, including values
                // outside the documented set, falls to Bq/㎥ with no scaling.
                if (nConverter == 0)
                {
                    RadonUnit = "pCi/L";
                    RadonMultiply = 1 / 10.0;
                    RadonMultiplyStringConvert = "{0:F1}{1}";
                }
                else
                {
                    RadonUnit = "Bq/㎥";
                    RadonMultiply = 1;
                    RadonMultiplyStringConvert = "{0}{1}";
                }

                // 포름알데히드 단위는 0(ug/m3) 1(mg/m3), 2(ppb)
                nConverter = CalAddress.mGetConverterAddrToInt16(data, 237);
                // 0 selects tenths of ㎍/㎥, and 1 selects ㎎/㎥ in ten-thousandths (raw 25 becomes
                // 0.0025, shown with F4). Any other value is treated as raw ppb.
                if (nConverter == 0)
                {
                    FormaldehydeUnit = "㎍/㎥";
                    FormaldehydeMultiply = 1 / 10.0;
                    FormaldehydeMultiplyStringConvert = "{0:F1}{1}";
                }
                else if (nConverter == 1)
                {
                    FormaldehydeUnit = "㎎/㎥";
                    FormaldehydeMultiply = 1 / 10000.0;
                    FormaldehydeMultiplyStringConvert = "{0:F4}{1}";
                }
                else
                {
                    FormaldehydeUnit = "ppb";
                    FormaldehydeMultiply = 1;
                    FormaldehydeMultiplyStringConvert = "{0}{1}";
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #region ◎ Constructor
        /// <summary>
        /// Private, so Instance() is the only way to obtain the object.
        /// </summary>
        private PT_ST_RF_01_V101()
        {
            #region # Polling Define
            // One poll item: 61 registers from address 200 (200–260). CheckRecvData expects 61 × 2
            // data bytes plus 5 framing bytes, 127 in total, for this request.
            _polling = new List<PollingItem>();
            _polling.Add(new PollingItem() { Index = 1,
                                                    Function = (int)ModbusBase.FunctionCode.READ_HOLDING_REGISTERS,
                                                    StartAddress = (ushort)200,
                                                    Quantity = 61 });
            #endregion

            // gui, trend
            _mi = new List<MeasurementItem>();
            // Unit is left empty and Multiply is 1 here because the real scale depends on the unit
            // registers. TrendDataLogging and SummaryTrendData pick RadonMultiply or
            // FormaldehydeMultiply by address instead. With UseSettingValue false, SettingAddress
            // is never read, each item takes one report column, and no "setting" sub-column is
            // drawn.
            _mi.Add(new MeasurementItem() { Address = 225, Name = Res2Str("radon"), Unit = "", Multiply = 1, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 226, Name = Res2Str("formaldehyde"), Unit = "", Multiply = 1, SettingAddress = 200, UseSettingValue = false });
        }
        #endregion

        #region ◎ PollingDataManager 처리 abstract 함수
        /// <summary>
        /// Controller 제어 요청에 대한 로깅 메시지 반환
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="itemName"></param>
        /// <param name="itemUnit"></param>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Returns an empty string for any address not listed below, and also for a listed unit
            // or selector address whose value matches none of its branches (for example 236 with
            // value 2).
            string strControllingString = string.Empty;
            // The address identifies which register a control request wrote. The message text is
            // chosen per group, and value is formatted with the caller's unit only for plain
            // numeric settings.
            switch (address)
            {
                // 설정값 변경
                case 235: case 238:case 239:case 240:case 241:case 253:case 254:case 255:case 256:
                    {
                        strControllingString = string.Format("{0} {1} : {2}{3}",
                                                 itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break; 
                // For these registers, 0 is shown as "unused" instead of a number.
                case 242: case 243: case 244: case 245:
                    {
                        if (value == 0)
                        {
                            strControllingString = string.Format("{0} {1} : {2}",
                                                     itemName, Res2Str("changed"), Res2Str("unused"));
                        }
                        else
                        {
                            strControllingString = string.Format("{0} {1} : {2}{3}",
                                                     itemName, Res2Str("changed"), value, itemUnit);
                        }
                    }
                    break;
                // 단위 변경
                case 236:
                    {
                        if (value == 0)
                        {
                            strControllingString = string.Format("{0} {1} : {2}",
                                                     itemName, Res2Str("changed"), "pCi/L");
                        }
                        else if (value == 1)
                        {
                            strControllingString = string.Format("{0} {1} : {2}",
                                                     itemName, Res2Str("changed"), "Bq/㎥");
                        }
                    }
                    break;

                case 237:
                    {
                        if (value == 0)
                        {
                            strControllingString = string.Format("{0} {1} : {2}",
                                                     itemName, Res2Str("changed"), "㎍/㎥");
                        }
                        else if (value == 1)
                        {
                            strControllingString = string.Format("{0} {1} : {2}",
                                                     itemName, Res2Str("changed"), "㎎/㎥");
                        }
                        else if (value == 2)
                        {
                            strControllingString = string.Format("{0} {1} : {2}",
                                                     itemName, Res2Str("changed"), "ppb");
                        }
                    }
                    break;

                // These selectors map 0, 1 and 2 to unused, radon and formaldehyde.
                case 251: case 252:
                    {
                        if (value == 0)
                        {
                            strControllingString = string.Format("{0} {1} : {2}",
                                                     itemName, Res2Str("changed"), Res2Str("unused"));
                        }
                        else if (value == 1)
                        {
                            strControllingString = string.Format("{0} {1} : {2}",
                                                     itemName, Res2Str("changed"), Res2Str("radon"));
                        }
                        else if (value == 2)
                        {
                            strControllingString = string.Format("{0} {1} : {2}",
                                                     itemName, Res2Str("changed"), Res2Str("formaldehyde"));
                        }
                    }
                    break;

            }

            return strControllingString;
        }

        /// <summary>
        /// 경고 정보 확인
        /// </summary>
        /// <param name="controller">Controller</param>
        /// <param name="data">PollingPacket의 DATA FIELD</param> 
        /// <returns></returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null list yields -1. Otherwise the list is emptied first, so the returned count
            // reflects only the bits found in this buffer.
            if (items == null)
                return -1;
            items.Clear();

            // Register 227 is a bit field. Each set bit from 0 to 12 adds an entry keyed by its
            // bit number. Example: 0x0021 sets bits 0 and 5, giving a radon sensor fault and a
            // radon upper-limit entry, and the method returns 2. Bits 13–15 add nothing.
            int nInt = CalAddress.mGetConverterAddrToUInt16(data, 227);
                                         
            if ((nInt & 0x01) > 0)               // bit0 : 방사능 센서양 고장
                items.Add(0, string.Format("{0} {1}",Res2Str("radon"), Res2Str("sensor")));
            if ((nInt >> 1 & 0x01) > 0)          // bit1 : 방사능 센서양 통신 고장
                items.Add(1, string.Format("{0} {1}", Res2Str("radon"), Res2Str("sensor_comm")));
            if ((nInt >> 2 & 0x01) > 0)          // bit2 : 포름알데히드 센서양 고장
                items.Add(2, string.Format("{0} {1}", Res2Str("formaldehyde"), Res2Str("sensor")));
            if ((nInt >> 3 & 0x01) > 0)          // bit3 : 포름알데히드 센서양 통신 고장
                items.Add(3, string.Format("{0} {1}", Res2Str("formaldehyde"), Res2Str("sensor_comm")));

            if ((nInt >> 4 & 0x01) > 0)          // bit4 : 방사능값 하한
                items.Add(4, string.Format("{0} {1}", Res2Str("radon"), Res2Str("lower_limit")));
            if ((nInt >> 5 & 0x01) > 0)          // bit5 : 방사능값 상한
                items.Add(5, string.Format("{0} {1}", Res2Str("radon"), Res2Str("upper_limit")));
            if ((nInt >> 6 & 0x01) > 0)          // bit6 : 포름알데히드 하한
                items.Add(6, string.Format("{0} {1}", Res2Str("formaldehyde"), Res2Str("lower_limit")));
            if ((nInt >> 7 & 0x01) > 0)          // bit7 : 포름알데히드 상한
                items.Add(7, string.Format("{0} {1}", Res2Str("formaldehyde"), Res2Str("upper_limit")));

            if ((nInt >> 8 & 0x01) > 0)          // bit8 : 방사능 센서양 교체 기한
                items.Add(8, string.Format("{0} {1}", Res2Str("radon"), Res2Str("expired")));
            if ((nInt >> 9 & 0x01) > 0)          // bit9 : 포름알데히드 센서양 교체 기한
                items.Add(9, string.Format("{0} {1}", Res2Str("formaldehyde"), Res2Str("expired")));

            if ((nInt >> 10 & 0x01) > 0)         // bit10 : RTC
                items.Add(10, "RTC");
            if ((nInt >> 11 & 0x01) > 0)         // bit11 : EEPROM 
                items.Add(11, "EEPROM");      

            if ((nInt >> 12 & 0x01) > 0)        // bit12 : 포름알데히드 센서양 동작온도
                items.Add(12, string.Format("{0} {1}", Res2Str("formaldehyde"), Res2Str("operating_temp")));

            return items.Count();
        }

        /// <summary>
        /// 연결된 Controller의 동작 여부 체크
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            return true;   // 해당 장치는 지원 하지 않음
        }

        /// <summary>
        /// 연결된 Controller의 경고 정보 상태만 확인
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Looks at the two raw bytes of register 227 rather than decoding bits. Any set bit
            // counts as a warning, including bits 13–15 that CheckWarningData does not list, so
            // this can return true while CheckWarningData returns 0.
            int nPos = CalAddress.mGetConverterAddressPos(227);
            if (data[nPos] > 0 || data[nPos + 1] > 0) return true;

            return false;
        }

        /// <summary>
        /// Trend 데이터 처리
        /// </summary>
        /// <param name="controller"></param>
        public void TrendDataLogging(Controller controller)
        {
            // If the units cannot be read, nothing is accumulated for this sample.
            if (UnitUpdate(controller.byte_recent_data) == false) return;

            int nDataIndex = 0;
            double multi = 0;
            foreach (MeasurementItem mi in _mi)
            {
                // Picks the scale for the item's address. Only 225 and 226 are handled, and both
                // are in the list, so multi is set on every pass.
                if (mi.Address == 225)
                {
                    multi = RadonMultiply;
                }
                else if (mi.Address == 226)
                {
                    multi = FormaldehydeMultiply ;
                }

                // Passes the register offset from the poll start (225 - 200 = 25), which indexes
                // the buffered data. nDataIndex is the item's position in _mi, so the trend slots
                // follow the list order.
                AccumTrend(controller, mi.Address - 200,                
                          multi, nDataIndex);

                ++nDataIndex;
            }
        }

        /// <summary>
        /// Trend 분 단위  통계 처리
        /// 통계 처리한 데이터로 Trend 데이터에서 사용할 저장 구조체를 생성한다
        /// Trend 데이터가 추가 된 이후 호출 함
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems pLogItem = new TrendLogItems(controller);

            // On a unit read failure, returns the empty log item and leaves the logging buffer and
            // start time untouched, so the buffered samples remain for the next summary.
            if (UnitUpdate(controller.byte_recent_data) == false) return pLogItem;
            int nDataIndex = 0;
            double multi = 0;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.Address == 225)
                {
                    multi = RadonMultiply;
                }
                else if (mi.Address == 226)
                {
                    multi = FormaldehydeMultiply;
                }

                // Unlike AccumTrend, this passes the absolute address. The setting value is the
                // raw register times 0.1 only when UseSettingValue is set, otherwise 0, so for
                // both items here it is 0.
                StatTrendData(controller, pLogItem, mi.Address, nDataIndex, 
                    MultiplyToRoundNumber(multi), mi.UseSettingValue ? controller.recent_data[mi.SettingAddress - 200] * 0.1 : 0, mi.UseSettingValue);

                ++nDataIndex;
            }

            // Clearing the buffer and restarting the timer happens after every item is summarised.
            // Doing it earlier would leave the statistics with no samples.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return pLogItem;
        }

        #endregion

        #region ◎ ExcelExport abstract 함수
        /// <summary>
        /// Excel - 일일보고서 - DATA 출력
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="datum"></param>
        /// <param name="controller"></param>
        /// <returns></returns>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Draws the frame and then the values starting at column datum. On success, datum
            // moves past this controller's columns (1 or 2 per item, 2 here), so the next
            // controller starts beside it. On an exception it returns false and datum is not
            // moved.
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                foreach (MeasurementItem mi in _mi)
                {
                    if (mi.UseSettingValue)
                        datum = datum + 2;
                    else
                        datum = datum + 1;
                }
            }
            catch
            {
                return false; ;
            }
            return true;
        }
      
        /// <summary>
        /// Excel - 일일보고서 기본 틀을 그리는 함수
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="nRow"></param>
        /// <param name="controllerName"></param>
        protected void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // Lays out rows 4–6 as headers above DAILY_REPORT_TOTAL_RECORD_COUNT data rows:
            // controller name, then item names, then setting/measure sub-headers. Column spans
            // come from _mi.
            if (ws == null) return;

            int nLastDatum = 0;
            string strAddress = string.Empty;
            int addLength = 0;
            foreach (MeasurementItem mi in _mi)
            {
                addLength += mi.UseSettingValue ? 2 : 1;
            }

            // addLength becomes the offset of the last column from datum. With two single-column
            // items it is 1, so for datum = 3 the title spans columns 3–4 of row 4.
            --addLength;  //맨오른쪽 열
            nLastDatum = datum + addLength;

            strAddress = ExcelCellBase.GetAddress(4, datum, 4, nLastDatum);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10, "", true, ref excelFontColor, ref excelCellColor,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            nLastDatum = datum;
            foreach (MeasurementItem mi in _mi)
            {
                // For an item with a setting column, the pre-increment widens the merge to two
                // columns. The ++ below then moves to the item's next free column.
                strAddress = ExcelCellBase.GetAddress(5, nLastDatum, 5, (mi.UseSettingValue) ? ++nLastDatum : nLastDatum);
                ws.Cells[strAddress].Merge = true;
                SetExcelText(ws, strAddress, 10, string.Empty, false, ref excelFontColor, ref excelCellColor3,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, mi.Name);
                ++nLastDatum;
            }

            nLastDatum = datum;
            // When present, "setting" goes in the item's first column and "measure" in the next.
            // Each column is set to width 9.
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    strAddress = ExcelCellBase.GetAddress(6, nLastDatum);
                    SetExcelText(ws, strAddress, 9, string.Empty, false, ref excelFontColor, ref excelCellColor6,
                        ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(nLastDatum).Width = 9;
                    ++nLastDatum;
                }

                strAddress = ExcelCellBase.GetAddress(6, nLastDatum);
                SetExcelText(ws, strAddress, 9, string.Empty, false, ref excelFontColor, ref excelCellColor6,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(nLastDatum).Width = 9;
                ++nLastDatum;
            }

            nLastDatum = datum + addLength;
            
            // A thin frame around everything from row 4 down to the last data row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, nLastDatum),
                            ExcelCellBase.GetAddress(6 + (DAILY_REPORT_TOTAL_RECORD_COUNT), datum), ExcelCellBase.GetAddress(6 + (DAILY_REPORT_TOTAL_RECORD_COUNT), nLastDatum), ExcelBorderStyle.Thin);

            nLastDatum = datum + addLength;
            strAddress = ExcelCellBase.GetAddress(5, datum, 5, nLastDatum);
            ws.Cells[strAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            nLastDatum = datum;
            nLastDatum+=addLength;
            strAddress = ExcelCellBase.GetAddress(6, datum, 6, nLastDatum);
            ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Dotted right edge on the block's first column from row 6 down. The loop below
            // overwrites it with a thin edge when that column is also an item's last column.
            nLastDatum = datum;
            strAddress = ExcelCellBase.GetAddress(6, nLastDatum, 6 + (DAILY_REPORT_TOTAL_RECORD_COUNT), nLastDatum);
            ws.Cells[strAddress].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starting one column before datum, each step lands on the last column of an item. The
            // thin right edge there separates the items, and a dotted left edge marks the split
            // between setting and measure.
            nLastDatum = datum - 1;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    nLastDatum+=2;
                }
                else
                {
                    nLastDatum += 1;
                }
                strAddress = ExcelCellBase.GetAddress(5, nLastDatum, 6 + (DAILY_REPORT_TOTAL_RECORD_COUNT), nLastDatum);
                ws.Cells[strAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if (mi.UseSettingValue)
                {
                    ws.Cells[strAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
                }
            }

            nLastDatum = datum + addLength;
            // Dotted separators under each data row except the last, which the thin frame already
            // closes.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; ++i)
            {
                strAddress = ExcelCellBase.GetAddress(i + 7, datum, i + 7, nLastDatum);
                ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Excel - 일일보고서 Data 출력
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="nRow"></param>
        /// <param name="logValues"></param>
        protected void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // Writes each item's log values at its starting column. The column step matches the
            // layout above, so values land under their headers.
            if (ws == null) return;
            if (logValues == null) return;

            foreach (MeasurementItem mi in _mi)
            {
                ExcelPrintLogValues(ws, logValues, mi.Address, datum, mi.UseSettingValue);
                if (mi.UseSettingValue)
                    datum += 2;
                else
                    datum += 1;
            }
        }

        /// <summary>
        /// Excel Export Template 반환
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // One group per controller, titled with its name. Each item adds one entry set:
            // measure only, or measure plus setting when UseSettingValue is set.
            ExcelTrendGroup trendGroup = new ExcelTrendGroup();

            trendGroup.GroupTitle = controller.Name;
            ExcelTrenditems trendItems = null;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    ExcelTrenditem[] items = new ExcelTrenditem[] {new ExcelTrenditem(Res2Str("measure"), mi.Address, false),
                                                                   new ExcelTrenditem(Res2Str("setting"), mi.Address, true) };
                    trendItems = new ExcelTrenditems(mi.Name, items);
                }
                else
                {
                    ExcelTrenditem[] items = new ExcelTrenditem[] { new ExcelTrenditem(Res2Str("measure"), mi.Address, false)};
                    trendItems = new ExcelTrenditems(mi.Name, items);
                }

                trendGroup.list.Add(trendItems);
            }

            return trendGroup;
        }

        /// <summary>
        /// Reporting에서 사용되는 항목정보를 반환
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Same contract as CheckWarningData: a null list gives -1, otherwise the list is
            // cleared and refilled, here with the item names in _mi order.
            if (items == null)
                return -1;
            items.Clear();

            foreach (MeasurementItem mi in _mi)
            {
                items.Add(mi.Name);
            }

            return items.Count();
        }

        /// <summary>
        /// 수신된 정보에서 Data Index에 해당하는 정보를 가지고 있는 Ctronllr Data Address 반환 함
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public ushort GetTrendDataItemAddress(int index)
        {
            // An index at or past the item count returns 65535 instead of throwing. Index 0 gives
            // 225 and index 1 gives 226.
            return ((ushort)(_mi.Count() > index ? _mi[index].Address : 65535));
        }
        #endregion   

        #region ◎ 통신 Packet 처리

        /// <summary>
        /// 복수의 폴링 패킷이 필요한 경우 Count를 반환함 
        /// 호출예 : for(byte nIndex=0; nIndex &lt; GetPollingDataCount(); ++nIndex)
        /// -1 인 경우는 Count가 필요 없는(단일) 경우임
        /// </summary>
        /// <returns></returns>
        public int GetPollingDataCount()
        {
            // A single poll item is reported as -1 rather than 1. That holds here, because the
            // constructor adds exactly one item.
            return (_polling.Count == 1) ? -1 : _polling.Count;
        }

        /// <summary>
        /// 폴링 데이터 Packet 생성
        /// </summary>
        /// <param name="id"></param>
        /// <param name="index"></param>
        /// <returns>해당되는 Polling Data</returns>
        public byte[] GetPollingData(byte id, int index)
        {
            // An index past the poll list returns null.
            if (index < _polling.Count)
                return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);
            return null;
        }

        /// <summary>
        /// ModbusMaster 규격에 맞는 Packet 인지
        /// 맞으면 ControllerBuffer에 버퍼링
        /// </summary>
        /// <param name="controller">형변환으로 ModbusBase.Controller로 사용</param>
        /// <param name="packet"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Expected reply length for the current poll: 61 registers × 2 + 5 = 127 bytes
            // (address, function, byte count, data, two CRC bytes).
            int nDataByte = (_polling[controller.DataBufferingCount].Quantity * 2) + 5;   // 데이터 바이트 수

            // The first reply is buffered from its start without the two CRC bytes. A wrong length
            // clears the buffer. This branch always ends in false.
            if (controller.DataBufferingCount == 0)
            {
                if (length == nDataByte)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // Later replies drop their three-byte header and are appended. Only a matching
                // length returns true.
                if (length == nDataByte)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            return false;
        }

        #endregion

        #region ◎ Log Data 인쇄 관련 처리 

        /// <summary>
        /// Each column is 50 units wide, so the two single-column items give 100.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int nWidth = 0;

            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    nWidth += 50 * 2;
                }
                else
                {
                    nWidth += 50;
                }
            }
            return nWidth;
        }

        /// <summary>
        /// Header layout from y = 70: the controller name is 30 high (to 100), item names are 20
        /// (to 120), and sub-headers are 20 (to 140). Log rows start at 140.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int nLeftOffset = 0;

            int nHeight = 70;
            int nWidth = GetPrintPageWidth();
            int nCellWidth = 50;
            int nCellWidth2 = nCellWidth*2;
            int nCellHeight = 20;
            int nControllerNameHeight = 30;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, nHeight, nWidth, nControllerNameHeight, mSFAlignmentCenter);
            nHeight += nControllerNameHeight;

            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + nLeftOffset, nHeight, nCellWidth2, nCellHeight, mSFAlignmentCenter);
                    nLeftOffset += nCellWidth2;
                }
                else
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + nLeftOffset, nHeight, nCellWidth, nCellHeight, mSFAlignmentCenter);
                    nLeftOffset += nCellWidth;
                }
            }

            nHeight += nCellHeight;
            nLeftOffset = 0;
            foreach (MeasurementItem mi in _mi)
            {                
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + nLeftOffset, nHeight, nCellWidth, nCellHeight, mSFAlignmentCenter);
                    nLeftOffset += nCellWidth;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + nLeftOffset, nHeight, nCellWidth, nCellHeight, mSFAlignmentCenter);
                    nLeftOffset += nCellWidth;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + nLeftOffset, nHeight, nCellWidth, nCellHeight, mSFAlignmentCenter);
                    nLeftOffset += nCellWidth;
                }
            }

            nHeight += nCellHeight;
            int nData = nHeight;
            foreach (MeasurementItem mi in _mi)
            {
                // leftOffset itself is advanced here, by one or two cell widths per item, so each
                // item's values print under its own header.
                PrintLogDataItem(g, mi.Address, logValues, leftOffset, nHeight, mi.UseSettingValue, PageNo);
                if (mi.UseSettingValue)
                {
                    leftOffset += nCellWidth2;
                }
                else
                {
                    leftOffset += nCellWidth;
                }
            }
        }
        #endregion

        #region ◎ UI 객체 생성 처리
        /// <summary>
        /// 해당 Controller의 상세보기 UI 생성 및 반환
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI runs before the view is returned, so callers get a view that has
            // already been built.
            BaseDetailView detailView = new DV_ST_RF_01_V101(controller);

            detailView.InitializeUI();

            return detailView;
        }

        /// <summary>
        /// ControllerItem 객체 생성 및 반환
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Refreshes the unit fields from the latest buffer so the item is created with the
            // current unit names. The return value is ignored, so if the read fails the units from
            // an earlier call are kept (null before any success).
            UnitUpdate(controller.byte_recent_data);
            return new ControllerItem(
                controller.ConverterID, controller.ID, controller.Name,
                Res2Str("radon"), RadonUnit,
                Res2Str("formaldehyde"), FormaldehydeUnit,
                "", "", "", "",
                2, false, false, false);
        }

        /// <summary>
        /// Controller 응답이 없는 경우 ControllerItem 초기화
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// WorkMonitor에서 수신된 값으로 갱신
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {  
            // Decodes units from this packet first, so the scale and format below match the unit
            // registers sent in the same reply.
            UnitUpdate(packet);

            // The raw values are read as signed 16-bit numbers. Example: formaldehyde raw 40 with
            // unit 2 gives "40ppb". With unit 0 it gives "4.0㎍/㎥".
            short nVal = CalAddress.mGetConverterAddrToInt16(packet, 225);                              // 방사능
            item.Value1Current = string.Format(RadonMultiplyStringConvert, nVal * RadonMultiply, RadonUnit);
            
            nVal = CalAddress.mGetConverterAddrToInt16(packet, 226);
            item.Value2Current = string.Format(FormaldehydeMultiplyStringConvert, nVal * FormaldehydeMultiply, FormaldehydeUnit);
             
            // The warning flag comes from the controller, not from this packet's register 227.
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// FloorPlanPanel에서 사용되는 아이콘 제어 관리 객체 갱신
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="controller"></param>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Icon updates are handed to a separate singleton, which gets the same packet.
            FPP_STRF01V100001.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region ◎ Controller 제어 처리
        /// <summary>
        /// Controller 가동 정지
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="bRun"></param>
        public void RunControl(Controller controller, bool bRun)
        {
            // 해당 Controller에는 가동 정지 없음
        }

        public void SetClock(Controller controller)
        {
            // Writes the local clock to registers 200–205 in the order hour, minute, second, day,
            // month, year. The year is sent as its offset from 2000.
            DateTime currentTime = DateTime.Now;

            // 200 (RTC - 200)시간 | 201 (RTC - 201)분 | 202 (RTC - 202)초 | 203 (RTC - 203)일 | 204 (RTC - 204)월 | 205 (RTC -205)연
            int[] valueList = { currentTime.Hour, currentTime.Minute, currentTime.Second, currentTime.Day, currentTime.Month, (currentTime.Year - 2000) };

            // Builds a write-multiple-registers (function 16) request for six registers starting
            // at 200. If the builder returns null, nothing is queued.
            byte[] command = base.GetFC16Packet(controller.ID, 200, valueList);
            if (command == null)
            {
                return;
            }
            XProtocolManager.Instance().SetCommandForController(controller, command, command.Length);
        }
        #endregion        
    }
}
