/*
 * Presents one HVAC controller model to the host application: it defines which registers to poll
 * and which measurements to trend, and works out run and warning states from register bits. It
 * also builds readable messages for setting changes, draws Excel and printed report layouts, and
 * fills UI tiles. Every method that walks the measurement list visits `_mi` in the same order. As
 * a result, trend slot numbers, Excel columns and printed columns stay aligned with each other.
 * Register numbers are absolute, and raw buffers such as `recent_data` are indexed by address
 * minus 200. Polling starts at register 200, which is why that offset is used.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.Security.Cryptography;

using System.IO.Ports;

using Common;
using Util;

using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing;
using System.Net.Sockets;
using Common.ExcelDraw;
using XControls;


namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Stateless apart from the two lists built in the constructor. The single shared instance can
    /// serve every controller of this type, because each method receives the controller it works
    /// on.
    /// </summary>
    internal class PT_HVACCyvaDexV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// `volatile` makes a fully built instance visible to other threads before they skip the
        /// lock in `Instance()`.
        /// </summary>
        private static volatile PT_HVACCyvaDexV100 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked lazy creation: the outer check avoids taking the lock once the instance
        /// exists.
        /// </summary>
        public static PT_HVACCyvaDexV100 Instance()
        {
            if(_instance == null)
            {
                // The second check stops two threads that both passed the outer check from each
                // creating an instance.
                lock (syncRoot) if (_instance == null) _instance = new PT_HVACCyvaDexV100();
            }

            return _instance;
        }


        /// <summary>
        /// Builds six measurement items. Zone A and zone B temperature/humidity are trended only
        /// while their enable register (353 or 354) holds 1. Control temperature/humidity are
        /// paired with setpoint registers 259/260, so they take two report columns each. All raw
        /// values are scaled by 0.1, e.g. a raw 235 becomes 23.5.
        /// </summary>
        private PT_HVACCyvaDexV100()
        {
            // I. measurement item settings
            _mi = new List<MeasurementItem>();          // measurement item
            // zone a
            // using by 353
            _mi.Add(new MeasurementItem
            {
                Address = 213, Name = Res2Str("zone_a_temp"), Unit = "℃", Multiply = 0.1,
                CheckUsing = true, UseAddress = 353, UseValue = 1   // 1 : Used
            });
            // Same gate as the zone A temperature: both zone A values depend on register 353.
            _mi.Add(new MeasurementItem
            {
                Address = 214, Name = Res2Str("zone_a_humi"), Unit = "%", Multiply = 0.1,
                CheckUsing = true, UseAddress = 353, UseValue = 1   // 1 : Used
            });

            // zone b
            // using by 354
            _mi.Add(new MeasurementItem
            {
                Address = 221, Name = Res2Str("zone_b_temp"), Unit = "℃", Multiply = 0.1,
                CheckUsing = true, UseAddress = 354, UseValue = 1   // 1 : Used
            });
            _mi.Add(new MeasurementItem
            {
                Address = 222, Name = Res2Str("zone_b_humi"), Unit = "%", Multiply = 0.1,
                CheckUsing = true, UseAddress = 354, UseValue = 1   // 1 : Used
            });

            // extra ts
            _mi.Add(new MeasurementItem
            {
                Address = 230, Name = Res2Str("control_temper"), Unit = "℃", Multiply = 0.1,
                SettingAddress = 259, UseSettingValue = true
            });
            // `UseSettingValue` makes summaries, Excel and print output add a setpoint column read
            // from register 260 next to the measured value.
            _mi.Add(new MeasurementItem
            {
                Address = 231, Name = Res2Str("control_humi"), Unit = "%", Multiply = 0.1,
                SettingAddress = 260, UseSettingValue = true
            });

            // II. polling data setting
            _polling = new List<PollingItem>();
            // Two function-3 reads together cover registers 200–299 and 300–388. The poll index is
            // also the index `CheckRecvData` uses to work out the expected reply length.
            _polling.Add(new PollingItem() { Index = 1, Function = 3, StartAddress = 200, Quantity = 100 });
            _polling.Add(new PollingItem() { Index = 2, Function = 3, StartAddress = 300, Quantity = 89 });
        }

        /// <summary>
        /// Turns a written register value into a log message of the form "name changed : text". The
        /// address picks how the value is shown: as a number with unit, as a sentinel meaning
        /// unused, or as a named option. An address with no case returns an empty string. So does a
        /// value outside a case's listed options, where the case has no final else.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strResult = string.Empty;

            switch (address)
            {
                case 248:
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                case 258:
                case 294:
                case 295:
                case 296:
                case 300: 
                case 301: 
                case 302: 
                case 303:
                case 306:
                case 307: 
                case 308: 
                case 309: 
                case 375:
                    // For these registers, 0 means the function is switched off, so the word
                    // "unused" replaces the number.
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Here the unused sentinel is -20.1 rather than 0, compared by exact double
                // equality. Any other value, including 0, prints as a number with the unit.
                case 254:
                case 255:
                    if (value == -20.1)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Same pattern with -0.1 as the unused sentinel.
                case 256:
                case 257:
                    if (value == -0.1)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break; 

                // Plain numeric settings: always printed as the value plus the unit, with no
                // sentinel check.
                case 259: 
                case 260:
                case 261: 
                case 262: 
                case 263: 
                case 264:   
                case 312: 
                case 313:
                case 329: 
                case 330: 
                case 331: 
                case 332: 
                case 333: 
                case 334: 
                case 335: 
                case 336:
                case 345: 
                case 346: 
                case 347: 
                case 348:  
                case 355: 
                case 356: 
                case 357: 
                case 358: 
                case 365: 
                case 366:
                case 367: 
                case 368: 
                case 371: 
                case 372:
                case 374: 
                case 377: 
                case 381: 
                case 382: 
                case 383: 
                case 384:  
                case 385: 
                case 386: 
                case 387: 
                case 388:
                    strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Codes 5 and 6 name the proportional modes. Any other nonzero value is printed as
                // a step count, e.g. 3 gives "3" followed by the step label.
                case 265:
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 5)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;

                case 266:
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;

                case 267:
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;

                // Unlike 265 and 267, the fallback here prints only the step label, without the
                // numeric value.
                case 268:
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;

                // Only 0 and 1 produce text. Any other value leaves the result empty.
                case 269:
                case 351:  
                case 352:  
                case 353:  
                case 354:  
                case 380:
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;

                // Output function selector for 0–11. Codes 5–10 print fixed abbreviations instead
                // of resource strings, and values above 11 give an empty string.
                case 325: 
                case 326: 
                case 327: 
                case 328:
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 3)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 5)
                        strResult = string.Format("{0} {1} : OA", itemName, Res2Str("changed"));
                    else if (value == 6)
                        strResult = string.Format("{0} {1} : EA", itemName, Res2Str("changed"));
                    else if (value == 7)
                        strResult = string.Format("{0} {1} : RA", itemName, Res2Str("changed"));
                    else if (value == 8)
                        strResult = string.Format("{0} {1} : SA", itemName, Res2Str("changed"));
                    else if (value == 9)
                        strResult = string.Format("{0} {1} : FAN", itemName, Res2Str("changed"));
                    else if (value == 10)
                        strResult = string.Format("{0} {1} : MIX", itemName, Res2Str("changed"));
                    else if (value == 11)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverter"));
                    break;

                case 337:
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;

                case 339:
                case 340:
                case 341:
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;

                case 373:
                    if (value == 0)
                        strResult = string.Format("{0} {1} : STH-CR5N", itemName, Res2Str("changed"));
                    else
                        strResult = string.Format("{0} {1} : AI", itemName, Res2Str("changed"));
                    break;

                // Reads the current value of register 266 (index 66 under the minus-200 offset).
                // When 266 is 1 (shown as cooling in case 266), the codes follow register 265's
                // scheme (5/6). Otherwise they follow register 267's scheme (6/7).
                case 376:
                    // 사용
                    if (controller.recent_data[66] == 1)
                    {
                        if (value == 0)
                            strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 5)
                            strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 6)
                            strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                        else
                            strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    }
                    // 미사용
                    else
                    {
                        if (value == 0)
                            strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 6)
                            strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 7)
                            strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                        else
                            strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    }
                    break;

                case 378:
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("air_blow_mode"));
                    else if (value == 1)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_mode"));
                    else if (value == 2)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_mode"));
                    else if (value == 3)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("constant_temp_mode"));
                    else if (value == 4)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("user_mode"));
                    break;
            }

            // All paths return `strResult`, so callers must accept an empty string as "no
            // message".
            return strResult;
        }

        /// <summary>
        /// Decodes alarm bits into `items`, keyed 0–22, and returns how many are set; -1 means no
        /// list was supplied. The list is cleared first, so it reflects only this packet. Example:
        /// register 245 = 0x0005 sets bits 0 and 2, adding keys 0 and 2 and returning 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            // Register 245 contributes all 16 bits, as keys 0–15, in bit order.
            int wbitsVal = CalAddress.mGetConverterAddrToUInt16(data, 245);
            if ((wbitsVal & 0x1) > 0) items.Add(0, Res2Str("sa_fan"));
            if ((wbitsVal >> 1 & 0x1) > 0) items.Add(1, Res2Str("ra_fan"));
            if ((wbitsVal >> 2 & 0x1) > 0) items.Add(2, "Medium Filter");
            if ((wbitsVal >> 3 & 0x1) > 0) items.Add(3, Res2Str("hepa_filter"));
            if ((wbitsVal >> 4 & 0x1) > 0) items.Add(4, Res2Str("ai1_sensor"));
            if ((wbitsVal >> 5 & 0x1) > 0) items.Add(5, Res2Str("ai2_sensor"));
            if ((wbitsVal >> 6 & 0x1) > 0) items.Add(6, Res2Str("ai3_sensor"));
            if ((wbitsVal >> 7 & 0x1) > 0) items.Add(7, Res2Str("ai4_sensor"));
            if ((wbitsVal >> 8 & 0x1) > 0) items.Add(8, Res2Str("sensor_a"));
            if ((wbitsVal >> 9 & 0x1) > 0) items.Add(9, Res2Str("sensor_b"));

            if ((wbitsVal >> 10 & 0x1) > 0) items.Add(10, Res2Str("comp1"));
            if ((wbitsVal >> 11 & 0x1) > 0) items.Add(11, Res2Str("comp2"));
            if ((wbitsVal >> 12 & 0x1) > 0) items.Add(12, Res2Str("comp3"));
            if ((wbitsVal >> 13 & 0x1) > 0) items.Add(13, Res2Str("comp4"));
            if ((wbitsVal >> 14 & 0x1) > 0) items.Add(14, Res2Str("heater"));
            if ((wbitsVal >> 15 & 0x1) > 0) items.Add(15, Res2Str("humidifier"));

            // Register 246 uses bit 0 and bits 3–8, mapped to keys 16–22. Bits 1, 2 and 9–15 are
            // not reported, so key numbers differ from bit numbers here.
            wbitsVal = CalAddress.mGetConverterAddrToUInt16(data, 246);
            if ((wbitsVal & 0x1) > 0) items.Add(16, Res2Str("wl"));
            if ((wbitsVal >> 3 & 0x1) > 0) items.Add(17, Res2Str("low_temper"));
            if ((wbitsVal >> 4 & 0x1) > 0) items.Add(18, Res2Str("high_temper"));
            if ((wbitsVal >> 5 & 0x1) > 0) items.Add(19, Res2Str("low_humi"));
            if ((wbitsVal >> 6 & 0x1) > 0) items.Add(20, Res2Str("high_humi"));
            if ((wbitsVal >> 7 & 0x1) > 0) items.Add(21, Res2Str("all_sensor_unavailable"));
            if ((wbitsVal >> 8 & 0x1) > 0) items.Add(22, Res2Str("dp"));

            // Keys are fixed per bit, so no duplicate `Add` can occur within one call.
            return items.Count();
        }

        // 244 : Unit start/stop
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Only bit 0 of register 244 decides the running state; other bits are ignored.
            int wbitsVal = CalAddress.mGetConverterAddrToUInt16(data, 244);

            // 운전중
            return (wbitsVal & 0x1) > 0;
        }

        /// <summary>
        /// Checks whole registers rather than the decoded bits. A set bit in 246 that
        /// `CheckWarningData` does not map (bits 1, 2 or 9–15) still counts as a warning, even
        /// though it yields no item.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            return (CalAddress.mGetConverterAddrToUInt16(data, 245) > 0 ||
                CalAddress.mGetConverterAddrToUInt16(data, 246) > 0);
        }

        /// <summary>
        /// Adds the latest values into the trend accumulators. Slot `i` is the item's position in
        /// `_mi`.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            int i = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (item.CheckUsing)
                {
                    // A gated item is skipped while its enable register differs from `UseValue`.
                    // Its slot is left untouched for that cycle.
                    if (controller.recent_data[item.UseAddress - 200] == item.UseValue)
                    {
                        AccumTrend(controller, item.Address - 200, item.Multiply, i);
                    }
                }
                else
                {
                    AccumTrend(controller, item.Address - 200, item.Multiply, i);
                }
                // Incremented for skipped items too, so slot numbers always match list positions.
                i++;
            }
        }

        /// <summary>
        /// Produces the per-period statistics for every item, then resets the accumulators.
        /// Statistics must be taken before `ClearLoggingBuffer`, or they would be computed from an
        /// emptied buffer.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems tlis = new TrendLogItems(controller);

            int i = 0;
            // The setpoint passed to `StatTrendData` is the current raw value of `SettingAddress`
            // times 0.1. For example, 259 maps to index 59, and a raw 220 gives 22.0. Items
            // without a setpoint pass 0 and false.
            foreach (MeasurementItem item in _mi)
            {
                // logging data statistics
                StatTrendData(controller, tlis, item.Address, i,
                    MultiplyToRoundNumber(item.Multiply),
                    item.UseSettingValue ? (double)controller.recent_data[item.SettingAddress - 200] * 0.1 : 0,
                    item.UseSettingValue);

                i++;
            }

            // clear logging buffer
            // data log를 하고나면 logging buffer 초기화 하기..
            controller.ClearLoggingBuffer();

            // Marks the start of the next accumulation period.
            controller.first_data_logging_time = DateTime.Now;

            return tlis;
        }

        /// <summary>
        /// 이 함수와 아래 ExcelExportTemplate 함수의 내용은 같아야 함.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Draws the header layout, then the data, then moves `datum` past this controller's
            // columns. The next controller can then start right after it on the same sheet.
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);

                ExcelPrintData(worksheet, datum, log);

                // Column count: one per plain item, two per setpoint item. With the current list
                // that is 4 + 2×2 = 8.
                int cnt = 0;
                foreach (MeasurementItem item in _mi)
                {
                    if (item.UseSettingValue) cnt+= 2;
                    else cnt++;
                }

                datum = datum + cnt;
            }
            catch
            {
                // Any exception returns false with `datum` left unchanged, because the advance
                // happens only after both drawing steps succeed.
                return false;
            }

            return true;
        }

        /// <summary>
        /// 이 함수와 아래 PrintLogData 함수의 내용은 같아야 함.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Describes the same column groups for export. Setpoint items list a measure entry and
            // a setting entry, both keyed by the item's register address, with the flag telling
            // them apart.
            ExcelTrendGroup etg = new ExcelTrendGroup();
            etg.GroupTitle = controller.Name;

            ExcelTrenditems eti = null;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    eti = new ExcelTrenditems(item.Name,
                        new ExcelTrenditem(Res2Str("measure"), item.Address, false),
                        new ExcelTrenditem(Res2Str("setting"), item.Address, true));
                }
                else
                {
                    eti = new ExcelTrenditems(item.Name,
                        new ExcelTrenditem(Res2Str("measure"), item.Address, false));
                }

                etg.list.Add(eti);
            }

            return etg;
        }

        /// <summary>
        /// `datum` is the first column. Row 4 holds the controller name, row 5 the item names, row
        /// 6 the setting/measure subheaders, and data rows follow down to row 6 +
        /// `DAILY_REPORT_TOTAL_RECORD_COUNT`.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int cnt = 0;
            string cell = string.Empty;

            // `cntT` is the total column count minus one, so `datum + cntT` is the last column.
            // With 8 columns it is `datum` + 7.
            int cntT = 0;
            foreach (MeasurementItem item in _mi) cntT += item.UseSettingValue ? 2 : 1;
            cntT--;
            cnt = datum + cntT;
            cell = ExcelCellBase.GetAddress(4, datum, 4, cnt);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10F, "", true, ref excelFontColor, ref excelCellColor,
                ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);

            cnt = datum;
            foreach (MeasurementItem item in _mi)
            {
                // Setpoint items merge their name across two columns, so `cnt` advances by two for
                // them.
                cell = ExcelCellBase.GetAddress(5, cnt, 5, item.UseSettingValue ? cnt + 1 : cnt);
                ws.Cells[cell].Merge = true;
                SetExcelText(ws, cell, 10F, "", false, ref excelFontColor, ref excelCellColor3,
                    ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, item.Name);
                if (item.UseSettingValue) cnt++;
                cnt++;
            }

            cnt = datum;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    // Within a pair the setting column comes first, then the measure column. This
                    // order matches the private `ExcelPrintData`'s advance of two columns per
                    // setpoint item.
                    cell = ExcelCellBase.GetAddress(6, cnt);
                    SetExcelText(ws, cell, 9F, "", false, ref excelFontColor, ref excelCellColor6,
                        ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(cnt).Width = 9;
                    cnt++;
                }

                cell = ExcelCellBase.GetAddress(6, cnt);
                SetExcelText(ws, cell, 9F, "", false, ref excelFontColor, ref excelCellColor6,
                    ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(cnt).Width = 9;
                cnt++;
            }

            // 그리드 선
            cnt = datum + cntT;
            // Outer frame around the whole block, from the title row to the last data row.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, cnt),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, cnt),
                ExcelBorderStyle.Thin);

            cnt = datum + cntT;
            cell = ExcelCellBase.GetAddress(5, datum, 5, cnt);
            ws.Cells[cell].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            cnt = datum;
            cnt += cntT;
            cell = ExcelCellBase.GetAddress(6, datum, 6, cnt);
            ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            cnt = datum;
            cell = ExcelCellBase.GetAddress(6, cnt, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, cnt);
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starting at `datum - 1` lets `cnt` land on each group's last column after the
            // increment. For example, the first plain item gets its thin right border at column
            // `datum`.
            cnt = datum - 1;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue) cnt += 2;
                else cnt++;
                cell = ExcelCellBase.GetAddress(5, cnt, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, cnt);
                ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                // For a pair, the dotted left edge of the measure column separates it from its
                // setting column, while the thin right border closes the group.
                if (item.UseSettingValue) ws.Cells[cell].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            cnt = datum + cntT;
            // Dotted lines under each data row except the last, whose bottom edge comes from the
            // outer frame.
            for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT-1; j++)
            {
                cell = ExcelCellBase.GetAddress(j + 7, datum, j + 7, cnt);
                ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each item's logged values starting at its column. Does nothing when the sheet or
        /// log is null.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;

            if (logValues == null) return;

            foreach (MeasurementItem item in _mi)
            {
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);
                // The local `datum` advances exactly as the layout's columns do. Changing one loop
                // without the other would misalign values under the headers.
                if (item.UseSettingValue) datum += 2;
                else datum++;
            }
        }

        /// <summary>
        /// Fills `items` with names in `_mi` order, so a list index equals the trend slot and is
        /// valid for `GetTrendDataItemAddress`. Returns -1 for a null list.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();

            foreach (MeasurementItem item in _mi)
            {
                items.Add(item.Name);
            }

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // Returns `ushort.MaxValue` as an out-of-range marker instead of throwing.
            if (_mi.Count <= index) return ushort.MaxValue;

            return Convert.ToUInt16(_mi[index].Address);
        }

        public int GetPollingDataCount()
        {
            return _polling.Count;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            // Builds the request for poll step `index`. Returns null past the last step, which
            // callers can use to detect the end.
            if (index < _polling.Count)
                return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);

            return null;
        }

        /// <summary>
        /// Validates a reply against the poll step given by `DataBufferingCount`, so that count
        /// must be a valid index into `_polling`. Returns true only when a later step's reply is
        /// accepted. An accepted first reply is buffered but still returns false, and any length
        /// mismatch clears the buffer.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Expected length is two bytes per register plus five framing bytes. This matches a
            // Modbus RTU function-3 reply: address, function, byte count, data, and a two-byte
            // CRC. For the two steps: 100×2+5 = 205 and 89×2+5 = 183.
            int anspacketsize = (_polling[controller.DataBufferingCount].Quantity * 2) + 5;

            if (controller.DataBufferingCount == 0)
            {
                // The first reply is stored from offset 0 with length minus 2, keeping its 3-byte
                // header.
                if (length == anspacketsize) controller.BufferingData(packet, 0, length - 2);
                else controller.ClearDataBuffer();
            }
            else
            {
                if (length == anspacketsize)
                {
                    // Later replies start at offset 3, skipping their header.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }

                controller.ClearDataBuffer();
            }

            return false;
        }

        /// <summary>
        /// 50 units per plain item and 100 per setpoint item. Currently 4×50 + 2×100 = 400.
        /// `PrintLogData` uses this for the title width.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int width = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue) width += 100;
                else width += 50;
            }

            return width;
        }

        /// <summary>
        /// 이 함수와 위의 ExcelPrint 함수의 내용 일치 시킬 것.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Vertical layout: title row of height 30 at y = 70, item names at y = 100, subheaders
            // at y = 120, data from y = 140.
            int newLeftOffset = 0;
            int newTopOffset = 70;

            int width = GetPrintPageWidth();

            int iw1 = 50;
            int iw2 = iw1 * 2;

            int h1 = 20;
            int h2 = 30;

            // The title spans the full width, so it must agree with the per-item widths summed
            // below.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, newTopOffset, width, h2, mSFAlignmentCenter);
            newTopOffset += h2;

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + newLeftOffset, newTopOffset, iw2, h1, mSFAlignmentCenter);
                    newLeftOffset += iw2;
                }
                else
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + newLeftOffset, newTopOffset, iw1, h1, mSFAlignmentCenter);
                    newLeftOffset += iw1;
                }

            }
            // Rows advance only after each full loop; columns are tracked by `newLeftOffset`
            // within a row.
            newTopOffset += h1;

            newLeftOffset = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + newLeftOffset, newTopOffset, iw1, h1, mSFAlignmentCenter);
                    newLeftOffset += iw1;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + newLeftOffset, newTopOffset, iw1, h1, mSFAlignmentCenter);
                    newLeftOffset += iw1;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + newLeftOffset, newTopOffset, iw1, h1, mSFAlignmentCenter);
                    newLeftOffset += iw1;
                }
            }
            newTopOffset += h1;

            int newTopOffsetDatum = newTopOffset;
            foreach (MeasurementItem item in _mi)
            {
                // Data columns are placed by moving `leftOffset` itself, by the same 100/50 widths
                // used for the headers.
                PrintLogDataItem(g, item.Address, logValues, leftOffset, newTopOffset, item.UseSettingValue, PageNo);

                if (item.UseSettingValue) leftOffset += iw2;
                else leftOffset += iw1;
            }
        }


        /// <summary>
        /// DetailView
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // Creates the model-specific detail view and initializes its UI before returning it.
            DetailView.BaseDetailView dv = new DetailView.DV_HVACCyvaDexV100(controller);
            dv.InitializeUI();
            return dv;
        }

        /// <summary>
        /// ControllerItem
        /// </summary>
        /// <returns></returns>
        public ControllerItem GetControllerItem(Controller controller)
        {

            // Tile captions: Zone A, Zone B and control values. `UpdateUIForControllerItem` fills
            // the matching `Value1`–`Value3` fields.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                "Zone A", "",
                "Zone B", "",
                Res2Str("control_temper_humi"), "",
                "", "", 3, false, false, false);
        }


        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Resets the tile to its no-reply state; the controller is not used.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] buffer = new byte[2];

            // Tile 1 is shown for any positive value in register 353, not only 1. Its values come
            // from 213/214 scaled by 0.1, e.g. a raw 235 becomes "23.5℃".
            item.IsShowValue1 = CalAddress.mGetConverterAddrToInt16(packet, 353) > 0;
            if (item.IsShowValue1)
            {
                item.Value1Current = string.Format("{0:F1}℃ / {1:F1}%",
                    CalAddress.mGetConverterAddrToInt16(packet, 213) * 0.1,
                    CalAddress.mGetConverterAddrToInt16(packet, 214) * 0.1
                    );
            }

            item.IsShowValue2 = CalAddress.mGetConverterAddrToInt16(packet, 354) > 0;
            if (item.IsShowValue2)
            {
                // The second tile shows the values at 230/231, gated by register 354 as on the
                // floor plan panel. Both are scaled at 0.1 here.
                item.Value2Current = string.Format("{0:F1}℃ / {1:F1}%",
                    CalAddress.mGetConverterAddrToInt16(packet, 230) * 0.1,
                    CalAddress.mGetConverterAddrToInt16(packet, 231) * 0.1
                    );
            }

            // Tile 3 is always shown, using registers 232/233 with the same 0.1 scaling.
            item.Value3Current = string.Format("{0:F1}℃ / {1:F1}%",
                CalAddress.mGetConverterAddrToInt16(packet, 232) * 0.1,
                CalAddress.mGetConverterAddrToInt16(packet, 233) * 0.1
                );

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Delegates to the model's floor-plan handler instance.
            XProtocol.FPPProcess.FPP_HVACCyvaDexV100.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Starting and stopping goes through the manager's bit-change command on register 244,
            // the same register `CheckControllerIsRunning` reads.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)244, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// 컨트롤러 시간설정 명령 패킷생성
        /// </summary>
        public void SetClock(Controller controller)
        {
            DateTime now = DateTime.Now;
            // A function-16 write of six consecutive registers from 200, in this order: hour,
            // minute, second, day, month, and year minus 2000.
            byte[] cmdSetClock = GetFC16Packet(controller.ID, 200,
                                            new int[] { now.Hour, now.Minute, now.Second, now.Day, now.Month, now.Year - 2000 });

            // If no packet could be built, nothing is queued.
            if (cmdSetClock == null) return;
            XProtocolManager.Instance().SetCommandForController(controller, cmdSetClock, cmdSetClock.Length);
        }
    }
}
