/*
 * Adapts one controller model to the shared protocol interface. It builds two fixed read requests
 * and joins their two replies into one controller buffer. It reads run, warning and alarm bits
 * from that buffer by address. Registers 211 and 212 are labelled with the temper and humi texts
 * and scaled by 0.1; the same pair feeds the list row, trend logging and summaries, the daily
 * Excel block and the printed log. GetControllingString turns a written setting into a log
 * sentence, and one shared instance comes from Instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Controls;
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Util;
using XControls;
using XLanguage;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    public class PT_AirConDDC512_WaterControl_V246 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a thread reading a non-null reference outside the lock also sees
        /// the fully constructed object.
        /// </summary>
        private static volatile PT_AirConDDC512_WaterControl_V246 _instance = null;
        /// <summary>
        /// Lock object used only by Instance to guard creation of the shared instance.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked creation. The outer test skips the lock once the instance exists. The
        /// inner test stops two threads that both saw null from each building their own instance.
        /// </summary>
        public static PT_AirConDDC512_WaterControl_V246 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_AirConDDC512_WaterControl_V246();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the log sentence for writing value to address. Any address not listed returns an
        /// empty string. Every enumerated case compares the double exactly, so a fractional value
        /// such as 1.5 lands in that case's unknown branch.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string result = string.Empty;

            // Addresses are grouped by how the value is shown: a plain number with unit, a number
            // where 0 means unused, a code mapped to a named option, or a number with its own
            // unused sentinel.
            switch (address)
            {
                case 253:     // 온도 설정
                case 254:     // 온도 차감 설정
                case 255:     // 하강 온도
                case 256:     // PID 온도
                case 257:     // 상승 온도
                case 258:     // PID 온도
                case 273:     // 습도 설정값
                case 274:     // 습도 차감 설정값
                case 309:     // 0℃, 0V 세밀 조정값
                case 310:     // 5℃, 1V 세밀 조정값
                case 311:     // 열교환기온도 0°℃, 0V 세밀 조정값
                case 312:     // 열교환기온도 5°℃, 1V 세밀 조정값
                case 313:     // 토출 온도 0°℃, 0V 세밀 조정값
                case 314:     // 토출 온도 5°℃, 1V 세밀 조정값
                case 323:     // 유입 온도 0°℃, 0V 세밀 조정값
                case 324:     // 유입 온도 5°℃, 1V 세밀 조정값
                case 325:     // 온도 0°℃, 0V 세밀 조정값
                case 326:     // 온도 5°℃, 1V 세밀 조정값
                case 335:     // 0%, 0V 세밀 조정값
                case 336:     // 5%, 1V 세밀 조정값
                case 337:     // 습도 0%, 0V 세밀 조정값
                case 340:     // 0%, 0V 세밀 조정값
                case 341:     // 100%, 5V 세밀 조정값
                    {
                        // Example: itemName "Set", value 25.5 and unit "℃" give "Set <changed
                        // text> : 25.5℃". The unit follows the number with no space, and the
                        // number uses default double formatting.
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;

                case 259:     // PID P 게인
                case 260:     // PID I 게인
                case 261:     // PID D 게인
                case 262:     // PID 스케일 보정값
                case 263:     // PID 비례대역보정값
                case 264:     // PID 불감대
                case 265:     // PID 주기 
                case 277:     // 가습 PID P 게인
                case 278:     // 가습 PID I 게인
                case 279:     // 가습 PID D 게인
                case 280:     // 가습 PID 스케일 보정값
                case 281:     // 가습 PID 비례대역보정값
                case 282:     // 가습 PID 불감대
                case 283:     // 가습 PID 주기 
                case 284:     // 제습 PID P 게인
                case 285:     // 제습 PID I 게인
                case 286:     // 제습 PID D 게인
                    {
                        // For these gains and PID settings, zero is shown as the unused text
                        // instead of "0" plus the unit.
                        if (value == 0)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        }
                        else
                        {
                            result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                    }
                    break;

                // Codes 0 to 4 map to options. Code 4 uses the fixed text "Stand-by" rather than a
                // resource key, and any other code gives "unknown".
                case 266:     // 냉각 방식 설정
                    {
                        if (value == 0)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        }
                        else if (value == 1)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step1"));
                        }
                        else if (value == 2)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step2"));
                        }
                        else if (value == 3)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                        }
                        else if (value == 4)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "Stand-by");
                        }
                        else
                        {
                            result = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                        }
                    }
                    break;

                // Same pattern with six codes: 0 unused, 1 to 4 step1 to step4, and 5 proportion.
                case 267:     // 온수 방식 설정
                    {
                        if (value == 0)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        }
                        else if (value == 1)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step1"));
                        }
                        else if (value == 2)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step2"));
                        }
                        else if (value == 3)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step3"));
                        }
                        else if (value == 4)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step4"));
                        }
                        else if (value == 5)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                        }
                        else
                        {
                            result = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                        }
                    }
                    break;

                // Only codes 0 and 1 are named here; every other value is reported as unknown.
                case 268:     // 가습 방식 설정
                    {
                        if (value == 0)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        }
                        else if (value == 1)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                        }
                        else
                        {
                            result = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                        }
                    }
                    break;

                // Codes 0 to 3 follow the cooling pattern without the stand-by code.
                case 269:     // 재열 방식 설정
                    {
                        if (value == 0)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        }
                        else if (value == 1)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step1"));
                        }
                        else if (value == 2)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step2"));
                        }
                        else if (value == 3)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                        }
                        else
                        {
                            result = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                        }
                    }
                    break;

                // On/off flags shared by several addresses: 0 unused, 1 used, anything else
                // unknown.
                case 270:     // CH-S2 특수기능
                case 328:     // 적용유무
                case 329:     // 적용유무
                case 330:     // 적용유무
                case 342:     // 적용유무
                case 343:     // 적용유무
                    {
                        if (value == 0)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        }
                        else if (value == 1)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                        }
                        else
                        {
                            result = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                        }
                    }
                    break;

                // 0 unused, 1 electrode, 2 heat_type.
                case 271:     // 재열 설정
                    {
                        if (value == 0)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        }
                        else if (value == 1)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("electrode"));
                        }
                        else if (value == 2)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heat_type"));
                        }
                        else
                        {
                            result = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                        }
                    }
                    break;

                // Codes 0 to 4 map to fixed voltage strings. Unlike the other cases, any other
                // code returns only the unused text, without the item name or the changed text.
                case 272:     // 전압
                    {
                        if (value == 0)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "220V");
                        }
                        else if (value == 1)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "380V");
                        }
                        else if (value == 2)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "440V");
                        }
                        else if (value == 3)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "460V");
                        }
                        else if (value == 4)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "480V");
                        }
                        else
                        {
                            result = Res2Str("unused");
                        }
                    }
                    break;

                case 290:     // 히터 ON 온도(2단)
                case 291:     // 히터 OFF 온도(2단)
                    {
                        // For these two heater points, -401 is the value shown as unused; every
                        // other value is printed with its unit.
                        if (value == -401)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        }
                        else
                        {
                            result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                    }
                    break;

                case 292:     // 가습 ON 습도(2단)
                case 293:     // 가습 OFF 습도(2단)
                    {
                        // For the two humidifier points the unused value is -1 instead.
                        if (value == -1)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        }
                        else
                        {
                            result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                    }
                    break;

                // Each of outputs 0 to 3 takes a function code from 0 to 7. Codes 1 to 7 name
                // cooling, hot water, humidify, dehumidify, air blow, heating and cooling defrost.
                case 319:     // 출력 0
                case 320:     // 출력 1
                case 321:     // 출력 2
                case 322:     // 출력 3
                    {
                        if (value == 0)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        }
                        else if (value == 1)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                        }
                        else if (value == 2)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hot_water"));
                        }
                        else if (value == 3)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                        }
                        else if (value == 4)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                        }
                        else if (value == 5)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("airblow"));
                        }
                        else if (value == 6)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                        }
                        else if (value == 7)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_defrost"));
                        }
                        else
                        {
                            result = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                        }
                    }
                    break;

                // 0 manual, 1 auto.
                case 334:     // 동작 설정
                    {
                        if (value == 0)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                        }
                        else if (value == 1)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                        }
                        else
                        {
                            result = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                        }
                    }
                    break;

                // 0 single, 1 dual.
                case 338:     // 제습 수량 방식
                    {
                        if (value == 0)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("single"));
                        }
                        else if (value == 1)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dual"));
                        }
                        else
                        {
                            result = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                        }
                    }
                    break;

                // 0 input, 1 temper.
                case 339:     // 냉수 밸브 방식
                    {
                        if (value == 0)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                        }
                        else if (value == 1)
                        {
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                        }
                        else
                        {
                            result = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                        }
                    }
                    break;
            }

            // Stays empty when no case matched the address.
            return result;
        }

        /// <summary>
        /// Fills items with the alarms whose bits are set, keyed 0 to 22, and returns how many were
        /// found. Returns -1 when items is null. The dictionary is cleared first, so a call reports
        /// only the alarms in this data.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            items.Clear();

            // For the word at 245, byte pos+1 carries the bits for keys 0 to 7 and byte pos those
            // for keys 8 to 11. Example: data[pos+1] = 0x05 and data[pos] = 0x02 give keys 0, 2
            // and 9.
            int pos = CalAddress.mGetConverterAddressPos(245);

            if ((data[pos + 1] & 0x01) > 0) items.Add(0, Res2Str("fan1"));
            if ((data[pos + 1] & 0x02) > 0) items.Add(1, Res2Str("fan2"));
            if ((data[pos + 1] & 0x04) > 0) items.Add(2, Res2Str("comp1"));
            if ((data[pos + 1] & 0x08) > 0) items.Add(3, Res2Str("comp2"));
            if ((data[pos + 1] & 0x10) > 0) items.Add(4, Res2Str("temper_sensor"));
            if ((data[pos + 1] & 0x20) > 0) items.Add(5, Res2Str("humi_sensor"));
            if ((data[pos + 1] & 0x40) > 0) items.Add(6, Res2Str("filter_dp"));
            if ((data[pos + 1] & 0x80) > 0) items.Add(7, Res2Str("wl"));
            if ((data[pos] & 0x01) > 0) items.Add(8, Res2Str("low_temper"));
            if ((data[pos] & 0x02) > 0) items.Add(9, Res2Str("high_temper"));
            if ((data[pos] & 0x04) > 0) items.Add(10, Res2Str("low_humi"));
            if ((data[pos] & 0x08) > 0) items.Add(11, Res2Str("high_humi"));

            // The word at 246 continues the numbering at 12. Byte pos+1 gives keys 12 to 19, and
            // bits 0 to 2 of byte pos give keys 20 to 22.
            pos = CalAddress.mGetConverterAddressPos(246);

            if ((data[pos + 1] & 0x01) > 0) items.Add(12, Res2Str("heater"));
            if ((data[pos + 1] & 0x02) > 0) items.Add(13, Res2Str("current_sensor"));
            if ((data[pos + 1] & 0x04) > 0) items.Add(14, Res2Str("drain_check_3"));
            if ((data[pos + 1] & 0x08) > 0) items.Add(15, Res2Str("humidifier_overcurrent"));
            if ((data[pos + 1] & 0x10) > 0) items.Add(16, Res2Str("water_supply"));
            if ((data[pos + 1] & 0x20) > 0) items.Add(17, Res2Str("water_level_meter_check"));
            if ((data[pos + 1] & 0x40) > 0) items.Add(18, Res2Str("water_shortage"));
            if ((data[pos + 1] & 0x80) > 0) items.Add(19, Res2Str("ai1_sensor"));
            if ((data[pos] & 0x01) > 0) items.Add(20, Res2Str("ai2_sensor"));
            if ((data[pos] & 0x02) > 0) items.Add(21, Res2Str("ai3_sensor"));
            if ((data[pos] & 0x04) > 0) items.Add(22, Res2Str("ai4_sensor"));

            return items.Count();
        }

        /// <summary>
        /// True only when bit 0x01 of byte pos+1 at address 249 is set. RunControl writes a bit at
        /// this same address.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(249);

            if ((data[pos + 1] & 0x01) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Reports a warning when any of the four bytes starting at the position of address 250 is
        /// nonzero. This test does not read the 245 and 246 alarm bits used by CheckWarningData.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(250);

            if (data[pos] > 0 || data[pos + 1] > 0 || data[pos + 2] > 0 || data[pos + 3] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds one sample per call to two trend channels, both with factor 0.1. Calls must come
        /// before SummaryTrendData, which empties the buffer these samples go to.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            AccumTrend(controller, 11, 0.1, 0);
            AccumTrend(controller, 12, 0.1, 1);
        }

        /// <summary>
        /// Produces the statistics for the period since the last summary and then starts a new
        /// period.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems trendData = new TrendLogItems(controller);

            // Channels 0 and 1, the same indexes TrendDataLogging fills, are summarised under
            // addresses 211 and 212. recent_data[53] and [54] are passed scaled by 0.1.
            StatTrendData(controller, trendData, 211, 0, 1, controller.recent_data[53] * 0.1, true);
            StatTrendData(controller, trendData, 212, 1, 1, controller.recent_data[54] * 0.1, true);

            // Clearing after the statistics, and then stamping the start time, means the next
            // summary covers only samples taken from now on.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendData;
        }

        /// <summary>
        /// datum is the column where this controller's block starts, and the block is four columns
        /// wide. On success datum moves on by 4 so the next controller begins right after. On any
        /// exception it returns false with datum unchanged, and cells already written stay.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                datum += 4;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each group pairs a setting item (true) with a measure item (false) on the same address.
        /// The export therefore draws setting and measure for 211 under temperature and for 212
        /// under humidity.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string excelSheetName = controller.Name;

            Common.ExcelDraw.ExcelTrendGroup result = new Common.ExcelDraw.ExcelTrendGroup(excelSheetName, new Common.ExcelDraw.ExcelTrenditems[]
            {
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"), new Common.ExcelDraw.ExcelTrenditem[]{ 
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 211, true), 
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 211, false)}),
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("humi"), new Common.ExcelDraw.ExcelTrenditem[]{ 
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 212, true), 
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 212, false)})
            });

            return result;
        }

        /// <summary>
        /// Draws the headers and borders of the block. ExcelCellBase.GetAddress takes the row
        /// first, then the column, so rows stay fixed and rowPos actually steps across columns. Row
        /// 4 holds the name, row 5 the group names, row 6 the setting/measure labels, and rows 7 to
        /// 6+DAILY_REPORT_TOTAL_RECORD_COUNT the data.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int rowPos;

            string address = string.Empty;

            rowPos = datum + 3;
            // Merges row 4 over columns datum to datum+3 for the controller name; with datum 3
            // this is C4:F4.
            address = ExcelCellBase.GetAddress(4, datum, 4, rowPos);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            rowPos = datum;
            rowPos++;
            // Merges row 5 over the first two columns for temperature; with datum 3 this is C5:D5.
            address = ExcelCellBase.GetAddress(5, datum, 5, rowPos);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            // Arguments are evaluated left to right, so rowPos goes from datum+1 to datum+2 and
            // then datum+3. The merge covers the second pair, E5:F5 when datum is 3.
            address = ExcelCellBase.GetAddress(5, ++rowPos, 5, ++rowPos);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            rowPos = datum;
            // Row 6 alternates setting and measure across the four columns, and each column is set
            // to width 6.63.
            address = ExcelCellBase.GetAddress(6, rowPos);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(rowPos).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, ++rowPos);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(rowPos).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, ++rowPos);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(rowPos).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, ++rowPos);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(rowPos).Width = 6.63;

            rowPos = datum + 3;
            // Thin outer border around the whole block, from row 4 down to the last data row at
            // column 6+DAILY_REPORT_TOTAL_RECORD_COUNT.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, rowPos), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowPos), ExcelBorderStyle.Thin);
            rowPos = datum + 3;
            address = ExcelCellBase.GetAddress(5, datum, 5, rowPos);
            // Lines above and below the temperature/humidity header row across all four columns.
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            rowPos = datum;
            rowPos += 3;
            // Line under the setting/measure label row.
            address = ExcelCellBase.GetAddress(6, datum, 6, rowPos);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            rowPos = datum + 1;
            // A dotted left edge on column datum+1, and below on datum+3, runs from row 6 to the
            // last data row. It separates each setting column from its measure column.
            address = ExcelCellBase.GetAddress(6, rowPos, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowPos);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            rowPos += 2;
            address = ExcelCellBase.GetAddress(6, rowPos, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowPos);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            rowPos = datum + 2;
            // A thin left edge on column datum+2 from row 5 down separates the temperature pair
            // from the humidity pair.
            address = ExcelCellBase.GetAddress(5, rowPos, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowPos);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            rowPos = datum + 3;
            // Dotted row separators for data rows 7 through 5+DAILY_REPORT_TOTAL_RECORD_COUNT. The
            // last data row is left out because the outer border already closes it.
            for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; index++)
            {
                address = ExcelCellBase.GetAddress(index + 7, datum, index + 7, rowPos);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the values into the block drawn by ExcelBaseLayoutForDaily. Nothing is written
        /// when the sheet or the log is null.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, 
            LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int rowPos;

            rowPos = datum;

            // Address 211 is written from column datum. The post-increment leaves rowPos at
            // datum+1, the extra increment moves it to datum+2 for 212, and this matches the
            // header pairs.
            ExcelPrintLogValues(ws, logValues, 211, rowPos++, true);
            rowPos++;
            ExcelPrintLogValues(ws, logValues, 212, rowPos++, true);
        }

        /// <summary>
        /// Returns 2 with temperature then humidity, or -1 when items is null. The order must match
        /// GetTrendDataItemAddress.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xffff is returned for any index other than 0 or 1.
            ushort result = 0xffff;

            if (index == 0) result = 211;
            else if (index == 1) result = 212;

            return result;
        }

        /// <summary>
        /// Number of request indexes that GetPollingData answers.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte request: id, 0x03, a two-byte start, a two-byte count and two check
        /// bytes, each field high byte first. Index 0 asks start 200, count 100, and index 1 asks
        /// start 300, count 102. Any other index gives null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort data;
            byte[] dataBytes = null;

            if (index == 0)
            {
                byte[] btValue = new byte[] { id, 0x03, 0x00, 0xC8, 0x00, 0x64 /*100*/, 0, 0 };

                data = 200;
                // On a little-endian machine BitConverter gives [0xC8, 0x00] for 200. Byte [1]
                // therefore goes to position 2 and byte [0] to position 3, which reproduces the
                // initializer values.
                dataBytes = BitConverter.GetBytes(data);
                btValue[2] = dataBytes[1];
                btValue[3] = dataBytes[0];

                data = 100;
                dataBytes = BitConverter.GetBytes(data);
                btValue[4] = dataBytes[1];
                btValue[5] = dataBytes[0];

                // The CRC covers the first six bytes, and the high byte of the returned value is
                // stored at position 6.
                data = CRC.GetCRC16(btValue, 6);
                dataBytes = BitConverter.GetBytes(data);
                btValue[6] = dataBytes[1];
                btValue[7] = dataBytes[0];

                return btValue;
            }
            else if (index == 1)
            {
                // Same layout for the second block, with 300 and 102 written over the matching
                // initializer bytes.
                byte[] btValue = new byte[] { id, 0x03, 0x01, 0x2C, 0x00, 0x66 /*102*/, 0, 0 };

                data = 300;
                dataBytes = BitConverter.GetBytes(data);
                btValue[2] = dataBytes[1];
                btValue[3] = dataBytes[0];

                data = 102;
                dataBytes = BitConverter.GetBytes(data);
                btValue[4] = dataBytes[1];
                btValue[5] = dataBytes[0];

                data = CRC.GetCRC16(btValue, 6);
                dataBytes = BitConverter.GetBytes(data);
                btValue[6] = dataBytes[1];
                btValue[7] = dataBytes[0];

                return btValue;
            }

            return null;
        }

        /// <summary>
        /// Joins the two replies. With an empty buffer, only a 205-byte reply is accepted; it is
        /// buffered without its last two bytes and false is returned. After that, only a 209-byte
        /// reply is accepted; it is buffered from byte 3 and true is returned to mark the buffer
        /// complete. 205 and 209 are each five more than twice the counts 100 and 102 requested.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 209)
                {
                    controller.BufferingData(packet, 3, length - 3);

                    return true;
                }

                // Any other length at the second stage discards the first part, so a reply out of
                // order restarts the pair.
                controller.ClearDataBuffer();
            }

            return false;
        }

        /// <summary>
        /// Page width in the units PrintLogData uses: four columns of 50.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 200;
        }

        /// <summary>
        /// Prints the name row (30 high) and two header rows (20 each), so data starts at topOffset
        /// 120. Temperature uses the left 100 units and humidity the right 100, each as a
        /// setting/measure pair.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            PrintLogDataItem(g, 211, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, 212, logValues, leftOffset, topOffset, true, PageNo);
        }

        /// <summary>
        /// InitializeUI runs before the view is returned, so callers receive a view already built.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view = new DV_AirConDDC512_WaterControl_V246(controller);
            view.InitializeUI();

            return view;
        }

        /// <summary>
        /// Both value cells start as "-" until UpdateUIForControllerItem fills them.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-", Res2Str("humi"), "-", "", "", "", "", 2, false, false, false);
        }

        /// <summary>
        /// With no reply, the row's values are reset through InitDataForNoReply.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Values are read as signed 16-bit tenths. Raw 253 shows "25.3℃", raw -52 shows "-5.2℃"
        /// and raw 455 shows "45.5%". Running and warning come from the controller's stored flags,
        /// not from this packet, and IsConnected is set because a packet arrived.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            short v = 0;

            v = CalAddress.mGetConverterAddrToInt16(packet, 211);
            item.Value1Current = string.Format("{0:F1}℃", v * 0.1);
            v = CalAddress.mGetConverterAddrToInt16(packet, 212);
            item.Value2Current = string.Format("{0:F1}%", v * 0.1);
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// The floor plan update is handed to the shared BaseFPPProcess instance unchanged.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Sets or clears a bit at address 249, the address CheckControllerIsRunning reads. It
        /// passes the run_handling text and the Run/Stop labels.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 249, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// This controller has no clock setting, so the call does nothing.
        /// </summary>
        public void SetClock(Controller controller)
        {
            return;
        }
    }
}
