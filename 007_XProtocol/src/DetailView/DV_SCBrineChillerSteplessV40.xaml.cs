/*
 * Shows one brine chiller controller's live readings, settings, warning LEDs, output LEDs and
 * equipment animation from a raw byte frame, and lets the user change settings from the same view.
 * UpdateUI reads fixed offsets of each frame: two-byte fields are put together high byte first,
 * scaled by 0.1 or 0.01 and written to text blocks, while single bits drive the LEDs and animation
 * items. The byte at offset 114 is kept in pressureType between frames, and the LP-related click
 * handlers read it to pick their scale, so they show a notice instead of a dialog until a frame
 * has arrived. Each click handler passes a label, the displayed text, a unit, a hex code, a
 * multiplier and limits to a base-class setup call, taking current raw values from
 * controller.recent_data. InitializeUI puts every field back to a no-data state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SCBrineChillerSteplessV40.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SCBrineChillerSteplessV40 : BaseDetailView
    {
        /// <summary>
        /// Builds only the visual tree; it does not assign controller or fill txtDetailController,
        /// unlike the two-argument constructor that the click handlers depend on for
        /// controller.recent_data.
        /// </summary>
        public DV_SCBrineChillerSteplessV40()
        {
            InitializeComponent();
        }

        /// <summary>
        /// InitializeComponent must run first because txtDetailController and every other named
        /// element exist only after it; the controller stored here is the one whose recent_data
        /// each click handler reads.
        /// </summary>
        public DV_SCBrineChillerSteplessV40(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();

            this.controller = ctrl;
            this.UpdateTextBlock(txtDetailController, controllerName);
        }

        /// <summary>
        /// Pressure resolution byte, copied from data[114] at the top of every UpdateUI. It starts
        /// at -1 to mean no frame yet. In UpdateUI, 0 selects 0.01 Bar per count for the LP-side
        /// fields and any other value selects 0.1 Bar; the click handlers accept only 0 or 1 and
        /// show a notice for anything else, including the starting -1.
        /// </summary>
        int pressureType = -1;
        /// <summary>
        /// Decodes one frame and overwrites the fields in place, in settings, live values, step
        /// state, warnings, outputs, animation order. A null or empty array returns with nothing
        /// changed; there is no other length check, so the frame must reach index 146 in every case
        /// and index 178 when data[146] is 1, or indexing throws partway through and leaves the
        /// view half updated.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) { return; }
            if (data.Length == 0) { return; }

            // tempByte is reused for each two-byte field. The later offset goes into slot 0 and
            // the earlier into slot 1, so on a little-endian host BitConverter treats the earlier
            // frame byte as the high byte. pressureType has already been set from this frame just
            // above, so the LP fields below use this frame's resolution, not the previous one.
            byte[] tempByte = new byte[2];
            string tempString;
            double tempDouble;

            //▣설정정보
            //냉각설정
            //0.1Bar
            pressureType = data[114];
            // Worked example for the HP setpoint: data[5]=0x01 and data[6]=0x2C give 0x012C = 300
            // counts, times 0.1 gives 30, shown as 30Bar. Read as unsigned, so the raw range is 0
            // to 65535 counts.
            tempByte[0] = data[6]; tempByte[1] = data[5];
            ushort tempUInt16 = BitConverter.ToUInt16(tempByte, 0);
            tempDouble = tempUInt16 * 0.1;
            tempString = tempDouble.ToString() + "Bar";
            UpdateTextBlock(txtSetupHP, tempString);

            // LP setpoint is read signed so it can go below zero: bytes 0xFF, 0x9C give -100
            // counts, shown as -1Bar when pressureType is 0 and -10Bar otherwise.
            tempByte[0] = data[8]; tempByte[1] = data[7];
            //0.1Bar, 0.01Bar
            short tempInt16 = BitConverter.ToInt16(tempByte, 0);
            tempDouble = (pressureType == 0) ? tempInt16 * 0.01 : tempInt16 * 0.1;
            tempString = tempDouble.ToString() + "Bar";
            UpdateTextBlock(txtSetupLP, tempString);
            //0.1Bar
            tempByte[0] = data[14]; tempByte[1] = data[13];
            // A raw zero is shown as the resource text for unused instead of 0Bar. The HP warning
            // click handler passes 0.0 with that same text, so the two sides agree on what zero
            // means.
            tempUInt16 = BitConverter.ToUInt16(tempByte, 0);
            tempDouble = tempUInt16 * 0.1;
            if (tempUInt16 == 0)
                tempString = Res2Str("unused");
            else
                tempString = tempDouble.ToString() + "Bar";
            UpdateTextBlock(txtSetupHPWarning, tempString);
            //0.1Bar
            tempByte[0] = data[16]; tempByte[1] = data[15];
            // Same zero-means-unused rule as the HP warning, for the LP warning value at data[15]
            // and data[16].
            tempUInt16 = BitConverter.ToUInt16(tempByte, 0);
            tempDouble = tempUInt16 * 0.1;
            if (tempUInt16 == 0)
                tempString = Res2Str("unused");
            else
                tempString = tempDouble.ToString() + "Bar";
            UpdateTextBlock(txtSetupLPWarning, tempString);
            //구동방식
            if (data[20] == 0)
                UpdateTextBlock(txtSetupDrive, "기본");
            else
                UpdateTextBlock(txtSetupDrive, Res2Str("auto"));
            //컴프종류
            switch (data[22])
            {
                // Compressor codes 0 to 5 map to six fixed labels, in the same order
                // btnSetupCompType_Click offers them; any other byte shows Unknown. The same
                // data[22] byte later decides which stage percentages the step display uses.
                case 0:
                    tempString = "미쓰비시";
                    break;
                case 1:
                    tempString = "히타치";
                    break;
                case 2:
                    tempString = "REF";
                    break;
                case 3:
                    tempString = "롤텍";
                    break;
                case 4:
                    tempString = "푸쉥";
                    break;
                case 5:
                    tempString = "한벨";
                    break;
                default:
                    tempString = "Unknown";
                    break;
            }
            UpdateTextBlock(txtSetupCompType, tempString);
            //분
            tempString = data[26] + Res2Str("minute");
            // The re-drive time above and the delta time below each come from one unsigned byte
            // with no scaling, so each shows 0 to 255 with a minute or second suffix.
            UpdateTextBlock(txtSetupReDriveTime, tempString);
            //초
            tempString = data[28] + Res2Str("sec");
            UpdateTextBlock(txtSetupDeltaDrive, tempString);
            //초
            tempByte[0] = data[30]; tempByte[1] = data[29];
            // Step times are unsigned 16-bit counts in whole seconds with no scaling, so 0x01 and
            // 0x2C give 300 seconds.
            tempUInt16 = BitConverter.ToUInt16(tempByte, 0);
            tempString = tempUInt16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStep1Time, tempString);
            //초
            tempByte[0] = data[32]; tempByte[1] = data[31];
            tempUInt16 = BitConverter.ToUInt16(tempByte, 0);
            tempString = tempUInt16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStep2Time, tempString);
            //초
            tempByte[0] = data[34]; tempByte[1] = data[33];
            tempUInt16 = BitConverter.ToUInt16(tempByte, 0);
            tempString = tempUInt16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStep3Time, tempString);
            //0.1Bar
            sbyte tempSByte = (sbyte)data[36];
            // Calibration offsets are one signed byte each: casting to sbyte turns 0xF6 into -10,
            // shown as -1Bar, so the range is -12.8 to 12.7 in steps of 0.1. The LP, HP and
            // discharge gas offsets all follow this rule.
            tempDouble = tempSByte * 0.1;
            tempString = tempDouble + "Bar";
            UpdateTextBlock(txtSetupLPCal, tempString);
            //0.1Bar
            tempSByte = (sbyte)data[38];
            tempDouble = tempSByte * 0.1;
            tempString = tempDouble + "Bar";
            UpdateTextBlock(txtSetupHPCal, tempString);
            tempSByte = (sbyte)data[40];
            //0.1℃
            tempDouble = tempSByte * 0.1;
            tempString = tempDouble + "℃";
            UpdateTextBlock(txtSetupDischargeGasCal, tempString);
            //초
            tempByte[0] = data[42]; tempByte[1] = data[41];
            // Water flow alarm time and the oil warning level below are unsigned 16-bit whole
            // seconds, shown with no zero test.
            tempUInt16 = BitConverter.ToUInt16(tempByte, 0);
            tempString = tempUInt16 + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmTimeWaterFlow, tempString);
            //초
            tempByte[0] = data[44]; tempByte[1] = data[43];
            tempUInt16 = BitConverter.ToUInt16(tempByte, 0);
            tempString = tempUInt16.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupOilWarningLevel, tempString);
            //번
            tempByte[0] = data[46]; tempByte[1] = data[45];
            // Alarm count: zero shows unused, any other value shows the number with the count
            // suffix, for example 3 shows 3 followed by that suffix.
            tempUInt16 = BitConverter.ToUInt16(tempByte, 0);
            if (tempUInt16 == 0)
                tempString = Res2Str("unused");
            else
                tempString = tempUInt16 + "번";
            UpdateTextBlock(txtSetupLPWarningCount, tempString);
            //초
            tempByte[0] = data[48]; tempByte[1] = data[47];
            tempUInt16 = BitConverter.ToUInt16(tempByte, 0);
            // HP alarm and pressure alarm times are unsigned 16-bit whole seconds; unlike the
            // warning values above, zero is shown as 0 seconds, not as unused.
            tempString = tempUInt16 + Res2Str("sec");
            UpdateTextBlock(txtSetupHPAlarm, tempString);
            //초
            tempByte[0] = data[50]; tempByte[1] = data[49];
            tempUInt16 = BitConverter.ToUInt16(tempByte, 0);
            tempString = tempUInt16 + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmTimePressure, tempString);

            //△설정정보

            //▽제어값
            //0.1Bar, 0.01Bar
            tempByte[0] = data[76]; tempByte[1] = data[75];
            // Live LP follows pressureType like the LP setpoint. Rounding to two places strips
            // binary noise from the product, so 3 counts times 0.1, which evaluates to
            // 0.30000000000000004, shows as 0.3. The rounded value goes both to the text block
            // and, as a string, to the animation's LP item, with no unit suffix.
            tempInt16 = BitConverter.ToInt16(tempByte, 0);
            tempDouble = (pressureType == 0) ? Math.Round(tempInt16 * 0.01, 2) : Math.Round(tempInt16 * 0.1, 2);
            tempString = tempDouble.ToString();
            UpdateTextBlock(txtLP, tempString);
            UpdateAnimation(ani, "LP", tempDouble.ToString());

            //0.1Bar
            tempByte[0] = data[78]; tempByte[1] = data[77];
            // Live HP is always 0.1 Bar per count regardless of pressureType, signed, rounded the
            // same way, and also fed to the animation.
            tempInt16 = BitConverter.ToInt16(tempByte, 0);
            tempDouble = Math.Round(tempInt16 * 0.1, 2);
            tempString = tempDouble.ToString();
            UpdateTextBlock(txtHP, tempString);
            UpdateAnimation(ani, "HP", tempDouble.ToString());
            //0.1℃
            tempByte[0] = data[80]; tempByte[1] = data[79];
            // Discharge gas temperature is signed, 0.1 degree per count, not rounded and not sent
            // to the animation.
            tempInt16 = BitConverter.ToInt16(tempByte, 0);
            //0.1℃
            tempDouble = tempInt16 * 0.1;
            tempString = tempDouble.ToString();
            UpdateTextBlock(txtDischargeGas, tempString);

            //타입별 기능
            //0.STEP 1.STEPLESS
            if (data[146] == 0)
            {
                //미쓰비시
                if (data[22] == 0)
                {
                    // Step mode (data[146] is 0) with compressor code 0: the third and fourth step
                    // labels are fixed at 70% and 100%, and data[82] codes 0 to 4 show standby,
                    // starting, 40%, 70% and 100%. Any other stage code clears the step text.
                    UpdateTextBlock(txtSetupLP3StepIn, "70%");
                    UpdateTextBlock(txtSetupLP3StepOut, "70%");
                    UpdateTextBlock(txtSetupLP4StepIn, "100%");
                    UpdateTextBlock(txtSetupLP4StepOut, "100%");
                    switch (data[82])
                    {
                        case 0:
                            UpdateTextBlock(txtStep, "대기중");
                            break;
                        case 1:
                            UpdateTextBlock(txtStep, "기동중");
                            break;
                        case 2:
                            UpdateTextBlock(txtStep, "40%");
                            break;
                        case 3:
                            UpdateTextBlock(txtStep, "70%");
                            break;
                        case 4:
                            UpdateTextBlock(txtStep, "100%");
                            break;
                        default:
                            UpdateTextBlock(txtStep, "");
                            break;
                    }
                }
                //타컴프
                else
                {
                    // Step mode with any compressor code other than 0: labels 75% and 100%, and
                    // stage codes 1 to 4 show 25%, 50%, 75% and 100% directly, with no separate
                    // starting state.
                    UpdateTextBlock(txtSetupLP3StepIn, "75%");
                    UpdateTextBlock(txtSetupLP3StepOut, "75%");
                    UpdateTextBlock(txtSetupLP4StepIn, "100%");
                    UpdateTextBlock(txtSetupLP4StepOut, "100%");
                    switch (data[82])
                    {
                        case 0:
                            UpdateTextBlock(txtStep, "대기중");
                            break;
                        case 1:
                            UpdateTextBlock(txtStep, "25%");
                            break;
                        case 2:
                            UpdateTextBlock(txtStep, "50%");
                            break;
                        case 3:
                            UpdateTextBlock(txtStep, "75%");
                            break;
                        case 4:
                            UpdateTextBlock(txtStep, "100%");
                            break;
                        default:
                            UpdateTextBlock(txtStep, "");
                            break;
                    }
                }
            }
            else
            {
                // Any data[146] other than 0 takes this stepless path: the fixed step labels are
                // blanked, and data[82] codes 0 to 2 show standby, a starting label and 50%.
                UpdateTextBlock(txtSetupLP3StepIn, "");
                UpdateTextBlock(txtSetupLP3StepOut, "");
                UpdateTextBlock(txtSetupLP4StepIn, "");
                UpdateTextBlock(txtSetupLP4StepOut, "");
                switch (data[82])
                {
                    case 0:
                        UpdateTextBlock(txtStep, "대기중");
                        break;
                    case 1:
                        UpdateTextBlock(txtStep, "기동중%");
                        break;
                    case 2:
                        UpdateTextBlock(txtStep, "50%");
                        break;
                    // Stage 3 reads the two stepless output bytes: both zero shows holding;
                    // otherwise data[174] nonzero wins and shows decreasing, and only then does
                    // data[176] nonzero show increasing. Example: 174=0 and 176=5 shows
                    // increasing; 174=2 and 176=5 shows decreasing.
                    case 3:
                        if (data[174] == 0 && data[176] == 0) //스텝레스 출력량
                        {
                            UpdateTextBlock(txtStep, "유지중");
                        }
                        else if (data[174] > 0) //운전중 감소명령
                        {
                            UpdateTextBlock(txtStep, "감소운전중");
                        }
                        else if (data[176] > 0) //운전중 증가명령
                        {
                            UpdateTextBlock(txtStep, "증가운전중");
                        }
                        else
                            UpdateTextBlock(txtStep, "-");
                        break;
                    default:
                        UpdateTextBlock(txtStep, "");
                        break;
                }
            }

            #region 스텝제어 STEP
            //0.1Bar
            tempDouble = data[84] * 0.1;
            // HP deviation is a single unsigned byte at 0.1 Bar per count, so 0 to 25.5 Bar; it is
            // shown in both step and stepless modes.
            tempString = tempDouble + "Bar";
            UpdateTextBlock(txtSetupHPDeviation, tempString);
            //0.1Bar, 0.01Bar
            if (data[146] == 0)
            {
                // The four step deviation buttons are shown and their fields decoded only in step
                // mode. In any other mode the buttons are hidden and the four text blocks are not
                // written, so they keep the last step-mode values until InitializeUI clears them.
                // All four follow pressureType like the LP setpoint.
                ShowControl(btnSetupLP3StepInDeviation, true);
                ShowControl(btnSetupLP3StepOutDeviation, true);
                ShowControl(btnSetupLP4StepInDeviation, true);
                ShowControl(btnSetupLP4StepOutDeviation, true);
                tempByte[0] = data[86]; tempByte[1] = data[85];
                tempInt16 = BitConverter.ToInt16(tempByte, 0);
                tempDouble = (pressureType == 0) ? tempInt16 * 0.01 : tempInt16 * 0.1;
                tempString = tempDouble + "Bar";
                UpdateTextBlock(txtSetupLP3StepInDeviation, tempString);
                //0.1Bar, 0.01Bar
                tempByte[0] = data[88]; tempByte[1] = data[87];
                tempInt16 = BitConverter.ToInt16(tempByte, 0);
                tempDouble = (pressureType == 0) ? tempInt16 * 0.01 : tempInt16 * 0.1;
                tempString = tempDouble + "Bar";
                UpdateTextBlock(txtSetupLP3StepOutDeviation, tempString);
                //0.1Bar, 0.01Bar
                tempByte[0] = data[90]; tempByte[1] = data[89];
                tempInt16 = BitConverter.ToInt16(tempByte, 0);
                tempDouble = (pressureType == 0) ? tempInt16 * 0.01 : tempInt16 * 0.1;
                tempString = tempDouble + "Bar";
                UpdateTextBlock(txtSetupLP4StepInDeviation, tempString);
                //0.1Bar, 0.01Bar
                tempByte[0] = data[92]; tempByte[1] = data[91];
                tempInt16 = BitConverter.ToInt16(tempByte, 0);
                tempDouble = (pressureType == 0) ? tempInt16 * 0.01 : tempInt16 * 0.1;
                tempString = tempDouble + "Bar";
                UpdateTextBlock(txtSetupLP4StepOutDeviation, tempString);
            }
            else
            {
                ShowControl(btnSetupLP3StepInDeviation, false);
                ShowControl(btnSetupLP3StepOutDeviation, false);
                ShowControl(btnSetupLP4StepInDeviation, false);
                ShowControl(btnSetupLP4StepOutDeviation, false);
            }
            #endregion

            //0.1℃
            tempSByte = (sbyte)data[94];
            // Brine inlet, brine outlet and cold water outlet calibrations use the same signed
            // single-byte rule as the pressure calibrations, at 0.1 degree per count.
            tempDouble = tempSByte * 0.1;
            tempString = tempDouble + "℃";
            UpdateTextBlock(txtSetupBrineInCal, tempString);
            //0.1℃
            tempSByte = (sbyte)data[96];
            tempDouble = tempSByte * 0.1;
            tempString = tempDouble + "℃";
            UpdateTextBlock(txtSetupBrineOutCal, tempString);
            //0.1℃
            tempSByte = (sbyte)data[98];
            tempDouble = tempSByte * 0.1;
            tempString = tempDouble + "℃";
            UpdateTextBlock(txtSetupColdWaterOutTemperCal, tempString);
            //0.1℃
            tempByte[0] = data[100]; tempByte[1] = data[99];
            // Live brine inlet and outlet temperatures are signed 16-bit at 0.1 degree, rounded to
            // two places to drop binary noise, and fed to their animation items.
            tempInt16 = BitConverter.ToInt16(tempByte, 0);
            tempDouble = Math.Round(tempInt16 * 0.1, 2);
            tempString = tempDouble.ToString();
            UpdateTextBlock(txtBrineIn, tempString);
            UpdateAnimation(ani, "BrineIn", tempDouble.ToString());

            //0.1℃
            tempByte[0] = data[102]; tempByte[1] = data[101];
            tempInt16 = BitConverter.ToInt16(tempByte, 0);
            tempDouble = Math.Round(tempInt16 * 0.1, 2);
            tempString = tempDouble.ToString();
            UpdateTextBlock(txtBrineOut, tempString);
            UpdateAnimation(ani, "BrineOut", tempDouble.ToString());
            //0.1℃
            tempByte[0] = data[104]; tempByte[1] = data[103];
            tempInt16 = BitConverter.ToInt16(tempByte, 0);
            // Cold water outlet is rounded to whole degrees, unlike the other live values: raw 253
            // gives 25.3, shown and passed to the animation as 25.
            tempDouble = Math.Round(tempInt16 * 0.1, 0);
            tempString = tempDouble.ToString();
            UpdateTextBlock(txtColdWaterOutTemper, tempString);
            UpdateAnimation(ani, "ColdWaterOut", tempDouble.ToString());
            //0.1℃
            tempByte[0] = data[106]; tempByte[1] = data[105];
            tempInt16 = BitConverter.ToInt16(tempByte, 0);
            // Cold water outlet setpoint is signed and not rounded; its deviation below is one
            // unsigned byte at 0.1 degree, so 0 to 25.5.
            tempDouble = tempInt16 * 0.1;
            tempString = tempDouble.ToString() + "℃";
            UpdateTextBlock(txtSetupColdWaterOutTemper, tempString);
            //0.1℃
            tempDouble = data[108] * 0.1;
            tempString = tempDouble + "℃";
            UpdateTextBlock(txtSetupColdWaterOutTemperDeviation, tempString);
            //0.1℃
            tempByte[0] = data[110]; tempByte[1] = data[109];
            // Discharge gas alarm temperature: zero shows unused, otherwise 0.1 degree per count,
            // so 1200 counts shows 120℃.
            tempUInt16 = BitConverter.ToUInt16(tempByte, 0);
            tempDouble = tempUInt16 * 0.1;
            if (tempUInt16 == 0)
                tempString = Res2Str("unused");
            else
                tempString = tempDouble + "℃";
            UpdateTextBlock(txtSetupDischargeGasAlarmTemper, tempString);
            //0.1℃
            tempByte[0] = data[112]; tempByte[1] = data[111];
            tempUInt16 = BitConverter.ToUInt16(tempByte, 0);
            // The raw control temperature is kept so the injection setting below can be forced to
            // unused whenever this value is zero.
            ushort controlTemper = tempUInt16;
            tempDouble = tempUInt16 * 0.1;
            if (tempUInt16 == 0)
                tempString = Res2Str("unused");
            else
                tempString = tempDouble + "℃";
            UpdateTextBlock(txtSetupDischargeGasControlTemper, tempString);
            //초
            if (data[116] == 0)
                tempString = Res2Str("unused");
            else
                tempString = data[116].ToString() + Res2Str("sec");
            // Restore time after a power cut is one byte of whole seconds; zero shows unused,
            // which matches the zero test the matching click handler passes.
            UpdateTextBlock(txtSetupReturnPowerCut, tempString);
            //사용
            if (controlTemper == 0)
                tempString = Res2Str("unused");
            else
            {
                // Injection shows used only when the control temperature above and data[118] are
                // both nonzero; a zero control temperature overrides whatever data[118] holds.
                if (data[118] == 0)
                    tempString = Res2Str("unused");
                else
                    tempString = Res2Str("used");
            }
            UpdateTextBlock(txtSetupInjection, tempString);
            //사용
            if (data[124] == 0)
                tempString = Res2Str("unused");
            else
                tempString = Res2Str("used");
            // Oil accumulation use is shown used for any nonzero byte; its time below is an
            // unsigned 16-bit count of whole seconds.
            UpdateTextBlock(txtSetupOilAccumUse, tempString);
            //초
            tempByte[0] = data[126]; tempByte[1] = data[125];
            tempUInt16 = BitConverter.ToUInt16(tempByte, 0);
            tempString = tempUInt16 + Res2Str("sec");
            UpdateTextBlock(txtSetupOilAccumTime, tempString);
            //마스터/슬레이브
            if (data[130] == 0)
                tempString = "마스터";
            else
                tempString = "슬레이브";
            // Zero shows master and any other byte shows slave, matching the two items
            // btnSetupMS_Click offers.
            UpdateTextBlock(txtSetupMS, tempString);
            //사용
            if (data[132] == 0)
                tempString = Res2Str("unused");
            else
                tempString = Res2Str("used");
            // Cold water inlet use follows the same zero-means-unused rule; the live inlet
            // temperature below is read regardless of it.
            UpdateTextBlock(txtSetupColdWaterInTemperUse, tempString);
            //0.1℃
            tempByte[0] = data[136]; tempByte[1] = data[135];
            tempInt16 = BitConverter.ToInt16(tempByte, 0);
            tempDouble = Math.Round(tempInt16 * 0.1, 2);
            tempString = tempDouble.ToString();
            // Live cold water inlet is signed 16-bit at 0.1 degree, rounded to two places and fed
            // to the ColdWaterIn animation item.
            UpdateTextBlock(txtColdWaterInTemper, tempString);
            UpdateAnimation(ani, "ColdWaterIn", tempDouble.ToString());
            //0.1℃
            tempByte[0] = data[142]; tempByte[1] = data[141];
            tempInt16 = BitConverter.ToInt16(tempByte, 0);
            tempDouble = Math.Round(tempInt16 * 0.1, 2);
            tempString = tempDouble.ToString() + "℃";
            // Brine outlet overcooling setpoint is signed at 0.1 degree; its deviation below is
            // one unsigned byte, so 0 to 25.5 degrees.
            UpdateTextBlock(txtSetupBrineOutOverCooling, tempString);
            //0.1℃
            tempDouble = Math.Round(data[144] * 0.1, 2);
            tempString = tempDouble.ToString() + "℃";
            UpdateTextBlock(txtSetupBrineOutOverCoolingDeviation, tempString);

            //0.STEP 1.STEPLESS
            if (data[146] == 0)
                tempString = Res2Str("step");
            else
                tempString = "스텝레스";
            // Zero shows the step resource text and any other value shows the stepless label,
            // while the panel below opens only when the byte is exactly 1.
            UpdateTextBlock(txtSetupCompOutputType, tempString);

            //스텝레스일 경우
            if (data[146] == 1)
            {
                // Only data[146] equal to 1 shows bdStepless and refreshes its fields; otherwise
                // the panel is hidden and its text blocks keep their last values. The four
                // pressure values here follow pressureType; the timer bytes below are whole
                // seconds where zero shows unused.
                ShowControl(bdStepless, true);

                //0.1Bar, 0.01Bar
                tempByte[0] = data[148]; tempByte[1] = data[147];
                tempInt16 = BitConverter.ToInt16(tempByte, 0);
                tempDouble = (pressureType == 0) ? tempInt16 * 0.01 : tempInt16 * 0.1;
                tempString = tempDouble.ToString() + "Bar";
                UpdateTextBlock(txtSetupSteplessCooling, tempString);
                //0.1Bar, 0.01Bar
                tempByte[0] = data[150]; tempByte[1] = data[149];
                tempInt16 = BitConverter.ToInt16(tempByte, 0);
                tempDouble = (pressureType == 0) ? tempInt16 * 0.01 : tempInt16 * 0.1;
                tempString = tempDouble.ToString() + "Bar";
                UpdateTextBlock(txtSetupSteplessCoolingStop, tempString);
                //0.1Bar, 0.01Bar
                tempByte[0] = data[152]; tempByte[1] = data[151];
                tempInt16 = BitConverter.ToInt16(tempByte, 0);
                tempDouble = (pressureType == 0) ? tempInt16 * 0.01 : tempInt16 * 0.1;
                tempString = tempDouble.ToString() + "Bar";
                UpdateTextBlock(txtSetupSteplessIncreaseDeviation, tempString);
                //0.1Bar, 0.01Bar
                tempByte[0] = data[154]; tempByte[1] = data[153];
                tempInt16 = BitConverter.ToInt16(tempByte, 0);
                tempDouble = (pressureType == 0) ? tempInt16 * 0.01 : tempInt16 * 0.1;
                tempString = tempDouble.ToString() + "Bar";
                UpdateTextBlock(txtSetupSteplessDecreaseDeviation, tempString);
                //초
                if (data[156] == 0)
                    tempString = Res2Str("unused");
                else
                    tempString = data[156].ToString() + Res2Str("sec");
                UpdateTextBlock(txtSetupSteplessMaintainStarting, tempString);
                //사용
                if (data[158] == 0)
                    tempString = Res2Str("unused");
                else
                    tempString = Res2Str("used");
                UpdateTextBlock(txtSetupSteplessDecreaseDriveUse, tempString);
                //동작
                if (data[160] == 0)
                    tempString = "ON";
                else
                    tempString = "OFF";
                // The increase and decrease action bytes read the other way round from the
                // used/unused fields: zero shows ON and any nonzero byte shows OFF, matching the
                // item order in their click handlers.
                UpdateTextBlock(txtSetupSteplessIncreaseAction, tempString);
                //동작
                if (data[162] == 0)
                    tempString = "ON";
                else
                    tempString = "OFF";
                UpdateTextBlock(txtSetupSteplessDecreaseAction, tempString);
                //초
                if (data[164] == 0)
                    tempString = Res2Str("unused");
                else
                    tempString = data[164].ToString() + Res2Str("sec");
                UpdateTextBlock(txtSetupSteplessIncreaseDrive, tempString);
                //초
                if (data[166] == 0)
                    tempString = Res2Str("unused");
                else
                    tempString = data[166].ToString() + Res2Str("sec");
                UpdateTextBlock(txtSetupSteplessIncreaseCycle, tempString);
                //초
                if (data[168] == 0)
                    tempString = Res2Str("unused");
                else
                    tempString = data[168].ToString() + Res2Str("sec");
                UpdateTextBlock(txtSetupSteplessDecreaseDrive, tempString);
                //초
                if (data[170] == 0)
                    tempString = Res2Str("unused");
                else
                    tempString = data[170].ToString() + Res2Str("sec");
                UpdateTextBlock(txtSetupSteplessDecreaseCycle, tempString);
                //초
                if (data[172] == 0)
                    tempString = Res2Str("unused");
                else
                    tempString = data[172].ToString() + Res2Str("sec");
                UpdateTextBlock(txtSetupSteplessIncreaseDelay, tempString);
                //초
                if (data[178] == 0)
                    tempString = Res2Str("unused");
                else
                    tempString = data[178].ToString() + Res2Str("sec");
                UpdateTextBlock(txtSetupSteplessPumpDelay, tempString);
            }
            else
            {
                ShowControl(bdStepless, false);
            }

            // The remote stop text is visible while bit 0 of data[74] is clear and hidden once it
            // is set. The power image below is driven by bit 0x01 of data[64], the same byte
            // imgPower_MouseUp reads through recent_data[30].
            if ((data[74] & 0x01) == 0)
            {
                ShowControl(txtRemoteStop, true);
            }
            else
            {
                ShowControl(txtRemoteStop, false);
            }

            //파워 버튼
            this.SetImagePowerButton(imgPower, data[64], 0x01);

            ////▽경고
            this.SetLEDForWarning(data[66], 0x01, imgWarnDischargeGas);
            // Each warning LED tests one mask bit of one status byte; the bits of data[66],
            // data[65], data[68] and data[67] are spread over separate LED groups, so moving a
            // warning to another bit means changing both the byte index and the mask.
            this.SetLEDForWarning(data[66], 0x02, imgWarnPump);
            this.SetLEDForWarning(data[66], 0x04, imgWarnOilAccum);
            this.SetLEDForWarning(data[66], 0x08, imgWarnBrineInSensor);
            this.SetLEDForWarning(data[66], 0x10, imgWarnBrineOutSensor);
            this.SetLEDForWarning(data[66], 0x20, imgWarnColdWaterOutSensor);
            this.SetLEDForWarning(data[66], 0x80, imgWarnColdWaterInSensor);

            this.SetLEDForWarning(data[65], 0x01, imgWarnOverCoolingBrineOut);

            this.SetLEDForWarning(data[68], 0x01, imgWarnSetupHP);
            this.SetLEDForWarning(data[68], 0x02, imgWarnSetupLP);
            this.SetLEDForWarning(data[68], 0x04, imgWarnCondenser);
            this.SetLEDForWarning(data[68], 0x08, imgWarnWaterFlow);
            this.SetLEDForWarning(data[68], 0x10, imgWarnCompOverCurrent);
            this.SetLEDForWarning(data[68], 0x20, imgWarnDiffPressure);
            this.SetLEDForWarning(data[68], 0x40, imgWarnLPSensor);
            this.SetLEDForWarning(data[68], 0x80, imgWarnHPSensor);

            this.SetLEDForWarning(data[67], 0x02, imgWarnControlSensor);
            this.SetLEDForWarning(data[67], 0x04, imgWarnDischargeGasSensor);
            this.SetLEDForWarning(data[67], 0x08, imgWarnRefrigerant);
            this.SetLEDForWarning(data[67], 0x10, imgWarnHPSwitch);
            this.SetLEDForWarning(data[67], 0x20, imgWarnOilLevel);
            this.SetLEDForWarning(data[67], 0x40, imgWarnReverse);
            this.SetLEDForWarning(data[67], 0x80, imgWarnDischargeHP);
            ////△경고

            ////▽Output
            this.SetLEDForSystem(data[72], 0x01, imgOutputMCMain);
            // Output LEDs take all eight bits of data[72] and bits 0x01 to 0x40 of data[71], in
            // the same order InitializeUI resets them.
            this.SetLEDForSystem(data[72], 0x02, imgOutputMCY);
            this.SetLEDForSystem(data[72], 0x04, imgOutputMCC);
            this.SetLEDForSystem(data[72], 0x08, imgOutputSV1);
            this.SetLEDForSystem(data[72], 0x10, imgOutputSV2);
            this.SetLEDForSystem(data[72], 0x20, imgOutputSV3);
            this.SetLEDForSystem(data[72], 0x40, imgOutputSV4);
            this.SetLEDForSystem(data[72], 0x80, imgOutputSV5);
            this.SetLEDForSystem(data[71], 0x01, imgOutputSV6);
            this.SetLEDForSystem(data[71], 0x02, imgOutputCondenserFan1);
            this.SetLEDForSystem(data[71], 0x04, imgOutputCondenserFan2);
            this.SetLEDForSystem(data[71], 0x08, imgOutputCondenserFan3);
            this.SetLEDForSystem(data[71], 0x10, imgOutputCondenserFan4);
            this.SetLEDForSystem(data[71], 0x20, imgOutputPump);
            this.SetLEDForSystem(data[71], 0x40, imgOutputLiquidSV);

            ////▷Animation
            //MC MAIN
            if ((data[72] & 0x01) > 0)
            {
                // Compressor, condensing pipe and brine pipe animations run while bit 0 of
                // data[72] is set, the same bit that lights imgOutputMCMain.
                this.UpdateAnimation(ani, "Compressor", true);
                this.UpdateAnimation(ani, "CondensingPipe", true);
                this.UpdateAnimation(ani, "BrinePipe", true);
            }
            else
            {
                this.UpdateAnimation(ani, "Compressor", false);
                this.UpdateAnimation(ani, "CondensingPipe", false);
                this.UpdateAnimation(ani, "BrinePipe", false);
            }
            //SV1,2,3,4,5,6
            if ((data[72] & 0x08) > 0 || (data[72] & 0x10) > 0 || (data[72] & 0x20) > 0 || (data[72] & 0x40) > 0 || (data[72] & 0x80) > 0 || (data[71] & 0x01) > 0)
            {
                // The solenoid animation runs while any of bits 0x08 to 0x80 of data[72] or bit
                // 0x01 of data[71] is set. Example: data[72]=0x01 and data[71]=0x00 leave it off;
                // data[72]=0x11 turns it on through bit 0x10.
                this.UpdateAnimation(ani, "SolenoidValve", true);
            }
            else
            {
                this.UpdateAnimation(ani, "SolenoidValve", false);
            }
        }

        /// <summary>
        /// The 10.0 multiplier is the inverse of the 0.1 Bar scale UpdateUI applies to this field.
        /// The range text and the numeric limits are separate arguments, so changing one without
        /// the other leaves the dialog text out of step with the check.
        /// </summary>
        private void btnSetupHP_Click(object sender, RoutedEventArgs e) { SetupControllerValue("HP설정", txtSetupHP.Text, "Bar", 0x00C9, 10.0, "범위:0.0~30Bar", 0.0, 30.0); }
        private void btnSetupHPCal_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue("HP보정", txtSetupHPCal.Text, "Bar", 0x00D9, 10.0, "범위:-9.9~9.9Bar", -9.9, 9.9); }

        /// <summary>
        /// The extra arguments pair the value 0.0 with the unused text, and the last one reports
        /// whether the current raw value is zero. Across these handlers recent_data[n] lines up
        /// with the low byte data[2n+4] read in UpdateUI, here data[14], the byte that UpdateUI
        /// tests for unused.
        /// </summary>
        private void btnSetupHPWarning_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue("HP경보설정", txtSetupHPWarning.Text, "Bar", 0x00CD, 10.0, "범위:0.1~30.0Bar", 0.1, 30.0, true, 0.0, Res2Str("unused"), controller.recent_data[5] == 0x00); }
        private void btnSetupHPAlarm_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue("HP알람", txtSetupHPAlarm.Text, Res2Str("sec"), 0x00DE, 1.0, "범위:0~360초", 0.0, 360.0); }
        private void btnSetupHPDeviation_Click(object sender, RoutedEventArgs e) { SetupControllerValue("HP편차", txtSetupHPDeviation.Text, "Bar", 0x00F0, 10.0, "범위:0.1~10.0Bar", 0.1, 10.0); }

        /// <summary>
        /// pressureType 0 uses a multiplier of 100.0, matching the 0.01 Bar display scale, and a
        /// two-decimal range text; 1 uses 10.0. Any other value, including -1 before the first
        /// frame, shows a notice and opens no dialog.
        /// </summary>
        private void btnSetupLP_Click(object sender, RoutedEventArgs e)
        {
            if (pressureType == 0)
                SetupControllerValue("LP설정", txtSetupLP.Text, "Bar", 0x00CA, 100.0, "범위:-1.00~10.00Bar", -1.0, 10.0);
            else if (pressureType == 1)
                SetupControllerValue("LP설정", txtSetupLP.Text, "Bar", 0x00CA, 10.0, "범위:-1.0~10.0Bar", -1.0, 10.0);
            else
                System.Windows.MessageBox.Show("압력설정 정보를 아직 획득하지 못했기 때문에 설정할 수 없습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// Same zero-means-unused pairing as the HP warning; recent_data[6] lines up with data[16],
        /// the low byte of the LP warning value.
        /// </summary>
        private void btnSetupLPWarning_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(Res2Str("lp_alarm"), txtSetupLPWarning.Text, "Bar", 0x00CE, 10.0, "범위:0.1~30.0Bar", 0.1, 30.0, true, 0.0, Res2Str("unused"), controller.recent_data[6] == 0x00); }
        private void btnSetupLPCal_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue("LP보정", txtSetupLPCal.Text, "Bar", 0x00D8, 10.0, "범위:-9.9~9.9Bar", -9.9, 9.9); }
        /// <summary>
        /// The count uses a multiplier of 1.0 with limits 1 to 360; zero stays reachable only
        /// through the unused choice, and recent_data[21] lines up with data[46].
        /// </summary>
        private void btnSetupLPWarningCount_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue("LP알람횟수", txtSetupLPWarningCount.Text, "번", 0x00DD, 1.0, "범위:1~360번", 1.0, 360.0, true, 0.0, Res2Str("unused"), controller.recent_data[21] == 0x00); }

        /// <summary>
        /// The four step deviation handlers share this split on pressureType; only the lower limit
        /// changes with the scale, -9.99 at 0.01 Bar and -9.9 at 0.1 Bar, while the upper limit
        /// stays 10.0.
        /// </summary>
        private void btnSetupLP3StepInDeviation_Click(object sender, RoutedEventArgs e)
        {
            if (pressureType == 0)
                SetupControllerValue("LP 3스텝 In 편차", txtSetupLP3StepInDeviation.Text, "Bar", 0x00F1, 100.0, "범위:-9.99~10.00Bar", -9.99, 10.0);
            else if (pressureType == 1)
                SetupControllerValue("LP 3스텝 In 편차", txtSetupLP3StepInDeviation.Text, "Bar", 0x00F1, 10.0, "범위:-9.9~10.0Bar", -9.9, 10.0);
            else
                System.Windows.MessageBox.Show("압력설정 정보를 아직 획득하지 못했기 때문에 설정할 수 없습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }
        private void btnSetupLP3StepOutDeviation_Click(object sender, RoutedEventArgs e)
        {
            if (pressureType == 0)
                SetupControllerValue("LP 3스텝 Out 편차", txtSetupLP3StepOutDeviation.Text, "Bar", 0x00F2, 100.0, "범위:-9.99~10.00Bar", -9.99, 10.0);
            else if (pressureType == 1)
                SetupControllerValue("LP 3스텝 Out 편차", txtSetupLP3StepOutDeviation.Text, "Bar", 0x00F2, 10.0, "범위:-9.9~10.0Bar", -9.9, 10.0);
            else
                System.Windows.MessageBox.Show("압력설정 정보를 아직 획득하지 못했기 때문에 설정할 수 없습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }
        private void btnSetupLP4StepInDeviation_Click(object sender, RoutedEventArgs e)
        {
            if (pressureType == 0)
                SetupControllerValue("LP 4스텝 In 편차", txtSetupLP4StepInDeviation.Text, "Bar", 0x00F3, 100.0, "범위:-9.99~10.00Bar", -9.99, 10.0);
            else if (pressureType == 1)
                SetupControllerValue("LP 4스텝 In 편차", txtSetupLP4StepInDeviation.Text, "Bar", 0x00F3, 10.0, "범위:-9.9~10.0Bar", -9.9, 10.0);
            else
                System.Windows.MessageBox.Show("압력설정 정보를 아직 획득하지 못했기 때문에 설정할 수 없습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }
        private void btnSetupLP4StepOutDeviation_Click(object sender, RoutedEventArgs e)
        {
            if (pressureType == 0)
                SetupControllerValue("LP 4스텝 Out 편차", txtSetupLP4StepOutDeviation.Text, "Bar", 0x00F4, 100.0, "범위:-9.99~10.00Bar", -9.99, 10.0);
            else if (pressureType == 1)
                SetupControllerValue("LP 4스텝 Out 편차", txtSetupLP4StepOutDeviation.Text, "Bar", 0x00F4, 10.0, "범위:-9.9~10.0Bar", -9.9, 10.0);
            else
                System.Windows.MessageBox.Show("압력설정 정보를 아직 획득하지 못했기 때문에 설정할 수 없습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// Discharge gas temperatures use a 10.0 multiplier against UpdateUI's 0.1 degree scale,
        /// with limits 0 to 150.
        /// </summary>
        private void btnSetupDischargeGasAlarmTemper_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue("토출가스 경보온도", txtSetupDischargeGasAlarmTemper.Text, "℃", 0x00FD, 10.0, "범위:0.0~150℃", 0.0, 150.0); }
        private void btnSetupDischargeGasControlTemper_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue("토출가스 제어온도", txtSetupDischargeGasControlTemper.Text, "℃", 0x00FE, 10.0, "범위:0.0~150℃", 0.0, 150.0); }
        private void btnSetupDischargeGasCal_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue("토출가스 온도보정", txtSetupDischargeGasCal.Text, "℃", 0x00DA, 10.0, "범위:-9.9~9.9℃", -9.9, 9.9); }

        /// <summary>
        /// Brine calibrations accept -9.9 to 9.9, which fits inside the -12.8 to 12.7 a signed byte
        /// can show in UpdateUI.
        /// </summary>
        private void btnSetupBrineInCal_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue("Brine 입구온도 보정", txtSetupBrineInCal.Text, "℃", 0x00F5, 10.0, "범위:-9.9~9.9℃", -9.9, 9.9); }
        private void btnSetupBrineOutCal_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue("Brine 출구온도 보정", txtSetupBrineOutCal.Text, "℃", 0x00F6, 10.0, "범위:-9.9~9.9℃", -9.9, 9.9); }
        /// <summary>
        /// The overcooling setpoint is signed in UpdateUI, which allows the negative lower limit of
        /// -40.0 here.
        /// </summary>
        private void btnSetupBrineOutOverCooling_Click(object sender, RoutedEventArgs e) { SetupControllerValue("Brine 출구 과냉설정", txtSetupBrineOutOverCooling.Text, "℃", 0x010D, 10.0, "범위:-40.0~60.0℃", -40.0, 60.0); }
        private void btnSetupBrineOutOverCoolingDeviation_Click(object sender, RoutedEventArgs e) { SetupControllerValue("Brine출구과냉편차", txtSetupBrineOutOverCoolingDeviation.Text, "℃", 0x010E, 10.0, "범위:0.0~10.0℃", 0.0, 10.0); }

        private void btnSetupColdWaterOutTemper_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue("냉수출구온도설정", txtSetupColdWaterOutTemper.Text, "℃", 0x00FB, 10.0, "범위:-30.0~70.0℃", -30.0, 70.0); }
        private void btnSetupColdWaterInTemperUse_Click(object sender, RoutedEventArgs e)
        {
            // ListValueItems pairs each raw code with a label; the current code comes from
            // recent_data[64], which lines up with data[132], the byte UpdateUI shows as used or
            // unused.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue("냉수입구온도", controller.recent_data[64], 0x0108, true, items);
        }

        /// <summary>
        /// The 10.0 multiplier here matches the single unsigned byte at 0.1 degree that UpdateUI
        /// shows for this deviation.
        /// </summary>
        private void btnSetupColdWaterOutTemperDeviation_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue("냉수출구온도편차", txtSetupColdWaterOutTemperDeviation.Text, "℃", 0x00FC, 10.0, "범위:0.1~10.0℃", 0.1, 10.0); }
        private void btnSetupColdWaterOutTemperCal_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue("냉수출구온도보정", txtSetupColdWaterOutTemperCal.Text, "℃", 0x00F7, 10.0, "범위:-9.9~9.9℃", -9.9, 9.9); }

        private void btnSetupOilAccumUse_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Same two-item list as the other use flags; recent_data[60] lines up with data[124].
            SetupControllerListValue("오일누적사용", controller.recent_data[60], 0x0104, true, items);
        }

        /// <summary>
        /// Whole-second values such as this one use a multiplier of 1.0, since UpdateUI shows their
        /// raw counts unscaled.
        /// </summary>
        private void btnSetupOilAccumTime_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue("오일누적시간", txtSetupOilAccumTime.Text, Res2Str("sec"), 0x0105, 1.0, "범위:0~600초", 0.0, 600.0); }
        private void btnSetupOilWarningLevel_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue("오일경고레벨", txtSetupOilWarningLevel.Text, Res2Str("sec"), 0x00DC, 1.0, "범위:0~360초", 0.0, 360.0); }
        private void btnSetupAlarmTimeWaterFlow_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue("물흐름 알람시간", txtSetupAlarmTimeWaterFlow.Text, Res2Str("sec"), 0x00DB, 1.0, "범위:0~360초", 0.0, 360.0); }
        private void btnSetupAlarmTimePressure_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue("차압 알람시간", txtSetupAlarmTimePressure.Text, Res2Str("sec"), 0x00DF, 1.0, "범위:0~360초", 0.0, 360.0); }

        private void btnSetupDrive_Click(object sender, RoutedEventArgs e)
        {
            // Codes 0 and 1 match UpdateUI's drive display, where 0 shows the fixed label and any
            // other value shows the automatic text; recent_data[8] lines up with data[20].
            ListValueItems items = new ListValueItems();
            items.Add(0, "기본");
            items.Add(1, Res2Str("auto"));
            SetupControllerListValue(Res2Str("op_mode"), controller.recent_data[8], 0x00D0, true, items);
        }
        private void btnSetupCompType_Click(object sender, RoutedEventArgs e)
        {
            // Items keep the same code order as the compressor switch in UpdateUI; recent_data[9]
            // lines up with data[22]. A change here also switches the stage labels UpdateUI uses
            // in step mode.
            ListValueItems items = new ListValueItems();
            items.Add(0, "미쓰비시");
            items.Add(1, "히타치");
            items.Add(2, "REF");
            items.Add(3, "롤텍");
            items.Add(4, "푸쉥");
            items.Add(5, "한벨");
            SetupControllerListValue("컴프종류", controller.recent_data[9], 0x00D1, true, items);
        }
        /// <summary>
        /// Limits 1 to 250 fit the single byte UpdateUI reads at data[116]; zero is offered only as
        /// the unused choice, and recent_data[56] lines up with that byte.
        /// </summary>
        private void btnSetupReturnPowerCut_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupReturnPowerCut.Text, Res2Str("sec"), 0x0100, 1.0, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[56] == 0x00); }
        private void btnSetupInjection_Click(object sender, RoutedEventArgs e)
        {
            // recent_data[57] lines up with data[118]; UpdateUI can still show unused after 1 is
            // chosen while the discharge gas control temperature is zero.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue("인젝션", controller.recent_data[57], 0x0101, true, items);
        }
        /// <summary>
        /// Minutes with limits 1 to 60; the delta and step time handlers that follow use seconds
        /// with their own upper limits.
        /// </summary>
        private void btnSetupReDriveTime_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue("재기동시간", txtSetupReDriveTime.Text, Res2Str("minute"), 0x00D3, 1.0, "범위:1~60분", 1.0, 60.0); }
        private void btnSetupDeltaDrive_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue("델타운전", txtSetupDeltaDrive.Text, Res2Str("sec"), 0x00D4, 1.0, "범위:0~100초", 0.0, 100.0); }
        private void btnSetupStep1Time_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue("스텝1시간", txtSetupStep1Time.Text, Res2Str("sec"), 0x00D5, 1.0, "범위:0~300초", 0.0, 300.0); }
        private void btnSetupStep2Time_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue("스텝2시간", txtSetupStep2Time.Text, Res2Str("sec"), 0x00D6, 1.0, "범위:0~360초", 0.0, 360.0); }
        private void btnSetupStep3Time_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue("스텝3시간", txtSetupStep3Time.Text, Res2Str("sec"), 0x00D7, 1.0, "범위:0~360초", 0.0, 360.0); }

        private void btnSetupMS_Click(object sender, RoutedEventArgs e)
        {
            // recent_data[63] lines up with data[130], where zero shows master.
            ListValueItems items = new ListValueItems();
            items.Add(0, "마스터");
            items.Add(1, "슬레이브");
            SetupControllerListValue("마스터/슬레이브", controller.recent_data[63], 0x0107, true, items);
        }

        private void btnSetupCompOutputType_Click(object sender, RoutedEventArgs e)
        {
            // recent_data[71] lines up with data[146]; a new value switches UpdateUI between the
            // step and stepless branches and panels on the next frame.
            ListValueItems items = new ListValueItems();
            items.Add(0, "스텝");
            items.Add(1, "스텝레스");
            SetupControllerListValue("콤프출력종류", controller.recent_data[71], 0x010F, true, items);
        }
        private void btnSetupSteplessCooling_Click(object sender, RoutedEventArgs e)
        {
            // The stepless pressure handlers split on pressureType like the LP setpoint, but with
            // symmetric limits of plus or minus 9.99 or 9.9, and they use the parameter setup call
            // rather than the setpoint one.
            if (pressureType == 0)
                ParameterSetupControllerValue("냉방운전", txtSetupSteplessCooling.Text, "Bar", 0x0110, 100.0, "범위:-9.99~9.99Bar", -9.99, 9.99);
            else if (pressureType == 1)
                ParameterSetupControllerValue("냉방운전", txtSetupSteplessCooling.Text, "Bar", 0x0110, 10.0, "범위:-9.9~9.9Bar", -9.9, 9.9);
            else
                System.Windows.MessageBox.Show("압력설정 정보를 아직 획득하지 못했기 때문에 설정할 수 없습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }
        private void btnSetupSteplessCoolingStop_Click(object sender, RoutedEventArgs e)
        {
            if (pressureType == 0)
                ParameterSetupControllerValue("냉방정지", txtSetupSteplessCoolingStop.Text, "Bar", 0x0111, 100.0, "범위:-9.99~9.99Bar", -9.99, 9.99);
            else if (pressureType == 1)
                ParameterSetupControllerValue("냉방정지", txtSetupSteplessCoolingStop.Text, "Bar", 0x0111, 10.0, "범위:-9.9~9.9Bar", -9.9, 9.9);
            else
                System.Windows.MessageBox.Show("압력설정 정보를 아직 획득하지 못했기 때문에 설정할 수 없습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }
        private void btnSetupSteplessIncreaseDeviation_Click(object sender, RoutedEventArgs e)
        {
            if (pressureType == 0)
                ParameterSetupControllerValue("증가편차", txtSetupSteplessIncreaseDeviation.Text, "Bar", 0x0112, 100.0, "범위:-9.99~9.99Bar", -9.99, 9.99);
            else if (pressureType == 1)
                ParameterSetupControllerValue("증가편차", txtSetupSteplessIncreaseDeviation.Text, "Bar", 0x0112, 10.0, "범위:-9.9~9.9Bar", -9.9, 9.9);
            else
                System.Windows.MessageBox.Show("압력설정 정보를 아직 획득하지 못했기 때문에 설정할 수 없습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }
        private void btnSetupSteplessDecreaseDeviation_Click(object sender, RoutedEventArgs e)
        {
            if (pressureType == 0)
                ParameterSetupControllerValue("감소편차", txtSetupSteplessDecreaseDeviation.Text, "Bar", 0x0113, 100.0, "범위:-9.99~9.99Bar", -9.99, 9.99);
            else if (pressureType == 1)
                ParameterSetupControllerValue("감소편차", txtSetupSteplessDecreaseDeviation.Text, "Bar", 0x0113, 10.0, "범위:-9.9~9.9Bar", -9.9, 9.9);
            else
                System.Windows.MessageBox.Show("압력설정 정보를 아직 획득하지 못했기 때문에 설정할 수 없습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }
        /// <summary>
        /// recent_data[76] lines up with data[156], which UpdateUI shows as unused when zero.
        /// </summary>
        private void btnSetupSteplessMaintainStarting_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue("스타트유지", txtSetupSteplessMaintainStarting.Text, Res2Str("sec"), 0x0114, 1.0, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[76] == 0x00); }
        private void btnSetupSteplessDecreaseDriveUse_Click(object sender, RoutedEventArgs e)
        {
            // recent_data[77] lines up with data[158].
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue("감소운전", controller.recent_data[77], 0x0115, true, items);
        }
        private void btnSetupSteplessIncreaseAction_Click(object sender, RoutedEventArgs e)
        {
            // Code 0 is ON and 1 is OFF, the same mapping UpdateUI uses for data[160], which
            // recent_data[78] lines up with.
            ListValueItems items = new ListValueItems();
            items.Add(0, "ON");
            items.Add(1, "OFF");
            SetupControllerListValue("증가동작", controller.recent_data[78], 0x0116, true, items);
        }
        private void btnSetupSteplessDecreaseAction_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "ON");
            items.Add(1, "OFF");
            SetupControllerListValue("감소동작", controller.recent_data[79], 0x0117, true, items);
        }
        /// <summary>
        /// The stepless timer handlers share limits 1 to 250 seconds, and recent_data[80] to [84]
        /// line up with data[164] to data[172], each shown as unused when zero.
        /// </summary>
        private void btnSetupSteplessIncreaseDrive_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue("증가운전", txtSetupSteplessIncreaseDrive.Text, Res2Str("sec"), 0x0118, 1.0, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[80] == 0x00); }
        private void btnSetupSteplessIncreaseCycle_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue("증가주기", txtSetupSteplessIncreaseCycle.Text, Res2Str("sec"), 0x0119, 1.0, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[81] == 0x00); }
        private void btnSetupSteplessDecreaseDrive_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue("감소운전", txtSetupSteplessDecreaseDrive.Text, Res2Str("sec"), 0x011A, 1.0, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[82] == 0x00); }
        private void btnSetupSteplessDecreaseCycle_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue("감소주기", txtSetupSteplessDecreaseCycle.Text, Res2Str("sec"), 0x011B, 1.0, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[83] == 0x00); }
        private void btnSetupSteplessIncreaseDelay_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue("증가지연", txtSetupSteplessIncreaseDelay.Text, Res2Str("sec"), 0x011C, 1.0, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[84] == 0x00); }
        private void btnSetupSteplessPumpDelay_Click(object sender, RoutedEventArgs e)
        {
            // recent_data[87] lines up with data[178], the last byte UpdateUI reads in stepless
            // mode.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_delay"), txtSetupSteplessPumpDelay.Text, Res2Str("sec"), 0x011F, 1.0, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[87] == 0x00);
        }

        /// <summary>
        /// Unlike the other handlers, this one checks controller for null first and shows an error
        /// instead of failing. It passes the fixed value 230, the current byte recent_data[30],
        /// which lines up with data[64] behind the power image, and the mask 0x01 that UpdateUI
        /// also uses for that image.
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            else
                this.SetupChangePowerValue((ushort)230, (ushort)controller.recent_data[30], (ushort)0x01);
        }

        /// <summary>
        /// Stops the animation and blanks every field to a no-data state. Live readings get a -0.0
        /// placeholder and settings get empty text. It leaves pressureType and the visibility of
        /// bdStepless, the step deviation buttons and txtRemoteStop as they were, so LP click
        /// handlers keep the last frame's scale.
        /// </summary>
        public override void InitializeUI()
        {
            //▽기본 정보
            this.RunAnimation(ani, false);
            UpdateTextBlock(txtStep, "");
            //△기본 정보

            ////경고
            this.SetLEDForWarning(0x00, 0x00, imgWarnDischargeGas); //토출온도경고
            // Every warning LED gets a zero status byte and a zero mask, so none can show a set
            // bit.
            this.SetLEDForWarning(0x00, 0x00, imgWarnPump); //순환펌프경고
            this.SetLEDForWarning(0x00, 0x00, imgWarnOilAccum); //오일누적경고
            this.SetLEDForWarning(0x00, 0x00, imgWarnBrineInSensor); //Brine입구센서경고
            this.SetLEDForWarning(0x00, 0x00, imgWarnBrineOutSensor); //Brine출구 센서경고
            this.SetLEDForWarning(0x00, 0x00, imgWarnColdWaterOutSensor); //냉수출구센서경고
            this.SetLEDForWarning(0x00, 0x00, imgWarnColdWaterInSensor); //냉수입구센서경고

            this.SetLEDForWarning(0x00, 0x00, imgWarnOverCoolingBrineOut); //브라인출구 과냉경고

            this.SetLEDForWarning(0x00, 0x00, imgWarnSetupHP); //HP 경고
            this.SetLEDForWarning(0x00, 0x00, imgWarnSetupLP); //LP 경고
            this.SetLEDForWarning(0x00, 0x00, imgWarnCondenser); //컨덴서 팬1,2,3,4 경고
            this.SetLEDForWarning(0x00, 0x00, imgWarnWaterFlow); //물흐름 경고
            this.SetLEDForWarning(0x00, 0x00, imgWarnCompOverCurrent); //컴프과전류 경고
            this.SetLEDForWarning(0x00, 0x00, imgWarnDiffPressure); //차압
            this.SetLEDForWarning(0x00, 0x00, imgWarnLPSensor); //LP 센서 경고
            this.SetLEDForWarning(0x00, 0x00, imgWarnHPSensor); //HP 센서 경고

            this.SetLEDForWarning(0x00, 0x00, imgWarnControlSensor); //제어 센서 경고
            this.SetLEDForWarning(0x00, 0x00, imgWarnDischargeGasSensor); // 토출가스 온도 센서
            this.SetLEDForWarning(0x00, 0x00, imgWarnRefrigerant); //냉매누설
            this.SetLEDForWarning(0x00, 0x00, imgWarnHPSwitch); //HP 스위치
            this.SetLEDForWarning(0x00, 0x00, imgWarnOilLevel); //오일레벨
            this.SetLEDForWarning(0x00, 0x00, imgWarnReverse); //역상
            this.SetLEDForWarning(0x00, 0x00, imgWarnDischargeHP); //토출온도HP경고

            ////Output
            this.SetLEDForSystem(0x00, 0x01, imgOutputMCMain); //MCMAIN
            // Output LEDs get a zero status byte with the same masks UpdateUI uses, so each shows
            // the state of an all-clear frame.
            this.SetLEDForSystem(0x00, 0x02, imgOutputMCY); //MCY
            this.SetLEDForSystem(0x00, 0x04, imgOutputMCC); //MCC
            this.SetLEDForSystem(0x00, 0x08, imgOutputSV1); //SV1
            this.SetLEDForSystem(0x00, 0x10, imgOutputSV2); //SV2
            this.SetLEDForSystem(0x00, 0x20, imgOutputSV3); //SV3
            this.SetLEDForSystem(0x00, 0x40, imgOutputSV4); //SV4
            this.SetLEDForSystem(0x00, 0x80, imgOutputSV5); //SV5
            this.SetLEDForSystem(0x00, 0x01, imgOutputSV6); //SV6
            this.SetLEDForSystem(0x00, 0x02, imgOutputCondenserFan1); //CF1
            this.SetLEDForSystem(0x00, 0x04, imgOutputCondenserFan2); //CF2
            this.SetLEDForSystem(0x00, 0x08, imgOutputCondenserFan3); //CF3
            this.SetLEDForSystem(0x00, 0x10, imgOutputCondenserFan4); //CF4
            this.SetLEDForSystem(0x00, 0x20, imgOutputPump); //PUMP
            this.SetLEDForSystem(0x00, 0x40, imgOutputLiquidSV); //LSV

            //▽설정정보
            //냉각설정
            UpdateTextBlock(txtHP, "-0.0");
            // Live values use -0.0 as a placeholder and settings use empty text, so a field with
            // no frame data yet can be told apart from a real reading of zero.
            UpdateTextBlock(txtSetupHP, "");
            UpdateTextBlock(txtSetupHPCal, "");
            UpdateTextBlock(txtSetupHPWarning, "");
            UpdateTextBlock(txtSetupHPAlarm, "");
            UpdateTextBlock(txtSetupHPDeviation, "");
            UpdateTextBlock(txtLP, "-0.0");
            UpdateTextBlock(txtSetupLP, "");
            UpdateTextBlock(txtSetupLPCal, "");
            UpdateTextBlock(txtSetupLPWarning, "");
            UpdateTextBlock(txtSetupLPWarningCount, "");
            #region 스텝제어 STEP
            UpdateTextBlock(txtSetupLP3StepIn, "");
            UpdateTextBlock(txtSetupLP3StepInDeviation, "");
            UpdateTextBlock(txtSetupLP3StepOut, "");
            UpdateTextBlock(txtSetupLP3StepOutDeviation, "");
            UpdateTextBlock(txtSetupLP4StepIn, "");
            UpdateTextBlock(txtSetupLP4StepInDeviation, "");
            UpdateTextBlock(txtSetupLP4StepOut, "");
            UpdateTextBlock(txtSetupLP4StepOutDeviation, "");
            #endregion
            UpdateTextBlock(txtDischargeGas, "-0.0");
            UpdateTextBlock(txtSetupDischargeGasAlarmTemper, "");
            UpdateTextBlock(txtSetupDischargeGasControlTemper, "");
            UpdateTextBlock(txtSetupDischargeGasCal, "");
            UpdateTextBlock(txtBrineIn, "-0.0");
            UpdateTextBlock(txtSetupBrineInCal, "");
            UpdateTextBlock(txtBrineOut, "-0.0");
            UpdateTextBlock(txtSetupBrineOutCal, "");
            UpdateTextBlock(txtSetupBrineOutOverCooling, "");
            UpdateTextBlock(txtSetupBrineOutOverCoolingDeviation, "");
            UpdateTextBlock(txtColdWaterOutTemper, "-0.0");
            UpdateTextBlock(txtSetupColdWaterOutTemper, "");
            UpdateTextBlock(txtSetupColdWaterOutTemperDeviation, "");
            UpdateTextBlock(txtSetupColdWaterOutTemperCal, "");
            UpdateTextBlock(txtColdWaterInTemper, "-0.0");
            UpdateTextBlock(txtSetupColdWaterInTemperUse, "");
            UpdateTextBlock(txtSetupOilAccumUse, "");
            UpdateTextBlock(txtSetupOilAccumTime, "");
            UpdateTextBlock(txtSetupOilWarningLevel, "");
            UpdateTextBlock(txtSetupAlarmTimeWaterFlow, "");
            UpdateTextBlock(txtSetupAlarmTimePressure, "");
            UpdateTextBlock(txtSetupDrive, "");
            UpdateTextBlock(txtSetupCompType, "");
            UpdateTextBlock(txtSetupReturnPowerCut, "");
            UpdateTextBlock(txtSetupInjection, "");
            UpdateTextBlock(txtSetupReDriveTime, "");
            UpdateTextBlock(txtSetupDeltaDrive, "");
            UpdateTextBlock(txtSetupStep1Time, "");
            UpdateTextBlock(txtSetupStep2Time, "");
            UpdateTextBlock(txtSetupStep3Time, "");
            UpdateTextBlock(txtSetupMS, "");
            UpdateTextBlock(txtSetupCompOutputType, "");
            //스텝레스
            UpdateTextBlock(txtSetupSteplessCooling, "");
            UpdateTextBlock(txtSetupSteplessCoolingStop, "");
            UpdateTextBlock(txtSetupSteplessIncreaseDeviation, "");
            UpdateTextBlock(txtSetupSteplessDecreaseDeviation, "");
            UpdateTextBlock(txtSetupSteplessMaintainStarting, "");
            UpdateTextBlock(txtSetupSteplessDecreaseDriveUse, "");
            UpdateTextBlock(txtSetupSteplessIncreaseAction, "");
            UpdateTextBlock(txtSetupSteplessDecreaseAction, "");
            UpdateTextBlock(txtSetupSteplessIncreaseDrive, "");
            UpdateTextBlock(txtSetupSteplessIncreaseCycle, "");
            UpdateTextBlock(txtSetupSteplessDecreaseDrive, "");
            UpdateTextBlock(txtSetupSteplessDecreaseCycle, "");
            UpdateTextBlock(txtSetupSteplessIncreaseDelay, "");
            UpdateTextBlock(txtSetupSteplessPumpDelay, "");
            //△설정정보
        }
    }
}
