/*
 * Adapts one cold-air dryer controller model to the shared process-protocol interface. It builds
 * two polling requests, joins their two replies into one controller buffer, and reads run and
 * warning bits from that buffer. It turns written setting values into readable change messages. It
 * also keeps per-period min/max/sum statistics for discharge air temperature and humidity and
 * summarizes them into trend items keyed 0xD5 and 0xD6. The same two keys drive the Excel daily
 * report, the printed log pages and the trend item lists, so a new measured channel must be added
 * in each of them.
 */
namespace XProtocol.ProcessProtocol
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Drawing;
    using System.Drawing.Text;

    using Util;
    using Common;
    using Common.ExcelDraw;
    using OfficeOpenXml;
    using OfficeOpenXml.Style;

    using XControls;

    using XProtocol.FPContainer;
    using XProtocol.FPPProcess;
    using XProtocol.DetailView;

    /// <summary>
    /// This class adds no fields of its own besides the singleton; readings, buffers and statistics
    /// are kept on the Controller passed to each method, so one instance serves every controller of
    /// this model.
    /// </summary>
    public class PT_ColdAirDryerDDC470V522 : BaseProcessProtocolData, IProcessProtocolData
    {
        //== singleton process --------------------------------------------
        #region Singleton
        private static volatile PT_ColdAirDryerDDC470V522 _instance = null;
        /// <summary>
        /// Lock object used only while the shared instance is first created.
        /// </summary>
        private static object syncRoot = new Object();
        /// <summary>
        /// Returns the one shared instance, created on the first call. The outer null check skips
        /// locking once the instance exists. The second check under the lock stops two threads that
        /// both saw null from each creating an object. The volatile field makes the finished object
        /// visible to other threads.
        /// </summary>
        public static PT_ColdAirDryerDDC470V522 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_ColdAirDryerDDC470V522();
                }
            }

            return _instance;
        }

        #endregion

        /// <summary>
        /// Builds the log text for a written setting. Each matched branch yields "&lt;itemName&gt;
        /// &lt;changed&gt; : &lt;text&gt;", where text is either a localized label chosen by the
        /// raw value or the value followed by itemUnit. An address that matches no case returns the
        /// empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string result = string.Empty;

            switch (address)
            {
                case 0x0101:       // Mode => 257
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("refrigeration_mode") : Res2Str("dry_mode"));
                    break;

                // Plain numeric settings print the value as received followed by the unit, e.g.
                // 23.5 with unit ℃ ends in ": 23.5℃".
                case 0x0105:       // Temperature Setting ~ Discharge Air Dew Point Temper => 261 ~ 283
                case 0x0106:
                case 0x0107:
                case 0x0108:
                case 0x0109:
                case 0x010A:
                case 0x010B:
                case 0x010C:
                case 0x010D:
                case 0x010E:
                case 0x010F:
                case 0x0110:
                case 0x0111:
                case 0x0112:
                case 0x0113:
                case 0x0114:
                case 0x0115:
                case 0x0116:
                case 0x0117:
                case 0x0118:
                case 0x0119:
                case 0x011A:
                case 0x011B:
                case 0x011C:
                case 0x011D:
                case 0x011E:
                case 0x011F:
                case 0x0120:
                case 0x0121:
                case 0x0122:
                case 0x0123:
                case 0x0124:
                case 0x0125:
                case 0x0126:
                case 0x0127:
                case 0x0128:
                case 0x0129:
                case 0x012A:
                case 0x012B:
                case 0x012C:
                case 0x012D:
                case 0x012E:
                case 0x012F:
                case 0x0130:
                case 0x0131:
                case 0x0132:
                case 0x0133:
                case 0x0134:
                case 0x0135:
                case 0x0136:
                case 0x0137:
                case 0x0138:
                case 0x0139:
                case 0x0144:
                case 0x0148:
                case 0x014B:
                case 0x014C:
                case 0x0167:
                case 0x0168:
                case 0x016D:
                case 0x016E:
                case 0x016F:
                case 0x0170:
                case 0x0173:
                case 0x0174:
                case 0x017B:
                case 0x017C:
                case 0x0193:
                case 0x01A1:
                case 0x01A2:
                case 0x01A3:
                case 0x01A4:
                case 0x01A5:
                case 0x01A6:
                case 0x01A7:
                case 0x01A8:
                case 0x01A9:
                case 0x01AA:
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Settings where zero means switched off: value 0 prints the "unused" label
                // instead of "0" plus the unit, and any nonzero value prints as a number.
                case 0x00F8:
                case 0x00F9:
                case 0x00FA:
                case 0x00FB:
                case 0x00FC:
                case 0x013A:
                case 0x013B:
                case 0x013C:
                case 0x013D:
                case 0x013E:
                case 0x013F:
                case 0x0140:
                case 0x0141:
                case 0x0142:
                case 0x0143:
                case 0x0145:
                case 0x0147:
                case 0x0149:
                case 0x014D:
                case 0x014E:
                case 0x014F:
                case 0x0152:
                case 0x0153:
                case 0x0154:
                case 0x0155:
                case 0x0156:
                case 0x0157:
                case 0x0158:
                case 0x0159:
                case 0x015A:
                case 0x015B:
                case 0x015C:
                case 0x015D:
                case 0x015E:
                case 0x015F:
                case 0x0160:
                case 0x0161:
                case 0x0162:
                case 0x0163:
                case 0x017D:
                case 0x01AB:
                case 0x01AC:
                case 0x01AD:
                case 0x01AE:
                case 0x01AF:
                case 0x01B0:
                case 0x01B1:
                case 0x01B2:
                case 0x01B3:
                case 0x01B4:
                case 0x01B5:
                case 0x01B6:
                case 0x01B7:
                case 0x01B8:
                case 0x01B9:
                case 0x01BA:
                case 0x01BB:
                case 0x01BC:
                case 0x01BD:
                case 0x01BE:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Here 0 maps to heater, while 0x014A maps 0 to natural; the two addresses keep
                // opposite encodings.
                case 0xCE:          // Warm Up Operation Method => 206
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("heater") : Res2Str("natural"));
                    break;
                case 0xFD:         // Control Method => 253
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("manual") : Res2Str("auto"));
                    break;
                // Only exactly 1 gives step 1; 0 and every other value fall to step 2.
                case 0xFE:         // Compressor Step => 254
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 1 ? Res2Str("comp_step1") : Res2Str("comp_step2"));
                    break;
                case 0xFF:         // Stop Mode => 255
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("stop_whole_system") : Res2Str("indivisual_stop"));
                    break;
                // Values 0, 1 and 2 pick their own labels; any other value reads as dry start.
                case 0x0102:       // Run Mode => 258
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"),
                                (value == 0) ? Res2Str("step_run") : ((value == 1) ? Res2Str("repeat_run") : ((value == 2) ? Res2Str("dry_refrigeration") : Res2Str("dry_start")))
                                );
                    break;
                // The raw value is shown plus one, so raw 0 prints as 1 and raw 2 as 3.
                case 0x0103:       // Cooling Temperature Difference Number of Steps => 259
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value + 1, itemUnit);
                    break;
                case 0x0146:
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("upper_limit") : Res2Str("lower_limit"));
                    break;

                case 0x014A:        // Warm Up Operation Method => 330
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("natural") : Res2Str("heater"));
                    break;
                // The label set depends on the controller's ProtocolKey: the two listed keys
                // accept 0 to 5, adding cooling and heating, and every other key accepts 0 to 3.
                // An unlisted value leaves result empty, so the message ends in ": " with no
                // label.
                case 0x0169:
                case 0x016A:
                case 0x016B:
                case 0x016C:
                    switch (controller.ProtocolKey)
                    {
                        case "DRDDC470V536001":
                        case "DRDDC470V541001":
                    {
                        if (value == 0) result = Res2Str("air_blow");
                        else if (value == 1) result = Res2Str("damper");
                        else if (value == 2) result = Res2Str("temper");
                        else if (value == 3) result = Res2Str("humi");
                        else if (value == 4) result = Res2Str("cooling");
                        else if (value == 5) result = Res2Str("heating");
                    }
                        break;
                        default:
                    {
                        if (value == 0) result = Res2Str("air_blow");
                        else if (value == 1) result = Res2Str("damper");
                        else if (value == 2) result = Res2Str("temper");
                        else if (value == 3) result = Res2Str("humi");
                    }
                        break;
                    }
                    // result is reused here: the label chosen above becomes the third format
                    // argument before being overwritten with the full message.
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), result);
                    break;
                case 0x0177:    // Control Bit ~ Free Cooling  => 375 ~ 376
                case 0x0178:    // Control Bit ~ Free Cooling  => 375 ~ 376
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("unused") : Res2Str("used"));
                    break;
                // These settings use -20.1 as the "unused" marker, compared with exact double
                // equality, so only a value of precisely -20.1 is treated as unused; -20.0 prints
                // as a number.
                case 0x0179:    // Discharge Air Temperature Heating Start ~ Compressor Start Discharge Air Dew Point Temper => 377 ~ 401
                case 0x017A:    // Discharge Air Temperature Heating Start ~ Compressor Start Discharge Air Dew Point Temper => 377 ~ 401
                case 0x017E:
                case 0x017F:
                case 0x0180:
                case 0x0181:
                case 0x0182:
                case 0x0183:
                case 0x0184:
                case 0x0185:
                case 0x0186:
                case 0x0187:
                case 0x0188:
                case 0x0189:
                case 0x018A:
                case 0x018B:
                case 0x018C:
                case 0x018D:
                case 0x018E:
                case 0x018F:
                case 0x0190:
                case 0x0191:
                        if (value == -20.1)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        break;
                case 0x0192:    // Compressor Start Humidity => 402
                        // Same scheme with -0.1 as the marker, so 0.0 is still printed as a
                        // numeric humidity.
                        if (value == -0.1)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        break;
                case 0x01BF:    // Repeat Run End Step => 447
                    // Zero prints the step-at-stop label rather than step 0; other values print
                    // with the unit.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step_at_stop"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Fills items with one label per set alarm bit and returns how many were added, or -1 when
        /// items is null. The dictionary is cleared first so the fixed keys 0 to 21 cannot collide
        /// with entries from an earlier call. data must hold at least 97 bytes.
        /// </summary>
        public int CheckWarningData(Controller controller, Byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            // Bytes 93 and 94 form one big-endian word: the low byte 94 supplies keys 0 to 7 and
            // the high byte 93 supplies keys 8 to 15, so key order follows bit significance.
            UInt16 index = 94;    // warning start address 40095
            if ((data[index] & 0x01) > 0) items.Add(0, Res2Str("air_blower"));
            if ((data[index] & 0x02) > 0) items.Add(1, Res2Str("comp1"));
            if ((data[index] & 0x04) > 0) items.Add(2, Res2Str("comp2"));
            if ((data[index] & 0x08) > 0) items.Add(3, "LP1");
            if ((data[index] & 0x10) > 0) items.Add(4, "LP2");
            if ((data[index] & 0x20) > 0) items.Add(5, "HP1");
            if ((data[index] & 0x40) > 0) items.Add(6, "HP2");
            if ((data[index] & 0x80) > 0) items.Add(7, "OP1");

            index = 93;           // warning start address 40094
            if ((data[index] & 0x01) > 0) items.Add(8, "INT1");
            if ((data[index] & 0x02) > 0) items.Add(9, "INT2");
            if ((data[index] & 0x04) > 0) items.Add(10, Res2Str("heater"));
            if ((data[index] & 0x08) > 0) items.Add(11, Res2Str("alarm_low_temper"));
            if ((data[index] & 0x10) > 0) items.Add(12, Res2Str("alarm_high_temper"));
            if ((data[index] & 0x20) > 0) items.Add(13, Res2Str("low_humi"));
            if ((data[index] & 0x40) > 0) items.Add(14, Res2Str("high_humi"));
            if ((data[index] & 0x80) > 0) items.Add(15, Res2Str("temper_sensor"));

            // Only the low six bits of byte 96 are mapped, giving keys 16 to 21; byte 95 and bits
            // 0x40 and 0x80 of byte 96 add no entry here.
            index = 96;       // warning start address 40097
            if ((data[index] & 0x01) > 0) items.Add(16, Res2Str("humi_sensor"));
            if ((data[index] & 0x02) > 0) items.Add(17, Res2Str("lp1_unstable"));
            if ((data[index] & 0x04) > 0) items.Add(18, Res2Str("lp2_unstable"));
            if ((data[index] & 0x08) > 0) items.Add(19, "OP2");
            if ((data[index] & 0x10) > 0) items.Add(20, "EOCR1");
            if ((data[index] & 0x20) > 0) items.Add(21, "EOCR2");

            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running is bit 0 of byte 92 only; the other bits are ignored, so 0x03 and 0x01 both
            // mean running.
            if ((data[92] & 0x01) > 0) return true;
            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, Byte[] data)
        {
            // Any nonzero byte from 93 to 96 counts as a warning. This includes bits that
            // CheckWarningData turns into no item, so this can return true while that list is
            // empty.
            if (data[93] > 0 || data[94] > 0 || data[95] > 0 || data[96] > 0)
                return true;
            return false;
        }

        #region Trend Chart

        /// <summary>
        /// Adds one sample per channel to the controller's running statistics. It is called
        /// repeatedly between summaries, and SummaryTrendData closes the period afterwards. Raw
        /// values are tenths, so a reading of 251 becomes 25.1.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double currentVal;

            // Discharge Air Temper
            currentVal = controller.recent_data[13] * 0.1;      // measured value
            // A count of zero marks the first sample of the period; it seeds max, min and sum so
            // values from the previous period are not compared against. Example: samples 25.1 then
            // 24.9 leave max 25.1, min 24.9, sum 50.0 and count 2.
            if (controller.loggingDataForStatus[0].count == 0)    // first called
            {
                controller.loggingDataForStatus[0].max = currentVal;
                controller.loggingDataForStatus[0].min = currentVal;
                controller.loggingDataForStatus[0].sum = currentVal;
            }
            else
            {
                if (currentVal > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = currentVal;
                if (currentVal < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = currentVal;
                controller.loggingDataForStatus[0].sum += currentVal;
            }
            controller.loggingDataForStatus[0].count++;

            // Discharge Air Humidity
            currentVal = controller.recent_data[14] * 0.1;      // measured value
            // Humidity uses statistics slot 1 and data offset 14. Offsets 13 and 14 equal 0xD5 and
            // 0xD6 minus the 0xC8 start register used in GetPollingData.
            if (controller.loggingDataForStatus[1].count == 0)    // first called
            {
                controller.loggingDataForStatus[1].max = currentVal;
                controller.loggingDataForStatus[1].min = currentVal;
                controller.loggingDataForStatus[1].sum = currentVal;
            }
            else
            {
                if (currentVal > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = currentVal;
                if (currentVal < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = currentVal;
                controller.loggingDataForStatus[1].sum += currentVal;
            }
            controller.loggingDataForStatus[1].count++;


        }

        /// <summary>
        /// Turns the accumulated statistics into a TrendLogItems record. For each channel with at
        /// least one sample, it adds max, average and min rounded to one decimal under key 0xD5 or
        /// 0xD6. It then clears the logging buffer and restamps the period start. A channel with no
        /// samples is left out, so the record may hold zero, one or two entries.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0, min = 0, sum = 0;

            TrendLogItems logItem = new TrendLogItems(controller);

            // Discharge Air Temper
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                sum = controller.loggingDataForStatus[0].sum;
                // Average = sum / count; with the example above, 50.0 / 2 gives 25.0. The count
                // guard above keeps this from dividing by zero.
                sum /= controller.loggingDataForStatus[0].count;
                sum = Math.Round(sum, 1);

                // Argument order is max, average, min; the average travels in the sum variable.
                logItem.AddTrendItem((UInt16)(0x00D5), max, sum, min, 0, false);  // summarized average
            }

            // Discharge Air Humidity
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                sum = controller.loggingDataForStatus[1].sum;
                sum /= controller.loggingDataForStatus[1].count;
                sum = Math.Round(sum, 1);

                logItem.AddTrendItem((UInt16)(0x00D6), max, sum, min, 0, false);  // summarized average
            }

            // Clearing and restamping happen only after both channels are summarized, closing the
            // period as a whole.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return logItem;
        }

        #endregion Trend Chart

        #region Daily & Monthly Report

        /// <summary>
        /// Writes this controller's two report columns starting at column datum, then advances
        /// datum by 2 so the next controller is placed beside it. Any exception returns false and
        /// leaves datum unchanged, since the increment comes after both drawing calls.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDDC450ColdAirDryerV290Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForDDC470ColdAirDryerV52Daily(worksheet, datum, log);
                datum += 2;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the export layout: a temperature group and a humidity group. Each group has a
        /// setting column and a measured column on the same address (0xD5 or 0xD6), told apart only
        /// by the boolean flag.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string name = controller.Name;
            ExcelTrendGroup result;
            ExcelTrenditems[] template = new ExcelTrenditems[]
                                            {   
                                                new ExcelTrenditems( Res2Str("temper"),
                                                                    new ExcelTrenditem[]{new ExcelTrenditem(Res2Str("setting"), 0xD5, true),
                                                                                         new ExcelTrenditem(Res2Str("measure"), 0xD5, false)}
                                                                ),
                                                new ExcelTrenditems( Res2Str("humi"), new ExcelTrenditem[]{new ExcelTrenditem(Res2Str("setting"), 0xD6, true),
                                                                                         new ExcelTrenditem(Res2Str("measure"), 0xD6, false)})                            
                                            };
            result = new ExcelTrendGroup(name, template);

            return result;
        }

        /// <summary>
        /// Draws the header block for one controller. EPPlus GetAddress takes the row before the
        /// column, so datum is a column here. Rows 4 to 5 across columns datum and datum+1 hold the
        /// merged controller name, row 6 labels temperature in column datum and humidity in column
        /// datum+1, and record rows start at 7.
        /// </summary>
        private void ExcelBaseLayoutForDDC450ColdAirDryerV290Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int columnRow = 0;
            string address = string.Empty;

            columnRow = datum + 1;
            address = ExcelCellBase.GetAddress(4, datum, 5, columnRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            columnRow = datum;
            address = ExcelCellBase.GetAddress(6, datum, 6, columnRow);
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                Res2Str("temper"));

            int columnCol;
            columnCol = 6;
            columnRow = datum + 1;
            address = ExcelCellBase.GetAddress(columnCol, columnRow, 6, columnRow);
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                Res2Str("humi"));

            columnRow = datum + 1;
            // The outer border covers both columns from row 4 down to row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, the last record row.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, columnRow),
                            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, columnRow), ExcelBorderStyle.Thin);

            columnRow = datum + 1;
            address = ExcelCellBase.GetAddress(5, datum, 5, columnRow);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            columnRow = datum;
            columnRow++;
            address = ExcelCellBase.GetAddress(6, datum, 6, columnRow);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            columnRow = datum;
            // A right border on column datum from row 5 down separates the temperature column from
            // the humidity column.
            address = ExcelCellBase.GetAddress(5, columnRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, columnRow);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            columnRow = datum + 1;
            // Adds dotted lines under each record row across both columns. The loop stops one
            // short, so the final record row, which lies on the outer border, gets none.
            for (int columnCount = 0; columnCount < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; columnCount++)
            {
                address = ExcelCellBase.GetAddress(columnCount + 7, datum, columnCount + 7, columnRow);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the record rows with each set slot's avg: temperature (0xD5) in column datum and
        /// humidity (0xD6) in column datum+1, one row per slot from row 7. Unset slots stay blank,
        /// and a missing key leaves its whole column empty. Each array present must have at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintDataForDDC470ColdAirDryerV52Daily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int columnRow = 0;
            string address = string.Empty;

            columnRow = datum;
            if (logValues.ContainsKey(0xD5))
            {
                LogValue[] logValue = null;
                if (logValues.TryGetValue(0xD5, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int columnCount = 0; columnCount < DAILY_REPORT_TOTAL_RECORD_COUNT; columnCount++)
                        {
                            if (logValue[columnCount].bSet)
                            {
                                address = ExcelCellBase.GetAddress(columnCount + 7, columnRow);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[columnCount].avg);
                            }
                        }
                    }
                }
            }

            // datum is a value parameter, so this shift to the humidity column does not reach the
            // caller; ExcelPrintData advances its own copy.
            datum++;
            columnRow = datum;
            if (logValues.ContainsKey(0xD6))
            {
                LogValue[] logValue = null;
                if (logValues.TryGetValue(0xD6, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int columnCount = 0; columnCount < DAILY_REPORT_TOTAL_RECORD_COUNT; columnCount++)
                        {
                            if (logValue[columnCount].bSet)
                            {
                                address = ExcelCellBase.GetAddress(columnCount + 7, columnRow);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[columnCount].avg);
                            }
                        }
                    }
                }
            }
        }

        #endregion Daily & Monthly Report

        #region LogData Print

        /// <summary>
        ///  console program    Log Data Print
        /// </summary>
        /// <returns>item count</returns>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Fills items with the two printable channel names in index order and returns 2, or -1
            // when items is null. The order must match GetTrendDataItemAddress.
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));

            return items.Count();
        }

        /// <summary>
        /// Maps a channel index from GetTrendDataItems to its log key: 0 gives 0xD5, 1 gives 0xD6,
        /// and anything else gives the 0xFFFF sentinel.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            // Must be Sync with  GetTrendDataItems !!!
            UInt16 address = 0xFFFF;

            switch (index)
            {
                case 0:
                    address = 0x00D5;   break;
                case 1:
                    address = 0x00D6;   break;

            }

            return address;
        }

        public int GetPollingDataCount()
        {
            // Two requests per polling cycle, matching the indexes GetPollingData accepts.
            return 2;
        }

        /// <summary>
        /// Builds the 8-byte read request for a polling index: slave id, function 0x03, then start
        /// register and register count, each high byte first. The CRC16 of the first six bytes
        /// fills the last two bytes. Indexes other than 0 and 1 return null.
        /// </summary>
        public Byte[] GetPollingData(byte id, int index)
        {
            UInt16 value;
            Byte[] data = null;

            if (index == 0)      // for temperature
            {
                Byte[] packet = new Byte[8];

                packet[0] = id;
                packet[1] = 0x03;
                // Index 0 reads 125 registers (0x7D) from 0xC8 = 200. The reply carries 250 data
                // bytes, so with id, function, byte count and two CRC bytes it is 255 bytes long,
                // the length CheckRecvData expects first.
                value = 0x00C8;
                data = BitConverter.GetBytes(value);
                packet[2] = data[1];
                packet[3] = data[0];
                value = 0x007D;
                data = BitConverter.GetBytes(value);
                packet[4] = data[1];
                packet[5] = data[0];

                value = CRC.GetCRC16(packet, 6);
                data = BitConverter.GetBytes(value);
                packet[6] = data[1];
                packet[7] = data[0];

                return packet;
            }
            else if (index == 1) //for humi
            {
                Byte[] packet = new Byte[8];

                packet[0] = id;
                packet[1] = 0x03;
                // Index 1 reads 123 registers (0x7B) from 0x145 = 325, right after the first block
                // ends at 324. Its 246 data bytes plus five framing bytes give the 251-byte reply
                // CheckRecvData expects second.
                value = 0x0145;
                data = BitConverter.GetBytes(value);
                packet[2] = data[1];
                packet[3] = data[0];
                value = 0x007B;
                data = BitConverter.GetBytes(value);
                packet[4] = data[1];
                packet[5] = data[0];

                value = CRC.GetCRC16(packet, 6);
                data = BitConverter.GetBytes(value);
                packet[6] = data[1];
                packet[7] = data[0];

                return packet;
            }

            return null;
        }

        // recv data check
        public bool CheckRecvData(Controller controller, Byte[] packet, int length)
        {
            // Joins the two polling replies into one controller buffer and returns true only when
            // the second reply completes it. The first reply must be 255 bytes; it is stored from
            // offset 0 without its CRC, so its three header bytes stay at the front of the buffer.
            // The second reply must be 251 bytes and is appended from offset 3, past its header. A
            // reply of any other length at either stage clears the buffer, and the sequence
            // restarts with the next first reply.
            if (controller.DataBufferingCount == 0)
            {
                if (length == 255)  // first receive 
                    controller.BufferingData(packet, 0, length - 2);     // except for CRC
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 251)  // last receive
                {
                    controller.BufferingData(packet, 3, length - 3);     // except for id,command code, byte count, CRC
                    return true;
                }

                // Anything but the 251-byte reply while a first part is held discards that part,
                // so a stray or repeated 255-byte reply is never appended.
                controller.ClearDataBuffer();
            }

            return false;
        }

        public int GetPrintPageWidth()
        {
            // Width in page units of the printed block: two channels, each with a 50-wide setting
            // column and a 50-wide measure column.
            return 200;
        }

        /// <summary>
        /// Prints one page of the daily log: a name row, a channel header row, a setting/measure
        /// header row, then one 20-high row per record slot. Temperature takes the left 100 units
        /// and humidity the right 100. Slots with data show guide under setting and avg under
        /// measure; unset slots and missing channels are drawn as empty boxes.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();
            int recordItemCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            // PageNo arrives 1-based here; the last page may hold a different number of records.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                recordItemCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Converted to 0-based so the slot index is columnCount + PageNo *
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE. Page 2 therefore starts at slot
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE, and PageNo 0 is treated like page 1.
            if (PageNo != 0) PageNo--;

            // Rows stack from y 70: the name at 70–100, channel names at 100–120, setting/measure
            // labels at 120–140, and records from 140.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);

            topOffset += 20;
            // measure items
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;
            // Saved so the humidity column restarts at the first record row after the temperature
            // loop has moved topOffset down.
            int topOffsetFirst = topOffset;

            LogValue[] logValue = null;
            if (logValues.ContainsKey(0xD5))
            {
                logValue = null;
                if (logValues.TryGetValue(0xD5, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int columnCount = 0; columnCount < recordItemCount; columnCount++)
                        {
                            // The array must reach the last slot of the page being printed,
                            // including the final page's extra count.
                            if (logValue[columnCount + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(String.Format("{0}", logValue[columnCount + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide), g, mTimeFont,
                                                 leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(String.Format("{0}", logValue[columnCount + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg), g, mTimeFont,
                                                 leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                            }

                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int columnCount = 0; columnCount < recordItemCount; columnCount++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);

                    topOffset += 20;
                }
            }

            topOffset = topOffsetFirst;
            if (logValues.ContainsKey(0xD6))
            {
                logValue = null;
                if (logValues.TryGetValue(0xD6, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int columnCount = 0; columnCount < recordItemCount; columnCount++)
                        {
                            if (logValue[columnCount + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(String.Format("{0}", logValue[columnCount + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide), g, mTimeFont,
                                                 leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(String.Format("{0}", logValue[columnCount + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg), g, mTimeFont,
                                                 leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);
                            }

                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int columnCount = 0; columnCount < recordItemCount; columnCount++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);

                    topOffset += 20;
                }
            }
        }

        #endregion LogData Print

        #region BaseView Render

        public BaseDetailView GetDetailView(Controller controller)
        {
            // Creates the detail view for this model and initializes its UI before returning it,
            // so callers receive a ready view.
            BaseDetailView detailView = new DV_ColdAirDryerDDC470V522(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Sets the initial display strings for the two channels; UpdateUIForControllerItem
            // later replaces them with readings.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-0℃", Res2Str("humi"), "-0%", "", "", "", "", 2, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // The controller argument is not used; only the item's own data are reset.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Reads temperature and humidity from the raw first reply: bytes 29–30 and 31–32 are
        /// big-endian signed words in tenths. With the three header bytes in front, byte 29 starts
        /// data word 13, i.e. register 200 + 13 = 0xD5, and byte 31 starts register 0xD6. Example:
        /// 0xFF 0x38 gives -200 and prints "-20.0℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // The bytes are swapped into tmp because BitConverter reads little-endian on the usual
            // platforms, while the packet is high byte first; Int16 keeps negative values.
            Byte[] tmp = new Byte[2];
            tmp[0] = packet[30];
            tmp[1] = packet[29];
            Int16 value = System.BitConverter.ToInt16(tmp, 0);
            item.Value1Current = String.Format("{0:F1}℃", value * 0.1);

            tmp[0] = packet[32];
            tmp[1] = packet[31];
            value = System.BitConverter.ToInt16(tmp, 0);
            item.Value2Current = String.Format("{0:F1}%", value * 0.1);

            // Running and warning flags come from the controller rather than this packet;
            // IsConnected is set true because a reply arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan panels are updated by the shared BaseFPPProcess instance rather than by
            // code specific to this model.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        #endregion BaseView Render

        #region Controll Method

        public void RunControl(Controller controller, bool bRun)
        {
            // Run and stop go through the shared manager's ChangeBit on address 0x00F4, with bRun
            // giving the requested state and "Run"/"Stop" as the two state labels.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0x00F4, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }

        #endregion Controll Method
    }
}
