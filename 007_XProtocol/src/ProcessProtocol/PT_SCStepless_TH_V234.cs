/*
 * Implements one controller protocol as a single shared instance. It builds two Modbus read
 * requests that together cover registers 200–409, accepts the two replies into the controller's
 * buffer, and then reads alarms, run state, mode switches and seven measurements out of that data.
 * The measurement list built in the constructor sets the column layout of the daily Excel sheet,
 * the Excel trend template, the printed log and the trend item names. The trend logging and
 * statistics methods repeat the same seven addresses as literals. GetControllingString turns a
 * written setting into a readable change message, and RunControl and SetClock send writes back to
 * registers 244 and 200.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XControls;
using Common;
using XProtocol.DetailView;
using XProtocol.FPPProcess;
using XProtocol.FPContainer;
using Util;
using XLanguage;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// One instance serves all controllers of this type, and every method takes the controller or
    /// packet it works on as an argument. No method here changes the polling and measurement lists
    /// after the constructor fills them.
    /// </summary>
    class PT_SCStepless_TH_V234 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton
        /// <summary>
        /// Marked volatile so that a thread passing the first null check outside the lock sees a
        /// fully constructed instance once another thread has assigned it.
        /// </summary>
        private static volatile PT_SCStepless_TH_V234 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer check skips the lock once the instance exists, and the
        /// inner check under syncRoot stops two threads that both saw null from building two
        /// instances.
        /// </summary>
        public static PT_SCStepless_TH_V234 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_SCStepless_TH_V234();
                }
            }

            return _instance;
        }
        #endregion

        #region Fields
        #endregion

        #region Constructor
        /// <summary>
        /// Private, so Instance() is the only way to obtain an object; it fills the polling and
        /// measurement lists once.
        /// </summary>
        private PT_SCStepless_TH_V234()
        {
            // Two read requests with function 3: registers 200–299 (100 registers) and 300–409
            // (110 registers). Every register this class reads or names, from 217 up to 409, falls
            // inside these two blocks, so an address outside 200–409 would need another polling
            // entry. CheckRecvData indexes this list by the controller's buffering count, so the
            // order of the entries matters.
            _polling = new List<PollingItem>();
            //                                              Index, Function, StartAddress, Quantity
            _polling.Add(new PollingItem()                  { Index = 1, Function = 3, StartAddress = 200, Quantity = 100 });
            _polling.Add(new PollingItem()                  { Index = 2, Function = 3, StartAddress = 300, Quantity = 110 });

            // Seven items, in the order used for trend indexes 0–6, Excel columns and printed
            // columns. Every item has UseSettingValue false, so each takes one column in the daily
            // sheet and 50 units of print width.
            _mi = new List<MeasurementItem>();
            // Every item lists SettingAddress 200, which is also the polling start and the first
            // register SetClock writes. The per-item Multiply values are stored here, but the
            // trend calls below pass 0.1 as a literal rather than reading them.
            _mi.Add(new MeasurementItem()                   { Address = 217, Name = Res2Str("lp"), Unit = "bar", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem()                   { Address = 218, Name = Res2Str("hp"), Unit = "bar", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem()                   { Address = 222, Name = Res2Str("op"), Unit = "bar", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem()                   { Address = 223, Name = Res2Str("discharge"), Unit = "℃", Multiply = 1, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem()                   { Address = 224, Name = Res2Str("control"), Unit = "℃", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem()                   { Address = 225, Name = Res2Str("oil"), Unit = "℃", Multiply = 1, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem()                   { Address = 226, Name = Res2Str("mp"), Unit = "bar", Multiply = 1, SettingAddress = 200, UseSettingValue = false });
        }
        #endregion

        #region Overridings
        /// <summary>
        /// Get controlling string
        /// </summary>
        /// <param name="controller">Controller</param>
        /// <param name="itemName">Item Name</param>
        /// <param name="itemUnit">Item Unit</param>
        /// <param name="address">Setting Address(= controlling item address)</param>
        /// <param name="value">Setting Value</param>
        /// <returns>command option message</returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty when the address or the value is not one this switch handles, so callers
            // get an empty string rather than an exception for unknown input.
            string ctrlstr = string.Empty;

            // Each case group chooses a format: a plain value with its unit, a 0/1 used switch, a
            // fixed list of named options, or a value with a sentinel meaning "unused". Every
            // message has the form "itemName, the "changed" text, a colon, then the detail". For
            // example, address 274 with value 1 gives itemName, the "changed" text, then the
            // "auto" text.
            switch (address)
            {
                // Value settings where 0 means the setting is off. A value of 0 prints the
                // "unused" text, and any other value prints the number followed by itemUnit with
                // no space; for example 5 with unit "bar" ends in ": 5bar".
                case 248:
                case 249:
                case 250:
                case 251:
                case 252:
                case 283:
                case 284:
                case 288:
                case 289:
                case 290:
                case 291:
                case 292:
                case 293:
                case 294:
                case 300:
                case 301:
                case 302:
                case 303:
                case 304:
                case 305:
                case 306:
                case 307:
                case 308:
                case 309:
                case 310:
                case 311:
                case 312:
                case 313:
                case 314:
                case 315:
                case 316:
                case 318:
                case 319:
                case 397:
                case 402:
                case 408:
                    if (value == 0) ctrlstr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else ctrlstr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // On/off switches: only 0 ("unused") and 1 ("used") produce text, and any other
                // value leaves the result empty. UpdateUIForControllerItem reads 323, 324, 325 and
                // 327 from the packet and shows a value only when the register is above 0.
                case 285:
                case 323:
                case 324:
                case 325:
                case 326:
                case 327:
                case 328:
                    if (value == 0) ctrlstr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) ctrlstr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // Plain numeric settings: the value is always printed with its unit, including 0.
                // Addresses 255, 256, 258 and 260 in this group are the setpoints that
                // UpdateUIForControllerItem shows next to the measured values.
                case 255:
                case 256:
                case 257:
                case 258:
                case 260:
                case 261:
                case 262:
                case 263:
                case 264:
                case 265:
                case 266:
                case 267:
                case 268:
                case 269:
                case 270:
                case 271:
                case 272:
                case 277:
                case 278:
                case 295:
                case 297:
                case 320:
                case 331:
                case 332:
                case 333:
                case 334:
                case 335:
                case 336:
                case 337:
                case 338:
                case 341:
                case 342:
                case 343:
                case 344:
                case 345:
                case 346:
                case 347:
                case 348:
                case 349:
                case 350:
                case 351:
                case 352:
                case 353:
                case 354:
                case 355:
                case 356:
                case 357:
                case 358:
                case 359:
                case 360:
                case 361:
                case 362:
                case 363:
                case 367:
                case 368:
                case 369:
                case 370:
                case 393:
                case 394:
                case 395:
                case 396:
                case 403:
                case 405:
                case 406:
                case 407:
                    ctrlstr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Selects among three modes. UpdateUIForControllerItem reads the same register 273
                // and changes which values it shows for 0, 1 and 2. Values other than 0–2 give an
                // empty string.
                case 273:
                    if (value == 0) ctrlstr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
                    else if (value == 1) ctrlstr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2) ctrlstr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_pressure"));
                    break;
                // Two-option selector. Values other than 0 and 1 give an empty string, as they do
                // for the other enumerated cases below.
                case 274:
                    if (value == 0) ctrlstr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1) ctrlstr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;
                case 275:
                    if (value == 0) ctrlstr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial"));
                    else if (value == 1) ctrlstr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("runtime"));
                    break;
                case 279:
                case 280:
                    if (value == 0) ctrlstr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure_sensor"));
                    else if (value == 1) ctrlstr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("record"));
                    break;
                case 281:
                    if (value == 0) ctrlstr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unit_cooler"));
                    else if (value == 1) ctrlstr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("chiller"));
                    break;
                case 282:
                    if (value == 0) ctrlstr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("yd_type"));
                    else if (value == 1) ctrlstr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pw_type"));
                    break;
                case 286:
                case 287:
                    if (value == 0) ctrlstr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("on_on"));
                    else if (value == 1) ctrlstr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("on_off"));
                    break;
                case 296:
                    if (value == 0) ctrlstr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) ctrlstr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    else if (value == 2) ctrlstr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    break;
                case 321:
                case 322:
                    // The value -50.1 is compared exactly, so the "unused" text appears only when
                    // the caller passes that same double. A value such as -50.0 is printed as a
                    // number with its unit.
                    if (value == -50.1) ctrlstr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else ctrlstr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 401:
                    // Same rule as for 321 and 322, but here -1.1 is the value that prints
                    // "unused".
                    if (value == -1.1) ctrlstr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else ctrlstr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 329:
                    // These option names are literal text rather than resource keys, so Res2Str
                    // does not translate them.
                    if (value == 0) ctrlstr = string.Format("{0} {1} : LP(R)", itemName, Res2Str("changed"));
                    else if (value == 1) ctrlstr = string.Format("{0} {1} : MP", itemName, Res2Str("changed"));
                    break;
                case 330:
                    if (value == 0) ctrlstr = string.Format("{0} {1} : HP(R)", itemName, Res2Str("changed"));
                    else if (value == 1) ctrlstr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("lp_temp_water_outlet_temp"));
                    break;
                case 339:
                    if (value == 0) ctrlstr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) ctrlstr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 2) ctrlstr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    break;
                case 340:
                    if (value == 0) ctrlstr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1) ctrlstr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    else if (value == 2) ctrlstr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle_count"));
                    else if (value == 3) ctrlstr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                    break;
                case 385:
                case 386:
                    if (value == 0) ctrlstr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("control_temper"));
                    else if (value == 1) ctrlstr = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else if (value == 2) ctrlstr = string.Format("{0} {1} : HP", itemName, Res2Str("changed"));
                    break;
                case 404:
                    if (value == 0) ctrlstr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) ctrlstr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("driving"));
                    else if (value == 2) ctrlstr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always_used"));
                    break;
                // Two range options written as literal text; any other value leaves the result
                // empty.
                case 409:
                    if (value == 0) ctrlstr = string.Format("{0} {1} : -1~35Bar", itemName, Res2Str("changed"));
                    else if (value == 1) ctrlstr = string.Format("{0} {1} : -1~50Bar", itemName, Res2Str("changed"));
                    break;
            }

            return ctrlstr;
        }

        /// <summary>
        /// Check Warning Data
        /// </summary>
        /// <param name="controller">Controller</param>
        /// <param name="data">Byte Array</param>
        /// <param name="items">Clear and set error string</param>
        /// <returns>total errors</returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // Returns -1 for a null dictionary. Otherwise the dictionary is cleared first, so it
            // holds only the alarms found in this call, and the return value is their count.
            if (items == null) return -1;
            items.Clear();

            // Byte position of register 245 in data. Keys 0–7 come from the byte after this
            // position and keys 8–15 from the byte at it, which matches a register stored high
            // byte first, so each key equals the bit number. Example: register 245 = 0x0102 adds
            // key 1 ("alarm_comp") from the low byte and key 8 ("alarm_rp") from the high byte,
            // and the method returns 2.
            int alarmDataAddrIntegTop = Util.CalAddress.mGetConverterAddressPos(245);
            if ((data[alarmDataAddrIntegTop + 1] & 0x01) > 0) items.Add(0, Res2Str("air_blow_alarm"));
            if ((data[alarmDataAddrIntegTop + 1] & 0x02) > 0) items.Add(1, Res2Str("alarm_comp"));
            if ((data[alarmDataAddrIntegTop + 1] & 0x04) > 0) items.Add(2, Res2Str("lp_input_alarm"));
            if ((data[alarmDataAddrIntegTop + 1] & 0x08) > 0) items.Add(3, Res2Str("hp_input_alarm"));
            if ((data[alarmDataAddrIntegTop + 1] & 0x10) > 0) items.Add(4, Res2Str("int_alarm"));
            if ((data[alarmDataAddrIntegTop + 1] & 0x20) > 0) items.Add(5, Res2Str("oil_flow_alarm"));
            if ((data[alarmDataAddrIntegTop + 1] & 0x40) > 0) items.Add(6, Res2Str("oil_level_alarm"));
            if ((data[alarmDataAddrIntegTop + 1] & 0x80) > 0) items.Add(7, Res2Str("oil_dp_alarm"));

            if ((data[alarmDataAddrIntegTop] & 0x01) > 0) items.Add(8, Res2Str("alarm_rp"));
            if ((data[alarmDataAddrIntegTop] & 0x02) > 0) items.Add(9, Res2Str("cf1_alarm"));
            if ((data[alarmDataAddrIntegTop] & 0x04) > 0) items.Add(10, Res2Str("cf2_alarm"));
            if ((data[alarmDataAddrIntegTop] & 0x08) > 0) items.Add(11, Res2Str("cf3_alarm"));
            if ((data[alarmDataAddrIntegTop] & 0x10) > 0) items.Add(12, Res2Str("cf4_alarm"));
            if ((data[alarmDataAddrIntegTop] & 0x20) > 0) items.Add(13, Res2Str("lp_unstable_alarm"));
            if ((data[alarmDataAddrIntegTop] & 0x40) > 0) items.Add(14, Res2Str("hp_alarm"));
            if ((data[alarmDataAddrIntegTop] & 0x80) > 0) items.Add(15, Res2Str("dp_alarm"));

            // Register 246 continues the numbering with keys 16–29. All eight bits of the byte
            // after the position give keys 16–23. Only the low six bits of the byte at the
            // position are checked, giving keys 24–29.
            alarmDataAddrIntegTop = Util.CalAddress.mGetConverterAddressPos(246);
            if ((data[alarmDataAddrIntegTop + 1] & 0x01) > 0) items.Add(16, Res2Str("lp_sensor_alarm"));
            if ((data[alarmDataAddrIntegTop + 1] & 0x02) > 0) items.Add(17, Res2Str("hp_sensor_alarm"));
            if ((data[alarmDataAddrIntegTop + 1] & 0x04) > 0) items.Add(18, Res2Str("op_sensor_alarm"));
            if ((data[alarmDataAddrIntegTop + 1] & 0x08) > 0) items.Add(19, Res2Str("discharge_sensor_alarm"));
            if ((data[alarmDataAddrIntegTop + 1] & 0x10) > 0) items.Add(20, Res2Str("control_sensor_alarm"));
            if ((data[alarmDataAddrIntegTop + 1] & 0x20) > 0) items.Add(21, Res2Str("oil_sensor_alarm"));
            // Key 22 keeps the same bit but chooses its text by recent_data[129]. This is the same
            // flag that TrendDataLogging uses to decide whether to log trend index 6, the "mp"
            // item at 226.
            if (controller.recent_data[129] == 1)
            {
                if ((data[alarmDataAddrIntegTop + 1] & 0x40) > 0) items.Add(22, Res2Str("check_mp_sensor"));
            }
            else
            {
                if ((data[alarmDataAddrIntegTop + 1] & 0x40) > 0) items.Add(22, Res2Str("check_lp_outdoor_sensor"));
            }
            if ((data[alarmDataAddrIntegTop + 1] & 0x80) > 0) items.Add(23, Res2Str("check_hp_outdoor_sensor"));

            if ((data[alarmDataAddrIntegTop] & 0x01) > 0) items.Add(24, Res2Str("discharge_high_temp_alarm"));
            if ((data[alarmDataAddrIntegTop] & 0x02) > 0) items.Add(25, Res2Str("oil_fan_alarm"));
            if ((data[alarmDataAddrIntegTop] & 0x04) > 0) items.Add(26, Res2Str("alarm_low_temper"));
            if ((data[alarmDataAddrIntegTop] & 0x08) > 0) items.Add(27, Res2Str("alarm_high_temper"));
            if ((data[alarmDataAddrIntegTop] & 0x10) > 0) items.Add(28, Res2Str("mp_alarm"));
            if ((data[alarmDataAddrIntegTop] & 0x20) > 0) items.Add(29, Res2Str("water_flow_alarm"));

            return items.Count();
        }

        /// <summary>
        /// Check Controller Is Running
        /// </summary>
        /// <param name="controller">controller</param>
        /// <param name="data">array of data</param>
        /// <returns>running</returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // <xml>RUN/STOP bit#
            // <dataaddress>244</dataaddress><pos>0</pos>
            int val = Util.CalAddress.mGetConverterAddrToInt16(data, 244);
            // Only bit 0 of register 244 is tested; RunControl writes to the same register 244.
            return (val & 0x01) > 0;
        }

        /// <summary>
        /// Check Controller Is Warning
        /// </summary>
        /// <param name="controller">controller</param>
        /// <param name="data">array of data</param>
        /// <returns>warning</returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Reads the same two alarm registers as CheckWarningData and reports a warning when
            // either is non-zero. A set bit 14 or 15 of register 246 still makes this true, even
            // though CheckWarningData adds no entry for those bits.
            int val1 = Util.CalAddress.mGetConverterAddrToInt16(data, 245);
            int val2 = Util.CalAddress.mGetConverterAddrToInt16(data, 246);
            return (val1 != 0 || val2 != 0);
        }

        /// <summary>
        /// Trend Data Logging
        /// </summary>
        /// <param name="controller">controller</param>
        public void TrendDataLogging(Controller controller)
        {
            // For each of the seven items, recent_data[123 + n] equal to 1 accumulates trend index
            // n, and any other value resets that index with InitTrend. The second argument matches
            // the item's address less 200 (217 → 17, 226 → 26), and 0.1 is passed for all seven as
            // a literal. These calls therefore do not follow edits to the constructor's list and
            // must be changed by hand if an item is added or moved.
            if (controller.recent_data[123] == 1) AccumTrend(controller, 17, 0.1, 0); else InitTrend(controller, 0);
            if (controller.recent_data[124] == 1) AccumTrend(controller, 18, 0.1, 1); else InitTrend(controller, 1);
            if (controller.recent_data[125] == 1) AccumTrend(controller, 22, 0.1, 2); else InitTrend(controller, 2);
            if (controller.recent_data[126] == 1) AccumTrend(controller, 23, 0.1, 3); else InitTrend(controller, 3);
            if (controller.recent_data[127] == 1) AccumTrend(controller, 24, 0.1, 4); else InitTrend(controller, 4);
            if (controller.recent_data[128] == 1) AccumTrend(controller, 25, 0.1, 5); else InitTrend(controller, 5);
            if (controller.recent_data[129] == 1) AccumTrend(controller, 26, 0.1, 6); else InitTrend(controller, 6);
        }

        /// <summary>
        /// Summary Trend Data
        /// </summary>
        /// <param name="controller">controller</param>
        /// <returns>TrendLogItems</returns>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // A new list is built on each call and filled in the index order 0–6 used by
            // TrendDataLogging.
            TrendLogItems tList = new TrendLogItems(controller);

            // The statistics calls use the same seven addresses as the constructor's list; the
            // other arguments are the same for every item.
            StatTrendData(controller, tList, 217, 0, 1, 0, false);
            StatTrendData(controller, tList, 218, 1, 1, 0, false);
            StatTrendData(controller, tList, 222, 2, 1, 0, false);
            StatTrendData(controller, tList, 223, 3, 1, 0, false);
            StatTrendData(controller, tList, 224, 4, 1, 0, false);
            StatTrendData(controller, tList, 225, 5, 1, 0, false);
            StatTrendData(controller, tList, 226, 6, 1, 0, false);

            // Called only after every StatTrendData call, so the logging buffer is cleared and the
            // start time is reset once per summary, ready for the next period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return tList;
        }

        /// <summary>
        /// Export excel data
        /// </summary>
        /// <param name="worksheet">ExcelWorksheet</param>
        /// <param name="datum">Column Index</param>
        /// <param name="controller">controller</param>
        /// <param name="log">logValues</param>
        /// <returns>succeed</returns>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // The layout and the values are written from column datum. On any exception the method
            // returns false and datum is left as it was, because datum is advanced only after both
            // calls finish.
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                // Moves datum past this controller's columns (two for an item with a setting, one
                // otherwise), so the next controller on the same sheet starts right after. With
                // the current seven one-column items, datum grows by 7.
                foreach (MeasurementItem mi in _mi)
                {
                    if (mi.UseSettingValue) datum = datum + 2;
                    else datum = datum + 1;
                }
            }
            catch 
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Draws the header rows and borders for one controller's block on the daily sheet. Row 4
        /// holds the controller name, row 5 the item names, row 6 the setting and measure labels,
        /// and rows 7 onward the records; the block starts at column datum.
        /// </summary>
        protected void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // Check parameters
            if (ws == null) return;

            int index = 0;
            string cRange = string.Empty;

            // Ends as the column count minus one, which is the offset of the block's last column.
            // Seven one-column items give 6, so the block spans datum to datum + 6.
            int rows = 0;
            foreach (MeasurementItem mi in _mi)
            {
                rows += (mi.UseSettingValue) ? 2 : 1;
            }
            rows -= 1;

            //Controller Name
            index = datum + rows;
            // GetAddress takes fromRow, fromCol, toRow and toCol, so this merges row 4 across
            // every column of the block.
            cRange = ExcelCellBase.GetAddress(4, datum, 4, index);
            ws.Cells[cRange].Merge = true;
            SetExcelText(ws, cRange, 10, "", true,
                ref excelFontColor, ref excelCellColor,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            //Measurement Items
            index = datum;
            foreach (MeasurementItem mi in _mi)
            {
                // Arguments are evaluated left to right, so for a two-column item the range starts
                // at the current index and ends at index + 1 after ++index. The index++ below then
                // moves to the next item's first column.
                cRange = ExcelCellBase.GetAddress(5, index, 5, (mi.UseSettingValue) ? ++index : index);
                ws.Cells[cRange].Merge = true;
                SetExcelText(ws, cRange, 10, "", false,
                    ref excelFontColor, ref excelCellColor3,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, mi.Name);
                index++;
            }

            //Measurement Sub item (setting, measurement)
            index = datum;
            foreach (MeasurementItem mi in _mi)
            {
                // A two-column item gets "setting" in its first column and "measure" in its
                // second, while a one-column item gets only "measure". Each labelled column is set
                // to width 9.
                if (mi.UseSettingValue)
                {
                    cRange = ExcelCellBase.GetAddress(6, index);
                    SetExcelText(ws, cRange, 9, "", false,
                        ref excelFontColor, ref excelCellColor6,
                        ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(index).Width = 9;
                    index++;
                }

                cRange = ExcelCellBase.GetAddress(6, index);
                SetExcelText(ws, cRange, 9, "", false,
                    ref excelFontColor, ref excelCellColor6,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(index).Width = 9;
                index++;
            }

            // border - upper, left, bottom, right
            index = datum + rows;
            // Draws the outer frame from row 4 down to the last record row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across the block's first and last columns.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, index),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index), ExcelBorderStyle.Thin);

            // Line - between time item name
            index = datum + rows;
            // Thin lines above and below the item-name row, across the whole block.
            cRange = ExcelCellBase.GetAddress(5, datum, 5, index);
            ws.Cells[cRange].Style.Border.Top.Style =
            ws.Cells[cRange].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Line - between value and setting/measurement
            index = datum;
            index += rows;
            cRange = ExcelCellBase.GetAddress(6, datum, 6, index);
            ws.Cells[cRange].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Line - between the setting/measurement regions
            index = datum;
            // Sets a dotted right edge on the block's first column from row 6 down. The item loop
            // below then sets each item's last column to a thin right border, so when the first
            // item has one column the later thin style is what remains.
            cRange = ExcelCellBase.GetAddress(6, index, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index);
            ws.Cells[cRange].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Line - between the items (setting/measurement)
            index = datum - 1;
            // Starts one column before datum and moves to each item's last column, where a thin
            // right border separates the items. For a two-column item, a dotted left border is
            // also set on that last column to split setting from measure.
            foreach (MeasurementItem mi in _mi)
            {
                index = (mi.UseSettingValue) ? index + 2 : index + 1;
                cRange = ExcelCellBase.GetAddress(5, index, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index);
                ws.Cells[cRange].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if (mi.UseSettingValue)
                    ws.Cells[cRange].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            // Line - between the time region
            index = datum + rows;
            // Dotted lines under record rows 7 to DAILY_REPORT_TOTAL_RECORD_COUNT + 5. The loop
            // stops one short so that the last record row keeps the outer frame's bottom line.
            for (int ii = 0; ii < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; ii++)
            {
                cRange = ExcelCellBase.GetAddress(ii + 7, datum, ii + 7, index);
                ws.Cells[cRange].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each item's logged values from that item's first column. The column step must
        /// match the layout method and ExcelPrintData so the values land under their own headers.
        /// Here datum is a local copy, so the caller's column is not moved, and a null sheet or log
        /// writes nothing.
        /// </summary>
        protected void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // Check parameters
            if (ws == null) return;
            if (logValues == null) return;

            foreach (MeasurementItem mi in _mi)
            {
                ExcelPrintLogValues(ws, logValues, mi.Address, datum, mi.UseSettingValue);
                datum = (mi.UseSettingValue) ? datum + 2 : datum + 1;
            }

        }

        /// <summary>
        /// Export excel trend template
        /// </summary>
        /// <param name="controller">controller</param>
        /// <returns>ExcelTrendGroup</returns>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Builds one trend group per controller, titled with its name, with one entry per item
            // in the constructor's order.
            Common.ExcelDraw.ExcelTrendGroup group = new Common.ExcelDraw.ExcelTrendGroup();
            group.GroupTitle = controller.Name;

            Common.ExcelDraw.ExcelTrenditems items = null;
            foreach (MeasurementItem mi in _mi)
            {
                // Both series of a two-series entry use the item's address, and only the last flag
                // tells the "setting" series from the "measure" one. Because every current item
                // has one column, each entry has just the "measure" series.
                if (mi.UseSettingValue)
                {
                    items = new Common.ExcelDraw.ExcelTrenditems(mi.Name,
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), mi.Address, false),
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), mi.Address, true));

                }
                else
                {
                    items = new Common.ExcelDraw.ExcelTrenditems(mi.Name,
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), mi.Address, false));
                }
                group.list.Add(items);
            }

            return group;
        }

        /// <summary>
        /// Get TrendLog Data Items
        /// </summary>
        /// <param name="controller">controller</param>
        /// <param name="items">List of string</param>
        /// <returns>items count</returns>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Returns -1 for null. Otherwise the list is cleared and filled with item names in
            // order, so position n names the item whose address GetTrendDataItemAddress(n)
            // returns; the current list gives 7.
            if (items == null) return -1;

            items.Clear();

            foreach (MeasurementItem mi in _mi)
            {
                items.Add(mi.Name);
            }

            return items.Count();
        }

        /// <summary>
        /// Get Trend Data Item address
        /// </summary>
        /// <param name="index">trend item index</param>
        /// <returns>trend item modbus address</returns>
        public ushort GetTrendDataItemAddress(int index)
        {
            // Any index at or past the item count returns 65535 instead of reading the list. Index
            // 0 returns 217 and index 6 returns 226.
            if (_mi.Count <= index) return 65535;
            return _mi[index].Address;
        }

        /// <summary>
        /// Get Polling
        /// </summary>
        /// <returns>item count</returns>
        public int GetPollingDataCount()
        {
            // Returns -1 when the list holds exactly one request and the count otherwise; with the
            // two requests built in the constructor it returns 2.
            return (_polling.Count == 1) ? -1 : _polling.Count;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            // An index past the list returns null; otherwise the request frame is built from that
            // entry's function, start address and quantity.
            if (index < _polling.Count)
                return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);
            else return null;
        }

        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Expected reply length for the request the controller is currently on: three header
            // bytes, two bytes per register and two trailing bytes. That gives 100 × 2 + 5 = 205
            // for the first request and 110 × 2 + 5 = 225 for the second.
            int resLen = ((_polling[controller.DataBufferingCount].Quantity * 2) + 5);

            // First reply: a correct length stores the frame from byte 0 without its last two
            // bytes, and false is returned because a second reply is still needed. A wrong length
            // clears the buffer.
            if (controller.DataBufferingCount == 0)
            {
                if (length == resLen)
                    controller.BufferingData(packet, 0, length - 2);
                else controller.ClearDataBuffer();
            }
            else
            {
                // Later reply: with a correct length the packet is passed to BufferingData from
                // byte 3, past that reply's header, and true reports that the data set is
                // complete. A wrong length clears what was gathered.
                if (length == resLen)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else controller.ClearDataBuffer();
            }

            return false;
        }

        /// <summary>
        /// GetPrintPageWidth
        /// </summary>
        /// <returns></returns>
        public int GetPrintPageWidth()
        {
            // Adds 50 units per one-column item and 100 per two-column item, matching the column
            // widths PrintLogData uses; seven one-column items give 350.
            int pageSize = 0;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue) pageSize += 100;
                else pageSize += 50;
            }

            return pageSize;
        }

        /// <summary>
        /// PrintLogData
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="controller">controller</param>
        /// <param name="logValues">logValues</param>
        /// <param name="leftOffset">left offset</param>
        /// <param name="PageNo">page no</param>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Tracks the x offset inside the header rows, while leftOffset itself is moved along
            // for the data columns below.
            int leftHeader = 0;

            // make header
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();
            int oneColumn = 50;
            int twoColumn = oneColumn * 2;
            int rowHeight = 20;
            int subRowHeight = 30;
            
            // Row layout from y 70: the controller name spans the full page width in a 30-high
            // row, then the item names and the setting/measure labels follow in 20-high rows, so
            // the data starts at y 140.
            DrawTextWithRect(controller.Name, g, mControllerNameFont,
                leftOffset, topOffset, pageWidth, subRowHeight, mSFAlignmentCenter);
            topOffset += subRowHeight;

            // Each item name spans two columns when the item has a setting and one column
            // otherwise, matching the widths counted in GetPrintPageWidth.
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont,
                        leftOffset + leftHeader, topOffset, twoColumn, rowHeight, mSFAlignmentCenter);
                    leftHeader += twoColumn;
                }
                else
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont,
                        leftOffset + leftHeader, topOffset, oneColumn, rowHeight, mSFAlignmentCenter);
                    leftHeader += oneColumn;
                }
            }
            topOffset += rowHeight;

            leftHeader = 0;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont,
                        leftOffset + leftHeader, topOffset, oneColumn, rowHeight, mSFAlignmentCenter);
                    leftHeader += oneColumn;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont,
                        leftOffset + leftHeader, topOffset, oneColumn, rowHeight, mSFAlignmentCenter);
                    leftHeader += oneColumn;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont,
                        leftOffset + leftHeader, topOffset, oneColumn, rowHeight, mSFAlignmentCenter);
                    leftHeader += oneColumn;
                }
            }
            topOffset += rowHeight;

            // Each item's logged values are drawn from the current leftOffset at y 140. leftOffset
            // then steps by the item's width so the data columns line up with the headers above;
            // PageNo is passed through unchanged.
            foreach (MeasurementItem mi in _mi)
            {
                PrintLogDataItem(g, mi.Address, logValues, leftOffset, topOffset, mi.UseSettingValue, PageNo);
                if (mi.UseSettingValue) leftOffset += twoColumn;
                else leftOffset += oneColumn;
            }

            return;
        }

        /// <summary>
        /// Get DetailView
        /// </summary>
        /// <param name="controller">controller</param>
        /// <returns>BaseDetailView</returns>
        public BaseDetailView GetDetailView(Controller controller)
        {
            // A new detail view is built for each call, and its UI is initialised before it is
            // returned.
            BaseDetailView dv = new DV_SCStepless_TH_V234(controller);
            dv.InitializeUI();
            return dv;
        }

        /// <summary>
        /// Get Controller Item
        /// </summary>
        /// <param name="controller">controller</param>
        /// <returns>ControllerItem</returns>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Initial list entry: the first value is labelled "lp"/"setting" and the second "hp",
            // both showing "-" until UpdateUIForControllerItem fills them from a packet.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, string.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting")), "-", Res2Str("hp"), "-", "", "", "", "", 2, false, false, false);
        }

        /// <summary>
        /// Init controller item
        /// </summary>
        /// <param name="item">ControllerItem</param>
        /// <param name="controller">controller</param>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Clears the displayed values through the item itself; nothing is read from the
            // controller.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// UpdateUIForControllerItem
        /// </summary>
        /// <param name="item">ControllerItem</param>
        /// <param name="controller">controller</param>
        /// <param name="packet">byte[]</param>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            Int16 intTemp;

            // Register 273 selects which values appear; GetControllingString names its values 0, 1
            // and 2 with the "pressure", "temper" and "temper_pressure" texts. A value outside 0–2
            // leaves every value flag as it was, and only the running, warning and connected state
            // is updated at the end.
            int caMode = Util.CalAddress.mGetConverterAddrToInt16(packet, 273);
            if (caMode == 0)
            {
                item.IsShowValue3 = false;
                item.IsShowValue4 = false;

                // Registers 323–327 act as on/off switches here: any value above 0 shows the
                // value, while 0 or a negative value hides it.
                intTemp = Util.CalAddress.mGetConverterAddrToInt16(packet, 323);
                if (intTemp > 0)
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = string.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting"));
                    // Raw registers are scaled by 0.1 and printed with one decimal, so 217 = 35
                    // and 258 = 30 give "3.5/3.0bar".
                    item.Value1Current = string.Format("{0:F1}/{1:F1}bar", Util.CalAddress.mGetConverterAddrToInt16(packet, 217) * 0.1, Util.CalAddress.mGetConverterAddrToInt16(packet, 258) * 0.1);
                }
                else
                {
                    item.IsShowValue1 = false;
                }

                intTemp = Util.CalAddress.mGetConverterAddrToInt16(packet, 324);
                if (intTemp > 0)
                {
                    item.IsShowValue2 = true;
                    item.Value2Name = Res2Str("hp");
                    item.Value2Current = string.Format("{0:F1}bar", Util.CalAddress.mGetConverterAddrToInt16(packet, 218) * 0.1);
                }
                else
                {
                    item.IsShowValue2 = false;
                }
            }
            else if (caMode == 1)
            {
                // Mode 1 shows at most one value, the "control" temperature at 224 against setting
                // 255, gated by register 327.
                item.IsShowValue2 = false;
                item.IsShowValue3 = false;
                item.IsShowValue4 = false;

                intTemp = Util.CalAddress.mGetConverterAddrToInt16(packet, 327);
                if (intTemp > 0)
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = string.Format("{0}/{1}", Res2Str("temper"), Res2Str("setting"));
                    item.Value1Current = string.Format("{0:F1}/{1:F1}℃", Util.CalAddress.mGetConverterAddrToInt16(packet, 224) * 0.1, Util.CalAddress.mGetConverterAddrToInt16(packet, 255) * 0.1);
                }
                else
                {
                    item.IsShowValue1 = false;
                }
            }
            else if (caMode == 2)
            {
                // Mode 2 can show four values, each gated by its own register 327, 323, 324 or
                // 325. They are the temperature against setting 256 (not 255 as in mode 1), "lp"
                // against setting 260 (not 258 as in mode 0), "hp", and the value at 222 labelled
                // "OP".
                intTemp = Util.CalAddress.mGetConverterAddrToInt16(packet, 327);
                if (intTemp > 0)
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = string.Format("{0}/{1}", Res2Str("temper"), Res2Str("setting"));
                    item.Value1Current = string.Format("{0:F1}/{1:F1}℃", Util.CalAddress.mGetConverterAddrToInt16(packet, 224) * 0.1, Util.CalAddress.mGetConverterAddrToInt16(packet, 256) * 0.1);
                }
                else item.IsShowValue1 = false;

                intTemp = Util.CalAddress.mGetConverterAddrToInt16(packet, 323);
                if (intTemp > 0)
                {
                    item.IsShowValue2 = true;
                    item.Value2Name = string.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting"));
                    item.Value2Current = string.Format("{0:F1}/{1:F1}bar", Util.CalAddress.mGetConverterAddrToInt16(packet, 217) * 0.1, Util.CalAddress.mGetConverterAddrToInt16(packet, 260) * 0.1);
                }
                else item.IsShowValue2 = false;

                intTemp = Util.CalAddress.mGetConverterAddrToInt16(packet, 324);
                if (intTemp > 0)
                {
                    item.IsShowValue3 = true;
                    item.Value3Name = Res2Str("hp");
                    item.Value3Current = string.Format("{0:F1}bar", Util.CalAddress.mGetConverterAddrToInt16(packet, 218) * 0.1);
                }
                else
                {
                    item.IsShowValue3 = false;
                }

                intTemp = Util.CalAddress.mGetConverterAddrToInt16(packet, 325);
                if (intTemp > 0)
                {
                    item.IsShowValue4 = true;
                    item.Value4Name = "OP";
                    intTemp = Util.CalAddress.mGetConverterAddrToInt16(packet, 222);
                    item.Value4Current = string.Format("{0:F1}bar", intTemp * 0.1);
                }
                else
                {
                    item.IsShowValue4 = false;
                }
            }

            // These three are set for every mode. IsRunning and IsWarning are taken from the
            // controller's stored flags, not from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// UpdateFloorPlanPanel
        /// </summary>
        /// <param name="panel">FloorPlanPanel</param>
        /// <param name="controller">controller</param>
        /// <param name="packet">byte[]</param>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Drawing of the floor plan panel is handed to the shared panel instance for this
            // controller type.
            FPP_SCDDC470Stepless_TH_V234.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// RunControl
        /// </summary>
        /// <param name="controller">controller</param>
        /// <param name="bRun">isRun</param>
        public void RunControl(Controller controller, bool bRun)
        {
            // Writes to register 244, the register CheckControllerIsRunning tests at bit 0. The
            // "Run" and "Stop" strings are passed for the two cases that bRun selects.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1,
                bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            // The PC clock is written through GetFC16Packet as six values from register 200: hour,
            // minute, second, day, month and the year less 2000, so a year of 2000 + n is sent as
            // n. If no packet is built, nothing is sent.
            DateTime clock = DateTime.Now;
            byte[] packet = GetFC16Packet(controller.ID, 200,
                new int[] { clock.Hour, clock.Minute, clock.Second, clock.Day, clock.Month, clock.Year - 2000 });
            if (packet == null) return;
            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }
        #endregion

        #region Events
        #endregion

        #region Methods
        #endregion

        #region Properties
        #endregion
    }
}
