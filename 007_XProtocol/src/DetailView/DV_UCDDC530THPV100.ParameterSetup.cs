/*
 * Click handlers for the detail view's parameter buttons, each tied to one controller register
 * address between 277 and 394. The list, bit and "unused" handlers read the register's current
 * value from controller.recent_data at index address - 200, so register 277 is element 77. That
 * value goes, with the address, to one of a few shared helpers: plain numeric entry, numeric entry
 * with one extra "unused" value, keyed pick list, or single-bit toggle. Numeric handlers state min
 * and max as whole numbers with a divisor n (1 or 10), pass the raw limits and n to GetRange, and
 * pass the limits divided by n to the helper. The schedule button opens a modal window whose
 * button events are routed back to schedule handlers here, some with an entry index.
 */
using System.Windows;
using System.Windows.Controls;
using Facilities;
using XControls;
using System.Windows.Markup;
using DynamicDataDisplay;
using Microsoft.Win32;

using XProtocol.SetupWindows;
using XProtocol.SetupWindows.Models;

namespace XProtocol.DetailView
{
	public partial class DV_UCDDC530THPV100 : BaseDetailView
	{
        #region SetupWindow
        #endregion

        /// <summary>
        /// Sets register 277 as a count from 1 to 3, with 0 offered as a separate "unused" choice.
        /// The current register value is read from recent_data[77] to tell the helper whether the
        /// "unused" value is in effect now.
        /// </summary>
        private void btnSetupAirBlowControl_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 277;
            string unit;
            // The unit text is chosen by language here instead of through Eunit and GetUnit. The
            // same string goes both to GetRange and to the helper as the unit label.
            if (XLanguage.XLang.Instance.IsKorean) unit = "대"; else unit = "Versus";
            double n = 1;
            int min = 1;
            int max = 3;
            // GetRange gets the raw limits and n, not the divided ones, so any scaling for the
            // range text happens inside GetRange.
            string rangeString = GetRange(min, max, n, unit);
            
            // The cast binds to min alone and the division runs in double: (int)1 / 1.0 = 1.0 and
            // 3 / 1.0 = 3.0. After the limits come true, the raw "unused" value 0 with its label,
            // and whether recent_data[277 - 200] is 0 right now. Here 0 lies below the minimum of
            // 1, so it cannot be mistaken for a count.
            SetupControllerValue_SingleMatchedValue(sender, unit, address, n, rangeString, ((int)min / n), ((int)max / n), true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        /// <summary>
        /// Offers register 278 as a pick list. The code stored in the register is the list key, 0
        /// to 2, and each key has a localized label from Res2Str.
        /// </summary>
        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 278;
            // ListValueItems pairs each raw code with a label, and Add takes the code first. Each
            // list handler builds a new instance on every click.
            ListValueItems itms = new ListValueItems();
            itms.Add(0, Res2Str("always"));
            itms.Add(1, Res2Str("interlock2"));
            itms.Add(2, Res2Str("cycle"));

            // Passes the cached value at index 278 - 200 = 78, together with the address, true and
            // the keyed items.
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, itms);
        }

