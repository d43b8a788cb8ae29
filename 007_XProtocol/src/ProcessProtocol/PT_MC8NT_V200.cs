/*
 * Adapts one eight-sensor controller to the application's shared protocol interface. It turns
 * setting changes into log text, decodes alarm and run bits from polled byte data, gathers
 * per-sensor temperature statistics for trend logs, lays out and fills Excel and printed reports,
 * and feeds the screen items. Sensor display names live in a Dictionary<string, string> stored in
 * controller.additional_List under "MC8NT". InitAdditionalData or SetAdditionalData must create
 * that entry before most other methods run, because they index it directly. Samples pass from
 * TrendDataLogging into controller.loggingDataForStatus, and SummaryTrendData turns them into
 * max/avg/min items for addresses 240 to 247, the same addresses the reports and trend lists use
 * in sensor order.
 */
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Drawing;
using Common;
using OfficeOpenXml.Style;
using Newtonsoft.Json.Linq;
using XControls;
using XProtocol.FPContainer;
using Newtonsoft.Json;
using System.Linq;
using Util;
using XProtocol.DetailView;    

namespace XProtocol.ProcessProtocol
{
    // MC-8NT-V200(센서 8개)
    internal class PT_MC8NT_V200 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Returns the single shared instance using double-checked locking. The unlocked first test
        /// keeps later calls lock-free, and the second test inside the lock stops two threads that
        /// both saw null from each creating an instance.
        /// </summary>
        public static PT_MC8NT_V200 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_MC8NT_V200();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Marked volatile so a thread taking the unlocked fast path in Instance reads the
        /// reference published by the thread that built the object.
        /// </summary>
        private static volatile PT_MC8NT_V200 _instance = null;
        /// <summary>
        /// Private lock object used only while the singleton is first created.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Builds the log message for a written setting, picking the format by register address.
        /// itemName and itemUnit are inserted as given, and value is formatted with default
        /// ToString, so 12.5 with unit "℃" gives "&lt;name&gt; &lt;changed&gt; : 12.5℃". Any
        /// address not listed falls to default and returns an empty string, which callers receive
        /// as "no message".
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string strMessage = string.Empty;

