/*
 * Shows the live status and setup values of one HVAC controller in a WPF detail view, and sends
 * edited setup values back to it. UpdateUI takes a raw data block and reads each register through
 * Util.CalAddress by address, as a low byte, a high byte, or a signed or unsigned 16-bit word. It
 * then pushes formatted text, LED bit states, border styles and animation keys to the controls.
 * The button handlers read the current value from controller.recent_data at the register address
 * minus 200. They pass a title, the address, a scale and a range to the setup helpers; the scale
 * matches the 0.1 factor UpdateUI uses for that register. UpdateUI sets two stop flags that a
 * one-second timer reads to blink two banners, and InitializeUI blanks every field back to its
 * empty state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Common;
using Util;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACDDC470PellaRixCleanV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACDDC470PellaRixCleanV100 : BaseDetailView
    {
        /// <summary>
        /// Styles for the four mode borders, applied by SetHVACStateCall. Both stay null until Init
        /// resolves them from the view's resources. Because of the as cast, a missing or non-Style
        /// resource also leaves the field null instead of throwing.
        /// </summary>
        Style hvacOnStyle = null;
        Style hvacOffStyle = null;
        /// <summary>
        /// Builds the view without assigning controller first, so the protocol-key check in Init
        /// only acts if controller already holds a value at that point.
        /// </summary>
        public DV_HVACDDC470PellaRixCleanV100()
        {
            // InitializeComponent must run before Init, because Init reads this.Resources and
            // touches named controls that only exist after the XAML is loaded.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Assigns controller before calling Init, so that Init can read the protocol key and
        /// reveal the mix-damper and dehumidify-step buttons. Swapping the assignment and Init
        /// would skip that check. The controller name goes straight into the header text block.
        /// </summary>
        public DV_HVACDDC470PellaRixCleanV100(Controller ctrl, string controllerName)
        {            
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// Written by UpdateUI from the Halon and remote channels and read by stopFlickerTimer_Tick
        /// once per second. These two fields are the only state that the data path and the timer
        /// share; nothing else in this view clears them.
        /// </summary>
        bool bHaronStop = false;
        bool bRemoteStop = false;
        /// <summary>
        /// Created and started in Init. The Loaded and Unloaded handlers restart and stop it, so
        /// ticks only run while the view is in a visual tree.
        /// </summary>
        DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// One-time setup shared by both constructors. It resolves the two state styles, wires the
        /// blink timer, hides every optional fan and damper animation until data claims them, and
        /// shows extra setup buttons for one protocol key.
        /// </summary>
        void Init()
        {
            // The resource keys must match the XAML exactly; a typo silently yields null here and
            // every mode border later gets a null Style.
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            // The timer ticks every second while the view is loaded, so the banners keep blinking
            // without any further call.
            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += stopFlickerTimer_Tick;
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            // Loaded can be raised again when the view is reattached after an Unloaded stopped the
            // timer, so the timer is started again here.
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();
            
            // All six Show keys start false. UpdateUI later turns a damper key on only when one of
            // the four analog outputs is assigned to that damper in the current data block.
            UpdateAnimation(ani, "ShowEAFan", false);
            UpdateAnimation(ani, "ShowRAFan", false);
            UpdateAnimation(ani, "ShowOADamper", false);
            UpdateAnimation(ani, "ShowRADamper", false);
            UpdateAnimation(ani, "ShowEADamper", false);
            UpdateAnimation(ani, "ShowSADamper", false);

            // The parameterless constructor can reach this point with controller unset, so the
            // protocol check is guarded.
            if (controller != null)
            {
                // Only controllers whose ProtocolKey is exactly this string get the mix-damper and
                // dehumidify-step setup buttons. Any other key leaves both buttons as the XAML
                // defines them.
                if (controller.ProtocolKey == "HVDDC470V132001")
                {
                    ShowControl(btnSetupMixDamper, true);
                    ShowControl(btnSetupDehumiStep, true);
                }
            }
        }

        /// <summary>
        /// Runs once per second on the dispatcher thread, so it may touch the banners directly.
        /// While a flag is set, the banner flips between Visible and Hidden on each tick: one
        /// second shown, one second hidden. When the flag clears, the next tick forces the banner
        /// Hidden, so it disappears within one second.
        /// </summary>
        void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            // The flag may have been changed by UpdateUI since the last tick; only the flag's
            // value at tick time matters.
            if (bHaronStop)
            {
                if (txtHaronStop.Visibility == Visibility.Visible)
                    txtHaronStop.Visibility = Visibility.Hidden;
                else
                    txtHaronStop.Visibility = Visibility.Visible;
            }
            else
            {
                // Forcing Hidden on every tick while the flag is clear also covers the case where
                // the banner was left Visible at the moment the flag dropped.
                txtHaronStop.Visibility = Visibility.Hidden;
            }

            // Same toggle for the remote-stop banner. It is driven independently by bRemoteStop,
            // so both banners can blink at once and may be in or out of phase.
            if (bRemoteStop)
            {
                if (txtRemoteStop.Visibility == Visibility.Visible)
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
        /// Decodes one raw data block into every displayed value. Each Util.CalAddress call takes a
        /// register address, not a byte offset, while a few spots index data directly by byte. The
        /// regions run top to bottom, and later steps use values read earlier (outDefrostStep,
        /// ai3Input, ai4Input), so moving a region can change results.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty block returns before any control changes, so the view keeps showing
            // the last decoded values.
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] temp = new byte[2];
            // Value holds signed 16-bit readings such as temperatures and corrections; UValue
            // holds unsigned counts, percents and times. Picking the wrong one changes how
            // negative raw words are shown.
            Int16 Value;
            UInt16 UValue;
            string strValue;
            // outDefrostStep is read from 266 in the setup region and reused at 376 to choose the
            // dehumidify step table, so it must be assigned before that point.
            byte outDisp, outMode, outDefrostStep;            
            string sCoolingStep = string.Empty;
            string sHeatingStep = string.Empty;
            string sHumiStep = string.Empty;
            string sHumiStepUnit = string.Empty;
            string sHumiStarus = string.Empty;
            string sHeatingStatus = string.Empty;
            string sDehumiStep = string.Empty;
            // One flag per damper, in OA, EA, RA, SA order. The array is allocated fresh on every
            // call, so a damper stays visible only while some analog output in this block is
            // assigned to it.
            bool[] bUseDamperAO = new bool[4];

            {
                #region Output Channel

                #region Output Channel_TrendRecord_Account(207)
                // The low byte of register 207 packs eight output channel states, one bit per
                // mask. Mask 1 is the supply fan, mask 2 the return fan, then solenoid and
                // compressor alternate for stages 1 to 3. Example: 0x09 sets masks 1 and 8, the
                // supply fan and compressor 1 images.
                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 207);
                SetLEDForSystem(outDisp, 1, imgOutputSupplyFan);
                SetLEDForSystem(outDisp, 2, imgOutputReturnFan);

                
                SetLEDForSystem(outDisp, 4, imgOutputSol1);
                SetLEDForSystem(outDisp, 8, imgOutputComp1);
                SetLEDForSystem(outDisp, 16, imgOutputSol2);
                SetLEDForSystem(outDisp, 32, imgOutputComp2);
                SetLEDForSystem(outDisp, 64, imgOutputSol3);
                SetLEDForSystem(outDisp, 128, imgOutputComp3);
                #endregion

                #region Output Channel_TrendRecord_Account(208)
                // Register 208 continues the bit map. Masks 1 and 2 are the stage 4 solenoid and
                // compressor, masks 4 to 64 are heaters 1 to 5, and mask 128 is humidifier 1.
                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 208);
                SetLEDForSystem(outDisp, 1, imgOutputSol4);
                SetLEDForSystem(outDisp, 2, imgOutputComp4);

                
                SetLEDForSystem(outDisp, 4, imgOutputHeater1);
                SetLEDForSystem(outDisp, 8, imgOutputHeater2);
                SetLEDForSystem(outDisp, 16, imgOutputHeater3);
                SetLEDForSystem(outDisp, 32, imgOutputHeater4);
                SetLEDForSystem(outDisp, 64, imgOutputHeater5);
                
                SetLEDForSystem(outDisp, 128, imgOutputHumi1);
                #endregion

                #region Output Channel_TrendRecord_Account(209)
                // Register 209 maps only its three lowest bits here: humidifier 2, the variable
                // output and water supply. Masks 8 to 128 are not passed to any image.
                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 209);
                SetLEDForSystem(outDisp, 1, imgOutputHumi2);
                SetLEDForSystem(outDisp, 2, imgOutputVariable );

                
                SetLEDForSystem(outDisp, 4, imgOutputWaterSupply);
                #endregion

                #endregion

                #region Warning Channel

                #region Halon Status 306
                // A nonzero value at 306 is also the Halon alarm time, shown later in seconds.
                // Zero means unused, and then the stop flag is cleared regardless of the raw bits.
                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 306);
                if (outDisp != 0)
                {
                    // The stop state comes from two raw bytes rather than register reads. Bit 0 of
                    // data[28] is compared with bit 4 of data[187].
                    bool bHaronState, bHaronWarn;
                    bHaronState = (data[28] & 0x01) > 0;
                    bHaronWarn = (data[187] & 0x10) > 0;
                    // The flag is set when both bits agree, whether both are set or both are
                    // clear, and cleared when they differ. Example: data[28]=0x01 and
                    // data[187]=0x10 gives true, and data[28]=0x01 and data[187]=0x00 gives false.
                    if (bHaronState == bHaronWarn) bHaronStop = true;
                    else bHaronStop = false;
                }
                else
                    bHaronStop = false;
                #endregion

                #region Remote Status 307
                // Same scheme for the remote stop, with address 307 as the enable, comparing bit 1
                // of data[28] with bit 5 of data[187]. The local names reuse the Halon wording but
                // hold the remote bits.
                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 307);
                if (outDisp != 0)
                {
                    bool bHaronState, bHaronWarn;
                    bHaronState = (data[28] & 0x02) > 0;
                    bHaronWarn = (data[187] & 0x20) > 0;
                    if (bHaronState == bHaronWarn) bRemoteStop = true;
                    else bRemoteStop = false;
                }
                else
                    bRemoteStop = false;
                #endregion

                // Register 373 selects the control sensor: 0 is the STH-CR5N entry and anything
                // else is AI, matching the decoding near the end of this method. Here it decides
                // which register pair feeds the current temperature and humidity.
                outMode = Util.CalAddress.mGetConverterAddrToLowByte(data, 373);

                #region Monitoring Temperature And Humidity 213 & 214 or 220 & 221
                if (outMode == 0)
                {
                    // Signed tenths: raw 235 shows 23.5℃ and raw -15 shows -1.5℃. The same number
                    // without the unit goes to the Temper animation key.
                    Value = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
                    UpdateTextBlock(curTemper, string.Format("{0:F1}℃", Value * 0.1));
                    UpdateAnimation(ani, "Temper", string.Format("{0:F1}", Value * 0.1));

                    // Humidity is also read signed here and scaled by 0.1, so raw 455 shows 45.5%.
                    Value = Util.CalAddress.mGetConverterAddrToInt16(data, 214);
                    UpdateTextBlock(curHumid, string.Format("{0:F1}%", Value * 0.1));
                    UpdateAnimation(ani, "Humi", string.Format("{0:F1}", Value * 0.1));
                }
                else
                {
                    // With an AI control sensor the readings come from 220 and 221 instead, scaled
                    // the same way.
                    Value = Util.CalAddress.mGetConverterAddrToInt16(data, 220);
                    UpdateTextBlock(curTemper, string.Format("{0:F1}℃", Value * 0.1));
                    UpdateAnimation(ani, "Temper", string.Format("{0:F1}", Value * 0.1));

                    Value = Util.CalAddress.mGetConverterAddrToInt16(data, 221);
                    UpdateTextBlock(curHumid, string.Format("{0:F1}%", Value * 0.1));
                    UpdateAnimation(ani, "Humi", string.Format("{0:F1}", Value * 0.1));
                }

                #endregion

                #region Anlog Output(215 ~ 218)
                // Analog outputs 1 to 4 are shown as whole unscaled percents. The same text feeds
                // the Cooling, Heating, Humidifying and Dehumidifying animation keys in that fixed
                // order, whatever function each output is assigned at 325 to 328.
                UValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 215);
                strValue = string.Format("{0}%", UValue);
                UpdateTextBlock(txtAO1, strValue);
                UpdateAnimation(ani, "Cooling", strValue);
                
                // Register 216 drives the second analog output's text and the Heating animation
                // key.
                UValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
                strValue = string.Format("{0}%", UValue);
                UpdateTextBlock(txtAO2, strValue);
                UpdateAnimation(ani, "Heating", strValue);

                // Register 217 drives the third analog output's text and the Humidifying animation
                // key.
                UValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
                strValue = string.Format("{0}%", UValue);
                UpdateTextBlock(txtAO3, strValue);
                UpdateAnimation(ani, "Humidifying", strValue);

                // Register 218 drives the fourth analog output's text and the Dehumidifying
                // animation key.
                UValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
                strValue = string.Format("{0}%", UValue);
                UpdateTextBlock(txtAO4, strValue);
                UpdateAnimation(ani, "Dehumidifying", strValue);
                #endregion

                #region Optional Input Channel(222, 223)
                // The value at 222 is read even when unused; the flag at 351 alone decides whether
                // the reading or the unused text is shown.
                Value = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
                if (Util.CalAddress.mGetConverterAddrToLowByte(data, 351) == 0) strValue = Res2Str("unused");
                else strValue = string.Format("{0:F1}℃", Value * 0.1);
                UpdateTextBlock(txtAI3, strValue);

                // Humidity input 4 follows the same rule with flag 352, scaled by 0.1 as a
                // percent.
                Value = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
                if (Util.CalAddress.mGetConverterAddrToLowByte(data, 352) == 0) strValue = Res2Str("unused");
                else strValue = string.Format("{0:F1}%", Value * 0.1);
                UpdateTextBlock(txtAI4, strValue);
                #endregion

                #region Work Status (226, 227, 228, 229)
                // Current stage counts per function. Each is an unsigned count followed by the
                // localized step suffix, so 2 becomes the digit 2 plus that suffix.
                UValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 226);
                sDehumiStep = string.Format("{0}{1}", UValue, Res2Str("step"));
                UpdateTextBlock(txtDehumiStep, sDehumiStep);
                
                // Register 227 is the cooling stage count. The dehumidify count at 226 comes first
                // even though the setup region treats dehumidify last.
                UValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 227);
                sCoolingStep = string.Format("{0}{1}", UValue, Res2Str("step"));
                UpdateTextBlock(txtCoolingStep, sCoolingStep);

                UValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 228);
                sHeatingStep = string.Format("{0}{1}", UValue, Res2Str("step"));
                UpdateTextBlock(txtHeatingStep, sHeatingStep);

                UValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 229);
                sHumiStep = string.Format("{0}{1}", UValue, Res2Str("step"));
                UpdateTextBlock(txtHumiStep, sHumiStep);
                #endregion

                #region Optional Sensor(230 ~ 238)
                #region Optional Sensor(230, 231)
                // The outdoor pair at 230/231 is shown only when flag 353 is nonzero; otherwise a
                // dash is shown. Temperature is read signed and humidity unsigned, both in tenths.
                // Flag 353 also sizes the outdoor grid row later in this method.
                Value = Util.CalAddress.mGetConverterAddrToInt16(data, 230);
                if (Util.CalAddress.mGetConverterAddrToLowByte(data, 353) == 0) strValue = "-";
                else strValue = string.Format("{0:F1}℃", Value * 0.1);
                UpdateTextBlock(curOutdoorTemper, strValue);

                // The humidity word is unsigned, so it cannot show a negative value even if the
                // raw word has its top bit set.
                UValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 231);
                if (Util.CalAddress.mGetConverterAddrToLowByte(data, 353) == 0) strValue = "-";
                else strValue = string.Format("{0:F1}%", UValue * 0.1);
                UpdateTextBlock(curOutdoorHumi, strValue);
                #endregion

                #region Optional Sensor(232, 233)
                // Exhaust pair at 232/233, gated by flag 354, with the same scaling and dash
                // fallback.
                Value = Util.CalAddress.mGetConverterAddrToInt16(data, 232);
                if (Util.CalAddress.mGetConverterAddrToLowByte(data, 354) == 0) strValue = "-";
                else strValue = string.Format("{0:F1}℃", Value * 0.1);
                UpdateTextBlock(curExhaustTemper, strValue);

                UValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 233);
                if (Util.CalAddress.mGetConverterAddrToLowByte(data, 354) == 0) strValue = "-";
                else strValue = string.Format("{0:F1}%", UValue * 0.1);
                UpdateTextBlock(curExhaustHumi, strValue);                
                #endregion

                #region Optional Sensor(234, 235)
                // Mixed-air pair at 234/235, gated by flag 355.
                Value = Util.CalAddress.mGetConverterAddrToInt16(data, 234);
                if (Util.CalAddress.mGetConverterAddrToLowByte(data, 355) == 0) strValue = "-";
                else strValue = string.Format("{0:F1}℃", Value * 0.1);
                UpdateTextBlock(curMixedTemper, strValue);

                UValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 235);
                if (Util.CalAddress.mGetConverterAddrToLowByte(data, 355) == 0) strValue = "-";
                else strValue = string.Format("{0:F1}%", UValue * 0.1);
                UpdateTextBlock(curMixedHumi, strValue);
                #endregion

                #region Proportion(236 ~ 238)
                // Proportions for cooling, heating, humidifying and dehumidifying at 236 to 239,
                // shown as unscaled percents.
                UValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 236);                
                UpdateTextBlock(txtCoolingProportion, string.Format("{0}%", UValue));

                UValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 237);
                UpdateTextBlock(txtHeatingProportion, string.Format("{0}%", UValue));

                UValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 238);
                UpdateTextBlock(txtHumiProportion, string.Format("{0}%", UValue));

                UValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 239);
                UpdateTextBlock(txtDehumiProportion, string.Format("{0}%", UValue));
                #endregion

                #endregion

                #region Status 244

                // The low byte of register 244 holds the run status. Bit 0 goes to the power image
                // through mask 1, and bits 1 to 4 switch the cooling, heating, humidifying and
                // dehumidifying borders. Example: 0x05 marks power on with heating active and the
                // other three modes off. imgPower_MouseUp and btnSchedule_Click read the same
                // power bit from recent_data[44].
                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 244);
                SetImagePowerButton(imgPower, outDisp, 1);

                // Each border is set on both branches, so a mode that turns off in a later block
                // loses its on style.
                if ((outDisp & 0x02) > 0) SetHVACState(bdCooing, true);
                else SetHVACState(bdCooing, false);

                if ((outDisp & 0x04) > 0) SetHVACState(bdHeating, true);
                else SetHVACState(bdHeating, false);

                if ((outDisp & 0x08) > 0) SetHVACState(bdHumid, true);
                else SetHVACState(bdHumid, false);

                if ((outDisp & 0x10) > 0) SetHVACState(bdDehumid, true);
                else SetHVACState(bdDehumid, false);

                #endregion

                #region Warning Display 245

                // Register 245 low byte: masks 1 and 2 are the supply and return fan warnings, and
                // masks 16 to 128 are the four AI sensor warnings. Masks 4 and 8 are not mapped
                // here.
                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 245);
                SetLEDForWarning(outDisp, 1, imgWarnSupplyFan);
                SetLEDForWarning(outDisp, 2, imgWarnReturnFan);

                
                SetLEDForWarning(outDisp, 16, imgWarnAI1Sensor);
                SetLEDForWarning(outDisp, 32, imgWarnAI2Sensor);
                SetLEDForWarning(outDisp, 64, imgWarnAI3Sensor);
                SetLEDForWarning(outDisp, 128, imgWarnAI4Sensor);
                #endregion

                #region Warning_TrendRecord_Account(245) High Byte
                // The high byte of register 245 holds the temperature and humidity sensor,
                // compressor 1 to 4, heater and humidifier warnings, in bit order from mask 1.
                outDisp = Util.CalAddress.mGetConverterAddrToHighByte(data, 245);
                SetLEDForWarning(outDisp, 1, imgWarnTemperSensor);
                SetLEDForWarning(outDisp, 2, imgWarnHumiSensor);
                SetLEDForWarning(outDisp, 4, imgWarnComp1);
                SetLEDForWarning(outDisp, 8, imgWarnComp2);
                SetLEDForWarning(outDisp, 16, imgWarnComp3);
                SetLEDForWarning(outDisp, 32, imgWarnComp4);
                SetLEDForWarning(outDisp, 64, imgWarnHeater);
                SetLEDForWarning(outDisp, 128, imgWarnHumidifier);
                #endregion

                #region Warning_TrendRecord_Account(246) Low Byte
                // The low byte of register 246 covers water leak, level bar, low water,
                // temperature and humidity limit, and water supply warnings, one mask per image.
                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 246);
                SetLEDForWarning(outDisp, 1, imgWarnWaterLeak);
                SetLEDForWarning(outDisp, 2, imgWarnWaterLevelBarConnect);

                SetLEDForWarning(outDisp, 4, imgWarnLowWaterLevel);
                SetLEDForWarning(outDisp, 8, imgWarnLowTemper);
                SetLEDForWarning(outDisp, 16, imgWarnHighTemper);
                SetLEDForWarning(outDisp, 32, imgWarnLowHumi);
                SetLEDForWarning(outDisp, 64, imgWarnHighHumi);
                
                SetLEDForWarning(outDisp, 128, imgWarnWaterSupply);
                #endregion

                #region Warning_TrendRecord_Account(246) High Byte
                // The high byte of 246: mask 1 is differential pressure, and masks 4 to 128 are
                // the outdoor, exhaust and mixed sensor warnings. Mask 2 is not mapped.
                outDisp = Util.CalAddress.mGetConverterAddrToHighByte(data, 246);
                SetLEDForWarning(outDisp, 1, imgWarnDifferentailPressure);
                
                SetLEDForWarning(outDisp, 4, imgWarnOutdoorTemperSensor);
                SetLEDForWarning(outDisp, 8, imgWarnOutdoorHumiSensor);
                SetLEDForWarning(outDisp, 16, imgWarnExhaustTemperSensor);
                SetLEDForWarning(outDisp, 32, imgWarnExhaustHumiSensor);
                SetLEDForWarning(outDisp, 64, imgWarnMixedTemperSensor);
                SetLEDForWarning(outDisp, 128, imgWarnMixedHumiSensor);                
                #endregion

                #endregion

                #region Setup Data

                #region Setting Temperature and Humidity 259 & 260
                // Setpoints: temperature is read signed and humidity unsigned, both in tenths.
                // This matches the scale of 10 passed by btnSetupTemper_Click and
                // btnSetupHumid_Click.
                Value = Util.CalAddress.mGetConverterAddrToInt16(data, 259);
                UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", Value * 0.1));

                UValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 260);
                UpdateTextBlock(txtSetupHumid, string.Format("{0:F1}%", UValue * 0.1));
                #endregion

                #region Cooling & Heating Deviation(261, 262, 263, 264)
                // Deviations are single low bytes in tenths, so the largest value that can be
                // shown is 25.5. The setup handlers limit input to 0.1 to 9.9, stored as 1 to 99.
                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 261);
                UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0:F1}℃", outDisp * 0.1));
                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 262);
                UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0:F1}℃", outDisp * 0.1));
                
                // Humidify and dehumidify deviations use the same byte-in-tenths form with a
                // percent unit.
                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 263);
                UpdateTextBlock(txtSetupHumidifyDeviation, string.Format("{0:F1}%", outDisp * 0.1));
                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 264);
                UpdateTextBlock(txtSetupDehumidifyDeviation, string.Format("{0:F1}%", outDisp * 0.1));
                #endregion

                #region Compressor 1, 2, 3, 4 Accumulation Time (314, 315, 316, 317)
                // Running hours are unsigned 16-bit counts shown unscaled with the hours suffix,
                // so the largest shown value is 65535.
                UValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 314);
                UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", UValue, Res2Str("hours")));

                UValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 315);
                UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", UValue, Res2Str("hours")));

                UValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 316);
                UpdateTextBlock(txtComp3AccumTime, string.Format("{0}{1}", UValue, Res2Str("hours")));

                UValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 317);
                UpdateTextBlock(txtComp4AccumTime, string.Format("{0}{1}", UValue, Res2Str("hours")));
               
                #endregion

                #region Heating 1, 2, 3, 4, 5, Humidifying 1, 2 Accumulation Time (318, 319, 320, 321, 322, 323, 324)
                // Heater 1 to 5 and humidifier 1 and 2 hours follow the compressor hours at 318 to
                // 324, in the same form.
                UValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 318);
                UpdateTextBlock(txtHeating1AccumTime, string.Format("{0}{1}", UValue, Res2Str("hours")));

                UValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 319);
                UpdateTextBlock(txtHeating2AccumTime, string.Format("{0}{1}", UValue, Res2Str("hours")));

                UValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 320);
                UpdateTextBlock(txtHeating3AccumTime, string.Format("{0}{1}", UValue, Res2Str("hours")));

                UValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 321);
                UpdateTextBlock(txtHeating4AccumTime, string.Format("{0}{1}", UValue, Res2Str("hours")));

                UValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 322);
                UpdateTextBlock(txtHeating5AccumTime, string.Format("{0}{1}", UValue, Res2Str("hours")));

                UValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 323);
                UpdateTextBlock(txtHumi1AccumTime, string.Format("{0}{1}", UValue, Res2Str("hours")));

                UValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 324);
                UpdateTextBlock(txtHumi2AccumTime, string.Format("{0}{1}", UValue, Res2Str("hours")));
                #endregion

                #region DO18 Output(337)
                // Register 337 selects what DO18 drives: 0 shows the wl text, 1 the dehumi text,
                // and anything else unknown. It is decoded again further down, where the result
                // also fills the setup field.
                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 337);
                if (outDisp == 0) strValue = Res2Str("wl");
                else if (outDisp == 1) strValue = Res2Str("dehumi");
                else strValue = "unknown";

                UpdateTextBlock(txtVariable, strValue);
                #endregion

                #region Animation (207, 208, 209)
                // Animation flags are read again from output registers 207 to 209, the same
                // registers as the output LEDs. Only compressors 1 and 2 (masks 8 and 32) and
                // heaters 1 to 4 are animated here; mask 1 drives the supply fan.
                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 207);
                if ((outDisp & 0x01) > 0) UpdateAnimation(ani, "SAFan", true);
                else UpdateAnimation(ani, "SAFan", false);

                if ((outDisp & 0x08) > 0) UpdateAnimation(ani, "Cooling1", true);
                else UpdateAnimation(ani, "Cooling1", false);
                if ((outDisp & 0x20) > 0) UpdateAnimation(ani, "Cooling2", true);
                else UpdateAnimation(ani, "Cooling2", false);

                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 208);
                if ((outDisp & 0x04) > 0) UpdateAnimation(ani, "Heating1", true);
                else UpdateAnimation(ani, "Heating1", false);
                if ((outDisp & 0x08) > 0) UpdateAnimation(ani, "Heating2", true);
                else UpdateAnimation(ani, "Heating2", false);
                if ((outDisp & 0x10) > 0) UpdateAnimation(ani, "Heating3", true);
                else UpdateAnimation(ani, "Heating3", false);
                if ((outDisp & 0x20) > 0) UpdateAnimation(ani, "Heating4", true);
                else UpdateAnimation(ani, "Heating4", false);
                // Mask 0x80 of 208, humidifier 1 in the LED map, drives Steam1. Mask 0x01 of 209
                // drives Steam2.
                if ((outDisp & 0x80) > 0) UpdateAnimation(ani, "Steam1", true);
                else UpdateAnimation(ani, "Steam1", false);
                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 209);
                if ((outDisp & 0x01) > 0) UpdateAnimation(ani, "Steam2", true);
                else UpdateAnimation(ani, "Steam2", false);
                #endregion

                #region Power Return, Stop Delay, Cooling, Heating, Humidifying, Pump Down, Temperature & Humidity Alarm, Deumi Stop Temp (248 ~ 258)
                // Delays at 248 to 253 are whole seconds, and 0 means unused. The setup handlers
                // accept 1 to 250 and offer 0 as the single unused value, so the two sides agree
                // on the marker.
                UValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 248);
                if (UValue == 0) strValue = Res2Str("unused");
                else strValue = string.Format("{0}{1}", UValue, Res2Str("sec"));
                UpdateTextBlock(txtSetupPowerReturn, strValue);

                UValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 249);
                if (UValue == 0) strValue = Res2Str("unused");
                else strValue = string.Format("{0}{1}", UValue, Res2Str("sec"));
                UpdateTextBlock(txtSetupStopDelay, strValue);

                UValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 250);
                if (UValue == 0) strValue = Res2Str("unused");
                else strValue = string.Format("{0}{1}", UValue, Res2Str("sec"));
                UpdateTextBlock(txtSetupCoolingDelay, strValue);

                UValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 251);
                if (UValue == 0) strValue = Res2Str("unused");
                else strValue = string.Format("{0}{1}", UValue, Res2Str("sec"));
                UpdateTextBlock(txtSetupHeatingDelay, strValue);


                // Register 252 is the humidifying delay and 253 the pump-down time, in the same
                // seconds-or-unused form.
                UValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 252);
                if (UValue == 0) strValue = Res2Str("unused");
                else strValue = string.Format("{0}{1}", UValue, Res2Str("sec"));
                UpdateTextBlock(txtSetupHumidDelay, strValue);

                UValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 253);
                if (UValue == 0) strValue = Res2Str("unused");
                else strValue = string.Format("{0}{1}", UValue, Res2Str("sec"));
                UpdateTextBlock(txtSetupPumpDown, strValue);

                // High and low temperature alarms use -201 as the unused marker. In tenths that
                // would read -20.1℃, just below the -20.0 lower bound the alarm setup handlers
                // allow, so it cannot match a valid setting.
                Value = Util.CalAddress.mGetConverterAddrToInt16(data, 254);
                if (Value == -201) strValue = Res2Str("unused");
                else strValue = string.Format("{0:F1}℃", Value * 0.1);
                UpdateTextBlock(txtSetupHighTempAlarm, strValue);

                Value = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
                if (Value == -201) strValue = Res2Str("unused");
                else strValue = string.Format("{0:F1}℃", Value * 0.1);
                UpdateTextBlock(txtSetupLowTempAlarm, strValue);

                // Humidity alarms use -1 as the unused marker, one tenth below the 0.0% lower
                // bound of their setup range.
                Value = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
                if (Value == -1) strValue = Res2Str("unused");
                else strValue = string.Format("{0:F1}%", Value * 0.1);
                UpdateTextBlock(txtSetupHighHumidAlarm, strValue);

                Value = Util.CalAddress.mGetConverterAddrToInt16(data, 257);
                if (Value == -1) strValue = Res2Str("unused");
                else strValue = string.Format("{0:F1}%", Value * 0.1);
                UpdateTextBlock(txtSetuplowHumidAlarm, strValue);

                // The dehumidify stop temperature uses 0 as unused; its setup range starts at 0.1,
                // which is stored as 1.
                Value = Util.CalAddress.mGetConverterAddrToInt16(data, 258);
                if (Value == 0) strValue = Res2Str("unused");
                else strValue = string.Format("{0:F1}℃", Value * 0.1);
                UpdateTextBlock(txtSetupDeHumidStopTemp, strValue);

                #endregion

                #region Cooling Step, Dehumi Type, Heating Step, Humidifying Step (265, 266, 267, 268)
                // Cooling stages are 1 to 4. A value of 5 or 6 selects proportional modes.
                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 265);
                if (outDisp == 0) strValue = Res2Str("unused");
                else if (outDisp > 0 && outDisp < 5) strValue = string.Format("{0}{1}", outDisp, Res2Str("step"));
                else if (outDisp == 5) strValue = Res2Str("direct_prop");
                else if (outDisp == 6) strValue = Res2Str("inverse_prop");
                else strValue = "unknown";
                // An out-of-range code shows the literal text unknown rather than a resource
                // string, so it is not localized.
                UpdateTextBlock(txtSetupCoolingStep, strValue);

                // Register 266 picks the dehumidify type: 1 cooling, 2 heating, 0 unused. The
                // value is kept in outDefrostStep because the dehumidify step at 376 is decoded
                // with a different table depending on it.
                outDefrostStep = Util.CalAddress.mGetConverterAddrToLowByte(data, 266);
                if (outDefrostStep == 0) strValue = Res2Str("unused");
                else if (outDefrostStep == 1) strValue = Res2Str("cooling_defrost");
                else if (outDefrostStep == 2) strValue = Res2Str("heating_defrost");
                else strValue = "unknown";
                UpdateTextBlock(txtSetupDehumidAlternation, strValue);

                // Heating allows one more stage than cooling, so its proportional codes shift up
                // to 6 and 7. btnSetupHeatingStep_Click offers the same keys.
                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 267);
                if (outDisp == 0) strValue = Res2Str("unused");
                else if (outDisp > 0 && outDisp < 6) strValue = string.Format("{0}{1}", outDisp, Res2Str("step"));
                else if (outDisp == 6) strValue = Res2Str("direct_prop");
                else if (outDisp == 7) strValue = Res2Str("inverse_prop");
                else strValue = "unknown";
                UpdateTextBlock(txtSetupHeatingStep, strValue);

                // Humidifying step 268 also sets the humidifier animation. Steps 1 and 2 turn on
                // Humidifier1 or Humidifier2, and both proportional modes turn on Humidifier1.
                // Only 0 turns Humidifier2 off.
                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 268);
                if (outDisp == 0)
                {
                    strValue = Res2Str("unused");
                    UpdateAnimation(ani, "Humidifier2", false);
                }
                else if (outDisp > 0 && outDisp < 3)
                {
                    strValue = string.Format("{0}{1}", outDisp, Res2Str("step"));
                    // The animation key is built from the value itself, so 2 becomes Humidifier2.
                    // This relies on the branch condition keeping the value to 1 or 2.
                    UpdateAnimation(ani, "Humidifier" + outDisp.ToString(), true);
                }
                else if (outDisp == 3)
                {
                    strValue = Res2Str("direct_prop");
                    UpdateAnimation(ani, "Humidifier1", true);
                }
                else if (outDisp == 4)
                {
                    strValue = Res2Str("inverse_prop");
                    UpdateAnimation(ani, "Humidifier1", true);
                }
                else
                {
                    strValue = "unknown";
                }
                UpdateTextBlock(txtSetupHumidStep, strValue);

                // Register 269 is a used or unused switch for humidity control during cooling.
                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 269);
                if (outDisp == 0) strValue = Res2Str("unused");
                else if (outDisp == 1) strValue = Res2Str("used");
                UpdateTextBlock(txtSetupCoolingHumid, strValue);

                #endregion

                #region SF, RF, Comp, Heating, Humi, Leak, DP ,Halon, Remote Alarm(294, 295, 296, 300, 301, 302, 303, 306, 307)
                // Alarm delays at 294 to 309 are single low bytes in seconds, with 0 meaning
                // unused. Registers 306 and 307 are the same ones that enable the Halon and remote
                // stop flags above.
                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 294);
                if (outDisp == 0) strValue = Res2Str("unused");
                else strValue = string.Format("{0}{1}", outDisp, Res2Str("sec"));
                UpdateTextBlock(txtSetupSFAlarm, strValue);

                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 295);
                if (outDisp == 0) strValue = Res2Str("unused");
                else strValue = string.Format("{0}{1}", outDisp, Res2Str("sec"));
                UpdateTextBlock(txtSetupRFAlarm, strValue);

                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 296);
                if (outDisp == 0) strValue = Res2Str("unused");
                else strValue = string.Format("{0}{1}", outDisp, Res2Str("sec"));
                UpdateTextBlock(txtSetupCompAlarm, strValue);

                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 300);
                if (outDisp == 0) strValue = Res2Str("unused");
                else strValue = string.Format("{0}{1}", outDisp, Res2Str("sec"));
                UpdateTextBlock(txtSetupHeatingAlarm, strValue);

                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 301);
                if (outDisp == 0) strValue = Res2Str("unused");
                else strValue = string.Format("{0}{1}", outDisp, Res2Str("sec"));
                UpdateTextBlock(txtSetupHumidAlarm, strValue);

                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 302);
                if (outDisp == 0) strValue = Res2Str("unused");
                else strValue = string.Format("{0}{1}", outDisp, Res2Str("sec"));
                UpdateTextBlock(txtSetupLeakAlarm, strValue);

                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 303);
                if (outDisp == 0) strValue = Res2Str("unused");
                else strValue = string.Format("{0}{1}", outDisp, Res2Str("sec"));
                UpdateTextBlock(txtSetupDPAlarm, strValue);

                // The Halon alarm time at 306 shows here in seconds; a nonzero value is also what
                // lets the stop banner blink.
                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 306);
                if (outDisp == 0) strValue = Res2Str("unused");
                else strValue = string.Format("{0}{1}", outDisp, Res2Str("sec"));
                UpdateTextBlock(txtSetupHalonAlarm, strValue);

                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 307);
                if (outDisp == 0) strValue = Res2Str("unused");
                else strValue = string.Format("{0}{1}", outDisp, Res2Str("sec"));
                UpdateTextBlock(txtSetupRemoteAlarm, strValue);

                #endregion

                #region Exhaust Fan 1, 2 Alarm, Correction and AO Output (308 ~ 336)
                // Exhaust fan alarm times at 308 and 309 follow the same seconds-or-unused form.
                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 308);
                if (outDisp == 0) strValue = Res2Str("unused");
                else strValue = string.Format("{0}{1}", outDisp, Res2Str("sec"));
                UpdateTextBlock(txtSetupEAFan1Alarm, strValue);

                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 309);
                if (outDisp == 0) strValue = Res2Str("unused");
                else strValue = string.Format("{0}{1}", outDisp, Res2Str("sec"));
                UpdateTextBlock(txtSetupEAFan2Alarm, strValue);

                // Temperature and humidity corrections are signed tenths, so raw -15 shows -1.5.
                Value = Util.CalAddress.mGetConverterAddrToInt16(data, 312);
                UpdateTextBlock(txtSetupTempCorrection, string.Format("{0:F1}℃", Value * 0.1));

                Value = Util.CalAddress.mGetConverterAddrToInt16(data, 313);
                UpdateTextBlock(txtSetupHumidCorrection, string.Format("{0:F1}%", Value * 0.1));

                // Registers 325 to 328 assign each analog output a function by code 0 to 10. Codes
                // 5 to 8 pick the OA, EA, RA or SA damper. Such a code shows that damper's
                // animation, passes it a raw data byte as position text, and marks the damper
                // claimed in bUseDamperAO.
                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 325);
                if (outDisp == 0) strValue = Res2Str("cooling");
                else if (outDisp == 1) strValue = Res2Str("heating");
                else if (outDisp == 2) strValue = Res2Str("humidify");
                else if (outDisp == 3) strValue = Res2Str("temper");
                else if (outDisp == 4) strValue = Res2Str("humi");
                else if (outDisp == 5)
                {
                    strValue = "OA";
                    UpdateAnimation(ani, "ShowOADamper", true);
                    // AO1's damper position comes from raw byte 34; AO2 to AO4 use bytes 36, 38
                    // and 40, two bytes apart.
                    UpdateAnimation(ani, "OADamper", data[34].ToString());
                    bUseDamperAO[0] = true;
                }
                else if (outDisp == 6)
                {
                    strValue = "EA";
                    UpdateAnimation(ani, "ShowEADamper", true);
                    UpdateAnimation(ani, "EADamper", data[34].ToString());
                    bUseDamperAO[1] = true;
                }
                else if (outDisp == 7)
                {
                    strValue = "RA";
                    UpdateAnimation(ani, "ShowRADamper", true);
                    UpdateAnimation(ani, "RADamper", data[34].ToString());
                    bUseDamperAO[2] = true;
                }
                else if (outDisp == 8)
                {
                    strValue = "SA";
                    UpdateAnimation(ani, "ShowSADamper", true);
                    UpdateAnimation(ani, "SADamper", data[34].ToString());
                    bUseDamperAO[3] = true;
                }
                else if (outDisp == 9) strValue = "Fan";
                else if (outDisp == 10) strValue = "Mix";
                // The same text feeds both the setup field and the AO name shown in the animation.
                UpdateTextBlock(txtSetupAO1Output, strValue);
                UpdateAnimation(ani, "AO1Name", strValue);

                // AO2 repeats the AO1 table with byte 36. If two outputs choose the same damper,
                // the later output's byte is the one the animation keeps.
                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 326);
                if (outDisp == 0) strValue = Res2Str("cooling");
                else if (outDisp == 1) strValue = Res2Str("heating");
                else if (outDisp == 2) strValue = Res2Str("humidify");
                else if (outDisp == 3) strValue = Res2Str("temper");
                else if (outDisp == 4) strValue = Res2Str("humi");
                else if (outDisp == 5)
                {
                    strValue = "OA";
                    UpdateAnimation(ani, "ShowOADamper", true);
                    UpdateAnimation(ani, "OADamper", data[36].ToString());
                    bUseDamperAO[0] = true;
                }
                else if (outDisp == 6)
                {
                    strValue = "EA";
                    UpdateAnimation(ani, "ShowEADamper", true); 
                    UpdateAnimation(ani, "EADamper", data[36].ToString());
                    bUseDamperAO[1] = true;
                }
                else if (outDisp == 7)
                {
                    strValue = "RA";
                    UpdateAnimation(ani, "ShowRADamper", true);
                    UpdateAnimation(ani, "RADamper", data[36].ToString());
                    bUseDamperAO[2] = true;
                }
                else if (outDisp == 8)
                {
                    strValue = "SA";
                    UpdateAnimation(ani, "ShowSADamper", true);
                    UpdateAnimation(ani, "SADamper", data[36].ToString());
                    bUseDamperAO[3] = true;
                }
                else if (outDisp == 9) strValue = "Fan";
                else if (outDisp == 10) strValue = "Mix";
                
                UpdateAnimation(ani, "AO2Name", strValue);
                UpdateTextBlock(txtSetupAO2Output, strValue);

                // AO3 repeats the table with byte 38 as the damper position.
                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 327);
                if (outDisp == 0) strValue = Res2Str("cooling");
                else if (outDisp == 1) strValue = Res2Str("heating");
                else if (outDisp == 2) strValue = Res2Str("humidify");
                else if (outDisp == 3) strValue = Res2Str("temper");
                else if (outDisp == 4) strValue = Res2Str("humi");
                else if (outDisp == 5)
                {
                    strValue = "OA";
                    UpdateAnimation(ani, "ShowOADamper", true);
                    UpdateAnimation(ani, "OADamper", data[38].ToString()); 
                    bUseDamperAO[0] = true;
                }
                else if (outDisp == 6)
                {
                    strValue = "EA";
                    UpdateAnimation(ani, "ShowEADamper", true); 
                    UpdateAnimation(ani, "EADamper", data[38].ToString());
                    bUseDamperAO[1] = true;
                }
                else if (outDisp == 7)
                {
                    strValue = "RA";
                    UpdateAnimation(ani, "ShowRADamper", true);  
                    UpdateAnimation(ani, "RADamper", data[38].ToString());
                    bUseDamperAO[2] = true;
                }
                else if (outDisp == 8)
                {
                    strValue = "SA";  
                    UpdateAnimation(ani, "ShowSADamper", true);
                    UpdateAnimation(ani, "SADamper", data[38].ToString());  
                    bUseDamperAO[3] = true;
                }
                else if (outDisp == 9) strValue = "Fan";
                else if (outDisp == 10) strValue = "Mix";
                UpdateAnimation(ani, "AO3Name", strValue);
                UpdateTextBlock(txtSetupAO3Output, strValue);

                // AO4 repeats the table with byte 40 as the damper position.
                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 328);
                if (outDisp == 0) strValue = Res2Str("cooling");
                else if (outDisp == 1) strValue = Res2Str("heating");
                else if (outDisp == 2) strValue = Res2Str("humidify");
                else if (outDisp == 3) strValue = Res2Str("temper");
                else if (outDisp == 4) strValue = Res2Str("humi");
                else if (outDisp == 5)
                {
                    strValue = "OA";
                    UpdateAnimation(ani, "ShowOADamper", true);
                    UpdateAnimation(ani, "OADamper", data[40].ToString());
                    bUseDamperAO[0] = true; 
                }
                else if (outDisp == 6)
                {
                    strValue = "EA"; 
                    UpdateAnimation(ani, "ShowEADamper", true); 
                    UpdateAnimation(ani, "EADamper", data[40].ToString());
                    bUseDamperAO[1] = true;
                }
                else if (outDisp == 7)
                {
                    strValue = "RA"; 
                    UpdateAnimation(ani, "ShowRADamper", true); 
                    UpdateAnimation(ani, "RADamper", data[40].ToString());
                    bUseDamperAO[2] = true;
                }
                else if (outDisp == 8)
                {
                    strValue = "SA"; 
                    UpdateAnimation(ani, "ShowSADamper", true); 
                    UpdateAnimation(ani, "SADamper", data[40].ToString());
                    bUseDamperAO[3] = true;
                }
                else if (outDisp == 9) strValue = "Fan";
                else if (outDisp == 10) strValue = "Mix";
                UpdateAnimation(ani, "AO4Name", strValue);
                UpdateTextBlock(txtSetupAO4Output, strValue);

                // After all four outputs are decoded, every damper that no output claimed is
                // hidden. Hiding runs last, so a damper shown by any output stays visible.
                // Example: AO2 set to 6 and the others to 0 leaves only the EA damper shown.
                for (int i = 0; i < 4; i++)
                {
                    if (!bUseDamperAO[i])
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
                        }
                    }
                }
                // AO corrections are whole signed percents without scaling, which matches scale 1
                // and the -50 to 50 range in their setup handlers.
                Value = Util.CalAddress.mGetConverterAddrToInt16(data, 329);
                UpdateTextBlock(txtSetupAO1Correction, string.Format("{0}%", Value));

                Value = Util.CalAddress.mGetConverterAddrToInt16(data, 330);
                UpdateTextBlock(txtSetupAO2Correction, string.Format("{0}%", Value));

                Value = Util.CalAddress.mGetConverterAddrToInt16(data, 331);
                UpdateTextBlock(txtSetupAO3Correction, string.Format("{0}%", Value));

                Value = Util.CalAddress.mGetConverterAddrToInt16(data, 332);
                UpdateTextBlock(txtSetupAO4Correction, string.Format("{0}%", Value));

                // Control limits at 333 to 336 are signed tenths, in lower and then upper order
                // for temperature and then humidity.
                Value = Util.CalAddress.mGetConverterAddrToInt16(data, 333);
                UpdateTextBlock(txtSetupTempLowerLimit, string.Format("{0:F1}℃", Value * 0.1));

                Value = Util.CalAddress.mGetConverterAddrToInt16(data, 334);
                UpdateTextBlock(txtSetupTempUpperLimit, string.Format("{0:F1}℃", Value * 0.1));

                Value = Util.CalAddress.mGetConverterAddrToInt16(data, 335);
                UpdateTextBlock(txtSetupHumidLowerLimit, string.Format("{0:F1}%", Value * 0.1));

                Value = Util.CalAddress.mGetConverterAddrToInt16(data, 336);
                UpdateTextBlock(txtSetupHumidUpperLimit, string.Format("{0:F1}%", Value * 0.1));
                #endregion

                #region DO18 Output(337), Cooling Shift(339), Heating Shift(340), Humid Shift(341)
                // Second decode of 337; its result also fills the DO18 setup field as well as the
                // variable output text.
                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 337);
                if (outDisp == 0) strValue = Res2Str("wl");
                else if (outDisp == 1) strValue = Res2Str("dehumi");

                UpdateTextBlock(txtVariable, strValue);
                UpdateTextBlock(txtSetupDO18Output, strValue);
              
                // Alternation modes at 339 to 341: 0 is sequential switching, and every nonzero
                // value reads as integral shift.
                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 339);
                if (outDisp == 0) strValue = Res2Str("sequencial_switching");
                else strValue = Res2Str("integral_shift");
                UpdateTextBlock(txtSetupCoolingAlternation, strValue);

                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 340);
                if (outDisp == 0) strValue = Res2Str("sequencial_switching");
                else strValue = Res2Str("integral_shift");
                UpdateTextBlock(txtSetupHeatingAlternation, strValue);

                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 341);
                if (outDisp == 0) strValue = Res2Str("sequencial_switching");
                else strValue = Res2Str("integral_shift");
                UpdateTextBlock(txtSetupHumidAlternation, strValue);

                // Manual damper positions are raw percent bytes at 345 OA, 346 RA, 347 EA and 348
                // SA. RA comes before EA here, unlike the order of the AO codes.
                UpdateTextBlock(txtSetupOADamper, string.Format("{0}%", Util.CalAddress.mGetConverterAddrToLowByte(data, 345)));
                UpdateTextBlock(txtSetupRADamper, string.Format("{0}%", Util.CalAddress.mGetConverterAddrToLowByte(data, 346)));
                UpdateTextBlock(txtSetupEADamper, string.Format("{0}%", Util.CalAddress.mGetConverterAddrToLowByte(data, 347)));
                UpdateTextBlock(txtSetupSADamper, string.Format("{0}%", Util.CalAddress.mGetConverterAddrToLowByte(data, 348)));
                #endregion

                #region AI Input(351, 352), Optional Sensor(353, 354, 355), Optional Sensor Correction(356 ~ 361), Control Sensor(373)
                byte ai3Input, ai4Input;
                // The AI3 and AI4 enable flags are kept in locals because the control-sensor
                // branch at the end of this region uses them for visibility.
                ai3Input = Util.CalAddress.mGetConverterAddrToLowByte(data, 351);
                if (ai3Input == 0) strValue = Res2Str("unused");
                else if (ai3Input == 1) strValue = Res2Str("used");

                UpdateTextBlock(txtSetupAI3Input, strValue);

                ai4Input = Util.CalAddress.mGetConverterAddrToLowByte(data, 352);
                if (ai4Input == 0) strValue = Res2Str("unused");
                else if (ai4Input == 1) strValue = Res2Str("used");

                UpdateTextBlock(txtSetupAI4Input, strValue);

                // Each optional sensor flag also sizes its grid row through ShowGridRow: 1 opens
                // the outdoor, exhaust or mixed row and 0 collapses it.
                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 353);
                if (outDisp == 0)
                {
                    strValue = Res2Str("unused");
                    ShowGridRow(rdefOA, false);
                }
                else if (outDisp == 1)
                {
                    strValue = Res2Str("used");
                    ShowGridRow(rdefOA, true);
                }
                UpdateTextBlock(txtSetupOutdoorSensor, strValue);

                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 354);
                if (outDisp == 0)
                {
                    strValue = Res2Str("unused");
                    ShowGridRow(rdefEA, false);
                }
                else if (outDisp == 1)
                {
                    strValue = Res2Str("used");
                    ShowGridRow(rdefEA, true);
                }
                UpdateTextBlock(txtSetupExhaustSensor, strValue);

                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 355);
                if (outDisp == 0)
                {
                    strValue = Res2Str("unused");
                    ShowGridRow(rdefMA, false);
                }
                else if (outDisp == 1)
                {
                    strValue = Res2Str("used");
                    ShowGridRow(rdefMA, true);
                }
                UpdateTextBlock(txtSetupMixSensor, strValue);

                // Sensor corrections at 356 to 361 and monitoring limits and corrections at 365 to
                // 372 are all signed tenths.
                Value = Util.CalAddress.mGetConverterAddrToInt16(data, 356);
                UpdateTextBlock(txtSetupOutdoorTempCorrection, string.Format("{0:F1}℃", Value * 0.1));

                Value = Util.CalAddress.mGetConverterAddrToInt16(data, 357);
                UpdateTextBlock(txtSetupOutdoorHumidCorrection, string.Format("{0:F1}%", Value * 0.1));

                Value = Util.CalAddress.mGetConverterAddrToInt16(data, 358);
                UpdateTextBlock(txtSetupExhaustTempCorrection, string.Format("{0:F1}℃", Value * 0.1));

                Value = Util.CalAddress.mGetConverterAddrToInt16(data, 359);
                UpdateTextBlock(txtSetupExhaustHumidCorrection, string.Format("{0:F1}%", Value * 0.1));

                Value = Util.CalAddress.mGetConverterAddrToInt16(data, 360);
                UpdateTextBlock(txtSetupMixTempCorrection, string.Format("{0:F1}℃", Value * 0.1));

                Value = Util.CalAddress.mGetConverterAddrToInt16(data, 361);
                UpdateTextBlock(txtSetupMixHumidCorrection, string.Format("{0:F1}%", Value * 0.1));

                Value = Util.CalAddress.mGetConverterAddrToInt16(data, 365);
                UpdateTextBlock(txtSetupWatchTempLowerLimit, string.Format("{0:F1}℃", Value * 0.1));

                Value = Util.CalAddress.mGetConverterAddrToInt16(data, 366);
                UpdateTextBlock(txtSetupWatchTempUpperLimit, string.Format("{0:F1}℃", Value * 0.1));

                Value = Util.CalAddress.mGetConverterAddrToInt16(data, 367);
                UpdateTextBlock(txtSetupWatchHumidLowerLimit, string.Format("{0:F1}%", Value * 0.1));

                Value = Util.CalAddress.mGetConverterAddrToInt16(data, 368);
                UpdateTextBlock(txtSetupWatchHumidUpperLimit, string.Format("{0:F1}%", Value * 0.1));

                Value = Util.CalAddress.mGetConverterAddrToInt16(data, 371);
                UpdateTextBlock(txtSetupWatchTemperCal, string.Format("{0:F1}℃", Value * 0.1));

                Value = Util.CalAddress.mGetConverterAddrToInt16(data, 372);
                UpdateTextBlock(txtSetupWatcHumiCal, string.Format("{0:F1}%", Value * 0.1));

                // With the STH-CR5N sensor (code 0), the AI3 and AI4 readouts and titles are
                // hidden whatever their enable flags say. With AI, each pair is shown only when
                // its flag read above is nonzero. Example: AI sensor with 351=1 and 352=0 shows
                // AI3 only.
                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 373);
                if (outDisp == 0)
                {
                    strValue = "STH-CR5N";

                    ShowControl(txtAI3Title, false);
                    ShowControl(txtAI4Title, false);
                    ShowControl(txtAI3, false);
                    ShowControl(txtAI4, false);

                }
                else
                {
                    strValue = "AI";

                    if (ai3Input > 0)
                    {
                        ShowControl(txtAI3Title, true);
                        ShowControl(txtAI3, true);
                    }
                    else
                    {
                        ShowControl(txtAI3Title, false);
                        ShowControl(txtAI3, false);
                    }

                    if (ai4Input > 0)
                    {
                        ShowControl(txtAI4Title, true);
                        ShowControl(txtAI4, true);
                    }
                    else
                    {
                        ShowControl(txtAI4Title, false);
                        ShowControl(txtAI4, false);
                    }
                }
                UpdateTextBlock(txtSetupSensor, strValue);
                #endregion
                
                #region fan min rate (374), Damper Delay(375), Dehumi Step(376), Mix Damper(377)
                // Fan minimum rate is a raw percent byte.
                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 374);
                UpdateTextBlock(txtSetupFanProportion, string.Format("{0}%", outDisp));

                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 375);
                if (outDisp == 0) strValue = Res2Str("unused");
                else strValue = string.Format("{0}{1}", outDisp, Res2Str("sec"));
                UpdateTextBlock(txtSetupDamperDelay, strValue);

                // The dehumidify step uses the cooling step table when the type at 266 was 1, and
                // the heating step table when it was 2. With any other type the step shows as
                // unused, whatever 376 holds. Example: type 2 with value 6 shows direct
                // proportional, while type 1 with value 6 shows inverse proportional.
                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 376);
                if (outDefrostStep == 1)
                {
                    if (outDisp == 0) strValue = Res2Str("unused");
                    else if (outDisp > 0 && outDisp < 5) strValue = string.Format("{0}{1}", outDisp, Res2Str("step"));
                    else if (outDisp == 5) strValue = Res2Str("direct_prop");
                    else if (outDisp == 6) strValue = Res2Str("inverse_prop");
                    else strValue = "unknown";
                }
                else if (outDefrostStep == 2)
                {
                    if (outDisp == 0) strValue = Res2Str("unused");
                    else if (outDisp >= 1 && outDisp <= 5) strValue = string.Format("{0}{1}", outDisp, Res2Str("step"));
                    else if (outDisp == 6) strValue = Res2Str("direct_prop");
                    else if (outDisp == 7) strValue = Res2Str("inverse_prop");
                    else strValue = "unknown";
                }
                else
                {
                    strValue = Res2Str("unused");
                }
                UpdateTextBlock(txtSetupDehumiStep, strValue);

                // The mix damper percent at 377 is shown whether or not the mix-damper setup
                // button is visible.
                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 377);
                UpdateTextBlock(txtSetupMixDamper, string.Format("{0}%", outDisp));

                #endregion

                #region Cleaning Mode (378, 379, 380, 381, 382, 383, 384, 385)
                // Cleaning-mode damper and fan percentages at 378 to 383 are raw bytes. Their
                // setup handlers read them back from recent_data[178] to [183].
                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 378);
                UpdateTextBlock(txtCMSetupOADamper, string.Format("{0}%", outDisp));

                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 379);
                UpdateTextBlock(txtCMSetupEADamper, string.Format("{0}%", outDisp));

                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 380);
                UpdateTextBlock(txtCMSetupRADamper, string.Format("{0}%", outDisp));

                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 381);
                UpdateTextBlock(txtCMSetupSADamper, string.Format("{0}%", outDisp));

                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 382);
                UpdateTextBlock(txtCMSetupFanRate, string.Format("{0}%", outDisp));

                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 383);
                UpdateTextBlock(txtCMSetupMixDamper, string.Format("{0}%", outDisp));

                // Register 384 switches between normal and cleaning mode, and 385 is the second
                // exhaust fan's run state. Codes other than 0 and 1 show the literal Unknown.
                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 384);
                if (outDisp == 0) strValue = Res2Str("normal_mode");
                else if (outDisp == 1) strValue = Res2Str("cleaning_mode");
                else  strValue = "Unknown";
                UpdateTextBlock(txtCMSetupMode, strValue);

                outDisp = Util.CalAddress.mGetConverterAddrToLowByte(data, 385);
                if (outDisp == 0) strValue = Res2Str("stop");
                else if (outDisp == 1) strValue = Res2Str("run");
                else  strValue = "Unknown";
                UpdateTextBlock(txtCMSetupEAFan2, strValue);

                #endregion

                #endregion // Setup Data
            }
        }

        /// <summary>
        /// A grid row's height may only change on the row's dispatcher thread. Off that thread, the
        /// change is queued with BeginInvoke, so it takes effect after this call returns.
        /// </summary>
        private void ShowGridRow(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowGridRowCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowGridRowDelegate(ShowGridRowCall), rdef, bShow);
        }

        private void ShowGridRowCall(RowDefinition rdef, bool bShow)
        {
            if (bShow)
            {
                // 45 is the fixed open height; 0 collapses the row so the sensor pair it holds
                // takes no space.
                rdef.Height = new GridLength(45);
            }
            else
            {
                rdef.Height = new GridLength(0);
            }
        }

        delegate void ShowGridRowDelegate(RowDefinition rdef, bool b);

        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);

        /// <summary>
        /// Always queues through BeginInvoke, even on the UI thread, so the style change applies
        /// after the current UpdateUI or InitializeUI pass finishes, in call order.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }

        /// <summary>
        /// Swaps between the two styles resolved in Init.
        /// </summary>
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }

        /// <summary>
        /// Scale 10 matches the 0.1 factor UpdateUI applies to register 259; a stored 235 displays
        /// as 23.5. The range text and the numeric bounds are passed separately, so both must be
        /// edited together.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 259, 10,
                Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        /// <summary>
        /// Humidity setpoint at 260, scale 10, bounds 0 to 100.
        /// </summary>
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 260, 10,
                Range2Str("0.0~100.0", "%"), 0, 100);
        }

        /// <summary>
        /// Deviation setups use scale 10 with bounds 0.1 to 9.9, which are stored bytes 1 to 99 at
        /// 261 to 264.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 261, 10,
                Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 262, 10,
                Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 263, 10,
                Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 264, 10,
                Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        /// <summary>
        /// Damper setups take the current value from recent_data at the address minus 200 (345
        /// reads index 145) instead of from the text block, and use scale 1 for whole percents.
        /// </summary>
        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("oa_damper"), string.Format("{0}%", controller.recent_data[145]), "%", 345, 1,
                Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("ea_damper"), string.Format("{0}%", controller.recent_data[147]), "%", 347, 1,
                Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// RA sits at 346, between OA and EA, which matches the display order in UpdateUI.
        /// </summary>
        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("ra_damper"), string.Format("{0}%", controller.recent_data[146]), "%", 346, 1,
                Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("sa_damper"), string.Format("{0}%", controller.recent_data[148]), "%", 348, 1,
                Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// Delay setups accept 1 to 250 seconds and add 0 as a single matched unused value. The
        /// last argument tells whether the cached value, recent_data[48] for address 248, currently
        /// equals that 0.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 248, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 249, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 250, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 251, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), txtSetupHumidDelay.Text, Res2Str("sec"), 252, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 253, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        /// <summary>
        /// Same unused-at-0 pattern, but with scale 10, so the 30.0℃ upper bound corresponds to a
        /// stored 300.
        /// </summary>
        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("dehumi_stop_temper"), txtSetupDeHumidStopTemp.Text, "℃", 258, 10,
                    Range2Str("0.1~30.0", "℃"), 0.1, 30,
                    true, 0, Res2Str("unused"), controller.recent_data[58] == 0);
        }

        /// <summary>
        /// Keys 0 to 6 are the codes UpdateUI decodes for register 265. The list is seeded with the
        /// cached byte recent_data[65].
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems temp = new SetupWindows.ListValueItems();
            temp.Add(0, Res2Str("unused")); temp.Add(1, Res2Str("step1")); temp.Add(2, Res2Str("step2"));
            temp.Add(3, Res2Str("step3")); temp.Add(4, Res2Str("step4"));
            temp.Add(5, Res2Str("direct_prop")); temp.Add(6, Res2Str("inverse_prop"));

            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[65], 265, true, temp);
        }

        /// <summary>
        /// The heating list runs to key 7 because five stages come before the two proportional
        /// codes.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems temp = new SetupWindows.ListValueItems();
            temp.Add(0, Res2Str("unused")); temp.Add(1, Res2Str("step1")); temp.Add(2, Res2Str("step2")); 
            temp.Add(3, Res2Str("step3")); temp.Add(4, Res2Str("step4")); temp.Add(5, Res2Str("step5"));
            temp.Add(6, Res2Str("direct_prop")); temp.Add(7, Res2Str("inverse_prop"));

            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[67], 267, true, temp);
        }

        /// <summary>
        /// Humidifying has two stages, so its proportional codes are 3 and 4, matching the
        /// animation branches in UpdateUI.
        /// </summary>
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems temp = new SetupWindows.ListValueItems();
            temp.Add(0, Res2Str("unused")); temp.Add(1, Res2Str("step1")); temp.Add(2, Res2Str("step2"));
            temp.Add(3, Res2Str("direct_prop")); temp.Add(4, Res2Str("inverse_prop"));

            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[68], 268, true, temp);
        }

        /// <summary>
        /// Two-entry lists for alternation. UpdateUI shows any nonzero value as integral shift, so
        /// only 0 and 1 are offered.
        /// </summary>
        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems temp = new SetupWindows.ListValueItems();
            temp.Add(0, Res2Str("sequencial_switching")); temp.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[139], 339, true, temp);
        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems temp = new SetupWindows.ListValueItems();
            temp.Add(0, Res2Str("sequencial_switching")); temp.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[140], 340, true, temp);
        }

        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems temp = new SetupWindows.ListValueItems();
            temp.Add(0, Res2Str("sequencial_switching")); temp.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("humidify_shift"), controller.recent_data[141], 341, true, temp);
        }

        /// <summary>
        /// Changing the dehumidify type at 266 also changes which step table UpdateUI and
        /// btnSetupDehumidStep_Click use for 376.
        /// </summary>
        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems temp = new SetupWindows.ListValueItems();
            temp.Add(0, Res2Str("unused")); temp.Add(1, Res2Str("cooling_defrost")); temp.Add(2, Res2Str("heating_defrost"));

            SetupControllerListValue(Res2Str("dehumi_type"), controller.recent_data[66], 266, true, temp);
        }

        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems temp = new SetupWindows.ListValueItems();
            temp.Add(0, Res2Str("unused")); temp.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("set_humi_in_cooling"), controller.recent_data[69], 269, true, temp);
        }

        /// <summary>
        /// DO18 codes 0 and 1 are the only two UpdateUI decodes to resource text.
        /// </summary>
        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems temp = new SetupWindows.ListValueItems();
            temp.Add(0, Res2Str("wl")); temp.Add(1, Res2Str("dehumi"));

            SetupControllerListValue("DO18", controller.recent_data[137], 337, true, temp);
        }

        /// <summary>
        /// Alarm times at 294 to 309 follow the delay pattern: 1 to 250 seconds plus 0 as unused,
        /// checked against recent_data at the address minus 200.
        /// </summary>
        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("sf_alarm_time"), txtSetupSFAlarm.Text, Res2Str("sec"), 294, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[94] == 0);
        }

        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("rf_alarm_time"), txtSetupRFAlarm.Text, Res2Str("sec"), 295, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[95] == 0);
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_comp"), txtSetupCompAlarm.Text, Res2Str("sec"), 296, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[96] == 0);
        }

        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupHeatingAlarm.Text, Res2Str("sec"), 300, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[100] == 0);
        }

        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_alarm_time"), txtSetupHumidAlarm.Text, Res2Str("sec"), 301, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[101] == 0);
        }

        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), txtSetupLeakAlarm.Text, Res2Str("sec"), 302, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[102] == 0);
        }

        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm_time"), txtSetupDPAlarm.Text, Res2Str("sec"), 303, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"), txtSetupHalonAlarm.Text, Res2Str("sec"), 306, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupRemoteAlarm.Text, Res2Str("sec"), 307, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        private void btnSetupEAFan1Alarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("exhaust_fan1_alarm_time"), txtSetupEAFan1Alarm.Text, Res2Str("sec"), 308, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[108] == 0);
        }

        private void btnSetupEAFan2Alarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("exhaust_fan2_alarm_time"), txtSetupEAFan2Alarm.Text, Res2Str("sec"), 309, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[109] == 0);
        }

        /// <summary>
        /// The unused marker here is -201, the same sentinel UpdateUI tests for 255. With scale 10,
        /// the valid range -20.0 to 90.0 is stored as -200 to 900.
        /// </summary>
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTempAlarm.Text, "℃", 255, 10,
                Range2Str("-20.0~90.0", "℃"), -20, 90,
                true, -201, Res2Str("unused"), controller.recent_data[55] == -201);
        }

        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTempAlarm.Text, "℃", 254, 10,
                Range2Str("-20.0~90.0", "℃"), -20, 90,
                true, -201, Res2Str("unused"), controller.recent_data[54] == -201);
        }

        /// <summary>
        /// Humidity alarms use -1 as the unused marker, just outside the stored range of 0 to 1000.
        /// </summary>
        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtSetuplowHumidAlarm.Text, "%", 257, 10,
                Range2Str("0.0~100.0", "%"), 0, 100,
                true, -1, Res2Str("unused"), controller.recent_data[57] == -1);
        }

        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtSetupHighHumidAlarm.Text, "%", 256, 10,
                Range2Str("0.0~100.0", "%"), 0, 100,
                true, -1, Res2Str("unused"), controller.recent_data[56] == -1);
        }

        /// <summary>
        /// Limit and correction setups go through ParameterSetupControllerValue instead of
        /// SetupControllerValue. The argument layout is the same: title, current text, unit,
        /// address, scale, range text and bounds.
        /// </summary>
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("control_temper_max"), txtSetupTempUpperLimit.Text, "℃", 334, 10,
                Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("control_temper_min"), txtSetupTempLowerLimit.Text, "℃", 333, 10,
                Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("control_humi_max"), txtSetupHumidUpperLimit.Text, "%", 336, 10,
                Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("control_humi_min"), txtSetupHumidLowerLimit.Text, "%", 335, 10,
                Range2Str("0.0~100.0", "%"), 0, 100);
        }

        /// <summary>
        /// Sensor enable lists write 0 or 1. UpdateUI reads the same flag to gate that sensor's
        /// readouts and to open or collapse its grid row.
        /// </summary>
        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems temp = new SetupWindows.ListValueItems();
            temp.Add(0, Res2Str("unused")); temp.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("oa_sensor"), controller.recent_data[153], 353, true, temp);
        }

        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems temp = new SetupWindows.ListValueItems();
            temp.Add(0, Res2Str("unused")); temp.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("ea_sensor"), controller.recent_data[154], 354, true, temp);
        }

        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems temp = new SetupWindows.ListValueItems();
            temp.Add(0, Res2Str("unused")); temp.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("mix_sensor"), controller.recent_data[155], 355, true, temp);
        }

        /// <summary>
        /// The AI3 and AI4 enable flags at 351 and 352 control the optional input text and, with an
        /// AI control sensor, their visibility.
        /// </summary>
        private void btnSetupAI3Input_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems temp = new SetupWindows.ListValueItems();
            temp.Add(0, Res2Str("unused")); temp.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("monitoring_temper"), controller.recent_data[151], 351, true, temp);
        }

        private void btnSetupAI4Input_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems temp = new SetupWindows.ListValueItems();
            temp.Add(0, Res2Str("unused")); temp.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("monitoring_humi"), controller.recent_data[152], 352, true, temp);
        }

        /// <summary>
        /// Keys 0 to 10 mirror the AO function decoding in UpdateUI; keys 5 to 8 assign a damper
        /// and claim its animation.
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems temp = new SetupWindows.ListValueItems();
            temp.Add(0, Res2Str("cooling")); temp.Add(1, Res2Str("heating")); temp.Add(2, Res2Str("humidify")); 
            temp.Add(3, Res2Str("temper")); temp.Add(4, Res2Str("humi"));
            temp.Add(5, "OA"); temp.Add(6, "EA"); temp.Add(7, "RA"); temp.Add(8, "SA");
            temp.Add(9, "Fan"); temp.Add(10, "Mix");
            if (controller.ProtocolKey == "HVDDC470V132001")
                temp.Add(10, "Mix");

            SetupControllerListValue("AO1", controller.recent_data[125], 325, true, temp);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems temp = new SetupWindows.ListValueItems();
            temp.Add(0, Res2Str("cooling")); temp.Add(1, Res2Str("heating")); temp.Add(2, Res2Str("humidify"));
            temp.Add(3, Res2Str("temper")); temp.Add(4, Res2Str("humi"));
            temp.Add(5, "OA"); temp.Add(6, "EA"); temp.Add(7, "RA"); temp.Add(8, "SA");
            temp.Add(9, "Fan"); temp.Add(10, "Mix");
            if (controller.ProtocolKey == "HVDDC470V132001")
                temp.Add(10, "Mix");

            SetupControllerListValue("AO2", controller.recent_data[126], 326, true, temp);
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems temp = new SetupWindows.ListValueItems();
            temp.Add(0, Res2Str("cooling")); temp.Add(1, Res2Str("heating")); temp.Add(2, Res2Str("humidify"));
            temp.Add(3, Res2Str("temper")); temp.Add(4, Res2Str("humi"));
            temp.Add(5, "OA"); temp.Add(6, "EA"); temp.Add(7, "RA"); temp.Add(8, "SA");
            temp.Add(9, "Fan"); temp.Add(10, "Mix");
            if (controller.ProtocolKey == "HVDDC470V132001")
                temp.Add(10, "Mix");

            SetupControllerListValue("AO3", controller.recent_data[127], 327, true, temp);
        }

        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems temp = new SetupWindows.ListValueItems();
            temp.Add(0, Res2Str("cooling")); temp.Add(1, Res2Str("heating")); temp.Add(2, Res2Str("humidify"));
            temp.Add(3, Res2Str("temper")); temp.Add(4, Res2Str("humi"));
            temp.Add(5, "OA"); temp.Add(6, "EA"); temp.Add(7, "RA"); temp.Add(8, "SA");
            temp.Add(9, "Fan"); temp.Add(10, "Mix");
            if (controller.ProtocolKey == "HVDDC470V132001")
                temp.Add(10, "Mix");

            SetupControllerListValue("AO4", controller.recent_data[128], 328, true, temp);
        }

        /// <summary>
        /// AO corrections use scale 1, so the stored value equals the whole percent shown, from -50
        /// to 50.
        /// </summary>
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao1_cal"), txtSetupAO1Correction.Text, "%", 329, 1,
                Range2Str("-50~50", "%"), -50, 50);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao2_cal"), txtSetupAO2Correction.Text, "%", 330, 1,
                Range2Str("-50~50", "%"), -50, 50);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao3_cal"), txtSetupAO3Correction.Text, "%", 331, 1,
                Range2Str("-50~50", "%"), -50, 50);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao4_cal"), txtSetupAO4Correction.Text, "%", 332, 1,
                Range2Str("-50~50", "%"), -50, 50);
        }

        /// <summary>
        /// Temperature corrections accept -9.9 to 9.9 in tenths, while humidity corrections accept
        /// the wider -20.0 to 20.0.
        /// </summary>
        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTempCorrection.Text, "℃", 312, 10,
                Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%", 313, 10,
                Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oa_temper_cal"), txtSetupOutdoorTempCorrection.Text, "℃", 356, 10,
                Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oa_humi_cal"), txtSetupOutdoorHumidCorrection.Text, "%", 357, 10,
                Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ea_temper_cal"), txtSetupExhaustTempCorrection.Text, "℃", 358, 10,
                Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ea_humi_cal"), txtSetupExhaustHumidCorrection.Text, "%", 359, 10,
                Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mix_temp_cal"), txtSetupMixTempCorrection.Text, "℃", 360, 10,
                Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mix_humi_cal"), txtSetupMixHumidCorrection.Text, "%", 361, 10,
                Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        /// <summary>
        /// Monitoring corrections at 371 and 372 both allow -20.0 to 20.0, wider than the control
        /// temperature correction's -9.9 to 9.9.
        /// </summary>
        private void btnSetupWatchHumiCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_humi_cal"), txtSetupWatcHumiCal.Text, "%", 372, 10,
                Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupWatchTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_temper_cal"), txtSetupWatchTemperCal.Text, "℃", 371, 10,
                Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        /// <summary>
        /// Key 0 is the STH-CR5N sensor and key 1 is AI. UpdateUI reads 373 to choose both the
        /// reading registers and the AI3/AI4 visibility.
        /// </summary>
        private void btnSetupSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems temp = new SetupWindows.ListValueItems();
            temp.Add(0, "STH-CR5N"); temp.Add(1, "AI");
            SetupControllerListValue(Res2Str("control_sensor"), controller.recent_data[173], 373, true, temp);
        }

        /// <summary>
        /// Fan minimum rate at 374 is a whole percent. Unlike the damper setups, it passes the text
        /// block's current text as the shown value.
        /// </summary>
        private void btnSetupFanProportion_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("fan_rate"), txtSetupFanProportion.Text, "%", 374, 1,
                Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("damper_delay"), txtSetupDamperDelay.Text, Res2Str("sec"), 375, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[175] == 0);
        }

        /// <summary>
        /// Monitoring limits at 365 to 368 are tenths, with the temperature pair allowing -50.0 to
        /// 100.0.
        /// </summary>
        private void btnSetupWatchTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_temper_upper_limit"), txtSetupWatchTempUpperLimit.Text, "℃", 366, 10,
                Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupWatchTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_temper_lower_limit"), txtSetupWatchTempLowerLimit.Text, "℃", 365, 10,
                Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupWatchHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_humi_upper_limit"), txtSetupWatchHumidUpperLimit.Text, "%", 368, 10,
                Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupWatchHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_humi_lower_limit"), txtSetupWatchHumidLowerLimit.Text, "%", 367, 10,
                Range2Str("0.0~100.0", "%"), 0, 100);
        }

        /// <summary>
        /// The mix damper reads recent_data[177] for address 377; Init shows this button only for
        /// one protocol key.
        /// </summary>
        private void btnSetupMixDamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("mix_damper"), string.Format("{0}%", controller.recent_data[177]), "%", 377, 1,
                Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// Cleaning-mode settings at 378 to 383 follow the same whole-percent damper pattern.
        /// </summary>
        private void btnCMSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cleaning_oa_damper"), string.Format("{0}%", controller.recent_data[178]), "%", 378, 1,
                Range2Str("0~100", "%"), 0, 100);
        }

        private void btnCMSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cleaning_ea_damper"), string.Format("{0}%", controller.recent_data[179]), "%", 379, 1,
                Range2Str("0~100", "%"), 0, 100);
        }

        private void btnCMSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cleaning_ra_damper"), string.Format("{0}%", controller.recent_data[180]), "%", 380, 1,
                Range2Str("0~100", "%"), 0, 100);
        }

        private void btnCMSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cleaning_sa_damper"), string.Format("{0}%", controller.recent_data[181]), "%", 381, 1,
                Range2Str("0~100", "%"), 0, 100);
        }

        private void btnCMSetupFanRate_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cleaning_fan_rate"), string.Format("{0}%", controller.recent_data[182]), "%", 382, 1,
                Range2Str("0~100", "%"), 0, 100);
        }

        private void btnCMSetupMixDamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cleaning_mix_damper"), string.Format("{0}%", controller.recent_data[183]), "%", 383, 1,
                Range2Str("0~100", "%"), 0, 100);
        }


        /// <summary>
        /// The mode and fan switches pass false as the fourth argument, where every other list
        /// setup in this view passes true.
        /// </summary>
        private void btnCMSetupMode_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems temp = new SetupWindows.ListValueItems();
            temp.Add(0, Res2Str("normal_mode")); temp.Add(1, Res2Str("cleaning_mode"));

            SetupControllerListValue(Res2Str("mode"), controller.recent_data[184], 384, false, temp);
        }

        private void btnCMSetupEAFan2_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems temp = new SetupWindows.ListValueItems();
            temp.Add(0, Res2Str("stop")); temp.Add(1, Res2Str("run"));

            SetupControllerListValue(Res2Str("exhaust_fan2"), controller.recent_data[185], 385, false, temp);
        }

        /// <summary>
        /// Builds the step list from the cached dehumidify type at recent_data[66]. Type 1 offers
        /// four stages plus codes 5 and 6; type 2 offers five stages plus codes 6 and 7. Any other
        /// type leaves only the unused entry, which matches UpdateUI showing the step as unused.
        /// </summary>
        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems temp = new SetupWindows.ListValueItems();
            temp.Add(0, Res2Str("unused"));
            int defrost = controller.recent_data[66];
            if (defrost == 1)
            {
                temp.Add(1, Res2Str("step1_3")); temp.Add(2, Res2Str("step2_3"));
                temp.Add(3, Res2Str("step3_3")); temp.Add(4, Res2Str("step4_3"));
                temp.Add(5, Res2Str("direct_prop")); temp.Add(6, Res2Str("inverse_prop"));
            }
            else if( defrost == 2)
            {
                temp.Add(1, Res2Str("step1_3")); temp.Add(2, Res2Str("step2_3")); 
                temp.Add(3, Res2Str("step3_3")); temp.Add(4, Res2Str("step4_3"));temp.Add(5, Res2Str("step5_3"));
                temp.Add(6, Res2Str("direct_prop")); temp.Add(7, Res2Str("inverse_prop"));
            }

            SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[176], 376, true, temp);
        }

        /// <summary>
        /// Requests a power change on register 244 with mask 1, the same bit UpdateUI passes to
        /// SetImagePowerButton. The current status word comes from recent_data[44]. Without a
        /// controller it shows an error box instead.
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangePowerValue(244, (ushort)controller.recent_data[44], (ushort)1);

        }

        /// <summary>
        /// Fills the schedule dialog from cached values. The use flag comes from recent_data[162],
        /// start indices from 71 to 77, end indices from 78 to 84, and day flags from 85 to 91,
        /// each starting on Sunday. A stored value is used directly as the combo selection index,
        /// and a zero flag leaves the dialog's checkbox default.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ScheduleWndForHVAC wnd = new SetupWindows.ScheduleWndForHVAC();
            if (controller.recent_data[162] > 0) wnd.chkUseSchedule.IsChecked = true;

            if (controller.recent_data[85] > 0) wnd.chkSundayUse.IsChecked = true;
            wnd.cmbSundayStartTime.SelectedIndex = controller.recent_data[71];
            wnd.cmbSundayEndTime.SelectedIndex = controller.recent_data[78];

            if (controller.recent_data[86] > 0) wnd.chkMondayUse.IsChecked = true;
            wnd.cmbMondayStartTime.SelectedIndex = controller.recent_data[72];
            wnd.cmbMondayEndTime.SelectedIndex = controller.recent_data[79];

            if (controller.recent_data[87] > 0) wnd.chkTuesdayUse.IsChecked = true;
            wnd.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[73];
            wnd.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[80];

            if (controller.recent_data[88] > 0) wnd.chkWednsdayUse.IsChecked = true;
            wnd.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[74];
            wnd.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[81];

            if (controller.recent_data[89] > 0) wnd.chkThursdayUse.IsChecked = true;
            wnd.cmbThursdayStartTime.SelectedIndex = controller.recent_data[75];
            wnd.cmbThursdayEndTime.SelectedIndex = controller.recent_data[82];

            if (controller.recent_data[90] > 0) wnd.chkFridayUse.IsChecked = true;
            wnd.cmbFridayStartTime.SelectedIndex = controller.recent_data[76];
            wnd.cmbFridayEndTime.SelectedIndex = controller.recent_data[83];

            if (controller.recent_data[91] > 0) wnd.chkSaturdayUse.IsChecked = true;
            wnd.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[77];
            wnd.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[84];

            // On OK, writes are refused while bit 0 of recent_data[44], the power bit of register
            // 244, is set. The dialog's choices are then discarded.
            if (wnd.ShowDialog().Value)
            {
                int status = controller.recent_data[44];
                bool bPower = (status & 0x01) > 0 ? true : false;
                if (bPower)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }

                ushort Value = 0;
                // The use flag goes to 362, then starts to 271 to 277, ends to 278 to 284 and day
                // flags to 285 to 291, each Sunday first. Only the final write passes the
                // changed_schedule message text.
                SetValueForController(362, (double)(wnd.chkUseSchedule.IsChecked.Value ? 1 : 0));
                
                Value = (ushort)wnd.cmbSundayStartTime.SelectedIndex;
                SetValueForController(271, (double)Value); //Sunday start

                Value = (ushort)wnd.cmbMondayStartTime.SelectedIndex;
                SetValueForController(272, (double)Value); //Monday start

                Value = (ushort)wnd.cmbTuesdayStartTime.SelectedIndex;
                SetValueForController(273, (double)Value); //Tuesday start

                Value = (ushort)wnd.cmbWednsdayStartTime.SelectedIndex;
                SetValueForController(274, (double)Value); //Wednsday start

                Value = (ushort)wnd.cmbThursdayStartTime.SelectedIndex;
                SetValueForController(275, (double)Value); //Thursday start

                Value = (ushort)wnd.cmbFridayStartTime.SelectedIndex;
                SetValueForController(276, (double)Value); //Firday start

                Value = (ushort)wnd.cmbSaturdayStartTime.SelectedIndex;
                SetValueForController(277, (double)Value); //Saturday start

                Value = (ushort)wnd.cmbSundayEndTime.SelectedIndex;
                SetValueForController(278, (double)Value); //Sunday end

                Value = (ushort)wnd.cmbMondayEndTime.SelectedIndex;
                SetValueForController(279, (double)Value); //Monday end

                Value = (ushort)wnd.cmbTuesdayEndTime.SelectedIndex;
                SetValueForController(280, (double)Value); //Tuesday end

                Value = (ushort)wnd.cmbWednsdayEndTime.SelectedIndex;
                SetValueForController(281, (double)Value); //Wednsday end

                Value = (ushort)wnd.cmbThursdayEndTime.SelectedIndex;
                SetValueForController(282, (double)Value); //Thursday end

                Value = (ushort)wnd.cmbFridayEndTime.SelectedIndex;
                SetValueForController(283, (double)Value); //Firday end

                Value = (ushort)wnd.cmbSaturdayEndTime.SelectedIndex;
                SetValueForController(284, (double)Value); //Saturday end

                Value = (ushort)(wnd.chkSundayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(285, (double)Value); //Sunday use

                Value = (ushort)(wnd.chkMondayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(286, (double)Value); //Monday use

                Value = (ushort)(wnd.chkTuesdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(287, (double)Value); //Tuesday use

                Value = (ushort)(wnd.chkWednsdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(288, (double)Value); //Wednsday use

                Value = (ushort)(wnd.chkThursdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(289, (double)Value); //Thursday use

                Value = (ushort)(wnd.chkFridayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(290, (double)Value); //Firday use

                Value = (ushort)(wnd.chkSaturdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(291, (double)Value, Res2Str("changed_schedule")); //Saturday use
                
            }
        }

        /// <summary>
        /// Resets every field to its empty state: mode borders off, power image at status 0, stop
        /// banners hidden, text blocks emptied, every LED passed a 0 byte, and the optional fan and
        /// damper animations hidden as in Init.
        /// </summary>
        public override void InitializeUI()
        {
            #region HVAC State
            // These go through the queued SetHVACState, so the borders change after this method
            // returns.
            SetHVACState(bdCooing, false);
            SetHVACState(bdHeating, false);
            SetHVACState(bdHumid, false);
            SetHVACState(bdDehumid, false);
            #endregion

            #region Status
            SetImagePowerButton(imgPower, 0, 0);

            // Hiding here does not clear bHaronStop or bRemoteStop. While a flag is still set, the
            // next timer tick flips that banner back to Visible.
            ShowControl(txtHaronStop,false);
            ShowControl(txtRemoteStop,false);
            #endregion

            #region Setup Item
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
            UpdateTextBlock(txtSetupEAFan1Alarm, "");
            UpdateTextBlock(txtSetupEAFan2Alarm, "");
            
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
            UpdateTextBlock(txtSetupRADamper, "");
            UpdateTextBlock(txtSetupRemoteAlarm, "");
            UpdateTextBlock(txtSetupRFAlarm, "");
            UpdateTextBlock(txtSetupSADamper, "");
            UpdateTextBlock(txtSetupSensor, "");
            UpdateTextBlock(txtSetupSFAlarm, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupTempCorrection, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupTempLowerLimit, "");
            UpdateTextBlock(txtSetupTempUpperLimit, "");
            UpdateTextBlock(txtSetupWatchHumidLowerLimit, "");
            UpdateTextBlock(txtSetupWatchHumidUpperLimit, "");
            UpdateTextBlock(txtSetupWatchTemperCal, "");
            UpdateTextBlock(txtSetupWatchTempLowerLimit, "");
            UpdateTextBlock(txtSetupWatchTempUpperLimit, "");
            UpdateTextBlock(txtSetupWatcHumiCal, "");
            UpdateTextBlock(txtSetupMixDamper, "");

            UpdateTextBlock(txtSetupDehumiStep, "");

            UpdateTextBlock(txtCMSetupOADamper, "");
            UpdateTextBlock(txtCMSetupEADamper, "");
            UpdateTextBlock(txtCMSetupRADamper, "");
            UpdateTextBlock(txtCMSetupSADamper, "");
            UpdateTextBlock(txtCMSetupFanRate, "");
            UpdateTextBlock(txtCMSetupMixDamper, "");
            UpdateTextBlock(txtCMSetupMode, "");
            UpdateTextBlock(txtCMSetupEAFan2, "");

            #endregion

            #region Status Item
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

            #region Output Channel
            // Passing 0 as the byte with each mask clears the output LEDs through the same calls
            // UpdateUI makes.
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
            SetLEDForSystem(0, 2, imgOutputVariable );


            SetLEDForSystem(0, 4, imgOutputWaterSupply);
            #endregion

            #region Warning Channel
            // Warning LEDs are cleared the same way, with 0 and the masks UpdateUI uses.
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
            #endregion

            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");
            UpdateTextBlock(txtAO4, "");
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
            #endregion

            // Same six Show resets as Init, so the optional fans and dampers stay hidden until the
            // next data block claims them.
            UpdateAnimation(ani, "ShowEAFan", false);
            UpdateAnimation(ani, "ShowRAFan", false);
            UpdateAnimation(ani, "ShowOADamper", false);
            UpdateAnimation(ani, "ShowRADamper", false);
            UpdateAnimation(ani, "ShowEADamper", false);
            UpdateAnimation(ani, "ShowSADamper", false);
        }
    }
}
