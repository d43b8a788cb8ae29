/*
 * Shows the live state and setup values of one air-conditioning controller, and lets the user edit
 * those setup values. UpdateUI takes a raw register byte array, decodes each register through
 * CalAddress, and sends the results to text blocks, LED images, border styles and named
 * animations. The click handlers open edit dialogs and read current values and range limits from
 * controller.recent_data, which they index by register address minus 200. current_dehumi_type is
 * set early in UpdateUI and read later in the same pass, and the on/off styles loaded in Init are
 * what SetAirConStateCall applies. Init reads XAML resources and named elements, so it runs only
 * after InitializeComponent; InitializeUI blanks the display back to its no-data state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Util;
using Facilities;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_AirConPellaRixNSCirculVentFanAlarm_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_AirConPellaRixNSCirculVentFanAlarm_V100 : BaseDetailView
    {
        /// <summary>
        /// Dehumidification modes, numbered to match the raw values 0, 1 and 2 that UpdateUI reads
        /// from the present dehumidification-type register.
        /// </summary>
        enum DEHUMI_TYPE
        {
            NONE = 0,
            COOLING_DEHUMI,
            HEATING_DEHUMI,
        };

        /// <summary>
        /// Set on each UpdateUI call from the dehumidification-type register and kept between
        /// calls. Later in the same call it decides how the dehumidification step register is
        /// decoded and which type label is shown, so it must be assigned before either of those
        /// steps runs.
        /// </summary>
        DEHUMI_TYPE current_dehumi_type;

        /// <summary>
        /// One-second dispatcher timers whose Tick handlers toggle the visibility of a text
        /// element, making it blink while the timer runs.
        /// </summary>
        System.Windows.Threading.DispatcherTimer tFlickerRemoteStop = null;
        System.Windows.Threading.DispatcherTimer tFlickerHaronStop = null;
        /// <summary>
        /// Border styles taken from this control's resources in Init. SetAirConStateCall switches
        /// the four mode borders between them.
        /// </summary>
        Style AirConOnStyle = null;
        Style AirConOffStyle = null;

        /// <summary>
        /// Parameterless constructor. It does not assign controller or the controller name text.
        /// </summary>
        public DV_AirConPellaRixNSCirculVentFanAlarm_V100()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Stores the controller before Init runs, so the click handlers can read ctrl.recent_data.
        /// It also shows the controller's name in the title text block.
        /// </summary>
        public DV_AirConPellaRixNSCirculVentFanAlarm_V100(Common.Controller ctrl)
        {
            InitializeComponent();
            this.controller = ctrl;
            UpdateTextBlock(txtDetailController, ctrl.Name);
            Init();
        }

        /// <summary>
        /// Shared setup for both constructors. It touches XAML resources and named elements, so it
        /// must come after InitializeComponent.
        /// </summary>
        private void Init()
        {
            // Both timers are only built and wired here. Each tick handler flips visibility once,
            // so at a one-second interval the text is visible for one second and hidden for the
            // next.
            tFlickerRemoteStop = new System.Windows.Threading.DispatcherTimer();
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += new EventHandler(tFlickerRemoteStop_Tick);

            tFlickerHaronStop = new System.Windows.Threading.DispatcherTimer();
            tFlickerHaronStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerHaronStop.Tick += new EventHandler(tFlickerHaronStop_Tick);

            // The resource lookups use the as cast, so a missing or wrongly typed resource leaves
            // the field null. Assigning that null as a Style later falls back to the border's
            // default look.
            AirConOnStyle = this.Resources["AirConStateON"] as Style;
            AirConOffStyle = this.Resources["AirConStateOFF"] as Style;

            // Starts with no dehumidification type until the first UpdateUI reads the register.
            current_dehumi_type = DEHUMI_TYPE.NONE;
            // Collapses the row for the humidifier current reading at startup; nothing in this
            // class shows it again.
            ShowHumidCurrentInCurValuesPanel(false);
        }

        /// <summary>
        /// Delegate types used as Dispatcher.BeginInvoke targets by the marshaling helpers below.
        /// </summary>
        delegate void ResizeCurValuesPanelDelegate(bool bShow);
        delegate void SetAirConStateDelegate(Border bd, bool bHVACState);
        delegate void ShowHumidCurrentInCurValuesPanelDelegate(bool bShow);

        /// <summary>
        /// Can be called from any thread. On the UI thread it applies the height at once; on any
        /// other thread it queues the same call on the panel's dispatcher, so the change happens
        /// after the current dispatcher work.
        /// </summary>
        private void ShowHumidCurrentInCurValuesPanel(bool bShow)
        {
            if (HumidCurrentInCurValuesPanel.CheckAccess())
                ShowHumidCurrentInCurValuesPanelCall(bShow);
            else
                HumidCurrentInCurValuesPanel.Dispatcher.BeginInvoke(new ShowHumidCurrentInCurValuesPanelDelegate(ShowHumidCurrentInCurValuesPanelCall), bShow);
        }

        /// <summary>
        /// The worker that always runs on the UI thread. A height of 45 pixels shows the row and 0
        /// collapses it.
        /// </summary>
        private void ShowHumidCurrentInCurValuesPanelCall(bool bShow)
        {
            if (bShow) HumidCurrentInCurValuesPanel.Height = new GridLength(45.0); else HumidCurrentInCurValuesPanel.Height = new GridLength(0);
        }

        /// <summary>
        /// Decodes one full register snapshot into the display. Null or empty input leaves the
        /// display untouched. Any other array is indexed at the byte positions CalAddress gives
        /// with no length check, so the caller must supply an array that covers every register read
        /// here. All scaled fields use raw integers in tenths: for example, raw 235 is shown as
        /// "23.5℃".
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            short shVal;
            ushort usVal;
            string status;

            // The air-blowing output button is shown only if at least one of the three analog
            // outputs is in mode 3, the value later labelled air_blow_prop. For example, AO modes
            // 0, 3 and 1 give true.
            bool bAirBlowingOut = false;
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, CalAddress.Value_Setup_OutputModeAORun1) == 3 ||
                CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, CalAddress.Value_Setup_OutputModeAORun2) == 3 ||
                CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, CalAddress.Value_Setup_OutputModeAORun3) == 3)
                bAirBlowingOut = true;
            if (bAirBlowingOut) ShowControl(btnSetupAirBlowingOut, true); else ShowControl(btnSetupAirBlowingOut, false);

            // This register is read with the plain UInt16 reader. 1 selects cooling and 2 selects
            // heating, and every other value, including 3 or more, falls back to NONE.
            usVal = CalAddress.mGetConverterAddrToUInt16(data, CalAddress.Value_Present_CurTypeDehumi);
            if (usVal == 1) current_dehumi_type = DEHUMI_TYPE.COOLING_DEHUMI;
            else if (usVal == 2) current_dehumi_type = DEHUMI_TYPE.HEATING_DEHUMI;
            else current_dehumi_type = DEHUMI_TYPE.NONE;

            // Temperatures and humidities are signed tenths, so the Int16 reader keeps negative
            // values: raw -55 formats as "-5.5℃" with one decimal place.
            shVal = CalAddress.mGetConverterAddrToInt16(data, CalAddress.Value_Setup_OPTemper);
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", shVal * 0.1));

            shVal = CalAddress.mGetConverterAddrToInt16(data, CalAddress.Value_Setup_OPHumid);
            UpdateTextBlock(txtSetupHumid, string.Format("{0:F1}%", shVal * 0.1));

            shVal = CalAddress.mGetConverterAddrToInt16(data, CalAddress.Value_Setup_CoolingDeviation);
            UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0:F1}℃", shVal * 0.1));

            shVal = CalAddress.mGetConverterAddrToInt16(data, CalAddress.Value_Setup_HeatingDeviation);
            UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0:F1}℃", shVal * 0.1));

            shVal = CalAddress.mGetConverterAddrToInt16(data, CalAddress.Value_Setup_HumidifyDeviation);
            UpdateTextBlock(txtSetupHumidifyDeviation, string.Format("{0:F1}%", shVal * 0.1));

            shVal = CalAddress.mGetConverterAddrToInt16(data, CalAddress.Value_Setup_DehumidifyDeviation);
            UpdateTextBlock(txtSetupDehumidifyDeviation, string.Format("{0:F1}%", shVal * 0.1));

            // For delay and timer registers, 0 means the feature is off and is shown as the
            // localized unused text. Any other value is shown as whole seconds, so raw 30 becomes
            // "30" followed by the sec string. The setters below allow 1 to 250 and offer 0 as the
            // unused choice.
            usVal = CalAddress.mGetConverterAddrToUInt16(data, CalAddress.Value_Setup_OPWaitAfterPowerDrop);
            if (usVal == 0) UpdateTextBlock(txtSetupPowerCutReturn, Res2Str("unused")); else UpdateTextBlock(txtSetupPowerCutReturn, string.Format("{0}{1}", usVal, Res2Str("sec")));

            usVal = CalAddress.mGetConverterAddrToUInt16(data, CalAddress.Value_Setup_DelayStopTime);
            if (usVal == 0) UpdateTextBlock(txtSetupStopDelay, Res2Str("unused")); else UpdateTextBlock(txtSetupStopDelay, string.Format("{0}{1}", usVal, Res2Str("sec")));

            usVal = CalAddress.mGetConverterAddrToUInt16(data, CalAddress.Value_Setup_DelayCompTime);
            if (usVal == 0) status = Res2Str("unused"); else status = string.Format("{0}{1}", usVal, Res2Str("sec"));
            UpdateTextBlock(txtSetupCoolingDelay, status);

            usVal = CalAddress.mGetConverterAddrToUInt16(data, CalAddress.Value_Setup_DelayHeatingTime);
            if (usVal == 0) status = Res2Str("unused"); else status = string.Format("{0}{1}", usVal, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingDelay, status);

            usVal = CalAddress.mGetConverterAddrToUInt16(data, CalAddress.Value_Setup_PumpDownCheckTime);
            if (usVal == 0) status = Res2Str("unused"); else status = string.Format("{0}{1}", usVal, Res2Str("sec"));
            UpdateTextBlock(txtSetupPumpDown, status);

            shVal = CalAddress.mGetConverterAddrToInt16(data, CalAddress.Value_Setup_StopLowTemperatureCheck);
            UpdateTextBlock(txtSetupDehumiLowTempStop, string.Format("{0:F1}℃", shVal * 0.1));

            shVal = CalAddress.mGetConverterAddrToInt16(data, CalAddress.Value_Setup_TemperCorrection);
            UpdateTextBlock(txtSetupTemperCorrection, string.Format("{0:F1}℃", shVal * 0.1));

            shVal = CalAddress.mGetConverterAddrToInt16(data, CalAddress.Value_Setup_HumidCorrection);
            UpdateTextBlock(txtSetupHumidCorrection, string.Format("{0:F1}%", shVal * 0.1));

            // The amperage correction uses the same tenths scaling with an "A" unit: raw 15 is
            // shown as "1.5A".
            shVal = CalAddress.mGetConverterAddrToInt16(data, CalAddress.Value_Setup_AmperCorrection);
            UpdateTextBlock(txtSetupAmperCorrection, string.Format("{0:F1}A", shVal * 0.1));

            // The per-device timers use the same rule of 0 for unused and anything else for
            // seconds as the delays above.
            usVal = CalAddress.mGetConverterAddrToUInt16(data, CalAddress.Value_Setup_MSPTimerCirculatonFan1);
            if (usVal == 0) status = Res2Str("unused"); else status = string.Format("{0}{1}", usVal, Res2Str("sec"));
            UpdateTextBlock(txtADSetupCirculationFan1, status);

            usVal = CalAddress.mGetConverterAddrToUInt16(data, CalAddress.Value_Setup_MSPTimerCirculatonFan2);
            if (usVal == 0) status = Res2Str("unused"); else status = string.Format("{0}{1}", usVal, Res2Str("sec"));
            UpdateTextBlock(txtADSetupCirculationFan2, status);

            usVal = CalAddress.mGetConverterAddrToUInt16(data, CalAddress.Value_Setup_MSPTimerAirBlowMotor);
            if (usVal == 0) status = Res2Str("unused"); else status = string.Format("{0}{1}", usVal, Res2Str("sec"));
            UpdateTextBlock(txtADSetupAirBlower, status);

            usVal = CalAddress.mGetConverterAddrToUInt16(data, CalAddress.Value_Setup_MSPTimerComp1);
            if (usVal == 0) status = Res2Str("unused"); else status = string.Format("{0}{1}", usVal, Res2Str("sec"));
            UpdateTextBlock(txtADSetupComp1, status);

            usVal = CalAddress.mGetConverterAddrToUInt16(data, CalAddress.Value_Setup_MSPTimerComp2);
            if (usVal == 0) status = Res2Str("unused"); else status = string.Format("{0}{1}", usVal, Res2Str("sec"));
            UpdateTextBlock(txtADSetupComp2, status);

            usVal = CalAddress.mGetConverterAddrToUInt16(data, CalAddress.Value_Setup_MSPTimerHeating);
            if (usVal == 0) status = Res2Str("unused"); else status = string.Format("{0}{1}", usVal, Res2Str("sec"));
            UpdateTextBlock(txtADSetupHeating, status);

            usVal = CalAddress.mGetConverterAddrToUInt16(data, CalAddress.Value_Setup_MSPTimerHumidifier);
            if (usVal == 0) status = Res2Str("unused"); else status = string.Format("{0}{1}", usVal, Res2Str("sec"));
            UpdateTextBlock(txtADSetupHumi, status);

            usVal = CalAddress.mGetConverterAddrToUInt16(data, CalAddress.Value_Setup_MSPTimerExhaustFan);
            if (usVal == 0) status = Res2Str("unused"); else status = string.Format("{0}{1}", usVal, Res2Str("sec"));
            UpdateTextBlock(txtADSetupExaustFan, status);

            // The check-point register is a bit field read from the byte at pos + 1, one bit per
            // device. A set bit shows "N.C" and a clear bit shows "N.O". For example, 0x05 makes
            // circulation fan 1 and the air blower N.C and every other device N.O.
            int pos;
            pos = CalAddress.mGetConverterAddressPos(CalAddress.Value_Setup_CheckPoint);
            UpdateTextBlock(txtCPCirculatonFan1, ((data[pos + 1] & 0x01) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPCirculatonFan2, ((data[pos + 1] & 0x02) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPAirBlower, ((data[pos + 1] & 0x04) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPComp1, ((data[pos + 1] & 0x08) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPComp2, ((data[pos + 1] & 0x10) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPHeating, ((data[pos + 1] & 0x20) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPHumidification, ((data[pos + 1] & 0x40) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPExaustFan, ((data[pos + 1] & 0x80) > 0) ? "N.C" : "N.O");

            // 0 and 1 have localized labels; any other value shows the literal "unknown", which is
            // not localized.
            usVal = CalAddress.mGetConverterAddrToUInt16(data, CalAddress.Value_Setup_OPAirBlowAndAlarm);
            if (usVal == 0) status = Res2Str("stop_whole_system");
            else if (usVal == 1) status = Res2Str("air_blow_stop");
            else status = "unknown";
            UpdateTextBlock(txtSetupOPAirblowWarning, status);

            shVal = CalAddress.mGetConverterAddrToInt16(data, CalAddress.Value_Setup_TemperSetLimitMin);
            UpdateTextBlock(txtSetupTempLower, string.Format("{0:F1}℃", shVal * 0.1));

            shVal = CalAddress.mGetConverterAddrToInt16(data, CalAddress.Value_Setup_TemperSetLimitMax);
            UpdateTextBlock(txtSetupTempUpper, string.Format("{0:F1}℃", shVal * 0.1));

            // The cooling step register maps 0 to unused, 1 or 2 to that number followed by the
            // step label (raw 2 gives "2" plus step), and 3 to proportion. Anything above 3 shows
            // "unknown".
            usVal = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, CalAddress.Value_Setup_CoolingStepProp);
            switch (usVal)
            {
                case 0: status = Res2Str("unused"); break;
                case 1:
                case 2: status = string.Format("{0}{1}", usVal, Res2Str("step")); break;
                case 3: status = Res2Str("proportion"); break;
                default: status = "unknown"; break;
            }
            UpdateTextBlock(txtSetupCoolingStep, status);

            // Depends on current_dehumi_type having been set from this same snapshot. With type
            // NONE the step register is not decoded at all and the field shows unused.
            if (current_dehumi_type == DEHUMI_TYPE.NONE)
            {
                status = Res2Str("unused");
            }
            else if (current_dehumi_type == DEHUMI_TYPE.COOLING_DEHUMI)
            {
                // Cooling dehumidification uses the same four-value scale as cooling step.
                usVal = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, CalAddress.Value_Setup_DehumiStepProp_Cooling);
                switch (usVal)
                {
                    case 0: status = Res2Str("unused"); break;
                    case 1:
                    case 2: status = string.Format("{0}{1}", usVal, Res2Str("step")); break;
                    case 3: status = Res2Str("proportion"); break;
                    default: status = "unknown"; break;
                }
            }
            else if (current_dehumi_type == DEHUMI_TYPE.HEATING_DEHUMI)
            {
                // Heating dehumidification uses the six-level scale also used for heating step: 1
                // to 5 are step counts and 6 is proportion.
                usVal = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, CalAddress.Value_Setup_DehumiStepProp_Cooling);
                switch (usVal)
                {
                    case 0: status = Res2Str("unused"); break;
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5: status = string.Format("{0}{1}", usVal, Res2Str("step")); break;
                    case 6: status = Res2Str("proportion"); break;
                    default: status = "unknown"; break;
                }
            }
            UpdateTextBlock(txtSetupDehumidStep, status);

            // The heating step allows up to five steps, so 6 means proportion here, where the
            // cooling and humidification scales use 3.
            usVal = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, CalAddress.Value_Setup_HeatingStepProp);
            switch (usVal)
            {
                case 0: status = Res2Str("unused"); break;
                case 1:
                case 2:
                case 3:
                case 4:
                case 5: status = string.Format("{0}{1}", usVal, Res2Str("step")); break;
                case 6: status = Res2Str("proportion"); break;
                default: status = "unknown"; break;
            }
            UpdateTextBlock(txtSetupHeatingStep, status);

            usVal = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, CalAddress.Value_Setup_HumidStepProp);
            switch (usVal)
            {
                case 0: status = Res2Str("unused"); break;
                case 1:
                case 2: status = string.Format("{0}{1}", usVal, Res2Str("step")); break;
                case 3: status = Res2Str("proportion"); break;
                default: status = "unknown"; break;
            }
            UpdateTextBlock(txtSetupHumidStep, status);

            // 0 means sequential switching and 1 means integral shift. The same pair is decoded
            // for heating and humidification, and each pair matches the list offered by its
            // setter.
            usVal = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, CalAddress.Value_Setup_ChangeStepType_Cooling);
            if (usVal == 0) status = Res2Str("sequencial_switching"); else if (usVal == 1) status = Res2Str("integral_shift"); else status = "unknown";
            UpdateTextBlock(txtSetupCoolingShifting, status);

            usVal = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, CalAddress.Value_Setup_ChangeStepType_Heating);
            if (usVal == 0) status = Res2Str("sequencial_switching"); else if (usVal == 1) status = Res2Str("integral_shift"); else status = "unknown";
            UpdateTextBlock(txtSetupHeatingShifting, status);

            // Each analog output mode sets both the setup field and the AO name label. The name
            // beside the live percentage shown at txtAO1 therefore follows the configured mode,
            // and an unrecognized mode names it "unknown".
            usVal = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, CalAddress.Value_Setup_OutputModeAORun1);
            if (usVal == 0) status = Res2Str("cooling_prop"); else if (usVal == 1) status = Res2Str("heating_prop"); else if (usVal == 2) status = Res2Str("humi_prop"); else if (usVal == 3) status = Res2Str("air_blow_prop"); else status = "unknown";
            UpdateTextBlock(txtSetupAO1Prop, status);
            UpdateTextBlock(txtAO1Name, status);

            usVal = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, CalAddress.Value_Setup_OutputModeAORun2);
            if (usVal == 0) status = Res2Str("cooling_prop"); else if (usVal == 1) status = Res2Str("heating_prop"); else if (usVal == 2) status = Res2Str("humi_prop"); else if (usVal == 3) status = Res2Str("air_blow_prop"); else status = "unknown";
            UpdateTextBlock(txtSetupAO2Prop, status);
            UpdateTextBlock(txtAO2Name, status);

            usVal = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, CalAddress.Value_Setup_OutputModeAORun3);
            if (usVal == 0) status = Res2Str("cooling_prop"); else if (usVal == 1) status = Res2Str("heating_prop"); else if (usVal == 2) status = Res2Str("humi_prop"); else if (usVal == 3) status = Res2Str("air_blow_prop"); else status = "unknown";
            UpdateTextBlock(txtSetupAO3Prop, status);
            UpdateTextBlock(txtAO3Name, status);

            // Accumulated run times are unscaled unsigned values shown in whole hours, up to
            // 65535.
            usVal = CalAddress.mGetConverterAddrToUInt16(data, CalAddress.Value_Setup_AccumTimeComp1);
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", usVal, Res2Str("hours")));

            usVal = CalAddress.mGetConverterAddrToUInt16(data, CalAddress.Value_Setup_AccumTimeComp2);
            UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", usVal, Res2Str("hours")));

            usVal = CalAddress.mGetConverterAddrToUInt16(data, CalAddress.Value_Setup_AccumTimeHeater1);
            UpdateTextBlock(txtHeater1AccumTime, string.Format("{0}{1}", usVal, Res2Str("hours")));

            usVal = CalAddress.mGetConverterAddrToUInt16(data, CalAddress.Value_Setup_AccumTimeHeater2);
            UpdateTextBlock(txtHeater2AccumTime, string.Format("{0}{1}", usVal, Res2Str("hours")));

            usVal = CalAddress.mGetConverterAddrToUInt16(data, CalAddress.Value_Setup_AccumTimeHeater3);
            UpdateTextBlock(txtHeater3AccumTime, string.Format("{0}{1}", usVal, Res2Str("hours")));

            usVal = CalAddress.mGetConverterAddrToUInt16(data, CalAddress.Value_Setup_AccumTimeHeater4);
            UpdateTextBlock(txtHeater4AccumTime, string.Format("{0}{1}", usVal, Res2Str("hours")));

            usVal = CalAddress.mGetConverterAddrToUInt16(data, CalAddress.Value_Setup_AccumTimeHeater5);
            UpdateTextBlock(txtHeater5AccumTime, string.Format("{0}{1}", usVal, Res2Str("hours")));

            usVal = CalAddress.mGetConverterAddrToUInt16(data, CalAddress.Value_Setup_AccumTimeHumi1);
            UpdateTextBlock(txtHumid1AccumTime, string.Format("{0}{1}", usVal, Res2Str("hours")));

            usVal = CalAddress.mGetConverterAddrToUInt16(data, CalAddress.Value_Setup_AccumTimeHumi2);
            UpdateTextBlock(txtHumid2AccumTime, string.Format("{0}{1}", usVal, Res2Str("hours")));

            // -201 marks the high-temperature alarm as unused. The setter accepts -20.0 to 80.0,
            // which is raw -200 to 800 at a scale of 10, so -201 is one step below the lowest
            // valid setting and cannot clash with a real one.
            shVal = CalAddress.mGetConverterAddrToInt16(data, CalAddress.Value_Setup_UpperTemperSet);
            if (shVal == -201)
                UpdateTextBlock(txtSetupHighTemper, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHighTemper, string.Format("{0:F1}℃", shVal * 0.1));

            // For humidity alarms, 0 is the unused marker. The setter's minimum is 0.1 (raw 1), so
            // 0 never stands for a real limit.
            shVal = CalAddress.mGetConverterAddrToInt16(data, CalAddress.Value_Setup_UpperHumidSet);
            if (shVal == 0)
                UpdateTextBlock(txtSetupHighHumi, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHighHumi, string.Format("{0:F1}%", shVal * 0.1));

            shVal = CalAddress.mGetConverterAddrToInt16(data, CalAddress.Value_Setup_LowerTemperSet);
            if (shVal == -201)
                UpdateTextBlock(txtSetupLowTemper, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLowTemper, string.Format("{0:F1}℃", shVal * 0.1));

            shVal = CalAddress.mGetConverterAddrToInt16(data, CalAddress.Value_Setup_LowerHumidSet);
            if (shVal == 0)
                UpdateTextBlock(txtSetupLowHumi, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLowHumi, string.Format("{0:F1}%", shVal * 0.1));

            // Two-state flag: 0 is unused, 1 is used, and other values are unknown.
            usVal = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, CalAddress.Value_Setup_HumiDevOnCooling);
            switch (usVal)
            {
                case 0: status = Res2Str("unused"); break;
                case 1: status = Res2Str("used"); break;
                default: status = "unknown"; break;
            }
            UpdateTextBlock(txtSetupHumiOnCooling, status);

            usVal = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, CalAddress.Value_Setup_ChangeStepType_Humi);
            if (usVal == 0) status = Res2Str("sequencial_switching"); else if (usVal == 1) status = Res2Str("integral_shift"); else status = "unknown";
            UpdateTextBlock(txtSetupHumiShifting, status);

            // This register is read by its literal address 253 instead of a CalAddress constant.
            // Its setter writes the same address and checks recent_data[53], which is 253 minus
            // the usual 200 offset.
            usVal = CalAddress.mGetConverterAddrToUInt16(data, 253);
            if (usVal == 0) UpdateTextBlock(txtSetupHumiDelay, Res2Str("unused")); else UpdateTextBlock(txtSetupHumiDelay, string.Format("{0}{1}", usVal, Res2Str("sec")));

            shVal = CalAddress.mGetConverterAddrToInt16(data, CalAddress.Value_Setup_HighTempDehumiStop);
            UpdateTextBlock(txtSetupDehumiHighTempStop, string.Format("{0:F1}℃", shVal * 0.1));

            // The whole byte at pos + 1 of the power register goes to SetImagePowerButton. Bits
            // 0x02, 0x04, 0x08 and 0x10 of that byte switch the cooling, heating, humidifying and
            // dehumidifying borders. For example, 0x06 turns cooling and heating on and the other
            // two off.
            pos = CalAddress.mGetConverterAddressPos(CalAddress.Value_Device_Power);
            SetImagePowerButton(imgPower, data[pos + 1], 1);
            if ((data[pos + 1] & 0x02) > 0) SetAirConState(bdCooing, true); else SetAirConState(bdCooing, false);
            if ((data[pos + 1] & 0x04) > 0) SetAirConState(bdHeating, true); else SetAirConState(bdHeating, false);
            if ((data[pos + 1] & 0x08) > 0) SetAirConState(bdHumid, true); else SetAirConState(bdHumid, false);
            if ((data[pos + 1] & 0x10) > 0) SetAirConState(bdDeHumid, true); else SetAirConState(bdDeHumid, false);

            // Warning register 1 spans both bytes: the byte at pos + 1 holds the first group of
            // alarm bits, and the byte at pos holds the low- and high-humidity alarms.
            pos = CalAddress.mGetConverterAddressPos(CalAddress.Adr_WarningMonitorData01);
            SetLEDForWarning(data[pos + 1], 0x01, imgWarnAirBlower);
            SetLEDForWarning(data[pos + 1], 0x02, imgWarnComp1);
            SetLEDForWarning(data[pos + 1], 0x04, imgWarnComp2);
            SetLEDForWarning(data[pos + 1], 0x08, imgWarnTemperSensor);
            SetLEDForWarning(data[pos + 1], 0x10, imgWarnHumidSensor);
            SetLEDForWarning(data[pos + 1], 0x40, imgWarnLowTemper);
            SetLEDForWarning(data[pos + 1], 0x80, imgWarnHighTemper);
            SetLEDForWarning(data[pos + 0], 0x01, imgWarnLowHumi);
            SetLEDForWarning(data[pos + 0], 0x02, imgWarnHighHumi);

            // Warning register 2 uses the same two-byte layout: eight alarms in the byte at pos +
            // 1, and the fan alarms in the low three bits of the byte at pos.
            pos = CalAddress.mGetConverterAddressPos(CalAddress.Adr_WarningMonitorData02);
            SetLEDForWarning(data[pos + 1], 0x01, imgWarnHeater);
            SetLEDForWarning(data[pos + 1], 0x02, imgWarnCurrentSensorE);
            SetLEDForWarning(data[pos + 1], 0x04, imgWarnDrainCheckE);
            SetLEDForWarning(data[pos + 1], 0x08, imgWarnHumidifierOverCurrentE);
            SetLEDForWarning(data[pos + 1], 0x10, imgWarnWaterSupplyP);
            SetLEDForWarning(data[pos + 1], 0x20, imgWarnWaterLevelConnectCheckP);
            SetLEDForWarning(data[pos + 1], 0x40, imgWarnWaterSupplyE);
            SetLEDForWarning(data[pos + 1], 0x80, imgWarnHumidifier);
            SetLEDForWarning(data[pos + 0], 0x01, imgWarnCirculationFan1);
            SetLEDForWarning(data[pos + 0], 0x02, imgWarnCirculationFan2);
            SetLEDForWarning(data[pos + 0], 0x04, imgWarnExaustFan);

            // The +1 is added to pos here, so data[pos] in this block is the same byte that the
            // earlier blocks call data[pos + 1].
            pos = CalAddress.mGetConverterAddressPos(CalAddress.Adr_MonitorData01) + 1;
            SetLEDForSystem(data[pos], 0x01, imgOutputAirBlower);
            SetLEDForSystem(data[pos], 0x02, imgOutputSol1);
            SetLEDForSystem(data[pos], 0x04, imgOutputComp1);
            SetLEDForSystem(data[pos], 0x08, imgOutputSol2);
            SetLEDForSystem(data[pos], 0x10, imgOutputComp2);
            SetLEDForSystem(data[pos], 0x20, imgOutputHeater1);
            SetLEDForSystem(data[pos], 0x40, imgOutputHeater2);
            SetLEDForSystem(data[pos], 0x80, imgOutputHeater3);

            // The air blower bit drives three animations together, so blower, exhaust and intake
            // always start and stop as one.
            if ((data[pos] & 0x01) > 0)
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

            // The evaporator animates if any solenoid or compressor bit (0x02 to 0x10) is set. For
            // example, a byte of 0x08 alone turns on the evaporator, the cycle 2 pipe and the
            // cycle 2 solenoid valve, but not the cycle 2 compressor group.
            if ((data[pos] & 0x02) > 0 || (data[pos] & 0x04) > 0 || (data[pos] & 0x08) > 0 || (data[pos] & 0x10) > 0) UpdateAnimation(ani, "Evaporator", true); else UpdateAnimation(ani, "Evaporator", false);

            // Cycle 1 pipe follows solenoid 1 (0x02) or compressor 1 (0x04); cycle 2 pipe, on the
            // next line, follows solenoid 2 (0x08) or compressor 2 (0x10).
            if ((data[pos] & 0x02) > 0 || (data[pos] & 0x04) > 0) UpdateAnimation(ani, "Cycle1Pipe", true); else UpdateAnimation(ani, "Cycle1Pipe", false);

            if ((data[pos] & 0x08) > 0 || (data[pos] & 0x10) > 0) UpdateAnimation(ani, "Cycle2Pipe", true); else UpdateAnimation(ani, "Cycle2Pipe", false);

            if ((data[pos] & 0x02) > 0) UpdateAnimation(ani, "Cycle1SolenoidValve", true); else UpdateAnimation(ani, "Cycle1SolenoidValve", false);

            if ((data[pos] & 0x08) > 0) UpdateAnimation(ani, "Cycle2SolenoidValve", true); else UpdateAnimation(ani, "Cycle2SolenoidValve", false);

            // The compressor 1 bit alone drives the compressor, condenser and condenser fan
            // animations of cycle 1; the cycle 2 block below does the same for compressor 2
            // (0x10).
            if ((data[pos] & 0x04) > 0) 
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

            if ((data[pos] & 0x10) > 0) 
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

            // pos2 follows the same +1 convention as pos. pos still points at the first monitor
            // byte, because the heater animation below needs bits from both bytes.
            int pos2 = CalAddress.mGetConverterAddressPos(CalAddress.Adr_MonitorData02) + 1;
            SetLEDForSystem(data[pos2], 0x01, imgOutputHeater4);
            SetLEDForSystem(data[pos2], 0x02, imgOutputHeater5);
            SetLEDForSystem(data[pos2], 0x04, imgOutputHumid1);
            SetLEDForSystem(data[pos2], 0x08, imgOutputHumid2);
            SetLEDForSystem(data[pos2], 0x10, imgOutputWaterSupply);
            SetLEDForSystem(data[pos2], 0x20, imgOutputDrain);
            SetLEDForSystem(data[pos2], 0x40, imgOutputAlarm);

            // The steam stream animates when either humidifier output is on.
            if ((data[pos2] & 0x04) > 0 || (data[pos2] & 0x08) > 0) UpdateAnimation(ani, "Stream", true); else UpdateAnimation(ani, "Stream", false);

            // The heater animation is on if any of the five heater outputs is on: heaters 1 to 3
            // are bits 0x20 to 0x80 of the first monitor byte, and heaters 4 and 5 are bits 0x01
            // and 0x02 of the second. For example, bytes 0x00 and 0x02 still turn it on.
            if ((data[pos] & 0x20) > 0 || (data[pos] & 0x40) > 0 || (data[pos] & 0x80) > 0 || (data[pos2] & 0x01) > 0 || (data[pos2] & 0x02) > 0) UpdateAnimation(ani, "Heater", true); else UpdateAnimation(ani, "Heater", false);

            // Live readings use the same signed tenths as the setup values. The humidifier current
            // is shown in amperes even while its row is collapsed.
            shVal = CalAddress.mGetConverterAddrToInt16(data, CalAddress.Value_Present_Temperature);
            UpdateTextBlock(curTemper, string.Format("{0:F1}℃", shVal * 0.1));

            shVal = CalAddress.mGetConverterAddrToInt16(data, CalAddress.Value_Present_Humi);
            UpdateTextBlock(curHumid, string.Format("{0:F1}%", shVal * 0.1));

            shVal = CalAddress.mGetConverterAddrToInt16(data, CalAddress.Value_Present_HumiCurrent);
            UpdateTextBlock(curHumidCurrent, string.Format("{0:F1}A", shVal * 0.1));

            // Analog output levels are unscaled whole percentages.
            usVal = CalAddress.mGetConverterAddrToUInt16(data, CalAddress.Value_Present_OutputAO1);
            UpdateTextBlock(txtAO1, string.Format("{0}%", usVal));

            usVal = CalAddress.mGetConverterAddrToUInt16(data, CalAddress.Value_Present_OutputAO2);
            UpdateTextBlock(txtAO2, string.Format("{0}%", usVal));

            usVal = CalAddress.mGetConverterAddrToUInt16(data, CalAddress.Value_Present_OutputAO3);
            UpdateTextBlock(txtAO3, string.Format("{0}%", usVal));

            // The type label comes from the field set at the top of this method, not from a second
            // read of the register.
            if (current_dehumi_type == DEHUMI_TYPE.COOLING_DEHUMI) UpdateTextBlock(txtSetupDehumiType, Res2Str("cooling_defrost"));
            else if(current_dehumi_type == DEHUMI_TYPE.HEATING_DEHUMI) UpdateTextBlock(txtSetupDehumiType, Res2Str("heating_defrost"));
            else UpdateTextBlock(txtSetupDehumiType, Res2Str("unused"));

            // The operating mode register maps 0 to 4 onto the same five labels as the list in
            // btnSetupOPMode_Click.
            usVal = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, CalAddress.Value_Setup_OPMode);
            if (usVal == 0) UpdateTextBlock(txtSetupOPMode, Res2Str("isothermal_isohumidity"));
            else if (usVal == 1) UpdateTextBlock(txtSetupOPMode, Res2Str("cooling_mode"));
            else if (usVal == 2) UpdateTextBlock(txtSetupOPMode, Res2Str("heating_mode"));
            else if (usVal == 3) UpdateTextBlock(txtSetupOPMode, Res2Str("dehumi_mode"));
            else if (usVal == 4) UpdateTextBlock(txtSetupOPMode, Res2Str("air_blow_mode"));
            else UpdateTextBlock(txtSetupOPMode, "unknown");

            // Unscaled percentage; its setter uses a scale of 1.0 and allows 0 to 100.
            usVal = CalAddress.mGetConverterAddrToUInt16(data, CalAddress.Value_Setup_OPOutValue);
            UpdateTextBlock(txtSetupAirBlowingOut, string.Format("{0}%", usVal));

            shVal = CalAddress.mGetConverterAddrToInt16(data, CalAddress.Value_Setup_HumiSetLimitMin);
            UpdateTextBlock(txtSetupHumiLower, string.Format("{0:F1}%", shVal * 0.1));

            shVal = CalAddress.mGetConverterAddrToInt16(data, CalAddress.Value_Setup_HumiSetLimitMax);
            UpdateTextBlock(txtSetupHumiUpper, string.Format("{0:F1}%", shVal * 0.1));
        }

        /// <summary>
        /// Toggles controller power. Without a controller it shows an error box and returns before
        /// indexing recent_data.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if(controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Passes the current raw power word from recent_data, at the power address minus 200,
            // along with the address.
            SetupChangePowerValue(CalAddress.Value_Device_Power, (ushort)controller.recent_data[CalAddress.Value_Device_Power - 200], 1);
        }

        /// <summary>
        /// The 10.0 factor is the reciprocal of the 0.1 that UpdateUI multiplies this register by:
        /// a raw 235 shown as 23.5 corresponds to 23.5 × 10. The numeric bounds passed last match
        /// the text built for msg_range.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = Range2Str("-20.0~80.0", "℃");
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", CalAddress.Value_Setup_OPTemper, 10.0, msg_range, -20.0, 80.0);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = Range2Str("0.0~99.9", "%");
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", CalAddress.Value_Setup_OPHumid, 10.0, msg_range, 0.0, 99.9);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = Range2Str("0.1~5.0", "℃");
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", CalAddress.Value_Setup_CoolingDeviation, 10.0, msg_range, 0.1, 5.0);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = Range2Str("0.1~5.0", "℃");
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", CalAddress.Value_Setup_HeatingDeviation, 10.0, msg_range, 0.1, 5.0);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = Range2Str("0.1~9.9", "%");
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", CalAddress.Value_Setup_HumidifyDeviation, 10.0, msg_range, 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = Range2Str("0.1~9.9", "%");
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", CalAddress.Value_Setup_DehumidifyDeviation, 10.0, msg_range, 0.1, 9.9);
        }

        /// <summary>
        /// Setter for a value that is either 1 to 250 seconds or the single matched value 0,
        /// labelled unused; this matches how UpdateUI shows 0. The last argument tells whether the
        /// register holds 0 right now. Like the other setup handlers that read recent_data, it
        /// requires controller to be set.
        /// </summary>
        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(
                Res2Str("outage_recovery")
                , txtSetupPowerCutReturn.Text
                , Res2Str("sec")
                , CalAddress.Value_Setup_OPWaitAfterPowerDrop
                , 1.0
                , msg_range
                , 1.0
                , 250.0
                , true
                , 0.0
                , Res2Str("unused")
                , controller.recent_data[CalAddress.Value_Setup_OPWaitAfterPowerDrop - 200] == 0);
        }

        /// <summary>
        /// Passes the clicked sender instead of an explicit title and current text; the rest of the
        /// argument layout matches the explicit form above.
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(
                sender
                , Res2Str("sec")
                , CalAddress.Value_Setup_DelayStopTime
                , 1.0
                , msg_range
                , 1.0
                , 250.0
                , true
                , 0.0
                , Res2Str("unused")
                , controller.recent_data[CalAddress.Value_Setup_DelayStopTime - 200] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(
                Res2Str("comp_delay")
                , txtSetupCoolingDelay.Text
                , Res2Str("sec")
                , CalAddress.Value_Setup_DelayCompTime
                , 1.0
                , msg_range
                , 1.0
                , 250.0
                , true
                , 0.0
                , Res2Str("unused")
                , controller.recent_data[CalAddress.Value_Setup_DelayCompTime - 200] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(
                Res2Str("heating_delay")
                , txtSetupHeatingDelay.Text
                , Res2Str("sec")
                , CalAddress.Value_Setup_DelayHeatingTime
                , 1.0
                , msg_range
                , 1.0
                , 250.0
                , true
                , 0.0
                , Res2Str("unused")
                , controller.recent_data[CalAddress.Value_Setup_DelayHeatingTime - 200] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(
                Res2Str("pump_down")
                , txtSetupPumpDown.Text
                , Res2Str("sec")
                , CalAddress.Value_Setup_PumpDownCheckTime
                , 1.0
                , msg_range
                , 1.0
                , 250.0
                , true
                , 0.0
                , Res2Str("unused")
                , controller.recent_data[CalAddress.Value_Setup_PumpDownCheckTime - 200] == 0);
        }

        /// <summary>
        /// The calibration and limit values go through ParameterSetupControllerValue rather than
        /// SetupControllerValue, with the same title, text, unit, address, scale and range
        /// arguments.
        /// </summary>
        private void btnSetupDehumiLowTempStop_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = Range2Str("-20.0~80.0", "℃");
            ParameterSetupControllerValue(Res2Str("dehumi_stop_low_temp"), txtSetupDehumiLowTempStop.Text, "℃", CalAddress.Value_Setup_StopLowTemperatureCheck, 10.0, msg_range, -20.0, 80.0);
        }

        private void btnSetupTemperCorrection_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = Range2Str("-20.0~20.0", "℃");
            // Corrections may be negative, down to -20.0, which is why UpdateUI reads them with
            // the signed reader.
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTemperCorrection.Text, "℃", CalAddress.Value_Setup_TemperCorrection, 10.0, msg_range, -20.0, 20.0);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = Range2Str("-20.0~20.0", "%");
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%", CalAddress.Value_Setup_HumidCorrection, 10.0, msg_range, -20.0, 20.0);
        }

        private void btnSetupAmperCorrection_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = Range2Str("-20.0~20.0", "A");
            ParameterSetupControllerValue(Res2Str("current_cal"), txtSetupAmperCorrection.Text, "A", CalAddress.Value_Setup_AmperCorrection, 10.0, msg_range, -20.0, 20.0);
        }

        /// <summary>
        /// The per-device timer setters all share the 1 to 250 second range with 0 as unused, and
        /// each checks its own register in recent_data.
        /// </summary>
        private void btnADSetupCirculationFan1_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(
                sender
                , Res2Str("sec")
                , CalAddress.Value_Setup_MSPTimerCirculatonFan1
                , 1.0
                , msg_range
                , 1.0
                , 250.0
                , true
                , 0.0
                , Res2Str("unused")
                , controller.recent_data[CalAddress.Value_Setup_MSPTimerCirculatonFan1 - 200] == 0);
        }

        private void btnADSetupCirculationFan2_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(
                sender
                , Res2Str("sec")
                , CalAddress.Value_Setup_MSPTimerCirculatonFan2
                , 1.0
                , msg_range
                , 1.0
                , 250.0
                , true
                , 0.0
                , Res2Str("unused")
                , controller.recent_data[CalAddress.Value_Setup_MSPTimerCirculatonFan2 - 200] == 0);
        }

        private void btnADSetupAirBlower_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(
                sender
                , Res2Str("sec")
                , CalAddress.Value_Setup_MSPTimerAirBlowMotor
                , 1.0
                , msg_range
                , 1.0
                , 250.0
                , true
                , 0.0
                , Res2Str("unused")
                , controller.recent_data[CalAddress.Value_Setup_MSPTimerAirBlowMotor - 200] == 0);
        }

        private void btnADSetupComp1_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(
                sender
                , Res2Str("sec")
                , CalAddress.Value_Setup_MSPTimerComp1
                , 1.0
                , msg_range
                , 1.0
                , 250.0
                , true
                , 0.0
                , Res2Str("unused")
                , controller.recent_data[CalAddress.Value_Setup_MSPTimerComp1 - 200] == 0);
        }

        private void btnADSetupComp2_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(
                sender
                , Res2Str("sec")
                , CalAddress.Value_Setup_MSPTimerComp2
                , 1.0
                , msg_range
                , 1.0
                , 250.0
                , true
                , 0.0
                , Res2Str("unused")
                , controller.recent_data[CalAddress.Value_Setup_MSPTimerComp2 - 200] == 0);
        }

        private void btnADSetupHeating_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(
                sender
                , Res2Str("sec")
                , CalAddress.Value_Setup_MSPTimerHeating
                , 1.0
                , msg_range
                , 1.0
                , 250.0
                , true
                , 0.0
                , Res2Str("unused")
                , controller.recent_data[CalAddress.Value_Setup_MSPTimerHeating - 200] == 0);
        }

        private void btnADSetupHumi_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(
                sender
                , Res2Str("sec")
                , CalAddress.Value_Setup_MSPTimerHumidifier
                , 1.0
                , msg_range
                , 1.0
                , 250.0
                , true
                , 0.0
                , Res2Str("unused")
                , controller.recent_data[CalAddress.Value_Setup_MSPTimerHumidifier - 200] == 0);
        }

        private void btnADSetupExaustFan_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(
                sender
                , Res2Str("sec")
                , CalAddress.Value_Setup_MSPTimerExhaustFan
                , 1.0
                , msg_range
                , 1.0
                , 250.0
                , true
                , 0.0
                , Res2Str("unused")
                , controller.recent_data[CalAddress.Value_Setup_MSPTimerExhaustFan - 200] == 0);
        }

        /// <summary>
        /// Each list setter's keys equal the raw values UpdateUI decodes for the same register, so
        /// the dialog and the display agree. Here 0 is stop the whole system and 1 is stop air
        /// blowing.
        /// </summary>
        private void btnSetupOPAirblowWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list_items = new SetupWindows.ListValueItems();
            list_items.Add(0, Res2Str("stop_whole_system"));
            list_items.Add(1, Res2Str("air_blow_stop"));

            SetupControllerListValue(sender, controller.recent_data[CalAddress.Value_Setup_OPAirBlowAndAlarm - 200], CalAddress.Value_Setup_OPAirBlowAndAlarm, true, list_items);
        }

        /// <summary>
        /// The lower temperature limit may not exceed the current upper limit. For example, an
        /// upper limit of raw 600 gives the range text "-20.0~60.0" and a maximum of 60.0.
        /// </summary>
        private void btnSetupTempLower_Click(object sender, RoutedEventArgs e)
        {
            int upper = controller.recent_data[CalAddress.Value_Setup_TemperSetLimitMax - 200];
            string msg_range = Range2Str(string.Format("-20.0~{0:F1}", upper * 0.1), "℃");
            ParameterSetupControllerValue(Res2Str("temper_min"), txtSetupTempLower.Text, "℃", CalAddress.Value_Setup_TemperSetLimitMin, 10.0, msg_range, -20.0, upper * 0.1);
        }

        /// <summary>
        /// The mirror of the lower-limit setter: the current lower limit becomes this dialog's
        /// minimum, so raw -50 gives "-5.0~80.0".
        /// </summary>
        private void btnSetupTempUpper_Click(object sender, RoutedEventArgs e)
        {
            int lower = controller.recent_data[CalAddress.Value_Setup_TemperSetLimitMin - 200];
            string msg_range = Range2Str(string.Format("{0:F1}~80.0", lower * 0.1), "℃");
            ParameterSetupControllerValue(Res2Str("temper_max"), txtSetupTempUpper.Text, "℃", CalAddress.Value_Setup_TemperSetLimitMax, 10.0, msg_range, lower * 0.1, 80.0);
        }

        /// <summary>
        /// The keys 0 to 3 match the cooling step decode in UpdateUI.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list_items = new SetupWindows.ListValueItems();
            list_items.Add(0, Res2Str("unused"));
            list_items.Add(1, Res2Str("step1"));
            list_items.Add(2, Res2Str("step2"));
            list_items.Add(3, Res2Str("proportion"));

            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[CalAddress.Value_Setup_CoolingStepProp - 200], CalAddress.Value_Setup_CoolingStepProp, true, list_items);
        }

        /// <summary>
        /// The type is read from recent_data at the moment of the click, not from
        /// current_dehumi_type. Type 1 offers the four-entry cooling scale and type 2 the
        /// seven-entry heating scale; any other value only shows a message and writes nothing.
        /// </summary>
        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            int type_dehumi = controller.recent_data[CalAddress.Value_Present_CurTypeDehumi - 200];

            if(type_dehumi == 1)
            {
                SetupWindows.ListValueItems list_items = new SetupWindows.ListValueItems();
                list_items.Add(0, Res2Str("unused"));
                list_items.Add(1, Res2Str("step1"));
                list_items.Add(2, Res2Str("step2"));
                list_items.Add(3, Res2Str("proportion"));

                SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[CalAddress.Value_Setup_DehumiStepProp_Cooling - 200], CalAddress.Value_Setup_DehumiStepProp_Cooling, true, list_items);
            }
            else if(type_dehumi == 2)
            {
                // This list matches the six-level decode UpdateUI uses for the heating
                // dehumidification type.
                SetupWindows.ListValueItems list_items = new SetupWindows.ListValueItems();
                list_items.Add(0, Res2Str("unused"));
                list_items.Add(1, Res2Str("step1"));
                list_items.Add(2, Res2Str("step2"));
                list_items.Add(3, Res2Str("step3"));
                list_items.Add(4, Res2Str("step4"));
                list_items.Add(5, Res2Str("step5"));
                list_items.Add(6, Res2Str("proportion"));

                SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[CalAddress.Value_Setup_DehumiStepProp_Cooling - 200], CalAddress.Value_Setup_DehumiStepProp_Cooling, true, list_items);
            }
            else
            {
                MessageBox.Show(Res2Str("not_configurable_by_dehumi_type"));
            }
        }

        /// <summary>
        /// Up to five steps plus proportion at key 6, matching the heating step decode.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list_items = new SetupWindows.ListValueItems();
            list_items.Add(0, Res2Str("unused"));
            list_items.Add(1, Res2Str("step1"));
            list_items.Add(2, Res2Str("step2"));
            list_items.Add(3, Res2Str("step3"));
            list_items.Add(4, Res2Str("step4"));
            list_items.Add(5, Res2Str("step5"));
            list_items.Add(6, Res2Str("proportion"));

            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[CalAddress.Value_Setup_HeatingStepProp - 200], CalAddress.Value_Setup_HeatingStepProp, true, list_items);
        }

        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list_items = new SetupWindows.ListValueItems();
            list_items.Add(0, Res2Str("unused"));
            list_items.Add(1, Res2Str("step1"));
            list_items.Add(2, Res2Str("step2"));
            list_items.Add(3, Res2Str("proportion"));

            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[CalAddress.Value_Setup_HumidStepProp - 200], CalAddress.Value_Setup_HumidStepProp, true, list_items);
        }

        private void btnSetupCoolingShifting_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list_items = new SetupWindows.ListValueItems();
            list_items.Add(0, Res2Str("sequencial_switching"));
            list_items.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[CalAddress.Value_Setup_ChangeStepType_Cooling - 200], CalAddress.Value_Setup_ChangeStepType_Cooling, true, list_items);
        }

        private void btnSetupHeatingShifting_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list_items = new SetupWindows.ListValueItems();
            list_items.Add(0, Res2Str("sequencial_switching"));
            list_items.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[CalAddress.Value_Setup_ChangeStepType_Heating - 200], CalAddress.Value_Setup_ChangeStepType_Heating, true, list_items);
        }

        /// <summary>
        /// The analog output mode keys are 0 to 3. Picking 3 for any output also makes UpdateUI
        /// show the air-blowing output button on its next pass.
        /// </summary>
        private void btnSetupAO1Prop_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list_items = new SetupWindows.ListValueItems();
            list_items.Add(0, Res2Str("cooling_prop"));
            list_items.Add(1, Res2Str("heating_prop"));
            list_items.Add(2, Res2Str("humi_prop"));
            list_items.Add(3, Res2Str("air_blow_prop"));

            SetupControllerListValue("AO1", controller.recent_data[CalAddress.Value_Setup_OutputModeAORun1 - 200], CalAddress.Value_Setup_OutputModeAORun1, true, list_items);
        }

        private void btnSetupAO2Prop_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list_items = new SetupWindows.ListValueItems();
            list_items.Add(0, Res2Str("cooling_prop"));
            list_items.Add(1, Res2Str("heating_prop"));
            list_items.Add(2, Res2Str("humi_prop"));
            list_items.Add(3, Res2Str("air_blow_prop"));

            SetupControllerListValue("AO2", controller.recent_data[CalAddress.Value_Setup_OutputModeAORun2 - 200], CalAddress.Value_Setup_OutputModeAORun2, true, list_items);
        }

        private void btnSetupAO3Prop_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list_items = new SetupWindows.ListValueItems();
            list_items.Add(0, Res2Str("cooling_prop"));
            list_items.Add(1, Res2Str("heating_prop"));
            list_items.Add(2, Res2Str("humi_prop"));
            list_items.Add(3, Res2Str("air_blow_prop"));

            SetupControllerListValue("AO3", controller.recent_data[CalAddress.Value_Setup_OutputModeAORun3 - 200], CalAddress.Value_Setup_OutputModeAORun3, true, list_items);
        }

        /// <summary>
        /// Same -20.0 to 80.0 range as the set temperature, with -201.0 as the unused marker. At a
        /// scale of 10, -201 sits one raw step below the -200 minimum.
        /// </summary>
        private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = Range2Str("-20.0~80.0", "℃");

            SetupControllerValue_SingleMatchedValue(
                sender
                , "℃"
                , CalAddress.Value_Setup_UpperTemperSet
                , 10.0
                , msg_range
                , -20.0
                    , 80.0
                    , true
                    , -201.0
                    , Res2Str("unused")
                    , controller.recent_data[CalAddress.Value_Setup_UpperTemperSet - 200] == -201);
        }

        /// <summary>
        /// The minimum is 0.1, so 0 can be chosen only as the unused option, matching UpdateUI's
        /// display rule for this register.
        /// </summary>
        private void btnSetupHighHumi_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = Range2Str("0.0~99.9", "%");

            SetupControllerValue_SingleMatchedValue(
                sender
                , "%"
                , CalAddress.Value_Setup_UpperHumidSet
                , 10.0
                , msg_range
                , 0.1
                , 99.9
                , true
                , 0.0
                , Res2Str("unused")
                , controller.recent_data[CalAddress.Value_Setup_UpperHumidSet - 200] == 0);
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = Range2Str("-20.0~80.0", "℃");

            SetupControllerValue_SingleMatchedValue(
                sender
                , "℃"
                , CalAddress.Value_Setup_LowerTemperSet
                , 10.0
                , msg_range
                , -20.0
                , 80.0
                , true
                , -201.0
                , Res2Str("unused")
                , controller.recent_data[CalAddress.Value_Setup_LowerTemperSet - 200] == -201);
        }

        private void btnSetupLowHumi_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = Range2Str("0.0~99.9", "%");

            SetupControllerValue_SingleMatchedValue(
                sender
                , "%"
                , CalAddress.Value_Setup_LowerHumidSet
                , 10.0
                , msg_range
                , 0.1
                , 99.9
                , true
                , 0.0
                , Res2Str("unused")
                , controller.recent_data[CalAddress.Value_Setup_LowerHumidSet - 200] == 0);
        }

        private void btnSetupHumiOnCooling_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list_items = new SetupWindows.ListValueItems();
            list_items.Add(0, Res2Str("unused"));
            list_items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[CalAddress.Value_Setup_HumiDevOnCooling - 200], CalAddress.Value_Setup_HumiDevOnCooling, true, list_items);
        }

        private void btnSetupHumiShifting_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list_items = new SetupWindows.ListValueItems();
            list_items.Add(0, Res2Str("sequencial_switching"));
            list_items.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[CalAddress.Value_Setup_ChangeStepType_Humi - 200], CalAddress.Value_Setup_ChangeStepType_Humi, true, list_items);
        }

        /// <summary>
        /// Uses the literal address 253. Its current value is checked at recent_data[53], following
        /// the same minus-200 indexing as every named register.
        /// </summary>
        private void btnSetupHumiDelay_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(
                sender
                , Res2Str("sec")
                , 253
                , 1.0
                , msg_range
                , 1.0
                , 250.0
                , true
                , 0.0
                , Res2Str("unused")
                , controller.recent_data[53] == 0);
        }

        /// <summary>
        /// The high-temperature dehumidification stop uses the sender form of
        /// ParameterSetupControllerValue with the usual -20.0 to 80.0 tenths range.
        /// </summary>
        private void btnSetupDehumiHighTempStop_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = Range2Str("-20.0~80.0", "℃");
            ParameterSetupControllerValue(sender, "℃", CalAddress.Value_Setup_HighTempDehumiStop, 10.0, msg_range, -20.0, 80.0);
        }

        /// <summary>
        /// Writes the dehumidification type register that UpdateUI reads into current_dehumi_type.
        /// The next snapshot therefore changes how the dehumidification step is decoded and which
        /// step list btnSetupDehumidStep_Click offers.
        /// </summary>
        private void btnSetupDehumiType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list_items = new SetupWindows.ListValueItems();
            list_items.Add(0, Res2Str("unused"));
            list_items.Add(1, Res2Str("cooling_defrost"));
            list_items.Add(2, Res2Str("heating_defrost"));

            SetupControllerListValue(sender, controller.recent_data[CalAddress.Value_Present_CurTypeDehumi - 200], CalAddress.Value_Present_CurTypeDehumi, true, list_items);
        }

        /// <summary>
        /// Keys 0 to 4 match the operating mode decode in UpdateUI.
        /// </summary>
        private void btnSetupOPMode_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list_items = new SetupWindows.ListValueItems();
            list_items.Add(0, Res2Str("isothermal_isohumidity"));
            list_items.Add(1, Res2Str("cooling_mode"));
            list_items.Add(2, Res2Str("heating_mode"));
            list_items.Add(3, Res2Str("dehumi_mode"));
            list_items.Add(4, Res2Str("air_blow_mode"));

            SetupControllerListValue(sender, controller.recent_data[CalAddress.Value_Setup_OPMode - 200], CalAddress.Value_Setup_OPMode, true, list_items);
        }

        /// <summary>
        /// A scale of 1.0 matches the unscaled percentage shown for this register. The button is
        /// visible only while some analog output is in mode 3.
        /// </summary>
        private void btnSetupAirBlowingOut_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = Range2Str("0~100", "%");

            SetupControllerValue(
                sender
                , "%"
                , CalAddress.Value_Setup_OPOutValue
                , 1.0
                , msg_range
                , 0.0
                , 100.0);
        }

        /// <summary>
        /// The upper humidity limit caps this dialog. For example, a raw maximum of 850 gives the
        /// range "0.0~85.0" and a cap of 85.0.
        /// </summary>
        private void btnSetupHumiLower_Click(object sender, RoutedEventArgs e)
        {
            double high_limit = controller.recent_data[CalAddress.Value_Setup_HumiSetLimitMax - 200] * 0.1;
            string msg_range = Range2Str(string.Format("0.0~{0:F1}", high_limit), "%");
            ParameterSetupControllerValue(sender, "%", CalAddress.Value_Setup_HumiSetLimitMin, 10.0, msg_range, 0.0, high_limit);
        }

        /// <summary>
        /// The current lower humidity limit becomes the minimum, so raw 300 gives "30.0~99.9".
        /// </summary>
        private void btnSetupHumiUpper_Click(object sender, RoutedEventArgs e)
        {
            double low_limit = controller.recent_data[CalAddress.Value_Setup_HumiSetLimitMin - 200] * 0.1;
            string msg_range = Range2Str(string.Format("{0:F1}~99.9", low_limit), "%");
            ParameterSetupControllerValue(sender, "%", CalAddress.Value_Setup_HumiSetLimitMax, 10.0, msg_range, low_limit, 99.9);
        }

        /// <summary>
        /// Always queues the style change through BeginInvoke, even on the UI thread. Callers on
        /// any thread may use it, but the border changes only after the current dispatcher work
        /// finishes.
        /// </summary>
        private void SetAirConState(Border bd, bool bAirContate)
        {
            bd.Dispatcher.BeginInvoke(new SetAirConStateDelegate(SetAirConStateCall), bd, bAirContate);
        }

        /// <summary>
        /// Runs on the border's dispatcher thread and applies one of the two styles loaded in Init.
        /// </summary>
        private void SetAirConStateCall(Border bd, bool bAirContate)
        {
            if (bAirContate) 
                bd.Style = AirConOnStyle;
            else 
                bd.Style = AirConOffStyle;
        }

        /// <summary>
        /// Flips the remote-stop text on each tick, so it blinks at the timer's one-second
        /// interval.
        /// </summary>
        private void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (txtRemoteStop.Visibility == Visibility.Visible) ShowControl(txtRemoteStop, false);
            else ShowControl(txtRemoteStop, true);
        }

        private void tFlickerHaronStop_Tick(object sender, EventArgs e)
        {
            if (txtHaronStop.Visibility == Visibility.Visible) ShowControl(txtHaronStop, false);
            else ShowControl(txtHaronStop, true);
        }

        /// <summary>
        /// Returns the view to its empty state. It stops the animation, turns the four mode borders
        /// off, clears the live readings and setup fields, and resets the LEDs and the power image.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);
            SetAirConState(bdCooing, false);
            SetAirConState(bdHeating, false);
            SetAirConState(bdHumid, false);
            SetAirConState(bdDeHumid, false);
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curHumidCurrent, "");

            // A zero byte with a zero mask turns every LED off through SetLEDForSystem. The
            // warning images are reset through this same call as well, not through
            // SetLEDForWarning.
            SetLEDForSystem(0, 0, imgOutputAirBlower);
            SetLEDForSystem(0, 0, imgOutputSol1);
            SetLEDForSystem(0, 0, imgOutputComp1);
            SetLEDForSystem(0, 0, imgOutputSol2);
            SetLEDForSystem(0, 0, imgOutputComp2);
            SetLEDForSystem(0, 0, imgOutputHeater1);
            SetLEDForSystem(0, 0, imgOutputHeater2);
            SetLEDForSystem(0, 0, imgOutputHeater3);
            SetLEDForSystem(0, 0, imgOutputHeater4);
            SetLEDForSystem(0, 0, imgOutputHeater5);
            SetLEDForSystem(0, 0, imgOutputHumid1);
            SetLEDForSystem(0, 0, imgOutputHumid2);
            SetLEDForSystem(0, 0, imgOutputWaterSupply);
            SetLEDForSystem(0, 0, imgOutputDrain);
            SetLEDForSystem(0, 0, imgOutputAlarm);

            SetLEDForSystem(0, 0, imgWarnAirBlower);
            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnTemperSensor);
            SetLEDForSystem(0, 0, imgWarnHumidSensor);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            SetLEDForSystem(0, 0, imgWarnLowHumi);
            SetLEDForSystem(0, 0, imgWarnHighHumi);
            SetLEDForSystem(0, 0, imgWarnHeater);
            SetLEDForSystem(0, 0, imgWarnCurrentSensorE);
            SetLEDForSystem(0, 0, imgWarnDrainCheckE);
            SetLEDForSystem(0, 0, imgWarnHumidifierOverCurrentE);
            SetLEDForSystem(0, 0, imgWarnWaterSupplyP);
            SetLEDForSystem(0, 0, imgWarnWaterLevelConnectCheckP);
            SetLEDForSystem(0, 0, imgWarnWaterSupplyE);
            SetLEDForSystem(0, 0, imgWarnHumidifier);
            SetLEDForSystem(0, 0, imgWarnCirculationFan1);
            SetLEDForSystem(0, 0, imgWarnCirculationFan2);
            SetLEDForSystem(0, 0, imgWarnExaustFan);

            // Blanks the accumulated hour counters so stale totals do not stay on screen without
            // data.
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtHeater1AccumTime, "");
            UpdateTextBlock(txtHeater2AccumTime, "");
            UpdateTextBlock(txtHeater3AccumTime, "");
            UpdateTextBlock(txtHeater4AccumTime, "");
            UpdateTextBlock(txtHeater5AccumTime, "");
            UpdateTextBlock(txtHumid1AccumTime, "");
            UpdateTextBlock(txtHumid2AccumTime, "");

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");
            UpdateTextBlock(txtSetupOPMode, "");
            UpdateTextBlock(txtSetupAirBlowingOut, "");

            UpdateTextBlock(txtSetupPowerCutReturn, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupHumiDelay, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupDehumiLowTempStop, "");
            UpdateTextBlock(txtSetupDehumiHighTempStop, "");
            UpdateTextBlock(txtSetupOPAirblowWarning, "");
            UpdateTextBlock(txtSetupTemperCorrection, "");
            UpdateTextBlock(txtSetupHumidCorrection, "");
            UpdateTextBlock(txtSetupAmperCorrection, "");

            UpdateTextBlock(txtADSetupCirculationFan1, "");
            UpdateTextBlock(txtADSetupCirculationFan2, "");
            UpdateTextBlock(txtADSetupAirBlower, "");
            UpdateTextBlock(txtADSetupComp1, "");
            UpdateTextBlock(txtADSetupComp2, "");
            UpdateTextBlock(txtADSetupHeating, "");
            UpdateTextBlock(txtADSetupHumi, "");
            UpdateTextBlock(txtADSetupExaustFan, "");
 
            UpdateTextBlock(txtSetupHighTemper, "");
            UpdateTextBlock(txtHeater5AccumTime, "");
            UpdateTextBlock(txtHumid1AccumTime, "");
            UpdateTextBlock(txtHumid2AccumTime, "");
            UpdateTextBlock(txtSetupHighTemper, "");
            UpdateTextBlock(txtSetupLowTemper, "");
            UpdateTextBlock(txtSetupHighHumi, "");
            UpdateTextBlock(txtSetupLowHumi, "");
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHumidStep, "");
            UpdateTextBlock(txtSetupDehumidStep, "");
            UpdateTextBlock(txtSetupDehumiType, "");
            UpdateTextBlock(txtSetupCoolingShifting, "");
            UpdateTextBlock(txtSetupHeatingShifting, "");
            UpdateTextBlock(txtSetupHumiShifting, "");
            UpdateTextBlock(txtSetupHumiOnCooling, "");
            UpdateTextBlock(txtSetupAO1Prop, "");
            UpdateTextBlock(txtSetupAO2Prop, "");
            UpdateTextBlock(txtSetupAO3Prop, "");
            UpdateTextBlock(txtSetupTempLower, "");
            UpdateTextBlock(txtSetupTempUpper, "");
            UpdateTextBlock(txtSetupHumiLower, "");
            UpdateTextBlock(txtSetupHumiUpper, "");
            // Resets the power image with zero data and a zero mode argument, where UpdateUI
            // passes 1.
            SetImagePowerButton(imgPower, 0, 0);
        }
    }
}
