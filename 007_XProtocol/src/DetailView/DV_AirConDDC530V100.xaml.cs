/*
 * Shows and edits the state of one controller of heating, cooling and humidity equipment. UpdateUI
 * takes a raw byte snapshot and uses CalAddress to turn register numbers into byte positions or
 * 16-bit values. It turns those values into texts, output and warning LEDs, the four ON/OFF
 * borders, a row that can be hidden, and named animation parts. Each setup click handler builds a
 * range text or a value list and passes it, with the register number, a scale and the value cached
 * in controller.recent_data, to a base-class setup helper. A one-second timer blinks two stop
 * labels from flags that UpdateUI sets, and InitializeUI puts every display back to blank or off.
 */
using Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Facilities;
using Util;
using XProtocol.SetupWindows;
using System.Windows.Threading;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DetailView_DV-AirConDDC530V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_AirConDDC530V100 : BaseDetailView
    {
        // 스타일.
        Style hvacOnStyle = null;
        /// <summary>
        /// Both styles are read from the view's resources in Init and are only ever applied by
        /// SetHVACStateCall, so Init has to run before the first UpdateUI or InitializeUI queues a
        /// style change.
        /// </summary>
        Style hvacOffStyle = null;

        // Stop
        bool bHaronStop = false;
        /// <summary>
        /// Both stop flags are written only by UpdateUI and read only by stopFlickerTimer_Tick, so
        /// a label blinks from the snapshot after the one that set its flag until a later snapshot
        /// clears the flag.
        /// </summary>
        bool bRemoteStop = false;
        /// <summary>
        /// The timer is created and started in Init and runs while the view is loaded. It
        /// ticks even when neither stop flag is set.
        /// </summary>
        DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// 생성자.
        /// </summary>
        public DV_AirConDDC530V100()
        {
            // InitializeComponent must run first because Init looks up styles in this.Resources,
            // which the XAML fills, and touches the named text blocks through the timer.
            InitializeComponent();
            // Init creates and starts the blink timer, so every instance gets the timer, whichever
            // constructor is used.
            Init();
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the XAML and Init are ready before the
        /// controller is stored and the name is shown.
        /// </summary>
        public DV_AirConDDC530V100(Controller ctrl, string controllerName) : this()
        {
            // The stored controller supplies recent_data to every setup click handler and the
            // power toggle, so a view built with the parameterless constructor has no cached
            // values to edit with.
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);
        }

        /// <summary>
        /// 초기화
        /// </summary>
        void Init()
        {
            // The "as Style" casts give null instead of throwing when a resource is not a Style,
            // and SetHVACStateCall would then assign that null to the border.
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            // A DispatcherTimer raises Tick on the UI thread, so the tick handler can change
            // Visibility without marshalling.
            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            // TimeSpan(0, 0, 0, 1) is zero days, hours and minutes plus one second, so each label
            // changes state once a second and a blinking label repeats every two seconds.
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 0, 1);
            stopFlickerTimer.Start();
            // A view that is unloaded and then loaded again starts blinking once more, since
            // Unloaded stopped the timer.
            Loaded += (s, e) => stopFlickerTimer.Start();
            // Stopping on Unloaded keeps the timer from changing labels of a view that is off
            // screen.
            Unloaded += (s, e) => stopFlickerTimer.Stop();
        }

        /// <summary>
        /// Each tick handles the two labels on their own: a set flag flips the label between
        /// Visible and Hidden, a clear flag forces it to Hidden. Hidden keeps the label's layout
        /// space, so the panel around it does not shift while it blinks.
        /// </summary>
        private void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            // Haron Stop
            if (bHaronStop)
            {
                // Flips from whatever state the label has now, so the first tick after the flag is
                // set shows the label if it was hidden.
                if (txtHaronStop.Visibility == System.Windows.Visibility.Visible)
                    txtHaronStop.Visibility = System.Windows.Visibility.Hidden;
                else
                    txtHaronStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                // Forcing Hidden on every tick while the flag is clear means a label left Visible
                // in mid-blink disappears within one second once the flag drops.
                txtHaronStop.Visibility = System.Windows.Visibility.Hidden;
            }

            // Remote Stop
            if (bRemoteStop)
            {
                // Same toggle as the other label; the two labels each flip on every tick from
                // their own current state, so they are not kept in phase with each other.
                if (txtRemoteStop.Visibility == System.Windows.Visibility.Visible)
                    txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                // Clears the remote label within one tick after UpdateUI sets bRemoteStop to
                // false.
                txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// The delegate type lets Dispatcher.BeginInvoke pass the row and the flag as typed
        /// arguments to the worker method.
        /// </summary>
        private delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);

        /// <summary>
        /// 현재 가습 전류 센서를 보여줄지.
        /// </summary>
        /// <param name="bShow">true이면 보여준다.</param>
        private void ShowTHCurrentInCurValuesPanel(RowDefinition rdef, bool bShow)
        {
            // CheckAccess is true on the row's own dispatcher thread, so the height changes at
            // once there; from any other thread it is queued and runs later.
            if (rdef.CheckAccess())
                ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(ShowTHCurrentInCurValuesPanelCall), rdef, bShow);
        }

        /// <summary>
        /// Does the change and must run on the row's dispatcher thread, which
        /// ShowTHCurrentInCurValuesPanel ensures.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanelCall(RowDefinition rdef, bool bShow)
        {
            // A height of 45 pixels shows the row, and a height of 0 collapses it so the rows
            // below close the gap; the row itself stays in the grid.
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }

        /// <summary>
        /// Delegate used to send the border and state through the border's dispatcher.
        /// </summary>
        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);

        /// <summary>
        /// ON OFF 사각형에 스타일을 설정한다.
        /// </summary>
        /// <param name="bd"></param>
        /// <param name="bHVACState"></param>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            // Unlike ShowTHCurrentInCurValuesPanel, this always queues through BeginInvoke, even
            // from the UI thread, so the style is not applied yet when this call returns. The
            // calls keep their order because they share one dispatcher queue.
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }

        /// <summary>
        /// true selects the ON style and false the OFF style; no third state exists.
        /// </summary>
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            // The styles come from the fields Init filled, so this only works after Init has run.
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }

        /// <summary>
        /// UpdateUI
        /// </summary>
        /// <param name="data"></param>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty snapshot leaves every display as it was rather than clearing it;
            // InitializeUI is the method that blanks them.
            if (data == null) return;
            // Only the empty case is checked. Later reads index data directly, so a snapshot
            // shorter than the highest position used is not caught here.
            if (data.Length == 0) return;

            // These locals are declared but nothing below reads them; the real work uses s_temp,
            // u_temp, s, address and stopAddress.
            byte[] intBuffer = new byte[2];
            short s_temp;
            ushort u_temp;
            string s;

            string SetupTemper = String.Empty;
            string SetupHumid = String.Empty;
            string SetupCoolingDev = String.Empty;
            string SetupHeatingDev = String.Empty;
            string SetupHumidifyDev = String.Empty;
            string SetupDehumidifyDev = String.Empty;
            bool[] sensor = new bool[4];
            // address is reused for each register group, and each group reads the byte at the
            // position CalAddress gives plus one, or that position itself, as the code shows.
            int address = 0;

            int stopAddress = 0;

            // Bits of this byte drive eight output LEDs, one bit each from 0x01 to 0x80. The same
            // byte drives the animation at the end of this method, so a change to the bit meanings
            // here must also be made there.
            address = CalAddress.mGetConverterAddressPos(207) + 1;
            SetLEDForSystem(data[address], 0x01, imgOutputMainRelayPower);
            SetLEDForSystem(data[address], 0x02, imgOutputFan);
            SetLEDForSystem(data[address], 0x04, imgOutputSV1);
            SetLEDForSystem(data[address], 0x08, imgOutputComp1);
            SetLEDForSystem(data[address], 0x10, imgOutputSV2);
            SetLEDForSystem(data[address], 0x20, imgOutputComp2);
            SetLEDForSystem(data[address], 0x40, imgOutputRH1);
            SetLEDForSystem(data[address], 0x80, imgOutputRH2);

            // The second output byte continues with eight more LEDs; the animation section also
            // reads bits 0x01 to 0x10 of this byte for the heater and stream parts.
            address = CalAddress.mGetConverterAddressPos(208) + 1;
            SetLEDForSystem(data[address], 0x01, imgOutputRH3);
            SetLEDForSystem(data[address], 0x02, imgOutputRH4);
            SetLEDForSystem(data[address], 0x04, imgOutputRH5);
            SetLEDForSystem(data[address], 0x08, imgOutputHH1);
            SetLEDForSystem(data[address], 0x10, imgOutputHH2);
            SetLEDForSystem(data[address], 0x20, imgOutputWaterSupply);
            SetLEDForSystem(data[address], 0x40, imgOutputWaterDrain);
            SetLEDForSystem(data[address], 0x80, imgOutputAlarm);

            // Compares an input bit in byte 210 with the contact setting in byte 318. UpdateUI
            // later shows bit 0x02 of byte 318 as N.C. or N.O. for the remote contact and bit 0x01
            // for txtCPHalon.
            address = CalAddress.mGetConverterAddressPos(210) + 1;
            stopAddress = CalAddress.mGetConverterAddressPos(318);
            // 원격 정지.
            bRemoteStop = ((data[address] & 0x01) > 0) == ((data[stopAddress] & 0x02) > 0);
            
            address = CalAddress.mGetConverterAddressPos(210) + 1;
            stopAddress = CalAddress.mGetConverterAddressPos(318);
            // Haron Stop.
            bHaronStop = ((data[address] & 0x02) > 0) == ((data[stopAddress] & 0x01) > 0);

            // 설정 온도
            s_temp = CalAddress.mGetConverterAddrToInt16(data, 211);
            // Signed tenths: a raw value of 235 shows as "23.5℃", and -50 shows as "-5.0℃" because
            // the value is read as Int16 before scaling.
            s = string.Format("{0:F1}℃", s_temp * 0.1);
            UpdateTextBlock(curTemper, s);

            // 설정 습도
            s_temp = CalAddress.mGetConverterAddrToInt16(data, 212);
            // Also signed tenths: a raw value of 455 gives "45.5%".
            s = string.Format("{0:F1}%", s_temp * 0.1);
            UpdateTextBlock(curHumid, s);

            // AO1
            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 213);
            // AO values are shown as raw whole numbers with a percent sign, without scaling, so a
            // raw 73 shows as "73%".
            s = string.Format("{0}%", u_temp);
            UpdateTextBlock(txtAO1, s);

            // AO2
            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 214);
            s = string.Format("{0}%", u_temp);
            UpdateTextBlock(txtAO2, s);

            // AI1
            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 216);
            // AI readings show the raw unsigned number with no unit or scaling.
            s = string.Format("{0}", u_temp);
            UpdateTextBlock(txtAI1, s);

            // AI2
            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 217);
            s = string.Format("{0}", u_temp);
            UpdateTextBlock(txtAI2, s);

            // AI3
            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 218);
            s = string.Format("{0}", u_temp);
            UpdateTextBlock(txtAI3, s);

            // Register 266 is the cooling step setting decoded further down, where 3 means
            // "proportion". The cooling proportional output is shown only in that mode, and "-" is
            // shown otherwise.
            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 266);
            if (u_temp == 3)
            {
                // 냉각 비례 제어 신호 출력량[Comp1]
                u_temp = CalAddress.mGetConverterAddrToUInt16(data, 221);
                s = string.Format("{0}%", u_temp);
                UpdateTextBlock(txtCoolingProp, s);
            }
            else
                UpdateTextBlock(txtCoolingProp, "-");

            // Register 268 is the heating step, whose switch below maps 6, not 3, to "proportion",
            // because heating has five step values before it.
            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 268);
            if (u_temp == 6)
            {
                // 재열기 비례 제어 신호 출력량   [Heater]
                u_temp = CalAddress.mGetConverterAddrToUInt16(data, 222);
                s = string.Format("{0}%", u_temp);
                UpdateTextBlock(txtHeatingProp, s);
            }
            else
                UpdateTextBlock(txtHeatingProp, "-");
            
            // Register 269 is the humidify step, where 3 is "proportion" in its switch below.
            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 269);
            if (u_temp == 3)
            {
                // 가습 비례 제어 신호 출력량     [Humi1]
                u_temp = CalAddress.mGetConverterAddrToUInt16(data, 223);
                s = string.Format("{0}%", u_temp);
                UpdateTextBlock(txtHumiProp, s);
            }
            else
                UpdateTextBlock(txtHumiProp, "-");

            // Register 267 is the dehumidify step, where 3 is "proportion" as well.
            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 267);
            if (u_temp == 3)
            {
                // 제습 비례 제어 신호 출력량     [DeHumi]
                u_temp = CalAddress.mGetConverterAddrToUInt16(data, 224);
                s = string.Format("{0}%", u_temp);
                UpdateTextBlock(txtDehumiProp, s);
            }
            else
                UpdateTextBlock(txtDehumiProp, "-");

            // Register 265 is the humidifier type, where 1 means "electrode", and register 298 is
            // the current-sensor setting, where 1 means "used". The current row appears only when
            // both match; for example, type 3 with the sensor in use still hides it.
            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 265);
            // Register 298 is read signed here, while the setup section reads it unsigned; the
            // value 1 compares the same either way.
            s_temp = CalAddress.mGetConverterAddrToInt16(data, 298);
            if (u_temp == 1 && s_temp == 1)
            {
                // Humidifier current in tenths of an ampere: a raw 123 shows as "12.3A".
                s_temp = CalAddress.mGetConverterAddrToInt16(data, 225);
                s = string.Format("{0:F1}A", s_temp * 0.1);
                UpdateTextBlock(curHumidCurrent, s);
                // The value text is updated before the row is shown, and when the row is hidden
                // the text keeps its last value.
                ShowTHCurrentInCurValuesPanel(HumidCurrentInCurValuesPanel, true);
            }
            else
                ShowTHCurrentInCurValuesPanel(HumidCurrentInCurValuesPanel, false);

            // 시스템 정지 경고등이랑 ON/OFF는 주소가 다른에 주의.
            address = CalAddress.mGetConverterAddressPos(244) + 1;
            // Bit 0x01 is the power state; imgPower_MouseUp sends a change of the same bit of
            // register 244.
            SetImagePowerButton(imgPower, data[address], 0x01);
            SetLEDForSystem(data[address], 0x02, imgSystemRemoteStop);
            // Bits 0x04, 0x08, 0x10 and 0x20 set the cooling, heating, humidify and dehumidify
            // borders in that order, and each border gets the ON style only while its bit is set.
            if ((data[address] & 0x04) > 0)
                SetHVACState(bdCooing, true);
            else
                SetHVACState(bdCooing, false);

            if ((data[address] & 0x08) > 0)
                SetHVACState(bdHeating, true);
            else
                SetHVACState(bdHeating, false);

            if ((data[address] & 0x10) > 0)
                SetHVACState(bdHumid, true);
            else
                SetHVACState(bdHumid, false);

            if ((data[address] & 0x20) > 0)
                SetHVACState(bdDehumid, true);
            else
                SetHVACState(bdDehumid, false);

            // Bit 0x40 drives the test-run LED; bit 0x80 of this byte is not read.
            SetLEDForSystem(data[address], 0x40, imgSystemTestRun);

            // 경고등 부분.
            address = CalAddress.mGetConverterAddressPos(245);
            // For register 245, the position+1 byte has seven warnings on bits 0x01 to 0x40.
            SetLEDForWarning(data[address + 1], 0x01, imgWarnAirBlower);
            SetLEDForWarning(data[address + 1], 0x02, imgWarnComp1);
            SetLEDForWarning(data[address + 1], 0x04, imgWarnComp2);
            SetLEDForWarning(data[address + 1], 0x08, imgWarnTemperSensor);
            SetLEDForWarning(data[address + 1], 0x10, imgWarnHumiSensor);
            SetLEDForWarning(data[address + 1], 0x20, imgWarnHumidifier);
            SetLEDForWarning(data[address + 1], 0x40, imgWarnWaterLeak);

            // The byte at the position itself holds the four temperature and humidity limit
            // warnings on bits 0x01 to 0x08.
            SetLEDForWarning(data[address], 0x01, imgWarnLowTemper);
            SetLEDForWarning(data[address], 0x02, imgWarnHighTemper);
            SetLEDForWarning(data[address], 0x04, imgWarnLowHumi);
            SetLEDForWarning(data[address], 0x08, imgWarnHighHumi);

            // Register 246 has eight warnings at position+1 and two more, AI2 and AI3, at the
            // position itself.
            address = CalAddress.mGetConverterAddressPos(246);
            SetLEDForWarning(data[address + 1], 0x01, imgWarnHeater);
            SetLEDForWarning(data[address + 1], 0x02, imgWarnCurrentSensor);
            SetLEDForWarning(data[address + 1], 0x04, imgWarnDrain3Times);
            SetLEDForWarning(data[address + 1], 0x08, imgWarnHumidifierOverCurrent);
            SetLEDForWarning(data[address + 1], 0x10, imgWarnWaterSupply);
            SetLEDForWarning(data[address + 1], 0x20, imgWarnWaterLevelBarConnect);
            SetLEDForWarning(data[address + 1], 0x40, imgWarnWaterShortage);
            SetLEDForWarning(data[address + 1], 0x80, imgWarnAI1Sensor);

            SetLEDForWarning(data[address], 0x01, imgWarnAI2Sensor);
            SetLEDForWarning(data[address], 0x02, imgWarnAI3Sensor);
            
            // GET SetUp Mode Values.
            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 248);
            // For time settings, 0 means the feature is off and shows the localized "unused" text;
            // any other value is seconds, so 30 shows as 30 followed by the "sec" text.
            if (u_temp == 0)
                UpdateTextBlock(txtSetupPowerReturn, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupPowerReturn, String.Format("{0}{1}", u_temp, Res2Str("sec")));

            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 249);
            if (u_temp == 0)
                UpdateTextBlock(txtSetupStopDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupStopDelay, String.Format("{0}{1}", u_temp, Res2Str("sec")));

            // Corrections are signed tenths: a raw -15 shows as "-1.5℃". The current correction
            // uses the same scaling with "A".
            s_temp = CalAddress.mGetConverterAddrToInt16(data, 251);
            UpdateTextBlock(txtSetupTempCorrection, string.Format("{0:F1}℃", s_temp * 0.1));

            s_temp = CalAddress.mGetConverterAddrToInt16(data, 252);
            UpdateTextBlock(txtSetupHumidCorrection, string.Format("{0:F1}%", s_temp * 0.1));

            s_temp = CalAddress.mGetConverterAddrToInt16(data, 253);
            UpdateTextBlock(txtSetupCurrentCorrection, String.Format("{0:F1}A", s_temp * 0.1));
            
            // 전극봉 전압.
            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 254);
            // Maps codes 0 to 4 to fixed voltage labels. Any other code shows "unknown" instead of
            // throwing, and that text is not localized through Res2Str.
            switch (u_temp)
            {
                case 0: UpdateTextBlock(txtSetupSetupVoltage, "220V"); break;
                case 1: UpdateTextBlock(txtSetupSetupVoltage, "380V"); break;
                case 2: UpdateTextBlock(txtSetupSetupVoltage, "440V"); break;
                case 3: UpdateTextBlock(txtSetupSetupVoltage, "460V"); break;
                case 4: UpdateTextBlock(txtSetupSetupVoltage, "480V"); break;
                default: UpdateTextBlock(txtSetupSetupVoltage, "unknown"); break;
            }

            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 255);
            // Capacity is a plain whole number in ㎏/h, with no scaling.
            UpdateTextBlock(txtSetupSetupCapacity, String.Format("{0}㎏/h", u_temp));

            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 256);
            UpdateTextBlock(txtSetupDrainCount, String.Format("{0}{1}", u_temp, Res2Str("count")));

            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 257);
            if (u_temp == 0)
                UpdateTextBlock(txtSetupCoolingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCoolingDelay, String.Format("{0}{1}", u_temp, Res2Str("sec")));
            
            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 258);
            if (u_temp == 0)
                UpdateTextBlock(txtSetupHeatingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHeatingDelay, String.Format("{0}{1}", u_temp, Res2Str("sec")));

            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 259);
            if (u_temp == 0)
                UpdateTextBlock(txtSetupPumpDown, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupPumpDown, String.Format("{0}{1}", u_temp, Res2Str("sec")));
            
            s_temp = CalAddress.mGetConverterAddrToInt16(data, 260);
            UpdateTextBlock(txtSetupTemper, String.Format("{0:F1}℃", s_temp * 0.1));

            s_temp = CalAddress.mGetConverterAddrToInt16(data, 261);
            UpdateTextBlock(txtSetupHumid, String.Format("{0:F1}%", s_temp * 0.1));

            // -401 is the value that marks this alarm as off, and btnSetupHighTempAlarm_Click
            // passes the same -401 as its matched value. It cannot collide with a real setting,
            // since the range text allows -40.0 to 80.0℃, that is raw -400 to 800.
            s_temp = CalAddress.mGetConverterAddrToInt16(data, 262);
            if (s_temp == -401)
                UpdateTextBlock(txtSetupHighTempAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHighTempAlarm, String.Format("{0:F1}℃", s_temp * 0.1));

            // Read unsigned, with 0 meaning off; other values are tenths, so 15 shows as "1.5℃".
            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 264);
            if (u_temp == 0)
                UpdateTextBlock(txtSetupDeHumidStopTemp, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDeHumidStopTemp, string.Format("{0:F1}℃", u_temp * 0.1));

            // Humidifier type codes 0 to 3 match the list btnSetupHumidifierType_Click builds, and
            // code 1 is the one that allows the current row above.
            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 265);
            switch(u_temp)
            {
                case 0: UpdateTextBlock(txtSetupHumidifierType, Res2Str("unused")); break;
                case 1: UpdateTextBlock(txtSetupHumidifierType, Res2Str("electrode")); break;
                case 2: UpdateTextBlock(txtSetupHumidifierType, Res2Str("heat_type")); break;
                case 3: UpdateTextBlock(txtSetupHumidifierType, Res2Str("proportion")); break;
                default: UpdateTextBlock(txtSetupHumidifierType, "unknown"); break;
            }

            // These step switches use the same codes as the lists in the matching click handlers,
            // so the text shown always matches the list entries for values 0 to 3, or 0 to 6 for
            // heating.
            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 266);
            switch (u_temp)
            {
                case 0: UpdateTextBlock(txtSetupCoolingStep, Res2Str("unused")); break;
                case 1: UpdateTextBlock(txtSetupCoolingStep, Res2Str("step1")); break;
                case 2: UpdateTextBlock(txtSetupCoolingStep, Res2Str("step2")); break;
                case 3: UpdateTextBlock(txtSetupCoolingStep, Res2Str("proportion")); break;
                default: UpdateTextBlock(txtSetupCoolingStep, "unknown"); break;
            }

            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 267);
            switch (u_temp)
            {
                case 0: UpdateTextBlock(txtSetupDehumidStep, Res2Str("unused")); break;
                case 1: UpdateTextBlock(txtSetupDehumidStep, Res2Str("step1")); break;
                case 2: UpdateTextBlock(txtSetupDehumidStep, Res2Str("step2")); break;
                case 3: UpdateTextBlock(txtSetupDehumidStep, Res2Str("proportion")); break;
                default: UpdateTextBlock(txtSetupDehumidStep, "unknown"); break;
            }

            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 268);
            switch (u_temp)
            {
                case 0: UpdateTextBlock(txtSetupHeatingStep, Res2Str("unused")); break;
                case 1: UpdateTextBlock(txtSetupHeatingStep, Res2Str("step1")); break;
                case 2: UpdateTextBlock(txtSetupHeatingStep, Res2Str("step2")); break;
                case 3: UpdateTextBlock(txtSetupHeatingStep, Res2Str("step3")); break;
                case 4: UpdateTextBlock(txtSetupHeatingStep, Res2Str("step4")); break;
                case 5: UpdateTextBlock(txtSetupHeatingStep, Res2Str("step5")); break;
                case 6: UpdateTextBlock(txtSetupHeatingStep, Res2Str("proportion")); break;
                default: UpdateTextBlock(txtSetupHeatingStep, "unknown"); break;
            }

            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 269);
            switch (u_temp)
            {
                case 0: UpdateTextBlock(txtSetupHumidStep, Res2Str("unused")); break;
                case 1: UpdateTextBlock(txtSetupHumidStep, Res2Str("step1")); break;
                case 2: UpdateTextBlock(txtSetupHumidStep, Res2Str("step2")); break;
                case 3: UpdateTextBlock(txtSetupHumidStep, Res2Str("proportion")); break;
                default: UpdateTextBlock(txtSetupHumidStep, "unknown"); break;
            }
            
            // The four deviations are signed tenths, a raw 15 giving "1.5℃" or "1.5%". The
            // handlers use a factor of 10 for the same registers.
            s_temp = CalAddress.mGetConverterAddrToInt16(data, 270);
            UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0:F1}℃", s_temp * 0.1));

            s_temp = CalAddress.mGetConverterAddrToInt16(data, 271);
            UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0:F1}℃", s_temp * 0.1));

            s_temp = CalAddress.mGetConverterAddrToInt16(data, 272);
            UpdateTextBlock(txtSetupHumidifyDeviation, string.Format("{0:F1}%", s_temp * 0.1));

            s_temp = CalAddress.mGetConverterAddrToInt16(data, 273);
            UpdateTextBlock(txtSetupDehumidifyDeviation, string.Format("{0:F1}%", s_temp * 0.1));

            // Run-time counters are raw unsigned values followed by the localized "hours" text, so
            // they reach at most 65535.
            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 274);
            UpdateTextBlock(txtComp1AccumTime, String.Format("{0}{1}", u_temp, Res2Str("hours")));

            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 275);
            UpdateTextBlock(txtComp2AccumTime, String.Format("{0}{1}", u_temp, Res2Str("hours")));

            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 276);
            UpdateTextBlock(txtHeating1AccumTime, String.Format("{0}{1}", u_temp, Res2Str("hours")));

            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 277);
            UpdateTextBlock(txtHeating2AccumTime, String.Format("{0}{1}", u_temp, Res2Str("hours")));

            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 278);
            UpdateTextBlock(txtHeating3AccumTime, String.Format("{0}{1}", u_temp, Res2Str("hours")));

            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 279);
            UpdateTextBlock(txtHeating4AccumTime, String.Format("{0}{1}", u_temp, Res2Str("hours")));

            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 280);
            UpdateTextBlock(txtHeating5AccumTime, String.Format("{0}{1}", u_temp, Res2Str("hours")));

            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 281);
            UpdateTextBlock(txtHumi1AccumTime, String.Format("{0}{1}", u_temp, Res2Str("hours")));

            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 282);
            UpdateTextBlock(txtHumi2AccumTime, String.Format("{0}{1}", u_temp, Res2Str("hours")));

            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 283);
            // Selects which proportional signal the analog output carries; codes 0 to 2 match the
            // list in btnSetupAO1Output_Click.
            switch (u_temp)
            {
                case 0: UpdateTextBlock(txtSetupAO1Output, Res2Str("cooling_prop")); break;
                case 1: UpdateTextBlock(txtSetupAO1Output, Res2Str("heating_prop")); break;
                case 2: UpdateTextBlock(txtSetupAO1Output, Res2Str("humi_prop")); break;
                default: UpdateTextBlock(txtSetupAO1Output, "unknown"); break;
            }

            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 284);
            switch (u_temp)
            {
                case 0: UpdateTextBlock(txtSetupAO2Output, Res2Str("cooling_prop")); break;
                case 1: UpdateTextBlock(txtSetupAO2Output, Res2Str("heating_prop")); break;
                case 2: UpdateTextBlock(txtSetupAO2Output, Res2Str("humi_prop")); break;
                default: UpdateTextBlock(txtSetupAO2Output, "unknown"); break;
            }

            // The AO corrections come from a separate CalAddress reader, not the Int16 one, and
            // are shown as whole percent with no scaling.
            s_temp = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 287);
            UpdateTextBlock(txtSetupAO1Correction, String.Format("{0}%", s_temp));

            s_temp = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 288);
            UpdateTextBlock(txtSetupAO2Correction, String.Format("{0}%", s_temp));

            // In these on/off settings only the value 1 counts as "used"; every other value, not
            // just 0, shows "unused".
            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 295);
            if (u_temp == 1)
                UpdateTextBlock(txtSetupAI1, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupAI1, Res2Str("unused"));

            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 296);
            if (u_temp == 1)
                UpdateTextBlock(txtSetupAI2, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupAI2, Res2Str("unused"));

            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 297);
            if (u_temp == 1)
                UpdateTextBlock(txtSetupAI3, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupAI3, Res2Str("unused"));

            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 298);
            if (u_temp == 1)
                UpdateTextBlock(txtSetupCurrentSensor, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupCurrentSensor, Res2Str("unused"));

            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 299);
            if (u_temp == 1)
                UpdateTextBlock(txtSetupCoolingHumid, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupCoolingHumid, Res2Str("unused"));

            // The humidify delay and the alarm timers below follow the same rule: 0 means off, and
            // any other value is a count of seconds.
            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 302);
            if (u_temp == 0)
                UpdateTextBlock(txtSetupHumidDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHumidDelay, String.Format("{0}{1}", u_temp, Res2Str("sec")));


            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 303);
            if (u_temp == 0)
                UpdateTextBlock(txtSetupFanAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupFanAlarm, String.Format("{0}{1}", u_temp, Res2Str("sec")));

            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 304);
            if (u_temp == 0)
                UpdateTextBlock(txtSetupCompAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCompAlarm, String.Format("{0}{1}", u_temp, Res2Str("sec")));

            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 306);
            if (u_temp == 0)
                UpdateTextBlock(txtSetupHeatingAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHeatingAlarm, String.Format("{0}{1}", u_temp, Res2Str("sec")));

            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 307);
            if (u_temp == 0)
                UpdateTextBlock(txtSetupHumidAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHumidAlarm, String.Format("{0}{1}", u_temp, Res2Str("sec")));

            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 308);
            if (u_temp == 0)
                UpdateTextBlock(txtSetupLeakAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLeakAlarm, String.Format("{0}{1}", u_temp, Res2Str("sec")));

            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 311);
            if (u_temp == 0)
                UpdateTextBlock(txtSetupHalonAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHalonAlarm, String.Format("{0}{1}", u_temp, Res2Str("sec")));

            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 312);
            if (u_temp == 0)
                UpdateTextBlock(txtSetupRemoteAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupRemoteAlarm, String.Format("{0}{1}", u_temp, Res2Str("sec")));

            u_temp = CalAddress.mGetConverterAddrToUInt16(data, 313);
            if (u_temp == 0)
                UpdateTextBlock(txtSetupWaterLevelAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupWaterLevelAlarm, String.Format("{0}{1}", u_temp, Res2Str("sec")));

            // Same -401 marker as the high-temperature alarm, matching btnSetupLowTempAlarm_Click.
            s_temp = CalAddress.mGetConverterAddrToInt16(data, 315);
            if (s_temp == -401)
                UpdateTextBlock(txtSetupLowTempAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLowTempAlarm, String.Format("{0:F1}℃", s_temp * 0.1));

            // The humidity alarms use -1, not -401, to mean off, matching the -1 that their click
            // handlers pass.
            s_temp = CalAddress.mGetConverterAddrToInt16(data, 316);
            if (s_temp == -1)
                UpdateTextBlock(txtSetupHighHumidAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHighHumidAlarm, String.Format("{0:F1}%", s_temp * 0.1));

            s_temp = CalAddress.mGetConverterAddrToInt16(data, 317);
            if (s_temp == -1)
                UpdateTextBlock(txtSetuplowHumidAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetuplowHumidAlarm, String.Format("{0:F1}%", s_temp * 0.1));

            // 접점 설정.
            address = CalAddress.mGetConverterAddressPos(318);
            // The position+1 byte holds the contact settings for the fan, compressor, heating,
            // humidify and leak inputs on bits 0x01, 0x02, 0x08, 0x10 and 0x20.
            UpdateTextBlock(txtCPFan, (data[address + 1] & 0x01) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPComp, (data[address + 1] & 0x02) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPHeating, (data[address + 1] & 0x08) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPHumi, (data[address + 1] & 0x10) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPWaterLeak, (data[address + 1] & 0x20) > 0 ? "N.C." : "N.O.");

            // The low bits of the byte at the position itself set the txtCPHalon, remote and
            // water-level contacts. The first two are the same bits the stop-flag tests near the
            // top compare with.
            UpdateTextBlock(txtCPHalon, (data[address] & 0x01) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPRemote, (data[address] & 0x02) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPWaterLevel, (data[address] & 0x04) > 0 ? "N.C." : "N.O.");

            // 애니메이션.
            address = CalAddress.mGetConverterAddressPos(207) + 1;
            // All three air-flow parts run together and stop together whenever the fan output bit
            // changes.
            if ((data[address] & 0x02) > 0)
            {
                UpdateAnimation(ani, "AirBlower", true);
                UpdateAnimation(ani, "AirExhaust", true);
                UpdateAnimation(ani, "AirIntake", true);
            }
            else
            {
                UpdateAnimation(ani, "AirBlower", false);
                UpdateAnimation(ani, "AirExhaust", false);
                UpdateAnimation(ani, "AirIntake", false);
            }
            // The evaporator runs if any of the four bits 0x04 to 0x20 is set, so any single valve
            // or compressor output is enough to start it.
            if ((data[address] & 0x04) > 0 || (data[address] & 0x08) > 0 ||
                (data[address] & 0x10) > 0 || (data[address] & 0x20) > 0)
            {
                UpdateAnimation(ani, "Evaporator", true);
            }
            else
            {
                UpdateAnimation(ani, "Evaporator", false);
            }
            // Cycle 1 pipe follows SV1 or Comp1, and cycle 2 pipe follows SV2 or Comp2; for
            // example, a byte of 0x10 runs only the cycle 2 pipe and valve.
            if ((data[address] & 0x04) > 0 || (data[address] & 0x08) > 0)
            {
                UpdateAnimation(ani, "Cycle1Pipe", true);
            }
            else
            {
                UpdateAnimation(ani, "Cycle1Pipe", false);
            }
            if ((data[address] & 0x10) > 0 || (data[address] & 0x20) > 0)
            {
                UpdateAnimation(ani, "Cycle2Pipe", true);
            }
            else
            {
                UpdateAnimation(ani, "Cycle2Pipe", false);
            }
            if ((data[address] & 0x04) > 0)
            {
                UpdateAnimation(ani, "Cycle1SolenoidValve", true);
            }
            else
            {
                UpdateAnimation(ani, "Cycle1SolenoidValve", false);
            }
            if ((data[address] & 0x10) > 0)
            {
                UpdateAnimation(ani, "Cycle2SolenoidValve", true);
            }
            else
            {
                UpdateAnimation(ani, "Cycle2SolenoidValve", false);
            }
            // The compressor bit alone drives the compressor, condenser and condenser-fan parts of
            // its cycle, without regard to the valve bit.
            if ((data[address] & 0x08) > 0)
            {
                UpdateAnimation(ani, "Cycle1Compressor", true);
                UpdateAnimation(ani, "Cycle1Condensor", true);
                UpdateAnimation(ani, "Cycle1CondFan", true);
            }
            else
            {
                UpdateAnimation(ani, "Cycle1Compressor", false);
                UpdateAnimation(ani, "Cycle1Condensor", false);
                UpdateAnimation(ani, "Cycle1CondFan", false);
            }
            if ((data[address] & 0x20) > 0)
            {
                UpdateAnimation(ani, "Cycle2Compressor", true);
                UpdateAnimation(ani, "Cycle2Condensor", true);
                UpdateAnimation(ani, "Cycle2CondFan", true);
            }
            else
            {
                UpdateAnimation(ani, "Cycle2Compressor", false);
                UpdateAnimation(ani, "Cycle2Condensor", false);
                UpdateAnimation(ani, "Cycle2CondFan", false);
            }
            // stopAddress is reused here to hold the second output byte of register 208, not a
            // stop position.
            stopAddress = CalAddress.mGetConverterAddressPos(208) + 1;
            // The heater animation runs if any of five outputs is on: bits 0x40 and 0x80 of the
            // first byte and bits 0x01, 0x02 and 0x04 of the second, which are the RH1 to RH5 LEDs
            // set at the top.
            if ((data[address] & 0x40) > 0 || (data[address] & 0x80) > 0 ||
                (data[stopAddress] & 0x01) > 0 || (data[stopAddress] & 0x02) > 0 ||
                (data[stopAddress] & 0x04) > 0)
            {
                UpdateAnimation(ani, "Heater", true);
            }
            else
            {
                UpdateAnimation(ani, "Heater", false);
            }
            // The stream animation follows the HH1 and HH2 outputs, bits 0x08 and 0x10 of the
            // second byte.
            if ((data[stopAddress] & 0x08) > 0 || (data[stopAddress] & 0x10) > 0)
            {
                UpdateAnimation(ani, "Stream", true);
            }
            else
            {
                UpdateAnimation(ani, "Stream", false);
            }
        }

        /// <summary>
        /// 공조운입 시간 설정.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // The range text only tells the user the limits; the limits actually passed are the 1
            // and 250 arguments below, which must be kept in step with the text.
            string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));

            // The arguments are the title, the text now shown, the unit, register 248, scale 1,
            // the range text, the limits 1 to 250, a true flag, and 0 with its "unused" label as
            // the single matched value. The last argument is true when the cached value is already
            // that 0; recent_data here is indexed by register minus 200, so 248 reads index 48.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"),
                    248, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        /// <summary>
        /// 정지 지연 시간 설정.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));

            // Same pattern for register 249 and index 49, where 0 again is the "unused" value that
            // UpdateUI shows for this register.
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"),
                    249, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        /// <summary>
        /// 온도 보정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // The range text is written in tenths, while the limits -20 and 20 are passed as whole
            // numbers alongside scale 10, which matches the 0.1 factor UpdateUI applies to
            // register 251.
            string sRange = string.Format("{0}:-20.0~20.0℃", Res2Str("range"));
            // This correction goes through ParameterSetupControllerValue rather than
            // SetupControllerValue and passes no matched value, so unlike the delay settings it
            // has no "unused" choice.
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTempCorrection.Text, "℃", 251, 10, sRange, -20, 20);
        }

        /// <summary>
        /// 습도 보정.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:-20.0~20.0%", Res2Str("range"));
            // Register 252 uses the same scale 10 and -20 to 20 limits as the temperature
            // correction.
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%", 252, 10, sRange, -20, 20);
        }

        private void btnSetupCurrentCorrection_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:-20.0~20.0%", Res2Str("range"));
            // The unit passed is "A", matching UpdateUI's display of register 253, with scale 10
            // and limits -20 to 20.
            ParameterSetupControllerValue(Res2Str("current_cal"), txtSetupCurrentCorrection.Text, "A", 253, 10, sRange, -20, 20);
        }

        /// <summary>
        /// 전극봉 전압.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupSetupVoltage_Click(object sender, RoutedEventArgs e)
        {
            // The list maps each code to the same voltage label that UpdateUI's switch on register
            // 254 shows, so a list entry and the displayed text match for codes 0 to 4.
            ListValueItems list = new ListValueItems();
            list.Add(0, "220V");
            list.Add(1, "380V");
            list.Add(2, "440V");
            list.Add(3, "460V");
            list.Add(4, "480V");
            // The current value comes from recent_data[54], register 254 minus 200, and the true
            // flag is passed to every list setup in this view.
            SetupControllerListValue(Res2Str("electrode_volt"), this.controller.recent_data[54], 254, true, list);
        }

        /// <summary>
        /// 가습 용량 설정.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupSetupCapacity_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:2~45㎏/h", Res2Str("range"));
            // Capacity is written at scale 1 with limits 2 to 45, matching the unscaled display in
            // UpdateUI.
            ParameterSetupControllerValue(Res2Str("humidifier_capacity"), txtSetupSetupCapacity.Text, "㎏/h", 255, 1, sRange, 2, 45);
        }

        /// <summary>
        /// 드레인 카운트 설정.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDrainCount_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:7~15{1}", Res2Str("range"), Res2Str("count"));

            // The drain count also uses scale 1, with limits 7 to 15 and the localized "count"
            // text as the unit.
            ParameterSetupControllerValue(Res2Str("drain_count"), txtSetupDrainCount.Text, Res2Str("count"), 256, 1, sRange, 7, 15);
        }

        /// <summary>
        /// 냉각 지연 시간.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));

            // Register 257 with index 57: the same seconds-or-unused pattern, limits 1 to 250, and
            // 0 as the off value.
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"),
                    257, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[57] == 0);
        }

        /// <summary>
        /// 재열 지연 시간.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));

            // Register 258 with index 58; the "unused" choice is pre-selected when the cached
            // value is 0.
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"),
                    258, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[58] == 0);
        }

        /// <summary>
        /// 펌프 다운 설정.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));

            // Register 259 with index 59, with the same limits and off value as the other delays.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"),
                    259, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[59] == 0);
        }

        /// <summary>
        /// 설정 온도 설정.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:-20.0~100.0℃", Res2Str("range"));

            // Set temperature uses plain SetupControllerValue, with scale 10 and limits -20 to
            // 100, so there is no "unused" choice for this register.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 260, 10, sRange, -20, 100);
        }

        /// <summary>
        /// 설정 습도.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:0.0~100.0%", Res2Str("range"));
            // Set humidity allows 0 to 100 at scale 10, matching UpdateUI's tenths display of
            // register 261.
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 261, 10, sRange, 0, 100);
        }

        /// <summary>
        /// 고온 경보.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:-40.0~80.0℃", Res2Str("range"));

            // The matched value is -401, the same value UpdateUI shows as "unused" for register
            // 262. It sits below the -40 limit, that is raw -400, so it can only be chosen through
            // the "unused" option.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTempAlarm.Text, "℃",
                    262, 10, sRange, -40, 80, true, -401, Res2Str("unused"), controller.recent_data[62] == -401);
        }

        /// <summary>
        /// 제습 정지 온도 설정.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:0.1~10.0℃", Res2Str("range"));

            // The lower limit is 0.1, not 0, so 0 stays free as the "unused" value that UpdateUI
            // checks for register 264.
            SetupControllerValue_SingleMatchedValue(Res2Str("dehumi_stop_temper"), txtSetupDeHumidStopTemp.Text, "℃", 
                    264, 10, sRange, 0.1, 10, true, 0, Res2Str("unused"), controller.recent_data[64] == 0);
        }

        /// <summary>
        /// 가습기 시스템 설정.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHumidifierType_Click(object sender, RoutedEventArgs e)
        {
            // Codes and labels here must match UpdateUI's switch on register 265; code 1 is also
            // what UpdateUI requires before it shows the humidifier current row.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("electrode"));
            list.Add(2, Res2Str("heat_type"));
            list.Add(3, Res2Str("proportion"));
            // recent_data[65] is the cached humidifier type, register 265 minus 200.
            SetupControllerListValue(Res2Str("humidifier_type"), this.controller.recent_data[65], 265, true, list);
        }

        /// <summary>
        /// 냉각 시스템 설정.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            // Picking code 3 ("proportion") here is what makes UpdateUI show the cooling
            // proportional output instead of "-".
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("cooling_step"), this.controller.recent_data[66], 266, true, list);
        }

        /// <summary>
        /// 제습 시스템 설정.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            // Picking code 3 here enables the dehumidify proportional readout in UpdateUI.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("dehumi_step"), this.controller.recent_data[67], 267, true, list);
        }

        /// <summary>
        /// 재열기 시스템 설정.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            // Heating has seven codes, and "proportion" is code 6, the value UpdateUI tests for
            // register 268 before showing the heating output.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("step3"));
            list.Add(4, Res2Str("step4"));
            list.Add(5, Res2Str("step5"));
            list.Add(6, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("heating_step"), this.controller.recent_data[68], 268, true, list);
        }

        /// <summary>
        /// 가습기 시스템 설정.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            // Picking code 3 here enables the humidify proportional readout in UpdateUI.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("humi_step"), this.controller.recent_data[69], 269, true, list);
        }

        /// <summary>
        /// 냉각 편차 설정.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:0.1~9.9℃", Res2Str("range"));
            // Deviations allow 0.1 to 9.9 at scale 10, so the smallest accepted step is one tenth
            // of a degree.
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 270, 10, sRange, 0.1, 9.9);
        }

        /// <summary>
        /// 재열 편차 설정.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:0.1~9.9℃", Res2Str("range"));
            // Same limits and scale as the cooling deviation, for register 271.
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 271, 10, sRange, 0.1, 9.9);
        }

        /// <summary>
        /// 가습 편차 설정.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:0.1~9.9%", Res2Str("range"));
            // Humidify deviation, register 272, in percent with the same 0.1 to 9.9 limits.
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 272, 10, sRange, 0.1, 9.9);
        }

        /// <summary>
        /// 제습 편차 설정.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:0.1~9.9%", Res2Str("range"));
            // Dehumidify deviation, register 273, with the same limits as the other three
            // deviations.
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 273, 10, sRange, 0.1, 9.9);
        }

        /// <summary>
        /// 아날로그 출력 1 설정.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            // The three choices match the codes 0 to 2 that UpdateUI maps for register 283.
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("cooling_prop"));
            list.Add(1, Res2Str("heating_prop"));
            list.Add(2, Res2Str("humi_prop"));
            // The title "AO1" is passed as a fixed string, not through Res2Str, and the current
            // value is recent_data[83].
            SetupControllerListValue("AO1", this.controller.recent_data[83], 283, true, list);
        }

        /// <summary>
        /// 아날로그 출력 2 설정.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("cooling_prop"));
            list.Add(1, Res2Str("heating_prop"));
            list.Add(2, Res2Str("humi_prop"));
            // Same list for AO2, register 284 with cached index 84.
            SetupControllerListValue("AO2", this.controller.recent_data[84], 284, true, list);
        }

        /// <summary>
        /// 아날로그 출력 1 보정 설정.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:-20~20%", Res2Str("range"));
            // AO corrections are whole percent at scale 1, limits -20 to 20, matching UpdateUI's
            // unscaled display of register 287.
            ParameterSetupControllerValue(Res2Str("ao1_cal"), txtSetupAO1Correction.Text, "%", 287, 1, sRange, -20, 20);
        }

        /// <summary>
        /// 아날로그 출력 2 보정 설정.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:-20~20%", Res2Str("range"));
            // Register 288, with the same limits and scale as AO1.
            ParameterSetupControllerValue(Res2Str("ao2_cal"), txtSetupAO2Correction.Text, "%", 288, 1, sRange, -20, 20);
        }

        /// <summary>
        /// Code 1 is "used", the only value UpdateUI displays as used for register 295.
        /// </summary>
        private void btnSetupAI1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            // Reads the cached index 95 for register 295, following the same minus-200 rule.
            SetupControllerListValue("AI1", this.controller.recent_data[95], 295, true, list);
        }

        private void btnSetupAI2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            // AI2 on register 296, index 96.
            SetupControllerListValue("AI2", this.controller.recent_data[96], 296, true, list);
        }

        private void btnSetupAI3_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            // AI3 on register 297, index 97.
            SetupControllerListValue("AI3", this.controller.recent_data[97], 297, true, list);
        }

        /// <summary>
        /// Choosing "used" here, together with humidifier type 1, makes UpdateUI show the
        /// humidifier current row.
        /// </summary>
        private void btnSetupCurrentSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            // Register 298 with index 98 is the current-sensor setting that UpdateUI reads for the
            // current row.
            SetupControllerListValue(Res2Str("current_sensor"), this.controller.recent_data[98], 298, true, list);
        }

        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            // Register 299 with index 99, shown by UpdateUI as used only when it equals 1.
            SetupControllerListValue(Res2Str("set_humi_in_cooling"), this.controller.recent_data[99], 299, true, list);
        }

        /// <summary>
        /// 가습 지연 시간.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));

            // The humidify delay is register 302, so the cached value is recent_data[102].
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), txtSetupHumidDelay.Text, Res2Str("sec"), 
                    302, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[102] == 0);
        }

        /// <summary>
        /// 풍량 경보 설정.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupFanAlarm_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            // From here on each alarm time uses its register minus 200 as the cache index, for
            // example 303 reads 103, with 0 as the off value.
            SetupControllerValue_SingleMatchedValue(Res2Str("fan_warning_time"), txtSetupFanAlarm.Text, Res2Str("sec"),
                    303, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        /// <summary>
        /// COMP 경보 설정.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));

            // Register 304 with index 104.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_comp"), txtSetupCompAlarm.Text, Res2Str("sec"),
                    304, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[104] == 0);
        }

        /// <summary>
        /// 재열 경보 설정.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));

            // Register 306 with index 106.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupHeatingAlarm.Text, Res2Str("sec"),
                    306, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        /// <summary>
        /// 가습 경보 설정.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));

            // Register 307 with index 107.
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_alarm_time"), txtSetupHumidAlarm.Text, Res2Str("sec"),
                    307, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        /// <summary>
        /// 누수 경보.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));

            // Register 308 with index 108.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), txtSetupLeakAlarm.Text, Res2Str("sec"),
                    308, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[108] == 0);
        }

        /// <summary>
        /// 할론 경보.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));

            // Register 311 with index 111; UpdateUI shows this value as txtSetupHalonAlarm.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"), txtSetupHalonAlarm.Text, Res2Str("sec"),
                    311, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[111] == 0);
        }

        /// <summary>
        /// 원격 경보.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));

            // Register 312 with index 112.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupRemoteAlarm.Text, Res2Str("sec"),
                    312, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[112] == 0);
        }

        /// <summary>
        /// 수위 경보.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWaterLevelAlarm_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));

            // Register 313 with index 113.
            SetupControllerValue_SingleMatchedValue(Res2Str("water_level_sensing_time"), txtSetupWaterLevelAlarm.Text, Res2Str("sec"),
                    313, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[113] == 0);
        }

        /// <summary>
        /// 저온 경보.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:-40.0~80.0℃", Res2Str("range"));

            // Same -401 off value as the high-temperature alarm, for register 315 and index 115.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTempAlarm.Text, "℃",
                    315, 10, sRange, -40, 80, true, -401, Res2Str("unused"), controller.recent_data[115] == -401);
        }

        /// <summary>
        /// 고습 경보.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:0.0~100.0%", Res2Str("range"));

            // The humidity alarms use -1 as the off value, below the 0 lower limit, so it is
            // reached only through the "unused" choice.
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtSetupHighHumidAlarm.Text, "%",
                    316, 10, sRange, 0, 100, true, -1, Res2Str("unused"), controller.recent_data[116] == -1);
        }

        /// <summary>
        /// 저습 경보.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0}:0.0~100.0%", Res2Str("range"));

            // Register 317 with index 117, with the same limits and off value as the high-humidity
            // alarm.
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtSetuplowHumidAlarm.Text, "%",
                        317, 10, sRange, 0, 100, true, -1, Res2Str("unused"), controller.recent_data[117] == -1);
        }

        /// <summary>
        /// Sends a power change for bit 0x01 of register 244, the same bit UpdateUI reads to draw
        /// imgPower, and passes the cached value from recent_data[44] to the base-class helper.
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // 기기정보가 없는 경우...
            if (this.controller == null)
            {
                // Without a controller there is no cached value to read, so the user gets an error
                // box and nothing is sent.
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangePowerValue(244, (ushort)this.controller.recent_data[44], 0x01);
        }

        /// <summary>
        /// Puts the view back to a blank, all-off state, unlike UpdateUI, which returns early on
        /// empty data and keeps its last display. The border resets go through the same queued
        /// dispatcher path UpdateUI uses.
        /// </summary>
        public override void InitializeUI()
        {
            // Stops every animation part at once instead of switching off each named part.
            RunAnimation(ani, false);
            SetHVACState(bdCooing, false);
            SetHVACState(bdHeating, false);
            SetHVACState(bdHumid, false);
            SetHVACState(bdDehumid, false);
            SetImagePowerButton(imgPower, 0, 0);

            // Hides the stop labels right away, but bRemoteStop and bHaronStop keep their values,
            // so the blink timer shows the labels again if a flag is still set.
            ShowControl(txtHaronStop, false);
            ShowControl(txtRemoteStop, false);
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");
            UpdateTextBlock(txtSetupAO1Correction, "");
            UpdateTextBlock(txtSetupAO1Output, "");
            UpdateTextBlock(txtSetupAO2Correction, "");
            UpdateTextBlock(txtSetupAO2Output, "");
            UpdateTextBlock(txtSetupCompAlarm, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupCoolingHumid, "");
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");
            UpdateTextBlock(txtSetupDeHumidStopTemp, "");
            UpdateTextBlock(txtSetupHalonAlarm, "");
            UpdateTextBlock(txtSetupHeatingAlarm, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHighHumidAlarm, "");
            UpdateTextBlock(txtSetupHighTempAlarm, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupHumidAlarm, "");
            UpdateTextBlock(txtSetupHumidCorrection, "");
            UpdateTextBlock(txtSetupHumidDelay, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupHumidStep, "");
            UpdateTextBlock(txtSetupLeakAlarm, "");
            UpdateTextBlock(txtSetuplowHumidAlarm, "");
            UpdateTextBlock(txtSetupLowTempAlarm, "");
            UpdateTextBlock(txtSetupPowerReturn, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupRemoteAlarm, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupTempCorrection, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");

            // Every LED call here passes 0 as the value, so the mask given has no bit of it set.
            // The masks therefore do not have to match the bits UpdateUI uses for the same LEDs.
            SetLEDForSystem(0, 0x01, imgOutputFan);
            SetLEDForSystem(0, 0x04, imgOutputSV1);
            SetLEDForSystem(0, 0x08, imgOutputComp1);
            SetLEDForSystem(0, 0x10, imgOutputSV2);
            SetLEDForSystem(0, 0x20, imgOutputComp2);
            SetLEDForSystem(0, 0x04, imgOutputRH1);
            SetLEDForSystem(0, 0x08, imgOutputRH2);
            SetLEDForSystem(0, 0x10, imgOutputRH3);
            SetLEDForSystem(0, 0x20, imgOutputRH4);
            SetLEDForSystem(0, 0x40, imgOutputRH5);
            SetLEDForSystem(0, 0x80, imgOutputHH1);
            SetLEDForSystem(0, 0x01, imgOutputHH2);

            // Warning LEDs are cleared the same way, with a value of 0 and a mask that plays no
            // part in the result.
            SetLEDForWarning(0, 1, imgWarnAirBlower);
            SetLEDForWarning(0, 16, imgWarnAI1Sensor);
            SetLEDForWarning(0, 32, imgWarnAI2Sensor);
            SetLEDForWarning(0, 64, imgWarnAI3Sensor);
            SetLEDForWarning(0, 1, imgWarnTemperSensor);
            SetLEDForWarning(0, 2, imgWarnHumiSensor);
            SetLEDForWarning(0, 4, imgWarnComp1);
            SetLEDForWarning(0, 8, imgWarnComp2);
            SetLEDForWarning(0, 64, imgWarnHeater);
            SetLEDForWarning(0, 128, imgWarnHumidifier);
            SetLEDForWarning(0, 1, imgWarnWaterLeak);
            SetLEDForWarning(0, 2, imgWarnWaterLevelBarConnect);
            SetLEDForWarning(0, 8, imgWarnLowTemper);
            SetLEDForWarning(0, 16, imgWarnHighTemper);
            SetLEDForWarning(0, 32, imgWarnLowHumi);
            SetLEDForWarning(0, 64, imgWarnHighHumi);
            SetLEDForWarning(0, 128, imgWarnWaterSupply);
            // The live analog readings and the run-time counters are blanked last. The
            // proportional outputs and the contact texts are not reset here and keep their last
            // values.
            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAI1, "");
            UpdateTextBlock(txtAI2, "");
            UpdateTextBlock(txtAI3, "");
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtHumi1AccumTime, "");
            UpdateTextBlock(txtHumi2AccumTime, "");
            UpdateTextBlock(txtHeating1AccumTime, "");
            UpdateTextBlock(txtHeating2AccumTime, "");
            UpdateTextBlock(txtHeating3AccumTime, "");
            UpdateTextBlock(txtHeating4AccumTime, "");
            UpdateTextBlock(txtHeating5AccumTime, "");
        }
    }
}
