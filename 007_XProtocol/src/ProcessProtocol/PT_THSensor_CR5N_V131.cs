/*
 * Implements the process-protocol handlers for one temperature/humidity sensor model, shared
 * through a single lazily created instance. Received data feeds three paths. CheckWarningData
 * turns the status word at address 208 into alarm items, holding back the four threshold alarms
 * until their configured delay has passed. UpdateUIForControllerItem decodes the live readings for
 * the side list. TrendDataLogging accumulates per-sample min, max and sum, which SummaryTrendData
 * later turns into trend records keyed 200 (temperature) and 201 (humidity), the same keys the
 * Excel, print and trend lookups read. State lives on the Controller: additional_List holds the
 * delay settings and the MadeWarning bitmask, and tempVariableList holds the per-alarm first-seen
 * times under "WarningDelay".
 */
using Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Util;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XControls;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// 모델 프로토콜 처리
    /// </summary>
    public class PT_THSensor_CR5N_V131 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region 초기화.
        /// <summary>
        /// volatile makes the unlocked null check in Instance see a fully published object when
        /// another thread created it.
        /// </summary>
        private static volatile PT_THSensor_CR5N_V131 _instance = null;
        private static Object syncRoot = new Object();

        /// <summary>
        /// 싱글 객체 얻기
        /// </summary>
        /// <returns></returns>
        public static PT_THSensor_CR5N_V131 Instance()
        {
            // Double-checked locking: the outer test avoids taking the lock once the instance
            // exists, and the inner test stops two threads that both saw null from each creating
            // an instance.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_THSensor_CR5N_V131();
                }
            }
            return _instance;
        }

        #endregion

        #region Use Value Controll (protocol control)

        /// <summary>
        /// Builds the log text for a setting change. Addresses 202 to 207 give "name changed :
        /// value unit". Address 0 is handled only for the four alarm-delay settings. Any other
        /// address, or address 0 with another item name, returns an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            String converted = String.Empty;

            switch (address)
            {
                case 202:
                case 203:
                case 204:
                case 205:
                case 206:
                case 207:
                    converted = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                    
                case 0:
                    // Each delay item is shown under the localized name of the alarm it delays
                    // rather than its key; for example, Delay_High_Humi is reported with the
                    // high-humidity alarm text.
                    if (itemName == "Delay_Low_Temp" || itemName == "Delay_High_Temp" || itemName == "Delay_Low_Humi" || itemName == "Delay_High_Humi")
                    {
                        string livitemName = "";
                        switch (itemName)
                        {
                            case "Delay_Low_Temp":
                                livitemName = Res2Str("alarm_low_temper");
                                break;
                            case "Delay_High_Temp":
                                livitemName = Res2Str("alarm_high_temper");
                                break;
                            case "Delay_Low_Humi":
                                livitemName = Res2Str("low_humi_alarm");
                                break;
                            case "Delay_High_Humi":
                                livitemName = Res2Str("high_humi_alarm");
                                break;
                        }
                        // A delay of 0 is written as unused, matching CheckDelayOverWarning, which
                        // applies no delay unless the value is positive; a value of 30 gives "...
                        // changed : 30" followed by the seconds unit.
                        if (value == 0)
                        {
                            converted = String.Format("{0} {1} : {2}", livitemName, Res2Str("changed"), Res2Str("unused"));
                        }
                        else
                        {
                            converted = String.Format("{0} {1} : {2}{3}", livitemName, Res2Str("changed"), value, Res2Str("sec"));
                        }
                    }
                    break;
            }

            return converted;
        }

        #endregion

        #region 이상 발생 처리

        /// <summary>
        /// 경보 데이터 체크하기
        /// </summary>
        /// <param name="controller">싱글 설비</param>
        /// <param name="data">수신 패킷</param>
        /// <param name="items">경보 데이터</param>
        /// <returns>경보 항목 수</returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // Fills items with the active alarms keyed by bit number (0 to 5) and returns their
            // count, or -1 when no dictionary is given. The caller's dictionary is cleared first,
            // so its earlier contents are lost.
            if (items == null) return -1;

            // 처리.
            items.Clear();
            // Sensor-failure alarms (bits 0 and 1) go into AlarmNorm and are reported at once.
            // Threshold alarms (bits 2 to 5) go into AlarmDelay, from which CheckDelayOverWarning
            // may remove them until their delay has run.
            Dictionary<int, string> AlarmNorm = new Dictionary<int, string>();
            Dictionary<int, string> AlarmDelay = new Dictionary<int, string>();

            // Delays are in seconds and are read with Convert.ToInt16, so all four keys must exist
            // in additional_List; InitAdditionalData seeds each of them with 0.
            int Delay_Low_Temp = Convert.ToInt16(controller.additional_List["Delay_Low_Temp"]);
            int Delay_High_Temp = Convert.ToInt16(controller.additional_List["Delay_High_Temp"]);
            int Delay_Low_Humi = Convert.ToInt16(controller.additional_List["Delay_Low_Humi"]);
            int Delay_High_Humi = Convert.ToInt16(controller.additional_List["Delay_High_Humi"]);
            Dictionary<int, DateTime> chkDelayList;

            // The first-seen times persist on the controller between calls, so one delay can span
            // many received packets; the dictionary is created and stored on the first call.
            if (controller.tempVariableList.ContainsKey("WarningDelay") == true)
            {
                chkDelayList = (Dictionary<int, DateTime>)controller.tempVariableList["WarningDelay"];
            }
            else
            {
                chkDelayList = new Dictionary<int, DateTime>();
                controller.tempVariableList.Add("WarningDelay", chkDelayList);
            }

            // For example, a status word of 0x0C sets bits 2 and 3, which queues the low- and
            // high-temperature alarms for delay handling and raises no sensor-failure alarm.
            ushort state = CalAddress.mGetConverterAddrToUInt16(data, 208);

            if ((state & 0x01) > 0) AlarmNorm.Add(0, Res2Str("temper_sensor_alarm"));
            if ((state & 0x02) > 0) AlarmNorm.Add(1, Res2Str("humi_sensor_alarm"));
            if ((state & 0x04) > 0) AlarmDelay.Add(2, Res2Str("alarm_low_temper"));
            if ((state & 0x08) > 0) AlarmDelay.Add(3, Res2Str("alarm_high_temper"));
            if ((state & 0x10) > 0) AlarmDelay.Add(4, Res2Str("low_humi_alarm"));
            if ((state & 0x20) > 0) AlarmDelay.Add(5, Res2Str("high_humi_alarm"));

            // Drops the start time of any threshold alarm that is no longer raised, so if that
            // alarm returns, its delay counts again from zero.
            for (int i = chkDelayList.Count() - 1; i >= 0; i--)
            {
                int key = chkDelayList.ElementAt(i).Key;
                if (!AlarmDelay.ContainsKey(key))
                    chkDelayList.Remove(key);
            }

            byte nBit;
            byte madeWarning = 0;
            byte prevMadeWarning = 0;
            // MadeWarning is the bitmask of alarms reported by the previous call. It is kept in
            // prevMadeWarning to detect a change, and passed to the delay checks so an alarm
            // already reported is not held back again.
            if (controller.additional_List.ContainsKey("MadeWarning") == true)
                madeWarning = (byte)Int32.Parse(controller.additional_List["MadeWarning"].ToString());

            prevMadeWarning = madeWarning;
            Boolean Status_Over = false;

            // Status_Over becomes true when at least one threshold alarm is both raised and has a
            // positive delay. These calls can remove entries from AlarmDelay, which is why
            // AlarmDelay is copied into items only afterwards.
            Status_Over |= CheckDelayOverWarning(controller, Delay_Low_Temp, AlarmDelay, 2, chkDelayList, madeWarning);
            Status_Over |= CheckDelayOverWarning(controller, Delay_High_Temp, AlarmDelay, 3, chkDelayList, madeWarning);
            Status_Over |= CheckDelayOverWarning(controller, Delay_Low_Humi, AlarmDelay, 4, chkDelayList, madeWarning);
            Status_Over |= CheckDelayOverWarning(controller, Delay_High_Humi, AlarmDelay, 5, chkDelayList, madeWarning);
            
            // If no raised alarm uses a delay, all pending start times are discarded.
            if (Status_Over == false)
            {
                chkDelayList.Clear();
            }

            // The mask is rebuilt from what is actually reported this time; for example, a
            // humidity sensor failure (key 1) plus a reported high-temperature alarm (key 3) gives
            // 0x02 | 0x08 = 0x0A.
            madeWarning = 0;
            foreach (KeyValuePair<int, string> pair in AlarmNorm)
            {
                nBit = (byte)(1 << pair.Key);
                madeWarning |= nBit;
                items.Add(pair.Key, pair.Value);
            }
            foreach (KeyValuePair<int, string> pair in AlarmDelay)
            {
                nBit = (byte)(1 << pair.Key);
                madeWarning |= nBit;
                items.Add(pair.Key, pair.Value);
            }
            // The value is stored and announced only when the mask changes, so an unchanged alarm
            // state does not trigger a save on every packet.
            if (prevMadeWarning != madeWarning)
            {
                controller.AddAdditionalList("MadeWarning", madeWarning);
                XProtocolManager.Instance().SetupChangeAdditionalInfo(controller, "MadeWarning");
            }

            AlarmNorm.Clear();
            AlarmDelay.Clear();

            return items.Count();
        }
        //상세 이상 체크하기
        public bool CheckDelayOverWarning(Controller controller, int WarningDelay, Dictionary<int, string> Use_Delay, int CheckWarningKey, Dictionary<int, DateTime> chkDelayList, byte madeWarning)
        {
            byte nBit;
            // Returns false when the alarm is not raised or its delay is 0 or negative, which
            // leaves a raised alarm in Use_Delay to be reported at once. Otherwise it returns
            // true, whether or not the alarm is held back.
            bool select_Use_Delay = Use_Delay.ContainsKey(CheckWarningKey);

            if (WarningDelay > 0 && select_Use_Delay)
            {
                TimeSpan ts;
                DateTime cur = DateTime.Now;

                nBit = (byte)(1 << CheckWarningKey);

                // An alarm whose bit is already set in the previous MadeWarning was reported
                // before, so it stays reported without a new wait.
                if ((madeWarning & nBit) == 0)
                {
                    // With a 30-second delay, the first packet showing the alarm stores the
                    // current time and hides the alarm. A packet 10 seconds later still hides it.
                    // From 30 seconds on, the alarm stays in Use_Delay and is reported.
                    if (chkDelayList.ContainsKey(CheckWarningKey))
                    {
                        ts = cur - chkDelayList[CheckWarningKey];
                        if (ts.TotalSeconds < WarningDelay)
                            Use_Delay.Remove(CheckWarningKey);
                    }
                    else
                    {
                        chkDelayList.Add(CheckWarningKey, cur);
                        Use_Delay.Remove(CheckWarningKey);
                    }
                }
            }
            else
                return false;

            return true;
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            return true;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Packets shorter than 20 bytes are never treated as a warning.
            if (data.Length < 20) return false;

            byte madeWarning = 0;
            if (controller.additional_List.ContainsKey("MadeWarning") == true)
                madeWarning = (byte)Int32.Parse(controller.additional_List["MadeWarning"].ToString());

            // A warning is either an alarm already reported in MadeWarning, which covers delayed
            // threshold alarms once their delay has passed, or a sensor-failure bit in the status
            // word, which counts at once with no delay.
            ushort state = CalAddress.mGetConverterAddrToUInt16(data, 208);

            if (madeWarning > 0 || (state & 0x01) > 0 || (state & 0x02) > 0) return true;
            else return false;
        }

        #endregion

        #region 추이 관련.

        /// <summary>
        /// 추이 데이터에 대한 기록이 매번 호출됨.
        /// </summary>
        /// <param name="controller">싱글 설비</param>
        public void TrendDataLogging(Controller controller)
        {
            // Called once per sample. For each channel it keeps count, min, max and sum in
            // loggingDataForStatus, with slot 0 for temperature and slot 1 for humidity. Raw
            // values are in tenths, so 235 becomes 23.5.
            double value;

            // 온도 누적.
            if ((controller.recent_data[8] & 0x01) == 0)    //alarm mask
            {
                // Bit 0 of recent_data[8] masks temperature. While that bit is set, the count is
                // reset to 0, so the next valid sample starts a fresh min, max and sum instead of
                // mixing with older samples.
                value = controller.recent_data[0] * 0.1;

                // The first sample after a reset seeds max, min and sum rather than being compared
                // against stale values.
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
                controller.loggingDataForStatus[0].count++;
            }
            else
                controller.loggingDataForStatus[0].count = 0;

            // 습도 누적.
            if ((controller.recent_data[8] & 0x02) == 0)    //alarm mask
            {
                // Same accumulation for humidity, masked by bit 1 of recent_data[8].
                value = controller.recent_data[1] * 0.1;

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
            }
            else
                controller.loggingDataForStatus[1].count = 0;
        }
        /// <summary>
        /// 모이기한 추이 데이터 가져오기
        /// </summary>
        /// <param name="controller">싱글 설비</param>
        /// <returns>추이 견본</returns>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // Turns the accumulated samples into one trend record per channel. A channel with no
            // samples since the last summary is left out rather than written as zero.
            double maxval = 0;
            double minval = 0;
            double avrval = 0;
            // 로깅 아이템 객체 생성.
            TrendLogItems logs = new TrendLogItems(controller);
            // 온도.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                maxval = controller.loggingDataForStatus[0].max; maxval = Math.Round(maxval, 2);
                minval = controller.loggingDataForStatus[0].min; minval = Math.Round(minval, 2);
                // The average is sum divided by count, rounded to two decimals; for example,
                // samples 23.4, 23.5 and 23.9 give 70.8 / 3 = 23.6.
                avrval = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count; avrval = Math.Round(avrval, 2);
                // Temperature is stored under address 200 and humidity under 201, the keys the
                // Excel template, printing and GetTrendDataItemAddress also use.
                logs.AddTrendItem(200, maxval, avrval, minval);
            }
            // 습도.
            if (controller.loggingDataForStatus[1].count > 0)
            {
                maxval = controller.loggingDataForStatus[1].max; maxval = Math.Round(maxval, 2);
                minval = controller.loggingDataForStatus[1].min; minval = Math.Round(minval, 2);
                avrval = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count; avrval = Math.Round(avrval, 2);
                logs.AddTrendItem(201, maxval, avrval, minval);
            }

            // Runs only after both channels have been read, so the buffer is not reset before its
            // values are taken; the logging start time then moves to now.
            controller.ClearLoggingBuffer();

            // 최초 기록 시간 업데이트.
            controller.first_data_logging_time = DateTime.Now;

            return logs;
        }

        #endregion
        #region 엑셀 관련.

        /// <summary>
        /// 일보 데이터 EXCEL에 출력
        /// </summary>
        /// <param name="worksheet">EXCEL 워크시트</param>
        /// <param name="datum">표시 위치</param>
        /// <param name="controller">단일 장비</param>
        /// <param name="log">최초 로그 객체</param>
        /// <returns>성공여부</returns>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Writes this controller's two-column block starting at column datum and advances
            // datum by 2, so the next controller is placed to its right. On any exception it
            // returns false and leaves datum unchanged.
            try
            {
                ExcelBaseLayoutForTHSensorDaily(worksheet, datum, controller.Name);                                     //Default layout
                ExcelPrintDataForTHSensorDaily(worksheet, datum, log);                                                  //Measurement Report 데이터를 출력 한다.
                datum += 2;
            }
            catch { return false; }
            return true;
        }

        /// <summary>
        /// 추이 기록 EXCEL 템플릿 내보내기
        /// </summary>
        /// <param name="controller">단일 단말 개체</param>
        /// <returns></returns>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // The two template items use the same addresses, 200 and 201, that SummaryTrendData
            // writes.
            Common.ExcelDraw.ExcelTrendGroup templateData = new Common.ExcelDraw.ExcelTrendGroup(controller.Name, new Common.ExcelDraw.ExcelTrenditems[] { new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"), 200), new Common.ExcelDraw.ExcelTrenditems(Res2Str("humi"), 201) });
            return templateData;
        }

        /// <summary>
        /// Excel Default layout 설정. (Temperature/Humidity 설정)
        /// </summary>
        /// <param name="ws">OfficeOpenXml.ExcelWorksheet</param>
        /// <param name="datum">이 그룹의 시작 위치</param>
        /// <param name="controllerName">대체 명칭</param>
        private void ExcelBaseLayoutForTHSensorDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            // EPPlus GetAddress takes the row first and the column second, so iRow holds a column
            // index here. Row 4 spans columns datum and datum+1 for the controller name, rows 5
            // and 6 hold one channel header per column, and data starts at row 7.
            if (ws == null)
                return;

            int iRow;
            string rg = string.Empty;

            //Header Layout
            iRow = datum + 1;
            // For example, with datum 3 this merges C4:D4 for the controller name.
            rg = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, iRow);
            ws.Cells[rg].Merge = true;
            SetExcelText(ws, rg, 10, "",                                                                                true, ref excelFontColor, ref excelCellColor,  OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            iRow = datum;
            // Rows 5 and 6 of column datum are merged for the temperature header; the next block
            // does the same in column datum+1 for humidity.
            rg   = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 6, iRow);
            ws.Cells[rg].Merge = true;
            SetExcelText(ws, rg, 10, "",                                                                                false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("temper"));
            ws.Column(iRow + 1).Width = 6.63;

            iRow++;
            rg = OfficeOpenXml.ExcelCellBase.GetAddress(5, iRow, 6, iRow);
            ws.Cells[rg].Merge = true;
            SetExcelText(ws, rg, 10, "",                                                                                false, ref excelFontColor, ref excelCellColor4, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("humi"));
            ws.Column(iRow + 1).Width = 6.63;

            //Border
            iRow = datum + 1;
            // The outer thin border runs from row 4 down to row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT across both columns.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum), OfficeOpenXml.ExcelCellBase.GetAddress(4, iRow), OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, iRow), OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            iRow = datum + 1;
            rg = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 6, iRow);
            ws.Cells[rg].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[rg].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            rg = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[rg].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            char iRowChar = System.Convert.ToChar(datum + 1);
            // Dotted lines go under every data row except the last, across both columns, because
            // the outer border already closes the bottom of the last row.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                rg = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum, i + 7, iRowChar);
                ws.Cells[rg].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// 모니터링보고 일보 EXCEL 데이터 쓰기(Data Print)
        /// </summary>
        /// <param name="ws">EXCEL 워크시트</param>
        /// <param name="datum">표시 위치</param>
        /// <param name="logValues">단일 로그 개체</param>
        private void ExcelPrintDataForTHSensorDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // Writes each record's average at row 7 + record index, with temperature in column
            // datum and humidity in column datum+1. Records with bSet false leave their cell
            // empty, and a missing key skips that whole column.
            if (ws == null)
                return;
            if (logValues == null)
                return;

            int iRow;
            string rg = string.Empty;

            iRow = datum;
            //Temperature
            LogValue[] values = null;
            if (logValues.ContainsKey(200))
            {
                values = null;
                // Each array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries, since
                // every index below that count is read.
                if (logValues.TryGetValue(200, out values))
                    if (values != null)
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                            if (values[i].bSet)
                            {
                                rg = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, iRow);
                                SetExcelText(ws, rg, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[i].avg);
                            }
            }

            iRow++;
            //Humidity
            if (logValues.ContainsKey(201))
            {
                values = null;
                if (logValues.TryGetValue(201, out values))
                    if (values != null)
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                            if (values[i].bSet)
                            {
                                rg = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, iRow);
                                SetExcelText(ws, rg, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[i].avg);
                            }
            }
        }

        #endregion

        #region 추이, 차트 제어

        /// <summary>
        /// 추이 항목 가져오기
        /// </summary>
        /// <param name="controller">싱글 설비</param>
        /// <param name="items">이름 포함 항목에 기록</param>
        /// <returns>항목 수</returns>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Returns -1 when no list is given. Otherwise the list is cleared and refilled with
            // two names in the order that matches the indexes of GetTrendDataItemAddress.
            if (items == null) return -1;

            // 처리.
            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // Index 0 maps to temperature (200) and index 1 to humidity (201); any other index
            // returns ushort.MaxValue.
            ushort address = ushort.MaxValue;

            if (index == 0)
                address = 200;
            else if (index == 1)
                address = 201;

            return address;
        }

        #endregion

        #region 폴링 데이터 통제

        /// <summary>
        /// Reports a count of -1, and GetPollingData returns null for every id and index.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        #endregion

        #region 수신 데이터 체크
        /// <summary>
        /// 수신 데이터 패킷 체크
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        /// <returns></returns>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Returns false for every packet, without examining packet or length.
            return false;
        }
        #endregion

        #region log data print

        /// <summary>
        /// The width of 100 equals the two 50-wide data columns laid out in PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 100;
        }

        /// <summary>
        /// 모니터링보고 인쇄
        /// </summary>
        /// <param name="g"></param>
        /// <param name="controller">싱글 설비</param>
        /// <param name="logValues">단일 로그 개체</param>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Vertical layout: the controller name is at 70 (30 high), the channel names at 100,
            // the measure labels at 120, and data from 140. Temperature occupies leftOffset to
            // leftOffset+50 and humidity the next 50.
            int top = 70;

            int TotalWidth = GetPrintPageWidth();
            // controller name
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, TotalWidth, 30, mSFAlignmentCenter);
            // header
            top += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            top += 20;
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            top += 20;

            int NormalIndex = top;
            Boolean Is_Warning = false;
            // 데이터 출력.

            PrintLogDataItem(g, 200, logValues, leftOffset, top, Is_Warning, PageNo);
            // Is_Warning is false here and is passed by value, so the humidity column starts 50
            // units to the right.
            leftOffset += Is_Warning ? 100 : 50;

            Is_Warning = false;
            PrintLogDataItem(g, 201, logValues, leftOffset, top, Is_Warning, PageNo);
        }
        #endregion
        #region controller detail view

        /// <summary>
        /// UI 및 기타 정보를 표시하는 UserControl 생성
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public BaseDetailView GetDetailView(Controller controller)
        {
            // The view's UI is initialized before it is returned, so callers get it ready to show.
            BaseDetailView view = new DV_THSensorV131(controller, controller.Name);
            view.InitializeUI();
            return view;
        }

        #endregion

        #region 우측 컨트롤러 표시 항목 컨트롤

        /// <summary>
        /// 설비 처리 목록에 사용되는 객체를 반환합니다.
        /// 응답하지 않는 상태를 표시할 수 있도록 false 상태입니다.
        /// </summary>
        /// <param name="controller">개체를 생성할 장치 정보</param>
        /// <returns>설비 항목 객체</returns>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // The placeholder readings "-℃" and "-%" and the false flags show the item as not
            // responding until UpdateUIForControllerItem fills in real values.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-℃", Res2Str("humi"), "-%", "", "", "", "", 2, false, false, false);
        }

        /// <summary>
        /// 장비 항목 표시가 응답 없는 상태
        /// </summary>
        /// <param name="item">표시할 시설물 항목</param>
        /// <param name="controller">생성할 단말 정보</param>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Resetting to the no-reply display is left entirely to the item; controller is not
            // used.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// 수신된 데이터로 설비 항목을 업데이트
        /// </summary>
        /// <param name="item">표시할 시설물 항목</param>
        /// <param name="controller">업데이트 단일 장비 정보</param>
        /// <param name="packet">수신 데이터 패킷</param>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] arBytes = new byte[2];

            // Bit 0 of byte 20 flags a temperature sensor failure and bit 1 a humidity sensor
            // failure. A flagged channel shows the sensor alarm text instead of a number.
            if ((packet[20] & 0x01) > 0)
            {
                //temp sensor state fail
                item.Value1Current = Res2Str("sensor_alarm");
            }
            else
            {
                //temp format : 부호 있는 16비트 정수.
                arBytes[0] = packet[4];
                // Bytes 4 and 3 are placed low byte first for BitConverter on a little-endian
                // host. For example, packet[3] = 0xFF and packet[4] = 0x38 give 0xFF38 = -200,
                // shown as -20.0℃.
                arBytes[1] = packet[3];
                short val = BitConverter.ToInt16(arBytes, 0);
                item.Value1Current = String.Format("{0:F1}℃", (val * 0.1));
            }

            if ((packet[20] & 0x02) > 0)
            {
                //humi sensor state fail
                item.Value2Current = Res2Str("sensor_alarm");
            }
            else
            {
                //humi format : unsigned word
                arBytes[0] = packet[6];
                // Humidity is read unsigned, so packet[5] = 0x02 and packet[6] = 0x58 give 600,
                // shown as 60.0%.
                arBytes[1] = packet[5];
                ushort val = BitConverter.ToUInt16(arBytes, 0);
                item.Value2Current = String.Format("{0:F1}%", (val * 0.1));
            }
            // Running and connected are set because a packet arrived; the warning flag comes from
            // controller.IsWarning, not from the packet.
            item.IsRunning = true;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }


        #endregion

        #region FloorPlan Panel 컨트롤
        /// <summary>
        /// FloorPlan Panel 데이터 갱신 (FloorPlan화면에 넘어갈때 VC 생성자에서 CreateFloorPlanPanel 생성하여 호출)
        /// </summary>
        /// <param name="panel">FPP 항목 객체 [어댑터의 CreateFloorPlanPanel에 의해 생성된 객체]</param>
        /// <param name="controller">업데이트할 단말 정보</param>
        /// <param name="packet">수신 데이터 패킷</param>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Updating the floor plan panel is handed to the shared BaseFPPProcess instance, with
            // nothing specific to this model.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// FloorPlan Panel Control 가져오기
        /// </summary>
        /// <returns>FP 프로토콜별 패널 컨트롤 반환</returns>
        public override FloorPlanPanel GetFloorPlanPanel()
        {
            return new DefaultFloorPlanPanelForTHSensor();
        }        
        #endregion
        #region controller control

        /// <summary>
        /// 설비 추가 조사되는 목록을 초기화.
        /// 
        /// Delay_Low_Temp   UInt16	해당 필드값을 알람 지연 시간으로 처리
        /// Delay_High_Temp	 UInt16	해당 필드값을 알람 지연 시간으로 처리
        /// </summary>		
        /// <param name="controller">초기화 할 단일 단말 정보</param>
        public override void InitAdditionalData(Controller controller)
        {
            // All four alarm delays start at 0, meaning no delay, and MadeWarning starts at 0, so
            // no alarm counts as already reported.
            UpdateDictionaryValue(controller.additional_List, "Delay_Low_Temp", 0);
            UpdateDictionaryValue(controller.additional_List, "Delay_High_Temp", 0);
            UpdateDictionaryValue(controller.additional_List, "Delay_Low_Humi", 0);
            UpdateDictionaryValue(controller.additional_List, "Delay_High_Humi", 0);
            UpdateDictionaryValue(controller.additional_List, "MadeWarning", 0);

            // For the alarm-capable variants, any alarm_board entry is removed here;
            // SetAdditionalData is the method that stores one.
            if (XProtocol.Protocol.IsTHSensorWithAlarm(controller.ProtocolKey))
            {
                if (controller.additional_List.ContainsKey("alarm_board"))
                    controller.additional_List.Remove("alarm_board");
            }

        }

        public override void IgnoreDBAdditionalData(Controller controller)
        {
            // Clearing MadeWarning makes the next CheckWarningData treat every raised threshold
            // alarm as new, so its delay applies again.
            if (controller.additional_List.ContainsKey("MadeWarning") == true)
                controller.additional_List["MadeWarning"] = 0;
        }

        /// <summary>
        /// 추가할 목록을 설정합니다.
        /// 추가 목록에 항목이 추가될 때 원하는 처리를 수행해야 하는 프로토콜 경우
        /// </summary>		
        /// <param name="controller">업데이트된 데이터가 있는 단일 장치 정보</param>
        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            // alarm_board is accepted either as a string passed to
            // AlarmBoardInfoForTHSensor.Create or as an already built object. It is stored only
            // for alarm-capable variants, and only when the result is not null.
            object valueObj = null;

            if (Protocol.IsTHSensorWithAlarm(controller.ProtocolKey))
            {
                if (key.Equals("alarm_board"))
                {
                    AlarmBoardInfoForTHSensor alarmBoardInfo = null;
                    if (data is string)
                        alarmBoardInfo = AlarmBoardInfoForTHSensor.Create(data as string);
                    else if (data is AlarmBoardInfoForTHSensor)
                        alarmBoardInfo = data as AlarmBoardInfoForTHSensor;
                    if (alarmBoardInfo != null)
                    {
                        if (controller.additional_List.ContainsKey(key))
                            controller.additional_List[key] = alarmBoardInfo;
                        else
                            controller.additional_List.Add(key, alarmBoardInfo);
                    }
                }
            }
        
            switch (key)
            {
                case "Delay_Low_Temp":
                case "Delay_High_Temp":
                case "Delay_Low_Humi":
                case "Delay_High_Humi":
                    // Delays are converted through double and truncated to int, so a value of 12.7
                    // is stored as 12.
                    valueObj = (int)Convert.ToDouble(data);
                    if (controller.additional_List.ContainsKey(key))
                        controller.additional_List[key] = valueObj;
                    else
                        controller.additional_List.Add(key, valueObj);
                    break;
                case "MadeWarning":
                    // MadeWarning is stored as a byte holding the alarm bitmask; for example, 10
                    // (0x0A) marks bits 1 and 3.
                    valueObj = (byte)(Convert.ToInt16(data));
                    if (controller.additional_List.ContainsKey(key))
                        controller.additional_List[key] = valueObj;
                    else
                        controller.additional_List.Add(key, valueObj);
                    break;
            }

        }

        /// <summary>
        /// 파일 로그에 설비를 작성하는 목록
        /// 목록에 쓰기 문자열이 제어 프로토콜에 필요한 경우
        /// </summary>
        /// <param name="controller">데이터를 쓸 단일 단말 정보</param>
        /// <param name="key">추가 목록에 쓸 키</param>
        /// <returns></returns>
        public override string GetAdditionalData(Controller controller, string key)
        {
            // alarm_board is written as its ToString text, and the delays and MadeWarning are
            // written as whole numbers. Any other key gives an empty string.
            if (controller.additional_List.ContainsKey(key))
            {
                if (key.Equals("alarm_board"))
                {
                    AlarmBoardInfoForTHSensor alarmBoardInfo = controller.additional_List[key] as AlarmBoardInfoForTHSensor;
                    return alarmBoardInfo.ToString();
                }
            }
            switch (key)
            {
                case "Delay_Low_Temp":
                case "Delay_High_Temp":
                case "Delay_Low_Humi":
                case "Delay_High_Humi":
                    object Controller_Condition_Data3 = controller.additional_List[key];
                    return (Convert.ToInt16(Controller_Condition_Data3)).ToString();
                case "MadeWarning":
                    object Controller_Condition_Data2 = controller.additional_List[key];
                    return (Convert.ToInt16(Controller_Condition_Data2)).ToString();
                default:
                    break;
            }
            return string.Empty;
        }

        /// <summary>
        /// 임시 변수 목록을 설정합니다.
        /// </summary>		
        /// <param name="controller">업데이트된 데이터가 있는 단일 장치 정보</param>
        public override void SetTempVariableData(Controller controller, string key, string data)
        {
            // The string is stored as given and replaces any existing value under the same key.
            object pushObj = data;
            if (controller.tempVariableList.ContainsKey(key))
                controller.tempVariableList[key] = pushObj;
            else
                controller.tempVariableList.Add(key, pushObj);
        }

        /// <summary>
        /// 임시 변수 목록 값 가져오기
        /// </summary>		
        /// <param name="controller">단일 장치 정보</param>
        public override string GetTempVariableData(Controller controller, string key)
        {
            // Returns an empty string for every key, without reading tempVariableList.
            return string.Empty;
        }

        #endregion

        #region Command 제어

        /// <summary>
        /// Neither run control nor clock setting does anything for this model; both methods have
        /// empty bodies.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
        }

        /// <summary>
        /// 설비 시간 설정
        /// </summary>
        /// <param name="controller">설정할 단말 정보</param>
        public void SetClock(Controller controller)
        {
        }

        #endregion

    }
}
