/*
 * Turns one status frame from a room control unit into text, LEDs, row visibility and a fan
 * animation, and lets the user edit each setting through the base-class setup dialogs. UpdateUI is
 * the inbound path. It reads fields by address through CalAddress, scales and labels them, and
 * hides sensor rows that are switched off. Click handlers are the outbound path. Each passes the
 * same address that UpdateUI reads, the current raw value from controller.recent_data at index
 * address minus 200, and a range hint. The pressure-unit fields are shared state: UpdateUI sets
 * them, and both the display code and the pressure setup handlers read them, so pressure dialogs
 * only match the device after a frame has been shown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Input;
using Common;
using Util;
using XLanguage;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_RCUDDC201V247.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_RCUDDC201V247 : BaseDetailView
    {
        /// <summary>
        /// Divisor that turns a raw differential-pressure value into display units. It is 100 when
        /// the unit byte is 0 (mmAq, raw in hundredths) and 1 otherwise (Pa, raw in whole units).
        /// It defaults to 100 until the first frame sets it.
        /// </summary>
        double dDPmult = 100;
        /// <summary>
        /// Unit suffix printed after every pressure value and range hint. It always changes
        /// together with dDPmult in UpdateUI.
        /// </summary>
        string strDPUnit = "mmAq";
        /// <summary>
        /// Raw unit byte from address 279, kept so the pressure-alarm setup handlers can choose
        /// ranges and "unused" codes without reading the frame again. 0 means mmAq and any other
        /// value means Pa.
        /// </summary>
        byte nUnit = 0x00;

        /// <summary>
        /// Builds the view without assigning a controller, so any handler that reads
        /// controller.recent_data needs one set elsewhere first.
        /// </summary>
        public DV_RCUDDC201V247()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Stores the controller before Init and the first update. The name only fills the header
        /// text block and is not kept.
        /// </summary>
        public DV_RCUDDC201V247(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);

            Init();
        }

        #region UI 갱신용 델리게이트
        // 델리게이트 선언
        private delegate void ShowUIDelegate(UIElement el, bool b);
        /// <summary>
        /// Delegate types let ShowUI and ShowGrid re-enter themselves on the owning dispatcher with
        /// the same arguments.
        /// </summary>
        private delegate void ShowGridDelegate(RowDefinition control, bool b);

        /// <summary>
        /// Shows or collapses an element. It can be called from any thread: off the UI thread it
        /// queues itself on the element's dispatcher and returns before the change is applied.
        /// </summary>
        public void ShowUI(UIElement el, bool b)
        {
            // CheckAccess is false when the caller is not the thread that owns the element.
            // Setting Visibility from there would throw, so the work is re-posted instead.
            if (!el.CheckAccess())
            {
                // BeginInvoke is asynchronous, so the visibility change happens on a later
                // dispatcher pass, not before this method returns.
                el.Dispatcher.BeginInvoke(new ShowUIDelegate(ShowUI), new object[] { el, b });
            }
            else
            {
                // Collapsed rather than Hidden, so a hidden element gives up its layout space.
                if (b)
                    el.Visibility = Visibility.Visible;
                else
                    el.Visibility = Visibility.Collapsed;
            }

        }

        /// <summary>
        /// Hides a grid row by zeroing its height instead of using visibility, because a
        /// RowDefinition has no Visibility property. It marshals to the dispatcher the same way
        /// ShowUI does.
        /// </summary>
        private void ShowGrid(RowDefinition control, bool b)
        {
            if (!control.CheckAccess())
            {
                control.Dispatcher.BeginInvoke(new ShowGridDelegate(ShowGrid), new object[] { control, b });
            }
            else
            {
                // 45 is the fixed visible row height. Showing a row always restores exactly 45,
                // whatever height the row had in the markup.
                if (b)
                    control.Height = new GridLength(45);
                else
                    control.Height = new GridLength(0);
            }
        }
        #endregion

        #region 상세 화면 제어용 함수들
        private void Init()
        {
        }

        /// <summary>
        /// Refreshes every field from one received frame. It goes section by section in address
        /// order, except that the pressure unit at 279 is read early so later pressure values use
        /// the right scale. Cooling and heating step values are kept in locals because they later
        /// decide several labels.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame leaves the whole display unchanged, including the shared unit
            // fields.
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] tmpArray = new byte[2];
            Int16 i16 = 0;
            UInt16 ui16 = 0;
            byte value = 0;
            string strTmp = string.Empty;
            byte displayMark = 0;
            int nTmp = 0;
            int nTmp1 = 0;

            // 송풍 속도
            value = CalAddress.mGetConverterAddrToLowByte(data, 201);
            // Fan speed codes are 0 low, 1 middle, 2 high, the same order as the options in
            // btnSetupFanSpeed_Click.
            if (value == 0) strTmp = Res2Str("low_speed");
            else if (value == 1) strTmp = Res2Str("mid_speed");
            else if (value == 2) strTmp = Res2Str("high_speed");

            UpdateTextBlock(txtSetupFanSpeed, strTmp);

            // 댐퍼1 개도
            value = CalAddress.mGetConverterAddrToLowByte(data, 202);
            // Damper opening is shown as the raw byte with a percent sign, with no scaling. A raw
            // value of 50 shows as "50%".
            UpdateTextBlock(txtSetupDamper1, string.Format("{0}%", value));


            // 배기팬 작동유무
            value = CalAddress.mGetConverterAddrToLowByte(data, 203);
            if (value == 0) strTmp = Res2Str("stop");
            else if (value == 1) strTmp = Res2Str("run");
            else strTmp = "unknown";

            UpdateTextBlock(txtSetupExhaustOperation, strTmp);


            // 설정 온도
            i16 = CalAddress.mGetConverterAddrToInt16(data, 204);
            // Set temperature is a signed value in tenths of a degree. Raw 235 shows as 23.5℃ and
            // raw -15 as -1.5℃.
            UpdateTextBlock(txtSetupTemp, string.Format("{0:F1}℃", i16 * 0.1));


            // 냉각 불감대
            i16 = (Int16)CalAddress.mGetConverterAddrToLowByte(data, 205);
            // A dead band of 0 means unused. Otherwise the byte is in tenths, so raw 5 shows as
            // "0.5℃". The byte source limits this to 0.1–25.5.
            if (i16 == 0) strTmp = Res2Str("unused");
            else strTmp = string.Format("{0:F1}℃", i16 * 0.1);

            UpdateTextBlock(txtSetupCoolingDev, strTmp);


            // 가열 불감대
            i16 = CalAddress.mGetConverterAddrToLowByte(data, 206);
            if (i16 == 0) strTmp = Res2Str("unused");
            else strTmp = string.Format("{0:F1}℃", i16 * 0.1);

            UpdateTextBlock(txtSetupHeatingDev, strTmp);

            // The unit is read here, before the calibration, alarm and current pressure fields
            // further down, because those divide by dDPmult. Moving this read below them would
            // format the current frame with the previous frame's unit.
            nUnit = CalAddress.mGetConverterAddrToLowByte(data, 279);
            // Example: unit byte 0 gives divisor 100, so raw 1234 later prints as 12.34mmAq. Unit
            // byte 1 gives divisor 1, so raw 12 prints as 12Pa.
            if (nUnit == 0)
            {
                dDPmult = 100;
                strDPUnit = "mmAq";
            }
            else
            {
                dDPmult = 1;
                strDPUnit = "Pa";
            }

            // txtSetupUnit is written again from the same address near the end of this method with
            // the same mapping, so both writes agree.
            UpdateTextBlock(txtSetupUnit, strDPUnit);


            // 전원 복귀 지연
            ui16 = CalAddress.mGetConverterAddrToLowByte(data, 209);
            // The delay fields share one rule: 0 shows as unused, and any other byte is whole
            // seconds, so raw 30 shows as 30 plus the "sec" text.
            if (ui16 == 0) strTmp = Res2Str("unused");
            else strTmp = string.Format("{0}{1}", ui16, Res2Str("sec"));   // "초"

            UpdateTextBlock(txtSetupPowerReturn, strTmp);


            // 운전 정지 지연
            ui16 = CalAddress.mGetConverterAddrToLowByte(data, 210);
            if (ui16 == 0) strTmp = Res2Str("unused");
            else strTmp = string.Format("{0}{1}", ui16, Res2Str("sec"));   // "초"

            UpdateTextBlock(txtSetupStopDelay, strTmp);


            // 냉각 지연
            ui16 = CalAddress.mGetConverterAddrToLowByte(data, 211);
            if (ui16 == 0) strTmp = Res2Str("unused");
            else strTmp = string.Format("{0}{1}", ui16, Res2Str("sec"));   // "초"

            UpdateTextBlock(txtSetupCoolingDelay, strTmp);


            // 가열 지연
            ui16 = CalAddress.mGetConverterAddrToLowByte(data, 212);
            if (ui16 == 0) strTmp = Res2Str("unused");
            else strTmp = string.Format("{0}{1}", ui16, Res2Str("sec"));   // "초"

            UpdateTextBlock(txtSetupHeatingDelay, strTmp);

            // 배기팬 정지 지연
            ui16 = CalAddress.mGetConverterAddrToLowByte(data, 213);
            // For this delay, 251 is the "always on" code instead of 0 for unused, one past the
            // 1–250 range that btnSetupExhaustTime_Click offers. A raw 0 therefore shows as 0
            // seconds.
            if (ui16 == 251) strTmp = Res2Str("always_on");
            else strTmp = string.Format("{0}{1}", ui16, Res2Str("sec"));   // 초

            UpdateTextBlock(txtSetupExhaustTime, strTmp);


            // 온도, 습도 센서 사용 여부
            value = CalAddress.mGetConverterAddrToLowByte(data, 216);
            // Code 0 collapses both the current temperature and humidity rows and 1 shows them.
            // Only these two codes are matched.
            if (value == 0) // 사용하지 않는다.
            {
                strTmp = Res2Str("unused");
                ShowGrid(this.curTempPanel, false);
                ShowGrid(this.curHumiPanel, false);
            }
            else if (value == 1)  // 사용한다.
            {
                ShowGrid(this.curTempPanel, true);
                ShowGrid(this.curHumiPanel, true);
                strTmp = Res2Str("used");
                // displayMark collects which sensor groups are on: bit 0 for temperature/humidity,
                // bit 1 for pressure. The panel border below is collapsed only when both are off.
                displayMark = 1;
            }
            UpdateTextBlock(txtSetupTempHumiUse, strTmp);


            // 차압 센서 사용 여부
            value = CalAddress.mGetConverterAddrToLowByte(data, 217);
            if (value == 0)
            {
                strTmp = Res2Str("unused");
                ShowGrid(this.curDPPanel, false);
            }
            else if (value == 1)
            {
                strTmp = Res2Str("used");
                ShowGrid(this.curDPPanel, true);
                // Sets bit 1 without clearing bit 0, so a unit with both sensor kinds enabled ends
                // with displayMark 3 and the shared panel stays visible.
                displayMark |= 0x02;
            }
            UpdateTextBlock(txtSetupDPUse, strTmp);


            // 온, 습도 차압 센서 사용여부 확인
            if (displayMark == 0) ShowUI(this.brCurPanel, false);
            else ShowUI(this.brCurPanel, true);


            // BFU 출력 방식
            value = CalAddress.mGetConverterAddrToLowByte(data, 218);
            // BFU output mode: 0 step, 1 proportional. Any other code shows the literal "unknown"
            // rather than a resource string.
            if (value == 0) strTmp = Res2Str("step");
            else if (value == 1) strTmp = Res2Str("proportion");
            else strTmp = "unknown";

            UpdateTextBlock(txtSetupOutput, strTmp);


            // BFU 고속 개도
            value = CalAddress.mGetConverterAddrToLowByte(data, 219);
            UpdateTextBlock(txtSetupHighSpeed1, string.Format("{0}%", value));


            // BFU 중속 개도
            value = CalAddress.mGetConverterAddrToLowByte(data, 220);
            UpdateTextBlock(txtSetupMiddleSpeed1, string.Format("{0}%", value));


            // BFU 저속 개도
            value = CalAddress.mGetConverterAddrToLowByte(data, 221);
            UpdateTextBlock(txtSetupLowSpeed1, string.Format("{0}%", value));


            // 정지 동작 지연
            value = CalAddress.mGetConverterAddrToLowByte(data, 222);
            UpdateTextBlock(txtSetupOperatingDelay, string.Format("{0}{1}", value, Res2Str("sec")));


            // AO1 출력
            value = CalAddress.mGetConverterAddrToLowByte(data, 223);
            // AO1 function codes 0–6 map in the same order as the option list in
            // btnSetupAO1_Click, so a code written by that dialog reads back as the same label.
            if (value == 0) strTmp = Res2Str("unused");
            else if (value == 1) strTmp = string.Format("BFU {0}", Res2Str("auto"));
            else if (value == 2) strTmp = string.Format("BFU {0}", Res2Str("manual"));
            else if (value == 3) strTmp = Res2Str("damper");
            else if (value == 4) strTmp = "VAV";
            else if (value == 5) strTmp = Res2Str("cooling");
            else if (value == 6) strTmp = Res2Str("heating");

            UpdateTextBlock(txtSetupAO1, strTmp);


            // AO2 uses the same seven-way mapping as AO1, but takes its code straight from byte 52
            // of the frame instead of going through CalAddress.
            if (data[52] == 0) strTmp = Res2Str("unused");
            else if (data[52] == 1) strTmp = string.Format("BFU {0}", Res2Str("auto"));
            else if (data[52] == 2) strTmp = string.Format("BFU {0}", Res2Str("manual"));
            else if (data[52] == 3) strTmp = Res2Str("damper");
            else if (data[52] == 4) strTmp = "VAV";
            else if (data[52] == 5) strTmp = Res2Str("cooling");
            else if (data[52] == 6) strTmp = Res2Str("heating");

            UpdateTextBlock(txtSetupAO2, strTmp);


            // BFU 출력 타입
            value = CalAddress.mGetConverterAddrToLowByte(data, 225);
            // 0 direct and 1 inverse proportional, matching the option order in
            // btnSetupAOType_Click.
            if (value == 0) strTmp = Res2Str("direct_prop");
            else if (value == 1) strTmp = Res2Str("inverse_prop");
            else strTmp = "unknown";

            UpdateTextBlock(txtSetupAOType, strTmp);


            // 출력 하한
            value = CalAddress.mGetConverterAddrToLowByte(data, 226);
            // The output limits are shown as raw whole numbers with ℃ and no tenths scaling,
            // matching the scale factor 1 used by their setup handlers.
            UpdateTextBlock(txtSetupAOLowerLimit, string.Format("{0}℃", value));


            // 출력 상한
            value = CalAddress.mGetConverterAddrToLowByte(data, 227);
            UpdateTextBlock(txtSetupAOUpperLimit, string.Format("{0}℃", value));


            // DO5 출력
            value = CalAddress.mGetConverterAddrToLowByte(data, 228);
            // The DO5 function name goes to three places, the setup row, the accumulated-time
            // caption and the output caption, so all three name the same function.
            if (value == 0)
            {
                strTmp = "CAVR";
                UpdateTextBlock(txtAccumTimeDO5Text, strTmp);
                UpdateTextBlock(txtOutputDO5, strTmp);
            }
            else if (value == 1)
            {
                strTmp = Res2Str("exhaust_damper");
                UpdateTextBlock(txtAccumTimeDO5Text, strTmp);
                UpdateTextBlock(txtOutputDO5, strTmp);
            }
            else if (value == 2)
            {
                strTmp = Res2Str("exhaust_fan");
                UpdateTextBlock(txtAccumTimeDO5Text, strTmp);
                UpdateTextBlock(txtOutputDO5, strTmp);
            }

            UpdateTextBlock(txtSetupDO5, strTmp);


            // 냉각 단
            nTmp = CalAddress.mGetConverterAddrToLowByte(data, 229);
            // The cooling step count is kept in nTmp because it later decides the DI1/DI2
            // captions, the DO6/DO7 captions and the terminal DI titles. Raw 2 shows as "2"
            // followed by the "step" text.
            if (nTmp == 0) strTmp = Res2Str("unused");
            else strTmp = string.Format("{0}{1}", nTmp, Res2Str("step"));

            UpdateTextBlock(txtSetupCoolingStep, strTmp);


            // 가열 단
            nTmp1 = CalAddress.mGetConverterAddrToLowByte(data, 230);
            // The heating step count is kept in nTmp1 and only matters for choosing the DO7
            // caption in the branches below.
            if (nTmp1 == 0) strTmp = Res2Str("unused");
            else strTmp = string.Format("{0}{1}", nTmp1, Res2Str("step"));

            UpdateTextBlock(txtSetupHeatingStep, strTmp);


            // BFU1 정지 지연
            ui16 = CalAddress.mGetConverterAddrToLowByte(data, 231);
            if (ui16 == 0) strTmp = Res2Str("unused");
            else strTmp = string.Format("{0}{1}", ui16, Res2Str("sec"));   // "초"

            UpdateTextBlock(txtSetupWarnBFU1, strTmp);

            // Two cooling stages use DI1/DI2 and DO6/DO7 for cooling 1 and cooling 2, and the DI1
            // delay button is shown.
            if (nTmp == 2)
            {
                ShowControl(this.btnSetupWarnDI1, true);

                UpdateTextBlock(txtSetupWarnDI1Text, Res2Str("cooling1"));
                UpdateTextBlock(txtSetupWarnDI2Text, Res2Str("cooling2"));
                UpdateTextBlock(txtAccumTimeDO6Text, Res2Str("cooling1"));       // 누적시간 표시 내용
                UpdateTextBlock(txtAccumTimeDO7Text, Res2Str("cooling2"));
                UpdateTextBlock(txtOutputDO6, Res2Str("cooling1"));   // 출력 상태 표시 내용
                UpdateTextBlock(txtOutputDO7, Res2Str("cooling2"));
            }
            else if (nTmp == 1)
            {
                // One cooling stage shows DI1 for the cooling alarm and DI2 for heater overheat.
                // DO6 drives cooling 1.
                ShowControl(this.btnSetupWarnDI1, true);

                UpdateTextBlock(txtSetupWarnDI1Text, Res2Str("cooling_alarm"));
                UpdateTextBlock(txtSetupWarnDI2Text, Res2Str("heater_overheat"));
                UpdateTextBlock(txtAccumTimeDO6Text, Res2Str("cooling1"));       // 누적시간 표시 내용
                UpdateTextBlock(txtOutputDO6, Res2Str("cooling1"));   // 출력 상태 표시 내용

                // With one cooling stage, DO7 goes to heating 1 if any heating stage exists.
                // Example: cooling 1 and heating 2 gives DO7 = heating1.
                if (nTmp1 > 0)
                {
                    UpdateTextBlock(txtAccumTimeDO7Text, Res2Str("heating1"));
                    UpdateTextBlock(txtOutputDO7, Res2Str("heating1"));
                }
                else
                {
                    UpdateTextBlock(txtAccumTimeDO7Text, Res2Str("exhaust_fan"));
                    UpdateTextBlock(txtOutputDO7, Res2Str("exhaust_fan"));
                }
            }
            else
            {
                // Any other cooling step value, including 0, hides the DI1 button and gives DO6 to
                // heating 1. Only the DI2 caption is rewritten here.
                ShowControl(this.btnSetupWarnDI1, false);

                UpdateTextBlock(txtSetupWarnDI2Text, Res2Str("heater_overheat"));
                UpdateTextBlock(txtAccumTimeDO6Text, Res2Str("heating1"));       // 누적시간 표시 내용
                UpdateTextBlock(txtOutputDO6, Res2Str("heating1"));   // 출력 상태 표시 내용

                // DO7 becomes heating 2 only with two heating stages. Otherwise it falls back to
                // the exhaust fan.
                if (nTmp1 == 2)
                {
                    UpdateTextBlock(txtAccumTimeDO7Text, Res2Str("heating2"));
                    UpdateTextBlock(txtOutputDO7, Res2Str("heating2"));
                }
                else
                {
                    UpdateTextBlock(txtAccumTimeDO7Text, Res2Str("exhaust_fan"));
                    UpdateTextBlock(txtOutputDO7, Res2Str("exhaust_fan"));
                }
            }


            // The DI1, DI2, filter, water-leak, exhaust-fan, BFU2 and remote alarm delays all read
            // one byte each, from 232 up to 238, using the same 0 = unused rule.
            ui16 = CalAddress.mGetConverterAddrToLowByte(data, 232);
            if (ui16 == 0) strTmp = Res2Str("unused");
            else strTmp = string.Format("{0}{1}", ui16, Res2Str("sec"));   // "초"

            UpdateTextBlock(txtSetupWarnDI1, strTmp);


            ui16 = CalAddress.mGetConverterAddrToLowByte(data, 233);
            if (ui16 == 0) strTmp = Res2Str("unused");
            else strTmp = string.Format("{0}{1}", ui16, Res2Str("sec"));   // "초"

            UpdateTextBlock(txtSetupWarnDI2, strTmp);


            ui16 = CalAddress.mGetConverterAddrToLowByte(data, 234);
            if (ui16 == 0) strTmp = Res2Str("unused");
            else strTmp = string.Format("{0}{1}", ui16, Res2Str("sec"));   // "초"

            UpdateTextBlock(txtSetupWarnFilterDP, strTmp);
            

            ui16 = CalAddress.mGetConverterAddrToLowByte(data, 235);
            if (ui16 == 0) strTmp = Res2Str("unused");
            else strTmp = string.Format("{0}{1}", ui16, Res2Str("sec"));   // "초"

            UpdateTextBlock(txtSetupWarnWaterLeak, strTmp);
            
            ui16 = CalAddress.mGetConverterAddrToLowByte(data, 236);
            if (ui16 == 0) strTmp = Res2Str("unused");
            else strTmp = string.Format("{0}{1}", ui16, Res2Str("sec"));   // "초"

            UpdateTextBlock(txtSetupWarnEFan, strTmp);
            
            ui16 = CalAddress.mGetConverterAddrToLowByte(data, 237);
            if (ui16 == 0) strTmp = Res2Str("unused");
            else strTmp = string.Format("{0}{1}", ui16, Res2Str("sec"));   // "초"

            UpdateTextBlock(txtSetupWarnBFU2, strTmp);

            ui16 = CalAddress.mGetConverterAddrToLowByte(data, 238);
            if (ui16 == 0) strTmp = Res2Str("unused");
            else strTmp = string.Format("{0}{1}", ui16, Res2Str("sec"));   // "초"

            UpdateTextBlock(txtSetupWarnRemote, strTmp);

            // Terminal titles for DI2 and DI3 follow the cooling step count, as the captions above
            // do. DI4–DI8 get the same titles in every branch.
            if (nTmp == 0)
            {
                UpdateTextBlock(txtCPDI2Title, Res2Str("reserve"));
                UpdateTextBlock(txtCPDI3Title, Res2Str("heating"));
                UpdateTextBlock(txtCPDI4Title, Res2Str("filter_dp"));
                UpdateTextBlock(txtCPDI5Title, Res2Str("wl2_alarm"));
                UpdateTextBlock(txtCPDI6Title, Res2Str("exhaust_fan_alarm"));
                UpdateTextBlock(txtCPDI7Title, "BFU2");
                UpdateTextBlock(txtCPDI8Title, Res2Str("remote"));
            }
            else if (nTmp == 1)
            {
                UpdateTextBlock(txtCPDI2Title, Res2Str("cooling_alarm"));
                UpdateTextBlock(txtCPDI3Title, Res2Str("heater_overheat"));
                UpdateTextBlock(txtCPDI4Title, Res2Str("filter_dp"));
                UpdateTextBlock(txtCPDI5Title, Res2Str("wl2_alarm"));
                UpdateTextBlock(txtCPDI6Title, Res2Str("exhaust_fan_alarm"));
                UpdateTextBlock(txtCPDI7Title, "BFU2");
                UpdateTextBlock(txtCPDI8Title, Res2Str("remote"));
            }
            else
            {
                UpdateTextBlock(txtCPDI2Title, Res2Str("cooling1"));
                UpdateTextBlock(txtCPDI3Title, Res2Str("cooling2"));
                UpdateTextBlock(txtCPDI4Title, Res2Str("filter_dp"));
                UpdateTextBlock(txtCPDI5Title, Res2Str("wl2_alarm"));
                UpdateTextBlock(txtCPDI6Title, Res2Str("exhaust_fan_alarm"));
                UpdateTextBlock(txtCPDI7Title, "BFU2");
                UpdateTextBlock(txtCPDI8Title, Res2Str("remote"));
            }


            // NC/NO 상태
            ui16 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 239);
            // Each bit of this word sets one contact type, bit 0 for BFU1 and bits 1–7 for
            // DI2–DI8, with a set bit meaning N.C. Example: 0x05 gives BFU1 N.C, DI2 N.O, DI3 N.C.
            if ((ui16 & 0x01) > 0)
                UpdateTextBlock(txtCPBFU1, "N.C");
            else
                UpdateTextBlock(txtCPBFU1, "N.O");

            if ((ui16 & 0x02) > 0)
                UpdateTextBlock(txtCPDI2, "N.C");
            else
                UpdateTextBlock(txtCPDI2, "N.O");

            if ((ui16 & 0x04) > 0)
                UpdateTextBlock(txtCPDI3, "N.C");
            else
                UpdateTextBlock(txtCPDI3, "N.O");

            if ((ui16 & 0x08) > 0)
                UpdateTextBlock(txtCPDI4, "N.C");
            else
                UpdateTextBlock(txtCPDI4, "N.O");

            if ((ui16 & 0x10) > 0)
                UpdateTextBlock(txtCPDI5, "N.C");
            else
                UpdateTextBlock(txtCPDI5, "N.O");

            if ((ui16 & 0x20) > 0)
                UpdateTextBlock(txtCPDI6, "N.C");
            else
                UpdateTextBlock(txtCPDI6, "N.O");

            if ((ui16 & 0x40) > 0)
                UpdateTextBlock(txtCPDI7, "N.C");
            else
                UpdateTextBlock(txtCPDI7, "N.O");

            if ((ui16 & 0x80) > 0)
                UpdateTextBlock(txtCPDI8, "N.C");
            else
                UpdateTextBlock(txtCPDI8, "N.O");


            // 온도 센서 캘리브레이션
            i16 = CalAddress.mGetConverterAddrToInt16(data, 241);
            // Calibration offsets are signed tenths like the set temperature, but formatted
            // without F1, so the decimal part prints as the double produces it.
            UpdateTextBlock(txtSetupTempCal, string.Format("{0}℃", i16 * 0.1));


            // 습도 센서 캘리브레이션
            i16 = CalAddress.mGetConverterAddrToInt16(data, 242);
            UpdateTextBlock(txtSetupHumiCal, string.Format("{0}%", i16 * 0.1));


            // 차압 센서 캘리브레이션
            tmpArray[0] = data[90];
            tmpArray[1] = data[89];
            i16 = CalAddress.mGetConverterAddrToInt16(data, 243);

            // Pressure calibration follows the unit rule: two decimals for mmAq (raw -25 →
            // -0.25mmAq) and the plain quotient for Pa (raw -25 → -25Pa).
            if (dDPmult == 100)
                strTmp = string.Format("{0:F2}{1}", i16 / dDPmult, strDPUnit);
            else
                strTmp = string.Format("{0}{1}", i16 / dDPmult, strDPUnit);
                

            UpdateTextBlock(txtSetupDPCal, strTmp);


            // AO1 OUTPUT 캘리브레이션
            i16 = CalAddress.mGetConverterAddrToInt16(data, 247);
            // AO calibrations are signed whole percent values, shown without scaling. Raw -5 shows
            // as -5%.
            UpdateTextBlock(txtSetupAO1Cal, string.Format("{0}%", i16));


            // AO2 OUTPUT 캘리브레이션
            i16 = CalAddress.mGetConverterAddrToInt16(data, 248);
            UpdateTextBlock(txtSetupAO2Cal, string.Format("{0}%", i16));


            // 누적시간
            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 249);
            // Accumulated run hours are read as unsigned 16-bit words, so each counter shows
            // 0–65535 hours.
            UpdateTextBlock(txtAccumTimeHighSpeed, string.Format("{0}{1}", ui16, Res2Str("hours")));

            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 250);
            UpdateTextBlock(txtAccumTimeMIddleSpeed, string.Format("{0}{1}", ui16, Res2Str("hours")));

            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 251);
            UpdateTextBlock(txtAccumTimeLowSpeed, string.Format("{0}{1}", ui16, Res2Str("hours")));

            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 252);
            UpdateTextBlock(txtAccumTimeCAV, string.Format("{0}{1}", ui16, Res2Str("hours")));

            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 253);
            UpdateTextBlock(txtAccumTimeDO5, string.Format("{0}{1}", ui16, Res2Str("hours")));

            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 254);
            UpdateTextBlock(txtAccumTimeDO6, string.Format("{0}{1}", ui16, Res2Str("hours")));

            ui16 = CalAddress.mGetConverterAddrToUInt16(data, 255);
            UpdateTextBlock(txtAccumTimeDO7, string.Format("{0}{1}", ui16, Res2Str("hours")));


            // 경보 저온도
            i16 = CalAddress.mGetConverterAddrToInt16(data, 260);
            // -251 marks an unused temperature alarm, one tenth below the -25.0 lower limit
            // allowed in btnSetupWarnLowTemp_Click. Any other raw value prints in tenths, so raw
            // 300 shows as 30.0℃.
            if (i16 == -251) strTmp = Res2Str("unused");
            else strTmp = string.Format("{0:F1}℃", i16 * 0.1);

            UpdateTextBlock(txtSetupWarnLowTemp, strTmp);


            // 경보 고온도
            i16 = CalAddress.mGetConverterAddrToInt16(data, 261);
            if (i16 == -251) strTmp = Res2Str("unused");
            else strTmp = string.Format("{0:F1}℃", i16 * 0.1);

            UpdateTextBlock(txtSetupWarnHighTemp, strTmp);


            // 경보 저습도
            i16 = CalAddress.mGetConverterAddrToInt16(data, 262);
            // For the humidity alarms -1 is the unused code, just below the 0 lower limit, because
            // 0% is itself a valid setting.
            if (i16 == -1) strTmp = Res2Str("unused");
            else strTmp = string.Format("{0:F1}%", i16 * 0.1);

            UpdateTextBlock(txtSetupWarnLowHumi, strTmp);


            // 경보 고습도
            i16 = CalAddress.mGetConverterAddrToInt16(data, 263);
            if (i16 == -1) strTmp = Res2Str("unused");
            else strTmp = string.Format("{0:F1}%", i16 * 0.1);

            UpdateTextBlock(txtSetupWarnHighHumi, strTmp);


            // 경보 저차압
            i16 = CalAddress.mGetConverterAddrToInt16(data, 264);
            // In Pa any raw value at or below -51 counts as "unused"; in mmAq only -510 does. These
            // are the two values the setup handlers write to switch the alarm off.
            if (nUnit == 0 ? i16 == -510 : i16 <= -51) strTmp = Res2Str("unused");
            else
            {
                // Same two-way format as the calibration value. In mmAq, raw 150 prints as
                // 1.50mmAq.
                if (dDPmult == 100)
                    strTmp = string.Format("{0:F2}{1}", i16 / dDPmult, strDPUnit);
                else
                    strTmp = string.Format("{0}{1}", i16 / dDPmult, strDPUnit);
            }

            UpdateTextBlock(txtSetupWarnLowDP, strTmp);


            // 경보 고차압
            i16 = CalAddress.mGetConverterAddrToInt16(data, 265);
            // Same unused test as the low alarm, with the same dependence on the unit byte read
            // earlier in this method.
            if (nUnit == 0 ? i16 == -510 : i16 <= -51) strTmp = Res2Str("unused");
            else
            {
                if (dDPmult == 100)
                    strTmp = string.Format("{0:F2}{1}", i16 / dDPmult, strDPUnit);
                else
                    strTmp = string.Format("{0}{1}", i16 / dDPmult, strDPUnit);
            }

            UpdateTextBlock(txtSetupWarnHighDP, strTmp);


            // BFU DAMPER2 개도
            value = CalAddress.mGetConverterAddrToLowByte(data, 266);
            UpdateTextBlock(txtSetupDamper2, string.Format("{0}%", value));


            // BFU 고속 개도2
            value = CalAddress.mGetConverterAddrToLowByte(data, 267);
            UpdateTextBlock(txtSetupHighSpeed2, string.Format("{0}%", value));


            // BFU 중속 개도2
            value = CalAddress.mGetConverterAddrToLowByte(data, 268);
            UpdateTextBlock(txtSetupMiddleSpeed2, string.Format("{0}%", value));


            // BFU 저속 개도2
            value = CalAddress.mGetConverterAddrToLowByte(data, 269);
            UpdateTextBlock(txtSetupLowSpeed2, string.Format("{0}%", value));


            // DO8 계산
            value = CalAddress.mGetConverterAddrToLowByte(data, 270);
            // Code 0 gives DO8 to warnings, and anything else to the second lamp. The label goes
            // to both the setup row and the output caption.
            if (value == 0) strTmp = Res2Str("warning");
            else strTmp = Res2Str("lamp2");
            UpdateTextBlock(txtSetupDO8, strTmp);
            UpdateTextBlock(txtOutputDO8, strTmp);


            // 램프 제어
            value = CalAddress.mGetConverterAddrToLowByte(data, 271);
            if (value == 0) strTmp = Res2Str("manual");
            else strTmp = Res2Str("auto");
            UpdateTextBlock(txtSetupLampMode, strTmp);


            // 램프 출력 (운전 상태)
            value = CalAddress.mGetConverterAddrToLowByte(data, 272);
            if (value == 0) strTmp = Res2Str("stop");
            else strTmp = Res2Str("run");
            UpdateTextBlock(txtSetupLampOutput, strTmp);


            // DO7 출력
            value = CalAddress.mGetConverterAddrToLowByte(data, 273);
            if (value == 0) strTmp = Res2Str("unused");
            else strTmp = Res2Str("exhaust_fan");
            UpdateTextBlock(txtSetupDO7, strTmp);


            // 배기팬 제어 방식
            value = CalAddress.mGetConverterAddrToLowByte(data, 278);
            if (value == 0) strTmp = Res2Str("manual");
            else if (value == 1) strTmp = Res2Str("temper");
            else if (value == 2) strTmp = Res2Str("auto");
            else if (value == 3) strTmp = Res2Str("dp");
            else strTmp = "unknown";
            UpdateTextBlock(txtSetupExhaustFan, strTmp);


            // 차압 단위
            value = CalAddress.mGetConverterAddrToLowByte(data, 279);
            // The unit caption is rebuilt here from address 279 with the same 0 → mmAq, other → Pa
            // rule used for dDPmult.
            if (value == 0) strTmp = "mmAq";
            else strTmp = "Pa";
            UpdateTextBlock(txtSetupUnit, strTmp);


            // 팬 인터록
            value = CalAddress.mGetConverterAddrToLowByte(data, 280);
            if (value == 0) strTmp = Res2Str("interlock");
            else strTmp = Res2Str("released");
            UpdateTextBlock(txtSetupFanInterlock, strTmp);


            // 과냉 방지 가열
            value = CalAddress.mGetConverterAddrToLowByte(data, 281);
            if (data[166] == 0) strTmp = Res2Str("unused");
            else strTmp = Res2Str("used");
            UpdateTextBlock(txtSetupDehumiStep, strTmp);


            // 설정 습도
            i16 = CalAddress.mGetConverterAddrToInt16(data, 282);
            UpdateTextBlock(txtSetupHumi, string.Format("{0:F1}%", i16 * 0.1));


            // 설정 습도 편차
            i16 = CalAddress.mGetConverterAddrToInt16(data, 283);
            UpdateTextBlock(txtSetupHumiDev, string.Format("{0:F1}%", i16 * 0.1));


            // 통신 전원
            value = CalAddress.mGetConverterAddrToLowByte(data, 284);
            // The power byte drives the power button image and, through masks 2 and 8 on the same
            // byte, the cooling and heating system LEDs.
            SetImagePowerButton(this.imgPower, value, 1);


            // 시스템 경보 - 동작상태
            SetLEDForSystem(value, 2, imgSystemCooling);
            SetLEDForSystem(value, 8, imgSystemHeating);


            // 경보
            value = CalAddress.mGetConverterAddrToLowByte(data, 285);
            // Alarm LEDs come from three bytes. Each bit of this low byte at 285 lights one LED,
            // from fan (0x01) up to low temperature (0x80).
            SetLEDForWarning(value, 0x01, this.imgWarnFan);
            SetLEDForWarning(value, 0x02, this.imgWarnCooling1);
            SetLEDForWarning(value, 0x04, this.imgWarnHeating1);
            SetLEDForWarning(value, 0x08, this.imgWarnFilterDP);
            SetLEDForWarning(value, 0x10, this.imgWarnWaterLeak);
            SetLEDForWarning(value, 0x20, this.imgWarnTempSensor);
            SetLEDForWarning(value, 0x40, this.imgWarnHumiSensor);
            SetLEDForWarning(value, 0x80, this.imgWarnLowTemp);

            // 경보
            value = CalAddress.mGetConverterAddrToHighByte(data, 285);
            // The high byte at the same address continues the alarm bits, from high temperature
            // (0x01) up to pressure sensor (0x80).
            SetLEDForWarning(value, 0x01, this.imgWarnHighTemp);
            SetLEDForWarning(value, 0x02, this.imgWarnLowHumi);
            SetLEDForWarning(value, 0x04, this.imgWarnHIghHumi);
            SetLEDForWarning(value, 0x08, this.imgWarnLowDP);
            SetLEDForWarning(value, 0x10, this.imgWarnHighDP);
            SetLEDForWarning(value, 0x20, this.imgWarnBFU1);
            SetLEDForWarning(value, 0x40, this.imgWarnBFU2);
            SetLEDForWarning(value, 0x80, this.imgWarnDPSensor);

            // 경보
            value = CalAddress.mGetConverterAddrToLowByte(data, 286);
            // Only the three low bits of the byte at 286 are used: cooling 2, heater 2 and exhaust
            // fan.
            SetLEDForWarning(value, 0x01, this.imgWarnCooling2);
            SetLEDForWarning(value, 0x02, this.imgWarnHeater2);
            SetLEDForWarning(value, 0x04, this.imgWarnExhaustFan);


            // 출력
            value = CalAddress.mGetConverterAddrToLowByte(data, 294);
            // Each output bit lights one LED: bits 0–2 for high/middle/low fan speed, bit 3 for
            // CAV and bits 4–7 for DO5–DO8.
            SetLEDForSystem(value, 0x01, this.imgOutputHighSpeed);
            SetLEDForSystem(value, 0x02, this.imgOutputMiddleSpeed);
            SetLEDForSystem(value, 0x04, this.imgOutputLowSpeed);
            SetLEDForSystem(value, 0x08, this.imgOutputCAV);
            SetLEDForSystem(value, 0x10, this.imgOutputDO5);
            SetLEDForSystem(value, 0x20, this.imgOutputDO6);
            SetLEDForSystem(value, 0x40, this.imgOutputDO7);
            SetLEDForSystem(value, 0x80, this.imgOutputDO8);

            // The fan animation runs while any of the three speed outputs is on. Example: value
            // 0x18 (CAV and DO5 only) stops it.
            if ((value & 0x01) > 0 || (value & 0x02) > 0 || (value & 0x04) > 0)
                UpdateAnimation(ani, "Fan", true);
            else UpdateAnimation(ani, "Fan", false);

            // 현재 온도
            i16 = CalAddress.mGetConverterAddrToInt16(data, 296);
            // Current temperature and humidity use the same signed tenths scaling as the set
            // points.
            UpdateTextBlock(curTemper, string.Format("{0:F1}℃", i16 * 0.1));


            // 현재 습도
            i16 = CalAddress.mGetConverterAddrToInt16(data, 297);
            UpdateTextBlock(curHumi, string.Format("{0:F1}%", i16 * 0.1));


            // 현재 차압
            i16 = CalAddress.mGetConverterAddrToInt16(data, 298);
            {
                // Current pressure is divided by the shared divisor. In mmAq, raw 1234 prints as
                // 12.34mmAq. In Pa, raw 35 prints as 35Pa.
                double dTmp = i16 / dDPmult;

                if (dDPmult == 100)
                    strTmp = string.Format("{0:F2}{1}", dTmp, strDPUnit);
                else
                    strTmp = string.Format("{0}{1}", dTmp, strDPUnit);
            }
            UpdateTextBlock(curDP, strTmp);
        }


        /// <summary>
        /// The power toggle is the only handler here that checks for a missing controller. It sends
        /// the current power value from recent_data[84] for address 284.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                base.SetupChangePowerValue(284, (ushort)controller.recent_data[84], 1);
        }


        #region SETUP
        /// <summary>
        /// Option codes 0–2 match the mapping used in UpdateUI for address 201.
        /// </summary>
        private void btnSetupFanSpeed_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems opt = new ListValueItems();
            opt.Add(0, Res2Str("low_speed"));
            opt.Add(1, Res2Str("mid_speed"));
            opt.Add(2, Res2Str("high_speed"));

            // recent_data is indexed by address minus 200, so address 201 reads recent_data[1].
            // The same offset holds in every handler below.
            base.SetupControllerListValue(Res2Str("fan_speed"), controller.recent_data[1], 201, false, opt);
        }

        private void btnSetupDamper1_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: 0 ~ 100%", Res2Str("range"));
            // Scale 1 means the dialog value is the raw percent, matching how UpdateUI prints
            // address 202 without scaling.
            base.SetupControllerValue(Res2Str("damper1"), txtSetupDamper1.Text, "%", 202, 1, strTip, 0, 100);
        }

        private void btnSetupDamper2_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: 0 ~ 100%", Res2Str("range"));
            base.SetupControllerValue(Res2Str("damper2"), txtSetupDamper2.Text, "%", 266, 1, strTip, 0, 100);
        }

        private void btnSetupExhaustOperation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems opt = new ListValueItems();
            opt.Add(0, Res2Str("stop"));
            opt.Add(1, Res2Str("run"));

            base.SetupControllerListValue(Res2Str("ea_op2"), controller.recent_data[3], 203, false, opt);
        }

        private void btnSetupTemp_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: -25.0~75.0℃", Res2Str("range"));
            // Scale 10 matches the tenths used in UpdateUI, so 23.5℃ entered corresponds to raw
            // 235.
            base.SetupControllerValue(Res2Str("set_temp"), txtSetupTemp.Text, "℃", 204, 10, strTip, -25, 75);
        }

        private void btnSetupCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: 0.1~9.9℃", Res2Str("range"));
            // The extra arguments give 0 as the special code labelled unused, plus whether the
            // current raw value already equals that code.
            base.SetupControllerValue_SingleMatchedValue(Res2Str("cooling_dev"), txtSetupCoolingDev.Text, "℃", 205, 10, strTip, 0.1, 9.9, false, 0, Res2Str("unused"), controller.recent_data[5] == 0);
        }

        private void btnSetupHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: 0.1~9.9℃", Res2Str("range"));
            base.SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), txtSetupHeatingDev.Text, "℃", 206, 10, strTip, 0.1, 9.9, false, 0, Res2Str("unused"), controller.recent_data[6] == 0);
        }

        private void btnSetupLampOutput_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems opt = new ListValueItems();
            opt.Add(0, Res2Str("stop"));
            opt.Add(1, Res2Str("run"));

            base.SetupControllerListValue(Res2Str("lamp_output"), controller.recent_data[72], 272, false, opt);
        }

        private void btnSetupHumi_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: 0~99.9%", Res2Str("range"));
            base.SetupControllerValue(Res2Str("set_humi"), txtSetupHumi.Text, "%", 282, 10, strTip, 0, 99.9);
        }

        private void btnSetupHumiDev_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: 0~9.9%", Res2Str("range"));
            base.SetupControllerValue(Res2Str("humi_dev2"), txtSetupHumiDev.Text, "%", 283, 10, strTip, 0, 9.9);
        }

        private void btnSetupPowerReturn_Click_1(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Delays use a 1–250 second range, with 0 offered separately as the unused code,
            // matching UpdateUI's display of address 209.
            base.SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 209, 1, strTip, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[9] == 0);
        }

        private void btnSetupStopDelay_Click_1(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: 1~250{1}", Res2Str("range"), Res2Str("sec"));
            base.SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 210, 1, strTip, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[10] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: 1~250{1}", Res2Str("range"), Res2Str("sec"));
            base.SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 211, 1, strTip, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[11] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: 1~250{1}", Res2Str("range"), Res2Str("sec"));
            base.SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 212, 1, strTip, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[12] == 0);
        }

        private void btnSetupExhaustTime_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Here the special code is 251 (always on) instead of 0, mirroring the exhaust delay
            // display in UpdateUI.
            base.SetupControllerValue_SingleMatchedValue(Res2Str("ea_time"), txtSetupExhaustTime.Text, Res2Str("sec"), 213, 1, strTip, 1, 250, true, 251, Res2Str("always_on"), controller.recent_data[13] == 251);
        }

        private void btnSetupDO5_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems opt = new ListValueItems();
            opt.Add(0, "CAVR");
            opt.Add(1, Res2Str("exhaust_damper"));
            opt.Add(2, Res2Str("exhaust_fan"));

            // List handlers pass the current raw byte so the dialog can preselect it. The boolean
            // differs from the false used for fan speed, exhaust operation and lamp output.
            base.SetupControllerListValue(string.Format("DO5 {0}", Res2Str("output")), controller.recent_data[28], 228, true, opt);
        }

        private void btnSetupDO8_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems opt = new ListValueItems();
            opt.Add(0, Res2Str("warning"));
            opt.Add(1, Res2Str("lamp2"));

            base.SetupControllerListValue(string.Format("DO8 {0}", Res2Str("output")), controller.recent_data[70], 270, true, opt);
        }

        private void btnSetupLampMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems opt = new ListValueItems();
            opt.Add(0, Res2Str("manual"));
            opt.Add(1, Res2Str("auto"));

            base.SetupControllerListValue(Res2Str("lamp_mode"), controller.recent_data[71], 271, true, opt);
        }

        private void btnSetupExhaustFan_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems opt = new ListValueItems();
            opt.Add(0, Res2Str("manual"));
            opt.Add(1, Res2Str("temper"));
            opt.Add(2, Res2Str("auto"));
            opt.Add(3, Res2Str("dp"));

            base.SetupControllerListValue(Res2Str("exhaust_fan"), controller.recent_data[78], 278, true, opt);
        }

        private void btnSetupUnit_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems opt = new ListValueItems();
            opt.Add(0, "mmAq");
            opt.Add(1, "Pa");

            // Changing the unit here does not update nUnit or dDPmult. They change only when the
            // next frame reaches UpdateUI, so pressure dialogs opened before then still use the
            // old unit.
            base.SetupControllerListValue(Res2Str("unit"), controller.recent_data[79], 279, true, opt);
        }

        private void btnSetupFanInterlock_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems opt = new ListValueItems();
            opt.Add(0, Res2Str("interlock"));
            opt.Add(1, Res2Str("released"));

            base.SetupControllerListValue(Res2Str("fan_interlock"), controller.recent_data[80], 280, true, opt);
        }

        private void btnSetupDehumiStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems opt = new ListValueItems();
            opt.Add(0, Res2Str("unused"));
            opt.Add(1, Res2Str("used"));

            base.SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[81], 281, true, opt);
        }

        private void btnSetupTempHumiUse_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems opt = new ListValueItems();
            opt.Add(0, Res2Str("unused"));
            opt.Add(1, Res2Str("used"));

            base.SetupControllerListValue(Res2Str("th_sensor"), controller.recent_data[16], 216, true, opt);
        }

        private void btnSetupDPUse_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems opt = new ListValueItems();
            opt.Add(0, Res2Str("unused"));
            opt.Add(1, Res2Str("used"));

            base.SetupControllerListValue(Res2Str("dp_sensor"), controller.recent_data[17], 217, true, opt);
        }

        private void btnSetupOutput_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems opt = new ListValueItems();
            opt.Add(0, Res2Str("step"));
            opt.Add(1, Res2Str("proportion"));

            base.SetupControllerListValue(Res2Str("bfu_output"), controller.recent_data[18], 218, true, opt);
        }

        private void btnSetupHighSpeed1_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: 0 ~ 100%", Res2Str("range"));
            // Damper speed openings go through ParameterSetupControllerValue rather than
            // SetupControllerValue, with the same 0–100% range and scale 1.
            base.ParameterSetupControllerValue(Res2Str("high_speed1"), txtSetupHighSpeed1.Text, "%", 219, 1, strTip, 0, 100);
        }

        private void btnSetupMiddleSpeed1_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: 0 ~ 100%", Res2Str("range"));
            base.ParameterSetupControllerValue(Res2Str("mid_speed1"), txtSetupMiddleSpeed1.Text, "%", 220, 1, strTip, 0, 100);
        }

        private void btnSetupLowSpeed1_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: 0 ~ 100%", Res2Str("range"));
            base.ParameterSetupControllerValue(Res2Str("low_speed1"), txtSetupLowSpeed1.Text, "%", 221, 1, strTip, 0, 100);
        }

        private void btnSetupHighSpeed2_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: 0 ~ 100%", Res2Str("range"));
            base.ParameterSetupControllerValue(Res2Str("high_speed2"), txtSetupHighSpeed2.Text, "%", 267, 1, strTip, 0, 100);
        }

        private void btnSetupMiddleSpeed2_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: 0 ~ 100%", Res2Str("range"));
            base.ParameterSetupControllerValue(Res2Str("mid_speed2"), txtSetupMiddleSpeed2.Text, "%", 268, 1, strTip, 0, 100);
        }

        private void btnSetupLowSpeed2_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: 0 ~ 100%", Res2Str("range"));
            base.ParameterSetupControllerValue(Res2Str("low_speed2"), txtSetupLowSpeed2.Text, "%", 269, 1, strTip, 0, 100);
        }

        private void btnSetupOperatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: 0 ~ 250{1}", Res2Str("range"), Res2Str("sec"));
            base.ParameterSetupControllerValue(Res2Str("run_delay"), txtSetupOperatingDelay.Text, Res2Str("sec"), 222, 1, strTip, 0, 250);
        }

        private void btnSetupWarnBFU1_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: 1 ~ 250{1}", Res2Str("range"), Res2Str("sec"));
            base.SetupControllerValue_SingleMatchedValue("BFU1", txtSetupWarnBFU1.Text, Res2Str("sec"), 231, 1, strTip, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[31] == 0);
        }

        private void btnSetupWarnFilterDP_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: 1 ~ 250{1}", Res2Str("range"), Res2Str("sec"));
            base.SetupControllerValue_SingleMatchedValue(Res2Str("filter_dp"), txtSetupWarnFilterDP.Text, Res2Str("sec"), 234, 1, strTip, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[34] == 0);
        }

        private void btnSetupWarnWaterLeak_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: 1 ~ 250{1}", Res2Str("range"), Res2Str("sec"));
            base.SetupControllerValue_SingleMatchedValue(Res2Str("wl2_alarm"), txtSetupWarnWaterLeak.Text, Res2Str("sec"), 235, 1, strTip, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[35] == 0);
        }

        private void btnSetupWarnEFan_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: 1 ~ 250{1}", Res2Str("range"), Res2Str("sec"));
            base.SetupControllerValue_SingleMatchedValue(Res2Str("exhaust_fan_alarm"), txtSetupWarnEFan.Text, Res2Str("sec"), 236, 1, strTip, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[36] == 0);
        }

        private void btnSetupWarnRCU2_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: 1 ~ 250{1}", Res2Str("range"), Res2Str("sec"));
            base.SetupControllerValue_SingleMatchedValue("BFU2", txtSetupWarnBFU2.Text, Res2Str("sec"), 237, 1, strTip, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[37] == 0);
        }

        private void btnSetupWarnRemote_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: 1 ~ 250{1}", Res2Str("range"), Res2Str("sec"));
            base.SetupControllerValue_SingleMatchedValue(Res2Str("remote"), txtSetupWarnRemote.Text, Res2Str("sec"), 238, 1, strTip, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[38] == 0);
        }

        private void btnSetupWarnLowTemp_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: -25.0 ~ 75.0℃", Res2Str("range"));
            // -251 is passed as the unused code for temperature alarms, so the dialog and UpdateUI
            // agree on that sentinel.
            base.SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupWarnLowTemp.Text, "℃", 260, 10, strTip, -25, 75, true, -251, Res2Str("unused"), controller.recent_data[60] == -251);
        }

        private void btnSetupWarnHighTemp_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: -25.0 ~ 75.0℃", Res2Str("range"));
            base.SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupWarnHighTemp.Text, "℃", 261, 10, strTip, -25, 75, true, -251, Res2Str("unused"), controller.recent_data[61] == -251);
        }

        private void btnSetupWarnLowHumi_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: 0 ~ 99.9%", Res2Str("range"));
            // -1 is passed as the unused code for humidity alarms, matching the check in UpdateUI.
            base.SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtSetupWarnLowHumi.Text, "%", 262, 10, strTip, 0, 99.9, true, -1, Res2Str("unused"), controller.recent_data[62] == -1);
        }

        private void btnSetupWarnHighHumi_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: 0 ~ 99.9%", Res2Str("range"));
            base.SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtSetupWarnHighHumi.Text, "%", 263, 10, strTip, 0, 99.9, true, -1, Res2Str("unused"), controller.recent_data[63] == -1);
        }

        private void btnSetupWarnLowDP_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Empty;
            // The pressure alarm range, scale and unused code depend on the unit byte from the
            // last frame, so this handler follows whatever UpdateUI last read.
            if (nUnit == 0)
            {
                strTip = string.Format("{0}: -50.99 ~ 50.0{1}", Res2Str("range"), strDPUnit);
                // In mmAq the scale is 100, so the -50.99 to 50 range spans raw -5099 to 5000, and
                // -510 is the unused code.
                base.SetupControllerValue_SingleMatchedValue(Res2Str("low_dp"), txtSetupWarnLowDP.Text, strDPUnit, 264, dDPmult, strTip, -50.99, 50, true, -510, Res2Str("unused"), controller.recent_data[64] == -510);
            }
            else
            {
                strTip = string.Format("{0}: -50 ~ 50{1}", Res2Str("range"), strDPUnit);
                // In Pa the scale is 1, so the range is -50 to 50 raw, and -51 (one below the
                // minimum) is the unused code.
                base.SetupControllerValue_SingleMatchedValue(Res2Str("low_dp"), txtSetupWarnLowDP.Text, strDPUnit, 264, dDPmult, strTip, -50, 50, true, -51, Res2Str("unused"), controller.recent_data[64] == -51);
            }
        }

        private void btnSetupWarnHighDP_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Empty;
            // Same unit split as the low pressure alarm, for address 265.
            if (nUnit == 0)
            {
                strTip = string.Format("{0}: -50.99 ~ 50.0{1}", Res2Str("range"), strDPUnit);
                base.SetupControllerValue_SingleMatchedValue(Res2Str("high_dp"), txtSetupWarnHighDP.Text, strDPUnit, 265, dDPmult, strTip, -50.99, 50, true, -510, Res2Str("unused"), controller.recent_data[65] == -510);
            }
            else
            {
                strTip = string.Format("{0}: -50 ~ 50{1}", Res2Str("range"), strDPUnit);
                base.SetupControllerValue_SingleMatchedValue(Res2Str("high_dp"), txtSetupWarnHighDP.Text, strDPUnit, 265, dDPmult, strTip, -50, 50, true, -51, Res2Str("unused"), controller.recent_data[65] == -51);
            }
        }

        private void btnSetupWawrnDI2_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: 1 ~ 250{1}", Res2Str("range"), Res2Str("sec"));
            // The dialog title is taken from the DI2 caption, so it shows whatever meaning
            // UpdateUI gave DI2 from the cooling step count.
            base.SetupControllerValue_SingleMatchedValue(txtSetupWarnDI2Text.Text, txtSetupWarnDI2.Text, Res2Str("sec"), 233, 1, strTip, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[33] == 0);
        }

        private void btnSetupWarnDI1_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: 1 ~ 250{1}", Res2Str("range"), Res2Str("sec"));
            // Same as DI2 but for address 232. The DI1 button is hidden by UpdateUI when cooling
            // is not 1 or 2 stages.
            base.SetupControllerValue_SingleMatchedValue(txtSetupWarnDI1Text.Text, txtSetupWarnDI1.Text, Res2Str("sec"), 232, 1, strTip, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[32] == 0);
        }

        /// <summary>
        /// This option order must stay in step with the AO1 mapping in UpdateUI, or the label read
        /// back would not match the choice made here.
        /// </summary>
        private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems opt = new ListValueItems();
            opt.Add(0, Res2Str("unused"));
            opt.Add(1, string.Format("BFU {0}", Res2Str("auto")));
            opt.Add(2, string.Format("BFU {0}", Res2Str("manual")));
            opt.Add(3, Res2Str("damper"));
            opt.Add(4, "VAV");
            opt.Add(5, Res2Str("cooling"));
            opt.Add(6, Res2Str("heating"));

            base.SetupControllerListValue("AO1", controller.recent_data[23], 223, true, opt);
        }

        private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems opt = new ListValueItems();
            opt.Add(0, Res2Str("unused"));
            opt.Add(1, string.Format("BFU {0}", Res2Str("auto")));
            opt.Add(2, string.Format("BFU {0}", Res2Str("manual")));
            opt.Add(3, Res2Str("damper"));
            opt.Add(4, "VAV");
            opt.Add(5, Res2Str("cooling"));
            opt.Add(6, Res2Str("heating"));

            // AO2 is written to address 224 and preselected from recent_data[24], while UpdateUI
            // reads its display code from frame byte 52.
            base.SetupControllerListValue("AO2", controller.recent_data[24], 224, true, opt);
        }

        private void btnSetupAOType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems opt = new ListValueItems();
            opt.Add(0, Res2Str("direct_prop"));
            opt.Add(1, Res2Str("inverse_prop"));

            base.SetupControllerListValue(Res2Str("output_type"), controller.recent_data[25], 225, true, opt);
        }

        private void btnSetupAOLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: 0 ~ 100℃", Res2Str("range"));
            base.ParameterSetupControllerValue(Res2Str("output_low_limit"), txtSetupAOLowerLimit.Text, "℃", 226, 1, strTip, 0, 100);
        }

        private void btnSetupAOUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: 0 ~ 100℃", Res2Str("range"));
            base.ParameterSetupControllerValue(Res2Str("output_high_limit"), txtSetupAOUpperLimit.Text, "℃", 227, 1, strTip, 0, 100);
        }

        /// <summary>
        /// Changing the cooling step count also changes the DI and DO captions on the next frame,
        /// through the nTmp branches in UpdateUI.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems opt = new ListValueItems();
            opt.Add(0, Res2Str("unused"));
            opt.Add(1, Res2Str("step1"));
            opt.Add(2, Res2Str("step2"));

            base.SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[29], 229, true, opt);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems opt = new ListValueItems();
            opt.Add(0, Res2Str("unused"));
            opt.Add(1, Res2Str("step1"));
            opt.Add(2, Res2Str("step2"));

            base.SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[30], 230, true, opt);
        }

        private void btnSetupDO7_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems opt = new ListValueItems();
            opt.Add(0, Res2Str("unused"));
            opt.Add(1, Res2Str("exhaust_fan"));

            base.SetupControllerListValue("DO7", controller.recent_data[73], 273, true, opt);
        }

        private void btnSetupTempCal_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: -9.9 ~ 9.9℃", Res2Str("range"));
            base.ParameterSetupControllerValue(Res2Str("temper_sensor"), txtSetupTempCal.Text, "℃", 241, 10, strTip, -9.9, 9.9);
        }

        private void btnSetupHumiCal_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: -9.9 ~ 9.9%", Res2Str("range"));
            base.ParameterSetupControllerValue(Res2Str("humi_sensor"), txtSetupHumiCal.Text, "%", 242, 10, strTip, -9.9, 9.9);
        }

        private void btnSetupDPCal_Click(object sender, RoutedEventArgs e)
        {
            // The calibration limits are ±99 raw, converted to display units: ±0.99 in mmAq
            // (divisor 100) or ±99 in Pa (divisor 1).
            double nMin = -99 / dDPmult;
            double nMax = 99 / dDPmult;

            string strTip = string.Empty;
            // The range hint uses two decimals only in mmAq, matching how UpdateUI formats the
            // calibration value.
            if (dDPmult == 100)
                strTip = string.Format("{0}: {1:F2} ~ {2:F2}{3}", Res2Str("range"), nMin, nMax, strDPUnit);
            else
                strTip = string.Format("{0}: {1} ~ {2}{3}", Res2Str("range"), nMin, nMax, strDPUnit);

            // Passing dDPmult as the scale lets the base dialog turn the entered value back into
            // raw units with the same divisor used for display.
            base.ParameterSetupControllerValue(Res2Str("dp_sensor"), txtSetupDPCal.Text, strDPUnit, 243, dDPmult, strTip, nMin, nMax);
        }

        private void btnSetupAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: -20 ~ 20%", Res2Str("range"));
            base.ParameterSetupControllerValue(Res2Str("ao1_cal"), txtSetupAO1Cal.Text, "%", 247, 1, strTip, -20, 20);
        }

        private void btnSetupAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            string strTip = string.Format("{0}: -20 ~ 20%", Res2Str("range"));
            base.ParameterSetupControllerValue(Res2Str("ao2_cal"), txtSetupAO2Cal.Text, "%", 248, 1, strTip, -20, 20);
        }
        #endregion

        /// <summary>
        /// Resets the view to a blank state: stops the fan animation, turns off LEDs, clears the
        /// setting and current-value texts and resets the power button. It leaves the pressure-unit
        /// fields as they were.
        /// </summary>
        public override void InitializeUI()
        {
            // Stops the fan animation that UpdateUI starts when a speed output bit is set.
            RunAnimation(this.ani, false);

            // A zero value with a zero mask is used to switch each LED to its off state.
            SetLEDForSystem(0, 0, this.imgSystemCooling);
            SetLEDForSystem(0, 0, this.imgSystemHeating);

            SetLEDForSystem(0, 0, this.imgOutputCAV);
            SetLEDForSystem(0, 0, this.imgOutputDO5);
            SetLEDForSystem(0, 0, this.imgOutputDO6);
            SetLEDForSystem(0, 0, this.imgOutputDO7);
            SetLEDForSystem(0, 0, this.imgOutputDO8);
            SetLEDForSystem(0, 0, this.imgOutputHighSpeed);
            SetLEDForSystem(0, 0, this.imgOutputLowSpeed);
            SetLEDForSystem(0, 0, this.imgOutputMiddleSpeed);

            // The alarm LEDs are cleared through SetLEDForSystem, even though UpdateUI drives them
            // through SetLEDForWarning.
            SetLEDForSystem(0, 0, this.imgWarnBFU1);
            SetLEDForSystem(0, 0, this.imgWarnBFU2);
            SetLEDForSystem(0, 0, this.imgWarnCooling1);
            SetLEDForSystem(0, 0, this.imgWarnCooling2);
            SetLEDForSystem(0, 0, this.imgWarnDPSensor);
            SetLEDForSystem(0, 0, this.imgWarnExhaustFan);
            SetLEDForSystem(0, 0, this.imgWarnFan);
            SetLEDForSystem(0, 0, this.imgWarnFilterDP);
            SetLEDForSystem(0, 0, this.imgWarnHeater2);
            SetLEDForSystem(0, 0, this.imgWarnHeating1);
            SetLEDForSystem(0, 0, this.imgWarnHighDP);
            SetLEDForSystem(0, 0, this.imgWarnHIghHumi);
            SetLEDForSystem(0, 0, this.imgWarnHighTemp);
            SetLEDForSystem(0, 0, this.imgWarnHumiSensor);
            SetLEDForSystem(0, 0, this.imgWarnLowDP);
            SetLEDForSystem(0, 0, this.imgWarnLowHumi);
            SetLEDForSystem(0, 0, this.imgWarnLowTemp);
            SetLEDForSystem(0, 0, this.imgWarnTempSensor);
            SetLEDForSystem(0, 0, this.imgWarnWaterLeak);

            // Empty strings blank the current readings and the setup values until the next frame
            // fills them again.
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumi, "");
            UpdateTextBlock(curDP, "");
            UpdateTextBlock(txtSetupAO1, "");
            UpdateTextBlock(txtSetupAO1Cal, "");
            UpdateTextBlock(txtSetupAO2, "");
            UpdateTextBlock(txtSetupAO2Cal, "");
            UpdateTextBlock(txtSetupAOLowerLimit, "");
            UpdateTextBlock(txtSetupAOType, "");
            UpdateTextBlock(txtSetupAOUpperLimit, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupCoolingDev, "");
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupDamper1, "");
            UpdateTextBlock(txtSetupDamper2, "");
            UpdateTextBlock(txtSetupDehumiStep, "");
            UpdateTextBlock(txtSetupDO5, "");
            UpdateTextBlock(txtSetupDO7, "");
            UpdateTextBlock(txtSetupDO8, "");
            UpdateTextBlock(txtSetupDPCal, "");
            UpdateTextBlock(txtSetupDPUse, "");
            UpdateTextBlock(txtSetupExhaustFan, "");
            UpdateTextBlock(txtSetupExhaustOperation, "");
            UpdateTextBlock(txtSetupExhaustTime, "");
            UpdateTextBlock(txtSetupFanInterlock, "");
            UpdateTextBlock(txtSetupFanSpeed, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupHeatingDev, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHighSpeed1, "");
            UpdateTextBlock(txtSetupHighSpeed2, "");
            UpdateTextBlock(txtSetupHumi, "");
            UpdateTextBlock(txtSetupHumiCal, "");
            UpdateTextBlock(txtSetupHumiDev, "");
            UpdateTextBlock(txtSetupLampMode, "");
            UpdateTextBlock(txtSetupLampOutput, "");
            UpdateTextBlock(txtSetupLowSpeed1, "");
            UpdateTextBlock(txtSetupLowSpeed2, "");
            UpdateTextBlock(txtSetupMiddleSpeed1, "");
            UpdateTextBlock(txtSetupMiddleSpeed2, "");
            UpdateTextBlock(txtSetupOperatingDelay, "");
            UpdateTextBlock(txtSetupOutput, "");
            UpdateTextBlock(txtSetupPowerReturn, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupTemp, "");
            UpdateTextBlock(txtSetupTempCal, "");
            UpdateTextBlock(txtSetupTempHumiUse, "");
            UpdateTextBlock(txtSetupUnit, "");
            UpdateTextBlock(txtSetupWarnBFU1, "");
            UpdateTextBlock(txtSetupWarnDI1, "");
            UpdateTextBlock(txtSetupWarnDI1Text, "");
            UpdateTextBlock(txtSetupWarnDI2, "");
            UpdateTextBlock(txtSetupWarnDI2Text, "");
            UpdateTextBlock(txtSetupWarnEFan, "");
            UpdateTextBlock(txtSetupWarnFilterDP, "");
            UpdateTextBlock(txtSetupWarnHighDP, "");
            UpdateTextBlock(txtSetupWarnHighHumi, "");
            UpdateTextBlock(txtSetupWarnHighTemp, "");
            UpdateTextBlock(txtSetupWarnLowDP, "");
            UpdateTextBlock(txtSetupWarnLowHumi, "");
            UpdateTextBlock(txtSetupWarnLowTemp, "");
            UpdateTextBlock(txtSetupWarnBFU2, "");
            UpdateTextBlock(txtSetupWarnRemote, "");
            UpdateTextBlock(txtSetupWarnWaterLeak, "");
            // Zero value and zero mask put the power button back in its neutral image, as with the
            // LEDs above.
            SetImagePowerButton(this.imgPower, 0, 0);
        }
        #endregion
    }
}
