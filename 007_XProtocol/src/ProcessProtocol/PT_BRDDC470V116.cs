/*
 * Implements one controller model's protocol over Modbus function 0x03 reads. It builds two
 * polling requests and buffers their replies in two stages. It then reads run, warning and alarm
 * bits from the buffered data and words operation-change text by register address.
 * TrendDataLogging folds each sample into per-slot max/min/sum/count accumulators on the
 * controller. SummaryTrendData turns those accumulators into rounded trend items keyed 218–223 and
 * then clears the buffer. The same six keys, in the same order, are used by GetTrendDataItems,
 * GetTrendDataItemAddress, ExcelExportTemplate, the daily Excel block and the printed page, so a
 * change to one list has to be carried to all of them.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// 냉장기 class
    /// </summary>
    public class PT_BRDDC470V116 : BaseProcessProtocolData, IProcessProtocolData
    {
        // First sheet row of a controller block in the daily report (as in the other daily layouts).
        private const int COL_INDEX_START = 4;

        /// <summary>
        /// Shared instance for double-checked locking; volatile makes the assignment inside the
        /// lock visible to threads that read the field without taking the lock.
        /// </summary>
        private static volatile PT_BRDDC470V116 _instance = null;
        /// <summary>
        /// Lock object that guards only the first creation of _instance.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Instance 생성
        /// </summary>
        /// <returns></returns>
        public static PT_BRDDC470V116 Instance()
        {
            // The unlocked check lets every call after the first return without taking the lock.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Checked again under the lock, so two threads that both saw null still create
                    // only one instance.
                    if (_instance == null) _instance = new PT_BRDDC470V116();
                }
            }

            return _instance;
        }

        /// <summary>
        /// PT LIST Display에서 operation 항목에 사용되는 string 값을 개별 protocol class 별로 반환한다.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="itemName"></param>
        /// <param name="itemUnit"></param>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty for any address the switch does not list, so unlisted registers produce
            // no operation text.
            string retString = string.Empty;

            // The written register address picks the wording. Every result has the form
            // "<itemName> <changed> : <text>", where <changed> and any word text come from
            // Res2Str, and plain numbers are followed directly by itemUnit.
            switch (address)
            {
                // In this group a written 0 is shown as the "unused" text and any other value
                // prints raw with its unit. Example: value 0 gives "Name <changed> : <unused>",
                // and value 12.5 with unit "℃" gives "Name <changed> : 12.5℃".
                case 256:
                case 257:
                case 260:
                case 262:
                case 263:
                case 272:
                case 273:
                case 274:
                case 275:
                case 276:
                case 277:
                case 278:
                case 341:
                case 342:
                case 343:
                case 344:
                case 346:
                case 347:
                case 361:
                    if (value == 0)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Register 345 is worded differently depending on the controller's ProtocolKey.
                // With this exact key, 0 reads as always_open. Any other key keeps 0 as unused and
                // gives always_open to 15.1.
                case 345:
                    if (controller.ProtocolKey == "BRDDC470GARNOTIXV116001")  // 적정성 시험 실무원 안내서 기준
                    {
                        if (value == 0)
                            retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always_open"));
                        else
                            retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    else
                    {
                        // The test against 15.1 is an exact double equality, so only a value that
                        // arrives as exactly that double is shown as always_open. For example, 15
                        // or 15.2 print as numbers with the unit.
                        if (value == 0)
                            retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 15.1)
                            retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always_open"));
                        else
                            retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // Registers 290 and 291 use -201 as their "unused" marker instead of 0, so a
                // written 0 here prints as an ordinary value, for example "Name <changed> : 0℃".
                case 290:
                case 291:
                    if (value == -201)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // These registers have no special value; every value, including 0, is printed as a
                // number followed by itemUnit.
                case 248:
                case 249:
                case 251:
                case 252:
                case 254:
                case 255:
                case 292:
                case 293:
                case 294:
                case 295:
                case 296:
                case 320:
                case 321:
                case 322:
                case 323:
                case 324:
                case 325:
                case 326:
                case 327:
                case 335:
                case 337:
                case 338:
                case 339:
                case 340:
                case 348:
                case 349:
                case 350:
                case 362:
                case 363:
                case 365:
                case 366:
                case 367:
                case 368:
                case 369:
                    retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Register 364 is two-state: 0 shows the "temper" text and any other value shows
                // "always". Neither the number nor the unit is printed.
                case 364:
                    if (value == 0)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always"));
                    break;
            }
            return retString;
        }

        /// <summary>
        /// 프로토콜키에 해당하는 장치에 알람이 발생했는지 검색하여
        /// 발생한 알람항목을 items로 반환한다.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null list returns -1, which callers can tell apart from a count of 0. data must
            // hold at least 97 bytes, because index 96 is read below.
            if (items == null) return -1;
            // The list is cleared first, so it holds only this call's alarms; each key is a fixed
            // alarm number, so Add never meets a duplicate key within one call.
            items.Clear();
            ushort baseAddress = 94;

            // Byte 94 carries alarm numbers 0–7, one per bit from 0x01 upward. Example: data[94] =
            // 0x05 adds keys 0 and 2.
            baseAddress = 94;
            if ((data[baseAddress] & 0x01) > 0) items.Add(0, Res2Str("circulation_pump_alarm"));
            if ((data[baseAddress] & 0x02) > 0) items.Add(1, Res2Str("set_134_comp_alarm"));
            if ((data[baseAddress] & 0x04) > 0) items.Add(2, Res2Str("set_134_lp_alarm"));
            if ((data[baseAddress] & 0x08) > 0) items.Add(3, Res2Str("set_134_hp_alarm"));
            if ((data[baseAddress] & 0x10) > 0) items.Add(4, Res2Str("set_410_comp_alarm"));
            if ((data[baseAddress] & 0x20) > 0) items.Add(5, Res2Str("set_410_lp_alarm"));
            if ((data[baseAddress] & 0x40) > 0) items.Add(6, Res2Str("set_410_hp_alarm"));
            if ((data[baseAddress] & 0x80) > 0) items.Add(7, Res2Str("evaporator_fan_alarm"));

            // Byte 93 maps its eight bits to alarm numbers 8–15, so the alarm numbering does not
            // follow byte order.
            baseAddress = 93;
            if ((data[baseAddress] & 0x01) > 0) items.Add(8, Res2Str("alarm_high_temper"));
            if ((data[baseAddress] & 0x02) > 0) items.Add(9, Res2Str("boiled_water_outlet_sensor_alarm"));
            if ((data[baseAddress] & 0x04) > 0) items.Add(10, Res2Str("boiled_water_inlet_sensor_alarm"));
            if ((data[baseAddress] & 0x08) > 0) items.Add(11, Res2Str("oa_sensor_alarm"));
            if ((data[baseAddress] & 0x10) > 0) items.Add(12, Res2Str("gas_sensor_alarm"));
            if ((data[baseAddress] & 0x20) > 0) items.Add(13, Res2Str("discharge1_sensor_alarm"));
            if ((data[baseAddress] & 0x40) > 0) items.Add(14, Res2Str("discharge2_sensor_alarm"));
            if ((data[baseAddress] & 0x80) > 0) items.Add(15, Res2Str("cooling_water_outlet_sensor_alarm"));

            // Only the low four bits of byte 96 are decoded here, as keys 16–19. Byte 95 and the
            // upper bits of byte 96 are not read, while CheckControllerIsWarning counts any
            // nonzero bit in bytes 93–96. A controller can therefore be flagged as warning while
            // this method returns 0.
            baseAddress = 96;
            if ((data[baseAddress] & 0x01) > 0) items.Add(16, Res2Str("cooling_water_inlet_sensor_alarm"));
            if ((data[baseAddress] & 0x02) > 0) items.Add(17, Res2Str("alarm_low_temper"));
            if ((data[baseAddress] & 0x04) > 0) items.Add(18, Res2Str("cooling_comp_alarm"));
            if ((data[baseAddress] & 0x08) > 0) items.Add(19, Res2Str("alarm_rp"));

            // Number of alarm bits found, from 0 to 20.
            return items.Count();
        }

        /// <summary>
        /// 프로토콜키에 해당하는 장치의 운전 상태를 반환한다
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            // Running is decided by bit 0x01 of byte 92 alone; the other bits of that byte are
            // ignored.
            if ((data[92] & 0x01) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// 프로토콜키에 해당하는 장치에 알람이 발생했는지 여부를 반환한다
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            // Any nonzero byte from 93 to 96 counts as a warning. This is a wider test than the
            // bits CheckWarningData decodes.
            if (data[93] > 0 || data[94] > 0 || data[95] > 0 || data[96] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// 모니터링에 필요한 값을 저장한다
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public void TrendDataLogging(Common.Controller controller)
        {
            double value;

            // Bit 0x100 of recent_data[44] picks which two temperatures go into slots 0 and 1.
            // When it is set, they are the outlet readings (recent_data[24], [25]); otherwise the
            // inlet readings ([18], [19]). The slot numbers stay the same in both cases, so
            // SummaryTrendData can read them without knowing the mode.
            if ((controller.recent_data[44] & 0x100) > 0)       // mode_control, as UpdateUIForControllerItem
            {
                // R134 Water Outlet Temper (Value 1)
                value = controller.recent_data[24] * 0.1;
                // The first sample after count returns to 0 seeds max, min and sum. Values left
                // from an earlier interval are therefore never compared against.
                if (controller.loggingDataForStatus[0].count == 0)
                {
                    controller.loggingDataForStatus[0].max = value;
                    controller.loggingDataForStatus[0].min = value;
                    controller.loggingDataForStatus[0].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = value;
                    if (value < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = value;
                    controller.loggingDataForStatus[0].sum += value;
                }
                // count is raised after either branch and later serves as the divisor for the
                // average in SummaryTrendData.
                controller.loggingDataForStatus[0].count++;

                // R410 Water Outlet Temper (Value 2)
                value = controller.recent_data[25] * 0.1;
                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = value;
                    controller.loggingDataForStatus[1].min = value;
                    controller.loggingDataForStatus[1].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = value;
                    if (value < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = value;
                    controller.loggingDataForStatus[1].sum += value;
                }
                controller.loggingDataForStatus[1].count++;
            }
            else
            {
                // R134 Inlet Water Temper (Value 1)
                value = controller.recent_data[18] * 0.1;
                if (controller.loggingDataForStatus[0].count == 0)
                {
                    controller.loggingDataForStatus[0].max = value;
                    controller.loggingDataForStatus[0].min = value;
                    controller.loggingDataForStatus[0].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = value;
                    if (value < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = value;
                    controller.loggingDataForStatus[0].sum += value;
                }
                controller.loggingDataForStatus[0].count++;

                // R410 Inlet Water Temper (Value 2)
                value = controller.recent_data[19] * 0.1;
                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = value;
                    controller.loggingDataForStatus[1].min = value;
                    controller.loggingDataForStatus[1].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = value;
                    if (value < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = value;
                    controller.loggingDataForStatus[1].sum += value;
                }
                controller.loggingDataForStatus[1].count++;
            }

            // Oa
            value = controller.recent_data[20] * 0.1;
            if (controller.loggingDataForStatus[2].count == 0)
            {
                controller.loggingDataForStatus[2].max = value;
                controller.loggingDataForStatus[2].min = value;
                controller.loggingDataForStatus[2].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = value;
                if (value < controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = value;
                controller.loggingDataForStatus[2].sum += value;
            }
            controller.loggingDataForStatus[2].count++;

            // Gas
            value = controller.recent_data[21] * 0.1;
            if (controller.loggingDataForStatus[3].count == 0)
            {
                controller.loggingDataForStatus[3].max = value;
                controller.loggingDataForStatus[3].min = value;
                controller.loggingDataForStatus[3].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[3].max) controller.loggingDataForStatus[3].max = value;
                if (value < controller.loggingDataForStatus[3].min) controller.loggingDataForStatus[3].min = value;
                controller.loggingDataForStatus[3].sum += value;
            }
            controller.loggingDataForStatus[3].count++;

            // 134 Discharge Temper
            if (controller.recent_data[116] > 0)      // R134 Comp 가 운전인 경우만, Discharge Temper 정상
            {
                // Slot 4 takes recent_data[22] only while recent_data[116] is nonzero.
                value = controller.recent_data[22] * 0.1;
                if (controller.loggingDataForStatus[4].count == 0)
                {
                    controller.loggingDataForStatus[4].max = value;
                    controller.loggingDataForStatus[4].min = value;
                    controller.loggingDataForStatus[4].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[4].max) controller.loggingDataForStatus[4].max = value;
                    if (value < controller.loggingDataForStatus[4].min) controller.loggingDataForStatus[4].min = value;
                    controller.loggingDataForStatus[4].sum += value;
                }
                controller.loggingDataForStatus[4].count++;
            }
            else
            {
                // Setting count to 0 while the compressor is stopped throws away samples gathered
                // earlier in the interval, because the next running sample reseeds max, min and
                // sum. Example: readings 80.0 and 82.0, then a stop, then 79.0 leave max 79.0, min
                // 79.0 and count 1. If the compressor is still stopped at summary time, count is 0
                // and key 222 is not emitted.
                controller.loggingDataForStatus[4].count = 0;
            }

            // 410 Discharge Temper
            if (controller.recent_data[117] > 0)      // Comp 가 운전인 경우만, Discharge Temper 정상
            {
                // Slot 5 mirrors slot 4, gated by recent_data[117] and reading recent_data[23].
                value = controller.recent_data[23] * 0.1;
                if (controller.loggingDataForStatus[5].count == 0)
                {
                    controller.loggingDataForStatus[5].max = value;
                    controller.loggingDataForStatus[5].min = value;
                    controller.loggingDataForStatus[5].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[5].max) controller.loggingDataForStatus[5].max = value;
                    if (value < controller.loggingDataForStatus[5].min) controller.loggingDataForStatus[5].min = value;
                    controller.loggingDataForStatus[5].sum += value;
                }
                controller.loggingDataForStatus[5].count++;
            }
            else
            {
                // Same reset as slot 4: a stop discards this interval's discharge samples for slot
                // 5.
                controller.loggingDataForStatus[5].count = 0;
            }
        }

        /// <summary>
        /// 모니터링에 필요한 값을 Trend DB에 저장하기 위한 포맷으로 정리하여 반환한다.
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            // 아래 숫자는 Trend DB의 cValue에 넣을 때 사용할 항목 번호이다.
            // Trend Data를 추가할 때는 Trend Setting 화면에서 controller에 적용된 프로토콜의
            // GetTrendDataItems 멤버 함수를 수정해야 함
            // 당연히 State DB에서 해당 항목 번호에 대응되는 항목도 작성해 주어야 함

            double outValue = 0, outValue2 = 0, outValue3 = 0;

            // Only slots with count > 0 add an item, so a key that had no samples in this interval
            // is simply absent from the result.
            Common.TrendLogItems items = new Common.TrendLogItems(controller);
            // water_outlet_temper
            if ((controller.recent_data[44] & 0x100) > 0)       // mode_control, as UpdateUIForControllerItem
            {
                //  134
                if (controller.loggingDataForStatus[0].count > 0)
                {
                    // Worked example: samples 24.3, 25.1 and 24.8 give max 25.1, min 24.3, sum
                    // 74.2 and count 3, so the average is 24.733 and rounds to 24.7. The call
                    // becomes AddTrendItem(218, 25.1, 24.7, 24.3, 0, false), with max, average and
                    // min in that argument order.
                    outValue = controller.loggingDataForStatus[0].max;
                    outValue = Math.Round(outValue, 1);
                    outValue2 = controller.loggingDataForStatus[0].min;
                    outValue2 = Math.Round(outValue2, 1);
                    // The count > 0 guard above rules out division by zero. Math.Round(x, 1)
                    // rounds to one decimal using its default midpoint-to-even rule.
                    outValue3 = (double)(controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count);
                    outValue3 = Math.Round(outValue3, 1);
                    items.AddTrendItem(218, outValue, outValue3, outValue2, 0, false);
                }

                //  410
                if (controller.loggingDataForStatus[1].count > 0)
                {
                    // Slot 1 is emitted as key 219. Both mode branches use the same keys, so the
                    // mode test here does not change the output; the mode only matters when
                    // samples are collected.
                    outValue = controller.loggingDataForStatus[1].max;
                    outValue = Math.Round(outValue, 1);
                    outValue2 = controller.loggingDataForStatus[1].min;
                    outValue2 = Math.Round(outValue2, 1);
                    outValue3 = (double)(controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count);
                    outValue3 = Math.Round(outValue3, 1);
                    items.AddTrendItem(219, outValue, outValue3, outValue2, 0, false);
                }
            }
            else
            {
                //  134
                if (controller.loggingDataForStatus[0].count > 0)
                {
                    // Same rounding and keys as the outlet branch: slot 0 becomes key 218.
                    outValue = controller.loggingDataForStatus[0].max;
                    outValue = Math.Round(outValue, 1);
                    outValue2 = controller.loggingDataForStatus[0].min;
                    outValue2 = Math.Round(outValue2, 1);
                    outValue3 = (double)(controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count);
                    outValue3 = Math.Round(outValue3, 1);
                    items.AddTrendItem(218, outValue, outValue3, outValue2, 0, false);
                }

                //  410
                if (controller.loggingDataForStatus[1].count > 0)
                {
                    // Slot 1 becomes key 219, as in the other branch.
                    outValue = controller.loggingDataForStatus[1].max;
                    outValue = Math.Round(outValue, 1);
                    outValue2 = controller.loggingDataForStatus[1].min;
                    outValue2 = Math.Round(outValue2, 1);
                    outValue3 = (double)(controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count);
                    outValue3 = Math.Round(outValue3, 1);
                    items.AddTrendItem(219, outValue, outValue3, outValue2, 0, false);
                }
            }

            // Oa
            if (controller.loggingDataForStatus[2].count > 0)
            {
                // Slot 2 becomes key 220.
                outValue = controller.loggingDataForStatus[2].max;
                outValue = Math.Round(outValue, 1);
                outValue2 = controller.loggingDataForStatus[2].min;
                outValue2 = Math.Round(outValue2, 1);
                outValue3 = (double)(controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count);
                outValue3 = Math.Round(outValue3, 1);
                items.AddTrendItem(220, outValue, outValue3, outValue2, 0, false);
            }

            // Gas
            if (controller.loggingDataForStatus[3].count > 0)
            {
                // Slot 3 becomes key 221.
                outValue = controller.loggingDataForStatus[3].max;
                outValue = Math.Round(outValue, 1);
                outValue2 = controller.loggingDataForStatus[3].min;
                outValue2 = Math.Round(outValue2, 1);
                outValue3 = (double)(controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count);
                outValue3 = Math.Round(outValue3, 1);
                items.AddTrendItem(221, outValue, outValue3, outValue2, 0, false);
            }

            // 134 Discharge Temper
            if (controller.loggingDataForStatus[4].count > 0)
            {
                // Slot 4 becomes key 222, present only if compressor samples survived since the
                // last reset.
                outValue = controller.loggingDataForStatus[4].max;
                outValue = Math.Round(outValue, 1);
                outValue2 = controller.loggingDataForStatus[4].min;
                outValue2 = Math.Round(outValue2, 1);
                outValue3 = (double)(controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count);
                outValue3 = Math.Round(outValue3, 1);
                items.AddTrendItem(222, outValue, outValue3, outValue2, 0, false);
            }

            // 410 Discharge Temper
            if (controller.loggingDataForStatus[5].count > 0)
            {
                // Slot 5 becomes key 223, under the same condition for its compressor.
                outValue = controller.loggingDataForStatus[5].max;
                outValue = Math.Round(outValue, 1);
                outValue2 = controller.loggingDataForStatus[5].min;
                outValue2 = Math.Round(outValue2, 1);
                outValue3 = (double)(controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count);
                outValue3 = Math.Round(outValue3, 1);
                items.AddTrendItem(223, outValue, outValue3, outValue2, 0, false);
            }

            // The logging buffer is cleared and first_data_logging_time restamped only after every
            // item has been built. Moving these lines earlier would drop the interval's data
            // before it is read.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Excel Trend report 에 print 하는 base layout 을 만든다
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="datum"></param>
        /// <param name="controller"></param>
        /// <param name="log"></param>
        /// <returns></returns>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                // Draws the frame first and then the values; both use the same datum as the
                // block's first column.
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // A block takes six columns, datum to datum+5, so datum moves 6 to the next
                // controller. The move happens only on success, because an exception skips this
                // line.
                datum += 6;
            }
            catch
            {
                // Any exception returns false. Cells already written by this call stay on the
                // sheet, and datum is not advanced.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Excel Trend 파일로부터 그림을 그릴때 필요한 정보를 반환한다.
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            // Pairs each label with its trend key 218–223, in the same order as GetTrendDataItems,
            // and gives every entry a horizontalWidth of 10.
            ExcelTrendGroup etg = new ExcelTrendGroup(controller.Name, 
                new ExcelTrenditems(Res2Str("water_outlet_temper"), 218) { horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("inlet_water_temper"), 219) { horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("oa_sensor"), 220) { horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("gas_sensor"), 221) { horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("discharge1_sensor"), 222) { horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("discharge2_sensor"), 223) { horizontalWidth = 10 }
            );

            return etg;
        }

        /// <summary>
        /// Excel trend에서 daily 항목에 자료를 출력하기 위한 기본 프레임을 만든다.
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        /// <param name="controllerName"></param>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // A null sheet returns without drawing anything, and ExcelPrintData still advances
            // datum.
            if (ws == null) return;

            int tempDatum;

            string address = string.Empty;

            // EPPlus GetAddress takes (fromRow, fromCol, toRow, toCol). COL_INDEX_START is
            // therefore a row and datum a column, so records run down the sheet and items run
            // across. This merges the controller name across row 4; datum 10, for example, covers
            // columns 10–15.
            tempDatum = datum + 5;
            address = ExcelCellBase.GetAddress(COL_INDEX_START, datum, COL_INDEX_START, tempDatum);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            tempDatum = datum;
            // Each label merges rows 5 and 6 within one column. Columns datum to datum+5 carry the
            // six items in key order 218–223.
            address = ExcelCellBase.GetAddress(COL_INDEX_START + 1, datum, COL_INDEX_START + 2, datum);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("water_outlet_temper"));
            tempDatum++;

            address = ExcelCellBase.GetAddress(COL_INDEX_START + 1, tempDatum, COL_INDEX_START + 2, tempDatum);
            ws.Cells[address].Merge = true;
            // The second item column is labelled inlet_water_temper and styled with
            // excelCellColor4.
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("inlet_water_temper"));
            tempDatum++;

            address = ExcelCellBase.GetAddress(COL_INDEX_START + 1, tempDatum, COL_INDEX_START + 2, tempDatum);
            ws.Cells[address].Merge = true;
            // The third column holds oa_sensor and the fourth holds gas_sensor, each with its own
            // fill.
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor9, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_sensor"));
            tempDatum++;

            address = ExcelCellBase.GetAddress(COL_INDEX_START + 1, tempDatum, COL_INDEX_START + 2, tempDatum);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor10, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("gas_sensor"));
            tempDatum++;

            address = ExcelCellBase.GetAddress(COL_INDEX_START + 1, tempDatum, COL_INDEX_START + 2, tempDatum);
            ws.Cells[address].Merge = true;
            // The two discharge columns share excelCellColor11.
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge1_sensor"));
            tempDatum++;

            address = ExcelCellBase.GetAddress(COL_INDEX_START + 1, tempDatum, COL_INDEX_START + 2, tempDatum);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge2_sensor"));

            tempDatum = datum + 5;

            // 테두리선 굵기 조정
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(COL_INDEX_START, datum),
                ExcelCellBase.GetAddress(COL_INDEX_START, tempDatum),
                ExcelCellBase.GetAddress(COL_INDEX_START + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(COL_INDEX_START + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, tempDatum),
                ExcelBorderStyle.Thin);

            tempDatum = datum + 5;
            // Row 5 gets top and bottom lines across the six item columns.
            address = ExcelCellBase.GetAddress(COL_INDEX_START + 1, datum, COL_INDEX_START + 1, tempDatum);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            tempDatum = datum;
            tempDatum += 5;
            // A bottom line on row 6 separates the label rows from the record rows below.
            address = ExcelCellBase.GetAddress(COL_INDEX_START + 2, datum, COL_INDEX_START + 2, tempDatum);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            tempDatum = datum;
            tempDatum++;

            // Left and right lines on column datum+1, from row 5 to the last record row, divide
            // columns datum, datum+1 and datum+2.
            address = ExcelCellBase.GetAddress(COL_INDEX_START + 1, tempDatum, COL_INDEX_START + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, tempDatum);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            tempDatum += 2;

            // Column datum+3 gets the same treatment, dividing columns datum+2 to datum+4.
            address = ExcelCellBase.GetAddress(COL_INDEX_START + 1, tempDatum, COL_INDEX_START + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, tempDatum);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            tempDatum += 2;

            // Column datum+5 gets only a left line; its outer right edge comes from
            // SetBorderAround.
            address = ExcelCellBase.GetAddress(COL_INDEX_START + 1, tempDatum, COL_INDEX_START + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, tempDatum);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            tempDatum = datum + 5;

            // A dotted line goes under each record row from row 7 to row 5 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT. The final record row is left out of the loop.
            for (int i = 0; i < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                address = ExcelCellBase.GetAddress(i + COL_INDEX_START + 3, datum, i + COL_INDEX_START + 3, tempDatum);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Excel trend에서 daily 항목에 자료를 출력.
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        /// <param name="logValues"></param>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null) return;
            // A null sheet or null log returns silently, leaving the block with labels only.
            if (logValues == null) return;

            int tempDatum;

            string address = string.Empty;

            // Column datum receives key 218, and each later key goes one column to the right.
            tempDatum = datum;

            if (logValues.ContainsKey(218) == true)
            {
                Common.LogValue[] values = null;
                // A key that is present but holds a null array is skipped, which leaves that
                // column blank.
                if (logValues.TryGetValue(218, out values))
                {
                    if (values != null)
                    {
                        // Record i goes to row 7 + i, so the array must hold at least
                        // DAILY_REPORT_TOTAL_RECORD_COUNT entries. Only entries with bSet are
                        // written, so missing records stay empty, and only avg is printed; min and
                        // max are not shown.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + COL_INDEX_START + 3, tempDatum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            // Key 219 goes in the next column, using the same row rule.
            tempDatum++;
            if (logValues.ContainsKey(219) == true)
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue(219, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + COL_INDEX_START + 3, tempDatum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            // Key 220 goes in the third column of the block.
            tempDatum++;
            if (logValues.ContainsKey(220) == true)
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue(220, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + COL_INDEX_START + 3, tempDatum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            // Key 221 goes in the fourth column.
            tempDatum++;
            if (logValues.ContainsKey(221) == true)
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue(221, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + COL_INDEX_START + 3, tempDatum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            // Key 222 goes in the fifth column.
            tempDatum++;
            if (logValues.ContainsKey(222) == true)
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue(222, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + COL_INDEX_START + 3, tempDatum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            // Key 223 goes in the sixth and last column of the block.
            tempDatum++;
            if (logValues.ContainsKey(223) == true)
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue(223, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + COL_INDEX_START + 3, tempDatum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Trend를 Setting 하기 위해 trend 항목 text 를 추가한다.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            // A null list returns -1; otherwise the list is rebuilt from empty.
            if (items == null) return -1;
            items.Clear();

            // 모델마다 항목이 다르므로 아래 3종류의 정보를 수정해 주어야 한다
            // 1. items.Add 항목 순서 -> cValue 에 저장할 때 참고하는 index
            // 2. GetTrendDataItemAddress 의 return value
            // 3. SummaryTrendData 의 items.AddTrendItem() 의 paddress
            items.Add(Res2Str("water_outlet_temper"));
            // A label's position in the list is the index that GetTrendDataItemAddress maps to a
            // key: 0 to 218, up to 5 to 223.
            items.Add(Res2Str("inlet_water_temper"));
            items.Add(Res2Str("oa_sensor"));
            items.Add(Res2Str("gas_sensor"));
            items.Add(Res2Str("discharge1_sensor"));
            items.Add(Res2Str("discharge2_sensor"));

            // Always 6 for this protocol.
            return items.Count();
        }

        /// <summary>
        /// 지정한 index에 해당하는 항목에 logging 시 참고할 address를 반환한다(상태저장DB 참고)
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public ushort GetTrendDataItemAddress(int index)
        {
            // 65535 is returned for any index outside 0–5, such as -1 or 6.
            ushort value = 65535;

            // Each index maps to 218 + index, matching the order of labels in GetTrendDataItems.
            if (index == 0) value = 218;
            else if (index == 1) value = 219;
            else if (index == 2) value = 220;
            else if (index == 3) value = 221;
            else if (index == 4) value = 222;
            else if (index == 5) value = 223;

            return value;
        }

        /// <summary>
        /// Polling 해야 하는 데이터의 갯수를 반환한다
        /// </summary>
        /// <returns></returns>
        public int GetPollingDataCount()
        {
            // Two requests, matching indexes 0 and 1 of GetPollingData. CheckRecvData expects
            // their replies in that order.
            return 2;
        }

        /// <summary>
        /// Polling 항목의 command를 반환한다
        /// </summary>
        /// <param name="id"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort dataAddress;
            byte[] sendData = null;

            if(index == 0)
            {
                // An 8-byte request frame: unit id, function code, start register and register
                // count (each high byte first), then two CRC bytes.
                sendData = new byte[8];

                sendData[0] = id;       // ID
                sendData[1] = 0x03;     // function code

                // Start register 200 is written as 0x00, 0xC8.
                dataAddress = 200;
                sendData[2] = (byte)(dataAddress >> 8); // address
                sendData[3] = (byte)(dataAddress);      // address

                // A count of 71 is written as 0x00, 0x47 and covers registers 200–270.
                dataAddress = 71;    // total count
                sendData[4] = (byte)(dataAddress >> 8); // length
                sendData[5] = (byte)dataAddress;             // length

                // GetCRC16 runs over the first six bytes. Its high byte goes in [6] and its low
                // byte in [7].
                dataAddress = Util.CRC.GetCRC16(sendData, 6); // crc16
                sendData[6] = (byte)(dataAddress >> 8); // crc
                sendData[7] = (byte)(dataAddress);      // crc

                return sendData;
            }
            else if(index == 1)
            {
                sendData = new byte[8];

                sendData[0] = id;       // ID
                sendData[1] = 0x03;     // function code

                // Register 271 follows 200 + 71 directly, and 91 registers cover 271–361. The two
                // requests together read one contiguous range, 200–361.
                dataAddress = 271;
                sendData[2] = (byte)(dataAddress >> 8); // address
                sendData[3] = (byte)(dataAddress);      // address

                dataAddress = 91;    // total count
                sendData[4] = (byte)(dataAddress >> 8); // length
                sendData[5] = (byte)dataAddress;             // length

                dataAddress = Util.CRC.GetCRC16(sendData, 6); // crc16
                sendData[6] = (byte)(dataAddress >> 8); // crc
                sendData[7] = (byte)(dataAddress);      // crc

                return sendData;
            }

            // Any index other than 0 or 1 gets null.
            return null;
        }

        /// <summary>
        /// 수신한 데이터의 유효성을 검증한다
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            // DataBufferingCount of 0 means the reply to request 0 is expected.
            if (controller.DataBufferingCount == 0)
            {
                // 71 registers × 2 bytes, plus 3 header bytes (id, function, byte count), plus 2
                // CRC bytes, is 149.
                if (length == (71 * 2 + 3 + 2))
                {
                    // Buffered from byte 0 with length - 2, which is 147 bytes: the CRC is left
                    // off and the header is kept. The method still returns false, because the
                    // second reply is needed.
                    controller.BufferingData(packet, 0, length - 2);
                }
                else
                {
                    // Any other length clears the buffer and returns false.
                    controller.ClearDataBuffer();
                }
            }
            else
            {
                // 91 × 2 + 3 + 2 is 187 bytes for the reply to request 1.
                if (length == (91 * 2 + 3 + 2))
                {
                    // Passes start 3, which skips this reply's header, with length - 3. This is
                    // the only path that returns true, so a caller sees success only after both
                    // stages arrive in order.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                {
                    // A second reply of the wrong length clears the buffer, so the whole pair has
                    // to be received again.
                    controller.ClearDataBuffer();
                }
            }

            return false;
        }

        /// <summary>
        /// print용 폭을 반환한다
        /// </summary>
        /// <returns></returns>
        public int GetPrintPageWidth()
        {
            // 300 pixels is six columns of 50 px each in PrintLogData.
            return 300;
        }

        /// <summary>
        /// print log 데이터를 출력한다
        /// </summary>
        /// <param name="g"></param>
        /// <param name="controller"></param>
        /// <param name="logValues"></param>
        /// <param name="leftOffset"></param>
        /// <param name="PageNo"></param>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Vertical layout: the name box runs from 70 to 100, labels from 100 to 120, the
            // "measure" row from 120 to 140, and record rows start at 140, each 20 px high.
            int yOffset = 70;
            int width = GetPrintPageWidth();

            int record_count = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // The page test runs before PageNo is decremented, so it compares the caller's 1-based
            // number with DAILY_REPORT_PAGE_COUNT.
            if (PageNo == DAILY_REPORT_PAGE_COUNT) record_count = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Converts to 0-based, except that 0 stays 0, so PageNo 0 and 1 both print the first
            // page. Example: PageNo 3 becomes 2, and its records start at index 2 ×
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE.
            if (PageNo != 0) PageNo--;

            // Controller Name
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, yOffset, width, 30, mSFAlignmentCenter);
            // The controller name box takes 30 px, spanning the full 300 px width.
            yOffset += 30;

            // Six 50 px columns at leftOffset + 0, 50, …, 250, in key order 218–223.
            DrawTextWithRect(Res2Str("water_outlet_temper"), g, mNormalFont, leftOffset, yOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("inlet_water_temper"), g, mNormalFont, leftOffset + 50, yOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_sensor"), g, mNormalFont, leftOffset + 100, yOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("gas_sensor"), g, mNormalFont, leftOffset + 150, yOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge1_sensor"), g, mNormalFont, leftOffset + 200, yOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge2_sensor"), g, mNormalFont, leftOffset + 250, yOffset, 50, 20, mSFAlignmentCenter);

            yOffset += 20;

            // A "measure" sub-header sits under every column.
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, yOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, yOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, yOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, yOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, yOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, yOffset, 50, 20, mSFAlignmentCenter);

            yOffset += 20;

            // Each column restarts from this row, because yOffset is reset before every column.
            int tempYOffset = yOffset;

            // water_outlet_temper
            if (logValues.ContainsKey(218) == true)
            {
                // logValues is read without a null test, and i + PageNo ×
                // DAILY_REPORT_RECORD_COUNT_PER_PAGE must stay inside the array.
                Common.LogValue[] values = null;
                if (logValues.TryGetValue(218, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < record_count; i++)
                        {
                            // A record without bSet still gets an empty box, so the printed grid
                            // has no gaps.
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset, yOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // null data
                                g.DrawRectangle(Pens.Black, leftOffset, yOffset, 50, 20);
                            }
                            // Moves down one 20 px row per record.
                            yOffset += 20;
                        }
                    }
                }
            }
            else
            {
                // null data
                for (int i = 0; i < record_count; i++)
                {
                    // An absent key draws a full column of empty boxes. A present key with a null
                    // array draws nothing in that column.
                    g.DrawRectangle(Pens.Black, leftOffset, yOffset, 50, 20);
                    yOffset += 20;
                }
            }

            // Back to the first record row for the second column.
            yOffset = tempYOffset;
            // inlet_water_temper
            if (logValues.ContainsKey(219) == true)
            {
                // Key 219 fills the column at leftOffset + 50.
                Common.LogValue[] values = null;
                if (logValues.TryGetValue(219, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < record_count; i++)
                        {
                            // Same page offset as the first column, so every column shows the same
                            // records.
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, yOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // null data
                                g.DrawRectangle(Pens.Black, leftOffset + 50, yOffset, 50, 20);
                            }
                            yOffset += 20;
                        }
                    }
                }
            }
            else
            {
                // null data
                for (int i = 0; i < record_count; i++)
                {
                    // Empty boxes for a missing key 219.
                    g.DrawRectangle(Pens.Black, leftOffset + 50, yOffset, 50, 20);
                    yOffset += 20;
                }
            }

            // Back to the first record row for the third column.
            yOffset = tempYOffset;
            // oa_sensor
            if (logValues.ContainsKey(220) == true)
            {
                // Key 220 fills the column at leftOffset + 100.
                Common.LogValue[] values = null;
                if (logValues.TryGetValue(220, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < record_count; i++)
                        {
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 100, yOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // null data
                                g.DrawRectangle(Pens.Black, leftOffset + 100, yOffset, 50, 20);
                            }
                            yOffset += 20;
                        }
                    }
                }
            }
            else
            {
                // null data
                for (int i = 0; i < record_count; i++)
                {
                    // Empty boxes for a missing key 220.
                    g.DrawRectangle(Pens.Black, leftOffset + 100, yOffset, 50, 20);
                    yOffset += 20;
                }
            }

            // Back to the first record row for the fourth column.
            yOffset = tempYOffset;
            // gas_sensor
            if (logValues.ContainsKey(221) == true)
            {
                // Key 221 fills the column at leftOffset + 150.
                Common.LogValue[] values = null;
                if (logValues.TryGetValue(221, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < record_count; i++)
                        {
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, yOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // null data
                                g.DrawRectangle(Pens.Black, leftOffset + 150, yOffset, 50, 20);
                            }
                            yOffset += 20;
                        }
                    }
                }
            }
            else
            {
                // null data
                for (int i = 0; i < record_count; i++)
                {
                    // Empty boxes for a missing key 221.
                    g.DrawRectangle(Pens.Black, leftOffset + 150, yOffset, 50, 20);
                    yOffset += 20;
                }
            }

            // Back to the first record row for the fifth column.
            yOffset = tempYOffset;
            // discharge1_sensor
            if (logValues.ContainsKey(222) == true)
            {
                // Key 222 fills the column at leftOffset + 200.
                Common.LogValue[] values = null;
                if (logValues.TryGetValue(222, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < record_count; i++)
                        {
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 200, yOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // null data
                                g.DrawRectangle(Pens.Black, leftOffset + 200, yOffset, 50, 20);
                            }
                            yOffset += 20;
                        }
                    }
                }
            }
            else
            {
                // null data
                for (int i = 0; i < record_count; i++)
                {
                    // Empty boxes for a missing key 222.
                    g.DrawRectangle(Pens.Black, leftOffset + 200, yOffset, 50, 20);
                    yOffset += 20;
                }
            }

            // Back to the first record row for the sixth column.
            yOffset = tempYOffset;
            // discharge2_sensor
            if (logValues.ContainsKey(223) == true)
            {
                // Key 223 fills the last column at leftOffset + 250.
                Common.LogValue[] values = null;
                if (logValues.TryGetValue(223, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < record_count; i++)
                        {
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 250, yOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // null data
                                g.DrawRectangle(Pens.Black, leftOffset + 250, yOffset, 50, 20);
                            }
                            yOffset += 20;
                        }
                    }
                }
            }
            else
            {
                // null data
                for (int i = 0; i < record_count; i++)
                {
                    // Empty boxes for a missing key 223.
                    g.DrawRectangle(Pens.Black, leftOffset + 250, yOffset, 50, 20);
                    yOffset += 20;
                }
            }
        }

        /// <summary>
        /// 상세창 기능을 구현하는 클래스를 반환한다
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public BaseDetailView GetDetailView(Common.Controller controller)
        {
            // The view is built as DV_BRDDC470V114, and InitializeUI is called before it is
            // returned, so callers receive a ready view.
            BaseDetailView ddView = new DV_BRDDC470V114(controller, controller.Name);
            ddView.InitializeUI();

            return ddView;
        }


        /// <summary>
        /// PJ구성 장치에 표시하는 Item 정보를 반환한다
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            // Four labelled values start with "-0℃" placeholders until UpdateUIForControllerItem
            // writes Value1Current to Value4Current.
            XControls.ControllerItem item = new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name
                , Res2Str("water_outlet"), "-0℃"
                , Res2Str("water_inlet"), "-0℃"
                , Res2Str("oa"), "-0℃"
                , Res2Str("gas"), "-0℃"
                , 4
                , false, false, false);

            return item;
        }

        /// <summary>
        /// 응답이 없을 경우 PJ 구성에 Controller Item 처리를 어떻게 할 지 구현한다
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            // Reset is delegated entirely to InitDataForNoReply on the item.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// PJ구성 장치에 표시하는 Item 에 정보를 Update 하는 방법을 구현한다
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            // A two-byte scratch buffer, reused for every reading below.
            byte[] buff = new byte[2];
            short value;
            // Bit 0x01 of packet byte 91 chooses bytes 51–54 (outlet) or 39–42 (inlet) for values
            // 1 and 2. This is the same choice TrendDataLogging makes from recent_data[44].
            if ((packet[91] & 0x01) > 0)     // mode_control
            {
                // The packet stores the high byte first, so the bytes are swapped into buff for
                // BitConverter.ToInt16 on a little-endian machine. The result is signed. Example:
                // 0x00, 0xFA gives 250, shown as "25.0℃"; 0xFF, 0x38 gives -200, shown as
                // "-20.0℃".
                buff[0] = packet[52];
                buff[1] = packet[51];
                value = BitConverter.ToInt16(buff, 0);
                item.Value1Current = string.Format("{0:F1}℃", value * 0.1);

                buff[0] = packet[54];
                buff[1] = packet[53];
                value = BitConverter.ToInt16(buff, 0);
                item.Value2Current = string.Format("{0:F1}℃", value * 0.1);
            }
            else
            {
                // Inlet readings are decoded with the same byte swap and 0.1 scale.
                buff[0] = packet[40];
                buff[1] = packet[39];
                value = BitConverter.ToInt16(buff, 0);
                item.Value1Current = string.Format("{0:F1}℃", value * 0.1);

                buff[0] = packet[42];
                buff[1] = packet[41];
                value = BitConverter.ToInt16(buff, 0);
                item.Value2Current = string.Format("{0:F1}℃", value * 0.1);
            }

            // Values 3 and 4 come from bytes 43–46 whatever the mode.
            buff[0] = packet[44];
            buff[1] = packet[43];
            value = BitConverter.ToInt16(buff, 0);
            item.Value3Current = string.Format("{0:F1}℃", value * 0.1);

            buff[0] = packet[46];
            buff[1] = packet[45];
            value = BitConverter.ToInt16(buff, 0);
            item.Value4Current = string.Format("{0:F1}℃", value * 0.1);

            // Run and warning flags are copied from the controller's stored state rather than from
            // this packet. IsConnected is set because a packet was received.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// FloorPlanPanel 장치에 표시하는 Item에 정보를 Update 하는 방법을 구현한다
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Floor-plan drawing is handed to the FPP_BRDDC470GARNOTIXV116001 singleton with the
            // same arguments.
            FPP_BRDDC470GARNOTIXV116001.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Forwards to ChangeBit with the run_handling label, register 244, the value 1 and
            // bRun, plus "Run" and "Stop" as the two state texts.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {
        }
    }
}
