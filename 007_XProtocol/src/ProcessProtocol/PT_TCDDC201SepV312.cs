/*
 * Turns raw register data from one kind of temperature controller into change-log text, alarm
 * lists, run and alarm flags, trend statistics, printed and Excel reports, list-row text and ICT
 * export records. One shared instance, from Instance, serves every controller of this kind, so all
 * per-controller state lives on the Controller object: recent_data, loggingDataForStatus and
 * additional_List. Register 247 holds the run bit, 248 holds the alarm bits, and 258 is the
 * temperature address used by the trend, report and list-display code. TrendDataLogging gathers
 * samples until SummaryTrendData turns them into one max/avg/min item and resets the buffer. Excel
 * and print output give each controller two columns, one for the setting and one for the measured
 * value.
 */
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    class PT_TCDDC201SepV312 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton

        /// <summary>
        /// Marked volatile so the unlocked null check in Instance sees a fully built object.
        /// </summary>
        private static volatile PT_TCDDC201SepV312 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Uses double-checked locking: the outer check skips the lock once the instance exists,
        /// and the inner check stops two threads that both passed the outer check from each
        /// creating one.
        /// </summary>
        public static PT_TCDDC201SepV312 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_TCDDC201SepV312();
                }
            }
            return _instance;
        }

        #endregion

        /// <summary>
        /// Builds the "name changed : value" log line for a written register. The result is an
        /// empty string for an address not listed below, or for a coded value that no branch
        /// handles, such as 5 at address 210. For example, value 25 with unit "℃" at address 200
        /// ends in ": 25℃".
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string str = string.Empty;

            switch (address)
            {
                case 200:   // 온도설정
                case 232:   // 고온경보설정
                case 233:   // 저온경보설정
                case 234:   // 경보차설정
                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 201:   // 보정설정
                case 202:   // 2차보정설정

                    // For these two addresses a zero value is logged as the "unused" text instead
                    // of a number.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 236:   // 자치현상유량 보정설정
                case 237:   // 보온현상유량 보정설정

                    // Here the unused marker is -30.1 rather than zero. It is compared exactly, so
                    // only a value equal to that double takes this branch.
                    if (value == -30.1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 203:    // 냉각 유량 보정설정
                case 204:    // 난방 유량 보정설정
                case 205:    // 온습도 설정
                case 206:    // 레벨스위치 최소
                case 207:    // 레벨스위치 최대
                case 223:    // 필터교체 경부오염도
                case 224:    // 필터교체 중부오염도
                case 225:    // 필터교체 상부오염도
                case 226:    // 배용매회수 경부오염도
                case 227:    // 배용매회수 중부오염도
                case 228:    // 배용매회수 상부오염도
                case 229:    // PID 데드밴드
                    // Zero means unused for this whole group, so 0 is shown as text and any other
                    // value is shown with its unit.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 208:   // 운전모드
                    // Any nonzero value is reported as auto, not only 1.
                    str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("manual") : Res2Str("auto"));
                    break;

                case 210:   // PID 표준 동작
                    // Values 0 to 4 each map to a text resource. Any other value leaves str empty.
                    if (value == 0) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step1"));
                    else if (value == 2) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step2"));
                    else if (value == 3) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step3"));
                    else if (value == 4) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    break;

                case 212:   // 미적분 기능 설정
                case 213:   // 적분시간 기능 설정

                    if (value == 0) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("seq_op"));
                    else if (value == 1) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_time"));
                    break;

                case 238:   // 온도표시 냉난방조절기
                case 239:   // 온도표시 온습도조절기

                    if (value == 0) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("record"));
                    break;
            }

            return str;
        }

        /// <summary>
        /// Clears items and then fills it with one entry per set alarm bit of register 248, keyed 0
        /// to 9. It returns the entry count, or -1 when items is null. The byte at pos+1 supplies
        /// keys 0 to 7, bit by bit from 0x01 to 0x80, and the byte at pos supplies keys 8 and 9
        /// from bits 0x01 and 0x02. For example, 0x05 at pos+1 and 0x02 at pos give keys 0, 2 and
        /// 9.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first matters because Dictionary.Add throws on a key that is already
            // present, so a reused dictionary would otherwise fail on a repeated alarm.
            items.Clear();

            int pos = CalAddress.mGetConverterAddressPos(248);

            if ((data[pos + 1] & 0x01) > 0) items.Add(0, Res2Str("air_blower_alarm"));

            if ((data[pos + 1] & 0x02) > 0) items.Add(1, Res2Str("comp1_alarm"));

            if ((data[pos + 1] & 0x04) > 0) items.Add(2, Res2Str("comp2_alarm"));

            if ((data[pos + 1] & 0x08) > 0) items.Add(3, Res2Str("comp3_alarm"));

            if ((data[pos + 1] & 0x10) > 0) items.Add(4, Res2Str("heater_alarm"));

            if ((data[pos + 1] & 0x20) > 0) items.Add(5, Res2Str("rp"));

            if ((data[pos + 1] & 0x40) > 0) items.Add(6, Res2Str("wl"));

            if ((data[pos + 1] & 0x80) > 0) items.Add(7, Res2Str("temper_sensor_alarm"));

            if ((data[pos] & 0x01) > 0) items.Add(8, Res2Str("alarm_low_temper"));

            if ((data[pos] & 0x02) > 0) items.Add(9, Res2Str("alarm_high_temper"));

            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Only bit 0x01 of the byte at pos+1 of register 247 decides the running state.
            // RunControl writes through that same address.
            int pos = CalAddress.mGetConverterAddressPos(247);

            if ((data[pos + 1] & 0x01) > 0) return true; else return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(248);

            // Reports a warning when any bit of either byte is set, including the bits of the byte
            // at pos beyond 0x02 that CheckWarningData does not list.
            if ((data[pos] > 0) || (data[pos + 1] > 0))
                return true;

            return false;
        }

        /// <summary>
        /// Folds one sample into slot 0 of loggingDataForStatus. The raw register is scaled by 0.1,
        /// so a raw 253 becomes 25.3.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Max, Min, Sum, Count
            double val = controller.recent_data[58] * 0.1;

            // The first sample after a reset seeds max, min and sum, so stale values from an
            // earlier period never take part in the comparisons.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = val;
                controller.loggingDataForStatus[0].min = val;
                controller.loggingDataForStatus[0].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = val;
                if (val < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = val;
                controller.loggingDataForStatus[0].sum += val;
            }

            controller.loggingDataForStatus[0].count++;
        }

        /// <summary>
        /// Turns the samples gathered by TrendDataLogging into one trend item for address 258, with
        /// max, min and average rounded to one decimal. For example, samples 25.0, 25.3 and 25.4
        /// give sum 75.7 over count 3, which is 25.233 and rounds to 25.2.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;
            TrendLogItems items = new TrendLogItems(controller);

            // With no samples, no item is added and the returned list stays empty, but the buffer
            // is still cleared and the period restarted below.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);

                avg = (controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count);
                avg = Math.Round(avg, 1);

                items.AddTrendItem(258, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            // This must come after the statistics are read, because ClearLoggingBuffer resets the
            // counters they are computed from.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Draws one controller block at column datum and then moves datum two columns right, one
        /// for the setting and one for the measurement, so the next controller lands beside it.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // Base Layout
                ExcelBaseLayout_Daily(worksheet, datum, controller.Name);

                // Print Data
                ExcelPrintData_Daily(worksheet, datum, log);

                datum += 2;

            }
            catch
            {
                // Any exception from the layout or data writing is swallowed and reported as
                // false. In that case datum is not advanced.
                return false;
            }

            return true;
        }

        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Both trend entries use address 258. The boolean tells the setting series (true)
            // apart from the measured series (false).
            var tadata = new ExcelDraw.ExcelTrenditems[]
            {
                new ExcelDraw.ExcelTrenditems(Res2Str("temper"), new ExcelDraw.ExcelTrenditem[] {
                        new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 258, true),
                        new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 258, false) }),
                
            };

            ExcelDraw.ExcelTrendGroup templ = new ExcelDraw.ExcelTrendGroup(controller.Name, tadata);

            return templ;
        }

        /// <summary>
        /// The EPPlus GetAddress arguments are (row, column), so datum is a column here and the
        /// local named row holds a column number as well. Row 4 holds the merged controller name,
        /// row 5 the "temper" title, row 6 the setting and measure headers, and rows from 7 the
        /// records.
        /// </summary>
        private void ExcelBaseLayout_Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int row = 0;
            string address;

            row = datum + 1;
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            row++;
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            row = datum;
            address = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // Sets the width of the setting column, which is column datum.
            ws.Column(row).Width = 7.63;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 7.63;

            row = datum + 1;
            // Draws a thin outline around rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across the
            // two columns of this block.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            row = datum + 1;
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row++;
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            address = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            // A dotted right edge on column datum, from the header row through the last record
            // row, divides the setting column from the measured column.
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // The char converts back to the int datum + 1 when it is passed to GetAddress, so each
            // address spans both columns of the row.
            var cellColumn = Convert.ToChar(datum + 1);
            // Runs one record short, so the last record row keeps the thin bottom edge of the
            // outline instead of a dotted one.
            for(int i = 0 ; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, cellColumn);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each set record of address 258 into row i + 7: the guide value goes in the
        /// setting column (datum) and the avg value in the measured column (datum + 1). Records
        /// whose bSet is false leave both cells blank.
        /// </summary>
        private void ExcelPrintData_Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int row = 0;
            string address;

            row = datum;
            row++;
            if (logValues.ContainsKey(258))
            {
                LogValue[] tempLog = null;
                if (logValues.TryGetValue(258, out tempLog))
                {
                    if (tempLog != null)
                    {
                        // Indexes up to DAILY_REPORT_TOTAL_RECORD_COUNT entries, so the log array
                        // must be at least that long.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (tempLog[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempLog[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempLog[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lists one trend item, temperature, and returns the count 1, or -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));

            return items.Count();
        }

        /// <summary>
        /// Only index 0 maps to an address (258). Any other index returns the 0xFFFF sentinel.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort addr = 0xFFFF;

            if (index == 0) addr = 258;

            return addr;
        }

        /// <summary>
        /// -1, null and false from these three methods mean this protocol supplies no polling
        /// frames and accepts no received packet by itself.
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
            return (100);
        }

        /// <summary>
        /// Draws the title rows at y = 70, 100 and 120, then the data rows from y = 140. The
        /// setting and measure headers split the 100-pixel page width into two 50-pixel columns.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int top = 70;
            int width = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, width, 30, mSFAlignmentCenter);
            top += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, top, 100, 20, mSFAlignmentCenter);
            top += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);

            top += 20;

            bool oddNumRow = true;
            PrintLogDataItem(g, 258, logValues, leftOffset, top, oddNumRow, PageNo);
        }

        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_TCDDC201SepV312(controller, controller.Name);

            detailView.InitializeUI();

            return detailView;
        }

        /// <summary>
        /// The list row starts with the placeholder "-0℃" until UpdateUIForControllerItem writes a
        /// real reading.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper"), "-0℃", "", "", "", "", "",
                "", 1, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] arr_tmp = new byte[2];

            // Read as a signed 16-bit value, so below-zero temperatures keep their sign. For
            // example, raw -52 is shown as "-5.2℃".
            Int16 DataValue = CalAddress.mGetConverterAddrToInt16(packet, 258);

            item.Value1Current = string.Format("{0:F1}℃", DataValue * 0.1);

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Receiving a packet here is what marks the row as connected. NoReplyForControllerItem
            // handles the opposite case.
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Sets or clears the run bit at address 247, the same address CheckControllerIsRunning
            // reads. The labels "Run" and "Stop" are passed along for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 247, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }

        /// <summary>
        /// Adds up to two records per call. The ES01 temperature record is added only while
        /// connected, and carries the current temperature from recent_data[58] and the set
        /// temperature from recent_data[0], both scaled by 0.1. The EC08 status record is always
        /// added.
        /// </summary>
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            if (controller.IsConnected)
            {
                ICTData data = new ICTData();
                data.EQPCode = ICTData.EQPCODE.ES01;
                data.EQPName = controller.Name;
                data.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                data.Val1 = string.Format("{0:F1}", controller.recent_data[58] * 0.1);      // Current Temper
                data.Val2 = string.Format("{0:F1}", controller.recent_data[0] * 0.1);       // Set Temper
                data.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                if (controller.additional_List.ContainsKey("stall_type"))
                {
                    data.StallTypeCode = (string)controller.additional_List["stall_type"];
                }
                list.Add(data);
            }

            ICTData data2 = new ICTData();
            data2.EQPCode = ICTData.EQPCODE.EC08;
            data2.EQPName = controller.Name;
            data2.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
            // The status is "1" only when the controller is both connected and running. A
            // disconnected controller always reports "0".
            data2.Val1 = (controller.IsConnected && controller.IsRunning) ? "1" : "0";
            data2.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (controller.additional_List.ContainsKey("stall_type"))
            {
                data2.StallTypeCode = (string)controller.additional_List["stall_type"];
            }
            list.Add(data2);
        }

        public override void InitAdditionalData(Controller controller)
        {
            // Seeding an empty stall_type lets the ContainsKey checks in ExportICTData find the
            // key from the start.
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        /// <summary>
        /// Only the stall_type key keeps the data passed in. Any other key is still added or
        /// overwritten, but with null as its value.
        /// </summary>
        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            object objVal = null;
            switch (key)
            {
                case "stall_type":
                    objVal = data;
                    break;
                default:
                    break;
            }
            if (controller.additional_List.ContainsKey(key))
            {
                controller.additional_List[key] = objVal;
            }
            else
            {
                controller.additional_List.Add(key, objVal);
            }
        }

        /// <summary>
        /// Returns the stored string for stall_type. It returns string.Empty when the key is absent
        /// or is any other key.
        /// </summary>
        public override string GetAdditionalData(Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                object objVal = controller.additional_List[key];
                switch (key)
                {
                    case "stall_type":
                        return (string)objVal;
                    default:
                        break;
                }
            }
            return string.Empty;
        }
    }
}
