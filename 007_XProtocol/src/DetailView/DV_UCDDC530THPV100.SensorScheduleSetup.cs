/*
 * Handles the setup buttons of this detail view. Each handler picks a controller register address,
 * a scale, a range text and bounds, then passes them to a setup helper, taking the cached raw
 * value from controller.recent_data at the address minus 200. The reserved schedule uses a
 * step-count register and ten groups of three registers, one group per step, holding time,
 * temperature and humidity. Per-step dialogs get their title from GetScheduleStepTitle and their
 * shown value from GetCurValue. On/off and contact options share the bit-field registers 403 and
 * 325, with one mask per handler.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Util;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UCDDC530THPV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UCDDC530THPV100 : BaseDetailView
    {
        #region 버튼 이벤트 핸들러
        #region Reserved schedule
        /// <summary>
        /// The register holds 0 or 1, and the list maps each code to a resource label. The current
        /// value comes from recent_data at index address minus 200, so 362 reads index 162.
        /// </summary>
        private void btnSetupScheduleFinish_Click(object sender)
        {
            ushort addr = 362;                                  // 낮시간 완료후 동작선택 (0:정지, 1:정상)
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("stop2"));
            items.Add(1, Res2Str("normal_run"));
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// The 1..10 bound matches the ten step cases in GetScheduleStepTitle and the ten
        /// three-register groups that the time, temperature and humidity handlers address.
        /// </summary>
        private void btnSetupScheduleStep_Click(object sender)
        {
            ushort addr = 361;                              // 예약시간 단계수
            string strTitle = Res2Str("step_2");
            string items = GetRange(1, 10, 1, strTitle);    // Range : 1 ~ 10
            ParameterSetupControllerValue(sender, strTitle, addr, 1, items, 1, 10);
        }

        /// <summary>
        /// Step is 1-based, and each step owns three consecutive registers: time, temperature,
        /// humidity. The time register is 363 + (step - 1) * 3, so step 1 is 363, step 2 is 366 and
        /// step 10 is 390.
        /// </summary>
        private void btnSetupScheduleTime_Click(object sender, int step)
        {
            int step_offset = 3;                            // 예약시간관련 설정1 offset
            int addr = 363;                                 // 예약시간관련 설정1
            int addr_of_step = addr + (step - 1) * step_offset;


            string strTitle = Res2Str("hours");
            string items = GetRange(1, 999, 1, strTitle);    // Range : 1 ~ 999
            // With scale 1 the raw hours equal the shown hours. The dialog title joins the step
            // and field labels, and the button's current text is passed as the shown value.
            ParameterSetupControllerValue(GetScheduleStepTitle(step, SetupWndForUCDDC530V120.eBtnType.Time), GetCurValue(sender), strTitle, (ushort)addr_of_step, 1, items, 1, 999);
        }

        /// <summary>
        /// Second register of the step's group is 364 + (step - 1) * 3, so step 3 is 370.
        /// </summary>
        private void btnSetupScheduleTemp_Click(object sender, int step)
        {
            int step_offset = 3;                            // 예약시간관련 설정2 offset
            int addr = 364;                                 // 예약시간관련 설정2
            int addr_of_step = addr + (step - 1) * step_offset;

            string strTitle = "℃";
            string items;
            items = items = $"{Res2Str("range")} : -40.0 ~ 80.0{strTitle}";    // Range : -40.0 ~ 80.0
            // Scale 10 stores tenths, so 25.5 ℃ is written as 255. The bounds -40 and 80 are
            // already in shown units and are passed as they are, unlike the Option handlers, which
            // divide raw bounds by the scale.
            ParameterSetupControllerValue(GetScheduleStepTitle(step, SetupWndForUCDDC530V120.eBtnType.Temp), GetCurValue(sender), strTitle, (ushort)addr_of_step, 10, items, -40, 80);
        }

        /// <summary>
        /// Third register of the group is 365 + (step - 1) * 3, so step 10 is 392, the highest
        /// schedule register addressed here.
        /// </summary>
        private void btnSetupScheduleHumi_Click(object sender, int step)
        {
            int step_offset = 3;                            // 예약시간관련 설정3 offset
            int addr = 365;                                 // 예약시간관련 설정3
            int addr_of_step = addr + (step - 1) * step_offset;

            string strTitle = "%";
            string items;
            items = items = $"{Res2Str("range")} : 0.0 ~ 100.0{strTitle}";      // Range : 0.0 ~ 100.0
            // Humidity is also stored in tenths, so 55.0 % is raw 550, and the bounds 0 and 100
            // are in shown units.
            ParameterSetupControllerValue(GetScheduleStepTitle(step, SetupWndForUCDDC530V120.eBtnType.Humi), GetCurValue(sender), strTitle, (ushort)addr_of_step, 10, items, 0, 100);
        }

        /// <summary>
        /// Adapts the routed-event signature to the single-argument schedule-use handler.
        /// </summary>
        private void btnUseSchedule_Click(object sender, RoutedEventArgs e)
        {
            btnSetupScheduleUse_Click(sender);
        }
        #endregion

        #region Option 2
        /// <summary>
        /// Range 0..3 steps at scale 1. The value 0 is offered as the matched "unused" choice, and
        /// the final argument is true when the cached register is currently 0.
        /// </summary>
        private void btnSetuPcondenserfanstep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 404;
            Eunit unitEnum = Eunit.step;
            double unitConst = 1;
            int min = 0;
            int max = 3;
            string valueRange = GetRange(min, max, unitConst, unitEnum);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unitEnum), addr, unitConst, valueRange, min / unitConst, max / unitConst,
                                                        true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }
        /// <summary>
        /// Register 403 is a bit field shared by both pressure sensors, and this handler uses bit
        /// 0. A set bit means disabled, so the state passed on is the inverse of the bit: raw
        /// 0x0001 gives false.
        /// </summary>
        private void btnSetupPressuresensor1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 403;
            int mask = 0x0001;
            bool disabled = (controller.recent_data[addr - 200] & mask) > 0;
            SetupBitControl(GetBtnTitle(sender), addr, mask, disabled == false, Res2Str("used"), Res2Str("unused"), true);
        }
        /// <summary>
        /// Same register and inverse rule as sensor 1, but on bit 1. Raw 0x0002 marks sensor 2
        /// disabled while sensor 1 stays in use.
        /// </summary>
        private void btnSetupPressuresensor2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 403;
            int mask = 0x0002;
            bool disabled = (controller.recent_data[addr - 200] & mask) > 0;
            SetupBitControl(GetBtnTitle(sender), addr, mask, disabled == false, Res2Str("used"), Res2Str("unused"), true);
        }
        /// <summary>
        /// Raw 0..5000 at scale 10 shows as 0.0..500.0. Dividing min and max by the double
        /// unitConst gives the shown bounds 0 and 500.
        /// </summary>
        private void btnSetupCurrentlowerlimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 395;
            Eunit unitEnum = Eunit.current;
            double unitConst = 10;
            int min = 0;
            int max = 5000;
            string valueRange = GetRange(min, max, unitConst, unitEnum);
            ParameterSetupControllerValue(sender, GetUnit(unitEnum), addr, unitConst, valueRange, min / unitConst, max / unitConst);
        }
        /// <summary>
        /// Register 396 directly follows the lower limit at 395 and uses the same scale and range.
        /// </summary>
        private void btnSetupCurrentupperlimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 396;
            Eunit unitEnum = Eunit.current;
            double unitConst = 10;
            int min = 0;
            int max = 5000;
            string valueRange = GetRange(min, max, unitConst, unitEnum);
            ParameterSetupControllerValue(sender, GetUnit(unitEnum), addr, unitConst, valueRange, min / unitConst, max / unitConst);
        }
        #endregion

        #region Option 3
        /// <summary>
        /// Pressure limits sit at the odd addresses 397, 399 and 401, and each delay is on the next
        /// register: 398, 400 and 402.
        /// </summary>
        private void btnSetupLP_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 397;
            Eunit unitEnum = Eunit.high_pressure;
            double unitConst = 10;
            int min = -11;
            int max = 500;
            string valueRange = GetRange(min, max, unitConst, unitEnum);
            // -11 is the lowest value in range and doubles as the "unused" marker. With the scale
            // of 10 the range runs from -1.1 to 50.0, and the raw register is compared with the
            // same -11.
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unitEnum), addr, unitConst, valueRange, min / unitConst, max / unitConst,
                                                        true, -11, Res2Str("unused"), controller.recent_data[addr - 200] == -11);
        }

        /// <summary>
        /// Follows the same -11 "unused" convention and -1.1..50.0 shown range as the low-pressure
        /// handler, and its delay lives in register 400.
        /// </summary>
        private void btnSetupHP_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 399;
            Eunit unitEnum = Eunit.high_pressure;
            double unitConst = 10;
            int min = -11;
            int max = 500;
            string valueRange = GetRange(min, max, unitConst, unitEnum);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unitEnum), addr, unitConst, valueRange, min / unitConst, max / unitConst,
                                                        true, -11, Res2Str("unused"), controller.recent_data[addr - 200] == -11);
        }
        /// <summary>
        /// Same convention again, with register 401 and its delay in 402, the last of the three
        /// pressure pairs.
        /// </summary>
        private void btnSetupOP_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 401;
            Eunit unitEnum = Eunit.high_pressure;
            double unitConst = 10;
            int min = -11;
            int max = 500;
            string valueRange = GetRange(min, max, unitConst, unitEnum);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unitEnum), addr, unitConst, valueRange, min / unitConst, max / unitConst,
                                                        true, -11, Res2Str("unused"), controller.recent_data[addr - 200] == -11);
        }

        /// <summary>
        /// Delay in seconds at scale 1, so raw 0..600 is shown as 0..600 seconds and the bounds
        /// pass through unchanged.
        /// </summary>
        private void btnSetupLPDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 398;
            Eunit unitEnum = Eunit.sec;
            double unitConst = 1;
            int min = 0;
            int max = 600;
            string valueRange = GetRange(min, max, unitConst, unitEnum);
            ParameterSetupControllerValue(sender, GetUnit(unitEnum), addr, unitConst, valueRange, min / unitConst, max / unitConst);
        }
        /// <summary>
        /// Pairs with the high-pressure limit at 399 and uses the same 0..600 second range.
        /// </summary>
        private void btnSetupHPDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 400;
            Eunit unitEnum = Eunit.sec;
            double unitConst = 1;
            int min = 0;
            int max = 600;
            string valueRange = GetRange(min, max, unitConst, unitEnum);
            ParameterSetupControllerValue(sender, GetUnit(unitEnum), addr, unitConst, valueRange, min / unitConst, max / unitConst);
        }
        /// <summary>
        /// Pairs with register 401 and uses the same 0..600 second range.
        /// </summary>
        private void btnSetupOPDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 402;
            Eunit unitEnum = Eunit.sec;
            double unitConst = 1;
            int min = 0;
            int max = 600;
            string valueRange = GetRange(min, max, unitConst, unitEnum);
            ParameterSetupControllerValue(sender, GetUnit(unitEnum), addr, unitConst, valueRange, min / unitConst, max / unitConst);
        }
        #endregion

        #region Option 6
        /// <summary>
        /// Register 325 packs thirteen contact settings, one per bit. Bits 0x0001 to 0x0004 are air
        /// blow 1 to 3, 0x0008 is comp 1, 0x0010 is LP1, 0x0020 is HP1, 0x0040 is OP and 0x0080 is
        /// over cooling. Bits 0x0100 and 0x0200 are RP and remote, and 0x0400 to 0x1000 are
        /// condenser pan 1 to 3. A clear bit is passed as true, together with the "N.C" and "N.O"
        /// labels.
        /// </summary>
        private void btnSetupDIContactRP_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 325;
            int mask = 0x0100;
            bool disabled = (controller.recent_data[addr - 200] & mask) > 0;
            SetupBitControl(GetBtnTitle(sender), addr, mask, disabled == false, "N.C", "N.O", true);
        }

        /// <summary>
        /// Bit 9 (0x0200), directly above the RP bit, with the same clear-bit-as-true rule.
        /// </summary>
        private void btnSetupDIContactRemote_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 325;
            int mask = 0x0200;
            bool disabled = (controller.recent_data[addr - 200] & mask) > 0;
            SetupBitControl(GetBtnTitle(sender), addr, mask, disabled == false, "N.C", "N.O", true);
        }


        private void btnSetupDIContactOverCooling_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 325;
            int mask = 0x0080;
            bool disabled = (controller.recent_data[addr - 200] & mask) > 0;
            SetupBitControl(GetBtnTitle(sender), addr, mask, disabled == false, "N.C", "N.O", true);
        }

        private void btnSetupDIContactOP_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 325;
            int mask = 0x0040;
            bool disabled = (controller.recent_data[addr - 200] & mask) > 0;
            SetupBitControl(GetBtnTitle(sender), addr, mask, disabled == false, "N.C", "N.O", true);
        }

        private void btnSetupDIContactLP1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 325;
            int mask = 0x0010;
            bool disabled = (controller.recent_data[addr - 200] & mask) > 0;
            SetupBitControl(GetBtnTitle(sender), addr, mask, disabled == false, "N.C", "N.O", true);
        }

        private void btnSetupDIContactHP1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 325;
            int mask = 0x0020;
            bool disabled = (controller.recent_data[addr - 200] & mask) > 0;
            SetupBitControl(GetBtnTitle(sender), addr, mask, disabled == false, "N.C", "N.O", true);
        }

        /// <summary>
        /// The condenser pan contacts take bits 10 to 12, numbered upward, so pan 3 uses 0x1000,
        /// the highest bit addressed in register 325.
        /// </summary>
        private void btnSetupDIContactCondenserpan3_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 325;
            int mask = 0x1000;
            bool disabled = (controller.recent_data[addr - 200] & mask) > 0;
            SetupBitControl(GetBtnTitle(sender), addr, mask, disabled == false, "N.C", "N.O", true);
        }

        private void btnSetupDIContactCondenserpan2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 325;
            int mask = 0x0800;
            bool disabled = (controller.recent_data[addr - 200] & mask) > 0;
            SetupBitControl(GetBtnTitle(sender), addr, mask, disabled == false, "N.C", "N.O", true);
        }

        private void btnSetupDIContactCondenserpan1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 325;
            int mask = 0x0400;
            bool disabled = (controller.recent_data[addr - 200] & mask) > 0;
            SetupBitControl(GetBtnTitle(sender), addr, mask, disabled == false, "N.C", "N.O", true);
        }

        /// <summary>
        /// Bit 3 (0x0008), the bit just above the three air blow contacts.
        /// </summary>
        private void btnSetupDIContactComp1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 325;
            int mask = 0x0008;
            bool disabled = (controller.recent_data[addr - 200] & mask) > 0;
            SetupBitControl(GetBtnTitle(sender), addr, mask, disabled == false, "N.C", "N.O", true);
        }

        private void btnSetupDIContactAirBlow3_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 325;
            int mask = 0x0004;
            bool disabled = (controller.recent_data[addr - 200] & mask) > 0;
            SetupBitControl(GetBtnTitle(sender), addr, mask, disabled == false, "N.C", "N.O", true);
        }

        private void btnSetupDIContactAirBlow2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 325;
            int mask = 0x0002;
            bool disabled = (controller.recent_data[addr - 200] & mask) > 0;
            SetupBitControl(GetBtnTitle(sender), addr, mask, disabled == false, "N.C", "N.O", true);
        }

        /// <summary>
        /// Bit 0, the lowest of register 325. Raw 0x0001 passes false, and raw 0x0000 passes true.
        /// </summary>
        private void btnSetupDIContactAirBlow1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 325;
            int mask = 0x0001;
            bool disabled = (controller.recent_data[addr - 200] & mask) > 0;
            SetupBitControl(GetBtnTitle(sender), addr, mask, disabled == false, "N.C", "N.O", true);
        }
        #endregion

        #region Option 7
        /// <summary>
        /// Raw 0 is listed as "sequencial" and 1 as "switching". The current value is read from
        /// recent_data index 205.
        /// </summary>
        private void btnSetupCondensationfanalternation_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 405;                                  // 응축팬 교번가동(인버터냉매방식 응축기)
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial"));
            items.Add(1, Res2Str("switching"));
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }
        #endregion

        #endregion

        #region 기타 메서드
        /// <summary>
        /// Builds "&lt;step label&gt; &lt;field label&gt;" for the per-step dialog titles. A step
        /// outside 1..10, or an unmatched type, leaves that part empty. For example, step 11 with
        /// Temp gives a leading space followed by the set_temp label.
        /// </summary>
        string GetScheduleStepTitle(int step, SetupWndForUCDDC530V120.eBtnType type)
        {
            string stepTitle = string.Empty;
            string typeTitle = string.Empty;

            switch (step)
            {
                case 1: stepTitle = Res2Str("step1_2"); break;
                case 2: stepTitle = Res2Str("step2_2"); break;
                case 3: stepTitle = Res2Str("step3_2"); break;
                case 4: stepTitle = Res2Str("step4_2"); break;
                case 5: stepTitle = Res2Str("step5_2"); break;
                case 6: stepTitle = Res2Str("step6_2"); break;
                case 7: stepTitle = Res2Str("step7_2"); break;
                case 8: stepTitle = Res2Str("step8_2"); break;
                case 9: stepTitle = Res2Str("step9_2"); break;
                case 10: stepTitle = Res2Str("step10_2"); break;
            }
            switch (type)
            {
                case SetupWndForUCDDC530V120.eBtnType.Time: typeTitle = Res2Str("operation_time"); break;
                case SetupWndForUCDDC530V120.eBtnType.Temp: typeTitle = Res2Str("set_temp"); break;
                case SetupWndForUCDDC530V120.eBtnType.Humi: typeTitle = Res2Str("set_humi"); break;
            }
            return string.Format("{0} {1}", stepTitle, typeTitle);
        }

        /// <summary>
        /// Reads the value the button already shows. The content must be a StackPanel with at least
        /// two children, and the last child must be a TextBlock. Any mismatch returns an empty
        /// string instead of throwing.
        /// </summary>
        string GetCurValue(object sender)
        {
            Button btn = sender as Button;
            if (btn == null)
                return string.Empty;

            StackPanel stkPanel = btn.Content as StackPanel;
            if (stkPanel == null)
                return string.Empty;

            if (stkPanel.Children.Count < 2)
                return string.Empty;

            // The value is taken from the last child only, and earlier children are never read.
            TextBlock txtblock = stkPanel.Children[stkPanel.Children.Count - 1] as TextBlock;
            if (txtblock == null)
                return string.Empty;

            return txtblock.Text.ToString();
        }
        #endregion
    }
}
