/*
 * Defines a singleton protocol for one heat pump controller. The constructor fixes six measurement
 * registers (4096–4101, scaled by 0.1) and two function-3 polls: 8 registers from 4096 and 10
 * registers from 16384. Poll requests come from GetPollingData, and CheckRecvData joins the
 * replies into the controller's buffer. The buffered registers are then decoded for warnings, run
 * state, the summary panel, trend logging, Excel and printed reports, and ICT export. Every report
 * walks the _mi list in order. An item with UseSettingValue takes two slots (setting and measure),
 * so that flag drives all layout widths and offsets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Common;
using OfficeOpenXml;
using System.Drawing;
using OfficeOpenXml.Style;
using Util;
using XProtocol.ProcessProtocol;

namespace XProtocol.ProcessProtocol
{
    class PT_CalneZoHeatPump_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Volatile, so the double-checked lock in Instance never hands out a half-built object to
        /// another thread.
        /// </summary>
        private static volatile PT_CalneZoHeatPump_V100 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Creates the sole instance on first call. The second null test inside the lock stops two
        /// racing callers from each constructing one.
        /// </summary>
        public static PT_CalneZoHeatPump_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_CalneZoHeatPump_V100();
                }
            }
            return _instance;
        }

        private PT_CalneZoHeatPump_V100()
        {
            // The order of _mi matters: its index is the trend slot number in TrendDataLogging and
            // SummaryTrendData, and it sets the column order in the Excel and printed layouts.
            _mi = new List<MeasurementItem>();
            // Only this item carries a setting value, read from register 4105. It therefore takes
            // two columns in every report, and the other five take one each.
            _mi.Add(new MeasurementItem() { Address = 4096, Name = Res2Str("oa_temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 4105, UseSettingValue = true });   //외기온도[스케쥴 설정])
            _mi.Add(new MeasurementItem() { Address = 4097, Name = Res2Str("discharge_temper"), Unit = "℃", Multiply = 0.1 });   //토출온도
            _mi.Add(new MeasurementItem() { Address = 4098, Name = Res2Str("indoor_temp"), Unit = "℃", Multiply = 0.1 });   //실내온도
            _mi.Add(new MeasurementItem() { Address = 4099, Name = Res2Str("comp_temp"), Unit = "℃", Multiply = 0.1 });   // 압축기온도
            _mi.Add(new MeasurementItem() { Address = 4100, Name = Res2Str("hp"), Unit = "㎏f/㎠", Multiply = 0.1 });   // HP
            _mi.Add(new MeasurementItem() { Address = 4101, Name = Res2Str("lp"), Unit = "㎏f/㎠", Multiply = 0.1 });   //LP


            // Each reply must hold Quantity*2+5 bytes to be accepted by CheckRecvData: 21 bytes
            // for the first poll and 25 for the second.
            _polling = new List<PollingItem>();
            _polling.Add(new PollingItem() { Index = 1, Function = 3, StartAddress = 4096, Quantity = 8 });
            _polling.Add(new PollingItem() { Index = 2, Function = 3, StartAddress = 16384, Quantity = 10 });

        }

        /// <summary>
        /// Builds the log text for a write to one of the 16384-block registers. Plain numeric
        /// registers print the value with its unit. Registers 16388 and 16393 map 0 and 1 to fixed
        /// words. Any other value for those two, and any unlisted address, yields an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string tempString = string.Empty;
            switch (address)
            {
                case 16385:
                case 16386:
                case 16387:
                case 16389:
                case 16390:
                case 16392:
                    tempString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"),value, itemUnit);
                    break;
                case 16388:
                    if (value == 0)
                        tempString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("stop2"));
                    else if(value == 1)
                        tempString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("operation"));
                    break;
                case 16393:
                    if (value == 0)
                        tempString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("lp_sensor"));
                    else if(value == 1)
                        tempString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hp_sensor"));
                    break;
                default:
                    break;
            }

            return tempString;
        }

        /// <summary>
        /// Decodes bits 1 to 9 of register 4102 into keys 0 to 8, so the key is the bit number
        /// minus one. Example: a raw value of 0x0012 sets bits 1 and 4, which adds keys 0 and 3 and
        /// returns 2. Bit 0 is never read. A null list returns -1 and leaves nothing changed.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            // The second address argument is the block base, so this reads the register 4102 word
            // out of the first poll's data.
            int warnMagData =Util.CalAddress.mGetConverterAddrToUInt16(data, 4102, 4096);
            if ((warnMagData >> 1 & 1) > 0)
                items.Add(0, Res2Str("discharge_temper_sensor"));
            if ((warnMagData >> 2 & 1) > 0)
                items.Add(1, Res2Str("indoor_temp_sensor"));
            if ((warnMagData >> 3 & 1) > 0)
                items.Add(2, Res2Str("comp_temp_sensor_overheat"));
            if ((warnMagData >> 4 & 1) > 0)
                items.Add(3, Res2Str("oa_temper_sensor"));
            if ((warnMagData >> 5 & 1) > 0)
                items.Add(4, Res2Str("comp_dp"));
            if ((warnMagData >> 6 & 1) > 0)
                items.Add(5, Res2Str("comp_press_zero"));
            if ((warnMagData >> 7 & 1) > 0)
                items.Add(6, Res2Str("hp_upper_limit"));
            if ((warnMagData >> 8 & 1) > 0)
                items.Add(7, Res2Str("lp_lower_limit"));
            if ((warnMagData >> 9 & 1) > 0)
                items.Add(8, Res2Str("controller_power_source"));


            return items.Count();
        }


        /// <summary>
        /// Running means bit 0 of register 4103. GetRunMode reads the same register for the panel's
        /// mode text.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            //구동 확인
            int runData = Util.CalAddress.mGetConverterAddrToUInt16(data, 4103, 4096);
            return ((runData & 0x1) > 0);
        }

        /// <summary>
        /// Mask 0x3FE covers exactly bits 1 to 9, the same bits CheckWarningData lists. So this is
        /// true exactly when that method would return a nonzero count.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            //경보여부 확인
            int warnMagData = Util.CalAddress.mGetConverterAddrToUInt16(data, 4102, 4096);
            return ((warnMagData & 0x3FE) > 0);
        }

        /// <summary>
        /// Trend Data Logging
        /// </summary>
        /// <param name="controller"></param>
        public void TrendDataLogging(Controller controller)
        {

            // i advances for every item, even skipped ones, so each trend slot keeps matching the
            // item's index in _mi.
            int i = 0;

            foreach (MeasurementItem item in _mi)
            {
                // A gated item is only accumulated while the register at UseAddress equals
                // UseValue. Ungated items are accumulated unless they hold the 0x7FFF marker.
                // recent_data is indexed by address minus 4096, so address 4100 reads index 4.
                if (item.CheckUsing)
                {
                    if (controller.recent_data[item.UseAddress - 4096] == item.UseValue)
                        AccumTrend(controller, item.Address - 4096, item.Multiply, i);
                }
                else
                {
                    if (!Check7FData(controller.recent_data[item.Address - 4096]))
                        AccumTrend(controller, item.Address - 4096, item.Multiply, i);
                }

                i++;
            }
        }


        /// <summary>
        /// 0x7FFF (32767) marks a reading to be skipped in trends. The summary panel shows it as
        /// "7F" instead of a number.
        /// </summary>
        public bool Check7FData(int data)
        {
            //7FFF 확인
            return (data == 0x7FFF);
        }

        /// <summary>
        /// Turns the values gathered by TrendDataLogging into one summary per item, then clears the
        /// logging buffer and restarts the logging clock. Calling this therefore starts a new
        /// accumulation period.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems logitem = new TrendLogItems(controller);

            int i =0;

            //통계 처리
            foreach (MeasurementItem item in _mi)
            {
                // For setting items, the setting register is scaled by 0.1 (raw 200 becomes 20.0).
                // Other items pass 0 and false, so no setting value is recorded for them.
                StatTrendData(controller, logitem, item.Address, i, MultiplyToRoundNumber(item.Multiply)
                    , item.UseSettingValue? (controller.recent_data[item.SettingAddress-4096] * 0.1) : 0
                     , item.UseSettingValue);
                i++;
            }

            //로깅 배열데이터 클리어
            controller.ClearLoggingBuffer();

            //로깅 시각
            controller.first_data_logging_time = DateTime.Now;
            return logitem;
        }


        /// <summary>
        /// Draws the header block and the log values, then moves datum past this controller so the
        /// next one starts beside it. With the current items datum grows by 2+5 = 7. If any step
        /// throws, the method returns false and datum stays unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);

                int rowCount = 0;
                foreach (MeasurementItem item in _mi)
                {
                    if (item.UseSettingValue)
                        rowCount += 2;
                    else
                        rowCount++;
                }
                datum = datum + rowCount;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 엑셀 추이 그래프 출력을 위한 탬플릿 구하기
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Builds one trend entry per item. Setting items get two series on the same address,
            // measured and setting, told apart by the last flag.
            ExcelDraw.ExcelTrendGroup tempTrendGroup = new ExcelDraw.ExcelTrendGroup();
            tempTrendGroup.GroupTitle = controller.Name;
            ExcelDraw.ExcelTrenditems tempTrends = null;

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    tempTrends = new ExcelDraw.ExcelTrenditems(item.Name, new ExcelDraw.ExcelTrenditem(Res2Str("measure"), item.Address, false)
                                                                        , new ExcelDraw.ExcelTrenditem(Res2Str("setting"), item.Address, true));
                }
                else
                {
                    tempTrends = new ExcelDraw.ExcelTrenditems(item.Name, new ExcelDraw.ExcelTrenditem(Res2Str("measure"), item.Address, false));
                }

                tempTrendGroup.list.Add(tempTrends);
            }


            return tempTrendGroup;

        }


        #region Excel Print Method
        /// <summary>
        /// 베이스 레이아웃 출력
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int startRow = 0;
            string str = string.Empty;

            int rowCount = 0;
            foreach (MeasurementItem item  in _mi)
            {
                rowCount += item.UseSettingValue ? 2 : 1;
            }
            // rowCount becomes the offset of the last column: 7 columns give 6, so a block
            // starting at column 1 spans columns 1 to 7.
            rowCount--;

            startRow = datum + rowCount;
            str = ExcelCellBase.GetAddress(4, datum, 4, startRow);

            ws.Cells[str].Merge = true;
            //장치명
            SetExcelText(ws, str, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            //Header 설정
            startRow = datum;
            foreach (MeasurementItem item in _mi)
            {
                // For a setting item the pre-increment widens the merge to two columns and moves
                // startRow onto the second one. The increment below then steps past both.
                str = ExcelCellBase.GetAddress(5, startRow, 5, (item.UseSettingValue ? ++startRow: startRow));
                ws.Cells[str].Merge = true;
                SetExcelText(ws, str, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item.Name);

                startRow++;
            }


            //Data 설정 컬럼명 수동 설정했음
            startRow = datum;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    str = ExcelCellBase.GetAddress(6, startRow);
                    SetExcelText(ws, str, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    // Only setting items get a second label, placed before their measure label.
                    // This matches the setting-then-measure order that ExcelPrintLogValues is
                    // given.
                    ws.Column(startRow).Width = 9;
                    startRow++;
                }
                str = ExcelCellBase.GetAddress(6, startRow);
                SetExcelText(ws, str, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));

                ws.Column(startRow).Width = 9;

                startRow++;
            }


            //테두리
            startRow = datum + rowCount;
            // Outlines the whole block, from row 4 down to the last record row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, startRow), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, startRow)
                , ExcelBorderStyle.Thin);

            //Left, Right Border를 위해 merge된 측정항목 콘텐츠 구간에 Border Top,Bottom먼저 삽입
            startRow = datum + rowCount;
            // The item-name cells are merged, so their top and bottom borders are set before the
            // per-item left and right edges are drawn.
            str = ExcelCellBase.GetAddress(5, datum, 5, startRow);
            ws.Cells[str].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[str].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //Left, Right Border를 위해 merge된 측정항목의 Setting, Measure Border Bottom먼저 삽입
            startRow = datum;
            startRow += rowCount;
            str = ExcelCellBase.GetAddress(6, datum, 6, startRow);
            ws.Cells[str].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;


            //Left, Right Border
            startRow = datum;
            // Dotted right edge down the block's first column. That column holds the setting half
            // of the first item.
            str = ExcelCellBase.GetAddress(6, startRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, startRow);
            ws.Cells[str].Style.Border.Right.Style = ExcelBorderStyle.Dotted;


            // Starting one column before datum and adding each item's width lands on each item's
            // last column. The thin right edge there separates items. For setting items, the
            // dotted left edge on that column splits setting from measure.
            startRow = datum-1;
            foreach (MeasurementItem item in _mi)
            {
                startRow += item.UseSettingValue ? 2 : 1;
                str = ExcelCellBase.GetAddress(5, startRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, startRow);
                ws.Cells[str].Style.Border.Right.Style = ExcelBorderStyle.Thin;

                if (item.UseSettingValue)
                    ws.Cells[str].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }


            //Vertical 가운데 Border
            startRow = datum + rowCount;
            // Dotted bottom edges on record rows 7 onward give the separators between records. The
            // last record row already has the outer border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                str = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, startRow);
                ws.Cells[str].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// 로그데이터 출력
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="logdata"></param>
        /// <param name="datum"></param>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // Both null checks return without output, so ExcelPrintData still reports success and
            // still advances datum.
            if (ws == null)
                return;

            if (logValues == null)
                return;

            foreach (MeasurementItem item in _mi)
            {
                // Each item passes its starting column and whether it has a setting column. The
                // column then moves by the same 2-or-1 width used in the layout.
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);

                if (item.UseSettingValue)
                    datum += 2;
                else
                    datum++;
            }
        }

        #endregion


        /// <summary>
        /// Fills the caller's list with item names in _mi order, so the list index matches
        /// GetTrendDataItemAddress. A null list returns -1.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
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
            // An index past the end returns ushort.MaxValue as a "no address" value rather than
            // throwing.
            if (_mi.Count <= index)
                return ushort.MaxValue;

            return _mi[index].Address;
        }

        public int GetPollingDataCount()
        {
            return _polling.Count;
        }


        /// <summary>
        /// Past the last poll it returns null, which tells the caller the poll cycle is over.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {

            if (index < _polling.Count)
                return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);
            else
                return null;
        }

        /// <summary>
        /// DataBufferingCount selects which poll's reply is expected, so it must be below
        /// _polling.Count. A reply of the wrong length clears the buffer and returns false, which
        /// discards any earlier part of the set.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            int req_length = (_polling[controller.DataBufferingCount].Quantity * 2) + 5;

            if (controller.DataBufferingCount == 0)
            {
                //요구하는 길이의 데이터가 왔다면
                if (length == req_length)
                {
                    // The first reply is kept from byte 0, header included, without its last two
                    // bytes.
                    controller.BufferingData(packet, 0, length - 2);
                }
                //요구한 길이와 다르다면
                else
                {
                    controller.ClearDataBuffer();
                }
            }
            else
            {
                if (length == req_length)
                {
                    // Later replies are buffered from byte 3, past their header bytes. Only these
                    // return true, meaning the set from both polls is complete.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                //요구한 길이와 다르다면
                else
                {
                    controller.ClearDataBuffer();

                }
            }
            return false;
        }

        /// <summary>
        /// 100 units for a setting item and 50 for others. With the current items that is 100 +
        /// 5*50 = 350.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int tempWidth = 0;
            
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                    tempWidth += 100;
                else
                    tempWidth += 50;
            }


            return tempWidth;
        }

        /// <summary>
        /// Draws the controller name, then item names, then setting/measure labels, each band below
        /// the last. Tops are 70, 100 and 120, and data starts at 140. Each item's data column is
        /// then placed by moving leftOffset by the same widths used in the headers.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int leftOffset_bak = 0;
            int topOffset_bak = 70;

            //프린트 폭크기 반환
            int tempPrintPageWidth = GetPrintPageWidth();

            int tempMeasureWidth = 50;
            int tempSettingWidth = tempMeasureWidth * 2;
            int tempNameLabelHeight = 20;
            int tempLabelHeight = 30;


            //장비명 그려줌
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset_bak, tempPrintPageWidth, tempLabelHeight, mSFAlignmentCenter);
            topOffset_bak += tempLabelHeight;


            //Column Name 그려줌
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + leftOffset_bak, topOffset_bak, tempSettingWidth, tempNameLabelHeight, mSFAlignmentCenter);
                    leftOffset_bak += tempSettingWidth;
                }
                else
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + leftOffset_bak, topOffset_bak, tempMeasureWidth, tempNameLabelHeight, mSFAlignmentCenter);
                    leftOffset_bak += tempMeasureWidth;
                }
            }
            topOffset_bak += tempNameLabelHeight;

            leftOffset_bak = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    // Setting items split their 100-unit header into two 50-unit labels, setting
                    // first and then measure.
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + leftOffset_bak, topOffset_bak, tempMeasureWidth, tempNameLabelHeight, mSFAlignmentCenter);
                    leftOffset_bak += tempMeasureWidth;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + leftOffset_bak, topOffset_bak, tempMeasureWidth, tempNameLabelHeight, mSFAlignmentCenter);
                    leftOffset_bak += tempMeasureWidth;
                }
                else
                {

                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + leftOffset_bak, topOffset_bak, tempMeasureWidth, tempNameLabelHeight, mSFAlignmentCenter);
                    leftOffset_bak += tempMeasureWidth;
                }
            }


            //Log Data 그려줌
            topOffset_bak += tempNameLabelHeight;
            leftOffset_bak = topOffset_bak;


            foreach (MeasurementItem item in _mi)
            {
                // The column is chosen by moving the leftOffset argument itself, not
                // leftOffset_bak, so each item's data lines up under its header.
                PrintLogDataItem(g, item.Address, logValues, leftOffset, topOffset_bak, item.UseSettingValue, PageNo);

                if (item.UseSettingValue)
                    leftOffset += tempSettingWidth;
                else
                    leftOffset += tempMeasureWidth;
            }

        }


        /// <summary>
        /// Trend View 를 반환한다.
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public BaseDetailView GetDetailView(Controller controller)
        {
            // The view is built and initialised every time. It is only filled with live data when
            // the controller is connected and has received bytes.
            BaseDetailView view = new DV_CalneZoHeatPump_V100(controller);

            view.InitializeUI();
            if (controller.IsConnected && controller.byte_recent_data != null)
                view.UpdateUI(controller.byte_recent_data);
            return view;

        }

        /// <summary>
        /// Item을 반환한다.
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Five value slots, shown as A0, A1, A2, A4 and A5. UpdateUIForControllerItem fills
            // them from registers 0x1000, 0x1001, 0x1002, 0x1004 and 0x1005.
            return new CalneZoControllerItem(controller.ConverterID, controller.ID, controller.Name, string.Format("{0} A0",Res2Str("outdoor_temp")), "",
                                                                    string.Format("{0} A1", Res2Str("discharge_temper")), "",
                                                                    string.Format("{0} A2", Res2Str("indoor_temp")), "",
                                                                    string.Format("{0} A4", Res2Str("hp")), "",
                                                                    string.Format("{0} A5", Res2Str("lp")), "",
                                                                    5, "", false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Any other item type is ignored, so only this protocol's panel items are reset.
            CalneZoControllerItem It = item as CalneZoControllerItem;
            if (It != null)
                It.InitDataForNoReply();
        }

        /// <summary>
        /// Controller 요약 패널에 수신데이터 주입
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            CalneZoControllerItem It = item as CalneZoControllerItem;
            if (It == null)
                return;

            string str = string.Empty;
            byte[] data = new byte[2];


            //Address[0x1000] 온도
            short iData = Util.CalAddress.mGetConverterAddrToInt16(packet, 0x1000, 0x1000);
            if (Check7FData(iData))
                str = "7F";
            else
                str = string.Format("{0:F1}℃", iData * 0.1);
            It.Value1Current = str;
            It.IsShowValue1 = true;

            //Address[0x1001] 온도
            iData = Util.CalAddress.mGetConverterAddrToInt16(packet, 0x1001, 0x1000);
            if (Check7FData(iData))
                str = "7F";
            else
                str = string.Format("{0:F1}℃", iData * 0.1);
            It.Value2Current = str;
            It.IsShowValue2 = true;

            //Address[0x1002] 온도
            iData = Util.CalAddress.mGetConverterAddrToInt16(packet, 0x1002, 0x1000);
            if (Check7FData(iData))
                str = "7F";
            else
                str = string.Format("{0:F1}℃", iData * 0.1);
            It.Value3Current = str;
            It.IsShowValue3 = true;

            //Address[0x1004] 압력
            iData = Util.CalAddress.mGetConverterAddrToInt16(packet, 0x1004, 0x1000);
            if (Check7FData(iData))
                str = "7F";
            else
                str = string.Format("{0:F1}㎏f/㎠", iData * 0.1);
            It.Value4Current = str;
            It.IsShowValue4 = true;

            //Address[0x1005] 압력
            iData = Util.CalAddress.mGetConverterAddrToInt16(packet, 0x1005, 0x1000);
            if (Check7FData(iData))
                str = "7F";
            else
                str = string.Format("{0:F1}㎏f/㎠", iData * 0.1);
            It.Value5Current = str;
            It.IsShowValue5 = true;


            // Register 0x1007 (4103) is also the one that CheckControllerIsRunning tests.
            int tempData = Util.CalAddress.mGetConverterAddrToUInt16(packet, 0x1007, 0x1000);
            //운전 방식 표시
            It.RunMode = GetRunMode(tempData);

            It.IsRunning = controller.IsRunning;
            It.IsWarning = controller.IsWarning;
            It.IsConnected = true;
        }

        /// <summary>
        /// Bit 0 set: bit 1 chooses auto (value 3) or cooling (value 1 or 5). Bit 0 clear: bit 2
        /// chooses air blow (value 4) or stop (value 0).
        /// </summary>
        private string GetRunMode(int value)
        {
            bool bit0 = (value & 1) > 0;

            if (bit0)
            {
                bool bit1 = (value & 2) > 0;
                if (bit1)
                {
                    return Res2Str("auto_run");
                }
                else
                {
                    return Res2Str("cooling_run");
                }
            }
            else
            {
                bool bit2 = (value & (1 << 2)) > 0;
                if (bit2)
                {
                    return Res2Str("air_blow");
                }
                else
                {
                    return Res2Str("stop_operation");
                }
            }
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Delegates floor-plan drawing to the shared processor, so this protocol adds no panel
            // logic of its own.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// 원격구동제어
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="bRun"></param>
        public void RunControl(Controller controller, bool bRun)
        {
            // The write targets register 0x4000, the start of the second poll's block, through the
            // manager's bit-change routine.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0x4000, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }


        /// <summary>
        /// Adds ICT records only while connected: an EC08 record with run state 1 or 0, and an ES01
        /// record with two scaled readings. Both get the stall type when the controller has one.
        /// </summary>
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {

            //운전상태
            int runstatus;
            if (controller.IsRunning)
            {
                runstatus = 1;
            }
            else
            {
                runstatus = 0;
            }


            if (controller.IsConnected)
            {
                //EC08
                ICTData ec08 = new ICTData();
                ec08.EQPCode = ICTData.EQPCODE.EC08;
                ec08.EQPName = controller.Name;
                ec08.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                ec08.Val1 = string.Format("{0}", runstatus);
                ec08.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                if (controller.additional_List.ContainsKey("stall_type"))
                    ec08.StallTypeCode = (string)controller.additional_List["stall_type"];

                //ICT Export Data Add
                list.Add(ec08);


                //ES01
                ICTData Es01 = new ICTData(); ;
                Es01.EQPCode = ICTData.EQPCODE.ES01;
                Es01.EQPName = controller.Name;
                Es01.EQPNo = string.Format("{0}-{1}-1", controller.ConverterID, controller.ID); // (실내기 번호)-1
                // recent_data is indexed from register 4096, so [2] is register 4098 and [0] is
                // register 4096. Each is scaled by 0.1, so raw 235 becomes "23.5".
                Es01.Val1 = string.Format("{0}", controller.recent_data[2] * 0.1);
                Es01.Val2 = string.Format("{0}", controller.recent_data[0] * 0.1);
                Es01.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                if (controller.additional_List.ContainsKey("stall_type"))
                    Es01.StallTypeCode = (string)controller.additional_List["stall_type"];

                //ICT Export Data Add
                list.Add(Es01);

            }
        }


        public override void InitAdditionalData(Controller controller)
        {
            // Seeds stall_type with an empty string so later reads find the key present.
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        /// <summary>
        /// Only "stall_type" keeps the value passed in. Any other key is stored as null. A missing
        /// key is added rather than rejected.
        /// </summary>
        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            //바뀐 값 집어 넣을 곳..
            object dataObject = null;

            switch (key)
            {
                case "stall_type":
                    dataObject = data;
                    break;
                default:
                    break;
            }

            //Dictionary에 Key가 없다면...강제 Add
            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = dataObject;
            else
                controller.additional_List.Add(key, dataObject);
        }


        /// <summary>
        /// Returns the stored value only for "stall_type". A missing key or any other key gives an
        /// empty string.
        /// </summary>
        public override string GetAdditionalData(Controller controller, string key)
        {
            //받을 매개체
            if (controller.additional_List.ContainsKey(key))
            {
                object dataObject = controller.additional_List[key];

                switch (key)
                {
                    case "stall_type":
                        return (string)dataObject;
                    default:
                        break;
                }

            }
            return string.Empty;
        }
    }

}
