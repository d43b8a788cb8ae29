/*
 * Shows and edits the live state of one HVAC controller in a WPF detail view. UpdateUI takes a raw
 * register snapshot and decodes values through CalAddress by register address. It then pushes
 * text, LED images, Border styles, row heights and animation stages into the XAML controls, while
 * a one-second timer blinks two stop labels from flags UpdateUI sets. Each setup button opens an
 * edit dialog through base-class helpers, seeded from controller.recent_data, which this class
 * indexes at register address minus 200 (address 349 reads recent_data[149]). InitializeUI blanks
 * the view back to an idle look.
 */
using Common;
using System;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows;
using Util;
using System.Windows.Threading;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACDDC470V127_Pressure.xaml에 대한 상호 작용 논리
    /// DDC-470-V127 차압형
    /// </summary>
    public partial class DV_HVACDDC470V127_Pressure : BaseDetailView
    {
        /// <summary>
        /// Display name for analog output 1, decoded from register 329 on each UpdateUI. It is a
        /// field rather than a local, so a register value outside 0–9 assigns nothing and the name
        /// from the previous call stays on screen; before any match it is null.
        /// </summary>
        string ao1Name;
        /// <summary>
        /// AO2's name, from register 330, following the same 0–9 table and keep-previous rule as
        /// ao1Name.
        /// </summary>
        string ao2Name;
        string ao3Name;
        /// <summary>
        /// AO4's name, from register 332; AO1–AO4 use the consecutive block 329–332.
        /// </summary>
        string ao4Name;
        /// <summary>
        /// AO5–AO8 names come from a second block, registers 380–383, because 333–336 right after
        /// AO4 hold the AO1–AO4 correction values instead.
        /// </summary>
        string ao5Name;
        string ao6Name;
        string ao7Name;
        string ao8Name;

        /// <summary>
        /// Parameterless constructor; InitializeComponent must run first because Init reads
        /// this.Resources entries and named XAML elements such as ani and btnSetupMixDamper.
        /// </summary>
        public DV_HVACDDC470V127_Pressure()
            : base()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Controller-bound constructor. The controller must be assigned before Init runs, since
        /// Init tests controller.ProtocolKey to decide whether the mix-damper button is shown.
        /// </summary>
        public DV_HVACDDC470V127_Pressure(Controller ctrl, string controllerName)
            : base()
        {
            InitializeComponent();
            // The header shows the name exactly as the caller passes it; nothing here reads a name
            // from the controller object.
            UpdateTextBlock(this.txtDetailController, controllerName);
            // Stored before Init so both Init and every later UpdateUI and click handler can use
            // the same controller instance and its recent_data cache.
            this.controller = ctrl;

            Init();
        }

        /// <summary>
        /// Border styles for the cooling, heating, humidify and dehumidify indicators, looked up
        /// once in Init under the keys HVACStateON and HVACStateOFF; the as-cast leaves null if a
        /// key holds something other than a Style.
        /// </summary>
        Style hvacOnStyle = null;
        Style hvacOffStyle = null;
        /// <summary>
        /// Blink flags shared between UpdateUI, which writes them from the register-242 status
        /// byte, and the timer tick, which reads them; a change becomes visible only on the next
        /// tick, up to one second later.
        /// </summary>
        bool bHaronStop = false;
        bool bRemoteStop = false;
        /// <summary>
        /// Timer that drives blinking of txtHaronStop and txtRemoteStop; created once in Init and
        /// never replaced.
        /// </summary>
        DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// One-time setup after the XAML tree exists: resolve the two styles, start the blink
        /// timer, preset the animation stages and show the mix-damper button for one protocol key.
        /// Must run after InitializeComponent and, in the controller-bound constructor, after
        /// controller is assigned.
        /// </summary>
        void Init()
        {
            // Style lookups happen once here, so SetHVACStateCall only swaps references on each
            // update instead of searching resources again.
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            // 하론/원격제어 stop flicker
            stopFlickerTimer = new DispatcherTimer();
            // A DispatcherTimer raises Tick on the dispatcher of the thread that created it, here
            // the UI thread running the constructor, so the tick handler can set Visibility
            // directly without marshalling.
            stopFlickerTimer.Tick += stopFlickerTimer_Tick;
            // One-second interval; because each tick flips visibility, an active flag gives one
            // second shown and one second hidden, a two-second blink cycle.
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1); //1초
            // Started right away as well as on every Loaded event, so ticks run even before the
            // view is first loaded.
            stopFlickerTimer.Start();
            // Re-starting on Loaded and stopping on Unloaded ties blinking to the view being in
            // the visual tree: a view taken out stops ticking and resumes when it is added back.
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();

            // 초기화 시 null 예외 처리.
            this.ani.SetCoolingStep(2);
            // Initial stage counts of 2 cooling, 5 heating and 2 humidify are the largest counts
            // UpdateUI can later set from registers 269, 271 and 272 (steps 1–2, 1–5 and 1–2).
            this.ani.SetHeatingStep(5);
            this.ani.SetHumiStep(2);
            for (int i = 0; i < 6; i++) // 5까지 
            {
                // Marks every stage index from 0 through 5 as operating for all three kinds, so
                // before the first snapshot the animation shows every stage on. UpdateUI later
                // switches cooling 1–2, heating 1–5 and humidify 1–2 individually, and never
                // touches index 0.
                this.ani.OperatingCoolingStep(i, true);
                this.ani.OperatingHeatingStep(i, true);
                this.ani.OperatingHumiStep(i, true);
            }

            // 혼합비 댐퍼
            if (this.controller.ProtocolKey == "HVDDC478V129001")
            {
                // ShowControl with true reveals the mix-damper setup button; UpdateUI reads
                // register 388 under the same ProtocolKey test, so both checks must change
                // together.
                ShowControl(this.btnSetupMixDamper, true);
            }
        }

        /// <summary>
        /// Delegate type used to re-post ShowGrid onto the row's own dispatcher when it is called
        /// from another thread.
        /// </summary>
        private delegate void ShowGridDelegate(RowDefinition control, bool b);
        /// <summary>
        /// Shows or hides a grid row by setting its height to 45 or 0 pixel units. UpdateUI uses it
        /// for the outdoor, exhaust and mixed-air rows (rdefOA, rdefEA, rdefMA) according to the
        /// sensor-enable registers 357–359.
        /// </summary>
        void ShowGrid(RowDefinition control, bool b)
        {
            // CheckAccess is true only on the thread that owns the row's dispatcher; the height is
            // changed directly there.
            if (control.CheckAccess())
            {
                // A fixed 45 rather than Auto, so a shown row always has the same height no matter
                // what it contains.
                if (b)
                    control.Height = new GridLength(45);
                else
                    control.Height = new GridLength(0);
            }
            else
            {
                // From any other thread the same method is queued with BeginInvoke, so the change
                // happens later on the UI thread and the caller does not wait for it.
                control.Dispatcher.BeginInvoke(new ShowGridDelegate(ShowGrid), control, b); 
            }
        }

        /// <summary>
        /// Runs once a second: while a flag is set its label toggles between Visible and Hidden,
        /// and while it is clear the label is forced Hidden, so blinking stops at most one tick
        /// after UpdateUI clears the flag. Hidden keeps the label's layout space, so blinking never
        /// shifts neighbouring controls.
        /// </summary>
        void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            // 하론차단
            if (bHaronStop)
            {
                // Toggles from the current Visibility, so any state other than Visible, including
                // Collapsed, becomes Visible on this tick.
                if (txtHaronStop.Visibility == Visibility.Visible)
                    txtHaronStop.Visibility = Visibility.Hidden;
                else
                    txtHaronStop.Visibility = Visibility.Visible;
            }
            else
            {
                // Assigned on every tick while bHaronStop is clear, so whatever visibility the
                // label had ends up Hidden within one second.
                txtHaronStop.Visibility = Visibility.Hidden;
            }

            // 원격제어
            if (bRemoteStop)
            {
                // Same toggle rule as above, driven by bRemoteStop; two labels that start from the
                // same visibility blink together.
                if (txtRemoteStop.Visibility == Visibility.Visible)
                    txtRemoteStop.Visibility = Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = Visibility.Visible;
            }
            else
            {
                // Like the halon branch, a cleared remote flag forces Hidden on every tick.
                txtRemoteStop.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Decodes one controller snapshot into the whole view. The ToInt16/ToUInt16 helpers take
        /// the same register numbers the setup buttons write, and mGetConverterAddressPos turns a
        /// register number into a byte index in data so single bits can be tested. Signed readings
        /// are shown in tenths, so register 213 holding 235 displays 23.5℃. Callers must supply a
        /// buffer covering every address read, up to 387, or 388 for the mix-damper protocol key.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or zero-length snapshot returns before any control is touched, so the view
            // keeps showing the previous values.
            if (data == null)
                return;
            if (data.Length == 0)
                return;

            // accsum holds signed 16-bit readings (temperatures, humidities, corrections) and
            // AckValue holds unsigned ones (selectors, percentages, seconds, hours); both are
            // reused for field after field.
            short accsum;
            ushort AckValue;
            // StrNewState carries the label text for the setpoint section further down and is
            // reused from field to field.
            string StrNewState = string.Empty;

            // ibase is a byte index into data, not a register number; each use sets it from
            // mGetConverterAddressPos, and +1 selects the byte right after that position.
            int ibase = 0;

            // Register 329 selects what AO1 drives: 0–4 map to the Res2Str keys cooling, heating,
            // humidify, temper and humi, and 5–9 to the fixed labels OA, EA, RA, SA and FAN. This
            // is the same order btnSetupAO1Output_Click offers, so a value picked there decodes
            // back to the same label here.
            AckValue = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 329);
            if (AckValue == 0) { ao1Name = Res2Str("cooling"); }
            else if (AckValue == 1) { ao1Name = Res2Str("heating"); }
            else if (AckValue == 2) { ao1Name = Res2Str("humidify"); }
            else if (AckValue == 3) { ao1Name = Res2Str("temper"); }
            else if (AckValue == 4) { ao1Name = Res2Str("humi"); }
            else if (AckValue == 5) { ao1Name = "OA"; }
            else if (AckValue == 6) { ao1Name = "EA"; }
            else if (AckValue == 7) { ao1Name = "RA"; }
            else if (AckValue == 8) { ao1Name = "SA"; }
            else if (AckValue == 9) { ao1Name = "FAN"; }
            // The same name appears in three places, the setup output row, the correction row
            // label and the live AO1 label, so all three agree after every update.
            UpdateTextBlock(this.txtSetupAO1Output, ao1Name);
            UpdateTextBlock(this.txtSetupAO1CorrectionName, ao1Name);
            UpdateTextBlock(this.txtAO1Name, ao1Name);

            // AO2 repeats the AO1 decoding with register 330; its dialog is seeded from
            // recent_data[130].
            AckValue = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 330);
            if (AckValue == 0) { ao2Name =Res2Str("cooling"); }
            else if (AckValue == 1) { ao2Name = Res2Str("heating"); }
            else if (AckValue == 2) { ao2Name = Res2Str("humidify"); }
            else if (AckValue == 3) { ao2Name = Res2Str("temper"); }
            else if (AckValue == 4) { ao2Name = Res2Str("humi"); }
            else if (AckValue == 5) { ao2Name = "OA"; }
            else if (AckValue == 6) { ao2Name = "EA"; }
            else if (AckValue == 7) { ao2Name = "RA"; }
            else if (AckValue == 8) { ao2Name = "SA"; }
            else if (AckValue == 9) { ao2Name = "FAN"; }
            // Three-way display as for AO1, so changing the AO2 assignment relabels its setup,
            // correction and live rows together.
            UpdateTextBlock(this.txtSetupAO2Output, ao2Name);
            UpdateTextBlock(this.txtSetupAO2CorrectionName, ao2Name);
            UpdateTextBlock(this.txtAO2Name, ao2Name);

            // Register 331 with the same 0–9 table; edited through btnSetupAO3Output_Click from
            // recent_data[131].
            AckValue = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 331);
            if (AckValue == 0) { ao3Name =Res2Str("cooling"); }
            else if (AckValue == 1) { ao3Name =Res2Str("heating"); }
            else if (AckValue == 2) { ao3Name =Res2Str("humidify"); }
            else if (AckValue == 3) { ao3Name =Res2Str("temper"); }
            else if (AckValue == 4) { ao3Name =Res2Str("humi"); }
            else if (AckValue == 5) { ao3Name = "OA"; }
            else if (AckValue == 6) { ao3Name = "EA"; }
            else if (AckValue == 7) { ao3Name = "RA"; }
            else if (AckValue == 8) { ao3Name = "SA"; }
            else if (AckValue == 9) { ao3Name = "FAN"; }
            UpdateTextBlock(this.txtSetupAO3Output, ao3Name);
            UpdateTextBlock(this.txtSetupAO3CorrectionName, ao3Name);
            UpdateTextBlock(this.txtAO3Name, ao3Name);

            // Register 332, the last of the AO1–AO4 assignment block.
            AckValue = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 332);
            if (AckValue == 0) { ao4Name =Res2Str("cooling"); }
            else if (AckValue == 1) { ao4Name =Res2Str("heating"); }
            else if (AckValue == 2) { ao4Name =Res2Str("humidify"); }
            else if (AckValue == 3) { ao4Name =Res2Str("temper"); }
            else if (AckValue == 4) { ao4Name =Res2Str("humi"); }
            else if (AckValue == 5) { ao4Name = "OA"; }
            else if (AckValue == 6) { ao4Name = "EA"; }
            else if (AckValue == 7) { ao4Name = "RA"; }
            else if (AckValue == 8) { ao4Name = "SA"; }
            else if (AckValue == 9) { ao4Name = "FAN"; }
            UpdateTextBlock(this.txtSetupAO4Output, ao4Name);
            UpdateTextBlock(this.txtSetupAO4CorrectionName, ao4Name);
            UpdateTextBlock(this.txtAO4Name, ao4Name);

            // AO5 switches to register 380, the start of the second assignment block; the table of
            // labels is unchanged.
            AckValue = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 380);
            if (AckValue == 0) { ao5Name =Res2Str("cooling"); }
            else if (AckValue == 1) { ao5Name =Res2Str("heating"); }
            else if (AckValue == 2) { ao5Name =Res2Str("humidify"); }
            else if (AckValue == 3) { ao5Name =Res2Str("temper"); }
            else if (AckValue == 4) { ao5Name =Res2Str("humi"); }
            else if (AckValue == 5) { ao5Name = "OA"; }
            else if (AckValue == 6) { ao5Name = "EA"; }
            else if (AckValue == 7) { ao5Name = "RA"; }
            else if (AckValue == 8) { ao5Name = "SA"; }
            else if (AckValue == 9) { ao5Name = "FAN"; }
            UpdateTextBlock(this.txtSetupAO5Output, ao5Name);
            UpdateTextBlock(this.txtSetupAO5CorrectionName, ao5Name);
            UpdateTextBlock(this.txtAO5Name, ao5Name);

            // Register 381 for AO6, seeded in its dialog from recent_data[181].
            AckValue = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 381);
            if (AckValue == 0) { ao6Name = Res2Str("cooling"); }
            else if (AckValue == 1) { ao6Name = Res2Str("heating"); }
            else if (AckValue == 2) { ao6Name = Res2Str("humidify"); }
            else if (AckValue == 3) { ao6Name = Res2Str("temper"); }
            else if (AckValue == 4) { ao6Name = Res2Str("humi"); }
            else if (AckValue == 5) { ao6Name = "OA"; }
            else if (AckValue == 6) { ao6Name = "EA"; }
            else if (AckValue == 7) { ao6Name = "RA"; }
            else if (AckValue == 8) { ao6Name = "SA"; }
            else if (AckValue == 9) { ao6Name = "FAN"; }
            UpdateTextBlock(this.txtSetupAO6Output, ao6Name);
            UpdateTextBlock(this.txtSetupAO6CorrectionName, ao6Name);
            UpdateTextBlock(this.txtAO6Name, ao6Name);

            // Register 382 for AO7.
            AckValue = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 382);
            if (AckValue == 0) { ao7Name = Res2Str("cooling"); }
            else if (AckValue == 1) { ao7Name = Res2Str("heating"); }
            else if (AckValue == 2) { ao7Name = Res2Str("humidify"); }
            else if (AckValue == 3) { ao7Name = Res2Str("temper"); }
            else if (AckValue == 4) { ao7Name = Res2Str("humi"); }
            else if (AckValue == 5) { ao7Name = "OA"; }
            else if (AckValue == 6) { ao7Name = "EA"; }
            else if (AckValue == 7) { ao7Name = "RA"; }
            else if (AckValue == 8) { ao7Name = "SA"; }
            else if (AckValue == 9) { ao7Name = "FAN"; }
            UpdateTextBlock(this.txtSetupAO7Output, ao7Name);
            UpdateTextBlock(this.txtSetupAO7CorrectionName, ao7Name);
            UpdateTextBlock(this.txtAO7Name, ao7Name);

            // Register 383 for AO8, the last analog output; eight outputs in all, each named the
            // same way.
            AckValue = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 383);
            if (AckValue == 0) { ao8Name = Res2Str("cooling"); }
            else if (AckValue == 1) { ao8Name = Res2Str("heating"); }
            else if (AckValue == 2) { ao8Name = Res2Str("humidify"); }
            else if (AckValue == 3) { ao8Name = Res2Str("temper"); }
            else if (AckValue == 4) { ao8Name = Res2Str("humi"); }
            else if (AckValue == 5) { ao8Name = "OA"; }
            else if (AckValue == 6) { ao8Name = "EA"; }
            else if (AckValue == 7) { ao8Name = "RA"; }
            else if (AckValue == 8) { ao8Name = "SA"; }
            else if (AckValue == 9) { ao8Name = "FAN"; }
            UpdateTextBlock(this.txtSetupAO8Output, ao8Name);
            UpdateTextBlock(this.txtSetupAO8CorrectionName, ao8Name);
            UpdateTextBlock(this.txtAO8Name, ao8Name);

            // The byte after register 207's position drives the output LEDs: masks 1, 2, 4, 8, 16,
            // 32, 64 and 128 light imgOutputSupplyFan, imgOutputReturnFan, imgOutputSol1,
            // imgOutputComp1, imgOutputSol2, imgOutputComp2, imgOutputHeater1 and
            // imgOutputHeater2, one bit each.
            ibase = CalAddress.mGetConverterAddressPos(207) + 1;

            // The full byte is passed along with a single-bit mask, so each LED follows only its
            // own bit; a byte of 0x03 lights only the two fan LEDs.
            SetLEDForSystem(data[ibase], 1, imgOutputSupplyFan);
            SetLEDForSystem(data[ibase], 2, imgOutputReturnFan);
            SetLEDForSystem(data[ibase], 4, imgOutputSol1);
            SetLEDForSystem(data[ibase], 8, imgOutputComp1);
            SetLEDForSystem(data[ibase], 16, imgOutputSol2);
            SetLEDForSystem(data[ibase], 32, imgOutputComp2);
            SetLEDForSystem(data[ibase], 64, imgOutputHeater1);
            SetLEDForSystem(data[ibase], 128, imgOutputHeater2);

            // Register 208's byte continues the output list: 1, 2 and 4 for imgOutputHeater3–5, 8
            // and 16 for imgOutputHumi1/2, 32 for imgOutputVariable, 64 for imgOutputWaterSupply
            // and 128 for imgOutputWaterAlarm.
            ibase = CalAddress.mGetConverterAddressPos(208) + 1;
            SetLEDForSystem(data[ibase], 1, imgOutputHeater3);
            SetLEDForSystem(data[ibase], 2, imgOutputHeater4);
            SetLEDForSystem(data[ibase], 4, imgOutputHeater5);
            SetLEDForSystem(data[ibase], 8, imgOutputHumi1);
            SetLEDForSystem(data[ibase], 16, imgOutputHumi2);
            SetLEDForSystem(data[ibase], 32, imgOutputVariable);
            SetLEDForSystem(data[ibase], 64, imgOutputWaterSupply);
            SetLEDForSystem(data[ibase], 128, imgOutputWaterAlarm);

            // The same 207 byte also feeds the animation: cooling stages 1 and 2 follow 0x08 and
            // 0x20, the bits behind imgOutputComp1 and imgOutputComp2, and heating stages 1 and 2
            // follow 0x40 and 0x80, the imgOutputHeater1/2 bits. A byte of 0x48 runs cooling stage
            // 1 and heating stage 1 only.
            ibase = CalAddress.mGetConverterAddressPos(207) + 1;
            // 냉각연산 출력
            if ((data[ibase] & 0x08) > 0)
                this.ani.OperatingCoolingStep(1, true);
            else
                this.ani.OperatingCoolingStep(1, false);
            // Cooling stage 2 is tied to the compressor 2 bit, not to the current step count shown
            // from register 227.
            if ((data[ibase] & 0x20) > 0)
                this.ani.OperatingCoolingStep(2, true);
            else
                this.ani.OperatingCoolingStep(2, false);

            // 가열연산 출력
            if ((data[ibase] & 0x40) > 0)
                this.ani.OperatingHeatingStep(1, true);
            else
                this.ani.OperatingHeatingStep(1, false);
            // Bit 0x80 is the last bit of this byte; heating stages 3–5 continue in register 208.
            if ((data[ibase] & 0x80) > 0)
                this.ani.OperatingHeatingStep(2, true);
            else
                this.ani.OperatingHeatingStep(2, false);

            // In register 208's byte, masks 0x01, 0x02 and 0x04 drive heating stages 3–5, and 0x08
            // and 0x10 drive humidify stages 1 and 2, mirroring the heater and humidifier LED bits
            // set above.
            ibase = CalAddress.mGetConverterAddressPos(208) + 1;
            if ((data[ibase] & 0x01) > 0)
                this.ani.OperatingHeatingStep(3, true);
            else
                this.ani.OperatingHeatingStep(3, false);
            if ((data[ibase] & 0x02) > 0)
                this.ani.OperatingHeatingStep(4, true);
            else
                this.ani.OperatingHeatingStep(4, false);
            // Heating stage 5 is the highest stage UpdateUI animates, matching the five-stage
            // maximum set from register 271.
            if ((data[ibase] & 0x04) > 0)
                this.ani.OperatingHeatingStep(5, true);
            else
                this.ani.OperatingHeatingStep(5, false);

            // 가습연산 출력
            if ((data[ibase] & 0x08) > 0)
                this.ani.OperatingHumiStep(1, true);
            else
                this.ani.OperatingHumiStep(1, false);
            // Humidify stage 2 is the last animated stage; stage indices above 2 are only touched
            // by the Init preset.
            if ((data[ibase] & 0x10) > 0)
                this.ani.OperatingHumiStep(2, true);
            else
                this.ani.OperatingHumiStep(2, false);

            // Register 377 chooses which sensor pair feeds the main current temperature and
            // humidity: 0 uses registers 213/214, any non-zero value uses 220/221, the same pair
            // shown below as AI1 and AI2.
            AckValue = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 377);
            if (AckValue == 0)
            {
                // 제어입력: 온/습도센서
                accsum = CalAddress.mGetConverterAddrToInt16(data, 213);
                // Tenths to display: the short is promoted to double before scaling, so a raw -55
                // becomes -5.5℃ with F1 formatting.
                UpdateTextBlock(curTemper, string.Format("{0:F1}℃", accsum * 0.1));
                accsum = CalAddress.mGetConverterAddrToInt16(data, 214);
                UpdateTextBlock(curHumid, string.Format("{0:F1}%", accsum * 0.1));
            }
            else
            {
                // 제어입력: 혼합비 온/습도센서
                accsum = CalAddress.mGetConverterAddrToInt16(data, 220);
                // This branch shows the same readings as txtAI1 and txtAI2, so the main display
                // and AI1/AI2 agree whenever register 377 is non-zero.
                UpdateTextBlock(curTemper, string.Format("{0:F1}℃", accsum * 0.1));
                accsum = CalAddress.mGetConverterAddrToInt16(data, 221);
                UpdateTextBlock(curHumid, string.Format("{0:F1}%", accsum * 0.1));
            }

            // AO1 ~ AO4 출력
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 215);
            // Live AO1–AO4 output levels come from 215–218 and are shown unscaled, so 73 displays
            // 73%.
            UpdateTextBlock(this.txtAO1, string.Format("{0}%", AckValue));
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 216);
            UpdateTextBlock(this.txtAO2, string.Format("{0}%", AckValue));
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 217);
            UpdateTextBlock(this.txtAO3, string.Format("{0}%", AckValue));
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 218);
            UpdateTextBlock(this.txtAO4, string.Format("{0}%", AckValue));

            // AI1 and AI2 are always taken from 220 (tenths ℃) and 221 (tenths %), whatever
            // register 377 says.
            accsum = CalAddress.mGetConverterAddrToInt16(data, 220);
            UpdateTextBlock(this.txtAI1, string.Format("{0:F1}℃", accsum * 0.1));
            accsum = CalAddress.mGetConverterAddrToInt16(data, 221);
            UpdateTextBlock(this.txtAI2, string.Format("{0:F1}%", accsum * 0.1));
            // AI3 is shown only when register 355, the monitoring-temperature enable also shown
            // further down, is non-zero; otherwise a dash replaces the reading.
            AckValue = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 355);
            if (AckValue > 0) { 
                accsum = CalAddress.mGetConverterAddrToInt16(data, 222); 
                UpdateTextBlock(this.txtAI3, string.Format("{0:F1}℃", accsum * 0.1)); 
            } 
            else { 
                // A dash rather than an empty string, so a disabled input reads as off instead of
                // as missing data.
                UpdateTextBlock(this.txtAI3, "-"); 
            }
            // AI4 requires register 356 to equal exactly 1; 0 or any other value shows a dash.
            AckValue = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 356);
            if (AckValue == 1)
            {
                accsum = CalAddress.mGetConverterAddrToInt16(data, 223);
                UpdateTextBlock(this.txtAI4, string.Format("{0:F1}%", accsum * 0.1));
            }
            else
            {
                UpdateTextBlock(this.txtAI4, "-");
            }

            // Current stage numbers from 226–229 are shown as the raw count followed by the
            // Res2Str step text, so 2 shows as 2 directly joined to that text.
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 226);
            UpdateTextBlock(this.txtDehumiStep, string.Format("{0}{1}", AckValue, Res2Str("step")));
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 227);
            UpdateTextBlock(this.txtCoolingStep, string.Format("{0}{1}", AckValue, Res2Str("step")));
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 228);
            UpdateTextBlock(this.txtHeatingStep, string.Format("{0}{1}", AckValue, Res2Str("step")));
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 229);
            UpdateTextBlock(this.txtHumiStep, string.Format("{0}{1}", AckValue, Res2Str("step")));

            // Outdoor, exhaust and mixed-air readings, pairs 230/231, 232/233 and 234/235, all in
            // tenths; their rows may be collapsed by ShowGrid further down, but the text is
            // updated either way.
            accsum = CalAddress.mGetConverterAddrToInt16(data, 230);
            UpdateTextBlock(this.curOutdoorTemper, string.Format("{0:F1}℃", accsum * 0.1));
            accsum = CalAddress.mGetConverterAddrToInt16(data, 231);
            UpdateTextBlock(this.curOutdoorHumi, string.Format("{0:F1}%", accsum * 0.1));
            accsum = CalAddress.mGetConverterAddrToInt16(data, 232);
            UpdateTextBlock(this.curExhaustTemper, string.Format("{0:F1}℃", accsum * 0.1));
            accsum = CalAddress.mGetConverterAddrToInt16(data, 233);
            UpdateTextBlock(this.curExhaustHumi, string.Format("{0:F1}%", accsum * 0.1));
            accsum = CalAddress.mGetConverterAddrToInt16(data, 234);
            UpdateTextBlock(this.curMixedTemper, string.Format("{0:F1}℃", accsum * 0.1));
            accsum = CalAddress.mGetConverterAddrToInt16(data, 235);
            UpdateTextBlock(this.curMixedHumi, string.Format("{0:F1}%", accsum * 0.1));

            // The byte after register 242's position holds the stop states: 0x01 sets bRemoteStop
            // and 0x02 sets bHaronStop. Only the flags change here; the timer tick does the
            // showing and hiding.
            ibase = CalAddress.mGetConverterAddressPos(242) + 1;
            if ((data[ibase] & 0x01) > 0)
                bRemoteStop = true;
            else
                bRemoteStop = false;

            if ((data[ibase] & 0x02) > 0)
                bHaronStop = true;
            else
                bHaronStop = false;

            // Live AO5–AO8 levels sit in 244–247, apart from AO1–AO4's 215–218, and are likewise
            // whole percentages.
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 244);
            UpdateTextBlock(this.txtAO5, string.Format("{0}%", AckValue));
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 245);
            UpdateTextBlock(this.txtAO6, string.Format("{0}%", AckValue));
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 246);
            UpdateTextBlock(this.txtAO7, string.Format("{0}%", AckValue));
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 247);
            UpdateTextBlock(this.txtAO8, string.Format("{0}%", AckValue));

            // The byte after register 248's position is the run and mode word. SetImagePowerButton
            // receives it with mask 1, the bit btnSchedule_Click also tests in recent_data[48] as
            // running, and 0x02, 0x04, 0x08 and 0x10 switch the cooling, heating, humidify and
            // dehumidify borders between the ON and OFF styles.
            ibase = CalAddress.mGetConverterAddressPos(248) + 1;
            SetImagePowerButton(this.imgPower, data[ibase], 1);
            // Each border state goes through SetHVACState, which always queues on the dispatcher,
            // so these four style changes land after UpdateUI returns.
            if ((data[ibase] & 0x02) > 0)
                SetHVACState(bdCooing, true);
            else
                SetHVACState(bdCooing, false);
            if ((data[ibase] & 0x04) > 0)
                SetHVACState(bdHeating, true);
            else
                SetHVACState(bdHeating, false);
            if ((data[ibase] & 0x08) > 0)
                SetHVACState(bdHumid, true);
            else
                SetHVACState(bdHumid, false);
            if ((data[ibase] & 0x10) > 0)
                SetHVACState(bdDehumid, true);
            else
                SetHVACState(bdDehumid, false);

            // Register 249 carries warnings in both of its bytes. The byte after the position maps
            // masks 1 and 2 to imgWarnSupplyFan and imgWarnReturnFan and 16–128 to
            // imgWarnAI1Sensor–imgWarnAI4Sensor; masks 4 and 8 are not read from it.
            ibase = CalAddress.mGetConverterAddressPos(249) + 1;
            SetLEDForWarning(data[ibase], 1, imgWarnSupplyFan);
            SetLEDForWarning(data[ibase], 2, imgWarnReturnFan);
            SetLEDForWarning(data[ibase], 16, imgWarnAI1Sensor);
            SetLEDForWarning(data[ibase], 32, imgWarnAI2Sensor);
            SetLEDForWarning(data[ibase], 64, imgWarnAI3Sensor);
            SetLEDForWarning(data[ibase], 128, imgWarnAI4Sensor);

            // The byte at the position itself, without +1, holds the temperature and humidity
            // sensor, compressor 1/2, heater and humidifier warnings; masks 16 and 32 are not read
            // from it.
            ibase = CalAddress.mGetConverterAddressPos(249);
            SetLEDForWarning(data[ibase], 1, imgWarnTemperSensor);
            SetLEDForWarning(data[ibase], 2, imgWarnHumiSensor);
            SetLEDForWarning(data[ibase], 4, imgWarnComp1);
            SetLEDForWarning(data[ibase], 8, imgWarnComp2);
            SetLEDForWarning(data[ibase], 64, imgWarnHeater);
            SetLEDForWarning(data[ibase], 128, imgWarnHumidifier);

            // The byte after register 250's position: water leak, water-level bar connection, low
            // water level, low and high temperature, low and high humidity, and water supply, one
            // warning per bit from 1 to 128.
            ibase = CalAddress.mGetConverterAddressPos(250) + 1;
            SetLEDForWarning(data[ibase], 1, imgWarnWaterLeak);
            SetLEDForWarning(data[ibase], 2, imgWarnWaterLevelBarConnect);
            SetLEDForWarning(data[ibase], 4, imgWarnLowWaterLevel);
            SetLEDForWarning(data[ibase], 8, imgWarnLowTemper);
            SetLEDForWarning(data[ibase], 16, imgWarnHighTemper);
            SetLEDForWarning(data[ibase], 32, imgWarnLowHumi);
            SetLEDForWarning(data[ibase], 64, imgWarnHighHumi);
            SetLEDForWarning(data[ibase], 128, imgWarnWaterSupply);

            // Register 250's base byte: mask 1 for imgWarnDifferentailPressure, then 4 through 128
            // for the outdoor, exhaust and mixed temperature and humidity sensor warnings; mask 2
            // is not read.
            ibase = CalAddress.mGetConverterAddressPos(250);
            SetLEDForWarning(data[ibase], 1, imgWarnDifferentailPressure);
            SetLEDForWarning(data[ibase], 4, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(data[ibase], 8, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(data[ibase], 16, imgWarnExhaustTemperSensor);
            SetLEDForWarning(data[ibase], 32, imgWarnExhaustHumiSensor);
            SetLEDForWarning(data[ibase], 64, imgWarnMixedTemperSensor);
            SetLEDForWarning(data[ibase], 128, imgWarnMixedHumiSensor);


            // Setpoints 263 and 264 are signed tenths, the same scale the temperature and humidity
            // click handlers pass as 10.
            accsum = CalAddress.mGetConverterAddrToInt16(data, 263);
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", accsum * 0.1));
            accsum = CalAddress.mGetConverterAddrToInt16(data, 264);
            UpdateTextBlock(txtSetupHumid, string.Format("{0:F1}%", accsum * 0.1));
            // Deviations 265–268 are read through the IgnoreHighBit helper and also scaled by 0.1,
            // so a raw 15 shows 1.5; their click handlers offer 0.1 to 9.9.
            AckValue = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 265);
            UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0:F1}℃", AckValue * 0.1));
            AckValue = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 266);
            UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0:F1}℃", AckValue * 0.1));
            AckValue = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 267);
            UpdateTextBlock(txtSetupHumidifyDeviation, string.Format("{0:F1}%", AckValue * 0.1));
            AckValue = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 268);
            UpdateTextBlock(txtSetupDehumidifyDeviation, string.Format("{0:F1}%", AckValue * 0.1));

            #region "누적시간"
            // Accumulated run hours: 318–319 for compressors, 322–326 for heating stages 1–5,
            // 327–328 for humidifiers, shown unscaled with the hours text. Registers 320–321 are
            // not displayed here.
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 318);
            UpdateTextBlock(this.txtComp1AccumTime, string.Format("{0}{1}", AckValue, Res2Str("hours")));
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 319);
            UpdateTextBlock(this.txtComp2AccumTime, string.Format("{0}{1}", AckValue, Res2Str("hours")));
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 322);
            UpdateTextBlock(this.txtHeating1AccumTime, string.Format("{0}{1}", AckValue, Res2Str("hours")));
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 323);
            UpdateTextBlock(this.txtHeating2AccumTime, string.Format("{0}{1}", AckValue, Res2Str("hours")));
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 324);
            UpdateTextBlock(this.txtHeating3AccumTime, string.Format("{0}{1}", AckValue, Res2Str("hours")));
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 325);
            UpdateTextBlock(this.txtHeating4AccumTime, string.Format("{0}{1}", AckValue, Res2Str("hours")));
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 326);
            UpdateTextBlock(this.txtHeating5AccumTime, string.Format("{0}{1}", AckValue, Res2Str("hours")));

            // Humidifier hours follow directly after heating stage 5, at 327 and 328.
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 327);
            UpdateTextBlock(this.txtHumi1AccumTime, string.Format("{0}{1}", AckValue, Res2Str("hours")));
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 328);
            UpdateTextBlock(this.txtHumi2AccumTime, string.Format("{0}{1}", AckValue, Res2Str("hours")));
            #endregion

            // The fan animation follows bit 0x01 of register 207, the same bit that lights
            // imgOutputSupplyFan, so the fan spins exactly when that LED is on.
            ibase = CalAddress.mGetConverterAddressPos(207) + 1;
            if ((data[ibase] & 0x01) > 0)
                UpdateAnimation(this.ani, "Fan", true);
            else
                UpdateAnimation(this.ani, "Fan", false);


            #region 설정값
            // strValue is used only by the selectors at 341 and 343–345, which fall back to the
            // literal unknown for any value above 1.
            var strValue = string.Empty;

            // Delays 252–257 treat 0 as unused; any other value is seconds, so 30 shows 30
            // followed by the sec text. The matching click handlers pass 0 as their special value
            // and test recent_data[52] through [57] for 0.
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 252);
            if (AckValue == 0)
                StrNewState = Res2Str("unused");
            else
                StrNewState = string.Format("{0}{1}", AckValue, Res2Str("sec"));
            // StrNewState is fully reassigned before each delay is shown, so no text leaks from
            // one delay field to the next.
            UpdateTextBlock(txtSetupPowerReturn, StrNewState);
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 253);
            if (AckValue == 0)
                StrNewState = Res2Str("unused");
            else
                StrNewState = string.Format("{0}{1}", AckValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupStopDelay, StrNewState);
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 254);
            if (AckValue == 0)
                StrNewState = Res2Str("unused");
            else
                StrNewState = string.Format("{0}{1}", AckValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupCoolingDelay, StrNewState);
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 255);
            if (AckValue == 0)
                StrNewState = Res2Str("unused");
            else
                StrNewState = string.Format("{0}{1}", AckValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingDelay, StrNewState);
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 256);
            if (AckValue == 0)
                StrNewState = Res2Str("unused");
            else
                StrNewState = string.Format("{0}{1}", AckValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupHumidDelay, StrNewState);
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 257);
            if (AckValue == 0)
                StrNewState = Res2Str("unused");
            else
                StrNewState = string.Format("{0}{1}", AckValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupPumpDown, StrNewState);

            // Temperature alarms treat -201 as unused, one below -200, which is the -20.0 lower
            // bound of the click handler's range in tenths; any other raw value is tenths, so 350
            // shows 35.0℃.
            accsum = CalAddress.mGetConverterAddrToInt16(data, 258);
            if (accsum == -201)
            {
                StrNewState = Res2Str("unused");
            }
            else
            {
                StrNewState = string.Format("{0:F1}℃", accsum * 0.1);
            }
            UpdateTextBlock(txtSetupHighTempAlarm, StrNewState);

            // The low-temperature alarm at 259 uses the same -201 unused value as the high alarm
            // at 258.
            accsum = CalAddress.mGetConverterAddrToInt16(data, 259);
            if (accsum == -201)
            {
                StrNewState =Res2Str("unused");
            }
            else
            {
                StrNewState = string.Format("{0:F1}℃", accsum * 0.1);
            }
            UpdateTextBlock(txtSetupLowTempAlarm, StrNewState);

            // Humidity alarms treat -1 as unused, just below the 0.0% floor of their click
            // handlers; a raw 0 still shows as 0.0%.
            accsum = CalAddress.mGetConverterAddrToInt16(data, 260);
            if (accsum == -1)
            {
                StrNewState =Res2Str("unused");
            }
            else
            {
                StrNewState = string.Format("{0:F1}%", accsum * 0.1);
            }
            UpdateTextBlock(txtSetupHighHumidAlarm, StrNewState);

            // The low-humidity alarm at 261 follows the same -1 rule as 260.
            accsum = CalAddress.mGetConverterAddrToInt16(data, 261);
            if (accsum == -1)
            {
                StrNewState =Res2Str("unused");
            }
            else
            {
                StrNewState = string.Format("{0:F1}%", accsum * 0.1);
            }
            UpdateTextBlock(txtSetuplowHumidAlarm, StrNewState);

            // The dehumidify stop temperature treats 0 as unused, matching the 0 special value in
            // btnSetupDeHumidStopTemp_Click, whose range starts at 0.1 so a real setting never
            // reads 0.
            accsum = CalAddress.mGetConverterAddrToInt16(data, 262);
            if (accsum == 0)
                UpdateTextBlock(txtSetupDeHumidStopTemp, Res2Str("unused"));
            else
            {
                StrNewState = string.Format("{0:F1}℃", accsum * 0.1);
                UpdateTextBlock(txtSetupDeHumidStopTemp, StrNewState);
            }



            // Register 269 both labels the cooling mode and sizes the cooling animation: 0 sets
            // zero stages, 1 or 2 set that many, and the proportional modes 3 (direct_prop) and 4
            // (inverse_prop) use a single stage. These values mirror the list in
            // btnSetupCoolingStep_Click.
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 269);
            if (AckValue == 0)
            {
                StrNewState =Res2Str("unused");
                // With 0 stages the animation shows no cooling stages, even though bits 0x08 and
                // 0x20 above may still switch stages 1 and 2.
                this.ani.SetCoolingStep((int)AckValue);
            }
            else if (AckValue > 0 && AckValue < 3)
            {
                this.ani.SetCoolingStep((int)AckValue);
                StrNewState = string.Format("{0}{1}", AckValue, Res2Str("step"));
            }
            else if (AckValue == 3)
            {
                StrNewState =Res2Str("direct_prop");
                // Proportional modes map to one stage, so the animation shows a single cooling
                // element for a variable output.
                this.ani.SetCoolingStep(1);
            }
            else if (AckValue == 4)
            {
                StrNewState =Res2Str("inverse_prop");
                this.ani.SetCoolingStep(1);
            }
            UpdateTextBlock(txtSetupCoolingStep, StrNewState);

            // Register 270: 0 shows unused, 1 cooling_defrost, and every other value, not only 2,
            // shows heating_defrost.
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 270);
            if (AckValue == 0)
                StrNewState =Res2Str("unused");
            else if (AckValue == 1)
                StrNewState =Res2Str("cooling_defrost");
            else
                StrNewState =Res2Str("heating_defrost");
            UpdateTextBlock(txtSetupDehumidAlternation, StrNewState);

            // Heating uses the same scheme with up to five stages: 1–5 set the stage count and 6
            // and 7 are the proportional modes with one stage. A value of 3 shows 3 with the step
            // text and animates three heating stages.
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 271);
            if (AckValue == 0)
            {
                StrNewState = Res2Str("unused");
                this.ani.SetHeatingStep((int)AckValue);
            }
            else if (AckValue > 0 && AckValue < 6)
            {
                this.ani.SetHeatingStep((int)AckValue);
                StrNewState = string.Format("{0}{1}", AckValue, Res2Str("step"));
            }
            else if (AckValue == 6)
            {
                StrNewState = Res2Str("direct_prop");
                // Like cooling, a proportional heating mode shows one stage.
                this.ani.SetHeatingStep(1);
            }
            else if (AckValue == 7)
            {
                StrNewState = Res2Str("inverse_prop");
                this.ani.SetHeatingStep(1);
            }
            UpdateTextBlock(txtSetupHeatingStep, StrNewState);

            // Humidify follows the cooling layout: 1–2 stages, with 3 and 4 as proportional modes
            // shown as one stage.
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 272);
            if (AckValue == 0)
            {
                StrNewState =Res2Str("unused");
                this.ani.SetHumiStep((int)AckValue);
            }
            else if (AckValue > 0 && AckValue < 3)
            {
                StrNewState = StrNewState = string.Format("{0}{1}", AckValue, Res2Str("step"));
                this.ani.SetHumiStep((int)AckValue);
            }
            else if (AckValue == 3)
            {
                StrNewState =Res2Str("direct_prop");
                this.ani.SetHumiStep(1);
            }
            else if (AckValue == 4)
            {
                StrNewState =Res2Str("inverse_prop");
                this.ani.SetHumiStep(1);
            }
            UpdateTextBlock(txtSetupHumidStep, StrNewState);

            // Register 273 is treated as a flag: 0 shows unused, any other value used.
            AckValue = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);
            if (AckValue == 0)
                StrNewState =Res2Str("unused");
            else
                StrNewState = Res2Str("used");
            UpdateTextBlock(txtSetupCoolingHumid, StrNewState);

            // Alarm delay times in seconds from 298–309, shown as raw counts without an unused
            // case; 301, 306 and 307 are not displayed, though btnSetupComp1Alarm_Click also
            // passes 301.
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 298);
            UpdateTextBlock(txtSetupSFAlarm, string.Format("{0}{1}", AckValue, Res2Str("sec")));
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 299);
            UpdateTextBlock(txtSetupRFAlarm, string.Format("{0}{1}", AckValue, Res2Str("sec")));
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 300);
            UpdateTextBlock(txtSetupComp1Alarm, string.Format("{0}{1}", AckValue, Res2Str("sec")));
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 302);
            UpdateTextBlock(txtSetupHeatingAlarm, string.Format("{0}{1}", AckValue, Res2Str("sec")));
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 303);
            UpdateTextBlock(txtSetupHumidAlarm, string.Format("{0}{1}", AckValue, Res2Str("sec")));
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 304);
            UpdateTextBlock(txtSetupLeakAlarm, string.Format("{0}{1}", AckValue, Res2Str("sec")));
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 305);
            UpdateTextBlock(txtSetupDPAlarm, string.Format("{0}{1}", AckValue, Res2Str("sec")));
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 308);
            UpdateTextBlock(txtSetupHalonAlarm, string.Format("{0}{1}", AckValue, Res2Str("sec")));
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 309);
            UpdateTextBlock(txtSetupRemoteAlarm, string.Format("{0}{1}", AckValue, Res2Str("sec")));

            // Main temperature and humidity corrections (316 and 317) are signed tenths, while the
            // AO1–AO4 corrections at 333–336 are signed whole percentages, so -5 shows -5%.
            accsum = CalAddress.mGetConverterAddrToInt16(data, 316);
            UpdateTextBlock(this.txtSetupTempCorrection, string.Format("{0:F1}℃", accsum * 0.1));
            accsum = CalAddress.mGetConverterAddrToInt16(data, 317);
            UpdateTextBlock(this.txtSetupHumidCorrection, string.Format("{0:F1}%", accsum * 0.1));
            accsum = CalAddress.mGetConverterAddrToInt16(data, 333);
            UpdateTextBlock(this.txtSetupAO1Correction, string.Format("{0}%", accsum));
            accsum = CalAddress.mGetConverterAddrToInt16(data, 334);
            UpdateTextBlock(this.txtSetupAO2Correction, string.Format("{0}%", accsum));
            accsum = CalAddress.mGetConverterAddrToInt16(data, 335);
            UpdateTextBlock(this.txtSetupAO3Correction, string.Format("{0}%", accsum));
            accsum = CalAddress.mGetConverterAddrToInt16(data, 336);
            UpdateTextBlock(this.txtSetupAO4Correction, string.Format("{0}%", accsum));
            accsum = CalAddress.mGetConverterAddrToInt16(data, 337);
            // Control limits 337–340 are signed tenths; their click handlers pass scale 10 to
            // match.
            UpdateTextBlock(this.txtSetupTempLowerLimit, string.Format("{0:F1}℃", accsum * 0.1));
            accsum = CalAddress.mGetConverterAddrToInt16(data, 338);
            UpdateTextBlock(this.txtSetupTempUpperLimit, string.Format("{0:F1}℃", accsum * 0.1));
            accsum = CalAddress.mGetConverterAddrToInt16(data, 339);
            UpdateTextBlock(this.txtSetupHumidLowerLimit, string.Format("{0:F1}%", accsum * 0.1));
            accsum = CalAddress.mGetConverterAddrToInt16(data, 340);
            UpdateTextBlock(this.txtSetupHumidUpperLimit, string.Format("{0:F1}%", accsum * 0.1));

            // Register 341 selects how the variable output is labelled: 0 shows the wl text, 1 the
            // dehumi text, anything else the literal unknown.
            AckValue = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 341);
            if (AckValue == 0)
                strValue =Res2Str("wl");
            else if (AckValue == 1)
                strValue =Res2Str("dehumi");
            else
                strValue = "unknown";
            UpdateTextBlock(txtVariable, strValue);

            // Stage alternation modes for cooling, heating and humidify live in 343–345; each is 0
            // or 1, and higher values show unknown.
            AckValue = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 343);
            if (AckValue == 0)
                strValue = Res2Str("seq_shift");
            else if (AckValue == 1)
                strValue = Res2Str("integral_shift");
            else
                strValue = "unknown";
            UpdateTextBlock(this.txtSetupCoolingAlternation, strValue);

            AckValue = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 344);
            if (AckValue == 0)
                strValue = Res2Str("seq_shift");
            else if (AckValue == 1)
                strValue = Res2Str("integral_shift");
            else
                strValue = "unknown";
            UpdateTextBlock(this.txtSetupHeatingAlternation, strValue);

            AckValue = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 345);
            if (AckValue == 0)
                strValue = Res2Str("seq_shift");
            else if (AckValue == 1)
                strValue = Res2Str("integral_shift");
            else
                strValue = "unknown";
            UpdateTextBlock(this.txtSetupHumidAlternation, strValue);

            // Damper positions 349–352 are plain percentages; the matching click handlers seed
            // their dialogs from recent_data[149] through [152] rather than from these text
            // blocks.
            AckValue = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 349);
            UpdateTextBlock(txtSetupOADamper, string.Format("{0}%", AckValue));
            AckValue = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 350);
            UpdateTextBlock(txtSetupRADamper, string.Format("{0}%", AckValue));
            AckValue = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 351);
            UpdateTextBlock(txtSetupEADamper, string.Format("{0}%", AckValue));
            AckValue = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 352);
            UpdateTextBlock(txtSetupSADamper, string.Format("{0}%", AckValue));

            // Monitoring sensor enables 355 and 356 show used for any non-zero value.
            AckValue = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 355);
            if (AckValue == 0)
                UpdateTextBlock(this.txtSetupEnableMonitoringTemper, Res2Str("unused"));
            else
                UpdateTextBlock(this.txtSetupEnableMonitoringTemper,Res2Str("used"));
            AckValue = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 356);
            if (AckValue == 0)
                UpdateTextBlock(this.txtSetupEnableMonitoringHumi, Res2Str("unused"));
            else
                UpdateTextBlock(this.txtSetupEnableMonitoringHumi, Res2Str("used"));
            // Sensor enables 357–359 also show or hide the outdoor, exhaust and mixed rows through
            // ShowGrid, so on each update the layout follows the controller's setting.
            AckValue = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 357);
            if (AckValue == 0)
            {
                StrNewState = Res2Str("unused");
                ShowGrid(this.rdefOA, false);
            }
            else
            {
                StrNewState = Res2Str("used");
                ShowGrid(this.rdefOA, true);
            }
            UpdateTextBlock(this.txtSetupOutdoorSensor, StrNewState);
            // The exhaust sensor enable at 358 controls rdefEA the same way.
            AckValue = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 358);
            if (AckValue == 0) { 
                StrNewState = Res2Str("unused"); 
                ShowGrid(this.rdefEA, false); 
            } else { 
                StrNewState = Res2Str("used");
                ShowGrid(this.rdefEA, true);
            }
            UpdateTextBlock(this.txtSetupExhaustSensor, StrNewState);
            // The mixed sensor enable at 359 controls rdefMA.
            AckValue = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 359);
            if (AckValue == 0) { 
                StrNewState = Res2Str("unused");
                ShowGrid(this.rdefMA, false);
            } else { 
                StrNewState = Res2Str("used");
                ShowGrid(this.rdefMA, true);
            }
            UpdateTextBlock(this.txtSetupMixSensor, StrNewState);

            // Sensor corrections 360–365 are signed tenths, temperature then humidity, for the
            // outdoor, exhaust and mixed sensors in turn.
            accsum = CalAddress.mGetConverterAddrToInt16(data, 360);
            UpdateTextBlock(txtSetupOutdoorTempCorrection, string.Format("{0:F1}℃", accsum * 0.1));
            accsum = CalAddress.mGetConverterAddrToInt16(data, 361);
            UpdateTextBlock(txtSetupOutdoorHumidCorrection, string.Format("{0:F1}%", accsum * 0.1));
            accsum = CalAddress.mGetConverterAddrToInt16(data, 362);
            UpdateTextBlock(txtSetupExhaustTempCorrection, string.Format("{0:F1}℃", accsum * 0.1));
            accsum = CalAddress.mGetConverterAddrToInt16(data, 363);
            UpdateTextBlock(txtSetupExhaustHumidCorrection, string.Format("{0:F1}%", accsum * 0.1));
            accsum = CalAddress.mGetConverterAddrToInt16(data, 364);
            UpdateTextBlock(txtSetupMixTempCorrection, string.Format("{0:F1}℃", accsum * 0.1));
            accsum = CalAddress.mGetConverterAddrToInt16(data, 365);
            UpdateTextBlock(txtSetupMixHumidCorrection, string.Format("{0:F1}%", accsum * 0.1));

            // Monitoring limits 369–372 and the monitoring sensor corrections 375–376 are all
            // signed tenths.
            accsum = CalAddress.mGetConverterAddrToInt16(data, 369);
            UpdateTextBlock(this.txtSetupObserveTempLowerLimit, string.Format("{0:F1}℃", accsum * 0.1));
            accsum = CalAddress.mGetConverterAddrToInt16(data, 370);
            UpdateTextBlock(this.txtSetupObserveTempUpperLimit, string.Format("{0:F1}℃", accsum * 0.1));
            accsum = CalAddress.mGetConverterAddrToInt16(data, 371);
            UpdateTextBlock(this.txtSetupObserveHumidLowerLimit, string.Format("{0:F1}%", accsum * 0.1));
            accsum = CalAddress.mGetConverterAddrToInt16(data, 372);
            UpdateTextBlock(this.txtSetupObserveHumidUpperLimit, string.Format("{0:F1}%", accsum * 0.1));

            accsum = CalAddress.mGetConverterAddrToInt16(data, 375);
            UpdateTextBlock(this.txtSetupObserveTempSensorCorrection, string.Format("{0:F1}℃", accsum * 0.1));
            accsum = CalAddress.mGetConverterAddrToInt16(data, 376);
            UpdateTextBlock(this.txtSetupObserveHumidSensorCorrection, string.Format("{0:F1}%", accsum * 0.1));

            // Fan proportion 378 is a plain percentage; damper delay 379 treats 0 as unused and
            // otherwise shows seconds.
            AckValue = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 378);
            UpdateTextBlock(txtSetupFanProportion, string.Format("{0}%", AckValue));
            AckValue = CalAddress.mGetConverterAddrToUInt16(data, 379);
            if (AckValue == 0)
                UpdateTextBlock(txtSetupDamperDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDamperDelay, string.Format("{0}{1}", AckValue, Res2Str("sec")));

            // AO5–AO8 corrections at 384–387 are signed whole percentages, like AO1–AO4.
            accsum = CalAddress.mGetConverterAddrToInt16(data, 384);
            UpdateTextBlock(this.txtSetupAO5Correction, string.Format("{0}%", accsum));
            accsum = CalAddress.mGetConverterAddrToInt16(data, 385);
            UpdateTextBlock(this.txtSetupAO6Correction, string.Format("{0}%", accsum));
            accsum = CalAddress.mGetConverterAddrToInt16(data, 386);
            UpdateTextBlock(this.txtSetupAO7Correction, string.Format("{0}%", accsum));
            accsum = CalAddress.mGetConverterAddrToInt16(data, 387);
            UpdateTextBlock(this.txtSetupAO8Correction, string.Format("{0}%", accsum));

            // 혼합비 댐퍼
            if (this.controller.ProtocolKey == "HVDDC478V129001")
            {
                // Read only under the same ProtocolKey test Init uses to show btnSetupMixDamper,
                // so other controllers need not supply address 388.
                AckValue = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 388);
                UpdateTextBlock(txtSetupMixDamper, string.Format("{0}%", AckValue));
            }
            #endregion
        }

        private delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);
        /// <summary>
        /// Same thread rule as ShowGrid: the height is set directly on the owning thread, and from
        /// any other thread the worker method is queued on the row's dispatcher.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(ShowTHCurrentInCurValuesPanelCall), rdef, bShow);
        }

        /// <summary>
        /// Same 45-or-0 height rule as ShowGrid.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanelCall(RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }


        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        /// <summary>
        /// Always queues through BeginInvoke, even when already on the UI thread, so the style
        /// change happens after the current dispatcher work; calls from UpdateUI and InitializeUI
        /// take effect in the order they were queued.
        /// </summary>
        private void SetHVACState(Border bd, Boolean bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }

        /// <summary>
        /// Runs on the border's dispatcher thread, where setting Style is allowed, and swaps
        /// between the two styles loaded in Init.
        /// </summary>
        private void SetHVACStateCall(Border bd, Boolean bHVACState)
        {
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }

        /// <summary>
        /// Edits the main temperature setpoint at register 263. The current text from
        /// txtSetupTemper, filled by the last UpdateUI, is passed as the starting value, and scale
        /// 10 pairs with the 0.1 factor UpdateUI applies to the same register.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The range text is only the label shown to the user; the numeric bounds actually
            // passed are the last two arguments, -20 and 80.
            SetupControllerValue(
                 Res2Str("set_temp"),
                txtSetupTemper.Text,
                "℃",
                263,
                10,
                string.Format("{0}:-20.0~80.0℃",Res2Str("range")),
                -20,80);
        }

        /// <summary>
        /// Humidity setpoint at 264, scale 10, with the bounds 0 and 100.
        /// </summary>
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                Res2Str("set_humi"),
                txtSetupHumid.Text,
                "%",
                264,
                10,
                string.Format("{0}:0.0~100.0%", Res2Str("range")),
                0, 100);
        }

        /// <summary>
        /// Deviation setters for 265–268 share scale 10 and bounds 0.1 to 9.9; they differ only in
        /// title key, unit and address.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                Res2Str("cooling_dev"),
                txtSetupCoolingDeviation.Text,
                "℃",
                265,
                10,
                string.Format("{0}:0.1~9.9℃", Res2Str("range")),
                0.1, 9.9);
        }

        /// <summary>
        /// Heating deviation at 266, the same bounds as cooling.
        /// </summary>
        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                Res2Str("heating_dev"),
                txtSetupHeatingDeviation.Text,
                "℃",
                266,
                10,
                string.Format("{0}:0.1~9.9℃", Res2Str("range")),
                0.1, 9.9);
        }

        /// <summary>
        /// Humidify deviation at 267, in percent.
        /// </summary>
        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
               Res2Str("humidifi_dev"),
                txtSetupHumidifyDeviation.Text,
                "%",
                267,
                10,
                string.Format("{0}:0.1~9.9%",Res2Str("range")),
                0.1, 9.9);
        }

        /// <summary>
        /// Dehumidify deviation at 268, the last of the four deviation registers.
        /// </summary>
        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                 Res2Str("dehumidifi_dev"),
                txtSetupDehumidifyDeviation.Text,
                "%",
                268,
                10,
                string.Format("{0}:0.1~9.9%",Res2Str("range")),
                0.1, 9.9);
        }

        /// <summary>
        /// Damper setters for 349–352 pass scale 1 and build the current text from recent_data at
        /// address minus 200, here index 149, not from the displayed text block.
        /// </summary>
        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                 Res2Str("oa_damper"),
                string.Format("{0}%", controller.recent_data[149]),
                "%",
                349,
                1,
                string.Format("{0}:0~100%",Res2Str("range")),
                0, 100);
        }

        /// <summary>
        /// EA is address 351 and cached index 151; it appears before RA here but comes after it in
        /// address order.
        /// </summary>
        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                 Res2Str("ea_damper"),
                string.Format("{0}%", controller.recent_data[151]),
                "%",
                351,
                1,
                string.Format("{0}:0~100%",Res2Str("range")),
                0, 100);
        }

        /// <summary>
        /// RA damper at 350, cached index 150.
        /// </summary>
        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                 Res2Str("ra_damper"),
                string.Format("{0}%", controller.recent_data[150]),
                "%",
                350,
                1,
                string.Format("{0}:0~100%",Res2Str("range")),
                0, 100);
        }

        /// <summary>
        /// SA damper at 352, cached index 152.
        /// </summary>
        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                 Res2Str("sa_damper"),
                string.Format("{0}%", controller.recent_data[152]),
                "%",
                352,
                1,
                string.Format("{0}:0~100%",Res2Str("range")),
                0, 100);
        }

        /// <summary>
        /// Fan proportion at 378, cached index 178, 0 to 100 percent.
        /// </summary>
        private void btnSetupFanProportion_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                Res2Str("fan_rate"),
                string.Format("{0}%", controller.recent_data[178]),
                "%",
                378,
                1,
                string.Format("{0}:0~100%",Res2Str("range")),
                0, 100);
        }

        /// <summary>
        /// Damper delay at 379 uses the single-matched-value form, with 0 as the special value
        /// labelled with the unused text. The last argument is true when recent_data[179] is 0, and
        /// the flag before the 0 is false here, where the delay handlers below pass true.
        /// </summary>
        private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("damper_delay"),
                string.Format("{0}{1}", controller.recent_data[179],Res2Str("sec")),
                Res2Str("sec"),
                379,
                1,
                string.Format("{0}:1~250{1}",Res2Str("range"),Res2Str("sec")),
                1, 250, false, 0, Res2Str("unused"),
                controller.recent_data[179] == 0
            );
        }

        /// <summary>
        /// Power-return delay at 252: bounds 1 to 250 seconds with 0 as the unused value, as
        /// UpdateUI shows register 252. The current text comes from the text block, while the
        /// is-unused test reads recent_data[52].
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("outage_recovery"),
                txtSetupPowerReturn.Text,
                Res2Str("sec"),
                252,
                1,
                string.Format("{0}:1~250{1}",Res2Str("range"),Res2Str("sec")),
                1, 250,
                true, 0, Res2Str("unused"),
                controller.recent_data[52] == 0
                );
        }

        /// <summary>
        /// Stop delay at 253, same bounds and unused value, tested through recent_data[53].
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("stop_delay"),
                txtSetupStopDelay.Text,
                Res2Str("sec"),
                253,
                1,
                string.Format("{0}:1~250{1}",Res2Str("range"),Res2Str("sec")),
                1, 250,
                true, 0, Res2Str("unused"),
                controller.recent_data[53] == 0
                );
        }

        /// <summary>
        /// Cooling delay at 254, tested through recent_data[54].
        /// </summary>
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                 Res2Str("cooling_delay"),
                txtSetupCoolingDelay.Text,
                Res2Str("sec"),
                254,
                1,
                string.Format("{0}:1~250{1}",Res2Str("range"),Res2Str("sec")),
                1, 250,
                true, 0, Res2Str("unused"),
                controller.recent_data[54] == 0
                );
        }

        /// <summary>
        /// Heating delay at 255, tested through recent_data[55].
        /// </summary>
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("heating_delay"),
                txtSetupHeatingDelay.Text,
                Res2Str("sec"),
                255,
                1,
                string.Format("{0}:1~250{1}",Res2Str("range"),Res2Str("sec")),
                1, 250,
                true, 0,Res2Str("unused"),
                controller.recent_data[55] == 0
                );
        }

        /// <summary>
        /// Humidify delay at 256, tested through recent_data[56].
        /// </summary>
        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("humi_delay"),
                txtSetupHumidDelay.Text,
                Res2Str("sec"),
                256,
                1,
                string.Format("{0}:1~250{1}",Res2Str("range"),Res2Str("sec")),
                1, 250,
                true, 0, Res2Str("unused"),
                controller.recent_data[56] == 0);
        }

        /// <summary>
        /// Pump-down time at 257, tested through recent_data[57]; the last of the six delays that
        /// share the 0-means-unused rule.
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("pump_down"),
                txtSetupPumpDown.Text,
                Res2Str("sec"),
                257,
                1,
                string.Format("{0}:1~250{1}",Res2Str("range"),Res2Str("sec")),
                1, 250,
                true, 0,Res2Str("unused"),
                controller.recent_data[57] == 0
                );
        }

        /// <summary>
        /// Dehumidify stop temperature at 262 with scale 10, bounds 0.1 to 30.0 and 0 as the unused
        /// value, tested through recent_data[62].
        /// </summary>
        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("dehumi_stop_temper"),
                txtSetupDeHumidStopTemp.Text,
                "℃",
                262,
                10,
                string.Format("{0}:0.1~30.0℃",Res2Str("range")),
                0.1, 30.0,
                true, 0, Res2Str("unused"),
                controller.recent_data[62] == 0
                );
        }

        /// <summary>
        /// List values 0–4 are exactly the values UpdateUI decodes from register 269, so their
        /// order and labels must stay in step with that decoding; recent_data[69] is passed as the
        /// current value.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            // Each Add pairs a register value with the label shown for it.
            var valueWnd = new ListValueItems();
            valueWnd.Add(0, Res2Str("unused"));
            valueWnd.Add(1, Res2Str("step1"));
            valueWnd.Add(2, Res2Str("step2"));
            valueWnd.Add(3, Res2Str("direct_prop"));
            valueWnd.Add(4, Res2Str("inverse_prop"));

            SetupControllerListValue(
                Res2Str("cooling_step"),
                controller.recent_data[69],
                269,
                true,
                valueWnd
            );
        }

        /// <summary>
        /// Three choices for register 270; UpdateUI shows heating_defrost for 2 and for any higher
        /// value.
        /// </summary>
        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            var wndValue = new ListValueItems();
            wndValue.Add(0, Res2Str("unused")); 
            wndValue.Add(1, Res2Str("cooling_defrost")); 
            wndValue.Add(2, Res2Str("heating_defrost"));

            SetupControllerListValue(
                Res2Str("dehumi_type"),
                controller.recent_data[70],
                270,
                true,
                wndValue);
        }

        /// <summary>
        /// Heating list runs 0–7: unused, steps 1 to 5, then the two proportional modes, matching
        /// UpdateUI's decoding of register 271.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            var wndValue = new ListValueItems();
            wndValue.Add(0, Res2Str("unused"));
            wndValue.Add(1, Res2Str("step1"));
            wndValue.Add(2, Res2Str("step2"));
            wndValue.Add(3, Res2Str("step3"));
            wndValue.Add(4, Res2Str("step4"));
            wndValue.Add(5, Res2Str("step5"));
            wndValue.Add(6, Res2Str("direct_prop"));
            wndValue.Add(7, Res2Str("inverse_prop"));


            SetupControllerListValue(
                Res2Str("heating_step"),
                controller.recent_data[71],
                271,
                true,
                wndValue
            );
        }

        /// <summary>
        /// Humidify list 0–4, the same shape as the cooling list, written to 272.
        /// </summary>
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            var wndValue = new ListValueItems();
            wndValue.Add(0, Res2Str("unused"));
            wndValue.Add(1, Res2Str("step1"));
            wndValue.Add(2, Res2Str("step2"));
            wndValue.Add(3, Res2Str("direct_prop"));
            wndValue.Add(4, Res2Str("inverse_prop"));

            SetupControllerListValue(
               Res2Str("humi_step"),
                controller.recent_data[72],
                272,
                true,
                wndValue
            );
        }

        /// <summary>
        /// Two-value flag list for register 273, seeded from recent_data[73].
        /// </summary>
        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            var wndValue = new ListValueItems();
            wndValue.Add(0, Res2Str("unused")); 
            wndValue.Add(1, Res2Str("used"));

            SetupControllerListValue(
               Res2Str("set_humi_in_cooling"),
                controller.recent_data[73],
                273,
                true,
                wndValue
            );
        }

        /// <summary>
        /// Alternation lists for 343–345 offer only 0 and 1; UpdateUI shows unknown for anything
        /// higher.
        /// </summary>
        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            var wndValue = new ListValueItems();
            wndValue.Add(0, Res2Str("sequencial_switching"));
            wndValue.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(
                Res2Str("cooling_shift"),
                controller.recent_data[143],
                343,
                true,
                wndValue
            );
        }

        /// <summary>
        /// Heating alternation at 344, cached index 144.
        /// </summary>
        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            var wndValue = new ListValueItems();
            wndValue.Add(0, Res2Str("sequencial_switching"));
            wndValue.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(
                Res2Str("heating_shift"),
                controller.recent_data[144],
                344,
                true,
                wndValue
            );
        }

        /// <summary>
        /// Humidify alternation at 345, cached index 145.
        /// </summary>
        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            var wndValue = new ListValueItems();
            wndValue.Add(0, Res2Str("sequencial_switching"));
            wndValue.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(
                Res2Str("humidify_shift"),
                controller.recent_data[145],
                345,
                true,
                wndValue
            );
        }

        /// <summary>
        /// Alarm delay setters use ParameterSetupControllerValue with bounds 0 to 250 seconds and
        /// scale 1; unlike the delay setters they have no special unused value, so 0 is an ordinary
        /// setting.
        /// </summary>
        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("sf_alarm_time"),
                txtSetupSFAlarm.Text,
                Res2Str("sec"),
                298,
                1,
                string.Format("{0}:0~250{1}",Res2Str("range"),Res2Str("sec")),
                0, 250);
        }

        /// <summary>
        /// Return-fan alarm time at 299.
        /// </summary>
        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("rf_alarm_time"),
                txtSetupRFAlarm.Text,
                Res2Str("sec"),
                299,
                1,
                string.Format("{0}:0~250{1}",Res2Str("range"),Res2Str("sec")),
                0, 250);
        }

        /// <summary>
        /// Compressor alarm time passes two addresses, 300 and 301, in one call, while UpdateUI
        /// shows only 300.
        /// </summary>
        private void btnSetupComp1Alarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupMultiValue(
                Res2Str("alarm_time_comp"),
                txtSetupComp1Alarm.Text,
                Res2Str("sec"),
                new ushort[] { 300, 301 },
                1,
                string.Format("{0}:0~250{1}",Res2Str("range"),Res2Str("sec")),
                0, 250);
        }

        /// <summary>
        /// Heating alarm time at 302.
        /// </summary>
        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("alarm_time_heating"),
                txtSetupHeatingAlarm.Text,
                Res2Str("sec"),
                302,
                1,
                string.Format("{0}:0~250{1}",Res2Str("range"),Res2Str("sec")),
                0, 250);
        }

        /// <summary>
        /// Humidify alarm time at 303.
        /// </summary>
        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("humidify_alarm_time"),
                txtSetupHumidAlarm.Text,
                Res2Str("sec"),
                303,
                1,
                string.Format("{0}:0~250{1}",Res2Str("range"),Res2Str("sec")),
                0, 250);
        }

        /// <summary>
        /// Leak alarm time at 304.
        /// </summary>
        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("alarm_time_wl"),
                txtSetupLeakAlarm.Text,
                Res2Str("sec"),
                304,
                1,
                string.Format("{0}:0~250{1}",Res2Str("range"),Res2Str("sec")),
                0, 250);
        }

        /// <summary>
        /// Differential-pressure alarm time at 305.
        /// </summary>
        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("dp_alarm_time"),
                txtSetupDPAlarm.Text,
                Res2Str("sec"),
                305,
                1,
                string.Format("{0}:0~250{1}",Res2Str("range"),Res2Str("sec")),
                0, 250);
        }

        /// <summary>
        /// Halon alarm time at 308; 306 and 307 have no setter here.
        /// </summary>
        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("alarm_time_halon"),
                txtSetupHalonAlarm.Text,
                Res2Str("sec"),
                308,
                1,
                string.Format("{0}:0~250{1}",Res2Str("range"),Res2Str("sec")),
                0, 250);
        }

        /// <summary>
        /// Remote alarm time at 309, the last alarm delay.
        /// </summary>
        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("alarm_time_remote"),
                txtSetupRemoteAlarm.Text,
                Res2Str("sec"),
                309,
                1,
                string.Format("{0}:0~250{1}",Res2Str("range"),Res2Str("sec")),
                0, 250);
        }

        /// <summary>
        /// -201 is both the special value and the unused test, as in UpdateUI's display of register
        /// 258; bounds -20 to 90 with scale 10.
        /// </summary>
        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("alarm_high_temper"),
                txtSetupHighTempAlarm.Text,
                "℃",
                258,
                10,
                string.Format("{0}:-20.0~90.0℃",Res2Str("range")),
                -20, 90,
                true, -201, Res2Str("unused"),
                controller.recent_data[58] == -201);
        }

        /// <summary>
        /// Low-temperature alarm at 259, with the same -201 rule.
        /// </summary>
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("alarm_low_temper"),
               txtSetupLowTempAlarm.Text,
                "℃",
                259,
                10,
                string.Format("{0}:-20.0~90.0℃",Res2Str("range")),
                -20, 90,
                true, -201, Res2Str("unused"),
                controller.recent_data[59] == -201);
        }

        /// <summary>
        /// Humidity alarms use -1 as their special value, matching UpdateUI's display of registers
        /// 260 and 261.
        /// </summary>
        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("high_humi_alarm"),
                txtSetupHighHumidAlarm.Text,
                "%",
                260,
                10,
                string.Format("{0}:0.0~100.0%",Res2Str("range")),
                0, 100,
                true, -1, Res2Str("unused"),
                controller.recent_data[60] == -1);
        }

        /// <summary>
        /// Low-humidity alarm at 261, tested through recent_data[61].
        /// </summary>
        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("low_humi_alarm"),
                txtSetuplowHumidAlarm.Text,
                "%",
                261,
                10,
                string.Format("{0}:0.0~100.0%",Res2Str("range")),
                0, 100,
                true, -1, Res2Str("unused"),
                controller.recent_data[61] == -1);
        }

        /// <summary>
        /// Control limits 337–340 use scale 10; temperature bounds are -50 to 100, humidity 0 to
        /// 100.
        /// </summary>
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("temper_max"),
                txtSetupTempUpperLimit.Text,
                "℃",
                338,
                10,
                string.Format("{0}:-50.0~100.0℃",Res2Str("range")),
                -50, 100);
        }

        /// <summary>
        /// Temperature lower limit at 337, just before the upper limit at 338.
        /// </summary>
        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("temper_min"),
                txtSetupTempLowerLimit.Text,
                "℃",
                337,
                10,
                string.Format("{0}:-50.0~100.0℃",Res2Str("range")),
                -50, 100);
        }

        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("humi_max"),
                txtSetupHumidUpperLimit.Text,
                "%",
                340,
                10,
                string.Format("{0}:0~100.0%",Res2Str("range")),
                0, 100);
        }

        /// <summary>
        /// Humidity lower limit at 339.
        /// </summary>
        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("humi_min"),
                txtSetupHumidLowerLimit.Text,
                "%",
                339,
                10,
                string.Format("{0}:0~100.0%",Res2Str("range")),
                0, 100);
        }

        /// <summary>
        /// Monitoring limits 369–372 use the same bounds as the control limits.
        /// </summary>
        private void btnSetupObserveTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("monitoring_temper_lower_limit"),
                txtSetupObserveTempLowerLimit.Text,
                "℃",
                369,
                10,
                string.Format("{0}:-50.0~100.0℃",Res2Str("range")),
                -50, 100);
        }

        private void btnSetupObserveTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("monitoring_temper_upper_limit"),
                txtSetupObserveTempUpperLimit.Text,
                "℃",
                370,
                10,
                string.Format("{0}:-50.0~100.0℃",Res2Str("range")),
                -50, 100);
        }

        private void btnSetupObserveHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("monitoring_humi_lower_limit"),
                txtSetupObserveHumidLowerLimit.Text,
                "%",
                371,
                10,
                string.Format("{0}:0~100.0%",Res2Str("range")),
                0, 100);
        }

        private void btnSetupObserveHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("monitoring_humi_upper_limit"),
                txtSetupObserveHumidUpperLimit.Text,
                "%",
                372,
                10,
                string.Format("{0}:0~100.0%",Res2Str("range")),
                0, 100);
        }

        /// <summary>
        /// Enable lists offer 0 and 1; UpdateUI shows used for any non-zero value in 355 and 356.
        /// </summary>
        private void btnSetupEnableMonitoringTemper_Click(object sender, RoutedEventArgs e)
        {
            var wndValue = new ListValueItems();
            wndValue.Add(0, Res2Str("unused"));
            wndValue.Add(1, Res2Str("used"));

            SetupControllerListValue(
                Res2Str("monitoring_temper_sensor"),
                controller.recent_data[155],
                355,
                true,
                wndValue
            );
        }

        private void btnSetupEnableMonitoringHumi_Click(object sender, RoutedEventArgs e)
        {
            var wndValue = new ListValueItems();
            wndValue.Add(0, Res2Str("unused"));
            wndValue.Add(1, Res2Str("used"));

            SetupControllerListValue(
                Res2Str("monitoring_humi_sensor"),
                controller.recent_data[156],
                356,
                true,
                wndValue
            );
        }

        /// <summary>
        /// Changing 357 here also changes layout: UpdateUI shows or collapses rdefOA from it on the
        /// next snapshot.
        /// </summary>
        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            var wndValue = new ListValueItems();
            wndValue.Add(0, Res2Str("unused"));
            wndValue.Add(1, Res2Str("used"));

            SetupControllerListValue(
                Res2Str("enable_oa_sensor"),
                controller.recent_data[157],
                357,
                true,
                wndValue
            );
        }

        /// <summary>
        /// Exhaust sensor enable at 358, which drives rdefEA.
        /// </summary>
        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            var wndValue = new ListValueItems();
            wndValue.Add(0, Res2Str("unused"));
            wndValue.Add(1, Res2Str("used"));

            SetupControllerListValue(
                Res2Str("enable_ea_sensor"),
                controller.recent_data[158],
                358,
                true,
                wndValue
            );
        }

        /// <summary>
        /// Mixed sensor enable at 359, which drives rdefMA.
        /// </summary>
        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            var wndValue = new ListValueItems();
            wndValue.Add(0, Res2Str("unused"));
            wndValue.Add(1,Res2Str("used"));

            SetupControllerListValue(
                Res2Str("enable_mix_sensor"),
                controller.recent_data[159],
                359,
                true,
                wndValue
            );
        }

        /// <summary>
        /// The output list uses the same 0–9 order as UpdateUI's name decoding; the eight AO
        /// handlers differ only in title, cached index (129–132, 180–183) and address (329–332,
        /// 380–383).
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            var wndValue = new ListValueItems();
            wndValue.Add(0, Res2Str("cooling"));
            wndValue.Add(1, Res2Str("heating"));
            wndValue.Add(2, Res2Str("humidify"));
            wndValue.Add(3, Res2Str("temper"));
            wndValue.Add(4, Res2Str("humi"));
            wndValue.Add(5, "OA");
            wndValue.Add(6, "EA");
            wndValue.Add(7, "RA");
            wndValue.Add(8, "SA");
            wndValue.Add(9, "FAN");

            SetupControllerListValue(
                "AO1",
                controller.recent_data[129],
                329,
                true,
                wndValue
            );
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            var wndValue = new ListValueItems();
            wndValue.Add(0, Res2Str("cooling"));
            wndValue.Add(1, Res2Str("heating"));
            wndValue.Add(2, Res2Str("humidify"));
            wndValue.Add(3, Res2Str("temper"));
            wndValue.Add(4, Res2Str("humi"));
            wndValue.Add(5, "OA");
            wndValue.Add(6, "EA");
            wndValue.Add(7, "RA");
            wndValue.Add(8, "SA");
            wndValue.Add(9, "FAN");

            SetupControllerListValue(
                "AO2",
                controller.recent_data[130],
                330,
                true,
                wndValue
            );
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            var wndValue = new ListValueItems();
            wndValue.Add(0, Res2Str("cooling"));
            wndValue.Add(1, Res2Str("heating"));
            wndValue.Add(2, Res2Str("humidify"));
            wndValue.Add(3, Res2Str("temper"));
            wndValue.Add(4, Res2Str("humi"));
            wndValue.Add(5, "OA");
            wndValue.Add(6, "EA");
            wndValue.Add(7, "RA");
            wndValue.Add(8, "SA");
            wndValue.Add(9, "FAN");

            SetupControllerListValue(
               "AO3",
                controller.recent_data[131],
                331,
                true,
                wndValue
            );
        }

        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            var wndValue = new ListValueItems();
            wndValue.Add(0, Res2Str("cooling"));
            wndValue.Add(1, Res2Str("heating"));
            wndValue.Add(2, Res2Str("humidify"));
            wndValue.Add(3, Res2Str("temper"));
            wndValue.Add(4, Res2Str("humi"));
            wndValue.Add(5, "OA");
            wndValue.Add(6, "EA");
            wndValue.Add(7, "RA");
            wndValue.Add(8, "SA");
            wndValue.Add(9, "FAN");

            SetupControllerListValue(
               "AO4",
                controller.recent_data[132],
                332,
                true,
                wndValue
            );
        }

        /// <summary>
        /// AO5 uses cached index 180 and address 380, the start of the second assignment block.
        /// </summary>
        private void btnSetupAO5Output_Click(object sender, RoutedEventArgs e)
        {
            var wndValue = new ListValueItems();
            wndValue.Add(0, Res2Str("cooling"));
            wndValue.Add(1, Res2Str("heating"));
            wndValue.Add(2, Res2Str("humidify"));
            wndValue.Add(3, Res2Str("temper"));
            wndValue.Add(4, Res2Str("humi"));
            wndValue.Add(5, "OA");
            wndValue.Add(6, "EA");
            wndValue.Add(7, "RA");
            wndValue.Add(8, "SA");
            wndValue.Add(9, "FAN");

            SetupControllerListValue(
               "AO5",
                controller.recent_data[180],
                380,
                true,
                wndValue
            );
        }

        private void btnSetupAO6Output_Click(object sender, RoutedEventArgs e)
        {
            var wndValue = new ListValueItems();
            wndValue.Add(0, Res2Str("cooling"));
            wndValue.Add(1, Res2Str("heating"));
            wndValue.Add(2, Res2Str("humidify"));
            wndValue.Add(3, Res2Str("temper"));
            wndValue.Add(4, Res2Str("humi"));
            wndValue.Add(5, "OA");
            wndValue.Add(6, "EA");
            wndValue.Add(7, "RA");
            wndValue.Add(8, "SA");
            wndValue.Add(9, "FAN");

            SetupControllerListValue(
               "AO6",
                controller.recent_data[181],
                381,
                true,
                wndValue
            );
        }

        private void btnSetupAO7Output_Click(object sender, RoutedEventArgs e)
        {
            var wndValue = new ListValueItems();
            wndValue.Add(0, Res2Str("cooling"));
            wndValue.Add(1, Res2Str("heating"));
            wndValue.Add(2, Res2Str("humidify"));
            wndValue.Add(3, Res2Str("temper"));
            wndValue.Add(4, Res2Str("humi"));
            wndValue.Add(5, "OA");
            wndValue.Add(6, "EA");
            wndValue.Add(7, "RA");
            wndValue.Add(8, "SA");
            wndValue.Add(9, "FAN");

            SetupControllerListValue(
               "AO7",
                controller.recent_data[182],
                382,
                true,
                wndValue
            );
        }

        private void btnSetupAO8Output_Click(object sender, RoutedEventArgs e)
        {
            var wndValue = new ListValueItems();
            wndValue.Add(0, Res2Str("cooling"));
            wndValue.Add(1, Res2Str("heating"));
            wndValue.Add(2, Res2Str("humidify"));
            wndValue.Add(3, Res2Str("temper"));
            wndValue.Add(4, Res2Str("humi"));
            wndValue.Add(5, "OA");
            wndValue.Add(6, "EA");
            wndValue.Add(7, "RA");
            wndValue.Add(8, "SA");
            wndValue.Add(9, "FAN");

            SetupControllerListValue(
               "AO8",
                controller.recent_data[183],
                383,
                true,
                wndValue
            );
        }

        /// <summary>
        /// AO correction setters write 333–336 and 384–387 with scale 1 and bounds -20 to 20
        /// percent, shown unscaled by UpdateUI.
        /// </summary>
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("ao1_cal"),
                txtSetupAO1Correction.Text,
                "%",
                333,
                1,
                string.Format("{0}:-20~20%",Res2Str("range")),
                -20, 20);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("ao2_cal"),
                txtSetupAO2Correction.Text,
                "%",
                334,
                1,
                string.Format("{0}:-20~20%",Res2Str("range")),
                -20, 20);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("ao3_cal"),
                txtSetupAO3Correction.Text,
                "%",
                335,
                1,
                string.Format("{0}:-20~20%",Res2Str("range")),
                -20, 20);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("ao4_cal"),
                txtSetupAO4Correction.Text,
                "%",
                336,
                1,
                string.Format("{0}:-20~20%",Res2Str("range")),
                -20, 20);
        }

        /// <summary>
        /// AO5 correction at 384, where the second correction block starts.
        /// </summary>
        private void btnSetupAO5Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("ao5_cal"),
                txtSetupAO5Correction.Text,
                "%",
                384,
                1,
                string.Format("{0}:-20~20%",Res2Str("range")),
                -20, 20);
        }

        private void btnSetupAO6Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("ao6_cal"),
                txtSetupAO6Correction.Text,
                "%",
                385,
                1,
                string.Format("{0}:-20~20%",Res2Str("range")),
                -20, 20);
        }

        private void btnSetupAO7Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("ao7_cal"),
                txtSetupAO7Correction.Text,
                "%",
                386,
                1,
                string.Format("{0}:-20~20%",Res2Str("range")),
                -20, 20);
        }

        private void btnSetupAO8Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("ao8_cal"),
                txtSetupAO8Correction.Text,
                "%",
                387,
                1,
                string.Format("{0}:-20~20%", Res2Str("range")),
                -20, 20);
        }

        /// <summary>
        /// Temperature corrections use bounds ±9.9 with scale 10; the humidity corrections below
        /// use ±20.
        /// </summary>
        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("temper_cal"),
                txtSetupTempCorrection.Text,
                "℃",
                316,
                10,
                string.Format("{0}:-9.9~9.9℃",Res2Str("range")),
                -9.9, 9.9);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("humi_cal"),
                txtSetupHumidCorrection.Text,
                "%",
                317,
                10,
                string.Format("{0}:-20.0~20.0%",Res2Str("range")),
                -20, 20);
        }

        /// <summary>
        /// The outdoor, exhaust and mixed corrections at 360–365 alternate temperature and
        /// humidity.
        /// </summary>
        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
               Res2Str("oa_temper_cal"),
                txtSetupOutdoorTempCorrection.Text,
                "℃",
                360,
                10,
                string.Format("{0}:-9.9~9.9℃",Res2Str("range")),
                -9.9, 9.9);
        }

        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
               Res2Str("oa_humi_cal"),
                txtSetupOutdoorHumidCorrection.Text,
                "%",
                361,
                10,
                string.Format("{0}:-20.0~20.0%",Res2Str("range")),
                -20, 20);
        }

        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
               Res2Str("ea_temper_cal"),
                txtSetupExhaustTempCorrection.Text,
                "℃",
                362,
                10,
                string.Format("{0}:-9.9~9.9℃",Res2Str("range")),
                -9.9, 9.9);
        }

        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
               Res2Str("ea_humi_cal"),
                txtSetupExhaustHumidCorrection.Text,
                "%",
                363,
                10,
                string.Format("{0}:-20.0~20.0%",Res2Str("range")),
                -20, 20);
        }

        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
               Res2Str("mix_temp_cal"),
                txtSetupMixTempCorrection.Text,
                "℃",
                364,
                10,
                string.Format("{0}:-9.9~9.9℃",Res2Str("range")),
                -9.9, 9.9);
        }

        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("mix_humi_cal"),
                txtSetupMixHumidCorrection.Text,
                "%",
                365,
                10,
                string.Format("{0}:-20.0~20.0%",Res2Str("range")),
                -20, 20);
        }

        /// <summary>
        /// Monitoring sensor corrections at 375 and 376 use scale 10 and bounds -20 to 20.
        /// </summary>
        private void btnSetupObserveTempSensorCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("monitoring_temper_cal"),
                txtSetupObserveTempSensorCorrection.Text,
                "%",
                375,
                10,
                string.Format("{0}:-20~20%",Res2Str("range")),
                -20, 20);
        }

        private void btnSetupObserveHumidSensorCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("monitoring_humi_cal"),
                txtSetupObserveHumidSensorCorrection.Text,
                "%",
                376,
                10,
                string.Format("{0}:-20~20%",Res2Str("range")),
                -20, 20);
        }

        // 혼합비 댐퍼
        private void btnSetupMixDamper_Click(object sender, RoutedEventArgs e)
        {
            // The button is shown by Init only for the HVDDC478V129001 key; it writes 388 and is
            // seeded from recent_data[188].
            SetupControllerValue(
                 Res2Str("mix_damper"),
                string.Format("{0}%", controller.recent_data[188]),
                "%",
                388,
                1,
                string.Format("{0}:0~100%",Res2Str("range")),
                0, 100);
        }

        /// <summary>
        /// Sends a power change through register 248 when the power image is clicked.
        /// </summary>
        void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // With no controller there is no recent_data to read, so an error box is shown and
            // nothing is sent.
            if (this.controller == null)
            {
                // Message and caption come from Res2Str keys; MessageBoxImage.Hand shows the error
                // icon.
                MessageBox.Show(Res2Str("control_invalid_controller"), 
                    Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Passes the cached power word recent_data[48] as ushort with mask 1, the same bit
            // UpdateUI shows on imgPower.
            SetupChangePowerValue(
                248, (ushort)this.controller.recent_data[48], 1);

        }

        /// <summary>
        /// Opens the weekly schedule dialog prefilled from recent_data. If it is confirmed and the
        /// unit is not running, only registers whose value differs from the pre-dialog snapshot are
        /// written: 366 overall enable, 275–281 start index Sunday to Saturday, 282–288 end index,
        /// and 289–295 day enable. The first write carries the changed_schedule text and later
        /// writes omit it, tracked by bChanged.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            ScheduleWndForHVAC wnd = new ScheduleWndForHVAC();

            // dirty 체크
            bool bChanged = false;

            // These arrays capture the values as they stood before the dialog opened; after it
            // closes, each is compared with its dialog control to decide whether to write.
            bool[] chkUse = new bool[8]; // 0 - 예약, 1 - 일, ..., 7 - 토
            int[] iStart = new int[7]; // 1 - 일, 2 - 월, ... , 7 - 토
            int[] iEnd = new int[7]; // 1 - 일, 2 - 월, ... , 7 - 토

            // 사용 여부
            if (this.controller.recent_data[166] > 0)
            {
                // A positive cached value checks the box and records true in the snapshot; 0
                // leaves both untouched.
                wnd.chkUseSchedule.IsChecked = true;
                chkUse[0] = true;
            }

            // 일요일
            if (this.controller.recent_data[89] > 0)
            {
                wnd.chkSundayUse.IsChecked = true;
                chkUse[1] = true;
            }
            // Start and end combo indices come straight from cached indices 75 and 82 (addresses
            // 275 and 282); the snapshot reads SelectedIndex back, so the compare uses what the
            // combo box actually holds.
            wnd.cmbSundayStartTime.SelectedIndex = controller.recent_data[75];
            wnd.cmbSundayEndTime.SelectedIndex = controller.recent_data[82];
            iStart[0] = wnd.cmbSundayStartTime.SelectedIndex;
            iEnd[0] = wnd.cmbSundayEndTime.SelectedIndex;

            // 월요일
            if (this.controller.recent_data[90] > 0)
            {
                wnd.chkMondayUse.IsChecked = true;
                chkUse[2] = true;
            }
            // Monday reads indices 76 and 83, continuing the Sunday-first sequence, one index per
            // day.
            wnd.cmbMondayStartTime.SelectedIndex = controller.recent_data[76];
            wnd.cmbMondayEndTime.SelectedIndex = controller.recent_data[83];
            iStart[1] = wnd.cmbMondayStartTime.SelectedIndex;
            iEnd[1] = wnd.cmbMondayEndTime.SelectedIndex;

            // 화요일
            if (this.controller.recent_data[91] > 0)
            {
                wnd.chkTuesdayUse.IsChecked = true;
                chkUse[3] = true;
            }
            // Tuesday, indices 77 and 84.
            wnd.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[77];
            wnd.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[84];
            iStart[2] = wnd.cmbTuesdayStartTime.SelectedIndex;
            iEnd[2] = wnd.cmbTuesdayEndTime.SelectedIndex;

            // 수요일
            if (this.controller.recent_data[92] > 0)
            {
                wnd.chkWednsdayUse.IsChecked = true;
                chkUse[4] = true;
            }
            // Wednesday, indices 78 and 85.
            wnd.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[78];
            wnd.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[85];
            iStart[3] = wnd.cmbWednsdayStartTime.SelectedIndex;
            iEnd[3] = wnd.cmbWednsdayEndTime.SelectedIndex;

            // 목요일
            if (this.controller.recent_data[93] > 0)
            {
                wnd.chkThursdayUse.IsChecked = true;
                chkUse[5] = true;
            }
            // Thursday, indices 79 and 86.
            wnd.cmbThursdayStartTime.SelectedIndex = controller.recent_data[79];
            wnd.cmbThursdayEndTime.SelectedIndex = controller.recent_data[86];
            iStart[4] = wnd.cmbThursdayStartTime.SelectedIndex;
            iEnd[4] = wnd.cmbThursdayEndTime.SelectedIndex;

            // 금요일
            if (this.controller.recent_data[94] > 0)
            {
                wnd.chkFridayUse.IsChecked = true;
                chkUse[6] = true;
            }
            // Friday, indices 80 and 87.
            wnd.cmbFridayStartTime.SelectedIndex = controller.recent_data[80];
            wnd.cmbFridayEndTime.SelectedIndex = controller.recent_data[87];
            iStart[5] = wnd.cmbFridayStartTime.SelectedIndex;
            iEnd[5] = wnd.cmbFridayEndTime.SelectedIndex;

            //토요일
            if (this.controller.recent_data[95] > 0)
            {
                wnd.chkSaturdayUse.IsChecked = true;
                chkUse[7] = true;
            }
            // Saturday, indices 81 and 88, the last day in both blocks.
            wnd.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[81];
            wnd.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[88];
            iStart[6] = wnd.cmbSaturdayStartTime.SelectedIndex;
            iEnd[6] = wnd.cmbSaturdayEndTime.SelectedIndex;

            // The nullable result is cast to bool; writes happen only when the dialog returns
            // true.
            if ((bool)wnd.ShowDialog())
            {
                // 0x00000001 : power Control Value (R/W)
                int ctrlval = controller.recent_data[48];
                // Checked only after the dialog closes: if bit 0x0001 of cached register 248 is
                // set, a message is shown and nothing is written, so edits made in the dialog are
                // dropped.
                bool bRun = ((ctrlval & 0x0001) > 0) ? true : false;
                if (bRun == true)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }

                // u16addr and u16value are reused for each field; strCmdName goes out only with
                // the first write.
                ushort u16value = 0;
                ushort u16addr;
                string strCmdName;

                // 사용 여부
                u16addr = 366;
                strCmdName = Res2Str("changed_schedule");
                // Compares a bool with the nullable IsChecked; a null checkbox counts as changed,
                // and the write sends 1 only for an explicit true. Writes follow a fixed order:
                // 366, then starts 275–281, ends 282–288 and day enables 289–295.
                if (chkUse[0] != wnd.chkUseSchedule.IsChecked)
                {
                    SetValueForController(u16addr, (wnd.chkUseSchedule.IsChecked == true) ? 1 : 0, strCmdName);
                    bChanged = true;
                }

                // 시작시각-일
                u16addr = 275;
                // Each field follows this pattern: compare with the snapshot, cast SelectedIndex
                // to ushort, pass strCmdName only if nothing was written yet, then set bChanged.
                // If only Monday's start changed, the single write to 276 carries the command
                // name.
                if (iStart[0] != wnd.cmbSundayStartTime.SelectedIndex)
                {
                    u16value = (ushort)wnd.cmbSundayStartTime.SelectedIndex;
                    if (bChanged)
                        SetValueForController(u16addr, u16value);
                    else
                        SetValueForController(u16addr, u16value, strCmdName);
                    bChanged = true;
                }

                // 시작시각-월
                u16addr = 276;
                // Monday start at 276, compared with iStart[1].
                if (iStart[1] != wnd.cmbMondayStartTime.SelectedIndex)
                {
                    u16value = (ushort)wnd.cmbMondayStartTime.SelectedIndex;
                    if (bChanged)
                        SetValueForController(u16addr, u16value);
                    else
                        SetValueForController(u16addr, u16value, strCmdName);
                    bChanged = true;
                }

                // 시작시각-화
                u16addr = 277;
                // Tuesday start at 277.
                if (iStart[2] != wnd.cmbTuesdayStartTime.SelectedIndex)
                {
                    u16value = (ushort)wnd.cmbTuesdayStartTime.SelectedIndex;
                    if (bChanged)
                        SetValueForController(u16addr, u16value);
                    else
                        SetValueForController(u16addr, u16value, strCmdName);
                    bChanged = true;
                }

                // 시작시각-수
                u16addr = 278;
                // Wednesday start at 278.
                if (iStart[3] != wnd.cmbWednsdayStartTime.SelectedIndex)
                {
                    u16value = (ushort)wnd.cmbWednsdayStartTime.SelectedIndex;
                    if (bChanged)
                        SetValueForController(u16addr, u16value);
                    else
                        SetValueForController(u16addr, u16value, strCmdName);
                    bChanged = true;
                }

                // 시작시각-목
                u16addr = 279;
                // Thursday start at 279.
                if (iStart[4] != wnd.cmbThursdayStartTime.SelectedIndex)
                {
                    u16value = (ushort)wnd.cmbThursdayStartTime.SelectedIndex;
                    if (bChanged)
                        SetValueForController(u16addr, u16value);
                    else
                        SetValueForController(u16addr, u16value, strCmdName);
                    bChanged = true;
                }

                // 시작시각-금
                u16addr = 280;
                // Friday start at 280.
                if (iStart[5] != wnd.cmbFridayStartTime.SelectedIndex)
                {
                    u16value = (ushort)wnd.cmbFridayStartTime.SelectedIndex;
                    if (bChanged)
                        SetValueForController(u16addr, u16value);
                    else
                        SetValueForController(u16addr, u16value, strCmdName);
                    bChanged = true;
                }

                // 시작시각-토
                u16addr = 281;
                // Saturday start at 281, the last start address.
                if (iStart[6] != wnd.cmbSaturdayStartTime.SelectedIndex)
                {
                    u16value = (ushort)wnd.cmbSaturdayStartTime.SelectedIndex;
                    if (bChanged)
                        SetValueForController(u16addr, u16value);
                    else
                        SetValueForController(u16addr, u16value, strCmdName);
                    bChanged = true;
                }

                // 종료시각-일
                u16addr = 282;
                // End times at 282–288 use iEnd in the same Sunday-first order as the starts.
                if (iEnd[0] != wnd.cmbSundayEndTime.SelectedIndex)
                {
                    u16value = (ushort)wnd.cmbSundayEndTime.SelectedIndex;
                    if (bChanged)
                        SetValueForController(u16addr, u16value);
                    else
                        SetValueForController(u16addr, u16value, strCmdName);
                    bChanged = true;
                }

                // 종료시각-월
                u16addr = 283;
                // Monday end at 283.
                if (iEnd[1] != wnd.cmbMondayEndTime.SelectedIndex)
                {
                    u16value = (ushort)wnd.cmbMondayEndTime.SelectedIndex;
                    if (bChanged)
                        SetValueForController(u16addr, u16value);
                    else
                        SetValueForController(u16addr, u16value, strCmdName);
                    bChanged = true;
                }

                // 종료시각-화
                u16addr = 284;
                if (iEnd[2] != wnd.cmbTuesdayEndTime.SelectedIndex)
                {
                    u16value = (ushort)wnd.cmbTuesdayEndTime.SelectedIndex;
                    if (bChanged)
                        SetValueForController(u16addr, u16value);
                    else
                        SetValueForController(u16addr, u16value, strCmdName);
                    bChanged = true;
                }

                // 종료시각-수
                u16addr = 285;
                if (iEnd[3] != wnd.cmbWednsdayEndTime.SelectedIndex)
                {
                    u16value = (ushort)wnd.cmbWednsdayEndTime.SelectedIndex;
                    if (bChanged)
                        SetValueForController(u16addr, u16value);
                    else
                        SetValueForController(u16addr, u16value, strCmdName);
                    bChanged = true;
                }

                // 종료시각-목
                u16addr = 286;
                if (iEnd[4] != wnd.cmbThursdayEndTime.SelectedIndex)
                {
                    u16value = (ushort)wnd.cmbThursdayEndTime.SelectedIndex;
                    if (bChanged)
                        SetValueForController(u16addr, u16value);
                    else
                        SetValueForController(u16addr, u16value, strCmdName);
                    bChanged = true;
                }

                // 종료시각-금
                u16addr = 287;
                if (iEnd[5] != wnd.cmbFridayEndTime.SelectedIndex)
                {
                    u16value = (ushort)wnd.cmbFridayEndTime.SelectedIndex;
                    if (bChanged)
                        SetValueForController(u16addr, u16value);
                    else
                        SetValueForController(u16addr, u16value, strCmdName);
                    bChanged = true;
                }

                // 종료시각-토
                u16addr = 288;
                // Saturday end at 288, the last end address.
                if (iEnd[6] != wnd.cmbSaturdayEndTime.SelectedIndex)
                {
                    u16value = (ushort)wnd.cmbSaturdayEndTime.SelectedIndex;
                    if (bChanged)
                        SetValueForController(u16addr, u16value);
                    else
                        SetValueForController(u16addr, u16value, strCmdName);
                    bChanged = true;
                }

                // 사용 여부-일
                u16addr = 289;
                // Day enables at 289–295 compare against chkUse[1] through [7], one place higher
                // than the iStart index for the same day; the value written is 1 only for an
                // explicit true.
                if (chkUse[1] != wnd.chkSundayUse.IsChecked)
                {
                    u16value = (ushort)((wnd.chkSundayUse.IsChecked == true) ? 1 : 0);
                    if (bChanged)
                        SetValueForController(u16addr, u16value);
                    else
                        SetValueForController(u16addr, u16value, strCmdName);
                    bChanged = true;
                }

                // 사용 여부-월
                u16addr = 290;
                if (chkUse[2] != wnd.chkMondayUse.IsChecked)
                {
                    u16value = (ushort)((wnd.chkMondayUse.IsChecked == true) ? 1 : 0);
                    if (bChanged)
                        SetValueForController(u16addr, u16value);
                    else
                        SetValueForController(u16addr, u16value, strCmdName);
                    bChanged = true;
                }

                // 사용 여부-화
                u16addr = 291;
                if (chkUse[3] != wnd.chkTuesdayUse.IsChecked)
                {
                    u16value = (ushort)((wnd.chkTuesdayUse.IsChecked == true) ? 1 : 0);
                    if (bChanged)
                        SetValueForController(u16addr, u16value);
                    else
                        SetValueForController(u16addr, u16value, strCmdName);
                    bChanged = true;
                }

                // 사용 여부-수
                u16addr = 292;
                if (chkUse[4] != wnd.chkWednsdayUse.IsChecked)
                {
                    u16value = (ushort)((wnd.chkWednsdayUse.IsChecked == true) ? 1 : 0);
                    if (bChanged)
                        SetValueForController(u16addr, u16value);
                    else
                        SetValueForController(u16addr, u16value, strCmdName);
                    bChanged = true;
                }

                // 사용 여부-목
                u16addr = 293;
                if (chkUse[5] != wnd.chkThursdayUse.IsChecked)
                {
                    u16value = (ushort)((wnd.chkThursdayUse.IsChecked == true) ? 1 : 0);
                    if (bChanged)
                        SetValueForController(u16addr, u16value);
                    else
                        SetValueForController(u16addr, u16value, strCmdName);
                    bChanged = true;
                }

                // 사용 여부-금
                u16addr = 294;
                if (chkUse[6] != wnd.chkFridayUse.IsChecked)
                {
                    u16value = (ushort)((wnd.chkFridayUse.IsChecked == true) ? 1 : 0);
                    if (bChanged)
                        SetValueForController(u16addr, u16value);
                    else
                        SetValueForController(u16addr, u16value, strCmdName);
                    bChanged = true;
                }

                // 사용 여부-토
                u16addr = 295;
                // Saturday enable at 295 is the final write, compared with chkUse[7].
                if (chkUse[7] != wnd.chkSaturdayUse.IsChecked)
                {
                    u16value = (ushort)((wnd.chkSaturdayUse.IsChecked == true) ? 1 : 0);
                    if (bChanged)
                        SetValueForController(u16addr, u16value);
                    else
                        SetValueForController(u16addr, u16value, strCmdName);
                    bChanged = true;
                }
            }
        }

        /// <summary>
        /// Returns the view to its idle look: HVAC borders off, power image reset, stop labels
        /// hidden, live values blanked, every LED given a zero state byte, and the animation
        /// restored to the same all-stages-on preset Init uses.
        /// </summary>
        public override void InitializeUI()
        {
            // Queued through BeginInvoke like every SetHVACState call.
            SetHVACState(bdCooing, false);
            SetHVACState(bdHeating, false);
            SetHVACState(bdHumid, false);
            SetHVACState(bdDehumid, false);
            // Both the value and the mask are 0 for the power image.
            SetImagePowerButton(imgPower, 0, 0);
            ShowControl(txtHaronStop, false);
            ShowControl(txtRemoteStop, false);

            // Setpoint texts are blanked here; the other setup rows keep their last text until the
            // next UpdateUI.
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");

            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curOutdoorTemper, "");
            UpdateTextBlock(curOutdoorHumi, "");
            UpdateTextBlock(curExhaustTemper, "");
            UpdateTextBlock(curExhaustHumi, "");
            UpdateTextBlock(curMixedTemper, "");
            UpdateTextBlock(curMixedHumi, "");

            // Every output LED gets 0 as its state byte, paired with a mask.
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

            // Warning LEDs get the same zero state byte, grouped as in UpdateUI by register byte.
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

            // Live AO, AI, stage and run-hour texts are emptied so no stale reading remains
            // visible.
            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");
            UpdateTextBlock(txtAO4, "");
            UpdateTextBlock(txtAO5, "");
            UpdateTextBlock(txtAO6, "");
            UpdateTextBlock(txtAO7, "");
            UpdateTextBlock(txtAO8, "");
            UpdateTextBlock(txtAI1, "");
            UpdateTextBlock(txtAI2, "");
            UpdateTextBlock(txtAI3, "");
            UpdateTextBlock(txtAI4, "");
            UpdateTextBlock(txtDehumiStep, "");
            UpdateTextBlock(txtCoolingStep, "");
            UpdateTextBlock(txtHeatingStep, "");
            UpdateTextBlock(txtHumiStep, "");
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtHumi1AccumTime, "");
            UpdateTextBlock(txtHumi2AccumTime, "");
            UpdateTextBlock(txtHeating1AccumTime, "");
            UpdateTextBlock(txtHeating2AccumTime, "");
            UpdateTextBlock(txtHeating3AccumTime, "");
            UpdateTextBlock(txtHeating4AccumTime, "");
            UpdateTextBlock(txtHeating5AccumTime, "");

            // Same preset as Init, so the animation looks the same after a reset as it does at
            // first display.
            this.ani.SetCoolingStep(2);
            this.ani.SetHeatingStep(5);
            this.ani.SetHumiStep(2);
            for (int i = 0; i < 6; i++) // 5까지 
            {
                this.ani.OperatingCoolingStep(i, true);
                this.ani.OperatingHeatingStep(i, true);
                this.ani.OperatingHumiStep(i, true);
            }
        }
    }
}
