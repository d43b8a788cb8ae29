/*
 * Describes one cooler controller model to the rest of the program: it turns setting changes into
 * log text, decodes alarm and run bits from a received data block, and keeps running max/min/sum
 * figures for three temperatures. TrendDataLogging adds to those figures on each call.
 * SummaryTrendData then turns them into TrendLogItems under addresses 258, 259 and 260 and clears
 * them, so it should come after a series of logging calls. The same three addresses key the log
 * dictionaries used by the Excel daily sheet, the printed page and the trend item list. Live
 * values from the received packet are shown on a ControllerItem, and run/stop goes through
 * XProtocolManager.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using System.Drawing;
using XProtocol.DetailView;
using XControls;
using System.Windows.Controls;
using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol
{
    public class PT_SCCoolerBitzerIntegratedV456 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton

        /// <summary>
        /// Marked volatile so that a thread reading it outside the lock in Instance never sees a
        /// reference to a half-built object.
        /// </summary>
        private static volatile PT_SCCoolerBitzerIntegratedV456 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Singleton
        /// </summary>
        /// <returns></returns>
        public static PT_SCCoolerBitzerIntegratedV456 Instance()
        {
            // Double-checked locking: the check outside the lock skips locking once the instance
            // exists, and the check inside the lock stops two threads that both saw null from each
            // creating an instance.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_SCCoolerBitzerIntegratedV456();
                }
            }
            return _instance;
        }
        #endregion

        #region IProcessProtocolData Members

        /// <summary>
        /// Builds the log line for a setting written to the given address, using value to pick the
        /// text; recent_data is read only for address 244. Any address not listed in the switch
        /// returns the empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string message = string.Empty;

            // Most cases print the raw value. Others map small codes to labels, so a new address
            // has to be placed in the case that matches how its value is coded.
            switch (address)
            {
                // Plain numeric settings: for example itemName "Set temp", value 25 and unit "℃"
                // give "Set temp <changed> : 25℃", where <changed> is the resource text.
                case 200:
                case 202:
                case 203:
                case 204:
                case 205:
                case 209:
                case 210:
                case 211:
                case 212:
                case 213:
                case 214:
                case 215:
                case 217:
                case 219:
                case 220:
                case 221:
                case 222:
                case 223:
                case 230:
                case 231:
                case 232:
                case 233:
                case 236:
                case 237:
                case 239:
                case 240:
                case 241:
                    message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 208:
                case 228:
                    {

                        // For 208 and 228, zero is shown as the "unused" resource text instead of
                        // a number. Any other value is printed with its unit as in the plain case.
                        if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));

                        else message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 216:
                case 243:
                    {
                        // 216 and 243 are two-state: 0 gives the "auto" text and any non-zero
                        // value gives the "manual" text.
                        message = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("auto") : Res2Str("manual"));
                    }
                    break;
                case 218:
                    {
                        // Three-way code: 0 prints "OFF", 1 prints the "heater" text, and every
                        // other value prints the "natural" text.
                        message = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "OFF" : value == 1 ? Res2Str("heater") : Res2Str("natural"));

                    }
                    break;
                case 225:
                case 226:
                case 227:
                case 229:
                case 238:
                    {
                        message = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "사용안함" : Res2Str("used"));
                    }
                    break;
                case 224:
                    {
                        message = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "OFF" : value == 1 ? "펌프" : "휀");
                    }
                    break;
                case 234:
                    {
                        message = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "기본" : Res2Str("interlock2"));
                    }
                    break;
                case 235:
                    {
                        // The number is printed as it stands, followed by one unit suffix when
                        // value is below 60 and another at 60 or more. For example, 30 and 90 get
                        // different suffixes, and the value itself is not converted.
                        message = string.Format("{0} 변경 : {1}", itemName, value.ToString() + (value < 60 ? "초" : "분"));
                    }
                    break;
                case 249:
                    {
                        message = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "3단" : "1단");
                    }
                    break;
                case 244:
                    {
                        // The options for 244 depend on recent_data[29]. When it is 0, values 0
                        // and 1 are described. When it is 1, values 0 to 2 are described. Any
                        // other stored or written value leaves message empty.
                        if (controller.recent_data[29] == 0)
                        {
                            if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "75%");
                            else if (value == 1) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "100%");
                        }
                        else if (controller.recent_data[29] == 1)
                        {
                            if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "50%");
                            else if (value == 1) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "75");
                            else if (value == 2) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "100");

                        }

                    }
                    break;
                case 271:
                    {
                        message = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "사용안함" : Res2Str("used"));
                    }
                    break;
                case 272:
                    {
                        message = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "과냉" : "역상");
                    }
                    break;

            }

            // Empty when no case or inner branch matched.
            return message;
        }

        /// <summary>
        /// Fills items with active alarms decoded from bit flags in data[110] and data[109], keyed
        /// by a fixed alarm index. It returns the count, or -1 when items is null. data must have
        /// at least 149 bytes, because index 148 is read.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            // Cleared first, so each key is added at most once per call and Dictionary.Add cannot
            // throw on a duplicate.
            items.Clear();


            // B6
            ushort adrr = 110;
            // Each bit of data[110] from value 1 to 128 maps to keys 0 to 7 in order. For example,
            // data[110] = 0x05 sets bits 1 and 4, which gives keys 0 and 2.
            if ((data[adrr] & 1) > 0) items.Add(0, Res2Str("hp_alarm"));
            if ((data[adrr] & 2) > 0) items.Add(1, Res2Str("discharge_high_temp_alarm"));
            if ((data[adrr] & 4) > 0) items.Add(2, Res2Str("int_alarm"));
            if ((data[adrr] & 8) > 0) items.Add(3, Res2Str("oil_circulation_alarm"));
            if ((data[adrr] & 16) > 0) items.Add(4, Res2Str("oil_level_alarm"));
            if ((data[adrr] & 32) > 0) items.Add(5, Res2Str("lps_alarm"));
            if ((data[adrr] & 64) > 0) items.Add(6, Res2Str("overcurrent_alarm"));
            if ((data[adrr] & 128) > 0) items.Add(7, Res2Str("indoor_temp_sensor_alarm"));

            // B5
            adrr = 109;
            // data[52] says what device is fitted (0 none, 1 pump, else fan). Bit 1 of data[109]
            // is key 8 in every case, but its text names that device. The choice is made by
            // comparing the resource strings just built.
            string st_fan = data[52] == 0 ? "OFF" : data[52] == 1 ? Res2Str("pump") : Res2Str("fan");
            if (st_fan == "OFF")
            {
                if ((data[adrr] & 1) > 0) items.Add(8, Res2Str("airblower_pump_warning")); // airblower/pump warning
            }
            else if (st_fan == Res2Str("pump"))
            {
                if ((data[adrr] & 1) > 0) items.Add(8, Res2Str("pump_alarm"));
            }
            else // FAN
            {
                if ((data[adrr] & 1) > 0) items.Add(8, Res2Str("air_blower_alarm"));
            }

            // data[148] picks the sensing mode: 0 gives the supercooling text for key 9, and any
            // other value gives the rp text.
            string st_sens = data[148] == 0 ? Res2Str("supercooling") : Res2Str("rp");
            if (st_sens == Res2Str("supercooling")) // supercooling
            {
                if ((data[adrr] & 2) > 0) items.Add(9, Res2Str("supercooling_alarm"));
            }
            else
            {
                if ((data[adrr] & 2) > 0) items.Add(9, Res2Str("alarm_rp"));
            }

            // Bits 4, 16 and 32 of data[109] become keys 10, 12 and 13.
            if ((data[adrr] & 4) > 0) items.Add(10, Res2Str("oil_temp_sensor_alarm"));
            if ((data[adrr] & 16) > 0) items.Add(12, Res2Str("wfs_alarm"));
            if ((data[adrr] & 32) > 0) items.Add(13, Res2Str("discharge_sensor_alarm"));

            // Same as the number of bits recognised above, since each adds exactly one entry.
            return items.Count();
        }

        /// <summary>
        /// Running is bit 0 of data[106]; the other bits of that byte are ignored here.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // B7
            if ((data[106] & 1) > 0) return true;

            return false;
        }

        /// <summary>
        /// Any set bit in either alarm byte counts as a warning, without checking which bit it is.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[109] > 0 ||
                data[110] > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Adds one sample per call to slots 0 to 2 of loggingDataForStatus. The raw values in
        /// recent_data[58], [59] and [60] are in tenths, so 253 becomes 25.3. SummaryTrendData
        /// reads and clears these totals.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // 냉각수 입구 온도
            double currentData = controller.recent_data[58] * (0.1);
            // The first sample after a clear (count 0) seeds max, min and sum, so min does not
            // stay at a stale or zero value.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = currentData;
                controller.loggingDataForStatus[0].min = currentData;
                controller.loggingDataForStatus[0].sum = currentData;
            }
            else
            {
                if (currentData > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = currentData;
                if (currentData < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = currentData;
                controller.loggingDataForStatus[0].sum += currentData;
            }
            controller.loggingDataForStatus[0].count++;

            // 냉각수 출구 온도
            currentData = controller.recent_data[59] * (0.1);
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = currentData;
                controller.loggingDataForStatus[1].min = currentData;
                controller.loggingDataForStatus[1].sum = currentData;
            }
            else
            {
                if (currentData > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = currentData;
                if (currentData < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = currentData;
                controller.loggingDataForStatus[1].sum += currentData;
            }
            controller.loggingDataForStatus[1].count++;

            // 토출온도 추이데이터
            if (controller.recent_data[38] > 0)   //DNV가 0일때는 제외.
            {
                // The third reading is only taken while recent_data[38] is above zero.
                currentData = controller.recent_data[60] * (0.1);
                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = currentData;
                    controller.loggingDataForStatus[2].min = currentData;
                    controller.loggingDataForStatus[2].sum = currentData;
                }
                else
                {
                    if (currentData > controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = currentData;
                    if (currentData < controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = currentData;
                    controller.loggingDataForStatus[2].sum += currentData;
                }
                controller.loggingDataForStatus[2].count++;
            }
            else
            {
                // When recent_data[38] is zero, the count is reset. The next valid sample then
                // reseeds max/min/sum, so the summary covers only the latest unbroken run of valid
                // samples.
                controller.loggingDataForStatus[2].count = 0;
            }
        }

        /// <summary>
        /// Turns the samples gathered by TrendDataLogging into one TrendLogItems entry per slot
        /// that has samples. It then clears the buffers and restarts the logging time, so each call
        /// covers the interval since the previous one.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;
            TrendLogItems items = new TrendLogItems(controller);

            //냉각수 입구 온도 추이
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // Average is sum divided by count, rounded to one decimal. For example, samples
                // 25.0, 25.4 and 26.0 give sum 76.4, count 3 and avg 25.466…, which rounds to
                // 25.5.
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                // The last argument is the current reading, taken from recent_data[0] in tenths.
                // The third item passes 0 and false instead.
                items.AddTrendItem((ushort)258, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            //냉각수 출구 온도 추이
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);

                items.AddTrendItem((ushort)259, max, avg, min, controller.recent_data[17] * 0.1, true);
            }

            // 토출온도 추이데이터
            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);

                // Slot 2 is only added if at least one sample with recent_data[38] above zero
                // arrived since the last clear.
                items.AddTrendItem((ushort)260, max, avg, min, 0, false);
            }

            // Runs after all three items are built. Clearing earlier would make every later count
            // zero and drop those items.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Draws one controller's daily block at column datum and moves datum past it. Any
        /// exception from layout or data writing is swallowed and reported as false.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForSCScrewCoolerBitzerHSNCSHIntegratedV431Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForSCScrewCoolerBitzerHSNCSHIntegratedV431Daily(worksheet, datum, log);
                // The block is five columns wide (datum to datum+4), so the next controller starts
                // right after it. datum is not moved on failure.
                datum += 5;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Export template with the same three addresses: 258 and 259 each have a setting and a
        /// measured series (flag true and false), and 260 has only a measured series.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string guideName = controller.Name;
            ExcelTrendGroup items = new ExcelTrendGroup(guideName, new ExcelTrenditems[]
                {
                    new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[] {new ExcelTrenditem(Res2Str("setting"), (ushort)258, true),
                                                                                 new ExcelTrenditem(Res2Str("measure"), (ushort)258, false)}),
                    new ExcelTrenditems(Res2Str("oil_temper"), new ExcelTrenditem[] {new ExcelTrenditem(Res2Str("setting"), (ushort)259, true),
                                                                                     new ExcelTrenditem(Res2Str("measure"), (ushort)259, false)}),
                    new ExcelTrenditems(Res2Str("discharge_temper"), new ExcelTrenditem[] {new ExcelTrenditem(Res2Str("measure"), (ushort)260, false)})
                });

            return items;
        }
        #endregion

        #region Excel Operations
        /// <summary>
        /// 온습도기록부 엑셀 데이터 출력을 위한 기본 레이아웃 폼을 설정한다.
        /// </summary>
        /// <param name="ws">해당 사업장 워크시트</param>
        /// <param name="datum">엑셀 출력 위치</param>
        /// <param name="controllerName">해당 사용자 보드판넬 명칭</param>
        private void ExcelBaseLayoutForSCScrewCoolerBitzerHSNCSHIntegratedV431Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            #region 서식관련처리

            // In EPPlus, ExcelCellBase.GetAddress takes the row first. So datum and the variable
            // named row are column numbers here, and rows are fixed: 4 for the name, 5 for group
            // titles, 6 for sub-headings, and from 7 on for data.
            if (ws == null) return;

            int row;
            string address = string.Empty;

            // Controller name is merged across row 4, columns datum to datum+4.
            row = datum + 4;
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            row += 1;
            // The first group title covers columns datum and datum+1 in row 5.
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            row += 1;
            // Arguments run left to right, so the range is from the current column to the next
            // one, and row is left pointing at the second column. The following += 1 then moves to
            // datum+4 for the single-column discharge title.
            address = ExcelCellBase.GetAddress(5, row, 5, row += 1);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oil_temper"));
            row += 1;
            address = ExcelCellBase.GetAddress(5, row, 5, row);
            SetExcelText(ws, address, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge_temper"));

            row = datum;
            // Row 6 gets the sub-headings: setting and measure in columns datum to datum+3, and
            // measure alone in datum+4. The += 1 inside each call moves one column before the
            // address is built.
            address = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, address, 9f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // ws.Column is given the column held in row, so each heading sets the width of its own
            // column. The last one is wider (8.63).
            ws.Column(row).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, row += 1);
            SetExcelText(ws, address, 9f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, row += 1);
            SetExcelText(ws, address, 9f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, row += 1);
            SetExcelText(ws, address, 9f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, row += 1);
            SetExcelText(ws, address, 9f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 8.63;


            // BORDER LINE
            row = datum + 4;
            // The four corners put a thin outline around rows 4 to
            // 6+DAILY_REPORT_TOTAL_RECORD_COUNT over columns datum to datum+4.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row),
                            ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            row = datum + 4;
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row += 4;
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Dotted left borders on columns datum+1, datum+3 and datum+5, from row 6 to the last
            // data row.
            row = datum + 1;
            address = ExcelCellBase.GetAddress(6, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            row += 2;
            address = ExcelCellBase.GetAddress(6, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            row += 2;
            address = ExcelCellBase.GetAddress(6, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            // Thin left borders on columns datum+2 and datum+4 from row 5 down, dividing the three
            // groups.
            row = datum + 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            row += 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            row = datum + 4;

            // Rows 7 up to 5+DAILY_REPORT_TOTAL_RECORD_COUNT get a dotted bottom line. The last
            // data row's bottom edge is already drawn by the outline above.
            for (int j = 0; j < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; j++)
            {
                address = ExcelCellBase.GetAddress(j + 7, datum, j + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }

            #endregion
        }
        /// <summary>
        /// 온습도기록부 엑셀 데이터 출력을 수행한다.
        /// </summary>
        /// <param name="ws">해당 사업장 워크시트</param>
        /// <param name="datum">엑셀 출력 위치</param>
        /// <param name="logValues">해당 온습도기록부 데이타</param>
        private void ExcelPrintDataForSCScrewCoolerBitzerHSNCSHIntegratedV431Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // Writes the values into the block laid out above. The local datum is moved in steps
            // of two to reach each group's columns, which does not affect the caller's value.
            if (ws == null) return;
            if (logValues == null) return;

            int row;
            string address = string.Empty;

            row = datum;
            row += 1;
            LogValue[] values;

            // For address 258, guide goes to column datum and avg to datum+1, at row 7+i. Each
            // array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries, because every
            // index up to that count is read.
            if (logValues.ContainsKey((ushort)258))
            {
                values = null;
                if (logValues.TryGetValue((ushort)258, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            // Entries with bSet false are skipped, leaving their cells empty.
                            if (values[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, datum);
                                SetExcelText(ws, address, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);
                                address = ExcelCellBase.GetAddress(7 + i, row);
                                SetExcelText(ws, address, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            // Moves to the second group: columns datum+2 (guide) and datum+3 (avg) of the caller's
            // numbering.
            datum = datum + 2;
            row = datum + 1;

            if (logValues.ContainsKey((ushort)259))
            {
                values = null;
                if (logValues.TryGetValue((ushort)259, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, datum);
                                SetExcelText(ws, address, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);
                                address = ExcelCellBase.GetAddress(7 + i, row);
                                SetExcelText(ws, address, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            datum = datum + 2;
            row = datum + 1;

            // The third group has only one column (datum+4 overall) and writes avg alone, matching
            // its single measure heading.
            if (logValues.ContainsKey((ushort)260))
            {
                values = null;
                if (logValues.TryGetValue((ushort)260, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, datum);
                                SetExcelText(ws, address, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Fills items with the three trend names, clearing it first. The order matches the indexes
        /// used by GetTrendDataItemAddress. Returns 3, or -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("oil_temper"));
            items.Add(Res2Str("discharge_temper"));

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 65535 is returned for any index other than 0, 1 or 2, which map to 258, 259 and 260
            // in the same order as GetTrendDataItems.
            ushort address = 65535;
            if (index == 0)
                address = 258;
            else if (index == 1)
                address = 259;
            else if (index == 2)
                address = 260;

            return address;
        }

        public int GetPollingDataCount()
        {
            return -1;// 폴링데이터 없음.
        }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;// 폴링데이터 없음.
        }

        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false; // 폴링데이터 없음.
        }

        /// <summary>
        /// Equals the three column widths used in PrintLogData: 100 + 100 + 50.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 250;
        }

        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Header rows: name (30 high), group titles (20), then setting/measure labels (20).
            // Data starts 120 pixels below the top.
            int topOffset = 70;
            int width = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oil_temper"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge_temper"), g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            //냉각수 입구 온도
            bool isDecimalPointShown = true;
            // PrintLogDataItem draws one address's column(s) at the current offsets. Whether the
            // setting column is shown also decides how far leftOffset moves next.
            PrintLogDataItem(g, (ushort)258, logValues, leftOffset, topOffset, isDecimalPointShown, PageNo);
            // 100 when both setting and measure columns are drawn, 50 when only measure is. That
            // keeps the data under the header cells drawn above.
            leftOffset += isDecimalPointShown ? 100 : 50;

            //냉각수 출구 온도 
            isDecimalPointShown = true;
            PrintLogDataItem(g, (ushort)259, logValues, leftOffset, topOffset, isDecimalPointShown, PageNo);
            leftOffset += isDecimalPointShown ? 100 : 50;

            //토출온도
            isDecimalPointShown = false;
            // Discharge is printed with isDecimalPointShown false, which takes the 50-wide
            // single-column layout.
            PrintLogDataItem(g, (ushort)260, logValues, leftOffset, topOffset, isDecimalPointShown, PageNo);
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI is called before returning, so the view comes back ready to display.
            BaseDetailView view = new DV_SCCoolerBitzerIntegratedV456(controller, controller.Name);
            view.InitializeUI();
            return view;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Three value slots start with placeholder text; the 3 matches the number of slots
            // filled in UpdateUIForControllerItem.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-0℃", Res2Str("oil_temper"), "-0℃", Res2Str("discharge_temper"), "-0℃", "", "", 3, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Handled entirely by the item's own reset.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Packet values are stored high byte first, so the two bytes are swapped before
            // BitConverter reads them little-endian. For example, packet[119] = 0x01 and
            // packet[120] = 0x2C give 0x012C = 300, shown as "30.0℃".
            byte[] TempData = new byte[2];
            TempData[0] = packet[120]; // logic data1
            TempData[1] = packet[119];
            // Read signed, so 0xFFF6 becomes -10 and is shown as "-1.0℃".
            short t = BitConverter.ToInt16(TempData, 0);
            item.Value1Current = string.Format("{0:F1}℃", t * 0.1);

            // The second value is shown only when packet[54] is non-zero; otherwise it is hidden
            // and its bytes are not read.
            if (packet[54] > 0)
            {
                item.IsShowValue2 = true;
                TempData[0] = packet[122]; // logic data1
                TempData[1] = packet[121];
                t = BitConverter.ToInt16(TempData, 0);
                item.Value2Current = string.Format("{0:F1}℃", t * 0.1);
            }
            else
            {
                item.IsShowValue2 = false;
            }

            // The third value depends on packet[80]. It is read unsigned, so it never shows a
            // negative number.
            if (packet[80] > 0)
            {
                item.IsShowValue3 = true;
                TempData[0] = packet[124]; // logic data1
                TempData[1] = packet[123];
                // For example, bytes 0x03 0x84 give 900, shown as "90.0℃".
                UInt16 value = BitConverter.ToUInt16(TempData, 0);
                item.Value3Current = string.Format("{0:F1}℃", value * 0.1);
            }
            else
            {
                item.IsShowValue3 = false;
            }

            // Running and warning flags are copied from the controller's stored state, not decoded
            // from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor plan drawing is passed whole to the singleton of another panel class.
            FPP_SCDDC400RHSNCSHV451001.Instance.UpdateFPP(panel, controller, packet);
        }
        #region operation control
        /// <summary>
        /// 제어기를 기동/정지 상태로 변경한다.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="bRun"></param>
        public void RunControl(Controller controller, bool bRun)
        {
            // Sends bRun for address 251 through XProtocolManager.ChangeBit, along with the
            // run-handling label and the "Run"/"Stop" texts.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)251, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// 제어기에 시간설정을 수행한다.
        /// </summary>
        /// <param name="controller"></param>
        public void SetClock(Controller controller) { }
        #endregion
    }
}
