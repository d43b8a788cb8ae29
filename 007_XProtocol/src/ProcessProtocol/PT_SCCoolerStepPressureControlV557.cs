/*
 * Turns one cooler controller's register data into setting-change messages, alarm lists, trend
 * statistics, Excel and printed reports, and list-item text, as an IProcessProtocolData reached
 * through one lazily created shared instance. Four values tied to addresses 262, 263, 264 and 267
 * run through the trend, report and print paths in that order. TrendDataLogging accumulates them
 * into controller.loggingDataForStatus slots 0 to 3. SummaryTrendData turns those slots into
 * rounded max/avg/min items and clears the buffer, and the Excel and print methods lay out the
 * resulting per-address LogValue arrays. Several methods pick a label or scale from
 * controller.recent_data, so their output can change between calls as new data arrives.
 */
using System.Linq;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// 쿨러 단계 압축기 압력 제어 프로토콜 (File Version : 5.5.7)
    /// </summary>
    public class PT_SCCoolerStepPressureControlV557: BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Holds the one shared instance; volatile so the unlocked first check in Instance reads a
        /// fully published reference.
        /// </summary>
        private static volatile PT_SCCoolerStepPressureControlV557 _instance = null;
        /// <summary>
        /// Lock object used only by Instance to serialize the first creation.
        /// </summary>
        private static object syncRoot = new object();
        
        /// <summary>
        /// Double-checked creation: the outer null test skips the lock once the instance exists,
        /// and the inner test inside the lock stops two threads that both saw null from each
        /// creating an object.
        /// </summary>
        public static PT_SCCoolerStepPressureControlV557 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_SCCoolerStepPressureControlV557();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the log message for a written setting, chosen by the setting's address. Most
        /// addresses print the value with its unit, some print a word for a coded value, and any
        /// address not listed in the switch returns an empty string. For example itemName "Set",
        /// value 7.5 and unit "℃" at address 200 give "Set", the Res2Str text for "changed", then "
        /// : 7.5℃".
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string retMsg = string.Empty;
            switch (address)
            {
                case 200:
                case 201:
                case 202:
                case 203:
                case 205:
                case 206:
                case 207:
                case 208:
                case 212:
                case 213:
                case 214:
                case 215:
                case 216:
                case 217:
                case 218:
                case 219:
                case 220:
                case 221:
                case 222:
                case 224:
                case 225:
                case 227:
                case 228:
                case 237:
                case 239:
                case 246:
                case 248:
                case 249:
                case 250:
                case 266:
                case 269:
                case 270:
                case 271:
                case 272:
                    // The value uses default double formatting, so 7 prints as 7 and 7.5 as 7.5,
                    // with no fixed number of decimals.
                    retMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 223:
                case 242:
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
                    // Zero means a switched-off setting and shows the "unused" text with no unit;
                    // any other value, negatives included, prints with its unit.
                    if (value == 0)
                        retMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 204:                               // 운전 기준 설정 (압력, 온도)
                    // Any nonzero value, not only 1, selects the second label; address 209 below
                    // follows the same rule.
                    retMsg = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("pressure") : Res2Str("temper"));
                    break;
                case 209:                               // 제어방식 변경
                    retMsg = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("standard") : Res2Str("auto"));
                    break;
                case 210:                               // 압축기 브랜드 설정
                    // Values 0 to 7 each select a label, some from Res2Str and some as literal
                    // text; any other value, including fractions such as 2.5 since the tests use
                    // exact equality, leaves retMsg empty.
                    if (value == 0)
                        retMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mitsubishi"));
                    else if (value == 1)
                        retMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hitachi"));
                    else if (value == 2)
                        retMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "REF");
                    else if (value == 3)
                        retMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("roltech"));
                    else if (value == 4)
                        retMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("fusheng"));
                    else if (value == 5)
                        retMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hanbell"));
                    else if (value == 6)
                        retMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "HSN");
                    else if (value == 7)
                        retMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CSH");
                    break;
                case 211:
                case 235:
                case 243:
                case 247:
                    // Zero reads as unused and every nonzero value as used.
                    retMsg = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("unused") : Res2Str("used"));
                    break;

                case 245:             // 냉매 압력 범위
                    // The upper end of the range text depends on the controller's protocol key:
                    // the one key tested here shows the wider range and all other keys show the
                    // narrower one. Value 0 gives the same text for both.
                    if (controller.ProtocolKey == "SCDDC400RSTEPPRESSUREV556001")
                        retMsg = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "-1~9Bar" : "-1~50Bar");
                    else
                        retMsg = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "-1~9Bar" : "-1~35Bar");
                    break;
            }

            return retMsg;
        }

        /// <summary>
        /// Rebuilds items from the alarm bits and returns how many are set, or -1 when items is
        /// null. Each set bit adds a fixed key from 0 to 19 with its Res2Str text. Clearing first
        /// keeps Add from throwing on keys left from a previous call.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, System.Collections.Generic.Dictionary<int, string> items)
        {
            int offset;

            if (items == null)
                return -1;

            items.Clear();

            // Hp 경보 & Lp 경보 & 응축기 과전류 & 수류스위치 & 압축기 과전류1 & Oil 차압 경보
            // Hp 센서 단선 & Lp 센서 단선
            offset = Util.CalAddress.mGetConverterAddressPos(256) + 1;
            // Keys 0 to 7 come from the byte one past the position returned for address 256, bit 0
            // first; for example a byte of 0x05 adds keys 0 and 2.
            if ((data[offset] & 0x01) > 0)
                items.Add(0, Res2Str("hp_alarm"));
            if ((data[offset] & 0x02) > 0)
                items.Add(1, Res2Str("lp_alarm"));
            if ((data[offset] & 0x04) > 0)
                items.Add(2, Res2Str("condenser"));
            if ((data[offset] & 0x08) > 0)
                items.Add(3, Res2Str("water_flow"));
            if ((data[offset] & 0x10) > 0)
                items.Add(4, Res2Str("comp_overcurrent"));
            if ((data[offset] & 0x20) > 0)
                items.Add(5, Res2Str("input_oil_dp"));
            if ((data[offset] & 0x40) > 0)
                items.Add(6, Res2Str("lp_sensor"));
            if ((data[offset] & 0x80) > 0)
                items.Add(7, Res2Str("hp_sensor"));

            // OP 센서 단선 & 제어수온센서 단선 & 토출온도센서 단선 & 냉매 부족 & High Pressure Switch & 유면 경보 &
            // Rotor Protection & 토출온도 과열(경보)
            offset--;
            // After the decrement, the byte at the position itself supplies keys 8 to 15, so this
            // word's second byte is read before its first.
            if ((data[offset] & 0x01) > 0)
                items.Add(8, Res2Str("op_sensor"));
            if ((data[offset] & 0x02) > 0)
                items.Add(9, Res2Str("control_sensor"));
            if ((data[offset] & 0x04) > 0)
                items.Add(10, Res2Str("discharge_sensor"));
            if ((data[offset] & 0x08) > 0)
                items.Add(11, Res2Str("refrigerant"));
            if ((data[offset] & 0x10) > 0)
                items.Add(12, Res2Str("hp_switch"));
            if ((data[offset] & 0x20) > 0)
                items.Add(13, Res2Str("oil_level"));
            if ((data[offset] & 0x40) > 0)
                items.Add(14, Res2Str("rp"));
            if ((data[offset] & 0x80) > 0)
                items.Add(15, Res2Str("discharge_high_temp"));
            
            // 토출온도 과열 & PUMP1 인버터경보 & Oil분리기 차압 경보 & Oil압축기출구차압경보
            offset = Util.CalAddress.mGetConverterAddressPos(257) + 1;
            // For address 257 only the low four bits of the byte one past its position are used,
            // giving keys 16 to 19; the other bits and bytes of that word are not read here.
            if ((data[offset] & 0x01) > 0)
                items.Add(16, Res2Str("discharge_gas"));
            if ((data[offset] & 0x02) > 0)
                items.Add(17, Res2Str("pump"));
            if ((data[offset] & 0x04) > 0)
                items.Add(18, Res2Str("oil_accum"));
            if ((data[offset] & 0x08) > 0)
                items.Add(19, Res2Str("oil_dp"));

            // The count equals the number of set bits checked above, from 0 to 20.
            return items.Count();
        }

        /// <summary>
        /// The running state is bit 0 of the fixed byte 114 of data and does not use the
        /// address-to-position helper that the alarm checks use.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            if ((data[114] & 0x01) > 0)
                return true;
            return false;
        }

        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            int offset;

            // Hp 경보 & Lp 경보 & 응축기 과전류 & 수류스위치 & 압축기 과전류1 & Oil 차압 경보
            // Hp 센서 단선 & Lp 센서 단선
            offset = Util.CalAddress.mGetConverterAddressPos(256);
            // A warning is any nonzero byte at the position of address 256, one past it, or three
            // past it. Single bits are not examined, so any one set bit in those bytes is enough
            // to return true.
            if (data[offset] > 0 || data[offset + 1] > 0 || data[offset + 3] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds one sample of each trend value to controller.loggingDataForStatus, which must hold
        /// at least four slots; slots 0 to 3 match the addresses 262, 263, 264 and 267 that
        /// SummaryTrendData reports. Each slot keeps max, min, sum and count. A slot whose count is
        /// 0 is reseeded from the sample rather than compared, so a cleared or unused slot needs no
        /// initial values.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            double temp;
            double divide = 10.0;

            // When recent_data[45] is 0, LP is kept to two decimals, e.g. raw 345 / 100 = 3.45.
            // Otherwise it uses one decimal, e.g. 345 / 10 = 34.5. SummaryTrendData rounds LP with
            // the same switch.
            if (controller.recent_data[45] == 0)
            {
                divide = 100.0;
            }

            int index = 0;

            //LP 증발압력
            temp = controller.recent_data[62] / divide;
            // On the first sample since the last clear, max, min and sum all start at this value,
            // so a raw 345 read with divide 100 gives max = min = sum = 3.45.
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = temp;
                controller.loggingDataForStatus[index].min = temp;
                controller.loggingDataForStatus[index].sum = temp;
            }
            else
            {
                if (temp > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = temp;
                if (temp < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = temp;
                // The sum stays unrounded; rounding happens only when SummaryTrendData computes
                // the average.
                controller.loggingDataForStatus[index].sum += temp;
            }
            controller.loggingDataForStatus[index].count++;
            // index advances by one per value, so the order of these blocks fixes which address
            // each slot is reported under.
            index++;

            //HP 응축압력
            temp = controller.recent_data[63] * 0.1;
            // HP uses a fixed one-decimal scale regardless of recent_data[45], so a raw 123 is
            // stored as 12.3.
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = temp;
                controller.loggingDataForStatus[index].min = temp;
                controller.loggingDataForStatus[index].sum = temp;
            }
            else
            {
                if (temp > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = temp;
                if (temp < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = temp;
                controller.loggingDataForStatus[index].sum += temp;
            }
            controller.loggingDataForStatus[index].count++;
            index++;

            //토출온도
            temp = controller.recent_data[64] * 0.1;
            // Slot 2 also uses the fixed 0.1 scale, for example raw 853 becomes 85.3.
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = temp;
                controller.loggingDataForStatus[index].min = temp;
                controller.loggingDataForStatus[index].sum = temp;
            }
            else
            {
                if (temp > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = temp;
                if (temp < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = temp;
                controller.loggingDataForStatus[index].sum += temp;
            }
            controller.loggingDataForStatus[index].count++;
            index++;

            //OP 오일압력
            if (controller.recent_data[11] > 0)
            {
                // Slot 3 is sampled only while recent_data[11] is positive, again with the 0.1
                // scale.
                temp = controller.recent_data[67] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = temp;
                    controller.loggingDataForStatus[index].min = temp;
                    controller.loggingDataForStatus[index].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = temp;
                    if (temp < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = temp;
                    controller.loggingDataForStatus[index].sum += temp;
                }
                // When recent_data[11] is not positive, the else branch sets this count to 0. That
                // drops every OP sample gathered so far in the period, so SummaryTrendData skips
                // address 267, and the next positive sample reseeds the slot because its count is
                // 0.
                controller.loggingDataForStatus[index].count++;
            }            
            else
                controller.loggingDataForStatus[index].count = 0;
        }


        /// <summary>
        /// Turns the four slots into a TrendLogItems set and then clears the buffer, so each call
        /// reports only the samples logged since the previous call. Slots with count 0 add nothing.
        /// Each item is added with its values in the order max, avg, min.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            // LP 증발압력
            // HP 응축압력
            // 토출온도
            // OP 오일압력
            double max = 0;
            double min = 0;
            double avg = 0;

            Common.TrendLogItems logItems = new Common.TrendLogItems(controller);
            int round = 1;

            // round follows the same recent_data[45] test as divide in TrendDataLogging: two
            // decimals when it is 0, otherwise one.
            if (controller.recent_data[45] == 0)
            {
                round = 2;
            }

            int index = 0;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = System.Math.Round(max, round);
                min = controller.loggingDataForStatus[index].min;
                min = System.Math.Round(min, round);
                // The average is sum over count before rounding; for example samples 3.41, 3.45
                // and 3.49 sum to 10.35 and average 3.45 at two decimals.
                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = System.Math.Round(avg, round);

                // Address 262 is the one GetTrendDataItemAddress returns for index 0, so summary
                // items and report columns use the same address per slot.
                logItems.AddTrendItem(262, max, avg, min);
            }
            index = 1;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                // Slots 1 to 3 always round to one decimal, matching their fixed 0.1 scale.
                max = System.Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = System.Math.Round(min, 1);
                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = System.Math.Round(avg, 1);

                logItems.AddTrendItem(263, max, avg, min);
            }
            index = 2;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = System.Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = System.Math.Round(min, 1);
                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = System.Math.Round(avg, 1);

                logItems.AddTrendItem(264, max, avg, min);
            }
            index = 3;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = System.Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = System.Math.Round(min, 1);
                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = System.Math.Round(avg, 1);

                logItems.AddTrendItem(267, max, avg, min);
            }

            // Clearing must come after the four reads above. The new start time marks the
            // beginning of the next summary period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = System.DateTime.Now;

            return logItems;
        }

        /// <summary>
        /// Writes one four-column block for this controller and advances datum by 4, so the next
        /// block starts beside it. If layout or printing throws, it returns false and leaves datum
        /// unchanged.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet,
                                    ref int datum,
                                    Common.Controller controller,
                                    System.Collections.Generic.Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                // 일단위 롤포맷
                ExcelBaseLayoutForDaily(worksheet, datum, controller);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // The block spans datum to datum+3 because four values are reported.
                datum += 4;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the four trend columns for export, using the addresses that SummaryTrendData
        /// uses. The second column's title depends on state: a combined HP/control-temperature
        /// title when disconnected, HP when recent_data[4] is 0, and control temperature for any
        /// other value. The wider titles get a larger horizontalWidth.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            Common.ExcelDraw.ExcelTrenditems item;

            if (!controller.IsConnected)
                item = new Common.ExcelDraw.ExcelTrenditems("HP/" + Res2Str("control_temper"), 263){horizontalWidth = 13};
            else if (controller.recent_data[4] == 0)
                item = new Common.ExcelDraw.ExcelTrenditems("HP", 263);
            else
                item = new Common.ExcelDraw.ExcelTrenditems(Res2Str("control_temper"), 263){horizontalWidth = 10};

            // The column order LP, second value, discharge, OP matches addresses 262, 263, 264 and
            // 267 and the slot order of TrendDataLogging.
            Common.ExcelDraw.ExcelTrendGroup group = new Common.ExcelDraw.ExcelTrendGroup(controller.Name,
                                                                                                                                                                                    new Common.ExcelDraw.ExcelTrenditems("LP", 262),
                                                                                                                                                                                     item,
                                                                                                                                                                                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("discharge_temper"), 264){horizontalWidth = 13},
                                                                                                                                                                                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("op"), 267));
            return group;
        }

        /// <summary>
        /// EPPlus GetAddress takes the row before the column, so datum and the local named row are
        /// column numbers here. The block runs across columns datum to datum+3, with the controller
        /// name in row 4, item labels in rows 5 and 6, and one record per row from row 7 down to
        /// row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayoutForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, Common.Controller controller)
        {
            if (ws == null)
                return;

            int row = 0;
            string address = string.Empty;

            // DataSet Name
            row = datum + 3;
            // Row 4, merged across the four columns of this block, holds the controller name.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            base.SetExcelText(ws, address, 10, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor,
                                OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controller.Name);

            row = datum;
            // Each item label is merged across rows 5 and 6 of its own column, starting with LP in
            // column datum.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 6, row);
            ws.Cells[address].Merge = true;
            base.SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                                OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "LP");
            ++row;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            // The title choice matches ExcelExportTemplate, so a disconnected controller gets the
            // combined title.
            if (!controller.IsConnected)
                base.SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "HP/" + Res2Str("control_temper"));
            else if (controller.recent_data[4] == 0)
                base.SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "HP");
            else
                base.SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("control_temper"));
            ++row;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            base.SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                                OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("discharge_temper"));
            ++row;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            base.SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                                OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("op"));

            row = datum + 3;
            // The four corners span rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT and columns
            // datum to datum+3, outlining the whole block with a medium line.
            SetBorderAround(ws, 
                           OfficeOpenXml.ExcelCellBase.GetAddress(4, datum),
                           OfficeOpenXml.ExcelCellBase.GetAddress(4, row),
                           OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                           OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), OfficeOpenXml.Style.ExcelBorderStyle.Medium);

            row = datum + 3;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, row);
            // Medium lines above and below row 5 across the block separate the name from the
            // labels.
            ws.Cells[address].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Medium;
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Medium;
            row = datum;
            row += 3;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, row);
            // Row 6 gets a medium bottom line so the two-row labels are split from the first
            // record row.
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Medium;

            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum + 1, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum + 1);
            // Columns datum+1 and datum+2 get medium side lines from row 5 down to the last record
            // row, so the four value columns are divided from the labels downward.
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Medium;
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Medium;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum + 2, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum + 2);
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Medium;

            row = datum + 3;

            // Hair lines go under rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT to separate the
            // records. The last record row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, is left to the
            // outer border.
            for (int iCol = 0; iCol < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; ++iCol)
            {
                address = OfficeOpenXml.ExcelCellBase.GetAddress(iCol + 7, datum, iCol + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Hair;
            }
        }

        /// <summary>
        /// Writes the avg of each record into rows 7 onward, one column per address in the order
        /// 262, 263, 264, 267, starting at column datum. Despite its name, row holds the column
        /// number. It steps once per address whether or not that address has data, so a missing
        /// address leaves its column blank instead of shifting the others.
        /// </summary>
        private void ExcelPrintDataForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, System.Collections.Generic.Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            int row;
            string cell = string.Empty;
            row = datum;
            Common.LogValue[] bufTemp;

            if (logValues.ContainsKey(262))
            {
                bufTemp = null;
                if (logValues.TryGetValue(262, out bufTemp))
                {
                    if (bufTemp != null)
                    {
                        // Reads exactly DAILY_REPORT_TOTAL_RECORD_COUNT entries, so each array
                        // must be at least that long, and entries whose bSet is false leave their
                        // cell empty. Record iCol lands in row iCol + 7, for example record 0 in
                        // row 7.
                        for (int iCol = 0; iCol < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++iCol)
                        {
                            if (bufTemp[iCol].bSet)
                            {
                                cell = OfficeOpenXml.ExcelCellBase.GetAddress(iCol + 7, row);
                                base.SetExcelText(ws, cell, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, bufTemp[iCol].avg);
                            }   // if (bufTemp[iCol].bSet) 
                        }
                    }
                }
            }
            ++row;

            if (logValues.ContainsKey(263))
            {
                bufTemp = null;
                if (logValues.TryGetValue(263, out bufTemp))
                {
                    if (bufTemp != null)
                    {
                        for (int iCol = 0; iCol < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++iCol)
                        {
                            if (bufTemp[iCol].bSet)
                            {
                                cell = OfficeOpenXml.ExcelCellBase.GetAddress(iCol + 7, row);
                                base.SetExcelText(ws, cell, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, bufTemp[iCol].avg);
                            }   // if (bufTemp[iCol].bSet) 
                        }
                    }
                }
            }
            ++row;

            if (logValues.ContainsKey(264))
            {
                bufTemp = null;
                if (logValues.TryGetValue(264, out bufTemp))
                {
                    if (bufTemp != null)
                    {
                        for (int iCol = 0; iCol < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++iCol)
                        {
                            if (bufTemp[iCol].bSet)
                            {
                                cell = OfficeOpenXml.ExcelCellBase.GetAddress(iCol + 7, row);
                                base.SetExcelText(ws, cell, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, bufTemp[iCol].avg);
                            }   // if (bufTemp[iCol].bSet) 
                        }
                    }
                }
            }
            ++row;

            if (logValues.ContainsKey(267))
            {
                bufTemp = null;
                if (logValues.TryGetValue(267, out bufTemp))
                {
                    if (bufTemp != null)
                    {
                        for (int iCol = 0; iCol < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++iCol)
                        {
                            if (bufTemp[iCol].bSet)
                            {
                                cell = OfficeOpenXml.ExcelCellBase.GetAddress(iCol + 7, row);
                                base.SetExcelText(ws, cell, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, bufTemp[iCol].avg);
                            }   // if (bufTemp[iCol].bSet) 
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills items with the trend column titles in slot order and returns their count, or -1
        /// when items is null. The second title follows ExcelExportTemplate's rules, except that a
        /// connected controller with recent_data[4] other than 0 or 1 adds no second title, which
        /// leaves three entries.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, System.Collections.Generic.List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add("LP");     // LP 증발압력
            if (!controller.IsConnected)
            {
                items.Add("HP/" + Res2Str("control_temper"));    // HP 응축압력 or 제어온도
            }
            else if (controller.recent_data[4] == 0)    //HP사용유무
            {
                items.Add("HP");    // HP 응축압력
            }
            else if (controller.recent_data[4] == 1)    //제어온도
            {
                items.Add(Res2Str("control_temper"));        // 제어온도
            }

            items.Add(Res2Str("discharge_temper"));    // 토출온도

            items.Add(Res2Str("op"));      // OP 오일압력

            return items.Count();
        }

        /// <summary>
        /// Maps a trend column index to its address; indexes outside 0 to 3 return ushort.MaxValue,
        /// which none of the four reported addresses uses.
        /// </summary>
        public System.UInt16 GetTrendDataItemAddress(int index)
        {
            ushort address = ushort.MaxValue;

            if (index == 0)
                address = 262;   // LP 증발압력
            else if (index == 1)
                address = 263;  // HP 응축압력
            else if (index == 2)
                address = 264;  // 토출온도
            else if (index == 3)
                address = 267;  // OP 오일압력

            return address;
        }

        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(System.Byte id, int index)
        {
            return null;
        }

        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            return false;
        }

        /// <summary>
        /// 200 is four 50-wide columns, the width that PrintLogData lays out per controller.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 200;
        }

        /// <summary>
        /// Draws one controller's printed block. A 30-high name row starts at top 70, the title row
        /// at 100 and the "measure" row at 120, each 20 high. The four address columns then start
        /// at top 140, at x offsets 0, 50, 100 and 150 from leftOffset.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller, System.Collections.Generic.Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int top = 70;
            int width = this.GetPrintPageWidth();

            this.DrawTextWithRect(controller.Name, g, this.mControllerNameFont, leftOffset, top, width, 30, this.mSFAlignmentCenter);
            top += 30;

            this.DrawTextWithRect(Res2Str("LP"), g, this.mNormalFont, leftOffset, top, 50, 20, this.mSFAlignmentCenter);
            // The second title is the combined one when disconnected, HP when recent_data[4] is 0
            // and control temperature when it is 1; any other value draws nothing in that cell.
            if (!controller.IsConnected)
                this.DrawTextWithRect("HP/" + Res2Str("control_temper"), g, this.mNormalFont, leftOffset + 50, top, 50, 20, this.mSFAlignmentCenter);
            else if (controller.recent_data[4] == 0)
                this.DrawTextWithRect("HP", g, this.mNormalFont, leftOffset + 50, top, 50, 20, this.mSFAlignmentCenter);
            else if (controller.recent_data[4] == 1)
                this.DrawTextWithRect(Res2Str("control_temper"), g, this.mNormalFont, leftOffset + 50, top, 50, 20, this.mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("discharge_temper"), g, this.mNormalFont, leftOffset + 100, top, 50, 20, this.mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("op"), g, this.mNormalFont, leftOffset + 150, top, 50, 20, this.mSFAlignmentCenter);
            top += 20;

            this.DrawTextWithRect(Res2Str("measure"), g, this.mTimeFont, leftOffset, top, 50, 20, this.mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("measure"), g, this.mTimeFont, leftOffset + 50, top, 50, 20, this.mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("measure"), g, this.mTimeFont, leftOffset + 100, top, 50, 20, this.mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("measure"), g, this.mTimeFont, leftOffset + 150, top, 50, 20, this.mSFAlignmentCenter);
            top += 20;
            int qualityTop = top;

            // bDoubleWidth is false for every column, so leftOffset steps by 50 each time and each
            // value column lines up under the title drawn at the same offset.
            bool bDoubleWidth = false;
            this.PrintLogDataItem(g, 262, logValues, leftOffset, top, bDoubleWidth, PageNo);
            leftOffset += bDoubleWidth ? 100 : 50;

            bDoubleWidth = false;
            this.PrintLogDataItem(g, 263, logValues, leftOffset, top, bDoubleWidth, PageNo);
            leftOffset += bDoubleWidth ? 100 : 50;

            bDoubleWidth = false;
            this.PrintLogDataItem(g, 264, logValues, leftOffset, top, bDoubleWidth, PageNo);
            leftOffset += bDoubleWidth ? 100 : 50;

            bDoubleWidth = false;
            this.PrintLogDataItem(g, 267, logValues, leftOffset, top, bDoubleWidth, PageNo);
        }

        /// <summary>
        /// A new detail view is built on each call, and InitializeUI has already run on it when it
        /// is returned.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            XProtocol.DetailView.BaseDetailView detailView = new XProtocol.DetailView.DV_SCCoolerStepPressureV557(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }


        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            // The fixed labels and value texts given here stay until UpdateUIForControllerItem
            // overwrites Value1Current to Value4Current and Value2Name from a packet.
            return new XControls.ControllerItem(controller.ConverterID,
                                                controller.ID,
                                                controller.Name,
                                                "LP",
                                                "-0Bar",
                                                "HP",
                                                "-0Bar",
                                                Res2Str("discharge_temper"),
                                                "-0℃",
                                                Res2Str("current_step"),
                                                "",
                                                4,
                                                false,
                                                false,
                                                false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Decodes values from one received packet by address and writes formatted text into item.
        /// Values are read as signed 16-bit, so negative readings print with a minus sign. The
        /// setting addresses 245 and 204 in the same packet choose the LP scale and the meaning of
        /// the second value.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] temp = new byte[2];
            short itemp;

            //LP
            itemp = Util.CalAddress.mGetConverterAddrToInt16(packet, 262);
            // When 245 is 0, LP is scaled by 0.01 with two decimals, so raw 345 gives 3.45Bar and
            // raw -50 gives -0.50Bar. Any other value uses 0.1 and one decimal, so 345 gives
            // 34.5Bar.
            if (Util.CalAddress.mGetConverterAddrToUInt16(packet, 245) == 0)   // 냉매압력(-1~9Bar)
                item.Value1Current = string.Format("{0:F2}Bar", itemp * 0.01);
            else                                                           // 냉매압력(-1~35Bar)
                item.Value1Current = string.Format("{0:F1}Bar", itemp * 0.1);
            //HP또는 제어수온1
            itemp = Util.CalAddress.mGetConverterAddrToInt16(packet, 263);
            // When address 204 is 0, the second value is labeled HP in Bar; otherwise it is
            // control temperature in ℃. Both use the 0.1 scale, so raw 123 shows 12.3.
            if (Util.CalAddress.mGetConverterAddrToUInt16(packet, 204) == 0)       // 응축압력
            {
                item.Value2Name = "HP";
                item.Value2Current = string.Format("{0:F1}Bar", itemp * 0.1);
            }
            else
            {
                item.Value2Name = Res2Str("control_temper");
                item.Value2Current = string.Format("{0:F1}℃", itemp * 0.1);    // 제어수온1
            }

            //토출온도
            itemp = Util.CalAddress.mGetConverterAddrToInt16(packet, 264);
            item.Value3Current = string.Format("{0:F1}℃", itemp * 0.1);

            // 계단 동작 상태
            itemp = Util.CalAddress.mGetConverterAddrToInt16(packet, 265);
            // Stages 0 and 4 map to fixed texts, while stages 1 to 3 show different text depending
            // on address 204. Any other stage value leaves Value4Current as it was.
            switch (itemp)
            {
                case 0:
                    item.Value4Current = Res2Str("waiting");
                    break;
                case 1:
                    if (Util.CalAddress.mGetConverterAddrToUInt16(packet, 204) == 0)       // 온도 설정 F(압력, 온도)
                        item.Value4Current = Res2Str("running");                         // 운전
                    else                                                                   // 온도값 설정
                        item.Value4Current = "25%";                                        // 25%
                    break;
                case 2:
                    if (Util.CalAddress.mGetConverterAddrToUInt16(packet, 204) == 0)       // 온도 설정 F(압력, 온도)
                        item.Value4Current = "40%";                                        // 40%
                    else                                                                   // 온도값 설정
                        item.Value4Current = "50%";                                        // 50%
                    break;
                case 3:
                    if (Util.CalAddress.mGetConverterAddrToUInt16(packet, 204) == 0)       // 온도 설정 F(압력, 온도)
                        item.Value4Current = "70%";                                        // 70%
                    else                                                                   // 온도값 설정
                        item.Value4Current = "75%";                                        // 75%
                    break;
                case 4:
                    item.Value4Current = "100%";
                    break;
            }

            // The running and warning flags come from the controller's stored state, not from this
            // packet. IsConnected is set because a packet arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Floor-plan display is passed to the shared FPP_SCDDC400STEPPRESSUREV456001 instance,
            // with the same panel, controller and packet.
            FPPProcess.FPP_SCDDC400STEPPRESSUREV456001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Starting or stopping is one ChangeBit request on address 255 with argument 1. bRun picks
        /// the value, and the run_handling text and the "Run"/"Stop" texts are passed along with
        /// it.
        /// </summary>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Run 스위치 변경
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 255, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {
        }
    }
}
