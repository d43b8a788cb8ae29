/*
 * Interprets and presents the data of one controller type whose main values are a temperature
 * reading and its setpoint. Bytes and words are read from a polled packet or the controller's
 * recent_data through CalAddress positions: flag bits become alarm text, running and warning
 * states and list-item fields, and scaled values feed trend statistics. TrendDataLogging adds up
 * samples between summaries, and SummaryTrendData turns them into one trend item and then resets
 * the buffer. The Excel, print, ICT-export and additional-data methods format the same fixed
 * addresses (209 measured, 228 setting, 224 status flags) for reports. The one shared instance
 * comes from Instance().
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Threading;

using Common;
using System.IO.Ports;
using Util;
using XControls;
using XLanguage;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Microsoft.Win32;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Facilities;

namespace XProtocol.ProcessProtocol
{
    internal class PT_TIC4M_V18 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that, under double-checked locking, a thread that skips the lock sees
        /// a fully built instance.
        /// </summary>
        private static volatile PT_TIC4M_V18 _instance = null;
        private static object syncRoot = new Object();
        /// <summary>
        /// The first null check avoids taking the lock once the instance exists. The second check,
        /// inside the lock, stops two threads that both saw null from building two instances.
        /// </summary>
        public static PT_TIC4M_V18 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_TIC4M_V18();
                }
            }


            return _instance;
        }

        /// <summary>
        /// Returns -1 when items is null, otherwise the number of alarms found. Keys 0–9 are fixed
        /// per bit, so the caller can tell alarms apart by key no matter which alarm text is shown.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // The dictionary is cleared first, so the result holds only this packet's alarms, and
            // Add cannot hit a duplicate key because every key below is distinct.
            items.Clear();

            int iPos = CalAddress.mGetConverterAddressPos(225);
            // Bits 0–7 of the byte at iPos+1 map to keys 0–7. For example, a byte value of 0x05
            // adds keys 0 and 2.
            if ((data[iPos + 1] & 0x01) > 0) items.Add(0, Res2Str("fan_alarm"));
            if ((data[iPos + 1] & 0x02) > 0) items.Add(1, Res2Str("alarm_comp"));
            if ((data[iPos + 1] & 0x04) > 0) items.Add(2, Res2Str("heater_alarm"));
            if ((data[iPos + 1] & 0x08) > 0) items.Add(3, Res2Str("defrost_alarm"));
            if ((data[iPos + 1] & 0x10) > 0) items.Add(4, Res2Str("indoor_temp_sensor_alarm"));
            if ((data[iPos + 1] & 0x20) > 0) items.Add(5, Res2Str("defrost_temper_sensor_alarm"));
            if ((data[iPos + 1] & 0x40) > 0) items.Add(6, Res2Str("reserved_temper") + Res2Str("sensor_alarm"));
            if ((data[iPos + 1] & 0x80) > 0) items.Add(7, Res2Str("alarm_high_temper"));

            // Only bits 0 and 1 of the byte at iPos are checked; they give keys 8 and 9.
            if ((data[iPos] & 0x01) > 0) items.Add(8, Res2Str("alarm_low_temper"));

            if ((data[iPos] & 0x02) > 0) items.Add(9, Res2Str("warning_confinement"));


            return items.Count();
        }
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running state is bit 0x01 of the byte at iPos+1 for address 224. Any other bit in
            // that word has no effect on the result.
            int iPos = CalAddress.mGetConverterAddressPos(224);
            if ((data[iPos + 1] & 0x01) > 0)
                return true;
            else
                return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int iPos = CalAddress.mGetConverterAddressPos(225);

            // Any nonzero byte among the four starting at address 225's position counts as a
            // warning. This covers more bits than the ten CheckWarningData names, so this can
            // return true while CheckWarningData finds nothing.
            if (data[iPos] > 0 || data[iPos + 1] > 0 || data[iPos + 2] > 0 || (data[iPos + 3] > 0))
                return true;
            else
                return false;
        }


        #region Log Functions
        public void TrendDataLogging(Controller controller)
        {
            // recent_data[9] is held in tenths. For example, a raw 253 becomes 25.3.
            double measured_value = controller.recent_data[9] * 0.1;

            // The first sample of a period seeds max, min and sum, so they never compare against
            // leftover values.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = measured_value;
                controller.loggingDataForStatus[0].min = measured_value;
                controller.loggingDataForStatus[0].sum = measured_value;
            }
            else
            {
                if (measured_value > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = measured_value;
                if (measured_value < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = measured_value;

                controller.loggingDataForStatus[0].sum += measured_value;
            }
            // count is the divisor that SummaryTrendData uses for the average, so it must grow
            // once per sample.
            controller.loggingDataForStatus[0].count++; ;
        }

        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max, min, avg;
            max = min = avg = 0;

            TrendLogItems item = new TrendLogItems(controller);

            // With no samples, the returned item holds no trend entry, and this also avoids
            // dividing by zero.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // Average is sum over count. For example, samples 25.1, 25.3 and 25.2 give 75.6 /
                // 3 = 25.2.
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // Measured max, avg and min are stored under address 209, along with the current
                // setting from recent_data[28] scaled by 0.1.
                item.AddTrendItem(209, max, avg, min, controller.recent_data[28] * 0.1, true);
            }

            // Runs only after the statistics have been read, so this period's numbers are taken
            // before the buffer is reset. The next period is timed from now.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return item;
        }

        /// <summary>
        /// Both helpers use datum as a column index. On success, datum moves 2 columns ahead
        /// because each controller fills two columns. If either helper throws, datum stays put and
        /// false is returned.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForAirConV278Daily(ws, datum, controller.Name);
                ExcelPrintDataForAirConV278Daily(ws, datum, log);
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
            // Setting and measure both point at address 209; the bool chooses which of the two
            // logged values each column shows.
            Common.ExcelDraw.ExcelTrendGroup group = new Common.ExcelDraw.ExcelTrendGroup(controller.Name, new Common.ExcelDraw.ExcelTrenditems[] {
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"), new Common.ExcelDraw.ExcelTrenditem[] {
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"),209,true),
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"),209,false)})});

            return group;
        }

        /// <summary>
        /// ExcelCellBase.GetAddress takes row first, then column. Here the rows are fixed (4 name,
        /// 5 label, 6 header, 7 onward records) and datum/datum+1 are this controller's two
        /// columns.
        /// </summary>
        private void ExcelBaseLayoutForAirConV278Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int row = 0;
            string strAddr = string.Empty;

            row = datum + 1;
            // Row 4 spans both columns (datum to datum+1) and holds the controller name.
            strAddr = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[strAddr].Merge = true;
            this.SetExcelText(ws, strAddr,
                10.0f, "", true,
                ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                controllerName);

            row = datum;
            row = row + 1;
            strAddr = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[strAddr].Merge = true;
            this.SetExcelText(ws, strAddr,
                10.0f, "", false,
                ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                Res2Str("temper"));

            row = datum;
            // Row 6: the column datum is titled setting, and column datum+1 (below) is titled
            // measure.
            strAddr = ExcelCellBase.GetAddress(6, row);
            this.SetExcelText(ws, strAddr,
                9.0f, "", false,
                ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor5,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                Res2Str("setting"));
            // row holds a column index here, so this sets the width of the setting column; the
            // same is done for the measure column further on.
            ws.Column(row).Width = 6.63;

            row = row + 1;
            strAddr = ExcelCellBase.GetAddress(6, row);
            this.SetExcelText(ws, strAddr,
                9.0f, "", false,
                ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor6,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            row = datum + 1;
            // A thin outline around the whole block, from row 4 to the last record row
            // 6+DAILY_REPORT_TOTAL_RECORD_COUNT, across both columns.
            this.SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, row),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                ExcelBorderStyle.Thin);

            row = datum + 1;
            strAddr = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[strAddr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[strAddr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row = row + 1;
            strAddr = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[strAddr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row = row + 1;
            strAddr = ExcelCellBase.GetAddress(6, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            // A dotted left border on the measure column splits it from the setting column from
            // the header row down.
            ws.Cells[strAddr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            row = datum;
            row = row + 1;
            strAddr = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[strAddr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row = datum + 1;
            // Dotted bottom borders under every record row except the last; the last one's bottom
            // is the outer thin border.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                strAddr = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[strAddr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes address 209's records into rows 7 onward: guide into the setting column (datum)
        /// and avg into the measure column (datum+1). The array needs at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintDataForAirConV278Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int row = 0;
            string strAddr = string.Empty;

            row = datum;
            row = row + 1;
            if (logValues.ContainsKey(209))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(209, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            // Entries with bSet false are skipped, so their cells stay empty.
                            if (values[i].bSet)
                            {
                                strAddr = ExcelCellBase.GetAddress(i + 7, datum);

                                this.SetExcelText(ws, strAddr, 8f, "", false,
                                    ref BaseProcessProtocolData.excelFontColor,
                                    ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);

                                strAddr = ExcelCellBase.GetAddress(i + 7, row);

                                this.SetExcelText(ws, strAddr, 8f, "", false,
                                    ref BaseProcessProtocolData.excelFontColor,
                                    ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
        }
        #endregion Log Functions



        #region Trend Functions
        /// <summary>
        /// Offers a single trend item, and its index 0 matches the address that
        /// GetTrendDataItemAddress gives.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 65535 is what any index other than 0 gets.
            ushort address = 65535;

            switch (index)
            {
                case 0:
                    address = 209;
                    break;
            }

            return address;
        }
        #endregion

        #region Function For Explorer Monitoring
        /// <summary>
        /// Builds the change message for a written setting. Any address not handled below gives an
        /// empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string output = string.Empty;

            switch (address)
            {

                case 228:   // 설정온도
                case 229:   // FAN LO 설정 온도
                case 230:   // STOP 설정 온도
                case 233:   // 최대운전시간
                case 241:   // 실패 시도 회수
                case 242:   // 윈도우 개방시간
                case 255:   // 경보 해제 시간
                case 256:   // 필터교환주기
                case 257:   // 구간1 설정값
                case 258:   // 구간2 설정값
                case 259:   // 구간3 설정값
                    // These addresses always show the value followed by the unit.
                    output = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 231:   // FAN HI 설정 온도
                case 232:   // 경보 설정 온도
                case 234:   // 열펌프 저온사용제한
                case 235:   // 차단기 용량
                case 236:   // 고온 허용 한계
                case 237:   // 저온 허용 한계
                case 243:   // 구간1 하한
                case 244:   // 구간2 하한
                case 245:   // 구간3 하한
                    // For these, 0 means the function is off, so "unused" is shown in place of a
                    // number.
                    if (value == 0)
                        output = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        output = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 238:   // 고온 검출시 표시온도
                case 239:   // 저온 검출시 표시온도
                    // Any value of -50.1 or less is shown as unused. For example, -50.0 is still
                    // printed as a value.
                    if (value <= -50.1)
                        output = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        output = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 240:   // 전기가 연료
                    // 0 gives OFF, 1 gives heater, and any other value, such as 2, gives natural.
                    if (value == 0)
                        output = string.Format("{0}  {1} : OFF", itemName, Res2Str("changed"));
                    else if (value == 1)
                        output = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else
                        output = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    break;
                case 246:   // 제상 시작조건
                    if (value == 0)
                        output = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else
                        output = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost"));
                    break;
                case 247:   // 제상 설계
                    if (value == 0)
                        output = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost"));
                    else
                        output = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("alarm"));
                    break;
                case 248:   // 운전정지 사유
                case 249:   // 경보 발생 사유
                    // Values 0–4 pick a cause. Any other value, such as 5 or -1, falls through to
                    // be_confined.
                    if (value == 0)
                        output = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("fan"));
                    else if (value == 1)
                        output = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp"));
                    else if (value == 2)
                        output = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 3)
                        output = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost"));
                    else if (value == 4)
                        output = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("remote"));
                    else
                        output = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("be_confined"));
                    break;
                case 260:   // 운전중지 방식
                    if (value == 0)
                        output = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("always2"));
                    else
                        output = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;
            }

            return output;
        }
        #endregion Function For Explorer Monitoring

        #region Polling
        /// <summary>
        /// No polling frames are given for this type: the count is -1 and each frame is null.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }
        #endregion Polling


        //PDU
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        #region For Print
        public int GetPrintPageWidth()
        {
            return 100;
        }
        /// <summary>
        /// Layout starts at y 70: a 30-high name row, a 20-high label row and a 20-high header row,
        /// so the data starts at y 140. Setting and measure each take 50 of the 100 page width.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int row = 70;
            int totalWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, row, totalWidth, 30, mSFAlignmentCenter);
            row += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, row, 100, 20, mSFAlignmentCenter);
            row += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, row, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, row, 50, 20, mSFAlignmentCenter);
            row += 20;

            //trend data
            PrintLogDataItem(g, 209, logValues, leftOffset, row, true, PageNo);
        }
        #endregion For Print

        #region Get DetailView
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            DetailView.BaseDetailView v = new DetailView.DV_TIC4M_V18(controller, controller.Name);
            v.InitializeUI();

            return v;
        }
        #endregion Get DetailView

        #region Controller Item UI
        /// <summary>
        /// The first value shows measured / setting temperature, and the second shows a deviation
        /// in ℃. UpdateUIForControllerItem fills these fields.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            return new XControls.ControllerItem(controller.ConverterID, controller.ID,
                    controller.Name,
                    Res2Str("temper") + " / " + Res2Str("setting"), "℃ / ℃",
                    Res2Str("deviation"), "℃",
                    "", "",
                    "", "",
                    2, false, false,
                    false, false);
        }
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            // Both words are in tenths. For example, 253 and 250 give "25.3℃ / 25.0℃".
            item.Value1Current = string.Format("{0:F1}℃ / {1:F1}℃",
                CalAddress.mGetConverterAddrToInt16(packet, 209) * 0.1,
                CalAddress.mGetConverterAddrToInt16(packet, 228) * 0.1);

            Int16 val = CalAddress.mGetConverterAddrToInt16(packet, 224);
            // Bit 0x40 is checked before 0x200, so when both are set, only the value from address
            // 229 is shown.
            if ((val & 0x40) > 0) // 고온 에러
            {
                item.IsShowValue2 = true;
                val = CalAddress.mGetConverterAddrToInt16(packet, 229);
                item.Value2Current = string.Format("{0:F1}℃", val * 0.1);
            }
            else if ((val & 0x200) > 0)     // 저온 에러
            {
                item.IsShowValue2 = true;
                val = CalAddress.mGetConverterAddrToInt16(packet, 230);
                item.Value2Current = string.Format("{0:F1}℃", val * 0.1);
            }
            else
            {
                // With neither bit set, the second value is hidden.
                item.IsShowValue2 = false;
            }

            val = CalAddress.mGetConverterAddrToInt16(packet, 224);
            // The defrost state is bit 0x0002 of the same status word 224.
            item.IsDefrosting = ((val & 0x0002) > 0 ? true : false);
            // Running and warning come from the controller's own flags, not from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        #endregion Controller Item UI

        #region Update Value
        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion Update Value

        #region RunControl & SetClock
        public void RunControl(Controller controller, bool bRun)
        {
            // Run/stop is written as a bit of status word 224, the same word
            // CheckControllerIsRunning reads.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 224, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
        #endregion RunControl & SetClock

        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            // The temperature record is sent only while connected, with Val1 from recent_data[20]
            // and Val2 from recent_data[0], both in tenths.
            if (controller.IsConnected == true)
            {
                ICTData temper_data = new ICTData();
                temper_data.EQPCode = ICTData.EQPCODE.ES01;
                temper_data.EQPName = controller.Name;
                temper_data.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                temper_data.Val1 = string.Format("{0:F1}", controller.recent_data[20] * 0.1);
                temper_data.Val2 = string.Format("{0:F1}", controller.recent_data[0] * 0.1);
                temper_data.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // The stall type is copied only if the key exists. InitAdditionalData creates it
                // with an empty string.
                if (controller.additional_List.ContainsKey("stall_type") == true)
                    temper_data.StallTypeCode = (string)controller.additional_List["stall_type"];
                list.Add(temper_data);
            }

            // The control record is always added. Val1 is "1" only when the controller is both
            // connected and running; otherwise it is "0".
            ICTData control_data = new ICTData();
            control_data.EQPCode = ICTData.EQPCODE.EC08;
            control_data.EQPName = controller.Name;
            control_data.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
            control_data.Val1 = (controller.IsConnected == true && controller.IsRunning == true) ? "1" : "0";
            control_data.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (controller.additional_List.ContainsKey("stall_type") == true)
                control_data.StallTypeCode = (string)controller.additional_List["stall_type"];
            list.Add(control_data);
        }
        public override void InitAdditionalData(Controller controller)
        {
            // Seeds stall_type so that the ContainsKey checks in the export find a string value.
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        public override void SetAdditionalData(Common.Controller controller, string key, object data)
        {
            object obj = null;

            // Only stall_type keeps the given data; any other key is stored with a null value.
            switch(key)
            {
                case "stall_type": obj = data; break;
            }

            if (controller.additional_List.ContainsKey(key) == true)
                controller.additional_List[key] = obj;
            else
                controller.additional_List.Add(key, obj);
        }
        public override String GetAdditionalData(Common.Controller controller, String key)
        {
            // stall_type is cast back to string. A missing key, or any other key, returns
            // String.Empty.
            if (controller.additional_List.ContainsKey(key) == true)
            {
                object obj = controller.additional_List[key];

                switch (key)
                {
                    case "stall_type": return (string)obj;
                }
            }

            return String.Empty;
        }
    }
}
