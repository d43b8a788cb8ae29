/*
 * Acts as a singleton protocol handler for a controller whose replies are gathered by two read
 * polls using function code 3: 100 registers from address 200 and 45 from address 300.
 * CheckRecvData joins the two replies into the controller's buffer, keyed by
 * controller.DataBufferingCount, so the polls must be answered in index order. The other methods
 * read that buffer by register address to find the run and warning state, list active warnings and
 * derive the per-unit fan state shown on tiles. The same buffer also feeds printed and Excel
 * report layouts, whose column widths follow the inherited _mi items. Run/stop is sent as a bit
 * write on register 248, and the clock as a function 16 write at register 200.
 */
using Common;
using OfficeOpenXml;
using System.Collections.Generic;
using System;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPContainer.Panels;
using XProtocol.FPPProcess;
using XProtocol.Utility;
using Util;
using System.Linq;

namespace XProtocol.ProcessProtocol
{
    public class PT_BFU3StepControlV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Volatile, so a thread reading it outside the lock sees either null or a fully
        /// constructed instance.
        /// </summary>
        static volatile PT_BFU3StepControlV100 _instance = null;
        static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer null test avoids the lock once the instance exists,
        /// and the inner test stops two threads that both passed the outer test from each creating
        /// one.
        /// </summary>
        public static PT_BFU3StepControlV100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_BFU3StepControlV100();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Private so Instance() is the only way to obtain the handler; the poll list it builds is
        /// read-only afterwards.
        /// </summary>
        private PT_BFU3StepControlV100()
        {
            _polling = new List<PollingItem>();
            // Covers addresses 200–299; the expected reply length for this poll is 100 * 2 + 5 =
            // 205 bytes.
            _polling.Add(new PollingItem() { Index = 1, Function = 3, StartAddress = 200, Quantity = 100 });
            // Covers addresses 300–344 (reply 45 * 2 + 5 = 95 bytes), so the joined buffer spans
            // 200–344 and reaches the registers 308–325 handled below.
            _polling.Add(new PollingItem() { Index = 2, Function = 3, StartAddress = 300, Quantity = 45 });
        }

        #region common functions

        /// <summary>
        /// Builds the log text for a value written to a register; any address without a case, and
        /// 250, returns the empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string result = string.Empty;

