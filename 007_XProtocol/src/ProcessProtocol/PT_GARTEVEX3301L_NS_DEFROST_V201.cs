/*
 * Translates one controller model's raw status packet into alarm lists, running, warning and
 * defrost flags, and panel display values. It also accumulates a temperature trend that is
 * reported under address 217, and writes that trend to daily Excel sheets and printed pages.
 * Callers reach it through the lazily created singleton from Instance(). TrendDataLogging feeds
 * min, max and sum into slot 0 of the controller's logging buffer, and SummaryTrendData reads that
 * slot and then clears the buffer, so the two must be called in that order. ICT export emits one
 * or two records per call, and the only additional-data key with a meaning is "stall_type".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using System.Windows;
using System.Windows.Controls; 
using System.Windows.Media;
using System.Drawing;
using System.Drawing.Printing; 

using Common;
using Common.ExcelDraw;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess; 
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Many methods take a Controller argument they never read, such as CheckWarningData,
    /// CheckControllerIsRunning and GetControllerItem's caller, so their answers depend only on the
    /// packet or on constants.
    /// </summary>
    public class PT_GARTEVEX3301L_NS_DEFROST_V201 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// One mask per bit of a status byte (BitN_b = 1 &lt;&lt; N), cast to byte where used.
        /// </summary>
        private enum Bit0 { Bit0_b = 0x01 }
        private enum Bit1 { Bit1_b = 0x02 }
        private enum Bit4 { Bit4_b = 0x10 }
        private enum Bit5 { Bit5_b = 0x20 }
        private enum Bit6 { Bit6_b = 0x40 }
        private enum Bit7 { Bit7_b = 0x80 }

        #region << Static(singleton) >>

        /// <summary>
        /// The field is volatile so that a thread passing the unlocked null check in Instance()
        /// sees a fully constructed object rather than a partially published reference.
        /// </summary>
        private static volatile PT_GARTEVEX3301L_NS_DEFROST_V201 _instance = null;
        private static object syncRoot = new Object();

        public static PT_GARTEVEX3301L_NS_DEFROST_V201 Instance()
        {
            // This outer check skips the lock on every call after the first; the inner check under
            // the lock stops two threads that both saw null from creating two instances.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_GARTEVEX3301L_NS_DEFROST_V201();
                }
            }

            return _instance;
        }

        #endregion

        #region << Controlling Log String >>
        /// <summary>
        /// Builds the log line for a write of value to address; any address not listed below
        /// returns an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string s = String.Empty;

            switch (address)
            {
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:

                case 207:
                case 210:
                    s = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 205:
                case 206:
                    // The value is rounded to two decimals before the threshold, so 1.9 logs as
                    // "unused" and 2.0 logs as a change to 2 with the unit. The display side hides
                    // the same setting when the raw register is 19 or less.
                    value = Math.Round(value, 2);
                    if (value > 1.9) s = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    else s = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    break;

                case 208: s = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("natural") : Res2Str("heater")); break;
                case 211: s = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("continued") : Res2Str("interlock2")); break;
                case 212:
                    // A value of 0 is logged as the literal LP instead of a number.
                    if(value == 0) s = string.Format("{0} 변경 : LP", itemName);
                    else s = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 214:
                    // Only an exact 0.1 is logged as unused; any other value, including 0, is
                    // logged as a numeric change.
                    if(value == 0.1) s = string.Format("{0} 변경 : {1}", itemName, Res2Str("unused")); 
                    else s = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Addresses 221 and 222 are two-state settings, so only 0 versus any non-zero
                // value matters: 0 gives manual or LP, and anything else gives auto or defrost.
                case 221: if (value == 0) s = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual")); else s = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto")); break;
                case 222: if (value == 0) s = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "LP"); else s = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost")); break;
            }

            return s;
        }

        /// <summary>
        /// Returns -1 when items is null; otherwise it refills items with alarm texts keyed 0 to 6
        /// and returns how many it added. For example, data[36] = 0x11 and data[35] = 0 give keys 0
        /// and 1 and a count of 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if(items == null) return -1;

            items.Clear();

            // Byte 36 maps bit 0 and bits 4 to 7; bits 1 to 3 add no item.
            ushort cur_Addr = 36;
            if ((data[cur_Addr] & (byte)Bit0.Bit0_b) > 0)
                items.Add(0, Res2Str("sensor_alarm"));
            if ((data[cur_Addr] & (byte)Bit4.Bit4_b) > 0)
                items.Add(1, Res2Str("alarm_low_temper"));
            if ((data[cur_Addr] & (byte)Bit5.Bit5_b) > 0)
                items.Add(2, Res2Str("alarm_high_temper"));
            if ((data[cur_Addr] & (byte)Bit6.Bit6_b) > 0)
                items.Add(3, Res2Str("alarm_comp"));
            if ((data[cur_Addr] & (byte)Bit7.Bit7_b) > 0)
                items.Add(4, Res2Str("fan_alarm"));

            // Byte 35 maps only bit 4 (key 5) and bit 7 (key 6).
            cur_Addr = 35;
            if ((data[cur_Addr] & (byte)Bit4.Bit4_b) > 0)
                items.Add(5, Res2Str("lp_alarm"));

            if ((data[cur_Addr] & (byte)Bit7.Bit7_b) > 0)
                items.Add(6, Res2Str("lp_unstable"));

            return items.Count();
        }
        #endregion

        #region << Operation Check >>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Bit 0 of status byte 34 is the run flag; bit 1 of the same byte is read as the
            // defrost flag in UpdateUIForControllerItem.
            if ((data[34] & (byte)Bit0.Bit0_b) > 0) return true;

            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // This tests whole bytes, so a set bit in byte 35 or 36 that CheckWarningData does not
            // map still reports a warning while the alarm list stays empty.
            if (data[35] > 0 || data[36] > 0) return true;

            return false;
        }
        #endregion

        #region << Logging for Status >>
        public void TrendDataLogging(Controller controller)
        {
            // The current reading is recent_data[17] scaled by 0.1, the same value exported as ICT
            // Val1.
            double cur_value = controller.recent_data[17] * 0.1;

            // The first sample after a clear seeds max, min and sum, so earlier buffer contents
            // cannot leak in. Samples 25.3 then 24.1 leave max 25.3, min 24.1, sum 49.4 and count
            // 2.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = cur_value;
                controller.loggingDataForStatus[0].min = cur_value;
                controller.loggingDataForStatus[0].sum = cur_value;
            }
            else
            {
                if (cur_value > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = cur_value;
                if (cur_value < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = cur_value;
                controller.loggingDataForStatus[0].sum += cur_value;
            }

            controller.loggingDataForStatus[0].count++;
        }

        /// <summary>
        /// Reduces the samples gathered by TrendDataLogging into a single trend item for address
        /// 217.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;

            TrendLogItems items = new TrendLogItems(controller);

            // With no samples the returned object holds no trend item, but the buffer is still
            // cleared and the start time is reset below.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);

                // The average is sum divided by count, rounded to one decimal: sum 49.4 over count
                // 2 gives 24.7.
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                // The arguments are max, avg, min and the set point, which is recent_data[0]
                // scaled by 0.1.
                items.AddTrendItem(217, max, avg, min, (controller.recent_data[0] * 0.1), true);
            }

            // Clearing the buffer here starts the next period, so the next TrendDataLogging call
            // seeds fresh values.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }
        #endregion

        #region << Excel Processing >>
        /// <summary>
        /// datum is a column index: each controller uses two columns, and datum advances by 2 only
        /// when layout and data both succeed. Any exception returns false and leaves datum
        /// unchanged.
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

        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Both entries point at address 217; the boolean tells the exporter whether to take
            // the set-point or the measured value of that trend.
            ExcelTrendGroup group = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[]
            {
                new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[]
                    {
                        new ExcelTrenditem(Res2Str("setting"), 217, true),
                        new ExcelTrenditem(Res2Str("measure"), 217, false),
                    })
            });

            return group;
        }

        /// <summary>
        /// EPPlus GetAddress takes the row first, so this block is laid out down the rows. Row 4
        /// holds the name, row 5 the "temper" header, row 6 the setting and measure headers, and
        /// records start at row 7, in columns datum and datum + 1.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int y1 = datum;
            string s = String.Empty;

            // The name cell is merged across both of this controller's columns on row 4.
            y1 = datum + 1;
            s = ExcelCellBase.GetAddress(4, datum, 4, y1);
            ws.Cells[s].Merge = true;
            SetExcelText(ws, s, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            y1 = datum;
            y1++;
            s = ExcelCellBase.GetAddress(5, datum, 5, y1);
            ws.Cells[s].Merge = true;
            SetExcelText(ws, s, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            y1 = datum;
            // Column datum holds set-point values and column datum + 1 holds measured values,
            // matching the writes in ExcelPrintDataForDaily.
            s = ExcelCellBase.GetAddress(6, y1);
            SetExcelText(ws, s, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(y1 + 1).Width = 6.63;

            s = ExcelCellBase.GetAddress(6, y1 += 1);
            SetExcelText(ws, s, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(y1 + 1).Width = 6.63;

            y1 = datum + 1;
            SetBorderAround(ws, 
                ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, y1),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y1),
                ExcelBorderStyle.Thin);

            y1 = datum + 1;
            s = ExcelCellBase.GetAddress(5, datum, 5, y1);
            ws.Cells[s].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[s].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            y1 = datum;
            y1++;
            s = ExcelCellBase.GetAddress(6, datum, 6, y1);
            ws.Cells[s].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            // The dotted right border runs down column datum from row 6 to the last record row,
            // separating setting from measure.
            s = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[s].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            y1 = Convert.ToChar(datum + 1);
            // This draws dotted lines under rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT.
            // The last record row is skipped because the outer border already closes it.
            for (int i = 0; i < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                s = ExcelCellBase.GetAddress(i + 7, datum, i + 7, y1);
                ws.Cells[s].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills record rows 7 onward from the trend logged under address 217. For record i, the
        /// guide (set point) goes in column datum and the average in column datum + 1.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int y1 = datum;
            string s = String.Empty;

            y1 = datum;
            y1 += 1;

            if (logValues.ContainsKey(217))
            {
                LogValue[] logData = null;

                if (logValues.TryGetValue(217, out logData))
                {
                    if (logData != null)
                    {
                        // The loop indexes logData up to DAILY_REPORT_TOTAL_RECORD_COUNT - 1, so
                        // the array must hold at least that many entries. Records whose bSet is
                        // false are left blank.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logData[i].bSet)
                            {
                                s = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, s, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logData[i].guide);
                                s = ExcelCellBase.GetAddress(i + 7, y1);
                                SetExcelText(ws, s, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logData[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lists one trend name; its index 0 maps to address 217 through GetTrendDataItemAddress,
        /// which returns 65535 for every other index.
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
            ushort address = 65535;

            if (index == 0) address = 217;

            return address;
        }
        #endregion

        #region << Polling >>
        /// <summary>
        /// No polling frames are produced: the count is -1, GetPollingData returns null, and
        /// CheckRecvData accepts no packet.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(byte id, int index) { return null; }

        public bool CheckRecvData(Controller controller, byte[] packet, int length) { return false; }
        #endregion

        #region << Log Printing >>
        public int GetPrintPageWidth() { return 100; }
        /// <summary>
        /// Draws one 100-wide page column: a 30-high name box, a 20-high header, setting and
        /// measure labels, then one 20-high row per record.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int y = 70;

            int textWidth = GetPrintPageWidth();
            int recordCountPerPage = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            // The last page uses its own record count, so this test must run before PageNo is made
            // zero-based below.
            if (PageNo == DAILY_REPORT_PAGE_COUNT) recordCountPerPage = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            // PageNo becomes zero-based, and 0 stays 0. Page 2 then reads records from
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE onward, because the offset uses the normal
            // per-page count even on the final page.
            if (PageNo != 0) PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, y, textWidth, 30, mSFAlignmentCenter);

            y += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, y, 100, 20, mSFAlignmentCenter);

            y += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);

            y += 20;

            if (logValues.ContainsKey(217))
            {
                LogValue[] logData = null;

                if (logValues.TryGetValue(217, out logData))
                {
                    if (logData != null)
                    {
                        for (int i = 0; i < recordCountPerPage; i++)
                        {
                            if (logData[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(logData[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, y, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(logData[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Unset records still draw empty boxes so that the grid keeps the
                                // same height.
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, y, 50, 20);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, y, 50, 20);
                            }
                            y += 20;
                        }
                    }
                }
            }
            else
            {
                // With no 217 trend at all, the page shows a full column of empty boxes.
                for(int i = 0;i< recordCountPerPage;i++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, y, 50, 20);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, y, 50, 20);
                    y += 20;
                }
            }

        }
        #endregion

        #region << View >>

        public BaseDetailView GetDetailView(Controller controller)
        {
            // The detail view's UI is initialized here, before it is returned to the caller.
            BaseDetailView detailView = new DV_GARTEVEX3301L_NS_DEFROST_V201(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(
                controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper"), "℃", Res2Str("setting"), "℃",
                Res2Str("high_temper"), "℃", Res2Str("low_temper"), "℃",
                4, false, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Two-byte fields arrive high byte first. The bytes are swapped into tmp so that
            // BitConverter reads them as a signed value on a little-endian host. For example, 0x00
            // 0xFD gives 253, shown as 25.3℃, and 0xFF 0x9C gives -100, shown as -10.0℃.
            byte[] tmp = new byte[2];
            Int16 val;
            string s = string.Empty;

            tmp[0] = packet[38];
            tmp[1] = packet[37];
            val = BitConverter.ToInt16(tmp, 0);
            item.Value1Current = string.Format("{0:F1}℃", val * 0.1);

            // Bytes 3 and 4 hold the set point, decoded the same way and shown in the Value2 slot.
            tmp[0] = packet[4];
            tmp[1] = packet[3];
            val = BitConverter.ToInt16(tmp, 0);
            item.Value2Current = string.Format("{0:F1}℃", val * 0.1);

            // Value3 comes from address 206 and Value4 from address 205. A raw value of 19 or less
            // means the limit is unused: the slot shows the unused text and is hidden. For
            // example, 250 shows 25.0℃.
            val = CalAddress.mGetConverterAddrToInt16(packet, 206);
            if (val > 19) s = string.Format("{0:F1}℃", val * 0.1);
            else s = Res2Str("unused");
            if (s == Res2Str("unused")) item.IsShowValue3 = false;
            else item.IsShowValue3 = true;
            item.Value3Current = s;

            val = CalAddress.mGetConverterAddrToInt16(packet, 205);
            if (val > 19) s = string.Format("{0:F1}℃", val * 0.1);
            else s = Res2Str("unused");
            if (s == Res2Str("unused")) item.IsShowValue4 = false;
            else item.IsShowValue4 = true;
            item.Value4Current = s;

            item.IsDefrosting = (packet[34] & (byte)Bit1.Bit1_b) > 0;
            // Running and warning come from the controller's stored flags, not from this packet;
            // defrost is read directly from bit 1 of byte 34.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region << Controlling >>
        public void RunControl(Controller controller, bool bRun)
        {
            // Passes address 215 and 1 to ChangeBit, with bRun choosing between the Run and Stop
            // labels.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 215, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller) { }
        #endregion

        #region << ICT >>

        /// <summary>
        /// Appends up to two records. The ES01 temperature record is added only while connected,
        /// with the measured value and set point each scaled by 0.1. The EC08 run record is always
        /// added, with Val1 set to "1" only when the controller is both connected and running.
        /// </summary>
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            if (controller.IsConnected)
            {
                ICTData data = new ICTData();

                data.EQPCode = ICTData.EQPCODE.ES01;
                data.EQPName = controller.Name;
                data.EQPNo = String.Format("{0}-{1}", controller.ConverterID, controller.ID);
                data.Val1 = String.Format("{0:F1}", controller.recent_data[17] * 0.1);        // 고내
                data.Val2 = string.Format("{0:F1}", controller.recent_data[0] * 0.1);         // 설정
                data.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // A stall_type value that is not a string makes this cast throw, which
                // SetAdditionalData allows because it stores any object.
                if (controller.additional_List.ContainsKey("stall_type")) data.StallTypeCode = (string)(controller.additional_List["stall_type"]);

                list.Add(data);
            }

            ICTData data2 = new ICTData();

            data2.EQPCode = ICTData.EQPCODE.EC08;
            data2.EQPName = controller.Name;
            data2.EQPNo = String.Format("{0}-{1}", controller.ConverterID, controller.ID);
            data2.Val1 = controller.IsConnected && controller.IsRunning ? "1" : "0";
            data2.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (controller.additional_List.ContainsKey("stall_type")) data2.StallTypeCode = (string)(controller.additional_List["stall_type"]);

            list.Add(data2);
        }

        #region << Additional Data >>
        public override void InitAdditionalData(Controller controller)
        {
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        /// <summary>
        /// Only "stall_type" keeps the supplied data; any other key is still added or overwritten,
        /// but with null.
        /// </summary>
        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            object item = null;

            switch (key)
            {
                case "stall_type":      item = data;    break;
            }

            if (controller.additional_List.ContainsKey(key)) controller.additional_List[key] = item;
            else controller.additional_List.Add(key, item);
        }

        /// <summary>
        /// Returns the stored string only for "stall_type"; any other key returns an empty string
        /// even when it is present in the dictionary.
        /// </summary>
        public override string GetAdditionalData(Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                object item = controller.additional_List[key];

                switch (key)
                {
                    case "stall_type":  return (string)item;
                }
            }

            return String.Empty;
        }
        #endregion

        #endregion

    }
}
