/*
 * Polls a flow transmitter for one 32-bit float flow value and feeds it to the live UI, trend
 * logging, Excel daily reports and printed reports. GetPollingData requests two input registers
 * starting at 0x1010, and CheckRecvData accepts only the 9-byte reply. TrendDataLogging gathers
 * max, min, sum and count in loggingDataForStatus slot 0. SummaryTrendData then averages them into
 * a TrendLogItems entry under address 0x1010 and resets the buffer. The same address keys the
 * Excel template, the Excel data lookup and the printed column, so all three report paths line up.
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
    //Modbus RTU 통신 사용

    public class PT_TFM50A : BaseProcessProtocolData, IProcessProtocolData
    {
        private static volatile PT_TFM50A _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked lock: the volatile field makes the unlocked read see a fully built
        /// instance, and the inner check stops two racing threads from each building one.
        /// </summary>
        public static PT_TFM50A Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_TFM50A();
                }
            }

            return _instance;
        }

        /// <summary>
        /// These four members give fixed answers whatever the packet holds.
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
            return true;
        }
        
        /// <summary>
        /// Decodes the float in ABCD byte order from byte_recent_data. The first sample after a
        /// reset (count 0) seeds max, min and sum; later samples widen the range and add to sum.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            float data;

            data = CalAddress.mGetConverterAddrToFloatABCD(controller.byte_recent_data, 0, 0);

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
        }

        /// <summary>
        /// Summarises slot 0 only, rounded to one decimal place. Samples 10.02 and 10.14 give max
        /// 10.1, min 10.0 and average 10.08, stored as 10.1. A window with no samples adds no item.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avr = 0;

            TrendLogItems item = new TrendLogItems(controller);

            int index;

            index = 0;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                avr = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avr = Math.Round(avr, 1);

                item.AddTrendItem(0x1010, max, avr, min, 0, false);//Current Flow Rate
            }

            // Resetting the buffer and the start time opens the next logging window.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return item;
        }
        /// <summary>
        /// Advances datum by 1 because this device takes a single report column. On any exception
        /// it returns false and leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);
                datum+=1;
            }
            catch
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Key 0x1010 is the key ExcelPrintData looks up, so the template item and its filled
        /// column stay paired.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup g = new ExcelTrendGroup(controller.Name,
                                                    new ExcelTrenditems[]{
                                                                            new ExcelTrenditems(Res2Str("flow"),0x1010)
                                                                            }
                                                );
            return g;
        }
        /// <summary>
        /// Same frame as a two-item device but one column wide. datum is the column; row 4 holds
        /// the name, rows 5–6 the flow header and rows from 7 the records. Because today always
        /// equals datum, each range stays in that one column.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int today;
            string strCell = string.Empty;

            today = datum;
            strCell = ExcelCellBase.GetAddress(4, datum, 4, today);
            ws.Cells[strCell].Merge = true;
            SetExcelText(ws, strCell, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            today = datum;
            strCell = ExcelCellBase.GetAddress(5, datum, 6, today);
            ws.Cells[strCell].Merge = true;
            SetExcelText(ws, strCell, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("flow"));

            today = datum;
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, today), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), 
                                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, today), ExcelBorderStyle.Thin);

            today = datum;
            strCell = ExcelCellBase.GetAddress(5, datum, 5, today);
            ws.Cells[strCell].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[strCell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            today = datum;
            // Dotted bottom border on each record row except the last, whose edge comes from the
            // outline.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT-1; i++)
            {
                strCell = ExcelCellBase.GetAddress(i + 7, datum, i + 7, today);
                ws.Cells[strCell].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;

            }

        }
        /// <summary>
        /// Writes each set average into row i+7 of column datum; entries with bSet false stay
        /// blank. Each array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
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
        }


        /// <summary>
        /// Fills the caller's list with the single label and returns 1, or returns -1 for a null
        /// list.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("flow"));
 
            return items.Count();
        }
        /// <summary>
        /// Index 0 gives 0x1010, the address used by SummaryTrendData, PrintLogData and the Excel
        /// key; any other index gives 0xffff.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 ret = 0xffff;

            if (index == 0)
                ret = 0x1010;

            return ret;
        }
        public int GetPollingDataCount()
        {
            return 1;
        }
        /// <summary>
        /// Read-input-registers request (function 0x04) for 2 registers from 0x1010, which together
        /// hold one float. Address and count go high byte first on a little-endian host, followed
        /// by the CRC of bytes 0–5.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            byte[] bData = new byte[8];
            
            bData[0] = id;
            bData[1] = 0x04;

            byte[] bBuff = BitConverter.GetBytes(0x1010);
            bData[2] = bBuff[1];
            bData[3] = bBuff[0];

            ushort sBuff = System.Convert.ToUInt16(0x0002);
            bBuff = BitConverter.GetBytes(sBuff);
            bData[4] = bBuff[1];
            bData[5] = bBuff[0];

            sBuff = CRC.GetCRC16(bData, 6);
            bBuff = BitConverter.GetBytes(sBuff);
            bData[6] = bBuff[1];
            bData[7] = bBuff[0];

            return bData;
        }
        /// <summary>
        /// Three header bytes, 4 data bytes for two registers and 2 CRC bytes make 9. Only the
        /// length is checked.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (length == 9)
                return true;

            return false;
        }
        public int GetPrintPageWidth()
        {
            return 50;
        }
        /// <summary>
        /// Same layout as a two-item device but with one 50-wide column, so the name band also
        /// spans only 50.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int offset = 70;
            int printzoneWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, offset, printzoneWidth, 30, mSFAlignmentCenter);

            offset += 30;
            DrawTextWithRect(Res2Str("flow"), g, mNormalFont, leftOffset, offset, 50, 20, mSFAlignmentCenter);

            offset += 20;
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, offset, 50, 20, mSFAlignmentCenter);

            offset += 20;
            int nItemOffset = offset;
            Boolean borderbottom = false;
            PrintLogDataItem(g, 0x1010, logValues, leftOffset, offset, borderbottom, PageNo);
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            return null;
        }
        /// <summary>
        /// The value shows the placeholder '-ℓ/h' until a reply is decoded.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("flow"), "-ℓ/h", "", "", "", "", "", "", 1, false, false, false);

            return item;
        }
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Shows the float with one decimal place and a fixed ℓ/h unit; for example, 12.34 becomes
        /// '12.3ℓ/h'.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            item.Value1Current = string.Format("{0:F1}ℓ/h", CalAddress.mGetConverterAddrToFloatABCD(packet, 0x1010, 0x1010));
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