            switch (address)
            {
                case 200: // C18(0c8H) : LIMIT I/O #1 LOW TEMPERATURE 	
                case 201: // C19(0c9H) : LIMIT I/O #1 HIGH TEMPERATURE 	
                case 202: // C20(0caH) : LIMIT I/O #2 LOW TEMPERATURE 	
                case 203: // C21(0cbH) : LIMIT I/O #2 HIGH TEMPERATURE 	
                case 204: // C22(0ccH) : LIMIT I/O #3 LOW TEMPERATURE 	
                case 205: // C23(0cdH) : LIMIT I/O #3 HIGH TEMPERATURE 	
                case 206: // C24(0ceH) : LIMIT I/O #4 LOW TEMPERATURE 	
                case 207: // C25(0cfH) : LIMIT I/O #4 HIGH TEMPERATURE 	
                case 208: // C26(0d0H) : LIMIT I/O #5 LOW TEMPERATURE 	
                case 209: // C27(0d1H) : LIMIT I/O #5 HIGH TEMPERATURE 	
                case 210: // C28(0d2H) : LIMIT I/O #6 LOW TEMPERATURE 	
                case 211: // C29(0d3H) : LIMIT I/O #6 HIGH TEMPERATURE 	
                case 212: // C30(0d4H) : LIMIT I/O #7 LOW TEMPERATURE 	
                case 213: // C31(0d5H) : LIMIT I/O #7 HIGH TEMPERATURE 	
                case 214: // C32(0d6H) : LIMIT I/O #8 LOW TEMPERATURE 	
                case 215: // C33(0d7H) : LIMIT I/O #8 HIGH TEMPERATURE
                    {
                        // In this group a value at or below -200.0 is shown as "unused" rather
                        // than as a number: -200.0 prints the unused text, while -199.9 prints
                        // "-199.9" followed by the unit.
                        if (value <= (-200.0))
                            strMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            strMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;

                // These addresses have no "unused" sentinel, so every value, including negative
                // ones, is printed as a number with its unit.
                case 216: // C34(0d8H) : LIMIT I/O #1 LOW TEMPERATURE 	
                case 217: // C35(0d9H) : LIMIT I/O #1 HIGH TEMPERATURE 	
                case 218: // C36(0daH) : LIMIT I/O #2 LOW TEMPERATURE 	
                case 219: // C37(0dbH) : LIMIT I/O #2 HIGH TEMPERATURE 	 
                case 220: // C38(0dcH) : LIMIT I/O #3 LOW TEMPERATURE 	
                case 221: // C39(0ddH) : LIMIT I/O #3 HIGH TEMPERATURE 	
                case 222: // C40(0deH) : LIMIT I/O #4 LOW TEMPERATURE 	
                case 223: // C41(0dfH) : LIMIT I/O #4 HIGH TEMPERATURE 	
                    {
                        strMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;

                case 224: // C42(0e0H) : DI ON DELAY 
                case 225: // C43(0e1H) : DI OFF DELAY
                case 228: // C46(0e4H) : ENABLE LOW ALARMS 	     
                case 229: // C47(0e5H) : ENABLE HIGH ALARMS     
                case 234: // C52(0eaH) : ENABLE LOW ALARM AND HIGH ALARM WHEN ALARM IS NOT OCCURRED
                    {
                        // For the delay and enable settings, exactly zero is reported as "unused";
                        // any other value, negative included, is printed with the unit.
                        if (value == 0)
                            strMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            strMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;

                // Unlisted addresses leave strMessage empty.
                default:
                    break;
            }

            return strMessage;
        }

        /// <summary>
        /// Rebuilds items as a map from fixed alarm slot to display text and returns how many
        /// alarms are active, or -1 when items is null. Keys 0 to 7 are high-temperature alarms for
        /// sensors 1 to 8, 8 to 15 low-temperature alarms, 16 to 23 sensor alarms, and 24 and 25
        /// the two DI warnings. Each key is added at most once per call, which is why Add cannot
        /// throw on a duplicate.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
            {
                return -1;
            }

            // Cleared first so alarms from the previous poll never linger; a caller that gets 0
            // back also gets an empty dictionary.
            items.Clear();
            // The cast and the S1 to S8 lookups below throw if the "MC8NT" entry is missing, of
            // another type, or lacks a key, so additional data must be initialised first.
            Dictionary<string, string> nameList = (Dictionary<string, string>)controller.additional_List["MC8NT"];

            // 61 : 0x3C(60) ~ 63 : 0x3F(62) SENSOR#1~CHIP ON SENSOR Okay
            int address = CalAddress.mGetConverterAddressPos(238);
            // The byte at address + 1 holds high-temperature flags, one bit per sensor from 0x01
            // for sensor 1 to 0x80 for sensor 8. The temperature shown comes from recent_data[40 +
            // n] scaled by 0.1, so a raw 253 prints as 25.3℃. For example 0x05 here adds keys 0
            // and 2.
            if ((data[address + 1] & 0x01) > 0)
            {
                items.Add(0, string.Format("{0} {1}, {2:F1}℃", nameList["S1"], Res2Str("alarm_high_temper"), controller.recent_data[40] * 0.1));
            }

            if ((data[address + 1] & 0x02) > 0)
            {
                items.Add(1, string.Format("{0} {1}, {2:F1}℃", nameList["S2"], Res2Str("alarm_high_temper"), controller.recent_data[41] * 0.1));
            }

            if ((data[address + 1] & 0x04) > 0)
            {
                items.Add(2, string.Format("{0} {1}, {2:F1}℃", nameList["S3"], Res2Str("alarm_high_temper"), controller.recent_data[42] * 0.1));
            }

            if ((data[address + 1] & 0x08) > 0)
            {
                items.Add(3, string.Format("{0} {1}, {2:F1}℃", nameList["S4"], Res2Str("alarm_high_temper"), controller.recent_data[43] * 0.1));
            }

            if ((data[address + 1] & 0x10) > 0)
            {
                items.Add(4, string.Format("{0} {1}, {2:F1}℃", nameList["S5"], Res2Str("alarm_high_temper"), controller.recent_data[44] * 0.1));
            }

            if ((data[address + 1] & 0x20) > 0)
            {
                items.Add(5, string.Format("{0} {1}, {2:F1}℃", nameList["S6"], Res2Str("alarm_high_temper"), controller.recent_data[45] * 0.1));
            }

            if ((data[address + 1] & 0x40) > 0)
            {
                items.Add(6, string.Format("{0} {1}, {2:F1}℃", nameList["S7"], Res2Str("alarm_high_temper"), controller.recent_data[46] * 0.1));
            }

            if ((data[address + 1] & 0x80) > 0)
            {
                items.Add(7, string.Format("{0} {1}, {2:F1}℃", nameList["S8"], Res2Str("alarm_high_temper"), controller.recent_data[47] * 0.1));
            }

            // The byte at address itself carries the low-temperature flags with the same
            // bit-to-sensor order, filling keys 8 to 15 and reusing the same readings.
            if ((data[address] & 0x01) > 0)
            {
                items.Add(8, string.Format("{0} {1}, {2:F1}℃", nameList["S1"], Res2Str("alarm_low_temper"), controller.recent_data[40] * 0.1));
            }

            if ((data[address] & 0x02) > 0)
            {
                items.Add(9, string.Format("{0} {1}, {2:F1}℃", nameList["S2"], Res2Str("alarm_low_temper"), controller.recent_data[41] * 0.1));
            }

            if ((data[address] & 0x04) > 0)
            {
                items.Add(10, string.Format("{0} {1}, {2:F1}℃", nameList["S3"], Res2Str("alarm_low_temper"), controller.recent_data[42] * 0.1));
            }

            if ((data[address] & 0x08) > 0)
            {
                items.Add(11, string.Format("{0} {1}, {2:F1}℃", nameList["S4"], Res2Str("alarm_low_temper"), controller.recent_data[43] * 0.1));
            }

            if ((data[address] & 0x10) > 0)
            {
                items.Add(12, string.Format("{0} {1}, {2:F1}℃", nameList["S5"], Res2Str("alarm_low_temper"), controller.recent_data[44] * 0.1));
            }

            if ((data[address] & 0x20) > 0)
            {
                items.Add(13, string.Format("{0} {1}, {2:F1}℃", nameList["S6"], Res2Str("alarm_low_temper"), controller.recent_data[45] * 0.1));
            }

            if ((data[address] & 0x40) > 0)
            {
                items.Add(14, string.Format("{0} {1}, {2:F1}℃", nameList["S7"], Res2Str("alarm_low_temper"), controller.recent_data[46] * 0.1));
            }

            if ((data[address] & 0x80) > 0)
            {
                items.Add(15, string.Format("{0} {1}, {2:F1}℃", nameList["S8"], Res2Str("alarm_low_temper"), controller.recent_data[47] * 0.1));
            }

            // 63 : 0x3E(62) ~ 64 : 0x3F(63) bit2 ~ bit15
            address = CalAddress.mGetConverterAddressPos(239);
            // At the next address the byte at address + 1 carries per-sensor alarm flags, again
            // 0x01 for sensor 1 through 0x80 for sensor 8; these messages carry no temperature.
            if ((data[address + 1] & 0x01) > 0)
            {
                items.Add(16, string.Format("{0} {1}", nameList["S1"], Res2Str("sensor_alarm")));
            }

            if ((data[address + 1] & 0x02) > 0)
            {
                items.Add(17, string.Format("{0} {1}", nameList["S2"], Res2Str("sensor_alarm")));
            }

            if ((data[address + 1] & 0x04) > 0)
            {
                items.Add(18, string.Format("{0} {1}", nameList["S3"], Res2Str("sensor_alarm")));
            }

            if ((data[address + 1] & 0x08) > 0)
            {
                items.Add(19, string.Format("{0} {1}", nameList["S4"], Res2Str("sensor_alarm")));
            }

            if ((data[address + 1] & 0x10) > 0)
            {
                items.Add(20, string.Format("{0} {1}", nameList["S5"], Res2Str("sensor_alarm")));
            }

            if ((data[address + 1] & 0x20) > 0)
            {
                items.Add(21, string.Format("{0} {1}", nameList["S6"], Res2Str("sensor_alarm")));
            }

            if ((data[address + 1] & 0x40) > 0)
            {
                items.Add(22, string.Format("{0} {1}", nameList["S7"], Res2Str("sensor_alarm")));
            }

            if ((data[address + 1] & 0x80) > 0)
            {
                items.Add(23, string.Format("{0} {1}", nameList["S8"], Res2Str("sensor_alarm")));
            }

            // Only the two top bits of the lower byte are read here, as the DI1 and DI2 warnings;
            // its other six bits are ignored by this method.
            if ((data[address] & 0x40) > 0)
            {
                items.Add(24, $"DI1 {Res2Str("warning")}");
            }

            if ((data[address] & 0x80) > 0)
            {
                items.Add(25, $"DI2 {Res2Str("warning")}");
            }

            // Returns the number of set flags decoded above, from 0 to 26.
            return items.Count();
        }

        /// <summary>
        /// Reports running when bit 0x01 of the second byte at the position computed for 237 is
        /// set; every other bit there is ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int address = CalAddress.mGetConverterAddressPos(237);
            if ((data[address + 1] & 0x01) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Treats the controller as warning when any of the four bytes starting at the position for
        /// 238 is non-zero, so any single flag there is enough, without decoding which alarm it is.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int address = CalAddress.mGetConverterAddressPos(238);
            if (data[address] > 0 || data[address + 1] > 0 || data[address + 2] > 0 || data[address + 3] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Folds one sample into the running max, min, sum and count for slot index. When bUse is
        /// false only count is reset to 0. The stale max, min and sum left behind are harmless,
        /// because the next accepted sample sees count 0 and overwrites all three before
        /// accumulating.
        /// </summary>
        private void StoreTrendTemporary(Controller controller, int index, double value, bool bUse)
        {
            if (bUse)
            {
                // The first sample after a reset seeds max, min and sum directly, so the min and
                // max can never be left at a stale or default value.
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;

                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    controller.loggingDataForStatus[index].sum += value;
                }

                controller.loggingDataForStatus[index].count++;
            }
            else
                controller.loggingDataForStatus[index].count = 0;
        }

        /// <summary>
        /// Adds one trend item for address from slot index when at least one sample was collected,
        /// which also keeps the division below from running with a zero count. Slots with count 0,
        /// such as disabled sensors, produce no item at all rather than zeros. The fourth value
        /// passed to AddTrendItem is always 0 here.
        /// </summary>
        private void StoreTrend(Controller controller, TrendLogItems trends, UInt16 address, int index)
        {
            if (controller.loggingDataForStatus[index].count > 0)
            {
                double temper_max = 0;
                double temper_min = 0;
                double temper_avg = 0;

                temper_max = controller.loggingDataForStatus[index].max;
                temper_max = Math.Round(temper_max, 1);

                temper_min = controller.loggingDataForStatus[index].min;
                temper_min = Math.Round(temper_min, 1);

                // Average is sum over count, rounded to one decimal like max and min. Samples
                // 20.0, 21.0 and 22.5 give 63.5 / 3 = 21.166…, stored as 21.2.
                temper_avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                temper_avg = Math.Round(temper_avg, 1);

                trends.AddTrendItem(address, temper_max, temper_avg, temper_min, 0);
            }
        }

        /// <summary>
        /// Called per poll to accumulate statistics. Bit n of recent_data[26] enables sensor n + 1,
        /// and its reading is recent_data[40 + n] scaled by 0.1. Clearing the enable bit resets
        /// that slot, so a summary only covers samples taken since the sensor was last enabled.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // 현재 온도
            StoreTrendTemporary(controller, 0, controller.recent_data[40] * 0.1, (controller.recent_data[26] & 0x01) > 0);
            StoreTrendTemporary(controller, 1, controller.recent_data[41] * 0.1, (controller.recent_data[26] & 0x02) > 0);
            StoreTrendTemporary(controller, 2, controller.recent_data[42] * 0.1, (controller.recent_data[26] & 0x04) > 0);
            StoreTrendTemporary(controller, 3, controller.recent_data[43] * 0.1, (controller.recent_data[26] & 0x08) > 0);
            StoreTrendTemporary(controller, 4, controller.recent_data[44] * 0.1, (controller.recent_data[26] & 0x10) > 0);
            StoreTrendTemporary(controller, 5, controller.recent_data[45] * 0.1, (controller.recent_data[26] & 0x20) > 0);
            StoreTrendTemporary(controller, 6, controller.recent_data[46] * 0.1, (controller.recent_data[26] & 0x40) > 0);
            StoreTrendTemporary(controller, 7, controller.recent_data[47] * 0.1, (controller.recent_data[26] & 0x80) > 0);
        }

        /// <summary>
        /// Turns the accumulated slots 0 to 7 into trend items for addresses 240 to 247, in that
        /// pairing, and starts a new collection period.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems trends = new TrendLogItems(controller);
            StoreTrend(controller, trends, 240, 0);
            StoreTrend(controller, trends, 241, 1);
            StoreTrend(controller, trends, 242, 2);
            StoreTrend(controller, trends, 243, 3);
            StoreTrend(controller, trends, 244, 4);
            StoreTrend(controller, trends, 245, 5);
            StoreTrend(controller, trends, 246, 6);
            StoreTrend(controller, trends, 247, 7);

            // Clearing must come after the items are built, because StoreTrend reads the very
            // counters this resets; the period start time is reset alongside.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trends;
        }

