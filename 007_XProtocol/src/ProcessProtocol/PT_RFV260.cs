/*
 * Turns the raw packets and setting writes of one controller type into operator messages, warning
 * lists, trend statistics, Excel daily-report columns, printed log pages and UI updates. Received
 * bytes are read at fixed offsets: byte 76 gives the run state, bytes 77 and 78 give the warning
 * bits, and words of controller.recent_data give temperatures and currents, scaled by 0.1.
 * TrendDataLogging accumulates max, min, sum and count in controller.loggingDataForStatus slots 0
 * to 3. SummaryTrendData turns those into TrendLogItems keyed 245 to 248 and then clears the
 * buffer. The same keys 245 to 248 link the trend item list, the Excel template, the report
 * columns and the printed columns, so they must change together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using XControls;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

/*
 열교환 / 증발 코일 Sensor
	국번 : 1
	제품 타입 : RFV260
	코일방식 : 일반방식 / 핫가스방식 / 히터방식
	Block 주소 100 ~ 199

	Block 주소 200 ~ 255 [Write용 중대형 600RT]
 */


namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Readings and statistics are read from and stored in the Controller passed to each method, so
    /// the one instance returned by Instance() can serve every controller of this type.
    /// </summary>
    public class PT_RFV260 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Holds the single shared instance; it is volatile so that the unlocked null test in
        /// Instance sees a reference that another thread published inside the lock.
        /// </summary>
        private static volatile PT_RFV260 _instance = null;
        /// <summary>
        /// Lock object used only by Instance, to serialize the first creation.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Creates the instance on first use with double-checked locking: the outer test skips the
        /// lock once the instance exists, and the inner test stops a second thread that passed the
        /// outer test at the same moment from creating another object.
        /// </summary>
        public static PT_RFV260 Instance()
        {
            if (_instance == null)
            {
                lock(syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_RFV260();
                }
            }

            return _instance;
        }

        #region 조작 메세지, 경고 데이터 생성
        //----------------------------------------------------------------------------
        // 운전 조작 메세지를 생성하여, 
        //----------------------------------------------------------------------------
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string message = string.Empty;
            // Picks the message format by the written address; an address with no case leaves
            // message empty, so the caller receives an empty string.
            switch (address)
            {
                // Plain numeric settings print the value followed by its unit, so value 5 with
                // unit "℃" gives the item name, the changed word and "5℃".
                case 202: case 203: case 204: case 205: case 214: case 215:
                case 219: case 220: case 221: case 223: case 225: case 226: case 227: case 228: 
                case 229: case 231: case 232: case 233:
                    message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // For these addresses a value of exactly 0 means the function is off, so the
                // unused word replaces the number; any other value is printed with its unit.
                case 200: case 201: case 206: case 207: case 211: case 212: case 213: case 216:
                case 230:
                    if (value == 0.0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Value 0 is shown with the stop text and any nonzero value with the literal start
                // word.
                case 208:
                    message = string.Format("{0} 변경 : {1}", itemName, value == 0.0 ? Res2Str("stop") : "기동");
                    break;
                // Which value shows as unused depends on ProtocolKey: -45.1 for RFV320001 and
                // -20.1 for every other key; the test is an exact double comparison, so only a
                // value equal to that literal matches.
                case 209:
                    if (controller.ProtocolKey.Equals("RFV320001"))
                    {
                        if (value == -45.1)
                            message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    else
                    {
                        if (value == -20.1)
                            message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // Same pattern as address 209, except that the marker for keys other than
                // RFV320001 is -10.1.
                case 210:
                    if (controller.ProtocolKey.Equals("RFV320001"))
                    {
                        if (value == -45.1)
                            message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    else
                    {
                        if (value == -10.1)
                            message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;

                case 217: // 자동
                    message = string.Format("{0} 변경 : {1}", itemName, value == 0.0 ? Res2Str("manual") : Res2Str("auto"));
                    break;
                case 218:
                    message = string.Format("{0} 변경 : {1}", itemName, value == 0.0 ? "사용안함" : Res2Str("used"));
                    break;

                // Exactly -10.1 produces a fixed text with no number; every other value prints
                // with its unit.
                case 222:
                    if (value == -10.1)
                        message = string.Format("{0} 변경 : 제상없음", itemName);
                    else
                        message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Maps the mode codes 0 to 4 to a word; a value outside 0 to 4 leaves message
                // empty, so the formatted result has nothing after the colon.
                case 224:
                    if (value == 0.0) message = Res2Str("natural");
                    else if (value == 1.0) message = Res2Str("heater");
                    else if (value == 2.0) message = "핫가스";
                    else if (value == 3.0) message = "전류제상";
                    else if (value == 4.0) message = Res2Str("temper");
                    message = string.Format("{0} 변경 : {1}", itemName, message);
                    break;

                // Only the unit word is chosen here and the number is printed unchanged, so 30
                // gives "30" plus the seconds word and 90 gives "90" plus the minutes word; a NaN
                // passes neither test and leaves message empty.
                case 235:
                    if (value < 60)
                        message = value.ToString() + Res2Str("sec");//"초";
                    else if (value >= 60)
                        message = value.ToString() + Res2Str("minute");//"분";
                    message = string.Format("{0} 변경 : {1}", itemName, message);
                    break;

                case 234:
                    message = string.Format("{0} 변경 : {1}", itemName, value == 0.0 ? Res2Str("stop") : Res2Str("run"));
                    break;

                // Address 255 uses the same manual/auto wording as 217.
                case 255:
                    message = string.Format("{0} 변경 : {1}", itemName, value == 0.0 ? Res2Str("manual") : Res2Str("auto"));
                    break;
            }
            return message;
        }

        //----------------------------------------------------------------------------
        // 경고 데이터를 파싱
        //----------------------------------------------------------------------------
        public int CheckWarningData(Controller controller, Byte[] data, Dictionary<int, string> items)
        {
            // A null dictionary returns -1 before data is read.
            if (items == null)
                return -1;

            // The dictionary is cleared first so that warnings from an earlier packet do not
            // remain.
            items.Clear();
            // Byte 78 holds eight warning bits, mapped to keys 0 to 7 from the lowest bit up, so
            // data must be at least 79 bytes long; for example data[78] = 0x41 adds keys 0 and 6.
            ushort offset = 78;
            if ((data[offset] & 0x01) > 0) items.Add(0, "제어센서이상");
            if ((data[offset] & 0x02) > 0) items.Add(1, "증발센서이상");
            if ((data[offset] & 0x04) > 0) items.Add(2, "콤프전류센서이상");
            if ((data[offset] & 0x08) > 0) items.Add(3, "팬전류센서이상");
            if ((data[offset] & 0x10) > 0) items.Add(4, "팬과전류센서이상");
            if ((data[offset] & 0x20) > 0) items.Add(5, "콤프과전류센서이상");
            if ((data[offset] & 0x40) > 0) items.Add(6, Res2Str("lp_alarm")/*"LP경고"*/);
            if ((data[offset] & 0x80) > 0) items.Add(7, Res2Str("alarm_low_temper")/*"저온경고"*/);

            // Byte 77 adds key 8 from bit 0 and key 9 from bit 1; its higher bits add no item.
            offset = 77;
            if ((data[offset] & 0x01) > 0) items.Add(8, Res2Str("alarm_high_temper")/*"고온경고"*/);
            // Key 9 is the same in both branches and only its text follows ProtocolKey, so callers
            // can rely on the key.
            if (controller.ProtocolKey == "RFV320001")
            {
                if ((data[offset] & 0x02) > 0) items.Add(9, Res2Str("hp_alarm")/*"HP경고"*/);
            }
            else
            {
                if ((data[offset] & 0x02) > 0) items.Add(9, Res2Str("supercooling_alarm")/*"과냉각경고"*/);
            }

            // Returns how many warnings were added, so the 0x41 example returns 2.
            return items.Count();
        }
        #endregion 조작 메세지, 경고 데이터 생성

        #region UpdateUIDataForUnit
        public bool CheckControllerIsRunning(Controller controller, Byte[] data)
        {
            // Running means bit 0 of byte 76 is set; the other bits of that byte are ignored.
            if ((data[76] & 0x01) > 0)    // 운전상태
                return true;

            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, Byte[] data)
        {
            // Any nonzero value in byte 77 or 78 counts as a warning, including bits of byte 77
            // that CheckWarningData turns into no item.
            if (data[78] > 0 || data[77] > 0)
                return true;

            return false;
        }

        #endregion UpdateUIDataForUnit

        #region Process Data ( logging, print, draw, export )
        /// <summary>
        /// Adds one sample per call to four running statistics; each raw word is scaled by 0.1, so
        /// 234 becomes 23.4. Slot 0 takes word 45, slot 1 word 46, slot 2 word 47 and slot 3 word
        /// 48.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value;

            // 제어온도
            value = controller.recent_data[45] * 0.1;

            // The first sample after a reset (count 0) seeds max, min and sum, because values left
            // from before may still be stored; later samples only widen max or min and add to sum.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = value;
                controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = value;
                if (value < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum += value;
            }
            // count is raised after the update, so the zero test above fires only for the first
            // sample.
            controller.loggingDataForStatus[0].count++;

            // 증발온도는 동작중일때만
            if (controller.recent_data[18] == 1)
            {
                // Slot 1 is updated only while word 18 equals 1; otherwise its count is set to 0.
                // The next such sample then re-seeds it, so the summary covers only the latest
                // unbroken stretch in which word 18 was 1.
                value = controller.recent_data[46] * 0.1;

                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = value;
                    controller.loggingDataForStatus[1].min = value;
                    controller.loggingDataForStatus[1].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = value;
                    if (value < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = value;
                    controller.loggingDataForStatus[1].sum += value;
                }
                controller.loggingDataForStatus[1].count++;
            }
            else
                controller.loggingDataForStatus[1].count = 0;

            // 콤프전류
            value = controller.recent_data[47] * 0.1;

            // Slots 2 and 3, like slot 0, are updated on every call whatever the run state.
            if (controller.loggingDataForStatus[2].count == 0)
            {
                controller.loggingDataForStatus[2].max = value;
                controller.loggingDataForStatus[2].min = value;
                controller.loggingDataForStatus[2].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = value;
                if (value < controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = value;
                controller.loggingDataForStatus[2].sum += value;
            }
            controller.loggingDataForStatus[2].count++;

            // 팬전류
            value = controller.recent_data[48] * 0.1;

            if (controller.loggingDataForStatus[3].count == 0)
            {
                controller.loggingDataForStatus[3].max = value;
                controller.loggingDataForStatus[3].min = value;
                controller.loggingDataForStatus[3].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[3].max) controller.loggingDataForStatus[3].max = value;
                if (value < controller.loggingDataForStatus[3].min) controller.loggingDataForStatus[3].min = value;
                controller.loggingDataForStatus[3].sum += value;
            }
            controller.loggingDataForStatus[3].count++;
        }

        /// <summary>
        /// Converts the accumulated statistics into trend items and then resets them, so it belongs
        /// after the samples of one period have been logged with TrendDataLogging. Slots with count
        /// 0 are skipped, so the address 246 item is missing when slot 1 got no sample in the
        /// period.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0.0;
            double min = 0.0;
            double avg = 0.0;
            TrendLogItems items = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // The average is sum divided by count, rounded to one decimal: a sum of 70.5 over
                // a count of 3 gives 23.5.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                // The fifth argument is the current setting from word 19, scaled by 0.1, and true
                // marks that this item carries a setting.
                items.AddTrendItem((ushort)245, max, avg, min, controller.recent_data[19] * 0.1, true);
            }
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);

                // The address 246 item has no setting, so it passes 0.0 and false.
                items.AddTrendItem((ushort)246, max, avg, min, 0.0, false);
            }
            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);

                // The settings for addresses 247 and 248 come from words 12 and 13.
                items.AddTrendItem((ushort)247, max, avg, min, controller.recent_data[12] * 0.1, true);
            }
            if (controller.loggingDataForStatus[3].count > 0)
            {
                max = controller.loggingDataForStatus[3].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avg = Math.Round(avg, 1);

                items.AddTrendItem((ushort)248, max, avg, min, controller.recent_data[13] * 0.1, true);
            }

            // The buffer is cleared only after all four slots have been read, and the period start
            // time is set to now for the next summary.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return items;
        }

        /// <summary>
        /// Writes one controller's block of seven report columns starting at column datum, then
        /// advances datum by 7 so the next controller follows it: datum 2 fills columns 2 to 8 and
        /// leaves datum at 9. Any exception returns false and leaves datum unchanged, because the
        /// increment runs after both calls.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForRFV260Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForRFV260Daily(worksheet, datum, log);
                datum += 7;
            }
            catch
            {
                return false;
            }
            return true;
        }

        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string groupName = controller.Name;
            ExcelDraw.ExcelTrendGroup items;
            // Describes the same four column groups for trend export: each item with a setting
            // gets a setting/measure pair on one address, flagged true and false, while address
            // 246 has a single measured column widened to 10.
            ExcelDraw.ExcelTrenditems[] itemArray = new ExcelDraw.ExcelTrenditems[]
            {
                new ExcelDraw.ExcelTrenditems(Res2Str("control_temper"),
                                            new ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)245, true),
                                            new ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)245, false)),
                new ExcelDraw.ExcelTrenditems("증발온도", (ushort)246) { horizontalWidth = 10 },
                new ExcelDraw.ExcelTrenditems("콤프전류",
                                            new ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)247, true),
                                            new ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)247, false)),
                new ExcelDraw.ExcelTrenditems("팬전류",
                                            new ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)248, true),
                                            new ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)248, false))
            };

            items = new ExcelDraw.ExcelTrendGroup(groupName, itemArray);
            return items;
        }
        #endregion Process Data ( logging, print, draw, export )

        #region Excel Export For Report
        // 항목별 15개의 Column을 차지함, 그리고 한 Column은 측정/설정값을 가진다.
        // 전체 출력은 dailyReport 멤버변수 DAILY_RECORD_COUNT 만큼 출력한다.
        // 그룹 단위로 출력하고 각 대상 Controller의 ProcessKey값으로 Print함수로 대입시킨다
        void ExcelBaseLayoutForRFV260Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, String controllerName)
        {
            // Rows 4 to 6 are headers and data rows start at 7; datum is a column index, and the
            // group occupies columns datum to datum + 6. A null worksheet draws nothing.
            if (ws == null) return;

            string address = String.Empty;
            int datum2;
            #region First Line - 열교환 제어
            // Row 4 merges all seven columns for the controller name.
            datum2 = datum + 6;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, datum2);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            // Row 5 puts each item's title over its columns: datum to datum+1, then datum+2 alone,
            // then datum+3 to datum+4 and datum+5 to datum+6.
            datum2 = datum;
            datum2 += 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, datum2);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("control_temper"));
            datum2 += 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum2);
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "증발온도");
            datum2 += 1;
            // Arguments are evaluated left to right, so the start column is read before datum2 +=
            // 1 runs; with datum2 = datum + 3 the merge spans datum+3 to datum+4 and datum2 stays
            // at datum + 4.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum2, 5, datum2 += 1);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor7, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "콤프전류");
            // One step on from datum+4 gives datum+5, and the same pattern then merges datum+5 to
            // datum+6.
            datum2 += 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum2, 5, datum2 += 1);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor8, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "팬전류");

            // 제어온도 항목 설정
            datum2 = datum;
            // Row 6 labels each column as setting or measure and fixes its width; datum+2 is the
            // only measure-only column and is set slightly wider, at 7.63.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum2);
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(datum2).Width = 6.63;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum2 += 1);
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(datum2).Width = 6.63;

            // 증발온도 항목 설정
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum2 += 1);
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(datum2).Width = 7.63;

            // 콤프전류 항목 설정
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum2 += 1);
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(datum2).Width = 6.63;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum2 += 1);
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(datum2).Width = 6.63;

            // 팬전류 항목 설정
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum2 += 1);
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(datum2).Width = 6.63;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum2 += 1);
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(datum2).Width = 6.63;

            #endregion 열교환 제어

            #region Cell Border - 구분을 위해 선을 그린다.
            datum2 = datum + 6;
            // A thin outline encloses the whole block, from row 4 down to the last data row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum),
                OfficeOpenXml.ExcelCellBase.GetAddress(4, datum2),
                OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum2),
                OfficeOpenXml.Style.ExcelBorderStyle.Thin
                );

            // 년월일이 구분되도록 선긋기
            datum2 = datum + 6;
            // Thin lines above and below row 5 separate the name row from the item titles, and the
            // titles from the setting/measure row.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, datum2);
            ws.Cells[address].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // 제어온도와 증발온도 사이 선긋기
            datum2 = datum;
            datum2 += 6;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, datum2);
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // The block first gets a dotted right edge from row 6 down; the thin right edges set
            // afterwards on each item's last column (datum+1, datum+2, datum+4, datum+6) replace
            // it there, so this order must stay.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum2);
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            // 각 항목당 뒤에 선긋기
            datum2 = datum + 1;
            // Thin right edges of the item groups from row 5 down: datum+1 here, then datum+2,
            // datum+4 and datum+6 below.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum2, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum2);
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            datum2 += 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum2, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum2);
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            datum2 += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum2, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum2);
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            datum2 += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum2, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum2);
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // The char result converts back to int, so datum2 is again datum + 6.
            datum2 = Convert.ToChar(datum + 6);
            // Dotted lines separate data rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT; the last
            // data row is bounded by the thin outline drawn above.
            for (int k = 0; k < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); k++)
            {
                // 항목구분선 그리기
                address = OfficeOpenXml.ExcelCellBase.GetAddress(k + 7, datum, k + 7, datum2);
                ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
            #endregion Cell Border
        }

        /// <summary>
        /// Fills data rows from the log arrays keyed 245 to 248 into the same columns the layout
        /// method labelled, with record m on row 7 + m. A missing or null key leaves its columns
        /// blank, and within an array only entries with bSet true are written.
        /// </summary>
        void ExcelPrintDataForRFV260Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;


            string address = string.Empty;
            int datum2;
            // datum2 starts at datum + 1, the measured column for address 245; datum itself holds
            // that item's setting.
            datum2 = datum; datum2 += 1;

            #region Cell Print Data
            if (logValues.ContainsKey(245))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(245, out values))
                {
                    if (values != null)
                    {
                        for (int m = 0; m < DAILY_REPORT_TOTAL_RECORD_COUNT; m++)
                        {
                            // Each array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT
                            // entries; a shorter one throws an index exception, which
                            // ExcelPrintData reports as false.
                            if (values[m].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(m + 7, datum);
                                // guide is written as the setting and avg as the measured value.
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[m].guide);

                                address = OfficeOpenXml.ExcelCellBase.GetAddress(m + 7, datum2);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[m].avg);
                            }
                        }
                    }
                }
            }

            // datum + 2 is the single measured column for address 246.
            datum2 += 1;
            if (logValues.ContainsKey(246))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(246, out values))
                {
                    if (values != null)
                    {
                        for (int m = 0; m < DAILY_REPORT_TOTAL_RECORD_COUNT; m++)
                        {
                            if (values[m].bSet)
                            {
                                // 증발온도는 측정값만
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(m + 7, datum2);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[m].avg);
                            }
                        }
                    }
                }
            }

            // datum + 3 and datum + 4 take the setting and measure for address 247.
            datum2 += 1;
            if (logValues.ContainsKey(247))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(247, out values))
                {
                    if (values != null)
                    {
                        for (int m = 0; m < DAILY_REPORT_TOTAL_RECORD_COUNT; m++)
                        {
                            if (values[m].bSet)
                            {
                                // 설정값
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(m + 7, datum2);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[m].guide);

                                // 측정값
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(m + 7, datum2 + 1);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[m].avg);
                            }
                        }
                    }
                }
            }

            // Steps two columns to pass the measure column just used, giving datum + 5 and datum +
            // 6 for address 248.
            datum2 += 2;
            if (logValues.ContainsKey(248))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(248, out values))
                {
                    if (values != null)
                    {
                        for (int m = 0; m < DAILY_REPORT_TOTAL_RECORD_COUNT; m++)
                        {
                            if (values[m].bSet)
                            {
                                // 설정값
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(m + 7, datum2);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[m].guide);

                                // 측정값
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(m + 7, datum2 + 1);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[m].avg);
                            }
                        }
                    }
                }
            }

            #endregion Cell Print Data
        }
        #endregion Excel Export For Report

        #region Trend Print, Excel Export, Trend View
        // trend view와 excel export에 출력될 그룹명과 항목개수를 반환
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // A null list returns -1; otherwise the list is refilled with four names in the order
            // GetTrendDataItemAddress uses for its indexes, and 4 is returned.
            if (items == null) return -1;

            items.Clear();
            items.Add(Res2Str("control_temper"));   // 제어온도
            items.Add("증발온도");                   // 증발코일온도
            items.Add("콤프전류");                   // 콤프전류
            items.Add("팬전류");                     // 팬전류

            return items.Count();
        }

        /// <summary>
        /// Maps index 0 to 3 onto addresses 245 to 248, in the same order as the names from
        /// GetTrendDataItems; any other index returns ushort.MaxValue.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = ushort.MaxValue;

            if (index == 0) address = 245;
            else if (index == 1) address = 246;
            else if (index == 2) address = 247;
            else if (index == 3) address = 248;

            return address;
        }


        #endregion Trend Print, Excel Export, Trend View

        #region --> FixedService Polling
        public int GetPollingDataCount()
        {
            // Dummy Polling Data
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }
        #endregion --> FixedService Polling

        #region CheckReceivePacketValidation
        public bool CheckRecvData(Controller controller, Byte[] packet, int length)
        {
            // Dummy check
            return false;
        }

        public int GetPrintPageWidth()
        {
            // 350 is the sum of the column widths drawn in PrintLogData: 100 + 50 + 100 + 100.
            return 350;
        }

        /// <summary>
        /// Draws one controller's block from y 70: a 30-high name row, a 20-high item title row and
        /// a 20-high setting/measure row, followed by the data rows that PrintLogDataItem draws.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {

            int topOffset = 70;
            int totalWidth = GetPrintPageWidth();

            // The name box spans the full page width returned by GetPrintPageWidth, so both must
            // change together.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, totalWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(Res2Str("control_temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("증발온도", g, mNormalFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("콤프전류", g, mNormalFont, leftOffset + 150, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("팬전류", g, mNormalFont, leftOffset + 250, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;

            // The setting/measure labels sit in 50-wide cells: a pair under the first item, one
            // measure under the second, then a pair under each of the last two.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            // 0x0000F5 to 0x0000F8 equal 245 to 248, the keys that the logging and export code
            // uses; the bool tells PrintLogDataItem whether the item has a setting column, which
            // address 246 does not.
            PrintLogDataItem(g, 0x0000F5, logValues, leftOffset, topOffset, true, PageNo);

            // leftOffset moves by each item's width (100, then 50, then 100) so the data lines up
            // under the titles drawn above.
            leftOffset += 100;
            PrintLogDataItem(g, 0x0000F6, logValues, leftOffset, topOffset, false, PageNo);

            leftOffset += 50;
            PrintLogDataItem(g, 0x0000F7, logValues, leftOffset, topOffset, true, PageNo);

            leftOffset += 100;
            PrintLogDataItem(g, 0x0000F8, logValues, leftOffset, topOffset, true, PageNo);
        }

        #endregion CheckPacketValidation

        #region GetDetailView
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            XProtocol.DetailView.BaseDetailView dv;
            // A new detail view is created on each call, and its UI is initialized before it is
            // returned.
            dv = new XProtocol.DetailView.DV_RFV260(controller, controller.Name);
            dv.InitializeUI();

            return dv;
        }
        #endregion GetDetailView

        #region GetControllerItem
        public ControllerItem GetControllerItem(Controller controller)
        {
            // The first value text is a fixed placeholder until UpdateUIForControllerItem writes a
            // reading.
            ControllerItem ci = new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("control_temper"), "-0℃", "", "", "", "", "", "", 1, false, false, false);

            return ci;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // 제어온도를 출력하도록 한다
            byte[] currentTempC = { packet[94], packet[93] };
            // Rebuilds the signed control temperature from packet bytes 93 and 94, with byte 93 as
            // the high byte; the bytes are swapped because BitConverter reads little-endian on
            // little-endian machines. For example 0xFF at 93 and 0x38 at 94 give -200, shown as
            // "-20.0℃".
            short convL = BitConverter.ToInt16(currentTempC, 0);
            item.Value1Current = String.Format("{0:F1}℃", convL * 0.1);
            // The run and warning flags come from the controller rather than this packet, so they
            // show whatever the controller last stored.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Any packet that reaches this method marks the item as connected.
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing is delegated to the shared FPP_RFV260001 instance, which gets the
            // same packet.
            XProtocol.FPPProcess.FPP_RFV260001.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion GetControllerItem

        public void RunControl(Controller controller, bool bRun)
        {
            // Sends the run or stop change through XProtocolManager.ChangeBit for address 236,
            // passing bRun as the new state and the run_handling text as the item name.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)236, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            // NoWrite..
        }
    }
}
