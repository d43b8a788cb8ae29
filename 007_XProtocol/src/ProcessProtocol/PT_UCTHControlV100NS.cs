/*
 * Adapts one controller type to the shared protocol interface: it turns setting writes into log
 * text, decodes alarm and run bits from status bytes, and fills the on-screen item from a raw
 * packet. It keeps per-slot min/max/sum statistics in the controller and reports them. It also
 * lays out daily Excel and printed reports for four trend channels, keyed 238 temperature, 241
 * humidity, 239 and 240. TrendDataLogging must run repeatedly before SummaryTrendData, which reads
 * the accumulated slots and then clears them. The Excel layout and data writers share the same
 * datum-based column block, and ExcelPrintData drives both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XControls;
using XProtocol.DetailView;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Common;
using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol
{
    public class PT_UCTHControlV100NS : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Construction
        /// <summary>
        /// Single shared instance; volatile so a thread that skips the lock in Instance still sees
        /// a fully constructed object.
        /// </summary>
        private static volatile PT_UCTHControlV100NS _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer test avoids taking the lock once the instance exists,
        /// and the inner test stops two threads that both passed the outer test from each creating
        /// one.
        /// </summary>
        public static PT_UCTHControlV100NS Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null )
                        _instance = new PT_UCTHControlV100NS();
                }
            }

            return _instance;
        }
        #endregion

        #region IProcessProtocolData 멤버


        /// <summary>
        /// Builds the log line for a write of value to a setting address. Most addresses print
        /// "name, changed text, value, unit". Some addresses map values to fixed words instead. Any
        /// address without a case, such as 206, 213 or 218, falls through the switch and returns
        /// the empty string.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string function_data = string.Empty;

            switch (address)
            {
                case 200:
                    function_data = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 201:
                    function_data = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);   
                    break;
                case 202:
                    function_data = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 203:
                    function_data = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 204:
                    function_data = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 205:
                    function_data = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 207:
                    function_data = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 208:
                    function_data = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 209:
                    function_data = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 210:
                    function_data = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 211:
                    // Values up to and including 1.9 are shown as the "unused" word rather than a
                    // number, so 1.9 prints as unused and 2.0 prints with its unit; address 227
                    // uses the same threshold.
                    if (value <= 1.9)
                        function_data = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        function_data = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 212:
                    // Address 212 is a two-state choice: zero picks the first fixed Korean word,
                    // and any other value picks the second.
                    if (value == 0)
                        function_data = string.Format("{0} 변경 : 자연", itemName);
                    else
                        function_data = string.Format("{0} 변경 : 히터", itemName);
                    break;
                case 214:
                    function_data = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 215:
                    if (value == 0)
                        function_data = string.Format("{0} 변경 : 수동", itemName);
                    else
                        function_data = string.Format("{0} 변경 : 자동", itemName);
                    break;
                case 216:
                    // Only zero is replaced by the fixed "LP" text; any non-zero value prints as a
                    // number with its unit.
                    if (value == 0)
                        function_data = string.Format("{0} 변경 : LP", itemName);
                    else
                        function_data = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 217:
                    function_data = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 219:
                    function_data = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 221:
                    function_data = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 222:
                    function_data = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 223:
                    // Addresses 223, 224 and 226 are on/off flags: zero prints the "unused" word
                    // and any other value prints "used".
                    if (value == 0)
                        function_data = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        function_data = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));  
                    break;
                case 224:
                    if (value == 0)
                        function_data = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        function_data = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));  
                    break;
                case 225:
                    function_data = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 226:
                    if (value == 0)
                        function_data = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        function_data = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));  
                    break;
                case 227:
                    if (value <= 1.9)
                        function_data = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        function_data = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 228:
                    // Three-way mode: 0 and 1 use resource words, and every other value, including
                    // 2 or larger, falls to the fixed Korean text.
                    if (value == 0)
                        function_data = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));  
                    else if (value == 1)
                        function_data = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    else
                        function_data = string.Format("{0} 변경 : 동시출력", itemName);
                    break;
                case 229:
                    // The value is a bit set: bits 0x01, 0x02 and 0x04 each add a used or not-used
                    // phrase, always in that order, joined by commas. For example, value 5 sets
                    // the first and third bits and clears the second. The cast truncates
                    // fractions.
                    int flag = 0x00;
                    string tmpString;

                    flag = (int)value;
                    tmpString = string.Empty;

                    if ((flag & 0x01) > 0)
                        tmpString += "팬 사용함, ";
                    else
                        tmpString += "팬 사용안함, ";

                    if ((flag & 0x02) > 0)
                        tmpString += "가습 사용함, ";
                    else
                        tmpString += "가습 사용안함, ";

                    if ((flag & 0x04) > 0)
                        tmpString += "제습 사용함";
                    else
                        tmpString += "제습 사용안함";
                    
                    function_data = string.Format("{0} 변경 : {1}", itemName, tmpString);
                    break;
                case 230:
                    // Values 0 to 59 are printed as seconds, and larger values are shifted down by
                    // 59 and printed as minutes, so 60 reads as 1 minute and 65 as 6 minutes.
                    if (value <= 59)
                        function_data = string.Format("{0} 변경 : {1}초", itemName, value);
                    else
                        function_data = string.Format("{0} 변경 : {1}분", itemName, value - 59);  
                    break;
                case 232:
                    function_data = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 233:
                    // Zero means the feature is off and prints "unused"; any other value prints
                    // with its unit.
                    if (value == 0)
                        function_data = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));  
                    else
                        function_data = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);    
                    break;
                case 234:
                    if (value == 0)
                        function_data = string.Format("{0} 변경 : RM", itemName);  
                    else
                        function_data = string.Format("{0} 변경 : 제상", itemName);    
                    break;
                case 235:
                    function_data = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }

            return function_data;
        }



        /// <summary>
        /// Fills items with one entry per alarm bit set in status bytes 78 and 77 and returns how
        /// many it added, or -1 when items is null. Keys 0 to 4 come from byte 78 and keys 5 to 8
        /// from byte 77, so the keys stay unique and Add cannot throw on a duplicate. Example:
        /// data[78] = 0x42 gives keys 0 and 3.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // The caller's dictionary is reused, so earlier results are removed first; otherwise
            // Add would throw on keys left from the previous call.
            items.Clear();

            // data is indexed directly, so it must hold at least 79 bytes.
            ushort address = 78;

            if ((data[address] & 0x02) > 0)     //송풍팬
                items.Add(0, Res2Str("fan_alarm"));
            if ((data[address] & 0x04) > 0)     //압축기
                items.Add(1, Res2Str("alarm_comp"));
            if ((data[address] & 0x10) > 0) //LP1
                items.Add(2, "LP1 경보");
            if ((data[address] & 0x40) > 0)     //온도
                items.Add(3, Res2Str("alarm_high_temper"));
            if ((data[address] & 0x80) > 0)     //하한알람
                items.Add(4, "하한온도경보");

            address = 77;

            if ((data[address] & 0x01) > 0)     //온습도센서
                items.Add(5, "온/습도센서경보");
            if ((data[address] & 0x02) > 0)     //품온온도센서
                items.Add(6, "품온온도센서경보");
            if ((data[address] & 0x04) > 0)     //토출온도센서
                items.Add(7, "토출온도센서경보");
            // Bits 0x10 to 0x80 of byte 77 are not mapped to an item.
            if ((data[address] & 0x08) > 0)
                items.Add(8, Res2Str("alarm_low_temper"));

            return items.Count();
        }

        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            // Bit 0x01 of byte 76 alone decides the running state; other bits in that byte are
            // ignored.
            if ((data[76] & 0x01) > 0)     //운전
                return true;
            
            return false;
        }

        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            // Tests whole bytes rather than single bits, so any set bit in 77 or 78 counts as a
            // warning, including bits that CheckWarningData does not list, such as 0x01 of byte
            // 78.
            if (data[77] > 0 || data[78] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds one sample per trend slot to the controller's running statistics. Raw words are
        /// scaled by 0.1, so 253 becomes 25.3. Slots 0 and 1 always sample, while slots 2 and 3
        /// sample only while their enable words (23 and 24) are non-zero.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            double logValue;

            logValue = controller.recent_data[38] * 0.1;
            // A count of zero marks an empty slot, so the first sample seeds max, min and sum
            // instead of being compared with leftover values.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = logValue;
                controller.loggingDataForStatus[0].min = logValue;
                controller.loggingDataForStatus[0].sum = logValue;
            }
            else
            {
                if (logValue > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = logValue;
                if (logValue < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = logValue;
                controller.loggingDataForStatus[0].sum += logValue;
            }
            controller.loggingDataForStatus[0].count++;

            logValue = controller.recent_data[41] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = logValue;
                controller.loggingDataForStatus[1].min = logValue;
                controller.loggingDataForStatus[1].sum = logValue;
            }
            else
            {
                if (logValue > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = logValue;
                if (logValue < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = logValue;
                controller.loggingDataForStatus[1].sum += logValue;
            }
            controller.loggingDataForStatus[1].count++;

            // When slot 2's enable word is zero, its count is reset rather than left as is. The
            // next enabled sample then reseeds max, min and sum, and SummaryTrendData skips the
            // slot.
            if (controller.recent_data[23] > 0)
            {
                logValue = controller.recent_data[39] * 0.1;
                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = logValue;
                    controller.loggingDataForStatus[2].min = logValue;
                    controller.loggingDataForStatus[2].sum = logValue;
                }
                else
                {
                    if (logValue > controller.loggingDataForStatus[2].max)
                        controller.loggingDataForStatus[2].max = logValue;
                    if (logValue < controller.loggingDataForStatus[2].min)
                        controller.loggingDataForStatus[2].min = logValue;
                    controller.loggingDataForStatus[2].sum += logValue;
                }
                controller.loggingDataForStatus[2].count++;
            }
            else
                controller.loggingDataForStatus[2].count = 0;

            // Same gating for slot 3, driven by enable word 24 and raw word 40.
            if (controller.recent_data[24] > 0)
            {
                logValue = controller.recent_data[40] * 0.1;
                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = logValue;
                    controller.loggingDataForStatus[3].min = logValue;
                    controller.loggingDataForStatus[3].sum = logValue;
                }
                else
                {
                    if (logValue > controller.loggingDataForStatus[3].max)
                        controller.loggingDataForStatus[3].max = logValue;
                    if (logValue < controller.loggingDataForStatus[3].min)
                        controller.loggingDataForStatus[3].min = logValue;
                    controller.loggingDataForStatus[3].sum += logValue;
                }
                controller.loggingDataForStatus[3].count++;
            }
            else
                controller.loggingDataForStatus[3].count = 0;
        }

        /// <summary>
        /// Turns the accumulated slots into one trend record per non-empty slot, each with max,
        /// average and min rounded to 2 decimals. Example: samples 25.3 and 25.6 give sum 50.9 over
        /// count 2, so the average is 25.45. Slots map to keys 0→238, 1→241, 2→239 and 3→240.
        /// </summary>
        public TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double max = 0, min = 0, avg = 0;
            TrendLogItems items = new TrendLogItems(controller);

            // Slots with a count of zero are left out, which also prevents a divide by zero when
            // the average is computed.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 2);

                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 2);

                avg = (double)controller.loggingDataForStatus[0].sum / (double)(controller.loggingDataForStatus[0].count);
                avg = Math.Round(avg, 2);

                // The last two arguments add the scaled current set value (recent word 0 for
                // temperature, word 7 for humidity) and mark it as present. Slots 2 and 3 pass 0
                // and false because they carry no set value.
                items.AddTrendItem(238, max, avg, min, (controller.recent_data[0] * 0.1), true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 2);

                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 2);

                avg = (double)controller.loggingDataForStatus[1].sum / (double)(controller.loggingDataForStatus[1].count);
                avg = Math.Round(avg, 2);

                items.AddTrendItem(241, max, avg, min, (controller.recent_data[7] * 0.1), true);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 2);

                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 2);

                avg = (double)controller.loggingDataForStatus[2].sum / (double)(controller.loggingDataForStatus[2].count);
                avg = Math.Round(avg, 2);

                items.AddTrendItem(239, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[3].count > 0)
            {
                max = controller.loggingDataForStatus[3].max;
                max = Math.Round(max, 2);

                min = controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 2);

                avg = (double)controller.loggingDataForStatus[3].sum / (double)(controller.loggingDataForStatus[3].count);
                avg = Math.Round(avg, 2);

                items.AddTrendItem(240, max, avg, min, 0, false);
            }

            // Clears the statistics and restarts the logging period only after all four slots are
            // read, so the next TrendDataLogging call starts a fresh window.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Draws one controller's daily block and then fills its values. On success it moves datum
        /// six columns right, one per column the block uses, so the next controller lands beside
        /// it. Any exception, such as a log array shorter than the record count, returns false and
        /// leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForUCTHControl221Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUCTHControl100NSDaily(worksheet, datum, log);
                datum += 6;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the export columns in the same key order as GetTrendDataItemAddress.
        /// Temperature and humidity each have a set and a measured sub-column on the same key, told
        /// apart by the boolean, while 239 and 240 are single columns with custom widths.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            string name;
            name = controller.Name;

            ExcelTrenditems[] excelItems = new ExcelTrenditems[4];
            excelItems[0] = new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[] { new ExcelTrenditem(Res2Str("setting"), 238, true), new ExcelTrenditem(Res2Str("measure"), 238, false) });
            excelItems[1] = new ExcelTrenditems(Res2Str("humi"), new ExcelTrenditem[] { new ExcelTrenditem(Res2Str("setting"), 241, true), new ExcelTrenditem(Res2Str("measure"), 241, false) });
            excelItems[2] = new ExcelTrenditems("품온온도", 239) { horizontalWidth = 10 };
            excelItems[3] = new ExcelTrenditems("토출가스온도", 240) { horizontalWidth = 13 };

            ExcelTrendGroup excelGroup = new ExcelTrendGroup(name, excelItems);

            return excelGroup;
        }

        /// <summary>
        /// In EPPlus, GetAddress takes the row first and then the column, so rows 4 to 6 hold fixed
        /// headings and datum is the first of six columns, datum to datum+5. The local named row
        /// therefore holds a column index throughout. Row 4 carries the name, row 5 the channel
        /// titles, row 6 the set and measured labels, and data starts at row 7.
        /// </summary>
        void ExcelBaseLayoutForUCTHControl221Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int row;
            string address_start = string.Empty;

            row = datum + 5;
            //이름 들어가는 행 병합
            address_start = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address_start].Merge = true;
            SetExcelText(ws, address_start, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            row += 1;
            // Temperature title spans columns datum and datum+1 of row 5.
            address_start = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address_start].Merge = true;
            SetExcelText(ws, address_start, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            row = datum + 1;
            row += 1;
            // The post-increment in the last argument makes this span datum+2 to datum+3 and
            // leaves row at datum+3, so the next += 1 reaches datum+4.
            address_start = ExcelCellBase.GetAddress(5, row, 5, row += 1);
            ws.Cells[address_start].Merge = true;
            SetExcelText(ws, address_start, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            row += 1;
            // Columns datum+4 and datum+5 merge rows 5 and 6 vertically, because these channels
            // have no set and measured split.
            address_start = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address_start].Merge = true;
            SetExcelText(ws, address_start, 10, "", false, ref excelFontColor, ref excelCellColor12, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "품온온도");
            // ws.Column takes a column index, which is what row holds here.
            ws.Column(row).Width = 11;

            row += 1;
            address_start = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address_start].Merge = true;
            SetExcelText(ws, address_start, 10, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge_temper"));
            ws.Column(row).Width = 11;

            // Row 6 labels alternate set and measured across datum to datum+3, matching where
            // ExcelPrintDataForUCTHControl100NSDaily writes guide and average values.
            row = datum;
            address_start = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, address_start, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            address_start = ExcelCellBase.GetAddress(6, row += 1);
            SetExcelText(ws, address_start, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            address_start = ExcelCellBase.GetAddress(6, row += 1);
            SetExcelText(ws, address_start, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            address_start = ExcelCellBase.GetAddress(6, row += 1);
            SetExcelText(ws, address_start, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            row = datum + 5;
            // Frames rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across the block's six columns.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, row),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                ExcelBorderStyle.Thin);

            row = datum + 5;
            address_start = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address_start].Style.Border.Top.Style = ExcelBorderStyle.Thin;//경계선 유형
            ws.Cells[address_start].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;//경계선 유형

            row = datum;
            row += 3;
            // Rule under row 6 for the four set and measured columns only, datum to datum+3.
            address_start = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address_start].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;//경계선 유형.

            row = datum + 1;
            // Dotted left edges at columns datum+1 and datum+3 divide each set column from its
            // measured column, from row 6 to the last data row.
            address_start = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address_start].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            row += 2;
            address_start = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address_start].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            row = datum + 2;
            // Solid left edges at columns datum+2, datum+4 and datum+5 separate the channels from
            // row 5 downward.
            address_start = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address_start].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            row += 2;
            address_start = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address_start].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            row += 1;
            address_start = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address_start].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            row = datum + 5;
            // Dotted row separators are drawn under rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT
            // across the block. The last data row has none because the frame's outer border closes
            // it.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address_start = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[address_start].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each record index to row 7 + index. Temperature uses guide in column datum and
        /// average in datum+1, humidity uses datum+2 and datum+3, and keys 239 and 240 write only
        /// averages in datum+4 and datum+5. Missing keys or null arrays leave their columns blank,
        /// and records with bSet false leave their cells empty.
        /// </summary>
        void ExcelPrintDataForUCTHControl100NSDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int row;
            string address_start = string.Empty;

            row = datum;
            row += 1;

            if (logValues.ContainsKey(238))
            {
                LogValue[] values;
                LogValue value;
                int index;
                values = null;
                if (logValues.TryGetValue(238, out values))
                {
                    if (values != null)
                    {
                        // Reads exactly DAILY_REPORT_TOTAL_RECORD_COUNT entries, so each array
                        // must be at least that long or the index throws.
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            value = values[index];
                            if (value.bSet)
                            {
                                address_start = ExcelCellBase.GetAddress(7 + index, datum);
                                SetExcelText(ws, address_start, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value.guide);
                                address_start = ExcelCellBase.GetAddress(7 + index, row);
                                SetExcelText(ws, address_start, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value.avg);
                            }
                        }
                    }
                }
            }
            // Shifts datum to the humidity pair; row becomes the original datum+3, its measured
            // column.
            datum += 2;
            row = datum + 1;

            if (logValues.ContainsKey(241))
            {
                LogValue[] values;
                LogValue value;
                int index;
                values = null;
                if (logValues.TryGetValue(241, out values))
                {
                    if (values != null)
                    {
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            value = values[index];
                            if (value.bSet)
                            {
                                address_start = ExcelCellBase.GetAddress(7 + index, datum);
                                SetExcelText(ws, address_start, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value.guide);
                                address_start = ExcelCellBase.GetAddress(7 + index, row);
                                SetExcelText(ws, address_start, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value.avg);
                            }
                        }
                    }
                }
            }
            // Original datum+4, the single column for key 239.
            row += 1;


            if (logValues.ContainsKey(239))
            {
                LogValue[] values;
                LogValue value;
                int index;
                values = null;
                if (logValues.TryGetValue(239, out values))
                {
                    if (values != null)
                    {
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            value = values[index];
                            if (value.bSet)
                            {
                                address_start = ExcelCellBase.GetAddress(7 + index, row);
                                SetExcelText(ws, address_start, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value.avg);
                            }
                        }
                    }
                }
            }
            // Original datum+5, the single column for key 240.
            row += 1;

            if (logValues.ContainsKey(240))
            {
                LogValue[] values;
                LogValue value;
                int index;
                values = null;
                if (logValues.TryGetValue(240, out values))
                {
                    if (values != null)
                    {
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            value = values[index];
                            if (value.bSet)
                            {
                                address_start = ExcelCellBase.GetAddress(7 + index, row);
                                SetExcelText(ws, address_start, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value.avg);
                            }
                        }
                    }
                }
            }

            return;
        }

        /// <summary>
        /// Returns the four trend names in the index order GetTrendDataItemAddress maps, so list
        /// position i pairs with the address for i. Returns -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add("품온온도");
            items.Add("토출가스온도");

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // Indexes outside 0 to 3 return 0xFFFF.
            ushort address = 0xFFFF;
            switch (index)
            {
                case 0: address = 238; break;
                case 1: address = 241; break;
                case 2: address = 239; break;
                case 3: address = 240; break;
            }
            return address;
        }

        /// <summary>
        /// Reports -1, and GetPollingData and CheckRecvData return null and false, so this type
        /// supplies no polling frames or receive check of its own.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            return false;
        }

        public int GetPrintPageWidth()
        {
            // 300 units: 100 each for temperature and humidity, which have two sub-columns, plus
            // 50 each for the two single-value channels. PrintLogData lays its columns out on this
            // same split.
            return 100 + 100 + 50 + 50;
        }

        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int top = 70;
            int pageWidth = this.GetPrintPageWidth();

            // Layout runs top-down: a 30-high name bar across the page width, a 20-high channel
            // title row, a 20-high set and measured row of six 50-wide cells, then the data
            // starting at uiTop.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, pageWidth, 30, mSFAlignmentCenter);
            top += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + (100), top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("품온온도", g, mNormalFont, leftOffset + (100 + 100), top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge_temper"), g, mNormalFont, leftOffset + (100 + 100 + 50), top, 50, 20, mSFAlignmentCenter);

            top += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);

            top += 20;
            int uiTop = top;
            bool isOnlyData = true;
            PrintLogDataItem(g, 238, logValues, leftOffset, top, isOnlyData, PageNo);
            // After each item the offset advances by 100 when the flag is true and by 50 when it
            // is false, so the four items sit at 0, 100, 200 and 250, under their headers.
            leftOffset += (isOnlyData ? 100 : 50);

            isOnlyData = true;
            PrintLogDataItem(g, 241, logValues, leftOffset, top, isOnlyData, PageNo);
            leftOffset += (isOnlyData ? 100 : 50);

            isOnlyData = false;
            PrintLogDataItem(g, 239, logValues, leftOffset, top, isOnlyData, PageNo);
            leftOffset += (isOnlyData ? 100 : 50);

            isOnlyData = false;
            PrintLogDataItem(g, 240, logValues, leftOffset, top, isOnlyData, PageNo);
        }

        public BaseDetailView GetDetailView(Common.Controller controller)
        {
            // The detail view is built and its UI initialized before it is returned, so callers
            // get a ready view.
            BaseDetailView detailView = new DV_UCTHControlV100NS(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }

        public ControllerItem GetControllerItem(Common.Controller controller)
        {
            // Initial tile with four labelled values and zero placeholders in the same order
            // UpdateUIForControllerItem fills Value1 to Value4; the 4 matches that count.
            return new ControllerItem(
                controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper"), "0℃",
                Res2Str("humi"), "0%",
                "품온온도", "0℃",
                Res2Str("discharge_temper"), "0℃",
                4, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            // Packet words are stored high byte first: the lower offset is the high byte, so each
            // pair is swapped before BitConverter reads it on a little-endian host. Example:
            // packet[79] = 0x01 and packet[80] = 0x2C give 300, shown as 30.0℃. The signed short
            // keeps negative temperatures.
            byte[] temp = new byte[2];
            temp[0] = packet[80];
            temp[1] = packet[79];
            short value = BitConverter.ToInt16(temp, 0);
            item.Value1Current = string.Format("{0:F1}℃", value * 0.1);

            temp[0] = packet[86];
            temp[1] = packet[85];
            value = BitConverter.ToInt16(temp, 0);
            item.Value2Current = string.Format("{0:F1}%", value * 0.1);

            // Value 3 is shown only when packet byte 50 is non-zero. Otherwise it is hidden and
            // its old text is left unchanged.
            if (packet[50] > 0)
            {
                item.IsShowValue3 = true;
                temp[0] = packet[82];
                temp[1] = packet[81];
                value = BitConverter.ToInt16(temp, 0);
                item.Value3Current = string.Format("{0:F1}℃", value * 0.1);
            }
            else
            {
                item.IsShowValue3 = false;
            }

            // Value 4 is gated the same way by packet byte 52, with its word at 83 to 84.
            if (packet[52] > 0)
            {
                item.IsShowValue4 = true;
                temp[0] = packet[84];
                temp[1] = packet[83];
                value = BitConverter.ToInt16(temp, 0);
                item.Value4Current = string.Format("{0:F1}℃", value * 0.1);
            }
            else
            {
                item.IsShowValue4 = false;
            }

            // Running and warning flags come from the controller object rather than this packet,
            // so they reflect whatever state the controller last recorded.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Floor-plan updates are delegated to another protocol's panel handler with the same
            // packet.
            FPP_UCDDC201THC1SV100001NS.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Run and stop go through the manager's shared ChangeBit path on address 236, with the
            // Run and Stop labels and the run-handling text passed along.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 236, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        { }

        #endregion
    }
}
