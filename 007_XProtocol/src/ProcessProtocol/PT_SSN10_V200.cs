/*
 * Implements a protocol for a controller with four temperature sensors and an average reading,
 * exposing them as five measurement items at registers 201 to 205, each scaled by 0.1. A lazily
 * created shared instance serves the monitoring code, which calls these methods with raw register
 * data to decode alarms, phrase setting-change messages, refresh the summary tile and floor-plan
 * panel, and collect trend samples. TrendDataLogging accumulates samples that SummaryTrendData
 * later turns into statistics before clearing the controller's buffer. The Excel and print
 * routines lay out one column per measurement item and must agree on those widths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Drawing;
using OfficeOpenXml;
using System.Windows.Media;
using Common;
using XProtocol.FPContainer;
using OfficeOpenXml.Style;
using XControls;

namespace XProtocol.ProcessProtocol
{
    public class PT_SSN10_V200 : BaseProcessProtocolData, IProcessProtocolData
    {
        private static volatile PT_SSN10_V200 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Returns the shared instance, creating it on first use; the second null check inside the
        /// lock stops two threads that both saw null from each constructing one.
        /// </summary>
        public static PT_SSN10_V200 Instance()
        {
            if (_instance == null)
            {
                /// thread lock for thread-safe
                lock (syncRoot) { if (_instance == null) _instance = new PT_SSN10_V200(); }
            }
            return _instance;
        }

        /// <summary>
        /// Protocol for controller SSN10_V200
        /// </summary>
        public PT_SSN10_V200() : base()
        {
            // The order of this list sets the index used by the trend logging, print and Excel
            // routines, so inserting an item shifts every index after it.
            _mi = new List<MeasurementItem>();
            _mi.Add(new MeasurementItem() { Address = 201, Name = Res2Str("temper1"), Unit = "℃", Multiply = 0.1, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 202, Name = Res2Str("temper2"), Unit = "℃", Multiply = 0.1, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 203, Name = Res2Str("temper3"), Unit = "℃", Multiply = 0.1, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 204, Name = Res2Str("temper4"), Unit = "℃", Multiply = 0.1, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 205, Name = Res2Str("avg_temp"), Unit = "℃", Multiply = 0.1, UseSettingValue = false });
        }

        #region Interface function
        /// <summary>
        /// Get Controlling Item string.
        /// (ex) fan speed changed! : High
        /// (ex) Background temperature changed! : 12℃
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="itemName"></param>
        /// <param name="itemUnit"></param>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            // Addresses with no matching case fall through the switch, so the method returns an
            // empty string for them.
            String str = String.Empty;

            switch (address)
            {
                // Each case label evaluates to the register shown beside it, for example (246 -
                // 25) + 1 = 222; these registers format the new value and unit as they are.
                case ((246 - 25) + 1) /*222*/:
                case ((247 - 25) + 1) /*223*/:
                case ((248 - 25) + 1) /*224*/:
                case ((249 - 25) + 1) /*225*/:
                case ((250 - 25) + 1) /*226*/:
                case ((251 - 25) + 1) /*227*/:
                case ((252 - 25) + 1) /*228*/:
                case ((253 - 25) + 1) /*229*/:
                case ((254 - 25) + 1) /*230*/:
                case ((255 - 25) + 1) /*231*/:
                case ((256 - 25) + 1) /*232*/:
                case ((257 - 25) + 1) /*233*/:
                case ((260 - 25) + 1) /*236*/:
                case ((261 - 25) + 1) /*237*/:
                case ((262 - 25) + 1) /*238*/:
                case ((263 - 25) + 1) /*239*/:
                case ((266 - 25) + 1) /*242*/:
                case ((267 - 25) + 1) /*243*/:
                case ((268 - 25) + 1) /*244*/:
                case ((269 - 25) + 1) /*245*/:

                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Registers 234 and 235 treat -45.1 as a marker for an unused setting and show the
                // "unused" text in place of a number; the comparison is exact equality on the
                // double.
                case ((258 - 25) + 1) /*234*/:
                case ((259 - 25) + 1) /*235*/:
                    if (value == ((double)-45.1))
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else
                    {
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // Register 240 uses -0.1 as its unused marker, again compared by exact equality.
                case ((264 - 25) + 1) /*240*/:
                    if (value == -0.1)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else
                    {
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // Register 241 is an input-type selector: 0 shows the "voltage" resource text, 1
                // shows "0~5V", and any other value shows "1~5V".
                case ((265 - 25) + 1) /*241*/:
                    if (value == 0)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("voltage"));
                    }
                    else if (value == 1)
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "0~5V");
                    }
                    else
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "1~5V");
                    }
                    break;
            }

            return str;
        }

        /// <summary>
        /// Check the status for warining.
        /// </summary>
        /// <param name="data">Real data</param>
        /// <param name="items">Dictionay item. Key is a unique id. If it is -1, it is a state. The Value is warning string message.</param>
        /// <returns>-1:failed, Over 0:Warning Count</returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null dictionary returns -1 before any data is read; otherwise the dictionary is
            // emptied so it only holds this call's warnings.
            if (items == null) return -1;

            items.Clear();

            // The alarm word sits at register 219; the byte after its position carries sensor
            // alarms (keys 0-3) and low-temperature flags (keys 4-7), and the byte at the position
            // carries high-temperature flags (keys 8-11). For example, 0x11 at the second byte and
            // 0x02 at the first add keys 0, 4 and 9 and return 3.
            int alarmAddress = Util.CalAddress.mGetConverterAddressPos(219);
            if ((data[alarmAddress + 1] & 0x01) > 0)
                items.Add(0, Res2Str("sensor1_alram"));
            if ((data[alarmAddress + 1] & 0x02) > 0)
                items.Add(1, Res2Str("sensor2_alram"));
            if ((data[alarmAddress + 1] & 0x04) > 0)
                items.Add(2, Res2Str("sensor3_alram"));
            if ((data[alarmAddress + 1] & 0x08) > 0)
                items.Add(3, Res2Str("sensor4_alram"));
            if ((data[alarmAddress + 1] & 0x10) > 0)
                items.Add(4, Res2Str("sensor1_low_temp"));
            if ((data[alarmAddress + 1] & 0x20) > 0)
                items.Add(5, Res2Str("sensor2_low_temp"));
            if ((data[alarmAddress + 1] & 0x40) > 0)
                items.Add(6, Res2Str("sensor3_low_temp"));
            if ((data[alarmAddress + 1] & 0x80) > 0)
                items.Add(7, Res2Str("sensor4_low_temp"));
            if ((data[alarmAddress] & 0x01) > 0)
                items.Add(8, Res2Str("sensor1_high_temp"));
            if ((data[alarmAddress] & 0x02) > 0)
                items.Add(9, Res2Str("sensor2_high_temp"));
            if ((data[alarmAddress] & 0x04) > 0)
                items.Add(10, Res2Str("sensor3_high_temp"));
            if ((data[alarmAddress] & 0x08) > 0)
                items.Add(11, Res2Str("sensor4_high_temp"));

            // Returns the number of raised flags, between 0 and 12.
            return items.Count();
        }


        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Reports the controller as running for every packet; the data is not examined.
            return true;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // 알람이 발생했다면 1이 된다.
            int addr = Util.CalAddress.mGetConverterAddressPos(219);
            // Checks four consecutive bytes starting at the register 219 position, and any nonzero
            // bit among them marks a warning, not only the twelve bits that CheckWarningData maps
            // to messages.
            if (data[addr] > 0 || data[addr + 1] > 0 || data[addr + 2] > 0 || data[addr + 3] > 0)
                return true;

            return false;
        }

        public void TrendDataLogging(Controller controller)
        {
            // temp shifted by i builds the per-sensor bit mask, so item i is tested against bit i
            // of recent_data[21].
            int temp = 0x01;
            int i = 0;
            // Bit 0x20 of recent_data[16] switches between per-sensor gating and gating on any
            // sensor.
            bool useAvgTemp = (controller.recent_data[16] & 0x20) > 0;

            foreach (var v in _mi)
            {
                // With the flag set, each of the four sensor items is logged only when its own bit
                // in recent_data[21] is set; the average item at 205 always takes the else branch.
                // For example, 0x05 logs items 0 and 2, resets items 1 and 3, and logs the average
                // because 0x05 & 0x0F is nonzero.
                if (useAvgTemp && v.Address != 205 /*TEMP_AVG_TEMP*/)
                {
                    if ((controller.recent_data[21] & ((int)(temp << i))) > 0)
                    {
                        // Address minus 200 gives 1 to 5, the register offset AccumTrend receives,
                        // while i selects the matching logging slot.
                        AccumTrend(controller, v.Address - 200, v.Multiply, i);
                    }
                    else
                    {
                        //remove count
                        controller.loggingDataForStatus[i].count = 0;
                    }
                }
                else
                {
                    // When no sensor bit in the low four bits is set, the sample is skipped and
                    // the slot's count is reset to zero.
                    if ((controller.recent_data[21] & 0x0F) > 0) //모두 0이 아니면.
                    {
                        AccumTrend(controller, v.Address - 200, v.Multiply, i);
                    }
                    else
                    {
                        //remove count
                        controller.loggingDataForStatus[i].count = 0;
                    }
                }
                // i must advance on every iteration so it stays aligned with the position in the
                // measurement list and the controller's logging slots.
                i++;
            }
        }

        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems logItems = new TrendLogItems(controller);

            int i = 0;
            foreach (var v in _mi)
            {
                // Statistics are computed for every item from the accumulated samples before the
                // buffer is cleared below; clearing first would leave nothing to summarise.
                StatTrendData(controller, logItems, _mi[i].Address, i, 1, 0, false);
                i++;
            }

            controller.ClearLoggingBuffer();

            // Restarts the logging window so the next summary covers only samples collected after
            // this one.
            controller.first_data_logging_time = DateTime.Now;

            return logItems;
        }

        #region Excel Export: function
        /// <summary>
        /// Excel print for Daily Report.
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="datum"></param>
        /// <returns></returns>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Draws the layout and the values for one controller; any exception yields false and
            // leaves datum unchanged, because the advance follows both calls.
            try
            {
                //base layout
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);

                //print data
                ExcelPrintDataForDaily(worksheet, datum, log);

                // Moves datum to where the next controller's block starts; 5 matches the five
                // measurement items, each taking one column because none uses a setting value.
                datum += 5;
            }
            catch { return false; }

            return true;
        }


        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Builds one trend group titled with the controller name, holding one entry per
            // measurement item with a single "measure" series at the item's register.
            Common.ExcelDraw.ExcelTrendGroup etg = new Common.ExcelDraw.ExcelTrendGroup();
            etg.GroupTitle = controller.Name;

            foreach (var v in _mi)
            {
                Common.ExcelDraw.ExcelTrenditems eti = new Common.ExcelDraw.ExcelTrenditems(v.Name,
                    new Common.ExcelDraw.ExcelTrenditem[] { 
					new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), (UInt16)v.Address) });
                etg.list.Add(eti);
            }

            return etg;
        }

        /// <summary>
        /// Excel-Base 레이아웃을 구성한다.
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int row;

            string addr = String.Empty;

            // Adds two columns for an item with a setting value and one otherwise, then subtracts
            // one, giving the offset of the block's last column. Five plain items give 4, so the
            // block spans columns datum to datum + 4.
            int rowCount = 0;

            foreach (var v in _mi)
            {
                rowCount += (v.UseSettingValue) ? 2 : 1;
            }
            rowCount--;

            row = datum + rowCount;

            // GetAddress takes the row first, so datum and the variable named row hold column
            // numbers here: row 4 gets the controller name merged across the block's columns.
            addr = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10.0f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum - 1;
            foreach (var v in _mi)
            {
                // Row 5 receives each item's name, one column per item, starting at column datum.
                addr = ExcelCellBase.GetAddress(5, ++row, 5, row);
                ws.Cells[addr].Merge = true;
                SetExcelText(ws, addr, 10.0f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, v.Name);
            }

            row = datum - 1;
            for (int i = 0; i < _mi.Count(); i++)
            {
                // Row 6 receives a "measure" label under each item, and the column width is set
                // for the same column index.
                addr = ExcelCellBase.GetAddress(6, ++row);
                SetExcelText(ws, addr, 9.0f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(row).Width = 6.63;
            }

            row = datum + rowCount;

            // Draws a thin frame from row 4 down to the last record row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across the whole block.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                ExcelBorderStyle.Thin);

            row = datum + rowCount;
            // Thin lines above and below the item-name row separate it from the title and the
            // header row.
            addr = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row += rowCount;
            addr = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum + 1;
            // Puts a dotted left border on column datum + 1 from row 6 to the last record row,
            // separating the first item's column from the second.
            addr = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            row = datum - 1;
            // Steps one or two columns per item and draws a thin right border down that column
            // from row 5, closing off each item; items with setting values also get a dotted left
            // border between their setting and measurement columns.
            foreach (var v in _mi)
            {
                if (v.UseSettingValue) row += 2;
                else row += 1;
                addr = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
                ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if (v.UseSettingValue) ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            }

            row = datum + rowCount;
            // Dotted bottom borders run from row 7 through the second-to-last record row, since
            // the frame drawn above already closes the last row.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                addr = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Excel Print data function for daily report
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            // Advances datum by the same one or two columns per item as the layout, so each item's
            // log values land under their own header; datum is a copy, so the caller's value is
            // unaffected.
            foreach (var v in _mi)
            {
                ExcelPrintLogValues(ws, logValues, v.Address, datum, v.UseSettingValue);
                if (v.UseSettingValue) datum += 2;
                else datum++;
            }
        }
        #endregion

        /// <summary>
        /// Get List of data to be used for trend graph.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // A null list returns -1; otherwise the list is refilled with the item names in
            // measurement-list order, so position i matches GetTrendDataItemAddress(i).
            if (items == null) return -1;

            items.Clear();

            foreach (var v in _mi)
            {
                items.Add(v.Name);
            }

            return items.Count();
        }

        public UInt16 GetTrendDataItemAddress(int index)
        {
            // An index at or past the end of the list returns 0xFFFF in place of a register
            // address.
            if (_mi.Count <= index)
                return 0xFFFF;

            return _mi[index].Address;
        }

        public int GetPollingDataCount()
        {
            // Returns -1, as this protocol defines no polling requests; GetPollingData and
            // CheckRecvData below likewise return null and false.
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        /// <summary>
        /// Check the receive data from controller.
        /// </summary>
        /// <param name="packet">receive packet</param>
        /// <param name="length">Packet length</param>
        /// <returns></returns>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        public int GetPrintPageWidth()
        {
            // Each item takes 50 units, or 100 with a setting value, so the five plain items give
            // a page width of 250.
            int width = 0;
            foreach (var v in _mi)
            {
                if (v.UseSettingValue) width += 100;
                else width += 50;
            }
            return width;
        }


        /// <summary>
        ///  인쇄시 출력될 프로토콜별 내용
        /// </summary>
        /// <param name="g"></param>
        /// <param name="controller"></param>
        /// <param name="logValue"></param>
        /// <param name="leftOffset"></param>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Rows are stacked from y = 70: the controller title is 30 high, then item names at y
            // = 100, column headers at y = 120, and data from y = 140.
            int x = 0, y = 70;

            int width = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont,
                leftOffset, y, width, 30, mSFAlignmentCenter);


            y += 30;

            // Items with setting values take two 50-wide columns under one 100-wide name; the same
            // widths are used in the header and data loops below so columns line up.
            foreach (var v in _mi)
            {
                if (v.UseSettingValue)
                {
                    DrawTextWithRect(v.Name, g, mNormalFont,
                        leftOffset + x, y, 100, 20, mSFAlignmentCenter);
                    x += 100;
                }
                else
                {
                    DrawTextWithRect(v.Name, g, mNormalFont,
                        leftOffset + x, y, 50, 20, mSFAlignmentCenter);
                    x += 50;
                }
            }

            y += 20;

            x = 0;
            foreach (var v in _mi)
            {
                if (v.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + x, y, 50, 20, mSFAlignmentCenter);
                    x += 50;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + x, y, 50, 20, mSFAlignmentCenter);
                    x += 50;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + x, y, 50, 20, mSFAlignmentCenter);
                    x += 50;
                }
            }
            // x resets so the data columns start again at the left edge under the headers.
            x = 0;

            //인쇄할 테이블 DATA
            y += 20;
            int temp_y = y;

            //첫번째 컬럼 : 측정값
            foreach (var v in _mi)
            {
                // Each item's values are printed in its own column, and x advances by the same
                // width used for its name and header above.
                PrintLogDataItem(g, v.Address, logValues, leftOffset + x, y, v.UseSettingValue, PageNo);
                if (v.UseSettingValue) x += 100;
                else x += 50;
            }
        }
        #endregion

        #region Add DetailView and PrintObject
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // The view's UI is set up before it is returned, so callers get a view ready to
            // display.
            var _dv = new DetailView.DV_SSN10_V200(controller);
            _dv.InitializeUI();
            return _dv;
        }
        #endregion

        #region Interface function that Update Macro control display.
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Sets up four display slots labelled for the four sensors; UpdateUIForControllerItem
            // later relabels slot 1 and hides slots 2 to 4 when the average is shown.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper1"), "", Res2Str("temper2"), "", Res2Str("temper3"), "", Res2Str("temper4"), "", 4);
        }
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            var tempPacket = new byte[2];

            // Bit 0x20 of register 216 selects separate per-sensor display; when it is clear only
            // the average is shown.
            var tempAvgTempMax = Util.CalAddress.mGetConverterAddrToInt16(packet, 216);
            bool bSeparate = (tempAvgTempMax & 0x20) > 0; //separate temperature

            if (bSeparate)
            {
                // Types of temper sensors : Byte 
                var tempUseTemp = Util.CalAddress.mGetConverterAddrToInt16(packet, 221);
                // Bits 0x1 to 0x8 of register 221 choose which sensors appear; each shown value is
                // the raw register times 0.1 with one decimal, so a raw 253 displays as "25.3℃".
                if ((tempUseTemp & 0x1) > 0)
                {
                    //입력 온도
                    var tempTemp_Max = Util.CalAddress.mGetConverterAddrToInt16(packet, 201);
                    item.Value1Current = string.Format("{0:F1}℃", tempTemp_Max * 0.1);
                    item.Value1Name = Res2Str("temper1");
                    item.IsShowValue1 = true; ;
                }
                else
                {
                    item.IsShowValue1 = false;
                }
                if ((tempUseTemp & 0x2) > 0)
                {
                    //입력 온도
                    var tempTemp_Max = Util.CalAddress.mGetConverterAddrToInt16(packet, 202);
                    item.Value2Current = string.Format("{0:F1}℃", tempTemp_Max * 0.1);
                    item.Value2Name = Res2Str("temper2");
                    item.IsShowValue2 = true; ;
                }
                else
                {
                    item.IsShowValue2 = false;
                }
                if ((tempUseTemp & 0x4) > 0)
                {
                    //입력 온도
                    var tempTemp_Max = Util.CalAddress.mGetConverterAddrToInt16(packet, 203);
                    item.Value3Current = string.Format("{0:F1}℃", tempTemp_Max * 0.1);
                    item.Value3Name = Res2Str("temper3");
                    item.IsShowValue3 = true; ;
                }
                else
                {
                    item.IsShowValue3 = false;
                }
                if ((tempUseTemp & 0x8) > 0)
                {
                    //입력 온도
                    var tempTemp_Max = Util.CalAddress.mGetConverterAddrToInt16(packet, 204);
                    item.Value4Current = string.Format("{0:F1}℃", tempTemp_Max * 0.1);
                    item.Value4Name = Res2Str("temper4");
                    item.IsShowValue4 = true; ;
                }
                else
                {
                    item.IsShowValue4 = false;
                }
            }
            else
            {
                // In average mode slot 1 shows register 205 and the other three slots are hidden;
                // slot 1's visibility is not changed here.
                item.Value1Name = Res2Str("avg_temp");
                item.IsShowValue2 = false;
                item.IsShowValue3 = false;
                item.IsShowValue4 = false;

                var tempTemp_Max = Util.CalAddress.mGetConverterAddrToInt16(packet, 205);
                item.Value1Current = string.Format("{0:F1}℃", tempTemp_Max * 0.1);
            }

            // The running and warning flags are copied from the controller, and a packet having
            // arrived is taken as proof of connection.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        #endregion

        /// <summary>
        /// Update Detailed View for floor-plan
        /// </summary>
        /// <param name="us"></param>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Delegates floor-plan updates to the matching floor-plan processor's shared instance.
            FPPProcess.FPP_SSN10_V200.Instance.UpdateFPP(panel, controller, packet);
        }

        #region Interface function that are not support
        /// <summary>
        /// Run control is not supported, so this is a no-op; SetClock below is likewise a no-op.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            // Not supported
        }

        public void SetClock(Controller controller)
        {
            // Not supported
        }
        #endregion
    }
}
