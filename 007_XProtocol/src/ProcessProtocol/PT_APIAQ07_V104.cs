/*
 * Serves one kind of controller that measures CO₂, VOC, humidity, temperature and PM over a
 * register-based protocol. It supplies the two read requests to poll and checks and joins their
 * replies. It decodes the joined registers into running and warning states, warning lists, tile
 * text and log messages for setting changes. A single shared instance is created on first use and
 * reused. The _mi measurement list drives trend logging, trend summaries, the Excel daily report
 * and the printed report, so all of them keep its order and its one-or-two-column width per item.
 * Register numbers are absolute, and code that reads controller.recent_data subtracts 200 from
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.ExcelDraw;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing;
using System.Windows.Controls;
using Util;
using XControls;

namespace XProtocol.ProcessProtocol
{
    public class PT_APIAQ07_V104 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Volatile so that a thread seeing a non-null reference after the unlocked check also sees
        /// a fully constructed instance; syncRoot serializes the creation itself.
        /// </summary>
        private static volatile PT_APIAQ07_V104 _instance = null;
        private static object syncRoot = new Object();

        //for singleton
        public static PT_APIAQ07_V104 Instance()
        {
            //Double checking
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // The second check inside the lock stops two threads that both passed the
                    // first check from each creating an instance.
                    if (_instance == null)
                        _instance = new PT_APIAQ07_V104();
                }
            }

            return _instance;
        }

        //constructor call code list initialization
        private PT_APIAQ07_V104()
        {
            // Two read requests with function code 3: registers 200–299 (100 of them) and 300–345
            // (46). Their order matters, because CheckRecvData uses controller.DataBufferingCount
            // as the index into this list to know which reply length to expect.
            _polling = new List<PollingItem>()
            {
                new PollingItem(){Index=1, Function=3, StartAddress=200, Quantity = 100},
                new PollingItem(){Index=2, Function=3, StartAddress=300, Quantity = 46},
            };

            // The order of this list fixes the trend slot index, the Excel and print column order
            // and the names returned by GetTrendDataItems. No item uses a setting value, so each
            // takes one report column. CO₂ at register 220 is read from recent_data[20].
            _mi = new List<MeasurementItem>()
            {
                new MeasurementItem(){Address=220, Name="CO₂", Unit="ppm", Multiply=1.0, SettingAddress=200, UseSettingValue=false},
                new MeasurementItem(){Address=231, Name="VOC", Unit="㎍/㎥", Multiply=1.0, SettingAddress=200, UseSettingValue=false},
                new MeasurementItem(){Address=222, Name=Res2Str("humi"), Unit="%", Multiply=1.0, SettingAddress=200, UseSettingValue=false},
                new MeasurementItem(){Address=223, Name=Res2Str("temper"), Unit="℃", Multiply=1.0, SettingAddress=200, UseSettingValue=false},
                new MeasurementItem(){Address=224, Name="PM1.0", Unit="㎍/㎥", Multiply=1.0, SettingAddress=200, UseSettingValue=false},
                new MeasurementItem(){Address=225, Name="PM2.5", Unit="㎍/㎥", Multiply=1.0, SettingAddress=200, UseSettingValue=false},
                new MeasurementItem(){Address=226, Name="PM10", Unit="㎍/㎥", Multiply=1.0, SettingAddress=200, UseSettingValue=false},
            };
        }

        #region Implementation of IProcessProtocolData
        /// <summary>
        /// Builds the log text for a write to one register, choosing the wording by address.
        /// Unlisted addresses, and coded registers given a value outside their listed codes, yield
        /// an empty string.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string str = string.Empty;
            
            switch(address)
            {
                // Plain numeric settings: the value is printed followed by the unit. For example,
                // value 25 with unit ℃ gives '<itemName> <changed text> : 25℃'.
                case 250:
                case 251:
                case 252:
                case 253:
                case 254:
                case 255:

                case 257:
                case 260:
                case 261:

                case 268:
                case 269:
                case 270:
                case 271:
                case 272:
                case 273:
                case 274:
                case 275:
                case 276:
                case 277:
                case 278:
                case 279:
                case 280:
                case 281:
                case 282:
                case 284:
                case 285:
                case 286:
                case 287:
                case 289:
                case 290:
                case 291:
                case 292:
                case 309:
                case 328:
                case 329:
                case 330:
                case 331:
                case 334:
                case 335:
                case 336:
                case 337:
                case 338:
                case 339:
                case 340:
                case 341:
                case 342:
                case 343:
                case 344:
                case 345:

                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 263:
                case 264:
                case 265:
                case 266:
                case 267:
                case 294:
                case 295:
                case 296:
                case 297:
                case 298:
                case 299:
                case 300:
                case 301:
                case 302:
                case 303:
                case 304:
                case 305:
                case 306:
                    // In this group zero is a sentinel meaning the setting is not used, so the
                    // unused text replaces the number and unit.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 307:
                case 308:
                    // These two use -10000 rather than zero as the not-used sentinel, so zero is
                    // shown as an ordinary value with its unit.
                    if (value == -10000)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 256:
                    // Operating mode: 0 maps to the manual text and 1 to the auto text.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;

                case 258:
                    // Fan speed codes 0–3 map to off, weak, middle and strong. For example, value
                    // 2 gives '<itemName> <changed text> : <middle_wind text>'.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("off"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("weak_wind"));
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("middle_wind"));
                    else if (value == 3)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("strong_wind"));
                    break;

                case 227:
                case 228:
                case 229:
                    // Five-level rating shared by addresses 227–229, from 0 for very good to 4 for
                    // very bad.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("very_good"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("good"));
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ordinary_circumstances"));
                    else if (value == 3)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("bad"));
                    else if (value == 4)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("very_bad"));
                    break;

                case 288:
                    // Used/unused flag. This same register 288 decides which values
                    // UpdateUIForControllerItem shows.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;

                case 324:
                case 325:
                case 326:
                case 327:
                    // Selects which fan, if any, is assigned: 0 is unused, 1 is ea_fan and 2 is
                    // circulation_fan.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ea_fan"));
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("circulation_fan"));
                    break;
            }

            return str;
        }

        /// <summary>
        /// Fills items with one entry per set warning bit of register 245, keyed by bit number, and
        /// returns the count, or -1 when items is null. Bits 0–14 are checked. For example, a
        /// register value of 0x0011 adds keys 0 (thermocouple1_temp_sensor) and 4 (iaq_sensor) and
        /// returns 2.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first keeps Add from throwing on keys left from an earlier call and keeps
            // earlier warnings out of the result.
            items.Clear();

            int state = CalAddress.mGetConverterAddrToUInt16(data, 245);

            if ((state & 0x01) > 0)
                items.Add(0, Res2Str("thermocouple1_temp_sensor"));

            if ((state >> 1 & 0x01) > 0)
                items.Add(1, Res2Str("thermocouple2_temp_sensor"));

            if ((state >> 2 & 0x01) > 0)
                items.Add(2, Res2Str("thermocouple3_temp_sensor"));

            if ((state >> 3 & 0x01) > 0)
                items.Add(3, Res2Str("static_pressure_sensor"));

            if ((state >> 4 & 0x01) > 0)
                items.Add(4, Res2Str("iaq_sensor"));

            if ((state >> 5 & 0x01) > 0)
                items.Add(5, Res2Str("iaq_sensor_com"));

            if ((state >> 6 & 0x01) > 0)
                items.Add(6, Res2Str("low_temper1"));

            if ((state >> 7 & 0x01) > 0)
                items.Add(7, Res2Str("low_temper2"));

            if ((state >> 8 & 0x01) > 0)
                items.Add(8, Res2Str("low_temper3"));

            if ((state >> 9 & 0x01) > 0)
                items.Add(9, Res2Str("high_temper1"));

            if ((state >> 10 & 0x01) > 0)
                items.Add(10, Res2Str("high_temper2"));

            if ((state >> 11 & 0x01) > 0)
                items.Add(11, Res2Str("high_temper3"));

            if ((state >> 12 & 0x01) > 0)
                items.Add(12, Res2Str("ea_fan"));

            if ((state >> 13 & 0x01) > 0)
                items.Add(13, Res2Str("circulation_fan"));

            if ((state >> 14 & 0x01) > 0)
                items.Add(14, Res2Str("heater"));

            return items.Count();
        }

        //가동, 정지 상태를 확인합니다.
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            // Register 249 holds status bits, and bit 1 (mask 0x02) means running. RunControl
            // writes to this same register.
            int state = CalAddress.mGetConverterAddrToUInt16(data, 249);

            return ((state & 0x02) > 0) ? true : false;
        }

        //경고 체크
        //false - no warning, true - warning
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            // Any nonzero value in register 245 counts as a warning. Because CheckWarningData
            // names only bits 0–14, a value whose only set bit is 15 makes this true while that
            // list stays empty.
            if (CalAddress.mGetConverterAddrToUInt16(data, 245) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds the current reading of each item to the running trend, using the item's position in
        /// _mi as its trend slot. Items with CheckUsing set are added only when the register at
        /// UseAddress equals UseValue.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            int index = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (item.CheckUsing)
                {
                    // recent_data is indexed from register 200, so both addresses are shifted by
                    // 200 before use.
                    if (controller.recent_data[item.UseAddress - 200] == item.UseValue)
                    {
                        AccumTrend(controller, item.Address - 200, item.Multiply, index);
                    }
                }
                else
                {
                    AccumTrend(controller, item.Address - 200, item.Multiply, index);
                }

                // index advances for skipped items too, so each item keeps the same slot number it
                // has in SummaryTrendData.
                index++;
            }
        }

        /// <summary>
        /// Turns the accumulated samples into a TrendLogItems record, with one statistic per item
        /// in _mi order, then resets the logging buffer.
        /// </summary>
        public TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            TrendLogItems log = new TrendLogItems(controller);

            int index = 0;
            foreach (MeasurementItem item in _mi)
            {
                // Unlike TrendDataLogging, this passes the absolute Address. When a setting value
                // is used, it is the raw register times 0.1, so 235 becomes 23.5. No item here
                // uses one, so 0 and false are passed.
                StatTrendData(controller, log, item.Address, index, MultiplyToRoundNumber(item.Multiply), item.UseSettingValue ? controller.recent_data[item.SettingAddress - 200] * 0.1 : 0, item.UseSettingValue);

                index++;
            }

            // The buffer clear and timestamp reset come only after every statistic is taken, so
            // the next period starts empty from this moment.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return log;
        }

        /// <summary>
        /// Draws the header and data block for this controller starting at column datum. It then
        /// advances datum past the columns used, so the next block starts to its right; with seven
        /// single-column items datum grows by 7. An exception from either drawing call returns
        /// false before datum moves.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                foreach (MeasurementItem item in _mi)
                {
                    if (item.UseSettingValue)
                        datum = datum + 2;
                    else
                        datum = datum + 1;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Lists the same seven addresses and names as _mi, in the same order, each with a width of
        /// 10, for trend export.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup group = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[]
            {
                new ExcelTrenditems("CO₂", 220){ horizontalWidth = 10},
                new ExcelTrenditems("VOC", 231){ horizontalWidth = 10},
                new ExcelTrenditems(Res2Str("humi"), 222){ horizontalWidth = 10},
                new ExcelTrenditems(Res2Str("temper"), 223){ horizontalWidth = 10},
                new ExcelTrenditems("PM1.0", 224){ horizontalWidth = 10},
                new ExcelTrenditems("PM2.5", 225){ horizontalWidth = 10},
                new ExcelTrenditems("PM10", 226){ horizontalWidth = 10},
            });

            return group;
        }

        #region Private Method
        //리포트 형식 기본 생성 method
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
            {
                return;
            }

            //temporary variable
            int datum2 = 0;
            string range = string.Empty;

            int rows = 0;

            foreach (MeasurementItem item in _mi)
            {
                // Counts columns: two for an item with a setting value, one otherwise.
                rows += item.UseSettingValue ? 2 : 1;
            }

            // Turned into an offset so that datum + rows is the last column. With seven
            // single-column items rows is 6, so datum 3 spans columns 3–9.
            rows--;

            datum2 = datum + rows;

            //Controller Name
            range = ExcelCellBase.GetAddress(4, datum, 4, datum2);
            ws.Cells[range].Merge = true;

            SetExcelText(ws, range, 10f, string.Empty, true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            datum2 = datum;

            //Item's Name (Column)
            foreach (MeasurementItem item in _mi)
            {
                // Despite their names, row1 and row2 hold the first and last column of the item's
                // name cell; a setting item merges two columns.
                int row1 = datum2;
                int row2 = 0;

                if (item.UseSettingValue)
                    row2 = ++datum2;
                else
                    row2 = datum2;

                range = ExcelCellBase.GetAddress(5, row1, 5, row2);
                ws.Cells[range].Merge = true;

                SetExcelText(ws, range, 10f, string.Empty, false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item.Name);

                datum2++;
            }

            datum2 = datum;

            //Row Title(Measurement, Setting)
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    // The setting label goes in the left column of a two-column item and the
                    // measure label in the next one. Each labelled column is set to width 9.
                    range = ExcelCellBase.GetAddress(6, datum2);

                    SetExcelText(ws, range, 9f, string.Empty, false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(datum2).Width = 9.0;

                    datum2++;
                }

                range = ExcelCellBase.GetAddress(6, datum2);

                SetExcelText(ws, range, 9f, string.Empty, false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(datum2).Width = 9.0;

                datum2++;
            }

            // The outer box runs from row 4 down to the last data row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across all of this controller's columns.
            datum2 = datum + rows;
            //외곽 테두리 모두 - DailyReport 영역에 적용됨
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, datum2), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum2), ExcelBorderStyle.Thin);

            datum2 = datum + rows;

            // Thin lines above and below the item-name row.
            range = ExcelCellBase.GetAddress(5, datum, 5, datum2);
            ws.Cells[range].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //Title(Measurement, Setting)를 감싼 Border (line 긋기)
            datum2 = datum;

            datum2 += rows;

            range = ExcelCellBase.GetAddress(6, datum, 6, datum2);
            ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //data layout
            datum2 = datum;

            // Dotted right edge on the first column, from the label row down through the data
            // rows.
            range = ExcelCellBase.GetAddress(6, datum2, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum2);
            ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starting one column to the left lets each step land on the item's last column. There
            // a thin right border separates it from the next item, and for a two-column item a
            // dotted left border splits setting from measure.
            datum2 = datum - 1;

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                    datum2 += 2;
                else
                    datum2++;

                range = ExcelCellBase.GetAddress(5, datum2, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum2);

                ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Thin;

                //설정값, 측정값
                if (item.UseSettingValue)
                    ws.Cells[range].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            datum2 = datum + rows;

            // Dotted lines go under each data row except the last, whose bottom edge comes from
            // the outer box.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                range = ExcelCellBase.GetAddress(i + 7, datum, i + 7, datum2);
                ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        //엑셀 쓰기
        private void DrawCellData(ExcelWorksheet ws, Dictionary<ushort, LogValue[]> logValues, ushort address, int col)
        {
            if (logValues.ContainsKey(address))
            {
                LogValue[] item = null;

                if (logValues.TryGetValue(address, out item))
                {
                    if (item != null)
                    {
                        string cell = string.Empty;

                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (item[i].bSet == true)
                            {
                                cell = ExcelCellBase.GetAddress(i + 7, col);

                                SetExcelText(ws, cell, 8, string.Empty, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes each item's values through ExcelPrintLogValues, stepping the column by one or two
        /// exactly as ExcelBaseLayout does, so the values line up under their labels. datum is a
        /// local copy here; ExcelPrintData advances its own.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
            {
                return;
            }

            if (logValues == null)
            {
                return;
            }

            foreach (MeasurementItem item in _mi)
            {
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);

                if (item.UseSettingValue)
                    datum = datum + 2;
                else
                    datum++;
            }
        }
        #endregion
        #endregion

        #region Implementation of IProcessProtcolData for System Manager
        //Trend Data(변화하는 데이터) Item들을 상속받은 클래스에서 정의하도록 한다.
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Names come in _mi order, so position i matches GetTrendDataItemAddress(i). Returns
            // the count, or -1 for a null list.
            if (items == null)
            {
                return -1;
            }

            items.Clear();

            foreach (MeasurementItem item in _mi)
            {
                items.Add(item.Name);
            }

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 65535 marks an index past the end of the list.
            if (_mi.Count <= index)
                return 65535;

            return _mi[index].Address;
        }

        //Polling Function Code와 Address를 채운다.
        public int GetPollingDataCount()
        {
            return _polling.Count;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            // Builds the request for one polling slot; an index at or past the end returns null.
            if (index < _polling.Count)
                return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);

            return null;
        }

        /// <summary>
        /// Accepts the two polling replies in order and joins them in the controller's buffer,
        /// returning true only when the second reply completes the set.
        /// controller.DataBufferingCount picks which request's length is expected: 100×2+5 = 205
        /// bytes for the first and 46×2+5 = 97 for the second. A reply of any other length clears
        /// the buffer, so collection restarts from the first request.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            //계산식 : quantity(byte length)+id+func+quantity+crc(2byte) = 실제 길이
            int dataLength = _polling[controller.DataBufferingCount].Quantity * 2 + 5;

            //first packet check
            if (controller.DataBufferingCount == 0)
            {
                if (length == dataLength)
                {
                    // The first reply is kept from its start, including the 3-byte header, while
                    // its 2 CRC bytes at the end are left out.
                    controller.BufferingData(packet, 0, length - 2);
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }
            else
            {
                //last packet check
                if (length == dataLength)
                {
                    // Later replies start at byte 3, skipping the id, function and byte-count
                    // header, so only their register data is added after the first block.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }

            return false;
        }

        /// <summary>
        /// Allows 50 units per single-column item and 100 per two-column item, which gives 350 for
        /// the seven items here.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int width = 0;

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                    width += 100;
                else
                    width += 50;
            }

            return width;
        }

        /// <summary>
        /// Draws the same layout as the Excel report onto a page. A controller name band 30 high
        /// sits at top 70, followed by a 20-high row of item names and a 20-high setting/measure
        /// row, with data rows starting at top 140. Column widths follow GetPrintPageWidth at 50
        /// per column.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int offsetRelative = 0;
            int topOffset = 70;
            int totalWidth = GetPrintPageWidth();

            //recalc by design
            int width = 50;
            int widthDouble = width * 2;
            int itemHeight = 20;
            int itemHeightTitle = 30;

            //Controller Name
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, totalWidth, itemHeightTitle, mSFAlignmentCenter);
            topOffset += itemHeightTitle;

            //Title Column
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + offsetRelative, topOffset, widthDouble, itemHeight, mSFAlignmentCenter);
                    offsetRelative += widthDouble;
                }
                else
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + offsetRelative, topOffset, width, itemHeight, mSFAlignmentCenter);
                    offsetRelative += width;
                }
            }

            //Title setting/measurement
            topOffset += itemHeight;
            // Reset so that the label row starts again at the left edge.
            offsetRelative = 0;

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + offsetRelative, topOffset, width, itemHeight, mSFAlignmentCenter);
                    offsetRelative += width;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + offsetRelative, topOffset, width, itemHeight, mSFAlignmentCenter);
                    offsetRelative += width;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + offsetRelative, topOffset, width, itemHeight, mSFAlignmentCenter);
                    offsetRelative += width;
                }
            }

            topOffset += itemHeight;

            //Row Data(List)
            foreach (MeasurementItem item in _mi)
            {
                // leftOffset itself moves for each item because PrintLogDataItem takes an absolute
                // x position, whereas the header loops used offsetRelative.
                PrintLogDataItem(g, item.Address, logValues, leftOffset, topOffset, item.UseSettingValue, PageNo);

                if (item.UseSettingValue)
                    leftOffset += widthDouble;
                else
                    leftOffset += width;
            }
        }
        #endregion

        #region Implementation of IProcessProtocolData for Other UIs
        public DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            // A new view is created and initialized on every call; nothing is cached here.
            BaseDetailView oem_second_floor = new DV_APIAQ07_V104(controller);
            oem_second_floor.InitializeUI();
            return oem_second_floor;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Placeholder text shown before the first reply. Its slots match the values
            // UpdateUIForControllerItem fills: temperature/humidity, CO₂, PM1.0/PM2.5 and PM10.
            return new ControllerItem(controller.ConverterID, controller.ID,
                controller.Name,
                string.Format("{0} / {1}", Res2Str("temper"), Res2Str("humi")), "-℃ / -%",
                "CO₂", "-ppm",
                "PM1.0/PM2.5", "-㎍/㎥/-㎍/㎥",
                "PM10", "-㎍/㎥"
                , 4, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            // Temperature at register 223 is read as signed so it can go below zero, and humidity
            // at 222 is read with its high bit ignored.
            item.Value1Current = string.Format("{0}℃ / {1}%", CalAddress.mGetConverterAddrToInt16(packet, 223), CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 222));
            // Register 288, the flag GetControllingString labels used/unused, hides slots 2–4 when
            // it is 0. When they are shown, slot 3 combines PM1.0 and PM2.5 from registers 224 and
            // 225.
            var flag = CalAddress.mGetConverterAddrToUInt16(packet, 288);

            if (0 == flag)
            {
                item.IsShowValue2 = false;
            }
            else
            {
                item.IsShowValue2 = true;
                item.Value2Current = string.Format("{0}ppm", CalAddress.mGetConverterAddrToUInt16(packet, 220));
            }

            if (0 == flag)
            {
                item.IsShowValue3 = false;
            }
            else
            {
                item.IsShowValue3 = true;
                item.Value3Current = string.Format("{0}-㎍/㎥ / {1}-㎍/㎥",
                    CalAddress.mGetConverterAddrToInt16(packet, 224),
                    CalAddress.mGetConverterAddrToInt16(packet, 225));
            }

            if (0 == flag)
            {
                item.IsShowValue4 = false;
            }
            else
            {
                item.IsShowValue4 = true;
                item.Value4Current = string.Format("{0}-㎍/㎥", CalAddress.mGetConverterAddrToInt16(packet, 226));
            }

            // Running is set on any reply rather than read from register 249, while the warning
            // flag comes from the controller's stored state.
            item.IsRunning = true;

            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Delegates to the shared floor-plan processor instance.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Asks the protocol manager to change the run state in register 249, the register
            // CheckControllerIsRunning reads, passing the log texts for run and stop.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 249, 2, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {
            DateTime lastSetTime = DateTime.Now;
            // Writes six consecutive registers from 200 with function 16: hour, minute, second,
            // day, month and the year minus 2000, so only the offset from 2000 is sent.
            byte[] packet = GetFC16Packet(controller.ID, 200, new int[] { lastSetTime.Hour,/*시*/ lastSetTime.Minute,/*분*/ lastSetTime.Second/*초*/, lastSetTime.Day,/*일*/ lastSetTime.Month,/*월*/ lastSetTime.Year - 2000/*년*/ });

            // Nothing is queued when no packet is built.
            if (packet == null)
                return;

            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }
        #endregion
    };
}
