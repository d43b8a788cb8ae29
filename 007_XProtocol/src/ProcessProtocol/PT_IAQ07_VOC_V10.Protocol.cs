/*
 * Reads, logs, reports and displays an air-quality controller's CO₂, VOC, humidity, temperature
 * and PM readings. Nearly every method is driven by the item list _mi and the poll table _polling,
 * both built in the constructor. Polled registers reach controller.recent_data indexed from
 * register 200. TrendDataLogging accumulates them per item slot, and SummaryTrendData turns that
 * accumulation into TrendLogItems and empties the buffer. The daily Excel sheet and the printed
 * log give each item one column, or two when it carries a setting value, so their column
 * arithmetic, GetPrintPageWidth and the ref datum advance must stay in step.
 */
namespace XProtocol.ProcessProtocol
{
    using Common;
    using System;
    using System.Collections.Generic;
    using Util;
    using XControls;
    using XProtocol.DetailView;
    using XProtocol.FPContainer;
    using XProtocol.FPPProcess;
    using XProtocol.ProcessProtocol;

    public partial class PT_IAQ07_VOC_V10 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Named numbers: -1 is the "no items" return; ICON_TYPE.IAQ07 is the tile's value-slot
        /// count, 4 as PT_IAQ07_VOC_V112 passes it.
        /// </summary>
        private static class CONSTS
        {
            public const int INITIAL_VALUE_MINUS_ONE = -1;
        }
        private enum ICON_TYPE
        {
            IAQ07 = 4,
        }

