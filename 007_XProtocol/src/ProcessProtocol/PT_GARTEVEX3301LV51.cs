/*
 * Handles one controller model's protocol. It decodes raw status packets into running, warning,
 * defrost and temperature states, and collects one temperature series into trend summaries. It
 * also lays out and fills Excel daily report columns and printed report pages, and builds UI items
 * and setting-change log text. Samples flow from TrendDataLogging into
 * controller.loggingDataForStatus[0], and SummaryTrendData reduces and clears them. The Excel and
 * print routines read logged values keyed by GetTrendDataItemAddress(0). Excel export draws the
 * layout before the data, and each controller takes two worksheet columns starting at datum.
 */
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Drawing.Chart;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using XControls;
using XLanguage;

using Util;
using Common;
using Common.ExcelDraw;

using XProtocol;
using XProtocol.FPContainer;
using XProtocol.DetailView;
using XProtocol.FPPProcess;    //190912 Floor Plan Part Process

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Model-specific implementation of IProcessProtocolData, with shared drawing helpers, fonts,
    /// colours and report constants taken from BaseProcessProtocolData.
    /// </summary>
    public class PT_GARTEVEX3301LV51 : BaseProcessProtocolData, IProcessProtocolData
    {
        //Singleton Instance
        static private volatile PT_GARTEVEX3301LV51 _instance = null;
        /// <summary>
        /// Lock object that serialises the first creation of the singleton, so concurrent callers
        /// cannot build two instances.
        /// </summary>
        static private object syncRoot = new Object();
        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists. The
        /// inner test stops a second thread that waited on the lock from replacing the instance.
        /// The volatile field makes the finished object visible to other threads.
        /// </summary>
        static public PT_GARTEVEX3301LV51 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_GARTEVEX3301LV51();
                }
            }
            return _instance;
        }

        //GetControllingString

        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string retString = string.Empty;

            // Builds the log text for a changed setting from its address. Addresses not listed
            // here, and unmatched values in the multi-choice cases, return an empty string.
            switch (address)
            {
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:   //Communication Delay Comp.
                    {
                        retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 234:   //Energy Saving Timer
                case 235:   //Energy Saving OFF Comp.
                    {
                        retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 207:   //Eco Comp. Operation Ratio
                case 210:   //Hot Gas Comp. Operation Ratio
                case 213:   //Sub Cond. Fan2 Operation Ratio
                case 222:   //Necessity of Comp.2
                case 239:   //Comp.3 Operation Ratio
                    {
                        // Zero means the feature is disabled, so the text shows the localized
                        // "unused" word instead of "0" plus the unit.
                        if (value == 0)
                            retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 205:   //Target SubCoolDegree
                case 206:   //Edit target EEV SubCool
                    {
                        // Rounding first keeps small floating error from crossing the threshold.
                        // For example, 1.904 rounds to 1.9, which is not above 1.9, so it prints
                        // "unused", while 2.0 prints the value with its unit.
                        // UpdateUIForControllerItem applies the same cut-off to raw values above
                        // 19 at these addresses.
                        value = Math.Round(value, 2);
                        if (value > 1.9)
                            retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        else
                            retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    break;
                case 208:   //EEV Gas Type Select
                    {
                        // Only 0, 1 and 2 are mapped; any other value leaves retString empty.
                        if (value == 0) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                        else if (value == 2) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    }
                    break;
                case 209:   //Oil Level Protection Select
                    {
                        if (value == 0) retString = string.Format("{0} {1} : OFF", itemName, Res2Str("changed"));
                        else retString = string.Format("{0} {1} : ON", itemName, Res2Str("changed"));
                    }
                    break;
                case 211:   //Eco Select
                    {
                        if (value == 0) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                        else if (value == 1) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                        else if (value == 2) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mixing"));
                    }
                    break;
                case 212:   //Hot Gas Select
                    {
                        if (value == 0)
                            retString = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                        else
                            retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 214:   //PID Cool
                    {
                        // Exact equality with 0.1 marks the disabled state; every other value is
                        // printed with its unit.
                        if (value == 0.1)
                            retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 223:   //EEV DR Select
                    {
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("cycle") : Res2Str("time"));
                    }
                    break;
                case 221:   //Cond. FAN Control Select
                    {
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("normal") : Res2Str("continuity"));
                    }
                    break;
                case 238:   //COMP. Operation Select
                    {
                        // Values 0 to 3 select the four localized modes; any other value returns
                        // an empty string.
                        if (value == 0)
                            retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("door"));
                        else if (value == 2)
                            retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("be_confined"));
                        else if (value == 3)
                            retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("remote"));
                    }
                    break;
            }

            return retString;
        }

        //CheckWarningData
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // Returns -1 without touching anything when no collection is supplied. Otherwise the
            // dictionary is cleared first, so Add cannot throw on keys left from an earlier call.
            if (items == null) return -1;

            items.Clear();

            // Alarm bits sit in bytes 0x24 and 0x23 of the status data, so data must be at least
            // 0x25 bytes long. Keys 0 to 8 are fixed per bit. For example, data[0x24] = 0x11 adds
            // keys 0 (sensor) and 1 (low temperature), and the method returns 2.
            ushort target = 0x24;

            if ((data[target] & 0x01) > 0) items.Add(0, Res2Str("sensor_alarm"));            //24
            if ((data[target] & 0x10) > 0) items.Add(1, Res2Str("alarm_low_temper"));        //24
            if ((data[target] & 0x20) > 0) items.Add(2, Res2Str("alarm_high_temper"));       //24
            if ((data[target] & 0x40) > 0) items.Add(3, Res2Str("alarm_comp"));              //24
            if ((data[target] & 0x80) > 0) items.Add(4, Res2Str("fan_alarm"));               //24

            target = 0x23;

            if ((data[target] & 0x10) > 0) items.Add(5, Res2Str("lp_alarm"));                //23
            if ((data[target] & 0x20) > 0) items.Add(6, Res2Str("door"));                    //23
            if ((data[target] & 0x40) > 0) items.Add(7, Res2Str("be_confined"));             //23
            if ((data[target] & 0x80) > 0) items.Add(8, Res2Str("lp_unstable"));             //23

            // The count is the number of set alarm bits recognised above.
            return items.Count();
        }
        //CheckControllerIsRunning
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            // Bit 0 of byte 34 is the run flag; bit 1 of the same byte is read as the defrost flag
            // in UpdateUIForControllerItem.
            if ((data[34] & 0x01) > 0) return true;

            return false;
        }
        //CheckControllerIsWarning
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            // Bytes 35 and 36 are the same bytes (0x23 and 0x24) that CheckWarningData decodes.
            // Here any nonzero bit counts, including bits that CheckWarningData does not map to an
            // item.
            if (data[35] > 0 || data[36] > 0) return true;
            return false;
        }
        //TrendDataLogging & SummaryTrendData
        public void TrendDataLogging(Common.Controller controller)
        {
            // The raw reading is in tenths of a degree, so raw -185 becomes -18.5. Only slot 0 of
            // loggingDataForStatus is used by this model.
            double temper = (double)controller.recent_data[17] * 0.1;

            //Temprature Calc
            if (controller.loggingDataForStatus[0].count == 0)
            {
                // On the first sample of a period, max, min and sum are all seeded with it, so
                // leftover values from a cleared buffer never enter the comparison.
                controller.loggingDataForStatus[0].max = temper;
                controller.loggingDataForStatus[0].min = temper;
                controller.loggingDataForStatus[0].sum = temper;
            }
            else
            {
                if (temper > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = temper;
                if (temper < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = temper;
                controller.loggingDataForStatus[0].sum += temper;
            }
            // count is increased after every sample and is the divisor for the average in
            // SummaryTrendData.
            controller.loggingDataForStatus[0].count++;
        }

        /// <summary>
        /// Reduces the samples collected by TrendDataLogging into one trend item, then resets the
        /// buffer and its start time even when no samples were collected.
        /// </summary>
        public TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double max = 0, min = 0, avg = 0;
            TrendLogItems logItems = new TrendLogItems(controller);

            // With no samples the returned collection stays empty, which avoids dividing by zero.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                //Temprature
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // Average is sum over count; samples -18.5 and -18.3 give sum -36.8, count 2, avg
                // -18.4.
                avg = (double)(controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count);
                avg = Math.Round(avg, 1);
                // Stores max, avg and min under address 217. The setting value is raw
                // recent_data[0] in tenths, scaled by 0.1.
                logItems.AddTrendItem(GetTrendDataItemAddress(0), max, avg, min, (double)(controller.recent_data[0] * 0.1), true);
            }

            // Clearing here starts the next summary period, so TrendDataLogging sees count 0 and
            // seeds fresh values.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return logItems;
        }

        //ExcelPrintData
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Any exception from the layout or data writers makes the method return false.
            try
            {
                ExcelBaseLayoutForGARTEVEX3301L_24Daily(worksheet, datum, controller.Name);

                ExcelPrintDataForGARTEVEX3301L_24Daily(worksheet, datum, log);

                // Advances by two because this model uses a setting column and a measure column.
                // If an exception occurs first, datum stays unchanged.
                datum += 2;     //Increase datum for next controller report.
            }
            catch
            {
                return false;
            }

            return true;
        }

        //ExcelExportTemplate
        public ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            // The setting and measure entries share address 217 and are told apart only by the
            // boolean flag, true for the setting.
            ExcelTrendGroup trendGroup = new ExcelTrendGroup(controller.Name,
                                                             new ExcelTrenditems(Res2Str("temper"),
                                                                                new ExcelTrenditem(Res2Str("setting"), GetTrendDataItemAddress(0), true),
                                                                                new ExcelTrenditem(Res2Str("measure"), GetTrendDataItemAddress(0), false)));

            return trendGroup;
        }

        //Private functions for Excel Save
        private void ExcelBaseLayoutForGARTEVEX3301L_24Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // Builds the fixed report block for one controller. Row 4 holds the name and row 5 the
            // temperature header, each merged across columns datum and datum+1. Row 6 holds the
            // setting and measure captions. Data rows start at row 7.
            if (ws == null) return;

            int valuation;
            string address = string.Empty;

            //First column (Controller Name)
            valuation = datum + 1;
            address = ExcelCellBase.GetAddress(4, datum, 4, valuation);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            //Second column (name)
            valuation = datum; valuation++;
            address = ExcelCellBase.GetAddress(5, datum, 5, valuation);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            valuation = datum; address = ExcelCellBase.GetAddress(6, valuation);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(valuation + 1).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, valuation = valuation + 1);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(valuation + 1).Width = 6.63;

            valuation = datum + 1;
            // Draws the thin outer border from row 4 down to the last data row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across both columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, valuation), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, valuation), ExcelBorderStyle.Thin);

            //Carving
            valuation = datum + 1;
            address = ExcelCellBase.GetAddress(5, datum, 5, valuation);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            valuation = datum;
            valuation++;
            address = ExcelCellBase.GetAddress(6, datum, 6, valuation);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // A dotted right edge on the setting column separates the two value columns for the
            // whole block.
            address = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Convert.ToChar gives the char whose code is datum + 1, and assigning it to an int
            // gives back datum + 1.
            valuation = Convert.ToChar(datum + 1);
            // The loop runs one row short of the record count, so the last data row keeps the thin
            // outer border as its bottom instead of a dotted line.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, valuation);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills rows 7 onward, one per record: the setting (guide) goes in column datum and the
        /// average in column datum + 1. Records whose bSet is false leave their cells empty. The
        /// array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintDataForGARTEVEX3301L_24Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int valuation;
            string address = string.Empty;

            valuation = datum;
            valuation++;

            if (logValues.ContainsKey(GetTrendDataItemAddress(0)))
            {
                LogValue[] values = null;

                if (logValues.TryGetValue(GetTrendDataItemAddress(0), out values))
                {
                    if (values != null)
                    {
                        for (int no = 0; no < DAILY_REPORT_TOTAL_RECORD_COUNT; no++)
                        {
                            if (values[no].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + no, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[no].guide);

                                address = ExcelCellBase.GetAddress(7 + no, valuation);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[no].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lists the names of the trend series; this model has only the temperature, so the count
        /// is 1. A null list returns -1.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();

            items.Add(Res2Str("temper"));

            return items.Count();
        }

        /// <summary>
        /// Only index 0 maps to an address, 217. Any other index returns 0xFFFF, which callers
        /// receive as the invalid marker.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort retAddress = 0xFFFF;   //invalid

            if (index == 0)//Temperature (EEV)
                retAddress = (ushort)217;

            return retAddress;
        }

        public int GetPollingDataCount()
        {
            return -1;  //No additional polling data.
        }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;    //No additional polling data.
        }

        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;   //no need to anything.
        }

        //Get Page width in millimeter for printing.
        public int GetPrintPageWidth()
        {
            return 100;
        }

        //Print Function
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Layout in the page's units: the name row is 30 high and the two header rows are 20
            // each, so the first record row starts at 140. Each value cell is 50 wide, giving two
            // columns inside the 100 page width.
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();
            int notLastPageRecordCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            // The last page holds a different number of records than the others, so the loop count
            // is switched when PageNo equals the page count.
            if (PageNo == DAILY_REPORT_PAGE_COUNT) notLastPageRecordCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE; //Adjust print record items for Last Page.

            // Turns the 1-based page number into a 0-based page index; page 0 stays 0, so it
            // prints the same records as page 1.
            if (PageNo != 0) PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;
            //값을 출력하자..
            if (logValues.ContainsKey(GetTrendDataItemAddress(0)))
            {
                LogValue[] values = null;

                if (logValues.TryGetValue(GetTrendDataItemAddress(0), out values))
                {
                    if (values != null)
                    {
                        // Each page reads a slice of the array starting at PageNo *
                        // DAILY_REPORT_RECORD_COUNT_PER_PAGE. For example, page 2 starts at index
                        // DAILY_REPORT_RECORD_COUNT_PER_PAGE.
                        for (int no = 0; no < notLastPageRecordCount; no++)
                        {
                            if (values[no + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(values[no + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[no + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Records that were never set still get empty boxes, so the grid
                                // keeps the same height on every page.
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
                // When nothing was logged for the temperature address, the full page of empty
                // boxes is drawn.
                for (int no = 0; no < notLastPageRecordCount; no++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);

                    topOffset += 20;
                }
            }
        }

        //GetDetailView
        public BaseDetailView GetDetailView(Common.Controller controller)
        {
            // The detail view must have InitializeUI called before it is handed to the caller.
            BaseDetailView detailView = new DV_GARTEVEX3301LV51(controller, controller.Name);
            detailView.InitializeUI();

            return detailView;
        }

        //GetControllerItem
        public ControllerItem GetControllerItem(Controller controller)
        {
            // The labels set up four displayed values, all in degrees Celsius: temperature with
            // setting, deviation, high temperature and low temperature. UpdateUIForControllerItem
            // fills them in the same order.
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper") + " / " + Res2Str("setting"), "℃ / ℃", Res2Str("deviation"), "℃", Res2Str("high_temper"), "℃", Res2Str("low_temper"), "℃", 4, false, false, false, false);

            return item;
        }

        //NoReplyForControllerItem
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        //UpdateUIForControllerItem
        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            // Two-byte values in the packet are stored high byte first. Swapping them into buf
            // matches BitConverter's byte order on little-endian platforms. For example,
            // packet[37]=0xFF and packet[38]=0x4B give 0xFF4B = -181, shown as "-18.1℃".
            byte[] buf = new byte[2];
            Int16 temper;
            string addString = string.Empty;

            // Value1 is the measured temperature from bytes 37–38, followed by the setting from
            // bytes 3–4, both in tenths of a degree.
            buf[0] = packet[38]; buf[1] = packet[37];
            #region 190327 Temperature Setting Split for PID patch
            temper = BitConverter.ToInt16(buf, 0);
            item.Value1Current = string.Format("{0:F1}℃ / ", temper * 0.1);

            buf[0] = packet[4]; buf[1] = packet[3];
            temper = BitConverter.ToInt16(buf, 0);
            item.Value1Current += string.Format("{0:F1}℃", temper * 0.1);
            #endregion
            #region 191002
            // Value2, the deviation field, comes from bytes 5–6 in tenths of a degree.
            buf[0] = packet[6]; buf[1] = packet[5];
            temper = BitConverter.ToInt16(buf, 0);
            item.Value2Current = string.Format("{0:F1}℃", temper * 0.1);
            #endregion
            // Values 3 and 4 read converter addresses 206 and 205. They are shown only when the
            // raw value exceeds 19, that is 2.0℃ or more. Smaller values hide the field, which
            // matches the "unused" rule in GetControllingString.
            temper = Util.CalAddress.mGetConverterAddrToInt16(packet, 206);
            if (temper > 19)
            {
                item.IsShowValue3 = true;
                addString = string.Format("{0:F1}℃", temper * 0.1);
                item.Value3Current = addString;
            }
            else
            {
                item.IsShowValue3 = false;
            }

            temper = Util.CalAddress.mGetConverterAddrToInt16(packet, 205);
            if (temper > 19)
            {
                item.IsShowValue4 = true;
                addString = string.Format("{0:F1}℃", temper * 0.1);
                item.Value4Current = addString;
            }
            else
            {
                item.IsShowValue4 = false;
            }
            // Defrost is bit 1 of byte 34, next to the run flag in bit 0. Run and warning states
            // are copied from the controller object rather than decoded from this packet.
            item.IsDefrosting = (packet[34] & 0x02) > 0;
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        //For FloorPlan
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Floor plan updates are delegated to the shared floor-plan processor, with no
            // model-specific handling here.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        //RunControl
        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Run and stop are sent through the shared manager's bit-change request at address
            // 0xD7. The localized "run_handling" text and the "Run"/"Stop" labels are passed along
            // with it.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0xD7, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {

        }
    }
}
