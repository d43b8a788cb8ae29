/*
 * Implements one controller type's protocol hooks. It formats setting changes as log text, decodes
 * run and alarm bits from polled packets, and accumulates and summarizes two temperature trends.
 * It also draws daily Excel and printed reports and refreshes list and floor-plan items. One
 * shared object from Instance() serves every controller, while per-controller state lives on the
 * Controller itself (recent_data, loggingDataForStatus). The trend addresses 0x00DA (218) and
 * 0x00D2 (210) tie logging, summary, export template, Excel output and printing together, so these
 * must stay in step.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Util;
using Common;
using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol
{
    public class PT_UCDWDDC201V104 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so a thread that sees a non-null reference outside the lock also sees a
        /// fully constructed object in the double-checked Instance().
        /// </summary>
        private static volatile PT_UCDWDDC201V104 _instance = null;
        private static object syncRoot = new object();
        /// <summary>
        /// The outer null check skips the lock once the instance exists, and the inner check inside
        /// the lock stops two racing first callers from each creating an object.
        /// </summary>
        public static PT_UCDWDDC201V104 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UCDWDDC201V104();
                }
            }
            return _instance;
        }



        #region implementation of IProcessProtocolData interface
        /// <summary>
        /// Control이나 Setting이 있을 경우 로그 문자열을 반환한다.
        /// </summary>
        /// <returns>컨트롤러로 보낸 커멘드를 구분지어 적당한 문자열 반환</returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Addresses not listed in any case fall through and leave this empty, so callers get
            // "" for registers that have no log text.
            string str = string.Empty;

            // Cases are grouped by how the written value is shown: as a plain number with unit, as
            // number-or-unused, as used/unused, or as a named mode chosen by value.
            switch (address)
            {
                case 236:
                case 237:
                case 238:
                case 246:
                case 247:
                case 248:
                case 249:
                case 253:
                case 254:
                case 255:
                case 256:
                case 257:
                case 258:
                case 259:
                case 260:
                case 261:
                case 264:
                case 265:
                    // Plain numeric settings: for example a value of 5 with unit "℃" produces
                    // "<item> <changed> : 5℃".
                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 239:
                case 240:
                case 241:
                case 242:
                case 250:
                case 251:
                case 252:
                case 270:
                case 271:
                case 272:
                case 273:
                case 274:
                case 275:
                case 276:
                case 277:
                case 280:
                    // In this group a value of exactly 0 is logged as the "unused" text instead of
                    // a number; any other value is printed with its unit.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 262:
                case 263:
                    // Here the value is only a switch, so 0 gives "unused" and every non-zero
                    // value gives "used".
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;

                case 243:
                    if (value == 0)
                        str = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 244:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always"));
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("interlock2"));
                    break;

                case 245:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    break;

                case 266:
                case 267:
                case 268:
                    // Values 0 to 5 map to fixed mode labels; any other value, including
                    // negatives, fractions and anything above 5, is logged as "LOCK".
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OP");
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "INT");
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OC");
                    else if (value == 3)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "RP");
                    else if (value == 4)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "DEF");
                    else if (value == 5)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "RM");
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "LOCK");
                    break;

                case 278:
                case 279:
                    // Only a value of exactly -45.1 (already scaled, since -45.1 + 45.1 = 0) is
                    // shown as "unused"; every other value prints with its unit.
                    if ((value + 45.1) == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 291:
                    // 0 is logged as the "normal_control" text and any non-zero value as
                    // "output_off".
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("normal_control"));
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("output_off"));
                    break;
            }
            return str;
        }

        /// <summary>
        /// Controller의 Warning 문자열을 받아오는 함수
        /// </summary>
        /// <param name="items">Controller의 Warning 문자열</param>
        /// <param name="data">Controller의 Packet</param>
        /// <returns>Controller의 Warning 갯수</returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null dictionary returns -1, so callers can tell this apart from a valid result of
            // zero alarms.
            if (items == null)
                return -1;

            // Clearing first keeps keys 0 to 15 unique, so the Add calls below cannot throw on a
            // reused dictionary.
            items.Clear();

            // Byte positions come from CalAddress for register 234. The second byte's bits fill
            // keys 0 to 5 and the first byte's bits fill keys 6 to 13. Bits 0x04 and 0x08 of the
            // second byte are not mapped.
            int nPos = CalAddress.mGetConverterAddressPos(234);

            //[234]
            if ((data[nPos + 1] & 0x01) > 0) items.Add(0, Res2Str("control_temper_sensor_alarm"));
            if ((data[nPos + 1] & 0x02) > 0) items.Add(1, Res2Str("defrost_temper_sensor_alarm"));
            if ((data[nPos + 1] & 0x10) > 0) items.Add(2, Res2Str("fan_alarm"));
            if ((data[nPos + 1] & 0x20) > 0) items.Add(3, Res2Str("alarm_comp"));
            if ((data[nPos + 1] & 0x40) > 0) items.Add(4, Res2Str("lp_alarm"));
            if ((data[nPos + 1] & 0x80) > 0) items.Add(5, Res2Str("hp_alarm"));

            if ((data[nPos + 0] & 0x01) > 0) items.Add(6, Res2Str("pump_alarm"));
            if ((data[nPos + 0] & 0x02) > 0) items.Add(7, Res2Str("alarm_rp"));
            if ((data[nPos + 0] & 0x04) > 0) items.Add(8, Res2Str("int_alarm"));
            if ((data[nPos + 0] & 0x08) > 0) items.Add(9, Res2Str("supercooling_alarm"));
            if ((data[nPos + 0] & 0x10) > 0) items.Add(10, Res2Str("op_alarm"));
            if ((data[nPos + 0] & 0x20) > 0) items.Add(11, Res2Str("alarm_low_temper"));
            if ((data[nPos + 0] & 0x40) > 0) items.Add(12, Res2Str("alarm_high_temper"));
            if ((data[nPos + 0] & 0x80) > 0) items.Add(13, Res2Str("lp_unstable"));

            //[235]
            nPos = CalAddress.mGetConverterAddressPos(235);
            // Register 235 adds only two more flags, keys 14 and 15, from the low two bits of its
            // second byte.
            if ((data[nPos + 1] & 0x01) > 0) items.Add(14, Res2Str("pump_down"));
            if ((data[nPos + 1] & 0x02) > 0) items.Add(15, Res2Str("be_confined"));

            // The return value is the number of set flags found, from 0 to 16.
            return items.Keys.Count();
        }

        /// <summary>
        /// 233[1]에 운전 Bit가 있는지 확인
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // The controller counts as running if either of the two lowest bits of the second byte
            // at register 233 is set. RunControl writes to the same address.
            int nPos = CalAddress.mGetConverterAddressPos(233);
            if ((data[nPos + 1] & 0x01) > 0 || (data[nPos + 1] & 0x02) > 0)
                return true;

            return false;
        }
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int nPos = CalAddress.mGetConverterAddressPos(234);
            // Any non-zero byte among the four bytes starting at register 234's position counts as
            // a warning. This includes bits that CheckWarningData does not name, so this can
            // return true while the named list is empty.
            if (data[nPos + 0] > 0 || data[nPos + 1] > 0 || data[nPos + 2] > 0 || data[nPos + 3] > 0)
                return true;

            return false;
        }
        public void TrendDataLogging(Controller controller)
        {
            // Raw readings are scaled by 0.1, so a raw 253 is logged as 25.3. Slot 0 follows
            // recent_data[18] and slot 1 follows recent_data[10].
            double temp = controller.recent_data[18] * 0.1;
            // The first sample after a clear seeds max, min and sum, so earlier values left in the
            // buffer cannot leak into the new period.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = temp;
                controller.loggingDataForStatus[0].min = temp;
                controller.loggingDataForStatus[0].sum = temp;
            }
            else
            {
                if (temp > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = temp;
                if (temp < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = temp;
                controller.loggingDataForStatus[0].sum += temp;
            }
            // count drives the average in SummaryTrendData, so it must rise once per sample for
            // each slot.
            controller.loggingDataForStatus[0].count++;

            // The second slot repeats the same seed-or-update rule for the second trend value.
            temp = controller.recent_data[10] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = temp;
                controller.loggingDataForStatus[1].min = temp;
                controller.loggingDataForStatus[1].sum = temp;
            }
            else
            {
                if (temp > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = temp;
                if (temp < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = temp;
                controller.loggingDataForStatus[1].sum += temp;
            }
            controller.loggingDataForStatus[1].count++;
        }
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // Values are reused for both slots and are only passed on when that slot holds at
            // least one sample.
            double maxval = 0, minval = 0, avgval = 0;
            TrendLogItems newLog = new TrendLogItems(controller);
            if (controller.loggingDataForStatus[0].count > 0)
            {
                maxval = controller.loggingDataForStatus[0].max;
                maxval = Math.Round(maxval, 1);
                minval = controller.loggingDataForStatus[0].min;
                minval = Math.Round(minval, 1);
                // Average is sum over count, rounded to one decimal: three samples summing to 75.0
                // give 25.0.
                avgval = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avgval = Math.Round(avgval, 1);
                // The first trend item is filed under 0x00DA with flag true and an extra value
                // taken from recent_data[36] scaled by 0.1. ExcelExportTemplate gives this address
                // both a "setting" and a "measure" column.
                newLog.AddTrendItem(0x00DA, maxval, avgval, minval, (double)(controller.recent_data[36] * .1), true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                maxval = controller.loggingDataForStatus[1].max;
                maxval = Math.Round(maxval, 1);
                minval = controller.loggingDataForStatus[1].min;
                minval = Math.Round(minval, 1);
                avgval = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avgval = Math.Round(avgval, 1);
                // The second trend item is filed under 0x00D2 with flag false and 0 as the extra
                // value, matching its single column in the export template.
                newLog.AddTrendItem(0x00D2, maxval, avgval, minval, 0, false);
            }

            // The buffer is cleared and the period start time reset even when neither slot had
            // samples. Each call therefore closes one logging period, and TrendDataLogging starts
            // the next from scratch.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return newLog;
        }


        /// <summary>
        /// 특정 Controller를 출력하기 위한 Basic Layout
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // The layout is drawn first and the values are written over it. Any exception in
            // either step returns false before datum is advanced, so the next controller reuses
            // the same columns.
            try
            {
                // Layout
                ExcelBaseLayoutForUCDW201_20Daily(worksheet, datum, controller.Name);

                // Contens
                ExcelPrintDataForUCDW201_20Daily(worksheet, datum, log);

                // 일간 로그에서 2개의 영역
                // 맨 마지막에 1줄 추가
                datum += 3;
            }
            catch (Exception)
            {
                // Errors such as a log array shorter than DAILY_REPORT_TOTAL_RECORD_COUNT end up
                // here, reported only as false.
                return false;
            }

            return true;
        }

        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Column groups here mirror the trend items: "temper" has a setting and a measure
            // column on 0x00DA, and "defrost_temper" has one column on 0x00D2.
            ExcelTrendGroup group = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[]{
                new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[]{
                        new ExcelTrenditem(Res2Str("setting"), 0x00DA, true),
                        new ExcelTrenditem(Res2Str("measure"), 0x00DA, false)
                    }),
                new ExcelTrenditems(Res2Str("defrost_temper"), 0x00D2)
            }
            );
            return group;
        }

        /// <summary>
        /// 특정 Controller를 출력하기 위한 Basic Layout
        /// </summary>
        private void ExcelBaseLayoutForUCDW201_20Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // Each controller block runs down the sheet. In ExcelCellBase.GetAddress the first
            // argument is the row and the second is the column, so datum is the block's first
            // column, and the block spans columns datum to datum+2. Rows hold the name (4), item
            // labels (5), value titles (6) and records (7 onward).
            if (ws == null)
                return;

            string sAddress = string.Empty;
            int nY = datum + 2;

            // 컨트롤러 이름
            sAddress = ExcelCellBase.GetAddress(4, datum, 4, nY);
            // The name cell in row 4 is merged across all three columns of the block.
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);

            // Item1
            nY = datum;
            nY = nY + 1;
            // "temper" covers the first two columns of row 5, since it has both a setting and a
            // measure column.
            sAddress = ExcelCellBase.GetAddress(5, datum, 5, nY);
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // Item2
            int offset = 5;
            // nY and nY2 both become datum+2, so "defrost_temper" is a single-cell merge in the
            // third column of row 5.
            int nY2 = nY + 1;
            nY = nY2;
            sAddress = ExcelCellBase.GetAddress(offset, nY2, 5, nY);
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("defrost_temper"));


            // Item Value Title 1
            nY = datum;
            // Row 6 titles the three value columns. Each one also sets that column's width (6.63,
            // 6.63, 8.00) because nY walks through datum, datum+1 and datum+2.
            sAddress = ExcelCellBase.GetAddress(6, nY);
            SetExcelText(ws, sAddress, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(nY).Width = 6.63;

            // Item Value Title 2
            sAddress = ExcelCellBase.GetAddress(6, ++nY);
            SetExcelText(ws, sAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(nY).Width = 6.63;

            // Item Value Title 3
            sAddress = ExcelCellBase.GetAddress(6, ++nY);
            SetExcelText(ws, sAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(nY).Width = 8.00;


            nY = datum + 2;     

            // The four addresses are the block's corners, from row 4 down to the last record row 6
            // + DAILY_REPORT_TOTAL_RECORD_COUNT, across columns datum to datum+2.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, nY),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                 ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, nY), ExcelBorderStyle.Thin);


            nY = datum + 2;

            // These lines frame the item-label row 5 top and bottom across the whole block.
            sAddress = ExcelCellBase.GetAddress(5, datum, 5, nY);
            ws.Cells[sAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[sAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            nY = datum;
            nY = nY + 2;

            // 제목과 컨틴츠 사이 하긴 라인
            sAddress = ExcelCellBase.GetAddress(6, datum, 6, nY);
            // The bottom border of row 6 separates the title rows from the record rows.
            ws.Cells[sAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // 시간과 컨텐츠 사이 세로 라인
            nY = datum;
            nY = nY + 1;
            // A right border down column datum+1, from row 5 to the last record row, divides the
            // "temper" columns from the defrost column.
            sAddress = ExcelCellBase.GetAddress(5, nY, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, nY);
            ws.Cells[sAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // 내부 라인 - 시간별 구분
            nY = Convert.ToChar(datum + 2);
            // The loop runs DAILY_REPORT_TOTAL_RECORD_COUNT - 1 times, placing a hairline under
            // every record row except the last, which already gets the outer border. nY is still
            // datum+2 here because the char conversion maps straight back to the same int.
            for (short nCount = 0; nCount < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; nCount++)
            {
                sAddress = ExcelCellBase.GetAddress(nCount + 7, datum, nCount + 7, nY);
                ws.Cells[sAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Hair;
            }
        }

        private void ExcelPrintDataForUCDW201_20Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            string sAddress = string.Empty;
            // nY is the second column of the block, where the measured average for 0x00DA goes.
            int nY = datum;
            nY = nY + 1;

            if (logValues.ContainsKey(0x00DA))
            {
                LogValue[] item = null;
                if (logValues.TryGetValue(0x00DA, out item))
                {
                    if (item != null)
                    {
                        for (int nTime = 0; nTime < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; nTime++)
                        {
                            // Only records flagged bSet are written, so time slots with no data
                            // stay blank. The array is indexed up to
                            // DAILY_REPORT_TOTAL_RECORD_COUNT - 1 with no length check.
                            if (item[nTime].bSet)
                            {
                                // Record nTime goes to row nTime + 7, just below the title row.
                                // The guide value goes in the "setting" column and the average in
                                // the "measure" column beside it.
                                sAddress = ExcelCellBase.GetAddress(nTime + 7, datum);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, item[nTime].guide);

                                sAddress = ExcelCellBase.GetAddress(nTime + 7, nY);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, item[nTime].avg);
                            }
                        }
                    }
                }
            }

            // 한줄건너 뛰기
            datum = datum + 2;
            // Moving datum by two points it at the third column, where the defrost averages go. nY
            // is recomputed but not used after this.
            nY = datum + 1;

            if (logValues.ContainsKey(0x00D2))
            {
                LogValue[] item = null;
                if (logValues.TryGetValue(0x00D2, out item))
                {
                    if (item != null)
                    {
                        for (int nTime = 0; nTime < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; nTime++)
                        {
                            if (item[nTime].bSet)
                            {
                                sAddress = ExcelCellBase.GetAddress(nTime + 7, datum);
                                // Only the average is written for 0x00D2, because that item has a
                                // single "measure" column.
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, item[nTime].avg);
                            }
                        }
                    }
                }
            }
        }

        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Like CheckWarningData, a null list returns -1 and a valid list is refilled from
            // empty.
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("defrost_temper"));

            return items.Count();
        }

        /// <summary>
        /// The index follows the order of GetTrendDataItems: 0 maps to 0x00DA, 1 maps to 0x00D2,
        /// and any other index gives 0xFFFF.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 usNo = 0xFFFF;
            if (index == 0)
                usNo = 0x00DA;
            else if (index == 1)
                usNo = 0x00D2;
            return usNo;
        }
        /// <summary>
        /// This protocol provides no polling packets or receive check of its own; these return -1,
        /// null and false.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }
        /// <summary>
        /// The width of 150 is the sum of the "temper" block (100) and the defrost column (50)
        /// drawn in PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 150;
        }
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // The layout stacks a 30-high name row, a 20-high item row and a 20-high title row.
            // Records start below these at topOffset.
            int topOffset = 70;
            int width = GetPrintPageWidth();

            // 컨트롤러 이름
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);
            topOffset += 30;

            // 제목 라인
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            // "defrost_temper" starts at x+100, right after the 100-wide "temper" heading.
            DrawTextWithRect(Res2Str("defrost_temper"), g, mNormalFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;
            // The three 50-wide titles line up under the two headings: setting and measure under
            // "temper", and measure under the defrost heading.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            int recordTopOffset = topOffset;

            // bMerge is true for 0x00DA, which covers the two "temper" columns. The offset then
            // advances by 100 rather than 50, so 0x00D2 lands in the third column.
            bool bMerge = true;
            PrintLogDataItem(g, 0x00DA, logValues, leftOffset, topOffset, bMerge, PageNo);

            leftOffset += (bMerge) ? 100 : 50;
            bMerge = false;
            PrintLogDataItem(g, 0x00D2, logValues, leftOffset, topOffset, bMerge, PageNo);
        }

        /// 상세 보기 창
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_UCDWDDC201V104(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }

        /// ListView item
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Initial texts are placeholders of "-0℃". UpdateUIForControllerItem overwrites them
            // once a packet arrives.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                string.Format("{0} / {1}", Res2Str("current_temp"), Res2Str("set_temp")), "-0℃/-0℃", Res2Str("cooling_dev"), "-0℃", 
                Res2Str("alarm_high_temper"), "-0℃", Res2Str("alarm_low_temper"), "-0℃", 4);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Resetting on no reply undoes the IsConnected = true set by
            // UpdateUIForControllerItem.
            item.InitDataForNoReply();
        }
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] tempStr = new byte[2];
            Int16 val = 0;
            Int16 setTemp = 0;
            // Registers 218 and 236 are read as signed 16-bit values and scaled by 0.1 into
            // "current / set". For example, raw 253 and 250 show as "25.3 / 25.0℃".
            val = CalAddress.mGetConverterAddrToInt16(packet, 218);
            setTemp = CalAddress.mGetConverterAddrToInt16(packet, 236);
            item.Value1Current = string.Format("{0:F1} / {1:F1}℃", val * 0.1, setTemp * 0.1);
            val = CalAddress.mGetConverterAddrToInt16(packet, 237);
            item.Value2Current = string.Format("{0:F1}℃", val * 0.1);
            val = CalAddress.mGetConverterAddrToInt16(packet, 279);         // 고온
            // A raw -451 (-45.1 after scaling) shows "unused" instead of a temperature, matching
            // the rule GetControllingString uses when logging changes to addresses 278 and 279.
            if ((val + 451) == 0)
                item.Value3Current = Res2Str("unused");
            else
                item.Value3Current = string.Format("{0:F1}℃", val * 0.1);
            val = CalAddress.mGetConverterAddrToInt16(packet, 278);         // 저온
            if ((val + 451) == 0)
                item.Value4Current = Res2Str("unused");
            else
                item.Value4Current = string.Format("{0:F1}℃", val * 0.1);
            // Run and warning states are copied from the controller rather than decoded from this
            // packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Any call here means a packet arrived, so the item is marked connected.
            item.IsConnected = true;
        }

        /// FloorPlanPanel 갱신
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing is delegated to the shared FPP_UCDDC201V100001 instance.
            FPP_UCDDC201V100001.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Run and stop go through ChangeBit on register 233, which CheckControllerIsRunning
            // also reads.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 233, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Controller controller)
        {
            DateTime current = DateTime.Now;
            // Six values are written starting at address 200: hour, minute, second, day, month and
            // the year minus 2000.
            byte[] packet = GetFC16Packet(controller.ID, 200, new int[] { current.Hour, current.Minute, current.Second, current.Day, current.Month, current.Year - 2000 });
            // If no packet is built, nothing is queued for the controller.
            if (packet == null)return;
            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }
        #endregion

        public override FloorPlanPanel GetFloorPlanPanel()
        {
            // A new panel object is created on every call.
            return new DefaultFloorPlanPanel2();
        }

    }
}
