/*
 * Translates one controller's register map for a polled process protocol: it polls two
 * holding-register blocks, decodes status and alarm bits, and builds setting-change messages,
 * panel tiles, trend data, daily Excel sheets and printed log pages. The private constructor fills
 * two tables that most other members read: _polling, the read requests, and _mi, the seven
 * measurement items in display order. Every column layout (Excel, print, trend names, trend
 * addresses) walks _mi in the same order, so index i always means the same item everywhere.
 * Callers get the single shared object through Instance().
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Util;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Singleton for this protocol variant, built once by Instance(); the _polling and _mi lists
    /// are filled in the constructor and only read afterwards.
    /// </summary>
    internal class PT_SCStepless_TH_V222 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// volatile so a thread that skips the lock in Instance() never sees a half-built object.
        /// </summary>
        private static volatile PT_SCStepless_TH_V222 _instance;
        
        /// <summary>
        /// Lock object that serializes the first creation in Instance().
        /// </summary>
        private static object syncRoot = new object();

        private PT_SCStepless_TH_V222()
        {
            // Two FC3 reads: block 0 covers registers 200–299 and block 1 covers 300–409. Every
            // address this class decodes falls inside one of them; for example 220–226 and 244–246
            // are in block 0, and 409 is the last register of block 1.
            _polling = new List<PollingItem>();
            _polling.Add(new PollingItem()
            {
                Index = 1,
                Function = 3,
                StartAddress = 200,
                Quantity = 100
            });
            _polling.Add(new PollingItem()
            {
                Index = 2,
                Function = 3,
                StartAddress = 300,
                Quantity = 110
            });

            // The seven trend and report items. Address is the register read, and Multiply scales
            // the raw value (0.1 turns 125 into 12.5). UseSettingValue is false on all of them, so
            // each takes one column or width slot in every layout.
            _mi = new List<MeasurementItem>();
            _mi.Add(new MeasurementItem()
            {
                Address = 220,
                Name = Res2Str("lp"),
                Unit = "bar",
                Multiply = 0.1,
                SettingAddress = 200,
                UseSettingValue = false
            });
            _mi.Add(new MeasurementItem()
            {
                Address = 221,
                Name = Res2Str("hp"),
                Unit = "bar",
                Multiply = 0.1,
                SettingAddress = 200,
                UseSettingValue = false
            });
            _mi.Add(new MeasurementItem()
            {
                Address = 222,
                Name = Res2Str("op"),
                Unit = "bar",
                Multiply = 0.1,
                SettingAddress = 200,
                UseSettingValue = false
            });
            _mi.Add(new MeasurementItem()
            {
                Address = 223,
                Name = Res2Str("discharge"),
                Unit = "℃",
                Multiply = 1,
                SettingAddress = 200,
                UseSettingValue = false
            });
            _mi.Add(new MeasurementItem()
            {
                Address = 224,
                Name = Res2Str("control"),
                Unit = "℃",
                Multiply = 0.1,
                SettingAddress = 200,
                UseSettingValue = false
            });
            _mi.Add(new MeasurementItem()
            {
                Address = 225,
                Name = Res2Str("oil"),
                Unit = "℃",
                Multiply = 1,
                SettingAddress = 200,
                UseSettingValue = false
            });
            _mi.Add(new MeasurementItem()
            {
                Address = 226,
                Name = Res2Str("mp"),
                Unit = "bar",
                Multiply = 1,
                SettingAddress = 200,
                UseSettingValue = false
            });

        }

        /// <summary>
        /// Returns the shared instance and creates it on first use under syncRoot.
        /// </summary>
        public static PT_SCStepless_TH_V222 Instance()
        {
          // Double-Checked Locking pattern 
          if (_instance == null)
          {
            // The second null check inside the lock stops two threads that both passed the outer
            // check from each creating an instance.
            lock (syncRoot)
            {
              // 한개의  thread만 접근을 허용한다.
              if (_instance == null)
                _instance = new PT_SCStepless_TH_V222();
            }
          }

          return _instance;
        }

        /// <summary>
        /// Builds the log text for a setting written to a register, as "itemName changed : text",
        /// from a fixed table of addresses. An address not listed returns an empty string, and so
        /// does a value outside the codes listed for that address. Example: address 274 with value
        /// 1 gives itemName, the "changed" text, then the "auto" text.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
          string one = string.Empty;

          switch (address)
          {
            //Values [unused/value]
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
            case 402:
            case 408:
              // Zero means the setting is off and is shown as the "unused" text; any other value
              // is printed as the number followed by itemUnit.
              if (value == 0)
                one = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
              else
                one = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
              break;
            //Values [ unused/used]
            case 285:
            case 323:
            case 324:
            case 325:
            case 326:
            case 327:
            case 328:
              // Two-state on/off flags. Only 0 and 1 produce text. 323–328 are also the enable
              // flags that UpdateUIForControllerItem reads.
              if (value == 0)
                one = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
              else if (value == 1)
                one = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
              break;

            //Values [XXXXX]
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
              // Plain numeric settings: the value and unit are always printed, with no special
              // code.
              one = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
              break;

            //Values [Press/Temp/Temp_Press]
            case 273:
              // Mode selector: 0 pressure, 1 temper, 2 temper_pressure. UpdateUIForControllerItem
              // uses the same codes to choose the tile layout.
              if (value == 0)
                one = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
              else if (value == 1)
                one = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
              else if (value == 2)
                one = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_pressure"));
              break;
            //Values [Manual/Auto]
            case 274:
              if (value == 0)
                one = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
              else if (value == 1)
                one = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
              break;
            //Values [Sequencial/Runtime]
            case 275:
              if (value == 0)
                one = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial"));
              else if (value == 1)
                one = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("runtime"));
              break;

            //Values[Pressure_Sensor/Record]
            case 279:
            case 280:
              if (value == 0)
                one = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure_sensor"));
              else if (value == 1)
                one = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("record"));
              break;
            //Values[Unit_Cooler/Chiller]
            case 281:
              if (value == 0)
                one = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unit_cooler"));
              else if (value == 1)
                one = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("chiller"));
              break;
            //Values[yd/pw]
            case 282:
              if (value == 0)
                one = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("yd_type"));
              else if (value == 1)
                one = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pw_type"));
              break;
            //Values[On/On/On/Off]
            case 286:
            case 287:
              if (value == 0)
                one = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("on_on"));
              else if (value == 1)
                one = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("on_off"));
              break;

            //Values[Unused/Time/Temper]
            case 296:
              if (value == 0)
                one = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
              else if (value == 1)
                one = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
              else if (value == 2)
                one = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
              break;

            //Values[Unused/value]
            case 321:
            case 322:
              // -50.1 is the "unused" marker for these two registers. It is an exact double
              // comparison, so the caller's scaled value must equal -50.1 exactly.
              if (value == -50.1)
                one = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
              else
                one = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
              break;
            case 401:
              // Same pattern with -1.1 as the marker for register 401.
              if (value == -1.1)
                one = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
              else
                one = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
              break;
            //Values[LP/MP]
            case 329:
              // The option labels here are fixed literals rather than resource strings.
              if (value == 0)
                one = string.Format("{0} {1} : LP(R)", itemName, Res2Str("changed"));
              else if (value == 1)
                one = string.Format("{0} {1} : MP", itemName, Res2Str("changed"));
              break;

            //Values[HP/LP_Temp_Water_Outlet_Temp]
            case 330:
              if (value == 0)
                one = string.Format("{0} {1} : HP(R)", itemName, Res2Str("changed"));
              else if (value == 1)
                one = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("lp_temp_water_outlet_temp"));
              break;
            //Values[Unused/Heater/Natural]
            case 339:
              if (value == 0)
                one = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
              else if (value == 1)
                one = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
              else if (value == 2)
                one = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
              break;
            //Values[Cycle/Input/Cycle_Count/Comp_Run_Time]
            case 340:
              if (value == 0)
                one = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
              else if (value == 1)
                one = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
              else if (value == 2)
                one = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle_count"));
              else if (value == 3)
                one = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
              break;
            //Values[Control Temp/LP/HP)
            case 385:
            case 386:
              if (value == 0)
                one = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("control_temper"));
              else if (value == 1)
                one = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
              else if (value == 2)
                one = string.Format("{0} {1} : HP", itemName, Res2Str("changed"));
              break;
            //Values[Unused/Driving/Always_Used]
            case 404:
              if (value == 0)
                one = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
              else if (value == 1)
                one = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("driving"));
              else if (value == 2)
                one = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always_used"));
              break;
            //Values[-1~35 bar, -1~50 bar]
            case 409:
              // 0 selects control_temper, 1 the LP literal, 2 the HP literal.
              if (value == 0)
                one = string.Format("{0} {1} : -1~35Bar", itemName, Res2Str("changed"));
              else if (value == 1)
                one = string.Format("{0} {1} : -1~50Bar", itemName, Res2Str("changed"));
              break;
          }
          return one;
        }

        /// <summary>
        /// Fills items with one entry per set alarm bit from registers 245 and 246 and returns how
        /// many were added. It returns -1 if items is null. items is cleared first, so the keys
        /// 0–29 never clash.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
          if (items == null)
            return -1;

          items.Clear();

          // Converts the register number to a byte offset in data. The byte at offset+1 supplies
          // keys 0–7 and the byte at offset supplies keys 8–15.
          int realAddress = CalAddress.mGetConverterAddressPos(245);

          if ((data[realAddress + 1] & 0x1) > 0) items.Add(0, Res2Str("air_blow_alarm"));     
          if ((data[realAddress + 1] & 0x2) > 0) items.Add(1, Res2Str("alarm_comp"));             
          if ((data[realAddress + 1] & 0x4) > 0) items.Add(2, Res2Str("lp_input_alarm"));        
          if((data[realAddress + 1] & 0x8) > 0) items.Add(3, Res2Str("hp_input_alarm"));          
          if((data[realAddress + 1] & 0x10) > 0) items.Add(4, Res2Str("int_alarm"));              
          if ((data[realAddress + 1] & 0x20) > 0) items.Add(5, Res2Str("oil_flow_alarm"));        
          if ((data[realAddress + 1] & 0x40) > 0) items.Add(6, Res2Str("oil_level_alarm"));      
          if ((data[realAddress + 1] & 0x80) > 0) items.Add(7, Res2Str("oil_dp_alarm"));

          if ((data[realAddress] & 0x1) > 0) items.Add(8, Res2Str("alarm_rp"));                 
          if ((data[realAddress] & 0x2) > 0) items.Add(9, Res2Str("cf1_alarm"));                  
          if ((data[realAddress] & 0x4) > 0) items.Add(10, Res2Str("cf2_alarm"));               
          if ((data[realAddress] & 0x8) > 0) items.Add(11, Res2Str("cf3_alarm"));                
          if ((data[realAddress] & 0x10) > 0) items.Add(12, Res2Str("cf4_alarm"));               
          if ((data[realAddress] & 0x20) > 0) items.Add(13, Res2Str("lp_unstable_alarm"));        
          if ((data[realAddress] & 0x40) > 0) items.Add(14, Res2Str("hp_alarm"));                 
          if ((data[realAddress] & 0x80) > 0) items.Add(15, Res2Str("dp_alarm"));

          // Second alarm register: keys 16–23 from the byte at offset+1 and 24–29 from the byte at
          // offset.
          realAddress = CalAddress.mGetConverterAddressPos(246);

          if ((data[realAddress + 1] & 0x1) > 0) items.Add(16, Res2Str("lp_sensor_alarm"));      
          if ((data[realAddress + 1] & 0x2) > 0) items.Add(17, Res2Str("hp_sensor_alarm"));      
          if ((data[realAddress + 1] & 0x4) > 0) items.Add(18, Res2Str("op_sensor_alarm"));     
          if ((data[realAddress + 1] & 0x8) > 0) items.Add(19, Res2Str("discharge_sensor_alarm"));  
          if ((data[realAddress + 1] & 0x10) > 0) items.Add(20, Res2Str("control_sensor_alarm"));   
          if ((data[realAddress + 1] & 0x20) > 0) items.Add(21, Res2Str("oil_sensor_alarm"));      

          // Bit 0x40 is labelled by the same recent_data[129] flag that enables trend slot 6 (the
          // "mp" item at 226): check_mp_sensor when it is 1, otherwise check_lp_outdoor_sensor.
          if (controller.recent_data[129] == 1)
          {
            if ((data[realAddress + 1] & 0x40) > 0) items.Add(22, Res2Str("check_mp_sensor"));
          }
          else
          {
            if ((data[realAddress + 1] & 0x40) > 0) items.Add(22, Res2Str("check_lp_outdoor_sensor"));
          }

          if ((data[realAddress + 1] & 0x80) > 0) items.Add(23, Res2Str("check_hp_outdoor_sensor")); 

          if ((data[realAddress] & 0x1) > 0) items.Add(24, Res2Str("discharge_high_temp_alarm"));
          if ((data[realAddress] & 0x2) > 0) items.Add(25, Res2Str("oil_fan_alarm"));
          if ((data[realAddress] & 0x4) > 0) items.Add(26, Res2Str("alarm_low_temper"));               
          if ((data[realAddress] & 0x8) > 0) items.Add(27, Res2Str("alarm_high_temper"));
          if ((data[realAddress] & 0x10) > 0) items.Add(28, Res2Str("mp_alarm"));
          if ((data[realAddress] & 0x20) > 0) items.Add(29, Res2Str("water_flow_alarm"));                  

          return items.Count();
        }

        /// <summary>
        /// Running state is bit 0 of register 244, the same bit RunControl writes.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
          Int16 status = CalAddress.mGetConverterAddrToInt16(data, 244);
          return ((status & 0x1) > 0);
        }

        /// <summary>
        /// Reads the two alarm registers that CheckWarningData decodes bit by bit.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
          Int16 alarm1, alarm2;

          alarm1 = CalAddress.mGetConverterAddrToInt16(data, 245);
          alarm2 = CalAddress.mGetConverterAddrToInt16(data, 246);

          // Any set bit in either alarm register counts as a warning.
          return ((alarm1 != 0) || (alarm2 != 0));
        }

        /// <summary>
        /// Each of recent_data[123] to [129] gates one of trend slots 0–6. A value of 1 accumulates
        /// into the slot, and any other value resets it, so a disabled item's running data is
        /// discarded every cycle.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
          if (controller.recent_data[123] == 1)
            AccumTrend(controller, 20, 0.1, 0);
          else
            InitTrend(controller, 0);

          if (controller.recent_data[124] == 1)
            AccumTrend(controller, 21, 0.1, 1);
          else
            InitTrend(controller, 1);

          if (controller.recent_data[125] == 1)
            AccumTrend(controller, 22, 0.1, 2);
          else
            InitTrend(controller, 2);

          if (controller.recent_data[126] == 1)
            AccumTrend(controller, 23, 0.1, 3);
          else
            InitTrend(controller, 3);

          if (controller.recent_data[127] == 1)
            AccumTrend(controller, 24, 0.1, 4);
          else
            InitTrend(controller, 4);

          if (controller.recent_data[128] == 1)
            AccumTrend(controller, 25, 0.1, 5);
          else
            InitTrend(controller, 5);

          if (controller.recent_data[129] == 1)
            AccumTrend(controller, 26, 0.1, 6);
          else
            InitTrend(controller, 6);

        }

        /// <summary>
        /// Computes statistics for the seven trend addresses 220–226 into slots 0–6. It then
        /// empties the logging buffer and restarts the logging timer, so the next summary covers
        /// only data gathered after this call.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
          Common.TrendLogItems item = new Common.TrendLogItems(controller);

          StatTrendData(controller, item, 220, 0, 1, 0, false);
          StatTrendData(controller, item, 221, 1, 1, 0, false);
          StatTrendData(controller, item, 222, 2, 1, 0, false);
          StatTrendData(controller, item, 223, 3, 1, 0, false);
          StatTrendData(controller, item, 224, 4, 1, 0, false);
          StatTrendData(controller, item, 225, 5, 1, 0, false);
          StatTrendData(controller, item, 226, 6, 1, 0, false);


          // Must follow every StatTrendData call, since those read the buffer that is cleared
          // here.
          controller.ClearLoggingBuffer();
          controller.first_data_logging_time = DateTime.Now;

          return item;
        }

        /// <summary>
        /// Writes one controller's block into the daily sheet at column datum. It then moves datum
        /// past that block, one column per item (two with a setting), so the next controller starts
        /// to its right. With the seven single-column items, datum grows by 7.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
          bool result = false;

          try
          {
            ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
            ExcelPrintDataForDaily(worksheet, datum, log);

            // Setting/Measurement
            foreach (MeasurementItem item in _mi)
            {
              if (item.UseSettingValue)
                datum += 2;
              else
                datum += 1;
            }
          }
          catch
          {
            // On any exception the result is false and datum is left unchanged, because the
            // increment runs after both writes.
            return result;
          }

          return true;
        }

        /// <summary>
        /// Draws the static frame of a controller block. EPPlus GetAddress takes row then column,
        /// so datum and totalRow are column numbers here: row 4 holds the merged controller name,
        /// row 5 the item names, row 6 the setting/measure labels, and data rows run 7 to
        /// 6+DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        protected void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
          if (ws == null)
            return;

          int totalRow = 0;
          string exAddress = string.Empty;
          int iItemCount = 0;
          foreach (var item in _mi)
          {
            iItemCount += ((item.UseSettingValue) ? 2 : 1);
          }
          // iItemCount becomes the offset of the last column: with seven one-column items the
          // block spans datum to datum+6.
          iItemCount--;

          totalRow = datum + iItemCount;
          exAddress = ExcelCellBase.GetAddress(4, datum, 4, totalRow);
          ws.Cells[exAddress].Merge = true;
          SetExcelText(ws, exAddress, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

          totalRow = datum;

          foreach (var item in _mi)
          {
            // For an item with a setting, the pre-increment makes the name cell cover two columns.
            // The ++ below then steps past both.
            exAddress = ExcelCellBase.GetAddress(5, totalRow, 5, ((item.UseSettingValue) ? ++totalRow : totalRow));
            ws.Cells[exAddress].Merge = true;

            SetExcelText(ws, exAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item.Name);
            
            ++totalRow;
          }


          totalRow = datum;
          foreach (var item in _mi)
          {
            // A setting column, when present, comes before the measure column of the same item,
            // matching the print layout.
            if (item.UseSettingValue)
            {
              exAddress = ExcelCellBase.GetAddress(6, totalRow);
              SetExcelText(ws, exAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
              ws.Column(totalRow).Width = 9;
              ++totalRow;
            }

            exAddress = ExcelCellBase.GetAddress(6, totalRow);
            SetExcelText(ws, exAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(totalRow).Width = 9;
            ++totalRow;
          }

          //전체 테두리 박스
          totalRow = datum + iItemCount;
          // Thin box around rows 4 to the last data row across the whole block.
          SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, totalRow), ExcelCellBase.GetAddress((6 + DAILY_REPORT_TOTAL_RECORD_COUNT), datum), ExcelCellBase.GetAddress((6 + DAILY_REPORT_TOTAL_RECORD_COUNT), totalRow), OfficeOpenXml.Style.ExcelBorderStyle.Thin);

          totalRow = datum + iItemCount;
          exAddress = ExcelCellBase.GetAddress(5, datum, 5, totalRow);
          ws.Cells[exAddress].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
          ws.Cells[exAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

          totalRow = datum;
          totalRow += iItemCount;
          exAddress = ExcelCellBase.GetAddress(6, datum, 6, totalRow);
          ws.Cells[exAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

          totalRow = datum;
          exAddress = ExcelCellBase.GetAddress(6, totalRow, (6 + DAILY_REPORT_TOTAL_RECORD_COUNT), totalRow);
          ws.Cells[exAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

          // Starts one column before the block, so after each step totalRow is the last column of
          // the current item. That column gets a thin right edge from row 5 to the last data row,
          // which separates items.
          totalRow = datum - 1;
          foreach (MeasurementItem item in _mi)
          {
            if(item.UseSettingValue)
              totalRow += 2;
            else
              ++totalRow;

            exAddress = ExcelCellBase.GetAddress(5, totalRow, (6 + DAILY_REPORT_TOTAL_RECORD_COUNT), totalRow);
            ws.Cells[exAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            if (item.UseSettingValue)
              ws.Cells[exAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
          }

          totalRow = datum + iItemCount;

          // Dotted lines under data rows 7 to 5+DAILY_REPORT_TOTAL_RECORD_COUNT; the last data row
          // relies on the outer box.
          for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
          {
            exAddress = ExcelCellBase.GetAddress(i + 7, datum, i + 7, totalRow);
            ws.Cells[exAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
          }

        }

        /// <summary>
        /// Writes each item's logged values into its column, starting at datum and advancing the
        /// same way as the layout. Nothing is written if the sheet or the log is null.
        /// </summary>
        protected void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
          if (ws == null)
            return;
          if (logValues == null)
            return;

          foreach (var item in _mi)
          {
            ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);

            if (item.UseSettingValue)
              datum += 2;
            else
              ++datum;
          }
        }

        /// <summary>
        /// Builds an export template with one group per controller and one entry per item. A second
        /// "setting" entry for the same address is added only when UseSettingValue is set.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
          ExcelTrendGroup g = new ExcelTrendGroup();
          g.GroupTitle = controller.Name;

          ExcelTrenditems items =null;
          foreach (MeasurementItem item in _mi)
          {
            if (item.UseSettingValue)
            {
              items = new ExcelTrenditems(item.Name, new ExcelTrenditem(Res2Str("measure"), item.Address, false)
              , new ExcelTrenditem(Res2Str("setting"), item.Address, true));
            }
            else
            {
              items = new ExcelTrenditems(item.Name, new ExcelTrenditem(Res2Str("measure"), item.Address, false));
            }

            g.list.Add(items);
          }
          return g;
        }

        /// <summary>
        /// Returns the item names in _mi order, so position i matches GetTrendDataItemAddress(i).
        /// It returns -1 if the list is null.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
          if (items == null)
            return -1;

          items.Clear();

          foreach (MeasurementItem item in _mi)
          {
            items.Add(item.Name);
          }
          return items.Count();
        }

        /// <summary>
        /// An index at or past the item count returns 65535 instead of an address.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
          if (_mi.Count <= index)
            return 65535;

          return _mi[index].Address;
        }

        /// <summary>
        /// A single polling block is reported as -1; here there are two blocks, so 2 is returned.
        /// </summary>
        public int GetPollingDataCount()
        {
          if (_polling.Count == 1)
            return -1;

          return _polling.Count;
        }

        /// <summary>
        /// index 0 and 1 build the read requests for the two blocks; any higher index gives null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
          if (index < _polling.Count)
            return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);

          return null;
        }


        // Polling 응답 처리를 위한 multiple 처리
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            // A function-3 reply is the data plus 5 bytes: 3 header bytes and a 2-byte CRC. Block
            // 0 (100 registers) therefore expects 205 bytes and block 1 (110 registers) 225.
            // controller.DataBufferingCount selects which block the reply must match.
            int expectLength = (_polling[controller.DataBufferingCount].Quantity * 2) + 5;

            if (controller.DataBufferingCount == 0)
            {
                // The first reply is buffered from byte 0, so the combined buffer keeps one
                // header. Later replies are buffered from byte 3. A length mismatch at any step
                // clears the buffer.
                if (length == expectLength)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == expectLength)
                {
                    controller.BufferingData(packet, 3, length - 3);

                    // true only when a later block arrives with the right length; with two blocks
                    // this is the second reply.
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
        /// Page width in drawing units: 50 per item, or 100 for an item with a setting. Seven items
        /// give 350.
        /// </summary>
        public int GetPrintPageWidth()
        {
          int width = 0;

          foreach (MeasurementItem item in _mi)
          {
            if (item.UseSettingValue)
              width += 100;
            else
              width += 50;
          }

          return width;
        }

        /// <summary>
        /// Draws one controller's columns at leftOffset: the name bar at y=70 (30 high), item names
        /// at y=100, setting/measure labels at y=120, then values from y=140 through
        /// PrintLogDataItem. Widths match GetPrintPageWidth.
        /// </summary>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
          int _keepLeftOffset = 0;
          int _firstPosY = 70;

          int width = GetPrintPageWidth();
          int _width = 50;
          int _total_width = _width * 2;
          int _height = 20;
          int _headerHeight = 30;

          DrawTextWithRect(controller.Name ,g, mControllerNameFont, leftOffset, _firstPosY, width, _headerHeight, mSFAlignmentCenter);

          _firstPosY += _headerHeight;

          foreach (MeasurementItem item in _mi)
          { 
            if (item.UseSettingValue)
            {
              DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + _keepLeftOffset, _firstPosY, _total_width, _height, mSFAlignmentCenter);
              _keepLeftOffset += _total_width;
            }
            else
            {
              DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + _keepLeftOffset, _firstPosY, _width, _height, mSFAlignmentCenter);
              _keepLeftOffset += _width;
            }
          }

          _firstPosY += _height;
          _keepLeftOffset = 0;

          foreach (MeasurementItem item in _mi)
          {
            if (item.UseSettingValue)
            {
              DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + _keepLeftOffset, _firstPosY, _width, _height, mSFAlignmentCenter);
              _keepLeftOffset += _width;
              DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + _keepLeftOffset, _firstPosY, _width, _height, mSFAlignmentCenter);
              _keepLeftOffset += _width;
            }
            else
            {
              DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + _keepLeftOffset, _firstPosY, _width, _height, mSFAlignmentCenter);
              _keepLeftOffset += _width;
            }
          }

          _firstPosY += _height;
          int _dataStartPosY = _firstPosY;

          // leftOffset itself advances here, by the same 50 or 100 used for the headers, so each
          // item's values line up under its header.
          foreach (MeasurementItem item in _mi)
          {
            PrintLogDataItem(g, item.Address, logValues, leftOffset, _firstPosY, item.UseSettingValue, PageNo);

            if (item.UseSettingValue)
              leftOffset += _total_width;
            else
              leftOffset += _width;
          }
        }

        /// <summary>
        /// Creates and initializes the detail view for this variant; each call returns a new view.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
          DetailView.BaseDetailView detailView;

          detailView = new DetailView.DV_SCStepless_TH_V222(controller);
          detailView.InitializeUI();

          return detailView;
        }

        /// <summary>
        /// Initial tile with "lp/setting" and "hp" captions and "-" placeholders.
        /// UpdateUIForControllerItem replaces these once a reply is decoded.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
          return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, String.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting")), "-", Res2Str("hp"), "-", "", "", "", ""
                                              , 2, false, false, false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
          item.InitDataForNoReply();
        }

        /// <summary>
        /// Chooses which tile values to show from the mode register 273 (0 pressure, 1 temper, 2
        /// both). Each value also needs its enable flag: 323 for lp, 324 for hp, 325 for op, 327
        /// for temper. Raw values are scaled by 0.1 and shown with one decimal, so raw 125 shows as
        /// 12.5bar. A mode outside 0–2 leaves the visibility flags as they were and only refreshes
        /// the status fields.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
          byte[] control = new byte[2];
          Int16 capacityControl;
          string title = string.Empty;

          int convertedAddr = CalAddress.mGetConverterAddrToInt16(packet, 273);

          // Pressure mode: slots 3 and 4 are hidden, slot 1 shows lp/setting and slot 2 shows hp.
          if (convertedAddr == 0) //LP/Setting
          {
            item.IsShowValue3 = false;
            item.IsShowValue4 = false;

            //LP Used
            convertedAddr = CalAddress.mGetConverterAddrToInt16(packet, 323);

            if (convertedAddr > 0)
            {
              //Lp - Value[220], Setting[258]
              item.IsShowValue1 = true;
              item.Value1Name = String.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting"));
              item.Value1Current = String.Format("{0:F1}/{1:F1}bar", CalAddress.mGetConverterAddrToInt16(packet, 220) * 0.1, CalAddress.mGetConverterAddrToInt16(packet, 258) * 0.1);
            }
            else
            {
              item.IsShowValue1 = false;
            }

            //Hp(324)
            convertedAddr = CalAddress.mGetConverterAddrToInt16(packet, 324);

            if (convertedAddr > 0)
            {
              //HP - Value[221]
              item.IsShowValue2 = true;
              item.Value2Name = Res2Str("hp");
              item.Value2Current = String.Format("{0:F1}bar", CalAddress.mGetConverterAddrToInt16(packet, 221) * 0.1);
            }
            else
            {
              item.IsShowValue2 = false;
            }
          }
          else if(convertedAddr == 1)//Temper [Cur(224)/Setting(255)] ,
          {
            item.IsShowValue2 = false;
            item.IsShowValue3 = false;
            item.IsShowValue4 = false;

            //Temper
            convertedAddr = CalAddress.mGetConverterAddrToInt16(packet, 327);

            if (convertedAddr > 0)
            {
              //Temper - Value[224], Setting[255]
              item.IsShowValue1 = true;
              item.Value1Name = String.Format("{0}/{1}", Res2Str("temper"), Res2Str("setting"));
              item.Value1Current = String.Format("{0:F1}/{1:F1}℃", CalAddress.mGetConverterAddrToInt16(packet, 224) * 0.1, CalAddress.mGetConverterAddrToInt16(packet, 255) * 0.1);
            }
            else
            {
              item.IsShowValue1 = false;
            }
          }
          else if (convertedAddr == 2) //TempPre [Temper(224), Lp(220), Hp(221), Op(222)]
          {
            //Temper
            convertedAddr = CalAddress.mGetConverterAddrToInt16(packet, 327);

            if (convertedAddr > 0)
            {
              //Temper - Value[224], Setting[256]
              item.IsShowValue1 = true;
              item.Value1Name = String.Format("{0}/{1}", Res2Str("temper"), Res2Str("setting"));
              item.Value1Current = String.Format("{0:F1}/{1:F1}℃", CalAddress.mGetConverterAddrToInt16(packet, 224) * 0.1, CalAddress.mGetConverterAddrToInt16(packet, 256) * 0.1);
            }
            else
            {
              item.IsShowValue1 = false;
            }

            //Press
            convertedAddr = CalAddress.mGetConverterAddrToInt16(packet, 323);

            if (convertedAddr > 0)
            {
              //LP - Value[220], Setting[260]
              item.IsShowValue2 = true;
              item.Value2Name = String.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting"));
              item.Value2Current = String.Format("{0:F1}/{1:F1}bar", CalAddress.mGetConverterAddrToInt16(packet, 220) * 0.1, CalAddress.mGetConverterAddrToInt16(packet, 260) * 0.1);
            }
            else
            {
              item.IsShowValue2 = false;
            }

            //HP
            convertedAddr = CalAddress.mGetConverterAddrToInt16(packet, 324);

            if (convertedAddr > 0)
            {
              //HP - Value[221]
              item.IsShowValue3 = true;
              item.Value3Name = Res2Str("hp");
              item.Value3Current = String.Format("{0:F1}bar", CalAddress.mGetConverterAddrToInt16(packet, 221) * 0.1);
            }
            else
            {
              item.IsShowValue3 = false;
            }

            //Op
            convertedAddr = CalAddress.mGetConverterAddrToInt16(packet, 325);

            if (convertedAddr > 0)
            {
              //Op - Value[222]
              item.IsShowValue4 = true;
              item.Value4Name = "OP";
              capacityControl = CalAddress.mGetConverterAddrToInt16(packet, 222);
              item.Value4Current = String.Format("{0:F1}bar", capacityControl * 0.1);
            }
            else
            {
              item.IsShowValue4 = false;
            }
          }

          // Running and warning come from the controller, not from this packet, and the tile is
          // marked connected because a reply was received.
          item.IsRunning = controller.IsRunning;
          item.IsWarning = controller.IsWarning;

          item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
          // Floor-plan drawing is handed to a separate singleton for this model.
          FPPProcess.FPP_SCDDC470Stepless_TH_V222.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Common.Controller controller, bool bRun)
        {
          // Toggles bit 0 of register 244, the bit that CheckControllerIsRunning reads.
          XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 0x1, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {
          DateTime now = DateTime.Now;

          // One function-16 write of six registers starting at 200: hour, minute, second, day,
          // month and the year minus 2000. A null packet is dropped silently.
          byte[] data = GetFC16Packet(controller.ID, 200, new int[] { now.Hour, now.Minute, now.Second, now.Day, now.Month, now.Year - 2000 });
          if (data == null)
            return;

          XProtocolManager.Instance().SetCommandForController(controller, data, data.Length);
        }
    }
}
