/*
 * Describes one refrigerated-showcase controller model for the protocol layer. It covers a single
 * measured temperature with its setpoint, how writes to its registers are worded in the log, how
 * its alarm and status words are decoded, and how its readings are laid out in trend logs, daily
 * Excel sheets, printed pages and the controller list. A lazily created singleton holds the
 * measurement list _mi, and every layout method walks that list to size its rows and columns, so
 * adding an item changes all outputs together. Packet values are read by register address through
 * CalAddress, while the polling and receive methods return -1, null and false.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Common;
using Common.ExcelDraw;
using Util;
using XControls;
using XLanguage;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// 개방형 냉동쇼케이스 팬스탑 V2.40
    /// 모델명 GARTEVEX-3301L
    /// </summary>
    internal class PT_GARTEVEX3301L_DORTALIN_GAYOONFANSTOP_V240 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton Pattern Area

        /// <summary>
        /// Marked volatile so that, under the double-checked locking below, a thread that sees a
        /// non-null reference also sees a fully constructed object.
        /// </summary>
        private static volatile PT_GARTEVEX3301L_DORTALIN_GAYOONFANSTOP_V240 _instance = null;
        /// <summary>
        /// Lock object used only while the first instance is being created.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// The outer null test skips the lock once the instance exists. The inner test, made under
        /// the lock, stops two threads that both passed the outer test from building two instances.
        /// </summary>
        public static PT_GARTEVEX3301L_DORTALIN_GAYOONFANSTOP_V240 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_GARTEVEX3301L_DORTALIN_GAYOONFANSTOP_V240();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Private, so Instance() is the only way to get the object. It builds _mi once, and the
        /// report, print, export and trend methods all iterate that list.
        /// </summary>
        private PT_GARTEVEX3301L_DORTALIN_GAYOONFANSTOP_V240()
        {
            _mi = new List<MeasurementItem>
            {
                new MeasurementItem
                {
                    // Raw register values are multiplied by 0.1, so a raw 235 shows as 23.5℃.
                    // UseSettingValue makes every layout give this item two slots, setpoint and
                    // measurement.
                    Address = 0xD9,	    // [11857]상단++ 온도(217번지)
                    Name = Res2Str("temper"),
                    Unit = "℃",
                    Multiply = 0.1,
                    SettingAddress = 0xC8,	//[11800]온도설정값(200번지)
                    UseSettingValue = true,
                }
            };
        }
        #endregion

        //제어변경시 표시할 문자 얻기
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Addresses not listed in the switch fall through and return this empty string.
            string strLog = string.Empty;
            switch (address)
            {
                case 0xC8:	//[11800]온도설정값(200번지)
                case 0xC9:	//[11801]온도설정값(201번지)
                case 0xCA:	//[11802]온도설정값(202번지)
                case 0xCB:	//[11803]온도설정값(203번지)
                case 0xCC:	//[11804]온도설정값(204번지)
                case 0xD1:	//[11809]온도설정값(209번지)
                case 0xD2:	//[11810]온도설정값(210번지)
                case 0xE2:  //[11826]DEFROST시간(226번지)
                    strLog = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0xCD:	//[11805]센서1 보정치
                case 0xCE:	//[11806]센서2 보정치
                    // Rounding to two decimals first keeps floating-point noise from scaling out
                    // of both the threshold test and the log text; for example, 2.0000001 becomes
                    // 2.
                    value = System.Math.Round(value, 2);
                    // A correction of 1.9 or less, including zero and negative values, is logged
                    // as the "unused" text. A value of 2.0 is printed with its unit.
                    if (value > 1.9d)
                    {
                        strLog = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    else
                    {
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    break;
                case 0xD0:	//[11808]제어모드 (0:자연해동, 1:열해동)
                    // Any nonzero value is reported as heater defrost, not only 1.
                    strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0d ? Res2Str("natural") : Res2Str("heater"));
                    break;
                case 0xD3:	//[11811]Auto/Manal mode ( 0: Manual, 1:Auto)
                    // Any nonzero value reads as auto.
                    strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0d ? Res2Str("manual") : Res2Str("auto"));
                    break;
                case 0xD4:	//[11812]Pressure Cut(ON/OFF Mode 시 Cut 압력)
                    // Zero is shown as the literal text LP instead of a pressure value.
                    if (value == 0d)
                        strLog = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else
                        strLog = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0xD5:	//[11813]압축기 Control mode ( 0: 저압, 1:해동, 2:Remote)
                    // 0 shows LP and 1 shows defrost. Every other value, including out-of-range
                    // ones such as 3, shows as remote.
                    if (value == 0d)
                        strLog = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else if (value == 1d)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost"));
                    else
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("remote"));
                    break;
                case 0xD6:	//[11814]압력 Hysteresis
                    strLog = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0xDF:	//[11823]Fan stop Time
                case 0xE0:	//[11824]Fan run Temper
                    // For both registers, zero means the function is off, so the "unused" text
                    // replaces the number.
                    if (value == 0d)
                        strLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strLog = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }
            return strLog;
        }
        //경보 정보 확인
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null list returns -1, so callers can tell it apart from zero alarms.
            if (items == null)
                return -1;

            // Cleared first, so entries from an earlier packet never remain and Add cannot throw
            // on a duplicate key.
            items.Clear();
            // Each tested bit of this alarm word becomes a fixed key from 0 to 6. For example, raw
            // 0x1030 sets bits 4, 5 and 12, which gives keys 1, 2 and 5 and a return value of 3.
            int warningData = CalAddress.mGetConverterAddrToUInt16(data, 0xD8);  //경보

            if ((warningData & 0x0001) > 0)	//감열케이블 알람(N424)
                items.Add(0, Res2Str("sensor_alarm"));
            if (((warningData >> 4) & 0x0001) > 0)	//저온 알람(N430)
                items.Add(1, Res2Str("alarm_low_temper"));
            if (((warningData >> 5) & 0x0001) > 0)	//고온 알람(N431)
                items.Add(2, Res2Str("alarm_high_temper"));
            if (((warningData >> 6) & 0x0001) > 0)	//압축기 알람(N432)
                items.Add(3, Res2Str("alarm_comp"));
            if (((warningData >> 7) & 0x0001) > 0)	//FAN 알람(N433)
                items.Add(4, Res2Str("fan_alarm"));
            if (((warningData >> 12) & 0x0001) > 0)	//LP(Low-Pressure) 알람(N444)
                items.Add(5, Res2Str("lp_alarm"));
            if (((warningData >> 15) & 0x0001) > 0)	//LPU(Low-Pressure Unstable) 알람(N447)
                items.Add(6, Res2Str("lp_unstable"));

            // Counts only the mapped bits. Bits 1–3, 8–11, 13 and 14 never add an entry.
            return items.Count();
        }
        //상태 정보 확인
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Status word. Bit 0 is tested here, and bit 1 is read as the defrost flag in
            // UpdateUIForControllerItem.
            int state = CalAddress.mGetConverterAddrToUInt16(data, 0xD7);
            return (state & 0x0001) > 0;	//운전 (M1)
        }
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int warningData = CalAddress.mGetConverterAddrToUInt16(data, 0xD8);
            // True when any bit of the alarm word is set, including bits CheckWarningData does not
            // map, so this can be true while that method returns 0.
            return warningData > 0;
        }

        public void TrendDataLogging(Controller controller)
        {
            // Passes a 0.1 scale, which matches the Multiply of the single item in _mi.
            AccumTrend(controller, 17, 0.1, 0);
        }

        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems logItems = new TrendLogItems(controller);

            // The statistics must be taken before the buffer is cleared below. The current value
            // is the first entry of recent_data, scaled by 0.1 like the raw register.
            StatTrendData(controller, logItems,
                    0xD9,
                    0,  //상단++
                    1,
                    controller.recent_data[0] * 0.1,
                    true);

            // Clearing the buffer and restamping the time start the next logging window from now.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = System.DateTime.Now;
            return logItems;
        }

        #region Excel Print Area
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller,
                Dictionary<ushort, LogValue[]> log)
        {
            // Any exception from layout or data writing is swallowed and reported as false. In
            // that case datum is not advanced, because the increment comes last.
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // Advances by two rows, which is the height of the one setpoint item, so the next
                // controller's block starts below this one.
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
            string range = string.Empty;
            // Ends up as the block height minus one. It is used as the offset from datum to the
            // block's last row.
            int conunt = 0;

            foreach (MeasurementItem item in _mi)
            {
                conunt += item.UseSettingValue ? 2 : 1;
            }
            // With the one setpoint item, the count is 2 and becomes 1, so the block spans datum
            // and datum+1.
            conunt--;

            row = datum + conunt;
            // Column D is merged down the whole block to hold the controller name; for example,
            // datum 10 gives D10:D11.
            range = ExcelCellBase.GetAddress(4, datum,
                    4, row);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10, string.Empty, true,
                    ref excelFontColor, ref excelCellColor,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                    controllerName);

            //-- 법규 레포트 용지 열 Layout 구성 Column E
            row = datum;
            foreach (MeasurementItem item in _mi)
            {
                // Each item's name cell in column E spans two rows when the item has a setpoint,
                // one row otherwise.
                int startRow = row;
                if (item.UseSettingValue)
                    row++;
                range = ExcelCellBase.GetAddress(5, startRow,
                        5, row);
                ws.Cells[range].Merge = true;

                SetExcelText(ws, range, 10, string.Empty, false,
                        ref excelFontColor, ref excelCellColor3,
                        ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                        item.Name);
                // Moves to the first row of the next item.
                row++;
            }

            //-- 법규 레포트 용지 열 Layout 구성 Column F
            row = datum;
            foreach (MeasurementItem item in _mi)
            {
                // In column F, a setpoint item gets a "setting" label above its "measure" label,
                // matching the two-row span in column E.
                if (item.UseSettingValue)
                {
                    range = ExcelCellBase.GetAddress(6, row);
                    SetExcelText(ws, range, 9, string.Empty, false,
                        ref excelFontColor, ref excelCellColor6,
                        ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                        Res2Str("setting"));
                    ws.Column(row).Width = 9;
                    row++;
                }
                range = ExcelCellBase.GetAddress(6, row);
                SetExcelText(ws, range, 9, string.Empty, false,
                        ref excelFontColor, ref excelCellColor6,
                        ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                        Res2Str("measure"));
                ws.Column(row).Width = 9;
                row++;
            }

            //-- 테두리 구성 그리기
            row = datum + conunt;
            //--가는 선으로 테두리
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, row),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                ExcelBorderStyle.Thin);
            //-- 타이틀 아래에 선 긋기
            row = datum + conunt;
            // Puts thin lines above and below the whole name column so it is closed off from the
            // data area.
            range = ExcelCellBase.GetAddress(5, datum,
                        5, row);
            ws.Cells[range].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            row = datum;
            row += conunt;
            range = ExcelCellBase.GetAddress(6, datum,
                        6, row);
            ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            //-- 오른단 세로 열에 선 긋기
            row = datum;
            // Dotted right borders on the block's first row, across column F and every data
            // column.
            range = ExcelCellBase.GetAddress(6, row,
                        6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            // Starts one row above the block, so adding each item's height lands on that item's
            // last row; for the setpoint item, datum-1+2 = datum+1.
            row = datum - 1;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                    row += 2;
                else
                    ++row;

                range = ExcelCellBase.GetAddress(5, row,
                        6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
                // Thin right borders on the item's last row, running from column E to the final
                // data column. Setpoint items also get a dotted left border there.
                ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if (item.UseSettingValue)
                    ws.Cells[range].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            //-- 각 보관단수를 나누는 세로선 긋기
            row = datum + conunt;
            // Column i+7 covers data columns 7 through 5+DAILY_REPORT_TOTAL_RECORD_COUNT. Each
            // gets a dotted bottom line over the block's rows.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                range = ExcelCellBase.GetAddress(i + 7, datum,
                        i + 7, row);
                ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        protected void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            // With no log, only the layout is drawn and the data cells stay empty.
            if (logValues == null)
                return;

            foreach (MeasurementItem item in _mi)
            {
                // Writes the item's values starting at datum, with the flag saying whether a
                // setpoint row goes with the measurement. datum is a local copy, so the caller's
                // row is moved only by ExcelPrintData.
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);
                if (item.UseSettingValue)
                    datum += 2;
                else
                    ++datum;
            }
        }
        #endregion

        #region Excel Export Area
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup group = new ExcelTrendGroup();
            group.GroupTitle = controller.Name;
            ExcelTrenditems items = null;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    // Both columns read the same address. The boolean marks which column carries
                    // the setpoint and which the measurement.
                    items = new ExcelTrenditems(item.Name, new ExcelTrenditem(Res2Str("measure"), item.Address, false), new ExcelTrenditem(Res2Str("setting"), item.Address, true));
                }
                else
                {
                    items = new ExcelTrenditems(item.Name, new ExcelTrenditem(Res2Str("measure"), item.Address, false));
                }
                group.list.Add(items);
            }

            return group;
        }
        #endregion

        #region Trend Area

        //트랜드 데이터 항목 얻기
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // A null list returns -1 instead of zero items.
            if (items == null)
                return -1;

            // Cleared so that repeated calls do not append names twice.
            items.Clear();

            foreach (MeasurementItem mi in _mi)
            {
                items.Add(mi.Name);
            }

            return items.Count();
        }
        public ushort GetTrendDataItemAddress(int index)
        {
            // An index at or past the end returns 0xFFFF as a no-address marker; with one item,
            // index 1 gives 0xFFFF.
            if (_mi.Count <= index)
                return (ushort)0xFFFF;

            return _mi[index].Address;
        }

        #endregion
        #region Commucation Area

        //Packet 폴링리스트 개수
        public int GetPollingDataCount()
        {
            // This model has no polling packets. The count is -1, the packet is null and received
            // data is never accepted.
            return -1;
        }
        //Packet 데이타
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        #endregion

        #region Print Area

        //전체 페이지 넓이
        public int GetPrintPageWidth()
        {
            // Gives 100 for a setpoint item and 50 otherwise, which matches the two cell widths
            // used in PrintLogData. The one item here gives 100.
            int additionWidth = 0;
            foreach (MeasurementItem item in _mi)
            {
                if(item.UseSettingValue)
                    additionWidth += 100;
                else
                    additionWidth += 50;
            }
            return additionWidth;
        }
        //로그 출력
        public void PrintLogData(Graphics g, Controller controller,
            Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // X cursor for the header rows. It is reset to leftOffset before each row.
            int additionWidth = leftOffset;

            // Vertical layout from 70: the controller name takes 70–100, item names take 100–120,
            // the setting/measure labels take 120–140, and log data starts at 140.
            int rowY = 70;
            int pageWidth = GetPrintPageWidth();
            int cellHeight = 20;
            int cellWidth = 50;
            int dblCellWidth = cellWidth * 2;
            int cellMeasureRowHeight = 30;

            //냉장고당 Controller 이름 표시
            DrawTextWithRect(controller.Name, g, mControllerNameFont,
                    leftOffset, rowY,
                    pageWidth, cellMeasureRowHeight, mSFAlignmentCenter);
            rowY += cellMeasureRowHeight;

            //로그 출력 항목 이름 표시
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(item.Name, g, mNormalFont,
                            additionWidth, rowY,
                            dblCellWidth, cellHeight,
                            mSFAlignmentCenter);
                    additionWidth += dblCellWidth;
                }
                else
                {
                    DrawTextWithRect(item.Name, g, mNormalFont,
                            additionWidth, rowY,
                            cellWidth, cellHeight,
                            mSFAlignmentCenter);
                    additionWidth += cellWidth;
                }
            }

            // Moves down one row so the labels go under the item names.
            rowY += cellHeight;

            //타이틀 다음줄에 항목 구분 표시
            additionWidth = leftOffset;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    // The setting and measure cells each take one half of the double-width name
                    // cell above them.
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont,
                        additionWidth, rowY,
                        cellWidth, cellHeight,
                        mSFAlignmentCenter);
                    additionWidth += cellWidth;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont,
                            additionWidth, rowY,
                            cellWidth, cellHeight,
                            mSFAlignmentCenter);
                    additionWidth += cellWidth;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont,
                            additionWidth, rowY,
                            cellWidth, cellHeight,
                            mSFAlignmentCenter);
                    additionWidth += cellWidth;
                }
            }

            rowY += cellHeight;

            //로그 데이터 출력
            foreach (MeasurementItem item in _mi)
            {
                PrintLogDataItem(g,
                    item.Address, logValues,
                    leftOffset, rowY,
                    item.UseSettingValue,
                    PageNo);
                // leftOffset is reused as the x cursor for data columns. It is a by-value
                // parameter, so the caller's value does not change.
                if (item.UseSettingValue)
                    leftOffset += dblCellWidth;
                else
                    leftOffset += cellWidth;
            }
        }
        #endregion

        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI is called before returning, so the caller gets a view that is ready to
            // show.
            DetailView.BaseDetailView view =
                new DV_GARTEVEX3301L_DORTALIN_GAYOONFANSTOP_V240(controller);
            view.InitializeUI();
            return view;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // The labels, units and the 4 with four false flags are passed by position, so their
            // order must match the ControllerItem constructor.
            return new ControllerItem(controller.ConverterID, controller.ID,
                controller.Name,
                Res2Str("temper") + " / " + Res2Str("setting"), "℃ / ℃",
                Res2Str("deviation"), "℃",
                Res2Str("high_temper"), "℃",
                Res2Str("low_temper"), "℃",
                4, false, false, false, false);
        }
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Clears the displayed values when the controller has not answered.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            //디스플레이 온도/제어기 온도 정보
            item.Value1Current = string.Format("{0:F1}℃ / {1:F1}℃",
                CalAddress.mGetConverterAddrToInt16(packet, 0xD9) * 0.1, CalAddress.mGetConverterAddrToInt16(packet, 0xc8) * 0.1);
            //보정치 계산
            short value = CalAddress.mGetConverterAddrToInt16(packet, 0xc9);
            item.Value2Current = string.Format("{0:F1}℃",
                value * 0.1);
            //배리어쇼케이스/냉각관/에어커튼 정보 표시.. 고정
            value = CalAddress.mGetConverterAddrToInt16(packet, 0xce);
            // Only a positive raw value is shown. Zero or a negative value hides Value3.
            if (value > 0)
            {
                item.Value3Current = string.Format("{0:F1}℃",
                    value * 0.1);
                item.IsShowValue3 = true;
            }
            else
            {
                item.IsShowValue3 = false;
            }
            value = CalAddress.mGetConverterAddrToInt16(packet, 0xcd);
            // Same rule as above for Value4: it is shown only when the raw value is positive.
            if (value > 0)
            {
                item.Value4Current = string.Format("{0:F1}℃",
                    value * 0.1);
                item.IsShowValue4 = true;
            }
            else
            {
                item.IsShowValue4 = false;
            }
            int state = CalAddress.mGetConverterAddrToUInt16(packet, 0xd7);
            //해동 아이콘
            item.IsDefrosting = (state & 0x2) > 0;
            //운전 아이콘
            item.IsRunning = controller.IsRunning;
            //경보 아이콘
            item.IsWarning = controller.IsWarning;
            //상태 및 컨트롤러 정보 표시
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates are handed entirely to the shared floor-plan processor.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // The run or stop request goes through the protocol manager to status register 0xD7.
            // bRun picks the state, and "Run" and "Stop" are the labels passed with it.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)0xD7, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Empty. Clock setting does nothing for this model.
        /// </summary>
        public void SetClock(Controller controller)
        {
        }
    }
}
