/*
 * Shows the live state of one connected controller of a compressor cooling unit and edits its
 * setup values. UpdateUI takes a raw byte snapshot and decodes each register address through
 * Util.CalAddress into LEDs, animation states and text. Along the way it caches the control
 * method, the screw model and the first alarm input's name, which later labels and click handlers
 * depend on. Each click handler opens a setup dialog from the base view, giving it a register
 * address, a scale and limits taken from controller.recent_data, which this file indexes as
 * register address minus 200 (address 263 is recent_data[63]). The defrost schedule window is fed
 * by UpdateUI only while it is open, and it sends edited slots back as two register writes.
 */
namespace XProtocol.DetailView
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Microsoft.Win32;
    using Facilities;
    using XProtocol.SetupWindows;
    using XControls;

    /// <summary>
    /// Interaction logic for DV_SCCoolerBitzer1cyclesPremiumCyvitixV340.xaml
    /// </summary>
    public partial class DV_SCCoolerBitzer1cyclesPremiumCyvitixV340 : BaseDetailView
    {
        /// <summary>
        /// Holds the defrost schedule window only while btnSetupDefrostSchedule_Click has it open
        /// as a modal dialog. UpdateUI checks this field for null to decide whether to push the
        /// current time and the ten defrost slots into the window's chart, and the click handler
        /// sets it back to null once the dialog closes.
        /// </summary>
        ScheduleChartWnd defrostScheduleWnd = null;

        /// <summary>
        /// Builds the view with no controller assigned here. The power and forced-defrost handlers
        /// check controller for null, but the other setup handlers read controller.recent_data
        /// directly.
        /// </summary>
        public DV_SCCoolerBitzer1cyclesPremiumCyvitixV340()
        {
            InitializeComponent();
            Init();
        }
        
        /// <summary>
        /// Builds the view for a given controller and shows controllerName in the header text
        /// block. The controller is stored before Init runs because the setup handlers read
        /// controller.recent_data, and the schedule window reads its ID, ConverterID and Name.
        /// </summary>
        public DV_SCCoolerBitzer1cyclesPremiumCyvitixV340(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }

        /// <summary>
        /// Shows or collapses an element from any thread. On the element's own dispatcher thread it
        /// sets Visibility directly; otherwise it posts the same call with the same arguments to
        /// that dispatcher and returns without waiting for it to run.
        /// </summary>
        public void ShowUI(UIElement el, bool b)
        {
            if (el.CheckAccess() == true)
            {
                if (b == true)
                {
                    el.Visibility = Visibility.Visible;
                }
                else
                {
                    el.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                // BeginInvoke queues the call asynchronously, so the visibility change happens
                // later on the UI thread. The typed delegate declared below is needed because a
                // method group cannot be passed where a plain Delegate is expected.
                el.Dispatcher.BeginInvoke(new ShowUIDelegate(ShowUI), new object[] { el, b });
            }
        }

        private delegate void ShowUIDelegate(UIElement el, bool b);

        /// <summary>
        /// Shows or hides one row of a Grid by setting its height rather than its visibility, and
        /// marshals to the row's dispatcher the same way ShowUI does. UpdateUI uses it to hide the
        /// live-reading row of each sensor whose setup marks it as unused.
        /// </summary>
        private void ShowGrid(RowDefinition control, bool b)
        {
            if (control.CheckAccess() == true)
            {
                if (b == true)
                {
                    // A shown row gets a fixed height of 45 and a hidden one gets 0, so any row
                    // height given in markup is replaced on the first update that touches that
                    // row.
                    control.Height = new GridLength(45);
                }
                else
                {
                    control.Height = new GridLength(0);
                }
            }
            else
            {
                control.Dispatcher.BeginInvoke(new ShowGridDelegate(ShowGrid), new object[] { control, b });
            }
        }
        private delegate void ShowGridDelegate(RowDefinition control, bool b);

        private void Init()
        {
        }

        /// <summary>
        /// Control method cached from address 263 during UpdateUI: 0 maps to PRESSURE, 1 to
        /// TEMPERATURE and 2 to TEMP_PRESS. NONE remains until a snapshot holding one of those
        /// three values arrives.
        /// </summary>
        enum CONTROL_TYPE : byte
        {
            NONE = 0,
            PRESSURE,
            TEMPERATURE,
            TEMP_PRESS,
        }
        /// <summary>
        /// Read by the stop-type section at the end of UpdateUI. That section shows
        /// temperature-based labels only for TEMPERATURE, and pressure-based labels for every other
        /// value, NONE included.
        /// </summary>
        CONTROL_TYPE mControlType = CONTROL_TYPE.NONE;

        /// <summary>
        /// Screw compressor model cached from address 272 during UpdateUI: values 0 to 3 map to
        /// CSH, HS64, HS74 and HANBELL, and any other value maps to NONE.
        /// </summary>
        enum SCREW_MODEL : byte
        {
            NONE = 0,
            CSH,
            HS64,
            HS74,
            HANBELL,
        }
        /// <summary>
        /// Only HANBELL changes behaviour. It switches the output and capacity labels from the
        /// 25/50/75/100 percent set to the 33/66/100 percent set, while the other models share one
        /// set of labels.
        /// </summary>
        SCREW_MODEL mScrewType = SCREW_MODEL.NONE;

        /// <summary>
        /// Title of the first alarm input. UpdateUI sets it from the run type at address 271 (the
        /// fan alarm text for 0, the pump alarm text for 1), and btnSetupWarnAirblow_Click reuses
        /// it as its dialog title. Any other run type leaves the last value in place.
        /// </summary>
        string di1AlarmName;

        /// <summary>
        /// Refreshes the view from one snapshot, section by section: relay outputs, animation,
        /// analog outputs, live readings and countdowns, warning flags, and then the setup values.
        /// Word values are read by register address through the Util.CalAddress helpers; bit flags
        /// come from the two bytes at mGetConverterAddressPos(address) and the byte after it. Order
        /// matters: control method (263) and screw model (272) are read first because later
        /// sections pick units and labels from them, and mControlType and mScrewType are assigned
        /// before the step and stop-type sections that read them.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty snapshot returns before the first index, so every control keeps what
            // it showed before.
            if (data == null)
            {
                return;
            }
            if (data.Length == 0)
            {
                return;
            }
            byte[] ba = new byte[2];
            Int16 sData;
            UInt16 uData;
            string s = string.Empty;
            
            // Control method, read before the threshold section because it decides whether the
            // five capacity thresholds at 258 to 262 are printed in ℃ (only for value 1) or in
            // bar.
            UInt16 nSetupControlType = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 263);
            // Holds the value at address 272, which the screw-model section below maps to CSH,
            // HS64, HS74 or HANBELL. Value 3 also switches the ECO and hot-gas percentage texts to
            // the 66 and 33 percent sets.
            UInt16 nSetupRun = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 272);

            #region Output
            // In each flag word, the byte at bitadr + 1 holds the first eight flags, tested with
            // masks 0x01 to 0x80. Word 207 carries the first eight output LEDs; words 208 and 209
            // carry the remaining outputs and the condenser fan outputs.
            int bitadr = Util.CalAddress.mGetConverterAddressPos(207);
            SetLEDForSystem(data[bitadr + 1], 0x01, imgOutputFan);
            SetLEDForSystem(data[bitadr + 1], 0x02, imgOutputSV);
            SetLEDForSystem(data[bitadr + 1], 0x04, imgOutputCMain);
            SetLEDForSystem(data[bitadr + 1], 0x08, imgOutputCY);
            SetLEDForSystem(data[bitadr + 1], 0x10, imgOutputCD);
            SetLEDForSystem(data[bitadr + 1], 0x20, imgOutput1);
            SetLEDForSystem(data[bitadr + 1], 0x40, imgOutput2);
            SetLEDForSystem(data[bitadr + 1], 0x80, imgOutput3);

            // Word 208 uses only the low seven bits of this byte; bit 0x80 has no LED.
            bitadr = Util.CalAddress.mGetConverterAddressPos(208);
            SetLEDForSystem(data[bitadr + 1], 0x01, imgOutput4);
            SetLEDForSystem(data[bitadr + 1], 0x02, imgOutputEconomizer);
            SetLEDForSystem(data[bitadr + 1], 0x04, imgOutputInjection);
            SetLEDForSystem(data[bitadr + 1], 0x08, imgOutputBypass);
            SetLEDForSystem(data[bitadr + 1], 0x10, imgOutputOilFan);
            SetLEDForSystem(data[bitadr + 1], 0x20, imgOutputOBCT);
            SetLEDForSystem(data[bitadr + 1], 0x40, imgOutputDefrost);

            bitadr = Util.CalAddress.mGetConverterAddressPos(209);
            // Word 209 drives the four condenser fan output LEDs from bits 0x01 to 0x08. The
            // condenser animation below tests the same four masks, but at raw byte 22.
            SetLEDForSystem(data[bitadr + 1], 0x01, imgOutputCF1);
            SetLEDForSystem(data[bitadr + 1], 0x02, imgOutputCF2);
            SetLEDForSystem(data[bitadr + 1], 0x04, imgOutputCF3);
            SetLEDForSystem(data[bitadr + 1], 0x08, imgOutputCF4);
            #endregion

            #region Animation
            // The animation reads the fixed byte offsets 18, 20 and 22 of the snapshot directly
            // instead of going through mGetConverterAddressPos, so these indexes have to be moved
            // by hand if the buffer layout changes. Each part is switched on when its bit is set
            // and off otherwise, on every update.
            if ((data[20] & 0x40) > 0)
            {
                UpdateAnimation(ani, "Defrost", true);
            }
            else
            {
                UpdateAnimation(ani, "Defrost", false);
            }

            if ((data[18] & 0x01) > 0)
            {
                UpdateAnimation(ani, "Evaporator", true);
            }
            else
            {
                UpdateAnimation(ani, "Evaporator", false);
            }

            if ((data[18] & 0x02) > 0)
            {
                UpdateAnimation(ani, "SolenoidValve", true);
            }
            else
            {
                UpdateAnimation(ani, "SolenoidValve", false);
            }

            // The compressor and its pipe animate together when any of bits 0x04, 0x08 or 0x10 of
            // byte 18 is set. For example, a byte value of 0x0A (0x08 plus the solenoid bit 0x02)
            // starts both.
            if (((data[18] & 0x04) > 0) || ((data[18] & 0x08) > 0) || ((data[18] & 0x10) > 0))
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Pipe", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Pipe", false);
            }

            // The condenser animates while any of the four low bits of byte 22 is set, so one
            // running fan out of four is enough. A byte of 0xF0 leaves it stopped.
            if (((data[22] & 0x01) > 0) || ((data[22] & 0x02) > 0) || ((data[22] & 0x04) > 0) || ((data[22] & 0x08) > 0))
            {
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Condensor", false);
            }
            #endregion

            #region Analog output
            // Analog outputs are printed as whole percent from signed words with no scaling, so a
            // raw 45 prints as 45%.
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
            s = string.Format("{0}%", sData);
            UpdateTextBlock(txtAO1, s);

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 214);
            s = string.Format("{0}%", sData);
            UpdateTextBlock(txtAO2, s);
            #endregion

            #region Current status
            // Live readings are signed tenths: the raw word times 0.1 is printed with one decimal,
            // so raw 235 shows 23.5bar and raw -12 shows -1.2. The ℃ readings below follow the
            // same rule.
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 217);
            s = string.Format("{0:F1}bar", sData * 0.1);
            UpdateTextBlock(curLP, s);

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 218);
            s = string.Format("{0:F1}bar", sData * 0.1);
            UpdateTextBlock(curHP, s);

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
            s = string.Format("{0:F1}bar", sData * 0.1);
            UpdateTextBlock(curOP, s);

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
            s = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(curTemp, s);

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 224);
            s = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(curDischarge, s);

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 225);
            s = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(curOil, s);

            // The defrost countdown is split over two words, minutes at 230 and seconds at 231,
            // and joined into one text. The defrost-cycle countdown right after it uses hours at
            // 232 and minutes at 233 in the same way. Both pairs are read with the IgnoreHighBit
            // helper.
            uData = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 230);
            s = string.Format("{0}{1}", uData, Res2Str("minute"));
            uData = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 231);
            s = string.Format("{0} {1}{2}", s, uData, Res2Str("sec"));
            UpdateTextBlock(txtDefrostRemainTime, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 232);
            s = string.Format("{0}{1}", uData, Res2Str("hours"));
            uData = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 233);
            s = string.Format("{0} {1}{2}", s, uData, Res2Str("minute"));
            UpdateTextBlock(txtDefrostCycleRemainTime, s);

            // The step and delay countdowns at 234 to 241 are plain unsigned seconds. They are
            // read with the full-width helper, unlike the split countdowns above.
            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 234);
            s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txtStartRemainTime, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 235);
            s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txt1StepRemainTime, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 236);
            s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txt2StepRemainTime, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 237);
            s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txt3StepRemainTime, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 238);
            s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txt4StepRemainTime, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 239);
            s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txtRestartRemainTime, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 240);
            s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txtStopDelayRemainTime, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 241);
            s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txtPowerReturnRemainTime, s);

            // Only bit 0x01 of word 242 is used. It lights the remote indicator through the
            // warning LED style rather than the system style used for the outputs.
            bitadr = Util.CalAddress.mGetConverterAddressPos(242);
            SetLEDForWarning(data[bitadr + 1], 0x01, imgSystemRemote);

            // Word 244 feeds the two clickable buttons and the cooling LED: bit 0x01 is the power
            // state and bit 0x02 is forced defrost. The MouseUp handlers send these same masks
            // back to address 244.
            bitadr = Util.CalAddress.mGetConverterAddressPos(244);
            SetImagePowerButton(imgPower, data[bitadr + 1], 0x01);
            SetImageDefrostButton(imgForcedDefrost, data[bitadr + 1], 0x02);
            SetLEDForSystem(data[bitadr + 1], 0x04, imgSystemCooling);

            // Warning word 245 uses all sixteen bits. The byte at bitadr + 1 holds the first eight
            // alarms and the byte at bitadr holds the next eight, so the same mask, such as 0x01,
            // means a different alarm in each byte.
            bitadr = Util.CalAddress.mGetConverterAddressPos(245);
            SetLEDForWarning(data[bitadr + 1], 0x01, imgWarnAirblow);
            SetLEDForWarning(data[bitadr + 1], 0x02, imgWarnComp);
            SetLEDForWarning(data[bitadr + 1], 0x04, imgWarnLPInput);
            SetLEDForWarning(data[bitadr + 1], 0x08, imgWarnHPInput);
            SetLEDForWarning(data[bitadr + 1], 0x10, imgWarnINT);
            SetLEDForWarning(data[bitadr + 1], 0x20, imgWarnOilFlow);
            SetLEDForWarning(data[bitadr + 1], 0x40, imgWarnOilLevel);
            SetLEDForWarning(data[bitadr + 1], 0x80, imgWarnOilDP);
            SetLEDForWarning(data[bitadr], 0x01, imgWarnReverse);
            SetLEDForWarning(data[bitadr], 0x02, imgWarnCF1);
            SetLEDForWarning(data[bitadr], 0x04, imgWarnCF2);
            SetLEDForWarning(data[bitadr], 0x08, imgWarnCF3);
            SetLEDForWarning(data[bitadr], 0x10, imgWarnCF4);
            SetLEDForWarning(data[bitadr], 0x20, imgWarnLPUnstable);
            SetLEDForWarning(data[bitadr], 0x40, imgWarnHP);
            SetLEDForWarning(data[bitadr], 0x80, imgWarnDP);

            // Word 246 uses the same two-byte split for sensor faults and temperature alarms. Bit
            // 0x10 of its byte at bitadr is skipped and has no LED.
            bitadr = Util.CalAddress.mGetConverterAddressPos(246);
            SetLEDForWarning(data[bitadr + 1], 0x01, imgWarnLPSensor);
            SetLEDForWarning(data[bitadr + 1], 0x02, imgWarnHPSensor);
            SetLEDForWarning(data[bitadr + 1], 0x04, imgWarnOPSensor);
            SetLEDForWarning(data[bitadr + 1], 0x08, imgWarnControlSensor);
            SetLEDForWarning(data[bitadr + 1], 0x10, imgWarnDischargeSensor);
            SetLEDForWarning(data[bitadr + 1], 0x20, imgWarnOilSensor);
            SetLEDForWarning(data[bitadr + 1], 0x40, imgWarnLPorMPSensor);
            SetLEDForWarning(data[bitadr + 1], 0x80, imgWarnHPOutdoor);
            SetLEDForWarning(data[bitadr], 0x01, imgWarnDischargeHighTemp);
            SetLEDForWarning(data[bitadr], 0x02, imgWarnOilFan);
            SetLEDForWarning(data[bitadr], 0x04, imgWarnLowTemp);
            SetLEDForWarning(data[bitadr], 0x08, imgWarnHighTemp);
            SetLEDForWarning(data[bitadr], 0x20, imgWarnWaterFlow);
            SetLEDForWarning(data[bitadr], 0x40, imgWarnSuperCooling);
            SetLEDForWarning(data[bitadr], 0x80, imgWarnMVP);
            #endregion

            #region Setup values
            // For these delays a raw 0 means the feature is off, so the unused text is shown
            // instead of 0 seconds. The matching click handlers offer 0 as their unused choice.
            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 248);
            if (uData == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txtSetupPowerReturn, s);
            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 249);
            if (uData == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txtSetupStopDelay, s);
            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 250);
            if (uData == 0) s = Res2Str("unused");
            else s = uData + Res2Str("sec");
            UpdateTextBlock(txtSetupCompDelay, s);
            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 251);
            if (uData == 0) s = Res2Str("unused");
            else s = uData + Res2Str("sec");
            UpdateTextBlock(txtSetupCompRestart, s);
            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 252);
            if (uData == 0) s = Res2Str("unused");
            else s = uData + Res2Str("sec");
            UpdateTextBlock(txtSetupCondensorFanDelay, s);
            // The ECO output word is signed and mixes codes with durations: -2 shows 100%, -1
            // shows a part-load percent, 0 shows unused, and any positive value is a time in
            // minutes, so raw 15 shows 15 minutes.
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 254);
            if (sData == -2) s = "100%";
            else if (sData == -1)
            {
                // The part-load code -1 reads 66% only when the screw model at 272 is 3, and 75%
                // for every other model. These are the same two item sets that
                // btnSetupECOOutput_Click offers.
                if (nSetupRun != 3) s = "75%";
                else s = "66%";
            }
            else if (sData == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", sData, Res2Str("minute"));
            UpdateTextBlock(txtSetupECOOutput, s);
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            s = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtSetupTemp, s);
            // The setpoint text is written to both the setup list and the live panel so the two
            // stay identical. The LP setpoint at 257 and the condenser fan HP at 267 are mirrored
            // the same way.
            UpdateTextBlock(curSetupTemp, s);
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            s = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtSetupTempDev, s);
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 257);
            s = string.Format("{0:F1}bar", sData * 0.1);
            UpdateTextBlock(txtSetupLP, s);
            UpdateTextBlock(curSetupLP, s);

            // The five capacity thresholds at 258 to 262 share one scale of tenths; only the unit
            // changes, ℃ when the control method is 1 and bar for any other value.
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 258);
            if (nSetupControlType == 1)
                s = string.Format("{0:F1}℃", sData * 0.1);
            else
                s = string.Format("{0:F1}bar", sData * 0.1);
            UpdateTextBlock(txtSetup50Run, s);
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 259);
            if (nSetupControlType == 1)
                s = string.Format("{0:F1}℃", sData * 0.1);
            else
                s = string.Format("{0:F1}bar", sData * 0.1);
            UpdateTextBlock(txtSetup75Stop, s);
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 260);
            if (nSetupControlType == 1)
                s = string.Format("{0:F1}℃", sData * 0.1);
            else
                s = string.Format("{0:F1}bar", sData * 0.1);
            UpdateTextBlock(txtSetup75Run, s);
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 261);
            if (nSetupControlType == 1)
                s = string.Format("{0:F1}℃", sData * 0.1);
            else
                s = string.Format("{0:F1}bar", sData * 0.1);
            UpdateTextBlock(txtSetup100Stop, s);
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 262);
            if (nSetupControlType == 1)
                s = string.Format("{0:F1}℃", sData * 0.1);
            else
                s = string.Format("{0:F1}bar", sData * 0.1);
            UpdateTextBlock(txtSetup100Run, s);
            // Each control method shows only the setpoint buttons it uses: pressure shows the LP
            // button, temperature shows the temperature button, and the combined method shows all
            // three. The method is also cached in mControlType for the stop-type section.
            if (nSetupControlType == 0)
            {
                s = Res2Str("pressure");

                ShowControl(btnSetupTemp, false);
                ShowControl(btnSetupTempDev, false);
                ShowControl(btnSetupLP, true);
                mControlType = CONTROL_TYPE.PRESSURE;
            }
            else if (nSetupControlType == 1)
            {
                s = Res2Str("temper");

                ShowControl(btnSetupTemp, true);
                ShowControl(btnSetupTempDev, false);
                ShowControl(btnSetupLP, false);
                mControlType = CONTROL_TYPE.TEMPERATURE;
            }
            else if (nSetupControlType == 2)
            {
                s = Res2Str("temper_pressure");

                ShowControl(btnSetupTemp, true);
                ShowControl(btnSetupTempDev, true);
                ShowControl(btnSetupLP, true);
                mControlType = CONTROL_TYPE.TEMP_PRESS;
            }
            UpdateTextBlock(txtSetupControlType, s);

            // Airblow type: 0 is manual and 1 is auto. Other values show the literal unknown
            // instead of a looked-up text, the same fallback most selectors below use.
            uData = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 264);
            if (uData == 0) s = Res2Str("manual");
            else if (uData == 1) s = Res2Str("auto");
            else s = "unknown";
            UpdateTextBlock(txtSetupAirblowType, s);

            // Condenser fan steps: 0 shows unused, and any other count is printed with the step
            // unit, so raw 3 reads as 3 steps.
            uData = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 265);
            if (uData == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", uData, Res2Str("step"));
            UpdateTextBlock(txtSetupCondensorFanStep, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 266);
            if (uData == 0) s = Res2Str("sequencial");
            else if (uData == 1) s = Res2Str("runtime");
            else s = "unknown";
            UpdateTextBlock(txtSetupCondensorFanSwitching, s);

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 267);
            s = string.Format("{0:F1}bar", sData * 0.1);
            UpdateTextBlock(txtSetupCondensorFanHP, s);
            UpdateTextBlock(curSetupHP, s);

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 268);
            s = string.Format("{0:F1}bar", sData * 0.1);
            UpdateTextBlock(txtSetupCondensorFanHPDev, s);

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 270);
            s = string.Format("{0:F1}A", sData * 0.1);
            UpdateTextBlock(txtSetupCurrentInput, s);

            // The run type renames three things at once: the product label, the alarm input title
            // shown in the contact section, and the name kept in di1AlarmName for the alarm
            // dialog. Value 0 uses the fan texts and value 1 the pump texts.
            uData = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 271);
            if (uData == 0)
            {
                UpdateTextBlock(txtSetupRunType, Res2Str("unit_cooler"));
                UpdateTextBlock(txtCPFanTitle, Res2Str("fan"));
                di1AlarmName = Res2Str("fan_alarm");
                UpdateTextBlock(txtDI1AlarmName, di1AlarmName);
            }
            else if (uData == 1)
            {
                UpdateTextBlock(txtSetupRunType, Res2Str("chiller"));
                UpdateTextBlock(txtCPFanTitle, Res2Str("pump"));
                di1AlarmName = Res2Str("pump_alarm");
                UpdateTextBlock(txtDI1AlarmName, di1AlarmName);
            }

            // The model text and mScrewType are set together so that the label block right after
            // and the step text further down both see the model from this same snapshot.
            if (nSetupRun == 0)
            {
                s = "CSH";
                mScrewType = SCREW_MODEL.CSH;
            }
            else if (nSetupRun == 1)
            {
                s = "HS64";
                mScrewType = SCREW_MODEL.HS64;
            }
            else if (nSetupRun == 2)
            {
                s = "HS74";
                mScrewType = SCREW_MODEL.HS74;
            }
            else if (nSetupRun == 3)
            {
                s = Res2Str("hanbell");
                mScrewType = SCREW_MODEL.HANBELL;
            }
            else
            {
                s = "unknown";
                mScrewType = SCREW_MODEL.NONE;
            }
            // HANBELL units label outputs 1 to 4 as solenoid valves at 33, 66 and 100 percent, and
            // three threshold captions and the run-time button switch to the 33 and 66 percent
            // texts. Other models use the CR 25 to 100 percent labels and the standard captions.
            if (mScrewType == SCREW_MODEL.HANBELL)
            {
                UpdateTextBlock(txtOutput1, "SV1-NC");
                UpdateTextBlock(txtOutput2, "SV2-33%");
                UpdateTextBlock(txtOutput3, "SV3-66%");
                UpdateTextBlock(txtOutput4, "SV4-100%");
                UpdateTextBlock(txtSetup50or10Run,string.Format("33% {0}",Res2Str("run")));
                UpdateTextBlock(txtSetup75or50Stop, string.Format("66% {0}", Res2Str("run")));
                UpdateTextBlock(txtSetup75or50Run, string.Format("66% {0}", Res2Str("run")));
                UpdateTextBlock(btnSetup50RunTimeName, string.Format("33% {0}", Res2Str("run")));
            }
            else
            {
                UpdateTextBlock(txtOutput1, "CR1-25%");
                UpdateTextBlock(txtOutput2, "CR2-50%");
                UpdateTextBlock(txtOutput3, "CR3-75%");
                UpdateTextBlock(txtOutput4, "CR4-100%");
                UpdateTextBlock(txtSetup50or10Run, Res2Str("fifty_percent_run"));
                UpdateTextBlock(txtSetup75or50Stop, Res2Str("seventy_five_percent_stop"));
                UpdateTextBlock(txtSetup75or50Run, Res2Str("seventy_five_percent_run"));
                UpdateTextBlock(btnSetup50RunTimeName, Res2Str("fifty_percent_run"));
            }
            UpdateTextBlock(txtSetupScrewType, s);


            // The current step at 243 runs from 0 to 5, and the fixed step texts differ by model.
            // For HANBELL, steps 3 to 5 read 33, 66 and 100 percent; for other models, steps 2 to
            // 5 read 25, 50, 75 and 100 percent. The text goes to both step displays.
            uData = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 243);
            if (mScrewType == SCREW_MODEL.HANBELL)
            {
                if (uData == 0) s = "정지단계";
                else if (uData == 1) s = "스타트단계";
                else if (uData == 2) s = "기동단계";
                else if (uData == 3) s = "33%단계";
                else if (uData == 4) s = "66%단계";
                else if (uData == 5) s = "100%단계";
            }
            else
            {
                if (uData == 0) s = "정지단계";
                else if (uData == 1) s = "스타트단계";
                else if (uData == 2) s = "25%단계";
                else if (uData == 3) s = "50%단계";
                else if (uData == 4) s = "75%단계";
                else if (uData == 5) s = "100%단계";
            }
            UpdateTextBlock(txtCurStep, s);
            UpdateTextBlock(txtStep, s);
            
            // Compressor start type: 0 and 1 map to the two start-type texts, and other values
            // show unknown.
            uData = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);
            if (uData == 0) s = Res2Str("yd_type");
            else if (uData == 1) s = Res2Str("pw_type");
            else s = "unknown";
            UpdateTextBlock(txtSetupCompType, s);

            // The Y-delta delay is stored in tenths of a second, so raw 25 shows 2.5 seconds and
            // raw 0 shows unused. btnSetupYDDelay_Click writes this address with scale 10 to
            // match.
            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 274);
            if (uData == 0) s = Res2Str("unused");
            else s = string.Format("{0:F1}{1}", uData * 0.1, Res2Str("sec"));
            UpdateTextBlock(txtSetupYDDelay, s);

            // Step mode uses fixed texts for 0 and 1 and shows unknown for any other value.
            uData = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 275);
            if (uData == 0) s = "1단계";
            else if (uData == 1) s = "3단계";
            else s = "unknown";
            UpdateTextBlock(txtSetupStep, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 276);
            if (uData == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", uData, Res2Str("minute"));
            UpdateTextBlock(txtSetup50RunTime, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 277);
            if (uData == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txtSetupStartTime, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 278);
            if (uData == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txtSetup1StepDelay, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 279);
            if (uData == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txtSetup2StepDelay, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 280);
            if (uData == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txtSetup3StepDelay, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 281);
            if (uData == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txtSetup4StepDelay, s);

            // The compressor stop temperature treats raw 0 as unused, so 0.0 ℃ itself is never
            // shown. Its handler accepts 0.1 to 150.0 ℃.
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 282);
            if (sData == 0) s = Res2Str("unused");
            else s = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtSetupCompStop, s);

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 283);
            s = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtSetupInjectionOutputTemp, s);

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 284);
            s = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtSetupInjectionStopDev, s);

            // Injection output selector: 0 is unused, 1 and 2 are the two modes, and other values
            // show unknown. The handler writes the same three codes to address 285.
            uData = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 285);
            if (uData == 0) s = Res2Str("unused");
            else if (uData == 1) s = Res2Str("hours");
            else if (uData == 2) s = Res2Str("temper");
            else s = "unknown";
            UpdateTextBlock(txtSetupInjectionOutput, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 286);
            s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txtSetupInjectionDelay, s);

            // Word 287 holds one contact-polarity bit per input: a set bit shows N.C and a clear
            // bit shows N.O. It uses the same two-byte split as the warning words, with the byte
            // at bitadr + 1 for the first eight inputs.
            bitadr = Util.CalAddress.mGetConverterAddressPos(287);
            UpdateTextBlock(txtCPFan, ((data[bitadr + 1] & 0x01) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPComp, ((data[bitadr + 1] & 0x02) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPLP, ((data[bitadr + 1] & 0x04) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPHP, ((data[bitadr + 1] & 0x08) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPINT, ((data[bitadr + 1] & 0x10) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPOilFlow, ((data[bitadr + 1] & 0x20) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPOilLevel, ((data[bitadr + 1] & 0x40) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPOilDP, ((data[bitadr + 1] & 0x80) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPOilFan, ((data[bitadr] & 0x01) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPRP, ((data[bitadr] & 0x02) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPDefrosting, ((data[bitadr] & 0x04) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPRemote, ((data[bitadr] & 0x08) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPCF1, ((data[bitadr] & 0x10) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPCF2, ((data[bitadr] & 0x20) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPCF3, ((data[bitadr] & 0x40) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPCF4, ((data[bitadr] & 0x80) > 0) ? "N.C" : "N.O");

            // Word 288 adds the water flow and supercooling inputs in its two lowest bits.
            bitadr = Util.CalAddress.mGetConverterAddressPos(288);
            UpdateTextBlock(txtCPWF, ((data[bitadr + 1] & 0x01) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPSuperCooling, ((data[bitadr + 1] & 0x02) > 0) ? "N.C" : "N.O");

            // The alarm delays at 289 to 306 are whole seconds with 0 meaning unused. Each one has
            // a click handler that writes the same address with scale 1.
            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 289);
            if (uData == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnAirblow, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 290);
            if (uData == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnComp, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 291);
            if (uData == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnLPInput, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 292);
            if (uData == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnHPInput, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 293);
            if (uData == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnINT, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 294);
            if (uData == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnOilFlow, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 295);
            if (uData == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnOilLevel, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 296);
            if (uData == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnOilDP, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 297);
            if (uData == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnOilFan, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 298);
            if (uData == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnReverse, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 299);
            if (uData == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnDefrost, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 300);
            if (uData == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnRemote, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 301);
            if (uData == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnCondensorFan1, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 302);
            if (uData == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnCondensorFan2, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 303);
            if (uData == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnCondensorFan3, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 304);
            if (uData == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnCondensorFan4, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 305);
            if (uData == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnWaterFlow, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 306);
            if (uData == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnSuperCooling, s);

            // The LP unstable alarm at 307 is a count, not a time, so it takes the count unit; its
            // handler allows 1 to 20.
            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 307);
            if (uData == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", uData, Res2Str("count"));
            UpdateTextBlock(txtSetupWarnLPUnstable, s);

            // The differential pressure alarm is in tenths of a bar, with 0 as unused. Its delay
            // at 309 is printed as plain seconds and has no unused case.
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 308);
            if (sData == 0) s = Res2Str("unused");
            else s = string.Format("{0:F1}bar", sData * 0.1);
            UpdateTextBlock(txtSetupWarnDP, s);

            
            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 309);//DP경보시간
            s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnDPDelay, s);

            // The high and low temperature alarms use raw -451 rather than 0 as their unused
            // marker, because 0.0 ℃ is a valid limit. Any other raw value is tenths; without the
            // check, -451 would read -45.1 ℃.
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 310);//고온경보
            if (sData == -451) s = Res2Str("unused");
            else s = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtSetupWarnHighTemp, s);

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 311);
            if (sData == -451) s = Res2Str("unused");
            else s = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtSetupWarnLowTemp, s);

            // Each sensor-use flag at 312 to 317 sets its text and collapses or restores the
            // matching live-reading row, so an unused sensor's reading disappears from the live
            // panel.
            uData = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 312);
            if (uData == 0)
            {
                s = Res2Str("unused");
                ShowGrid(rdLP, false);
            }
            else if (uData == 1)
            {
                s = Res2Str("used");
                ShowGrid(rdLP, true);
            }
            UpdateTextBlock(txtSetupLPSensor, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 313);
            if (uData == 0)
            {
                s = Res2Str("unused");
                ShowGrid(rdHP, false);
            }
            else if (uData == 1)
            {
                s = Res2Str("used");
                ShowGrid(rdHP, true);
            }
            UpdateTextBlock(txtSetupHPSensor, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 314);
            if (uData == 0)
            {
                s = Res2Str("unused");
                ShowGrid(rdOP, false);
            }
            else if (uData == 1)
            {
                s = Res2Str("used");
                ShowGrid(rdOP, true);
            }
            UpdateTextBlock(txtSetupOPSensor, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 315);
            if (uData == 0)
            {
                s = Res2Str("unused");
                ShowGrid(rdTemp, false);
            }
            else if (uData == 1)
            {
                s = Res2Str("used");
                ShowGrid(rdTemp, true);
            }
            UpdateTextBlock(txtSetupControlSensor, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 316);
            if (uData == 0)
            {
                s = Res2Str("unused");
                ShowGrid(rdDischarge, false);
            }
            else if (uData == 1)
            {
                s = Res2Str("used");
                ShowGrid(rdDischarge, true);
            }
            UpdateTextBlock(txtSetupDischargeSensor, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 317);
            if (uData == 0)
            {
                s = Res2Str("unused");
                ShowGrid(rdOil, false);
            }
            else if (uData == 1)
            {
                s = Res2Str("used");
                ShowGrid(rdOil, true);
            }
            UpdateTextBlock(txtSetupOilSensor, s);

            // The AI7 type sets the labels in three places and a unit suffix in ss: current uses
            // A, the three temperature types use ℃, and unused leaves the suffix empty. The live
            // reading at 226 and the calibration at 326 are then printed in tenths with that
            // suffix.
            uData = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 318);
            string ss = "";
            if (uData == 0)
            {
                s = Res2Str("unused");
                ShowGrid(rdAI7, false);
                ss = "";
                UpdateTextBlock(txtAlarAI7, Res2Str("unused"));
            }
            else if (uData == 1)
            {
                s = Res2Str("current");
                ShowGrid(rdAI7, true);
                ss = "A";
                UpdateTextBlock(txtAlarAI7, Res2Str("current_sensor"));
            }
            else if (uData == 2)
            {
                s = Res2Str("inhale_temp");
                ShowGrid(rdAI7, true);
                ss = "℃";
                UpdateTextBlock(txtAlarAI7, Res2Str("inhale_temp_sensor"));
            }
            else if (uData == 3)
            {
                s = Res2Str("inlet_temper");
                ShowGrid(rdAI7, true);
                ss = "℃";
                UpdateTextBlock(txtAlarAI7, Res2Str("inlet_temper_sensor"));
            }
            else if(uData == 4)
            {
                s = Res2Str("outlet_temper");
                ShowGrid(rdAI7, true);
                ss = "℃";
                UpdateTextBlock(txtAlarAI7, Res2Str("outlet_temper_sensor"));
            }
            UpdateTextBlock(txtSetupAI7Sensor, s);
            UpdateTextBlock(mainAI7, s);
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 226);
            s = string.Format("{0:F1}{1}", sData * 0.1, ss);
            UpdateTextBlock(curAI7, s);
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 326);
            s = string.Format("{0:F1}{1}", sData * 0.1, ss);
            UpdateTextBlock(txtSetupAI7Cal, s);

            // AI8 repeats the AI7 logic on its own addresses (319 for the type, 227 for the
            // reading, 327 for the calibration) and overwrites ss with its own unit before using
            // it.
            uData = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 319);
            if (uData == 0)
            {
                s = Res2Str("unused");
                ShowGrid(rdAI8, false);
                ss = "";
                UpdateTextBlock(txtAlarAI8, Res2Str("unused"));
            }
            else if (uData == 1)
            {
                s = Res2Str("current");
                ShowGrid(rdAI8, true);
                ss = "A";
                UpdateTextBlock(txtAlarAI8, Res2Str("current_sensor"));
            }
            else if (uData == 2)
            {
                s = Res2Str("inhale_temp");
                ShowGrid(rdAI8, true);
                ss = "℃";
                UpdateTextBlock(txtAlarAI8, Res2Str("inhale_temp_sensor"));
            }
            else if (uData == 3)
            {
                s = Res2Str("inlet_temper");
                ShowGrid(rdAI8, true);
                ss = "℃";
                UpdateTextBlock(txtAlarAI8, Res2Str("inlet_temper_sensor"));
            }
            else if (uData == 4)
            {
                s = Res2Str("outlet_temper");
                ShowGrid(rdAI8, true);
                ss = "℃";
                UpdateTextBlock(txtAlarAI8, Res2Str("outlet_temper_sensor"));
            }
            UpdateTextBlock(txtSetupAI8Sensor, s);
            UpdateTextBlock(mainAI8, s);
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 227);
            s = string.Format("{0:F1}{1}", sData * 0.1, ss);
            UpdateTextBlock(curAI8, s);
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 327);
            s = string.Format("{0:F1}{1}", sData * 0.1, ss);
            UpdateTextBlock(txtSetupAI8Cal, s);
            
            // Calibration offsets at 320 to 325 are signed tenths, in bar for the three pressure
            // sensors and in ℃ for the three temperature sensors. Their handlers limit them to
            // -9.9 to 9.9.
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 320);
            s = string.Format("{0:F1}bar", sData * 0.1);
            UpdateTextBlock(txtSetupLPCal, s);

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 321);
            s = string.Format("{0:F1}bar", sData * 0.1);
            UpdateTextBlock(txtSetupHPCal, s);

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 322);
            s = string.Format("{0:F1}bar", sData * 0.1);
            UpdateTextBlock(txtSetupOPCal, s);

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 323);
            s = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtSetupControlTempCal, s);

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 324);
            s = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtSetupDischargeTempCal, s);

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 325);
            s = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtSetupOilTempCal, s);

            // The defrost type and defrost trigger selectors are read with the full-width helper;
            // values above 3 show unknown.
            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 328);
            if (uData == 0) s = Res2Str("unused");
            else if (uData == 1) s = Res2Str("heater");
            else if (uData == 2) s = Res2Str("natural");
            else if (uData == 3) s = Res2Str("hotgas");
            else s = "unknown";
            UpdateTextBlock(txtSetupDefrostType, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 329);
            if (uData == 0) s = Res2Str("cycle");
            else if (uData == 1) s = Res2Str("input");
            else if (uData == 2) s = Res2Str("cycle_count");
            else if (uData == 3) s = Res2Str("comp_run_time");
            else s = "unknown";
            UpdateTextBlock(txtSetupDefrostRun, s);

            // Defrost cycle, duration and count have no unused case and are printed as hours,
            // minutes and a count.
            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 330);
            s = string.Format("{0}{1}", uData, Res2Str("hours"));
            UpdateTextBlock(txtSetupDefrostCycle, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 331);
            s = string.Format("{0}{1}", uData, Res2Str("minute"));
            UpdateTextBlock(txtSetupDefrostTime, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 332);
            s = string.Format("{0}{1}", uData, Res2Str("count"));
            UpdateTextBlock(txtSetupDefrostCount, s);

            // The post-defrost delays at 353 to 355 are minutes with 0 meaning unused, matching
            // the single-matched-value handlers near the end of the file.
            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 353);
            if (uData == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", uData, Res2Str("minute"));
            UpdateTextBlock(txtSetupAfterAirblowDelay, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 354);
            if (uData == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", uData, Res2Str("minute"));
            UpdateTextBlock(txtSetupAfterCoolingDelay, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 355);
            if (uData == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", uData, Res2Str("minute"));
            UpdateTextBlock(txtSetupAfterHighTemp, s);

            // The oil fan and OBCT temperatures and their deviations at 356 to 359 are tenths of a
            // degree with no unused marker.
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 356);
            s = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtSetupOilFanTemp, s);

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 357);
            s = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtSetupOilFanTempDev, s);

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 358);
            s = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtSetupOBCTTemp, s);

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 359);
            s = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtSetupOBCTTempDev, s);

            // Accumulated run times at 364 to 369 are whole hours read as unsigned words, so one
            // counter can show up to 65535 hours.
            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 364);
            s = string.Format("{0}{1}", uData, Res2Str("hours"));
            UpdateTextBlock(txtAccumTimeAirblow, s);
            
            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 365);
            s = string.Format("{0}{1}", uData, Res2Str("hours"));
            UpdateTextBlock(txtAccumTimeComp, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 366);
            s = string.Format("{0}{1}", uData, Res2Str("hours"));
            UpdateTextBlock(txtAccumTimeCondensorFan1, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 367);
            s = string.Format("{0}{1}", uData, Res2Str("hours"));
            UpdateTextBlock(txtAccumTimeCondensorFan2, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 368);
            s = string.Format("{0}{1}", uData, Res2Str("hours"));
            UpdateTextBlock(txtAccumTimeCondensorFan3, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 369);
            s = string.Format("{0}{1}", uData, Res2Str("hours"));
            UpdateTextBlock(txtAccumTimeCondensorFan4, s);

            // Each analog output picks its source: 0 is the control temperature, 1 is LP and 2 is
            // HP.
            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 374);
            if (uData == 0) s = Res2Str("control_temper");
            else if (uData == 1) s = "LP";
            else if (uData == 2) s = "HP";
            else s = "unknown";
            UpdateTextBlock(txtSetupAO1, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 375);
            if (uData == 0) s = Res2Str("control_temper");
            else if (uData == 1) s = "LP";
            else if (uData == 2) s = "HP";
            else s = "unknown";
            UpdateTextBlock(txtSetupAO2, s);

            // Recording limits: the temperatures are at 382 and 383, and the pressures at 384
            // (lower) and 385 (upper), all in tenths.
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 382);
            s = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtSetupTempUpperLimit, s);

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 383);
            s = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtSetupTempLowerLimit, s);

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 384);
            s = string.Format("{0:F1}bar", sData * 0.1);
            UpdateTextBlock(txtSetupPressureLowerLimit, s);

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 385);
            s = string.Format("{0:F1}bar", sData * 0.1);
            UpdateTextBlock(txtSetupPressureUpperLimit, s);

            // The control sensor accumulation at 386 is a whole number printed with the times
            // unit.
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 386);
            s = string.Format("{0}{1}", sData, Res2Str("times"));
            UpdateTextBlock(txtSetupControlSensorAccm, s);

            // The HP alarm at 390 is in tenths of a bar and has no unused case, unlike most alarms
            // here.
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 390);
            s = string.Format("{0:F1}bar", sData * 0.1);
            UpdateTextBlock(txtSetupWarnHP, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 391);
            if (uData == 0) s = Res2Str("unused");
            else s = string.Format("{0}{1}", uData, Res2Str("sec"));
            UpdateTextBlock(txtSetupStopAfterStart, s);

            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 392);
            if (uData == 0) s = Res2Str("unused");
            else if (uData == 1) s = Res2Str("used");
            else s = "unknown";
            UpdateTextBlock(txtSetupHotGasLSV, s);

            // The hot-gas compressor step labels depend on the screw model from 272. Model 3 shows
            // 33 and 66 percent for codes 1 and 2, and every other model shows 50 and 75 percent;
            // code 3 is 100 percent for all models.
            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 393);
            if (nSetupRun != 3)
            {
                if (uData == 0) s = Res2Str("unused");
                else if (uData == 1) s = "50%";
                else if (uData == 2) s = "75%";
                else if (uData == 3) s = "100%";
                else s = "unknown";
            }
            else
            {
                if (uData == 0) s = Res2Str("unused");
                else if (uData == 1) s = "33%";
                else if (uData == 2) s = "66%";
                else if (uData == 3) s = "100%";
                else s = "unknown";
            }
            UpdateTextBlock(txtSetupHotGasComp, s);

            //DI6
            uData = Util.CalAddress.mGetConverterAddrToUInt16(data, 396);
            // DI6 at 396 decides what the oil flow input means. Value 0 keeps the oil flow texts,
            // and value 1 relabels both the input title and its alarm text as MPV.
            // btnSetupWarnOilFlow_Click reads the same setting to title its dialog.
            if (uData == 0)
            {
                UpdateTextBlock(txtSetupDI6, "OFS");
                UpdateTextBlock(txtCPOilFlowTitle, Res2Str("oil_flow"));
                UpdateTextBlock(txtSetupWarnOilFlowText, Res2Str("oil_flow_alarm"));
            }
            else if (uData == 1)
            {
                UpdateTextBlock(txtSetupDI6, "MPV");
                UpdateTextBlock(txtCPOilFlowTitle, "MPV");
                UpdateTextBlock(txtSetupWarnOilFlowText, "MPV");
            }

            // The schedule chart is refreshed only while its window is open. It gets the current
            // time from raw bytes 4 and 6 and the ten defrost slots from the words starting at
            // address 333.
            if(defrostScheduleWnd != null)
            {
                defrostScheduleWnd.scheduleChart.SetCurrentTime(data[4], data[6]);
                // bitadr points at the second byte of address 333, so slot n reads its first value
                // at bitadr + 2(n-1) and its second value 20 bytes further on. That matches the
                // ten-address gap between 333 and 343 that SetDefrostTimeForDWController writes;
                // for slot 3 the reads are bitadr + 4 and bitadr + 24.
                bitadr = Util.CalAddress.mGetConverterAddressPos(333) + 1;
                // Each slot also receives raw byte 266 of the snapshot as its third argument, the
                // same byte for all ten slots.
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, data[bitadr], data[bitadr + 20], data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, data[bitadr + 2], data[bitadr + 22], data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, data[bitadr + 4], data[bitadr + 24], data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, data[bitadr + 6], data[bitadr + 26], data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, data[bitadr + 8], data[bitadr + 28], data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, data[bitadr + 10], data[bitadr + 30], data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, data[bitadr + 12], data[bitadr + 32], data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, data[bitadr + 14], data[bitadr + 34], data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, data[bitadr + 16], data[bitadr + 36], data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(10, data[bitadr + 18], data[bitadr + 38], data[266]);
            }

            // The oil high temperature alarm uses -1 as its unused marker, so raw -1 is never
            // shown as -0.1 ℃. Its deviation at 398 has no such case.
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 397);
            if (sData == -1) s = Res2Str("unused");
            else s = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtSetupWarnOilHighTemper, s);

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 398);
            s = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtSetupWarnOilHighTemperDev, s);

            //UNload운전 중지(정지) 방식  
            uData = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 399);

            // The stop type at 399 is labelled according to mControlType, cached earlier in this
            // same update. Temperature control shows the temperature-based options, and any other
            // method shows the pressure-based ones. btnSetupStopType_Click makes the same choice
            // from recent_data[63].
            if (mControlType == CONTROL_TYPE.TEMPERATURE)
            {
                switch (uData)
                {
                    case 0: UpdateTextBlock(txtSetupStopType, Res2Str("time")); break;
                    case 1: UpdateTextBlock(txtSetupStopType, Res2Str("temper")); break;
                    case 2: UpdateTextBlock(txtSetupStopType, Res2Str("time_temp")); break;
                    default: UpdateTextBlock(txtSetupStopType, "unknown"); break;
                }
            }
            else
            {
                switch (uData)
                {
                    case 0: UpdateTextBlock(txtSetupStopType, Res2Str("time")); break;
                    case 1: UpdateTextBlock(txtSetupStopType, Res2Str("pressure")); break;
                    case 2: UpdateTextBlock(txtSetupStopType, Res2Str("time_press")); break;
                    default: UpdateTextBlock(txtSetupStopType, "unknown"); break;
                }
            }

            //냉온 운전
            uData = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 400);
            // The operation mode at 400 also renames the defrost output LED: cooling calls it
            // defrosting and heating calls it heater.
            switch(uData)
            {
                case 0:
                    UpdateTextBlock(txtSetupOperationMode, Res2Str("cooling"));
                    UpdateTextBlock(txtOutputDefrost, Res2Str("defrosting"));
                    break;
                case 1:
                    UpdateTextBlock(txtSetupOperationMode, Res2Str("heating"));
                    UpdateTextBlock(txtOutputDefrost, Res2Str("heater"));
                    break;
                default:
                    UpdateTextBlock(txtSetupOperationMode, "unknown");
                    UpdateTextBlock(txtOutputDefrost, "unknown");
                    break;
            }

            #endregion            
        }

        /// <summary>
        /// Writes the power bit of address 244. This handler and the forced-defrost one are the
        /// only ones that stop with an error box when no controller is assigned.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // recent_data[44], which by this file's indexing is address 244, is passed with mask
            // 0x01. That is the same bit UpdateUI reads from this word as the power state.
            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // Works like the power handler but uses mask 0x02, the bit UpdateUI shows on the
            // forced-defrost button.
            SetupChangeDefrostValue(244, (ushort)controller.recent_data[44], 2);
        }

        /// <summary>
        /// Opens the temperature setpoint dialog for address 255 with scale 10. Under temperature
        /// control (1) the upper bound is one tenth below the 50 percent run threshold at 258;
        /// under the combined method (2) it is a fixed 100. Pressure control opens nothing.
        /// </summary>
        private void btnSetupTemp_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[63] == 1)
            {
                // Example: a raw threshold of 50 in recent_data[58] gives an upper bound of (50 -
                // 1) × 0.1 = 4.9 ℃, and the range text reads -45.0~4.9.
                string s = Range2Str(string.Format("-45.0~{0:F1}", (controller.recent_data[58] - 1) * 0.1), "℃");
                this.SetupControllerValue(Res2Str("set_temp"), txtSetupTemp.Text, "℃", 255, 10, s, -50, (controller.recent_data[58] - 1) * 0.1);
            }
            else if (controller.recent_data[63] == 2)
                this.SetupControllerValue(Res2Str("set_temp"), txtSetupTemp.Text, "℃", 255, 10, Range2Str("-45.0~100.0", "℃"), -50, 100);
        }

        /// <summary>
        /// The temperature deviation at 256 accepts 0.1 to 9.9 ℃ whatever the control method.
        /// </summary>
        private void btnSetupTempDev_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(Res2Str("temper_dev"), txtSetupTempDev.Text, "℃", 256, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        /// <summary>
        /// The LP setpoint at 257 is editable only under pressure (0) or combined (2) control. Its
        /// upper bound stays one tenth below the 50 percent run threshold, so LP cannot reach that
        /// threshold.
        /// </summary>
        private void btnSetupLP_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[63] == 0 || controller.recent_data[63] == 2)
            {
                string s = Range2Str(string.Format("-1.0~{0:F1}", (controller.recent_data[58] - 1) * 0.1), "bar");
                this.SetupControllerValue(Res2Str("lp_set"), txtSetupLP.Text, "bar", 257, 10, s, -1, (controller.recent_data[58] - 1) * 0.1);
            }
        }

        /// <summary>
        /// The five capacity thresholds form a chain in which each dialog takes its limits from its
        /// neighbours' cached raw tenths. Here the 50 percent run value at 258 must be at least one
        /// tenth above the LP setpoint (recent_data[57] + 1) under pressure control, or above the
        /// temperature setpoint (recent_data[55] + 1) under temperature control. It can be at most
        /// the 75 percent stop value in recent_data[59].
        /// </summary>
        private void btnSetup50Run_Click(object sender, RoutedEventArgs e)
        {
            string s;
            if (controller.recent_data[63] == 0 || controller.recent_data[63] == 2)
            {
                s = Range2Str(String.Format("{0:F1}~{1:F1}", controller.recent_data[57] * 0.1, controller.recent_data[59] * 0.1), "bar");
                this.SetupControllerValue(Res2Str("fifty_percent_run"), txtSetup50Run.Text, "bar", 258, 10, s, (controller.recent_data[57] + 1) * 0.1, controller.recent_data[59] * 0.1);
            }
            else if (controller.recent_data[63] == 1)
            {
                s = Range2Str(String.Format("{0:F1}~{1:F1}", controller.recent_data[55] * 0.1, controller.recent_data[59] * 0.1), "℃");
                this.SetupControllerValue(Res2Str("fifty_percent_run"), txtSetup50Run.Text, "℃", 258, 10, s, (controller.recent_data[55] + 1) * 0.1, controller.recent_data[59] * 0.1);
            }
        }

        /// <summary>
        /// The 75 percent stop value at 259 may range from the 50 percent run value up to one tenth
        /// below the 75 percent run value. The same raw neighbours are used for both units.
        /// </summary>
        private void btnSetup75Stop_Click(object sender, RoutedEventArgs e)
        {
            string s;
            if (controller.recent_data[63] == 0 || controller.recent_data[63] == 2)
            {
                s = Range2Str(String.Format("{0:F1}~{1:F1}", controller.recent_data[58] * 0.1, controller.recent_data[60] * 0.1), "bar");
                this.SetupControllerValue(Res2Str("seventy_five_percent_stop"), txtSetup75Stop.Text, "bar", 259, 10, s, controller.recent_data[58] * 0.1, (controller.recent_data[60] - 1) * 0.1);
            }
            else if (controller.recent_data[63] == 1)
            {
                s = Range2Str(String.Format("{0:F1}~{1:F1}", controller.recent_data[58] * 0.1, controller.recent_data[60] * 0.1), "℃");
                this.SetupControllerValue(Res2Str("seventy_five_percent_stop"), txtSetup75Stop.Text, "℃", 259, 10, s, controller.recent_data[58] * 0.1, (controller.recent_data[60] - 1) * 0.1);
            }
        }

        /// <summary>
        /// The 75 percent run value at 260 must be at least one tenth above the 75 percent stop
        /// value and at most the 100 percent stop value. With raw neighbours 35 and 50, the dialog
        /// allows 3.6 to 5.0.
        /// </summary>
        private void btnSetup75Run_Click(object sender, RoutedEventArgs e)
        {
            string s;
            if (controller.recent_data[63] == 0 || controller.recent_data[63] == 2)
            {
                s = Range2Str(String.Format("{0:F1}~{1:F1}", (controller.recent_data[59] + 1) * 0.1, controller.recent_data[61] * 0.1), "bar");
                this.SetupControllerValue(Res2Str("seventy_five_percent_run"), txtSetup75Run.Text, "bar", 260, 10, s, (controller.recent_data[59] + 1) * 0.1, controller.recent_data[61] * 0.1);
            }
            else if (controller.recent_data[63] == 1)
            {
                s = Range2Str(String.Format("{0:F1}~{1:F1}", (controller.recent_data[59] + 1) * 0.1, controller.recent_data[61] * 0.1), "℃");
                this.SetupControllerValue(Res2Str("seventy_five_percent_run"), txtSetup75Run.Text, "℃", 260, 10, s, (controller.recent_data[59] + 1) * 0.1, controller.recent_data[61] * 0.1);
            }
        }

        /// <summary>
        /// The 100 percent stop value at 261 may range from the 75 percent run value up to one
        /// tenth below the 100 percent run value.
        /// </summary>
        private void btnSetup100Stop_Click(object sender, RoutedEventArgs e)
        {
            string s;
            if (controller.recent_data[63] == 0 || controller.recent_data[63] == 2)
            {
                s = Range2Str(String.Format("{0:F1}~{1:F1}", controller.recent_data[60] * 0.1, (controller.recent_data[62] - 1) * 0.1), "bar");
                this.SetupControllerValue(Res2Str("one_hundred_percent_stop"), txtSetup100Stop.Text, "bar", 261, 10, s, controller.recent_data[60] * 0.1, (controller.recent_data[62] - 1) * 0.1);
            }
            else if (controller.recent_data[63] == 1)
            {
                s = Range2Str(String.Format("{0:F1}~{1:F1}", controller.recent_data[60] * 0.1, (controller.recent_data[62] - 1) * 0.1), "℃");
                this.SetupControllerValue(Res2Str("one_hundred_percent_stop"), txtSetup100Stop.Text, "℃", 261, 10, s, controller.recent_data[60] * 0.1, (controller.recent_data[62] - 1) * 0.1);
            }
        }

        /// <summary>
        /// The 100 percent run value at 262 is the top of the chain. Its lower bound is one tenth
        /// above the 100 percent stop value, and its upper bound is fixed at 15 bar or 100 ℃.
        /// </summary>
        private void btnSetup100Run_Click(object sender, RoutedEventArgs e)
        {
            string s;
            if (controller.recent_data[63] == 0 || controller.recent_data[63] == 2)
            {
                s = Range2Str(String.Format("{0:F1}~15.0", (controller.recent_data[61] + 1) * 0.1), "bar");
                this.SetupControllerValue(Res2Str("one_hundred_percent_run"), txtSetup100Run.Text, "bar", 262, 10, s, (controller.recent_data[61] + 1) * 0.1, 15);
            }
            else if (controller.recent_data[63] == 1)
            {
                s = Range2Str(String.Format("{0:F1}~100.0", (controller.recent_data[61] + 1) * 0.1), "℃");
                this.SetupControllerValue(Res2Str("one_hundred_percent_run"), txtSetup100Run.Text, "℃", 262, 10, s, (controller.recent_data[61] + 1) * 0.1, 100);
            }
        }

        /// <summary>
        /// Single-matched-value dialogs offer a numeric range plus one extra choice; here that is 1
        /// to 250 seconds, or the value 0 shown as unused. The last argument tells the dialog
        /// whether the cached raw value currently equals that 0.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 248, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 249, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), 250, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnSetupCompRestart_Click(object sender, RoutedEventArgs e)
        {
            // The compressor restart delay allows up to 600 seconds, more than the 250 of the
            // neighbouring delays. The condenser fan delay below allows up to 252.
            this.SetupControllerValue_SingleMatchedValue(Res2Str("comp_restart"), txtSetupCompRestart.Text, Res2Str("sec"), 251, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        private void btnSetupCondensorFanDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan_delay"), txtSetupCondensorFanDelay.Text, Res2Str("sec"), 252, 1, Range2Str("1~252", Res2Str("sec")), 1, 252, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        /// <summary>
        /// The ECO output offers 1 to 60 minutes plus three coded choices: 0 unused, -1 part load
        /// and -2 full load. The part-load text follows the screw model in recent_data[72], as
        /// UpdateUI does when it prints this value.
        /// </summary>
        private void btnSetupECOOutput_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvItems;
            if (controller.recent_data[72] != 3)
            {
                lvItems = new ListValueItems();
                lvItems.Add(0, Res2Str("unused"));
                lvItems.Add(-1, "75%");
                lvItems.Add(-2, "100%");
                this.SetupControllerValue_MultiMatchedValue(Res2Str("eco_out"), txtSetupECOOutput.Text, Res2Str("minute"), 254, 1, Range2Str("1~60", Res2Str("minute")), 1, 60, true, lvItems, controller.recent_data[54]);
            }
            else
            {
                lvItems = new ListValueItems();
                lvItems.Add(0, Res2Str("unused"));
                lvItems.Add(-1, "66%");
                lvItems.Add(-2, "100%");
                this.SetupControllerValue_MultiMatchedValue(Res2Str("eco_out"), txtSetupECOOutput.Text, Res2Str("minute"), 254, 1, Range2Str("1~60", Res2Str("minute")), 1, 60, true, lvItems, controller.recent_data[54]);
            }
        }

        /// <summary>
        /// The DI6 function is a two-item list written to address 396, with the current selection
        /// taken from recent_data[196].
        /// </summary>
        private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvItems = new ListValueItems();
            lvItems.Add(0, "OFS");
            lvItems.Add(1, "MPV");
            SetupControllerListValue("DI6", controller.recent_data[196], 396, true, lvItems);
        }

        /// <summary>
        /// A new control method changes which setpoint buttons UpdateUI shows, and which unit the
        /// thresholds use, once the next snapshot arrives.
        /// </summary>
        private void btnSetupControlType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvItems = new ListValueItems();
            lvItems.Add(0, Res2Str("pressure"));
            lvItems.Add(1, Res2Str("temper"));
            lvItems.Add(2, Res2Str("temper_pressure"));
            SetupControllerListValue(Res2Str("control_method"), controller.recent_data[63], 263, true, lvItems);
        }

        /// <summary>
        /// Operation mode, and the discharge and control sensor-use selectors, pass the clicked
        /// sender instead of a title string. They use the SetupControllerListValue overload that
        /// takes the sender.
        /// </summary>
        private void btnSetupOperationMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvItems = new ListValueItems();
            lvItems.Add(0, Res2Str("cooling"));
            lvItems.Add(1, Res2Str("heating"));
            SetupControllerListValue(sender, controller.recent_data[200], 400, true, lvItems);
        }

        private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvItems = new ListValueItems();
            lvItems.Add(0, Res2Str("manual"));
            lvItems.Add(1, Res2Str("auto"));
            SetupControllerListValue(Res2Str("airblowing"), controller.recent_data[64], 264, true, lvItems);
        }

        /// <summary>
        /// Condenser fan step offers 0 as unused and 1 to 4 as step counts, matching how UpdateUI
        /// prints any nonzero value as a number of steps.
        /// </summary>
        private void btnSetupCondensorFanStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvItems = new ListValueItems();
            lvItems.Add(0, Res2Str("unused"));
            lvItems.Add(1, Res2Str("step1"));
            lvItems.Add(2, Res2Str("step2"));
            lvItems.Add(3, Res2Str("step3"));
            lvItems.Add(4, Res2Str("step4"));
            SetupControllerListValue(Res2Str("condenser_fan_step"), controller.recent_data[65], 265, true, lvItems);
        }

        private void btnSetupCondensorFanSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvItems = new ListValueItems();
            lvItems.Add(0, Res2Str("sequencial_switching"));
            lvItems.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("condenser_fan_shift"), controller.recent_data[66], 266, true, lvItems);
        }

        private void btnSetupCondensorFanHP_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(Res2Str("condenser_fan_hp"), txtSetupCondensorFanHP.Text, "bar", 267, 10, Range2Str("-1.0~50.0", "bar"), -1, 50);
        }

        private void btnSetupCondensorFanHPDev_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(Res2Str("condenser_fan_hp_dev"), txtSetupCondensorFanHPDev.Text, "bar", 268, 10, Range2Str("0.1~5.0", "bar"), 0.1, 5);
        }

        /// <summary>
        /// The AI7 type list uses the same five codes that UpdateUI decodes at 318: 0 unused, 1
        /// current, and 2 to 4 the temperature types.
        /// </summary>
        private void btnSetupAI7_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvItems = new ListValueItems();
            lvItems.Add(0, Res2Str("unused"));
            lvItems.Add(1, Res2Str("current"));
            lvItems.Add(2, Res2Str("inhale_temp"));
            lvItems.Add(3, Res2Str("inlet_temper"));
            lvItems.Add(4, Res2Str("outlet_temper"));
            SetupControllerListValue(Res2Str("ai7_type"), controller.recent_data[118], 318, true, lvItems);
        }

        private void btnSetupAI8_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvItems = new ListValueItems();
            lvItems.Add(0, Res2Str("unused"));
            lvItems.Add(1, Res2Str("current"));
            lvItems.Add(2, Res2Str("inhale_temp"));
            lvItems.Add(3, Res2Str("inlet_temper"));
            lvItems.Add(4, Res2Str("outlet_temper"));
            SetupControllerListValue(Res2Str("ai7_type"), controller.recent_data[119], 319, true, lvItems);
        }

        /// <summary>
        /// The current input upper limit at 270 is in tenths of an ampere, 0.0 to 30.0, matching
        /// the A-suffixed tenths UpdateUI prints.
        /// </summary>
        private void btnSetupCurrentInput_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("current_input_upper_limit"), txtSetupCurrentInput.Text, "A", 270, 10, Range2Str("0.0~30.0", "A"), 0, 30);
        }

        /// <summary>
        /// A new run type changes di1AlarmName and the fan or pump titles only when UpdateUI next
        /// reads address 271.
        /// </summary>
        private void btnSetupRunType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvItems = new ListValueItems();
            lvItems.Add(0, Res2Str("unit_cooler"));
            lvItems.Add(1, Res2Str("chiller"));
            SetupControllerListValue(Res2Str("product_select"), controller.recent_data[71], 271, true, lvItems);
        }

        /// <summary>
        /// The screw model written to 272 drives the HANBELL-specific labels and the ECO and
        /// hot-gas option lists once the next snapshot refreshes the cached values.
        /// </summary>
        private void btnSetupScrewType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvItems = new ListValueItems();
            lvItems.Add(0, "CSH");
            lvItems.Add(1, "HS64");
            lvItems.Add(2, "HS74");
            lvItems.Add(3, Res2Str("hanbell"));
            SetupControllerListValue(Res2Str("screw_model"), controller.recent_data[72], 272, true, lvItems);
        }

        private void btnSetupCompType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvItems = new ListValueItems();
            lvItems.Add(0, Res2Str("yd_type"));
            lvItems.Add(1, Res2Str("pw_type"));
            SetupControllerListValue(Res2Str("comp_run_type"), controller.recent_data[73], 273, true, lvItems);
        }

        /// <summary>
        /// The Y-delta delay uses scale 10, matching the tenths UpdateUI prints for address 274,
        /// and keeps 0 as its unused choice.
        /// </summary>
        private void btnSetupYDDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("yd_switching_time"), txtSetupYDDelay.Text, Res2Str("sec"), 274, 10, Range2Str("0.1~30.0", Res2Str("sec")), 0.1, 30, true, 0, Res2Str("unused"), controller.recent_data[74] == 0);
        }

        private void btnSetupStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvItems = new ListValueItems();
            lvItems.Add(0, Res2Str("step1_2"));
            lvItems.Add(1, Res2Str("step3_2"));
            SetupControllerListValue(Res2Str("step_run"), controller.recent_data[75], 275, true, lvItems);
        }

        /// <summary>
        /// The 50 percent run time at 276 is in minutes, 1 to 240, with 0 as unused.
        /// </summary>
        private void btnSetup50RunTime_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("fifty_percent_run"), txtSetup50RunTime.Text, Res2Str("minute"), 276, 1, Range2Str("1~240", Res2Str("minute")), 1, 240, true, 0, Res2Str("unused"), controller.recent_data[76] == 0);
        }

        private void btnSetupStartTime_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("start_time"), txtSetupStartTime.Text, Res2Str("sec"), 277, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[77] == 0);
        }

        private void btnSetup1StepDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("step1_delay_time"), txtSetup1StepDelay.Text, Res2Str("sec"), 278, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[78] == 0);
        }

        private void btnSetup2StepDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("step2_delay_time"), txtSetup2StepDelay.Text, Res2Str("sec"), 279, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[79] == 0);
        }

        private void btnSetup3StepDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("step3_delay_time"), txtSetup3StepDelay.Text, Res2Str("sec"), 280, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[80] == 0);
        }

        private void btnSetup4StepDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("step4_delay_time"), txtSetup4StepDelay.Text, Res2Str("sec"), 281, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[81] == 0);
        }

        /// <summary>
        /// The stop-then-start output at 391 allows 1 to 360 seconds, and its cached value is read
        /// from recent_data[191].
        /// </summary>
        private void btnSetupStartAfterStop_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("stop_n_start_output"), txtSetupStopAfterStart.Text, Res2Str("sec"), 391, 1, Range2Str("1~360", Res2Str("sec")), 1, 360, true, 0, Res2Str("unused"), controller.recent_data[191] == 0);
        }

        /// <summary>
        /// The dialog title comes from di1AlarmName, so it reads fan alarm or pump alarm according
        /// to the run type that UpdateUI last saw.
        /// </summary>
        private void btnSetupWarnAirblow_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(di1AlarmName, txtSetupWarnAirblow.Text, Res2Str("sec"), 289, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[89] == 0);
        }

        private void btnSetupWarnComp_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("alarm_comp"), txtSetupWarnComp.Text, Res2Str("sec"), 290, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[90] == 0);
        }

        private void btnSetupWarnLPInput_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("lp_input_alarm"), txtSetupWarnLPInput.Text, Res2Str("sec"), 291, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[91] == 0);
        }

        private void btnSetupWarnHPInput_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("hp_input_alarm"), txtSetupWarnHPInput.Text, Res2Str("sec"), 292, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[92] == 0);
        }

        private void btnSetupWarnINT_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("int_alarm"), txtSetupWarnINT.Text, Res2Str("sec"), 293, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[93] == 0);
        }

        /// <summary>
        /// The oil flow alarm dialog takes its title from the DI6 setting: recent_data[196] equal
        /// to 0 keeps the oil flow title, and any other value uses MPV. The address, range and
        /// unused case are the same either way.
        /// </summary>
        private void btnSetupWarnOilFlow_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[196] == 0)
                this.SetupControllerValue_SingleMatchedValue(Res2Str("oil_flow_alarm"), txtSetupWarnOilFlow.Text, Res2Str("sec"), 294, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[94] == 0);
            else
                this.SetupControllerValue_SingleMatchedValue("MPV", txtSetupWarnOilFlow.Text, Res2Str("sec"), 294, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[94] == 0);
        }

        private void btnSetupWarnOilLevel_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("oil_level_alarm"), txtSetupWarnOilLevel.Text, Res2Str("sec"), 295, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[95] == 0);
        }

        private void btnSetupWarnOilDP_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("oil_dp_alarm"), txtSetupWarnOilDP.Text, Res2Str("sec"), 296, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[96] == 0);
        }

        private void btnSetupWarnOilFan_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("oil_fan_alarm"), txtSetupWarnOilFan.Text, Res2Str("sec"), 297, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[97] == 0);
        }

        private void btnSetupWarnReverse_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("alarm_rp"), txtSetupWarnReverse.Text, Res2Str("sec"), 298, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[98] == 0);
        }

        private void btnSetupWarnDefrost_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("defrost_sensing_time"), txtSetupWarnDefrost.Text, Res2Str("sec"), 299, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[99] == 0);
        }

        private void btnSetupWarnRemote_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupWarnRemote.Text, Res2Str("sec"), 300, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[100] == 0);
        }

        private void btnSetupWarnCondensorFan1_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan1_alarm"), txtSetupWarnCondensorFan1.Text, Res2Str("sec"), 301, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[101] == 0);
        }

        private void btnSetupWarnCondensorFan2_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan2_alarm"), txtSetupWarnCondensorFan2.Text, Res2Str("sec"), 302, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[102] == 0);
        }

        private void btnSetupWarnCondensorFan3_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan3_alarm"), txtSetupWarnCondensorFan3.Text, Res2Str("sec"), 303, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        private void btnSetupWarnCondensorFan4_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan4_alarm"), txtSetupWarnCondensorFan4.Text, Res2Str("sec"), 304, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[104] == 0);
        }

        private void btnSetupWarnWaterFlow_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("water_flow_alarm"), txtSetupWarnWaterFlow.Text, Res2Str("sec"), 305, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[105] == 0);
        }

        private void btnSetupWarnSuperCooling_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("supercooling_alarm"), txtSetupWarnSuperCooling.Text, Res2Str("sec"), 306, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        private void btnSetupWarnLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            // The LP unstable alarm is a count from 1 to 20 rather than a time.
            this.SetupControllerValue_SingleMatchedValue(Res2Str("lp_unstable_alarm"), txtSetupWarnLPUnstable.Text, Res2Str("count"), 307, 1, Range2Str("1~20", Res2Str("count")), 1, 20, true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        /// <summary>
        /// The HP alarm goes through ParameterSetupControllerValue, which has no unused choice, and
        /// its lower bound is -1.1 bar.
        /// </summary>
        private void btnSetupWarnHP_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("hp_alarm"), txtSetupWarnHP.Text, "bar", 390, 10, Range2Str("-1.1~50.0", "bar"), -1.1, 50);
        }

        private void btnSetupWarnDP_Click(object sender, RoutedEventArgs e)
        {
            // The differential pressure alarm at 308 is in tenths of a bar, 0.1 to 10.0, with raw
            // 0 as unused.
            this.SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm"), txtSetupWarnDP.Text, "bar", 308, 10, Range2Str("0.1~10.0", "bar"), 0.1, 10, true, 0, Res2Str("unused"), controller.recent_data[108] == 0);
        }

        private void btnSetupWarnDPDelay_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("dp_alarm_time"), txtSetupWarnDPDelay.Text, Res2Str("sec"), 309, 1, Range2Str("1~600", Res2Str("sec")), 1, 600);
        }

        /// <summary>
        /// The high and low temperature alarms offer -451 as their unused choice, the same marker
        /// UpdateUI tests. The handler compares recent_data with -451 to tell the dialog whether
        /// that choice is currently selected.
        /// </summary>
        private void btnSetupWarnHighTemp_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupWarnHighTemp.Text, "℃", 310, 10, Range2Str("-45.0~100.0", "℃"), -50, 100, true, -451, Res2Str("unused"), controller.recent_data[110] == -451);
        }

        private void btnSetupWarnLowTemp_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupWarnLowTemp.Text, "℃", 311, 10, Range2Str("-45.0~100.0", "℃"), -50, 100, true, -451, Res2Str("unused"), controller.recent_data[111] == -451);
        }

        /// <summary>
        /// Sensor-use selectors write 0 or 1; UpdateUI then hides or shows the matching
        /// live-reading row.
        /// </summary>
        private void btnSetupLPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvItems = new ListValueItems();
            lvItems.Add(0, Res2Str("unused"));
            lvItems.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("use_lp_sensor"), controller.recent_data[112], 312, true, lvItems);
        }

        private void btnSetupHPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvItems = new ListValueItems();
            lvItems.Add(0, Res2Str("unused"));
            lvItems.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("use_hp_sensor"), controller.recent_data[113], 313, true, lvItems);
        }

        private void btnSetupOPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvItems = new ListValueItems();
            lvItems.Add(0, Res2Str("unused"));
            lvItems.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("use_op_sensor"), controller.recent_data[114], 314, true, lvItems);
        }

        private void btnSetupDischargeSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvItems = new ListValueItems();
            lvItems.Add(0, Res2Str("unused"));
            lvItems.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[116], 316, true, lvItems);
        }

        private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvItems = new ListValueItems();
            lvItems.Add(0, Res2Str("unused"));
            lvItems.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[115], 315, true, lvItems);
        }

        private void btnSetupOilSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvItems = new ListValueItems();
            lvItems.Add(0, Res2Str("unused"));
            lvItems.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("use_oil_sensor"), controller.recent_data[117], 317, true, lvItems);
        }

        /// <summary>
        /// Calibration offsets use ParameterSetupControllerValue with scale 10 and a symmetric
        /// range of -9.9 to 9.9 in the sensor's unit.
        /// </summary>
        private void btnSetupLPCal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("lp_cal"), txtSetupLPCal.Text, "bar", 320, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        private void btnSetupHPCal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("hp_cal"), txtSetupHPCal.Text, "bar", 321, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        private void btnSetupOPCal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("op_cal"), txtSetupOPCal.Text, "bar", 322, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        /// <summary>
        /// The AI7 calibration dialog does nothing while AI7 is unused (recent_data[118] is 0). Its
        /// unit is A for a current input and ℃ for any other type, as in UpdateUI, and its range is
        /// -20.0 to 20.0.
        /// </summary>
        private void btnSetupAI7Cal_Click(object sender, RoutedEventArgs e)
        {
            string unit = "";
            if (controller.recent_data[118] == 0)
                return;
            else if (controller.recent_data[118] == 1)
                unit = "A";
            else
                unit = "℃";

            this.ParameterSetupControllerValue(Res2Str("ai7_cal"), txtSetupAI7Cal.Text, unit, 326, 10, Range2Str("-20.0~20.0", unit), -20, 20);
        }

        private void btnSetupAI8Cal_Click(object sender, RoutedEventArgs e)
        {
            string unit = "";
            if (controller.recent_data[119] == 0)
                return;
            else if (controller.recent_data[119] == 1)
                unit = "A";
            else
                unit = "℃";

            this.ParameterSetupControllerValue(Res2Str("ai8_cal"), txtSetupAI8Cal.Text, unit, 327, 10, Range2Str("-20.0~20.0", unit), -20, 20);
        }

        private void btnSetupControlTempCal_Click(object sender, RoutedEventArgs e)
        {
            // The control and discharge temperature calibrations pass the sender with no current
            // text, using the ParameterSetupControllerValue overload that takes the sender.
            this.ParameterSetupControllerValue(sender, "℃", 323, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupDischargeTempCal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 324, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupOilTempCal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("oil_temper_cal"), txtSetupOilTempCal.Text, "℃", 325, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupCompStop_Click(object sender, RoutedEventArgs e)
        {
            // The compressor stop temperature allows 0.1 to 150.0 ℃ and keeps raw 0 as unused,
            // which is why UpdateUI never prints 0.0 for it.
            this.SetupControllerValue_SingleMatchedValue(Res2Str("comp_stop_temp"), txtSetupCompStop.Text, "℃", 282, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[82] == 0);
        }

        private void btnSetupInjectionOutputTemp_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("injection_output_temp"), txtSetupInjectionOutputTemp.Text, "℃", 283, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150);
        }

        private void btnSetupInjectionStopDev_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("injection_stop_dev"), txtSetupInjectionStopDev.Text, "℃", 284, 10, Range2Str("0.1~10.0", "℃"), 0.1, 10);
        }

        /// <summary>
        /// The injection output list writes codes 0 to 2 to address 285, the codes UpdateUI
        /// decodes.
        /// </summary>
        private void btnSetupInjectionOutput_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvItems = new ListValueItems();
            lvItems.Add(0, Res2Str("unused"));
            lvItems.Add(1, Res2Str("time"));
            lvItems.Add(2, Res2Str("temper"));
            SetupControllerListValue(Res2Str("injection_output"), controller.recent_data[85], 285, true, lvItems);
        }

        private void btnSetupInjectionDelay_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("injection_delay"), txtSetupInjectionDelay.Text, Res2Str("sec"), 286, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        /// <summary>
        /// The AO1 and AO2 sources are three-item lists written to 374 and 375, using the same
        /// codes UpdateUI prints.
        /// </summary>
        private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvItems = new ListValueItems();
            lvItems.Add(0, Res2Str("control_temper"));
            lvItems.Add(1, "LP");
            lvItems.Add(2, "HP");
            SetupControllerListValue("AO1", controller.recent_data[174], 374, true, lvItems);
        }

        private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvItems = new ListValueItems();
            lvItems.Add(0, Res2Str("control_temper"));
            lvItems.Add(1, "LP");
            lvItems.Add(2, "HP");
            SetupControllerListValue("AO2", controller.recent_data[175], 375, true, lvItems);
        }

        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("record_temper_upper_limit"), txtSetupTempUpperLimit.Text, "℃", 382, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("record_temper_lower_limit"), txtSetupTempLowerLimit.Text, "℃", 383, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        /// <summary>
        /// The pressure recording limits share the range -1.0 to 50.0 bar; the upper limit is
        /// address 385 and the lower limit 384.
        /// </summary>
        private void btnSetupPressureUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("pressure_upper_limit"), txtSetupPressureUpperLimit.Text, "bar", 385, 10, Range2Str("-1.0~50.0", "bar"), -1, 50);
        }

        private void btnSetupPressureLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("pressure_lower_limit"), txtSetupPressureLowerLimit.Text, "bar", 384, 10, Range2Str("-1.0~50.0", "bar"), -1, 50);
        }

        private void btnSetupControlSensorAccm_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, Res2Str("times"), 386, 1, Range2Str("1~10", Res2Str("times")), 1, 10);
        }

        /// <summary>
        /// The defrost type and defrost trigger lists write codes 0 to 3 to 328 and 329, the codes
        /// UpdateUI names.
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvItems = new ListValueItems();
            lvItems.Add(0, Res2Str("unused"));
            lvItems.Add(1, Res2Str("heater"));
            lvItems.Add(2, Res2Str("natural"));
            lvItems.Add(3, Res2Str("hotgas"));
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[128], 328, true, lvItems);
        }

        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvItems = new ListValueItems();
            lvItems.Add(0, Res2Str("cycle"));
            lvItems.Add(1, Res2Str("input"));
            lvItems.Add(2, Res2Str("cycle_count"));
            lvItems.Add(3, Res2Str("comp_run_time"));
            SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[129], 329, true, lvItems);
        }

        /// <summary>
        /// Defrost cycle (1 to 24 hours), defrost time (1 to 60 minutes) and defrost count (1 to
        /// 10) have no unused choice.
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 330, 1, Range2Str("1~24", Res2Str("hours")), 1, 24);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 331, 1, Range2Str("1~60", Res2Str("minute")), 1, 60);
        }

        private void btnSetupHotGasLSV_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvItems = new ListValueItems();
            lvItems.Add(0, Res2Str("unused"));
            lvItems.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("hotgas_lsv_control"), controller.recent_data[192], 392, true, lvItems);
        }

        /// <summary>
        /// The hot-gas compressor step labels follow recent_data[72]: model 3 gets 33 and 66
        /// percent for codes 1 and 2, and other models get 50 and 75 percent. The codes written are
        /// 0 to 3 either way.
        /// </summary>
        private void btnSetupHotGasComp_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvItems;
            if (controller.recent_data[72] != 3)
            {
                lvItems = new ListValueItems();
                lvItems.Add(0, Res2Str("unused"));
                lvItems.Add(1, "50%");
                lvItems.Add(2, "75%");
                lvItems.Add(3, "100%");
                SetupControllerListValue(Res2Str("hotgas_comp"), controller.recent_data[193], 393, true, lvItems);
            }
            else
            {
                lvItems = new ListValueItems();
                lvItems.Add(0, Res2Str("unused"));
                lvItems.Add(1, "33%");
                lvItems.Add(2, "66%");
                lvItems.Add(3, "100%");
                SetupControllerListValue(Res2Str("hotgas_comp"), controller.recent_data[193], 393, true, lvItems);
            }
        }

        private void btnSetupDefrostCount_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("defrost_times"), txtSetupDefrostCount.Text, Res2Str("count"), 332, 1, Range2Str("1~10", Res2Str("count")), 1, 10);
        }

        /// <summary>
        /// Opens the defrost schedule chart as a modal window for this controller. The chart is set
        /// to ten slots and equipment number 0, and the window is owned by the manager's owner
        /// window.
        /// </summary>
        private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
        {
            defrostScheduleWnd = new ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = true;
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            // Edits made in the chart come back through ChangeDefrostTime as a packed byte buffer,
            // which is turned into register writes.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            // ShowDialog blocks here until the window closes. While it is open the field is
            // non-null, so each UpdateUI call refreshes the chart's current time and slots.
            defrostScheduleWnd.ShowDialog();
            // Clearing the field after the dialog closes stops UpdateUI from updating a closed
            // window.
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Unpacks one schedule edit from the chart and forwards it as register writes.
        /// </summary>
        void ChangeDefrostTime(byte[] buffer)
        {
            // Edits are refused with an error box while the controller reports that it is running,
            // so no register is written in that state.
            if (controller.IsRunning == true)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            UInt16 converter_id = 0;
            byte controller_id = 0;
            byte eqpNo = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;

            // Buffer layout: bytes 0 and 1 hold a converter ID read by BitConverter in the
            // machine's byte order, then bytes 2 to 6 hold the controller ID, equipment number,
            // slot number, hour and minute.
            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];
            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
        }

        /// <summary>
        /// Writes one defrost slot as two register writes: slot n (1 to 10) sends hour to address
        /// 332 + n and minute to 342 + n, the layout UpdateUI reads back for the chart. For slot 3
        /// that is 335 and 345.
        /// </summary>
        public void SetDefrostTimeForDWController(UInt16 converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (controller != null)
                {
                    UInt16 startAddr = 0;
                    UInt16 stopAddr = 0;
                    switch (count)
                    {
                        case 1:
                            startAddr = 333;
                            stopAddr = 343;
                            break;
                        case 2:
                            startAddr = 334;
                            stopAddr = 344;
                            break;
                        case 3:
                            startAddr = 335;
                            stopAddr = 345;
                            break;
                        case 4:
                            startAddr = 336;
                            stopAddr = 346;
                            break;
                        case 5:
                            startAddr = 337;
                            stopAddr = 347;
                            break;
                        case 6:
                            startAddr = 338;
                            stopAddr = 348;
                            break;
                        case 7:
                            startAddr = 339;
                            stopAddr = 349;
                            break;
                        case 8:
                            startAddr = 340;
                            stopAddr = 350;
                            break;
                        case 9:
                            startAddr = 341;
                            stopAddr = 351;
                            break;
                        case 10:
                            startAddr = 342;
                            stopAddr = 352;
                            break;
                    }
                    // The confirmation text is built from the slot, hour and minute, and is passed
                    // only with the second write.
                    string s = string.Format(Res2Str("change_defrost_time"), count, hour, minute);
                    this.SetValueForController(startAddr, hour);
                    this.SetValueForController(stopAddr, minute, s);
                }
            }
            catch (Exception ex)
            {
                // Any exception raised during the two writes is logged with its stack trace and
                // not rethrown, so the chart does not see it.
                Util.Logging.PrintLog("DV_SCCoolerBitzer1cyclesPremiumV201::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// The post-defrost airblow and cooling delays allow 1 to 360 minutes, and the post-defrost
        /// high temperature hold-off allows 1 to 240. All three keep 0 as unused.
        /// </summary>
        private void btnSetupAfterAirblowDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupAfterAirblowDelay.Text, Res2Str("minute"), 353, 1, Range2Str("1~360", Res2Str("minute")), 1, 360, true, 0, Res2Str("unused"), controller.recent_data[153] == 0);
        }

        private void btnSetupAfterCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtSetupAfterCoolingDelay.Text, Res2Str("minute"), 354, 1, Range2Str("1~360", Res2Str("minute")), 1, 360, true, 0, Res2Str("unused"), controller.recent_data[154] == 0);
        }

        private void btnSetupAfterHighTemp_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("defrost_high_temper_alarm_after_defrost"), txtSetupAfterHighTemp.Text, Res2Str("minute"), 355, 1, Range2Str("1~240", Res2Str("minute")), 1, 240, true, 0, Res2Str("unused"), controller.recent_data[155] == 0);
        }

        private void btnSetupOilFanTemp_Click(object sender, RoutedEventArgs e)
        {
            // The oil fan and OBCT temperatures accept -45 to 100 ℃ in tenths; their deviations
            // accept 0.1 to 9.9.
            this.ParameterSetupControllerValue(Res2Str("oil_fan"), txtSetupOilFanTemp.Text, "℃", 356, 10, Range2Str("-45.0~100.0", "℃"), -45, 100);
        }

        private void btnSetupOilFanTempDev_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("oil_fan_dev"), txtSetupOilFanTempDev.Text, "℃", 357, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupOBCTTemp_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue("OBCT", txtSetupOBCTTemp.Text, "℃", 358, 10, Range2Str("-45.0~100.0", "℃"), -45, 100);
        }

        private void btnSetupOBCTTempDev_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("obct_dev"), txtSetupOBCTTempDev.Text, "℃", 359, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupWarnOilHighTemper_Click(object sender, RoutedEventArgs e)
        {
            // The oil high temperature alarm offers -1 as its unused choice, the same marker
            // UpdateUI tests at 397. Its range is 0 to 150.0 ℃, and the range text is given as a
            // literal string.
            this.SetupControllerValue_SingleMatchedValue(sender, "℃", 397, 10, "0~150.0℃", 0.0, 150.0, true, -1, Res2Str("unused"), controller.recent_data[197] == -1);
        }

        private void btnSetupWarnOilHighTemperDev_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 398, 10, Range2Str("0.1~20.0", "℃"), 0.1, 20.0);
        }

        /// <summary>
        /// The stop-type options follow the cached control method. Method 1 offers time,
        /// temperature and both; any other method offers time, pressure and both. Either way the
        /// codes 0 to 2 are written to 399.
        /// </summary>
        private void btnSetupStopType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvItems;
            if (controller.recent_data[63] == 1)
            {
                lvItems = new ListValueItems();
                lvItems.Add(0, Res2Str("time"));
                lvItems.Add(1, Res2Str("temper"));
                lvItems.Add(2, Res2Str("time_temp"));
                SetupControllerListValue(Res2Str("stop_type"), controller.recent_data[199], 399, true, lvItems);
            }
            else
            {
                lvItems = new ListValueItems();
                lvItems.Add(0, Res2Str("time"));
                lvItems.Add(1, Res2Str("pressure"));
                lvItems.Add(2, Res2Str("time_press"));
                SetupControllerListValue(Res2Str("stop_type"), controller.recent_data[199], 399, true, lvItems);
            }
        }

        /// <summary>
        /// Resets the view to a no-data state. It stops the animation, turns the output and warning
        /// LEDs off, clears the live, setup and contact texts, and puts the power and defrost
        /// buttons in their zero state. Labels that UpdateUI renames by model or mode, such as
        /// txtOutput1 to txtOutput4 and txtCPFanTitle, keep their last text, and mControlType and
        /// mScrewType are not reset.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);
            // A zero byte tested with a zero mask has no bit set, so each LED is driven to its
            // not-set state.
            SetLEDForSystem(0, 0, imgSystemCooling);
            SetLEDForSystem(0, 0, imgSystemRemote);
            SetLEDForSystem(0, 0, imgOutput1);
            SetLEDForSystem(0, 0, imgOutput2);
            SetLEDForSystem(0, 0, imgOutput3);
            SetLEDForSystem(0, 0, imgOutput4);
            SetLEDForSystem(0, 0, imgOutputBypass);
            SetLEDForSystem(0, 0, imgOutputCD);
            SetLEDForSystem(0, 0, imgOutputCF1);
            SetLEDForSystem(0, 0, imgOutputCF2);
            SetLEDForSystem(0, 0, imgOutputCF3);
            SetLEDForSystem(0, 0, imgOutputCF4);
            SetLEDForSystem(0, 0, imgOutputCMain);
            SetLEDForSystem(0, 0, imgOutputCY);
            SetLEDForSystem(0, 0, imgOutputDefrost);
            SetLEDForSystem(0, 0, imgOutputEconomizer);
            SetLEDForSystem(0, 0, imgOutputFan);
            SetLEDForSystem(0, 0, imgOutputInjection);
            SetLEDForSystem(0, 0, imgOutputOBCT);
            SetLEDForSystem(0, 0, imgOutputOilFan);
            SetLEDForSystem(0, 0, imgOutputSV);
            SetLEDForSystem(0, 0, imgWarnAirblow);
            SetLEDForSystem(0, 0, imgWarnCF1);
            SetLEDForSystem(0, 0, imgWarnCF2);
            SetLEDForSystem(0, 0, imgWarnCF3);
            SetLEDForSystem(0, 0, imgWarnCF4);
            SetLEDForSystem(0, 0, imgWarnComp);
            SetLEDForSystem(0, 0, imgWarnControlSensor);
            SetLEDForSystem(0, 0, imgWarnDischargeHighTemp);
            SetLEDForSystem(0, 0, imgWarnDischargeSensor);
            SetLEDForSystem(0, 0, imgWarnDP);
            SetLEDForSystem(0, 0, imgWarnHighTemp);
            SetLEDForSystem(0, 0, imgWarnHP);
            SetLEDForSystem(0, 0, imgWarnHPInput);
            SetLEDForSystem(0, 0, imgWarnHPOutdoor);
            SetLEDForSystem(0, 0, imgWarnHPSensor);
            SetLEDForSystem(0, 0, imgWarnINT);
            SetLEDForSystem(0, 0, imgWarnLowTemp);
            SetLEDForSystem(0, 0, imgWarnLPInput);
            SetLEDForSystem(0, 0, imgWarnLPorMPSensor);
            SetLEDForSystem(0, 0, imgWarnLPSensor);
            SetLEDForSystem(0, 0, imgWarnLPUnstable);
            SetLEDForSystem(0, 0, imgWarnMVP);
            SetLEDForSystem(0, 0, imgWarnOilDP);
            SetLEDForSystem(0, 0, imgWarnOilFan);
            SetLEDForSystem(0, 0, imgWarnOilFlow);
            SetLEDForSystem(0, 0, imgWarnOilLevel);
            SetLEDForSystem(0, 0, imgWarnOilSensor);
            SetLEDForSystem(0, 0, imgWarnOPSensor);
            SetLEDForSystem(0, 0, imgWarnReverse);
            SetLEDForSystem(0, 0, imgWarnSuperCooling);
            SetLEDForSystem(0, 0, imgWarnWaterFlow);

            // Empty strings clear each reading and setup value so that no value from an earlier
            // snapshot stays visible.
            UpdateTextBlock(curDischarge, "");
            UpdateTextBlock(curHP, "");
            UpdateTextBlock(curLP, "");
            UpdateTextBlock(curAI7, "");
            UpdateTextBlock(curAI8, "");
            UpdateTextBlock(curOil, "");
            UpdateTextBlock(curOP, "");
            UpdateTextBlock(curSetupLP, "");
            UpdateTextBlock(curSetupTemp, "");
            UpdateTextBlock(curSetupHP, "");
            UpdateTextBlock(curTemp, "");
            UpdateTextBlock(txt1StepRemainTime, "");
            UpdateTextBlock(txt2StepRemainTime, "");
            UpdateTextBlock(txt3StepRemainTime, "");
            UpdateTextBlock(txt4StepRemainTime, "");
            UpdateTextBlock(txtAccumTimeAirblow, "");
            UpdateTextBlock(txtAccumTimeComp, "");
            UpdateTextBlock(txtAccumTimeCondensorFan1, "");
            UpdateTextBlock(txtAccumTimeCondensorFan2, "");
            UpdateTextBlock(txtAccumTimeCondensorFan3, "");
            UpdateTextBlock(txtAccumTimeCondensorFan4, "");
            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtDefrostCycleRemainTime, "");
            UpdateTextBlock(txtCurStep, "");
            UpdateTextBlock(txtDefrostRemainTime, "");
            UpdateTextBlock(txtPowerReturnRemainTime, "");
            UpdateTextBlock(txtRestartRemainTime, "");
            UpdateTextBlock(txtSetup100Run, "");
            UpdateTextBlock(txtSetup100Stop, "");
            UpdateTextBlock(txtSetup1StepDelay, "");
            UpdateTextBlock(txtSetup2StepDelay, "");
            UpdateTextBlock(txtSetup3StepDelay, "");
            UpdateTextBlock(txtSetup4StepDelay, "");
            UpdateTextBlock(txtSetup50or10Run, "");
            UpdateTextBlock(txtSetup50Run, "");
            UpdateTextBlock(txtSetup50RunTime, "");
            UpdateTextBlock(txtSetup75or50Run, "");
            UpdateTextBlock(txtSetup75or50Stop, "");
            UpdateTextBlock(txtSetup75Run, "");
            UpdateTextBlock(txtSetup75Stop, "");
            UpdateTextBlock(txtSetupAfterAirblowDelay, "");
            UpdateTextBlock(txtSetupAfterCoolingDelay, "");
            UpdateTextBlock(txtSetupAfterHighTemp, "");
            UpdateTextBlock(txtSetupAirblowType, "");
            UpdateTextBlock(txtSetupAO1, "");
            UpdateTextBlock(txtSetupAO2, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupCompRestart, "");
            UpdateTextBlock(txtSetupCompStop, "");
            UpdateTextBlock(txtSetupCompType, "");
            UpdateTextBlock(txtSetupCondensorFanDelay, "");
            UpdateTextBlock(txtSetupCondensorFanHP, "");
            UpdateTextBlock(txtSetupCondensorFanHPDev, "");
            UpdateTextBlock(txtSetupCondensorFanStep, "");
            UpdateTextBlock(txtSetupCondensorFanSwitching, "");
            UpdateTextBlock(txtSetupControlSensor, "");
            UpdateTextBlock(txtSetupControlTempCal, "");
            UpdateTextBlock(txtSetupControlType, "");
            UpdateTextBlock(txtSetupDefrostCount, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostRun, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupDI6, "");
            UpdateTextBlock(txtSetupDischargeSensor, "");
            UpdateTextBlock(txtSetupDischargeTempCal, "");
            UpdateTextBlock(txtSetupECOOutput, "");
            UpdateTextBlock(txtSetupHotGasComp, "");
            UpdateTextBlock(txtSetupHotGasLSV, "");
            UpdateTextBlock(txtSetupHPCal, "");
            UpdateTextBlock(txtSetupCurrentInput, "");
            UpdateTextBlock(txtSetupHPSensor, "");
            UpdateTextBlock(txtSetupInjectionDelay, "");
            UpdateTextBlock(txtSetupInjectionOutput, "");
            UpdateTextBlock(txtSetupInjectionOutputTemp, "");
            UpdateTextBlock(txtSetupInjectionStopDev, "");
            UpdateTextBlock(txtSetupLP, "");
            UpdateTextBlock(txtSetupLPCal, "");
            UpdateTextBlock(txtSetupLPSensor, "");
            UpdateTextBlock(txtSetupOBCTTemp, "");
            UpdateTextBlock(txtSetupOBCTTempDev, "");
            UpdateTextBlock(txtSetupOilFanTemp, "");
            UpdateTextBlock(txtSetupOilFanTempDev, "");
            UpdateTextBlock(txtSetupOilSensor, "");
            UpdateTextBlock(txtSetupOilTempCal, "");
            UpdateTextBlock(txtSetupOPCal, "");
            UpdateTextBlock(txtSetupOPSensor, "");
            UpdateTextBlock(txtSetupPowerReturn, "");
            UpdateTextBlock(txtSetupPressureLowerLimit, "");
            UpdateTextBlock(txtSetupPressureUpperLimit, "");
            UpdateTextBlock(txtSetupRunType, "");
            UpdateTextBlock(txtSetupScrewType, "");
            UpdateTextBlock(txtSetupStartTime, "");
            UpdateTextBlock(txtSetupStep, "");
            UpdateTextBlock(txtSetupStopAfterStart, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupTemp, "");
            UpdateTextBlock(txtSetupTempDev, "");
            UpdateTextBlock(txtSetupTempLowerLimit, "");
            UpdateTextBlock(txtSetupTempUpperLimit, "");
            UpdateTextBlock(txtSetupWarnAirblow, "");
            UpdateTextBlock(txtSetupWarnComp, "");
            UpdateTextBlock(txtSetupWarnCondensorFan1, "");
            UpdateTextBlock(txtSetupWarnCondensorFan2, "");
            UpdateTextBlock(txtSetupWarnCondensorFan3, "");
            UpdateTextBlock(txtSetupWarnCondensorFan4, "");
            UpdateTextBlock(txtSetupWarnDefrost, "");
            UpdateTextBlock(txtSetupWarnDP, "");
            UpdateTextBlock(txtSetupWarnDPDelay, "");
            UpdateTextBlock(txtSetupWarnHighTemp, "");
            UpdateTextBlock(txtSetupWarnHP, "");
            UpdateTextBlock(txtSetupWarnHPInput, "");
            UpdateTextBlock(txtSetupWarnINT, "");
            UpdateTextBlock(txtSetupWarnLowTemp, "");
            UpdateTextBlock(txtSetupWarnLPInput, "");
            UpdateTextBlock(txtSetupWarnOilDP, "");
            UpdateTextBlock(txtSetupWarnOilFan, "");
            UpdateTextBlock(txtSetupWarnOilFlow, "");
            UpdateTextBlock(txtSetupWarnOilFlowText, "");
            UpdateTextBlock(txtSetupWarnOilLevel, "");
            UpdateTextBlock(txtSetupWarnRemote, "");
            UpdateTextBlock(txtSetupWarnReverse, "");
            UpdateTextBlock(txtSetupWarnSuperCooling, "");
            UpdateTextBlock(txtSetupWarnWaterFlow, "");
            UpdateTextBlock(txtSetupYDDelay, "");
            UpdateTextBlock(txtSetupStopType, "");
            UpdateTextBlock(txtSetupWarnOilHighTemperDev, "");
            UpdateTextBlock(txtSetupWarnOilHighTemper, "");
            UpdateTextBlock(txtSetupCurrentInput, "");
            UpdateTextBlock(txtSetupAI7Sensor, "");
            UpdateTextBlock(txtSetupAI8Sensor, "");
            UpdateTextBlock(txtSetupAI7Cal, "");
            UpdateTextBlock(txtSetupAI8Cal, "");
            UpdateTextBlock(txtCPFan, "");
            UpdateTextBlock(txtCPComp, "");
            UpdateTextBlock(txtCPLP, "");
            UpdateTextBlock(txtCPHP, "");
            UpdateTextBlock(txtCPINT, "");
            UpdateTextBlock(txtCPOilFlow, "");
            UpdateTextBlock(txtCPOilLevel, "");
            UpdateTextBlock(txtCPOilDP, "");
            UpdateTextBlock(txtCPOilFan, "");
            UpdateTextBlock(txtCPRP, "");
            UpdateTextBlock(txtCPDefrosting, "");
            UpdateTextBlock(txtCPRemote, "");
            UpdateTextBlock(txtCPCF1, "");
            UpdateTextBlock(txtCPCF2, "");
            UpdateTextBlock(txtCPCF3, "");
            UpdateTextBlock(txtCPCF4, "");
            UpdateTextBlock(txtCPWF, "");
            UpdateTextBlock(txtCPSuperCooling, "");

            // Passing 0 for both the state byte and the mask leaves both buttons showing their
            // unset image.
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrost, 0, 0);
        }
    }
}
