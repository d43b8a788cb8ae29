/*
 * Supplies the behaviour for one chiller controller type. It reads running and warning bits from
 * the controller's raw data block, decodes the displayed temperature, and collects one temperature
 * trend channel. It shows that channel as setting/measure columns in daily Excel sheets and on
 * printed pages. One shared instance is handed out through Instance(), and all per-controller
 * state lives on the Controller passed in: the running statistics, recent data and the
 * additional-data dictionary. TrendDataLogging folds samples into loggingDataForStatus[0].
 * SummaryTrendData turns them into one trend item keyed 209 (0xD1) and clears the buffer. The
 * Excel and print paths read logged values under that same 0xD1 key.
 */
using Common;
using Common.ExcelDraw;

using System;
using System.Collections.Generic;
using System.Linq;

using System.Drawing;
using System.Drawing.Printing;

using OfficeOpenXml;
using Style = OfficeOpenXml.Style;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XControls;

namespace XProtocol.ProcessProtocol
{
    public class PT_ChillerSS3301V18 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a thread seeing a non-null reference in the unlocked first check
        /// also sees a fully constructed object.
        /// </summary>
        static volatile PT_ChillerSS3301V18 _instance = null;
        static object syncRoot = new object();

        public static PT_ChillerSS3301V18 Instance()
        {
            if (_instance == null)
            {
                // Double-checked locking: the second null test inside the lock stops two threads
                // that both passed the first test from each creating an instance.
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_ChillerSS3301V18();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the log text for a write to a setting address. Addresses 200 to 202 always report
        /// the new value. Addresses 203, 205 and 206 treat 0 as the unused text, and 204 treats -30
        /// as the unused text. Any other address returns an empty string. Example: address 204 with
        /// value 5 and unit "℃" gives the item name, the translated "changed" word, then " : 5℃".
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strRet = string.Empty;

            switch (address)
            {
                case 200:
                case 201:
                case 202:
                strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 203:
                case 205:
                case 206:
                if (value == 0)
                    strRet = Res2Str("unused");
                else
                    strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 204:
                if(value == -30)
                    strRet = Res2Str("unused");
                else
                    strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }
            return strRet;
        }

        #region Common Commands
        #region Database
        /// <summary>
        /// Returns -1 for a null list. Otherwise it refills the list with one entry per set bit
        /// among the low six bits of byte 20, keyed 0 to 5, and returns the count. Example:
        /// data[20] = 0x05 sets bits 0 and 2, giving keys 0 and 2 and a return of 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            ushort warningStartAddress = 20;
            if ((data[warningStartAddress] & 1) > 0)
                items.Add(0, Res2Str("pump"));
            if ((data[warningStartAddress] & 2) > 0)
                items.Add(1, Res2Str("comp"));
            if ((data[warningStartAddress] & 4) > 0)
                items.Add(2, Res2Str("water_flow"));
            if ((data[warningStartAddress] & 8) > 0)
                items.Add(3, Res2Str("temper_sensor_open"));
            if ((data[warningStartAddress] & 16) > 0)
                items.Add(4, Res2Str("temper_sensor_short"));
            if ((data[warningStartAddress] & 32) > 0)
                items.Add(5, Res2Str("high_temper"));

            return items.Count();
        }
        /// <summary>
        /// The controller counts as running when bit 0 of byte 18 is set; the other bits of that
        /// byte are ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {

            if ((data[18] & 1) > 0)
                return true;