        /// <summary>
        /// Draws one controller's block into the worksheet starting at column datum. On success
        /// datum is advanced by 8, the number of sensor columns, so the next controller's block
        /// starts just to the right. Any exception from layout or data writing is caught and
        /// reported as false, and datum is then left unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller);
                ExcelPrintData(worksheet, datum, log);

                datum += 8;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the eight trend series for Excel export, named from the sensor list and bound
        /// to addresses 240 to 247 in sensor order, each with a horizontal width of 10.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            Dictionary<string, string> nameList = (Dictionary<string, string>)controller.additional_List["MC8NT"];
            ExcelDraw.ExcelTrendGroup trends = new ExcelDraw.ExcelTrendGroup
                (controller.Name,
                new ExcelDraw.ExcelTrenditems[]
                {
                    new ExcelDraw.ExcelTrenditems(nameList["S1"], 240) { horizontalWidth = 10 },
                    new ExcelDraw.ExcelTrenditems(nameList["S2"], 241) { horizontalWidth = 10 },
                    new ExcelDraw.ExcelTrenditems(nameList["S3"], 242) { horizontalWidth = 10 },
                    new ExcelDraw.ExcelTrenditems(nameList["S4"], 243) { horizontalWidth = 10 },
                    new ExcelDraw.ExcelTrenditems(nameList["S5"], 244) { horizontalWidth = 10 },
                    new ExcelDraw.ExcelTrenditems(nameList["S6"], 245) { horizontalWidth = 10 },
                    new ExcelDraw.ExcelTrenditems(nameList["S7"], 246) { horizontalWidth = 10 },
                    new ExcelDraw.ExcelTrenditems(nameList["S8"], 247) { horizontalWidth = 10 }
                });

