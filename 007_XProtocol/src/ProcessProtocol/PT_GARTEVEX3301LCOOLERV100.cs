/*
 * Serves as the protocol handler for one controller model and plugs into the program through
 * IProcessProtocolData, using a single shared instance. It turns register writes into change-log
 * text, and it reads warning bits and the run bit from a polled byte buffer through CalAddress.
 * TrendDataLogging adds temperature samples into controller.loggingDataForStatus[0].
 * SummaryTrendData turns that running total into a max/avg/min item for address 217 and then
 * empties the buffer, so the two methods must be called in that order for each period. The same
 * address 217 daily log is written out to Excel columns and to printed pages. A list-row
 * ControllerItem is built once and then refreshed from raw packet bytes, and the polling and
 * receive-check members do no work.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Drawing;
using System.Collections.Generic;
using XControls;
using XProtocol.FPContainer;
using Common;
using System.Linq;
using Util;
using XProtocol.FPPProcess;
using XProtocol.DetailView;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Holds no per-controller state of its own; all state lives on the Controller passed to each
    /// call.
    /// </summary>
    public class PT_GARTEVEX3301LCOOLERV100 : BaseProcessProtocolData, IProcessProtocolData
    {

        #region singleton
        /// <summary>
        /// volatile so that a thread reading _instance outside the lock sees a fully constructed
        /// object.
        /// </summary>
        private static volatile PT_GARTEVEX3301LCOOLERV100 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the instance exists. The
        /// inner test stops a second instance when two threads make the first call at the same
        /// time.
        /// </summary>
        public static PT_GARTEVEX3301LCOOLERV100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new PT_GARTEVEX3301LCOOLERV100();
                    }
                }
            }
            return _instance;
        }
        #endregion
        #region IProcessProtocolData 멤버



        /// <summary>
        /// Builds the change-log text "{item} {changed} : {value}{unit}" for a written register,
        /// with special labels for some addresses. Any address not listed, or a listed code with no
        /// match, returns an empty string.
        /// </summary>
        public String GetControllingString(Controller controller, String itemName, String itemUnit, ushort address, double value)
        {
            String desc = string.Empty;

            switch (address)
            {
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                    desc = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 234:
                case 235:
                    desc = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // For these registers a written 0 is shown as the "unused" label instead of a
                // number.
                case 207:
                case 210:
                case 213:
                case 222:
                case 236:
                case 237:
                case 238:
                case 239:
                case 240:
                    if (value == 0)
                        desc = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        desc = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // The value is rounded to two decimals first, so 1.9 prints "unused" and 1.95
                // prints the number. The list row hides the same two registers when their raw
                // value is 19 or less, and one tenth of 19 is 1.9.
                case 205:
                case 206:
                    value = Math.Round(value, 2);
                    if (value > 1.9)
                        desc = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    else
                    {
                        desc = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    break;

                // Only 0, 1 and 2 have labels; any other value leaves desc empty.
                case 208:
                    if (value == 0)
                        desc = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        desc = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 2)
                        desc = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    break;

                // Any nonzero value, not only 1, is reported as ON.
                case 209:
                    if (value == 0)
                        desc = string.Format("{0} {1} : OFF", itemName, Res2Str("changed"));
                    else
                        desc = string.Format("{0} {1} : ON", itemName, Res2Str("changed"));
                    break;

                // As with 208, values other than 0, 1 or 2 give an empty description.
                case 211:
                    if (value == 0)
                        desc = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        desc = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else if (value == 2)
                        desc = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mixing"));
                    break;

                // This is an exact double comparison: only a value equal to the literal 0.10
                // prints "unused", and any other value prints as a number.
                case 214:
                    if (value == 0.10)
                        desc = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        desc = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // 0 selects the "cycle" label and every other value selects "time".
                case 223:
                    desc = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("cycle") : Res2Str("time"));
                    break;
            }

            return desc;
        }

        /// <summary>
        /// Reads the 16-bit word at address 216 and adds one entry per set bit, keyed 0 to 6. It
        /// returns the entry count, or -1 when items is null. For example, the word 0x0021 adds
        /// keys 0 and 5 and returns 2. Bit 0x0040 is not tested, so the key after 5 comes from bit
        /// 0x0080.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Cleared first because Dictionary.Add throws on a key already present when the caller
            // reuses the dictionary.
            items.Clear();

            ushort uInt16Value = CalAddress.mGetConverterAddrToUInt16(data, 216);


            if ((uInt16Value & 0x0001) > 0) items.Add(0, "온도센서");
            if ((uInt16Value & 0x0002) > 0) items.Add(1, "도어1경보");
            if ((uInt16Value & 0x0004) > 0) items.Add(2, "도어2경보");
            if ((uInt16Value & 0x0008) > 0) items.Add(3, "감금경보");
            if ((uInt16Value & 0x0010) > 0) items.Add(4, "저온경보");
            if ((uInt16Value & 0x0020) > 0) items.Add(5, "고온경보");
            if ((uInt16Value & 0x0080) > 0) items.Add(6, "팬경보");
            

            return items.Count();
        }


        /// <summary>
        /// The controller counts as running when bit 0 of the byte at idx + 1 for address 215 is
        /// set. Address 215 is the same register RunControl writes.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int idx = CalAddress.mGetConverterAddressPos(215);

            //Run/Stop
            if ((data[idx + 1] & 0x01) > 0)
                return true;

            return false;

        }

        /// <summary>
        /// Tests both raw bytes of address 216. Any set bit counts, including bits CheckWarningData
        /// does not list, so this can return true while CheckWarningData returns 0.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int idx = CalAddress.mGetConverterAddressPos(216);

            if (data[idx] > 0 || data[idx + 1] > 0)
                return true;

            return false;
        }



        /// <summary>
        /// recent_data[17] is scaled by 0.1 to a temperature. The first sample of a period seeds
        /// max, min and sum; later samples widen max/min and add to sum. Samples 21.5 then 23.0
        /// give max 23.0, min 21.5, sum 44.5 and count 2.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double temper = 0.0;

            temper = controller.recent_data[17] * 0.1;

            // A count of 0 means the buffer was just cleared, so the old max/min must not be
            // compared against.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = temper;
                controller.loggingDataForStatus[0].min = temper;
                controller.loggingDataForStatus[0].sum = temper;
            }
            else
            {
                if (temper > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = temper;

                if (temper < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = temper;

                controller.loggingDataForStatus[0].sum += temper;
            }

            controller.loggingDataForStatus[0].count++;
        }

        /// <summary>
        /// Returns one trend item for address 217 with max, avg and min rounded to one decimal,
        /// where avg is sum / count. Sum 66.0 over 3 samples gives 22.0. recent_data[0] scaled by
        /// 0.1 is passed as the extra value.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;

            TrendLogItems ret = new TrendLogItems(controller);

            // With no samples, no item is added; this also avoids dividing by a zero count.
            if (controller.loggingDataForStatus[0].count > 0)
            {

                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                avg = (controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count);
                avg = Math.Round(avg, 1);
                ret.AddTrendItem(217, max, avg, min, controller.recent_data[0] * 0.1, true);
            }


            #region initialize Logging Buffer
            // Runs whether or not samples existed, so the next period starts empty and a second
            // call right away returns no item.
            controller.ClearLoggingBuffer();

            controller.first_data_logging_time = DateTime.Now;
            #endregion



            return ret;
        }

        /// <summary>
        /// Draws the header and then the data at position datum, and on success moves datum on by 2
        /// for the next controller. An exception returns false and leaves datum unchanged, though
        /// cells already written stay on the sheet.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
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
        /// Describes one "temper" group holding two series, both read from address 217 and told
        /// apart only by the boolean flag.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelDraw.ExcelTrendGroup etg = new ExcelDraw.ExcelTrendGroup(
                controller.Name,
                new ExcelDraw.ExcelTrenditems[]
                {
                    new ExcelDraw.ExcelTrenditems(Res2Str("temper"),
                        new ExcelDraw.ExcelTrenditem[]
                        {
                            new ExcelDraw.ExcelTrenditem(Res2Str("setting"),   217, true),
                            new ExcelDraw.ExcelTrenditem(Res2Str("measure"),   217, false),
                        }
                    )

                }
            );

            return etg;
        }

        /// <summary>
        /// EPPlus GetAddress takes the row first, so datum is a column index. Each controller uses
        /// columns datum and datum + 1. Row 4 holds the name, row 5 the title, row 6 the
        /// setting/measure labels, and rows from 7 on hold records.
        /// </summary>
        private void ExcelBaseLayoutForGARTEVEX3301L_24Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            ///////////////////////////////////////////////////////////////////////////////
            /// Excel base layout and controller header name
            /// 
            if (ws == null) return;

            int row = 0;
            
            string excelCell = String.Empty;


            row = datum + 1;
            // Merges row 4 across both columns of this controller for its name.
            excelCell = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[excelCell].Merge = true;
            SetExcelText(ws, excelCell, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);



            #region TITLE
            row = datum;
            row++;
            // Merges row 5 across the controller's two columns for the temperature title.
            excelCell = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[excelCell].Merge = true;
            SetExcelText(ws, excelCell, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            row = datum;
            excelCell = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, excelCell, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row + 1).Width = 6.63;

            excelCell = ExcelCellBase.GetAddress(6, (row += 1));
            SetExcelText(ws, excelCell, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row + 1).Width = 6.63;


            row = datum + 1;
            // Passes the corner cells of rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across
            // columns datum and datum + 1, framing the whole block in thin lines.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, row),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);
            #endregion



            #region ROW HEADER 1
            row = datum + 1;
            excelCell = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[excelCell].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[excelCell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;


            row = datum;
            row++;
            excelCell = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[excelCell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            #endregion

            #region ROW HEADER 2
            // The dotted right edge on column datum, from row 6 to the last record row, separates
            // the setting values from the measured values.
            excelCell = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);//width
            ws.Cells[excelCell].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            row = Convert.ToChar(datum + 1);
            // Runs one fewer time than the record count, so the last record row gets no dotted
            // bottom line.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                excelCell = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[excelCell].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
            #endregion
        }

        /// <summary>
        /// For record i it writes guide at row i + 7, column datum, and avg at row i + 7, column
        /// datum + 1. Records whose bSet is false stay blank. The array must hold at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries; otherwise the exception makes ExcelPrintData
        /// return false.
        /// </summary>
        private void ExcelPrintDataForGARTEVEX3301L_24Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int row = 0;
            
            string excelCell = String.Empty;


            #region DATA
            // row here is the second column (datum + 1), which holds the averages.
            row = datum;
            row++;
            if (logValues.ContainsKey(217))
            {
                LogValue[] items = null;
                logValues.TryGetValue(217, out items);
                if (items != null)
                {
                    for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                    {
                        if (items[i].bSet)
                        {
                            excelCell = ExcelCellBase.GetAddress(i + 7, datum);//guide
                            SetExcelText(ws, excelCell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[i].guide);

                            excelCell = ExcelCellBase.GetAddress(i + 7, row);//avg
                            SetExcelText(ws, excelCell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[i].avg);
                        }
                    }
                }
            }

            #endregion
        }



        /// <summary>
        /// Lists a single trend series, and its index 0 matches address 217 in
        /// GetTrendDataItemAddress.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<String> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xffff is returned for any index other than 0.
            ushort ret = 0xffff;

            if (index == 0)
                ret = 217;

            return ret;
        }



        /// <summary>
        /// This handler sends no polling requests of its own: count -1, no packet, and every
        /// received packet is rejected.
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
        /// Prints one page of a two-column table. It draws a 30-unit-high name, a 20-unit title, a
        /// 20-unit header, and then a 20-unit row per record, each column 50 units wide, starting
        /// at y = 70.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int printOffsetY = 70;
            int printPageWidth = GetPrintPageWidth();

            int recordCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // The final-page test uses the page number as passed in, before it is turned into a
            // zero-based index.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
            {
                recordCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            }

            // Page 2 becomes index 1, so its records start at DAILY_REPORT_RECORD_COUNT_PER_PAGE.
            // Page 0 stays 0.
            if (PageNo != 0)
                PageNo--;//인쇄하는 용지 페이지(절대 페이지)

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, printOffsetY, printPageWidth, 30, mSFAlignmentCenter);
            printOffsetY += 30;


            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, printOffsetY, 100, 20, mSFAlignmentCenter);
            printOffsetY += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, printOffsetY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, printOffsetY, 50, 20, mSFAlignmentCenter);
            printOffsetY += 20;

            if (logValues.ContainsKey(217))
            {
                LogValue[] items = null;
                logValues.TryGetValue(217, out items);
                if (items != null)
                {
                    for (int i = 0; i < recordCount; i++)
                    {
                        // A record with bSet false still draws its two empty boxes, so every row
                        // keeps the same height.
                        if (items[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                        {
                            DrawTextWithRect(items[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, printOffsetY, 50, 20, mSFAlignmentCenter);
                            DrawTextWithRect(items[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, printOffsetY, 50, 20, mSFAlignmentCenter);
                        }
                        else
                        {
                            g.DrawRectangle(Pens.Black, leftOffset, printOffsetY, 50, 20);
                            g.DrawRectangle(Pens.Black, leftOffset + 50, printOffsetY, 50, 20);
                        }
                        printOffsetY += 20;
                    }
                }
            }
            else
            {
                for (int i = 0; i < recordCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, printOffsetY, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, printOffsetY, 50, 20);
                    printOffsetY += 20;
                }
            }
        }



        /// <summary>
        /// InitializeUI is called before the view is returned, so callers get a view that is ready
        /// to show.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView dv = new DV_GARTEVEX3301LCOOLERV100(controller, controller.Name);
            dv.InitializeUI();

            return dv;
        }

        /// <summary>
        /// Sets the four value captions and units for the list row: temperature/setting, deviation,
        /// high and low temperature.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {

            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper") + " / " + Res2Str("setting"),
                "℃ / ℃",
                "냉방편차",
                "℃",
                Res2Str("high_temper"),
                "℃",
                Res2Str("low_temper"),
                "℃",
                4, false, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }


        /// <summary>
        /// Each pair of bytes is swapped into buf, so on a little-endian host the lower packet
        /// index is the high byte of a signed value in tenths. For example, bytes 0x00, 0xD7 give
        /// 215, which shows as "21.5℃", and 0xFF, 0x9C gives -100, which shows as "-10.0℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] buf = new byte[2];
            short sInt16Value = 0;

            buf[0] = packet[38];
            buf[1] = packet[37];
            sInt16Value = BitConverter.ToInt16(buf, 0);
            // Value1 shows the temperature from bytes 37–38 followed by the one from bytes 3–4.
            item.Value1Current = string.Format("{0:F1}℃ / ", sInt16Value * 0.1);


            buf[0] = packet[04];
            buf[1] = packet[03];
            sInt16Value = BitConverter.ToInt16(buf, 0);
            item.Value1Current += string.Format("{0:F1}℃", sInt16Value * 0.1);

            buf[0] = packet[06];
            buf[1] = packet[05];
            sInt16Value = BitConverter.ToInt16(buf, 0);
            item.Value2Current = string.Format("{0:F1}℃", sInt16Value * 0.1);


            // Values 3 and 4 are shown only when the raw value is above 19. A raw 20 shows "2.0℃",
            // while 19 or less hides the value.
            sInt16Value = CalAddress.mGetConverterAddrToInt16(packet, 206);
            if (sInt16Value > 19)
            {
                item.IsShowValue3 = true;
                string str = string.Format("{0:F1}℃", sInt16Value * 0.1);
                item.Value3Current = str;
            }
            else
            {
                item.IsShowValue3 = false;
            }



            sInt16Value = CalAddress.mGetConverterAddrToInt16(packet, 205);
            if (sInt16Value > 19)
            {
                item.IsShowValue4 = true;
                string str = string.Format("{0:F1}℃", sInt16Value * 0.1);
                item.Value4Current = str;
            }
            else
            {
                item.IsShowValue4 = false;
            }


            // Bit 0x02 of byte 34 marks defrosting.
            item.IsDefrosting = (packet[34] & 0x02) > 0;

            // The running and warning flags are copied from the controller and are not decoded
            // from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }


        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // The floor-plan panel is updated entirely by the shared BaseFPPProcess handler.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);// 기본 클래스에서 처리...
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Writes the run/stop bit of register 215, the same register CheckControllerIsRunning
            // reads, using "Run" and "Stop" as the log labels.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)215, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// This model has no clock setting, so the call does nothing.
        /// </summary>
        public void SetClock(Controller controller)
        {
        }


        #endregion


    }
}