            return false;
        }
        /// <summary>
        /// Tests the whole warning byte, so a value with only bit 6 or 7 set counts as a warning
        /// here while CheckWarningData lists no items for it.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[20] > 0)
                return true;

            return false;
        }
        #endregion
        #region Log
        /// <summary>
        /// Folds the current temperature sample into the first status buffer; the raw value is in
        /// tenths, so 235 becomes 23.5.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value;
            value = controller.recent_data[9] * 0.1;
            // The first sample after a clear seeds max, min and sum, so min and max do not compare
            // against stale values from the last window.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = value;
                controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = value;
                if (value < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum += value;
            }
            controller.loggingDataForStatus[0].count++;

        }
        /// <summary>
        /// Turns the buffered samples into one trend item and then starts a new window. When no
        /// samples were buffered, the item is returned with nothing added, yet the buffer and start
        /// time are still reset.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;

            TrendLogItems summaryItem = new TrendLogItems(controller);
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);

                // Average is sum over count rounded to one decimal; for example, samples 23.4,
                // 23.5 and 23.6 give sum 70.5 and average 23.5.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // 209 is the decimal form of 0xD1, the same key used by GetTrendDataItemAddress,
                // the Excel template and the report readers.
                summaryItem.AddTrendItem(209, max, avg, min, controller.recent_data[0] * 0.1, true);
            }
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return summaryItem;
        }

        #endregion
        #region Excel Printing
        /// <summary>
        /// Draws one controller's block into columns datum and datum+1, then moves datum on by two
        /// so the next block starts in the following column pair. Any exception makes it return
        /// false and leaves datum unmoved.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(ws, datum, controller.Name);
                ExcelPrintDataForDaily(ws, datum, log);
                datum = datum + 2;
            }
            catch
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Defines two series on the 0xD1 key, setting and measure, grouped under the temperature
        /// heading; the true/false flag is what tells the two series apart.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrenditem[] rangeItem1 =
            {
                new ExcelTrenditem(Res2Str("setting"), 0x0D1, true),
                new ExcelTrenditem(Res2Str("measure"), 0x0D1, false),
            };

            ExcelTrendGroup lineGroup = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[]
            {
                new ExcelTrenditems(Res2Str("temper"), rangeItem1),
            });
            return lineGroup;
        }
        /// <summary>
        /// GetAddress takes row then column, so rows run down the sheet and datum is a column
        /// index. Row 4 holds the merged controller name, row 5 the merged temperature heading, and
        /// row 6 the setting and measure labels. Data fills rows 7 through 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT. Example: with datum 3, the name is merged across C4:D4.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;
            int tempdatum = 0;
            string address = string.Empty;

            tempdatum = datum + 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, tempdatum);//x,y,x,y
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", true,
                                ref excelFontColor,
                                ref excelCellColor,
                                Style.ExcelHorizontalAlignment.CenterContinuous, Style.ExcelVerticalAlignment.Center, controllerName);


            tempdatum = datum;
            tempdatum++;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, tempdatum);//x,y,x,y
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false,
                                ref excelFontColor,
                                ref excelCellColor3,
                                Style.ExcelHorizontalAlignment.CenterContinuous, Style.ExcelVerticalAlignment.Center, Res2Str("temper"));


            tempdatum = datum;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, tempdatum);

            SetExcelText(ws, address, 10f, "", false,
                                ref excelFontColor,
                                ref excelCellColor5,
                                Style.ExcelHorizontalAlignment.CenterContinuous, Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            // Both columns of the pair get the same fixed width.
            ws.Column(tempdatum).Width = 6.63;

            tempdatum++;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, tempdatum);
            SetExcelText(ws, address, 10f, "", false,
                                ref excelFontColor,
                                ref excelCellColor6,
                                Style.ExcelHorizontalAlignment.CenterContinuous, Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(tempdatum).Width = 6.63;

            tempdatum = datum + 1;
            // A thin outer border runs from row 4 down to the last data row across both columns of
            // the pair.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum),
                                        OfficeOpenXml.ExcelCellBase.GetAddress(4, tempdatum),
                                        OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                                        OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, tempdatum),
                                        Style.ExcelBorderStyle.Thin);

            tempdatum = datum + 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, tempdatum);
            ws.Cells[address].Style.Border.Top.Style = Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = Style.ExcelBorderStyle.Thin;

            tempdatum = datum;
            tempdatum++;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, tempdatum);
            ws.Cells[address].Style.Border.Bottom.Style = Style.ExcelBorderStyle.Thin;

            // A dotted right edge on the setting column, from row 6 to the last data row, divides
            // setting from measure.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[address].Style.Border.Right.Style = Style.ExcelBorderStyle.Dotted;

            // The char converts back to int implicitly, so tempdatum ends up as datum + 1, the
            // measure column.
            tempdatum = Convert.ToChar(datum + 1);
            // Dotted lines go under rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT. The last
            // data row is left out because the thin outer border already closes it.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum, i + 7, tempdatum);
                ws.Cells[address].Style.Border.Bottom.Style = Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes record i to row i + 7: its guide value goes in the setting column and its avg in
        /// the measure column. Records without bSet leave both cells empty. The array is indexed up
        /// to DAILY_REPORT_TOTAL_RECORD_COUNT - 1, so it must hold at least that many entries.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            int tempdatum;
            string address = string.Empty;

            tempdatum = datum;
            tempdatum++;
            if (logValues.ContainsKey(0x0D1))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(0x0D1, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8f, "", false,
                                                    ref excelFontColor,
                                                    ref excelCellColor2,
                                                    Style.ExcelHorizontalAlignment.CenterContinuous, Style.ExcelVerticalAlignment.Center, items[i].guide);

                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, tempdatum);
                                SetExcelText(ws, address, 8f, "", false,
                                                    ref excelFontColor,
                                                    ref excelCellColor2,
                                                    Style.ExcelHorizontalAlignment.CenterContinuous, Style.ExcelVerticalAlignment.Center, items[i].avg);
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Offers a single trend choice, temperature, whose index 0 matches the only case in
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
            // 0xFFFF is returned for any index other than 0.
            UInt16 addr = 0xFFFF;
            switch (index)
            {
                case 0:
                    addr = 0xd1;
                    break;
            }
            return addr;
        }

        #endregion
        #region Polling
        /// <summary>
        /// This type supplies no polling frames: the count is -1, the frame is null, and received
        /// packets are not accepted here.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }
        public byte[] GetPollingData(Byte id, int index)
        {
            return null;
        }
        #endregion
        #region Receiving
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }
        #endregion
        #region Printing
        public int GetPrintPageWidth()
        {
            return 100;
        }
        /// <summary>
        /// Draws one printed page of the daily log as two 50-wide columns under the controller name
        /// and headings. Data rows start at top offset 140, that is 70 + 30 + 20 + 20, and are 20
        /// high each. Records without bSet, or a missing 0xD1 key, still get empty boxes so the
        /// grid keeps the same shape.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int width = GetPrintPageWidth();
            int items = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // The page that equals DAILY_REPORT_PAGE_COUNT uses the final-page row count; this
            // test runs before PageNo is made zero-based.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                items = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Converts the page number to a zero-based block index, with pages 0 and 1 both
            // reading the first block. Page 2, for example, reads from record
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE onward.
            if (PageNo != 0) PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, (leftOffset + 50), topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            if (logValues.ContainsKey(0x0D1))
            {
                LogValue[] guide1Values = null;
                if (logValues.TryGetValue(0x0D1, out guide1Values))
                {
                    if (guide1Values != null)
                    {
                        for (int i = 0; i < items; i++)
                        {
                            if (guide1Values[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(guide1Values[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);//setting
                                DrawTextWithRect(guide1Values[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, (leftOffset + 50), topOffset, 50, 20, mSFAlignmentCenter);//measure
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
                for (int i = 0; i < items; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
        }
        #endregion
        #region Auxiliary Functions
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view;

            // The view is built and its UI initialised before it is returned.
            view = new DV_ChillerSS3301V18(controller, controller.Name);
            view.InitializeUI();
            return view;
        }
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Starts the item with the temperature label and a "-0℃" placeholder value until the
            // first packet updates it.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-0℃", "", "", "", "", "", "", 1, false, false, false);
        }
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // The bytes are swapped so that, on a little-endian host, packet[21] is the high byte
            // of a signed value in tenths. Example: packet[21] = 0xFF and packet[22] = 0x38 give
            // -200, shown as "-20.0℃".
            Int16 temper = BitConverter.ToInt16(new byte[] { packet[22], packet[21] }, 0);
            item.Value1Current = string.Format("{0:F1}℃", temper * 0.1);
            // Running and warning come from flags already stored on the controller, not from this
            // packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        #region FloorPlanPanel
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion
        public void RunControl(Controller controller, bool bRun)
        {
            // The run/stop write is delegated to the shared protocol manager for address 207,
            // passing the translated run-handling text and the "Run"/"Stop" strings.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 207, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
        #endregion
        #endregion

        /// <summary>
        /// Adds one record only for a connected controller. The value uses the same recent_data[9]
        /// tenths scaling as trend logging, and the time is local time in "yyyy-MM-dd HH:mm:ss"
        /// form. The stall type is copied only when the key exists; the cast requires a string or
        /// null.
        /// </summary>
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            if (controller.IsConnected)
            {
                ICTData item = new ICTData();
                item.EQPCode = ICTData.EQPCODE.ES01;
                item.EQPName = controller.Name;
                item.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                item.Val1 = string.Format("{0}", controller.recent_data[9] * 0.1);
                item.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                if (controller.additional_List.ContainsKey("stall_type"))
                    item.StallTypeCode = (string)controller.additional_List["stall_type"];
                list.Add(item);
            }
        }

        public override void InitAdditionalData(Controller controller)
        {
            // Seeds stall_type with an empty string so the key exists before any set or export.
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        /// <summary>
        /// Only "stall_type" passes its data through. Any other key is still added or overwritten,
        /// but with null.
        /// </summary>
        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            Object tempdata = null;
            switch (key)
            {
                case "stall_type":
                    tempdata = data;
                    break;
            }
            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = tempdata;
            else
                controller.additional_List.Add(key, tempdata);
        }

        /// <summary>
        /// Returns string.Empty for a missing or unrecognised key. A stall_type stored as null
        /// comes back as null.
        /// </summary>
        public override string GetAdditionalData(Controller controller, string key)
        {
            string retValue = string.Empty;
            if (controller.additional_List.ContainsKey(key))
            {
                Object tempdata = controller.additional_List[key];
                switch (key)
                {
                    case "stall_type":
                        retValue = (string)tempdata;
                        break;
                }
            }
            return retValue;
        }
    }
}
