/*
 * Handles one kind of air-quality controller by describing a single poll of 83 registers from 200
 * and four readings (PM1.0, PM2.5, PM10 and VOC) at registers 208 to 211. Received data is decoded
 * by register address, and recent_data is indexed by address minus 200. From it the class builds
 * warning lists, trend logs, list-view items and change-log text. The trend, Excel and print paths
 * all walk _mi in the same order and give each item one column, or two when UseSettingValue is
 * set, so their column positions line up. The single instance comes from Instance(), and SetClock
 * writes the PC's time back to the device.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OfficeOpenXml;
using System.Drawing.Drawing2D;
using OfficeOpenXml.Style;
using System.Windows;
using Common;
using Common.ExcelDraw;
using Util;
using System.Linq;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using static XProtocol.XProtocolManager;

namespace XProtocol.ProcessProtocol
{
    public class PT_IAQ03_V206 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton
        /// <summary>
        /// Marked volatile so a thread that reads it outside the lock in Instance() sees a fully
        /// built object.
        /// </summary>
        private static volatile PT_IAQ03_V206 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// The outer null test skips the lock once the instance exists. The inner test under
        /// syncRoot stops two threads that both saw null from each building an instance.
        /// </summary>
        public static PT_IAQ03_V206 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_IAQ03_V206();
                }
            }

            return _instance;
        }
        #endregion

        #region Constructor

        private PT_IAQ03_V206()
        {
            // One request with function 0x03 for 83 registers starting at 200 covers registers 200
            // to 282. The offsets used later, such as 214 for warnings and 278 for the VOC unit
            // code, fall inside this range.
            _polling = new List<PollingItem>
            {
                new PollingItem()
                {
                    Index = 1,
                    Function = 0x03,
                    StartAddress = 200,
                    Quantity = 83
                }
            };

            // All four items have UseSettingValue false, so each takes one column in Excel and 50
            // pixels in print, and their SettingAddress is never read.
            _mi = new List<MeasurementItem>
            {
                new MeasurementItem()
                {
                    Address = 208,
                    Name = "PM1.0",
                    Unit = "㎍/㎥",
                    Multiply = 1,
                    SettingAddress = 200,
                    UseSettingValue = false
                },
                new MeasurementItem()
                {
                    Address = 209,
                    Name = "PM2.5",
                    Unit = "㎍/㎥",
                    Multiply = 1,
                    SettingAddress = 200,
                    UseSettingValue = false
                },
                new MeasurementItem()
                {
                    Address = 210,
                    Name = "PM10",
                    Unit = "㎍/㎥",
                    Multiply = 1,
                    SettingAddress = 200,
                    UseSettingValue = false
                },
                new MeasurementItem()
                {
                    Address = 211,
                    Name = "VOC",
                    Unit = "ppb",
                    Multiply = 1,
                    SettingAddress = 200,
                    UseSettingValue = false
                },
            };
        }
        #endregion

        #region Virtual method
        /// <summary>
        /// Builds the change-log text for a written register from the caller's itemName and
        /// itemUnit. Any address not listed in a case, and a value at 261 outside 0 to 4, leaves
        /// the result empty.
        /// </summary>
        public String GetControllingString(Common.Controller controller, String itemName, String itemUnit, ushort address, double value)
        {
            string result = string.Empty;

            switch (address)
            {
                case 244:
                case 245:
                case 246:
                case 247:
                case 248:
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                case 254:
                case 262:
                case 263:
                case 264:
                case 265:
                case 266:
                case 267:
                case 268:
                case 269:
                case 270:
                case 272:
                case 274:
                case 275:
                    // e.g. itemName X, value 35 and itemUnit ppb give X, the localized "changed"
                    // text, " : " and then "35ppb".
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 255:
                case 256:
                case 257:
                case 258:
                case 259:
                    // For these registers a value of 0 is logged as the localized "unused" text
                    // instead of a number.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 261:
                    // Register 261 holds a choice code: 0 means unused, and 1 to 4 select PM1.0,
                    // PM2.5, PM10 or VOC, which is the same order as _mi.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "PM1.0");
                    else if (value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "PM2.5");
                    else if (value == 3)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "PM10");
                    else if (value == 4)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "VOC");
                    break;
            }

            return result;
        }
    
        /// <summary>
        /// Rebuilds items from the warning bit field at register 214. Keys are a running index, not
        /// bit numbers, because bit 7 is skipped. Returns -1 when items is null; otherwise returns
        /// the number of active warnings.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            items.Clear();

            int w = CalAddress.mGetConverterAddrToUInt16(data, 214);

            if ((w & 0x01) > 0) items.Add(0, Res2Str("internal_sensor_module_comm"));
            if ((w >> 1 & 0x01) > 0) items.Add(1, Res2Str("internal_sensor_module"));
            if ((w >> 2 & 0x01) > 0) items.Add(2, Res2Str("voc_sensor_comm"));
            if ((w >> 3 & 0x01) > 0) items.Add(3, Res2Str("pm10_max"));
            if ((w >> 4 & 0x01) > 0) items.Add(4, Res2Str("pm25_max"));
            if ((w >> 5 & 0x01) > 0) items.Add(5, Res2Str("pm100_max"));
            if ((w >> 6 & 0x01) > 0) items.Add(6, Res2Str("voc_max"));

            // From bit 8 on, the key is the bit number minus 1. For example, w = 0x0109 sets bits
            // 0, 3 and 8, which gives keys 0, 3 and 7 and a return value of 3.
            if ((w >> 8 & 0x01) > 0) items.Add(7, Res2Str("pm_sensor_expiration_date"));
            if ((w >> 9 & 0x01) > 0) items.Add(8, "EEPROM");
            // The localized text and the suffix are joined with no separator.
            if ((w >> 10 & 0x01) > 0) items.Add(9, Res2Str("internal_sensor_module") + "FAN SPEED HIGH");
            if ((w >> 11 & 0x01) > 0) items.Add(10, Res2Str("internal_sensor_module") + "FAN SPEED LOW");
            if ((w >> 12 & 0x01) > 0) items.Add(11, Res2Str("internal_sensor_module") + "TEMP HIGH");
            if ((w >> 13 & 0x01) > 0) items.Add(12, Res2Str("internal_sensor_module") + "TEMP LOW");

            return items.Count();
        }

        /// <summary>
        /// Reports running for any data, so the running state never depends on the packet.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            return true;
        }

        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            // True for any nonzero word, including bits 7, 14 and 15, which CheckWarningData does
            // not list. A controller can therefore be flagged as warning while CheckWarningData
            // returns 0.
            if (CalAddress.mGetConverterAddrToUInt16(data, 214) > 0) return true;
            return false;
        }
        #endregion

        #region Virtual method for Controller Information
        /// <summary>
        /// Feeds each item's current value into trend slot i, which is the item's position in _mi.
        /// SummaryTrendData reads the slots with the same indexing.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            int i = 0;
            foreach (MeasurementItem item in _mi)
            {
                // When CheckUsing is set, a value is only accumulated while the register at
                // UseAddress equals UseValue.
                if (item.CheckUsing)
                {
                    if (controller.recent_data[item.UseAddress - 200] == item.UseValue)
                    {
                        AccumTrend(controller, item.Address - 200, item.Multiply, i);
                    }
                }
                else
                {
                    // VOC is read as a 32-bit value in CDAB word order at register 211 relative to
                    // base 200, so it spans two registers. The PM items are read from a single
                    // register each.
                    if (item.Address == 211)
                    {
                        AccumTrend_Value(controller, CalAddress.mGetConverterAddrToInt32CDAB(controller.byte_recent_data, 200, 211), i);
                    }
                    else
                    {
                        AccumTrend(controller, item.Address - 200, item.Multiply, i);
                    }
                }

                ++i;
            }
        }
        /// <summary>
        /// Turns the buffered samples into a TrendLogItems summary, with one entry per item in _mi
        /// order.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            Common.TrendLogItems log = new Common.TrendLogItems(controller);

            int i = 0;
            foreach (MeasurementItem item in _mi)
            {
                // The setting value is the raw register at SettingAddress scaled by 0.1, so a raw
                // 250 gives 25.0. It is 0 when UseSettingValue is false, as it is for every item
                // here.
                StatTrendData(controller, log, item.Address, i, MultiplyToRoundNumber(item.Multiply), (item.UseSettingValue) ? controller.recent_data[item.SettingAddress - 200] * 0.1 : 0, item.UseSettingValue);
                ++i;
            }

            // The buffer is cleared only after the statistics are taken, so the next period starts
            // empty with a start time of now.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return log;
        }
        #endregion

        #region Virtual method for Excel Export
        /// <summary>
        /// Draws this controller's block starting at column datum, then advances datum by the
        /// columns used: one per item, or two for an item with a setting. Four items here move it
        /// by 4, so the next block starts right after. If an exception is thrown it returns false,
        /// and datum is left unchanged because the advance comes last.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                foreach (MeasurementItem item in _mi)
                {
                    if (item.UseSettingValue)
                        datum += 2;
                    else
                        datum += 1;
                }
            }
            catch (Exception e)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// These names and addresses repeat those in _mi but are kept as a separate list.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            ExcelTrendGroup group = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[]  {
                new ExcelTrenditems("PM1.0", 208) { horizontalWidth = 10.0 },
                new ExcelTrenditems("PM2.5", 209) { horizontalWidth = 10.0 },
                new ExcelTrenditems("PM10", 210) { horizontalWidth = 10.0 },
                new ExcelTrenditems("VOC", 211) { horizontalWidth = 10.0 }
            });

            return group;
        }

        /// <summary>
        /// Row 4 holds the merged controller name, row 5 the item names and row 6 the
        /// setting/measure labels. Rows 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT hold the data.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int totalDatum = 0;
            string cellAddress = string.Empty;

            int addr_cnt = 0;

            foreach (MeasurementItem item in _mi)
            {
                addr_cnt += item.UseSettingValue ? 2 : 1;
            }
            // addr_cnt becomes the offset of the last column, one less than the column count. Four
            // single-column items give 3, so the block spans datum to datum + 3.
            addr_cnt--;

            //Controller Name
            totalDatum = datum + addr_cnt;
            cellAddress = ExcelCellBase.GetAddress(4, datum, 4, totalDatum);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            //Alarm items
            totalDatum = datum;

            foreach (MeasurementItem item in _mi)
            {
                // The second column argument is evaluated before ++totalDatum runs, so a setting
                // item merges columns c and c + 1. The following totalDatum++ then moves past
                // both.
                cellAddress = ExcelCellBase.GetAddress(5, totalDatum, 5, (item.UseSettingValue) ? ++totalDatum : totalDatum);
                ws.Cells[cellAddress].Merge = true;
                SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item.Name);
                totalDatum++;
            }

            //Column Setting and Measure items
            totalDatum = datum;

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    cellAddress = ExcelCellBase.GetAddress(6, totalDatum);
                    SetExcelText(ws, cellAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    // Here totalDatum is used as a column number, matching the column part of the
                    // addresses.
                    ws.Column(totalDatum).Width = 9;
                    totalDatum++;
                }

                cellAddress = ExcelCellBase.GetAddress(6, totalDatum);
                SetExcelText(ws, cellAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(totalDatum).Width = 9;
                totalDatum++;
            }

            //Border
            totalDatum = datum + addr_cnt;

            // A thin outline encloses the whole block, from the name row to the last data row.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, totalDatum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, totalDatum), ExcelBorderStyle.Thin);

            totalDatum = datum + addr_cnt;

            cellAddress = ExcelCellBase.GetAddress(5, datum, 5, totalDatum);

            ws.Cells[cellAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            totalDatum = datum;
            totalDatum += addr_cnt;

            cellAddress = ExcelCellBase.GetAddress(6, datum, 6, totalDatum);
            ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            totalDatum = datum;

            cellAddress = ExcelCellBase.GetAddress(6, totalDatum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, totalDatum);
            // The first column's data rows get a dotted right edge.
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starts one column before datum so that adding each item's width lands on that item's
            // last column. With datum 2, the items here end at columns 2, 3, 4 and 5.
            totalDatum = datum - 1;

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                    totalDatum += 2;
                else
                    totalDatum++;

                cellAddress = ExcelCellBase.GetAddress(5, totalDatum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, totalDatum);
                ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

                // For a two-column item, the dotted left edge on its measure column separates it
                // from its setting column.
                if (item.UseSettingValue)
                    ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            totalDatum = datum + addr_cnt;
            // Draws dotted lines between data rows. The loop stops one short because the last
            // row's bottom edge is drawn by the outline.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cellAddress = ExcelCellBase.GetAddress(i + 7, datum, i + 7, totalDatum);
                ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each record's avg into column col at row i + 7, and records with bSet false stay
        /// blank. values must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void DrawCellData(ExcelWorksheet ws, Dictionary<ushort, Common.LogValue[]> logValues, ushort address, int col)
        {
            if (logValues.ContainsKey(address))
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue(address, out values))
                {
                    if (values != null)
                    {
                        string cellAddr = string.Empty;
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            if (values[i].bSet)
                            {
                                cellAddr = ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, cellAddr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// datum is a local copy, advanced per item the same way as in ExcelPrintData, so values
        /// land under the headers drawn by ExcelBaseLayout.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            foreach (MeasurementItem item in _mi)
            {
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);

                if (item.UseSettingValue)
                    datum += 2;
                else
                    datum++;
            }
        }
        #endregion

        #region Virtual method for Schedule
        /// <summary>
        /// Names are added in _mi order, so an index into items is the same index
        /// GetTrendDataItemAddress expects.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();

            foreach (MeasurementItem item in _mi)
            {
                items.Add(item.Name);
            }

            return items.Count();
        }
        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF marks an index past the end of _mi.
            if (_mi.Count <= index) return 0xFFFF;
            return _mi[index].Address;
        }
        #endregion

        #region Virtual method for Polling
        /// <summary>
        /// Returns -1 when there is a single polling item, as configured here; only a list with
        /// several items reports its count.
        /// </summary>
        public int GetPollingDataCount()
        {
            return (_polling.Count == 1) ? -1 : _polling.Count;
        }

        /// <summary>
        /// Only builds a request when more than one polling item exists, so with the single item
        /// configured here it returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            if (_polling.Count > 1)
            {
                if (index < _polling.Count)
                    return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);
                else
                    return null;
            }
            else
                return null;
        }

        /// <summary>
        /// Returns false for every packet.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            return false;
        }

        #endregion

        #region Virtual method for Log Print
        /// <summary>
        /// Allows 50 pixels per item and 100 for an item with a setting, so the four items here
        /// give 200.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int width = 0;

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                    width += 100;
                else
                    width += 50;
            }

            return width;
        }

        /// <summary>
        /// Draws the page top-down from y = 70: a 30-high controller name band, item names at 100,
        /// setting/measure labels at 120 and log values from 140. The x positions use the same
        /// widths as GetPrintPageWidth.
        /// </summary>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int itemWidthOffset = 0;

            int itemH = 70;

            int itemW = GetPrintPageWidth();

            int addrW = 50;

            int itemsW = addrW * 2;

            int itemHeight = 20;

            int controllerH = 30;

            //Controller Name

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, itemH, itemW, controllerH, mSFAlignmentCenter);
            itemH += controllerH;

            //Alarm Items Name

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + itemWidthOffset, itemH, itemsW, itemHeight, mSFAlignmentCenter);
                    itemWidthOffset += itemsW;
                }
                else
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + itemWidthOffset, itemH, addrW, itemHeight, mSFAlignmentCenter);
                    itemWidthOffset += addrW;
                }
            }

            itemH += itemHeight;
            itemWidthOffset = 0;

            //Sub Item : Setting and Value

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + itemWidthOffset, itemH, addrW, itemHeight, mSFAlignmentCenter);
                    itemWidthOffset += addrW;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + itemWidthOffset, itemH, addrW, itemHeight, mSFAlignmentCenter);
                    itemWidthOffset += addrW;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + itemWidthOffset, itemH, addrW, itemHeight, mSFAlignmentCenter);
                    itemWidthOffset += addrW;
                }
            }

            //Log数据本体
            itemH += itemHeight;

            //Log Values

            int valueTopOffset = itemH;

            foreach (MeasurementItem item in _mi)
            {
                // leftOffset is a local copy, so moving it right after each item does not affect
                // the caller.
                PrintLogDataItem(g, item.Address, logValues, leftOffset, itemH, item.UseSettingValue, PageNo);

                if (item.UseSettingValue)
                    leftOffset += itemsW;
                else
                    leftOffset += addrW;

            }
        }
        #endregion

        #region Virtual method for Detail status
        public BaseDetailView GetDetailView(Common.Controller controller)
        {
            // InitializeUI runs before the view is returned, so the caller gets a view that is
            // already built.
            BaseDetailView view = new DV_IAQ03_V206(controller);
            view.InitializeUI();

            return view;
        }

        public ControllerItem GetControllerItem(Common.Controller controller)
        {
            string unit = string.Empty;

            // recent_data[78] is register 278, the same unit code read in
            // UpdateUIForControllerItem. A value of 0 means ppb, 1 means ppm, and any other value
            // gives ㎍/㎥.
            if (controller.recent_data[78] == 0) unit = "ppb";
            else if (controller.recent_data[78] == 1) unit = "ppm";
            else unit = "㎍/㎥"; //미사용 

            // Each PM value starts as a "-" placeholder with its unit until
            // UpdateUIForControllerItem fills it in.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, "PM1.0", "-" + "㎍/㎥", "PM2.5", "-" + "㎍/㎥", "PM10", "-" + "㎍/㎥", "VOC", unit, 4, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] tempByte = new byte[2];
            string unitValue = string.Empty;
            string measureValue = string.Empty;

            // Register 278 is read up to twice for the VOC unit, using the same code mapping as
            // GetControllerItem.
            if (CalAddress.mGetConverterAddrToInt16(packet, 278) == 0) measureValue = "ppb";
            else if (CalAddress.mGetConverterAddrToInt16(packet, 278) == 1) measureValue = "ppm";
            else measureValue = "㎍/㎥"; //미사용 

            // Each value is shown as the number, a hyphen and the unit, so 12 gives "12-㎍/㎥".
            item.Value1Current = string.Format("{0}-{1}", CalAddress.mGetConverterAddrToInt16(packet, 208), "㎍/㎥");
            item.Value2Current = string.Format("{0}-{1}", CalAddress.mGetConverterAddrToInt16(packet, 209), "㎍/㎥");
            item.Value3Current = string.Format("{0}-{1}", CalAddress.mGetConverterAddrToInt16(packet, 210), "㎍/㎥");
            // VOC uses the same 32-bit CDAB read as TrendDataLogging, with the unit chosen above.
            item.Value4Current = string.Format("{0}-{1}", CalAddress.mGetConverterAddrToInt32CDAB(packet, 200, 211), measureValue);
            item.IsRunning = true;
            // The warning state is copied from the controller rather than decoded from this
            // packet.
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Floor-plan panels are updated by the shared BaseFPPProcess instance, not by this
            // class.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        public void RunControl(Common.Controller controller, bool bRun)
        {

        }

        /// <summary>
        /// Writes the PC's local time through GetFC16Packet to six registers from 200, in the order
        /// hour, minute, second, day, month and year minus 2000.
        /// </summary>
        public void SetClock(Common.Controller controller)
        {
            DateTime currentTime = DateTime.Now;

            byte[] data = GetFC16Packet(controller.ID, 200, new int[] { currentTime.Hour, currentTime.Minute, currentTime.Second, currentTime.Day, currentTime.Month, (currentTime.Year - 2000) });

            // When no packet is built, no command is queued for the controller.
            if (data == null) return;

            XProtocolManager.Instance().SetCommandForController(controller, data, data.Length);
        }
    }

}
