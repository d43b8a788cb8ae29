/*
 * Implements the device protocol for one controller type as a shared IProcessProtocolData object.
 * It builds two Modbus RTU style read requests (function 0x03), reassembles their two responses
 * into the controller's buffer, and decodes run and alarm bits from that data. It also turns
 * register values into tile text, trend statistics, daily Excel report blocks and printed columns.
 * Nine measured addresses (213, 214, 220, 222, 223, 230–233) run through the trend, Excel and
 * print paths in one fixed order, so changing one list means changing all of them. Setting writes
 * are turned into readable log lines by GetControllingString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Drawing;
using XProtocol.FPPProcess;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XControls;
using OfficeOpenXml;
using OfficeOpenXml.Style;

using Common;
using Common.ExcelDraw;
using Util;





namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Declares only the three layout constants and the singleton fields; the colors, fonts,
    /// DAILY_REPORT_TOTAL_RECORD_COUNT and helpers such as Res2Str, SetExcelText, SetBorderAround
    /// and DrawTextWithRect used below are inherited.
    /// </summary>
    public class PT_SCSteplessTHV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        // Sheet rows of the daily report block: controller name, item name and value label rows (4, 5, 6
        // as in the other daily layouts).
        private const int DAILY_COLPOS_TIME = 4, DAILY_COLPOS_ITEM = 5, DAILY_COLPOS_VALUE = 6;

        /// <summary>
        /// Marked volatile so that a thread reading _instance outside the lock in Instance() sees
        /// the object only after its constructor has finished.
        /// </summary>
        private static volatile PT_SCSteplessTHV100 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Public, so other code can still create separate objects; only Instance() hands out the
        /// shared one.
        /// </summary>
        public PT_SCSteplessTHV100()
        {
        }

        /// <summary>
        /// Creates the shared object lazily on the first call; every later call returns the same
        /// reference.
        /// </summary>
        static public PT_SCSteplessTHV100 Instance()
        {
            // Double-checked locking: the outer test skips the lock once the object exists, and
            // the inner test stops a thread that waited on syncRoot from creating a second
            // instance.
            if (_instance == null)
                lock (syncRoot) if (_instance == null) _instance = new PT_SCSteplessTHV100();
            return _instance;
        }

        #region 로깅 데이터 문자열 생성
        /// <summary>
        /// [X CON. 설정] 쓰기 명령 제어명령 로그 기록 문자열 반환 
        /// </summary>
        /// <param name="controller">장치</param>
        /// <param name="itemName">아이템 이름</param>
        /// <param name="itemUnit">아이템 단위</param>
        /// <param name="address">장치 데이터 주소</param>
        /// <param name="value">쓰려는 값</param>
        /// <returns>로그 문자열 반환</returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty when the address matches no case below, so callers receive an empty
            // string for any address this method does not know.
            String sLog = String.Empty;

            // Each case group decides how value is rendered; the usual shape is "itemName changed
            // : text" with the words looked up through Res2Str, while a few groups write fixed
            // Korean text with the word for changed built in.
            switch (address)
            {
                case 248:   // [광학등케이지 검출 설정] ~ [콜드체인 알람] 1~100[분]까지 사용
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                case 294:   // [우모 습도 제어] ~ [SA제습 비례]
                case 295:
                case 296:
                case 297:
                case 298:
                case 299:
                case 300:
                case 301:
                case 302:
                case 303:
                case 306:   // [P-POINT 설정]
                case 373:   // [흡입구 드레인 펌프] 0~999[sec]까지 사용
                case 375:   // [토출구 드레인 펌프] 0~999[sec]까지 사용
                case 378:   // [최대 습도 유량 제어] 0~100[%]
                case 382:   // [공조기] ~ [외부팬 펄스 횟수] 0~100[sec]까지 사용
                case 383:
                case 384:
                case 385:
                case 386:
                case 387:
                case 391:
                    // Zero is the off value for this group: 0 prints the unused text, anything
                    // else prints the number followed by itemUnit, e.g. 5 with unit "sec" gives
                    // "itemName changed : 5sec".
                    if (value == 0)
                        sLog = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        sLog = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 254:   // [흡입온도 온도히스테리시스] ~ [토출온도 온도히스테리시스]
                case 255:
                    // Here the off value is -20.1 rather than 0, matched with exact double
                    // equality, so 0 is logged as an ordinary number with its unit.
                    if (value == -20.1)
                        sLog = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        sLog = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 256:   // [흡입습도 히스테리시스] ~ [토출습도 히스테리시스]
                case 257:
                    // Same rule as above with -0.1 as the off value.
                    if (value == -0.1)
                        sLog = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        sLog = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 258:   // [흡입온도 작동차] ~ [흡입온도 복귀차]
                case 259:
                case 260:
                case 261:
                case 262:
                case 263:
                case 264:
                case 312:   // [가습응축기 제어온도] ~ [가습응축기 복귀온도]
                case 313:
                case 329:   // [냉방 보조밸브] 1~100[%] 사용 
                case 330:   // [난방 보조밸브] 1~100[%] 사용 
                case 331:   // [가습응축기 밸브] 1~100[%] 사용
                case 332:   // [OA Damper] 1~100[%] 사용 
                case 333:   // [EA Damper] 1~100[%] 사용 
                case 334:   // [RA Damper] 1~100[%] 사용 
                case 335:   // [SA Damper] 1~100[%] 사용 
                case 336:   // [Fan 회전수] 1~100[%] 사용 
                case 345:   // [냉방온도 설정차] ~ 
                case 346:
                case 347:
                case 348:
                case 356:   // [냉방온도 설정차] ~ 
                case 357:
                case 358:
                case 359:
                case 365:   // [탱크 배수설정시간] ~
                case 366:
                case 367:
                case 368:
                case 369:
                case 371:   //[흡입구 압축기 제어]
                case 372:   //[토출구압축기 제어]
                case 374:   //[흡입구 드레인 제어]
                case 377:   //[토출구 드레인 제어]
                case 388:   //[공조기] ~ 
                case 389:
                case 392:
                case 393:
                case 394:
                case 395:
                case 396:
                case 397:
                case 398:
                case 399:
                    // No off value in this group: every value, zero included, is printed as number
                    // plus unit.
                    sLog = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 265:   // [냉방온도 제어 동작모드]
                    // Mode codes: 0 unused, 2 direct_prop, 3 inverse_prop; any other code, 1
                    // included, is printed as its number followed by the step text instead of
                    // itemUnit.
                    if (value == 0)
                        sLog = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 2)
                        sLog = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 3)
                        sLog = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        sLog = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                case 266:   //[난방온도 제어 동작모드]
                    // 0 gives the unused text, 1 the cooling text, and every other value the
                    // heating text.
                    if (value == 0)
                        sLog = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        sLog = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else sLog = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
                // Codes 0, 6 and 7 map to unused, direct_prop and inverse_prop; any other code is
                // printed as its number plus the step text.
                case 267:   //[가습응축기 온도 제어 동작모드]
                    if (value == 0)
                        sLog = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6)
                        sLog = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7)
                        sLog = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        sLog = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // Unlike address 265, the fallback here prints the step text alone without the
                // number, so codes 1, 2 and 5 all log the same line.
                case 268:   //[습도 제어 동작모드]
                    if (value == 0)
                        sLog = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3)
                        sLog = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4)
                        sLog = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else sLog = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;
                case 269:   //[COLD CHAIN]
                case 349:   //[EA DAMPER 화재시 강제오픈]
                case 351:   //[외기냉방 EA DAMPER 동작]
                case 352:   //[외기냉방 외부팬 동작]
                case 353:   //[외기냉방 화재시 출력역동작]
                case 354:   //[외기냉방 인터락시 출력역동작]
                case 362:   //[써모사용유무]
                case 379:   //[최대 습도 유량 제어]
                    // On/off flags: 0 gives the unused text and any nonzero value, even a
                    // fraction, gives the used text.
                    if (value == 0)
                        sLog = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        sLog = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 325:
                case 326:
                case 327:
                case 328:
                    // Selects one of ten fixed texts by code 0 to 8; every other value, including
                    // 9, negatives and fractions, falls to the last text.
                    if (value == 0)
                        sLog = String.Format("{0} 변경 : 냉방비례", itemName);
                    else if (value == 1)
                        sLog = String.Format("{0} 변경 : 난방비례", itemName);
                    else if (value == 2)
                        sLog = String.Format("{0} 변경 : 가습비례", itemName);
                    else if (value == 3)
                        sLog = String.Format("{0} 변경 : 온도비례", itemName);
                    else if (value == 4)
                        sLog = String.Format("{0} 변경 : 습도비례", itemName);
                    else if (value == 5)
                        sLog = String.Format("{0} 변경 : OA댐퍼", itemName);
                    else if (value == 6)
                        sLog = String.Format("{0} 변경 : EA댐퍼", itemName);
                    else if (value == 7)
                        sLog = String.Format("{0} 변경 : RA댐퍼", itemName);
                    else if (value == 8)
                        sLog = String.Format("{0} 변경 : SA댐퍼", itemName);
                    else
                        sLog = String.Format("{0} 변경 : 팬", itemName);
                    break;
                case 337:
                    if (value == 0)
                        sLog = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else
                        sLog = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
                case 340:
                case 341:
                    // 0 and nonzero choose between two fixed Korean texts.
                    if (value == 0)
                        sLog = String.Format("{0} 변경 : 순차", itemName);
                    else
                        sLog = String.Format("{0} 변경 : 적산", itemName);
                    break;
                case 360:
                case 361:
                    // -1.1 is the off value for these two addresses; any other value, 0 included,
                    // is printed with its unit.
                    if (value == -1.1)
                        sLog = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        sLog = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 376:
                    if (value == 0)
                        sLog = String.Format("{0} 변경 : Y-D방식", itemName);
                    else
                        sLog = String.Format("{0} 변경 : Y-D방식", itemName);
                    break;
                case 380:   //[ON시ON/OFF]
                case 381:
                    // 0 and nonzero choose between two fixed texts.
                    if (value == 0)
                        sLog = String.Format("{0} 변경 : ON시 ON", itemName);
                    else
                        sLog = String.Format("{0} 변경 : ON시 OFF", itemName);
                    break;
                case 390:
                    // Three-way choice: 0 unused, 1 a fixed time text, anything else the temper
                    // text.
                    if (value == 0)
                        sLog = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if(value == 1)
                        sLog = String.Format("{0} 변경 : 시간", itemName);
                    else 
                        sLog = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    break;
            }
            return sLog;
        }
        #endregion

        #region [이력 데이터 저장 (Daily 데이터 저장 포맷 - 84OutPutController.xlsx)에 의거함]
        /// <summary>
        /// Excel에 일일 리포팅 출력
        /// </summary>
        /// <param name="worksheet">엑셀 워크시트</param>
        /// <param name="datum">행위치 기준값</param>
        /// <param name="controller">장치</param>
        /// <param name="log">출력할 데이터</param>
        /// <returns>성공여부</returns>
        #region [콜드챈바 이력 데이터 저장]
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Any exception from either step, such as a LogValue array shorter than the record
            // count, is swallowed and reported as false.
            try
            {
                // Both steps work on the same datum; the layout fills the name and label rows and
                // the borders, and the data step fills the record rows beneath them.
                ExcelBaseLayoutForSCSLTHV100Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForSCSLTHV100Daily(worksheet, datum, log);
                // Each controller block spans nine columns, datum to datum+8, so the next block
                // starts nine columns to the right, e.g. a block at column 2 takes B–J and the
                // next starts at K; datum is advanced only when both steps finish without an
                // exception.
                datum += 9;
            }
            catch { return false; }

            return true;
        }
        /// <summary>
        /// Pairs each label with its register address in the same order as the daily report,
        /// GetTrendDataItems and GetTrendDataItemAddress; some entries set horizontalWidth to 10
        /// and the rest leave it unset.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrenditems[] trendItemsArray = new ExcelTrenditems[]{
                new ExcelTrenditems(Res2Str("temper"), 213),
                new ExcelTrenditems(Res2Str("humi"), 214),
                new ExcelTrenditems(Res2Str("discharge_temper"), 220){horizontalWidth = 10},
                new ExcelTrenditems("차압1", 222),
                new ExcelTrenditems(Res2Str("dp2"), 223),
                new ExcelTrenditems("감시1 온도", (ushort)230){horizontalWidth = 10},
                new ExcelTrenditems("감시1 습도", (ushort)231){horizontalWidth = 10},
                new ExcelTrenditems("감시2 온도", (ushort)232){horizontalWidth = 10},
                new ExcelTrenditems("감시2 습도", (ushort)233){horizontalWidth = 10}
            };
            ExcelTrendGroup etg = new ExcelTrendGroup(controller.Name, trendItemsArray);
            return etg;
        }

        /// <param name="ws">워크시트</param>
        /// <param name="datum">기준 행위치</param>
        /// <param name="controllerName">장치이름</param>
        private void ExcelBaseLayoutForSCSLTHV100Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // Without a worksheet nothing is drawn and no error is raised, so ExcelPrintData still
            // returns true.
            if (ws == null) return;

            int nStdRow;
            String strPosition = String.Empty;

            #region 공통부 제어기 항목
            // ExcelCellBase.GetAddress takes the row first and the column second, so the
            // DAILY_COLPOS constants are row numbers and datum is a column: this merges row 4 from
            // column datum to datum+8, e.g. datum 2 gives B4:J4, and writes the controller name
            // across it.
            nStdRow = datum + 8;
            strPosition = ExcelCellBase.GetAddress(DAILY_COLPOS_TIME, datum, DAILY_COLPOS_TIME, nStdRow);
            ws.Cells[strPosition].Merge = true;
            SetExcelText(ws, strPosition, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);
            #endregion

            #region 장치별 항목
            nStdRow = datum;
            // Rows 5 and 6 of a single column are merged for each label, starting at column datum
            // and moving one column per item, so the nine labels sit above the nine value columns
            // in the order the data step fills them.
            strPosition = ExcelCellBase.GetAddress(DAILY_COLPOS_ITEM, datum, DAILY_COLPOS_VALUE, nStdRow);
            ws.Cells[strPosition].Merge = true;
            // Fills alternate between excelCellColor3 and excelCellColor4 for the first five
            // labels; the four monitoring labels all use excelCellColor3.
            SetExcelText(ws, strPosition, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            nStdRow += 1;
            strPosition = ExcelCellBase.GetAddress(DAILY_COLPOS_ITEM, nStdRow, DAILY_COLPOS_VALUE, nStdRow);
            ws.Cells[strPosition].Merge = true;
            SetExcelText(ws, strPosition, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));
            nStdRow += 1;
            strPosition = ExcelCellBase.GetAddress(DAILY_COLPOS_ITEM, nStdRow, DAILY_COLPOS_VALUE, nStdRow);
            ws.Cells[strPosition].Merge = true;
            SetExcelText(ws, strPosition, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge_temper"));
            nStdRow += 1;
            strPosition = ExcelCellBase.GetAddress(DAILY_COLPOS_ITEM, nStdRow, DAILY_COLPOS_VALUE, nStdRow);
            ws.Cells[strPosition].Merge = true;
            SetExcelText(ws, strPosition, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "차압1");
            nStdRow += 1;
            strPosition = ExcelCellBase.GetAddress(DAILY_COLPOS_ITEM, nStdRow, DAILY_COLPOS_VALUE, nStdRow);
            ws.Cells[strPosition].Merge = true;
            SetExcelText(ws, strPosition, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("dp2"));
            nStdRow += 1;
            strPosition = ExcelCellBase.GetAddress(DAILY_COLPOS_ITEM, nStdRow, DAILY_COLPOS_VALUE, nStdRow);
            ws.Cells[strPosition].Merge = true;
            SetExcelText(ws, strPosition, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "감시1온도");
            nStdRow += 1;
            strPosition = ExcelCellBase.GetAddress(DAILY_COLPOS_ITEM, nStdRow, DAILY_COLPOS_VALUE, nStdRow);
            ws.Cells[strPosition].Merge = true;
            SetExcelText(ws, strPosition, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "감시1습도");
            nStdRow += 1;
            strPosition = ExcelCellBase.GetAddress(DAILY_COLPOS_ITEM, nStdRow, DAILY_COLPOS_VALUE, nStdRow);
            ws.Cells[strPosition].Merge = true;
            SetExcelText(ws, strPosition, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "감시2온도");
            nStdRow += 1;
            strPosition = ExcelCellBase.GetAddress(DAILY_COLPOS_ITEM, nStdRow, DAILY_COLPOS_VALUE, nStdRow);
            ws.Cells[strPosition].Merge = true;
            SetExcelText(ws, strPosition, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "감시2습도");
            #endregion
            #region 외곽선 처리
            // The thin outline has its corners at rows 4 and 6 + DAILY_REPORT_TOTAL_RECORD_COUNT
            // and columns datum and datum+8, enclosing the name row, the two label rows and one
            // row per record.
            nStdRow = datum + 8;
            SetBorderAround(ws,
                /* 외곽선 좌표는 제어기 항목을 좌우로 확장한 영역 */
                ExcelCellBase.GetAddress(DAILY_COLPOS_TIME, datum), ExcelCellBase.GetAddress(DAILY_COLPOS_TIME, nStdRow),
                ExcelCellBase.GetAddress(DAILY_COLPOS_TIME + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(DAILY_COLPOS_TIME + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, nStdRow),
                OfficeOpenXml.Style.ExcelBorderStyle.Thin
            );

            nStdRow = datum + 8;
            // Thin top and bottom edges on rows 5–6 across the block separate the label band from
            // the name row above and the record rows below.
            strPosition = ExcelCellBase.GetAddress(5, datum, 6, nStdRow);
            ws.Cells[strPosition].Style.Border.Top.Style =
                ws.Cells[strPosition].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            nStdRow = datum;
            // Each of these nine statements gives one column, from row 5 down to the last record
            // row, a thin right edge, drawing the vertical lines between item columns; nStdRow
            // here steps through columns datum to datum+8.
            strPosition = ExcelCellBase.GetAddress((int)5, nStdRow, DAILY_COLPOS_TIME + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, nStdRow);
            ws.Cells[strPosition].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            nStdRow += 1;
            strPosition = ExcelCellBase.GetAddress((int)5, nStdRow, DAILY_COLPOS_TIME + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, nStdRow);
            ws.Cells[strPosition].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            nStdRow += 1;
            strPosition = ExcelCellBase.GetAddress((int)5, nStdRow, DAILY_COLPOS_TIME + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, nStdRow);
            ws.Cells[strPosition].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            nStdRow += 1;
            strPosition = ExcelCellBase.GetAddress((int)5, nStdRow, DAILY_COLPOS_TIME + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, nStdRow);
            ws.Cells[strPosition].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            nStdRow += 1;
            strPosition = ExcelCellBase.GetAddress((int)5, nStdRow, DAILY_COLPOS_TIME + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, nStdRow);
            ws.Cells[strPosition].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            nStdRow += 1;
            strPosition = ExcelCellBase.GetAddress((int)5, nStdRow, DAILY_COLPOS_TIME + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, nStdRow);
            ws.Cells[strPosition].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            nStdRow += 1;
            strPosition = ExcelCellBase.GetAddress((int)5, nStdRow, DAILY_COLPOS_TIME + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, nStdRow);
            ws.Cells[strPosition].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            nStdRow += 1;
            strPosition = ExcelCellBase.GetAddress((int)5, nStdRow, DAILY_COLPOS_TIME + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, nStdRow);
            ws.Cells[strPosition].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;


            // Converting to char and back to int yields the same number, so nStdRow is again the
            // block's last column, datum + 8.
            nStdRow = Convert.ToChar(datum + 8);
            // Dotted bottom edges across the block on record rows 7 up to one short of the last
            // record row, whose bottom edge is already drawn by the outline.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                strPosition = ExcelCellBase.GetAddress((int)i + (int)DAILY_COLPOS_VALUE + 1, datum, (int)i + (int)DAILY_COLPOS_VALUE + 1, nStdRow);
                ws.Cells[strPosition].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }

            #endregion
        }

        private void ExcelPrintDataForSCSLTHV100Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // A null worksheet or log dictionary leaves the block empty rather than failing.
            if (ws == null) return;
            if (logValues == null) return;
            int nStdRow;
            String strPosition = String.Empty;
            LogValue[] lvs;

            #region 장치별 항목
            // nStdRow walks the nine columns in the label order: 213 at datum, 214 at datum+1, and
            // so on up to 233 at datum+8.
            nStdRow = datum;
            #region [Index 213] - 온도
            if (logValues.ContainsKey(213))
            {
                lvs = null;
                // The array is indexed by record slot: entry i lands in row 7 + i of this column,
                // e.g. slot 0 in row 7 and slot 3 in row 10.
                if (logValues.TryGetValue(213, out lvs)) // lvs[0~23]
                {
                    if (lvs != null)
                    {
                        // The array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries; a
                        // shorter one throws IndexOutOfRangeException, which ExcelPrintData turns
                        // into false after part of the block has been written.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            // Slots without bSet are skipped and their cells stay blank; only the
                            // avg field of a slot is printed.
                            if (lvs[i].bSet)
                            {
                                strPosition = ExcelCellBase.GetAddress((int)i + (int)DAILY_COLPOS_VALUE + 1, nStdRow);
                                SetExcelText(ws, strPosition, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lvs[i].avg);
                            }
                        }
                    }
                }
            }
            // Advanced whether or not the address had data, so a missing address leaves a blank
            // column instead of shifting later values under the wrong labels.
            nStdRow += 1;
            #endregion

            #region [Index 214] - 습도
            // Every following region repeats the same steps for the next address in the next
            // column.
            if (logValues.ContainsKey(214))
            {
                lvs = null;
                if (logValues.TryGetValue(214, out lvs)) // lvs[0~23]
                {
                    if (lvs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lvs[i].bSet)
                            {
                                strPosition = ExcelCellBase.GetAddress((int)i + (int)DAILY_COLPOS_VALUE + 1, nStdRow);
                                SetExcelText(ws, strPosition, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lvs[i].avg);
                            }
                        }
                    }
                }
            }
            nStdRow += 1;
            #endregion

            #region [Index 220] - 토출온도
            if (logValues.ContainsKey(220))
            {
                lvs = null;
                if (logValues.TryGetValue(220, out lvs)) // lvs[0~23]
                {
                    if (lvs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lvs[i].bSet)
                            {
                                strPosition = ExcelCellBase.GetAddress((int)i + (int)DAILY_COLPOS_VALUE + 1, nStdRow);
                                SetExcelText(ws, strPosition, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lvs[i].avg);
                            }
                        }
                    }
                }
            }
            nStdRow += 1;
            #endregion

            #region [Index 222] - 차압1
            if (logValues.ContainsKey(222))
            {
                lvs = null;
                if (logValues.TryGetValue(222, out lvs)) // lvs[0~23]
                {
                    if (lvs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lvs[i].bSet)
                            {
                                strPosition = ExcelCellBase.GetAddress((int)i + (int)DAILY_COLPOS_VALUE + 1, nStdRow);
                                SetExcelText(ws, strPosition, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lvs[i].avg);
                            }
                        }
                    }
                }
            }
            nStdRow += 1;
            #endregion

            #region [Index 223] - 차압2
            if (logValues.ContainsKey(223))
            {
                lvs = null;
                if (logValues.TryGetValue(223, out lvs)) // lvs[0~23]
                {
                    if (lvs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lvs[i].bSet)
                            {
                                strPosition = ExcelCellBase.GetAddress((int)i + (int)DAILY_COLPOS_VALUE + 1, nStdRow);
                                SetExcelText(ws, strPosition, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lvs[i].avg);
                            }
                        }
                    }
                }
            }
            nStdRow += 1;
            #endregion

            #region [Index 230] - 감시1온도
            if (logValues.ContainsKey(230))
            {
                lvs = null;
                if (logValues.TryGetValue(230, out lvs)) // lvs[0~23]
                {
                    if (lvs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lvs[i].bSet)
                            {
                                strPosition = ExcelCellBase.GetAddress((int)i + (int)DAILY_COLPOS_VALUE + 1, nStdRow);
                                SetExcelText(ws, strPosition, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lvs[i].avg);
                            }
                        }
                    }
                }
            }
            nStdRow += 1;
            #endregion

            #region [Index 231] - 감시1습도
            if (logValues.ContainsKey(231))
            {
                lvs = null;
                if (logValues.TryGetValue(231, out lvs)) // lvs[0~23]
                {
                    if (lvs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lvs[i].bSet)
                            {
                                strPosition = ExcelCellBase.GetAddress((int)i + (int)DAILY_COLPOS_VALUE + 1, nStdRow);
                                SetExcelText(ws, strPosition, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lvs[i].avg);
                            }
                        }
                    }
                }
            }
            nStdRow += 1;
            #endregion

            #region [Index 232] - 감시2온도
            if (logValues.ContainsKey(232))
            {
                lvs = null;
                if (logValues.TryGetValue(232, out lvs)) // lvs[0~23]
                {
                    if (lvs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lvs[i].bSet)
                            {
                                strPosition = ExcelCellBase.GetAddress((int)i + (int)DAILY_COLPOS_VALUE + 1, nStdRow);
                                SetExcelText(ws, strPosition, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lvs[i].avg);
                            }
                        }
                    }
                }
            }
            nStdRow += 1;
            #endregion

            #region [Index 233] - 감시2습도
            // The last column needs no advance afterwards.
            if (logValues.ContainsKey(233))
            {
                lvs = null;
                if (logValues.TryGetValue(233, out lvs)) // lvs[0~23]
                {
                    if (lvs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lvs[i].bSet)
                            {
                                strPosition = ExcelCellBase.GetAddress((int)i + (int)DAILY_COLPOS_VALUE + 1, nStdRow);
                                SetExcelText(ws, strPosition, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lvs[i].avg);
                            }
                        }
                    }
                }
            }
            #endregion
            #endregion

        }
        #endregion
        /// <summary>
        /// Trend 데이터 항목 목록을 반환
        /// 
        /// </summary>
        /// <param name="controller">장치정보</param>
        /// <param name="items">항목 저장 포인터</param>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Returns -1 for a null list; otherwise the number of labels added, which is nine.
            if (items == null) return -1;
            // Cleared first so earlier contents are dropped and entry n of the list lines up with
            // GetTrendDataItemAddress(n).
            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add(Res2Str("discharge_temper"));
            items.Add("차압1");
            items.Add(Res2Str("dp2"));
            items.Add("감시1 온도");
            items.Add("감시1 습도");
            items.Add("감시2 온도");
            items.Add("감시2 습도");
            return items.Count();
        }
        #endregion

        #region [이력 데이터 로깅 인덱스]
        /// <summary>
        /// 외부에서 이력 로그 저장을 위한 주소를 포함한 이력 트랜드 데이터 항목을 처리한다
        /// 수정 제한사항 : 수정 불가
        /// 수정 금지 사유 : 이력 파일 포맷에 종속적임 
        /// </summary>
        /// <param name="index">인덱스</param>
        /// <returns>익력 주소</returns>
        public ushort GetTrendDataItemAddress(int index)
        {
            // 65535 is returned for any index outside 0–8, so callers can tell an unknown slot
            // from a real address.
            ushort address = 65535;

            // Index n here is also slot n of controller.loggingDataForStatus in TrendDataLogging
            // and SummaryTrendData, e.g. index 3 gives 222 in both places.
            if (index == 0)
                address = 213;//온도
            else if (index == 1)
                address = 214;//습도
            else if (index == 2)
                address = 220;//토출온도
            else if (index == 3)
                address = 222;
            else if (index == 4)
                address = 223;
            else if (index == 5)
                address = 230;
            else if (index == 6)
                address = 231;
            else if (index == 7)
                address = 232;
            else if (index == 8)
                address = 233;//감시2습도

            return address;
        }
        #endregion

        #region 장치 폴링 / 응답 주기 제어 및 수신 패킷 검사
        /// <summary>
        /// Two request frames per cycle, matching the index 0 and 1 branches of GetPollingData and
        /// the two-part reassembly in CheckRecvData.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }
        /// <summary>
        /// Builds an 8-byte read request: slave id, function 0x03, start address (2 bytes),
        /// register count (2 bytes) and CRC16; indexes other than 0 and 1 give null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            // 주소에 대한 2바이트 데이터 형의 빅엔디언화를 수행할때 
            // GetBytes()는 배열의 읽는 순서가 리틀엔디언으로 구해지므로, 반대로 배열에 저장하여야 한다.
            ushort uDataAddress = 0x0000;   //
            byte[] bytes = null;

            /// 장치 데이터 버퍼 폴링은 장치기준 [XX 03...] 연산자
            ///							또는 [80 03 02...] 연산자를 사용함
            if (index == 0)
            {   //[80 03 02 00 65 00 15 CRC CRC] - [날짜시간~제어설정온도(Index 200~214) 요청
                byte[] bytesArray = new byte[8];
                bytesArray[0] = id;
                bytesArray[1] = 0x03;

                uDataAddress = 200;
                // On a little-endian host 200 (0x00C8) comes back as {0xC8, 0x00}, so byte 2 gets
                // 0x00 and byte 3 gets 0xC8.
                bytes = BitConverter.GetBytes(uDataAddress);
                bytesArray[2] = bytes[1];
                bytesArray[3] = bytes[0];

                // Asks for 101 registers, addresses 200 through 300.
                uDataAddress = 101;
                bytes = BitConverter.GetBytes(uDataAddress);
                bytesArray[4] = bytes[1];
                bytesArray[5] = bytes[0];

                // The CRC covers the first six bytes only, so it has to be computed after the
                // address and count have been stored.
                uDataAddress = CRC.GetCRC16(bytesArray, 6);
                bytes = BitConverter.GetBytes(uDataAddress);
                // The CRC value is written high byte first, in the same order as the address and
                // count fields.
                bytesArray[6] = bytes[1];
                bytesArray[7] = bytes[0];
                return bytesArray;
            }
            else if (index == 1)
            {   //[80 03 02 00 65 00 15 CRC CRC] - [XX상태~비정상알람(Index301~400) 요청
                byte[] bytesArray = new byte[8];
                bytesArray[0] = id;
                bytesArray[1] = 0x03;

                // The second frame starts at 301, right after the first frame's 200–300 range, so
                // the two together cover 200 through 399 with no gap or overlap.
                uDataAddress = 301;
                bytes = BitConverter.GetBytes(uDataAddress);
                bytesArray[2] = bytes[1];
                bytesArray[3] = bytes[0];

                // 99 registers: 301 through 399.
                uDataAddress = 99;
                bytes = BitConverter.GetBytes(uDataAddress);
                bytesArray[4] = bytes[1];
                bytesArray[5] = bytes[0];

                uDataAddress = CRC.GetCRC16(bytesArray, 6);
                bytes = BitConverter.GetBytes(uDataAddress);
                bytesArray[6] = bytes[1];
                bytesArray[7] = bytes[0];

                return bytesArray;
            }
            else return null;
        }
        /// <summary>
        /// Reassembles the two responses in order into the controller buffer and returns true only
        /// when the second one completes the set; the first response must arrive while the buffer
        /// is empty.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // 207 bytes is the full reply to the 101-register request: 3 header bytes (id,
                // function, byte count) + 202 data bytes + 2 CRC bytes; it is buffered from offset
                // 0 with length − 2, i.e. 205.
                if (length == 207)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // 203 = 3 header bytes + 198 data bytes (99 registers) + 2 CRC bytes; this part is
                // buffered from offset 3 with length − 3, i.e. 200, leaving out its own header.
                if (length == 203)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    // Only this branch reports a complete data set.
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }
            // Any other length, in either state, clears the buffer so the sequence restarts from
            // the first response; accepting the first response also ends here and returns false.
            return false;
        }
        #endregion

        #region 운전, 경보 상태 검사
        /// <summary>
        /// 이상상태 정보 문자열 반환
        /// </summary>
        /// <param name="controller">장치</param>
        /// <param name="data">장치 데이터</param>
        /// <param name="items">이상상태 저장 포인터</param>
        /// <returns>성공여부</returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // Returns -1 for a null dictionary; otherwise the dictionary is cleared and refilled,
            // and the number of active alarms is returned.
            if (items == null) return -1;
            items.Clear();

            // Alarm keys run bit by bit, lowest bit first, through bytes 94, 93, 96 and 95 in that
            // order, so data must hold at least 97 bytes; e.g. data[93] = 0x05 adds keys 8 and 10.
            ushort i = 94;
            if ((data[i] & 0b0000_0001) > 0)
                items.Add(0, "S/F 점검");
            if ((data[i] & 0b0000_0010) > 0)
                items.Add(1, "R/F 점검");
            if ((data[i] & 0b0000_0100) > 0)
                items.Add(2, Res2Str("lp_unstable"));
            if ((data[i] & 0b0000_1000) > 0)
                items.Add(3, "INT이상");
            if ((data[i] & 0b0001_0000) > 0)
                items.Add(4, "토출센서 이상");
            if ((data[i] & 0b0010_0000) > 0)
                items.Add(5, "AI2센서 이상");
            if ((data[i] & 0b0100_0000) > 0)
                items.Add(6, "차압1센서 이상");
            if ((data[i] & 0b1000_0000) > 0)
                items.Add(7, "차압2센서 이상");

            // Byte 93 gives keys 8–15.
            i = 93;
            if ((data[i] & 0b0000_0001) > 0)
                items.Add(8, "온도센서 이상");
            if ((data[i] & 0b0000_0010) > 0)
                items.Add(9, "습도센서 이상");
            if ((data[i] & 0b0000_0100) > 0)
                items.Add(10, "콤프 이상");
            if ((data[i] & 0b0000_1000) > 0)
                items.Add(11, "토출고온경보");
            if ((data[i] & 0b0001_0000) > 0)
                items.Add(12, Res2Str("lp_alarm"));
            if ((data[i] & 0b0010_0000) > 0)
                items.Add(13, Res2Str("hp_alarm"));
            if ((data[i] & 0b0100_0000) > 0)
                items.Add(14, "난방기 이상");
            if ((data[i] & 0b1000_0000) > 0)
                items.Add(15, "가습기 이상");

            // Byte 96 gives keys 16–23, before byte 95 gives keys 24–31.
            i = 96;
            if ((data[i] & 0b0000_0001) > 0)
                items.Add(16, "누수 이상");
            if ((data[i] & 0b0000_0010) > 0)
                items.Add(17, "수위봉센서 이상");
            if ((data[i] & 0b0000_0100) > 0)
                items.Add(18, "저수위 경보");
            if ((data[i] & 0b0000_1000) > 0)
                items.Add(19, Res2Str("alarm_low_temper"));
            if ((data[i] & 0b0001_0000) > 0)
                items.Add(20, Res2Str("alarm_high_temper"));
            if ((data[i] & 0b0010_0000) > 0)
                items.Add(21, "저습경보");
            if ((data[i] & 0b0100_0000) > 0)
                items.Add(22, "고습경보");
            if ((data[i] & 0b1000_0000) > 0)
                items.Add(23, "급수이상");

            i = 95;
            if ((data[i] & 0b0000_0001) > 0)
                items.Add(24, "차압1 이상");
            if ((data[i] & 0b0000_0010) > 0)
                items.Add(25, "차압2 이상");
            if ((data[i] & 0b0000_0100) > 0)
                items.Add(26, "감시1온도센서 이상");
            if ((data[i] & 0b0000_1000) > 0)
                items.Add(27, "감시1습도센서 이상");
            if ((data[i] & 0b0001_0000) > 0)
                items.Add(28, "감시2온도센서 이상");
            if ((data[i] & 0b0010_0000) > 0)
                items.Add(29, "감시2습도센서 이상");
            if ((data[i] & 0b0100_0000) > 0)
                items.Add(30, Res2Str("alarm_rp"));
            if ((data[i] & 0b1000_0000) > 0)
                items.Add(31, "믹스습도센서 이상");

            // Each key is added at most once per call, so the count is between 0 and 32.
            return items.Count();
        }

        /// <summary>
        /// 장치운전 상태 반환
        /// </summary>
        /// <param name="controller">장치</param>
        /// <param name="data">장치 데이터</param>
        /// <returns>운전여부</returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Only bit 0 of data[92] decides running; the other bits of that byte are ignored
            // here.
            if ((data[92] & 0b0000_0001) > 0)
                return true;
            return false;
        }

        /// <summary>
        /// 장치경보 상태 반환
        /// </summary>
        /// <param name="controller">장치</param>
        /// <param name="data">장치 데이터</param>
        /// <returns>경보여부</returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // True exactly when CheckWarningData would report at least one alarm, since that
            // method tests every bit of these same four bytes.
            if ((data[93] > 0) ||
            (data[94] > 0) ||
            (data[95] > 0) ||
            (data[96] > 0))
                return true;
            return false;
        }

        #endregion
        #region [이력 데이터 로깅 - 요약 작업]
        /// <summary>
        /// 저장될 트랜드 이력 데이터 분석 처리
        /// </summary>
        /// <param name="controller">Controller</param>
        public void TrendDataLogging(Controller controller)
        {
            // Adds one sample per call to controller.loggingDataForStatus, slots 0–8 in the order
            // of GetTrendDataItemAddress; readings come from recent_data at index address − 200
            // (13 for 213, 33 for 233) and are scaled by 0.1, e.g. a raw 235 becomes 23.5.
            double fVal;
            #region indexes [0=온도, 1=습도, 2=토출온도, 3=차압1, 4=차압2, 5=감시1 온도, 6=감시1 습도, 7=감시2 온도, 8=감시2 습도]
            #region [0=온도]
            fVal = (double)(controller.recent_data[13]) * 0.1;
            // Count 0 marks an empty slot, so the first sample seeds max, min and sum instead of
            // being compared with whatever values the slot still holds.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = fVal;
                controller.loggingDataForStatus[0].min = fVal;
                controller.loggingDataForStatus[0].sum = fVal;
            }
            else
            {
                if (fVal > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = (double)fVal;
                if (fVal < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = (double)fVal;
                controller.loggingDataForStatus[0].sum += fVal;
            }

            // Count grows on every call and is the divisor SummaryTrendData uses for the average.
            controller.loggingDataForStatus[0].count++;
            #endregion
            #region [1=습도]
            fVal = (double)(controller.recent_data[14]) * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = fVal;
                controller.loggingDataForStatus[1].min = fVal;
                controller.loggingDataForStatus[1].sum = fVal;
            }
            else
            {
                if (fVal > (double)controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = (double)fVal;
                if (fVal < (double)controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = (double)fVal;
                controller.loggingDataForStatus[1].sum += fVal;
            }

            controller.loggingDataForStatus[1].count++;
            #endregion

            #region [2=토출온도]
            // Slots 2–8 are gated by entries of recent_data (149, 151, 152, 153, 154); while a
            // gate is 0 the slot's count is set back to 0, so the samples gathered so far are
            // dropped and SummaryTrendData leaves that address out.
            if (controller.recent_data[149] > 0)
            {
                fVal = (double)(controller.recent_data[20]) * 0.1;
                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = fVal;
                    controller.loggingDataForStatus[2].min = fVal;
                    controller.loggingDataForStatus[2].sum = fVal;
                }
                else
                {
                    if (fVal > (double)controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = (double)fVal;
                    if (fVal < (double)controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = (double)fVal;
                    controller.loggingDataForStatus[2].sum += fVal;
                }

                controller.loggingDataForStatus[2].count++;
            }
            else
            {
                // Only count is reset; the old max, min and sum stay until the next sample reseeds
                // them through the count == 0 branch.
                controller.loggingDataForStatus[2].count = 0;
            }
            #endregion
            #region [3=차압1]
            if (controller.recent_data[151] > 0)
            {
                fVal = (double)(controller.recent_data[22]) * 0.1;
                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = fVal;
                    controller.loggingDataForStatus[3].min = fVal;
                    controller.loggingDataForStatus[3].sum = fVal;
                }
                else
                {
                    if (fVal > (double)controller.loggingDataForStatus[3].max) controller.loggingDataForStatus[3].max = (double)fVal;
                    if (fVal < (double)controller.loggingDataForStatus[3].min) controller.loggingDataForStatus[3].min = (double)fVal;
                    controller.loggingDataForStatus[3].sum += fVal;
                }

                controller.loggingDataForStatus[3].count++;
            }
            else
            {
                controller.loggingDataForStatus[3].count = 0;
            }
            #endregion
            #region [4=차압2]
            if (controller.recent_data[152] > 0)
            {
                fVal = (double)(controller.recent_data[23]) * 0.1;
                if (controller.loggingDataForStatus[4].count == 0)
                {
                    controller.loggingDataForStatus[4].max = fVal;
                    controller.loggingDataForStatus[4].min = fVal;
                    controller.loggingDataForStatus[4].sum = fVal;
                }
                else
                {
                    if (fVal > (double)controller.loggingDataForStatus[4].max) controller.loggingDataForStatus[4].max = (double)fVal;
                    if (fVal < (double)controller.loggingDataForStatus[4].min) controller.loggingDataForStatus[4].min = (double)fVal;
                    controller.loggingDataForStatus[4].sum += fVal;
                }

                controller.loggingDataForStatus[4].count++;
            }
            else
            {
                controller.loggingDataForStatus[4].count = 0;
            }
            #endregion
            #region [5=감시1 온도]
            // Slots 5 and 6 share gate 153, and slots 7 and 8 share gate 154, so each pair is
            // collected or dropped together.
            if (controller.recent_data[153] > 0)
            {
                fVal = (double)(controller.recent_data[30]) * 0.1;
                if (controller.loggingDataForStatus[5].count == 0)
                {
                    controller.loggingDataForStatus[5].max = fVal;
                    controller.loggingDataForStatus[5].min = fVal;
                    controller.loggingDataForStatus[5].sum = fVal;
                }
                else
                {
                    if (fVal > (double)controller.loggingDataForStatus[5].max) controller.loggingDataForStatus[5].max = (double)fVal;
                    if (fVal < (double)controller.loggingDataForStatus[5].min) controller.loggingDataForStatus[5].min = (double)fVal;
                    controller.loggingDataForStatus[5].sum += fVal;
                }

                controller.loggingDataForStatus[5].count++;
            }
            else
            {
                controller.loggingDataForStatus[5].count = 0;
            }
            #endregion
            #region [6=감시1 습도]
            if (controller.recent_data[153] > 0)
            {
                fVal = (double)(controller.recent_data[31]) * 0.1;
                if (controller.loggingDataForStatus[6].count == 0)
                {
                    controller.loggingDataForStatus[6].max = fVal;
                    controller.loggingDataForStatus[6].min = fVal;
                    controller.loggingDataForStatus[6].sum = fVal;
                }
                else
                {
                    if (fVal > (double)controller.loggingDataForStatus[6].max) controller.loggingDataForStatus[6].max = (double)fVal;
                    if (fVal < (double)controller.loggingDataForStatus[6].min) controller.loggingDataForStatus[6].min = (double)fVal;
                    controller.loggingDataForStatus[6].sum += fVal;
                }

                controller.loggingDataForStatus[6].count++;
            }
            else
            {
                controller.loggingDataForStatus[6].count = 0;
            }
            #endregion
            #region [7=감시2 온도]
            if (controller.recent_data[154] > 0)
            {
                fVal = (double)(controller.recent_data[32]) * 0.1;
                if (controller.loggingDataForStatus[7].count == 0)
                {
                    controller.loggingDataForStatus[7].max = fVal;
                    controller.loggingDataForStatus[7].min = fVal;
                    controller.loggingDataForStatus[7].sum = fVal;
                }
                else
                {
                    if (fVal > (double)controller.loggingDataForStatus[7].max) controller.loggingDataForStatus[7].max = (double)fVal;
                    if (fVal < (double)controller.loggingDataForStatus[7].min) controller.loggingDataForStatus[7].min = (double)fVal;
                    controller.loggingDataForStatus[7].sum += fVal;
                }

                controller.loggingDataForStatus[7].count++;
            }
            else
            {
                controller.loggingDataForStatus[7].count = 0;
            }
            #endregion
            #region [8=감시2 습도]
            if (controller.recent_data[154] > 0)
            {
                fVal = (double)(controller.recent_data[33]) * 0.1;
                if (controller.loggingDataForStatus[8].count == 0)
                {
                    controller.loggingDataForStatus[8].max = fVal;
                    controller.loggingDataForStatus[8].min = fVal;
                    controller.loggingDataForStatus[8].sum = fVal;
                }
                else
                {
                    if (fVal > (double)controller.loggingDataForStatus[8].max) controller.loggingDataForStatus[8].max = (double)fVal;
                    if (fVal < (double)controller.loggingDataForStatus[8].min) controller.loggingDataForStatus[8].min = (double)fVal;
                    controller.loggingDataForStatus[8].sum += fVal;
                }

                controller.loggingDataForStatus[8].count++;
            }
            else
            {
                controller.loggingDataForStatus[8].count = 0;
            }
            #endregion
            #endregion
        }

        /// <summary>
        /// 장치전용 요약 처리 정책에 따라 적산된 이력 트렌드 데이터를 요약 처리하여 반환한다 
        /// </summary>
        /// <param name="controller">Controller</param>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // Turns each slot that has at least one sample into a trend entry for its address,
            // then empties the buffer; it needs TrendDataLogging to have gathered the period
            // first, and an empty slot gives no entry rather than a zero.
            double max = 0;
            double min = 0;
            double avg = 0;
            // If no slot has samples, no AddTrendItem call is made and the result is returned
            // without items.
            TrendLogItems trend = new TrendLogItems(controller);

            //온도
            if ((controller.loggingDataForStatus[0].count) > 0)
            {
                max = (double)controller.loggingDataForStatus[0].max;
                // Values are rounded to one decimal with Math.Round's default midpoint-to-even
                // rule.
                max = System.Math.Round(max, 1);

                min = (double)controller.loggingDataForStatus[0].min;
                min = System.Math.Round(min, 1);

                // The average is sum over count, e.g. samples 23.4, 23.5 and 23.6 give 70.5 / 3 =
                // 23.5.
                avg = (double)(controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count);
                avg = System.Math.Round(avg, 1);

                trend.AddTrendItem((ushort)213, max, avg, min, 0, false);
            }
            //습도
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = (double)controller.loggingDataForStatus[1].max;
                max = System.Math.Round(max, 1);

                min = (double)controller.loggingDataForStatus[1].min;
                min = System.Math.Round(min, 1);

                avg = (double)(controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count);
                avg = System.Math.Round(avg, 1);

                trend.AddTrendItem((ushort)214, max, avg, min, 0, false);
            }
            //토출온도
            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = (double)controller.loggingDataForStatus[2].max;
                max = System.Math.Round(max, 1);

                min = (double)controller.loggingDataForStatus[2].min;
                min = System.Math.Round(min, 1);

                avg = (double)(controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count);
                avg = System.Math.Round(avg, 1);

                trend.AddTrendItem((ushort)220, max, avg, min, 0, false);
            }
            //차압1
            if (controller.loggingDataForStatus[3].count > 0)
            {
                max = (double)controller.loggingDataForStatus[3].max;
                max = System.Math.Round(max, 1);

                min = (double)controller.loggingDataForStatus[3].min;
                min = System.Math.Round(min, 1);

                avg = (double)(controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count);
                avg = System.Math.Round(avg, 1);

                trend.AddTrendItem((ushort)222, max, avg, min, 0, false);
            }
            //차압2
            if (controller.loggingDataForStatus[4].count > 0)
            {
                max = (double)controller.loggingDataForStatus[4].max;
                max = System.Math.Round(max, 1);

                min = (double)controller.loggingDataForStatus[4].min;
                min = System.Math.Round(min, 1);

                avg = (double)(controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count);
                avg = System.Math.Round(avg, 1);

                trend.AddTrendItem((ushort)223, max, avg, min, 0, false);
            }
            //감시1온도
            if (controller.loggingDataForStatus[5].count > 0)
            {
                max = (double)controller.loggingDataForStatus[5].max;
                max = System.Math.Round(max, 1);

                min = (double)controller.loggingDataForStatus[5].min;
                min = System.Math.Round(min, 1);

                avg = (double)(controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count);
                avg = System.Math.Round(avg, 1);

                trend.AddTrendItem((ushort)230, max, avg, min, 0, false);
            }
            if (controller.loggingDataForStatus[6].count > 0)
            {
                //감시1습도
                max = (double)controller.loggingDataForStatus[6].max;
                max = System.Math.Round(max, 1);

                min = (double)controller.loggingDataForStatus[6].min;
                min = System.Math.Round(min, 1);

                avg = (double)(controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count);
                avg = System.Math.Round(avg, 1);

                trend.AddTrendItem((ushort)231, max, avg, min, 0, false);
            }
            //감시2온도
            if (controller.loggingDataForStatus[7].count > 0)
            {
                max = (double)controller.loggingDataForStatus[7].max;
                max = System.Math.Round(max, 1);

                min = (double)controller.loggingDataForStatus[7].min;
                min = System.Math.Round(min, 1);

                avg = (double)(controller.loggingDataForStatus[7].sum / controller.loggingDataForStatus[7].count);
                avg = System.Math.Round(avg, 1);
 
                trend.AddTrendItem((ushort)232, max, avg, min, 0, false);
            }
            //감시2습도
            if (controller.loggingDataForStatus[8].count > 0)
            {
                max = (double)controller.loggingDataForStatus[8].max;
                max = System.Math.Round(max, 1);

                min = (double)controller.loggingDataForStatus[8].min;
                min = System.Math.Round(min, 1);

                avg = (double)(controller.loggingDataForStatus[8].sum / controller.loggingDataForStatus[8].count);
                avg = System.Math.Round(avg, 1); 
                
                trend.AddTrendItem((ushort)233, max, avg, min, 0, false);
            }

            ///요약 트렌드를 완성했으면 모든 데이터를 삭제하고, 로깅될 첫 데이터 시간을 기록해준다
            controller.ClearLoggingBuffer();
            // Clearing the buffer and stamping the start time here makes the next summary cover
            // only samples taken after this call.
            controller.first_data_logging_time = DateTime.Now;

            return trend;
        }
        #endregion

        #region [인쇄]
        /// <summary>
        /// 450 equals the nine 50-wide item columns drawn by PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 450;
        }

        /// <summary>
        /// Draws one controller's printed block: a 30-high name bar across the page width, a
        /// 20-high label row, a 20-high measure row, then one 50-wide column of values per address
        /// in the same nine-address order as the Excel report.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Content starts 70 down; topOffset then grows by 30, 20 and 20, so the value columns
            // start at 140.
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge_temper"), g, mNormalFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("차압1", g, mNormalFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("dp2"), g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("감시1온도", g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("감시1습도", g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("감시2온도", g, mNormalFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("감시2습도", g, mNormalFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;
            // The second header row repeats the measure text under each of the nine labels.
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            int tempTopOffset = topOffset;

            // isDouble is set to false before every item and passed by value, so each column
            // advances leftOffset by 50 and the 100 step is never taken here.
            bool isDouble = false;
            PrintLogDataItem(g, 213, logValues, leftOffset, topOffset, isDouble, PageNo);
            // leftOffset is a by-value parameter, so moving it here does not affect the caller.
            leftOffset += ((isDouble) ? 100 : 50);

            isDouble = false;
            PrintLogDataItem(g, 214, logValues, leftOffset, topOffset, isDouble, PageNo);
            leftOffset += ((isDouble) ? 100 : 50);

            isDouble = false;
            PrintLogDataItem(g, 220, logValues, leftOffset, topOffset, isDouble, PageNo);
            leftOffset += ((isDouble) ? 100 : 50);

            isDouble = false;
            PrintLogDataItem(g, 222, logValues, leftOffset, topOffset, isDouble, PageNo);
            leftOffset += ((isDouble) ? 100 : 50);

            isDouble = false;
            PrintLogDataItem(g, 223, logValues, leftOffset, topOffset, isDouble, PageNo);
            leftOffset += ((isDouble) ? 100 : 50);

            isDouble = false;
            PrintLogDataItem(g, 230, logValues, leftOffset, topOffset, isDouble, PageNo);
            leftOffset += ((isDouble) ? 100 : 50);

            isDouble = false;
            PrintLogDataItem(g, 231, logValues, leftOffset, topOffset, isDouble, PageNo);
            leftOffset += ((isDouble) ? 100 : 50);

            isDouble = false;
            PrintLogDataItem(g, 232, logValues, leftOffset, topOffset, isDouble, PageNo);
            leftOffset += ((isDouble) ? 100 : 50);

            isDouble = false;
            PrintLogDataItem(g, 233, logValues, leftOffset, topOffset, isDouble, PageNo);

        }
        #endregion

        #region [장치 상세보기 제어]
        /// <summary>
        /// 장치 상세보기 화면 제어 - clone 구현
        /// </summary>
        /// <param name="controller">장치</param>
        /// <returns>상세화면 Ref.</returns>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view;

            // A new view is created and initialized on every call; nothing is kept between calls.
            view = new DV_SCSteplessTHV100(controller, controller.Name);
            view.InitializeUI();

            return view;
        }
        #endregion

        #region [공조기 현황일람 제어]
        // [현황일람] - 화면 제어 ControllerItem Control
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Lays out the summary tile with four label and "-" placeholder pairs, filled later by
            // UpdateUIForControllerItem in the same order: temperature/humidity, monitor 1,
            // monitor 2 and discharge temperature.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, "온/습도", "-", "감시1 온/습도", "-", "감시2 온/습도", "-", Res2Str("discharge_temper"), "-", 4, false, false, false);
        }
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Resets the tile through InitDataForNoReply; the controller argument is not used.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Each reading is a two-byte big-endian register at the packet position CalAddress
            // gives for its address; the bytes are swapped into little-endian order for
            // BitConverter and read as signed.
            byte[] bytes = new byte[2];
            short a, b;
            int addpos = 0;
            //strVal
            String strVal = String.Empty;

            // 현재 온도 / 현재 습도
            addpos = Util.CalAddress.mGetConverterAddressPos((ushort)213);//온도
            bytes[0] = packet[addpos + 1];
            bytes[1] = packet[addpos + 0];
            // ToInt16 keeps negative readings, e.g. 0xFF 0x38 in the packet becomes -200 and
            // prints as -20.0℃.
            a = BitConverter.ToInt16(bytes, 0);

            addpos = Util.CalAddress.mGetConverterAddressPos((ushort)214);//습도
            bytes[0] = packet[addpos + 1];
            bytes[1] = packet[addpos + 0];
            b = BitConverter.ToInt16(bytes, 0);
            // value1
            item.Value1Current = string.Format("{0:F1}℃ / {1:F1}%", a * 0.1, b * 0.1);

            ///////////////////////////////////////////////////////////////
            // 현재 감시1온도 / 감시1습도
            addpos = Util.CalAddress.mGetConverterAddressPos((ushort)230);//감시1온도
            bytes[0] = packet[addpos + 1];
            bytes[1] = packet[addpos + 0];
            a = BitConverter.ToInt16(bytes, 0);

            addpos = Util.CalAddress.mGetConverterAddressPos((ushort)231);//감시1습도
            bytes[0] = packet[addpos + 1];
            bytes[1] = packet[addpos + 0];
            b = BitConverter.ToInt16(bytes, 0);
            // value2
            item.Value2Current = string.Format("{0:F1}℃ / {1:F1}%", a * 0.1, b * 0.1);
            ///현재 감시2온도/감시2습도
            addpos = Util.CalAddress.mGetConverterAddressPos((ushort)232);//감시2온도
            bytes[0] = packet[addpos + 1];
            bytes[1] = packet[addpos + 0];
            a = BitConverter.ToInt16(bytes, 0);

            addpos = Util.CalAddress.mGetConverterAddressPos((ushort)233);//감시2습도
            bytes[0] = packet[addpos + 1];
            bytes[1] = packet[addpos + 0];
            b = BitConverter.ToInt16(bytes, 0);
            // value3
            item.Value3Current = string.Format("{0:F1}℃ / {1:F1}%", a * 0.1, b * 0.1);
            //현재 토출온도
            addpos = Util.CalAddress.mGetConverterAddressPos((ushort)220);//토출온도
            bytes[0] = packet[addpos + 1];
            bytes[1] = packet[addpos + 0];
            a = BitConverter.ToInt16(bytes, 0);

            // value4
            item.Value4Current = string.Format("{0:F1}℃", a * 0.1);
            // run
            item.IsRunning = controller.IsRunning;

            // Running and warning flags come from the controller's properties, not from this
            // packet.
            item.IsWarning = controller.IsWarning;

            // Any packet reaching this method marks the tile connected.
            item.IsConnected = true;
        }
        #endregion

        #region [도면모니터 패널연동 제어]
        // [도면모니터] - 특정 장치 리스트를 Select하여 나타나는 FPP 제어
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // The panel is updated by FPP_SCDDC470SLTH100001's shared instance with the same
            // packet; nothing is drawn here.
            FPP_SCDDC470SLTH100001.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region [운전 제어]
        public void RunControl(Controller controller, bool bRun)
        {
            // Run and stop go through XProtocolManager's shared instance as a bit change at
            // address 244, with "Run" and "Stop" passed alongside the run_handling text.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }
        #endregion

        #region [ETC]
        public void SetClock(Controller controller)
        {
        }
        #endregion
    }
}
