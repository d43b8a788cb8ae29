/*
 * Turns raw controller frames for one refrigeration controller type into UI values, warning lists,
 * trend statistics, printed pages, Excel daily sheets and external data records, through one
 * shared instance. Incoming packets feed UpdateUIForControllerItem and the warning and running
 * checks. Repeated TrendDataLogging calls build up min, max and sum in the controller's first
 * logging slot. SummaryTrendData then reduces that slot to one trend item at address 220 and
 * clears it, which starts a new period. That address, 220, is also what the Excel template, the
 * daily sheet and the printout read. The stall_type key in the controller's additional list is
 * kept by the additional-data methods and copied into each exported record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using Common;

using OfficeOpenXml;
using OfficeOpenXml.Style;

using XControls;


using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XProtocol.DetailView;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Stateless apart from its singleton, so one object serves every controller of this protocol;
    /// per-controller state lives on the Controller passed to each method.
    /// </summary>
    public class PT_UC1CycleSepV25 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// volatile makes the reference written inside the lock visible to threads that read it in
        /// the unlocked first check.
        /// </summary>
        private static volatile PT_UC1CycleSepV25 _instance = null;

        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test stops two threads that both passed the outer test from creating two
        /// instances.
        /// </summary>
        public static PT_UC1CycleSepV25 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UC1CycleSepV25();
                }
            }

            return _instance;

        }

        /// <summary>
        /// Builds the log text for a setting change, choosing the format by register address.
        /// Addresses not listed here, and unlisted values at 209, give an empty string. Where zero,
        /// or 1.9 for one protocol key, is shown as "unused", the number is not printed at all.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string receivedString = string.Empty;
            switch (address)
            {
                // Plain numeric settings: for example, item "X", unit "℃" and value -2.5 give "X
                // <changed> : -2.5℃".
                case 200: // 완화 제상 종료 온도
                case 201: // 제상 종료 온도
                case 202: // 강제 제상 종료 온도
                case 204: // 제상 시작 온도
                case 205: // 동기식 제상 개방 온도
                case 206: // 강제 동열 제상 온도
                case 212: // LP Stable time
                case 216: // 제상마감 온도
                case 217: // DISCHARGE LP
                    receivedString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Zero at these addresses is reported as unused rather than as a time of zero.
                case 203: // 제상 재시도 시간
                case 213: // Compressor보장 Time of defrosting 
                    if (value == 0)
                        receivedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        receivedString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // One particular ProtocolKey uses 1.9 as its "unused" marker for these two times,
                // while every other key uses 0. The comparison is exact, so only a value of
                // exactly 1.9 matches.
                case 207: // Defrost Max time
                case 208: // Defrost MIN time
                    if (controller.ProtocolKey == "UCDDC2011SV250001")
                    {
                        if (value == 1.9)
                            receivedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            receivedString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    else
                    {
                        if (value == 0)
                            receivedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            receivedString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // Only values 0, 1 and 2 have text. Any other value leaves receivedString empty.
                case 209: // Defrost 방식
                    if (value == 0)
                        receivedString = "제상방식 변경 : 자연";
                    else if (value == 1)
                        receivedString = "제상방식 변경 : 히터";
                    else if (value == 2)
                        receivedString = "제상방식 변경 : 콤프적산";

                    break;
                // One protocol key has a third mode for values other than 0 and 1. For other keys,
                // any non-zero value is reported as auto.
                case 210: // 자동/수동 Change
                    if (controller.ProtocolKey == "UCDDC2011SPTV110001")
                    {
                        if (value == 0)
                            receivedString = string.Format("{0} 변경 : {1}", itemName, Res2Str("manual"));
                        else if (value == 1)
                            receivedString = string.Format("{0} 변경 : {1}", itemName, Res2Str("auto"));
                        else
                            receivedString = string.Format("{0} 변경 : {1}", itemName, Res2Str("mixing"));
                    }
                    else
                        receivedString = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("manual") : Res2Str("auto"));
                    break;
                // Zero is reported as LP; any other value is printed as a number with its unit.
                case 211: // 고압/저압 선택
                    if (value == 0) receivedString = string.Format("{0} 변경 : LP", itemName);
                    else receivedString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Values 1 to 59 are seconds; larger values count minutes past 59. For example, 59
                // gives "59초" and 65 gives "6분".
                case 214: // Force Defrost time
                    if (value == 0)
                        receivedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value <= 59)
                        receivedString = string.Format("{0} 변경 : {1}초", itemName, value);
                    else
                        receivedString = string.Format("{0} 변경 : {1}분", itemName, value - 59);

                    break;
                // This case uses fixed text instead of itemName.
                case 215: // 제상마감온도
                    receivedString = string.Format("제상마감온도 변경 : {0}", value == 0 ? "사용안함" : Res2Str("used"));
                    break;
            }

            return receivedString;
        }

        /// <summary>
        /// Rebuilds items from the alarm bytes and returns the number of entries, or -1 when items
        /// is null. Because a door entry (key 103 or 104) is always added, a non-null list ends
        /// with at least one entry. data must hold at least 57 bytes.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            // Byte 42 holds alarm keys 0 to 7, one per bit from the lowest; for example, 0x21 adds
            // keys 0 and 5.
            ushort address = 42;
            if ((data[address] & 0x1) > 0) items.Add(0, Res2Str("indoor_temp_sensor_alarm"));
            if ((data[address] & 0x2) > 0) items.Add(1, Res2Str("fan_alarm"));
            if ((data[address] & 0x4) > 0) items.Add(2, Res2Str("alarm_comp"));
            // Bit 3 has a different meaning for one particular ProtocolKey, so the key decides
            // which text goes under index 3.
            if ((data[address] & 0x8) > 0)
            {
                if (controller.ProtocolKey != "UCDDC2011SV110001KITECDI6") items.Add(3, Res2Str("alarm_rp"));
                else items.Add(3, Res2Str("overcurrent_alarm"));
            }
            if ((data[address] & 0x10) > 0) items.Add(4, Res2Str("defrost_heater_alarm"));
            if ((data[address] & 0x20) > 0) items.Add(5, Res2Str("lp_alarm"));
            if ((data[address] & 0x40) > 0) items.Add(6, Res2Str("alarm_low_temper"));
            if ((data[address] & 0x80) > 0) items.Add(7, Res2Str("alarm_high_temper"));

            // Byte 41 uses only its low six bits, mapped to keys 8 to 13.
            address = 41;
            if ((data[address] & 0x1) > 0) items.Add(8, Res2Str("defrost_sensor_alarm"));
            if ((data[address] & 0x2) > 0) items.Add(9, Res2Str("lp_unstable"));
            if ((data[address] & 0x4) > 0) items.Add(10, Res2Str("hp_alarm"));
            if ((data[address] & 0x8) > 0) items.Add(11, Res2Str("op_alarm"));
            if ((data[address] & 0x10) > 0) items.Add(12, Res2Str("supercooling_alarm"));
            if ((data[address] & 0x20) > 0) items.Add(13, Res2Str("int_alarm"));

            // The door state is reported in both directions, so every call adds either the opened
            // entry or the cleared entry.
            if (data[56] > 0) items.Add(103, Res2Str("door_opened_occured2")); //문열림 경보
            else items.Add(104, Res2Str("door_opened_cleared2"));

            return items.Count();
        }

        /// <summary>
        /// Running is bit 0 of byte 40; the other bits of that byte are not checked here.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[40] & 0x1) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Any set bit in either alarm byte counts as a warning, including bits that
        /// CheckWarningData does not map to text.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[41] > 0 || data[42] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Adds one sample of recent_data[20], scaled by 0.1, to the controller's first logging
        /// slot; for example, a raw 235 is recorded as 23.5. The first sample after a clear (count
        /// 0) seeds max, min and sum, so earlier values in the slot are never compared against.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double temper = controller.recent_data[20] * 0.1;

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

            controller.loggingDataForStatus[0].count += 1;
        }

        /// <summary>
        /// Turns the logged samples into one rounded trend item at address 220, together with the
        /// current setpoint recent_data[0] × 0.1. For example, samples 23.0, 23.5 and 24.1 give max
        /// 24.1, min 23.0 and average 23.5. When nothing was logged, the returned set is empty, but
        /// the buffer is still cleared and the period start time is reset.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double ls_max = 0,
                    ls_min = 0,
                    ls_avg = 0;

            TrendLogItems ls_trendItems = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                ls_max = controller.loggingDataForStatus[0].max;
                ls_max = Math.Round(ls_max, 1);
                ls_min = controller.loggingDataForStatus[0].min;
                ls_min = Math.Round(ls_min, 1);
                ls_avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                ls_avg = Math.Round(ls_avg, 1);

                ls_trendItems.AddTrendItem((ushort)220, ls_max, ls_avg, ls_min, controller.recent_data[0] * 0.1, true);
            }

            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return ls_trendItems;
        }

        /// <summary>
        /// Adds this controller's two-column block (setting and measure) at column datum and moves
        /// datum past both columns. If anything throws, false is returned and datum is left
        /// unchanged.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller,
                                    Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForUC1CycleSepV25Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUC1CycleSepV25Daily(worksheet, datum, log);
                datum = datum + 2;
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Both trend entries read address 220; the boolean tells the setting column (true) apart
        /// from the measured column (false).
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup result = new Common.ExcelDraw.ExcelTrendGroup(controller.Name,
                                                            new Common.ExcelDraw.ExcelTrenditems[] {
                                                                new Common.ExcelDraw.ExcelTrenditems(  Res2Str("temper"),
                                                                                                        new Common.ExcelDraw.ExcelTrenditem[]
                                                                                                        {
                                                                                                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)220, true),
                                                                                                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)220, false)
                                                                                                        })
                                                            });

            return result;
        }

        /// <summary>
        /// Draws the block header: row 4 holds the merged controller name, row 5 the merged
        /// "temper" label, and row 6 the setting and measure labels, in columns datum and datum+1.
        /// Data rows start at row 7.
        /// </summary>
        private void ExcelBaseLayoutForUC1CycleSepV25Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int currentDatum = 0;
            string address = string.Empty;

            currentDatum = datum + 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, currentDatum);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            currentDatum = datum;
            ++currentDatum;

            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, currentDatum);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            currentDatum = datum;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, currentDatum);
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(currentDatum).Width = 6.63;

            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++currentDatum);
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(currentDatum).Width = 6.63;


            currentDatum = datum + 1;
            // The outer thin border runs from row 4 to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT,
            // which covers every data row filled by ExcelPrintDataForUC1CycleSepV25Daily.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum),
                                    OfficeOpenXml.ExcelCellBase.GetAddress(4, currentDatum),
                                    OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                                    OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, currentDatum), ExcelBorderStyle.Thin);

            currentDatum = datum + 1;

            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, currentDatum);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            currentDatum = datum;
            ++currentDatum;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, currentDatum);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // A dotted line down the right side of the setting column separates it from the
            // measure column across the whole block.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            char chCurrentDatam = System.Convert.ToChar(datum + 1);
            // Only the first count-1 data rows get a dotted bottom; the last row already sits on
            // the outer border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum, i + 7, chCurrentDatam);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// For each record flagged bSet, writes guide into the setting column and avg into the
        /// measure column, on row k + 7. The array for address 220 must hold at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT elements, or the loop throws, and ExcelPrintData then
        /// reports false.
        /// </summary>
        private void ExcelPrintDataForUC1CycleSepV25Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int currentDatum = 0;
            string address = string.Empty;

            currentDatum = datum; ++currentDatum;

            if (logValues.ContainsKey(220))
            {
                LogValue[] logths = null;
                if (logValues.TryGetValue(220, out logths))
                {
                    if (logths != null)
                    {
                        for (int k = 0; k < DAILY_REPORT_TOTAL_RECORD_COUNT; k++)
                        {
                            if (logths[k].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(k + 7, datum);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logths[k].guide);

                                address = OfficeOpenXml.ExcelCellBase.GetAddress(k + 7, currentDatum);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logths[k].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Offers a single trend series; its index 0 corresponds to address 220 in
        /// GetTrendDataItemAddress.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));

            return items.Count();
        }

        public UInt16 GetTrendDataItemAddress(int index)
        {
            // 65535 is returned for every index other than 0.
            UInt16 retValue = 65535;

            if (index == 0) retValue = 220;    // 온도설정-온도측정 
            return retValue;
        }

        /// <summary>
        /// -1, together with the null packet and the false receive check below, leaves polling and
        /// frame validation to other code for this type.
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

        public int GetPrintPageWidth()
        {
            return 100;
        }

        /// <summary>
        /// Lays out a column 100 units wide, matching GetPrintPageWidth. The name takes 30 units,
        /// the label 20, and the setting and measure halves 50 each side by side, before the logged
        /// values for address 220 are printed below.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int rightOffset = 70;
            int printpageWidth = GetPrintPageWidth();

            // controller의 이름 출력
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, rightOffset, printpageWidth, 30, mSFAlignmentCenter);
            rightOffset += 30;

            // 온도 출력
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, rightOffset, 100, 20, mSFAlignmentCenter);
            rightOffset += 20;

            // 온도의 설정값과 측정값 출력
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, rightOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, rightOffset, 50, 20, mSFAlignmentCenter);
            rightOffset += 20;

            PrintLogDataItem(g, (ushort)220, logValues, leftOffset, rightOffset, true, PageNo);
        }

        /// <summary>
        /// InitializeUI is called before the view is returned, so callers receive a view that is
        /// already built.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView ls_DetailView = new DV_UC1CycleSepV25(controller, controller.Name);
            ls_DetailView.InitializeUI();

            return ls_DetailView;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // "-℃" placeholders show until the first packet reaches UpdateUIForControllerItem.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-℃", Res2Str("setting"), "-℃", "", "", "", "", 2, false, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Each value is a big-endian signed 16-bit word scaled by 0.1. The bytes are swapped into
        /// a little-endian buffer for BitConverter. On a little-endian host, packet[43] = 0xFF and
        /// packet[44] = 0x38 give 0xFF38 = -200, shown as "-20.0℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] data = new byte[2];

            data[0] = packet[44]; data[1] = packet[43];
            Int16 value = BitConverter.ToInt16(data, 0);
            item.Value1Current = string.Format("{0:F1}℃", (value) * 0.1);  // 인입온도

            // Bytes 3 and 4 are decoded the same way to produce the second displayed value.
            data[0] = packet[4]; data[1] = packet[3];
            value = BitConverter.ToInt16(data, 0);
            item.Value2Current = string.Format("{0:F1}℃", (value) * 0.1);

            // Only this protocol key reads a defrost flag, from bit 1 of byte 40; for other keys
            // IsDefrosting is not touched here.
            if (controller.ProtocolKey.Equals("UCDDC2011SV260001"))
            {
                item.IsDefrosting = ((packet[40] & 0x2) > 0);
            }

            // Running and warning states are copied from the controller, not decoded from this
            // packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Writes the run bit through the shared manager at address 218 with value 1. The two
            // labels give the log text for bRun true and false.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (UInt16)218, (UInt16)1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }

        /// <summary>
        /// Adds a temperature record only while the controller is connected, with Val1 measured and
        /// Val2 setpoint, the same sources TrendDataLogging and SummaryTrendData use. The running
        /// record is added on every call, with "1" only when the controller is both connected and
        /// running.
        /// </summary>
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            ICTData data;

            if (controller.IsConnected)
            {
                data = new ICTData();

                data.EQPCode = ICTData.EQPCODE.ES01; // 온장고 인입 온도
                data.EQPName = controller.Name;
                data.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                data.Val1 = string.Format("{0:F1}", controller.recent_data[20] * 0.1);
                data.Val2 = string.Format("{0:F1}", controller.recent_data[0] * 0.1);
                data.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                // The stall type is copied when the key exists; InitAdditionalData seeds it with
                // an empty string.
                if (controller.additional_List.ContainsKey("stall_type"))
                    data.StallTypeCode = (string)controller.additional_List["stall_type"];

                list.Add(data);
            }

            data = new ICTData();

            data.EQPCode = ICTData.EQPCODE.EC08; // 온장고 Running Active
            data.EQPName = controller.Name;
            data.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
            data.Val1 = controller.IsConnected && controller.IsRunning ? "1" : "0";
            data.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            if (controller.additional_List.ContainsKey("stall_type"))
                data.StallTypeCode = (string)controller.additional_List["stall_type"];

            list.Add(data);
        }

        /// <summary>
        /// Seeds stall_type so the export and GetAdditionalData find the key before any value has
        /// been set.
        /// </summary>
        public override void InitAdditionalData(Controller controller)
        {
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        /// <summary>
        /// Only stall_type keeps the given data. Any other key is stored with a null value,
        /// replacing a value it already had.
        /// </summary>
        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            object value = null;
            switch(key)
            {
                case "stall_type":
                    value = data;
                    break;
            }

            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = value;
            else 
                controller.additional_List.Add(key, value);
        }

        /// <summary>
        /// Returns the stored stall_type, and an empty string for a missing key or any other key.
        /// </summary>
        public override string GetAdditionalData(Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                object value = controller.additional_List[key];

                switch (key)
                {
                    case "stall_type":
                        return (string)value;
                }
            }

            return string.Empty;
        }
    }
}
