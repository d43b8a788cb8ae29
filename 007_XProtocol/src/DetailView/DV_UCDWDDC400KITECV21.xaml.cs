/*
 * Shows and edits a controller with three units. UpdateUI turns each received frame into text,
 * border colors and animations, and while a defrost schedule window is open it also sends that
 * window the slot times of the unit it shows. Click handlers write one value at a time through the
 * base view's helpers. Each uses an address from 200 upward and reads the current value from
 * controller.recent_data at that address minus 200. The frame holds the word for address A high
 * byte first at data[3 + 2 * (A - 200)], so address 200 sits at bytes 3 and 4. bTestMode, set by
 * UpdateUI, gates the output toggles, and bRemoteStop drives the blinking label timer.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;
using Common;
using XControls;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UCDWDDC400KITECV21.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UCDWDDC400KITECV21 : BaseDetailView, IDetailView
    {
        /// <summary>
        /// Copy of bit 0x20 of data[180] from the latest frame. The output-border click handlers
        /// return at once while it is false, and it stays false until the first UpdateUI.
        /// </summary>
        bool bTestMode = false;
        /// <summary>
        /// Set only by UpdateUI, and only for one protocol key. For any other key it keeps its
        /// initial false, so the timer keeps the label hidden.
        /// </summary>
        bool bRemoteStop = false;
        /// <summary>
        /// Blink timer for txtRemoteStop. Each constructor starts it, Loaded starts it again and
        /// Unloaded stops it, so a view that is unloaded and then reloaded resumes blinking.
        /// </summary>
        DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// The border helpers share three brushes: green for an active output, red for an active
        /// warning, and gray for an inactive one or for any border of an unused unit.
        /// </summary>
        System.Windows.Media.Brush greenBGColor = null;
        System.Windows.Media.Brush grayBGColor = null;
        System.Windows.Media.Brush redBGColor = null;

        /// <summary>
        /// Non-null only while a schedule dialog opened from one of the Defrost buttons is showing.
        /// UpdateUI checks it to push live slot times into that dialog, and each opener sets it
        /// back to null once ShowDialog returns.
        /// </summary>
        ScheduleChartWnd defrostScheduleWnd = null;

        /// <summary>
        /// This form sets no controller itself, so UpdateUI returns early for as long as the base
        /// view's controller is null.
        /// </summary>
        public DV_UCDWDDC400KITECV21()
        {
            InitializeComponent();

            // The RGB triples are fixed here and repeated in the other constructor, so a color
            // change has to be made in both places.
            greenBGColor = new SolidColorBrush(Color.FromRgb(43, 197, 0));
            grayBGColor = new SolidColorBrush(Color.FromRgb(130, 143, 148));
            redBGColor = new SolidColorBrush(Color.FromRgb(237, 61, 86));

            // The one-second tick blinks the remote-stop label. It runs while the view is loaded,
            // and when remote stop is off each tick forces the label hidden.
            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();
        }

        /// <summary>
        /// Builds the view for one controller. controllerName goes into the header text, and ctrl
        /// becomes the controller whose recent_data every click handler reads.
        /// </summary>
        public DV_UCDWDDC400KITECV21(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            greenBGColor = new SolidColorBrush(Color.FromRgb(43, 197, 0));
            grayBGColor = new SolidColorBrush(Color.FromRgb(130, 143, 148));
            redBGColor = new SolidColorBrush(Color.FromRgb(237, 61, 86));

            // The name is written before controller is assigned. The same header text is later put
            // in front of each schedule window's controller name.
            UpdateTextBlock(txtDetailController, controllerName);

            controller = ctrl;

            // Same blink setup as the parameterless constructor. Each instance attaches the Tick
            // handler once.
            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();
        }

        /// <summary>
        /// Runs once a second on the UI thread. While bRemoteStop holds, it flips the label between
        /// Visible and Hidden, so one blink takes two seconds. Otherwise it forces Hidden, so a
        /// cleared flag hides the label within one tick.
        /// </summary>
        private void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (bRemoteStop)
            {
                if (txtRemoteStop.Visibility == System.Windows.Visibility.Visible)
                    txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Decodes one frame and refreshes every display field. Each word is read by putting the
        /// high byte in tmpBuf[1] and the low byte in tmpBuf[0]; on a little-endian host
        /// BitConverter then returns high * 256 + low. Temperatures are tenths of a degree, signed
        /// where a setpoint can be below zero. The frame must hold at least 205 bytes, or indexing
        /// throws partway through and leaves the fields already written as they are.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Null data, empty data or a missing controller leave the display as it was.
            // InitializeUI is the method that blanks it.
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            if (controller == null)
                return;


            // Two-byte scratch buffer reused for every word below. Each read overwrites both bytes
            // before the buffer is converted.
            byte[] tmpBuf = new byte[2];

            // Six time words at bytes 167-178, read in the order the format string below prints
            // them: year, month, day, hour, minute, second.
            ushort[] arrTime = new ushort[6];
            tmpBuf[0] = data[168];
            tmpBuf[1] = data[167];
            arrTime[0] = BitConverter.ToUInt16(tmpBuf, 0);
            // The device sends the year without its century, so a raw N shows as 2000 + N.
            // Convert.ToUInt16 throws if the raw word is above 63535.
            arrTime[0] = Convert.ToUInt16(arrTime[0] + 2000);
            tmpBuf[0] = data[170];
            tmpBuf[1] = data[169];
            arrTime[1] = BitConverter.ToUInt16(tmpBuf, 0);
            tmpBuf[0] = data[172];
            tmpBuf[1] = data[171];
            arrTime[2] = BitConverter.ToUInt16(tmpBuf, 0);
            tmpBuf[0] = data[174];
            tmpBuf[1] = data[173];
            arrTime[3] = BitConverter.ToUInt16(tmpBuf, 0);
            tmpBuf[0] = data[176];
            tmpBuf[1] = data[175];
            arrTime[4] = BitConverter.ToUInt16(tmpBuf, 0);
            tmpBuf[0] = data[178];
            tmpBuf[1] = data[177];
            arrTime[5] = BitConverter.ToUInt16(tmpBuf, 0);

            short nValue;
            ushort nRetValue;
            double dValue;
            String str;

            // D2 pads single digits, so hour 7, minute 5, second 0 prints as 07:05:00. D4 pads the
            // year to four digits.
            str = String.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}", arrTime[0], arrTime[1], arrTime[2], arrTime[3], arrTime[4], arrTime[5]);
            UpdateTextBlock(txtCurTime, str);

            // The average temperature word at bytes 195-196 is signed: raw 0xFF38 is -200 and
            // shows as -20℃.
            tmpBuf[0] = data[196];
            tmpBuf[1] = data[195];
            nValue = BitConverter.ToInt16(tmpBuf, 0);

            dValue = nValue * 0.1;
            // ToString follows the current culture, so the decimal separator matches the system
            // settings. The same holds for every temperature string below.
            str = dValue.ToString() + "℃";
            UpdateTextBlock(txtAvgTemper, str);

            // The sensor mode word at bytes 57-58 (address 227) is the value btnSetupSensor_Click
            // edits. Values other than 0 and 1 show as the literal Unknown.
            tmpBuf[0] = data[58];
            tmpBuf[1] = data[57];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            if (nRetValue == 0) str = Res2Str("indivisual");
            else if (nRetValue == 1) str = Res2Str("avg");
            else str = "Unknown";
            UpdateTextBlock(txtSetupSensor, str);

            // The power image follows the status byte data[180], the low byte of address 288. That
            // is the same word the power, test-mode and forced-defrost handlers write.
            SetImagePowerButton(imgPower, data[180], 1);

            // Bit 0x20 of the same status byte is the test-mode flag. imgPower_MouseUp clears it
            // on stop and btnSetupTestMode_Click toggles it.
            bTestMode = ((data[180] & 0x20) > 0);
            if (bTestMode) UpdateTextBlock(txtSetupTestMode, "ON");
            else UpdateTextBlock(txtSetupTestMode, "OFF");

            // Remote stop comes from bit 0x80 of data[179], the high byte of address 288. It is
            // read only for this one protocol key.
            if (controller.ProtocolKey == "UCDDC400V220001MINELIX")
            {
                bRemoteStop = ((data[179] & 0x80) > 0);
            }
            sbyte nSValue;

            // Each flag ends up 0x01 if any enabled unit has the matching bit set. A unit whose
            // enable byte is zero contributes nothing, so its output bits never start an
            // animation.
            byte evaporatorAmi = 0x00;
            byte compressorCondensorAmi = 0x00;
            byte defrostAmi = 0x00;
            byte solenoidValveAmi = 0x00;
            byte pipeAmi = 0x00;

            // data[60], data[62] and data[64] are the low bytes of addresses 228-230, the per-unit
            // enable words. data[186] and data[185] are the low and high bytes of address 291.
            // Unit 1 uses bits 0x01, 0x08 and 0x40 of data[186]; unit 2 uses the next bits up,
            // 0x02, 0x10 and 0x80. Unit 3 uses 0x04 and 0x20, plus bit 0x01 of data[185] for its
            // solenoid valve.
            if (data[60] > 0)
            {
                if ((data[186] & 0x01) > 0) evaporatorAmi |= 0x01;
                if ((data[186] & 0x08) > 0) compressorCondensorAmi |= 0x01;
                if ((data[180] & 0x02) > 0) defrostAmi |= 0x01;
                if ((data[186] & 0x40) > 0) solenoidValveAmi |= 0x01;
                // The pipe runs when either the compressor bit or the solenoid bit of the same
                // unit is set.
                if (((data[186] & 0x08) > 0) || ((data[186] & 0x40) > 0)) pipeAmi |= 0x01;
            }
            if (data[62] > 0)
            {
                if ((data[186] & 0x02) > 0) evaporatorAmi |= 0x01;
                if ((data[186] & 0x10) > 0) compressorCondensorAmi |= 0x01;
                if ((data[180] & 0x04) > 0) defrostAmi |= 0x01;
                if ((data[186] & 0x80) > 0) solenoidValveAmi |= 0x01;
                if (((data[186] & 0x10) > 0) || ((data[186] & 0x80) > 0)) pipeAmi |= 0x01;
            }
            if (data[64] > 0)
            {
                if ((data[186] & 0x04) > 0) evaporatorAmi |= 0x01;
                if ((data[186] & 0x20) > 0) compressorCondensorAmi |= 0x01;
                if ((data[180] & 0x08) > 0) defrostAmi |= 0x01;
                if ((data[185] & 0x01) > 0) solenoidValveAmi |= 0x01;
                if (((data[186] & 0x20) > 0) || ((data[185] & 0x01) > 0)) pipeAmi |= 0x01;
            }

            // Every animation is set on or off on every frame, so a bit that clears stops its
            // animation on the next frame. Compressor and Condensor always switch together from
            // one flag.
            if (evaporatorAmi > 0) UpdateAnimation(ani, "Evaporator", true);
            else UpdateAnimation(ani, "Evaporator", false);
            if (compressorCondensorAmi > 0)
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }
            if (defrostAmi > 0) UpdateAnimation(ani, "Defrost", true);
            else UpdateAnimation(ani, "Defrost", false);
            if (solenoidValveAmi > 0) UpdateAnimation(ani, "SolenoidValve", true);
            else UpdateAnimation(ani, "SolenoidValve", false);
            if (pipeAmi > 0) UpdateAnimation(ani, "Pipe", true);
            else UpdateAnimation(ani, "Pipe", false);

            // Unit 1 setpoint at bytes 3-4 (address 200), signed tenths: raw 35 shows as 3.5℃.
            tmpBuf[0] = data[4];
            tmpBuf[1] = data[3];
            nValue = BitConverter.ToInt16(tmpBuf, 0);
            dValue = nValue * 0.1;
            str = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper1MainPanel, str);

            // The main panel and the setup panel show the same setpoint string.
            UpdateTextBlock(txtSetupTemper1, str);

            // data[58] is the low byte of the sensor mode word. With mode 0, each unit shows its
            // own sensor word from bytes 189-194. With any other mode, all three units show the
            // shared average from 195-196.
            if (data[58] == 0)
            {
                tmpBuf[0] = data[190];
                tmpBuf[1] = data[189];
                nValue = BitConverter.ToInt16(tmpBuf, 0);
                dValue = nValue * 0.1;
                str = dValue.ToString() + "℃";
            }
            else
            {
                tmpBuf[0] = data[196];
                tmpBuf[1] = data[195];
                nValue = BitConverter.ToInt16(tmpBuf, 0);
                dValue = nValue * 0.1;
                str = dValue.ToString() + "℃";
            }
            UpdateTextBlock(txtCurTemper1MainPanel, str);

            // Deviation is unsigned tenths: raw 15 shows as 1.5℃.
            tmpBuf[0] = data[10];
            tmpBuf[1] = data[9];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            dValue = nRetValue * 0.1;
            str = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupDeviationTemper1, str);

            // The defrost count is shown as a plain number followed by the count text.
            tmpBuf[0] = data[16];
            tmpBuf[1] = data[15];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            str = nRetValue.ToString() + Res2Str("count");
            UpdateTextBlock(txtSetupDefrostCount1, str);

            // For the delay fields, zero means the feature is off and shows the unused text
            // instead of 0 seconds. The matching click handlers tell the edit dialog whether the
            // stored value is that zero.
            tmpBuf[0] = data[22];
            tmpBuf[1] = data[21];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            // Any nonzero value shows as seconds: raw 30 gives 30 followed by the sec text.
            if (nRetValue == 0) str = Res2Str("unused");
            else str = nRetValue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDelay1, str);

            tmpBuf[0] = data[28];
            tmpBuf[1] = data[27];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            str = nRetValue.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostWorkingTime1, str);

            tmpBuf[0] = data[34];
            tmpBuf[1] = data[33];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            if (nRetValue == 0) str = Res2Str("unused");
            else str = nRetValue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAirBlowDelay1, str);

            tmpBuf[0] = data[40];
            tmpBuf[1] = data[39];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            if (nRetValue == 0) str = Res2Str("unused");
            else str = nRetValue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCoolingDelay1, str);

            tmpBuf[0] = data[46];
            tmpBuf[1] = data[45];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            if (nRetValue == 0) str = Res2Str("unused");
            else str = nRetValue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupFuzzyDelay1, str);

            tmpBuf[0] = data[52];
            tmpBuf[1] = data[51];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            // Any nonzero value shows as use, so 1 and 2 read the same.
            if (nRetValue == 0) str = Res2Str("unused");
            else str = Res2Str("use");
            UpdateTextBlock(txtSetupIsSensorUsing1, str);

            // Unit 1 enable word (address 228). Its low byte, data[60], is the byte that gates
            // this unit's animations, title and borders.
            tmpBuf[0] = data[60];
            tmpBuf[1] = data[59];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            if (nRetValue == 0) str = Res2Str("unused");
            else str = Res2Str("use");
            UpdateTextBlock(txtSetupIsEqpUsing1, str);

            tmpBuf[0] = data[66];
            tmpBuf[1] = data[65];
            // Calibration uses only the low byte data[66], read as a signed byte, so it covers
            // -12.8 to 12.7: 0xFB is -5 and shows as -0.5℃. tmpBuf is filled but not read for this
            // field.
            nSValue = (sbyte)data[66];
            dValue = nSValue * 0.1;
            str = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupSensorCal1, str);

            tmpBuf[0] = data[71];
            tmpBuf[1] = data[72];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            // Air blow type 0 shows as auto; any nonzero value shows as manual.
            if (nRetValue == 0) str = Res2Str("auto");
            else str = Res2Str("manual");
            UpdateTextBlock(txtSetupAirBlowType1, str);

            // Low-temperature limit in unsigned tenths. A raw value of 19 or less shows as unused.
            tmpBuf[0] = data[78];
            tmpBuf[1] = data[77];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            dValue = nRetValue * 0.1;
            // Rounding removes binary error from the multiplication, so a raw 19 compares as
            // exactly 1.9 and shows as unused rather than 1.9℃.
            dValue = Math.Round(dValue, 2);
            if (dValue <= 1.9) str = Res2Str("unused");
            else str = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupLowTemper1, str);

            tmpBuf[0] = data[84];
            tmpBuf[1] = data[83];
            // The high limit uses the same raw-19 unused threshold as the low limit.
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            dValue = nRetValue * 0.1;
            dValue = Math.Round(dValue, 2);
            if (dValue <= 1.9) str = Res2Str("unused");
            else str = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupHiTemper1, str);

            // Defrost types 0, 1 and 2 map to natural, heater and water defrost; any other value
            // shows as Unknown.
            tmpBuf[0] = data[90];
            tmpBuf[1] = data[89];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            if (nRetValue == 0) str = Res2Str("natural");
            else if (nRetValue == 1) str = Res2Str("heater");
            else if (nRetValue == 2) str = Res2Str("water_defrosting");
            else str = "Unknown";
            UpdateTextBlock(txtSetupDefrostingType1, str);

            // An enabled unit gets its plain title and live bits. bdSystemDefrost1 follows bit
            // 0x02 of the status byte, the bit btnForcedDefrost1_Click toggles. data[182] and
            // data[181] are the low and high bytes of the warning word at 289.
            if (data[60] > 0)
            {
                UpdateTextBlock(txtNo1Title, Res2Str("unit1"));
                SetStatusBorderColor(data[180], 0x02, bdSystemDefrost1);
                SetStatusBorderColor(data[186], 0x01, bdOutputFan1);
                SetStatusBorderColor(data[186], 0x08, bdOutputLSV1);
                SetStatusBorderColor(data[186], 0x40, bdOutputDH1);
                SetStatusBorderColor(data[185], 0x02, bdOutputDWPump1);
                SetWarningBorderColor(data[182], 0x01, bdWarningFan1);
                SetWarningBorderColor(data[182], 0x08, bdWarningPump1);
                SetWarningBorderColor(data[182], 0x40, bdWarningCDU1);
                SetWarningBorderColor(data[181], 0x02, bdWarningTemperSensor1);
                SetWarningBorderColor(data[181], 0x10, bdWarningLowTemper1);
                SetWarningBorderColor(data[181], 0x20, bdWarningHiTemper1);
            }
            else
            {
                // A disabled unit gets the unused suffix, and every border is forced gray by
                // passing mask 0. No color stays behind from a frame in which the unit was
                // enabled.
                UpdateTextBlock(txtNo1Title, String.Format("{0}({1})", Res2Str("unit1"), Res2Str("unused")));
                SetStatusBorderColor(0, 0x00, bdSystemDefrost1);
                SetStatusBorderColor(0, 0x00, bdOutputFan1);
                SetStatusBorderColor(0, 0x00, bdOutputLSV1);
                SetStatusBorderColor(0, 0x00, bdOutputDH1);
                SetStatusBorderColor(0, 0x00, bdOutputDWPump1);
                SetWarningBorderColor(0, 0x00, bdWarningFan1);
                SetWarningBorderColor(0, 0x00, bdWarningPump1);
                SetWarningBorderColor(0, 0x00, bdWarningCDU1);
                SetWarningBorderColor(0, 0x00, bdWarningTemperSensor1);
                SetWarningBorderColor(0, 0x00, bdWarningLowTemper1);
                SetWarningBorderColor(0, 0x00, bdWarningHiTemper1);
            }

            // Only the unit shown in the open schedule dialog is refreshed. The button that opened
            // the dialog sets its eqpNo.
            if (defrostScheduleWnd != null)
            {
                if (defrostScheduleWnd.scheduleChart.eqpNo == 1)
                {
                    // Hour and minute are the low bytes of the time words at 173-174 and 175-176.
                    defrostScheduleWnd.scheduleChart.SetCurrentTime(data[174], data[176]);
                    // Slots 1-9 for unit 1 are the words for addresses 246-254 at bytes 95-112,
                    // hour in the high byte and minute in the low. This matches how
                    // SetDefrostTimeForDWController packs them. The last argument, data[28], is
                    // the low byte of unit 1's defrost working time (address 212).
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
            }

            // The unit 2 block repeats the unit 1 block with every word one address (two bytes)
            // later: setpoint at 5-6, deviation at 11-12, and so on.
            tmpBuf[0] = data[6];
            tmpBuf[1] = data[5];
            nValue = BitConverter.ToInt16(tmpBuf, 0);
            dValue = nValue * 0.1;
            str = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper2MainPanel, str);

            UpdateTextBlock(txtSetupTemper2, str);

            // Same sensor-mode choice as unit 1, with unit 2's own sensor at bytes 191-192.
            if (data[58] == 0)
            {
                tmpBuf[0] = data[192];
                tmpBuf[1] = data[191];
                nValue = BitConverter.ToInt16(tmpBuf, 0);
                dValue = nValue * 0.1;
                str = dValue.ToString() + "℃";
            }
            else
            {
                tmpBuf[0] = data[196];
                tmpBuf[1] = data[195];
                nValue = BitConverter.ToInt16(tmpBuf, 0);
                dValue = nValue * 0.1;
                // In average mode all three current-temperature fields show the same value.
                str = dValue.ToString() + "℃";
            }
            UpdateTextBlock(txtCurTemper2MainPanel, str);

            tmpBuf[0] = data[12];
            tmpBuf[1] = data[11];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            dValue = nRetValue * 0.1;
            str = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupDeviationTemper2, str);

            tmpBuf[0] = data[18];
            tmpBuf[1] = data[17];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            str = nRetValue.ToString() + Res2Str("count");
            UpdateTextBlock(txtSetupDefrostCount2, str);

            tmpBuf[0] = data[24];
            tmpBuf[1] = data[23];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            if (nRetValue == 0) str = Res2Str("unused");
            else str = nRetValue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDelay2, str);

            tmpBuf[0] = data[30];
            tmpBuf[1] = data[29];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            str = nRetValue.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostWorkingTime2, str);

            tmpBuf[0] = data[36];
            tmpBuf[1] = data[35];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            if (nRetValue == 0) str = Res2Str("unused");
            else str = nRetValue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAirBlowDelay2, str);

            tmpBuf[0] = data[42];
            tmpBuf[1] = data[41];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            if (nRetValue == 0) str = Res2Str("unused");
            else str = nRetValue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCoolingDelay2, str);

            tmpBuf[0] = data[48];
            tmpBuf[1] = data[47];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            if (nRetValue == 0) str = Res2Str("unused");
            else str = nRetValue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupFuzzyDelay2, str);

            tmpBuf[0] = data[54];
            tmpBuf[1] = data[53];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            if (nRetValue == 0) str = Res2Str("unused");
            else str = Res2Str("use");
            UpdateTextBlock(txtSetupIsSensorUsing2, str);

            tmpBuf[0] = data[62];
            tmpBuf[1] = data[61];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            if (nRetValue == 0) str = Res2Str("unused");
            else str = Res2Str("use");
            UpdateTextBlock(txtSetupIsEqpUsing2, str);

            tmpBuf[0] = data[68];
            tmpBuf[1] = data[67];
            // Unit 2 calibration is the signed low byte data[68] (address 232), with the same
            // -12.8 to 12.7 range.
            nSValue = (sbyte)data[68];
            dValue = nSValue * 0.1;
            str = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupSensorCal2, str);

            tmpBuf[0] = data[74];
            tmpBuf[1] = data[73];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            if (nRetValue == 0) str = Res2Str("auto");
            else str = Res2Str("manual");
            UpdateTextBlock(txtSetupAirBlowType2, str);

            tmpBuf[0] = data[80];
            tmpBuf[1] = data[79];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            dValue = nRetValue * 0.1;
            dValue = Math.Round(dValue, 2);
            if (dValue <= 1.9) str = Res2Str("unused");
            else str = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupLowTemper2, str);

            tmpBuf[0] = data[86];
            tmpBuf[1] = data[85];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            dValue = nRetValue * 0.1;
            dValue = Math.Round(dValue, 2);
            if (dValue <= 1.9) str = Res2Str("unused");
            else str = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupHiTemper2, str);

            tmpBuf[0] = data[92];
            tmpBuf[1] = data[91];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            if (nRetValue == 0) str = Res2Str("natural");
            else if (nRetValue == 1) str = Res2Str("heater");
            else if (nRetValue == 2) str = Res2Str("water_defrosting");
            else str = "Unknown";
            UpdateTextBlock(txtSetupDefrostingType2, str);

            // Unit 2 borders use the next bit up in each byte compared with unit 1.
            if (data[62] > 0)
            {
                UpdateTextBlock(txtNo2Title, Res2Str("unit2"));
                SetStatusBorderColor(data[180], 0x04, bdSystemDefrost2);
                SetStatusBorderColor(data[186], 0x02, bdOutputFan2);
                SetStatusBorderColor(data[186], 0x10, bdOutputLSV2);
                SetStatusBorderColor(data[186], 0x80, bdOutputDH2);
                SetStatusBorderColor(data[185], 0x04, bdOutputDWPump2);
                SetWarningBorderColor(data[182], 0x02, bdWarningFan2);
                SetWarningBorderColor(data[182], 0x10, bdWarningPump2);
                SetWarningBorderColor(data[182], 0x80, bdWarningCDU2);
                SetWarningBorderColor(data[181], 0x04, bdWarningTemperSensor2);
                SetWarningBorderColor(data[181], 0x40, bdWarningLowTemper2);
                SetWarningBorderColor(data[181], 0x80, bdWarningHiTemper2);
            }
            else
            {
                UpdateTextBlock(txtNo2Title, String.Format("{0}({1})", Res2Str("unit2"), Res2Str("unused")));
                // Unit 2 disabled: every border is forced gray with mask 0.
                SetStatusBorderColor(0, 0x00, bdSystemDefrost2);
                SetStatusBorderColor(0, 0x00, bdOutputFan2);
                SetStatusBorderColor(0, 0x00, bdOutputLSV2);
                SetStatusBorderColor(0, 0x00, bdOutputDH2);
                SetStatusBorderColor(0, 0x00, bdOutputDWPump2);
                SetWarningBorderColor(0, 0x00, bdWarningFan2);
                SetWarningBorderColor(0, 0x00, bdWarningPump2);
                SetWarningBorderColor(0, 0x00, bdWarningCDU2);
                SetWarningBorderColor(0, 0x00, bdWarningTemperSensor2);
                SetWarningBorderColor(0, 0x00, bdWarningLowTemper2);
                SetWarningBorderColor(0, 0x00, bdWarningHiTemper2);
            }

            // Unit 2 slots are addresses 255-263 at bytes 113-130. The working-time byte is
            // data[30] (address 213).
            if (defrostScheduleWnd != null)
            {
                if (defrostScheduleWnd.scheduleChart.eqpNo == 2)
                {
                    // Each unit block sends the current time again, but since eqpNo holds one
                    // value, at most one block runs per frame.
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
            }

            // Unit 3 follows the same layout two more bytes on: setpoint at 7-8, own sensor at
            // 193-194.
            tmpBuf[0] = data[8];
            tmpBuf[1] = data[7];
            nValue = BitConverter.ToInt16(tmpBuf, 0);
            dValue = nValue * 0.1;
            str = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper3MainPanel, str);

            UpdateTextBlock(txtSetupTemper3, str);

            if (data[58] == 0)
            {
                tmpBuf[0] = data[194];
                tmpBuf[1] = data[193];
                nValue = BitConverter.ToInt16(tmpBuf, 0);
                dValue = nValue * 0.1;
                str = dValue.ToString() + "℃";
            }
            else
            {
                tmpBuf[0] = data[196];
                tmpBuf[1] = data[195];
                nValue = BitConverter.ToInt16(tmpBuf, 0);
                dValue = nValue * 0.1;
                str = dValue.ToString() + "℃";
            }
            UpdateTextBlock(txtCurTemper3MainPanel, str);

            tmpBuf[0] = data[14];
            tmpBuf[1] = data[13];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            dValue = nRetValue * 0.1;
            str = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupDeviationTemper3, str);

            tmpBuf[0] = data[20];
            tmpBuf[1] = data[19];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            str = nRetValue.ToString() + Res2Str("count");
            UpdateTextBlock(txtSetupDefrostCount3, str);

            tmpBuf[0] = data[26];
            tmpBuf[1] = data[25];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            if (nRetValue == 0) str = Res2Str("unused");
            else str = nRetValue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDelay3, str);

            tmpBuf[0] = data[32];
            tmpBuf[1] = data[31];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            str = nRetValue.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostWorkingTime3, str);

            tmpBuf[0] = data[38];
            tmpBuf[1] = data[37];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            if (nRetValue == 0) str = Res2Str("unused");
            else str = nRetValue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAirBlowDelay3, str);

            tmpBuf[0] = data[44];
            tmpBuf[1] = data[43];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            if (nRetValue == 0) str = Res2Str("unused");
            else str = nRetValue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCoolingDelay3, str);

            tmpBuf[0] = data[50];
            tmpBuf[1] = data[49];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            if (nRetValue == 0) str = Res2Str("unused");
            else str = nRetValue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupFuzzyDelay3, str);

            tmpBuf[0] = data[56];
            tmpBuf[1] = data[55];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            if (nRetValue == 0) str = Res2Str("unused");
            else str = Res2Str("use");
            UpdateTextBlock(txtSetupIsSensorUsing3, str);

            tmpBuf[0] = data[64];
            tmpBuf[1] = data[63];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            if (nRetValue == 0) str = Res2Str("unused");
            else str = Res2Str("use");
            UpdateTextBlock(txtSetupIsEqpUsing3, str);

            tmpBuf[0] = data[70];
            tmpBuf[1] = data[69];
            // Unit 3 calibration is the signed low byte data[70] (address 233).
            nSValue = (sbyte)data[70];
            dValue = nSValue * 0.1;
            str = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupSensorCal3, str);

            tmpBuf[0] = data[76];
            tmpBuf[1] = data[75];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            if (nRetValue == 0) str = Res2Str("auto");
            else str = Res2Str("manual");
            UpdateTextBlock(txtSetupAirBlowType3, str);

            tmpBuf[0] = data[82];
            tmpBuf[1] = data[81];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            dValue = nRetValue * 0.1;
            dValue = Math.Round(dValue, 2);
            if (dValue <= 1.9) str = Res2Str("unused");
            else str = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupLowTemper3, str);

            tmpBuf[0] = data[88];
            tmpBuf[1] = data[87];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            dValue = nRetValue * 0.1;
            dValue = Math.Round(dValue, 2);
            if (dValue <= 1.9) str = Res2Str("unused");
            else str = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupHiTemper3, str);

            tmpBuf[0] = data[94];
            tmpBuf[1] = data[93];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            if (nRetValue == 0) str = Res2Str("natural");
            else if (nRetValue == 1) str = Res2Str("heater");
            else if (nRetValue == 2) str = Res2Str("water_defrosting");
            else str = "Unknown";
            UpdateTextBlock(txtSetupDefrostingType3, str);

            // Some unit 3 bits sit in other bytes than units 1 and 2. Its DH and pump outputs come
            // from data[185], the high byte of the output word at 291. Its CDU warning comes from
            // data[181], the high byte of 289. Its limit warnings come from data[184], the low
            // byte of 290.
            if (data[64] > 0)
            {
                UpdateTextBlock(txtNo3Title, Res2Str("unit3"));
                SetStatusBorderColor(data[180], 0x08, bdSystemDefrost3);
                SetStatusBorderColor(data[186], 0x04, bdOutputFan3);
                SetStatusBorderColor(data[186], 0x20, bdOutputLSV3);
                SetStatusBorderColor(data[185], 0x01, bdOutputDH3);
                SetStatusBorderColor(data[185], 0x08, bdOutputDWPump3);
                SetWarningBorderColor(data[182], 0x04, bdWarningFan3);
                SetWarningBorderColor(data[182], 0x20, bdWarningPump3);
                SetWarningBorderColor(data[181], 0x01, bdWarningCDU3);
                SetWarningBorderColor(data[181], 0x08, bdWarningTemperSensor3);
                SetWarningBorderColor(data[184], 0x01, bdWarningLowTemper3);
                SetWarningBorderColor(data[184], 0x02, bdWarningHiTemper3);
            }
            else
            {
                UpdateTextBlock(txtNo3Title, String.Format("{0}({1})", Res2Str("unit3"), Res2Str("unused")));
                SetStatusBorderColor(0, 0x00, bdSystemDefrost3);
                SetStatusBorderColor(0, 0x00, bdOutputFan3);
                SetStatusBorderColor(0, 0x00, bdOutputLSV3);
                SetStatusBorderColor(0, 0x00, bdOutputDH3);
                SetStatusBorderColor(0, 0x00, bdOutputDWPump3);
                SetWarningBorderColor(0, 0x00, bdWarningFan3);
                SetWarningBorderColor(0, 0x00, bdWarningPump3);
                SetWarningBorderColor(0, 0x00, bdWarningCDU3);
                SetWarningBorderColor(0, 0x00, bdWarningTemperSensor3);
                SetWarningBorderColor(0, 0x00, bdWarningLowTemper3);
                SetWarningBorderColor(0, 0x00, bdWarningHiTemper3);
            }

            // Unit 3 slots are addresses 264-272 at bytes 131-148. The working-time byte is
            // data[32] (address 214).
            if (defrostScheduleWnd != null)
            {
                if (defrostScheduleWnd.scheduleChart.eqpNo == 3)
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
            }


            // The heating button is shown on every frame. The three heating deviation buttons are
            // shown only while the heating word at bytes 197-198 (address 297) is nonzero.
            ShowControl(btnSetupHeating_V21, true);
            tmpBuf[0] = data[198];
            tmpBuf[1] = data[197];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            // nRetValue is kept past this text and also decides the deviation buttons' visibility
            // just below.
            if (nRetValue == 0) str = Res2Str("unused");
            else str = Res2Str("used");
            UpdateTextBlock(txtSetupHeating_V21, str);

            if (nRetValue > 0)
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

            // Heating deviations for units 1-3 are addresses 298-300 at bytes 199-204, in unsigned
            // tenths. Their text is filled even while the buttons are hidden.
            tmpBuf[0] = data[200];
            tmpBuf[1] = data[199];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            dValue = nRetValue * 0.1;
            str = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingDeviation1_V21, str);

            tmpBuf[0] = data[202];
            tmpBuf[1] = data[201];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            dValue = nRetValue * 0.1;
            str = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingDeviation2_V21, str);

            tmpBuf[0] = data[204];
            tmpBuf[1] = data[203];
            nRetValue = BitConverter.ToUInt16(tmpBuf, 0);
            dValue = nRetValue * 0.1;
            str = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingDeviation3_V21, str);
        }

        /// <summary>
        /// Both border helpers use this delegate, since their call methods take the same arguments.
        /// </summary>
        private delegate void SetStatusBorderColorDelegate(Border bd, bool bOn);
        /// <summary>
        /// Lights bd when any bit of mask is set in data, and mask 0 always gives gray; callers
        /// reset a border that way. Off the UI thread the change is queued with BeginInvoke, so it
        /// may be applied after this method returns.
        /// </summary>
        private void SetStatusBorderColor(byte data, byte mask, Border bd)
        {
            bool bOn = false;
            if ((data & mask) > 0) bOn = true;
            // CheckAccess is true on bd's own dispatcher thread, where the brush is set directly.
            if (bd.CheckAccess())
                SetStatusBorderColorCall(bd, bOn);
            else
                bd.Dispatcher.BeginInvoke(new SetStatusBorderColorDelegate(SetStatusBorderColorCall), bd, bOn);
        }

        /// <summary>
        /// Runs on bd's dispatcher thread.
        /// </summary>
        private void SetStatusBorderColorCall(Border bd, bool bOn)
        {
            if (bOn) bd.Background = greenBGColor;
            else bd.Background = grayBGColor;
        }

        /// <summary>
        /// Same as SetStatusBorderColor except that an active bit lights red. A warning border and
        /// a status border differ only in that brush.
        /// </summary>
        private void SetWarningBorderColor(byte data, byte mask, Border bd)
        {
            bool bOn = false;
            if ((data & mask) > 0) bOn = true;
            // Same thread rule as SetStatusBorderColor, reusing its delegate type.
            if (bd.CheckAccess())
                SetWarningBorderColorCall(bd, bOn);
            else
                bd.Dispatcher.BeginInvoke(new SetStatusBorderColorDelegate(SetWarningBorderColorCall), bd, bOn);
        }

        private void SetWarningBorderColorCall(Border bd, bool bOn)
        {
            if (bOn) bd.Background = redBGColor;
            else bd.Background = grayBGColor;
        }

        /// <summary>
        /// Edits the sensor mode at address 227, starting from recent_data[27]. That word decides
        /// whether UpdateUI shows each unit's own temperature or the average.
        /// </summary>
        private void btnSetupSensor_Click(object sender, RoutedEventArgs e)
        {
            // List keys are the raw word values; 0 and 1 are the only values UpdateUI names.
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("indivisual"));
            lvi.Add(1, Res2Str("avg"));

            SetupControllerListValue(sender, controller.recent_data[27], (ushort)227, false, lvi);
        }

        /// <summary>
        /// Edits address 297. Its value in later frames decides whether the heating deviation
        /// buttons are visible.
        /// </summary>
        private void btnSetupHeating_V21_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[97], (ushort)297, false, lvi);
        }

        /// <summary>
        /// Toggles the run bit 0x01 of the status word at address 288 after a yes/no prompt.
        /// Stopping also clears test mode (0x20) and zeroes addresses 246, 247 and 291 when they
        /// are nonzero, before the status write. The change is logged only when the status write
        /// succeeds. On failure the manager's error text is shown instead.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }

            // recent_data[88] is the stored word for address 288. The new word is built from it,
            // so other bits, such as the forced-defrost bits, are written back unchanged.
            ushort statusFlag = (ushort)controller.recent_data[88];
            bool isRunning = ((statusFlag & 0x01) > 0);

            MessageBoxResult result;
            // The prompt depends on the current run bit: stop_run while running, start_run
            // otherwise.
            if (isRunning) result = MessageBox.Show(Res2Str("stop_run"), Res2Str("run_handling"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else result = MessageBox.Show(Res2Str("start_run"), Res2Str("run_handling"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (result == MessageBoxResult.No)
                return;

            // Example: running in test mode, 0x21 becomes 0x20 after the flip and 0x00 after the
            // clear below.
            statusFlag = getReverseBit(statusFlag, 0x01);
            if (isRunning)
            {
                statusFlag = getClearBit(statusFlag, 0x20);

                // These writes happen before the status write and their results are not checked.
                // If the status write then fails, these registers are already zero.
                if (controller.recent_data[46] > 0)
                {
                    SetValueForController(246, 0);
                }

                if (controller.recent_data[47] > 0)
                {
                    SetValueForController(247, 0);
                }

                if (controller.recent_data[91] > 0)
                {
                    SetValueForController(291, 0);
                }
            }

            // The status write comes last, so the run bit and the cleared test-mode bit go out
            // together in one word.
            if (SetValueForController(288, statusFlag))
            {
                // The log says begin when the controller was stopped and stop2 otherwise, matching
                // the flip above.
                String message = String.Format(Res2Str("changed_message"), Res2Str("run"), (isRunning == false) ? Res2Str("begin") : Res2Str("stop2"));
                InsertControllingData(controller.ConverterID, controller.ID, 288, message);
                MessageBox.Show(Res2Str("applied"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Stop);
            }
        }

        /// <summary>
        /// Toggles bit 0x20 of the status word at 288 and refuses while the controller reports
        /// running. Leaving test mode first zeroes 246, 247 and 291 when they are nonzero, the same
        /// registers imgPower_MouseUp zeroes on stop. Outputs switched from the borders during test
        /// mode are cleared that way.
        /// </summary>
        private void btnSetupTestMode_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }

            // Test mode is read from recent_data rather than bTestMode, so the prompt reflects the
            // controller's stored status word.
            ushort stateFlag = (ushort)controller.recent_data[88];


            bool isTestMode = ((stateFlag & 0x20) > 0);

            MessageBoxResult result = MessageBoxResult.None;
            // Both prompts use the do_you_want_to format with test_mode and either end2 or begin
            // filled in.
            if (isTestMode) result = MessageBox.Show(String.Format(Res2Str("do_you_want_to"), Res2Str("test_mode"), Res2Str("end2")), Res2Str("ok"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else result = MessageBox.Show(String.Format(Res2Str("do_you_want_to"), Res2Str("test_mode"), Res2Str("begin")), Res2Str("ok"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            // Any answer other than Yes cancels before anything is written.
            if (result != MessageBoxResult.Yes)
                return;

            stateFlag = getReverseBit(stateFlag, 0x20);

            if (isTestMode)
            {
                if (controller.recent_data[46] > 0)
                {
                    SetValueForController(246, 0);
                }

                if (controller.recent_data[47] > 0)
                {
                    SetValueForController(247, 0);
                }

                if (controller.recent_data[91] > 0)
                {
                    SetValueForController(291, 0);
                }
            }

            // The status word is written even if the writes above failed. Logging and the applied
            // message depend only on this write's result.
            if (SetValueForController(288, stateFlag))
            {
                String message = String.Format(Res2Str("changed_message"), Res2Str("test_mode"), (isTestMode == false) ? "시작" : "종료");
                InsertControllingData(controller.ConverterID, controller.ID, 288, message);
                MessageBox.Show(Res2Str("applied"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Stop);
            }
        }

        /// <summary>
        /// Unit 1 setpoint at address 200, within -45 to 80℃. The factor 10 matches the 0.1 that
        /// UpdateUI applies to this word, so 3.5 is sent as 35.
        /// </summary>
        private void btnSetupTemper1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(String.Format("{0} {1}", Res2Str("unit1"), Res2Str("set_temp")), txtSetupTemper1.Text, "℃", 200, 10, Range2Str("-45~80", "℃"), -45, 80);
        }

        private void btnSetupDeviationTemper1_Click(object sender, RoutedEventArgs e)
        {
            // Deviation at 203, 0.2 to 9.9℃, also sent in tenths.
            SetupControllerValue(String.Format("{0} {1}", Res2Str("unit1"), Res2Str("dev_temper")), txtSetupDeviationTemper1.Text, "℃", 203, 10, Range2Str("0.2~9.9", "℃"), 0.2, 9.9);
        }

        private void btnSetupDefrostingCount1_Click(object sender, RoutedEventArgs e)
        {
            // Defrost count at 206 with factor 1, so the entered number is sent as is, within 0 to
            // 250.
            SetupControllerValue(String.Format("{0} {1}", Res2Str("unit1"), Res2Str("defrost_times")), txtSetupDefrostCount1.Text, Res2Str("hours"), 206, 1, Range2Str("0~250", Res2Str("hours")), 0, 250);
        }

        private void btnSetupPumpDelay1_Click(object sender, RoutedEventArgs e)
        {
            String rangeString = String.Format("{0} : 1~999{1}", Res2Str("range"), Res2Str("sec"));
            // Pump delay at 209, 1 to 999 seconds. Besides 0 and the unused text, it passes
            // whether recent_data[9] is 0, the stored value that UpdateUI shows as unused.
            SetupControllerValue_SingleMatchedValue(String.Format("{0} {1}", Res2Str("unit1"), Res2Str("pump_delay")), txtSetupPumpDelay1.Text, Res2Str("sec"), 209, 1, rangeString, 1, 999, false, 0, Res2Str("unused"), controller.recent_data[9] == 0);
        }

        /// <summary>
        /// Defrost working time at 212, 1 to 59 minutes. Its low byte is also the third argument
        /// UpdateUI passes to the schedule chart for unit 1.
        /// </summary>
        private void btnSetupDefrostingWorkingTime1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(String.Format("{0} {1}", Res2Str("unit1"), Res2Str("defrost_op_time")), txtSetupDefrostWorkingTime1.Text, Res2Str("minute"), 212, 1, Range2Str("1~59", Res2Str("minute")), 1, 59);
        }

        private void btnSetupAirBlowDelay1_Click(object sender, RoutedEventArgs e)
        {
            String rangeString = String.Format("{0} : 1~999{1}", Res2Str("range"), Res2Str("sec"));
            // Air blow delay at 215 follows the pump delay pattern, with recent_data[15] as the
            // stored value.
            SetupControllerValue_SingleMatchedValue(String.Format("{0} {1}", Res2Str("unit1"), Res2Str("airblow_delay")), txtSetupAirBlowDelay1.Text, Res2Str("sec"), 215, 1, rangeString, 1, 999, false, 0, Res2Str("unused"), controller.recent_data[15] == 0);
        }

        private void btnSetupCoolingDelay1_Click(object sender, RoutedEventArgs e)
        {
            String rangeString = String.Format("{0} : 1~999{1}", Res2Str("range"), Res2Str("sec"));
            // Cooling delay at 218, stored value recent_data[18].
            SetupControllerValue_SingleMatchedValue(String.Format("{0} {1}", Res2Str("unit1"), Res2Str("cooling_delay")), txtSetupCoolingDelay1.Text, Res2Str("sec"), 218, 1, rangeString, 1, 999, false, 0, Res2Str("unused"), controller.recent_data[18] == 0);
        }

        private void btnSetupFuzzyDelay1_Click(object sender, RoutedEventArgs e)
        {
            String rangeString = String.Format("{0} : 1~999{1}", Res2Str("range"), Res2Str("sec"));
            // Fuzzy delay at 221, stored value recent_data[21].
            SetupControllerValue_SingleMatchedValue(String.Format("{0} {1}", Res2Str("unit1"), Res2Str("fuzzy_delay")), txtSetupFuzzyDelay1.Text, Res2Str("sec"), 221, 1, rangeString, 1, 999, false, 0, Res2Str("unused"), controller.recent_data[21] == 0);
        }

        private void btnSetupIsSensorUsing1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("use"));

            // Sensor enable at 224 as a two-item list starting from recent_data[24].
            SetupControllerListValue(String.Format("{0} {1}", Res2Str("unit1"), Res2Str("sensor_enable")), controller.recent_data[24], 224, false, lvi);
        }

        private void btnSetupIsEqpUsing1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("use"));

            // Unit enable at 228. Once written, its low byte gates this unit's animation, title
            // and borders in UpdateUI.
            SetupControllerListValue(String.Format("{0} {1}", Res2Str("unit1"), Res2Str("eqp_enable")), controller.recent_data[28], 228, false, lvi);
        }

        private void btnSetupSensorCal1_Click(object sender, RoutedEventArgs e)
        {
            // Calibration at 231 in tenths within -9.9 to 9.9. UpdateUI reads back only the signed
            // low byte, which covers that range.
            SetupControllerValue(String.Format("{0} {1}", Res2Str("unit1"), Res2Str("sensor_cal")), txtSetupSensorCal1.Text, "℃", 231, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupAirBlowType1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("auto"));
            lvi.Add(1, Res2Str("manual"));

            // Air blow type at 234: 0 auto, 1 manual.
            SetupControllerListValue(String.Format("{0} {1}", Res2Str("unit1"), Res2Str("airblow_type")), controller.recent_data[34], 234, false, lvi);
        }

        private void btnSetupLowTemper1_Click(object sender, RoutedEventArgs e)
        {
            String rangeString = String.Format("{0} : 2.0~80.0{1}", Res2Str("range"), "℃");
            // Low limit at 237. The lower bound passed is 1.9, while the range text says 2.0. The
            // last argument flags a stored raw 19, the value UpdateUI shows as unused.
            SetupControllerValue_SingleMatchedValue(String.Format("{0} {1}", Res2Str("unit1"), Res2Str("set_low_temper")), txtSetupLowTemper1.Text, "℃", 237, 10, rangeString, 1.9, 80, false, 0, Res2Str("unused"), controller.recent_data[37] == 19);
        }

        private void btnSetupHiTemper1_Click(object sender, RoutedEventArgs e)
        {
            String rangeString = String.Format("{0} : 2.0~80.0{1}", Res2Str("range"), "℃");
            // High limit at 240 with the same bounds and the same raw-19 unused flag.
            SetupControllerValue_SingleMatchedValue(String.Format("{0} {1}", Res2Str("unit1"), Res2Str("set_high_temper")), txtSetupHiTemper1.Text, "℃", 240, 10, rangeString, 1.9, 80, false, 0, Res2Str("unused"), controller.recent_data[40] == 19);
        }

        private void btnSetupDefrostingType1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("natural"));
            lvi.Add(1, Res2Str("heater"));
            lvi.Add(2, Res2Str("water_defrosting"));

            // Defrost type at 243. List keys 0-2 match UpdateUI's labels.
            SetupControllerListValue(String.Format("{0} {1}", Res2Str("unit1"), Res2Str("defrost_type")), controller.recent_data[43], 243, false, lvi);
        }

        private void btnSetupHeatingDeviation1_V21_Click(object sender, RoutedEventArgs e)
        {
            // Heating deviation for unit 1 at 298, 0.2 to 9.9℃ in tenths.
            SetupControllerValue(String.Format("{0} {1}", Res2Str("unit1"), Res2Str("heating_dev")), txtSetupHeatingDeviation1_V21.Text, "℃", 298, 10, Range2Str("0.2~9.9", "℃"), 0.2, 9.9);
        }

        /// <summary>
        /// Opens the modal schedule chart for unit 1. Setting defrostScheduleWnd before ShowDialog
        /// lets UpdateUI feed the chart live data while it is open. Times changed in the chart come
        /// back through ChangeDefrostTime.
        /// </summary>
        private void btnSetupDefrost1_Click(object sender, RoutedEventArgs e)
        {
            defrostScheduleWnd = new ScheduleChartWnd();
            // The chart gets this controller's converter and controller ids before it is shown.
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(txtDetailController.Text + Res2Str("unit1"));
            // The dialog is owned by the protocol manager's window.
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            defrostScheduleWnd.scheduleChart.eqpNo = 1;
            // The handler is attached to a new window each time, so it never builds up on one
            // instance.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += ChangeDefrostTime;
            // ShowDialog blocks this handler until the chart closes, and the field stays set for
            // that whole time.
            defrostScheduleWnd.ShowDialog();
            // Cleared after the dialog closes, so UpdateUI stops pushing to a closed window.
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Starts or stops forced defrost for unit 1 through bit 0x02 of the status word at address
        /// 288. The write is logged only when it succeeds.
        /// </summary>
        private void btnForcedDefrost1_Click(object sender, RoutedEventArgs e)
        {
            if (controller != null)
            {
                bool state;

                // The current bit decides the direction: set means stop, clear means start.
                if ((controller.recent_data[88] & 0x02) > 0) // stop
                {
                    state = false;

                    // The stop path asks with the defrost_stop_q text. Declining leaves the status
                    // word untouched.
                    if (MessageBox.Show(Res2Str("defrost_stop_q"), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question) != System.Windows.MessageBoxResult.Yes)
                        return;
                }
                else // run
                {
                    state = true;

                    if (MessageBox.Show(String.Format(Res2Str("do_you_want_to"), Res2Str("forced_defrost"), Res2Str("begin")), Res2Str("ok"), MessageBoxButton.YesNo, MessageBoxImage.Question) != System.Windows.MessageBoxResult.Yes)
                        return;
                }

                // The new word starts from the stored status word, so the run and test-mode bits
                // go back as they were.
                int data = 0;
                data = controller.recent_data[88];

                // XOR clears the bit here because this branch runs only when the bit was set. For
                // example, 0x03 becomes 0x01 and the run bit stays on.
                if (state)
                    data |= 0x02;
                else
                    data ^= 0x02;

                // 0x0120 is address 288, the same status word the power and test-mode handlers
                // write.
                ushort command = 0x0120;
                if (!SetValueForController(command, (ushort)data))
                {
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Stop);
                    return;
                }

                string str = String.Format("{0} {1}", Res2Str("unit1"), String.Format(Res2Str("changed_message"), Res2Str("forced_defrost"), (state) ? Res2Str("begin") : Res2Str("end2")));
                // The log entry is written only after SetValueForController reports success.
                InsertControllingData(controller.ConverterID, controller.ID, command, str);
            }
        }

        /// <summary>
        /// Unit 2 setup handlers repeat unit 1's at one address higher: 201, 204, 207 and so on,
        /// with the stored value at the address minus 200.
        /// </summary>
        private void btnSetupTemper2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(String.Format("{0} {1}", Res2Str("unit2"), Res2Str("set_temp")), txtSetupTemper2.Text, "℃", 201, 10, Range2Str("-45~80", "℃"), -45, 80);
        }

        private void btnSetupDeviationTemper2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(String.Format("{0} {1}", Res2Str("unit2"), Res2Str("dev_temper")), txtSetupDeviationTemper2.Text, "℃", 204, 10, Range2Str("0.2~9.9", "℃"), 0.2, 9.9);
        }

        private void btnSetupDefrostingCount2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(String.Format("{0} {1}", Res2Str("unit2"), Res2Str("defrost_times")), txtSetupDefrostCount2.Text, Res2Str("hours"), 207, 1, Range2Str("0~250", Res2Str("hours")), 0, 250);
        }

        private void btnSetupPumpDelay2_Click(object sender, RoutedEventArgs e)
        {
            String rangeString = String.Format("{0} : 1~999{1}", Res2Str("range"), Res2Str("sec"));
            // recent_data[10] is the stored value for address 210.
            SetupControllerValue_SingleMatchedValue(String.Format("{0} {1}", Res2Str("unit2"), Res2Str("pump_delay")), txtSetupPumpDelay2.Text, Res2Str("sec"), 210, 1, rangeString, 1, 999, false, 0, Res2Str("unused"), controller.recent_data[10] == 0);
        }

        private void btnSetupDefrostingWorkingTime2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(String.Format("{0} {1}", Res2Str("unit2"), Res2Str("defrost_op_time")), txtSetupDefrostWorkingTime2.Text, Res2Str("minute"), 213, 1, Range2Str("1~59", Res2Str("minute")), 1, 59);
        }

        private void btnSetupAirBlowDelay2_Click(object sender, RoutedEventArgs e)
        {
            String rangeString = String.Format("{0} : 1~999{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(String.Format("{0} {1}", Res2Str("unit2"), Res2Str("airblow_delay")), txtSetupAirBlowDelay2.Text, Res2Str("sec"), 216, 1, rangeString, 1, 999, false, 0, Res2Str("unused"), controller.recent_data[16] == 0);
        }

        private void btnSetupCoolingDelay2_Click(object sender, RoutedEventArgs e)
        {
            String rangeString = String.Format("{0} : 1~999{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(String.Format("{0} {1}", Res2Str("unit2"), Res2Str("cooling_delay")), txtSetupCoolingDelay2.Text, Res2Str("sec"), 219, 1, rangeString, 1, 999, false, 0, Res2Str("unused"), controller.recent_data[19] == 0);
        }

        private void btnSetupFuzzyDelay2_Click(object sender, RoutedEventArgs e)
        {
            String rangeString = String.Format("{0} : 1~999{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(String.Format("{0} {1}", Res2Str("unit2"), Res2Str("fuzzy_delay")), txtSetupFuzzyDelay2.Text, Res2Str("sec"), 222, 1, rangeString, 1, 999, false, 0, Res2Str("unused"), controller.recent_data[22] == 0);
        }

        private void btnSetupIsSensorUsing2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("use"));

            SetupControllerListValue(String.Format("{0} {1}", Res2Str("unit2"), Res2Str("sensor_enable")), controller.recent_data[25], 225, false, lvi);
        }

        private void btnSetupIsEqpUsing2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("use"));

            SetupControllerListValue(String.Format("{0} {1}", Res2Str("unit2"), Res2Str("eqp_enable")), controller.recent_data[29], 229, false, lvi);
        }

        private void btnSetupSensorCal2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(String.Format("{0} {1}", Res2Str("unit2"), Res2Str("sensor_cal")), txtSetupSensorCal2.Text, "℃", 232, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupAirBlowType2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("auto"));
            lvi.Add(1, Res2Str("manual"));

            SetupControllerListValue(String.Format("{0} {1}", Res2Str("unit2"), Res2Str("airblow_type")), controller.recent_data[35], 235, false, lvi);
        }

        private void btnSetupLowTemper2_Click(object sender, RoutedEventArgs e)
        {
            String rangeString = String.Format("{0} : 2.0~80.0{1}", Res2Str("range"), "℃");
            // Same 1.9 bound and raw-19 unused flag as unit 1, at address 238.
            SetupControllerValue_SingleMatchedValue(String.Format("{0} {1}", Res2Str("unit2"), Res2Str("set_low_temper")), txtSetupLowTemper2.Text, "℃", 238, 10, rangeString, 1.9, 80, false, 0, Res2Str("unused"), controller.recent_data[38] == 19);
        }

        private void btnSetupHiTemper2_Click(object sender, RoutedEventArgs e)
        {
            String rangeString = String.Format("{0} : 2.0~80.0{1}", Res2Str("range"), "℃");
            SetupControllerValue_SingleMatchedValue(String.Format("{0} {1}", Res2Str("unit2"), Res2Str("set_high_temper")), txtSetupHiTemper2.Text, "℃", 241, 10, rangeString, 1.9, 80, false, 0, Res2Str("unused"), controller.recent_data[41] == 19);
        }

        private void btnSetupDefrostingType2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("natural"));
            lvi.Add(1, Res2Str("heater"));
            lvi.Add(2, Res2Str("water_defrosting"));

            SetupControllerListValue(String.Format("{0} {1}", Res2Str("unit2"), Res2Str("defrost_type")), controller.recent_data[44], 244, false, lvi);
        }

        private void btnSetupHeatingDeviation2_V21_Click(object sender, RoutedEventArgs e)
        {
            // Heating deviation for unit 2 at 299.
            SetupControllerValue(String.Format("{0} {1}", Res2Str("unit2"), Res2Str("heating_dev")), txtSetupHeatingDeviation2_V21.Text, "℃", 299, 10, Range2Str("0.2~9.9", "℃"), 0.2, 9.9);
        }

        /// <summary>
        /// Same as btnSetupDefrost1_Click but with eqpNo 2, so UpdateUI feeds slots 255-263.
        /// </summary>
        private void btnSetupDefrost2_Click(object sender, RoutedEventArgs e)
        {
            defrostScheduleWnd = new ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(txtDetailController.Text + Res2Str("unit2"));
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            defrostScheduleWnd.scheduleChart.eqpNo = 2;
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += ChangeDefrostTime;
            defrostScheduleWnd.ShowDialog();
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Unit 2 forced defrost uses bit 0x04 of the same status word, the bit UpdateUI shows on
        /// bdSystemDefrost2.
        /// </summary>
        private void btnForcedDefrost2_Click(object sender, RoutedEventArgs e)
        {
            if (controller != null)
            {
                bool state;

                if ((controller.recent_data[88] & 0x04) > 0) // stop
                {
                    state = false;

                    if (MessageBox.Show(Res2Str("defrost_stop_q"), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question) != System.Windows.MessageBoxResult.Yes)
                        return;
                }
                else // run
                {
                    state = true;

                    if (MessageBox.Show(String.Format(Res2Str("do_you_want_to"), Res2Str("forced_defrost"), Res2Str("begin")), Res2Str("ok"), MessageBoxButton.YesNo, MessageBoxImage.Question) != System.Windows.MessageBoxResult.Yes)
                        return;
                }

                int data = 0;
                data = controller.recent_data[88];

                // As for unit 1, XOR runs only when the bit is known to be set, so it clears it.
                if (state)
                    data |= 0x04;
                else
                    data ^= 0x04;

                ushort command = 0x0120;
                if (!SetValueForController(command, (ushort)data))
                {
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Stop);
                    return;
                }

                // The log line puts the unit name in front of the changed_message text.
                string str = String.Format("{0} {1}", Res2Str("unit2"), String.Format(Res2Str("changed_message"), Res2Str("forced_defrost"), (state) ? Res2Str("begin") : Res2Str("end2")));
                InsertControllingData(controller.ConverterID, controller.ID, command, str);
            }
        }

        /// <summary>
        /// Unit 3 handlers use addresses two above unit 1's: 202, 205, 208 and so on.
        /// </summary>
        private void btnSetupTemper3_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(String.Format("{0} {1}", Res2Str("unit3"), Res2Str("set_temp")), txtSetupTemper3.Text, "℃", 202, 10, Range2Str("-45~80", "℃"), -45, 80);
        }

        private void btnSetupDeviationTemper3_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(String.Format("{0} {1}", Res2Str("unit3"), Res2Str("dev_temper")), txtSetupDeviationTemper3.Text, "℃", 205, 10, Range2Str("0.2~9.9", "℃"), 0.2, 9.9);
        }

        private void btnSetupDefrostingCount3_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(String.Format("{0} {1}", Res2Str("unit3"), Res2Str("defrost_times")), txtSetupDefrostCount3.Text, Res2Str("hours"), 208, 1, Range2Str("0~250", Res2Str("hours")), 0, 250);
        }

        private void btnSetupPumpDelay3_Click(object sender, RoutedEventArgs e)
        {
            String rangeString = String.Format("{0} : 1~999{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(String.Format("{0} {1}", Res2Str("unit3"), Res2Str("pump_delay")), txtSetupPumpDelay3.Text, Res2Str("sec"), 211, 1, rangeString, 1, 999, false, 0, Res2Str("unused"), controller.recent_data[11] == 0);
        }

        private void btnSetupDefrostingWorkingTime3_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(String.Format("{0} {1}", Res2Str("unit3"), Res2Str("defrost_op_time")), txtSetupDefrostWorkingTime3.Text, Res2Str("minute"), 214, 1, Range2Str("1~59", Res2Str("minute")), 1, 59);
        }

        private void btnSetupAirBlowDelay3_Click(object sender, RoutedEventArgs e)
        {
            String rangeString = String.Format("{0} : 1~999{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(String.Format("{0} {1}", Res2Str("unit3"), Res2Str("airblow_delay")), txtSetupAirBlowDelay3.Text, Res2Str("sec"), 217, 1, rangeString, 1, 999, false, 0, Res2Str("unused"), controller.recent_data[17] == 0);
        }

        private void btnSetupCoolingDelay3_Click(object sender, RoutedEventArgs e)
        {
            String rangeString = String.Format("{0} : 1~999{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(String.Format("{0} {1}", Res2Str("unit3"), Res2Str("cooling_delay")), txtSetupCoolingDelay3.Text, Res2Str("sec"), 220, 1, rangeString, 1, 999, false, 0, Res2Str("unused"), controller.recent_data[20] == 0);
        }

        private void btnSetupFuzzyDelay3_Click(object sender, RoutedEventArgs e)
        {
            String rangeString = String.Format("{0} : 1~999{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(String.Format("{0} {1}", Res2Str("unit3"), Res2Str("fuzzy_delay")), txtSetupFuzzyDelay3.Text, Res2Str("sec"), 223, 1, rangeString, 1, 999, false, 0, Res2Str("unused"), controller.recent_data[23] == 0);
        }

        private void btnSetupIsSensorUsing3_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("use"));

            SetupControllerListValue(String.Format("{0} {1}", Res2Str("unit3"), Res2Str("sensor_enable")), controller.recent_data[26], 226, false, lvi);
        }

        private void btnSetupIsEqpUsing3_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("use"));

            SetupControllerListValue(String.Format("{0} {1}", Res2Str("unit3"), Res2Str("eqp_enable")), controller.recent_data[30], 230, false, lvi);
        }

        private void btnSetupSensorCal3_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(String.Format("{0} {1}", Res2Str("unit3"), Res2Str("sensor_cal")), txtSetupSensorCal3.Text, "℃", 233, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupAirBlowType3_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("auto"));
            lvi.Add(1, Res2Str("manual"));

            SetupControllerListValue(String.Format("{0} {1}", Res2Str("unit3"), Res2Str("airblow_type")), controller.recent_data[36], 236, false, lvi);
        }

        private void btnSetupLowTemper3_Click(object sender, RoutedEventArgs e)
        {
                        String rangeString = String.Format("{0} : 2.0~80.0{1}", Res2Str("range"), "℃");
            // Same 1.9 bound and raw-19 unused flag, at address 239.
            SetupControllerValue_SingleMatchedValue(String.Format("{0} {1}", Res2Str("unit3"), Res2Str("set_low_temper")), txtSetupLowTemper3.Text, "℃", 239, 10, rangeString, 1.9, 80, false, 0, Res2Str("unused"), controller.recent_data[39] == 19);
        }

        private void btnSetupHiTemper3_Click(object sender, RoutedEventArgs e)
        {
            String rangeString = String.Format("{0} : 2.0~80.0{1}", Res2Str("range"), "℃");
            SetupControllerValue_SingleMatchedValue(String.Format("{0} {1}", Res2Str("unit3"), Res2Str("set_high_temper")), txtSetupHiTemper3.Text, "℃", 242, 10, rangeString, 1.9, 80, false, 0, Res2Str("unused"), controller.recent_data[42] == 19);
        }

        private void btnSetupDefrostingType3_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("natural"));
            lvi.Add(1, Res2Str("heater"));
            lvi.Add(2, Res2Str("water_defrosting"));

            SetupControllerListValue(String.Format("{0} {1}", Res2Str("unit3"), Res2Str("defrost_type")), controller.recent_data[45], 245, false, lvi);
        }

        private void btnSetupHeatingDeviation3_V21_Click(object sender, RoutedEventArgs e)
        {
            // Heating deviation for unit 3 at 300.
            SetupControllerValue(String.Format("{0} {1}", Res2Str("unit3"), Res2Str("heating_dev")), txtSetupHeatingDeviation3_V21.Text, "℃", 300, 10, Range2Str("0.2~9.9", "℃"), 0.2, 9.9);
        }

        /// <summary>
        /// With eqpNo 3, UpdateUI feeds slots 264-272, and chart edits map to those addresses in
        /// SetDefrostTimeForDWController.
        /// </summary>
        private void btnSetupDefrost3_Click(object sender, RoutedEventArgs e)
        {
            defrostScheduleWnd = new ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(txtDetailController.Text + Res2Str("unit3"));
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            defrostScheduleWnd.scheduleChart.eqpNo = 3;
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += ChangeDefrostTime;
            defrostScheduleWnd.ShowDialog();
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Unit 3 forced defrost uses bit 0x08 of the status word, shown on bdSystemDefrost3.
        /// </summary>
        private void btnForcedDefrost3_Click(object sender, RoutedEventArgs e)
        {
            if (controller != null)
            {
                bool state;

                if ((controller.recent_data[88] & 0x08) > 0) // stop
                {
                    state = false;

                    if (MessageBox.Show(Res2Str("defrost_stop_q"), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question) != System.Windows.MessageBoxResult.Yes)
                        return;
                }
                else // run
                {
                    state = true;

                    if (MessageBox.Show(String.Format(Res2Str("do_you_want_to"), Res2Str("forced_defrost"), Res2Str("begin")), Res2Str("ok"), MessageBoxButton.YesNo, MessageBoxImage.Question) != System.Windows.MessageBoxResult.Yes)
                        return;
                }

                int data = 0;
                data = controller.recent_data[88];

                // Set on start, cleared by XOR on stop, since the stop branch runs only with the
                // bit set.
                if (state)
                    data |= 0x08;
                else
                    data ^= 0x08;

                ushort command = 0x0120;
                if (!SetValueForController(command, (ushort)data))
                {
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Stop);
                    return;
                }

                string str = String.Format("{0} {1}", Res2Str("unit3"), String.Format(Res2Str("changed_message"), Res2Str("forced_defrost"), (state) ? Res2Str("begin") : Res2Str("end2")));
                InsertControllingData(controller.ConverterID, controller.ID, command, str);
            }
        }

        /// <summary>
        /// Callback from the schedule chart. Buffer layout: bytes 0-1 a ushort id, byte 2 the
        /// controller id, byte 3 the unit, byte 4 the slot, byte 5 the hour, byte 6 the minute. A
        /// buffer shorter than seven bytes throws.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            ushort unitID = 0;
            byte controllerID = 0;
            byte eqpNo = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;


            // BitConverter reads bytes 0-1 in host byte order, unlike the frame words, which this
            // class reads high byte first.
            unitID = BitConverter.ToUInt16(buffer, 0);
            controllerID = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];

            // Passes the unit, slot and time on; the write goes to this view's controller.
            SetDefrostTimeForDWController(unitID, controllerID, eqpNo, count, hour, minute);
        }

        /// <summary>
        /// Writes one defrost slot. For unit 1-3 and slot 1-9 the address is 246 + 9 * (eqpNo - 1)
        /// + (count - 1), so unit 2 slot 3 gives 257. The log line uses this view's controller ids.
        /// Any exception is caught and logged, so the chart sees no error.
        /// </summary>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                // Without a controller nothing is written or logged.
                if (controller != null)
                {
                    ushort command = 0;

                    if (eqpNo == 1)
                    {
                        switch (count)
                        {
                            case 1:
                                command = 246;
                                break;
                            case 2:
                                command = 247;
                                break;
                            case 3:
                                command = 248;
                                break;
                            case 4:
                                command = 249;
                                break;
                            case 5:
                                command = 250;
                                break;
                            case 6:
                                command = 251;
                                break;
                            case 7:
                                command = 252;
                                break;
                            case 8:
                                command = 253;
                                break;
                            case 9:
                                command = 254;
                                break;
                        }
                    }
                    else if (eqpNo == 2)
                    {
                        switch (count)
                        {
                            case 1:
                                command = 255;
                                break;
                            case 2:
                                command = 256;
                                break;
                            case 3:
                                command = 257;
                                break;
                            case 4:
                                command = 258;
                                break;
                            case 5:
                                command = 259;
                                break;
                            case 6:
                                command = 260;
                                break;
                            case 7:
                                command = 261;
                                break;
                            case 8:
                                command = 262;
                                break;
                            case 9:
                                command = 263;
                                break;
                        }
                    }
                    else if (eqpNo == 3)
                    {
                        switch (count)
                        {
                            case 1:
                                command = 264;
                                break;
                            case 2:
                                command = 265;
                                break;
                            case 3:
                                command = 266;
                                break;
                            case 4:
                                command = 267;
                                break;
                            case 5:
                                command = 268;
                                break;
                            case 6:
                                command = 269;
                                break;
                            case 7:
                                command = 270;
                                break;
                            case 8:
                                command = 271;
                                break;
                            case 9:
                                command = 272;
                                break;
                        }
                    }

                    // hour goes in the high byte and minute in the low. 6 and 30 give 0x061E
                    // (1566) on a little-endian host, the layout UpdateUI reads back for the
                    // chart.
                    byte[] tmpBuf = new byte[2];
                    tmpBuf[1] = hour;
                    tmpBuf[0] = minute;
                    ushort data = BitConverter.ToUInt16(tmpBuf, 0);
                    // The result is not checked, and the log entry below is added either way.
                    SetValueForController(command, data);

                    // D2 pads the hour and minute in the log text, so 6 and 5 appear as 06 and 05.
                    String str = String.Format("{0}{1} {2}{3} {4} {5:D2}{6}{7:D2}{8}", eqpNo, Res2Str("eqp2"), count, Res2Str("count"), Res2Str("defrost_time"), hour, Res2Str("hour"), minute, Res2Str("changed_to_min"));
                    InsertControllingData(controller.ConverterID, controller.ID, command, str);
                }
            }
            catch (Exception ex)
            {
                // Only the message and stack trace are logged; the write and the log entry may
                // already have happened.
                Util.Logging.PrintLog("DV_UCDWDDC400KITECV21::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Blanks the display. It stops the animation, empties every per-unit text field and the
        /// sensor and heating fields, grays the output and warning borders, and resets the power
        /// image. The time, average temperature, test-mode text, unit titles and system defrost
        /// borders keep their last values.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);

            UpdateTextBlock(txtSetupSensor, "");
            UpdateTextBlock(txtSetupHeating_V21, "");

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

            // Mask 0 forces gray whatever the data byte is.
            SetStatusBorderColor(0x00, 0x00, bdOutputFan1);
            SetStatusBorderColor(0x00, 0x00, bdOutputLSV1);
            SetStatusBorderColor(0x00, 0x00, bdOutputDH1);
            SetStatusBorderColor(0x00, 0x00, bdOutputDWPump1);
            SetWarningBorderColor(0x00, 0x00, bdWarningFan1);
            SetWarningBorderColor(0x00, 0x00, bdWarningPump1);
            SetWarningBorderColor(0x00, 0x00, bdWarningCDU1);
            SetWarningBorderColor(0x00, 0x00, bdWarningTemperSensor1);
            SetWarningBorderColor(0x00, 0x00, bdWarningLowTemper1);
            SetWarningBorderColor(0x00, 0x00, bdWarningHiTemper1);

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

            SetStatusBorderColor(0x00, 0x00, bdOutputFan2);
            SetStatusBorderColor(0x00, 0x00, bdOutputLSV2);
            SetStatusBorderColor(0x00, 0x00, bdOutputDH2);
            SetStatusBorderColor(0x00, 0x00, bdOutputDWPump2);
            SetWarningBorderColor(0x00, 0x00, bdWarningFan2);
            SetWarningBorderColor(0x00, 0x00, bdWarningPump2);
            SetWarningBorderColor(0x00, 0x00, bdWarningCDU2);
            SetWarningBorderColor(0x00, 0x00, bdWarningTemperSensor2);
            SetWarningBorderColor(0x00, 0x00, bdWarningLowTemper2);
            SetWarningBorderColor(0x00, 0x00, bdWarningHiTemper2);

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

            SetStatusBorderColor(0x00, 0x00, bdOutputFan3);
            SetStatusBorderColor(0x00, 0x00, bdOutputLSV3);
            SetStatusBorderColor(0x00, 0x00, bdOutputDH3);
            SetStatusBorderColor(0x00, 0x00, bdOutputDWPump3);
            SetWarningBorderColor(0x00, 0x00, bdWarningFan3);
            SetWarningBorderColor(0x00, 0x00, bdWarningPump3);
            SetWarningBorderColor(0x00, 0x00, bdWarningCDU3);
            SetWarningBorderColor(0x00, 0x00, bdWarningTemperSensor3);
            SetWarningBorderColor(0x00, 0x00, bdWarningLowTemper3);
            SetWarningBorderColor(0x00, 0x00, bdWarningHiTemper3);

            SetImagePowerButton(imgPower, 0, 0);
        }

        /// <summary>
        /// Flips a bit in a byte: 0x21 with bit 0x20 gives 0x01, and 0x01 gives 0x21 back.
        /// </summary>
        private byte getReverseBit(byte data, byte bit)
        {
            if ((data & bit) > 0) data &= (byte)(~bit);
            else data |= bit;
            return data;
        }
        /// <summary>
        /// ushort form used by the handlers. If usBit holds several bits, any of them being set
        /// clears them all; only when none is set are they all set.
        /// </summary>
        private ushort getReverseBit(ushort usValue, ushort usBit)
        {
            if ((usValue & usBit) > 0) usValue &= (ushort)(~usBit);
            else usValue |= usBit;
            return usValue;
        }
        /// <summary>
        /// Clears the bits of usBit. Assigning to the parameter changes only the local copy; the
        /// caller gets the value through the return.
        /// </summary>
        private ushort getClearBit(ushort usValue, ushort usBit)
        {
            return usValue &= (ushort)(~usBit);
        }

        /// <summary>
        /// Test-mode output toggle. Each border handler flips one bit of the word at 246 or 247 and
        /// writes it back, with no check of the result and no log entry. Fan 1 is bit 0x01, the
        /// same mask UpdateUI tests in data[186] for this border.
        /// </summary>
        private void bdOutputFan1_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (bTestMode == false) return;

            // recent_data[46] is the stored value for address 246.
            ushort data = (ushort)controller.recent_data[46];
            data = getReverseBit(data, 0x01);
            SetValueForController(246, data);
        }

        private void bdOutputLSV1_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (bTestMode == false) return;

            ushort data = (ushort)controller.recent_data[46];
            data = getReverseBit(data, 0x08);
            SetValueForController(246, data);
        }

        private void bdOutputDH1_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (bTestMode == false) return;

            ushort data = (ushort)controller.recent_data[46];
            data = getReverseBit(data, 0x40);
            SetValueForController(246, data);
        }

        /// <summary>
        /// Pump outputs are in the word at 247 instead of 246.
        /// </summary>
        private void bdOutputDWPump1_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (bTestMode == false) return;

            ushort data = (ushort)controller.recent_data[47];
            data = getReverseBit(data, 0x02);
            SetValueForController(247, data);
        }

        /// <summary>
        /// Unit 2 uses the bit one above unit 1 in each word: fan 0x02, LSV 0x10, DH 0x80 in 246,
        /// and pump 0x04 in 247.
        /// </summary>
        private void bdOutputFan2_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (bTestMode == false) return;

            ushort data = (ushort)controller.recent_data[46];
            data = getReverseBit(data, 0x02);
            SetValueForController(246, data);
        }

        private void bdOutputLSV2_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (bTestMode == false) return;

            ushort data = (ushort)controller.recent_data[46];
            data = getReverseBit(data, 0x10);
            SetValueForController(246, data);
        }

        private void bdOutputDH2_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (bTestMode == false) return;

            ushort data = (ushort)controller.recent_data[46];
            data = getReverseBit(data, 0x80);
            SetValueForController(246, data);
        }

        private void bdOutputDWPump2_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (bTestMode == false) return;

            ushort data = (ushort)controller.recent_data[47];
            data = getReverseBit(data, 0x04);
            SetValueForController(247, data);
        }

        /// <summary>
        /// Unit 3 fan and LSV are bits 0x04 and 0x20 of 246. Its DH and pump are bits 0x01 and 0x08
        /// of 247.
        /// </summary>
        private void bdOutputFan3_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (bTestMode == false) return;

            ushort data = (ushort)controller.recent_data[46];
            data = getReverseBit(data, 0x04);
            SetValueForController(246, data);
        }

        private void bdOutputLSV3_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (bTestMode == false) return;

            ushort data = (ushort)controller.recent_data[46];
            data = getReverseBit(data, 0x20);
            SetValueForController(246, data);
        }

        /// <summary>
        /// Unit 3 DH uses bit 0x01 of 247, matching the display bit it has in data[185] rather than
        /// data[186].
        /// </summary>
        private void bdOutputDH3_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (bTestMode == false) return;

            ushort data = (ushort)controller.recent_data[47];
            data = getReverseBit(data, 0x01);
            SetValueForController(247, data);
        }

        private void bdOutputDWPump3_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (bTestMode == false) return;

            ushort data = (ushort)controller.recent_data[47];
            data = getReverseBit(data, 0x08);
            SetValueForController(247, data);
        }
    }
}
