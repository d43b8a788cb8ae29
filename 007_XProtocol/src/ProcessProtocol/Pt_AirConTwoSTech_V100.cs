/*
 * Turns a block of device registers, polled as one read starting at address 200, into alarm names,
 * run and warning flags, trend samples, Excel and printed daily reports, and UI values for a
 * two-stage air conditioner controller. The constructor builds three shared tables that every
 * other method walks in the same order: polling, measurement items and alarm bits. Most readers
 * index controller.recent_data or the packet by register address minus 200. Trend sampling must
 * run repeatedly before SummaryTrendData, which turns the accumulated buffer into averages and
 * then empties it. In the Excel layout each measurement takes two columns when it has a setting
 * value and one column otherwise.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using OfficeOpenXml;
using Common;
using Util;
using System.Drawing;

namespace XProtocol.ProcessProtocol
{
    class PT_AirConTwoSTech_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Lazily creates the single shared instance with double-checked locking. The outer null
        /// test avoids taking the lock once the instance exists. The inner test stops two threads
        /// that both saw null from each building an instance, and the volatile field keeps that
        /// test correct across threads.
        /// </summary>
        public static PT_AirConTwoSTech_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if ( _instance == null)
                        _instance = new PT_AirConTwoSTech_V100();
                }
            }

            return _instance;
        }

        /// <summary>
        /// The constructor is not public, so Instance() is the only way to obtain the object.
        /// </summary>
        PT_AirConTwoSTech_V100()
        {
            _polling = new List<PollingItem>();

            // One function code 3 read of 62 registers covers addresses 200 through 261. Every
            // address used below, up to 259, therefore falls inside recent_data, which is indexed
            // as address minus 200.
            _polling.Add(new PollingItem { Index = 1, Function = 3, StartAddress = 200, Quantity = 62 });
            
            _mi = new List<MeasurementItem>();
            // The first item is the temperature at 258, scaled by 0.1. Its setting value comes
            // from register 200 and gives it a second report column.
            _mi.Add(new MeasurementItem { Address = 258, Name = Res2Str("temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 200, UseSettingValue = true });
            // The supply-air temperature at 259 is logged only while register 220 holds 1
            // (CheckUsing, UseAddress, UseValue).
            _mi.Add(new MeasurementItem { Address = 259, Name = Res2Str("sa_temper"), Unit = "℃", Multiply = 0.1, UseAddress = 220, UseValue = 1, CheckUsing = true });

            _alarm_items = new List<AlarmItems>();

            // All sixteen bits of register 247 are named alarms. Each entry here uses the same
            // number for its index and its bit, so the item keys in CheckWarningData match bit
            // positions 0 to 15.
            AlarmItems ai = new AlarmItems(247);
            ai.AddItem(0, 0, Res2Str("airblowing1"));
            ai.AddItem(1, 1, Res2Str("airblowing2"));
            ai.AddItem(2, 2, "LP1");
            ai.AddItem(3, 3, "LP2");
            ai.AddItem(4, 4, "HP1");
            ai.AddItem(5, 5, "HP2");
            ai.AddItem(6, 6, "COMP1");
            ai.AddItem(7, 7, "COMP2");
            ai.AddItem(8, 8, Res2Str("rp"));
            ai.AddItem(9, 9, Res2Str("heater"));
            ai.AddItem(10, 10, Res2Str("lp1_unstable"));
            ai.AddItem(11, 11, Res2Str("lp2_unstable"));
            ai.AddItem(12, 12, Res2Str("low_temper"));
            ai.AddItem(13, 13, Res2Str("high_temper"));
            ai.AddItem(14, 14, Res2Str("control_sensor"));
            ai.AddItem(15, 15, Res2Str("sa_temp_sensor"));
            _alarm_items.Add(ai);
        }

        /// <summary>
        /// 처리장치의 제어 명령에 대하여 기록을 위한 포스트 스트링을 생성하여 반환한다. (VB Code: ConverterPostDataMake,FanFilterPostDataMake)
        /// 기록을 하지 않는 경우 string.Empty 문자열을 반환한다. 
        /// </summary>
        /// <param name="itemName">제어 명령의 이름이다.</param>
        /// <param name="itemUnit">제어 명령의 설정값 단위이다.</param>
        /// <param name="address">제어 명령의 주소이다.</param>
        /// <param name="value">제어 명령의 설정값 값을 문자열로 변환한 값이다.</param>
        /// <returns>기록용 문자열</returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Any address not listed in a case leaves this empty string, which tells the caller
            // not to record the command.
            string str = string.Empty;
            switch(address)
            {
                case 200:
                case 201:
                case 202:
                case 203:
                case 212:
                case 213:
                case 221:
                case 222:
                case 239:
                case 240:
                    // Plain numeric settings are logged as "name changed : value unit".
                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 204:
                case 205:
                case 206:
                case 207:
                case 208:
                case 217:
                case 224:
                case 225:
                case 226:
                case 227:
                case 228:
                case 229:
                case 230:
                case 231:
                case 232:
                case 233:
                case 234:
                case 236:
                    // For these settings a value of exactly 0 is logged as the "unused" text
                    // instead of a number. Any other value is printed with its unit.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Register 209 is a manual/auto selector. Values other than 0 and 1 produce the
                // literal "unknown". For example, value 1 gives "name changed-text : auto-text".
                case 209:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else
                        str = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;

                // These are on/off selectors: 0 maps to "unused", 1 to "used", and anything else
                // to "unknown".
                case 210:
                case 211:
                case 214:
                case 215:
                case 220:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    else
                        str = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;

                // Register 216 chooses between two shift modes, with 0 for seq_shift and 1 for
                // integral_shift.
                case 216:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("seq_shift"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    else
                        str = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;

                // These registers are four-way mode selectors: 0 unused, 1 air blow, 2 cooling, 3
                // heating.
                case 218:
                case 219:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("air_blow"));
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 3)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else
                        str = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;

                // For these two registers the exact double -30.1 stands for "unused". Every other
                // value, including 0, is printed with its unit.
                case 237:
                case 238:
                    if (value == -30.1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }

            return str;
        }

        /// <summary>
        /// 처리장치에 이상이 발생하였는지 확인한다. (VB Code: CheckConverterWarning)
        /// 이상 내용은 items에 설정한다.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <param name="items"></param>
        /// <returns>발생한 이상의 수</returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null output dictionary returns -1 so the caller can tell it apart from a count of
            // zero alarms.
            if (items == null)
                return -1;

            // The dictionary is cleared first, so it holds only the alarms in this packet and the
            // returned count equals its size.
            items.Clear();

            int wd = 0;
            foreach (AlarmItems afs in _alarm_items)
            {
                // Each group reads one 16-bit word at its register address from the raw packet.
                wd = CalAddress.mGetConverterAddrToUInt16(data, (int)afs.Address);
                foreach (AlarmItem af in afs.Items.Values)
                {
                    // Shifts each item's bit down to position 0 and tests it. For example, wd =
                    // 0x0005 sets bits 0 and 2, which adds the airblowing1 and LP1 names. Adding
                    // an index already present in the dictionary would throw.
                    if ((wd >> af.BitIndex & 0x1) > 0)
                        items.Add(af.Index, af.ItemName);
                }
            }

            return items.Count();
        }

        /// <summary>
        /// 처리장치가 현재 가동 상태인지 확인한다. (VB Code: VDFXX, FFFXX)
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns>가동 상태이면 true</returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Bit 0 of register 246 is the running flag. RunControl writes to this same register.
            int wd = CalAddress.mGetConverterAddrToUInt16(data, 246);
            return (wd & 1) > 0;
        }

        /// <summary>
        /// 처리장치가 경고 상태인지 확인한다. (VB Code: VDFAL, FFFAL)
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns>경고 상태이면 true</returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any nonzero value in register 247 counts as a warning. This is the same word whose
            // individual bits CheckWarningData names.
            int wd = CalAddress.mGetConverterAddrToUInt16(data, 247);
            return wd > 0;
        }

        /// <summary>
        /// Trend log 가변 데이터 샘플링 (누적) (VB Code: PT711_TrendDataLogging)
        /// </summary>
        /// <param name="controller"></param>
        public void TrendDataLogging(Controller controller)
        {
            // The index counts positions in _mi, not logged samples. It increments even when an
            // item is skipped, so each item always accumulates into its own slot.
            int index = 0;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.CheckUsing)
                {
                    // The use check reads the cached poll data. For the supply-air item, index 220
                    // - 200 = 20 must equal 1, or no sample is added for this cycle.
                    if (controller.recent_data[mi.UseAddress - 200] == mi.UseValue)
                    {
                        AccumTrend(controller, mi.Address - 200, mi.Multiply, index);
                    }
                }
                else
                {
                    AccumTrend(controller, mi.Address - 200, mi.Multiply, index);
                }

                index++;
            }
        }

        /// <summary>
        /// Trend log 가변 데이터 수집 (평균, 누적 값으로부터 계산) (VB Code: PT711_TrendDataSummary)
        /// </summary>
        /// <param name="controller"></param>
        /// <returns>TrendLogItems</returns>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems newTLI = new TrendLogItems(controller);

            int index = 0;
            foreach (MeasurementItem mi in _mi)
            {
                // For items with a setting, the reference value is the raw setting register times
                // 0.1. A raw 245 at index 0 gives 24.5. Other items pass 0 and false.
                StatTrendData(controller, newTLI, mi.Address, index, MultiplyToRoundNumber(mi.Multiply), mi.UseSettingValue ? controller.recent_data[mi.SettingAddress - 200] * 0.1 : 0, mi.UseSettingValue);
                index++;
            }

            // The buffer is cleared and the start time reset only after every item has been
            // summarised. Doing this earlier would compute the statistics from an empty buffer.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return newTLI;
        }

        /// <summary>
        /// 처리장치의 Excel Export 결과에 일일 보고서를 기록한다.  (VB Code: UCPT715_ExcelTrendPrint)
        /// worksheet의 datum 열 부터 데이터를 기록한다.
        /// </summary>
        /// <param name="datum"></param>
        /// <param name="controller"></param>
        /// <param name="log"></param>
        /// <returns>worksheet를 기록하였으면 true</returns>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            // datum is a column index passed by reference. It advances only after both drawing
            // steps succeed, so after an exception the caller's column stays unchanged and false
            // is returned.
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);

                foreach (MeasurementItem mi in _mi)
                {
                    // Moves datum past this controller's columns, which is 2 + 1 = 3 with the
                    // current items, so the next controller starts in the next free column.
                    if (mi.UseSettingValue)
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

        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // The temperature entry lists a setting column and a measure column, both from
            // register 258, and they differ only in the boolean flag. Supply air is a single
            // column from 259 with a horizontal width of 10.
            ExcelDraw.ExcelTrendGroup etg = new ExcelDraw.ExcelTrendGroup(controller.Name, new ExcelDraw.ExcelTrenditems[]
            {
                new ExcelDraw.ExcelTrenditems(Res2Str("temper"), new ExcelDraw.ExcelTrenditem[]
                {
                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 258, true),
                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 258, false)
                }),
                new ExcelDraw.ExcelTrenditems(Res2Str("sa_temper"), 259) { horizontalWidth = 10 }
            });

            return etg;
        }

        /// <summary>
        /// Draws the header and grid for this controller. Rows 4 to 6 are headings and data rows
        /// follow below them, while datum and Y2 are column numbers.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int Y2 = 0;
            string cellAddress = string.Empty;

            // Counts the columns the controller uses and turns that into an offset to its last
            // column. With the current items, 2 + 1 - 1 = 2.
            int total_item_count = 0;
            foreach (MeasurementItem mi in _mi)
            {
                total_item_count += mi.UseSettingValue ? 2 : 1;
            }
            total_item_count--; // 0 based index

            Y2 = datum + total_item_count;
            // Row 4 merges across all of this controller's columns (datum to datum+2) to hold the
            // controller name.
            cellAddress = ExcelCellBase.GetAddress(4, datum, 4, Y2);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10f, "", true, ref excelFontColor, ref excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            Y2 = datum;
            foreach (MeasurementItem mi in _mi)
            {
                // Row 5 holds each item's name, merged over two columns when the item has a
                // setting value.
                cellAddress = ExcelCellBase.GetAddress(5, Y2, 5, mi.UseSettingValue ? Y2 + 1 : Y2);
                ws.Cells[cellAddress].Merge = true;
                SetExcelText(ws, cellAddress, 10f, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, mi.Name);
                Y2 += mi.UseSettingValue ? 2 : 1;
            }

            Y2 = datum;
            foreach (MeasurementItem mi in _mi)
            {
                // Row 6 labels each column "setting" or "measure" and sets its width to 9, in the
                // same column order the data is written in.
                if (mi.UseSettingValue)
                {
                    cellAddress = ExcelCellBase.GetAddress(6, Y2);
                    SetExcelText(ws, cellAddress, 9f, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(Y2).Width = 9;
                    Y2++;
                }

                cellAddress = ExcelCellBase.GetAddress(6, Y2);
                SetExcelText(ws, cellAddress, 9f, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(Y2).Width = 9;
                Y2++;
            }

            Y2 = datum + total_item_count;

            // Frames the whole block from row 4 down to the last record row with a thin border.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, Y2), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, Y2), OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            Y2 = datum + total_item_count;
            cellAddress = ExcelCellBase.GetAddress(5, datum, 5, Y2);
            ws.Cells[cellAddress].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            Y2 = datum;
            Y2 += total_item_count;
            cellAddress = ExcelCellBase.GetAddress(6, datum, 6, Y2);
            ws.Cells[cellAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            Y2 = datum;
            // A dotted right border on the first column from row 6 down separates the temperature
            // setting column from its measure column.
            cellAddress = ExcelCellBase.GetAddress(6, Y2, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, Y2);
            ws.Cells[cellAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            // Starting one column before datum and adding each item's width lands Y2 on each
            // item's last column (datum+1, then datum+2). That column gets a thin right border
            // from row 5 down to close the item.
            Y2 = datum - 1;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                    Y2 += 2;
                else
                    Y2 += 1;

                cellAddress = ExcelCellBase.GetAddress(5, Y2, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, Y2);
                ws.Cells[cellAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

                // For two-column items, a dotted left border on the last column repeats the split
                // between setting and measure.
                if(mi.UseSettingValue)
                    ws.Cells[cellAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }

            Y2 = datum + total_item_count;
            // Dotted bottom borders on rows 7 onward, one fewer than the record count, separate
            // the data rows.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cellAddress = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, Y2);
                ws.Cells[cellAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// datum is a local copy here, so advancing it only positions each item's values. The
        /// public overload moves the caller's column on its own.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            foreach (MeasurementItem mi in _mi)
            {
                ExcelPrintLogValues(ws, logValues, mi.Address, datum, mi.UseSettingValue);

                if (mi.UseSettingValue)
                    datum += 2;
                else
                    datum += 1;
            }
        }

        /// <summary>
        /// Trend 뷰를 구성하는 Trend 아이템 리스트를 반환한다.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="items"></param>
        /// <returns>item 개수</returns>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Returns -1 for a null list. Otherwise the list is refilled with item names in _mi
            // order, which is the same order used by GetTrendDataItemAddress and the trend
            // indexes.
            if (items == null)
                return -1;

            items.Clear();

            foreach (MeasurementItem mi in _mi)
            {
                items.Add(mi.Name);
            }

            return items.Count();
        }

        /// <summary>
        /// Trend 뷰를 구성하는 처리장치의 주소 리스트를 인덱스 순서대로 반환한다.
        /// </summary>
        /// <param name="index"></param>
        /// <returns>주소리스트</returns>
        public ushort GetTrendDataItemAddress(int index)
        {
            // An index at or past the item count returns 0xffff instead of an address.
            if (_mi.Count <= index)
                return 0xffff;

            return _mi[index].Address;
        }

        /// <summary>
        /// 폴링해야할 데이터의 수를 반환한다.
        /// 1개를 초과하는 경우는 GetPollingData(byte id, int index) 에게 인덱스별로 주소를 물어보도록 구현하여야 한다.
        /// </summary>
        /// <returns></returns>
        public int GetPollingDataCount()
        {
            // A single poll entry is reported as -1, which tells the caller to use the single-poll
            // path instead of asking GetPollingData per index. The constructor adds exactly one
            // entry, so -1 is what this class returns.
            if(_polling.Count == 1)
                return -1;

            return _polling.Count;
        }

        /// <summary>
        /// 폴링 명령을 생성하여 반환하는 함수
        /// 데이터 폴링에 대한 주소가 하나인 경우 GetPollingDataCount() 결과가 -1 인경우 호출되지 않는다.
        /// </summary>
        /// <returns></returns>
        public byte[] GetPollingData(byte id, int index)
        {
            // With only one poll entry this method always returns null. It builds a request only
            // when there are several entries and the index is in range.
            if (_polling.Count > 1)
            {
                if(index < _polling.Count)
                    return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);
                else
                    return null;
            }

            return null;
        }

        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        public int GetPrintPageWidth()
        {
            int width = 0;

            // Each item takes 100 units of print width with a setting and 50 without. The current
            // items give 100 + 50 = 150.
            foreach (MeasurementItem mi in _mi)
            {
                if(mi.UseSettingValue)
                    width += 100;
                else
                    width += 50;
            }

            return width;
        }

        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int left = 0;
            // The layout starts 70 units down: a 30-high name row, a 20-high item-name row and a
            // 20-high label row, so data begins at top 120.
            int top = 70;
            int innerWidth = GetPrintPageWidth();
            int innerWidthS = 50;
            int innerWidthL = innerWidthS * 2;
            int innerHeight = 20;
            int topHeight = 30;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, innerWidth, topHeight, mSFAlignmentCenter);
            top += topHeight;

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    // Item names use the same widths as GetPrintPageWidth, so the name row spans
                    // the same width as the controller-name box.
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + left, top, innerWidthL, innerHeight, mSFAlignmentCenter);
                    left += innerWidthL;
                }
                else
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + left, top, innerWidthS, innerHeight, mSFAlignmentCenter);
                    left += innerWidthS;
                }    
            }
            
            top += innerHeight;
            left = 0;
            // The label row under a two-column item prints "setting" and then "measure", each 50
            // wide. For a leftOffset L the labels fall at L, L+50 and L+100.
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + left, top, innerWidthS, innerHeight, mSFAlignmentCenter);
                    left += innerWidthS;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + left, top, innerWidthS, innerHeight, mSFAlignmentCenter);
                    left += innerWidthS;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + left, top, innerWidthS, innerHeight, mSFAlignmentCenter);
                    left += innerWidthS;
                }
            }

            top += innerHeight;

            // leftOffset itself is advanced here, not left. Each item's log values therefore start
            // under its own header: at L for temperature and L+100 for supply air.
            foreach (MeasurementItem item in _mi)
            {
                PrintLogDataItem(g, item.Address, logValues, leftOffset, top, item.UseSettingValue, PageNo);
                if (item.UseSettingValue)
                    leftOffset += innerWidthL;
                else
                    leftOffset += innerWidthS;
            }
        }

        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            DetailView.BaseDetailView dv = new DetailView.DV_AirConTwoSTech_V100(controller);
            // The view's UI is initialized before the view is returned, so the caller gets a view
            // that is ready to use.
            dv.InitializeUI();

            return dv;
        }

        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // The card shows temperature and supply-air temperature, both in ℃, with no third or
            // fourth value.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "℃", Res2Str("sa_temper"), "℃", "", "", "", "", 2, false, false, false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            // After a missed reply the card is reset with InitDataForNoReply.
            // UpdateUIForControllerItem sets it back to connected when a packet arrives.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            // Values are read as signed 16-bit words so below-zero temperatures keep their sign. A
            // raw -53 is shown as "-5.3℃".
            short sht = CalAddress.mGetConverterAddrToInt16(packet, 258);
            item.Value1Current = string.Format("{0:F1}℃", sht * 0.1);

            // The second value is shown for any nonzero register 220. Trend logging, by contrast,
            // requires register 220 to equal 1.
            if (CalAddress.mGetConverterAddrToInt16(packet, 220) != 0)
            {
                sht = CalAddress.mGetConverterAddrToInt16(packet, 259);
                item.Value2Current = string.Format("{0:F1}℃", sht * 0.1);
                item.IsShowValue2 = true;
            }
            else
            {
                item.IsShowValue2 = false;
            }

            // The running and warning flags are copied from the controller rather than read from
            // this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;

            // Receiving a packet at all marks the card as connected.
            item.IsConnected = true;
        }

		public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
		{
			// Floor-plan updates are handed to the shared processor with the panel and raw packet
			// unchanged.
			FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
		}

        public void RunControl(Controller controller, bool bRun)
        {
            // Changes register 246 through the manager. The first string is the label used for the
            // action, and the last two strings are the texts for the on and off states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 246, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            DateTime dt = DateTime.Now;
            // Writes seven registers starting at 248 in this order: hour, minute, second, weekday
            // (Sunday = 0), day, month and year minus 2000.
            byte[] data = GetFC16Packet(controller.ID, 248, new int[] { dt.Hour, dt.Minute, dt.Second, DayOfWeekToInt(dt.DayOfWeek), dt.Day, dt.Month, dt.Year - 2000 });

            // If no packet was built, nothing is queued.
            if (data == null) return;

            XProtocolManager.Instance().SetCommandForController(controller, data, data.Length);
        }

        /// <summary>
        /// Maps Sunday through Saturday to 0 through 6. The default branch returns 0, the same as
        /// Sunday.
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
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Holds the shared instance built by Instance(). syncRoot is the lock object that
        /// serialises its first creation.
        /// </summary>
        static volatile PT_AirConTwoSTech_V100 _instance = null;
        static object syncRoot = new object();
    }
}
