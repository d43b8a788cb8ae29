/*
 * Describes one controller model to the monitoring program. It turns register writes into
 * change-log text, decodes run and alarm bits from polled data, builds the list, detail and
 * floor-plan views, writes daily Excel and printed reports, sets the controller clock and exports
 * status records. One shared instance is reached through Instance(), and all per-controller state
 * lives on the Controller passed into each call. The trend path uses the single item address 255:
 * TrendDataLogging accumulates the measured value on each poll, SummaryTrendData turns the totals
 * into max/avg/min and clears them, and the report methods read the 255 entry back from the log
 * dictionary. Temperatures travel as signed tenths of a degree and are scaled by 0.1 wherever they
 * are shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Common;
using Util;
using OfficeOpenXml;
using System.Drawing;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol {
    /// <summary>
    /// Holds no per-controller fields, so the one instance can serve every controller of this
    /// model; everything it reads or changes is reached through the Controller argument.
    /// </summary>
    class PT_UC1CycleSepV342 : BaseProcessProtocolData, IProcessProtocolData {
        // 싱글톤 인스턴스
        private static volatile PT_UC1CycleSepV342 _instance = null;
        // 공유 자원의 보호를 위한 임계구역 선언
        private static object syncRoot = new Object();

        // 자원 관리를 입한 싱글톤 인스턴스 생성
        public static PT_UC1CycleSepV342 Instance() {
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner test stops two threads that both passed the outer test from each creating
            // an instance; volatile makes the assigned reference visible to threads that never
            // take the lock.
            if (_instance == null) {
                lock (syncRoot) {
                    if (_instance == null) _instance = new PT_UC1CycleSepV342();
                }
            }
            return _instance;
        }
        #region IProcessProtocolData 멤버
        /// <summary>
        /// Builds the change-log line "name changed : text" for a write to the given register
        /// address. Plain numeric registers print the value with its unit, and coded registers
        /// print a localized word for each known code. An address not listed here, or a code value
        /// with no matching branch, leaves the result as String.Empty.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value) {
            String retStr = String.Empty;

            switch (address) {
                case 200:
                case 201:
                case 227:
                case 228:
                case 230:
                case 231:
                case 234:
                case 235:
                case 236:
                case 280:
                case 281:
                case 282:
                case 283:
                case 284:
                case 285:
                case 286:
                case 287:
                case 288:
                case 289:
                case 290:
                case 291:
                case 292:
                case 293:
                case 294:
                case 295:
                case 296:
                case 297:
                case 298:
                    // These registers are always shown as the raw value followed by the unit, e.g.
                    // value 5 with unit "℃" gives "name changed : 5℃".
                    retStr = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 202:
                case 203:
                case 204:
                case 208:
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
                case 262:
                case 263:
                case 264:
                    // For this group, zero means the function is switched off, so "unused" is
                    // shown in place of "0" with its unit.
                    if (value == 0) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else retStr = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 205:
                    // Only codes 0, 1 and 2 have a word; any other value gives an empty string
                    // because the comparison is exact on the double.
                    if (value == 0) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else if (value == 2) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mixing"));
                    break;

                case 210:
                    // Zero means unused and -1 is shown as the fixed text "LP"; every other value
                    // is printed with its unit.
                    if (value == 0) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == -1) retStr = String.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else retStr = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 224:
                    if (value == 0) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 2) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 3) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
                    break;

                case 225:
                    if (value == 0) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle_temp"));
                    else if (value == 3) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                    else if (value == 4) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    else if (value == 5) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    else if (value == 6) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_temp"));
                    break;

                case 226:
                    if (value == 0) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    else if (value == 1) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_temp"));
                    else if (value == 3) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    break;

                case 229:
                    if (value == 0) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;

                case 237:
                case 238:
                    // -501 is the "unused" marker for these two registers.
                    // UpdateUIForControllerItem reads the same marker from addresses 237 and 238
                    // to hide the list values.
                    if (value == -501) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else retStr = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 265:
                    if (value == 0) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("stop_whole_system"));
                    else if (value == 1) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("indivisual_stop"));
                    break;

                case 266:
                    // The code is a size index rather than a count: 0, 1 and 2 display as 32, 64
                    // and 128 followed by the localized "count" word.
                    if (value == 0) retStr = String.Format("{0} {1} : 32{2}", itemName, Res2Str("changed"), Res2Str("count"));
                    else if (value == 1) retStr = String.Format("{0} {1} : 64{2}", itemName, Res2Str("changed"), Res2Str("count"));
                    else if (value == 2) retStr = String.Format("{0} {1} : 128{2}", itemName, Res2Str("changed"), Res2Str("count"));
                    break;

                case 278:
                    if (value == 0) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("door"));
                    else if (value == 1) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dp_fan"));
                    break;

                case 279:
                    if (value == 0) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("stop"));
                    else if (value == 1) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("run"));
                    break;

                case 209:
                    // Only zero is normal control; any nonzero value, not just 1, is reported as
                    // output off.
                    if (value == 0) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("normal_control"));
                    else retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("output_off"));
                    break;

                case 211:
                case 212:
                case 213:
                case 214:
                    // These mode names are fixed text, not resource strings, so they read the same
                    // in every language; codes above 8 give an empty string.
                    if (value == 0) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OP");
                    else if (value == 1) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "INT");
                    else if (value == 2) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OC");
                    else if (value == 3) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "RP");
                    else if (value == 4) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "DEF");
                    else if (value == 5) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "RM");
                    else if (value == 6) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "LOCK");
                    else if (value == 7) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "DOOR");
                    else if (value == 8) retStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "DPF");
                    break;
            }

            // Callers get String.Empty, not null, when nothing matched.
            return retStr;
        }
        /// <summary>
        /// Decodes the 16 alarm bits of register 245 into items, keyed 0–15 with localized names.
        /// The list is cleared first, so repeated calls never hit a duplicate key. Returns the
        /// number of active alarms, or -1 when items is null.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items) {
            if (items == null) return -1;
            items.Clear();
            int pos = Util.CalAddress.mGetConverterAddressPos(245);

            // The second byte (pos + 1) gives keys 0–7 and the first byte gives keys 8–15. For
            // example, data[pos] = 0x01 and data[pos + 1] = 0x0C give keys 2, 3 and 8, so the
            // method returns 3.
            if ((data[pos + 1] & 0x01) > 0) items.Add(0, Res2Str("air_blow_alarm"));
            if ((data[pos + 1] & 0x02) > 0) items.Add(1, Res2Str("alarm_comp"));
            if ((data[pos + 1] & 0x04) > 0) items.Add(2, Res2Str("lp_alarm"));
            if ((data[pos + 1] & 0x08) > 0) items.Add(3, Res2Str("hp_alarm"));
            if ((data[pos + 1] & 0x10) > 0) items.Add(4, Res2Str("op_alarm"));
            if ((data[pos + 1] & 0x20) > 0) items.Add(5, Res2Str("alarm_rp"));
            if ((data[pos + 1] & 0x40) > 0) items.Add(6, Res2Str("supercooling_alarm"));
            if ((data[pos + 1] & 0x80) > 0) items.Add(7, Res2Str("int_alarm"));
            if ((data[pos] & 0x01) > 0) items.Add(8, Res2Str("defrost_alarm"));
            if ((data[pos] & 0x02) > 0) items.Add(9, Res2Str("indoor_temp_sensor_alarm"));
            if ((data[pos] & 0x04) > 0) items.Add(10, Res2Str("defrost_temper_sensor_alarm"));
            if ((data[pos] & 0x08) > 0) items.Add(11, Res2Str("alarm_high_temper"));
            if ((data[pos] & 0x10) > 0) items.Add(12, Res2Str("alarm_low_temper"));
            if ((data[pos] & 0x20) > 0) items.Add(13, Res2Str("lp_unstable"));
            if ((data[pos] & 0x40) > 0) items.Add(14, Res2Str("dp_fan"));
            if ((data[pos] & 0x80) > 0) items.Add(15, Res2Str("be_confined"));

            // This count is nonzero exactly when CheckControllerIsWarning would return true for
            // the same data.
            return items.Count<KeyValuePair<int, string>>();
        }
        public Boolean CheckControllerIsRunning(Controller controller, byte[] data) {
            int pos = Util.CalAddress.mGetConverterAddressPos(244);

            // Running is bit 0 of the second byte of register 244; the other bits of that register
            // are ignored here.
            if ((data[pos + 1] & 0x01) > 0) return true;
            else return false;
        }
        public Boolean CheckControllerIsWarning(Controller controller, byte[] data) {
            int pos = Util.CalAddress.mGetConverterAddressPos(245);

            // Any set bit in either byte of register 245 counts as a warning, which matches the 16
            // flags decoded by CheckWarningData.
            if (data[pos] > 0 || data[pos + 1] > 0) return true;
            return false;
        }
        public void TrendDataLogging(Controller controller) {
            // recent_data[55] is the raw measured value in tenths, so 235 becomes 23.5.
            Double recentData = controller.recent_data[55] * 0.1;
            // The first sample after a clear seeds max, min and sum together; without this, the
            // zero left by the clear would act as a false min or max.
            if (controller.loggingDataForStatus[0].count == 0) {
                controller.loggingDataForStatus[0].max = recentData;
                controller.loggingDataForStatus[0].min = recentData;
                controller.loggingDataForStatus[0].sum = recentData;
            } else {
                if (recentData > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = recentData;
                if (recentData < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = recentData;
                controller.loggingDataForStatus[0].sum += recentData;
            }
            // count is the divisor for the average in SummaryTrendData. For samples 23.5 and 24.1
            // the state ends as max 24.1, min 23.5, sum 47.6 and count 2.
            controller.loggingDataForStatus[0].count++;
        }
        public TrendLogItems SummaryTrendData(Controller controller) {
            Double maxVal = 0.0f;
            Double minVal = 0.0f;
            Double avgVal = 0.0f;

            TrendLogItems tli = new TrendLogItems(controller);
            // With no samples since the last clear, the returned TrendLogItems has no entry, but
            // the buffer is still cleared below.
            if (controller.loggingDataForStatus[0].count > 0) {
                maxVal = controller.loggingDataForStatus[0].max;
                maxVal = Math.Round(maxVal, 1);

                minVal = controller.loggingDataForStatus[0].min;
                minVal = Math.Round(minVal, 1);

                // Average is sum over count, rounded to one decimal: 47.6 / 2 gives 23.8.
                avgVal = (Double)(controller.loggingDataForStatus[0].sum / (Double)controller.loggingDataForStatus[0].count);
                avgVal = Math.Round(avgVal, 1);

                // Stored under item address 255, the same address GetTrendDataItemAddress returns
                // for index 0 and the reports read back. The set value comes from recent_data[0]
                // scaled to degrees.
                tli.AddTrendItem(255, maxVal, avgVal, minVal, controller.recent_data[0] * 0.1, true);
            }

            // Resetting the buffer and the start time here opens the next summary interval, so
            // each sample is summarised only once.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return tli;
        }
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log) {
            try {
                // The layout is drawn first and the values are then written into the cells it
                // prepared, so both calls must use the same datum.
                ExcelBaseLayoutForUC1CycleSepV25Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUC1CycleSepV30Daily(worksheet, datum, log);
                // datum is a column index, and each controller takes two columns (setting and
                // measure), so the next controller starts two columns to the right.
                datum+=2;
            } catch {
                // Any exception during layout or data writing reports failure and leaves datum
                // unchanged, because the increment comes after both calls.
                return false;
            }

            return true;
        }
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller) {
            // One trend group with a single "temper" item made of a setting series and a measure
            // series, matching the two Excel columns per controller.
            ExcelDraw.ExcelTrendGroup eTrendGroup = new ExcelDraw.ExcelTrendGroup(controller.Name, new ExcelDraw.ExcelTrenditems[] {
                new ExcelDraw.ExcelTrenditems(Res2Str("temper"), new ExcelDraw.ExcelTrenditem[] {
				    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 0xFF, true),
					new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 0xFF, false)
				})
			});

            return eTrendGroup;
        }
        /// <summary>
        /// Draws the header block for one controller in columns datum and datum+1. Row 4 holds the
        /// merged controller name, row 5 the merged "temper" title, and row 6 the setting and
        /// measure captions. Data rows follow from row 7 for DAILY_REPORT_TOTAL_RECORD_COUNT rows,
        /// all within a thin outer border.
        /// </summary>
        private void ExcelBaseLayoutForUC1CycleSepV25Daily(ExcelWorksheet ws, int datum, String controllerName) {
            if (ws == null) return;

            int r = 0;
            String address = String.Empty;

            r = datum + 1;
            // ExcelCellBase.GetAddress takes row then column, so this is row 4 spanning columns
            // datum to datum+1, merged for the name.
            address = ExcelCellBase.GetAddress(4, datum, 4, r);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            r = datum;
            r++;
            address = ExcelCellBase.GetAddress(5, datum, 5, r);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("temper"));

            r = datum;
            // r switches from column-end use to the setting column itself, so the width below
            // applies to column datum, and the ++r then moves to the measure column datum+1.
            address = ExcelCellBase.GetAddress(6, r);
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(r).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, ++r);
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(r).Width = 6.63;

            r = datum + 1;
            // The outer thin border runs from row 4 down to row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT across both columns, which encloses the header rows
            // and every data row.
            this.SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, r), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, r), OfficeOpenXml.Style.ExcelBorderStyle.Thin);
            r = datum + 1;
            address = ExcelCellBase.GetAddress(5, datum, 5, r);
            ws.Cells[address].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            r = datum;
            r++;
            address = ExcelCellBase.GetAddress(6, datum, 6, r);
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            // A dotted right edge on column datum from row 6 to the last data row separates the
            // setting values from the measure values.
            address = ExcelCellBase.GetAddress(6, datum, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            // The char conversion widens straight back to int, so r is again datum + 1.
            r = Convert.ToChar(datum + 1);
            // Dotted bottom borders go on every data row except the last, whose bottom edge is
            // already the thin outer border.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++) {
                address = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, r);
                ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Fills the data rows under the header from the log entry for address 255. Row 7 + i gets
        /// the guide (setting) value in column datum and the avg (measured) value in column
        /// datum+1. A missing worksheet, dictionary or 255 entry writes nothing.
        /// </summary>
        private void ExcelPrintDataForUC1CycleSepV30Daily(ExcelWorksheet ws, Int32 datum, Dictionary<UInt16, LogValue[]> logValues) {
            if (ws == null) return;
            if (logValues == null) return;
            int datum2 = 0;
            String address = String.Empty;

            // datum2 is the measure column beside the setting column.
            datum2 = datum;
            datum2++;
            if (logValues.ContainsKey(255)) {
                LogValue[] logVal = null;
                if (logValues.TryGetValue(255, out logVal)) {
                    if (logVal != null) {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++) {
                            // Only slots flagged bSet are written, so empty intervals stay blank
                            // rather than showing zeros.
                            if (logVal[i].bSet) {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, logVal[i].guide);
                                address = ExcelCellBase.GetAddress(i + 7, datum2);
                                SetExcelText(ws, address, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, logVal[i].avg);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The single trend item is the temperature; index 0 of this list maps to address 255 in
        /// GetTrendDataItemAddress. Returns 1, or -1 when items is null.
        /// </summary>
        public Int32 GetTrendDataItems(Controller controller, List<String> items) {
            if (items == null) return -1;
            items.Clear();
            items.Add(Res2Str("temper"));
            return items.Count<String>();
        }
        public UInt16 GetTrendDataItemAddress(Int32 index) {
            UInt16 itemAddress = 0xFFFF;
            // Any index other than 0 yields 0xFFFF, which does not match any item address used in
            // this class.
            if (index == 0) itemAddress = 255;
            return itemAddress;
        }
        public int GetPollingDataCount() {
            return -1;
        }
        public byte[] GetPollingData(byte id, int index) {
            return null;
        }
        public Boolean CheckRecvData(Controller controller, byte[] packet, int length) {
            return false;
        }
        public int GetPrintPageWidth() {
            return 100;
        }
        /// <summary>
        /// Prints a 100-unit-wide block: the controller name band is 30 high, the "temper" title is
        /// 20 high, and the setting and measure captions are 50 wide each. topOffset moves 70 → 100
        /// → 120 → 140 before the rows.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo) {
            int topOffset = 70;
            int printPageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, printPageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            // The rows come from the same address-255 log entry used by the Excel report.
            PrintLogDataItem(g, 255, logValues, leftOffset, topOffset, true, PageNo);
        }
        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller) {
            XProtocol.DetailView.BaseDetailView detailview = new XProtocol.DetailView.DV_UC1CycleSepV342(controller, controller.Name);
            // InitializeUI runs before the view is returned, so callers receive a view that is
            // already built.
            detailview.InitializeUI();

            return detailview;
        }
        public XControls.ControllerItem GetControllerItem(Controller controller) {
            // Value texts start as "-0℃" placeholders and are replaced by
            // UpdateUIForControllerItem on the first reply. Labels in order are temper/setting,
            // deviation, high temper and low temper.
            return new XControls.ControllerItem(
                controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper") + " / " + Res2Str("setting"), "-0℃ / -0℃",
                Res2Str("deviation"), "-0℃", Res2Str("high_temper"), "-0℃", Res2Str("low_temper"), "-0℃",
                4, false, false, false,
                false
            );
        }
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller) {
            item.InitDataForNoReply();
        }
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet) {
            byte[] convSwap = new byte[2];
            Int16 val;
            String viewString = String.Empty;

            // Each value is a signed 16-bit word with the high byte first in the packet, so the
            // two bytes are swapped for BitConverter. For example, 0x00 0xEB gives 235 → "23.5℃",
            // and 0xFF 0x38 gives -200 → "-20.0℃".
            convSwap[0] = packet[114];
            convSwap[1] = packet[113];
            val = BitConverter.ToInt16(convSwap, 0);
            // Value1 joins the word at bytes 113–114 with the word at bytes 3–4, matching the
            // "temper / setting" label.
            item.Value1Current = String.Format("{0:F1}℃ / ", (val * 0.1));

            convSwap[0] = packet[4];
            convSwap[1] = packet[3];
            val = BitConverter.ToInt16(convSwap, 0);
            item.Value1Current += String.Format("{0:F1}℃", (val * 0.1));

            convSwap[0] = packet[6];
            convSwap[1] = packet[5];
            val = BitConverter.ToInt16(convSwap, 0);
            item.Value2Current = String.Format("{0:F1}℃", (val * 0.1));

            // Address 238 fills the high-temper value and 237 the low-temper value. The -501
            // unused marker hides the value instead of showing "-50.1℃".
            val = CalAddress.mGetConverterAddrToInt16(packet, 238);
            if (val == -501) {
                viewString = Res2Str("unused");
                item.IsShowValue3 = false;
            } else {
                viewString = String.Format("{0:F1}℃", (val * 0.1));
                item.IsShowValue3 = true;
            }
            item.Value3Current = viewString;

            val = CalAddress.mGetConverterAddrToInt16(packet, 237);
            if (val == -501) {
                viewString = Res2Str("unused");
                item.IsShowValue4 = false;
            } else {
                viewString = String.Format("{0:F1}℃", (val * 0.1));
                item.IsShowValue4 = true;
            }
            item.Value4Current = viewString;

            // Bit 1 of packet byte 92 drives the defrost indicator. Run and warning states are
            // copied from the controller rather than decoded from this packet.
            item.IsDefrosting = (packet[92] & 0x02) > 0;
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet) {
            // Floor-plan updates are delegated to a shared panel processor, so this model shares
            // its panel drawing with that class.
            FPPProcess.FPP_UC1CycleSep_SAMPLEV330.Instance.UpdateFPP(panel, controller, packet);
        }
        public override FPContainer.FloorPlanPanel GetFloorPlanPanel() {
            return new FPContainer.HV_UC1CycleSepV324001();
        }

        public void RunControl(Controller controller, Boolean bRun) {
            // Run/stop is written as a bit change on register 244, the same register
            // CheckControllerIsRunning reads; "Run" and "Stop" are the texts passed for the two
            // states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller) {
            DateTime currentTime = DateTime.Now;
            // Writes seven consecutive registers from 246 in the order hour, minute, second,
            // weekday (Sunday = 0), day, month and year minus 2000. For example, 14:05:09 sends
            // 14, 5 and 9 first.
            byte[] packet = GetFC16Packet(controller.ID, 246, new int[] {
                currentTime.Hour,
                currentTime.Minute,
                currentTime.Second,
                DayOfWeekToInt(currentTime.DayOfWeek),
                currentTime.Day,
                currentTime.Month,
                currentTime.Year-2000
            });

            // If no packet could be built, nothing is queued and the clock is left unchanged.
            if (packet == null) return;
            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }
        /// <summary>
        /// Sunday is 0 and Saturday 6; the final return 0 is only reached for a value outside the
        /// enum's seven names.
        /// </summary>
        private int DayOfWeekToInt(DayOfWeek dow) {
            switch (dow) {
                case DayOfWeek.Sunday: return 0;
                case DayOfWeek.Monday: return 1;
                case DayOfWeek.Tuesday: return 2;
                case DayOfWeek.Wednesday: return 3;
                case DayOfWeek.Thursday: return 4;
                case DayOfWeek.Friday: return 5;
                case DayOfWeek.Saturday: return 6;
            }
            return 0;
        }
        public override void ExportICTData(Controller controller, List<XProtocol.ProcessProtocol.ICTData> list) {
            ICTData data;

            // The ES01 record with measured value (Val1) and set value (Val2) is only added while
            // the controller is connected, so stale readings are not exported.
            if (controller.IsConnected) {
                data = new ICTData();
                data.EQPCode = ICTData.EQPCODE.ES01;
                data.EQPName = controller.Name;
                data.EQPNo = String.Format("{0}-{1}", controller.ConverterID, controller.ID);
                data.Val1 = String.Format("{0:F1}", (controller.recent_data[55] * 0.1));
                data.Val2 = String.Format("{0:F1}", (controller.recent_data[0] * 0.1));
                data.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                if (controller.additional_List.ContainsKey("stall_type")) data.StallTypeCode = (String)controller.additional_List["stall_type"];
                list.Add(data);
            }

            // The EC08 status record is added on every call, connected or not.
            data = new ICTData();
            data.EQPCode = ICTData.EQPCODE.EC08;
            data.EQPName = controller.Name;
            data.EQPNo = String.Format("{0}-{1}", controller.ConverterID, controller.ID);
            // Reports "1" only when the controller is both connected and running; a disconnected
            // controller is reported as "0" even if its last state was running.
            data.Val1 = (controller.IsConnected && controller.IsRunning) ? "1" : "0";
            data.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            if (controller.additional_List.ContainsKey("stall_type")) data.StallTypeCode = (String)controller.additional_List["stall_type"];
            list.Add(data);
        }
        public override void InitAdditionalData(Controller controller) {
            // Seeds "stall_type" with an empty string, so exports and GetAdditionalData find the
            // key before it has ever been set.
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }
        public override void SetAdditionalData(Controller controller, string key, object data) {
            Object obj = null;
            // Only "stall_type" keeps the supplied object; any other key is still stored, but with
            // a null value.
            switch (key) {
                case "stall_type":
                    obj = data;
                    break;
            }
            if (controller.additional_List.ContainsKey(key)) controller.additional_List[key] = obj;
            else controller.additional_List.Add(key, obj);
        }
        public override String GetAdditionalData(Controller controller, string key) {
            // Returns the stored stall type (null if null was stored). Unknown or missing keys
            // return String.Empty.
            if (controller.additional_List.ContainsKey(key)) {
                Object obj = controller.additional_List[key];
                switch (key) {
                    case "stall_type":
                        return (String)obj;
                }
            }

            return String.Empty;
        }
        #endregion
    }
}
