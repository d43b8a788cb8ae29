/*
 * Turns raw packet bytes from one controller type into alarm lists, run and defrost flags,
 * dashboard values and a single temperature trend, and turns setting changes into log text. The
 * trend runs in a fixed order: TrendDataLogging adds up readings, SummaryTrendData turns them into
 * one TrendLogItems entry under trend key 220 and clears the buffer, and the Excel and print
 * exports lay out that same key as setting and measure columns. The additional-data methods keep a
 * "stall_type" entry in the controller's additional_List, and ExportICTData reads it when it
 * builds equipment records. One shared instance is handed out through Instance().
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using Common;
using Common.ExcelDraw;

using OfficeOpenXml;
using OfficeOpenXml.Style;

using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XProtocol.DetailView;

namespace XProtocol.ProcessProtocol
{
    public class PT_UC1CycleSep_FAN2_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region ** Singleton **
        /// <summary>
        /// Marked volatile so that a second thread on the unlocked first check sees a fully built
        /// instance, not a half-set reference.
        /// </summary>
        private static volatile PT_UC1CycleSep_FAN2_V100 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test stops two threads that both passed the outer test from each building one.
        /// </summary>
        public static PT_UC1CycleSep_FAN2_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot) { if (_instance == null) { _instance = new PT_UC1CycleSep_FAN2_V100(); } }
            }

            return _instance;
        }
        #endregion

        #region IProcessProtocol Members
        /// <summary>
        /// Builds a one-line change message for a written setting, picked by its register address.
        /// An address not listed here falls through the switch and returns an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string ret_string = string.Empty;

            switch (address)
            {
                case 200:
                case 201:
                case 202:
                case 204:
                case 205:
                case 206:
                case 212:
                case 216:
                case 217:
                    ret_string = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // For these addresses a value of 0 is shown as the "unused" resource text, not as
                // a number with a unit.
                case 203:
                case 213:
                    if (value == 0)
                        ret_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        ret_string = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Which value means "unused" depends on the protocol key: it is 1.9 for that one
                // key and 0 for every other controller.
                case 207:
                case 208:
                    if (controller.ProtocolKey == "UCDDC2011SV250001")
                    {
                        if (value == 1.9)
                            ret_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            ret_string = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    else
                    {
                        if (value == 0)
                            ret_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            ret_string = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;

                // Fixed text for values 0, 1 and 2 only. Any other value leaves the result empty.
                case 209:
                    if (value == 0)
                        ret_string = "제상방식 변경 : 자연";
                    else if (value == 1)
                        ret_string = "제상방식 변경 : 히터";
                    else if (value == 2)
                        ret_string = "제상방식 변경 : 콤프적산";
                    break;

                // The protocol key that matches here gets a three-way choice, with every value
                // above 1 shown as "mixing". Other controllers only tell 0 (manual) from any other
                // value (auto).
                case 210:
                    if (controller.ProtocolKey == "UCDDC2011SPTV110001")
                    {
                        if (value == 0)
                            ret_string = string.Format("{0} 변경 : {1}", itemName, Res2Str("manual"));
                        else if (value == 1)
                            ret_string = string.Format("{0} 변경 : {1}", itemName, Res2Str("auto"));
                        else
                            ret_string = string.Format("{0} 변경 : {1}", itemName, Res2Str("mixing"));
                    }
                    else
                        ret_string = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("manual") : Res2Str("auto"));
                    break;

                // Zero is shown as a fixed "LP" label, not as a number.
                case 211:
                    if (value == 0)
                        ret_string = string.Format("{0} 변경 : LP", itemName);
                    else
                        ret_string = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Values from 1 to 59 are shown as seconds, and larger ones as minutes counted
                // past 59. For example, 30 gives "30초", 60 gives "1분" and 75 gives "16분".
                case 214:
                    if (value == 0)
                        ret_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value <= 59)
                        ret_string = string.Format("{0} 변경 : {1}초", itemName, value);
                    else
                        ret_string = string.Format("{0} 변경 : {1}분", itemName, value - 59);
                    break;

                case 215:
                    ret_string = string.Format("제상마감온도 변경 : {0}", value == 0 ? "사용안함" : Res2Str("used"));
                    break;
            }

            return ret_string;
        }

        /// <summary>
        /// Fills items with one entry for each alarm bit that is set, keyed by a fixed index, and
        /// returns the count. It returns -1 only when items is null. The door entry is always added
        /// as either 103 or 104, so the count is at least 1.
        /// </summary>
        public Int32 CheckWarningData(Controller controller, Byte[] data, Dictionary<Int32, string> items)
        {
            if (items == null) return -1;

            items.Clear();

            // Bits 0 to 7 of byte 42 map to keys 0 to 7. For example, data[42] = 0x05 adds keys 0
            // and 2.
            if ((data[42] & 0x01) > 0) items.Add(0, Res2Str("indoor_temp_sensor_alarm"));
            if ((data[42] & 0x02) > 0) items.Add(1, "팬1 경보");
            if ((data[42] & 0x04) > 0) items.Add(2, Res2Str("alarm_comp"));
            if ((data[42] & 0x08) > 0) items.Add(3, "팬2 경보");
            if ((data[42] & 0x10) > 0) items.Add(4, Res2Str("defrost_heater_alarm"));
            if ((data[42] & 0x20) > 0) items.Add(5, Res2Str("lp_alarm"));
            if ((data[42] & 0x40) > 0) items.Add(6, Res2Str("alarm_low_temper"));
            if ((data[42] & 0x80) > 0) items.Add(7, Res2Str("alarm_high_temper"));
            // From byte 41 only bits 0 to 3 and bit 5 are mapped, to keys 8 to 12. Bit 4 and bits
            // 6 and 7 add no entry.
            if ((data[41] & 0x01) > 0) items.Add(8, Res2Str("defrost_sensor_alarm"));
            if ((data[41] & 0x02) > 0) items.Add(9, Res2Str("lp_unstable"));
            if ((data[41] & 0x04) > 0) items.Add(10, Res2Str("hp_alarm"));
            if ((data[41] & 0x08) > 0) items.Add(11, Res2Str("op_alarm"));
            if ((data[41] & 0x20) > 0) items.Add(12, Res2Str("int_alarm"));
            if (data[56] > 0) items.Add(103, Res2Str("door_opened_occured2")); 
            else items.Add(104, Res2Str("door_opened_cleared2"));
            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Only bit 0 of byte 40 decides the running state. Bit 1 of the same byte is read as
            // the defrost flag in UpdateUIForControllerItem.
            if ((data[40] & 0x01) > 0) return true;
            return false;
        }
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Tests whole bytes, so any set bit counts as a warning, including byte 41 bits that
            // CheckWarningData gives no entry.
            if (data[41] > 0 || data[42] > 0) return true;
            return false;
        }

        /// <summary>
        /// Adds one temperature sample (recent_data[20] scaled by 0.1) to slot 0 of the logging
        /// buffer. The first sample after a clear seeds max, min and sum so that the zeros left by
        /// a cleared buffer never count as readings.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value = controller.recent_data[20] * 0.1;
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

        /// <summary>
        /// Turns the samples gathered since the last call into one trend item under key 220 with
        /// max, average and min rounded to one decimal, plus recent_data[0] scaled by 0.1. For
        /// example, samples 24.0, 25.0 and 26.0 give max 26.0, min 24.0 and avg 25.0. With no
        /// samples, no trend item is added, but the buffer is still reset.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0; double min = 0; double avg = 0;
            TrendLogItems logItem = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count);
                avg = Math.Round(avg, 1);

                //Trend [온도]
                logItem.AddTrendItem(220, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            // The buffer is cleared only after its values have been read, and the logging start
            // time is reset. This starts the next period, whose first sample seeds the values
            // again.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return logItem;
        }

        /// <summary>
        /// Writes this controller's two-column block at column datum. On success it moves datum
        /// past the block for the next controller. If any exception is thrown, it returns false and
        /// leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // BASE 영역
                ExcelBaseLayoutForUC1CycleSepV25Daily(worksheet, datum, controller.Name);

                // DYNAMIC 영역
                ExcelPrintDataForUC1CycleSepV25Daily(worksheet, datum, log);

                // 다음 컨트롤러를 위해 2줄 이동함
                datum += 2;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes one "temper" group with two columns that share trend key 220. The boolean
        /// picks the setting column (true) or the measured one (false).
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup excelTrendGroup = new ExcelTrendGroup(controller.Name,
                new ExcelTrenditems[]
                    {
                        new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[]
                            {
                                new ExcelTrenditem(Res2Str("setting"), 220, true), 
                                new ExcelTrenditem(Res2Str("measure"), 220, false)
                            }
                        )
                    }
                );

            return excelTrendGroup;
        }

        /// <summary>
        /// Draws the fixed frame of the block: the controller name merged over rows 4 and 5, the
        /// "temper" header, then the setting and measure headers in row 6 at columns datum and
        /// datum+1. Data rows then run from 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayoutForUC1CycleSepV25Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int col = 0;
            string address = string.Empty;

            // 컨트롤러 이름
            col = datum + 1;
            address = ExcelCellBase.GetAddress(4, datum, 4, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", true, ref excelFontColor, ref excelCellColor,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // 온도
            col = datum;
            col++;
            address = ExcelCellBase.GetAddress(5, datum, 5, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            col = datum;
            address = ExcelCellBase.GetAddress(6, col);
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor5,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(col).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, ++col);
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor6,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(col).Width = 6.63;

            // 테두리
            col = datum + 1;
            // A thin outer border encloses the whole block, from the name row down to the last
            // data row.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, col),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col),
                ExcelBorderStyle.Thin);

            col = datum + 1;
            address = ExcelCellBase.GetAddress(5, datum, 5, col);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            col = datum;
            col++;
            address = ExcelCellBase.GetAddress(6, datum, 6, col);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // A dotted right edge on the setting column splits it from the measure column along
            // the full height.
            address = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Convert.ToChar gives a char that widens back to the same int, so col is simply
            // datum+1.
            col = Convert.ToChar(datum + 1);
            // Stops one row early so the last data row keeps the thin outer border instead of a
            // dotted bottom edge.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, col);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the data rows for key 220: the guide value goes in the setting column and avg in
        /// the measure column. Rows whose bSet is false stay blank. The loop reads
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries, so the array must be at least that long.
        /// </summary>
        private void ExcelPrintDataForUC1CycleSepV25Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int col;
            string address = string.Empty;

            col = datum;
            col++;

            // 온도
            if (logValues.ContainsKey(220))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(220, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);
                                address = ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lists one trend item. Its index 0 matches the only address that GetTrendDataItemAddress
        /// resolves.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();

            items.Add(Res2Str("temper"));

            return items.Count();
        }
        /// <summary>
        /// Index 0 maps to trend key 220. Any other index returns 0xFFFF, a value that matches no
        /// trend key used here.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            ushort address = 0xFFFF;

            if (index == 0) address = 220;

            return address;
        }

        /// <summary>
        /// Returns fixed values: -1 as the polling count, null as the polling data, and false from
        /// CheckRecvData.
        /// </summary>
        public int GetPollingDataCount() { return -1; }
        public byte[] GetPollingData(byte id, int index) { return null; }

        public bool CheckRecvData(Controller controller, byte[] packet, int length) { return false; }

        public int GetPrintPageWidth() { return 100; }
        /// <summary>
        /// Lays out the printed block from y = 70: a 30-high name row over the full 100 width, a
        /// 20-high "temper" header, then two 50-wide setting and measure headers. The key 220
        /// values start at y = 140 (70 + 30 + 20 + 20).
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, Int32 leftOffset, int PageNo)
        {
            int yOffset = 70;

            // page width
            int totalWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, yOffset, totalWidth, 30, mSFAlignmentCenter);
            yOffset += 30;

            // 온도
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, yOffset, 100, 20, mSFAlignmentCenter);
            yOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, yOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, yOffset, 50, 20, mSFAlignmentCenter);
            yOffset += 20;
            PrintLogDataItem(g, 220, logValues, leftOffset, yOffset, true, PageNo);
        }

        /// <summary>
        /// Builds the detail view and runs InitializeUI before returning it, so callers get a view
        /// that is ready to show.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView baseDetailView = new DV_UC1CycleSep_FAN2_V100(controller, controller.Name);
            baseDetailView.InitializeUI();

            return baseDetailView;
        }

        #region - wpfUI for dash board -
        /// <summary>
        /// Creates the dashboard tile with "-℃" placeholders, which UpdateUIForControllerItem
        /// replaces when the first packet arrives.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            XControls.ControllerItem item = new XControls.ControllerItem(controller.ConverterID, controller.ID,
                controller.Name, Res2Str("temper"), "-℃", Res2Str("setting"), "-℃",
                "", "", "", "", 2, false, false, false, false);

            return item;
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            // The two bytes are swapped before BitConverter so that packet[43] becomes the high
            // byte on a little-endian host, and the result is a signed tenth of a degree. For
            // example, 0x00 0xFA gives 250 → "25.0℃", and 0xFF 0x9C gives -100 → "-10.0℃".
            byte[] temper = new byte[] { packet[44], packet[43] };
            short value1 = BitConverter.ToInt16(temper, 0);
            item.Value1Current = string.Format("{0:F1}℃", value1 * 0.1);

            temper = new byte[] { packet[4], packet[3] };
            value1 = BitConverter.ToInt16(temper, 0);
            item.Value2Current = string.Format("{0:F1}℃", value1 * 0.1);

            // Bit 1 of byte 40 sets the defrost flag. Running and warning come from the
            // controller's own state, not from this packet.
            item.IsDefrosting = (byte)(packet[40] & 0x02) > 0;
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region - wpf UI for detail view -
        /// <summary>
        /// Sends the run or stop request through the protocol manager's ChangeBit at address 218.
        /// The "Run" and "Stop" strings are passed in for the true and false states.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 218, 1,
                bRun, "Run", "Stop");
        }
        #endregion
        public void SetClock(Controller controller) { }
        #endregion


        #region 기기연동 관련
        /// <summary>
        /// Adds up to two records. An ES01 record carrying both scaled readings is added only while
        /// the controller is connected. An EC08 record is always added, with Val1 set to "1" only
        /// when the controller is both connected and running. A disconnected controller therefore
        /// adds just the EC08 record with "0".
        /// </summary>
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            if (controller.IsConnected)
            {
                ICTData ictData = new ICTData();
                ictData.EQPCode = ICTData.EQPCODE.ES01;
                ictData.EQPName = controller.Name;
                ictData.EQPNo = String.Format("{0}-{1}", controller.ConverterID, controller.ID);
                ictData.Val1 = String.Format("{0:F1}", controller.recent_data[20] * 0.1);
                ictData.Val2 = String.Format("{0:F1}", controller.recent_data[0] * 0.1);
                ictData.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                // The stall type is copied only when the key exists. InitAdditionalData makes sure
                // of that by seeding it.
                if (controller.additional_List.ContainsKey("stall_type"))
                    ictData.StallTypeCode = (String)controller.additional_List["stall_type"];

                list.Add(ictData);
            }

            ICTData ict = new ICTData();
            ict.EQPCode = ICTData.EQPCODE.EC08;
            ict.EQPName = controller.Name;
            ict.EQPNo = String.Format("{0}-{1}", controller.ConverterID, controller.ID);
            ict.Val1 = controller.IsConnected && controller.IsRunning ? "1" : "0";
            ict.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            if (controller.additional_List.ContainsKey("stall_type"))
                ict.StallTypeCode = (String)controller.additional_List["stall_type"];

            list.Add(ict);
        }

        /// <summary>
        /// Seeds "stall_type" with an empty string so that later reads find the key present.
        /// </summary>
        public override void InitAdditionalData(Controller controller)
        {
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        /// <summary>
        /// Stores data only for "stall_type". Any other key is still added or overwritten, but with
        /// a null value.
        /// </summary>
        public override void SetAdditionalData(Controller controller, String key, Object data)
        {
            Object obj = null;

            switch (key)
            {
                case "stall_type":
                    obj = data;
                    break;
            }

            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = obj;
            else
                controller.additional_List.Add(key, obj);
        }

        /// <summary>
        /// Returns the stored string for "stall_type". A missing key or any other key returns
        /// String.Empty.
        /// </summary>
        public override String GetAdditionalData(Controller controller, String key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                Object ret = controller.additional_List[key];
                switch (key)
                {
                    case "stall_type":
                        return (String)ret;
                }
            }
            return String.Empty;
        }
        #endregion
    }
}
