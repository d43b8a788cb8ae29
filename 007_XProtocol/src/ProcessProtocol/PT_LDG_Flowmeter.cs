/*
 * Decodes a flowmeter's register-read reply into an instantaneous flow rate and a running total,
 * and feeds both to the live UI, trend logging, Excel daily reports and printed reports.
 * GetPollingData builds the single read request. CheckRecvData accepts a reply only by its length.
 * UpdateUIForControllerItem and TrendDataLogging decode it with the static lookup helpers: the
 * symbol byte at index 5 sets the rate's scale and unit, and the byte at index 10 sets the total's
 * scale and unit. TrendDataLogging accumulates samples in controller.loggingDataForStatus slots 0
 * and 1 until SummaryTrendData turns them into a TrendLogItems entry and resets the buffer. The
 * Excel and print methods lay out one column per item under the controller name and fill it from
 * LogValue arrays keyed by item address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;

using Util;
using Common;
using MVVMBase;
using XControls;

using XProtocol.DetailView;
using XProtocol.FPPProcess;
using XProtocol.FPContainer;

using System.Drawing;

using OfficeOpenXml;
using Common.ExcelDraw;
using OfficeOpenXml.Style;
using System.Drawing.Printing;


namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// The methods keep readings only on the Controller passed in, so one shared instance from
    /// Instance() can serve every controller of this type.
    /// </summary>
    public class PT_LDG_Flowmeter : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// volatile so that a thread reading a non-null _instance outside the lock also sees a
        /// fully constructed object.
        /// </summary>
        private static volatile PT_LDG_Flowmeter _instance = null;
        private static object syncRoot = new Object();

        public static PT_LDG_Flowmeter Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Second check inside the lock: two threads can both pass the outer check, and
                    // without this the second one would build another instance.
                    if (_instance == null)
                        _instance = new PT_LDG_Flowmeter();
                }
            }

            return _instance;
        }

        /// <summary>
        /// These four members give fixed answers whatever the packet holds: no control string,
        /// warning index -1, always running and never warning.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            return null;
        }
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            return -1;
        }
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            return true;
        }
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            return false;
        }
        
        /// <summary>
        /// Bits 4–6 of the symbol byte pick the flow-rate multiplier. Example: 0x22 gives index 2,
        /// so a raw reading of 1234 becomes 1.234. Index 6 or 7 matches no branch and leaves the
        /// multiplier at 1.
        /// </summary>
        public static double GetSymbolToDecimal(byte data)
        {
            double ret = 1;
            data = GetSymbolToDecimalIndex(data);
            if (data == 0)
                ret = 0.00001;
            else if (data == 1)
                ret = 0.0001;
            else if (data == 2)
                ret = 0.001;
            else if (data == 3)
                ret = 0.01;
            else if (data == 4)
                ret = 0.1;
            else if (data == 5)
                ret = 1;

            return ret;
        }
        /// <summary>
        /// Masking with 0x70 and shifting right by 4 gives a value from 0 to 7; the low nibble,
        /// which holds the unit, is dropped.
        /// </summary>
        public static byte GetSymbolToDecimalIndex(byte data)
        {
            data &= 0x70;
            data >>= 4;

            return data;
        }
        /// <summary>
        /// Decimal places for the same index as GetSymbolToDecimal, so that for indices 0–5 the
        /// multiplier is 10 to the power of minus digits (index 2 gives 3 places for 0.001).
        /// Indices 6 and 7 fall back to 1 place.
        /// </summary>
        public static int GetSymbolToDigits(byte data)
        {
            int ret = 1;
            data &= 0x70;
            data >>= 4;
            if (data == 0)
                ret = 5;
            else if (data == 1)
                ret = 4;
            else if (data == 2)
                ret = 3;
            else if (data == 3)
                ret = 2;
            else if (data == 4)
                ret = 1;
            else if (data == 5)
                ret = 0;

            return ret;
        }
        /// <summary>
        /// The low nibble of the same symbol byte picks the rate unit. Values 0–2 are litres, 3–5
        /// cubic metres and 6–8 tonnes, each per second, minute and hour in turn. Example: 0x25
        /// gives unit index 5, '㎥/h'. Values 9–15 give an empty unit.
        /// </summary>
        public static string GetSymbolToUnit(byte data)
        {
            string ret = string.Empty;
            data = GetSymbolToUnitIndex(data);
            if (data == 0)
                ret = "ℓ/s";
            else if (data == 1)
                ret = "ℓ/m";
            else if (data == 2)
                ret = "ℓ/h";
            else if (data == 3)
                ret = "㎥/s";
            else if (data == 4)
                ret = "㎥/m";
            else if (data == 5)
                ret = "㎥/h";
            else if (data == 6)
                ret = "T/s";
            else if (data == 7)
                ret = "T/m";
            else if (data == 8)
                ret = "T/h";

            return ret;
        }
        public static byte GetSymbolToUnitIndex(byte data)
        {
            return data = (byte)(data & 0x0f);
        }
        /// <summary>
        /// Total-flow unit code from packet byte 10. Codes run in groups of four (0–3, 4–7, 8–11),
        /// and the position inside the group picks 0.001, 0.01, 0.1 or 1. Example: code 6 is third
        /// in its group, so 0.1. Codes above 11 leave the multiplier at 1.
        /// </summary>
        public static double GetTotalFlowUnitToDecimal(byte data)
        {
            double ret = 1;
            if (data == 0)
                ret = 0.001;
            else if (data == 1)
                ret = 0.01;
            else if (data == 2)
                ret = 0.1;
            else if (data == 3)
                ret = 1;
            else if (data == 4)
                ret = 0.001;
            else if (data == 5)
                ret = 0.01;
            else if (data == 6)
                ret = 0.1;
            else if (data == 7)
                ret = 1;
            else if (data == 8)
                ret = 0.001;
            else if (data == 9)
                ret = 0.01;
            else if (data == 10)
                ret = 0.1;
            else if (data == 11)
                ret = 1;

            return ret;
        }
        /// <summary>
        /// Decimal places that match GetTotalFlowUnitToDecimal, going from 3 down to 0 inside each
        /// group of four; code 6 gives 1. Codes above 11 also give 1.
        /// </summary>
        public static int GetTotalFlowUnitToDigits(byte data)
        {
            int ret = 1;
            if (data == 0)
                ret = 3;
            else if (data == 1)
                ret = 2;
            else if (data == 2)
                ret = 1;
            else if (data == 3)
                ret = 0;
            else if (data == 4)
                ret = 3;
            else if (data == 5)
                ret = 2;
            else if (data == 6)
                ret = 1;
            else if (data == 7)
                ret = 0;
            else if (data == 8)
                ret = 3;
            else if (data == 9)
                ret = 2;
            else if (data == 10)
                ret = 1;
            else if (data == 11)
                ret = 0;

            return ret;
        }
        /// <summary>
        /// The group of four picks the unit: 0–3 litres, 4–7 cubic metres, 8–11 tonnes. Any other
        /// code yields an empty unit, so the number prints without a suffix.
        /// </summary>
        public static string GetTotalFlowUnitToUnit(byte data)
        {
            string ret = string.Empty;
            switch (data)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    return "ℓ";
                case 4:
                case 5:
                case 6:
                case 7:
                    return "㎥";
                case 8:
                case 9:
                case 10:
                case 11:
                    return "T";
                default:
                    return "";
            }
            
        }
        /// <summary>
        /// Called once per sample between summaries. Slot 0 keeps max, min, sum and count of the
        /// scaled flow rate so SummaryTrendData can average them. The first sample after a reset
        /// (count 0) seeds all three values, so min and max never start from a default.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double data;

            data = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 200) * GetSymbolToDecimal(controller.byte_recent_data[5]);

            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = data;
                controller.loggingDataForStatus[0].min = data;
                controller.loggingDataForStatus[0].sum = data;

            }
            else
            {
                if (data > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = data;

                if (data < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = data;

                controller.loggingDataForStatus[0].sum += data;
            }
            controller.loggingDataForStatus[0].count++;

            // Total flow is scaled by the unit code at byte 10; for example, raw 5000 with code 5
            // gives 50.0.
            data = CalAddress.mGetConverterAddrToInt32(controller.byte_recent_data,0,0,3) * GetTotalFlowUnitToDecimal(controller.byte_recent_data[10]);

            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = data;
                controller.loggingDataForStatus[1].min = data;
                controller.loggingDataForStatus[1].sum = data;

            }
            else
            {
                if (data > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = data;

                if (data < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = data;

                // For the total, sum holds only the latest reading and count is kept at 1, so
                // SummaryTrendData reports the most recent total rather than an average of totals.
                controller.loggingDataForStatus[1].sum = data;
            }
            controller.loggingDataForStatus[1].count=1;
        }

        /// <summary>
        /// Turns the samples collected since the previous call into one TrendLogItems entry, then
        /// resets the buffer and start time, so each call closes one logging window. An item with
        /// no samples is left out of the result.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avr = 0;
            int digits = 1;

            TrendLogItems item = new TrendLogItems(controller);

            int index;

            index = 0;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                // Rounding uses the symbol byte as it is now, not the one in force when the
                // samples were taken; index 2 gives 3 places, so a max of 1.23456 is stored as
                // 1.235.
                digits = GetSymbolToDigits( controller.byte_recent_data[5]);

                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, digits);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, digits);

                // The count > 0 check above rules out division by zero. Example: samples 1.0, 2.0
                // and 3.0 give sum 6.0, count 3 and average 2.0.
                avr = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avr = Math.Round(avr, digits);

                item.AddTrendItem(0x0000, max, avr, min, 0,false);//Current Flow Rate
            }

            index = 1;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                digits = GetSymbolToDigits(controller.byte_recent_data[10]);

                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, digits);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, digits);

                // The latest total goes in the average position, because TrendDataLogging keeps
                // only the last total in sum.
                item.AddTrendItem(0x0001, max, controller.loggingDataForStatus[index].sum, min, 0,false);//Total Flow Rate

             }

            // Resetting the buffer and the start time opens the next logging window for
            // TrendDataLogging.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return item;
        }
        /// <summary>
        /// Draws this controller's two-column block at column datum and advances datum by 2 so the
        /// next controller starts after it. Any exception returns false and leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);

                datum += 2;
            }
            catch
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Keys 0x1010 and 0x1021 are the keys that ExcelPrintData looks up, so each template item
        /// stays paired with its filled column.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup g = new ExcelTrendGroup(controller.Name,
                                                    new ExcelTrenditems[]{
                                                                            new ExcelTrenditems(Res2Str("flow"),0x1010),
                                                                            new ExcelTrenditems(Res2Str("total_flow"),0x1021)
                                                    }
                                                );
            return g;
        }
        /// <summary>
        /// Builds the frame for one controller. datum is the flow column and datum+1 the total-flow
        /// column. Row 4 holds the name, rows 5–6 the item headers, and rows 7 to
        /// 6+DAILY_REPORT_TOTAL_RECORD_COUNT the records. Nothing is drawn for a null worksheet.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int today;
            string strCell = string.Empty;

            // today equals datum here, so this merge covers only row 4 of the first column.
            today = datum;
            strCell = ExcelCellBase.GetAddress(4, datum, 4, today);
            ws.Cells[strCell].Merge = true;
            SetExcelText(ws, strCell, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            today = datum;
            strCell = ExcelCellBase.GetAddress(5, datum, 6, today);
            ws.Cells[strCell].Merge = true;
            SetExcelText(ws, strCell, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("flow"));

            today = datum+1;
            strCell = ExcelCellBase.GetAddress(5, today, 6, today);
            ws.Cells[strCell].Merge = true;
            SetExcelText(ws, strCell, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("total_flow"));


            today = datum + 1;
            // Thin outline over rows 4 to 6+DAILY_REPORT_TOTAL_RECORD_COUNT across both columns.
            // For example, with a count of 24 and datum 3 it covers rows 4–30 in columns 3–4.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, today), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), 
                                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, today), ExcelBorderStyle.Thin);

            // A right border on the first column from row 5 down separates the two item columns.
            strCell = ExcelCellBase.GetAddress(5, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[strCell].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            today = datum + 1;
            strCell = ExcelCellBase.GetAddress(5, datum, 5, today);
            ws.Cells[strCell].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[strCell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            today = datum + 1;
            // Dotted bottom border on each record row except the last (rows 7 to 5+count); the
            // outline draws the last row's bottom edge.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT-1; i++)
            {
                strCell = ExcelCellBase.GetAddress(i + 7, datum, i + 7, today);
                ws.Cells[strCell].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;

            }

        }
        /// <summary>
        /// Writes each set average into row i+7 of its item's column: flow (key 0x1010) in column
        /// datum, total flow (0x1021) in datum+1. Entries with bSet false stay blank. The loop
        /// reads DAILY_REPORT_TOTAL_RECORD_COUNT entries, so each array must be at least that long.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int today;
            string strCell = string.Empty;

            today = datum;

            if (logValues.ContainsKey(0x1010))
            {
                LogValue[] l = null;
                if (logValues.TryGetValue(0x1010, out l))
                    if (l != null)
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (l[i].bSet == true)
                            {
                                strCell = ExcelCellBase.GetAddress(i + 7, today);

                                SetExcelText(ws, strCell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, l[i].avg);

                            }
                        }
            }
            today = datum + 1;
            if (logValues.ContainsKey(0x1021))
            {
                LogValue[] l = null;
                if (logValues.TryGetValue(0x1021, out l))
                    if (l != null)
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (l[i].bSet == true)
                            {
                                strCell = ExcelCellBase.GetAddress(i + 7, today);

                                SetExcelText(ws, strCell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, l[i].avg);

                            }
                        }
            }
        }


        /// <summary>
        /// Clears the caller's list and fills it with the two labels in the order of
        /// GetTrendDataItemAddress indices. Returns 2, or -1 for a null list.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("flow"));
            items.Add(Res2Str("total_flow"));

            return items.Count();
        }
        /// <summary>
        /// Indices 0 and 1 give the addresses that SummaryTrendData and PrintLogData use for the
        /// two items; any other index gives 0xffff.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 ret = 0xffff;

            if (index == 0)
                ret = 0x0000;
            else if (index == 1)
                ret = 0x0001;

            return ret;
        }
        /// <summary>
        /// One request per poll cycle, so GetPollingData ignores its index.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 1;
        }
        /// <summary>
        /// Builds an 8-byte Modbus read request: slave id, function 0x04 (read input registers),
        /// start register 0x000A, count 4, then the CRC. On a little-endian host BitConverter puts
        /// the low byte first, so taking index 1 and then 0 sends address and count high byte
        /// first.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            byte[] bData = new byte[8];
            
            bData[0] = id;
            bData[1] = 0x04;

            byte[] bBuff = BitConverter.GetBytes(0x000A);
            bData[2] = bBuff[1];
            bData[3] = bBuff[0];

            ushort sBuff = System.Convert.ToUInt16(0x0004);
            bBuff = BitConverter.GetBytes(sBuff);
            bData[4] = bBuff[1];
            bData[5] = bBuff[0];

            // The CRC covers the first six bytes, and its two bytes are written in the same
            // swapped order as the fields above.
            sBuff = CRC.GetCRC16(bData, 6);
            bBuff = BitConverter.GetBytes(sBuff);
            bData[6] = bBuff[1];
            bData[7] = bBuff[0];

            return bData;
        }
        /// <summary>
        /// A reply to a four-register read is id, function and byte count, then 8 data bytes and 2
        /// CRC bytes: 13 in all. Only the length is checked, and any other length is rejected.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (length == 13)
                return true;

            return false;
        }
        public int GetPrintPageWidth()
        {
            return 100;
        }
        /// <summary>
        /// Draws the printed block. A 30-high name band at offset 70 spans the 100-wide zone. Below
        /// it are two 50-wide columns, with the item title at offset 100, 'measure' at 120 and
        /// values from 140 down; the total-flow column is shifted right by 50.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int offset = 70;
            int printzoneWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, offset, printzoneWidth, 30, mSFAlignmentCenter);

            offset += 30;
            DrawTextWithRect(Res2Str("flow"), g, mNormalFont, leftOffset, offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("total_flow"), g, mNormalFont, leftOffset + 50, offset, 50, 20, mSFAlignmentCenter);

            offset += 20;
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, offset, 50, 20, mSFAlignmentCenter);

            offset += 20;
            int nItemOffset = offset;
            Boolean borderbottom = false;
            PrintLogDataItem(g, 0x0000, logValues, leftOffset, offset, borderbottom, PageNo);
            PrintLogDataItem(g, 0x0001, logValues, leftOffset + 50, offset, borderbottom, PageNo);
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            return null;
        }
        /// <summary>
        /// Value texts start empty. UpdateUIForControllerItem fills them once a reply arrives, and
        /// NoReplyForControllerItem resets the item when none does.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("flow"), string.Empty, Res2Str("total_flow"), string.Empty, string.Empty, string.Empty, string.Empty,string.Empty, 2, false, false, false);

            return item;
        }
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Formats both values with the decimal places and unit read from the packet. Example: raw
        /// rate 1234 with packet[5] 0x22 gives multiplier 0.001, format '{0:F3}ℓ/h' and text
        /// '1.234ℓ/h'. Raw total 5000 with packet[10] 5 gives '50.00㎥'.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            double data;
            int digits;
            string unit;

            data = CalAddress.mGetConverterAddrToUInt16(packet, 200) * GetSymbolToDecimal(packet[5]);
            digits = GetSymbolToDigits(packet[5]);
            unit = GetSymbolToUnit(packet[5]);
            item.Value1Current = string.Format("{0:F" + digits + "}" + unit, data);

            data = CalAddress.mGetConverterAddrToInt32(packet, 0, 0, 3) * GetTotalFlowUnitToDecimal(packet[10]);
            digits = GetTotalFlowUnitToDigits(packet[10]);
            unit = GetTotalFlowUnitToUnit(packet[10]);
            item.Value2Current = string.Format("{0:F" + digits + "}" + unit, data);

            // A decoded reply marks the item connected and running with no warning, which agrees
            // with the fixed answers of CheckControllerIsRunning and CheckControllerIsWarning.
            item.IsRunning = true;
            item.IsWarning = false;
            item.IsConnected = true;
        }
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Neither run control nor clock setting sends anything for this device.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {

        }
        public void SetClock(Controller controller)
        {

        }
    }
}
