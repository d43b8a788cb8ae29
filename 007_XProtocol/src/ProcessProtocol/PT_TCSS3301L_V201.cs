/*
 * Adapts one temperature controller model to the shared protocol interface, turning its raw status
 * bytes into alarm lists, run and warning flags, UI text, trend statistics, Excel and printed
 * reports, and exported ICT records. A single lazily created instance serves every controller, so
 * all per-controller state lives on the Controller passed in, such as recent_data,
 * loggingDataForStatus and additional_List. TrendDataLogging builds a running max, min and sum of
 * the temperature setting, and SummaryTrendData turns it into one trend item at address 232 and
 * then clears it. Both report layouts and the trend list use that same address 232 for setting and
 * measure.
 */
namespace XProtocol.ProcessProtocol
{
    #region USING
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using OfficeOpenXml;
    using OfficeOpenXml.Style;
    using Common;
    using Common.ExcelDraw;
    using XProtocol.DetailView;
    using XProtocol.FPContainer;
    using XProtocol.FPPProcess;
    using XControls;
    #endregion

    public class PT_TCSS3301L_V201 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region SINGLETON
        /// <summary>
        /// Marked volatile so the null check outside the lock in Instance never sees a half-built
        /// object.
        /// </summary>
        private static volatile PT_TCSS3301L_V201 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the second null test inside the lock stops two threads that both
        /// passed the first test from creating two instances.
        /// </summary>
        public static PT_TCSS3301L_V201 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_TCSS3301L_V201();
                }
            }
            return _instance;
        }
        #endregion

        #region OverRideVirtualFunctions 항온항습기에서 필수로 Overrid 해시길 바랍니다.
        /// <summary>
        /// Builds the log text for a write to a setting address; any address not listed here, such
        /// as 203 or 208, gives an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string ControllingString = string.Empty;

            switch (address)
            {
                case 200:
                case 201:
                case 202:
                case 204:
                case 205:
                case 206:
                case 207:
                case 209:
                case 210:
                case 211:
                case 212:
                case 213:
                case 214:
                    // Plain numeric settings show the value followed by its unit, with the value
                    // in default double formatting.
                    ControllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 215:
                    // Address 215 is a two-state setting, where 0 reads as prohibit and any other
                    // value as operation.
                    ControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("prohibit") : Res2Str("operation"));
                    break;
                case 216:
                    // Address 216 is also two-state, where 0 reads as a_cp and any other value as
                    // b_cp.
                    ControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("a_cp") : Res2Str("b_cp"));
                    break;
            }
            return ControllingString;
        }

        /// <summary>
        /// Returns -1 if items is null, otherwise the number of active alarms after refilling
        /// items; data must hold at least 57 bytes.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            items.Clear();

            // Each bit of byte 56 maps to keys 0 to 7 from the low bit up, so 0x05 adds keys 0 and
            // 2.
            ushort addr = 56;
            if ((data[addr] & 0x01) > 0) items.Add(0, Res2Str("comp1_alarm"));
            if ((data[addr] & 0x02) > 0) items.Add(1, Res2Str("comp2_alarm"));
            if ((data[addr] & 0x04) > 0) items.Add(2, Res2Str("heater_overheat"));
            if ((data[addr] & 0x08) > 0) items.Add(3, Res2Str("air_blower_alarm"));
            if ((data[addr] & 0x10) > 0) items.Add(4, Res2Str("alarm_high_temper"));
            if ((data[addr] & 0x20) > 0) items.Add(5, Res2Str("temper_sensor_alarm"));
            if ((data[addr] & 0x40) > 0) items.Add(6, Res2Str("comp1_gas_alarm"));
            if ((data[addr] & 0x80) > 0) items.Add(7, Res2Str("comp2_gas_alarm"));

            addr = 55;
            // Only bit 0 of byte 55 is listed, as key 8.
            if ((data[addr] & 0x01) > 0) items.Add(8, Res2Str("wl"));

            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Bit 0 of byte 54 is the run flag, so 0x03 counts as running and 0x02 does not.
            if ((data[54] & 0x01) > 0)
                return true;
            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any nonzero bit in byte 55 or 56 raises the warning, so this can be true while
            // CheckWarningData lists no alarm for a byte 55 bit other than bit 0.
            if (data[55] > 0 || data[56] > 0) return true;
            return false;
        }

        /// <summary>
        /// Call once per sample; SummaryTrendData later reads these totals and resets them.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            //온도설정 Data,  0.1도씩 증가 하기 때문에 0.1을 곱해준다.
            double tempSet = controller.recent_data[32] * 0.1;

            //Handling Trend
            if (controller.loggingDataForStatus[0].count == 0)
            {
                // The first sample after a reset seeds max, min and sum, so the 0 left by the
                // reset never wins a comparison.
                controller.loggingDataForStatus[0].max = tempSet;
                controller.loggingDataForStatus[0].min = tempSet;
                controller.loggingDataForStatus[0].sum = tempSet;
            }
            else
            {
                if (tempSet > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = tempSet;

                if (tempSet < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = tempSet;

                controller.loggingDataForStatus[0].sum += tempSet;
            }
            // Counted on every call, giving the divisor for the average, e.g. samples 25.0 and
            // 26.0 leave sum 51.0 and count 2.
            controller.loggingDataForStatus[0].count++;
        }

        /// <summary>
        /// Closes one logging period, returning an empty item set when no sample was taken.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0.0;
            double min = 0.0;
            double avg = 0.0;

            TrendLogItems items = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                //====== 데이터 설정 ============
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);

                //최소값
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                //평균값
                avg = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                // The live value recent_data[0] is scaled by 0.1 the same way as the setting.
                items.AddTrendItem((ushort)232, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            // The buffer is cleared and the period start reset even when nothing was added, so the
            // next period starts fresh.
            controller.ClearLoggingBuffer();

            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Under the EPPlus GetAddress(row, column) order, datum is the first of two sheet columns
        /// this controller fills, and it moves on by 2 only when both steps succeed.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForTCUC3301L_201Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForTCUC3301L_201Daily(worksheet, datum, log);
                datum += 2;
            }
            catch
            {
                // On any exception datum is left unchanged and false tells the caller the block
                // failed.
                return false;
            }
            return true;
        }

        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Setting and measure both read address 232, and only the true or false flag on each
            // item tells them apart.
            ExcelTrendGroup trendToPrint = new ExcelTrendGroup(
                controller.Name,
                new ExcelTrenditems[] {
                        new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[]{ new ExcelTrenditem(Res2Str("setting"),  (ushort)232, true), new ExcelTrenditem(Res2Str("measure"),  (ushort)232, false)}),
                    }
             );
            return trendToPrint;
        }

        /// <summary>
        /// Draws the header for one two-column band: row 4 holds the merged controller name, row 5
        /// the merged temperature title, and row 6 the setting and measure headers.
        /// </summary>
        private void ExcelBaseLayoutForTCUC3301L_201Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int row;
            string cell = string.Empty;

            // 제목 : 설비명
            row = datum + 1;
            // Spans row 4 across columns datum and datum+1.
            cell = ExcelRange.GetAddress(4, datum, 4, row);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10.0f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            //Tag
            row = datum;
            row++;
            cell = ExcelRange.GetAddress(5, datum, 5, row);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10.0f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            //Tag
            row = datum;
            cell = ExcelRange.GetAddress(6, row);
            SetExcelText(ws, cell, 9.0f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // row holds a column index at this point, so this sizes column datum and then column
            // datum+1.
            ws.Column(row).Width = 7.63;

            cell = ExcelRange.GetAddress(6, ++row);
            SetExcelText(ws, cell, 9.0f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 7.63;

            row = datum + 1;
            // The four corners run from row 4 down to row 6 plus DAILY_REPORT_TOTAL_RECORD_COUNT
            // over both columns.
            SetBorderAround(ws,
                ExcelRange.GetAddress(4, datum),
                ExcelRange.GetAddress(4, row),
                ExcelRange.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelRange.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                ExcelBorderStyle.Thin);
            row = datum + 1;
            cell = ExcelRange.GetAddress(5, datum, 5, row);
            ws.Cells[cell].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row++;
            cell = ExcelRange.GetAddress(6, datum, 6, row);
            ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            cell = ExcelRange.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Passed to GetAddress, the char widens back to an int, so it names column datum+1.
            char rowNo = Convert.ToChar(datum + 1);
            // Runs one fewer time than the record count, adding dotted lines under record rows 7
            // through 5 plus the count and leaving out the last record row.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cell = ExcelRange.GetAddress(i + 7, datum, i + 7, rowNo);
                ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the record rows under the headers drawn by ExcelBaseLayoutForTCUC3301L_201Daily,
        /// so both must use the same datum.
        /// </summary>
        private void ExcelPrintDataForTCUC3301L_201Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            int row;
            string cell = string.Empty;

            row = datum;
            row++;

            //Trend Data
            if (logValues.ContainsKey((ushort)232))
            {
                LogValue[] SetVals = null;
                if (logValues.TryGetValue((ushort)232, out SetVals))
                {
                    if (SetVals != null)
                    {
                        // Indexes SetVals up to DAILY_REPORT_TOTAL_RECORD_COUNT - 1, so the array
                        // must be at least that long; slots with bSet false leave their cells
                        // empty.
                        for (int m = 0; m < DAILY_REPORT_TOTAL_RECORD_COUNT; m++)
                        {
                            if (SetVals[m].bSet)
                            {
                                // The guide value goes under the setting header in column datum,
                                // and the average goes under the measure header in column datum+1.
                                cell = ExcelRange.GetAddress(m + 7, datum);
                                SetExcelText(ws, cell, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, SetVals[m].guide);
                                cell = ExcelRange.GetAddress(m + 7, row);
                                SetExcelText(ws, cell, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, SetVals[m].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns -1 if items is null, otherwise refills it with the one trend name whose index is
        /// mapped by GetTrendDataItemAddress.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            //온도
            items.Add(Res2Str("temper"));

            return items.Count();
        }

        public UInt16 GetTrendDataItemAddress(int index)
        {
            // 0xffff is the answer for every index except 0.
            UInt16 address = 0xffff;

            //온도
            if (index == 0)
                address = 232;

            return address;
        }

        /// <summary>
        /// With -1 here, and null from GetPollingData, this class supplies no polling packets.
        /// </summary>
        public int GetPollingDataCount()
        {
            //Polling 을 쓸려면 Packet Count 를 이곳에서 return 하면 된다
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            //컨버터에 붙어있는 Controller Number, 0부터 Count 리턴 이 부분에 보낼 Packet 을 만들면 됩니다.
            return null;
        }

        /// <summary>
        /// Always returns false, whatever the packet holds.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        public int GetPrintPageWidth()
        {
            return 100;
        }

        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {

            //온도
            int row = 70;
            // The 100 units are split into two 50-wide columns below, setting on the left and
            // measure on the right.
            int width = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, row, width, 30, mSFAlignmentCenter);

            //Title : 온도
            row += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, row, 100, 20, mSFAlignmentCenter);

            //설정값, 현재 온도
            row += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, row, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, row, 50, 20, mSFAlignmentCenter);

            // Rows step down by 70, 100, 120 and 140, so the log values start under the two column
            // headers.
            row += 20;
            bool isFirst = true;
            PrintLogDataItem(g, (ushort)232, logValues, leftOffset, row, isFirst, PageNo);

        }

        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI runs before the view is returned, so callers get a view that is ready
            // to use.
            DetailView.BaseDetailView detailView = new DetailView.DV_TCSS3301L_V201(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // "-0℃" is the text shown before any reply arrives, and it is replaced by
            // UpdateUIForControllerItem.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                Res2Str("temper"), "-0℃", "", "",
                                "", "", "", "", 1, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // The bytes are swapped before BitConverter runs, so on a little-endian machine
            // packet[67] is the high byte, e.g. 0x01 and 0x02 give 258, shown as 25.8℃.
            short value1Current = BitConverter.ToInt16(new byte[] { packet[68], packet[67] }, 0);
            item.Value1Current = string.Format("{0:F1}℃", value1Current * 0.1);//현재 온도
            // Copies the flags already stored on the controller and does not decode them again
            // from this packet.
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
            // Sets or clears bit 0x01 at address 225 to start or stop the unit.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)225, 0x01, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }

        /// <summary>
        /// Adds a temperature record only while connected, and always adds the run or stop record,
        /// so each call appends one or two entries.
        /// </summary>
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            ICTData data;
            if (controller.IsConnected == true)
            {
                //온도
                data = new ICTData();
                data.EQPCode = ICTData.EQPCODE.ES01;
                data.EQPName = controller.Name;
                data.EQPNo = String.Format("{0}-{1}", controller.ConverterID, controller.ID);
                // Val1 carries the setting from recent_data[32] and Val2 the live value from
                // recent_data[0], both shown to one decimal.
                data.Val1 = string.Format("{0:F1}", controller.recent_data[32] * 0.1);
                data.Val2 = string.Format("{0:F1}", controller.recent_data[0] * 0.1);
                data.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                if (controller.additional_List.ContainsKey("stall_type"))
                {
                    // The stored object is cast to string, so it must be a string or null.
                    data.StallTypeCode = (string)controller.additional_List["stall_type"];
                }
                list.Add(data);
            }
            
            //설비 Run/Stop
            data = new ICTData();
            data.EQPCode = ICTData.EQPCODE.EC08;
            data.EQPName = controller.Name;
            data.EQPNo = String.Format("{0}-{1}", controller.ConverterID, controller.ID);
            // A disconnected unit reports "0" even if IsRunning was left true.
            data.Val1 = (controller.IsConnected && controller.IsRunning) ? "1" : "0";
            data.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (controller.additional_List.ContainsKey("stall_type"))
            {
                data.StallTypeCode = (string)controller.additional_List["stall_type"];
            }
            list.Add(data);
        }

        public override void InitAdditionalData(Controller controller)
        {
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        /// <summary>
        /// Only stall_type keeps the given data; any other key is still written, but with null as
        /// its value.
        /// </summary>
        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            object value = null;
            switch (key)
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
        /// Keys other than stall_type, and missing keys, give String.Empty; a stored null
        /// stall_type comes back as null.
        /// </summary>
        public override string GetAdditionalData(Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                object data = controller.additional_List[key];
                switch (key)
                {
                    case "stall_type":
                        return (string)data;
                }
            }
            return String.Empty;
        }
        #endregion
    }
}
