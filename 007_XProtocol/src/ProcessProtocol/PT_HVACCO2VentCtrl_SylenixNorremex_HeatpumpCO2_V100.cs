/*
 * Translates the registers of one heat-pump ventilation controller into the application's shared
 * views: change-log text, warning lists, running and warning flags, trend statistics, Excel
 * blocks, printed pages, list items and floor-plan panels. It also builds the two read requests
 * that poll the device and the write requests that run, stop and set its clock. A polling cycle
 * sends the requests from GetPollingData in index order, and CheckRecvData joins the two replies
 * in the controller's buffer. The other methods read that data through CalAddress positions or
 * controller.recent_data. TrendDataLogging fills seven logging slots that SummaryTrendData later
 * reduces and clears, and the Excel, print and trend-item methods all list the same seven
 * addresses in one fixed order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Controls;
using System.Linq;

using OfficeOpenXml;
using OfficeOpenXml.Style;

using XControls;
using Common;
using Util;
using XLanguage;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XProtocol.DetailView;


namespace XProtocol.ProcessProtocol
{
    class PT_HVACCO2VentCtrl_SylenixNorremex_HeatpumpCO2_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Returns the one shared instance, creating it on first use with double-checked locking.
        /// The outer null test skips the lock once the instance exists, and the inner test under
        /// syncRoot stops two threads that both saw null from building two instances; the field is
        /// volatile so a second thread sees the finished object.
        /// </summary>
        public static PT_HVACCO2VentCtrl_SylenixNorremex_HeatpumpCO2_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_HVACCO2VentCtrl_SylenixNorremex_HeatpumpCO2_V100();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the change-log line for a write of value to address, in the form name, localized
        /// "changed" and the new value or a label. Addresses not listed in the switch, and codes
        /// that no branch matches, return an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string str = string.Empty;
            switch (address)
            {
                // Every address from here down to the shared format line falls through to it, so
                // each is logged as the raw value followed by itemUnit, for example value 24 with
                // unit ℃ gives "name changed : 24℃".
                case 248: // 냉난방
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                case 254:
                case 255:
                case 256:
                case 257:
                case 258:
                case 259:
                case 260:
                case 261:

                case 306:  // 급기댐퍼 오픈
                case 307:  
                case 308:  
                case 309:  
                case 310:
                case 311:

                case 320:
                case 321:
                case 322:
                case 323:

                case 325:
                case 326:
                case 327:
                case 328:

                case 380:
                case 381:

                case 384:
                case 385:
                case 386:
                case 387:

                case 388:
                case 389:

                case 390:
                case 391:
                case 392:

                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // The addresses in this group share one rule: zero is shown as the localized
                // "unused" word, and any other value as the number with its unit.
                case 263:  // 사용/미사용 1
                case 264:
                case 265:
                case 266:
                case 267:
                case 268:
                case 269:
                case 270:
                case 271:
                case 272:

                case 331:  // 사용 / 미사용
                case 332:
                case 333:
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

                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Values here act as on/off flags: zero reads as "unused", and any non-zero value,
                // not only 1, reads as "used".
                case 273: // 습가습
                case 279:

                case 302:  // virtual device
                case 303:  
                case 304:  
                case 305:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                        break;

                
                // In this group, 0 means unused and 3 means proportional, and other values are
                // printed as a step count with the localized step word and no space, so value 2
                // shows as "2" followed by that word.
                case 274:
                case 275:
                case 276:
                case 277:
                case 278:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;

                // For these two addresses the value -45.1 is shown as "unused" instead of a
                // number; any other value, including 0, is printed with its unit.
                case 312:
                case 313:
                    if (value == -45.1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Same pattern with -0.1 as the value shown as "unused", so a real 0 still prints
                // as a number.
                case 314:
                case 315:
                    if (value == -0.1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                     
                // These four addresses carry a function code from 0 to 15, each turned into its
                // localized label, such as 1 for cooling and 2 for heating. A value outside 0 to
                // 15 matches no branch and leaves the result empty.
                case 316:
                case 317:
                case 318:
                case 319:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 3)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 4)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    else if (value == 5)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 6)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_record"));
                    else if (value == 7)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi_record"));
                    else if (value == 8)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sa_fan"));
                    else if (value == 9)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ra_fan"));
                    else if (value == 10)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("oa_damper"));
                    else if (value == 11)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ea_damper"));
                    else if (value == 12)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ra_damper"));
                    else if (value == 13)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sa_damper"));
                    else if (value == 14)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mix_damper"));
                    else if (value == 15)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("co2_return_fan"));
                    break;

                // Zero shows the seq_shift label, and every other value shows integral_shift.
                case 382: // 연속운전 / 순차운전         
                case 383:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("seq_shift"));
                    else
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;

        }
            return str;
        }

        /// <summary>
        /// Fills items with the active alarms from registers 246 and 247 and returns how many there
        /// are, or -1 when items is null. Each key is fixed to one bit, so a caller can tell alarms
        /// apart by key whatever else is set; keys run from 0 to 23.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first is needed because Dictionary.Add throws on a key that is already
            // present, and each key below is added at most once per call.
            items.Clear();

            int index;

            // 246 센서고장
            index = CalAddress.mGetConverterAddressPos(246);

            // At register 246, seven bits of data[index + 1] give keys 0 to 6, and data[index]
            // gives keys 7 to 14. For example, data[index + 1] = 0x12 sets bits 0x2 and 0x10,
            // which adds keys 1 and 4.
            if ((data[index + 1] & 0x1) > 0)    // 0x246
                items.Add(0, Res2Str("freeze_protection_temper"));

            if ((data[index + 1] & 0x2) > 0)    // Warning - NH3 Sensor
                items.Add(1, Res2Str("nh3_sensor"));

            if ((data[index + 1] & 0x4) > 0)    // Warning - VOC Sensor
                items.Add(2, Res2Str("voc_sensor"));

            if ((data[index + 1] & 0x8) > 0)    // 조도센서 고장 //
                items.Add(3, Res2Str("illumination_sensor"));

            if ((data[index + 1] & 0x10) > 0)    // 온도센서 고장
                items.Add(4, Res2Str("temper_sensor"));

            if ((data[index + 1] & 0x20) > 0)    // 습도센서 고장
                items.Add(5, Res2Str("humi_sensor"));

            if ((data[index + 1] & 0x40) > 0)    // CO2 센서 고장
                items.Add(6, Res2Str("co2_sensor"));

            // Bits of the other byte of register 246 continue the key numbering at 7.
            if ((data[index] & 0x1) > 0)    // 저온 경보 [지상용으로만]
                items.Add(7, Res2Str("low_temper"));

            if ((data[index] & 0x2) > 0)    // 고온 경보 [지상용으로만]
                items.Add(8, Res2Str("high_temper"));

            if ((data[index] & 0x4) > 0)    // 저습 경보 [지상용으로만]
                items.Add(9, Res2Str("low_humi"));

            if ((data[index] & 0x8) > 0)    // 고습 경보 [지상용으로만]
                items.Add(10, Res2Str("high_humi"));

            if ((data[index] & 0x10) > 0)    // 냉방 1차압 에러
                items.Add(11, Res2Str("cooling_comp1"));

            if ((data[index] & 0x20) > 0)    // 냉방 2차압 에러
                items.Add(12, Res2Str("cooling_comp2"));

            if ((data[index] & 0x40) > 0)    // 난방 1차압 에러
                items.Add(13, Res2Str("heating_comp1"));

            if ((data[index] & 0x80) > 0)    // 난방 2차압 에러
                items.Add(14, Res2Str("heating_comp2"));


            // 247 장비경보 / 센서경보
            index = CalAddress.mGetConverterAddressPos(247);

            // Register 247 continues the numbering: all eight bits of data[index + 1] give keys 15
            // to 22, and only bit 0x1 of data[index] is read, as key 23.
            if ((data[index + 1] & 0x1) > 0)    // 247 Bit0, 가습기 팬 고장(지상사용 전용)
                items.Add(15, Res2Str("humidifier"));

            if ((data[index + 1] & 0x2) > 0)    // 급기팬 경보
                items.Add(16, Res2Str("sa_fan"));

            if ((data[index + 1] & 0x4) > 0)    // 환기팬 경보
                items.Add(17, Res2Str("ra_fan"));

            if ((data[index + 1] & 0x8) > 0)    // Water Level Short
                items.Add(18, Res2Str("wl"));

            if ((data[index + 1] & 0x10) > 0)    // Water Level 센서 고장
                items.Add(19, Res2Str("water_level_sensor"));

            if ((data[index + 1] & 0x20) > 0)    // 물 부족 에러
                items.Add(20, Res2Str("water_shortage"));

            if ((data[index + 1] & 0x40) > 0)    // 필터 점검 경보
                items.Add(21, Res2Str("dp"));

            if ((data[index + 1] & 0x80) > 0)    // 동파방지 온도센서 고장
                items.Add(22, Res2Str("freeze_protection_heater"));

            if ((data[index] & 0x1) > 0)    // 배기팬 경보
                items.Add(23, Res2Str("co2_fan"));

            // The count equals the number of set bits that were checked, so 0 means no listed
            // alarm is active.
            return items.Count();
        }

        /// <summary>
        /// The controller counts as running only when bit 0x1 of the byte at index + 1 of register
        /// 245 is set; the other bits of that register do not matter here.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int index = CalAddress.mGetConverterAddressPos(245);
            return (data[index + 1] & 0x1) > 0;
        }

        /// <summary>
        /// Reports a warning when any of the four bytes starting at register 246's position is
        /// non-zero. This is broader than CheckWarningData, so a bit that has no key there still
        /// sets the flag.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int index = CalAddress.mGetConverterAddressPos(246);
            if (data[index] > 0 || data[index + 1] > 0 || data[index + 2] > 0 || data[index + 3] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Adds one sample to each of the seven logging slots, in the same order that
        /// SummaryTrendData reads them. The first three slots are always filled, and the last four
        /// only when their enabling entry in recent_data is greater than zero.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            int index = 0;
            // Slot 0 stores the raw value unscaled, while slots 1 and 2 are scaled by 0.1, so a
            // raw 235 is logged as 23.5.
            double tempValue = controller.recent_data[29];
            controller.loggingDataForStatus[index].AddValue(tempValue, true);
            index++;

            tempValue = (double)controller.recent_data[30] * 0.1;
            controller.loggingDataForStatus[index].AddValue(tempValue, true);
            index++;

            tempValue = (double)controller.recent_data[31] * 0.1;
            controller.loggingDataForStatus[index].AddValue(tempValue, true);
            index++;

            // When the enabling entry is zero, the slot is cleared instead of left as it was, so a
            // disabled input yields no summary and old samples do not mix with new ones after it
            // is enabled again.
            if (controller.recent_data[102] > 0)
            {
                tempValue = (double)controller.recent_data[13] * 0.1;
                controller.loggingDataForStatus[index].AddValue(tempValue, true);
            }
            else
                controller.loggingDataForStatus[index].Clear();
            index++;

            if (controller.recent_data[103] > 0)
            {
                // Slots 4 to 6 store their raw values without scaling, unlike slot 3, which is
                // scaled by 0.1.
                tempValue = (double)controller.recent_data[14];
                controller.loggingDataForStatus[index].AddValue(tempValue, true);
            }
            else
                controller.loggingDataForStatus[index].Clear();
            index++;

            if (controller.recent_data[104] > 0)
            {
                tempValue = (double)controller.recent_data[15];
                controller.loggingDataForStatus[index].AddValue(tempValue, true);
            }
            else
                controller.loggingDataForStatus[index].Clear();
            index++;

            if (controller.recent_data[105] > 0)
            {
                tempValue = (double)controller.recent_data[16];
                controller.loggingDataForStatus[index].AddValue(tempValue, true);
            }
            else
                controller.loggingDataForStatus[index].Clear();
        }

        /// <summary>
        /// Turns the buffered samples into one TrendLogItems record per slot, holding the maximum,
        /// average and minimum each rounded to one decimal. A slot with no samples adds no item,
        /// which also avoids dividing by a zero count. It then clears all buffers and restarts the
        /// logging time, so each call covers only the samples taken since the call before.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double maxValue = (double)0;
            double minValue = (double)0;
            double avgValue = (double)0;
            TrendLogItems itemList = new TrendLogItems(controller);

            int index = 0;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxValue = controller.loggingDataForStatus[index].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[index].min;
                minValue = Math.Round(minValue, 1);

                // The average is the sum divided by the count; for example, a sum of 470 over 20
                // samples gives 23.5.
                avgValue = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avgValue = Math.Round(avgValue, 1);

                // Slot 0 is reported as address 229, with recent_data[184] as the unscaled setting
                // value; true marks it as an item that has a setting.
                itemList.AddTrendItem(229, maxValue, avgValue, minValue, controller.recent_data[184], true);
            }
            index++;

            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxValue = controller.loggingDataForStatus[index].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[index].min;
                minValue = Math.Round(minValue, 1);

                avgValue = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avgValue = Math.Round(avgValue, 1);
                // The humidity and temperature slots take their settings from recent_data[48] and
                // [49] scaled by 0.1, so the setting uses the same units as the logged value.
                itemList.AddTrendItem(230, maxValue, avgValue, minValue, (double)controller.recent_data[48] * 0.1, true);
            }
            index++;

            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxValue = controller.loggingDataForStatus[index].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[index].min;
                minValue = Math.Round(minValue, 1);

                avgValue = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avgValue = Math.Round(avgValue, 1);
                itemList.AddTrendItem(231, maxValue, avgValue, minValue, (double)controller.recent_data[49] * 0.1, true);
            }
            index++;

            // 동파방지
            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxValue = controller.loggingDataForStatus[index].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[index].min;
                minValue = Math.Round(minValue, 1);

                avgValue = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avgValue = Math.Round(avgValue, 1);

                // The four single-value slots, 213 to 216, pass 0 and false because they have no
                // setting to show.
                itemList.AddTrendItem(213, maxValue, avgValue, minValue, 0, false);
            }
            index++;


            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxValue = controller.loggingDataForStatus[index].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[index].min;
                minValue = Math.Round(minValue, 1);

                avgValue = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avgValue = Math.Round(avgValue, 1);
                itemList.AddTrendItem(214, maxValue, avgValue, minValue, 0, false);
            }
            index++;

            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxValue = controller.loggingDataForStatus[index].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[index].min;
                minValue = Math.Round(minValue, 1);

                avgValue = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avgValue = Math.Round(avgValue, 1);
                itemList.AddTrendItem(215, maxValue, avgValue, minValue, 0, false);
            }
            index++;

            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxValue = controller.loggingDataForStatus[index].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[index].min;
                minValue = Math.Round(minValue, 1);

                avgValue = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avgValue = Math.Round(avgValue, 1);
                itemList.AddTrendItem(216, maxValue, avgValue, minValue, 0, false);
            }

            // This must come after every slot has been read, because it empties the buffers the
            // summaries above are computed from.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = System.DateTime.Now;

            return itemList;
        }

        /// <summary>
        /// Writes one controller's block to the worksheet and moves datum past it. The block is ten
        /// columns wide: three setting/measure pairs plus four single columns. If anything throws,
        /// it returns false and datum is left unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);
                // The step of 10 matches the column span merged in ExcelBaseLayout, from datum to
                // datum + 9, so the next controller starts right beside this one.
                datum += 10;
            }
            catch
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// Describes the same seven trend groups for the chart export. The three paired groups have
        /// a setting and a measure line, and the single ones carry only their address, in the order
        /// used by the sheet, print and trend-item methods.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string controllerName = controller.Name;
            // The boolean on each entry tells whether it draws the stored setting (true) or the
            // measured value (false) for the same address.
            var trendGroup = new ExcelDraw.ExcelTrendGroup(controllerName, new ExcelDraw.ExcelTrenditems[]
            {
                new ExcelDraw.ExcelTrenditems("CO₂", new ExcelDraw.ExcelTrenditem[]
                {
                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 229, true),
                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 229, false)
                }),
                new ExcelDraw.ExcelTrenditems(Res2Str("temper"), new ExcelDraw.ExcelTrenditem[]
                {
                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 230, true),
                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 230, false),
                }),
                new ExcelDraw.ExcelTrenditems(Res2Str("humi"), new ExcelDraw.ExcelTrenditem[]
                {
                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 231, true),
                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 231, false),
                }),
                new ExcelDraw.ExcelTrenditems(Res2Str("freeze_protection"), 213){horizontalWidth = 10},
                new ExcelDraw.ExcelTrenditems("NH3", 214),
                new ExcelDraw.ExcelTrenditems("VOC", 215),
                new ExcelDraw.ExcelTrenditems(Res2Str("illumination"), 216),
            });
            return trendGroup;
            
        }
        #region Excel Export

        /// <summary>
        /// Draws the headers and grid of one ten-column block, starting at column datum. The merged
        /// controller name is on row 4, item headers on rows 5 and 6, and data rows from 7 onward.
        /// A null worksheet leaves the sheet untouched.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int start;
            string address = string.Empty;

            // ExcelCellBase.GetAddress takes (fromRow, fromCol, toRow, toCol), so this merges row
            // 4 from column datum to datum + 9 for the controller name.
            start = datum + 9;
            address = ExcelCellBase.GetAddress(4, datum, 4, start);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0F, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor,
                   ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // Paired items take two columns each, hence the steps of 2, and single items take one.
            // After the last call, start points at the block's final column, which the borders
            // below use.
            start = datum;
            ExcelDrawTrendItem(ws, start, "CO₂", ref BaseProcessProtocolData.excelCellColor3, true);
            start += 2;
            ExcelDrawTrendItem(ws, start, Res2Str("temper"), ref BaseProcessProtocolData.excelCellColor4, true);
            start += 2;
            ExcelDrawTrendItem(ws, start, Res2Str("humi"), ref BaseProcessProtocolData.excelCellColor3, true);
            start += 2;

            // 동파방지
            ExcelDrawTrendItem(ws, start++, Res2Str("freeze_protection"), ref BaseProcessProtocolData.excelCellColor3, false);
            ExcelDrawTrendItem(ws, start++, "NH3", ref BaseProcessProtocolData.excelCellColor4, false);
            ExcelDrawTrendItem(ws, start++, "VOC", ref BaseProcessProtocolData.excelCellColor3, false);
            ExcelDrawTrendItem(ws, start, Res2Str("illumination"), ref BaseProcessProtocolData.excelCellColor4, false);

            // 타이틀 외곽 라인 설정 (외곽선이 진하게 표시 하고 그 안쪽으로 얇은 라인을 그림)
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, start),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, start), ExcelBorderStyle.Thin);

            // 타이틀 사이(undercore 그림)
            address = ExcelCellBase.GetAddress(5, datum, 5, start);
            // Rows 5 and 6 get solid rules to split the header, and the loop adds dotted rules
            // under each data row except the last, whose edge comes from the surrounding border.
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            address = ExcelCellBase.GetAddress(6, datum, 6, start);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            // The loop covers rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT, which is one less
            // than the rows bounded by the outer border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, start);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the value columns of the block in the same column order as ExcelBaseLayout, so the
        /// two must change together. It returns early on a null sheet or null log.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int start;

            // Each call reads logValues for one address. Setting/measure pairs advance two
            // columns, and single values advance one.
            start = datum;
            ExcelPrintLogValues(ws, logValues, 229, start, true);
            start += 2;

            ExcelPrintLogValues(ws, logValues, 230, start, true);
            start += 2;

            ExcelPrintLogValues(ws, logValues, 231, start, true);
            start += 2;

            // The post-increment gives 213 to 216 consecutive single columns right after the third
            // pair.
            ExcelPrintLogValues(ws, logValues, 213, start++, false);
            ExcelPrintLogValues(ws, logValues, 214, start++, false);
            ExcelPrintLogValues(ws, logValues, 215, start++, false);
            ExcelPrintLogValues(ws, logValues, 216, start++, false);
        }
        #endregion Excel Export

        #region Event Logger

        /// <summary>
        /// Fills items with the seven trend names and returns 7, or -1 when items is null. The
        /// position of each name is the index that GetTrendDataItemAddress turns into an address,
        /// so the two lists must keep the same order.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add("CO₂");
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add(Res2Str("freeze_protection"));
            items.Add("NH3");
            items.Add("VOC");
            items.Add(Res2Str("illumination"));

            return items.Count();
        }

        /// <summary>
        /// Maps a trend index from 0 to 6 to its register address; any other index returns 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xFFFF;

            if (index == 0)
                address = 229;
            else if (index == 1)
                address = 230;
            else if (index == 2)
                address = 231;
            else if (index == 3)
                address = 213;
            else if (index == 4)
                address = 214;
            else if (index == 5)
                address = 215;
            else if (index == 6)
                address = 216;

            return address;
        }

        #endregion Event Logger

        #region User Program

        /// <summary>
        /// The count of requests GetPollingData builds, so the poller asks for indices 0 and 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an eight-byte Modbus read request (function 0x03) for the given device id: id,
        /// function, start address, register count and CRC, with each 16-bit field written high
        /// byte first. Index 0 reads 100 registers from 200, index 1 reads 93 registers from 300,
        /// and any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort address;
            byte[] addrs = null;

            if (index == 0)    // 장비 가동 상태를 확인(meta, monitoring, status etc.)
            {
                // BitConverter.GetBytes gives the low byte first on little-endian hosts, so
                // addrs[1] is the high byte; for example, 200 (0x00C8) is written as 0x00 then
                // 0xC8.
                byte[] pkt = new byte[8];

                pkt[0] = id;
                pkt[1] = 0x03;

                address = 200;
                addrs = System.BitConverter.GetBytes(address);
                pkt[2] = addrs[1];
                pkt[3] = addrs[0];

                address = 100;
                addrs = System.BitConverter.GetBytes(address);
                pkt[4] = addrs[1];
                pkt[5] = addrs[0];

                // The CRC covers the first six bytes only, and its returned value is stored high
                // byte first in the last two bytes.
                address = CRC.GetCRC16(pkt, 6);
                addrs = System.BitConverter.GetBytes(address);
                pkt[6] = addrs[1];
                pkt[7] = addrs[0];

                return pkt;
            }
            else if (index == 1)    // 필요에 따라 error, control, setting 정보를 확인
            {
                byte[] pkt = new byte[8];

                pkt[0] = id;
                pkt[1] = 0x03;

                address = 300;
                addrs = System.BitConverter.GetBytes(address);
                pkt[2] = addrs[1];
                pkt[3] = addrs[0];

                address = 93;
                addrs = System.BitConverter.GetBytes(address);
                pkt[4] = addrs[1];
                pkt[5] = addrs[0];

                address = CRC.GetCRC16(pkt, 6);
                addrs = System.BitConverter.GetBytes(address);
                pkt[6] = addrs[1];
                pkt[7] = addrs[0];

                return pkt;
            }

            return null;
        }

        /// <summary>
        /// Joins the replies to the two polling requests in the controller's buffer and returns
        /// true only when the second one completes the set. A reply of the wrong length at either
        /// stage clears the buffer, so the next pair starts fresh.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // The first reply must be 205 bytes (0xCD): 3 header bytes, 100 registers of 2
                // bytes and 2 CRC bytes, matching the index-0 request. The last two bytes are left
                // out of the buffer.
                if (length == 0xCD)
                    controller.BufferingData(packet, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // The second reply must be 191 bytes (0xBF), which fits 93 registers of 2 bytes
                // plus the same 5 bytes of framing. It is appended from offset 3, skipping its
                // header, and only this case returns true.
                if (length == 0xbf)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }

                controller.ClearDataBuffer();
            }

            return false;
        }

        /// <summary>
        /// The page width equals the printed columns: three pairs at 100 plus four singles at 50,
        /// which is 500.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 500;
        }

        /// <summary>
        /// Draws one controller's page section: a 30-high name line, a 20-high row of item headers,
        /// a 20-high row of setting/measure labels, and then each item's values. The columns keep
        /// the same order and widths in all three parts.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // All text starts 70 units down; each header row adds its height, so the value columns
            // begin 140 down.
            int TopOffset = 70;
            int PrintWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, TopOffset, PrintWidth, 30, mSFAlignmentCenter);
            TopOffset += 30;
            DrawTextWithRect("CO₂", g, mNormalFont, leftOffset, TopOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset + 100, TopOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 200, TopOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("freeze_protection"), g, mNormalFont, leftOffset + 300, TopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("NH3", g, mNormalFont, leftOffset + 350, TopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("VOC", g, mNormalFont, leftOffset + 400, TopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("illumination"), g, mNormalFont, leftOffset + 450, TopOffset, 50, 20, mSFAlignmentCenter);

            TopOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, TopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, TopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, TopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, TopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 200, TopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, TopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, TopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, TopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, TopOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, TopOffset, 50, 20, mSFAlignmentCenter);

            TopOffset += 20;

            // leftOffset moves 100 for the setting/measure pairs and 50 for the single items,
            // which keeps the values under the headers drawn above.
            PrintLogDataItem(g, 229, logValues, leftOffset, TopOffset, true, PageNo);
            leftOffset += 100;

            PrintLogDataItem(g, 230, logValues, leftOffset, TopOffset, true, PageNo);
            leftOffset += 100;

            PrintLogDataItem(g, 231, logValues, leftOffset, TopOffset, true, PageNo);
            leftOffset += 100;

            PrintLogDataItem(g, 213, logValues, leftOffset, TopOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 214, logValues, leftOffset, TopOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 215, logValues, leftOffset, TopOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 216, logValues, leftOffset, TopOffset, false, PageNo);
        }

       
        /// <summary>
        /// Creates the detail dialog for this device type and runs its UI setup before returning
        /// it, so callers get a window that is ready to show.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView dlg = new DV_HVACCO2VentCtrlSylenixNorremexHeatpumpCO2_V100(controller, controller.Name);
            dlg.InitializeUI();
            return dlg;
        }

        /// <summary>
        /// Builds the list entry with three value labels (CO₂, temperature, humidity) and the
        /// placeholders "-0ppm", "-0℃" and "-0%" that stay until the first reply updates them.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                "CO₂", "-0ppm", Res2Str("temper"), "-0℃", Res2Str("humi"), "-0%",
                "", "", 3, false, false, false);

            return item;
        }


        /// <summary>
        /// On a missed reply, the entry is reset through its own InitDataForNoReply instead of
        /// keeping the last values.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }


        /// <summary>
        /// Puts the latest values of registers 229, 230 and 231 into the three list fields and
        /// marks the entry connected. The running and warning flags are copied from the controller,
        /// not re-read from the packet.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            short svalue;

            // Values are read as signed 16-bit, so negatives display correctly; temperature and
            // humidity are scaled by 0.1, so a raw 235 shows as "23.5℃" and a raw -12 as "-1.2℃".
            svalue = CalAddress.mGetConverterAddrToInt16(packet, 229);
            item.Value1Current = string.Format("{0}ppm", svalue);

            svalue = CalAddress.mGetConverterAddrToInt16(packet, 230);
            item.Value2Current = string.Format("{0:F1}℃", svalue * 0.1);

            svalue = CalAddress.mGetConverterAddrToInt16(packet, 231);
            item.Value3Current = string.Format("{0:F1}%", svalue * 0.1);

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }


        /// <summary>
        /// Passes the panel update to the shared floor-plan handler for this device type.
        /// </summary>
        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_HVACCO2VentCtrl_SylenixNorremex_HeatpumpCO2_V100.Instance.UpdateFPP(panel, controller, packet);
        }


        /// <summary>
        /// Starts or stops the device by changing register 245, the same register
        /// CheckControllerIsRunning reads. The manager gets the localized action name and the
        /// "Run"/"Stop" words for its log.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"),
                (ushort)245, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Sends the host's current time as one function 16 write of six registers starting at 200:
        /// hour, minute, second, day, month, and the year minus 2000.
        /// </summary>
        public void SetClock(Controller controller)
        {
            DateTime dtNow = DateTime.Now;
            byte[] pkt;

            // 16(0x10)
            pkt = GetFC16Packet(controller.ID, 200,
                new int[] { dtNow.Hour, dtNow.Minute, dtNow.Second, dtNow.Day, dtNow.Month, dtNow.Year - 2000 });

            // When no packet could be built, nothing is sent.
            if (pkt == null)
                return;

            XProtocolManager.Instance().SetCommandForController(controller, pkt, pkt.Length);
        }


        #endregion User Program

        /// <summary>
        /// Returns a new panel on each call, so callers do not share panel state.
        /// </summary>
        public override FPContainer.FloorPlanPanel GetFloorPlanPanel()
        {
            return new HV_SylenixHeatpumpTypeV100_FloorPlanPanel();
        }

        #region Instance

        /// <summary>
        /// Holds the single instance made by Instance(); it is volatile so the double-checked test
        /// there sees a fully built object.
        /// </summary>
        private static volatile PT_HVACCO2VentCtrl_SylenixNorremex_HeatpumpCO2_V100 _instance = null;
        /// <summary>
        /// Lock object used only to guard creation of _instance.
        /// </summary>
        private static object syncRoot = new Object();

        #endregion Instance

    }
}
