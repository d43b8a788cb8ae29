/*
 * Shows one controller's settings, live readings, alarm LEDs and output states in a WPF detail
 * view, and opens setup dialogs that write single registers back. UpdateUI takes a register frame
 * as a byte array, pulls each value out through CalAddress by its MODBUS offset, scales it and
 * writes text, LEDs, row heights and the fan animation. It also stores the pressure unit in
 * dDPmult, strDPUnit and nUnit, which the pressure formatting and the pressure click handlers read
 * later. Click handlers read current values from controller.recent_data. A one-second timer blinks
 * the remote-stop label, and InitializeUI blanks the view.
 */
using Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using XControls;
using Util;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_RPCKItechNSOblevoSelriLixV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_RPCKItechNSOblevoSelriLixV100 : BaseDetailView
    {
        /// <summary>
        /// Blink timer for txtRemoteStop. Init creates it, UpdateUI enables it while the
        /// REMOTE_STOP register is nonzero and disables it at zero, InitializeUI disables it, and
        /// the Unloaded handler stops it.
        /// </summary>
        System.Windows.Threading.DispatcherTimer tFlickerRemoteStop;

        /// <summary>
        /// Divisor for raw differential-pressure values: 100.0 means the register holds hundredths
        /// of mmAq, and 1.0 means whole Pa. Every UpdateUI overwrites it from the UNIT register, so
        /// until the first frame arrives the pressure handlers assume mmAq.
        /// </summary>
        double dDPmult = 100.0;
        /// <summary>
        /// Unit suffix appended to every pressure string. UpdateUI sets it together with dDPmult so
        /// the two always describe the same unit.
        /// </summary>
        string strDPUnit = "mmAq";
        /// <summary>
        /// Raw UNIT low byte from the last frame: 0 selects mmAq and any other value selects Pa.
        /// The DP alarm code uses it to pick the raw marker for an unused alarm.
        /// </summary>
        byte nUnit = 0;

        /// <summary>
        /// Designer constructor: builds the view and the timer but does not assign controller.
        /// imgPower_MouseUp shows an error when controller is null.
        /// </summary>
        public DV_RPCKItechNSOblevoSelriLixV100()
        {
            InitializeComponent();
            
            Init();
        }

        /// <summary>
        /// Binds the view to one controller, whose recent_data the click handlers read, and shows
        /// its name. InitializeComponent must run first because it creates txtDetailController.
        /// </summary>
        public DV_RPCKItechNSOblevoSelriLixV100(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);

            Init();
        }

        /// <summary>
        /// Shows or collapses an element from any thread. On the UI thread it sets Visibility
        /// directly; on any other thread it queues itself on the element's dispatcher with
        /// BeginInvoke and returns at once, so the change is applied later. Collapsed removes the
        /// element from layout.
        /// </summary>
        public void ShowUI(UIElement el, bool b)
        {
            if (el.CheckAccess())
            {
                if (b)
                    el.Visibility = Visibility.Visible;
                else
                    el.Visibility = Visibility.Collapsed;
            }
            else
                el.Dispatcher.BeginInvoke(new ShowUIDelegate(ShowUI), el, b);
        }

        /// <summary>
        /// Delegate with ShowUI's signature so that ShowUI can be passed to Dispatcher.BeginInvoke.
        /// </summary>
        private delegate void ShowUIDelegate(UIElement el, bool b);

        /// <summary>
        /// Handles threads the same way as ShowUI, but for grid rows. A row is shown with a fixed
        /// height of 45 and hidden with height 0, which removes it from the layout while its
        /// contents stay in the tree.
        /// </summary>
        private void ShowGrid(RowDefinition control, bool b)
        {
            if (control.CheckAccess())
            {
                if (b)
                    control.Height = new GridLength(45);
                else
                    control.Height = new GridLength(0);
            }
            else
            {
                control.Dispatcher.BeginInvoke(new ShowGridDelegate(ShowGrid), control, b);
            }
        }

        /// <summary>
        /// Delegate with ShowGrid's signature so that ShowGrid can be passed to
        /// Dispatcher.BeginInvoke.
        /// </summary>
        private delegate void ShowGridDelegate(RowDefinition control, bool b);


        /// <summary>
        /// Sets up the blink timer and is called from both constructors. A new DispatcherTimer does
        /// not run until it is enabled, and UpdateUI is what enables it.
        /// </summary>
        private void Init()
        {
            tFlickerRemoteStop = new System.Windows.Threading.DispatcherTimer();

            // One tick per second, so the label is on for one second and off for the next.
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += new EventHandler(tFlickerRemoteStop_Tick);
            // Ticks stop once the view is unloaded. The next UpdateUI that sees a nonzero
            // REMOTE_STOP enables the timer again.
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();
        }

        /// <summary>
        /// Each tick inverts the label's visibility based on its current Visibility value, so the
        /// label alternates between shown and hidden while the timer runs. Both Hidden and
        /// Collapsed count as off, so the next tick shows the label.
        /// </summary>
        void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (txtRemoteStop.Visibility == Visibility.Visible)
                ShowControl(txtRemoteStop, false);
            else
                ShowControl(txtRemoteStop, true);
        }

        /// <summary>
        /// Formats a raw pressure integer for the current unit. In mmAq (dDPmult 100) a raw 1234
        /// becomes 12.34 with two decimals, "12.34mmAq", and a raw -5 becomes "-0.05mmAq". In Pa
        /// the raw integer is printed unchanged, so 1234 gives "1234Pa". UpdateUI calls it only
        /// after reading UNIT, so it uses that frame's unit.
        /// </summary>
        private string ValueToStrWithMultiply(int value)
        {
            if (dDPmult == 100.0)
                return string.Format("{0:F2}{1}", value * 0.01, strDPUnit);
            else
                return string.Format("{0}{1}", value, strDPUnit);
        }

        /// <summary>
        /// Decodes one frame of register data and refreshes the whole view. Each value is read
        /// through a CalAddress helper at its MODBUS offset, formatted, and written through
        /// UpdateTextBlock, and bit fields drive the LEDs. A null or empty frame changes nothing.
        /// Order matters in one place: UNIT must be read before any pressure value is formatted.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;
            byte[] bList = new byte[2];
            byte b;
            short addr;
            ushort uaddr;
            string str = string.Empty;
            byte nExhaustFan = 0;
            int iValue = 0;
            ushort nValue = 0;

            // Fan speed codes 0, 1 and 2 map to low, mid and high. Any other value shows the
            // literal "unknown" instead of a resource string.
            uaddr = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, (int)MODBUS.FAN_SET_SPEED);
            if (uaddr == 0)
                str = Res2Str("low_speed");
            else if (uaddr == 1)
                str = Res2Str("mid_speed");
            else if (uaddr == 2)
                str = Res2Str("high_speed");
            else
                str = "unknown";
            UpdateTextBlock(txtSetupFanSpeed, str);

            uaddr = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, (int)MODBUS.FAN_EA_OPERATION);
            if (uaddr == 0)
                str = Res2Str("stop");
            else if (uaddr == 1)
                str = Res2Str("run");
            UpdateTextBlock(txtSetupExhaustOperation, str);

            // The temperature setpoint is a signed 16-bit count of tenths: raw 235 shows "23.5℃"
            // and raw -50 shows "-5.0℃". Most ℃ and % values below use the same tenths scaling,
            // and btnSetupTemp_Click passes 10.0 to match it.
            addr = CalAddress.mGetConverterAddrToInt16(data, (int)MODBUS.SET_TEMPER);
            UpdateTextBlock(txtSetupTemp, string.Format("{0:F1}℃", addr * 0.1));

            // The deviation is read as a signed byte into the short addr and then scaled by tenths
            // like the other temperatures, so raw 15 shows "1.5℃".
            addr = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, (int)MODBUS.COOLING_DEV);
            UpdateTextBlock(txtSetupCoolingDev, string.Format("{0:F1}℃", addr * 0.1));

            // A UNIT value of 0 means mmAq and any other value means Pa. dDPmult and strDPUnit
            // keep this result in fields, so DP_CAL, the DP alarms and the current DP below, and
            // later the pressure click handlers, all follow this frame's unit.
            nUnit = CalAddress.mGetConverterAddrToLowByte(data, (int)MODBUS.UNIT);
            if (nUnit == 0)
            {
                dDPmult = 100.0;
                strDPUnit = "mmAq";
            }
            else
            {
                dDPmult = 1.0;
                strDPUnit = "Pa";
            }
            UpdateTextBlock(txtSetupUnit, strDPUnit);

            // The oxygen setpoint is unsigned tenths of a percent, so raw 209 shows "20.9%". It is
            // read with the plain UInt16 helper, while the deviation below uses the IgnoreHighBit
            // helper.
            uaddr = CalAddress.mGetConverterAddrToUInt16(data, (int)MODBUS.SET_OXYGEN);
            UpdateTextBlock(txtSetupOxygen, string.Format("{0:F1}%", uaddr * 0.1));

            uaddr = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, (int)MODBUS.OXYGEN_DEV);
            UpdateTextBlock(txtSetupOxygenDev, string.Format("{0:F1}%", uaddr * 0.1));

            // For this delay and the next two, 0 means unused and any other value is shown in
            // seconds. The matching click handlers offer 1 to 250 and offer 0 separately as the
            // unused choice.
            uaddr = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, (int)MODBUS.OUTAGE_RECOVERY_TIME);
            if (uaddr == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", uaddr, Res2Str("sec"));
            UpdateTextBlock(txtSetupPowerReturn, str);

            uaddr = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, (int)MODBUS.SYSTEM_STOP_DELAY_TIME);
            if (uaddr == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", uaddr, Res2Str("sec"));
            UpdateTextBlock(txtSetupStopDelay, str);

            uaddr = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, (int)MODBUS.COOLING_DELAY_TIME);
            if (uaddr == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", uaddr, Res2Str("sec"));
            UpdateTextBlock(txtSetupCoolingDelay, str);

            // 251 marks always-on, one above the 250-minute maximum that btnSetupExhaustTime_Click
            // allows. Any other value, 0 included, is shown in minutes.
            uaddr = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, (int)MODBUS.EA_ALWAYS_ON);
            if (uaddr == 251)
                str = Res2Str("always_on");
            else
                str = string.Format("{0}{1}", uaddr, Res2Str("minute"));
            UpdateTextBlock(txtSetupExhaustTime, str);

            // The sensor flags also show or hide the current-value rows. nExhaustFan collects the
            // enabled sensors as bits: 1 for temperature/humidity, 0x2 for DP, and 0x4 and 0x8 for
            // oxygen sensors 1 and 2.
            uaddr = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, (int)MODBUS.USE_TEMP_SENSOR);
            if (uaddr == 0)
            {
                str = Res2Str("unused");
                ShowGrid(curTempPanel, false);
                ShowGrid(curHumiPanel, false);
            }
            else
            {
                // Temperature and humidity share one flag, so their two rows always appear or
                // disappear together.
                ShowGrid(curTempPanel, true);
                ShowGrid(curHumiPanel, true);
                str = Res2Str("used");
                nExhaustFan = 1;
            }
            UpdateTextBlock(txtSetupTempHumiUse, str);

            uaddr = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, (int)MODBUS.USE_DP_SENSOR);
            if (uaddr == 0)
            {
                str = Res2Str("unused");
                ShowGrid(curDPPanel, false);
            }
            else
            {
                str = Res2Str("used");
                ShowGrid(curDPPanel, true);
                nExhaustFan |= 0x2;
            }
            UpdateTextBlock(txtSetupDPUse, str);

            // At this point nExhaustFan holds only the temperature/humidity and DP bits, because
            // the oxygen bits are ORed in afterward. brCurPanel therefore collapses whenever both
            // of those sensors are unused. For example, if only oxygen sensor 1 is enabled,
            // nExhaustFan is 0 here and the panel is collapsed.
            if (nExhaustFan == 0) ShowUI(brCurPanel, false);
            else ShowUI(brCurPanel, true);

            uaddr = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, (int)MODBUS.USE_OXYGEN1_SENSOR);
            if (uaddr == 0)
            {
                str = Res2Str("unused");
                ShowGrid(curOxygen1Panel, false);
            }
            else
            {
                str = Res2Str("used");
                ShowGrid(curOxygen1Panel, true);
                nExhaustFan |= 0x4;
            }
            UpdateTextBlock(txtSetupOxygenSensor1, str);

            uaddr = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, (int)MODBUS.USE_OXYGEN2_SENSOR);
            if (uaddr == 0)
            {
                str = Res2Str("unused");
                ShowGrid(curOxygen2Panel, false);
            }
            else
            {
                str = Res2Str("used");
                ShowGrid(curOxygen2Panel, true);
                nExhaustFan |= 0x8;
            }
            UpdateTextBlock(txtSetupOxygenSensor2, str);
            
            // A value of 0 shows unused; otherwise the step count is followed by the step string.
            // btnSetupCoolingStep_Click writes this same register with the codes 0 to 2.
            iValue = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, (int)MODBUS.DEHUMID_STEP);
            if (iValue == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", iValue, Res2Str("step"));
            UpdateTextBlock(txtSetupCoolingStep, str);
            
            // Each of the seven alarm input times below follows the same rule: 0 means unused and
            // any other value is in seconds. Their handlers offer 1 to 250 and offer 0 as unused.
            uaddr = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, (int)MODBUS.WARN_INPUT_TIME_BFU);
            if (uaddr == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", uaddr, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnBFU, str);

            uaddr = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, (int)MODBUS.WARN_INPUT_TIME_COOLING1);
            if (uaddr == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", uaddr, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnCooling1, str);

            uaddr = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, (int)MODBUS.WARN_INPUT_TIME_COOLING2);
            if (uaddr == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", uaddr, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnCooling2, str);

            uaddr = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, (int)MODBUS.WARN_INPUT_TIME_FILTERDP);
            if (uaddr == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", uaddr, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnFilterDP, str);

            uaddr = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, (int)MODBUS.WARN_INPUT_TIME_WATERLEAK);
            if (uaddr == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", uaddr, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnWaterLeak, str);

            uaddr = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, (int)MODBUS.WARN_INPUT_TIME_EXHAUST_FAN);
            if (uaddr == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", uaddr, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnEFan, str);

            uaddr = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, (int)MODBUS.WARN_INPUT_TIME_REMOTESTOP);
            if (uaddr == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", uaddr, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnRemote, str);

            // Each input has one bit for its contact type: a set bit shows N.C and a clear bit
            // shows N.O. Bits 0 to 5 and bit 7 are read, and bit 6 is not displayed. For example,
            // 0x21 makes BFU and the exhaust fan N.C and leaves the rest N.O.
            uaddr = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, (int)MODBUS.WARN_CONTACTPOINT_OPERATION);
            UpdateTextBlock(txtCPBFU, (uaddr & 0x1) > 0 ? "N.C" : "N.O");                              //bit0
            UpdateTextBlock(txtCPCooling1, (uaddr & 0x2) > 0 ? "N.C" : "N.O");                              //bit1
            UpdateTextBlock(txtCPCooling2, (uaddr & 0x4) > 0 ? "N.C" : "N.O");                              //bit2
            UpdateTextBlock(txtCPFilterDP, (uaddr & 0x8) > 0 ? "N.C" : "N.O");                              //bit3
            UpdateTextBlock(txtCPWL, (uaddr & 0x10) > 0 ? "N.C" : "N.O");                             //bit4
            UpdateTextBlock(txtCPExhaustFan, (uaddr & 0x20) > 0 ? "N.C" : "N.O");                             //bit5
            UpdateTextBlock(txtCPRemote, (uaddr & 0x80) > 0 ? "N.C" : "N.O");                             //bit7

            // Calibration offsets are signed tenths, so raw -12 shows "-1.2℃". DP_CAL goes through
            // ValueToStrWithMultiply instead, so it follows the unit read above.
            addr = CalAddress.mGetConverterAddrToInt16(data, (int)MODBUS.TEMPER_CAL);
            UpdateTextBlock(txtSetupTempCal, string.Format("{0:F1}℃", addr * 0.1));

            addr = CalAddress.mGetConverterAddrToInt16(data, (int)MODBUS.HUMID_CAL);
            UpdateTextBlock(txtSetupHumiCal, string.Format("{0:F1}%", addr * 0.1));

            addr = CalAddress.mGetConverterAddrToInt16(data, (int)MODBUS.DP_CAL);
            UpdateTextBlock(txtSetupDPCal, ValueToStrWithMultiply(addr));

            addr = CalAddress.mGetConverterAddrToInt16(data, (int)MODBUS.OXYGEN1_CAL);
            UpdateTextBlock(txtSetupOxygen1Cal, string.Format("{0:F1}%", addr * 0.1));

            addr = CalAddress.mGetConverterAddrToInt16(data, (int)MODBUS.OXYGEN2_CAL);
            UpdateTextBlock(txtSetupOxygen2Cal, string.Format("{0:F1}%", addr * 0.1));

            // Accumulated run times are shown as the raw unsigned count followed by the hours
            // string, with no scaling.
            uaddr = CalAddress.mGetConverterAddrToUInt16(data, (int)MODBUS.ACCUM_TIME_HIGHSPEED);
            UpdateTextBlock(txtAccumTimeHighSpeed, string.Format("{0}{1}", uaddr, Res2Str("hours")));
            uaddr = CalAddress.mGetConverterAddrToUInt16(data, (int)MODBUS.ACCUM_TIME_MEDIUMSPEED);
            UpdateTextBlock(txtAccumTimeMIddleSpeed, string.Format("{0}{1}", uaddr, Res2Str("hours")));
            uaddr = CalAddress.mGetConverterAddrToUInt16(data, (int)MODBUS.ACCUM_TIME_LOWSPEED);
            UpdateTextBlock(txtAccumTimeLowSpeed, string.Format("{0}{1}", uaddr, Res2Str("hours")));
            uaddr = CalAddress.mGetConverterAddrToUInt16(data, (int)MODBUS.ACCUM_TIME_EAFAN);
            UpdateTextBlock(txtAccumTimeEAFan, string.Format("{0}{1}", uaddr, Res2Str("hours")));
            uaddr = CalAddress.mGetConverterAddrToUInt16(data, (int)MODBUS.ACCUM_TIME_COOLING1);
            UpdateTextBlock(txtAccumTimeCooling1, string.Format("{0}{1}", uaddr, Res2Str("hours")));
            uaddr = CalAddress.mGetConverterAddrToUInt16(data, (int)MODBUS.ACCUM_TIME_COOLING2);
            UpdateTextBlock(txtAccumTimeCooling2, string.Format("{0}{1}", uaddr, Res2Str("hours")));

            // -251 marks an unused temperature alarm. In tenths that is -25.1℃, one step below the
            // -25.0 lower limit that the click handlers allow. Any other value, 0 included, is
            // shown as a temperature.
            addr = CalAddress.mGetConverterAddrToInt16(data, (int)MODBUS.WARN_LOW_TEMP);
            if (addr == -251)
                str = Res2Str("unused");
            else
                str = string.Format("{0:F1}℃", addr * 0.1);
            UpdateTextBlock(txtSetupWarnLowTemp, str);
            addr = CalAddress.mGetConverterAddrToInt16(data, (int)MODBUS.WARN_HIGH_TEMP);
            if (addr == -251)
                str = Res2Str("unused");
            else
                str = string.Format("{0:F1}℃", addr * 0.1);
            UpdateTextBlock(txtSetupWarnHighTemp, str);

            // For humidity alarms the unused marker is 0, just below the 0.1 minimum that the
            // handlers accept.
            addr = CalAddress.mGetConverterAddrToInt16(data, (int)MODBUS.WARN_LOW_HUMI);
            if (addr == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0:F1}%", addr * 0.1);
            UpdateTextBlock(txtSetupWarnLowHumi, str);
            addr = CalAddress.mGetConverterAddrToInt16(data, (int)MODBUS.WARN_HIGH_HUMI);
            if (addr == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0:F1}%", addr * 0.1);
            UpdateTextBlock(txtSetupWarnHighHumi, str);

            addr = CalAddress.mGetConverterAddrToInt16(data, (int)MODBUS.WARN_LOW_DP);
            // A DP alarm that is turned off holds -51.00 in mmAq hundredths (raw -5100) or -510 in
            // Pa, one step below each unit's lowest limit; it is compared before scaling.
            if (addr == (nUnit == 0 ? -5100 : -510))
                str = Res2Str("unused");
            else
                str = ValueToStrWithMultiply(addr);
            UpdateTextBlock(txtSetupWarnLowDP, str);
            addr = CalAddress.mGetConverterAddrToInt16(data, (int)MODBUS.WARN_HIGH_DP);
            if (addr == (nUnit == 0 ? -5100 : -510))
                str = Res2Str("unused");
            else
                str = ValueToStrWithMultiply(addr);
            UpdateTextBlock(txtSetupWarnHighDP, str);

            // The low oxygen alarm also uses 0 as its unused marker, and its handler's range
            // starts at 0.1%.
            addr = CalAddress.mGetConverterAddrToInt16(data, (int)MODBUS.WARN_LOW_OXYGEN);
            if (addr == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0:F1}%", addr * 0.1);
            UpdateTextBlock(txtSetupWarnLowOxygen, str);

            // Mode codes 0 to 4 are manual, temper, auto, dp and oxygen, in the same order as the
            // list in btnSetupExhaustFan_Click. Any other value shows "unknown".
            uaddr = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, (int)MODBUS.EA_FAN_OPERATION);
            if (uaddr == 0)
                str = Res2Str("manual");
            else if (uaddr == 1)
                str = Res2Str("temper");
            else if (uaddr == 2)
                str = Res2Str("auto");
            else if (uaddr == 3)
                str = Res2Str("dp");
            else if (uaddr == 4)
                str = Res2Str("oxygen");
            else
                str = "unknown";
            UpdateTextBlock(txtSetupExhaustFan, str);

            uaddr = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, (int)MODBUS.FAN_INTER_RELEASE);
            if (uaddr == 0)
                str = Res2Str("interlock");
            else if (uaddr == 1)
                str = Res2Str("released");
            else
                str = "unknown";
            UpdateTextBlock(txtSetupFanInterlock, str);

            // DEHUMI_STEP is a separate register from DEHUMID_STEP above: it is shown only as used
            // or unused, while DEHUMID_STEP carries a step count.
            uaddr = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, (int)MODBUS.DEHUMI_STEP);
            if (uaddr == 0)
                str = Res2Str("unused");
            else
                str = Res2Str("used");
            UpdateTextBlock(txtSetupDehumiStep, str);

            // The humidity setpoint is unsigned tenths, so raw 550 shows "55.0%".
            uaddr = CalAddress.mGetConverterAddrToUInt16(data, (int)MODBUS.SET_HUMID);
            UpdateTextBlock(txtSetupHumi, string.Format("{0:F1}%", uaddr * 0.1));

            uaddr = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, (int)MODBUS.HUMID_DEV);
            UpdateTextBlock(txtSetupHumiDev, string.Format("{0:F1}%", uaddr * 0.1));

            // In the low byte of ALL_STOP, bit 0 drives the power button image and bits 1 to 3
            // drive the cooling, dehumidify and exhaust-fan system LEDs.
            b = CalAddress.mGetConverterAddrToLowByte(data, (int)MODBUS.ALL_STOP);
            SetImagePowerButton(imgPower, b, BitMask.BIT0);
            
            SetLEDForSystem(b, BitMask.BIT1, imgSystemCooling);
            SetLEDForSystem(b, BitMask.BIT2, imgSystemDehumidify);
            SetLEDForSystem(b, BitMask.BIT3, imgSystemEAFan);

            // Warning LEDs come from three bytes: bits 0 to 7 of the OP_2 low byte, bits 0 to 4 of
            // the OP_2 high byte, and bits 5 to 7 of the OP_3 low byte. Bits not listed here are
            // not displayed.
            b = CalAddress.mGetConverterAddrToLowByte(data, (int)MODBUS.OP_2);
            SetLEDForWarning(b, BitMask.BIT0, imgWarnFan);
            SetLEDForWarning(b, BitMask.BIT1, imgWarnCooling1);
            SetLEDForWarning(b, BitMask.BIT2, imgWarnCooling2);
            SetLEDForWarning(b, BitMask.BIT3, imgWarnFilterDP);
            SetLEDForWarning(b, BitMask.BIT4, imgWarnWaterLeak);
            SetLEDForWarning(b, BitMask.BIT5, imgWarnTempSensor);
            SetLEDForWarning(b, BitMask.BIT6, imgWarnHumiSensor);
            SetLEDForWarning(b, BitMask.BIT7, imgWarnLowTemp);
            b = CalAddress.mGetConverterAddrToHighByte(data, (int)MODBUS.OP_2);
            SetLEDForWarning(b, BitMask.BIT0, imgWarnHighTemp);
            SetLEDForWarning(b, BitMask.BIT1, imgWarnLowHumi);
            SetLEDForWarning(b, BitMask.BIT2, imgWarnHighHumi);
            SetLEDForWarning(b, BitMask.BIT3, imgWarnLowDP);
            SetLEDForWarning(b, BitMask.BIT4, imgWarnHighDP);
            b = CalAddress.mGetConverterAddrToLowByte(data, (int)MODBUS.OP_3);
            SetLEDForWarning(b, BitMask.BIT5, imgWarnExhaustFan);
            SetLEDForWarning(b, BitMask.BIT6, imgWarnLowOxygen1);
            SetLEDForWarning(b, BitMask.BIT7, imgWarnLowOxygen2);

            // The STATUS_BIT_1 low byte holds output states. Bits 0 to 2 are the three fan speeds,
            // and bits 4 to 7 are the exhaust fan, cooling 1, cooling 2 and the alarm output. Bit
            // 3 is not displayed.
            b = CalAddress.mGetConverterAddrToLowByte(data, (int)MODBUS.STATUS_BIT_1);
            SetLEDForSystem(b, BitMask.BIT0, imgOutputHighSpeed);
            SetLEDForSystem(b, BitMask.BIT1, imgOutputMiddleSpeed);
            SetLEDForSystem(b, BitMask.BIT2, imgOutputLowSpeed);

            SetLEDForSystem(b, BitMask.BIT4, imgOutputEAFan);
            SetLEDForSystem(b, BitMask.BIT5, imgOutputCooling1);
            SetLEDForSystem(b, BitMask.BIT6, imgOutputCooling2);
            SetLEDForSystem(b, BitMask.BIT7, imgOutputAlarm);

            // The fan animation runs while any speed output is on. For example, b = 0x04 (low
            // speed only) runs it, and b = 0xF0 stops it.
            if ((b & BitMask.BIT0) > 0 || (b & BitMask.BIT1) > 0 || (b & BitMask.BIT2) > 0)
                UpdateAnimation(ani, "Fan", true);
            else
                UpdateAnimation(ani, "Fan", false);

            // Current readings are signed tenths, so raw -35 shows "-3.5℃".
            addr = CalAddress.mGetConverterAddrToInt16(data, (int)MODBUS.TEMPER);
            UpdateTextBlock(curTemper, string.Format("{0:F1}℃", addr * 0.1));

            addr = CalAddress.mGetConverterAddrToInt16(data, (int)MODBUS.HUMID);
            UpdateTextBlock(curHumi, string.Format("{0:F1}%", addr * 0.1));

            // The current DP is divided by dDPmult instead of multiplied. In mmAq, raw 250 / 100 =
            // 2.5, which F2 prints as "2.50mmAq". In Pa, raw 250 / 1 prints as "250Pa" with no
            // decimals. These are the same results ValueToStrWithMultiply gives.
            addr = CalAddress.mGetConverterAddrToInt16(data, (int)MODBUS.DP);
            double dValueCur = addr / dDPmult;
            if (dDPmult == 100.0)
                UpdateTextBlock(curDP, string.Format("{0:F2}{1}", dValueCur, strDPUnit));
            else
                UpdateTextBlock(curDP, string.Format("{0}{1}", dValueCur, strDPUnit));
            
            addr = CalAddress.mGetConverterAddrToInt16(data, (int)MODBUS.OXYGEN1);
            UpdateTextBlock(curOxygen1, string.Format("{0:F1}%", addr * 0.1));

            addr = CalAddress.mGetConverterAddrToInt16(data, (int)MODBUS.OXYGEN2);
            UpdateTextBlock(curOxygen2, string.Format("{0:F1}%", addr * 0.1));

            // While REMOTE_STOP is nonzero the label blinks, and the timer is enabled only when it
            // is stopped, so a steady input across frames leaves the current cycle running. At
            // zero the timer is stopped and the label is hidden explicitly, because the last tick
            // may have left it visible.
            uaddr = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, (int)MODBUS.REMOTE_STOP);
            if (uaddr > 0)
            {
                if (!tFlickerRemoteStop.IsEnabled)
                    tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                tFlickerRemoteStop.IsEnabled = false;
                ShowControl(txtRemoteStop, false);
            }

            // Only one countdown is shown at a time. An outage-recovery delay takes precedence
            // over a system-stop delay, and when both are 0 the text is cleared.
            uaddr = CalAddress.mGetConverterAddrToUInt16(data, (int)MODBUS.DELAY_OUTAGE);
            if (uaddr > 0)
                UpdateTextBlock(txtDelayTime, string.Format("{0} : {1}{2}", Res2Str("outage_recovery"), uaddr, Res2Str("sec")));
            else
            {
                uaddr = CalAddress.mGetConverterAddrToUInt16(data, (int)MODBUS.DELAY_SYSTEM_STOP);
                if (uaddr > 0)
                    UpdateTextBlock(txtDelayTime, string.Format("{0} : {1}{2}", Res2Str("stop_delay"), uaddr, Res2Str("sec")));
                else
                    UpdateTextBlock(txtDelayTime, "");
            }
        }

        /// <summary>
        /// Sends a power change through the base helper, passing ALL_STOP's last-read value and
        /// BIT0. Without a controller it shows an error and writes nothing.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Here and in every click handler, recent_data is indexed by the register value minus
            // 200, so index 0 corresponds to register 200.
            SetupChangePowerValueZero4Off((int)MODBUS.ALL_STOP, (ushort)controller.recent_data[(int)MODBUS.ALL_STOP - 200], BitMask.BIT0);
        }

        /// <summary>
        /// The range text and limits are in display units. The 10.0 factor matches the tenths
        /// scaling UpdateUI uses for SET_TEMPER, so 23.5℃ corresponds to raw 235.
        /// </summary>
        private void btnSetupTemp_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}:-25.0 ~ 75.0℃", Res2Str("range"));

            SetupControllerValue(Res2Str("set_temp"), txtSetupTemp.Text, "℃", (ushort)MODBUS.SET_TEMPER, 10.0, str, -25.0, 75.0);
        }

        private void btnSetupHumi_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}:0 ~ 99.9%", Res2Str("range"));

            SetupControllerValue(Res2Str("set_humi"), txtSetupHumi.Text, "%", (ushort)MODBUS.SET_HUMID, 10.0, str, 0.0, 99.9);
        }

        /// <summary>
        /// The list codes are the same codes UpdateUI decodes for FAN_SET_SPEED. The last-read raw
        /// value is passed along with the list.
        /// </summary>
        private void btnSetupFanSpeed_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("low_speed"));
            items.Add(1, Res2Str("mid_speed"));
            items.Add(2, Res2Str("high_speed"));

            SetupControllerListValue(Res2Str("fan_speed"), controller.recent_data[(int)MODBUS.FAN_SET_SPEED - 200], (ushort)MODBUS.FAN_SET_SPEED, false, items);
        }

        private void btnSetupExhaustOperation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("stop"));
            items.Add(1, Res2Str("run"));

            SetupControllerListValue(Res2Str("ea_op2"), controller.recent_data[(int)MODBUS.FAN_EA_OPERATION - 200], (ushort)MODBUS.FAN_EA_OPERATION, false, items);
        }

        private void btnSetupHumiDev_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}:0.1 ~ 9.9%", Res2Str("range"));

            SetupControllerValue(Res2Str("humi_dev2"), txtSetupHumiDev.Text, "%", (ushort)MODBUS.HUMID_DEV, 10.0, str, 0.1, 9.9);
        }

        private void btnSetupCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}:0.1 ~ 9.9℃", Res2Str("range"));

            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDev.Text, "℃", (ushort)MODBUS.COOLING_DEV, 10.0, str, 0.1, 9.9);
        }

        private void btnSetupOxygen_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}:0.1 ~ 100.0%", Res2Str("range"));

            SetupControllerValue(Res2Str("set_oxygen"), txtSetupOxygen.Text, "%", (ushort)MODBUS.SET_OXYGEN, 10.0, str, 0.1, 100.0);
        }

        private void btnSetupOxygenDev_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}:0.1 ~ 9.9%", Res2Str("range"));

            SetupControllerValue(Res2Str("oxygen_dev"), txtSetupOxygenDev.Text, "%", (ushort)MODBUS.OXYGEN_DEV, 10.0, str, 0.1, 9.9);
        }

        /// <summary>
        /// In this call and the other SingleMatchedValue calls, the numeric range leaves out the
        /// special code. The code is passed separately with its label, together with a flag that is
        /// true when recent_data already holds it. Here 0 stands for unused, as UpdateUI shows it.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}:1 ~ 250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), (ushort)MODBUS.OUTAGE_RECOVERY_TIME, 1, str, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[(int)MODBUS.OUTAGE_RECOVERY_TIME - 200] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}:1 ~ 250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), (ushort)MODBUS.SYSTEM_STOP_DELAY_TIME, 1, str, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[(int)MODBUS.SYSTEM_STOP_DELAY_TIME - 200] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}:1 ~ 250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), (ushort)MODBUS.COOLING_DELAY_TIME, 1, str, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[(int)MODBUS.COOLING_DELAY_TIME - 200] == 0);
        }

        /// <summary>
        /// Same pattern as the delay handlers, but the special code is 251, shown as always-on, one
        /// above the 250-minute maximum.
        /// </summary>
        private void btnSetupExhaustTime_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}:1 ~ 250{1}", Res2Str("range"), Res2Str("minute"));

            SetupControllerValue_SingleMatchedValue(Res2Str("ea_time"), txtSetupExhaustTime.Text, Res2Str("minute"), (ushort)MODBUS.EA_ALWAYS_ON, 1, str, 1, 250, true, 251, Res2Str("always_on"), controller.recent_data[(int)MODBUS.EA_ALWAYS_ON - 200] == 251);
        }

        private void btnSetupExhaustFan_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("temper"));
            items.Add(2, Res2Str("auto"));
            items.Add(3, Res2Str("dp"));
            items.Add(4, Res2Str("oxygen"));

            SetupControllerListValue(Res2Str("ea_fan"), controller.recent_data[(int)MODBUS.EA_FAN_OPERATION - 200], (ushort)MODBUS.EA_FAN_OPERATION, true, items);
        }

        /// <summary>
        /// Writing UNIT changes how pressure registers are scaled. dDPmult and strDPUnit switch
        /// only when the next UpdateUI reads UNIT back, so a pressure dialog opened before then
        /// still uses the old unit.
        /// </summary>
        private void btnSetupUnit_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "mmAq");
            items.Add(1, "Pa");

            SetupControllerListValue(Res2Str("unit"), controller.recent_data[(int)MODBUS.UNIT - 200], (ushort)MODBUS.UNIT, true, items);
        }

        private void btnSetupFanInterlock_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("interlock"));
            items.Add(1, Res2Str("released"));

            SetupControllerListValue(Res2Str("fan_interlock"), controller.recent_data[(int)MODBUS.FAN_INTER_RELEASE - 200], (ushort)MODBUS.FAN_INTER_RELEASE, true, items);
        }

        private void btnSetupDehumiStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[(int)MODBUS.DEHUMI_STEP - 200], (ushort)MODBUS.DEHUMI_STEP, true, items);
        }

        /// <summary>
        /// Writes DEHUMID_STEP, the register that UpdateUI shows in txtSetupCoolingStep. Its codes
        /// 0 to 2 match the step count shown there.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));

            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[(int)MODBUS.DEHUMID_STEP - 200], (ushort)MODBUS.DEHUMID_STEP, true, items);
        }

        /// <summary>
        /// Changing this flag changes which current-value rows and whether brCurPanel are shown on
        /// the next frame.
        /// </summary>
        private void btnSetupTempHumiUse_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("th_sensor"), controller.recent_data[(int)MODBUS.USE_TEMP_SENSOR - 200], (ushort)MODBUS.USE_TEMP_SENSOR, true, items);
        }

        private void btnSetupDPUse_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("dp_sensor"), controller.recent_data[(int)MODBUS.USE_DP_SENSOR - 200], (ushort)MODBUS.USE_DP_SENSOR, true, items);
        }

        private void btnSetupOxygenSensor1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("oxygen_sensor1"), controller.recent_data[(int)MODBUS.USE_OXYGEN1_SENSOR - 200], (ushort)MODBUS.USE_OXYGEN1_SENSOR, true, items);
        }

        private void btnSetupOxygenSensor2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("oxygen_sensor2"), controller.recent_data[(int)MODBUS.USE_OXYGEN2_SENSOR - 200], (ushort)MODBUS.USE_OXYGEN2_SENSOR, true, items);
        }

        /// <summary>
        /// Calibration offsets go through ParameterSetupControllerValue instead of
        /// SetupControllerValue. The range is ±20.0 in display units, which is ±200 raw tenths.
        /// </summary>
        private void btnSetupTempCal_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}: -20.0 ~ 20.0℃", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTempCal.Text, "℃", (ushort)MODBUS.TEMPER_CAL, 10.0, str, -20.0, 20.0);
        }

        private void btnSetupHumiCal_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}: -20.0 ~ 20.0%", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumiCal.Text, "%", (ushort)MODBUS.HUMID_CAL, 10.0, str, -20.0, 20.0);
        }

        /// <summary>
        /// The limits are ±100 raw counts in either unit, converted to display units with dDPmult:
        /// mmAq gives -1.00 to 1.00 and Pa gives -100 to 100. The unit comes from the last
        /// UpdateUI, and dDPmult is passed as the scale factor instead of a fixed 10.
        /// </summary>
        private void btnSetupDPCal_Click(object sender, RoutedEventArgs e)
        {
            double min = -100 / dDPmult;
            double max = 100 / dDPmult;
            string str = string.Empty;
            if (dDPmult == 100.0)
                str = string.Format("{0}:{1:F2} ~ {2:F2}{3}", Res2Str("range"), min, max, strDPUnit);
            else
                str = string.Format("{0}:{1} ~ {2}{3}", Res2Str("range"), min, max, strDPUnit);

            ParameterSetupControllerValue(Res2Str("dp_cal"), txtSetupDPCal.Text, strDPUnit, (ushort)MODBUS.DP_CAL, dDPmult, str, min, max);
        }

        private void btnSetupOxygen1Cal_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}: -20.0 ~ 20.0%", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("oxygen1_cal"), txtSetupOxygen1Cal.Text, "%", (ushort)MODBUS.OXYGEN1_CAL, 10.0, str, -20.0, 20.0);
        }

        private void btnSetupOxygen2Cal_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}: -20.0 ~ 20.0%", Res2Str("range"));

            ParameterSetupControllerValue(Res2Str("oxygen2_cal"), txtSetupOxygen2Cal.Text, "%", (ushort)MODBUS.OXYGEN2_CAL, 10.0, str, -20.0, 20.0);
        }

        private void btnSetupWarnBFU_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}: 1 ~ 250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("bfu_input_time"), txtSetupWarnBFU.Text, Res2Str("sec"), (ushort)MODBUS.WARN_INPUT_TIME_BFU, 1, str, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[(int)MODBUS.WARN_INPUT_TIME_BFU - 200] == 0);
        }

        private void btnSetupWarnCooling1_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}: 1 ~ 250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("cooling1_input_time"), txtSetupWarnCooling1.Text, Res2Str("sec"), (ushort)MODBUS.WARN_INPUT_TIME_COOLING1, 1, str, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[(int)MODBUS.WARN_INPUT_TIME_COOLING1 - 200] == 0);
        }

        private void btnSetupWarnCooling2_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}: 1 ~ 250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("cooling2_input_time"), txtSetupWarnCooling2.Text, Res2Str("sec"), (ushort)MODBUS.WARN_INPUT_TIME_COOLING2, 1, str, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[(int)MODBUS.WARN_INPUT_TIME_COOLING2 - 200] == 0);
        }

        private void btnSetupWarnFilterDP_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}: 1 ~ 250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("filter_dp_input_time"), txtSetupWarnFilterDP.Text, Res2Str("sec"), (ushort)MODBUS.WARN_INPUT_TIME_FILTERDP, 1, str, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[(int)MODBUS.WARN_INPUT_TIME_FILTERDP - 200] == 0);
        }

        private void btnSetupWarnWaterLeak_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}: 1 ~ 250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), txtSetupWarnWaterLeak.Text, Res2Str("sec"), (ushort)MODBUS.WARN_INPUT_TIME_WATERLEAK, 1, str, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[(int)MODBUS.WARN_INPUT_TIME_WATERLEAK - 200] == 0);
        }

        private void btnSetupWarnEFan_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}: 1 ~ 250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("exhaust_fan_input_time"), txtSetupWarnEFan.Text, Res2Str("sec"), (ushort)MODBUS.WARN_INPUT_TIME_EXHAUST_FAN, 1, str, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[(int)MODBUS.WARN_INPUT_TIME_EXHAUST_FAN - 200] == 0);
        }

        private void btnSetupWarnRemote_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}: 1 ~ 250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("remote_input_time"), txtSetupWarnRemote.Text, Res2Str("sec"), (ushort)MODBUS.WARN_INPUT_TIME_REMOTESTOP, 1, str, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[(int)MODBUS.WARN_INPUT_TIME_REMOTESTOP - 200] == 0);
        }

        /// <summary>
        /// Temperature alarm limits are -25.0 to 75.0 with factor 10 (raw -250 to 750). -251 is
        /// passed as the unused code, matching what UpdateUI treats as unused.
        /// </summary>
        private void btnSetupWarnLowTemp_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}: -25.0~75.0℃", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupWarnLowTemp.Text, "℃", (ushort)MODBUS.WARN_LOW_TEMP, 10, str, -25.0, 75.0, true, -251, Res2Str("unused"), controller.recent_data[(int)MODBUS.WARN_LOW_TEMP - 200] == -251);
        }

        private void btnSetupWarnHighTemp_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}: -25.0~75.0℃", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupWarnHighTemp.Text, "℃", (ushort)MODBUS.WARN_HIGH_TEMP, 10, str, -25.0, 75.0, true, -251, Res2Str("unused"), controller.recent_data[(int)MODBUS.WARN_HIGH_TEMP - 200] == -251);
        }

        /// <summary>
        /// Humidity alarms accept 0.1 to 99.9% and use 0 as the unused code, as UpdateUI displays
        /// it.
        /// </summary>
        private void btnSetupWarnLowHumi_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}: 0.1 ~ 99.9%", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtSetupWarnLowHumi.Text, "%", (ushort)MODBUS.WARN_LOW_HUMI, 10, str, 0.1, 99.9, true, 0, Res2Str("unused"), controller.recent_data[(int)MODBUS.WARN_LOW_HUMI - 200] == 0);
        }

        private void btnSetupWarnHighHumi_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}: 0.1 ~ 99.9%", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtSetupWarnHighHumi.Text, "%", (ushort)MODBUS.WARN_HIGH_HUMI, 10, str, 0.1, 99.9, true, 0, Res2Str("unused"), controller.recent_data[(int)MODBUS.WARN_HIGH_HUMI - 200] == 0);
        }

        private void btnSetupWarnLowDP_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Empty;
            // The limits are raw -5099 to 5000 in mmAq hundredths or -509 to 500 in Pa; the raw
            // marker for an unused alarm is one step below: -5100 in mmAq, -510 in Pa.
            if (nUnit == 0)     // mmAq
            {
                str = string.Format("{0}: -50.99 ~ 50.00{1}", Res2Str("range"), strDPUnit);
                SetupControllerValue_SingleMatchedValue(Res2Str("low_dp_alarm"), txtSetupWarnLowDP.Text, strDPUnit, (ushort)MODBUS.WARN_LOW_DP, dDPmult, str, -50.99, 50.00, true, -5100, Res2Str("unused"), controller.recent_data[(int)MODBUS.WARN_LOW_DP - 200] == -5100);
            }
            else
            {
                str = string.Format("{0}: -509 ~ 500{1}", Res2Str("range"), strDPUnit);
                SetupControllerValue_SingleMatchedValue(Res2Str("low_dp_alarm"), txtSetupWarnLowDP.Text, strDPUnit, (ushort)MODBUS.WARN_LOW_DP, dDPmult, str, -509, 500, true, -510, Res2Str("unused"), controller.recent_data[(int)MODBUS.WARN_LOW_DP - 200] == -510);
            }
        }

        /// <summary>
        /// Uses the same unit split, limits and unused markers as btnSetupWarnLowDP_Click, but for
        /// the high DP alarm register.
        /// </summary>
        private void btnSetupWarnHighDP_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Empty;
            if (nUnit == 0)     // mmAq
            {
                str = string.Format("{0}: -50.99 ~ 50.00{1}", Res2Str("range"), strDPUnit);
                SetupControllerValue_SingleMatchedValue(Res2Str("high_dp_alarm"), txtSetupWarnHighDP.Text, strDPUnit, (ushort)MODBUS.WARN_HIGH_DP, dDPmult, str, -50.99, 50.00, true, -5100, Res2Str("unused"), controller.recent_data[(int)MODBUS.WARN_HIGH_DP - 200] == -5100);
            }
            else
            {
                str = string.Format("{0}: -509 ~ 500{1}", Res2Str("range"), strDPUnit);
                SetupControllerValue_SingleMatchedValue(Res2Str("high_dp_alarm"), txtSetupWarnHighDP.Text, strDPUnit, (ushort)MODBUS.WARN_HIGH_DP, dDPmult, str, -509, 500, true, -510, Res2Str("unused"), controller.recent_data[(int)MODBUS.WARN_HIGH_DP - 200] == -510);
            }
        }

        /// <summary>
        /// The low oxygen alarm accepts 0.1 to 100.0% and uses 0 as the unused code, matching
        /// UpdateUI.
        /// </summary>
        private void btnSetupWawrnLowOxygen_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}: 0.1 ~ 100.0%", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(Res2Str("low_oxygen_alarm"), txtSetupWarnLowOxygen.Text, "%", (ushort)MODBUS.WARN_LOW_OXYGEN, 10, str, 0.1, 100.0, true, 0, Res2Str("unused"), controller.recent_data[(int)MODBUS.WARN_LOW_OXYGEN - 200] == 0);
        }

        /// <summary>
        /// Returns the view to a blank state: fan animation stopped, LEDs cleared, value texts
        /// emptied, remote-stop blink stopped with its label hidden, and the power button set from
        /// a zero value. Sensor row heights, brCurPanel and the DP unit fields are not touched and
        /// keep what the last UpdateUI set.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);

            // A zero value with a zero mask leaves no bit set for any LED. The warning LEDs below
            // are cleared through SetLEDForSystem as well.
            SetLEDForSystem(0, 0, imgSystemCooling);
            SetLEDForSystem(0, 0, imgSystemDehumidify);
            SetLEDForSystem(0, 0, imgSystemEAFan);

            SetLEDForSystem(0, 0, imgOutputHighSpeed);
            SetLEDForSystem(0, 0, imgOutputMiddleSpeed);
            SetLEDForSystem(0, 0, imgOutputLowSpeed);
            SetLEDForSystem(0, 0, imgOutputEAFan);
            SetLEDForSystem(0, 0, imgOutputCooling1);
            SetLEDForSystem(0, 0, imgOutputCooling2);
            SetLEDForSystem(0, 0, imgOutputAlarm);
            
            SetLEDForSystem(0, 0, imgWarnFan);
            SetLEDForSystem(0, 0, imgWarnCooling1);
            SetLEDForSystem(0, 0, imgWarnCooling2);
            SetLEDForSystem(0, 0, imgWarnFilterDP);
            SetLEDForSystem(0, 0, imgWarnWaterLeak);
            SetLEDForSystem(0, 0, imgWarnTempSensor);
            SetLEDForSystem(0, 0, imgWarnHumiSensor);
            SetLEDForSystem(0, 0, imgWarnLowTemp);
            SetLEDForSystem(0, 0, imgWarnHighTemp);
            SetLEDForSystem(0, 0, imgWarnLowHumi);
            SetLEDForSystem(0, 0, imgWarnHighHumi);
            SetLEDForSystem(0, 0, imgWarnLowDP);

            SetLEDForSystem(0, 0, imgWarnHumiSensor);
            SetLEDForSystem(0, 0, imgWarnLowDP);
            SetLEDForSystem(0, 0, imgWarnHighDP);
            SetLEDForSystem(0, 0, imgWarnExhaustFan);
            SetLEDForSystem(0, 0, imgWarnLowOxygen1);
            SetLEDForSystem(0, 0, imgWarnLowOxygen2);

            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumi, "");
            UpdateTextBlock(curDP, "");
            UpdateTextBlock(curOxygen1, "");
            UpdateTextBlock(curOxygen2, "");

            UpdateTextBlock(txtSetupFanSpeed, "");
            UpdateTextBlock(txtSetupExhaustOperation, "");
            UpdateTextBlock(txtSetupTemp, "");
            UpdateTextBlock(txtSetupCoolingDev, "");
            UpdateTextBlock(txtSetupUnit, "");
            UpdateTextBlock(txtSetupOxygen, "");
            UpdateTextBlock(txtSetupOxygenDev, "");
            UpdateTextBlock(txtSetupPowerReturn, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupExhaustTime, "");
            UpdateTextBlock(txtSetupTempHumiUse, "");
            UpdateTextBlock(txtSetupDPUse, "");
            UpdateTextBlock(txtSetupOxygenSensor1, "");
            UpdateTextBlock(txtSetupOxygenSensor2, "");
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupWarnBFU, "");
            UpdateTextBlock(txtSetupWarnCooling1, "");
            UpdateTextBlock(txtSetupWarnCooling2, "");
            UpdateTextBlock(txtSetupWarnFilterDP, "");
            UpdateTextBlock(txtSetupWarnWaterLeak, "");
            UpdateTextBlock(txtSetupWarnEFan, "");
            UpdateTextBlock(txtSetupWarnRemote, "");
            UpdateTextBlock(txtCPBFU, "");
            UpdateTextBlock(txtCPCooling1, "");
            UpdateTextBlock(txtCPCooling2, "");
            UpdateTextBlock(txtCPFilterDP, "");
            UpdateTextBlock(txtCPWL, "");
            UpdateTextBlock(txtCPExhaustFan, "");
            UpdateTextBlock(txtCPRemote, "");
            UpdateTextBlock(txtSetupTempCal, "");
            UpdateTextBlock(txtSetupHumiCal, "");
            UpdateTextBlock(txtSetupDPCal, "");
            UpdateTextBlock(txtSetupOxygen1Cal, "");
            UpdateTextBlock(txtSetupOxygen2Cal, "");
            UpdateTextBlock(txtAccumTimeHighSpeed, "");
            UpdateTextBlock(txtAccumTimeMIddleSpeed, "");
            UpdateTextBlock(txtAccumTimeLowSpeed, "");
            UpdateTextBlock(txtAccumTimeEAFan, "");
            UpdateTextBlock(txtAccumTimeCooling1, "");
            UpdateTextBlock(txtAccumTimeCooling2, "");
            UpdateTextBlock(txtSetupWarnLowTemp, "");
            UpdateTextBlock(txtSetupWarnHighTemp, "");
            UpdateTextBlock(txtSetupWarnLowHumi, "");
            UpdateTextBlock(txtSetupWarnHighHumi, "");
            UpdateTextBlock(txtSetupWarnLowDP, "");
            UpdateTextBlock(txtSetupWarnHighDP, "");
            UpdateTextBlock(txtSetupWarnLowOxygen, "");
            UpdateTextBlock(txtSetupExhaustFan, "");
            UpdateTextBlock(txtSetupFanInterlock, "");
            UpdateTextBlock(txtSetupDehumiStep, "");
            UpdateTextBlock(txtSetupHumi, "");
            UpdateTextBlock(txtSetupHumiDev, "");
            UpdateTextBlock(txtDelayTime, "");

            // The timer is stopped before the label is hidden; if it kept running, the next tick
            // would show the label again.
            tFlickerRemoteStop.IsEnabled = false;
            ShowControl(txtRemoteStop, false);
            SetImagePowerButton(imgPower, 0, 0); 
        }
    }
}
