/*
 * Handles one controller model. It polls a block of 100 registers starting at 200, then decodes
 * the run status, warning bits and three measurements (pressure, temperature, current) from the
 * buffered reply. It also formats change messages for written registers, accumulates and
 * summarizes trend data, and lays out daily reports in Excel and on printed pages. A single shared
 * instance holds two tables built in the constructor: _polling and _mi. Every report routine walks
 * _mi in the same order and gives an item two columns when UseSettingValue is set and one
 * otherwise, so Excel columns, printed columns and trend slots stay aligned. Register addresses
 * become buffer indexes by subtracting 200, the polling start.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Util;
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    class PT_ElveviaSinglev800 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region create singleton
        /// <summary>
        /// Marked volatile so that a thread reading it outside the lock in Instance sees a fully
        /// constructed object.
        /// </summary>
        private static volatile PT_ElveviaSinglev800 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Uses double-checked locking. The outer test skips the lock once the instance exists, and
        /// the inner test stops two threads that both passed the outer test from each creating an
        /// instance.
        /// </summary>
        public static PT_ElveviaSinglev800 Instance()
        {
            if (_instance == null)
            {
                lock(syncRoot)
                {
                    if(_instance == null)
                        _instance = new PT_ElveviaSinglev800();
                }
            }
            return _instance;
        }
        #endregion

        /// <summary>
        /// Private, so Instance is the only way to get an object; fills the polling and measurement
        /// tables that every other method reads.
        /// </summary>
        private PT_ElveviaSinglev800()
        {
            _polling = new List<PollingItem>();
            // One read request covering registers 200 to 299; this is why recent_data is indexed
            // with address - 200 elsewhere.
            _polling.Add(new PollingItem() { Index = 1, Function = 3, StartAddress = 200, Quantity = 100 });

            _mi = new List<MeasurementItem>();
            // Multiply scales the raw register, so a raw 123 at register 211 becomes 12.3 bar. All
            // three items have UseSettingValue false, so each takes one column in every report.
            _mi.Add(new MeasurementItem() { Address = 211, Name = Res2Str("pressure"), Unit = "bar", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 212, Name = Res2Str("temper"), Unit = "℃", Multiply = 1.0, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 213, Name = Res2Str("current"), Unit = "A", Multiply = 1.0, SettingAddress = 200, UseSettingValue = false });
        }

        /// <summary>
        /// Builds the log text for a write to a given register address. Plain numeric registers
        /// produce "name changed : valueunit", so address 231 with value 5 and unit "bar" gives
        /// "name changed : 5bar" using the localized word for changed. Registers 233 and 235 to 237
        /// show the localized "unused" when the value is 0. Registers 221, 264 and 248 map 0 and
        /// nonzero to two fixed labels.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string retString = string.Empty;
            switch (address)
            {
                case 231:
                case 232:
                case 238:
                case 239:
                case 240:
                case 241:
                case 242:
                case 243:
                case 244:
                case 245:
                case 246:
                case 252:
                case 253:
                case 254:
                case 288:
                    retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 233:
                case 235:
                case 236:
                case 237:
                    if(0 == value)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 221:
                    retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("normal") : Res2Str("remote2"));
                    break;
                case 264:
                    retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("unused") : Res2Str("used"));
                    break;
                case 248:
                    retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? "NCC" : "NCV");
                    break;
                case 222:
                case 223:
                case 224:
                case 225:
                case 226:
                case 227:
                case 228:
                case 229:
                case 230:
                case 234:
                case 247:
                case 249:
                case 250:
                case 251:
                // The explicitly listed addresses and every unlisted one fall through here and
                // return the empty string, meaning no message.
                default:
                    break;
            }
            return retString;
        }

        /// <summary>
        /// Returns -1 when items is null. Otherwise it clears items and refills it from two bitmask
        /// registers: 229 fills keys 0 to 7 and 230 fills keys 8 to 17. It returns the number of
        /// set bits it recognized. For example, register 229 holding 0x0005 adds keys 0 and 2 and
        /// returns 2 when 230 is zero.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (null == items)
                return -1;
            items.Clear();

            int warning = CalAddress.mGetConverterAddrToUInt16(data, 229);
            if ( (warning & 0x0001) > 0)
                items.Add(0, Res2Str("main_motor_overcurrent"));
            if ((warning & 0x0002) > 0)
                items.Add(1, Res2Str("fan_motor_overcurrent"));
            if ((warning & 0x0004) > 0)
                items.Add(2, Res2Str("abnormal_pressure_rise"));
            if ((warning & 0x0008) > 0)
                items.Add(3, Res2Str("overtemper_stop"));
            if ((warning & 0x0010) > 0)
                items.Add(4, Res2Str("temper_sensor_alarm"));
            if ((warning & 0x0020) > 0)
                items.Add(5, Res2Str("pressure_sensor_alarm"));
            // Bit 0x0040 of register 229 is not tested, so key 6 comes from bit 0x0080 and key 7
            // from 0x0100.
            if ((warning & 0x0080) > 0)
                items.Add(6, Res2Str("comm_alarm"));
            if ((warning & 0x0100) > 0)
                items.Add(7, Res2Str("emergency_stop"));

            // The same variable is reused for the second register. Bits above 0x0200 here, and
            // above 0x0100 in register 229, are not mapped to any key.
            warning = CalAddress.mGetConverterAddrToUInt16(data, 230);
            if ((warning & 0x0001) > 0)
                items.Add(8, Res2Str("overtemper_warning"));
            if ((warning & 0x0002) > 0)
                items.Add(9, Res2Str("air_filter_change"));
            if ((warning & 0x0004) > 0)
                items.Add(10, Res2Str("oil_filter_change"));
            if ((warning & 0x0008) > 0)
                items.Add(11, Res2Str("separator_change"));
            if ((warning & 0x0010) > 0)
                items.Add(12, Res2Str("oil_change"));
            if ((warning & 0x0020) > 0)
                items.Add(13, Res2Str("mc1_input_abnormality"));
            if ((warning & 0x0040) > 0)
                items.Add(14, Res2Str("mc2_input_abnormality"));
            if ((warning & 0x0080) > 0)
                items.Add(15, Res2Str("mc4_input_abnormality"));
            if ((warning & 0x0100) > 0)
                items.Add(16, Res2Str("current_sensor_alarm"));
            if ((warning & 0x0200) > 0)
                items.Add(17, Res2Str("air_cleaner_change"));

            return items.Count();
        }

        /// <summary>
        /// The controller counts as running when bit 0x0001 of status register 228 is set;
        /// RunControl writes to this same register.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int status = CalAddress.mGetConverterAddrToUInt16(data, 228);
            if ((status & 0x0001) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Tests the raw bytes rather than the decoded bits. It checks four consecutive bytes from
        /// the position returned for register 229, which with 16-bit registers spans both 229 and
        /// 230. Any nonzero bit there returns true, including bits CheckWarningData does not map to
        /// a key.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int offset = CalAddress.mGetConverterAddressPos(229);
            if (data[offset] > 0 || data[offset+1] > 0 || data[offset+2] > 0 || data[offset+3] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// iCnt is the item's position in _mi and advances even when an item is skipped, so each
        /// item always accumulates into the same slot that SummaryTrendData later reads.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            int iCnt = 0;
            foreach(MeasurementItem item in _mi)
            {
                // With CheckUsing set, the sample is only accumulated while the register at
                // UseAddress holds UseValue; otherwise every call accumulates.
                if (item.CheckUsing)
                {
                    if (item.UseValue == controller.recent_data[(item.UseAddress - 200)])
                    {
                        AccumTrend(controller, item.Address - 200, item.Multiply, iCnt);
                    }
                }
                else
                {
                    AccumTrend(controller, item.Address - 200, item.Multiply, iCnt);
                }
                iCnt++;
            }
        }

        /// <summary>
        /// Produces statistics per item in _mi order. When UseSettingValue is set, the reference
        /// value is the register at SettingAddress scaled by 0.1; otherwise it is 0. The logging
        /// buffer is cleared and the start time reset afterwards. A second call without new
        /// accumulation therefore summarizes an empty buffer.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems ret = new TrendLogItems(controller);
            int iCnt = 0;
            foreach (MeasurementItem item in _mi)
            {
                StatTrendData(controller, ret, item.Address, iCnt, MultiplyToRoundNumber(item.Multiply),
                    (item.UseSettingValue ? controller.recent_data[item.SettingAddress - 200] * 0.1 : 0),
                    item.UseSettingValue
                    );
                iCnt++;
            }
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return ret;
        }

        /// <summary>
        /// Draws the header layout and then the values starting at column datum. It then advances
        /// datum by the columns used, 2 per item with a setting value and 1 otherwise, so the next
        /// controller starts to the right; with the current table datum grows by 3. If an exception
        /// is thrown it returns false before the advance, leaving datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                foreach (MeasurementItem item in _mi)
                {
                    if (item.UseSettingValue)
                        datum += 2;
                    else
                        datum += 1;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Each measurement becomes one named entry with a "measure" series. A "setting" series
        /// flagged true is added only when UseSettingValue is set, matching the column pairs used
        /// in the Excel layout.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup group = new Common.ExcelDraw.ExcelTrendGroup();
            group.GroupTitle = controller.Name;
            Common.ExcelDraw.ExcelTrenditems items = null;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    items = new Common.ExcelDraw.ExcelTrenditems(item.Name,
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), item.Address, false),
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), item.Address, true)
                        );
                }
                else
                {
                    items = new Common.ExcelDraw.ExcelTrenditems(item.Name,
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), item.Address, false)
                        );
                }
                group.list.Add(items);
            }
            return group;
        }

        /// <summary>
        /// datum is the first column of this controller's block. Row 4 holds the controller name,
        /// row 5 the item names and row 6 the setting/measure labels. Data rows run from 7 through
        /// 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        protected void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (null == ws)
                return;

            int iCnt = 0;
            string strAddr = string.Empty;
            
            // set controller name
            int iRangeLength = 0;
            foreach (MeasurementItem item in _mi)
            {
                iRangeLength += (item.UseSettingValue ? 2 : 1);
            }
            // Turns the column count into the offset of the last column; three single-column items
            // give 2, so the block spans datum to datum + 2.
            iRangeLength--;
            iCnt = datum + iRangeLength;
            strAddr = ExcelCellBase.GetAddress(4, datum, 4, iCnt);
            ws.Cells[strAddr].Merge = true;

            SetExcelText(ws, strAddr, 10, "",
                true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, 
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                controllerName);
            
            // set title name
            iCnt = datum;
            foreach (MeasurementItem item in _mi)
            {
                // The pre-increment inside the address makes the title span two columns for items
                // with a setting value; the ++iCnt below then moves to the next item's first
                // column.
                strAddr = ExcelCellBase.GetAddress(5, iCnt, 5, (item.UseSettingValue ? ++iCnt : iCnt));
                ws.Cells[strAddr].Merge = true;
                SetExcelText(ws, strAddr, 10, "",
                    false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                    item.Name);
                ++iCnt;
            }

            // set setting & measure names
            iCnt = datum;
            foreach (MeasurementItem item in _mi)
            {
                // Items with a setting value get "setting" in the left column and "measure" in the
                // right, matching the series order from ExcelExportTemplate.
                if (item.UseSettingValue)
                {
                    strAddr = ExcelCellBase.GetAddress(6, iCnt);
                    SetExcelText(ws, strAddr, 9, "",
                        false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6,
                        ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                        Res2Str("setting"));
                    ws.Column(iCnt).Width = 9.0;
                    ++iCnt;
                }
                strAddr = ExcelCellBase.GetAddress(6, iCnt);
                SetExcelText(ws, strAddr, 9, "",
                    false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                    Res2Str("measure"));
                ws.Column(iCnt).Width = 9.0;
                ++iCnt;
            }
            iCnt = datum + iRangeLength;
            // Thin outline from the name row down to the last data row, across the whole block.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, iCnt),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, iCnt),
                ExcelBorderStyle.Thin
                );
            
            iCnt = datum + iRangeLength;
            string addrFrom = ExcelCellBase.GetAddress(5, datum, 5, iCnt);
            ws.Cells[addrFrom].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addrFrom].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            iCnt = datum;

            iCnt += iRangeLength;
            addrFrom = ExcelCellBase.GetAddress(6, datum, 6, iCnt);
            ws.Cells[addrFrom].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            iCnt = datum;
            // Dotted right edge on the block's first column from row 6 down.
            addrFrom = ExcelCellBase.GetAddress(6, iCnt, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, iCnt);
            ws.Cells[addrFrom].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starts one column before datum so that adding each item's width lands on that item's
            // last column, where the thin right border goes.
            iCnt = datum - 1;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                    iCnt += 2;
                else
                    ++iCnt;
                addrFrom = ExcelCellBase.GetAddress(5, iCnt, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, iCnt);
                ws.Cells[addrFrom].Style.Border.Right.Style = ExcelBorderStyle.Thin; 
                
                // For a two-column item, this column is the measure column, so its dotted left
                // edge separates it from the setting column.
                if (item.UseSettingValue)
                    ws.Cells[addrFrom].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            iCnt = datum + iRangeLength;
            // Dotted separators below rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT; the last
            // data row keeps the thin outer border instead.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                addrFrom = ExcelCellBase.GetAddress(i + 7, datum, i + 7, iCnt);
                ws.Cells[addrFrom].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// datum is a local copy here, so the advance inside the loop only positions each item's
        /// values and does not move the caller's column. That is why ExcelPrintData advances datum
        /// on its own.
        /// </summary>
        protected void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (null == ws)
                return;
            if (null == logValues)
                return;

            foreach (MeasurementItem item in _mi)
            {
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);
                if (item.UseSettingValue)
                    datum += 2;
                else
                    datum += 1;
            }
        }

        /// <summary>
        /// Returns -1 for a null list. Otherwise it fills names in _mi order, so a position in this
        /// list is the index that GetTrendDataItemAddress expects.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (null == items)
                return -1;
            items.Clear();
            foreach (MeasurementItem item in _mi)
            {
                items.Add(item.Name);
            }
            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 65535 is the value returned for an index past the end of the table.
            if (index >= _mi.Count)
                return 65535;
            return _mi[index].Address;
        }

        /// <summary>
        /// Returns -1 when there is exactly one polling request, as with the table built here, and
        /// the request count otherwise.
        /// </summary>
        public int GetPollingDataCount()
        {
            if (_polling.Count == 1)
                return -1;
            else
                return _polling.Count;
        }

        /// <summary>
        /// Returns null for an index at or beyond the table size; otherwise it builds the request
        /// from that entry's function, start address and quantity.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            if(index < _polling.Count)
                return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);
            return null;
        }

        /// <summary>
        /// Expected frame length is quantity * 2 + 5, so 100 registers give 205 bytes.
        /// DataBufferingCount picks the polling entry and so must stay below _polling.Count. A
        /// frame of the wrong length clears the buffer and returns false.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            int len = _polling[controller.DataBufferingCount].Quantity * 2 + 5;
            if (controller.DataBufferingCount == 0)
            {
                // The first frame is buffered from offset 0 with length - 2, and the method still
                // returns false.
                if (length == len)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // Later frames are buffered from offset 3, skipping their leading bytes. Only this
                // branch returns true.
                if (length == len)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }
            return false;
        }

        /// <summary>
        /// Each item takes 100 units of width with a setting value and 50 otherwise, so the current
        /// table needs 150.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int iRet = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                    iRet += 100;
                else
                    iRet += 50;
            }
            return iRet;
        }

        /// <summary>
        /// Draws three header bands from y = 70: the controller name 30 high, item names 20 high,
        /// and labels 20 high. Values therefore start at y = 140. leftOffset is a parameter copy,
        /// so moving it across the value columns does not affect the caller.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int offsetX = 0;
            int offsetY = 70;
            int pageWidth = GetPrintPageWidth();
            int wMargin = 50;
            int w2Margin = wMargin * 2;
            int hMargin = 20;
            int boxHeight = 30;

            // draw controller name
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, offsetY, pageWidth, boxHeight, mSFAlignmentCenter);
            offsetY += boxHeight;

            // draw item name
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + offsetX, offsetY, w2Margin, hMargin, mSFAlignmentCenter);
                    offsetX += w2Margin;
                }
                else
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + offsetX, offsetY, wMargin, hMargin, mSFAlignmentCenter);
                    offsetX += wMargin;
                }
            }
            offsetY += hMargin;
            
            // draw setting, measure
            offsetX = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + offsetX, offsetY, wMargin, hMargin, mSFAlignmentCenter);
                    offsetX += wMargin;

                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + offsetX, offsetY, wMargin, hMargin, mSFAlignmentCenter);
                    offsetX += wMargin;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + offsetX, offsetY, wMargin, hMargin, mSFAlignmentCenter);
                    offsetX += wMargin;
                }
            }
            offsetY += hMargin;

            // draw values
            foreach (MeasurementItem item in _mi)
            {
                // Each item's values are drawn from its own left edge, and leftOffset is then
                // moved by that item's width.
                PrintLogDataItem(g, item.Address, logValues, leftOffset, offsetY, item.UseSettingValue, PageNo);
                if (item.UseSettingValue)
                    leftOffset += w2Margin;
                else
                    leftOffset += wMargin;
            }
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            // The view is initialized before it is returned, so callers receive it ready to
            // display.
            BaseDetailView subView = new DV_ElveviaSingleV800(controller, controller.Name);
            subView.InitializeUI();
            return subView;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // The three value labels and units are in the same order and use the same units as the
            // constructor's measurement items.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("pressure"), "bar", Res2Str("temper"), "℃", Res2Str("current"), "A", "", "", 3, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Reads registers 211 to 213 as signed 16-bit values, unlike the unsigned status and
        /// warning reads. Only pressure is scaled: raw 75 is shown as "7.5bar". Temperature and
        /// current are shown as raw integers.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            short iTemp = CalAddress.mGetConverterAddrToInt16(packet, 211);
            double fTemp = iTemp * 0.1;
            item.Value1Current = string.Format("{0:F1}bar", fTemp);
            iTemp = CalAddress.mGetConverterAddrToInt16(packet, 212);
            item.Value2Current = string.Format("{0}℃", iTemp);
            iTemp = CalAddress.mGetConverterAddrToInt16(packet, 213);
            item.Value3Current = string.Format("{0}A", iTemp);
            // Running and warning flags are copied from the controller rather than decoded from
            // this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Writes to register 228, the same register whose bit 0x0001 CheckControllerIsRunning
            // reads. The two strings are passed as the labels for the on and off states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 228, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Sends one multi-register write of seven values starting at register 200: hour, minute,
        /// second, day, month, year minus 2000, and weekday. If no packet is built, nothing is
        /// sent.
        /// </summary>
        public void SetClock(Controller controller)
        {
            DateTime curTime = DateTime.Now;
            byte[] packet = GetFC16Packet(controller.ID, 200, new int[]{curTime.Hour, curTime.Minute, curTime.Second, curTime.Day, curTime.Month,
                curTime.Year-2000, DayOfWeekToInt(curTime.DayOfWeek)
            });
            if (null == packet)
                return;
            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }

        /// <summary>
        /// Sunday is 0 through Saturday 6; any other value also falls back to 0.
        /// </summary>
        private int DayOfWeekToInt(DayOfWeek dow)
        {
            switch (dow)
            {
                case DayOfWeek.Sunday:
                    return 0;
                case DayOfWeek.Monday:
                    return 1;
                case DayOfWeek.Tuesday:
                    return 2;
                case DayOfWeek.Wednesday:
                    return 3;
                case DayOfWeek.Thursday:
                    return 4;
                case DayOfWeek.Friday:
                    return 5;
                case DayOfWeek.Saturday:
                    return 6;
            }
            return 0;
        }

        /// <summary>
        /// This model has no ICT export; the override does nothing.
        /// </summary>
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            return;
        }

        /// <summary>
        /// No per-controller additional data exists for this model, so initialization does nothing.
        /// </summary>
        public override void InitAdditionalData(Controller controller)
        {
            return;
        }

        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            return;
        }

        /// <summary>
        /// Always returns null because this model stores no additional data under any key.
        /// </summary>
        public override string GetAdditionalData(Controller controller, string key)
        {
            return null;
        }
    }
}
