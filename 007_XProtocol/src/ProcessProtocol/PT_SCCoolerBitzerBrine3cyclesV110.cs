/*
 * Implements the device protocol for a controller with three screw compressor cycles and a brine
 * loop. It builds two polling requests and joins their two replies into the controller's data
 * buffer. From that data it reads the running flag, the alarm bits and five temperatures. Each
 * temperature goes into a running min/max/sum window; SummaryTrendData closes the window and emits
 * the results under addresses 213–217, the same keys used by the trend item list, the Excel
 * template, the daily report and the printout. Callers send polling index 0 before index 1, call
 * TrendDataLogging once per sample, and call SummaryTrendData once per logging period.
 */
using Common;
using Facilities;
using Newtonsoft.Json;
using OfficeOpenXml;
using OfficeOpenXml.Drawing.Chart;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using XControls;
using XProtocol.FPContainer;


namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// The members shown keep no per-controller state. All running values live on the Controller
    /// passed in, so one shared instance can serve every controller that uses this protocol.
    /// </summary>
    public class PT_SCCoolerBitzerBrine3cyclesV110 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that threads doing the unlocked first check in Instance see the
        /// instance once another thread has published it.
        /// </summary>
        private static volatile PT_SCCoolerBitzerBrine3cyclesV110 _instance = null;
        private static object syncRoot = new Object();
        /// <summary>
        /// Double-checked locking. The outer test skips the lock once the instance exists. The
        /// inner test, made under the lock, stops two threads that both saw null from each creating
        /// an instance.
        /// </summary>
        public static PT_SCCoolerBitzerBrine3cyclesV110 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_SCCoolerBitzerBrine3cyclesV110();
                }
            }
            return _instance;
        }

        #region 중요상태 변경 알림 정보

        /// <summary>
        /// Returns a one-line change message for a setting at the given address. It returns an
        /// empty string both for the addresses listed with no message and for any address not
        /// listed. For example, address 291 with value 12.5 and unit "℃" gives the item name, the
        /// "changed" resource text, then "12.5℃".
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string retStr = string.Empty;
            switch (address)
            {
                case 248: // 스크류1호기 상태                      
                case 249: // 스크류2호기 상태                      
                case 250: // 스크류3호기 상태                  
                case 268: // 증발온도 로우 사용시 제상 1카스케이드                    
                case 269: // 증발온도 로우 사용시 제상 2카스케이드                    
                case 270: // 증발온도 로우 사용시 제상 3카스케이드                    
                case 271: // 스크류 1호기 증발온도 로우 사용 제상                   
                case 272: // 스크류 1호기 증발온도 미들 사용 제상                 
                case 273: // 스크류 2호기 증발온도 로우 사용 제상                  
                case 274: // 스크류 2호기 증발온도 미들 사용 제상                  
                case 275: // 스크류 3호기 증발온도 로우 사용 제상                   
                case 276: // 스크류 3호기 증발온도 미들 사용 제상               
                case 279: // 제상 상태             
                    {
                        // Zero means the item is off and prints the "unused" resource text instead
                        // of "0" and a unit. Any other value, such as 2, prints as that number
                        // followed by the unit.
                        if (value == 0)
                            retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            retStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 251: // 스크류1호기 전자식팽창밸브 열림도(SH)               
                case 252: // 스크류2호기 전자식팽창밸브 열림도(SH)              
                case 253: // 스크류3호기 전자식팽창밸브 열림도(SH)                 
                case 254: // 스크류1호기 전자식팽창밸브 열림도(Mol)                  
                case 255: // 스크류2호기 전자식팽창밸브 열림도(Mol)                  
                case 258: // 스크류1호기 시스템 고압                   
                case 259: // 스크류2호기 시스템 고압                   
                case 260: // 스크류3호기 시스템 고압                  
                case 261: // 스크류1호기 시스템 저압                   
                case 262: // 스크류2호기 시스템 저압                  
                case 291: // 브라인출구온도 설정값                     
                case 292: // 브라인탱크(온수출구)온도 설정값                   
                case 293: // 철심리액기온도(냉각수 입구 온도)설정값                   
                case 294: // 복수기온도(냉각수 출구 온도)설정값                  
                case 295: // 응축탱크온도 설정값               
                case 299: // 응축 PWM 출력            
                case 307: // 인버터응축 PWM 출력             
                    {
                        // These addresses always print the value, so a zero appears as "0" plus
                        // the unit.
                        retStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;

                case 314: // 브라인온도 설정 기준
                    {
                        // 0 picks brine outlet and 1 picks brine inlet. Every other value,
                        // including out-of-range ones such as 7, falls through to brine tank.
                        // These texts are fixed strings, not resource lookups.
                        if (value == 0)
                            retStr = string.Format("{0} 변경 : 브라인출구", itemName);
                        else if (value == 1)
                            retStr = string.Format("{0} 변경 : 브라인입구", itemName);
                        else
                            retStr = string.Format("{0} 변경 : 브라인탱크", itemName);
                    }
                    break;

                case 256: // 현재 모드
                    {
                        // Only 0 maps to sequential alternation; any nonzero value shows the
                        // resource text for the other mode.
                        retStr = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "순차교번" : Res2Str("integral_shift"));
                    }
                    break;

                // From here to 306 the addresses match but leave retStr empty, so the caller gets
                // the same empty result as for an unknown address. Note that 306 is empty here,
                // while 307, which carries the same label, is reported above.
                case 257: // 스크류1호기 펌프운전 On시간
                    break;
                case 263: // 스크류1호기 전자식팽창밸브 상태
                    break;
                case 264: // 스크류2호기 전자식팽창밸브 상태
                    break;
                case 265: // 스크류3호기 전자식팽창밸브 상태
                    break;
                case 266: // 스크류1호기 전자식팽창밸브 풀림도(Mol)
                    break;
                case 267: // 스크류2호기 전자식팽창밸브 풀림도(Mol)
                    break;
                case 277: // 스크류1호기 냉매 Cut 제상종료
                    break;
                case 278: // 스크류2호기 냉매 Cut 제상종료
                    break;
                case 280: // 제상시작원인 1카스케이드
                    break;
                case 281: // 제상시작원인 2카스케이드
                    break;
                case 282: // 제상시작원인 3카스케이드
                    break;
                case 283: // 휴지기동기능 허용시 정지요구 1스크류
                    break;
                case 284: // 휴지기동기능 허용시 정지요구 2스크류
                    break;
                case 285: // 휴지기동기능 허용시 정지요구 3스크류
                    break;
                case 286: // 스크류1호기 압축기릴레이 상태변경
                    break;
                case 287: // 스크류2호기 압축기릴레이 상태변경
                    break;
                case 288: // 스크류3호기 압축기릴레이 상태변경
                    break;
                case 289: // 스크류1호기 응축릴레이 상태변경
                    break;
                case 290: // 스크류2호기 응축릴레이 상태변경
                    break;
                case 296: // 1호기 전자식팽창밸브 개도
                    break;
                case 297: // 2호기 전자식팽창밸브 개도
                    break;
                case 298: // 3호기 전자식팽창밸브 개도
                    break;
                case 300: // 흐름스위치1 상태
                    break;
                case 301: // 흐름스위치2 상태
                    break;
                case 302: // 흐름스위치3 상태
                    break;
                case 303: // 1호기 Solenoid value(압축기 Disp)
                    break;
                case 304: // 2호기 Solenoid value(압축기 Disp)
                    break;
                case 305: // 3호기Solenoid value(압축기 Disp)
                    break;
                case 306: // 인버터응축 PWM 출력
                    break;

            }

            return retStr;
        }

        #endregion

        #region DB LogTable 관련 처리 코드

        /// <summary>
        /// Decodes alarm bits from bytes 93, 94 and 96 into items keyed 0–17. It returns -1 if
        /// items is null and otherwise the number of active alarms. Clearing first means the
        /// dictionary reflects only this packet. Every key is fixed and distinct, so Add cannot hit
        /// a duplicate key. The data array must reach index 96.
        /// </summary>
        public int CheckWarningData(Controller controller, Byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            ushort startAddress = 94;

            // Bits 0x01 to 0x10 of byte 94 are the five temperature sensor alarms, keys 0–4.
            if ((data[startAddress] & 0x01) > 0)
                items.Add(0, "냉각수입구온도센서경보");
            if ((data[startAddress] & 0x02) > 0)
                items.Add(1, "냉각수출구온도센서경보");
            if ((data[startAddress] & 0x04) > 0)
                items.Add(2, "브라인입구온도센서경보");
            if ((data[startAddress] & 0x08) > 0)
                items.Add(3, "브라인출구온도센서경보");
            if ((data[startAddress] & 0x10) > 0)
                items.Add(4, "브라인탱크온도센서경보");

            startAddress = 93;
            // Byte 93 maps bits 0x01, 0x02 and 0x04, then 0x10, 0x20 and 0x40. Bit 0x08 is not
            // read, so the keys run 5–10 without a gap. For example, byte 93 = 0x13 yields keys 5,
            // 6 and 8.
            if ((data[startAddress] & 0x01) > 0)
                items.Add(5, "냉각수펌프경보");
            if ((data[startAddress] & 0x02) > 0)
                items.Add(6, "브라인펌프경보");
            if ((data[startAddress] & 0x04) > 0)
                items.Add(7, "물흐름경보");
            if ((data[startAddress] & 0x10) > 0)
                items.Add(8, "스크류1호기 통신에러");
            if ((data[startAddress] & 0x20) > 0)
                items.Add(9, "스크류2호기 통신에러");
            if ((data[startAddress] & 0x40) > 0)
                items.Add(10, "스크류3호기 통신에러");

            startAddress = 96;
            // Bits 0x01 to 0x40 of byte 96 map to keys 11–17. The low and high temperature alarms
            // take their text from resources; the others are fixed strings.
            if ((data[startAddress] & 0x01) > 0)
                items.Add(11, "스크류1호기 경보");
            if ((data[startAddress] & 0x02) > 0)
                items.Add(12, "스크류2호기 경보");
            if ((data[startAddress] & 0x04) > 0)
                items.Add(13, "스크류3호기 경보");
            if ((data[startAddress] & 0x08) > 0)
                items.Add(14, Res2Str("alarm_low_temper"));
            if ((data[startAddress] & 0x10) > 0)
                items.Add(15, Res2Str("alarm_high_temper"));
            if ((data[startAddress] & 0x20) > 0)
                items.Add(16, "저습경보");
            if ((data[startAddress] & 0x40) > 0)
                items.Add(17, "고습경보");

            return items.Count();
        }

        #endregion

        #region Production 선택 X

        /// <summary>
        /// Only bit 0 of byte 92 decides the running state; the other bits of that byte are
        /// ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, Byte[] data)
        {
            if ((data[92] & 0x01) > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Any nonzero bit in bytes 93, 94 or 96 counts, including bits that CheckWarningData does
        /// not map (0x08 and 0x80 of byte 93, 0x20–0x80 of byte 94, 0x80 of byte 96). This can
        /// therefore return true while CheckWarningData finds no items.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, Byte[] data)
        {
            if (data[93] > 0 || data[94] > 0 || data[96] > 0)
                return true;
            return false;
        }

        #endregion

        #region Trend Data Logging 및 LogTable에 저장하기

        /// <summary>
        /// Folds the current sample into the running statistics of five channels in
        /// loggingDataForStatus[0..4]. Channel k is enabled by bit (1 &lt;&lt; k) of
        /// recent_data[57], and its value is recent_data[13 + k] × 0.1. Call it once per sample
        /// between calls to SummaryTrendData.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value;

            // 냉각수입구온도
            if ((controller.recent_data[57] & 0x01) > 0)
            {
                // Raw values are in tenths, so a raw 253 becomes 25.3.
                value = controller.recent_data[13] * 0.1;
                // A count of 0 starts a new window, and the first sample sets max, min and sum so
                // that no stale value is compared against. For example, samples 25.0, 26.0 and
                // 24.0 leave max 26.0, min 24.0, sum 75.0 and count 3.
                if (controller.loggingDataForStatus[0].count == 0)
                {
                    controller.loggingDataForStatus[0].max = value;
                    controller.loggingDataForStatus[0].min = value;
                    controller.loggingDataForStatus[0].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[0].max)
                        controller.loggingDataForStatus[0].max = value;
                    if (value < controller.loggingDataForStatus[0].min)
                        controller.loggingDataForStatus[0].min = value;
                    controller.loggingDataForStatus[0].sum += value;
                }
                // The count is raised only for samples with the enable bit set, so the average in
                // SummaryTrendData divides by valid samples only.
                controller.loggingDataForStatus[0].count++;
            }
            else
                controller.loggingDataForStatus[0].count = 0;

            // 냉각수출구온도
            if ((controller.recent_data[57] & 0x02) > 0)
            {
                // Same steps as channel 0. When the enable bit is clear, the else branch sets the
                // count to 0, so earlier samples in the window are dropped and the next enabled
                // sample starts afresh.
                value = controller.recent_data[14] * 0.1;
                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = value;
                    controller.loggingDataForStatus[1].min = value;
                    controller.loggingDataForStatus[1].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[1].max)
                        controller.loggingDataForStatus[1].max = value;
                    if (value < controller.loggingDataForStatus[1].min)
                        controller.loggingDataForStatus[1].min = value;
                    controller.loggingDataForStatus[1].sum += value;
                }
                controller.loggingDataForStatus[1].count++;
            }
            else
                controller.loggingDataForStatus[1].count = 0;

            // 브라인입구온도
            if ((controller.recent_data[57] & 0x04) > 0)
            {
                value = controller.recent_data[15] * 0.1;
                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = value;
                    controller.loggingDataForStatus[2].min = value;
                    controller.loggingDataForStatus[2].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[2].max)
                        controller.loggingDataForStatus[2].max = value;
                    if (value < controller.loggingDataForStatus[2].min)
                        controller.loggingDataForStatus[2].min = value;
                    controller.loggingDataForStatus[2].sum += value;
                }
                controller.loggingDataForStatus[2].count++;
            }
            else
                controller.loggingDataForStatus[2].count = 0;

            // 브라인출구온도
            if ((controller.recent_data[57] & 0x08) > 0)
            {
                value = controller.recent_data[16] * 0.1;
                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = value;
                    controller.loggingDataForStatus[3].min = value;
                    controller.loggingDataForStatus[3].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[3].max)
                        controller.loggingDataForStatus[3].max = value;
                    if (value < controller.loggingDataForStatus[3].min)
                        controller.loggingDataForStatus[3].min = value;
                    controller.loggingDataForStatus[3].sum += value;
                }
                controller.loggingDataForStatus[3].count++;
            }
            else
                controller.loggingDataForStatus[3].count = 0;

            // 브라인탱크온도
            if ((controller.recent_data[57] & 0x10) > 0)
            {
                // The brine tank channel uses bit 0x10. It is logged and reported but has no value
                // slot in GetControllerItem.
                value = controller.recent_data[17] * 0.1;
                if (controller.loggingDataForStatus[4].count == 0)
                {
                    controller.loggingDataForStatus[4].max = value;
                    controller.loggingDataForStatus[4].min = value;
                    controller.loggingDataForStatus[4].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[4].max)
                        controller.loggingDataForStatus[4].max = value;
                    if (value < controller.loggingDataForStatus[4].min)
                        controller.loggingDataForStatus[4].min = value;
                    controller.loggingDataForStatus[4].sum += value;
                }
                controller.loggingDataForStatus[4].count++;
            }
            else
                controller.loggingDataForStatus[4].count = 0;
        }

        /// <summary>
        /// Turns the five running windows into one trend record. A channel goes in only if its
        /// count is above zero, so a channel whose sensor flag was off until the end of the period
        /// is absent rather than reported as 0. The average is sum / count, rounded to one decimal;
        /// with the samples above, 75.0 / 3 = 25.0.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0.0;
            double min = 0.0;
            double avg = 0.0;
            TrendLogItems tliems = new TrendLogItems(controller);

            // 냉각수입구온도
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[0].sum / (controller.loggingDataForStatus[0].count);
                avg = Math.Round(avg, 1);
                // The arguments go in the order max, avg, min. Address 213 is the same key that
                // GetTrendDataItemAddress(0), ExcelExportTemplate and the report code look up.
                tliems.AddTrendItem(213, max, avg, min, 0.0, false);
            }

            // 냉각수출구온도
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / (controller.loggingDataForStatus[1].count);
                avg = Math.Round(avg, 1);
                tliems.AddTrendItem(214, max, avg, min, 0.0, false);
            }

            // 브라인입구온도
            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[2].sum / (controller.loggingDataForStatus[2].count);
                avg = Math.Round(avg, 1);
                tliems.AddTrendItem(215, max, avg, min, 0.0, false);
            }

            // 브라인출구온도
            if (controller.loggingDataForStatus[3].count > 0)
            {
                max = controller.loggingDataForStatus[3].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[3].sum / (controller.loggingDataForStatus[3].count);
                avg = Math.Round(avg, 1);
                tliems.AddTrendItem(216, max, avg, min, 0.0, false);
            }

            // 브라인탱크온도
            if (controller.loggingDataForStatus[4].count > 0)
            {
                max = controller.loggingDataForStatus[4].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[4].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[4].sum / (controller.loggingDataForStatus[4].count);
                avg = Math.Round(avg, 1);
                tliems.AddTrendItem(217, max, avg, min, 0.0, false);
            }

            // The buffer is cleared only after all five channels have been read, and the window
            // start time is reset, so the next TrendDataLogging call begins a new period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return tliems;
        }

        #endregion

        #region for Daily Report Start

        /// <summary>
        /// Draws one controller's five-column block at datum: the layout first, then the values.
        /// Datum moves on by 5 only after both calls succeed, so the next controller starts right
        /// after this block. Any exception makes the method return false with datum unchanged,
        /// though a partly drawn block may remain.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForScrewBitzerBrine3CyclesV110Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForScrewBitzerBrine3CyclesV110Daily(worksheet, datum, log);
                datum += 5;
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Excel Export Template Start

        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // One series for each logged channel, keyed 213–217 to match the addresses
            // SummaryTrendData writes.
            ExcelDraw.ExcelTrendGroup etg = new ExcelDraw.ExcelTrendGroup(controller.Name,
                    new ExcelDraw.ExcelTrenditems("냉각수입구온도", 213) { horizontalWidth = 15.00 },
                    new ExcelDraw.ExcelTrenditems("냉각수출구온도", 214) { horizontalWidth = 15.00 },
                    new ExcelDraw.ExcelTrenditems("브라인입구온도", 215) { horizontalWidth = 15.00 },
                    new ExcelDraw.ExcelTrenditems("브라인출구온도", 216) { horizontalWidth = 15.00 },
                    new ExcelDraw.ExcelTrenditems("브라인탱크온도", 217) { horizontalWidth = 15.00 }
                    );
            return etg;
        }
        #endregion

        #region DAILY & MONTHLY Related Funnctions.

        // Excel Base Layout for Daily.
        void ExcelBaseLayoutForScrewBitzerBrine3CyclesV110Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // EPPlus GetAddress takes the row first, so datum is a column index here: the block
            // fills columns datum to datum+4, and rows 4 onward hold the name, the labels and the
            // records. The variables named startRow and startColumn therefore hold a column and a
            // row respectively. A null worksheet draws nothing.
            if (ws == null)
                return;

            int startColumn = 0;
            int startRow = 0;
            int endColumn = 0;
            int endRow = 0;
            string address = string.Empty;
            startRow = datum + 4;
            // Row 4 across the block's five columns is merged to hold the controller name.
            address = ExcelCellBase.GetAddress(4, datum, 4, startRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10F, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // 냉각수입구온도
            startColumn = 5;
            startRow = datum;
            endColumn = startColumn + 1;
            // Rows 5–6 of column datum are merged for the first label. ws.Column(startRow) works
            // because startRow holds that column index, and it sets the column's width to 15.
            address = ExcelCellBase.GetAddress(startColumn, datum, endColumn, startRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10F, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "냉각수입구온도");
            ws.Column(startRow).Width = 15;

            // 냉각수출구온도
            startColumn = 5;
            // Moves to the next column; each later label takes rows 5–6 of its own column.
            startRow = startRow + 1;
            endColumn = startColumn + 1;
            address = ExcelCellBase.GetAddress(startColumn, startRow, endColumn, startRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10F, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "냉각수출구온도");
            ws.Column(startRow).Width = 15;

            // 브라인입구온도
            startColumn = 5;
            startRow = startRow + 1;
            endColumn = startColumn + 1;
            address = ExcelCellBase.GetAddress(startColumn, startRow, endColumn, startRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10F, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "브라인입구온도");
            ws.Column(startRow).Width = 15;

            // 브라인출구온도
            startColumn = 5;
            startRow = startRow + 1;
            endColumn = startColumn + 1;
            address = ExcelCellBase.GetAddress(startColumn, startRow, endColumn, startRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10F, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "브라인출구온도");
            ws.Column(startRow).Width = 15;

            // 브라인탱크온도
            startColumn = 5;
            startRow = startRow + 1;
            endColumn = startColumn + 1;
            address = ExcelCellBase.GetAddress(startColumn, startRow, endColumn, startRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10F, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "브라인탱크온도");
            ws.Column(startRow).Width = 15;

            // Draw outside border
            startRow = datum + 4;
            // Outer thin border from row 4 to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, across
            // columns datum to datum+4, given by its four corners.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, startRow),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, startRow),
                ExcelBorderStyle.Thin);

            // Area's border
            startRow = datum + 4;
            // Thin lines above and below row 5 across all five columns separate the name row from
            // the labels.
            address = ExcelCellBase.GetAddress(5, datum, 5, startRow);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Area's border
            startRow = datum;
            startRow = startRow + 4;
            // Thin line under row 6 separates the labels from the first record row, row 7.
            address = ExcelCellBase.GetAddress(6, datum, 6, startRow);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Item's border
            address = ExcelCellBase.GetAddress(5, datum + 1, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum + 1);
            // Left and right borders on column datum+1 from row 5 to the last record row. Together
            // with datum+3 below, these draw every inner boundary between the five columns.
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Item's border
            address = ExcelCellBase.GetAddress(5, datum + 3, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum + 3);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            startRow = datum + 4;
            // Dotted bottoms on rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT, which is every
            // record row except the last; the last row's bottom is the outer thin border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, startRow);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each channel's averages into its own column, datum + k for address 213 + k.
        /// Record i goes to row 7 + i, below the labels drawn by the layout method. Entries whose
        /// bSet is false leave the cell blank. An array shorter than
        /// DAILY_REPORT_TOTAL_RECORD_COUNT throws, and ExcelPrintData turns that into false. A null
        /// worksheet or log map writes nothing.
        /// </summary>
        void ExcelPrintDataForScrewBitzerBrine3CyclesV110Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            int startRow = 0;
            string address = string.Empty;
            startRow = datum;

            LogValue[] tmp;

            // 냉각수입구온도
            if (logValues.ContainsKey(213))
            {
                tmp = null;
                if (logValues.TryGetValue(213, out tmp))
                {
                    if (tmp != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            // Only entries flagged bSet are written, so periods without data stay
                            // empty rather than showing 0.
                            if (tmp[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, startRow);
                                SetExcelText(ws, address, 8F, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tmp[i].avg);
                            }
                        }
                    }
                }
            }

            // 냉각수출구온도
            startRow++;
            if (logValues.ContainsKey(214))
            {
                tmp = null;
                if (logValues.TryGetValue(214, out tmp))
                {
                    if (tmp != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (tmp[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, startRow);
                                SetExcelText(ws, address, 8F, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tmp[i].avg);
                            }
                        }
                    }
                }
            }

            // 브라인입구온도
            startRow++;
            if (logValues.ContainsKey(215))
            {
                tmp = null;
                if (logValues.TryGetValue(215, out tmp))
                {
                    if (tmp != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (tmp[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, startRow);
                                SetExcelText(ws, address, 8F, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tmp[i].avg);
                            }
                        }
                    }
                }
            }

            // 브라인출구온도
            startRow++;
            if (logValues.ContainsKey(216))
            {
                tmp = null;
                if (logValues.TryGetValue(216, out tmp))
                {
                    if (tmp != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (tmp[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, startRow);
                                SetExcelText(ws, address, 8F, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tmp[i].avg);
                            }
                        }
                    }
                }
            }

            // 브라인탱크온도
            startRow++;
            if (logValues.ContainsKey(217))
            {
                tmp = null;
                if (logValues.TryGetValue(217, out tmp))
                {
                    if (tmp != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (tmp[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, startRow);
                                SetExcelText(ws, address, 8F, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tmp[i].avg);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region 트렌드 로깅을 위한 처리 코드

        /// <summary>
        /// Lists the five channel names in the same order that GetTrendDataItemAddress maps to
        /// 213–217. It returns -1 for a null list and otherwise the count, 5.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add("냉각수입구온도");
            items.Add("냉각수출구온도");
            items.Add("브라인입구온도");
            items.Add("브라인출구온도");
            items.Add("브라인탱크온도");

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index outside 0–4.
            ushort addr = 0xFFFF;
            if (index == 0) //냉각수입구온도
                addr = 213;
            else if (index == 1) // 냉각수출구온도
                addr = 214;
            else if (index == 2) // 브라인입구온도
                addr = 215;
            else if (index == 3) // 브라인출구온도
                addr = 216;
            else if (index == 4) // 브라인탱크온도
                addr = 217;


            return addr;
        }

        #endregion

        #region Monitoring Polling Protocol

        public int GetPollingDataCount()
        {
            // Matches the two request indexes, 0 and 1, that GetPollingData builds.
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte request: id, the value 3, a start address and a count as big-endian
        /// 16-bit values, then a CRC16 over the first six bytes, high byte first. BitConverter
        /// gives little-endian bytes on the usual hosts, so spa[1] is the high byte. For example,
        /// start 200 = 0x00C8 becomes data[2] = 0x00 and data[3] = 0xC8, and count 70 becomes 0x00,
        /// 0x46. Any index other than 0 or 1 returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort sa;
            byte[] spa = null;
            if (index == 0)
            {
                byte[] data = new byte[8];

                data[0] = id;
                data[1] = 3;
                sa = 200;
                spa = BitConverter.GetBytes(sa);
                data[2] = spa[1];
                data[3] = spa[0];
                sa = 70;
                spa = BitConverter.GetBytes(sa);
                data[4] = spa[1];
                data[5] = spa[0];
                sa = Util.CRC.GetCRC16(data, 6);
                spa = BitConverter.GetBytes(sa);
                data[6] = spa[1];
                data[7] = spa[0];
                return data;
            }
            else if (index == 1)
            {
                byte[] data = new byte[8];

                data[0] = id;
                data[1] = 3;
                // The second range starts where the first ends (200 + 70 = 270) and asks for 60
                // more.
                sa = 270;
                spa = BitConverter.GetBytes(sa);
                data[2] = spa[1];
                data[3] = spa[0];
                sa = 60;
                spa = BitConverter.GetBytes(sa);
                data[4] = spa[1];
                data[5] = spa[0];
                sa = Util.CRC.GetCRC16(data, 6);
                spa = BitConverter.GetBytes(sa);
                data[6] = spa[1];
                data[7] = spa[0];
                return data;
            }
            return null;
        }

        /// <summary>
        /// Joins the two replies into the controller buffer. The first is accepted only when the
        /// buffer is empty and its length is 145 (3 + 70×2 + 2), and it is stored without its last
        /// two bytes, 143 bytes. The second must be 125 long (3 + 60×2 + 2) and is stored from
        /// offset 3, which drops its first three bytes. Only that second step returns true. Any
        /// other length clears the buffer, so a reply that arrives out of order restarts the
        /// sequence.
        /// </summary>
        public bool CheckRecvData(Controller controller, Byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                if (length == 145) // 1
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 125) //2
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

        public int GetPrintPageWidth()
        {
            // Five columns of 50 each.
            return 250;
        }

        /// <summary>
        /// Prints the controller name, a label row and a "measure" row, then one column of logged
        /// values per channel. Each column is 50 wide and placed at leftOffset + 50k for address
        /// 213 + k, matching the headers drawn above.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, System.Collections.Generic.Dictionary<ushort, LogValue[]> logValues,
            int leftOffset, int PageNo)
        {
            int top = 70;
            int width = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, width, 30, mSFAlignmentCenter);
            top += 30;
            DrawTextWithRect("냉각수입구", g, mNormalFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("냉각수출구", g, mNormalFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("브라인입구", g, mNormalFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("브라인출구", g, mNormalFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("브라인탱크", g, mNormalFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            top += 20;
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            top += 20;
            int backupoffset = top;
            // leftOffset is advanced after each call so that every address lands under its own
            // header; top stays fixed so all columns start on the same row.
            PrintLogDataItem(g, 213, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 214, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 215, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 216, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 217, logValues, leftOffset, top, false, PageNo);
        }

        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI is called before returning, so the caller receives a view that is ready
            // to show.
            DetailView.BaseDetailView view = new DetailView.DV_SCCoolerBitzerBrine3cyclesV110(controller, controller.Name);
            view.InitializeUI();
            return view;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Creates four value slots for the first four channels, with "-0℃" shown until
            // UpdateUIForControllerItem fills them. The brine tank channel has no slot.
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                "냉각수입구", "-0℃",
                "냉각수출구", "-0℃",
                "브라인입구", "-0℃",
                "브라인출구", "-0℃",
                4, false, false, false);

            return item;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Resets the item's display when the controller did not reply.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// For each of bits 0x01 to 0x08 of packet[118], shows or hides one value slot. The value
        /// comes from a big-endian signed 16-bit pair starting at byte 29, in steps of two bytes,
        /// scaled by 0.1. For example, packet[29] = 0xFF and packet[30] = 0xCE give -50, shown as
        /// "-5.0℃". A cleared bit only hides the slot and leaves its last text in place.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, Byte[] packet)
        {
            byte[] tmp = new byte[2];
            short tmpData;

            if ((packet[118] & 0x01) > 0)
            {
                item.IsShowValue1 = true;
                // The bytes are swapped into tmp so that BitConverter.ToInt16 on a little-endian
                // host reads the big-endian pair correctly, sign included.
                tmp[0] = packet[30];
                tmp[1] = packet[29];
                tmpData = BitConverter.ToInt16(tmp, 0);
                item.Value1Current = string.Format("{0:F1}℃", tmpData * 0.1);
            }
            else
                item.IsShowValue1 = false;

            if ((packet[118] & 0x02) > 0)
            {
                item.IsShowValue2 = true;
                tmp[0] = packet[32];
                tmp[1] = packet[31];
                tmpData = BitConverter.ToInt16(tmp, 0);
                item.Value2Current = string.Format("{0:F1}℃", tmpData * 0.1);
            }
            else
                item.IsShowValue2 = false;

            if ((packet[118] & 0x04) > 0)
            {
                item.IsShowValue3 = true;
                tmp[0] = packet[34];
                tmp[1] = packet[33];
                tmpData = BitConverter.ToInt16(tmp, 0);
                item.Value3Current = string.Format("{0:F1}℃", tmpData * 0.1);
            }
            else
                item.IsShowValue3 = false;

            if ((packet[118] & 0x08) > 0)
            {
                item.IsShowValue4 = true;
                tmp[0] = packet[36];
                tmp[1] = packet[35];
                tmpData = BitConverter.ToInt16(tmp, 0);
                item.Value4Current = string.Format("{0:F1}℃", tmpData * 0.1);
            }
            else
                item.IsShowValue4 = false;

            // Copies the run and warning states already stored on the controller. Connected is set
            // to true because this method runs only when a packet has been received.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, Byte[] packet)
        {
            // Floor plan drawing is handed to another processor's shared instance, together with
            // the same packet.
            FPPProcess.FPP_SCDDC470BRINE3CYCLEV110001.Instance.UpdateFPP(panel, controller, packet);
        }
        #region Remote Control Processing

        public void RunControl(Controller controller, bool bRun)
        {
            // Remote run or stop is sent through the protocol manager as a bit change at address
            // 244, with bRun choosing the state and "Run"/"Stop" passed along for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        #endregion

        #region Set Clock Processing

        public void SetClock(Controller controller)
        {


        }
        #endregion

    }
}
