/*
 * Adapts one tank controller protocol to the shared process-protocol interface. It reads fixed
 * byte offsets of a received packet to get the running flag, warning flags, alarm list and the two
 * temperatures shown in the UI. One temperature is collected into trend statistics:
 * TrendDataLogging runs once per sample, then SummaryTrendData reads and clears the shared
 * loggingDataForStatus[0] buffer. The daily Excel report gives each controller two columns
 * starting at datum; the layout is drawn before the data, and datum then moves to the next pair.
 * Polling and receive checks return inert values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Common;
using Facilities;

using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XProtocol.DetailView;
using XControls;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace XProtocol.ProcessProtocol
{
    public class PT_UCDWTankControlV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton Logic
        /// <summary>
        /// Lazily created single shared instance; volatile makes a fully built object visible to
        /// threads that skip the lock.
        /// </summary>
        private static volatile PT_UCDWTankControlV100 _instance = null;
        private static object syncRoot = new object();

        public static PT_UCDWTankControlV100 Instance()
        {
            if (_instance == null)
            {
                // Double-checked locking: the second null test inside the lock stops two threads
                // that both passed the outer test from each creating an instance.
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UCDWTankControlV100();
                }
            }

            return _instance;
        }
        #endregion

        /// <summary>
        /// Builds the change-log line for a setting write at the given address. Any address not
        /// matched below, and the listed no-op addresses, return an empty string. Callers can treat
        /// that as nothing to log.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strLog = string.Empty;

            /*******************************************************************
             * 
             * 데이터 로그 방식 통일 2016-05-20
             * 로깅되는 데이터는 콜론 앞에 문구 통일, 반드시 "변경" 입력
             * "{0} 변경 : {1}"
             * 
             ******************************************************************/
            switch (address)
            {
                case 201: //Temper1
                case 202: //Temper2
                case 203: //Temper3
                case 210: //Tank 설정온도
                    // Plain numeric settings log value and unit, e.g. 45 with unit ℃ gives "<name>
                    // <changed> : 45℃".
                    strLog = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 204: //Emergency
                    // A zero value is logged as the unused text, and any other value as the used
                    // text.
                    if (value == 0)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;

                case 216: //Number of Pump
                case 217: //Number of Water Circulating Pump
                case 219: //Pump 보호가동
                case 220: //Pump 보호가동 시간
                case 221: //Pump 보호가동 주기
                case 222: //Pump 보호가동 설정 온도
                case 223: //물순환 보호구동
                case 224: //물순환 보호구동 시간
                case 225: //물순환 보호구동 주기
                case 226: //물순환 보호 구동 설정온도
                case 238: //Temp Difference of Defrost termination
                    // For these settings zero means the feature is off, so the unused text
                    // replaces the number; any nonzero value is logged with its unit.
                    if (value == 0)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strLog = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 228: //Theoretical Warm-up by Tank
                    // Values 0, 1 and 2 select 32, 64 or 128 counts; any other value leaves strLog
                    // empty.
                    if (value == 0)
                        strLog = string.Format("{0} 변경 : 32회", itemName);
                    else if (value == 1)
                        strLog = string.Format("{0} 변경 : 64회", itemName);
                    else if (value == 2)
                        strLog = string.Format("{0} 변경 : 128회", itemName);
                    break;

                case 237: //Initial Start-up of Hot Water
                    // Only 0 and 1 have a label here; other values produce an empty string.
                    if (value == 0)
                        strLog = string.Format("{0} 변경 : 순차", itemName);
                    else if (value == 1)
                        strLog = string.Format("{0} 변경 : 적산", itemName);
                    break;




                case 205:
                    break;
                case 206:
                    break;
                case 207:
                    break;
                case 208:
                    break;
                case 209:
                    break;
                case 211:
                    break;
                case 212:
                    break;
                case 213:
                    break;
                case 214:
                    break;
                case 215:
                    break;
                case 218:
                    break;
                case 227:
                    break;
            }

            return strLog;
        }

        /// <summary>
        /// Fills items with one entry per active alarm bit, keyed 0–5, and returns how many were
        /// added. It returns -1 when items is null. Any protocol key other than the single-pump one
        /// reads the extra pump 2 and circulation 2 bits.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            ushort address;

            if (items == null)
                return -1;

            // Clearing first means earlier calls leave no stale alarms; it also keeps Add from
            // throwing on a repeated key.
            items.Clear();

            if (controller.ProtocolKey == "UC201DEFROSTTANKV100001")
            {
                address = 104;
                // Byte 104 bits 0x10, 0x40 and 0x80 are tested; other bits of this byte are not
                // mapped to an item.
                if ((data[address] & 0x10) > 0) items.Add(0, "온도센서 경보");
                if ((data[address] & 0x40) > 0) items.Add(1, "펌프 경보");
                if ((data[address] & 0x80) > 0) items.Add(2, "물순환 경보");

                address = 103;
                if ((data[address] & 0x01) > 0) items.Add(3, "히터경보");
            }
            else // 펌프 2개
            {
                address = 104;
                if ((data[address] & 0x10) > 0) items.Add(0, "온도센서 경보");
                if ((data[address] & 0x40) > 0) items.Add(1, "펌프1 경보");
                if ((data[address] & 0x80) > 0) items.Add(2, "물순환1 경보");

                address = 103;
                if ((data[address] & 0x01) > 0) items.Add(3, "히터경보");
                if ((data[address] & 0x02) > 0) items.Add(4, "펌프2 경보");
                if ((data[address] & 0x04) > 0) items.Add(5, "물순환2 경보");
            }

            return items.Count();
        }

        /// <summary>
        /// Bit 0 of byte 102 alone decides the running state; all other bits of that byte are
        /// ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[102] & 0x01) > 0)
                return true;

            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any nonzero bit anywhere in bytes 103–106 counts as a warning. This is wider than
            // CheckWarningData, which maps only some bits of 103 and 104, so IsWarning can be true
            // with an empty item list.
            if (data[103] > 0 ||
                data[104] > 0 ||
                data[105] > 0 ||
                data[106] > 0)
                return true;

            return false;
        }

        public void TrendDataLogging(Controller controller)
        {
            // Raw value is in tenths, so a reading of 453 becomes 45.3.
            double value = controller.recent_data[61] * 0.1;

            // The first sample after a clear seeds max, min and sum, so 0 is never compared
            // against as a starting extreme.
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
            // The count is incremented for every sample, including the first; SummaryTrendData
            // divides by it.
            controller.loggingDataForStatus[0].count++;
        }

        /// <summary>
        /// Turns the accumulated samples into one trend item at address 261: max, average and min,
        /// each rounded to one decimal, plus recent_data[1] scaled by 0.1. For example, samples
        /// 40.0, 41.0 and 42.5 give max 42.5, min 40.0 and avg 41.2. With no samples no item is
        /// added. The buffer is cleared and the logging start time reset in either case.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems items;
            double max;
            double min;
            double avg;

            max = 0;
            min = 0;
            avg = 0;
            items = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // The fifth argument is the setting value, taken from a different data index than
                // the measured value.
                items.AddTrendItem(261, max, avg, min, controller.recent_data[1] * 0.1, true);
            }

            /* Clear log */
            controller.ClearLoggingBuffer();
            // Resetting the start time marks the beginning of the next trend interval.
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Writes this controller's block of the daily sheet, starting at column datum. It then
        /// advances datum by two, the width of the block. If anything throws, it returns false and
        /// datum is not advanced.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                this.ExcelBaseLayoutFor201UC_DW_TankControl_V100Daily(worksheet, datum, controller.Name);
                this.ExcelPrintDataFor201UC_DW_TankControl_V100Daily(worksheet, datum, log);
                datum = datum + 2;
            }
            catch
            {
                return false;
            }

            return true;
        }

        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // One temperature group holding a setting item and a measured item, both tied to trend
            // address 261; the bool tells them apart.
            ExcelTrendGroup group = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[]{
                    new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[]{
                        new ExcelTrenditem(Res2Str("setting"), (ushort)261, true),
                        new ExcelTrenditem(Res2Str("measure"), (ushort)261, false) })
                });

            return group;
        }

        #region Excel Data Functions
        /// <summary>
        /// In these EPPlus GetAddress calls the first argument is the row and the second the
        /// column. So datum is a column index, and the variables named rowStart and rowEnd hold
        /// columns. Row 4 holds the controller name and row 5 the temperature heading, each merged
        /// across columns datum and datum+1. Row 6 holds the setting and measured labels, and rows
        /// from 7 onward hold the records.
        /// </summary>
        private void ExcelBaseLayoutFor201UC_DW_TankControl_V100Daily(ExcelWorksheet ws, Int32 datum, String controllerName)
        {
            if (ws == null)
                return;

            //Base Layout, inside - GREEN 1
            int rowStart;
            int rowEnd;
            string strAddress = string.Empty;

            rowStart = datum + 1;
            rowEnd = rowStart + 1;
            strAddress = ExcelCellBase.GetAddress(4, datum, 4, rowStart);
            ws.Cells[strAddress].Merge = true;

            SetExcelText(ws, strAddress, 10f, "", true, ref excelFontColor, ref excelCellColor,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            //Row -2
            rowStart = datum;
            rowStart += 1;
            strAddress = ExcelCellBase.GetAddress(5, datum, 5, rowStart);
            ws.Cells[strAddress].Merge = true;

            SetExcelText(ws, strAddress, 10f, "", false,
                ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                Res2Str("temper"));

            rowStart = datum;
            strAddress = ExcelCellBase.GetAddress(6, rowStart);
            SetExcelText(ws, strAddress, 10f, "", false, ref excelFontColor,
                ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // Here rowStart is the column datum, so this sizes the setting column; the next width
            // call sizes datum+1.
            ws.Column(rowStart).Width = 6.63;

            strAddress = ExcelCellBase.GetAddress(6, ++rowStart);
            SetExcelText(ws, strAddress, 10f, "", false, ref excelFontColor,
                ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(rowStart).Width = 6.63;

            //Border separator line 
            rowStart = datum + 1;
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, rowStart),
                ExcelCellBase.GetAddress(6
                        + DAILY_REPORT_TOTAL_RECORD_COUNT,
                        datum),
                    ExcelCellBase.GetAddress(6
                        + DAILY_REPORT_TOTAL_RECORD_COUNT,
                        rowStart),
                    ExcelBorderStyle.Thin);

            //Row[2]
            rowStart = datum + 1;
            strAddress = ExcelCellBase.GetAddress(5, datum,
                6, rowStart);
            // Thin top and bottom borders are set on rows 5–6 across both columns of the block.
            ws.Cells[strAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //Datum's Column
            rowStart = datum;
            strAddress = ExcelCellBase.GetAddress(5, rowStart,
                6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowStart);
            // A dotted right border on column datum, rows 5 to the last record row, separates the
            // setting and measured columns.
            ws.Cells[strAddress].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Convert.ToChar then the implicit conversion back to int gives datum+1, the block's
            // second column.
            rowEnd = Convert.ToChar(datum + 1);
            // Dotted lines go under every record row except the last; that row's bottom is covered
            // by the border drawn around the block.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                strAddress = ExcelCellBase.GetAddress(i + 7,
                    datum,
                    i + 7,
                    rowEnd);
                ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// For each record index i whose value is set, writes guide into column datum and avg into
        /// column datum+1 on row i+7. The values array must hold at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries; unset records leave their cells blank.
        /// </summary>
        private void ExcelPrintDataFor201UC_DW_TankControl_V100Daily(ExcelWorksheet ws, Int32 datum,
             Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int rowValue;
            string strAddress = string.Empty;
            rowValue = datum;
            rowValue += 1;

            // Only address 261 is printed; the sheet has no other items for this controller.
            if (logValues.ContainsKey(261))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(261, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                strAddress = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, strAddress, 8f, "",
                                    false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center, values[i].guide);

                                strAddress = ExcelCellBase.GetAddress(i + 7,
                                    rowValue);
                                SetExcelText(ws, strAddress, 8f, "",
                                    false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
        }
        #endregion Excel Data Functions

        /// <summary>
        /// A single trend item, the temperature, is offered, which matches GetTrendDataItemAddress
        /// index 0.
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
            // 65535 is returned for every index other than 0.
            ushort rtn = 65535;
            if (index == 0)
                rtn = 261;

            return rtn;
        }

        /// <summary>
        /// Polling is not used by this protocol: no count, no request bytes and no accepted
        /// packets.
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

        #region Data Log(Print)
        public int GetPrintPageWidth()
        {
            return 100;
        }

        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues,
            int leftOffset, int PageNo)
        {
            // The vertical layout is 70 top margin, a 30-high name row, a 20-high heading and
            // 20-high sub-labels, so the log items start at 140. The two 50-wide columns fill the
            // 100 page width.
            int YOffset = 70;
            int width = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, YOffset, width, 30,
                mSFAlignmentCenter);
            YOffset += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, YOffset, 100, 20,
                mSFAlignmentCenter);
            YOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, YOffset, 50, 20,
                mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, YOffset, 50, 20,
                mSFAlignmentCenter);
            YOffset += 20;
            PrintLogDataItem(g, 261, logValues, leftOffset, YOffset, true, PageNo);
        }
        #endregion//Data Log(Print)

        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView retView = null;

            // Each known protocol key gets its own detail view, built and initialized here; any
            // other key returns null.
            if (controller.ProtocolKey == "UC201DEFROSTTANKV100001")
            {
                retView = new DV_UCDWTankControlV100(controller, controller.Name);
                retView.InitializeUI();
            }
            else if (controller.ProtocolKey == "UC201DEFROSTTANKV101001")
            {
                retView = new DV_UCDWTankControlV101(controller, controller.Name);
                retView.InitializeUI();
            }
            else if (controller.ProtocolKey == "UC201DEFROSTTANKV110001")
            {
                retView = new DV_UCDWTankControlV110(controller, controller.Name);
                retView.InitializeUI();
            }

            return retView;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // The placeholder texts stand until the first packet arrives and
            // UpdateUIForControllerItem replaces them.
            ControllerItem item =
                new ControllerItem(controller.ConverterID,
                    controller.ID,
                    controller.Name,
                    Res2Str("temper"),
                    "-0℃",
                    Res2Str("set_temp"),
                    "-0℃",
                    "",
                    "",
                    "",
                    "-",
                    2,
                    false,
                    false,
                    false
                    );

            return item;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(
            ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] t = new byte[2];
            Int16 val;

            // The two bytes are swapped into t because BitConverter reads in machine order,
            // little-endian on common hardware. Packet byte 125 becomes the high byte, so
            // 0xFF,0x9C gives -100, shown as "-10.0℃".
            t[0] = packet[126];
            t[1] = packet[125];
            val = BitConverter.ToInt16(t, 0);
            item.Value1Current = string.Format("{0:F1}℃", val * 0.1);

            // The second value comes from packet bytes 5–6, again high byte first, in tenths of a
            // degree.
            t[0] = packet[6];
            t[1] = packet[5];
            val = BitConverter.ToInt16(t, 0);
            item.Value2Current = string.Format("{0:F1}℃", val * 0.1);

            // Running and warning are copied from the controller instead of read from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, Boolean bRun)
        {
            // Run and stop both go through the manager's ChangeBit with 249 and 1; bRun picks the
            // state, and "Run" or "Stop" labels it.
            XProtocolManager.Instance().ChangeBit(controller,
                Res2Str("run_handling"),
                249, 1,
                bRun,
                "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            try
            {
            }
            catch (Exception)
            {

            }
        }

        public override FloorPlanPanel GetFloorPlanPanel()
        {
            return new DefaultFloorPlanPanel2();
        }
    }
}
