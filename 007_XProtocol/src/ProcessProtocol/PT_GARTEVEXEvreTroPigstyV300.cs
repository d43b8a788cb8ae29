/*
 * Handles one controller type's protocol data and serves it through a shared single instance. It
 * decodes status bits from received packets, formats history text for control writes, and collects
 * temperature samples into min/max/sum totals for trend logs. It also lays out the daily report as
 * Excel cells and as printed pages, fills list items, and exports ICT records. Each call keeps its
 * run-time state on the Controller passed in: TrendDataLogging fills slot 0 of
 * loggingDataForStatus, and SummaryTrendData reads and then resets it. For Excel, the layout is
 * drawn before the data, and datum then moves on by two columns.
 */
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Implements the controller-type interface on top of shared base helpers (Res2Str,
    /// SetExcelText, DrawTextWithRect, fonts and report constants) and keeps no per-controller
    /// fields of its own.
    /// </summary>
    public class PT_GARTEVEXEvreTroPigstyV300 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region "Member variables"
        /// <summary>
        /// The volatile field means a thread that sees it non-null outside the lock also sees a
        /// fully built object.
        /// </summary>
        static volatile PT_GARTEVEXEvreTroPigstyV300 _instance = null;
        static object syncRoot = new object();
        #endregion

        /// <summary>
        /// Double-checked locking: the outer check skips the lock once the instance exists, and the
        /// inner check stops two threads that both saw null from each creating one.
        /// </summary>
        public static PT_GARTEVEXEvreTroPigstyV300 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_GARTEVEXEvreTroPigstyV300();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds history text for a write to a control address. Addresses not listed, and
        /// enumerated values outside the handled cases, return an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, String itemName, String itemUnit, ushort address, double value)
        {
            string result = string.Empty;

            switch (address)
            {
                // Numeric settings print the raw value followed by the unit, so value 25 with unit
                // "℃" ends in ": 25℃".
                case 0x00d3:    //211
                case 0x00d5:    //213
                case 0x00d8:    //216
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Mode selector: 0, 1 and 2 map to cooling, air blow and heating, and the unit is
                // not appended.
                case 0x00d4:    //212
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("air_blow"));
                    else if (value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
                // Both on/off options map 0 to unused and 1 to used.
                case 0x00d6:    //214
                case 0x00d7:    //215
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
            }
            return result;
        }

        /// <summary>
        /// Refills items with one entry per set bit of byte 22, keyed by bit position 0 to 6; bit 7
        /// is not examined. Returns the entry count, or -1 when items is null. data must be at
        /// least 23 bytes long.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first keeps keys from an earlier call from clashing, since Dictionary.Add
            // throws on a duplicate key. For example, byte 0x09 yields keys 0 (heater) and 3
            // (comp) and returns 2.
            items.Clear();
            ushort offset = 22;
            //Warning 1
            if ((data[offset] & 0x01) > 0)
                items.Add(0, Res2Str("heater"));
            if ((data[offset] & 0x02) > 0)
                items.Add(1, Res2Str("sensor_short"));
            if ((data[offset] & 0x04) > 0)
                items.Add(2, Res2Str("sensor_open"));
            if ((data[offset] & 0x08) > 0)
                items.Add(3, Res2Str("comp"));
            if ((data[offset] & 0x10) > 0)
                items.Add(4, "LP, HP");
            if ((data[offset] & 0x20) > 0)
                items.Add(5, Res2Str("high_temper"));
            if ((data[offset] & 0x40) > 0)
                items.Add(6, Res2Str("indoor_fan_running_time"));

            return items.Count();
        }

        /// <summary>
        /// Only bit 0 of byte 20 decides the result; the other bits of that byte are ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running Status
            if ((data[20] & 0x01) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Any set bit in byte 21 or 22 counts as a warning, so this can be true while
        /// CheckWarningData returns 0 if only byte 21 is nonzero.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[22] > 0 || data[21] > 0)
                return true;
            else
                return false;
        }

        #region For Trend 
        /// <summary>
        /// Adds one sample of recent_data[0], scaled by 0.1 (raw 235 gives 23.5), to slot 0 of the
        /// controller's logging buffer.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double tempdata = controller.recent_data[0] * 0.1;
            // The first sample seeds max, min and sum, so the comparisons below never run against
            // values left from an earlier period.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = tempdata;
                controller.loggingDataForStatus[0].min = tempdata;
                controller.loggingDataForStatus[0].sum = tempdata;
            }
            else
            {
                if (tempdata > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = tempdata;
                if (tempdata < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = tempdata;
                controller.loggingDataForStatus[0].sum += tempdata;
            }
            controller.loggingDataForStatus[0].count++;

        }
        /// <summary>
        /// Turns the samples gathered since the last summary into one trend entry at address
        /// 0x00c8, with max, average and min each rounded to one decimal. For example, samples
        /// 23.5, 24.0 and 24.6 give max 24.6, min 23.5, and avg 24.03, which rounds to 24.0. The
        /// fifth argument is recent_data[11] scaled by 0.1.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;
            TrendLogItems logItems = new TrendLogItems(controller);

            // With no samples, nothing is added and the returned list is empty; this also avoids
            // dividing the sum by a zero count.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);

                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                logItems.AddTrendItem((ushort)0x00c8, max, avg, min, controller.recent_data[11] * 0.1, true);
            }

            // The buffer is cleared and the start time restamped whether or not an entry was
            // added, so every call begins a fresh logging period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return logItems;
        }
        #endregion
        #region For Report
        /// <summary>
        /// Draws this controller's two-column block starting at column datum, then moves datum on
        /// by 2 so the caller's next controller lands beside it. An exception in either step
        /// returns false and leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                datum += 2;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the export layout: one temperature group with two items, both on trend address
        /// 0x00c8, where the boolean separates the setting item from the measured item.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelDraw.ExcelTrendGroup trendGroupTemp = new ExcelDraw.ExcelTrendGroup(controller.Name, new ExcelDraw.ExcelTrenditems[]
            {
                new ExcelDraw.ExcelTrenditems(Res2Str("temper"),new ExcelDraw.ExcelTrenditem[]{
                     new ExcelDraw.ExcelTrenditem(Res2Str("setting"),(UInt16)0xc8,true),
                     new ExcelDraw.ExcelTrenditem(Res2Str("measure"),(UInt16)0xc8,false)})
            });

            return trendGroupTemp;
        }


        #region Private Method
        /// <summary>
        /// Lays out the header and borders: row 4 holds the controller name merged across columns
        /// datum and datum+1, row 5 the merged temperature caption, and row 6 the setting and
        /// measure labels; data rows start at row 7.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int x;
            string cell = string.Empty;

            x = datum + 1;
            cell = ExcelCellBase.GetAddress(4, datum, 4, x);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // "온도"        
            x = datum;
            x++;
            cell = ExcelCellBase.GetAddress(5, datum, 5, x);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            //// "설정온도", "측정 온도", "설정온도", ....
            x = datum;
            cell = ExcelCellBase.GetAddress(6, x);
            SetExcelText(ws, cell, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(x + 1).Width = 6.63;
            cell = ExcelCellBase.GetAddress(6, ++x);
            SetExcelText(ws, cell, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(x + 1).Width = 6.63;

            x = datum + 1;
            // The thin outer border spans rows 4 through 6 + DAILY_REPORT_TOTAL_RECORD_COUNT
            // across both columns, matching the rows ExcelPrintDataForDaily fills.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, x),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, x),
                ExcelBorderStyle.Thin);

            x = datum + 1;
            cell = ExcelCellBase.GetAddress(5, datum, 5, x);
            ws.Cells[cell].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            x = datum;
            x++;
            cell = ExcelCellBase.GetAddress(6, datum, 6, x);
            ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // A dotted right edge on the first column separates setting values from measured
            // values down the whole data area.
            cell = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            char chDatum = System.Convert.ToChar(datum + 1);
            // Dotted lines go under rows 7 up to the second-to-last data row; the last row's
            // bottom edge comes from the outer border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cell = ExcelCellBase.GetAddress(i + 7, datum, i + 7, chDatum);
                ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each record's guide into column datum and its avg into column datum+1, from row
        /// 7, for the 0x00c8 series only. Records with bSet false stay blank, and a missing or null
        /// series writes nothing. lvs must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int x;
            string cell = string.Empty;

            x = datum;
            x++;

            if (logValues.ContainsKey((ushort)0x00c8))
            {
                LogValue[] lvs = null;
                if (logValues.TryGetValue((ushort)0x00c8, out lvs)) // 설정온도
                {
                    if (lvs != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (lvs[j].bSet)
                            {
                                cell = ExcelCellBase.GetAddress(j + 7, datum);
                                SetExcelText(ws, cell, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lvs[j].guide);
                                cell = ExcelCellBase.GetAddress(j + 7, x);
                                SetExcelText(ws, cell, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lvs[j].avg);
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Lists the trend items the UI offers. Its single entry, index 0, maps to address 0x00c8
        /// in GetTrendDataItemAddress, so the two methods must stay in step.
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
            // Any index other than 0 returns 0xFFFF.
            ushort address = 0xFFFF;
            if (index == 0)
                address = (ushort)0x00c8;

            return address;
        }

        /// <summary>
        /// These three members report no polling frames and reject every received packet: a count
        /// of -1, a null frame, and false.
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

        /// <summary>
        /// Width of one controller's block on a printed page, made of two 50-wide cells.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 100;
        }

        /// <summary>
        /// Draws the name, the temperature caption and the setting/measure labels. It then draws
        /// one 20-high row per record, with guide and avg in two 50-wide cells, or empty boxes when
        /// the record is unset or the 0x00c8 series is missing. The final page uses the final-page
        /// record count.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int top = 70;
            int paperWidth = GetPrintPageWidth();
            int actualRecodNumber = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                actualRecodNumber = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // PageNo arrives 1-based and becomes 0-based for indexing, and 0 stays 0; with 24
            // records per page, page 2 starts at record 24. lvs must hold at least PageNo times
            // the per-page count plus actualRecodNumber entries.
            if (PageNo != 0)
                PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, paperWidth, 30, mSFAlignmentCenter);
            top += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, top, 100, 20, mSFAlignmentCenter);
            top += 20;

            //set-in lable
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            top += 20;
            if (logValues.ContainsKey((ushort)0x00c8))
            {
                LogValue[] lvs = null;
                if (logValues.TryGetValue((ushort)0x00c8, out lvs)) // 설정온도
                {
                    if (lvs != null)
                    {
                        for (int j = 0; j < actualRecodNumber; j++)
                        {
                            if (lvs[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(lvs[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(lvs[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);

                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, top, 50, 20);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, top, 50, 20);
                            }

                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int j = 0; j < actualRecodNumber; j++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, top, 50, 20);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, top, 50, 20);
                    top += 20;
                }
            }
        }

        /// <summary>
        /// InitializeUI runs on the new detail view before it is returned, so callers get a ready
        /// view.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView info = new DV_ITGUCEVRETROPIGSTYV30(controller, controller.Name);

            info.InitializeUI();

            return info;
        }

        /// <summary>
        /// The new list item shows "-0℃" for temperature and set temperature until the first packet
        /// updates it.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                    Res2Str("temper"), "-0℃", Res2Str("set_temp"), "-0℃", "", "", "", "",
                    2, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, Byte[] packet)
        {
            // Values arrive high byte first. Swapping the two bytes into recvdata lets
            // BitConverter, which reads in machine order, decode them correctly on a little-endian
            // host.
            byte[] recvdata = new byte[2];
            recvdata[0] = packet[4];
            recvdata[1] = packet[3];
            short value = BitConverter.ToInt16(recvdata, 0);
            // Temperature is a signed value in tenths: bytes 0xFF 0x38 at packet[3] and packet[4]
            // give -200, shown as "-20.0℃".
            item.Value1Current = string.Format("{0:F1}℃", value * 0.1);

            // A 1 in packet[28] hides the second value; otherwise packet[25] and packet[26] are
            // decoded the same way and shown.
            if (packet[28] == 1)
            {
                item.IsShowValue2 = false;
            }
            else
            {
                recvdata[0] = packet[26];
                recvdata[1] = packet[25];
                value = BitConverter.ToInt16(recvdata, 0);
                item.Value2Current = string.Format("{0:F1}℃", value * 0.1);
                item.IsShowValue2 = true;
            }

            // Running and warning flags are copied from the controller as they stand now, and a
            // received packet marks the item connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, Byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Sends a run or stop change for address 0xd0 through the shared protocol manager,
            // with "Run" and "Stop" as the labels.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0xd0, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {

        }

        /// <summary>
        /// When connected, adds an ES01 record carrying recent_data[0] and recent_data[11], each
        /// scaled by 0.1. It always adds an EC08 record whose Val1 is "1" only when the controller
        /// is both connected and running. Both records carry stall_type when that key exists.
        /// </summary>
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            ICTData data;

            // 설비관리
            if (controller.IsConnected)
            {
                data = new ICTData();
                data.EQPCode = ICTData.EQPCODE.ES01;
                data.EQPName = controller.Name;
                data.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                data.Val1 = string.Format("{0:F1}", controller.recent_data[0] * 0.1);
                data.Val2 = string.Format("{0:F1}", controller.recent_data[11] * 0.1);
                // The timestamp is local time at export, in 24-hour format.
                data.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                if (controller.additional_List.ContainsKey("stall_type"))
                    data.StallTypeCode = (String)controller.additional_List["stall_type"];
                list.Add(data);
            }

            // 설비제어구분
            data = new ICTData();
            data.EQPCode = ICTData.EQPCODE.EC08;
            data.EQPName = controller.Name;
            data.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
            data.Val1 = (controller.IsConnected && controller.IsRunning) ? "1" : "0";
            data.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (controller.additional_List.ContainsKey("stall_type"))
                data.StallTypeCode = (String)controller.additional_List["stall_type"];
            list.Add(data);
        }

        /// <summary>
        /// Seeds stall_type with an empty value so later lookups find the key.
        /// </summary>
        public override void InitAdditionalData(Controller controller)
        {
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        /// <summary>
        /// Only "stall_type" keeps the passed data; any other key is still stored, but with null.
        /// </summary>
        public override void SetAdditionalData(Controller controller, String key, Object data)
        {
            object obj = null;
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
        /// Unknown keys or a missing entry return String.Empty. The cast throws if a non-string
        /// value was stored under stall_type.
        /// </summary>
        public override String GetAdditionalData(Controller controller, String key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                object obj = controller.additional_List[key];
                switch (key)
                {
                    case "stall_type":
                        return (String)obj;
                }
            }

            return String.Empty;
        }
    }
}
