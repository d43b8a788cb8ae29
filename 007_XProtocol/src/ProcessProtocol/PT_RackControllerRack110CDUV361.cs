/*
 * Formats setting-change messages, decodes alarm and run bits, collects hourly LP, HP and
 * discharge-temperature statistics, and lays those statistics out for Excel export and printed
 * reports for one rack controller type, all through one shared instance. Polled bytes in
 * controller.recent_data and the incoming packet feed three paths. The first is the alarm and
 * running checks. The second is TrendDataLogging, which keeps max, min, sum and count per sample.
 * The third is the ControllerItem update for the UI. SummaryTrendData turns the accumulators into
 * TrendLogItems keyed by the status-address enum and then clears them, so it has to run after a
 * period's logging calls. The Excel and print methods read LogValue arrays under the same three
 * keys, in the order LP, HP, discharge temperature, which GetTrendDataItems and
 * GetTrendDataItemAddress also use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Controls;
using XControls;
using OfficeOpenXml.Style;
using Common;
using Common.ExcelDraw;
using System.Linq;


namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// The class keeps no instance fields of its own. Per-controller state lives in the Controller
    /// passed to the methods, and styling comes from base-class members such as excelFontColor and
    /// the fonts used for printing.
    /// </summary>
    class PT_RackControllerRack110CDUV361 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// volatile makes sure a thread that passes the outer null check sees a fully built
        /// instance that another thread published.
        /// </summary>
        private static volatile PT_RackControllerRack110CDUV361 _instance = null;
        private static object syncRoot = new Object();
        /// <summary>
        /// Double-checked locking: the lock is taken only while _instance is still null. The inner
        /// check stops two threads that both passed the outer test from creating two instances.
        /// </summary>
        public static PT_RackControllerRack110CDUV361 Instance()
        {
            if (_instance == null)
                lock (syncRoot) { if (_instance == null) _instance = new PT_RackControllerRack110CDUV361(); }
            return _instance;
        }

        //setting data event callback function
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, 
            ushort address, double value)
        {
            // Builds the log text for a setting written to address. Plain settings print as "name
            // changed : valueunit", and several settings treat a sentinel value as "unused". An
            // address not listed in the switch, or a CONTROLMODE value other than 0, 1 or 2,
            // leaves the result as the empty string.
            string strSettingMsg = string.Empty;
            switch (address)
            {
                case (ushort)PROTOCOL_RACK_110CDU_V3010_ADDRESS.LP_TRIP:
                case (ushort)PROTOCOL_RACK_110CDU_V3010_ADDRESS.LP_HI_ALM:
                case (ushort)PROTOCOL_RACK_110CDU_V3010_ADDRESS.LP_LO_ALM:
                case (ushort)PROTOCOL_RACK_110CDU_V3010_ADDRESS.LP_HYST:
                case (ushort)PROTOCOL_RACK_110CDU_V3010_ADDRESS.HP_TRIP:
                case (ushort)PROTOCOL_RACK_110CDU_V3010_ADDRESS.HP_HI_ALM:
                case (ushort)PROTOCOL_RACK_110CDU_V3010_ADDRESS.HP_LO_ALM:
                case (ushort)PROTOCOL_RACK_110CDU_V3010_ADDRESS.HP_HYST:
                case (ushort)PROTOCOL_RACK_110CDU_V3010_ADDRESS.SUCTION_TEMP_TRIP:
                case (ushort)PROTOCOL_RACK_110CDU_V3010_ADDRESS.DISCHAEGE_TEMP_TRIP:
                case (ushort)PROTOCOL_RACK_110CDU_V3010_ADDRESS.DESUPER_SETPOINT:
                case (ushort)PROTOCOL_RACK_110CDU_V3010_ADDRESS.DESUPER_DESUPER:
                case (ushort)PROTOCOL_RACK_110CDU_V3010_ADDRESS.DESUPER_CAP:
                case (ushort)PROTOCOL_RACK_110CDU_V3010_ADDRESS.ECONOMIZER_SET:
                case (ushort)PROTOCOL_RACK_110CDU_V3010_ADDRESS.REFRIGE_TARGER:
                case (ushort)PROTOCOL_RACK_110CDU_V3010_ADDRESS.FAN_HEAD:
                case (ushort)PROTOCOL_RACK_110CDU_V3010_ADDRESS.WFS_INTERLOCK_TIMER:
                case (ushort)PROTOCOL_RACK_110CDU_V3010_ADDRESS.DISCHARGE_SENSOR_INTERLOCK_TIMER:
                case (ushort)PROTOCOL_RACK_110CDU_V3010_ADDRESS.FAN_TEMP_CONTROL:
                case (ushort)PROTOCOL_RACK_110CDU_V3010_ADDRESS.SETTING_MAX_SPEED_FAN:
                case 253:
                    // Example: itemName "LP trip", value 1.5 and unit "bar" give "LP trip
                    // <changed> : 1.5bar". The value uses default double formatting, and the unit
                    // follows it with no space.
                    strSettingMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case (ushort)PROTOCOL_RACK_110CDU_V3010_ADDRESS.FAN_PRESSURE_CONTROL:
                    // The "unused" sentinel depends on the OPTION_DATA_D040_D045 byte, the same
                    // byte that chooses the 0.01 or 0.1 LP scale in TrendDataLogging. The sentinel
                    // is 10.1 when that byte is zero and 50.1 otherwise.
                    if (controller.recent_data[(int)PROTOCOL_RACK_110CDU_V3010_DATA_ADDRESS.OPTION_DATA_D040_D045] == 0)
                    {
                        // This is an exact double comparison, so only a value equal to the literal
                        // 10.1 matches. A value such as 10.1000001 prints as a number with its
                        // unit.
                        if (value == 10.1)
                            strSettingMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            strSettingMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    else
                    {
                        if (value == 50.1)
                            strSettingMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            strSettingMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);                        
                    }
                    break;
                case (ushort)PROTOCOL_RACK_110CDU_V3010_ADDRESS.DESUPER_SUCTION_SATUTURE:
                case (ushort)PROTOCOL_RACK_110CDU_V3010_ADDRESS.DISCHARGE_TEMP_TARGET:
                    // For these two settings -1.1 marks "unused". Any other value, including other
                    // negatives, prints with its unit.
                    if (value == -1.1)
                        strSettingMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strSettingMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case (ushort)PROTOCOL_RACK_110CDU_V3010_ADDRESS.PRESSURE_TEMP_CONTROL:
                    // Here 50.1 is the "unused" mark, with no option-byte check as in
                    // FAN_PRESSURE_CONTROL.
                    if (value == 50.1)
                        strSettingMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strSettingMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case (ushort)PROTOCOL_RACK_110CDU_V3010_ADDRESS.OPTIONSWITCH_D049:
                    // Zero reads as "unused" and any nonzero value as "used". The numeric value
                    // itself is not shown.
                    strSettingMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("unused") : Res2Str("used"));
                    break;
                case (ushort)PROTOCOL_RACK_110CDU_V3010_ADDRESS.CONTROLMODE:
                    // Modes 0 and 1 map to the localized fan and fan_n_ao words, and mode 2 maps
                    // to the literal "AO". Other values leave strSettingMsg empty.
                    if (value == 0)
                        strSettingMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("fan"));
                    else if (value == 1)
                        strSettingMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("fan_n_ao"));
                    else if (value == 2)
                        strSettingMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "AO");
                    break;
                case (ushort)PROTOCOL_RACK_110CDU_V3010_ADDRESS.DESUPERHEATCONDENSERSETPOINT:
                    // Unlike the single-value sentinels above, every value of zero or below reads
                    // as "unused". For example, 0 and -3 give the same text.
                    if (value <= 0)
                        strSettingMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strSettingMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case (ushort)PROTOCOL_RACK_110CDU_V3010_ADDRESS.OPTION_ANALOGINPUT_D047:
                    // Zero selects the "-1~9Bar" text and any other value "-1~35Bar". itemUnit is
                    // not appended here.
                    strSettingMsg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? "-1~9Bar" : "-1~35Bar");
                    break;
            }

            // Unhandled addresses return string.Empty, not null.
            return strSettingMsg;
        }

        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // Rebuilds items from the alarm bytes. The key is the bit position counted across the
            // bytes in the order they are checked: byte 50 gives keys 0–7, byte 49 gives keys
            // 8–15, and bits 0 and 1 of byte 52 give keys 16 and 17. For example, 0x05 at
            // COMPRESSOR1_ALARM and 0x02 at OTHER_ALARM_1 yield keys 0, 2 and 17. Returns the
            // entry count, or -1 when items is null. data must have at least 53 bytes or indexing
            // throws.
            if (items == null)
                return -1;
            // Clearing first lets the Add calls below run without duplicate-key exceptions when
            // the caller reuses the same dictionary.
            items.Clear();
            ushort address = (ushort)PROTOCOL_RACK_110CDU_V3010_DATA_ADDRESS.COMPRESSOR1_ALARM;
            if ((data[(int)address] & (int)BIT_MASK.MASK_BIT0) > 0) items.Add(0, Res2Str("comp1_alarm"));
            if ((data[(int)address] & (int)BIT_MASK.MASK_BIT1) > 0) items.Add(1, Res2Str("comp2_alarm"));
            if ((data[(int)address] & (int)BIT_MASK.MASK_BIT2) > 0) items.Add(2, Res2Str("comp3_alarm"));
            if ((data[(int)address] & (int)BIT_MASK.MASK_BIT3) > 0) items.Add(3, Res2Str("comp4_alarm"));
            if ((data[(int)address] & (int)BIT_MASK.MASK_BIT4) > 0) items.Add(4, Res2Str("lp_alarm_low"));
            if ((data[(int)address] & (int)BIT_MASK.MASK_BIT5) > 0) items.Add(5, Res2Str("lp_alarm_high"));
            if ((data[(int)address] & (int)BIT_MASK.MASK_BIT6) > 0) items.Add(6, Res2Str("hp_alarm_low"));
            if ((data[(int)address] & (int)BIT_MASK.MASK_BIT7) > 0) items.Add(7, Res2Str("hp_alarm_high"));
            // Same byte-to-key pattern with an offset of 8: bit n of INTEGRATION_DAMPER becomes
            // key 8 + n.
            address = (ushort)PROTOCOL_RACK_110CDU_V3010_DATA_ADDRESS.INTEGRATION_DAMPER;
            if ((data[(int)address] & (int)BIT_MASK.MASK_BIT0) > 0) items.Add(8, Res2Str("integration_fan"));
            if ((data[(int)address] & (int)BIT_MASK.MASK_BIT1) > 0) items.Add(9, Res2Str("condenser_fan1_alarm"));
            if ((data[(int)address] & (int)BIT_MASK.MASK_BIT2) > 0) items.Add(10, Res2Str("condenser_fan2_alarm"));
            if ((data[(int)address] & (int)BIT_MASK.MASK_BIT3) > 0) items.Add(11, Res2Str("condenser_fan3_alarm"));
            if ((data[(int)address] & (int)BIT_MASK.MASK_BIT4) > 0) items.Add(12, Res2Str("condenser_fan4_alarm"));
            if ((data[(int)address] & (int)BIT_MASK.MASK_BIT5) > 0) items.Add(13, Res2Str("oil_pressure_alarm"));
            if ((data[(int)address] & (int)BIT_MASK.MASK_BIT6) > 0) items.Add(14, Res2Str("rack_alarm"));
            if ((data[(int)address] & (int)BIT_MASK.MASK_BIT7) > 0) items.Add(15, Res2Str("wl2_alarm"));
            // Only bits 0 and 1 of this byte produce entries. CheckControllerIsWarning also reacts
            // to its other bits.
            address = (ushort)PROTOCOL_RACK_110CDU_V3010_DATA_ADDRESS.OTHER_ALARM_1;
            if ((data[(int)address] & (int)BIT_MASK.MASK_BIT0) > 0) items.Add(16, Res2Str("wfs_alarm"));
            if ((data[(int)address] & (int)BIT_MASK.MASK_BIT1) > 0) items.Add(17, Res2Str("discharge_sensor_alarm"));
            return items.Count();
        }

        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            // Only bit 0 of OPERATION_STATUS_1 counts, so a byte of 0x02 reports not running.
            // TrendDataLogging instead tests the whole byte for nonzero.
            if ((data[(int)PROTOCOL_RACK_110CDU_V3010_DATA_ADDRESS.OPERATION_STATUS_1] & (int)BIT_MASK.MASK_BIT0) > 0)
                return true;
            return false;
        }

        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            // Any nonzero bit in bytes 49, 50, 51 or 52 sets the warning flag. This can be true
            // while CheckWarningData returns 0, for bits it does not name.
            if (data[(int)PROTOCOL_RACK_110CDU_V3010_DATA_ADDRESS.INTEGRATION_DAMPER] > 0
            || data[(int)PROTOCOL_RACK_110CDU_V3010_DATA_ADDRESS.COMPRESSOR1_ALARM] > 0
            || data[51] > 0
            || data[(int)PROTOCOL_RACK_110CDU_V3010_DATA_ADDRESS.OTHER_ALARM_1] > 0)
                return true;
            return false; 
        }

        //trend data
        public void TrendDataLogging(Common.Controller controller)
        {
            // Keeps three running accumulators in controller.loggingDataForStatus, one per
            // TrendHrStatus slot. A slot whose count is 0 is seeded from the sample instead of
            // being compared, so values left from an earlier period do not carry into a new one.
            double value = 0;
            // The LP scale depends on the option byte: zero means raw × 0.01, otherwise raw × 0.1.
            // A raw value of 350 gives 3.5 or 35.0.
            if (controller.recent_data[(int)PROTOCOL_RACK_110CDU_V3010_DATA_ADDRESS.OPTION_DATA_D040_D045] == 0)
                value = (controller.recent_data[(int)PROTOCOL_RACK_110CDU_V3010_DATA_ADDRESS.LP_PRESSURE]) * 0.01;
            else
                value = (controller.recent_data[(int)PROTOCOL_RACK_110CDU_V3010_DATA_ADDRESS.LP_PRESSURE]) * 0.1;
            // The first sample sets max, min and sum to itself. For example, samples 3.5, 3.2 and
            // 3.8 end with max 3.8, min 3.2, sum 10.5 and count 3.
            if (controller.loggingDataForStatus[(int)TrendHrStatus.STATUS0].count == 0)
            {
                controller.loggingDataForStatus[(int)TrendHrStatus.STATUS0].max = value;
                controller.loggingDataForStatus[(int)TrendHrStatus.STATUS0].min = value;
                controller.loggingDataForStatus[(int)TrendHrStatus.STATUS0].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[(int)TrendHrStatus.STATUS0].max)
                    controller.loggingDataForStatus[(int)TrendHrStatus.STATUS0].max = value;
                if (value < controller.loggingDataForStatus[(int)TrendHrStatus.STATUS0].min)
                    controller.loggingDataForStatus[(int)TrendHrStatus.STATUS0].min = value;
                controller.loggingDataForStatus[(int)TrendHrStatus.STATUS0].sum += value;
            }
            controller.loggingDataForStatus[(int)TrendHrStatus.STATUS0].count++;

            // HP has a single scale, raw × 0.1. For example, 185 becomes 18.5.
            value = (controller.recent_data[(int)PROTOCOL_RACK_110CDU_V3010_DATA_ADDRESS.HP_PRESSURE]) * 0.1;
            if (controller.loggingDataForStatus[(int)TrendHrStatus.STATUS1].count == 0)
            {
                controller.loggingDataForStatus[(int)TrendHrStatus.STATUS1].max = value;
                controller.loggingDataForStatus[(int)TrendHrStatus.STATUS1].min = value;
                controller.loggingDataForStatus[(int)TrendHrStatus.STATUS1].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[(int)TrendHrStatus.STATUS1].max)
                    controller.loggingDataForStatus[(int)TrendHrStatus.STATUS1].max = value;
                if (value < controller.loggingDataForStatus[(int)TrendHrStatus.STATUS1].min)
                    controller.loggingDataForStatus[(int)TrendHrStatus.STATUS1].min = value;
                controller.loggingDataForStatus[(int)TrendHrStatus.STATUS1].sum += value;
            }
            controller.loggingDataForStatus[(int)TrendHrStatus.STATUS1].count++;
            // Discharge temperature is collected only while the OPERATION_STATUS_1 byte is
            // nonzero, and it is stored unscaled.
            if (controller.recent_data[(int)PROTOCOL_RACK_110CDU_V3010_DATA_ADDRESS.OPERATION_STATUS_1] > 0)
            {
                value = controller.recent_data[(int)PROTOCOL_RACK_110CDU_V3010_DATA_ADDRESS.DISCHARGE_PIPE];
                if (controller.loggingDataForStatus[(int)TrendHrStatus.STATUS2].count == 0)
                {
                    controller.loggingDataForStatus[(int)TrendHrStatus.STATUS2].max = value;
                    controller.loggingDataForStatus[(int)TrendHrStatus.STATUS2].min = value;
                    controller.loggingDataForStatus[(int)TrendHrStatus.STATUS2].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[(int)TrendHrStatus.STATUS2].max)
                        controller.loggingDataForStatus[(int)TrendHrStatus.STATUS2].max = value;
                    if (value < controller.loggingDataForStatus[(int)TrendHrStatus.STATUS2].min)
                        controller.loggingDataForStatus[(int)TrendHrStatus.STATUS2].min = value;
                    controller.loggingDataForStatus[(int)TrendHrStatus.STATUS2].sum += value;
                }
                controller.loggingDataForStatus[(int)TrendHrStatus.STATUS2].count++;
            }
            else
            {
                // Resetting only count is enough. The next sample taken while running goes through
                // the count == 0 branch and reseeds max, min and sum, so a stop drops what this
                // slot had gathered in the period.
                controller.loggingDataForStatus[(int)TrendHrStatus.STATUS2].count = 0;
            }
        }

        public TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            // Converts each accumulator with a nonzero count into one TrendLogItems entry and
            // skips empty slots. It then clears the logging buffer and restarts the period clock.
            double max = 0;
            double min = 0;
            double avg = 0;
            TrendLogItems items = new TrendLogItems(controller);
            if (controller.loggingDataForStatus[(int)TrendHrStatus.STATUS0].count > 0)
            {
                max = controller.loggingDataForStatus[(int)TrendHrStatus.STATUS0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[(int)TrendHrStatus.STATUS0].min;
                min = Math.Round(min, 1);
                // Average = sum / count. For example, sum 10.5 and count 3 give 3.5. The count > 0
                // test above keeps this from dividing by zero.
                avg = (double)controller.loggingDataForStatus[(int)TrendHrStatus.STATUS0].sum / (controller.loggingDataForStatus[(int)TrendHrStatus.STATUS0].count);
                avg = Math.Round(avg, 1);
                // The fifth argument comes from recent_data[0] scaled by 0.1; the HP entry below
                // uses recent_data[1]. The discharge entry passes 0 and false instead.
                items.AddTrendItem((ushort)PROTOCOL_RACK_110CDU_V3010_STATUS_ACK_ADDRESS.LP_PRESSURE, max, avg, min, controller.recent_data[0] * 0.1, true);
            }
            if (controller.loggingDataForStatus[(int)TrendHrStatus.STATUS1].count > 0)
            {
                max = controller.loggingDataForStatus[(int)TrendHrStatus.STATUS1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[(int)TrendHrStatus.STATUS1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[(int)TrendHrStatus.STATUS1].sum / (controller.loggingDataForStatus[(int)TrendHrStatus.STATUS1].count);
                avg = Math.Round(avg, 1);
                items.AddTrendItem((ushort)PROTOCOL_RACK_110CDU_V3010_STATUS_ACK_ADDRESS.HP_VALUE, max, avg, min, controller.recent_data[1] * 0.1, true);
            }
            if (controller.loggingDataForStatus[(int)TrendHrStatus.STATUS2].count > 0)
            {
                max = controller.loggingDataForStatus[(int)TrendHrStatus.STATUS2].max;
                // Discharge values round to whole degrees, while LP and HP keep one decimal.
                max = Math.Round(max, 0);
                min = controller.loggingDataForStatus[(int)TrendHrStatus.STATUS2].min;
                min = Math.Round(min, 0);
                avg = (double)controller.loggingDataForStatus[(int)TrendHrStatus.STATUS2].sum / (controller.loggingDataForStatus[(int)TrendHrStatus.STATUS2].count);
                avg = Math.Round(avg, 0);
                items.AddTrendItem((ushort)PROTOCOL_RACK_110CDU_V3010_STATUS_ACK_ADDRESS.DISCHARGE_PIPE, max, avg, min, 0, false);
            }
            // The buffer is cleared only after all three items are built. Moving this earlier
            // would drop the period's data from the result.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return items;
        }

        //excel exporting
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Draws the labels and borders, then the values, for one controller block, then
            // advances datum by EXCEL_WORKSHEET_LINE_PER_PAGE so the next controller lands in the
            // next block. Any exception returns false and leaves datum unchanged, but cells
            // written before the failure stay in the sheet.
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);
                // EPPlus GetAddress takes the row first and datum is passed second, so datum is a
                // column. With the constant 5, a block at datum 3 covers columns 3–7, and the next
                // block starts at column 8.
                datum = datum + EXCEL_WORKSHEET_LINE_PER_PAGE;
            }
            catch
            {
                return false;
            }
            return true;
        }
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            string controllerName = controller.Name;
            Common.ExcelDraw.ExcelTrendGroup result;
            // Three groups in the same LP, HP, discharge order as the sheet and the print layout.
            // The LP and HP groups each hold a setting entry and a measure entry that share one
            // status address and differ only by the bool argument. Discharge has a single entry.
            Common.ExcelDraw.ExcelTrenditems[] mTrendItemsForCSV = new Common.ExcelDraw.ExcelTrenditems[3] {
            new Common.ExcelDraw.ExcelTrenditems(Res2Str("lp"), new Common.ExcelDraw.ExcelTrenditem[2] {
                new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)PROTOCOL_RACK_110CDU_V3010_STATUS_ACK_ADDRESS.LP_PRESSURE, true),
                new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)PROTOCOL_RACK_110CDU_V3010_STATUS_ACK_ADDRESS.LP_PRESSURE, false) }),
            new Common.ExcelDraw.ExcelTrenditems(Res2Str("hp"), new Common.ExcelDraw.ExcelTrenditem[2] {
                new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)PROTOCOL_RACK_110CDU_V3010_STATUS_ACK_ADDRESS.HP_VALUE, true),
                new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)PROTOCOL_RACK_110CDU_V3010_STATUS_ACK_ADDRESS.HP_VALUE, false) }),
            new Common.ExcelDraw.ExcelTrenditems(Res2Str("discharge_temper"),(ushort)PROTOCOL_RACK_110CDU_V3010_STATUS_ACK_ADDRESS.DISCHARGE_PIPE)
            };
            result = new Common.ExcelDraw.ExcelTrendGroup(controllerName, mTrendItemsForCSV);
            return result;
        }

        //private EXCEL print method
        private void ExcelBaseLayout(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            // EPPlus GetAddress takes the row first, so the offset constant selects rows and datum
            // selects columns. One controller fills columns datum..datum+4: its name is in row 4,
            // the group labels in row 5, the setting/measure labels in row 6, and data starts at
            // row 7. In most steps below, the local row holds a column number. A null worksheet
            // draws nothing.
            if (ws == null)
                return;
            int row = 0;
            string range = string.Empty;
            // This is the block's last column, datum + 4. For example, datum 3 gives columns 3 to
            // 7.
            row = datum + EXCEL_WORKSHEET_LINE_PER_PAGE - 1;
            // Row 4 (OFFSET − 1), merged across the five columns, carries the controller name in
            // bold.
            range = OfficeOpenXml.ExcelCellBase.GetAddress(EXCEL_WORKSHEET_COULUM_OFFSET - 1, datum, EXCEL_WORKSHEET_COULUM_OFFSET - 1, row);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10.0f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);
            //setting and measure 행 merge
            row= datum;
            row += 1;
            // The LP label sits in row 5, merged over columns datum and datum+1.
            range = OfficeOpenXml.ExcelCellBase.GetAddress(EXCEL_WORKSHEET_COULUM_OFFSET, datum, EXCEL_WORKSHEET_COULUM_OFFSET, row);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10.0f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("lp"));
            row = datum + 1;
            row += 1;
            // The HP label sits in row 5, merged over columns datum+2 and datum+3.
            range = OfficeOpenXml.ExcelCellBase.GetAddress(EXCEL_WORKSHEET_COULUM_OFFSET, row, EXCEL_WORKSHEET_COULUM_OFFSET, row + 1);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10.0f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("hp"));

            //setting and measure column
            row = datum;
            // Row 6 gets setting, measure, setting, measure in columns datum to datum+3. Each of
            // those four columns is set to width 6.63.
            range = OfficeOpenXml.ExcelCellBase.GetAddress(EXCEL_WORKSHEET_COULUM_OFFSET + 1, row);
            SetExcelText(ws, range, 9.0f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;
            row += 1;
            range = OfficeOpenXml.ExcelCellBase.GetAddress(EXCEL_WORKSHEET_COULUM_OFFSET + 1, row);
            SetExcelText(ws, range, 9.0f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;
            row += 1;
            range = OfficeOpenXml.ExcelCellBase.GetAddress(EXCEL_WORKSHEET_COULUM_OFFSET + 1, row);
            SetExcelText(ws, range, 9.0f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;
            row += 1;
            range = OfficeOpenXml.ExcelCellBase.GetAddress(EXCEL_WORKSHEET_COULUM_OFFSET + 1, row);
            SetExcelText(ws, range, 9.0f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;
            //discharge temperature merge
            row += 1;
            // The discharge label merges rows 5 and 6 in column datum+4, because it has no
            // setting/measure pair under it.
            range = OfficeOpenXml.ExcelCellBase.GetAddress(EXCEL_WORKSHEET_COULUM_OFFSET, row, EXCEL_WORKSHEET_COULUM_OFFSET + 1, row);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 9.0f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge_temper"));

            //calculate border area
            row = datum + EXCEL_WORKSHEET_LINE_PER_PAGE - 1;
            // The corners passed run from row 4 to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT and
            // from column datum to datum+4. This takes in the name row, both label rows and all
            // data rows.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(EXCEL_WORKSHEET_COULUM_OFFSET - 1, datum), OfficeOpenXml.ExcelCellBase.GetAddress(EXCEL_WORKSHEET_COULUM_OFFSET - 1, row), OfficeOpenXml.ExcelCellBase.GetAddress(EXCEL_WORKSHEET_COULUM_OFFSET + 1 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
               OfficeOpenXml.ExcelCellBase.GetAddress(EXCEL_WORKSHEET_COULUM_OFFSET + 1 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);
            row = datum + EXCEL_WORKSHEET_LINE_PER_PAGE - 1;
            // Row 5 across the whole block gets thin lines above and below.
            range = OfficeOpenXml.ExcelCellBase.GetAddress(EXCEL_WORKSHEET_COULUM_OFFSET, datum, EXCEL_WORKSHEET_COULUM_OFFSET, row);
            ws.Cells[range].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            row = datum;
            row += EXCEL_WORKSHEET_LINE_PER_PAGE - 1;
            // Row 6 across the block gets a thin bottom line under the setting/measure labels.
            range = OfficeOpenXml.ExcelCellBase.GetAddress(EXCEL_WORKSHEET_COULUM_OFFSET + 1, datum, EXCEL_WORKSHEET_COULUM_OFFSET + 1, row);
            ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //vertical border
            row = datum;
            row += 1;
            // Dotted left and right edges on columns datum+1 and datum+2, from row 6 through the
            // last data row, split setting from measure inside each pair.
            range = OfficeOpenXml.ExcelCellBase.GetAddress(EXCEL_WORKSHEET_COULUM_OFFSET + 1, row, EXCEL_WORKSHEET_COULUM_OFFSET + 1 + DAILY_REPORT_TOTAL_RECORD_COUNT, row + 1);
            ws.Cells[range].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            //horizontal line
            row = datum;
            row += 1;
            // Thin right edges on column datum+1, and after row += 2 on column datum+3, run from
            // row 5 down and close off the LP and HP groups.
            range = OfficeOpenXml.ExcelCellBase.GetAddress(EXCEL_WORKSHEET_COULUM_OFFSET, row, EXCEL_WORKSHEET_COULUM_OFFSET + 1 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row += 2;
            range = OfficeOpenXml.ExcelCellBase.GetAddress(EXCEL_WORKSHEET_COULUM_OFFSET, row, EXCEL_WORKSHEET_COULUM_OFFSET + 1 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Dotted bottom lines go on data rows 7 through 5 + TOTAL across the block. The loop
            // stops one short, so the last data row gets none of these.
            row = datum + EXCEL_WORKSHEET_LINE_PER_PAGE - 1;
            for (int iLoop = 0; iLoop < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; iLoop++)
            {
                range = OfficeOpenXml.ExcelCellBase.GetAddress(EXCEL_WORKSHEET_COULUM_OFFSET + 2 + iLoop, datum, EXCEL_WORKSHEET_COULUM_OFFSET + 2 + iLoop, row);
                ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        private void ExcelPrintData(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // Writes LogValue entries into data rows 7 + i, for i below
            // DAILY_REPORT_TOTAL_RECORD_COUNT. LP guide and avg go in columns datum and datum+1,
            // HP in datum+2 and datum+3, and discharge avg in datum+4. Entries with bSet false and
            // keys that are absent leave their cells blank. Each array must hold at least TOTAL
            // entries.
            if (ws == null)
                return;
            if (logValues == null)
                return;
            int row;
            string range = string.Empty;
            row = datum;
            // Here row is the column for avg values, one to the right of the guide column.
            row++;
            LogValue[] logData;
            if (logValues.ContainsKey((ushort)PROTOCOL_RACK_110CDU_V3010_STATUS_ACK_ADDRESS.LP_PRESSURE))
            {
                logData = null;
                if (logValues.TryGetValue((ushort)PROTOCOL_RACK_110CDU_V3010_STATUS_ACK_ADDRESS.LP_PRESSURE, out logData))
                {
                    if (logData != null)
                    {
                        for (int iLoop = 0; iLoop < DAILY_REPORT_TOTAL_RECORD_COUNT; iLoop++)
                        {
                            if (logData[iLoop].bSet == false)
                                continue;
                            // GetAddress(row, column): the sheet row is 7 + iLoop and the column
                            // is datum.
                            range = OfficeOpenXml.ExcelCellBase.GetAddress(EXCEL_WORKSHEET_COULUM_OFFSET + 2 + iLoop, datum);
                            SetExcelText(ws, range, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logData[iLoop].guide);
                            range = OfficeOpenXml.ExcelCellBase.GetAddress(EXCEL_WORKSHEET_COULUM_OFFSET + 2 + iLoop, row);
                            SetExcelText(ws, range, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logData[iLoop].avg);
                        }
                    }
                }
            }
            // datum is a by-value copy here, so shifting it to the HP columns does not move the
            // caller's block. The public overload advances the caller's datum on its own.
            datum += 2;
            row = datum + 1;
            if (logValues.ContainsKey((ushort)PROTOCOL_RACK_110CDU_V3010_STATUS_ACK_ADDRESS.HP_VALUE))
            {
                logData = null;
                if (logValues.TryGetValue((ushort)PROTOCOL_RACK_110CDU_V3010_STATUS_ACK_ADDRESS.HP_VALUE, out logData))
                {
                    if (logData != null)
                    {
                        for (int iLoop = 0; iLoop < DAILY_REPORT_TOTAL_RECORD_COUNT; iLoop++)
                        {
                            if (logData[iLoop].bSet == false)
                                continue;
                            range = OfficeOpenXml.ExcelCellBase.GetAddress(EXCEL_WORKSHEET_COULUM_OFFSET + 2 + iLoop, datum);
                            SetExcelText(ws, range, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logData[iLoop].guide);
                            range = OfficeOpenXml.ExcelCellBase.GetAddress(EXCEL_WORKSHEET_COULUM_OFFSET + 2 + iLoop, row);
                            SetExcelText(ws, range, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logData[iLoop].avg);
                        }
                    }
                }
            }
            // Discharge uses only column datum+4 and writes avg without a guide value.
            datum += 2;
            if (logValues.ContainsKey((ushort)PROTOCOL_RACK_110CDU_V3010_STATUS_ACK_ADDRESS.DISCHARGE_PIPE))
            {
                logData = null;
                if (logValues.TryGetValue((ushort)PROTOCOL_RACK_110CDU_V3010_STATUS_ACK_ADDRESS.DISCHARGE_PIPE, out logData))
                {
                    if (logData != null)
                    {
                        for (int iLoop = 0; iLoop < DAILY_REPORT_TOTAL_RECORD_COUNT; iLoop++)
                        {
                            if (logData[iLoop].bSet == false)
                                continue;
                            range = OfficeOpenXml.ExcelCellBase.GetAddress(EXCEL_WORKSHEET_COULUM_OFFSET + 2 + iLoop, datum);
                            SetExcelText(ws, range, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logData[iLoop].avg);
                        }
                    }
                }
            }
        }

        //한시간 통계 계산을 위한  항목 정보 반환
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            // Fills items in the index order that GetTrendDataItemAddress maps, 0 to 2. Returns 3,
            // or -1 when items is null.
            if (items == null)
                return -1;
            items.Clear();
            items.Add(Res2Str("lp"));
            items.Add(Res2Str("hp"));
            items.Add(Res2Str("discharge_temper"));

            return items.Count();
        }
        public ushort GetTrendDataItemAddress(int index)
        {
            // Any index outside 0–2 returns ushort.MaxValue.
            ushort address = ushort.MaxValue;
            if (index == 0)
                address = (ushort)PROTOCOL_RACK_110CDU_V3010_STATUS_ACK_ADDRESS.LP_PRESSURE;
            else if (index == 1)
                address = (ushort)PROTOCOL_RACK_110CDU_V3010_STATUS_ACK_ADDRESS.HP_VALUE;
            else if (index == 2)
                address = (ushort)PROTOCOL_RACK_110CDU_V3010_STATUS_ACK_ADDRESS.DISCHARGE_PIPE;
            return address;
        }

        //polling order data method
        public int GetPollingDataCount()
        {
            // This handler gives no polling frames: a count of -1, a null frame, and false for any
            // received packet.
            return -1;
        }
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            return false;
        }

        //print method
        public int GetPrintPageWidth()
        {
            // 250 matches the widths PrintLogData draws: 100 for LP, 100 for HP and 50 for
            // discharge.
            return 250;
        }
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // row is the vertical pixel position, starting 70 down. The name box is 30 high, the
            // group labels 20, the setting/measure labels 20, and then each record line is 20.
            int row = 70;
            int width = GetPrintPageWidth();
            int count = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // The last page prints DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE lines; other pages
            // print DAILY_REPORT_RECORD_COUNT_PER_PAGE.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                count = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            // PageNo arrives 1-based, and subtracting one gives the page offset. A PageNo of 0 is
            // left at 0 and prints the same records as page 1.
            if (PageNo != 0)
                PageNo--;
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, row, width, 30, mSFAlignmentCenter);   //controller명
            row += 30;
            DrawTextWithRect(Res2Str("lp"), g, mNormalFont, leftOffset, row, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("hp"), g, mNormalFont, leftOffset + 100, row, 100, 20, mSFAlignmentCenter);
            // The discharge header is 40 high, so it spans both header lines with no
            // setting/measure split below it.
            DrawTextWithRect(Res2Str("discharge_temper"), g, mNormalFont, leftOffset + 200, row, 50, 40, mSFAlignmentCenter);
            row += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, row, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, row, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, row, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, row, 50, 20, mSFAlignmentCenter);
            row += 20;
            // tmpRow is restored before each group so the three groups are drawn side by side from
            // the same top line.
            int tmpRow = row;
            LogValue[] logData;
            if (logValues.ContainsKey((ushort)PROTOCOL_RACK_110CDU_V3010_STATUS_ACK_ADDRESS.LP_PRESSURE))
            {
                logData = null;
                if (logValues.TryGetValue((ushort)PROTOCOL_RACK_110CDU_V3010_STATUS_ACK_ADDRESS.LP_PRESSURE, out logData))
                {
                    if (logData != null)
                    {
                        for (int iLoop = 0; iLoop < count; iLoop++)
                        {
                            if (logData[iLoop + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(logData[iLoop + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, row, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(logData[iLoop + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, row, 50, 20, mSFAlignmentCenter);

                            }
                            else
                            {
                                // Unset records still get empty boxes so the grid stays complete.
                                g.DrawRectangle(Pens.Black, leftOffset, row, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, row, 50, 20);
                            }
                            row += 20;
                        }
                    }
                }
            }
            else
            {
                // When the dictionary has no LP key, a full column of empty boxes is drawn for the
                // page.
                for (int iLoop = 0; iLoop < count; iLoop++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, row, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, row, 50, 20);
                    row += 20;
                }
            }

            row = tmpRow;
            if (logValues.ContainsKey((ushort)PROTOCOL_RACK_110CDU_V3010_STATUS_ACK_ADDRESS.HP_VALUE))
            {
                logData = null;
                if (logValues.TryGetValue((ushort)PROTOCOL_RACK_110CDU_V3010_STATUS_ACK_ADDRESS.HP_VALUE, out logData))
                {
                    if (logData != null)
                    {
                        for (int iLoop = 0; iLoop < count; iLoop++)
                        {
                            if (logData[iLoop + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(logData[iLoop + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, row, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(logData[iLoop + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, row, 50, 20, mSFAlignmentCenter);

                            }
                            else
                            {
                                // The HP boxes sit 100 and 150 pixels right of leftOffset, next to
                                // the LP pair.
                                g.DrawRectangle(Pens.Black, leftOffset + 100, row, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, row, 50, 20);
                            }
                            row += 20;
                        }
                    }
                }
            }
            else
            {
                for (int iLoop = 0; iLoop < count; iLoop++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, row, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, row, 50, 20);
                    row += 20;
                }
            }

            row = tmpRow;
            if (logValues.ContainsKey((ushort)PROTOCOL_RACK_110CDU_V3010_STATUS_ACK_ADDRESS.DISCHARGE_PIPE))
            {
                logData = null;
                if (logValues.TryGetValue((ushort)PROTOCOL_RACK_110CDU_V3010_STATUS_ACK_ADDRESS.DISCHARGE_PIPE, out logData))
                {
                    if (logData != null)
                    {
                        for (int iLoop = 0; iLoop < count; iLoop++)
                        {
                            if (logData[iLoop + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                // Discharge shows only avg, in the 50-wide column at leftOffset +
                                // 200.
                                DrawTextWithRect(logData[iLoop + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 200, row, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 200, row, 50, 20);
                            }
                            row += 20;
                        }
                    }
                }
            }
            else
            {
                for (int iLoop = 0; iLoop < count; iLoop++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 200, row, 50, 20);
                    row += 20;
                }
            }
        }

        //UI method
        public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            // InitializeUI runs before the view is returned, so callers receive a view that is
            // already built.
            XProtocol.DetailView.BaseDetailView view = new XProtocol.DetailView.DV_RackControllerRack110CDUV361(controller, controller.Name);
            view.InitializeUI();
            return view;
        }
        public ControllerItem GetControllerItem(Common.Controller controller)
        {
            // Three display values with units bar, bar and ℃, in the same LP, HP, discharge order
            // as the trend items.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("lp"), "bar", Res2Str("hp"), "bar", Res2Str("discharge_temper"), "℃", "", "", 3, false, false, false);
        }
        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            // Clearing the display is left to InitDataForNoReply; the controller argument is not
            // read.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            Int16 intValue;
            double doubleValue;
            // Reads a signed 16-bit value at the LP status address. If packet[96] is zero, the
            // value is scaled × 0.01 and shown with two decimals; otherwise it is scaled × 0.1
            // with one decimal. Raw 250 shows "2.50bar" or "25.0bar", and negative raw values stay
            // negative.
            intValue = Util.CalAddress.mGetConverterAddrToInt16(packet, (ushort)PROTOCOL_RACK_110CDU_V3010_STATUS_ACK_ADDRESS.LP_PRESSURE);
            if (packet[96] == 0)
            {
                doubleValue = intValue * 0.01;
                item.Value1Current = string.Format("{0:F2}bar", doubleValue);
            }
            else
            {
                doubleValue = intValue * 0.1;
                item.Value1Current = string.Format("{0:F1}bar", doubleValue);
            }
            intValue = Util.CalAddress.mGetConverterAddrToInt16(packet, (ushort)PROTOCOL_RACK_110CDU_V3010_STATUS_ACK_ADDRESS.HP_VALUE);
            // HP is raw × 0.1 with one decimal. For example, 185 shows "18.5bar".
            item.Value2Current = string.Format("{0:F1}bar", intValue * 0.1);

            // Index 48 is the OPERATION_STATUS_1 position, the byte TrendDataLogging also tests
            // before collecting discharge temperature. While it is zero, the third value is
            // hidden.
            if (controller.recent_data[48] == 0)
            {
                item.IsShowValue3 = false;
            }
            else
            {
                intValue = Util.CalAddress.mGetConverterAddrToInt16(packet, (ushort)PROTOCOL_RACK_110CDU_V3010_STATUS_ACK_ADDRESS.DISCHARGE_PIPE);
                // Shown unscaled, in whole degrees.
                item.Value3Current = string.Format("{0}℃", intValue);
                item.IsShowValue3 = true;
            }
            // Running and warning come from the controller's stored flags, not from this packet.
            // Setting IsConnected true is the counterpart of NoReplyForControllerItem.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Floor-plan drawing is handed to the shared FPP_RK110CDUV361001 instance with the
            // same packet.
            XProtocol.FPPProcess.FPP_RK110CDUV361001.Instance.UpdateFPP(panel, controller, packet);
        }
        public void RunControl(Controller controller, bool bRun)
        {
            // The run state is written through the shared XProtocolManager to OPERATION_RUN, with
            // bRun and the Run/Stop labels passed along.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"),
                                            (ushort)PROTOCOL_RACK_110CDU_V3010_ADDRESS.OPERATION_RUN, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Controller controller)
        {
        
        }

        // The names this handler uses for its registers. The numbers are the ones the V365 handler,
        // DV_RackControllerRack110CDUV361 and FPP_RK110CDUV361001 use for the same registers.
        // Excel block: name column 4 (OFFSET - 1), labels at 5 and 6, five lines per controller.
        private const int EXCEL_WORKSHEET_COULUM_OFFSET = 5;
        /// <summary>
        /// The block width that ExcelPrintData adds to datum. ExcelBaseLayout uses it to size the
        /// name merge and the borders: five positions, datum..datum+4.
        /// </summary>
        private const int EXCEL_WORKSHEET_LINE_PER_PAGE = 5;

        /// <summary>
        /// Single-bit masks, tested with &amp; against the alarm and status bytes.
        /// </summary>
        private enum BIT_MASK
        {
            MASK_BIT0 = 0x01, MASK_BIT1 = 0x02, MASK_BIT2 = 0x04, MASK_BIT3 = 0x08,
            MASK_BIT4 = 0x10, MASK_BIT5 = 0x20, MASK_BIT6 = 0x40, MASK_BIT7 = 0x80
        }

        // Index into controller.loggingDataForStatus: LP, HP, discharge temperature.
        private enum TrendHrStatus { STATUS0 = 0, STATUS1 = 1, STATUS2 = 2 }

        // Setting addresses. The twenty plainly formatted settings are the plain numeric settings of
        // the detail view, in address order.
        private enum PROTOCOL_RACK_110CDU_V3010_ADDRESS : ushort
        {
            /// <summary>
            /// Values are the setting addresses that GetControllingString switches on. RunControl
            /// writes OPERATION_RUN.
            /// </summary>
            LP_TRIP = 200, LP_HI_ALM = 201, LP_LO_ALM = 202, LP_HYST = 203,
            HP_TRIP = 204, HP_HI_ALM = 205, HP_LO_ALM = 206, HP_HYST = 207,
            FAN_PRESSURE_CONTROL = 208, DESUPER_SUCTION_SATUTURE = 209, PRESSURE_TEMP_CONTROL = 210, DISCHARGE_TEMP_TARGET = 211,
            SUCTION_TEMP_TRIP = 212, DISCHAEGE_TEMP_TRIP = 213, DESUPER_SETPOINT = 214, DESUPER_DESUPER = 215,
            DESUPER_CAP = 216, ECONOMIZER_SET = 217, OPTIONSWITCH_D049 = 219, REFRIGE_TARGER = 220, FAN_HEAD = 221,
            OPERATION_RUN = 222, CONTROLMODE = 243, WFS_INTERLOCK_TIMER = 244, OPTION_ANALOGINPUT_D047 = 246,
            DISCHARGE_SENSOR_INTERLOCK_TIMER = 247, DESUPERHEATCONDENSERSETPOINT = 248, FAN_TEMP_CONTROL = 249, SETTING_MAX_SPEED_FAN = 250
        }

        // Positions in controller.recent_data / the polled data bytes.
        private enum PROTOCOL_RACK_110CDU_V3010_DATA_ADDRESS
        {
            /// <summary>
            /// Byte positions: CheckWarningData reads 49, 50 and 52; the running, warning and trend
            /// code read 28, 29, 46, 48 and 53.
            /// </summary>
            LP_PRESSURE = 28, HP_PRESSURE = 29, OPTION_DATA_D040_D045 = 46, OPERATION_STATUS_1 = 48,
            INTEGRATION_DAMPER = 49, COMPRESSOR1_ALARM = 50, OTHER_ALARM_1 = 52, DISCHARGE_PIPE = 53
        }

        // Status addresses read back from the converter packet and used as trend keys.
        private enum PROTOCOL_RACK_110CDU_V3010_STATUS_ACK_ADDRESS : ushort
        {
            /// <summary>
            /// Used as keys for TrendLogItems and the LogValue dictionaries, and as packet
            /// addresses for Util.CalAddress.mGetConverterAddrToInt16.
            /// </summary>
            LP_PRESSURE = 228, HP_VALUE = 229, DISCHARGE_PIPE = 253
        }
    }
}
