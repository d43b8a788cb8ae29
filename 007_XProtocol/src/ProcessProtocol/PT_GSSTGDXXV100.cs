/*
 * Turns the register map of one gas, TVOC, temperature and humidity controller into trend samples,
 * warnings, daily Excel sheets, printed pages, list items and ICT records. One shared instance
 * holds a polling block of 68 registers from 200 (function 3) and four measurement items. The gas
 * item at register 220 takes its label, scale and number format from the type code at register
 * 236, which UnitUpdate decodes into three fields that many methods refresh just before use.
 * Register 237 chooses whether TVOC or temperature and humidity are logged, shown and exported.
 * The Excel layout, Excel data, page width and printing all use the same per-item width rule (two
 * columns or 100 units with a setting value, one column or 50 without), so their columns stay
 * aligned.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using OfficeOpenXml;
using OfficeOpenXml.Style;

using System.Drawing;
using System.Windows;

using Common;
using XProtocol.DetailView;
using XControls;

using Util;

using Timer = System.Timers.Timer;



namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// The private constructor and Instance() give one object for every controller of this type, so
    /// the gas fields below are shared and reflect whichever byte data UnitUpdate read last.
    /// </summary>
    class PT_GSSTGDXXV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Label of the gas item at register 220; stays null until UnitUpdate reads a type code of
        /// 0, 1 or 2.
        /// </summary>
        string GasSensorType;
        /// <summary>
        /// Scale applied to the raw gas reading: 0.1 for NH3, 0.01 for H2S, 1 for CO.
        /// </summary>
        double GasMultiply;
        /// <summary>
        /// Composite format whose decimal places match GasMultiply; argument 0 is the scaled value
        /// and argument 1 the unit.
        /// </summary>
        string GasMultiplyStringConvert;

        /// <summary>
        /// Decodes the gas type code at register 236 into the three gas fields. A code other than
        /// 0, 1 or 2 leaves the fields as they were and still returns true; false comes back only
        /// when reading the register throws, and callers then skip their gas-dependent work.
        /// </summary>
        bool UnitUpdate(byte[] data)
        {
            try
            {
                Int16 nGasType = 0;

                nGasType = CalAddress.mGetConverterAddrToInt16(data, 236);

                // Code 1, for example, selects H2S with scale 0.01, so a raw reading of 125 is
                // later shown as 1.25.
                if (nGasType == 0)
                {
                    GasSensorType = "NH3";
                    GasMultiply = 0.1;
                    GasMultiplyStringConvert = "{0:F1}{1}";
                }
                else if (nGasType == 1)
                {
                    GasSensorType = "H2S";
                    GasMultiply = 0.01;
                    GasMultiplyStringConvert = "{0:F2}{1}";
                }
                else if (nGasType == 2)
                {
                    GasSensorType = "CO";
                    GasMultiply = 1;
                    GasMultiplyStringConvert = "{0}{1}";
                }

                return true;
            }
            catch (Exception)
            {

            }

            return false;
        }

        #region Singleton
        /// <summary>
        /// volatile keeps the unlocked null check in Instance from seeing a partly constructed
        /// object.
        /// </summary>
        static volatile PT_GSSTGDXXV100 _instance = null;
        static object syncRoot = new object();//同步用
        /// <summary>
        /// Singleton instance. CreateInstance 용도로 사용하라
        /// </summary>
        /// <returns></returns>
        public static PT_GSSTGDXXV100 Instance()
        {
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner test stops two threads that both passed the outer test from creating two
            // instances.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_GSSTGDXXV100();
                }
            }
            return _instance;
        }
        #endregion

        /// <summary>
        /// Builds the polling block and the four measurement items that every report, print and
        /// trend routine walks in this order, which fixes the column order gas, TVOC, temperature,
        /// humidity.
        /// </summary>
        private PT_GSSTGDXXV100()
        {
            _polling = new List<PollingItem>();
            // A single function 3 request covering registers 200 through 267.
            _polling.Add(new PollingItem()
            {
                Index = 1,
                Function = 3,
                StartAddress = 200,
                Quantity = 68
            });

            _mi = new List<MeasurementItem>();
            // Name is copied from GasSensorType at construction, before any UnitUpdate call, so
            // most code labelling the gas item reads GasSensorType directly when Address is 220.
            _mi.Add(new MeasurementItem()
            {
                Address = 220,
                Name = GasSensorType,
                Unit = "ppm",
                Multiply = 1,
                SettingAddress = 200,
                UseSettingValue = false
            });
            _mi.Add(new MeasurementItem()
            {
                Address = 221,
                Name = "TVOC",
                Unit = "ppm",
                Multiply = 1,
                SettingAddress = 200,
                UseSettingValue = false
            });
            // Temperature and humidity registers hold tenths, hence Multiply 0.1; a raw 253 means
            // 25.3.
            _mi.Add(new MeasurementItem()
            {
                Address = 223,
                Name = Res2Str("temper"),
                Unit = "℃",
                Multiply = 0.1,
                SettingAddress = 200,
                UseSettingValue = false
            });
            _mi.Add(new MeasurementItem()
            {
                Address = 224,
                Name = Res2Str("humi"),
                Unit = "%",
                Multiply = 0.1,
                SettingAddress = 200,
                UseSettingValue = false
            });
        }

        #region IProcessProtocolData members

        /// <summary>
        /// Builds the log text for a setting written to a register. Plain numeric settings print
        /// the value with its unit; enumerated registers turn their code into a word, and a code
        /// outside the listed ones, or an address not listed, yields an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string message = string.Empty;

            switch (address)
            {
                case 240:   //설정 가동온도최대
                case 241: //설정 가동온도최소
                case 242: //설정 설정목표온도
                case 243: //설정 설정입력냉방점
                case 244: //설정 설정입력냉방차
                case 245: //설정 설정입력난방점
                case 246: //설정 설정입력난방차
                case 247: //설정 설정도어히팅점
                case 255: //설정 Gas1연속상한치
                case 256: //설정 Gas1연속하한치
                case 257: //설정 TVOC연속상한치
                case 258: //설정 온도연속상한치
                case 259: //설정 습도연속상한치
                case 260: //설정 온도센서온도보정
                case 261: //설정 습도센서습도보정
                case 263: //설정 Gas1수식우하
                case 265: //설정 TVOC수식우하
                case 266: //설정 온도수식우하
                case 267: //설정 습도수식우하
                case 268: //설정 TH겸용공기질중우하
                    // value is printed as received, with no scaling applied in this method.
                    message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Zero means the sensor is switched off, so the word for unused replaces the
                // number.
                case 248:   //설정 Gas1센서사용여부
                case 249: //설정 TVOC센서사용여부
                case 252: //설정 온습도센서사용여부
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Codes 0 to 4 select total, gas, TVOC, temperature or humidity.
                case 232:  //설정 PM10CO2온도습도구분
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("total"));
                    else if (value == 1)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("gas"));
                    else if (value == 2)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "TVOC");
                    else if (value == 3)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));

                    break;

                // Same code meaning that UnitUpdate uses for the gas type.
                case 236:  //설정 Gas1Sensor구분값
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "NH3");
                    else if (value == 1)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "H2S");
                    else if (value == 2)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CO");
                    break;

                // This is the mode read by TrendDataLogging, ExportICTData and
                // UpdateUIForControllerItem: 1 means temperature and humidity, 2 means TVOC, 0
                // neither.
                case 237:  //설정 PM10CO2온습도주기
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temp_humi"));
                    else if (value == 2)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "TVOC");
                    break;

                // The same codes become the TVOC unit text in UpdateUIForControllerItem.
                case 238:  //설정 단위 gas와 tvoc단위
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "ppb");
                    else if (value == 1)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "ppm");
                    else if (value == 2)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "㎍");
                    break;

                // -201 marks an unused period; any other value prints as a number with its unit.
                case 251:   //설정 온습도센서주기값
                    if(value == -201)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                default:
                    break;
            }
            return message;
        }

        /// <summary>
        /// Expands the warning word at register 226 bit by bit into items keyed by bit number and
        /// returns how many were added, or -1 when items is null. The dictionary is cleared first
        /// so earlier warnings disappear. Example: a word of 0x0009 sets bits 0 and 3, adding the
        /// gas sensor communication and gas upper-limit entries and returning 2; bits 11 to 15 are
        /// not examined.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            int nWarningValue = CalAddress.mGetConverterAddrToUInt16(data, 226);

            //= : 0(Off),   1(On)
            if ((nWarningValue & 0x01) > 0)
                items.Add(0, Res2Str("gassensor_comm"));
            if ((nWarningValue >> 1 & 0x01) > 0)
                items.Add(1, Res2Str("tvocsensor_comm"));
            if ((nWarningValue >> 2 & 0x01) > 0)
                items.Add(2, Res2Str("th_sensor_comm"));
            if ((nWarningValue >> 3 & 0x01) > 0)
                items.Add(3, Res2Str("gas_upper"));
            if ((nWarningValue >> 4 & 0x01) > 0)
                items.Add(4, Res2Str("tvoc_upper"));
            if ((nWarningValue >> 5 & 0x01) > 0)
                items.Add(5, Res2Str("temper_max"));
            if ((nWarningValue >> 6 & 0x01) > 0)
                items.Add(6, Res2Str("humi_max"));
            if ((nWarningValue >> 7 & 0x01) > 0)
                items.Add(7, Res2Str("gassensor_expired"));
            if ((nWarningValue >> 8 & 0x01) > 0)
                items.Add(8, Res2Str("tvocsensor_expired"));
            if ((nWarningValue >> 9 & 0x01) > 0)
                items.Add(9, Res2Str("temp_humisensor_expired"));
            if ((nWarningValue >> 10 & 0x01) > 0)
                items.Add(10, "RTC");

            return items.Count();
        }

        /// <summary>
        /// Running here only means connected; the data bytes are not inspected.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if (controller.IsConnected)
                return true;
            return false;
        }

        /// <summary>
        /// Reports a warning when either byte of register 226 is nonzero, that is when the whole
        /// word is nonzero; a set bit from 11 to 15 therefore counts here even though
        /// CheckWarningData lists no item for it.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int nWarningAddress = CalAddress.mGetConverterAddressPos(226);

            if (data[nWarningAddress] > 0 || data[nWarningAddress + 1] > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds the latest sample to the trend accumulators. The gas reading is added whenever
        /// UnitUpdate succeeds, scaled by the just-decoded GasMultiply; the other slots are fed
        /// according to the mode at register 237, read as recent_data[37] because recent_data is
        /// indexed by address minus the polling start 200.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            if (UnitUpdate(controller.byte_recent_data))
            {
                AccumTrend(controller, 20, GasMultiply, 0);

                int tmpInt = controller.recent_data[37];
                if (tmpInt == 2)
                {
                    // TVOC is taken from byte_recent_data through the CDAB converter rather than
                    // from recent_data, and is added without a multiplier.
                    double TmpVal2 = CalAddress.mGetConverterAddrToUIntCDAB(controller.byte_recent_data, 200, 221);

                    AccumTrend_Value(controller, TmpVal2, 1);
                }
                else if (tmpInt == 1)
                {
                    // Offsets 23 and 24 are temperature and humidity in tenths, going into slots 2
                    // and 3.
                    AccumTrend(controller, 23, 0.1, 2);
                    AccumTrend(controller, 24, 0.1, 3);
                }
            }
        }

        /// <summary>
        /// Turns the accumulated samples into one statistics row per measurement item in _mi order,
        /// then clears the logging buffer and restarts the logging clock; clearing comes after the
        /// loop, so every call inside it sees the buffer as it was.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems list = new TrendLogItems(controller);

            int listIndex = 0;

            foreach (MeasurementItem mi in _mi)
            {
                if (mi.Address == 220)
                {
                    // The gas item rounds by GasMultiply as last decoded, since UnitUpdate is not
                    // called here; the optional setting value is recent_data at SettingAddress
                    // minus 200 scaled by 0.1, and 0 when the item has no setting.
                    StatTrendData(controller, list, mi.Address, listIndex, MultiplyToRoundNumber(GasMultiply), mi.UseSettingValue ? controller.recent_data[mi.SettingAddress - 200] * 0.1 : 0, mi.UseSettingValue);
                }
                else
                {
                    StatTrendData(controller, list, mi.Address, listIndex, MultiplyToRoundNumber(mi.Multiply), mi.UseSettingValue ? controller.recent_data[mi.SettingAddress - 200] * 0.1 : 0, mi.UseSettingValue);
                }
                listIndex++;
            }

            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return list;
        }

        /// <summary>
        /// Writes one controller's block into the daily sheet from column datum, then moves datum
        /// past it, so the next controller starts to the right. The advance happens even when
        /// UnitUpdate fails and nothing is drawn, keeping later blocks at their columns; any
        /// exception makes the method return false.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                if (UnitUpdate(controller.byte_recent_data))
                {
                    ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                    ExcelPrintDataForDaily(worksheet, datum, log);
                }

                // With the four constructor items, none using a setting value, datum grows by 4.
                foreach (MeasurementItem mi in _mi)
                {
                    if (mi.UseSettingValue)
                        datum += 2;
                    else
                        datum += 1;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Draws the header and borders of one controller block: row 4 merges the controller name
        /// across the block, row 5 names each item (merged over two columns when it has a setting),
        /// row 6 labels each column setting or measure, and rows 7 onward get the grid down to row
        /// 6 plus DAILY_REPORT_TOTAL_RECORD_COUNT. GetAddress takes the row first, then the column.
        /// </summary>
        protected void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            string temporary = string.Empty;

            if (ws == null)
                return;

            int column = 0;

            int endRow = 0;
            string cellString = string.Empty;

            int rangeCount = 0;

            foreach (MeasurementItem mi in _mi)
            {
                rangeCount += mi.UseSettingValue ? 2 : 1;
            }
            // rangeCount becomes the block width minus one, so datum + rangeCount is the last
            // column; four single-column items give 3. endRow holds this column number throughout
            // the method.
            rangeCount--;

            endRow = datum + rangeCount;
            cellString = ExcelCellBase.GetAddress(4, datum, 4, endRow);
            ws.Cells[cellString].Merge = true;
            //crenter
            SetExcelText(ws, cellString, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);
            //-----inner-----

            column = datum;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.Address == 220)
                    temporary = GasSensorType;
                else
                    temporary = mi.Name;

                // For an item with a setting value the pre-increment widens the merge to the next
                // column, and the column++ below then moves past both.
                cellString = ExcelCellBase.GetAddress(5, column, 5, mi.UseSettingValue ? ++column : column);
                ws.Cells[cellString].Merge = true;
                //crenter
                SetExcelText(ws, cellString, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, temporary);

                column++;
            }

            column = datum;
            foreach (MeasurementItem mi in _mi)
            {
                // The setting column comes first, left of its measure column, the same order
                // PrintLogData uses.
                if (mi.UseSettingValue)
                {
                    cellString = ExcelCellBase.GetAddress(6, column);
                    //crenter
                    SetExcelText(ws, cellString, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(column).Width = 9;
                    column++;
                }

                cellString = ExcelCellBase.GetAddress(6, column);
                //crenter
                SetExcelText(ws, cellString, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(column).Width = 9;
                column++;
            }

            //out-line
            endRow = datum + rangeCount;
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, endRow), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, endRow), ExcelBorderStyle.Thin);

            //in-line-left right
            endRow = datum + rangeCount;
            // Thin top and bottom edges across the whole block frame the item-name row.
            cellString = ExcelCellBase.GetAddress(5, datum, 5, endRow);
            ws.Cells[cellString].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellString].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //in-line-bottom
            endRow = datum;
            endRow += rangeCount;
            // A thin line under the row 6 labels separates them from the data rows.
            cellString = ExcelCellBase.GetAddress(6, datum, 6, endRow);

            ws.Cells[cellString].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //in-line-right
            endRow = datum;
            // Dotted right border on the first column from the label row down to the last data
            // row.
            cellString = ExcelCellBase.GetAddress(6, endRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, endRow);

            ws.Cells[cellString].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starting one before datum and adding each item's width puts endRow on each item's
            // last column, which gets a thin right border from row 5 down; for a two-column item
            // that column also gets a dotted left border dividing setting from measure.
            endRow = datum - 1;

            foreach(MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                    endRow += 2;
                else
                    endRow++;

                cellString = ExcelCellBase.GetAddress(5, endRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, endRow);
                ws.Cells[cellString].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if (mi.UseSettingValue)
                    ws.Cells[cellString].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            //in-line-bottom
            endRow = datum + rangeCount;
            int i;
            // Rows 7 up to the next-to-last data row get dotted bottoms; the last row's bottom
            // edge comes from the outline drawn above.
            for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cellString = ExcelCellBase.GetAddress(i + 7, datum, i + 7, endRow);
                ws.Cells[cellString].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Prints each item's logged values starting at its column, stepping by the same widths as
        /// the layout; nothing is written when the sheet or the log is null.
        /// </summary>
        protected void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            foreach (MeasurementItem mi in _mi)
            {
                ExcelPrintLogValues(ws, logValues, mi.Address, datum, mi.UseSettingValue);

                if (mi.UseSettingValue)
                    datum += 2;
                else
                    datum += 1;
            }
        }

        /// <summary>
        /// Builds the trend export template for one controller: one entry per measurement item,
        /// titled with GasSensorType for the gas item and the item name otherwise, holding a
        /// measure column and, for an item with a setting value, a setting column. UnitUpdate runs
        /// once per item, and an item is left out when it returns false.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        { 
            Common.ExcelDraw.ExcelTrendGroup UnitGroup = new Common.ExcelDraw.ExcelTrendGroup();
            UnitGroup.GroupTitle = controller.Name;  

            Common.ExcelDraw.ExcelTrenditems newTemplateItem = null;

            foreach (MeasurementItem mi in _mi)
            {
                if (UnitUpdate(controller.byte_recent_data))
                {
                    if (mi.UseSettingValue)
                    {
                        if (mi.Address == 220)
                        {
                            Common.ExcelDraw.ExcelTrenditem[] et =
                            {  
                                new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), mi.Address, false),
                                new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), mi.Address, true)
                            };
                               newTemplateItem = new Common.ExcelDraw.ExcelTrenditems(GasSensorType, et);
                        }
                        else
                        {
                            Common.ExcelDraw.ExcelTrenditem[] et =
                            {  
                                new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), mi.Address, false),
                                new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), mi.Address, true)
                            };

                                newTemplateItem = new Common.ExcelDraw.ExcelTrenditems(mi.Name, et);
                        }

                    }
                    else
                    {
                        if (mi.Address == 220)
                        {
                            Common.ExcelDraw.ExcelTrenditem[] et =
                            {  
                                new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), mi.Address, false)
                            };

                            newTemplateItem = new Common.ExcelDraw.ExcelTrenditems(GasSensorType, et);
                        }
                        else
                        {
                            Common.ExcelDraw.ExcelTrenditem[] et =
                            {  
                                new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), mi.Address, false)
                            };

                            newTemplateItem = new Common.ExcelDraw.ExcelTrenditems(mi.Name, et);
                        }
                    }

                    UnitGroup.list.Add(newTemplateItem);
                }
            }

            return UnitGroup;
        }

        /// <summary>
        /// Fills items with the trend item names in _mi order, using the current gas type for
        /// address 220, and returns the count, or -1 when items is null; if UnitUpdate fails, no
        /// names are added and 0 is returned.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            foreach (MeasurementItem mi in _mi)
            {
                if (UnitUpdate(controller.byte_recent_data))
                {
                    if (mi.Address == 220)
                        items.Add(GasSensorType);
                    else
                        items.Add(mi.Name);
                }
            }
            return items.Count();
        }

        /// <summary>
        /// Maps a trend index to its register address, returning 0xFFFF for an index at or beyond
        /// the item count.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            if(_mi.Count <= index)
                return 0xFFFF;
            return _mi[index].Address;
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
        /// Sums item widths in print units, 100 for an item with a setting value and 50 otherwise,
        /// so the four constructor items give 200.
        /// </summary>
        public int GetPrintPageWidth()
        { 
            int pageWidth = 0;

            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                    pageWidth += 100;
                else
                    pageWidth += 50;
            }

            return pageWidth;
        }

        /// <summary>
        /// Draws one controller's page block: the name across the full width at top 70 and 30 high,
        /// then an item-name row and a setting/measure row, each 20 high, so with these offsets the
        /// data starts at 140. Each item takes 100 units with a setting value and 50 without.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int totalWidthOffset = 0;
            int topOffset = 70; 
            int printWidth = GetPrintPageWidth(); 
            int ValSettingWidth = 50;
            int cellWidth = ValSettingWidth * 2;
            int labelHeight = 20;
            int titleHeight = 30;
      
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, printWidth, titleHeight, mSFAlignmentCenter);
            topOffset += titleHeight;

            //label index 1
            foreach (MeasurementItem mi in _mi)
            {
                // This item-name row is drawn only when UnitUpdate succeeds, while the later rows
                // are drawn in any case.
                if (UnitUpdate(controller.byte_recent_data))
                {
                    if (mi.UseSettingValue)
                    {
                        if (mi.Address == 220)
                        {
                            DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + totalWidthOffset, topOffset, cellWidth, labelHeight, mSFAlignmentCenter);
                            totalWidthOffset += cellWidth;
                        }
                        else
                        {
                            DrawTextWithRect(GasSensorType, g, mNormalFont, leftOffset + totalWidthOffset, topOffset, cellWidth, labelHeight, mSFAlignmentCenter);
                            totalWidthOffset += cellWidth;
                        }
                    }
                    else
                    {
                        if (mi.Address == 220)
                        {
                            DrawTextWithRect(GasSensorType, g, mNormalFont, leftOffset + totalWidthOffset, topOffset, ValSettingWidth, labelHeight, mSFAlignmentCenter);
                            totalWidthOffset += ValSettingWidth;
                        }
                        else
                        {
                            DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + totalWidthOffset, topOffset, ValSettingWidth, labelHeight, mSFAlignmentCenter);
                            totalWidthOffset += ValSettingWidth;
                        }
                    }
                }
            }
            // Reset so the second label row starts again at the left edge.
            topOffset += labelHeight;
            totalWidthOffset = 0;

            //label index 2
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + totalWidthOffset, topOffset, ValSettingWidth, labelHeight, mSFAlignmentCenter);
                    totalWidthOffset += ValSettingWidth;

                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + totalWidthOffset, topOffset, ValSettingWidth, labelHeight, mSFAlignmentCenter);
                    totalWidthOffset += ValSettingWidth;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + totalWidthOffset, topOffset, ValSettingWidth, labelHeight, mSFAlignmentCenter);
                    totalWidthOffset += ValSettingWidth;
                }
            }
            topOffset += labelHeight;

            //print data

            foreach (MeasurementItem mi in _mi)
            {
                // leftOffset itself is advanced here because the label rows no longer need it.
                PrintLogDataItem(g, mi.Address, logValues, leftOffset, topOffset, mi.UseSettingValue, PageNo);

                if (mi.UseSettingValue)
                    leftOffset += cellWidth;
                else
                    leftOffset += ValSettingWidth;
            }
        }


        // make detail window to show recent data
        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI is run before returning, so the caller receives a view with its UI
            // built.
            BaseDetailView dv = new DV_GSSTGDXXV100(controller);
            dv.InitializeUI();
            return dv;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Refreshes the gas fields first so the first value carries the current gas name; the
            // other texts are dash placeholders until real values arrive.
            UnitUpdate(controller.byte_recent_data);

            return new ControllerItem(controller.ConverterID, controller.ID,
                controller.Name, GasSensorType, "-ppm", "TVOC", "-ppm", Res2Str("temper"), "-℃", Res2Str("humi"), "-%", 4, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes one list item from a received packet. Register 238 gives the TVOC unit (ppb,
        /// ppm or ㎍, empty for any other code) and register 237 decides which values show: 0 hides
        /// values 2 to 4, 1 shows temperature and humidity, 2 shows TVOC, and any other code leaves
        /// visibility unchanged.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            UnitUpdate(packet);

            Int16 tmpInt;
            string tmpStr = string.Empty;

            tmpInt = CalAddress.mGetConverterAddrToInt16(packet, 238);
            if (tmpInt == 0)
                tmpStr = "ppb";
            else if (tmpInt == 1)
                tmpStr = "ppm";
            else if (tmpInt == 2)
                tmpStr = "㎍";


            tmpInt = CalAddress.mGetConverterAddrToInt16(packet, 237);
            if(tmpInt == 0)
            {
                item.IsShowValue2 = false;
                item.IsShowValue3 = false;
                item.IsShowValue4 = false;
            }
            else if (tmpInt == 1)
            {
                item.IsShowValue2 = false;
                item.IsShowValue3 = true;
                item.IsShowValue4 = true;
            }
            else if (tmpInt == 2)
            {
                item.IsShowValue2 = true;
                item.IsShowValue3 = false;
                item.IsShowValue4 = false;
            }

            tmpInt = CalAddress.mGetConverterAddrToInt16(packet, 220);
            // Example: a raw 125 with H2S (scale 0.01, format F2) becomes 1.25ppm; with NH3 (0.1,
            // F1) it becomes 12.5ppm.
            item.Value1Current = string.Format(GasMultiplyStringConvert, tmpInt * GasMultiply, "ppm");
            item.Value1Name = GasSensorType;

            // TVOC comes from controller.byte_recent_data rather than from packet, through the
            // CDAB converter.
            double tmpVal2 = CalAddress.mGetConverterAddrToUIntCDAB(controller.byte_recent_data, 200, 221);
            item.Value2Current = string.Format("{0}{1}", tmpVal2, tmpStr);


            // Temperature and humidity are signed tenths: a raw -15 shows as -1.5℃.
            tmpInt = CalAddress.mGetConverterAddrToInt16(packet, 223);
            item.Value3Current = string.Format("{0:F1}℃", tmpInt * 0.1);


            tmpInt = CalAddress.mGetConverterAddrToInt16(packet, 224);
            item.Value4Current = string.Format("{0:F1}%", tmpInt * 0.1);

            // Running and warning flags are copied from the controller; connected is set true
            // since a packet was received.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor plan updates go to the shared FPP process instance without handling specific
            // to this protocol.
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {

        }

        /// <summary>
        /// Writes the PC clock to the controller with a function 16 packet starting at register
        /// 200: hour, minute, second, day, month, year minus 2000 and weekday numbered 0 to 6 from
        /// Sunday. Nothing is sent when the packet builder returns null.
        /// </summary>
        public void SetClock(Controller controller)
        {
            DateTime currentTime = DateTime.Now;

            byte[] packet = GetFC16Packet(controller.ID, 200, new int[] {
                                                                            currentTime.Hour, 
                                                                            currentTime.Minute, 
                                                                            currentTime.Second, 
                                                                            currentTime.Day, 
                                                                            currentTime.Month, 
                                                                            currentTime.Year - 2000, 
                                                                            DayOfWeekToInt(currentTime.DayOfWeek)});

            if (packet == null)
                return;

            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }

        /// <summary>
        /// Sunday 0 through Saturday 6, the same numbering as the DayOfWeek enum; the final 0
        /// covers a value outside the enum.
        /// </summary>
        private int DayOfWeekToInt(DayOfWeek dow)
        {
            switch (dow)
            {
                case DayOfWeek.Sunday:
                    return 0;
                case DayOfWeek.Monday:
                    return 1;
                case DayOfWeek.Tuesday:
                    return 2;
                case DayOfWeek.Wednesday:
                    return 3;
                case DayOfWeek.Thursday:
                    return 4;
                case DayOfWeek.Friday:
                    return 5;
                case DayOfWeek.Saturday:
                    return 6;
            }
            return 0;
        }
        #endregion
        /// <summary>
        /// Emits ICT records only for a connected controller. Mode 1 at register 237 adds
        /// temperature (ES01) and humidity (ES02) from offsets 23 and 24 in tenths; mode 2 adds
        /// TVOC (ES13) through the CDAB converter. Separately, gas type 0 adds NH3 (ES04) scaled
        /// 0.1 and type 1 adds H2S (ES12) scaled 0.01, while type 2 (CO) adds no gas record. Each
        /// record copies stall_type when the key exists.
        /// </summary>
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            if (controller.IsConnected)
            {
                if (controller.recent_data[37] == 1)
                {
                    ICTData gas = new ICTData();
                    gas.EQPCode = ICTData.EQPCODE.ES01;
                    gas.EQPName = controller.Name;
                    gas.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                    // Example: a raw 253 gives Val1 of 25.3.
                    gas.Val1 = string.Format("{0:F1}", controller.recent_data[23] * 0.1);
                    gas.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); ;

                    if (controller.additional_List.ContainsKey("stall_type"))
                        gas.StallTypeCode = (string)controller.additional_List["stall_type"];

                    list.Add(gas);

                    ICTData temp = new ICTData();
                    temp.EQPCode = ICTData.EQPCODE.ES02;
                    temp.EQPName = controller.Name;
                    temp.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                    temp.Val1 = string.Format("{0:F1}", controller.recent_data[24] * 0.1);
                    temp.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); ;

                    if (controller.additional_List.ContainsKey("stall_type"))
                        temp.StallTypeCode = (string)controller.additional_List["stall_type"];

                    list.Add(temp);
                }
                else if (controller.recent_data[37] == 2)
                {
                    double TmpVal2 = CalAddress.mGetConverterAddrToUIntCDAB(controller.byte_recent_data, 200, 221);
                    ICTData tvoc = new ICTData();
                    tvoc.EQPCode = ICTData.EQPCODE.ES13;
                    tvoc.EQPName = controller.Name;
                    tvoc.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                    tvoc.Val1 = string.Format("{0}", TmpVal2);
                    tvoc.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); ;

                    if (controller.additional_List.ContainsKey("stall_type"))
                        tvoc.StallTypeCode = (string)controller.additional_List["stall_type"];

                    list.Add(tvoc);
                }

                if (controller.recent_data[36] == 0)//PM10CO2온습도구분 0 : NH3, 1 : H2S, 2 : CO
                {
                    ICTData nh3 = new ICTData();
                    nh3.EQPCode = ICTData.EQPCODE.ES04;
                    nh3.EQPName = controller.Name;
                    nh3.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                    nh3.Val1 = string.Format("{0:F1}", controller.recent_data[20] * 0.1);
                    nh3.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); ;

                    if (controller.additional_List.ContainsKey("stall_type"))
                        nh3.StallTypeCode = (string)controller.additional_List["stall_type"];

                    list.Add(nh3);
                }
                else if (controller.recent_data[36] == 1)
                {
                    ICTData h2s = new ICTData();
                    h2s.EQPCode = ICTData.EQPCODE.ES12;
                    h2s.EQPName = controller.Name;
                    h2s.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                    // Two decimals for H2S match its 0.01 scale: a raw 125 gives 1.25.
                    h2s.Val1 = string.Format("{0:F2}", controller.recent_data[20] * 0.01);
                    h2s.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); ;

                    if (controller.additional_List.ContainsKey("stall_type"))
                        h2s.StallTypeCode = (string)controller.additional_List["stall_type"];

                    list.Add(h2s);
                }
            }
        }

        /// <summary>
        /// Seeds stall_type with an empty string so later lookups find the key.
        /// </summary>
        public override void InitAdditionalData(Controller controller)
        {
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        /// <summary>
        /// Only stall_type keeps the given data; any other key is still stored, but with a null
        /// value. An existing key is overwritten and a new one added.
        /// </summary>
        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            object result = null;

            switch (key)
            {
                case "stall_type":
                    result = data;
                    break;
            }

            if (controller.additional_List.ContainsKey(key))
            {
                controller.additional_List[key] = result;
            }
            else
            {
                controller.additional_List.Add(key, result);
            }
        }

        /// <summary>
        /// Returns the stall_type text, or an empty string when the key is missing or is any other
        /// key; a stored null comes back as null.
        /// </summary>
        public override string GetAdditionalData(Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                object o = controller.additional_List[key];
                switch (key)
                {
                    case "stall_type":
                        return (string)o;
                }
            }

            return string.Empty;
        }
    }
}
