/*
 * Handles one two-cycle chiller controller model for the rest of the program. It turns register
 * writes into change-log text and decodes the raw status block into run, warning and warning-list
 * results. It keeps running per-minute temperature statistics on the controller and turns them
 * into two trend items, 0xE9 and 0xEA. Those items are then drawn as Excel daily-report blocks,
 * printed report pages, list entries and a detail view. State is shared through Common.Controller:
 * recent_data supplies values and label choices, and loggingDataForStatus slots 0 and 1 collect
 * samples from TrendDataLogging until SummaryTrendData reads and clears them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OfficeOpenXml.Style;
using OfficeOpenXml;

namespace XProtocol.ProcessProtocol
{
    class PT_Chiller2CycleV31: BaseProcessProtocolData, IProcessProtocolData
    {
        #region 싱글턴
        /// <summary>
        /// Marked volatile so a thread taking the unlocked fast path in Instance sees a fully
        /// constructed object, not a half-published reference.
        /// </summary>
        private static volatile PT_Chiller2CycleV31 _instance = null;
        /// <summary>
        /// Single lock object shared by every caller of Instance; it only guards the one-time
        /// creation.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// 인스턴스 호출
        /// </summary>
        /// <returns></returns>
        public static PT_Chiller2CycleV31 Instance()
        {
            // The unlocked check lets every call after the first return at once without taking the
            // lock.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Checked again under the lock because two threads can both pass the first
                    // test; only the first one to enter creates the instance.
                    if (_instance == null)
                        _instance = new PT_Chiller2CycleV31();
                }
            }
            return _instance;
        }
        #endregion

        /// <summary>
        /// 설정 변경 이력
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="itemName"></param>
        /// <param name="itemUnit"></param>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            //chiller 2cycle V3.1 제어 데이터 리스트
            string res = string.Empty;

            // Addresses with no case here, such as 222 to 224 or 227 to 236, match nothing and the
            // method returns an empty string. value arrives already as a double and is printed
            // with default double formatting, so 30 prints as "30", not "30.0".
            switch (address)
            {
                case 200:   //temp_control_mode	온도 제어모드	UWORD	P	 	1	 	 	RW	1	 	R		1	0(현재설정온도), 1(목표온도), 2(방내설정온도), 3(실측온도), 4(방내설정+온도), 5(방내설정-온도)
                    // Common pattern: item name, the resource text for "changed", then value and
                    // unit with no space between them. For example, value 25 with unit "℃" ends in
                    // ": 25℃".
                    res = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 201:   //config_target_heating	제어목표온도(난방)	UWORD	P	 	1	 	 	RW	1	30	R	400	1	10(℃)
                    res = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 202:   //config_target_cooling	제어목표온도(냉방)	UWORD	P	 	1	 	 	RW	1	0	R	600	1	15(℃)
                    // A cooling target of exactly 0 is shown as the "unused" text with no unit
                    // instead of a number.
                    if (value == 0)
                        res = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        res = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 203:   //config_cycle_mode		UWORD	F	 	1	 	 	RW	1	 	R		1	0(LP), 1(LP2)
                    // For 0 the output puts the "changed" text before itemName and shows the
                    // literal LP. Any other value prints the number and unit rather than a cycle
                    // name.
                    if (value == 0)
                        res = string.Format("{0} {1} : {2}", Res2Str("changed"), itemName, "LP");
                    else
                        res = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 204:   //suspend_time_util_switch	Cycle 교체시간	UWORD	P	 	1	 	 	RW	1	5	R	720	600	Sec
                    res = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 205:   //differential_temperature_high_limit	목표온도 상한	UWORD	P	 	1	 	 	RW	1	10	R	50	1	
                    res = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 206:   //differential_temperature_low_limit	목표온도 하한	UWORD	P	 	1	 	 	RW	1	10	R	50	1	
                    res = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 207:   //compressor_op_hz	Compressor 운전 HZ	UWORD	P	 	1	 	 	RW	1	100	R	120	1	RT
                    res = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 208:   //pump_cold_water_hot_water_stop_time	펌프 정지시간	UWORD	P	 	1	 	 	RW	1	30	R	600	0	Min
                    res = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 209:   //pump_selection_cold_water	펌프상시 구동 설정(ChilledWater)	UWORD	F	 	1	 	 	RW	1	 	R		1	0(Stop&Start), 1(Always Run)
                    // These two cases use the literal 변경 rather than Res2Str("changed"). Only 0
                    // maps to stop; any non-zero value maps to run.
                    res = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? Res2Str("stop") : Res2Str("run"));
                    break;

                case 210:   //pump_selection_hot_water	펌프상시 구동 설정(HotWater)	UWORD	F	 	1	 	 	RW	1	 	R		1	0(동작 정지), 1(동작 설정)
                    res = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? Res2Str("stop") : Res2Str("run"));
                    break;

                case 211:   //defrost_cut_in_temperature	결로방지 ON온도	UWORD	P	 	1	 	 	RW	1	5	R	150	1	(℃)
                    res = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 212:   //control_status	동작상태	UWORD	F	ROM	1	 	 	RW	1	 	R		1	0(Warming up), 1(Freeze protection)
                    // 0 shows the warming-up text; any other value shows the freeze-protection
                    // text.
                    res = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"),
                           (value == 0) ? Res2Str("warmingup") : Res2Str("freeze_protection"));
                    break;

                case 213:   //absorption_water_temperature_1	냉수펌프연결S/W	UWORD	F	 	1	 	 	RW	1	 	C	1	2	1	0: Normaclly Used(1), 1: Unused
                    // Uses a threshold, not equality, so 0, 1 and any fraction up to 1.9 all print
                    // "unused". For example, value 1 gives "unused" and value 2 gives "2" followed
                    // by the unit.
                    if (value <= 1.9)
                        res = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        res = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 214:   //absorption_water_temperature_2	온수펌프연결S/W	UWORD	F	 	1	 	 	RW	1	 	C	1	2	1	0: Normaclly Used(1), 1: Unused
                    if (value <= 1.9)
                        res = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        res = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 215:   //flow_switch_chilled_water_input_switch_input	냉수펌프연결S/W	UWORD	F	 	1	 	 	RW	1	 	C	1	2	1	0: Normaclly Used, 1: Unused
                    // Unlike 213 and 214, only an exact 0 prints "unused" here; value 1 already
                    // prints as "1" with the unit.
                    if (value == 0)
                        res = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        res = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 216:   //flow_switch_hot_water_input_switch_input	온수펌프연결S/W	UWORD	F	 	1	 	 	RW	1	 	C	1	2	1	0: Normaclly Used, 1: Unused
                    if (value == 0)
                        res = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        res = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 217:   //high_limit_temperature	온도제어 ON 시간	UWORD	P	 	1	 	 	RW	1	60	M	120	30	Min
                    res = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 218:   //low_limit_temperature	온도제어 OFF 시간	UWORD	P	 	1	 	 	RW	1	20	M	30	1	Min
                    res = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 219:   //control_mode	Auto/Manual	UWORD	F	 	1	 	 	RW	1	 	R		1	0(Auto), 1(Manual)
                    // 0 shows the auto text; any other value shows the manual text.
                    res = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("auto") : Res2Str("manual"));
                    break;

                case 220:   //pwm_replenish_manual	유량TYPE(%)	UWORD	P	 	1	 	 	RW	1	 	R	100	30	%
                    res = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 221:   //manual_operation_rt	운전조건	UWORD	P				RW	1	 	R	120	2	Hz(RT)
                    res = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 225:   //heating_rt_set_value	난방운전조건	UWORD	P				RW	1	 	R	120	72	hz
                    res = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 226:   //cooling_rt_set_value	냉방운전조건	UWORD	P				RW	1	 	R	120	72	hz
                    res = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 237:   //compress_config_enum	압축기 운전 switching	UWORD	F	 	1	 	 	RW	1	 	R	288	0	0(sequencial switching), 1(integral shift)
                    // 0 shows sequential switching; any non-zero value shows integral shift.
                    res = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("sequencial_switching") : Res2Str("integral_shift"));
                    break;
            }

            // Empty when the address matched no case, so callers can tell a logged register from
            // an unlisted one.
            return res;
        }

        /// <summary>
        /// 경고 확인
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            //chiller 2cycle V3.1 경고 데이터 리스트
            if (items == null)
                return -1;
            // Cleared first so the dictionary holds only this packet's warnings. Dictionary.Add
            // throws on a duplicate key, so adding without clearing would fail on the second call
            // that repeats a warning.
            items.Clear();

            // Byte 68 carries eight warning flags, one per bit. data must reach index 68, or
            // indexing throws. The dictionary keys 0 to 15 are fixed slot numbers, not bit
            // positions: bit 0x20 can land on key 5 or key 6.
            ushort address = (int)68;
            if ((data[address] & 0x01) > 0)     ////경고, 고압1
                items.Add(0, Res2Str("comp2"));

            // The two low-pressure entries use literal text LP1 and LP2 instead of a resource
            // lookup, so they read the same in every language.
            if ((data[address] & 0x02) > 0)     ////경고, 저압1
                items.Add(1, "LP1");             

            if ((data[address] & 0x04) > 0)     //// 경고 Pump
                items.Add(2, Res2Str("pump"));

            if ((data[address] & 0x08) > 0)     ////경고, 고압2
                items.Add(3, Res2Str("comp1"));

            if ((data[address] & 0x10) > 0)     //// 경고 위험
                items.Add(4, Res2Str("rp"));

            // Bit 0x01 of byte 52 decides what bit 0x20 of byte 68 means. When set, it is reported
            // as water circulation under key 5; when clear, as "op" under key 6. Only one of the
            // two keys can appear. Example: data[52]=0x01 and data[68]=0x20 gives {5};
            // data[52]=0x00 with the same data[68] gives {6}.
            if (((data[52] & 0x01) > 0))
            {
                if ((data[address] & 0x20) > 0)     //// 경고 물 순환
                    items.Add(5, Res2Str("water_circulation"));
            }
            else if ((data[address] & 0x20) > 0)     //// 경고 오일
                items.Add(6, Res2Str("op"));         

            if ((data[address] & 0x40) > 0)     //// 경고 온도센서
                items.Add(7, Res2Str("temper_sensor"));

            if ((data[address] & 0x80) > 0)     //// 경고, 저압2
                items.Add(8, "LP2");

            // Byte 67 carries seven more warnings in bits 0x01 to 0x40, mapped to keys 9 to 15.
            // Bit 0x80 of this byte is not turned into an item.
            address = (int)67;
            if ((data[address] & 0x01) > 0)     //// 경고 냉매온도 저하
                items.Add(9, Res2Str("low_temper"));

            if ((data[address] & 0x02) > 0)     //// 경고 저압1 불안정
                items.Add(10, Res2Str("lp1_unstable"));

            if ((data[address] & 0x04) > 0)     //// 경고 저압2 불안정
                items.Add(11, Res2Str("lp2_unstable"));

            if ((data[address] & 0x08) > 0)     //// 경고 방내온도 센서
                items.Add(12, Res2Str("room_temp_sensor"));

            if ((data[address] & 0x10) > 0)     //// 경고 실링과냉
                items.Add(13, Res2Str("supercooling"));

            if ((data[address] & 0x20) > 0)     //// 경고 콘덴서 세정
                items.Add(14, Res2Str("condenser"));

            if ((data[address] & 0x40) > 0)     //// 경고 고응축 온도
                items.Add(15, Res2Str("high_temper"));

            // Returns how many warnings were found; 0 means none. Note that
            // CheckControllerIsWarning can still report true when only byte 67 bit 0x80 is set.
            return items.Count();
        }

        /// <summary>
        /// 운전 여부 확인
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            //chiller 2cycle V3.1 운전 여부 확인
            if ((data[66] & 0x01) > 0)      //운전 상태 확인
                return true;
            // Reached when bit 0x01 of byte 66 is clear; the other bits of that byte never affect
            // the result.
            return false;
        }

        /// <summary>
        /// 경고 상태 확인
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            //chiller 2cycle V3.1
            if ((data[67] > 0) || (data[68] > 0))      //경고 상태 확인
                return true;
            // Reached only when both warning bytes are zero. Any set bit in either byte counts as
            // a warning, including bit 0x80 of byte 67, which CheckWarningData does not list.
            return false;
        }

        /// <summary>
        /// 주기적으로 저장(1분)
        /// </summary>
        /// <param name="controller"></param>
        public void TrendDataLogging(Common.Controller controller)
        {
            // recent_data holds values in tenths of a unit: recent_data[33] = 235 gives 23.5.
            double value;

            //유출입수온 저장
            value = (double)((double)controller.recent_data[33] * 0.1);

            // The first sample after a clear seeds max, min and sum directly, so they are never
            // compared against values left over from the previous period.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = value;
                controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = value;
                if (value < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum += value;
            }
            // Counted after either branch; SummaryTrendData uses count as the divisor for the
            // average and as the test for whether the slot has data.
            controller.loggingDataForStatus[0].count++;

            //방내 실측온도 저장
            if ((controller.recent_data[24] & 0x02) > 0)
            {
                // Slot 1 is sampled only while bit 0x02 of recent_data[24] is set. When that bit
                // is clear, the else branch zeroes count, which discards the samples so far: the
                // next sample re-seeds the slot, and SummaryTrendData skips it while count stays
                // 0.
                value = (double)((double)controller.recent_data[34] * 0.1);

                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = value;
                    controller.loggingDataForStatus[1].min = value;
                    controller.loggingDataForStatus[1].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[1].max)
                        controller.loggingDataForStatus[1].max = value;
                    if (value < controller.loggingDataForStatus[1].min)
                        controller.loggingDataForStatus[1].min = value;
                    controller.loggingDataForStatus[1].sum += value;
                }
                controller.loggingDataForStatus[1].count++;
            }
            else
                controller.loggingDataForStatus[1].count = 0;
        }

        /// <summary>
        /// 일자별 최대 최소 평균 계산
        /// </summary>
        /// <param name="controller"></param>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            // Reused for both slots. A slot with count 0 adds no trend item at all, rather than an
            // item with zeros.
            double max = 0;
            double min = 0;
            double avg = 0;
            Common.TrendLogItems items = new Common.TrendLogItems(controller);

            // Slot 0 becomes trend item 0xE9 and slot 1 becomes 0xEA, the same addresses
            // GetTrendDataItemAddress returns for indices 0 and 1.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);

                // Example: samples 23.5, 24.0 and 24.6 give sum 72.1 and count 3, so the average
                // is 24.033…, which rounds to 24.0. Math.Round with one argument uses
                // round-half-to-even.
                avg = (double)((double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count);  //평균
                avg = Math.Round(avg, 1);

                // The fifth argument is the current value of recent_data[0] in tenths at summary
                // time, not a value gathered over the period.
                items.AddTrendItem((ushort)0xE9, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);

                avg = (double)((double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count);  //평균
                avg = Math.Round(avg, 1);

                // Same layout as the 0xE9 item, with recent_data[25] as the current-value
                // argument.
                items.AddTrendItem((ushort)0xEA, max, avg, min, controller.recent_data[25] * 0.1, true);
            }

            // Must run after both items are built, since it wipes the statistics they read. Each
            // summary therefore covers only samples taken since the previous one, and the period
            // start time restarts now.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return items;
        }

        /// <summary>
        /// Excel Template Print
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        /// <param name="controller"></param>
        /// <param name="log"></param>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Common.Controller controller, Dictionary<UInt16, Common.LogValue[]> log)
        {
            // Both helpers write the same four-column block that starts at column datum. On
            // success datum moves on by 4, so the next controller's block is placed beside this
            // one.
            try
            {
                ExcelBaseLayoutForChiller2Cycle29Daily(ws, datum, controller.Name);
                ExcelPrintDataForChiller2Cycle29Daily(ws, datum, log);
                datum = datum + 4;
            }
            catch (System.Exception)
            {
                // Any exception returns false and leaves datum unchanged, because the advance
                // happens only after both helpers finish. Cells written before the failure stay in
                // the sheet.
                return false;
            }
            return true;
        }

        /// <summary>
        /// 엑셀 일보 색인 정보
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            // Bit 0x01 of recent_data[0x18] picks the label pair: indoor/real temperature when
            // set, outlet/inlet temperature when clear. GetTrendDataItems, PrintLogData and
            // GetControllerItem repeat the same test, so all views use matching labels.
            bool bRoom = ((controller.recent_data[0x18] & 0x01) > 0);
            string room = (bRoom) ? Res2Str("indoor_temp") : Res2Str("outlet_temper");
            string water = (bRoom) ? Res2Str("real_temp") : Res2Str("inlet_temper");
            string name = controller.Name;
            // Each label has a setting entry (true) and a measured entry (false), both reading
            // trend address 233 (0xE9) or 234 (0xEA), the items SummaryTrendData produces.
            Common.ExcelDraw.ExcelTrendGroup group = new Common.ExcelDraw.ExcelTrendGroup(name,
                                                new Common.ExcelDraw.ExcelTrenditems[] {
                                                    
                                                    new Common.ExcelDraw.ExcelTrenditems(room,
                                                        new Common.ExcelDraw.ExcelTrenditem[]{
                                                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"),233,true),
                                                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"),233,false)
                                                        }),
                                                    new Common.ExcelDraw.ExcelTrenditems(water,
                                                        new Common.ExcelDraw.ExcelTrenditem[]{
                                                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"),234,true),
                                                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"),234,false)
                                                        })});
            return group;
        }

        /// <summary>
        /// Excel 일보 Frame
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        /// <param name="controllerName"></param>
        private void ExcelBaseLayoutForChiller2Cycle29Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // EPPlus ExcelCellBase.GetAddress takes the row first and the column second. Here
            // datum is a column index, and the block covers rows 4 to 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT and columns datum to datum + 3.
            if (ws == null)
                return;

            int rowidx;
            string cell = string.Empty;

            // Row 4, columns datum to datum+3, is merged to hold the controller name.
            rowidx = datum + 3;
            cell = ExcelCellBase.GetAddress(4, datum, 4, rowidx);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            rowidx = datum;
            rowidx++;
            cell = ExcelCellBase.GetAddress(5, datum, 5, rowidx);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // Arguments are evaluated left to right: the start column is datum+2, then rowidx += 1
            // makes the end column datum+3. This merges row 5 over those two columns for the
            // room-temperature heading.
            int nRow = 5;
            rowidx++;
            cell = ExcelCellBase.GetAddress(nRow, rowidx, 5, rowidx += 1);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("room_temp"));

            // Row 6 gets the sub-headings setting, measure, setting, measure in columns datum to
            // datum+3. The width calls between them set columns datum+1 to datum+4 to 6.63.
            rowidx = datum;
            cell = ExcelCellBase.GetAddress(6, rowidx);
            SetExcelText(ws, cell, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            rowidx++;
            ws.Column(rowidx).Width = 6.63;

            cell = ExcelCellBase.GetAddress(6, rowidx);
            SetExcelText(ws, cell, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            rowidx++;
            ws.Column(rowidx).Width = 6.63;

            cell = ExcelCellBase.GetAddress(6, rowidx);
            SetExcelText(ws, cell, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            rowidx++;
            ws.Column(rowidx).Width = 6.63;

            cell = ExcelCellBase.GetAddress(6, rowidx);
            SetExcelText(ws, cell, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(rowidx + 1).Width = 6.63;

            rowidx = datum + 3;
            // A thin outer border spans rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT over columns
            // datum to datum+3. The data rows 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT lie inside
            // it.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, rowidx), 
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowidx), ExcelBorderStyle.Thin);

            rowidx = datum + 3;
            cell = ExcelCellBase.GetAddress(5, datum, 5, rowidx);
            ws.Cells[cell].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            rowidx = datum;
            rowidx += 3;
            cell = ExcelCellBase.GetAddress(6, datum, 6, rowidx);
            ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            rowidx = datum;
            // Both ++rowidx run in argument order, giving columns datum+1 to datum+2 over rows 6
            // down to the last data row. Every cell there gets dotted left and right borders,
            // which separate the setting and measure columns.
            cell = ExcelCellBase.GetAddress(6, ++rowidx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++rowidx);
            ws.Cells[cell].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            rowidx = datum;
            rowidx++;
            // Column datum+1 from row 5 down gets a thin right border, which splits the two label
            // groups.
            cell = ExcelCellBase.GetAddress(5, rowidx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowidx);
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            rowidx = datum + 3;
            // Dotted bottom borders go under data rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT
            // only. The last data row is left to the thin outer border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cell = ExcelCellBase.GetAddress(i + 7, datum, i + 7, rowidx);
                ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Excel 일보 Data 인쇄
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        /// <param name="logValues"></param>
        private void ExcelPrintDataForChiller2Cycle29Daily(ExcelWorksheet ws, int datum, Dictionary<UInt16, Common.LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            int rowidx;
            string cell = string.Empty;

            // rowidx is datum+1, the measure column of the first group; guide values go in column
            // datum.
            rowidx = datum;
            rowidx++;

            Common.LogValue[] values;
            int i;

            // Record i goes to row i+7. values must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT
            // entries. Entries with bSet false leave their cells blank inside the frame.
            if (logValues.ContainsKey(0x00E9))
            {
                values = null;
                if (logValues.TryGetValue(0x00E9, out values))
                {
                    if (values != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                cell = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);
                                cell = ExcelCellBase.GetAddress(i + 7, rowidx);
                                SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            // datum is a by-value copy here, so shifting it by 2 only moves the 0xEA values to
            // columns datum+2 and datum+3. The caller's own datum is advanced in ExcelPrintData.
            datum += 2;
            rowidx = datum + 1;
            if (logValues.ContainsKey(0x00EA))
            {
                values = null;
                if (logValues.TryGetValue(0x00EA, out values))
                {
                    if (values != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                cell = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);
                                cell = ExcelCellBase.GetAddress(i + 7, rowidx);
                                SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 전체 트렌드 정보
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            // A null list returns -1 without reading the controller.
            if (items == null)
                return -1;
            items.Clear();

            //chiller 2cycle V3.1 유출입/(유출입+실측) 트렌드 리스트
            bool bRoom = ((controller.recent_data[0x18] & 0x01) > 0);
            string room = (bRoom) ? Res2Str("indoor_temp") : Res2Str("outlet_temper");
            string water = (bRoom) ? Res2Str("real_temp") : Res2Str("inlet_temper");

            // The order is the contract: index 0 is the first label and index 1 the second,
            // matching GetTrendDataItemAddress 0 to 0xE9 and 1 to 0xEA. The result is always 2.
            items.Add(room);
            items.Add(water);

            return items.Count();
        }

        /// <summary>
        /// 전체 트렌드 주소
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            //chiller 2cycle V3.1 유출입/(유출입+실측) 트렌드 리스트
            UInt16 addr = UInt16.MaxValue;
            // Any index other than 0 or 1 returns UInt16.MaxValue (0xFFFF) as a no-address value.
            switch (index)
            {
                case 0: //0: 목표온도(설정) 
                    addr = 0xE9;
                    break;

                case 1: // 1:목표온도(설정)
                    addr = 0xEA;
                    break;
            }

            return addr;
        }

        /// <summary>
        /// Polling 대상 개수
        /// </summary>
        /// <returns></returns>
        public int GetPollingDataCount()
        {
            // Together with GetPollingData returning null and CheckRecvData returning false, this
            // type supplies no polling packets of its own and never handles a received packet.
            return -1;
        }

        /// <summary>
        /// Polling 대상 패킷
        /// </summary>
        /// <param name="id"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        /// <summary>
        /// 데이터 수신 시 처리 프로세스 데이터
        /// </summary>
        /// <returns></returns>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            return false;
        }

        /// <summary>
        /// 로그 인쇄 시 페이지 폭 반환
        /// </summary>
        /// <returns></returns>
        public int GetPrintPageWidth()
        {
            // 200 equals the four 50-wide columns that PrintLogData draws, and it is also the
            // width of the controller-name box.
            return 200;
        }

        /// <summary>
        /// 일보 인쇄
        /// </summary>
        /// <param name="g"></param>
        /// <param name="controller"></param>
        /// <param name="logValues"></param>
        /// <param name="leftOffset"></param>
        /// <param name="PageNo"></param>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<UInt16, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Vertical layout: name row 30 high from top 70, label row 20, sub-heading row 20,
            // then one 20-high row per record.
            int top = 70;
            int width = GetPrintPageWidth();
            // Only the page whose number equals DAILY_REPORT_PAGE_COUNT uses the final-page record
            // count; every other page prints the regular count.
            int REPORT_RECORD_COUNT_PER_PAGE = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            //페이지별 기록 Count가 다를 수 있음.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                REPORT_RECORD_COUNT_PER_PAGE = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Turns the page number into a zero-based page index. Page 0 also stays 0, so pages 0
            // and 1 both read the first records. The record index is idx + PageNo ×
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE, which uses the regular count even on the last
            // page because all earlier pages are full.
            if (PageNo != 0)
                PageNo--;

            //Controller명 [공조기42, 공조기47, 공조기50]
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, width, 30, mSFAlignmentCenter);

            //설정온도, 실측온도
            top += 30;
            bool bRoom = ((controller.recent_data[0x18] & 0x01) > 0);
            string room = (bRoom) ? Res2Str("indoor_temp") : Res2Str("outlet_temper");
            string water = (bRoom) ? Res2Str("real_temp") : Res2Str("inlet_temper");
            DrawTextWithRect(room, g, mNormalFont, leftOffset, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(water, g, mNormalFont, leftOffset + 100, top, 100, 20, mSFAlignmentCenter);

            //구분 데이터
            top += 20;
            // x offsets 0 and 50 are setting and measure for 0xE9; 100 and 150 are the same for
            // 0xEA.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);

            //실제 데이터
            top += 20;

            Common.LogValue[] values;
            int idx;
            // Saved so the second group can restart at the first data row after the first group
            // has moved top down.
            int currTop = top;
            //Trend Log(설정온도, 실측온도) => 목표온도(Trend1), 측정온도(Trend2)
            if (logValues.ContainsKey(0x00E9))
            {
                values = null;
                if (logValues.TryGetValue(0x00E9, out values))
                {
                    if (values != null)
                    {
                        for (idx = 0; idx < REPORT_RECORD_COUNT_PER_PAGE; idx++)
                        {
                            // Set entries print their guide and avg; unset entries draw empty
                            // boxes so the grid stays complete.
                            if (values[idx + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(values[idx + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[idx + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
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
                // With no 0xE9 data at all, a full page of empty boxes is drawn in the left group.
                for (idx = 0; idx < REPORT_RECORD_COUNT_PER_PAGE; idx++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, top, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, top, 50, 20);
                    top += 20;
                }
            }

            // Back to the first data row so the 0xEA column lines up with the 0xE9 rows.
            top = currTop;
            //Trend Log(실측온도) => 목표온도(Trend1), 측정온도(Trend2)
            if (logValues.ContainsKey(0x00EA))
            {
                values = null;
                if (logValues.TryGetValue(0x00EA, out values))
                {
                    if (values != null)
                    {
                        for (idx = 0; idx < REPORT_RECORD_COUNT_PER_PAGE; idx++)
                        {
                            if (values[idx + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(values[idx + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[idx + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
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
                for (idx = 0; idx < REPORT_RECORD_COUNT_PER_PAGE; idx++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, top, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, top, 50, 20);
                    top += 20;
                }
            }
        }

        /// <summary>
        /// 상세보기 화면 얻기
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            // Creates a new view on each call and runs InitializeUI before returning it, so
            // callers get a view that is ready to show.
            DetailView.BaseDetailView view = new DetailView.DV_Chiller2CycleV31(controller);
            view.InitializeUI();
            return view;
        }

        /// <summary>
        /// 컨트롤러 정보 얻기
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            // Same label test as in ExcelExportTemplate; the 2 passed below is the compressor
            // count, per its comment.
            bool bRoom = ((controller.recent_data[0x18] & 0x01) > 0);

            string room = (bRoom) ? Res2Str("indoor_temp") : Res2Str("outlet_temper");
            string water = (bRoom) ? Res2Str("real_temp") : Res2Str("inlet_temper");

            return new XControls.ControllerItem(controller.ConverterID,
                                                controller.ID,
                                                controller.Name,
                                                room,
                                                "",
                                                water,
                                                "",
                                                "",
                                                "",
                                                "",
                                                "",
                                                2,  //compressor count
                                                false,
                                                false,
                                                false
                                                );
        }

        /// <summary>
        /// 응답 없는 1회선 처리
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            // The controller argument is not used; the item resets itself through
            // InitDataForNoReply.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// 전송 값 대입 UI
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            // Each 16-bit value is stored high byte first, at the lower offset. The bytes are
            // swapped into BitConverter's order, which on little-endian hosts gives the signed
            // value in tenths. Example: packet[69]=0x00 and packet[70]=0xEB give 235, shown as
            // "23.5℃"; 0xFF, 0xF6 give -10, shown as "-1.0℃".
            byte[] btemperature = new byte[2];
            btemperature[0] = packet[70];       //설정온도(방내설정온도)
            btemperature[1] = packet[69];
            short temperature = BitConverter.ToInt16(btemperature, 0);
            item.Value1Current = string.Format("{0:F1}℃", (temperature * 0.1));
            // The second value is decoded and shown only when bit 0x02 of packet[52] is set.
            // Otherwise it is hidden and Value2Current keeps its old text. The run and warning
            // flags below are copied from the controller, not read from this packet.
            if ((packet[52] & 0x02) > 0)     //냉/온수 온도
            {
                btemperature[0] = packet[72];   // 현재온도(방실온도)
                btemperature[1] = packet[71];
                temperature = BitConverter.ToInt16(btemperature, 0);
                item.Value2Current = string.Format("{0:F1}℃", (temperature * 0.1));
                item.IsShowValue2 = true;
            }
            else
                item.IsShowValue2 = false;

            //운전/정지
            item.IsRunning = controller.IsRunning;

            //정상/이상
            item.IsWarning = controller.IsWarning;

            //Convert 연결, 미연결
            item.IsConnected = true;
        }

        /// <summary>
        /// FloorPlan Panel 정보 UI
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Floor-plan updates are passed entirely to the shared FPPProcess handler's UpdateFPP
            // with the same arguments.
            FPPProcess.FPP_CHDDC2012SV290001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// 운전 제어, true : 운전, false : 정지
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="bRun"></param>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Run/stop is sent through XProtocolManager.ChangeBit with address 231, bit argument 1
            // and the bRun flag. The resource text and the Run/Stop strings are passed along with
            // it.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 231, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// 시계 설정(컨버터에서 자동 Sync되므로 필요없음)
        /// </summary>
        /// <param name="controller"></param>
        public void SetClock(Common.Controller controller)
        {
            // Intentionally a no-op; the summary says the converter syncs the clock itself.
            return;
        }
    }
}
