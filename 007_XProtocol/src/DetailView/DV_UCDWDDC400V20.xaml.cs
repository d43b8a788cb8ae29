/*
 * Shows and edits, in one WPF detail panel, a controller that runs three cooling units. UpdateUI
 * decodes a raw byte frame into text, green status lamps, red warning lamps and animations; most
 * fields are two-byte words with the high byte at the odd index. Click handlers send changes
 * through base-class setup methods, and all use one numbering: the word UpdateUI reads from bytes
 * 2k+3 and 2k+4 is checked as recent_data[k] and written at address 200+k. A modal schedule window
 * shares defrostScheduleWnd with UpdateUI, which feeds its chart, and returns edits through
 * ChangeDefrostTime. InitializeUI creates the blink timer that the Loaded and Unloaded handlers
 * start and stop.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Input;
using System.Windows.Threading;

using Facilities;
using XControls;
using Common;
using Util;

using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UCDWDDC400V20.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UCDWDDC400V20 : BaseDetailView
    {
        /// <summary>
        /// Created only by InitializeUI, which replaces it on every call. It is null until then, so
        /// the Loaded and Unloaded handlers wired in the two-argument constructor rely on
        /// InitializeUI having run first.
        /// </summary>
        DispatcherTimer timer = null;
        /// <summary>
        /// Flips on every timer tick. While the remote-stop bit is set, this shows the remote-stop
        /// text for one second and hides it for the next.
        /// </summary>
        bool bOnText = false;

        /// <summary>
        /// Lamp brushes shared by every status and warning border: green marks an active output,
        /// red an active warning, and gray anything off or belonging to a unit that is not in use.
        /// </summary>
        Brush greenBGColor = null;
        Brush grayBGColor = null;
        Brush redBGColor = null;

        /// <summary>
        /// Set only while a schedule dialog opened by one of the three schedule buttons is showing.
        /// UpdateUI checks it, together with the chart's eqpNo, to decide which unit's slots to
        /// push into the chart.
        /// </summary>
        ScheduleChartWnd defrostScheduleWnd = null;

        bool bRemoteStop = false;

        #region 생성자
        /// <summary>
        /// This constructor neither assigns controller nor wires the Loaded and Unloaded handlers,
        /// and UpdateUI returns early while controller is null.
        /// </summary>
        public DV_UCDWDDC400V20()
        {
            InitializeComponent();

            greenBGColor = new SolidColorBrush(Color.FromRgb(43, 197, 0));
            grayBGColor = new SolidColorBrush(Color.FromRgb(130, 143, 148));
            redBGColor = new SolidColorBrush(Color.FromRgb(237, 61, 86));
        }

        /// <summary>
        /// Stores the controller that UpdateUI and every click handler read from, and puts its name
        /// in the header.
        /// </summary>
        public DV_UCDWDDC400V20(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            greenBGColor = new SolidColorBrush(Color.FromRgb(43, 197, 0));
            grayBGColor = new SolidColorBrush(Color.FromRgb(130, 143, 148));
            redBGColor = new SolidColorBrush(Color.FromRgb(237, 61, 86));

            // The header text is reused later as the prefix of the schedule window title, for
            // example "name-1호기" for unit 1.
            UpdateTextBlock(txtDetailController, controllerName);

            controller = ctrl;
            // timer is read when the event fires, not now. InitializeUI must therefore have
            // created it before the control is loaded or unloaded, or timer.Start or timer.Stop
            // throws a NullReferenceException.
            Loaded += (s, e) => timer.Start();
            Unloaded += (s, e) => timer.Stop();
        }
        #endregion

        #region 화면에 데이터 표시
        /// <summary>
        /// Redraws the whole panel from one frame. The frame must reach index 196, or index 204
        /// under the V2.1 protocol key. A shorter non-empty array throws IndexOutOfRangeException
        /// partway through, and the fields already drawn keep their new values. A null or empty
        /// frame, or a missing controller, leaves the panel as it was.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;
            if (controller == null) return;

            #region 시간 표시
            // m_byte is reused for every word. Index 0 takes the later frame byte and index 1 the
            // earlier one, so on a little-endian host BitConverter treats the earlier byte as the
            // high half. For example, byte 167 = 0x00 and byte 168 = 0x0C give 12.
            byte[] m_byte = new byte[2];
            UInt16[] u_date = new UInt16[6];

            m_byte[0] = data[168];
            m_byte[1] = data[167];
            u_date[0] = BitConverter.ToUInt16(m_byte, 0);
            // The frame carries the year as an offset from 2000. Convert.ToUInt16 throws
            // OverflowException if the raw value is above 63535, because the sum would exceed
            // 65535.
            u_date[0] = Convert.ToUInt16(u_date[0] + 2000);

            m_byte[0] = data[170];
            m_byte[1] = data[169];
            u_date[1] = BitConverter.ToUInt16(m_byte, 0);

            m_byte[0] = data[172];
            m_byte[1] = data[171];
            u_date[2] = BitConverter.ToUInt16(m_byte, 0);

            m_byte[0] = data[174];
            m_byte[1] = data[173];
            u_date[3] = BitConverter.ToUInt16(m_byte, 0);

            m_byte[0] = data[176];
            m_byte[1] = data[175];
            u_date[4] = BitConverter.ToUInt16(m_byte, 0);

            m_byte[0] = data[178];
            m_byte[1] = data[177];
            u_date[5] = BitConverter.ToUInt16(m_byte, 0);
            // D4 and D2 pad each part with zeros, so a minute of 5 prints as 05 and every field
            // has a fixed width.
            String str = String.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}", u_date[0], u_date[1], u_date[2], u_date[3], u_date[4], u_date[5]);
            UpdateTextBlock(txtCurTime, str);
            #endregion

            #region 평균 온도 표시
            // Scratch variables reused by every field below: i_Val holds signed temperatures,
            // u_Val unsigned settings, and d_Val the scaled result.
            Int16 i_Val;
            UInt16 u_Val;
            double d_Val;

            // The average temperature is a signed word in tenths of a degree. Bytes 195 = 0xFF and
            // 196 = 0x9C give -100, shown as -10℃.
            m_byte[0] = data[196];
            m_byte[1] = data[195];
            i_Val = BitConverter.ToInt16(m_byte, 0);
            d_Val = i_Val * 0.1;
            str = d_Val.ToString() + "℃";
            UpdateTextBlock(txtAvgTemper, str);
            #endregion

            #region 센서 설정
            // The sensor-mode word shows 0 as "개별" (individual) and 1 as "평균" (average); any other
            // value shows Unknown. The current-temperature branches further down test only the low
            // byte, data[58].
            m_byte[0] = data[58];
            m_byte[1] = data[57];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            if (u_Val == 0)
                str = "개별";
            else if (u_Val == 1)
                str = "평균";
            else
                str = "Unknown";
            UpdateTextBlock(txtSetupSensor, str);
            #endregion

            #region 냉각기 애니메이션 제어
            //전원
            SetImagePowerButton(imgPower, data[180], 1);

            // Holds the signed 8-bit sensor calibration read further down.
            sbyte locData = 0;

            // One flag per shared animation. Any unit that is in use can switch a flag on, so an
            // animation runs when at least one unit asks for it and stops only when none does.
            byte byEvaporatorAni = 0;
            byte byCompressorAni = 0;
            byte byDefrostingAni = 0;
            byte bySolenoidValveAni = 0;
            byte byPipeAni = 0;

            #region 애니메이션 제어

            #region 1호기 제어 부분
            // A unit takes part only when the low byte of its in-use word (bytes 59–60 for unit 1)
            // is nonzero. Otherwise its output bits are ignored, even if they are set.
            if (data[60] > 0)
            {
                // Output byte 186 holds per-unit bits: evaporator fan 1/2/4, compressor 8/16/32,
                // and hot-gas valve 64/128 for units 1 and 2. The defrost state comes from byte
                // 180, bits 2/4/8.
                if ((data[186] & 1) > 0)
                    byEvaporatorAni |= 1;		//증발기는 증발팬 CD ON

                if ((data[186] & 8) > 0)
                    byCompressorAni |= 1;		//응축기, 압축기 동일 조건

                // Bit 1 of byte 180 is the power bit passed to SetImagePowerButton above, so the
                // per-unit defrost bits start at 2.
                if ((data[180] & 2) > 0)
                    byDefrostingAni |= 1;

                if ((data[186] & 64) > 0)		//HG(Hot gas) 솔레노이드 밸브
                    bySolenoidValveAni |= 1;

                if ((data[186] & 8) > 0 || (data[186] & 64) > 0)		//파이프 애니메이션은 압축기 또는 Hot Gas 솔레노이드 밸브 ON
                    byPipeAni |= 1;
            }
            #endregion

            #region 2호기 제어 부분
            // Unit 2 uses the next bit of each group, gated by the low byte of its in-use word at
            // byte 62.
            if (data[62] > 0)
            {
                if ((data[186] & 2) > 0)
                    byEvaporatorAni |= 1;		//증발기는 증발팬 CD ON

                if ((data[186] & 16) > 0)
                    byCompressorAni |= 1;		//응축기, 압축기 동일 조건

                if ((data[180] & 4) > 0)
                    byDefrostingAni |= 1;

                if ((data[186] & 128) > 0)		//HG(Hot gas) 솔레노이드 밸브
                    bySolenoidValveAni |= 1;

                if ((data[186] & 16) > 0 || (data[186] & 128) > 0)		//파이프 애니메이션은 압축기 또는 Hot Gas 솔레노이드 밸브 ON
                    byPipeAni |= 1;
            }
            #endregion

            #region 3호기 제어 부분
            // Unit 3 has the same pattern, gated by byte 64. Its hot-gas valve bit is bit 1 of
            // byte 185, because all eight bits of byte 186 are already taken.
            if (data[64] > 0)
            {
                if ((data[186] & 4) > 0)
                    byEvaporatorAni |= 1;		//증발기는 증발팬 CD ON

                if ((data[186] & 32) > 0)
                    byCompressorAni |= 1;		//응축기, 압축기 동일 조건

                if ((data[180] & 8) > 0)
                    byDefrostingAni |= 1;

                if ((data[185] & 1) > 0)		//HG(Hot gas) 솔레노이드 밸브
                    bySolenoidValveAni |= 1;

                if ((data[186] & 32) > 0 || (data[185] & 1) > 0)		//파이프 애니메이션은 압축기 또는 Hot Gas 솔레노이드 밸브 ON
                    byPipeAni |= 1;
            }
            #endregion

            // Each animation is switched on or off on every call, so a storyboard stops on the
            // first frame in which no unit asks for it.
            if(byEvaporatorAni > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            // Compressor and Condensor always switch together from the one flag, so they can never
            // show different states.
            if (byCompressorAni > 0)
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }

            // Defrost runs when any unit in use has its defrost bit set in byte 180.
            if(byDefrostingAni>0)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            // The hot-gas flag combines bits from bytes 186 and 185, as gathered per unit above.
            if(bySolenoidValveAni > 0)
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);

            if (byPipeAni > 0)
                UpdateAnimation(ani, "Pipe", true);
            else
                UpdateAnimation(ani, "Pipe", false);
            #endregion
            #endregion

            #region 1호기 화면 표시
            // Unit 1's set temperature is a signed word in tenths. 0xFF38 gives -200, shown as
            // -20℃ on both the main panel and the settings list.
            m_byte[0] = data[4];
            m_byte[1] = data[3];
            i_Val = BitConverter.ToInt16(m_byte, 0);
            d_Val = i_Val * 0.1;
            str = d_Val.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper1MainPanel, str);
            UpdateTextBlock(txtSetupTemper1, str);

            // Only the low byte of the sensor-mode word is tested. 0 shows this unit's own outlet
            // temperature from bytes 189–190; any other value shows the shared average from bytes
            // 195–196, so all three panels then show the same number.
            if (data[58] == 0)        // 개별 표시방법은 출구온도 표시를 하여야함
            {
                m_byte[0] = data[190];
                m_byte[1] = data[189];
                i_Val = BitConverter.ToInt16(m_byte, 0);
                d_Val = i_Val * 0.1;
                str = d_Val.ToString() + "℃";
            }
            else                    // 평균 표시방법은 평균온도 표시를 하여야함
            {
                m_byte[0] = data[196];
                m_byte[1] = data[195];
                i_Val = BitConverter.ToInt16(m_byte, 0);
                d_Val = i_Val * 0.1;
                str = d_Val.ToString() + "℃";
            }
            UpdateTextBlock(txtCurTemper1MainPanel, str);

            // The cooling deviation is read as unsigned tenths, so it never shows a negative
            // value. 0x0014 gives 20, shown as 2℃.
            m_byte[0] = data[10];
            m_byte[1] = data[9];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            d_Val = u_Val * 0.1;
            str = d_Val.ToString() + "℃";
            UpdateTextBlock(txtSetupDeviationTemper1, str);

            // The defrost count is a plain number with no scaling, followed by "회" (times).
            m_byte[0] = data[16];
            m_byte[1] = data[15];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            str = u_Val.ToString() + "회";
            UpdateTextBlock(txtSetupDefrostCount1, str);

            // A delay of 0 shows the "unused" resource text instead of "0 sec". The click handler
            // tests the same 0 through recent_data[9].
            m_byte[0] = data[22];
            m_byte[1] = data[21];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            if (u_Val == 0)
                str = Res2Str("unused");
            else
                str = u_Val.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDelay1, str);

            // The defrost run time is in minutes and is shown even when it is 0. Its low byte,
            // byte 28, is also what the schedule chart receives below.
            m_byte[0] = data[28];
            m_byte[1] = data[27];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            str = u_Val.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostWorkingTime1, str);

            // The air blow delay follows the same rule as the pump delay: 0 shows "unused".
            m_byte[0] = data[34];
            m_byte[1] = data[33];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            if (u_Val == 0)
                str = Res2Str("unused");
            else
                str = u_Val.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAirBlowDelay1, str);

            m_byte[0] = data[40];
            m_byte[1] = data[39];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            if (u_Val == 0)
                str = Res2Str("unused");
            else
                str = u_Val.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCoolingDelay1, str);

            m_byte[0] = data[46];
            m_byte[1] = data[45];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            if (u_Val == 0)
                str = Res2Str("unused");
            else
                str = u_Val.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupFuzzyDelay1, str);

            #region 1호기 센서사용유무
            // Sensor in-use flag: 0 shows "unused", and any nonzero value shows "사용" (in use).
            m_byte[0] = data[52];
            m_byte[1] = data[51];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            if (u_Val == 0)
                str = Res2Str("unused");
            else
                str = "사용";
            UpdateTextBlock(txtSetupIsSensorUsing1, str);
            #endregion 1호기 센서사용유무

            // This is the same word whose low byte, data[60], gates unit 1's animation bits and
            // lamps. Here the full word is tested, so a nonzero high byte alone shows "사용" while
            // the lamps stay gray.
            m_byte[0] = data[60];
            m_byte[1] = data[59];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            if (u_Val == 0)
                str = Res2Str("unused");
            else
                str = "사용";
            UpdateTextBlock(txtSetupIsEqpUsing1, str);

            // Only the low byte is used, cast to a signed 8-bit value, so the range is -12.8 to
            // 12.7℃. Byte 66 = 0xF6 gives -10, shown as -1℃.
            m_byte[0] = data[66];
            m_byte[1] = data[65];
            locData = (sbyte)data[66];
            d_Val = locData * 0.1;
            str = d_Val.ToString() + "℃";
            UpdateTextBlock(txtSetupSensorCal1, str);

            // 0 shows "auto" and any other value "manual".
            m_byte[0] = data[71];
            m_byte[1] = data[72];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            if (u_Val == 0)
                str = Res2Str("auto");
            else
                str = Res2Str("manual");
            UpdateTextBlock(txtSetupAirBlowType1, str);

            // The low-temperature limit is read as unsigned tenths and rounded to two decimals.
            // This drops the floating-point residue of the 0.1 multiply before the test and the
            // display: raw 23 yields 2.3000000000000003 and is shown as 2.3.
            m_byte[0] = data[78];
            m_byte[1] = data[77];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            d_Val = u_Val * 0.1;
            d_Val = Math.Round(d_Val, 2);
            // A raw value of 19 or less (1.9℃) means the limit is off. 19 is the value the click
            // handler passes as the "unused" match, and raw 20 shows "2℃".
            if (d_Val <= 1.9)
                str = Res2Str("unused");
            else
                str = d_Val.ToString() + "℃";
            UpdateTextBlock(txtSetupLowTemper1, str);

            // The high-temperature limit uses the same threshold and the same "unused" rule as the
            // low limit.
            m_byte[0] = data[84];
            m_byte[1] = data[83];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            d_Val = u_Val * 0.1;
            d_Val = Math.Round(d_Val, 2);
            if (d_Val <= 1.9)
                str = Res2Str("unused");
            else
                str = d_Val.ToString() + "℃";
            UpdateTextBlock(txtSetupHiTemper1, str);

            // Defrost method: 0 natural, 1 heater, 2 water defrosting. Any other value shows
            // Unknown.
            m_byte[0] = data[90];
            m_byte[1] = data[89];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            if (u_Val == 0)
                str = Res2Str("natural");
            else if (u_Val == 1)
                str = Res2Str("heater");
            else if (u_Val == 2)
                str = Res2Str("water_defrosting");
            else
                str = "Unknown";
            UpdateTextBlock(txtSetupDefrostingType1, str);

            // Lamps follow the live bits only while the unit is in use. The same byte-60 test
            // gates the animation flags above.
            if (data[60] > 0)
            {
                UpdateTextBlock(txtNo1Title, "1호기");

                // Unit 1 takes the lowest bit of each group: defrost 180/2, fan 186/1, LSV 186/8,
                // DH 186/64 and pump 185/2. These match the animation bits above.
                SetStatusBorderColor(data[180], 2, bdSystemDefrost1);
                SetStatusBorderColor(data[186], 1, bdOutputFan1);
                SetStatusBorderColor(data[186], 8, bdOutputLSV1);
                SetStatusBorderColor(data[186], 64, bdOutputDH1);
                SetStatusBorderColor(data[185], 2, bdOutputDWPump1);

                // Unit 1's warning bits come from byte 182 (1, 8, 64) and byte 181 (2, 16, 32).
                SetWarningBorderColor(data[182], 1, bdWarningFan1);
                SetWarningBorderColor(data[182], 8, bdWarningPump1);
                SetWarningBorderColor(data[182], 64, bdWarningCDU1);
                SetWarningBorderColor(data[181], 2, bdWarningTemperSensor1);
                SetWarningBorderColor(data[181], 16, bdWarningLowTemper1);
                SetWarningBorderColor(data[181], 32, bdWarningHiTemper1);
            }
            else
            {
                // Mask 0 makes every bit test false, so a unit that is not in use shows all its
                // lamps gray, and its title gets "(사용안함)" (not used).
                UpdateTextBlock(txtNo1Title, "1호기(사용안함)");

                SetStatusBorderColor(0, 0, bdSystemDefrost1);
                SetStatusBorderColor(0, 0, bdOutputFan1);
                SetStatusBorderColor(0, 0, bdOutputLSV1);
                SetStatusBorderColor(0, 0, bdOutputDH1);
                SetStatusBorderColor(0, 0, bdOutputDWPump1);

                SetWarningBorderColor(0, 0, bdWarningFan1);
                SetWarningBorderColor(0, 0, bdWarningPump1);
                SetWarningBorderColor(0, 0, bdWarningCDU1);
                SetWarningBorderColor(0, 0, bdWarningTemperSensor1);
                SetWarningBorderColor(0, 0, bdWarningLowTemper1);
                SetWarningBorderColor(0, 0, bdWarningHiTemper1);
            }

            // Feeds the open schedule dialog only when it was opened for unit 1. The current time
            // passes only the low bytes of the hour and minute words, bytes 174 and 176.
            if (defrostScheduleWnd != null && defrostScheduleWnd.scheduleChart.eqpNo == 1)
            {
                defrostScheduleWnd.scheduleChart.SetCurrentTime(data[174], data[176]);
                // Slots 1–9 read words at bytes 95–112: the hour from the high byte (odd index),
                // the minute from the low byte, plus the low byte of the run time.
                // SetDefrostTimeForDWController packs an edited slot back in this same hour-high,
                // minute-low order.
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, data[95], data[96], data[28]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, data[97], data[98], data[28]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, data[99], data[100], data[28]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, data[101], data[102], data[28]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, data[103], data[104], data[28]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, data[105], data[106], data[28]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, data[107], data[108], data[28]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, data[109], data[110], data[28]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, data[111], data[112], data[28]);
            }
            #endregion

            #region 2호기 화면 표시
            // Unit 2 repeats unit 1's decoding with every word two bytes later. For example, the
            // set temperature is at 5–6, the outlet temperature at 191–192 and the calibration
            // byte at 68.
            m_byte[0] = data[6];
            m_byte[1] = data[5];
            i_Val = BitConverter.ToInt16(m_byte, 0);
            d_Val = i_Val * 0.1;
            str = d_Val.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper2MainPanel, str);
            UpdateTextBlock(txtSetupTemper2, str);

            // This uses the same low-byte sensor-mode test as unit 1, with unit 2's outlet
            // temperature at bytes 191–192.
            if (data[58] == 0)        // 개별 표시방법은 출구온도 표시를 하여야함
            {
                m_byte[0] = data[192];
                m_byte[1] = data[191];
                i_Val = BitConverter.ToInt16(m_byte, 0);
                d_Val = i_Val * 0.1;
                str = d_Val.ToString() + "℃";
            }
            else                    // 평균 표시방법은 평균온도 표시를 하여야함
            {
                m_byte[0] = data[196];
                m_byte[1] = data[195];
                i_Val = BitConverter.ToInt16(m_byte, 0);
                d_Val = i_Val * 0.1;
                str = d_Val.ToString() + "℃";
            }
            UpdateTextBlock(txtCurTemper2MainPanel, str);

            // Unit 2's cooling deviation is unsigned tenths at bytes 11–12.
            m_byte[0] = data[12];
            m_byte[1] = data[11];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            d_Val = u_Val * 0.1;
            str = d_Val.ToString() + "℃";
            UpdateTextBlock(txtSetupDeviationTemper2, str);

            m_byte[0] = data[18];
            m_byte[1] = data[17];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            str = u_Val.ToString() + "회";
            UpdateTextBlock(txtSetupDefrostCount2, str);

            // Delay words at 23–24, 35–36, 41–42 and 47–48 all show 0 as "unused".
            m_byte[0] = data[24];
            m_byte[1] = data[23];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            if (u_Val == 0)
                str = Res2Str("unused");
            else
                str = u_Val.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDelay2, str);

            m_byte[0] = data[30];
            m_byte[1] = data[29];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            str = u_Val.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostWorkingTime2, str);

            m_byte[0] = data[36];
            m_byte[1] = data[35];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            if (u_Val == 0)
                str = Res2Str("unused");
            else
                str = u_Val.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAirBlowDelay2, str);

            m_byte[0] = data[42];
            m_byte[1] = data[41];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            if (u_Val == 0)
                str = Res2Str("unused");
            else
                str = u_Val.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCoolingDelay2, str);

            m_byte[0] = data[48];
            m_byte[1] = data[47];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            if (u_Val == 0)
                str = Res2Str("unused");
            else
                str = u_Val.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupFuzzyDelay2, str);

            #region 2호기 센서사용유무
            m_byte[0] = data[54];
            m_byte[1] = data[53];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            if (u_Val == 0)
                str = Res2Str("unused");
            else
                str = "사용";
            UpdateTextBlock(txtSetupIsSensorUsing2, str);
            #endregion 2호기 센서사용유무

            m_byte[0] = data[62];
            m_byte[1] = data[61];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            if (u_Val == 0)
                str = Res2Str("unused");
            else
                str = "사용";
            UpdateTextBlock(txtSetupIsEqpUsing2, str);

            // As for unit 1, only the low byte, byte 68, is read as a signed calibration.
            m_byte[0] = data[68];
            m_byte[1] = data[67];
            locData = (sbyte)data[68];
            d_Val = locData * 0.1;
            str = d_Val.ToString() + "℃";
            UpdateTextBlock(txtSetupSensorCal2, str);

            m_byte[0] = data[74];
            m_byte[1] = data[73];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            if (u_Val == 0)
                str = Res2Str("auto");
            else
                str = Res2Str("manual");
            UpdateTextBlock(txtSetupAirBlowType2, str);

            // The same 1.9℃ cut-off as unit 1 turns the limit into "unused".
            m_byte[0] = data[80];
            m_byte[1] = data[79];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            d_Val = u_Val * 0.1;
            d_Val = Math.Round(d_Val, 2);
            if (d_Val <= 1.9)
                str = Res2Str("unused");
            else
                str = d_Val.ToString() + "℃";
            UpdateTextBlock(txtSetupLowTemper2, str);

            m_byte[0] = data[86];
            m_byte[1] = data[85];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            d_Val = u_Val * 0.1;
            d_Val = Math.Round(d_Val, 2);
            if (d_Val <= 1.9)
                str = Res2Str("unused");
            else
                str = d_Val.ToString() + "℃";
            UpdateTextBlock(txtSetupHiTemper2, str);

            m_byte[0] = data[92];
            m_byte[1] = data[91];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            if (u_Val == 0)
                str = Res2Str("natural");
            else if (u_Val == 1)
                str = Res2Str("heater");
            else if (u_Val == 2)
                str = Res2Str("water_defrosting");
            else
                str = "Unknown";
            UpdateTextBlock(txtSetupDefrostingType2, str);

            // Unit 2 uses the second bit of each group: defrost 180/4, fan 186/2, LSV 186/16, DH
            // 186/128 and pump 185/4. Its warnings come from 182 bits 2, 16, 128 and 181 bits 4,
            // 64, 128.
            if (data[62] > 0)
            {
                UpdateTextBlock(txtNo2Title, "2호기");

                SetStatusBorderColor(data[180], 4, bdSystemDefrost2);
                SetStatusBorderColor(data[186], 2, bdOutputFan2);
                SetStatusBorderColor(data[186], 16, bdOutputLSV2);
                SetStatusBorderColor(data[186], 128, bdOutputDH2);
                SetStatusBorderColor(data[185], 4, bdOutputDWPump2);

                SetWarningBorderColor(data[182], 2, bdWarningFan2);
                SetWarningBorderColor(data[182], 16, bdWarningPump2);
                SetWarningBorderColor(data[182], 128, bdWarningCDU2);
                SetWarningBorderColor(data[181], 4, bdWarningTemperSensor2);
                SetWarningBorderColor(data[181], 64, bdWarningLowTemper2);
                SetWarningBorderColor(data[181], 128, bdWarningHiTemper2);
            }
            else
            {
                UpdateTextBlock(txtNo2Title, "2호기(사용안함)");

                SetStatusBorderColor(0, 0, bdSystemDefrost2);
                SetStatusBorderColor(0, 0, bdOutputFan2);
                SetStatusBorderColor(0, 0, bdOutputLSV2);
                SetStatusBorderColor(0, 0, bdOutputDH2);
                SetStatusBorderColor(0, 0, bdOutputDWPump2);

                SetWarningBorderColor(0, 0, bdWarningFan2);
                SetWarningBorderColor(0, 0, bdWarningPump2);
                SetWarningBorderColor(0, 0, bdWarningCDU2);
                SetWarningBorderColor(0, 0, bdWarningTemperSensor2);
                SetWarningBorderColor(0, 0, bdWarningLowTemper2);
                SetWarningBorderColor(0, 0, bdWarningHiTemper2);
            }

            // Unit 2's nine slots sit in bytes 113–130, and its run-time low byte is byte 30.
            if (defrostScheduleWnd != null && defrostScheduleWnd.scheduleChart.eqpNo == 2)
            {
                defrostScheduleWnd.scheduleChart.SetCurrentTime(data[174], data[176]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, data[113], data[114], data[30]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, data[115], data[116], data[30]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, data[117], data[118], data[30]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, data[119], data[120], data[30]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, data[121], data[122], data[30]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, data[123], data[124], data[30]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, data[125], data[126], data[30]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, data[127], data[128], data[30]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, data[129], data[130], data[30]);
            }
            #endregion

            #region 3호기 화면 표시
            // Unit 3 shifts unit 1's words by four bytes: the set temperature is at 7–8 and the
            // outlet temperature at 193–194.
            m_byte[0] = data[8];
            m_byte[1] = data[7];
            i_Val = BitConverter.ToInt16(m_byte, 0);
            d_Val = i_Val * 0.1;
            str = d_Val.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper3MainPanel, str);
            UpdateTextBlock(txtSetupTemper3, str);

            if (data[58] == 0)        // 개별 표시방법은 출구온도 표시를 하여야함
            {
                m_byte[0] = data[194];
                m_byte[1] = data[193];
                i_Val = BitConverter.ToInt16(m_byte, 0);
                d_Val = i_Val * 0.1;
                str = d_Val.ToString() + "℃";
            }
            else                    // 평균 표시방법은 평균온도 표시를 하여야함
            {
                m_byte[0] = data[196];
                m_byte[1] = data[195];
                i_Val = BitConverter.ToInt16(m_byte, 0);
                d_Val = i_Val * 0.1;
                str = d_Val.ToString() + "℃";
            }
            UpdateTextBlock(txtCurTemper3MainPanel, str);

            m_byte[0] = data[14];
            m_byte[1] = data[13];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            d_Val = u_Val * 0.1;
            str = d_Val.ToString() + "℃";
            UpdateTextBlock(txtSetupDeviationTemper3, str);

            m_byte[0] = data[20];
            m_byte[1] = data[19];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            str = u_Val.ToString() + "회";
            UpdateTextBlock(txtSetupDefrostCount3, str);

            m_byte[0] = data[26];
            m_byte[1] = data[25];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            if (u_Val == 0)
                str = Res2Str("unused");
            else
                str = u_Val.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDelay3, str);

            m_byte[0] = data[32];
            m_byte[1] = data[31];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            str = u_Val.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostWorkingTime3, str);

            m_byte[0] = data[38];
            m_byte[1] = data[37];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            if (u_Val == 0)
                str = Res2Str("unused");
            else
                str = u_Val.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAirBlowDelay3, str);

            m_byte[0] = data[44];
            m_byte[1] = data[43];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            if (u_Val == 0)
                str = Res2Str("unused");
            else
                str = u_Val.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCoolingDelay3, str);

            m_byte[0] = data[50];
            m_byte[1] = data[49];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            if (u_Val == 0)
                str = Res2Str("unused");
            else
                str = u_Val.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupFuzzyDelay3, str);

            #region 3호기 센서사용유무
            m_byte[0] = data[56];
            m_byte[1] = data[55];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            if (u_Val == 0)
                str = Res2Str("unused");
            else
                str = "사용";
            UpdateTextBlock(txtSetupIsSensorUsing3, str);
            #endregion 3호기 센서사용유무

            m_byte[0] = data[64];
            m_byte[1] = data[63];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            if (u_Val == 0)
                str = Res2Str("unused");
            else
                str = "사용";
            UpdateTextBlock(txtSetupIsEqpUsing3, str);

            // Only byte 70 is read, as a signed 8-bit calibration.
            m_byte[0] = data[70];
            m_byte[1] = data[69];
            locData = (sbyte)data[70];
            d_Val = locData * 0.1;
            str = d_Val.ToString() + "℃";
            UpdateTextBlock(txtSetupSensorCal3, str);

            m_byte[0] = data[76];
            m_byte[1] = data[75];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            if (u_Val == 0)
                str = Res2Str("auto");
            else
                str = Res2Str("manual");
            UpdateTextBlock(txtSetupAirBlowType3, str);

            m_byte[0] = data[82];
            m_byte[1] = data[81];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            d_Val = u_Val * 0.1;
            d_Val = Math.Round(d_Val, 2);
            if (d_Val <= 1.9)
                str = Res2Str("unused");
            else
                str = d_Val.ToString() + "℃";
            UpdateTextBlock(txtSetupLowTemper3, str);

            m_byte[0] = data[88];
            m_byte[1] = data[87];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            d_Val = u_Val * 0.1;
            d_Val = Math.Round(d_Val, 2);
            if (d_Val <= 1.9)
                str = Res2Str("unused");
            else
                str = d_Val.ToString() + "℃";
            UpdateTextBlock(txtSetupHiTemper3, str);

            m_byte[0] = data[94];
            m_byte[1] = data[93];
            u_Val = BitConverter.ToUInt16(m_byte, 0);
            if (u_Val == 0)
                str = Res2Str("natural");
            else if (u_Val == 1)
                str = Res2Str("heater");
            else if (u_Val == 2)
                str = Res2Str("water_defrosting");
            else
                str = "Unknown";
            UpdateTextBlock(txtSetupDefrostingType3, str);

            // Unit 3 runs past bytes 186 and 182. Its DH lamp uses 185/1 and its pump 185/8; its
            // CDU and sensor warnings use 181 bits 1 and 8; its low and high temperature warnings
            // use byte 184 bits 1 and 2.
            if (data[64] > 0)
            {
                UpdateTextBlock(txtNo3Title, "3호기");

                SetStatusBorderColor(data[180], 8, bdSystemDefrost3);
                SetStatusBorderColor(data[186], 4, bdOutputFan3);
                SetStatusBorderColor(data[186], 32, bdOutputLSV3);
                SetStatusBorderColor(data[185], 1, bdOutputDH3);
                SetStatusBorderColor(data[185], 8, bdOutputDWPump3);
                SetWarningBorderColor(data[182], 4, bdWarningFan3);
                SetWarningBorderColor(data[182], 32, bdWarningPump3);
                SetWarningBorderColor(data[181], 1, bdWarningCDU3);
                SetWarningBorderColor(data[181], 8, bdWarningTemperSensor3);
                SetWarningBorderColor(data[184], 1, bdWarningLowTemper3);
                SetWarningBorderColor(data[184], 2, bdWarningHiTemper3);
            }
            else
            {
                UpdateTextBlock(txtNo3Title, "3호기(사용안함)");

                SetStatusBorderColor(0, 0, bdSystemDefrost3);
                SetStatusBorderColor(0, 0, bdOutputFan3);
                SetStatusBorderColor(0, 0, bdOutputLSV3);
                SetStatusBorderColor(0, 0, bdOutputDH3);
                SetStatusBorderColor(0, 0, bdOutputDWPump3);
                SetWarningBorderColor(0, 0, bdWarningFan3);
                SetWarningBorderColor(0, 0, bdWarningPump3);
                SetWarningBorderColor(0, 0, bdWarningCDU3);
                SetWarningBorderColor(0, 0, bdWarningTemperSensor3);
                SetWarningBorderColor(0, 0, bdWarningLowTemper3);
                SetWarningBorderColor(0, 0, bdWarningHiTemper3);
            }

            // Unit 3's slots are bytes 131–148, and its run-time low byte is byte 32.
            if (defrostScheduleWnd != null && defrostScheduleWnd.scheduleChart.eqpNo == 3)
            {
                defrostScheduleWnd.scheduleChart.SetCurrentTime(data[174], data[176]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, data[131], data[132], data[32]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, data[133], data[134], data[32]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, data[135], data[136], data[32]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, data[137], data[138], data[32]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, data[139], data[140], data[32]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, data[141], data[142], data[32]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, data[143], data[144], data[32]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, data[145], data[146], data[32]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, data[147], data[148], data[32]);
            }
            #endregion

            #region V2.1 관련 항목 표시
            // The heating controls exist only under the V2.1 protocol key. Under any other key,
            // the V2.0 key included, all four heating buttons are hidden.
            if (controller.ProtocolKey == "UCDDC400V210001")
            {
                ShowControl(btnSetupHeating_V21, true);

                // The heating enable word at bytes 197–198 shows 0 as "unused" and any nonzero
                // value as "used".
                m_byte[0] = data[198];
                m_byte[1] = data[197];
                u_Val = BitConverter.ToUInt16(m_byte, 0);

                if (u_Val == 0)
                    str = Res2Str("unused");
                else
                    str = Res2Str("used");

                UpdateTextBlock(txtSetupHeating_V21, str);

                // The three heating-deviation buttons are visible only while heating is enabled.
                // Their text is refreshed below either way.
                if (u_Val > 0)
                {
                    ShowControl(btnSetupHeatingDeviation1_V21, true);
                    ShowControl(btnSetupHeatingDeviation2_V21, true);
                    ShowControl(btnSetupHeatingDeviation3_V21, true);
                }
                else
                {
                    ShowControl(btnSetupHeatingDeviation1_V21, false);
                    ShowControl(btnSetupHeatingDeviation2_V21, false);
                    ShowControl(btnSetupHeatingDeviation3_V21, false);
                }

                // Heating deviations are unsigned tenths per unit, at bytes 199–200, 201–202 and
                // 203–204. A frame shorter than 205 bytes therefore throws here under the V2.1
                // key.
                m_byte[0] = data[200];
                m_byte[1] = data[199];
                u_Val = BitConverter.ToUInt16(m_byte, 0);
                d_Val = u_Val * 0.1;
                str = d_Val.ToString() + "℃";
                UpdateTextBlock(txtSetupHeatingDeviation1_V21, str);

                m_byte[0] = data[202];
                m_byte[1] = data[201];
                u_Val = BitConverter.ToUInt16(m_byte, 0);
                d_Val = u_Val * 0.1;
                str = d_Val.ToString() + "℃";
                UpdateTextBlock(txtSetupHeatingDeviation2_V21, str);

                m_byte[0] = data[204];
                m_byte[1] = data[203];
                u_Val = BitConverter.ToUInt16(m_byte, 0);
                d_Val = u_Val * 0.1;
                str = d_Val.ToString() + "℃";
                UpdateTextBlock(txtSetupHeatingDeviation3_V21, str);
            }
            else
            {
                // Under other keys the heating bytes are not read at all, so frames for those keys
                // can end at byte 196.
                ShowControl(btnSetupHeating_V21, false);
                ShowControl(btnSetupHeatingDeviation1_V21, false);
                ShowControl(btnSetupHeatingDeviation2_V21, false);
                ShowControl(btnSetupHeatingDeviation3_V21, false);
            }
            #endregion
        }
        #endregion

        #region 상태 보더 색상 설정
        /// <summary>
        /// One delegate type serves both lamp setters, because both take a border and an on/off
        /// flag.
        /// </summary>
        private delegate void SetStatusBorderColorDelegate(Border bd, bool bOn);

        /// <summary>
        /// Tests one bit and sets a status lamp green or gray; mask 0 always gives gray. Called off
        /// the border's thread, it queues the change with BeginInvoke and returns without waiting,
        /// so the colour appears later.
        /// </summary>
        private void SetStatusBorderColor(byte data, byte mask, Border bd)
        {
            bool bState = false;

            if ((data & mask) > 0)
            {
                bState = true;
            }

            if (bd.CheckAccess())
                SetStatusBorderColorCall(bd, bState);
            else
                bd.Dispatcher.BeginInvoke(new SetStatusBorderColorDelegate(SetStatusBorderColorCall), new object[] { bd, bState });
        }

        /// <summary>
        /// Runs on the border's own thread and assigns one of the shared brushes rather than
        /// creating a new one.
        /// </summary>
        private void SetStatusBorderColorCall(Border bd, bool bOn)
        {
            if (bOn)
            {
                bd.Background = greenBGColor;
            }
            else
            {
                bd.Background = grayBGColor;
            }
        }

        /// <summary>
        /// Works the same way as SetStatusBorderColor, but an active bit lights the lamp red.
        /// </summary>
        private void SetWarningBorderColor(byte data, byte mask, Border bd)
        {
            bool bState = false;

            if ((data & mask) > 0)
            {
                bState = true;
            }

            if (bd.CheckAccess())
                SetWarningBorderColorCall(bd, bState);
            else
                bd.Dispatcher.BeginInvoke(new SetStatusBorderColorDelegate(SetWarningBorderColorCall), new object[] { bd, bState });
        }

        /// <summary>
        /// Reuses the status delegate type, because the signature is identical.
        /// </summary>
        private void SetWarningBorderColorCall(Border bd, bool bOn)
        {
            if (bOn)
            {
                bd.Background = redBGColor;
            }
            else
            {
                bd.Background = grayBGColor;
            }
        }
        #endregion

        #region 공통설정
        /// <summary>
        /// Offers the two sensor modes and writes the choice to address 227, starting from the
        /// current word recent_data[27]. The list values 0 and 1 match UpdateUI's decoding.
        /// </summary>
        private void btnSetupSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "개별");
            items.Add(1, "평균");
            SetupControllerListValue("센서설정", controller.recent_data[27], (ushort)227, true, items);
        }

        /// <summary>
        /// Heating enable list for V2.1, written at address 297 from recent_data[97]. The button is
        /// visible only under that protocol key.
        /// </summary>
        private void btnSetupHeating_V21_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue("난방설정", controller.recent_data[97], (ushort)297, true, items);
        }

        /// <summary>
        /// Shows an error box and stops when no controller is set.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Passes the command word at address 288 (recent_data[88]) with mask 1, the power bit
            // that UpdateUI reads from byte 180.
            SetupChangePowerValue(288, (ushort)controller.recent_data[88], (ushort)1);
        }
        #endregion

        #region 1호기 설정
        //1호기 설정온도
        private void btnSetupTemper1_Click(object sender, RoutedEventArgs e)
        {
            // The factor 10 mirrors the ×0.1 that UpdateUI applies to bytes 3–4, and the -45 to 80
            // bounds are given with the range text.
            SetupControllerValue("1호기 설정온도", txtSetupTemper1.Text, "℃", (ushort)200, 10, "범위:-45~80℃", -45, 80);
        }
        //1호기 냉방편차
        private void btnSetupDeviationTemper1_Click(object sender, RoutedEventArgs e)
        {
            // The deviation range is 0.2–9.9℃ with factor 10, matching the unsigned tenths at
            // bytes 9–10.
            SetupControllerValue("1호기 냉방편차", txtSetupDeviationTemper1.Text, "℃", (ushort)203, 10, "범위:0.2~9.9℃", 0.2, 9.9);
        }
        //1호기 제상횟수
        private void btnSetupDefrostingCount1_Click(object sender, RoutedEventArgs e)
        {
            // The count uses factor 1 and range 0–9, the same as the number of schedule slots per
            // unit.
            SetupControllerValue("1호기 제상횟수", txtSetupDefrostCount1.Text, "회", (ushort)206, 1, "범위:0~9회", 0, 9);
        }
        //1호기 펌프지연
        private void btnSetupPumpDelay1_Click(object sender, RoutedEventArgs e)
        {
            // 센서사용안함이면 설정하지 못하게 막아야함
            SetupControllerValue_SingleMatchedValue("1호기 펌프지연", txtSetupPumpDelay1.Text, Res2Str("sec"), (ushort)209, 1, "범위:1~999초", 1, 999.0, false, 0, Res2Str("unused"), (controller.recent_data[9] == 0));
        }
        //1호기 제상동작시간
        private void btnSetupDefrostingWorkingTime1_Click(object sender, RoutedEventArgs e)
        {
            // The run time is 1–59 minutes with factor 1. Its low byte is what the schedule chart
            // receives.
            SetupControllerValue("1호기 제상동작시간", txtSetupDefrostWorkingTime1.Text, Res2Str("minute"), (ushort)212, 1, "범위:1~59분", 1, 59);
        }
        //1호기 송풍지연
        private void btnSetupAirBlowDelay1_Click(object sender, RoutedEventArgs e)
        {
            // 수동 선택 시에는 사용중이어야함
            SetupControllerValue_SingleMatchedValue("1호기 송풍지연", txtSetupAirBlowDelay1.Text, Res2Str("sec"), (ushort)215, 1, "범위:1~999초", 1, 999.0, false, 0, Res2Str("unused"), (controller.recent_data[15] == 0));
        }
        //1호기 냉방지연
        private void btnSetupCoolingDelay1_Click(object sender, RoutedEventArgs e)
        {
            // The false, 0 and "unused" arguments pair the special value 0 with the text UpdateUI
            // shows for it. The last argument tells whether recent_data[18] currently holds that
            // value.
            SetupControllerValue_SingleMatchedValue("1호기 냉방지연", txtSetupCoolingDelay1.Text, Res2Str("sec"), (ushort)218, 1, "범위:1~999초", 1, 999.0, false, 0, Res2Str("unused"), controller.recent_data[18] == 0);
        }
        //1호기 퍼지지연
        private void btnSetupFuzzyDelay1_Click(object sender, RoutedEventArgs e)
        {
            // The fuzzy delay word follows the same pattern at address 221, with recent_data[21].
            SetupControllerValue_SingleMatchedValue("1호기 퍼지지연", txtSetupFuzzyDelay1.Text, Res2Str("sec"), (ushort)221, 1, "범위:1~999초", 1, 999.0, false, 0, Res2Str("unused"), controller.recent_data[21] == 0);

        }
        //1호기 센서사용유무
        private void btnSetupIsSensorUsing1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Sensor in-use choice for unit 1, written at address 224 from recent_data[24].
            SetupControllerListValue("1호기 센서사용유무", controller.recent_data[24], (ushort)224, true, items);
        }

        //1호기 장비사용유무
        private void btnSetupIsEqpUsing1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Once the controller reports 0 in this word, UpdateUI grays unit 1's lamps and drops
            // it from the animations, since both test the low byte of this word.
            SetupControllerListValue("1호기 장비사용유무", controller.recent_data[28], (ushort)228, true, items);
        }
        //1호기 센서보정
        private void btnSetupSensorCal1_Click(object sender, RoutedEventArgs e)
        {
            // The calibration goes through ParameterSetupControllerValue instead of
            // SetupControllerValue. The ±9.9 bound with factor 10 fits the signed byte that
            // UpdateUI reads at byte 66.
            ParameterSetupControllerValue("1호기 센서보정", txtSetupSensorCal1.Text, "℃", (ushort)231, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        //1호기 송풍방식
        private void btnSetupAirBlowType1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("auto"));
            items.Add(1, Res2Str("manual"));
            // Air blow type, written at address 234: 0 auto, 1 manual.
            SetupControllerListValue("1호기 송풍방식", controller.recent_data[34], (ushort)234, true, items);
        }
        //1호기 저온설정
        private void btnSetupLowTemper1_Click(object sender, RoutedEventArgs e)
        {
            // Temperature limits pair the raw value 19 (1.9℃) with "unused", the same cut-off at
            // which UpdateUI shows "unused". The last argument compares recent_data[37] with 19.
            SetupControllerValue_SingleMatchedValue("1호기 저온설정", txtSetupLowTemper1.Text, "℃", (ushort)237, 10, "범위:2.0~80℃", 2, 80.0, true, 19, Res2Str("unused"), controller.recent_data[37] == 19);
        }
        //1호기 고온설정
        private void btnSetupHiTemper1_Click(object sender, RoutedEventArgs e)
        {
            // The high limit follows the same rule at address 240, with recent_data[40].
            SetupControllerValue_SingleMatchedValue("1호기 고온설정", txtSetupHiTemper1.Text, "℃", (ushort)240, 10, "범위:2.0~80℃", 2, 80.0, true, 19, Res2Str("unused"), controller.recent_data[40] == 19);
        }
        //1호기 제상방식
        private void btnSetupDefrostingType1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("natural"));
            items.Add(1, Res2Str("heater"));
            items.Add(2, Res2Str("water_defrosting"));
            // Three defrost methods at address 243. The list order matches UpdateUI's 0/1/2
            // decoding.
            SetupControllerListValue("1호기 제상방식", controller.recent_data[43], (ushort)243, true, items);
        }
        //1호기 난방편차
        private void btnSetupHeatingDeviation1_V21_Click(object sender, RoutedEventArgs e)
        {
            // Heating deviation for unit 1, address 298. Its button is visible only under V2.1
            // with heating on.
            ParameterSetupControllerValue("1호기 난방편차", txtSetupHeatingDeviation1_V21.Text, "℃", (ushort)298, 10, "범위:0.2~9.9℃", 0.2, 9.9);
        }
        /// <summary>
        /// Opens the schedule chart for unit 1 as a modal dialog.
        /// </summary>
        private void btnSetupDefrost1_Click(object sender, RoutedEventArgs e)
        {
            defrostScheduleWnd = new ScheduleChartWnd();

            // The IDs, title and owner are set before ShowDialog. eqpNo is what UpdateUI compares
            // to choose which unit's slots to push into the chart.
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(txtDetailController.Text + "-" + "1호기");
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            defrostScheduleWnd.scheduleChart.eqpNo = 1;
            // Edits made in the chart come back through ChangeDefrostTime, one slot per callback.
            // Each click attaches the handler to a new window, so subscriptions do not build up.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new XControls.ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);

            // ShowDialog blocks this handler until the window closes. While it is open,
            // defrostScheduleWnd stays set, so any UpdateUI call made meanwhile refreshes the
            // chart.
            defrostScheduleWnd.ShowDialog();
            // Clearing the field stops later UpdateUI calls from reaching the closed window.
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// 제상 버튼 누른 경우
        /// </summary>
        private void btnForcedDefrost1_Click(object sender, RoutedEventArgs e)
        {
            // Only the V2.0 and V2.1 protocol keys act on this button; under any other key it does
            // nothing.
            if (controller != null)
            {
                if (controller.ProtocolKey == "UCDDC400V200001" || controller.ProtocolKey == "UCDDC400V210001")
                {
                    // Unit 1 passes mask 2, its defrost bit in the command word at address 288,
                    // and leaves the rest to SetupChangeDefrostValue. Units 2 and 3 ask the user
                    // and build the word in their own handlers.
                    SetupChangeDefrostValue(288, (ushort)controller.recent_data[88], 2);
                }
            }
        }

        #endregion

        #region 2호기 설정
        //기준 설정
        //2호기 설정온도
        private void btnSetupTemper2_Click(object sender, RoutedEventArgs e)
        {
            // Unit 2's handlers mirror unit 1's, with every address and every recent_data index
            // one higher: 201, 204, 207, and so on.
            SetupControllerValue("2호기 설정온도", txtSetupTemper2.Text, "℃", (ushort)201, 10, "범위:-45~80℃", -45, 80);

        }
        //2호기 냉방편차
        private void btnSetupDeviationTemper2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("2호기 냉방편차", txtSetupDeviationTemper2.Text, "℃", (ushort)204, 10, "범위:0.2~9.9℃", 0.2, 9.9);
        }
        //2호기 제상횟수
        private void btnSetupDefrostingCount2_Click(object sender, RoutedEventArgs e)
        {
            // The count range 0–9 is the same as unit 1's, written at address 207.
            SetupControllerValue("2호기 제상횟수", txtSetupDefrostCount2.Text, "회", (ushort)207, 1, "범위:0~9회", 0, 9);
        }
        //2호기 펌프지연
        private void btnSetupPumpDelay2_Click(object sender, RoutedEventArgs e)
        {
            // 센서사용안함이면 설정하지 못하게 막아야함
            SetupControllerValue_SingleMatchedValue("2호기 펌프지연", txtSetupPumpDelay2.Text, Res2Str("sec"), (ushort)210, 1, "범위:1~999초", 1, 999.0, false, 0, Res2Str("unused"), (controller.recent_data[10] == 0));
        }
        //2호기 제상동작시간
        private void btnSetupDefrostingWorkingTime2_Click(object sender, RoutedEventArgs e)
        {
            // The run time is 1–59 minutes at address 213. Its low byte, byte 30, is what unit 2's
            // chart receives.
            SetupControllerValue("2호기 제상동작시간", txtSetupDefrostWorkingTime2.Text, Res2Str("minute"), (ushort)213, 1, "범위:1~59분", 1, 59);
        }
        //2호기 송풍지연
        private void btnSetupAirBlowDelay2_Click(object sender, RoutedEventArgs e)
        {
            // 수동 선택 시에는 사용중이어야함
            SetupControllerValue_SingleMatchedValue("2호기 송풍지연", txtSetupAirBlowDelay2.Text, Res2Str("sec"), (ushort)216, 1, "범위:1~999초", 1, 999.0, false, 0, Res2Str("unused"), (controller.recent_data[16] == 0));
        }
        //2호기 냉방지연
        private void btnSetupCoolingDelay2_Click(object sender, RoutedEventArgs e)
        {
            // As with unit 1, the special value 0 means "unused", checked against recent_data[19].
            SetupControllerValue_SingleMatchedValue("2호기 냉방지연", txtSetupCoolingDelay2.Text, Res2Str("sec"), (ushort)219, 1, "범위:1~999초", 1, 999.0, false, 0, Res2Str("unused"), controller.recent_data[19] == 0);
        }
        //2호기 퍼지지연
        private void btnSetupFuzzyDelay2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("2호기 퍼지지연", txtSetupFuzzyDelay2.Text, Res2Str("sec"), (ushort)222, 1, "범위:1~999초", 1, 999.0, false, 0, Res2Str("unused"), controller.recent_data[22] == 0);

        }
        //2호기 센서사용유무
        private void btnSetupIsSensorUsing2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue("2호기 센서사용유무", controller.recent_data[25], (ushort)225, true, items);
        }
        //2호기 장비사용유무
        private void btnSetupIsEqpUsing2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Unit 2's in-use word at address 229 is the one whose low byte, byte 62, gates its
            // lamps and animations.
            SetupControllerListValue("2호기 장비사용유무", controller.recent_data[29], (ushort)229, true, items);
        }
        //2호기 센서보정
        private void btnSetupSensorCal2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("2호기 센서보정", txtSetupSensorCal2.Text, "℃", (ushort)232, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }
        //2호기 송풍방식
        private void btnSetupAirBlowType2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("auto"));
            items.Add(1, Res2Str("manual"));
            SetupControllerListValue("2호기 송풍방식", controller.recent_data[35], (ushort)235, true, items);
        }
        //2호기 저온설정
        private void btnSetupLowTemper2_Click(object sender, RoutedEventArgs e)
        {
            // The raw value 19 is the "unused" match, checked against recent_data[38].
            SetupControllerValue_SingleMatchedValue("2호기 저온설정", txtSetupLowTemper2.Text, "℃", (ushort)238, 10, "범위:2.0~80.0℃", 2, 80.0, true, 19, Res2Str("unused"), controller.recent_data[38] == 19);
        }
        //2호기 고온설정
        private void btnSetupHiTemper2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("2호기 고온설정", txtSetupHiTemper2.Text, "℃", (ushort)241, 10, "범위:2.0~80.0℃", 2, 80.0, true, 19, Res2Str("unused"), controller.recent_data[41] == 19);
        }
        //2호기 제상방식
        private void btnSetupDefrostingType2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("natural"));
            items.Add(1, Res2Str("heater"));
            items.Add(2, Res2Str("water_defrosting"));
            SetupControllerListValue("2호기 제상방식", controller.recent_data[44], (ushort)244, true, items);
        }
        //2호기 난방편차
        private void btnSetupHeatingDeviation2_V21_Click(object sender, RoutedEventArgs e)
        {
            // Heating deviation for unit 2, address 299.
            ParameterSetupControllerValue("2호기 난방편차", txtSetupHeatingDeviation2_V21.Text, "℃", (ushort)299, 10, "범위:0.2~9.9℃", 0.2, 9.9);
        }

        /// <summary>
        /// Works the same as unit 1's schedule button, with eqpNo 2, so UpdateUI feeds the chart
        /// slots from bytes 113–130.
        /// </summary>
        private void btnSetupDefrost2_Click(object sender, RoutedEventArgs e)
        {
            defrostScheduleWnd = new ScheduleChartWnd();

            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(txtDetailController.Text + "-" + "2호기");
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            defrostScheduleWnd.scheduleChart.eqpNo = 2;
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new XControls.ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);

            defrostScheduleWnd.ShowDialog();
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// 제상 버튼 누른 경우
        /// </summary>
        private void btnForcedDefrost2_Click(object sender, RoutedEventArgs e)
        {
            if (controller != null)
            {
                if (controller.ProtocolKey == "UCDDC400V200001" || controller.ProtocolKey == "UCDDC400V210001")
                {
                    // bChecked records which way the toggle goes: true starts a forced defrost,
                    // false stops one.
                    bool bChecked = false;

                    // Bit 0x04 of the command word is unit 2's defrost bit, the same bit UpdateUI
                    // reads from byte 180 for its defrost lamp.
                    if ((controller.recent_data[88] & 0x04) > 0)        // 제상중
                    {
                        bChecked = false;

                        // The user must confirm in either direction. Any answer but Yes leaves the
                        // controller unchanged.
                        var result = MessageBox.Show("현재 제상중입니다. 제상을 중지하시겠습니까?", "알림", MessageBoxButton.YesNo, MessageBoxImage.Question);

                        if (result != MessageBoxResult.Yes)
                            return;
                    }
                    else
                    {
                        bChecked = true;

                        var result = MessageBox.Show("강제 제상을 시작합니까?", Res2Str("ok"), MessageBoxButton.YesNo, MessageBoxImage.Question);

                        if (result != MessageBoxResult.Yes)
                            return;
                    }

                    // Starts from the last received command word, so the other bits, such as power
                    // and the other units' defrost bits, go back unchanged.
                    int loc = controller.recent_data[88];

                    // XOR clears the bit here only because this branch is reached when the bit was
                    // set. For example, 0x05 becomes 0x01 when stopping, and starting from 0x01
                    // the OR gives 0x05.
                    if (bChecked) //설정
                        loc |= 0x04;
                    else //해제
                        loc ^= 0x04;

                    // Convert.ToUInt16 accepts any value up to 0xFFFF, including the 0x8000
                    // remote-stop bit that timer_Tick reads.
                    UInt16 val = Convert.ToUInt16(loc);
                    ushort idx = 288;
                    string str = String.Format("2호기 {0}", bChecked ? "강제 제상을 시작합니다." : "제상을 강제로 중단합니다.");
                    // The message reads as unit 2's forced defrost starting or being stopped,
                    // chosen from bChecked.
                    SetValueForController(idx, val, str);
                }
            }
        }
        #endregion

        #region 3호기 설정
        //기준 설정
        //3호기 설정온도
        private void btnSetupTemper3_Click(object sender, RoutedEventArgs e)
        {
            // Unit 3's handlers use addresses and recent_data indexes two above unit 1's: 202,
            // 205, 208, and so on.
            SetupControllerValue("3호기 설정온도", txtSetupTemper3.Text, "℃", (ushort)202, 10, "범위:-45~80℃", -45, 80);
        }
        //3호기 냉방편차
        private void btnSetupDeviationTemper3_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("3호기 냉방편차", txtSetupDeviationTemper3.Text, "℃", (ushort)205, 10, "범위:0.2~9.9℃", 0.2, 9.9);
        }
        //3호기 제상횟수
        private void btnSetupDefrostingCount3_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("3호기 제상횟수", txtSetupDefrostCount3.Text, "회", (ushort)208, 1, "범위:0~9회", 0, 9);
        }
        //3호기 펌프지연
        private void btnSetupPumpDelay3_Click(object sender, RoutedEventArgs e)
        {
            // 센서사용안함이면 설정하지 못하게 막아야함
            SetupControllerValue_SingleMatchedValue("3호기 펌프지연", txtSetupPumpDelay3.Text, Res2Str("sec"), (ushort)211, 1, "범위:1~999초", 1, 999.0, false, 0, Res2Str("unused"), (controller.recent_data[11] == 0));
        }
        //3호기 제상동작시간
        private void btnSetupDefrostingWorkingTime3_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("3호기 제상동작시간", txtSetupDefrostWorkingTime3.Text, Res2Str("minute"), (ushort)214, 1, "범위:1~59분", 1, 59);
        }
        //3호기 송풍지연
        private void btnSetupAirBlowDelay3_Click(object sender, RoutedEventArgs e)
        {
            // 수동 선택 시에는 사용중이어야함
            SetupControllerValue_SingleMatchedValue("3호기 송풍지연", txtSetupAirBlowDelay3.Text, Res2Str("sec"), (ushort)217, 1, "범위:1~999초", 1, 999.0, false, 0, Res2Str("unused"), (controller.recent_data[17] == 0));
        }
        //3호기 냉방지연
        private void btnSetupCoolingDelay3_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("3호기 냉방지연", txtSetupCoolingDelay3.Text, Res2Str("sec"), (ushort)220, 1, "범위:1~999초", 1, 999.0, false, 0, Res2Str("unused"), controller.recent_data[20] == 0);
        }
        //3호기 퍼지지연
        private void btnSetupFuzzyDelay3_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("3호기 퍼지지연", txtSetupFuzzyDelay3.Text, Res2Str("sec"), (ushort)223, 1, "범위:1~999초", 1, 999.0, false, 0, Res2Str("unused"), controller.recent_data[23] == 0);
        }
        //3호기 센서사용유무
        private void btnSetupIsSensorUsing3_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue("3호기 센서사용유무", controller.recent_data[26], (ushort)226, true, items);
        }
        //3호기 장비사용유무
        private void btnSetupIsEqpUsing3_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue("3호기 장비사용유무", controller.recent_data[30], (ushort)230, true, items);
        }
        //3호기 센서보정
        private void btnSetupSensorCal3_Click(object sender, RoutedEventArgs e)
        {
            // Unit 3's calibration at address 233 uses the same ±9.9 bound as the signed byte read
            // at byte 70.
            ParameterSetupControllerValue("3호기 센서보정", txtSetupSensorCal3.Text, "℃", (ushort)233, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }
        //3호기 송풍방식
        private void btnSetupAirBlowType3_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("auto"));
            items.Add(1, Res2Str("manual"));
            SetupControllerListValue("3호기 송풍방식", controller.recent_data[36], (ushort)236, true, items);
        }
        //3호기 저온설정
        private void btnSetupLowTemper3_Click(object sender, RoutedEventArgs e)
        {
            // The raw value 19 is the "unused" match for both unit 3 limits, at addresses 239 and
            // 242.
            SetupControllerValue_SingleMatchedValue("3호기 저온설정", txtSetupLowTemper3.Text, "℃", (ushort)239, 10, "범위:2.0~80.0℃", 2, 80.0, true, 19, Res2Str("unused"), controller.recent_data[39] == 19);
        }
        //3호기 고온설정
        private void btnSetupHiTemper3_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("3호기 고온설정", txtSetupHiTemper3.Text, "℃", (ushort)242, 10, "범위:2.0~80.0℃", 2, 80.0, true, 19, Res2Str("unused"), controller.recent_data[42] == 19);
        }
        //3호기 제상방식
        private void btnSetupDefrostingType3_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("natural"));
            items.Add(1, Res2Str("heater"));
            items.Add(2, Res2Str("water_defrosting"));
            SetupControllerListValue("3호기 제상방식", controller.recent_data[45], (ushort)245, true, items);
        }
        //3호기 난방편차
        private void btnSetupHeatingDeviation3_V21_Click(object sender, RoutedEventArgs e)
        {
            // Heating deviation for unit 3, address 300.
            ParameterSetupControllerValue("3호기 난방편차", txtSetupHeatingDeviation3_V21.Text, "℃", (ushort)300, 10, "범위:0.2~9.9℃", 0.2, 9.9);
        }
        /// <summary>
        /// Works the same as unit 1's schedule button, with eqpNo 3, so UpdateUI feeds the chart
        /// slots from bytes 131–148.
        /// </summary>
        private void btnSetupDefrost3_Click(object sender, RoutedEventArgs e)
        {
            defrostScheduleWnd = new ScheduleChartWnd();

            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(txtDetailController.Text + "-" + "3호기");
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            defrostScheduleWnd.scheduleChart.eqpNo = 3;
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new XControls.ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);

            defrostScheduleWnd.ShowDialog();
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// 제상 버튼 누른 경우
        /// </summary>
        private void btnForcedDefrost3_Click(object sender, RoutedEventArgs e)
        {
            if (controller != null)
            {
                if (controller.ProtocolKey == "UCDDC400V200001" || controller.ProtocolKey == "UCDDC400V210001")
                {
                    bool bChecked = false;

                    // Unit 3's defrost bit is 0x08. The rest of the flow matches unit 2's handler,
                    // including the XOR that clears the bit only in the branch where it was set.
                    if ((controller.recent_data[88] & 0x08) > 0)        // 제상중
                    {
                        bChecked = false;

                        var result = MessageBox.Show("현재 제상중입니다. 제상을 중지하시겠습니까?", Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question);

                        if (result != MessageBoxResult.Yes)
                            return;
                    }
                    else
                    {
                        bChecked = true;

                        var result = MessageBox.Show("강제 제상을 시작합니까?", Res2Str("ok"), MessageBoxButton.YesNo, MessageBoxImage.Question);

                        if (result != MessageBoxResult.Yes)
                            return;
                    }

                    int loc = controller.recent_data[88];

                    if (bChecked) //설정
                        loc |= 0x08;
                    else //해제
                        loc ^= 0x08;

                    UInt16 val = Convert.ToUInt16(loc);
                    ushort idx = 288;
                    string str = String.Format("3호기 {0}", bChecked ? "강제 제상을 시작합니다." : "제상을 강제로 중단합니다.");
                    SetValueForController(idx, val, str);
                }
            }
        }
        #endregion

        #region 제상 예약 변경
        /// <summary>
        /// Unpacks the seven-byte callback from the schedule chart: bytes 0–1 are the converter ID
        /// in host byte order, 2 the controller ID, 3 the unit, 4 the slot, 5 the hour and 6 the
        /// minute. A shorter buffer throws here, before the try block in
        /// SetDefrostTimeForDWController.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            UInt16 conv_id = 0;
            byte ctrlr_id = 0;
            byte eqpNo = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;

            conv_id = BitConverter.ToUInt16(buffer, 0);
            ctrlr_id = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];

            SetDefrostTimeForDWController(conv_id, ctrlr_id, eqpNo, count, hour, minute);
        }

        /// <summary>
        /// Writes one schedule slot to address 246 + 9×(unit−1) + (slot−1), so unit 2 slot 3 gives
        /// 257. These addresses are 200 plus the word indexes whose bytes UpdateUI passes to the
        /// chart. Exceptions are logged, not rethrown.
        /// </summary>
        public void SetDefrostTimeForDWController(UInt16 converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (controller != null)
                {
                    UInt16 start_addr = 0;

                    #region 제상시간
                    // A unit outside 1–3 or a slot outside 1–9 matches no case and leaves
                    // start_addr at its initial 0, which is then passed to SetValueForController.
                    if (eqpNo == 1)
                    {
                        switch (count)
                        {
                            case 1:
                                start_addr = (ushort)246; break;
                            case 2:
                                start_addr = (ushort)247; break;
                            case 3:
                                start_addr = (ushort)248; break;
                            case 4:
                                start_addr = (ushort)249; break;
                            case 5:
                                start_addr = (ushort)250; break;
                            case 6:
                                start_addr = (ushort)251; break;
                            case 7:
                                start_addr = (ushort)252; break;
                            case 8:
                                start_addr = (ushort)253; break;
                            case 9:
                                start_addr = (ushort)254; break;
                        }
                    }
                    else if (eqpNo == 2)
                    {
                        switch (count)
                        {
                            case 1:
                                start_addr = (ushort)255; break;
                            case 2:
                                start_addr = (ushort)256; break;
                            case 3:
                                start_addr = (ushort)257; break;
                            case 4:
                                start_addr = (ushort)258; break;
                            case 5:
                                start_addr = (ushort)259; break;
                            case 6:
                                start_addr = (ushort)260; break;
                            case 7:
                                start_addr = (ushort)261; break;
                            case 8:
                                start_addr = (ushort)262; break;
                            case 9:
                                start_addr = (ushort)263; break;
                        }
                    }
                    else if (eqpNo == 3)
                    {
                        switch (count)
                        {
                            case 1:
                                start_addr = (ushort)264; break;
                            case 2:
                                start_addr = (ushort)265; break;
                            case 3:
                                start_addr = (ushort)266; break;
                            case 4:
                                start_addr = (ushort)267; break;
                            case 5:
                                start_addr = (ushort)268; break;
                            case 6:
                                start_addr = (ushort)269; break;
                            case 7:
                                start_addr = (ushort)270; break;
                            case 8:
                                start_addr = (ushort)271; break;
                            case 9:
                                start_addr = (ushort)272; break;
                        }
                    }
                    #endregion

                    // The hour goes to the high byte and the minute to the low byte on a
                    // little-endian host, the same order UpdateUI reads. For example, 06:30 packs
                    // to 6×256+30 = 1566 (0x061E).
                    byte[] b_sendData = new byte[2];
                    b_sendData[1] = hour;
                    b_sendData[0] = minute;

                    UInt16 u16data = BitConverter.ToUInt16(b_sendData, 0);
                    // The message states the unit, the slot number, and the new time as hours and
                    // minutes padded to two digits.
                    string msg = String.Format("{0}호기 {1}회 제상시간을 {2:D2}시{3:D2}분으로 변경했습니다.", eqpNo, count, hour, minute);
                    SetValueForController(start_addr, u16data, msg);
                }
            }
            catch (Exception Ex)
            {
                // Errors from the write end here, after the method name, message and stack trace
                // are logged.
                Logging.PrintLog("DV_UCDWDDC400V20::SetDefrostTimeForDWController() : " + Ex.Message + "\n" + Ex.StackTrace);
            }
        }
        #endregion

        #region 화면 Clear
        /// <summary>
        /// Clears every field and lamp, turns the animation and power image off, and starts a
        /// one-second timer for the remote-stop blink. Each call stops the timer created earlier
        /// and creates and starts a new one.
        /// </summary>
        public override void InitializeUI()
        {
            // Stops every storyboard at once, before the text and lamps are reset.
            RunAnimation(ani, false);

            #region 공통
            // Passes empty strings to the shared fields, including the V2.1 heating text even when
            // that key is not in use.
            UpdateTextBlock(txtSetupSensor, "");
            UpdateTextBlock(txtSetupHeating_V21, "");

            #endregion 공통

            #region 1호구간
            UpdateTextBlock(txtSetupTemper1MainPanel, "");
            UpdateTextBlock(txtCurTemper1MainPanel, "");
            UpdateTextBlock(txtSetupTemper1, "");
            UpdateTextBlock(txtSetupDeviationTemper1, "");
            UpdateTextBlock(txtSetupDefrostCount1, "");
            UpdateTextBlock(txtSetupPumpDelay1, "");
            UpdateTextBlock(txtSetupDefrostWorkingTime1, "");
            UpdateTextBlock(txtSetupAirBlowDelay1, "");
            UpdateTextBlock(txtSetupCoolingDelay1, "");
            UpdateTextBlock(txtSetupFuzzyDelay1, "");
            UpdateTextBlock(txtSetupIsSensorUsing1, "");
            UpdateTextBlock(txtSetupIsEqpUsing1, "");
            UpdateTextBlock(txtSetupSensorCal1, "");
            UpdateTextBlock(txtSetupAirBlowType1, "");
            UpdateTextBlock(txtSetupLowTemper1, "");
            UpdateTextBlock(txtSetupHiTemper1, "");
            UpdateTextBlock(txtSetupDefrostingType1, "");
            UpdateTextBlock(txtSetupHeatingDeviation1_V21, "");

            // Mask 0 forces gray, the same off state UpdateUI uses for a unit that is not in use.
            SetStatusBorderColor(0, 0, bdOutputFan1);
            SetStatusBorderColor(0, 0, bdOutputLSV1);
            SetStatusBorderColor(0, 0, bdOutputDH1);
            SetStatusBorderColor(0, 0, bdOutputDWPump1);
            SetWarningBorderColor(0, 0, bdWarningFan1);
            SetWarningBorderColor(0, 0, bdWarningPump1);
            SetWarningBorderColor(0, 0, bdWarningCDU1);
            SetWarningBorderColor(0, 0, bdWarningTemperSensor1);
            SetWarningBorderColor(0, 0, bdWarningLowTemper1);
            SetWarningBorderColor(0, 0, bdWarningHiTemper1);
            #endregion

            #region 2호구간
            UpdateTextBlock(txtSetupTemper2MainPanel, "");
            UpdateTextBlock(txtCurTemper2MainPanel, "");
            UpdateTextBlock(txtSetupTemper2, "");
            UpdateTextBlock(txtSetupDeviationTemper2, "");
            UpdateTextBlock(txtSetupDefrostCount2, "");
            UpdateTextBlock(txtSetupPumpDelay2, "");
            UpdateTextBlock(txtSetupDefrostWorkingTime2, "");
            UpdateTextBlock(txtSetupAirBlowDelay2, "");
            UpdateTextBlock(txtSetupCoolingDelay2, "");
            UpdateTextBlock(txtSetupFuzzyDelay2, "");
            UpdateTextBlock(txtSetupIsSensorUsing2, "");
            UpdateTextBlock(txtSetupIsEqpUsing2, "");
            UpdateTextBlock(txtSetupSensorCal2, "");
            UpdateTextBlock(txtSetupAirBlowType2, "");
            UpdateTextBlock(txtSetupLowTemper2, "");
            UpdateTextBlock(txtSetupHiTemper2, "");
            UpdateTextBlock(txtSetupDefrostingType2, "");
            UpdateTextBlock(txtSetupHeatingDeviation2_V21, "");

            SetStatusBorderColor(0, 0, bdOutputFan2);
            SetStatusBorderColor(0, 0, bdOutputLSV2);
            SetStatusBorderColor(0, 0, bdOutputDH2);
            SetStatusBorderColor(0, 0, bdOutputDWPump2);
            SetWarningBorderColor(0, 0, bdWarningFan2);
            SetWarningBorderColor(0, 0, bdWarningPump2);
            SetWarningBorderColor(0, 0, bdWarningCDU2);
            SetWarningBorderColor(0, 0, bdWarningTemperSensor2);
            SetWarningBorderColor(0, 0, bdWarningLowTemper2);
            SetWarningBorderColor(0, 0, bdWarningHiTemper2);
            #endregion

            #region 3호구간
            UpdateTextBlock(txtSetupTemper3MainPanel, "");
            UpdateTextBlock(txtCurTemper3MainPanel, "");
            UpdateTextBlock(txtSetupTemper3, "");
            UpdateTextBlock(txtSetupDeviationTemper3, "");
            UpdateTextBlock(txtSetupDefrostCount3, "");
            UpdateTextBlock(txtSetupPumpDelay3, "");
            UpdateTextBlock(txtSetupDefrostWorkingTime3, "");
            UpdateTextBlock(txtSetupAirBlowDelay3, "");
            UpdateTextBlock(txtSetupCoolingDelay3, "");
            UpdateTextBlock(txtSetupFuzzyDelay3, "");
            UpdateTextBlock(txtSetupIsSensorUsing3, "");
            UpdateTextBlock(txtSetupIsEqpUsing3, "");
            UpdateTextBlock(txtSetupSensorCal3, "");
            UpdateTextBlock(txtSetupAirBlowType3, "");
            UpdateTextBlock(txtSetupLowTemper3, "");
            UpdateTextBlock(txtSetupHiTemper3, "");
            UpdateTextBlock(txtSetupDefrostingType3, "");
            UpdateTextBlock(txtSetupHeatingDeviation3_V21, "");

            SetStatusBorderColor(0, 0, bdOutputFan3);
            SetStatusBorderColor(0, 0, bdOutputLSV3);
            SetStatusBorderColor(0, 0, bdOutputDH3);
            SetStatusBorderColor(0, 0, bdOutputDWPump3);
            SetWarningBorderColor(0, 0, bdWarningFan3);
            SetWarningBorderColor(0, 0, bdWarningPump3);
            SetWarningBorderColor(0, 0, bdWarningCDU3);
            SetWarningBorderColor(0, 0, bdWarningTemperSensor3);
            SetWarningBorderColor(0, 0, bdWarningLowTemper3);
            SetWarningBorderColor(0, 0, bdWarningHiTemper3);
            #endregion

            // Passes 0 for both the value and the mask, so the power image gets the off state.
            SetImagePowerButton(imgPower, 0, 0);

            // The old timer's Tick handler stays attached, but a stopped DispatcherTimer does not
            // fire, so only one blink timer runs after repeated calls.
            if (timer != null) timer.Stop();
            // A DispatcherTimer made here ticks on the dispatcher of the thread running
            // InitializeUI, which is why timer_Tick can set txtRemoteStop directly.
            timer = new DispatcherTimer();
            // A one-second interval gives a two-second blink cycle: one second visible, one second
            // collapsed.
            timer.Interval = new TimeSpan(0, 0, 1);
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();
        }

        /// <summary>
        /// Runs on each tick. It flips the phase first, then shows the remote-stop text on the
        /// visible phase only when the controller is connected, has data, and has bit 0x8000 of
        /// recent_data[88] set. A disconnected controller or missing data leaves the text as it
        /// was.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            bOnText = !bOnText;

            if (controller != null)
                if (controller.IsConnected && controller.recent_data != null)
                {
                    // 0x8000 is the top bit of the command word at address 288, which is the high
                    // bit of byte 179 in UpdateUI's frame, above every bit UpdateUI decodes from
                    // byte 180.
                    if ((controller.recent_data[88] & 0x8000) > 0)
                    {
                        txtRemoteStop.Visibility = bOnText ? Visibility.Visible : Visibility.Collapsed;
                    }
                    else
                        txtRemoteStop.Visibility = Visibility.Collapsed;
                }
        }
        #endregion
    }
}
