/*
 * Describes one controller type as a lazily created singleton: a fixed list of measurement items
 * plus the rules for turning its register data into messages, warnings, trend records, Excel
 * sheets, printed pages and UI tiles. The constructor fills _mi, and nearly every other method
 * walks _mi in the same order. Each item gets one column, or two when UseSettingValue is set, so
 * Excel layout, Excel values, print headers and print data stay aligned only while that order and
 * flag agree. The pressure items at addresses 5 and 6 are scaled by a factor that GetPressureScale
 * derives from recent_data[21], instead of their own Multiply. Warning state is read from the word
 * at address 4.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.ExcelDraw;
using OfficeOpenXml;

namespace XProtocol.ProcessProtocol
{
    class PT_DPC3HL_20160317 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Uses double-checked locking. The outer null test skips the lock once the instance
        /// exists, and the inner test stops a second instance from being built when two threads
        /// pass the outer test together.
        /// </summary>
        public static PT_DPC3HL_20160317 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_DPC3HL_20160317();
                }
            }
            return _instance;
        }

        /// <summary>
        /// The constructor is private, so instances come only from Instance(). The order of the _mi
        /// entries becomes the trend index, the Excel column order and the print column order used
        /// everywhere below.
        /// </summary>
        private PT_DPC3HL_20160317()
        {
            _mi = new List<MeasurementItem>();
            // Both items with UseSettingValue carry a SettingAddress (27 and 33). SummaryTrendData
            // reads recent_data at that address as the setting value, and the Excel and print
            // layouts give these items two columns each.
            _mi.Add(new MeasurementItem() { Address = 5, Name = Res2Str("lp"), Unit = "", Multiply = 0.1, SettingAddress = 27, UseSettingValue = true });
            _mi.Add(new MeasurementItem() { Address = 6, Name = Res2Str("hp"), Unit = "", Multiply = 0.1, SettingAddress = 33, UseSettingValue = true });
            // These items have Multiply 1 and no setting, so each takes a single measure column,
            // and the trend code uses its Multiply directly.
            _mi.Add(new MeasurementItem() { Address = 9, Name = Res2Str("lp_refrigerant_gas_temp"), Unit = "", Multiply = 1 });
            _mi.Add(new MeasurementItem() { Address = 10, Name = Res2Str("hp_refrigerant_gas_temp"), Unit = "", Multiply = 1 });

            _polling = new List<PollingItem>();
            // Defines a single polling entry that starts at register 0x0000, with function code
            // and quantity as given.
            _polling.Add(new PollingItem() { Index = 1, Function = 0x03, StartAddress = 0x0000, Quantity = 0x002D });
        }

        //m_uConStatus(0), m_uConMode1(1), m_uConMode2(2), m_uConMode3(3), m_uConMode4(4), m_uConMonitor1(5), m_uConMonitor2(6), m_uConMonitor3(7), m_uConMonitor4(8), m_uConMonitor5(9),
        //m_uConMonitor6(10), m_uConMonitor7(11), m_uConMonitor8(12), m_uSetMode1(13), m_uAirInPressSetL(14), m_uAirInPressSetH(15), m_uDefroLowStopTemp(16), m_uAirInTempSetDefrostUpper(17), m_uChilLowStopTemp(18)
        //m_uWaterInOutDiffSet(19), m_uHighPressAlarm(20), m_uPressUnit(21), m_uRefrigCode(22), m_uTempUnit(23), m_uConMode(24), m_uEnvironmentalTemp(25), m_uWaterInTemp(26), m_uAirInPressLimitSet(27)
        //m_uAirInPressLimitDiff(28), m_uCondenFanLowStopTemp(29), m_uWaterInTempLimitSet(30), m_uWaterInTempLimitDiff(31), m_uWaterOutTempLimitSet(32), m_uAirInTempLimitSet(33), m_uAirInTempLimitDiff(34), m_uAirOutTempLimitSet(35)
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            // Builds an "item changed : value" message for a setting write. Addresses that are not
            // listed in the switch fall through, and the method returns the empty string.
            string controllingString = String.Empty;
            switch (address)
            {
                // Address 19 is treated as a switch: exactly 0 gives OFF and any other value gives
                // ON.
                case 19:
                    if (value == 0)
                        controllingString = String.Format("{0} {1} : OFF", itemName, Res2Str("changed"));
                    else
                        controllingString = String.Format("{0} {1} : ON", itemName, Res2Str("changed"));
                    break;
                // Codes 0, 1 and 2 pick ㎏f, bar and ㎫. Any other value, including 3 or a negative
                // number, falls to psi. For example, value 2 gives "name changed : ㎫".
                case 21:
                    if (value == 0)
                        controllingString = String.Format("{0} {1} : ㎏f", itemName, Res2Str("changed"));
                    else if (value == 1)
                        controllingString = String.Format("{0} {1} : bar", itemName, Res2Str("changed"));
                    else if (value == 2)
                        controllingString = String.Format("{0} {1} : ㎫", itemName, Res2Str("changed"));
                    else
                        controllingString = String.Format("{0} {1} : psi", itemName, Res2Str("changed"));
                    break;
                // Codes 0 to 5 map to the named refrigerants, and every other value is shown as
                // R23.
                case 22:
                    if (value == 0)
                        controllingString = String.Format("{0} {1} : R22", itemName, Res2Str("changed"));
                    else if (value == 1)
                        controllingString = String.Format("{0} {1} : R134A", itemName, Res2Str("changed"));
                    else if (value == 2)
                        controllingString = String.Format("{0} {1} : R404A", itemName, Res2Str("changed"));
                    else if (value == 3)
                        controllingString = String.Format("{0} {1} : R407C", itemName, Res2Str("changed"));
                    else if (value == 4)
                        controllingString = String.Format("{0} {1} : R410A", itemName, Res2Str("changed"));
                    else if (value == 5)
                        controllingString = String.Format("{0} {1} : R507", itemName, Res2Str("changed"));
                    else
                        controllingString = String.Format("{0} {1} : R23", itemName, Res2Str("changed"));
                    break;
                // 0 shows ℃ and anything else shows ℉.
                case 23:
                    if (value == 0)
                        controllingString = String.Format("{0} {1} : ℃", itemName, Res2Str("changed"));
                    else
                        controllingString = String.Format("{0} {1} : ℉", itemName, Res2Str("changed"));
                    break;
                // 0 shows the "manual" resource text and any other value shows "auto".
                case 24:
                    if (value == 0)
                        controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else
                        controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;
                // Numeric settings are printed exactly as passed, using default double formatting
                // followed by itemUnit. For example, 12.5 with unit "℃" gives "name changed :
                // 12.5℃". Any scaling must already be applied by the caller.
                case 17:
                case 18:
                case 27:
                case 29:
                case 30:
                case 31:
                case 33:
                case 34:
                case 35:
                    controllingString = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }
            return controllingString;
        }

        /// <summary>
        /// Returns -1 when no dictionary is supplied. Otherwise it refills the dictionary from the
        /// alarm word at address 4 and returns the entry count. Only bit 0 (key 0) and bit 1 (key
        /// 1) are mapped, so 0x0003 yields 2 entries and 0x0004 yields 0.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;
            // The dictionary is cleared first because Dictionary.Add throws on a duplicate key,
            // which would happen when the caller reuses the same dictionary across polls.
            items.Clear();
            // alarm01~16
            Int32 val = Util.CalAddress.mGetConverterAddrToUInt16(data, 4);
            if ((val & 0x0001) > 0)
                items.Add(0, Res2Str("lp_sensor"));
            if ((val & 0x0002) > 0)
                items.Add(1, Res2Str("hp_sensor"));
            return items.Count();
        }



        /// <summary>
        /// Always reports the controller as running; the packet is not examined.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            return true;
        }

        /// <summary>
        /// Reports a warning when the whole alarm word at address 4 is non-zero, so any set bit
        /// counts, including bits that CheckWarningData does not name.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            Int32 val = Util.CalAddress.mGetConverterAddrToUInt16(data, 4);
            return ((val) > 0);
        }

        /// <summary>
        /// Feeds one sample per item into the trend accumulator, using the item's position in _mi
        /// as its slot. SummaryTrendData must use the same indexes to read the accumulated values
        /// back.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            int index = 0;
            // The pressure scale is taken from recent_data[21], the same address
            // GetControllingString treats as the pressure-unit code, so both pressure items follow
            // the unit currently selected on the controller.
            double pressConst = XProtocol.Utility.Util_MPC4HLO_20170412.GetPressureScale(controller.recent_data[21]);
            foreach (var item in _mi)
            {
                if (item.Address >= 5 && item.Address <= 6)
                    AccumTrend(controller, item.Address, pressConst, index);
                else
                    AccumTrend(controller, item.Address, item.Multiply, index);
                index++;
            }
        }

        /// <summary>
        /// Turns the samples gathered since the last call into one TrendLogItems set, passing each
        /// item's index, rounding from Multiply and, for setting items, the current setting value.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems trendLogItems = new TrendLogItems(controller);
            int index = 0;
            double pressConst = XProtocol.Utility.Util_MPC4HLO_20170412.GetPressureScale(controller.recent_data[21]);
            foreach (var item in _mi)
            {
                if (item.Address >= 5 && item.Address <= 6)
                {
                    // For pressure items the setting value is the raw register times the pressure
                    // scale. For example, recent_data[27] = 35 with a scale of 0.1 gives 3.5.
                    StatTrendData(controller, trendLogItems, item.Address, index, MultiplyToRoundNumber(item.Multiply),
                            item.UseSettingValue ? controller.recent_data[item.SettingAddress] * pressConst : 0, item.UseSettingValue);
                }
                else
                {
                    // Other items use a fixed 0.1 scale for the setting, and pass 0 when
                    // UseSettingValue is false, as it is for addresses 9 and 10.
                    StatTrendData(controller, trendLogItems, item.Address, index, MultiplyToRoundNumber(item.Multiply),
                            item.UseSettingValue ? controller.recent_data[item.SettingAddress] * 0.1 : 0, item.UseSettingValue);
                }
                index++;
            }
            // Clearing the buffer and restarting first_data_logging_time starts a new period.
            // Calling this method therefore consumes the samples that TrendDataLogging
            // accumulated.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return trendLogItems;
        }

        /// <summary>
        /// Draws this controller's header block and values starting at column datum, then moves
        /// datum past the block so the next controller is placed to its right. With the current
        /// list the step is 2+2+1+1 = 6.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);
                
                int iCount = 0;
                foreach (var mi in _mi)
                {
                    if (mi.UseSettingValue)
                        iCount += 2;
                    else
                        iCount++;
                }
                // datum is advanced only after both writes succeed. If an exception occurs, the
                // method returns false with datum unchanged.
                datum += iCount;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the export as one group per controller and one entry per item, with a measure
        /// column and, for setting items, a second column flagged as the setting.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup etg = new ExcelTrendGroup();
            etg.GroupTitle = controller.Name;
            ExcelTrenditems eti = null;
            foreach (var mi in _mi)
            {
                if (mi.UseSettingValue)
                    eti = new ExcelTrenditems(mi.Name, new ExcelTrenditem[] { new ExcelTrenditem(Res2Str("measure"), mi.Address, false), new ExcelTrenditem(Res2Str("setting"), mi.Address, true) });
                else
                    eti = new ExcelTrenditems(mi.Name, new ExcelTrenditem[] { new ExcelTrenditem(Res2Str("measure"), mi.Address, false) });
                etg.list.Add(eti);
            }
            return etg;
        }

        #region Private Methods
        /// <summary>
        /// Builds the sheet header: row 4 holds the merged controller name, row 5 the item names
        /// and row 6 the setting/measure labels, and data rows run down to
        /// 6+DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        void ExcelBaseLayout(OfficeOpenXml.ExcelWorksheet ws, int datum, String controllerName)
        {
            if (ws == null)
                return;
            int colum = 0;
            String range = String.Empty;
            int cnt = 0;
            foreach (var item in _mi)
                cnt += (item.UseSettingValue ? 2 : 1);
            // cnt becomes the column count minus one, so datum+cnt is the last column of the
            // block. With the current list that is 6−1 = 5.
            cnt--;
            colum = datum + cnt;
            //그룹타이틀 설정
            range = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, colum);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10, "", true, ref excelFontColor, ref excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);
            //측정필드 항목생성
            colum = datum;
            foreach (var item in _mi)
            {
                // C# evaluates arguments left to right, so for a setting item the merge runs from
                // the old colum to colum+1, and colum is left on the second column. For example,
                // with datum 2, lp merges columns 2–3, hp merges 4–5, and the next items take 6
                // and 7.
                range = OfficeOpenXml.ExcelCellBase.GetAddress(5, colum, 5, (item.UseSettingValue ? ++colum : colum));
                ws.Cells[range].Merge = true;
                SetExcelText(ws, range, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, item.Name);
                colum++;
            }
            colum = datum;
            foreach (var item in _mi)
            {
                // Within each two-column pair, the setting label goes in the left column and the
                // measure label in the right one.
                if (item.UseSettingValue)
                {
                    range = OfficeOpenXml.ExcelCellBase.GetAddress(6, colum);
                    SetExcelText(ws, range, 9, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(colum).Width = 9;
                    colum++;
                }
                range = OfficeOpenXml.ExcelCellBase.GetAddress(6, colum);
                SetExcelText(ws, range, 9, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(colum).Width = 9;
                colum++;
            }

            // A medium border frames the whole block, from the title row down to the last data
            // row.
            colum = datum + cnt;
            //영역 외곽선 설정
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, colum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, colum),
                OfficeOpenXml.Style.ExcelBorderStyle.Medium);
            // 그룹 타이틀 설정
            colum = datum + cnt;
            range = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, colum);
            ws.Cells[range].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Medium;
            ws.Cells[range].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Medium;
            colum = datum;
            colum = colum + cnt;
            range = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, colum);
            ws.Cells[range].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Medium;
            colum = datum;
            // A thin right border is drawn on the first column, from row 6 down to the last data
            // row.
            range = OfficeOpenXml.ExcelCellBase.GetAddress(6, colum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, colum);
            ws.Cells[range].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            //설정값 영역O
            colum = datum - 1;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                    colum = colum + 2;
                else
                    colum++;
                range = OfficeOpenXml.ExcelCellBase.GetAddress(5, colum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, colum);
                ws.Cells[range].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Medium;
                if (item.UseSettingValue)
                    ws.Cells[range].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            }
            //설정값 영역X
            colum = datum + cnt;
            // Draws thin lines under rows 7 to 5+DAILY_REPORT_TOTAL_RECORD_COUNT. The last data
            // row is closed by the medium outer border instead.
            for (int loop = 0; loop < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; loop++)
            {
                range = OfficeOpenXml.ExcelCellBase.GetAddress(loop + 7, datum, loop + 7, colum);
                ws.Cells[range].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            }
        }

        /// <summary>
        /// Writes each item's logged values, stepping datum by 2 or 1 exactly as ExcelBaseLayout
        /// does, so the values land under their headers. A null sheet or log returns without
        /// writing anything.
        /// </summary>
        void ExcelPrintData(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;
            foreach (var item in _mi)
            {
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);
                if (item.UseSettingValue)
                    datum += 2;
                else
                    datum++;
            }
        }
        #endregion

        /// <summary>
        /// Returns -1 for a null list. Otherwise it refills the list with item names in _mi order,
        /// so a position in the list is the index accepted by GetTrendDataItemAddress.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;
            items.Clear();
            foreach (var item in _mi)
            {
                items.Add(item.Name);
            }
            return items.Count();
        }

        /// <summary>
        /// Returns 0xffff for an index at or beyond the item count.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            if (_mi.Count > index)
                return (UInt16)(_mi[index].Address);
            return 0xffff;
        }

        /// <summary>
        /// Returns -1 here, null from GetPollingData and false from CheckRecvData, so these methods
        /// neither build polling packets nor accept received packets.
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

        /// <summary>
        /// Adds 100 for each setting item and 50 for each other item, matching the column widths
        /// used in PrintLogData. With the current list this is 100+100+50+50 = 300.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int iValue = 0;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                    iValue += 100;
                else
                    iValue += 50;
            }
            return iValue;
        }

        /// <summary>
        /// Draws a 30-high title row at y=70, then a 20-high item-name row and a 20-high
        /// setting/measure row. The data columns follow below, 50 wide each, with setting items
        /// spanning 100.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int offset = 0;
            int topMargin = 70;
            int width = GetPrintPageWidth();
            int itemW = 50;
            int itemSettingW = itemW * 2;
            int rowH = 20;
            int titleH = 30;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topMargin, width, titleH, mSFAlignmentCenter);
            topMargin += titleH;

            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    // Setting items get a double-width name cell so that the cell covers both the
                    // setting and the measure cells in the row below.
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + offset, topMargin, itemSettingW, rowH, mSFAlignmentCenter);
                    offset += itemSettingW;
                }
                else
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + offset, topMargin, itemW, rowH, mSFAlignmentCenter);
                    offset += itemW;
                }
            }
            topMargin += rowH;

            offset = 0;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + offset, topMargin, itemW, rowH, mSFAlignmentCenter);
                    offset += itemW;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + offset, topMargin, itemW, rowH, mSFAlignmentCenter);
                    offset += itemW;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + offset, topMargin, itemW, rowH, mSFAlignmentCenter);
                    offset += itemW;
                }
            }
            topMargin += rowH;

            int top = topMargin;
            // Each item's data starts at y=140 (70+30+20+20). leftOffset moves right by the item's
            // width so each column sits under its header.
            foreach (var item in _mi)
            {
                PrintLogDataItem(g, item.Address, logValues, leftOffset, topMargin, item.UseSettingValue, PageNo);
                if (item.UseSettingValue)
                    leftOffset += itemSettingW;
                else
                    leftOffset += itemW;
            }
        }

        /// <summary>
        /// Each call builds a new detail view and initializes its UI before returning it.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            DetailView.BaseDetailView detailView = new DetailView.DV_DPC3HL_20160317(controller);
            detailView.InitializeUI();
            return detailView;
        }

        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // The tile is labelled with the lp and hp resource texts, matching the two values that
            // UpdateUIForControllerItem fills.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("lp"), "", Res2Str("hp"), "", "", "", "", "", 2, false, false, false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] data = new byte[2];
            Int16 intVal;
            double scale = 1.0;
            // The unit text and the scale are both taken from the packet through GetPressureUnit.
            // The scale then multiplies both raw pressures.
            String sUnit = XProtocol.Utility.Util_MPC4HLO_20170412.GetPressureUnit(packet, out scale);

            // The registers at addresses 5 and 6 are read as signed 16-bit values, so negative
            // pressures keep their sign after scaling.
            intVal = Util.CalAddress.mGetConverterAddrToInt16(packet, 5);
            item.Value1Current = String.Format(XProtocol.Utility.Util_MPC4HLO_20170412.DoubleStringFormat(0, scale, sUnit), (intVal * scale));
           
            intVal = Util.CalAddress.mGetConverterAddrToInt16(packet, 6);
            item.Value2Current = String.Format(XProtocol.Utility.Util_MPC4HLO_20170412.DoubleStringFormat(0, scale, sUnit), (intVal * scale));

            // running state
            item.IsRunning = controller.IsRunning;
            // warning state
            item.IsWarning = controller.IsWarning;
            // Marks the tile as connected after a reply; NoReplyForControllerItem resets the tile
            // through InitDataForNoReply when no reply comes.
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // The floor-plan update is passed to the panel processor's singleton with the same
            // packet.
            FPPProcess.FPP_DPC3HL_20160317.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// RunControl and SetClock have empty bodies, so neither sends anything to the controller.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
        }

        public void SetClock(Controller controller)
        {
        }

        #region members
        /// <summary>
        /// volatile makes the reference written inside the lock visible to threads that read it in
        /// the unlocked outer check of Instance().
        /// </summary>
        private static volatile PT_DPC3HL_20160317 _instance = null;
        private static object syncRoot = new object();
        
        #endregion
    }
}
