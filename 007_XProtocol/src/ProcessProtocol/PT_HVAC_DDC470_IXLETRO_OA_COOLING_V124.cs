/*
 * Reads one controller type over two register blocks, 200–319 and 320–440, and turns the raw
 * register words into values, alarms, log text, reports and write commands. A single shared
 * instance holds a polling table and a list of twelve measurement items. The polling table drives
 * request building and reply checking. The measurement list drives trend logging, trend summaries,
 * the daily Excel block, the printed log page and the export template; each of these walks the
 * list in the same order and uses an item's position as its trend index. Extra per-controller
 * settings live in the controller's additional_List.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Common;
using Util;

using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// All instance members read the _polling and _mi lists filled by the private constructor, and
    /// nothing in this class changes them afterwards, so the shared instance can serve every
    /// controller of this type.
    /// </summary>
    class PT_HVAC_DDC470_IXLETRO_OA_COOLING_V124 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// The volatile field works with the double-checked lock in Instance(), so a thread that
        /// sees a non-null reference also sees the finished object.
        /// </summary>
        private static volatile PT_HVAC_DDC470_IXLETRO_OA_COOLING_V124 _instance = null;
        private static object syncRoot = new Object();
        /// <summary>
        /// Returns the one shared instance and creates it on first use; later calls skip the lock
        /// once the field is set.
        /// </summary>
        public static PT_HVAC_DDC470_IXLETRO_OA_COOLING_V124 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // The second null test is needed because another thread may have created the
                    // instance while this one waited for the lock; without it two instances could
                    // be built.
                    if (_instance == null)
                        _instance = new PT_HVAC_DDC470_IXLETRO_OA_COOLING_V124();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Private, so Instance() is the only way to get an object of this type.
        /// </summary>
        private PT_HVAC_DDC470_IXLETRO_OA_COOLING_V124()
        {
            //폴링데이터
            _polling = new List<PollingItem>();
            // Function 3 (Modbus read holding registers) for 120 registers covers addresses 200
            // through 319; its reply is 120 * 2 + 5 = 245 bytes, the length CheckRecvData expects
            // for this block.
            _polling.Add(new PollingItem { Index = 1, Function = 3, StartAddress = 200, Quantity = 120 });
            // Covers 320 through 440, so together the two blocks span every address this class
            // decodes; the expected reply is 121 * 2 + 5 = 247 bytes.
            _polling.Add(new PollingItem { Index = 2, Function = 3, StartAddress = 320, Quantity = 121 });

            //맵매니지먼트
            _mi = new List<MeasurementItem>();
            // The two control items have UseSettingValue set, so SummaryTrendData reads their
            // setpoints from 274 and 275, and the Excel sheet and printout give each of them two
            // columns, setting and measure.
            _mi.Add(new MeasurementItem { Address = 246, Name = Res2Str("control_temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 274, UseSettingValue = true });
            _mi.Add(new MeasurementItem { Address = 247, Name = Res2Str("control_humi"), Unit = "%", Multiply = 0.1, SettingAddress = 275, UseSettingValue = true });

            // CheckUsing items are trend-logged only while register UseAddress equals 1, which
            // GetControllingString shows as "used" for 346–350; each temperature/humidity pair
            // shares one enable register. SettingAddress 200 is not read for these items because
            // UseSettingValue is false.
            _mi.Add(new MeasurementItem { Address = 213, Name = Res2Str("ra_temp"), Unit = "℃", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false, UseAddress = 346, UseValue = 1, CheckUsing = true });
            _mi.Add(new MeasurementItem { Address = 214, Name = Res2Str("ra_humi2"), Unit = "%", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false, UseAddress = 346, UseValue = 1, CheckUsing = true });
            _mi.Add(new MeasurementItem { Address = 229, Name = Res2Str("oa_temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false, UseAddress = 347, UseValue = 1, CheckUsing = true });
            _mi.Add(new MeasurementItem { Address = 230, Name = Res2Str("oa_humi"), Unit = "%", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false, UseAddress = 347, UseValue = 1, CheckUsing = true });
            _mi.Add(new MeasurementItem { Address = 231, Name = Res2Str("ea_temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false, UseAddress = 348, UseValue = 1, CheckUsing = true });
            _mi.Add(new MeasurementItem { Address = 232, Name = Res2Str("ea_humi"), Unit = "%", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false, UseAddress = 348, UseValue = 1, CheckUsing = true });
            _mi.Add(new MeasurementItem { Address = 233, Name = Res2Str("mix_temp"), Unit = "℃", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false, UseAddress = 349, UseValue = 1, CheckUsing = true });
            _mi.Add(new MeasurementItem { Address = 234, Name = Res2Str("mix_humi"), Unit = "%", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false, UseAddress = 349, UseValue = 1, CheckUsing = true });
            _mi.Add(new MeasurementItem { Address = 235, Name = Res2Str("sa_temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false, UseAddress = 350, UseValue = 1, CheckUsing = true });
            _mi.Add(new MeasurementItem { Address = 236, Name = Res2Str("sa_humi"), Unit = "%", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false, UseAddress = 350, UseValue = 1, CheckUsing = true });
        }

        /// <summary>
        /// Builds one change-log line in the form "&lt;itemName&gt; &lt;changed&gt; : &lt;value
        /// text&gt;" from the written register address and its new value. An address not listed, or
        /// a value outside the listed choices of an address, leaves the result as the empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string controllingString = string.Empty;

            switch (address)
            {
                // Plain numeric settings where 0 means unused; for example address 263 with value
                // 0 gives "... : <unused>", and value 5 with unit "℃" gives "... : 5℃".
                case 263:
                case 264:
                case 265:
                case 266:
                case 267:
                case 268:
                case 270:
                case 272:
                case 319:
                case 320:
                case 321:
                case 322:
                case 323:
                case 324:
                case 325:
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
                case 336:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Here -20.1 is the unused marker; the test is an exact double comparison, so only
                // that exact value gets the unused text and every other value is printed with its
                // unit.
                case 337:
                case 338:
                case 439:
                    if (value == -20.1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Same pattern with -0.1 as the unused marker.
                case 339:
                case 340:
                    if (value == -0.1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // These addresses have no marker value, so the number is always printed followed
                // by its unit.
                case 274:
                case 275:
                case 276:
                case 277:
                case 278:
                case 279:
                case 280:
                case 281:
                case 282:
                case 283:
                case 284:
                case 341:
                case 342:
                case 343:
                case 344:
                case 373:
                case 374:
                case 375:
                case 376:
                case 377:
                case 378:
                case 379:
                case 380:
                case 381:
                case 382:
                case 383:
                case 384:
                case 385:
                case 386:
                case 387:
                case 388:
                case 389:
                case 390:
                case 393:
                case 394:
                case 395:
                case 397:
                case 398:
                case 399:
                case 400:
                case 401:
                case 402:
                case 403:
                case 404:
                case 405:
                case 406:
                case 407:
                case 408:
                case 409:
                case 410:
                case 411:
                case 412:
                case 413:
                case 414:
                case 419:
                case 424:
                case 425:
                case 426:
                case 427:
                case 440:
                    controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // From here on, addresses hold coded choices; a value not listed for its address
                // produces no text, e.g. address 269 with value 2 returns an empty string.
                case 269:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("interlock2"));
                    break;
                case 271:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
                case 273:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("constant_temp"));
                    else if (value == 3)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("oa_cooling"));
                    break;
                // Values 1 to 4 print the number followed directly by the step text, with no space
                // because of "{2}{3}", e.g. 3 gives "... : 3<step>"; 5 and 6 name the proportional
                // modes.
                case 285:
                case 286:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    else if (value == 2)
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    else if (value == 3)
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    else if (value == 4)
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    else if (value == 5)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    break;
                case 287:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    else if (value == 2)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 3)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    break;
                case 288:
                case 289:
                case 290:
                    // Any non-zero value gives integral_shift, not just 1.
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                case 291:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_defrost"));
                    break;
                // Addresses 346–350 are the enable registers that TrendDataLogging compares with
                // UseValue to gate the sensor pairs.
                case 292:
                case 294:
                case 346:
                case 347:
                case 348:
                case 349:
                case 350:
                case 437:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 293:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;
                case 260:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("interlock2"));
                    else if (value == 2)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mixing"));
                    break;
                // Selects which sensor is used; the five choices follow the order of the sensor
                // items in the constructor.
                case 345:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ra_sensor"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("oa_sensor"));
                    else if (value == 2)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ea_sensor"));
                    else if (value == 3)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mix_sensor"));
                    else if (value == 4)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sa_sensor"));
                    break;
                // Output assignment codes 0 to 16; 12 and 13 join the dp text and a fan text with
                // no separator, and 16 prints the literal BMS.
                case 365:
                case 366:
                case 367:
                case 368:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_prop"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_prop"));
                    else if (value == 2)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi_prop"));
                    else if (value == 3)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_prop"));
                    else if (value == 4)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidity_prop"));
                    else if (value == 5)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("oa_damper2"));
                    else if (value == 6)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("exhaust_damper"));
                    else if (value == 7)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ra_damper2"));
                    else if (value == 8)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sa_damper2"));
                    else if (value == 9)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mix_damper"));
                    else if (value == 10)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sa_fan"));
                    else if (value == 11)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ea_fan"));
                    else if (value == 12)
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), Res2Str("dp"), Res2Str("sa_fan"));
                    else if (value == 13)
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), Res2Str("dp"), Res2Str("ea_fan"));
                    else if (value == 14)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pre_cooling2"));
                    else if (value == 15)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pre_heating2"));
                    else if (value == 16)
                        controllingString = string.Format("{0} {1} : BMS", itemName, Res2Str("changed"));
                    break;
                case 369:
                case 370:
                case 371:
                case 372:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("oa_operation"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("normal_op"));
                    else if (value == 2)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto_run"));
                    break;
                // Each text is followed by a letter N or A; value 1 is tested after 4, but the
                // branches exclude each other, so order does not change the result.
                case 351:
                case 352:
                case 353:
                case 354:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 2)
                        controllingString = string.Format("{0} {1} : {2}N", itemName, Res2Str("changed"), Res2Str("oa_temper"));
                    else if (value == 3)
                        controllingString = string.Format("{0} {1} : {2}N", itemName, Res2Str("changed"), Res2Str("sa_temper"));
                    else if (value == 4)
                        controllingString = string.Format("{0} {1} : {2}A", itemName, Res2Str("changed"), Res2Str("oa_temper"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}A", itemName, Res2Str("changed"), Res2Str("oa_humi"));
                    else if (value == 5)
                        controllingString = string.Format("{0} {1} : {2}A", itemName, Res2Str("changed"), Res2Str("ra_temp"));
                    else if (value == 6)
                        controllingString = string.Format("{0} {1} : {2}A", itemName, Res2Str("changed"), Res2Str("ra_humi2"));
                    else if (value == 7)
                        controllingString = string.Format("{0} {1} : {2}A", itemName, Res2Str("changed"), Res2Str("mix_temp"));
                    else if (value == 8)
                        controllingString = string.Format("{0} {1} : {2}A", itemName, Res2Str("changed"), Res2Str("sa_temper"));
                    else if (value == 9)
                        controllingString = string.Format("{0} {1} : {2}A", itemName, Res2Str("changed"), Res2Str("sa_humi"));
                    else if (value == 10)
                        controllingString = string.Format("{0} {1} : {2}A", itemName, Res2Str("changed"), Res2Str("dp1"));
                    else if (value == 11)
                        controllingString = string.Format("{0} {1} : {2}A", itemName, Res2Str("changed"), Res2Str("dp2"));
                    else if (value == 12)
                        controllingString = string.Format("{0} {1} : {2}A", itemName, Res2Str("changed"), Res2Str("inlet_temper"));
                    else if (value == 13)
                        controllingString = string.Format("{0} {1} : {2}A", itemName, Res2Str("changed"), Res2Str("outlet_temper"));
                    else if (value == 14)
                        controllingString = string.Format("{0} {1} : {2}N", itemName, Res2Str("changed"), Res2Str("pre_temper"));
                    break;
                case 391:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
                    else if (value == 2)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    break;
                case 392:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temp_cycle"));
                    else if (value == 3)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("t_c_i"));
                    break;
                case 396:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("prohibit"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("permit"));
                    break;
                // The literal labels here are the same ones CheckWarningData uses for register 415
                // when naming alarm bit 0.
                case 415:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : S/F", itemName, Res2Str("changed"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : PUMP1", itemName, Res2Str("changed"));
                    else if (value == 2)
                        controllingString = string.Format("{0} {1} : FAN1", itemName, Res2Str("changed"));
                    break;
                // Matches the labels CheckWarningData uses for register 416 when naming alarm bit
                // 1.
                case 416:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : E/F", itemName, Res2Str("changed"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : PUMP2", itemName, Res2Str("changed"));
                    else if (value == 2)
                        controllingString = string.Format("{0} {1} : FAN2", itemName, Res2Str("changed"));
                    break;
                case 417:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dp"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : WFS", itemName, Res2Str("changed"));
                    break;
                case 418:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("smoke_control"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("rp"));
                    break;
                case 433:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("smoke_control"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("oa_cooling"));
                    break;
                case 435:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_priority"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater_priority"));
                    break;
                case 436:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("stop2"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("run"));
                    break;
                // Matches the water_supply/dehumi texts that CheckWarningData picks from register
                // 438 for alarm bit 18.
                case 438:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("water_supply"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
            }

            // Addresses with no case fall through to here and return the empty string set at the
            // start.
            return controllingString;
        }

        /// <summary>
        /// Fills items with one entry per set bit of the two alarm words at 260 and 261 and returns
        /// the entry count, 0 to 32, or -1 when no list is given. Bit n of 260 becomes key n and
        /// bit n of 261 becomes key 16 + n. Clearing first keeps Add from throwing on keys left
        /// from a previous call.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            //통신데이터 처리
            string dryingName = string.Empty;
            // The label for alarm bit 0 depends on register 415 (0, 1 or 2); any other value
            // leaves the label empty, but the entry is still added when the bit is set.
            int temp = CalAddress.mGetConverterAddrToUInt16(data, 415);
            if (temp == 0)
                dryingName = "S/F";
            else if (temp == 1)
                dryingName = "PUMP1";
            else if (temp == 2)
                dryingName = "FAN1";
            else
                dryingName = string.Empty;

            string pumpName = string.Empty;
            // Register 416 picks the label for alarm bit 1 in the same way.
            temp = CalAddress.mGetConverterAddrToUInt16(data, 416);
            if (temp == 0)
                pumpName = "E/F";
            else if (temp == 1)
                pumpName = "PUMP2";
            else if (temp == 2)
                pumpName = "FAN2";
            else
                pumpName = string.Empty;

            string waterTypeName = string.Empty;
            // Register 438 picks the label for bit 2 of the second alarm word.
            temp = CalAddress.mGetConverterAddrToUInt16(data, 438);
            if (temp == 0)
                waterTypeName = Res2Str("water_supply");
            else if (temp == 1)
                waterTypeName = Res2Str("dehumi");
            else
                waterTypeName = string.Empty;
            

            // Example: register 260 = 0x0005 with 261 = 0 sets bits 0 and 2, giving keys 0 (the
            // 415-based label) and 2 (comp1), and the method returns 2.
            temp = CalAddress.mGetConverterAddrToUInt16(data, 260); //1
            if ((temp & 0x01) > 0)
                items.Add(0, dryingName);
            if ((temp >> 1 & 0x01) > 0)
                items.Add(1, pumpName);
            if ((temp >> 2 & 0x01) > 0) //7
                items.Add(2, Res2Str("comp1"));
            if ((temp >> 3 & 0x01) > 0) //8
                items.Add(3, Res2Str("comp2"));
            if ((temp >> 4 & 0x01) > 0) //9
                items.Add(4, Res2Str("comp3"));
            if ((temp >> 5 & 0x01) > 0) //10
                items.Add(5, Res2Str("comp4"));
            if ((temp >> 6 & 0x01) > 0) //11
                items.Add(6, Res2Str("ra_temp_sensor"));
            if ((temp >> 7 & 0x01) > 0) //12
                items.Add(7, Res2Str("ra_humi_sensor"));
            if ((temp >> 8 & 0x01) > 0) //13
                items.Add(8, Res2Str("oa_temper_sensor"));
            if ((temp >> 9 & 0x01) > 0) //14
                items.Add(9, Res2Str("oa_humi_sensor"));
            if ((temp >> 10 & 0x01) > 0) //15
                items.Add(10, Res2Str("ea_temper_sensor"));
            if ((temp >> 11 & 0x01) > 0) //16
                items.Add(11, Res2Str("ea_humi_sensor"));
            if ((temp >> 12 & 0x01) > 0) //17
                items.Add(12, Res2Str("mix_temp_sensor"));
            if ((temp >> 13 & 0x01) > 0) //18
                items.Add(13, Res2Str("mix_humi_sensor"));
            if ((temp >> 14 & 0x01) > 0) //19
                items.Add(14, Res2Str("sa_temper_sensor"));
            if ((temp >> 15 & 0x01) > 0) //20
                items.Add(15, Res2Str("sa_humi_sensor"));

            // Second alarm word: bit n is stored under key 16 + n, so keys never collide with
            // those of the first word.
            temp = CalAddress.mGetConverterAddrToUInt16(data, 261); //2
            if ((temp & 0x01) > 0)
                items.Add(16, Res2Str("heaters"));    // 21
            if ((temp >> 1 & 0x01) > 0)
                items.Add(17, Res2Str("humidifier")); // 22
            if ((temp >> 2 & 0x01) > 0)
                items.Add(18, waterTypeName);
            if ((temp >> 3 & 0x01) > 0)
                items.Add(19, Res2Str("water_level_meter_check"));
            if ((temp >> 4 & 0x01) > 0)
                items.Add(20, Res2Str("water_supply"));
            if ((temp >> 5 & 0x01) > 0)
                items.Add(21, Res2Str("rp"));
            if ((temp >> 6 & 0x01) > 0)
                items.Add(22, Res2Str("low_temper"));
            if ((temp >> 7 & 0x01) > 0)
                items.Add(23, Res2Str("high_temper"));
            if ((temp >> 8 & 0x01) > 0)
                items.Add(24, Res2Str("low_humi"));
            if ((temp >> 9 & 0x01) > 0)
                items.Add(25, Res2Str("high_humi"));
            if ((temp >> 10 & 0x01) > 0)
                items.Add(26, Res2Str("defrost1_hp"));
            if ((temp >> 11 & 0x01) > 0)
                items.Add(27, Res2Str("defrost2_hp"));
            if ((temp >> 12 & 0x01) > 0)
                items.Add(28, Res2Str("ai1_sensor"));
            if ((temp >> 13 & 0x01) > 0)
                items.Add(29, Res2Str("ai2_sensor"));
            if ((temp >> 14 & 0x01) > 0)
                items.Add(30, Res2Str("ai3_sensor"));
            if ((temp >> 15 & 0x01) > 0)
                items.Add(31, Res2Str("ai4_sensor"));

            return items.Count();
        }

        /// <summary>
        /// Tests mask 0x02 on the byte after the start of register 246; this is the same register,
        /// with bit index 1, that RunControl passes to ChangeBit.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int temp = CalAddress.mGetConverterAddressPos(246);
            if ((data[temp + 1] & 0x02) > 0) //RUN,온도
                    return true;

            return false;
        }

        /// <summary>
        /// Checks the four bytes from the start of register 260, which are registers 260 and 261,
        /// the alarm words CheckWarningData decodes; any set bit in either word reports a warning.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int temp = CalAddress.mGetConverterAddressPos(260); //1,2,3,4
            if (data[temp] > 0 || data[temp + 1] > 0 || data[temp + 2] > 0 || data[temp + 3] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds one sample per measurement item to the controller's trend accumulation. The trend
        /// index is the item's position in _mi, matching the index used by SummaryTrendData and
        /// GetTrendDataItems.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            int trenIndex = 0;
            foreach (MeasurementItem cell in _mi)
            {
                if (cell.CheckUsing)
                {
                    // Example: if register 347 reads 0, the outside-air pair at indexes 4 and 5 is
                    // skipped for this poll, while every other item is still accumulated.
                    if (controller.recent_data[cell.UseAddress - 200] == cell.UseValue)
                    {
                        // AccumTrend gets the register's offset from 200 (246 becomes 46), while
                        // StatTrendData below is given the address itself.
                        AccumTrend(controller, cell.Address - 200, cell.Multiply, trenIndex);
                    }
                }
                else
                {
                    AccumTrend(controller, cell.Address - 200, cell.Multiply, trenIndex);
                }

                // Increments for skipped items too, so each item keeps the same index whether or
                // not it was logged.
                trenIndex++;
            }
        }

        /// <summary>
        /// Turns the accumulated samples into one TrendLogItems record, with one entry per item in
        /// _mi order. It then empties the logging buffer and restarts the interval clock, so the
        /// next summary covers only samples taken after this call.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems item = new TrendLogItems(controller);
            int trenIndex = 0;
            foreach (MeasurementItem cell in _mi)
            {
                double settingValue = 0;
                if (cell.UseSettingValue == true)
                    settingValue = controller.recent_data[cell.SettingAddress - 200] * 0.1;

                StatTrendData(controller, item, cell.Address, trenIndex, MultiplyToRoundNumber(cell.Multiply), settingValue, cell.UseSettingValue);
                trenIndex++;
            }
            // Clearing the buffer and setting the new start time come only after every item has
            // been summarised.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return item;
        }

        /// <summary>
        /// Writes one controller's block into the daily sheet, starting at column datum, then
        /// advances datum by the block width: 2 columns for each of the two setting items and 1 for
        /// each of the other ten, 14 in all. On any exception it returns false, and datum is left
        /// as it was because the advance comes after both writes.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                foreach (var cell in _mi)
                {
                    if (cell.UseSettingValue)
                        datum += 2;
                    else
                        datum += 1;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Draws the header and grid for one controller block; datum is a column number. Row 4
        /// holds the controller name, row 5 the item names, row 6 the setting/measure captions, and
        /// data rows begin at row 7 for DAILY_REPORT_TOTAL_RECORD_COUNT rows.
        /// </summary>
        protected void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int temp = 0;
            string address;
            int offsetTotalRow = 0;
            // Despite its name, offsetTotalRow counts the block's columns, 14 here; minus one it
            // gives the last column's offset, so with datum 2 the block spans columns 2 to 15.
            foreach (MeasurementItem cell in _mi) { offsetTotalRow += cell.UseSettingValue == true ? 2 : 1; }
            offsetTotalRow--;
            temp = datum + offsetTotalRow;
            address = ExcelCellBase.GetAddress(4, datum, 4, temp);
            ws.Cells[address].Merge = true;
            
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);
            temp = datum;
            foreach (MeasurementItem cell in _mi)
            {
                if (cell.UseSettingValue)
                {
                    // A setting item's name is merged over two columns, and temp moves one extra
                    // column to pass the second one.
                    address = ExcelCellBase.GetAddress(5, temp, 5, temp + 1);
                    temp++;
                }
                else
                    address = ExcelCellBase.GetAddress(5, temp, 5, temp);
                ws.Cells[address].Merge = true;

                SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, cell.Name);
                temp++;
            }

            temp = datum;
            foreach (MeasurementItem cell in _mi)
            {
                if (cell.UseSettingValue)
                {
                    // For setting items the setting column comes before the measure column; the
                    // data writer and PrintLogData use the same order.
                    address = ExcelCellBase.GetAddress(6, temp);
                    SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(temp).Width = 9;
                    temp++;
                }

                address = ExcelCellBase.GetAddress(6, temp);
                SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(temp).Width = 9;
                temp++;
            }

            temp = datum + offsetTotalRow;
            // Thin box around the whole block, from row 4 down to the last data row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, temp),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, temp), ExcelBorderStyle.Thin);

            temp = datum + offsetTotalRow;
            address = ExcelCellBase.GetAddress(5, datum,
                5, temp);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            temp = datum;
            temp += offsetTotalRow;
            address = ExcelCellBase.GetAddress(6, datum,
                6, temp);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Dotted line right of the block's first column; item 0 is a setting item, so this
            // separates its setting and measure columns.
            temp = datum;
            address = ExcelCellBase.GetAddress(6, temp,
                6 + DAILY_REPORT_TOTAL_RECORD_COUNT, temp);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;


            // Starting one column left means that adding an item's width lands on that item's last
            // column, which gets a thin right border from row 5 to the bottom; for setting items
            // its left border is made dotted, splitting setting from measure.
            temp = datum - 1;
            foreach (var cell in _mi)
            {
                if (cell.UseSettingValue == true)
                    temp += 2;
                else
                    temp += 1;

                address = ExcelCellBase.GetAddress(5, temp,
                    6 + DAILY_REPORT_TOTAL_RECORD_COUNT, temp);
                ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

                if (cell.UseSettingValue == true)
                    ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            }
            
            temp = datum + offsetTotalRow;
            // Only DAILY_REPORT_TOTAL_RECORD_COUNT - 1 rows get dotted bottoms (rows 7 to 5 +
            // count); the last data row's bottom edge comes from the thin box drawn above.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum,
                    i + 7, temp);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// The local datum advances by the same 2-or-1 widths as the layout, so each item's values
        /// land under its own header columns.
        /// </summary>
        protected void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            foreach (MeasurementItem cell in _mi)
            {
                ExcelPrintLogValues(ws, logValues, cell.Address, datum, cell.UseSettingValue);
                if (cell.UseSettingValue == true)
                    datum += 2;
                else
                    datum += 1;
            }
        }

        /// <summary>
        /// Builds the export description for one controller: one group titled with its name and one
        /// entry per item in _mi order. Setting items get a second sub-item whose flag is true to
        /// mark the setpoint series.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup etc = new ExcelTrendGroup();
            etc.GroupTitle = controller.Name;
            foreach (var cell in _mi)
            {
                ExcelTrenditems item;
                if (cell.UseSettingValue)
                {
                    item = new ExcelTrenditems(cell.Name,
                    new ExcelTrenditem(Res2Str("measure"), cell.Address, false),
                    new ExcelTrenditem(Res2Str("setting"), cell.Address, true)
                    );
                }
                else
                {
                    item = new ExcelTrenditems(cell.Name,
                    new ExcelTrenditem(Res2Str("measure"), cell.Address, false)
                    );
                }

                etc.list.Add(item);
            }

            return etc;
        }

        /// <summary>
        /// Names are added in _mi order, so a list position is the same trend index used for
        /// logging and by GetTrendDataItemAddress; returns -1 when no list is given.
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

        public ushort GetTrendDataItemAddress(int index)
        {
            // Any index of 12 or more gets the 0xFFFF marker instead of an address.
            if (_mi.Count <= index)
                return 0xFFFF;

            return _mi[index].Address;
        }

        /// <summary>
        /// A table with a single block reports -1; this table has two, so the result is 2.
        /// </summary>
        public int GetPollingDataCount()
        {
            return _polling.Count == 1 ? -1 : _polling.Count;
        }

        /// <summary>
        /// Builds the request for block index; an index past the table's end yields null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            if (index < _polling.Count)
                return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);

            return null;
        }

        /// <summary>
        /// Checks a reply against the block expected next, chosen by DataBufferingCount. The length
        /// must be Quantity * 2 + 5 (address, function and byte-count bytes, two bytes per
        /// register, two check bytes), i.e. 245 for the first block and 247 for the second. It
        /// returns true only when the second block arrives whole; any wrong length clears the
        /// buffer and returns false, so a partial set is dropped.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            int packet_length = (_polling[controller.DataBufferingCount].Quantity * 2) + 5;
            // The first reply is buffered from byte 0 with its three-byte header kept, and length
            // - 2 is passed (243 for a 245-byte reply).
            if (controller.DataBufferingCount == (int)(0))
            {
                //address 200
                if (length == packet_length)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == packet_length)
                {
                    // A later reply is buffered from byte 3, past its address, function and
                    // byte-count header, so that header is not copied again.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }

            return false;
        }

        /// <summary>
        /// 100 units per setting item and 50 per other item; with this list that is 2 * 100 + 10 *
        /// 50 = 700, the width PrintLogData uses for its title row.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int pageWidth = 0;
            foreach (MeasurementItem cell in _mi)
            {
                if (cell.UseSettingValue == true)
                    pageWidth += 100;
                else
                    pageWidth += 50;

            }

            return pageWidth;
        }

        /// <summary>
        /// Prints one controller's log page: the title at y 70 (30 high), item names at y 100,
        /// setting/measure captions at y 120, and values from y 140. Column widths are the same
        /// 100/50 that GetPrintPageWidth sums, and the leftOffset parameter is moved right by each
        /// item's width, so each PrintLogDataItem call gets its own column edge.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int tempOffset = 0, topOffset = 70;
            
            int pageWidth = GetPrintPageWidth();
            int rowWidthForNormal = 50;
            int rowWidthForSetting = rowWidthForNormal * 2;
            int rowHeight = 20;
            int titleRowHeight = 30;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, titleRowHeight, mSFAlignmentCenter);
            topOffset = topOffset + titleRowHeight;

            foreach (var cell in _mi)
            {
                if (cell.UseSettingValue == true)
                {
                    DrawTextWithRect(cell.Name, g, mNormalFont, leftOffset + tempOffset, topOffset, rowWidthForSetting, rowHeight, mSFAlignmentCenter);
                    tempOffset += rowWidthForSetting;
                }
                else
                {
                    DrawTextWithRect(cell.Name, g, mNormalFont, leftOffset + tempOffset, topOffset, rowWidthForNormal, rowHeight, mSFAlignmentCenter);
                    tempOffset += rowWidthForNormal;
                }
            }

            topOffset = topOffset + rowHeight;
            tempOffset = 0;
            foreach (var cell in _mi)
            {
                if (cell.UseSettingValue == true)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + tempOffset, topOffset, rowWidthForNormal, rowHeight, mSFAlignmentCenter);
                    tempOffset += rowWidthForNormal;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + tempOffset, topOffset, rowWidthForNormal, rowHeight, mSFAlignmentCenter);
                    tempOffset += rowWidthForNormal;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + tempOffset, topOffset, rowWidthForNormal, rowHeight, mSFAlignmentCenter);
                    tempOffset += rowWidthForNormal;
                }
            }

            topOffset = topOffset + rowHeight;
            int contentTopOffset = topOffset;
            foreach (var cell in _mi)
            {
                // Each item is printed with its register address, its setting flag and the page
                // number.
                PrintLogDataItem(g, cell.Address, logValues, leftOffset, topOffset, cell.UseSettingValue, PageNo);
                if (cell.UseSettingValue == true)
                    leftOffset += rowWidthForSetting;
                else
                    leftOffset += rowWidthForNormal;
            }
        }

        /// <summary>
        /// The view is initialised before it is returned, so callers receive it ready to show.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view = new DV_HVAC_DDC470_IXLETRO_OA_COOLING_V124(controller);
            view.InitializeUI();

            return view;
        }

        #region ControllerItem
        /// <summary>
        /// The list tile shows two values, control temperature and control humidity; the third and
        /// fourth value slots get empty names and units.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            return new XControls.ControllerItem(
                controller.ConverterID,
                controller.ID,
                controller.Name,
                Res2Str("control_temper"), "℃",
                Res2Str("control_humi"), "%",
                "", "",
                "", "",
                2, false, false, false);
        }

        /// <summary>
        /// With no reply, the tile's data is reset instead of being updated from a packet.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Values are read as signed 16-bit numbers and scaled by 0.1 with one decimal, so a raw
        /// 235 shows "23.5℃" and a raw -15 shows "-1.5℃". IsRunning and IsWarning are copied from
        /// the controller, not recomputed from this packet.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            short temp = CalAddress.mGetConverterAddrToInt16(packet, 246);    //온도
            item.Value1Current = string.Format("{0:F1}℃", temp * 0.1);

            temp = CalAddress.mGetConverterAddrToInt16(packet, 247);    //습도
            item.Value2Current = string.Format("{0:F1}%", temp * 0.1);

            item.IsShowValue1 = true;
            item.IsShowValue2 = true;
            item.IsShowValue3 = false;
            item.IsShowValue4 = false;
            item.ShowDefrosting = true;
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Set to true because this method only runs with a received packet;
            // NoReplyForControllerItem handles the missing-reply case.
            item.IsConnected = true;

            temp = CalAddress.mGetConverterAddrToInt16(packet, 259);    // 자동모드,Anti_Freezing1,Anti_Freezing2,제상 있음
            // Defrosting is shown when bit 1 or bit 2 of register 259 is set; for example 0x0004
            // gives true and 0x0001 gives false.
            item.IsDefrosting = ((temp >> 1 & 0x01) > 0) || ((temp >> 2 & 0x01) > 0);
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region Control
        public void RunControl(Controller controller, bool bRun)
        {
            // Asks the manager to change register 246 with bit index 1, the same bit that
            // CheckControllerIsRunning reads; "Run" and "Stop" are passed as the texts for the two
            // states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 246, 1, bRun, "Run", "Stop");
        }
        #endregion

        #region SetClock
        public void SetClock(Controller controller)
        {
            DateTime dt = DateTime.Now;
            // Writes six registers from address 200 in the order hour, minute, second, day, month,
            // year minus 2000; at 14:05:09 the first three values are 14, 5 and 9.
            byte[] send_data = GetFC16Packet(controller.ID, 200, new int[] { dt.Hour, dt.Minute, dt.Second, dt.Day, dt.Month, dt.Year - 2000 });
            // When no packet is built, nothing is queued.
            if (send_data == null)
                return;

            XProtocolManager.Instance().SetCommandForController(controller, send_data, send_data.Length);
        }
        #endregion

        #region Additio Data
        /// <summary>
        /// Only the two listed protocol keys get a MainDisplay entry of 0; other controllers get
        /// none, so GetAdditionalData returns an empty string for them until SetAdditionalData
        /// stores a value.
        /// </summary>
        public override void InitAdditionalData(Controller controller)
        {
            if (controller.ProtocolKey == "HVDDC470GAYOONOACOOLINGV124001" || controller.ProtocolKey == "HVDDC470GAYOONOACOOLINGV130001")
            {
                UpdateDictionaryValue(controller.additional_List, "MainDisplay", 0);    //자동
            }
        }

        /// <summary>
        /// MainDisplay is converted to int before storing, so a number given as text or as another
        /// numeric type is kept as int; other keys are stored as given. An existing key is
        /// overwritten and a new key is added.
        /// </summary>
        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            object temp = data;
            switch (key)
            {
                case "MainDisplay":
                    temp = Convert.ToInt32(data);
                    break;
            }

            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = temp;
            else
                controller.additional_List.Add(key, temp);
        }

        /// <summary>
        /// Only MainDisplay is returned as text (its int value); any other key, even one that is
        /// stored, and any missing key give the empty string.
        /// </summary>
        public override string GetAdditionalData(Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                object temp = controller.additional_List[key];
                switch (key)
                {
                    case "MainDisplay":
                        return Convert.ToInt32(temp).ToString();
                }
            }

            return string.Empty;
        }
        #endregion
    }
}
