/*
 * Shows the live state and setup values of one HVAC controller, and sends setup changes back to
 * it. UpdateUI takes a raw register buffer and reads each value by register address through
 * Util.CalAddress. It writes the results into text blocks, LED images, border styles and the step
 * animation, and it sets two stop flags that a one-second DispatcherTimer turns into blinking
 * banners. The click handlers seed their dialogs from the controller's recent_data cache, whose
 * index in the setup handlers is the register address minus 200. They pass the address and scale
 * to base-class setup helpers. The schedule handler compares the dialog result with that cache and
 * writes only the fields that changed, while InitializeUI returns every display to a blank or off
 * state.
 */
using Common;
using System;
using System.Windows;
using System.Windows.Controls;
using XControls;
using Facilities;
using System.Windows.Input;
using System.Windows.Threading;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACDDC470V130_Pressure.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACDDC470V130_Pressure : BaseDetailView
    {
        /// <summary>
        /// Delegate signatures that let Dispatcher.BeginInvoke re-post SetHVACStateCall, ShowGrid
        /// and ShowTHCurrentInCurValuesPanelCall onto the thread that owns the target element. The
        /// element and the flag travel as the invoke arguments, so the posted call sees exactly the
        /// values the caller had when it queued the work.
        /// </summary>
        delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        delegate void ShowGridDelegate(RowDefinition control, bool b);
        delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);

        /// <summary>
        /// Both styles are filled once in Init from this view's resources. SetHVACStateCall swaps a
        /// mode border between them according to one bit of register 248. Until Init has run, both
        /// are null.
        /// </summary>
        Style hvacOnStyle = null;
        Style hvacOffStyle = null;

        /// <summary>
        /// Set by UpdateUI from bit 0x02 of register 242 and read by stopFlickerTimer_Tick. Nothing
        /// else shows this flag; the user only sees the blinking it drives on txtHaronStop.
        /// </summary>
        bool bHaronStop = false;
        bool bRemoteStop = false;
        /// <summary>
        /// Created and started in Init with a one-second interval. It is started again on every
        /// Loaded event and stopped on every Unloaded event, so the banners blink only while the
        /// view is in the visual tree.
        /// </summary>
        DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// Labels for the eight analog outputs, built in UpdateUI from registers 329-332 and
        /// 380-383. They are fields rather than locals, so a function code above 9 matches no
        /// branch and leaves the label from the previous update in place. Before the first
        /// recognised code, the label is null.
        /// </summary>
        string ao1Name;
        string ao2Name;
        string ao3Name;
        string ao4Name;
        string ao5Name;
        string ao6Name;
        string ao7Name;
        string ao8Name;

        #region Construction

        /// <summary>
        /// Builds the XAML tree and runs the same Init as the other constructor. It does not set
        /// the controller name text or assign the controller field.
        /// </summary>
        public DV_HVACDDC470V130_Pressure()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The controller is assigned before Init runs, because Init reads controller.ProtocolKey
        /// to decide whether the mix damper setup button is shown. Swapping these two lines would
        /// make that check read the field before it is set.
        /// </summary>
        public DV_HVACDDC470V130_Pressure(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            this.controller = ctrl;
            Init();
        }

        void Init()
        {
            // The as-casts yield null when a resource is not a Style; SetHVACStateCall would then
            // assign that null to the border.
            hvacOnStyle = Resources["HVACStateON"] as Style;
            hvacOffStyle = Resources["HVACStateOFF"] as Style;
            // With a one-second interval, each blinking banner spends one second visible and one
            // second hidden, which is a two-second cycle. The handler is attached before Start, so
            // the first tick is never missed.
            this.stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += stopFlickerTimer_Tick;
            stopFlickerTimer.Interval = new TimeSpan(0,0,1);
            stopFlickerTimer.Start();
            // Start runs again on every Loaded, and Stop runs on every Unloaded. The view can
            // therefore be removed and re-added without leaving a timer ticking against hidden
            // controls.
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();
            // The animation starts at its largest configuration: two cooling steps, five heating
            // steps and two humidifying steps. UpdateUI later narrows these counts from registers
            // 269, 271 and 272, and switches individual steps from the output bits of registers
            // 207 and 208.
            ani.SetCoolingStep(2);
            ani.SetHeatingStep(5);
            ani.SetHumiStep(2);
            // Indexes 0 through 5 are switched on for all three step groups. That covers the five
            // heating steps that UpdateUI addresses as 1-5, plus index 0, so every step starts lit
            // until the first update reads its bit.
            for (int i = 0; i < 6; i++)
            {
                ani.OperatingCoolingStep(i, true);
                ani.OperatingHeatingStep(i, true);
                ani.OperatingHumiStep(i, true);
            }

            // The mix damper button is only made visible for this one protocol key; for any other
            // key the button keeps whatever visibility the XAML gives it.
            if (controller.ProtocolKey == "HVDDC478V129001")
            {
                this.ShowControl(btnSetupMixDamper, true);
            }
       }

        /// <summary>
        /// Sets a grid row to 45 pixels when b is true or collapses it to 0 when b is false.
        /// UpdateUI uses this to show the outdoor, exhaust and mixed sensor rows only when
        /// registers 357-359 mark those sensors as used.
        /// </summary>
        void ShowGrid(RowDefinition control, bool b)
        {
            // When called from a thread that does not own the row, the method re-posts itself
            // through BeginInvoke with the same arguments. The second call then passes CheckAccess
            // and sets the height.
            if (control.CheckAccess())
            {
                if (b) control.Height = new GridLength(45);
                else control.Height = new GridLength(0);
            }
            else
            {
                control.Dispatcher.BeginInvoke(new ShowGridDelegate(ShowGrid), control, b);
            }
        }

        /// <summary>
        /// Runs once a second on the dispatcher thread. While a flag is set, each tick flips its
        /// banner between Visible and Hidden. When the flag clears, the banner is forced Hidden, so
        /// a banner that happened to be visible at that moment does not stay lit. The two banners
        /// are handled independently, so both can blink at once.
        /// </summary>
        void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (bHaronStop)
            {
                if (txtHaronStop.Visibility == Visibility.Visible) txtHaronStop.Visibility = Visibility.Hidden;
                else txtHaronStop.Visibility = Visibility.Visible;
            }
            else
            {
                txtHaronStop.Visibility = Visibility.Hidden;
            }
            if (bRemoteStop)
            {
                if (txtRemoteStop.Visibility == Visibility.Visible) txtRemoteStop.Visibility = Visibility.Hidden;
                else txtRemoteStop.Visibility = Visibility.Visible;
            }
            else
            {
                txtRemoteStop.Visibility = Visibility.Hidden;
            }
        }
        #endregion
        #region BaseDetailView members

        /// <summary>
        /// Refreshes the whole view from one register buffer. The mGetConverterAddr helpers take a
        /// register address and return its value as Int16 or UInt16. mGetConverterAddressPos
        /// returns a byte position, so single bits can be tested in data[pos] and data[pos + 1].
        /// Temperatures and humidities are kept in tenths: a raw 235 is formatted with F1 as 23.5.
        /// The order of the blocks does not matter, except that the AO names must be built before
        /// their three text blocks are written.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty buffer returns before anything is touched, so the previous display,
            // the stop flags and the animation all stay as they were.
            if (data == null) return;
            if (data.Length == 0) return;

            // These locals are reused for every register. Each block reloads uval or val before
            // using it, but text is only overwritten in branches that assign it, so a branch that
            // skips the assignment shows the text from the previous block.
            Int16 val;
            UInt16 uval;
            String text = string.Empty;
            int pos = 0;

            // Register 329 holds the function code of AO1. Codes 0-4 map to localized names and
            // 5-9 to fixed abbreviations, in the same order as the list btnSetupAO1Output_Click
            // offers. For example, code 7 gives "RA", and code 12 leaves ao1Name unchanged.
            uval = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 329);
            if (uval == 0) ao1Name = this.Res2Str("cooling");
            else if (uval == 1) ao1Name = this.Res2Str("heating");
            else if (uval == 2) ao1Name = this.Res2Str("humidify");
            else if (uval == 3) ao1Name = this.Res2Str("temper");
            else if (uval == 4) ao1Name = this.Res2Str("humi");
            else if (uval == 5) ao1Name = "OA";
            else if (uval == 6) ao1Name = "EA";
            else if (uval == 7) ao1Name = "RA";
            else if (uval == 8) ao1Name = "SA";
            else if (uval == 9) ao1Name = "FAN";
            // Each AO name is written to three places: the setup output row, the label beside its
            // correction value, and the label beside its current percentage in the values panel.
            UpdateTextBlock(this.txtSetupAO1Output, ao1Name);
            UpdateTextBlock(this.txtSetupAO1CorrectionName, ao1Name);
            UpdateTextBlock(this.txtAO1Name, ao1Name);

            // Same mapping for AO2, read from register 330.
            uval = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 330);
            if (uval == 0) ao2Name = this.Res2Str("cooling");
            else if (uval == 1) ao2Name = this.Res2Str("heating");
            else if (uval == 2) ao2Name = this.Res2Str("humidify");
            else if (uval == 3) ao2Name = this.Res2Str("temper");
            else if (uval == 4) ao2Name = this.Res2Str("humi");
            else if (uval == 5) ao2Name = "OA";
            else if (uval == 6) ao2Name = "EA";
            else if (uval == 7) ao2Name = "RA";
            else if (uval == 8) ao2Name = "SA";
            else if (uval == 9) ao2Name = "FAN";
            UpdateTextBlock(this.txtSetupAO2Output, ao2Name);
            UpdateTextBlock(this.txtSetupAO2CorrectionName, ao2Name);
            UpdateTextBlock(this.txtAO2Name, ao2Name);

            // Same mapping for AO3, read from register 331.
            uval = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 331);
            if (uval == 0) ao3Name = this.Res2Str("cooling");
            else if (uval == 1) ao3Name = this.Res2Str("heating");
            else if (uval == 2) ao3Name = this.Res2Str("humidify");
            else if (uval == 3) ao3Name = this.Res2Str("temper");
            else if (uval == 4) ao3Name = this.Res2Str("humi");
            else if (uval == 5) ao3Name = "OA";
            else if (uval == 6) ao3Name = "EA";
            else if (uval == 7) ao3Name = "RA";
            else if (uval == 8) ao3Name = "SA";
            else if (uval == 9) ao3Name = "FAN";
            UpdateTextBlock(this.txtSetupAO3Output, ao3Name);
            UpdateTextBlock(this.txtSetupAO3CorrectionName, ao3Name);
            UpdateTextBlock(this.txtAO3Name, ao3Name);

            // Same mapping for AO4, read from register 332.
            uval = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 332);
            if (uval == 0) ao4Name = this.Res2Str("cooling");
            else if (uval == 1) ao4Name = this.Res2Str("heating");
            else if (uval == 2) ao4Name = this.Res2Str("humidify");
            else if (uval == 3) ao4Name = this.Res2Str("temper");
            else if (uval == 4) ao4Name = this.Res2Str("humi");
            else if (uval == 5) ao4Name = "OA";
            else if (uval == 6) ao4Name = "EA";
            else if (uval == 7) ao4Name = "RA";
            else if (uval == 8) ao4Name = "SA";
            else if (uval == 9) ao4Name = "FAN";
            UpdateTextBlock(this.txtSetupAO4Output, ao4Name);
            UpdateTextBlock(this.txtSetupAO4CorrectionName, ao4Name);
            UpdateTextBlock(this.txtAO4Name, ao4Name);

            // AO5-AO8 take their function codes from registers 380-383, which are not contiguous
            // with AO1-AO4 at 329-332. The mapping and the three target text blocks follow the
            // same pattern.
            uval = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 380);
            if (uval == 0) ao5Name = this.Res2Str("cooling");
            else if (uval == 1) ao5Name = this.Res2Str("heating");
            else if (uval == 2) ao5Name = this.Res2Str("humidify");
            else if (uval == 3) ao5Name = this.Res2Str("temper");
            else if (uval == 4) ao5Name = this.Res2Str("humi");
            else if (uval == 5) ao5Name = "OA";
            else if (uval == 6) ao5Name = "EA";
            else if (uval == 7) ao5Name = "RA";
            else if (uval == 8) ao5Name = "SA";
            else if (uval == 9) ao5Name = "FAN";
            UpdateTextBlock(this.txtSetupAO5Output, ao5Name);
            UpdateTextBlock(this.txtSetupAO5CorrectionName, ao5Name);
            UpdateTextBlock(this.txtAO5Name, ao5Name);

            uval = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 381);
            if (uval == 0) ao6Name = this.Res2Str("cooling");
            else if (uval == 1) ao6Name = this.Res2Str("heating");
            else if (uval == 2) ao6Name = this.Res2Str("humidify");
            else if (uval == 3) ao6Name = this.Res2Str("temper");
            else if (uval == 4) ao6Name = this.Res2Str("humi");
            else if (uval == 5) ao6Name = "OA";
            else if (uval == 6) ao6Name = "EA";
            else if (uval == 7) ao6Name = "RA";
            else if (uval == 8) ao6Name = "SA";
            else if (uval == 9) ao6Name = "FAN";
            UpdateTextBlock(this.txtSetupAO6Output, ao6Name);
            UpdateTextBlock(this.txtSetupAO6CorrectionName, ao6Name);
            UpdateTextBlock(this.txtAO6Name, ao6Name);

            uval = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 382);
            if (uval == 0) ao7Name = this.Res2Str("cooling");
            else if (uval == 1) ao7Name = this.Res2Str("heating");
            else if (uval == 2) ao7Name = this.Res2Str("humidify");
            else if (uval == 3) ao7Name = this.Res2Str("temper");
            else if (uval == 4) ao7Name = this.Res2Str("humi");
            else if (uval == 5) ao7Name = "OA";
            else if (uval == 6) ao7Name = "EA";
            else if (uval == 7) ao7Name = "RA";
            else if (uval == 8) ao7Name = "SA";
            else if (uval == 9) ao7Name = "FAN";
            UpdateTextBlock(this.txtSetupAO7Output, ao7Name);
            UpdateTextBlock(this.txtSetupAO7CorrectionName, ao7Name);
            UpdateTextBlock(this.txtAO7Name, ao7Name);
            
            uval = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 383);
            if (uval == 0) ao8Name = this.Res2Str("cooling");
            else if (uval == 1) ao8Name = this.Res2Str("heating");
            else if (uval == 2) ao8Name = this.Res2Str("humidify");
            else if (uval == 3) ao8Name = this.Res2Str("temper");
            else if (uval == 4) ao8Name = this.Res2Str("humi");
            else if (uval == 5) ao8Name = "OA";
            else if (uval == 6) ao8Name = "EA";
            else if (uval == 7) ao8Name = "RA";
            else if (uval == 8) ao8Name = "SA";
            else if (uval == 9) ao8Name = "FAN";
            UpdateTextBlock(this.txtSetupAO8Output, ao8Name);
            UpdateTextBlock(this.txtSetupAO8CorrectionName, ao8Name);
            UpdateTextBlock(this.txtAO8Name, ao8Name);


            // Output status
            pos = Util.CalAddress.mGetConverterAddressPos(207);
            // Output status is a bit field in the byte at pos + 1 of register 207. Masks 1 through
            // 128 select, in order, supply fan, return fan, solenoid 1, compressor 1, solenoid 2,
            // compressor 2, heater 1 and heater 2. For example, a byte of 0x09 lights only the
            // supply fan and compressor 1 LEDs.
            SetLEDForSystem(data[pos + 1], 1, imgOutputSupplyFan);
            SetLEDForSystem(data[pos + 1], 2, imgOutputReturnFan);
            SetLEDForSystem(data[pos + 1], 4, imgOutputSol1);
            SetLEDForSystem(data[pos + 1], 8, imgOutputComp1);
            SetLEDForSystem(data[pos + 1], 16, imgOutputSol2);
            SetLEDForSystem(data[pos + 1], 32, imgOutputComp2);
            SetLEDForSystem(data[pos + 1], 64, imgOutputHeater1);
            SetLEDForSystem(data[pos + 1], 128, imgOutputHeater2);

            // Register 208 continues the output bits in the same byte position: heaters 3-5 (masks
            // 1, 2, 4), humidifiers 1-2 (8, 16), the variable output (32), water supply (64) and
            // water alarm (128).
            pos = Util.CalAddress.mGetConverterAddressPos(208);
            SetLEDForSystem(data[pos + 1], 1, imgOutputHeater3);
            SetLEDForSystem(data[pos + 1], 2, imgOutputHeater4);
            SetLEDForSystem(data[pos + 1], 4, imgOutputHeater5);
            SetLEDForSystem(data[pos + 1], 8, imgOutputHumi1);
            SetLEDForSystem(data[pos + 1], 16, imgOutputHumi2);
            SetLEDForSystem(data[pos + 1], 32, imgOutputVariable);
            SetLEDForSystem(data[pos + 1], 64, imgOutputWaterSupply);
            SetLEDForSystem(data[pos + 1], 128, imgOutputWaterAlarm);

            // The animation reads the same bits the LEDs just used. Compressor 1 (mask 8) and
            // compressor 2 (mask 32) drive cooling steps 1 and 2, and heaters 1 and 2 (masks 64
            // and 128) drive heating steps 1 and 2. Each step is set true or false on every
            // update, so a step lit by Init goes dark as soon as its bit reads clear.
            pos = Util.CalAddress.mGetConverterAddressPos(207) + 1;
            if ((data[pos] & 8) > 0) ani.OperatingCoolingStep(1, true);
            else ani.OperatingCoolingStep(1, false);
            if ((data[pos] & 32) > 0) ani.OperatingCoolingStep(2, true);
            else ani.OperatingCoolingStep(2, false);
            if ((data[pos] & 64) > 0) ani.OperatingHeatingStep(1, true);
            else ani.OperatingHeatingStep(1, false);
            if ((data[pos] & 128) > 0) ani.OperatingHeatingStep(2, true);
            else ani.OperatingHeatingStep(2, false);

            // Register 208 completes the animation: masks 1, 2 and 4 drive heating steps 3-5, and
            // masks 8 and 16 drive humidifying steps 1-2, matching the heater and humidifier LEDs
            // above. Cooling index 0 and the other index-0 steps are never switched here, so they
            // keep the state Init gave them.
            pos = Util.CalAddress.mGetConverterAddressPos(208) + 1;
            if ((data[pos] & 1) > 0) ani.OperatingHeatingStep(3, true);
            else ani.OperatingHeatingStep(3, false);
            if ((data[pos] & 2) > 0) ani.OperatingHeatingStep(4, true);
            else ani.OperatingHeatingStep(4, false);
            if ((data[pos] & 4) > 0) ani.OperatingHeatingStep(5, true);
            else ani.OperatingHeatingStep(5, false);
            if ((data[pos] & 8) > 0) ani.OperatingHumiStep(1, true);
            else ani.OperatingHumiStep(1, false);
            if ((data[pos] & 16) > 0) ani.OperatingHumiStep(2, true);
            else ani.OperatingHumiStep(2, false);

            #region detailview current values panel
            // Register 377 selects the source of the main temperature and humidity. A value of 0
            // shows registers 213 and 214; any other value shows registers 220 and 221, which are
            // the same readings displayed below as AI1 and AI2.
            uval = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 377);
            if (uval == 0)
            {
                val = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
                UpdateTextBlock(curTemper, string.Format("{0:F1}℃", val * 0.1));
                val = Util.CalAddress.mGetConverterAddrToInt16(data, 214);
                UpdateTextBlock(curHumid, string.Format("{0:F1}%", val * 0.1));
            }
            else
            {
                val = Util.CalAddress.mGetConverterAddrToInt16(data, 220);
                UpdateTextBlock(curTemper, string.Format("{0:F1}℃", val * 0.1));
                val = Util.CalAddress.mGetConverterAddrToInt16(data, 221);
                UpdateTextBlock(curHumid, string.Format("{0:F1}%", val * 0.1));
            }

            // AO1-AO4 percentages come from registers 215-218 and are shown as whole numbers
            // without scaling, so a raw 75 reads "75%".
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 215);
            UpdateTextBlock(this.txtAO1, string.Format("{0}%", uval));
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
            UpdateTextBlock(this.txtAO2, string.Format("{0}%", uval));
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
            UpdateTextBlock(this.txtAO3, string.Format("{0}%", uval));
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
            UpdateTextBlock(this.txtAO4, string.Format("{0}%", uval));

            // AI1 and AI2 are always shown from registers 220 and 221 in tenths; only AI3 and AI4
            // depend on a sensor-enable register.
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 220);
            UpdateTextBlock(txtAI1, string.Format("{0:F1}℃", val * 0.1));
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 221);
            UpdateTextBlock(txtAI2, string.Format("{0:F1}%", val * 0.1));
            // AI3 is shown only when register 355 is non-zero; otherwise a dash replaces the
            // reading, so a stale value in register 222 is never displayed.
            uval = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 355);
            if (uval > 0)
            {
                val = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
                UpdateTextBlock(txtAI3, string.Format("{0:F1}℃", val * 0.1));
            }
            else
            {
                UpdateTextBlock(txtAI3, "-");
            }
            // AI4 requires register 356 to equal exactly 1, whereas AI3 only needs a non-zero
            // value. With 356 at 2, AI4 shows a dash, while the setup label further down treats
            // any non-zero value as "used".
            uval = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 356);
            if (uval == 1)
            {
                val = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
                UpdateTextBlock(txtAI4, string.Format("{0:F1}%", val * 0.1));
            }
            else
            {
                UpdateTextBlock(txtAI4, "-");
            }

            // Registers 226-229 hold the current dehumidifying, cooling, heating and humidifying
            // step numbers. Each is shown as the raw count followed by the localized "step"
            // suffix, with no scaling.
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 226);
            UpdateTextBlock(this.txtDehumiStep, string.Format("{0}{1}", uval, this.Res2Str("step")));
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 227);
            UpdateTextBlock(this.txtCoolingStep, string.Format("{0}{1}", uval, this.Res2Str("step")));
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 228);
            UpdateTextBlock(this.txtHeatingStep, string.Format("{0}{1}", uval, this.Res2Str("step")));
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 229);
            UpdateTextBlock(this.txtHumiStep, string.Format("{0}{1}", uval, this.Res2Str("step")));

            // Outdoor, exhaust and mixed readings come from registers 230-235 in
            // temperature/humidity pairs, in tenths. They are written even when their grid rows
            // are collapsed by the sensor settings further down.
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 230);
            UpdateTextBlock(curOutdoorTemper, string.Format("{0:F1}℃", val * 0.1));
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 231);
            UpdateTextBlock(curOutdoorHumi, string.Format("{0:F1}%", val * 0.1));
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 232);
            UpdateTextBlock(curExhaustTemper, string.Format("{0:F1}℃", val * 0.1));
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 233);
            UpdateTextBlock(curExhaustHumi, string.Format("{0:F1}%", val * 0.1));
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 234);
            UpdateTextBlock(curMixedTemper, string.Format("{0:F1}℃", val * 0.1));
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 235);
            UpdateTextBlock(curMixedHumi, string.Format("{0:F1}%", val * 0.1));
            #endregion detailview current values panel

            // remote on/off
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 242);
            // Bit 0x01 is the remote stop and bit 0x02 the halon stop; the banners themselves are
            // driven by the timer.
            if ((val & 0x01) > 0) bRemoteStop = true;
            else bRemoteStop = false;
            if ((val & 0x02) > 0) bHaronStop = true;
            else bHaronStop = false;

            // AO5~AO8
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 244);
            // AO5-AO8 percentages are read from registers 244-247, separate from AO1-AO4 at
            // 215-218, and shown unscaled in the same way.
            UpdateTextBlock(this.txtAO5, string.Format("{0}%", uval));
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 245);
            UpdateTextBlock(this.txtAO6, string.Format("{0}%", uval));
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 246);
            UpdateTextBlock(this.txtAO7, string.Format("{0}%", uval));
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 247);
            UpdateTextBlock(this.txtAO8, string.Format("{0}%", uval));

            // Power 
            pos = Util.CalAddress.mGetConverterAddressPos(248);
            // Bit 1 of register 248 is passed to SetImagePowerButton as the power state. The same
            // register drives the power click handler, which sends recent_data[48] back with mask
            // 1.
            this.SetImagePowerButton(this.imgPower, data[pos + 1], 1);
            // Bits 2, 4, 8 and 16 of the power register select the on or off style for the
            // cooling, heating, humidifying and dehumidifying borders. Every border is set on
            // every update, so a cleared bit turns its border back to the off style.
            if ((data[pos + 1] & 2) > 0) SetHVACState(bdCooing, true);
            else SetHVACState(bdCooing, false);
            if ((data[pos + 1] & 4) > 0) SetHVACState(bdHeating, true);
            else SetHVACState(bdHeating, false);
            if ((data[pos + 1] & 8) > 0) SetHVACState(bdHumid, true);
            else SetHVACState(bdHumid, false);
            if ((data[pos + 1] & 16) > 0) SetHVACState(bdDehumid, true);
            else SetHVACState(bdDehumid, false);

            // warning
            pos = Util.CalAddress.mGetConverterAddressPos(249);
            // Register 249 carries warnings in both bytes. At pos + 1, masks 1 and 2 are the
            // supply and return fans, and masks 16-128 are the AI1-AI4 sensors. Masks 4 and 8 of
            // that byte are not read.
            SetLEDForWarning(data[pos + 1], 1, imgWarnSupplyFan);
            SetLEDForWarning(data[pos + 1], 2, imgWarnReturnFan);
            SetLEDForWarning(data[pos + 1], 16, imgWarnAI1Sensor);
            SetLEDForWarning(data[pos + 1], 32, imgWarnAI2Sensor);
            SetLEDForWarning(data[pos + 1], 64, imgWarnAI3Sensor);
            SetLEDForWarning(data[pos + 1], 128, imgWarnAI4Sensor);
            // The byte at pos of register 249 holds the temperature and humidity sensor,
            // compressor 1 and 2, heater and humidifier warnings. Masks 16 and 32 of this byte are
            // not read here.
            SetLEDForWarning(data[pos], 1, imgWarnTemperSensor);
            SetLEDForWarning(data[pos], 2, imgWarnHumiSensor);
            SetLEDForWarning(data[pos], 4, imgWarnComp1);
            SetLEDForWarning(data[pos], 8, imgWarnComp2);
            SetLEDForWarning(data[pos], 64, imgWarnHeater);
            SetLEDForWarning(data[pos], 128, imgWarnHumidifier);

            // Register 250 holds the water and limit warnings at pos + 1 and the differential
            // pressure and outdoor, exhaust and mixed sensor warnings at pos. Mask 2 of the byte
            // at pos is not read.
            pos = Util.CalAddress.mGetConverterAddressPos(250);
            SetLEDForWarning(data[pos + 1], 1, imgWarnWaterLeak);
            SetLEDForWarning(data[pos + 1], 2, imgWarnWaterLevelBarConnect);
            SetLEDForWarning(data[pos + 1], 4, imgWarnLowWaterLevel);
            SetLEDForWarning(data[pos + 1], 8, imgWarnLowTemper);
            SetLEDForWarning(data[pos + 1], 16, imgWarnHighTemper);
            SetLEDForWarning(data[pos + 1], 32, imgWarnLowHumi);
            SetLEDForWarning(data[pos + 1], 64, imgWarnHighHumi);
            SetLEDForWarning(data[pos + 1], 128, imgWarnWaterSupply);
            SetLEDForWarning(data[pos], 1, imgWarnDifferentailPressure);
            SetLEDForWarning(data[pos], 4, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(data[pos], 8, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(data[pos], 16, imgWarnExhaustTemperSensor);
            SetLEDForWarning(data[pos], 32, imgWarnExhaustHumiSensor);
            SetLEDForWarning(data[pos], 64, imgWarnMixedTemperSensor);
            SetLEDForWarning(data[pos], 128, imgWarnMixedHumiSensor);
            #region Setup panel

            // Set temperature and humidity are signed tenths. The four deviations at 265-268 are
            // read with the IgnoreHighBit helper and shown in tenths, so a raw 15 reads "1.5℃".
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 263);
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", val * 0.1));
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 264);
            UpdateTextBlock(txtSetupHumid, string.Format("{0:F1}%", val * 0.1));
            uval = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 265);
            UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0:F1}℃", uval * 0.1));
            uval = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 266);
            UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0:F1}℃", uval * 0.1));
            uval = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 267);
            UpdateTextBlock(txtSetupHumidifyDeviation, string.Format("{0:F1}%", uval * 0.1));
            uval = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 268);
            UpdateTextBlock(txtSetupDehumidifyDeviation, string.Format("{0:F1}%", uval * 0.1));

            // Accumulated run hours for compressors 1-2 (318-319), heaters 1-5 (322-326) and
            // humidifiers 1-2 (327-328), shown unscaled with the localized hours suffix. Registers
            // 320 and 321 are not read.
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 318);
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", uval, this.Res2Str("hours")));
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 319);
            UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", uval, this.Res2Str("hours")));
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 322);
            UpdateTextBlock(txtHeating1AccumTime, string.Format("{0}{1}", uval, this.Res2Str("hours")));
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 323);
            UpdateTextBlock(txtHeating2AccumTime, string.Format("{0}{1}", uval, this.Res2Str("hours")));
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 324);
            UpdateTextBlock(txtHeating3AccumTime, string.Format("{0}{1}", uval, this.Res2Str("hours")));
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 325);
            UpdateTextBlock(txtHeating4AccumTime, string.Format("{0}{1}", uval, this.Res2Str("hours")));
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 326);
            UpdateTextBlock(txtHeating5AccumTime, string.Format("{0}{1}", uval, this.Res2Str("hours")));
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 327);
            UpdateTextBlock(txtHumi1AccumTime, string.Format("{0}{1}", uval, this.Res2Str("hours")));
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 328);
            UpdateTextBlock(txtHumi2AccumTime, string.Format("{0}{1}", uval, this.Res2Str("hours")));

            pos = Util.CalAddress.mGetConverterAddressPos(207) + 1;
            // The fan animation follows bit 1 of register 207, the same bit that lights the supply
            // fan LED.
            if ((data[pos] & 1) > 0) UpdateAnimation(ani, "Fan", true);
            else UpdateAnimation(ani, "Fan", false);

            //setup
            // 복전
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 252);
            // For the delay registers 252-257, a value of 0 is shown as "unused" and any other
            // value as seconds. The matching click handlers pass 0 as their matched value with the
            // same "unused" label, so the display and the dialog agree.
            if (uval == 0)
                text = this.Res2Str("unused");
            else
                text = string.Format("{0}{1}", uval, this.Res2Str("sec"));
            UpdateTextBlock(txtSetupPowerReturn, text);
            // 정지지연
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 253);
            if (uval == 0)
                text = this.Res2Str("unused");
            else
                text = string.Format("{0}{1}", uval, this.Res2Str("sec"));
            UpdateTextBlock(txtSetupStopDelay, text);
            // 냉각지연
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 254);
            if (uval == 0)
                text = this.Res2Str("unused");
            else
                text = string.Format("{0}{1}", uval, this.Res2Str("sec"));
            UpdateTextBlock(txtSetupCoolingDelay, text);
            // 가열지연
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 255);
            if (uval == 0)
                text = this.Res2Str("unused");
            else
                text = string.Format("{0}{1}", uval, this.Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingDelay, text);
            // 가습지연
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 256);
            if (uval == 0)
                text = this.Res2Str("unused");
            else
                text = string.Format("{0}{1}", uval, this.Res2Str("sec"));
            UpdateTextBlock(txtSetupHumidDelay, text);
            // 펌프다운
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 257);
            if (uval == 0)
                text = this.Res2Str("unused");
            else
                text = string.Format("{0}{1}", uval, this.Res2Str("sec"));
            UpdateTextBlock(txtSetupPumpDown, text);
            // 고온경보
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 258);
            // For the high and low temperature alarms, a raw -201 is shown as "unused", and any
            // other value as tenths of a degree. For example, 350 reads "35.0℃". The click
            // handlers pass -201 as their matched value.
            if (val == -201)
                text = this.Res2Str("unused");
            else 
                text = string.Format("{0:F1}℃", val * 0.1);
            UpdateTextBlock(txtSetupHighTempAlarm, text);
            // 저온경보
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 259);
            if (val == -201)
                text = this.Res2Str("unused");
            else 
                text = string.Format("{0:F1}℃", val * 0.1);
            UpdateTextBlock(txtSetupLowTempAlarm, text);
            // 고습경보
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 260);
            // The humidity alarms use -1 rather than -201 as the value displayed as "unused". Any
            // other value is shown in tenths of a percent.
            if (val == -1)
                text = this.Res2Str("unused");
            else 
                text = string.Format("{0:F1}%", val * 0.1);
            UpdateTextBlock(txtSetupHighHumidAlarm, text);
            // 저습경보
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 261);
            if (val == -1)
                text = this.Res2Str("unused");
            else
                text = string.Format("{0:F1}%", val * 0.1);
            UpdateTextBlock(txtSetuplowHumidAlarm, text);
            // 재습운전온도
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 262);
            // A value of 0 shows "unused"; any other value is tenths of a degree. The click
            // handler likewise treats 0 as its matched "unused" value.
            if (val == 0)
                UpdateTextBlock(txtSetupDeHumidStopTemp, this.Res2Str("unused"));
            else
            {
                text = string.Format("{0:F1}℃", val * 0.1);
                UpdateTextBlock(txtSetupDeHumidStopTemp, text);
            }
            // 냉각단수
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 269);
            // Register 269 sets both the cooling label and the number of cooling steps the
            // animation draws. 0 gives no steps; 1 or 2 give that count; 3 and 4 are the direct
            // and inverse proportional modes, which draw a single step. A value above 4 matches no
            // branch, leaves the animation as it was, and shows whatever text the previous block
            // built.
            if (uval == 0)
            {
                text = this.Res2Str("unused");
                ani.SetCoolingStep(uval);
            }
            else if (uval > 0 && uval < 3)
            {
                ani.SetCoolingStep(uval);
                text = string.Format("{0}{1}", uval, this.Res2Str("step"));
            }
            else if (uval == 3)
            {
                text = this.Res2Str("direct_prop");
                ani.SetCoolingStep(1);
            }
            else if (uval == 4)
            {
                text = this.Res2Str("inverse_prop");
                ani.SetCoolingStep(1);
            }
            UpdateTextBlock(txtSetupCoolingStep, text);
            // 재습운전
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 270);
            // Register 270: 0 is "unused", 1 is cooling and any other value is heating, so unlike
            // the step registers every value produces a label.
            if (uval == 0)
                text = this.Res2Str("unused");
            else if (uval == 1)
                text = this.Res2Str("cooling_defrost");
            else
                text = this.Res2Str("heating_defrost");
            UpdateTextBlock(txtSetupDehumidAlternation, text);
            // 가열단수
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 271);
            // Heating uses the same scheme as cooling with a wider range. 0 gives no steps, 1-5
            // give that many steps, and 6 and 7 are the proportional modes drawn as one step. So a
            // raw 3 shows "3" plus the step suffix and three animated heating steps.
            if (uval == 0)
            {
                text = this.Res2Str("unused");
                ani.SetHeatingStep(uval);
            }
            else if (uval > 0 && uval < 6)
            {
                ani.SetHeatingStep(uval);
                text = string.Format("{0}{1}", uval, this.Res2Str("step"));
            }
            else if (uval == 6)
            {
                text = this.Res2Str("direct_prop");
                ani.SetHeatingStep(1);
            }
            else if (uval == 7)
            {
                text = this.Res2Str("inverse_prop");
                ani.SetHeatingStep(1);
            }
            UpdateTextBlock(txtSetupHeatingStep, text);
            // 가습단수
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 272);
            // Humidifying follows the cooling scheme: 0 gives no steps, 1-2 give that count, and 3
            // and 4 are the proportional modes with one animated step.
            if (uval == 0)
            {
                text = this.Res2Str("unused");
                ani.SetHumiStep(uval);
            }
            else if (uval > 0 && uval < 3)
            {
                text = text = string.Format("{0}{1}", uval, this.Res2Str("step"));
                ani.SetHumiStep(uval);
            }
            else if (uval == 3)
            {
                text = this.Res2Str("direct_prop");
                ani.SetHumiStep(1);
            }
            else if (uval == 4)
            {
                text = this.Res2Str("inverse_prop");
                ani.SetHumiStep(1);
            }
            UpdateTextBlock(txtSetupHumidStep, text);
            // 냉각시 가습 설정
            uval = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);
            // Any non-zero value in register 273 is shown as "used". The click handler only offers
            // 0 and 1.
            if (uval == 0)
                text = this.Res2Str("unused");
            else
                text = this.Res2Str("used");
            UpdateTextBlock(txtSetupCoolingHumid, text);
            // SF경보시간
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 298);
            // Alarm times at 298-309 are always shown as seconds, including 0. Unlike the delay
            // registers, they have no "unused" substitution.
            UpdateTextBlock(txtSetupSFAlarm, string.Format("{0}{1}", uval, this.Res2Str("sec")));
            // RF경보시간
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 299);
            UpdateTextBlock(txtSetupRFAlarm, string.Format("{0}{1}", uval, this.Res2Str("sec")));
            // 압축기경보시간
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 300);
            UpdateTextBlock(txtSetupComp1Alarm, string.Format("{0}{1}", uval, this.Res2Str("sec")));
            // Heating heater alarm time
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 302);
            UpdateTextBlock(txtSetupHeatingAlarm, string.Format("{0}{1}", uval, this.Res2Str("sec")));
            // 가습기경보시간
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 303);
            UpdateTextBlock(txtSetupHumidAlarm, string.Format("{0}{1}", uval, this.Res2Str("sec")));
            // 수방경보시간
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 304);
            UpdateTextBlock(txtSetupLeakAlarm, string.Format("{0}{1}", uval, this.Res2Str("sec")));
            // 차압경보시간
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 305);
            UpdateTextBlock(txtSetupDPAlarm, string.Format("{0}{1}", uval, this.Res2Str("sec")));
            // 할론경보시간
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 308);
            UpdateTextBlock(txtSetupHalonAlarm, string.Format("{0}{1}", uval, this.Res2Str("sec")));
            // 원격경보시간
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 309);
            UpdateTextBlock(txtSetupRemoteAlarm, string.Format("{0}{1}", uval, this.Res2Str("sec")));
            // 온도보정
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 316);
            UpdateTextBlock(txtSetupTempCorrection, string.Format("{0:F1}℃", val * 0.1));
            // 습도보정
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 317);
            UpdateTextBlock(txtSetupHumidCorrection, string.Format("{0:F1}%", val * 0.1));
            // AO1~4 보정
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 333);
            // AO correction values at 333-336 are signed whole percentages with no tenths scaling,
            // matching the scale of 1 their click handlers pass.
            UpdateTextBlock(txtSetupAO1Correction, string.Format("{0}%", val));
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 334);
            UpdateTextBlock(txtSetupAO2Correction, string.Format("{0}%", val));
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 335);
            UpdateTextBlock(txtSetupAO3Correction, string.Format("{0}%", val));
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 336);
            UpdateTextBlock(txtSetupAO4Correction, string.Format("{0}%", val));
            // 온도 하한
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 337);
            UpdateTextBlock(txtSetupTempLowerLimit, string.Format("{0:F1}℃", val * 0.1));
            // 온도 상한
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 338);
            UpdateTextBlock(txtSetupTempUpperLimit, string.Format("{0:F1}℃", val * 0.1));
            // 습도 하한
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 339);
            UpdateTextBlock(txtSetupHumidLowerLimit, string.Format("{0:F1}%", val * 0.1));
            // 습도 상한
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 340);
            UpdateTextBlock(txtSetupHumidUpperLimit, string.Format("{0:F1}%", val * 0.1));
            // Register 341 selects what the variable output drives. Only 0 and 1 have localized
            // labels; any other value shows the literal "unknown".
            uval = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 341);
            if (uval == 0) text = this.Res2Str("wl");
            else if (uval == 1) text = this.Res2Str("dehumi");
            else text = "unknown";
            UpdateTextBlock(txtVariable, text);

            // Registers 343-345 hold the cooling, heating and humidifying alternation mode. 0 and
            // 1 map to localized names and any other value to "unknown", with the same mapping for
            // all three.
            uval = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 343);
            if (uval == 0) text = this.Res2Str("seq_shift");
            else if (uval == 1) text = this.Res2Str("integral_shift");
            else text = "unknown";
            UpdateTextBlock(this.txtSetupCoolingAlternation, text);
            uval = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 344);
            if (uval == 0) text = this.Res2Str("seq_shift");
            else if (uval == 1) text = this.Res2Str("integral_shift");
            else text = "unknown";
            UpdateTextBlock(this.txtSetupHeatingAlternation, text);
            uval = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 345);
            if (uval == 0) text = this.Res2Str("seq_shift");
            else if (uval == 1) text = this.Res2Str("integral_shift");
            else text = "unknown";
            UpdateTextBlock(this.txtSetupHumidAlternation, text);

            // ODamper
            uval = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 349);
            // Damper positions at 349-352 are whole percentages. Their click handlers fill the
            // dialog from recent_data at the same address minus 200, rather than from these text
            // blocks.
            UpdateTextBlock(this.txtSetupOADamper, string.Format("{0}%", uval));
            // RADamper
            uval = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 350);
            UpdateTextBlock(this.txtSetupRADamper, string.Format("{0}%", uval));
            // EADamper
            uval = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 351);
            UpdateTextBlock(this.txtSetupEADamper, string.Format("{0}%", uval));
            // SADamper
            uval = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 352);
            UpdateTextBlock(this.txtSetupSADamper, string.Format("{0}%", uval));
            // 감시센서설정
            uval = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 355);
            // Registers 355 and 356 are the same enables that gate the AI3 and AI4 readings above.
            // Here any non-zero value is labelled "used".
            if (uval == 0)
                UpdateTextBlock(this.txtSetupEnableMonitoringTemper, this.Res2Str("unused"));
            else
                UpdateTextBlock(this.txtSetupEnableMonitoringTemper, this.Res2Str("used"));
            uval = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 356);
            if (uval == 0)
                UpdateTextBlock(this.txtSetupEnableMonitoringHumi, this.Res2Str("unused"));
            else
                UpdateTextBlock(this.txtSetupEnableMonitoringHumi, this.Res2Str("used"));
            // 외기센서설정
            uval = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 357);
            // Each sensor enable at 357-359 also shows or collapses its row of current values
            // through ShowGrid. Turning a sensor off therefore hides its readings, not just its
            // setup label.
            if (uval == 0)
            {
                text = this.Res2Str("unused");
                ShowGrid(rdefOA, false);
            }
            else
            {
                text = this.Res2Str("used");
                ShowGrid(rdefOA, true);
            }
            UpdateTextBlock(this.txtSetupOutdoorSensor, text);
            // 배기센서설정
            uval = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 358);
            if (uval == 0)
            {
                text = this.Res2Str("unused");
                ShowGrid(rdefEA, false);
            }
            else
            {
                text = this.Res2Str("used");
                ShowGrid(rdefEA, true);
            }
            UpdateTextBlock(this.txtSetupExhaustSensor, text);
            // 혼합센서설정
            uval = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 359);
            if (uval == 0)
            {
                text = this.Res2Str("unused");
                ShowGrid(rdefMA, false);
            }
            else
            {
                text = this.Res2Str("used");
                ShowGrid(rdefMA, true);
            }
            UpdateTextBlock(this.txtSetupMixSensor, text);
            // OA 온도 보정
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 360);
            UpdateTextBlock(this.txtSetupOutdoorTempCorrection, string.Format("{0:F1}℃", val * 0.1));
            // OA 습도 보정
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 361);
            UpdateTextBlock(this.txtSetupOutdoorHumidCorrection, string.Format("{0:F1}%", val * 0.1));
            // EA 온도 보정
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 362);
            UpdateTextBlock(this.txtSetupExhaustTempCorrection, string.Format("{0:F1}℃", val * 0.1));
            // EA 습도 보정
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 363);
            UpdateTextBlock(this.txtSetupExhaustHumidCorrection, string.Format("{0:F1}%", val * 0.1));
            // MIX 온도 보정
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 364);
            UpdateTextBlock(this.txtSetupMixTempCorrection, string.Format("{0:F1}℃", val * 0.1));
            // MIX 습도 보정
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 365);
            UpdateTextBlock(this.txtSetupMixHumidCorrection, string.Format("{0:F1}%", val * 0.1));
            // 감시온도 하한
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 369);
            UpdateTextBlock(this.txtSetupObserveTempLowerLimit, string.Format("{0:F1}℃", val * 0.1));
            // 감시온도 상한
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 370);
            UpdateTextBlock(this.txtSetupObserveTempUpperLimit, string.Format("{0:F1}℃", val * 0.1));
            // 감시습도 하한
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 371);
            UpdateTextBlock(this.txtSetupObserveHumidLowerLimit, string.Format("{0:F1}%", val * 0.1));
            // 감시습도 상한
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 372);
            UpdateTextBlock(this.txtSetupObserveHumidUpperLimit, string.Format("{0:F1}%", val * 0.1));
            // 감시온도 보정
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 375);
            UpdateTextBlock(this.txtSetupObserveTempSensorCorrection, string.Format("{0:F1}℃", val * 0.1));
            // 감시습도 보정
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 376);
            UpdateTextBlock(this.txtSetupObserveHumidSensorCorrection, string.Format("{0:F1}%", val * 0.1));

            // Fan proportion comes from register 378 and the second fan proportion from 389. Both
            // are read with IgnoreHighBit and shown as whole percentages.
            uval = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 378);
            UpdateTextBlock(this.txtSetupFanProportion, string.Format("{0}%", uval));
            // The damper delay treats 0 as "unused" like the other delays. Its click handler,
            // however, reads recent_data[179] directly for both the shown value and the unused
            // test.
            uval = Util.CalAddress.mGetConverterAddrToUInt16(data, 379);
            if (uval == 0) UpdateTextBlock(this.txtSetupDamperDelay, this.Res2Str("unused"));
            else UpdateTextBlock(this.txtSetupDamperDelay, string.Format("{0}{1}", uval, this.Res2Str("sec")));
            // AO5~8 보정
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 384);
            UpdateTextBlock(txtSetupAO5Correction, string.Format("{0}%", val));
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 385);
            UpdateTextBlock(txtSetupAO6Correction, string.Format("{0}%", val));
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 386);
            UpdateTextBlock(txtSetupAO7Correction, string.Format("{0}%", val));
            val = Util.CalAddress.mGetConverterAddrToInt16(data, 387);
            UpdateTextBlock(txtSetupAO8Correction, string.Format("{0}%", val));
            // MDamper
            uval = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 388);
            // Mix damper position from register 388. Its setup button is only made visible in Init
            // for one protocol key, but the value is displayed for every controller.
            UpdateTextBlock(this.txtSetupMixDamper, string.Format("{0}%", uval));
            uval = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 389);
            UpdateTextBlock(this.txtSetupFanProportion2, string.Format("{0}%", uval));

            #endregion setup panel
        }
        /// <summary>
        /// Sets the height of a row to 45 or 0 like ShowGrid, but splits the thread check from the
        /// work. The check either calls the worker directly or posts it to the row's dispatcher.
        /// </summary>
        void ShowTHCurrentInCurValuesPanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(ShowTHCurrentInCurValuesPanelCall), rdef, bShow);
        }
        /// <summary>
        /// Does the height change itself and must run on the row's owning thread.
        /// ShowTHCurrentInCurValuesPanel is the entry point that ensures this.
        /// </summary>
        void ShowTHCurrentInCurValuesPanelCall(RowDefinition rdef, bool bShow)
        {
            if (bShow) rdef.Height = new GridLength(45);
            else rdef.Height = new GridLength(0);
        }
        /// <summary>
        /// Unlike ShowGrid, this posts through BeginInvoke without checking the thread. The style
        /// change is always queued and applied after the current dispatcher work finishes, even
        /// when UpdateUI already runs on the UI thread.
        /// </summary>
        void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }

        /// <summary>
        /// Applies the cached on or off style. A mode bit that stays set re-applies the same style
        /// on every update.
        /// </summary>
        void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState) bd.Style = hvacOnStyle;
            else bd.Style = hvacOffStyle;
        }

        #region Setup Control Click Events
        // set temper (-20 ~ 80)
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Each setup call passes a title, the current display text, the unit, the register
            // address, a scale, a range caption and the numeric bounds. Scale 0x0a matches the
            // tenths format UpdateUI uses for register 263, so the display and the write agree on
            // units.
            SetupControllerValue(this.Res2Str("set_temp"), txtSetupTemper.Text, "℃", (ushort)263, 0x0a, string.Format("{0}:-20.0~80.0℃", this.Res2Str("range")), -20, 80);
        }
        // set humid (0 ~ 100)
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(this.Res2Str("set_humi"), txtSetupHumid.Text, "%", (ushort)264, 0x0a, string.Format("{0}:0.0~100.0%", this.Res2Str("range")), 0, 100);
        }
        // Cooling Deviation
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // The deviations share a 0.1-9.9 range. The lower bound of 0.1 excludes zero, even
            // though UpdateUI would display a raw 0 as "0.0".
            SetupControllerValue(this.Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", (ushort)265, 0x0a, string.Format("{0}:0.1~9.9℃", this.Res2Str("range")), 0.1, 9.9);
        }
        // Heating Deviation
        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(this.Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", (ushort)266, 0x0a, string.Format("{0}:0.1~9.9℃", this.Res2Str("range")), 0.1, 9.9);
        }
        // Humidity Deviation
        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(this.Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", (ushort)267, 0x0a, string.Format("{0}:0.1~9.9%", this.Res2Str("range")), 0.1, 9.9);
        }
        // Dehumidity Deviation
        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(this.Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", (ushort)268, 0x0a, string.Format("{0}:0.1~9.9%", this.Res2Str("range")), 0.1, 9.9);
        }
        // OA DAMPER
        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            // The current value comes from recent_data[149], the cached copy of register 349,
            // formatted as a percentage, instead of txtSetupOADamper. Scale 1 matches the unscaled
            // percentage display.
            SetupControllerValue(this.Res2Str("oa_damper"), string.Format("{0}%", this.controller.recent_data[149]), "%", (ushort)349, 1, string.Format("{0}:0~100%", this.Res2Str("range")), 0, 100);
        }
        // EA DAMPER
        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            // EA damper; recent_data[151] is the cached register 351.
            SetupControllerValue(this.Res2Str("ea_damper"), string.Format("{0}%", this.controller.recent_data[151]), "%", (ushort)351, 1, string.Format("{0}:0~100%", this.Res2Str("range")), 0, 100);
        }
        // RA DAMPER
        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            // RA damper; recent_data[150] is the cached register 350.
            SetupControllerValue(this.Res2Str("ra_damper"), string.Format("{0}%", this.controller.recent_data[150]), "%", (ushort)350, 1, string.Format("{0}:0~100%", this.Res2Str("range")), 0, 100);
        }
        // SA DAMPER
        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            // SA damper; recent_data[152] is the cached register 352.
            SetupControllerValue(this.Res2Str("sa_damper"), string.Format("{0}%", this.controller.recent_data[152]), "%", (ushort)352, 1, string.Format("{0}:0~100%", this.Res2Str("range")), 0, 100);
        }
        // fFan proportion
        private void btnSetupFanProportion_Click(object sender, RoutedEventArgs e)
        {
            // Fan proportion, seeded from recent_data[178], the cached register 378.
            SetupControllerValue(this.Res2Str("fan_rate"), string.Format("{0}%", this.controller.recent_data[178]), "%", (ushort)378, 1, string.Format("{0}:0~100%", this.Res2Str("range")), 0, 100);
        }
        // damper delay
        private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            // The single-matched-value variant adds four arguments: a bool, a matched value of 0,
            // the label for that value and whether the cached value currently equals it. The
            // damper delay passes false for the bool, where the power return and other delay
            // buttons pass true.
            SetupControllerValue_SingleMatchedValue(this.Res2Str("damper_delay"),
                string.Format("{0}{1}", this.controller.recent_data[179], this.Res2Str("sec")), this.Res2Str("sec"), (ushort)379, 1,
                string.Format("{0}:1~250{1}", this.Res2Str("range"), this.Res2Str("sec")), 1, 250,
                false, 0, this.Res2Str("unused"), (this.controller.recent_data[179] == 0));
        }
        // power return
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // Power return delay at register 252, with cached index 52. The last argument is true
            // when the controller currently stores 0, which UpdateUI shows as "unused".
            SetupControllerValue_SingleMatchedValue(this.Res2Str("outage_recovery"),
                txtSetupPowerReturn.Text, this.Res2Str("sec"), (ushort)252, 1,
                string.Format("{0}:1~250{1}", this.Res2Str("range"), this.Res2Str("sec")), 1, 250,
                true, 0, this.Res2Str("unused"), (this.controller.recent_data[52] == 0));
        }
        // Stop Delay
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // Stop delay, register 253, with cache index 53 for the "unused" test.
            SetupControllerValue_SingleMatchedValue(this.Res2Str("stop_delay"),
                txtSetupStopDelay.Text, this.Res2Str("sec"), (ushort)253, 1,
                string.Format("{0}:1~250{1}", this.Res2Str("range"), this.Res2Str("sec")), 1, 250,
                true, 0, this.Res2Str("unused"), (this.controller.recent_data[53] == 0));
        }
        // Cooling Delay
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Cooling delay, register 254, cache index 54.
            SetupControllerValue_SingleMatchedValue(this.Res2Str("cooling_delay"),
                txtSetupCoolingDelay.Text, this.Res2Str("sec"), (ushort)254, 1,
                string.Format("{0}:1~250{1}", this.Res2Str("range"), this.Res2Str("sec")), 1, 250,
                true, 0, this.Res2Str("unused"), (this.controller.recent_data[54] == 0));
        }
        // Heating Delay
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Heating delay, register 255, cache index 55.
            SetupControllerValue_SingleMatchedValue(this.Res2Str("heating_delay"),
                txtSetupHeatingDelay.Text, this.Res2Str("sec"), (ushort)255, 1,
                string.Format("{0}:1~250{1}", this.Res2Str("range"), this.Res2Str("sec")), 1, 250,
                true, 0, this.Res2Str("unused"), (this.controller.recent_data[55] == 0));
        }
        // Humidity Delay
        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            // Humidifying delay, register 256, cache index 56.
            SetupControllerValue_SingleMatchedValue(this.Res2Str("humi_delay"),
                txtSetupHumidDelay.Text, this.Res2Str("sec"), (ushort)256, 1,
                string.Format("{0}:1~250{1}", this.Res2Str("range"), this.Res2Str("sec")), 1, 250,
                true, 0, this.Res2Str("unused"), (this.controller.recent_data[56] == 0));
        }
        // Pump down (1 ~ 250) or Disable
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Pump down, register 257, cache index 57. Same 1-250 second range, with 0 as the
            // "unused" value.
            SetupControllerValue_SingleMatchedValue(this.Res2Str("pump_down"), 
                txtSetupPumpDown.Text, this.Res2Str("sec"), (ushort)257, 1,
                string.Format("{0}:1~250{1}", this.Res2Str("range"), this.Res2Str("sec")), 1, 250,
                true, 0, this.Res2Str("unused"), (this.controller.recent_data[57] == 0));
        }
        // dehumi stop temp
        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            // Uses scale 0x0a because register 262 is displayed in tenths, with 0 as the matched
            // "unused" value, the same as UpdateUI. The bounds allow 0.1 to 30 degrees.
            SetupControllerValue_SingleMatchedValue(
                this.Res2Str("dehumi_stop_temper"), txtSetupDeHumidStopTemp.Text, "℃", (ushort)262, 0x0a,
                string.Format("{0}:0.1~30.0℃", this.Res2Str("range")), 0.1, 30,
                true, 0, this.Res2Str("unused"), this.controller.recent_data[62] == 0);
        }
        // cooling step
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            // The list values 0-4 must stay in the same order as the branches UpdateUI uses for
            // register 269. The value picked here is what UpdateUI later decodes into the label
            // and the animated step count.
            ListValueItems items = new ListValueItems();
            items.Add(0, this.Res2Str("unused"));
            items.Add(1, this.Res2Str("step1"));
            items.Add(2, this.Res2Str("step2"));
            items.Add(3, this.Res2Str("direct_prop"));
            items.Add(4, this.Res2Str("inverse_prop"));
            SetupControllerListValue(this.Res2Str("cooling_step"), this.controller.recent_data[69], (ushort)269, true, items);
        }
        // Dehumid run
        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            // Values 0-2 match the three labels UpdateUI shows for register 270.
            ListValueItems items = new ListValueItems();
            items.Add(0, this.Res2Str("unused"));
            items.Add(1, this.Res2Str("cooling_defrost"));
            items.Add(2, this.Res2Str("heating_defrost"));
            SetupControllerListValue(this.Res2Str("dehumi_type"), this.controller.recent_data[70], (ushort)270, true, items);
        }
        // heating step
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            // Heating offers 0-7, matching the UpdateUI branches for register 271: five plain step
            // counts followed by the two proportional modes.
            ListValueItems items = new ListValueItems();
            items.Add(0, this.Res2Str("unused"));
            items.Add(1, this.Res2Str("step1"));
            items.Add(2, this.Res2Str("step2"));
            items.Add(3, this.Res2Str("step3"));
            items.Add(4, this.Res2Str("step4"));
            items.Add(5, this.Res2Str("step5"));
            items.Add(6, this.Res2Str("direct_prop"));
            items.Add(7, this.Res2Str("inverse_prop"));
            SetupControllerListValue(this.Res2Str("heating_step"), this.controller.recent_data[71], (ushort)271, true, items);
        }
        // humid step
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            // Humidifying offers the same five choices as cooling, for register 272.
            ListValueItems items = new ListValueItems();
            items.Add(0, this.Res2Str("unused"));
            items.Add(1, this.Res2Str("step1"));
            items.Add(2, this.Res2Str("step2"));
            items.Add(3, this.Res2Str("direct_prop"));
            items.Add(4, this.Res2Str("inverse_prop"));
            SetupControllerListValue(this.Res2Str("humi_step"), this.controller.recent_data[72], (ushort)272, true, items);
        }
        // cooling humid
        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            // Offers only 0 and 1 for register 273, although UpdateUI labels any non-zero value
            // "used".
            ListValueItems items = new ListValueItems();
            items.Add(0, this.Res2Str("unused"));
            items.Add(1, this.Res2Str("used"));
            SetupControllerListValue(this.Res2Str("set_humi_in_cooling"), this.controller.recent_data[73], (ushort)273, true, items);
        }
        // cooling shift
        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            // The list captions use "sequencial_switching", while UpdateUI labels value 0 of
            // register 343 with "seq_shift". Both refer to list value 0.
            ListValueItems items = new ListValueItems();
            items.Add(0, this.Res2Str("sequencial_switching"));
            items.Add(1, this.Res2Str("integral_shift"));
            SetupControllerListValue(this.Res2Str("cooling_shift"), this.controller.recent_data[143], (ushort)343, true, items);
        }
        // heating shift
        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            // Heating alternation, register 344, seeded from cache index 144.
            ListValueItems items = new ListValueItems();
            items.Add(0, this.Res2Str("sequencial_switching"));
            items.Add(1, this.Res2Str("integral_shift"));
            SetupControllerListValue(this.Res2Str("heating_shift"), this.controller.recent_data[144], (ushort)344, true, items);
        }
        // Humidify shift
        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            // Humidifying alternation, register 345, seeded from cache index 145.
            ListValueItems items = new ListValueItems();
            items.Add(0, this.Res2Str("sequencial_switching"));
            items.Add(1, this.Res2Str("integral_shift"));
            SetupControllerListValue(this.Res2Str("humidify_shift"), this.controller.recent_data[145], (ushort)345, true, items);
        }
        // sf1 alarm time
        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Alarm times use ParameterSetupControllerValue with scale 1 and a 0-250 second range.
            // Zero is an allowed value here, unlike the delay buttons, which start at 1 and treat
            // 0 as "unused".
            ParameterSetupControllerValue(this.Res2Str("sf_alarm_time"), txtSetupSFAlarm.Text, this.Res2Str("sec"), (ushort)298, 1,
                string.Format("{0}:0~250{1}", this.Res2Str("range"), this.Res2Str("sec")), 0, 250);
        }
        // rf alarm time
        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("rf_alarm_time"), txtSetupRFAlarm.Text, this.Res2Str("sec"), (ushort)299, 1,
                string.Format("{0}:0~250{1}", this.Res2Str("range"), this.Res2Str("sec")), 0, 250);
        }
        // comp1 alarm time
        private void btnSetupComp1Alarm_Click(object sender, RoutedEventArgs e)
        {
            // Passes registers 300 and 301 together, so one dialog value is sent to both. UpdateUI
            // only displays register 300.
            ParameterSetupMultiValue(this.Res2Str("alarm_time_comp"), txtSetupComp1Alarm.Text, this.Res2Str("sec"), 
                new ushort[] { 300, 301 }, 1, 
                string.Format("{0}:0~250{1}", this.Res2Str("range"), this.Res2Str("sec")), 0, 250);
        }
        // heating alarm time
        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Register 302 is displayed as the heating alarm time in UpdateUI.
            ParameterSetupControllerValue(this.Res2Str("alarm_time_heating"), txtSetupHeatingAlarm.Text, this.Res2Str("sec"), (ushort)302, 1,
                string.Format("{0}:0~250{1}", this.Res2Str("range"), this.Res2Str("sec")), 0, 250);
        }
        // humid alarm time
        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("humidify_alarm_time"), txtSetupHumidAlarm.Text, this.Res2Str("sec"), (ushort)303, 1,
                string.Format("{0}:0~250{1}", this.Res2Str("range"), this.Res2Str("sec")), 0, 250);
        }
        // leak alarm time
        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("alarm_time_wl"), txtSetupLeakAlarm.Text, this.Res2Str("sec"), (ushort)304, 1,
                string.Format("{0}:0~250{1}", this.Res2Str("range"), this.Res2Str("sec")), 0, 250);
        }
        // DP Alarm time
        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("dp_alarm_time"), txtSetupDPAlarm.Text, this.Res2Str("sec"), (ushort)305, 1,
                string.Format("{0}:0~250{1}", this.Res2Str("range"), this.Res2Str("sec")), 0, 250);
        }
        // halon alarm time
        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Halon alarm time, register 308. Its stop state arrives separately through bit 0x02
            // of register 242.
            ParameterSetupControllerValue(this.Res2Str("alarm_time_halon"), txtSetupHalonAlarm.Text, this.Res2Str("sec"), (ushort)308, 1,
                string.Format("{0}:0~250{1}", this.Res2Str("range"), this.Res2Str("sec")), 0, 250);
        }
        // remote alarm time
        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Remote alarm time, register 309. The remote stop state itself comes from bit 0x01 of
            // register 242.
            ParameterSetupControllerValue(this.Res2Str("alarm_time_remote"), txtSetupRemoteAlarm.Text, this.Res2Str("sec"), (ushort)309, 1,
                string.Format("{0}:0~250{1}", this.Res2Str("range"), this.Res2Str("sec")), 0, 250);
        }
        // Low temp
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Uses scale 10 and -201 as the matched value, the same value UpdateUI shows as
            // "unused" for register 259. The allowed range is -20.0 to 90.0 degrees.
            SetupControllerValue_SingleMatchedValue(this.Res2Str("alarm_low_temper"),
                txtSetupLowTempAlarm.Text , "℃", (ushort)259, 10,
                string.Format("{0}:-20.0~90.0℃", this.Res2Str("range")), -20, 90, 
                true, -201, this.Res2Str("unused"), this.controller.recent_data[59] == -201);
        }
        // HighTemp
        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // High temperature alarm, register 258, with the same -201 matched value and range as
            // the low alarm.
            SetupControllerValue_SingleMatchedValue(this.Res2Str("alarm_high_temper"),
            txtSetupHighTempAlarm.Text , "℃", (ushort)258, 10,
            string.Format("{0}:-20.0~90.0℃", this.Res2Str("range")), -20, 90,
            true, -201, this.Res2Str("unused"), this.controller.recent_data[58] == -201);
        }
        // 저습 경보
        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Humidity alarms use -1 as the matched value, mirroring the -1 that UpdateUI shows as
            // "unused" for register 261. The range is 0-100 percent in tenths.
            SetupControllerValue_SingleMatchedValue(this.Res2Str("low_humi_alarm"),
                txtSetuplowHumidAlarm.Text, "%", (ushort)261, 10,
                string.Format("{0}:0.0~100.0%", this.Res2Str("range")), 0, 100,
                true, -1, this.Res2Str("unused"), this.controller.recent_data[61] == -1);
        }
        // 고습 경보
        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            // High humidity alarm, register 260, with the same -1 matched value.
            SetupControllerValue_SingleMatchedValue(this.Res2Str("high_humi_alarm"),
              txtSetupHighHumidAlarm.Text, "%", (ushort)260, 10,
              string.Format("{0}:0.0~100.0%", this.Res2Str("range")), 0, 100,
              true, -1, this.Res2Str("unused"), this.controller.recent_data[60] == -1);
        }
        // 온도 상한
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Temperature limits at 337 and 338 use scale 10 with a -50 to 100 degree range. The
            // upper and lower limits are set by separate dialogs.
            ParameterSetupControllerValue(this.Res2Str("temper_max"), txtSetupTempUpperLimit.Text, "℃", (ushort)338, 10,
                string.Format("{0}:-50.0~100.0℃", this.Res2Str("range")), -50, 100);
        }
        // 온도 하한
        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("temper_min"), txtSetupTempLowerLimit.Text, "℃", (ushort)337, 10,
                string.Format("{0}:-50.0~100.0℃", this.Res2Str("range")), -50, 100);
        }
        // 습도 상한
        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Humidity limits at 339 and 340 use scale 10 with a 0-100 percent range.
            ParameterSetupControllerValue(this.Res2Str("humi_max"), txtSetupHumidUpperLimit.Text, "%", (ushort)340, 10,
                string.Format("{0}:0~100.0%", this.Res2Str("range")), 0, 100);
        }
        // 습도 하한
        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("humi_min"), txtSetupHumidLowerLimit.Text, "%", (ushort)339, 10, 
                string.Format("{0}:0~100.0%", this.Res2Str("range")), 0, 100);
        }
        // 감시온도 하한
        private void btnSetupObserveTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // Monitoring limits at 369-372 mirror the main limits, with the same scales and
            // ranges.
            ParameterSetupControllerValue(this.Res2Str("monitoring_temper_lower_limit"), txtSetupObserveTempLowerLimit.Text, "℃", (ushort)369, 10,
                string.Format("{0}:-50.0~100.0℃", this.Res2Str("range")), -50, 100);
        }
        // 감시온도 상한
        private void btnSetupObserveTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("monitoring_temper_upper_limit"), txtSetupObserveTempUpperLimit.Text, "℃", (ushort)370, 10,
                string.Format("{0}:-50.0~100.0℃", this.Res2Str("range")), -50, 100);
        }
        // 감시습도 하한
        private void btnSetupObserveHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("monitoring_humi_lower_limit"), txtSetupObserveHumidLowerLimit.Text, "%", (ushort)371, 10,
                string.Format("{0}:0~100.0%", this.Res2Str("range")), 0, 100);
        }
        // 감시습도 상한
        private void btnSetupObserveHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("monitoring_humi_upper_limit"), txtSetupObserveHumidUpperLimit.Text, "%", (ushort)372, 10,
                string.Format("{0}:0~100.0%", this.Res2Str("range")), 0, 100);
        }
        // 감시온습도센서 설정
        private void btnSetupEnableMonitoringTemper_Click(object sender, RoutedEventArgs e)
        {
            // Register 355 also decides whether UpdateUI shows the AI3 reading or a dash.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("monitoring_temper_sensor"), this.controller.recent_data[155], (ushort)355, true, items);
        }
        /// <summary>
        /// Register 356 also gates the AI4 reading. Only the value 1 offered here makes UpdateUI
        /// show it.
        /// </summary>
        private void btnSetupEnableMonitoringHumi_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("monitoring_humi_sensor"), this.controller.recent_data[156], (ushort)356, true, items);
        }
        // 외기센서설정
        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            // Choosing 0 or 1 here for register 357 also collapses or restores the outdoor row on
            // the next UpdateUI, through ShowGrid.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("enable_oa_sensor"), this.controller.recent_data[157], (ushort)357, true, items);
        }
        // 배기센서설정
        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            // Register 358 controls the exhaust row the same way.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("enable_ea_sensor"), this.controller.recent_data[158], (ushort)358, true, items);
        }
        // 혼합센서설정
        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            // Register 359 controls the mixed-air row the same way.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("enable_mix_sensor"), this.controller.recent_data[159], (ushort)359, true, items);
        }
        // AO 출력선택. AO1~4
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            // The ten function codes must stay in the same order as the chains in UpdateUI that
            // turn register 329 back into ao1Name. A new code added here also needs a branch
            // there, or the label keeps its previous text.
            ListValueItems items = new ListValueItems();
            items.Add(0, this.Res2Str("cooling"));
            items.Add(1, this.Res2Str("heating"));
            items.Add(2, this.Res2Str("humidify"));
            items.Add(3, this.Res2Str("temper"));
            items.Add(4, this.Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            items.Add(9, "FAN");
            SetupControllerListValue("AO1", this.controller.recent_data[129], (ushort)329, true, items);
        }
        /// <summary>
        /// AO2 function, register 330, cache index 130, same list.
        /// </summary>
        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, this.Res2Str("cooling"));
            items.Add(1, this.Res2Str("heating"));
            items.Add(2, this.Res2Str("humidify"));
            items.Add(3, this.Res2Str("temper"));
            items.Add(4, this.Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            items.Add(9, "FAN");
            SetupControllerListValue("AO2", this.controller.recent_data[130], (ushort)330, true, items);
        }
        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, this.Res2Str("cooling"));
            items.Add(1, this.Res2Str("heating"));
            items.Add(2, this.Res2Str("humidify"));
            items.Add(3, this.Res2Str("temper"));
            items.Add(4, this.Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            items.Add(9, "FAN");
            SetupControllerListValue("AO3", this.controller.recent_data[131], (ushort)331, true, items);
        }
        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, this.Res2Str("cooling"));
            items.Add(1, this.Res2Str("heating"));
            items.Add(2, this.Res2Str("humidify"));
            items.Add(3, this.Res2Str("temper"));
            items.Add(4, this.Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            items.Add(9, "FAN");
            SetupControllerListValue("AO4", this.controller.recent_data[132], (ushort)332, true, items);
        }
        /// <summary>
        /// AO5 uses register 380 and cache index 180, apart from the AO1-AO4 block at 329-332.
        /// </summary>
        private void btnSetupAO5Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, this.Res2Str("cooling"));
            items.Add(1, this.Res2Str("heating"));
            items.Add(2, this.Res2Str("humidify"));
            items.Add(3, this.Res2Str("temper"));
            items.Add(4, this.Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            items.Add(9, "FAN");
            SetupControllerListValue("AO5", this.controller.recent_data[180], (ushort)380, true, items);
        }
        private void btnSetupAO6Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, this.Res2Str("cooling"));
            items.Add(1, this.Res2Str("heating"));
            items.Add(2, this.Res2Str("humidify"));
            items.Add(3, this.Res2Str("temper"));
            items.Add(4, this.Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            items.Add(9, "FAN");
            SetupControllerListValue("AO6", this.controller.recent_data[181], (ushort)381, true, items);
        }
        private void btnSetupAO7Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, this.Res2Str("cooling"));
            items.Add(1, this.Res2Str("heating"));
            items.Add(2, this.Res2Str("humidify"));
            items.Add(3, this.Res2Str("temper"));
            items.Add(4, this.Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            items.Add(9, "FAN");
            SetupControllerListValue("AO7", this.controller.recent_data[182], (ushort)382, true, items);
        }
        private void btnSetupAO8Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, this.Res2Str("cooling"));
            items.Add(1, this.Res2Str("heating"));
            items.Add(2, this.Res2Str("humidify"));
            items.Add(3, this.Res2Str("temper"));
            items.Add(4, this.Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            items.Add(9, "FAN");
            SetupControllerListValue("AO8", this.controller.recent_data[183], (ushort)383, true, items);
        }
        // AO 보정값 AO1~4
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            // AO corrections use scale 1 and a ±20 percent range, matching the whole-percent
            // display of registers 333-336.
            ParameterSetupControllerValue(this.Res2Str("ao1_cal"), txtSetupAO1Correction.Text, "%", (ushort)333, 1,
                string.Format("{0}:-20~20%", this.Res2Str("range")), -20, 20);
        }
        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("ao2_cal"), txtSetupAO2Correction.Text, "%", (ushort)334, 1,
                string.Format("{0}:-20~20%", this.Res2Str("range")), -20, 20);
        }
        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("ao3_cal"), txtSetupAO3Correction.Text, "%", (ushort)335, 1,
                string.Format("{0}:-20~20%", this.Res2Str("range")), -20, 20);
        }
        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("ao4_cal"), txtSetupAO4Correction.Text, "%", (ushort)336, 1,
                string.Format("{0}:-20~20%", this.Res2Str("range")), -20, 20);
        }
        // AO5~8 보정
        private void btnSetupAO5Correction_Click(object sender, RoutedEventArgs e)
        {
            // AO5-AO8 corrections at 384-387 use the same scale and range.
            ParameterSetupControllerValue(this.Res2Str("ao5_cal"), txtSetupAO5Correction.Text, "%", (ushort)384, 1,
                string.Format("{0}:-20~20%",this.Res2Str("range")), -20, 20);
        }
        private void btnSetupAO6Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("ao6_cal"), txtSetupAO6Correction.Text, "%", (ushort)385, 1,
                string.Format("{0}:-20~20%", this.Res2Str("range")), -20, 20);
        }
        private void btnSetupAO7Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("ao7_cal"), txtSetupAO7Correction.Text, "%", (ushort)386, 1,
                string.Format("{0}:-20~20%", this.Res2Str("range")), -20, 20);
        }
        private void btnSetupAO8Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("ao8_cal"), txtSetupAO8Correction.Text, "%", (ushort)387, 1,
                string.Format("{0}:-20~20%", this.Res2Str("range")), -20, 20);
        }
        // 온도보정
        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Scale 10 matches the tenths display of register 316. The temperature corrections
            // allow ±9.9 degrees, while the humidity corrections allow ±20 percent.
            ParameterSetupControllerValue(this.Res2Str("temper_cal"), txtSetupTempCorrection.Text, "℃", (ushort)316, 10,
                string.Format("{0}:-9.9~9.9℃", this.Res2Str("range")), -9.9, 9.9);
        }
        // 습도보정
        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%", (ushort)317, 10,
                string.Format("{0}:-20.0~20.0%", this.Res2Str("range")), -20, 20);
        }
        // OA 온도보정
        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Outdoor, exhaust and mixed corrections at 360-365 alternate temperature and
            // humidity, with the same pairs of ranges as the main sensor.
            ParameterSetupControllerValue(this.Res2Str("oa_temper_cal"), txtSetupOutdoorTempCorrection.Text, "℃", (ushort)360, 10,
                string.Format("{0}:-9.9~9.9℃", this.Res2Str("range")), -9.9, 9.9);
        }
        // OA 습도보정
        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("oa_humi_cal"), txtSetupOutdoorHumidCorrection.Text, "%", (ushort)361, 10,
                string.Format("{0}:-20.0~20.0%", this.Res2Str("range")), -20, 20);
        }
        // EA 온도보정
        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("ea_temper_cal"), txtSetupExhaustTempCorrection.Text, "℃", (ushort)362, 10,
                string.Format("{0}:-9.9~9.9℃", this.Res2Str("range")), -9.9, 9.9);
        }
        // EA 습도보정
        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("ea_humi_cal"), txtSetupExhaustHumidCorrection.Text, "%", (ushort)363, 10,
                string.Format("{0}:-20.0~20.0%", this.Res2Str("range")), -20, 20);
        }
        // MIX 온도보정
        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("mix_temp_cal"), txtSetupMixTempCorrection.Text, "℃", (ushort)364, 10,
                string.Format("{0}:-9.9~9.9℃", this.Res2Str("range")), -9.9, 9.9);
        }
        // MIX 습도보정
        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("mix_humi_cal"), txtSetupMixHumidCorrection.Text, "%", (ushort)365, 10,
                string.Format("{0}:-20.0~20.0%", this.Res2Str("range")), -20, 20);
        }
        // 감시온도 보정
        private void btnSetupObserveTempSensorCorrection_Click(object sender, RoutedEventArgs e)
        {
            // The monitoring corrections at 375 and 376 both pass the "%" unit and a ±20 range
            // with scale 10, while UpdateUI displays register 375 with ℃.
            ParameterSetupControllerValue(this.Res2Str("monitoring_temper_cal"), txtSetupObserveTempSensorCorrection.Text, "%", (ushort)375, 10,
                string.Format("{0}:-20~20%",this.Res2Str("range")), -20, 20);
        }
        // 감시습도 보정
        private void btnSetupObserveHumidSensorCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(this.Res2Str("monitoring_humi_cal"), txtSetupObserveHumidSensorCorrection.Text, "%", (ushort)376, 10,
                string.Format("{0}:-20~20%", this.Res2Str("range")), -20, 20);
        }

        // MDamper
        private void btnSetupMixDamper_Click(object sender, RoutedEventArgs e)
        {
            // Mix damper, register 388, seeded from recent_data[188]. It is reachable only when
            // Init has made its button visible.
            SetupControllerValue(this.Res2Str("mix_damper"), string.Format("{0}%", this.controller.recent_data[188]), "%", (ushort)388, 1,
                string.Format("{0}:0~100%", this.Res2Str("range")), 0, 100);
        }
        // fFan proportion
        private void btnSetupFanProportion2_Click(object sender, RoutedEventArgs e)
        {
            // Second fan proportion, register 389, seeded from cache index 189.
            SetupControllerValue(this.Res2Str("fan_prop2"), string.Format("{0}%", this.controller.recent_data[189]), "%", (ushort)389, 1,
                string.Format("{0}:0~100%", this.Res2Str("range")), 0, 100);
        }
        #endregion Setup Control Click Events
        #region Power Button
        /// <summary>
        /// Sends a power change for register 248, passing the cached current value recent_data[48]
        /// and mask 1, the same bit UpdateUI uses for the power image.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller, recent_data cannot be read, so an error box is shown and
            // nothing is sent.
            if (this.controller == null) 
            {
                MessageBox.Show(this.Res2Str("control_invalid_controller"), this.Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            //On/OFF (according to current status)
            this.SetupChangePowerValue((ushort)248, (ushort)controller.recent_data[48], (ushort)1);
        }
        #endregion
        /// <summary>
        /// Edits the weekly schedule. The dialog is seeded from recent_data, the user's result is
        /// compared field by field with those seeds, and only the fields that differ are written.
        /// Changes are refused while the unit is powered on.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            ScheduleWndForHVAC wndSchedule = new ScheduleWndForHVAC();

            // Set once the first write has gone out. Only that first write carries the description
            // text; every later write in the same save is sent without it.
            bool bSameCheck = false;
            // Index 0 is the overall schedule enable from cache index 166. Indexes 1-7 are the day
            // enables Sunday to Saturday from cache 89-95. The time arrays use 0-6 for Sunday to
            // Saturday.
            bool[] bOld = new bool[8] { false, false, false, false, false, false, false, false };
            int[] iStartTimeValues = new int[7];
            int[] iEndTimeValues = new int[7];

            if (this.controller.recent_data[166] > 0)
            {
                wndSchedule.chkUseSchedule.IsChecked = true;
                bOld[0] = true;
            }
            if (this.controller.recent_data[89] > 0)
            {
                wndSchedule.chkSundayUse.IsChecked = true;
                bOld[1] = true;
            }
            // Start times come from cache 75-81 and end times from 82-88, used directly as combo
            // box indexes. The saved old value is read back from SelectedIndex after assignment,
            // so the comparison uses what the combo actually accepted.
            wndSchedule.cmbSundayStartTime.SelectedIndex = this.controller.recent_data[75];
            wndSchedule.cmbSundayEndTime.SelectedIndex = this.controller.recent_data[82];
            iStartTimeValues[0] = wndSchedule.cmbSundayStartTime.SelectedIndex;
            iEndTimeValues[0] = wndSchedule.cmbSundayEndTime.SelectedIndex;

            if (this.controller.recent_data[90] > 0)
            {
                wndSchedule.chkMondayUse.IsChecked = true;
                bOld[2] = true;
            }
            wndSchedule.cmbMondayStartTime.SelectedIndex = this.controller.recent_data[76];
            wndSchedule.cmbMondayEndTime.SelectedIndex = this.controller.recent_data[83];
            iStartTimeValues[1] = wndSchedule.cmbMondayStartTime.SelectedIndex;
            iEndTimeValues[1] = wndSchedule.cmbMondayEndTime.SelectedIndex;

            if (this.controller.recent_data[91] > 0)
            {
                wndSchedule.chkTuesdayUse.IsChecked = true;
                bOld[3] = true;
            }
            wndSchedule.cmbTuesdayStartTime.SelectedIndex = this.controller.recent_data[77];
            wndSchedule.cmbTuesdayEndTime.SelectedIndex = this.controller.recent_data[84];
            iStartTimeValues[2] = wndSchedule.cmbTuesdayStartTime.SelectedIndex;
            iEndTimeValues[2] = wndSchedule.cmbTuesdayEndTime.SelectedIndex;

            if (this.controller.recent_data[92] > 0)
            {
                wndSchedule.chkWednsdayUse.IsChecked = true;
                bOld[4] = true;
            }
            wndSchedule.cmbWednsdayStartTime.SelectedIndex = this.controller.recent_data[78];
            wndSchedule.cmbWednsdayEndTime.SelectedIndex = this.controller.recent_data[85];
            iStartTimeValues[3] = wndSchedule.cmbWednsdayStartTime.SelectedIndex;
            iEndTimeValues[3] = wndSchedule.cmbWednsdayEndTime.SelectedIndex;

            if (this.controller.recent_data[93] > 0)
            {
                wndSchedule.chkThursdayUse.IsChecked = true;
                bOld[5] = true;
            }
            wndSchedule.cmbThursdayStartTime.SelectedIndex = this.controller.recent_data[79];
            wndSchedule.cmbThursdayEndTime.SelectedIndex = this.controller.recent_data[86];
            iStartTimeValues[4] = wndSchedule.cmbThursdayStartTime.SelectedIndex;
            iEndTimeValues[4] = wndSchedule.cmbThursdayEndTime.SelectedIndex;

            if (this.controller.recent_data[94] > 0)
            {
                wndSchedule.chkFridayUse.IsChecked = true;
                bOld[6] = true;
            }
            wndSchedule.cmbFridayStartTime.SelectedIndex = this.controller.recent_data[80];
            wndSchedule.cmbFridayEndTime.SelectedIndex = this.controller.recent_data[87];
            iStartTimeValues[5] = wndSchedule.cmbFridayStartTime.SelectedIndex;
            iEndTimeValues[5] = wndSchedule.cmbFridayEndTime.SelectedIndex;

            if (this.controller.recent_data[95] > 0)
            {
                wndSchedule.chkSaturdayUse.IsChecked = true;
                bOld[7] = true;
            }
            wndSchedule.cmbSaturdayStartTime.SelectedIndex = this.controller.recent_data[81];
            wndSchedule.cmbSaturdayEndTime.SelectedIndex = this.controller.recent_data[88];
            iStartTimeValues[6] = wndSchedule.cmbSaturdayStartTime.SelectedIndex;
            iEndTimeValues[6] = wndSchedule.cmbSaturdayEndTime.SelectedIndex;

            // Everything below runs only when the dialog returns true; cancelling sends nothing.
            if ((bool)wndSchedule.ShowDialog())
            {
                // The power bit is checked only after the dialog closes. If bit 0x01 of the power
                // register is set, the user's edits are dropped with a message and nothing is
                // written.
                int pwr = controller.recent_data[(ushort)HVACDDC478V129ADDR.GET_PWR_ON];
                bool IsOn;
                IsOn = (pwr & 0x01) > 0 ? true : false;
                if (IsOn)
                {
                    MessageBox.Show(this.Res2Str("cant_change_on_running"));
                    return;
                }
                ushort val = 0;
                ushort addr = (ushort)HVACDDC478V129ADDR.CMND_USESCHEDULE;
                string desc = this.Res2Str("changed_schedule");
                // The overall enable is written first, with 1 or 0, and always carries the
                // description because it is the first possible write.
                if (bOld[0] != (bool)wndSchedule.chkUseSchedule.IsChecked)
                {
                    SetValueForController(addr, wndSchedule.chkUseSchedule.IsChecked == true ? 1 : 0, desc);
                    bSameCheck = true;
                }
                // Start times are compared and written in order from Sunday to Saturday. If, for
                // example, only Tuesday's start changed from 16 to 18, just that one write goes
                // out, and it carries the description because it is the first.
                addr = (ushort)HVACDDC478V129ADDR.CMND_SUNDAY_STARTTIME;
                if (iStartTimeValues[0] != wndSchedule.cmbSundayStartTime.SelectedIndex)
                {
                    val = (ushort)wndSchedule.cmbSundayStartTime.SelectedIndex;
                    if (bSameCheck) SetValueForController(addr, val);
                    else SetValueForController(addr, val, desc);
                    bSameCheck = true;
                }
                addr = (ushort)HVACDDC478V129ADDR.CMND_MONDAY_STARTTIME;
                if (iStartTimeValues[1] != wndSchedule.cmbMondayStartTime.SelectedIndex)
                {
                    val = (ushort)wndSchedule.cmbMondayStartTime.SelectedIndex;
                    if (bSameCheck) SetValueForController(addr, val);
                    else SetValueForController(addr, val, desc); 
                    bSameCheck = true;
                }
                addr = (ushort)HVACDDC478V129ADDR.CMND_TUESDAY_STARTTIME;
                if (iStartTimeValues[2] != wndSchedule.cmbTuesdayStartTime.SelectedIndex)
                {
                    val = (ushort)wndSchedule.cmbTuesdayStartTime.SelectedIndex;
                    if (bSameCheck) SetValueForController(addr, val);
                    else SetValueForController(addr, val, desc); 
                    bSameCheck = true;
                }
                addr = (ushort)HVACDDC478V129ADDR.CMND_WEDNSDAY_STARTTIME;
                if (iStartTimeValues[3] != wndSchedule.cmbWednsdayStartTime.SelectedIndex)
                {
                    val = (ushort)wndSchedule.cmbWednsdayStartTime.SelectedIndex;
                    if (bSameCheck) SetValueForController(addr, val);
                    else SetValueForController(addr, val, desc); 
                    bSameCheck = true;
                }
                addr = (ushort)HVACDDC478V129ADDR.CMND_THURSDAY_STARTTIME;
                if (iStartTimeValues[4] != wndSchedule.cmbThursdayStartTime.SelectedIndex)
                {
                    val = (ushort)wndSchedule.cmbThursdayStartTime.SelectedIndex;
                    if (bSameCheck) SetValueForController(addr, val);
                    else SetValueForController(addr, val, desc); 
                    bSameCheck = true;
                }
                addr = (ushort)HVACDDC478V129ADDR.CMND_FRIDAY_STARTTIME;
                if (iStartTimeValues[5] != wndSchedule.cmbFridayStartTime.SelectedIndex)
                {
                    val = (ushort)wndSchedule.cmbFridayStartTime.SelectedIndex;
                    if (bSameCheck) SetValueForController(addr, val);
                    else SetValueForController(addr, val, desc); 
                    bSameCheck = true;
                }
                addr = (ushort)HVACDDC478V129ADDR.CMND_SATURDAY_STARTTIME;
                if (iStartTimeValues[6] != wndSchedule.cmbSaturdayStartTime.SelectedIndex)
                {
                    val = (ushort)wndSchedule.cmbSaturdayStartTime.SelectedIndex;
                    if (bSameCheck) SetValueForController(addr, val);
                    else SetValueForController(addr, val, desc); 
                    bSameCheck = true;
                }
                
                // End times follow the start times in the same day order and with the same
                // first-write rule.
                addr = (ushort)HVACDDC478V129ADDR.CMND_SUNDAY_ENDTIME;
                if (iEndTimeValues[0] != wndSchedule.cmbSundayEndTime.SelectedIndex)
                {
                    val = (ushort)wndSchedule.cmbSundayEndTime.SelectedIndex;
                    if (bSameCheck) SetValueForController(addr, val);
                    else SetValueForController(addr, val, desc); 
                    bSameCheck = true;
                }
                addr = (ushort)HVACDDC478V129ADDR.CMND_MONDAY_ENDTIME;
                if (iEndTimeValues[1] != wndSchedule.cmbMondayEndTime.SelectedIndex)
                {
                    val = (ushort)wndSchedule.cmbMondayEndTime.SelectedIndex;
                    if (bSameCheck) SetValueForController(addr, val);
                    else SetValueForController(addr, val, desc); 
                    bSameCheck = true;
                }
                addr = (ushort)HVACDDC478V129ADDR.CMND_TUESDAY_ENDTIME;
                if (iEndTimeValues[2] != wndSchedule.cmbTuesdayEndTime.SelectedIndex)
                {
                    val = (ushort)wndSchedule.cmbTuesdayEndTime.SelectedIndex;
                    if (bSameCheck) SetValueForController(addr, val);
                    else SetValueForController(addr, val, desc); 
                    bSameCheck = true;
                }
                addr = (ushort)HVACDDC478V129ADDR.CMND_WEDNSDAY_ENDTIME;
                if (iEndTimeValues[3] != wndSchedule.cmbWednsdayEndTime.SelectedIndex)
                {
                    val = (ushort)wndSchedule.cmbWednsdayEndTime.SelectedIndex;
                    if (bSameCheck) SetValueForController(addr, val);
                    else SetValueForController(addr, val, desc); 
                    bSameCheck = true;
                }
                addr = (ushort)HVACDDC478V129ADDR.CMND_THURSDAY_ENDTIME;
                if (iEndTimeValues[4] != wndSchedule.cmbThursdayEndTime.SelectedIndex)
                {
                    val = (ushort)wndSchedule.cmbThursdayEndTime.SelectedIndex;
                    if (bSameCheck) SetValueForController(addr, val);
                    else SetValueForController(addr, val, desc); 
                    bSameCheck = true;
                }
                addr = (ushort)HVACDDC478V129ADDR.CMND_FRIDAY_ENDTIME;
                if (iEndTimeValues[5] != wndSchedule.cmbFridayEndTime.SelectedIndex)
                {
                    val = (ushort)wndSchedule.cmbFridayEndTime.SelectedIndex;
                    if (bSameCheck) SetValueForController(addr, val);
                    else SetValueForController(addr, val, desc); 
                    bSameCheck = true;
                }
                addr = (ushort)HVACDDC478V129ADDR.CMND_SATURDAY_ENDTIME;
                if (iEndTimeValues[6] != wndSchedule.cmbSaturdayEndTime.SelectedIndex)
                {
                    val = (ushort)wndSchedule.cmbSaturdayEndTime.SelectedIndex;
                    if (bSameCheck) SetValueForController(addr, val);
                    else SetValueForController(addr, val, desc); 
                    bSameCheck = true;
                }

                // Day enables are written last, as 1 or 0, each only when its checkbox differs
                // from the cached state.
                addr = (ushort)HVACDDC478V129ADDR.CMND_SUNDAY_USE;
                if (bOld[1] != (bool)wndSchedule.chkSundayUse.IsChecked)
                {
                    val = (ushort)(wndSchedule.chkSundayUse.IsChecked == true ? 1 : 0);
                    if (bSameCheck) SetValueForController(addr, val);
                    else SetValueForController(addr, val, desc); 
                    bSameCheck = true;
                }
                addr = (ushort)HVACDDC478V129ADDR.CMND_MONDAY_USE;
                if (bOld[2] != (bool)wndSchedule.chkMondayUse.IsChecked)
                {
                    val = (ushort)(wndSchedule.chkMondayUse.IsChecked == true ? 1 : 0);
                    if (bSameCheck) SetValueForController(addr, val);
                    else SetValueForController(addr, val, desc); 
                    bSameCheck = true;
                }
                addr = (ushort)HVACDDC478V129ADDR.CMND_TUESDAY_USE;
                if (bOld[3] != (bool)wndSchedule.chkTuesdayUse.IsChecked)
                {
                    val = (ushort)(wndSchedule.chkTuesdayUse.IsChecked == true ? 1 : 0);
                    if (bSameCheck) SetValueForController(addr, val);
                    else SetValueForController(addr, val, desc); 
                    bSameCheck = true;
                }
                addr = (ushort)HVACDDC478V129ADDR.CMND_WEDNSDAY_USE;
                if (bOld[4] != (bool)wndSchedule.chkWednsdayUse.IsChecked)
                {
                    val = (ushort)(wndSchedule.chkWednsdayUse.IsChecked == true ? 1 : 0);
                    if (bSameCheck) SetValueForController(addr, val);
                    else SetValueForController(addr, val, desc); 
                    bSameCheck = true;
                }
                addr = (ushort)HVACDDC478V129ADDR.CMND_THURSDAY_USE;
                if (bOld[5] != (bool)wndSchedule.chkThursdayUse.IsChecked)
                {
                    val = (ushort)(wndSchedule.chkThursdayUse.IsChecked == true ? 1 : 0);
                    if (bSameCheck) SetValueForController(addr, val);
                    else SetValueForController(addr, val, desc); 
                    bSameCheck = true;
                }
                addr = (ushort)HVACDDC478V129ADDR.CMND_FRIDAY_USE;
                if (bOld[6] != (bool)wndSchedule.chkFridayUse.IsChecked)
                {
                    val = (ushort)(wndSchedule.chkFridayUse.IsChecked == true ? 1 : 0);
                    if (bSameCheck) SetValueForController(addr, val);
                    else SetValueForController(addr, val, desc); 
                    bSameCheck = true;
                }
                addr = (ushort)HVACDDC478V129ADDR.CMND_SATURDAY_USE;
                if (bOld[7] != (bool)wndSchedule.chkSaturdayUse.IsChecked)
                {
                    val = (ushort)(wndSchedule.chkSaturdayUse.IsChecked == true ? 1 : 0);
                    if (bSameCheck) SetValueForController(addr, val);
                    else SetValueForController(addr, val, desc); 
                    bSameCheck = true;
                }
            }
        }
        #endregion
        #region Initialization operation of detail view
        /// <summary>
        /// Returns the view to a neutral state. The four mode borders get the off style, the power
        /// image gets a zero status, the banners are hidden, and the LEDs are fed a zero status.
        /// The text blocks are cleared and the animation is restored to the same full configuration
        /// Init sets up.
        /// </summary>
        public override void InitializeUI()
        {
            SetHVACState(bdCooing, false);
            SetHVACState(bdHeating, false);
            SetHVACState(bdHumid, false);
            SetHVACState(bdDehumid, false);
            SetImagePowerButton(imgPower, 0, 0);

            // Only the banners are hidden; bHaronStop and bRemoteStop keep their values. If either
            // flag was set, the next timer tick starts blinking that banner again.
            ShowControl(txtHaronStop, false);
            ShowControl(txtRemoteStop, false);

            // Clearing the setup values leaves the AO name fields untouched, so the next UpdateUI
            // with an unrecognised function code shows the old label again.
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");

            // Current values (PV:Value of TH Sensor, DO:Output)
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curOutdoorTemper, "");
            UpdateTextBlock(curOutdoorHumi, "");
            UpdateTextBlock(curExhaustTemper, "");
            UpdateTextBlock(curExhaustHumi, "");
            UpdateTextBlock(curMixedTemper, "");
            UpdateTextBlock(curMixedHumi, "");

            // Output status
            SetLEDForSystem(0, 1, imgOutputSupplyFan);
            SetLEDForSystem(0, 2, imgOutputReturnFan);
            SetLEDForSystem(0, 4, imgOutputSol1);
            SetLEDForSystem(0, 8, imgOutputComp1);
            SetLEDForSystem(0, 16, imgOutputSol2);
            SetLEDForSystem(0, 32, imgOutputComp2);
            SetLEDForSystem(0, 4, imgOutputHeater1);
            SetLEDForSystem(0, 8, imgOutputHeater2);
            SetLEDForSystem(0, 16, imgOutputHeater3);
            SetLEDForSystem(0, 32, imgOutputHeater4);
            SetLEDForSystem(0, 64, imgOutputHeater5);
            SetLEDForSystem(0, 128, imgOutputHumi1);
            SetLEDForSystem(0, 1, imgOutputHumi2);
            SetLEDForSystem(0, 2, imgOutputVariable);
            SetLEDForSystem(0, 4, imgOutputWaterSupply);

            // warning
            SetLEDForWarning(0, 1, imgWarnSupplyFan);
            SetLEDForWarning(0, 2, imgWarnReturnFan);
            SetLEDForWarning(0, 16, imgWarnAI1Sensor);
            SetLEDForWarning(0, 32, imgWarnAI2Sensor);
            SetLEDForWarning(0, 64, imgWarnAI3Sensor);
            SetLEDForWarning(0, 128, imgWarnAI4Sensor);
            SetLEDForWarning(0, 1, imgWarnTemperSensor);
            SetLEDForWarning(0, 2, imgWarnHumiSensor);
            SetLEDForWarning(0, 4, imgWarnComp1);
            SetLEDForWarning(0, 8, imgWarnComp2);
            SetLEDForWarning(0, 16, imgWarnComp3);
            SetLEDForWarning(0, 32, imgWarnComp4);
            SetLEDForWarning(0, 64, imgWarnHeater);
            SetLEDForWarning(0, 128, imgWarnHumidifier);
            SetLEDForWarning(0, 1, imgWarnWaterLeak);
            SetLEDForWarning(0, 2, imgWarnWaterLevelBarConnect);
            SetLEDForWarning(0, 4, imgWarnLowWaterLevel);
            SetLEDForWarning(0, 8, imgWarnLowTemper);
            SetLEDForWarning(0, 16, imgWarnHighTemper);
            SetLEDForWarning(0, 32, imgWarnLowHumi);
            SetLEDForWarning(0, 64, imgWarnHighHumi);
            SetLEDForWarning(0, 128, imgWarnWaterSupply);
            SetLEDForWarning(0, 1, imgWarnDifferentailPressure);
            SetLEDForWarning(0, 4, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(0, 8, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(0, 16, imgWarnExhaustTemperSensor);
            SetLEDForWarning(0, 32, imgWarnExhaustHumiSensor);
            SetLEDForWarning(0, 64, imgWarnMixedTemperSensor);
            SetLEDForWarning(0, 128, imgWarnMixedHumiSensor);

            // Current values, step counts and run hours are blanked, not set to zero, so a view
            // that has not received data yet shows empty fields rather than misleading numbers.
            UpdateTextBlock(this.txtAO1,"");   
            UpdateTextBlock(this.txtAO2,"");
            UpdateTextBlock(this.txtAO3,"");
            UpdateTextBlock(this.txtAO4, "");
            UpdateTextBlock(this.txtAO5, "");
            UpdateTextBlock(this.txtAO6, "");
            UpdateTextBlock(this.txtAO7, "");
            UpdateTextBlock(this.txtAO8, "");
            UpdateTextBlock(this.txtAI1, "");
            UpdateTextBlock(this.txtAI2, "");
            UpdateTextBlock(this.txtAI3, "");
            UpdateTextBlock(this.txtAI4, "");
            UpdateTextBlock(this.txtDehumiStep, "");
            UpdateTextBlock(this.txtCoolingStep, "");
            UpdateTextBlock(this.txtHeatingStep, "");
            UpdateTextBlock(this.txtHumiStep, "");
            UpdateTextBlock(this.txtComp1AccumTime, "");
            UpdateTextBlock(this.txtComp2AccumTime, "");
            UpdateTextBlock(this.txtHumi1AccumTime, "");
            UpdateTextBlock(this.txtHumi2AccumTime, "");
            UpdateTextBlock(this.txtHeating1AccumTime, "");
            UpdateTextBlock(this.txtHeating2AccumTime, "");
            UpdateTextBlock(this.txtHeating3AccumTime, "");
            UpdateTextBlock(this.txtHeating4AccumTime, "");
            UpdateTextBlock(this.txtHeating5AccumTime, "");

            // Repeats the Init animation setup: full step counts with every step lit, until the
            // next UpdateUI applies registers 269-272 and the output bits.
            ani.SetCoolingStep(2);
            ani.SetHeatingStep(5);
            ani.SetHumiStep(2);
            for (int i = 0; i < 6; i++)
            {
                ani.OperatingCoolingStep(i, true);
                ani.OperatingHeatingStep(i, true);
                ani.OperatingHumiStep(i, true);
            }
        }
        #endregion
    }
}
