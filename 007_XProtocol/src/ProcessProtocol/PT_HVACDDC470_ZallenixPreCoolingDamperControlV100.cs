/*
 * Describes one HVAC controller model to the polling framework. It builds read requests for
 * holding registers 200–390 in two blocks, checks the two replies and joins them in the
 * controller's buffer. It then turns register values into alarm lists, run and warning flags,
 * dashboard text, history messages, trend statistics, Excel report blocks and printed log pages.
 * One shared instance holds two lists built in the constructor: measurement items and polling
 * blocks. The order of the measurement items fixes the trend data index, the Excel column order
 * and the print column order throughout. Register values are read either through CalAddress byte
 * positions in a raw packet or from controller.recent_data, indexed by address minus 200.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Common;
using Util;
using Common.ExcelDraw;
using System.Drawing;
using XControls;
using XProtocol.FPContainer;
using XProtocol.DetailView;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Every public member receives the controller or its data as a parameter, so the single
    /// instance serves all controllers of this model. The lists it reads are filled once in the
    /// constructor and not changed afterwards by this class.
    /// </summary>
    class PT_HVACDDC470_ZallenixPreCoolingDamperControlV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region 싱글톤
        /// <summary>
        /// volatile works with the lock in Instance so that, once the object exists, callers can
        /// read the reference without taking the lock on every call.
        /// </summary>
        static volatile PT_HVACDDC470_ZallenixPreCoolingDamperControlV100 _instance = null;
        static object syncRoot = new object();

        public static PT_HVACDDC470_ZallenixPreCoolingDamperControlV100 Instance()
        {
            // The outer check skips the lock after creation. The inner check stops two threads
            // that both passed the outer check from each building an instance.
            if (null == _instance)
            {
                lock (syncRoot)
                {
                    if (null == _instance)
                        _instance = new PT_HVACDDC470_ZallenixPreCoolingDamperControlV100();
                }
            }
            return _instance;
        }

        private PT_HVACDDC470_ZallenixPreCoolingDamperControlV100()
        {
            // List position matters: it is the dataIndex in TrendDataLogging and SummaryTrendData
            // and the index GetTrendDataItemAddress answers. Raw values are multiplied by
            // Multiply, e.g. raw 235 at register 213 with 0.1 gives 23.5℃.
            _mi = new List<MeasurementItem>();
            // Only temperature and humidity carry a setpoint register (259, 260). Each takes two
            // columns, setting and measure, in Excel and print; all other items take one.
            _mi.Add(new MeasurementItem { Address = 213, Name = Res2Str("temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 259, UseSettingValue = true });
            _mi.Add(new MeasurementItem { Address = 214, Name = Res2Str("humi"), Unit = "%", Multiply = 0.1, SettingAddress = 260, UseSettingValue = true });
            // CheckUsing items are trend-logged only while their UseAddress register equals
            // UseValue (1). The SA, EA and mixed temperature/humidity pairs each share one enable
            // register (353, 354, 355).
            _mi.Add(new MeasurementItem { Address = 221, Name = Res2Str("air_volume"), Unit = "k(㎥/h)", Multiply = 0.01, CheckUsing = true, UseAddress = 350, UseValue = 1 });
            _mi.Add(new MeasurementItem { Address = 222, Name = Res2Str("static_pressure"), Unit = "㎜Aq", Multiply = 0.1, CheckUsing = true, UseAddress = 351, UseValue = 1 });
            _mi.Add(new MeasurementItem { Address = 230, Name = Res2Str("sa_temper"), Unit = "℃", Multiply = 0.1, CheckUsing = true, UseAddress = 353, UseValue = 1 });
            _mi.Add(new MeasurementItem { Address = 231, Name = Res2Str("sa_humi"), Unit = "%", Multiply = 0.1, CheckUsing = true, UseAddress = 353, UseValue = 1 });
            _mi.Add(new MeasurementItem { Address = 232, Name = Res2Str("ea_temper"), Unit = "℃", Multiply = 0.1, CheckUsing = true, UseAddress = 354, UseValue = 1 });
            _mi.Add(new MeasurementItem { Address = 233, Name = Res2Str("ea_humi"), Unit = "%", Multiply = 0.1, CheckUsing = true, UseAddress = 354, UseValue = 1 });
            _mi.Add(new MeasurementItem { Address = 234, Name = Res2Str("mix_temp"), Unit = "℃", Multiply = 0.1, CheckUsing = true, UseAddress = 355, UseValue = 1 });
            _mi.Add(new MeasurementItem { Address = 235, Name = Res2Str("mix_humi"), Unit = "%", Multiply = 0.1, CheckUsing = true, UseAddress = 355, UseValue = 1 });

            _polling = new List<PollingItem>();

            // Function 3 is the Modbus read holding registers code. Block 1 reads 100 registers,
            // 200–299.
            _polling.Add(new PollingItem { Index = 1, Function = 3, StartAddress = 200, Quantity = 100 });
            // The leading zero in 091 is still decimal in C#, so this block covers 300 to 300 + 91
            // − 1 = 390, the highest address GetControllingString formats.
            _polling.Add(new PollingItem { Index = 2, Function = 3, StartAddress = 300, Quantity = 091 });            
        }
        #endregion

        #region 이력창 보여지는 형태들
        /// <summary>
        /// Builds the history line for a setting change at address; value is already a number in
        /// display units. Addresses without a case, and values no branch handles, yield
        /// string.Empty. Most branches show either a label such as unused or the number followed by
        /// itemUnit.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string message = string.Empty;
            switch (address)
            {
                case 248:
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                case 304:
                case 369:
                case 381:
                case 382:
                    // For these addresses 0 is shown as unused instead of 0 with a unit.
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 254:
                case 255:
                    // Here the unused marker is -20.1, not 0, so 0 prints as a real value. The
                    // test is exact double equality with -20.1.
                    if (value == -20.1)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 256:
                case 257:
                    // Same pattern, with -0.1 as the unused marker.
                    if (value == -0.1)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 258:
                case 259:
                case 260:
                case 261:
                case 262:
                case 263:
                case 264:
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
                case 306:
                case 307:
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
                case 356:
                case 357:
                case 358:
                case 359:
                case 360:
                case 361:
                case 365:
                case 366:
                case 367:
                case 372:
                case 373:
                case 374:
                case 375:
                case 385:
                case 386:
                case 387:
                case 388:
                case 389:
                    // Plain numeric settings: always the value followed by itemUnit, 0 included.
                    message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 265:
                    // Mode code: 0 unused, 5 and 6 the proportional modes. Any other value is a
                    // step count, printed as the number followed by the step text, e.g. 3 gives
                    // "3" plus that text.
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 5)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;                
                case 266:
                    // Only 0 and 1 have their own labels; every other value reads as heating.
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
                case 267:
                    // Like 265, but the proportional codes are 6 and 7.
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                case 268:
                    // Like 265 with proportional codes 3 and 4; other values show the step label
                    // without the number.
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;
                case 325:
                case 326:
                case 327:
                case 328:
                    // Selector codes 0 to 11 each map to a label; values above 11 leave the
                    // message empty.
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 3)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 5)
                        message = string.Format("{0} {1} : OA", itemName, Res2Str("changed"));
                    else if (value == 6)
                        message = string.Format("{0} {1} : EA", itemName, Res2Str("changed"));
                    else if (value == 7)
                        message = string.Format("{0} {1} : MIX", itemName, Res2Str("changed"));
                    else if (value == 8)
                        message = string.Format("{0} {1} : EAF", itemName, Res2Str("changed"));
                    else if (value == 9)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pre_heating"));
                    else if (value == 10)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pre_cooling"));
                    else if (value == 11)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("fan_rate"));
                    break;
                case 337:
                    // 0 shows wl; any other value shows dehumi.
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
                case 339:
                case 340:
                case 341:
                    // 0 selects sequential switching; any other value selects integral shift.
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                case 269:
                case 349:
                case 350:
                case 351:
                case 353:
                case 354:
                case 355:
                case 362:
                case 390:
                    // On/off flags, including the 350–355 registers that gate measurement items.
                    // Only 0 and 1 produce text; other values return empty.
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 352:
                    // 0 to 2 choose unused or the sensor type; other values return empty.
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_sensor"));
                    else if (value == 2)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure_sensor"));
                    break;
                case 368:
                    // 1 to 4 map to step1 to step4.
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        message = string.Format("{0} {1}  : {2}", itemName, Res2Str("changed"), Res2Str("step1"));
                    else if(value == 2)
                        message = string.Format("{0} {1}  : {2}", itemName, Res2Str("changed"), Res2Str("step2"));
                    else if(value == 3)
                        message = string.Format("{0} {1}  : {2}", itemName, Res2Str("changed"), Res2Str("step3"));
                    else if(value == 4)
                        message = string.Format("{0} {1}  : {2}", itemName, Res2Str("changed"), Res2Str("step4"));
                    break;
                case 383:
                case 384:
                    // The unused marker for these two addresses is -90.1.
                    if (value == -90.1)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }
            return message;
        }
        #endregion

        #region 부가기능
        /// <summary>
        /// Fills items with one entry per set alarm bit in registers 245 and 246 and returns how
        /// many there are, or -1 when items is null. Each register is two bytes, high byte first.
        /// data[idx + 1] holds bits 0–7 (keys 0–7, then 16–23) and data[idx] holds bits 8–15 (keys
        /// 8–15, then 24–31). E.g. low byte 0x05 at 245 adds keys 0 and 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            // Clearing first keeps the fixed keys 0–31 from meeting entries of an earlier call;
            // Dictionary.Add throws on a duplicate key.
            items.Clear();

            // Warning
            int idx = CalAddress.mGetConverterAddressPos(245);
            if ((data[idx + 1] & 1) > 0)
                items.Add(0, Res2Str("sa_fan"));
            if ((data[idx + 1] & 2) > 0)
                items.Add(1, Res2Str("ra_fan"));
            if ((data[idx + 1] & 4) > 0)
                items.Add(2, Res2Str("low_air_volume"));
            if ((data[idx + 1] & 8) > 0)
                items.Add(3, Res2Str("high_air_volume"));
            if ((data[idx + 1] & 16) > 0)
                items.Add(4, Res2Str("pre_sensor"));
            if ((data[idx + 1] & 32) > 0)
                items.Add(5, Res2Str("air_volume_sensor"));
            if ((data[idx + 1] & 64) > 0)
                items.Add(6, Res2Str("static_pressure_sensor"));
            if ((data[idx + 1] & 128) > 0)
                items.Add(7, Res2Str("ai4_sensor"));
            if ((data[idx] & 1) > 0)
                items.Add(8, Res2Str("temper_sensor_alarm"));
            if ((data[idx] & 2) > 0)
                items.Add(9, Res2Str("humi_sensor_alarm"));
            if ((data[idx] & 4) > 0)
                items.Add(10, Res2Str("comp1_alarm"));
            if ((data[idx] & 8) > 0)
                items.Add(11, Res2Str("comp2_alarm"));
            if ((data[idx] & 16) > 0)
                items.Add(12, Res2Str("comp3_alarm"));
            if ((data[idx] & 32) > 0)
                items.Add(13, Res2Str("comp4_alarm"));
            if ((data[idx] & 64) > 0)
                items.Add(14, Res2Str("heater_alarm"));
            if ((data[idx] & 128) > 0)
                items.Add(15, Res2Str("humidifier_alarm"));


            // The second alarm register continues the numbering at key 16.
            idx = CalAddress.mGetConverterAddressPos(246);
            if ((data[idx + 1] & 1) > 0)
                items.Add(16, Res2Str("wl"));
            if ((data[idx + 1] & 2) > 0)
                items.Add(17, Res2Str("water_level_meter_check"));
            if ((data[idx + 1] & 4) > 0)
                items.Add(18, Res2Str("low_static_pressure"));
            if ((data[idx + 1] & 8) > 0)
                items.Add(19, Res2Str("alarm_low_temper"));
            if ((data[idx + 1] & 16) > 0)
                items.Add(20, Res2Str("alarm_high_temper"));
            if ((data[idx + 1] & 32) > 0)
                items.Add(21, Res2Str("low_humi_alarm"));
            if ((data[idx + 1] & 64) > 0)
                items.Add(22, Res2Str("high_humi_alarm"));
            if ((data[idx + 1] & 128) > 0)
                items.Add(23, Res2Str("water_supply_alarm"));
            if ((data[idx] & 1) > 0)
                items.Add(24, Res2Str("dp_alarm"));
            if ((data[idx] & 2) > 0)
                items.Add(25, Res2Str("high_static_pressure"));
            if ((data[idx] & 4) > 0)
                items.Add(26, Res2Str("sa_temp_sensor"));
            if ((data[idx] & 8) > 0)
                items.Add(27, Res2Str("sa_humi_sensor"));
            if ((data[idx] & 16) > 0)
                items.Add(28, Res2Str("ea_temper_sensor"));
            if ((data[idx] & 32) > 0)
                items.Add(29, Res2Str("ea_humi_sensor"));
            if ((data[idx] & 64) > 0)
                items.Add(30, Res2Str("mix_temp_sensor"));
            if ((data[idx] & 128) > 0)
                items.Add(31, Res2Str("mix_humi_sensor"));

            return items.Count();
        }
        /// <summary>
        /// Running means bit 0 of register 244 is set, which is the lowest bit of its second byte.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int idx = CalAddress.mGetConverterAddressPos(244);
            if ((data[idx + 1] & 1) > 0)
                return true;
            return false;
        }
        /// <summary>
        /// Reports a warning when any of the four bytes starting at register 245's position is
        /// nonzero, without saying which. CheckWarningData gives the per-bit detail.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int idx = CalAddress.mGetConverterAddressPos(245);
            if (data[idx] > 0 || data[idx + 1] > 0 ||
                data[idx + 2] > 0 || data[idx + 3] > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Adds one sample per measurement item to the controller's trend accumulation. A gated
        /// item is skipped for this sample when its enable value in recent_data isn't exactly
        /// UseValue.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            int dataIndex = 0;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.CheckUsing == true)
                {
                    // recent_data is indexed from register 200, so UseAddress 353 reads
                    // recent_data[153]; mi.Address − 200 is passed on the same basis.
                    if (controller.recent_data[mi.UseAddress - 200] == mi.UseValue)
                        this.AccumTrend(controller, mi.Address - 200 , mi.Multiply, dataIndex);
                }
                else
                {
                    this.AccumTrend(controller, mi.Address - 200, mi.Multiply, dataIndex);
                }

                // Incremented for skipped items too, so dataIndex always equals the item's
                // position in _mi, as SummaryTrendData expects.
                dataIndex++;
            }
        }

        /// <summary>
        /// Turns the accumulated samples into one TrendLogItems and then resets the logging window.
        /// It therefore has to run after the TrendDataLogging calls it is meant to summarize.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems items = new TrendLogItems(controller);

            int dataIndex = 0;
            int divider;
            foreach (MeasurementItem mi in _mi)
            {
                // The divider is derived from the item's scale by MultiplyToRoundNumber.
                divider = MultiplyToRoundNumber(mi.Multiply);
                // For setpoint items the reference value is the current setpoint register scaled
                // by 0.1, e.g. raw 240 at 259 gives 24.0. Other items pass 0 and false.
                this.StatTrendData(controller, items, mi.Address, dataIndex, divider,
                    (mi.UseSettingValue == true) ? controller.recent_data[mi.SettingAddress - 200] * 0.1 : 0, mi.UseSettingValue);
                dataIndex++;
            }

            // Clear Logging Buffer
            controller.ClearLoggingBuffer();
            // Taken after clearing, so the next window's start time excludes the time spent on
            // this summary.
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Writes this controller's block into a report sheet at datum and advances datum past it.
        /// The layout uses datum as a column (EPPlus GetAddress takes the row first), so the block
        /// runs horizontally. Returns false if anything throws; datum is then left unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);

                ExcelPrintData(worksheet, datum, log);

                // Block width is 2 columns per setpoint item and 1 otherwise, here 2×2 + 8 = 12,
                // so the next controller starts 12 columns to the right.
                int tDatum = 0;
                foreach (MeasurementItem mi in _mi)
                {
                    if (mi.UseSettingValue == true)
                        tDatum += 2;
                    else
                        tDatum++;
                }
                datum += tDatum;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lists the export columns in _mi order: a measure entry for each item, plus a setting
        /// entry (flag true) for setpoint items.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup tGroup = new ExcelTrendGroup();
            tGroup.GroupTitle = controller.Name;
            ExcelTrenditems tItems = null;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue == true)
                {
                    tItems = new ExcelTrenditems(mi.Name,
                    new ExcelTrenditem(Res2Str("measure"), mi.Address, false),
                    new ExcelTrenditem(Res2Str("setting"), mi.Address, true));
                }
                else
                {
                    tItems = new ExcelTrenditems(mi.Name,
                    new ExcelTrenditem(Res2Str("measure"), mi.Address, false));
                }
                tGroup.list.Add(tItems);
            }
            return tGroup;
        }

        /// <summary>
        /// Excel Diary Report용 레이아웃 취합
        /// </summary>
        /// <param name="ws"> 대상 워크 시트</param>
        /// <param name="datum">대상 행번호</param>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            // Draws the headers and borders of this controller's block. Every GetAddress call here
            // is (row, column[, toRow, toColumn]), so datum and endRow are columns, rows 4–6 are
            // headers and rows 7 onward are framed for records.
            if (ws == null)
                return;

            int endRow = 0;
            string excelCell = string.Empty;

            int tDatum = 0;
            foreach (MeasurementItem mi in _mi)
            {
                tDatum += (mi.UseSettingValue == true) ? 2 : 1;
            }

            // Minus one turns the width of 12 into the offset of the last column, e.g. datum 3
            // gives endRow 14.
            tDatum--;
            endRow = datum + tDatum;
            // Row 4 is merged across the whole block and shows the controller name.
            excelCell = ExcelCellBase.GetAddress(4, datum, 4, endRow);
            ws.Cells[excelCell].Merge = true;
            { SetExcelText(ws, excelCell, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName); }

            endRow = datum;
            foreach (MeasurementItem mi in _mi)
            {
                // Row 5: each item name spans one column, or two for setpoint items. The
                // pre-increment moves endRow onto the second column so the endRow++ below passes
                // both. With datum 3, temperature covers columns 3–4, humidity 5–6 and air volume
                // 7.
                excelCell = ExcelCellBase.GetAddress(5, endRow, 5, (mi.UseSettingValue == false) ? endRow : ++endRow);
                ws.Cells[excelCell].Merge = true;
                { SetExcelText(ws, excelCell, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, mi.Name); }
                endRow++;
            }

            endRow = datum;
            foreach (MeasurementItem mi in _mi)
            {
                // Row 6 labels: setpoint items get setting, then measure. ws.Column(endRow) sets
                // each labeled column's width to 9.
                if (mi.UseSettingValue == true)
                {
                    excelCell = ExcelCellBase.GetAddress(6, endRow);
                    { SetExcelText(ws, excelCell, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting")); }
                    ws.Column(endRow).Width = 9;

                    endRow++;
                }

                excelCell = ExcelCellBase.GetAddress(6, endRow);
                { SetExcelText(ws, excelCell, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure")); }
                ws.Column(endRow).Width = 9;

                endRow++;
            }


            endRow = datum + tDatum;

            // Thin outline from row 4 to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across the
            // block's columns.
            this.SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, endRow), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, endRow), ExcelBorderStyle.Thin);

            endRow = datum + tDatum;
            excelCell = ExcelCellBase.GetAddress(5, datum, 5, endRow);
            ws.Cells[excelCell].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[excelCell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            endRow = datum + tDatum;
            excelCell = ExcelCellBase.GetAddress(6, datum, 6, endRow);
            ws.Cells[excelCell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            endRow = datum;
            // Dotted right edge on the first column from row 6 down. Because the first item has a
            // setpoint, this divides its setting and measure columns.
            excelCell = ExcelCellBase.GetAddress(6, endRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, endRow);
            ws.Cells[excelCell].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starts one before datum, so adding 1 or 2 lands on each item's last column. That
            // column gets a thin right edge from row 5 down; for setpoint items it also gets a
            // dotted left edge between the two columns. The doubled plus is unary and changes
            // nothing.
            endRow = datum - 1;
            foreach (MeasurementItem mi in _mi)
            {
                endRow += (mi.UseSettingValue == false) ? 1 : 2;
                excelCell = ExcelCellBase.GetAddress(5, endRow, 6 + +DAILY_REPORT_TOTAL_RECORD_COUNT, endRow);
                ws.Cells[excelCell].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if (mi.UseSettingValue == true)
                    ws.Cells[excelCell].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            endRow = datum + tDatum;
            // Dotted lines under record rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT; the last
            // row keeps the thin outline.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                excelCell = ExcelCellBase.GetAddress(i + 7, datum, i + 7, endRow);
                ws.Cells[excelCell].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each item's logged values at its column and steps 2 or 1 columns, the same widths
        /// the layout used, so values sit under their headers. A null sheet or dictionary writes
        /// nothing, but the public caller still advances datum.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            foreach (MeasurementItem mi in _mi)
            {
                ExcelPrintLogValues(ws, logValues, mi.Address, datum, mi.UseSettingValue);
                if (mi.UseSettingValue == true)
                    datum += 2;
                else
                    datum += 1;
            }
        }
        #endregion

        #region Data Fetch 처리 Argument
        /// <summary>
        /// Returns the item names in _mi order, so list position i matches
        /// GetTrendDataItemAddress(i); returns -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            /*
             * Control 관리창 옆에 그래프의 카운터 부분 
             * 즉 트렌드 이력 리스트 창! 
             */
            if (items == null) return -1;
            items.Clear();
            
            foreach (MeasurementItem mi in _mi)
            {
                items.Add(mi.Name);
            }
            return items.Count();
        }
        public ushort GetTrendDataItemAddress(int index)
        {
            // 65535 signals an index past the end of the list.
            if (!(_mi.Count > index))
                return 65535;
            return (ushort)_mi[index].Address;
        }
        #endregion

        #region 프로토콜 통신 
        public int GetPollingDataCount()
        {
            return _polling.Count;
        }
        /// <summary>
        /// Builds the request for polling block index, 0 or 1 here; returns null past the end.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            if (index < _polling.Count)
                return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);
            return null;
        }
        /// <summary>
        /// Accepts one reply and appends it to the controller's buffer. Returns true only when the
        /// second block's reply arrives with the expected length, meaning registers 200–390 are all
        /// buffered. A wrong length at either step clears the buffer and returns false.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Expected length is 2 bytes per register plus 5 framing bytes: 100×2 + 5 = 205 for
            // block 1 and 91×2 + 5 = 187 for block 2. DataBufferingCount picks the block, so it
            // has to be 0 or 1.
            int proper = ((_polling[controller.DataBufferingCount].Quantity) * 2) + 5; // id, fnc, byteCnt = 3, crc16 2

            if (controller.DataBufferingCount == 0)
            {
                // The first reply is buffered from offset 0, header included, with its 2 trailing
                // CRC bytes dropped.
                if (length == proper)
                    controller.BufferingData(packet, 0, (length - 2));
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == proper)
                {
                    // Later replies start at offset 3, so their header is not stored again.
                    controller.BufferingData(packet, 3, (length - 3));
                    return true;
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }
            return false;
        }
        #endregion

        #region 인쇄  처리
        /// <summary>
        /// Print width is 100 per setpoint item and 50 otherwise, here 2×100 + 8×50 = 600;
        /// PrintLogData uses it as the title width.
        /// </summary>
        public int GetPrintPageWidth()
        {
            // 제어기 이름
            // MeasureItem
            int tItemCnt = 0;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue == true)
                    tItemCnt += 100;
                else
                    tItemCnt += 50;
            }
            return tItemCnt;
        }
        /// <summary>
        /// Draws three header rows, then each item's log column. The title is at top 70 (height
        /// 30), names at 100, setting/measure labels at 120 and values from 140. Item positions
        /// advance by 100 or 50, exactly as GetPrintPageWidth counts them.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int tOffset = 0;

            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();
            int itemWidth = 50;
            int itemDobuleWidth = itemWidth * 2;
            int fontHeight = 20;
            int fontHeight2 = 30;

            DrawTextWithRect(controller.Name, g, mControllerNameFont
                , leftOffset, topOffset, pageWidth, fontHeight2,
                mSFAlignmentCenter);
            topOffset += fontHeight2;

            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue == true)
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + tOffset, topOffset, itemDobuleWidth, fontHeight, mSFAlignmentCenter);
                    tOffset += itemDobuleWidth;
                }
                else
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + tOffset, topOffset, itemWidth, fontHeight, mSFAlignmentCenter);
                    tOffset += itemWidth;
                }
            }
            topOffset += fontHeight;


            // Reset so the label row starts again under the first name.
            tOffset = 0;

            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue == true)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + tOffset, topOffset, itemWidth, fontHeight, mSFAlignmentCenter);
                    tOffset += itemWidth;

                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + tOffset, topOffset, itemWidth, fontHeight, mSFAlignmentCenter);
                    tOffset += itemWidth;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + tOffset, topOffset, itemWidth, fontHeight, mSFAlignmentCenter);
                    tOffset += itemWidth;
                }
            }
            topOffset += fontHeight;

            int printedHeight = topOffset;

            foreach (MeasurementItem mi in _mi)
            {
                // leftOffset itself is advanced here, after the header rows no longer need it.
                PrintLogDataItem(g, mi.Address, logValues, leftOffset, topOffset, mi.UseSettingValue, PageNo);
                if (mi.UseSettingValue == true)
                    leftOffset += itemDobuleWidth;
                else
                    leftOffset += itemWidth;
            }
        }
        #endregion

        #region DetaulView UI Control
        // 화면 이벤트
        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI runs before the view is returned, so callers receive an initialized
            // view.
            BaseDetailView view = new DV_HVACDDC470_ZallenixPreCoolingDamperControlV100(controller);
            view.InitializeUI();
            return view;
        }
        #endregion

        #region Dashboard & FloorPlan
        // Dash Board
        #region Dash Board
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Placeholder texts are shown until the first reply arrives. The 4 is the number of
            // value slots, matching Value1 to Value4 set in UpdateUIForControllerItem.
            return new ControllerItem(controller.ConverterID, controller.ID, // converter id, controller id
                                          controller.Name,
                                          Res2Str("temper_humi2"), "-0℃ / -0%",
                                          Res2Str("sa_temper"), "-0℃",
                                          Res2Str("ea_temper"), "-0℃",
                                          Res2Str("mix_temp"), "-0℃",
                                          4, // 데이터 카운트 
                                          false, false, false); // 서비스 
        }
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // With no reply, the item's values are reset through InitDataForNoReply.
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Fills dashboard texts from a raw packet. Values are read as signed 16-bit, scaled by 0.1
        /// and shown with one decimal, e.g. raw 235 gives "23.5℃" and raw -52 gives "-5.2℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            /*
             * 대시보드의 정보 표현에 대한 영역이다.
             * 해당 부분을 변경하므로 항목에 대한 표현이 가능하다.
             */
            byte[] tData = new byte[2];
            short value;

            value = CalAddress.mGetConverterAddrToInt16(packet, 213); // 온도
            item.Value1Current = string.Format("{0:F1}℃", (double)(value * 0.1));
            value = CalAddress.mGetConverterAddrToInt16(packet, 214); // 습도
            item.Value1Current += string.Format(" / {0:F1}%", (double)(value * 0.1));

            // Read before the enable check but displayed only when enabled.
            value = CalAddress.mGetConverterAddrToInt16(packet, 230); // SA 온도
            // Values 2–4 are hidden while their enable register (353 SA, 354 EA, 355 mix) reads
            // zero. Any nonzero value shows them, whereas TrendDataLogging requires exactly 1.
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 353) == 0)
                item.IsShowValue2 = false;
            else
            {
                item.Value2Current = string.Format("{0:F1}℃", (double)(value * 0.1));
                item.IsShowValue2 = true;
            }

            value = CalAddress.mGetConverterAddrToInt16(packet, 232); // EA 온도
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 354) == 0)
                item.IsShowValue3 = false;
            else
            {
                item.Value3Current = string.Format("{0:F1}℃", (double)(value * 0.1));
                item.IsShowValue3 = true;
            }

            value = CalAddress.mGetConverterAddrToInt16(packet, 234); // 혼합 온도
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 355) == 0)
                item.IsShowValue4 = false;
            else
            {
                item.Value4Current = string.Format("{0:F1}℃", (double)(value * 0.1));
                item.IsShowValue4 = true;
            }

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Connected is set true because a packet arrived; running and warning come from the
            // controller rather than the packet.
            item.IsConnected = true;
        }
        #endregion

        #region Floor Plan
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
        }
        #endregion
        #endregion

        #region 운전 처리
        public void RunControl(Controller controller, bool bRun)
        {
            // Targets register 244, the register whose bit 0 CheckControllerIsRunning reads. The
            // run_handling text and "Run"/"Stop" label the change.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {

        }
        #endregion
    }
}