            switch (address)
            {
                #region [analog outputs]

                // Shows the raw value with its unit appended, e.g. 30 with unit "%" gives "<name>
                // changed : 30%".
                case 249:
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                #endregion

                #region [digital outputs]

                // Three-level outputs: 0 is low and 1 is mid; any other value, such as 2 or 7, is
                // reported as high.
                case 251:
                case 252:
                case 253:
                case 254:
                case 255:
                case 256:
                    {
                        if (value == 0)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("low"));
                        else if (value == 1)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mid"));
                        else
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("high"));
                    }
                    break;
                // Only 0 and 1 produce text here; any other value leaves result empty.
                case 257:
                    {
                        if (value == 0)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    }
                    break;
                // Zero means the feature is off and prints as unused; any nonzero value prints
                // with its unit, e.g. 15 with unit "s" gives "15s".
                case 258:
                case 308:
                case 309:
                case 310:
                case 311:
                case 312:
                case 313:
                case 324:
                case 325:
                    {
                        if (value == 0)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;

                #endregion

                // OTHER
                case 250:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Returns -1 when no dictionary is given; otherwise the dictionary is cleared and
        /// refilled, and the count of active warning bits is returned.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            // Reads the 32-bit warning word at address 244 in CDAB word order, with 200 as the
            // buffer's base address. For example, 0x00000411 sets bits 0, 4 and 10, which adds
            // AI1, BFU1 and halon, and the method returns 3.
            UInt32 valueTemp = CalAddress.mGetConverterAddrToUIntCDAB(data, 200, 244);
            if ((valueTemp & 0x00000001) != 0/*(1 << 0)*/) items.Add(0, "AI1");
            if ((valueTemp & 0x00000002) != 0/*(1 << 1)*/) items.Add(1, "AI2");
            if ((valueTemp & 0x00000004) != 0/*(1 << 2)*/) items.Add(2, "AI3");
            if ((valueTemp & 0x00000008) != 0/*(1 << 3)*/) items.Add(3, "AI4");
            if ((valueTemp & 0x00000010) != 0/*(1 << 4)*/) items.Add(4, "BFU1");
            if ((valueTemp & 0x00000020) != 0/*(1 << 5)*/) items.Add(5, "BFU2");
            if ((valueTemp & 0x00000040) != 0/*(1 << 6)*/) items.Add(6, "BFU3");
            if ((valueTemp & 0x00000080) != 0/*(1 << 7)*/) items.Add(7, "BFU4");
            if ((valueTemp & 0x00000100) != 0/*(1 << 8)*/) items.Add(8, "BFU5");
            if ((valueTemp & 0x00000200) != 0/*(1 << 9)*/) items.Add(9, "BFU6");
            if ((valueTemp & 0x00000400) != 0/*(1 << 10)*/) items.Add(10, Res2Str("halon"));

            return items.Count();
        }

        /// <summary>
        /// Bit 1 of register 248 is the running flag, the same bit RunControl writes: 0x0003 gives
        /// true, 0x0001 gives false.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int item = CalAddress.mGetConverterAddrToUInt16(data, 248);

            return ((item & /*(1 << 1)*/ 0x2) > 0);
        }

        /// <summary>
        /// Any nonzero value among these three reads counts as a warning; the checks run in order
        /// and return at the first hit.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (CalAddress.mGetConverterAddrToUIntCDAB(data, 200, 244) > 0)
                return true;
            if (CalAddress.mGetConverterAddrToUIntCDAB(data, 200, 246) > 0)
                return true;
            if (CalAddress.mGetConverterAddrToUInt16(data, 246) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Does nothing, so no trend data is recorded for this controller.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
        }

        /// <summary>
        /// Null here means there is no trend summary for this controller type.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            return null;
        }
        #endregion

        #region excel functions

        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            //if your device use daily report, you must make this function
            return false;
        }

        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            //if your device use trend graphic report, you must make this function
            return null;
        }

        /// <summary>
        /// Draws the report header in rows 4–6 and the grid borders from column datum onward. Each
        /// _mi item takes two columns (setting and measure) when UseSettingValue is set, and one
        /// column otherwise.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int locForNumber = 0;
            string address = string.Empty;

            // Sums the column widths, then subtracts one so datum + activeNumber is the last
            // column. For example, three items with one setting item give 2+1+1-1 = 3, so the
            // columns run from datum to datum+3.
            int activeNumber = 0;
            foreach (var item in _mi)
            {
                activeNumber += (item.UseSettingValue == true) ? 2 : 1;
            }
            activeNumber--;

            //layout header
            locForNumber = datum + activeNumber;
            // Row 4 holds the controller name, merged across every item column.
            address = ExcelCellBase.GetAddress(4, datum, 4, locForNumber);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", true,
                ref excelFontColor, ref excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            locForNumber = datum;
            foreach (var item in _mi)
            {
                // For setting items, the pre-increment makes the merged name cell span two
                // columns. With datum 2, a setting item merges row 5 columns 2–3, and the
                // following increment moves to column 4 for the next item.
                address = ExcelCellBase.GetAddress(5, locForNumber, 5, (item.UseSettingValue == true) ? ++locForNumber : locForNumber);
                ws.Cells[address].Merge = true;
                SetExcelText(ws, address, 10f, "", false,
                    ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, item.Name);
                locForNumber++;
            }

            locForNumber = datum;
            foreach (var item in _mi)
            {
                // Row 6 labels each column; a setting item gets a "setting" column before its
                // "measure" column. Both columns are set to width 9.
                if (item.UseSettingValue == true)
                {
                    address = ExcelCellBase.GetAddress(6, locForNumber);
                    SetExcelText(ws, address, 9f, "", false,
                        ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(locForNumber).Width = 9;
                    locForNumber++;
                }
                address = ExcelCellBase.GetAddress(6, locForNumber);
                SetExcelText(ws, address, 9f, "", false,
                    ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(locForNumber).Width = 9;
                locForNumber++;
            }

            locForNumber = datum + activeNumber;

            // Thin outer frame from row 4 down to the last data row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, locForNumber), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, locForNumber), OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            locForNumber = datum + activeNumber;
            address = ExcelCellBase.GetAddress(5, datum, 5, locForNumber);
            ws.Cells[address].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            locForNumber = datum;
            locForNumber += activeNumber;
            address = ExcelCellBase.GetAddress(6, datum, 6, locForNumber);
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // Dotted right edge on the first column, from row 6 down through the data rows.
            locForNumber = datum;
            address = ExcelCellBase.GetAddress(6, locForNumber, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, locForNumber);
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            // Starting one column before datum and adding each item's width lands on that item's
            // last column, which gets a thin right border. For setting items, that last column is
            // the measure column, and its dotted left border splits it from the setting column.
            locForNumber = datum - 1;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue == true)
                    locForNumber += 2;
                else
                    locForNumber++;

                address = ExcelCellBase.GetAddress(5, locForNumber, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, locForNumber);
                ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
                if (item.UseSettingValue == true)
                    ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }

            locForNumber = datum + activeNumber;

            // Dotted lines go between data rows starting at row 7; the loop stops one short so the
            // last row keeps the thin outer frame.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, locForNumber);
                ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each item's logged values from column datum onward, moving the column by the same
        /// one- or two-column widths ExcelBaseLayout uses so the data lines up under the headers.
        /// It returns without writing when either the sheet or the log is null.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            foreach (var item in _mi)
            {
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);
                datum = (item.UseSettingValue == true) ? datum + 2 : datum + 1;
            }
        }

        #endregion

        #region print functions

        /// <summary>
        /// -1 and, below, 0xFFFF report that this controller offers no trend items.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            return -1;
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            return 0xFFFF;
        }

        public int GetPollingDataCount()
        {
            return _polling.Count;
        }

        /// <summary>
        /// Returns the request bytes for poll index, or null once index reaches the poll count.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            if (index < _polling.Count)
                return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);

            return null;
        }

        /// <summary>
        /// Picks the expected length from the poll given by controller.DataBufferingCount: 205
        /// bytes for the first poll and 95 for the second. Any length mismatch clears the buffer,
        /// so a partly gathered frame is discarded.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            int packetLength = _polling[controller.DataBufferingCount].Quantity * 2 + 5;
            if (controller.DataBufferingCount == 0)
            {
                // The first reply is stored from its first byte, leaving out its last two bytes,
                // and false is returned because the second poll is still pending.
                if (length == packetLength)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // The second reply is appended from its fourth byte, so its three leading bytes
                // are not repeated in the buffer. True is returned only here, once the joined
                // buffer is complete.
                if (length == packetLength)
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
        /// The page width matches the print columns, 100 for setting items and 50 otherwise; three
        /// items with one setting item give 200.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int width = 0;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue == true)
                    width += 100;
                else
                    width += 50;
            }

            return width;
        }

        /// <summary>
        /// Prints the header at y = 70 as three rows: the controller name (30 high) and then two
        /// 20-high rows, one for item names and one for setting/measure labels. Each item's log
        /// values then start at y = 70+30+20+20 = 130. For each item, leftOffset moves right by
        /// that item's width, matching GetPrintPageWidth.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int _x = 0;
            int _y = 70;
            int _pageWidth = GetPrintPageWidth();
            int _defaultItemWidth = 50;
            int _doubleItemWidth = _defaultItemWidth * 2;
            int _defaultRowHeight = 20;
            int _controllerNameHeight = 30;

            #region HEADER

            //1 ==================================================
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, _y, _pageWidth, _controllerNameHeight, mSFAlignmentCenter);
            _y += _controllerNameHeight;

            //2 ==================================================
            foreach (var mi in _mi)
            {
                if (mi.UseSettingValue == true)
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + _x, _y, _doubleItemWidth, _defaultRowHeight, mSFAlignmentCenter);
                    _x += _doubleItemWidth;
                }
                else
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + _x, _y, _defaultItemWidth, _defaultRowHeight, mSFAlignmentCenter);
                    _x += _defaultItemWidth;
                }
            }

            _y += _defaultRowHeight;

            _x = 0;
            foreach (var mi in _mi)
            {
                if (mi.UseSettingValue == true)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + _x, _y, _defaultItemWidth, _defaultRowHeight, mSFAlignmentCenter);
                    _x += _defaultItemWidth;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + _x, _y, _defaultItemWidth, _defaultRowHeight, mSFAlignmentCenter);
                    _x += _defaultItemWidth;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + _x, _y, _defaultItemWidth, _defaultRowHeight, mSFAlignmentCenter);
                    _x += _defaultItemWidth;
                }
            }

            _y += _defaultRowHeight;

            #endregion

            int left = _y;

            foreach (var mi in _mi)
            {
                PrintLogDataItem(g, mi.Address, logValues, leftOffset, _y, mi.UseSettingValue, PageNo);
                if (mi.UseSettingValue == true)
                    leftOffset += _doubleItemWidth;
                else
                    leftOffset += _defaultItemWidth;
            }
        }

        #endregion

        #region UI Drawing

        /// <summary>
        /// InitializeUI runs before the view is returned, so callers get a view that is already
        /// built.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView _dv = new DV_BFU3StepControlV100(controller);
            _dv.InitializeUI();

            return _dv;
        }

        /// <summary>
        /// Creates a tile with six value slots labelled BFU1–BFU6, all shown at first;
        /// UpdateUIForControllerItem then hides the ones above the unit count.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            ControllerItem _item = new ControllerItemSizeUp(controller.ConverterID, controller.ID, controller.Name, "BFU1", "", "BFU2", "", "BFU3", "", "BFU4", "", 6, "BFU5", "", "BFU6", "", false, false, false)
            {
                IsShowValue1 = true,
                IsShowValue2 = true,
                IsShowValue3 = true,
                IsShowValue4 = true,
                IsShowValue5 = true,
                IsShowValue6 = true,
            };

            return _item;
        }

        /// <summary>
        /// Acts only when the tile is a ControllerItemSizeUp; for any other tile type it does
        /// nothing.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            (item as ControllerItemSizeUp)?.InitDataForNoReply();
        }

        /// <summary>
        /// Returns without changes if the tile is not a ControllerItemSizeUp. Register 249 decides
        /// how many unit slots are shown: with a value of 3, slots 1–3 are visible and slots 4–6
        /// are hidden.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] buf = new byte[2];
            ControllerItemSizeUp _item = item as ControllerItemSizeUp;
            if (_item == null)
                return;

            int operationState = CalAddress.mGetConverterAddrToUInt16(packet, 249);
            ushort angle = CalAddress.mGetConverterAddrToUInt16(packet, 224);
            ushort bfu1and2 = CalAddress.mGetConverterAddrToUInt16(packet, 207);
            ushort bfu34and5 = CalAddress.mGetConverterAddrToUInt16(packet, 208);
            ushort bfu456 = CalAddress.mGetConverterAddrToUInt16(packet, 209);
            UInt32 warningItem = CalAddress.mGetConverterAddrToUIntCDAB(packet, 200, 244);

            FAN_STATE state = FAN_STATE.UNKNOWN;

            _item.IsShowValue1 = (operationState >= 1);
            // Each unit's 3-bit field is taken from registers 207–209 at a 3-bit stride. Unit 1 is
            // passed the whole register 207, unit 2 takes its bits 3–5, unit 4 takes bits 1–3 of
            // 208, and unit 5 takes bits 4–6 of 208.
            state = Util_BFU3StepControlV100.GetBFUState(1, operationState, angle, warningItem, bfu1and2);
            _item.Value1Current = State2String(state);

            _item.IsShowValue2 = (operationState >= 2);
            state = Util_BFU3StepControlV100.GetBFUState(2, operationState, angle, warningItem, (bfu1and2 >> 3) & 0x0007);
            _item.Value2Current = State2String(state);

            _item.IsShowValue3 = (operationState >= 3);
            // Unit 3 straddles two registers: bits 6–7 of 207 become bits 0–1 and bit 0 of 208
            // becomes bit 2. For example, 207 = 0x00C0 and 208 = 0x0001 give (4 | 3) & 7 = 7.
            state = Util_BFU3StepControlV100.GetBFUState(3, operationState, angle, warningItem, (((bfu34and5 << 2) | (bfu1and2 >> 6)) & 0x0007));
            _item.Value3Current = State2String(state);

            _item.IsShowValue4 = (operationState >= 4);
            state = Util_BFU3StepControlV100.GetBFUState(4, operationState, angle, warningItem, (bfu34and5 >> 1) & 0x0007);
            _item.Value4Current = State2String(state);

            _item.IsShowValue5 = (operationState >= 5);
            state = Util_BFU3StepControlV100.GetBFUState(5, operationState, angle, warningItem, (bfu34and5 >> 4) & 0x0007);
            _item.Value5Current = State2String(state);

            _item.IsShowValue6 = (operationState >= 6);
            // Unit 6 also straddles: bit 7 of 208 becomes bit 0, and bits 0–1 of 209 become bits
            // 1–2.
            state = Util_BFU3StepControlV100.GetBFUState(6, operationState, angle, warningItem, (((bfu456 << 1) | (bfu34and5 >> 7)) & 0x0007));
            _item.Value6Current = State2String(state);

            // Running and warning come from the controller's stored flags, not from this packet;
            // receiving the packet is what marks the tile connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// ERROR, UNKNOWN and any unlisted state all show as "stop".
        /// </summary>
        private string State2String(FAN_STATE state)
        {
            switch (state)
            {
                case FAN_STATE.ALARM:
                    return Res2Str("warning");
                case FAN_STATE.HIGH:
                    return Res2Str("high");
                case FAN_STATE.MEDIUM:
                    return Res2Str("mid");
                case FAN_STATE.LOW:
                    return Res2Str("low");
                case FAN_STATE.ERROR:
                    return Res2Str("stop");
                case FAN_STATE.UNKNOWN:
                default:
                    return Res2Str("stop");
            }
        }

        /// <summary>
        /// Delegates to the floor plan panel singleton with the same packet.
        /// </summary>
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_BFU3StepControlV100.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Returns a new panel on each call.
        /// </summary>
        public override XProtocol.FPContainer.FloorPlanPanel GetFloorPlanPanel()
        {
            return new HV_BFU3StepControlV100();
        }
        #endregion

        /// <summary>
        /// Toggles bit 1 of register 248, the same bit CheckControllerIsRunning reads; "Run" and
        /// "Stop" are passed as the text for the on and off states.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"),
                                                    248, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Writes six registers starting at address 200, in this order: hour, minute, second, day,
        /// month and year minus 2000, which gives two digits for years 2000–2099. Nothing is sent
        /// if packet building returns null.
        /// </summary>
        public void SetClock(Controller controller)
        {
            DateTime now = DateTime.Now;
            byte[] data = GetFC16Packet(controller.ID, 200, new int[] { now.Hour, now.Minute, now.Second, now.Day, now.Month, now.Year - 2000 });
            if (data == null)
                return;

            XProtocolManager.Instance().SetCommandForController(controller, data, data.Length);
        }
    }
}
