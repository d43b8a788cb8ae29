/*
 * Shows the live state and settings of one HVAC controller and lets the user change those
 * settings. UpdateUI decodes a byte snapshot into text blocks, LED images, mode borders, named
 * animation states and grid row heights. It also stores four AO labels and two stop flags that
 * later handlers and the blink timer read. Button handlers open setup dialogs through base-class
 * helpers, passing a register address, a scale factor, limits, and the current value taken from
 * controller.recent_data. A one-second DispatcherTimer blinks two stop labels while UpdateUI keeps
 * their flags set. InitializeUI blanks the display before data arrives.
 */
using Common;
using Facilities;
using Util;

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVAC_DDC470_PellaRix_PrecoolingV132.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVAC_DDC470_PellaRix_PrecoolingV132 : BaseDetailView
    {
        /// <summary>
        /// Style given to a mode border when its state bit is set. Init looks it up in this view's
        /// resources under the key "HVACStateON". The as-cast leaves it null instead of throwing if
        /// the resource is missing or is not a Style.
        /// </summary>
        private Style hvacOnStyle = null;
        /// <summary>
        /// Style for a cleared state bit, keyed "HVACStateOFF". InitializeUI also uses it, through
        /// SetHVACState, to turn the cooling, heating, humidify and dehumidify borders off before
        /// any data arrives.
        /// </summary>
        private Style hvacOffStyle = null;

        /// <summary>
        /// UpdateUI rewrites this flag on every snapshot and stopFlickerTimer_Tick reads it. While
        /// it is true the txtHaronStop label blinks; once it is false the next tick hides the
        /// label.
        /// </summary>
        private bool bHaronStop = false;
        /// <summary>
        /// Same role for txtRemoteStop. It is computed from the bit pair one position higher than
        /// the pair behind bHaronStop: mask 2 instead of 1 in data[28], and mask 32 instead of 16
        /// in data[187].
        /// </summary>
        private bool bRemoteStop = false;

        /// <summary>
        /// UI-thread timer whose only job is to flip the two stop labels. With a one-second
        /// interval, a label with its flag held on is visible for one second and hidden for the
        /// next.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// Label for AO1 decoded from address 325 on the latest UpdateUI call. It is kept in a
        /// field because btnSetupAO1Correction_Click builds its dialog title from it after the
        /// snapshot has been processed.
        /// </summary>
        string ao1Name;
        /// <summary>
        /// AO2 label from address 326, used in the same way by btnSetupAO2Correction_Click. ao3Name
        /// and ao4Name follow the same pattern for addresses 327 and 328.
        /// </summary>
        string ao2Name;
        string ao3Name;
        string ao4Name;

        /// <summary>
        /// Builds the view without assigning controller or the controller-name text. Init still
        /// runs, so the blink timer and the hidden fan and damper animations are set up in either
        /// case.
        /// </summary>
        public DV_HVAC_DDC470_PellaRix_PrecoolingV132()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Shows the controller's name and then keeps the controller. Every setup handler below
        /// reads current values through controller.recent_data, and the power handler refuses to
        /// act while this field is null.
        /// </summary>
        public DV_HVAC_DDC470_PellaRix_PrecoolingV132(Common.Controller ctrl)
        {
            InitializeComponent();

            UpdateTextBlock(this.txtDetailController, ctrl.Name);

            // Stored before Init, although Init itself does not read it.
            controller = ctrl;

            Init();
        }

        /// <summary>
        /// Shared setup for both constructors. It has to run after InitializeComponent because it
        /// reads this.Resources and drives the named animation element ani, and both come from the
        /// loaded XAML.
        /// </summary>
        private void Init()
        {
            // A missing key leaves the field null, and SetHVACStateCall would then assign a null
            // Style to the border.
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            // The timer starts here and runs while the view is loaded, even before any data
            // arrives.
            stopFlickerTimer = new System.Windows.Threading.DispatcherTimer();
            // The handler is attached before Start, so the first tick, one interval later, already
            // has a handler.
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            // Unloaded stops the timer and Loaded starts it again. A view that is removed and
            // shown again therefore resumes blinking, and a view that is not in the tree does not
            // keep touching its labels.
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();

            // Fans and dampers start hidden. UpdateUI shows a damper only when an AO slot is
            // assigned to it, so nothing appears before the first snapshot.
            UpdateAnimation(ani, "ShowEAFan", false);
            UpdateAnimation(ani, "ShowRAFan", false);

            UpdateAnimation(ani, "ShowOADamper", false);
            UpdateAnimation(ani, "ShowRADamper", false);
            UpdateAnimation(ani, "ShowEADamper", false);
            UpdateAnimation(ani, "ShowSADamper", false);
        }

        /// <summary>
        /// Runs on the UI thread once per second. For each label, a set flag makes the label
        /// alternate between Visible and Hidden on each tick, and a cleared flag forces it Hidden.
        /// A label can therefore stay visible for up to one second after its flag drops.
        /// </summary>
        void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (bHaronStop)
            {
                // The toggle reads the label's current state, so the blink phase continues from
                // wherever the label was. A label that ShowControl has hidden starts the blink by
                // becoming visible on the next tick.
                if (txtHaronStop.Visibility == System.Windows.Visibility.Visible)
                    txtHaronStop.Visibility = System.Windows.Visibility.Hidden;
                else
                    txtHaronStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                // Hidden rather than Collapsed, so the label keeps its layout space and
                // surrounding elements do not shift as it blinks.
                txtHaronStop.Visibility = System.Windows.Visibility.Hidden;
            }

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
        /// Decodes one snapshot in a fixed order: AO names and damper visibility, output LEDs, stop
        /// flags, readings, mode borders, warning LEDs, setup texts, equipment animations, sensor
        /// rows and the countdown text. A null or empty array returns at once and leaves the
        /// previous display in place. A buffer shorter than the highest position read throws
        /// IndexOutOfRangeException partway through, and only the fields before that point get
        /// updated.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            short sData;
            ushort unData;
            string strData;
            double dData;
            byte nAOWhich, nAIWhich, nDefineInput, ucData;
            // One flag per damper, indexed 0 = OA, 1 = EA, 2 = RA, 3 = SA. Any AO slot assigned to
            // a damper sets its flag, and the loop after AO4 hides every damper whose flag is
            // still false.
            bool[] valueManager = new bool[4];

            // Code table for AO1: 0–4 are localized function names, 5–8 select the OA, EA, RA or
            // SA damper, and 9 is "Pre". A damper code also reveals that damper and passes the
            // position byte data[34] to it as a string. A code above 9 matches no branch, so the
            // label from the previous call is shown again, or null before the first one.
            nAOWhich = Util.CalAddress.mGetConverterAddrToLowByte(data, 325);
            if (nAOWhich == 0)
            {
                ao1Name = Res2Str("cooling");
            }
            else if (nAOWhich == 1)
            {
                ao1Name = Res2Str("heating");
            }
            else if (nAOWhich == 2)
            {
                ao1Name = Res2Str("humidify");
            }
            else if (nAOWhich == 3)
            {
                ao1Name = Res2Str("temper");
            }
            else if (nAOWhich == 4)
            {
                ao1Name = Res2Str("humi");
            }
            else if (nAOWhich == 5)
            {
                // Example: code 5 makes the OA damper visible, sets its value to data[34] (for
                // instance "60"), and marks valueManager[0] so the loop below does not hide it
                // again.
                ao1Name = "OA";
                UpdateAnimation(ani, "ShowOADamper", true);
                UpdateAnimation(ani, "OADamper", data[34].ToString());

                valueManager[0] = true;
            }
            else if (nAOWhich == 6)
            {
                ao1Name = "EA";
                UpdateAnimation(ani, "ShowEADamper", true);
                UpdateAnimation(ani, "EADamper", data[34].ToString());

                valueManager[1] = true;
            }
            else if (nAOWhich == 7)
            {
                ao1Name = "RA";
                UpdateAnimation(ani, "ShowRADamper", true);
                UpdateAnimation(ani, "RADamper", data[34].ToString());

                valueManager[2] = true;
            }
            else if (nAOWhich == 8)
            {
                ao1Name = "SA";
                UpdateAnimation(ani, "ShowSADamper", true);
                UpdateAnimation(ani, "SADamper", data[34].ToString());

                valueManager[3] = true;
            }
            else if (nAOWhich == 9)
            {
                ao1Name = "Pre";
            }
            
            // The same label goes to the setup row, the animation's AO1Name and the AO1 title.
            // This keeps all three in step with the code just decoded.
            UpdateTextBlock(txtSetupAO1Output, ao1Name);
            UpdateAnimation(ani, "AO1Name", ao1Name);
            UpdateTextBlock(txtAO1Title, ao1Name);

            // AO2 uses the same table, with its damper position at data[36]. If AO1 and AO2 are
            // both assigned to the same damper, AO2's call runs later, so data[36] overwrites the
            // value AO1 set.
            nAOWhich = Util.CalAddress.mGetConverterAddrToLowByte(data, 326);
            if (nAOWhich == 0)
            {
                ao2Name = Res2Str("cooling");
            }
            else if (nAOWhich == 1)
            {
                ao2Name = Res2Str("heating");
            }
            else if (nAOWhich == 2)
            {
                ao2Name = Res2Str("humidify");
            }
            else if (nAOWhich == 3)
            {
                ao2Name = Res2Str("temper");
            }
            else if (nAOWhich == 4)
            {
                ao2Name = Res2Str("humi");
            }
            else if (nAOWhich == 5)
            {
                ao2Name = "OA";
                UpdateAnimation(ani, "ShowOADamper", true);
                UpdateAnimation(ani, "OADamper", data[36].ToString());

                valueManager[0] = true;
            }
            else if (nAOWhich == 6)
            {
                ao2Name = "EA";
                UpdateAnimation(ani, "ShowEADamper", true);
                UpdateAnimation(ani, "EADamper", data[36].ToString());

                valueManager[1] = true;
            }
            else if (nAOWhich == 7)
            {
                ao2Name = "RA";
                UpdateAnimation(ani, "ShowRADamper", true);
                UpdateAnimation(ani, "RADamper", data[36].ToString());

                valueManager[2] = true;
            }
            else if (nAOWhich == 8)
            {
                ao2Name = "SA";
                UpdateAnimation(ani, "ShowSADamper", true);
                UpdateAnimation(ani, "SADamper", data[36].ToString());

                valueManager[3] = true;
            }
            else if (nAOWhich == 9)
            {
                ao2Name = "Pre";
            }
            
            UpdateAnimation(ani, "AO2Name", ao2Name);
            UpdateTextBlock(txtSetupAO2Output, ao2Name);
            UpdateTextBlock(txtAO2Title, ao2Name);

            // AO3 uses the same table with its damper position at data[38]. The position bytes of
            // the four slots sit two positions apart: 34, 36, 38, 40.
            nAOWhich = Util.CalAddress.mGetConverterAddrToLowByte(data, 327);
            if (nAOWhich == 0)
            {
                ao3Name = Res2Str("cooling");
            }
            else if (nAOWhich == 1)
            {
                ao3Name = Res2Str("heating");
            }
            else if (nAOWhich == 2)
            {
                ao3Name = Res2Str("humidify");
            }
            else if (nAOWhich == 3)
            {
                ao3Name = Res2Str("temper");
            }
            else if (nAOWhich == 4)
            {
                ao3Name = Res2Str("humi");
            }
            else if (nAOWhich == 5)
            {
                ao3Name = "OA";
                UpdateAnimation(ani, "ShowOADamper", true);
                UpdateAnimation(ani, "OADamper", data[38].ToString());

                valueManager[0] = true;
            }
            else if (nAOWhich == 6)
            {
                ao3Name = "EA";
                UpdateAnimation(ani, "ShowEADamper", true);
                UpdateAnimation(ani, "EADamper", data[38].ToString());

                valueManager[1] = true;
            }
            else if (nAOWhich == 7)
            {
                ao3Name = "RA";
                UpdateAnimation(ani, "ShowRADamper", true);
                UpdateAnimation(ani, "RADamper", data[38].ToString());

                valueManager[2] = true;
            }
            else if (nAOWhich == 8)
            {
                ao3Name = "SA";
                UpdateAnimation(ani, "ShowSADamper", true);
                UpdateAnimation(ani, "SADamper", data[38].ToString());

                valueManager[3] = true;
            }
            else if (nAOWhich == 9)
            {
                ao3Name = "Pre";
            }
            
            UpdateAnimation(ani, "AO3Name", ao3Name);
            UpdateTextBlock(txtSetupAO3Output, ao3Name);
            UpdateTextBlock(txtAO3Title, ao3Name);

            // AO4 is the last writer. When several slots are assigned to one damper, the position
            // shown comes from the highest-numbered slot, here data[40].
            nAOWhich = Util.CalAddress.mGetConverterAddrToLowByte(data, 328);
            if (nAOWhich == 0)
            {
                ao4Name = Res2Str("cooling");
            }
            else if (nAOWhich == 1)
            {
                ao4Name = Res2Str("heating");
            }
            else if (nAOWhich == 2)
            {
                ao4Name = Res2Str("humidify");
            }
            else if (nAOWhich == 3)
            {
                ao4Name = Res2Str("temper");
            }
            else if (nAOWhich == 4)
            {
                ao4Name = Res2Str("humi");
            }
            else if (nAOWhich == 5)
            {
                ao4Name = "OA";
                UpdateAnimation(ani, "ShowOADamper", true);
                UpdateAnimation(ani, "OADamper", data[40].ToString());

                valueManager[0] = true;
            }
            else if (nAOWhich == 6)
            {
                ao4Name = "EA";
                UpdateAnimation(ani, "ShowEADamper", true);
                UpdateAnimation(ani, "EADamper", data[40].ToString());

                valueManager[1] = true;
            }
            else if (nAOWhich == 7)
            {
                ao4Name = "RA";
                UpdateAnimation(ani, "ShowRADamper", true);
                UpdateAnimation(ani, "RADamper", data[40].ToString());

                valueManager[2] = true;
            }
            else if (nAOWhich == 8)
            {
                ao4Name = "SA";
                UpdateAnimation(ani, "ShowSADamper", true);
                UpdateAnimation(ani, "SADamper", data[40].ToString());

                valueManager[3] = true;
            }
            else if (nAOWhich == 9)
            {
                ao4Name = "Pre";
            }
            
            UpdateAnimation(ani, "AO4Name", ao4Name);
            UpdateTextBlock(txtSetupAO4Output, ao4Name);
            UpdateTextBlock(txtAO4Title, ao4Name);

            // Hides the dampers no slot claimed in this snapshot. Example: AO1 = 5 and AO3 = 8 set
            // flags 0 and 3, so only EA and RA are hidden. Because the flags are rebuilt on each
            // call, a damper disappears as soon as no slot is assigned to it.
            for (int i = 0; i < 4; i++)
            {
                if (!valueManager[i])
                {
                    switch (i)
                    {
                        case 0:
                            UpdateAnimation(ani, "ShowOADamper", false);
                            break;
                        case 1:
                            UpdateAnimation(ani, "ShowEADamper", false);
                            break;
                        case 2:
                            UpdateAnimation(ani, "ShowRADamper", false);
                            break;
                        case 3:
                            UpdateAnimation(ani, "ShowSADamper", false);
                            break;
                        default:
                            break;
                    }
                }
            }

            // Output LEDs come from three consecutive addresses. For each, the position comes from
            // CalAddress.mGetConverterAddressPos and the status byte is read one past it. Each
            // mask picks one bit: here supply fan 1, return fan 2, then solenoid and compressor
            // pairs 4/8, 16/32, 64/128.
            int nPos = CalAddress.mGetConverterAddressPos(207);
            SetLEDForSystem(data[nPos + 1], 1, imgOutputSupplyFan);
            SetLEDForSystem(data[nPos + 1], 2, imgOutputReturnFan);
            SetLEDForSystem(data[nPos + 1], 4, imgOutputSol1);
            SetLEDForSystem(data[nPos + 1], 8, imgOutputComp1);
            SetLEDForSystem(data[nPos + 1], 16, imgOutputSol2);
            SetLEDForSystem(data[nPos + 1], 32, imgOutputComp2);
            SetLEDForSystem(data[nPos + 1], 64, imgOutputSol3);
            SetLEDForSystem(data[nPos + 1], 128, imgOutputComp3);

            // The second byte continues the list: solenoid 4 and compressor 4, five heaters on
            // masks 4 to 64, and humidifier 1 on mask 128.
            nPos = CalAddress.mGetConverterAddressPos(208);
            SetLEDForSystem(data[nPos + 1], 1, imgOutputSol4);
            SetLEDForSystem(data[nPos + 1], 2, imgOutputComp4);
            SetLEDForSystem(data[nPos + 1], 4, imgOutputHeater1);
            SetLEDForSystem(data[nPos + 1], 8, imgOutputHeater2);
            SetLEDForSystem(data[nPos + 1], 16, imgOutputHeater3);
            SetLEDForSystem(data[nPos + 1], 32, imgOutputHeater4);
            SetLEDForSystem(data[nPos + 1], 64, imgOutputHeater5);
            SetLEDForSystem(data[nPos + 1], 128, imgOutputHumi1);

            // Only the low three bits of the third byte drive LEDs: humidifier 2, the variable
            // output and water supply.
            nPos = CalAddress.mGetConverterAddressPos(209);
            SetLEDForSystem(data[nPos + 1], 1, imgOutputHumi2);
            SetLEDForSystem(data[nPos + 1], 2, imgOutputVariable);
            SetLEDForSystem(data[nPos + 1], 4, imgOutputWaterSupply);

            // A stop flag is considered only while its enable byte (data[216] or data[218]) is
            // nonzero. It becomes true when the compared bits are equal. Example: data[28] = 1 and
            // data[187] = 16 make both bits true, so bHaronStop is true. data[28] = 1 with
            // data[187] = 0 makes it false. A zero enable byte always clears the flag.
            bool bSupply, bHARON;
            if (data[216] != 0)
            {
                bSupply = (data[28] & 1) > 0;
                bHARON = (data[187] & 16) > 0;
                if (bSupply == bHARON)
                    bHaronStop = true;
                else
                    bHaronStop = false;
            }
            else
                bHaronStop = false;

            // Same comparison for the remote stop: bit 2 of data[28] against bit 32 of data[187],
            // enabled by data[218].
            if (data[218] != 0)
            {
                bSupply = (data[28] & 2) > 0;
                bHARON = (data[187] & 32) > 0;
                if (bSupply == bHARON)
                    bRemoteStop = true;
                else
                    bRemoteStop = false;
            }
            else
                bRemoteStop = false;

            // Room temperature is a signed 16-bit value in tenths of a degree. Raw 235 shows
            // "23.5℃" and raw -52 shows "-5.2℃". The animation gets the same number without the
            // unit.
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
            dData = sData * 0.1;
            strData = string.Format("{0:F1}℃", dData);
            UpdateTextBlock(curTemper, strData);
            UpdateAnimation(ani, "Temper", string.Format("{0:F1}", dData));

            // Humidity is read unsigned, so it cannot go negative. Raw 455 shows "45.5%".
            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 214);
            dData = unData * 0.1;
            strData = string.Format("{0:F1}%", dData);
            UpdateTextBlock(curHumid, strData);
            UpdateAnimation(ani, "Humi", string.Format("{0:F1}", dData));

            // The four AO outputs are whole percentages with no scaling: raw 73 shows "73%". The
            // same text feeds the animation keys Cooling, Heating, Humidifying and Dehumidifying,
            // in slot order.
            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 215);
            strData = string.Format("{0}%", unData);
            UpdateTextBlock(txtAO1, strData);
            UpdateAnimation(ani, "Cooling", strData);

            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
            strData = string.Format("{0}%", unData);
            UpdateTextBlock(txtAO2, strData);
            UpdateAnimation(ani, "Heating", strData);

            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
            strData = string.Format("{0}%", unData);
            UpdateTextBlock(txtAO3, strData);
            UpdateAnimation(ani, "Humidifying", strData);

            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
            strData = string.Format("{0}%", unData);
            UpdateTextBlock(txtAO4, strData);
            UpdateAnimation(ani, "Dehumidifying", strData);

            // AI1 has a single unit. Its type byte at address 349 is either 0 ("unused") or
            // anything else, which shows the signed tenths as ℃.
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 220);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 349) == 0)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtAI1, strData);

            // AI2 to AI4 choose their unit from their type byte: 1 shows ℃ and 2 shows bar, both
            // in tenths. Raw 35 with type 2 shows "3.5bar".
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 221);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 350) == 0)
                strData = Res2Str("unused");
            else if (Util.CalAddress.mGetConverterAddrToLowByte(data, 350) == 1)
                strData = string.Format("{0:F1}℃", sData * 0.1);
            else if (Util.CalAddress.mGetConverterAddrToLowByte(data, 350) == 2)
                strData = string.Format("{0:F1}bar", sData * 0.1);
            UpdateTextBlock(txtAI2, strData);

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 351) == 0)
                strData = Res2Str("unused");
            else if (Util.CalAddress.mGetConverterAddrToLowByte(data, 351) == 1)
                strData = string.Format("{0:F1}℃", sData * 0.1);
            else if (Util.CalAddress.mGetConverterAddrToLowByte(data, 351) == 2)
                strData = string.Format("{0:F1}bar", sData * 0.1);
            UpdateTextBlock(txtAI3, strData);

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 352) == 0)
                strData = Res2Str("unused");
            else if (Util.CalAddress.mGetConverterAddrToLowByte(data, 352) == 1)
                strData = string.Format("{0:F1}℃", sData * 0.1);
            else if (Util.CalAddress.mGetConverterAddrToLowByte(data, 352) == 2)
                strData = string.Format("{0:F1}bar", sData * 0.1);
            UpdateTextBlock(txtAI4, strData);

            // Current stage counts for dehumidifying, cooling, heating and humidifying, each
            // followed by the localized "step" word, for example "2" plus that word.
            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 226);
            strData = string.Format("{0}{1}", unData, Res2Str("step"));
            UpdateTextBlock(this.txtDehumiStep, strData);

            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 227);
            strData = string.Format("{0}{1}", unData, Res2Str("step"));
            UpdateTextBlock(this.txtCoolingStep, strData);

            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 228);
            strData = string.Format("{0}{1}", unData, Res2Str("step"));
            UpdateTextBlock(this.txtHeatingStep, strData);

            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 229);
            strData = string.Format("{0}{1}", unData, Res2Str("step"));
            UpdateTextBlock(this.txtHumiStep, strData);

            // Outdoor temperature and humidity both depend on sensor flag 353. A zero flag shows
            // "-" instead of a number. The same flag later collapses or shows the outdoor grid
            // row.
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 230);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 353) == 0)
                strData = "-";
            else
                strData = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(curOutdoorTemper, strData);

            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 231);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 353) == 0)
                strData = "-";
            else
                strData = string.Format("{0:F1}%", unData * 0.1);
            UpdateTextBlock(curOutdoorHumi, strData);

            // Exhaust readings follow the same rule with flag 354.
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 232);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 354) == 0)
                strData = "-";
            else
                strData = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(curExhaustTemper, strData);

            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 233);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 354) == 0)
                strData = "-";
            else
                strData = string.Format("{0:F1}%", unData * 0.1);
            UpdateTextBlock(curExhaustHumi, strData);

            // Mixed-air readings follow the same rule with flag 355. As with the other two, the
            // humidity reading is unsigned.
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 234);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 355) == 0)
                strData = "-";
            else
                strData = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(curMixedTemper, strData);

            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 235);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 355) == 0)
                strData = "-";
            else
                strData = string.Format("{0:F1}%", unData * 0.1);
            UpdateTextBlock(curMixedHumi, strData);

            // The five proportion outputs are whole percentages with no scaling.
            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 236);
            UpdateTextBlock(this.txtCoolingProportion, string.Format("{0}%", unData));

            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 237);
            UpdateTextBlock(this.txtHeatingProportion, string.Format("{0}%", unData));

            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 238);
            UpdateTextBlock(this.txtHumiProportion, string.Format("{0}%", unData));

            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 239);
            UpdateTextBlock(this.txtDehumiProportion, string.Format("{0}%", unData));

            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 240);
            UpdateTextBlock(this.txtPreHeatingProportion, string.Format("{0}%", unData));

            // Pre-conditioning temperature in signed tenths. Unlike the outdoor, exhaust and mixed
            // readings, it is not hidden by a sensor flag.
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 241);
            strData = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(curPreTemp, strData);

            // The power image receives the low byte of address 244 together with mask 1. The same
            // bit 0 appears in btnSchedule_Click's running check and in the value imgPower_MouseUp
            // passes on.
            ucData = Util.CalAddress.mGetConverterAddrToLowByte(data, 244);
            SetImagePowerButton(imgPower, ucData, 1);

            // Mode bits from the full 16-bit word at address 244. Example: raw 2054 (0x0806) has
            // bits 2, 4 and 2048 set, so the cooling, heating and pre-heating borders turn on and
            // the others turn off.
            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 244);
            if ((unData & 2) > 0)
                SetHVACState(bdCooing, true);
            else
                SetHVACState(bdCooing, false);

            if ((unData & 4) > 0)
                SetHVACState(bdHeating, true);
            else
                SetHVACState(bdHeating, false);

            if ((unData & 8) > 0)
                SetHVACState(bdHumid, true);
            else
                SetHVACState(bdHumid, false);

            if ((unData & 16) > 0)
                SetHVACState(bdDehumid, true);
            else
                SetHVACState(bdDehumid, false);

            // Pre-heating and pre-cooling use bits 11 and 12 (2048 and 4096). They live in the
            // high byte, which is why the whole word is read instead of the low byte used for the
            // power image.
            if ((unData & 2048) > 0)
                SetHVACState(bdPreHeating, true);
            else
                SetHVACState(bdPreHeating, false);

            if ((unData & 4096) > 0)
                SetHVACState(bdPreCooing, true);
            else
                SetHVACState(bdPreCooing, false);

            // Warning LEDs come from the low and high bytes of address 245, then of 246. The masks
            // in each group match one-to-one with the calls in InitializeUI, which clear the same
            // images with a zero value.
            ucData = Util.CalAddress.mGetConverterAddrToLowByte(data, 245);
            SetLEDForWarning(ucData, 1, imgWarnSupplyFan);
            SetLEDForWarning(ucData, 2, imgWarnReturnFan);
            SetLEDForWarning(ucData, 16, imgWarnAI1Sensor);
            SetLEDForWarning(ucData, 32, imgWarnAI2Sensor);
            SetLEDForWarning(ucData, 64, imgWarnAI3Sensor);
            SetLEDForWarning(ucData, 128, imgWarnAI4Sensor);
            ucData = Util.CalAddress.mGetConverterAddrToHighByte(data, 245);
            SetLEDForWarning(ucData, 1, imgWarnTemperSensor);
            SetLEDForWarning(ucData, 2, imgWarnHumiSensor);
            SetLEDForWarning(ucData, 4, imgWarnComp1);
            SetLEDForWarning(ucData, 8, imgWarnComp2);
            SetLEDForWarning(ucData, 16, imgWarnComp3);
            SetLEDForWarning(ucData, 32, imgWarnComp4);
            SetLEDForWarning(ucData, 64, imgWarnHeater);
            SetLEDForWarning(ucData, 128, imgWarnHumidifier);

            ucData = Util.CalAddress.mGetConverterAddrToLowByte(data, 246);
            SetLEDForWarning(ucData, 1, imgWarnWaterLeak);
            SetLEDForWarning(ucData, 2, imgWarnWaterLevelBarConnect);
            SetLEDForWarning(ucData, 4, imgWarnLowWaterLevel);
            SetLEDForWarning(ucData, 8, imgWarnLowTemper);
            SetLEDForWarning(ucData, 16, imgWarnHighTemper);
            SetLEDForWarning(ucData, 32, imgWarnLowHumi);
            SetLEDForWarning(ucData, 64, imgWarnHighHumi);
            SetLEDForWarning(ucData, 128, imgWarnWaterSupply);
            ucData = Util.CalAddress.mGetConverterAddrToHighByte(data, 246);
            SetLEDForWarning(ucData, 1, imgWarnDifferentailPressure);
            SetLEDForWarning(ucData, 4, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(ucData, 8, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(ucData, 16, imgWarnExhaustTemperSensor);
            SetLEDForWarning(ucData, 32, imgWarnExhaustHumiSensor);
            SetLEDForWarning(ucData, 64, imgWarnMixedTemperSensor);
            SetLEDForWarning(ucData, 128, imgWarnMixedHumiSensor);

            // Delay settings in seconds. A zero value means the feature is off and shows "unused";
            // raw 30 shows "30" followed by the localized seconds word.
            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 248);
            if (unData == 0)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0}{1}", unData, Res2Str("sec"));
            UpdateTextBlock(txtSetupPowerReturn, strData);

            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 249);
            if (unData == 0)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0}{1}", unData, Res2Str("sec"));
            UpdateTextBlock(txtSetupStopDelay, strData);

            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 250);
            if (unData == 0)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0}{1}", unData, Res2Str("sec"));
            UpdateTextBlock(txtSetupCoolingDelay, strData);

            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 251);
            if (unData == 0)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0}{1}", unData, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingDelay, strData);

            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 252);
            if (unData == 0)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0}{1}", unData, Res2Str("sec"));
            UpdateTextBlock(txtSetupHumidDelay, strData);

            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 253);
            if (unData == 0)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0}{1}", unData, Res2Str("sec"));
            UpdateTextBlock(txtSetupPumpDown, strData);

            // Temperature alarms use raw -201 to mean "unused". That is -20.1℃, just below the
            // -20.0 lower limit their handlers accept. Any other value shows as signed tenths in
            // ℃.
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 254);
            if (sData == -201)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtSetupHighTempAlarm, strData);

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            if (sData == -201)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtSetupLowTempAlarm, strData);

            // Humidity alarms use -1 to mean "unused", which is -0.1% and just below the accepted
            // 0.0 minimum. Any other value shows as tenths of a percent.
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            if(sData == -1)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0:F1}%", sData * 0.1);
            UpdateTextBlock(txtSetupHighHumidAlarm, strData);

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 257);
            if(sData == -1)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0:F1}%", sData * 0.1);
            UpdateTextBlock(txtSetuplowHumidAlarm, strData);

            // Dehumidify stop temperature and the main temperature setpoint are signed tenths.
            // Their handlers write them with a factor of 10, so entering 23.5 corresponds to raw
            // 235.
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 258);
            UpdateTextBlock(txtSetupDeHumidStopTemp, string.Format("{0:F1}℃", sData * 0.1));

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 259);
            UpdateTextBlock(this.txtSetupTemper, string.Format("{0:F1}℃", sData * 0.1));

            // The humidity setpoint is read unsigned, matching its 0.0–100.0 range.
            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 260);
            UpdateTextBlock(this.txtSetupHumid, string.Format("{0:F1}%", unData * 0.1));

            // The deviations use only the low byte, in tenths. Raw 15 shows "1.5℃". The 0.1–9.9
            // range in their handlers corresponds to raw 1–99, which fits in one byte.
            unData = Util.CalAddress.mGetConverterAddrToLowByte(data, 261);
            UpdateTextBlock(this.txtSetupCoolingDeviation, string.Format("{0:F1}℃", unData * 0.1));

            unData = Util.CalAddress.mGetConverterAddrToLowByte(data, 262);
            UpdateTextBlock(this.txtSetupHeatingDeviation, string.Format("{0:F1}℃", unData * 0.1));

            unData = Util.CalAddress.mGetConverterAddrToLowByte(data, 263);
            UpdateTextBlock(this.txtSetupHumidifyDeviation, string.Format("{0:F1}%", unData * 0.1));

            unData = Util.CalAddress.mGetConverterAddrToLowByte(data, 264);
            UpdateTextBlock(this.txtSetupDehumidifyDeviation, string.Format("{0:F1}%", unData * 0.1));

            // Cooling step codes: 0 is unused, 1–4 are stage counts, 5 is direct proportional and
            // 6 is inverse proportional. Anything else shows the literal "unknown". The raw code
            // is also passed to the animation, which receives it even when the text says
            // "unknown".
            ucData = Util.CalAddress.mGetConverterAddrToLowByte(data, 265);
            UpdateAnimation(ani, "CoolingStep", ucData.ToString());
            if (ucData == 0)
                strData = Res2Str("unused");
            else if (ucData > 0 && ucData < 5)
                strData = string.Format("{0}{1}", ucData, Res2Str("step"));
            else if (ucData == 5)
                strData = Res2Str("direct_prop");
            else if (ucData == 6)
                strData = Res2Str("inverse_prop");
            else
                strData = "unknown";
            UpdateTextBlock(this.txtSetupCoolingStep, strData);

            // Dehumidify method: 0 unused, 1 by cooling, 2 by heating. btnSetupDehumidStep_Click
            // reads the same setting to decide how many stages to offer.
            ucData = Util.CalAddress.mGetConverterAddrToLowByte(data, 266);
            if (ucData == 0)
                strData = Res2Str("unused");
            else if (ucData == 1)
                strData = Res2Str("cooling");
            else if (ucData == 2)
                strData = Res2Str("heating");
            else
                strData = "unknown";
            UpdateTextBlock(this.txtSetupDehumidAlternation, strData);

            // Heating allows one more stage than cooling: 1–5 are stage counts, 6 direct and 7
            // inverse proportional. Both sets of codes match the dialog lists in the matching
            // handlers.
            ucData = Util.CalAddress.mGetConverterAddrToLowByte(data, 267);
            UpdateAnimation(ani, "HeatingStep", ucData.ToString());
            if (ucData == 0)
                strData = Res2Str("unused");
            else if (ucData > 0 && ucData < 6)
                strData = string.Format("{0}{1}", ucData, Res2Str("step"));
            else if (ucData == 6)
                strData = Res2Str("direct_prop");
            else if (ucData == 7)
                strData = Res2Str("inverse_prop");
            else
                strData = "unknown";
            UpdateTextBlock(this.txtSetupHeatingStep, strData);

            // Humidify step codes: 1–2 are stages, 3 and 4 are proportional modes. Each case also
            // turns on the humidifier animations the mode uses.
            ucData = Util.CalAddress.mGetConverterAddrToLowByte(data, 268);
            UpdateAnimation(ani, "HumiStep", ucData.ToString());
            if (ucData == 0)
            {
                strData = Res2Str("unused");
                // Code 0 turns off only Humidifier2. No branch here turns Humidifier1 off.
                UpdateAnimation(ani, "Humidifier2", false);
            }
            else if (ucData > 0 && ucData < 3)
            {
                strData = string.Format("{0}{1}", ucData, Res2Str("step"));
                // The animation key is built from the code. Code 2 produces "Humidifier2" and code
                // 1 produces "Humidifier1".
                UpdateAnimation(ani, "Humidifier" + ucData.ToString(), true);
            }
            else if (ucData == 3)
            {
                strData = Res2Str("direct_prop");
                UpdateAnimation(ani, "Humidifier1", true);
            }
            else if (ucData == 4)
            {
                strData = Res2Str("inverse_prop");
                UpdateAnimation(ani, "Humidifier1", true);
            }
            else
            {
                strData = "unknown";
            }
            UpdateTextBlock(this.txtSetupHumidStep, strData);

            // Code 0 shows "unused" and code 1 shows "used".
            ucData = Util.CalAddress.mGetConverterAddrToLowByte(data, 269);
            if (ucData == 0)
                strData = Res2Str("unused");
            else if (ucData == 1)
                strData = Res2Str("used");
            UpdateTextBlock(this.txtSetupCoolingHumid, strData);

            // Alarm delay times are single bytes, so raw values run 0–255 seconds, with 0 meaning
            // unused. The handlers limit new values to 1–250.
            ucData = Util.CalAddress.mGetConverterAddrToLowByte(data, 294);
            if (ucData == 0)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0}{1}", ucData, Res2Str("sec"));
            UpdateTextBlock(txtSetupSFAlarm, strData);

            ucData = Util.CalAddress.mGetConverterAddrToLowByte(data, 295);
            if (ucData == 0)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0}{1}", ucData, Res2Str("sec"));
            UpdateTextBlock(txtSetupRFAlarm, strData);

            ucData = Util.CalAddress.mGetConverterAddrToLowByte(data, 296);
            if (ucData == 0)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0}{1}", ucData, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompAlarm, strData);

            ucData = Util.CalAddress.mGetConverterAddrToLowByte(data, 300);
            if (ucData == 0)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0}{1}", ucData, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingAlarm, strData);

            ucData = Util.CalAddress.mGetConverterAddrToLowByte(data, 301);
            if(ucData == 0)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0}{1}", ucData, Res2Str("sec"));
            UpdateTextBlock(txtSetupHumidAlarm, strData);

            ucData = Util.CalAddress.mGetConverterAddrToLowByte(data, 302);
            if (ucData == 0)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0}{1}", ucData, Res2Str("sec"));
            UpdateTextBlock(txtSetupLeakAlarm, strData);

            ucData = Util.CalAddress.mGetConverterAddrToLowByte(data, 303);
            if (ucData == 0)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0}{1}", ucData, Res2Str("sec"));
            UpdateTextBlock(txtSetupDPAlarm, strData);

            ucData = Util.CalAddress.mGetConverterAddrToLowByte(data, 304);
            if (ucData == 0)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0}{1}", ucData, Res2Str("sec"));
            UpdateTextBlock(txtSetupWaterLevelAlarm, strData);

            ucData = Util.CalAddress.mGetConverterAddrToLowByte(data, 306);
            if (ucData == 0)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0}{1}", ucData, Res2Str("sec"));
            UpdateTextBlock(txtSetupHalonAlarm, strData);

            ucData = Util.CalAddress.mGetConverterAddrToLowByte(data, 307);
            if (ucData == 0)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0}{1}", ucData, Res2Str("sec"));
            UpdateTextBlock(txtSetupRemoteAlarm, strData);

            // Room sensor corrections are signed tenths. Raw -15 shows "-1.5℃", within the ±20.0
            // range the matching handlers accept.
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 312);
            UpdateTextBlock(txtSetupTempCorrection, string.Format("{0:F1}℃", sData * 0.1));

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 313);
            UpdateTextBlock(txtSetupHumidCorrection, string.Format("{0:F1}%", sData * 0.1));

            // Accumulated run hours for each compressor, heater and humidifier. These are unsigned
            // 16-bit values, so the display tops out at 65535 hours.
            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 314);
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", unData, Res2Str("hours")));

            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 315);
            UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", unData, Res2Str("hours")));

            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 316);
            UpdateTextBlock(txtComp3AccumTime, string.Format("{0}{1}", unData, Res2Str("hours")));

            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 317);
            UpdateTextBlock(txtComp4AccumTime, string.Format("{0}{1}", unData, Res2Str("hours")));

            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 318);
            UpdateTextBlock(txtHeating1AccumTime, string.Format("{0}{1}", unData, Res2Str("hours")));

            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 319);
            UpdateTextBlock(txtHeating2AccumTime, string.Format("{0}{1}", unData, Res2Str("hours")));

            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 320);
            UpdateTextBlock(txtHeating3AccumTime, string.Format("{0}{1}", unData, Res2Str("hours")));

            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 321);
            UpdateTextBlock(txtHeating4AccumTime, string.Format("{0}{1}", unData, Res2Str("hours")));

            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 322);
            UpdateTextBlock(txtHeating5AccumTime, string.Format("{0}{1}", unData, Res2Str("hours")));

            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 323);
            UpdateTextBlock(txtHumi1AccumTime, string.Format("{0}{1}", unData, Res2Str("hours")));

            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 324);
            UpdateTextBlock(txtHumi2AccumTime, string.Format("{0}{1}", unData, Res2Str("hours")));

            // Equipment animations use the low bytes of addresses 207–209. The masks here (1, 8,
            // 32, 128) are the supply-fan and compressor 1–3 masks used for the LEDs above.
            ucData = Util.CalAddress.mGetConverterAddrToLowByte(data, 207);
            if ((ucData & 1) > 0)
                UpdateAnimation(ani, "SAFan", true);
            else
                UpdateAnimation(ani, "SAFan", false);

            if ((ucData & 8) > 0)
                UpdateAnimation(ani, "Cooling1", true);
            else
                UpdateAnimation(ani, "Cooling1", false);

            if ((ucData & 32) > 0)
                UpdateAnimation(ani, "Cooling2", true);
            else
                UpdateAnimation(ani, "Cooling2", false);

            if ((ucData & 128) > 0)
                UpdateAnimation(ani, "Cooling3", true);
            else
                UpdateAnimation(ani, "Cooling3", false);

            // Compressor 4 is mask 2 of the second byte, heaters 1–5 are masks 4 to 64, and
            // humidifier 1 steam is mask 128. These match the LED assignments for the same
            // address.
            ucData = Util.CalAddress.mGetConverterAddrToLowByte(data, 208);
            if ((ucData & 2) > 0)
                UpdateAnimation(ani, "Cooling4", true);
            else
                UpdateAnimation(ani, "Cooling4", false);

            if ((ucData & 4) > 0)
                UpdateAnimation(ani, "Heating1", true);
            else
                UpdateAnimation(ani, "Heating1", false);

            if ((ucData & 8) > 0)
                UpdateAnimation(ani, "Heating2", true);
            else
                UpdateAnimation(ani, "Heating2", false);

            if ((ucData & 16) > 0)
                UpdateAnimation(ani, "Heating3", true);
            else
                UpdateAnimation(ani, "Heating3", false);

            if ((ucData & 32) > 0)
                UpdateAnimation(ani, "Heating4", true);
            else
                UpdateAnimation(ani, "Heating4", false);

            if ((ucData & 64) > 0)
                UpdateAnimation(ani, "Heating5", true);
            else
                UpdateAnimation(ani, "Heating5", false);

            if ((ucData & 128) > 0)
                UpdateAnimation(ani, "Steam1", true);
            else
                UpdateAnimation(ani, "Steam1", false);

            // Only bit 1 of the third byte is animated, as steam for humidifier 2.
            ucData = Util.CalAddress.mGetConverterAddrToLowByte(data, 209);
            if ((ucData & 1) > 0)
                UpdateAnimation(ani, "Steam2", true);
            else
                UpdateAnimation(ani, "Steam2", false);

            // AO corrections are signed whole percentages with no scaling. Raw -10 shows "-10%",
            // within the -50 to 50 range their handlers accept.
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 329);
            UpdateTextBlock(txtSetupAO1Correction, string.Format("{0}%", sData));

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 330);
            UpdateTextBlock(txtSetupAO2Correction, string.Format("{0}%", sData));

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 331);
            UpdateTextBlock(txtSetupAO3Correction, string.Format("{0}%", sData));

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 332);
            UpdateTextBlock(txtSetupAO4Correction, string.Format("{0}%", sData));

            // Control limits are signed tenths in ℃ or %. Their handlers accept -50.0 to 100.0 for
            // temperature and 0.0 to 100.0 for humidity.
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 333);
            UpdateTextBlock(txtSetupTempLowerLimit, string.Format("{0:F1}℃", sData * 0.1));

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 334);
            UpdateTextBlock(txtSetupTempUpperLimit, string.Format("{0:F1}℃", sData * 0.1));

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 335);
            UpdateTextBlock(txtSetupHumidLowerLimit, string.Format("{0:F1}%", sData * 0.1));

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 336);
            UpdateTextBlock(txtSetupHumidUpperLimit, string.Format("{0:F1}%", sData * 0.1));

            // The DO18 function code (0, 1 or 2) appears both in the status area and in the setup
            // row.
            ucData = Util.CalAddress.mGetConverterAddrToLowByte(data, 337);
            if (ucData == 0)
                strData = Res2Str("wl");
            else if (ucData == 1)
                strData = Res2Str("dehumi");
            else if (ucData == 2)
                strData = Res2Str("damper");
            UpdateTextBlock(txtVariable, strData);
            UpdateTextBlock(txtSetupDO18Output, strData);

            // Stage alternation for cooling, heating and humidifying: 0 is sequential switching
            // and any nonzero value is shown as integral shift.
            ucData = Util.CalAddress.mGetConverterAddrToLowByte(data, 339);
            if (ucData == 0)
                strData = Res2Str("sequencial_switching");
            else
                strData = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupCoolingAlternation, strData);

            ucData = Util.CalAddress.mGetConverterAddrToLowByte(data, 340);
            if (ucData == 0)
                strData = Res2Str("sequencial_switching");
            else
                strData = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHeatingAlternation, strData);

            ucData = Util.CalAddress.mGetConverterAddrToLowByte(data, 341);
            if (ucData == 0)
                strData = Res2Str("sequencial_switching");
            else
                strData = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHumidAlternation, strData);

            // Manual damper positions are whole percentages from the low byte. The damper handlers
            // read the same values back through recent_data.
            ucData = Util.CalAddress.mGetConverterAddrToLowByte(data, 345);
            UpdateTextBlock(txtSetupOADamper, string.Format("{0}%", ucData));

            ucData = Util.CalAddress.mGetConverterAddrToLowByte(data, 346);
            UpdateTextBlock(txtSetupRADamper, string.Format("{0}%", ucData));

            ucData = Util.CalAddress.mGetConverterAddrToLowByte(data, 347);
            UpdateTextBlock(txtSetupEADamper, string.Format("{0}%", ucData));

            ucData = Util.CalAddress.mGetConverterAddrToLowByte(data, 348);
            UpdateTextBlock(txtSetupSADamper, string.Format("{0}%", ucData));

            // Setup text for each AI type code. These are the same codes that chose ℃ or bar for
            // the readings earlier in this method.
            nAIWhich = Util.CalAddress.mGetConverterAddrToLowByte(data, 349);
            if (nAIWhich == 0)
                strData = Res2Str("unused");
            else if (nAIWhich == 1)
                strData = Res2Str("used");
            UpdateTextBlock(txtSetupAI1Input, strData);

            nAIWhich = Util.CalAddress.mGetConverterAddrToLowByte(data, 350);
            if (nAIWhich == 0)
                strData = Res2Str("unused");
            else if (nAIWhich == 1)
                strData = Res2Str("temper_sensor");
            else if (nAIWhich == 2)
                strData = Res2Str("pressure_sensor");
            UpdateTextBlock(txtSetupAI2Input, strData);

            nAIWhich = Util.CalAddress.mGetConverterAddrToLowByte(data, 351);
            if (nAIWhich == 0)
                strData = Res2Str("unused");
            else if (nAIWhich == 1)
                strData = Res2Str("temper_sensor");
            else if (nAIWhich == 2)
                strData = Res2Str("pressure_sensor");
            UpdateTextBlock(txtSetupAI3Input, strData);

            nAIWhich = Util.CalAddress.mGetConverterAddrToLowByte(data, 352);
            if (nAIWhich == 0)
                strData = Res2Str("unused");
            else if (nAIWhich == 1)
                strData = Res2Str("temper_sensor");
            else if (nAIWhich == 2)
                strData = Res2Str("pressure_sensor");
            UpdateTextBlock(txtSetupAI4Input, strData);

            //AI1을 사용하지 않을 경우 Precooling 표시를 지운다.
            nDefineInput = Util.CalAddress.mGetConverterAddrToLowByte(data, 349);
            // Only codes 0 and 1 change the row. Any other value leaves the Pre row at its
            // previous height.
            if (nDefineInput == 0)
            {
                ShowGridRow(rdefPre, false);
            }
            else if (nDefineInput == 1)
            {
                ShowGridRow(rdefPre, true);
            }

            // The sensor flag drives both the setup text and the row height, so a disabled
            // sensor's readings row collapses to zero height.
            nDefineInput = Util.CalAddress.mGetConverterAddrToLowByte(data, 353);
            if (nDefineInput == 0)
            {
                strData = Res2Str("unused");
                ShowGridRow(rdefOA, false);
            }
            else if (nDefineInput == 1)
            {
                strData = Res2Str("used");
                ShowGridRow(rdefOA, true);
            }
            UpdateTextBlock(txtSetupOutdoorSensor, strData);

            nDefineInput = Util.CalAddress.mGetConverterAddrToLowByte(data, 354);
            if (nDefineInput == 0)
            {
                strData = Res2Str("unused");
                ShowGridRow(rdefEA, false);
            }
            else if (nDefineInput == 1)
            {
                strData = Res2Str("used");
                ShowGridRow(rdefEA, true);
            }
            UpdateTextBlock(txtSetupExhaustSensor, strData);

            nDefineInput = Util.CalAddress.mGetConverterAddrToLowByte(data, 355);
            if (nDefineInput == 0)
            {
                strData = Res2Str("unused");
                ShowGridRow(rdefMA, false);
            }
            else if (nDefineInput == 1)
            {
                strData = Res2Str("used");
                ShowGridRow(rdefMA, true);
            }
            UpdateTextBlock(txtSetupMixSensor, strData);

            // Corrections for the outdoor, exhaust and mixed sensors, all in signed tenths with a
            // ±20.0 range in their handlers.
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 356);
            UpdateTextBlock(txtSetupOutdoorTempCorrection, string.Format("{0:F1}℃", sData * 0.1));

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 357);
            UpdateTextBlock(txtSetupOutdoorHumidCorrection, string.Format("{0:F1}%", sData * 0.1));

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 358);
            UpdateTextBlock(txtSetupExhaustTempCorrection, string.Format("{0:F1}℃", sData * 0.1));

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 359);
            UpdateTextBlock(txtSetupExhaustHumidCorrection, string.Format("{0:F1}%", sData * 0.1));

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 360);
            UpdateTextBlock(txtSetupMixTempCorrection, string.Format("{0:F1}℃", sData * 0.1));

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 361);
            UpdateTextBlock(txtSetupMixHumidCorrection, string.Format("{0:F1}%", sData * 0.1));

            // Outdoor-air setpoint and deviations in signed tenths. btnSetupOATemper_Click limits
            // the setpoint to -30.0 to 70.0, and the deviations are limited to 0.1 to 9.9.
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 365);
            UpdateTextBlock(txtSetupOATemper, string.Format("{0:F1}℃", sData * 0.1));

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 366);
            UpdateTextBlock(txtSetupOACoolingDeviation, string.Format("{0:F1}℃", sData * 0.1));

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 367);
            UpdateTextBlock(txtSetupOAHeatingDeviation, string.Format("{0:F1}℃", sData * 0.1));

            // Pre-cooler stage codes 0–3 map to their own texts. Any value of 4 or more falls
            // through to the last branch and shows the step4_3 text.
            unData = CalAddress.mGetConverterAddrToUInt16(data, 368);
            if (unData == 0)
                strData = Res2Str("unused");
            else if (unData == 1)
                strData = Res2Str("step1_3");
            else if (unData == 2)
                strData = Res2Str("step2_3");
            else if (unData == 3)
                strData = Res2Str("step3_3");
            else
                strData = Res2Str("step4_3");
            UpdateTextBlock(txtSetupPreCooler, strData);

            // The pre-cooler delay is read as one byte (0–255 seconds), while the damper delay
            // below is read as a 16-bit word.
            ucData = CalAddress.mGetConverterAddrToLowByte(data, 369);
            if (ucData == 0)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0}{1}", ucData, Res2Str("sec"));
            UpdateTextBlock(txtSetupPreColloerDelay, strData);

            unData = CalAddress.mGetConverterAddrToUInt16(data, 370);
            if (unData == 0)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0}{1}", unData, Res2Str("sec"));
            UpdateTextBlock(txtSetupDamperDelay, strData);

            // Control sensor source: 0 shows the localized text for the key "STH-CR5N" and 1 shows
            // the text for "AI".
            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 371);
            if (unData == 0)
                strData = Res2Str("STH-CR5N");
            else if (unData == 1)
                strData = Res2Str("AI");
            UpdateTextBlock(txtSetupControlCensor, strData);

            // Pre-conditioning outdoor calibration in signed tenths, limited to ±20.0 by its
            // handler.
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 372);
            UpdateTextBlock(txtSetupPreOACal, string.Format("{0:F1}℃", sData * 0.1));

            // Calibration offsets for AI2 to AI4 are read from addresses 373–375 as signed tenths
            // and shown in ℃.
            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 373);
            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 350);
            if (unData == 2)
            {
                UpdateTextBlock(txtSetupAI2Cal, string.Format("{0:F1}℃", sData * 0.1));
            }
            else
            {
                UpdateTextBlock(txtSetupAI2Cal, string.Format("{0:F1}℃", sData * 0.1));
            }

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 374);
            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 351);
            if (unData == 2)
            {
                UpdateTextBlock(txtSetupAI3Cal, string.Format("{0:F1}℃", sData * 0.1));
            }
            else
            {
                UpdateTextBlock(txtSetupAI3Cal, string.Format("{0:F1}℃", sData * 0.1));
            }

            sData = Util.CalAddress.mGetConverterAddrToInt16(data, 375);
            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 352);
            if (unData == 2)
            {
                UpdateTextBlock(txtSetupAI4Cal, string.Format("{0:F1}℃", sData * 0.1));
            }
            else
            {
                UpdateTextBlock(txtSetupAI4Cal, string.Format("{0:F1}℃", sData * 0.1));
            }

            // Only one countdown is shown, and the stop-delay remaining time takes priority.
            // Example: 376 = 0 and 377 = 12 shows the outage-recovery text with 12 seconds. When
            // both are zero the text is cleared.
            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 376);
            if (unData > 0)
                UpdateTextBlock(txtDelay, string.Format("{0} : {1}{2}",Res2Str("remain_time_stop_delay"),  unData, Res2Str("sec")));
            else
            {
                unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 377);
                if (unData > 0)
                    UpdateTextBlock(
                        txtDelay, string.Format("{0} : {1}{2}", Res2Str("remain_time_outage_recovery"), 
                        unData, Res2Str("sec")));
                else
                    UpdateTextBlock(txtDelay, "");
            }
            
            // Fan rate is a whole percentage, written back with a factor of 1 and a 0–100 range.
            unData = Util.CalAddress.mGetConverterAddrToUInt16(data, 380);
            UpdateTextBlock(this.txtSetupFanRate, string.Format("{0}%", unData));
        }

        /// <summary>
        /// Sets the row height directly when called on the row's own dispatcher thread. Otherwise
        /// it queues the change there, so it is safe to call whichever thread UpdateUI runs on.
        /// </summary>
        private void ShowGridRow(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowGridRowCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowGridRowDelegate(ShowGridRowCall), rdef, bShow);
        }

        private delegate void ShowGridRowDelegate(RowDefinition rdef, bool b);
        /// <summary>
        /// A height of 45 shows the row and 0 collapses it, so its contents take no space while the
        /// sensor is disabled.
        /// </summary>
        private void ShowGridRowCall(RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(45.0);
            else
                rdef.Height = new GridLength(0.0);
        }

        /// <summary>
        /// Always goes through BeginInvoke, even on the UI thread. The style change therefore runs
        /// after the current work on that thread, in the order the calls were queued.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }

        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        /// <summary>
        /// Swaps the whole Style, so everything that differs between the on and off looks comes
        /// from the two resource styles.
        /// </summary>
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }

        /// <summary>
        /// Arguments are: title, current text, unit, register address, scale, range text, minimum
        /// and maximum. The scale of 10 matches the ×0.1 UpdateUI applies at address 259, so 23.5℃
        /// corresponds to raw 235.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 259, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 260, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // The deviation handlers all allow 0.1 to 9.9 with a scale of 10, which is raw 1 to
            // 99. That fits the single byte UpdateUI reads for them.
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 261, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 262, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 263, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 264, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        /// <summary>
        /// The damper handlers build the current text from recent_data rather than the text block.
        /// Like most handlers here, the recent_data index is the register address minus 200 (345 →
        /// 145), and the scale is 1 because the value is a whole percentage.
        /// </summary>
        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                Res2Str("oa_damper"), string.Format("{0}%", controller.recent_data[144 + 1]),
                "%", 345, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                Res2Str("ea_damper"), string.Format("{0}%", controller.recent_data[146 + 1]),
                "%", 347, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                Res2Str("ra_damper"), string.Format("{0}%", controller.recent_data[145 + 1]),
                "%", 346, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                Res2Str("sa_damper"), string.Format("{0}%", controller.recent_data[147 + 1]),
                "%", 348, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// The extra arguments offer a sentinel choice: true enables it, 0 is the raw value stored
        /// for "unused", and the final boolean tells the dialog whether the stored value currently
        /// equals that sentinel. Real values are limited to 1–250 seconds.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"),                
                248, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"),
                249, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("after_cooler_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"),
                250, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"),
                251, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("humi_delay"), txtSetupHumidDelay.Text, Res2Str("sec"),
                252, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"),
                253, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        /// <summary>
        /// The dehumidify stop temperature allows -20.0 to 90.0℃ with a scale of 10, matching the
        /// signed tenths UpdateUI shows at address 258.
        /// </summary>
        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("dehumi_stop_temper"), txtSetupDeHumidStopTemp.Text, "℃", 258, 10, Range2Str("-20.0~90.0", "℃"), -20, 90);
        }

        /// <summary>
        /// List handlers pass the code-to-text pairs, the current code from recent_data and the
        /// target address. The codes here match UpdateUI's decoding of address 265 exactly, so a
        /// change to one list needs the same change in that decoder.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {            
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("step3"));
            list.Add(4, Res2Str("step4"));
            list.Add(5, Res2Str("direct_prop"));
            list.Add(6, Res2Str("inverse_prop"));

            // This overload passes the clicked button as the first argument where most list
            // handlers pass a localized title.
            SetupControllerListValue(sender, controller.recent_data[65],
                265, true, list);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("step3"));
            list.Add(4, Res2Str("step4"));
            list.Add(5, Res2Str("step5"));
            list.Add(6, Res2Str("direct_prop"));
            list.Add(7, Res2Str("inverse_prop"));

            SetupControllerListValue(sender, controller.recent_data[67],
                267, true, list);
        }

        /// <summary>
        /// Codes 0–4 match the humidify step decoding at address 268, including the humidifier
        /// animations chosen for each code.
        /// </summary>
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("direct_prop"));
            list.Add(4, Res2Str("inverse_prop"));

            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[68],
                268, true, list);
        }

        /// <summary>
        /// The three alternation dialogs offer codes 0 and 1 only, but UpdateUI shows any nonzero
        /// value as integral shift.
        /// </summary>
        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("sequencial_switching"));
            list.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[139],
                339, true, list);
        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("sequencial_switching"));
            list.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[140],
                340, true, list);
        }

        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("sequencial_switching"));
            list.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("humidify_shift"), controller.recent_data[141],
                341, true, list);
        }

        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("cooling"));
            list.Add(2, Res2Str("heating"));

            SetupControllerListValue(Res2Str("dehumi_type"), controller.recent_data[66],
                266, true, list);
        }

        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("set_humi_in_cooling"), controller.recent_data[69],
                269, true, list);
        }

        /// <summary>
        /// The title is the literal "DO18". The three codes match the text UpdateUI puts in both
        /// the txtVariable and txtSetupDO18Output rows.
        /// </summary>
        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("wl"));
            list.Add(1, Res2Str("dehumi"));
            list.Add(2, Res2Str("damper"));

            SetupControllerListValue(
                "DO18", controller.recent_data[137],
                337, true, list);
        }

        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("sf_alarm_time"), txtSetupSFAlarm.Text, Res2Str("sec"),
                294, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[94] == 0);
        }

        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("rf_alarm_time"), txtSetupRFAlarm.Text, Res2Str("sec"),
                295, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[95] == 0);
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("alarm_time_comp"), txtSetupCompAlarm.Text, Res2Str("sec"),
                296, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[96] == 0);
        }

        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("alarm_time_heating"), txtSetupHeatingAlarm.Text, Res2Str("sec"),
                300, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[100] == 0);
        }

        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("humidify_alarm_time"), txtSetupHumidAlarm.Text, Res2Str("sec"),
                301, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[101] == 0);
        }

        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("alarm_time_wl"), txtSetupLeakAlarm.Text, Res2Str("sec"),
                302, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[102] == 0);
        }

        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("dp_alarm_time"), txtSetupDPAlarm.Text, Res2Str("sec"),
                303, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("alarm_time_halon"), txtSetupHalonAlarm.Text, Res2Str("sec"),
                306, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("alarm_time_remote"), txtSetupRemoteAlarm.Text, Res2Str("sec"),
                307, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        /// <summary>
        /// Low and high temperature alarms pass -201 as the sentinel, which matches the "unused"
        /// test in UpdateUI. Real values are limited to -20.0 to 90.0 with a scale of 10.
        /// </summary>
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("alarm_low_temper"), txtSetupLowTempAlarm.Text, "℃",
                255, 10, Range2Str("-20.0~90.0", "℃"), -20, 90,
                true, -201, Res2Str("unused"), controller.recent_data[55] == -201);
        }

        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("alarm_high_temper"), txtSetupHighTempAlarm.Text, "℃",
                254, 10, Range2Str("-20.0~90.0", "℃"), -20, 90,
                true, -201, Res2Str("unused"), controller.recent_data[54] == -201);
        }

        /// <summary>
        /// Humidity alarms use -1 as the sentinel and allow real values from 0.0 to 100.0%,
        /// matching the -1 test UpdateUI applies at addresses 256 and 257.
        /// </summary>
        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("low_humi_alarm"), txtSetuplowHumidAlarm.Text, "%",
                257, 10, Range2Str("0.0~100.0", "%"), 0, 100,
                true, -1, Res2Str("unused"), controller.recent_data[57] == -1);
        }

        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("high_humi_alarm"), txtSetupHighHumidAlarm.Text, "%",
                256, 10, Range2Str("0.0~100.0", "%"), 0, 100,
                true, -1, Res2Str("unused"), controller.recent_data[56] == -1);
        }

        /// <summary>
        /// Upper and lower limits use the same -50.0 to 100.0 range. Nothing in these handlers
        /// compares the upper limit with the lower one.
        /// </summary>
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("control_temper_max"), txtSetupTempUpperLimit.Text, "℃", 334, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("control_temper_min"), txtSetupTempLowerLimit.Text, "℃", 333, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("control_humi_max"), txtSetupHumidUpperLimit.Text, "%", 336, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("control_humi_min"), txtSetupHumidLowerLimit.Text, "%", 335, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        /// <summary>
        /// Choosing 0 or 1 here controls, through UpdateUI, both the "-" placeholders in the
        /// readings and whether the matching readings row collapses.
        /// </summary>
        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("oa_sensor"), controller.recent_data[153],
                353, true, list);
        }

        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("ea_sensor"), controller.recent_data[154],
                354, true, list);
        }

        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("mix_sensor"), controller.recent_data[155],
                355, true, list);
        }

        /// <summary>
        /// The ten codes must match the AO table in UpdateUI. Codes 5–8 are the ones that reveal a
        /// damper and take its position from the slot's data byte.
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("cooling"));
            list.Add(1, Res2Str("heating"));
            list.Add(2, Res2Str("humidify"));
            list.Add(3, Res2Str("temper"));
            list.Add(4, Res2Str("humi"));
            list.Add(5, "OA");
            list.Add(6, "EA");
            list.Add(7, "RA");
            list.Add(8, "SA");
            list.Add(9, "Pre");

            SetupControllerListValue("AO1", controller.recent_data[125],
                325, true, list);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("cooling"));
            list.Add(1, Res2Str("heating"));
            list.Add(2, Res2Str("humidify"));
            list.Add(3, Res2Str("temper"));
            list.Add(4, Res2Str("humi"));
            list.Add(5, "OA");
            list.Add(6, "EA");
            list.Add(7, "RA");
            list.Add(8, "SA");
            list.Add(9, "Pre");

            SetupControllerListValue("AO2", controller.recent_data[126],
                326, true, list);
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("cooling"));
            list.Add(1, Res2Str("heating"));
            list.Add(2, Res2Str("humidify"));
            list.Add(3, Res2Str("temper"));
            list.Add(4, Res2Str("humi"));
            list.Add(5, "OA");
            list.Add(6, "EA");
            list.Add(7, "RA");
            list.Add(8, "SA");
            list.Add(9, "Pre");

            SetupControllerListValue("AO3", controller.recent_data[127],
                327, true, list);
        }

        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("cooling"));
            list.Add(1, Res2Str("heating"));
            list.Add(2, Res2Str("humidify"));
            list.Add(3, Res2Str("temper"));
            list.Add(4, Res2Str("humi"));
            list.Add(5, "OA");
            list.Add(6, "EA");
            list.Add(7, "RA");
            list.Add(8, "SA");
            list.Add(9, "Pre");

            SetupControllerListValue("AO4", controller.recent_data[128],
                328, true, list);
        }        

        /// <summary>
        /// The title combines the AO label from the last snapshot with the localized calibration
        /// word. Before any snapshot ao1Name is null, which string.Format renders as an empty
        /// string, so the title starts with a space.
        /// </summary>
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(string.Format("{0} {1}", ao1Name, Res2Str("calibration")), txtSetupAO1Correction.Text, "%", 329, 1, Range2Str("-50~50", "%"), -50, 50);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(string.Format("{0} {1}", ao2Name, Res2Str("calibration")), txtSetupAO2Correction.Text, "%", 330, 1, Range2Str("-50~50", "%"), -50, 50);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(string.Format("{0} {1}", ao3Name, Res2Str("calibration")), txtSetupAO3Correction.Text, "%", 331, 1, Range2Str("-50~50", "%"), -50, 50);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(string.Format("{0} {1}", ao4Name, Res2Str("calibration")), txtSetupAO4Correction.Text, "%", 332, 1, Range2Str("-50~50", "%"), -50, 50);
        }
        
        /// <summary>
        /// Room temperature and humidity corrections allow ±20.0 with a scale of 10, which is raw
        /// -200 to 200.
        /// </summary>
        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTempCorrection.Text, "℃", 312, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%", 313, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oa_temper_cal"), txtSetupOutdoorTempCorrection.Text, "℃", 356, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oa_humi_cal"), txtSetupOutdoorHumidCorrection.Text, "%", 357, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ea_temper_cal"), txtSetupExhaustTempCorrection.Text, "℃", 358, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ea_humi_cal"), txtSetupExhaustHumidCorrection.Text, "%", 359, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mix_temp_cal"), txtSetupMixTempCorrection.Text, "℃", 360, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mix_humi_cal"), txtSetupMixHumidCorrection.Text, "%", 361, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        /// <summary>
        /// Reads the current value at recent_data[177] and writes to address 377 as a whole
        /// percentage from 0 to 100.
        /// </summary>
        private void btnSetupMixDamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                Res2Str("mix_damper"), string.Format("{0}%", controller.recent_data[177]),
                "%", 377, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// The stages offered depend on the dehumidify method stored at recent_data[66]. Method 1
        /// (cooling) offers four stages plus the two proportional modes, method 2 (heating) offers
        /// five plus the two modes, and any other value leaves only "unused".
        /// </summary>
        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {            
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));

            int nDehumid = controller.recent_data[66];
            if (nDehumid == 1)
            {
                list.Add(1, Res2Str("step1_3"));
                list.Add(2, Res2Str("step2_3"));
                list.Add(3, Res2Str("step3_3"));
                list.Add(4, Res2Str("step4_3"));
                list.Add(5, Res2Str("direct_prop"));
                list.Add(6, Res2Str("inverse_prop"));
            }
            else if (nDehumid == 2)
            {
                list.Add(1, Res2Str("step1_3"));
                list.Add(2, Res2Str("step2_3"));
                list.Add(3, Res2Str("step3_3"));
                list.Add(4, Res2Str("step4_3"));
                list.Add(5, Res2Str("step5_3"));
                list.Add(6, Res2Str("direct_prop"));
                list.Add(7, Res2Str("inverse_prop"));
            }            

            SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[176],
                376, true, list);
        }

        /// <summary>
        /// Code 0 is automatic and code 1 is manual. The current value comes from recent_data[178]
        /// and is written back to address 378.
        /// </summary>
        private void btnSetupFanControlMethod_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("auto"));
            list.Add(1, Res2Str("manual"));

            SetupControllerListValue(Res2Str("fan_control"), controller.recent_data[178],
                378, true, list);
        }

        /// <summary>
        /// Codes 0–2 select constant-temperature, cooling or heating mode. The current value comes
        /// from recent_data[179] and is written back to address 379.
        /// </summary>
        private void btnSetupOPMode_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("constant_temp_mode"));
            list.Add(1, Res2Str("cooling_mode"));
            list.Add(2, Res2Str("heating_mode"));

            SetupControllerListValue(Res2Str("op_mode"), controller.recent_data[179],
                379, true, list);
        }

        /// <summary>
        /// Toggling power needs the controller's current state. A null controller shows an error
        /// box and returns before recent_data is touched.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"),
                    MessageBoxButton.OK, MessageBoxImage.Hand);

                return;
            }

            // Passes the current state word from recent_data[44] together with mask 1, the same
            // power bit shown by imgPower in UpdateUI.
            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        /// <summary>
        /// Fills the schedule dialog from recent_data. Day flags come from indexes 85–91, start
        /// slots from 71–77 and end slots from 78–84, each in Sunday-to-Saturday order. The
        /// dialog's check boxes are only ever set to true here, so they rely on the dialog starting
        /// unchecked.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ScheduleWndForHVAC dlg = new SetupWindows.ScheduleWndForHVAC();

            // Use
            if (controller.recent_data[162] > 0) dlg.chkUseSchedule.IsChecked = true;
            // Sunday
            if ((int)controller.recent_data[85] > 0)
                dlg.chkSundayUse.IsChecked = true;
            // The stored byte is used directly as a combo-box index, so a stored value of 5
            // selects the sixth entry.
            dlg.cmbSundayStartTime.SelectedIndex = controller.recent_data[71];
            dlg.cmbSundayEndTime.SelectedIndex = controller.recent_data[78];
            // Monday
            if ((int)controller.recent_data[86] > 0)
                dlg.chkMondayUse.IsChecked = true;
            dlg.cmbMondayStartTime.SelectedIndex = controller.recent_data[72];
            dlg.cmbMondayEndTime.SelectedIndex = controller.recent_data[79];
            // Tuesday
            if ((int)controller.recent_data[87] > 0)
                dlg.chkTuesdayUse.IsChecked = true;
            dlg.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[73];
            dlg.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[80];
            // Wednsday
            if ((int)controller.recent_data[88] > 0)
                dlg.chkWednsdayUse.IsChecked = true;
            dlg.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[74];
            dlg.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[81];
            // Thursday
            if ((int)controller.recent_data[89] > 0)
                dlg.chkThursdayUse.IsChecked = true;
            dlg.cmbThursdayStartTime.SelectedIndex = controller.recent_data[75];
            dlg.cmbThursdayEndTime.SelectedIndex = controller.recent_data[82];
            // Friday
            if ((int)controller.recent_data[90] > 0)
                dlg.chkFridayUse.IsChecked = true;
            dlg.cmbFridayStartTime.SelectedIndex = controller.recent_data[76];
            dlg.cmbFridayEndTime.SelectedIndex = controller.recent_data[83];
            // Saturday
            if ((int)controller.recent_data[91] > 0)
                dlg.chkSaturdayUse.IsChecked = true;
            dlg.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[77];
            dlg.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[84];

            // ShowDialog returns a nullable bool and .Value reads it; OK gives true, and any other
            // close skips the write.
            if (dlg.ShowDialog().Value == true)
            {
                // Bit 0 of the state word is the power bit. While it is set the schedule is not
                // written and only a message appears.
                int state = controller.recent_data[44];
                bool bState = (state & 1) > 0;

                if (bState == true)
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                else
                {
                    // The writes follow the register layout: 362 use flag, 271–277 start slots,
                    // 278–284 end slots, 285–291 day flags, each in Sunday-to-Saturday order. A
                    // combo box with no selection has SelectedIndex -1, and the unchecked UInt16
                    // cast turns that into 65535.
                    UInt16 val = 0;
                    SetValueForController(362, dlg.chkUseSchedule.IsChecked.Value == true ? 1 : 0);
                    val = (UInt16)dlg.cmbSundayStartTime.SelectedIndex;
                    SetValueForController(271, val);
                    val = (UInt16)dlg.cmbMondayStartTime.SelectedIndex;
                    SetValueForController(272, val);
                    val = (UInt16)dlg.cmbTuesdayStartTime.SelectedIndex;
                    SetValueForController(273, val);
                    val = (UInt16)dlg.cmbWednsdayStartTime.SelectedIndex;
                    SetValueForController(274, val);
                    val = (UInt16)dlg.cmbThursdayStartTime.SelectedIndex;
                    SetValueForController(275, val);
                    val = (UInt16)dlg.cmbFridayStartTime.SelectedIndex;
                    SetValueForController(276, val);
                    val = (UInt16)dlg.cmbSaturdayStartTime.SelectedIndex;
                    SetValueForController(277, val);
                    val = (UInt16)dlg.cmbSundayEndTime.SelectedIndex;
                    SetValueForController(278, val);
                    val = (UInt16)dlg.cmbMondayEndTime.SelectedIndex;
                    SetValueForController(279, val);
                    val = (UInt16)dlg.cmbTuesdayEndTime.SelectedIndex;
                    SetValueForController(280, val);
                    val = (UInt16)dlg.cmbWednsdayEndTime.SelectedIndex;
                    SetValueForController(281, val);
                    val = (UInt16)dlg.cmbThursdayEndTime.SelectedIndex;
                    SetValueForController(282, val);
                    val = (UInt16)dlg.cmbFridayEndTime.SelectedIndex;
                    SetValueForController(283, val);
                    val = (UInt16)dlg.cmbSaturdayEndTime.SelectedIndex;
                    SetValueForController(284, val);
                    val = (UInt16)(dlg.chkSundayUse.IsChecked.Value == true ? 1 : 0);
                    SetValueForController(285, val);
                    val = (UInt16)(dlg.chkMondayUse.IsChecked.Value == true ? 1 : 0);
                    SetValueForController(286, val);
                    val = (UInt16)(dlg.chkTuesdayUse.IsChecked.Value == true ? 1 : 0);
                    SetValueForController(287, val);
                    val = (UInt16)(dlg.chkWednsdayUse.IsChecked.Value == true ? 1 : 0);
                    SetValueForController(288, val);
                    val = (UInt16)(dlg.chkThursdayUse.IsChecked.Value == true ? 1 : 0);
                    SetValueForController(289, val);
                    val = (UInt16)(dlg.chkFridayUse.IsChecked.Value == true ? 1 : 0);
                    SetValueForController(290, val);
                    val = (UInt16)(dlg.chkSaturdayUse.IsChecked.Value == true ? 1 : 0);
                    // Only this last write carries the "changed_schedule" message, so the
                    // confirmation comes once, after all 21 values have been sent.
                    SetValueForController(291, val, Res2Str("changed_schedule"));
                }
            }
        }

        /// <summary>
        /// Resets the display to its no-data state: mode borders off, power image at 0, stop labels
        /// hidden, texts blanked, LEDs and equipment animations off. The flags and AO labels kept
        /// in fields are not changed here.
        /// </summary>
        public override void InitializeUI()
        {
            SetHVACState(this.bdCooing, false);
            SetHVACState(this.bdHeating, false);
            SetHVACState(this.bdHumid, false);
            SetHVACState(this.bdDehumid, false);
            // A value of 0 with mask 0 puts the power image in its off state.
            SetImagePowerButton(imgPower, 0, 0);

            // Hides the labels right away. While their flags stay false, the blink timer keeps
            // them hidden on later ticks.
            ShowControl(txtHaronStop, false);
            ShowControl(txtRemoteStop, false);

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");
            UpdateTextBlock(txtSetupAI3Input, "");
            UpdateTextBlock(txtSetupAI4Input, "");
            UpdateTextBlock(txtSetupAO1Correction, "");
            UpdateTextBlock(txtSetupAO1Output, "");
            UpdateTextBlock(txtSetupAO2Correction, "");
            UpdateTextBlock(txtSetupAO2Output, "");
            UpdateTextBlock(txtSetupAO3Correction, "");
            UpdateTextBlock(txtSetupAO3Output, "");
            UpdateTextBlock(txtSetupAO4Correction, "");
            UpdateTextBlock(txtSetupAO4Output, "");
            UpdateTextBlock(txtSetupCompAlarm, "");
            UpdateTextBlock(txtSetupCoolingAlternation, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupCoolingHumid, "");
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupDehumidAlternation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");
            UpdateTextBlock(txtSetupDeHumidStopTemp, "");
            UpdateTextBlock(txtSetupDO18Output, "");
            UpdateTextBlock(txtSetupDPAlarm, "");
            UpdateTextBlock(txtSetupEADamper, "");
            UpdateTextBlock(txtSetupExhaustHumidCorrection, "");
            UpdateTextBlock(txtSetupExhaustSensor, "");
            UpdateTextBlock(txtSetupExhaustTempCorrection, "");
            UpdateTextBlock(txtSetupHalonAlarm, "");
            UpdateTextBlock(txtSetupHeatingAlarm, "");
            UpdateTextBlock(txtSetupHeatingAlternation, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHighHumidAlarm, "");
            UpdateTextBlock(txtSetupHighTempAlarm, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupHumidAlarm, "");
            UpdateTextBlock(txtSetupHumidAlternation, "");
            UpdateTextBlock(txtSetupHumidCorrection, "");
            UpdateTextBlock(txtSetupHumidDelay, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupHumidLowerLimit, "");
            UpdateTextBlock(txtSetupHumidStep, "");
            UpdateTextBlock(txtSetupHumidUpperLimit, "");
            UpdateTextBlock(txtSetupLeakAlarm, "");
            UpdateTextBlock(txtSetuplowHumidAlarm, "");
            UpdateTextBlock(txtSetupLowTempAlarm, "");
            UpdateTextBlock(txtSetupMixHumidCorrection, "");
            UpdateTextBlock(txtSetupMixSensor, "");
            UpdateTextBlock(txtSetupMixTempCorrection, "");
            UpdateTextBlock(txtSetupOADamper, "");
            UpdateTextBlock(txtSetupOutdoorHumidCorrection, "");
            UpdateTextBlock(txtSetupOutdoorSensor, "");
            UpdateTextBlock(txtSetupOutdoorTempCorrection, "");
            UpdateTextBlock(txtSetupPowerReturn, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupDamperDelay, "");
            UpdateTextBlock(txtSetupControlCensor, "");
            UpdateTextBlock(txtSetupRADamper, "");
            UpdateTextBlock(txtSetupRemoteAlarm, "");
            UpdateTextBlock(txtSetupRFAlarm, "");
            UpdateTextBlock(txtSetupSADamper, "");
            UpdateTextBlock(txtSetupSFAlarm, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupTempCorrection, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupTempLowerLimit, "");
            UpdateTextBlock(txtSetupTempUpperLimit, "");
            UpdateTextBlock(txtCoolingProportion, "");
            UpdateTextBlock(txtHeatingProportion, "");
            UpdateTextBlock(txtHumiProportion, "");
            UpdateTextBlock(txtDehumiProportion, "");
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curOutdoorTemper, "");
            UpdateTextBlock(curOutdoorHumi, "");
            UpdateTextBlock(curExhaustTemper, "");
            UpdateTextBlock(curExhaustHumi, "");
            UpdateTextBlock(curMixedTemper, "");
            UpdateTextBlock(curMixedHumi, "");

            // The value 0 with each mask UpdateUI uses clears every output LED.
            SetLEDForSystem(0, 1, imgOutputSupplyFan);
            SetLEDForSystem(0, 2, imgOutputReturnFan);
            SetLEDForSystem(0, 4, imgOutputSol1);
            SetLEDForSystem(0, 8, imgOutputComp1);
            SetLEDForSystem(0, 16, imgOutputSol2);
            SetLEDForSystem(0, 32, imgOutputComp2);
            SetLEDForSystem(0, 64, imgOutputSol3);
            SetLEDForSystem(0, 128, imgOutputComp3);
            SetLEDForSystem(0, 1, imgOutputSol4);
            SetLEDForSystem(0, 2, imgOutputComp4);
            SetLEDForSystem(0, 4, imgOutputHeater1);
            SetLEDForSystem(0, 8, imgOutputHeater2);
            SetLEDForSystem(0, 16, imgOutputHeater3);
            SetLEDForSystem(0, 32, imgOutputHeater4);
            SetLEDForSystem(0, 64, imgOutputHeater5);
            SetLEDForSystem(0, 128, imgOutputHumi1);
            SetLEDForSystem(0, 1, imgOutputHumi2);
            SetLEDForSystem(0, 2, imgOutputVariable);
            SetLEDForSystem(0, 4, imgOutputWaterSupply);

            // Clears the warning LEDs with the same masks UpdateUI uses for the bytes of addresses
            // 245 and 246.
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

            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");
            UpdateTextBlock(txtAO4, "");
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
            UpdateTextBlock(txtComp3AccumTime, "");
            UpdateTextBlock(txtComp4AccumTime, "");
            UpdateTextBlock(txtHumi1AccumTime, "");
            UpdateTextBlock(txtHumi2AccumTime, "");
            UpdateTextBlock(txtHeating1AccumTime, "");
            UpdateTextBlock(txtHeating2AccumTime, "");
            UpdateTextBlock(txtHeating3AccumTime, "");
            UpdateTextBlock(txtHeating4AccumTime, "");
            UpdateTextBlock(txtHeating5AccumTime, "");

            // Hides fans and dampers and stops the compressor, heater and steam animations.
            // UpdateUI turns these back on from the next snapshot's bits.
            UpdateAnimation(ani, "ShowEAFan", false);
            UpdateAnimation(ani, "ShowRAFan", false);

            UpdateAnimation(ani, "ShowOADamper", false);
            UpdateAnimation(ani, "ShowRADamper", false);
            UpdateAnimation(ani, "ShowEADamper", false);
            UpdateAnimation(ani, "ShowSADamper", false);

            UpdateAnimation(ani, "Cooling1", false);
            UpdateAnimation(ani, "Cooling2", false);
            UpdateAnimation(ani, "Cooling3", false);
            UpdateAnimation(ani, "Cooling4", false);

            UpdateAnimation(ani, "Heating1", false);
            UpdateAnimation(ani, "Heating2", false);
            UpdateAnimation(ani, "Heating3", false);
            UpdateAnimation(ani, "Heating4", false);
            UpdateAnimation(ani, "Heating5", false);

            UpdateAnimation(ani, "Steam1", false);
            UpdateAnimation(ani, "Steam2", false);
        }

        /// <summary>
        /// This overload takes the clicked button in place of the title and current text. The
        /// sentinel 0 is compared with recent_data[104], which is address 304 minus 200.
        /// </summary>
        private void btnSetupWaterLevelAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                sender, Res2Str("sec"),
                304, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[104] == 0);
        }

        /// <summary>
        /// AI1 offers only codes 0 and 1. UpdateUI uses the same code to choose between "unused"
        /// and a ℃ reading, and to show or collapse the Pre row.
        /// </summary>
        private void btnSetupAI1Input_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[149],
                349, true, list);
        }

        /// <summary>
        /// Code 2 makes UpdateUI show this input's reading in bar instead of ℃.
        /// </summary>
        private void btnSetupAI2Input_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("temper_sensor"));
            list.Add(2, Res2Str("pressure_sensor"));

            SetupControllerListValue(sender, controller.recent_data[150],
                350, true, list);
        }

        private void btnSetupAI3Input_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("temper_sensor"));
            list.Add(2, Res2Str("pressure_sensor"));

            SetupControllerListValue(sender, controller.recent_data[151],
                351, true, list);
        }

        private void btnSetupAI4Input_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("temper_sensor"));
            list.Add(2, Res2Str("pressure_sensor"));

            SetupControllerListValue(sender, controller.recent_data[152],
                352, true, list);
        }

        /// <summary>
        /// The outdoor-air setpoint allows -30.0 to 70.0℃ with a scale of 10, matching the signed
        /// tenths UpdateUI shows at address 365.
        /// </summary>
        private void btnSetupOATemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 365, 10, Range2Str("-30.0~70.0", "℃"), -30, 70);
        }

        /// <summary>
        /// The outdoor-air deviations use the same 0.1 to 9.9 range as the room deviations, scaled
        /// by 10.
        /// </summary>
        private void btnSetupOACoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 366, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupOAHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 367, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        /// <summary>
        /// Offers codes 0–4. UpdateUI shows code 4, and anything higher, with the step4_3 text.
        /// </summary>
        private void btnSetupPreCooler_Click(object sender, RoutedEventArgs e)
        {            
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1_3"));
            list.Add(2, Res2Str("step2_3"));
            list.Add(3, Res2Str("step3_3"));
            list.Add(4, Res2Str("step4_3"));

            SetupControllerListValue(sender, controller.recent_data[168],
                368, true, list);
        }

        /// <summary>
        /// Code 0 stands for the sensor labelled by the "STH-CR5N" text and code 1 for the AI
        /// input; both are written to address 371.
        /// </summary>
        private void btnSetupControlCensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("STH-CR5N"));
            list.Add(1, Res2Str("AI"));

            SetupControllerListValue(sender, controller.recent_data[171],
                371, true, list);
        }

        /// <summary>
        /// Writes address 369 as 1–250 seconds, with 0 as "unused". The "unused" state is taken
        /// from recent_data[69].
        /// </summary>
        private void btnSetupPreColloerDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                sender, Res2Str("sec"),
                369, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[69] == 0);
        }

        /// <summary>
        /// Writes address 370 as 1–250 seconds, with 0 as "unused". The "unused" state is taken
        /// from recent_data[70].
        /// </summary>
        private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                sender, Res2Str("sec"),
                370, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[70] == 0);
        }

        /// <summary>
        /// Pre-conditioning outdoor calibration allows ±20.0 with a scale of 10, matching
        /// UpdateUI's display at address 372.
        /// </summary>
        private void btnSetupPreOACal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 372, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        /// <summary>
        /// Writes the AI2 calibration at address 373 within ±20.0 with a scale of 10. The current
        /// type code is read from recent_data[150].
        /// </summary>
        private void btnSetupAI2Cal_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[150] == 2)
            {
                ParameterSetupControllerValue(sender, "℃", 373, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
            }
            else
            {
                ParameterSetupControllerValue(sender, "℃", 373, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
            }
        }

        /// <summary>
        /// Writes the AI3 calibration at address 374 within ±20.0 with a scale of 10. The current
        /// type code is read from recent_data[151].
        /// </summary>
        private void btnSetupAI3Cal_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[151] == 2)
            {
                ParameterSetupControllerValue(sender, "℃", 374, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
            }
            else
            {
                ParameterSetupControllerValue(sender, "℃", 374, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
            }
        }

        /// <summary>
        /// Writes the AI4 calibration at address 375 within ±20.0 with a scale of 10. The current
        /// type code is read from recent_data[152].
        /// </summary>
        private void btnSetupPreAI4Cal_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[152] == 2)
            {
                ParameterSetupControllerValue(sender, "℃", 375, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
            }
            else
            {
                ParameterSetupControllerValue(sender, "℃", 375, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
            }
        }

        /// <summary>
        /// Fan rate is written to address 380 as a whole percentage from 0 to 100, the same value
        /// UpdateUI shows in txtSetupFanRate.
        /// </summary>
        private void btnSetupFanRate_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 380, 1, Range2Str("0~100", "%"), 0, 100);
        }
    }
}
