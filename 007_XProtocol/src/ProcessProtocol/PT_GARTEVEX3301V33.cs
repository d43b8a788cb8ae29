/*
 * Singleton protocol handler for one controller model that turns raw register bytes into display
 * strings, alarm lists, running and warning flags, trend summaries, ICT records, and daily Excel
 * or printed reports. Register positions inside a packet come from CalAddress, and most readings
 * are signed tenths scaled by 0.1. TrendDataLogging accumulates max, min, sum and count in
 * controller.loggingDataForStatus[0]. SummaryTrendData turns that buffer into one trend item and
 * then clears it, so logging calls must come before each summary. The "stall_type" value kept in
 * controller.additional_List by the additional-data methods is copied into every exported ICT
 * record.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPPProcess;
using Common;
using XProtocol.FPContainer;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Common.ExcelDraw;
using Util;

namespace XProtocol.ProcessProtocol
{
    public class PT_GARTEVEX3301V33 : BaseProcessProtocolData, IProcessProtocolData
    {
        // Singleton Start
        private static volatile PT_GARTEVEX3301V33 _instance = null;

        private static object syncRoot = new Object();

        /// <summary>
        /// Creates the shared instance lazily. The outer check skips the lock once the instance
        /// exists, and the inner check under the lock stops two racing threads from both
        /// constructing one.
        /// </summary>
        public static PT_GARTEVEX3301V33 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_GARTEVEX3301V33();
                }
            }
            return _instance;
        }

        // Singleton End

        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            // Builds the change-log text for a value written to an address. Any address not listed
            // in the switch leaves the result as an empty string.
            string ret = string.Empty;
            switch (address)
            {
                // For these addresses the value is always printed as-is with its unit.
                case 200:
                case 201:
                case 203:
                case 204:
                    ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // A zero value is shown as "unused" rather than as a number.
                case 202:
                case 210:
                case 213:
                    if (value == 0) //Not Use
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 205:
                case 206:
                case 207:
                    // Only values above 0.4 are printed. For example, 0.5 prints with its unit,
                    // while 0.4 or 0 prints "unused".
                    if (value > 0.4)
                        ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    else
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    break;
                case 208:
                    // Only 0 and 1 are valid here. Any other value returns the bare text
                    // "unknown", without the item name.
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 1)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else
                        ret = "unknown";
                    break;
                case 209:
                    if (value == 0)
                        ret = string.Format("{0} {1} : OFF", itemName, Res2Str("changed"));
                    else if (value == 1)
                        ret = string.Format("{0} {1} : ON", itemName, Res2Str("changed"));
                    else
                        ret = "unknown";
                    break;
                case 211:
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("continued"));
                    else if (value == 1)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("interlock2"));
                    else
                        ret = "unknown";
                    break;
                case 212:
                    // Zero is shown as the literal "LP" instead of a number.
                    if (value == 0)
                        ret = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else
                        ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Decodes alarm bits of register 216 into items keyed 0 to 6 in a fixed order and returns
        /// how many are set. It returns -1 if items is null.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;
            // Clearing first matters because Dictionary.Add throws on a duplicate key when the
            // same dictionary is passed again.
            items.Clear();
            int pos = CalAddress.mGetConverterAddressPos(216);
            // Byte pos+1 carries bits 0 and 4–7, and byte pos carries bits 4 and 5. Other bits are
            // not turned into items.
            if ((data[pos + 1] & 0x01) > 0) items.Add(0, Res2Str("sensor_alarm"));
            if ((data[pos + 1] & (1 << 4)) > 0) items.Add(1, Res2Str("alarm_low_temper"));
            if ((data[pos + 1] & (1 << 5)) > 0) items.Add(2, Res2Str("alarm_high_temper"));
            if ((data[pos + 1] & (1 << 6)) > 0) items.Add(3, Res2Str("alarm_comp"));
            if ((data[pos + 1] & (1 << 7)) > 0) items.Add(4, Res2Str("fan_alarm"));
            if ((data[pos] & (1 << 4)) > 0) items.Add(5, Res2Str("lp_alarm"));
            if ((data[pos] & (1 << 5)) > 0) items.Add(6, Res2Str("be_confined"));
            return items.Count;
        }

        /// <summary>
        /// The running state is bit 0 of the second byte of register 215.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(215);
            return (data[pos + 1] & 0x01) > 0;
        }

        /// <summary>
        /// This is broader than CheckWarningData: any nonzero bit in either byte counts. For
        /// example, data[pos] = 0x01 reports a warning even though CheckWarningData returns 0
        /// items.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(216);
            return (data[pos] > 0 || data[pos + 1] > 0);
        }

        public void TrendDataLogging(Controller controller)
        {
            // Raw tenths are scaled by 0.1, so a raw 235 is logged as 23.5.
            double val = controller.recent_data[17] * 0.1;
            // The first sample after a clear seeds max, min and sum, so stale values from an
            // earlier interval are never compared.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = val;
                controller.loggingDataForStatus[0].min = val;
                controller.loggingDataForStatus[0].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = val;
                if (val < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = val;
                controller.loggingDataForStatus[0].sum += val;
            }
            // Count grows on every call and is the divisor for the average in SummaryTrendData.
            controller.loggingDataForStatus[0].count += 1;
        }

        /// <summary>
        /// Summarises the samples logged since the last call. With no samples it returns an empty
        /// TrendLogItems and adds no item.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0.0;
            double min = 0.0;
            double avg = 0.0;
            TrendLogItems summaryLogItems = new TrendLogItems(controller);
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // Example: a sum of 70.5 over 3 samples gives an average of 23.5, rounded to one
                // decimal like max and min.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // The trend item is stored under address 217, together with recent_data[0] scaled
                // to tenths.
                summaryLogItems.AddTrendItem(217, max, avg, min, controller.recent_data[0] * 0.1, true);
            }
            // The buffer and start time are reset even when nothing was logged, so each call
            // begins a new interval.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return summaryLogItems;
        }

        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Any exception from the layout or the data fill is reported only as a false return.
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // Each controller takes two columns (setting and measure). datum moves on only
                // when both steps succeed, which places the next controller to the right.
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
            // One group with one trend set. Both entries read address 217 and differ only by the
            // boolean flag, which is true for the setting column.
            ExcelTrendGroup g = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[]
            {
                new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[]
                {
                    new ExcelTrenditem(Res2Str("setting"), 217, true),
                    new ExcelTrenditem(Res2Str("measure"), 217, false)
                })
            });
            return g;
        }

        /// <summary>
        /// Draws the header for columns datum and datum+1: row 4 holds the controller name merged
        /// across both columns, row 5 holds the temperature title, and row 6 holds the setting and
        /// measure labels. Data rows follow from row 7.
        /// </summary>
        void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;
            string address = string.Empty;
            int nextDatum;
            nextDatum = datum + 1;
            // ExcelCellBase.GetAddress takes row then column, so the column here is the datum
            // position.
            address = ExcelCellBase.GetAddress(4, datum, 4, nextDatum);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);
            nextDatum = datum;
            nextDatum++;
            address = ExcelCellBase.GetAddress(5, datum, 5, nextDatum);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("temper"));
            nextDatum = datum;
            address = ExcelCellBase.GetAddress(6, nextDatum);
            SetExcelText(ws, address, 9.0f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(nextDatum + 1).Width = 6.63;
            // nextDatum is advanced inside the call, so the measure label goes in column datum+1.
            address = ExcelCellBase.GetAddress(6, (nextDatum = nextDatum + 1));
            SetExcelText(ws, address, 9.0f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(nextDatum + 1).Width = 6.63;
            nextDatum = datum + 1;
            // A medium frame runs from row 4 to the last data row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across both columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, nextDatum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nextDatum), ExcelBorderStyle.Medium);
            nextDatum = datum + 1;
            address = ExcelCellBase.GetAddress(5, datum, 5, nextDatum);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Medium;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;
            nextDatum = datum;
            nextDatum++;
            address = ExcelCellBase.GetAddress(6, datum, 6, nextDatum);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;
            // A thin right border down the first column separates setting values from measured
            // values.
            address = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            // Convert.ToChar widens back to int here, so nextDatum is simply datum+1.
            nextDatum = Convert.ToChar(datum + 1);
            // Thin lines go under every data row except the last, whose bottom edge comes from the
            // medium frame.
            for (int k = 0; k < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; k++)
            {
                address = ExcelCellBase.GetAddress(k + 7, datum, k + 7, nextDatum);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }
        }

        /// <summary>
        /// Writes the daily records for address 217. Record j goes to row j+7, with guide in column
        /// datum and avg in column datum+1. Unset records leave cells blank.
        /// </summary>
        void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;
            string address = string.Empty;
            int nextDatum;
            nextDatum = datum;
            nextDatum++;
            if (logValues.ContainsKey(217))
            {
                LogValue[] vals = null;
                if (logValues.TryGetValue(217, out vals))
                {
                    if (vals != null)
                    {
                        // The array must have at least DAILY_REPORT_TOTAL_RECORD_COUNT entries, or
                        // indexing throws and ExcelPrintData returns false.
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (vals[j].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(j + 7, datum);
                                SetExcelText(ws, address, 8.0f, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, vals[j].guide);
                                address = ExcelCellBase.GetAddress(j + 7, nextDatum);
                                SetExcelText(ws, address, 8.0f, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, vals[j].avg);
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Exposes a single trend item. Its index 0 matches the address mapping in
        /// GetTrendDataItemAddress.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;
            items.Clear();
            items.Add(Res2Str("temper"));
            return items.Count;
        }

        public UInt16 GetTrendDataItemAddress(int index)
        {
            // UInt16.MaxValue is the result for every index other than 0.
            UInt16 address = UInt16.MaxValue;
            if (index == 0)
                address = 217;
            return address;
        }

        /// <summary>
        /// -1 signals that this protocol provides no polling entries; the next two methods likewise
        /// return null and false.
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
            // 100 matches the two 50-pixel columns that PrintLogData draws.
            return 100;
        }

        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int width = GetPrintPageWidth();
            int CountofDispData = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // The final page shows DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE rows instead of the
            // usual per-page count.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                CountofDispData = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            // Converts a 1-based page number to a 0-based page index, leaving 0 unchanged. Page 2
            // becomes index 1, so its records start at DAILY_REPORT_RECORD_COUNT_PER_PAGE.
            if (PageNo != 0)
                PageNo--;
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);
            topOffset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            // Data rows start 140 pixels down (70 + 30 + 20 + 20), and each row is 20 pixels tall.
            topOffset += 20;
            // If the key is present but its array is null, no rows are drawn. If the key is
            // absent, empty boxes fill the page.
            if (logValues.ContainsKey(217))
            {
                LogValue[] vals = null;
                if (logValues.TryGetValue(217, out vals))
                {
                    if (vals != null)
                    {
                        for (int i = 0; i < CountofDispData; i++)
                        {
                            if (vals[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(vals[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(vals[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }

            }
            else
            {
                for (int i = 0; i < CountofDispData; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            // The view is initialized before it is returned, so callers receive it ready to show.
            BaseDetailView view = new DV_GARTEVEX3301V330(controller);
            view.InitializeUI();
            return view;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // The card has four value slots: temperature with setpoint, deviation, high limit and
            // low limit. UpdateUIForControllerItem fills them in that order.
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                      Res2Str("temper") + " / " + Res2Str("setting"), "℃ / ℃",
                                      Res2Str("deviation"), "℃",
                                      Res2Str("high_temper"), "℃",
                                      Res2Str("low_temper"), "℃", 4, false, false, false, false);
            return item;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Registers 217 and 200 are signed tenths. For example, raw 235 and 240 display as
            // "23.5℃ / 24.0℃".
            item.Value1Current = string.Format("{0:F1}℃ / {1:F1}℃",
                                               CalAddress.mGetConverterAddrToInt16(packet, 217) * 0.1,
                                               CalAddress.mGetConverterAddrToInt16(packet, 200) * 0.1);
            short value = CalAddress.mGetConverterAddrToInt16(packet, 201);
            item.Value2Current = string.Format("{0:F1}℃", value * 0.1);

            value = CalAddress.mGetConverterAddrToInt16(packet, 206);
            string sVal = string.Empty;
            // Register 206 is shown only when its raw value is 10 or more (1.0℃ or above). Smaller
            // values display as "unused".
            if (value > 9)
                sVal = string.Format("{0:F1}℃", value * 0.1);
            else
                sVal = Res2Str("unused");
            item.Value3Current = sVal;

            value = CalAddress.mGetConverterAddrToInt16(packet, 205);
            sVal = string.Empty;
            // Register 205 needs a raw value of at least 20 (2.0℃) before it is shown as a
            // temperature.
            if (value > 19)
                sVal = string.Format("{0:F1}℃", value * 0.1);
            else
                sVal = Res2Str("unused");
            item.Value4Current = sVal;

            int pos = CalAddress.mGetConverterAddressPos(215);
            // Defrosting is bit 1 (0x02) of the same register-215 byte whose bit 0 gives the
            // running state.
            item.IsDefrosting = ((packet[pos + 1] & 0x02) > 0) ? true : false;

            // Running and warning come from the controller's stored flags, not from this packet.
            // Receiving a packet marks the item connected.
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
            // Delegates the write to register 215 to the manager, passing "Run" or "Stop" as
            // labels for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 215, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
        /// <summary>
        /// Adds up to two ICT records. The ES01 record, with measured and set values, is added only
        /// while the controller is connected. The EC08 record is always added.
        /// </summary>
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            if (controller.IsConnected)
            {
                //pv
                ICTData data = new ICTData();
                data.EQPCode = ICTData.EQPCODE.ES01;
                data.EQPName = controller.Name;
                data.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                data.Val1 = string.Format("{0:F1}", controller.recent_data[17] * 0.1);
                data.Val2 = string.Format("{0:F1}", controller.recent_data[0] * 0.1);
                data.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                // stall_type is copied only when the key exists; otherwise StallTypeCode keeps its
                // default.
                if (controller.additional_List.ContainsKey("stall_type"))
                    data.StallTypeCode = (string)controller.additional_List["stall_type"];


                list.Add(data);
            }
            //co
            ICTData coData = new ICTData();
            coData.EQPCode = ICTData.EQPCODE.EC08;
            coData.EQPName = controller.Name;
            coData.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
            // "1" requires the controller to be both connected and running; anything else reports
            // "0".
            coData.Val1 = (controller.IsConnected && controller.IsRunning) ? "1" : "0";
            coData.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            if (controller.additional_List.ContainsKey("stall_type"))
                coData.StallTypeCode = (string)controller.additional_List["stall_type"];

            list.Add(coData);
        }
        public override void InitAdditionalData(Controller controller)
        {
            // Seeds stall_type with an empty string so ExportICTData and GetAdditionalData find
            // the key.
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }
        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            // Only "stall_type" keeps the given data. Any other key is still stored, but with a
            // null value.
            object oData = null;
            switch (key)
            {
                case "stall_type":
                    oData = data;
                    break;
            }

            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = oData;
            else
                controller.additional_List.Add(key, oData);
        }
        /// <summary>
        /// Returns the stored stall_type as a string. Missing or other keys give an empty string.
        /// </summary>
        public override string GetAdditionalData(Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                object oData = controller.additional_List[key];

                switch (key)
                {
                    case "stall_type":
                        return (string)oData;
                }
            }
            return string.Empty;
        }

    }
}
