/*
 * Maps one controller type's raw register data to text, alarms, trend statistics, Excel and
 * printed reports, list-view values and ICT export records, and is shared through a single lazily
 * created instance. GetControllingString turns a written address and value into a change
 * description. The alarm and state checks read fixed bytes of a polled data block.
 * TrendDataLogging gathers temperature samples in controller.loggingDataForStatus[0] until
 * SummaryTrendData folds them into one trend item and clears the buffer. The trend list, Excel
 * export, Excel layout and printout all file the temperature series under the key 255, so these
 * must change together.
 */
using System;
using Util;
using Common;
using XControls;
using XLanguage;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Linq;
using System.Drawing;
using XProtocol.FPPProcess;
using XProtocol.FPContainer;
using XProtocol.DetailView;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Holds no per-controller state of its own; every reading and accumulation goes through the
    /// Controller passed in.
    /// </summary>
    public class PT_UC2CycleSepV30 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Instance 생성 코드
        //Singletone Base Instance 구현 
        private static volatile PT_UC2CycleSepV30 _instance = null;
        //싱글턴 멀티 스래드 환경에서 사용시 안전
        private static object syncRoot = new object();

        //Singletone Instance 생성 static Method
        public static PT_UC2CycleSepV30 Instance()
        {
            // Double-checked locking: the unlocked test skips the lock once the instance exists,
            // and volatile keeps other threads from seeing a half-built object.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Checked again under the lock because a second thread may have created the
                    // instance while this one waited.
                    if (_instance == null)
                        _instance = new PT_UC2CycleSepV30();
                }
            }

            return _instance;
        }
        #endregion
        #region 읽기/쓰기 요청할 패킷 생성
        /// <summary>
        /// Builds a one-line change description from the address written and the new value, picking
        /// the wording by address group; any address not listed, and the listed placeholder
        /// addresses near the end, return an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            String strDescription = String.Empty;

            switch (address)
            {
                // These addresses always print the raw value with its unit, e.g. item "Setpoint",
                // value -20, unit "℃" gives "Setpoint <changed text> : -20℃".
                case 200: 
                case 201: 
                case 227: 
                case 228: 
                case 230: 
                case 231: 
                case 234: 
                case 235: 
                case 236: 
                    strDescription = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit); 
                    break;
                case 202: 
                case 203: 
                case 204: 
                case 208: 
                case 209: 
                case 216: 
                case 217: 
                case 218: 
                case 219: 
                case 220: 
                case 221: 
                case 222: 
                case 223: 
                case 232: 
                case 233: 
                case 239: 
                    // In this group a value of exactly 0 means the function is off and prints the
                    // "unused" text instead of the number, e.g. address 202 with 0 gives "<item>
                    // <changed text> : <unused text>".
                    if (value == 0) 
                        strDescription = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused")); 
                    else 
                        strDescription = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit); 
                    break;
                case 205: 
                    // Address 205 is a two-state switch: 0 selects the "manual" text and any other
                    // value selects "auto".
                    strDescription = String.Format("{0} 변경 : {1}", itemName, (value == 0 ? Res2Str("manual") : Res2Str("auto"))); 
                    break;
                case 210: 
                    // Address 210 adds a third case: -1 prints a fixed LP label, 0 prints
                    // "unused", and anything else prints the number with its unit.
                    if (value == -1) 
                        strDescription = String.Format("{0} 변경 : LP", itemName); 
                    else if (value == 0) 
                        strDescription = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused")); 
                    else 
                        strDescription = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit); 
                    break;
                case 211: 
                case 212: 
                    // 211 and 212 share one stop/run switch where only 0 means stop.
                    strDescription = String.Format("{0} 변경 : {1}", itemName, (value == 0 ? Res2Str("stop") : Res2Str("run"))); 
                    break;
                case 213: 
                    // 213 chooses between two fixed Korean labels, the first only for 0.
                    strDescription = String.Format("{0} 변경 : {1}", itemName, (value == 0 ? "편차" : "듀얼")); 
                    break;
                case 214:
                    // For protocol key UCDDC2012SV312001 address 214 has three modes (0, 1, 2) and
                    // any other value leaves the description empty; other keys treat 0 as one mode
                    // and every non-zero value as sequential switching.
                    if (controller.ProtocolKey == "UCDDC2012SV312001")
                    {
                        if (value == 0)
                            strDescription = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                        else if (value == 1)
                        {
                            strDescription = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                        }
                        else if (value == 2)
                        {
                            strDescription = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("simultaneous_start"));
                        }
                    }
                    else
                    {
                        strDescription = String.Format("{0} 변경 : {1}", itemName, (value == 0 ? "적산교번" : Res2Str("sequencial_switching")));
                    }
                    break;
                // Address 224 maps codes 0 to 3 to four modes, with 0 being "unused"; any other
                // code prints "unknown".
                case 224:
                    if (value == 0)
                        strDescription = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strDescription = String.Format("{0} 변경 : 히터", itemName);
                    else if (value == 2)
                        strDescription = String.Format("{0} 변경 : 자연", itemName);
                    else if (value == 3)
                        strDescription = String.Format("{0} 변경 : 핫가스", itemName);
                    else
                        strDescription = String.Format("{0} 변경 : unknown", itemName);
                    break;
                case 225: 
                    // For code 0 of address 225 the label depends on the protocol key, so the same
                    // register reads differently on UCDDC2012SV312001 controllers.
                    if (value == 0)
                    {
                        if (controller.ProtocolKey == "UCDDC2012SV312001")
                            strDescription = String.Format("{0} 변경 : 시간", itemName);
                        else
                            strDescription = String.Format("{0} 변경 : 주기", itemName); 
                    }
                    else if (value == 1)
                        strDescription = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2)
                        strDescription = String.Format("{0} 변경 : 주기온도", itemName);
                    else if (value == 3)
                        strDescription = String.Format("{0} 변경 : 콤프적산", itemName);
                    else if (value == 4)
                        strDescription = String.Format("{0} 변경 : 입력", itemName);
                    else
                        strDescription = String.Format("{0} 변경 : unknown", itemName); 
                    break;
                case 226: 
                    // Address 226 accepts codes 0 to 2; any other code gives the "unknown" text.
                    if (value == 0)
                        strDescription = String.Format("{0} 변경 : 시간", itemName);
                    else if (value == 1)
                        strDescription = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper")); 
                    else if (value == 2)
                        strDescription = String.Format("{0} 변경 : 시간온도", itemName);
                    else
                        strDescription = String.Format("{0} 변경 : unknown", itemName);
                    break;
                case 229: 
                    // 229 prints a fixed Korean label for 0 and the "used" text for anything else.
                    strDescription = String.Format("{0} 변경 : {1}", itemName, (value == 0 ? "사용안함" : Res2Str("used"))); 
                    break;
                case 237: 
                case 238: 
                    // For the low and high alarm limits, -51 marks the alarm as unused;
                    // UpdateUIForControllerItem uses the same -51 test to hide these values.
                    if (value == -51) 
                        strDescription = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused")); 
                    else 
                        strDescription = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit); 
                    break;
                case 262: 
                    // Address 262 is another two-state switch whose label for 0 is a fixed Korean
                    // string and for any other value a second one.
                    strDescription = String.Format("{0} 변경 : {1}", itemName, (value == 0 ? "전체정지" : "개벌졍지")); 
                    break;
                case 263: 
                    // Code 0, 1 or 2 for address 263 prints 32, 64 or 128 counts; anything else
                    // prints "unknown".
                    if (value == 0)
                        strDescription = String.Format("{0} 변경 : 32회", itemName);
                    else if (value == 1)
                        strDescription = String.Format("{0} 변경 : 64회", itemName);
                    else if (value == 2)
                        strDescription = String.Format("{0} 변경 : 128회", itemName);
                    else
                        strDescription = String.Format("{0} 변경 : unknown", itemName);
                    break;
                case 285: 
                case 286:
                    // Addresses 285 and 286 only get a description on UCDDC2012SV312001
                    // controllers and only for codes 0 to 2 (cooling, heating, temperature);
                    // otherwise the result stays empty.
                    if (controller.ProtocolKey == "UCDDC2012SV312001")
                    {
                        if (value == 0)
                            strDescription = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                        else if (value == 1)
                            strDescription = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                        else if (value == 2)
                            strDescription = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    }
                    break;
                case 287:
                case 288:
                case 289:
                case 290:
                    // 287 to 290 likewise produce text only for that protocol key, as a plain
                    // value with unit.
                    if (controller.ProtocolKey == "UCDDC2012SV312001")
                    {
                        strDescription = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);  
                    }
                    break;
                #region future functions
                // These addresses are accepted but produce no description; 244, which RunControl
                // writes, is among them.
                case 206: break;
                case 207: break;
                case 215: break;
                case 240: break;
                case 241: break;
                case 242: break;
                case 243: break;
                case 244: break;
                case 245: break;
                case 246: break;
                case 247: break;
                case 248: break;
                case 249: break;
                case 250: break;
                case 251: break;
                case 252: break;
                case 253: break;
                case 254: break;
                case 255: break;
                case 256: break;
                case 257: break;
                case 258: break;
                case 259: break;
                case 260: break;
                case 261: break;
                #endregion
            }
            // Callers always get a non-null string, empty when no branch matched.
            return strDescription;
        }
        #endregion

        #region 알람 관련 함수
        // 알람 리스트 DictionaryInteger, 문자열 (아이디로 이 알람을 표시합니다.) 
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<Int32, string> items)
        {
            // A null list is reported as -1 rather than 0 so callers can tell it apart from "no
            // alarms".
            if (items == null)
                return -1; 

            // The caller's dictionary is cleared and refilled, so ids from an earlier check never
            // linger.
            items.Clear();       
       
            //알람 78
            UInt16 offset = 94;
            // Byte 94 is decoded first and gives ids 0 to 7, one per bit from 0x01 up to 0x80;
            // e.g. a value of 0x06 adds ids 1 and 2.
            if ((data[offset] & 0x01) > 0)
                items.Add(0, Res2Str("air_blow_alarm"));//air blow 경보

            if ((data[offset] & 0x02) > 0)
                items.Add(1, "콤프1경보");

            if ((data[offset] & 0x04) > 0)
                items.Add(2, "콤프2경보");

            if ((data[offset] & 0x08) > 0)
                items.Add(3, "LP1경보");

            if ((data[offset] & 0x10) > 0)
                items.Add(4, "LP2경보");

            if ((data[offset] & 0x20) > 0)
                items.Add(5, Res2Str("alarm_rp"));

            if ((data[offset] & 0x40) > 0)
                items.Add(6, Res2Str("defrost_alarm"));

            if ((data[offset] & 0x80) > 0)
                items.Add(7, Res2Str("indoor_temp_sensor_alarm"));//상온 센서 단선또는 단락

            //알람 79
            offset = 93;
            // Byte 93 continues the numbering with ids 8 to 12 for its low five bits; bits 0x20 to
            // 0x80 add no entry, although CheckControllerIsWarning still counts any non-zero byte
            // here as a warning.
            if ((data[offset] & 0x01) > 0)
                items.Add(8, Res2Str("defrost_temper_sensor_alarm"));//증발온도 센서 단선또는 단락

            if ((data[offset] & 0x02) > 0)
                items.Add(9, Res2Str("alarm_high_temper"));

            if ((data[offset] & 0x04) > 0)
                items.Add(10, Res2Str("alarm_low_temper"));

            if ((data[offset] & 0x08) > 0)
                items.Add(11, "LP1불안정경보");

            if ((data[offset] & 0x10) > 0)
                items.Add(12, "LP2불안정경보");

            // Returns how many alarm bits were set, 0 when none.
            return items.Count();
        }
        #endregion

        #region 제어기 상태 확인 기능
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Bit 0x01 of byte 92 is the running flag; bit 0x02 of the same byte is read as the
            // defrost flag in UpdateUIForControllerItem.
            if ((data[92] & 0x01) > 0)//기계 가동상태
                return true;
            return false;
        }
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any set bit in either alarm byte counts, including bits that CheckWarningData does
            // not map to an id.
            if (data[93] > 0 || data[94] > 0)
                return true;
            return false;
        }
        #endregion

        #region 트랜드 로깅 및 저장 
        /// <summary>
        /// Called once per sample to keep running max, min, sum and count of the indoor temperature
        /// in slot 0 of loggingDataForStatus, which is stored in tenths and scaled here, so 235
        /// becomes 23.5.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            //상온 Max min 평균 
            double indoorValue = (double)controller.recent_data[55] * 0.1;
            //데이터의 최대/최소값 설정
            if (controller.loggingDataForStatus[0].count == 0)
            {
                // The first sample after a clear seeds max, min and sum, so stale values from a
                // previous period never win a comparison.
                controller.loggingDataForStatus[0].max = indoorValue;
                controller.loggingDataForStatus[0].min = indoorValue;
                controller.loggingDataForStatus[0].sum = indoorValue;
            }
            else
            {
                // Later samples only widen the range and add to the sum; the average is worked out
                // in SummaryTrendData from sum and count.
                if(indoorValue > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = indoorValue;
                if (indoorValue < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = indoorValue;
                controller.loggingDataForStatus[0].sum += indoorValue;
            }
            controller.loggingDataForStatus[0].count++;
        }
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // Stays at zero and no trend item is added when nothing was logged since the last
            // summary.
            double max = 0;
            double min = 0;
            double avg = 0;
            TrendLogItems summary = new TrendLogItems(controller);
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = (double)controller.loggingDataForStatus[0].max;
                max = System.Math.Round(max, 1);
                min = (double)controller.loggingDataForStatus[0].min;
                min = System.Math.Round(min, 1);
                // Worked example: samples 25.0, 23.6 and 24.0 leave sum 72.6 and count 3, giving
                // an average of 24.2; max 25.0 and min 23.6 are rounded to one decimal the same
                // way.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = System.Math.Round(avg, 1);
                // Stored under key 255, the same key GetTrendDataItemAddress, ExcelExportTemplate
                // and the report printers use; the set point comes from recent_data[0] in tenths.
                summary.AddTrendItem(255, max, avg, min, controller.recent_data[0] * 0.1, true);//상온의 표시류는 Setting값으로 입력
            }
            // Clearing here, even when count was 0, starts the next period fresh; the start time
            // is reset right after so the next summary covers only new samples.
            controller.ClearLoggingBuffer();//요약된 Status로 등록한 다음 처음 로그를 다시 쌓도록 현재까지 로그된 로그값을 모조리 removed
            controller.first_data_logging_time = System.DateTime.Now;
            return summary;
        }
        #endregion

        #region 엑셀 로깅 및 출력 
        /// <summary>
        /// Draws the layout and then the values for one controller in the column pair starting at
        /// datum, then moves datum two columns on so the next controller prints beside it.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForUC2CycleSepV30Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUC2CycleSepV30Daily(worksheet, datum, log);
                // Only reached when both steps succeed; on any exception datum is left unchanged
                // and false is returned.
                datum += 2;
            }
            catch
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Describes one temperature group with a setting series and a measured series, both read
        /// from key 255; the true flag marks the setting series.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelDraw.ExcelTrendGroup group = new ExcelDraw.ExcelTrendGroup(controller.Name, new ExcelDraw.ExcelTrenditems[] {
                                                                                            new ExcelDraw.ExcelTrenditems(Res2Str("temper"), new ExcelDraw.ExcelTrenditem[]{
                                                                                                                          new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 255, true),
                                                                                                                          new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 255, false)
                                                                                                                     })
                                                        });
            return group;
        }
        //Layout
        private void ExcelBaseLayoutForUC2CycleSepV30Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // EPPlus GetAddress takes the row first, so here the fixed numbers 4 to 6 are rows and
            // datum is the column; the variable named row holds a column index throughout.
            if (ws == null)
                return;

            int row = 0;
            string cellAddress = String.Empty;

            //Name
            row = datum + 1;
            // Row 4 across columns datum and datum+1 is merged to carry the controller name.
            cellAddress = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, (float)10.0, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            //Title - Temper.
            row = datum;
            row++;
            // Row 5 across the same two columns is merged for the temperature heading.
            cellAddress = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, (float)10.0, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            //Title - Setting / Measure
            row = datum;
            // Row 6 holds the sub-headings: setting in column datum and measured in column
            // datum+1.
            cellAddress = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, cellAddress, (float)10.0, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // Both report columns are set to the same narrow width.
            ws.Column(row).Width = 6.63;
            cellAddress = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, cellAddress, (float)10.0, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            //Around cell border
            row = datum + 1;
            // Outlines the block from row 4 down to the last data row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across both columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum)
                                  , ExcelCellBase.GetAddress(4, row)
                                  , ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum)
                                  , ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            //center vertical line
            row = datum + 1;
            // Thin top and bottom lines set the temperature heading in row 5 apart from the name
            // and sub-heading rows.
            cellAddress = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[cellAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //center horizontal line
            row = datum;
            row++;
            cellAddress = ExcelCellBase.GetAddress(6, datum, 6, row);
            // A thin line under row 6 divides the headings from the data rows.
            ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // right vertical line
            cellAddress = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            // The dotted right edge on the setting column, from row 6 to the last data row, splits
            // setting from measured values.
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            //Data cell border
            char colInfo = Convert.ToChar(datum + 1);
            // Stops one short of the record count because the last data row's bottom edge is
            // already drawn by the outer border.
            for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; index++)
            {
                // The char is converted straight back to the number datum+1, so each range spans
                // both report columns of one data row.
                cellAddress = ExcelCellBase.GetAddress(7 + index, datum, 7 + index, colInfo);
                ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        //Print data
        private void ExcelPrintDataForUC2CycleSepV30Daily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            // A missing sheet or log leaves the layout without values and raises no error.
            if (ws == null)
                return;
            if (logValues == null)
                return;

            int row;
            string cellAddress = string.Empty;

            //Temperature - Setting/Measure
            row = datum;
            row++;
            if (logValues.ContainsKey(255))
            {
                LogValue[] values = null;

                if (logValues.TryGetValue(255, out values))
                {
                    if (values != null)
                    {
                        // values must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries; a
                        // shorter array throws, and ExcelPrintData then reports false.
                        for (int k = 0; k < DAILY_REPORT_TOTAL_RECORD_COUNT; k++)
                        {
                            // Only records marked bSet are written, so empty time slots stay blank
                            // rather than showing zero.
                            if (values[k].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(7 + k, datum);
                                // Data row 7 + k gets the guide value in the setting column and
                                // the average in the measured column.
                                SetExcelText(ws, cellAddress, (float)8.0, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[k].guide);
                                cellAddress = ExcelCellBase.GetAddress(7 + k, row);
                                SetExcelText(ws, cellAddress, (float)8.0, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[k].avg);
                            }
                        }
                    }
                }//Temperature - Setting/Measure
            }
        }
        #endregion
        #region 상세정보 Trend 그래프 변수 및 함수 처리 
        /// <summary>
        /// Offers a single trend item whose position 0 must match GetTrendDataItemAddress; returns
        /// -1 for a null list.
        /// </summary>
        public Int32 GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;
            items.Clear();
            items.Add(Res2Str("temper"));

            return items.Count();

        }
        public UInt16 GetTrendDataItemAddress(int index)
        {
            
            // 0xffff is returned for any index other than 0, so callers can tell an unsupported
            // index apart.
            UInt16 address = 0xffff;
            if (index == 0)
                address = 255;//상온 세팅 /측정값

            return address;
        }
        #endregion
        #region 오토 라우팅 pc운영중 라우팅 원격반응코드
        /// <summary>
        /// Returns -1, and GetPollingData returns null, so no polling packets are built here.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        /// <summary>
        /// Always false, so no received packet is accepted through this method.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        public int GetPrintPageWidth()
        {
            // 100 matches the two 50-unit columns drawn in PrintLogData.
            return 100;
        }
        #endregion
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Stacks from the top: name box at 70 (height 30), temperature heading at 100,
            // sub-headings at 120, data from 140.
            int height = 70;
            int width = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, height, width, 30, mSFAlignmentCenter);

            //온도
            height += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, height, 100, 20, mSFAlignmentCenter);

            //Title
            height += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, height, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, height, 50, 20, mSFAlignmentCenter);

            height += 20;
            // Prints the key 255 series under the two headings; the true flag goes along as it
            // does for the Excel trend item.
            PrintLogDataItem(g, 255, logValues, leftOffset, height, true, PageNo);
        }

        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view;
            view = new DV_UC2CycleSepV30(controller,controller.Name);
            // The view is initialized before it is handed back, so callers get it ready to show.
            view.InitializeUI();
            return view;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // The four label/value pairs are temperature with set point, deviation, high alarm and
            // low alarm; the values start as "-0℃" placeholders until UpdateUIForControllerItem
            // fills them.
            ControllerItem item = new ControllerItem(controller.ConverterID
                                                  , controller.ID
                                                  , controller.Name
                                                  , Res2Str("temper") + " / " + Res2Str("setting") //이름
                                                  , "-" + "0℃" + " / " + "-" + "0℃" //현재값
                                                  , Res2Str("deviation") //이름 - 편차
                                                  , "-" + "0℃" //현재값
                                                  , Res2Str("high_temper") //이름 - 고온
                                                  , "-" + "0℃" //현재값
                                                  , Res2Str("low_temper") //이름 - 저온
                                                  , "-" + "0℃" //현재값
                                                  , 4
                                                  , false
                                                  , false
                                                  , false
                                                  , false);
                                                   
            return item;
        }
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Resetting goes through the item itself; this type adds nothing for a missing reply.
            item.InitDataForNoReply();
        }
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Each 16-bit value arrives high byte first, so the bytes are swapped into temp before
            // BitConverter, which on a little-endian machine reads temp[0] as the low byte.
            byte[] temp = new byte[2];
            Int16 val;
            string strValue = string.Empty;

            //실내온도[0.1℃]
            temp[0] = packet[114];
            // Example: packet[113] = 0xFF and packet[114] = 0x38 give -200, shown as "-20.0℃ / ";
            // the set point is appended next so Value1 reads "measured / set".
            temp[1] = packet[113];
            val = BitConverter.ToInt16(temp, 0);
            item.Value1Current = string.Format("{0:F1}℃" + " / ", (double)val * (double)0.1);

            //상온 설정온도값
            temp[0] = packet[4];
            temp[1] = packet[3];
            val = BitConverter.ToInt16(temp, 0);
            item.Value1Current += string.Format("{0:F1}℃", (double)val * (double)0.1);

            // Bytes 5 and 6 fill the second value, which GetControllerItem labels as the
            // deviation.
            temp[0] = packet[6];
            temp[1] = packet[5];
            val = BitConverter.ToInt16(temp, 0);
            item.Value2Current = string.Format("{0:F1}℃", (double)val * (double)0.1);

            //고온 경보 설정값 Address 238
            val = CalAddress.mGetConverterAddrToInt16(packet, 238);
            // -51 marks the high alarm as off: the value is replaced by the "unused" text and
            // hidden, the same rule GetControllingString applies to address 238.
            if (val == -51)
            {
                strValue = Res2Str("unused");
                item.IsShowValue3 = false;
            }
            else
            {
                strValue = String.Format("{0}℃", val);
                item.IsShowValue3 = true;
            }
            item.Value3Current = strValue;

            //저온 경보 설정값 Address 237
            val = CalAddress.mGetConverterAddrToInt16(packet, 237);
            // Same -51 rule for the low alarm at address 237.
            if (val == -51)
            {
                strValue = Res2Str("unused");
                item.IsShowValue4 = false;
            }
            else
            {
                strValue = String.Format("{0}℃", val);
                item.IsShowValue4 = true;
            }
            item.Value4Current = strValue;

            //제상상태
            item.IsDefrosting = (packet[92] & 0x02) > 0;

            //기계 가동상태
            item.IsRunning = controller.IsRunning;

            //Alarm발생 상태
            item.IsWarning = controller.IsWarning;

            //Online 상태
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // All floor-plan drawing is passed to the shared BaseFPPProcess instance.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #region I/O 관련 
        public void RunControl(Controller controller, bool bRun)
        {
            // Hands XProtocolManager the "run_handling" label, address 244, 1, the run flag and
            // the Run/Stop texts; GetControllingString returns no text for 244.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Nothing is sent for this controller type.
        /// </summary>
        public void SetClock(Controller controller)
        {
        }
        #endregion
        /// <summary>
        /// Appends up to two records: an ES01 reading record only while connected, then an EC08
        /// state record in every case.
        /// </summary>
        public override void ExportICTData(Common.Controller controller, List<ICTData> list)
        {
            ICTData obj;

            if (controller.IsConnected)
            {
                obj = new ICTData();
                obj.EQPCode = ICTData.EQPCODE.ES01;
                obj.EQPName = controller.Name;
                // The equipment number joins converter id and controller id, e.g. converter 2 and
                // id 7 give "2-7".
                obj.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);

                //상온
                obj.Val1 = string.Format("{0:F1}", (double)controller.recent_data[55] * (double)0.1);

                obj.Val2 = string.Format("{0:F1}", (double)controller.recent_data[0] * (double)0.1);

                //Unit 시간/
                obj.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                //매장구분코드
                if (controller.additional_List.ContainsKey("stall_type"))
                    obj.StallTypeCode = (string)controller.additional_List["stall_type"];

                list.Add(obj);
            }

            //상태
            obj = new ICTData();
            obj.EQPCode = ICTData.EQPCODE.EC08;
            obj.EQPName = controller.Name;
            obj.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
            // "1" only when the controller is both connected and running; a disconnected
            // controller always reports "0".
            obj.Val1 = (controller.IsConnected && controller.IsRunning) ? "1" : "0";
            //Unit 시간/
            obj.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            //매장구분코드
            if (controller.additional_List.ContainsKey("stall_type"))
                obj.StallTypeCode = (string)controller.additional_List["stall_type"];

            list.Add(obj);
        }

        #region 첨부데이터처리
        /// <summary>
        /// Ensures the stall_type key exists with an empty value so later lookups find it.
        /// </summary>
        public override void InitAdditionalData(Controller controller)
        {
            //매장구분코드
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            // Only "stall_type" keeps the given data; any other key is stored with null, and a
            // missing key is added rather than rejected.
            object newdata = null;
            switch (key)
            {
                //매장구분코드
                case "stall_type":
                    newdata = data;
                    break;
            }
            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = newdata;
            else
                controller.additional_List.Add(key, newdata);
        }

        public override string GetAdditionalData(Controller controller, string key)
        {
            // Unknown keys and absent keys both yield an empty string.
            if (controller.additional_List.ContainsKey(key))
            {
                object data = controller.additional_List[key];
                switch (key)
                {
                    //매장구분코드
                    case "stall_type":
                        // A stored null comes back as null, not empty, and a non-string value
                        // throws on this cast.
                        return (string)data;
                }
            }
            return string.Empty;
        }
        #endregion
    }
}
