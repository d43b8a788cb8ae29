/*
 * Describes one controller type that reports six measurements and packs its alarm flags into two
 * status registers. The constructor fills two lists that every other method reads: a single
 * polling block and the six measurement items. The order of the measurement list fixes the trend
 * slot numbers, the Excel columns, the printed columns and the trend item indexes, so that order
 * has to stay the same everywhere. Incoming data is read by register address out of the byte array
 * or `controller.recent_data`. The class then turns it into history text, alarm lists, trend
 * statistics, daily-report cells, printed pages and status-board values.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using XControls;
using Util;
using Common;

using System.Windows.Shapes;
using System.Windows;
using System.Windows.Media;

using XLanguage;
using OfficeOpenXml;
using OfficeOpenXml.Style;

using System.Resources;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using XProtocol.FPPProcess;
using XProtocol.FPContainer;
using XProtocol.DetailView;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// 복합 MS6 Type
    /// </summary>
    public class PT_ST_MS6_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region >> singleton
        /// <summary>
        /// Shared instance, created on first use. It is marked volatile so that the unlocked null
        /// check in `Instance()` never sees a half-built object from another thread.
        /// </summary>
        private static volatile PT_ST_MS6_V100 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking. The outer test skips the lock once the instance exists, and the
        /// inner test stops two threads that both passed the outer test from each building one.
        /// </summary>
        public static PT_ST_MS6_V100 Instance()
        {
            if( _instance == null )
            {
                lock( syncRoot )
                {
                    if( _instance == null )
                        _instance = new PT_ST_MS6_V100();
                }
            }

            return _instance;
        }
        #endregion

        #region >> Private Constructor
        /// <summary>
        /// Runs once, from `Instance()`. Both lists it builds are read by every later call and are
        /// never changed after this point.
        /// </summary>
        private PT_ST_MS6_V100()
        {
            // A single read block covering addresses 200 through 267, which holds every address
            // this class reads, from 210 up to 264. Because the list has exactly one entry,
            // `GetPollingDataCount` returns -1 and `GetPollingData` returns null.
            _polling = new List<PollingItem>();
            _polling.Add( new PollingItem() { Index = 1, Function = 3, StartAddress = 200, Quantity = 68 } );

            // Each item's place in this list is also its trend slot, Excel column and print
            // column, and `TrendDataLogging` relies on the slots 0 to 5 in this order. No item
            // sets `UseSettingValue`, so each one takes a single column and `SettingAddress` is
            // never read.
            _mi = new List<MeasurementItem>();           
            // CO₂ sits at 210 and the next item at 212 because `TrendDataLogging` reads CO₂ as a
            // 32-bit value from two registers, 210 and 211.
            _mi.Add( new MeasurementItem()
            {
                Address = 210,
                Name = "CO₂",
                Unit = "ppm",
                Multiply = 1.0,
                SettingAddress = 200,
                UseSettingValue = false,
            } );
                        
            _mi.Add( new MeasurementItem()
            {
                Address = 212,
                Name = "온도",
                Unit = "℃",
                Multiply = 0.1,
                SettingAddress = 200,
                UseSettingValue = false,
            } );

            _mi.Add( new MeasurementItem()
            {
                Address = 213,
                Name = Res2Str("humi"),
                Unit = "%",
                Multiply = 0.1,
                SettingAddress = 200,
                UseSettingValue = false,
            } );

            _mi.Add( new MeasurementItem()
            {
                Address = 214,
                Name = "O₂",
                Unit = "%",
                Multiply = 0.01,
                SettingAddress = 200,
                UseSettingValue = false,
            } );

            // Illuminance also spans two registers, 215 and 216, so the next item starts at 217.
            _mi.Add( new MeasurementItem()
            {
                Address = 215,
                Name = "조도",
                Unit = "LUX",
                Multiply = 1.0,
                SettingAddress = 200,
                UseSettingValue = false,
            } );

            _mi.Add( new MeasurementItem()
            {
                Address = 217,
                Name = "일사량",
                Unit = "W/㎥",
                Multiply = 1.0,
                SettingAddress = 200,
                UseSettingValue = false,
            } );
        }
        #endregion

        #region >> IProcessProtocolData 인터페이스...
        /// <summary>
        /// 이력제어 항목에 명시할 문자열을 반환한다.
        /// </summary>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string GetControllingString( Controller controller, string itemName, string itemUnit, ushort address, double value )
        {
            // Any address that no case below handles returns this empty string. So do addresses
            // 223, 225 and 260 when their value is not one of the listed codes.
            var retVal = string.Empty;

            switch( address )
            {
                case 226:
                case 227:
                case 228:
                case 229:
                case 230:
                case 231:
                case 232:
                case 233:
                case 234:
                case 235:
                case 236:
                case 237:
                case 247:
                case 249:
                case 252:
                case 253:
                case 254:
                case 255:
                case 256:
                case 257:
                    // Plain numeric settings print the value followed by its unit. For example, an
                    // item named with unit "%" and value 25 ends in ": 25%".
                    retVal = string.Format( "{0} {1} : {2}{3}", itemName, Res2Str( "changed" ), value, itemUnit );
                    break;

                case 238:
                case 239:
                case 240:
                case 241:
                case 242:
                case 243:
                case 244:
                case 245:
                case 246:
                case 248:
                case 250:
                case 251:
                case 263:
                case 264:
                    // For these settings a value of 0 means the option is off, so the localized
                    // "unused" text is shown instead of "0" and the unit.
                    if( value == 0 )
                        retVal = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "unused" ) );
                    else
                        retVal = string.Format( "{0} {1} : {2}{3}", itemName, Res2Str( "changed" ), value, itemUnit );
                    break;


                // The value is a command code rather than a quantity. Codes 2 to 8 and anything
                // above 14 leave the result empty.
                case 223: // 원격제어모드
                    if( value == 0 )
                        retVal = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), "경보해제" );
                    else if (value == 1)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "공장초기화");
                    else if (value == 9)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "Co2센서 보정실행");
                    else if (value == 10)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "Co2센서 보정 중");
                    else if (value == 11)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "Co2센서 보정 완료");
                    else if (value == 12)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "O2센서 보정 실행");
                    else if (value == 13)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "O2센서 보정 중");
                    else if (value == 14)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "O2센서 보정 완료");
                    break;

                // Codes 0 to 5 name the measurement being calibrated, in the same order as the
                // items in `_mi`.
                case 225: // 보정계수
                    if (value == 0)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CO₂");
                    else if (value == 1)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "온도");
                    else if (value == 2)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "습도");
                    else if (value == 3)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "O₂");
                    else if (value == 4)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "조도");
                    else if (value == 5)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "일사량");
                    break;

                // Selects the kind of output signal: 0 gives "mA" and 1 gives "V".
                case 260: // 출력신호
                    if (value == 0)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "mA");
                    else if (value == 1)
                        retVal = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "V");
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// 경보항목을 확인한다.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public int CheckWarningData( Controller controller, byte[] data, Dictionary<int, string> items )
        {
            // Returns -1 without reading the data when there is no dictionary to fill. Otherwise
            // the dictionary is cleared first, so the keys added below can never clash with
            // earlier ones.
            if( items == null )
                return -1;

            items.Clear();

            // Register 220 holds one flag per bit. Bits 0 to 6 are sensor and communication faults
            // and bits 8 to 15 are low and high limit alarms, and each flag's key is its bit
            // number. For example, 0x0201 sets bits 0 and 9, which adds keys 0 and 9 and returns
            // 2.
            int value = CalAddress.mGetConverterAddrToUInt16(data, 220);
            if ((value & 1) > 0) items.Add(0, "온습도센서통신");
            if ((value >> 1 & 1) > 0) items.Add(1, "조도센서");
            if ((value >> 2 & 1) > 0) items.Add(2, "일사량센서");
            if ((value >> 3 & 1) > 0) items.Add(3, "CO2센서");
            if ((value >> 4 & 1) > 0) items.Add(4, "CO2센서통신");
            if ((value >> 5 & 1) > 0) items.Add(5, "O2센서");
            if ((value >> 6 & 1) > 0) items.Add(6, "O2센서통신");

            if ((value >> 8 & 1) > 0) items.Add(8, "CO2하한");
            if ((value >> 9 & 1) > 0) items.Add(9, "CO2상한");
            if ((value >> 10 & 1) > 0) items.Add(10, "온도하한");
            if ((value >> 11 & 1) > 0) items.Add(11, "온도상한");
            if ((value >> 12 & 1) > 0) items.Add(12, "습도하한");
            if ((value >> 13 & 1) > 0) items.Add(13, "습도상한");
            if ((value >> 14 & 1) > 0) items.Add(14, "O2하한");
            if ((value >> 15 & 1) > 0) items.Add(15, "O2상한");
            // The second register continues the numbering, so bit n here becomes key n + 16. Only
            // bits 0 to 5 are turned into entries.
            value = CalAddress.mGetConverterAddrToUInt16(data, 221);
            if ((value & 1) > 0) items.Add(16, "조도하한");
            if ((value >> 1 & 1) > 0) items.Add(17, "조도상한");
            if ((value >> 2 & 1) > 0) items.Add(18, "일사량하한");
            if ((value >> 3 & 1) > 0) items.Add(19, "일사량상한");
            if ((value >> 4 & 1) > 0) items.Add(20, "CO2센서 사용기한 만료");
            if ((value >> 5 & 1) > 0) items.Add(21, "O2센서 사용기한 만료");

            // The count of active alarms, which is 0 when no flag bit is set.
            return items.Count();
        }

        /// <summary>
        /// 컨트롤러의 운전상태를 확인한다.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsRunning( Controller controller, byte[] data )
        {
            // This type has no run or stop flag in its data, so it is always reported as running.
            return true;
        }

        /// <summary>
        /// 컨트롤러의 경보 상태를 확인한다.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsWarning( Controller controller, byte[] data )
        {
            // Gives the same yes or no answer as a non-empty result from `CheckWarningData`, but
            // reads the registers directly instead of building a dictionary.
            int value = CalAddress.mGetConverterAddrToUInt16(data, 220);
            // Register 221 counts as a warning whenever its value is nonzero, whichever of its
            // bits is set.
            if ((value&1)>0|| ((value>>1) &1)>0 || ((value >> 2) & 1) > 0 || ((value >> 3) & 1) > 0 || ((value >> 4) & 1) > 0 || ((value >> 5) & 1) > 0 || ((value >> 6) & 1) > 0 || ((value >> 8) & 1) > 0 || ((value >> 9) & 1) > 0 || ((value >> 10) & 1) > 0 || ((value >> 11) & 1) > 0 || ((value >> 12) & 1) > 0 || ((value >> 13) & 1) > 0 || ((value >> 14) & 1) > 0 || ((value >> 15) & 1) > 0 || CalAddress.mGetConverterAddrToUInt16(data, 221) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Adds one sample per measurement to the controller's trend buffer. The last argument is
        /// the slot, and it must match each item's index in `_mi`, because `SummaryTrendData` reads
        /// slots by that index.
        /// </summary>
        public void TrendDataLogging( Controller controller )
        {
            double value = 0.0;
            // CO₂ is read as a 32-bit value in CDAB word order from `byte_recent_data`, whose
            // first byte corresponds to address 200. It is stored unscaled, which matches its
            // multiplier of 1.0.
            value = CalAddress.mGetConverterAddrToUIntCDAB(controller.byte_recent_data, 200, 210);
            AccumTrend_Value(controller, value, 0);
            // Temperature, humidity and O₂ go through `AccumTrend` with the same multipliers that
            // their `_mi` entries carry: 0.1, 0.1 and 0.01.
            AccumTrend(controller, 12, 0.1, 1);
            AccumTrend(controller, 13, 0.1, 2);
            AccumTrend(controller, 14, 0.01, 3);            
            // Illuminance is also read as a 32-bit CDAB value, spanning addresses 215 and 216, and
            // is stored unscaled.
            value = CalAddress.mGetConverterAddrToUIntCDAB(controller.byte_recent_data, 200, 215);
            AccumTrend_Value(controller, value, 4);
            AccumTrend(controller, 17, 1.0, 5);
        }       
       
        /// <summary>
        /// Trend data를 집계한다.
        /// </summary>
        /// <returns></returns>
        public TrendLogItems SummaryTrendData( Controller controller )
        {
            // Builds one statistics entry per measurement and then clears the logging buffer. The
            // statistics have to be taken before the clear, because the clear discards the samples
            // they are computed from.
            TrendLogItems items = new TrendLogItems( controller );

            // `logitem` walks 0 to 5 in step with `_mi`, which matches the slots written by
            // `TrendDataLogging`. The setting value is taken from `recent_data` at `SettingAddress
            // - 200` and scaled by 0.1, but only when `UseSettingValue` is set. Here it never is,
            // so 0.0 is passed.
            int logitem = 0;
            foreach( var item in _mi )
            {
                // 집계를 추가한다.
                StatTrendData(controller, items, item.Address, logitem, MultiplyToRoundNumber(item.Multiply), item.UseSettingValue ? (double)controller.recent_data[item.SettingAddress - 200] * 0.1 : 0.0, item.UseSettingValue);
                ++logitem;
            }

            // 버퍼를 비운다.
            controller.ClearLoggingBuffer();

            // Starts the next collection period now that the buffer is empty.
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        #region >> Excel 저장...
        ///<summary>
        /// 컨트롤러의 현재데이타를 엑셀 Worksheet에 복사한다.
        /// </summary>
        /// <returns></returns>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // Draws the header, then the data cells, both starting at column `datum`.
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                // Moves the caller's column past this controller's block so that the next
                // controller starts right after it. This must follow the same width rule as
                // `ExcelBaseLayout` and `ExcelPrintDataForDaily`. With six single-column items,
                // `datum` advances by 6.
                foreach (var item in _mi)
                {
                    if (item.UseSettingValue)
                        datum = datum + 2;
                    else
                        datum = datum + 1;
                }
            }
            catch
            {
                // Any failure while writing the worksheet becomes false. If the failure happens
                // before the loop above, `datum` is left unchanged.
                return false;
            }

            return true;
        }
        #endregion

        #region >> Excel Export 양식 만들기...
        /// <summary>
        /// 컨트롤러의 parameter 를 엑셀 export 할 trend 양식으로 저장하여 반환한다.
        /// </summary>
        /// <returns></returns>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Repeats the names and addresses from `_mi` instead of reading them from it, so a
            // change to the constructor's list needs the same change here.
            ExcelDraw.ExcelTrendGroup group = new ExcelDraw.ExcelTrendGroup(controller.Name,
                                                                            new ExcelDraw.ExcelTrenditems("CO₂", 210) { horizontalWidth = 10.0 },
                                                                            new ExcelDraw.ExcelTrenditems("온도", 212) { horizontalWidth = 10.0 },
                                                                            new ExcelDraw.ExcelTrenditems(Res2Str("humi"), 213) { horizontalWidth = 10.0 },
                                                                            new ExcelDraw.ExcelTrenditems("O₂", 214) { horizontalWidth = 10.0 },
                                                                            new ExcelDraw.ExcelTrenditems("조도", 215) { horizontalWidth = 10.0 },
                                                                            new ExcelDraw.ExcelTrenditems("일사량", 217) { horizontalWidth = 10.0 }
                                                                            );

            return group;
        }
        #endregion  

        #region >> 일일보고서 Excel...
        /// <summary>
        /// `datum` is the first column of this controller's block, and rows are fixed. Row 4 holds
        /// the merged controller name, row 5 the item names, row 6 the "setting" and "measure"
        /// labels, and rows 7 to 6 + `DAILY_REPORT_TOTAL_RECORD_COUNT` the values.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int datumTemp = 0;
            string strAddress = string.Empty;

            // 합쳐진 Row 계산
            int cnt = 0;
            // `cnt` ends up as the block width minus one, so `datum + cnt` is its last column.
            // With six single-column items, `cnt` is 5.
            foreach (var item in _mi)
            { cnt += item.UseSettingValue ? 2 : 1; } 
            cnt -= 1;
            datumTemp = datum + cnt;


            // Merges row 4 across the whole block to hold the controller name.
            strAddress = ExcelCellBase.GetAddress(4, datum, 4, datumTemp);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10f, "", true,
                                         ref excelFontColor, ref excelCellColor,
                                         ExcelHorizontalAlignment.CenterContinuous,
                                         ExcelVerticalAlignment.Center,
                                         controllerName);

            datumTemp = datum;
            foreach (var item in _mi)
            {
                // The start column is read before `++datumTemp` runs, so an item with a setting
                // value merges two columns and any other item merges one. The `++datumTemp` at the
                // end of the loop then moves to the next item's first column.
                strAddress = ExcelCellBase.GetAddress(5, datumTemp, 5, item.UseSettingValue ? ++datumTemp : datumTemp);
                ws.Cells[strAddress].Merge = true;
                SetExcelText(ws, strAddress, 10f, "", false,
                                             ref excelFontColor, ref excelCellColor3,
                                             ExcelHorizontalAlignment.CenterContinuous,
                                             ExcelVerticalAlignment.Center,
                                             item.Name);
                ++datumTemp;
            }

            datumTemp = datum;
            // Writes the row 6 labels and sets each column to width 9. An item with a setting
            // value takes a "setting" column followed by a "measure" column.
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    strAddress = ExcelCellBase.GetAddress(6, datumTemp);
                    SetExcelText(ws, strAddress, 9f, "", false,
                                                 ref excelFontColor, ref excelCellColor6,
                                                 ExcelHorizontalAlignment.CenterContinuous,
                                                 ExcelVerticalAlignment.Center,
                                                 Res2Str("setting"));
                    ws.Column(datumTemp).Width = 9.0;
                    datumTemp++;
                }
                strAddress = ExcelCellBase.GetAddress(6, datumTemp);
                SetExcelText(ws, strAddress, 9f, "", false,
                                             ref excelFontColor, ref excelCellColor6,
                                             ExcelHorizontalAlignment.CenterContinuous,
                                             ExcelVerticalAlignment.Center,
                                             Res2Str("measure"));
                ws.Column(datumTemp).Width = 9.0;
                datumTemp++;
            }
            // Outter Border
            datumTemp = datum + cnt;
            // Draws a thin frame from row 4 down to the last value row, across every column of the
            // block.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, datumTemp), 
                                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datumTemp), 
                                ExcelBorderStyle.Thin);

            // 컨트롤러 명 Text 속성변경
            datumTemp = datum + cnt;
            strAddress = ExcelCellBase.GetAddress(5, datum, 5, datumTemp);
            ws.Cells[strAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;


            // 컨트롤러 명 BorderLine 그리기
            datumTemp = datum;
            datumTemp = datumTemp + cnt;
            strAddress = ExcelCellBase.GetAddress(6, datum, 6, datumTemp);
            ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            datumTemp = datum;
            // Gives the first column a dotted right edge from row 6 down. The loop below draws a
            // thin right edge over it when the first item is one column wide.
            strAddress = ExcelCellBase.GetAddress(6, datumTemp, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datumTemp);
            ws.Cells[strAddress].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starting one column to the left and adding each item's width lands on that item's
            // last column, where a thin right border is drawn from row 5 down. For example, with
            // `datum` = 4 the borders go on columns 4 through 9.
            datumTemp = datum - 1;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                    datumTemp += 2;
                else
                    datumTemp += 1;

                strAddress = ExcelCellBase.GetAddress(5, datumTemp, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datumTemp);
                ws.Cells[strAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

                if (item.UseSettingValue)
                    ws.Cells[strAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }


            // Dotted Border Line
            datumTemp = datum + cnt;
            // Dotted lines separate the value rows. The last row is left out because the outer
            // frame already draws its bottom edge.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                strAddress = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, datumTemp);
                ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each time slot's average into rows 7 onward in column `col`, skipping slots whose
        /// `bSet` is false. A missing address or a null array writes nothing. The array must hold
        /// at least `DAILY_REPORT_TOTAL_RECORD_COUNT` entries, or indexing throws.
        /// </summary>
        private void DrawCellData(ExcelWorksheet ws, Dictionary<ushort, LogValue[]> logValues, ushort address, int col)
        {
            if (logValues.ContainsKey(address))
            {
                LogValue[] logitem = null;
                // Even after `ContainsKey` is true, the stored array can be null, which is why it
                // is checked below.
                if (logValues.TryGetValue(address, out logitem))
                {
                    if (logitem != null)
                    {
                        string strAddress = string.Empty;

                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logitem[i].bSet)
                            {
                                strAddress = ExcelCellBase.GetAddress(7 + i, col);
                                SetExcelText(ws, strAddress, 8f, "", false,
                                                                ref excelFontColor, ref excelCellColor2,
                                                                ExcelHorizontalAlignment.CenterContinuous,
                                                                ExcelVerticalAlignment.Center,
                                                                logitem[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// `datum` is a copy here, so advancing it only affects this loop. `ExcelPrintData`
        /// advances the caller's column separately, using the same width rule.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            // Each item's log values go into its own column, in `_mi` order, and it is one column
            // per item because none uses a setting value.
            foreach (var item in _mi)
            {
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);      
                if (item.UseSettingValue)
                    datum = datum + 2;
                else
                    datum = datum + 1;
            }
        }
        #endregion  

        /// <summary>
        /// 이력데이터아이템 목록을 items에 채운다.
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public int GetTrendDataItems( Controller controller, List<string> items )
        {
            // Returns -1 when there is no list. Otherwise it fills the names in `_mi` order, so
            // index i here matches `GetTrendDataItemAddress(i)`.
            if( null == items ) return -1;
            items.Clear();

            foreach( var item in _mi )
            {
                items.Add( item.Name );
            }            
            return items.Count();
        }

        public ushort GetTrendDataItemAddress( int index )
        {
            // An index past the end returns 0xFFFF instead of throwing. A negative index still
            // throws from the `List` indexer.
            if( (_mi.Count <= index) ) return ( ushort )0xFFFF;
            return ( _mi[index].Address );
        }

        #region << Polling 관련...

        public int GetPollingDataCount()
        {
            // A single polling block is reported as -1 rather than 1, and with the one block built
            // in the constructor that is always the result.
            return ( _polling.Count == 1 ) ? -1 : _polling.Count;
        }

        // 기본 Polling 데이타
        public byte[] GetPollingData( byte id, int index )
        {
            // Builds a request only when there is more than one block and the index is in range.
            // In every other case, including the one-block list used here, it returns null.
            if( _polling.Count > 1 )
            {
                if( index < _polling.Count )
                    return MakePollingData( id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity );
                else
                    return null;
            }
            else
                return null;
        }
        #endregion

        public bool CheckRecvData( Controller controller, byte[] packet, int length )
        {
            // Always returns false, whatever the packet.
            return false;
        }
        #endregion

        #region >> Print 관련 함수 7.11수정.........
        /// <summary>
        /// Each column is 50 units wide, or 100 for an item with a setting value. The six
        /// single-column items give 300.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int totalWidth = 0;
            foreach( var item in _mi )
            {
                if( item.UseSettingValue )
                    totalWidth += 100;
                else
                    totalWidth += 50; 
            } 
            return totalWidth;
        }

        /// <summary>
        /// Lays out the page from the top. The controller-name box sits at y 70 and is 149 tall,
        /// the item-name row is at 219, the label row at 239, and the values start at 259. Every
        /// row spans the width from `GetPrintPageWidth`.
        /// </summary>
        public void PrintLogData( System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo )
        {
            int xStartOffset = 0;
            int curHeight = 70;
            int totalWidth = GetPrintPageWidth();
            int nWidth = 50;
            int nWidth2 = nWidth * 2;
            int nHeight = 20;
            int nControllerHeight = 149;

            // 컨트롤러 명 출력
            DrawTextWithRect( controller.Name, g, mControllerNameFont, leftOffset, curHeight, totalWidth, nControllerHeight, mSFAlignmentCenter );
            curHeight += nControllerHeight;


            // 첫번째줄 측정 항목 출력
            foreach( var item in _mi )
            {
                if( item.UseSettingValue )
                {
                    DrawTextWithRect( item.Name, g, mNormalFont, leftOffset + xStartOffset, curHeight, nWidth2, nHeight, mSFAlignmentCenter );
                    xStartOffset += nWidth2;
                }
                else
                {
                    DrawTextWithRect( item.Name, g, mNormalFont, leftOffset + xStartOffset, curHeight, nWidth, nHeight, mSFAlignmentCenter );
                    xStartOffset += nWidth;
                }
            }
            curHeight += nHeight;


            // 두번째 줄 1단위 측정 항목 출력
            xStartOffset = 0;
            foreach( var item in _mi )
            {
                if( item.UseSettingValue )
                {
                    DrawTextWithRect( Res2Str( "setting" ), g, mTimeFont, leftOffset + xStartOffset, curHeight, nWidth, nHeight, mSFAlignmentCenter );
                    xStartOffset += nWidth;
                    DrawTextWithRect( Res2Str( "measure" ), g, mTimeFont, leftOffset + xStartOffset, curHeight, nWidth, nHeight, mSFAlignmentCenter );
                    xStartOffset += nWidth;
                }
                else
                {
                    DrawTextWithRect( Res2Str( "measure" ), g, mTimeFont, leftOffset + xStartOffset, curHeight, nWidth, nHeight, mSFAlignmentCenter );
                    xStartOffset += nWidth;
                }
            }
            curHeight += nHeight;

            int startCurHeight = curHeight;

            // 각 각의 측정항목수치 출력
            foreach( var item in _mi )
            {
                // `leftOffset` is a copy, so moving it here only shifts each item's value column
                // to the right. It steps by the same 50 or 100 used in the header rows, which
                // keeps the values under their names.
                PrintLogDataItem( g, item.Address, logValues, leftOffset, curHeight, item.UseSettingValue, PageNo );

                if( item.UseSettingValue )
                    leftOffset += nWidth2;
                else
                    leftOffset += nWidth;
            }
        }
        #endregion

        #region >> Detail View 관련...
        /// <summary>
        /// Builds the detail view for this controller and calls `InitializeUI` before handing it
        /// back.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view = new DetailView.DV_ST_MS6_V100(controller);
            view.InitializeUI();
            return view;
        }

        /// <summary>
        /// 상황판 Controller Item 을 생성한다.
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public ControllerItem GetControllerItem( Controller controller )
        {
            // Sets up three status-board values, temperature, humidity and CO₂, with "-"
            // placeholders until data arrives. `UpdateUIForControllerItem` fills them in the same
            // order.
            return new ControllerItem( controller.ConverterID, controller.ID, controller.Name,
                                       Res2Str( "temper" ), "-℃",
                                       Res2Str( "humi" ), "-%",
                                       "CO₂", "-ppm",
                                       "", "",
                                       3, false, false, false );
        }

        /// <summary>
        /// 응답이 없을 때 Controller Item 을 초기화 한다.
        /// </summary>
        /// <param name="item"></param>
        public void NoReplyForControllerItem( ControllerItem item , Controller controller)
        {
            // Resets the item's shown values when the controller has not answered.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Temperature is read as a signed 16-bit value so that readings below zero show correctly,
        /// and it is scaled by 0.1, so a raw 235 shows "23.5℃". CO₂ here reads only address 210 as
        /// 16 bits, while the trend log reads it as 32 bits.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {             
            byte[] bytes = new byte[sizeof(short)];
            string strValue = string.Empty;

            // 온도
            item.Value1Current = string.Format("{0}℃", CalAddress.mGetConverterAddrToInt16(packet, 212) * 0.1);
            // 습도
            item.Value2Current = string.Format("{0}%", CalAddress.mGetConverterAddrToUInt16(packet, 213) * 0.1);
            // CO2
            item.Value3Current = string.Format("{0}ppm", CalAddress.mGetConverterAddrToUInt16(packet, 210));

            // The item is marked as running and connected whenever a packet arrives. The warning
            // flag is copied from `controller.IsWarning` rather than worked out from this packet.
            item.IsRunning = true;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        #endregion

        #region >> Floor Plan Panel 관련...
        /// <summary>
        /// Passes straight through to the shared `BaseFPPProcess` instance, which updates the
        /// floor-plan panel.
        /// </summary>
        public void UpdateFloorPlanPanel( XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet )
        {
            BaseFPPProcess.Instance.UpdateFPP( panel, controller, packet );
        }
        #endregion

        #region >> Detail View, 데이타 Convert 관련...
        /// <summary>
        /// Accepts run and stop requests and does nothing with them.
        /// </summary>
        public void RunControl( Controller controller, bool bRun )
        {
        }
        #endregion

        /// <summary>
        /// Accepts clock-setting requests and does nothing with them.
        /// </summary>
        public void SetClock( Controller controller )
        {
        }
    }
}
