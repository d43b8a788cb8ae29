/*
 * Acts as the protocol handler for one controller type and turns its raw data into alarm lists,
 * run and warning flags, UI values, trend statistics, and daily Excel or printed reports. Received
 * packets are read at fixed byte offsets: 41 and 42 hold alarm bits, 54 the run bit, 43 to 46 two
 * big-endian temperatures, 40 the defrost bit and 56 the door state. TrendDataLogging accumulates
 * max, min, sum and count in the controller's first logging slot, and SummaryTrendData turns those
 * into one item under address 220 and then clears the buffer. Logging calls must therefore come
 * before a summary. Excel and print output read LogValue arrays keyed by 220, while polling,
 * receive checking and clock setting return fixed values or do nothing.
 */
using Common;
using Common.ExcelDraw;
using MVVMBase;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    public class PT_UCIxnevan1CycleSepV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Instance
        /// <summary>
        /// Lazily created single instance; volatile so a thread that finds it non-null in the
        /// unlocked check also sees a fully constructed object.
        /// </summary>
        private static volatile PT_UCIxnevan1CycleSepV100 _instance = null;
        private static object syncRoot = new Object();
        /// <summary>
        /// Double-checked locking: the outer check skips the lock once the instance exists, and the
        /// inner check stops two threads that both passed the outer check from each creating an
        /// instance.
        /// </summary>
        public static PT_UCIxnevan1CycleSepV100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UCIxnevan1CycleSepV100();
                }
            }
            return _instance;
        }
        #endregion

        /// <summary>
        /// Builds the log text for a changed setting as "name changed : value", choosing the
        /// wording by register address; an address not listed here yields an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string ret = String.Empty;
            string msgOption = string.Empty;
            switch (address)
            {
                // Plain numeric settings print the raw value followed by the unit.
                case 200: case 201: case 202: case 204: case 205: case 206: case 212: case 216: case 217:
                    ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these addresses a value of 0 means the feature is off, so "unused" is shown
                // instead of the number.
                case 203: case 213:
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 207: case 208:
                    // For this protocol key the off marker is 1.9 rather than 0, and it is matched
                    // by exact double equality.
                    if (controller.ProtocolKey == "UCDDC2011SV250001")
                    {
                        if ( value == 1.9 )
                            ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }                    
                    else
                    {
                        if ( value == 0 )
                            ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 209:
                    if (value == 0)
                        msgOption = Res2Str("natural");
                    else if (value == 1)
                        ret = Res2Str("heater");
                    else if (value == 2)
                        ret = Res2Str("comp_run_time");
                    ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 210:
                    // This protocol key has three modes: 0 is manual, 1 is auto and any other
                    // value is mixing; other controllers show any nonzero value as auto.
                    if (controller.ProtocolKey == "UCDDC2011SPTV110001")
                    {
                        if (value == 0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                        else if (value == 1) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                        else ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mixing"));
                    }
                    else ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("manual") : Res2Str("auto"));
                    break;
                case 211:
                    // A value of 0 is shown as the literal text LP instead of a number.
                    if (value == 0)
                        ret = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else
                        ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Example: 0 gives unused; 30 gives 30 followed by the seconds label; 65 gives 65
                // - 59 = 6 followed by the minutes label, so 60 and above count minutes starting
                // at 1.
                case 214:
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value <= 59)
                        ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("sec"));
                    else
                        ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), (value - 59), Res2Str("minute"));
                    break;
                case 215:
                    ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("unused") : Res2Str("used"));
                    break;
                case 234:
                    ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("unused") : Res2Str("used"));
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Fills items with alarm keys and texts from the alarm bit flags and returns the entry
        /// count, or -1 when items is null. Keys 0 to 7 come from byte 42 and keys 8 to 13 from
        /// bits 0 to 5 of byte 41. Example: byte 42 = 0x05 and byte 41 = 0 give keys 0 and 2 plus
        /// one door key, so the method returns 3.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {            
            if (items == null) return -1;

            // Clearing first lets a reused dictionary be filled again without Add throwing on
            // duplicate keys.
            items.Clear();

            ushort addr = 42;
            if ((data[addr] & 0x01) > 0) items.Add(0, Res2Str("indoor_temp_sensor_alarm"));
            if ((data[addr] & 0x02) > 0) items.Add(1, Res2Str("fan_alarm"));
            if ((data[addr] & 0x04) > 0) items.Add(2, Res2Str("alarm_comp"));
            if ((data[addr] & 0x08) > 0) items.Add(3, Res2Str("alarm_rp"));
            if ((data[addr] & 0x10) > 0) items.Add(4, Res2Str("defrost_heater_alarm"));
            if ((data[addr] & 0x20) > 0) items.Add(5, Res2Str("lp_alarm"));
            if ((data[addr] & 0x40) > 0) items.Add(6, Res2Str("alarm_low_temper"));
            if ((data[addr] & 0x80) > 0) items.Add(7, Res2Str("alarm_high_temper"));

            addr = 41;
            if ((data[addr] & 0x01) > 0) items.Add(8, Res2Str("defrost_sensor_alarm"));
            if ((data[addr] & 0x02) > 0) items.Add(9, Res2Str("lp_unstable"));
            if ((data[addr] & 0x04) > 0) items.Add(10, Res2Str("hp_alarm"));
            if ((data[addr] & 0x08) > 0) items.Add(11, Res2Str("op_alarm"));
            if ((data[addr] & 0x10) > 0) items.Add(12, Res2Str("supercooling_alarm"));
            if ((data[addr] & 0x20) > 0) items.Add(13, Res2Str("int_alarm"));

            // Exactly one door entry is added on every call, 103 when byte 56 is nonzero and 104
            // otherwise, so a non-null items always ends with at least one entry.
            if (data[56] > 0) items.Add(103, Res2Str("door_opened_occured2")); else items.Add(104, Res2Str("door_opened_cleared2"));

            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Only bit 0 of byte 54 decides the running state; the other bits of that byte are not
            // read.
            if ((data[54] & 0x01) > 0) return true;
            
            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any set bit in either alarm byte counts as a warning, including bits 6 and 7 of byte
            // 41, which CheckWarningData does not map to a text.
            if (data[41] > 0 || data[42] > 0) return true;

            return false;
        }

        public void TrendDataLogging(Controller controller)
        {
            // The raw reading is scaled by 0.1, so a stored 235 becomes 23.5.
            double tempInOut = controller.recent_data[20] * 0.1;

            // The first sample seeds max, min and sum so that leftover zero values from a cleared
            // buffer cannot become the minimum or maximum.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = tempInOut;
                controller.loggingDataForStatus[0].min = tempInOut;
                controller.loggingDataForStatus[0].sum = tempInOut;
            }
            else
            {
                if (tempInOut > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = tempInOut;
                if (tempInOut < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = tempInOut;
                controller.loggingDataForStatus[0].sum += tempInOut;
            }
            controller.loggingDataForStatus[0].count++;
        }

        /// <summary>
        /// Rounds max, min and the average sum/count to one decimal. Example: samples 23.5, 24.0
        /// and 22.9 give max 24.0, min 22.9 and average 70.4 / 3 = 23.47, rounded to 23.5. With no
        /// samples no item is added, but the buffer is still cleared and the start time reset, so
        /// each call begins a new window.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;
            TrendLogItems items = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[0].sum /controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // Arguments are passed in the order max, avg, min, followed by recent_data[0]
                // scaled by 0.1.
                items.AddTrendItem(220, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Draws the header block and then the values with datum as the first of this controller's
        /// two columns, and moves datum two columns right for the next block. Any exception returns
        /// false and leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForUC1CycleSepV25Daily(worksheet, datum, controller.Name);

                ExcelPrintDataForUC1CycleSepV25Daily(worksheet, datum, log);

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
            ExcelTrendGroup group = new ExcelTrendGroup(
                controller.Name,
                new ExcelTrenditems[]{
                    new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[]{
                        new ExcelTrenditem(Res2Str("setting"),   220, true),
                        new ExcelTrenditem(Res2Str("measure"),   220, false)
                    })
                }
            );
            return group;
        }

        /// <summary>
        /// GetAddress takes row first, so datum is a column here: the controller name fills row 4,
        /// the group label row 5, and the setting and measure labels row 6, each header spanning
        /// columns datum and datum+1.
        /// </summary>
        private void ExcelBaseLayoutForUC1CycleSepV25Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;
            int sheet_row = 0;
            string address = string.Empty;

            // time + interval
            sheet_row = datum + 1;
            address = ExcelCellBase.GetAddress(4, datum, 4, sheet_row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // header 1. groups
            sheet_row = datum;
            sheet_row++;
            address = ExcelCellBase.GetAddress(5, datum, 5, sheet_row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // header 2. items
            sheet_row = datum;	// item
            address = ExcelCellBase.GetAddress(6, sheet_row);
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // The width is set on the two columns of this block, using sheet_row as the column
            // index.
            ws.Column(sheet_row).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++sheet_row);
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(sheet_row).Width = 6.63;

            // border
            sheet_row = datum + 1;
            // Draws a thin outline from row 4 to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across
            // both columns of the block.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, sheet_row), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, sheet_row), ExcelBorderStyle.Thin);

            sheet_row = datum + 1;
            address = ExcelCellBase.GetAddress(5, datum, 5, sheet_row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            sheet_row = datum;
            sheet_row++;
            address = ExcelCellBase.GetAddress(6, datum, 6, sheet_row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            address = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            // A dotted right edge on column datum, from row 6 down to the last record row,
            // separates the setting column from the measure column.
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            sheet_row = Convert.ToChar(datum + 1);
            // Dotted lines go under record rows 7 to DAILY_REPORT_TOTAL_RECORD_COUNT + 5; the last
            // record row is closed by the thin outline instead.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, sheet_row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// For each record of address 220 whose bSet flag is true, writes guide into column datum
        /// and avg into column datum+1 at row i+7; records without the flag leave blank cells. The
        /// array needs at least DAILY_REPORT_TOTAL_RECORD_COUNT entries, otherwise indexing throws
        /// and ExcelPrintData returns false.
        /// </summary>
        private void ExcelPrintDataForUC1CycleSepV25Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int row;
            string address = string.Empty;

            // Despite its name, row is the column that receives the measured values.
            row = datum;
            row++;
            if (logValues.ContainsKey(220))
            {
                LogValue[] value = null;

                if (logValues.TryGetValue(220, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[i].guide);
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Only one trend series, temperature, is offered, so the method returns 1, or -1 when
        /// items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();
            items.Add(Res2Str("temper"));

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // ushort.MaxValue is returned for any index other than 0, which is the only index
            // mapped to address 220.
            ushort addr = 65535;
            if (index == 0) addr = 220;
            return addr;
        }

        /// <summary>
        /// This controller has no polling items, so the count is -1 and the data accessor returns
        /// null.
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
        /// Lays out a column 100 units wide: the name takes 30 units of height, the group label 20,
        /// the two 50-wide sub-headers 20, and the address 220 rows start at topOffset 70 + 30 + 20
        /// + 20 = 140.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int width = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);

            topOffset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);

            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;

            // Temp.
            PrintLogDataItem(g, 220, logValues, leftOffset, topOffset, true, PageNo);
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detail = new DV_UCFentemex1CycleSepV100(controller, controller.Name);
            detail.InitializeUI();
            return detail;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // The "-0℃" values are placeholders shown until UpdateUIForControllerItem receives the
            // first packet.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-0℃", Res2Str("defrost_fin_temp"), "-0℃", "", "", "", "", (int)XControls.CONTROLLERITEM_TYPE.COANDA_PEIS, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Each temperature is a big-endian signed 16-bit value, so the two bytes are swapped
            // into the low-byte-first order BitConverter reads on a little-endian machine.
            // Example: 0xFF at byte 43 and 0x38 at byte 44 give -200, shown as "-20.0℃".
            byte[] get = new byte[2];
            get[0] = packet[44];
            get[1] = packet[43];
            short data = BitConverter.ToInt16(get, 0);
            item.Value1Current = string.Format("{0:F1}℃", data * 0.1);

            get[0] = packet[46];
            get[1] = packet[45];
            data = BitConverter.ToInt16(get, 0);
            data = BitConverter.ToInt16(get, 0);
            item.Value2Current = string.Format("{0:F1}℃", data * 0.1);

            item.ShowDefrosting = true;
            // Defrost state comes from bit 1 of byte 40, and ShowDefrosting makes the item display
            // it.
            item.IsDefrosting = (packet[40] & (1 << 1)) > 0 ? true : false;
            // Running and warning states are copied from the controller instead of being decoded
            // from this packet, so they reflect whatever the controller last stored.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates are handed to the shared process singleton with no decoding in
            // this class.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Delegates the run or stop write for address 218 to the protocol manager, passing Run
            // and Stop as the labels for the two states and the run_handling text as the item
            // name.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 218, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Setting the clock is a no-op for this controller type.
        /// </summary>
        public void SetClock(Controller controller)
        {
        }
    }
}
