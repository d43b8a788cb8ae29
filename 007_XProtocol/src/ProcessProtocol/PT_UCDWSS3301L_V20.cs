/*
 * Adapts one controller type to the shared protocol interface: it reads fixed byte positions from
 * status packets to report run, warning and alarm state and a temperature reading, and it builds
 * the single temperature trend item stored under address 208. Trend samples go into slot 0 of the
 * controller's logging buffer through TrendDataLogging until SummaryTrendData reduces them to max,
 * min and average and clears the buffer. The same item feeds the daily Excel sheet, the printed
 * log and the list view. Rendering and the run/stop command go through the base class, the detail
 * view and the shared protocol manager. Polling and clock setting do nothing here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using XProtocol.DetailView;
using XControls;
using XProtocol.FPContainer;
using Common;
using OfficeOpenXml.Style;
using OfficeOpenXml;
using XLanguage;

namespace XProtocol.ProcessProtocol
{
    public class PT_UCDWSS3301L_V20 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Volatile, so a thread that skips the lock in Instance still sees a fully constructed
        /// object.
        /// </summary>
        private static volatile PT_UCDWSS3301L_V20 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the lock is only taken while no instance exists, and the second
        /// check stops two threads that both passed the first check from each creating one.
        /// </summary>
        public static PT_UCDWSS3301L_V20 Instance()
        {
            if (_instance == null)
                lock (syncRoot)
                    if (_instance == null)
                        _instance = new PT_UCDWSS3301L_V20();

            return _instance;
        }

        #region IProtocol member
        /// <summary>
        /// Builds the log text for a setting change; addresses 200–202, 204 and 205 show the raw
        /// value with its unit, 203 names one of two labels, and any other address yields an empty
        /// string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string str = string.Empty;

            switch (address)
            {
                case 200:
                case 201:
                case 202:
                case 204:
                case 205:
                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 203:
                    // Only a value of exactly 0 selects the "a_cp" label; any other value, for
                    // example 1, selects "b_cp".
                    str = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("a_cp") : Res2Str("b_cp"));
                    break;
                default:
                    break;
            }
            return str;
        }

        /// <summary>
        /// Maps the low four bits of status byte 18 to alarm entries keyed 0–3; for example 0x05
        /// adds keys 0 and 2 and returns 2. A null list returns -1; the list is cleared first so
        /// repeated calls do not pile up duplicate keys.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            items.Clear();

            ushort alarm_idx = 18; //0x0012

            if ((data[alarm_idx] & 0x01) > 0) items.Add(0, "펌프경보");
            if ((data[alarm_idx] & 0x02) > 0) items.Add(1, Res2Str("alarm_comp"));
            if ((data[alarm_idx] & 0x04) > 0) items.Add(2, "물흐름경보");
            if ((data[alarm_idx] & 0x08) > 0) items.Add(3, Res2Str("sensor_alarm"));

            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[16] & 0x01) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// A nonzero byte 17, or a bit of byte 18 above the low four, marks a warning here even
        /// when CheckWarningData lists no item.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[17] > 0 || data[18] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Accumulates one temperature sample per call into slot 0. The value is stored in tenths,
        /// so a raw 253 becomes 25.3.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double currTemp = controller.recent_data[8] * 0.1;

            // The first sample after a clear seeds max and min. Comparing against the values left
            // in the buffer would instead keep stale extremes.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = currTemp;
                controller.loggingDataForStatus[0].min = currTemp;

                controller.loggingDataForStatus[0].sum = currTemp;
            }
            else
            {
                if (currTemp > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = currTemp;

                if (currTemp < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = currTemp;

                controller.loggingDataForStatus[0].sum += currTemp;
            }
            controller.loggingDataForStatus[0].count++;
        }

        /// <summary>
        /// Reduces the buffered samples to one trend item for address 208. Samples 25.0 and 26.0
        /// give max 26.0, min 25.0 and average 51.0 / 2 = 25.5, each rounded to one decimal. With
        /// no samples no item is added, but the buffer is still cleared and the start time reset,
        /// so the next period starts fresh.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max;
            double min;
            double avg;


            TrendLogItems loggingItems = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                loggingItems.AddTrendItem(208, max, avg, min, controller.recent_data[0] * 0.1, true);
            }
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return loggingItems;

        }
        #endregion

        #region excel print
        /// <summary>
        /// Writes this controller's two-column block starting at column datum, then advances datum
        /// by 2 so the next controller starts to its right. Any exception returns false and leaves
        /// datum unchanged, because the increment comes after both calls.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutFoDaily(worksheet, datum, controller.Name);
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
        /// Both trend entries read address 208; the boolean tells the setting series (true) from
        /// the measured one (false).
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup ETG = new Common.ExcelDraw.ExcelTrendGroup(controller.Name,
                new Common.ExcelDraw.ExcelTrenditems[1] {
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"),
                        new Common.ExcelDraw.ExcelTrenditem[2] {
                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)208, true),
                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)208, false) }
                        )
                }
                );
            return ETG;
        }

        /// <summary>
        /// Lays out the header and borders for columns datum and datum+1. Row 4 holds the merged
        /// controller name, row 5 the merged "temper" title, row 6 the setting and measure headers,
        /// and data occupies rows 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT. With datum 3, row 4 is
        /// the merged range C4:D4.
        /// </summary>
        private void ExcelBaseLayoutFoDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int numerPos = 0;
            string address = string.Empty;
            numerPos = datum + 1;

            address = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, numerPos);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);

            numerPos = datum;
            numerPos++;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, numerPos);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("temper"));
			
            numerPos = datum;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, numerPos);
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(numerPos).Width = 6.63;
            
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++numerPos);
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(numerPos).Width = 6.63;

            /* border */
            numerPos = datum + 1;
            // The medium outer border runs from row 4 down to the last data row, so the thin row
            // separators below must stay inside it.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum), OfficeOpenXml.ExcelCellBase.GetAddress(4, numerPos),
                OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, numerPos), ExcelBorderStyle.Medium);

            numerPos = datum + 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, numerPos);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Medium;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;


            numerPos = datum;
            numerPos++;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, numerPos);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            numerPos = Convert.ToChar(datum + 1);
            // The loop stops one row early: rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT get
            // thin bottom borders, and the last data row keeps the medium outer border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum, i + 7, numerPos);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }
        }
        /// <summary>
        /// Fills the data rows under the header built by ExcelBaseLayoutFoDaily. Record i goes to
        /// row i + 7, with its guide value in column datum and its average in column datum+1.
        /// Records whose bSet is false leave their cells empty. The array must hold at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int contactNumPos;
            string address = string.Empty;

            contactNumPos = datum;
            contactNumPos++;

            if (logValues.ContainsKey(208))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(208, out values))
                {
                    if (values != null)
                    {
                        for (int itemIndex = 0; itemIndex < DAILY_REPORT_TOTAL_RECORD_COUNT; itemIndex++)
                        {
                            if (values[itemIndex].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(itemIndex + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, values[itemIndex].guide);
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(itemIndex + 7, contactNumPos);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, values[itemIndex].avg);
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region trend

        /// <summary>
        /// Lists one trend item, the temperature, whose index 0 GetTrendDataItemAddress maps to
        /// address 208; a null list returns -1.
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
            // 0xFFFF is returned for every index other than 0.
            ushort address = 0xFFFF;

            if (index == 0)
                address = 208;

            return address;
        }
        #endregion

        #region polling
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
        #endregion

        #region print
        public int GetPrintPageWidth()
        {
            return 100;
        }
        /// <summary>
        /// Draws a column 100 units wide: the name band at y = 70 (30 high), the temperature title
        /// at 100, and the setting and measure headers as two 50-wide halves at 120. Log rows then
        /// start at y = 140.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int currentY = 70;
            int pageWidth = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, currentY, pageWidth, 30, mSFAlignmentCenter);
            currentY += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, currentY, 100, 20, mSFAlignmentCenter);
            currentY += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, currentY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, currentY, 50, 20, mSFAlignmentCenter);
            currentY += 20;

            PrintLogDataItem(g, 208, logValues, leftOffset, currentY, true, PageNo);
        }
        #endregion

        #region gui
        public BaseDetailView GetDetailView(Controller controller)
        {
            DetailView.BaseDetailView detailView = new DetailView.DV_UCDWSS3301LV20(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // The "-0℃" text is shown until UpdateUIForControllerItem writes a real reading.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper"), "-0℃", "", "", "", "", "", "", 1, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            short val;
            // Packet bytes 19 (high) and 20 (low) form a signed value in tenths of a degree; the
            // swap suits BitConverter on a little-endian host. For example 0x00, 0xFA gives 250,
            // shown as "25.0℃", and 0xFF, 0x9C gives -100, shown as "-10.0℃".
            val = BitConverter.ToInt16(new byte[2] { packet[20], packet[19] }, 0);

            item.Value1Current = string.Format("{0:F1}℃", val * 0.1);

            // Running and warning flags are copied from the controller rather than read from this
            // packet, so they reflect whatever state the controller last recorded.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region control
        public void RunControl(Controller controller, bool bRun)
        {
            // The run/stop request goes through the shared protocol manager with the looked-up
            // label and the "Run"/"Stop" texts.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0xCE, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Controller controller)
        {

        }
        #endregion
    }
}
