/*
 * Displays and edits one controller's settings, outputs, warnings and counters from a status frame
 * made of 16-bit fields. UpdateUI receives each frame and decodes it into text blocks, LED images,
 * button images and unit-cooler animations. It also collapses or restores two grid rows,
 * marshalling that change to the UI thread when needed. The click handlers build a value or list
 * prompt for one setting address and pass it to base-class helpers, taking the current value from
 * controller.recent_data. The defrost schedule dialog is shared through a field: UpdateUI feeds it
 * the live clock and timers while it is open, and its timer-change event comes back here as a
 * single address write.
 */
using Facilities;
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UCDWDDC201NTCV491.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UCDWDDC201NTCV491 : BaseDetailView
    {
        /// <summary>
        /// This constructor builds the XAML tree and then runs Init, but sets no controller itself,
        /// so the power and defrost handlers show the invalid-controller message until one is
        /// supplied.
        /// </summary>
        public DV_UCDWDDC201NTCV491()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Stores the controller whose recent_data the setup handlers read as each address's
        /// current value. It then writes the controller name into the header before Init runs.
        /// </summary>
        public DV_UCDWDDC201NTCV491(Common.Controller ctrl, String controllerName)
        {
            InitializeComponent();
            this.controller = ctrl;
            UpdateTextBlock(this.txtDetailController, controllerName);
            Init();
        }

        /// <summary>
        /// Non-null only while the schedule dialog is open: imgSetupDefrostSchedule_MouseUp sets it
        /// and clears it after ShowDialog returns. UpdateUI pushes clock and timer values into the
        /// chart only when it is set.
        /// </summary>
        private ScheduleChart15stepWnd defrostScheduleWnd = null;

        /// <summary>
        /// Empty hook that both constructors call last, after InitializeComponent, so named
        /// elements already exist for any code placed here.
        /// </summary>
        void Init()
        {
        }

        /// <summary>
        /// Fields are big-endian pairs: setting address N sits at data[3 + 2*(N-200)] as high byte
        /// then low byte. For example, address 217 is data[37..38], matching the addresses the
        /// click handlers write. Only a zero length is rejected, so a shorter frame throws
        /// IndexOutOfRangeException at the first index past its end.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            int length = data.Length;
            // An empty frame leaves every control showing its previous value.
            if (length == 0) return;

            String msg;
            // One scratch buffer serves every field. buf[0] takes the low byte and buf[1] the high
            // byte, so BitConverter rebuilds the big-endian pair correctly on a little-endian
            // host.
            byte[] buf = new byte[2];
            short i16Val;
            ushort iVal;
            SByte iSVal;

            double temper = 0;
            double temper2 = 0;

            // SETUP 온도
            buf[0] = data[4];
            buf[1] = data[3];
            i16Val = BitConverter.ToInt16(buf, 0);
            // Signed tenths of a degree: raw 235 shows 23.5℃ and raw -50 shows -5.0℃. The same
            // text goes to both the main panel and the setup list.
            msg = string.Format("{0:F1}℃", (short)(1 * i16Val) * 0.1);
            UpdateTextBlock(this.setupTemper, msg);
            UpdateTextBlock(this.txtSetupTemper, msg);

            //냉각 편차
            buf[0] = data[6];
            buf[1] = data[5];
            // Tolerances decode as unsigned, so they never display negative; raw 15 shows 1.5℃.
            iVal = BitConverter.ToUInt16(buf, 0);
            msg = string.Format("{0:F1}℃", (ushort)(1 * iVal) * 0.1);
            UpdateTextBlock(this.txtSetupCoolingTolerance, msg);

            // 가열 편차
            buf[0] = data[8];
            buf[1] = data[7];
            iVal = BitConverter.ToUInt16(buf, 0);
            msg = string.Format("{0:F1}℃", (ushort)(1 * iVal) * 0.1);
            UpdateTextBlock(this.txtSetupHeatingTolerance, msg);

            // 제상키는횟수
            buf[0] = data[10];
            buf[1] = data[9];
            iVal = BitConverter.ToUInt16(buf, 0);
            // Whole-number count with the localized unit appended, with no scaling.
            msg = string.Format("{0}{1}", (ushort)iVal, Res2Str("count"));
            UpdateTextBlock(this.txtSetupDefrostCount, msg);

            // 제상시간
            buf[0] = data[12];
            buf[1] = data[11];
            iVal = BitConverter.ToUInt16(buf, 0);
            // Whole minutes, unscaled, matching the 1..59 minute range and scale 1 in
            // btnSetupDefrostTime_Click.
            msg = string.Format("{0}{1}", (ushort)iVal, Res2Str("minute"));
            UpdateTextBlock(this.txtSetupDefrostTime, msg);

            // 송풍지연
            buf[0] = data[14];
            buf[1] = data[13];
            iVal = BitConverter.ToUInt16(buf, 0);
            // Zero shows the unused text instead of "0 sec". The cooling delay, fuzzy delay and
            // compressor protection fields use the same rule.
            if (iVal == 0) msg = Res2Str("unused");
            else msg = string.Format("{0}{1}", (ushort)iVal, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupAirBlowDelay, msg);

            // 냉각지연
            buf[0] = data[16];
            buf[1] = data[15];
            iVal = BitConverter.ToUInt16(buf, 0);
            if (iVal == 0) msg = Res2Str("unused");
            else msg = string.Format("{0}{1}", (ushort)iVal, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupCoolingDelay, msg);

            // 저온변화시키는온도(LO CUT)
            buf[0] = data[18];
            buf[1] = data[17];
            iVal = BitConverter.ToUInt16(buf, 0);
            // The cut temperatures are unsigned tenths, and because iVal is a ushort, <= 0 only
            // matches zero, which shows as unused.
            if (iVal <= 0) msg = Res2Str("unused");
            else msg = string.Format("{0:F1}℃", (ushort)(1 * iVal) * 0.1);
            UpdateTextBlock(this.txtSetupLowTemper, msg);

            // 고온변화시키는온도(HI CUT)
            buf[0] = data[20];
            buf[1] = data[19];
            iVal = BitConverter.ToUInt16(buf, 0);
            if (iVal <= 0) msg = Res2Str("unused");
            else msg = string.Format("{0:F1}℃", (ushort)(1 * iVal) * 0.1);
            UpdateTextBlock(this.txtSetupHiTemper, msg);

            // 제상방식
            buf[0] = data[22];
            buf[1] = data[21];
            iVal = BitConverter.ToUInt16(buf, 0);
            // Values outside 0..2 show the literal "Unknown". This field's low byte, data[22],
            // also selects the defrost animation further down.
            switch (iVal)
            {
                case 0: msg = Res2Str("natural"); break;
                case 1: msg = Res2Str("heater"); break;
                case 2: msg = Res2Str("water_defrosting"); break;
                default: msg = @"Unknown"; break;
            }
            UpdateTextBlock(this.txtSetupDefrostType, msg);

            // 배풍방식
            buf[0] = data[24];
            buf[1] = data[23];
            iVal = BitConverter.ToUInt16(buf, 0);
            // Any non-zero value reads as automatic.
            UpdateTextBlock(this.txtSetupAirBlowType, (iVal == 0) ? Res2Str("manual") : Res2Str("auto"));

            // 펌프다운
            buf[0] = data[26];
            buf[1] = data[25];
            iVal = BitConverter.ToUInt16(buf, 0);
            // One field packs three ranges. Values of 60 and above are minutes offset by 59 (60
            // shows 1 minute, 75 shows 16 minutes); 1..59 are seconds; 0 shows unused or LP
            // depending on the LP protection field.
            if (iVal >= 60)
            {
                iVal = Convert.ToUInt16((ushort)(iVal - 59));
                msg = string.Format("{0}{1}", (ushort)iVal, Res2Str("minute"));
            }
            else if (iVal >= 1)
                msg = string.Format("{0}{1}", (ushort)iVal, Res2Str("sec"));
            else
            {
                // data[30] is the low byte of the LP protection field decoded below. Any non-zero
                // low byte shows LP, while a value held only in the high byte still shows unused.
                if (data[30] == 0) msg = Res2Str("unused");
                else msg = @"LP";
            }
            UpdateTextBlock(this.txtSetupPumpDown, msg);

            // 내부센서(T1)온도보정
            buf[0] = data[28];
            buf[1] = data[27];
            // Only the low byte counts, read as a signed byte, so the display spans -12.8..12.7℃;
            // a byte of 0xFB is -5 and shows -0.5℃.
            iSVal = (SByte)data[28];
            msg = string.Format("{0:F1}℃", (short)(1 * iSVal) * 0.1);
            UpdateTextBlock(this.txtSetupInnerSensorTemperCal, msg);

            // LP보호기능
            buf[0] = data[30];
            buf[1] = data[29];
            iVal = BitConverter.ToUInt16(buf, 0);
            // Same split as pump down but without a zero case: up to 59 shows seconds, and 60 and
            // above shows minutes minus 59, so 0 shows as 0 seconds.
            if (iVal <= 59) msg = string.Format("{0}{1}", (ushort)iVal, Res2Str("sec"));
            else msg = string.Format("{0}{1}", (ushort)(iVal - 59), Res2Str("minute"));
            UpdateTextBlock(this.txtSetupLP, msg);

            // 펌프지연
            buf[0] = data[32];
            buf[1] = data[31];
            iVal = BitConverter.ToUInt16(buf, 0);
            // Whole seconds with no zero special case, unlike the other delays.
            msg = string.Format("{0}{1}", (ushort)iVal, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupPumpDelay, msg);

            // 가열편차 Fuzzy지연시간
            buf[0] = data[34];
            buf[1] = data[33];
            iVal = BitConverter.ToUInt16(buf, 0);
            if (iVal == 0) msg = Res2Str("unused");
            else msg = string.Format("{0}{1}", (ushort)iVal, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupFuzzyDelay, msg);

            // 제상 종료 후 운전
            buf[0] = data[36];
            buf[1] = data[35];
            iVal = BitConverter.ToUInt16(buf, 0);
            // Non-zero enables the run after defrost. The same value decides whether the two
            // defrost-ending rows and their setup buttons are visible, so their visibility follows
            // every frame.
            UpdateTextBlock(this.txtSetupDefrostEndingRun, (iVal == 0) ? Res2Str("unused") : Res2Str("used"));
            if (iVal > 0)
            {
                ShowMainValuePanel(true);
                ShowControl(this.btnSetupDefrostSensorTemperCal, true);
                ShowControl(this.btnSetupDefrostEndingTemper, true);
            }
            else
            {
                ShowMainValuePanel(false);
                ShowControl(this.btnSetupDefrostSensorTemperCal, false);
                ShowControl(this.btnSetupDefrostEndingTemper, false);
            }

            // 제상 종료 후 온도
            buf[0] = data[38];
            buf[1] = data[37];
            i16Val = BitConverter.ToInt16(buf, 0);
            // Signed tenths like the setup temperature, shown both on the main panel and in the
            // setup list.
            msg = string.Format("{0:F1}℃", (short)(1 * i16Val) * 0.1);
            UpdateTextBlock(this.txtSetupDefrostEndingTemper, msg);
            UpdateTextBlock(this.setupDefrostEndingTemper, msg);

            // 제상온도(CH4) 보정
            buf[0] = data[40];
            buf[1] = data[39];
            // Same single signed low-byte scheme as the inner sensor calibration.
            iSVal = (SByte)data[40];
            msg = string.Format("{0:F1}℃", (short)(1 * iSVal) * 0.1);
            UpdateTextBlock(this.txtSetupDefrostSensorTemperCal, msg);

            #region Button State

            // data[41..42] is a status word (address 219). In its low byte data[42], bit 0 drives
            // the power button image and bit 1 the defrost button. Bit 1 also marks defrosting for
            // the LEDs, animation and countdown below.
            SetImagePowerButton(this.imgPower, data[42], (1 << 0));
            SetImageDefrostButton(this.imgDefrost, data[42], (1 << 1));

            #endregion

            #region System 항목 LED 표시

            SetLEDForSystem(data[42], (1 << 1), this.imgSystemDefrost);
            SetLEDForSystem(data[42], (1 << 2), this.imgSystemFan);
            SetLEDForSystem(data[42], (1 << 3), this.imgSystemSol);
            SetLEDForSystem(data[42], (1 << 4), this.imgSystemComp1);
            SetLEDForSystem(data[42], (1 << 5), this.imgSystemComp2);
            SetLEDForSystem(data[42], (1 << 6), this.imgSystemDH);
            SetLEDForSystem(data[42], (1 << 7), this.imgSystemDefrostWaterPump);
            SetLEDForSystem(data[41], (1 << 0), this.imgSystemHeater1);
            // The remote stop LED combines bit 5 of two separate bytes, data[52] and data[58],
            // through the base helper.
            SetLEDForRemoteStop4(data[52], (1 << 5), data[58], (1 << 5), this.imgSystemRemoteStop);

            #endregion

            #region UnitCooler 애니메이션 표시

            // While bit 1 (defrosting) is set, the defrost type's low byte picks the animation: 1
            // runs "DH", 2 runs "Defrost", and any other type stops both. Outside defrost, both
            // are stopped.
            if ((data[42] & (1 << 1)) > 0)
            {
                if (data[22] == 1) //Heater
                    UpdateAnimation(this.ani, "DH", true);
                else if (data[22] == 2) //LMTD
                    UpdateAnimation(this.ani, "Defrost", true);
                else
                {
                    UpdateAnimation(this.ani, "DH", false);
                    UpdateAnimation(this.ani, "Defrost", false);
                }
            }
            else
            {
                UpdateAnimation(this.ani, "DH", false);
                UpdateAnimation(this.ani, "Defrost", false);
            }


            // Bit 2, the same bit as the fan LED, drives the evaporator animation.
            if ((data[42] & (1 << 2)) > 0)
                UpdateAnimation(this.ani, "Evaporator", true);
            else
                UpdateAnimation(this.ani, "Evaporator", false);

            if ((data[42] & (1 << 3)) > 0)
                UpdateAnimation(this.ani, "SolenoidValve", true);
            else
                UpdateAnimation(this.ani, "SolenoidValve", false);

            // Either compressor bit (4 or 5) starts both the compressor and condenser animations
            // together.
            if ((data[42] & (1 << 4)) > 0 || (data[42] & (1 << 5)) > 0)
            {
                UpdateAnimation(this.ani, "Compressor", true);
                UpdateAnimation(this.ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(this.ani, "Compressor", false);
                UpdateAnimation(this.ani, "Condensor", false);
            }

            // The pipe animates when the solenoid bit or either compressor bit is set.
            if ((data[42] & (1 << 3)) > 0 || (data[42] & (1 << 4)) > 0 || (data[42] & (1 << 5)) > 0)
                UpdateAnimation(this.ani, "Pipe", true);
            else
                UpdateAnimation(this.ani, "Pipe", false);

            #endregion

            #region Warning 항목 LED 표시

            // Warnings use data[43..44]: each bit of data[44] and bits 0..6 of data[43] drive one
            // LED, and bit 7 of data[43] drives none.
            SetLEDForWarning(data[44], (1 << 0), this.imgWarnTemperSensor);
            SetLEDForWarning(data[44], (1 << 1), this.imgWarnFan);
            SetLEDForWarning(data[44], (1 << 2), this.imgWarnComp);
            SetLEDForWarning(data[44], (1 << 3), this.imgWarnReverse);
            SetLEDForWarning(data[44], (1 << 4), this.imgWarnDefrostWaterPump);
            SetLEDForWarning(data[44], (1 << 5), this.imgWarnLP);
            SetLEDForWarning(data[44], (1 << 6), this.imgWarnLowTemper);
            SetLEDForWarning(data[44], (1 << 7), this.imgWarnHiTemper);
            SetLEDForWarning(data[43], (1 << 0), this.imgWarnDefrostSensor);
            SetLEDForWarning(data[43], (1 << 1), this.imgWarnLPUnstabled);
            SetLEDForWarning(data[43], (1 << 2), this.imgWarnHP);
            SetLEDForWarning(data[43], (1 << 3), this.imgWarnINT);
            SetLEDForWarning(data[43], (1 << 4), this.imgWarnPumpDown);
            SetLEDForWarning(data[43], (1 << 5), this.imgWarnOP);
            SetLEDForWarning(data[43], (1 << 6), this.imgWarnLOCK);

            #endregion

            #region 현재값 표시

            // 현재 온도

            buf[0] = data[46];
            buf[1] = data[45];
            i16Val = BitConverter.ToInt16(buf, 0);
            // Kept in temper as a double, using the same tenths scaling as the setup temperature.
            temper = (double)(1 * i16Val) * 0.1;
            msg = string.Format("{0:F1}℃", temper);
            UpdateTextBlock(this.curTemper, msg);

            // 제상센서 온도

            buf[0] = data[48];
            buf[1] = data[47];
            i16Val = BitConverter.ToInt16(buf, 0);
            temper2 = (double)(1 * i16Val) * 0.1;
            msg = string.Format("{0:F1}℃", temper2);
            UpdateTextBlock(this.curDefrostSensorTemper, msg);

            // 압축기 보호시간
            buf[0] = data[50];
            buf[1] = data[49];
            iVal = BitConverter.ToUInt16(buf, 0);
            // Zero shows unused, matching the 0/unused pair that btnSetupComp_Click passes when
            // writing address 223.
            if (iVal == 0) msg = Res2Str("unused");
            else msg = string.Format("{0}{1}", (ushort)iVal, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupComp, msg);

            // 제상 시작까지 남은 시간
            ushort[] year = new ushort[6];

            buf[0] = data[54];
            buf[1] = data[53];
            year[0] = BitConverter.ToUInt16(buf, 0); //hour

            buf[0] = data[56];
            buf[1] = data[55];
            year[1] = BitConverter.ToUInt16(buf, 0); //minutes


            // Minutes are zero-padded with D2, so 1 hour 5 minutes prints 1, the hours text, 05,
            // then the minute text.
            msg = string.Format("{0} : {1}{2}{3:D2}{4}", Res2Str("remain_time_start_to_defrost"), year[0], Res2Str("hours"), year[1], Res2Str("minute"));

            // While bit 1 of data[42] is set, the countdown text is replaced by the defrosting
            // text.
            if ((data[42] & (1 << 1)) > 0)
            {
                msg = Res2Str("defrosting");
            }
            UpdateTextBlock(this.txtDefrostStatus, msg);

            // 날짜 / 시간
            buf[0] = data[60];
            buf[1] = data[59];
            iVal = BitConverter.ToUInt16(buf, 0);
            // The stored year is an offset; 2000 is added before it is placed in the array.
            year[0] = Convert.ToUInt16(iVal + (ushort)2000);

            buf[0] = data[62];
            buf[1] = data[61];
            iVal = BitConverter.ToUInt16(buf, 0);
            year[1] = iVal;

            buf[0] = data[64];
            buf[1] = data[63];
            iVal = BitConverter.ToUInt16(buf, 0);
            year[2] = iVal;

            buf[0] = data[66];
            buf[1] = data[65];
            iVal = BitConverter.ToUInt16(buf, 0);
            year[3] = iVal;

            buf[0] = data[68];
            buf[1] = data[67];
            iVal = BitConverter.ToUInt16(buf, 0);
            year[4] = iVal;

            buf[0] = data[70];
            buf[1] = data[69];
            iVal = BitConverter.ToUInt16(buf, 0);
            year[5] = iVal;


            // FAN 운전시간
            buf[0] = data[72];
            buf[1] = data[71];
            iVal = BitConverter.ToUInt16(buf, 0);
            // Run-time counters are unsigned 16-bit whole hours, so each one displays at most
            // 65535.
            msg = string.Format("{0}{1}", (ushort)iVal, Res2Str("hours"));
            UpdateTextBlock(this.FanTime, msg);

            // Comp1 운전시간
            buf[0] = data[74];
            buf[1] = data[73];
            iVal = BitConverter.ToUInt16(buf, 0);
            msg = string.Format("{0}{1}", (ushort)iVal, Res2Str("hours"));
            UpdateTextBlock(this.Comp1Time, msg);

            // Comp2 운전시간
            buf[0] = data[76];
            buf[1] = data[75];
            iVal = BitConverter.ToUInt16(buf, 0);
            msg = string.Format("{0}{1}", (ushort)iVal, Res2Str("hours"));
            UpdateTextBlock(this.Comp2Time, msg);

            // 제상펌프 가동시간
            buf[0] = data[78];
            buf[1] = data[77];
            iVal = BitConverter.ToUInt16(buf, 0);
            msg = string.Format("{0}{1}", (ushort)iVal, Res2Str("hours"));
            UpdateTextBlock(this.DefrostwaterpumpTime, msg);

            // While the dialog is open, the chart gets the hour and minute low bytes (data[66],
            // data[68]). It also gets each of the 15 timers from two consecutive bytes starting
            // where CalAddress places address 249, plus data[12], the defrost time's low byte.
            // Timer N reads add + 2(N-1) and the byte after it, in the high-then-low order
            // SetDefrostTimeForDWController writes as hour then minute.
            if (defrostScheduleWnd != null)
            {
                defrostScheduleWnd.scheduleChart.SetCurrentTime(data[66], data[68]);
                int add = Util.CalAddress.mGetConverterAddressPos(249);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, data[add + 0], data[add + 1], (ushort)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, data[add + 2], data[add + 3], (ushort)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, data[add + 4], data[add + 5], (ushort)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, data[add + 6], data[add + 7], (ushort)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, data[add + 8], data[add + 9], (ushort)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, data[add + 10], data[add + 11], (ushort)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, data[add + 12], data[add + 13], (ushort)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, data[add + 14], data[add + 15], (ushort)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, data[add + 16], data[add + 17], (ushort)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(10, data[add + 18], data[add + 19], (ushort)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(11, data[add + 20], data[add + 21], (ushort)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(12, data[add + 22], data[add + 23], (ushort)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(13, data[add + 24], data[add + 25], (ushort)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(14, data[add + 26], data[add + 27], (ushort)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(15, data[add + 28], data[add + 29], (ushort)data[12]);
            }

            msg = string.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}", year[0], year[1], year[2], year[3], year[4], year[5]);

            #endregion

            #region 설정값 표시

            // WARNING CONFINEMENT
            buf[0] = data[88];
            buf[1] = data[87];
            iVal = BitConverter.ToUInt16(buf, 0);
            // Values other than 0 or 1 leave the text block unchanged rather than clearing it. The
            // AO1 and AO2 outputs behave the same way for values above 3.
            if (iVal == 0) UpdateTextBlock(this.txtSetupLOCK, Res2Str("normal_control"));
            else if (iVal == 1) UpdateTextBlock(this.txtSetupLOCK, Res2Str("output_off"));

            // AO1 출력
            buf[0] = data[90];
            buf[1] = data[89];
            iVal = BitConverter.ToUInt16(buf, 0);
            if (iVal == 0) UpdateTextBlock(this.txtSetupA01Output, Res2Str("cooling_prop"));
            else if (iVal == 1) UpdateTextBlock(this.txtSetupA01Output, Res2Str("heating_prop"));
            else if (iVal == 2) UpdateTextBlock(this.txtSetupA01Output, Res2Str("control_temper_record"));
            else if (iVal == 3) UpdateTextBlock(this.txtSetupA01Output, Res2Str("defrost_temper_record"));

            // AO2 출력
            buf[0] = data[92];
            buf[1] = data[91];
            iVal = BitConverter.ToUInt16(buf, 0);
            if (iVal == 0) UpdateTextBlock(this.txtSetupA02Output, Res2Str("cooling_prop"));
            else if (iVal == 1) UpdateTextBlock(this.txtSetupA02Output, Res2Str("heating_prop"));
            else if (iVal == 2) UpdateTextBlock(this.txtSetupA02Output, Res2Str("control_temper_record"));
            else if (iVal == 3) UpdateTextBlock(this.txtSetupA02Output, Res2Str("defrost_temper_record"));

            // 기록 온도 하한
            buf[0] = data[94];
            buf[1] = data[93];
            i16Val = BitConverter.ToInt16(buf, 0);
            // Record limits are signed whole degrees with no 0.1 scaling, matching the scale of 1
            // their setup handlers pass.
            msg = string.Format("{0}℃", i16Val);
            UpdateTextBlock(this.txtSetupTemperRecordLower, msg);

            // 기록 온도 상한
            buf[0] = data[96];
            buf[1] = data[95];
            i16Val = BitConverter.ToInt16(buf, 0);
            msg = string.Format("{0}℃", i16Val);
            UpdateTextBlock(this.txtSetupTemperRecordUpper, msg);

            // DI5
            iVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 247);
            if (iVal == 0) UpdateTextBlock(this.txtSetupDI5, @"OP");
            else if (iVal == 1) UpdateTextBlock(this.txtSetupDI5, @"INT");
            else if (iVal == 2) UpdateTextBlock(this.txtSetupDI5, @"RP");
            else if (iVal == 3) UpdateTextBlock(this.txtSetupDI5, @"DEF");
            else if (iVal == 4) UpdateTextBlock(this.txtSetupDI5, @"RM");
            else if (iVal == 5) UpdateTextBlock(this.txtSetupDI5, @"LOCK");
            else if (iVal == 6) UpdateTextBlock(this.txtSetupDI5, @"PUMP");
            else UpdateTextBlock(this.txtSetupDI5, @"unknown");

            // DI6
            iVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 248);
            if (iVal == 0) UpdateTextBlock(this.txtSetupDI6, @"OP");
            else if (iVal == 1) UpdateTextBlock(this.txtSetupDI6, @"INT");
            else if (iVal == 2) UpdateTextBlock(this.txtSetupDI6, @"RP");
            else if (iVal == 3) UpdateTextBlock(this.txtSetupDI6, @"DEF");
            else if (iVal == 4) UpdateTextBlock(this.txtSetupDI6, @"RM");
            else if (iVal == 5) UpdateTextBlock(this.txtSetupDI6, @"LOCK");
            else if (iVal == 6) UpdateTextBlock(this.txtSetupDI6, @"PUMP");
            else UpdateTextBlock(this.txtSetupDI6, @"unknown");

            iVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 264);
            if (iVal == 0) UpdateTextBlock(this.txtSetupDI7, @"OP");
            else if (iVal == 1) UpdateTextBlock(this.txtSetupDI7, @"INT");
            else if (iVal == 2) UpdateTextBlock(this.txtSetupDI7, @"RP");
            else if (iVal == 3) UpdateTextBlock(this.txtSetupDI7, @"DEF");
            else if (iVal == 4) UpdateTextBlock(this.txtSetupDI7, @"RM");
            else if (iVal == 5) UpdateTextBlock(this.txtSetupDI7, @"LOCK");
            else if (iVal == 6) UpdateTextBlock(this.txtSetupDI7, @"PUMP");
            else UpdateTextBlock(this.txtSetupDI7, @"unknown");

            iVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 265);
            if (iVal == 0) UpdateTextBlock(this.txtSetupDI8, @"OP");
            else if (iVal == 1) UpdateTextBlock(this.txtSetupDI8, @"INT");
            else if (iVal == 2) UpdateTextBlock(this.txtSetupDI8, @"RP");
            else if (iVal == 3) UpdateTextBlock(this.txtSetupDI8, @"DEF");
            else if (iVal == 4) UpdateTextBlock(this.txtSetupDI8, @"RM");
            else if (iVal == 5) UpdateTextBlock(this.txtSetupDI8, @"LOCK");
            else if (iVal == 6) UpdateTextBlock(this.txtSetupDI8, @"PUMP");
            else UpdateTextBlock(this.txtSetupDI8, @"unknown");

            #endregion
        }

        /// <summary>
        /// Collapses or restores the two defrost-ending rows. On the UI thread, CheckAccess lets
        /// the change run directly; from any other thread it is queued with BeginInvoke, so
        /// UpdateUI continues before the height actually changes.
        /// </summary>
        private void ShowMainValuePanel(bool bShow)
        {
            if (DefrostEndingSetupTemper.CheckAccess())
                ShowDefrostEndingSetupTemperCall(bShow);
            else
                DefrostEndingSetupTemper.Dispatcher.BeginInvoke(new ShowDefrostEndingSetupTemperDelegate(ShowDefrostEndingSetupTemperCall), bShow);
            if (DefrostSensorTemper.CheckAccess())
                ShowDefrostSensorTemperCall(bShow);
            else
                DefrostSensorTemper.Dispatcher.BeginInvoke(new ShowDefrostSensorTemperDelegate(ShowDefrostSensorTemperCall), bShow);
        }

        private void ShowDefrostEndingSetupTemperCall(bool bShow)
        {
            // A height of 45 restores the row and 0 hides it, while the row stays in the grid.
            if (bShow)
                DefrostEndingSetupTemper.Height = new GridLength(45);
            else
                DefrostEndingSetupTemper.Height = new GridLength(0);
        }

        private void ShowDefrostSensorTemperCall(bool bShow)
        {
            if (bShow)
                DefrostSensorTemper.Height = new GridLength(45);
            else
                DefrostSensorTemper.Height = new GridLength(0);
        }

        /// <summary>
        /// Each value handler passes a title, the current display text, a unit, the address to
        /// write, a scale, a range label and the numeric limits. Scale 10 goes with fields UpdateUI
        /// shows in tenths, so -45..150℃ here pairs with the signed tenths decode of address 200.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0}:-45.0~150.0℃", Res2Str("range")); // 범위
            SetupControllerValue(Res2Str("set_temp"), this.txtSetupTemper.Text, "℃", 200, 10, range, -45, 150);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0}:0.1~9.9℃", Res2Str("range")); // 범위
            // Limits are in displayed degrees; with scale 10 they cover raw values 1..99 in the
            // unsigned tolerance field.
            SetupControllerValue(Res2Str("cooling_dev"), this.txtSetupCoolingTolerance.Text, "℃", 201, 10, range, 0.1, 9.9);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0}:0~9.9℃", Res2Str("range")); // 범위
            SetupControllerValue(Res2Str("heating_dev"), this.txtSetupHeatingTolerance.Text, "℃", 202, 10, range, 0, 9.9);
        }

        private void btnSetupDefrostCount_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0}:0~15{1}", Res2Str("range"), Res2Str("count")); // 범위
            // Scale 1 because the count is stored unscaled; 0..15 is the accepted count.
            SetupControllerValue(Res2Str("defrost_times"), this.txtSetupDefrostCount.Text, Res2Str("count"), 203, 1, range, 0, 15);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0}:1~59{1}", Res2Str("range"), Res2Str("minute")); // 범위
            SetupControllerValue(Res2Str("defrost_time"), this.txtSetupDefrostTime.Text, Res2Str("minute"),
                                   204, 1, range, 1, 59);
        }

        private void btnSetupAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0}:1~999{1}", Res2Str("range"), Res2Str("sec")); // 범위
            // The extra arguments pair value 0 with the unused text, and the last one tells
            // whether the stored value is currently 0. recent_data is indexed by address minus 200
            // in every handler here, so address 205 reads recent_data[5].
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay"), this.txtSetupAirBlowDelay.Text, Res2Str("sec"),
                                                      205, 1, range, 1, 999, false, 0, Res2Str("unused"), controller.recent_data[5] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0}:1~999{1}", Res2Str("range"), Res2Str("sec")); // 범위
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), this.txtSetupCoolingDelay.Text, Res2Str("sec"),
                                                      206, 1, range, 1, 999, false, 0, Res2Str("unused"), controller.recent_data[6] == 0);
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0}:0.1~120.0℃", Res2Str("range")); // 범위
            // Passes true where the delay handlers pass false for the same flag; both pair 0 with
            // unused, as UpdateUI does for these fields.
            SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"), this.txtSetupLowTemper.Text, "℃",
                                                      207, 10, range, 0.1, 120.0, true, 0, Res2Str("unused"), controller.recent_data[7] == 0);

        }

        private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0}:2.0~120.0℃", Res2Str("range")); // 범위
            SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), this.txtSetupHiTemper.Text, "℃",
                                                      208, 10, range, 0.1, 120.0, true, 0, Res2Str("unused"), controller.recent_data[8] == 0);
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            // Keys match the switch in UpdateUI, so the list selects the same label the view
            // shows; the current value is recent_data[9] for address 209.
            ListValueItems setupValue = new ListValueItems();
            setupValue.Add(0, Res2Str("natural"));
            setupValue.Add(1, Res2Str("heater"));
            setupValue.Add(2, Res2Str("water_defrosting"));

            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[9], 209, true, setupValue);
        }

        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems setupValue = new ListValueItems();
            setupValue.Add(0, Res2Str("manual"));
            setupValue.Add(1, Res2Str("auto"));

            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[10], 210, true, setupValue);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Key 0 is labelled from the LP protection value (address 213, recent_data[13]):
            // unused when it is 0, otherwise LP. Keys 60..119 are labelled 1..60 minutes, matching
            // the minus-59 decode, while 1..59 seconds are typed as a number.
            ListValueItems setupValue = new ListValueItems();
            if (controller.recent_data[13] == 0) setupValue.Add(0, Res2Str("unused"));
            else setupValue.Add(0, @"LP");
            for (int i = 0; i < 60; i++)
            {
                setupValue.Add(i + 60, string.Format("{0}{1}", i + 1, Res2Str("minute")));
            }

            String range = String.Format("{0}:1~59{1}", Res2Str("range"), Res2Str("sec")); // 범위
            SetupControllerValue_MultiMatchedValue(Res2Str("pump_down"), this.txtSetupPumpDown.Text, Res2Str("sec"), 211,
                                                     1, range, 1, 59, true, setupValue, controller.recent_data[11]);
        }

        private void btnSetupInnerSensorTemperCal_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0}:-5.0~5.0℃", Res2Str("range")); // 범위
            // Calibrations and record limits go through ParameterSetupControllerValue instead of
            // SetupControllerValue, with the same argument order.
            ParameterSetupControllerValue(Res2Str("sensor_dev"), this.txtSetupInnerSensorTemperCal.Text, "℃",
                                                      212, 10, range, -5.0, 5.0);
        }

        private void btnSetupLP_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems setupValue = new ListValueItems();
            // Uses the same minute keys as pump down, but key 0 is always labelled unused.
            setupValue.Add(0, Res2Str("unused"));
            for (int i = 0; i < 60; i++)
            {
                setupValue.Add(i + 60, string.Format("{0}{1}", i + 1, Res2Str("minute")));
            }

            String range = String.Format("{0}:1~59{1}", Res2Str("range"), Res2Str("sec")); // 범위
            SetupControllerValue_MultiMatchedValue(Res2Str("lp_alarm"), this.txtSetupLP.Text, Res2Str("sec"),
                                                     213, 1, range, 1, 59, true, setupValue, controller.recent_data[13]);
        }

        private void btnSetupPumpDelay_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0}:1~999{1}", Res2Str("range"), Res2Str("sec")); // 범위
            SetupControllerValue(Res2Str("pump_delay"), this.txtSetupPumpDelay.Text, Res2Str("sec"),
                                   214, 1, range, 1, 999);
        }

        private void btnSetupFuzzyDelay_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0}:1~999{1}", Res2Str("range"), Res2Str("sec")); // 범위
            SetupControllerValue_SingleMatchedValue(Res2Str("fuzzy_delay"), this.txtSetupFuzzyDelay.Text, Res2Str("sec"),
                                                      215, 1, range, 1, 999, false, 0, Res2Str("unused"), controller.recent_data[15] == 0);
        }

        private void btnSetupDefrostEndingRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems setupValue = new ListValueItems();
            setupValue.Add(0, Res2Str("unused"));
            setupValue.Add(1, Res2Str("used"));

            // Keys 0 and 1 mirror the used/unused display, which also drives the visibility of the
            // defrost-ending rows in UpdateUI.
            SetupControllerListValue(Res2Str("defrost_fin_run"), controller.recent_data[16], 216, true, setupValue);
        }

        private void btnSetupDefrostEndingTemper_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0}:-45.0~150.0℃", Res2Str("range")); // 범위
            // Same -45..150℃ range and scale 10 as the setup temperature, pairing with the signed
            // tenths decode of address 217.
            ParameterSetupControllerValue(Res2Str("defrost_end_temper"), this.txtSetupDefrostEndingTemper.Text, "℃",
                                            217, 10, range, -45.0, 150.0);
        }

        private void btnSetupDefrostSensorTemperCal_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0}:-9.9~9.9℃", Res2Str("range")); // 범위
            ParameterSetupControllerValue(Res2Str("defrost_temper_cal"), this.txtSetupDefrostSensorTemperCal.Text, "℃",
                                                      218, 10, range, -9.9, 9.9);
        }

        private void btnSetupComp_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")); // 범위
            // Writes address 223 with values 1..250 seconds, or 0 for unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_comp"), this.txtSetupComp.Text, Res2Str("sec"),
                                                      223, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[23] == 0);
        }

        private void btnSetupA01Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems setupValue = new ListValueItems();
            setupValue.Add(0, Res2Str("cooling_prop"));
            setupValue.Add(1, Res2Str("heating_prop"));
            setupValue.Add(2, Res2Str("control_temper_record"));
            setupValue.Add(3, Res2Str("defrost_temper_record"));

            // The four output keys match the values UpdateUI recognizes for AO1 and AO2.
            SetupControllerListValue(Res2Str("ao1_output"), controller.recent_data[43], 243, true, setupValue);
        }

        private void btnSetupA02Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems setupValue = new ListValueItems();
            setupValue.Add(0, Res2Str("cooling_prop"));
            setupValue.Add(1, Res2Str("heating_prop"));
            setupValue.Add(2, Res2Str("control_temper_record"));
            setupValue.Add(3, Res2Str("defrost_temper_record"));

            SetupControllerListValue(Res2Str("ao2_output"), controller.recent_data[44], 244, true, setupValue);
        }

        private void btnSetupTemperRecordLower_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0}:-45~150℃", Res2Str("range")); // 범위
            ParameterSetupControllerValue(Res2Str("record_temper_lower_limit"), this.txtSetupTemperRecordLower.Text, "℃",
                                                      245, 1, range, -45, 150);
        }

        private void btnSetupTemperRecordUpper_Click(object sender, RoutedEventArgs e)
        {
            String range = String.Format("{0}:-45~150℃", Res2Str("range")); // 범위
            ParameterSetupControllerValue(Res2Str("record_temper_upper_limit"), this.txtSetupTemperRecordUpper.Text, "℃",
                                                      246, 1, range, -45, 150);
        }

        private void btnSetupDI5_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems setupValue = new ListValueItems();
            setupValue.Add(0, @"OP");
            setupValue.Add(1, @"INT");
            setupValue.Add(2, @"RP");
            setupValue.Add(3, @"DEF");
            setupValue.Add(4, @"RM");
            setupValue.Add(5, @"LOCK");
            setupValue.Add(6, @"PUMP");

            // The seven codes match UpdateUI's DI decode; the current value is recent_data[47] for
            // address 247.
            SetupControllerListValue(@"DI5", controller.recent_data[47], 247, true, setupValue);
        }

        private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems setupValue = new ListValueItems();
            setupValue.Add(0, @"OP");
            setupValue.Add(1, @"INT");
            setupValue.Add(2, @"RP");
            setupValue.Add(3, @"DEF");
            setupValue.Add(4, @"RM");
            setupValue.Add(5, @"LOCK");
            setupValue.Add(6, @"PUMP");

            SetupControllerListValue(@"DI6", controller.recent_data[48], 248, true, setupValue);
        }

        private void btnSetupDI7_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems setupValue = new ListValueItems();
            setupValue.Add(0, @"OP");
            setupValue.Add(1, @"INT");
            setupValue.Add(2, @"RP");
            setupValue.Add(3, @"DEF");
            setupValue.Add(4, @"RM");
            setupValue.Add(5, @"LOCK");
            setupValue.Add(6, @"PUMP");

            // DI7 and DI8 use addresses 264 and 265, after the 15 timer addresses 249..263.
            SetupControllerListValue(@"DI7", controller.recent_data[64], 264, true, setupValue);
        }

        private void btnSetupDI8_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems setupValue = new ListValueItems();
            setupValue.Add(0, @"OP");
            setupValue.Add(1, @"INT");
            setupValue.Add(2, @"RP");
            setupValue.Add(3, @"DEF");
            setupValue.Add(4, @"RM");
            setupValue.Add(5, @"LOCK");
            setupValue.Add(6, @"PUMP");

            SetupControllerListValue(@"DI8", controller.recent_data[65], 265, true, setupValue);
        }

        private void btnSetupLOCK_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems setupValue = new ListValueItems();
            setupValue.Add(0, Res2Str("normal_control"));
            setupValue.Add(1, Res2Str("output_off"));

            // Address 242 with recent_data[42]; the keys match the two values UpdateUI recognizes.
            SetupControllerListValue(Res2Str("warning_confinement"), controller.recent_data[42], 242, true, setupValue);
        }

        private void imgSetupDefrostSchedule_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Each click builds a new dialog and stores it in the field so UpdateUI can feed it
            // live data. ShowDialog blocks until the dialog closes; the field is then cleared, so
            // UpdateUI stops updating a closed window. Timer changes made in the chart arrive
            // through ChangeDefrostTime.
            defrostScheduleWnd = new ScheduleChart15stepWnd();
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = this.controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = this.controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(this.controller.Name);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new XControls.ScheduleChartControl15step.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            defrostScheduleWnd.ShowDialog();
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Unpacks the chart's request: bytes 0–1 are the converter id in BitConverter order, then
        /// byte 2 the controller id, 3 the equipment number, 4 the timer number, 5 the hour and 6
        /// the minute. A buffer shorter than 7 bytes throws before anything is written.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            ushort converter_id = 0;
            byte controller_id = 0;
            byte eqpNo = 0;
            byte count = 0;
            byte hour = 0;
            byte min = 0;

            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            min = buffer[6];

            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, min);
        }

        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            // Any exception from building or sending the write is logged with its stack trace and
            // not passed back to the chart's event.
            try
            {
                if (this.controller != null)
                {
                    ushort add = 0;
                    // Timer numbers 1..15 map to addresses 249..263 (count + 248); any other count
                    // leaves add at 0.
                    switch (count)
                    {
                        case 1: add = 249; break;
                        case 2: add = 250; break;
                        case 3: add = 251; break;
                        case 4: add = 252; break;
                        case 5: add = 253; break;
                        case 6: add = 254; break;
                        case 7: add = 255; break;
                        case 8: add = 256; break;
                        case 9: add = 257; break;
                        case 10: add = 258; break;
                        case 11: add = 259; break;
                        case 12: add = 260; break;
                        case 13: add = 261; break;
                        case 14: add = 262; break;
                        case 15: add = 263; break;
                    }
                    byte[] buf = new byte[2];
                    // The hour goes in the high byte and the minute in the low byte. Timer 3 set
                    // to 6:30 writes 6 × 256 + 30 = 1566 to address 251, the same high-then-low
                    // order UpdateUI reads back.
                    buf[1] = hour;
                    buf[0] = minute;

                    ushort value = BitConverter.ToUInt16(buf, 0);
                    String title = String.Format(Res2Str("change_defrost_time"), count, hour, minute); // Timer {0}번 시간 변경.   {0}:  {1} : {2}
                    SetValueForController(add, value, title);
                }
            }
            catch (Exception e)
            {
                Util.Logging.PrintLog("DV_UCDWDDC201V310::SetDefrostTimeForDWController() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Power and defrost both write address 219, the status word whose bits 0 and 1 drive these
        /// buttons. The current value comes from recent_data[19], and 1 and 2 are the masks of
        /// those two bits.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"),
                                Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            SetupChangePowerValue(219, (ushort)controller.recent_data[19], (ushort)1);
        }

        private void imgDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"),
                                Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            SetupChangeDefrostValue(219, (ushort)controller.recent_data[19], 2);

        }

        /// <summary>
        /// Resets the view to a blank state: animation stopped, button and LED images set with no
        /// bits, and the listed text blocks emptied.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(this.ani, false);
            SetImagePowerButton(this.imgPower, 0, 0);
            SetImageDefrostButton(this.imgDefrost, 0, 0);
            SetLEDForSystem(0, 0, this.imgSystemDefrost);
            SetLEDForSystem(0, 0, this.imgSystemFan);
            SetLEDForSystem(0, 0, this.imgSystemSol);
            SetLEDForSystem(0, 0, this.imgSystemComp1);
            SetLEDForSystem(0, 0, this.imgSystemComp2);
            SetLEDForSystem(0, 0, this.imgSystemDH);
            SetLEDForSystem(0, 0, this.imgSystemDefrostWaterPump);
            SetLEDForSystem(0, 0, this.imgSystemHeater1);
            SetLEDForSystem(0, 0, this.imgSystemRemoteStop);
            SetLEDForSystem(0, 0, this.imgWarnTemperSensor);
            SetLEDForSystem(0, 0, this.imgWarnFan);
            SetLEDForSystem(0, 0, this.imgWarnComp);
            SetLEDForSystem(0, 0, this.imgWarnReverse);
            SetLEDForSystem(0, 0, this.imgWarnDefrostWaterPump);
            SetLEDForSystem(0, 0, this.imgWarnLP);
            SetLEDForSystem(0, 0, this.imgWarnLowTemper);
            SetLEDForSystem(0, 0, this.imgWarnHiTemper);
            SetLEDForSystem(0, 0, this.imgWarnDefrostSensor);
            SetLEDForSystem(0, 0, this.imgWarnLPUnstabled);
            SetLEDForSystem(0, 0, this.imgWarnHP);
            SetLEDForSystem(0, 0, this.imgWarnINT);
            UpdateTextBlock(txtDefrostStatus, @"");

            UpdateTextBlock(this.setupTemper, @"");
            UpdateTextBlock(this.curTemper, @"");
            UpdateTextBlock(this.setupDefrostEndingTemper, @"");
            UpdateTextBlock(this.curDefrostSensorTemper, @"");

            UpdateTextBlock(this.txtSetupTemper, @"");
            UpdateTextBlock(this.txtSetupCoolingTolerance, @"");
            UpdateTextBlock(this.txtSetupHeatingTolerance, @"");
            UpdateTextBlock(this.txtSetupDefrostCount, @"");
            UpdateTextBlock(this.txtSetupDefrostTime, @"");
            UpdateTextBlock(this.txtSetupAirBlowDelay, @"");
            UpdateTextBlock(this.txtSetupCoolingDelay, @"");
            UpdateTextBlock(this.txtSetupLowTemper, @"");
            UpdateTextBlock(this.txtSetupHiTemper, @"");
            UpdateTextBlock(this.txtSetupDefrostType, @"");
            UpdateTextBlock(this.txtSetupAirBlowType, @"");
            UpdateTextBlock(this.txtSetupPumpDown, @"");
            UpdateTextBlock(this.txtSetupInnerSensorTemperCal, @"");
            UpdateTextBlock(this.txtSetupLP, @"");
            UpdateTextBlock(this.txtSetupPumpDelay, @"");
            UpdateTextBlock(this.txtSetupFuzzyDelay, @"");
            UpdateTextBlock(this.txtSetupDefrostEndingRun, @"");
            UpdateTextBlock(this.txtSetupDefrostEndingTemper, @"");
            UpdateTextBlock(this.txtSetupDefrostSensorTemperCal, @"");
        }
        #region 전역 Delegate 선언문 정의
        private delegate void ResizeMainValuePanelDelegate(bool bShow);
        /// <summary>
        /// ShowMainValuePanel wraps the row-height methods in these delegates to pass bShow through
        /// Dispatcher.BeginInvoke.
        /// </summary>
        private delegate void ShowDefrostEndingSetupTemperDelegate(bool bShow);
        private delegate void ShowDefrostSensorTemperDelegate(bool bShow);
        #endregion
    }
}
