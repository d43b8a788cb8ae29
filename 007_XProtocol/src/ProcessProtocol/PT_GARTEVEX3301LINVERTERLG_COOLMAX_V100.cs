/*
 * Adapts one refrigeration controller type to the shared monitoring framework. It reads raw status
 * packets for the run flag, the alarm bits, and big-endian temperatures, and turns setting changes
 * into history text chosen by packet address and by the controller's ProtocolKey. TrendDataLogging
 * adds each measured temperature sample to controller.loggingDataForStatus[0]. SummaryTrendData
 * then reduces those samples to max, average and min under address 217 and clears the buffer.
 * Daily Excel sheets and printed pages are drawn from log dictionaries keyed by that same address
 * 217. Other methods build the screen tiles, the detail view, the floor-plan panel and the ICT
 * export records.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Every method takes the controller it works on as an argument and keeps its data on that
    /// controller, so the single shared instance can serve every controller of this type.
    /// </summary>
    public class PT_GARTEVEX3301LINVERTERLG_COOLMAX_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Keys of the alarm list, in the order CheckWarningData decodes the alarm bits.
        /// </summary>
        private enum warningType
        {
            /// <summary>
            /// The values are implicitly 0 to 6 and become the integer keys of the alarm
            /// dictionary, so reordering or inserting members changes the keys callers receive.
            /// </summary>
            SensorError, LowTemp, HighTemp, DamperError, FanError, LPError, LPInstability,
        }

        /// <summary>
        /// Marked volatile so that the unlocked null test in Instance() does not see a reference
        /// before construction has finished on another thread.
        /// </summary>
        private static volatile PT_GARTEVEX3301LINVERTERLG_COOLMAX_V100 _instance = null;
        private static object syncRoot = new object();
        private int mTotalIndex = 0;
        /// <summary>
        /// Uses double-checked locking: after the first creation the lock is skipped, and the
        /// second test inside the lock stops two threads that both saw null from each building an
        /// instance.
        /// </summary>
        public static PT_GARTEVEX3301LINVERTERLG_COOLMAX_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_GARTEVEX3301LINVERTERLG_COOLMAX_V100();
                }
            }

            return _instance;
        }

        #region Custom Interface & Event Process
        #region Commom Interface & Event Process

        // 화면에 표시될 제어기의 동작상태 문자열을 반환한다.
        // 제어기 각 파라미터의 값이나 GID 명령어, Coil On/Off BIT 명령어사용 등을 
        // 제어기의 동작 스펙에 맞게 작성한다. 
        // 제어기의 모니터링 화면 및 로그 화면에 제어기의 동작상태 변화 히스토리로 표시된다.
        // controller : 해당 제어기의 정보
        // itemName : 제어기의 동작 상태 문자열
        // itemUnit : 제어기의 동작 상태에 대한 단위
        // address : 제어기의 동작 상태를 기록하는 Packet 내의 Address
        // value : 동작 상태에 대한 값
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty for any address the switch does not list, and for some key/value pairs
            // below that match no branch, so callers then receive an empty string.
            string itemString = string.Empty;

            switch (address)
            {
                // 200 ~ 204
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                    // Example: itemName "T", value 5 and unit "℃" give "T <changed text> : 5℃",
                    // where the middle word comes from the resource table.
                    itemString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // LG - COOLMAX 장비의 경우 234 (증기발생유무) / 235(운전 진행 단계) 어드레스 변경시 로그 표시 
                case 234:
                case 235:
                    // Only these four ProtocolKeys produce text for 234 and 235; for any other key
                    // the result stays empty and no history entry text is built.
                    if (controller.ProtocolKey == "UCSS3301LINTV495002" || controller.ProtocolKey == "UCSS3301LINTV498001" ||
                        controller.ProtocolKey == "UCSS3301LINTV499001" || controller.ProtocolKey == "UCSS3301LINTV500001")
                    {
                        itemString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 210:
                case 213:
                case 222:
                    if (controller.ProtocolKey == "UCSS3301LINTV495001")
                    {
                        // For this one key a value of 0 prints the unused text instead of a
                        // number; every other key prints the raw value with its unit.
                        if (value == 0)
                            itemString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused")); //제어기 no reset----> 미사용
                        else
                            itemString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);

                    }
                    else
                    {
                        itemString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);

                    }
                    break;
                case 205:
                case 206:
                case 207:
                    // Rounding happens before the threshold tests below, so a value such as 1.904
                    // becomes 1.9, fails the "> 1.9" test and is logged as unused.
                    value = Math.Round(value, 2);
                    if (controller.ProtocolKey == "UCSS3301LINTV240001" || controller.ProtocolKey == "UCSS3301LPTINTV250001" ||
                        controller.ProtocolKey == "UCSS3301LPTINTV260001" || controller.ProtocolKey == "UCSS3301LINTV490001" ||
                        controller.ProtocolKey == "UCSS3301LINTV492001" || controller.ProtocolKey == "UCSS3301LINTV493001" || controller.ProtocolKey == "UCSS3301LINTV495001")
                    {
                        // Each group of keys has its own cutoff: 1.9 here, above 0 for the next
                        // key, and above 0.4 for all the rest. For example, 0.5 under an unlisted
                        // key prints as a number, but under this group it prints as unused.
                        if (value > 1.9)
                        {
                            itemString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                        else
                        {
                            itemString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        }
                    }
                    else if (controller.ProtocolKey == "UCSS3301LINTV240002")
                    {
                        if (value > 0)
                        {
                            itemString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                        else
                        {
                            itemString = string.Format("{0} 변경 : 사용안함 변경 : ", itemName);
                        }
                    }
                    else
                    {
                        if (value > 0.4)
                        {
                            itemString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                        else
                        {
                            itemString = string.Format("{0} 변경 : 사용안함 변경 : ", itemName);
                        }
                    }

                    break;

                case 208:
                    if (controller.ProtocolKey == "UCSS3301LINTV495001")
                    {
                        // Only 0, 1 and 2 map to labels for this key; any other value leaves the
                        // string empty.
                        if (value == 0)
                            itemString = string.Format("{0} 변경 : {1}", itemName, Res2Str("unused"));
                        else if (value == 1)
                            itemString = string.Format("{0} 변경 : {1}", itemName, Res2Str("natural")); //제어기 no reset----> 자연제습
                        else if (value == 2)
                            itemString = string.Format("{0} 변경 : {1}", itemName, Res2Str("heater"));
                    }
                    else
                    {
                        // For every other key, 0 means the natural label and any nonzero value
                        // means heater.
                        itemString = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? Res2Str("natural") : Res2Str("heater")));
                    }

                    break;
                case 209:
                    // For this key the value selects a time-unit label (0 gives seconds, anything
                    // else minutes); all other keys show the value as OFF or ON.
                    if (controller.ProtocolKey == "UCSS3301LINTV500001")
                    {
                        if (value == 0)
                            itemString = string.Format("{0} 변경 : {1}", itemName, Res2Str("sec"));
                        else
                            itemString = string.Format("{0} 변경 : {1}", itemName, Res2Str("minute"));
                    }
                    else
                    {
                        if (value == 0)
                            itemString = string.Format("{0} 변경 : OFF", itemName);
                        else
                            itemString = string.Format("{0} 변경 : ON", itemName);
                    }

                    break;
                case 211:
                    // Three ways by key: one key maps 0 and nonzero to manual and auto, another
                    // maps 0, 1 and 2 to manual, auto and mixing (other values leave it empty),
                    // and the rest use a continuous or interlock label.
                    if (controller.ProtocolKey == "UCSS3301LZALLENIXRMV200001")
                        itemString = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? Res2Str("manual") : Res2Str("auto")));
                    else if (controller.ProtocolKey == "UCSS3301LINTV400001")
                    {
                        if (value == 0)
                            itemString = string.Format("{0} 변경 : {1}", itemName, Res2Str("manual"));
                        else if (value == 1)
                            itemString = string.Format("{0} 변경 : {1}", itemName, Res2Str("auto"));
                        else if (value == 2)
                            itemString = string.Format("{0} 변경 : {1}", itemName, Res2Str("mixing"));
                    }
                    else
                        itemString = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? "계속" : Res2Str("interlock2")));

                    break;

                case 212:
                    if (controller.ProtocolKey == "UCSS3301LZALLENIXRMV200001")
                    {
                        if (value == 0)
                            itemString = string.Format("{0} 변경 : {1}", itemName, Res2Str("unused"));
                        else
                            itemString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    else
                    {
                        // For this key the label is replaced before formatting, so the caller's
                        // itemName is not used in the output.
                        if (controller.ProtocolKey == "UCSS3301DEFROSTV301001")
                            itemName = Res2Str("pump_down");

                        // A value of 0 is shown as the text LP instead of a number; nonzero values
                        // print with their unit.
                        if (value == 0)
                            itemString = string.Format("{0} 변경 : LP", itemName);
                        else
                            itemString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }

                    break;

                case 223:
                    if (controller.ProtocolKey == "UCSS3301LINTV495001")
                        itemString = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? "주기" : "시간"));
                    else
                        itemString = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? Res2Str("cycle") : Res2Str("comp_run_time")));

                    break;

                case 221:
                    // For these three keys the value is a two-way mode (0 normal, else
                    // continuity); for any other key 0 means unused and nonzero prints as a
                    // number.
                    if (controller.ProtocolKey == "UCSS3301LINTV492001" || controller.ProtocolKey == "UCSS3301LINTV493001" || controller.ProtocolKey == "UCSS3301LINTV495001")
                    {
                        itemString = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? Res2Str("normal") : Res2Str("continuity")));
                    }
                    else if (value == 0)
                        itemString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        itemString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);

                    break;
            }

            return itemString;
        }

        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // Returning -1 for a null dictionary keeps that case apart from a valid result of 0
            // alarms.
            if (items == null) return -1;

            // Clearing first makes the dictionary hold only the alarms of this packet, so the
            // return value equals the number of set bits found.
            items.Clear();

            // Reads bits 0, 4, 5, 6 and 7 of byte 36, so data must hold at least 37 bytes.
            // Example: data[36] = 0x31 sets 0x01, 0x10 and 0x20, which adds the sensor,
            // low-temperature and high-temperature alarms.
            ushort stateAdd = 36;//state1High

            if ((data[stateAdd] & 0x01) > 0) items.Add((int)warningType.SensorError, Res2Str("sensor_alarm"));
            if ((data[stateAdd] & 0x10) > 0) items.Add((int)warningType.LowTemp, Res2Str("alarm_low_temper"));
            if ((data[stateAdd] & 0x20) > 0) items.Add((int)warningType.HighTemp, Res2Str("alarm_high_temper"));
            if ((data[stateAdd] & 0x40) > 0) items.Add((int)warningType.DamperError, Res2Str("alarm_comp"));
            if ((data[stateAdd] & 0x80) > 0) items.Add((int)warningType.FanError, Res2Str("fan_alarm"));

            // Byte 35 adds two more alarms from bits 0x10 and 0x80. Its other bits are not listed
            // here.
            stateAdd = 35;//state1Low

            if ((data[stateAdd] & 0x10) > 0) items.Add((int)warningType.LPError, Res2Str("lp_alarm"));
            if ((data[stateAdd] & 0x80) > 0) items.Add((int)warningType.LPInstability, Res2Str("lp_unstable"));

            // The result ranges from 0 to 7, one per warningType member, because each key is added
            // at most once per call.
            return items.Count();
        }

        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            // Only bit 0 of byte 34 is the run flag; bit 1 of the same byte is read as the defrost
            // flag in UpdateUIForControllerItem.
            if ((data[34] & 0x01) > 0) return true;

            return false;
        }

        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            // Any nonzero bit in bytes 35 or 36 counts, including bits CheckWarningData does not
            // decode, so this can return true while CheckWarningData reports 0 alarms.
            if (data[35] > 0 || data[36] > 0) return true;

            return false;
        }

        public void TrendDataLogging(Common.Controller controller)
        {
            // Raw value in tenths of a degree: 253 becomes 25.3. Index 17 holds the measured value
            // here and in the ICT export, while index 0 is used as the setting.
            double temper = controller.recent_data[17] * 0.1;

            // A count of 0 means no sample has been taken since the buffer was started, so the
            // first sample seeds max, min and sum together.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = temper;
                controller.loggingDataForStatus[0].min = temper;
                controller.loggingDataForStatus[0].sum = temper;
            }
            else
            {
                if (temper > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = temper;
                if (temper < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = temper;
                controller.loggingDataForStatus[0].sum += temper;
            }
            // The count is raised on every call, so SummaryTrendData can take sum / count as the
            // average.
            controller.loggingDataForStatus[0].count++;
        }

        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double maxValue = 0;
            double minValue = 0;
            double avgValue = 0;

            Common.TrendLogItems trendItems = new Common.TrendLogItems(controller);

            // With no samples, no trend item is added and an empty TrendLogItems is returned.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                maxValue = controller.loggingDataForStatus[0].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[0].min;
                minValue = Math.Round(minValue, 1);

                // Example: samples 25.3, 25.5 and 25.8 give a sum of 76.6 and a count of 3, so the
                // average is 25.533, rounded to 25.5.
                avgValue = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avgValue = Math.Round(avgValue, 1);

                // Address 217 is the single trend key shared with GetTrendDataItemAddress,
                // ExcelExportTemplate, the Excel sheet and the printout. The current setting is
                // recent_data[0] scaled by 0.1.
                trendItems.AddTrendItem((ushort)217, maxValue, avgValue, minValue, controller.recent_data[0] * 0.1, true);// 설정온도
            }

            // Clearing the buffer and resetting the start time begins a new logging interval. This
            // runs even when no samples were taken.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendItems;
        }


        // 엑셀 파일내 시트 레벨 일일 로우 데이타의 빌드 함수
        // worksheet : 엑셀 파일 내의 시트
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            // Both helpers run inside the try block; any exception returns false and leaves datum
            // unchanged, so the next controller reuses the same position.
            try
            {
                ExcelBaseLayoutForGARTEVEX3301L_24Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForGARTEVEX3301L_24Daily(worksheet, datum, log);
                // Each controller takes two sheet columns (setting and measured), so datum moves
                // two columns on for the next controller.
                datum += 2;
            }
            catch
            {
                return false;
            }

            return true;
        }

        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            // One group with one temperature set of two items on address 217: setting (true) and
            // measured (false). These match the setting and average values stored by
            // SummaryTrendData.
            Common.ExcelDraw.ExcelTrendGroup group = new Common.ExcelDraw.ExcelTrendGroup(controller.Name
                , new Common.ExcelDraw.ExcelTrenditems[]{
                            // 온도
                            new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"), new Common.ExcelDraw.ExcelTrenditem[]{
                                new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)217, true),
                                new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)217, false)
                            })
                        }
                );
            return group;
        }

        #endregion //Commom Interface & Event Process

        #region Excel Handling

        /* 
            엑셀 파일내 시트 레벨의 base layout 을 그리는 함수
            worksheet : 엑셀 파일 내의 시트
            datum : 그려지는 row 의 시작 지점
         */
        private void ExcelBaseLayoutForGARTEVEX3301L_24Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // GetAddress takes (row, column), so datum is used as the first of two columns, not as
            // a row. Row 4 holds the name, row 5 the title, row 6 the sub-headers, and rows 7
            // onward the records.
            if (ws == null) return;

            int i;
            string pos = string.Empty;

            //controllerName
            i = datum + 1;
            // Merges row 4 across columns datum and datum+1 so the controller name spans both
            // value columns.
            pos = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, i); //D:D
            ws.Cells[pos].Merge = true;
            SetExcelText(ws, pos, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);
            //Temper
            i = datum;
            i++;
            // Row 5 is merged across the same two columns for the temperature title.
            pos = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, i); //E:E
            ws.Cells[pos].Merge = true;
            SetExcelText(ws, pos, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            //Temper 부분 출력 위치
            i = datum;
            // Row 6 carries the two sub-headers: setting in column datum and measured in column
            // datum+1.
            pos = OfficeOpenXml.ExcelCellBase.GetAddress(6, i); //F
            SetExcelText(ws, pos, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(i + 1).Width = 6.63;
            // The assignment inside the call moves i to datum+1, and both the header address and
            // the following width call use that new value.
            pos = OfficeOpenXml.ExcelCellBase.GetAddress(6, i = i + 1); //G
            SetExcelText(ws, pos, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(i + 1).Width = 6.63;

            // Border Drawing
            i = datum + 1;
            // Draws a thin outline from row 4 down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT over
            // both columns, so the headers and every record row sit inside one box.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum),
                OfficeOpenXml.ExcelCellBase.GetAddress(4, i), OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, i), ExcelBorderStyle.Thin);

            i = datum + 1;
            pos = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, i); //E:E
            ws.Cells[pos].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[pos].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            //below Temper 파트
            i = datum;
            i++; //datum+1
            pos = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, i); //F:G
            ws.Cells[pos].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            // A dotted right edge on column datum from row 6 to the last record row separates the
            // setting column from the measured column.
            pos = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum); //TEMPER
            ws.Cells[pos].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            //below datum row's Value Part
            char tempChar = Convert.ToChar(datum + 1);

            // Loops over one row fewer than the record count, starting at row 7. Every record row
            // gets a dotted bottom edge except the last, which keeps the thin outline.
            for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; j++)
            {
                pos = OfficeOpenXml.ExcelCellBase.GetAddress(j + 7, datum, j + 7, tempChar);
                ws.Cells[pos].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /* 
            엑셀 파일내 시트 레벨의 Data 를 추출하는 함수.
            ws : 엑셀 파일 내의 시트
            datum : 그려지는 row 의 시작 지점
            logValues : 해당 제어기의 주소와 해당 주소 항목에 대한 최대, 최소, 유효데이터의 갯수를 표시한 데이터
         */
        private void ExcelPrintDataForGARTEVEX3301L_24Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            // A null sheet or log ends the call silently, leaving headers and borders without
            // values.
            if (ws == null) return;
            if (logValues == null) return;

            int i;
            string pos = string.Empty;

            // i becomes datum+1, the measured column. The loop below writes setting values in
            // column datum and averages in column i.
            i = datum;
            i++;

            // Only address 217 is read; any other addresses in the dictionary are ignored.
            if (logValues.ContainsKey((ushort)217))
            {
                Common.LogValue[] log = null;
                if (logValues.TryGetValue((ushort)217, out log))
                {
                    if (log != null)
                    {
                        // Record j goes to row j+7, so the log array must hold at least
                        // DAILY_REPORT_TOTAL_RECORD_COUNT entries.
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            // Records whose bSet is false leave both cells blank, with only the
                            // borders drawn earlier.
                            if (log[j].bSet)
                            {
                                pos = OfficeOpenXml.ExcelCellBase.GetAddress(j + 7, datum); // G:I
                                SetExcelText(ws, pos, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[j].guide);

                                pos = OfficeOpenXml.ExcelCellBase.GetAddress(j + 7, i); // Temper 온도 Data 는 값을 담고 있는 Worksheet 의 다음 줄 G:I 에 들어간다.
                                SetExcelText(ws, pos, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[j].avg);
                            }
                        }
                    }
                }
            }
        }

        #endregion Excel Handling
        /// <summary>
        /// Returns 1 on success because only the temperature trend is offered, or -1 when the list
        /// is null.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();
            items.Add(Res2Str("temper"));

            return items.Count();
        }

        /// <summary>
        /// Index 0 maps to address 217; any other index yields ushort.MaxValue.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort addr = ushort.MaxValue;

            if (index == 0) addr = 217;

            return addr;
        }

        /// <summary>
        /// Returns -1 on every call, and GetPollingData and CheckRecvData below likewise return
        /// null and false, so this class itself builds and accepts no packets.
        /// </summary>
        public int GetPollingDataCount()
        {

            return -1;
        }

        // index 번째 전송할 데이터 패킷 반환
        public byte[] GetPollingData(byte id, int index)
        {
            byte[] packet = null;
            return packet;

        }

        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            return false;
        }

        #region Print LogData
        // 제어기별 인화지 한 줄에 프린트되는 전체 데이터의 너비값을 반환한다.(pixel)
        public int GetPrintPageWidth()
        {
            // 100 pixels equals the two 50-pixel columns that PrintLogData draws side by side.
            return 100; // 100 pixel
        }

        // 프린팅 함수. PrintPageWidth 을 준수해서 프린트 제작
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {

            // The final page, where PageNo equals DAILY_REPORT_PAGE_COUNT, draws fewer rows than
            // the other pages.
            int Data_Cnt = DAILY_REPORT_RECORD_COUNT_PER_PAGE; //한 page에 30개씩
            if (PageNo == DAILY_REPORT_PAGE_COUNT) Data_Cnt = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE; // 한 page에 26개씩

            // PageNo becomes a zero-based page index for the record offset. Pages 0 and 1 both
            // start at record 0.
            if (PageNo != 0)
            {
                PageNo = PageNo - 1;
            }

            // Vertical layout: 30 px for the name, 20 px for the title, 20 px for the sub-headers,
            // then 20 px per record, so the first record starts at 70 + 30 + 20 + 20 = 140.
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            if (logValues.ContainsKey((ushort)217))
            {
                Common.LogValue[] log = null;

                if (logValues.TryGetValue((ushort)217, out log))
                {
                    if (log != null)
                    {
                        for (int j = 0; j < Data_Cnt; j++)
                        {
                            // Record index is j + page index × records per page. With 30 per page,
                            // as the comment above notes, page 2 starts at record 30.
                            if (log[j + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(log[j + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(log[j + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Unset records still get empty boxes, so the grid keeps the same
                                // height whether or not data exists.
                                g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                            }

                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                // Without address 217 the same number of empty rows is drawn, so controllers
                // printed side by side stay aligned.
                for (int j = 0; j < Data_Cnt; j++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
        }

        #endregion Print LogData
        #region UI Handling

        // 제어기에 대응되는 상세보기 화면관련 클레스 설정 
        public DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            // InitializeUI runs before the view is returned, so callers receive a view that is
            // ready to use.
            DetailView.BaseDetailView view = new DetailView.DV_GARTEVEX3301LINVERTERLG_COOLMAX_V100(controller, controller.Name);
            view.InitializeUI();

            return view;
        }

        /*
         Currnet Value
           Title Info
           temp setting / temp state
           temp enroll
           temp high
           temp low
         */

        // 제어기 화면 설정
        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            // Declares four value slots in the order UpdateUIForControllerItem fills them:
            // temperature/setting, deviation, high alarm and low alarm, each with its unit.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper") + " / " + Res2Str("setting"), "℃ / ℃", Res2Str("deviation"), "℃", Res2Str("high_temper"), "℃", Res2Str("low_temper"), "℃", 4, false, false, false, false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        // 화면의 GUI위에 통신 패킷을 해석한 데이터를 보여준다.
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            // Each value is two bytes, high byte first, swapped into convert so BitConverter reads
            // them on a little-endian host. Example: packet[37] = 0x00 and packet[38] = 0xFD give
            // 253, shown as 25.3℃, while 0xFF and 0xEC give -20, shown as -2.0℃.
            byte[] convert = new byte[2];
            Int16 ConvertData;
            string strTemp = string.Empty;

            // 흡입 온도
            convert[0] = packet[38];
            convert[1] = packet[37];
            ConvertData = (Int16)BitConverter.ToInt16(convert, 0);
            item.Value1Current = string.Format("{0:F1}℃ / ", (ConvertData * 0.1)); // 현재 온도 * 0.1

            // 설정 온도
            convert[0] = packet[4];
            convert[1] = packet[3];
            ConvertData = (Int16)BitConverter.ToInt16(convert, 0);
            item.Value1Current += String.Format("{0:F1}℃", (ConvertData * 0.1)); // 설정 온도 *0.1

            // 토출 온도
            convert[0] = packet[6];
            convert[1] = packet[5];
            ConvertData = (Int16)BitConverter.ToInt16(convert, 0);
            item.Value2Current = String.Format("{0:F1}℃", (ConvertData * 0.1));

            // 고온 알람
            ConvertData = Util.CalAddress.mGetConverterAddrToInt16(packet, 206);

            if (controller.ProtocolKey == "UCSS3301LINTV240001" || controller.ProtocolKey == "UCSS3301LINTV400001" || controller.ProtocolKey == "UCSS3301LPTINTV250001" ||
                controller.ProtocolKey == "UCSS3301LPTINTV260001" || controller.ProtocolKey == "UCSS3301LINTV490001" || controller.ProtocolKey == "UCSS3301LINTV492001" || controller.ProtocolKey == "UCSS3301LINTV493001"
                || controller.ProtocolKey == "UCSS3301LINTV495001" || controller.ProtocolKey == "UCSS3301LINTV495002")
            {
                if (ConvertData > 19)
                    strTemp = String.Format("{0:F1}℃", (ConvertData * 0.1));
                else
                    strTemp = Res2Str("unused");
            }
            else if (controller.ProtocolKey == "UCSS3301LINTV240002")
            {
                if (ConvertData > 0)
                    strTemp = String.Format("{0:F1}℃", (ConvertData * 0.1));
                else
                    strTemp = Res2Str("unused");
            }
            else
            {
                if (ConvertData > 4)
                    strTemp = String.Format("{0:F1}℃", (ConvertData * 0.1));
                else
                    strTemp = Res2Str("unused");
            }

            // The slot is hidden by comparing against the same resource text assigned above, so
            // both must come from Res2Str("unused") for the test to match.
            if (strTemp == Res2Str("unused"))
                item.IsShowValue3 = false;
            else
                item.IsShowValue3 = true;

            item.Value3Current = strTemp;

            // 저온 알람
            ConvertData = Util.CalAddress.mGetConverterAddrToInt16(packet, 205);

            if (controller.ProtocolKey == "UCSS3301LINTV240001" || controller.ProtocolKey == "UCSS3301LINTV400001" || controller.ProtocolKey == "UCSS3301LPTINTV250001" ||
                controller.ProtocolKey == "UCSS3301LPTINTV260001" || controller.ProtocolKey == "UCSS3301LINTV490001" || controller.ProtocolKey == "UCSS3301LINTV492001" || controller.ProtocolKey == "UCSS3301LINTV493001"
                || controller.ProtocolKey == "UCSS3301LINTV495001" || controller.ProtocolKey == "UCSS3301LINTV495002")
            {
                if (ConvertData > 19)
                    strTemp = String.Format("{0:F1}℃", (ConvertData * 0.1));
                else
                    strTemp = Res2Str("unused");
            }
            else if (controller.ProtocolKey == "UCSS3301LINTV240002")
            {
                if (ConvertData > 0)
                    strTemp = String.Format("{0:F1}℃", (ConvertData * 0.1));
                else
                    strTemp = Res2Str("unused");
            }
            else
            {
                if (ConvertData > 4)
                    strTemp = String.Format("{0:F1}℃", (ConvertData * 0.1));
                else
                    strTemp = Res2Str("unused");
            }

            if (strTemp == Res2Str("unused"))
                item.IsShowValue4 = false;
            else
                item.IsShowValue4 = true;

            item.Value4Current = strTemp;

            // 제상 여부
            item.IsDefrosting = ((packet[34] & 0x02) > 0);
            // 운전 여부
            item.IsRunning = controller.IsRunning;
            // 알람 여부
            item.IsWarning = controller.IsWarning;
            // 통신 연결 상태
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Floor-plan updates are passed to the shared BaseFPPProcess instance, so this class
            // adds no panel logic of its own.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        // 제어기에 대응되는 FloorPlanPanel 클래스에 대한 설정을 한다.
        public override XProtocol.FPContainer.FloorPlanPanel GetFloorPlanPanel()
        {
            return new XProtocol.FPContainer.DefaultFloorPlanPanel3();
        }
        #endregion //  UI Handling


        #region Additional Methond Interface
        /// <summary>
        ///  별도처리가 필요한 Call상세비트 조작 처리 
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="bRun"></param>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Passes bRun to ChangeBit for address 215 with the run_handling label; "Run" and
            // "Stop" are the texts for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 215, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Has an empty body, so calling it sends nothing to this controller type.
        /// </summary>
        public void SetClock(Common.Controller controller)
        {
        }
        #endregion // Additional Methond Interface

        public override void ExportICTData(Common.Controller controller, List<ICTData> list)
        {
            ICTData data;

            // The measurement record is added only while connected. Val1 is the measured value
            // (index 17) and Val2 the setting (index 0), both scaled by 0.1 and shown with one
            // decimal.
            if (controller.IsConnected)
            {
                data = new ICTData();
                data.EQPCode = ICTData.EQPCODE.ES01;
                data.EQPName = controller.Name;
                data.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                data.Val1 = string.Format("{0:F1}", controller.recent_data[17] * 0.1);
                data.Val2 = string.Format("{0:F1}", controller.recent_data[0] * 0.1);
                data.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                // Stall type is copied only when the key exists; InitAdditionalData seeds it with
                // an empty string.
                if (controller.additional_List.ContainsKey("stall_type"))
                    data.StallTypeCode = (string)controller.additional_List["stall_type"];

                list.Add(data);
            }

            // EC08 ---> LGUC3301LINVERTER
            data = new ICTData();

            data.EQPCode = ICTData.EQPCODE.EC08;
            data.EQPName = controller.Name;
            data.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
            data.Val1 = (controller.IsConnected == true && controller.IsRunning == true) ? "1" : "0";
            data.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            if (controller.additional_List.ContainsKey("stall_type"))
                data.StallTypeCode = (string)controller.additional_List["stall_type"];

            list.Add(data);
        }

        #region Additional Data

        public override void InitAdditionalData(Common.Controller controller)
        {
            // Seeds stall_type with an empty string so that ExportICTData and GetAdditionalData
            // find the key.
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }
        public override void SetAdditionalData(Common.Controller controller, string key, object data)
        {
            // key가 없으면 초기화 한다.
            object value = null;

            // Only stall_type keeps the passed data; any other key stores null, overwriting
            // whatever was there before.
            switch (key)
            {
                case "stall_type":
                    value = data;
                    break;
                default:
                    break;
            }

            // Adds the key when it is missing and overwrites it otherwise, so a call never fails
            // on a duplicate key.
            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = value;
            else
                controller.additional_List.Add(key, value);
        }
        public override string GetAdditionalData(Common.Controller controller, string key)
        {
            // Returns the stored value only for stall_type. A missing key or any other key gives
            // an empty string. A stored null passes through the cast as null, and a non-string
            // value makes the cast throw.
            if (controller.additional_List.ContainsKey(key))
            {
                var value = controller.additional_List[key];

                switch (key)
                {
                    case "stall_type":
                        return (string)value;
                    default:
                        break;
                }
            }


            return string.Empty;
        }
        #endregion // Additional Data

        #endregion //Custom Interface & Event Process
    }
}
