/*
 * Supplies the protocol handling for one kind of controller, and the rest of the program reaches
 * it through a single shared instance. It builds three read requests, for registers 200–319,
 * 320–438 and 439–531, and joins the three replies into one buffer. From that buffer it reads the
 * alarm and running state, and it updates the on-screen controller item. It also samples 13 trend
 * values into per-controller min/max/sum slots and turns them into summaries for a reporting
 * window. The same 13 register addresses, in the same order, drive the Excel sheet, the printed
 * log page and the history text for setting changes.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Collections.Generic;
using System.Drawing;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Holds no per-controller state of its own. Every method works on the Common.Controller,
    /// buffer or output target it is given, so one instance can serve any number of controllers.
    /// </summary>
    class PT_AHHitPumpDDC470SSTECHV110 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton
        /// <summary>
        /// Marked volatile so that a thread skipping the lock in Instance sees a fully assigned
        /// reference once another thread has stored it.
        /// </summary>
        private static volatile PT_AHHitPumpDDC470SSTECHV110 _instance = null;
        /// <summary>
        /// Lock object used only while the single instance is first created.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked creation: the outer test avoids taking the lock on every call, and the
        /// inner test stops a second object being built when two threads pass the outer test
        /// together.
        /// </summary>
        public static PT_AHHitPumpDDC470SSTECHV110 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_AHHitPumpDDC470SSTECHV110();
                }
            }

            return _instance;
        }
        #endregion

        //경보항목 갯수 리턴
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null dictionary is reported as -1, so callers can tell it apart from a real count
            // of zero alarms.
            if (items == null)
                return -1;

            // Clearing first removes entries from the previous poll. It is also required because
            // Dictionary.Add throws when the key is already present.
            items.Clear();

            // The word for register 336 supplies keys 0–12, and each set bit adds one key with its
            // label. For example, a word of 0b0000_0000_0000_0011 adds keys 0 and 1, and the
            // method then returns 2. Keys are numbered in sequence and do not equal the bit
            // positions: bit 6 gives key 5 and bit 8 gives key 6.
            ushort nAlarm = Util.CalAddress.mGetConverterAddrToUInt16(data, 336);
            if ((nAlarm & 0b00000000_00000001) > 0)
                items.Add(0, "펌프");
            if ((nAlarm & 0b00000000_00000010) > 0)
                items.Add(1, "콤프1");
            if ((nAlarm & 0b00000000_00000100) > 0)
                items.Add(2, "INT1");
            if ((nAlarm & 0b00000000_00001000) > 0)
                items.Add(3, "LP1");
            if ((nAlarm & 0b00000000_00010000) > 0)
                items.Add(4, "LP1 불안정");
            if ((nAlarm & 0b00000000_01000000) > 0)
                items.Add(5, "HP1");
            if ((nAlarm & 0b00000001_00000000) > 0)
                items.Add(6, "응축팬1-1");
            if ((nAlarm & 0b00000010_00000000) > 0)
                items.Add(7, "응축팬1-2");
            if ((nAlarm & 0b00000100_00000000) > 0)
                items.Add(8, "토출1고온");
            if ((nAlarm & 0b00001000_00000000) > 0)
                items.Add(9, "콤프2");
            if ((nAlarm & 0b00010000_00000000) > 0)
                items.Add(10, "INT2");
            if ((nAlarm & 0b00100000_00000000) > 0)
                items.Add(11, "LP2");
            if ((nAlarm & 0b01000000_00000000) > 0)
                items.Add(12, "LP2 불안정");

            // Register 337 continues the key numbering at 13 and ends at 27 with its highest bit
            // (0x8000).
            nAlarm = Util.CalAddress.mGetConverterAddrToUInt16(data, 337);
            if ((nAlarm & 0b00000000_00000001) > 0)
                items.Add(13, "HP2");
            if ((nAlarm & 0b00000000_00000100) > 0)
                items.Add(14, "응축팬2-1");
            if ((nAlarm & 0b00000000_00001000) > 0)
                items.Add(15, "응축팬2-2");
            if ((nAlarm & 0b00000000_00010000) > 0)
                items.Add(16, "토출2고온");
            if ((nAlarm & 0b00000000_00100000) > 0)
                items.Add(17, "WFS");
            if ((nAlarm & 0b00000000_01000000) > 0)
                items.Add(18, "저온");
            if ((nAlarm & 0b00000000_10000000) > 0)
                items.Add(19, "고온");
            if ((nAlarm & 0b00000001_00000000) > 0)
                items.Add(20, "탱크온도센서");
            if ((nAlarm & 0b00000010_00000000) > 0)
                items.Add(21, "탱크입수온도센서");
            if ((nAlarm & 0b00000100_00000000) > 0)
                items.Add(22, "탱크출수온도센서");
            if ((nAlarm & 0b00001000_00000000) > 0)
                items.Add(23, "저압1온도센서");
            if ((nAlarm & 0b00010000_00000000) > 0)
                items.Add(24, "토출1온도센서");
            if ((nAlarm & 0b00100000_00000000) > 0)
                items.Add(25, "저압2온도센서");
            if ((nAlarm & 0b01000000_00000000) > 0)
                items.Add(26, "토출2온도센서");
            if ((nAlarm & 0b10000000_00000000) > 0)
                items.Add(27, "탱크부하온도센서");

            // Register 338 supplies keys 28–32 from its five lowest bits. That makes 33 possible
            // keys over the three words.
            nAlarm = Util.CalAddress.mGetConverterAddrToUInt16(data, 338);
            if ((nAlarm & 0b00000000_00000001) > 0)
                items.Add(28, "MC8NT 통신");
            if ((nAlarm & 0b00000000_00000010) > 0)
                items.Add(29, "SPG1 통신");
            if ((nAlarm & 0b00000000_00000100) > 0)
                items.Add(30, "SPG2 통신");
            if ((nAlarm & 0b00000000_00001000) > 0)
                items.Add(31, "유량계 통신");
            if ((nAlarm & 0b00000000_00010000) > 0)
                items.Add(32, "전력량계 통신");

            // The count equals the number of set bits found among the tested masks.
            return items.Count;
        }

        //운전중인지 체크
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            // Only bit 0 of the second byte at register 340's position is read. RunControl writes
            // through ChangeBit to the same register 340.
            int pos = Util.CalAddress.mGetConverterAddressPos(340);
            if ((data[pos + 1] & 0b0000_0001) > 0)
                return true;

            return false;
        }

        //경보발생정보 체크 
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            // Six bytes from the position of register 336 cover registers 336 to 338. Any
            // non-zero bit in these words counts as a warning.
            int pos = Util.CalAddress.mGetConverterAddressPos(336);
            // Each byte is tested on its own, so the result does not depend on how the two bytes
            // of a word are ordered in the buffer.
            if (data[pos] > 0 || data[pos + 1] > 0 || data[pos + 2] > 0 || data[pos + 3] > 0 || data[pos + 4] > 0 || data[pos + 5] > 0)
                return true;
            return false;
        }

        //트랜드 자료 저장
        public void TrendDataLogging(Common.Controller controller)
        {
            // One flag per trend slot, in the same order as the addresses array below. A false
            // flag means that slot collects nothing on this call.
            bool[] bEnableRecord = new bool[13];
            // Register 415 holds the enable bits for the sensor inputs. UpdateUIForControllerItem
            // reads the same bits to decide which values to show.
            ushort nRunningFanstatus = Util.CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 415);
            bEnableRecord[0] = ((nRunningFanstatus & 0b00000000_00000001) > 0);//탱크온도
            bEnableRecord[1] = ((nRunningFanstatus & 0b00000000_00000010) > 0);//탱크입수온도
            bEnableRecord[2] = ((nRunningFanstatus & 0b00000000_00000100) > 0);//탱크출수온도
            // The mask is a 24-bit literal with the value 256, that is bit 8. Slots 3, 4, 8 and 9
            // all follow that single bit. Slot 5 follows bit 4 (value 16) and slot 10 follows bit
            // 6 (value 64).
            bEnableRecord[3] = ((nRunningFanstatus & 0b00000000_00000001_00000000) > 0);//입구1온도
            bEnableRecord[4] = ((nRunningFanstatus & 0b00000000_00000001_00000000) > 0);//출구1온도
            bEnableRecord[5] = ((nRunningFanstatus & 0b00000000_00000000_00010000) > 0);//토출1온도

            // The four pressure slots (6, 7, 11, 12) have no enable bit and are sampled on every
            // call.
            bEnableRecord[6] = true;//고압1
            bEnableRecord[7] = true;//저압1

            bEnableRecord[8] = ((nRunningFanstatus & 0b00000000_00000001_00000000) > 0);//입구2온도
            bEnableRecord[9] = ((nRunningFanstatus & 0b00000000_00000001_00000000) > 0);//출구2온도
            bEnableRecord[10] = ((nRunningFanstatus & 0b00000000_00000000_01000000) > 0);//토출2온도

            bEnableRecord[11] = true;//고압2
            bEnableRecord[12] = true;//저압2

            // The order here must match SummaryTrendData, ExcelExportTemplate, GetTrendDataItems,
            // GetTrendDataItemAddress, PrintLogData and ExcelPrintData. The slot index is the link
            // between the raw samples and the labels and columns in those outputs.
            ushort[] addresses = { 211, 212, 213, 309, 310, 215, 222, 223, 313, 314, 217, 254, 255 };

            // nIndex is incremented once per loop pass, both when the slot is enabled and when it
            // is not, so it always equals i. controller.loggingDataForStatus therefore needs at
            // least 13 entries.
            int nIndex = 0;
            for (int i = 0; i < bEnableRecord.Length; i++)
            {
                if (bEnableRecord[i])
                {
                    // recent_data is indexed by register number minus 200, and raw values are in
                    // tenths. For example, register 211 is element 11, and a raw value of 235 is
                    // stored as 23.5.
                    double dTemp = (double)(controller.recent_data[addresses[i] - 200] * 0.1);
                    // A count of 0 marks an empty slot, so the first sample seeds max, min and
                    // sum. Without this, leftover max/min values would be compared against the new
                    // samples.
                    if (controller.loggingDataForStatus[nIndex].count == 0)
                    {
                        controller.loggingDataForStatus[nIndex].max = dTemp;
                        controller.loggingDataForStatus[nIndex].min = dTemp;
                        controller.loggingDataForStatus[nIndex].sum = dTemp;
                    }
                    else
                    {
                        if (dTemp > controller.loggingDataForStatus[nIndex].max)
                            controller.loggingDataForStatus[nIndex].max = dTemp;
                        if (dTemp < controller.loggingDataForStatus[nIndex].min)
                            controller.loggingDataForStatus[nIndex].min = dTemp;
                        controller.loggingDataForStatus[nIndex].sum += dTemp;
                    }
                    // The count is the divisor for the average in SummaryTrendData. It grows by
                    // one for each call on which the slot is enabled.
                    controller.loggingDataForStatus[nIndex].count++;
                }
                else
                {
                    // Turning off an input discards the slot's samples for the window by zeroing
                    // its count. max/min/sum are left as they are and are overwritten by the next
                    // first sample.
                    controller.loggingDataForStatus[nIndex].count = 0;
                }
                nIndex++;
            }
        }

        //트랜드 자료 요약
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double dMaxValue = 0;
            double dMinValue = 0;
            double dAvgValue = 0;

            // Turns the samples gathered by TrendDataLogging into one item per slot that has data,
            // then empties the buffer to start a new window.
            Common.TrendLogItems trendItems = new Common.TrendLogItems(controller);

            int nIndex = 0;
            ushort[] addresses = { 211, 212, 213, 309, 310, 215, 222, 223, 313, 314, 217, 254, 255 };
            for (int i = 0; i < addresses.Length; i++)
            {
                // Slots with no samples (disabled, or never sampled in this window) add no trend
                // item. The index still advances so that it stays aligned with addresses.
                if (controller.loggingDataForStatus[nIndex].count <= 0)
                {
                    nIndex++;
                    continue;
                }

                // Math.Round(value, 1) uses midpoint-to-even rounding, so the stored figures have
                // one decimal place.
                dMaxValue = controller.loggingDataForStatus[nIndex].max;
                dMaxValue = System.Math.Round(dMaxValue, 1);
                dMinValue = controller.loggingDataForStatus[nIndex].min;
                dMinValue = System.Math.Round(dMinValue, 1);
                // The average is sum / count. For example, samples 23.4, 23.5 and 23.6 give a sum
                // of 70.5 and a count of 3, so the average is 23.5. count is at least 1 here, so
                // there is no division by zero.
                dAvgValue = controller.loggingDataForStatus[nIndex].sum / controller.loggingDataForStatus[nIndex].count;
                dAvgValue = System.Math.Round(dAvgValue, 1);

                // Arguments are passed in the order address, max, average, min, followed by 0 and
                // false.
                trendItems.AddTrendItem(addresses[i],
                    dMaxValue, dAvgValue, dMinValue, 0, false);
                nIndex++;
            }
            // Clearing after the loop and resetting first_data_logging_time makes each call close
            // one summary window. A second call straight after finds every count at 0 and returns
            // an empty item set.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = System.DateTime.Now;
            return trendItems;
        }

        //결과데이터를 Excel로 내보내기
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                // The layout is drawn before the values, so the value cells written by the private
                // ExcelPrintData take the later styling.
                ExcelBaseLayout(ws, datum, controller.Name);
                ExcelPrintData(ws, datum, log);
                // Moves the anchor past the 13 positions this controller uses, one per trend item,
                // so the next controller is placed next to it. On failure the anchor is not
                // advanced.
                datum += 13;
            }
            catch
            {
                // Any exception from drawing is turned into a false result. Cells already written
                // stay in the worksheet.
                return false;
            }

            return true;
        }

        /// <summary>
        /// log 데이터를 엑셀로 export를 위해 제어기의 그래프 데이터 l를 준비 한다.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            // Pairs each trend label with its register, in the shared 13-item order. This ties
            // exported log columns to readable headings.
            Common.ExcelDraw.ExcelTrendGroup trendGroup = new Common.ExcelDraw.ExcelTrendGroup(controller.Name, new Common.ExcelDraw.ExcelTrenditems[]
            {
                new Common.ExcelDraw.ExcelTrenditems("탱크온도", 211),
                new Common.ExcelDraw.ExcelTrenditems("탱크입수온도", 212),
                new Common.ExcelDraw.ExcelTrenditems("탱크출수온도", 213),
                new Common.ExcelDraw.ExcelTrenditems("입구1온도", 309),
                new Common.ExcelDraw.ExcelTrenditems("출구1온도", 310),
                new Common.ExcelDraw.ExcelTrenditems("토출1온도", 215),
                new Common.ExcelDraw.ExcelTrenditems("고압1", 222),
                new Common.ExcelDraw.ExcelTrenditems("저압1", 223),
                new Common.ExcelDraw.ExcelTrenditems("입구2온도", 313),
                new Common.ExcelDraw.ExcelTrenditems("출구2온도", 314),
                new Common.ExcelDraw.ExcelTrenditems("토출2온도", 217),
                new Common.ExcelDraw.ExcelTrenditems("고압2", 254),
                new Common.ExcelDraw.ExcelTrenditems("저압2", 255)
            });

            return trendGroup;
        }
        #region 결과를 엑셀로 내보내기위한 함수
        //엑셀의 Base Layout을 그리는 부분
        void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            // A null worksheet is skipped without drawing. The public caller still advances datum
            // afterwards.
            if (ws == null)
                return;

            int curRow = 0;
            string address = string.Empty;

            //제어기 이름 부분
            curRow = datum + 12;
            // EPPlus GetAddress takes (row, column) or (fromRow, fromColumn, toRow, toColumn). So
            // datum and curRow are column numbers here, and this merges row 4 across columns datum
            // to datum+12 to hold the controller name.
            address = ExcelCellBase.GetAddress(4, datum, 4, curRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true,
                ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            //탱크온도   
            curRow = datum;
            // Each item label fills rows 5–6 of its own column, starting at column datum for the
            // first item. Every ++curRow below moves one column to the right.
            address = ExcelCellBase.GetAddress(5, curRow, 6, curRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "탱크온도");

            //탱크입수온도         
            ++curRow;
            address = ExcelCellBase.GetAddress(5, curRow, 6, curRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "탱크입수온도");

            //탱크출수온도         
            ++curRow;
            address = ExcelCellBase.GetAddress(5, curRow, 6, curRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "탱크출수온도");

            //입구1온도      
            ++curRow;
            address = ExcelCellBase.GetAddress(5, curRow, 6, curRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "입구1온도");

            //출구1온도 
            ++curRow;
            address = ExcelCellBase.GetAddress(5, curRow, 6, curRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "출구1온도");

            //토출1온도
            ++curRow;
            address = ExcelCellBase.GetAddress(5, curRow, 6, curRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "토출1온도");

            //고압1
            ++curRow;
            address = ExcelCellBase.GetAddress(5, curRow, 6, curRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "고압1");

            //저압1
            ++curRow;
            address = ExcelCellBase.GetAddress(5, curRow, 6, curRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "저압1");

            //입구2온도
            ++curRow;
            address = ExcelCellBase.GetAddress(5, curRow, 6, curRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "입구2온도");

            //출구2온도
            ++curRow;
            address = ExcelCellBase.GetAddress(5, curRow, 6, curRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "출구2온도");

            //토출2온도
            ++curRow;
            address = ExcelCellBase.GetAddress(5, curRow, 6, curRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "토출2온도");

            //고압2
            ++curRow;
            address = ExcelCellBase.GetAddress(5, curRow, 6, curRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "고압2");

            //저압2
            ++curRow;
            address = ExcelCellBase.GetAddress(5, curRow, 6, curRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "저압2");

            //외곽선 그리기
            curRow = datum + 12;
            // Outlines the block from row 4 to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, across
            // columns datum to datum+12. That is the name row, the two label rows and one row per
            // record.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, curRow),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, curRow),
                ExcelBorderStyle.Thin);

            curRow = datum + 12;
            // Thin top and bottom borders along row 5 separate the name row from the labels.
            address = ExcelCellBase.GetAddress(5, datum, 5, curRow);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //외곽선 안쪽
            curRow = datum;
            // Each address covers rows 5 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT in one column, and
            // the post-increment moves to the next column. A right border draws the vertical
            // divider after that column.
            address = ExcelCellBase.GetAddress(5, curRow, (6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT), curRow++);//❶
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            address = ExcelCellBase.GetAddress(5, curRow, (6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT), curRow++);//❷
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            address = ExcelCellBase.GetAddress(5, curRow, (6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT), curRow++);//❸
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            address = ExcelCellBase.GetAddress(5, curRow, (6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT), curRow++);//❹
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            address = ExcelCellBase.GetAddress(5, curRow, (6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT), curRow++);//❺
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            address = ExcelCellBase.GetAddress(5, curRow, (6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT), curRow++);//❻
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            address = ExcelCellBase.GetAddress(5, curRow, (6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT), curRow++);//❼
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            address = ExcelCellBase.GetAddress(5, curRow, (6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT), curRow++);//❽
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            address = ExcelCellBase.GetAddress(5, curRow, (6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT), curRow++);//❾
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            address = ExcelCellBase.GetAddress(5, curRow, (6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT), curRow++);//❿
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            address = ExcelCellBase.GetAddress(5, curRow, (6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT), curRow++);//⓫
            address = ExcelCellBase.GetAddress(5, curRow, (6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT), curRow++);//⓬
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Gives each record row from row 7 onward a dotted bottom border, across the
            // controller's 13 columns. The loop stops one row short of the total, and the outline
            // closes the last row.
            curRow = datum + 12;
            for (int i = 0; i < (BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, curRow);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        //엑셀의 데이터를 출력하는 부분
        void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            // With no worksheet or no log data there is nothing to write, and the layout from
            // ExcelBaseLayout stays empty.
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int curRow = 0;
            string address = string.Empty;

            curRow = datum;
            // One block per trend address, in the shared order. curRow is again a column number,
            // so register 211 fills column datum, 212 fills datum+1, and so on. An address missing
            // from the log leaves its column blank.
            if (logValues.ContainsKey(211))
            {
                Common.LogValue[] vals = null;
                logValues.TryGetValue(211, out vals);
                if (vals != null)
                {
                    // The array for the address must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT
                    // entries. Record i goes to row i+7, just below the label rows, so record 0
                    // lands in row 7.
                    for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                    {
                        if (vals[i].bSet)
                        {
                            // Only records flagged bSet get a value. The others stay blank, so
                            // gaps in the log stay visible in the sheet.
                            address = ExcelCellBase.GetAddress(i + 7, curRow);
                            SetExcelText(ws, address, 8, "", false,
                                ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, vals[i].avg);
                        }
                    }
                }
            }
            // Moves to the next item's column, whether or not the previous address had data.
            ++curRow;
            if (logValues.ContainsKey(212))
            {
                Common.LogValue[] vals = null;
                logValues.TryGetValue(212, out vals);
                if (vals != null)
                {
                    for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                    {
                        if (vals[i].bSet)
                        {
                            address = ExcelCellBase.GetAddress(i + 7, curRow);
                            SetExcelText(ws, address, 8, "", false,
                                ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, vals[i].avg);
                        }
                    }
                }
            }
            ++curRow;
            if (logValues.ContainsKey(213))
            {
                Common.LogValue[] vals = null;
                logValues.TryGetValue(213, out vals);
                if (vals != null)
                {
                    for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                    {
                        if (vals[i].bSet)
                        {
                            address = ExcelCellBase.GetAddress(i + 7, curRow);
                            SetExcelText(ws, address, 8, "", false,
                                ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, vals[i].avg);
                        }
                    }
                }
            }
            ++curRow;
            if (logValues.ContainsKey(309))
            {
                Common.LogValue[] vals = null;
                logValues.TryGetValue(309, out vals);
                if (vals != null)
                {
                    for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                    {
                        if (vals[i].bSet)
                        {
                            address = ExcelCellBase.GetAddress(i + 7, curRow);
                            SetExcelText(ws, address, 8, "", false,
                                ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, vals[i].avg);
                        }
                    }
                }
            }
            ++curRow;
            if (logValues.ContainsKey(310))
            {
                Common.LogValue[] vals = null;
                logValues.TryGetValue(310, out vals);
                if (vals != null)
                {
                    for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                    {
                        if (vals[i].bSet)
                        {
                            address = ExcelCellBase.GetAddress(i + 7, curRow);
                            SetExcelText(ws, address, 8, "", false,
                                ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, vals[i].avg);
                        }
                    }
                }
            }
            ++curRow;
            if (logValues.ContainsKey(215))
            {
                Common.LogValue[] vals = null;
                logValues.TryGetValue(215, out vals);
                if (vals != null)
                {
                    for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                    {
                        if (vals[i].bSet)
                        {
                            address = ExcelCellBase.GetAddress(i + 7, curRow);
                            SetExcelText(ws, address, 8, "", false,
                                ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, vals[i].avg);
                        }
                    }
                }
            }
            ++curRow;
            if (logValues.ContainsKey(222))
            {
                Common.LogValue[] vals = null;
                logValues.TryGetValue(222, out vals);
                if (vals != null)
                {
                    for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                    {
                        if (vals[i].bSet)
                        {
                            address = ExcelCellBase.GetAddress(i + 7, curRow);
                            SetExcelText(ws, address, 8, "", false,
                                ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, vals[i].avg);
                        }
                    }
                }
            }
            ++curRow;
            if (logValues.ContainsKey(223))
            {
                Common.LogValue[] vals = null;
                logValues.TryGetValue(223, out vals);
                if (vals != null)
                {
                    for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                    {
                        if (vals[i].bSet)
                        {
                            address = ExcelCellBase.GetAddress(i + 7, curRow);
                            SetExcelText(ws, address, 8, "", false,
                                ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, vals[i].avg);
                        }
                    }
                }
            }
            ++curRow;
            if (logValues.ContainsKey(313))
            {
                Common.LogValue[] vals = null;
                logValues.TryGetValue(313, out vals);
                if (vals != null)
                {
                    for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                    {
                        if (vals[i].bSet)
                        {
                            address = ExcelCellBase.GetAddress(i + 7, curRow);
                            SetExcelText(ws, address, 8, "", false,
                                ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, vals[i].avg);
                        }
                    }
                }
            }
            ++curRow;
            if (logValues.ContainsKey(314))
            {
                Common.LogValue[] vals = null;
                logValues.TryGetValue(314, out vals);
                if (vals != null)
                {
                    for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                    {
                        if (vals[i].bSet)
                        {
                            address = ExcelCellBase.GetAddress(i + 7, curRow);
                            SetExcelText(ws, address, 8, "", false,
                                ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, vals[i].avg);
                        }
                    }
                }
            }
            ++curRow;
            if (logValues.ContainsKey(217))
            {
                Common.LogValue[] vals = null;
                logValues.TryGetValue(217, out vals);
                if (vals != null)
                {
                    for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                    {
                        if (vals[i].bSet)
                        {
                            address = ExcelCellBase.GetAddress(i + 7, curRow);
                            SetExcelText(ws, address, 8, "", false,
                                ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, vals[i].avg);
                        }
                    }
                }
            }
            ++curRow;
            if (logValues.ContainsKey(254))
            {
                Common.LogValue[] vals = null;
                logValues.TryGetValue(254, out vals);
                if (vals != null)
                {
                    for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                    {
                        if (vals[i].bSet)
                        {
                            address = ExcelCellBase.GetAddress(i + 7, curRow);
                            SetExcelText(ws, address, 8, "", false,
                                ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, vals[i].avg);
                        }
                    }
                }
            }
            ++curRow;
            // The last block fills column datum+12, matching the 13 columns that ExcelBaseLayout
            // styled.
            if (logValues.ContainsKey(255))
            {
                Common.LogValue[] vals = null;
                logValues.TryGetValue(255, out vals);
                if (vals != null)
                {
                    for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                    {
                        if (vals[i].bSet)
                        {
                            address = ExcelCellBase.GetAddress(i + 7, curRow);
                            SetExcelText(ws, address, 8, "", false,
                                ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, vals[i].avg);
                        }
                    }
                }
            }
        }
        #endregion

        //트랜드 아이템 갯수 리턴
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            // As in CheckWarningData, a null list returns -1 rather than 0.
            if (items == null)
                return -1;

            // Labels are added in the shared slot order, so list position k matches
            // GetTrendDataItemAddress(k).
            items.Clear();
            items.Add("탱크온도");
            items.Add("탱크입수온도");
            items.Add("탱크출수온도");
            items.Add("입구1온도");
            items.Add("출구1온도");
            items.Add("토출1온도");
            items.Add("고압1");
            items.Add("저압1");
            items.Add("입구2온도");
            items.Add("출구2온도");
            items.Add("토출2온도");
            items.Add("고압2");
            items.Add("저압2");

            return items.Count;
        }

        //트랜드 아이템 주소 리턴
        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index outside 0–12. Callers can check for it instead of
            // catching an exception.
            ushort nReturn = 0xFFFF;
            switch (index)
            {
                case 0:
                    nReturn = 211;
                    break;
                case 1:
                    nReturn = 212;
                    break;
                case 2:
                    nReturn = 213;
                    break;
                case 3:
                    nReturn = 309;
                    break;
                case 4:
                    nReturn = 310;
                    break;
                case 5:
                    nReturn = 215;
                    break;
                case 6:
                    nReturn = 222;
                    break;
                case 7:
                    nReturn = 223;
                    break;
                case 8:
                    nReturn = 313;
                    break;
                case 9:
                    nReturn = 314;
                    break;
                case 10:
                    nReturn = 217;
                    break;
                case 11:
                    nReturn = 254;
                    break;
                case 12:
                    nReturn = 255;
                    break;
            }
            return nReturn;
        }

        //제어형 프로토콜 이력기억 메시지 리턴
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strHistory = string.Empty;
            // Chooses the wording of the history entry from the register address. An address not
            // listed in any case leaves the result empty.
            switch (address)
            {
                case 241://자동제어사용
                case 273:
                case 353:
                    // These registers take 0 or 1, shown as the Res2Str text for "manual" or
                    // "auto". For example, address 241 with value 1 gives itemName, the "changed"
                    // text, then the "auto" text. Any other value takes the "unknown" form.
                    if (value == 0)
                        strHistory = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        strHistory = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else
                        strHistory = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
                    break;
                // Value 0 maps to the "cooling" text and 1 to "heating".
                case 341://PUMP ON-DELAY
                case 357://냉난방대기시간
                    if (value == 0)
                        strHistory = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        strHistory = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else
                        strHistory = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
                    break;
                case 246://히터사용
                case 252://순환펌프사용설정
                case 278://히터사용설정
                case 347://토출2고온
                case 348://WFS
                case 350://WFSAI/UF
                case 351://저온
                case 362://탱크입출수부하
                case 363://입구1온도맵핑
                case 364://출구1온도맵핑
                case 366://토출1온도맵핑
                case 367://입구2온도맵핑
                case 368://출구2온도맵핑
                case 370://토출2온도맵핑
                case 379://히터제어형태
                case 390://증발팬
                case 391://응축팬
                case 392://응축팬1AI/UF
                case 393://응축팬2AI/UF
                case 394://냉각팬사용
                case 395://팬제어형태
                case 396://증발팬1
                case 397://증발팬2
                case 398://증발팬3
                case 399://증발팬4
                case 400://이코노마이저1팬
                case 401://이코노마이저2팬
                case 402://이코노마이저3팬
                case 403://이코노마이저4팬
                case 404://냉각팬사용
                case 405://막팬펌프인터락
                case 406://팬펌프인터락기능
                case 407://FVINT1,2
                case 444://히팅회로온도센서
                case 484://온도압력사용
                case 488://충진
                    // For these registers, 0 means switched off and is shown as the "unused" text.
                    // Any other value is printed with its unit: 25.5 with "℃" becomes "25.5℃",
                    // using the current culture's number format.
                    if (value == 0)
                        strHistory = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strHistory = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 354://프리쿨링제어설정
                case 470://3방밸브
                case 471://어큐뮬레이터우회밸브
                    // Three registers that only take on/off: 0 maps to "unused" and 1 to "used".
                    if (value == 0)
                        strHistory = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strHistory = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    else
                        strHistory = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
                    break;
                case 483://온도압력선택
                    // Three settings: 0 and 1 use Res2Str text, while 2 is written as a literal
                    // string not passed through Res2Str.
                    if (value == 0)
                        strHistory = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 1)
                        strHistory = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
                    else if (value == 2)
                        strHistory = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "압력2");
                    else
                        strHistory = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
                    break;
                case 234:
                case 235:
                case 244:
                case 248:
                case 250:
                case 251:
                case 257:
                case 266:
                case 267:
                case 276:
                case 279:
                case 280:
                case 282:
                case 284:
                case 342:
                case 343:
                case 344:
                case 345://시간설정
                case 365://토출1온도플러스
                case 369://입구1온도플러스
                case 372://출구2온도맵핑
                case 374://출구2온도플러스
                case 376://토출2온도플러스
                case 378://증발팬3온도플러스
                case 382://이코노마이저팬온도플러스
                case 383://냉각팬ON온도
                case 384://냉각팬OFF온도
                case 385:
                case 386:
                case 387://이코노마이저팬3온도플러스
                case 442://운영구간온도
                case 443://증발팬운영회전율
                case 445://THOME보정온도
                case 446://TBACK보정온도
                case 447://히팅보정온도
                case 472://가변개도노드압력
                case 473://히팅운전구간
                case 474://냉각운전구간
                case 475://고온구간펌프가동
                case 477://고온구간펌핑회로운전형태
                case 479://저온구간펌프가동
                case 480://저온구간펌핑회로운전형태
                case 481:
                case 482://절전구간온도
                case 485://펌핑회로끼임방지기동
                case 486://가동설정
                case 487://밸브오픈온도
                case 489://고압경보압력감지시간 
                    // Numeric settings with no special values: the value and unit are always
                    // printed as they are.
                    strHistory = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 356://펌프순차자동신호
                    // Three settings, 0–2, mapped to the "sequencial", "runtime" and
                    // "simultaneous" texts.
                    if (value == 0)
                        strHistory = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial"));
                    else if (value == 1)
                        strHistory = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("runtime"));
                    else if (value == 2)
                        strHistory = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("simultaneous"));
                    else
                        strHistory = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
                    break;
                case 358://펌프순차OFF
                    // Value 0 maps to the "run" text and 1 to "stop2".
                    if (value == 0)
                        strHistory = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("run"));
                    else if (value == 1)
                        strHistory = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("stop2"));
                    else
                        strHistory = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
                    break;
                case 380://히팅모드
                case 381://절전모드
                case 410://슬립모드
                    // Three modes share the same scale: 0 is unused, 1 and 2 are step levels.
                    if (value == 0)
                        strHistory = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strHistory = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step1"));
                    else if (value == 2)
                        strHistory = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step2"));
                    else
                        strHistory = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
                    break;
                case 440://펌핑회로운전형태
                    // Value 0 is unused, 1 "always" and 2 "run".
                    if (value == 0)
                        strHistory = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strHistory = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always"));
                    else if (value == 2)
                        strHistory = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("run"));
                    else
                        strHistory = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
                    break;
                case 441://인식온도센서선택
                    // Chooses between two sensors. Res2Str is given the label text itself as the
                    // key.
                    if (value == 0)
                        strHistory = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("탱크입수온도"));
                    else if (value == 1)
                        strHistory = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("탱크출수온도"));
                    else
                        strHistory = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
                    break;
                case 371:
                case 373:
                case 375://증발팬1온도플러스
                case 377://증발팬2온도플러스
                    // For these registers the exact value -10.1 is shown as unused. Every other
                    // value, including other negatives, is printed with its unit.
                    if (value == -10.1)
                        strHistory = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strHistory = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 476://고온구간기준압력
                case 478://저온구간기준압력
                    // Same pattern as above, with -20.1 as the value shown as unused.
                    if (value == -20.1)
                        strHistory = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strHistory = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 408://증발팬제어형태
                case 409://응축팬제어형태
                    // Same pattern again, with -30.1 as the value shown as unused.
                    if (value == -30.1)
                        strHistory = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strHistory = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }
            // Empty when the address matched no case. For matched cases that fall through to
            // "unknown", the unknown text is included.
            return strHistory;
        }

        //폴링데이터 갯수 리턴
        public int GetPollingDataCount()
        {
            // Matches the three request indexes GetPollingData accepts and the three reply stages
            // CheckRecvData expects.
            return 3;
        }

        //폴링패킷 생성
        public byte[] GetPollingData(byte id, int index)
        {
            // Each request is 8 bytes: unit id, function code 3, start address (2 bytes), register
            // count (2 bytes), and a CRC16 over the first six bytes. nStartAddress and crc are
            // reused for the count and the checksum.
            ushort nStartAddress = 0;
            byte[] crc = null;

            if (index == 0)
            {
                byte[] packet = new byte[8];

                packet[0] = id;
                packet[1] = 3;

                nStartAddress = 200;
                crc = System.BitConverter.GetBytes(nStartAddress);
                // BitConverter gives the native byte order. On a little-endian machine crc[1] is
                // the high byte, so the address is written high byte first: 200 becomes 0x00,
                // 0xC8.
                packet[2] = crc[1];
                packet[3] = crc[0];

                // 120 registers from 200 covers 200–319. The reply carries 240 data bytes, which
                // gives the 245-byte frame CheckRecvData expects.
                nStartAddress = 120;
                crc = System.BitConverter.GetBytes(nStartAddress);
                packet[4] = crc[1];
                packet[5] = crc[0];

                // The checksum covers only bytes 0–5 and is written high byte first into the last
                // two bytes.
                nStartAddress = Util.CRC.GetCRC16(packet, 6);
                crc = System.BitConverter.GetBytes(nStartAddress);
                packet[6] = crc[1];
                packet[7] = crc[0];

                return packet;
            }
            else if (index == 1)
            {
                byte[] packet = new byte[8];

                packet[0] = id;
                packet[1] = 3;

                // The second request reads 119 registers from 320, that is 320–438, and continues
                // straight on from the first range.
                nStartAddress = 320;
                crc = System.BitConverter.GetBytes(nStartAddress);
                packet[2] = crc[1];
                packet[3] = crc[0];

                nStartAddress = 119;
                crc = System.BitConverter.GetBytes(nStartAddress);
                packet[4] = crc[1];
                packet[5] = crc[0];

                nStartAddress = Util.CRC.GetCRC16(packet, 6);
                crc = System.BitConverter.GetBytes(nStartAddress);
                packet[6] = crc[1];
                packet[7] = crc[0];

                return packet;
            }
            else if (index == 2)
            {
                byte[] packet = new byte[8];

                packet[0] = id;
                packet[1] = 3;

                // The third request reads 93 registers from 439, that is 439–531, and completes
                // the address space the protocol reads.
                nStartAddress = 439;
                crc = System.BitConverter.GetBytes(nStartAddress);
                packet[2] = crc[1];
                packet[3] = crc[0];

                nStartAddress = 93;
                crc = System.BitConverter.GetBytes(nStartAddress);
                packet[4] = crc[1];
                packet[5] = crc[0];

                nStartAddress = Util.CRC.GetCRC16(packet, 6);
                crc = System.BitConverter.GetBytes(nStartAddress);
                packet[6] = crc[1];
                packet[7] = crc[0];

                return packet;
            }
            else
                return null;
        }

        //Recv Data Buffering
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            // Each reply is accepted only if its length fits the current stage. Any mismatch calls
            // ClearDataBuffer, so a reply that is short or out of order does not join a partial
            // buffer.
            if (controller.DataBufferingCount == 0)
            {
                // First reply: 3 header bytes + 240 data bytes + 2 CRC bytes = 245. The header is
                // kept, and only the last 2 bytes are left out (243 bytes from offset 0).
                if (length == 245)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else if (controller.DataBufferingCount == 1)
            {
                // Second reply: 3 + 238 + 2 = 243. The 3 header bytes are skipped and 238 data
                // bytes are copied, so they follow the first block with no header between them.
                if (length == 243)
                    controller.BufferingData(packet, 3, length - 5);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // Third reply: 3 + 186 + 2 = 191. It copies 188 bytes starting at offset 3 and
                // returns true, which tells the caller a full buffer has been gathered.
                if (length == 191)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }
            // false means either that more replies are still expected or that the buffer was just
            // cleared.
            return false;
        }

        //로그페이지 출력폭 리턴
        public int GetPrintPageWidth()
        {
            // 13 columns of 70 units each gives 910, the width of the controller-name header in
            // PrintLogData.
            return 910;
        }

        //로그데이터 출력
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Vertical layout: name band from y=70 (30 high), labels at y=100, the "measure" row
            // at y=120, and values from y=140 in 20-unit rows.
            int curOffset = 70;
            int totalWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name,
                g, mControllerNameFont, leftOffset, curOffset, totalWidth, 30, mSFAlignmentCenter);

            // The thirteen labels are placed at leftOffset + 70·k for k from 0 to 12, in the
            // shared slot order.
            curOffset += 30;
            DrawTextWithRect("탱크온도",
                g, mNormalFont, leftOffset, curOffset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("탱크입수온도",
                g, mNormalFont, (leftOffset + 70), curOffset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("탱크출수온도",
                g, mNormalFont, (leftOffset + 70 + 70), curOffset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("입구1온도",
                g, mNormalFont, (leftOffset + 70 + 70 + 70), curOffset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("출구1온도",
                g, mNormalFont, (leftOffset + 70 + 70 + 70 + 70), curOffset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("토출1온도",
                g, mNormalFont, (leftOffset + 70 + 70 + 70 + 70 + 70), curOffset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("고압1",
                g, mNormalFont, (leftOffset + 70 + 70 + 70 + 70 + 70 + 70), curOffset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("저압1",
                g, mNormalFont, (leftOffset + 70 + 70 + 70 + 70 + 70 + 70 + 70), curOffset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("입구2온도",
                g, mNormalFont, (leftOffset + 70 + 70 + 70 + 70 + 70 + 70 + 70 + 70), curOffset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("출구2온도",
                g, mNormalFont, (leftOffset + 70 + 70 + 70 + 70 + 70 + 70 + 70 + 70 + 70), curOffset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("토출2온도",
                g, mNormalFont, (leftOffset + 70 + 70 + 70 + 70 + 70 + 70 + 70 + 70 + 70 + 70), curOffset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("고압2",
                g, mNormalFont, (leftOffset + 70 + 70 + 70 + 70 + 70 + 70 + 70 + 70 + 70 + 70 + 70), curOffset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("저압2",
                g, mNormalFont, (leftOffset + 70 + 70 + 70 + 70 + 70 + 70 + 70 + 70 + 70 + 70 + 70 + 70), curOffset, 70, 20, mSFAlignmentCenter);

            // The second header row puts the "measure" text over each of the 13 columns.
            curOffset += 20;
            DrawTextWithRect(Res2Str("measure"),
                g, mTimeFont, leftOffset, curOffset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"),
                g, mTimeFont, (leftOffset + 70), curOffset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"),
                g, mTimeFont, (leftOffset + 70 + 70), curOffset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"),
                g, mTimeFont, (leftOffset + 70 + 70 + 70), curOffset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"),
                g, mTimeFont, (leftOffset + 70 + 70 + 70 + 70), curOffset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"),
                g, mTimeFont, (leftOffset + 70 + 70 + 70 + 70 + 70), curOffset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"),
                g, mTimeFont, (leftOffset + 70 + 70 + 70 + 70 + 70 + 70), curOffset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"),
                g, mTimeFont, (leftOffset + 70 + 70 + 70 + 70 + 70 + 70 + 70), curOffset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"),
                g, mTimeFont, (leftOffset + 70 + 70 + 70 + 70 + 70 + 70 + 70 + 70), curOffset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"),
                g, mTimeFont, (leftOffset + 70 + 70 + 70 + 70 + 70 + 70 + 70 + 70 + 70), curOffset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"),
                g, mTimeFont, (leftOffset + 70 + 70 + 70 + 70 + 70 + 70 + 70 + 70 + 70 + 70), curOffset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"),
                g, mTimeFont, (leftOffset + 70 + 70 + 70 + 70 + 70 + 70 + 70 + 70 + 70 + 70 + 70), curOffset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"),
                g, mTimeFont, (leftOffset + 70 + 70 + 70 + 70 + 70 + 70 + 70 + 70 + 70 + 70 + 70 + 70), curOffset, 70, 20, mSFAlignmentCenter);

            // leftOffset is a value parameter, so advancing it by 70 per column moves only this
            // method's copy. Each PrintLogDataItem call draws one column downward from the same y.
            curOffset += 20;
            int offsetY = curOffset;
            PrintLogDataItem(g, 211, logValues, leftOffset, curOffset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 212, logValues, leftOffset, curOffset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 213, logValues, leftOffset, curOffset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 309, logValues, leftOffset, curOffset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 310, logValues, leftOffset, curOffset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 215, logValues, leftOffset, curOffset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 222, logValues, leftOffset, curOffset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 223, logValues, leftOffset, curOffset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 313, logValues, leftOffset, curOffset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 314, logValues, leftOffset, curOffset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 217, logValues, leftOffset, curOffset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 254, logValues, leftOffset, curOffset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 255, logValues, leftOffset, curOffset, false, PageNo);
        }

        //상세정보 뷰 리턴
        public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            // The view is initialized before it is returned, so callers receive one ready to show.
            XProtocol.DetailView.BaseDetailView dvKimchi = new XProtocol.DetailView.DV_AHHitPumpDDC470SSTECHV110(controller);
            dvKimchi.InitializeUI();
            return dvKimchi;
        }

        //컨트롤러 아이템 리턴
        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            // The item starts with label/placeholder pairs and every value hidden.
            // UpdateUIForControllerItem later fills the values and shows them according to
            // register 415.
            XControls.ControllerItem item = new XControls.SolralinKimchiControllerItem(
                controller.ConverterID,
                controller.ID,
                controller.Name,
                "탱크온도",
                "-0℃",
                "탱크입수온도",
                "-0℃",
                "탱크출수온도",
                "-0℃",             
                "입구1",
                "-0℃",
                7,
                "출구1",
                "-0℃",
                "입구2",
                "-0℃",
                "출구2",
                "-0℃",
                false, false, false)
            {
                IsShowValue1= false,
                IsShowValue2 = false,
                IsShowValue3 = false,
                IsShowValue4 = false,
                IsShowValue5 = false,
                IsShowValue6 = false,
                IsShowValue7 = false,
                IsBarderCollor = "#FF2A2A2A"};

            return item;
        }

        //컨트롤러 아이템 응답 없을 때.
        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            // Items of any other type are ignored, so a mismatched item is not reset.
            XControls.SolralinKimchiControllerItem ctlItem = item as XControls.SolralinKimchiControllerItem;
            if (ctlItem != null)
                ctlItem.InitDataForNoReply();            
        }

        //컨트롤러 아이템 업데이트
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            // Non-matching item types return before any field is changed, including the running,
            // warning and connection flags.
            XControls.SolralinKimchiControllerItem pctlItem = item as XControls.SolralinKimchiControllerItem;
            if (pctlItem == null)
                return;

            byte[] buff = new byte[2];

            // Values are read as signed 16-bit and shown in tenths with one decimal. A raw value
            // of -52 displays as "-5.2℃".
            short nTemp = Util.CalAddress.mGetConverterAddrToInt16(packet, 211);
            pctlItem.Value1Current = string.Format("{0:F1}℃", (nTemp * 0.1));

			// 사용 여부
			bool bValueUse = ((Util.CalAddress.mGetConverterAddrToInt16(packet, 415) & (0b0000000000000001)) == 0); //사용유무
			// A clear enable bit in register 415 hides the value, and a set bit shows it. Values
			// 1–3 follow bits 0–2, the same bits TrendDataLogging uses for its first three slots.
			if (bValueUse)                                                                                           //미사용
				pctlItem.IsShowValue1 = false;
			else                                                                                                     //사용
				pctlItem.IsShowValue1 = true;

			nTemp = Util.CalAddress.mGetConverterAddrToInt16(packet, 212);
			pctlItem.Value2Current = string.Format("{0:F1}℃", (nTemp * 0.1));
			// 사용 여부
			bValueUse = ((Util.CalAddress.mGetConverterAddrToInt16(packet, 415) & (0b0000000000000010)) == 0); //사용유무
			if (bValueUse)                                                                                           //미사용
				pctlItem.IsShowValue2 = false;
			else                                                                                                     //사용
				pctlItem.IsShowValue2 = true;

			nTemp = Util.CalAddress.mGetConverterAddrToInt16(packet, 213);
			pctlItem.Value3Current = string.Format("{0:F1}℃", (nTemp * 0.1));
			// 사용 여부
			bValueUse = ((Util.CalAddress.mGetConverterAddrToInt16(packet, 415) & (0b0000000000000100)) == 0); //사용유무
			if (bValueUse)                                                                                           //미사용
				pctlItem.IsShowValue3 = false;
			else                                                                                                     //사용
				pctlItem.IsShowValue3 = true;

			nTemp = Util.CalAddress.mGetConverterAddrToInt16(packet, 309);
			pctlItem.Value4Current = string.Format("{0:F1}℃", (nTemp * 0.1));
			// 사용 여부
			bValueUse = ((Util.CalAddress.mGetConverterAddrToInt16(packet, 415) & (0b0000000100000000)) == 0); //사용유무
			// Values 4 to 7 (registers 309, 310, 313, 314) all follow bit 8 (value 256), so they
			// are shown or hidden together.
			if (bValueUse)                                                                                           //미사용
				pctlItem.IsShowValue4 = false;
			else                                                                                                     //사용
				pctlItem.IsShowValue4 = true;

			nTemp = Util.CalAddress.mGetConverterAddrToInt16(packet, 310);
			pctlItem.Value5Current = string.Format("{0:F1}℃", (nTemp * 0.1));
			// 사용 여부
			bValueUse = ((Util.CalAddress.mGetConverterAddrToInt16(packet, 415) & (0b0000000100000000)) == 0); //사용유무
			if (bValueUse)                                                                                           //미사용
				pctlItem.IsShowValue5 = false;
			else                                                                                                     //사용
				pctlItem.IsShowValue5 = true;

			nTemp = Util.CalAddress.mGetConverterAddrToInt16(packet, 313);
			pctlItem.Value6Current = string.Format("{0:F1}℃", (nTemp * 0.1));
			// 사용 여부
			bValueUse = ((Util.CalAddress.mGetConverterAddrToInt16(packet, 415) & (0b0000000100000000)) == 0); //사용유무
			if (bValueUse)                                                                                           //미사용
				pctlItem.IsShowValue6 = false;
			else                                                                                                     //사용
				pctlItem.IsShowValue6 = true;

			nTemp = Util.CalAddress.mGetConverterAddrToInt16(packet, 314);
			pctlItem.Value7Current = string.Format("{0:F1}℃", (nTemp * 0.1));
			// 사용 여부
			bValueUse = ((Util.CalAddress.mGetConverterAddrToInt16(packet, 415) & (0b0000000100000000)) == 0); //사용유무
			if (bValueUse)                                                                                           //미사용
				pctlItem.IsShowValue7 = false;
			else                                                                                                     //사용
				pctlItem.IsShowValue7 = true;

			// Running and warning state are copied from the controller rather than worked out from
			// packet. Reaching this point is taken as the controller having answered, so
			// IsConnected is set.
			item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        //평면도 팬널 업데이트
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Floor-plan drawing is handed to the shared BaseFPPProcess instance, which receives
            // the same panel, controller and packet.
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        //운전/중지
        public void RunControl(Common.Controller controller, bool bRun)
        {
            // The change goes through XProtocolManager.ChangeBit on register 340. "Run" and "Stop"
            // are passed as the two state texts, and Res2Str("run_handling") as the action name.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 340, 1, bRun, "Run", "Stop");
        }

        //시계맞춤
        public void SetClock(Common.Controller controller)
        {
            //do nothing
        }

        //로그 데이터 출력을 위한 내부 행위 메소드
        private void PrintLogDataItem(Graphics g, ushort address, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int y_offset, bool bUseSetup, int PageNo)
        {
            // Pages are numbered from 1. Every page prints DAILY_REPORT_RECORD_COUNT_PER_PAGE
            // rows, except page DAILY_REPORT_PAGE_COUNT, which uses the final-page count.
            int nMaxCount = BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == BaseProcessProtocolData.DAILY_REPORT_PAGE_COUNT)//마지막 페이지 만큼만 처리
                nMaxCount = BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            // Converts the page number to a zero-based page for indexing. Page 0 stays 0, so pages
            // 0 and 1 both start at record 0.
            if (PageNo != 0)
                --PageNo;

            // When the address has no log entry, the else branch still draws empty boxes, so every
            // column keeps the same grid height.
            if (logValues.ContainsKey(address))
            {
                Common.LogValue[] vals = null;
                logValues.TryGetValue(address, out vals);
                if (vals != null)
                {
                    // In setup mode each row spans two 70-wide cells, guide then average. Every
                    // call in this class passes false, so only the single-cell branch runs.
                    if (bUseSetup)
                    {
                        for (int i = 0; i < nMaxCount; i++)
                        {
                            // Record index = row on this page + page·PER_PAGE. With zero-based
                            // page 1, the first row shows record PER_PAGE. The array must reach
                            // the last record of the final page.
                            if (vals[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(vals[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(),
                                    g, mTimeFont, leftOffset, y_offset, 70, 20, mSFAlignmentCenter);
                                DrawTextWithRect(vals[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(),
                                    g, mTimeFont, leftOffset + 70, y_offset, 70, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Rows without a value still get their box outline, keeping the
                                // grid aligned with the columns next to it.
                                g.DrawRectangle(Pens.Black, leftOffset, y_offset, 70, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 70, y_offset, 70, 20);
                            }
                            y_offset += 20;
                        }
                    }
                    else
                    {
                        // Single-cell mode prints only the average and leaves records that are not
                        // set as empty boxes.
                        for (int i = 0; i < nMaxCount; i++)
                        {
                            if (vals[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(vals[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(),
                                    g, mTimeFont, leftOffset, y_offset, 70, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset, y_offset, 70, 20);
                            }
                            y_offset += 20;
                        }
                    }
                }
            }
            else
            {
                // No data for this address: both modes draw nMaxCount empty rows, using the same
                // cell widths as the data branches.
                if (bUseSetup)
                {
                    for (int i = 0; i < nMaxCount; i++)
                    {
                        g.DrawRectangle(Pens.Black, leftOffset, y_offset, 70, 20);
                        g.DrawRectangle(Pens.Black, leftOffset + 70, y_offset, 70, 20);
                        y_offset += 20;
                    }
                }
                else
                {
                    for (int i = 0; i < nMaxCount; i++)
                    {
                        g.DrawRectangle(Pens.Black, leftOffset, y_offset, 70, 20);
                        y_offset += 20;
                    }
                }
            }
        }
}
}
