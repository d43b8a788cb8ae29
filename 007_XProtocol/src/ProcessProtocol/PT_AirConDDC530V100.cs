/*
 * Handles one model of air-conditioning DDC controller: it builds two Modbus-style read requests
 * (function 0x03, 100 registers from 200 and 78 registers from 300), accepts the two replies in
 * that order into the controller's data buffer, and decodes run state, alarm bits and scaled
 * temperature and humidity from fixed register addresses. Temperature and humidity, at addresses
 * 211 and 212, feed a trend cycle: TrendDataLogging accumulates samples, and SummaryTrendData
 * turns them into trend items and clears the buffer. Daily reports for the same two addresses are
 * drawn to Excel columns and to printed pages, and control writes are turned into readable log
 * messages.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Common;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Util;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Holds no per-controller fields of its own: each method works on the Controller, packets,
    /// worksheets or graphics passed in, so the single instance from Instance() serves every
    /// controller of this type.
    /// </summary>
    class PT_AirConDDC530V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        // First sheet row of a controller block in the daily report (as in the other daily layouts).
        private const int DAILY_REPORT_START_COL = 4;

        /// <summary>
        /// volatile makes other threads see the fully constructed instance once _instance is set,
        /// which the unlocked first check in Instance relies on.
        /// </summary>
        private static volatile PT_AirConDDC530V100 _instance = null;
        /// <summary>
        /// Lock object used only while the singleton is being created.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the instance exists, and the
        /// inner test stops two threads that both saw null from each creating one.
        /// </summary>
        static public PT_AirConDDC530V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_AirConDDC530V100();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the log text for a write of value to register address, in the form "itemName
        /// changed : X", with "changed" and most X values taken from Res2Str. Addresses in no case
        /// fall through the switch and return String.Empty, and unrecognized codes in the
        /// enumerated cases give "unknown". Example: address 253, value 24 and unit "℃" give
        /// "itemName changed : 24℃" with "changed" in the current language.
        /// </summary>
        public String GetControllingString(
            Controller controller, 
            String itemName, 
            String itemUnit, 
            UInt16 address, 
            double value)
        {
            // Stays empty when the address matches no case below.
            string controlCommentMsg = String.Empty;

            switch (address)
            {
                case 248:   // 1 stage DISABLE TEMP SETTING VALUE
                case 249:   // 2 stage DISABLE TEMP
                case 257:   // COMP.1 ON ROOM TEMP(DDC.8)
                case 258:   // COMP.2 ON ROOM TEMP(DDC.8)
                case 259:   // COMP.3 ON ROOM TEMP(DDC.8)
                case 302:   // COMP.1 ON OUTSIDE TEMP
                case 303:   // COMP.2 ON OUTSIDE TEMP
                case 304:   // COMP.3 ON OUTSIDE TEMP
                case 306:   // COMP.1 OFF OUTSIDE TEMP
                case 307:   // COMP.2 OFF OUTSIDE TEMP
                case 308:   // COMP.3 OFF OUTSIDE TEMP
                case 311:   // OUTSIDE GUIDE TEMP
                case 312:   // OUTSIDE OPERATION DB1
                case 313:   // OUTSIDE OPERATION DB2
                    // In this group a value of 0 is reported as "unused" instead of as a reading;
                    // value is a double compared exactly, so only an exact 0 takes this branch.
                    if (value == 0)
                        controlCommentMsg = String.Format(
                            "{0} {1} : {2}",
                            itemName,
                            Res2Str("changed"),
                            Res2Str("unused"));
                    else
                        controlCommentMsg = String.Format(
                            "{0} {1} : {2}{3}",
                            itemName,
                            Res2Str("changed"),
                            value,
                            itemUnit);
                    break;
                case 251:   // ON ROOM TEMP
                case 252:   // OFF ROOM TEMP
                case 253:   // SETTING ROOM TEMP
                case 255:   // ONOFF ROOM TEMP DIFFERENCE
                case 256:   // SETTING ROOM TEMP DIFFERENCE
                case 260:   // AIR FLOW AMOUNT10 ROOM TEMP
                case 261:   // AIR FLOW M/C ROOM TEMP
                case 270:   // DISCHARGE TEMP H/C
                case 271:   // DISCHARGE TEMP C
                case 272:   // DISCHARGE TEMP H
                case 273:   // TEMP & HUMI DEV. BASE POINT
                case 287:   // DISCHARGE TEMP M
                case 288:   // DISCHARGE TEMP M1
                    // These settings have no sentinel value, so 0 is printed as an ordinary
                    // reading, e.g. "0℃".
                    controlCommentMsg = String.Format(
                        "{0} {1} : {2}{3}",
                        itemName,
                        Res2Str("changed"),
                        value,
                        itemUnit);
                    break;
                case 254:   // AC VOLTAGE
                    // The value is a code, not a voltage: 0 to 4 map in order to 220V, 380V, 440V,
                    // 460V and 480V. Any other code returns only the Res2Str "unused" text,
                    // without the item name.
                    if (value == 0)
                        controlCommentMsg = String.Format(
                            "{0} {1} : {2}",
                            itemName,
                            Res2Str("changed"),
                            "220V");
                    else if (value == 1)
                        controlCommentMsg = String.Format(
                            "{0} {1} : {2}",
                            itemName,
                            Res2Str("changed"),
                            "380V");
                    else if (value == 2)
                        controlCommentMsg = String.Format(
                            "{0} {1} : {2}",
                            itemName,
                            Res2Str("changed"),
                            "440V");
                    else if (value == 3)
                        controlCommentMsg = String.Format(
                            "{0} {1} : {2}",
                            itemName,
                            Res2Str("changed"),
                            "460V");
                    else if (value == 4)
                        controlCommentMsg = String.Format(
                            "{0} {1} : {2}",
                            itemName,
                            Res2Str("changed"),
                            "480V");
                    else
                        controlCommentMsg = Res2Str("unused");
                    break;
                case 262:   // AIR FLOW AMOUT10 CH TEMP
                case 315:   // OUTSIDE ENABLE TEMP
                    // For these two addresses the "unused" sentinel is -401 rather than 0, so 0 is
                    // shown as a normal reading with its unit.
                    if (value == -401)
                        controlCommentMsg = String.Format(
                            "{0} {1} : {2}",
                            itemName,
                            Res2Str("changed"),
                            Res2Str("unused"));
                    else
                        controlCommentMsg = String.Format(
                            "{0} {1} : {2}{3}",
                            itemName,
                            Res2Str("changed"),
                            value,
                            itemUnit);

                    break;
                case 264:   // 1STAGE PRE-HEATER OUTSIDE TEMP
                case 316:   // DEHUMI OUTSIDE TEMP4
                case 317:   // DEHUMI OUTSIDE TEMP5
                    // Here -1 is the "unused" sentinel; any other value, including 0, is printed
                    // with the unit.
                    if (value == -1)
                        controlCommentMsg = String.Format(
                            "{0} {1} : {2}",
                            itemName,
                            Res2Str("changed"),
                            Res2Str("unused"));
                    else
                        controlCommentMsg = String.Format(
                            "{0} {1} : {2}{3}",
                            itemName, 
                            Res2Str("changed"), 
                            value, 
                            itemUnit);
                    break;
                case 265:   // 1STAGE CONTROL METHOD
                    // Codes 0 to 3 map to unused, electrode, heat_type and proportion; no unit is
                    // appended because the value is a code.
                    if (value == 0)
                        controlCommentMsg = String.Format(
                            "{0} {1} : {2}",
                            itemName, 
                            Res2Str("changed"), 
                            Res2Str("unused"));
                    else if (value == 1)
                        controlCommentMsg = String.Format(
                            "{0} {1} : {2}",
                            itemName,
                            Res2Str("changed"),
                            Res2Str("electrode"));
                    else if (value == 2)
                        controlCommentMsg = String.Format(
                            "{0} {1} : {2}",
                            itemName,
                            Res2Str("changed"),
                            Res2Str("heat_type"));
                    else if (value == 3)
                        controlCommentMsg = String.Format(
                            "{0} {1} : {2}",
                            itemName,
                            Res2Str("changed"),
                            Res2Str("proportion"));
                    else
                        controlCommentMsg = String.Format(
                            "{0} {1} : unknown",
                            itemName,
                            Res2Str("changed"));
                    break;
                case 266:   // 1STAGE PRE-HEATER CONTROL METHOD
                case 267:   // 1STAGE POST-HEATER CONTROL METHOD
                case 269:   // 1STAGE HUMI CONTROL METHOD
                    // The three control-method settings share one mapping: 0 unused, 1 step1, 2
                    // step2, 3 proportion.
                    if (value == 0)
                        controlCommentMsg = String.Format(
                            "{0} {1} : {2}",
                            itemName,
                            Res2Str("changed"),
                            Res2Str("unused"));
                    else if (value == 1)
                        controlCommentMsg = String.Format(
                            "{0} {1} : {2}",
                            itemName,
                            Res2Str("changed"),
                            Res2Str("step1"));
                    else if (value == 2)
                        controlCommentMsg = String.Format(
                            "{0} {1} : {2}",
                            itemName,
                            Res2Str("changed"),
                            Res2Str("step2"));
                    else if (value == 3)
                        controlCommentMsg = String.Format(
                            "{0} {1} : {2}",
                            itemName,
                            Res2Str("changed"),
                            Res2Str("proportion"));
                    else
                        controlCommentMsg = String.Format(
                            "{0} {1} : unknown",
                            itemName,
                            Res2Str("changed"));
                    break;
                case 268:
                    // This setting allows more steps than the group above: 0 unused, 1 to 5 map to
                    // step1 to step5, and 6 to proportion.
                    if (value == 0)
                        controlCommentMsg = String.Format(
                            "{0} {1} : {2}",
                            itemName,
                            Res2Str("changed"),
                            Res2Str("unused"));
                    else if (value == 1)
                        controlCommentMsg = String.Format(
                            "{0} {1} : {2}",
                            itemName,
                            Res2Str("changed"),
                            Res2Str("step1"));
                    else if (value == 2)
                        controlCommentMsg = String.Format(
                            "{0} {1} : {2}",
                            itemName,
                            Res2Str("changed"),
                            Res2Str("step2"));
                    else if (value == 3)
                        controlCommentMsg = String.Format(
                            "{0} {1} : {2}",
                            itemName,
                            Res2Str("changed"),
                            Res2Str("step3"));
                    else if (value == 4)
                        controlCommentMsg = String.Format(
                            "{0} {1} : {2}",
                            itemName,
                            Res2Str("changed"),
                            Res2Str("step4"));
                    else if (value == 5)
                        controlCommentMsg = String.Format(
                            "{0} {1} : {2}",
                            itemName,
                            Res2Str("changed"),
                            Res2Str("step5"));
                    else if (value == 6)
                        controlCommentMsg = String.Format(
                            "{0} {1} : {2}",
                            itemName,
                            Res2Str("changed"),
                            Res2Str("proportion"));
                    else
                        controlCommentMsg = String.Format(
                            "{0} 변경 : unknown",
                            itemName,
                            Res2Str("changed"));
                    break;
                case 283:
                case 284:
                    // Codes 0, 1 and 2 select cooling_prop, heating_prop and humi_prop; these two
                    // addresses have no "unused" code.
                    if (value == 0)
                        controlCommentMsg = String.Format(
                            "{0} {1} : {2}",
                            itemName,
                            Res2Str("changed"),
                            Res2Str("cooling_prop"));
                    else if (value == 1)
                        controlCommentMsg = String.Format(
                            "{0} {1} : {2}",
                            itemName,
                            Res2Str("changed"),
                            Res2Str("heating_prop"));
                    else if (value == 2)
                        controlCommentMsg = String.Format(
                            "{0} {1} : {2}",
                            itemName,
                            Res2Str("changed"),
                            Res2Str("humi_prop"));
                    else
                        controlCommentMsg = String.Format(
                            "{0} {1} : unknown",
                            itemName,
                            Res2Str("changed"));
                    break;
                case 295:
                case 296:
                case 297:
                case 298:
                case 299:
                    // Enable flags for these five addresses: 0 unused, 1 used, anything else
                    // unknown.
                    if (value == 0)
                        controlCommentMsg = String.Format(
                            "{0} {1} : {2}",
                            itemName,
                            Res2Str("changed"),
                            Res2Str("unused"));
                    else if (value == 1)
                        controlCommentMsg = String.Format(
                            "{0} {1} : {2}",
                            itemName,
                            Res2Str("changed"),
                            Res2Str("used"));
                    else
                        controlCommentMsg = String.Format(
                            "{0} {1} : unknown",
                            itemName,
                            Res2Str("changed"));
                    break;
            }       //switch

            return controlCommentMsg;
        }

        /// <summary>
        /// Fills items with one message per set alarm bit in registers 245 and 246 and returns how
        /// many were added, or -1 when items is null. Each bit has a fixed key from 0 to 21, so a
        /// given alarm always appears under the same key.
        /// </summary>
        public int CheckWarningData(
            Controller controller,
            byte[] data,
            Dictionary<int, String> items)
        {
            if (items == null) return -1;

            // Clearing first keeps Add from throwing on keys left by a previous call and makes the
            // result describe only this packet.
            items.Clear();
            // Alarms 0 to 6 come from the byte at pos + 1 and alarms 7 to 10 from the byte at pos
            // + 0. Example: data[pos + 1] = 0x05 and data[pos] = 0x02 add keys 0, 2 and 8, so the
            // method returns 3.
            int pos = CalAddress.mGetConverterAddressPos(245);
            if ((data[pos + 1] & 0x01) > 0) items.Add(0, Res2Str("air_blower_alarm"));
            if ((data[pos + 1] & 0x02) > 0) items.Add(1, Res2Str("comp1_alarm"));
            if ((data[pos + 1] & 0x04) > 0) items.Add(2, Res2Str("comp2_alarm"));
            if ((data[pos + 1] & 0x08) > 0) items.Add(3, Res2Str("temper_sensor_alarm"));
            if ((data[pos + 1] & 0x10) > 0) items.Add(4, Res2Str("humi_sensor_alarm"));
            if ((data[pos + 1] & 0x20) > 0) items.Add(5, Res2Str("humidifier_alarm"));
            if ((data[pos + 1] & 0x40) > 0) items.Add(6, Res2Str("wl"));
            if ((data[pos + 0] & 0x01) > 0) items.Add(7, Res2Str("alarm_low_temper"));
            if ((data[pos + 0] & 0x02) > 0) items.Add(8, Res2Str("alarm_high_temper"));
            if ((data[pos + 0] & 0x04) > 0) items.Add(9, Res2Str("low_humi_alarm"));
            if ((data[pos + 0] & 0x08) > 0) items.Add(10, Res2Str("high_humi_alarm"));

            // Register 246 continues the numbering at key 11: all eight bits of pos + 1 give keys
            // 11 to 18, and bits 0x01 to 0x04 of pos + 0 give keys 19 to 21.
            pos = CalAddress.mGetConverterAddressPos(246);
            if ((data[pos + 1] & 0x01) > 0) items.Add(11, Res2Str("heater_alarm"));
            if ((data[pos + 1] & 0x02) > 0) items.Add(12, Res2Str("current_sensor_alarm"));
            if ((data[pos + 1] & 0x04) > 0) items.Add(13, Res2Str("drain_check_3"));
            if ((data[pos + 1] & 0x08) > 0) items.Add(14, Res2Str("humidifier_overcurrent"));
            if ((data[pos + 1] & 0x10) > 0) items.Add(15, Res2Str("water_supply_alarm"));
            if ((data[pos + 1] & 0x20) > 0) items.Add(16, Res2Str("water_level_meter_check"));
            if ((data[pos + 1] & 0x40) > 0) items.Add(17, Res2Str("water_shortage"));
            if ((data[pos + 1] & 0x80) > 0) items.Add(18, Res2Str("ai1_sensor"));
            if ((data[pos + 0] & 0x01) > 0) items.Add(19, Res2Str("ai2_sensor"));
            if ((data[pos + 0] & 0x02) > 0) items.Add(20, Res2Str("ai3_sensor"));
            if ((data[pos + 0] & 0x04) > 0) items.Add(21, Res2Str("ai4_sensor"));

            // Equals the number of set bits matched above, since each key is added at most once.
            return items.Values.Count();
        }

        /// <summary>
        /// Reports running when bit 0 of the second byte of register 244 is set; RunControl writes
        /// to the same register.
        /// </summary>
        public bool CheckControllerIsRunning(
            Controller controller,
            Byte[] data)
        {
            // The + 1 selects the byte of register 244 that holds the run bit.
            int pos = CalAddress.mGetConverterAddressPos(244) + 1;
            if ((data[pos] & 0x01) > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Any nonzero byte among the four bytes starting at register 245's position counts as a
        /// warning, including bits that CheckWarningData maps to no message.
        /// </summary>
        public bool CheckControllerIsWarning(
            Controller controller,
            Byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(245);

            if (data[pos] > 0 ||
                data[pos + 1] > 0 ||
                data[pos + 2] > 0 ||
                data[pos + 3] > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Called once per sample to fold the current readings into running statistics: slot 0
        /// takes recent_data[11] and slot 1 recent_data[12], each scaled by 0.1, so a raw 235
        /// becomes 23.5. SummaryTrendData later reads and clears these slots.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            Double curValue = (Double)controller.recent_data[11] * 0.1; // IN TEMPER
            // The first sample after a clear (count 0) seeds max, min and sum, so values left from
            // an earlier window or a zero default never win a comparison; a zero min, for example,
            // would hide every positive temperature.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = curValue;
                controller.loggingDataForStatus[0].min = curValue;
                controller.loggingDataForStatus[0].sum = curValue;
            }
            else
            {
                if (curValue > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = curValue;
                if (curValue < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = curValue;
                controller.loggingDataForStatus[0].sum += curValue;
            }
            // count drives both the seeding test above and the average computed in
            // SummaryTrendData.
            controller.loggingDataForStatus[0].count++;

            // Humidity follows the same seeding rules in slot 1.
            curValue = (Double)controller.recent_data[12] * 0.1;    // IN HUMI
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = curValue;
                controller.loggingDataForStatus[1].min = curValue;
                controller.loggingDataForStatus[1].sum = curValue;
            }
            else
            {
                if (curValue > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = curValue;
                if (curValue < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = curValue;
                controller.loggingDataForStatus[1].sum += curValue;
            }
            controller.loggingDataForStatus[1].count++;
        }

        /// <summary>
        /// Turns the accumulated statistics into trend items for 211 and 212, rounded to one
        /// decimal, then clears the buffer and restarts the logging window, so it belongs after one
        /// or more TrendDataLogging calls. Example: samples 23.4, 23.5 and 23.6 give max 23.6, min
        /// 23.4 and avg 70.5 / 3 = 23.5.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            Double min = 0.0f;
            Double max = 0.0f;
            Double avg = 0.0f;
            // Returned even when empty: a slot with no logged samples adds no item.
            TrendLogItems logs = new TrendLogItems(controller);

            // IN TEMPERATURE
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // count is above 0 inside this block, so the division is defined.
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // The fifth argument is read from recent_data[60] at the same 0.1 scaling, not
                // from the accumulated samples.
                logs.AddTrendItem(211, max, avg, min, (Double)controller.recent_data[60] * 0.1, true);
            }

            // IN HUMIDITY
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                // Humidity pairs with recent_data[61] in the same way.
                logs.AddTrendItem(212, max, avg, min, (Double)controller.recent_data[61] * 0.1, true);
            }

            // Clearing the buffer and restamping first_data_logging_time start a fresh window, so
            // the next summary covers only samples logged after this call.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return logs;
        }

        /// <summary>
        /// Writes one controller's daily block to the worksheet and advances datum by 14 for the
        /// next block. datum is a sheet column here, because both helpers pass it to GetAddress in
        /// the column position. Any exception is returned as false, and datum is then left
        /// unchanged.
        /// </summary>
        public bool ExcelPrintData(
            ExcelWorksheet worksheet, 
            ref int datum, 
            Controller controller,
            Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                // for daily report
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);                     // EXCEL - Base Layout
                // Layout and data fill different cells of the same block: the layout writes rows 4
                // to 6 and the borders, and the data starts at row 7.
                ExcelPrintDataForDaily(worksheet, datum, log);  // EXCEL - Log data
                datum += 14;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the Excel trend groups: temperature and humidity each get a "setting" entry
        /// and a "measure" entry for addresses 211 and 212, the setting entry passing true and the
        /// measure entry false.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string controllerName = controller.Name;

            ExcelDraw.ExcelTrendGroup group = new ExcelDraw.ExcelTrendGroup(
            controllerName,
            new ExcelDraw.ExcelTrenditems[] {
                new ExcelDraw.ExcelTrenditems(
                    Res2Str("temper"),
                    new ExcelDraw.ExcelTrenditem[] {
                        new ExcelDraw.ExcelTrenditem(
                        Res2Str("setting"),
                        211,
                        true),
                        new ExcelDraw.ExcelTrenditem(
                        Res2Str("measure"),
                        211,
                        false)
                    }),
                new ExcelDraw.ExcelTrenditems(
                    Res2Str("humi"),
                    new ExcelDraw.ExcelTrenditem[] {
                        new ExcelDraw.ExcelTrenditem(
                        Res2Str("setting"),
                        212,
                        true),
                        new ExcelDraw.ExcelTrenditem(
                        Res2Str("measure"),
                        212,
                        false)
                    }),
            });
            return group;
        }

        /// <summary>
        /// 엑셀로 Export하는 기능 중에 Daily Report의 경우에만 사용되는 함수로 다른 기능 영향은 없습니다.
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        /// <param name="controllerName"></param>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, String controllerName)
        {
            // A null sheet draws nothing, and ExcelPrintData still reports success for it.
            if (ws == null) return;

            String address = String.Empty;
            int row;

            // 1
            row = datum + 3;
            // OfficeOpenXml's GetAddress takes the row first, so DAILY_REPORT_START_COL is sheet
            // row 4, and datum and the variable row are columns. This merges row 4 across columns
            // datum to datum + 3 for the controller name; datum 2 gives B4:E4.
            address = ExcelCellBase.GetAddress(DAILY_REPORT_START_COL, datum, DAILY_REPORT_START_COL, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);

            // 2
            row = datum ;
            ++row;

            // Row 5, columns datum and datum + 1 (row holds datum + 1 here), merged for the
            // temperature heading.
            address = ExcelCellBase.GetAddress(DAILY_REPORT_START_COL + 1, datum, DAILY_REPORT_START_COL + 1, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("temper"));

            int sCol = DAILY_REPORT_START_COL + 1;
            int sRow = (row + 1);
            row = sRow;
            // sCol is again a row (5) and sRow a column: ++row makes this row 5, columns datum + 2
            // to datum + 3, merged for the humidity heading.
            address = ExcelCellBase.GetAddress(sCol, sRow, sCol, ++row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("humi"));

            // 3
            row = datum;
            // Row 6 gets four sub-headings, one per column from datum to datum + 3, alternating
            // setting and measure to match the data columns below them.
            address = ExcelCellBase.GetAddress(DAILY_REPORT_START_COL + 2, row);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // row holds a column index here, so this sets the width of the column just labelled.
            ws.Column(row).Width = 6.63;

            address = ExcelCellBase.GetAddress(DAILY_REPORT_START_COL + 2, ++row);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            address = ExcelCellBase.GetAddress(DAILY_REPORT_START_COL + 2, ++row);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            address = ExcelCellBase.GetAddress(DAILY_REPORT_START_COL + 2, ++row);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            row = datum + 3;
            // Frames the whole block from row 4 down to row DAILY_REPORT_START_COL + 2 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, which is the last data row, across columns datum to
            // datum + 3.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(DAILY_REPORT_START_COL, datum),
                ExcelCellBase.GetAddress(DAILY_REPORT_START_COL, row),
                ExcelCellBase.GetAddress(DAILY_REPORT_START_COL + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), // DAILY_REPORT_TOTAL_RECORD_COUNT + 2(title space)
                ExcelCellBase.GetAddress(DAILY_REPORT_START_COL + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                ExcelBorderStyle.Thin);

            row = datum + 3;
            // Thin lines above and below heading row 5 across all four columns.
            address = ExcelCellBase.GetAddress(DAILY_REPORT_START_COL + 1, datum, DAILY_REPORT_START_COL + 1, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row += 3;

            // Thin line under sub-heading row 6, separating the headings from the data.
            address = ExcelCellBase.GetAddress(
                DAILY_REPORT_START_COL + 2,
                datum,
                DAILY_REPORT_START_COL + 2,
                row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Dotted vertical line on the left of column datum + 1, from row 6 to the last data
            // row, splitting the temperature setting column from the measure column.
            row = datum + 1;
            address = ExcelCellBase.GetAddress(
                DAILY_REPORT_START_COL + 2,
                row,
                DAILY_REPORT_START_COL + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT,
                row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            // The same dotted split for humidity, on column datum + 3.
            row += 2;
            address = ExcelCellBase.GetAddress(
                DAILY_REPORT_START_COL + 2,
                row,
                DAILY_REPORT_START_COL + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT,
                row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            // Thin left border on column datum + 2 from row 5 down, dividing the temperature half
            // from the humidity half.
            row = datum + 2;
            address = ExcelCellBase.GetAddress(DAILY_REPORT_START_COL + 1, row,
                DAILY_REPORT_START_COL + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            row = datum + 3;
            // col is a data-row offset here: each pass draws a dotted line under sheet row
            // DAILY_REPORT_START_COL + 3 + col across the four columns, stopping one short of the
            // last data row.
            for (int col = 0; col < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; col++)
            {
                address = ExcelCellBase.GetAddress(col + (DAILY_REPORT_START_COL + 3), datum, col + (DAILY_REPORT_START_COL + 3), row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }


        /// <summary>
        ///  DailyReport는 Data 형식이 다르기 때문에 다른 함수를 사용하고 있습니다.
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        /// <param name="logValues"></param>
        private void ExcelPrintDataForDaily(
            ExcelWorksheet ws,
            int datum,
            Dictionary<UInt16, LogValue[]> logValues)
        {
            // Record i of address 211 goes to sheet row DAILY_REPORT_START_COL + 3 + i, with guide
            // in column datum and avg in column datum + 1; address 212 uses columns datum + 2 and
            // datum + 3. A null sheet or dictionary writes nothing.
            if (ws == null) return;
            if (logValues == null) return;

            int row;
            string address = string.Empty;

            // row is the column one to the right of datum, where the average values go.
            row = datum;
            ++row;
            if (logValues.ContainsKey(211) == true)
            {
                LogValue[] log = null;
                if (logValues.TryGetValue(211, out log))
                {
                    if (log != null)
                    {
                        // Each array is read for all DAILY_REPORT_TOTAL_RECORD_COUNT entries, so
                        // it must be at least that long; records without bSet leave their cells
                        // blank.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet == true)
                            {
                                // Example: datum 2 and i 0 put the guide value in B7 and the
                                // average in C7.
                                address = ExcelCellBase.GetAddress(DAILY_REPORT_START_COL + 3 + i, datum);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, log[i].guide);

                                address = ExcelCellBase.GetAddress(DAILY_REPORT_START_COL + 3 + i, row);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, log[i].avg);
                            }
                        }
                    }
                }
            }

            // Moving datum by 2 sends the same writing code to the humidity columns; datum is a
            // value parameter, so the caller's datum is not affected.
            datum += 2;
            row = datum;
            ++row;

            if (logValues.ContainsKey(212) == true)
            {
                LogValue[] log = null;
                if (logValues.TryGetValue(212, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(DAILY_REPORT_START_COL + 3 + i, datum);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, log[i].guide);

                                address = ExcelCellBase.GetAddress(DAILY_REPORT_START_COL + 3 + i, row);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, log[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills items with the trend names in the order GetTrendDataItemAddress maps them: index 0
        /// temperature (211) and index 1 humidity (212). Returns the count, 2, or -1 when items is
        /// null.
        /// </summary>
        public int GetTrendDataItems(
            Controller controller, 
            List<String> items)
        {
            if (items == null) return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));

            return items.Count();
        }

        public UInt16 GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index other than 0 or 1.
            UInt16 addr = 0xFFFF;

            if (index == 0) addr = 211;
            else if (index == 1) addr = 212;

            return addr;
        }

        /// <summary>
        /// Must match the request indices that GetPollingData answers, 0 and 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte read request: id, function 0x03, the start register and the register
        /// count written high byte first, then the CRC16 of the first six bytes. Index 0 asks for
        /// 100 registers from 200 and index 1 for 78 from 300; any other index returns null.
        /// </summary>
        public Byte[] GetPollingData(Byte id, int index)
        {
            UInt16 sendAddr;
            byte[] temp = null;

            if (index == 0)
            {
                Byte[] send = new Byte[8];
                
                send[0] = id;
                send[1] = 0x03;

                sendAddr = 200;
                // On a little-endian host BitConverter puts the low byte first, so temp[1] is the
                // high byte: 200 = 0x00C8 gives send[2] = 0x00 and send[3] = 0xC8.
                temp = BitConverter.GetBytes(sendAddr);
                send[2] = temp[1];
                send[3] = temp[0];

                sendAddr = 100;
                temp = BitConverter.GetBytes(sendAddr);
                send[4] = temp[1];
                send[5] = temp[0];

                // The CRC covers bytes 0 to 5, and its two bytes are stored temp[1] first, like
                // the fields above.
                sendAddr = CRC.GetCRC16(send, 6);
                temp = BitConverter.GetBytes(sendAddr);
                send[6] = temp[1];
                send[7] = temp[0];

                return send;
            }
            else if (index == 1)
            {
                Byte[] send = new Byte[8];

                send[0] = id;
                send[1] = 0x03;

                // 300 = 0x012C and 78 = 0x004E, so for id 1 this request starts 01 03 01 2C 00 4E.
                sendAddr = 300;
                temp = BitConverter.GetBytes(sendAddr);
                send[2] = temp[1];
                send[3] = temp[0];

                sendAddr = 78;
                temp = BitConverter.GetBytes(sendAddr);
                send[4] = temp[1];
                send[5] = temp[0];

                sendAddr = CRC.GetCRC16(send, 6);
                temp = BitConverter.GetBytes(sendAddr);
                send[6] = temp[1];
                send[7] = temp[0];

                return send;
            }

            return null;
        }

        /// <summary>
        /// Reassembles the two replies in polling order and returns true only when the second one
        /// completes the buffer. An empty buffer accepts only a 205-byte reply (100 registers × 2 +
        /// 5) and a non-empty one only a 161-byte reply (78 × 2 + 5). Any other length clears the
        /// buffer, so the sequence starts again at the first reply.
        /// </summary>
        public bool CheckRecvData(
            Controller controller,
            Byte[] packet,
            int length)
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
                if (length == 161)    // 78 * 2 + 5
                {
                    // Offset 3 skips the second reply's 3-byte header, and length - 3 bytes are
                    // passed from there.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }
            return false;
        }

        /// <summary>
        /// Width of the printed block: four 50-unit columns holding setting and measure values.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 200;
        }

        /// <summary>
        /// Draws one page of the daily report: a title, two heading rows, then one 20-unit row per
        /// record with temperature in the left 100 units and humidity in the right 100. PageNo is
        /// 1-based, and 0 is treated as the first page as well. Page DAILY_REPORT_PAGE_COUNT uses
        /// DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE rows.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int top = 70;
            int width = GetPrintPageWidth();
            int pagerecordcount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            // The final-page test uses the 1-based number, so it has to come before the decrement
            // below.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                pagerecordcount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Converts to a 0-based page index: page 1 starts at record 0 and page 2 at record
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE.
            if (PageNo != 0)
                PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, width, 30, mSFAlignmentCenter);
            top += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, top, 100, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, top, 100, 20, mSFAlignmentCenter);

            top += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);

            top += 20;


            // Saved so the humidity columns start at the same height as the temperature columns.
            int tempTop = top;

            if (logValues.ContainsKey(211) == true)
            {
                LogValue[] log = null;
                if (logValues.TryGetValue(211, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < pagerecordcount; i++)
                        {
                            // Unset records still get empty boxes, so the grid keeps one row per
                            // record.
                            if (log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset, top, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, top, 50, 20);
                            }

                            top += 20;
                        }
                    }
                }
            }
            else
            {
                // With no temperature log at all, the page still shows an empty box for each row.
                for (int i = 0; i < pagerecordcount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, top, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, top, 50, 20);
                    top += 20;
                }
            }

            // Returns to the first data row for the humidity pass.
            top = tempTop;


            if (logValues.ContainsKey(212) == true)
            {
                LogValue[] log = null;
                if (logValues.TryGetValue(212, out log))
                {

                    if (log != null)
                    {
                        for (int i = 0; i < pagerecordcount; i++)
                        {
                            if (log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, top, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, top, 50, 20);
                            }

                            top += 20;
                        }
                    }
                }
            }
            else
            {
                // The same empty grid is drawn for humidity when address 212 is absent.
                for (int i = 0; i < pagerecordcount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, top, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, top, 50, 20);

                    top += 20;
                }
            }
        }

        /// <summary>
        /// Creates the detail view for this controller type and calls InitializeUI before returning
        /// it.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView dv = new DV_AirConDDC530V100(controller, controller.Name);
            dv.InitializeUI();
            return dv;
        }

        /// <summary>
        /// The list entry starts with temperature and humidity labels and "-" as values until
        /// UpdateUIForControllerItem supplies readings.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(
                controller.ConverterID,
                controller.ID,
                controller.Name,
                Res2Str("temper"),
                "-",
                Res2Str("humi"),
                "-",
                "", "", "", "",
                2,
                false,
                false,
                false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // When a controller does not reply, the item's data is reset through
            // InitDataForNoReply.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Reads the signed 16-bit values at 211 and 212 and shows them with one decimal: a raw 235
        /// becomes "23.5℃", and because the value is signed, a raw -50 becomes "-5.0℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, Byte[] packet)
        {
            Int16 address = CalAddress.mGetConverterAddrToInt16(packet, 211);
            item.Value1Current = String.Format("{0:F1}℃", address * 0.1);
            address = CalAddress.mGetConverterAddrToInt16(packet, 212);
            item.Value2Current = String.Format("{0:F1}%", address * 0.1);

            // The run and warning flags come from controller state rather than from this packet;
            // IsConnected is set because a packet arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(
            FloorPlanPanel panel,
            Controller controller,
            Byte[] packet)
        {
            // Floor-plan updates go through the shared BaseFPPProcess instance.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Writes the run state to register 244, the register CheckControllerIsRunning reads,
            // passing "Run" and "Stop" for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
    }
}
