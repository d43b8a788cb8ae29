/*
 * Shows one air-conditioning controller in a WPF detail view and sends setting changes back for
 * it. UpdateUI takes a raw register block and decodes fixed addresses from 201 to 261 into
 * setpoints, step modes, run hours, warning and output bits, current readings and named
 * animations. It also starts or stops a one-second timer that blinks the remote-stop text,
 * depending on the remote CP type last read from address 237. Each button handler opens a value or
 * list editor for one register address, taking the current value from the on-screen text or from
 * controller.recent_data. InitializeUI blanks the display, and border style changes and the
 * humidifier-current area height go through the control's dispatcher.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using Common;
using Util;
using Facilities;
using XProtocol.SetupWindows;


namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_AirConNSC3H4HU1_V310.xaml
    /// </summary>
    public partial class DV_AirConNSC3H4HU1_V310 : BaseDetailView
    {
        /// <summary>
        /// Codes 0 and 1 match the values UpdateUI reads from address 237 and the two list options
        /// offered by the remote CP setup button; UpdateUI compares them after casting to int.
        /// </summary>
        enum remoteState : int { ACP, BCP };    // 遠程CP
        
        /// <summary>
        /// Blinks txtRemoteStop while UpdateUI sees the remote-stop condition; UpdateUI turns it on
        /// and off through IsEnabled, and it is stopped when the view unloads.
        /// </summary>
        System.Windows.Threading.DispatcherTimer tFlickerRemoteStop;
        /// <summary>
        /// Styles for the five mode borders (air blow, cooling, heating, humidify, dehumidify),
        /// looked up from the view's resources in Init; with the as-cast, a missing resource key
        /// leaves the field null and the border gets a null style.
        /// </summary>
        Style AirConOnStyle = null;
        Style AirConOffStyle = null;

        /// <summary>
        /// Last valid remote CP type decoded from address 237, kept between UpdateUI calls; it
        /// starts at 0, the ACP code, and an unrecognised code leaves it unchanged, so the
        /// remote-stop test keeps using the previous type.
        /// </summary>
        ushort remote = 0;

        /// <summary>
        /// Builds the XAML tree and runs Init without attaching a controller or filling the
        /// controller name.
        /// </summary>
        public DV_AirConNSC3H4HU1_V310()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Stores the controller before Init and shows its name in the header; the list and delay
        /// handlers later read controller.recent_data, so they rely on controller being set.
        /// </summary>
        public DV_AirConNSC3H4HU1_V310(Controller ctrl)
        {
            InitializeComponent();

            controller = ctrl;
            UpdateTextBlock(txtDetailController, ctrl.Name);
                 
            Init();
        }

        private void Init()
        {
            // Created per instance; a new DispatcherTimer starts disabled and only runs once
            // UpdateUI enables it.
            tFlickerRemoteStop = new System.Windows.Threading.DispatcherTimer();
            // Each tick flips the remote-stop text, so one full on/off blink takes two seconds.
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += new System.EventHandler(tFlickerRemoteStop_Tick);
            // Stopping on Unloaded keeps the timer from toggling a control that is no longer
            // shown.
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();
            
            // These lookups need the resources loaded by InitializeComponent, which is why both
            // constructors call it before Init.
            AirConOnStyle = this.Resources["AirConStateON"] as Style;
            AirConOffStyle = this.Resources["AirConStateOFF"] as Style;
        }

        private delegate void ResizeCurValuesPanelDelegate(bool bShow);
        /// <summary>
        /// Delegate used to queue ShowHumidCurrentInCurValuesPanelCall onto the panel's dispatcher.
        /// </summary>
        private delegate void ShowHumidCurrentInCurValuesPanelDelegate(bool bShow);

        /// <summary>
        /// Shows or hides the humidifier-current area; on the panel's own thread the resize happens
        /// at once, otherwise it is queued with BeginInvoke and may run after the caller has moved
        /// on.
        /// </summary>
        private void ShowHumidCurrentInCurValuesPanel(bool bShow)
        {
            if (HumidCurrentInCurValuesPanel.CheckAccess())         //如果调用这个方法的线程就是创建控件的线程，则为True,否则返回False,像这种调用就是False
                ShowHumidCurrentInCurValuesPanelCall(bShow);        //如果刚才那个判断为true,则执行此方法
            else                                                    //如果刚才的bool为False
                HumidCurrentInCurValuesPanel.Dispatcher.BeginInvoke(    //用此方法调用以上代码，Dispatcher.BeginInvoke属性表示创建的控件在线程ID那里，而这里的方法封装是在哪个线程ID执行
                    new ShowHumidCurrentInCurValuesPanelDelegate(ShowHumidCurrentInCurValuesPanelCall), new object[] { bShow });
        }

        /// <summary>
        /// A height of 45 shows the area and 0 collapses it without removing its contents; UpdateUI
        /// calls this on every update with the decision taken from address 216.
        /// </summary>
        private void ShowHumidCurrentInCurValuesPanelCall(bool bShow)
        {
            if (bShow) HumidCurrentInCurValuesPanel.Height = new GridLength(45);
            else HumidCurrentInCurValuesPanel.Height = new GridLength(0);
        }

        /// <summary>
        /// Delegate used to queue SetAirConStateCall onto a border's dispatcher.
        /// </summary>
        private delegate void SetAirConStateDelegate(Border bd, bool bAirContate);
        /// <summary>
        /// Unlike the humidifier helper, this always queues through BeginInvoke, even on the UI
        /// thread, so the style is applied asynchronously, in the order the calls were queued.
        /// </summary>
        private void SetAirConState(Border bd, bool bAirContate)
        {
            bd.Dispatcher.BeginInvoke(new SetAirConStateDelegate(SetAirConStateCall), new object[] { bd, bAirContate });
        }

        /// <summary>
        /// True selects AirConOnStyle and false AirConOffStyle; both are the instances loaded in
        /// Init and are shared by all five mode borders.
        /// </summary>
        private void SetAirConStateCall(Border bd, bool bAirContate)
        {
            if (bAirContate) bd.Style = AirConOnStyle;
            else bd.Style = AirConOffStyle;
        }

        /// <summary>
        /// Toggles txtRemoteStop between visible and hidden on each tick; whenever UpdateUI
        /// disables the timer it also hides the text, so the blink ends with the text hidden.
        /// </summary>
        private void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (txtRemoteStop.Visibility == Visibility.Visible)
                ShowControl(txtRemoteStop, false);
            else
                ShowControl(txtRemoteStop, true);
        }

        /// <summary>
        /// Decodes one register snapshot into the view by reading each value by register address
        /// through CalAddress. Scaled values are raw integers times 0.1, e.g. 235 at address 201
        /// shows "23.5℃" and -50 shows "-5.0℃". Null or empty input returns before anything is
        /// touched.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            {
                // setupValue holds signed 16-bit readings; strValue holds the text chosen by each
                // switch before it is written out.
                Int16 setupValue;
                string strValue;

                setupValue = CalAddress.mGetConverterAddrToInt16(data, 201);
                UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", (double)setupValue * 0.1));

                setupValue = CalAddress.mGetConverterAddrToInt16(data, 202);
                UpdateTextBlock(txtSetupHumid, string.Format("{0:F1}%", (double)setupValue * 0.1));

                // power_cut_recovery_time is reused for every unsigned field read below, from
                // delay seconds to run hours and mode codes.
                ushort power_cut_recovery_time = CalAddress.mGetConverterAddrToUInt16(data, 203);
                // Unsigned seconds are shown unscaled with the localised "sec" text, e.g. 30
                // becomes "30" followed by that text.
                UpdateTextBlock(txtSetupPowerCutReturn, string.Format("{0}{1}", power_cut_recovery_time, Res2Str("sec")));

                power_cut_recovery_time = CalAddress.mGetConverterAddrToUInt16(data, 204);
                UpdateTextBlock(txtSetupStopDelay, string.Format("{0}{1}", power_cut_recovery_time, Res2Str("sec")));

                power_cut_recovery_time = CalAddress.mGetConverterAddrToUInt16(data, 205);
                UpdateTextBlock(txtSetupCompAlarm, string.Format("{0}{1}", power_cut_recovery_time, Res2Str("sec")));

                sbyte deviation_value;
                // The three deviation settings at 207–209 are single signed bytes read through the
                // IgnoreHighBit helper and then scaled by 0.1, so a raw -12 shows "-1.2".
                deviation_value = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 207);
                UpdateTextBlock(txtSetupTemperDeviation, string.Format("{0:F1}℃", (double)deviation_value * 0.1));

                deviation_value = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 208);
                UpdateTextBlock(txtSetupHumidDeviation, string.Format("{0:F1}%", (double)deviation_value * 0.1));

                deviation_value = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 209);
                UpdateTextBlock(txtSetupAmpereDeviation, string.Format("{0:F1}A", (double)deviation_value * 0.1));

                power_cut_recovery_time = CalAddress.mGetConverterAddrToUInt16(data, 210);
                // Voltage code 0, 1 and 2 map to the three fixed voltage strings, in the same
                // order as the list offered by btnSetupVoltage_Click; any other code shows
                // "unknown".
                switch (power_cut_recovery_time)
                {
                    case 0: strValue = "221V"; break;
                    case 1: strValue = "380V"; break;
                    case 2: strValue = "440V"; break;
                    default: strValue = "unknown"; break;
                }
                UpdateTextBlock(txtSetupVoltage, strValue);

                power_cut_recovery_time = CalAddress.mGetConverterAddrToUInt16(data, 211);
                // Capacity is an unscaled integer followed by "㎏/h", e.g. 8 gives "8㎏/h".
                UpdateTextBlock(txtSetupSetupCapacity, string.Format("{0}㎏/h", power_cut_recovery_time));

                power_cut_recovery_time = CalAddress.mGetConverterAddrToUInt16(data, 212);
                UpdateTextBlock(txtSetupDrainCount, string.Format("{0}{1}", power_cut_recovery_time, Res2Str("count")));

                power_cut_recovery_time = CalAddress.mGetConverterAddrToUInt16(data, 213);
                // For the three delay settings at 213–215, 0 is shown with the "unused" text; the
                // matching setup handlers offer 0 as that same "unused" choice outside their 1–250
                // range.
                if (power_cut_recovery_time == 0)
                    strValue = Res2Str("unused");
                else
                    strValue = string.Format("{0}{1}", power_cut_recovery_time, Res2Str("sec"));
                UpdateTextBlock(txtSetupCoolingDelay, strValue);

                power_cut_recovery_time = CalAddress.mGetConverterAddrToUInt16(data, 214);
                if (power_cut_recovery_time == 0)
                    strValue = Res2Str("unused");
                else
                    strValue = string.Format("{0}{1}", power_cut_recovery_time, Res2Str("sec"));
                UpdateTextBlock(txtSetupHeatingDelay, strValue);

                power_cut_recovery_time = CalAddress.mGetConverterAddrToUInt16(data, 215);
                if (power_cut_recovery_time == 0)
                    strValue = Res2Str("unused");
                else
                    strValue = string.Format("{0}{1}", power_cut_recovery_time, Res2Str("sec"));
                UpdateTextBlock(txtSetupPumpDown, strValue);

                power_cut_recovery_time = CalAddress.mGetConverterAddrToUInt16(data, 216);
                // Humidifier type code 0–3; the same value also decides below whether the
                // humidifier-current area is shown.
                switch (power_cut_recovery_time)
                {
                    case 0: strValue = Res2Str("unused"); break;
                    case 1: strValue = Res2Str("electrode"); break;
                    case 2: strValue = Res2Str("heat_type"); break;
                    case 3: strValue = Res2Str("proportion"); break;
                    default: strValue = "unknown"; break;
                }
                UpdateTextBlock(txtSetupHumidifierType, strValue);

                // Only code 1, the option labelled with the "electrode" text, opens the current
                // area; 0, 2, 3 or an unknown code collapse it, and curHumidCurrent is written
                // from address 248 either way.
                if (power_cut_recovery_time == 1)
                {   // 極板式加濕器
                    ShowHumidCurrentInCurValuesPanel(true);
                }
                else
                {
                    ShowHumidCurrentInCurValuesPanel(false);
                }

                power_cut_recovery_time = CalAddress.mGetConverterAddrToUInt16(data, 217);
                // The step settings share one pattern: 0 is unused, small codes are step counts
                // shown as the number plus the "step" text (2 gives "2" then step), and the code
                // after the last count means proportional. Cooling and dehumidify allow 1–3 steps
                // with 4 proportional.
                switch (power_cut_recovery_time)
                {
                    case 0: strValue = Res2Str("unused"); break;
                    case 1: case 2: case 3: strValue = string.Format("{0}{1}", power_cut_recovery_time, Res2Str("step")); break;
                    case 4: strValue = Res2Str("proportion"); break;
                    default: strValue = "unknown"; break;
                }
                UpdateTextBlock(txtSetupCoolingStep, strValue);

                power_cut_recovery_time = CalAddress.mGetConverterAddrToUInt16(data, 218);
                switch (power_cut_recovery_time)
                {
                    case 0: strValue = Res2Str("unused"); break;
                    case 1: case 2: case 3: strValue = string.Format("{0}{1}", power_cut_recovery_time, Res2Str("step")); break;
                    case 4: strValue = Res2Str("proportion"); break;
                    default: strValue = "unknown"; break;
                }
                UpdateTextBlock(txtSetupDehumidStep, strValue);

                power_cut_recovery_time = CalAddress.mGetConverterAddrToUInt16(data, 219);
                switch (power_cut_recovery_time)
                {
                    case 0: strValue = Res2Str("unused"); break;
                    // Heating allows four steps, so proportional is code 5 here.
                    case 1: case 2: case 3: case 4: strValue = string.Format("{0}{1}", power_cut_recovery_time, Res2Str("step")); break;
                    case 5: strValue = Res2Str("proportion"); break;
                    default: strValue = "unknown"; break;
                }
                UpdateTextBlock(txtSetupHeatingStep, strValue);

                power_cut_recovery_time = CalAddress.mGetConverterAddrToUInt16(data, 220);
                switch (power_cut_recovery_time)
                {
                    case 0: strValue = Res2Str("unused"); break;
                    // Humidify has a single step, so proportional is code 2.
                    case 1: strValue = string.Format("{0}{1}", power_cut_recovery_time, Res2Str("step")); break;
                    case 2: strValue = Res2Str("proportion"); break;
                    default: strValue = "unknown"; break;
                }
                UpdateTextBlock(txtSetupHumidStep, strValue);

                // The four control deviations at 221–224 are signed and scaled by 0.1, matching
                // the factor 10 their setup buttons pass.
                setupValue = CalAddress.mGetConverterAddrToInt16(data, 221);
                UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0:F1}℃", (double)setupValue * 0.1));

                setupValue = CalAddress.mGetConverterAddrToInt16(data, 222);
                UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0:F1}℃", (double)setupValue * 0.1));

                setupValue = CalAddress.mGetConverterAddrToInt16(data, 223);
                UpdateTextBlock(txtSetupHumidifyDeviation, string.Format("{0:F1}%", (double)setupValue * 0.1));

                setupValue = CalAddress.mGetConverterAddrToInt16(data, 224);
                UpdateTextBlock(txtSetupDehumidifyDeviation, string.Format("{0:F1}%", (double)setupValue * 0.1));

                // Run hours at 226–234 are unscaled unsigned counts; the address order puts Comp3
                // at 232, after the four heaters, not next to Comp1 and Comp2.
                power_cut_recovery_time = CalAddress.mGetConverterAddrToUInt16(data, 226);
                UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", power_cut_recovery_time, Res2Str("hours")));

                power_cut_recovery_time = CalAddress.mGetConverterAddrToUInt16(data, 227);
                UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", power_cut_recovery_time, Res2Str("hours")));

                power_cut_recovery_time = CalAddress.mGetConverterAddrToUInt16(data, 228);
                UpdateTextBlock(txtHeater1AccumTime, string.Format("{0}{1}", power_cut_recovery_time, Res2Str("hours")));

                power_cut_recovery_time = CalAddress.mGetConverterAddrToUInt16(data, 229);
                UpdateTextBlock(txtHeater2AccumTime, string.Format("{0}{1}", power_cut_recovery_time, Res2Str("hours")));

                power_cut_recovery_time = CalAddress.mGetConverterAddrToUInt16(data, 230);
                UpdateTextBlock(txtHeater3AccumTime, string.Format("{0}{1}", power_cut_recovery_time, Res2Str("hours")));

                power_cut_recovery_time = CalAddress.mGetConverterAddrToUInt16(data, 231);
                UpdateTextBlock(txtHeater4AccumTime, string.Format("{0}{1}", power_cut_recovery_time, Res2Str("hours")));

                power_cut_recovery_time = CalAddress.mGetConverterAddrToUInt16(data, 232);
                UpdateTextBlock(txtComp3AccumTime, string.Format("{0}{1}", power_cut_recovery_time, Res2Str("hours")));

                power_cut_recovery_time = CalAddress.mGetConverterAddrToUInt16(data, 233);
                UpdateTextBlock(txtHumid1AccumTime, string.Format("{0}{1}", power_cut_recovery_time, Res2Str("hours")));

                power_cut_recovery_time = CalAddress.mGetConverterAddrToUInt16(data, 234);
                UpdateTextBlock(txtHumid2AccumTime, string.Format("{0}{1}", power_cut_recovery_time, Res2Str("hours")));

                setupValue = CalAddress.mGetConverterAddrToInt16(data, 235);
                UpdateTextBlock(txtSetupHiTemperWarning, string.Format("{0:F1}℃", (double)setupValue * 0.1));

                setupValue = CalAddress.mGetConverterAddrToInt16(data, 236);
                // Unlike the other signed fields this one is shown as a whole percent with no 0.1
                // scaling, e.g. 40 gives "40%", matching the factor 1 and 0–100 range in its setup
                // handler.
                UpdateTextBlock(txtSetupDehumiHeater, string.Format("{0}%", setupValue));

                setupValue = CalAddress.mGetConverterAddrToInt16(data, 237);   // A-CP or B-CP
                // Only codes 0 and 1 update remote; any other code shows "unknown" but keeps the
                // previous remote type for the remote-stop check further down.
                if (setupValue == (int)remoteState.ACP)
                {
                    strValue = Res2Str("a_cp");
                    remote = (int)remoteState.ACP;
                }
                else if (setupValue == (int)remoteState.BCP)
                {
                    strValue = Res2Str("b_cp");
                    remote = (int)remoteState.BCP;
                }
                else
                    strValue = "unknown";
                UpdateTextBlock(txtSetupRemoteCP, strValue);

                int display_address;

                // mGetConverterAddressPos turns a register address into an index into data; the
                // status bits here are read from the byte one past that index.
                display_address = CalAddress.mGetConverterAddressPos(238);
                // The same status byte drives the power image and, through bits 0x02 to 0x20, the
                // five mode borders; bit 0x01 is not tested here, and imgPower_MouseUp passes mask
                // 0x0001 for this same address 238.
                SetImagePowerButton(imgPower, data[display_address + 1], 1);
                // Every border is set on each update, on or off, so a cleared bit restores the off
                // style; e.g. a byte of 0x06 lights air blow and cooling and turns heating,
                // humidify and dehumidify off.
                if ((data[display_address + 1] & 0x02) > 0) SetAirConState(bdAirBlow, true);
                else SetAirConState(bdAirBlow, false);
                if ((data[display_address + 1] & 0x04) > 0) SetAirConState(bdCooing, true);
                else SetAirConState(bdCooing, false);
                if ((data[display_address + 1] & 0x08) > 0) SetAirConState(bdHeating, true);
                else SetAirConState(bdHeating, false);
                if ((data[display_address + 1] & 0x10) > 0) SetAirConState(bdHumid, true);
                else SetAirConState(bdHumid, false);
                if ((data[display_address + 1] & 0x20) > 0) SetAirConState(bdDeHumid, true);
                else SetAirConState(bdDeHumid, false);

                display_address = CalAddress.mGetConverterAddressPos(239);
                // The warning bits of address 239 use both bytes: all eight bits of the byte at
                // offset 1 and the low three bits of the byte at offset 0.
                SetLEDForWarning(data[display_address + 1], 0x01, imgWarnAirBlower);  // 送風機/加濕器
                SetLEDForWarning(data[display_address + 1], 0x02, imgWarnComp1);      // CP1
                SetLEDForWarning(data[display_address + 1], 0x04, imgWarnComp2);      // CP2
                SetLEDForWarning(data[display_address + 1], 0x08, imgWarnTemperSensor);
                SetLEDForWarning(data[display_address + 1], 0x10, imgWarnHumidSensor);
                SetLEDForWarning(data[display_address + 1], 0x20, imgWarnHumidificationCheck);
                SetLEDForWarning(data[display_address + 1], 0x40, imgWarnWaterLeakCheck);
                SetLEDForWarning(data[display_address + 1], 0x80, imgWarnColdWater);
                SetLEDForWarning(data[display_address + 0], 0x01, imgWarnFilter);
                SetLEDForWarning(data[display_address + 0], 0x02, imgWarnHighTemp);    // 排氣溫度高
                SetLEDForWarning(data[display_address + 0], 0x04, imgWarnCompAlarm);

                // Address 240 adds one more warning byte, taken at offset 1, using bits 0x01 to
                // 0x20.
                display_address = CalAddress.mGetConverterAddressPos(240) + 1;
                SetLEDForWarning(data[display_address], 0x01, imgWarnHeaterCheck);        // 加熱器異常
                SetLEDForWarning(data[display_address], 0x02, imgWarnCurrentSensor);      // 電流感知器異常
                SetLEDForWarning(data[display_address], 0x04, imgWarnDrainCheck);         // 排水阀异常
                SetLEDForWarning(data[display_address], 0x08, imgWarnOverAmpereCheck);    // 過電流警告
                SetLEDForWarning(data[display_address], 0x10, imgWarnWaterSupplyCheck);    // 供水异常
                SetLEDForWarning(data[display_address], 0x20, imgWarnWaterLevelMeterCheck);  // 水位计异常


                // The three percentages at 244–246 are shown unscaled.
                power_cut_recovery_time = CalAddress.mGetConverterAddrToUInt16(data, 244);
                UpdateTextBlock(txtCoolingProportion, string.Format("{0}%", power_cut_recovery_time));

                power_cut_recovery_time = CalAddress.mGetConverterAddrToUInt16(data, 245);
                UpdateTextBlock(txtTemperRecord, string.Format("{0}%", power_cut_recovery_time));

                power_cut_recovery_time = CalAddress.mGetConverterAddrToUInt16(data, 246);
                UpdateTextBlock(txtHumidRecord, string.Format("{0}%", power_cut_recovery_time));

                // Read on every update even while the current area is collapsed, so the value is
                // already filled in when the humidifier type changes to code 1.
                setupValue = CalAddress.mGetConverterAddrToInt16(data, 248);        // Current: Humidifier Current
                UpdateTextBlock(curHumidCurrent, string.Format("{0:F1}A", (double)setupValue * 0.1));

                // Bit 0x01 of the byte at offset 1 of address 258 is the remote-stop input; which
                // state of it starts the blink depends on the remote type.
                display_address = CalAddress.mGetConverterAddressPos(258) + 1;         // DI: 01-01-02FF, Bit0, Remote stop
                if (remote == (int)remoteState.ACP)                                 // 如果遙控器類型是A-CP
                {
                    // With A-CP a cleared bit starts the blink; a set bit stops the timer and
                    // hides the text.
                    if ((data[display_address] & 0x01) == 0)                        // A-CP StartUp
                    {
                        if (tFlickerRemoteStop.IsEnabled == false)                  // 假如另外一個定時器有啟動的話，就不再啟動定時器
                            tFlickerRemoteStop.IsEnabled = true;
                    }
                    else
                    {
                        // Stopping and hiding together leave the text hidden whatever phase the
                        // blink was in.
                        tFlickerRemoteStop.IsEnabled = false;
                        ShowControl(txtRemoteStop, false);
                    }
                }
                // At most one of the two branches runs, since remote holds one of the two codes.
                if (remote == (int)remoteState.BCP)                                 // 如果遙控器類型是B-CP
                {
                    // With B-CP the sense is reversed and a set bit starts the blink; the mask
                    // leaves 0 or 1, so comparing with 1 works.
                    if ((data[display_address] & 0x01) == 1)                        // B-CP StopDown
                    {
                        if (tFlickerRemoteStop.IsEnabled == false)                  // 假如另外一個定時器有啟動的話，就不再啟動定時器
                            tFlickerRemoteStop.IsEnabled = true;
                    }
                    else
                    {
                        tFlickerRemoteStop.IsEnabled = false;
                        ShowControl(txtRemoteStop, false);
                    }
                }

                // display_address now points at the output byte of address 256 and
                // display_address2 below at that of address 257; both must stay unchanged through
                // the animation block, which tests their bits again.
                display_address = CalAddress.mGetConverterAddressPos(256) + 1;
                // Bit layout of the 256 byte, as named by the images: 0x01 air blower, 0x02 SOL1,
                // 0x04 CP1, 0x08 SOL2, 0x10 CP2, 0x20–0x80 heaters 1–3; the animation tests below
                // use the same bits.
                SetLEDForSystem(data[display_address], 0x01, imgOutputAirBlower);
                SetLEDForSystem(data[display_address], 0x02, imgOutputSol1);         // 對應真實NSC3H4HU1面板圖像 Bit2
                SetLEDForSystem(data[display_address], 0x04, imgOutputComp1);
                SetLEDForSystem(data[display_address], 0x08, imgOutputSol2);         // 對應真實NSC3H4HU1面板圖像 Bit2
                SetLEDForSystem(data[display_address], 0x10, imgOutputComp2);
                SetLEDForSystem(data[display_address], 0x20, imgOutputHeater1);
                SetLEDForSystem(data[display_address], 0x40, imgOutputHeater2);
                SetLEDForSystem(data[display_address], 0x80, imgOutputHeater3);

                int display_address2;
                display_address2 = CalAddress.mGetConverterAddressPos(257) + 1;
                // Bit layout of the 257 byte: 0x01 heater 4, 0x02 SOL3, 0x04 humidifier 1, 0x08
                // CP3; the water supply, drain and alarm bits only drive LEDs.
                SetLEDForSystem(data[display_address2], 0x01, imgOutputHeater4);
                SetLEDForSystem(data[display_address2], 0x02, imgOutputSol3);        // 對應真實NSC3H4HU1面板圖像 Bit2
                SetLEDForSystem(data[display_address2], 0x04, imgOutputHumid1);
                SetLEDForSystem(data[display_address2], 0x08, imgOutputComp3);
                SetLEDForSystem(data[display_address2], 0x10, imgOutputWaterSupply); // 2014/07/18
                SetLEDForSystem(data[display_address2], 0x20, imgOutputDrain);       // 2014/08/05
                SetLEDForSystem(data[display_address2], 0x40, imgOutputAlarm);      // 2014/08/28

                // The air blower bit switches the blower, exhaust and intake animations together.
                if ((data[display_address] & 0x01) > 0)
                {
                    UpdateAnimation(ani, BaseAnimation.animationType.AirBlower.ToString(), true);         //送風機:下横1            
                    UpdateAnimation(ani, BaseAnimation.animationType.AirExhaust.ToString(), true);        //排氣:            
                    UpdateAnimation(ani, BaseAnimation.animationType.AirIntake.ToString(), true);     //進氣:
                }
                else
                {
                    UpdateAnimation(ani, BaseAnimation.animationType.AirBlower.ToString(), false);         //送風機:下横1           
                    UpdateAnimation(ani, BaseAnimation.animationType.AirExhaust.ToString(), false);       //排氣:
                    UpdateAnimation(ani, BaseAnimation.animationType.AirIntake.ToString(), false);    //進氣:
                }
                // The evaporator animates while any solenoid or compressor of the three circuits
                // is on; e.g. a 256 byte of 0x00 with a 257 byte of 0x08 (CP3 only) still runs it,
                // along with the circuit 3 pipe and compressor.
                if (((data[display_address] & 0x02) > 0) || ((data[display_address] & 0x08) > 0) || ((data[display_address2] & 0x02) > 0) ||
                    ((data[display_address] & 0x04) > 0) || ((data[display_address] & 0x10) > 0) || ((data[display_address2] & 0x08) > 0))       // SOL1+SOL2+SOL3+CP1+CP2+CP3
                {
                    UpdateAnimation(ani, BaseAnimation.animationType.Evaporator.ToString(), true);       //蒸發器:箱型外部所有 
                }
                else
                {
                    UpdateAnimation(ani, BaseAnimation.animationType.Evaporator.ToString(), false);      //蒸發器:箱型外部所有                     
                }
                // Each circuit's pipe runs when its solenoid or its compressor is on: circuit 1
                // uses 0x02/0x04 of the 256 byte, circuit 2 uses 0x08/0x10 of that byte, circuit 3
                // uses 0x02/0x08 of the 257 byte.
                if (((data[display_address] & 0x02) > 0) || ((data[display_address] & 0x04) > 0))        // SOL1+CP1
                {
                    UpdateAnimation(ani, BaseAnimation.animationType.Cycle1Pipe.ToString(), true);        // 流路1:垂直配管 
                }
                else
                {
                    UpdateAnimation(ani, BaseAnimation.animationType.Cycle1Pipe.ToString(), false);       // 流路1:垂直配管 
                }

                if (((data[display_address] & 0x08) > 0) || ((data[display_address] & 0x10) > 0))        // SOL2+CP2
                {
                    UpdateAnimation(ani, BaseAnimation.animationType.Cycle2Pipe.ToString(), true);        // 流路2:垂直配管                       
                }
                else
                {
                    UpdateAnimation(ani, BaseAnimation.animationType.Cycle2Pipe.ToString(), false);       // 流路2:垂直配管 
                }

                if (((data[display_address2] & 0x02) > 0) || ((data[display_address2] & 0x08) > 0))     // SOL3+CP3
                {
                    UpdateAnimation(ani, BaseAnimation.animationType.Cycle3Pipe.ToString(), true);       // 流路3:垂直配管 
                }
                else
                {
                    UpdateAnimation(ani, BaseAnimation.animationType.Cycle3Pipe.ToString(), false);      // 流路3:垂直配管 
                }

                // Each solenoid valve animation follows its single SOL bit only.
                if ((data[display_address] & 0x02) > 0)
                {
                    UpdateAnimation(ani, BaseAnimation.animationType.Cycle1SolenoidValve.ToString(), true);       //流路1:電磁閥 
                }
                else
                {
                    UpdateAnimation(ani, BaseAnimation.animationType.Cycle1SolenoidValve.ToString(), false);      //流路1:電磁閥
                }
                if ((data[display_address] & 0x08) > 0)
                {
                    UpdateAnimation(ani, BaseAnimation.animationType.Cycle2SolenoidValve.ToString(), true);       //流路2:電磁閥 
                }
                else
                {
                    UpdateAnimation(ani, BaseAnimation.animationType.Cycle2SolenoidValve.ToString(), false);      //流路2:電磁閥
                }
                if ((data[display_address2] & 0x02) > 0)
                {
                    UpdateAnimation(ani, BaseAnimation.animationType.Cycle3SolenoidValve.ToString(), true);       //流路3:電磁閥 
                }
                else
                {
                    UpdateAnimation(ani, BaseAnimation.animationType.Cycle3SolenoidValve.ToString(), false);      //流路3:電磁閥
                }
                // A compressor bit drives three animations of its circuit at once: compressor,
                // condenser and condenser fan.
                if ((data[display_address] & 0x04) > 0)
                {
                    UpdateAnimation(ani, BaseAnimation.animationType.Cycle1Compressor.ToString(), true);          //流路1:壓縮機
                    UpdateAnimation(ani, BaseAnimation.animationType.Cycle1Condensor.ToString(), true);           //流路1:冷凝器
                    UpdateAnimation(ani, BaseAnimation.animationType.Cycle1CondFan.ToString(), true);             //流路1:冷凝器風扇
                }
                else
                {
                    UpdateAnimation(ani, BaseAnimation.animationType.Cycle1Compressor.ToString(), false);       //流路1:壓縮機
                    UpdateAnimation(ani, BaseAnimation.animationType.Cycle1Condensor.ToString(), false);        //流路1:冷凝器
                    UpdateAnimation(ani, BaseAnimation.animationType.Cycle1CondFan.ToString(), false);          //流路1:冷凝器風扇
                }
                if ((data[display_address] & 0x10) > 0)
                {
                    UpdateAnimation(ani, BaseAnimation.animationType.Cycle2Compressor.ToString(), true);          //流路2:壓縮機
                    UpdateAnimation(ani, BaseAnimation.animationType.Cycle2Condensor.ToString(), true);           //流路2:冷凝器
                    UpdateAnimation(ani, BaseAnimation.animationType.Cycle2CondFan.ToString(), true);             //流路2:冷凝器風扇
                }
                else
                {
                    UpdateAnimation(ani, BaseAnimation.animationType.Cycle2Compressor.ToString(), false);       //流路2:壓縮機
                    UpdateAnimation(ani, BaseAnimation.animationType.Cycle2Condensor.ToString(), false);        //流路2:冷凝器
                    UpdateAnimation(ani, BaseAnimation.animationType.Cycle2CondFan.ToString(), false);          //流路2:冷凝器風扇
                }
                if ((data[display_address2] & 0x08) > 0)
                {
                    UpdateAnimation(ani, BaseAnimation.animationType.Cycle3Compressor.ToString(), true);          //流路3:壓縮機
                    UpdateAnimation(ani, BaseAnimation.animationType.Cycle3Condensor.ToString(), true);           //流路3:冷凝器
                    UpdateAnimation(ani, BaseAnimation.animationType.Cycle3CondFan.ToString(), true);             //流路3:冷凝器風扇
                }
                else
                {
                    UpdateAnimation(ani, BaseAnimation.animationType.Cycle3Compressor.ToString(), false);       //流路3:壓縮機
                    UpdateAnimation(ani, BaseAnimation.animationType.Cycle3Condensor.ToString(), false);        //流路3:冷凝器
                    UpdateAnimation(ani, BaseAnimation.animationType.Cycle3CondFan.ToString(), false);          //流路3:冷凝器風扇
                }
                // The heater animation is shared: it runs while any of heaters 1–3 (0x20, 0x40,
                // 0x80 of the 256 byte) or heater 4 (0x01 of the 257 byte) is on.
                if (((data[display_address] & 0x20) > 0) || ((data[display_address] & 0x40) > 0) ||           //加:加濕器熱源 
                    ((data[display_address] & 0x80) > 0) || ((data[display_address2] & 0x01) > 0))
                {
                    UpdateAnimation(ani, BaseAnimation.animationType.Heater.ToString(), true);
                }
                else
                {
                    UpdateAnimation(ani, BaseAnimation.animationType.Heater.ToString(), false);
                }
                // The steam animation follows only the humidifier 1 output bit, 0x04 of the 257
                // byte.
                if ((data[display_address2] & 0x04) > 0)
                {
                    UpdateAnimation(ani, BaseAnimation.animationType.Stream.ToString(), true);       //水蒸气:加濕器出風口處 
                }
                else
                {
                    UpdateAnimation(ani, BaseAnimation.animationType.Stream.ToString(), false);      //水蒸气:加濕器出風口處
                }

                // The current temperature and humidity at 260 and 261 are signed and scaled by
                // 0.1, e.g. 512 at address 261 shows "51.2%".
                setupValue = CalAddress.mGetConverterAddrToInt16(data, 260);        // DI: 01-01-0208:0200-0
                UpdateTextBlock(curTemper, string.Format("{0:F1}℃", (double)setupValue * 0.1));
                setupValue = CalAddress.mGetConverterAddrToInt16(data, 261);        // DI: 01-01-0208:0200-0
                UpdateTextBlock(curHumid, string.Format("{0:F1}%", (double)setupValue * 0.1));
            }
        }// end of UpdateUI

        /// <summary>
        /// Value editors get the title, current text, unit, register address, a scale factor, the
        /// range text and the numeric limits; the factor 10 matches the 0.1 scaling UpdateUI
        /// applies to address 201, and the range text and limits are separate values that must be
        /// changed together.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("-40.0~70.0", "℃");
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text,"℃",
                (ushort)201, 10, 
                valueRange, -40, 70);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("0.1~99.9", "%");
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%",
                (ushort)202, 10,
                valueRange, 0.1, 99.9);
        }

        /// <summary>
        /// Goes through ParameterSetupControllerValue rather than SetupControllerValue; the factor
        /// 1 matches the unscaled seconds UpdateUI shows for address 203.
        /// </summary>
        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~255", Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("outage_recovery"), txtSetupPowerCutReturn.Text, Res2Str("sec"),
                (ushort)203, 1,
                valueRange, 1, 255);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~255", Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"),
                (ushort)204, 1,
                valueRange, 1, 255);
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~240", Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("alarm_comp"), txtSetupCompAlarm.Text, Res2Str("sec"),
                (ushort)205, 1,
                valueRange, 1, 240);
        }

        /// <summary>
        /// Factor 10 with limits -9.9 to 9.9 mirrors the 0.1 scaling UpdateUI applies to the signed
        /// byte at address 207.
        /// </summary>
        private void btnSetupTemperDeviation_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("-9.9~9.9", "℃");
            ParameterSetupControllerValue(Res2Str("temper_dev"), txtSetupTemperDeviation.Text, "℃",
                (ushort)207, 10,
                valueRange, -9.9, 9.9);
        }

        private void btnSetupHumidDeviation_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("-9.9~9.9", "%");
            ParameterSetupControllerValue(Res2Str("humi_dev"), txtSetupHumidDeviation.Text, "%",
                (ushort)208, 10,
                valueRange, -9.9, 9.9);
        }

        private void btnSetupAmpereDeviation_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("-9.9~9.9", "A");
            ParameterSetupControllerValue(Res2Str("current_dev"), txtSetupAmpereDeviation.Text, "A",
                (ushort)209, 10,
                valueRange, -9.9, 9.9);
        }

        /// <summary>
        /// List editors take the current code from controller.recent_data at the address minus 200
        /// (index 10 for address 210), not from the displayed text; the keys must match the codes
        /// UpdateUI decodes for the same address.
        /// </summary>
        private void btnSetupVoltage_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems configs = new ListValueItems();
            configs.Add(0, "221V");
            configs.Add(1, "380V");
            configs.Add(2, "440V");
            SetupControllerListValue(Res2Str("set_volt"), (ushort)controller.recent_data[10], (ushort)210, true, configs);
        }

        private void btnSetupSetupCapacity_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("2~15", "㎏/h");
            ParameterSetupControllerValue(Res2Str("set_capacity"), txtSetupSetupCapacity.Text, "㎏/h",
                (ushort)211, 1,
                valueRange, 2, 15);
        }

        private void btnSetupDrainCount_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("7~12", Res2Str("count"));
            ParameterSetupControllerValue(Res2Str("drain_count"), txtSetupDrainCount.Text, Res2Str("count"),
                (ushort)212, 1,
                valueRange, 7, 12);
        }

        /// <summary>
        /// Besides the 1–250 range, 0 is passed as a single matched value shown with the "unused"
        /// text; the last argument is true when recent_data[13] is already 0, the state UpdateUI
        /// shows as unused.
        /// </summary>
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"),
                (ushort)213, 1,
                valueRange, 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[13] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"),
                (ushort)214, 1,
                valueRange, 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[14] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"),
                (ushort)215, 1,
                valueRange, 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[15] == 0);
        }

        /// <summary>
        /// Keys 0–3 mirror UpdateUI's decoding of address 216; once key 1 is stored and read back,
        /// UpdateUI opens the humidifier-current area.
        /// </summary>
        private void btnSetupHumidifierType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems configs = new ListValueItems();
            configs.Add(0, Res2Str("unused"));
            configs.Add(1, Res2Str("electrode"));
            configs.Add(2, Res2Str("heat_type"));
            configs.Add(3, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("humidifier_type"), (ushort)controller.recent_data[16], (ushort)216, true, configs);
        }

        /// <summary>
        /// Keys 0–4 with 4 proportional, the same table UpdateUI uses for address 217.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems configs = new ListValueItems();
            configs.Add(0, Res2Str("unused"));
            configs.Add(1, string.Format("1{0}", Res2Str("step")));
            configs.Add(2, string.Format("2{0}", Res2Str("step")));
            configs.Add(3, string.Format("3{0}", Res2Str("step")));
            configs.Add(4, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("cooling_step"), (ushort)controller.recent_data[17], (ushort)217, true, configs);
        }

        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems configs = new ListValueItems();
            configs.Add(0, Res2Str("unused"));
            configs.Add(1, string.Format("1{0}", Res2Str("step")));
            configs.Add(2, string.Format("2{0}", Res2Str("step")));
            configs.Add(3, string.Format("3{0}", Res2Str("step")));
            configs.Add(4, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("dehumi_step"), (ushort)controller.recent_data[18], (ushort)218, true, configs);
        }

        /// <summary>
        /// Heating has one more step option, so proportional moves to key 5, as in UpdateUI's
        /// decoding of address 219.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems configs = new ListValueItems();
            configs.Add(0, Res2Str("unused"));
            configs.Add(1, string.Format("1{0}", Res2Str("step")));
            configs.Add(2, string.Format("2{0}", Res2Str("step")));
            configs.Add(3, string.Format("3{0}", Res2Str("step")));
            configs.Add(4, string.Format("4{0}", Res2Str("step")));
            configs.Add(5, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("heating_step"), (ushort)controller.recent_data[19], (ushort)219, true, configs);
        }

        /// <summary>
        /// Humidify has a single step, so proportional is key 2.
        /// </summary>
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems configs = new ListValueItems();
            configs.Add(0, Res2Str("unused"));
            configs.Add(1, string.Format("1{0}", Res2Str("step")));
            configs.Add(2, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("humi_step"), (ushort)controller.recent_data[20], (ushort)220, true, configs);
        }

        /// <summary>
        /// Deviation setpoints use factor 10 and a 0.3–20.0 range, matching the 0.1 scaling of
        /// addresses 221–224.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("0.3~20.0", "℃");
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃",
                (ushort)221, 10,
                valueRange, 0.3, 20);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("0.3~20.0", "℃");
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃",
                (ushort)222, 10,
                valueRange, 0.3, 20);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("0.3~20.0", "%");
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%",
                (ushort)223, 10,
                valueRange, 0.3, 20);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("0.3~20.0", "%");
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%",
                (ushort)224, 10,
                valueRange, 0.3, 20);
        }

        /// <summary>
        /// The high-temperature warning range starts at -45.0, lower than the -40.0 minimum of the
        /// temperature setpoint.
        /// </summary>
        private void btnSetupHiTemperWarning_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("-45.0~70.0", "℃");
            ParameterSetupControllerValue(Res2Str("alarm_high_temper"), txtSetupHiTemperWarning.Text, "℃",
                (ushort)235, 10,
                valueRange, -45, 70);
        }

        /// <summary>
        /// Reports an error and stops when controller is null; otherwise passes address 238, the
        /// current code from recent_data[38] and mask 0x0001 to SetupChangePowerValue.
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            SetupChangePowerValue(238, (ushort)controller.recent_data[38], 0x0001);
        }

        /// <summary>
        /// Factor 1 and the 0–100 range match the unscaled percent UpdateUI shows for address 236.
        /// </summary>
        private void btnSetupDehumiHeater_Click(object sender, RoutedEventArgs e)
        {
            string valueRange = Range2Str("0~100", "%");
            ParameterSetupControllerValue(Res2Str("dehumidifi_heater"), txtSetupDehumiHeater.Text, "%",
                (ushort)236, 1,
                valueRange, 0, 100);
        }

        /// <summary>
        /// Keys 0 and 1 are the ACP and BCP codes of remoteState; once a new value is read back,
        /// UpdateUI changes which state of the remote-stop bit starts the blink.
        /// </summary>
        private void btnSetupRemoteCP_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems configs = new ListValueItems();
            configs.Add(0, Res2Str("a_cp"));
            configs.Add(1, Res2Str("b_cp"));
            SetupControllerListValue(Res2Str("remote_cp"), (ushort)controller.recent_data[37], (ushort)237, true, configs);
        }

        /// <summary>
        /// Returns the view to a blank state: animations stopped, LEDs given value and mask 0,
        /// setting and readout texts emptied, mode borders set to the off style and the power image
        /// given 0, 0. The remote-stop timer and the humidifier-current area are left as they are.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);

            // Warning images are passed through SetLEDForSystem with zero value and mask, the same
            // call used for the output images below.
            SetLEDForSystem(0, 0, imgWarnAirBlower);
            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnTemperSensor);
            SetLEDForSystem(0, 0, imgWarnHumidSensor);
            SetLEDForSystem(0, 0, imgWarnHumidificationCheck);
            SetLEDForSystem(0, 0, imgWarnWaterLeakCheck);
            SetLEDForSystem(0, 0, imgWarnHighTemp);
            SetLEDForSystem(0, 0, imgWarnCompAlarm);
            SetLEDForSystem(0, 0, imgWarnHeaterCheck);
            SetLEDForSystem(0, 0, imgWarnCurrentSensor);
            SetLEDForSystem(0, 0, imgWarnDrainCheck); //2014/08/05
            SetLEDForSystem(0, 0, imgWarnOverAmpereCheck);
            SetLEDForSystem(0, 0, imgWarnWaterSupplyCheck); //2014/08/05

            SetLEDForSystem(0, 0, imgOutputComp1);
            SetLEDForSystem(0, 0, imgOutputSol1);
            SetLEDForSystem(0, 0, imgOutputComp2);
            SetLEDForSystem(0, 0, imgOutputSol2);
            SetLEDForSystem(0, 0, imgOutputComp3);
            SetLEDForSystem(0, 0, imgOutputSol3);
            SetLEDForSystem(0, 0, imgOutputHeater1);
            SetLEDForSystem(0, 0, imgOutputHeater2);
            SetLEDForSystem(0, 0, imgOutputHeater3);
            SetLEDForSystem(0, 0, imgOutputHeater4);
            SetLEDForSystem(0, 0, imgOutputAirBlower);
            SetLEDForSystem(0, 0, imgOutputHumid1); //加濕
            SetLEDForSystem(0, 0, imgOutputDrain); //排水阀 2014/08/05
            SetLEDForSystem(0, 0, imgOutputWaterSupply); //供水阀 2014/08/05
            SetLEDForSystem(0, 0, imgOutputAlarm); //警报 2014/08/28

            // Empty strings clear the readouts until the next UpdateUI fills them again.
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtHeater1AccumTime, "");

            UpdateTextBlock(txtHeater2AccumTime, "");

            UpdateTextBlock(txtHeater3AccumTime, "");
            UpdateTextBlock(txtComp3AccumTime, "");

            UpdateTextBlock(txtHeater4AccumTime, "");
            UpdateTextBlock(txtHumid1AccumTime, "");

            UpdateTextBlock(txtHumid2AccumTime, "");

            UpdateTextBlock(txtCoolingProportion, "");
            UpdateTextBlock(txtTemperRecord, "");
            UpdateTextBlock(txtHumidRecord, "");

            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curHumidCurrent, "");

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumid, "");

            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");

            UpdateTextBlock(txtSetupPowerCutReturn, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCompAlarm, "");

            UpdateTextBlock(txtSetupTemperDeviation, "");
            UpdateTextBlock(txtSetupHumidDeviation, "");
            UpdateTextBlock(txtSetupAmpereDeviation, "");

            UpdateTextBlock(txtSetupVoltage, "");

            UpdateTextBlock(txtSetupSetupCapacity, "");
            UpdateTextBlock(txtSetupDrainCount, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupHumidifierType, "");
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupDehumidStep, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHumidStep, "");

            UpdateTextBlock(txtSetupHiTemperWarning, "");
            UpdateTextBlock(txtSetupDehumiHeater, "");
            UpdateTextBlock(txtSetupRemoteCP, "");


            // Queued through the dispatcher as in UpdateUI, so the borders switch to the off style
            // asynchronously.
            SetAirConState(bdAirBlow, false);
            SetAirConState(bdCooing, false);
            SetAirConState(bdHeating, false);
            SetAirConState(bdHumid, false);
            SetAirConState(bdDeHumid, false);

            SetImagePowerButton(imgPower, 0, 0);
        }
    }
}
