/*
 * Speaks this controller's Modbus-style protocol. It builds two read requests, one for registers
 * 200–299 and one for 300–383, and joins the two replies into the controller's buffer. From that
 * buffer it decodes the run state, alarm bits and measured values for trends, the device tile, the
 * floor plan and log text. A fixed list of eight measurement items, built once in the private
 * constructor, drives trend statistics, the daily Excel report and the printed log. Item order in
 * that list is therefore the trend index everywhere. Callers must send GetPollingData index 0
 * before index 1, because CheckRecvData accepts the replies in that same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common;
using Util;
using XProtocol.DetailView;
using XControls;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Windows;
using System.Windows.Controls;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using System.Drawing;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Implements IProcessProtocolData on top of BaseProcessProtocolData. The inherited helpers
    /// called here (Res2Str, AccumTrend, StatTrendData, SetExcelText, DrawTextWithRect and the _mi
    /// list) do the shared work. This class supplies register numbers, bit layouts and report
    /// geometry for one device type.
    /// </summary>
    class PT_AnimalBreedingRoom_MDAS_V103 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region ------ Singleton Pattern ------

        /// <summary>
        /// Marked volatile so that a thread which sees a non-null value in the unlocked check also
        /// sees a fully constructed object.
        /// </summary>
        private static volatile PT_AnimalBreedingRoom_MDAS_V103 _instance = null;
        private static object syncRoot = new object();

        public static PT_AnimalBreedingRoom_MDAS_V103 Instance()
        {
            // The first check skips the lock once the instance exists. The second check inside the
            // lock stops two threads that both saw null from each building an instance.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_AnimalBreedingRoom_MDAS_V103();
                }
            }
            return _instance;
        }

        #endregion

        private PT_AnimalBreedingRoom_MDAS_V103()
        {
            // Item order fixes the trend index: 0 is velocity (213) and 7 is humidity (232).
            // SummaryTrendData, GetTrendDataItems, GetTrendDataItemAddress, the Excel report and
            // the printout all walk this list in this order. Multiply scales the raw register
            // value; for example, a raw 253 at register 230 with 0.1 gives 25.3 ℃.
            _mi = new List<MeasurementItem>();
            _mi.Add(new MeasurementItem() { Address = 213, Name = Res2Str("velocity"), Unit = "m/s", Multiply = 0.1 });
            _mi.Add(new MeasurementItem() { Address = 214, Name = "CO₂", Unit = "ppm", Multiply = 1 });
            _mi.Add(new MeasurementItem() { Address = 215, Name = Res2Str("filter_dp1"), Unit = "㎩", Multiply = 1 });
            _mi.Add(new MeasurementItem() { Address = 216, Name = Res2Str("filter_dp2"), Unit = "㎩", Multiply = 1 });
            _mi.Add(new MeasurementItem() { Address = 217, Name = Res2Str("cage_dp"), Unit = "㎩", Multiply = 1 });
            _mi.Add(new MeasurementItem() { Address = 218, Name = Res2Str("ammonia"), Unit = "ppm", Multiply = 1 });
            _mi.Add(new MeasurementItem() { Address = 230, Name = Res2Str("temper"), Unit = "℃", Multiply = 0.1 });
            _mi.Add(new MeasurementItem() { Address = 232, Name = Res2Str("humi"), Unit = "%", Multiply = 0.1 });
        }

        /// <summary>
        /// 제어시의 로그 메시지를 돌려준다.
        /// </summary>
        /// <param name="controller">제어하는 장치</param>
        /// <param name="itemName">항목명</param>
        /// <param name="itemUnit">항목 단위</param>
        /// <param name="address">제어하는 데이터 프로토콜의 주소</param>
        /// <param name="value">제어한 변경 값</param>
        /// <returns>로그 예) [덕트온도] 변경: 26`C</returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty when the address matches no case, or when the value matches none of a
            // case's branches, e.g. address 273 with value 7.
            string retMsg = string.Empty;

            switch (address)
            {
                // For these addresses zero means the setting is switched off. Value 0 gives "name
                // changed : unused", while 26 with unit ℃ gives "name changed : 26℃".
                case 249:
                case 250:
                case 320:
                case 321:
                case 322:
                case 325:
                case 326:
                case 333:
                case 334:
                case 335:
                case 336:
                case 345:
                case 346:
                case 347:
                    if (value == 0)
                        retMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Selector codes 0–6 name a sensor. Code 2 prints CO₂ literally instead of through
                // Res2Str, and codes outside 0–6 leave the message empty.
                case 273:
                case 274:
                case 275:
                case 276:
                case 277:
                case 278:
                case 279:
                case 280:
                    if (value == 0)
                        retMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        retMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("velocity"));
                    else if (value == 2)
                        retMsg = string.Format("{0} {1} : CO₂", itemName, Res2Str("changed"));
                    else if (value == 3)
                        retMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("filter1"));
                    else if (value == 4)
                        retMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("filter2"));
                    else if (value == 5)
                        retMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cage"));
                    else if (value == 6)
                        retMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ammonia"));
                    break;

                // Plain settings with no sentinel: the value is always shown with its unit, using
                // default double formatting (e.g. 1.5 with unit "m/s" gives "1.5m/s").
                case 281:
                case 282:
                case 283:
                case 284:
                case 285:
                case 286:
                case 297:
                case 298:
                case 299:
                case 300:
                case 301:
                case 302:
                case 303:
                case 304:
                case 311:
                case 315:
                case 337:
                case 338:
                case 339:
                case 340:
                case 341:
                case 342:
                case 343:
                case 344:
                case 348:
                case 349:
                case 350:
                case 351:
                case 352:
                case 354:
                case 355:
                case 358:
                case 362:
                case 363:
                case 364:
                case 365:
                case 366:
                case 367:
                case 369:
                case 370:
                case 371:
                case 372:
                case 373:
                case 374:
                case 375:
                case 376:
                case 377:
                case 378:
                    retMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;


                // Codes 0–6 map to fixed English labels (S FAN, E FAN, Temp, Humi, CO₂, DP, NH3)
                // written into the format string, not looked up through Res2Str.
                case 289:
                case 290:
                case 291:
                case 292:
                case 293:
                case 294:
                case 295:
                case 296:
                    if (value == 0)
                        retMsg = string.Format("{0} {1} : S FAN", itemName, Res2Str("changed"));
                    else if (value == 1)
                        retMsg = string.Format("{0} {1} : E FAN", itemName, Res2Str("changed"));
                    else if (value == 2)
                        retMsg = string.Format("{0} {1} : Temp", itemName, Res2Str("changed"));
                    else if (value == 3)
                        retMsg = string.Format("{0} {1} : Humi", itemName, Res2Str("changed"));
                    else if (value == 4)
                        retMsg = string.Format("{0} {1} : CO₂", itemName, Res2Str("changed"));
                    else if (value == 5)
                        retMsg = string.Format("{0} {1} : DP", itemName, Res2Str("changed"));
                    else if (value == 6)
                        retMsg = string.Format("{0} {1} : NH3", itemName, Res2Str("changed"));

                    break;

                // An on/off flag, 0 for unused and 1 for used. UpdateUIForControllerItem reads
                // register 319 as the switch for showing outside temperature and humidity.
                case 319:
                    if (value == 0)
                        retMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        retMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;

                // Here the "unused" sentinel is -0.1, checked with exact double equality, so only
                // that same double value produces the unused text.
                case 323:
                case 324:
                    if (value == -0.1)
                        retMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // For these four addresses the "unused" sentinel is 501; any other value,
                // including 500, is printed with its unit.
                case 327:
                case 328:
                case 329:
                case 330:
                    if (value == 501)
                        retMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // For these two addresses the "unused" sentinel is -51.
                case 331:
                case 332:
                    if (value == -51)
                        retMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // A two-way choice: 0 shows MOUSE and 1 shows RAT; other values leave the message
                // empty.
                case 356:
                    if (value == 0)
                        retMsg = string.Format("{0} {1} : MOUSE", itemName, Res2Str("changed"));
                    else if (value == 1)
                        retMsg = string.Format("{0} {1} : RAT", itemName, Res2Str("changed"));
                    break;

                // A two-way choice: 0 shows SINGLE and 1 shows DUAL; other values leave the
                // message empty.
                case 357:
                    if (value == 0)
                        retMsg = string.Format("{0} {1} : SINGLE", itemName, Res2Str("changed"));
                    else if (value == 1)
                        retMsg = string.Format("{0} {1} : DUAL", itemName, Res2Str("changed"));
                    break;
            }
            return retMsg;
        }

        /// <summary>
        /// 경보 상태를 Bit로 표시된 것을 판독한다.
        /// </summary>
        /// <param name="controller">컨트롤러 장치</param>
        /// <param name="data">최근 수집된 전체 데이터</param>
        /// <param name="items">경보 항목을 리턴한다. </param>
        /// <returns>각 경보 항목을 리턴한다.</returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null list returns -1 before data is read, so callers can tell it apart from a
            // count of 0.
            if (items == null) return -1;

            // The list is cleared first so the result holds only the bits set now. Keys 0–25 are
            // fixed, one per bit, so no two Add calls share a key.
            items.Clear();
            // For register 245, bits 0x01–0x80 of the byte at position+1 become keys 0–7. Bits
            // 0x01, 0x02 and 0x10–0x80 of the byte at the position become keys 8–13. Bits 0x04 and
            // 0x08 of that byte add nothing. Example: a second byte of 0x05 adds keys 0 and 2.
            int address = Util.CalAddress.mGetConverterAddressPos(245);

            if ((data[address + 1] & 0x01) > 0) items.Add(0, Res2Str("sa_fan"));
            if ((data[address + 1] & 0x02) > 0) items.Add(1, Res2Str("ea_fan"));
            if ((data[address + 1] & 0x04) > 0) items.Add(2, Res2Str("temper_sensor"));
            if ((data[address + 1] & 0x08) > 0) items.Add(3, Res2Str("humi_sensor"));
            if ((data[address + 1] & 0x10) > 0) items.Add(4, Res2Str("velocity_sensor"));
            if ((data[address + 1] & 0x20) > 0) items.Add(5, Res2Str("co2_sensor"));
            if ((data[address + 1] & 0x40) > 0) items.Add(6, Res2Str("filter_dp1"));
            if ((data[address + 1] & 0x80) > 0) items.Add(7, Res2Str("filter_dp2"));
            if ((data[address] & 0x01) > 0) items.Add(8, Res2Str("cage_dp"));
            if ((data[address] & 0x02) > 0) items.Add(9, Res2Str("ammonia_sensor"));
            if ((data[address] & 0x10) > 0) items.Add(10, Res2Str("sa_velocity_lower_limit"));
            if ((data[address] & 0x20) > 0) items.Add(11, Res2Str("sa_velocity_upper_limit"));
            if ((data[address] & 0x40) > 0) items.Add(12, Res2Str("temper_min"));
            if ((data[address] & 0x80) > 0) items.Add(13, Res2Str("temper_max"));
            // For register 246, all eight bits of the byte at position+1 give keys 14–21. Only
            // bits 0x01–0x08 of the byte at the position give keys 22–25.
            address = Util.CalAddress.mGetConverterAddressPos(246);
            if ((data[address + 1] & 0x01) > 0) items.Add(14, Res2Str("humi_min"));
            if ((data[address + 1] & 0x02) > 0) items.Add(15, Res2Str("humi_max"));
            if ((data[address + 1] & 0x04) > 0) items.Add(16, Res2Str("co2_lower_limit"));
            if ((data[address + 1] & 0x08) > 0) items.Add(17, Res2Str("co2_upper_limit"));
            if ((data[address + 1] & 0x10) > 0) items.Add(18, Res2Str("filter_dp1_lower_limit"));
            if ((data[address + 1] & 0x20) > 0) items.Add(19, Res2Str("filter_dp1_upper_limit"));
            if ((data[address + 1] & 0x40) > 0) items.Add(20, Res2Str("filter_dp2_lower_limit"));
            if ((data[address + 1] & 0x80) > 0) items.Add(21, Res2Str("filter_dp2_upper_limit"));
            if ((data[address] & 0x01) > 0) items.Add(22, Res2Str("cage_dp_lower_limit"));
            if ((data[address] & 0x02) > 0) items.Add(23, Res2Str("cage_dp_upper_limit"));
            if ((data[address] & 0x04) > 0) items.Add(24, Res2Str("nh3_min"));
            if ((data[address] & 0x08) > 0) items.Add(25, Res2Str("nh3_max"));
            // Returns the number of active alarm entries, 0 when no mapped bit is set.
            return items.Count();
        }

        /// <summary>
        /// 운전 or 중지 여부를 돌려준다.
        /// </summary>
        /// <param name="controller">판독하는 장치</param>
        /// <param name="data">장치에서 수신한 데이터 버퍼</param>
        /// <returns>운전 중이면 true</returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running is bit 0x01 of the byte after register 244's position, which is the register
            // RunControl writes through ChangeBit.
            int controlAddress = Util.CalAddress.mGetConverterAddressPos(244);
            if ((data[controlAddress + 1] & 0x01) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 경고 상태 판독
        /// </summary>
        /// <param name="controller">판독하는 장치</param>
        /// <param name="data">장치에서 수신한 데이터 버퍼</param>
        /// <returns>경고이면 true</returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any nonzero byte among the four starting at register 245's position counts as a
            // warning. Unlike CheckWarningData there is no bit-by-bit filter, so bits it maps to
            // no alarm still count.
            int controlAddress = Util.CalAddress.mGetConverterAddressPos(245);
            if (data[controlAddress] > 0 || data[controlAddress + 1] > 0 || data[controlAddress + 2] > 0 || data[controlAddress + 3] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 이력 추이 그래프에 로깅을 한다.
        /// </summary>
        /// <param name="controller">대상 장치</param>
        public void TrendDataLogging(Controller controller)
        {
            // Bits 0x01–0x20 of recent_data[36] each enable one trend. An enabled trend is added
            // with AccumTrend into the slot given by the last argument (0–5), using the scale
            // factor shown. A disabled one has that slot reset with InitTrend instead.
            bool useTemperature = (controller.recent_data[36] & 0x01) > 0;
            bool useHumidity = (controller.recent_data[36] & 0x02) > 0;
            bool useDiff = (controller.recent_data[36] & 0x04) > 0;
            bool useCO2 = (controller.recent_data[36] & 0x08) > 0;
            bool useVelocity = (controller.recent_data[36] & 0x10) > 0;
            bool useDP1 = (controller.recent_data[36] & 0x20) > 0;
            // A nonzero recent_data[119] turns on slots 6 and 7 together. When it is zero both
            // slots are reset.
            bool useBathingMethod = controller.recent_data[119] > 0;

            if (useTemperature) AccumTrend(controller, 13, 0.1, 0); else InitTrend(controller, 0);
            if (useHumidity) AccumTrend(controller, 14, 1, 1); else InitTrend(controller, 1);
            if (useDiff) AccumTrend(controller, 15, 1, 2); else InitTrend(controller, 2);
            if (useCO2) AccumTrend(controller, 16, 1, 3); else InitTrend(controller, 3);
            if (useVelocity) AccumTrend(controller, 17, 1, 4); else InitTrend(controller, 4);
            if (useDP1) AccumTrend(controller, 18, 1, 5); else InitTrend(controller, 5);

            if (useBathingMethod)
            {
                AccumTrend(controller, 30, 0.1, 6);   // 외부 온도
                AccumTrend(controller, 32, 0.1, 7);   // 외부 습도
            }
            else
            {
                InitTrend(controller, 6);
                InitTrend(controller, 7);
            }
        }

        /// <summary>
        /// 이력 통계 추이 데이터를 만든다. 수집주기마다 호출된다.(5분 간격)
        /// </summary>
        /// <param name="controller">대상 장치</param>
        /// <returns>통계 자료</returns>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // itemIndex follows _mi order, so statistics for _mi[i] land at index i. That is the
            // same index GetTrendDataItemAddress maps back to an address.
            TrendLogItems logData = new TrendLogItems(controller);

            int itemIndex = 0;

            foreach (MeasurementItem it in _mi)
            {
                // Passes the item's rounding derived from Multiply. The setting value is
                // recent_data[SettingAddress - 200] × 0.1 only when UseSettingValue is set,
                // otherwise 0 is passed with false.
                StatTrendData(controller, logData, it.Address, itemIndex, MultiplyToRoundNumber(it.Multiply), it.UseSettingValue ? controller.recent_data[it.SettingAddress - 200] * 0.1 : 0, it.UseSettingValue);
                itemIndex++;
            }

            // 리셋을 수행하고 다시 측정을 준비한다.
            controller.ClearLoggingBuffer();
            // The reset runs only after every item has been summarized, so all items are taken
            // from the same period. The next period then starts timing from DateTime.Now.
            controller.first_data_logging_time = DateTime.Now;

            return logData;
        }

        /// <summary>
        /// 일일보고서 엑셀 출력을 처리한다.
        /// </summary>
        /// <param name="worksheet">인쇄할 워크시트</param>
        /// <param name="datum">데이터가 시작하는 위치</param>
        /// <param name="controller">측정 장치</param>
        /// <param name="log">이력 데이터</param>
        /// <returns>정상적으로 수행되었으면 true</returns>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // Layout and values both start at the same datum, so the values line up under the
                // headers.
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);

                // 일일보고서의 마지막 지점 row 값 계산
                int lineCount = 0;

                // Counts the positions the block uses: one per item, or two when a setting column
                // is added. With all eight items single, datum advances by 8.
                foreach (MeasurementItem it in _mi)
                {
                    if (it.UseSettingValue)
                        lineCount += 2;
                    else
                        lineCount++;
                }
                // Reached only when nothing above threw. On an exception the catch returns false
                // and the caller's datum stays unchanged.
                datum += lineCount;
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 일일보고서 엑셀 출력을 처리한다.
        /// 측정값과 설정값을 비교로 표시하려면 그룹의 topRule을 설정한다. (기본은 False)
        /// </summary>
        /// <param name="controller">측정 장치</param>
        /// <returns>엑셀 출력 포맷</returns>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelDraw.ExcelTrendGroup trends = new ExcelDraw.ExcelTrendGroup();

            trends.GroupTitle = controller.Name;

            foreach (MeasurementItem it in _mi)
            {
                ExcelDraw.ExcelTrenditems tmpTrendItem = null;

                // Items with a setting value get a second "setting" entry flagged true beside the
                // "measure" entry flagged false. Both entries use the same register address.
                if (it.UseSettingValue)
                {
                    tmpTrendItem = new ExcelDraw.ExcelTrenditems(it.Name, new ExcelDraw.ExcelTrenditem(Res2Str("measure"), it.Address, false), new ExcelDraw.ExcelTrenditem(Res2Str("setting"), it.Address, true));
                }
                else
                {
                    tmpTrendItem = new ExcelDraw.ExcelTrenditems(it.Name, new ExcelDraw.ExcelTrenditem(Res2Str("measure"), it.Address, false));
                }
                trends.list.Add(tmpTrendItem);
            }
            return trends;
        }

        /// <summary>
        /// ExcelCellBase.GetAddress takes the row first, so datum is a column here. Row 4 holds the
        /// controller name, row 5 the item names, row 6 the setting/measure labels, and rows from 7
        /// the time records. Items therefore run across the columns from datum to datum +
        /// tempCount.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int rowCurItem = 0;
            String excelCol = string.Empty;

            int tempCount = 0;
            for (int i = 0; i < _mi.Count; i++)
            {
                if (_mi[i].UseSettingValue)
                    tempCount += 2;
                else
                    tempCount += 1;
            }
            // tempCount becomes the number of columns used minus one, so datum + tempCount is the
            // last column. For example, eight single items at datum 3 span columns 3–10.
            tempCount--;
            rowCurItem = datum + tempCount;

            // 장치 이름
            excelCol = ExcelCellBase.GetAddress(4, datum, 4, rowCurItem);
            // The name cell in row 4 is merged across every column of this device's block.
            ws.Cells[excelCol].Merge = true;
            SetExcelText(ws, excelCol, 10, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // 항목명
            rowCurItem = datum;
            foreach (MeasurementItem it in _mi)
            {
                // Items with a setting value merge their name across their two columns; other
                // items take one column.
                excelCol = ExcelCellBase.GetAddress(5, rowCurItem, 5, it.UseSettingValue ? rowCurItem + 1 : rowCurItem);
                ws.Cells[excelCol].Merge = true;
                SetExcelText(ws, excelCol, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, it.Name);
                if (it.UseSettingValue)
                    rowCurItem++;
                rowCurItem++;
            }

            // 측정값 / 설정값 디스플레이
            rowCurItem = datum;
            foreach (MeasurementItem it in _mi)
            {
                // A setting item puts the "setting" label in its first column and "measure" in the
                // second. rowCurItem counts columns here, so Column(rowCurItem).Width sets each
                // label column's width to 9.
                if (it.UseSettingValue)
                {
                    excelCol = ExcelCellBase.GetAddress(6, rowCurItem);
                    SetExcelText(ws, excelCol, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(rowCurItem).Width = 9;
                    rowCurItem++;
                }

                excelCol = ExcelCellBase.GetAddress(6, rowCurItem);
                SetExcelText(ws, excelCol, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(rowCurItem).Width = 9;
                rowCurItem++;
            }

            // Title 영역 Border를 한번에 묶는다.
            rowCurItem = datum + tempCount;
            // Draws one thin box from row 4 down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT,
            // across all of the block's columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, rowCurItem), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, rowCurItem), ExcelBorderStyle.Thin);

            // 항목명 영역의 상하 보더
            rowCurItem = datum + tempCount;
            excelCol = ExcelCellBase.GetAddress(5, datum, 5, rowCurItem);
            // Gives the item-name row 5 thin top and bottom edges across the whole block.
            ws.Cells[excelCol].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[excelCol].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // 값 영역(예:25, 45)의 하단 보더
            rowCurItem = datum;
            rowCurItem += tempCount;
            excelCol = ExcelCellBase.GetAddress(6, datum, 6, rowCurItem);
            // Underlines the label row 6 across the whole block.
            ws.Cells[excelCol].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            rowCurItem = datum;

            // 두 줄 값의 우측 보더
            excelCol = ExcelCellBase.GetAddress(6, rowCurItem, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, rowCurItem);
            // Gives the first column a dotted right edge from row 6 down to the last record row.
            ws.Cells[excelCol].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starts one before datum so that adding 1 or 2 lands on each item's last column. A
            // thin right edge from row 5 down then closes each item. For setting items, a dotted
            // left edge on that column divides setting from measure.
            rowCurItem = datum - 1;
            foreach (MeasurementItem it in _mi)
            {
                if (it.UseSettingValue)
                    rowCurItem += 2;
                else
                    rowCurItem++;

                excelCol = ExcelCellBase.GetAddress(5, rowCurItem, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, rowCurItem);
                ws.Cells[excelCol].Style.Border.Right.Style = ExcelBorderStyle.Thin;

                if (it.UseSettingValue)
                    ws.Cells[excelCol].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            // 시간 열마다 점선 보더
            rowCurItem = datum + tempCount;
            // Dotted bottom edges fall on rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT,
            // between the record rows. The last record row's bottom comes from the outer box.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                excelCol = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, rowCurItem);
                ws.Cells[excelCol].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }

            return;
        }

        /// <summary>
        /// 일일보고서의 데이타 엑셀 파일 쓰기
        /// </summary>
        /// <param name="ws">워크시트</param>
        /// <param name="datum">행값</param>
        /// <param name="logValues">해당 장치의 모든 로그데이타</param>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // A null worksheet or a null log returns without writing anything.
            if (ws == null)
                return;

            if (logValues == null)
                return;

            // datum is a local copy advanced by 1 or 2 per item, the same step the layout uses, so
            // each item's values fall under its own header columns. The public overload is what
            // moves the caller's datum.
            foreach (MeasurementItem it in _mi)
            {
                ExcelPrintLogValues(ws, logValues, it.Address, datum, it.UseSettingValue);
                if (it.UseSettingValue)
                    datum += 2;
                else
                    datum++;
            }
        }

        /// <summary>
        /// 이력 데이터 항목명을 돌려준다.
        /// </summary>
        /// <param name="controller">장치</param>
        /// <param name="items">항목명을 전달받을 목록</param>
        /// <returns>이력 아이템의 수</returns>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // A null list returns -1. Names are added in _mi order, so list position i is trend
            // index i.
            if (items == null) return -1;
            items.Clear();

            foreach (MeasurementItem it in _mi)
            {
                items.Add(it.Name);
            }

            return items.Count();
        }

        /// <summary>
        /// 이력 데이터 항목의 주소를 돌려준다.
        /// </summary>
        /// <param name="index">이력에 표시할 값의 인덱스</param>
        /// <returns>주소 - 없으면 65535</returns>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            // An index at or past the item count returns 65535; with eight items, index 8 returns
            // 65535.
            if (_mi.Count <= index)
                return 65535;

            return _mi[index].Address;
        }

        /// <summary>
        /// 폴링 트랜잭션의 개수를 돌려준다.
        /// </summary>
        /// <returns>트랜잭션의 개수</returns>
        public int GetPollingDataCount()
        {
            // Two transactions, matching indexes 0 and 1 in GetPollingData and the two stages in
            // CheckRecvData.
            return 2;
        }

        /// <summary>
        /// 다음에 송신할 폴링 프로토콜을 돌려준다.
        /// </summary>
        /// <param name="id">변환기 ID</param>
        /// <param name="index">트랜잭션 번호</param>
        /// <returns>폴링 프로토콜</returns>
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 usTmp;
            byte[] btemp = null;

            // Builds the first read request (function 0x03): start register 200 (0x00C8) and count
            // 100 (0x0064), covering registers 200–299.
            if (index == 0)
            {
                byte[] data_to_send = new byte[8];

                data_to_send[0] = id;                   // ID
                data_to_send[1] = 0x03;                 // FUNCTION 아날로그 읽기

                usTmp = 200;
                btemp = BitConverter.GetBytes(usTmp);
                // BitConverter.GetBytes follows the host byte order. On little-endian hosts
                // btemp[1] is the high byte, so the high byte goes out first, e.g. 0x00 then 0xC8
                // for 200.
                data_to_send[2] = btemp[1];             // Starting Add High
                data_to_send[3] = btemp[0];             // Starting Add Low

                usTmp = 100;
                btemp = BitConverter.GetBytes(usTmp);
                data_to_send[4] = btemp[1];             // No.of Points High
                data_to_send[5] = btemp[0];             // No.of Points Low

                // The CRC is computed over the first six bytes. The high byte of the returned
                // value goes at offset 6 and the low byte at offset 7.
                usTmp = CRC.GetCRC16(data_to_send, 6);
                btemp = BitConverter.GetBytes(usTmp);
                data_to_send[6] = btemp[1];
                data_to_send[7] = btemp[0];

                return data_to_send;
            }
            else if (index == 1)
            {
                byte[] data_to_send = new byte[8];

                data_to_send[0] = id;                   // ID
                data_to_send[1] = 0x03;                 // FUNCTION 아날로그 읽기

                // Builds the second request: start register 300 (0x012C) and count 84 (0x0054),
                // covering registers 300–383.
                usTmp = 300;
                btemp = BitConverter.GetBytes(usTmp);
                data_to_send[2] = btemp[1];             // Starting Add High
                data_to_send[3] = btemp[0];             // Starting Add Low

                usTmp = 84;
                btemp = BitConverter.GetBytes(usTmp);
                data_to_send[4] = btemp[1];             // No.of Points High
                data_to_send[5] = btemp[0];             // No.of Points Low

                usTmp = CRC.GetCRC16(data_to_send, 6);
                btemp = BitConverter.GetBytes(usTmp);
                data_to_send[6] = btemp[1];
                data_to_send[7] = btemp[0];

                return data_to_send;
            }
            else
                return null;
        }

        /// <summary>
        /// 폴링 응답 데이터가 적합한지 판독한다.
        /// </summary>
        /// <param name="controller">수신 대상 컨트롤러</param>
        /// <param name="packet">수신된 바이너리 데이터 버퍼</param>
        /// <param name="length">수신된 바이너리 데이터 버퍼의 길이</param>
        /// <returns>true = 모든 폴링 응답 데이터가 수신되었음, false = 다 받지 못했음(폴링 계속 요청해야함)</returns>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // An empty buffer means the first reply is expected. Its length must be 205, which is
            // 3 header bytes plus 100 × 2 data bytes plus 2 CRC bytes. The first 203 bytes, header
            // included, are kept and the CRC dropped. Any other length clears the buffer.
            if (controller.DataBufferingCount == 0)
            {
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // The second reply must be 173 bytes: 3 + 84 × 2 + 2. It is appended from offset
                // 3, skipping this reply's header, and true tells the caller that both blocks are
                // buffered. A wrong length clears the buffer and returns false.
                if (length == 173)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }
            return false;
        }


        /// <summary>
        /// Excel 인쇄시 페이지 폭을 구함
        /// </summary>
        /// <returns>페이지 폭</returns>
        public int GetPrintPageWidth()
        {
            // Each item is 100 wide with a setting column or 50 without, the same widths
            // PrintLogData draws with. The name box therefore spans exactly all columns; eight
            // single items give 400.
            int showItem = 0;
            foreach (MeasurementItem it in _mi)
            {
                if (it.UseSettingValue)
                    showItem += 100;
                else
                    showItem += 50;
            }
            return showItem;
        }

        /// <summary>
        /// (X장치의) 그래프 이력을 인쇄
        /// </summary>
        /// <param name="g">캔버스에 인쇄할 그래픽RenderTarget</param>
        /// <param name="controller">해당 장치</param>
        /// <param name="logValues">해당 이력에 해당하는 데이타 리스트</param>
        /// <param name="leftOffset">왼쪽 여백</param>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Rows stack downward: the device name at y=70 (height 30), item names at y=100,
            // labels at y=120, and data from y=140. All of these are shifted by leftOffset
            // horizontally.
            int horizonalBase = 0;
            int verticalBase = 70;
            int width = 0;

            int val_width = 50; // 값 항목 표의 기본 폭
            int val_bothside_width = val_width * 2;
            int val_height = 20;    // 값 항목 표의 기본 높이

            int name_heigth = 30;   // 대상 이름 표시 부분의 높이

            width = GetPrintPageWidth();
            // 장치 이름
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, verticalBase, width, name_heigth, mSFAlignmentCenter);
            verticalBase += name_heigth;

            // horizonalBase adds up 50 or 100 per item so the name cells sit side by side in _mi
            // order.
            foreach (MeasurementItem it in _mi)
            {
                if (it.UseSettingValue)
                {
                    DrawTextWithRect(it.Name, g, mNormalFont, leftOffset + horizonalBase, verticalBase, val_bothside_width, val_height, mSFAlignmentCenter);
                    horizonalBase += val_bothside_width;
                }
                else
                {
                    DrawTextWithRect(it.Name, g, mNormalFont, leftOffset + horizonalBase, verticalBase, val_width, val_height, mSFAlignmentCenter);
                    horizonalBase += val_width;
                }
            }

            verticalBase += val_height;
            horizonalBase = 0;
            // Reset to the left edge for the label row. Setting comes before measure, the same
            // order as the Excel layout.
            foreach (MeasurementItem it in _mi)
            {
                if (it.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + horizonalBase, verticalBase, val_width, val_height, mSFAlignmentCenter);
                    horizonalBase += val_width;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + horizonalBase, verticalBase, val_width, val_height, mSFAlignmentCenter);
                    horizonalBase += val_width;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + horizonalBase, verticalBase, val_width, val_height, mSFAlignmentCenter);
                    horizonalBase += val_width;
                }
            }
            verticalBase += val_height;
            int verticalBaseSave = verticalBase;
            // leftOffset is a by-value parameter, so moving it per item shifts each
            // PrintLogDataItem call without touching the caller's value.
            foreach (MeasurementItem it in _mi)
            {
                PrintLogDataItem(g, it.Address, logValues, leftOffset, verticalBase, it.UseSettingValue, PageNo);
                if (it.UseSettingValue)
                    leftOffset += val_bothside_width;
                else
                    leftOffset += val_width;
            }
        }

        /// <summary>
        /// 상세 화면을 돌려준다.
        /// </summary>
        /// <param name="controller">생성자에 넘겨줄 인자</param>
        /// <returns>BaseDetailView의 인스턴스</returns>
        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI is called before returning so the caller receives a view that is ready
            // to show.
            BaseDetailView view = new DV_AnimalBreedingRoom_MDAS_V103(controller);
            view.InitializeUI();
            return view;
        }

        /// <summary>
        /// ControllerItem의 인스턴스를 만들어준다.
        /// </summary>
        /// <param name="controller">활용할 장치</param>
        /// <returns>ControllerItem 인스턴스</returns>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Sets up four display slots in this order: temperature, humidity, CO₂ and NH3.
            // UpdateUIForControllerItem fills Value1Current–Value4Current in that same order.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                               Res2Str("temper"), "",
                                               Res2Str("humi"), "",
                                               "CO₂", "",
                                               "NH3", "",
                                               4, false, false, false);
        }

        /// <summary>
        /// ControllerItem 항목 중에서 특별히 설정이 필요한 부분의 표시를 한다.
        /// </summary>
        /// <param name="item">표시 항목</param>
        /// <param name="controller">장치</param>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // On a missed reply, only the item's own InitDataForNoReply reset is applied; no
            // device-specific handling is added.
            item.InitDataForNoReply();
        }
        /// <summary>
        /// 장치 컨트롤의 하단 항목에 출력되는 실시간 변화값
        /// </summary>
        /// <param name="item">표시 항목</param>
        /// <param name="controller">장치</param>
        /// <param name="packet">최신 수집 패킷</param>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] recv_data = new byte[2];

            // Of the flags in register 236, bit 0x02 gates the CO₂ slot and bit 0x20 gates the NH3
            // slot.
            int flag = Util.CalAddress.mGetConverterAddrToUInt16(packet, (236));
            bool useMeasureHumi = (flag & 0x01) > 0;    // 습도 측정 유무
            bool useMeasureCO2 = (flag & 0x02) > 0;     // CO2 측정 유무
            bool useMeasureDiff = (flag & 0x01) > 0;    // 차압 측정 유무
            bool useMeasureVelocity = (flag & 0x01) > 0;    // 풍속 측정 유무
            bool useMeasureAmmonia = (flag & 0x01) > 0; // 암모니아 측정 유무
            bool useMeasureNH3 = (flag & 0x20) > 0;     // NH3 측정 유무

            // A nonzero register 319 shows slots 1 and 2, filled from registers 230 and 232.
            flag = Util.CalAddress.mGetConverterAddrToUInt16(packet, 319);
            bool useMeasureOutsideTempAndHumi = flag > 0;   // 외부 온습도 측정 유무

            int temp = 0;

            if (useMeasureOutsideTempAndHumi)
            {
                // 외부 온도
                temp = Util.CalAddress.mGetConverterAddrToInt16(packet, 230);
                // The raw value is scaled by 0.1 and floored. A raw 253 gives 25.3 and shows
                // "25℃"; a raw -5 gives -0.5, floors to -1 and shows "-1℃".
                item.Value1Current = string.Format("{0:F0}℃", Math.Floor(temp * 0.1));

                // 외부 습도
                temp = Util.CalAddress.mGetConverterAddrToInt16(packet, 232);
                item.Value2Current = string.Format("{0:F0}%", Math.Floor(temp * 0.1));

                item.IsShowValue1 = true;
                item.IsShowValue2 = true;
            }
            else
            {
                // When hidden, Value1Current and Value2Current keep their previous text; only the
                // visibility changes.
                item.IsShowValue1 = false;
                item.IsShowValue2 = false;
            }

            if (useMeasureCO2)
            {
                // CO₂ is shown unscaled, so a raw 850 becomes "850ppm". NH3 below follows the same
                // rule.
                temp = Util.CalAddress.mGetConverterAddrToInt16(packet, 214);
                // CO2
                item.Value3Current = string.Format("{0}ppm", temp);
                item.IsShowValue3 = true;
            }
            else
                item.IsShowValue3 = false;

            if (useMeasureNH3)
            {
                temp = Util.CalAddress.mGetConverterAddrToInt16(packet, 218);
                // NH3
                item.Value4Current = string.Format("{0}ppm", temp);
                item.IsShowValue4 = true;
            }
            else
                item.IsShowValue4 = false;

            // Running and warning come from the controller's stored state. The item is marked
            // connected because a packet was received for it.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// 통합 모니터의 FloorPlanPanel을 갱신한다.
        /// </summary>
        /// <param name="panel">갱신 대상</param>
        /// <param name="controller">자료를 갱신할 장치</param>
        /// <param name="packet">판독을 완료한 raw 패킷</param>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // The floor plan update is handed to that panel type's shared instance along with the
            // same packet.
            FPP_AnimalBreedingRoom_MDAS_V103.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// 장치를 제어한다.
        /// </summary>
        /// <param name="controller">제어 대상</param>
        /// <param name="bRun">운전 여부</param>
        public void RunControl(Controller controller, bool bRun)
        {
            // Changes register 244, the one CheckControllerIsRunning reads. The call passes the
            // bRun state together with the "run_handling" text and the Run/Stop labels.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
    }
}
