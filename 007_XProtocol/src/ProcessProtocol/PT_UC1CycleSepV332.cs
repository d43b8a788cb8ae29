/*
 * Turns raw register data from one controller type into change messages, alarm lists, run and
 * alarm flags, grid text, trend summaries, Excel and print reports, and ICT records, all through a
 * single lazily created instance. Packets are read through Util.CalAddress positions or fixed byte
 * offsets, and two-byte values are read with the first byte as the high byte. TrendDataLogging
 * collects the temperature in recent_data[55] into slot 0 of the controller's logging buffer.
 * SummaryTrendData then reduces that slot to one trend item at address 255 and clears the buffer.
 * The trend-item, Excel and print methods all read that same address 255 from the logs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using Common;
using XControls;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XProtocol.DetailView;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Electronic Controller2(UC1 Cycle-Sep V11)V3.32 Process Class
    /// </summary>
    internal class PT_UC1CycleSepV332 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Shared instance returned by Instance(); volatile so a thread never sees a reference to
        /// an object that is only partly built.
        /// </summary>
        private static volatile PT_UC1CycleSepV332 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Lazily creates the one instance with double-checked locking: the outer check avoids
        /// taking the lock once the instance exists.
        /// </summary>
        public static PT_UC1CycleSepV332 Instance()
        {
            if (_instance == null)
            {
                // The second null check inside the lock stops two threads that both passed the
                // outer check from each building an instance.
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UC1CycleSepV332();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds a readable "name changed : value" message for a write to a setting address.
        /// Numeric settings append the raw value and the unit, and enumerated settings translate
        /// the code into a resource string. An address not listed here, or a code outside an
        /// address's listed codes, leaves strValue empty, so callers get an empty string back. For
        /// example, address 266 with value 1 yields "{itemName} {changed} : 64{count}".
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strValue = string.Empty;

            switch (address)
            {
                // Plain numeric settings: every value, including zero and negatives, is printed as
                // the number followed by itemUnit.
                case 200:   //Low Temper Temp Setting value
                case 201:   //High Temper Temp Setting value
                case 227:   //Cycle Setting value
                case 228:   //Temper Setting value
                case 230:   //Cycle Temp Setting value
                case 231:   //Comp Run Time Setting value
                case 234:   //Time Setting value
                case 235:   //Diff Setting value
                case 236:   //Temp Setting value
                case 280:   ///1Controller Indoor Temp. Setting Value
                case 281:   ///2Controller Defrost Temp. Setting Value
                case 282:   ///3Controller DP Fan Temp. Setting Value
                case 283:   ///4Controller DP Fan Temp. Setting Value
                case 284:   ///5Controller DP Fan Temp. Setting Value
                case 285:   ///6Controller DP Fan Temp. Setting Value
                case 286:   ///7Controller DP Fan Temp. Setting Value
                case 287:   ///8Controller DP Fan Temp. Setting Value
                case 288:   ///9Controller DP Fan Temp. Setting Value
                case 289:   ///10Controller DP Fan Temp. Setting Value
                case 290:   ///11Controller DP Fan Temp. Setting Value
                case 291:   ///12Controller DP Fan Temp. Setting Value
                case 292:   ///13Controller DP Fan Temp. Setting Value
                case 293:   ///14Controller DP Fan Temp. Setting Value
                case 294:   ///15Controller DP Fan Temp. Setting Value
                case 295:   ///16Controller DP Fan Temp. Setting Value
                case 296:   ///17Controller DP Fan Temp. Setting Value
                case 297:   ///18Controller DP Fan Temp. Setting Value
                case 298:   ///19Controller DP Fan Temp. Setting Value
                    ///N changed : value℃
                    strValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these settings a value of 0 means the function is switched off and prints as
                // "unused"; any other value prints as number plus unit, e.g. 5 with unit "min"
                // gives "… : 5min".
                case 202:   //Comp Stop Time Setting value
                case 203:   //Solenoid Delay Time Setting value
                case 204:   //Compressor Delay Time Setting value
                case 208:   //PM Setting value
                case 216:   //Pump Down Setting value
                case 217:   //Pump Down Delay Time Setting value
                case 218:   //Refrigerant Setting value
                case 219:   //Start Re-try Setting value
                case 220:   //Start Operation Setting value
                case 221:   //Start Temp Diff Setting value
                case 222:   //Stop Temp Diff Setting value
                case 223:   //Stop Operation Setting value
                case 232:   //Low Temper Temp Diff Setting value
                case 233:   //High Temper Temp Diff Setting value
                case 239:   //First defrost time Setting value
                case 262:   //Display Setting value
                case 263:   //Use Display Number Setting value
                case 264:   //Use PrintOut Number Setting value
                    if (value == 0)
                        ///N changed : 미사용
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        ///N changed : value단위
                        strValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);

                    break;
                case 205:   //Run Mode Setting value
                    if (value == 0)
                        ///N changed : 미사용
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        ///N changed : 자동
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else if (value == 2)
                        ///N changed : 혼합
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mixing"));
                    break;
                // Defrost type has two special codes: 0 prints as "unused" and -1 prints as the
                // fixed text "LP". Every other value is shown as a number with its unit.
                case 210:   //Defrost Type Setting value
                    if (value == 0)
                        ///N changed : 미사용
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == -1)
                        ///N changed : LP
                        strValue = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else 
                        ///N changed : value단위
                        strValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 211:   //Using Starting Defrost Type Setting value
                    if (value == 0)
                        ///N changed : 제상
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost"));
                    else if (value == 1)
                        ///N changed : OP
                        strValue = string.Format("{0} {1} : OP", itemName, Res2Str("changed"));
                    break;
                case 212:   //Pump Down Type Setting value
                    if (value == 0)
                        ///N changed : RP
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("rp"));
                    else if (value == 1)
                        ///N changed : 과냉각
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("supercooling"));
                    break;
                // Code 0 is shown as the fixed text "INT" and is not looked up as a resource,
                // while codes 1 and 2 come from resources; code 3 and above gives an empty string.
                case 213:   //Compressor Configuration Setting value
                    if (value == 0)
                        ///N changed : 내장된 압축기 이용
                        strValue = string.Format("{0} {1} : INT", itemName, Res2Str("changed"));
                    else if (value == 1)
                        ///N changed : 열린 압축기 이용
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("door"));
                    else if (value == 2)
                        ///N changed : Dp 팬 압축기 이용
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dp_fan"));
                    break;
                case 224:   //Defrost Method Setting value
                    if (value == 0)
                        ///N changed : 미사용
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        ///N changed : 온수
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 2)
                        ///N changed : 자연
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 3)
                        ///N changed : 핫가스
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
                    break;
                // Defrost end type accepts codes 0 to 6, each mapped to its own resource key. Any
                // other code yields an empty string.
                case 225:   //Defrost End Type Setting value
                    if (value == 0)
                        ///N changed : 회차시간
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1)
                        ///N changed : 온도
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2)
                        ///N changed : 회지온도
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle_temp"));
                    else if (value == 3)
                        ///N changed : 컴프런타임
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                    else if (value == 4)
                        ///N changed : 입력신호
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    else if (value == 5)
                        ///N changed : 경과시간
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    else if (value == 6)
                        ////N changed : 경과시간과온도
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_temp"));
                    break;
                case 226:   //Defrost Fan Operation Setting value
                    if (value == 0)
                        ///N changed : 정지시간
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    else if (value == 1)
                        ///N changed : 온도
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2)
                        ///N changed : 경과시간과온도
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_temp"));
                    else if (value == 3)
                        ///N changed : 입력신호
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    break;
                case 229:  //LP Configuration Setting value
                    if (value == 0)
                        ///N changed : 미사용
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        ///N changed : 사용
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // For the two terminal temperature settings, -51 marks the setting as unused. That
                // is the same marker UpdateUIForControllerItem checks at addresses 237 and 238 to
                // hide the grid values.
                case 237:   //Terminal Temper Setting value
                case 238:   //Other Terminal Temper Setting value
                    if (value == -51)
                        ///N changed : 미사용
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        ///N changed : value단위
                        strValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 265:   //Run Configuration Setting value
                    if (value == 0)
                        ///N changed : 제어기 전체 정지
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("stop_whole_system"));
                    else if (value == 1)
                        ///N changed : 개별 정지
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("indivisual_stop"));
                    break;
                // The code selects a count of 32, 64 or 128 that is written as digits before the
                // localized "count" word. Codes above 2 give an empty message.
                case 266:   //Halt Count Setting value
                    if (value == 0)
                        ///N changed : 32내
                        strValue = string.Format("{0} {1} : 32{2}", itemName, Res2Str("changed"), Res2Str("count"));
                    else if (value == 1)
                        ///N changed : 64내
                        strValue = string.Format("{0} {1} : 64{2}", itemName, Res2Str("changed"), Res2Str("count"));
                    else if (value == 2)
                        ///N changed : 128내
                        strValue = string.Format("{0} {1} : 128{2}", itemName, Res2Str("changed"), Res2Str("count"));
                    break;
                case 278:   //Inter Lock Fan Setting value
                    if (value == 0)
                        ///N changed : 열린팬
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("door"));
                    else if (value == 1)
                        ///N changed : DP팬
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dp_fan"));
                    break;
                case 279:   //Inter Lock Compressor Setting value
                    if (value == 0)
                        ///N changed : 압축기중지
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("stop"));
                    else if (value == 1)
                        ///N changed : 압축기가동
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("run"));
                    break;
            }

            // Stays empty when neither the address nor the value matched a case above.
            return strValue;
        }

        /// <summary>
        /// Fills items with one entry per alarm bit that is set in the two bytes at address 245 and
        /// returns how many were added. A null list returns -1, and the list is cleared first so
        /// that entries from the last call do not remain.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            // Converts the address to a byte position in the packet. The byte at pos+1 holds alarm
            // bits 0-7 and the byte at pos holds bits 8-14.
            int pos = Util.CalAddress.mGetConverterAddressPos((ushort)245);
            // Bits of the second byte map in order to keys 0 to 7. For example, 0x05 sets keys 0
            // (air blow) and 2 (LP).
            if ((data[pos + 1] & 0x1) > 0)
                items.Add(0, Res2Str("air_blow_alarm"));
            if ((data[pos + 1] & 0x2) > 0)
                items.Add(1, Res2Str("alarm_comp"));
            if ((data[pos + 1] & 0x4) > 0)
                items.Add(2, Res2Str("lp_alarm"));
            if ((data[pos + 1] & 0x8) > 0)
                items.Add(3, Res2Str("hp_alarm"));
            if ((data[pos + 1] & 0x10) > 0)
                items.Add(4, Res2Str("op_alarm"));
            if ((data[pos + 1] & 0x20) > 0)
                items.Add(5, Res2Str("alarm_rp"));
            if ((data[pos + 1] & 0x40) > 0)
                items.Add(6, Res2Str("supercooling_alarm"));
            if ((data[pos + 1] & 0x80) > 0)
                items.Add(7, Res2Str("int_alarm"));
            // Bits 0x01 to 0x40 of the first byte map to keys 8 to 14. For example, data[pos]=0x03
            // and data[pos+1]=0x05 give keys 0, 2, 8 and 9, and the method returns 4.
            if ((data[pos] & 0x1) > 0)
                items.Add(8, Res2Str("defrost_alarm"));
            if ((data[pos] & 0x2) > 0)
                items.Add(9, Res2Str("indoor_temp_sensor_alarm"));
            if ((data[pos] & 0x4) > 0)
                items.Add(10, Res2Str("defrost_temper_sensor_alarm"));
            if ((data[pos] & 0x8) > 0)
                items.Add(11, Res2Str("alarm_high_temper"));
            if ((data[pos] & 0x10) > 0)
                items.Add(12, Res2Str("alarm_low_temper"));
            if ((data[pos] & 0x20) > 0)
                items.Add(13, Res2Str("lp_unstable"));
            if ((data[pos] & 0x40) > 0)
                items.Add(14, Res2Str("dp_fan"));

            return items.Count();
        }

        /// <summary>
        /// Run state is bit 0 of the second byte at address 244. That is the same address
        /// RunControl writes through ChangeBit.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int pos = Util.CalAddress.mGetConverterAddressPos(244);
            // stop : 0, run : 1
            if ((data[pos + 1] & 1) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Reports an alarm when any bit in either byte at address 245 is non-zero. It does not
        /// decode the bits the way CheckWarningData does.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // 관리하는 경고가 있으면 경고 발생으로 판단.
            int pos = Util.CalAddress.mGetConverterAddressPos(245);
            if (data[pos] > 0 || data[pos + 1] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Adds one sample to the running statistics in loggingDataForStatus[0]. The stored value
        /// is in tenths, so 215 becomes 21.5. SummaryTrendData later reduces these statistics and
        /// resets them.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double tempData = controller.recent_data[55] * 0.1;

            // The first sample since the buffer was cleared starts max, min and sum at itself.
            // Without this, the reset values would take part in the max and min comparisons.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = tempData;
                controller.loggingDataForStatus[0].min = tempData;
                controller.loggingDataForStatus[0].sum = tempData;
            }
            else
            {
                if (tempData > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = tempData;

                if (tempData < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = tempData;

                // The sum and count kept here give the average in SummaryTrendData. Samples 21.5,
                // 22.0 and 23.1 give sum 66.6 and count 3.
                controller.loggingDataForStatus[0].sum += tempData;
            }
            controller.loggingDataForStatus[0].count += 1;
        }

        /// <summary>
        /// Turns the logged statistics into one trend item at address 255, with max, average and
        /// min rounded to one decimal place. It also passes recent_data[0] in tenths. When no
        /// samples were logged, the returned list has no item.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double maxValue = 0;
            double minValue = 0;
            double avgValue = 0;
            TrendLogItems trendItems = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                maxValue = controller.loggingDataForStatus[0].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[0].min;
                minValue = Math.Round(minValue, 1);
                // The average is sum divided by count, computed in double. For example, 66.6 / 3 =
                // 22.2. The count > 0 guard keeps this from dividing by zero.
                avgValue = ((double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count);
                avgValue = Math.Round(avgValue, 1);

                trendItems.AddTrendItem(255, maxValue, avgValue, minValue, controller.recent_data[0] * 0.1, true);
            }

            // The buffer is cleared and the period start time reset even when nothing was logged,
            // so each call starts a new logging period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = System.DateTime.Now;

            return trendItems;
        }

        /// <summary>
        /// Writes this controller's block into the daily sheet, first the layout and then the
        /// values. The datum argument is the block's first column, and it is advanced by two on
        /// success so the next controller starts in the columns to the right.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                //1. 양식 만들기
                this.ExcelBaseLayoutForUC1CycleSepV25Daily(worksheet, datum, controller.Name);

                //2. 데이터 뿌리기
                this.ExcelPrintDataForUC1CycleSepV30Daily(worksheet, datum, log);

                // Each controller uses two columns: setting in column datum and measure in column
                // datum+1.
                datum = datum + 2;
            }
            catch
            {
                // Any exception from the layout or the data step returns false without advancing
                // datum. Cells written before the failure stay on the sheet.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the export trend group: one "temper" group with two entries on the same
        /// address 255, told apart only by their boolean flag.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelDraw.ExcelTrendGroup templates = new ExcelDraw.ExcelTrendGroup(controller.Name,
                                            new ExcelDraw.ExcelTrenditems[] { 
                                            new ExcelDraw.ExcelTrenditems(Res2Str("temper"), 
                                                new ExcelDraw.ExcelTrenditem[] { 
                                                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)255, true),
                                                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)255, false),
                                                })
                                            });

            return templates;
        }

        #region Excel routine
        /// <summary>
        /// Draws the header and borders of the two-column block. ExcelCellBase.GetAddress takes row
        /// first and column second, so rows 4 to 6 are header rows and the column numbers are datum
        /// and datum+1. The variable named row holds the second column here.
        /// </summary>
        private void ExcelBaseLayoutForUC1CycleSepV25Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int row = 0;
            string range = string.Empty;

            /// set header for each controller(메인: 제어기명)
            row = datum + 1;
            // Row 4 is merged across both columns and shows the controller name.
            range = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[range].Merge = true;
            this.SetExcelText(ws, range, 10, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            /// 서브: 온도
            row = datum;
            row++;
            // Row 5 is merged across both columns and shows the "temper" label.
            range = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[range].Merge = true;
            this.SetExcelText(ws, range, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            /// 서브: 설정
            row = datum;
            // Row 6 holds "setting" in column datum. The next statement puts "measure" in column
            // datum+1, and both columns get the same width.
            range = ExcelCellBase.GetAddress(6, row);
            this.SetExcelText(ws, range, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            /// 서브: 측정
            this.SetExcelText(ws, range = (ExcelCellBase.GetAddress(6, row = row + 1)), 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            
            /// setting border line around "제어기명"
            row = datum + 1;
            // A thin border is drawn around the whole block, from row 4 down to row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across both columns.
            this.SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            /// setting border line "온도"
            row = datum + 1;
            // Thin top and bottom lines set the "temper" row apart from the name row and the label
            // row.
            range = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[range].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            /// setting border line "설정" and "측정"
            row = datum;
            row++;
            range = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            //설정 오른쪽 라인
            range = ExcelCellBase.GetAddress(6, datum, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            // A dotted right edge on the setting column, from the label row to the last record
            // row, splits setting from measure.
            ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Convert.ToChar returns the same number as a char, which converts back to int when
            // assigned. The net effect is that row holds datum+1 again.
            row = Convert.ToChar(datum + 1);
            // Dotted lines go under the first N-1 record rows, where N is
            // DAILY_REPORT_TOTAL_RECORD_COUNT. The last row's bottom edge comes from the thin
            // border drawn around the block.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                range = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, row);
                ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            } 
        }

        /// <summary>
        /// Fills record rows 7 onward from the log at address 255. Row 7+i gets a record's guide in
        /// column datum and its avg in column datum+1. If the log or the address is missing,
        /// nothing is written.
        /// </summary>
        private void ExcelPrintDataForUC1CycleSepV30Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int row = 0;
            string range = string.Empty;

            row = datum;
            row++;

            if (logValues.ContainsKey((ushort)255))
            {
                LogValue[] lvs = null;
                if (logValues.TryGetValue((ushort)255, out lvs))
                {
                    if (lvs != null)
                    {
                        // The loop reads exactly DAILY_REPORT_TOTAL_RECORD_COUNT records, so the
                        // array for address 255 must be at least that long.
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            // Records without bSet are skipped, so their cells keep only the
                            // layout from ExcelBaseLayoutForUC1CycleSepV25Daily.
                            if (lvs[i].bSet)
                            {
                                range = (ExcelCellBase.GetAddress((7 + i), datum));
                                this.SetExcelText(ws, range, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lvs[i].guide);
                                range = (ExcelCellBase.GetAddress((7 + i), row));
                                this.SetExcelText(ws, range, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lvs[i].avg);
                            }
                        }
                    }
                }
            }        
        }
        #endregion

        /// <summary>
        /// Lists exactly one trend item, "temper", and returns 1. A null list returns -1. Index 0
        /// of this list matches GetTrendDataItemAddress(0).
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;
            items.Clear();

            items.Add(Res2Str("temper"));
            return items.Count();
        }

        /// <summary>
        /// Maps trend index 0 to address 255, the address under which SummaryTrendData stores its
        /// item. Every other index returns 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xFFFF;

            // temper
            if (index == 0)
                address = 255;

            return address;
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

        #region Print routine
        /// <summary>
        /// 출력 시 페이지의 폭을 리턴한다.
        /// 제어기별로 출력 항목이 다르기 때문에...
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 100;
        }

        /// <summary>
        /// Draws the printed column header and then the rows for address 255. The controller name
        /// band is 30 high and the "temper" band 20. The "setting" and "measure" cells sit side by
        /// side, 50 wide each, within the 100-unit page width.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int top = 70;
            int pageWidth = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, pageWidth, 30, mSFAlignmentCenter);
            top += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, top, 100, 20, mSFAlignmentCenter);
            top += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, (leftOffset + 50), top, 50, 20, mSFAlignmentCenter);
            top += 20;

            // Rows start at top 140: 70 plus 30 for the name band, 20 for "temper" and 20 for the
            // label row.
            PrintLogDataItem(g, (ushort)255, logValues, leftOffset, top, true,  PageNo);

        }
        #endregion

        /// <summary>
        /// Detail View UI를 가진 객체를 리턴한다.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            // A new detail view is built on every call, and InitializeUI runs before it is
            // returned.
            XProtocol.DetailView.BaseDetailView detail = new XProtocol.DetailView.DV_UC1CycleSepV332(controller, controller.Name);
            detail.InitializeUI();

            return detail;
        }

        #region Floor plan & Controllers ListView
        /// <summary>
        /// Controllers GridView에서 사용하기 위한 Item 정보를 리턴한다.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Builds the grid row with placeholder "-0℃" texts. UpdateUIForControllerItem later
            // replaces them once a reply arrives.
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, 
                controller.Name, Res2Str("temper") + " / " + Res2Str("setting"), "-0℃ / -0℃",
                Res2Str("deviation"), "-0℃",
                Res2Str("high_temper"), "-0℃",
                Res2Str("low_temper"), "-0℃", 4, false, false, false, false);

            return item;
        }

        /// <summary>
        /// 무응답 상태로 Controllers GridView를 갱신한다.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// 응답 데이터를 이용하여 Controllers GridView를 갱신한다.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Two-byte values are copied into tempBytes in reversed order so that
            // BitConverter.ToInt16 reads the packet's first byte as the high byte on a
            // little-endian machine. For example, bytes 0x00, 0xD7 at 113/114 give 215, shown as
            // "21.5℃ / ", and 0xFF, 0xCE give -50, shown as "-5.0℃".
            byte[] tempBytes = new byte[2];
            short iTemp;
            string sTemp = string.Empty;

            //온도
            tempBytes[0] = packet[114];
            tempBytes[1] = packet[113];

            // Value1 joins two temperatures in tenths, packet 113-114 and then packet 3-4, to fill
            // the "temper / setting" cell. Value2 comes from packet 5-6.
            iTemp = BitConverter.ToInt16(tempBytes, 0);
            item.Value1Current = string.Format("{0:F1}℃ / ", iTemp * 0.1);

            tempBytes[0] = packet[4];
            tempBytes[1] = packet[3];

            iTemp = BitConverter.ToInt16(tempBytes, 0);
            item.Value1Current += string.Format("{0:F1}℃", iTemp * 0.1);

            tempBytes[0] = packet[6];
            tempBytes[1] = packet[5];

            iTemp = BitConverter.ToInt16(tempBytes, 0);
            item.Value2Current = string.Format("{0:F1}℃", iTemp * 0.1);

            //고온
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(packet, 238);
            // A high-temperature setting of -51 at address 238 means unused: the text becomes
            // "unused" and Value3 is hidden. Any other value is shown in whole degrees, without
            // the tenths scaling used above.
            if (iTemp == -51)
            {
                ///N 미사용
                sTemp = Res2Str("unused");
                item.IsShowValue3 = false;
            }
            else
            {
                sTemp = string.Format("{0}℃", iTemp);
                item.IsShowValue3 = true;
            }

            item.Value3Current = sTemp;

            //저온
            iTemp = Util.CalAddress.mGetConverterAddrToInt16(packet, 237);
            // Address 237 is treated the same way for the low-temperature value, Value4. After
            // that, defrosting is taken from bit 0x02 of packet[92].
            if (iTemp == -51)
            {
                ///N 미사용
                sTemp = Res2Str("unused");
                item.IsShowValue4 = false;
            }
            else
            {
                sTemp = string.Format("{0}℃", iTemp);
                item.IsShowValue4 = true;
            }

            item.Value4Current = sTemp;

            //제상상태
            item.IsDefrosting = (packet[92] & 2) > 0;
            // Run and alarm flags are copied from the controller rather than read from this
            // packet, so they are only as current as the controller's own state.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// 응답 데이터를 이용하여 Floor Plan을 갱신한다.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates are handed to the shared FPP_UC1CycleSepV324001 instance, which
            // reads the same packet.
            FPP_UC1CycleSepV324001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// FloorPlanPanel 객체를 변환하여 리턴한다.
        /// </summary>
        public override FloorPlanPanel GetFloorPlanPanel()
        {
            // A new panel object is returned on every call.
            return new DefaultFloorPlanPanel2();
        }
        #endregion

        #region Control routine
        public void RunControl(Controller controller, bool bRun)
        {
            // Sets or clears the run bit at address 244, the address CheckControllerIsRunning
            // reads. "Run" and "Stop" are passed in as the two state texts.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"),
                                                  (ushort)244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            try
            {
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region ICT
        /// <summary>
        /// Adds one or two ICT records. An ES01 measurement record is added only while the
        /// controller is connected. An EC08 state record is always added.
        /// </summary>
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            ICTData item;

            if (controller.IsConnected)
            {
                item = new ICTData();

                item.EQPCode = ICTData.EQPCODE.ES01;
                item.EQPName = controller.Name;
                item.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                // Val1 and Val2 use the same tenths scaling as the trend data. For example,
                // recent_data[55] = -183 gives "-18.3", and recent_data[0] supplies the second
                // value.
                item.Val1 = string.Format("{0:F1}", controller.recent_data[55] * 0.1);
                item.Val2 = string.Format("{0:F1}", controller.recent_data[0] * 0.1);
                item.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                if (controller.additional_List.ContainsKey("stall_type"))
                    item.StallTypeCode = (string)controller.additional_List["stall_type"];

                list.Add(item);
            }

            item = new ICTData();
            item.EQPCode = ICTData.EQPCODE.EC08;
            item.EQPName = controller.Name;
            item.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
            // The state record reports "1" only when the controller is both connected and running.
            // A disconnected controller therefore reads "0" even if its last known state was
            // running.
            item.Val1 = controller.IsConnected && controller.IsRunning ? "1" : "0";
            item.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (controller.additional_List.ContainsKey("stall_type"))
                item.StallTypeCode = (string)controller.additional_List["stall_type"];

            list.Add(item);
        }


        public override void InitAdditionalData(Controller controller)
        {
            // Seeds "stall_type" with an empty string, so ExportICTData and GetAdditionalData find
            // the key before any value has been set.
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            object val = null;
            // Only "stall_type" keeps the passed data. Any other key is still stored, but with a
            // null value.
            switch (key)
            {
                ///N stall_type
                case "stall_type":
                    val = data;
                    break;
            }

            // An existing key is overwritten and a new key is added, so the call never throws for
            // a duplicate key.
            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = val;
            else
                controller.additional_List.Add(key, val);
        }

        public override string GetAdditionalData(Controller controller, string key)
        {
            // Only "stall_type" is returned. Every other key, present or not, gives an empty
            // string.
            if (controller.additional_List.ContainsKey(key))
            {
                object val = controller.additional_List[key];
                switch (key)
                {
                    ///N stall_type
                    case "stall_type":
                        // The stored object must be a string or null, because the cast would throw
                        // on any other type. A stored null is returned as null, not as an empty
                        // string.
                        string str = (string)val;
                        return str;
                }
            }
            return string.Empty;
        }
        #endregion
    }
}
