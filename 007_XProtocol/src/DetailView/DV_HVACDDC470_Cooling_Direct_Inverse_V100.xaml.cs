/*
 * Shows one HVAC controller's live status and settings, and sends setting changes back to it.
 * UpdateUI decodes a received byte array by register address through CalAddress and fills text
 * blocks, LED images, HVAC state borders, sensor rows and the step animation ani. It also records
 * two stop flags, which a one-second DispatcherTimer turns into blinking labels. The click
 * handlers pass a label, the current value, the register address, a scale and a range to setup
 * helpers, reading current values from controller.recent_data at the register address minus 200.
 * InitializeUI blanks the view and puts the animation back to the state Init gives it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Common;
using Util;
using XProtocol.SetupWindows;
using System.Windows.Input;
using System.Windows.Interop;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACDDC470_Cooling_Direct_Inverse_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACDDC470_Cooling_Direct_Inverse_V100 : BaseDetailView
    {
        /// <summary>
        /// Both styles are looked up from the view's resources in Init. SetHVACStateCall assigns
        /// hvacOnStyle to a border whose state bit is set and hvacOffStyle otherwise. Because of
        /// the as cast, a missing or wrongly typed resource leaves the field null instead of
        /// throwing.
        /// </summary>
        Style hvacOnStyle = null;
        Style hvacOffStyle = null;
        /// <summary>
        /// UpdateUI writes these two flags from bits 0x2 and 0x1 of the byte after register 242's
        /// position. Only stopFlickerTimer_Tick reads them, so a change in the frame reaches the
        /// screen at the next tick rather than at once.
        /// </summary>
        bool bHaronStop = false;
        bool bRemoteStop = false;

        /// <summary>
        /// These hold the display names of the eight AO channels, decoded from registers 329 to 332
        /// and 380 to 383. Because they are fields and not locals, a code outside 0 to 12 assigns
        /// nothing, and the three labels of that channel keep the name written by an earlier
        /// update.
        /// </summary>
        string ao1Name;
        string ao2Name;
        string ao3Name;
        string ao4Name;
        string ao5Name;
        string ao6Name;
        string ao7Name;
        string ao8Name;

        /// <summary>
        /// Created and started in Init and driven by the Loaded and Unloaded handlers attached
        /// there. Its ticks only toggle the two stop labels and read nothing from the controller.
        /// </summary>
        System.Windows.Threading.DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// Builds the view without a controller. The handlers that read controller.recent_data then
        /// depend on the controller being set elsewhere; of the handlers here, only
        /// imgPower_MouseUp checks it for null.
        /// </summary>
        public DV_HVACDDC470_Cooling_Direct_Inverse_V100()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Writes the controller name into the header, stores the controller that the click
        /// handlers read recent_data from and write settings to, then runs the shared setup.
        /// </summary>
        public DV_HVACDDC470_Cooling_Direct_Inverse_V100(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);
            this.controller = ctrl;

            Init();
        }

        /// <summary>
        /// Runs after InitializeComponent in both constructors, because it needs the XAML resources
        /// and the ani element. It loads the two HVAC styles, starts the blink timer and gives the
        /// animation its full layout: 2 cooling, 5 heating and 2 humidifying steps, all switched
        /// on. UpdateUI later replaces the step counts from registers 269, 271 and 272 and the on
        /// states from the output bits. InitializeUI repeats the same animation setup when the view
        /// is reset.
        /// </summary>
        void Init()
        {
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            // The timer ticks once a second while the view is loaded, and each tick flips the stop
            // labels. This gives a blink with a 2-second period while a stop flag is set.
            stopFlickerTimer = new System.Windows.Threading.DispatcherTimer();
            // The handler is attached before the timer is started, so the first tick already has
            // somewhere to go.
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            // Start runs here, while the view is being built, and again on every Loaded event, so
            // a view that is unloaded and then shown again resumes blinking. Unloaded stops it, so
            // a view removed from the tree stops toggling labels.
            stopFlickerTimer.Start();
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();

            // These counts set how many step indicators the animation shows for each function
            // before any frame has arrived.
            this.ani.SetCoolingStep(2);
            this.ani.SetHeatingStep(5);
            this.ani.SetHumiStep(2);

            // Indexes 0 to 5 cover the highest count set above, five heating steps, plus index 0.
            // UpdateUI only ever switches indexes 1 and 2 for cooling, 1 to 5 for heating and 1
            // and 2 for humidifying.
            for (int i = 0; i < 6; i++)
            {
                this.ani.OperatingCoolingStep(i, true);
                this.ani.OperatingHeatingStep(i, true);
                this.ani.OperatingHumiStep(i, true);
            }
        }

        /// <summary>
        /// This delegate type lets ShowGrid post a call to itself onto the row's dispatcher with
        /// the same two arguments.
        /// </summary>
        private delegate void ShowGridDelegate(RowDefinition control, bool b);
        /// <summary>
        /// Sets a row of the value grid to 45 pixels when b is true and collapses it to 0 when
        /// false. Called from a thread without access, it reposts itself through BeginInvoke and
        /// returns at once, so the height changes later, on the UI thread. UpdateUI uses it for the
        /// OA, EA and MA rows, driven by registers 357, 358 and 359.
        /// </summary>
        void ShowGrid(RowDefinition control, bool b)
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
        /// When a flag is set, each tick flips that label's visibility, so it is shown for one
        /// second and hidden for the next. When a flag is clear, the label is forced to Hidden
        /// instead of Collapsed. A hidden label keeps its layout space, so the surrounding layout
        /// does not shift while the label blinks.
        /// </summary>
        void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (bHaronStop)
            {
                if (txtHaronStop.Visibility == System.Windows.Visibility.Visible)
                    txtHaronStop.Visibility = System.Windows.Visibility.Hidden;
                else
                    txtHaronStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                txtHaronStop.Visibility = System.Windows.Visibility.Hidden;
            }

            // The remote stop label follows the same rule as the halon label above, independently,
            // so both can blink at the same time.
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
        /// Decodes one received frame and refreshes every monitored and setup value in the view.
        /// Values are fetched by register address through CalAddress; flag groups come from raw
        /// bytes at mGetConverterAddressPos(address) or at the byte after it. A null or empty array
        /// returns before anything changes, so the view keeps the values it last showed. No other
        /// length check is made here. Temperatures and humidities are stored in tenths: raw 235
        /// shows as 23.5℃ and raw -55 as -5.5℃.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            // tmp holds signed readings such as temperatures and corrections. tmp1 holds unsigned
            // codes, counts and percentages. strTmp carries the text for the next UpdateTextBlock
            // call and is reused from one field to the next.
            Int16 tmp;
            UInt16 tmp1;
            String strTmp = String.Empty;

            // tmpPos is a raw index into data for reading flag bytes directly, not a register
            // number.
            Int32 tmpPos;

            // AO 출력
            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 329);
            // A code from 0 to 12 in register 329 selects AO1's function. Codes 0 to 5 map to
            // localized resource strings and codes 6 to 12 to fixed abbreviations.
            // btnSetupAO1Output_Click offers the same table, so the two must be changed together
            // or the setup choices and the displayed names will disagree.
            if (tmp1 == 0)
                ao1Name = Res2Str("cooling_direct_prop");
            else if (tmp1 == 1)
                ao1Name = Res2Str("cooling_inverse_prop");
            else if (tmp1 == 2)
                ao1Name = Res2Str("heating_prop");
            else if (tmp1 == 3)
                ao1Name = Res2Str("humi_prop");
            else if (tmp1 == 4)
                ao1Name = Res2Str("temper_prop");
            else if (tmp1 == 5)
                ao1Name = Res2Str("humidity_prop");
            else if (tmp1 == 6)
                ao1Name = "OA";
            else if (tmp1 == 7)
                ao1Name = "EA";
            else if (tmp1 == 8)
                ao1Name = "RA";
            else if (tmp1 == 9)
                ao1Name = "SA";
            else if (tmp1 == 10)
                ao1Name = "FAN";
            else if (tmp1 == 11)
                ao1Name = "MIX";
            else if (tmp1 == 12)
                ao1Name = "FAN2";
            

            // The one decoded name feeds three labels: the setup output row, the correction row's
            // label and the monitoring label next to the AO value.
            UpdateTextBlock(txtSetupAO1Output, ao1Name);
            UpdateTextBlock(txtSetupAO1CorrectionName, ao1Name);
            UpdateTextBlock(txtAO1Name, ao1Name);


            // AO2 to AO4 read registers 330 to 332 and use the same 13-entry table. Their setup
            // handlers read recent_data[130] to [132].
            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 330);
            if (tmp1 == 0)
                ao2Name = Res2Str("cooling_direct_prop");
            else if (tmp1 == 1)
                ao2Name = Res2Str("cooling_inverse_prop");
            else if (tmp1 == 2)
                ao2Name = Res2Str("heating_prop");
            else if (tmp1 == 3)
                ao2Name = Res2Str("humi_prop");
            else if (tmp1 == 4)
                ao2Name = Res2Str("temper_prop");
            else if (tmp1 == 5)
                ao2Name = Res2Str("humidity_prop");
            else if (tmp1 == 6)
                ao2Name = "OA";
            else if (tmp1 == 7)
                ao2Name = "EA";
            else if (tmp1 == 8)
                ao2Name = "RA";
            else if (tmp1 == 9)
                ao2Name = "SA";
            else if (tmp1 == 10)
                ao2Name = "FAN";
            else if (tmp1 == 11)
                ao2Name = "MIX";
            else if (tmp1 == 12)
                ao2Name = "FAN2";

            // The same three-label fan-out as for AO1 applies to every channel.
            UpdateTextBlock(txtSetupAO2Output, ao2Name);
            UpdateTextBlock(txtSetupAO2CorrectionName, ao2Name);
            UpdateTextBlock(txtAO2Name, ao2Name);

            // AO3 reads register 331 with the same mapping.
            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 331);
            if (tmp1 == 0)
                ao3Name = Res2Str("cooling_direct_prop");
            else if (tmp1 == 1)
                ao3Name = Res2Str("cooling_inverse_prop");
            else if (tmp1 == 2)
                ao3Name = Res2Str("heating_prop");
            else if (tmp1 == 3)
                ao3Name = Res2Str("humi_prop");
            else if (tmp1 == 4)
                ao3Name = Res2Str("temper_prop");
            else if (tmp1 == 5)
                ao3Name = Res2Str("humidity_prop");
            else if (tmp1 == 6)
                ao3Name = "OA";
            else if (tmp1 == 7)
                ao3Name = "EA";
            else if (tmp1 == 8)
                ao3Name = "RA";
            else if (tmp1 == 9)
                ao3Name = "SA";
            else if (tmp1 == 10)
                ao3Name = "FAN";
            else if (tmp1 == 11)
                ao3Name = "MIX";
            else if (tmp1 == 12)
                ao3Name = "FAN2";

            UpdateTextBlock(txtSetupAO3Output, ao3Name);
            UpdateTextBlock(txtSetupAO3CorrectionName, ao3Name);
            UpdateTextBlock(txtAO3Name, ao3Name);

            // AO4 reads register 332 and is the last channel in the first block of addresses.
            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 332);
            if (tmp1 == 0)
                ao4Name = Res2Str("cooling_direct_prop");
            else if (tmp1 == 1)
                ao4Name = Res2Str("cooling_inverse_prop");
            else if (tmp1 == 2)
                ao4Name = Res2Str("heating_prop");
            else if (tmp1 == 3)
                ao4Name = Res2Str("humi_prop");
            else if (tmp1 == 4)
                ao4Name = Res2Str("temper_prop");
            else if (tmp1 == 5)
                ao4Name = Res2Str("humidity_prop");
            else if (tmp1 == 6)
                ao4Name = "OA";
            else if (tmp1 == 7)
                ao4Name = "EA";
            else if (tmp1 == 8)
                ao4Name = "RA";
            else if (tmp1 == 9)
                ao4Name = "SA";
            else if (tmp1 == 10)
                ao4Name = "FAN";
            else if (tmp1 == 11)
                ao4Name = "MIX";
            else if (tmp1 == 12)
                ao4Name = "FAN2";

            UpdateTextBlock(txtSetupAO4Output, ao4Name);
            UpdateTextBlock(txtSetupAO4CorrectionName, ao4Name);
            UpdateTextBlock(txtAO4Name, ao4Name);

            // AO5 to AO8 continue at register 380, not 333, because 333 to 336 hold the
            // corrections for AO1 to AO4. Their setup handlers read recent_data[180] to [183].
            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 380);
            if (tmp1 == 0)
                ao5Name = Res2Str("cooling_direct_prop");
            else if (tmp1 == 1)
                ao5Name = Res2Str("cooling_inverse_prop");
            else if (tmp1 == 2)
                ao5Name = Res2Str("heating_prop");
            else if (tmp1 == 3)
                ao5Name = Res2Str("humi_prop");
            else if (tmp1 == 4)
                ao5Name = Res2Str("temper_prop");
            else if (tmp1 == 5)
                ao5Name = Res2Str("humidity_prop");
            else if (tmp1 == 6)
                ao5Name = "OA";
            else if (tmp1 == 7)
                ao5Name = "EA";
            else if (tmp1 == 8)
                ao5Name = "RA";
            else if (tmp1 == 9)
                ao5Name = "SA";
            else if (tmp1 == 10)
                ao5Name = "FAN";
            else if (tmp1 == 11)
                ao5Name = "MIX";
            else if (tmp1 == 12)
                ao5Name = "FAN2";

            UpdateTextBlock(txtSetupAO5Output, ao5Name);
            UpdateTextBlock(txtSetupAO5CorrectionName, ao5Name);
            UpdateTextBlock(txtAO5Name, ao5Name);

            // AO6 reads register 381.
            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 381);
            if (tmp1 == 0)
                ao6Name = Res2Str("cooling_direct_prop");
            else if (tmp1 == 1)
                ao6Name = Res2Str("cooling_inverse_prop");
            else if (tmp1 == 2)
                ao6Name = Res2Str("heating_prop");
            else if (tmp1 == 3)
                ao6Name = Res2Str("humi_prop");
            else if (tmp1 == 4)
                ao6Name = Res2Str("temper_prop");
            else if (tmp1 == 5)
                ao6Name = Res2Str("humidity_prop");
            else if (tmp1 == 6)
                ao6Name = "OA";
            else if (tmp1 == 7)
                ao6Name = "EA";
            else if (tmp1 == 8)
                ao6Name = "RA";
            else if (tmp1 == 9)
                ao6Name = "SA";
            else if (tmp1 == 10)
                ao6Name = "FAN";
            else if (tmp1 == 11)
                ao6Name = "MIX";
            else if (tmp1 == 12)
                ao6Name = "FAN2";

            UpdateTextBlock(txtSetupAO6Output, ao6Name);
            UpdateTextBlock(txtSetupAO6CorrectionName, ao6Name);
            UpdateTextBlock(txtAO6Name, ao6Name);

            // AO7 reads register 382.
            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 382);
            if (tmp1 == 0)
                ao7Name = Res2Str("cooling_direct_prop");
            else if (tmp1 == 1)
                ao7Name = Res2Str("cooling_inverse_prop");
            else if (tmp1 == 2)
                ao7Name = Res2Str("heating_prop");
            else if (tmp1 == 3)
                ao7Name = Res2Str("humi_prop");
            else if (tmp1 == 4)
                ao7Name = Res2Str("temper_prop");
            else if (tmp1 == 5)
                ao7Name = Res2Str("humidity_prop");
            else if (tmp1 == 6)
                ao7Name = "OA";
            else if (tmp1 == 7)
                ao7Name = "EA";
            else if (tmp1 == 8)
                ao7Name = "RA";
            else if (tmp1 == 9)
                ao7Name = "SA";
            else if (tmp1 == 10)
                ao7Name = "FAN";
            else if (tmp1 == 11)
                ao7Name = "MIX";
            else if (tmp1 == 12)
                ao7Name = "FAN2";

            UpdateTextBlock(txtSetupAO7Output, ao7Name);
            UpdateTextBlock(txtSetupAO7CorrectionName, ao7Name);
            UpdateTextBlock(txtAO7Name, ao7Name);

            // AO8 reads register 383 and completes the eight channel names.
            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 383);
            if (tmp1 == 0)
                ao8Name = Res2Str("cooling_direct_prop");
            else if (tmp1 == 1)
                ao8Name = Res2Str("cooling_inverse_prop");
            else if (tmp1 == 2)
                ao8Name = Res2Str("heating_prop");
            else if (tmp1 == 3)
                ao8Name = Res2Str("humi_prop");
            else if (tmp1 == 4)
                ao8Name = Res2Str("temper_prop");
            else if (tmp1 == 5)
                ao8Name = Res2Str("humidity_prop");
            else if (tmp1 == 6)
                ao8Name = "OA";
            else if (tmp1 == 7)
                ao8Name = "EA";
            else if (tmp1 == 8)
                ao8Name = "RA";
            else if (tmp1 == 9)
                ao8Name = "SA";
            else if (tmp1 == 10)
                ao8Name = "FAN";
            else if (tmp1 == 11)
                ao8Name = "MIX";
            else if (tmp1 == 12)
                ao8Name = "FAN2";

            UpdateTextBlock(txtSetupAO8Output, ao8Name);
            UpdateTextBlock(txtSetupAO8CorrectionName, ao8Name);
            UpdateTextBlock(txtAO8Name, ao8Name);

            // 출력 
            tmpPos = CalAddress.mGetConverterAddressPos(207) + 1;
            // The byte after register 207's position holds eight output flags, one LED each, from
            // 0x01 for the supply fan up to 0x80 for heater 2. For example, a byte of 0x09 lights
            // only the supply fan and compressor 1.
            SetLEDForSystem(data[tmpPos], 1, imgOutputSupplyFan);
            SetLEDForSystem(data[tmpPos], 2, imgOutputReturnFan);
            SetLEDForSystem(data[tmpPos], 4, imgOutputSol1);          // 1단 냉방
            SetLEDForSystem(data[tmpPos], 8, imgOutputComp1);
            SetLEDForSystem(data[tmpPos], 0x10, imgOutputSol2);                   // 2단 냉방
            SetLEDForSystem(data[tmpPos], 0x20, imgOutputComp2);
            SetLEDForSystem(data[tmpPos], 0x40, imgOutputHeater1);
            SetLEDForSystem(data[tmpPos], 0x80, imgOutputHeater2);

            // The byte after register 208's position continues the outputs: heaters 3 to 5,
            // humidifiers 1 and 2, the variable output, water supply and the water alarm, bits
            // 0x01 to 0x80 in that order.
            tmpPos = CalAddress.mGetConverterAddressPos(208) + 1;
            SetLEDForSystem(data[tmpPos], 0x01, imgOutputHeater3);
            SetLEDForSystem(data[tmpPos], 0x02, imgOutputHeater4);
            SetLEDForSystem(data[tmpPos], 0x04, imgOutputHeater5);
            SetLEDForSystem(data[tmpPos], 0x08, imgOutputHumi1);
            SetLEDForSystem(data[tmpPos], 0x10, imgOutputHumi2);
            SetLEDForSystem(data[tmpPos], 0x20, imgOutputVariable);
            SetLEDForSystem(data[tmpPos], 0x40, imgOutputWaterSupply);
            SetLEDForSystem(data[tmpPos], 0x80, imgOutputWaterAlarm);

            // The same two bytes then drive the animation. Cooling step 1 follows the compressor 1
            // bit (0x08) and step 2 the compressor 2 bit (0x20), not the solenoid bits 0x04 and
            // 0x10. Heating steps 1 and 2 follow bits 0x40 and 0x80.
            tmpPos = CalAddress.mGetConverterAddressPos(207) + 1;
            if ((data[tmpPos] & 0x8) > 0)
                this.ani.OperatingCoolingStep(1, true);
            else
                this.ani.OperatingCoolingStep(1, false);

            if ((data[tmpPos] & 0x20) > 0)
                this.ani.OperatingCoolingStep(2, true);
            else
                this.ani.OperatingCoolingStep(2, false);

            if ((data[tmpPos] & 0x40) > 0)
                this.ani.OperatingHeatingStep(1, true);
            else
                this.ani.OperatingHeatingStep(1, false);

            if ((data[tmpPos] & 0x80) > 0)
                this.ani.OperatingHeatingStep(2, true);
            else
                this.ani.OperatingHeatingStep(2, false);

            // From register 208, heating steps 3 to 5 follow bits 0x01 to 0x04, and humidifying
            // steps 1 and 2 follow 0x08 and 0x10, matching the LEDs set above. Animation index 0,
            // switched on in Init, is never changed here.
            tmpPos = CalAddress.mGetConverterAddressPos(208) + 1;
            if ((data[tmpPos] & 0x01) > 0)
                this.ani.OperatingHeatingStep(3, true);
            else
                this.ani.OperatingHeatingStep(3, false);

            if ((data[tmpPos] & 0x02) > 0)
                this.ani.OperatingHeatingStep(4, true);
            else
                this.ani.OperatingHeatingStep(4, false);

            if ((data[tmpPos] & 0x04) > 0)
                this.ani.OperatingHeatingStep(5, true);
            else
                this.ani.OperatingHeatingStep(5, false);

            if ((data[tmpPos] & 0x08) > 0)
                this.ani.OperatingHumiStep(1, true);
            else
                this.ani.OperatingHumiStep(1, false);

            if ((data[tmpPos] & 0x10) > 0)
                this.ani.OperatingHumiStep(2, true);
            else
                this.ani.OperatingHumiStep(2, false);

            // Register 377 chooses which readings fill the main current temperature and humidity.
            // A value of 0 uses registers 213 and 214 and labels the source STH-CR5N. Any other
            // value uses AI 1 and AI 2 from registers 220 and 221 and labels it AI. These labels
            // match the two choices offered by btnSetupControlSensor_Click.
            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 377);
            if (tmp1 == 0)
            {
                tmp = CalAddress.mGetConverterAddrToInt16(data, 213);   // 온도
                // An Int16 times 0.1, formatted F1: raw 215 gives 21.5℃. Reading as Int16 keeps
                // negative values, so raw -30 gives -3.0℃.
                UpdateTextBlock(curTemper, String.Format("{0:F1}℃", (double)(tmp * 0.1)));
                tmp = CalAddress.mGetConverterAddrToInt16(data, 214);   // 습도
                UpdateTextBlock(curHumid, String.Format("{0:F1}%", (double)(tmp * 0.1)));
                strTmp = "STH-CR5N";
            }
            else
            {
                tmp = CalAddress.mGetConverterAddrToInt16(data, 220); // AI 1번 값
                UpdateTextBlock(curTemper, String.Format("{0:F1}℃", (double)(tmp * 0.1)));
                tmp = CalAddress.mGetConverterAddrToInt16(data, 221); // AI 2번 값
                UpdateTextBlock(curHumid, String.Format("{0:F1}%", (double)(tmp * 0.1)));

                // Only the source label differs between the branches; both write the same two text
                // blocks.
                strTmp = "AI";

            }

            // The decision above is stored in strTmp so one write updates the setup row, whichever
            // branch ran.
            UpdateTextBlock(txtSetupControlSensor, strTmp);

            // AO 출력 값 
            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 215);
            // AO output levels are whole percentages taken unscaled from registers 215 to 218 for
            // AO1 to AO4. Formatting a double with {0} prints 45 as 45%, with no decimals.
            UpdateTextBlock(txtAO1, String.Format("{0}%", (double)(tmp1)));
            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 216);
            UpdateTextBlock(txtAO2, String.Format("{0}%", (double)(tmp1)));
            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 217);
            UpdateTextBlock(txtAO3, String.Format("{0}%", (double)(tmp1)));
            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 218);
            UpdateTextBlock(txtAO4, String.Format("{0}%", (double)(tmp1)));

            // AO5 to AO8 levels come from registers 244 to 247, not right after 218, in the same
            // unscaled whole-percent form.
            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 244);
            UpdateTextBlock(txtAO5, String.Format("{0}%", (double)(tmp1)));
            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 245);
            UpdateTextBlock(txtAO6, String.Format("{0}%", (double)(tmp1)));
            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 246);
            UpdateTextBlock(txtAO7, String.Format("{0}%", (double)(tmp1)));
            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 247);
            UpdateTextBlock(txtAO8, String.Format("{0}%", (double)(tmp1)));

            // AI 모니터링
            tmp = CalAddress.mGetConverterAddrToInt16(data, 220); // AI 1번 값
            // AI 1 and AI 2 are always listed here, whatever the control sensor choice above, in
            // tenths with ℃ and % units.
            UpdateTextBlock(txtAI1, String.Format("{0:F1}℃", (double)(tmp * 0.1)));
            tmp = CalAddress.mGetConverterAddrToInt16(data, 221); // AI 2번 값
            UpdateTextBlock(txtAI2, String.Format("{0:F1}%", (double)(tmp * 0.1)));

            // AI 3 is shown only when register 355, the monitoring-temperature enable, is nonzero;
            // otherwise a dash replaces the reading so the row does not show a stale or
            // meaningless value.
            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 355); // 모니터링 온도 설정 상태
            if (tmp1 > 0)
            {
                tmp = CalAddress.mGetConverterAddrToInt16(data, 222);
                UpdateTextBlock(txtAI3, String.Format("{0:F1}℃", (double)(tmp * 0.1)));
            }
            else
            {
                 UpdateTextBlock(txtAI3, "-");
            }

            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 356); // 모니터링 습도 설정 상태
            // AI 4 is shown only when register 356 equals exactly 1; any other value shows a dash.
            if (tmp1 == 1)
            {
                tmp = CalAddress.mGetConverterAddrToInt16(data, 223);
                UpdateTextBlock(txtAI4, String.Format("{0:F1}%", (double)(tmp * 0.1)));
            }
            else
            { 
                UpdateTextBlock(txtAI4, "-");

            }

            // 스텝 표시

            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 226);
            // Step counts from registers 226 to 229 are written as a whole number followed by the
            // localized step word, with no space between them.
            UpdateTextBlock(txtDehumiStep, String.Format("{0}{1}", (double)(tmp1), Res2Str("step")));

            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 227);
            UpdateTextBlock(txtCoolingStep, String.Format("{0}{1}", (double)(tmp1), Res2Str("step")));

            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 228);
            UpdateTextBlock(txtHeatingStep, String.Format("{0}{1}", (double)(tmp1), Res2Str("step")));

            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 229);
            UpdateTextBlock(txtHumiStep, String.Format("{0}{1}", (double)(tmp1), Res2Str("step")));

            tmp = CalAddress.mGetConverterAddrToInt16(data, 230);
            // Outdoor, exhaust and mixed readings from registers 230 to 235 are always written.
            // Whether their rows are visible depends on the sensor enables at 357 to 359, handled
            // further down.
            UpdateTextBlock(curOutdoorTemper, String.Format("{0:F1}℃", (double)(tmp* 0.1)));
            tmp = CalAddress.mGetConverterAddrToInt16(data, 231);
            UpdateTextBlock(curOutdoorHumi, String.Format("{0:F1}%", (double)(tmp * 0.1)));

            tmp = CalAddress.mGetConverterAddrToInt16(data, 232);
            UpdateTextBlock(curExhaustTemper, String.Format("{0:F1}℃", (double)(tmp * 0.1)));
            tmp = CalAddress.mGetConverterAddrToInt16(data, 233);
            UpdateTextBlock(curExhaustHumi, String.Format("{0:F1}%", (double)(tmp * 0.1)));

            tmp = CalAddress.mGetConverterAddrToInt16(data, 234);
            UpdateTextBlock(curMixedTemper, String.Format("{0:F1}℃", (double)(tmp * 0.1)));
            tmp = CalAddress.mGetConverterAddrToInt16(data, 235);
            UpdateTextBlock(curMixedHumi, String.Format("{0:F1}%", (double)(tmp * 0.1)));

            // Only the flags are stored here. The labels change on the next timer tick, at most
            // one second later, and keep blinking until a frame clears the bit.
            tmpPos = CalAddress.mGetConverterAddressPos(242) + 1;
            if ((data[tmpPos] & 0x1) > 0)
                bRemoteStop = true;
            else
                bRemoteStop = false;

            // Bit 0x2 of the same byte sets the halon stop flag; the two flags are independent.
            if ((data[tmpPos] & 0x2) > 0)
                bHaronStop = true;
            else
                bHaronStop = false;

            // In the byte after register 248's position, bit 0x01 is the power state, passed to
            // SetImagePowerButton together with its mask. imgPower_MouseUp and btnSchedule_Click
            // test the same bit through recent_data[48].
            tmpPos = CalAddress.mGetConverterAddressPos(248) + 1;
            SetImagePowerButton(imgPower, data[tmpPos], 0x01);

            // Bits 0x02 to 0x10 of that byte select the cooling, heating, humidifying and
            // dehumidifying borders. Each goes through SetHVACState, which always queues the style
            // change on the dispatcher.
            if ((data[tmpPos] & 0x2) > 0)
                SetHVACState(bdCooing, true);
            else
                SetHVACState(bdCooing, false);

            if ((data[tmpPos] & 0x4) > 0)
                SetHVACState(bdHeating, true);
            else
                SetHVACState(bdHeating, false);

            if ((data[tmpPos] & 0x8) > 0)
                SetHVACState(bdHumid, true);
            else
                SetHVACState(bdHumid, false);

            if ((data[tmpPos] & 0x10) > 0)
                SetHVACState(bdDehumid, true);
            else
                SetHVACState(bdDehumid, false);

            tmpPos = CalAddress.mGetConverterAddressPos(249) + 1;
            // The byte after register 249's position carries fan and AI sensor warnings. Bits 0x04
            // and 0x08 are not mapped to any LED in this view.
            SetLEDForWarning(data[tmpPos], 0x01, imgWarnSupplyFan);
            SetLEDForWarning(data[tmpPos], 0x02, imgWarnReturnFan);       // 리턴팬 에러
            SetLEDForWarning(data[tmpPos], 0x10, imgWarnAI1Sensor);       // AI 1 에러
            SetLEDForWarning(data[tmpPos], 0x20, imgWarnAI2Sensor);       // AI 2 에러
            SetLEDForWarning(data[tmpPos], 0x40, imgWarnAI3Sensor);       // AI 3 에러
            SetLEDForWarning(data[tmpPos], 0x80, imgWarnAI4Sensor);       // AI 4 에러          

            // Without the +1 this reads the other byte of register 249, which carries a second set
            // of warnings: temperature and humidity sensor, compressors, heater and humidifier.
            // Bits 0x10 and 0x20 have no LED here.
            tmpPos = CalAddress.mGetConverterAddressPos(249);
            SetLEDForWarning(data[tmpPos], 0x01, imgWarnTemperSensor);
            SetLEDForWarning(data[tmpPos], 0x02, imgWarnHumiSensor);
            SetLEDForWarning(data[tmpPos], 0x04, imgWarnComp1);
            SetLEDForWarning(data[tmpPos], 0x08, imgWarnComp2);
            SetLEDForWarning(data[tmpPos], 0x40, imgWarnHeater);
            SetLEDForWarning(data[tmpPos], 0x80, imgWarnHumidifier);

            tmpPos = CalAddress.mGetConverterAddressPos(250) + 1;
            // The byte after register 250's position maps all eight bits to water and temperature
            // or humidity limit warnings.
            SetLEDForWarning(data[tmpPos], 0x01, imgWarnWaterLeak);
            SetLEDForWarning(data[tmpPos], 0x02, imgWarnWaterLevelBarConnect);
            SetLEDForWarning(data[tmpPos], 0x04, imgWarnLowWaterLevel);
            SetLEDForWarning(data[tmpPos], 0x08, imgWarnLowTemper);
            SetLEDForWarning(data[tmpPos], 0x10, imgWarnHighTemper);
            SetLEDForWarning(data[tmpPos], 0x20, imgWarnLowHumi);
            SetLEDForWarning(data[tmpPos], 0x40, imgWarnHighHumi);
            SetLEDForWarning(data[tmpPos], 0x80, imgWarnWaterSupply);

            tmpPos = CalAddress.mGetConverterAddressPos(250);
            // The other byte of register 250 carries differential pressure and the six OA, EA and
            // MIX sensor faults. Bit 0x02 is not shown.
            SetLEDForWarning(data[tmpPos], 0x01, imgWarnDifferentailPressure);
            SetLEDForWarning(data[tmpPos], 0x04, imgWarnOutdoorTemperSensor);     // OA 온도 이상
            SetLEDForWarning(data[tmpPos], 0x08, imgWarnOutdoorHumiSensor);       // OA 습도 이상
            SetLEDForWarning(data[tmpPos], 0x10, imgWarnExhaustTemperSensor);       // EA 온도 이상
            SetLEDForWarning(data[tmpPos], 0x20, imgWarnExhaustHumiSensor);       // EA 습도 이상
            SetLEDForWarning(data[tmpPos], 0x40, imgWarnMixedTemperSensor);       // MIX/RA 온도 이상
            SetLEDForWarning(data[tmpPos], 0x80, imgWarnMixedHumiSensor);       // MIX/RA 습도 이상

            // 설정값
            tmp = CalAddress.mGetConverterAddrToInt16(data, 263);
            // Setpoints at registers 263 and 264 are signed tenths. Their setup handlers pass
            // scale 10.0, the inverse of the 0.1 used here, so a displayed 23.5℃ corresponds to
            // raw 235.
            UpdateTextBlock(txtSetupTemper, String.Format("{0:F1}℃", (double)(tmp * 0.1)));
            tmp = CalAddress.mGetConverterAddrToInt16(data, 264);
            UpdateTextBlock(txtSetupHumid, String.Format("{0:F1}%", (double)(tmp * 0.1)));

            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 265);
            // Deviations are read through mGetConverterAddrToUInt16IgnoreHighBit into a UInt16, so
            // they always display as non-negative tenths; raw 15 shows as 1.5℃.
            UpdateTextBlock(txtSetupCoolingDeviation, String.Format("{0:F1}℃", (double)(tmp1 * 0.1)));

            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 266);
            UpdateTextBlock(txtSetupHeatingDeviation, String.Format("{0:F1}℃", (double)(tmp1 * 0.1)));

            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 267);
            UpdateTextBlock(txtSetupHumidifyDeviation, String.Format("{0:F1}%", (double)(tmp1 * 0.1)));

            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 268);
            UpdateTextBlock(txtSetupDehumidifyDeviation, String.Format("{0:F1}%", (double)(tmp1 * 0.1)));

            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 318);
            // Accumulated run times are whole hours followed by the localized hours word.
            // Registers 318 and 319 are the compressors, 322 to 326 heaters 1 to 5 and 327 and 328
            // humidifiers 1 and 2; 320 and 321 are not shown here.
            UpdateTextBlock(txtComp1AccumTime, String.Format("{0}{1}", (double)(tmp1), Res2Str("hours")));
            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 319);
            UpdateTextBlock(txtComp2AccumTime, String.Format("{0}{1}", (double)(tmp1), Res2Str("hours")));

            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 322);
            UpdateTextBlock(txtHeating1AccumTime, String.Format("{0}{1}", (double)(tmp1), Res2Str("hours")));
            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 323);
            UpdateTextBlock(txtHeating2AccumTime, String.Format("{0}{1}", (double)(tmp1), Res2Str("hours")));
            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 324);
            UpdateTextBlock(txtHeating3AccumTime, String.Format("{0}{1}", (double)(tmp1), Res2Str("hours")));
            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 325);
            UpdateTextBlock(txtHeating4AccumTime, String.Format("{0}{1}", (double)(tmp1), Res2Str("hours")));
            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 326);
            UpdateTextBlock(txtHeating5AccumTime, String.Format("{0}{1}", (double)(tmp1), Res2Str("hours")));

            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 327);
            UpdateTextBlock(txtHumi1AccumTime, String.Format("{0}{1}", (double)(tmp1), Res2Str("hours")));
            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 328);
            UpdateTextBlock(txtHumi2AccumTime, String.Format("{0}{1}", (double)(tmp1), Res2Str("hours")));

            tmpPos = CalAddress.mGetConverterAddressPos(207) + 1;
            // The fan animation runs when either the supply fan bit (0x01) or the return fan bit
            // (0x02) of the register 207 byte is set, so a single running fan is enough.
            if ((data[tmpPos] & 0x1) > 0 || (data[tmpPos] & 0x2) > 0)
                this.UpdateAnimation(this.ani, "Fan", true);
            else
                this.UpdateAnimation(this.ani, "Fan", false);


            // A zero delay means the function is off and shows the localized unused text. Any
            // other value is whole seconds, so 30 shows as 30 followed by the seconds word. The
            // matching click handlers treat recent_data at the address minus 200 equal to 0 the
            // same way. Registers 252 to 257 all follow this rule.
            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 252);
            if (tmp1 == 0)
                strTmp = Res2Str("unused");
            else
                strTmp = String.Format("{0}{1}", (double)(tmp1), Res2Str("sec"));
            UpdateTextBlock(txtSetupPowerReturn, strTmp);

            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 253);
            if (tmp1 == 0)
                strTmp = Res2Str("unused");
            else
                strTmp = String.Format("{0}{1}", (double)(tmp1), Res2Str("sec"));
            UpdateTextBlock(txtSetupStopDelay, strTmp);

            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 254);
            if (tmp1 == 0)
                strTmp = Res2Str("unused");
            else
                strTmp = String.Format("{0}{1}", (double)(tmp1), Res2Str("sec"));
            UpdateTextBlock(txtSetupCoolingDelay, strTmp);

            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 255);
            if (tmp1 == 0)
                strTmp = Res2Str("unused");
            else
                strTmp = String.Format("{0}{1}", (double)(tmp1), Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingDelay, strTmp);

            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 256);
            if (tmp1 == 0)
                strTmp = Res2Str("unused");
            else
                strTmp = String.Format("{0}{1}", (double)(tmp1), Res2Str("sec"));
            UpdateTextBlock(txtSetupHumidDelay, strTmp);

            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 257);
            if (tmp1 == 0)
                strTmp = Res2Str("unused");
            else
                strTmp = String.Format("{0}{1}", (double)(tmp1), Res2Str("sec"));
            UpdateTextBlock(txtSetupPumpDown, strTmp);

            tmp = CalAddress.mGetConverterAddrToInt16(data, 258);
            // For the temperature alarm limits at registers 258 and 259, the value -201 marks the
            // alarm as unused. Every other value is tenths of a degree, so -200 still shows as
            // -20.0℃, the lower bound offered when it is set.
            if (tmp == -201)
                strTmp = Res2Str("unused");
            else
                strTmp = String.Format("{0:F1}℃", (double)(tmp * 0.1));
            UpdateTextBlock(txtSetupHighTempAlarm, strTmp);

            tmp = CalAddress.mGetConverterAddrToInt16(data, 259);
            if (tmp == -201)
                strTmp = Res2Str("unused");
            else
                strTmp = String.Format("{0:F1}℃", (double)(tmp * 0.1));
            UpdateTextBlock(txtSetupLowTempAlarm, strTmp);

            tmp = CalAddress.mGetConverterAddrToInt16(data, 260);
            // The humidity alarm limits at registers 260 and 261 use -1 as their unused marker
            // instead of -201, because their valid range starts at 0.0%.
            if (tmp == -1)
                strTmp = Res2Str("unused");
            else
                strTmp = String.Format("{0:F1}%", (double)(tmp * 0.1));
            UpdateTextBlock(txtSetupHighHumidAlarm, strTmp);

            tmp = CalAddress.mGetConverterAddrToInt16(data, 261);
            if (tmp == -1)
                strTmp = Res2Str("unused");
            else
                strTmp = String.Format("{0:F1}%", (double)(tmp * 0.1));
            UpdateTextBlock(txtSetuplowHumidAlarm, strTmp);

            tmp = CalAddress.mGetConverterAddrToInt16(data, 262);
            // For the dehumidify stop temperature at register 262, 0 means unused, which is why
            // its setup range begins at 0.1℃ and not 0.
            if (tmp == 0)
                UpdateTextBlock(txtSetupDeHumidStopTemp, Res2Str("unused"));
            else
            {
                strTmp = String.Format("{0:F1}℃", (double)(tmp * 0.1));
                UpdateTextBlock(txtSetupDeHumidStopTemp, strTmp);
            }

            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 269);
            // Register 269 sets both the cooling text and the animation's cooling step count. A
            // value of 0 gives zero steps, 1 or 2 give that many, and 3 (proportional) shows its
            // own text but animates a single step.
            if (tmp1 == 0)
            {
                strTmp = Res2Str("unused");
                this.ani.SetCoolingStep((int)tmp1);
            }
            else if (tmp1 > 0 && tmp1 < 3)
            {
                this.ani.SetCoolingStep((int)tmp1);
                strTmp = String.Format("{0}{1}", (double)(tmp1), Res2Str("step"));
            }
            else if (tmp1 == 3)
            {
                strTmp = Res2Str("proportion");
                this.ani.SetCoolingStep((int)1);
            }

            UpdateTextBlock(txtSetupCoolingStep, strTmp);

            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 270);
            // In register 270, 0 is unused and 1 is cooling defrost. Every other value, not only
            // 2, shows heating defrost, because this field has no unknown branch.
            if (tmp1 == 0)
                strTmp = Res2Str("unused");
            else if (tmp1 == 1)
                strTmp = Res2Str("cooling_defrost");
            else
                strTmp = Res2Str("heating_defrost");

            UpdateTextBlock(txtSetupDehumidAlternation, strTmp);

            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 271);
            // Register 271 drives the heating steps in the same way: 0 to 5 are step counts, while
            // 6 (direct) and 7 (inverse proportional) each show their text and animate one step.
            if (tmp1 == 0)
            {
                strTmp = Res2Str("unused");
                this.ani.SetHeatingStep((int)tmp1);
            }
            else if (tmp1 > 0 && tmp1 < 6)
            {
                this.ani.SetHeatingStep((int)tmp1);
                strTmp = String.Format("{0}{1}", (double)(tmp1), Res2Str("step"));
            }
            else if (tmp1 == 6)
            {
                strTmp = Res2Str("direct_prop");
                this.ani.SetHeatingStep((int)1);
            }
            else if (tmp1 == 7)
            {
                strTmp = Res2Str("inverse_prop");
                this.ani.SetHeatingStep((int)1);
            }


            UpdateTextBlock(txtSetupHeatingStep, strTmp);

            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 272);
            // Register 272 works the same for humidifying: 0 to 2 are step counts, 3 is direct and
            // 4 is inverse proportional, and both proportional modes animate one step.
            if (tmp1 == 0)
            {
                strTmp = Res2Str("unused");
                this.ani.SetHumiStep((int)tmp1);
            }
            else if (tmp1 > 0 && tmp1 < 3)
            {
                strTmp =  strTmp = String.Format("{0}{1}", (double)(tmp1), Res2Str("step"));
                this.ani.SetHumiStep((int)tmp1);
            }
            else if (tmp1 == 3)
            {
                strTmp = Res2Str("direct_prop");
                this.ani.SetHumiStep((int)1);
            }
            else if (tmp1 == 4)
            {
                strTmp = Res2Str("inverse_prop");
                this.ani.SetHumiStep((int)1);
            }

            UpdateTextBlock(txtSetupHumidStep, strTmp);

            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);
            // Register 273 counts any nonzero value as used.
            if (tmp1 == 0)
                strTmp = Res2Str("unused");
            else
                strTmp = Res2Str("used"); 

           
            UpdateTextBlock(txtSetupCoolingHumid, strTmp);

            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 298);
            // Alarm times at registers 298 to 309 use the same zero-means-unused rule as the
            // delays. Registers 301, 306 and 307 are not shown here; 300 is one of the two
            // addresses written by btnSetupComp1Alarm_Click.
            if (tmp1 == 0)
                strTmp = Res2Str("unused");
            else
                strTmp = String.Format("{0}{1}", (double)(tmp1), Res2Str("sec"));
            UpdateTextBlock(txtSetupSFAlarm, strTmp);

            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 299);
            if (tmp1 == 0)
                strTmp = Res2Str("unused");
            else
                strTmp = String.Format("{0}{1}", (double)(tmp1), Res2Str("sec"));

            UpdateTextBlock(txtSetupRFAlarm, strTmp);

            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 300);
            if (tmp1 == 0)
                strTmp = Res2Str("unused");
            else
                strTmp = String.Format("{0}{1}", (double)(tmp1), Res2Str("sec"));
            UpdateTextBlock(txtSetupComp1Alarm, strTmp);

            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 302);
            if (tmp1 == 0)
                strTmp = Res2Str("unused");
            else
                strTmp = String.Format("{0}{1}", (double)(tmp1), Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingAlarm, strTmp);

            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 303);
            if (tmp1 == 0)
                strTmp = Res2Str("unused");
            else
                strTmp = String.Format("{0}{1}", (double)(tmp1), Res2Str("sec"));
            UpdateTextBlock(txtSetupHumidAlarm, strTmp);

            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 304);
            if (tmp1 == 0)
                strTmp = Res2Str("unused");
            else
                strTmp = String.Format("{0}{1}", (double)(tmp1), Res2Str("sec"));
            UpdateTextBlock(txtSetupLeakAlarm, strTmp);

            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 305);
            if (tmp1 == 0)
                strTmp = Res2Str("unused");
            else
                strTmp = String.Format("{0}{1}", (double)(tmp1), Res2Str("sec"));
            UpdateTextBlock(txtSetupDPAlarm, strTmp);

            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 308);
            if (tmp1 == 0)
                strTmp = Res2Str("unused");
            else
            
                strTmp = String.Format("{0}{1}", (double)(tmp1), Res2Str("sec"));
            UpdateTextBlock(txtSetupHalonAlarm, strTmp);

            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 309);
            if (tmp1 == 0)
                strTmp = Res2Str("unused");
            else
                strTmp = String.Format("{0}{1}", (double)(tmp1), Res2Str("sec"));
            UpdateTextBlock(txtSetupRemoteAlarm, strTmp);

            tmp = CalAddress.mGetConverterAddrToInt16(data, 316);
            // The main temperature and humidity corrections at registers 316 and 317 are signed
            // tenths, so raw -12 shows as -1.2℃.
            UpdateTextBlock(txtSetupTempCorrection, String.Format("{0:F1}℃", (double)(tmp * 0.1)));
            tmp = CalAddress.mGetConverterAddrToInt16(data, 317);
            UpdateTextBlock(txtSetupHumidCorrection, String.Format("{0:F1}%", (double)(tmp * 0.1)));

            tmp = CalAddress.mGetConverterAddrToInt16(data, 333);
            // AO corrections at registers 333 to 336 are signed whole percents with no scaling, so
            // raw -5 shows as -5%. Their setup uses scale 1.0 and a range of -20 to 20.
            UpdateTextBlock(txtSetupAO1Correction, String.Format("{0}%", (double)(tmp)));
            tmp = CalAddress.mGetConverterAddrToInt16(data, 334);
            UpdateTextBlock(txtSetupAO2Correction, String.Format("{0}%", (double)(tmp)));
            tmp = CalAddress.mGetConverterAddrToInt16(data, 335);
            UpdateTextBlock(txtSetupAO3Correction, String.Format("{0}%", (double)(tmp)));
            tmp = CalAddress.mGetConverterAddrToInt16(data, 336);
            UpdateTextBlock(txtSetupAO4Correction, String.Format("{0}%", (double)(tmp)));

            tmp = CalAddress.mGetConverterAddrToInt16(data, 337);
            // Control limits at registers 337 to 340 are signed tenths, with the lower limit
            // stored before the upper one for each quantity.
            UpdateTextBlock(txtSetupTempLowerLimit, String.Format("{0:F1}℃", (double)(tmp * 0.1)));
            tmp = CalAddress.mGetConverterAddrToInt16(data, 338);
            UpdateTextBlock(txtSetupTempUpperLimit, String.Format("{0:F1}℃", (double)(tmp * 0.1)));

            tmp = CalAddress.mGetConverterAddrToInt16(data, 339);
            UpdateTextBlock(txtSetupHumidLowerLimit, String.Format("{0:F1}%", (double)(tmp * 0.1)));
            tmp = CalAddress.mGetConverterAddrToInt16(data, 340);
            UpdateTextBlock(txtSetupHumidUpperLimit, String.Format("{0:F1}%", (double)(tmp * 0.1)));

            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 341);
            // Register 341 selects what the variable output drives. A value outside 0 to 2 shows
            // the literal text unknown, which is not localized. The one text fills both the
            // monitoring label and the DO14 setup row.
            if (tmp1 == 0)
                strTmp = Res2Str("wl");
            else if (tmp1 == 1)
                strTmp = Res2Str("dehumi");
            else if (tmp1 == 2)
                strTmp = Res2Str("damper");
            else
                strTmp = "unknown";

            UpdateTextBlock(txtVariable, strTmp);
            UpdateTextBlock(txtSetupDO14, strTmp);

            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 343);
            // The alternation modes at registers 343, 344 and 345 share one mapping: 0 is
            // sequential shift and 1 is integral shift.
            if (tmp1 == 0)
                strTmp = Res2Str("seq_shift");
            else if (tmp1 == 1)
                strTmp = Res2Str("integral_shift");
            else
                strTmp = "unknown";

            UpdateTextBlock(txtSetupCoolingAlternation, strTmp);

            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 344);
            if (tmp1 == 0)
                strTmp = Res2Str("seq_shift");
            else if (tmp1 == 1)
                strTmp = Res2Str("integral_shift");
            else
                strTmp = "unknown";
            UpdateTextBlock(txtSetupHeatingAlternation, strTmp);

            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 390);

            
            // Register 390 selects which fan outputs are used: 0 is all, 1 is S/F and 2 is R/F.
            if (tmp1 == 0)
                strTmp = Res2Str("using_all");
            else if (tmp1 == 1)
                strTmp = "S/F";
            else if (tmp1 == 2)
                strTmp = "R/F";
            else
                strTmp = "unknown";
            UpdateTextBlock(txtSetupFan, strTmp);

            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 345);
            if (tmp1 == 0)
                strTmp = Res2Str("seq_shift");
            else if (tmp1 == 1)
                strTmp = Res2Str("integral_shift");
            else
                strTmp = "unknown";
            UpdateTextBlock(txtSetupHumidAlternation, strTmp);

            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 349);
            // Damper openings at registers 349 to 352 are whole percents. Their setup handlers
            // take the current value from recent_data instead of these text blocks.
            UpdateTextBlock(txtSetupOADamper, String.Format("{0}%", (double)(tmp1)));
            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 350);
            UpdateTextBlock(txtSetupRADamper, String.Format("{0}%", (double)(tmp1)));
            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 351);
            UpdateTextBlock(txtSetupEADamper, String.Format("{0}%", (double)(tmp1)));
            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 352);
            UpdateTextBlock(txtSetupSADamper, String.Format("{0}%", (double)(tmp1)));

            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 355);
            // Registers 355 and 356 are read again here for the setup rows, where any nonzero
            // value reads as used.
            if (tmp1 == 0)
                UpdateTextBlock(txtSetupEnableMonitoringTemper, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupEnableMonitoringTemper, Res2Str("used"));

            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 356);
            if (tmp1 == 0)
                UpdateTextBlock(txtSetupEnableMonitoringHumi, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupEnableMonitoringHumi, Res2Str("used"));

            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 357);
            // Turning a sensor off collapses its row of current values: OA here, EA and MA below.
            // The readings from registers 230 to 235 are still written above but stay out of
            // sight.
            if (tmp1 == 0)
            {
                strTmp = Res2Str("unused");
                ShowGrid(rdefOA, false);
            }
            else
            {
                strTmp = Res2Str("used");
                ShowGrid(rdefOA, true);
            }
            

            UpdateTextBlock(txtSetupOutdoorSensor, strTmp);

            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 358);
            if (tmp1 == 0)
            {
                strTmp = Res2Str("unused");
                ShowGrid(rdefEA, false);
            }
            else
            {
                strTmp = Res2Str("used");
                ShowGrid(rdefEA, true);
            }
            UpdateTextBlock(txtSetupExhaustSensor, strTmp);

            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 359);
            if (tmp1 == 0)
            {
                strTmp = Res2Str("unused");
                ShowGrid(rdefMA, false);
            }
            else
            {
                strTmp = Res2Str("used");
                ShowGrid(rdefMA, true);
            }
            UpdateTextBlock(txtSetupMixSensor, strTmp);

            tmp = CalAddress.mGetConverterAddrToInt16(data, 360);
            // Sensor correction offsets at registers 360 to 365 are signed tenths, two per sensor,
            // temperature before humidity.
            UpdateTextBlock(txtSetupOutdoorTempCorrection, String.Format("{0:F1}℃", (double)(tmp * 0.1)));
            tmp = CalAddress.mGetConverterAddrToInt16(data, 361);
            UpdateTextBlock(txtSetupOutdoorHumidCorrection, String.Format("{0:F1}%", (double)(tmp * 0.1)));

            tmp = CalAddress.mGetConverterAddrToInt16(data, 362);
            UpdateTextBlock(txtSetupExhaustTempCorrection, String.Format("{0:F1}℃", (double)(tmp * 0.1)));
            tmp = CalAddress.mGetConverterAddrToInt16(data, 363);
            UpdateTextBlock(txtSetupExhaustHumidCorrection, String.Format("{0:F1}%", (double)(tmp * 0.1)));

            tmp = CalAddress.mGetConverterAddrToInt16(data, 364);
            UpdateTextBlock(txtSetupMixTempCorrection, String.Format("{0:F1}℃", (double)(tmp * 0.1)));
            tmp = CalAddress.mGetConverterAddrToInt16(data, 365);
            UpdateTextBlock(txtSetupMixHumidCorrection, String.Format("{0:F1}%", (double)(tmp * 0.1)));

            tmp = CalAddress.mGetConverterAddrToInt16(data, 369);
            // The monitoring limits at registers 369 to 372 and the corrections at 375 and 376 are
            // signed tenths.
            UpdateTextBlock(txtSetupObserveTempLowerLimit, String.Format("{0:F1}℃", (double)(tmp * 0.1)));
            tmp = CalAddress.mGetConverterAddrToInt16(data, 370);
            UpdateTextBlock(txtSetupObserveTempUpperLimit, String.Format("{0:F1}℃", (double)(tmp * 0.1)));
            tmp = CalAddress.mGetConverterAddrToInt16(data, 371);
            UpdateTextBlock(txtSetupObserveHumidLowerLimit, String.Format("{0:F1}%", (double)(tmp * 0.1)));
            tmp = CalAddress.mGetConverterAddrToInt16(data, 372);
            UpdateTextBlock(txtSetupObserveHumidUpperLimit, String.Format("{0:F1}%", (double)(tmp * 0.1)));
            tmp = CalAddress.mGetConverterAddrToInt16(data, 375);
            UpdateTextBlock(txtSetupObserveTempSensorCorrection, String.Format("{0:F1}℃", (double)(tmp * 0.1)));
            tmp = CalAddress.mGetConverterAddrToInt16(data, 376);
            UpdateTextBlock(txtSetupObserveHumidSensorCorrection, String.Format("{0:F1}%", (double)(tmp * 0.1)));

            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 378);
            // The fan proportions at registers 378 and 389 are whole percents.
            UpdateTextBlock(txtSetupFanProportion, String.Format("{0}%", (double)(tmp1)));
            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 389);
            UpdateTextBlock(txtSetupFanProportion2, String.Format("{0}%", (double)(tmp1)));

            tmp1 = CalAddress.mGetConverterAddrToUInt16(data, 379);
            // A damper delay of 0 at register 379 shows as unused; any other value is whole
            // seconds.
            if (tmp1 == 0)
                UpdateTextBlock(txtSetupDamperDelay,  Res2Str("unused"));
            else
                 UpdateTextBlock(txtSetupDamperDelay, String.Format("{0}{1}", (double)(tmp1), Res2Str("sec")));


            tmp = CalAddress.mGetConverterAddrToInt16(data, 384);
            // Corrections for AO5 to AO8 come from registers 384 to 387, formatted like AO1 to
            // AO4.
            UpdateTextBlock(txtSetupAO5Correction, String.Format("{0}%", (double)(tmp)));
            tmp = CalAddress.mGetConverterAddrToInt16(data, 385);
            UpdateTextBlock(txtSetupAO6Correction, String.Format("{0}%", (double)(tmp)));
            tmp = CalAddress.mGetConverterAddrToInt16(data, 386);
            UpdateTextBlock(txtSetupAO7Correction, String.Format("{0}%", (double)(tmp)));
            tmp = CalAddress.mGetConverterAddrToInt16(data, 387);
            UpdateTextBlock(txtSetupAO8Correction, String.Format("{0}%", (double)(tmp)));

            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 388);
            // The mix damper at register 388 is a whole percent.
            UpdateTextBlock(txtSetupMixDamper, String.Format("{0}%", (double)(tmp1)));

            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 391);
            // The proportional maximum and minimum limits at registers 391 to 396 come in cooling,
            // heating and humidifying pairs, maximum first, all as whole percents.
            UpdateTextBlock(txtSetupCoolingmax, String.Format("{0}%", (double)(tmp1)));
            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 392);
            UpdateTextBlock(txtSetupCoolingmin, String.Format("{0}%", (double)(tmp1)));
            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 393);
            UpdateTextBlock(txtSetupHeatingmax, String.Format("{0}%", (double)(tmp1)));
            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 394);
            UpdateTextBlock(txtSetupHeatingmin, String.Format("{0}%", (double)(tmp1)));
            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 395);
            UpdateTextBlock(txtSetupHumimax, String.Format("{0}%", (double)(tmp1)));
            tmp1 = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 396);
            UpdateTextBlock(txtSetupHumimin, String.Format("{0}%", (double)(tmp1)));
        }

        /// <summary>
        /// This delegate type lets ShowTHCurrentInCurValuesPanel post its work to the row's
        /// dispatcher.
        /// </summary>
        private delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);
        /// <summary>
        /// Works like ShowGrid, with the same 45 and 0 pixel heights, but keeps the height change
        /// in a separate Call method. On the UI thread it calls that method directly; on any other
        /// thread it queues it with BeginInvoke and returns at once.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(ShowTHCurrentInCurValuesPanelCall), rdef, bShow);
        }

        /// <summary>
        /// Does the actual height change and must run on the row's thread.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanelCall(RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }


        /// <summary>
        /// This delegate type carries the border and its state to SetHVACStateCall through the
        /// dispatcher.
        /// </summary>
        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        /// <summary>
        /// Always posts through BeginInvoke, even when called on the UI thread, so the style
        /// changes only after the current call returns. Operations at the same priority run in
        /// posting order, so the last state posted wins.
        /// </summary>
        void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }
        /// <summary>
        /// Runs on the border's dispatcher thread and swaps in the style loaded by Init.
        /// </summary>
        void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }

        #region
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Setup handlers pass a localized label, the current text, the unit, the target
            // register, a scale, a range text and the numeric bounds. Scale 10.0 matches the 0.1
            // factor UpdateUI applies to register 263, so 23.5℃ corresponds to raw 235. The bounds
            // -20.0 and 80.0 repeat the range text and must be changed together with it.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 263, 10.0, String.Format("{0}:-20.0~80.0℃", Res2Str("range")), -20.0, 80.0);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            // Humidity setpoint at register 264 uses the same tenths scale, limited to 0.0 to
            // 100.0%.
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 264, 10.0, String.Format("{0}:0.0~100.0%", Res2Str("range")), 0.0, 100.0);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Deviation bounds 0.1 to 9.9 with scale 10.0 correspond to raw 1 to 99, which keeps
            // the value positive.
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 265, 10.0, String.Format("{0}:0.1~9.9℃", Res2Str("range")), 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // The heating deviation at register 266 uses the same range and scale as cooling.
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 266, 10.0, String.Format("{0}:0.1~9.9℃", Res2Str("range")), 0.1, 9.9);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            // The humidifying deviation at register 267 uses the same numbers with a % unit.
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 267, 10.0, String.Format("{0}:0.1~9.9%", Res2Str("range")), 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            // The dehumidifying deviation at register 268 matches the humidifying one.
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 268, 10.0, String.Format("{0}:0.1~9.9%", Res2Str("range")), 0.1, 9.9);
        }

        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            // The current value comes from controller.recent_data[149], that is register 349 minus
            // 200, rather than from a text block. Scale 1 fits the whole-percent damper values.
            SetupControllerValue(Res2Str("oa_damper"), string.Format("{0}%", (double)controller.recent_data[149]), "%", 349, 1, String.Format("{0}:0~100%", Res2Str("range")), 0, 100.0);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            // The EA damper at register 351 reads recent_data[151] by the same minus-200 rule. The
            // RA and EA handlers keep that rule even though they are listed out of address order.
            SetupControllerValue(Res2Str("ea_damper"), string.Format("{0}%", (double)controller.recent_data[151]), "%", 351, 1, String.Format("{0}:0~100%", Res2Str("range")), 0, 100.0);
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            // The RA damper uses register 350 and recent_data[150].
            SetupControllerValue(Res2Str("ra_damper"), string.Format("{0}%", (double)controller.recent_data[150]), "%", 350, 1, String.Format("{0}:0~100%", Res2Str("range")), 0, 100.0);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            // The SA damper uses register 352 and recent_data[152].
            SetupControllerValue(Res2Str("sa_damper"), string.Format("{0}%", (double)controller.recent_data[152]), "%", 352, 1, String.Format("{0}:0~100%", Res2Str("range")), 0, 100.0);
        }

        private void btnSetupFanProportion_Click(object sender, RoutedEventArgs e)
        {
            // Fan proportion 1 uses register 378 and recent_data[178], a whole percent from 0 to
            // 100.
            SetupControllerValue(Res2Str("fan_rate"), string.Format("{0}%", (double)controller.recent_data[178]), "%", 378, 1, String.Format("{0}:0~100%", Res2Str("range")), 0, 100.0);
        }

        private void btnSetupFanProportion2_Click(object sender, RoutedEventArgs e)
        {
            // Fan proportion 2 uses register 389 and recent_data[189].
            SetupControllerValue(Res2Str("fan_rate2"), string.Format("{0}%", (double)controller.recent_data[189]), "%", 389, 1, String.Format("{0}:0~100%", Res2Str("range")), 0, 100.0);
        }

        private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            // Uses the single-matched-value helper, where 0.0 is the unused value and
            // recent_data[179] equal to 0 marks the current state as unused. It passes false for
            // the flag where the delay handlers below pass true; the bounds are 1 to 250 seconds.
            SetupControllerValue_SingleMatchedValue(
                Res2Str("damper_delay"),
                string.Format("{0}{1}", (double)controller.recent_data[179], Res2Str("sec")),
                 Res2Str("sec"),
                379,
                1,
                String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")),
                1, 250.0,
                false,
                0.0,
                Res2Str("unused"),
                (controller.recent_data[179] == 0)
                );
        }

        // AO 출력 보정
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            // AO corrections go through ParameterSetupControllerValue with scale 1.0 and bounds
            // -20 to 20, taking the current value from the displayed text.
            ParameterSetupControllerValue(Res2Str("ao1_cal"), txtSetupAO1Correction.Text, "%", 333, 1.0, String.Format("{0}:-20~20%", Res2Str("range")), -20.0, 20.0);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            // AO2 correction writes register 334.
            ParameterSetupControllerValue(Res2Str("ao2_cal"), txtSetupAO2Correction.Text, "%", 334, 1.0, String.Format("{0}:-20~20%", Res2Str("range")), -20.0, 20.0);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            // AO3 correction writes register 335.
            ParameterSetupControllerValue(Res2Str("ao3_cal"), txtSetupAO3Correction.Text, "%", 335, 1.0, String.Format("{0}:-20~20%", Res2Str("range")), -20.0, 20.0);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            // AO4 correction writes register 336, the last before the AO5 to AO8 name registers at
            // 380.
            ParameterSetupControllerValue(Res2Str("ao4_cal"), txtSetupAO4Correction.Text, "%", 336, 1.0, String.Format("{0}:-20~20%", Res2Str("range")), -20.0, 20.0);
        }

        private void btnSetupAO5Correction_Click(object sender, RoutedEventArgs e)
        {
            // AO5 to AO8 corrections write registers 384 to 387, matching what UpdateUI reads.
            ParameterSetupControllerValue(Res2Str("ao5_cal"), txtSetupAO5Correction.Text, "%", 384, 1.0, String.Format("{0}:-20~20%", Res2Str("range")), -20.0, 20.0);
        }

        private void btnSetupAO6Correction_Click(object sender, RoutedEventArgs e)
        {
            // AO6 correction writes register 385.
            ParameterSetupControllerValue(Res2Str("ao6_cal"), txtSetupAO6Correction.Text, "%", 385, 1.0, String.Format("{0}:-20~20%", Res2Str("range")), -20.0, 20.0);
        }

        private void btnSetupAO7Correction_Click(object sender, RoutedEventArgs e)
        {
            // AO7 correction writes register 386.
            ParameterSetupControllerValue(Res2Str("ao7_cal"), txtSetupAO7Correction.Text, "%", 386, 1.0, String.Format("{0}:-20~20%", Res2Str("range")), -20.0, 20.0);
        }

        private void btnSetupAO8Correction_Click(object sender, RoutedEventArgs e)
        {
            // AO8 correction writes register 387.
            ParameterSetupControllerValue(Res2Str("ao8_cal"), txtSetupAO8Correction.Text, "%", 387, 1.0, String.Format("{0}:-20~20%", Res2Str("range")), -20.0, 20.0);
        }

        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Scale 10.0 with bounds -9.9 to 9.9 corresponds to raw -99 to 99 at register 316.
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTempCorrection.Text, "℃", 316, 10.0, String.Format("{0}:-9.9~9.9℃", Res2Str("range")), -9.9, 9.9);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            // The humidity correction allows a wider band, -20.0 to 20.0%, which is raw -200 to
            // 200 at scale 10.
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%", 317, 10.0, String.Format("{0}:-20.0~20.0%", Res2Str("range")), -20.0, 20.0);
        }

        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Each outdoor, exhaust and mix sensor pair uses the same bounds as the main sensor:
            // ±9.9℃ for temperature and ±20.0% for humidity.
            ParameterSetupControllerValue(Res2Str("oa_temper_cal"), txtSetupOutdoorTempCorrection.Text, "℃", 360, 10.0, String.Format("{0}:-9.9~9.9℃", Res2Str("range")), -9.9, 9.9);
        }

        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            // The OA humidity correction writes register 361.
            ParameterSetupControllerValue(Res2Str("oa_humi_cal"), txtSetupOutdoorHumidCorrection.Text, "%", 361, 10.0, String.Format("{0}:-20.0~20.0%", Res2Str("range")), -20.0, 20.0);
        }

        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // The EA temperature correction writes register 362.
            ParameterSetupControllerValue(Res2Str("ea_temper_cal"), txtSetupExhaustTempCorrection.Text, "℃", 362, 10.0, String.Format("{0}:-9.9~9.9℃", Res2Str("range")), -9.9, 9.9);
        }

        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            // The EA humidity correction writes register 363.
            ParameterSetupControllerValue(Res2Str("ea_humi_cal"), txtSetupExhaustHumidCorrection.Text, "%", 363, 10.0, String.Format("{0}:-20.0~20.0%", Res2Str("range")), -20.0, 20.0);
        }

        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // The mix temperature correction writes register 364.
            ParameterSetupControllerValue(Res2Str("mix_temp_cal"), txtSetupMixTempCorrection.Text, "℃", 364, 10.0, String.Format("{0}:-9.9~9.9℃", Res2Str("range")), -9.9, 9.9);
        }

        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            // The mix humidity correction writes register 365.
            ParameterSetupControllerValue(Res2Str("mix_humi_cal"), txtSetupMixHumidCorrection.Text, "%", 365, 10.0, String.Format("{0}:-20.0~20.0%", Res2Str("range")), -20.0, 20.0);
        }

        private void btnSetupObserveTempSensorCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Monitoring corrections at registers 375 and 376 use scale 10.0 with bounds -20 to
            // 20, so raw values run from -200 to 200.
            ParameterSetupControllerValue(Res2Str("monitoring_temper_cal"), txtSetupObserveTempSensorCorrection.Text, "%", 375, 10.0, String.Format("{0}:-20~20%", Res2Str("range")), -20.0, 20.0);
        }

        private void btnSetupObserveHumidSensorCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_humi_cal"), txtSetupObserveHumidSensorCorrection.Text, "%", 376, 10.0, String.Format("{0}:-20~20%", Res2Str("range")), -20.0, 20.0);
        }

        private void btnSetupMixDamper_Click(object sender, RoutedEventArgs e)
        {
            // The mix damper reads recent_data[188] and writes register 388 as a whole percent.
            SetupControllerValue(Res2Str("mix_damper"), string.Format("{0}%", (double)controller.recent_data[188]), "%", 388, 1, String.Format("{0}:0~100%", Res2Str("range")), 0, 100.0);
        }

        // 제어 비례 설정 (Max, Min)
        private void btnSetupCoolingmax_Click(object sender, RoutedEventArgs e)
        {
            // The max and min limits at registers 391 to 396 all read their current values from
            // recent_data[191] to [196] and accept 0 to 100 at scale 1.
            SetupControllerValue(Res2Str("cooling_prop_max"), string.Format("{0}%", (double)controller.recent_data[191]), "%", 391, 1, String.Format("{0}:0~100%", Res2Str("range")), 0, 100.0);
        }

        private void btnSetupCoolingmin_Click(object sender, RoutedEventArgs e)
        {
            // The cooling minimum writes register 392.
            SetupControllerValue(Res2Str("cooling_prop_min"), string.Format("{0}%", (double)controller.recent_data[192]), "%", 392, 1, String.Format("{0}:0~100%", Res2Str("range")), 0, 100.0);
        }

        private void btnSetupHeatingmax_Click(object sender, RoutedEventArgs e)
        {
            // The heating maximum writes register 393.
            SetupControllerValue(Res2Str("heating_prop_max"), string.Format("{0}%", (double)controller.recent_data[193]), "%", 393, 1, String.Format("{0}:0~100%", Res2Str("range")), 0, 100.0);
        }

        private void btnSetupHeatingmin_Click(object sender, RoutedEventArgs e)
        {
            // The heating minimum writes register 394.
            SetupControllerValue(Res2Str("heating_prop_min"), string.Format("{0}%", (double)controller.recent_data[194]), "%", 394, 1, String.Format("{0}:0~100%", Res2Str("range")), 0, 100.0);
        }

        private void btnSetupHumimax_Click(object sender, RoutedEventArgs e)
        {
            // The humidifying maximum writes register 395.
            SetupControllerValue(Res2Str("humi_prop_max"), string.Format("{0}%", (double)controller.recent_data[195]), "%", 395, 1, String.Format("{0}:0~100%", Res2Str("range")), 0, 100.0);
        }

        private void btnSetupHumimin_Click(object sender, RoutedEventArgs e)
        {
            // The humidifying minimum writes register 396.
            SetupControllerValue(Res2Str("humi_prop_min"), string.Format("{0}%", (double)controller.recent_data[196]), "%", 396, 1, String.Format("{0}:0~100%", Res2Str("range")), 0, 100.0);
        }

        #endregion

        #region 지연 시간 설정

        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // The delay handlers share one pattern: 1 to 250 seconds at scale 1, 0.0 as the unused
            // value, and recent_data at the address minus 200 equal to 0 as the current unused
            // state. Here that is register 252 and recent_data[52].
            SetupControllerValue_SingleMatchedValue(
                Res2Str("outage_recovery"),
                txtSetupPowerReturn.Text,
                Res2Str("sec"),
                252,
                1,
                 String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")),
                1, 250.0,
                true,
                0.0,
                Res2Str("unused"),
                (controller.recent_data[52] == 0)
                );

        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // The stop delay writes register 253 and checks recent_data[53].
            SetupControllerValue_SingleMatchedValue(
                Res2Str("stop_delay"),
                txtSetupStopDelay.Text,
                Res2Str("sec"),
                253,
                1,
                 String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")),
                1, 250.0,
                true,
                0.0,
                Res2Str("unused"),
                (controller.recent_data[53] == 0)
                );

        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // The cooling delay writes register 254 and checks recent_data[54].
            SetupControllerValue_SingleMatchedValue(
                Res2Str("cooling_delay"),
                txtSetupCoolingDelay.Text,
                Res2Str("sec"),
                254,
                1,
                 String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")),
                1, 250.0,
                true,
                0.0,
                Res2Str("unused"),
                (controller.recent_data[54] == 0)
                );
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            // The heating delay writes register 255 and checks recent_data[55].
            SetupControllerValue_SingleMatchedValue(
               Res2Str("heating_delay"),
                txtSetupHeatingDelay.Text,
                Res2Str("sec"),
                255,
                1,
                 String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")),
                1, 250.0,
                true,
                0.0,
                Res2Str("unused"),
                (controller.recent_data[55] == 0)
                );

        }

        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            // The humidifying delay writes register 256 and checks recent_data[56].
            SetupControllerValue_SingleMatchedValue(
                Res2Str("humi_delay"),
                txtSetupHumidDelay.Text,
                Res2Str("sec"),
                256,
                1,
                 String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")),
                1, 250.0,
                true,
                0.0,
                Res2Str("unused"),
                (controller.recent_data[56] == 0)
                );
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // The pump-down time writes register 257 and checks recent_data[57].
            SetupControllerValue_SingleMatchedValue(
                Res2Str("pump_down"),
                txtSetupPumpDown.Text,
                Res2Str("sec"),
                257,
                1,
                String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")),
                1, 250.0,
                true,
                0.0,
                Res2Str("unused"),
                (controller.recent_data[57] == 0)
                );

        }

        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            // Scale 10 with bounds 0.1 to 30.0 corresponds to raw 1 to 300. A value of 0 marks the
            // function unused, matching UpdateUI's check on register 262.
            SetupControllerValue_SingleMatchedValue(
                Res2Str("dehumi_stop_temper"),
                txtSetupDeHumidStopTemp.Text,
                "℃",
                262,
                10,
                 String.Format("{0}:0.1~30.0℃", Res2Str("range")),
                0.1, 30.0,
                true,
                0.0,
                Res2Str("unused"),
                (controller.recent_data[62] == 0)
                );
        }

        #endregion

        #region 스텝 및 변경 설정
        /// <summary>
        /// The list keys 0 to 3 are the register 269 codes that UpdateUI decodes, so the list and
        /// that decoding must stay in step. The current choice comes from recent_data[69].
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listCoolingStep = new ListValueItems();
            listCoolingStep.Add(0, Res2Str("unused"));
            listCoolingStep.Add(1, Res2Str("step1"));
            listCoolingStep.Add(2, Res2Str("step2"));
            listCoolingStep.Add(3, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[69], 269, true, listCoolingStep);
        }

        /// <summary>
        /// Keys 0 to 2 for register 270. UpdateUI shows any value above 1 as heating defrost.
        /// </summary>
        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listDehumidShift = new ListValueItems();
            listDehumidShift.Add(0, Res2Str("unused"));
            listDehumidShift.Add(1, Res2Str("cooling_defrost"));
            listDehumidShift.Add(2, Res2Str("heating_defrost"));
            SetupControllerListValue(Res2Str("dehumi_type"), controller.recent_data[70], 270, true, listDehumidShift);
        }

        /// <summary>
        /// Keys 0 to 7 for register 271: five step counts plus the direct and inverse proportional
        /// modes.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listHeatingStep = new ListValueItems();
            listHeatingStep.Add(0, Res2Str("unused"));
            listHeatingStep.Add(1, Res2Str("step1"));
            listHeatingStep.Add(2, Res2Str("step2"));
            listHeatingStep.Add(3, Res2Str("step3"));
            listHeatingStep.Add(4, Res2Str("step4"));
            listHeatingStep.Add(5, Res2Str("step5"));
            listHeatingStep.Add(6, Res2Str("direct_prop"));
            listHeatingStep.Add(7, Res2Str("inverse_prop"));
            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[71], 271, true, listHeatingStep);
        }

        /// <summary>
        /// Keys 0 to 4 for register 272, with 3 and 4 as the proportional modes.
        /// </summary>
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listHumidStep = new ListValueItems();
            listHumidStep.Add(0, Res2Str("unused"));
            listHumidStep.Add(1, Res2Str("step1"));
            listHumidStep.Add(2, Res2Str("step2"));
            listHumidStep.Add(3, Res2Str("direct_prop"));
            listHumidStep.Add(4, Res2Str("inverse_prop"));
            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[72], 272, true, listHumidStep);
        }

        /// <summary>
        /// A two-entry used or unused choice for register 273.
        /// </summary>
        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listHumid = new ListValueItems();
            listHumid.Add(0, Res2Str("unused"));
            listHumid.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("set_humi_in_cooling"), controller.recent_data[73], 273, true, listHumid);
        }

        /// <summary>
        /// The label is the literal DO14 rather than a resource string. Its keys match the register
        /// 341 mapping in UpdateUI.
        /// </summary>
        private void btnSetupDO14_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems DO14Items = new ListValueItems();
            DO14Items.Add(0, Res2Str("wl"));
            DO14Items.Add(1, Res2Str("dehumi"));
            DO14Items.Add(2, Res2Str("damper"));
            SetupControllerListValue("DO14", controller.recent_data[141], 341, true, DO14Items);
        }

        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            // Keys 0 and 1 are the two alternation modes that UpdateUI shows for register 343.
            ListValueItems coolingShift = new ListValueItems();
            coolingShift.Add(0, Res2Str("sequencial_switching"));
            coolingShift.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[143], 343, true, coolingShift);

        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            // The heating alternation writes register 344 with the same two keys.
            ListValueItems heatingShift = new ListValueItems();
            heatingShift.Add(0, Res2Str("sequencial_switching"));
            heatingShift.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[144], 344, true, heatingShift);
        }

        private void btnSetupfan_Click(object sender, RoutedEventArgs e)
        {
            // Keys 0 to 2 for register 390. The S/F and R/F texts are literal, as in UpdateUI.
            ListValueItems outAge = new ListValueItems();
            outAge.Add(0, Res2Str("using_all"));
            outAge.Add(1, "S/F");
            outAge.Add(2, "R/F");
            SetupControllerListValue(Res2Str("fan_out_use"), controller.recent_data[190], 390, true, outAge);
        }

        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
           // The humidifying alternation writes register 345 with the same two keys.
           ListValueItems humidityShift = new ListValueItems();
            humidityShift.Add(0, Res2Str("sequencial_switching"));
            humidityShift.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("humidify_shift"), controller.recent_data[145], 345, true, humidityShift);
        }
        #endregion

        #region 알람 시간 설정
        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The alarm time handlers use the delay pattern: 1 to 250 seconds, 0.0 as unused, and
            // recent_data at the address minus 200 equal to 0 as the unused state. Here that is
            // register 298 and recent_data[98].
            SetupControllerValue_SingleMatchedValue(
                 Res2Str("sf_alarm_time"),
                 txtSetupSFAlarm.Text,
                 Res2Str("sec"),
                 298,
                 1,
                   String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")),
                  1, 250.0,
                   true,
                  0.0,
                  Res2Str("unused"),
                  (controller.recent_data[98] == 0)
                 );
        }

        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The RF alarm writes register 299 and checks recent_data[99].
            SetupControllerValue_SingleMatchedValue(
                 Res2Str("rf_alarm_time"),
                 txtSetupRFAlarm.Text,
                 Res2Str("sec"),
                 299,
                 1,
                   String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")),
                  1, 250.0,
                   true,
                  0.0,
                  Res2Str("unused"),
                  (controller.recent_data[99] == 0)
                 );
        }

        private void btnSetupComp1Alarm_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the others, this passes the sender and the two addresses 300 and 301 to the
            // multi-address helper. There is no label and no current-state argument here, and the
            // range text is built with Range2Str.
            SetupControllerValue_SingleMatchedValueMultiAddr(
                   sender,
                   Res2Str("sec"),
                   new UInt16[] { 300, 301 },
                   1,
                   Range2Str("1~250", Res2Str("sec")),
                  1, 250.0,
                   true,
                  0.0,
                  Res2Str("unused")
                 );
        }

        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The heating alarm time writes register 302 and checks recent_data[102].
            SetupControllerValue_SingleMatchedValue(
                 Res2Str("alarm_time_heating"),
                 txtSetupHeatingAlarm.Text,
                 Res2Str("sec"),
                 302,
                 1,
                   String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")),
                  1, 250.0,
                   true,
                  0.0,
                  Res2Str("unused"),
                  (controller.recent_data[102] == 0)
                 );
        }

        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The humidifying alarm time writes register 303 and checks recent_data[103].
            SetupControllerValue_SingleMatchedValue(
                 Res2Str("humidify_alarm_time"),
                 txtSetupHumidAlarm.Text,
                 Res2Str("sec"),
                 303,
                 1,
                   String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")),
                  1, 250.0,
                   true,
                  0.0,
                  Res2Str("unused"),
                  (controller.recent_data[103] == 0)
                 );
        }

        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The water leak alarm time writes register 304 and checks recent_data[104].
            SetupControllerValue_SingleMatchedValue(
                Res2Str("alarm_time_wl"),
                txtSetupLeakAlarm.Text,
                Res2Str("sec"),
                304,
                1,
                  String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")),
                 1, 250.0,
                  true,
                 0.0,
                 Res2Str("unused"),
                 (controller.recent_data[104] == 0)
                );
        }

        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The differential pressure alarm time writes register 305 and checks
            // recent_data[105].
            SetupControllerValue_SingleMatchedValue(
                Res2Str("dp_alarm_time"),
                txtSetupDPAlarm.Text,
                Res2Str("sec"),
                305,
                1,
                  String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")),
                 1, 250.0,
                  true,
                 0.0,
                 Res2Str("unused"),
                 (controller.recent_data[105] == 0)
                );
        }

        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The halon alarm time writes register 308 and checks recent_data[108].
            SetupControllerValue_SingleMatchedValue(
                Res2Str("alarm_time_halon"),
                txtSetupHalonAlarm.Text,
                Res2Str("sec"),
                308,
                1,
                  String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")),
                 1, 250.0,
                  true,
                 0.0,
                 Res2Str("unused"),
                 (controller.recent_data[108] == 0)
                );
        }

        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The remote alarm time writes register 309 and checks recent_data[109].
            SetupControllerValue_SingleMatchedValue(
                Res2Str("alarm_time_remote"),
                txtSetupRemoteAlarm.Text,
                Res2Str("sec"),
                309,
                1,
                  String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")),
                 1, 250.0,
                  true,
                 0.0,
                 Res2Str("unused"),
                 (controller.recent_data[109] == 0)
                );
        }


        #endregion


        #region 알람 온 습도 설정 (설정값이 0.1단위인 온,습도 설정 목록)

        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The temperature alarms use -201.0 as the unused value, the same marker UpdateUI
            // checks at registers 258 and 259. The current state is unused when recent_data[59]
            // equals -201. Bounds are -20.0 to 90.0℃ at scale 10.
            SetupControllerValue_SingleMatchedValue(
                 Res2Str("alarm_low_temper"),
                 txtSetupLowTempAlarm.Text,
                 "℃",
                 259,
                 10,
                  String.Format("{0}:-20.0~90.0℃", Res2Str("range")),
                 -20.0, 90.0,
                  true,
                 -201.0,
                 Res2Str("unused"),
                 (controller.recent_data[59] == -201)
                 );
        }

        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The high temperature alarm writes register 258 and compares recent_data[58] with
            // -201.
            SetupControllerValue_SingleMatchedValue(
                 Res2Str("alarm_high_temper"),
                 txtSetupHighTempAlarm.Text,
                 "℃",
                 258,
                 10,
                  String.Format("{0}:-20.0~90.0℃", Res2Str("range")),
                 -20.0, 90.0,
                  true,
                 -201.0,
                 Res2Str("unused"),
                 (controller.recent_data[58] == -201)
                 );

        }

        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The humidity alarms use -1.0 as the unused value, matching UpdateUI's -1 check, with
            // bounds 0.0 to 100.0%.
            SetupControllerValue_SingleMatchedValue(
                 Res2Str("low_humi_alarm"),
                 txtSetuplowHumidAlarm.Text,
                 "%",
                 261,
                 10,
                  String.Format("{0}:0.0~100.0%", Res2Str("range")),
                 0.0, 100.0,
                  true,
                 -1.0,
                 Res2Str("unused"),
                 (controller.recent_data[61] == -1)
                 );
        }
        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The high humidity alarm writes register 260 and compares recent_data[60] with -1.
            SetupControllerValue_SingleMatchedValue(
                 Res2Str("high_humi_alarm"),
                 txtSetupHighHumidAlarm.Text,
                 "%",
                 260,
                 10,
                  String.Format("{0}:0.0~100.0%", Res2Str("range")),
                 0.0, 100.0,
                  true,
                 -1.0,
                 Res2Str("unused"),
                 (controller.recent_data[60] == -1)
                 );
        }


        #endregion


        #region 온습도 상하 한계 설정
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // The control limits use ParameterSetupControllerValue at scale 10. Temperature limits
            // accept -50.0 to 100.0℃, which is raw -500 to 1000.
            ParameterSetupControllerValue(
                Res2Str("temper_max"),
                txtSetupTempUpperLimit.Text,
                 "℃",
                 338,
                 10.0,
                 String.Format("{0}:-50.0~100.0℃", Res2Str("range")),
                  -50.0, 100.0
                );
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // The lower temperature limit writes register 337.
            ParameterSetupControllerValue(
                Res2Str("temper_min"),
                txtSetupTempLowerLimit.Text,
                "℃",
                337,
                10.0,
                String.Format("{0}:-50.0~100.0℃", Res2Str("range")),
                 -50.0, 100.0
                );
        }

        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // The humidity limits accept 0 to 100.0%, which is raw 0 to 1000.
            ParameterSetupControllerValue(
                Res2Str("humi_max"),
                txtSetupHumidUpperLimit.Text,
                "%",
                340,
                10.0,
                String.Format("{0}:0~100.0%", Res2Str("range")),
                 0.0, 100.0
                );
        }

        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // The lower humidity limit writes register 339.
            ParameterSetupControllerValue(
                Res2Str("humi_min"),
                txtSetupHumidLowerLimit.Text, 
                "%",
                339,
                10.0,
                String.Format("{0}:0~100.0%", Res2Str("range")),
                 0.0, 100.0
                );
        }

        private void btnSetupObserveTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // The monitoring limits at registers 369 to 372 repeat the control limit ranges.
            ParameterSetupControllerValue(
                Res2Str("monitoring_temper_lower_limit"),
                txtSetupObserveTempLowerLimit.Text,
                "℃",
                369,
                10.0,
                String.Format("{0}:-50.0~100.0℃", Res2Str("range")),
                 -50.0, 100.0
                );
        }

        private void btnSetupObserveTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // The monitoring upper temperature limit writes register 370.
            ParameterSetupControllerValue(
                Res2Str("monitoring_temper_upper_limit"),
                txtSetupObserveTempUpperLimit.Text,
                "℃",
                370,
                10.0,
                String.Format("{0}:-50.0~100.0℃", Res2Str("range")),
                 -50.0, 100.0
                );
        }

        private void btnSetupObserveHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // The monitoring lower humidity limit writes register 371.
            ParameterSetupControllerValue(
                Res2Str("monitoring_humi_lower_limit"),
                txtSetupObserveHumidLowerLimit.Text,
                "%",
                371,
                10.0,
                String.Format("{0}:0~100.0%", Res2Str("range")),
                 0.0, 100.0
                );
        }

        private void btnSetupObserveHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // The monitoring upper humidity limit writes register 372.
            ParameterSetupControllerValue(
                Res2Str("monitoring_humi_upper_limit"),
                txtSetupObserveHumidUpperLimit.Text,
                "%",
                372,
                10.0,
                String.Format("{0}:0~100.0%", Res2Str("range")),
                 0.0, 100.0
                );
        }

        #endregion

        #region 설정 데이터 입력 (기능 설정 값 자체를 ON,OFF 가 아닌 다른 설정 값 목록 )
        private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e)
        {
            // Keys 0 and 1 match the register 377 check in UpdateUI, where 0 means STH-CR5N and
            // anything else AI.
            ListValueItems controlSensor = new ListValueItems();
            controlSensor.Add(0,"STH-CR5N");
            controlSensor.Add(1,"AI");
            SetupControllerListValue(Res2Str("control_sensor"), controller.recent_data[177], 377, true, controlSensor);
        }

        private void btnSetupEnableMonitoringTemper_Click(object sender, RoutedEventArgs e)
        {
            // Writes register 355. UpdateUI shows AI 3 for any nonzero value.
            ListValueItems t = new ListValueItems();
            t.Add(0, Res2Str("unused"));
            t.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("monitoring_temper_sensor"), controller.recent_data[155], 355, true, t);
        }
        private void btnSetupEnableMonitoringHumi_Click(object sender, RoutedEventArgs e)
        {
            // Writes register 356. UpdateUI shows AI 4 only for value 1, which is what this list
            // writes as used.
            ListValueItems t = new ListValueItems();
            t.Add(0, Res2Str("unused"));
            t.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("monitoring_humi_sensor"), controller.recent_data[156], 356, true, t);
        }

        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            // Writes register 357. Choosing used expands the OA row on the next update.
            ListValueItems t = new ListValueItems();
            t.Add(0, Res2Str("unused"));
            t.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("enable_oa_sensor"), controller.recent_data[157], 357, true, t);
        }

        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            // Writes register 358, which controls the EA row.
            ListValueItems t = new ListValueItems();
            t.Add(0, Res2Str("unused"));
            t.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("enable_ea_sensor"), controller.recent_data[158], 358, true, t);
        }

        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            // Writes register 359, which controls the MA row.
            ListValueItems t = new ListValueItems();
            t.Add(0, Res2Str("unused"));
            t.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("enable_mix_sensor"), controller.recent_data[159], 359, true, t);
        }

        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            // The 13 entries must match the name table UpdateUI decodes for registers 329 to 332
            // and 380 to 383, key for key.
            ListValueItems OutValue = new ListValueItems();
            OutValue.Add(0, Res2Str("cooling_direct_prop"));
            OutValue.Add(1, Res2Str("cooling_inverse_prop"));
            OutValue.Add(2, Res2Str("heating_prop"));
            OutValue.Add(3, Res2Str("humi_prop"));
            OutValue.Add(4, Res2Str("temper_prop"));
            OutValue.Add(5, Res2Str("humidity_prop"));
            OutValue.Add(6, "OA");
            OutValue.Add(7, "EA");
            OutValue.Add(8, "RA");
            OutValue.Add(9, "SA");
            OutValue.Add(10, "FAN");
            OutValue.Add(11, "MIX");
            OutValue.Add(12, "FAN2");
            SetupControllerListValue("AO1", controller.recent_data[129], 329, true, OutValue);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            // The AO2 output selection writes register 330 from recent_data[130].
            ListValueItems OutValue = new ListValueItems();
            OutValue.Add(0, Res2Str("cooling_direct_prop"));
            OutValue.Add(1, Res2Str("cooling_inverse_prop"));
            OutValue.Add(2, Res2Str("heating_prop"));
            OutValue.Add(3, Res2Str("humi_prop"));
            OutValue.Add(4, Res2Str("temper_prop"));
            OutValue.Add(5, Res2Str("humidity_prop"));
            OutValue.Add(6, "OA");
            OutValue.Add(7, "EA");
            OutValue.Add(8, "RA");
            OutValue.Add(9, "SA");
            OutValue.Add(10, "FAN");
            OutValue.Add(11, "MIX");
            OutValue.Add(12, "FAN2");
            SetupControllerListValue("AO2", controller.recent_data[130], 330, true, OutValue);
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            // The AO3 output selection writes register 331 from recent_data[131].
            ListValueItems OutValue = new ListValueItems();
            OutValue.Add(0, Res2Str("cooling_direct_prop"));
            OutValue.Add(1, Res2Str("cooling_inverse_prop"));
            OutValue.Add(2, Res2Str("heating_prop"));
            OutValue.Add(3, Res2Str("humi_prop"));
            OutValue.Add(4, Res2Str("temper_prop"));
            OutValue.Add(5, Res2Str("humidity_prop"));
            OutValue.Add(6, "OA");
            OutValue.Add(7, "EA");
            OutValue.Add(8, "RA");
            OutValue.Add(9, "SA");
            OutValue.Add(10, "FAN");
            OutValue.Add(11, "MIX");
            OutValue.Add(12, "FAN2");
            SetupControllerListValue("AO3", controller.recent_data[131], 331, true, OutValue);
        }

        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            // The AO4 output selection writes register 332 from recent_data[132].
            ListValueItems OutValue = new ListValueItems();
            OutValue.Add(0, Res2Str("cooling_direct_prop"));
            OutValue.Add(1, Res2Str("cooling_inverse_prop"));
            OutValue.Add(2, Res2Str("heating_prop"));
            OutValue.Add(3, Res2Str("humi_prop"));
            OutValue.Add(4, Res2Str("temper_prop"));
            OutValue.Add(5, Res2Str("humidity_prop"));
            OutValue.Add(6, "OA");
            OutValue.Add(7, "EA");
            OutValue.Add(8, "RA");
            OutValue.Add(9, "SA");
            OutValue.Add(10, "FAN");
            OutValue.Add(11, "MIX");
            OutValue.Add(12, "FAN2");
            SetupControllerListValue("AO4", controller.recent_data[132], 332, true, OutValue);
        }

        private void btnSetupAO5Output_Click(object sender, RoutedEventArgs e)
        {
            // The AO5 output selection writes register 380 from recent_data[180].
            ListValueItems OutValue = new ListValueItems();
            OutValue.Add(0, Res2Str("cooling_direct_prop"));
            OutValue.Add(1, Res2Str("cooling_inverse_prop"));
            OutValue.Add(2, Res2Str("heating_prop"));
            OutValue.Add(3, Res2Str("humi_prop"));
            OutValue.Add(4, Res2Str("temper_prop"));
            OutValue.Add(5, Res2Str("humidity_prop"));
            OutValue.Add(6, "OA");
            OutValue.Add(7, "EA");
            OutValue.Add(8, "RA");
            OutValue.Add(9, "SA");
            OutValue.Add(10, "FAN");
            OutValue.Add(11, "MIX");
            OutValue.Add(12, "FAN2");
            SetupControllerListValue("AO5", controller.recent_data[180], 380, true, OutValue);
        }

        private void btnSetupAO6Output_Click(object sender, RoutedEventArgs e)
        {
            // The AO6 output selection writes register 381 from recent_data[181].
            ListValueItems OutValue = new ListValueItems();
            OutValue.Add(0, Res2Str("cooling_direct_prop"));
            OutValue.Add(1, Res2Str("cooling_inverse_prop"));
            OutValue.Add(2, Res2Str("heating_prop"));
            OutValue.Add(3, Res2Str("humi_prop"));
            OutValue.Add(4, Res2Str("temper_prop"));
            OutValue.Add(5, Res2Str("humidity_prop"));
            OutValue.Add(6, "OA");
            OutValue.Add(7, "EA");
            OutValue.Add(8, "RA");
            OutValue.Add(9, "SA");
            OutValue.Add(10, "FAN");
            OutValue.Add(11, "MIX");
            OutValue.Add(12, "FAN2");
            SetupControllerListValue("AO6", controller.recent_data[181], 381, true, OutValue);
        }

        private void btnSetupAO7Output_Click(object sender, RoutedEventArgs e)
        {
            // The AO7 output selection writes register 382 from recent_data[182].
            ListValueItems OutValue = new ListValueItems();
            OutValue.Add(0, Res2Str("cooling_direct_prop"));
            OutValue.Add(1, Res2Str("cooling_inverse_prop"));
            OutValue.Add(2, Res2Str("heating_prop"));
            OutValue.Add(3, Res2Str("humi_prop"));
            OutValue.Add(4, Res2Str("temper_prop"));
            OutValue.Add(5, Res2Str("humidity_prop"));
            OutValue.Add(6, "OA");
            OutValue.Add(7, "EA");
            OutValue.Add(8, "RA");
            OutValue.Add(9, "SA");
            OutValue.Add(10, "FAN");
            OutValue.Add(11, "MIX");
            OutValue.Add(12, "FAN2");
            SetupControllerListValue("AO7", controller.recent_data[182], 382, true, OutValue);
        }

        private void btnSetupAO8Output_Click(object sender, RoutedEventArgs e)
        {
            // The AO8 output selection writes register 383 from recent_data[183].
            ListValueItems OutValue = new ListValueItems();
            OutValue.Add(0, Res2Str("cooling_direct_prop"));
            OutValue.Add(1, Res2Str("cooling_inverse_prop"));
            OutValue.Add(2, Res2Str("heating_prop"));
            OutValue.Add(3, Res2Str("humi_prop"));
            OutValue.Add(4, Res2Str("temper_prop"));
            OutValue.Add(5, Res2Str("humidity_prop"));
            OutValue.Add(6, "OA");
            OutValue.Add(7, "EA");
            OutValue.Add(8, "RA");
            OutValue.Add(9, "SA");
            OutValue.Add(10, "FAN");
            OutValue.Add(11, "MIX");
            OutValue.Add(12, "FAN2");
            SetupControllerListValue("AO8", controller.recent_data[183], 383, true, OutValue);
        }
        #endregion


        #region 전원 및 스케줄
        /// <summary>
        /// Toggles power through SetupChangePowerValue for register 248, passing its current value
        /// from recent_data[48] and mask 1, the same bit that sets imgPower in UpdateUI. A missing
        /// controller shows an error and returns before any access.
        /// </summary>
        void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Power OnOff
            SetupChangePowerValue(248, (UInt16)controller.recent_data[48], 1);
        }

        /// <summary>
        /// Fills the schedule window from recent_data, remembers the shown values and, after OK,
        /// writes back only the fields that changed. Writes are refused while the power bit is set.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            ScheduleWndForHVAC schWnd = new ScheduleWndForHVAC();
            bool bChanged = false;

            // dayOld[0] is the schedule enable and dayOld[1] to [7] are Sunday to Saturday. The
            // time arrays use index 0 for Sunday, so each day's time index is one less than its
            // dayOld index.
            bool[] dayOld = new bool[8];
            int[] startTimeOld = new int[7];
            int[] endTimeOld = new int[7];

            // recent_data[166] is register 366, the schedule enable, written back at the same
            // address below.
            if (controller.recent_data[166] > 0)
            {
                schWnd.chkUseSchedule.IsChecked = true;
                dayOld[0] = true;
            }

            if (controller.recent_data[89] > 0)
            {
                schWnd.chkSundayUse.IsChecked = true;
                dayOld[1] = true;
            }
            // Times are combo box indexes, read as they are from registers 275 to 281 (start) and
            // 282 to 288 (end). The snapshot is taken from SelectedIndex after assignment, so it
            // holds what the box actually accepted.
            schWnd.cmbSundayStartTime.SelectedIndex = controller.recent_data[75];
            schWnd.cmbSundayEndTime.SelectedIndex = controller.recent_data[82];
            startTimeOld[0] = schWnd.cmbSundayStartTime.SelectedIndex;
            endTimeOld[0] = schWnd.cmbSundayEndTime.SelectedIndex;

            if (controller.recent_data[90] > 0)
            {
                schWnd.chkMondayUse.IsChecked = true;
                dayOld[2] = true;
            }
            schWnd.cmbMondayStartTime.SelectedIndex = controller.recent_data[76];
            schWnd.cmbMondayEndTime.SelectedIndex = controller.recent_data[83];
            startTimeOld[1] = schWnd.cmbMondayStartTime.SelectedIndex;
            endTimeOld[1] = schWnd.cmbMondayEndTime.SelectedIndex;

            if (controller.recent_data[91] > 0)
            {
                schWnd.chkTuesdayUse.IsChecked = true;
                dayOld[3] = true;
            }
            schWnd.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[77];
            schWnd.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[84];
            startTimeOld[2] = schWnd.cmbTuesdayStartTime.SelectedIndex;
            endTimeOld[2] = schWnd.cmbTuesdayEndTime.SelectedIndex;

            if (controller.recent_data[92] > 0)
            {
                schWnd.chkWednsdayUse.IsChecked = true;
                dayOld[4] = true;
            }
            schWnd.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[78];
            schWnd.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[85];
            startTimeOld[3] = schWnd.cmbWednsdayStartTime.SelectedIndex;
            endTimeOld[3] = schWnd.cmbWednsdayEndTime.SelectedIndex;

            if (controller.recent_data[93] > 0)
            {
                schWnd.chkThursdayUse.IsChecked = true;
                dayOld[5] = true;
            }
            schWnd.cmbThursdayStartTime.SelectedIndex = controller.recent_data[79];
            schWnd.cmbThursdayEndTime.SelectedIndex = controller.recent_data[86];
            startTimeOld[4] = schWnd.cmbThursdayStartTime.SelectedIndex;
            endTimeOld[4] = schWnd.cmbThursdayEndTime.SelectedIndex;

            if (controller.recent_data[94] > 0)
            {
                schWnd.chkFridayUse.IsChecked = true;
                dayOld[6] = true;
            }
            schWnd.cmbFridayStartTime.SelectedIndex = controller.recent_data[80];
            schWnd.cmbFridayEndTime.SelectedIndex = controller.recent_data[87];
            startTimeOld[5] = schWnd.cmbFridayStartTime.SelectedIndex;
            endTimeOld[5] = schWnd.cmbFridayEndTime.SelectedIndex;

            if (controller.recent_data[95] > 0)
            {
                schWnd.chkSaturdayUse.IsChecked = true;
                dayOld[7] = true;
            }
            schWnd.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[81];
            schWnd.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[88];
            startTimeOld[6] = schWnd.cmbSaturdayStartTime.SelectedIndex;
            endTimeOld[6] = schWnd.cmbSaturdayEndTime.SelectedIndex;

            // A false dialog result ends the method with nothing written.
            if (schWnd.ShowDialog().Value)
            {
                // recent_data[48] is register 248. Its 0x01 bit is the power state shown by
                // imgPower, and while it is set the method shows a message and writes nothing.
                int powerValue = controller.recent_data[48];
                bool bPowerOn = (powerValue & 0x01) > 0;

                if (bPowerOn)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }

                UInt16 tmp = 0;
                UInt16 pos = 0;
                // Only the first write in a session passes this change description. Later writes
                // leave it out, which bChanged tracks.
                string strValueName = Res2Str("changed_schedule");
                // The schedule enable goes first to register 366 and always carries the
                // description, because bChanged is still false at this point.
                if (dayOld[0] != schWnd.chkUseSchedule.IsChecked.Value)
                {
                    pos = 366;
                    SetValueForController(pos, schWnd.chkUseSchedule.IsChecked.Value ? 1 : 0, strValueName);
                    bChanged = true;
                }
                // Start times are written to registers 275 to 281 in Sunday to Saturday order,
                // each only when its index differs from the snapshot.
                pos = 275;
                if (startTimeOld[0] != schWnd.cmbSundayStartTime.SelectedIndex)
                {
                    tmp = (UInt16)(schWnd.cmbSundayStartTime.SelectedIndex);
                    if (bChanged)
                        SetValueForController(pos, tmp);
                    else
                        SetValueForController(pos, tmp, strValueName);
                    bChanged = true;
                }

                pos = 276;
                // Monday start time, register 276.
                if (startTimeOld[1] != schWnd.cmbMondayStartTime.SelectedIndex)
                {
                    tmp = (UInt16)(schWnd.cmbMondayStartTime.SelectedIndex);
                    if (bChanged)
                        SetValueForController(pos, tmp);
                    else
                        SetValueForController(pos, tmp, strValueName);
                    bChanged = true;
                }

                pos = 277;
                // Tuesday start time, register 277.
                if (startTimeOld[2] != schWnd.cmbTuesdayStartTime.SelectedIndex)
                {
                    tmp = (UInt16)(schWnd.cmbTuesdayStartTime.SelectedIndex);
                    if (bChanged)
                        SetValueForController(pos, tmp);
                    else
                        SetValueForController(pos, tmp, strValueName);
                    bChanged = true;
                }

                pos = 278;
                // Wednesday start time, register 278.
                if (startTimeOld[3] != schWnd.cmbWednsdayStartTime.SelectedIndex)
                {
                    tmp = (UInt16)(schWnd.cmbWednsdayStartTime.SelectedIndex);
                    if (bChanged)
                        SetValueForController(pos, tmp);
                    else
                        SetValueForController(pos, tmp, strValueName);
                    bChanged = true;
                }

                pos = 279;
                // Thursday start time, register 279.
                if (startTimeOld[4] != schWnd.cmbThursdayStartTime.SelectedIndex)
                {
                    tmp = (UInt16)(schWnd.cmbThursdayStartTime.SelectedIndex);
                    if (bChanged)
                        SetValueForController(pos, tmp);
                    else
                        SetValueForController(pos, tmp, strValueName);
                    bChanged = true;
                }

                pos = 280;
                // Friday start time, register 280.
                if (startTimeOld[5] != schWnd.cmbFridayStartTime.SelectedIndex)
                {
                    tmp = (UInt16)(schWnd.cmbFridayStartTime.SelectedIndex);
                    if (bChanged)
                        SetValueForController(pos, tmp);
                    else
                        SetValueForController(pos, tmp, strValueName);
                    bChanged = true;
                }

                pos = 281;
                // Saturday start time, register 281.
                if (startTimeOld[6] != schWnd.cmbSaturdayStartTime.SelectedIndex)
                {
                    tmp = (UInt16)(schWnd.cmbSaturdayStartTime.SelectedIndex);
                    if (bChanged)
                        SetValueForController(pos, tmp);
                    else
                        SetValueForController(pos, tmp, strValueName);
                    bChanged = true;
                }
                // End times follow at registers 282 to 288, again Sunday first, compared against
                // endTimeOld.
                pos = 282;
                if (endTimeOld[0] != schWnd.cmbSundayEndTime.SelectedIndex)
                {
                    tmp = (UInt16)(schWnd.cmbSundayEndTime.SelectedIndex);
                    if (bChanged)
                        SetValueForController(pos, tmp);
                    else
                        SetValueForController(pos, tmp, strValueName);
                    bChanged = true;
                }

                pos = 283;
                // Monday end time, register 283.
                if (endTimeOld[1] != schWnd.cmbMondayEndTime.SelectedIndex)
                {
                    tmp = (UInt16)(schWnd.cmbMondayEndTime.SelectedIndex);
                    if (bChanged)
                        SetValueForController(pos, tmp);
                    else
                        SetValueForController(pos, tmp, strValueName);
                    bChanged = true;
                }

                pos = 284;
                // Tuesday end time, register 284.
                if (endTimeOld[2] != schWnd.cmbTuesdayEndTime.SelectedIndex)
                {
                    tmp = (UInt16)(schWnd.cmbTuesdayEndTime.SelectedIndex);
                    if (bChanged)
                        SetValueForController(pos, tmp);
                    else
                        SetValueForController(pos, tmp, strValueName);
                    bChanged = true;
                }

                pos = 285;
                // Wednesday end time, register 285.
                if (endTimeOld[3] != schWnd.cmbWednsdayEndTime.SelectedIndex)
                {
                    tmp = (UInt16)(schWnd.cmbWednsdayEndTime.SelectedIndex);
                    if (bChanged)
                        SetValueForController(pos, tmp);
                    else
                        SetValueForController(pos, tmp, strValueName);
                    bChanged = true;
                }

                pos = 286;
                // Thursday end time, register 286.
                if (endTimeOld[4] != schWnd.cmbThursdayEndTime.SelectedIndex)
                {
                    tmp = (UInt16)(schWnd.cmbThursdayEndTime.SelectedIndex);
                    if (bChanged)
                        SetValueForController(pos, tmp);
                    else
                        SetValueForController(pos, tmp, strValueName);
                    bChanged = true;
                }

                pos = 287;
                // Friday end time, register 287.
                if (endTimeOld[5] != schWnd.cmbFridayEndTime.SelectedIndex)
                {
                    tmp = (UInt16)(schWnd.cmbFridayEndTime.SelectedIndex);
                    if (bChanged)
                        SetValueForController(pos, tmp);
                    else
                        SetValueForController(pos, tmp, strValueName);
                    bChanged = true;
                }

                pos = 288;
                // Saturday end time, register 288.
                if (endTimeOld[6] != schWnd.cmbSaturdayEndTime.SelectedIndex)
                {
                    tmp = (UInt16)(schWnd.cmbSaturdayEndTime.SelectedIndex);
                    if (bChanged)
                        SetValueForController(pos, tmp);
                    else
                        SetValueForController(pos, tmp, strValueName);
                    bChanged = true;
                }

                // Day enables go last, to registers 289 to 295, written as 1 or 0 and compared
                // with dayOld[1] to [7].
                pos = 289;
                if (dayOld[1] != schWnd.chkSundayUse.IsChecked.Value)
                {
                    tmp = (UInt16)(schWnd.chkSundayUse.IsChecked.Value ? 1 : 0);
                    if (bChanged)
                        SetValueForController(pos, tmp);
                    else
                        SetValueForController(pos, tmp, strValueName);
                    bChanged = true;
                }

                pos = 290;
                // Monday enable, register 290, compared with dayOld[2].
                if (dayOld[2] != schWnd.chkMondayUse.IsChecked.Value)
                {
                    tmp = (UInt16)(schWnd.chkMondayUse.IsChecked.Value ? 1 : 0);
                    if (bChanged)
                        SetValueForController(pos, tmp);
                    else
                        SetValueForController(pos, tmp, strValueName);
                    bChanged = true;
                }
                pos = 291;
                // Tuesday enable, register 291.
                if (dayOld[3] != schWnd.chkTuesdayUse.IsChecked.Value)
                {
                    tmp = (UInt16)(schWnd.chkTuesdayUse.IsChecked.Value ? 1 : 0);
                    if (bChanged)
                        SetValueForController(pos, tmp);
                    else
                        SetValueForController(pos, tmp, strValueName);
                    bChanged = true;
                }

                pos = 292;
                // Wednesday enable, register 292.
                if (dayOld[4] != schWnd.chkWednsdayUse.IsChecked.Value)
                {
                    tmp = (UInt16)(schWnd.chkWednsdayUse.IsChecked.Value ? 1 : 0);
                    if (bChanged)
                        SetValueForController(pos, tmp);
                    else
                        SetValueForController(pos, tmp, strValueName);
                    bChanged = true;
                }

                pos = 293;
                // Thursday enable, register 293.
                if (dayOld[5] != schWnd.chkThursdayUse.IsChecked.Value)
                {
                    tmp = (UInt16)(schWnd.chkThursdayUse.IsChecked.Value ? 1 : 0);
                    if (bChanged)
                        SetValueForController(pos, tmp);
                    else
                        SetValueForController(pos, tmp, strValueName);
                    bChanged = true;
                }

                pos = 294;
                // Friday enable, register 294.
                if (dayOld[6] != schWnd.chkFridayUse.IsChecked.Value)
                {
                    tmp = (UInt16)(schWnd.chkFridayUse.IsChecked.Value ? 1 : 0);
                    if (bChanged)
                        SetValueForController(pos, tmp);
                    else
                        SetValueForController(pos, tmp, strValueName);
                    bChanged = true;
                }

                pos = 295;
                // Saturday enable, register 295, the last schedule register.
                if (dayOld[7] != schWnd.chkSaturdayUse.IsChecked.Value)
                {
                    tmp = (UInt16)(schWnd.chkSaturdayUse.IsChecked.Value ? 1 : 0);
                    if (bChanged)
                        SetValueForController(pos, tmp);
                    else
                        SetValueForController(pos, tmp, strValueName);
                    bChanged = true;
                }
            }
        }
        #endregion

        #region UpdateUI
        /// <summary>
        /// Returns the view to its no-data state: HVAC borders off, power image cleared, stop
        /// labels hidden and values blanked. The stop flags themselves are left as they are, so the
        /// next timer tick shows a label again if its flag is still set.
        /// </summary>
        public override void InitializeUI()
        {
            SetHVACState(bdCooing, false);
            SetHVACState(bdHeating, false);
            SetHVACState(bdHumid, false);
            SetHVACState(bdDehumid, false);

            // Passing 0 as both the byte and the mask clears the power image regardless of the bit
            // layout.
            SetImagePowerButton(imgPower, 0, 0);

            ShowControl(txtHaronStop, false);
            ShowControl(txtRemoteStop, false);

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

            // Every LED gets a zero byte, so each one is turned off whatever mask is passed with
            // it.
            SetLEDForSystem(0x00, 0x01, imgOutputSupplyFan);
            SetLEDForSystem(0x00, 0x02, imgOutputReturnFan);
            SetLEDForSystem(0x00, 0x04, imgOutputSol1);          // 1단 냉방
            SetLEDForSystem(0x00, 0x08, imgOutputComp1);
            SetLEDForSystem(0x00, 0x10, imgOutputSol2);                   // 2단 냉방
            SetLEDForSystem(0x00, 0x20, imgOutputComp2);
            SetLEDForSystem(0x00, 0x04, imgOutputHeater1);
            SetLEDForSystem(0x00, 0x08, imgOutputHeater2);
            SetLEDForSystem(0x00, 0x10, imgOutputHeater3);
            SetLEDForSystem(0x00, 0x20, imgOutputHeater4);
            SetLEDForSystem(0x00, 0x40, imgOutputHeater5);
            SetLEDForSystem(0x00, 0x80, imgOutputHumi1);
            SetLEDForSystem(0x00, 0x01, imgOutputHumi2);
            SetLEDForSystem(0x00, 0x02, imgOutputVariable);
            SetLEDForSystem(0x00, 0x04, imgOutputWaterSupply);

            // The warning LEDs are cleared in the same register order that UpdateUI sets them.
            SetLEDForWarning(0x00, 0x01, imgWarnSupplyFan);
            SetLEDForWarning(0x00, 0x02, imgWarnReturnFan);       // 리턴팬 에러
            SetLEDForWarning(0x00, 0x10, imgWarnAI1Sensor);       // AI 1 에러
            SetLEDForWarning(0x00, 0x20, imgWarnAI2Sensor);       // AI 2 에러
            SetLEDForWarning(0x00, 0x40, imgWarnAI3Sensor);       // AI 3 에러
            SetLEDForWarning(0x00, 0x80, imgWarnAI4Sensor);       // AI 4 에러          

            SetLEDForWarning(0x00, 0x01, imgWarnTemperSensor);
            SetLEDForWarning(0x00, 0x02, imgWarnHumiSensor);
            SetLEDForWarning(0x00, 0x04, imgWarnComp1);
            SetLEDForWarning(0x00, 0x08, imgWarnComp2);
            SetLEDForWarning(0x00, 0x40, imgWarnHeater);
            SetLEDForWarning(0x00, 0x80, imgWarnHumidifier);

            SetLEDForWarning(0x00, 0x01, imgWarnWaterLeak);
            SetLEDForWarning(0x00, 0x02, imgWarnWaterLevelBarConnect);
            SetLEDForWarning(0x00, 0x04, imgWarnLowWaterLevel);
            SetLEDForWarning(0x00, 0x08, imgWarnLowTemper);
            SetLEDForWarning(0x00, 0x10, imgWarnHighTemper);
            SetLEDForWarning(0x00, 0x20, imgWarnLowHumi);
            SetLEDForWarning(0x00, 0x40, imgWarnHighHumi);
            SetLEDForWarning(0x00, 0x80, imgWarnWaterSupply);

            SetLEDForWarning(0x00, 0x01, imgWarnDifferentailPressure);
            SetLEDForWarning(0x00, 0x04, imgWarnOutdoorTemperSensor);     // OA 온도 이상
            SetLEDForWarning(0x00, 0x08, imgWarnOutdoorHumiSensor);       // OA 습도 이상
            SetLEDForWarning(0x00, 0x10, imgWarnExhaustTemperSensor);       // EA 온도 이상
            SetLEDForWarning(0x00, 0x20, imgWarnExhaustHumiSensor);       // EA 습도 이상
            SetLEDForWarning(0x00, 0x40, imgWarnMixedTemperSensor);       // MIX/RA 온도 이상
            SetLEDForWarning(0x00, 0x80, imgWarnMixedHumiSensor);       // MIX/RA 습도 이상

            // AO 출력 값 
            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");
            UpdateTextBlock(txtAO4, "");
            UpdateTextBlock(txtAO5, "");
            UpdateTextBlock(txtAO6, "");
            UpdateTextBlock(txtAO7, "");
            UpdateTextBlock(txtAO8, "");

            // AI 모니터링
            UpdateTextBlock(txtAI1, "");
            UpdateTextBlock(txtAI2, "");
            UpdateTextBlock(txtAI3, "");
            UpdateTextBlock(txtAI4, "");

            // 스텝 표시
            UpdateTextBlock(txtDehumiStep, "");
            UpdateTextBlock(txtCoolingStep, "");
            UpdateTextBlock(txtHeatingStep, "");
            UpdateTextBlock(txtHumiStep, "");
            
            // The run-time counters are blanked in the same way.
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtHumi1AccumTime, "");
            UpdateTextBlock(txtHumi2AccumTime, "");
            UpdateTextBlock(txtHeating1AccumTime, "");
            UpdateTextBlock(txtHeating2AccumTime, "");
            UpdateTextBlock(txtHeating3AccumTime, "");
            UpdateTextBlock(txtHeating4AccumTime, "");
            UpdateTextBlock(txtHeating5AccumTime, "");

            // Restores the animation to the full layout Init sets, every step on, until the next
            // UpdateUI overwrites it.
            this.ani.SetCoolingStep(2);
            this.ani.SetHeatingStep(5);
            this.ani.SetHumiStep(2);

            for (int i = 0; i < 6; i++)
            {
                this.ani.OperatingCoolingStep(i, true);
                this.ani.OperatingHeatingStep(i, true);
                this.ani.OperatingHumiStep(i, true);
            }
        }
        #endregion

     

    }
}
