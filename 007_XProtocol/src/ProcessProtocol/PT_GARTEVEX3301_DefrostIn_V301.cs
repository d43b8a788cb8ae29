/*
 * Implements the register map for one defrost-capable temperature controller. It decodes status
 * words from polled register data into running, defrost and alarm states, and turns setting
 * changes into readable log lines. It also lays out the single measured temperature, with its
 * setpoint, in daily Excel sheets, printouts, trend exports and floor-plan tiles. One shared
 * instance comes from Instance(), and the measurement list built in its constructor drives every
 * layout loop, so Excel columns, print cells and trend groups stay aligned. Register 215 carries
 * the run and defrost bits, 216 the alarm bits, and 217 the temperature in tenths of a degree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing;

using Common.ExcelDraw;
using Util;
using Common;
using XControls;
using XLanguage;
using XProtocol;
using XProtocol.ProcessProtocol;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XProtocol.DetailView;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// All device knowledge sits in fixed register numbers inside the methods below, so changing
    /// the map means editing each method that reads the same address.
    /// </summary>
    internal class PT_GARTEVEX3301_DefrostIn_V301 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Keys of the alarm list: the bit number each alarm has in the status word it is read from,
        /// so sensor and unit alarms never share a key.
        /// </summary>
        private enum eSensorWarn
        {
            OPEN = 0,
            SHORT = 1,
        }
        private enum eHWarn
        {
            HIGH_TEMPER = 5,
            COMP_ALARM = 6,
            FAN_ALARM = 7,
            LP_ALARM = 12,
        }

        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test stops two threads that both passed the outer test from each creating one.
        /// </summary>
        public static PT_GARTEVEX3301_DefrostIn_V301 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_GARTEVEX3301_DefrostIn_V301();
                }
            }

            return _instance;
        }

        /// <summary>
        /// volatile keeps a thread from seeing the reference before the constructor's writes to _mi
        /// are visible.
        /// </summary>
        private static volatile PT_GARTEVEX3301_DefrostIn_V301 _instance = null;
        private static Object syncRoot = new Object();

        #region [ Variable ]

        #endregion

        #region [ Constructor ]
        private PT_GARTEVEX3301_DefrostIn_V301()
        {
            // _mi decides the layout everywhere: each item takes two columns or cells when
            // UseSettingValue is set (setting plus measure), otherwise one.
            _mi = new List<MeasurementItem>();
            // Register 217 holds the measured temperature and register 200 its setpoint, both raw
            // integers scaled by 0.1, so a raw 235 reads as 23.5 ℃.
            _mi.Add(new MeasurementItem() { Address = 217, Name = Res2Str("temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 200, UseSettingValue = true });
        }

        #endregion

        #region [ Property ]

        #endregion

        #region [ Public Method ]
        /// <summary>
        /// 설비 Item이 변경되었을 때 동작에 대한 명칭을 얻는다.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="itemName"></param>
        /// <param name="itemUnit"></param>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit
                                            , ushort address, double value)
        {
            // Addresses outside the cases below fall through and yield an empty string, which
            // callers get for any register this device does not describe.
            string ret = string.Empty;

            switch (address)
            {
                case 200:// temper setting
                case 201:// defrost start temper
                case 203:// pump down temper
                case 204:// dd temper
                case 210:// warning temper
                    ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 205:// defrost cycle
                case 206:// drain time
                case 207:// drip time
                    // Rounding to two decimals first keeps float noise from tipping the 0.4 test,
                    // for example 0.4000001 becomes 0.4 and reads as unused.
                    value = Math.Round(value, 2);
                    // A value of 0.4 or less is shown as the "unused" text instead of a number, so
                    // 0.5 prints as "0.5" with its unit while 0.3 prints as unused.
                    if (value > 0.4)
                        ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    else
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    break;
                case 208:// defrost method
                    // Only zero maps to the first text; any other value, not just 1, selects the
                    // second.
                    ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed")
                                        , value == 0 ? Res2Str("natural") : Res2Str("heater"));
                    break;
                case 209:// soft defrost
                    ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed")
                                        , value == 0 ? "OFF" : "ON");
                    break;
                case 211:// dd interlock
                    ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed")
                                        , value == 0 ? Res2Str("continued") : Res2Str("interlock2"));
                    break;
                case 202:// defrost fin temper
                case 212:// interlock LP
                    // Zero here means the LP option rather than a temperature, so the unit is left
                    // off for that case.
                    ret = value == 0 ? string.Format("{0} {1} : LP", itemName, Res2Str("changed"))
                                     : string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }

            return ret;
        }

        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // Returns -1 on a null list, to tell it apart from a valid count of zero alarms.
            if (items == null)
                return -1;

            // The caller's dictionary is cleared first, so it always holds only the alarms of this
            // packet.
            items.Clear();
            // Each alarm uses the bit number as its key, so no two checks can add the same key and
            // Add never throws. For example, word 0x0041 sets bits 0 and 6 and yields OPEN and
            // COMP_ALARM with a count of 2.
            int ret = CalAddress.mGetConverterAddrToUInt16(data, 216);
            if ((ret & 0x01) > 0) items.Add((int)eSensorWarn.OPEN, Res2Str("sensor_open")); // OPEN
            if (((ret >> 1) & 0x01) > 0) items.Add((int)eSensorWarn.SHORT, Res2Str("sensor_short")); // SHORT

            if (((ret >> 5) & 0x01) > 0) items.Add((int)eHWarn.HIGH_TEMPER, Res2Str("alarm_high_temper")); // 보호바이메탈
            if (((ret >> 6) & 0x01) > 0) items.Add((int)eHWarn.COMP_ALARM, Res2Str("alarm_comp")); // INT CMP
            if (((ret >> 7) & 0x01) > 0) items.Add((int)eHWarn.FAN_ALARM, Res2Str("fan_alarm")); // FAN ALARM
            if (((ret >> 12) & 0x01) > 0) items.Add((int)eHWarn.LP_ALARM, Res2Str("lp_alarm")); // LP ALARM

            // Bits other than 0, 1, 5, 6, 7 and 12 are ignored here, so the count can be zero
            // while CheckControllerIsWarning still reports a warning.
            return Enumerable.Count(items);
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Bit 0 of register 215 is the run flag. Bit 1 of the same word is read as defrosting
            // in UpdateUIForControllerItem.
            int ret = CalAddress.mGetConverterAddrToUInt16(data, 215);
            return ((ret & 0x01) > 0);
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any nonzero bit in the alarm word counts, including bits that CheckWarningData does
            // not list.
            int ret = CalAddress.mGetConverterAddrToUInt16(data, 216);
            return (ret > 0);
        }
        #endregion

        #region [ Logging Interface - Public ]
        public void TrendDataLogging(Controller controller)
        {
            // 17-Address 핀 온도
            AccumTrend(controller, 17, 0.1, 0);
        }

        /// <summary>
        /// Builds the statistics for register 217 from the buffer filled by TrendDataLogging. The
        /// latest value is scaled by 0.1 the same way as the display.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems logItems = new TrendLogItems(controller);

            // address 핀 온도
            StatTrendData(controller, logItems, 217, 0, 1, controller.recent_data[0] * 0.1, true);

            // The buffer and start time are reset only after the statistics are taken, so each
            // call closes one logging window and opens the next.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return logItems;
        }
        #region [ ExcelPrintData ]
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                // Layout must be drawn before the data, since the data cells sit inside the
                // borders and merges the layout sets.
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // datum is a column index here. It moves two columns because the single item uses
                // a setting and a measure column; the next controller starts there.
                datum += 2;
            }
            catch
            {
                // Any exception ends the export with false and leaves datum unchanged, so a failed
                // controller does not reserve columns.
                return false;
            }

            return true;
        }
        /// <summary>
        /// 데이타 저장을 위한 Excel의 기본레이아웃을 그린다. 설비별로 차이가 있다.
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        protected void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            // EPPlus GetAddress takes the row first, so the variable named row holds a column
            // number throughout this method and datum is the first column of this controller's
            // block.
            int row = 0;
            string adr = string.Empty;

            // Measure item
            int CNT_MEASURE_ITEM = 0;
            MeasurementItem mitem = null;
            foreach (var item in _mi)
            {
                mitem = item;
                CNT_MEASURE_ITEM += (mitem.UseSettingValue) ? 2 : 1;
            }
            CNT_MEASURE_ITEM -= 1;

            row = datum + CNT_MEASURE_ITEM;
            // Sheet row 4 carries the controller name merged across the whole block.
            adr = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[adr].Merge = true;
            SetExcelText(ws,
                        adr,
                        10,
                        "",
                        true,
                        ref excelFontColor,
                        ref excelCellColor,
                        ExcelHorizontalAlignment.CenterContinuous,
                        ExcelVerticalAlignment.Center,
                        controllerName);
            row = datum;
            foreach (var item in _mi)
            {
                mitem = item;
                // Sheet row 5 carries each item name. The pre-increment merges it over two columns
                // when the item has a setting, and the row++ below then moves past both.
                adr = ExcelCellBase.GetAddress(5, row, 5, (mitem.UseSettingValue) ? ++row : row);
                ws.Cells[adr].Merge = true;
                SetExcelText(ws,
                            adr,
                            10,
                            "",
                            false,
                            ref excelFontColor,
                            ref excelCellColor3,
                            ExcelHorizontalAlignment.CenterContinuous,
                            ExcelVerticalAlignment.Center,
                            mitem.Name);

                row++;
            }
            // Sheet row 6 labels each column, setting first and then measure, matching the order
            // ExcelPrintLogValues fills and PrintLogData draws.
            row = datum;
            foreach (var item in _mi)
            {
                mitem = item;
                if (mitem.UseSettingValue)
                {
                    adr = ExcelCellBase.GetAddress(6, row);
                    SetExcelText(ws,
                            adr,
                            9,
                            "",
                            false,
                            ref excelFontColor,
                            ref excelCellColor6,
                            ExcelHorizontalAlignment.CenterContinuous,
                            ExcelVerticalAlignment.Center,
                            Res2Str("setting"));
                    // ws.Column takes a column number, and row holds one here, so each labeled
                    // column is set to width 9.
                    ws.Column(row).Width = 9;
                    row++;
                }

                adr = ExcelCellBase.GetAddress(6, row);
                SetExcelText(ws,
                            adr,
                            9,
                            "",
                            false,
                            ref excelFontColor,
                            ref excelCellColor6,
                            ExcelHorizontalAlignment.CenterContinuous,
                            ExcelVerticalAlignment.Center,
                            Res2Str("measure"));
                ws.Column(row).Width = 9;
                row++;
            }

            row = datum + CNT_MEASURE_ITEM;
            // Outlines rows 4 through 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across the block's
            // columns. The data records fill rows 7 onward.
            SetBorderAround(ws,
                            ExcelCellBase.GetAddress(4, datum),
                            ExcelCellBase.GetAddress(4, row),
                            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                            ExcelBorderStyle.Thin);

            row = datum + CNT_MEASURE_ITEM;
            // Thin lines above and below the item-name row separate it from the controller title
            // and the column labels.
            adr = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[adr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[adr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row += CNT_MEASURE_ITEM;
            adr = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[adr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            // A dotted right edge on the block's first column, from the label row through the last
            // record, splits setting from measure.
            adr = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[adr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            mitem = null;
            // Starting one column left of the block and stepping by each item's width lands on the
            // last column of each item for its closing border.
            row = datum - 1;
            foreach (var item in _mi)
            {
                mitem = item;
                if (mitem.UseSettingValue)
                    row += 2;
                else row++;
                
                // Solid right edge from the item-name row through the last record. On a two-column
                // item the dotted left edge marks the setting/measure split inside it.
                adr = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
                ws.Cells[adr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if (mitem.UseSettingValue)
                    ws.Cells[adr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }
            
            row = datum + CNT_MEASURE_ITEM;
            // Dotted lines under each record row except the last, whose bottom edge already comes
            // from the outer border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                adr = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[adr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// 데이타 저장을 위한 Excel에 데이타를 저장한다. 설비별로 차이가 있다. 
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        /// <param name="logValues"></param>
        protected void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null) return;
            // A null log leaves the layout drawn but the data cells empty.
            if (logValues == null) return;

            foreach (var item in _mi)
            {
                // datum advances by the item's column count, so each item's values land under the
                // headers drawn for it in the layout.
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);
                if (item.UseSettingValue) datum += 2;
                else datum += 1;
            }
        }
        #endregion
        #endregion

        #region [ Trend Data ]

        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup gList = new ExcelTrendGroup();
            gList.GroupTitle = controller.Name;

            ExcelTrenditems g = null;
            foreach (var item in _mi)
            {
                // Trend groups follow the same order as the sheet, but here measure comes before
                // setting, with the flag choosing the setpoint series for the same register.
                if (item.UseSettingValue)
                    g = new ExcelTrenditems(item.Name
                                            , new ExcelTrenditem(Res2Str("measure"), item.Address, false)
                                            , new ExcelTrenditem(Res2Str("setting"), item.Address, true));
                else
                    g = new ExcelTrenditems(item.Name
                                            , new ExcelTrenditem(Res2Str("measure"), item.Address, false));
                gList.list.Add(g);
            }
            return gList;
        }
        #endregion
        #region [ Trend Interface ]
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // As in CheckWarningData, -1 marks a null list apart from a count of zero.
            if (items == null)
                return -1;

            items.Clear();
            foreach (var item in _mi)
            {
                items.Add(item.Name);
            }

            return items.Count();
        }

        public UInt16 GetTrendDataItemAddress(int index)
        {
            // An index at or past the end returns UInt16.MaxValue as a "no register" marker. A
            // negative index passes this test and throws in the list indexer.
            if (!(_mi.Count > index))
                return UInt16.MaxValue;

            return _mi[index].Address;
        }
        #endregion
        #region [ Packet ]

        public int GetPollingDataCount()
        {
            // This protocol builds no polling packets and accepts no received packet: the three
            // methods here return -1, null and false.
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

        #region [ Print ]
        public int GetPrintPageWidth()
        {
            // Sums 50 units per column, so the current single item with a setting gives 100.
            // PrintLogData uses this width for its title box.
            int pageWidth = 0;
            int cellWidth = 50;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                    pageWidth += cellWidth * 2;
                else pageWidth += cellWidth;
            }
            return pageWidth;
        }
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // left is measured from leftOffset for the headers, while the data loop below moves
            // leftOffset itself, so the two kinds of offset must not be mixed.
            int left = 0, top = 70;

            int w = GetPrintPageWidth();
            int cell = 50;
            int cell2 = cell * 2;
            int cellH = 20;
            int headerH = 30;

            // The title spans the full width, 30 high, and the header rows of 20 follow below it.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, w, headerH, mSFAlignmentCenter);
            top += headerH;

            //PRINT HEADER
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + left, top, cell2, cellH, mSFAlignmentCenter);
                    left += cell2;
                }
                else
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + left, top, cell, cellH, mSFAlignmentCenter);
                    left += cell;
                }
            }
            top += cellH;
            left = 0;

            // Second header row, with setting before measure in each two-cell item so it matches
            // the column order of PrintLogDataItem.
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + left, top, cell, cellH, mSFAlignmentCenter);
                    left += cell;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + left, top, cell, cellH, mSFAlignmentCenter);
                    left += cell;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + left, top, cell, cellH, mSFAlignmentCenter);
                    left += cell;
                }
            }
            top += cellH;

            //PRINT DATA
            foreach (var item in _mi)
            {
                // Each item's data starts at the current leftOffset, which then moves by the
                // item's width of 100 or 50.
                PrintLogDataItem(g, item.Address, logValues, leftOffset, top, item.UseSettingValue, PageNo);
                if (item.UseSettingValue) leftOffset += cell2;
                else leftOffset += cell;
            }
        }
        #endregion

        #region [ Detail View Interface ]
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView dView = new DV_GARTEVEX3301_DefrostIn_V301(controller);
            // The view is initialized before it is returned, so callers get it ready to show.
            dView.InitializeUI();
            return dView;
        }
        #endregion
        #region [ Floor Plan Interface ]
        public ControllerItem GetControllerItem(Controller controller)
        {
            // The labels and units set up the four value slots that UpdateUIForControllerItem
            // later fills, temperature/setpoint first.
            return new ControllerItem(controller.ConverterID
                                        , controller.ID
                                        , controller.Name
                                        , Res2Str("temper") + " / " + Res2Str("setting")
                                        , "℃ / ℃", Res2Str("deviation"), "℃", Res2Str("high_temper"), "℃", Res2Str("low_temper"), "℃"
                                        , 4
                                        , false, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }
        
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Registers are read as signed 16-bit values so sub-zero temperatures come out
            // negative: raw -185 shows as -18.5 ℃.
            item.Value1Current = string.Format("{0:F1}℃ / {1:F1}℃"
                                        , (CalAddress.mGetConverterAddrToInt16(packet, 217)) * 0.1
                                        , (CalAddress.mGetConverterAddrToInt16(packet, 200)) * 0.1);
            short temp = CalAddress.mGetConverterAddrToInt16(packet, 201);
            item.Value2Current = string.Format("{0:F1}℃", ((temp) * 0.1));

            temp = CalAddress.mGetConverterAddrToInt16(packet, 206);
            // A raw value of 4 or less hides the slot rather than showing a number. For example,
            // raw 5 shows 0.5 ℃ and raw 4 hides it, the same 0.4 cut as in GetControllingString
            // after scaling.
            if (temp > 4)
            {
                item.Value3Current = string.Format("{0:F1}℃", temp * 0.1);
                item.IsShowValue3 = true;
            }
            else
            {
                item.IsShowValue3 = false;
            }

            temp = CalAddress.mGetConverterAddrToInt16(packet, 205);
            if (temp > 4)
            {
                item.Value4Current = string.Format("{0:F1}℃", temp * 0.1);
                item.IsShowValue4 = true;
            }
            else
            {
                item.IsShowValue4 = false;
            }

            int ret = CalAddress.mGetConverterAddrToUInt16(packet, 215);
            // Bit 1 of the status word is the defrost flag, next to the run flag in bit 0.
            item.IsDefrosting = ((ret & 0x02) > 0);

            // Running and warning come from the controller's stored state, not from this packet.
            // Reaching this method is what marks the tile connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion
        #region [ Controlling ]
        public void RunControl(Controller controller, bool bRun)
        {
            // Writes through the shared manager to status register 215, the word whose bit 0
            // CheckControllerIsRunning reads, with the Run and Stop texts for the action log.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 215, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {

        }
        #endregion

        #region [ Additional Data ]
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            // A disconnected controller adds nothing to the list, so no record ever carries stale
            // values.
            if (controller.IsConnected)
            {
                // Two records are sent per controller: an ES01 record with two scaled values from
                // recent_data, and an EC08 record with the run state as "1" or "0".
                ICTData ictdata = new ICTData();
                ictdata.EQPCode = ICTData.EQPCODE.ES01;
                ictdata.EQPName = controller.Name;
                ictdata.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                ictdata.Val1 = string.Format("{0:F1}", controller.recent_data[17] * 0.1);
                ictdata.Val2 = string.Format("{0:F1}", controller.recent_data[0] * 0.1);
                ictdata.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // The stall type is copied only when the key exists. The stored value must be a
                // string or null, or the cast throws.
                if (controller.additional_List.ContainsKey("stall_type"))
                    ictdata.StallTypeCode = (string)
                        controller.additional_List["stall_type"];
                list.Add(ictdata);

                ictdata = new ICTData();
                ictdata.EQPCode = ICTData.EQPCODE.EC08;
                ictdata.EQPName = controller.Name;
                ictdata.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                ictdata.Val1 = (controller.IsConnected && controller.IsRunning) ? "1" : "0";
                ictdata.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                if (controller.additional_List.ContainsKey("stall_type"))
                    ictdata.StallTypeCode = (string)
                        controller.additional_List["stall_type"];
                list.Add(ictdata);
            }
        }
        #region [ Key Validation ]
        public override void InitAdditionalData(Controller controller)
        {
            // Seeds the key with an empty string so later reads and exports find it present.
            object data = "";
            UpdateDictionaryValue(controller.additional_List, "stall_type", data);
        }

        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            // Only "stall_type" keeps its data. Any other key is still written, but with a null
            // value.
            object val = null;
            switch (key)
            {
                case "stall_type":
                    val = data;
                    break;
            }

            // Updating an existing key keeps Add from throwing on a duplicate.
            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = val;
            else
                controller.additional_List.Add(key, val);
        }

        public override string GetAdditionalData(Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                object val = controller.additional_List[key];
                // Keys other than "stall_type", or a missing key, return an empty string. A stored
                // null comes back as null.
                switch (key)
                {
                    case "stall_type":
                        return (string)val;
                }
            }

            return string.Empty;
        }
        #endregion
        #endregion
    }
}
