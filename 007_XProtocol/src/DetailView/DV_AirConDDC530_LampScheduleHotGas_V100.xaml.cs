/*
 * Drives a WPF detail view for one controller. UpdateUI decodes a raw register dump into text,
 * LED, style and animation updates, and the click handlers send single-value, list, bit or
 * multi-register writes back to the controller. Two pieces of decoded state are shared with other
 * members: the ao_type array, which decides which per-type proportion readouts appear, and the two
 * stop flags, which a one-second dispatcher timer turns into blinking labels. The setup dialogs
 * read the controller's recent_data, whose index is the register address minus 200, so register
 * 0x014E (334) is recent_data[134]. The clock and lamp-schedule handlers build their own write
 * frames (device ID, function 0x10, start register, register count, byte count, data high byte
 * first, CRC), and InitializeUI clears the readouts and sets the indicators to their off state.
 */
#pragma warning disable 1591

using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_AriConDDC530_LampScheduleHotGas_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_AirConDDC530_LampScheduleHotGas_V100 : BaseDetailView
    {
        /// <summary>
        /// Init looks these styles up once from the view's resources, and SetHVACStateCall swaps a
        /// border between them. The as cast leaves a field null if the resource is missing or is
        /// not a Style, and that null is then assigned to the border unchanged.
        /// </summary>
        Style hvacOnStyle = null;
        Style hvacOffStyle = null;
        /// <summary>
        /// UpdateUI sets both flags from data[pos] of register 249 (bit 0x10 for this one, bit 0x08
        /// for bRemoteStop), and the timer tick reads them. While a flag is true its label
        /// alternates visibility on every tick; while it is false the label is forced Hidden.
        /// </summary>
        bool bHaronStop = false;
        bool bRemoteStop = false;
        DispatcherTimer stopFlickerTimer = null;

        // Ao type of each channel
        enum AO_TYPE
        {
            /// <summary>
            /// UpdateAOType decodes registers 319 to 322 into these members. Codes 0 to 7 map in
            /// declaration order, and any other code also becomes UNUSED. The list built in AOType
            /// offers the same codes 0 to 7 for writing.
            /// </summary>
            UNUSED,
            COOLING,
            HOT_WATER,
            HUMI,
            DEHUMI,
            AIRBLOW,
            HEATING,
            COOLING_DEHUMI,
        }

        /// <summary>
        /// Holds one entry per analog output, with index 0 to 3 for AO1 to AO4. UpdateUI refills
        /// all four entries before the proportion readouts count them, so a channel type changed on
        /// the controller takes effect in the same frame.
        /// </summary>
        AO_TYPE[] ao_type = new AO_TYPE[4];

        /// <summary>
        /// Builds the view without binding a controller or filling in the controller name; Init
        /// still loads the HVAC styles and creates the blink timer.
        /// </summary>
        public DV_AirConDDC530_LampScheduleHotGas_V100()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Binds the view to ctrl and shows its name before Init runs. InitializeComponent must
        /// come first, because txtDetailController and the resource dictionary only exist after
        /// XAML loading.
        /// </summary>
        public DV_AirConDDC530_LampScheduleHotGas_V100(Common.Controller ctrl)
        {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, ctrl.Name);
            Init();
        }

        /// <summary>
        /// Must run after InitializeComponent, since the style lookups read resources that XAML
        /// loading populates. It also wires the timer, so calling it twice would subscribe the tick
        /// handler twice.
        /// </summary>
        private void Init()
        {
            hvacOnStyle = Resources[@"HVACStateON"] as Style;
            hvacOffStyle = Resources[@"HVACStateOFF"] as Style;

            // The 1-second tick drives the blinking of the HALON and REMOTE STOP labels. The timer
            // starts on construction and runs while the view is loaded.
            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += stopFlickerTimer_Tick;
            stopFlickerTimer.Interval = new System.TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            // Loaded can fire again after Unloaded when the view is re-hosted, so restarting here
            // pairs with the Stop in the Unloaded handler below.
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();
        }

        //=================================================
        //  Timer callback
        //=================================================
        private void stopFlickerTimer_Tick(object sender, System.EventArgs e)
        {
            // Haron stop
            if(bHaronStop)
            {
                // Each tick flips visibility, so at the 1-second interval the label is shown for
                // one second and hidden for the next. Hidden, unlike Collapsed, keeps the
                // element's layout space, so neighbouring elements do not shift while it blinks.
                if(txtHaronStop.Visibility == Visibility.Visible)
                    txtHaronStop.Visibility = Visibility.Hidden;
                else txtHaronStop.Visibility = Visibility.Visible;
            }
            else txtHaronStop.Visibility = Visibility.Hidden;

            // Remote Stop
            if(bRemoteStop)
            {
                // Uses the same toggle as the halon label but is driven by bRemoteStop. Each label
                // flips from its own current visibility, so the two need not blink in phase.
                if(txtRemoteStop.Visibility == Visibility.Visible)
                    txtRemoteStop.Visibility = Visibility.Hidden;
                else txtRemoteStop.Visibility = Visibility.Visible;
            }
            else txtRemoteStop.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Delegate type used to marshal the row-height change onto the row's dispatcher thread.
        /// </summary>
        private delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);

        /// <summary>
        /// When the caller is already on the row's dispatcher thread, the change is applied at
        /// once. Otherwise it is queued with BeginInvoke and this method returns immediately, so
        /// the height may change after the return. UpdateUI uses this for the humidifier current
        /// row.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess()) ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
            else rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(ShowTHCurrentInCurValuesPanelCall), new object[] { rdef, bShow });
        }

        /// <summary>
        /// Collapses or restores a grid row. A height of 45 device-independent pixels shows the
        /// row; a height of 0 hides its content while the row definition stays in the grid, so the
        /// indices of the other rows do not change.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanelCall(RowDefinition rdef, bool bShow)
        {
            if (bShow) rdef.Height = new System.Windows.GridLength(45);
            else rdef.Height = new System.Windows.GridLength(0);
        }

        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);

        /// <summary>
        /// Unlike ShowTHCurrentInCurValuesPanel, this always queues through BeginInvoke, even on
        /// the UI thread, so the style changes only after the current dispatcher work finishes.
        /// Requests for the same border queued at the same priority run in order, so the last state
        /// requested wins.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), new object[] { bd, bHVACState });
        }

        /// <summary>
        /// Maps the flag to one of the two cached styles, with true selecting hvacOnStyle. UpdateUI
        /// passes the result of a bit test on register 249, and InitializeUI passes false for all
        /// four borders.
        /// </summary>
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState) bd.Style = hvacOnStyle;
            else bd.Style = hvacOffStyle;
        }

        /// <summary>
        /// Shows the localized label for an AO type code and records the type in ao_type[ao_index].
        /// For example, code 3 shows the humidify text and stores HUMI, while code 9 shows the
        /// literal unknown and stores UNUSED, so that channel counts toward no proportion readout.
        /// ao_index must be 0 to 3, or the array write throws.
        /// </summary>
        private void UpdateAOType(TextBlock txt, ushort value, int ao_index)
        {
            switch (value)
            {
                case 0:
                    UpdateTextBlock(txt, Res2Str("unused"));
                    ao_type[ao_index] = AO_TYPE.UNUSED;
                    break;
                case 1:
                    UpdateTextBlock(txt, Res2Str("cooling"));
                    ao_type[ao_index] = AO_TYPE.COOLING;
                    break;
                case 2:
                    UpdateTextBlock(txt, Res2Str("hot_water"));
                    ao_type[ao_index] = AO_TYPE.HOT_WATER;
                    break;
                case 3:
                    UpdateTextBlock(txt, Res2Str("humidify"));
                    ao_type[ao_index] = AO_TYPE.HUMI;
                    break;
                case 4:
                    UpdateTextBlock(txt, Res2Str("dehumi"));
                    ao_type[ao_index] = AO_TYPE.DEHUMI;
                    break;
                case 5:
                    UpdateTextBlock(txt, Res2Str("air_blow"));
                    ao_type[ao_index] = AO_TYPE.AIRBLOW;
                    break;
                case 6:
                    UpdateTextBlock(txt, Res2Str("heating"));
                    ao_type[ao_index] = AO_TYPE.HEATING;
                    break;
                case 7:
                    UpdateTextBlock(txt, Res2Str("cooling_defrost"));
                    ao_type[ao_index] = AO_TYPE.COOLING_DEHUMI;
                    break;
                default:
                    UpdateTextBlock(txt, "unknown");
                    ao_type[ao_index] = AO_TYPE.UNUSED;
                    break;
            }
        }

        /// <summary>
        /// Turns the device's weekday code into a localized name, with 1 for Sunday through 7 for
        /// Saturday; any other value, including 0, shows unknown. DayOfWeekToU16 encodes with the
        /// same numbering, so a clock written from the PC reads back as the same day.
        /// </summary>
        private string GetDayOfWeek(int value)
        {
            switch (value)
            {
                case 1:
                    return Res2Str("sunday");
                case 2:
                    return Res2Str("monday");
                case 3:
                    return Res2Str("tuesday");
                case 4:
                    return Res2Str("wednesday");
                case 5:
                    return Res2Str("thursday");
                case 6:
                    return Res2Str("friday");
                case 7:
                    return Res2Str("saturday");
                default:
                    return "unknown";
            }
        }

        //======================================
        //  Update
        //======================================
        public override void UpdateUI(byte[] data)
        {
            // Only null and zero-length input return early; either way every readout keeps what
            // the previous frame showed.
            if (data == null) return;
            if (data.Length == 0) return;

            // str, sValue and uValue are scratch variables reused register by register. pos holds
            // the byte index returned by mGetConverterAddressPos, and bit-field registers are
            // tested through data[pos] and data[pos + 1].
            string str;
            int pos;
            byte[] bytes = new byte[2];
            short sValue;
            ushort uValue;
            int count = 0;

            // New Frame
            // R313 (0x0131) Device date and time setting
            str = string.Format("{0}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}({6})",
                Util.CalAddress.mGetConverterAddrToUInt16(data, 205) + 2000,
                Util.CalAddress.mGetConverterAddrToUInt16(data, 204),
                Util.CalAddress.mGetConverterAddrToUInt16(data, 203),
                Util.CalAddress.mGetConverterAddrToUInt16(data, 200),
                Util.CalAddress.mGetConverterAddrToUInt16(data, 201),
                Util.CalAddress.mGetConverterAddrToUInt16(data, 202),
                GetDayOfWeek(Util.CalAddress.mGetConverterAddrToUInt16(data, 206)));
            // The timestamp comes from registers 200 to 206, read in the order hour, minute,
            // second, day, month, year and weekday. The year register holds an offset, so a stored
            // n shows as 2000 + n, and D2 pads single digits, so 7 minutes shows as 07.
            // btnParamSetupClock_Click writes this same layout.
            UpdateTextBlock(txtClock, str);    // It updated faster than timer

            // AO Type
            for (int i = 0; i < ao_type.Length; i++)
            {
                ao_type[i] = AO_TYPE.UNUSED;
            }
            // Registers 319 to 322 hold the type codes of AO1 to AO4. Each call updates the type
            // label and also stores the decoded type at index 0 to 3, which the proportion
            // readouts further down count.
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 319);
            UpdateAOType(txtAOSetup1Type, uValue, 0);
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 320);
            UpdateAOType(txtAOSetup2Type, uValue, 1);
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 321);
            UpdateAOType(txtAOSetup3Type, uValue, 2);
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 322);
            UpdateAOType(txtAOSetup4Type, uValue, 3);

            // OUTPUT
            // OP Fan
            pos = Util.CalAddress.mGetConverterAddressPos(207);
            // Register 207 is a bit field of output states. These flags come from data[pos + 1],
            // one bit per output from 0x01 to 0x80, and the animation block at the end of this
            // method reads the same byte again.
            SetLEDForSystem(data[pos + 1], 0x01, imgOutputFan1);
            // OP Hot-Gas
            SetLEDForSystem(data[pos + 1], 0x02, imgOutputHotGas);
            // OP Sol
            SetLEDForSystem(data[pos + 1], 0x04, imgOutputSV1);
            // OP Comp1
            SetLEDForSystem(data[pos + 1], 0x08, imgOutputComp1);
            // OP Sol
            SetLEDForSystem(data[pos + 1], 0x10, imgOutputSV2);
            // OP Comp2
            SetLEDForSystem(data[pos + 1], 0x20, imgOutputComp2);
            // OP HH1
            SetLEDForSystem(data[pos + 1], 0x40, imgOutputHH1);
            // OP Alarm
            SetLEDForSystem(data[pos + 1], 0x80, imgOutputAlarm);

            // Register 208 carries more outputs in bits 0x01 to 0x40 of data[pos + 1]. Bits 0x04
            // and 0x08 (RH3 and RH4) also feed the Heater animation.
            pos = Util.CalAddress.mGetConverterAddressPos(208);
            // OP RH1
            SetLEDForSystem(data[pos + 1], 0x01, imgOutputRH1);
            // OP RH2
            SetLEDForSystem(data[pos + 1], 0x02, imgOutputRH2);
            // OP RH3
            SetLEDForSystem(data[pos + 1], 0x04, imgOutputRH3);
            // OP RH4
            SetLEDForSystem(data[pos + 1], 0x08, imgOutputRH4);
            // OP Lamp
            SetLEDForSystem(data[pos + 1], 0x10, imgOutputLamp);
            // OP Water Supply
            SetLEDForSystem(data[pos + 1], 0x20, imgOutputWaterSupply);
            // OP Drain
            SetLEDForSystem(data[pos + 1], 0x40, imgOutputWaterDrain);

            // AI1 Temper.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 211);
            // Temperatures are signed tenths: a raw 235 shows as 23.5℃ and a raw -50 shows as
            // -5.0℃. F1 keeps exactly one decimal.
            str = string.Format("{0:F1}℃", sValue * 0.1);
            UpdateTextBlock(curTemper, str);

            // AI2 Humi.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 212);
            // Humidity uses the same tenths scale, so a raw 655 shows as 65.5%.
            str = string.Format("{0:F1}%", sValue * 0.1);
            UpdateTextBlock(curHumid, str);

            // AO1 OUT
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 213);
            // AO output levels are whole percent, read unsigned and shown without scaling, so 75
            // shows as 75%.
            str = string.Format("{0}%", uValue);
            UpdateTextBlock(txtAO1, str);
            // AO2 OUT
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 214);
            str = string.Format("{0}%", uValue);
            UpdateTextBlock(txtAO2, str);
            // AO3 OUT
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 215);
            str = string.Format("{0}%", uValue);
            UpdateTextBlock(txtAO3, str);
            // AO4 OUT
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
            str = string.Format("{0}%", uValue);
            UpdateTextBlock(txtAO4, str);

            // 녹는물 온도
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 328);
            // Register 328 is the use flag for the first extra sensor. Only the value 1 counts as
            // used; any other value shows unused and a dash, and register 217 is then not read.
            // Registers 329 and 330 gate registers 218 and 219 the same way, and the sensor setup
            // handlers write these flags at 0x0148 to 0x014A.
            if (uValue == 1)
            {
                UpdateTextBlock(txtSensorSetupAI1, Res2Str("used"));
                sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 217);
                str = string.Format("{0:F1}℃", sValue * 0.1);
                UpdateTextBlock(txtHotWaterTemp, str);
            }
            else
            {
                UpdateTextBlock(txtSensorSetupAI1, Res2Str("unused"));
                UpdateTextBlock(txtHotWaterTemp, "-");
            }
            // 냉각수 입수온도
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 329);
            if (uValue == 1)
            {
                UpdateTextBlock(txtSensorSetupAI2, Res2Str("used"));
                sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 218);
                str = string.Format("{0:F1}℃", sValue * 0.1);
                UpdateTextBlock(txtColdWaterInTemp, str);
            }
            else
            {
                UpdateTextBlock(txtSensorSetupAI2, Res2Str("unused"));
                UpdateTextBlock(txtColdWaterInTemp, "-");
            }
            // 냉각수 출수온도
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 330);
            if (uValue == 1)
            {
                UpdateTextBlock(txtSensorSetupAI3, Res2Str("used"));
                sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 219);
                str = string.Format("{0:F1}℃", sValue * 0.1);
                UpdateTextBlock(txtColdWaterOutTemp, str);
            }
            else
            {
                UpdateTextBlock(txtSensorSetupAI3, Res2Str("unused"));
                UpdateTextBlock(txtColdWaterOutTemp, "-");
            }

            // Cooling AO 출력 %
            count = ao_type.Count(x => x == AO_TYPE.COOLING);
            // The cooling proportion in register 223 is shown only when at least one of AO1 to AO4
            // is typed COOLING in this frame; otherwise a dash replaces it. For example, the types
            // unused, cooling, humidify, unused give a count of 1 here and also reveal the
            // humidify readout, while hot water and dehumidify show dashes.
            if (count > 0)
            {
                uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 223);
                str = string.Format("{0}%", uValue);
                UpdateTextBlock(txtCoolingProp, str);
            }
            else UpdateTextBlock(txtCoolingProp, "-");

            // Hot-water AO 출력 %
            count = ao_type.Count(x => x == AO_TYPE.HOT_WATER);
            // Hot water uses the same gating with register 224, and registers 225 and 226 follow
            // for humidify and dehumidify. The AO types HEATING, AIRBLOW and COOLING_DEHUMI gate
            // none of these four readouts.
            if (count > 0)
            {
                uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 224);
                str = string.Format("{0}%", uValue);
                UpdateTextBlock(txtHotWaterProp, str);
            }
            else UpdateTextBlock(txtHotWaterProp, "-");

            // Humidify AO 출력 %
            count = ao_type.Count(x => x == AO_TYPE.HUMI);
            if (count > 0)
            {
                uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 225);
                str = string.Format("{0}%", uValue);
                UpdateTextBlock(txtHumiProp, str);
            }
            else UpdateTextBlock(txtHumiProp, "-");

            // dehumidifi AO 출력 %
            count = ao_type.Count(x => x == AO_TYPE.DEHUMI);
            if (count > 0)
            {
                uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 226);
                str = string.Format("{0}%", uValue);
                UpdateTextBlock(txtDehumiProp, str);
            }
            else UpdateTextBlock(txtDehumiProp, "-");

            // Humidifi Current use
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 271);
            // Register 271 is the humidifier type, which is also decoded later in this method,
            // where 1 means electrode. The current row is shown at 45 pixels only for that type,
            // with register 227 in tenths of an ampere, so 123 shows as 12.3A. For any other type
            // the row is collapsed, and curHumidCurrent keeps its last text.
            if (uValue == 1)
            {
                sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 227);
                str = string.Format("{0:F1}A", sValue * 0.1);
                UpdateTextBlock(curHumidCurrent, str);
                ShowTHCurrentInCurValuesPanel(HumidCurrentInCurValuesPanel, true);
            }
            else ShowTHCurrentInCurValuesPanel(HumidCurrentInCurValuesPanel, false);

            // Delay time(cooling or heating)
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 229);
            // Two countdown registers share one field. A positive value in 229 is shown first;
            // otherwise a positive value in 230 is shown; otherwise the field is blanked. With 229
            // = 0 and 230 = 15 the field shows 15 followed by the localized seconds unit, and zero
            // or negative values in both clear it.
            if (sValue > 0)
            {
                str = string.Format("{0}{1}", sValue, Res2Str("sec"));
                UpdateTextBlock(txtDelayTime, str);
            }
            else
            {
                sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 230);
                if (sValue > 0)
                {
                    str = string.Format("{0}{1}", sValue, Res2Str("sec"));
                    UpdateTextBlock(txtDelayTime, str);
                }
                else
                {
                    UpdateTextBlock(txtDelayTime, "");
                }
            }

            // Air Blow Fan 출력 %
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 231);
            // The air blow and heating percentages are always displayed, whatever the AO types
            // are.
            str = string.Format("{0}%", uValue);
            UpdateTextBlock(txtAirBlowProp, str);
            // Heating 출력 %
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 232);
            str = string.Format("{0}%", uValue);
            UpdateTextBlock(txtHeatingProp, str);

            // Switch state
            // SW Power
            pos = Util.CalAddress.mGetConverterAddressPos(249);
            // Register 249 packs the switch states. Power is bit 0x01 of data[pos + 1], bits 0x04
            // to 0x20 choose the four HVAC border styles, and 0x40 is test run, while the fan,
            // remote stop and halon stop bits are read from data[pos]. imgPower_MouseUp writes
            // this same register with mask 0x0001.
            SetImagePowerButton(imgPower, data[pos + 1], 0x01);

            // SW Fan
            SetLEDForSystem(data[pos], 0x02, imgSystemFan);
            // Cooling
            if ((data[pos + 1] & 0x04) > 0) SetHVACState(bdCooing, true);
            else SetHVACState(bdCooing, false);
            // Heating
            if ((data[pos + 1] & 0x08) > 0) SetHVACState(bdHeating, true);
            else SetHVACState(bdHeating, false);
            // Humidify
            if ((data[pos + 1] & 0x10) > 0) SetHVACState(bdHumid, true);
            else SetHVACState(bdHumid, false);
            // Dehumidify
            if ((data[pos + 1] & 0x20) > 0) SetHVACState(bdDehumid, true);
            else SetHVACState(bdDehumid, false);

            // Test Run ignore
            SetLEDForSystem(data[pos + 1], 0x40, imgSystemTestRun);

            // Remote/Haron Stop
            bRemoteStop = (data[pos] & 0x08) > 0 ? true : false;
            // The blink flags are only stored here. The timer tick applies them, so a change shows
            // on the next tick, up to one second later.
            bHaronStop = (data[pos] & 0x10) > 0 ? true : false;

            // WARNING
            pos = Util.CalAddress.mGetConverterAddressPos(250);
            // Register 250 holds warning flags in both bytes. data[pos + 1] covers fan,
            // compressors, sensors, filter DP and water leak, and data[pos] covers the four
            // temperature and humidity limit alarms.
            SetLEDForWarning(data[pos + 1], 0x01, imgWarnFan1);
            SetLEDForWarning(data[pos + 1], 0x04, imgWarnComp1);
            SetLEDForWarning(data[pos + 1], 0x08, imgWarnComp2);
            SetLEDForWarning(data[pos + 1], 0x10, imgWarnTempSensor);
            SetLEDForWarning(data[pos + 1], 0x20, imgWarnHumiSensor);
            SetLEDForWarning(data[pos + 1], 0x40, imgWarnFilterDP);
            SetLEDForWarning(data[pos + 1], 0x80, imgWarnWL);
            SetLEDForWarning(data[pos], 0x01, imgWarnLowTemp);
            SetLEDForWarning(data[pos], 0x02, imgWarnHighTemp);
            SetLEDForWarning(data[pos], 0x04, imgWarnLowHumi);
            SetLEDForWarning(data[pos], 0x08, imgWarnHighHumi);

            // Register 251 continues the warnings: bits 0x01 to 0x80 of data[pos + 1] and bits
            // 0x01 to 0x04 of data[pos].
            pos = Util.CalAddress.mGetConverterAddressPos(251);
            SetLEDForWarning(data[pos + 1], 0x01, imgWarnHeater);
            SetLEDForWarning(data[pos + 1], 0x02, imgWarnCurrentSensor);
            SetLEDForWarning(data[pos + 1], 0x04, imgWarnDrainCheck3);
            SetLEDForWarning(data[pos + 1], 0x08, imgWarnHumidifierOvercurrent);
            SetLEDForWarning(data[pos + 1], 0x10, imgWarnWaterSupply);
            SetLEDForWarning(data[pos + 1], 0x20, imgWarnWaterLevelMeterCheck);
            SetLEDForWarning(data[pos + 1], 0x40, imgWarnWaterShortage);
            SetLEDForWarning(data[pos + 1], 0x80, imgWarnAI1Sensor);
            SetLEDForWarning(data[pos], 0x01, imgWarnAI2Sensor);
            SetLEDForWarning(data[pos], 0x02, imgWarnAI3Sensor);
            SetLEDForWarning(data[pos], 0x04, imgWarnAI4Sensor);

            // Setpoint(Sys) Temper.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 253);
            // Setpoints use the same signed tenths as the readings, so a raw 240 shows as 24.0℃.
            // btnSetupTemper_Click writes this register (0x00FD = 253) with scale 10 to match.
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", sValue * 0.1));

            // Setpoint(Sys) Humi.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 254);
            UpdateTextBlock(txtSetupHumid, string.Format("{0:F1}%", sValue * 0.1));

            // 냉수제어 온도 Setpoint(0 if disabled)
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            // The deviation registers 255 to 258 are decoded the same way. A raw 0 displays as
            // 0.0; there is no separate unused label.
            UpdateTextBlock(txtSetupDevCooling, string.Format("{0:F1}℃", sValue * 0.1));

            // 온수제어 온도 Setpoint(0 if disabled)
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            UpdateTextBlock(txtSetupDevHeating, string.Format("{0:F1}℃", sValue * 0.1));

            // 가습제어 온도 Setpoint(0 if disabled)
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 257);
            UpdateTextBlock(txtSetupDevHumidify, string.Format("{0:F1}%", sValue * 0.1));

            // 제습제어 온도 Setpoint(0 if disabled)
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 258);
            UpdateTextBlock(txtSetupDevDehumidify, string.Format("{0:F1}%", sValue * 0.1));

            // Outage Recovery
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 259);
            // Timing parameters 259 to 264 use 0 for unused and whole seconds otherwise. The
            // matching handlers pass 0 as their matched value and compare recent_data[59] to [64]
            // against 0, so the display and the dialog agree on that marker.
            if (uValue == 0) UpdateTextBlock(txtParamSetupOutageRecovery, Res2Str("unused"));
            else UpdateTextBlock(txtParamSetupOutageRecovery, string.Format("{0}{1}", uValue, Res2Str("sec")));

            // Stop Delay
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 260);
            if (uValue == 0) UpdateTextBlock(txtParamSetupStopDelay, Res2Str("unused"));
            else UpdateTextBlock(txtParamSetupStopDelay, string.Format("{0}{1}", uValue, Res2Str("sec")));

            // Cooling Delay
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 261);
            if (uValue == 0) UpdateTextBlock(txtParamSetupCoolingDelay, Res2Str("unused"));
            else UpdateTextBlock(txtParamSetupCoolingDelay, string.Format("{0}{1}", uValue, Res2Str("sec")));

            // Heating Delay
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 262);
            if (uValue == 0) UpdateTextBlock(txtParamSetupHeatingDelay, Res2Str("unused"));
            else UpdateTextBlock(txtParamSetupHeatingDelay, string.Format("{0}{1}", uValue, Res2Str("sec")));

            // Humidi–Fier Delay
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 263);
            if (uValue == 0) UpdateTextBlock(txtParamSetupHumidDelay, Res2Str("unused"));
            else UpdateTextBlock(txtParamSetupHumidDelay, string.Format("{0}{1}", uValue, Res2Str("sec")));

            // Pump Down
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 264);
            if (uValue == 0) UpdateTextBlock(txtParamSetupPumpDown, Res2Str("unused"));
            else UpdateTextBlock(txtParamSetupPumpDown, string.Format("{0}{1}", uValue, Res2Str("sec")));

            // DeHumi-Fier Stop Temp
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 265);
            // Register 265 is read unsigned but scaled like a temperature, so 25 shows as 2.5℃ and
            // 0 shows unused.
            if (uValue == 0) UpdateTextBlock(txtParamSetupDeHumidStopTemp, Res2Str("unused"));
            else UpdateTextBlock(txtParamSetupDeHumidStopTemp, string.Format("{0:F1}℃", uValue * 0.1));

            // Cooling Setup
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 266);
            // These code-to-label mappings must stay in step with the list built in
            // btnOSSetupCoolingStep_Click, which offers the same codes 0 to 4, including the
            // literal Stand-by. Any other code shows unknown.
            switch (uValue)
            {
                case 0:
                    UpdateTextBlock(txtOSSetupCoolingStep, Res2Str("unused"));
                    break;
                case 1:
                    UpdateTextBlock(txtOSSetupCoolingStep, Res2Str("step1"));
                    break;
                case 2:
                    UpdateTextBlock(txtOSSetupCoolingStep, Res2Str("step2"));
                    break;
                case 3:
                    UpdateTextBlock(txtOSSetupCoolingStep, Res2Str("proportion"));
                    break;
                case 4:
                    UpdateTextBlock(txtOSSetupCoolingStep, "Stand-by");
                    break;
                default:
                    UpdateTextBlock(txtOSSetupCoolingStep, "unknown");
                    break;
            }

            // Heating Setup
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 267);
            // Heating step codes 0 to 5 match the list in btnOSSetupHeatingStep_Click, with 5 as
            // proportional.
            switch (uValue)
            {
                case 0:
                    UpdateTextBlock(txtOSSetupHeatingStep, Res2Str("unused"));
                    break;
                case 1:
                    UpdateTextBlock(txtOSSetupHeatingStep, Res2Str("step1"));
                    break;
                case 2:
                    UpdateTextBlock(txtOSSetupHeatingStep, Res2Str("step2"));
                    break;
                case 3:
                    UpdateTextBlock(txtOSSetupHeatingStep, Res2Str("step3"));
                    break;
                case 4:
                    UpdateTextBlock(txtOSSetupHeatingStep, Res2Str("step4"));
                    break;
                case 5:
                    UpdateTextBlock(txtOSSetupHeatingStep, Res2Str("proportion"));
                    break;
                default:
                    UpdateTextBlock(txtOSSetupHeatingStep, "unknown");
                    break;
            }

            // Humidifi Setup
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 268);
            // Only codes 0 and 1 are decoded; anything else shows unknown.
            switch (uValue)
            {
                case 0:
                    UpdateTextBlock(txtOSSetupHumidStep, Res2Str("unused"));
                    break;
                case 1:
                    UpdateTextBlock(txtOSSetupHumidStep, Res2Str("step"));
                    break;
                default:
                    UpdateTextBlock(txtOSSetupHumidStep, "unknown");
                    break;
            }

            // DeHumidifi Setup
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 269);
            // Dehumidify codes 0 to 3 match the list in btnOSSetupDehumidStep_Click.
            switch (uValue)
            {
                case 0:
                    UpdateTextBlock(txtOSSetupDehumidStep, Res2Str("unused"));
                    break;
                case 1:
                    UpdateTextBlock(txtOSSetupDehumidStep, Res2Str("step1"));
                    break;
                case 2:
                    UpdateTextBlock(txtOSSetupDehumidStep, Res2Str("step2"));
                    break;
                case 3:
                    UpdateTextBlock(txtOSSetupDehumidStep, Res2Str("proportion"));
                    break;
                default:
                    UpdateTextBlock(txtOSSetupDehumidStep, "unknown");
                    break;
            }

            // Cooling setup(set humi. in cooling mode)
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 270);
            switch (uValue)
            {
                case 0:
                    UpdateTextBlock(txtOSSetupCoolingHumid, Res2Str("unused"));
                    break;
                case 1:
                    UpdateTextBlock(txtOSSetupCoolingHumid, Res2Str("used"));
                    break;
                default:
                    UpdateTextBlock(txtOSSetupCoolingHumid, "unknown");
                    break;
            }

            // Humidi–Fier Setup
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 271);
            // This reads register 271 again, this time as a label. Code 1 is electrode, the type
            // that also reveals the humidifier current row above, and code 2 is heat type.
            switch (uValue)
            {
                case 0:
                    UpdateTextBlock(txtOSSetupHumidifierType, Res2Str("unused"));
                    break;
                case 1:
                    UpdateTextBlock(txtOSSetupHumidifierType, Res2Str("electrode"));
                    break;
                case 2:
                    UpdateTextBlock(txtOSSetupHumidifierType, Res2Str("heat_type"));
                    break;
                default:
                    UpdateTextBlock(txtOSSetupHumidifierType, "unknown");
                    break;
            }

            // Setup voltage Of Electrode
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 272);
            // The register holds an index, not a voltage. Codes 0 to 4 select 220V to 480V, in the
            // same order as the setup list in btnOSSetupSetupVoltage_Click.
            switch (uValue)
            {
                case 0:
                    UpdateTextBlock(txtOSSetupSetupVoltage, "220V");
                    break;
                case 1:
                    UpdateTextBlock(txtOSSetupSetupVoltage, "380V");
                    break;
                case 2:
                    UpdateTextBlock(txtOSSetupSetupVoltage, "440V");
                    break;
                case 3:
                    UpdateTextBlock(txtOSSetupSetupVoltage, "460V");
                    break;
                case 4:
                    UpdateTextBlock(txtOSSetupSetupVoltage, "480V");
                    break;
                default:
                    UpdateTextBlock(txtOSSetupSetupVoltage, "unknown");
                    break;
            }

            // Setup Capacity
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 273);
            // Capacity is shown unscaled; its setup dialog accepts 2 to 45.
            UpdateTextBlock(txtOSSetupSetupCapacity, string.Format("{0}㎏/h", uValue));

            // Drain time
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 274);
            // The drain setting in register 274 is shown as a plain count; its dialog accepts 7 to
            // 15.
            UpdateTextBlock(txtOSSetupDrainCount, string.Format("{0}{1}", uValue, Res2Str("count")));

            // Setup 2조(N.C:Normal Close, N.O:Normal Open)
            pos = Util.CalAddress.mGetConverterAddressPos(275);
            // Register 275 stores the contact type of each input as one bit: set means N.C. and
            // clear means N.O. data[pos + 1] carries fan, compressors, heating, hot water, WL and
            // filter DP, and data[pos] carries halon and remote.
            UpdateTextBlock(txtCPFan1, (data[pos + 1] & 0x01) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPComp1, (data[pos + 1] & 0x04) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPComp2, (data[pos + 1] & 0x08) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPHeating, (data[pos + 1] & 0x10) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPHotWater, (data[pos + 1] & 0x20) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPWL, (data[pos + 1] & 0x40) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPFilterDP, (data[pos + 1] & 0x80) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPHalon, (data[pos] & 0x01) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPRemote, (data[pos] & 0x02) > 0 ? "N.C." : "N.O.");

            // IST Setup
            // Air Blower 1
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 277);
            // The IST delays in registers 277 and 279 to 286 follow the rule that 0 means unused
            // and any other value is whole seconds. The IST handlers write the same registers, at
            // 0x0115 and at 0x0117 to 0x011E.
            if (uValue == 0) UpdateTextBlock(txtISTSetupAirblower1, Res2Str("unused"));
            else UpdateTextBlock(txtISTSetupAirblower1, string.Format("{0}{1}", uValue, Res2Str("sec")));

            // Compressor 1
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 279);
            if (uValue == 0) UpdateTextBlock(txtISTSetupComp1, Res2Str("unused"));
            else UpdateTextBlock(txtISTSetupComp1, string.Format("{0}{1}", uValue, Res2Str("sec")));

            // Compressor 2
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 280);
            if (uValue == 0) UpdateTextBlock(txtISTSetupComp2, Res2Str("unused"));
            else UpdateTextBlock(txtISTSetupComp2, string.Format("{0}{1}", uValue, Res2Str("sec")));

            // Heater
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 281);
            if (uValue == 0) UpdateTextBlock(txtISTSetupHeater, Res2Str("unused"));
            else UpdateTextBlock(txtISTSetupHeater, string.Format("{0}{1}", uValue, Res2Str("sec")));

            // Hot water Control
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 282);
            if (uValue == 0) UpdateTextBlock(txtISTSetupHotWaterControl, Res2Str("unused"));
            else UpdateTextBlock(txtISTSetupHotWaterControl, string.Format("{0}{1}", uValue, Res2Str("sec")));

            // WL
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 283);
            if (uValue == 0) UpdateTextBlock(txtISTSetupWaterLeakage, Res2Str("unused"));
            else UpdateTextBlock(txtISTSetupWaterLeakage, string.Format("{0}{1}", uValue, Res2Str("sec")));

            // Filter DP
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 284);
            if (uValue == 0) UpdateTextBlock(txtISTSetupFilterDP, Res2Str("unused"));
            else UpdateTextBlock(txtISTSetupFilterDP, string.Format("{0}{1}", uValue, Res2Str("sec")));

            // Haron
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 285);
            if (uValue == 0) UpdateTextBlock(txtISTSetupHalon, Res2Str("unused"));
            else UpdateTextBlock(txtISTSetupHalon, string.Format("{0}{1}", uValue, Res2Str("sec")));

            // Remote Stop
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 286);
            if (uValue == 0) UpdateTextBlock(txtISTSetupRemoteStop, Res2Str("unused"));
            else UpdateTextBlock(txtISTSetupRemoteStop, string.Format("{0}{1}", uValue, Res2Str("sec")));

            // Alarm Low Temp
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 290);
            // -401, that is -40.1℃, is below the -40.0 setting floor and marks the alarm as
            // disabled. The setup dialog writes -401 for "unused".
            if (sValue == -401) UpdateTextBlock(txtAlarmSetupLowTemp, Res2Str("unused"));
            else UpdateTextBlock(txtAlarmSetupLowTemp, string.Format("{0:F1}℃", sValue * 0.1));

            // Alarm High Temp
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 291);
            // The high-temperature alarm shares the -401 unused marker with the low alarm, and
            // btnAlarmSetupHighTemp_Click passes that same value.
            if (sValue == -401) UpdateTextBlock(txtAlarmSetupHighTemp, Res2Str("unused"));
            else UpdateTextBlock(txtAlarmSetupHighTemp, string.Format("{0:F1}℃", sValue * 0.1));

            // Defrost Temperature
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 395);
            // Register 395 is signed tenths, with 0 meaning unused.
            // btnParamSetupHotGasDefost_Click writes it at 0x018B with scale 10.
            if (sValue == 0) UpdateTextBlock(txtParamSetupHotGasDefost, Res2Str("unused"));
            else UpdateTextBlock(txtParamSetupHotGasDefost, string.Format("{0:F1}℃", sValue * 0.1));

            // Defrost Detect Time
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 396);
            // Register 396 is whole seconds with no unused marker; its dialog accepts 1 to 60.
            UpdateTextBlock(txtParamSetupHotGasDetect, string.Format("{0}{1}", sValue, Res2Str("sec")));

            // Alarm Low Humi
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 292);
            // For humidity, -1 (that is -0.1%) means disabled, matching the -1 written by the
            // setup dialog.
            if (sValue == -1) UpdateTextBlock(txtAlarmSetupLowHumi, Res2Str("unused"));
            else UpdateTextBlock(txtAlarmSetupLowHumi, string.Format("{0:F1}%", sValue * 0.1));

            // Alarm High Humi
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 293);
            // The high-humidity alarm uses the same -1 unused marker as the low alarm.
            if (sValue == -1) UpdateTextBlock(txtAlarmSetupHighHumi, Res2Str("unused"));
            else UpdateTextBlock(txtAlarmSetupHighHumi, string.Format("{0:F1}%", sValue * 0.1));

            // Fan running time
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 294);
            // Running-hour counters are unsigned and unscaled, so the largest value that can be
            // shown is 65535 hours. Registers 294 and 296 to 302 cover the fan, two compressors,
            // four heaters and the humidifier.
            UpdateTextBlock(txtFan1AccumTime, string.Format("{0}{1}", uValue, Res2Str("hours")));

            // Comp 1 running time
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 296);
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", uValue, Res2Str("hours")));

            // Comp 2 running time
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 297);
            UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", uValue, Res2Str("hours")));

            // Heating running time
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 298);
            UpdateTextBlock(txtHeating1AccumTime, string.Format("{0}{1}", uValue, Res2Str("hours")));

            // Heating running time
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 299);
            UpdateTextBlock(txtHeating2AccumTime, string.Format("{0}{1}", uValue, Res2Str("hours")));

            // Heating running time
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 300);
            UpdateTextBlock(txtHeating3AccumTime, string.Format("{0}{1}", uValue, Res2Str("hours")));

            // Heating running time
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 301);
            UpdateTextBlock(txtHeating4AccumTime, string.Format("{0}{1}", uValue, Res2Str("hours")));

            // Humidifi running time
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 302);
            UpdateTextBlock(txtHumiAccumTime, string.Format("{0}{1}", uValue, Res2Str("hours")));

            // Sensor AI1 Correction
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 309);
            // Calibration offsets 309 to 311 are signed tenths, so a raw -15 shows as -1.5 in each
            // sensor's unit.
            UpdateTextBlock(txtSensorSetupTempCal, string.Format("{0:F1}℃", sValue * 0.1));

            // Sensor AI2 Correction
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 310);
            UpdateTextBlock(txtSensorSetupHumiCal, string.Format("{0:F1}%", sValue * 0.1));

            // Sensor AI3 Correction
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 311);
            UpdateTextBlock(txtSensorSetupCurrentCal, string.Format("{0:F1}A", sValue * 0.1));

            // Sensor AI4 Correction
            sValue = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 312);
            // Offsets 312 to 314 and the AO corrections in 323 to 326 go through a separate
            // converter. Their dialogs accept -9.9 to 9.9 at scale 10 and -20 to 20 at scale 1, so
            // the stored values stay within -99 to 99, which fits in a signed byte.
            UpdateTextBlock(txtSensorSetupAI1Cal, string.Format("{0:F1}℃", sValue * 0.1));

            // Sensor AI5 Correction
            sValue = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 313);
            UpdateTextBlock(txtSensorSetupAI2Cal, string.Format("{0:F1}℃", sValue * 0.1));

            // Sensor AI6 Correction
            sValue = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 314);
            UpdateTextBlock(txtSensorSetupAI3Cal, string.Format("{0:F1}℃", sValue * 0.1));

            // AO1 Correction
            sValue = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 323);
            // AO corrections are shown as whole percent without scaling.
            UpdateTextBlock(txtAOSetup1Correction, string.Format("{0}%", sValue));

            // AO2 Correction
            sValue = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 324);
            UpdateTextBlock(txtAOSetup2Correction, string.Format("{0}%", sValue));

            // AO3 Correction
            sValue = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 325);
            UpdateTextBlock(txtAOSetup3Correction, string.Format("{0}%", sValue));

            // AO4 Correction
            sValue = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 326);
            UpdateTextBlock(txtAOSetup4Correction, string.Format("{0}%", sValue));

            // Air Blow Mode
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 334);
            // Auto mode shows the fan limit buttons and manual mode hides them. An unknown code
            // leaves their visibility as the previous frame set it.
            switch (uValue)
            {
                case 0:
                    UpdateTextBlock(txtSetupAirBlowMode, Res2Str("manual"));
                    ShowControl(btnSetupFanLowerLimit, false);
                    ShowControl(btnSetupFanUpperLimit, false);
                    break;
                case 1:
                    UpdateTextBlock(txtSetupAirBlowMode, Res2Str("auto"));
                    ShowControl(btnSetupFanLowerLimit, true);
                    ShowControl(btnSetupFanUpperLimit, true);
                    break;
                default:
                    UpdateTextBlock(txtSetupAirBlowMode, "unknown");
                    break;
            }

            // Air Blower Manual Control
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 335);
            // Manual control and the two fan limits are plain signed percent. The limit dialogs
            // read registers 336 and 337 back through recent_data[136] and [137] to bound each
            // other.
            UpdateTextBlock(txtSetupAirBlowerManualControl, string.Format("{0}%", sValue));

            // Fan Lower Limit
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 336);
            UpdateTextBlock(txtSetupFanLowerLimit, string.Format("{0}%", sValue));

            // Fan Upper Limit
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 337);
            UpdateTextBlock(txtSetupFanUpperLimit, string.Format("{0}%", sValue));

            // Hot water Control Mode
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 338);
            // Code 0 shows single and code 1 shows dual; these are the same codes
            // btnOSSetupHotWaterControlMode_Click offers.
            switch (uValue)
            {
                case 0:
                    UpdateTextBlock(txtOSSetupHotWaterControlMode, Res2Str("single"));
                    break;
                case 1:
                    UpdateTextBlock(txtOSSetupHotWaterControlMode, Res2Str("dual"));
                    break;
                default:
                    UpdateTextBlock(txtOSSetupHotWaterControlMode, "unknown");
                    break;
            }

            // Hot water Control Condition
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 339);
            switch (uValue)
            {
                case 0:
                    UpdateTextBlock(txtOSSetupHotWaterControlCondition, Res2Str("input"));
                    break;
                case 1:
                    UpdateTextBlock(txtOSSetupHotWaterControlCondition, Res2Str("temper"));
                    break;
                default:
                    UpdateTextBlock(txtOSSetupHotWaterControlCondition, "unknown");
                    break;
            }
            // Hot water Control Setpoint
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 340);
            // The hot water setpoint and its deviation are signed tenths. Their setup handlers
            // write 0x0154 and 0x0155, which are registers 340 and 341.
            UpdateTextBlock(txtSetupHotWaterControl, string.Format("{0:F1}℃", sValue * 0.1));

            // Hot water Control Setpoint
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 341);
            UpdateTextBlock(txtSetupDevHotWaterControl, string.Format("{0:F1}℃", sValue * 0.1));

            // Wind device 1
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 342);
            // Only 1 counts as used; any other value shows unused.
            if (uValue == 1) UpdateTextBlock(txtParamSetupAirBlower1Use, Res2Str("used"));
            else UpdateTextBlock(txtParamSetupAirBlower1Use, Res2Str("unused"));

            // Wind device 2
            uValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 343);
            if (uValue == 1) UpdateTextBlock(txtParamSetupAirBlower2Use, Res2Str("used"));
            else UpdateTextBlock(txtParamSetupAirBlower2Use, Res2Str("unused"));

            // AO Output
            pos = Util.CalAddress.mGetConverterAddressPos(394);
            // Register 394 carries one bit per AO channel, from AO1 at 0x01 to AO4 at 0x08. A set
            // bit selects the offset ranges 1~5V, 2~10V, 4~20㎃, and a clear bit the zero-based
            // ones. ChangeAO toggles these bits through address 0x018A, which is register 394.
            UpdateTextBlock(txtAOSetup1, (data[pos + 1] & 0x01) > 0 ? "1~5V, 2~10V, 4~20㎃" : "0~5V, 0~10V, 0~20㎃");
            UpdateTextBlock(txtAOSetup2, (data[pos + 1] & 0x02) > 0 ? "1~5V, 2~10V, 4~20㎃" : "0~5V, 0~10V, 0~20㎃");
            UpdateTextBlock(txtAOSetup3, (data[pos + 1] & 0x04) > 0 ? "1~5V, 2~10V, 4~20㎃" : "0~5V, 0~10V, 0~20㎃");
            UpdateTextBlock(txtAOSetup4, (data[pos + 1] & 0x08) > 0 ? "1~5V, 2~10V, 4~20㎃" : "0~5V, 0~10V, 0~20㎃");

            // Animation
            // System On/Off
            pos = Util.CalAddress.mGetConverterAddressPos(207) + 1;
            // The animation is recomputed from the low byte of register 207; pos already points at
            // that byte. Air flow runs when bit 0x01 or 0x02 is set, the evaporator when any of
            // 0x04 to 0x20 is set, cycle 1 on 0x04 or 0x08, and cycle 2 on 0x10 or 0x20. For
            // example, a byte of 0x09 runs air flow, the evaporator, the cycle 1 pipe and the
            // cycle 1 compressor group, but neither solenoid valve.
            if ((data[pos] & 0x01) > 0 || (data[pos] & 0x02) > 0)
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
            // Evaporator On/Off
            if ((data[pos] & 0x04) > 0 || (data[pos] & 0x08) > 0 || (data[pos] & 0x10) > 0 || (data[pos] & 0x20) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);
            // Cycle 1 pipe On/Off
            if ((data[pos] & 0x04) > 0 || (data[pos] & 0x08) > 0)
                UpdateAnimation(ani, "Cycle1Pipe", true);
            else
                UpdateAnimation(ani, "Cycle1Pipe", false);
            // Cycle 2 pipe On/Off
            if ((data[pos] & 0x10) > 0 || (data[pos] & 0x20) > 0)
                UpdateAnimation(ani, "Cycle2Pipe", true);
            else
                UpdateAnimation(ani, "Cycle2Pipe", false);
            // Cycle 1 solenoid valve On/Off
            if((data[pos] & 0x04) > 0)
                UpdateAnimation(ani, "Cycle1SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle1SolenoidValve", false);
            // Cycle 2 solenoid valve On/Off
            if ((data[pos] & 0x10) > 0)
                UpdateAnimation(ani, "Cycle2SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle2SolenoidValve", false);
            // Cycle 1 Compressor On/Off
            if ((data[pos] & 0x08) > 0)
            {
                // The compressor, condenser and condenser fan of a cycle share one bit, so they
                // always start and stop together: 0x08 for cycle 1 and 0x20 for cycle 2.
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
            // Cycle 2 Compressor On/Off
            if ((data[pos] & 0x20) > 0) {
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
            // Humidifier pipe On/Off
            pos = Util.CalAddress.mGetConverterAddressPos(207) + 1;
            // pos is recomputed to the same byte as above, and bit 0x40 runs the Stream element.
            if ((data[pos] & 0x40) > 0) UpdateAnimation(ani, "Stream", true);
            else UpdateAnimation(ani, "Stream", false);
            // Heater On/Off
            pos = Util.CalAddress.mGetConverterAddressPos(208) + 1;
            // The heater element combines two registers: bit 0x01 or 0x02 of register 207's low
            // byte, or bit 0x04 or 0x08 of register 208's low byte. With 207 = 0x00 and 208 =
            // 0x04, the heater runs while the air flow animation stays off.
            if ((data[Util.CalAddress.mGetConverterAddressPos(207) + 1] & 0x01) > 0 || 
                (data[Util.CalAddress.mGetConverterAddressPos(207) + 1] & 0x02) > 0 || 
                (data[pos] & 0x04) > 0 || (data[pos] & 0x08) > 0)
                UpdateAnimation(ani, "Heater", true);
            else
                UpdateAnimation(ani, "Heater", false);
        }

        //=================================================
        //  Setup Setpoints
        //=================================================
        // Temper
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The arguments are title, current text, unit, register, scale, range label, minimum
            // and maximum. Scale 10 pairs with UpdateUI's tenths display for register 0x00FD
            // (253), so a setting of 23.5 matches the raw 235 that UpdateUI decodes.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 0x00FD, 10, Range2Str("-40.0~70.0", "℃"), -40, 70);
        }

        // Humidity
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            // Takes 0 to 100 percent at scale 10 for register 0x00FE (254), the humidity setpoint
            // UpdateUI shows in tenths.
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 0x00FE, 10, Range2Str("0.0~100.0%", "%"), 0, 100);
        }

        // Hot water Control
        private void btnSetupHotWaterControl_Click(object sender, RoutedEventArgs e)
        {
            // Writes register 0x0154 (340), the hot water setpoint that UpdateUI shows in tenths.
            SetupControllerValue(Res2Str("hot_water_control"), txtSetupHotWaterControl.Text, "℃", 0x0154, 10, Range2Str("0.0~100.0", "℃"), -20, 100);
        }

        // Air Blow Mode
        private void btnSetupAirBlowMode_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, Res2Str("manual"));
            values.Add(1, Res2Str("auto"));
            // List dialogs receive the current raw register from recent_data, indexed by the
            // address minus 200 (0x014E = 334 gives index 134), together with codes that must
            // match UpdateUI's decoding of that register.
            SetupControllerListValue(Res2Str("air_blow_mode"), controller.recent_data[134], 0x014E, true, values);
        }

        // Air Blower manual control(Setpoint)
        private void btnSetupAirBlowerManualControl_Click(object sender, RoutedEventArgs e)
        {
            // Uses scale 1, matching UpdateUI's unscaled percent for register 335 (0x014F).
            SetupControllerValue(Res2Str("airblower_manual_control"), txtSetupAirBlowerManualControl.Text, "%", 0x014F, 1, Range2Str("0~100%", "%"), 0, 100);
        }

        // Fan lower limit
        private void btnSetupFanLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // The lower limit's maximum is the current upper limit from register 337
            // (recent_data[137]), so with an upper limit of 80 the dialog allows 0 to 80. The
            // bound comes from the last received data, not from the text field.
            string range = Range2Str(string.Format("0~{0}", controller.recent_data[137]), "%");
            SetupControllerValue(Res2Str("fan_lower_limit"), txtSetupFanLowerLimit.Text, "%", 0x0150, 1, range, 0, controller.recent_data[137]);
        }

        // Fan upper limit
        private void btnSetupFanUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str(string.Format("{0}~100", controller.recent_data[136]), "%");
            // Mirrors the lower-limit handler: the current lower limit in register 336
            // (recent_data[136]) becomes the minimum, so with a lower limit of 30 the dialog
            // allows 30 to 100.
            SetupControllerValue(Res2Str("fan_upper_limit"), txtSetupFanUpperLimit.Text, "%", 0x0151, 1, range, controller.recent_data[136], 100);
        }

        // Cooling deviation
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // The deviation ranges start at 0.1, not 0, so with scale 10 the smallest accepted
            // setting equals a raw tenth of 1.
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupDevCooling.Text, "℃", 0x00FF, 10, Range2Str("0.1~20.0", "℃"), 0.1, 20);
        }

        // Heating deviation
        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupDevHeating.Text, "℃", 0x0100, 10, Range2Str("0.1~20.0", "℃"), 0.1, 20);
        }

        // Humidifi deviation
        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Humidity deviations start at 1.0 instead, and both are written at scale 10 to
            // registers 0x0101 and 0x0102 (257 and 258).
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupDevHumidify.Text, "%", 0x0101, 10, Range2Str("1.0~20.0", "%"), 1.0, 20);
        }

        // Dehumidifi deviation
        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDevDehumidify.Text, "%", 0x0102, 10, Range2Str("1.0~20.0", "%"), 1.0, 20);
        }

        // Hot water Control deviation
        private void btnSetupDevHotWaterControl_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("hot_water_control_dev"), txtSetupDevHotWaterControl.Text, "℃", 0x0155, 10, Range2Str("0.1~20.0", "℃"), 0.1, 20);
        }

        //=================================================
        //  Parameters Setup
        //=================================================
        // Outage Recovery
        private void btnParamSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            // The trailing arguments add a single matched value to the normal range: 0 with the
            // unused label, plus whether register 259 (recent_data[59]) already equals it. That
            // same 0 is the value UpdateUI shows as unused for this register.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtParamSetupOutageRecovery.Text, Res2Str("sec"), 0x0103, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[59] == 0);
        }

        // Stop Delay
        private void btnParamSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtParamSetupStopDelay.Text, Res2Str("sec"), 0x0104, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[60]==0);
        }

        // Cooling Delay
        private void btnParamSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtParamSetupCoolingDelay.Text, Res2Str("sec"), 0x0105, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[61]==0);
        }

        // Heating Delay
        private void btnParamSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtParamSetupHeatingDelay.Text, Res2Str("sec"), 0x0106, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[62]==0);
        }

        // Humidi–Fier Delay
        private void btnParamSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), txtParamSetupHumidDelay.Text, Res2Str("sec"), 0x0107, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[63]==0);
        }

        // Pump Down
        private void btnParamSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtParamSetupPumpDown.Text, Res2Str("sec"), 0x0108, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[64]==0);
        }

        // DeHumi-Fier Stop Temp
        private void btnParamSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            // Writes register 0x0109 (265) at scale 10 over 0.1 to 10.0, with 0 as the unused
            // value, matching UpdateUI's tenths display of that register.
            SetupControllerValue_SingleMatchedValue(Res2Str("dehumi_stop_temper"), txtParamSetupDeHumidStopTemp.Text, "℃", 0x0109, 10, Range2Str("0.1~10.0", "℃"), 0.1, 10, true, 0, Res2Str("unused"), controller.recent_data[65]==0);
        }

        // Air Blower 1
        private void btnParamSetupAirBlower1Use_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));
            // Writes register 0x0156 (342). UpdateUI shows 1 as used and anything else as unused.
            SetupControllerListValue(Res2Str("air_blower1"), controller.recent_data[142], 0x0156, true, values);
        }

        // Air Blower 2
        private void btnParamSetupAirBlower2Use_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("air_blower2"), controller.recent_data[143], 0x0157, true, values);
        }

        //==========================================
        // OS Setup
        //==========================================

        // Cooling Setup
        private void btnOSSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("step1"));
            values.Add(2, Res2Str("step2"));
            values.Add(3, Res2Str("proportion"));
            values.Add(4, "Stand-by");
            // Code 4 carries a literal Stand-by label, the same literal UpdateUI shows for that
            // code.
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[66], 0x010A, true, values);
        }

        // Heating Setup
        private void btnOSSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("step1"));
            values.Add(2, Res2Str("step2"));
            values.Add(3, Res2Str("step3"));
            values.Add(4, Res2Str("step4"));
            values.Add(5, Res2Str("proportion"));
            // Codes 0 to 5 for register 0x010B (267), in the same order UpdateUI decodes.
            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[67], 0x010B, true, values);
        }

        // Humidifi Setup
        private void btnOSSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("step1"));
            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[68], 0x010C, true, values);
        }

        // DeHumidifi Setup
        private void btnOSSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("step1"));
            values.Add(2, Res2Str("step2"));
            values.Add(3, Res2Str("proportion"));
            // Codes 0 to 3 for register 0x010D (269), in the same order UpdateUI decodes.
            SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[69], 0x010D, true, values);
        }

        // Cooling setup(set humi. in cooling mode)
        private void btnOSSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("set_humi_in_cooling"), controller.recent_data[70], 0x010E, true, values);
        }

        // Humidi−Fier Setup
        private void btnOSSetupHumidifierType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("electrode"));
            values.Add(2, Res2Str("heat_type"));
            // Codes 0 to 2 for register 0x010F (271). Choosing 1 (electrode) is also what makes
            // UpdateUI show the humidifier current row.
            SetupControllerListValue(Res2Str("humidifier_type"), controller.recent_data[71], 0x010F, true, values);
        }

        // Humidi−Fier Capacity
        private void btnOSSetupSetupCapacity_Click(object sender, RoutedEventArgs e)
        {
            // ParameterSetupControllerValue takes the same argument order as SetupControllerValue.
            // Here it writes register 0x0111 (273) at scale 1 over 2 to 45.
            ParameterSetupControllerValue(Res2Str("humidifier_capacity"), txtOSSetupSetupCapacity.Text, "㎏/h", 0x0111, 1, Range2Str("2~45", "㎏/h"), 2, 45);
        }

        // Electrode voltage
        private void btnOSSetupSetupVoltage_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, "220V");
            values.Add(1, "380V");
            values.Add(2, "440V");
            values.Add(3, "460V");
            values.Add(4, "480V");
            // The voltage is written as the index 0 to 4, the same codes UpdateUI maps to 220V
            // through 480V.
            SetupControllerListValue(Res2Str("electrode_volt"), controller.recent_data[72], 0x0110, true, values);
        }

        // Drain Count
        private void btnOSSetupDrainCount_Click(object sender, RoutedEventArgs e)
        {
            // Writes register 0x0112 (274) at scale 1 over 7 to 15.
            ParameterSetupControllerValue(Res2Str("drain_count"), txtOSSetupDrainCount.Text, Res2Str("count"), 0x0112, 1, Range2Str("7~15", Res2Str("count")), 7, 15);
        }

        // Hot water Control Condition
        private void btnOSSetupHotWaterControlCondition_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, Res2Str("input"));
            values.Add(1, Res2Str("temper"));
            // Code 0 is input and code 1 is temperature, for register 0x0153 (339).
            SetupControllerListValue(Res2Str("hot_water_control_condition"), controller.recent_data[139], 0x0153, true, values);
        }

        // Hot water Control Mode
        private void btnOSSetupHotWaterControlMode_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, Res2Str("single"));
            values.Add(1, Res2Str("dual"));
            SetupControllerListValue(Res2Str("hot_water_control_mode"), controller.recent_data[138], 0x0152, true, values);
        }

        //==========================================
        // Primary ioModule(AO) Setup
        //==========================================
        private void ChangeAO(string name, ushort address, int recent_value_index, ushort mask)
        {
            // AO range changes are refused while controller.IsRunning is true; a message is shown
            // and nothing is written.
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // recent_data[194] is register 394, the same bit field UpdateUI shows in txtAOSetup1
            // to txtAOSetup4.
            ushort value = (ushort)controller.recent_data[recent_value_index];

            string item1 = @"1~5V, 2~10V, 4~20㎃";
            string item2 = @"0~5V, 0~10V, 0~20㎃";

            string message = string.Empty;
            // A set bit means the offset ranges are active, so the prompt offers the zero-based
            // ones, and the reverse when the bit is clear. For example, with register 394 at
            // 0x0005 and mask 0x0004 (AO3), bBit is true, the prompt offers the zero-based ranges,
            // and SetupBitControl receives false for that bit.
            bool bBit = (value & mask) > 0;
            if (bBit)
                message = string.Format("{0}을 {1}으로 변경하시겠습니까?", name, item2);
            else
                message = string.Format("{0}을 {1}으로 변경하시겠습니까?", name, item1);

            if (MessageBox.Show(message, Res2Str("check"), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // Writes only after Yes. item1 and item2 are passed in the same order as
                // UpdateUI's labels for a set and a clear bit.
                SetupBitControl(name, address, mask, !bBit, item1, item2, true);
            }
        }

        // AO1 Output
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            // All four AO output buttons write the same register 0x018A and differ only in mask,
            // from 0x0001 for AO1 to 0x0008 for AO4.
            ChangeAO("AO1", 0x018A, 194, 0x0001);
        }

        // AO2 Output
        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            ChangeAO("AO2", 0x018A, 194, 0x0002);
        }

        // AO3 Output
        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            ChangeAO("AO3", 0x018A, 194, 0x0004);
        }

        // AO4 Output
        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            ChangeAO("AO4", 0x018A, 194, 0x0008);
        }

        // AO type
        private void AOType(string item_name, int data_index, ushort address)
        {
            // Codes 0 to 7 here must stay aligned with UpdateAOType and the AO_TYPE enum, because
            // UpdateUI decodes the written value with that mapping.
            SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("cooling"));
            values.Add(2, Res2Str("hot_water"));
            values.Add(3, Res2Str("humidify"));
            values.Add(4, Res2Str("dehumi"));
            values.Add(5, Res2Str("air_blow"));
            values.Add(6, Res2Str("heating"));
            values.Add(7, Res2Str("cooling_defrost"));
            SetupControllerListValue(item_name, controller.recent_data[data_index], address, true, values);
        }

        private void btnAOSetup1Type_Click(object sender, RoutedEventArgs e)
        {
            // AO1 to AO4 use the consecutive registers 0x013F to 0x0142 (319 to 322), read back
            // through recent_data[119] to [122].
            AOType("AO1 Type", 119, 0x013F);
        }

        private void btnAOSetup2Type_Click(object sender, RoutedEventArgs e)
        {
            AOType("AO2 Type", 120, 0x0140);
        }

        private void btnAOSetup3Type_Click(object sender, RoutedEventArgs e)
        {
            AOType("AO3 Type", 121, 0x0141);
        }

        private void btnAOSetup4Type_Click(object sender, RoutedEventArgs e)
        {
            AOType("AO4 Type", 122, 0x0142);
        }

        // AO correction
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            // AO corrections are whole percent at scale 1, from -20 to 20, in registers 0x0143 to
            // 0x0146 (323 to 326).
            ParameterSetupControllerValue(Res2Str("ao1_cal"), txtAOSetup1Correction.Text, "%", 0x0143, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao2_cal"), txtAOSetup2Correction.Text, "%", 0x0144, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao3_cal"), txtAOSetup3Correction.Text, "%", 0x0145, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao4_cal"), txtAOSetup4Correction.Text, "%", 0x0146, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        //==========================================
        // IST Setup
        //==========================================
        // Air Blower1
        private void btnISTSetupAirblower1_Click(object sender, RoutedEventArgs e)
        {
            // IST delays accept 1 to 250 seconds, plus the matched value 0 for unused. The
            // recent_data index is the register minus 200, so 0x0115 (277) is checked at
            // recent_data[77].
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("air_blower1"), txtISTSetupAirblower1.Text, Res2Str("sec"), 0x0115, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[77] == 0);
        }

        // Compressor 1
        private void btnISTSetupComp1_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp1"), txtISTSetupComp1.Text, Res2Str("sec"), 0x0117, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[79] == 0);
        }

        // Compressor 2
        private void btnISTSetupComp2_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp2"), txtISTSetupComp2.Text, Res2Str("sec"), 0x0118, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[80] == 0);
        }

        // Heater
        private void btnISTSetupHeater_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("heater"), txtISTSetupHeater.Text, Res2Str("sec"), 0x0119, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[81] == 0);
        }

        // Hot water Control
        private void btnISTSetupHotWaterControl_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("hot_water_control"), txtISTSetupHotWaterControl.Text, Res2Str("sec"), 0x011A, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[82] == 0);
        }

        // WL
        private void btnISTSetupWaterLeakage_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("wl"), txtISTSetupWaterLeakage.Text, Res2Str("sec"), 0x011B, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[83] == 0);
        }

        // Filter DP
        private void btnISTSetupFilterDP_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("filter_dp"), txtISTSetupFilterDP.Text, Res2Str("sec"), 0x011C, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[84] == 0);
        }

        // Haron
        private void btnISTSetupHalon_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("halon"), txtISTSetupHalon.Text, Res2Str("sec"), 0x011D, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[85] == 0);
        }

        // Remote Stop
        private void btnISTSetupRemoteStop_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("remote_stop"), txtISTSetupRemoteStop.Text, Res2Str("sec"), 0x011E, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[86] == 0);
        }

        // Defrost Temperature
        private void btnParamSetupHotGasDefost_Click(object sender, RoutedEventArgs e)
        {
            // The range starts at 0.1, so the matched value 0 stays outside it. The register is
            // 0x018B (395), read back from recent_data[195].
            string range = Range2Str("0.1~100.0", "℃");
            // The unused value is 0, "unused" is recognised when the stored value is 0, and
            // UpdateUI shows 0 as unused.
            SetupControllerValue_SingleMatchedValue("핫가스 설정온도", txtParamSetupHotGasDefost.Text, "℃", 0x018B, 10, range, 0.1, 100, true, 0, Res2Str("unused"), controller.recent_data[195] == 0);
        }

        // Defrost Detect Time
        private void btnParamSetupHotGasDetect_Click(object sender, RoutedEventArgs e)
        {
            // The title and unit are literal Korean strings meaning hot gas detection time and
            // seconds. The dialog covers 1 to 60 at scale 1 for register 0x018C (396).
            ParameterSetupControllerValue("핫가스 감지시간", txtParamSetupHotGasDetect.Text, "초", 0x018C, 1, Range2Str("1~60", "초"), 1, 60);
        }

        //==========================================
        // Alarm Setup
        //==========================================

        // Alarm Low Temperature
        private void btnAlarmSetupLowTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-40.0~80.0", "℃");
            // -401 (-40.1℃) is written to mean "unused". It sits just below the valid range, so
            // it cannot collide with a real setting.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtAlarmSetupLowTemp.Text, "℃", 0x0122, 10, range, -40, 80, true, -401, Res2Str("unused"), controller.recent_data[90]==-401);
        }

        // Alarm High Temperature
        private void btnAlarmSetupHighTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-40.0~80.0", "℃");
            // Shares the -401 unused marker with the low-temperature alarm; the register is 0x0123
            // (291), checked at recent_data[91].
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtAlarmSetupHighTemp.Text, "℃", 0x0123, 10, range, -40, 80, true, -401, Res2Str("unused"), controller.recent_data[91]==-401);
        }

        // Alarm Low Humidity
        private void btnAlarmSetupLowHumi_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.0~100.0", "%");
            // Humidity alarms use -1 as the matched unused value, just below the 0 floor of their
            // range; this one writes register 0x0124 (292).
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtAlarmSetupLowHumi.Text, "%", 0x0124, 10, range, 0, 100, true, -1, Res2Str("unused"), controller.recent_data[92]==-1);
        }

        // Alarm High Humidity
        private void btnAlarmSetupHighHumi_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.0~100.0", "%");
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtAlarmSetupHighHumi.Text, "%", 0x0125, 10, range, 0, 100, true, -1, Res2Str("unused"), controller.recent_data[93]==-1);
        }

        // Sensor Setup
        //==========================================
        // AI1
        private void btnSensorSetupAI1_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));
            // Writes the use flag at 0x0148 (328), which UpdateUI tests for 1 before it reads the
            // temperature in register 217.
            SetupControllerListValue("AI1", controller.recent_data[128], 0x0148, true, values);
        }
        // AI2
        private void btnSensorSetupAI2_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));
            SetupControllerListValue("AI2", controller.recent_data[129], 0x0149, true, values);
        }
        // AI3
        private void btnSensorSetupAI3_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));
            SetupControllerListValue("AI3", controller.recent_data[130], 0x014A, true, values);
        }

        //==========================================
        // Sensor Setup
        //==========================================
        // Temper.
        private void btnSensorSetupTempCal_Click(object sender, RoutedEventArgs e)
        {
            // The sensor offsets at 0x0135 to 0x0137 (309 to 311) accept -20.0 to 20.0 at scale
            // 10, matching UpdateUI's tenths display.
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSensorSetupTempCal.Text, "℃", 0x0135, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        // Humi.
        private void btnSensorSetupHumiCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSensorSetupHumiCal.Text, "%", 0x0136, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        // Current
        private void btnSensorSetupCurrentCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("current_cal"), txtSensorSetupCurrentCal.Text, "A", 0x0137, 10, Range2Str("-20.0~20.0", "A"), -20, 20);
        }

        // AI1
        private void btnSensorSetupAI1Cal_Click(object sender, RoutedEventArgs e)
        {
            // These offsets accept only -9.9 to 9.9 and go to registers 0x0138 to 0x013A (312 to
            // 314).
            ParameterSetupControllerValue(Res2Str("cold_water_temp_cal"), txtSensorSetupAI1Cal.Text, "℃", 0x0138, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        // AI2
        private void btnSensorSetupAI2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("cold_water_in_temp_cal"), txtSensorSetupAI2Cal.Text, "℃", 0x0139, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        // AI3
        private void btnSensorSetupAI3Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("cold_water_out_temp_cal"), txtSensorSetupAI3Cal.Text, "℃", 0x013A, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        // System power
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Shows an error message and returns when no controller is bound, before recent_data
            // is read. Otherwise recent_data[49] is register 249, whose bit 0x0001 is the power
            // state UpdateUI draws on imgPower.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangePowerValue(0x00F9, (ushort)controller.recent_data[49], 0x0001);
        }

        /// <summary>
        /// Maps .NET DayOfWeek to the device's numbering of 1 for Sunday through 7 for Saturday,
        /// which GetDayOfWeek decodes. The default branch only covers values outside the enum's
        /// named members.
        /// </summary>
        private ushort DayOfWeekToU16(System.DayOfWeek dow)
        {
            switch (dow)
            {
                case DayOfWeek.Sunday:return 1;
                case DayOfWeek.Monday:return 2;
                case DayOfWeek.Tuesday:return 3;
                case DayOfWeek.Wednesday:return 4;
                case DayOfWeek.Thursday:return 5;
                case DayOfWeek.Friday:return 6;
                case DayOfWeek.Saturday:return 7;
                default:return 1;
            }
        }

        //==========================================
        // Clock Setup
        //==========================================
        private void btnParamSetupClock_Click(object sender, RoutedEventArgs e)
        {
            // Writes the PC's local time only after the user confirms. DateTime.Now is read once,
            // so all seven fields come from the same instant.
            if(MessageBox.Show(Res2Str("set_control_clock_by_pc_clock"), Res2Str("current_time"), MessageBoxButton.YesNo, MessageBoxImage.Question)==MessageBoxResult.Yes)
            {
                DateTime dt = DateTime.Now;

                // Make frame
                int pos = 0;
                // The frame is 23 bytes: ID, function 0x10, start register 0x00C8 (200), register
                // count 7, byte count, 14 data bytes and 2 CRC bytes, that is 1 + 1 + 2 + 2 + 1 +
                // 14 + 2. Each ushort is stored high byte first, since BitConverter returns the
                // low byte first on a little-endian host.
                byte[] f = new byte[23];
                f[pos] = controller.ID; pos++;
                f[pos] = 0x10; pos++;
                ushort value = 0x00C8;
                byte[] bytes = BitConverter.GetBytes(value);
                f[pos] = bytes[1]; f[pos + 1] = bytes[0]; pos += 2;
                value = 0x0007;
                bytes = BitConverter.GetBytes(value);
                f[pos] = bytes[1]; f[pos + 1] = bytes[0]; pos += 2;
                // The byte count is 0x0E (14). It equals the 14 data bytes in this frame,
                // 7 registers × 2 bytes.
                f[pos] = 0x0E; pos++;
                // Registers 200 to 206 receive hour, minute, second, day, month, year minus 2000
                // and weekday, the order UpdateUI reads them back. For example, 9 minutes is
                // written as the bytes 0x00 0x09.
                value = (ushort)dt.Hour;
                bytes = BitConverter.GetBytes(value);
                f[pos] = bytes[1]; f[pos + 1] = bytes[0]; pos += 2;
                value = (ushort)dt.Minute;
                bytes = BitConverter.GetBytes(value);
                f[pos] = bytes[1]; f[pos + 1] = bytes[0]; pos += 2;
                value = (ushort)dt.Second;
                bytes = BitConverter.GetBytes(value);
                f[pos] = bytes[1]; f[pos + 1] = bytes[0]; pos += 2;
                value = (ushort)dt.Day;
                bytes = BitConverter.GetBytes(value);
                f[pos] = bytes[1]; f[pos + 1] = bytes[0]; pos += 2;
                value = (ushort)dt.Month;
                bytes = BitConverter.GetBytes(value);
                f[pos] = bytes[1]; f[pos + 1] = bytes[0]; pos += 2;
                // The year is stored as an offset from 2000, which reverses the + 2000 in
                // UpdateUI.
                value = (ushort)(dt.Year - 2000);
                bytes = BitConverter.GetBytes(value);
                f[pos] = bytes[1]; f[pos + 1] = bytes[0]; pos += 2;
                value = DayOfWeekToU16(dt.DayOfWeek);
                bytes = BitConverter.GetBytes(value);
                f[pos] = bytes[1]; f[pos + 1] = bytes[0]; pos += 2;

                // Calculate CRC
                ushort crc = Util.CRC.GetCRC16(f, f.Length - 2);
                // The CRC covers the first 21 bytes, everything except its own two slots. pos is
                // 21 at this point, so the CRC fills the last two bytes, again high byte first.
                bytes = BitConverter.GetBytes(crc);
                f[pos] = bytes[1]; f[pos + 1] = bytes[0];

                // The raw frame is sent together with its start register 0x00C8 and a localized
                // success text.
                SetCommandForController(f, f.Length, 0x00C8, Res2Str("changed_current_time"));
            }
        }

        private void imgSetupLampSchedule_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // The dialog's model is filled from recent_data[144] to [193], registers 344 to 393:
            // one use flag, seven per-day step masks, then start values for steps 1 to 3 and
            // finish values for steps 1 to 3, each group ordered Sunday to Saturday.
            SetupWindows.ScheduleWnd_7W_3step_per_day wnd = new SetupWindows.ScheduleWnd_7W_3step_per_day();
            wnd.Owner = XProtocolManager.Instance().Owner;
            wnd.Title = Res2Str("lighting_schedule");
            SetupWindows.Models.ScheduleWnd_7W_3step_per_day_Model model = wnd.GetModel();
            model.Use = controller.recent_data[144] > 0;
            // Each per-day mask uses bit 0x01 for step 1, 0x02 for step 2 and 0x04 for step 3, so
            // a mask of 0x05 enables steps 1 and 3.
            model.UseStep1_Sunday = (controller.recent_data[145] & 0x01)>0;
            model.UseStep2_Sunday = (controller.recent_data[145] & 0x02)>0;
            model.UseStep3_Sunday = (controller.recent_data[145] & 0x04)>0;
            model.UseStep1_Monday = (controller.recent_data[146] & 0x01)>0;
            model.UseStep2_Monday = (controller.recent_data[146] & 0x02)>0;
            model.UseStep3_Monday = (controller.recent_data[146] & 0x04)>0;
            model.UseStep1_Tuesday = (controller.recent_data[147] & 0x01)>0;
            model.UseStep2_Tuesday = (controller.recent_data[147] & 0x02)>0;
            model.UseStep3_Tuesday = (controller.recent_data[147] & 0x04)>0;
            model.UseStep1_Wednesday = (controller.recent_data[148] & 0x01)>0;
            model.UseStep2_Wednesday = (controller.recent_data[148] & 0x02)>0;
            model.UseStep3_Wednesday = (controller.recent_data[148] & 0x04)>0;
            model.UseStep1_Thursday = (controller.recent_data[149] & 0x01)>0;
            model.UseStep2_Thursday = (controller.recent_data[149] & 0x02)>0;
            model.UseStep3_Thursday = (controller.recent_data[149] & 0x04)>0;
            model.UseStep1_Friday = (controller.recent_data[150] & 0x01)>0;
            model.UseStep2_Friday = (controller.recent_data[150] & 0x02)>0;
            model.UseStep3_Friday = (controller.recent_data[150] & 0x04)>0;
            model.UseStep1_Saturday = (controller.recent_data[151] & 0x01) > 0;
            model.UseStep2_Saturday = (controller.recent_data[151] & 0x02) > 0;
            model.UseStep3_Saturday = (controller.recent_data[151] & 0x04) > 0;
            // Start and finish values sit in the high byte of their registers, and >> 8 extracts
            // them: a register of 0x0700 gives 7, and the low byte is discarded.
            model.StartStep1_Sunday = controller.recent_data[152] >> 8;
            model.StartStep1_Monday = controller.recent_data[153] >> 8;
            model.StartStep1_Tuesday = controller.recent_data[154] >> 8;
            model.StartStep1_Wednesday = controller.recent_data[155] >> 8;
            model.StartStep1_Thursday = controller.recent_data[156] >> 8;
            model.StartStep1_Friday = controller.recent_data[157] >> 8;
            model.StartStep1_Saturday = controller.recent_data[158] >> 8;
            model.StartStep2_Sunday = controller.recent_data[159] >> 8;
            model.StartStep2_Monday = controller.recent_data[160] >> 8;
            model.StartStep2_Tuesday = controller.recent_data[161] >> 8;
            model.StartStep2_Wednesday = controller.recent_data[162] >> 8;
            model.StartStep2_Thursday = controller.recent_data[163] >> 8;
            model.StartStep2_Friday = controller.recent_data[164] >> 8;
            model.StartStep2_Saturday = controller.recent_data[165] >> 8;
            model.StartStep3_Sunday = controller.recent_data[166] >> 8;
            model.StartStep3_Monday = controller.recent_data[167] >> 8;
            model.StartStep3_Tuesday = controller.recent_data[168] >> 8;
            model.StartStep3_Wednesday = controller.recent_data[169] >> 8;
            model.StartStep3_Thursday = controller.recent_data[170] >> 8;
            model.StartStep3_Friday = controller.recent_data[171] >> 8;
            model.StartStep3_Saturday = controller.recent_data[172] >> 8;
            model.FinishStep1_Sunday = controller.recent_data[173] >> 8;
            model.FinishStep1_Monday = controller.recent_data[174] >> 8;
            model.FinishStep1_Tuesday = controller.recent_data[175] >> 8;
            model.FinishStep1_Wednesday = controller.recent_data[176] >> 8;
            model.FinishStep1_Thursday = controller.recent_data[177] >> 8;
            model.FinishStep1_Friday = controller.recent_data[178] >> 8;
            model.FinishStep1_Saturday = controller.recent_data[179] >> 8;
            model.FinishStep2_Sunday = controller.recent_data[180] >> 8;
            model.FinishStep2_Monday = controller.recent_data[181] >> 8;
            model.FinishStep2_Tuesday = controller.recent_data[182] >> 8;
            model.FinishStep2_Wednesday = controller.recent_data[183] >> 8;
            model.FinishStep2_Thursday = controller.recent_data[184] >> 8;
            model.FinishStep2_Friday = controller.recent_data[185] >> 8;
            model.FinishStep2_Saturday = controller.recent_data[186] >> 8;
            model.FinishStep3_Sunday = controller.recent_data[187] >> 8;
            model.FinishStep3_Monday = controller.recent_data[188] >> 8;
            model.FinishStep3_Tuesday = controller.recent_data[189] >> 8;
            model.FinishStep3_Wednesday = controller.recent_data[190] >> 8;
            model.FinishStep3_Thursday = controller.recent_data[191] >> 8;
            model.FinishStep3_Friday = controller.recent_data[192] >> 8;
            model.FinishStep3_Saturday = controller.recent_data[193] >> 8;
            // Update runs after every property has been set and before the dialog is shown.
            model.Update();

            // ShowDialog returns a nullable bool, and only true leads to a write. All 50 registers
            // are then rewritten, even if only one setting changed.
            if (wnd.ShowDialog().Value)
            {
                int pos = 0;
                // The frame is 109 bytes: a 7-byte header (ID, 0x10, start 0x0158 = 344, count 50,
                // byte count 0x64 = 100), 100 data bytes for the 50 registers and 2 CRC bytes. The
                // count of 50 is the use flag plus the 49 values in applyValues.
                byte[] f = new byte[109];

                f[pos] = controller.ID; pos++;
                f[pos] = 0x10; pos++;
                ushort value = 0x0158;
                byte[] bytes = BitConverter.GetBytes(value);
                f[pos] = bytes[1]; f[pos + 1] = bytes[0]; pos += 2;
                value = 50;
                bytes = BitConverter.GetBytes(value);
                f[pos] = bytes[1]; f[pos + 1] = bytes[0]; pos += 2;
                f[pos] = 0x64; pos++;
                // The first register, 344, is the overall use flag, written as 1 or 0.
                value = (ushort)(model.Use ? 1 : 0);
                bytes = BitConverter.GetBytes(value);
                f[pos] = bytes[1]; f[pos + 1] = bytes[0]; pos += 2;

                // 49 datum
                ushort[] applyValues = new UInt16[49];
                // applyValues follows the read order exactly: seven masks, then 21 start values,
                // then 21 finish values, since 7 + 21 + 21 = 49. Reordering it without the same
                // change in the read-back block above would mix up days or steps.
                int v_pos = 0;
                if (model.UseStep1_Sunday) applyValues[v_pos] |= 0x0001;
                if (model.UseStep2_Sunday) applyValues[v_pos] |= 0x0002;
                if (model.UseStep3_Sunday) applyValues[v_pos] |= 0x0004;
                v_pos++;
                if (model.UseStep1_Monday) applyValues[v_pos] |= 0x0001;
                if (model.UseStep2_Monday) applyValues[v_pos] |= 0x0002;
                if (model.UseStep3_Monday) applyValues[v_pos] |= 0x0004;
                v_pos++;
                if (model.UseStep1_Tuesday) applyValues[v_pos] |= 0x0001;
                if (model.UseStep2_Tuesday) applyValues[v_pos] |= 0x0002;
                if (model.UseStep3_Tuesday) applyValues[v_pos] |= 0x0004;
                v_pos++;
                if (model.UseStep1_Wednesday) applyValues[v_pos] |= 0x0001;
                if (model.UseStep2_Wednesday) applyValues[v_pos] |= 0x0002;
                if (model.UseStep3_Wednesday) applyValues[v_pos] |= 0x0004;
                v_pos++;
                if (model.UseStep1_Thursday) applyValues[v_pos] |= 0x0001;
                if (model.UseStep2_Thursday) applyValues[v_pos] |= 0x0002;
                if (model.UseStep3_Thursday) applyValues[v_pos] |= 0x0004;
                v_pos++;
                if (model.UseStep1_Friday) applyValues[v_pos] |= 0x0001;
                if (model.UseStep2_Friday) applyValues[v_pos] |= 0x0002;
                if (model.UseStep3_Friday) applyValues[v_pos] |= 0x0004;
                v_pos++;
                if (model.UseStep1_Saturday) applyValues[v_pos] |= 0x0001;
                if (model.UseStep2_Saturday) applyValues[v_pos] |= 0x0002;
                if (model.UseStep3_Saturday) applyValues[v_pos] |= 0x0004;
                v_pos++;
                // Values go back into the high byte with << 8, so 7 becomes 0x0700, the inverse of
                // the >> 8 on read. The cast to ushort drops any bits above 16.
                applyValues[v_pos] = (ushort)(model.StartStep1_Sunday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.StartStep1_Monday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.StartStep1_Tuesday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.StartStep1_Wednesday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.StartStep1_Thursday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.StartStep1_Friday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.StartStep1_Saturday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.StartStep2_Sunday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.StartStep2_Monday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.StartStep2_Tuesday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.StartStep2_Wednesday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.StartStep2_Thursday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.StartStep2_Friday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.StartStep2_Saturday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.StartStep3_Sunday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.StartStep3_Monday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.StartStep3_Tuesday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.StartStep3_Wednesday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.StartStep3_Thursday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.StartStep3_Friday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.StartStep3_Saturday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.FinishStep1_Sunday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.FinishStep1_Monday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.FinishStep1_Tuesday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.FinishStep1_Wednesday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.FinishStep1_Thursday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.FinishStep1_Friday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.FinishStep1_Saturday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.FinishStep2_Sunday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.FinishStep2_Monday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.FinishStep2_Tuesday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.FinishStep2_Wednesday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.FinishStep2_Thursday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.FinishStep2_Friday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.FinishStep2_Saturday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.FinishStep3_Sunday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.FinishStep3_Monday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.FinishStep3_Tuesday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.FinishStep3_Wednesday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.FinishStep3_Thursday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.FinishStep3_Friday<<8);v_pos++;
                applyValues[v_pos] = (ushort)(model.FinishStep3_Saturday<<8);v_pos++;

                // Copy
                for (int i = 0; i < applyValues.Length; i++)
                {
                    // Each value is copied high byte first. After the loop pos is 9 + 98 = 107,
                    // the offset of the CRC.
                    bytes = BitConverter.GetBytes(applyValues[i]);
                    f[pos] = bytes[1];
                    f[pos + 1] = bytes[0];
                    pos += 2;
                }

                // Calculate CRC
                ushort crc = Util.CRC.GetCRC16(f, f.Length - 2);
                // The CRC covers bytes 0 to 106 and fills bytes 107 and 108.
                bytes = BitConverter.GetBytes(crc);
                f[pos] = bytes[1]; f[pos + 1] = bytes[0];

                // The schedule frame is sent with its start register 0x0158 and a localized
                // success text.
                SetCommandForController(f, f.Length, 0x0158, Res2Str("changed_schedule"));
            }
        }

        //==========================================
        // Initialize UI
        //==========================================
        public override void InitializeUI()
        {
            // Stop animation
            RunAnimation(ani, false);

            // init HVAC
            SetHVACState(bdCooing, false);
            SetHVACState(bdHeating, false);
            SetHVACState(bdHumid, false);
            SetHVACState(bdDehumid, false);

            // Set Power button off
            SetImagePowerButton(imgPower, 0, 0);

            // The stop labels are hidden here, but on its next run the timer tick sets their
            // visibility again from bHaronStop and bRemoteStop.
            ShowControl(txtHaronStop, false);
            ShowControl(txtRemoteStop, false);

            // Text fields are set to empty strings, so no value from an earlier frame stays on
            // screen until UpdateUI fills them again.
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupHotWaterControl, "");
            UpdateTextBlock(txtSetupAirBlowMode, "");
            UpdateTextBlock(txtSetupAirBlowerManualControl, "");
            UpdateTextBlock(txtSetupFanLowerLimit, "");
            UpdateTextBlock(txtSetupFanUpperLimit, "");
            UpdateTextBlock(txtSetupDevCooling, "");
            UpdateTextBlock(txtSetupDevHeating, "");
            UpdateTextBlock(txtSetupDevHumidify, "");
            UpdateTextBlock(txtSetupDevDehumidify, "");
            UpdateTextBlock(txtSetupDevHotWaterControl, "");

            UpdateTextBlock(txtParamSetupOutageRecovery, "");
            UpdateTextBlock(txtParamSetupStopDelay, "");
            UpdateTextBlock(txtParamSetupCoolingDelay, "");
            UpdateTextBlock(txtParamSetupHeatingDelay, "");
            UpdateTextBlock(txtParamSetupHumidDelay, "");
            UpdateTextBlock(txtParamSetupPumpDown, "");
            UpdateTextBlock(txtParamSetupDeHumidStopTemp, "");
            UpdateTextBlock(txtParamSetupAirBlower1Use, "");
            UpdateTextBlock(txtParamSetupAirBlower2Use, "");

            UpdateTextBlock(txtOSSetupCoolingStep, "");
            UpdateTextBlock(txtOSSetupHeatingStep, "");
            UpdateTextBlock(txtOSSetupHumidStep, "");
            UpdateTextBlock(txtOSSetupDehumidStep, "");
            UpdateTextBlock(txtOSSetupCoolingHumid, "");
            UpdateTextBlock(txtOSSetupHumidifierType, "");
            UpdateTextBlock(txtOSSetupSetupCapacity, "");
            UpdateTextBlock(txtOSSetupSetupVoltage, "");
            UpdateTextBlock(txtOSSetupDrainCount, "");
            UpdateTextBlock(txtOSSetupHotWaterControlCondition, "");
            UpdateTextBlock(txtOSSetupHotWaterControlMode, "");

            UpdateTextBlock(txtAOSetup1, "");
            UpdateTextBlock(txtAOSetup2, "");
            UpdateTextBlock(txtAOSetup3, "");
            UpdateTextBlock(txtAOSetup4, "");
            UpdateTextBlock(txtAOSetup1Type, "");
            UpdateTextBlock(txtAOSetup2Type, "");
            UpdateTextBlock(txtAOSetup3Type, "");
            UpdateTextBlock(txtAOSetup4Type, "");
            UpdateTextBlock(txtAOSetup1Correction, "");
            UpdateTextBlock(txtAOSetup2Correction, "");
            UpdateTextBlock(txtAOSetup3Correction, "");
            UpdateTextBlock(txtAOSetup4Correction, "");

            UpdateTextBlock(txtISTSetupAirblower1, "");
            UpdateTextBlock(txtISTSetupComp1, "");
            UpdateTextBlock(txtISTSetupComp2, "");
            UpdateTextBlock(txtISTSetupHeater, "");
            UpdateTextBlock(txtISTSetupHotWaterControl, "");
            UpdateTextBlock(txtISTSetupWaterLeakage, "");
            UpdateTextBlock(txtISTSetupFilterDP, "");
            UpdateTextBlock(txtISTSetupHalon, "");
            UpdateTextBlock(txtISTSetupRemoteStop, "");

            UpdateTextBlock(txtAlarmSetupLowTemp, "");
            UpdateTextBlock(txtAlarmSetupHighTemp, "");
            UpdateTextBlock(txtParamSetupHotGasDefost, "");
            UpdateTextBlock(txtParamSetupHotGasDetect, "");
            UpdateTextBlock(txtAlarmSetupLowHumi, "");
            UpdateTextBlock(txtAlarmSetupHighHumi, "");

            UpdateTextBlock(txtSensorSetupAI1, "");
            UpdateTextBlock(txtSensorSetupAI2, "");
            UpdateTextBlock(txtSensorSetupAI3, "");
            UpdateTextBlock(txtSensorSetupTempCal, "");
            UpdateTextBlock(txtSensorSetupHumiCal, "");
            UpdateTextBlock(txtSensorSetupCurrentCal, "");
            UpdateTextBlock(txtSensorSetupAI1Cal, "");
            UpdateTextBlock(txtSensorSetupAI2Cal, "");
            UpdateTextBlock(txtSensorSetupAI3Cal, "");

            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curHumidCurrent, "");

            // Config
            SetLEDForSystem(0, 0x01, imgSystemFan);
            SetLEDForSystem(0, 0x04, imgSystemTestRun);

            // Every LED here receives the value 0, so the value-and-mask bit test is clear for any
            // mask passed.
            SetLEDForSystem(0, 0x08, imgOutputFan1);
            SetLEDForSystem(0, 0x20, imgOutputSV1);
            SetLEDForSystem(0, 0x04, imgOutputComp1);
            SetLEDForSystem(0, 0x08, imgOutputSV2);
            SetLEDForSystem(0, 0x10, imgOutputComp2);
            SetLEDForSystem(0, 0x20, imgOutputRH1);
            SetLEDForSystem(0, 0x40, imgOutputRH2);
            SetLEDForSystem(0, 0x80, imgOutputRH3);
            SetLEDForSystem(0, 0x01, imgOutputRH4);
            SetLEDForSystem(0, 0x20, imgOutputWaterSupply);
            SetLEDForSystem(0, 0x40, imgOutputWaterDrain);
            SetLEDForSystem(0, 0x80, imgOutputHH1);
            SetLEDForSystem(0, 0x01, imgOutputLamp);

            SetLEDForSystem(0, 0x01, imgOutputAlarm);

            // The warning LEDs also receive 0, so their bit tests are clear as well, whatever the
            // mask.
            SetLEDForWarning(0, 0x01, imgWarnFan1);
            SetLEDForWarning(0, 0x20, imgWarnComp1);
            SetLEDForWarning(0, 0x40, imgWarnComp2);
            SetLEDForWarning(0, 0x01, imgWarnTempSensor);
            SetLEDForWarning(0, 0x02, imgWarnHumiSensor);
            SetLEDForWarning(0, 0x04, imgWarnFilterDP);
            SetLEDForWarning(0, 0x08, imgWarnWL);
            SetLEDForWarning(0, 0x40, imgWarnLowTemp);
            SetLEDForWarning(0, 0x80, imgWarnHighTemp);
            SetLEDForWarning(0, 0x01, imgWarnLowHumi);
            SetLEDForWarning(0, 0x02, imgWarnHighHumi);
            SetLEDForWarning(0, 0x08, imgWarnHeater);
            SetLEDForWarning(0, 0x10, imgWarnCurrentSensor);
            SetLEDForWarning(0, 0x20, imgWarnDrainCheck3);
            SetLEDForWarning(0, 0x40, imgWarnHumidifierOvercurrent);
            SetLEDForWarning(0, 0x80, imgWarnWaterSupply);
            SetLEDForWarning(0, 0x01, imgWarnWaterLevelMeterCheck);
            SetLEDForWarning(0, 0x10, imgWarnWaterShortage);
            SetLEDForWarning(0, 0x20, imgWarnAI1Sensor);
            SetLEDForWarning(0, 0x40, imgWarnAI2Sensor);
            SetLEDForWarning(0, 0x01, imgWarnAI3Sensor);
            SetLEDForWarning(0, 0x02, imgWarnAI4Sensor);

            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");
            UpdateTextBlock(txtAO4, "");

            UpdateTextBlock(txtHotWaterTemp, "");
            UpdateTextBlock(txtColdWaterInTemp, "");
            UpdateTextBlock(txtColdWaterOutTemp, "");

            UpdateTextBlock(txtCoolingProp, "");
            UpdateTextBlock(txtHeatingProp, "");
            UpdateTextBlock(txtHumiProp, "");
            UpdateTextBlock(txtDehumiProp, "");
            UpdateTextBlock(txtHotWaterProp, "");
            UpdateTextBlock(txtAirBlowProp, "");

            UpdateTextBlock(txtFan1AccumTime, "");
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtHeating1AccumTime, "");
            UpdateTextBlock(txtHeating2AccumTime, "");
            UpdateTextBlock(txtHeating3AccumTime, "");
            UpdateTextBlock(txtHeating4AccumTime, "");
            UpdateTextBlock(txtHumiAccumTime, "");

            // The contact-type labels are blanked rather than set to N.O., so nothing shows for
            // them until register 275 is read.
            UpdateTextBlock(txtCPFan1, "");
            UpdateTextBlock(txtCPComp1, "");
            UpdateTextBlock(txtCPComp2, "");
            UpdateTextBlock(txtCPHeating, "");
            UpdateTextBlock(txtCPHotWater, "");
            UpdateTextBlock(txtCPWL, "");
            UpdateTextBlock(txtCPFilterDP, "");
            UpdateTextBlock(txtCPHalon, "");
            UpdateTextBlock(txtCPRemote, "");
        }
    }
}