        /// <summary>
        /// コントローラが運転中か
        /// </summary>
        /// <param name="controller">Common.Controller</param>
        /// <param name="data">byte[]</param>
        /// <returns></returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            return true;
        }

        /// <summary>
        /// コントローラに異常が発生してるか
        /// </summary>
        /// <param name="controller">Common.Controller</param>
        /// <param name="data">byte[]</param>
        /// <returns></returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Sesor
            if (CalAddress.mGetConverterAddrToUInt16(data, 225) > 0 || CalAddress.mGetConverterAddrToUInt16(data, 226) > 0) return true;

            return false;
        }

        /// <summary>
        /// トレンドデータ収集
        /// </summary>
        /// <param name="controller">Common.Controller</param>
        public void TrendDataLogging(Controller controller)
        {
            // index is the trend slot and follows the position in _mi. It is bumped for every
            // item, even when nothing is accumulated, so slots never shift.
            int index = 0;

      
            foreach (MeasurementItem item in _mi)
            {
                // A CheckUsing item is only accumulated while the register at UseAddress holds
                // exactly UseValue. Otherwise that sample is skipped for its slot.
                if (item.CheckUsing)
                {
                    // recent_data starts at register 200, the poll's start address, so register N
                    // sits at index N - 200. For example, register 212 is index 12.
                    if (controller.recent_data[item.UseAddress - 200] == item.UseValue)
                    {
                        AccumTrend(controller, item.Address - 200, item.Multiply, index);
                    }
                }
                else
                {
                    // Register 213 is read as a 32-bit value in CDAB word order from the raw
                    // bytes, whose base register is 200, instead of through the single-word
                    // AccumTrend path.
                    if (item.Address == 213)
                    {
                        AccumTrend_Value(controller, CalAddress.mGetConverterAddrToInt32CDAB(controller.byte_recent_data, 200, 213), index);
                    } else
                    {
                        AccumTrend(controller, item.Address - 200, item.Multiply, index);
                    }

                }

                index++;
            }
        }

        /// <summary>
        /// トレンドデータの集計
        /// </summary>
        /// <param name="controller">Common.Controller</param>
        /// <returns></returns>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems logItems = new TrendLogItems(controller);

            int index = 0;

            foreach (MeasurementItem item in _mi)
            {
                // The setting value is register SettingAddress scaled by 0.1, and it is only read
                // when UseSettingValue is set. For example, a raw 235 gives 23.5; otherwise 0 is
                // passed.
                StatTrendData(controller, logItems, item.Address, index, MultiplyToRoundNumber(item.Multiply), item.UseSettingValue ? controller.recent_data[item.SettingAddress - 200] * 0.1 : 0, item.UseSettingValue);
                 index++;
            }

            // The buffer is cleared only after every item's statistics have been taken from it,
            // and the new start time marks the next collection period.
            controller.ClearLoggingBuffer();

            // データロギングの開始時間を格納
            controller.first_data_logging_time = DateTime.Now;

            return logItems;
        }

        /// <summary>
        /// 日報印刷
        /// </summary>
        /// <param name="worksheet">ExcelWorksheet</param>
        /// <param name="datum">起算位置</param>
        /// <param name="controller">Common.Controller</param>
        /// <param name="log">1日分の時間毎トレンドデータ</param>
        /// <returns></returns>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);

                // Both calls receive the same starting column. Each one walks _mi itself to place
                // the items.
                ExcelPrintDataForDaily(worksheet, datum, log);
              
                // datum is advanced past this controller's block so the caller can place the next
                // controller to its right. With the seven items built in the constructor, none of
                // which uses a setting value, datum grows by 7.
                foreach (MeasurementItem item in _mi)
                {
                    if (item.UseSettingValue) datum += 2;
                    else datum += 1;
                }

            }
            catch
            {
                // Any exception from layout or printing is reported as false, and datum is then
                // left where it was.
                return false;
            }

            return true;
        }

        /// <summary>
        /// 月報テンプレート生成
        /// </summary>
        /// <param name="controller">Common.Controller</param>
        /// <returns></returns>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // These labels and registers match the items in _mi, one column each.
            ExcelDraw.ExcelTrendGroup trends = new ExcelDraw.ExcelTrendGroup(
            controller.Name,
            new ExcelDraw.ExcelTrenditems[]
            {
                new ExcelDraw.ExcelTrenditems("CO₂", (UInt16)212) {horizontalWidth = 10},
                new ExcelDraw.ExcelTrenditems("VOC", (UInt16)213) {horizontalWidth = 10},
                new ExcelDraw.ExcelTrenditems(Res2Str("humi"), (UInt16)215) {horizontalWidth = 10},
                new ExcelDraw.ExcelTrenditems(Res2Str("temper"), (UInt16)216) {horizontalWidth = 10},
                new ExcelDraw.ExcelTrenditems("PM1.0", (UInt16)217) {horizontalWidth = 10},
                new ExcelDraw.ExcelTrenditems("PM2.5", (UInt16)218) {horizontalWidth = 10},
                new ExcelDraw.ExcelTrenditems("PM10", (UInt16)219) {horizontalWidth = 10},
            });

            return trends;
        }

        #region " Excel printer functions "

        void ExcelBaseLayout(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int col = 0;
            string adr = string.Empty;
            int col_length = 0;//column lenth
            MeasurementItem item;
            int i;

            // col_length ends as the offset of the block's last column. For example, seven
            // single-column items give 7 - 1 = 6, so the block spans datum to datum + 6.
            foreach (MeasurementItem _m in _mi)
            {
                item = _m;
                col_length += (item.UseSettingValue ? 2 : 1);
            }
            col_length--;

            col = datum + col_length;

            // Row 4 holds the controller name, merged across the whole block.
            adr = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, col);
            ws.Cells[adr].Merge = true;
            SetExcelText(ws, adr, 10, "", true, ref excelFontColor, ref excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            col = datum;
            // Row 5 holds each item's name, merged over two columns when the item has a setting
            // value.
            foreach (MeasurementItem _m in _mi)
            {
                item = _m;

                adr = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 5, (item.UseSettingValue ? (col + 1) : col));
                ws.Cells[adr].Merge = true;
                SetExcelText(ws, adr, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, item.Name);
                if (item.UseSettingValue) col++;
                col++;
            }

            col = datum;
            foreach (MeasurementItem _m in _mi)
            {
                item = _m;

               // Row 6 labels each column. A setting item gets a "setting" column followed by a
               // "measure" column, and each column is set to width 9.
               if (item.UseSettingValue)
                {
                    adr = OfficeOpenXml.ExcelCellBase.GetAddress(6, col);
                    SetExcelText(ws, adr, 9, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(col).Width = 9;
                    col++;
                }

                adr = OfficeOpenXml.ExcelCellBase.GetAddress(6, col);
                SetExcelText(ws, adr, 9, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(col).Width = 9;
                col++;
            }
            

            col = datum + col_length;

            // The outer frame runs from the header on row 4 down to the last data row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, because data starts on row 7.
            SetBorderAround(ws,
                            OfficeOpenXml.ExcelCellBase.GetAddress(4, datum),
                            OfficeOpenXml.ExcelCellBase.GetAddress(4, col),
                            OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                            OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col), OfficeOpenXml.Style.ExcelBorderStyle.Thin);// controller name table line set

            col = datum + col_length;

            adr = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, col);
            ws.Cells[adr].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[adr].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            col = datum;
            col += col_length;

            adr = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, col);
            ws.Cells[adr].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // A dotted right edge is drawn on the block's first column, from row 6 down to the
            // last data row.
            col = datum;
            adr = OfficeOpenXml.ExcelCellBase.GetAddress(6, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[adr].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            // Starting one column to the left lets each step land on the item's last column. That
            // column gets the thin separator, and a setting item's dotted left edge falls between
            // its setting and measure columns.
            col = datum - 1;
            foreach (MeasurementItem _m in _mi)
            {
                item = _m;

                if (item.UseSettingValue) col += 2; 
                else col += 1;

                adr = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);

                ws.Cells[adr].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

                if(item.UseSettingValue) ws.Cells[adr].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }

            col = datum + col_length;
            // Only count - 1 dotted row separators are drawn, because the outer frame already
            // closes the bottom of the last data row.
            for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                adr = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum, i + 7, col);
                ws.Cells[adr].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }

           
        }

        private void DrawCellData(OfficeOpenXml.ExcelWorksheet ws, Dictionary<UInt16, LogValue[]> logValues, UInt16 address, int col)
        {
            if (logValues.ContainsKey(address))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(address, out values))
                {
                    if (values != null)
                    {
                        string adr = string.Empty;

                        // Row i + 7 shows record i, which requires the array to hold at least
                        // DAILY_REPORT_TOTAL_RECORD_COUNT entries. Records whose bSet flag is
                        // false leave their cell blank.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                adr = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, adr, 08, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
        }

        void ExcelPrintDataForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null) return;

            if (logValues == null) return;

            // datum is a local copy here. It advances one column per item, or two for setting
            // items, mirroring ExcelBaseLayout so values land under their headers.
            foreach (MeasurementItem _m in _mi)
            {
                ExcelPrintLogValues(ws, logValues, _m.Address, datum, _m.UseSettingValue);

                if (_m.UseSettingValue) datum += 2;
                else datum += 1;
            }
   
        }
        #endregion

        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // A null list returns -1. Otherwise the list is refilled with item names in _mi order,
            // which is also the order of trend slots.
            if (items == null) return CONSTS.INITIAL_VALUE_MINUS_ONE;

            items.Clear();


            foreach (MeasurementItem _m in _mi)
            {
                items.Add(_m.Name);
            }

            return items.Count;
        }

        /// <summary>
        /// トレンドデータで使用するアドレスの取得
        /// </summary>
        /// <param name="index">index</param>
        /// <returns></returns>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            // Any index past the end returns 65535 rather than throwing.
            if (_mi.Count <= index) return 65535;
            return _mi[index].Address;
        }

        /// <summary>
        /// POLLINGｺﾏﾝﾄﾞ数を取得
        /// </summary>
        /// <returns></returns>
        public int GetPollingDataCount()
        {
            // With the single poll entry the constructor adds, this returns -1, not 1.
            return (_polling.Count == 1 ? CONSTS.INITIAL_VALUE_MINUS_ONE : _polling.Count);
        }

        /// <summary>
        /// POLLINGｺﾏﾝﾄﾞを取得
        /// </summary>
        /// <param name="id">ｺﾝﾊﾞｰﾁｪID</param>
        /// <param name="index">index </param>
        /// <returns></returns>
        public byte[] GetPollingData(byte id, int index)
        {
            // Commands are only built when there is more than one poll entry. With the one entry
            // set up in the constructor, every index returns null.
            if (_polling.Count > 1)
            {
                if (index < _polling.Count)
                    return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);
                else
                    return null;
            }
            else return null;
        }

        /// <summary>
        /// 受信データのチェック
        /// </summary>
        /// <param name="controller">Common.Controller</param>
        /// <param name="packet">byte[]</param>
        /// <param name="length">int[]</param>
        /// <returns></returns>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        /// <summary>
        /// LogDataPrintに使用するページ幅の取得
        /// </summary>
        /// <returns></returns>
        public int GetPrintPageWidth()
        {
            int width = 0;

            foreach (MeasurementItem item in _mi)
            {
                // The width gives 50 per measure column and 100 for a setting plus measure pair.
                // For example, seven single-column items give 350, the width PrintLogData uses for
                // its title.
                if (item.UseSettingValue) width += 100;
                else width += 50;
            }

            return width;
        }
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // x_offset moves across the two header rows. The data rows advance leftOffset instead.
            int x_offset = 0;
            int TOP_LOG_ALARM = 70;

            const int PRINT_PAGE_WIDTH_MEASURE = 50;
            const int PRINT_PAGE_WIDTH_SETTINGMEASURE = PRINT_PAGE_WIDTH_MEASURE * 2;
            const int PRINT_LINE_HEIGHT = 20;
            const int PRINT_NUMBER_AREA = 149;


            // The title is drawn at y = 70 with height 149, so the item-name row starts at 219,
            // the label row at 239 and the data at 259.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, TOP_LOG_ALARM, GetPrintPageWidth(), PRINT_NUMBER_AREA, mSFAlignmentCenter);

            TOP_LOG_ALARM += PRINT_NUMBER_AREA;


            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + x_offset, TOP_LOG_ALARM, PRINT_PAGE_WIDTH_SETTINGMEASURE, PRINT_LINE_HEIGHT, mSFAlignmentCenter);
               
                    x_offset += PRINT_PAGE_WIDTH_SETTINGMEASURE;
                }
                else
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + x_offset, TOP_LOG_ALARM, PRINT_PAGE_WIDTH_MEASURE, PRINT_LINE_HEIGHT, mSFAlignmentCenter);
                 
                    x_offset += PRINT_PAGE_WIDTH_MEASURE;
                }
            }

            TOP_LOG_ALARM += PRINT_LINE_HEIGHT;
            x_offset = 0;


            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + x_offset, TOP_LOG_ALARM, PRINT_PAGE_WIDTH_MEASURE, PRINT_LINE_HEIGHT, mSFAlignmentCenter);
                    x_offset += PRINT_PAGE_WIDTH_MEASURE;

                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + x_offset, TOP_LOG_ALARM, PRINT_PAGE_WIDTH_MEASURE, PRINT_LINE_HEIGHT, mSFAlignmentCenter);
                    x_offset += PRINT_PAGE_WIDTH_MEASURE;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + x_offset, TOP_LOG_ALARM, PRINT_PAGE_WIDTH_MEASURE, PRINT_LINE_HEIGHT, mSFAlignmentCenter);
                    x_offset += PRINT_PAGE_WIDTH_MEASURE;
                }

            }

            TOP_LOG_ALARM += PRINT_LINE_HEIGHT;

            // leftOffset is a local copy. Each item's data column starts where its header was
            // drawn.
            foreach (MeasurementItem item in _mi)
            {
                PrintLogDataItem(g, item.Address, logValues, leftOffset, TOP_LOG_ALARM, item.UseSettingValue, PageNo);
                if (item.UseSettingValue) leftOffset += PRINT_PAGE_WIDTH_SETTINGMEASURE;
                else leftOffset += PRINT_PAGE_WIDTH_MEASURE;
            }
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view = new DV_IAQ07_VOC_V10(controller);

            // The view's UI is initialized before it is handed back.
            view.InitializeUI();

            return view;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // The tile shows four slots: temperature with humidity, CO₂, PM2.5 and PM10. Each
            // starts with a dash placeholder until data arrives.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, string.Format("{0} / {1}", Res2Str("temper"), Res2Str("humi")), "-℃ / -%", "CO₂", "-ppm", "PM2.5", "-㎍/㎥", "PM10", "-㎍/㎥", (int)ICON_TYPE.IAQ07, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, Byte[] packet)
        {
            // The slots are filled from the same packet: 216 as signed temperature, 215 as
            // humidity with its high bit ignored, 212 as CO₂, and 218 and 219 for the two PM
            // slots.
            item.Value1Current = string.Format("{0}℃ / {1}%", CalAddress.mGetConverterAddrToInt16(packet, 216), CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 215));
            item.Value2Current = string.Format("{0}ppm", CalAddress.mGetConverterAddrToUInt16(packet, 212));
            item.Value3Current = string.Format("{0}-㎍/㎥", CalAddress.mGetConverterAddrToInt16(packet, 218));
            item.Value4Current = string.Format("{0}-㎍/㎥", CalAddress.mGetConverterAddrToInt16(packet, 219));
            item.IsRunning = true;
            // The warning flag is copied from the controller rather than decoded from this packet.
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;

        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, Byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            /*
             *  IAQ07は制御ができないので処理なし
             */
        }
        public void SetClock(Controller controller) { }

        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return CONSTS.INITIAL_VALUE_MINUS_ONE;

            // The list is cleared first so that Add never meets a key that is already present.
            items.Clear();

            // Bit n of register 225 is added under key n, for n from 0 to 15. For example, 0x0005
            // gives keys 0 and 2. Bit 0 of register 226 becomes key 16.
            int value = CalAddress.mGetConverterAddrToUInt16(data, 225);


            if ((value & 0x0001) > 0) items.Add(00, Res2Str("internal_sensor_module_comm"));
            if ((value >> 1 & 0x0001) > 0) items.Add(01, Res2Str("internal_sensor_module"));
            if ((value >> 2 & 0x0001) > 0) items.Add(02, Res2Str("temper_sensor"));
            if ((value >> 3 & 0x0001) > 0) items.Add(03, Res2Str("humi_sensor"));
            if ((value >> 4 & 0x0001) > 0) items.Add(04, Res2Str("co2_upper_limit"));
            if ((value >> 5 & 0x0001) > 0) items.Add(05, Res2Str("voc_max"));
            if ((value >> 6 & 0x0001) > 0) items.Add(06, Res2Str("humi_max"));
            if ((value >> 7 & 0x0001) > 0) items.Add(07, Res2Str("temper_max"));
            if ((value >> 8 & 0x0001) > 0) items.Add(08, Res2Str("pm10_max"));
            if ((value >> 9 & 0x0001) > 0) items.Add(09, Res2Str("pm25_max"));
            if ((value >> 10 & 0x0001) > 0) items.Add(10, Res2Str("pm100_max"));
            if ((value >> 11 & 0x0001) > 0) items.Add(11, "EEPROM");
            if ((value >> 12 & 0x0001) > 0) items.Add(12, Res2Str("co2_sensor_expiration_date"));
            if ((value >> 13 & 0x0001) > 0) items.Add(13, Res2Str("voc_sensor_expiration_date"));
            if ((value >> 14 & 0x0001) > 0) items.Add(14, Res2Str("pm_sensor_expiration_date"));
            if ((value >> 15 & 0x0001) > 0) items.Add(15, Res2Str("th_snesor_expiration_date"));

            value = CalAddress.mGetConverterAddrToUInt16(data, 226);

            if ((value & 0x0001) > 0) items.Add(16, "SGP30");

            return items.Count;
        }
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string strRet = string.Empty;

            // Each address picks how the new value is phrased. An address not listed here returns
            // an empty string.
            switch (address)
            {
                case 243: // CO2 UPPER LIMIT
                case 246: // CO2 UPPER LIMIT HYSTERESIS
                case 247: // LED OUTPUT
                case 248:
                case 249:
                case 250:
                case 251:
                case 252:
                case 265:
                case 266:
                case 267:
                case 268:
                case 269:
                case 270:
                case 271:
                case 272:
                case 273:
                case 274:
                case 275:
                case 276:
                case 277:
                case 278:
                case 279:
                case 280:
                case 281:
                case 282:
                case 283:
                case 284:
                case 292:
                case 293:
                case 294:
                case 295:
                case 296:
                case 297:
                case 298:

                case 305:
                case 307:
                    strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 253:
                case 254:
                case 256:
                case 258:
                case 259:
                case 260:
                    // For these registers, 0 is shown as "unused" instead of as a number.
                    if (value == 0) strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 257:
                    // For register 257, the value -21 is shown as "unused".
                    if (value == -21) strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 241: // Measurement
                    // The value selects which measurement is named: 0 is total, 1 is CO₂, 2 is
                    // VOC, 3 is humidity, 4 is temperature, 5 is PM1.0, 6 is PM2.5 and 7 is PM10.
                    // Any other value gives an empty string.
                    if (value == 0) strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("total"));
                    else if (value == 1) strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CO₂");
                    else if (value == 2) strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "VOC");
                    else if (value == 3) strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 4) strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 5) strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "PM1.0");
                    else if (value == 6) strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "PM2.5");
                    else if (value == 7) strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "PM10");

                    break;

                case 261:
                case 262:
                case 263:
                case 264:
                    // This mapping has no VOC entry, so 2 is humidity and 6 is PM10. A value above
                    // 6 gives an empty string.
                    if (value == 0) strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CO₂");
                    else if (value == 2) strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 3) strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4) strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "PM1.0");
                    else if (value == 5) strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "PM2.5");
                    else if (value == 6) strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "PM10");
                    break;



            }

            return strRet;
        }
    }
}
