/*
 * Adapts one humidifier controller type to the shared protocol interface and serves it as a
 * single, lazily created instance. Status packets are decoded from fixed byte positions: byte 40
 * bit 0 gives the running state, bytes 41 and 42 hold warning bits, and bytes 47 to 50 give the
 * two floor plan tile readings. Trend handling has two phases. TrendDataLogging is called per
 * sample to fold the scaled current and humidity readings from recent_data into
 * controller.loggingDataForStatus slots 0 and 1, and SummaryTrendData later turns those slots into
 * trend items keyed 222 and 223 and clears the buffer. The same two keys, written 0xde and 0xdf
 * elsewhere, index the stored log arrays that ExcelPrintData and PrintLogData lay out as setting
 * and measured columns, while GetControllingString turns a register address and value into a
 * change-log sentence.
 */
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using XControls;
using XProtocol.DetailView;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Res2Str, SetExcelText, DrawTextWithRect, SetBorderAround, the fonts and the DAILY_REPORT
    /// counts used below are inherited from BaseProcessProtocolData, since this class does not
    /// declare them.
    /// </summary>
    public class PT_HCHumidifierV190 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Number of values the controller tile shows (current and humidity).
        /// </summary>
        private static class ConnectionMode
        {
            /// <summary>
            /// Its only use is as the final constructor argument of ControllerItem in
            /// GetControllerItem.
            /// </summary>
            public const int ConnectionMode_FPP = 2;
        }

        /// <summary>
        /// Declared volatile so that a thread skipping the lock in Instance sees a fully published
        /// object rather than a stale null.
        /// </summary>
        private static volatile PT_HCHumidifierV190 _instance = null;
        /// <summary>
        /// Lock object that guards the one-time creation in Instance.
        /// </summary>
        private static object syncRoot = new Object();

        #region < Public Methods >
        public static PT_HCHumidifierV190 Instance()
        {
            // This first check avoids taking the lock on every call once the instance exists.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // This second check inside the lock stops two threads that both saw null from
                    // each building an instance; the later thread finds the field already set.
                    if (_instance == null)
                        _instance = new PT_HCHumidifierV190();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the change-log text for a write of value to register address; itemName and
        /// itemUnit come from the caller, and controller is not read. Addresses outside the cases
        /// below, and values a case does not list (for example 0xcb with 3, or 0xcd with 5), return
        /// an empty string.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string _retString = string.Empty;

            switch (address)
            {
                // These are plain numeric settings, so the value is printed as given, followed by
                // the unit. For example, value 12.5 with unit A yields itemName, the changed text,
                // then 12.5A.
                case (ushort)0xc8:   // 시스템 전류 설정값 (200)
                case (ushort)0xc9:   // 비례범위설정값 (201)
                case (ushort)0xca:   // 과전류설정값 (202)
                case (ushort)0xce:   // 동작출력설정값 (206)
                case (ushort)0xd4:   // 제어 설정값 (212)
                case (ushort)0xd5:   // 동작온도 설정 온도 (213)
                case (ushort)0xd8:   // 미작동 설정 온도 (216)
                case (ushort)0xd9:   // 힉스필터 청소 설정값 (217)
                    _retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // For these registers 0 means the feature is off, so the unused text replaces the
                // number; any other value is printed with its unit.
                case (ushort)0xcf:   // 동작온도 증가량 설정값 (207)
                case (ushort)0xd2:   // 수위감지모니터 사용 설정값 (210)
                case (ushort)0xd3:   // 가습모니터 사용 설정값 (211)
                    if (value == 0)
                        _retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        _retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // This is an enumerated setting: 0 maps to the unused text, and 1 and 2 map to
                // fixed labels, with no unit shown for any of them.
                case (ushort)0xcb:   // 습도측정기사용설정값 (203)
                    if (value == 0)
                        _retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        _retString = string.Format("{0} 변경 : 통신", itemName);
                    else if (value == 2)
                        _retString = string.Format("{0} 변경 : 레코드", itemName);
                    break;

                case (ushort)0xcc:   // 가습기 제어방식 설정값 (204)
                    if (value == 0)
                        _retString = string.Format("{0} 변경 : 레코드", itemName);
                    else if (value == 1)
                        _retString = string.Format("{0} 변경 : 비례", itemName);
                    break;

                // Values 0 to 4 select one of five rated-voltage labels; the raw numeric value
                // itself is never printed.
                case (ushort)0xcd:   // 가습기정격전압 설정값 (205)
                    if (value == 0)
                        _retString = string.Format("{0} 변경 : 220V", itemName);
                    else if (value == 1)
                        _retString = string.Format("{0} 변경 : 380V", itemName);
                    else if (value == 2)
                        _retString = string.Format("{0} 변경 : 440V", itemName);
                    else if (value == 3)
                        _retString = string.Format("{0} 변경 : 460V", itemName);
                    else if (value == 4)
                        _retString = string.Format("{0} 변경 : 480V", itemName);
                    break;

                // This is a two-state setting: 0 yields the unused text and 1 the used text.
                case (ushort)0xd0:   // 급수펌프 운전 설정 설정값 (208)
                    if (value == 0)
                        _retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        _retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;

                case (ushort)0xd1:   // 급수펌프 조작 설정값 (209)
                    if (value == 0)
                        _retString = string.Format("{0} 변경 : 수동", itemName);
                    else if (value == 1)
                        _retString = string.Format("{0} 변경 : 자동", itemName);
                    break;

                // For these two registers 9.9 is the value that means unused. For example, 9.9
                // shows the unused text, while 5 prints 5 followed by its unit.
                case (ushort)0xd6:   // 가습강제출력 설정값 (214)
                case (ushort)0xd7:   // 가습강제출력시간 설정값 (215)
                    if (value == 9.9)
                        _retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        _retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }

            return _retString;
        }

        /// <summary>
        /// Fills items with the active warnings decoded from bits of data[42] and data[41], keyed
        /// by a fixed detail index from 0 to 10, and returns how many were found. It returns -1
        /// without touching anything when items is null; otherwise items is cleared first so that
        /// warnings from an earlier call do not remain. data must hold at least 43 bytes.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            // detail_index : 0 <-- 누수경보
            // detail_index : 1 <-- 저습경보
            // detail_index : 2 <-- 고습경보
            // detail_index : 3 <-- 습도센서경보

            var offset = 42;
            // Byte 42 uses bits 0, 5, 6 and 7 for indices 0 to 3; bits 1 to 4 are not mapped. For
            // example, data[42] = 0x21 sets bits 0 and 5, which adds indices 0 and 1.
            if ((data[offset] & (1 << 0)) > 0)
                items.Add(0, "누수경보");
            if ((data[offset] & (1 << 5)) > 0)
                items.Add(1, "저습경보");
            if ((data[offset] & (1 << 6)) > 0)
                items.Add(2, "고습경보");
            if ((data[offset] & (1 << 7)) > 0)
                items.Add(3, "습도센서경보");

            // detail_index : 4 <-- 전류부족
            // detail_index : 5 <-- 배수경보
            // detail_index : 6 <-- 과전류경보
            // detail_index : 7 <-- 급수부족
            // detail_index : 8 <-- 급수점검
            // detail_index : 9 <-- 수위봉결선점검
            // detail_index : 10 <-- 가습점검
            offset = 41;
            // Byte 41 bits 0 to 6 map in order to indices 4 to 10; bit 7 is not mapped. For
            // example, data[41] = 0x0C sets bits 2 and 3, which adds indices 6 and 7.
            if ((data[offset] & (1 << 0)) > 0)
                items.Add(4, "전류부족");
            if ((data[offset] & (1 << 1)) > 0)
                items.Add(5, "배수경보");
            if ((data[offset] & (1 << 2)) > 0)
                items.Add(6, "과전류경보");
            // Index 7 takes its text from the resource lookup instead of a fixed string.
            if ((data[offset] & (1 << 3)) > 0)
                items.Add(7, Res2Str("water_shortage"));
            if ((data[offset] & (1 << 4)) > 0)
                items.Add(8, "급수점검");
            if ((data[offset] & (1 << 5)) > 0)
                items.Add(9, "수위봉결선점검");
            if ((data[offset] & (1 << 6)) > 0)
                items.Add(10, "가습점검");

            // Each index is added at most once per call, so the count equals the number of set
            // mapped bits, somewhere from 0 to 11.
            return items.Count();
        }

        /// <summary>
        /// The running state is bit 0 of data[40] alone, and the other bits are ignored, so both
        /// 0x01 and 0xFF report running.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            if ((data[40] & (1 << 0)) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Reports a warning when data[41] or data[42], the two bytes CheckWarningData decodes, is
        /// nonzero.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            if (data[41] > 0 || data[42] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Adds the current sample to two running statistics in controller.loggingDataForStatus:
        /// slot 0 from recent_data[22] and slot 1 from recent_data[23], each scaled by 0.1. It is
        /// called once per sample before SummaryTrendData, which reads the max, min, sum and count
        /// kept here.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            // 시스템 전류
            int index = 0;
            // The raw value is in tenths, so 153 becomes 15.3.
            double dbValue = controller.recent_data[22] * 0.1;

            // The first sample in a slot with count 0 seeds max, min and sum directly, so values
            // left from an earlier period cannot affect the new extremes.
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = dbValue;
                controller.loggingDataForStatus[index].min = dbValue;
                controller.loggingDataForStatus[index].sum = dbValue;
            }
            else
            {
                // Later samples widen the range and add to the sum. For example, samples 15.3,
                // 14.8 and 15.5 leave max 15.5, min 14.8 and sum 45.6.
                if (dbValue > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = dbValue;

                if (dbValue < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = dbValue;

                controller.loggingDataForStatus[index].sum += dbValue;
            }

            // count is raised after both branches, so it matches the number of samples folded into
            // the slot.
            controller.loggingDataForStatus[index].count++;

            // 현재 습도
            index = 1;
            // Slot 1 uses the same accumulation with recent_data[23] in tenths, so 455 becomes
            // 45.5.
            dbValue = controller.recent_data[23] * 0.1;

            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = dbValue;
                controller.loggingDataForStatus[index].min = dbValue;
                controller.loggingDataForStatus[index].sum = dbValue;
            }
            else
            {
                if (dbValue > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = dbValue;

                if (dbValue < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = dbValue;

                controller.loggingDataForStatus[index].sum += dbValue;
            }

            controller.loggingDataForStatus[index].count++;
        }

        /// <summary>
        /// Converts the accumulated statistics into trend items, then clears the buffer and
        /// restarts the logging period; it is meant to follow a series of TrendDataLogging calls. A
        /// slot with no samples adds no item, but the clear and the time reset still happen.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;
            Common.TrendLogItems items = new Common.TrendLogItems(controller);
            int logIndex = 0;

            // 전류
            logIndex = 0;
            if (controller.loggingDataForStatus[logIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[logIndex].min;
                min = Math.Round(min, 1);
                // The average is sum divided by count; for example, sum 45.6 over count 3 gives
                // 15.2 after rounding to one decimal. The count > 0 guard above prevents a
                // division by zero.
                avg = controller.loggingDataForStatus[logIndex].sum / controller.loggingDataForStatus[logIndex].count;
                avg = Math.Round(avg, 1);
                // Item 222 carries max, avg and min plus a setting value looked up in ADTMASK. The
                // row is recent_data[5] capped at 2, and the column is recent_data[0], which must
                // be below 46. The table entry is in tenths and is scaled and rounded; for
                // example, recent_data[5] = 4 selects row 2.
                items.AddTrendItem((ushort)222, max, avg, min, Math.Round(ADTMASK[controller.recent_data[5] > 2 ? 2 : controller.recent_data[5], controller.recent_data[0]] * 0.1, 1), true);
            }

            // 습도
            logIndex = 1;
            if (controller.loggingDataForStatus[logIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[logIndex].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[logIndex].sum / controller.loggingDataForStatus[logIndex].count;
                avg = Math.Round(avg, 1);
                // Item 223 takes its setting directly from recent_data[1] in tenths, with no
                // lookup and no rounding.
                items.AddTrendItem((ushort)223, max, avg, min, controller.recent_data[1] * 0.1, true);
            }

            // The buffer is cleared only after both items have read from it.
            controller.ClearLoggingBuffer();

            // Marks the start of the next logging period with the local time.
            controller.first_data_logging_time = DateTime.Now;
            return items;
        }

        /// <summary>
        /// Writes one controller's block into the daily report sheet starting at column datum,
        /// drawing the header layout first and then the values. On success datum advances by 4, the
        /// width of the block, so the next controller lands to its right. Any exception returns
        /// false and leaves datum unchanged, because the increment comes last.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<UInt16, Common.LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);
                datum += 4;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the export layout as a current group and a humidity group. Each group has a
        /// setting column (flag true) and a measured column (flag false), bound to trend keys 0xde
        /// and 0xdf, which are the 222 and 223 produced by SummaryTrendData.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            var group = controller.Name;
            var items = new Common.ExcelDraw.ExcelTrenditems[]
                {
                    new Common.ExcelDraw.ExcelTrenditems("전류", new Common.ExcelDraw.ExcelTrenditem[]
                                                                {
                                                                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 0xde, true),
                                                                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 0xde, false),
                                                                }),
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("humi"), new Common.ExcelDraw.ExcelTrenditem[]
                                                                {
                                                                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 0xdf, true),
                                                                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 0xdf, false),
                                                                }),
                };

            return new Common.ExcelDraw.ExcelTrendGroup(group, items);
        }

        #region < Private Methods >
        #region < Excel >
        /// <summary>
        /// Draws the fixed header and borders for one four-column block, columns datum to datum+3.
        /// Row 4 holds the merged controller name, row 5 the two merged group titles and row 6
        /// alternating setting and measured labels. Data rows run from 7 to 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayout(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            var index = datum + 3;
            // GetAddress takes row and column pairs, so this merges row 4 across the whole block;
            // for example, datum 2 covers columns 2 to 5.
            var adress = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, index);
            ws.Cells[adress].Merge = true;
            SetExcelText(ws, adress, 10, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            index = datum;
            // The ++index inside the call makes this span datum to datum+1 and the next call span
            // datum+2 to datum+3, leaving index at datum+3.
            adress = OfficeOpenXml.ExcelCellBase.GetAddress(5, index, 5, ++index);
            ws.Cells[adress].Merge = true;
            SetExcelText(ws, adress, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "전류");

            adress = OfficeOpenXml.ExcelCellBase.GetAddress(5, ++index, 5, ++index);
            ws.Cells[adress].Merge = true;
            SetExcelText(ws, adress, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            // Row 6 labels are written left to right, with index advanced by a prefix increment
            // before each address after the first.
            index = datum;
            adress = OfficeOpenXml.ExcelCellBase.GetAddress(6, index);
            SetExcelText(ws, adress, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));

            // The width is set on column index + 1, so across the four labels columns datum+1 to
            // datum+4 each get 6.63.
            ws.Column(index + 1).Width = 6.63;

            adress = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++index);
            SetExcelText(ws, adress, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));

            ws.Column(index + 1).Width = 6.63;

            adress = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++index);
            SetExcelText(ws, adress, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));

            ws.Column(index + 1).Width = 6.63;

            adress = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++index);
            SetExcelText(ws, adress, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));

            ws.Column(index + 1).Width = 6.63;

            int index2 = datum + 3;
            // Draws a thin outline around the whole block, from the title row down to the last
            // data row.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum), OfficeOpenXml.ExcelCellBase.GetAddress(4, index2), OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index2), ExcelBorderStyle.Thin);

            index2 = datum + 3;
            adress = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, index2);
            ws.Cells[adress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[adress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            index2 = datum;
            index2 += 3;
            adress = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, index2);
            ws.Cells[adress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            index2 = datum;
            // index2 is datum+1 here, the last column of the current group, so its right edge
            // marks the boundary between the two groups.
            adress = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++index2, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index2);
            ws.Cells[adress].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            adress = OfficeOpenXml.ExcelCellBase.GetAddress(5, index2, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index2);
            ws.Cells[adress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            var hourIndex = Convert.ToChar((datum + 3));
            // Adds dotted separators under each data row except the last, which is bounded by the
            // outline.
            for (int i = 0; i < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                adress = OfficeOpenXml.ExcelCellBase.GetAddress((i + 7), datum, (i + 7), hourIndex);
                ws.Cells[adress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the data rows of the block from the stored logs: record i goes to row i + 7, with
        /// current in columns datum and datum+1 and humidity in datum+2 and datum+3. The guide
        /// value goes in the setting column and avg in the measured column, and records whose bSet
        /// is false stay blank. A missing key skips its group, and each array must have at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintData(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<UInt16, Common.LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int index = datum;
            string adress = string.Empty;
            Common.LogValue[] val;

            // 전류
            if (logValues.ContainsKey(222))
            {
                val = null;
                if (logValues.TryGetValue(222, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (val[i].bSet)
                            {
                                adress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, index);
                                SetExcelText(ws, adress, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, val[i].guide);

                                adress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, index + 1);
                                SetExcelText(ws, adress, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, val[i].avg);
                            }
                        }
                    }
                }
            }

            // Moves to the humidity pair; for example, datum 2 gives columns 4 and 5.
            index += 2;

            // 습도
            if (logValues.ContainsKey(223))
            {
                val = null;
                if (logValues.TryGetValue(223, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (val[i].bSet)
                            {
                                adress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, index);
                                SetExcelText(ws, adress, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, val[i].guide);

                                adress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, index + 1);
                                SetExcelText(ws, adress, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, val[i].avg);
                            }
                        }
                    }
                }
            }
        }
        #endregion < Excel >

        #region < Log for Print >
        /// <summary>
        /// Lists the trend item names in the order GetTrendDataItemAddress maps them, with position
        /// 0 for current and position 1 for humidity. It returns -1 when items is null; otherwise
        /// it clears items and returns 2.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add("전류");
            items.Add(Res2Str("humi"));

            return items.Count();
        }

        /// <summary>
        /// 트렌드 페이지 값 읽어올 Address
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            // UInt16.MaxValue is what any index other than 0 or 1 gets back.
            UInt16 _reterVal = UInt16.MaxValue;

            switch (index)
            {
                case 0:
                    // 222 and 223 are the same keys that SummaryTrendData writes and the Excel and
                    // print code read.
                    _reterVal = 222;
                    break;

                case 1:
                    _reterVal = 223;
                    break;
            }

            return _reterVal;
        }
        #endregion < Log for Print >
        #endregion < Private Methods >
        #endregion < Public Methods >

        #region < Poperty >
        #endregion < Poperty >

        /// <summary>
        /// 폴링에 필요한 패킷수
        /// 폴링에 필요한 패킷을 리턴하는 메소드를 구현하고
        /// 폴링에 필요한 패킷수를 리턴해야 함
        /// 그렇지 않으면 XMessageManager의 Polling()에서 제어기 폴링을 할 수 없음
        /// </summary>
        /// <returns></returns>
        public int GetPollingDataCount()
        {
            return -1; //없음
        }

        /// <summary>
        /// 폴링에 필요한 패킷을 리턴
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            // Returns false for any packet without reading it.
            return false;
        }

        #region < Log for Print >
        public int GetPrintPageWidth()
        {
            // 200 equals the four 50-unit columns that PrintLogData draws.
            return 200;
        }

        /// <summary>
        /// PageNo : 1 BaseIndex
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="logs"></param>
        /// <returns></returns>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<UInt16, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Draws one printed page for this controller: the title at y 70, group titles at 100,
            // setting and measured labels at 120, then one 20-high row per record from 140, in
            // four 50-wide columns from leftOffset. PageNo arrives 1-based; the final page shows
            // DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE rows and the other pages show
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE rows.
            int nTop = 70;
            int width = GetPrintPageWidth();
            int index;
            int nItemCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // This check runs before the conversion below, so it compares the 1-based page number.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                nItemCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            
            // Converts to a 0-based page so the record offset is PageNo times the per-page count;
            // for example, page 2 starts at record DAILY_REPORT_RECORD_COUNT_PER_PAGE. A PageNo of
            // 0 passed in stays 0.
            if (PageNo != 0)
                PageNo -= 1;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, nTop, width, 30, mSFAlignmentCenter);

            nTop += 30;
            DrawTextWithRect("전류", g, mNormalFont, leftOffset, nTop, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, nTop, 100, 20, mSFAlignmentCenter);

            nTop += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, nTop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, nTop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, nTop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, nTop, 50, 20, mSFAlignmentCenter);

            nTop += 20;
            // Remembers the first data row so the humidity columns can restart there after the
            // current columns are drawn.
            int nPotinY = nTop;

            // 전류
            if (logValues.ContainsKey(0xde))
            {
                Common.LogValue[] val = null;
                if (logValues.TryGetValue(0xde, out val))
                {
                    if (val != null)
                    {
                        for (index = 0; index < nItemCount; index++)
                        {
                            // Records with bSet false get empty boxes instead of text, which keeps
                            // the grid complete.
                            if (val[index + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(val[index + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset, nTop, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(val[index + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 50, nTop, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset, nTop, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, nTop, 50, 20);
                            }

                            nTop += 20;
                        }
                    }
                }
            }
            else
            {
                // With no log for current, every row still gets empty boxes so the column lines up
                // with the humidity side.
                for (index = 0; index < nItemCount; index++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, nTop, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, nTop, 50, 20);

                    nTop += 20;
                }
            }

            // Rewinds to the first data row, because the humidity pair sits at leftOffset + 100
            // and leftOffset + 150 on the same rows.
            nTop = nPotinY;
            // 습도
            if (logValues.ContainsKey(0xdf))
            {
                Common.LogValue[] val = null;
                if (logValues.TryGetValue(0xdf, out val))
                {
                    if (val != null)
                    {
                        for (index = 0; index < nItemCount; index++)
                        {
                            if (val[index + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(val[index + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset + 100, nTop, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(val[index + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 150, nTop, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, nTop, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, nTop, 50, 20);
                            }

                            nTop += 20;
                        }
                    }
                }
            }
            else
            {
                for (index = 0; index < nItemCount; index++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, nTop, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, nTop, 50, 20);

                    nTop += 20;
                }
            }
        }
        #endregion < Log for Print >

        #region < Menu of Controller >
        #region < DetailView of Controller >
        public BaseDetailView GetDetailView(Common.Controller controller)
        {
            // InitializeUI runs before the view is returned, so callers receive a view that is
            // already built.
            var view = new DV_HCHumidifierV190(controller, controller.Name);
            view.InitializeUI();
            return view;
        }
        #endregion < DetailView of Controller >

        #region < FloorPlanPanel of Controller >
        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            // The tile starts with placeholder readings for its two values, which
            // UpdateUIForControllerItem overwrites once a packet arrives; the unused label slots
            // are empty strings.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, "전류", " -0A", Res2Str("humi"), "-0%", "", "", "", "", ConnectionMode.ConnectionMode_FPP);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            // Resetting is left entirely to the item, and controller is not read.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            // Each reading is a signed 16-bit value sent high byte first, at packet[47..48] and
            // packet[49..50]. The bytes are swapped into bb for BitConverter, which on a
            // little-endian host reads bb[0] as the low byte. For example, packet[47] = 0x01 and
            // packet[48] = 0x2C give 300, shown as 30.0A.
            byte[] bb = new byte[2];
            short val = 0;

            bb[0] = packet[48];
            bb[1] = packet[47];
            val = BitConverter.ToInt16(bb, 0);
            item.Value1Current = $"{val * 0.1:F1}A";

            // Humidity uses the same layout: 0x01C7 = 455 shows 45.5%, and a negative raw value
            // such as 0xFFF6 shows -1.0%.
            bb[0] = packet[50];
            bb[1] = packet[49];
            val = BitConverter.ToInt16(bb, 0);
            item.Value2Current = $"{val * 0.1:F1}%";

            // The running and warning flags are copied from the controller rather than decoded
            // from this packet, and receiving a packet marks the tile connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Floor plan updates are delegated to the shared BaseFPPProcess instance.
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion < FloorPlanPanel of Controller >

        #region < Controll of Controller >

        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Passes register 0xda, the value 1, the requested state and the Run and Stop labels
            // to XProtocolManager.ChangeBit.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0xda, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {
        }
        #endregion < Controll of Controller >
        #endregion < Menu of Controller >

        #region < Member Variable >

        /// <summary>
        /// Lookup table for the current setting value in SummaryTrendData, 3 rows by 46 columns and
        /// read as [row, column], with the row capped at 2 there.
        /// </summary>
        private ushort[,] ADTMASK = new ushort[3, 46] //운전 3가지, TOTAL 46단
        {
            { 0x13, 0x13, 0x26, 0x39, 0x4c, 0x5F, 0x72, 0x85, 0x98, 0xAB, 0xBE, 0xD1, 0xDA, 0xE3, 0xEC, 0xF5, 0xFE, 0x107, 0x110, 0x119, 0x122, 0x12B, 0x134, 0x13D, 0x146, 0x14F, 0x158, 0x161, 0x16A, 0x173, 0x17C, 0x185, 0x18E, 0x197, 0x1A0, 0x1A9, 0x1B2, 0x1BB, 0x1C4, 0x1CD, 0x1D6, 0x1DF, 0x1E8, 0x1F1, 0x1FA, 0x203 },    //0.1A
            { 0x0B, 0x0B, 0x16, 0x21, 0x2C, 0x37, 0x42, 0x4D, 0x58, 0x63, 0x6E, 0x79, 0x84, 0x8f, 0x9a, 0xA5, 0xB0, 0xBB, 0xC6, 0xD1, 0xDC, 0xE7, 0xF2, 0xFD, 0x108, 0x113, 0x11E, 0x129, 0x134, 0x13F, 0x14A, 0x155, 0x160, 0x16B, 0x176, 0x181, 0x18C, 0x197, 0x1A2, 0x1AD, 0x1B8, 0x1C3, 0x1CE, 0x1D9, 0x1E4, 0x1EF},    //0.1A
            { 0x09, 0x09, 0x13, 0x1C, 0x26, 0x2F, 0x39, 0x42, 0x4C, 0x55, 0x5F, 0x68, 0x72, 0x7B, 0x85, 0x8E, 0x98, 0xA1, 0xAB, 0xB4, 0xBE, 0xC7, 0xD1, 0xDA, 0xE4, 0xED, 0xF7, 0x100, 0x10A, 0x113, 0x11D, 0x126, 0x130, 0x139, 0x143, 0x14C, 0x156, 0x15F, 0x169, 0x172, 0x17C, 0x185, 0x18F, 0x199, 0x1A3, 0x1AC },     //0.1A
        };
        #endregion < Member Variable >
    }
}
