/*
 * Handles one controller type by turning its register words (addresses 200 to 232) into change-log
 * text, warning lists, run and defrost flags, dashboard tile strings and exported records. Most
 * values are raw signed words scaled by 0.1, and -451 marks a limit as unused. State is shared
 * through the Controller: recent_data feeds the trend and export code, loggingDataForStatus[0]
 * holds the running statistics, and additional_List carries the stall_type setting. Trend
 * statistics build up over repeated TrendDataLogging calls until SummaryTrendData emits and clears
 * them. Excel output writes a layout and then the data into two columns starting at datum, and the
 * caller's datum moves on by two per controller.
 */
#region USING

using System;
using System.Collections.Generic;
using System.Linq;

using System.Drawing;

using Common;
using Common.ExcelDraw;

using OfficeOpenXml.Style;
using OfficeOpenXml;

using XControls;
using XProtocol.FPContainer;
using XProtocol.DetailView;
using System.Windows.Controls;


#endregion


namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Stateless handler shared by every controller of this type, reached through Instance(); all
    /// per-controller data is passed in as a Controller argument.
    /// </summary>
    public class PT_UC2CycleSepV30Final : BaseProcessProtocolData, IProcessProtocolData
    {
        #region SINGLETON

        /// <summary>
        /// volatile keeps a thread that skips the lock from seeing a reference to a half-built
        /// instance.
        /// </summary>
        private static volatile PT_UC2CycleSepV30Final _instance = null;
        private static object syncRoot = new object();
        public static PT_UC2CycleSepV30Final Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Second check inside the lock stops two threads that both passed the first
                    // check from each creating an instance.
                    if (_instance == null)
                        _instance = new PT_UC2CycleSepV30Final();
                }
            }

            return _instance;
        }
    
        #endregion

        // UC2 Cycle Sep V3.0 Final
        // db 내에 저장된 값 중, 특정 address에 대한 로그를 어떻게 찍을 것인가를 결정하는 부분
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string log = string.Empty;

            // Addresses not listed below fall through with no case and return the empty string, so
            // only these settings produce a change-log line.
            switch (address)
            {
                // Plain numeric settings: the line is the item name, the localized 'changed' text,
                // then the value with its unit appended, e.g. value 25 with unit ℃ gives "...:
                // 25℃".
                case 200:
                case 201:
                case 204:
                case 212:
                case 217:
                case 218:
                case 221:
                case 222:
                case 232:
                    log = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these settings a value of exactly 0 is shown as the localized 'unused' text
                // instead of a number.
                case 202:
                case 203:
                case 205:
                case 206:
                case 213:
                case 223:
                    if (value == 0.0)
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        log = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // These two limits use -451 rather than 0 as their 'unused' marker, matching the
                // check in UpdateUIForControllerItem for addresses 207 and 208.
                case 207:
                case 208:
                    if (value == -451)
                        log = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        log = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Only 0 and 1 have labels; any other value is logged as unknown rather than as a
                // number.
                case 209: // FET/BPHE(0: 자연냉매 1: 히터)
                    if (value == 0.0)
                        log = string.Format("{0} 변경 : 자연", itemName);
                    else if (value == 1.0)
                        log = string.Format("{0} 변경 : 히터", itemName);
                    else
                        log = string.Format("{0} 변경 : unknown", itemName);
                    break;
                case 210: // 유온 제어(0: 수동제어 1 : 10초 누적 보정 제어)
                    if (value == 0.0)
                        log = string.Format("{0} 변경 : 수동", itemName);
                    else if (value == 1.0)
                        log = string.Format("{0} 변경 : 자동", itemName);
                    else
                        log = string.Format("{0} 변경 : unknown", itemName);
                    break;
                // Zero is shown as LP; any other value is logged as a number with its unit.
                case 211: // 냉매제어설정
                    if (value == 0.0)
                        log = string.Format("{0} 변경 : LP", itemName);
                    else
                        log = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Any non-zero value counts as run, so both 1 and 2 give the localized 'run' text.
                case 214: // 칠러 펌프 1 단독기동
                case 215: // 칠러 펌프 2 단독기동
                    log = string.Format("{0} 변경 : {1}", itemName, (value == 0.0) ? Res2Str("stop2") : Res2Str("run"));
                    break;
                case 216: // 제상 히터 미사용 설정
                    log = string.Format("{0} 변경 : {1}", itemName, (value == 0.0) ? Res2Str("unused") : Res2Str("used"));
                    break;
            }

            return log;
        }


        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null dictionary returns -1, which callers can tell apart from a count of 0
            // warnings.
            if (items == null)
                return -1;

            // Clearing first lets the same dictionary be reused between calls without Add throwing
            // on duplicate keys.
            items.Clear();

            // 경광등 부분
            int startAddr = Util.CalAddress.mGetConverterAddressPos(220);
            // Both bytes of word 220 are bit flags. The byte at startAddr+1 maps to keys 0-7 and
            // the byte at startAddr maps to keys 8-13. For example, 0x05 in the second byte and
            // 0x00 in the first gives keys 0 and 2 and returns 2.
            if ((data[startAddr + 1] & 0x01) > 0)
                items.Add(0, Res2Str("temp_sensor"));   // 온도센서 이상
            if ((data[startAddr + 1] & 0x02) > 0)
                items.Add(1, Res2Str("fan"));           // BPHE 팬 이상
            if ((data[startAddr + 1] & 0x04) > 0)
                items.Add(2, Res2Str("comp1"));         // 압축기1 이상
            if ((data[startAddr + 1] & 0x08) > 0)
                items.Add(3, Res2Str("comp2"));         // 압축기2 이상
            if ((data[startAddr + 1] & 0x10) > 0)
                items.Add(4, "LP1");                    // LP1 운전
            if ((data[startAddr + 1] & 0x20) > 0)
                items.Add(5, "LP2");                    // LP2 운전
            if ((data[startAddr + 1] & 0x40) > 0)
                items.Add(6, "제상히터");               // 제상 히터 이상
            if ((data[startAddr + 1] & 0x80) > 0)
                items.Add(7, "저온");                   // 저온 운전

            // Only bits 0x01 to 0x20 of this byte are mapped, so bits 0x40 and 0x80 add no entry
            // here, though CheckControllerIsWarning still counts them.
            if ((data[startAddr] & 0x01) > 0)
                items.Add(8, Res2Str("high_temper"));   // 토출 고온 이상
            if ((data[startAddr] & 0x02) > 0)
                items.Add(9, Res2Str("heater"));        // 랏지박스/시즈 히터 이상
            if ((data[startAddr] & 0x04) > 0)
                items.Add(10, Res2Str("rp"));          // 중간 오일탱크 용량 미달
            if ((data[startAddr] & 0x08) > 0)
                items.Add(11, Res2Str("defrost_temperature_sensor"));   // 제상 온도센서 이상
            if ((data[startAddr] & 0x10) > 0)
                items.Add(12, Res2Str("lp1_instability"));              // LP1 불안정
            if ((data[startAddr] & 0x20) > 0)
                items.Add(13, Res2Str("lp2_instability"));              // LP2 불안정 

            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running state is bit 0x01 of the second byte of word 219. The same byte's bit 0x02
            // is read as defrost in UpdateUIForControllerItem.
            int startAddr = Util.CalAddress.mGetConverterAddressPos(219);
            if ((data[startAddr + 1] & 0x01) > 0)
                return true;

            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int startAddr = Util.CalAddress.mGetConverterAddressPos(220);
            // Any set bit in either byte of word 220 counts as a warning, even one that
            // CheckWarningData has no entry for.
            if (data[startAddr] > 0 || data[startAddr + 1] > 0)
                return true;

            return false;
        }


        /// <summary>
        /// Adds one sample to slot 0 of the controller's statistics buffer. It is called repeatedly
        /// between SummaryTrendData calls, which read and then reset this buffer.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Use 221 Address
            double value = controller.recent_data[21] * 0.1;

            // The first sample after a reset seeds max, min and sum, so no earlier value or zero
            // default can skew the min or max.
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
            // The count rises for every sample, including the seeding one; SummaryTrendData
            // divides by it.
            controller.loggingDataForStatus[0].count++;
        }

        /// <summary>
        /// Turns the accumulated samples into one trend entry for address 221 and starts a new
        /// window. For example, samples 25.3, 25.5 and 25.4 give max 25.5, min 25.3 and average
        /// 76.2/3 = 25.4, each rounded to one decimal.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // Logging 주기 = 5Min
            double __max = 0.0;
            double __min = 0.0;
            double __avg = 0.0;
            TrendLogItems logs = new TrendLogItems(controller);

            // With no samples the returned collection has no item, which avoids a division by
            // zero.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                __max = controller.loggingDataForStatus[0].max;
                __max = Math.Round(__max, 1);

                __min = controller.loggingDataForStatus[0].min;
                __min = Math.Round(__min, 1);

                __avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                __avg = Math.Round(__avg, 1);

                // The fifth argument is recent_data[0] scaled by 0.1, taken at summary time rather
                // than accumulated.
                logs.AddTrendItem(221, __max, __avg, __min, controller.recent_data[0] * 0.1, true);
            }
            // The buffer is cleared and the window start time reset even when no item was added,
            // so the next window always starts empty.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return logs;
        }

        #region PRINT

        /// <summary>
        /// Each controller fills two worksheet columns, datum and datum+1.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForUC2CycleSepV30Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUC2CycleSepV30Daily(worksheet, datum, log);

                // datum only moves on after both steps succeed; if either throws, the method
                // returns false and the caller's datum is left unchanged.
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
            // Both trend entries refer to address 221 and differ only in their boolean flag, which
            // picks the setting or the measured series.
            ExcelTrendGroup group = new ExcelTrendGroup(
                controller.Name,
                new ExcelTrenditems[] {
                    new ExcelTrenditems(
                        Res2Str("temper"),
                        new ExcelTrenditem[] {
                            new ExcelTrenditem(Res2Str("setting"), 221, true),
                            new ExcelTrenditem(Res2Str("measure"), 221, false)})
                });

            return group;
        }


        /// <summary>
        /// Draws the fixed header and borders for one controller's block. Row 4 holds the name, row
        /// 5 the heading, row 6 the setting/measure labels, and rows 7 to
        /// 6+DAILY_REPORT_TOTAL_RECORD_COUNT hold the records. Columns are datum and datum+1.
        /// </summary>
        private void ExcelBaseLayoutForUC2CycleSepV30Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int curCnt = 0;
            string addr = string.Empty;

            #region Controller Name 
            curCnt = datum + 1;

            // GetAddress takes row then column here, so this merges row 4 across the two columns
            // of this controller.
            addr = ExcelCellBase.GetAddress(4, datum, 4, curCnt);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);
            #endregion

            #region DATE
            curCnt = datum;
            curCnt++;

            addr = ExcelCellBase.GetAddress(5, datum, 5, curCnt);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("temper"));

            curCnt = datum;
            addr = ExcelCellBase.GetAddress(6, curCnt);
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // Both columns of the block get the same fixed width so the setting and measured
            // values line up.
            ws.Column(curCnt).Width = 6.63;

            addr = ExcelCellBase.GetAddress(6, ++curCnt);
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(curCnt).Width = 6.63;

            #region Border
            curCnt = datum + 1;

            // The thin outer border spans from the name row down to the last record row and across
            // both columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, curCnt)
                , ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, curCnt), ExcelBorderStyle.Thin);

            curCnt = datum + 1;
            addr = ExcelCellBase.GetAddress(5, datum, 5, curCnt);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            curCnt = datum;
            curCnt++;
            addr = ExcelCellBase.GetAddress(6, datum, 6, curCnt);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // A dotted right edge on the first column, from the label row down to the last record,
            // separates setting values from measured values.
            addr = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // A char converts to its numeric code when passed on, so this acts as column datum+1.
            char dateRow = Convert.ToChar(datum + 1);
            // The loop stops one short of the record count because the last record row already has
            // the thin outer bottom border.
            for (int i = 0; i < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                addr = ExcelCellBase.GetAddress(i + 7, datum, i + 7, dateRow);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
            #endregion
            #endregion
        }

        /// <summary>
        /// Writes the per-record values for address 221 (0xDD) into the rows that start at 7. The
        /// guide text goes in column datum and the average in column datum+1.
        /// </summary>
        private void ExcelPrintDataForUC2CycleSepV30Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int curCnt = 0;
            string addr = string.Empty;

            #region DATA 영역
            curCnt = datum;
            curCnt++;

            if (logValues.ContainsKey(0xDD))
            {
                LogValue[] logValue = null;
                if (logValues.TryGetValue(0xDD, out logValue))
                {
                    if (logValue != null)
                    {
                        // The array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries; a
                        // shorter one throws, and ExcelPrintData catches that and returns false.
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            // Records whose bSet is false leave their cells blank but keep their
                            // row, so row j+7 always matches record j.
                            if (logValue[j].bSet)
                            {
                                addr = ExcelCellBase.GetAddress(j + 7, datum);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, logValue[j].guide);

                                addr = ExcelCellBase.GetAddress(j + 7, curCnt);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, logValue[j].avg);
                            }
                        }
                    }
                }
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// One trend item is listed, and its index 0 must stay aligned with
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

        public ushort GetTrendDataItemAddress(int index)
        {
            // Indexes other than 0 return ushort.MaxValue, which is not an address this handler
            // uses.
            ushort addr = ushort.MaxValue;

            if (index == 0)
                addr = 221;

            return addr;
        }

        #region POLLING DATA
        
        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            return false;
        }
        #endregion


        #region PRINT



        public int GetPrintPageWidth()
        {
            return 100;
        }

        /// <summary>
        /// Layout is fixed: the name box takes 30 units from top offset 70, the heading takes 20,
        /// and the setting/measure labels take 20, so the value rows begin at 140. The two 50-wide
        /// label cells together fill the 100 units from GetPrintPageWidth.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int columnWidth = GetPrintPageWidth();

            #region Controller Name
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, columnWidth, 30, mSFAlignmentCenter);
            topOffset += 30;
            #endregion

            #region Items
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;


            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            // 0xDD is address 221, the same series used for the Excel report and the trend.
            PrintLogDataItem(g, 0xDD, logValues, leftOffset, topOffset, true, PageNo);
            #endregion
        }

        #endregion


        #region UI

        public BaseDetailView GetDetailView(Common.Controller controller)
        {
            // The view is initialized here before it is returned, so callers get it ready to show.
            BaseDetailView view = new DV_UC2CycleSepV30Final(controller, controller.Name);
            view.InitializeUI();

            return view;
        }

        public ControllerItem GetControllerItem(Common.Controller controller)
        {
            // The "-0℃" strings are placeholders shown until the first packet arrives, and the
            // last argument gives the count of value slots (four).
            return new ControllerItem(controller.ConverterID, controller.ID,
                controller.Name, Res2Str("temper") + " / " + Res2Str("setting"), "-0℃ / -0℃", // value1
                Res2Str("deviation"), "-0℃", // value2
                Res2Str("high_temper"), "-0℃", // value3
                Res2Str("low_temper"), "-0℃", // value4
                4);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Fills the four tile values from the packet. Raw signed words are scaled by 0.1: for
        /// example, 221 = -185 and 200 = -200 give Value1 "-18.5℃ / -20.0℃" (measured / setting).
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] values = new byte[2];
            Int16 intValue;
            string sValue = string.Empty;

            // Current Temper Value
            intValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 221);
            item.Value1Current = string.Format("{0:F1}℃ / ", intValue * 0.1);


            // Display Value 1
            intValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 200);
            string currentTemper = string.Format("{0:F1}℃", intValue * 0.1);
            item.Value1Current += currentTemper;

            // Display Value 2
            intValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 201);
            sValue = string.Format("{0:F1}℃", intValue * 0.1);
            item.Value2Current = sValue;

            // Display Value 3
            intValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 208);
            // -451 at address 208 marks the high limit as unused; the text becomes the localized
            // 'unused' and the value is hidden.
            if (intValue == -451)
            {
                sValue = Res2Str("unused");
                item.IsShowValue3 = false;
            }
            else
            {
                sValue = string.Format("{0:F1}℃", intValue * 0.1);
                item.IsShowValue3 = true;
            }
            item.Value3Current = sValue;

            // Display Value 4
            intValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 207);
            // Address 207 uses the same -451 marker for the low limit.
            if (intValue == -451)
            {
                sValue = Res2Str("unused");
                item.IsShowValue4 = false;
            }
            else
            {
                sValue = string.Format("{0:F1}℃", intValue * 0.1);
                item.IsShowValue4 = true;
            }
            item.Value4Current = sValue;

            // Display Icon
            int startAddr = Util.CalAddress.mGetConverterAddressPos(219);
            item.IsDefrosting = (packet[startAddr + 1] & 0x02) > 0; // Defrost

            // Run and warning icons come from the controller's stored state, not from this packet;
            // only defrost is read from the packet here.
            item.IsRunning = controller.IsRunning;  // Run Icon

            item.IsWarning = controller.IsWarning;

            item.IsConnected = true;                // Communication
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
        }


        #endregion

        public void RunControl(Common.Controller controller, bool bRun)
        {
            // RUN/STOP Address
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 219, 1, bRun, "Run", "Stop");           
        }

        public void SetClock(Common.Controller controller)
        {
        }

        /// <summary>
        /// Adds up to two records. The ES01 record carries the measured value at address 221 and
        /// recent_data[0], both scaled by 0.1 with one decimal. The EC08 record carries "1" only
        /// when the controller is both connected and running.
        /// </summary>
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            // Export ES01 only if the controller is connected

            if (controller.IsConnected)
            {
                ICTData ict_temp = new ICTData()
                {
                    EQPCode = ICTData.EQPCODE.ES01,
                    EQPName = controller.Name,
                    EQPNo = $"{controller.ConverterID}-{controller.ID}",

                    Val1 = $"{controller.recent_data[21] * 0.1:F1}",
                    Val2 = $"{controller.recent_data[0x00] * 0.1:F1}",
                    Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                };

                // stall_type is copied only when the key exists. A stored null casts to a null
                // string.
                if (controller.additional_List.ContainsKey("stall_type"))
                    ict_temp.StallTypeCode = (string)controller.additional_List["stall_type"];
                list.Add(ict_temp);
            }


            // Always Export EC08
            ICTData ict_ec08 = new ICTData()
            {
                EQPCode = ICTData.EQPCODE.EC08,
                EQPName = controller.Name,
                EQPNo = $"{controller.ConverterID}-{controller.ID}",
                Val1 = controller.IsConnected && controller.IsRunning ? "1" : "0",
                Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
            };
            if (controller.additional_List.ContainsKey("stall_type"))
                ict_ec08.StallTypeCode = (string)controller.additional_List["stall_type"];
            list.Add(ict_ec08);
        }

        public override void InitAdditionalData(Controller controller)
        {
            // Seeds stall_type with an empty string so later reads find the key.
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            // Only stall_type copies the data; any other key is still written to the dictionary,
            // but with null.
            object val = null;
            switch (key)
            {
                case "stall_type":
                    val = data;
                    break;
            }

            // Updates an existing key in place or adds a new one, so repeated calls never throw on
            // a duplicate key.
            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = val;
            else
                controller.additional_List.Add(key, val);
        }

        public override string GetAdditionalData(Controller controller, string key)
        {
            // Only stall_type is returned; a missing key or any other key gives the empty string.
            if (controller.additional_List.ContainsKey(key))
            {
                object val = controller.additional_List[key];
                switch (key)
                {
                    case "stall_type":
                        return (string)val;
                }
            }

            return string.Empty;
        }
    }
}
