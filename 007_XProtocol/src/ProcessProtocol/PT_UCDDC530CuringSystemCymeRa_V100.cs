/*
 * Implements the protocol for one curing-system controller model. It polls three holding-register
 * blocks that together cover addresses 200–442, reassembles the replies, and decodes run, warning
 * and measurement state from them. That data then feeds trend logs, Excel sheets, printed pages
 * and UI rows. GetPollingData builds frames in index order 0 to 2, and CheckRecvData must receive
 * the replies in that same order, because it chooses the expected length from how many replies the
 * controller has already buffered. The two measurement items built in the constructor drive every
 * trend, Excel and print loop, so all column math depends on their count and their UseSettingValue
 * flags. recent_data and AccumTrend are indexed by address minus 200, which matches the first
 * polled block's start address.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Common;
using Common.ExcelDraw;
using OfficeOpenXml.Style;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    class PT_UCDDC530CuringSystemCymeRa_V100 : BaseProcessProtocolData, IProcessProtocolData
    {


        #region Singleton Section
        /// <summary>
        /// Double-checked lock: the volatile field and the second null test inside the lock stop
        /// two threads that both saw null from each creating an instance.
        /// </summary>
        private static volatile PT_UCDDC530CuringSystemCymeRa_V100 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Returns the shared instance, creating it on the first call.
        /// </summary>
        public static PT_UCDDC530CuringSystemCymeRa_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UCDDC530CuringSystemCymeRa_V100();
                }
            }
            return _instance;
        }
        #endregion


        #region Protocol constructor
        public PT_UCDDC530CuringSystemCymeRa_V100()
            : base()
        {
            // The order of _mi fixes the trend index: temperature is index 0 and humidity is index
            // 1. Both items set UseSettingValue, so each takes a setting column and a measure
            // column in the Excel and print layouts, four columns in all.
            _mi = new List<MeasurementItem>();
            // Multiply 0.1 is the scale handed to AccumTrend. UpdateUIForControllerItem applies
            // the same 0.1 factor itself, so a raw 253 is displayed as 25.3.
            _mi.Add(new MeasurementItem { Address = 222, Name = Res2Str("temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 246, UseSettingValue = true });
            _mi.Add(new MeasurementItem { Address = 223, Name = Res2Str("humi"), Unit = "%", Multiply = 0.1, SettingAddress = 247, UseSettingValue = true });
        }
        #endregion

        #region Data message making section

        /// <summary>
        /// Builds the change-log text for a write to one register. The address decides whether
        /// value is shown as a number with its unit or as a localized word for an enumerated
        /// setting. Values are compared by exact equality, so a fractional or out-of-range value
        /// falls to the last branch of its group.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strContRes = string.Empty;

            switch (address)
            {
                // Plain numeric settings are always shown as name, the changed word, then the
                // value followed by itemUnit, with no special case for zero.
                case 259:
                case 260:
                case 262:
                case 263:
                case 264:
                case 265:
                case 273:
                case 279:
                case 280:
                case 281:
                case 282:
                case 287:
                case 289:
                case 300:
                case 311:
                case 312:
                case 317:
                case 318:
                case 319:
                case 320:
                case 321:
                case 322:
                case 323:
                case 324:
                case 360:
                case 361:
                case 362:
                case 365:
                case 366:
                case 367:
                case 368:
                case 369:
                case 370:
                case 371:
                case 381:
                case 382:
                case 384:
                case 385:
                case 387:
                case 388:
                case 390:
                case 391:
                case 393:
                case 394:
                case 396:
                case 397:
                case 399:
                case 400:
                case 402:
                case 403:
                case 405:
                case 406:
                case 408:
                case 409:
                case 411:
                case 412:
                case 414:
                case 415:
                case 417:
                case 418:
                case 420:
                case 421:
                case 423:
                case 424:
                case 426:
                case 427:
                case 429:
                case 430:
                case 432:
                case 433:
                case 435:
                case 436:
                case 438:
                case 439:
                case 441:
                case 442:
                    strContRes = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // On these addresses a zero value means the feature is off, so it is shown with
                // the "unused" word instead of 0 and a unit.
                case 267:
                case 268:
                case 269:
                case 270:
                case 271:
                case 272:
                case 302:
                case 303:
                case 304:
                case 326:
                case 327:
                case 328:
                case 329:
                case 330:
                case 331:
                case 332:
                case 333:
                case 334:
                case 335:
                case 341:
                case 342:
                case 343:
                    if (value == 0)
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else
                    {
                        strContRes = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // Zero is shown as the literal text LP rather than a resource string, and any
                // other value is printed as a number.
                case 274:
                    if (value == 0)
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "LP");
                    }
                    else
                    {
                        strContRes = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // Four-way mode: 0 is unused, 1 refrigeration, 2 curing, and any other value
                // ventilation.
                case 276:
                    if (value == 0)
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else if (value == 1)
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("refrigeration"));
                    }
                    else if (value == 2)
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("curing"));
                    }
                    else
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ventilation"));
                    }
                    break;
                // Uses the same words as 276 shifted down by one, with no unused state: 0 is
                // refrigeration, 1 curing, anything else ventilation. This is the register that
                // UpdateUIForControllerItem and SummaryTrendData read as the operating mode, and
                // value 2 there drops the temperature setting.
                case 277:
                    if (value == 0)
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("refrigeration"));
                    }
                    else if (value == 1)
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("curing"));
                    }
                    else
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ventilation"));
                    }
                    break;
                // 0 is shown as always, 1 as interlock2, and any other value as cycle.
                case 278:
                    if (value == 0)
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always"));
                    }
                    else if (value == 1)
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("interlock2"));
                    }
                    else
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    }
                    break;
                // Two states only: zero is unused and every non-zero value is cooling.
                case 283:
                    if (value == 0)
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    }
                    break;
                // 0 is unused, 1 natural, 2 heater, and 3 or any other value hotgas.
                case 284:
                    if (value == 0)
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else if (value == 1)
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    }
                    else if (value == 2)
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    }
                    else
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
                    }
                    break;
                // 0 is cycle, 1 time, and any other value comp_run_time.
                case 285:
                    if (value == 0)
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    }
                    else if (value == 1)
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    }
                    else
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                    }
                    break;
                // Zero is auto and every non-zero value is schedule.
                case 305:
                    if (value == 0)
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    }
                    else
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("schedule"));
                    }
                    break;
                // Four registers share one mapping for 0 through 6. Any other value, including 7,
                // a negative or a fraction, is labelled air_blow.
                case 313:
                case 314:
                case 315:
                case 316:
                    if (value == 0)
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else if (value == 1)
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    }
                    else if (value == 2)
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("curing_heating"));
                    }
                    else if (value == 3)
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    }
                    else if (value == 4)
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    }
                    else if (value == 5)
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_record"));
                    }
                    else if (value == 6)
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi_record"));
                    }
                    else
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("air_blow"));
                    }
                    break;
                // Only a value exactly equal to -20.1 is reported as unused. A raw integer
                // register can never equal it, so this branch only fires when the caller passes
                // the already scaled value.
                case 339:
                case 340:
                    if (value == -20.1)
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else
                    {
                        strContRes = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // Zero is manual and every non-zero value is interlock2.
                case 358:
                    if (value == 0)
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    }
                    else
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("interlock2"));
                    }
                    break;
                // Zero is stop and every non-zero value is auto_refrigeration.
                case 372:
                    if (value == 0)
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("stop"));
                    }
                    else
                    {
                        strContRes = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto_refrigeration"));
                    }
                    break;
            }
            // Stays empty when no case matched, so an address without a change-log format yields
            // "".
            return strContRes;
        }

        /// <summary>
        /// Decodes the warning words at 255 and 256 into items under fixed keys 0–15, so a key
        /// always names the same alarm. items is cleared first, and a null dictionary returns -1
        /// instead of a count. For example, word 255 = 0x0110 sets bits 4 and 8, adds key 0
        /// (th_sensor_comm) and key 4 (comp), and returns 2.
        /// </summary>
        public Int32 CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;
            items.Clear();

            // This word is tested on bits 4 through 14 only; bits 0–3 and 15 add no item.
            UInt16 errVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 255);
            if ((errVal >> 4 & 0x01) > 0)
                items.Add(0, Res2Str("th_sensor_comm"));
            if ((errVal >> 5 & 0x01) > 0)
                items.Add(1, Res2Str("fan_forward"));
            if ((errVal >> 6 & 0x01) > 0)
                items.Add(2, Res2Str("fan_reverse"));
            if ((errVal >> 7 & 0x01) > 0)
                items.Add(3, Res2Str("curing_heating"));
            if ((errVal >> 8 & 0x01) > 0)
                items.Add(4, Res2Str("comp"));
            if ((errVal >> 9 & 0x01) > 0)
                items.Add(5, Res2Str("lp"));
            if ((errVal >> 10 & 0x01) > 0)
                items.Add(6, Res2Str("hp"));
            if ((errVal >> 11 & 0x01) > 0)
                items.Add(7, Res2Str("op"));
            if ((errVal >> 12 & 0x01) > 0)
                items.Add(8, Res2Str("supercooling"));
            if ((errVal >> 13 & 0x01) > 0)
                items.Add(9, Res2Str("circulation_fan"));
            if ((errVal >> 14 & 0x01) > 0)
                items.Add(10, Res2Str("sterilization_light"));

            // In the second word only bits 1, 3, 4, 5 and 6 are tested, and their keys continue
            // from 11.
            errVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 256);
            if ((errVal >> 1 & 0x01) > 0)
                items.Add(11, Res2Str("lp_unstable"));
            if ((errVal >> 3 & 0x01) > 0)
                items.Add(12, Res2Str("low_temper"));
            if ((errVal >> 4 & 0x01) > 0)
                items.Add(13, Res2Str("high_temper"));
            if ((errVal >> 5 & 0x01) > 0)
                items.Add(14, Res2Str("low_humi"));
            if ((errVal >> 6 & 0x01) > 0)
                items.Add(15, Res2Str("high_humi"));

            // The count equals the number of tested bits that are set, since Clear ran first and
            // each key is added at most once.
            return items.Count();
        }

        /// <summary>
        /// The controller counts as running when mask 0x02 is set in the second byte at address
        /// 254's position. RunControl passes the same register 254 and bit number 1 to ChangeBit.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int addrs = Util.CalAddress.mGetConverterAddressPos(254);
            if ((data[addrs + 1] & 0x02) > 0) return true;
            else return false;

        }

        /// <summary>
        /// Reports a warning when any of the four bytes starting at address 255's position is
        /// nonzero. Those bytes hold the words 255 and 256 that CheckWarningData reads, including
        /// bits it does not map. So IsWarning can be true while CheckWarningData returns zero
        /// items.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int addrs = Util.CalAddress.mGetConverterAddressPos(255);
            if (data[addrs] > 0 || data[addrs + 1] > 0 ||
                data[addrs + 2] > 0 || data[addrs + 3] > 0)
            {
                return true;
            }
            else return false;

        }

        #endregion

        /// <summary>
        /// Adds one sample per measurement item to the trend accumulation. Address minus 200 is the
        /// item's offset in the polled data, and trendLogIndex is its position in _mi.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            int trendLogIndex = 0;
            foreach (MeasurementItem mi in _mi)
            {
                AccumTrend(controller, mi.Address - 200, mi.Multiply, trendLogIndex++);
            }
        }

        /// <summary>
        /// Builds one TrendLogItems from the accumulated samples and passes each item's current
        /// setting as its reference value. Only after every StatTrendData call does it clear the
        /// logging buffer and restart the logging window at the current time.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems newLog = new TrendLogItems(controller);

            int trendLogIndex = 0;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.Address == 222)
                {
                    // recent_data[77] is register 277, the operating mode. In mode 2 the
                    // temperature setting is replaced by 0 with UseSettingValue false, the same
                    // mode in which UpdateUIForControllerItem hides the temperature setting.
                    if (controller.recent_data[77] == 2)
                    {
                        StatTrendData(controller, newLog, mi.Address,
                            trendLogIndex, 1, 0, false);
                    }
                    else
                    {
                        // The setting is read at SettingAddress minus 200: index 46 for
                        // temperature (register 246) and index 47 for humidity (register 247).
                        StatTrendData(controller, newLog, mi.Address,
                            trendLogIndex, 1, controller.recent_data[mi.SettingAddress - 200], mi.UseSettingValue);
                    }
                }
                else
                {
                    StatTrendData(controller, newLog, mi.Address, 
                        trendLogIndex, 1, controller.recent_data[mi.SettingAddress - 200], mi.UseSettingValue);
                }
                trendLogIndex++;
            }

            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return newLog;
        }

        /// <summary>
        /// Writes one controller's daily block starting at column datum, then advances datum by the
        /// columns it used so the next controller starts right after. Each item with a setting uses
        /// 2 columns and any other item 1, which is 2 + 2 = 4 here. On any exception it returns
        /// false and leaves datum unchanged, because the increment is the last step in the try.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                int totalRowCount = 0;
                foreach (MeasurementItem mi in _mi)
                {
                    if (mi.UseSettingValue)
                        totalRowCount += 2;
                    else
                        totalRowCount++;
                }

                datum += totalRowCount;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lists the log series for export under the controller's name. Each item gets a measure
        /// series, plus a setting series on the same address with the flag set to true when it has
        /// a setting, in that order.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup excelTrendGroup = new ExcelTrendGroup();

            excelTrendGroup.GroupTitle = controller.Name;
            ExcelTrenditems item = null;

            foreach(MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    item = new ExcelTrenditems(mi.Name, new[]{ new ExcelTrenditem(Res2Str("measure"), mi.Address, false),
                    new ExcelTrenditem(Res2Str("setting"), mi.Address, true)});
                }
                else
                {
                    item = new ExcelTrenditems(mi.Name, new[] { new ExcelTrenditem(Res2Str("measure"), mi.Address, false) });
                }
                excelTrendGroup.list.Add(item);
            }
            return excelTrendGroup;
        }

        #region Excel Print
        /// <summary>
        /// Draws the header and grid for one controller block, with datum as the first column. Row
        /// 4 holds the merged controller name, row 5 the item names, row 6 the setting and measure
        /// labels, and rows 7 onward the data that ExcelPrintDataForDaily fills. A null worksheet
        /// draws nothing.
        /// </summary>
        private void ExcelBaseLayoutForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int columnNum = 0;
            string address = string.Empty;

            int totalRowCount = 0;
            foreach (MeasurementItem mi in _mi)
            {
                totalRowCount += mi.UseSettingValue ? 2 : 1;
            }
            // After the decrement, totalRowCount is the offset of the block's last column from
            // datum, not a row count. With two setting items it is 4 - 1 = 3, so the block spans
            // datum to datum + 3.
            totalRowCount--;
            columnNum = datum + totalRowCount;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, columnNum);
            ws.Cells[address].Merge = true;

            SetExcelText(ws, address, 10f, string.Empty, true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);
            columnNum = datum;
            foreach (MeasurementItem mi in _mi)
            {
                // The += in the fourth argument runs after the second argument has been read, so a
                // setting item merges two columns. With datum 2, item one merges 2–3, the loop's
                // increment moves to 4, and item two merges 4–5.
                address = OfficeOpenXml.ExcelCellBase.GetAddress(
                    5, columnNum,
                    5, mi.UseSettingValue ? columnNum += 1 : columnNum);
                ws.Cells[address].Merge = true;
                SetExcelText(ws, address, 10f, string.Empty, false, ref excelFontColor, ref excelCellColor3,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, mi.Name);
                columnNum++;
            }
            columnNum = datum;
            foreach (MeasurementItem mi in _mi)
            {
                // Within each pair, the setting label goes left of the measure label, the same
                // order PrintLogData uses.
                if (mi.UseSettingValue)
            {
                    address = OfficeOpenXml.ExcelCellBase.GetAddress(
                        6, columnNum);
                    SetExcelText(ws, address, 9f, string.Empty, false,
                        ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                         Res2Str("setting"));
                    ws.Column(columnNum).Width = 9;
                    columnNum++;
                }
                
                address = OfficeOpenXml.ExcelCellBase.GetAddress(
                    6, columnNum);
                SetExcelText(ws, address, 9f, string.Empty, false,
                    ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                     Res2Str("measure"));
                ws.Column(columnNum).Width = 9;
                columnNum++;
                
            }

            //  Border
            columnNum = datum + totalRowCount;
            // Thin outline from row 4 down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across all
            // of the block's columns.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(
                4, datum),
                OfficeOpenXml.ExcelCellBase.GetAddress(
                4, columnNum),
                OfficeOpenXml.ExcelCellBase.GetAddress(
                6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                OfficeOpenXml.ExcelCellBase.GetAddress(
                6 + DAILY_REPORT_TOTAL_RECORD_COUNT, columnNum),
                ExcelBorderStyle.Thin);

            //  Border 2
            columnNum = datum + totalRowCount;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(
                5, datum, 
                5, columnNum);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //  Border Under
            columnNum = datum;
            columnNum += totalRowCount;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(
                6, datum,
                6, columnNum);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //  Border Right
            columnNum = datum;
            // Dotted right edge on the first column only, splitting the first item's setting and
            // measure columns. The loop below draws the same splits as dotted left edges.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(
                6, columnNum,
                6 + DAILY_REPORT_TOTAL_RECORD_COUNT, columnNum);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            //  Border header left side
            columnNum = datum - 1;
            // columnNum starts one left of datum and grows by each item's width, so it lands on
            // each item's last column (datum + 1, then datum + 3 here). That column gets a thin
            // right edge from row 5 to the bottom.
            foreach (MeasurementItem mi in _mi)
            {
                columnNum += mi.UseSettingValue ? 2 : 1;
                address = OfficeOpenXml.ExcelCellBase.GetAddress(
                    5, columnNum,
                    6 + DAILY_REPORT_TOTAL_RECORD_COUNT, columnNum);
                ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if(mi.UseSettingValue)
                    ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            //  Border 
            columnNum = datum + totalRowCount;
            // Dotted lines go under rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT. The last
            // data row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, is closed by the outline instead.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = OfficeOpenXml.ExcelCellBase.GetAddress(
                    i + 7, datum,
                    i + 7, columnNum);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each item's log values from its first column, advancing by the same 2 or 1 widths
        /// as the header so values sit under their labels. A null worksheet or null log returns
        /// without writing. datum is a local copy here, and ExcelPrintData advances the caller's
        /// value separately.
        /// </summary>
        private void ExcelPrintDataForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            foreach (MeasurementItem mi in _mi)
            {
                ExcelPrintLogValues(ws, logValues, mi.Address, datum, mi.UseSettingValue);
                if(mi.UseSettingValue)
                    datum+=2;
                else
                datum++;
            }
        }

        #endregion

        /// <summary>
        /// Fills items with the item names in _mi order, so list position n matches
        /// GetTrendDataItemAddress(n). A null list returns -1.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;
            items.Clear();

            foreach (MeasurementItem mi in _mi)
            {
                items.Add(mi.Name);
            }

            return items.Count();
        }

        /// <summary>
        /// Maps a trend index back to its register: 0 gives 222 and 1 gives 223. Any index at or
        /// past the end returns 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            if (_mi.Count <= index)
                return 0xFFFF;

            return (ushort)_mi[index].Address;
        }

        /// <summary>
        /// Number of request frames GetPollingData builds, for indexes 0 to 2.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 3;
        }

        /// <summary>
        /// Builds an 8-byte read request with function 0x03: id, start address, register count,
        /// then a CRC. Block 0 starts at 200 with 101 registers (200–300), block 1 at 301 with 100
        /// (301–400), and block 2 at 401 with 42 (401–442), so together they cover 200 through 442
        /// without a gap. Any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort address;
            byte[] getAddress = null;

            if (index == 0){

                byte[] data = new byte[8];

                data[0] = id;                           // Controller ID
                data[1] = 0x03;                         // command

                address = 200;
                getAddress = BitConverter.GetBytes(address);
                // Byte 1 of GetBytes is written before byte 0, which on a little-endian host puts
                // the high byte of each 16-bit field first.
                data[2] = getAddress[1];
                data[3] = getAddress[0];               // Offset Address

                address = 101;
                getAddress = BitConverter.GetBytes(address);
                data[4] = getAddress[1];
                data[5] = getAddress[0];

                // The CRC covers bytes 0–5 only, so it must be computed after the id, command,
                // address and count are in place. Its two bytes are stored in the same
                // [1]-then-[0] order.
                address = Util.CRC.GetCRC16(data, 6);
                getAddress = BitConverter.GetBytes(address);

                data[6] = getAddress[1];
                data[7] = getAddress[0];        // CRC Checksum

                return data;
            }
            else if (index == 1)
            {
                byte[] data = new byte[8];

                data[0] = id;                           // Controller ID
                data[1] = 0x03;                         // command

                address = 301;
                getAddress = BitConverter.GetBytes(address);
                data[2] = getAddress[1];
                data[3] = getAddress[0];               // Offset Address

                address = 100;
                getAddress = BitConverter.GetBytes(address);
                data[4] = getAddress[1];
                data[5] = getAddress[0];

                address = Util.CRC.GetCRC16(data, 6);
                getAddress = BitConverter.GetBytes(address);

                data[6] = getAddress[1];
                data[7] = getAddress[0];        // CRC Checksum

                return data;
            }
            else if (index == 2)
            {
                byte[] data = new byte[8];

                data[0] = id;                           // Controller ID
                data[1] = 0x03;                         // command

                address = 401;
                getAddress = BitConverter.GetBytes(address);
                data[2] = getAddress[1];
                data[3] = getAddress[0];               // Offset Address

                address = 42;
                getAddress = BitConverter.GetBytes(address);
                data[4] = getAddress[1];
                data[5] = getAddress[0];

                address = Util.CRC.GetCRC16(data, 6);
                getAddress = BitConverter.GetBytes(address);

                data[6] = getAddress[1];
                data[7] = getAddress[0];        // CRC Checksum

                return data;
            }
            return null;
        }

        /// <summary>
        /// Reassembles the three replies into the controller's buffer, taking the stage from
        /// DataBufferingCount. Each reply is 3 header bytes, 2 per register and 2 CRC bytes: 5 +
        /// 202 = 207 for block 0, 205 for block 1, and 5 + 84 = 89 for block 2. A reply of any
        /// other length clears the buffer. It returns true only when the third reply is accepted.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // The first reply is kept from byte 0 without its last two bytes, so the id,
                // command and byte count stay at the front of the buffer ahead of the data.
                if (length == 207)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else if (controller.DataBufferingCount == 1)
            {
                // The second reply skips its first three bytes and its last two, passing 200
                // bytes.
                if (length == 205)
                    controller.BufferingData(packet, 3, length - 5);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 89)
                {
                    // The third reply skips its first three bytes and passes length - 3 = 86
                    // bytes.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }
            return false;
        }

        /// <summary>
        /// Printed block width is 100 per item with a setting and 50 otherwise, which is 200 for
        /// the two items here. PrintLogData uses it as the width of the controller-name box.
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
        /// Draws one controller's header and values from leftOffset down. The name box starts at
        /// top 70 and is 30 high, followed by the item-name row and the setting/measure label row,
        /// each 20 high. The values are then drawn by PrintLogDataItem at the final topOffset.
        /// widthCorrection tracks x inside each header row and is reset for the next row, while
        /// leftOffset moves only for the value columns.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int widthCorrection = 0;
            int topOffset = 70;
            int descWidth = GetPrintPageWidth();
            int descHalfWidth = 50;
            int descFullWidth = descHalfWidth * 2;
            int descHeight = 20;
            // Used as the height of the name box, not as a width.
            int descNameWidth = 30;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset,
                topOffset, descWidth, descNameWidth, mSFAlignmentCenter);
            topOffset += descNameWidth;

            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + widthCorrection,
                        topOffset, descFullWidth, descHeight,
                        mSFAlignmentCenter);

                    widthCorrection += descFullWidth;
                }
                else
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + widthCorrection,
                        topOffset, descHalfWidth, descHeight,
                        mSFAlignmentCenter);

                    widthCorrection += descHalfWidth;
                }
            }

            topOffset += descHeight;

            widthCorrection = 0;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + widthCorrection,
                        topOffset, descHalfWidth, descHeight,
                        mSFAlignmentCenter);
                    widthCorrection += descHalfWidth;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + widthCorrection,
                        topOffset, descHalfWidth, descHeight,
                        mSFAlignmentCenter);
                    widthCorrection += descHalfWidth;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + widthCorrection,
                        topOffset, descHalfWidth, descHeight,
                        mSFAlignmentCenter);
                    widthCorrection += descHalfWidth;
                }
            }
            topOffset += descHeight;
            foreach (MeasurementItem mi in _mi)
            {
                // An item with a setting moves 100 (two 50-wide columns) and any other item 50,
                // matching GetPrintPageWidth.
                PrintLogDataItem(g, mi.Address, logValues, leftOffset, topOffset, mi.UseSettingValue, PageNo);
                if (mi.UseSettingValue)
                    leftOffset += descFullWidth;
                else
                  leftOffset += descHalfWidth;
            }
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            // The detail view gets InitializeUI called before it is handed out.
            BaseDetailView detailView = new DV_UCDDC530CuringSystemCymeRa_V100(controller);
            detailView.InitializeUI();
            return detailView;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Summary row with two value slots, labelled temperature/setting and humidity/setting,
            // that UpdateUIForControllerItem fills in.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, string.Format("{0}/{1}", Res2Str("temper"), Res2Str("setting")), "",
                string.Format("{0}/{1}", Res2Str("humi"), Res2Str("setting")), "",
                "", "", "", "", 2, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // The controller argument is not used; the reset of the row is left to
            // InitDataForNoReply.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the summary row from a packet, with register 277 deciding whether the
        /// temperature slot includes its setting. Values are signed 16-bit, scaled by 0.1 and shown
        /// with one decimal. A raw 253 with setting 250 shows "25.3 / 25.0℃", and a raw -50 shows
        /// -5.0.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            short value, setValue;

            short op_mode = Util.CalAddress.mGetConverterAddrToInt16(packet, 277);
			// In mode 2 only the measured temperature is shown, and the slot is relabelled without
			// "setting", matching SummaryTrendData, which drops the temperature setting in that
			// mode.
			if(op_mode == 2)
			{
				value = Util.CalAddress.mGetConverterAddrToInt16(packet, 222);
                item.Value1Current = $"{value * 0.1:F1}℃";
                item.Value1Name = Res2Str("temper");
			}
			else
			{
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 222);
                setValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 246);
                item.Value1Current = $"{value * 0.1:F1} / {setValue * 0.1:F1}℃";
                item.Value1Name = $"{Res2Str("temper")}/{Res2Str("setting")}";
			}
			
            // Humidity always shows measured / set; raw 655 and 600 give "65.5 / 60.0%".
            value = Util.CalAddress.mGetConverterAddrToInt16(packet, 223);
            setValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 247);
            item.Value2Current = $"{value * 0.1:F1} / {setValue * 0.1:F1}%";

            // The run and warning flags come from the controller's state rather than this packet.
            // IsConnected is set because a packet arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        #region Control Section

        public void RunControl(Controller controller, bool bRun)
        {
            // Starts or stops the controller by passing register 254, bit number 1 and bRun to
            // ChangeBit. That is the register and bit CheckControllerIsRunning reads.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 254, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            // UCDC530 : 설정기능 없음
        }

        #endregion
    }
}
