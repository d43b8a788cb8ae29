/*
 * Implements one air-conditioner controller's protocol. It decodes running and alarm bits from raw
 * register packets and formats change messages for setpoint writes. It also accumulates
 * temperature and humidity samples into min/max/average summaries and lays those two channels out
 * in daily Excel blocks and printed pages. Instance() hands out one shared object.
 * TrendDataLogging must run once per sample before SummaryTrendData, which reads accumulator slots
 * 0 and 1 and then clears them. Addresses 258 and 259 tie the trend, Excel, print and list-item
 * paths together as the two channels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using OfficeOpenXml;
using OfficeOpenXml.Style;

using Common;
using Common.ExcelDraw;
using Util;
using XProtocol;
using XProtocol.ProcessProtocol;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    public class PT_AirCon_DORTALIN_C4H4H1_V335 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Volatile so that a thread passing the unlocked null check in Instance reads a fully
        /// constructed object.
        /// </summary>
        private static volatile PT_AirCon_DORTALIN_C4H4H1_V335 _instance = null;
        private static object syncRoot = new Object();

        public static PT_AirCon_DORTALIN_C4H4H1_V335 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Second check inside the lock, so two threads that both passed the first
                    // check still create only one instance.
                    if (_instance == null)
                        _instance = new PT_AirCon_DORTALIN_C4H4H1_V335();
                }
            }
            return _instance;
        }
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strResult = string.Empty;

            // Any address not listed falls through and the method returns the empty string.
            switch(address)
            {
                case (200):     // 온도 설정
                case (201):     // 습도 설정치 
                case (202):     // 온도 PID 비례대역
                case (203):     // 습도 PID 비례대역 
				case (206):     // 알람설정 상한온도
				case (207):     // 상한온도회복 
				case (212):     // 습도오차H
				case (213):     // 습도오차C
				case (214):     // 제습오차
				case (220):     // 에너지 절약 시작 온도 O 
				case (221):     // 에너지 절약 종료 온도 O 
				case (222):     // 에너지 절약 시작 온도 S
				case (223):     // 에너지 절약 종료 온도 S 
				case (234):     // 윈도우보온 
				    // Value and unit are printed as given, e.g. value 25 with unit "℃" gives "name
				    // <changed text> : 25℃".
				    strResult = string.Format("{0} {1} : {2}{3}", 
				        itemName, Res2Str("changed"), value, itemUnit);
					break;
				case (204):     // 보온시 처리 
					// A value of 0 is shown as the "unused" text instead of a number and unit.
					if (value == 0)
						strResult = string.Format("{0} {1} : {2}", 
						    itemName, Res2Str("changed"), Res2Str("unused"));
					else
						strResult = string.Format("{0} {1} : {2}{3}", 
						    itemName, Res2Str("changed"), value, itemUnit);
					break;
				case (216):     // 가중치 O
				case (217):     // 가중치 S
				case (218):     // 가중치 W
				case (219):     // 가중치 F
					// Same zero rule, but nonzero values are followed by the "step" text, not
					// itemUnit; e.g. 3 gives "name <changed text> : 3<step text>".
					if (value == 0)
						strResult = string.Format("{0} {1} : {2}", 
						    itemName, Res2Str("changed"), Res2Str("unused"));
					else
						strResult = string.Format("{0} {1} : {2}{3}", 
						    itemName, Res2Str("changed"), value, Res2Str("step"));
					break;
            }
			return strResult;
		}

        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // -1 for a null list keeps it apart from a count of 0 alarms.
            if (items == null) return -1;

            // Clearing first keeps every key unique; Dictionary.Add throws on a duplicate key.
            items.Clear();

            int nPos1, nPos2;
            // Keys 0-6 come from bits 0-6 of the byte after the 237 position. E.g. 0x05 there adds
            // keys 0 and 2.
            nPos2 = CalAddress.mGetConverterAddressPos(237);
            nPos1 = nPos2 + 1;
            if ((data[nPos1] & 0x01) > 0) items.Add(0, Res2Str("air_blower"));    // 급기팬 가동 체크 (냉각기 전용)
            if ((data[nPos1] & 0x02) > 0) items.Add(1, Res2Str("comp1"));          //  압축기 가동 체크 1
            if ((data[nPos1] & 0x04) > 0) items.Add(2, Res2Str("comp2"));          // 압축기 가동 체크 2
            if ((data[nPos1] & 0x08) > 0) items.Add(3, Res2Str("temper_sensor"));  // 온도센서 이상
            if ((data[nPos1] & 0x10) > 0) items.Add(4, Res2Str("humi_sensor"));    // 습도센서 이상
            if ((data[nPos1] & 0x20) > 0) items.Add(5, Res2Str("humidifier_alarm"));     // 가습기 이상
            if ((data[nPos1] & 0x40) > 0) items.Add(6, Res2Str("wl2_alarm"));            // WL2 수위스위치 누수경보

            // Only bits 1-3 of the byte at the 237 position are mapped here, to keys 7-9. Bit 0
            // and bits 4-7 add no item.
            nPos1 = nPos2;
            if ((data[nPos1] & 0x02) > 0) items.Add(7, Res2Str("alarm_high_temper"));    // 상한온도 경보
            if ((data[nPos1] & 0x04) > 0) items.Add(8, Res2Str("comp3"));                // 가변형 압축기 가동 체크 3
            if ((data[nPos1] & 0x08) > 0) items.Add(9, Res2Str("comp4"));                // 가변형 압축기 가동 체크 4

            // For address 238, only bits 0-5 of the byte after its position are read, giving keys
            // 10-15.
            nPos2 = CalAddress.mGetConverterAddressPos(238);
            nPos1 = nPos2 + 1;
            if ((data[nPos1] & 0x01) > 0) items.Add(10, Res2Str("heater"));              // 히터이상 (ERROR) 
            if ((data[nPos1] & 0x02) > 0) items.Add(11, Res2Str("current_sensor"));      // 전류센서 이상
            if ((data[nPos1] & 0x04) > 0) items.Add(12, Res2Str("drain_check_3"));       // 드레인펌프3 드레인 체크
            if ((data[nPos1] & 0x08) > 0) items.Add(13, Res2Str("humidifier_overcurrent"));  // 가습기 과전류
            if ((data[nPos1] & 0x10) > 0) items.Add(14, Res2Str("water_supply"));            // 급수 (ERROR)
            if ((data[nPos1] & 0x20) > 0) items.Add(15, Res2Str("water_level_meter_check")); // 저수통 감시용 수위계 체크

            // Equals items.Count, so 0 means no mapped alarm bit was set.
            return (from item in items
                     select item.Key).Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int nPos;

            nPos = CalAddress.mGetConverterAddressPos(236);
            // Running is bit 0 of the byte after address 236's position, the same address
            // RunControl writes.
            if ((data[nPos + 1] & 0x01) > 0) return true;
            return false;
        }
		
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int nPos;

            nPos = CalAddress.mGetConverterAddressPos(237);
            // Any nonzero bit in these four bytes counts. This can be true even when
            // CheckWarningData returns 0, e.g. for bit 0 of the byte at the 237 position.
            if (data[nPos] > 0 || data[nPos + 1] > 0 || data[nPos + 2] > 0 || data[nPos + 3] > 0)
                return true;

            return false;
        }
		
		public void TrendDataLogging(Controller controller)
		{
			double val;

			// Raw values are scaled by 0.1 (253 becomes 25.3). Slot 0 collects recent_data[58] and
			// slot 1 collects recent_data[59].
			val = controller.recent_data[58] * 0.1;
            // The first sample in a slot seeds max, min and sum from itself rather than comparing
            // against whatever the slot already holds.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = val;
                controller.loggingDataForStatus[0].min = val;
                controller.loggingDataForStatus[0].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = val;
                if (val < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = val;
                controller.loggingDataForStatus[0].sum += val;
            }
            // Incremented on both branches, because SummaryTrendData divides sum by this count.
            controller.loggingDataForStatus[0].count++;

			val = controller.recent_data[59] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = val;
                controller.loggingDataForStatus[1].min = val;
                controller.loggingDataForStatus[1].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = val;
                if (val < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = val;
                controller.loggingDataForStatus[1].sum += val;
            }
            controller.loggingDataForStatus[1].count++;
		}

        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max, min, avg;
            TrendLogItems result;

            max = 0;
            min = 0;
            avg = 0;
            result = new TrendLogItems(controller);

            // A slot with no samples is skipped. The result can therefore hold zero, one or two
            // items, and there is no division by zero.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 2);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 2);
                // E.g. samples 25.1, 25.3 and 25.5 give sum 75.9 and count 3, so avg 25.3, max
                // 25.5 and min 25.1.
                avg = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 2);
                // Address 258 keys this summary; recent_data[0] scaled by 0.1 is passed alongside
                // max, avg and min.
                result.AddTrendItem(258, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 2);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 2);
                avg = (double)controller.loggingDataForStatus[1].sum / (double)controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 2);
                result.AddTrendItem(259, max, avg, min, controller.recent_data[1] * 0.1, true);
            }
            // Runs only after both slots are read. The buffer is cleared and the window start
            // reset, so the next summary uses only later samples.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return result;
        }


        /// <summary>
        /// ExcelCellBase.GetAddress takes row first, so datum is a column number. Each controller
        /// fills four columns.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForAirConV278Daily(worksheet, datum, controller.Name); // 기본양식
                ExcelPrintDataForAirConV278Daily(worksheet, datum, log); // 데이터 출력
                // datum only advances on success, moving the next block four columns right. Any
                // exception, e.g. a log array shorter than DAILY_REPORT_TOTAL_RECORD_COUNT,
                // returns false and leaves datum unchanged.
                datum += 4;
            }
            catch
            {
                return false;
            }

            return true;
        }

        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string name = controller.Name;
            ExcelTrendGroup group;

            // True marks the setting column and false the measured column of the same address.
            // This matches the sheet and print order, setting before measure.
            ExcelTrenditems[] items = new ExcelTrenditems[] {
                new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[]{
                    new ExcelTrenditem(Res2Str("setting"), 258, true),
                    new ExcelTrenditem(Res2Str("measure"), 258, false)
                }),
                new ExcelTrenditems(Res2Str("humi"), new ExcelTrenditem[]{
                    new ExcelTrenditem(Res2Str("setting"), 259, true),
                    new ExcelTrenditem(Res2Str("measure"), 259, false)
                })
            };
            group = new ExcelTrendGroup(name, items);
            return group;
        }

        /// <summary>
        /// Variables named like rows hold column numbers here, because GetAddress takes (row,
        /// column). Row 4 holds the controller name across columns datum..datum+3. Row 5 puts
        /// temperature over datum..datum+1 and humidity over datum+2..datum+3. Row 6 holds
        /// setting/measure headers, and data rows start at 7.
        /// </summary>
        private void ExcelBaseLayoutForAirConV278Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;
            int nstartrow = 0, nstartcol = 0, nendrow;
            string sTopLeft = string.Empty;

            nstartrow = datum + 3;
            // Row 4, columns datum to datum+3, merged for the name.
            sTopLeft = ExcelCellBase.GetAddress(4, datum, 4, nstartrow);
            ws.Cells[sTopLeft].Merge = true;
            SetExcelText(ws, sTopLeft, 10.0f, "", true, ref excelFontColor, ref excelCellColor, 
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            nstartrow = datum;
            nstartrow++; //head
            sTopLeft = ExcelCellBase.GetAddress(5, datum, 5, nstartrow);
            ws.Cells[sTopLeft].Merge = true;
            SetExcelText(ws, sTopLeft, 10.0f, "", false, ref excelFontColor, ref excelCellColor3, 
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            nstartcol = 5;
            // nstartcol (5) is the row here and nstartrow (datum+2) the first column of the
            // humidity header.
            ++nstartrow; //sub head
            nendrow = nstartrow + 1;
            sTopLeft = ExcelCellBase.GetAddress(nstartcol, nstartrow, 5, nendrow);
            ws.Cells[sTopLeft].Merge = true;
            SetExcelText(ws, sTopLeft, 10.0f, "", false, ref excelFontColor, ref excelCellColor4, 
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            nstartrow = datum;
            sTopLeft = ExcelCellBase.GetAddress(6, nstartrow);
            SetExcelText(ws, sTopLeft, 9.0f, "", false, 
                ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, 
                ExcelVerticalAlignment.Center, Res2Str("setting"));
            // ws.Column takes a column number, so this and the next three widths set columns datum
            // to datum+3.
            ws.Column(nstartrow).Width = 6.63;

            sTopLeft = ExcelCellBase.GetAddress(6, ++nstartrow);
            SetExcelText(ws, sTopLeft, 9.0f, "", false, 
                ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, 
                ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(nstartrow).Width = 6.63;

            sTopLeft = ExcelCellBase.GetAddress(6, ++nstartrow);
            SetExcelText(ws, sTopLeft, 9.0f, "", false, ref excelFontColor, ref excelCellColor5, 
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(nstartrow).Width = 6.63;

            sTopLeft = ExcelCellBase.GetAddress(6, ++nstartrow);
            SetExcelText(ws, sTopLeft, 9.0f, "", false, ref excelFontColor, ref excelCellColor6, 
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(nstartrow).Width = 6.63;

            //Set border.
            nendrow = datum + 3;
            // Corners of rows 4 to 6+N by columns datum to datum+3, with N =
            // DAILY_REPORT_TOTAL_RECORD_COUNT. The last data row is 6+N, matching i+7 for i = N-1.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, nendrow),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), 
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nendrow), ExcelBorderStyle.Thin);

            nstartrow = datum + 3;
            sTopLeft = ExcelCellBase.GetAddress(5, datum, 5, nstartrow);
            ws.Cells[sTopLeft].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[sTopLeft].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            nstartrow = datum;
            nstartrow += 3;
            nstartcol = 6;
            sTopLeft = ExcelCellBase.GetAddress(nstartcol, datum, nstartcol, nstartrow);
            ws.Cells[sTopLeft].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //Date grid vertical border
            nstartrow = datum;
            nstartcol = 6; ++nstartrow;
            nendrow = nstartrow + 1;
            // Rows 6 to 6+N of columns datum+1 and datum+2 get dotted left and right edges,
            // separating setting from measure cells.
            sTopLeft = ExcelCellBase.GetAddress(nstartcol, nstartrow, nstartcol + DAILY_REPORT_TOTAL_RECORD_COUNT, nendrow);
            ws.Cells[sTopLeft].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[sTopLeft].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            nstartrow = datum; ++nstartrow;
            // Thin right edge on column datum+1 from row 5 down divides the temperature pair from
            // the humidity pair.
            sTopLeft = ExcelCellBase.GetAddress(5, nstartrow, nstartcol + DAILY_REPORT_TOTAL_RECORD_COUNT, nstartrow);
            ws.Cells[sTopLeft].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            nstartrow = datum + 3;
            // Stops one short, because the bottom of the last data row is already drawn by the
            // surrounding border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                sTopLeft = ExcelCellBase.GetAddress(i + 7, datum, i + 7, nstartrow);
                ws.Cells[sTopLeft].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Only records with bSet are written; others stay blank. Each array must have at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintDataForAirConV278Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;
            int nstartrow = 0;
            string sTopLeft = string.Empty;

            // nstartrow is the measured-value column, one right of datum.
            nstartrow = datum; ++nstartrow;
            if (logValues.ContainsKey(258))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(258, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                // Row i+7, column datum holds the guide (setting) and the next
                                // column holds the average.
                                sTopLeft = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, sTopLeft, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, 
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, 
                                    values[i].guide);
                                sTopLeft = ExcelCellBase.GetAddress(i + 7, nstartrow);
                                SetExcelText(ws, sTopLeft, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, 
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, 
                                    values[i].avg);
                            }
                        }
                    }
                }
            }

            // Shifts the local datum to the humidity columns datum+2 and datum+3. The caller's
            // datum is passed by value and is not changed.
            datum += 2;
            nstartrow = datum + 1;
            if (logValues.ContainsKey(259))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(259, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                sTopLeft = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, sTopLeft, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, 
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, 
                                    values[i].guide);
                                sTopLeft = ExcelCellBase.GetAddress(i + 7, nstartrow);
                                SetExcelText(ws, sTopLeft, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, 
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, 
                                    values[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns -1 for a null list, otherwise 2. List order matches the indices
        /// GetTrendDataItemAddress maps.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

		    items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));

            return (from item in items select item).Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // Any index other than 0 or 1 yields 0xFFFF.
            ushort addr = 0xFFFF;

            if (index == 0)
                addr = 258;
            else if (index == 1)
                addr = 259;

            return addr;
        }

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
		/// 200 equals two channel columns of 100, each a 50-wide setting box plus a 50-wide measure
		/// box.
		/// </summary>
		public int GetPrintPageWidth()
		{
			return 200;
		}
		public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
		{
		    // From top 70, the name row takes 30 and both header rows take 20 each, so data starts
		    // at 140 in 20-high rows.
		    int nTop = 70;
			int nWidth = GetPrintPageWidth();
			int nRecordCountPerPage = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
			int nDataTop;

			// Tested before PageNo is reduced, so the 1-based number equal to
			// DAILY_REPORT_PAGE_COUNT selects the final-page record count.
			if(PageNo == DAILY_REPORT_PAGE_COUNT) nRecordCountPerPage = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
			// Converts to a 0-based page; 0 stays 0 and prints as the first page.
			if(PageNo != 0) PageNo -= 1;

			DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, nTop, nWidth, 30, mSFAlignmentCenter);
			nTop += 30;

			DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, nTop, 100, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, nTop, 100, 20, mSFAlignmentCenter);
			nTop += 20;

			DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, nTop, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, nTop, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, nTop, 50, 20, mSFAlignmentCenter);
			DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, nTop, 50, 20, mSFAlignmentCenter);
			nTop += 20;

			nDataTop = nTop;
			// Temperature at leftOffset and humidity 100 to the right, matching the headers drawn
			// above.
			PrintLogColumn(g, logValues, 258, leftOffset, nDataTop, nRecordCountPerPage, PageNo);
			PrintLogColumn(g, logValues, 259, leftOffset + 100, nDataTop, nRecordCountPerPage, PageNo);
		}

		private void PrintLogColumn(Graphics g, Dictionary<ushort, LogValue[]> logValues, ushort address, int nLeft, int nTop, int nRecordCount, int PageNo)
		{
			// A missing address draws empty boxes for every row so the grid stays whole; a present
			// but null array draws nothing.
			if(logValues.ContainsKey(address))
			{
				LogValue[] values = null;
				if(logValues.TryGetValue(address, out values))
				{
					if(values != null)
					{
						for(int i = 0; i < nRecordCount; i++)
						{
							// Pages start at multiples of the full-page count, even on the final
							// page. E.g. PageNo 2 after conversion starts at index 2 *
							// DAILY_REPORT_RECORD_COUNT_PER_PAGE.
							int nIndex = i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE;
							if(values[nIndex].bSet)
							{
								DrawTextWithRect(values[nIndex].guide.ToString(), g, mTimeFont, nLeft, nTop, 50, 20, mSFAlignmentCenter);
								DrawTextWithRect(values[nIndex].avg.ToString(), g, mTimeFont, nLeft + 50, nTop, 50, 20, mSFAlignmentCenter);
							}
							else
							{
								// Unset records still get empty boxes, so rows stay aligned with
								// the other column.
								g.DrawRectangle(Pens.Black, nLeft, nTop, 50, 20);
								g.DrawRectangle(Pens.Black, nLeft + 50, nTop, 50, 20);
							}
							nTop += 20;
						}
					}
				}
			}
			else
			{
				for(int i = 0; i < nRecordCount; i++)
				{
					g.DrawRectangle(Pens.Black, nLeft, nTop, 50, 20);
					g.DrawRectangle(Pens.Black, nLeft + 50, nTop, 50, 20);
					nTop += 20;
				}
			}
		}

        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            DV_AirCon_DORTALIN_C4H4H1_V335 view = new DV_AirCon_DORTALIN_C4H4H1_V335(controller, controller.Name);

            // InitializeUI runs before returning, so callers get a view that is already built.
            view.InitializeUI();

            return view;
        }


        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // "0℃" and "0%" are starting text until UpdateUIForControllerItem writes decoded
            // values.
            return new XControls.ControllerItem(
                controller.ConverterID, controller.ID,
                controller.Name, Res2Str("temper"), "0℃",
                Res2Str("humi"), "0%",
                "", "", "", "",
                2, false, false, false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] byteData = new byte[2];
            short shortData;

            // Signed 16-bit raw values are scaled by 0.1 and shown with one decimal: 253 gives
            // "25.3℃" and -52 gives "-5.2℃".
            shortData = CalAddress.mGetConverterAddrToInt16(packet, 258);
            item.Value1Current = string.Format("{0:F1}℃", shortData * 0.1);

            shortData = CalAddress.mGetConverterAddrToInt16(packet, 259);
            item.Value2Current = string.Format("{0:F1}%", shortData * 0.1);

            // Running and warning come from the controller's stored flags, not this packet.
            // Connected is set because a packet arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // All floor-plan updates go through the shared BaseFPPProcess instance.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

		public void RunControl(Controller controller, bool bRun)
		{
			// Targets address 236, whose bit 0 CheckControllerIsRunning reads back. The "Run" and
			// "Stop" texts are passed along with bRun.
			XProtocolManager.Instance().ChangeBit(controller	, Res2Str("run_handling")
										                , 236
										                , 1
										                , bRun
										                , "Run", "Stop");
		}

		public void SetClock(Controller controller)
		{
			DateTime now = DateTime.Now;

            // FC16 is the Modbus write-multiple-registers function. Six registers from 248 take
            // hour, minute, second, day, month and year minus 2000, in that order.
            byte[] buffer = GetFC16Packet(controller.ID, 248,
                new int[] {now.Hour, now.Minute, now.Second,
                now.Day, now.Month, now.Year - 2000});

			// A null packet means nothing is queued for the controller.
			if(buffer == null) return;
			XProtocolManager.Instance().SetCommandForController(controller, buffer, buffer.Length);
		}
    }
}
