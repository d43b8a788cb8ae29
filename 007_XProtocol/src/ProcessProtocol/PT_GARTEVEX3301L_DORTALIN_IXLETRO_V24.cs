/*
 * Singleton protocol handler for one controller model that exposes a single temperature reading,
 * register 217 scaled by 0.1, with its setting in register 200. It turns register writes into log
 * text and decodes the running bit of register 215 and the alarm bits of register 216. It also
 * feeds trend logging, lays out and fills daily Excel report blocks and printed log pages, and
 * fills list-view items. The `_mi` list built in the private constructor drives the report, print
 * and trend methods. An item with UseSettingValue takes two columns there (setting and measure),
 * and any other item takes one. The polling methods return -1, null and false, so this handler
 * builds no polling packets.
 */
using Common;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using Util;
using XControls;
using XLanguage;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    class PT_GARTEVEX3301L_DORTALIN_IXLETRO_V24 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singletone
        /// <summary>
        /// Volatile so that a thread reading it outside the lock in Instance sees the fully
        /// assigned reference.
        /// </summary>
        private static volatile PT_GARTEVEX3301L_DORTALIN_IXLETRO_V24 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Creates the instance on first use with double-checked locking. The outer check skips the
        /// lock once the instance exists. The inner check stops a second construction when two
        /// threads pass the outer check together.
        /// </summary>
        public static PT_GARTEVEX3301L_DORTALIN_IXLETRO_V24 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_GARTEVEX3301L_DORTALIN_IXLETRO_V24();
                }
            }

            return _instance;
        }
        #endregion Singletone

        private PT_GARTEVEX3301L_DORTALIN_IXLETRO_V24()
        {
            _mi = new List<MeasurementItem>();
            // The only measurement item. Raw register 217 times 0.1 gives degrees, so raw 235 is
            // 23.5℃. Its setting is read from 200. UseSettingValue makes the report and print
            // layouts give it two columns.
            _mi.Add(new MeasurementItem() { Address = 217, Name = Res2Str("temper"), Unit = @"℃", Multiply = 0.1d, SettingAddress = 200, UseSettingValue = true });
        }

        /// <summary>
        /// Builds the log message for a write to a register, chosen by address. Any address not
        /// listed leaves the result as an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string str = string.Empty;

            switch (address)
            {
                case 200:  // high_alram_offset
                case 201:  //low_alram_offset
                case 202:  // high_alram_value
                case 203:  // low_alram_value
                case 204:  // limit_alram_sensor
                case 209:  // comp_lm_operation_gap
                case 210:  // fan_defrost_time
                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 205: // temper_offset_lp
                case 206: // alarm_offset_lp
                    // Rounded to two decimals before the threshold test. Only values above 1.9 are
                    // printed as numbers, so 1.9 reads "unused" and 2.0 prints "2" with the unit.
                    value = Math.Round(value, 2);
                    if (value > 1.9)
                    {
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    else
                    {
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    break;
                case 208: // regene_mode
                    // 0 reads as natural and every other value as heater.
                    str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("natural") : Res2Str("heater"));
                    break;
                case 211: // comp_control_mode
                    str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("manual") : Res2Str("auto"));
                    break;
                case 212: // limit_alarm_power
                    // 0 is shown as the literal text LP instead of a number.
                    if (value == 0)
                        str = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 213: // lp_compesation
                    // Three-way choice: 0 is LP, 1 is defrost, and any other value is remote.
                    if (value == 0)
                        str = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost"));
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("remote"));
                    break;
                case 214: // lp_limit_value
                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 223:  // power_peak_time
                case 224:  // power_peak_rate
                    // 0 is shown as unused and any other value as a number with its unit.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }

            return str;
        }

        /// <summary>
        /// Decodes register 216 into at most seven alarm entries keyed 0 to 6 in a fixed order.
        /// Returns -1 when items is null, otherwise the number of active alarms. The list is
        /// cleared first because Add would throw on keys left over from a previous call.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            // Only bits 0, 4, 5, 6, 7, 12 and 15 are mapped. For example, 0x0031 sets bits 0, 4
            // and 5, giving sensor, low-temperature and high-temperature alarms and a count of 3.
            int value = CalAddress.mGetConverterAddrToUInt16(data, 216);

            if ((value & 0x01) > 0) items.Add(0, Res2Str("sensor_alarm"));
            if ((value >> 4 & 0x01) > 0) items.Add(1, Res2Str("alarm_low_temper"));
            if ((value >> 5 & 0x01) > 0) items.Add(2, Res2Str("alarm_high_temper"));
            if ((value >> 6 & 0x01) > 0) items.Add(3, Res2Str("alarm_comp"));
            if ((value >> 7 & 0x01) > 0) items.Add(4, Res2Str("fan_alarm"));
            if ((value >> 12 & 0x01) > 0) items.Add(5, Res2Str("lp_alarm"));
            if ((value >> 15 & 0x01) > 0) items.Add(6, Res2Str("lp_unstable"));

            return items.Count();
        }


        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Bit 0 of register 215 means running. Bit 1 of the same register is read as defrost
            // in UpdateUIForControllerItem.
            int value = CalAddress.mGetConverterAddrToUInt16(data, 215);

            return (value & 0x01) > 0;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any non-zero bit counts as a warning, including bits CheckWarningData does not map,
            // so this can be true while that method reports zero alarms.
            int value = CalAddress.mGetConverterAddrToUInt16(data, 216);

            return value > 0;
        }

        /// <summary>
        /// 추세 보기용 알람 데이터
        /// </summary>
        /// <returns></returns>
        public void TrendDataLogging(Controller controller)
        {
            AccumTrend(controller, 17, 0.1, 0);
        }

        /// <summary>
        /// 다이얼로그 추세 인자 데이터
        /// </summary>
        /// <returns></returns>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems logItems = new TrendLogItems(controller);

            // Statistics are taken from the buffered data before the buffer is cleared. The
            // logging start time is reset afterwards, so the next summary covers only data
            // gathered after this call.
            StatTrendData(controller, logItems, 217, 0, 1, controller.recent_data[0] *0.1, true);

            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return logItems;
        }

        /// <summary>
        /// Draws the block layout, then the values, then advances datum by 2 for the next
        /// controller block; 2 matches the two columns of the single setting item. Any exception
        /// returns false, and datum is left unchanged because the increment comes after both calls.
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

        protected void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int row = 0;
            string address = string.Empty;
            int count = 0;
            // count is the block width minus one, so datum + count is the block's last column.
            // With the one setting item, count is 1.
            foreach (MeasurementItem item in _mi)
            {
                count += item.UseSettingValue ? 2 : 1;
            }
            count--;

            // controller name
            row = datum + count;
            // EPPlus GetAddress takes the row first, so `row` here holds a column number. The
            // controller name is merged across row 4 from column datum to datum + count.
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true,
                ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                controllerName);

            row = datum;
            foreach (MeasurementItem item in _mi)
            {
                // Row 5 holds the item name, merged over two columns for a setting item. The
                // pre-increment moves to the second column, and the row++ below moves on to the
                // next item.
                address = ExcelCellBase.GetAddress(5, row, 5, item.UseSettingValue ? ++row : row);
                ws.Cells[address].Merge = true;
                SetExcelText(ws, address, 10, "", false,
                    ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                    item.Name);

                row++;
            }

            // column name
            row = datum;

            // Row 6 carries the column headers: "setting" then "measure" for a setting item, and
            // "measure" alone otherwise. Each column is set to width 9.
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    address = ExcelCellBase.GetAddress(6, row);
                    SetExcelText(ws, address, 9, "", false,
                        ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                        Res2Str("setting"));
                    ws.Column(row).Width = 9;

                    row++;
                }

                address = ExcelCellBase.GetAddress(6, row);
                SetExcelText(ws, address, 9, "", false,
                    ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                    Res2Str("measure"));
                ws.Column(row).Width = 9;

                row++;
            }

            // border around
            row = datum + count;
            // Outlines the whole block from row 4 down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT,
            // across columns datum to datum + count.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                ExcelBorderStyle.Thin);

            // controller name border
            row = datum + count;
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            // Thin top and bottom borders on the item-name row 5 across the block.
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // col header bottom border
            row = datum;
            row += count;
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;


            row = datum;
            // Column datum is the setting column of the first item. Its dotted right edge, from
            // row 6 downward, separates it from the measure column.
            address = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starts one column before datum, so adding 2 or 1 lands on each item's last column. A
            // thin right border there separates items from row 5 downward, and setting items also
            // get a dotted left edge on that column.
            row = datum - 1;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                    row += 2;
                else
                    row++;

                address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
                ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if (item.UseSettingValue)
                    ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            // all column border
            row = datum;
            row += count;
            // Dotted bottom borders on rows 7 up to DAILY_REPORT_TOTAL_RECORD_COUNT + 5 across the
            // block. The last record row is left to the outline drawn above.
            for (int i = 7; i < DAILY_REPORT_TOTAL_RECORD_COUNT + 6; i++)
            {
                address = ExcelCellBase.GetAddress(i, datum, i, row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Returns without writing when the sheet or the log dictionary is null.
        /// </summary>
        protected void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            foreach (MeasurementItem item in _mi)
            {
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);
                // datum moves by the same one or two columns per item as in the layout, so the
                // values land under their headers.
                if (item.UseSettingValue)
                    datum += 2;
                else
                    datum++;
            }
        }

        /// <summary>
        /// Each item becomes a titled group. Setting items get a measure entry (flag false) and a
        /// setting entry (flag true), both on the same address.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup group = new ExcelTrendGroup();

            group.GroupTitle = controller.Name;

            ExcelTrenditems items = null;

            #region item
            foreach (MeasurementItem item in _mi)
            {
                if(item.UseSettingValue)
                    items = new ExcelTrenditems(item.Name,
                        new ExcelTrenditem(Res2Str("measure"), item.Address, false),
                        new ExcelTrenditem(Res2Str("setting"), item.Address, true)
                        );
                else
                    items = new ExcelTrenditems(item.Name,
                        new ExcelTrenditem(Res2Str("measure"), item.Address, false)
                        );

                group.list.Add(items);
            }
            #endregion item

            return group;
        }


        /// <summary>
        /// 추세 보기에서 보여줄 온도 항목 리스트를 가져옴 (default : 현재 온도만 보여줌)
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Returns -1 for a null list. Otherwise the list is replaced with one name per
            // measurement item and the count is returned, which is 1 here.
            if (items == null)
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
            // An index at or past the end returns ushort.MaxValue instead of an address.
            if (_mi.Count <= index)
                return ushort.MaxValue;
            else
                return _mi[index].Address;
        }


        #region Polling 함수들
        /// <summary>
        /// Polling Data 요구 개수
        /// </summary>
        /// <returns></returns>
        public int GetPollingDataCount()
        {
            // The three polling members return -1, null and false.
            return -1;
        }

        /// <summary>
        /// Polling Data 요구 인덱스
        /// </summary>
        /// <param name="id"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        /// <summary>
        /// Data Read 시 처리
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        #endregion Polling 함수들

        /// <summary>
        /// Adds 100 for each setting item and 50 for each other item, which gives 100 for this
        /// controller.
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

        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int additionalLeftOffset = 0;
            // Vertical layout: the name band starts at 70 and is 30 high, item names fill 100 to
            // 120, and headers fill 120 to 140. Log values start at 140.
            int topOffset = 70;
            int width = GetPrintPageWidth();
            int itemWidth = 50;
            int itemWidthLong = 100;
            int itemheigth = 20;
            int nameHeigth = 30;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, nameHeigth, mSFAlignmentCenter);
            topOffset += nameHeigth;

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + additionalLeftOffset, topOffset, itemWidthLong, itemheigth, mSFAlignmentCenter);
                    additionalLeftOffset += itemWidthLong;
                }
                else
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + additionalLeftOffset, topOffset, itemWidth, itemheigth, mSFAlignmentCenter);
                    additionalLeftOffset += itemWidth;
                }
            }
            topOffset += itemheigth;
            additionalLeftOffset = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    // The setting header is drawn before the measure header, the same order as the
                    // Excel report.
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + additionalLeftOffset, topOffset, itemWidth, itemheigth, mSFAlignmentCenter);
                    additionalLeftOffset += itemWidth;

                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + additionalLeftOffset, topOffset, itemWidth, itemheigth, mSFAlignmentCenter);
                    additionalLeftOffset += itemWidth;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + additionalLeftOffset, topOffset, itemWidth, itemheigth, mSFAlignmentCenter);
                    additionalLeftOffset += itemWidth;
                }
            }
            topOffset += itemheigth;

            foreach (MeasurementItem item in _mi)
            {
                // leftOffset advances by the same 100 or 50 used for the headers, so each item's
                // values line up under its own columns.
                PrintLogDataItem(g, item.Address, logValues, leftOffset, topOffset, item.UseSettingValue, PageNo);

                if (item.UseSettingValue)
                    leftOffset += itemWidthLong;
                else
                    leftOffset += itemWidth;
            }
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_GARTEVEX3301L_DORTALIN_IXLETRO_V24(controller);
            detailView.InitializeUI();
            return detailView;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Declares the four list-view captions and their units. They are filled with values in
            // UpdateUIForControllerItem.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, 
                Res2Str("temper") + " / " + Res2Str("setting"), @"℃ / ℃",
                Res2Str("deviation"), @"℃",
                Res2Str("high_temper"), @"℃",
                Res2Str("low_temper"), @"℃",
                4, false, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Both values are read as signed 16-bit and scaled by 0.1. Raw 235 and 200 display as
            // "23.5℃ / 20.0℃".
            item.Value1Current = string.Format(@"{0:F1}℃ / {1:F1}℃", CalAddress.mGetConverterAddrToInt16(packet, 217) * 0.1, CalAddress.mGetConverterAddrToInt16(packet, 200) * 0.1);

            var value = CalAddress.mGetConverterAddrToInt16(packet, (ushort)201);
            item.Value2Current = string.Format(@"{0:F1}℃", value * 0.1);

            // Register 206 fills Value3 only when it is positive; zero or negative hides that
            // column. Register 205 is handled the same way for Value4.
            value = CalAddress.mGetConverterAddrToInt16(packet, (ushort)206);
            if (value > 0)
            {
                item.Value3Current = string.Format(@"{0:F1}℃", value * 0.1);
                item.IsShowValue3 = true;
            }
            else
            {
                item.IsShowValue3 = false;
            }

            value = CalAddress.mGetConverterAddrToInt16(packet, (ushort)205);
            if (value > 0)
            {
                item.Value4Current = string.Format(@"{0:F1}℃", value * 0.1);
                item.IsShowValue4 = true;
            }
            else
            {
                item.IsShowValue4 = false;
            }
            var defrost = CalAddress.mGetConverterAddrToUInt16(packet, 215);
            // Bit 1 of register 215 drives the defrost indicator.
            item.IsDefrosting = (defrost & 0x02) > 0;

            // Running and warning come from the controller's stored flags, not from this packet.
            // Connected is always set to true here.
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
            // Sends a bit change on register 215 through the shared protocol manager, with Run and
            // Stop as the texts for on and off.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)215, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// SetClock does nothing for this controller.
        /// </summary>
        public void SetClock(Controller controller)
        {
            // nothing
        }
    }
}