            return trends;
        }

        /// <summary>
        /// Draws the fixed frame of one controller's block. EPPlus GetAddress takes row then
        /// column, so datum is a column index and the block spans columns datum to datum + 7. Row 4
        /// holds the controller name merged across all eight columns, rows 5 and 6 hold each
        /// sensor's name merged vertically in its own column, and data rows follow from row 7.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, Controller controller)
        {
            if (ws == null) return;
            if (controller == null) return;

            Dictionary<string, string> nameList = (Dictionary<string, string>)controller.additional_List["MC8NT"];

            int y;
            string address = string.Empty;

            // 0시, 1시, 2시...23시 ... 23시
            y = datum + 7;

            // Row 4, columns datum to datum + 7: the controller name is merged across the whole
            // block width.
            address = ExcelCellBase.GetAddress(4, datum, 4, y);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controller.Name);

            y = datum;
            // Rows 5 and 6 of column datum are merged for sensor 1; each later step moves one
            // column right for the next sensor.
            address = ExcelCellBase.GetAddress(5, y, 6, y);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, nameList["S1"]);

            ++y;
            address = ExcelCellBase.GetAddress(5, y, 6, y);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, nameList["S2"]);

            ++y;
            address = ExcelCellBase.GetAddress(5, y, 6, y);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, nameList["S3"]);

            ++y;
            address = ExcelCellBase.GetAddress(5, y, 6, y);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, nameList["S4"]);

            ++y;
            address = ExcelCellBase.GetAddress(5, y, 6, y);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, nameList["S5"]);

            ++y;
            address = ExcelCellBase.GetAddress(5, y, 6, y);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, nameList["S6"]);

            ++y;
            address = ExcelCellBase.GetAddress(5, y, 6, y);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, nameList["S7"]);

            ++y;
            address = ExcelCellBase.GetAddress(5, y, 6, y);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, nameList["S8"]);

            // 테두리
            y = datum + 7;
            // Thin outline around the whole block, from row 4 down to the last data row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT and across all eight columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, y), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y), ExcelBorderStyle.Thin);

            // Thin lines above and below the two-row sensor name band, across all eight columns.
            y = datum + 7;
            address = ExcelCellBase.GetAddress(5, datum, 6, y);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // 데이터 입력할 테두리
            y = datum;
            // Dotted right borders are set on columns datum to datum + 6, seven in all, so the
            // eighth column's right edge keeps the thin outline drawn above.
            address = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            ++y;
            address = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            ++y;
            address = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            ++y;
            address = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            ++y;
            address = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            ++y;
            address = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            ++y;
            address = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // 0시~23시 사이 border
            char alphabet = Convert.ToChar(datum + 7);
            // Dotted lines under each data row except the last, whose bottom edge is the thin
            // outline. The char value is converted back to the same integer when passed as the end
            // column, so each line spans columns datum to datum + 7.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; ++i)
            {
                address = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, alphabet);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes one sensor's averages into column col, one row per record slot starting at row 7.
        /// Slots whose bSet flag is false stay blank rather than showing 0. The array must hold at
        /// least DAILY_REPORT_TOTAL_RECORD_COUNT entries, because every slot up to that count is
        /// read.
        /// </summary>
        private void DrawCellData(ExcelWorksheet ws, Dictionary<UInt16, LogValue[]> logValues, UInt16 address, int col)
        {
            if (logValues.ContainsKey(address))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(address, out values))
                {
                    if (values != null)
                    {
                        string cell = string.Empty;

                        // Slot i goes to row 7 + i, directly under the header rows drawn by
                        // ExcelBaseLayout.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            if (values[i].bSet)
                            {
                                cell = ExcelCellBase.GetAddress(7 + i, col);
                                SetExcelText(ws, cell, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the data cells of one block: column datum + n receives the log for address 240 +
        /// n, matching the sensor name order in ExcelBaseLayout. Addresses absent from logValues
        /// leave their column empty.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            // 0시, 1시, 2시...23시 ... 23시
            int y;
            string address = string.Empty;

            y = datum;
            DrawCellData(ws, logValues, 240, y);
            ++y;
            DrawCellData(ws, logValues, 241, y);
            ++y;
            DrawCellData(ws, logValues, 242, y);
            ++y;
            DrawCellData(ws, logValues, 243, y);
            ++y;
            DrawCellData(ws, logValues, 244, y);
            ++y;
            DrawCellData(ws, logValues, 245, y);
            ++y;
            DrawCellData(ws, logValues, 246, y);
            ++y;
            DrawCellData(ws, logValues, 247, y);
        }
        #region ============================================================== Provider > IProcessProtocolData

        /// <summary>
        /// Fills items with the eight sensor names in order and returns 8, or -1 when items is
        /// null. Position n in this list pairs with the address GetTrendDataItemAddress returns for
        /// index n.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
            {
                return -1;
            }

            items.Clear();
            Dictionary<string, string> nameList = (Dictionary<string, string>)controller.additional_List["MC8NT"];
            items.Add(nameList["S1"]);
            items.Add(nameList["S2"]);
            items.Add(nameList["S3"]);
            items.Add(nameList["S4"]);
            items.Add(nameList["S5"]);
            items.Add(nameList["S6"]);
            items.Add(nameList["S7"]);
            items.Add(nameList["S8"]);

            return items.Count();
        }

        /// <summary>
        /// Maps index 0 to 7 to trend addresses 240 to 247; any other index, negative ones
        /// included, returns 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xFFFF;

            if (index == 0) address = 240;
            else if (index == 1) address = 241;
            else if (index == 2) address = 242;
            else if (index == 3) address = 243;
            else if (index == 4) address = 244;
            else if (index == 5) address = 245;
            else if (index == 6) address = 246;
            else if (index == 7) address = 247;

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

        #endregion ============================================================== Provider > IProcessProtocolData
        #region ============================================================= Printer

        /// <summary>
        /// 80 × 5 = 400, exactly the width of the eight 50-unit sensor columns laid out in
        /// PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return Convert.ToInt32(80.0 * 5.0);
        }

        /// <summary>
        /// Prints one controller's log page as eight 50-unit columns starting at leftOffset. The
        /// layout runs top to bottom: the controller name row at y 70 with height 30, sensor names
        /// at y 100, "measure" captions at y 120, and data from y 140.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int offset_y = 70;
            int page_width = GetPrintPageWidth();
            Dictionary<string, string> nameList = (Dictionary<string, string>)controller.additional_List["MC8NT"];

            // The title spans the full page width from GetPrintPageWidth, so it stays centred over
            // all eight columns.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, offset_y, page_width, 30, mSFAlignmentCenter);
            offset_y += 30;

            // Column n starts at leftOffset + 50 × n, and the data columns below follow the same
            // order.
            DrawTextWithRect(nameList["S1"], g, mNormalFont, leftOffset, offset_y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(nameList["S2"], g, mNormalFont, leftOffset + 50, offset_y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(nameList["S3"], g, mNormalFont, leftOffset + 100, offset_y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(nameList["S4"], g, mNormalFont, leftOffset + 150, offset_y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(nameList["S5"], g, mNormalFont, leftOffset + 200, offset_y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(nameList["S6"], g, mNormalFont, leftOffset + 250, offset_y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(nameList["S7"], g, mNormalFont, leftOffset + 300, offset_y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(nameList["S8"], g, mNormalFont, leftOffset + 350, offset_y, 50, 20, mSFAlignmentCenter);

            offset_y += 20;
            // The same caption is repeated under every sensor name.
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, offset_y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, offset_y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, offset_y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, offset_y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, offset_y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, offset_y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, offset_y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, offset_y, 50, 20, mSFAlignmentCenter);

            offset_y += 20;
            int Y = offset_y;

            // leftOffset is a value parameter, so stepping it by 50 for each column changes
            // nothing for the caller. Addresses 240 to 247 are printed left to right in sensor
            // order.
            PrintLogDataItem(g, 240, logValues, leftOffset, offset_y, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 241, logValues, leftOffset, offset_y, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 242, logValues, leftOffset, offset_y, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 243, logValues, leftOffset, offset_y, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 244, logValues, leftOffset, offset_y, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 245, logValues, leftOffset, offset_y, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 246, logValues, leftOffset, offset_y, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 247, logValues, leftOffset, offset_y, false, PageNo);
        }

        #endregion ============================================================= Printer
        #region ============================================================= Screen

        /// <summary>
        /// Creates the detail view for this controller type and runs InitializeUI before handing it
        /// out, so callers receive a ready view.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView dv = new DV_MC8NT_V200(controller);
            dv.InitializeUI();
            return dv;
        }

        /// <summary>
        /// Builds the list item from the controller's converter ID, ID and name plus the eight
        /// sensor names in order, passing empty strings beside each name. The name list must
        /// already hold S1 to S8.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            Dictionary<string, string> nameList = (Dictionary<string, string>)controller.additional_List["MC8NT"];

            return new XControls.MC8PTControllerItem(
                 controller.ConverterID,
                 controller.ID,
                 controller.Name,
                 nameList["S1"], "",
                 nameList["S2"], "",
                 nameList["S3"], "",
                 nameList["S4"], "",
                 4,
                 nameList["S5"], "",
                 nameList["S6"], "",
                 nameList["S7"], "",
                 nameList["S8"], "",
                 false,
                 false,
                 false);
        }

        /// <summary>
        /// Resets the item's displayed data when the controller did not reply; an item of any other
        /// type is left untouched.
        /// </summary>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            MC8PTControllerItem mc8pt_item = item as MC8PTControllerItem;
            if (mc8pt_item != null)
                mc8pt_item.InitDataForNoReply();
        }

        /// <summary>
        /// Picks a unit label from one 4-bit field of value, selected by bit_shift. Tests run in a
        /// fixed order, so the lower bits win when several are set.
        /// </summary>
        private string GetSensorUnit(Controller controller, int value, int bit_shift)
        {
            // For example value 0x0421: shift 0 gives 0x1, shift 4 gives 0x2 and shift 8 gives
            // 0x4.
            int sensor_unit = (value >> bit_shift) & 0x0F;

            // Either of the two low bits yields ℃, so 0x1 and 0x2 both give ℃, and 0x5 also gives
            // ℃ even though 0x4 is set. Only 0x4 alone gives bar, only 0x8 gives V, and 0 gives an
            // empty unit.
            if ((sensor_unit & 0x03) > 0)
                return "℃";
            else if ((sensor_unit & 0x04) > 0)
                return "bar";
            else if ((sensor_unit & 0x08) > 0)
                return "V";
            else
                return "";
        }

        /// <summary>
        /// Refreshes the eight value texts of the list item from the polled packet. For sensor n,
        /// bit n of recent_data[26] sets the item's show flag. The value is formatted when that bit
        /// is set or when bit n of recent_data[39] is clear; otherwise it shows "-". Items of any
        /// other type are ignored.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item1, Controller controller, byte[] packet)
        {
            MC8PTControllerItem item = item1 as MC8PTControllerItem;
            if (item == null)
                return;

            byte[] converter_data = new byte[2];
            Int16 converter_value = 0;

            bool bShow = false;
            bool bUpdate = false;
            string strUnit = string.Empty;

            // Show flag for sensor 1. A value is still written while it is hidden, as long as its
            // bit in recent_data[39] is clear.
            bShow = (controller.recent_data[26] & 0x01) > 0;
            // A clear bit, not a set one, allows the update here.
            bUpdate = (controller.recent_data[39] & 0x01) == 0x00;
            item.IsShowValue1 = bShow;
            if (bShow || bUpdate)
            {
                // Sensors 1 to 4 take their unit from the four nibbles of recent_data[30], at
                // shifts 0, 4, 8 and 12; sensors 5 to 8 use recent_data[31] in the same way.
                strUnit = GetSensorUnit(controller, controller.recent_data[30], 0);

                // The signed 16-bit reading is scaled by 0.1, so a raw -15 with unit ℃ is shown as
                // "-1.5℃".
                converter_value = CalAddress.mGetConverterAddrToInt16(packet, 240);
                item.Value1Current = string.Format("{0:F1}{1}", converter_value * 0.1, strUnit);
            }
            else
            {
                item.Value1Current = "-";
            }

            bShow = (controller.recent_data[26] & 0x02) > 0;
            bUpdate = (controller.recent_data[39] & 0x02) == 0x00;
            item.IsShowValue2 = bShow;
            if (bShow || bUpdate)
            {
                strUnit = GetSensorUnit(controller, controller.recent_data[30], 4);

                converter_value = CalAddress.mGetConverterAddrToInt16(packet, 241);
                item.Value2Current = string.Format("{0:F1}{1}", converter_value * 0.1, strUnit);
            }
            else
            {
                item.Value2Current = "-";
            }

            bShow = (controller.recent_data[26] & 0x04) > 0;
            bUpdate = (controller.recent_data[39] & 0x04) == 0x00;
            item.IsShowValue3 = bShow;
            if (bShow || bUpdate)
            {
                strUnit = GetSensorUnit(controller, controller.recent_data[30], 8);

                converter_value = CalAddress.mGetConverterAddrToInt16(packet, 242);
                item.Value3Current = string.Format("{0:F1}{1}", converter_value * 0.1, strUnit);
            }
            else
            {
                item.Value3Current = "-";
            }

            bShow = (controller.recent_data[26] & 0x08) > 0;
            bUpdate = (controller.recent_data[39] & 0x08) == 0x00;
            item.IsShowValue4 = bShow;
            if (bShow || bUpdate)
            {
                strUnit = GetSensorUnit(controller, controller.recent_data[30], 12);

                converter_value = CalAddress.mGetConverterAddrToInt16(packet, 243);
                item.Value4Current = string.Format("{0:F1}{1}", converter_value * 0.1, strUnit);
            }
            else
            {
                item.Value4Current = "-";
            }

            bShow = (controller.recent_data[26] & 0x10) > 0;
            bUpdate = (controller.recent_data[39] & 0x10) == 0x00;
            item.IsShowValue5 = bShow;
            if (bShow || bUpdate)
            {
                strUnit = GetSensorUnit(controller, controller.recent_data[31], 0);

                converter_value = CalAddress.mGetConverterAddrToInt16(packet, 244);
                item.Value5Current = string.Format("{0:F1}{1}", converter_value * 0.1, strUnit);
            }
            else
            {
                item.Value5Current = "-";
            }

            bShow = (controller.recent_data[26] & 0x20) > 0;
            bUpdate = (controller.recent_data[39] & 0x20) == 0x00;
            item.IsShowValue6 = bShow;
            if (bShow || bUpdate)
            {
                strUnit = GetSensorUnit(controller, controller.recent_data[31], 4);

                converter_value = CalAddress.mGetConverterAddrToInt16(packet, 245);
                item.Value6Current = string.Format("{0:F1}{1}", converter_value * 0.1, strUnit);
            }
            else
            {
                item.Value6Current = "-";
            }

            bShow = (controller.recent_data[26] & 0x40) > 0;
            bUpdate = (controller.recent_data[39] & 0x40) == 0x00;
            item.IsShowValue7 = bShow;
            if (bShow || bUpdate)
            {
                strUnit = GetSensorUnit(controller, controller.recent_data[31], 8);

                converter_value = CalAddress.mGetConverterAddrToInt16(packet, 246);
                item.Value7Current = string.Format("{0:F1}{1}", converter_value * 0.1, strUnit);
            }
            else
            {
                item.Value7Current = "-";
            }

            bShow = (controller.recent_data[26] & 0x80) > 0;
            bUpdate = (controller.recent_data[39] & 0x80) == 0x00;
            item.IsShowValue8 = bShow;
            if (bShow || bUpdate)
            {
                strUnit = GetSensorUnit(controller, controller.recent_data[31], 12);

                converter_value = CalAddress.mGetConverterAddrToInt16(packet, 247);
                item.Value8Current = string.Format("{0:F1}{1}", converter_value * 0.1, strUnit);
            }
            else
            {
                item.Value8Current = "-";
            }           

            // Run and warning states are copied from the controller's flags rather than decoded
            // here, and the item is marked connected because a packet arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor plan drawing is handed to the shared FPP_MC8PTV301001 instance, which receives the
        /// same panel, controller and packet.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPPProcess.FPP_MC8PTV301001.Instance.UpdateFPP(panel, controller, packet);
        }

        #endregion ============================================================= Screen
        #region ============================================================= AdditionalData

        /// <summary>
        /// Stores default placeholder names for sensors 1 to 8 under "MC8NT", giving the other
        /// methods the S1 to S8 keys they look up.
        /// </summary>
        public override void InitAdditionalData(Controller controller)
        {
            Dictionary<string, string> nameList = new Dictionary<string, string>();

            nameList.Add("S1", "Sensor1 Name");
            nameList.Add("S2", "Sensor2 Name");
            nameList.Add("S3", "Sensor3 Name");
            nameList.Add("S4", "Sensor4 Name");
            nameList.Add("S5", "Sensor5 Name");
            nameList.Add("S6", "Sensor6 Name");
            nameList.Add("S7", "Sensor7 Name");
            nameList.Add("S8", "Sensor8 Name");

            // Passes the freshly built dictionary to UpdateDictionaryValue under the same key
            // every reader of the name list uses.
            UpdateDictionaryValue(controller.additional_List, "MC8NT", nameList);
        }

        /// <summary>
        /// Accepts a JSON object string for key "MC8NT" with properties S1 to S8, the format
        /// GetAdditionalData produces; other keys are ignored. data must be a string, and a missing
        /// property makes GetValue return null, so the ToString call then throws.
        /// </summary>
        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            if (key == "MC8NT")
            {
                // Parsing happens before any name is changed, so malformed JSON throws without
                // touching the stored names.
                JObject nameList = JObject.Parse((string)data);
                Dictionary<string, string> list;

                // An existing dictionary is updated in place, so anything already holding it sees
                // the new names; only the S1 to S8 entries are overwritten.
                if (controller.additional_List.ContainsKey(key))
                {
                    list = (Dictionary<string, string>)controller.additional_List[key];
                    list["S1"] = nameList.GetValue("S1").ToString();
                    list["S2"] = nameList.GetValue("S2").ToString();
                    list["S3"] = nameList.GetValue("S3").ToString();
                    list["S4"] = nameList.GetValue("S4").ToString();
                    list["S5"] = nameList.GetValue("S5").ToString();
                    list["S6"] = nameList.GetValue("S6").ToString();
                    list["S7"] = nameList.GetValue("S7").ToString();
                    list["S8"] = nameList.GetValue("S8").ToString();
                }
                else
                {
                    // With no entry yet, a new dictionary is built from the JSON and stored under
                    // the key.
                    list = new Dictionary<string, string>();
                    list.Add("S1", nameList.GetValue("S1").ToString());
                    list.Add("S2", nameList.GetValue("S2").ToString());
                    list.Add("S3", nameList.GetValue("S3").ToString());
                    list.Add("S4", nameList.GetValue("S4").ToString());
                    list.Add("S5", nameList.GetValue("S5").ToString());
                    list.Add("S6", nameList.GetValue("S6").ToString());
                    list.Add("S7", nameList.GetValue("S7").ToString());
                    list.Add("S8", nameList.GetValue("S8").ToString());
                    UpdateDictionaryValue(controller.additional_List, key, list);
                }
            }
        }

        /// <summary>
        /// Serialises the "MC8NT" names to a compact JSON object such as {"S1":"Sensor1 Name",…},
        /// which SetAdditionalData can read back. Any other key, or a key not present in
        /// additional_List, returns an empty string.
        /// </summary>
        public override string GetAdditionalData(Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                if (key == "MC8NT")
                {
                    Dictionary<string, string> nameList = (Dictionary<string, string>)controller.additional_List[key];

                    JObject jsonData = new JObject();
                    jsonData.Add("S1", nameList["S1"]);
                    jsonData.Add("S2", nameList["S2"]);
                    jsonData.Add("S3", nameList["S3"]);
                    jsonData.Add("S4", nameList["S4"]);
                    jsonData.Add("S5", nameList["S5"]);
                    jsonData.Add("S6", nameList["S6"]);
                    jsonData.Add("S7", nameList["S7"]);
                    jsonData.Add("S8", nameList["S8"]);

                    // Formatting.None keeps the output on one line with no indentation.
                    return jsonData.ToString(Formatting.None);
                }
            }

            // Reached for keys this class does not serialise and for keys not yet stored.
            return string.Empty;
        }

        #endregion ============================================================= AdditionalData
        #region ============================================================= Run/Setting

        /// <summary>
        /// Asks the protocol manager to set or clear a run bit, passing a localised action label
        /// and "Run" or "Stop" texts chosen by bRun. 0xED equals 237, the address
        /// CheckControllerIsRunning reads, and 0x01 is the mask it tests there.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0xED, 0x01, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }

        #endregion ============================================================= Run/Setting
    }
}