        /// <summary>
        /// Register 279 holds whole minutes, 1 to 60. With n = 1 the raw and divided limits are
        /// equal (1.0 and 60.0). ParameterSetupControllerValue is not given the current register
        /// value, unlike the list and "unused" handlers.
        /// </summary>
        private void btnSetupAirBlowCycleRun_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 279;
            Eunit unit = Eunit.min;
            double n = 1;
            int min = 1;
            int max = 60;
            string rangeString = GetRange(min, max, n, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n));
        }

        /// <summary>
        /// Register 280 uses the same 1 to 60 minute limits and helper as register 279.
        /// </summary>
        private void btnSetupAirBlowCycleStop_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 280;
            Eunit unit = Eunit.min;
            double n = 1;
            int min = 1;
            int max = 60;
            string rangeString = GetRange(min, max, n, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n));
        }

        /// <summary>
        /// Register 394 lies above the 277 to 360 block used by every other handler in this file,
        /// so its cached value is read at recent_data[194].
        /// </summary>
        private void btnSetupDI3Type_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 394;
            ListValueItems itms = new ListValueItems();
            itms.Add(0, Res2Str("blast3"));
            // Option 1 uses the literal "INT" instead of a Res2Str lookup, so this label is the
            // same in every language.
            itms.Add(1, "INT");
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, itms);
        }

        /// <summary>
        /// Register 281 is a two-way choice keyed 0 and 1, read back at recent_data[81].
        /// </summary>
        private void btnSetupDI08Type_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 281;
            ListValueItems itms = new ListValueItems();
            itms.Add(0, Res2Str("supercooling"));
            itms.Add(1, Res2Str("defrost"));
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, itms);
        }

        /// <summary>
        /// Register 282 is a two-way choice keyed 0 and 1, read back at recent_data[82].
        /// </summary>
        private void btnSetupDI10Type_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 282;
            ListValueItems itms = new ListValueItems();
            itms.Add(0, Res2Str("remote_stop"));
            itms.Add(1, Res2Str("door"));
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, itms);
        }
        
        /// <summary>
        /// Register 283 is a two-way choice keyed 0 and 1, read back at recent_data[83].
        /// </summary>
        private void btnSetupDehumiType_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 283;
            ListValueItems itms = new ListValueItems();
            itms.Add(0, Res2Str("cooling"));
            itms.Add(1, Res2Str("dehumi_output"));
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, itms);
        }

        /// <summary>
        /// Register 284 offers four codes. Key 0 carries the "unused" label and keys 1 to 3 carry
        /// the natural, heater and hotgas labels.
        /// </summary>
        private void btnDefrostRunType_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 284;
            ListValueItems itms = new ListValueItems();
            itms.Add(0, Res2Str("unused"));
            itms.Add(1, Res2Str("natural"));
            itms.Add(2, Res2Str("heater"));
            itms.Add(3, Res2Str("hotgas"));
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, itms);
        }

        /// <summary>
        /// Register 285 offers six codes, 0 to 5, and the stored code is the key.
        /// </summary>
        private void btnDefrostStartCondition_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 285;
            ListValueItems itms = new ListValueItems();
            itms.Add(0, Res2Str("cycle"));
            itms.Add(1, Res2Str("time"));            
            // Option 2 joins the "cycle" and "temper" labels with no separator.
            itms.Add(2, Res2Str("cycle") + Res2Str("temper"));
            itms.Add(3, Res2Str("hotgas"));
            itms.Add(4, Res2Str("input"));
            itms.Add(5, Res2Str("comp_run_time"));
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, itms);
        }

        /// <summary>
        /// Register 286 offers three codes, 0 to 2, read back at recent_data[86].
        /// </summary>
        private void btnDefrostEndCondition_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 286;
            ListValueItems itms = new ListValueItems();
            itms.Add(0, Res2Str("hours"));
            itms.Add(1, Res2Str("temper"));
            itms.Add(2, Res2Str("time_temp"));
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, itms);
        }

        /// <summary>
        /// Register 287 holds whole hours from 1 to 24, with n = 1.
        /// </summary>
        private void btnDefrostStartCycle_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 287;
            Eunit unit = Eunit.hours;
            double n = 1;
            int min = 1;
            int max = 24;
            string rangeString = GetRange(min, max, n, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n));
        }

        /// <summary>
        /// Temperature at register 288 uses n = 10. The raw limits -400 and 800 become -400 / 10.0
        /// = -40.0 and 800 / 10.0 = 80.0 as the last two arguments. GetRange still receives the raw
        /// -400 and 800 together with n.
        /// </summary>
        private void btnDefrostStartTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 288;
            Eunit unit = Eunit.tem;
            double n = 10d;
            int min = -400;
            int max = 800;
            string rangeString = GetRange(min, max, n, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n));
        }

        /// <summary>
        /// Register 289 holds a level from 1 to 10, unscaled.
        /// </summary>
        private void btnDefrostStartTimeLevel_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 289;
            Eunit unit = Eunit.level;
            double n = 1;
            int min = 1;
            int max = 10;
            string rangeString = GetRange(min, max, n, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n));
        }

        /// <summary>
        /// Register 300 holds minutes, 1 to 60, the same limits as registers 279 and 280.
        /// </summary>
        private void btnDefrostOperTime_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 300;
            Eunit unit = Eunit.min;
            double n = 1;
            int min = 1;
            int max = 60;
            string rangeString = GetRange(min, max, n, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n));
        }

        /// <summary>
        /// Register 301 has the same temperature limits and scale as register 288: -40.0 to 80.0
        /// after dividing by 10.
        /// </summary>
        private void btnDefrostEndTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 301;
            Eunit unit = Eunit.tem;
            double n = 10d;
            int min = -400;
            int max = 800;
            string rangeString = GetRange(min, max, n, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n));
        }

        /// <summary>
        /// Register 302 is a delay in seconds, 0 to 250. Here the "unused" value 0 is also the
        /// lowest allowed number, unlike register 277, where 0 lies below the minimum of 1.
        /// </summary>
        private void btnDefrostAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 302;
            Eunit unit = Eunit.sec;
            double n = 1;
            int min = 0;
            int max = 250;
            string rangeString = GetRange(min, max, n, unit);
            // The last argument is true when recent_data[102] currently holds 0, the same raw
            // value passed as the "unused" choice two arguments earlier.
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n), true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        /// <summary>
        /// Register 303 uses the same 0 to 250 second range with 0 as "unused", checked at
        /// recent_data[103].
        /// </summary>
        private void btnDefrostCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 303;
            Eunit unit = Eunit.sec;
            double n = 1;
            int min = 0;
            int max = 250;
            string rangeString = GetRange(min, max, n, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n), true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        /// <summary>
        /// Register 304 uses the same 0 to 250 second range with 0 as "unused", checked at
        /// recent_data[104].
        /// </summary>
        private void btnDefrostHighTempgDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 304;
            Eunit unit = Eunit.sec;
            double n = 1;
            int min = 0;
            int max = 250;
            string rangeString = GetRange(min, max, n, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n), true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        /// <summary>
        /// Register 305 is an on/off pick list with key 0 labelled "unused" and key 1 labelled
        /// "used".
        /// </summary>
        private void btnSetupSTH_CR5N_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 305;
            ListValueItems itms = new ListValueItems();
            itms.Add(0, Res2Str("unused"));
            itms.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, itms);
        }

        /// <summary>
        /// AI1, AI2 and AI3 share register 306 and differ only in the mask: 1 &lt;&lt; 0 = 1, 1
        /// &lt;&lt; 1 = 2 and 1 &lt;&lt; 2 = 4. The name bit_index holds that mask value, not a bit
        /// position.
        /// </summary>
        private void btnSetupAI1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 306;
            int bit_index = (1 << 0);
            // The flag comes from a bitwise AND with the cached register value. For a value of 5
            // (binary 101), mask 1 gives true, mask 2 gives false and mask 4 gives true.
            bool is_used = (controller.recent_data[address - 200] & bit_index) > 0;
            // The negated flag is passed, so a bit that is set now goes in as false. The labels
            // are given in the order "used", then "unused". The title comes from
            // GetBtnTitle(sender), not from the sender object itself.
            SetupBitControl(GetBtnTitle(sender), address, bit_index, !is_used, Res2Str("used"), Res2Str("unused"), true);
        }

        /// <summary>
        /// Same as AI1 on register 306, with mask 2 (binary 010).
        /// </summary>
        private void btnSetupAI2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 306;
            int bit_index = (1 << 1);
            bool is_used = (controller.recent_data[address - 200] & bit_index) > 0;
            SetupBitControl(GetBtnTitle(sender), address, bit_index, !is_used, Res2Str("used"), Res2Str("unused"), true);
        }

        /// <summary>
        /// Same as AI1 on register 306, with mask 4 (binary 100).
        /// </summary>
        private void btnSetupAI3_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 306;
            int bit_index = (1 << 2);
            bool is_used = (controller.recent_data[address - 200] & bit_index) > 0;
            SetupBitControl(GetBtnTitle(sender), address, bit_index, !is_used, Res2Str("used"), Res2Str("unused"), true);
        }

        /// <summary>
        /// Calibration offset for register 307. Raw -200 to 200 at n = 10 gives limits of -20.0 and
        /// 20.0 in temperature units.
        /// </summary>
        private void btnSetupAI1Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 307;
            Eunit unit = Eunit.tem;
            double n = 10d;
            int min = -200;
            int max = 200;
            string rangeString = GetRange(min, max, n, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n));
        }

        /// <summary>
        /// Register 308 uses the same offset range as register 307, -20.0 to 20.0 after scaling.
        /// </summary>
        private void btnSetupAI2Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 308;
            Eunit unit = Eunit.tem;
            double n = 10d;
            int min = -200;
            int max = 200;
            string rangeString = GetRange(min, max, n, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n));
        }

        /// <summary>
        /// Same raw limits and scale as the AI1 and AI2 calibrations, but the unit passed to
        /// GetRange and GetUnit is Eunit.current.
        /// </summary>
        private void btnSetupAI3Cal_Click(object sender, RoutedEventArgs e)
        {
            // Register 309 follows the AI1 (307) and AI2 (308) calibration registers.
            ushort address = 309;
            Eunit unit = Eunit.current;
            double n = 10d;
            int min = -200;
            int max = 200;
            string rangeString = GetRange(min, max, n, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n));
        }

        /// <summary>
        /// Register 311 is a temperature offset of -20.0 to 20.0 after dividing the raw ±200 by 10.
        /// </summary>
        private void btnSetupSTH_TempCal_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 311;
            Eunit unit = Eunit.tem;
            double n = 10d;
            int min = -200;
            int max = 200;
            string rangeString = GetRange(min, max, n, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n));
        }
        
        /// <summary>
        /// Register 312 is an offset in percent with the same raw ±200 and n = 10, so -20.0 to
        /// 20.0.
        /// </summary>
        private void btnSetupSTH_HumiCal_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 312;
            Eunit unit = Eunit.per;
            double n = 10d;
            int min = -200;
            int max = 200;
            string rangeString = GetRange(min, max, n, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n));
        }

        /// <summary>
        /// Register 313 offers eight analog-output types, keys 0 to 7, each labelled by GetAOType
        /// with the same number. The AO2 to AO4 handlers build the identical list for registers 314
        /// to 316.
        /// </summary>
        private void btnSetupAO1Type_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 313;
            ListValueItems itms = new ListValueItems();
            itms.Add(0, GetAOType(0));
            itms.Add(1, GetAOType(1));
            itms.Add(2, GetAOType(2));
            itms.Add(3, GetAOType(3));
            itms.Add(4, GetAOType(4));
            itms.Add(5, GetAOType(5));
            itms.Add(6, GetAOType(6));
            itms.Add(7, GetAOType(7));
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, itms);
        }

        private void btnSetupAO2Type_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 314;
            ListValueItems itms = new ListValueItems();
            itms.Add(0, GetAOType(0));
            itms.Add(1, GetAOType(1));
            itms.Add(2, GetAOType(2));
            itms.Add(3, GetAOType(3));
            itms.Add(4, GetAOType(4));
            itms.Add(5, GetAOType(5));
            itms.Add(6, GetAOType(6));
            itms.Add(7, GetAOType(7));
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, itms);
        }

        private void btnSetupAO3Type_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 315;
            ListValueItems itms = new ListValueItems();
            itms.Add(0, GetAOType(0));
            itms.Add(1, GetAOType(1));
            itms.Add(2, GetAOType(2));
            itms.Add(3, GetAOType(3));
            itms.Add(4, GetAOType(4));
            itms.Add(5, GetAOType(5));
            itms.Add(6, GetAOType(6));
            itms.Add(7, GetAOType(7));
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, itms);
        }

        private void btnSetupAO4Type_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 316;
            ListValueItems itms = new ListValueItems();
            itms.Add(0, GetAOType(0));
            itms.Add(1, GetAOType(1));
            itms.Add(2, GetAOType(2));
            itms.Add(3, GetAOType(3));
            itms.Add(4, GetAOType(4));
            itms.Add(5, GetAOType(5));
            itms.Add(6, GetAOType(6));
            itms.Add(7, GetAOType(7));
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, itms);
        }

        /// <summary>
        /// Output calibration at register 317 is in whole percent with n = 1, so the limits stay at
        /// -20 and 20, passed as -20.0 and 20.0. Registers 318 to 320 use the same settings.
        /// </summary>
        private void btnSetupAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 317;
            Eunit unit = Eunit.per;
            double n = 1;
            int min = -20;
            int max = 20;
            string rangeString = GetRange(min, max, n, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n));
        }

        private void btnSetupAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 318;
            Eunit unit = Eunit.per;
            double n = 1;
            int min = -20;
            int max = 20;
            string rangeString = GetRange(min, max, n, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n));
        }

        private void btnSetupAO3Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 319;
            Eunit unit = Eunit.per;
            double n = 1;
            int min = -20;
            int max = 20;
            string rangeString = GetRange(min, max, n, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n));
        }

        private void btnSetupAO4Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 320;
            Eunit unit = Eunit.per;
            double n = 1;
            int min = -20;
            int max = 20;
            string rangeString = GetRange(min, max, n, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n));
        }

        /// <summary>
        /// Lower recording limit for temperature at register 321: -40.0 to 80.0 after scaling by
        /// 10. The upper limit at register 322 uses the same range.
        /// </summary>
        private void btnSetupRecordTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 321;
            Eunit unit = Eunit.tem;
            double n = 10d;
            int min = -400;
            int max = 800;
            string rangeString = GetRange(min, max, n, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n));
        }

        private void btnSetupRecordTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 322;
            Eunit unit = Eunit.tem;
            double n = 10d;
            int min = -400;
            int max = 800;
            string rangeString = GetRange(min, max, n, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), address, n, rangeString, ((int)min/n), ((int)max/n));
        }

        /// <summary>
        /// Humidity recording limit at register 323. Raw 0 to 1000 at n = 10 gives 0.0 to 100.0
        /// percent.
        /// </summary>
        private void btnSetupRecordHumiLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 323;
            Eunit unit = Eunit.per;
            double n = 10d;
            int min = 0;
            int max = 1000;
            string rangeString = GetRange(min, max, n, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), address, n, rangeString, ((int)min/n), ((int)max/n));
        }

        /// <summary>
        /// Register 324 uses the same 0.0 to 100.0 percent range as register 323.
        /// </summary>
        private void btnSetupRecordHumiUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 324;
            Eunit unit = Eunit.per;
            double n = 10d;
            int min = 0;
            int max = 1000;
            string rangeString = GetRange(min, max, n, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), address, n, rangeString, ((int)min/n), ((int)max/n));
        }

        /// <summary>
        /// Registers 326 to 338 are all second-based delays of 0 to 250 with 0 as "unused". Each is
        /// checked against its own cached value, from recent_data[126] up to recent_data[138].
        /// </summary>
        private void btnSetupDITimeAirBlow1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 326;
            Eunit unit = Eunit.sec;
            double n = 1;
            int min = 0;
            int max = 250;
            string rangeString = GetRange(min, max, n, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n), true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupDITimeAirBlow2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 327;
            Eunit unit = Eunit.sec;
            double n = 1;
            int min = 0;
            int max = 250;
            string rangeString = GetRange(min, max, n, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n), true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupDITimeAirBlow3_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 328;
            Eunit unit = Eunit.sec;
            double n = 1;
            int min = 0;
            int max = 250;
            string rangeString = GetRange(min, max, n, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n), true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupDITimeComp1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 329;
            Eunit unit = Eunit.sec;
            double n = 1;
            int min = 0;
            int max = 250;
            string rangeString = GetRange(min, max, n, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n), true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupDITimeLP1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 330;
            Eunit unit = Eunit.sec;
            double n = 1;
            int min = 0;
            int max = 250;
            string rangeString = GetRange(min, max, n, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n), true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupDITimeHP1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 331;
            Eunit unit = Eunit.sec;
            double n = 1;
            int min = 0;
            int max = 250;
            string rangeString = GetRange(min, max, n, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n), true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupDITimeOP_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 332;
            Eunit unit = Eunit.sec;
            double n = 1;
            int min = 0;
            int max = 250;
            string rangeString = GetRange(min, max, n, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n), true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupDITimeOverCooling_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 333;
            Eunit unit = Eunit.sec;
            double n = 1;
            int min = 0;
            int max = 250;
            string rangeString = GetRange(min, max, n, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n), true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupDITimeRP_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 334;
            Eunit unit = Eunit.sec;
            double n = 1;
            int min = 0;
            int max = 250;
            string rangeString = GetRange(min, max, n, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n), true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupDITimeRemote_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 335;
            Eunit unit = Eunit.sec;
            double n = 1;
            int min = 0;
            int max = 250;
            string rangeString = GetRange(min, max, n, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n), true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupCondenserpan1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 336;
            Eunit unit = Eunit.sec;
            double n = 1;
            int min = 0;
            int max = 250;
            string rangeString = GetRange(min, max, n, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n), true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupCondenserpan2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 337;
            Eunit unit = Eunit.sec;
            double n = 1;
            int min = 0;
            int max = 250;
            string rangeString = GetRange(min, max, n, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n), true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupCondenserpan3_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 338;
            Eunit unit = Eunit.sec;
            double n = 1;
            int min = 0;
            int max = 250;
            string rangeString = GetRange(min, max, n, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n), true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        /// <summary>
        /// The low temperature threshold at register 339 uses -401 as its "unused" value. That is
        /// one raw step below the minimum -400, so it lies outside the settable range.
        /// </summary>
        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 339;
            Eunit unit = Eunit.tem;
            double n = 10d;
            int min = -400;
            int max = 800;
            string rangeString = GetRange(min, max, n, unit);
            // Both the "unused" value passed and the check on recent_data[139] use -401. A change
            // to one must be matched in the other, or the current-state flag will not agree with
            // the offered choice.
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n), true, -401, Res2Str("unused"), controller.recent_data[address - 200] == -401);
        }

        /// <summary>
        /// Register 340 uses the same -400 to 800 range and the same -401 "unused" value as
        /// register 339, checked at recent_data[140].
        /// </summary>
        private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 340;
            Eunit unit = Eunit.tem;
            double n = 10d;
            int min = -400;
            int max = 800;
            string rangeString = GetRange(min, max, n, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n), true, -401, Res2Str("unused"), controller.recent_data[address - 200] == -401);
        }

        /// <summary>
        /// The humidity thresholds at registers 341 and 342 keep 0 as "unused". Here 0 is also the
        /// lowest allowed value, 0.0 percent after scaling by 10.
        /// </summary>
        private void btnSetupLowHumi_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 341;
            Eunit unit = Eunit.per;
            double n = 10d;
            int min = 0;
            int max = 1000;
            string rangeString = GetRange(min, max, n, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n), true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupHighHumi_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 342;
            Eunit unit = Eunit.per;
            double n = 10d;
            int min = 0;
            int max = 1000;
            string rangeString = GetRange(min, max, n, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n), true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        /// <summary>
        /// Register 343 holds a count from 0 to 20, with 0 also passed as the "unused" value.
        /// </summary>
        private void btnSetupLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 343;
            Eunit unit = Eunit.count;
            double n = 1;
            int min = 0;
            int max = 20;
            string rangeString = GetRange(min, max, n, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n), true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// High pressure at register 358 goes through SetupControllerValue, a different helper from
        /// ParameterSetupControllerValue. Limits of -10 and 500 at n = 10 become -1.0 and 50.0.
        /// </summary>
        private void btnSetupHp_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 358;
            Eunit unit = Eunit.high_pressure;
            double n = 10d;
            int min = -10;
            int max = 500;
            string rangeString = GetRange(min, max, n, unit);
            SetupControllerValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n));
        }

        /// <summary>
        /// Register 359 with raw 1 to 200 at n = 10 becomes 0.1 to 20.0 in the same pressure unit.
        /// </summary>
        private void btnSetupHpdev_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 359;
            Eunit unit = Eunit.high_pressure;
            double n = 10d;
            int min = 1;
            int max = 200;
            string rangeString = GetRange(min, max, n, unit);
            SetupControllerValue(sender, GetUnit(unit), address, n, rangeString, ((int)min / n), ((int)max / n));
        }

        /// <summary>
        /// Opens the schedule window only when WndSchedule holds no instance, so a second click
        /// cannot open another while one is held.
        /// </summary>
        private void btnUseScheduleStep_Click(object sender, RoutedEventArgs e)
        {
            if (WndSchedule == null)
            {
                // The window is built from the WndSchedulemodel field and owned by the window that
                // XProtocolManager.Instance().Owner returns.
                WndSchedule = new SetupWndForUCDDC530V120(WndSchedulemodel);
                WndSchedule.Owner = XProtocolManager.Instance().Owner;
                // Both handlers are attached before ShowDialog. While the window is open,
                // ShowDialog blocks this method, so the window's button events reach this view
                // only through these subscriptions.
                WndSchedule.SetBtnHandler += btnInSchedule;
                WndSchedule.SetBtnArrayHandler += btnInScheduleArray;
                // ShowDialog returns only after the window closes. The field is then cleared, so
                // the next click builds a fresh window with fresh subscriptions.
                WndSchedule.ShowDialog();
                WndSchedule = null;
            }
        }

        /// <summary>
        /// Routes a plain button event from the schedule window to its handler by type: Finish, Use
        /// or Step. Any other type falls to default and does nothing.
        /// </summary>
        private void btnInSchedule(object sender, SetupWndForUCDDC530V120.eBtnType type)
        {
            switch (type)
            {
                case SetupWndForUCDDC530V120.eBtnType.Finish:
                    btnSetupScheduleFinish_Click(sender);
                    break;
                case SetupWndForUCDDC530V120.eBtnType.Use:
                    btnSetupScheduleUse_Click(sender);
                    break;
                case SetupWndForUCDDC530V120.eBtnType.Step:
                    btnSetupScheduleStep_Click(sender);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Routes an indexed button event to the time, temperature or humidity handler, passing
        /// arrayindex through unchanged. Any other type does nothing.
        /// </summary>
        private void btnInScheduleArray(object sender, SetupWndForUCDDC530V120.eBtnType type, int arrayindex)
        {
            switch (type)
            {
                case SetupWndForUCDDC530V120.eBtnType.Time:
                    btnSetupScheduleTime_Click(sender, arrayindex);
                    break;
                case SetupWndForUCDDC530V120.eBtnType.Temp:
                    btnSetupScheduleTemp_Click(sender, arrayindex);
                    break;
                case SetupWndForUCDDC530V120.eBtnType.Humi:
                    btnSetupScheduleHumi_Click(sender, arrayindex);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Schedule use at register 360 is an unused/used pick list, read at recent_data[160]. It
        /// passes false as the fourth argument where every other list handler in this file passes
        /// true. It takes only sender, matching the call in btnInSchedule rather than a WPF click
        /// signature.
        /// </summary>
        private void btnSetupScheduleUse_Click(object sender)
        {
            ushort address = 360;
            ListValueItems itms = new ListValueItems();
            itms.Add(0, Res2Str("unused"));
            itms.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, false, itms);
        }
    }
}
