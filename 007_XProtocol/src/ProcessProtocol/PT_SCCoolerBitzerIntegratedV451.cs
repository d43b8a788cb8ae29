/*
 * Turns one cooler controller's raw packet bytes and register values into UI text, alarm lists,
 * running and warning flags, trend statistics and daily reports for Excel and GDI printing.
 * Callers share a single instance through Instance(). TrendDataLogging adds each sample to three
 * slots of controller.loggingDataForStatus. SummaryTrendData then turns those slots into
 * TrendLogItems under addresses 258, 259 and 260, and clears the buffer. Those same three
 * addresses link ExcelExportTemplate, GetTrendDataItemAddress, ExcelPrintData and PrintLogData to
 * the logged data, so a new trend value has to be added to all of them together.
 */
using Common;
using Facilities;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// SCScrewCooler_Bitzer_Integrated_V451 - TNF06QS143I00194
    /// </summary>
    public class PT_SCCoolerBitzerIntegratedV451 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Static Functions...

        /// <summary>
        /// Marked volatile so that a thread reading it outside the lock in Instance() sees either
        /// null or a fully constructed object.
        /// </summary>
        private static volatile PT_SCCoolerBitzerIntegratedV451 _instance = null;
        /// <summary>
        /// Private lock object used only to serialize the first creation of _instance.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// 싱글톤 객체 인스턴스를 반환한다.
        /// </summary>
        /// <returns>PT_SCCoolerBitzerIntegratedV451 객체 인스턴스 반환한다.</returns>
        public static PT_SCCoolerBitzerIntegratedV451 Instance()
        {
            // The fast path skips the lock once the instance exists, so later calls cost only one
            // field read.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Checked again inside the lock because a second thread may have created the
                    // instance while this one waited. Without this check two instances could be
                    // built.
                    if (_instance == null)
                        _instance = new PT_SCCoolerBitzerIntegratedV451();
                }
            }

            // Every caller gets the same object, so the class holds no per-controller state: all
            // state lives in the Controller arguments.
            return _instance;
        }

        #endregion

        #region IProcessProtocolData Members...

        /// <summary>
        /// 요청한 주소의 데이터의 변경결과를 UI에 출력할 문자열을 반환한다.
        /// </summary>
        /// <param name="controller">콘트롤러 정보</param>
        /// <param name="itemName">변경된 항목의 이름</param>
        /// <param name="itemUnit">항목의 단위</param>
        /// <param name="address">변경된 항목의 주소</param>
        /// <param name="value">변경된 항목의 값</param>
        /// <returns>변경된 항목에 대한 UI 문자열을 반환한다.</returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Addresses not listed in the switch fall through and return this empty string. The
            // caller therefore gets "" for any register this protocol does not describe.
            string buf = string.Empty;
            // Each case formats the new value according to what kind of register it is: a plain
            // number with a unit, an on/off choice, a mode choice, or a percentage that depends on
            // another register.
            switch (address)
            {
                case 200:
                case 202:
                case 203:
                case 204:
                case 205:
                case 209:
                case 210:
                case 211:
                case 212:
                case 213:
                case 214:
                case 215:
                case 217:
                case 219:
                case 220:
                case 221:
                case 222:
                case 223:
                case 230:
                case 231:
                case 232:
                case 233:
                case 236:
                case 237:
                case 239:
                case 240:
                case 241:
                    // Numeric registers print the raw value followed by the unit. For example,
                    // value 5 with unit "℃" gives "name changed : 5℃".
                    buf = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 208:
                case 228:
                    // For these two addresses zero is shown as the "unused" text instead of "0"
                    // plus a unit. Any other value is printed as a number.
                    if (value == 0)
                        buf = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        buf = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                #region > 수동 사용여부...
                case 216:
                case 243:
                    // Zero means automatic and any non-zero value means manual.
                    buf = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? Res2Str("auto") : Res2Str("manual"));
                    break;
                #endregion

                #region > OCV 제어방식...
                case 218:
                    // Three-way choice: 0 gives OFF, 1 gives the heater text, and every other
                    // value, including 2 or higher, gives the natural text.
                    buf = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? "OFF" : ((value == 1) ? Res2Str("heater") : Res2Str("natural")));
                    break;
                #endregion

                #region > 사용안함, 사용...
                case 225:
                case 226:
                case 227:
                case 229:
                case 238:
                    // Zero gives "사용안함"; any non-zero value gives the used text.
                    buf = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? "사용안함" : Res2Str("used"));
                    break;
                #endregion

                #region > OFF, 펌프, 휀...
                case 224:
                    // 0 gives OFF, 1 gives "펌프", and any other value gives "휀".
                    buf = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? "OFF" : ((value == 1) ? "펌프" : "휀"));
                    break;
                #endregion

                case 234:
                    // Zero selects "기본"; any non-zero value selects the interlock2 text.
                    buf = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? "기본" : Res2Str("interlock2"));
                    break;
                case 235:
                    // Only the suffix changes with the value; the number itself is not converted.
                    // For example, 30 gives "30초" and 90 gives "90분".
                    buf = string.Format("{0} 변경 : {1}", itemName, value.ToString() + ((value < 60) ? "초" : "분"));
                    break;
                case 249:
                    // Zero is shown as "3단" and any non-zero value as "1단".
                    buf = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? "3단" : "1단");
                    break;
                case 244:
                    // The percentage labels for 244 depend on register 29 of the latest data. With
                    // 0 there, values 0 and 1 map to 75% and 100%. With 1 there, values 0, 1 and 2
                    // map to 50%, 75% and 100%.
                    if (controller.recent_data[29] == 0)
                    {
                        // Values outside these ranges, or any other value in register 29, leave
                        // buf empty, and no message is produced.
                        if (value == 0) buf = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "75%");
                        else if (value == 1) buf = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "100%");
                    }
                    else if (controller.recent_data[29] == 1)
                    {
                        if (value == 0) buf = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "50%");
                        else if (value == 1) buf = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "75%");
                        else if (value == 2) buf = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "100%");
                    }
                    break;

                #region > 사용, 사용안함 (271/272)...
                case 271:
                    // Same unused/used wording as the 225–238 group, kept as its own case for
                    // address 271.
                    buf = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? "사용안함" : Res2Str("used"));
                    break;
                case 272:
                    // Zero shows "과냉" and any non-zero value shows "역상".
                    buf = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? "과냉" : "역상");
                    break;
                #endregion
            }

            return buf;
        }

        /// <summary>
        /// 수집된 패킷을 분석하여 발생된 경보 정보를 목록에 저장하고, 발생된 경보 개수를 반환한다.
        /// </summary>
        /// <param name="controller">콘트롤러 정보</param>
        /// <param name="data">수집된 전체 데이터</param>
        /// <param name="items">발생된 경보 정보를 저장할 딕셔너리 인스턴스</param>
        /// <returns>발생된 경보 수를 반환한다.</returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // Returns -1 rather than a count when there is nowhere to store results, so callers
            // must tell -1 apart from 0 alarms.
            if (items == null)
                return -1;

            // Cleared first so the dictionary holds only the alarms in this packet. This also
            // keeps the Add calls below from hitting duplicate keys.
            items.Clear();

            // Byte 110 holds eight alarm bits, mapped to keys 0–7 from bit 0 upward. For example,
            // 0x05 sets bits 0 and 2, which adds keys 0 and 2.
            ushort offset = 110;
            if ((data[offset] & 0x01) > 0) items.Add(0, Res2Str("hp_alarm"));
            if ((data[offset] & 0x02) > 0) items.Add(1, "토출고온경보");
            if ((data[offset] & 0x04) > 0) items.Add(2, "역상/INT경보");
            if ((data[offset] & 0x08) > 0) items.Add(3, "오일순환경보");
            if ((data[offset] & 0x10) > 0) items.Add(4, "오일레벨경보");
            if ((data[offset] & 0x20) > 0) items.Add(5, "LPS경보");
            if ((data[offset] & 0x40) > 0) items.Add(6, "과전류경보");
            if ((data[offset] & 0x80) > 0) items.Add(7, Res2Str("indoor_temp_sensor_alarm"));

            // Byte 109 adds keys 8–13, but only bits 0, 1, 2, 4 and 5 are read. Key 11 and bits
            // 0x08, 0x40 and 0x80 produce no entry.
            offset = 109;
            if ((data[offset] & 0x01) > 0) items.Add(8, "송풍기경보");
            if ((data[offset] & 0x02) > 0) items.Add(9, "과냉정보");
            if ((data[offset] & 0x04) > 0) items.Add(10, "오일온도센서경보");
            if ((data[offset] & 0x10) > 0) items.Add(12, "WFS경보");
            if ((data[offset] & 0x20) > 0) items.Add(13, "토출센서경보");

            // The count equals the number of set bits found among the mapped positions, from 0 up
            // to 13.
            return items.Count();
        }

        /// <summary>
        /// 수집된 패킷 데이터에 설정된 비트를 분석하여 콘트롤러의 동작 중 여부를 반환한다.
        /// </summary>
        /// <param name="controller">콘트롤러 정보</param>
        /// <param name="data">수집된 전체 데이터</param>
        /// <returns>콘트롤러의 동작 상태를 반환한다.</returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Only bit 0 of byte 106 matters. For example, 0x01 or 0x03 means running, and 0x02
            // means stopped.
            if ((data[106] & 0x01) > 0) return true;
            return false;
        }

        /// <summary>
        /// 수집된 패킷 데이터에 설정된 비트를 분석하여 콘트롤러의 경고 상태를 반환한다.
        /// </summary>
        /// <param name="controller">콘트롤러 정보</param>
        /// <param name="data">수집된 전체 데이터</param>
        /// <returns>콘트롤러의 경고 상태를 반환한다.</returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any non-zero bit in either alarm byte counts, including bits that CheckWarningData
            // does not map. The warning flag can therefore be true while CheckWarningData reports
            // 0 alarms.
            if (data[109] > 0 || data[110] > 0) return true;
            return false;
        }

        /// <summary>
        /// 현재 데이터를 트랜드 데이터 계산을 위해 데이터를 수집한다.
        /// </summary>
        /// <param name="controller">콘트롤러 정보</param>
        public void TrendDataLogging(Controller controller)
        {
            #region > 설정온도...
            // Raw register values are in tenths of a degree, so a raw 250 becomes 25.0. Slot 0
            // collects register 58.
            double value = controller.recent_data[58] * 0.1;
            // The first sample in a window seeds max, min and sum directly. Later samples widen
            // max and min and add to sum. count is incremented in both cases so SummaryTrendData
            // can average.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = value;
                controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = value;
                if (value < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum += value;
            }
            // With samples 250 and 260, the slot ends at max 26.0, min 25.0, sum 51.0 and count 2.
            controller.loggingDataForStatus[0].count++;
            #endregion

            #region > 오일온도...
            // Slot 1 collects register 59 in the same way, also scaled by 0.1.
            value = controller.recent_data[59] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = value;
                controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = value;
                if (value < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum += value;
            }
            controller.loggingDataForStatus[1].count++;
            #endregion

            #region > 토출온도...
            // The discharge value in register 60 is collected only while register 38 is non-zero.
            if (controller.recent_data[38] > 0)
            {
                value = controller.recent_data[60] * 0.1;
                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = value;
                    controller.loggingDataForStatus[2].min = value;
                    controller.loggingDataForStatus[2].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = value;
                    if (value < controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = value;
                    controller.loggingDataForStatus[2].sum += value;
                }
                controller.loggingDataForStatus[2].count++;
            }
            else
            {
                // When register 38 is zero, count is reset instead of skipping the sample. Samples
                // already taken in this window are discarded, and the next non-zero period reseeds
                // max, min and sum.
                controller.loggingDataForStatus[2].count = 0;
            }
            #endregion
        }

        /// <summary>
        /// 수집된 트랜드 데이터 및 로그 데이터를 요약 데이터로 반환한다.
        /// </summary>
        /// <param name="controller">콘트롤러 정보</param>
        /// <returns>TrendLogItem 객체 인스턴스 값을 반환한다.</returns>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // These locals are reused for each slot; every block overwrites all three before using
            // them.
            double max = 0; double min = 0; double avg = 0;
            TrendLogItems li = new TrendLogItems(controller);

            // A slot with no samples is skipped, so TrendLogItems may hold fewer than three
            // entries. This always happens to 260 while register 38 is zero.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max; max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min; min = Math.Round(min, 1);
                // Average is sum divided by count, rounded to one decimal. For example, sum 51.0
                // over count 2 gives 25.5. The count check above prevents division by zero.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count; avg = Math.Round(avg, 1);
                // The value before the final true comes from register 0, scaled by 0.1, not from
                // the logged slot.
                li.AddTrendItem(258, max, avg, min, (double)controller.recent_data[0] * 0.1, true);
            }
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max; max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min; min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count; avg = Math.Round(avg, 1);
                // For 259 that value comes from register 17, scaled by 0.1.
                li.AddTrendItem(259, max, avg, min, (double)controller.recent_data[17] * 0.1, true);
            }
            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max; max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min; min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count; avg = Math.Round(avg, 1);
                // Discharge has no such value, so it passes 0 and false. This matches the single
                // measure column in the export template and the reports.
                li.AddTrendItem(260, max, avg, min, 0, false);
            }

            // Clearing the buffer and restarting the window time ends the window. Each summary
            // therefore covers only the samples taken since the previous call.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return li;
        }

        /// <summary>
        /// 콘트롤러의 일보 데이터를 출력한다.
        /// </summary>
        /// <param name="worksheet">Excel의 시트 인터페이스</param>
        /// <param name="datum">출력을 시작할 위치(제일 처음 콘트롤러의 경우는 데이터가 0 값을 갖고, 다음 콘트롤러로 넘어가면 +5 가 증가된다.)</param>
        /// <param name="controller">콘트롤러 정보</param>
        /// <param name="log">일보 출력을 위한 로그 데이터</param>
        /// <returns>일보 출력 성공 여부를 반환한다.</returns>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // The layout and the data are drawn into the same five columns starting at datum.
            try
            {
                ExcelBaseLayoutForSCScrewCoolerBitzerHSNCSHIntegratedV431Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForSCScrewCoolerBitzerHSNCSHIntegratedV431Daily(worksheet, datum, log);
                // Each controller takes five columns, so datum moves by 5 only after both steps
                // succeed. For example, blocks start at 0, 5, 10.
                datum += 5;
            }
            catch
            {
                // Any exception during drawing, such as a log array shorter than the report row
                // count, is swallowed and reported as false. datum is then left unchanged, so the
                // next controller starts at the same columns.
                return false;
            }

            return true;
        }

        /// <summary>
        /// 트랜드 그리드 출력을 위한 콘트롤러의 템플릿 정보를 설정하여 반환한다. 
        /// </summary>
        /// <param name="controller">콘트롤러 정보</param>
        /// <returns></returns>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string cName = controller.Name;
            // The groups use the same addresses 258, 259 and 260 as SummaryTrendData. Temperature
            // and oil temperature each have a setting item and a measure item; discharge has only
            // a measure item.
            var ret = new ExcelDraw.ExcelTrendGroup(
                cName,
                new ExcelDraw.ExcelTrenditems[]
                {
                    new ExcelDraw.ExcelTrenditems(Res2Str("temper"),
                        new ExcelDraw.ExcelTrenditem[]
                        {
                            new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 258, true),
                            new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 258, false)
                        }),
                    new ExcelDraw.ExcelTrenditems(Res2Str("oil_temper"),
                        new ExcelDraw.ExcelTrenditem[]
                        {
                            new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 259, true),
                            new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 259, false)
                        }),
                    new ExcelDraw.ExcelTrenditems(Res2Str("discharge_temper"),
                        new ExcelDraw.ExcelTrenditem[]
                        {
                            new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 260, false)
                        }),
                }
            );

            return ret;
        }
        #endregion

        #region Excel일보 관련...
        /// <summary>
        /// 콘트롤러의 일보 출력을 위한 기본 레이아웃을 그린다.
        /// </summary>
        /// <param name="ws">Excel의 시트 인터페이스</param>
        /// <param name="datum">출력을 시작할 위치(제일 처음 콘트롤러의 경우는 데이터가 0 값을 갖고, 다음 콘트롤러로 넘어가면 +5 가 증가된다.)</param>
        /// <param name="controllerName"></param>
        private void ExcelBaseLayoutForSCScrewCoolerBitzerHSNCSHIntegratedV431Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // Nothing is drawn without a worksheet. The caller still gets true and moves on by
            // five columns.
            if (ws == null) return;

            int cellIdx;

            #region > 콘트롤러 이름을 출력...
            string rangeAddress = string.Empty;
            // Row 4 holds the controller name merged across the block's five columns, datum
            // through datum+4.
            cellIdx = datum + 4;
            rangeAddress = ExcelCellBase.GetAddress(4, datum, 4, cellIdx);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10.0F, "", true, ref excelFontColor, ref excelCellColor,
                ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Top, controllerName);
            #endregion

            #region > 온도, 오일온도, 토출온도...
            // Row 5 holds the group titles: temperature merges datum and datum+1, oil temperature
            // merges datum+2 and datum+3, and discharge takes datum+4 alone.
            cellIdx = datum; cellIdx++;
            rangeAddress = ExcelCellBase.GetAddress(5, datum, 5, cellIdx);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10.0F, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Top, Res2Str("temper"));
            cellIdx++;
            // C# evaluates arguments left to right, so the start column is read as datum+2 before
            // ++cellIdx makes the end column datum+3.
            rangeAddress = ExcelCellBase.GetAddress(5, cellIdx, 5, ++cellIdx);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10.0F, "", false, ref excelFontColor, ref excelCellColor4,
                ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Top, Res2Str("oil_temper"));
            cellIdx++;
            rangeAddress = ExcelCellBase.GetAddress(5, cellIdx, 5, cellIdx);
            SetExcelText(ws, rangeAddress, 10.0F, "", false, ref excelFontColor, ref excelCellColor7,
                ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Top, Res2Str("discharge_temper"));
            #endregion

            #region > 설정, 측정...
            // Row 6 labels each column. Setting and measure alternate under the first two groups,
            // and the last column is measure only, so it matches the data written by the print
            // method.
            cellIdx = datum;
            rangeAddress = ExcelCellBase.GetAddress(6, cellIdx);
            SetExcelText(ws, rangeAddress, 9.0F, "", false, ref excelFontColor, ref excelCellColor5,
                ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Top, Res2Str("setting"));
            ws.Column(cellIdx).Width = 6.63;
            rangeAddress = ExcelCellBase.GetAddress(6, ++cellIdx);
            SetExcelText(ws, rangeAddress, 9.0F, "", false, ref excelFontColor, ref excelCellColor6,
                ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Top, Res2Str("measure"));
            ws.Column(cellIdx).Width = 6.63;
            rangeAddress = ExcelCellBase.GetAddress(6, ++cellIdx);
            SetExcelText(ws, rangeAddress, 9.0F, "", false, ref excelFontColor, ref excelCellColor5,
                ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Top, Res2Str("setting"));
            ws.Column(cellIdx).Width = 6.63;
            rangeAddress = ExcelCellBase.GetAddress(6, ++cellIdx);
            SetExcelText(ws, rangeAddress, 9.0F, "", false, ref excelFontColor, ref excelCellColor6,
                ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Top, Res2Str("measure"));
            ws.Column(cellIdx).Width = 6.63;
            rangeAddress = ExcelCellBase.GetAddress(6, ++cellIdx);
            SetExcelText(ws, rangeAddress, 9.0F, "", false, ref excelFontColor, ref excelCellColor5,
                ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Top, Res2Str("measure"));
            // The discharge column is made wider, 8.63 against 6.63, while the other four share
            // one width.
            ws.Column(cellIdx).Width = 8.63;
            #endregion

            #region > Border...
            // A medium box surrounds the whole block, from row 4 down to the last data row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT.
            cellIdx = datum + 4;
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, cellIdx)
                , ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, cellIdx),
                ExcelBorderStyle.Medium);

            cellIdx = datum + 4;
            rangeAddress = ExcelCellBase.GetAddress(5, datum, 5, cellIdx);
            ws.Cells[rangeAddress].Style.Border.Top.Style = ExcelBorderStyle.Medium;
            ws.Cells[rangeAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            cellIdx = datum; cellIdx += 4;
            rangeAddress = ExcelCellBase.GetAddress(6, datum, 6, cellIdx);
            ws.Cells[rangeAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            // Thin left borders separate each setting column from its measure column.
            cellIdx = datum + 1;
            rangeAddress = ExcelCellBase.GetAddress(6, cellIdx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, cellIdx);
            ws.Cells[rangeAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            cellIdx += 2;
            rangeAddress = ExcelCellBase.GetAddress(6, cellIdx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, cellIdx);
            ws.Cells[rangeAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            cellIdx += 2;
            rangeAddress = ExcelCellBase.GetAddress(6, cellIdx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, cellIdx);
            ws.Cells[rangeAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            // Medium left borders from row 5 downward separate the three groups at datum+2 and
            // datum+4.
            cellIdx = datum + 2;
            rangeAddress = ExcelCellBase.GetAddress(5, cellIdx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, cellIdx);
            ws.Cells[rangeAddress].Style.Border.Left.Style = ExcelBorderStyle.Medium;

            cellIdx += 2;
            rangeAddress = ExcelCellBase.GetAddress(5, cellIdx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, cellIdx);
            ws.Cells[rangeAddress].Style.Border.Left.Style = ExcelBorderStyle.Medium;

            cellIdx = datum + 4;
            // The loop runs one time fewer than the record count. Thin lines go under data rows 7
            // through 5 + count, and the last row's bottom edge comes from the medium box.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                rangeAddress = ExcelCellBase.GetAddress(i + 7, datum, i + 7, cellIdx);
                ws.Cells[rangeAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }
            #endregion
        }

        /// <summary>
        /// 콘트롤러의 기본 일보 데이터를 출력한다.
        /// </summary>
        /// <param name="ws">Excel의 시트 인터페이스</param>
        /// <param name="datum">출력을 시작할 위치(제일 처음 콘트롤러의 경우는 데이터가 0 값을 갖고, 다음 콘트롤러로 넘어가면 +5 가 증가된다.)</param>
        /// <param name="logValues">일보 출력을 위한 로그 데이터</param>
        private void ExcelPrintDataForSCScrewCoolerBitzerHSNCSHIntegratedV431Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // A missing worksheet or log dictionary leaves the layout with no values and does not
            // throw.
            if (ws == null) return;
            if (logValues == null) return;

            int cellIdx;
            string cellAddress = string.Empty;

            #region > 온도...
            // Record idx goes to row idx + 7, directly under the row 6 header. The guide value
            // fills the setting column and avg fills the measure column next to it.
            cellIdx = datum; cellIdx++;
            if (logValues.ContainsKey(258))
            {
                LogValue[] logValueArray = null;
                if (logValues.TryGetValue(258, out logValueArray))
                {
                    if (logValueArray != null)
                    {
                        // The loop expects each array to hold at least
                        // DAILY_REPORT_TOTAL_RECORD_COUNT entries. A shorter array throws, which
                        // ExcelPrintData turns into false.
                        for (int idx = 0; idx < DAILY_REPORT_TOTAL_RECORD_COUNT; idx++)
                        {
                            // Records whose bSet is false leave their cells blank.
                            if (logValueArray[idx].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(idx + 7, datum);
                                SetExcelText(ws, cellAddress, 8.0F, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, logValueArray[idx].guide);
                                cellAddress = ExcelCellBase.GetAddress(idx + 7, cellIdx);
                                SetExcelText(ws, cellAddress, 8.0F, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, logValueArray[idx].avg);
                            }
                        }
                    }
                }
            }
            // datum is a by-value copy here, so moving it by 2 shifts to the next group without
            // changing the caller's value.
            datum += 2;
            #endregion

            #region > 오일온도...
            // Oil temperature writes guide to datum+2 and avg to datum+3, since datum was moved
            // above.
            cellIdx = datum + 1;
            if (logValues.ContainsKey(259))
            {
                LogValue[] logValueArray = null;
                if (logValues.TryGetValue(259, out logValueArray))
                {
                    if (logValueArray != null)
                    {
                        for (int idx = 0; idx < DAILY_REPORT_TOTAL_RECORD_COUNT; idx++)
                        {
                            if (logValueArray[idx].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(idx + 7, datum);
                                SetExcelText(ws, cellAddress, 8.0F, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, logValueArray[idx].guide);
                                cellAddress = ExcelCellBase.GetAddress(idx + 7, cellIdx);
                                SetExcelText(ws, cellAddress, 8.0F, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, logValueArray[idx].avg);
                            }
                        }
                    }
                }
            }
            datum += 2;
            #endregion

            #region > 토출온도...
            // Discharge has only a measure column, so only avg is written, at datum+4.
            cellIdx = datum + 1;
            if (logValues.ContainsKey(260))
            {
                LogValue[] logValueArray = null;
                if (logValues.TryGetValue(260, out logValueArray))
                {
                    if (logValueArray != null)
                    {
                        for (int idx = 0; idx < DAILY_REPORT_TOTAL_RECORD_COUNT; idx++)
                        {
                            if (logValueArray[idx].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(idx + 7, datum);
                                SetExcelText(ws, cellAddress, 8.0F, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, logValueArray[idx].avg);
                            }
                        }
                    }
                }
            }
            #endregion
        }

        #endregion
        /// <summary>
        /// 대쉬보드의 항목을 설정하기 위한 콘트롤러에 대한 그래프 출력 항목을 설정한다.
        /// </summary>
        /// <param name="controller">콘트롤러 정보</param>
        /// <param name="items">대쉬보드 항목 데이터를 저장할 리스트 인스턴스</param>
        /// <returns>항목의 개수를 반환한다.</returns>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Like CheckWarningData, returns -1 when the list is null.
            if (items == null)
                return -1;

            items.Clear();
            // The order of the names must match the indexes in GetTrendDataItemAddress: index 0 is
            // 258, 1 is 259 and 2 is 260.
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("oil_temper")); 
            items.Add(Res2Str("discharge_temper"));
            // This always returns 3 for a list that is not null.
            return items.Count();
        }

        /// <summary>
        /// 대쉬보드에 설정된 그래프 설정 항목의 주소를 반환한다.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index other than 0, 1 or 2, so callers can spot an
            // unknown item.
            ushort result = 0xFFFF;
            if (index == 0) result = 258;
            else if (index == 1) result = 259;
            else if (index == 2) result = 260;
            return result;
        }

        /// <summary>
        /// 프로토콜의 패킷 전송 간격을 소스보다 드문드문 전송할 경우 추가 패킷을 전송하기 위한 패킷의 개수를 반환한다.
        /// </summary>
        /// <returns></returns>
        public int GetPollingDataCount()
        {
            // -1 tells the caller that this protocol adds no polling packets. GetPollingData
            // returning null matches this.
            return -1;
        }

        /// <summary>
        /// 추가하여 전송할 패킷을 반환한다.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        /// <summary>
        /// 설정 변경된 제어 데이터를 처리하기 위한 임시 코드...
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Always false, so received packets are never handled here.
            return false;
        }

        /// <summary>
        /// 일보 출력 관련 추가 설정 중에 출력시, 페이지 영역을 설정하여 반환한다.
        /// </summary>
        /// <returns></returns>
        public int GetPrintPageWidth()
        {
            // 250 is the sum of the column widths drawn in PrintLogData: 100 for temperature, 100
            // for oil temperature and 50 for discharge.
            return 250;
        }

        /// <summary>
        /// 콘트롤러의 일보 데이터를 GDI 로 출력한다.
        /// </summary>
        /// <param name="g">System.Drawing.Graphics 인스턴스</param>
        /// <param name="controller">콘트롤러 정보</param>
        /// <param name="logValues">일보 출력을 위한 로그 데이터</param>
        /// <param name="leftOffset">출력을 시작할 위치의 x</param>
        /// <param name="PageNo">출력될 페이지 번호</param>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // The header takes 30 units for the name from y 70, then 20 for group titles at 100
            // and 20 for setting/measure labels at 120. Data starts at 140.
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oil_temper"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge_temper"), g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;
            int dataOffset = topOffset;

            // bAll is passed to PrintLogDataItem. Here it picks a 100-wide step for two-column
            // groups and 50 for discharge, which has a measure column only.
            bool bAll = true;
            PrintLogDataItem(g, 258, logValues, leftOffset, topOffset, bAll, PageNo);
            // After temperature the x position moves by 100, so oil temperature starts at
            // leftOffset + 100 and discharge at + 200, matching the header columns.
            leftOffset += (bAll) ? 100 : 50;
            bAll = true;
            PrintLogDataItem(g, 259, logValues, leftOffset, topOffset, bAll, PageNo);
            leftOffset += (bAll) ? 100 : 50;
            bAll = false;
            PrintLogDataItem(g, 260, logValues, leftOffset, topOffset, bAll, PageNo);
        }

        /// <summary>
        /// 프로토콜의 콘트롤러 상세 데이터 출력 DetailView 객체를 반환한다. (컨넥터 클릭시 팝업)
        /// </summary>
        /// <param name="controller">콘트롤러 정보</param>
        /// <returns>프로토콜의 DetailView 객체 인스턴스</returns>
        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI is called before returning, so callers receive a view that is already
            // built.
            BaseDetailView dv = new DV_SCCoolerBitzerIntegratedV451(controller, controller.Name);
            dv.InitializeUI();
            return dv;
        }

        /// <summary>
        /// 모니터링 화면에 사용되는 ControllerItem 객체를 반환한다.
        /// </summary>
        /// <param name="controller">콘트롤러 정보</param>
        /// <returns>컨트롤러 아이템 객체 인스턴스를 반환한다.</returns>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Three value slots start with the placeholder "-0℃" until UpdateUIForControllerItem
            // writes real readings.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper"), "-0℃",
                Res2Str("oil_temper"), "-0℃",
                Res2Str("discharge_temper"), "-0℃",
                "", "", 3, false, false, false);
        }

        /// <summary>
        /// 모니터링 화면에 출력되는 ControllerItem 객체에 패킷 응답이 없을 경우의 데이터를 출력한다.
        /// </summary>
        /// <param name="item">컨트롤러 아이템 객체 인스턴스</param>
        /// <param name="controller">콘트롤러 정보</param>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Resetting through the item itself keeps the no-reply display in one place on
            // ControllerItem.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// 모니터링 화면에 출력되는 ControllerItem 객체에 응답된 데이터를 출력한다.
        /// </summary>
        /// <param name="item">컨트롤러 아이템 객체 인스턴스</param>
        /// <param name="controller">콘트롤러 정보</param>
        /// <param name="packet">전체 수집된 데이터</param>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] fv = new byte[2];

            #region > 설정온도...
            // Each reading is a two-byte pair with the high byte first. Swapping into fv makes
            // BitConverter read it correctly on a little-endian host. For example, bytes 0x00,
            // 0xFA give 250, shown as "25.0℃".
            fv[0] = packet[120];
            fv[1] = packet[119];
            // Int16 keeps negative readings: bytes 0xFF, 0xCE give -50, shown as "-5.0℃".
            short ftemp = BitConverter.ToInt16(fv, 0);
            item.Value1Current = string.Format("{0:F1}℃", ftemp * 0.1);
            #endregion

            #region > (ID54) 오일온도...
            // Oil temperature is shown only while byte 54 is non-zero; otherwise the slot is
            // hidden and its previous text is left alone.
            if (packet[54] > 0)
            {
                item.IsShowValue2 = true;
                fv[0] = packet[122];
                fv[1] = packet[121];
                ftemp = BitConverter.ToInt16(fv, 0);
                item.Value2Current = string.Format("{0:F1}℃", ftemp * 0.1);
            }
            else
            {
                item.IsShowValue2 = false;
            }
            #endregion

            #region > (ID80) 토출온도...
            // Discharge is gated by byte 80 and read as UInt16, so a high byte of 0x80 or more
            // shows a large positive value rather than a negative one.
            if (packet[80] > 0)
            {
                item.IsShowValue3 = true;
                fv[0] = packet[124];
                fv[1] = packet[123];
                ushort temperTemp = BitConverter.ToUInt16(fv, 0);
                item.Value3Current = string.Format("{0:F1}℃", temperTemp * 0.1);
            }
            else
            {
                item.IsShowValue3 = false;
            }
            #endregion

            // Running and warning come from flags already set on the controller, not from this
            // packet. IsConnected is set true because a reply arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// 평면도 화면에 사용되는 BaseFloorPlanPanel 객체에 응답된 데이터를 출력한다.
        /// </summary>
        /// <param name="panel">BaseFloorPlanPanel 객체 인스턴스</param>
        /// <param name="controller">콘트롤러 정보</param>
        /// <param name="packet">전체 수집된 데이터</param>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // The floor-plan update is delegated to the FPP_SCDDC400RHSNCSHV451001 singleton,
            // passing the panel, controller and packet unchanged.
            FPP_SCDDC400RHSNCSHV451001.Instance.UpdateFPP(panel, controller, packet);
        }
        #region Etc methods...
        /// <summary>
        /// 콘트롤러를 운전 및 운전 정지 제어를 위한 패킷을 전송한다.
        /// </summary>
        /// <param name="controller">콘트롤러 정보</param>
        /// <param name="bRun">true : 운전, false : 운전 정지</param>
        public void RunControl(Controller controller, bool bRun)
        {
            // Delegates to the XProtocolManager singleton with address 251, 1 and the bRun flag.
            // The "Run" and "Stop" strings label the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 251, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// 콘트롤러의 시계를 설정한다. (이 콘트롤러는 지원하지 않음)
        /// </summary>
        /// <param name="controller">콘트롤러 정보</param>
        public void SetClock(Controller controller)
        {
        }
        #endregion
    }
}
