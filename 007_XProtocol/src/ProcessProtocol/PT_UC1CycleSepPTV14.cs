/*
 * Implements the process-protocol behaviour for one controller type and reads fixed byte offsets
 * out of that controller's status packets. These methods turn written values into readable
 * change-log text, turn status bits into a warning list, and format a one-temperature list row. A
 * single temperature history channel (address 220) is gathered sample by sample in
 * `TrendDataLogging` and summarised into a trend item by `SummaryTrendData`, which then clears the
 * buffer. That same channel feeds the daily Excel sheet and the printed history. Callers get the
 * shared object through `Instance()`; several interface members here return fixed "not supported"
 * values.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Util;
using Common;
using Common.ExcelDraw;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XControls;
using System;

namespace XProtocol.ProcessProtocol
{
    public class PT_UC1CycleSepPTV14 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a thread reading it outside the lock in Instance() sees a fully
        /// constructed object.
        /// </summary>
        private static volatile PT_UC1CycleSepPTV14 _instance = null;
        private static object syncRoot = new System.Object();

        /// <summary>
        /// Double-checked locking: the first null test skips the lock once the object exists, and
        /// the second test inside the lock stops two threads that both saw null from each creating
        /// an instance.
        /// </summary>
        public static PT_UC1CycleSepPTV14 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UC1CycleSepPTV14();
                }
            }

            return _instance;
        }

        // 작동기록 문자열 생성
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty for any address not listed below, and for address 209 values other than
            // 0, 1 or 2, so callers can get an empty string back.
            string strRet = string.Empty;

            switch (address)
            {
                // For these addresses the raw value is always printed followed by the unit, for
                // example "name changed : 5℃".
                case 200:
                case 201:
                case 202:
                case 204:
                case 205:
                case 206:
                case 212:
                case 216:
                case 217:
                case 227:
                case 228:
                    strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Zero means the item is switched off, so the text uses the "unused" resource
                // instead of a number.
                case 203:
                case 213:
                    if (value == 0)
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 207:
                case 208:
                    // For this one protocol key the "unused" marker is the exact value 1.9 rather
                    // than 0; every other key falls back to the zero test below.
                    if (controller.ProtocolKey == "UCDDC2011SV250001")
                    {
                        if (value == 1.9)
                            strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    else
                    {
                        if (value == 0)
                            strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }                        
                    break;
                case 209:
                    // Writes literal Korean text rather than a resource lookup, so these three
                    // strings do not follow the UI language.
                    if (value == 0)
                        strRet = "제상방식 변경 : 자연";
                    else if (value == 1)
                        strRet = "제상방식 변경 : 히터";
                    else if (value == 2)
                        strRet = "제상방식 변경 : 콤프적산";
                    break;
                case 210:
                    strRet = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("manual") : Res2Str("auto"));
                    break;
                // Zero is shown as the text "LP" instead of a number with its unit.
                case 211:
                    if (value == 0)
                        strRet = string.Format("{0} 변경 : LP", itemName);
                    else
                        strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Values 1–59 are seconds; values above 59 are minutes counted from 60, so 60
                // gives 1분 and 65 gives 6분.
                case 214:
                    if (value == 0)
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value <= 59)
                        strRet = string.Format("{0} 변경 : {1}초", itemName, value);
                    else
                        strRet = string.Format("{0} 변경 : {1}분", itemName, value - 59);
                    break;
                case 215:
                    strRet = string.Format("제상마감온도 변경 : {0}", value == 0 ? "사용안함" : Res2Str("used"));
                    break;
            }

            return strRet;
        }

        // 구동중 경고 갯수 리턴
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null list returns -1 so callers can tell "no list given" apart from a count.
            if (items == null)
            {
                return -1;
            }

            // The list is cleared first, so it holds only this packet's warnings.
            items.Clear();
            // Byte 42 maps bits 0x01 through 0x80 to keys 0–7. For example, a value of 0x05 adds
            // keys 0 and 2.
            ushort dataLoc = 42;

            if ((data[dataLoc] & 0x01) > 0)
                items.Add(0, Res2Str("indoor_temp_sensor_alarm"));

            if ((data[dataLoc] & 0x02) > 0)
                items.Add(1, Res2Str("fan_alarm"));

            if ((data[dataLoc] & 0x04) > 0)
                items.Add(2, Res2Str("alarm_comp"));

            if ((data[dataLoc] & 0x08) > 0)
                items.Add(3, Res2Str("alarm_rp"));

            if ((data[dataLoc] & 0x10) > 0)
                items.Add(4, Res2Str("defrost_heater_alarm"));

            if ((data[dataLoc] & 0x20) > 0)
                items.Add(5, Res2Str("lp_alarm"));

            if ((data[dataLoc] & 0x40) > 0)
                items.Add(6, Res2Str("alarm_low_temper"));

            if ((data[dataLoc] & 0x80) > 0)
                items.Add(7, Res2Str("alarm_high_temper"));



            // Byte 41 maps only its low six bits to keys 8–13; bits 0x40 and 0x80 are not read
            // here.
            dataLoc = 41;
            if ((data[dataLoc] & 0x01) > 0)
                items.Add(8, Res2Str("defrost_sensor_alarm"));

            if ((data[dataLoc] & 0x02) > 0)
                items.Add(9, Res2Str("lp_unstable"));

            if ((data[dataLoc] & 0x04) > 0)
                items.Add(10, Res2Str("hp_alarm"));

            if ((data[dataLoc] & 0x08) > 0)
                items.Add(11, Res2Str("op_alarm"));

            if ((data[dataLoc] & 0x10) > 0)
                items.Add(12, Res2Str("supercooling_alarm"));

            if ((data[dataLoc] & 0x20) > 0)
                items.Add(13, Res2Str("int_alarm"));
            
            // A door entry is added on every call, key 103 when byte 56 is non-zero and key 104
            // otherwise. A non-null list therefore always returns a count of at least 1. The
            // packet must be longer than 56 bytes.
            if (data[56] > 0)
                items.Add(103, Res2Str("door_opened_occured2"));
            else
                items.Add(104, Res2Str("door_opened_cleared2"));

            return items.Count();

        }

        // 구동상태 체크
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Only bit 0 of byte 40 decides the running state.
            if((data[40] & 0x01) > 0)
                return true;

            return false;
        }

        // 경고상태 체크
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any set bit in either warning byte counts as a warning, including the byte 41 bits
            // that CheckWarningData does not name.
            if(data[41] > 0 || data[42] > 0)
                return true;

            return false;
        }

        // Excel 다운로드를 위한 상태DATA Logging
        public void TrendDataLogging(Controller controller)
        {             
            // The raw reading at index 20 is scaled by 0.1, so a raw 235 is stored as 23.5.
            double newVal = controller.recent_data[20]*0.1;
            
            // The first sample after a clear seeds max, min and sum so that min does not stay at
            // an earlier zero.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = newVal;
                controller.loggingDataForStatus[0].min = newVal;
                controller.loggingDataForStatus[0].sum = newVal;
            }
            else
            {
                if (newVal > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = newVal;

                if (newVal < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = newVal;

                controller.loggingDataForStatus[0].sum += newVal;
            }

            // The count drives the average in SummaryTrendData and the first-sample test above.
            controller.loggingDataForStatus[0].count++;
        }

        // DB저장용 상태DATA Logging
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // These stay 0 and no trend item is added when no samples were logged since the last
            // clear.
            double max = 0;
            double min = 0;
            double avg = 0;

            TrendLogItems trendVal = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = System.Math.Round(max, 1);

                min = controller.loggingDataForStatus[0].min;
                min = System.Math.Round(min, 1);

                // Example: samples 20.0, 21.0 and 22.5 give a sum of 63.5 over a count of 3, so
                // the average 21.1666… rounds to 21.2.
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = System.Math.Round(avg, 1);

                // Passes the value at index 0, scaled by 0.1, along with the rounded max, average
                // and min under address 220.
                trendVal.AddTrendItem(220, max, avg, min, controller.recent_data[0]*0.1, true);
            }

            // The buffer and the start time are reset even when nothing was added, so the next
            // period starts empty.
            controller.ClearLoggingBuffer();

            controller.first_data_logging_time = System.DateTime.Now;

            return trendVal;
        }

        // Daily Excel 리포트
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Any exception from layout or data writing returns false and leaves datum unchanged.
            // The caller's column pointer then moves only on success.
            try
            {
                ExcelBaseLayoutForUC1CycleSepV25Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUC1CycleSepV25Daily(worksheet, datum, log);

                // Each controller uses two columns (setting and measure), so the next one starts
                // two columns to the right.
                datum += 2;
            }
            catch
            {
                return false;
            }

            return true;
        }

        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Defines one temperature group with setting and measure columns, both read from
            // address 220 and told apart by the flag.
            ExcelTrendGroup trendGroup = new ExcelTrendGroup(controller.Name,
                                                             new ExcelTrenditems(Res2Str("temper"),
                                                             new ExcelTrenditem(Res2Str("setting"), 220, true),
                                                             new ExcelTrenditem(Res2Str("measure"), 220, false) ));

            return trendGroup;
        }

        /// <summary>
        /// Draws the header and borders for one controller's two-column block. Rows are fixed (4
        /// name, 5 group, 6 sub-headers, data from 7) and datum is the first column.
        /// </summary>
        void ExcelBaseLayoutForUC1CycleSepV25Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int count = 0;
            string temp = string.Empty;

            // 컨트롤러 이름 (병합), (DAY) 행, (DAY+1) 행
            count = datum + 1;
            // Row 4 across columns datum and datum+1 is merged for the controller name.
            temp = ExcelCellBase.GetAddress(4, datum, 4, count);           
            ws.Cells[temp].Merge = true;
            SetExcelText(ws, temp, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);

            // [온도] (5,DAY), (5,DAY+1) 병합 
            count = datum;
            count++;
            temp = ExcelCellBase.GetAddress(5, datum, 5, count);
            ws.Cells[temp].Merge = true;
            SetExcelText(ws, temp, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // [설정], [측정] (6,DAY), (6,DAY+1) 
            count = datum;
            temp = ExcelCellBase.GetAddress(6, count);
            SetExcelText(ws, temp, 10, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // Setting and measure columns both get the same fixed width.
            ws.Column(count).Width = 6.63;

            temp = ExcelCellBase.GetAddress(6, count = count + 1);
            SetExcelText(ws, temp, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(count).Width = 6.63;

            // 컨트롤러 이름, DAY, DAY+1 행 Border 그리기  /  [설정], [측정] 행 Border 그리기,        
            count = datum + 1;
            // A medium border is drawn around the whole block, from row 4 to row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT across both columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, count), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, count), ExcelBorderStyle.Medium);

            // (5,DAY), (5,DAY+1) Border 그리기 
            count = datum + 1;
            temp = ExcelCellBase.GetAddress(5, datum, 5, count);
            ws.Cells[temp].Style.Border.Top.Style = ExcelBorderStyle.Medium;
            ws.Cells[temp].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            // (6,DAY), (6,DAY+1) Border 그리기      
            count = datum;
            count++;
            temp = ExcelCellBase.GetAddress(6, datum, 6, count);
            ws.Cells[temp].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            // (6~6+RECORD_COUNT, DAY) Border 그리기  
            temp = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            // A thick right edge on the first column separates setting from measure down the full
            // height.
            ws.Cells[temp].Style.Border.Right.Style = ExcelBorderStyle.Thick;

            // (7~, DAY~DAY+1) Border 그리기 
            count = System.Convert.ToChar(datum + 1);
            // Runs one fewer time than the record count, so the bottom of the last data row keeps
            // only the outer border drawn above.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                temp = ExcelCellBase.GetAddress(i + 7, datum, i + 7, count);
                ws.Cells[temp].Style.Border.Bottom.Style = ExcelBorderStyle.Thick;
            }
        }
        
        void ExcelPrintDataForUC1CycleSepV25Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int count = 0;
            string temp = string.Empty;

            // Daily 열
            count = datum;
            // count is the measure column, one to the right of the setting column at datum.
            count++;
            
            // 설정온도
            if (logValues.ContainsKey(220))
            {
                LogValue[] logObjects = null;
                if (logValues.TryGetValue(220, out logObjects) == true)
                {
                    if (logObjects != null)
                    {
                        // Assumes logObjects holds at least DAILY_REPORT_TOTAL_RECORD_COUNT
                        // entries. Record i goes to row i + 7, directly under the header rows.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            // Unset records leave both cells blank, so gaps in the day's log stay
                            // empty.
                            if (logObjects[i].bSet)
                            {
                                temp = ExcelCellBase.GetAddress(i + 7, datum);
                                // The guide value goes in the setting column and the average in
                                // the measure column.
                                SetExcelText(ws, temp, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, logObjects[i].guide);

                                temp = ExcelCellBase.GetAddress(i + 7, count);
                                SetExcelText(ws, temp, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, logObjects[i].avg);
                            }
                        }
                    }
                    
                }
            }
        }
        // 이력 조회
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if(items == null)
            {
                return -1;
            }

            items.Clear();
            // Only one history item exists; its index 0 maps to address 220 in
            // GetTrendDataItemAddress.
            items.Add(Res2Str("temper"));
            
            return items.Count();
        }

        // 이력 DATA ADDRESS
        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index other than 0.
            ushort address = 0xFFFF;

            if (index == 0)
                address = 220;
            
            return address;
        }

        // Polling 수량 취득
        public int GetPollingDataCount()
        {
            // Returns -1, no polling data and false here, so this type supplies no polling
            // requests and takes no part in receive handling.
            return -1;
        }

        // Polling 취득
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        // Data 처리
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        // 출력 페이지 넓이
        public int GetPrintPageWidth()
        {
            // Width of one printed controller block; PrintLogData splits it into two 50-wide
            // columns.
            return 100;
        }

        // 이력조회 출력
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {            
            // Rows stack from y=70: the name takes 30, the group 20 and the headers 20, so log
            // items start at y=140.
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();

            // 컨트롤러 이름
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            // 온도
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;

            // 설정, 측정
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;
            
            PrintLogDataItem(g, 220, logValues, leftOffset, topOffset, true, PageNo);
        }

        // 상세화면 호출
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView pView = new DV_UC1CycleSepPTV14(controller, controller.Name);
            // InitializeUI is called before the view is returned, so callers get a ready view.
            pView.InitializeUI();

            return pView;
        }

        // 리스트 뷰어
        public ControllerItem GetControllerItem(Controller controller)
        {
            // The "-0℃" texts are placeholder values until UpdateUIForControllerItem fills in real
            // readings.
            return new ControllerItem(controller.ConverterID, controller.ID
                        , controller.Name
                        , Res2Str("temper") + " / " + Res2Str("setting")
                        , "-0℃ / -0℃"
                        , Res2Str("deviation")
                        , "-0℃"
                        , Res2Str("high_temper")
                        , "-0℃"
                        , Res2Str("low_temper")
                        , "-0℃"
                        , 4
                        , false
                        , false
                        , false
                        , false);
        }       

        // 통신 에러인 경우 리스트의 내용
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        // 리스트뷰 업데이트 함수
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] data = new byte[2];
            short val; 
            string strText = string.Empty;

            // Each value is two bytes with the high byte first in the packet, so they are swapped
            // for BitConverter on a little-endian machine. Example: packet[43]=0xFF and
            // packet[44]=0x38 give 0xFF38 = -200, shown as "-20.0℃ / ".
            data[0] = packet[44];
            data[1] = packet[43];
            val = BitConverter.ToInt16(data, 0);
            item.Value1Current = string.Format("{0:F1}℃ / ", val * 0.1);

            data[0] = packet[4];
            data[1] = packet[3];
            val = BitConverter.ToInt16(data, 0);
            item.Value1Current += string.Format("{0:F1}℃", val * 0.1);

            data[0] = packet[6];
            data[1] = packet[5];
            val = BitConverter.ToInt16(data, 0);
            // Bytes 5–6 are shown without a zero check, but bytes 19–20 and 17–18 below show
            // "unused" when the raw value is 0.
            item.Value2Current = string.Format("{0:F1}℃", val * 0.1);

            data[0] = packet[20];
            data[1] = packet[19];
            val = BitConverter.ToInt16(data, 0);
            if (val == 0)
            {
                strText = Res2Str("unused");
            }
            else
            {
                strText = string.Format("{0:F1}℃", val * 0.1);
            }
            item.Value3Current = strText;


            data[0] = packet[18];
            data[1] = packet[17];
            val = BitConverter.ToInt16(data, 0);
            if (val == 0)
            {
                strText = Res2Str("unused");
            }
            else
            {
                strText = string.Format("{0:F1}℃", val * 0.1);
            }
            item.Value4Current = strText;

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Reaching this method means a packet arrived, so the row is marked connected; the
            // running and warning flags are copied from the controller.
            item.IsConnected = true;
        }

        // FLOORPLAN UPDATE
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {            
            // Floor-plan drawing is handed to the shared BaseFPPProcess, with no packet offsets
            // read here.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        // 제어 
        public void RunControl(Controller controller, bool bRun)
        {
            // Passes bRun to ChangeBit at address 218, with "Run" and "Stop" as the two text
            // labels and the "run_handling" resource as the item name.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 218, 1, bRun, "Run", "Stop");
        }

        // Clock
        public void SetClock(Controller controller)
        {

        }

    }
}
