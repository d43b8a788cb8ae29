/*
 * Decodes status packets from a hybrid air conditioner and humidifier controller into alarm lists,
 * running and warning flags and main-panel readings. It also turns once-per-second temperature and
 * humidity samples into trend summaries for Excel sheets and printed daily reports. Trend data
 * moves in three steps: TrendDataLogging accumulates max, min and sum per channel on the
 * Controller, SummaryTrendData reduces them to rounded values under keys 258 and 259 and clears
 * the buffer, and the export and print methods later read LogValue arrays under the same two keys.
 * Control goes the other way through RunControl and SetClock, which hand write requests to the
 * XProtocolManager singleton. The class declares no fields besides its singleton ones, so all
 * per-controller state lives on the Controller passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing;
using XControls;
using Common;
using Util;



namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Register numbers 236 to 238, 248, 258 and 259 used throughout are converter addresses
    /// resolved through CalAddress. The keys 258 and 259 tie together the trend, export, print and
    /// template paths, so changing one of them means changing every use.
    /// </summary>
    public class PT_AirConHybridHumidityV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so the unlocked null check in Instance never sees a reference before the
        /// constructor has finished.
        /// </summary>
        private static volatile PT_AirConHybridHumidityV100 _instance = null;
        /// <summary>
        /// Lock object that guards creation of the single instance.
        /// </summary>
        private static object syncRoot = new Object();
        

        public static PT_AirConHybridHumidityV100 Instance()
        {
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner test stops two threads that both passed the outer test from creating two
            // instances.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_AirConHybridHumidityV100();
                }
            }

            return _instance;
        }

        /************************************************************************
         * 接收된 Packet을 이용하여 각 Item에에 대한 Warning정보를 Dictionary로 반환한다.
         ************************************************************************/
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // With no dictionary the method returns -1 and changes nothing. The packet length is
            // not checked, so a packet shorter than the highest byte read throws
            // IndexOutOfRangeException.
            if (items == null)
                return -1;

            int addr;

            // Clearing first keeps the keys unique, because Dictionary.Add throws on a key already
            // present. The dictionary ends up holding only the alarms active in this packet.
            items.Clear();

            // Keys 0 to 6 map to bits 0x01 to 0x40 of one byte, one alarm per set bit. For
            // example, a byte of 0x05 adds key 0 (heater) and key 2 (drain check). Bit 0x80 of
            // this byte is not read.
            addr = CalAddress.mGetConverterAddressPos(237) + 1;    //warning 1

            // 비트방식 알람의 경우는 Bool 항목으로 처리
            // heater alarm
            if ((data[addr] & 0x01) > 0)
                items.Add(0, Res2Str("heater_alarm"));
              
            // current senstor alarm
            if ((data[addr] & 0x02) > 0)
                items.Add(1, Res2Str("current_sensor_alarm"));
                
            // Drain check
            if ((data[addr] & 0x04) > 0)
                items.Add(2, Res2Str("drain_check"));

            // Overcurrent of humidifier
            if ((data[addr] & 0x08) > 0)
                items.Add(3, Res2Str("humidifier_overcurrent"));

            // Water supply alarm
            if ((data[addr] & 0x10) > 0)
                items.Add(4, Res2Str("water_supply_alarm"));

            // Water level meter check
            if ((data[addr] & 0x20) > 0)
                items.Add(5, Res2Str("water_level_meter_check"));

            // Water Shortage
            if ((data[addr] & 0x40) > 0)
                items.Add(6, Res2Str("water_shortage"));
  
            // Keys 7 to 13 come from bits 0x01 to 0x40 of the byte after this position, in the
            // same bit order as the first group. Key 14 instead tests bit 0x02 of the byte at the
            // position itself.
            addr = CalAddress.mGetConverterAddressPos(238);    //warning 2

            // 비트방식 알람의 경우는 Bool 항목으로 처리
            // Air blow Alarm
            if ((data[addr + 1] & 0x01) > 0)
                items.Add(7, Res2Str("air_blow_alarm"));

            // Comp1 alarm
            if ((data[addr + 1] & 0x02) > 0)
                items.Add(8, Res2Str("comp1_alarm"));

            // Comp2 alarm
            if ((data[addr + 1] & 0x04) > 0)
                items.Add(9, Res2Str("comp2_alarm"));

            // Temperature Sensor alarm
            if ((data[addr + 1] & 0x08) > 0)
                items.Add(10, Res2Str("temper_sensor_alarm"));

            // Humidity Sensor alarm
            if ((data[addr + 1] & 0x10) > 0)
                items.Add(11, Res2Str("humi_sensor_alarm"));

            // Humidifier alarm
            if ((data[addr + 1] & 0x20) > 0)
                items.Add(12, Res2Str("humidifier_alarm"));

            // WL2 alarm
            if ((data[addr + 1] & 0x40) > 0)
                items.Add(13, Res2Str("wl2_alarm"));
           
            // HighTemperature Alarm
            if ((data[addr] & 0x02) > 0)
                items.Add(14, Res2Str("alarm_high_temper"));

            // The Halon stop uses key 101, outside the 0 to 14 range of the other alarms. It is
            // bit 0x08 of the register whose next byte CheckControllerIsRunning tests.
            addr = CalAddress.mGetConverterAddressPos(236);    //Halon Stop

            // Halon Stop
            if ((data[addr] & 0x08) > 0)
                items.Add(101, Res2Str("halon_stop"));

            // Returns the number of active alarms, or 0 when no mapped bit is set.
            return items.Count();
        }

        /************************************************************************
         * Controller의 Running 상태를 확인한다.
         ************************************************************************/
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running is bit 0x01 of the byte after register 236's position. RunControl writes to
            // the same register 236.
            int addr = CalAddress.mGetConverterAddressPos(236) + 1;
            if ((data[addr] & 0x01) > 0)
                return true;

            return false;
        }

        /************************************************************************
         * Controller의 Warning 상태를 확인한다.
         ************************************************************************/
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any nonzero bit in the four bytes starting at register 237's position counts as a
            // warning. So this flag can be true for bits that CheckWarningData maps to no message,
            // such as bit 0x80 of the byte after this position.
            int addr = CalAddress.mGetConverterAddressPos(237);    //warning 1,2,3,4

            if (data[addr] > 0 || data[addr + 1] > 0 || data[addr + 2] > 0 || data[addr + 3] > 0)
                return true;

            return false;
        }
        /************************************************************************
         * Trend 데이터를 Logging함. SecTimer_Tick()함수에서 1초에 한번씩 호출된다.
         * 데이터 로깅을 1초마다 실행되며 데이터를 수집하여 저장한다.
         * Sample Code에는 Monitoring Alarm용 Max, Min, Sum 변수를 이용하여 지금까지의 평균, Max, Min 값을 항상 가지고 있도록 로직이 되어 있다.
         * 그러므로 Trend 분석 시 별도의 연산이 필요하지 않다.
         ************************************************************************/
        public void TrendDataLogging(Controller controller)
        {
            double item_data;
            //
            //  온도
            //
            item_data = (double)controller.recent_data[58] * 0.1;
            // Raw values are scaled by 0.1, so a raw 235 logs as 23.5. The first sample after a
            // clear (count 0) seeds max, min and sum. Later samples widen max and min and add to
            // sum, so SummaryTrendData can take the average as sum divided by count. Slot 0 holds
            // temperature.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = item_data;
                controller.loggingDataForStatus[0].min = item_data;
                controller.loggingDataForStatus[0].sum = item_data;
            }
            else
            {
                if (item_data > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = item_data;
                if (item_data < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = item_data;

                controller.loggingDataForStatus[0].sum += item_data;
            }
            // count rises on every call, including the seeding one. After samples 23.5, 24.0 and
            // 23.0, the slot holds max 24.0, min 23.0, sum 70.5 and count 3.
            controller.loggingDataForStatus[0].count++;

            //
            //  습도
            //
            item_data = (double)controller.recent_data[59] * 0.1;
            // Slot 1 repeats the same accumulation for humidity, from recent_data[59].
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = item_data;
                controller.loggingDataForStatus[1].min = item_data;
                controller.loggingDataForStatus[1].sum = item_data;
            }
            else
            {
                if (item_data > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = item_data;
                if (item_data < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = item_data;

                controller.loggingDataForStatus[1].sum += item_data;
            }
            controller.loggingDataForStatus[1].count++;

        }

        /************************************************************************
         * 수집된 데이터를 1분마다 한번씩 요약하여 Excel로 출력한다.
         * SummaryTrendData()함수를 호출하면 Excel로 출력한 후 초기화 한다.
         ************************************************************************/
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // These locals start at zero but are only used inside branches that overwrite them. A
            // channel with no samples therefore adds no trend item, rather than a zero entry.
            double loggingMax = 0;
            double loggingMin = 0;
            double loggingAvg = 0;

            // One entry is added per channel that had samples, under key 258 or 259.
            // ExcelPrintData, PrintLogData and ExcelExportTemplate look up these same keys.
            TrendLogItems items = new TrendLogItems(controller);

            // 온도
            if (controller.loggingDataForStatus[0].count > 0)
            {
                loggingMax = controller.loggingDataForStatus[0].max;
                loggingMax = Math.Round(loggingMax, 1);
                loggingMin = controller.loggingDataForStatus[0].min;
                loggingMin = Math.Round(loggingMin, 1);
                // The count > 0 guard above keeps this division from dividing by zero. The average
                // is then rounded to one decimal: the example sum 70.5 over 3 samples gives 23.5.
                loggingAvg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                loggingAvg = Math.Round(loggingAvg, 1);

                //LogItem(1), address, loggingMax, loggingAvg, loggingMin
                items.AddTrendItem((ushort)258, loggingMax, loggingAvg, loggingMin, controller.recent_data[0] * 0.1, true);
            }

            // 습도
            if (controller.loggingDataForStatus[1].count > 0)
            {
                // Humidity is rounded the same way. Its fifth argument is recent_data[1] scaled by
                // 0.1, in the place where temperature passes recent_data[0].
                loggingMax = controller.loggingDataForStatus[1].max;
                loggingMax = Math.Round(loggingMax, 1);
                loggingMin = controller.loggingDataForStatus[1].min;
                loggingMin = Math.Round(loggingMin, 1);
                loggingAvg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                loggingAvg = Math.Round(loggingAvg, 1);

                //LogItem(2), address, loggingMax, loggingAvg, loggingMin
                items.AddTrendItem((ushort)259, loggingMax, loggingAvg, loggingMin, controller.recent_data[1] * 0.1, true);
            }

            // The buffer is cleared and the logging start time reset on every call, whether or not
            // either channel had samples.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /************************************************************************
         * Excel 출력 처리 함수
         ************************************************************************/
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Any exception from layout or data writing is swallowed and reported as false. One
            // example is a LogValue array shorter than DAILY_REPORT_TOTAL_RECORD_COUNT.
            try
            {
                // ExcelCellBase.GetAddress takes the row before the column, so datum is a column
                // number. Each controller's block fills columns datum to datum+3, with headers in
                // rows 4 to 6 and one record per row from row 7.
                ExcelBaseLayout(ws, datum, controller.Name);
                ExcelPrintData(ws, datum, log);

                // datum advances by four only after both steps succeed, which moves the next
                // controller's block to the four columns on the right. On failure datum is left
                // unchanged.
                datum += 4;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /************************************************************************
         * Excel의 Trend 그래프용 Layout Template을 구성
         ************************************************************************/
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Each group pairs a setting series and a measure series on the same register: 258 for
            // temperature and 259 for humidity. The bool is true for the setting series and false
            // for the measure series.
            var group = new ExcelDraw.ExcelTrendGroup(controller.Name,
                                                      new ExcelDraw.ExcelTrenditems(Res2Str("temper"), 
                                                                                              new ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)258, true),
                                                                                              new ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)258, false)),

                                                      new ExcelDraw.ExcelTrenditems(Res2Str("humi"), 
                                                                                              new ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)259, true),
                                                                                              new ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)259, false)));   
            return group;
        }

        /************************************************************************
         * Daily 리포트의 기본 양식 그리기
         * 
         * 예)
         *  에어콘
         * --------------------------------------------
         * |           | Setting            | Measure |
         * |--------------------------------------------
         *  온도        xx'c|xx'c|xx'c|xx'c|xx'c|xx'c|
         *  습도        xx'c|xx'c|xx'c|xx'c|xx'c|xx'c|
         * --------------------------------------------
         ************************************************************************/
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            // Despite its name, every value rowIndex holds is used as a column: it goes into
            // GetAddress's column arguments and into ws.Column. The diagram above shows the sheet
            // transposed.
            if (ws == null)
                return;

            int rowIndex = 0;
            string address = string.Empty;

            // Row 4, columns datum to datum+3: the controller name, merged across the whole block.
            rowIndex = datum + 3;
            address = ExcelCellBase.GetAddress(4, datum, 4, rowIndex);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f,
                "", true,
                ref excelFontColor,
                ref excelCellColor,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                controllerName);

            // Row 5 splits the block into two two-column groups: temperature over datum and
            // datum+1, humidity over datum+2 and datum+3.
            rowIndex = datum;
            rowIndex++;
            address = ExcelCellBase.GetAddress(5, datum, 5, rowIndex);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f,
                "", false,
                ref excelFontColor,
                ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                Res2Str("temper"));

            // Both increments run while the address is built, so this range is datum+2 to datum+3
            // and rowIndex ends at datum+3.
            address = ExcelCellBase.GetAddress(5, ++rowIndex, 5, ++rowIndex);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f,
                "", false,
                ref excelFontColor,
                ref excelCellColor4,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                Res2Str("humi"));

            // 온도
            rowIndex = datum;
            // Row 6 labels the four columns setting, measure, setting, measure and sets each of
            // them to width 6.63.
            address = ExcelCellBase.GetAddress(6, rowIndex);
            SetExcelText(ws, address, 9f,
               "", false,
               ref excelFontColor,
               ref excelCellColor5,
               ExcelHorizontalAlignment.CenterContinuous,
               ExcelVerticalAlignment.Center,
               Res2Str("setting"));
            ws.Column(rowIndex).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++rowIndex);
            SetExcelText(ws, address, 9f,
               "", false,
               ref excelFontColor,
               ref excelCellColor6,
               ExcelHorizontalAlignment.CenterContinuous,
               ExcelVerticalAlignment.Center,
               Res2Str("measure"));
            ws.Column(rowIndex).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++rowIndex);
            SetExcelText(ws, address, 9f,
               "", false,
               ref excelFontColor,
               ref excelCellColor5,
               ExcelHorizontalAlignment.CenterContinuous,
               ExcelVerticalAlignment.Center,
               Res2Str("setting"));
            ws.Column(rowIndex).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++rowIndex);
            SetExcelText(ws, address, 9f,
               "", false,
               ref excelFontColor,
               ref excelCellColor6,
               ExcelHorizontalAlignment.CenterContinuous,
               ExcelVerticalAlignment.Center,
               Res2Str("measure"));
            ws.Column(rowIndex).Width = 6.63;

            // Draws a thin outline from row 4 to the last record row,
            // 6+DAILY_REPORT_TOTAL_RECORD_COUNT, across the four columns.
            rowIndex = datum + 3;
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, rowIndex),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowIndex),
                ExcelBorderStyle.Thin);

            // 위, 아래로 라인을 추가 한다.
            rowIndex = datum + 3;
            // Row 5 gets thin top and bottom edges across the block, framing the group captions.
            address = ExcelCellBase.GetAddress(5, datum, 5, rowIndex);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            rowIndex = datum;
            rowIndex += 3;
            // Draws a thin line under the setting and measure captions in row 6.
            address = ExcelCellBase.GetAddress(6, datum, 6, rowIndex);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            rowIndex = datum;
            // Dotted left and right edges on the middle columns, datum+1 and datum+2, run from row
            // 6 to the last record. They separate setting from measure inside each group.
            address = ExcelCellBase.GetAddress(6, ++rowIndex, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++rowIndex);            
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Time을 표현하는 오른쪽 선을 그린다.
            rowIndex = datum;
            rowIndex++;

            // A thin right edge on column datum+1, from row 5 down to the last record, divides the
            // temperature group from the humidity group.
            address = ExcelCellBase.GetAddress(5, rowIndex, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowIndex);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // 데이터를 표현하는 아래쪽 점선 그리기
            rowIndex = datum + 3;
            // Dotted bottom edges go on record rows 7 through 5+DAILY_REPORT_TOTAL_RECORD_COUNT.
            // The last record row is skipped because the outline already closes it.
            for (int i = 0; i < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, rowIndex);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /************************************************************************
         * DataLog 정보를 Excel 파일에 표시
         ************************************************************************/
        private void ExcelPrintData(ExcelWorksheet ws,
            int datum,
            Dictionary<ushort, LogValue[]> logValues)
        {
            // If either argument is null, the sheet keeps only the layout drawn by
            // ExcelBaseLayout.
            if (ws == null)
                return;
            if (logValues == null)
                return;

            int rowBase = 0;
            string address = string.Empty;

            //온도
            rowBase = datum;
            // Like datum, rowBase holds a column: datum+1 is the measure column beside the
            // temperature setting column.
            rowBase++;
            if (logValues.ContainsKey((ushort)258))
            {
                LogValue[] data = null;
                if (logValues.TryGetValue((ushort)258, out data) == true)
                {
                    if (data != null)
                    {
                        // Record i goes to row i+7, directly under the headers, and unset records
                        // leave their cells blank. The array must hold at least
                        // DAILY_REPORT_TOTAL_RECORD_COUNT entries; otherwise indexing throws and
                        // the public ExcelPrintData returns false.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (data[i].bSet == true)
                            {
                                // guide fills the setting column and avg fills the measure column.
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8f,
                                    "", false,
                                    ref excelFontColor,
                                    ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center,
                                    data[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, rowBase);
                                SetExcelText(ws, address, 8f,
                                    "", false,
                                    ref excelFontColor,
                                    ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center,
                                    data[i].avg);
                            }
                        }
                    }
                }
            }

            //습도
            datum += 2;
            // Adding two to datum moves humidity into columns datum+2 (setting) and datum+3
            // (measure). The change is local, because datum is passed by value and the caller's
            // copy stays the same.
            rowBase = datum + 1;
            if (logValues.ContainsKey((ushort)259))
            {
                LogValue[] data = null;
                if (logValues.TryGetValue((ushort)259, out data) == true)
                {
                    if (data != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (data[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8f,
                                    "", false,
                                    ref excelFontColor,
                                    ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center,
                                    data[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, rowBase);
                                SetExcelText(ws, address, 8f,
                                    "", false,
                                    ref excelFontColor,
                                    ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center,
                                    data[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /************************************************************************
         * 접수된 Packet을 이용하여 각 Item에에 대한 Trend 데이터를 List로 반환한다.
         ************************************************************************/
        public int GetTrendDataItems(Controller controller, List<String> items)
        {
            // Names are added in the same order that GetTrendDataItemAddress indexes them, so item
            // i of this list belongs to the address that method returns for index i.
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for every index other than 0 and 1, which are the only mapped
            // trend items.
            ushort address = 0xFFFF;
            switch (index)
            {
                case 0:
                    address = (ushort)258;
                    break;
                case 1:
                    address = (ushort)259;
                    break;
                default:
                    break;
            }

            return address;
        }

        /************************************************************************
         * 제어 변경 내용을 표시하기 위한 문구 생성
         ************************************************************************/
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Addresses not listed fall through the switch and return the empty string. value is
            // compared exactly as a double, so 2.5 at address 209 gives unknown.
            string str = string.Empty;
            switch (address)
            {
                case 200: // Local ON/OFF
                case 201: // 냉방 Set 온도
                case 202: // 냉방 계단별 Set 온도 1
                case 203: // 냉방 계단별 Set 온도 2
                case 204: // 냉방 계단별 Set 온도 3
                case 206: // 난방 계단별 Set 온도 1
                case 207: // 난방 계단별 Set 온도 2
                case 208: // 난방 계단별 Set 온도 3
                case 210: // 노이즈압점 온도
                case 211: // 적외선압점 온도
                case 220: // 저습 Set 습도
                case 221: // 계단별 Set 습도 1
                case 222: // 계단별 Set 습도 2
                case 223: // 계단별 Set 습도 3
                case 234: // Half Control
                case 264: // 제2 인버터 출력
                    // Plain values print as the item name, two spaces, the changed text, a colon,
                    // then value and unit. For example, value 24 with unit ℃ ends in ": 24℃".
                    str = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 212: // 냉방 보정
                case 213: // 난방 보정
                case 214: // 과습 보정
                case 263: // 과습 보정
                    // For these correction settings, a value of 0 shows the unused text instead of
                    // a number.
                    if (value == 0) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else str = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 209:
                    // Codes 0 to 4 each pick a fixed voltage label; for example, 2 shows 440V. Any
                    // other value shows unknown.
                    if (value == 0) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "220V");
                    else if (value == 1) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "380V");
                    else if (value == 2) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "440V");
                    else if (value == 3) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "460V");
                    else if (value == 4) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "480V");
                    else str = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                case 215: // 출력방식
                    // Codes 0 to 4 select unused, electrode, heat type, proportion or HB. Any
                    // other value shows unknown.
                    if (value == 0) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("electrode"));
                    else if (value == 2) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heat_type"));
                    else if (value == 3) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    else if (value == 4) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "HB");
                    else str = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;

                case 216: // 냉방 상한 Step
                case 217: // 냉방 하한 Step
                case 219: // 난방 상한 Step
                    // 0 shows Off and 3 shows the proportion text. Any other value prints as a
                    // step count, so 2 gives 2 followed by the step text.
                    if (value == 0) str = string.Format("{0} {1} : Off", itemName, Res2Str("changed"));
                    else if (value == 3) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    else str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;

                case 218: // 제상 Step
                    // Same pattern as the step limits above, except that the proportion code here
                    // is 6.
                    if (value == 0) str = string.Format("{0} {1} : Off", itemName, Res2Str("changed"));
                    else if (value == 6) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));// Proportion object
                    else str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;

                case 235: // Manual Operating
                    // Only 0 reads N.O; every other value, not just 1, reads N.C.
                    str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? "N.O" : "N.C");
                    break;

                case 262: // Online Humidifier
                    // 0 and 1 map to unused and used; any other value maps to unknown.
                    if (value == 0) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    else str = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;

                // These addresses produce no message and return the empty string, the same as an
                // unlisted address.
                case 205:
                case 224: // Supply Fan ON/OFF
                case 225: // Comp1 ON/OFF
                case 226: // Comp2 ON/OFF
                case 227: // E/H1 ON/OFF
                case 228: // E/H2 ON/OFF
                case 229: // Humidofier ON/OFF
                case 230: // 6Way valve ON/OFF
                case 231: // Drain Pump ON/OFF
                case 232: // DryCooler ON/OFF
                case 233: // Outdoor Fan
                    break;
            }

            return str;
        }

        /////////////////////////////////////////////////////////////////////////////////
        // Polling Data Send
        /////////////////////////////////////////////////////////////////////////////////
        public int GetPollingDataCount()
        {
            // Together, the -1 count, the null packet and the false receive check mean this
            // protocol builds no polling requests and accepts no packet through these methods.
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

        public int GetPrintPageWidth()
        {
            // 200 equals the four 50-unit columns that PrintLogData draws, and is also the width
            // of its controller-name row.
            return 200;
        }

        /************************************************************************
         * Log 출력
         ************************************************************************/
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Drawing starts 70 units down. The name row is 30 high, the group captions 20, the
            // setting and measure captions 20, and then each record takes one 20-high row.
            int iY = 70;
            int nWidth = GetPrintPageWidth();
            int nRowNum = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            int rowBase;

            // The final page can hold a different number of rows, so the page number is compared
            // with the page count before it is made zero-based.
            if (PageNo == DAILY_REPORT_PAGE_COUNT) nRowNum = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // PageNo is 1-based on entry. After this step, page 1 and page 0 both read from index
            // 0. Row i on page p is entry i + (p-1) × DAILY_REPORT_RECORD_COUNT_PER_PAGE; for
            // example, row 3 on page 2 is entry 3 + DAILY_REPORT_RECORD_COUNT_PER_PAGE.
            if (PageNo != 0) PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, iY, nWidth, 30, mSFAlignmentCenter);


            nWidth = 100;
            iY += 30;
            // Each group caption is 100 wide, spanning its two 50-wide setting and measure
            // columns.
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, iY, nWidth, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + nWidth, iY, nWidth, 20, mSFAlignmentCenter);
            iY += 20;

            nWidth = 50;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, iY, nWidth, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (1 * nWidth), iY, nWidth, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + (2 * nWidth), iY, nWidth, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (3 * nWidth), iY, nWidth, 20, mSFAlignmentCenter);


            //온도
            iY += 20;
            // rowBase remembers the first record row, so humidity is drawn beside temperature
            // rather than below it.
            rowBase = iY;
            if (logValues.ContainsKey((ushort)258))
            {
                LogValue[] data = null;
                if (logValues.TryGetValue((ushort)258, out data) == true)
                {
                    if (data != null)
                    {
                        // Set records show guide and avg as text in boxed cells, and unset records
                        // draw empty boxes so the grid stays complete. If the key exists but its
                        // array is null, no rows are drawn for these columns at all.
                        for (int i = 0; i < nRowNum; i++)
                        {
                            if (data[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet == true)
                            {
                                nWidth = 50;
                                DrawTextWithRect(data[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset, iY, nWidth, 20, mSFAlignmentCenter);
                                DrawTextWithRect(data[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (1 * nWidth), iY, nWidth, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                nWidth = 50;

                                g.DrawRectangle(Pens.Black, leftOffset, iY, nWidth, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + (1 * nWidth), iY, nWidth, 20);
                            }

                            iY += 20;
                        }
                    }
                }
            }
            else
            {
                // Without a temperature entry, every row is drawn as two empty boxes.
                for (int i = 0; i < nRowNum; i++)
                {
                    nWidth = 50;
                    g.DrawRectangle(Pens.Black, leftOffset, iY, nWidth, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + (1 * nWidth), iY, nWidth, 20);

                    iY += 20;
                }
            }

            //습도
            iY = rowBase;

            // Humidity repeats the temperature logic in the columns 100 and 150 units right of
            // leftOffset, starting again from rowBase.
            if (logValues.ContainsKey((ushort)259))
            {
                LogValue[] data = null;
                if (logValues.TryGetValue((ushort)259, out data) == true)
                {
                    if (data != null)
                    {
                        for (int i = 0; i < nRowNum; i++)
                        {
                            if (data[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet == true)
                            {
                                nWidth = 50;
                                DrawTextWithRect(data[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset + (2 * nWidth), iY, nWidth, 20, mSFAlignmentCenter);
                                DrawTextWithRect(data[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (3 * nWidth), iY, nWidth, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                nWidth = 50;

                                g.DrawRectangle(Pens.Black, leftOffset + (2 * nWidth), iY, nWidth, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + (3 * nWidth), iY, nWidth, 20);
                            }

                            iY += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < nRowNum; i++)
                {
                    nWidth = 50;
                    g.DrawRectangle(Pens.Black, leftOffset + (2 * nWidth), iY, nWidth, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + (3 * nWidth), iY, nWidth, 20);

                    iY += 20;
                }
            }
        }

        /// <summary>
        /// 팝업으로 출력하기 위한 제어기의 기본 정보를 출력하는 용도라 생각된다. 자세한 View를 넘겨주는 방식 
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI runs before the view is returned, so the caller receives a view that is
            // already built for this controller.
            XProtocol.DetailView.BaseDetailView view = new XProtocol.DetailView.DV_AirConHybridHumidityV100(controller);
            view.InitializeUI();

            return view;
        }

        /// <summary>
        /// MainPanel에 Converter별로 표시되는 제어기의 모습을 변경하고자 할때 Override해서 상속받은 후 return값을 변경한다.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // The readings start as the placeholders "-℃" and "-%" until UpdateUIForControllerItem
            // fills them from a packet.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                                Res2Str("temper"), "-℃",
                                                Res2Str("humi"), "-%",
                                                "", "", "", "", 2,
                                                 false,
                                                false, false);

        }

        /// <summary>
        /// MainPanel에 각 제어기별 응답인지를 알 수 없어 응답이 없을때 각 제어기별 표시된 ControllerItem의 표시 방법을 처리
        /// 아래와 같이 상황에 따라 다른 모습을 표시할 수 있다.
        /// 
        /// item.PbPoint1Color = System.Windows.Media.Brushes.Transparent;
        /// item.PbPoint2Color = System.Windows.Media.Brushes.Transparent;
        /// item.PbValue1.Foreground = System.Windows.Media.Brushes.Black;
        /// item.PbValue2Color = System.Windows.Media.Brushes.Black;        
        /// 
        /// 기본값은 아래의 InitDataForNoReply()을 호출한것과 같다.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Resets the item through its own no-reply defaults; nothing specific to this
            // controller model is applied.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// MainPanel에 각 제어기별로 수신된 Packet에 따라 UI를 갱신한다.
        /// 
        /// 기본 CO2에 대한 계산은 monitoring.cs(371) 참조.
        /// 
        ///                PacketManager.Instance().MakeReadPacket((byte)checkID, IDEA_BroadSensorInfo, 9, 3);
        /// 그리고 
        /// 응답을 체크하여 센서 상태를 갱신하는 코드도 참조.
        /// private void LoadMonitoringOutside(int controllerID, bool bResult)
        ///
        /// AnalyzeMsg() 참조 
        ///               val = (addr - IDEA_BroadSensorInfo - 9 - 1) / 3;
        ///               controller.recent_data[IDEA_BroadSensorInfo + 9] = CalAddress.mGetInt16(controller, IDEA_BroadSensorInfo + val * 3);
        /// 
        ///  monitoring.cs 파일에 제어기별 설정된 상태로 변경해 줄수 있다.
        ///  - LoadMonitoringOA(int controllerID, bool bResult)
        ///  - LoadMonitoringRA(int controllerID, bool bResult) 
        ///  - LoadMonitoringConverter(int controllerID)        
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] reg = new byte[2];

            short nTemper = 0;

            // Registers 258 and 259 are read as signed 16-bit values and scaled by 0.1. A raw -15
            // displays as -1.5℃, and a raw 456 as 45.6%.
            nTemper = CalAddress.mGetConverterAddrToInt16(packet, 258);
            item.Value1Current = String.Format("{0:F1}℃", nTemper * 0.1);

            nTemper = CalAddress.mGetConverterAddrToInt16(packet, 259);
            item.Value2Current = String.Format("{0:F1}%", nTemper * 0.1);

            //Running 부분 표시
            item.IsRunning = controller.IsRunning;

            //Alarm 부분 표시
            item.IsWarning = controller.IsWarning;

            // Running and warning come from flags already stored on the controller, not from this
            // packet. Receiving the packet alone marks the item as connected.
            item.IsConnected = true;
        }

        /// <summary>
        /// 플로어 플랜에 변경된 정보를 갱신할 수 있도록 한다.
        /// FPP handler는 FPPHandler 폴더에서 제어기 모델명에 해당하는 확장자가 fpph인 파일을 찾는다.
        /// </summary>
        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates go to the shared BaseFPPProcess instance; this protocol adds
            // nothing of its own.
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Writes to register 236, whose next byte CheckControllerIsRunning reads. bRun chooses
            // the state, and the strings "Run" and "Stop" are passed along for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (UInt16)236, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            // A single DateTime.Now snapshot supplies every field, so hour, minute and date all
            // come from the same moment.
            DateTime dt = DateTime.Now;

            // GetFC16Packet builds a packet for register 248 with six values in this order: hour,
            // minute, second, day, month, and the year minus 2000. For example, 14:05:09 is sent
            // as 14, 5, 9.
            byte[] packet = GetFC16Packet(controller.ID, 248, new int[] { dt.Hour, dt.Minute, dt.Second, dt.Day, dt.Month, dt.Year - 2000 });
            // If no packet could be built, nothing is sent.
            if (packet == null)
                return;

            // The packet and its full length go to XProtocolManager, which queues the command for
            // this controller.
            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }
    }
}
