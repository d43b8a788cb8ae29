/*
 * Shows the live state and setup values of one HVAC controller, and lets the user change those
 * settings. UpdateUI decodes a raw data buffer into text blocks, LEDs, bordered state panels, grid
 * rows and named animation states. It also stores a few decoded values in fields (AO names, the
 * pressure unit, the dehumidify type and the two stop flags) that later steps, the one-second
 * blink timer and the click handlers read. Each setup click passes a setting address to a
 * base-class setup dialog. The handlers read current raw values from controller.recent_data, whose
 * index is the address minus 200 (for example 345 uses index 145). InitializeUI blanks every field
 * and turns off every indicator and animation.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Threading;
using Common;
using Util;
using XProtocol.SetupWindows;
using Facilities;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVAC_DORTALIN_StaticPressure_FanInverterControl_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVAC_DORTALIN_StaticPressure_FanInverterControl_V100 : BaseDetailView
    {
        #region Private members
        /// <summary>
        /// Styles read from the view's resources in Init and applied by SetHVACStateCall. Because
        /// they are fetched with an "as" cast, a missing key or a resource of another type leaves
        /// them null.
        /// </summary>
        private Style hvacOnStyle = null, hvacOffStyle = null;
        /// <summary>
        /// Labels for the four analog outputs and the pressure unit, all rebuilt on every UpdateUI
        /// call. The AO correction handlers reuse the AO names as dialog titles, and the pressure
        /// unit is appended to every differential-pressure value and dialog, so both keep whatever
        /// the last update decoded.
        /// </summary>
        private string ao1Name, ao2Name, ao3Name, ao4Name, dpUnit;
        /// <summary>
        /// Written by UpdateUI and read by stopFlickerTimer_Tick once a second, so the blinking
        /// follows the most recent data with up to one tick of delay.
        /// </summary>
        private bool bHaronStop = false, bRemoteStop = false;
        /// <summary>
        /// Single timer shared by the Init, Loaded and Unloaded handlers.
        /// </summary>
        private DispatcherTimer stopFlickerTimer = null;
        /// <summary>
        /// Scratch fields that UpdateUI overwrites step by step. Only the value read just before
        /// each use is meaningful.
        /// </summary>
        private short sData;
        private ushort usData;
        private double dValue;
        private byte[] byte2 = new byte[2];
        /// <summary>
        /// nAI3Use and nAI4Use are read early in UpdateUI and tested again when the AI readings are
        /// shown. dehumiType is decoded from address 266 and later chooses how address 376 is
        /// labelled. nDPSensor selects which pressure register fills txtAI1.
        /// </summary>
        private byte nByte, nAI3Use, nAI4Use, dehumiType, nDPSensor;
        private string sValue = string.Empty, sCoolingStep = string.Empty, sCoolingProp = string.Empty, sHeatingStep = string.Empty, sHeatingProp = string.Empty, sHumiStep = string.Empty, sHumiProp = string.Empty, sDehumiStep = string.Empty;
        /// <summary>
        /// One flag per damper in the order OA, EA, RA, SA. It is cleared at the start of each AO
        /// pass and set by any AO mapped to that damper, so the final loop can hide the dampers no
        /// AO claimed.
        /// </summary>
        private bool[] showDamper = new bool[4];
        /// <summary>
        /// Delegate types used to queue the UI-thread work of SetHVACStateCall and ShowGridRowCall
        /// through Dispatcher.BeginInvoke.
        /// </summary>
        private delegate void SetHVACStateDelegate( Border bd, bool bHVACState );
        private delegate void ShowGridRowDelegate( RowDefinition rdef, bool b );
        #endregion

        #region Constructors

        /// <summary>
        /// Unlike the other constructor, this one assigns no controller before Init runs, so the
        /// protocol-key branch in Init sees only what the base class already holds.
        /// </summary>
        public DV_HVAC_DORTALIN_StaticPressure_FanInverterControl_V100()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// InitializeComponent must run first because it creates txtDetailController and the other
        /// named elements. controller is assigned before Init so the protocol-key check there can
        /// see it.
        /// </summary>
        public DV_HVAC_DORTALIN_StaticPressure_FanInverterControl_V100( Common.Controller ctrl )
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, ctrl.Name );
            controller = ctrl;
            Init();
        }
        #endregion

        #region BaseClass Methods

        /// <summary>
        /// Sets up everything that does not depend on data: it loads the on/off styles, starts the
        /// blink timer, hides the fan and damper animations until UpdateUI decides, and shows two
        /// extra setup buttons for one protocol key.
        /// </summary>
        private void Init()
	    {
            // Looked up once here rather than on every state change. Init runs after
            // InitializeComponent in both constructors, so the resources are already loaded.
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            // The timer starts at construction and runs while the view is loaded, so it
            // drives the stop-label blinking.
            stopFlickerTimer = new DispatcherTimer();
            // One-second interval. Each tick flips visibility once, so a stop label is visible for
            // one second and hidden for the next.
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            stopFlickerTimer.Interval = new TimeSpan( 0, 0, 1 );
            stopFlickerTimer.Start();
            // Loaded restarts the timer after an Unloaded has stopped it, so blinking resumes when
            // the view is shown again without a new instance.
            Loaded += ( s, e ) => stopFlickerTimer.Start();
            Unloaded += ( s, e ) => stopFlickerTimer.Stop();

            // The fan and damper animations start hidden. UpdateUI later re-shows only the dampers
            // that an AO is configured to drive.
            UpdateAnimation(ani, "ShowEAFan", false);
            UpdateAnimation(ani, "ShowRAFan", false);
            UpdateAnimation(ani, "ShowOADamper", false);
            UpdateAnimation(ani, "ShowRADamper", false);
            UpdateAnimation(ani, "ShowEADamper", false);
            UpdateAnimation(ani, "ShowSADamper", false);

            // Only controllers with exactly this protocol key get the mix damper and dehumidify
            // step buttons made visible. For any other key, or with no controller, the buttons
            // keep whatever visibility the markup gives them.
            if( controller != null && controller.ProtocolKey == "HVDDC470V132001" )
            {
                ShowControl(btnSetupMixDamper, true);                
                ShowControl(btnSetupDehumiStep, true);
            }
	    }

        /// <summary>
        /// Toggles each stop label while its flag is set. Example: with bHaronStop true and the
        /// label visible, this tick hides it and the next shows it again. A cleared flag forces the
        /// label hidden at once, so it never stays stuck visible after the condition ends.
        /// </summary>
        private void stopFlickerTimer_Tick( object sender, EventArgs e )
        {
            if( bHaronStop )
            {
                if( txtHaronStop.Visibility == Visibility.Visible )
                    txtHaronStop.Visibility = Visibility.Hidden;
                else
                    txtHaronStop.Visibility = Visibility.Visible;
            }
            else
            {
                txtHaronStop.Visibility = Visibility.Hidden;
            }

            if( bRemoteStop )
            {
                if( txtRemoteStop.Visibility == Visibility.Visible )
                    txtRemoteStop.Visibility = Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = Visibility.Visible;
            }
            else
            {
                txtRemoteStop.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Turns an AO function code into its display label. Codes 5 to 8 are the damper codes that
        /// UpdateUI checks by number. Codes 0 to 4 and 11 come from the resource strings, and any
        /// code outside 0 to 11 shows "unknown".
        /// </summary>
        private string SettingAO( int value )
        {
            switch( value )
            {
                case 0: return Res2Str("cooling");
                case 1: return Res2Str("heating");
                case 2: return Res2Str("humidify");
                case 3: return Res2Str("temper");
                case 4: return Res2Str("humi");
                case 5: return "OA";
                case 6: return "EA";
                case 7: return "RA";
                case 8: return "SA";
                case 9: return "Fan";
                case 10: return "MIX";
                case 11: return Res2Str("dp_fan");
                default: return "unknown";
            }
        }

        /// <summary>
        /// Turns an alternation mode code into a label. Only 0 and 1 are known; everything else
        /// shows "unknown". The same two options are offered by the three alternation setup
        /// handlers.
        /// </summary>
        private string SettingSwitching( int value )
        {
            switch( value )
            {
                case 0: return Res2Str("sequencial_switching");
                case 1: return Res2Str("integral_shift");
                default: return "unknown";
            }
        }

        /// <summary>
        /// Decodes one data buffer into the whole view in a fixed order. The AO mapping and the
        /// pressure unit are decoded before anything that uses them, and the dehumidify type before
        /// the dehumidify step. A null or empty buffer returns at once and leaves the previous
        /// display in place. The delay line shows the stop-delay countdown from address 240 when it
        /// is non-zero, otherwise the outage-recovery countdown from 241, otherwise nothing.
        /// </summary>
        public override void UpdateUI( byte[] data )
        {
            if (data == null)
                return;
            if (data.Length == 0)
                return;

            //AOs
            nByte = CalAddress.mGetConverterAddrToLowByte(data, 325);
            ao1Name = SettingAO(nByte);
            // Must be cleared before the AO1 block. All four AO blocks only ever set flags here,
            // and the loop after AO4 hides every damper whose flag stayed false.
            Array.Clear(showDamper, 0, showDamper.Length);
            // Example: if AO1's code is 5, the OA damper is shown, its animation value becomes the
            // text of data[34], and flag 0 is set. If a later AO also maps to OA, its own buffer
            // byte overwrites this value, so the highest-numbered AO wins.
            if (nByte == 5) // OA
            {
                UpdateAnimation(ani, "ShowOADamper", true);
                // The damper value comes straight from a fixed buffer index rather than through
                // CalAddress. AO1 to AO4 use indexes 34, 36, 38 and 40, two bytes apart.
                UpdateAnimation(ani, "OADamper", data[34].ToString());
                showDamper[0] = true;
            }
            else if (nByte == 6)  // EA
            {
                UpdateAnimation(ani, "ShowEADamper", true);
                UpdateAnimation(ani, "EADamper", data[34].ToString());
                showDamper[1] = true;
            }
            else if (nByte == 7)  // RA
            {
                UpdateAnimation(ani, "ShowRADamper", true);
                UpdateAnimation(ani, "RADamper", data[34].ToString());
                showDamper[2] = true;
            }
            else if (nByte == 8) // SA
            {
                UpdateAnimation(ani, "ShowSADamper", true);
                UpdateAnimation(ani, "SADamper", data[34].ToString());
                showDamper[3] = true;
            }

            // The same AO label feeds the output setting, the correction title, the live value
            // caption and the animation, so all four always agree after an update.
            UpdateTextBlock(txtSetupAO1Output, ao1Name);
            UpdateAnimation(ani, "AO1Name", ao1Name);
            UpdateTextBlock(txtSetupAO1CorrectionTitle, ao1Name);
            UpdateTextBlock(txtAO1Title, ao1Name);

            nByte = CalAddress.mGetConverterAddrToLowByte(data, 326);	     
            // Same decoding as AO1, reading address 326 and taking the damper value from data[36].
            // The damper flags are not cleared here, so flags set by AO1 survive.
            ao2Name = SettingAO(nByte);
            if (nByte == 5) // OA
            {
                UpdateAnimation(ani, "ShowOADamper", true);
                UpdateAnimation(ani, "OADamper", data[36].ToString());
                showDamper[0] = true;
            }
            else if (nByte == 6) // EA
            {
                UpdateAnimation(ani, "ShowEADamper", true);
                UpdateAnimation(ani, "EADamper", data[36].ToString());
                showDamper[1] = true;
            }
            else if (nByte == 7) // RA
            {
                UpdateAnimation(ani, "ShowRADamper", true);
                UpdateAnimation(ani, "RADamper", data[36].ToString());
                showDamper[2] = true;
            }
            else if (nByte == 8)  // SA
            {
                UpdateAnimation(ani, "ShowSADamper", true);
                UpdateAnimation(ani, "SADamper", data[36].ToString());
                showDamper[3] = true;
            }

            UpdateAnimation(ani, "AO2Name", ao2Name);
            UpdateTextBlock(txtSetupAO2Output, ao2Name);
            UpdateTextBlock(txtSetupAO2CorrectionTitle, ao2Name);
            UpdateTextBlock(txtAO2Title, ao2Name);

            nByte = CalAddress.mGetConverterAddrToLowByte(data, 327);	     
            // Same pattern for AO3: address 327, damper value from data[38].
            ao3Name = SettingAO(nByte);
            if (nByte == 5) // OA
            {
                UpdateAnimation(ani, "ShowOADamper", true);
                UpdateAnimation(ani, "OADamper", data[38].ToString());
                showDamper[0] = true;
            }
            else if (nByte == 6) // EA
            {
                UpdateAnimation(ani, "ShowEADamper", true);
                UpdateAnimation(ani, "EADamper", data[38].ToString());
                showDamper[1] = true;
            }
            else if (nByte == 7) // RA
            {
                UpdateAnimation(ani, "ShowRADamper", true);
                UpdateAnimation(ani, "RADamper", data[38].ToString());
                showDamper[2] = true;
            }
            else if (nByte == 8)  // SA
            {
                UpdateAnimation(ani, "ShowSADamper", true);
                UpdateAnimation(ani, "SADamper", data[38].ToString());
                showDamper[3] = true;
            }

            UpdateAnimation(ani, "AO3Name", ao3Name);
            UpdateTextBlock(txtSetupAO3Output, ao3Name);
            UpdateTextBlock(txtSetupAO3CorrectionTitle, ao3Name);
            UpdateTextBlock(txtAO3Title, ao3Name);

            nByte = CalAddress.mGetConverterAddrToLowByte(data, 328);	     
            // Same pattern for AO4: address 328, damper value from data[40]. As the last block,
            // its damper value wins when several AOs share a damper.
            ao4Name = SettingAO(nByte);
            if (nByte == 5) // OA
            {
                UpdateAnimation(ani, "ShowOADamper", true);
                UpdateAnimation(ani, "OADamper", data[40].ToString());
                showDamper[0] = true;
            }
            else if (nByte == 6) // EA
            {
                UpdateAnimation(ani, "ShowEADamper", true);
                UpdateAnimation(ani, "EADamper", data[40].ToString());
                showDamper[1] = true;
            }
            else if (nByte == 7) // RA
            {
                UpdateAnimation(ani, "ShowRADamper", true);
                UpdateAnimation(ani, "RADamper", data[40].ToString());
                showDamper[2] = true;
            }
            else if (nByte == 8)  // SA
            {
                UpdateAnimation(ani, "ShowSADamper", true);
                UpdateAnimation(ani, "SADamper", data[40].ToString());
                showDamper[3] = true;
            }

            UpdateAnimation(ani, "AO4Name", ao4Name);
            UpdateTextBlock(txtSetupAO4Output, ao4Name);
            UpdateTextBlock(txtSetupAO4CorrectionTitle, ao4Name);
            UpdateTextBlock(txtAO4Title, ao4Name);

            // Hiding is left until all four AOs are seen, so an AO that does not drive a damper
            // cannot hide a damper another AO turned on. Example: AO1=5 and AO2=0 leave flags
            // {true,false,false,false}, so EA, RA and SA are hidden and OA stays visible.
            for (int k = 0; k < 4; k++ )
            {
                if (showDamper[k] == false )
                {
                    switch( k)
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
                    }
                }
            }

            //dp unit
            sData = CalAddress.mGetConverterAddrToInt16(data, 383);
            // 0 and 1 select the two pressure units. Any other code leaves the unit empty, so
            // pressure numbers show bare. This must run before the pressure readings and settings
            // below, which all append dpUnit.
            switch (sData)
            {
                case 0: dpUnit = "㎩"; break;
                case 1: dpUnit = "㎜Aq"; break;
                default: dpUnit = ""; break;
            }

            //AI3
            nAI3Use = CalAddress.mGetConverterAddrToLowByte(data, 351);
            // Only the value 1 counts as "used" for this setup label. The later live-reading
            // branch hides the AI3 reading only when the value is 0.
            if( nAI3Use == 1 )
                sValue = Res2Str("used");
            else
                sValue = Res2Str("unused");
            // Written to the setup label here. nAI3Use stays in its field and drives the
            // visibility of the live AI3 reading further down.
            UpdateTextBlock(txtSetupAI3Input, sValue);

            //Ai4
            nAI4Use = CalAddress.mGetConverterAddrToLowByte(data, 352);
            if (nAI4Use == 1)
                sValue = Res2Str("used");
            else
                sValue = Res2Str("unused");
            UpdateTextBlock(txtSetupAI4Input, sValue);

            //dp Input
            nDPSensor = CalAddress.mGetConverterAddrToLowByte(data, 373);
            // Sensor code 1 or 2 is shown as "AI1" or "AI2" by formatting the code itself, and the
            // txtAI1 reading row is shown. Any other code shows the unused label and hides the
            // row, so its stale text below is never seen.
            if (nDPSensor == 1 || nDPSensor == 2)
            {
                UpdateTextBlock(txtSetupDPSensor, string.Format("AI{0}", nDPSensor));
                ShowControl(txtAI1Title, true);
                ShowControl(txtAI1, true);
            }
            else
            {
                UpdateTextBlock(txtSetupDPSensor, Res2Str("unused"));
                ShowControl(txtAI1Title, false);
                ShowControl(txtAI1, false);
            }

            //Output Control
            int pos = CalAddress.mGetConverterAddressPos(207);
            // pos comes from CalAddress for address 207, and the byte at pos+1 holds eight output
            // bits. Each mask 1 to 128 drives one LED. Example: a byte of 0x09 lights the supply
            // fan (1) and compressor 1 (8).
            SetLEDForSystem(data[pos + 1], 1, imgOutputSupplyFan);
            SetLEDForSystem(data[pos + 1], 2, imgOutputReturnFan);
            SetLEDForSystem(data[pos + 1], 4, imgOutputSol1);
            SetLEDForSystem(data[pos + 1], 8, imgOutputComp1);
            SetLEDForSystem(data[pos + 1], 16, imgOutputSol2);
            SetLEDForSystem(data[pos + 1], 32, imgOutputComp2);
            SetLEDForSystem(data[pos + 1], 64, imgOutputSol3);
            SetLEDForSystem(data[pos + 1], 128, imgOutputComp3);

            pos = CalAddress.mGetConverterAddressPos(208);
            // Address 208 continues the output bits with the same eight masks for the next set of
            // LEDs.
            SetLEDForSystem(data[pos + 1], 1, imgOutputSol4);
            SetLEDForSystem(data[pos + 1], 2, imgOutputComp4);
            SetLEDForSystem(data[pos + 1], 4, imgOutputHeater1);
            SetLEDForSystem(data[pos + 1], 8, imgOutputHeater2);
            SetLEDForSystem(data[pos + 1], 16, imgOutputHeater3);
            SetLEDForSystem(data[pos + 1], 32, imgOutputHeater4);
            SetLEDForSystem(data[pos + 1], 64, imgOutputHeater5);
            SetLEDForSystem(data[pos + 1], 128, imgOutputHumi1);

            pos = CalAddress.mGetConverterAddressPos(209);
            // Only the low three bits of address 209 are mapped to LEDs.
            SetLEDForSystem(data[pos + 1], 1, imgOutputHumi2);
            SetLEDForSystem(data[pos + 1], 2, imgOutputVariable);
            SetLEDForSystem(data[pos + 1], 4, imgOutputWaterSupply);

            bool iVal, mVal;
            // The stop flag can be set only while data[216] is non-zero. It is true when bit 0 of
            // data[28] equals bit 4 (0x10) of data[187], meaning both set or both clear. Example:
            // data[28]=0x01 with data[187]=0x00 gives false; 0x01 with 0x10, or 0x00 with 0x00,
            // gives true.
            if (data[216] != 0)
            {
                iVal = (data[28] & 0x01) > 0;
                mVal = (data[187] & 0x10) > 0;
                if (iVal == mVal)
                    bHaronStop = true;
                else
                    bHaronStop = false;
            }
            else
                bHaronStop = false;
            
            // Same rule for the remote stop flag, gated by data[218], comparing bit 1 (0x02) of
            // data[28] with bit 5 (0x20) of data[187].
            if (data[218] != 0)
            {
                iVal = (data[28] & 0x02) > 0;
                mVal = (data[187] & 0x20) > 0;
                if (iVal == mVal)
                    bRemoteStop = true;
                else
                    bRemoteStop = false;
            }
            else
                bRemoteStop = false;

            //Measured values
            sData = CalAddress.mGetConverterAddrToInt16(data, 213);
            // The register is read as signed and scaled by 0.1 to one decimal. Example: raw 235
            // shows 23.5℃ and raw -50 shows -5.0℃. The animation gets the number without the unit.
            dValue = sData * 0.1;
            sValue = string.Format("{0:F1}℃", dValue);
            UpdateTextBlock(curTemper, sValue);
            UpdateAnimation(ani, "Temper", string.Format("{0:F1}", dValue));
                
            // Humidity is read unsigned and scaled the same way. Example: 455 shows 45.5%.
            usData = CalAddress.mGetConverterAddrToUInt16(data, 214);
            dValue = usData * 0.1;
            sValue = string.Format("{0:F1}%", dValue);
            UpdateTextBlock(curHumid, sValue);
            UpdateAnimation(ani, "Humi", string.Format("{0:F1}", dValue));

            // The four AO output levels are shown as whole percentages without scaling. The
            // animation gets the full text, including the percent sign.
            usData = CalAddress.mGetConverterAddrToUInt16(data, 215);
            sValue = string.Format("{0}%", usData);
            UpdateTextBlock(txtAO1, sValue);
            UpdateAnimation(ani, "Cooling", sValue);

            usData = CalAddress.mGetConverterAddrToUInt16(data, 216);
            sValue = string.Format("{0}%", usData);
            UpdateTextBlock(txtAO2, sValue);
            UpdateAnimation(ani, "Heating", sValue);
                
            usData = CalAddress.mGetConverterAddrToUInt16(data, 217);
            sValue = string.Format("{0}%", usData);
            UpdateTextBlock(txtAO3, sValue);
            UpdateAnimation(ani, "Humidifying", sValue);

            usData = CalAddress.mGetConverterAddrToUInt16(data, 218);
            sValue = string.Format("{0}%", usData);
            UpdateTextBlock(txtAO4, sValue);
            UpdateAnimation(ani, "Dehumidifying", sValue);

            // The pressure reading comes from address 220 for sensor 1 and from 221 for sensor 2,
            // unscaled, with the unit appended. Example: sensor 2, raw 125 and unit code 0 give
            // "125㎩". For any other code txtAI1 is not updated here.
            if (nDPSensor == 1)
            {
                sData = CalAddress.mGetConverterAddrToInt16(data, 220);
                UpdateTextBlock(txtAI1, string.Format("{0}{1}", sData, dpUnit));
            }
            else if (nDPSensor == 2)
            {
                sData = CalAddress.mGetConverterAddrToInt16(data, 221);
                UpdateTextBlock(txtAI1, string.Format("{0}{1}", sData, dpUnit));
            }
            
            //AI3
            if (nAI3Use == 0)
            {
                // A value of 0 hides both the caption and the value. The text is still replaced,
                // so stale numbers are gone if the row is shown again before the next update.
                UpdateTextBlock(txtAI3, Res2Str("unused"));
                ShowControl(txtAI3Title, false);
                ShowControl(txtAI3, false);
            }
            else
            {
                // Address 222 is signed and scaled by 0.1, like the main temperature. Any non-zero
                // nAI3Use shows the reading.
                sData = CalAddress.mGetConverterAddrToInt16(data, 222);
	            UpdateTextBlock(txtAI3, string.Format("{0:F1}℃", sData * 0.1));
                ShowControl(txtAI3Title, true);
                ShowControl(txtAI3, true);
            }

            //Ai4
            if (nAI4Use == 0)
            {
                UpdateTextBlock(txtAI4, Res2Str("unused"));
                ShowControl(txtAI4Title, false);
                ShowControl(txtAI4, false);
            }
            else
            {
                // AI4 mirrors AI3: address 223, signed, scaled by 0.1, with a percent sign.
                sData = CalAddress.mGetConverterAddrToInt16(data, 223);
                UpdateTextBlock(txtAI4, string.Format("{0:F1}%", sData * 0.1));
                ShowControl(txtAI4Title, true);
                ShowControl(txtAI4, true);
            }

            usData = CalAddress.mGetConverterAddrToUInt16(data, 226);
            // The current step count for each mode is shown unscaled with the "step" suffix. The
            // results are also kept in the string fields.
            sDehumiStep = string.Format("{0}{1}", usData, Res2Str("step"));
            UpdateTextBlock(txtDehumiStep, sDehumiStep);

            usData = CalAddress.mGetConverterAddrToUInt16(data, 227);
            sCoolingStep = string.Format("{0}{1}", usData, Res2Str("step"));
            UpdateTextBlock(txtCoolingStep, sCoolingStep);

            usData = CalAddress.mGetConverterAddrToUInt16(data, 228);
            sHeatingStep = string.Format("{0}{1}", usData, Res2Str("step"));
            UpdateTextBlock(txtHeatingStep, sHeatingStep);

            usData = CalAddress.mGetConverterAddrToUInt16(data, 229);
            sHumiStep = string.Format("{0}{1}", usData, Res2Str("step"));
            UpdateTextBlock(txtHumiStep, sHumiStep);

            // The reading is taken first, but the outdoor sensor flag at address 353 decides the
            // text. A flag of 0 shows "-" instead of the number, and any non-zero flag shows the
            // scaled value.
            sData = CalAddress.mGetConverterAddrToInt16(data, 230);
            if (CalAddress.mGetConverterAddrToLowByte(data, 353) == 0)
                sValue = "-";
            else
                sValue = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(curOutdoorTemper, sValue);            

            usData = CalAddress.mGetConverterAddrToUInt16(data, 231);
            if (CalAddress.mGetConverterAddrToLowByte(data, 353) == 0)
                sValue = "-";
            else
                sValue = string.Format("{0:F1}%", usData * 0.1);
            UpdateTextBlock(curOutdoorHumi, sValue);

            // Exhaust temperature and humidity follow the same rule, gated by the exhaust sensor
            // flag at address 354.
            sData = CalAddress.mGetConverterAddrToInt16(data, 232);
            if (CalAddress.mGetConverterAddrToLowByte(data, 354) == 0)
                sValue = "-";
            else
                sValue = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(curExhaustTemper, sValue);

            usData = CalAddress.mGetConverterAddrToUInt16(data, 233);
            if (CalAddress.mGetConverterAddrToLowByte(data, 354) == 0)
                sValue = "-";
            else
                sValue = string.Format("{0:F1}%", usData * 0.1);
            UpdateTextBlock(curExhaustHumi, sValue);

            // Mixed-air readings are gated by address 355. The same three flags later also
            // collapse or expand the matching grid rows.
            sData = CalAddress.mGetConverterAddrToInt16(data, 234);
            if (CalAddress.mGetConverterAddrToLowByte(data, 355) == 0)
                sValue = "-";
            else
                sValue = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(curMixedTemper, sValue);

            usData = CalAddress.mGetConverterAddrToUInt16(data, 235);
            if (CalAddress.mGetConverterAddrToLowByte(data, 355) == 0)
                sValue = "-";
            else
                sValue = string.Format("{0:F1}%", usData * 0.1);
            UpdateTextBlock(curMixedHumi, sValue);

            //Proportional
            usData = CalAddress.mGetConverterAddrToUInt16(data, 236);
            // The four proportional outputs at addresses 236 to 239 are shown as unscaled whole
            // percentages.
            UpdateTextBlock(txtCoolingProportion, string.Format("{0}%", usData));

            usData = CalAddress.mGetConverterAddrToUInt16(data, 237);
            UpdateTextBlock(txtHeatingProportion, string.Format("{0}%", usData));

            usData = CalAddress.mGetConverterAddrToUInt16(data, 238);
            UpdateTextBlock(txtHumiProportion, string.Format("{0}%", usData));

            usData = CalAddress.mGetConverterAddrToUInt16(data, 239);
            UpdateTextBlock(txtDehumiProportion, string.Format("{0}%", usData));

            //Delay
            if ((usData = CalAddress.mGetConverterAddrToUInt16(data, 240)) > 0)
                UpdateTextBlock(txtDelay, string.Format("{0} : {1}{2}", Res2Str("remain_time_stop_delay"), usData, Res2Str("sec")));
            else if ((usData = CalAddress.mGetConverterAddrToUInt16(data, 241)) > 0)
                UpdateTextBlock(txtDelay, string.Format("{0} : {1}{2}", Res2Str("remain_time_outage_recovery"), usData, Res2Str("sec")));
            else
                UpdateTextBlock(txtDelay, "");

            //Operation
            nByte = CalAddress.mGetConverterAddrToLowByte(data, 244);
            // Address 244's low byte is a bit field: bit 0 (0x01) drives the power button image,
            // and bits 1 to 4 drive the cooling, heating, humidify and dehumidify panels. Example:
            // 0x05 shows power on with only heating active.
            SetImagePowerButton(imgPower, nByte, 0x01);

            if ((nByte & 0x02) > 0)
                SetHVACState(bdCooing, true);
            else
                SetHVACState(bdCooing, false);
            if ((nByte & 0x04) > 0)
                SetHVACState(bdHeating, true);
            else
                SetHVACState(bdHeating, false);
            if ((nByte & 0x08) > 0)
                SetHVACState(bdHumid, true);
            else
                SetHVACState(bdHumid, false);
            if ((nByte & 0x10) > 0)
                SetHVACState(bdDehumid, true);
            else
                SetHVACState(bdDehumid, false);
            
            //Failure L
            nByte = CalAddress.mGetConverterAddrToLowByte(data, 245);
            // In this low byte only these five bits drive warning LEDs. Bits 0x04, 0x08 and 0x20
            // are not shown.
            SetLEDForWarning(nByte, 0x01, imgWarnSupplyFan);
            SetLEDForWarning(nByte, 0x02, imgWarnReturnFan);
            SetLEDForWarning(nByte, 0x10, imgWarnAI1Sensor);
            SetLEDForWarning(nByte, 0x40, imgWarnAI3Sensor);
            SetLEDForWarning(nByte, 0x80, imgWarnAI4Sensor);

            //Failure H
            nByte = CalAddress.mGetConverterAddrToHighByte(data, 245);
            // Every bit of address 245's high byte drives a warning LED.
            SetLEDForWarning(nByte, 0x01, imgWarnTemperSensor);
            SetLEDForWarning(nByte, 0x02, imgWarnHumiSensor);
            SetLEDForWarning(nByte, 0x04, imgWarnComp1);
            SetLEDForWarning(nByte, 0x08, imgWarnComp2);
            SetLEDForWarning(nByte, 0x10, imgWarnComp3);
            SetLEDForWarning(nByte, 0x20, imgWarnComp4);
            SetLEDForWarning(nByte, 0x40, imgWarnHeater);
            SetLEDForWarning(nByte, 0x80, imgWarnHumidifier);

            //Failure2 L
            nByte = CalAddress.mGetConverterAddrToLowByte(data, 246);
            // Every bit of address 246's low byte drives a warning LED.
            SetLEDForWarning(nByte, 0x01, imgWarnWaterLeak);
            SetLEDForWarning(nByte, 0x02, imgWarnWaterLevelBarConnect);
            SetLEDForWarning(nByte, 0x04, imgWarnLowWaterLevel);
            SetLEDForWarning(nByte, 0x08, imgWarnLowTemper);
            SetLEDForWarning(nByte, 0x10, imgWarnHighTemper);
            SetLEDForWarning(nByte, 0x20, imgWarnLowHumi);
            SetLEDForWarning(nByte, 0x40, imgWarnHighHumi);
            SetLEDForWarning(nByte, 0x80, imgWarnWaterSupply);
            
            //Failure2 H
            nByte = CalAddress.mGetConverterAddrToHighByte(data, 246);
            // Bit 0x02 of this byte is not shown. The other seven bits each drive one sensor or
            // pressure warning.
            SetLEDForWarning(nByte, 0x01, imgWarnDifferentailPressure);
            SetLEDForWarning(nByte, 0x04, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(nByte, 0x08, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(nByte, 0x10, imgWarnExhaustTemperSensor);
            SetLEDForWarning(nByte, 0x20, imgWarnExhaustHumiSensor);
            SetLEDForWarning(nByte, 0x40, imgWarnMixedTemperSensor);
            SetLEDForWarning(nByte, 0x80, imgWarnMixedHumiSensor);

            //Configuration
            usData = CalAddress.mGetConverterAddrToUInt16(data, 248);
	        // Delay settings at addresses 248 to 253 use 0 to mean unused. Any other value shows
	        // as seconds, which matches the 1 to 250 range and the 0 "unused" option in the
	        // matching setup dialogs.
	        if( usData == 0 )
                sValue = Res2Str("unused");
	        else
                sValue = string.Format("{0}{1}", usData, Res2Str("sec"));
            UpdateTextBlock(txtSetupPowerReturn, sValue);

            usData = CalAddress.mGetConverterAddrToUInt16(data, 249);
            if( usData == 0 )
                sValue = Res2Str("unused");
            else
                sValue = string.Format("{0}{1}", usData, Res2Str("sec"));
            UpdateTextBlock(txtSetupStopDelay, sValue);

            usData = CalAddress.mGetConverterAddrToUInt16(data, 250);
            if( usData == 0 )
                sValue = Res2Str("unused");
            else
                sValue = string.Format("{0}{1}", usData, Res2Str("sec"));            
            UpdateTextBlock(txtSetupCoolingDelay, sValue);

            usData = CalAddress.mGetConverterAddrToUInt16(data, 251);
            if( usData == 0 )
                sValue = Res2Str("unused");
            else
                sValue = string.Format("{0}{1}", usData, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingDelay, sValue);

            usData = CalAddress.mGetConverterAddrToUInt16(data, 252);
            if( usData == 0 )
                sValue = Res2Str("unused");
            else
                sValue = string.Format("{0}{1}", usData, Res2Str("sec"));
            UpdateTextBlock(txtSetupHumidDelay, sValue);

            usData = CalAddress.mGetConverterAddrToUInt16(data, 253);
            if (usData == 0)
                sValue = Res2Str("unused");
            else
                sValue = string.Format("{0}{1}", usData, Res2Str("sec"));
            UpdateTextBlock(txtSetupPumpDown, sValue);

            sData = CalAddress.mGetConverterAddrToInt16(data, 254);
            // For the temperature alarm limits, -201 means unused, the same sentinel the alarm
            // dialogs pass. Other values are scaled by 0.1. Example: 300 shows 30.0℃.
            if( sData == -201 )
                sValue = Res2Str("unused");
			else
                sValue = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtSetupHighTempAlarm, sValue);

            sData = CalAddress.mGetConverterAddrToInt16(data, 255);
            if( sData == -201 )
                sValue = Res2Str("unused");
			else
                sValue = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtSetupLowTempAlarm, sValue);

            // The humidity alarm limits use -1 as the unused sentinel instead of -201, matching
            // their dialogs.
            sData = CalAddress.mGetConverterAddrToInt16(data, 256);
            if( sData == -1 )
                sValue = Res2Str("unused");
			else
                sValue = string.Format("{0:F1}%", sData * 0.1);
            UpdateTextBlock(txtSetupHighHumidAlarm, sValue);

            sData = CalAddress.mGetConverterAddrToInt16(data, 257);
            if( sData == -1 )
                sValue = Res2Str("unused");
			else
                sValue = string.Format("{0:F1}%", sData * 0.1);
            UpdateTextBlock(txtSetuplowHumidAlarm, sValue);

            sData = CalAddress.mGetConverterAddrToInt16(data, 258);
            // For the dehumidify stop temperature, 0 means unused.
            if( sData == 0 )
                UpdateTextBlock(txtSetupDeHumidStopTemp, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDeHumidStopTemp, string.Format("{0:F1}℃", sData * 0.1));

            sData = CalAddress.mGetConverterAddrToInt16(data, 259);
            // The temperature and humidity setpoints are scaled by 0.1 with no unused state. The
            // setup dialogs write them with a factor of 10.
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", sData * 0.1));

            usData = CalAddress.mGetConverterAddrToUInt16(data, 260);
            UpdateTextBlock(txtSetupHumid, string.Format("{0:F1}%", usData * 0.1));

            // The deviations are only the low byte of each address, widened into usData and scaled
            // by 0.1. Example: 15 shows 1.5℃, inside the 0.1 to 9.9 dialog range.
            usData = CalAddress.mGetConverterAddrToLowByte(data, 261);
            UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0:F1}℃", usData * 0.1));

            usData = CalAddress.mGetConverterAddrToLowByte(data, 262);
            UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0:F1}℃", usData * 0.1));

            usData = CalAddress.mGetConverterAddrToLowByte(data, 263);
            UpdateTextBlock(txtSetupHumidifyDeviation, string.Format("{0:F1}%", usData * 0.1));

            usData = CalAddress.mGetConverterAddrToLowByte(data, 264);
            UpdateTextBlock(txtSetupDehumidifyDeviation, string.Format("{0:F1}%", usData * 0.1));
            
            // Cooling step codes: 0 unused, 1 to 4 steps, 5 direct, 6 inverse, anything else
            // "unknown". The animation gets the raw number. These codes match the list in
            // btnSetupCoolingStep_Click.
            nByte = CalAddress.mGetConverterAddrToLowByte(data, 265);
            UpdateAnimation(ani, "CoolingStep", nByte.ToString());
	        if( nByte == 0 )
                sValue = Res2Str("unused");
	        else if( nByte > 0 && nByte < 5 )
                sValue = string.Format("{0}{1}", nByte, Res2Str("step"));
	        else if( nByte == 5)
                sValue = Res2Str("direct_prop");
	        else if( nByte == 6)
                sValue = Res2Str("inverse_prop");
	        else
                sValue = "unknown";
            UpdateTextBlock(txtSetupCoolingStep, sValue);
                        
            // Kept in a field because the dehumidify step decoding near the end of this method
            // depends on it.
            dehumiType = CalAddress.mGetConverterAddrToLowByte(data, 266);
            if (dehumiType == 0)
                sValue = Res2Str("unused");
            else if (dehumiType == 1)
                sValue = Res2Str("cooling");
            else if (dehumiType == 2)
                sValue = Res2Str("heating");
            else
                sValue = "unknown";
            UpdateTextBlock(txtSetupDehumidAlternation, sValue);

            // Heating has one more step than cooling, so the codes shift: 1 to 5 are steps, 6 is
            // direct and 7 is inverse, matching btnSetupHeatingStep_Click.
            nByte = CalAddress.mGetConverterAddrToLowByte(data, 267);
            UpdateAnimation(ani, "HeatingStep", nByte.ToString());
            if (nByte == 0)
                sValue = Res2Str("unused");
            else if (nByte > 0 && nByte < 6)
                sValue = string.Format("{0}{1}", nByte, Res2Str("step"));
            else if(nByte == 6)
                sValue = Res2Str("direct_prop");
	        else if( nByte == 7)
                sValue = Res2Str("inverse_prop");
	        else
                sValue = "unknown";
            UpdateTextBlock(txtSetupHeatingStep, sValue);

            nByte = CalAddress.mGetConverterAddrToLowByte(data, 268);
            UpdateAnimation(ani, "HumiStep", nByte.ToString());
            // 0 sets Humidifier2 false. 1 or 2 sets the animation named by appending the code, so
            // 2 sets "Humidifier2" true. 3 (direct) and 4 (inverse) set Humidifier1 true.
            if (nByte == 0)
            {
                sValue = Res2Str("unused");
                UpdateAnimation(ani, "Humidifier2", false);
            }
            else if (nByte > 0 && nByte < 3)
            {
                sValue = string.Format("{0}{1}", nByte,Res2Str("step"));
                UpdateAnimation(ani, "Humidifier" + nByte.ToString(), true);
            }
            else if (nByte == 3)
            {
                sValue = Res2Str("direct_prop");
                UpdateAnimation(ani, "Humidifier1", true);
            }
            else if (nByte == 4)
            {
                sValue = Res2Str("inverse_prop");
                UpdateAnimation(ani, "Humidifier1", true);
            }
            else
            {
                sValue = "unknown";
            }
            UpdateTextBlock(txtSetupHumidStep, sValue);

            nByte = CalAddress.mGetConverterAddrToLowByte(data, 269);
            if (nByte == 0)
                sValue = Res2Str("unused");
            else if(nByte == 1)
                sValue = Res2Str("used");
            UpdateTextBlock(txtSetupCoolingHumid, sValue);

            // The alarm delays are one byte. 0 shows unused, anything else shows seconds.
            // Addresses 294 to 307 are not contiguous, and only these eight are shown.
            nByte = CalAddress.mGetConverterAddrToLowByte(data, 294);
            if (nByte == 0)
                sValue = Res2Str("unused");
            else
                sValue = string.Format("{0}{1}", nByte, Res2Str("sec"));
            UpdateTextBlock(txtSetupSFAlarm, sValue);

            nByte = CalAddress.mGetConverterAddrToLowByte(data, 295);
            if (nByte == 0)
                sValue = Res2Str("unused");
            else
                sValue = string.Format("{0}{1}", nByte, Res2Str("sec"));
            UpdateTextBlock(txtSetupRFAlarm, sValue);
	        
            nByte = CalAddress.mGetConverterAddrToLowByte(data, 296);
            if (nByte == 0)
                sValue = Res2Str("unused");
            else
                sValue = string.Format("{0}{1}", nByte, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompAlarm, sValue);
	        
            nByte = CalAddress.mGetConverterAddrToLowByte(data, 300);
            if (nByte == 0)
                sValue = Res2Str("unused");
            else
                sValue = string.Format("{0}{1}", nByte, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingAlarm, sValue);

            nByte = CalAddress.mGetConverterAddrToLowByte(data, 301);
            if (nByte == 0)
                sValue = Res2Str("unused");
            else
                sValue = string.Format("{0}{1}", nByte, Res2Str("sec"));
            UpdateTextBlock(txtSetupHumidAlarm, sValue);
	        
            nByte = CalAddress.mGetConverterAddrToLowByte(data, 302);
            if (nByte == 0)
                sValue = Res2Str("unused");
            else
                sValue = string.Format("{0}{1}", nByte, Res2Str("sec"));
            UpdateTextBlock(txtSetupLeakAlarm, sValue);

            nByte = CalAddress.mGetConverterAddrToLowByte(data, 303);
            if (nByte == 0)
                sValue = Res2Str("unused");
            else
                sValue = string.Format("{0}{1}", nByte, Res2Str("sec"));
            UpdateTextBlock(txtSetupDPAlarm, sValue);
	        
            nByte = CalAddress.mGetConverterAddrToLowByte(data, 306);
            if (nByte == 0)
                sValue = Res2Str("unused");
            else
                sValue = string.Format("{0}{1}", nByte, Res2Str("sec"));
            UpdateTextBlock(txtSetupHalonAlarm, sValue);

            nByte = CalAddress.mGetConverterAddrToLowByte(data, 307);
            if (nByte == 0)
                sValue = Res2Str("unused");
            else
                sValue = string.Format("{0}{1}", nByte, Res2Str("sec"));
            UpdateTextBlock(txtSetupRemoteAlarm, sValue);
	        
            sData = CalAddress.mGetConverterAddrToInt16(data, 312);
            // The temperature and humidity corrections are signed and scaled by 0.1, so negative
            // offsets display, for example -15 as -1.5.
            UpdateTextBlock(txtSetupTempCorrection, string.Format("{0:F1}℃", sData * 0.1));

            sData = CalAddress.mGetConverterAddrToInt16(data, 313);
            UpdateTextBlock(txtSetupHumidCorrection, string.Format("{0:F1}%", sData * 0.1));
	        
            usData = CalAddress.mGetConverterAddrToUInt16(data, 314);
            // Accumulated run times at addresses 314 to 324 are unsigned, unscaled hour counts.
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", usData, Res2Str("hours")));
            
            usData = CalAddress.mGetConverterAddrToUInt16(data, 315);
            UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", usData, Res2Str("hours")));
	        
            usData = CalAddress.mGetConverterAddrToUInt16(data, 316);
            UpdateTextBlock(txtComp3AccumTime, string.Format("{0}{1}", usData, Res2Str("hours")));
	        
            usData = CalAddress.mGetConverterAddrToUInt16(data, 317);
            UpdateTextBlock(txtComp4AccumTime, string.Format("{0}{1}", usData, Res2Str("hours")));
	        
            usData = CalAddress.mGetConverterAddrToUInt16(data, 318);
            UpdateTextBlock(txtHeating1AccumTime, string.Format("{0}{1}", usData, Res2Str("hours")));
	        
            usData = CalAddress.mGetConverterAddrToUInt16(data, 319);
            UpdateTextBlock(txtHeating2AccumTime, string.Format("{0}{1}", usData, Res2Str("hours")));
	        
            usData = CalAddress.mGetConverterAddrToUInt16(data, 320);
            UpdateTextBlock(txtHeating3AccumTime, string.Format("{0}{1}", usData, Res2Str("hours")));
	        
            usData = CalAddress.mGetConverterAddrToUInt16(data, 321);
            UpdateTextBlock(txtHeating4AccumTime, string.Format("{0}{1}", usData, Res2Str("hours")));
	        
            usData = CalAddress.mGetConverterAddrToUInt16(data, 322);
            UpdateTextBlock(txtHeating5AccumTime, string.Format("{0}{1}", usData, Res2Str("hours")));
	        
            usData = CalAddress.mGetConverterAddrToUInt16(data, 323);
            UpdateTextBlock(txtHumi1AccumTime, string.Format("{0}{1}", usData, Res2Str("hours")));
	        
            usData = CalAddress.mGetConverterAddrToUInt16(data, 324);
            UpdateTextBlock(txtHumi2AccumTime, string.Format("{0}{1}", usData, Res2Str("hours")));

            // The animation states use the same bit masks as the output LEDs for address 207: bit
            // 0 for the supply fan and bits 3, 5 and 7 for compressors 1 to 3, shown as Cooling1
            // to Cooling3.
            nByte = CalAddress.mGetConverterAddrToLowByte(data, 207);
            if ((nByte & 0x01) > 0)
                UpdateAnimation(ani, "SAFan", true);
            else
                UpdateAnimation(ani, "SAFan", false);
            if ((nByte & 0x08) > 0)
                UpdateAnimation(ani, "Cooling1", true);
            else
                UpdateAnimation(ani, "Cooling1", false);
            if ((nByte & 0x20) > 0)
                UpdateAnimation(ani, "Cooling2", true);
            else
                UpdateAnimation(ani, "Cooling2", false);
            if ((nByte & 0x80) > 0)
                UpdateAnimation(ani, "Cooling3", true);
            else
                UpdateAnimation(ani, "Cooling3", false);

            // In address 208, bit 1 is the fourth compressor (Cooling4), bits 2 to 6 are the five
            // heaters, and bit 7 is the first humidifier, animated as Steam1.
            nByte = CalAddress.mGetConverterAddrToLowByte(data, 208);
            if ((nByte & 0x02) > 0)
                UpdateAnimation(ani, "Cooling4", true);
            else
                UpdateAnimation(ani, "Cooling4", false);
            if ((nByte & 0x04) > 0)
                UpdateAnimation(ani, "Heating1", true);
            else
                UpdateAnimation(ani, "Heating1", false);
            if ((nByte & 0x08) > 0)
                UpdateAnimation(ani, "Heating2", true);
            else
                UpdateAnimation(ani, "Heating2", false);
            if ((nByte & 0x10) > 0)
                UpdateAnimation(ani, "Heating3", true);
            else
                UpdateAnimation(ani, "Heating3", false);
            if ((nByte & 0x20) > 0)
                UpdateAnimation(ani, "Heating4", true);
            else
                UpdateAnimation(ani, "Heating4", false);
            if ((nByte & 0x40) > 0)
                UpdateAnimation(ani, "Heating5", true);
            else
                UpdateAnimation(ani, "Heating5", false);
            if ((nByte & 0x80) > 0)
                UpdateAnimation(ani, "Steam1", true);
            else
                UpdateAnimation(ani, "Steam1", false);
            // Only bit 0 of address 209 is animated, as Steam2. It matches the imgOutputHumi2 LED
            // mask.
            nByte = CalAddress.mGetConverterAddrToLowByte(data, 209);
            if ((nByte & 0x01) > 0)
                UpdateAnimation(ani, "Steam2", true);
            else
                UpdateAnimation(ani, "Steam2", false);

	        
            //AOs
            sData = CalAddress.mGetConverterAddrToInt16(data, 329);
            // The AO corrections are signed whole percentages. Their dialogs allow -20 to 20.
            UpdateTextBlock(txtSetupAO1Correction, string.Format("{0}%", sData));
            
            sData = CalAddress.mGetConverterAddrToInt16(data, 330);
            UpdateTextBlock(txtSetupAO2Correction, string.Format("{0}%", sData));
            
            sData = CalAddress.mGetConverterAddrToInt16(data, 331);
            UpdateTextBlock(txtSetupAO3Correction, string.Format("{0}%", sData));
            
            sData = CalAddress.mGetConverterAddrToInt16(data, 332);
            UpdateTextBlock(txtSetupAO4Correction, string.Format("{0}%", sData));
            
            //DP
            sData = CalAddress.mGetConverterAddrToInt16(data, 333);
            // Unlike the temperature alarms, which test only -201, the pressure alarm limits count
            // any value of -201 or below as unused. Other values show unscaled with the pressure
            // unit.
            if (sData <= -201)
                UpdateTextBlock(txtSetupLowDPAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLowDPAlarm, string.Format("{0}{1}", sData, dpUnit));
            
            sData = CalAddress.mGetConverterAddrToInt16(data, 334);
            if (sData <= -201)
                UpdateTextBlock(txtSetupHighDPAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHighDPAlarm, string.Format("{0}{1}", sData, dpUnit));
            
            sData = CalAddress.mGetConverterAddrToInt16(data, 335);
            // The pressure range limits at addresses 335 and 336 are shown unscaled with the
            // decoded unit.
            UpdateTextBlock(txtSetupDPMin, string.Format("{0}{1}", sData, dpUnit));

            sData = CalAddress.mGetConverterAddrToInt16(data, 336);
            UpdateTextBlock(txtSetupDPMax, string.Format("{0}{1}", sData, dpUnit));

            // One code sets both the live variable-output caption and the DO18 setup label, so
            // they always agree.
            nByte = CalAddress.mGetConverterAddrToLowByte(data, 337);
            if (nByte == 0)
                sValue = Res2Str("wl");
            else if(nByte == 1)
                sValue = Res2Str("dehumi");
            UpdateTextBlock( txtVariable, sValue );
            UpdateTextBlock( txtSetupDO18Output, sValue );

            nByte = CalAddress.mGetConverterAddrToLowByte(data, 339);
            // The three alternation modes at addresses 339 to 341 share SettingSwitching's
            // two-value mapping.
            UpdateTextBlock(txtSetupCoolingAlternation, SettingSwitching(nByte));

            nByte = CalAddress.mGetConverterAddrToLowByte(data, 340);
            UpdateTextBlock(txtSetupHeatingAlternation, SettingSwitching(nByte));

            nByte = CalAddress.mGetConverterAddrToLowByte(data, 341);
            UpdateTextBlock(txtSetupHumidAlternation, SettingSwitching(nByte));
                        
            //Damper open
            UpdateTextBlock(txtSetupOADamper, string.Format("{0}%", CalAddress.mGetConverterAddrToLowByte(data, 345)));
            // The damper opening settings at addresses 345 to 348 are whole percentages from the
            // low byte.
            UpdateTextBlock(txtSetupRADamper, string.Format("{0}%", CalAddress.mGetConverterAddrToLowByte(data, 346)));
            UpdateTextBlock(txtSetupEADamper, string.Format("{0}%", CalAddress.mGetConverterAddrToLowByte(data, 347)));
            UpdateTextBlock(txtSetupSADamper, string.Format("{0}%", CalAddress.mGetConverterAddrToLowByte(data, 348)));
            
            // The outdoor sensor flag sets both the setup label and the height of the outdoor grid
            // row. Rows collapse to zero height when unused, and the same flag earlier turned the
            // outdoor readings into "-".
            nByte = CalAddress.mGetConverterAddrToLowByte(data, 353);
            if (nByte == 0)
            {
                sValue = Res2Str("unused");
                ShowGridRow(rdefOA, false);
            }
            else if (nByte == 1)
            {
                sValue = Res2Str("used");
                ShowGridRow(rdefOA, true);
            }
            UpdateTextBlock(txtSetupOutdoorSensor, sValue);

            // The exhaust sensor flag controls the exhaust row the same way.
            nByte = CalAddress.mGetConverterAddrToLowByte(data, 354);
            if (nByte == 0)
            {
                sValue = Res2Str("unused");
                ShowGridRow(rdefEA, false);
            }
            else if (nByte == 1)
            {
                sValue = Res2Str("used");
                ShowGridRow(rdefEA, true);
            }
            UpdateTextBlock(txtSetupExhaustSensor, sValue);

            // The mixed-air sensor flag controls the mixed-air row the same way.
            nByte = CalAddress.mGetConverterAddrToLowByte(data, 355);
            if (nByte == 0)
            {
                sValue = Res2Str("unused");
                ShowGridRow(rdefMA, false);
            }
            else if (nByte == 1)
            {
                sValue = Res2Str("used");
                ShowGridRow(rdefMA, true);
            }
            UpdateTextBlock(txtSetupMixSensor, sValue);

            // The sensor corrections at addresses 356 to 361 alternate temperature and humidity,
            // all signed and scaled by 0.1.
            sData = CalAddress.mGetConverterAddrToInt16(data, 356);
            UpdateTextBlock(txtSetupOutdoorTempCorrection, string.Format("{0:F1}℃", sData * 0.1));

            sData = CalAddress.mGetConverterAddrToInt16(data, 357);
            UpdateTextBlock(txtSetupOutdoorHumidCorrection, string.Format("{0:F1}%", sData * 0.1));

            sData = CalAddress.mGetConverterAddrToInt16(data, 358);
            UpdateTextBlock(txtSetupExhaustTempCorrection, string.Format("{0:F1}℃", sData * 0.1));

            sData = CalAddress.mGetConverterAddrToInt16(data, 359);
            UpdateTextBlock(txtSetupExhaustHumidCorrection, string.Format("{0:F1}%", sData * 0.1));

            sData = CalAddress.mGetConverterAddrToInt16(data, 360);
            UpdateTextBlock(txtSetupMixTempCorrection, string.Format("{0:F1}℃", sData * 0.1));

            sData = CalAddress.mGetConverterAddrToInt16(data, 361);
            UpdateTextBlock(txtSetupMixHumidCorrection, string.Format("{0:F1}%", sData * 0.1));

            // The record limits at addresses 365 to 368 are signed and scaled by 0.1. Their
            // dialogs allow -50.0 to 100.0℃ and 0.0 to 100.0%.
            sData = CalAddress.mGetConverterAddrToInt16(data, 365);
            UpdateTextBlock(txtSetupControlTempRecordLowerLimit, string.Format("{0:F1}℃", sData * 0.1));

            sData = CalAddress.mGetConverterAddrToInt16(data, 366);
            UpdateTextBlock(txtSetupControlTempRecordUpperLimit, string.Format("{0:F1}℃", sData * 0.1));

            sData = CalAddress.mGetConverterAddrToInt16(data, 367);
            UpdateTextBlock(txtSetupControlHumiRecordLowerLimit, string.Format("{0:F1}%", sData*0.1));

            sData = CalAddress.mGetConverterAddrToInt16(data, 368);
            UpdateTextBlock(txtSetupControlHumiRecordUpperLimit, string.Format("{0:F1}%", sData*0.1));

            sData = CalAddress.mGetConverterAddrToInt16(data, 369);
            // The pressure calibration is unscaled, like every other pressure value.
            UpdateTextBlock(txtSetupDPCal, string.Format("{0}{1}", sData, dpUnit));

            // The monitoring sensor calibrations at addresses 371 and 372 are scaled by 0.1.
            sData = CalAddress.mGetConverterAddrToInt16(data, 371);
            UpdateTextBlock(txtSetupWatchTemperCal, string.Format("{0:F1}℃", sData*0.1));

            sData = CalAddress.mGetConverterAddrToInt16(data, 372);
            UpdateTextBlock(txtSetupWatcHumiCal, string.Format("{0:F1}%", sData*0.1));

            nByte = CalAddress.mGetConverterAddrToLowByte( data, 374 );
            UpdateTextBlock( txtSetupFanProportion, string.Format( "{0}%", nByte ) );

            // 0 means no damper delay. Other values are seconds, matching the 1 to 250 dialog.
            nByte = CalAddress.mGetConverterAddrToLowByte(data, 375);
            if (nByte == 0)
                sValue = Res2Str("unused");
            else
                sValue = string.Format("{0}{1}", nByte, Res2Str("sec"));
            UpdateTextBlock(txtSetupDamperDelay, sValue);

            // How address 376 is labelled depends on the dehumidify type decoded earlier. Type 1
            // uses the cooling coding (1 to 4 steps, 5 direct, 6 inverse), type 2 uses the heating
            // coding (1 to 5 steps, 6 direct, 7 inverse), and any other type shows unused whatever
            // the byte. Example: a byte of 6 reads inverse for type 1 and direct for type 2.
            nByte = CalAddress.mGetConverterAddrToLowByte(data, 376);
            if (dehumiType == 1)
            {
                if (nByte == 0)
                    sValue = Res2Str("unused");
                else if (nByte >= 1 && nByte <= 4)
                    sValue = string.Format("{0}{1}", nByte, Res2Str("step"));
                else if (nByte == 5)
                    sValue = Res2Str("direct_prop");
                else if (nByte == 6)
                    sValue = Res2Str("inverse_prop");
                else
                    sValue = "unknown";
            }
            else if (dehumiType == 2)
            {
                if (nByte == 0)
                    sValue = Res2Str("unused");
                else if (nByte >= 1 && nByte <= 5)
                    sValue = string.Format("{0}{1}", nByte, Res2Str("step"));
                else if (nByte == 6)
                    sValue = Res2Str("direct_prop");
                else if (nByte == 7)
                    sValue = Res2Str("inverse_prop");
                else
                    sValue = "unknown";
            }
            else
                sValue = Res2Str("unused");
            UpdateTextBlock(txtSetupDehumiStep, sValue);

            nByte = CalAddress.mGetConverterAddrToLowByte( data, 377 );
            // The mix damper setting is a whole percentage from the low byte.
            UpdateTextBlock( txtSetupMixDamper, string.Format( "{0}%", nByte ) );

            // The pressure setpoint and deviation are unscaled, with the unit decoded at the start
            // of this method.
            sData = CalAddress.mGetConverterAddrToInt16(data, 378);
            sValue = string.Format("{0}{1}", sData, dpUnit);
            UpdateTextBlock(txtSetupDP, sValue);

            sData = CalAddress.mGetConverterAddrToInt16(data, 379);
            sValue = string.Format("{0}{1}", sData, dpUnit);
            UpdateTextBlock(txtSetupDPDeviation, sValue);

            sData = CalAddress.mGetConverterAddrToInt16(data, 380);
            // The pressure control direction is decoded from a 16-bit value. Only 0 and 1 are
            // named.
            switch( sData )
            {
                case 0: UpdateTextBlock( txtSetupDPProp, Res2Str("direct_prop")); break;
                case 1: UpdateTextBlock( txtSetupDPProp, Res2Str("inverse_prop") ); break;
                default: UpdateTextBlock(txtSetupDPProp, "unknown"); break;
            }

            // The pressure fan output limits are signed whole percentages. Their dialogs allow 0
            // to 100.
            sData = CalAddress.mGetConverterAddrToInt16(data, 381);
            sValue = string.Format("{0}%", sData);
            UpdateTextBlock(txtSetupDPFanMinOutput, sValue);

            sData = CalAddress.mGetConverterAddrToInt16(data, 382);
            sValue = string.Format("{0}%", sData);
            UpdateTextBlock(txtSetupDPFanMaxOutput, sValue);
        }
        
        /// <summary>
        /// On the UI thread the row is resized at once. From any other thread the resize is queued
        /// with BeginInvoke, so the call returns before the row changes.
        /// </summary>
        void ShowGridRow(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowGridRowCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowGridRowDelegate(ShowGridRowCall), new object[] { rdef, bShow });
        }

        void ShowGridRowCall(RowDefinition rdef, bool bShow)
        {
            // A height of 45 shows the row and 0 collapses it. The rows are not hidden through
            // Visibility.
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }

        /// <summary>
        /// Unlike ShowGridRow, this always queues through the Border's dispatcher, even on the UI
        /// thread, so the style change happens after the current dispatcher work finishes.
        /// </summary>
        private void SetHVACState( Border bd, bool bHVACState)
        {

            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), new object[] { bd, bHVACState } );
        }

        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            // If either style lookup in Init returned null, this assigns null, and the border
            // falls back to its default style.
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }

        /// <summary>
        /// The arguments are the title, current text, unit, address 259, a factor of 10, the range
        /// text and the numeric range. The factor of 10 mirrors the 0.1 scaling UpdateUI uses when
        /// it shows this address.
        /// </summary>
        private void btnSetupTemper_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue( Res2Str("set_temp"), txtSetupTemper.Text, "℃", 259, 10d, Range2Str("-20.0~80.0","℃"), -20d, 80d );
        }

        private void btnSetupHumid_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue( Res2Str("set_humi"), txtSetupHumid.Text, "%", 260, 10d, Range2Str("0.0~100.0", "%"), 0d, 100d );
        }

        /// <summary>
        /// This overload takes the clicked button instead of an explicit title and current text.
        /// The pressure unit is whatever the last UpdateUI decoded, and the range is -200 to 2500
        /// with factor 1.
        /// </summary>
        private void btnSetupDP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, dpUnit, 378, 1d, Range2Str("-200~2500", dpUnit), -200d, 2500d);
        }

        private void btnSetupCoolingDeviation_Click( object sender, RoutedEventArgs e )
        {
             // The four deviation dialogs share factor 10 and a 0.1 to 9.9 range, matching the
             // 0.1-scaled low bytes UpdateUI shows.
             SetupControllerValue( Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 261, 10d, Range2Str( "0.1~9.9","℃" ), 0.1d, 9.9d );
        }

        private void btnSetupHeatingDeviation_Click( object sender, RoutedEventArgs e )
        {
              SetupControllerValue( Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 262, 10d, Range2Str( "0.1~9.9","℃" ), 0.1d, 9.9d );
        }

        private void btnSetupHumidifyDeviation_Click( object sender, RoutedEventArgs e )
        {
              SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 263, 10d, Range2Str( "0.1~9.9", "%" ), 0.1d, 9.9d );
        }

        private void btnSetupDehumidifyDeviation_Click( object sender, RoutedEventArgs e )
        {
              SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 264, 10d, Range2Str( "0.1~9.9", "%" ), 0.1d, 9.9d );
        }

        private void btnSetupDPDeviation_Click(object sender, RoutedEventArgs e)
        {
            // The pressure deviation is unscaled (factor 1), with a range of 1 to 100 in the
            // current pressure unit.
            SetupControllerValue(sender, dpUnit, 379, 1d, Range2Str("1~100", dpUnit), 1d, 100d);
        }

        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            // The current value comes from recent_data[145], the index for address 345, rather
            // than from the text block. Each damper handler follows the same address-minus-200
            // pairing (347 to 147, 346 to 146, 348 to 148).
            SetupControllerValue(Res2Str("oa_damper"), string.Format("{0}%", controller.recent_data[145]), "%", 345, 1d, Range2Str("0~100", "%"), 0d, 100d);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("ea_damper"), string.Format("{0}%", controller.recent_data[147]), "%", 347, 1d, Range2Str("0~100", "%"), 0d, 100d);
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("ra_damper"), string.Format("{0}%", controller.recent_data[146]), "%", 346, 1d, Range2Str("0~100", "%"), 0d, 100d);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("sa_damper"), string.Format("{0}%", controller.recent_data[148]), "%", 348, 1d, Range2Str("0~100", "%"), 0d, 100d);
        }
        
        private void btnSetupPowerReturn_Click( object sender, RoutedEventArgs e )
        {
            // After the range, the call passes true, a matched value of 0, the unused label, and
            // whether the current raw value at recent_data[48] (address 248) is 0. This lets the
            // dialog offer 0 as "unused" next to the 1 to 250 range, matching UpdateUI.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 248, 1, Range2Str("1~250", Res2Str("sec")), 1d, 250d, true, 0d, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnSetupStopDelay_Click( object sender, RoutedEventArgs e )
        {
            // Same single-value pattern for addresses 249 to 253, each checking its own
            // recent_data index for the 0 sentinel.
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 249, 1, Range2Str("1~250", Res2Str("sec")), 1d, 250d, true, 0d, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        private void btnSetupCoolingDelay_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 250, 1, Range2Str("1~250", Res2Str("sec")), 1d, 250d, true, 0d, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnSetupHeatingDelay_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 251, 1, Range2Str("1~250", Res2Str("sec")), 1d, 250d, true, 0d, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        private void btnSetupHumidDelay_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), txtSetupHumidDelay.Text, Res2Str("sec"), 252, 1, Range2Str("1~250", Res2Str("sec")), 1d, 250d, true, 0d, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 253, 1, Range2Str("1~250", Res2Str("sec")), 1d, 250d, true, 0d, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            // The dehumidify stop temperature uses factor 10, a range of 0.1 to 30.0℃, and 0 as
            // the unused value, matching the check UpdateUI applies to address 258.
            SetupControllerValue_SingleMatchedValue(Res2Str("dehumi_stop_temper"), txtSetupDeHumidStopTemp.Text, "℃", 258, 10, Range2Str("0.1~30.0", "℃"), 0.1d, 30d, true, 0d, Res2Str("unused"), controller.recent_data[58] == 0);
        }    

        private void btnSetupCoolingStep_Click( object sender, RoutedEventArgs e )
        {
            // The item codes must match UpdateUI's decoding of address 265: 0 unused, 1 to 4
            // steps, 5 direct, 6 inverse. recent_data[65] preselects the current choice.
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str("unused") );
            items.Add( 1, Res2Str("step1") );
            items.Add( 2, Res2Str("step2") );
            items.Add( 3, Res2Str("step3") );
            items.Add( 4, Res2Str("step4") );
            items.Add( 5, Res2Str("direct_prop") );
            items.Add( 6, Res2Str("inverse_prop") );
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[65], 265, true, items);
        }

        private void btnSetupHeatingStep_Click( object sender, RoutedEventArgs e )
        {
            // Heating lists codes 0 to 7, one step more than cooling, matching UpdateUI's decoding
            // of address 267.
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str("unused") );
            items.Add( 1, Res2Str("step1") );
            items.Add( 2, Res2Str("step2") );
            items.Add( 3, Res2Str("step3") );
            items.Add( 4, Res2Str("step4") );
            items.Add( 5, Res2Str("step5") );
            items.Add( 6, Res2Str("direct_prop") );
            items.Add(7, Res2Str("inverse_prop"));
            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[67], 267, true, items);
        }

        private void btnSetupHumidStep_Click( object sender, RoutedEventArgs e )
        {
            // The humidify list has two steps and then the proportional modes at codes 3 and 4,
            // matching the Humidifier animation branches in UpdateUI.
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str("unused") );
            items.Add( 1, Res2Str("step1") );
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("direct_prop"));
            items.Add(4, Res2Str("inverse_prop"));
            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[68], 268, true, items);
        }

        private void btnSetupCoolingAlternation_Click( object sender, RoutedEventArgs e )
        {
            // The three alternation handlers offer the same two codes that SettingSwitching
            // decodes, each writing its own address from 339 to 341.
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str("sequencial_switching") );
            items.Add( 1, Res2Str("integral_shift") );
            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[139], 339, true, items);
        }

        private void btnSetupHeatingAlternation_Click( object sender, RoutedEventArgs e )
        {
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str("sequencial_switching") );
            items.Add( 1, Res2Str("integral_shift") );
            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[140], 340, true, items);
        }

        private void btnSetupHumidAlternation_Click( object sender, RoutedEventArgs e )
        {
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str("sequencial_switching") );
            items.Add( 1, Res2Str("integral_shift") );
            SetupControllerListValue(Res2Str("humidify_shift"), controller.recent_data[141], 341, true, items);
        }
               
        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            // The dehumidify type written to address 266 also decides which list
            // btnSetupDehumidStep_Click builds and how UpdateUI labels address 376.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cooling"));
            items.Add(2, Res2Str("heating"));
            SetupControllerListValue(sender, controller.recent_data[66], 266, true, items);
        }

        private void btnSetupCoolingHumid_Click( object sender, RoutedEventArgs e )
        {
            // Two-value used/unused list for address 269. recent_data[69] preselects the current
            // value.
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str("unused") );
            items.Add( 1, Res2Str("used") );
            SetupControllerListValue(Res2Str("set_humi_in_cooling"), controller.recent_data[69], 269, true, items );
        }

        private void btnSetupDO18Output_Click( object sender, RoutedEventArgs e )
        {
            // The DO18 choices match the two codes UpdateUI decodes for address 337.
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str("wl") );
            items.Add( 1, Res2Str("dehumi") );
            SetupControllerListValue( "DO18", controller.recent_data[137], 337, true, items );
        }

        private void btnSetupSFAlarm_Click( object sender, RoutedEventArgs e )
        {
            // The alarm delay handlers pass the clicked button as the title source. Each pairs its
            // address (294 to 307) with recent_data at the address minus 200 to tell whether the
            // current value is the 0 sentinel.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 294, 1, Range2Str("1~250", Res2Str("sec")), 1d, 250d, true, 0d, Res2Str("unused"), controller.recent_data[94] == 0);
        }

        private void btnSetupRFAlarm_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 295, 1, Range2Str("1~250", Res2Str("sec")), 1d, 250d, true, 0d, Res2Str("unused"), controller.recent_data[95] == 0);
        }

        private void btnSetupCompAlarm_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 296, 1, Range2Str("1~250", Res2Str("sec")), 1d, 250d, true, 0d, Res2Str("unused"), controller.recent_data[96] == 0);
        }

        private void btnSetupHeatingAlarm_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 300, 1, Range2Str("1~250", Res2Str("sec")), 1d, 250d, true, 0d, Res2Str("unused"), controller.recent_data[100] == 0);
        }

        private void btnSetupHumidAlarm_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 301, 1, Range2Str("1~250", Res2Str("sec")), 1d, 250d, true, 0d, Res2Str("unused"), controller.recent_data[101] == 0);
        }

        private void btnSetupLeakAlarm_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 302, 1, Range2Str("1~250", Res2Str("sec")), 1d, 250d, true, 0d, Res2Str("unused"), controller.recent_data[102] == 0);
        }

        private void btnSetupDPAlarm_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 303, 1, Range2Str("1~250", Res2Str("sec")), 1d, 250d, true, 0d, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        private void btnSetupHalonAlarm_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 306, 1, Range2Str("1~250", Res2Str("sec")), 1d, 250d, true, 0d, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        private void btnSetupRemoteAlarm_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 307, 1, Range2Str("1~250", Res2Str("sec")), 1d, 250d, true, 0d, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The temperature alarm limits use factor 10, a range of -20.0 to 90.0℃, and -201 as
            // the unused value, the same sentinel UpdateUI tests at addresses 254 and 255.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 255, 10, Range2Str("-20.0~90.0", "℃"), -20d, 90d, true, -201d, Res2Str("unused"), controller.recent_data[55] == -201);
        }

        private void btnSetupHighTempAlarm_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 254, 10, Range2Str("-20.0~90.0", "℃"), -20d, 90d, true, -201d, Res2Str("unused"), controller.recent_data[54] == -201);
        }

        private void btnSetuplowHumidAlarm_Click( object sender, RoutedEventArgs e )
        {
            // The humidity alarm limits use -1 as the unused value, matching UpdateUI's test at
            // addresses 256 and 257, with a 0.0 to 100.0% range.
            SetupControllerValue_SingleMatchedValue(sender, "%", 257, 10, Range2Str("0.0~100.0", "%"), 0d, 100d, true, -1d, Res2Str("unused"), controller.recent_data[57] == -1);
        }

        private void btnSetupHighHumidAlarm_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue_SingleMatchedValue(sender, "%", 256, 10, Range2Str("0.0~100.0", "%"), 0d, 100d, true, -1d, Res2Str("unused"), controller.recent_data[56] == -1);
        }

        private void btnSetupHighDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The pressure alarms and range limits go through ParameterSetupControllerValue with
            // factor 1 and a -200 to 2500 range in the current unit.
            ParameterSetupControllerValue(sender, dpUnit, 334, 1d, Range2Str("-200~2500", dpUnit), -200d, 2500d);
        }

        private void btnSetupLowDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, dpUnit, 333, 1d, Range2Str("-200~2500", dpUnit), -200d, 2500d);
        }

        private void btnSetupDPMax_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, dpUnit, 336, 1d, Range2Str("-200~2500", dpUnit), -200d, 2500d);
        }

        private void btnSetupDPMin_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, dpUnit, 335, 1d, Range2Str("-200~2500", dpUnit), -200d, 2500d);
        }

        private void btnSetupDPProp_Click(object sender, RoutedEventArgs e)
        {
            // The list codes match UpdateUI's decoding of address 380: 0 direct, 1 inverse.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("direct_prop"));
            items.Add(1, Res2Str("inverse_prop"));
            SetupControllerListValue(sender, controller.recent_data[180], 380, true, items);
        }

        private void btnSetupDPFanMinOutput_Click(object sender, RoutedEventArgs e)
        {
            // The fan output limits are whole percentages from 0 to 100, written to addresses 381
            // and 382.
            ParameterSetupControllerValue(sender, "%", 381, 1, Range2Str("0~100", "%"), 0d, 100d);
        }

        private void btnSetupDPFanMaxOutput_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 382, 1, Range2Str("0~100", "%"), 0d, 100d);
        }

        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            // The three sensor-use handlers write addresses 353 to 355. These flags also gate the
            // outdoor, exhaust and mixed readings and rows in UpdateUI.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("oa_sensor"), controller.recent_data[153], 353, true, items);
        }

        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("ea_sensor"), controller.recent_data[154], 354, true, items);
        }

        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("mix_sensor"), controller.recent_data[155], 355, true, items);
        }

        private void btnSetupAI3Input_Click( object sender, RoutedEventArgs e )
        {
            // Writing address 351 changes whether UpdateUI shows the AI3 reading.
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str("unused") );
            items.Add( 1, Res2Str("used") );
            SetupControllerListValue(Res2Str("monitoring_temper"), controller.recent_data[151], 351, true, items );
        }

        private void btnSetupAI4Input_Click( object sender, RoutedEventArgs e )
        {
            // Writing address 352 does the same for AI4.
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str("unused") );
            items.Add( 1, Res2Str("used") );
            SetupControllerListValue(Res2Str("monitoring_humi"), controller.recent_data[152], 352, true, items );
        }

        /// <summary>
        /// Builds the twelve AO function choices, whose codes 0 to 11 line up with SettingAO, and
        /// opens the list dialog for the given AO address.
        /// </summary>
        private void SettingAOOutput( string name, int value, ushort address )
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            items.Add(9, "Fan");
            items.Add(10, "Mix");
            items.Add(11, Res2Str("dp_fan"));
            SetupControllerListValue(name, value, address, true, items );
        }

        private void btnSetupAO1Output_Click( object sender, RoutedEventArgs e )
        {
            // Each AO handler pairs its address (325 to 328) with recent_data at the address minus
            // 200 as the current selection.
            SettingAOOutput( "AO1", controller.recent_data[125], 325 );
        }

        private void btnSetupAO2Output_Click( object sender, RoutedEventArgs e )
        {
            SettingAOOutput( "AO2", controller.recent_data[126], 326 );
        }

        private void btnSetupAO3Output_Click( object sender, RoutedEventArgs e )
        {
            SettingAOOutput( "AO3", controller.recent_data[127], 327 );
        }

        private void btnSetupAO4Output_Click( object sender, RoutedEventArgs e )
        {
            SettingAOOutput( "AO4", controller.recent_data[128], 328 );
        }

        private void btnSetupAO1Correction_Click( object sender, RoutedEventArgs e )
        {
            // The title uses the AO name from the last UpdateUI. Before any update the name is
            // null, and string.Format turns it into an empty string, so the title starts with a
            // space. The range is -20 to 20 with factor 1.
            ParameterSetupControllerValue( string.Format("{0} {1}",ao1Name, Res2Str("calibration")), txtSetupAO1Correction.Text, "%", 329, 1, Range2Str("-20~20","%"), -20d, 20d );
        }

        private void btnSetupAO2Correction_Click( object sender, RoutedEventArgs e )
        {
            ParameterSetupControllerValue( string.Format("{0} {1}",ao2Name, Res2Str("calibration")), txtSetupAO2Correction.Text, "%", 330, 1, Range2Str("-20~20","%"), -20d, 20d );
        }

        private void btnSetupAO3Correction_Click( object sender, RoutedEventArgs e )
        {
            ParameterSetupControllerValue( string.Format("{0} {1}", ao3Name, Res2Str("calibration")), txtSetupAO3Correction.Text, "%", 331, 1, Range2Str("-20~20", "%"), -20d, 20d );
        }

        private void btnSetupAO4Correction_Click( object sender, RoutedEventArgs e )
        {
            ParameterSetupControllerValue(string.Format("{0} {1}", ao4Name, Res2Str("calibration")), txtSetupAO4Correction.Text, "%", 332, 1, Range2Str("-20~20", "%"), -20d, 20d);
        }

        private void btnSetupTempCorrection_Click( object sender, RoutedEventArgs e )
        {
            // The sensor corrections use factor 10 and a -20.0 to 20.0 range, matching the 0.1
            // scaling UpdateUI shows for each address.
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTempCorrection.Text, "℃", 312, 10, Range2Str("-20.0~20.0","℃"), -20d, 20d);
        }

        private void btnSetupHumidCorrection_Click( object sender, RoutedEventArgs e )
        {
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%", 313, 10, Range2Str("-20.0~20.0","%"), -20d, 20d);
        }

        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oa_temper_cal"), txtSetupOutdoorTempCorrection.Text, "℃", 356, 10, Range2Str("-20.0~20.0", "℃"), -20d, 20d);
        }

        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oa_humi_cal"), txtSetupOutdoorHumidCorrection.Text, "%", 357, 10, Range2Str("-20.0~20.0", "%"), -20d, 20d);
        }

        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ea_temper_cal"), txtSetupExhaustTempCorrection.Text, "℃", 358, 10, Range2Str("-20.0~20.0", "℃"), -20d, 20d);
        }

        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ea_humi_cal"), txtSetupExhaustHumidCorrection.Text, "%", 359, 10, Range2Str("-20.0~20.0", "%"), -20d, 20d);
        }

        private void btnSetupMixTempCorrection_Click( object sender, RoutedEventArgs e )
        {
            ParameterSetupControllerValue(Res2Str("mix_temp_cal"), txtSetupMixTempCorrection.Text, "℃", 360, 10, Range2Str("-20.0~20.0","℃"), -20d, 20d);
        }

        private void btnSetupMixHumidCorrection_Click( object sender, RoutedEventArgs e )
        {
            ParameterSetupControllerValue(Res2Str("mix_humi_cal"), txtSetupMixHumidCorrection.Text, "%", 361, 10, Range2Str("-20.0~20.0","%"), -20d, 20d);
        }

        private void btnSetupWatchTemperCal_Click( object sender, RoutedEventArgs e )
        {
            ParameterSetupControllerValue(Res2Str("monitoring_temper_cal"), txtSetupWatchTemperCal.Text, "℃", 371, 10, Range2Str("-20.0~20.0", "℃"), -20d, 20d);
        }

        private void btnSetupWatchHumiCal_Click( object sender, RoutedEventArgs e )
        {
            ParameterSetupControllerValue(Res2Str("monitoring_humi_cal"), txtSetupWatcHumiCal.Text, "%", 372, 10, Range2Str("-20.0~20.0", "%"), -20d, 20d);
        }

        private void btnSetupDPCal_Click(object sender, RoutedEventArgs e)
        {
            // The pressure calibration is unscaled, with a range of -100 to 100 in the current
            // unit.
            ParameterSetupControllerValue(sender, dpUnit, 369, 1d, Range2Str("-100~100", dpUnit), -100d, 100d);
        }

        private void btnSetupDPSensor_Click(object sender, RoutedEventArgs e)
        {
            // The codes match UpdateUI's test of address 373, where 1 and 2 select which pressure
            // register is shown.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "AI1");
            items.Add(2, "AI2");
            SetupControllerListValue(sender, controller.recent_data[173], 373, true, items);
        }

        private void btnSetupFanProportion_Click(object sender, RoutedEventArgs e)
        {
            // The fan proportion is a whole percentage from 0 to 100 at address 374.
            SetupControllerValue(sender, "%", 374, 1d, Range2Str("0~100", "%"), 0d, 100d);
        }

        private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            // The damper delay follows the same seconds and 0-unused pattern as the other delays,
            // using recent_data[175] for address 375.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 375, 1, Range2Str("1~250", Res2Str("sec")), 1d, 250d, true, 0d, Res2Str("unused"), controller.recent_data[175] == 0);
        }

        private void btnSetupControlTempRecordUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // The control record limits use factor 10. Upper and lower limits share the same range
            // and are not checked against each other here.
            ParameterSetupControllerValue(sender, "℃", 366, 10, Range2Str("-50.0~100.0", "℃"), -50d, 100d);
        }

        private void btnSetupControlTempRecordLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 365, 10, Range2Str("-50.0~100.0", "℃"), -50d, 100d);
        }

        private void btnSetupControlHumiRecordUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 368, 10, Range2Str("0.0~100.0", "%"), 0d, 100d);
        }

        private void btnSetupControlHumiRecordLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 367, 10, Range2Str("0.0~100.0", "%"), 0d, 100d);
        }

        private void btnSetupMixDamper_Click( object sender, RoutedEventArgs mxe )
        {
            // The current text is built from recent_data[177] (address 377) rather than read from
            // txtSetupMixDamper.
            SetupControllerValue(Res2Str("mix_damper"), string.Format( "{0}%", controller.recent_data[177] ), "%", 377, 1d, Range2Str("0~100", "%"), 0d, 100d);
        }

        private void btnSetupDehumidStep_Click( object sender, RoutedEventArgs mxe )
        {
            // The choices depend on the stored dehumidify type in recent_data[66]. Type 1 adds
            // codes 1 to 6, type 2 adds codes 1 to 7, and any other type offers only "unused".
            // This mirrors how UpdateUI labels address 376.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            int state = controller.recent_data[66];
            if (state == 1)
            {
                items.Add(1, Res2Str("step1_3"));
                items.Add(2, Res2Str("step2_3"));
                items.Add(3, Res2Str("step3_3"));
                items.Add(4, Res2Str("step4_3"));
                items.Add(5, Res2Str("direct_prop"));
                items.Add(6, Res2Str("inverse_prop"));
            }
            else if (state == 2)
            {
                items.Add(1, Res2Str("step1_3"));
                items.Add(2, Res2Str("step2_3"));
                items.Add(3, Res2Str("step3_3"));
                items.Add(4, Res2Str("step4_3"));
                items.Add(5, Res2Str("step5_3"));
                items.Add(6, Res2Str("direct_prop"));
                items.Add(7, Res2Str("inverse_prop"));
            }
            
            SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[176], 376, true, items);
        }

        private void imgPower_MouseUp( object sender, MouseButtonEventArgs e )
        {
	        // Without a controller there is no recent_data to read, so the click shows an error
	        // box and returns.
	        if( controller == null )
	        {
                MessageBox.Show( Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand );
		        return;
	        }

            // Passes address 244, its current raw value from recent_data[44], and mask 0x01, the
            // same power bit UpdateUI reads to draw imgPower.
            SetupChangePowerValue( 244, ( ushort )controller.recent_data[44], 0x01 );
        }

        private void btnSchedule_Click( object sender, RoutedEventArgs e )
        {
            // The dialog is filled from recent_data before it is shown. Indexes 71 to 77 are the
            // Sunday to Saturday start times, 78 to 84 the end times, 85 to 91 the per-day use
            // flags, and 162 the overall schedule flag.
            ScheduleWndForHVAC window = new ScheduleWndForHVAC();

            // Checkboxes are only ever set to checked here, and a fresh window is created on each
            // click. A zero value leaves the dialog's default state.
            if( controller.recent_data[162] > 0 ) window.chkUseSchedule.IsChecked = true;

            if( controller.recent_data[85] > 0 ) window.chkSundayUse.IsChecked = true;
            window.cmbSundayStartTime.SelectedIndex = controller.recent_data[71];
            window.cmbSundayEndTime.SelectedIndex = controller.recent_data[78];

            if( controller.recent_data[86] > 0 ) window.chkMondayUse.IsChecked = true;
	        window.cmbMondayStartTime.SelectedIndex = controller.recent_data[72];
	        window.cmbMondayEndTime.SelectedIndex = controller.recent_data[79];

	        if( controller.recent_data[87] > 0 ) window.chkTuesdayUse.IsChecked = true;
	        window.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[73];
	        window.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[80];

	        if( controller.recent_data[88] > 0 ) window.chkWednsdayUse.IsChecked = true;
	        window.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[74];
	        window.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[81];

	        if( controller.recent_data[89] > 0 ) window.chkThursdayUse.IsChecked = true;
	        window.cmbThursdayStartTime.SelectedIndex = controller.recent_data[75];
	        window.cmbThursdayEndTime.SelectedIndex = controller.recent_data[82];

	        if( controller.recent_data[90] > 0 ) window.chkFridayUse.IsChecked = true;
	        window.cmbFridayStartTime.SelectedIndex = controller.recent_data[76];
	        window.cmbFridayEndTime.SelectedIndex = controller.recent_data[83];

	        if( controller.recent_data[91] > 0 ) window.chkSaturdayUse.IsChecked = true;
	        window.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[77];
	        window.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[84];

            // Nothing is written unless the dialog returns true.
            if( window.ShowDialog().Value )
	        {
		        // The running check happens after the dialog closes, so edits made while the unit
		        // is running (bit 0 of recent_data[44]) are discarded with a message.
		        int iVal = ( int )controller.recent_data[44];
		        bool running = (iVal & 0x01) > 0;
		        
                if( running )
		        {
			        MessageBox.Show( Res2Str("cant_change_on_running") ); return;
		        }

		        ushort uVal = 0;

                // Writes go in a fixed order: the schedule flag to 362, then start times to 271 to
                // 277, end times to 278 to 284, and use flags to 285 to 291. Each address is the
                // read index plus 200.
                SetValueForController( 362, window.chkUseSchedule.IsChecked.Value ? 1.0 : 0.0);

                uVal = ( ushort )window.cmbSundayStartTime.SelectedIndex;
		        // The combo box's selected index is sent as the raw value.
		        SetValueForController( ( ushort )271, uVal);

		        uVal = ( ushort )window.cmbMondayStartTime.SelectedIndex;
		        SetValueForController( ( ushort )272, uVal);

		        uVal = ( ushort )window.cmbTuesdayStartTime.SelectedIndex;
		        SetValueForController( ( ushort )273, uVal);

		        uVal = ( ushort )window.cmbWednsdayStartTime.SelectedIndex;
		        SetValueForController( ( ushort )274, uVal);

		        uVal = ( ushort )window.cmbThursdayStartTime.SelectedIndex;
		        SetValueForController( ( ushort )275, uVal);

		        uVal = ( ushort )window.cmbFridayStartTime.SelectedIndex;
		        SetValueForController( ( ushort )276, uVal);

		        uVal = ( ushort )window.cmbSaturdayStartTime.SelectedIndex;
		        SetValueForController( ( ushort )277, uVal);

		        uVal = ( ushort )window.cmbSundayEndTime.SelectedIndex;
		        SetValueForController( ( ushort )278, uVal);

		        uVal = ( ushort )window.cmbMondayEndTime.SelectedIndex;
		        SetValueForController( ( ushort )279, uVal);

		        uVal = ( ushort )window.cmbTuesdayEndTime.SelectedIndex;
		        SetValueForController( ( ushort )280, uVal);

		        uVal = ( ushort )window.cmbWednsdayEndTime.SelectedIndex;
		        SetValueForController( ( ushort )281, uVal);

		        uVal = ( ushort )window.cmbThursdayEndTime.SelectedIndex;
		        SetValueForController( ( ushort )282, uVal);

		        uVal = ( ushort )window.cmbFridayEndTime.SelectedIndex;
		        SetValueForController( ( ushort )283, uVal);

		        uVal = ( ushort )window.cmbSaturdayEndTime.SelectedIndex;
		        SetValueForController( ( ushort )284, uVal);

		        // Each day's checkbox becomes 1 or 0.
		        uVal = ( ushort )(window.chkSundayUse.IsChecked.Value ? 1 : 0 );
		        SetValueForController( ( ushort )285, uVal);

		        uVal = ( ushort )(window.chkMondayUse.IsChecked.Value  ? 1 : 0 );
		        SetValueForController( ( ushort )286, uVal);

		        uVal = ( ushort )(window.chkTuesdayUse.IsChecked.Value ? 1 : 0 );
		        SetValueForController( ( ushort )287, uVal);

		        uVal = ( ushort )(window.chkWednsdayUse.IsChecked.Value ? 1 : 0 );
		        SetValueForController( ( ushort )288, uVal);

		        uVal = ( ushort )(window.chkThursdayUse.IsChecked.Value ? 1 : 0 );
		        SetValueForController( ( ushort )289, uVal);

		        uVal = ( ushort )(window.chkFridayUse.IsChecked.Value ? 1 : 0 );
		        SetValueForController( ( ushort )290, uVal);

		        uVal = ( ushort )(window.chkSaturdayUse.IsChecked.Value ? 1 : 0 );
		        // Only this last write passes a message, so the "schedule changed" text goes with
		        // the final write.
		        SetValueForController( ( ushort )291, uVal, Res2Str("changed_schedule") );
	        }
        }

        /// <summary>
        /// Resets the view to a blank state: panels off, power image cleared, stop labels hidden,
        /// every text cleared, and every LED and animation turned off. This is separate from the
        /// stop flags, which only the next UpdateUI changes.
        /// </summary>
        public override void InitializeUI()
        {
            // Goes through the same queued SetHVACState path as UpdateUI, so the off style is
            // applied asynchronously.
            SetHVACState(bdCooing, false);
            SetHVACState(bdHeating, false);
            SetHVACState(bdHumid, false);
            SetHVACState(bdDehumid, false);
            SetImagePowerButton(imgPower, 0, 0);

            // The labels are hidden here, but the next timer tick sets their visibility again from
            // bHaronStop and bRemoteStop.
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
            UpdateTextBlock(txtSetupDamperDelay, "");
            UpdateTextBlock(txtSetupDehumidAlternation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");
            UpdateTextBlock(txtSetupDeHumidStopTemp, "");
            UpdateTextBlock(txtSetupDO18Output, "");
            UpdateTextBlock(txtSetupDPAlarm, "");
            UpdateTextBlock(txtSetupEADamper, "");
            UpdateTextBlock(txtSetupExhaustHumidCorrection, "");
            UpdateTextBlock(txtSetupExhaustSensor, "");
            UpdateTextBlock(txtSetupExhaustTempCorrection, "");
            UpdateTextBlock(txtSetupFanProportion, "");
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
	        UpdateTextBlock(txtSetupDPMin, "");
	        UpdateTextBlock(txtSetupHumidStep, "");
            UpdateTextBlock(txtSetupDPMax, "");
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
            UpdateTextBlock(txtSetupRADamper, "");
            UpdateTextBlock(txtSetupRemoteAlarm, "");
            UpdateTextBlock(txtSetupRFAlarm, "");
            UpdateTextBlock(txtSetupSADamper, "");
            UpdateTextBlock(txtSetupDPSensor, "");
            UpdateTextBlock(txtSetupSFAlarm, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupTempCorrection, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupLowDPAlarm, "");
            UpdateTextBlock(txtSetupHighDPAlarm, "");
            UpdateTextBlock(txtSetupControlHumiRecordLowerLimit, "");
            UpdateTextBlock(txtSetupControlHumiRecordUpperLimit, "");
            UpdateTextBlock(txtSetupWatchTemperCal, "");
            UpdateTextBlock(txtSetupControlTempRecordLowerLimit, "");
            UpdateTextBlock(txtSetupControlTempRecordUpperLimit, "");
            UpdateTextBlock(txtSetupWatcHumiCal, "");
            UpdateTextBlock(txtSetupMixDamper, "");
            UpdateTextBlock(txtSetupDehumiStep, "");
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

            // A data byte of 0 with each LED's mask turns every output LED off. The masks repeat
            // those UpdateUI uses for addresses 207 to 209.
            SetLEDForSystem(0x00, 0x01, imgOutputSupplyFan);
            SetLEDForSystem(0x00, 0x02, imgOutputReturnFan);
            SetLEDForSystem(0x00, 0x04, imgOutputSol1);
            SetLEDForSystem(0x00, 0x08, imgOutputComp1);
            SetLEDForSystem(0x00, 0x10, imgOutputSol2);
            SetLEDForSystem(0x00, 0x20, imgOutputComp2);
            SetLEDForSystem(0x00, 0x40, imgOutputSol3);
            SetLEDForSystem(0x00, 0x80, imgOutputComp3);
            SetLEDForSystem(0x00, 0x01, imgOutputSol4);
            SetLEDForSystem(0x00, 0x02, imgOutputComp4);
            SetLEDForSystem(0x00, 0x04, imgOutputHeater1);
            SetLEDForSystem(0x00, 0x08, imgOutputHeater2);
            SetLEDForSystem(0x00, 0x10, imgOutputHeater3);
            SetLEDForSystem(0x00, 0x20, imgOutputHeater4);
            SetLEDForSystem(0x00, 0x40, imgOutputHeater5);
            SetLEDForSystem(0x00, 0x80, imgOutputHumi1);
            SetLEDForSystem(0x00, 0x01, imgOutputHumi2);
            SetLEDForSystem(0x00, 0x02, imgOutputVariable);
            SetLEDForSystem(0x00, 0x04, imgOutputWaterSupply);

            // Each warning LED is cleared with a zero byte and the same mask UpdateUI uses for it.
            SetLEDForWarning(0x00, 0x01, imgWarnSupplyFan);
            SetLEDForWarning(0x00, 0x02, imgWarnReturnFan);
            SetLEDForWarning(0x00, 0x10, imgWarnAI1Sensor);
            SetLEDForWarning(0x00, 0x40, imgWarnAI3Sensor);
            SetLEDForWarning(0x00, 0x80, imgWarnAI4Sensor);
            SetLEDForWarning(0x00, 0x01, imgWarnTemperSensor);
            SetLEDForWarning(0x00, 0x02, imgWarnHumiSensor);
            SetLEDForWarning(0x00, 0x04, imgWarnComp1);
            SetLEDForWarning(0x00, 0x08, imgWarnComp2);
            SetLEDForWarning(0x00, 0x10, imgWarnComp3);
            SetLEDForWarning(0x00, 0x20, imgWarnComp4);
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
            SetLEDForWarning(0x00, 0x04, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(0x00, 0x08, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(0x00, 0x10, imgWarnExhaustTemperSensor);
            SetLEDForWarning(0x00, 0x20, imgWarnExhaustHumiSensor);
            SetLEDForWarning(0x00, 0x40, imgWarnMixedTemperSensor);
            SetLEDForWarning(0x00, 0x80, imgWarnMixedHumiSensor);
            
            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");
            UpdateTextBlock(txtAO4, "");
            UpdateTextBlock(txtAI1, "");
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
            // Every animation state UpdateUI can set to true is reset to false, including all four
            // dampers, which only a new AO decode can show again.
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
        #endregion
    }
}
