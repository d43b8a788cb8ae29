/*
 * Adapts one controller model to the shared protocol interface: it turns register writes into log
 * text, decodes the alarm word at address 230 and the status word at 232, and formats the live
 * values for the UI list item. Trend statistics for the value at address 214 build up in
 * controller.loggingDataForStatus[0] through repeated TrendDataLogging calls. SummaryTrendData
 * then reads that slot and clears it, so each summary covers only the samples since the previous
 * one. Daily reports use the 214 log series: ExcelPrintData draws a two-column setting/measure
 * block and moves datum past it, and PrintLogData draws the same columns one page at a time.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Util;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Exposes one shared instance through Instance(); every method reads register addresses from
    /// the packet passed in rather than from fields of this class.
    /// </summary>
    public class PT_GARTEVEX3301LV30 : BaseProcessProtocolData, IProcessProtocolData
    {
        //static instance
        private static volatile PT_GARTEVEX3301LV30 _instance = null;
        private static object syncRoot = new object();
        public PT_GARTEVEX3301LV30() { }

        /// <summary>
        /// Uses double-checked locking: the first null test skips the lock once the instance
        /// exists, and the second test inside the lock stops two racing threads from each creating
        /// one; the field is volatile so a thread never sees a reference to a half-built object.
        /// </summary>
        public static PT_GARTEVEX3301LV30 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_GARTEVEX3301LV30();
                }
            }
            return _instance;
        }
        

        /// <summary>
        /// Builds the log message for a written register and returns an empty string for any
        /// address not listed, or for listed enum-style addresses whose value has no matching
        /// branch (for example address 236 with value 3).
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string strMsg = string.Empty;
            switch (address)
            {
                #region comm.cse.h
                // Plain numeric settings: the message always shows the new value followed by its
                // unit, e.g. itemName "hys", value 2 and unit "℃" give "hys <changed> : 2℃".
                case 233: //Ock
                case 234: //hys
                case 237: //interval
                case 238: //time
                case 240: //SHC Comp. Off Temp.
                case 241: //SHC Int. Sto2Alm
                case 242: //SHCA Int. Sto2Alm
                case 243: //SFC Comp. Off Temp.
                case 244: //SHC Int. Car Fan Off Temp.
                case 245: //SFC LPAlm
                case 246: //CONDO Int. LPAlm
                case 247: //CHIL LPAlm
                case 248: //ICE LPAlm
                case 249: //AC Int. LPAlm
                case 250: //MED LPAlm
                case 251: //LT3 LPAlm
                case 252: //LT2 LPAlm
                case 253: //LT1 LPAlm
                case 265: //LOx Temp
                case 266: //Hox
                case 267: //Write COOLING Lowest Temperature
                case 273: //Alarm Low
                case 275: //Alarm High
                case 277: //Temper recovery
                case 278: //Temp. difference between condensing and EV dry
                case 279: //Dry time after defrosting
                    strMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these settings 0 means switched off, so 0 is shown as the unused label and
                // any other value is shown as a number with its unit.
                case 235: //(Oco)
                case 254: //Condenser Inlet High Temp.
                case 255: //Humidi Ctrl
                case 258: //EEV Ctrl
                case 259: //SHCM Off
                case 269: //(UsedSHC)
                case 270: //SHC Action
                case 271: //Temper recovery setting
                case 280: //EV dry on/off
                    if (value == 0) strMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else strMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Addresses from here on that map codes to labels use a fixed literal before the
                // colon instead of the localized "changed" resource.
                case 236:
                    if(value == 0) strMsg = string.Format("{0} 변경 : {1}", itemName, Res2Str("unused"));
                    else if(value == 1) strMsg = string.Format("{0} 변경 : {1}", itemName, Res2Str("air_blow"));
                    else if(value == 2) strMsg = string.Format("{0} 변경 : {1}", itemName, Res2Str("heater"));
                    break;
                case 239:
                    if(value == 0) strMsg = string.Format("{0} 변경 : {1}", itemName, Res2Str("cycle"));
                    else if(value == 1) strMsg = string.Format("{0} 변경 : {1}", itemName, Res2Str("hours"));
                    break;
                case 256:
                    if(value == 0) strMsg = string.Format("{0} 변경 : {1}", itemName, Res2Str("sec"));
                    else if(value == 1) strMsg = string.Format("{0} 변경 : {1}", itemName, Res2Str("minute"));
                    break;
                case 260:
                    if(value == 0) strMsg = string.Format("{0} 변경 : {1}", itemName, "LP");
                    else strMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 261:
                    if(value == 0) strMsg = string.Format("{0} 변경 : {1}", itemName, Res2Str("always"));
                    else if(value == 1) strMsg = string.Format("{0} 변경 : {1}", itemName, Res2Str("interlock2"));
                    break;
                // These two share the sentinel -451, which is shown as unused rather than as a
                // number; UpdateUIForControllerItem tests the raw register for the same value.
                case 263:
                case 264: //Injection delay
                    if (value == -451) strMsg = string.Format("{0} 변경 : {1}", itemName, Res2Str("unused"));
                    else strMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 274:
                    if(value == 0) strMsg = string.Format("{0} 변경 : {1}", itemName, Res2Str("unused"));
                    else if(value == 1) strMsg = string.Format("{0} 변경 : {1}", itemName, Res2Str("record"));
                    else if(value == 2) strMsg = string.Format("{0} 변경 : {1}", itemName, Res2Str("cooling"));
                    else if(value == 3) strMsg = string.Format("{0} 변경 : {1}", itemName, Res2Str("heating"));
                    break;
                #endregion comm.cse.h
            }
            return strMsg;
        }

        /// <summary>
        /// Fills items with one entry per set alarm bit in the 16-bit word at address 230 and
        /// returns how many were added, or -1 when items is null. Bits 0 to 5 become keys 0 to 5,
        /// so a word of 0x05 adds keys 0 (control_temper) and 2 (LP) and returns 2. Higher bits add
        /// nothing.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Cleared first so stale alarms from a previous packet never remain in the caller's
            // dictionary.
            items.Clear();

            int offset = (int)CalAddress.mGetConverterAddrToUInt16(data, 230);
            if ((offset & 0x01) > 0) items.Add(0, Res2Str("control_temper"));
            if ((offset >> 1 & 0x01) > 0) items.Add(1, Res2Str("fan"));
            if ((offset >> 2 & 0x01) > 0) items.Add(2, "LP");
            if ((offset >> 3 & 0x01) > 0) items.Add(3, Res2Str("comp"));
            if ((offset >> 4 & 0x01) > 0) items.Add(4, Res2Str("low_temper"));
            if ((offset >> 5 & 0x01) > 0) items.Add(5, Res2Str("high_temper"));

            return items.Count();
        }

        /// <summary>
        /// Reports running when bit 0 of the second byte of the word at address 232 is set; the
        /// same word carries the defrost flag read in UpdateUIForControllerItem.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int offset = CalAddress.mGetConverterAddressPos(232);
            if ((data[offset + 1] & 0x01) > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Treats any non-zero byte in the alarm word as a warning. This includes bits 6 to 15,
        /// which CheckWarningData does not list, so this can return true while CheckWarningData
        /// returns 0.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int offset = CalAddress.mGetConverterAddressPos(230);
            if (data[offset] > 0 || data[offset + 1] > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds one sample to the running max/min/sum/count in slot 0. The raw reading at
        /// recent_data[14] is scaled by 0.1, so a raw -185 becomes -18.5. The first sample after a
        /// clear (count 0) seeds max, min and sum so they don't compare against leftover values.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value = (double)controller.recent_data[14] * 0.1;

            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = value;
                controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = value;
                if (value < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum += value;
            }
            controller.loggingDataForStatus[0].count++;
        }

        /// <summary>
        /// Turns the accumulated samples into one trend item for address 214, with max, average and
        /// min each rounded to one decimal. For example, samples -18.5 and -18.7 give sum -37.2 and
        /// count 2, so the average is -18.6.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg  = 0;
            TrendLogItems items = new TrendLogItems(controller);

            // With no samples no item is added, which also avoids dividing by a zero count; the
            // buffer is still cleared and the start time reset below.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                items.AddTrendItem(214, max, avg, min, (double)(controller.recent_data[33]) * 0.1, true);
            }
            // Clearing here starts the next interval, so TrendDataLogging reseeds from its next
            // sample.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Draws the header and borders first, then the values. This block takes columns datum and
        /// datum+1, so datum moves by 2 for the next controller. Any exception returns false and
        /// leaves datum unchanged, because the increment runs only after both steps succeed.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForGARTEVEX3301L_24Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForGARTEVEX3301L_24Daily(worksheet, datum, log);
                datum += 2;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the export as one temperature group with two series that both read address
        /// 214; the boolean flag is the only thing that tells the setting series from the measure
        /// series.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup items = new Common.ExcelDraw.ExcelTrendGroup(controller.Name,
                new Common.ExcelDraw.ExcelTrenditems[]{
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"), new Common.ExcelDraw.ExcelTrenditem[]{
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 214, true),
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 214, false),
                        })
                    }
                );
            return items;
        }
        /// <summary>
        /// Lays out a block two columns wide starting at column datum: row 4 holds the controller
        /// name, row 5 the temperature header, and row 6 the setting and measure labels. Data rows
        /// start at row 7 and run to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayoutForGARTEVEX3301L_24Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int column = 0;
            
            //컨트롤러
            string mergeAddress = string.Empty;
            column = datum + 1;
            mergeAddress = ExcelCellBase.GetAddress(4, datum, 4, column);
            ws.Cells[mergeAddress].Merge = true;
            SetExcelText(ws, mergeAddress, 10f, string.Empty, true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            //온도
            column = datum;
            column++;
            mergeAddress = ExcelCellBase.GetAddress(5, datum, 5, column);
            ws.Cells[mergeAddress].Merge = true;
            SetExcelText(ws, mergeAddress, 10f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            column = datum;
            mergeAddress = ExcelCellBase.GetAddress(6, column);
            SetExcelText(ws, mergeAddress, 9f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(column + 1).Width = 6.63;

            mergeAddress = ExcelCellBase.GetAddress(6, ++column);
            SetExcelText(ws, mergeAddress, 9f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(column + 1).Width = 6.63;



            // The thin outer border reaches the last data row so that empty records still show
            // inside the frame.
            column = datum + 1;
            //테두리
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, column),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column),
                ExcelBorderStyle.Thin);

            //'--항목
            column = datum + 1;
            mergeAddress = ExcelCellBase.GetAddress(5, datum, 5, column);
            ws.Cells[mergeAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[mergeAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            column = datum;
            column++;
            mergeAddress = ExcelCellBase.GetAddress(6, datum, 6, column);
            ws.Cells[mergeAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //' 가로선 그리기
            mergeAddress = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[mergeAddress].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            column = Convert.ToChar(datum + 1);
            // The loop runs one fewer than the record count, so the last data row keeps the thin
            // bottom border from the outer frame instead of a dotted one.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                mergeAddress = ExcelCellBase.GetAddress(i + 7, datum, i + 7, column);
                ws.Cells[mergeAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Writes record i into row i+7, with guide under the setting column and avg under the
        /// measure column. Records whose bSet is false are left blank. The 214 array must hold at
        /// least DAILY_REPORT_TOTAL_RECORD_COUNT entries, because the loop indexes that many.
        /// </summary>
        private void ExcelPrintDataForGARTEVEX3301L_24Daily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            string address = string.Empty;
            int column = datum;
            column++;

            if (logValues.ContainsKey(214))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(214, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, column);
                                SetExcelText(ws, address, 8f, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
        }

        

        /// <summary>
        /// Offers a single trend series; its index 0 is the one GetTrendDataItemAddress maps to
        /// address 214.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));

            return items.Count();
        }
        /// <summary>
        /// Any index other than 0 returns UInt16.MaxValue, which callers get in place of a register
        /// address.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 address = (UInt16)UInt16.MaxValue;
            if (index == 0)
                address = 214;
            return address;
        }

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

        #region 일간 데이터 프린트
        public int GetPrintPageWidth()
        {
            return 100;
        }
        /// <summary>
        /// Draws one printed page for this controller. PageNo counts from 1, and the final page
        /// (PageNo == DAILY_REPORT_PAGE_COUNT) draws only DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE
        /// rows. logValues must be non-null because it is used without a check.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int nCnt = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == DAILY_REPORT_PAGE_COUNT) nCnt = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            // Converts the page number to zero-based so that page 2 starts at record
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE; a PageNo of 0 is left as 0 and prints from the
            // first record.
            if (PageNo != 0) PageNo--;

            // The vertical layout is a 30-high title at 70, a 20-high header and a 20-high label
            // row, so record rows start at 140 and step down by 20.
            int YPos = 70;
            int width = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, YPos, width, 30, mSFAlignmentCenter);
            YPos += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, YPos, 100 , 20, mSFAlignmentCenter);

            YPos += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, YPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, YPos, 50, 20, mSFAlignmentCenter);
            YPos += 20;
            
            if (logValues.ContainsKey(214))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(214, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < nCnt; i++)
                        {
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, YPos, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, YPos, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Records that are not set still get empty cells so the grid stays
                                // complete.
                                g.DrawRectangle(Pens.Black, leftOffset, YPos, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, YPos, 50, 20);
                            }
                            YPos += 20;
                        }
                    }
                }
            }
            else
            {
                // Without a 214 series the page prints an empty grid of the same height.
                for (int i = 0; i < nCnt; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, YPos, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, YPos, 50, 20);
                    YPos += 20;
                }
            }
        }
        #endregion

        /// <summary>
        /// InitializeUI runs before the view is returned, so callers receive a view that is ready
        /// to use.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            XProtocol.DetailView.BaseDetailView view = new XProtocol.DetailView.DV_GARTEVEX3301LV30(controller, controller.Name);
            view.InitializeUI();
            return view;
        }

        /// <summary>
        /// Labels the item's three value slots: measured/set temperature, the high-temperature
        /// setting, and the low-temperature setting. UpdateUIForControllerItem fills them in the
        /// same order.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            XControls.ControllerItem item = new XControls.ControllerItem(
                    controller.ConverterID,
                    controller.ID,
                    controller.Name,
                    Res2Str("temper") + " / " + Res2Str("setting"),
                    "℃ / ℃",
                    Res2Str("high_temper"),
                    "℃",
                    Res2Str("low_temper"),
                    "℃",
                    "",
                    "",
                    3,
                    false,
                    false,
                    false,
                    false);
            return item;
        }
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Reads signed registers scaled by 0.1. Raw values of -185 at address 214 and -200 at
        /// address 233 give "-18.5℃ / -20.0℃". Addresses 264 and 263 fill the high and low slots,
        /// and the -451 sentinel is shown as unused.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] buff = new byte[2];
            short sValue = 0;

            string tmpStr = string.Empty;
            
            sValue = CalAddress.mGetConverterAddrToInt16(packet, 214);
            item.Value1Current = string.Format("{0:F1}℃ / ", (double)sValue * 0.1);
            sValue = CalAddress.mGetConverterAddrToInt16(packet, 233);
            item.Value1Current += string.Format("{0:F1}℃", (double)sValue * 0.1);

            sValue = CalAddress.mGetConverterAddrToInt16(packet, 264);
            if (sValue == -451) item.Value2Current = Res2Str("unused");
            else item.Value2Current = string.Format("{0:F1}℃", (double)sValue * 0.1);

            sValue = CalAddress.mGetConverterAddrToInt16(packet, 263);
            if (sValue == -451) item.Value3Current = Res2Str("unused");
            else item.Value3Current = string.Format("{0:F1}℃", (double)sValue * 0.1);



            // Bit 0x40 of the status word at address 232 marks defrost; this is the same word that
            // CheckControllerIsRunning tests.
            int offset = (int)CalAddress.mGetConverterAddrToUInt16(packet, 232);
            item.IsDefrosting = ((offset & 0x40) > 0);

            // Running and warning come from the controller's stored flags, not from this packet,
            // so they reflect whatever was last assigned to the controller.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        /// <summary>
        /// Writes the run bit of the status word at address 232 through the protocol manager,
        /// passing "Run" and "Stop" as the labels for the on and off states.
        /// </summary>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (UInt16)232, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Common.Controller controller)
        {
        }
        private int mTotalIndex = 0;
    }
}
