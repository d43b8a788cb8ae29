/*
 * Renders one climate controller's register block into a WPF detail view, and lets the user change
 * its settings, its clock and a weekly lamp schedule. UpdateUI receives a raw byte buffer and
 * reads registers 200 to 394 through Util.CalAddress. From them it fills text blocks, LEDs,
 * HVAC-state borders and named animation parts, and it records the analog-output types and two
 * stop flags that later steps and the flicker timer read. Click handlers read the controller's
 * cached recent_data, which this file indexes as register address minus 200. They pass the target
 * register, scale and limits to base-class setup dialogs. The clock and schedule handlers instead
 * build Modbus RTU write-multiple-registers frames (function 0x10) by hand and give them to
 * SetCommandForController, while InitializeUI blanks every field.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_AirConDDC530_LampSchedule_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_AirConDDC530_LampSchedule_V100 : BaseDetailView
    {
        /// <summary>
        /// One-second DispatcherTimer created in Init. Its tick makes the two stop labels blink
        /// according to bHaronStop and bRemoteStop, which UpdateUI sets.
        /// </summary>
        DispatcherTimer stopFlickerTimer = null;
        /// <summary>
        /// Set on each UpdateUI from bit 0x10 of the first byte of register 249. While it stays
        /// true, each tick toggles txtHaronStop, which gives a blink cycle of two seconds.
        /// </summary>
        bool bHaronStop = false;
        /// <summary>
        /// Set on each UpdateUI from bit 0x08 of the first byte of register 249. It drives
        /// txtRemoteStop the same way bHaronStop drives txtHaronStop.
        /// </summary>
        bool bRemoteStop = false;

        /// <summary>
        /// Border styles looked up once in Init from the resources HVACStateON and HVACStateOFF.
        /// SetHVACStateCall assigns one of them. If a key is missing, the as-cast yields null and
        /// the border gets a null style.
        /// </summary>
        Style hvacOnStyle = null;
        Style hvacOffStyle = null;

        /// <summary>
        /// Parameterless constructor. It sets no controller and shows no controller name; only Init
        /// runs after the XAML is loaded.
        /// </summary>
        public DV_AirConDDC530_LampSchedule_V100()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Stores the controller that every click handler later reads (recent_data, ID, IsRunning),
        /// and writes its name into the header before Init runs.
        /// </summary>
        public DV_AirConDDC530_LampSchedule_V100(Common.Controller ctrl) : base()
        {
            InitializeComponent();

            controller = ctrl;

            UpdateTextBlock(txtDetailController, ctrl.Name);

            Init();
        }

        /// <summary>
        /// Must run after InitializeComponent, so that this.Resources already holds the XAML styles
        /// and the labels the timer touches exist.
        /// </summary>
        void Init()
        {
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            // The timer is started now and runs while the view is loaded; with both flags false
            // each tick just keeps the labels hidden.
            stopFlickerTimer.Start();
            // The Loaded/Unloaded pair ties the ticking to the view's presence in the visual tree.
            // A view that is reloaded resumes blinking, and an unloaded view stops ticking.
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();
        }

        /// <summary>
        /// Runs on the dispatcher thread, and each flag is handled on its own. A true flag flips
        /// its label between Visible and Hidden. A false flag forces Hidden, so a cleared flag
        /// hides its label within one tick. Hidden rather than Collapsed keeps the label's layout
        /// space, so the neighbouring elements do not shift while it blinks.
        /// </summary>
        void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (bHaronStop)
            {
                if (txtHaronStop.Visibility == Visibility.Visible)
                    txtHaronStop.Visibility = Visibility.Hidden;
                else
                    txtHaronStop.Visibility = Visibility.Visible;
            }
            else
            {
                txtHaronStop.Visibility = Visibility.Hidden;
            }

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
        /// Shows or hides a grid row by setting its height. When called on the row's own thread the
        /// change is applied at once; otherwise it is queued to the row's dispatcher with
        /// BeginInvoke.
        /// </summary>
        delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);
        private void ShowTHCurrentInCurValuesPanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(ShowTHCurrentInCurValuesPanelCall), rdef, bShow);
        }
        /// <summary>
        /// A height of 45 shows the row and 0 hides it. The row stays in the grid's definitions
        /// either way, so later rows keep their indexes.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanelCall(RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }

        /// <summary>
        /// Always queues through BeginInvoke, even when already on the UI thread. The style change
        /// therefore lands after the caller returns, in the order the calls were queued.
        /// </summary>
        delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }
        /// <summary>
        /// Chooses between the two styles cached in Init; true selects the ON style.
        /// </summary>
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }

        /// <summary>
        /// The numeric values match the raw values 0 to 7 of registers 319–322 and the list keys
        /// offered in AOType. This switch, those keys and the labels in UpdateAOType must stay in
        /// step.
        /// </summary>
        enum AO_TYPE : int
        {
            UNUSED = 0,
            COOLING = 1,
            HOT_WATER = 2,
            HUMI = 3,
            DEHUMI = 4,
            AIRBLOW = 5,
            HEATING = 6,
            COOLING_DEHUMI = 7
        }

        /// <summary>
        /// One entry for each analog output, AO1 to AO4. UpdateUI refills it at the start of each
        /// refresh, and the Count checks read it to decide whether each proportional reading is
        /// shown.
        /// </summary>
        AO_TYPE[] ao_type = new AO_TYPE[4];

        /// <summary>
        /// Writes the type label and records the type at ao_index (0–3). An out-of-range value
        /// shows the literal "unknown" and is stored as UNUSED, so it enables no proportional
        /// reading. Example: a value of 3 shows the humidify label and stores HUMI.
        /// </summary>
        void UpdateAOType(TextBlock txt, ushort value, int ao_index)
        {
            switch (value)
            {
                case 0: UpdateTextBlock(txt, Res2Str("unused")); ao_type[ao_index] = AO_TYPE.UNUSED; break;
                case 1: UpdateTextBlock(txt, Res2Str("cooling")); ao_type[ao_index] = AO_TYPE.COOLING; break;
                case 2: UpdateTextBlock(txt, Res2Str("hot_water")); ao_type[ao_index] = AO_TYPE.HOT_WATER; break;
                case 3: UpdateTextBlock(txt, Res2Str("humidify")); ao_type[ao_index] = AO_TYPE.HUMI; break;
                case 4: UpdateTextBlock(txt, Res2Str("dehumi")); ao_type[ao_index] = AO_TYPE.DEHUMI; break;
                case 5: UpdateTextBlock(txt, Res2Str("air_blow")); ao_type[ao_index] = AO_TYPE.AIRBLOW; break;
                case 6: UpdateTextBlock(txt, Res2Str("heating")); ao_type[ao_index] = AO_TYPE.HEATING; break;
                case 7: UpdateTextBlock(txt, Res2Str("cooling_defrost")); ao_type[ao_index] = AO_TYPE.COOLING_DEHUMI; break;
                default: UpdateTextBlock(txt, "unknown"); ao_type[ao_index] = AO_TYPE.UNUSED; break;
            }
        }

        /// <summary>
        /// Maps 1 to Sunday through 7 to Saturday, the inverse of DayOfWeekToU16. A value of 0 or
        /// above 7 gives the literal "unknown".
        /// </summary>
        string GetDayOfWeek(int value)
        {
            switch (value)
            {
                case 1: return Res2Str("sunday");
                case 2: return Res2Str("monday");
                case 3: return Res2Str("tuesday");
                case 4: return Res2Str("wednesday");
                case 5: return Res2Str("thursday");
                case 6: return Res2Str("friday");
                case 7: return Res2Str("saturday");
                default: return "unknown";
            }
        }

        /// <summary>
        /// Refreshes the whole view from one buffer. A null or empty buffer returns without
        /// touching the display. Otherwise the reads go up to register 394, and no length check is
        /// made here. One order matters: the AO types must be read before the four proportional
        /// readings that depend on them.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            short value;
            ushort svalue;
            string sv = string.Empty;
            int index;
            int index2;


            // 시계
            sv = string.Format("{0}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}({6})",
                Util.CalAddress.mGetConverterAddrToUInt16(data, 205) + 2000,
                Util.CalAddress.mGetConverterAddrToUInt16(data, 204),
                Util.CalAddress.mGetConverterAddrToUInt16(data, 203),
                Util.CalAddress.mGetConverterAddrToUInt16(data, 200),
                Util.CalAddress.mGetConverterAddrToUInt16(data, 201),
                Util.CalAddress.mGetConverterAddrToUInt16(data, 202),
                GetDayOfWeek(Util.CalAddress.mGetConverterAddrToUInt16(data, 206)));
            // The clock text comes from registers 200–206: the year register plus 2000, then month
            // and day, then hour, minute and second padded to two digits, then the weekday name.
            // For example, hour 9, minute 5 and second 0 give "09:05:00".
            UpdateTextBlock(txtClock, sv);


            // Every entry is also overwritten by the four UpdateAOType calls below, including
            // their default case. After this block, ao_type reflects only the current buffer.
            for (int i = 0; i < ao_type.Length; i++)
            {
                ao_type[i] = AO_TYPE.UNUSED;
            }
            // Registers 319–322 hold the AO1–AO4 types. The last argument is the AO number minus
            // one, the slot in ao_type.
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 319);
            UpdateAOType(txtAOSetup1Type, svalue, 0);
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 320);
            UpdateAOType(txtAOSetup2Type, svalue, 1);
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 321);
            UpdateAOType(txtAOSetup3Type, svalue, 2);
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 322);
            UpdateAOType(txtAOSetup4Type, svalue, 3);
                

            // 출력 LED
            index = Util.CalAddress.mGetConverterAddressPos(207);
            // Register 207: bits 0x01 to 0x80 of its second byte (index + 1) drive the Fan1, Fan2,
            // SV1, Comp1, SV2, Comp2, HH1 and Alarm LEDs. The same byte drives the fan and
            // refrigerant animations at the end of this method.
            SetLEDForSystem(data[index + 1], 0x01, imgOutputFan1);
            SetLEDForSystem(data[index + 1], 0x02, imgOutputFan2);
            SetLEDForSystem(data[index + 1], 0x04, imgOutputSV1);
            SetLEDForSystem(data[index + 1], 0x08, imgOutputComp1);
            SetLEDForSystem(data[index + 1], 0x10, imgOutputSV2);
            SetLEDForSystem(data[index + 1], 0x20, imgOutputComp2);
            SetLEDForSystem(data[index + 1], 0x40, imgOutputHH1);
            SetLEDForSystem(data[index + 1], 0x80, imgOutputAlarm);
            

            // Register 208: bits 0x01–0x40 of its second byte drive RH1–RH4, the lamp, water
            // supply and drain. The RH bits 0x01–0x08 also drive the Heater animation at the end.
            index = Util.CalAddress.mGetConverterAddressPos(208);
            SetLEDForSystem(data[index + 1], 0x01, imgOutputRH1);
            SetLEDForSystem(data[index + 1], 0x02, imgOutputRH2);
            SetLEDForSystem(data[index + 1], 0x04, imgOutputRH3);
            SetLEDForSystem(data[index + 1], 0x08, imgOutputRH4);
            SetLEDForSystem(data[index + 1], 0x10, imgOutputLamp);
            SetLEDForSystem(data[index + 1], 0x20, imgOutputWaterSupply);
            SetLEDForSystem(data[index + 1], 0x40, imgOutputWaterDrain);

            // 현재 온도
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 211);
            // Signed register scaled by 0.1 and shown with one decimal. For example, 235 shows
            // "23.5℃" and -15 shows "-1.5℃". Humidity in register 212 uses the same scaling.
            sv = string.Format("{0:F1}℃", (double)value * 0.1);
            UpdateTextBlock(curTemper, sv);
            // 현재 습도
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 212);
            sv = string.Format("{0:F1}%", (double)value * 0.1);
            UpdateTextBlock(curHumid, sv);


            // Registers 213–216 are shown as whole unsigned percentages, with no scaling.
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 213);
            sv = string.Format("{0}%", svalue);
            UpdateTextBlock(txtAO1, sv);
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 214);
            sv = string.Format("{0}%", svalue);
            UpdateTextBlock(txtAO2, sv);
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 215);
            sv = string.Format("{0}%", svalue);
            UpdateTextBlock(txtAO3, sv);
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
            sv = string.Format("{0}%", svalue);
            UpdateTextBlock(txtAO4, sv);


            // AI1
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 328);
            // Only a value of exactly 1 in registers 328–330 counts as used. Any other value shows
            // unused and a dash instead of the matching reading from register 217, 218 or 219.
            if (svalue == 1)
            {
                UpdateTextBlock(txtSensorSetupAI1, Res2Str("used"));
                value = Util.CalAddress.mGetConverterAddrToInt16(data, 217);
                sv = string.Format("{0:F1}℃", (double)value * 0.1);
                UpdateTextBlock(txtHotWaterTemp, sv);
            }
            else
            {
                UpdateTextBlock(txtSensorSetupAI1, Res2Str("unused"));
                UpdateTextBlock(txtHotWaterTemp, "-");
            }

            // AI2
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 329);
            // AI2 follows the AI1 rule, with register 329 as the switch and register 218 as the
            // reading.
            if (svalue == 1)
            {
                UpdateTextBlock(txtSensorSetupAI2, Res2Str("used"));
                value = Util.CalAddress.mGetConverterAddrToInt16(data, 218);
                sv = string.Format("{0:F1}℃", (double)value * 0.1);
                UpdateTextBlock(txtColdWaterInTemp, sv);
            }
            else
            {
                UpdateTextBlock(txtSensorSetupAI2, Res2Str("unused"));
                UpdateTextBlock(txtColdWaterInTemp, "-");
            }

            // AI3
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 330);
            // AI3 follows the same rule, with register 330 as the switch and register 219 as the
            // reading.
            if (svalue == 1)
            {
                UpdateTextBlock(txtSensorSetupAI3, Res2Str("used"));
                value = Util.CalAddress.mGetConverterAddrToInt16(data, 219);
                sv = string.Format("{0:F1}℃", (double)value * 0.1);
                UpdateTextBlock(txtColdWaterOutTemp, sv);
            }
            else
            {
                UpdateTextBlock(txtSensorSetupAI3, Res2Str("unused"));
                UpdateTextBlock(txtColdWaterOutTemp, "-");
            }

            // 냉각비례
            int nUsed = ao_type.Count(x => x == AO_TYPE.COOLING);
            // The cooling proportion (register 223) appears only when at least one AO is typed
            // COOLING. Example: AO2 type 1 and the others 0 give nUsed 1, so register 223 is shown
            // as a percentage. With no cooling AO it shows "-".
            if (nUsed > 0)
            {
                svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 223);
                sv = string.Format("{0}%", svalue);
                UpdateTextBlock(txtCoolingProp, sv);
            }
            else
                UpdateTextBlock(txtCoolingProp, "-");

            // 온수비례
            nUsed = ao_type.Count(x => x == AO_TYPE.HOT_WATER);
            // Register 224 is shown only when some AO is typed HOT_WATER (2).
            if(nUsed > 0)
            {
                svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 224);
                sv = string.Format("{0}%", svalue);
                UpdateTextBlock(txtHotWaterProp, sv);
            }
            else
                UpdateTextBlock(txtHotWaterProp, "-");

            // 가습비례
            nUsed = ao_type.Count(x => x == AO_TYPE.HUMI);
            // Register 225 is shown only when some AO is typed HUMI (3).
            if (nUsed > 0)
            {
                svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 225);
                sv = string.Format("{0}%", svalue);
                UpdateTextBlock(txtHumiProp, sv);
            }
            else
                UpdateTextBlock(txtHumiProp, "-");

            // 제습비례
            nUsed = ao_type.Count(x => x == AO_TYPE.DEHUMI);
            // Register 226 is shown only when some AO is typed DEHUMI (4).
            if (nUsed > 0)
            {
                svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 226);
                sv = string.Format("{0}%", svalue);
                UpdateTextBlock(txtDehumiProp, sv);
            }
            else
                UpdateTextBlock(txtDehumiProp, "-");
            
            // 가습기 검출 전류
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 271);
            // Register 271 is the humidifier type that is also decoded further down, where a value
            // of 1 is labelled electrode. Only that value shows register 227, scaled by 0.1, in
            // amperes and opens the row to 45. Any other type closes the row and leaves
            // curHumidCurrent's old text in place.
            if (svalue == 1)
            {
                value = Util.CalAddress.mGetConverterAddrToInt16(data, 227);
                sv = string.Format("{0:F1}A", (double)value * 0.1);
                UpdateTextBlock(curHumidCurrent, sv);

                ShowTHCurrentInCurValuesPanel(HumidCurrentInCurValuesPanel, true);
            }
            else
                ShowTHCurrentInCurValuesPanel(HumidCurrentInCurValuesPanel, false);

            // Delay Time
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 229);   // AirBlower1 Delay Time
            // Register 229 wins when it is positive; otherwise register 230 is used when positive;
            // otherwise the text is emptied. Example: 229 = 0 and 230 = 15 show "15" followed by
            // the seconds label. Negative values are treated like zero.
            if (value > 0)
            {
                sv = string.Format("{0}{1}", value, Res2Str("sec"));
                UpdateTextBlock(txtDelayTime, sv);
            }
            else
            {
                value = Util.CalAddress.mGetConverterAddrToInt16(data, 230);   // AirBlower2 Delay Time
                if (value > 0)
                {
                    sv = string.Format("{0}{1}", value, Res2Str("sec"));
                    UpdateTextBlock(txtDelayTime, sv);
                }
                else
                {
                    UpdateTextBlock(txtDelayTime, "");
                }
            }

            // 송풍제어출력
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 231);
            // Registers 231 and 232 are shown on every refresh, unlike 223–226, which depend on
            // the AO types.
            sv = string.Format("{0}%", svalue);
            UpdateTextBlock(txtAirBlowProp, sv);

            // 난방제어출력
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 232);
            sv = string.Format("{0}%", svalue);
            UpdateTextBlock(txtHeatingProp, sv);


            // Run/Stop
            index = Util.CalAddress.mGetConverterAddressPos(249);
            // Register 249's second byte feeds the power image, compared against
            // HVAC_RunningState.RUNNING, and its bits 0x04–0x20 drive the four state borders. Bit
            // 0x40 drives the test-run LED. In the first byte, bit 0x02 drives the system fan LED.
            SetImagePowerButton(imgPower, data[index + 1], (int)HVAC_RunningState.RUNNING);
            SetLEDForSystem(data[index], 0x02, imgSystemFan);

            // Each border gets its ON or OFF style through a queued dispatcher call, so all four
            // change after this method returns.
            if ((data[index + 1] & 0x04) > 0)   SetHVACState(bdCooing, true);
            else                                SetHVACState(bdCooing, false);
            if ((data[index + 1] & 0x08) > 0)   SetHVACState(bdHeating, true);
            else                                SetHVACState(bdHeating, false);
            if ((data[index + 1] & 0x10) > 0)   SetHVACState(bdHumid, true);
            else                                SetHVACState(bdHumid, false);
            if ((data[index + 1] & 0x20) > 0)   SetHVACState(bdDehumid, true);
            else                                SetHVACState(bdDehumid, false);
            SetLEDForSystem(data[index + 1], 0x40, imgSystemTestRun);

            // These flags are only stored here. The flicker timer picks them up on its next tick,
            // so a label starts or stops blinking up to one second later.
            bRemoteStop = (data[index] & 0x08) > 0;
            bHaronStop = (data[index] & 0x10) > 0;


            // 경고 LED
            index = Util.CalAddress.mGetConverterAddressPos(250);
            // Register 250's second byte carries eight warning bits, Fan1 to WL.
            SetLEDForWarning(data[index + 1], 0x01, imgWarnFan1);
            SetLEDForWarning(data[index + 1], 0x02, imgWarnFan2);
            SetLEDForWarning(data[index + 1], 0x04, imgWarnComp1);
            SetLEDForWarning(data[index + 1], 0x08, imgWarnComp2);
            SetLEDForWarning(data[index + 1], 0x10, imgWarnTempSensor);
            SetLEDForWarning(data[index + 1], 0x20, imgWarnHumiSensor);
            SetLEDForWarning(data[index + 1], 0x40, imgWarnFilterDP);
            SetLEDForWarning(data[index + 1], 0x80, imgWarnWL);


            // The first byte of register 250 uses only bits 0x01–0x08, for the low and high
            // temperature and humidity warnings.
            SetLEDForWarning(data[index + 0], 0x01, imgWarnLowTemp);
            SetLEDForWarning(data[index + 0], 0x02, imgWarnHighTemp);
            SetLEDForWarning(data[index + 0], 0x04, imgWarnLowHumi);
            SetLEDForWarning(data[index + 0], 0x08, imgWarnHighHumi);

            // Register 251's second byte carries eight warnings, from heater to the AI1 sensor.
            index = Util.CalAddress.mGetConverterAddressPos(251);
            SetLEDForWarning(data[index + 1], 0x01, imgWarnHeater);
            SetLEDForWarning(data[index + 1], 0x02, imgWarnCurrentSensor);
            SetLEDForWarning(data[index + 1], 0x04, imgWarnDrainCheck3);
            SetLEDForWarning(data[index + 1], 0x08, imgWarnHumidifierOvercurrent);
            SetLEDForWarning(data[index + 1], 0x10, imgWarnWaterSupply);
            SetLEDForWarning(data[index + 1], 0x20, imgWarnWaterLevelMeterCheck);
            SetLEDForWarning(data[index + 1], 0x40, imgWarnWaterShortage);
            SetLEDForWarning(data[index + 1], 0x80, imgWarnAI1Sensor);

            // The first byte of register 251 uses bits 0x01–0x04, for the AI2 to AI4 sensor
            // warnings.
            SetLEDForWarning(data[index + 0], 0x01, imgWarnAI2Sensor);
            SetLEDForWarning(data[index + 0], 0x02, imgWarnAI3Sensor);
            SetLEDForWarning(data[index + 0], 0x04, imgWarnAI4Sensor);

            // 설정 온도
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 253);
            // Setpoint registers 253 and 254 are scaled by 0.1. Their click handlers pass scale
            // 10, the matching factor.
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", (double)value * 0.1));
            // 설정 습도
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 254);
            UpdateTextBlock(txtSetupHumid, string.Format("{0:F1}%", (double)value * 0.1));

            // 냉각편차
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            // Deviation registers 255–258 use the same 0.1 scaling, and their dialogs also pass
            // scale 10.
            UpdateTextBlock(txtSetupDevCooling, string.Format("{0:F1}℃", (double)value * 0.1));
            // 난방편차
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            UpdateTextBlock(txtSetupDevHeating, string.Format("{0:F1}℃", (double)value * 0.1));
            // 가습편차
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 257);
            UpdateTextBlock(txtSetupDevHumidify, string.Format("{0:F1}%", (double)value * 0.1));
            // 제습편차
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 258);
            UpdateTextBlock(txtSetupDevDehumidify, string.Format("{0:F1}%", (double)value * 0.1));

            //정전복귀
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 259);
            // Time parameters 259–264 share one rule: 0 shows the unused label, and any other
            // value is shown in seconds. Their dialogs treat 0 as the unused marker and limit
            // other entries to 1–250.
            if (svalue == 0) UpdateTextBlock(txtParamSetupOutageRecovery, Res2Str("unused"));
            else UpdateTextBlock(txtParamSetupOutageRecovery, string.Format("{0}{1}", svalue, Res2Str("sec")));

            //정지지연
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 260);
            if (svalue == 0) UpdateTextBlock(txtParamSetupStopDelay, Res2Str("unused"));
            else UpdateTextBlock(txtParamSetupStopDelay, string.Format("{0}{1}", svalue, Res2Str("sec")));

            //냉각지연
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 261);
            if (svalue == 0) UpdateTextBlock(txtParamSetupCoolingDelay, Res2Str("unused"));
            else UpdateTextBlock(txtParamSetupCoolingDelay, string.Format("{0}{1}", svalue, Res2Str("sec")));

            //난방지연
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 262);
            if (svalue == 0) UpdateTextBlock(txtParamSetupHeatingDelay, Res2Str("unused"));
            else UpdateTextBlock(txtParamSetupHeatingDelay, string.Format("{0}{1}", svalue, Res2Str("sec")));

            //가습지연
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 263);
            if (svalue == 0) UpdateTextBlock(txtParamSetupHumidDelay, Res2Str("unused"));
            else UpdateTextBlock(txtParamSetupHumidDelay, string.Format("{0}{1}", svalue, Res2Str("sec")));

            //펌프다운
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 264);
            if (svalue == 0) UpdateTextBlock(txtParamSetupPumpDown, Res2Str("unused"));
            else UpdateTextBlock(txtParamSetupPumpDown, string.Format("{0}{1}", svalue, Res2Str("sec")));

            //제습정지온도(19)
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 265);
            // Unsigned register 265 is scaled by 0.1, with 0 meaning unused. For example, 35 shows
            // "3.5℃".
            if (svalue == 0) UpdateTextBlock(txtParamSetupDeHumidStopTemp, Res2Str("unused"));
            else UpdateTextBlock(txtParamSetupDeHumidStopTemp, string.Format("{0:F1}℃", (double)svalue * 0.1));

            // 냉각단계사용(20)
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 266);
            // The step selections in registers 266–270 are shown through switches whose cases
            // match the list items in the matching btnOSSetup handlers. Any other value shows
            // "unknown". Case 4 here uses a literal label rather than a resource, as its dialog
            // does.
            switch (value)
            {
                case 0:
                    UpdateTextBlock(txtOSSetupCoolingStep, Res2Str("unused")); break;
                case 1:
                    UpdateTextBlock(txtOSSetupCoolingStep, Res2Str("step1")); break;
                case 2:
                    UpdateTextBlock(txtOSSetupCoolingStep, Res2Str("step2")); break;
                case 3:
                    UpdateTextBlock(txtOSSetupCoolingStep, Res2Str("proportion")); break;
                case 4:
                    UpdateTextBlock(txtOSSetupCoolingStep, "Stand-by"); break;
                default:
                    UpdateTextBlock(txtOSSetupCoolingStep, "unknown"); break;
            }

            // 난방단계선택(21)
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 267);
            // Heating step, register 267: values 0 to 5, with 5 meaning proportional.
            switch (value)
            {
                case 0:
                    UpdateTextBlock(txtOSSetupHeatingStep, Res2Str("unused")); break;
                case 1:
                    UpdateTextBlock(txtOSSetupHeatingStep, Res2Str("step1")); break;
                case 2:
                    UpdateTextBlock(txtOSSetupHeatingStep, Res2Str("step2")); break;
                case 3:
                    UpdateTextBlock(txtOSSetupHeatingStep, Res2Str("step3")); break;
                case 4:
                    UpdateTextBlock(txtOSSetupHeatingStep, Res2Str("step4")); break;
                case 5:
                    UpdateTextBlock(txtOSSetupHeatingStep, Res2Str("proportion")); break;
                default:
                    UpdateTextBlock(txtOSSetupHeatingStep, "unknown"); break;
            }

            // 가습단계선택(22)
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 268);
            switch (value)
            {
                case 0:
                    UpdateTextBlock(txtOSSetupHumidStep, Res2Str("unused")); break;
                case 1:
                    UpdateTextBlock(txtOSSetupHumidStep, Res2Str("step")); break;
                default:
                    UpdateTextBlock(txtOSSetupHumidStep, "unknown"); break;
            }

            // 제습단계선택(23)
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 269);
            // Dehumidify step, register 269: values 0 to 3, with 3 meaning proportional.
            switch (value)
            {
                case 0:
                    UpdateTextBlock(txtOSSetupDehumidStep, Res2Str("unused")); break;
                case 1:
                    UpdateTextBlock(txtOSSetupDehumidStep, Res2Str("step1")); break;
                case 2:
                    UpdateTextBlock(txtOSSetupDehumidStep, Res2Str("step2")); break;
                case 3:
                    UpdateTextBlock(txtOSSetupDehumidStep, Res2Str("proportion")); break;
                default:
                    UpdateTextBlock(txtOSSetupDehumidStep, "unknown"); break;
            }

            // 냉각시가습선정(24)
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 270);
            switch (value)
            {
                case 0:
                    UpdateTextBlock(txtOSSetupCoolingHumid, Res2Str("unused")); break;
                case 1:
                    UpdateTextBlock(txtOSSetupCoolingHumid, Res2Str("used")); break;
                default:
                    UpdateTextBlock(txtOSSetupCoolingHumid, "unknown"); break;
            }

            // 가습기형식(25)
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 271);
            // The same register 271 that decided above whether the humidifier current row is
            // shown.
            switch (value)
            {
                case 0:
                    UpdateTextBlock(txtOSSetupHumidifierType, Res2Str("unused")); break;
                case 1:
                    UpdateTextBlock(txtOSSetupHumidifierType, Res2Str("electrode")); break;
                case 2:
                    UpdateTextBlock(txtOSSetupHumidifierType, Res2Str("heat_type")); break;
                default:
                    UpdateTextBlock(txtOSSetupHumidifierType, "unknown"); break;
            }

            // 전압선정(26)
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 272);
            // Register 272: values 0 to 4 map to the 220 V to 480 V labels, the same keys offered
            // by btnOSSetupSetupVoltage.
            switch (value)
            {
                case 0:
                    UpdateTextBlock(txtOSSetupSetupVoltage, "220V"); break;
                case 1:
                    UpdateTextBlock(txtOSSetupSetupVoltage, "380V"); break;
                case 2:
                    UpdateTextBlock(txtOSSetupSetupVoltage, "440V"); break;
                case 3:
                    UpdateTextBlock(txtOSSetupSetupVoltage, "460V"); break;
                case 4:
                    UpdateTextBlock(txtOSSetupSetupVoltage, "480V"); break;
                default:
                    UpdateTextBlock(txtOSSetupSetupVoltage, "unknown"); break;
            }

            // 가습용량(27)
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 273);
            // Registers 273 and 274 are shown unscaled, matching the scale 1 passed by their
            // dialogs.
            UpdateTextBlock(txtOSSetupSetupCapacity, string.Format("{0}㎏/h", svalue));

            // 배수실시회수(28)
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 274);
            UpdateTextBlock(txtOSSetupDrainCount, string.Format("{0}{1}", svalue, Res2Str("count")));

            // 접점
            // Fan1(35)
            index = Util.CalAddress.mGetConverterAddressPos(275);
            // Register 275 holds the contact types: a set bit shows "N.C." and a clear bit "N.O.".
            // Bits 0x01–0x80 of the second byte cover Fan1 to FilterDP. Bits 0x01 and 0x02 of the
            // first byte cover Halon and Remote.
            UpdateTextBlock(txtCPFan1, (data[index + 1] & 0x01) > 0 ? "N.C." : "N.O.");
            // Fan2(35)
            UpdateTextBlock(txtCPFan2, (data[index + 1] & 0x02) > 0 ? "N.C." : "N.O.");
            // Comp1(35)
            UpdateTextBlock(txtCPComp1, (data[index + 1] & 0x04) > 0 ? "N.C." : "N.O.");
            // Comp2(35)
            UpdateTextBlock(txtCPComp2, (data[index + 1] & 0x08) > 0 ? "N.C." : "N.O.");
            // Heating(35)
            UpdateTextBlock(txtCPHeating, (data[index + 1] & 0x10) > 0 ? "N.C." : "N.O.");
            // HotWater(35)
            UpdateTextBlock(txtCPHotWater, (data[index + 1] & 0x20) > 0 ? "N.C." : "N.O.");
            // WL(35)
            UpdateTextBlock(txtCPWL, (data[index + 1] & 0x40) > 0 ? "N.C." : "N.O.");
            // FilterDP(35)
            UpdateTextBlock(txtCPFilterDP, (data[index + 1] & 0x80) > 0 ? "N.C." : "N.O.");
            // Halon(36)
            UpdateTextBlock(txtCPHalon, (data[index + 0] & 0x01) > 0 ? "N.C." : "N.O.");
            // Remote(36)
            UpdateTextBlock(txtCPRemote, (data[index + 0] & 0x02) > 0 ? "N.C." : "N.O.");

            // 동작지연시간
            // Airblower1(37)
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 277);
            // Registers 277–286 follow the zero-means-unused rule of 259–264. Each register
            // matches the address passed by the btnISTSetup handler for the same field.
            if (svalue == 0) UpdateTextBlock(txtISTSetupAirblower1, Res2Str("unused"));
            else UpdateTextBlock(txtISTSetupAirblower1, string.Format("{0}{1}", svalue, Res2Str("sec")));
            // Airblower2(38)
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 278);
            if (svalue == 0) UpdateTextBlock(txtISTSetupAirblower2, Res2Str("unused"));
            else UpdateTextBlock(txtISTSetupAirblower2, string.Format("{0}{1}", svalue, Res2Str("sec")));
            // Comp1(39)
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 279);
            if (svalue == 0) UpdateTextBlock(txtISTSetupComp1, Res2Str("unused"));
            else UpdateTextBlock(txtISTSetupComp1, string.Format("{0}{1}", svalue, Res2Str("sec")));
            // Comp2(40)
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 280);
            if (svalue == 0) UpdateTextBlock(txtISTSetupComp2, Res2Str("unused"));
            else UpdateTextBlock(txtISTSetupComp2, string.Format("{0}{1}", svalue, Res2Str("sec")));
            // Heater(41)
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 281);
            if (svalue == 0) UpdateTextBlock(txtISTSetupHeater, Res2Str("unused"));
            else UpdateTextBlock(txtISTSetupHeater, string.Format("{0}{1}", svalue, Res2Str("sec")));
            // HotWater(42)
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 282);
            if (svalue == 0) UpdateTextBlock(txtISTSetupHotWaterControl, Res2Str("unused"));
            else UpdateTextBlock(txtISTSetupHotWaterControl, string.Format("{0}{1}", svalue, Res2Str("sec")));
            // WL(43)
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 283);
            if (svalue == 0) UpdateTextBlock(txtISTSetupWaterLeakage, Res2Str("unused"));
            else UpdateTextBlock(txtISTSetupWaterLeakage, string.Format("{0}{1}", svalue, Res2Str("sec")));
            // FilterDP(44)
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 284);
            if (svalue == 0) UpdateTextBlock(txtISTSetupFilterDP, Res2Str("unused"));
            else UpdateTextBlock(txtISTSetupFilterDP, string.Format("{0}{1}", svalue, Res2Str("sec")));
            // Halon(45)
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 285);
            if (svalue == 0) UpdateTextBlock(txtISTSetupHalon, Res2Str("unused"));
            else UpdateTextBlock(txtISTSetupHalon, string.Format("{0}{1}", svalue, Res2Str("sec")));
            // Remote(46)
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 286);
            if (svalue == 0) UpdateTextBlock(txtISTSetupRemoteStop, Res2Str("unused"));
            else UpdateTextBlock(txtISTSetupRemoteStop, string.Format("{0}{1}", svalue, Res2Str("sec")));

            // 경고 온도
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 290);
            // -401 is the "unused" marker and is what the dialog writes as is for unused, one
            // step below the -40.0 lower limit.
            if (value == -401) UpdateTextBlock(txtAlarmSetupLowTemp, Res2Str("unused"));
            else UpdateTextBlock(txtAlarmSetupLowTemp, string.Format("{0:F1}℃", (double)value * 0.1));
            // 경고 고온
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 291);
            // Register 291 uses the same -401 marker as the low temperature alarm above.
            if (value == -401) UpdateTextBlock(txtAlarmSetupHighTemp, Res2Str("unused"));
            else UpdateTextBlock(txtAlarmSetupHighTemp, string.Format("{0:F1}℃", (double)value * 0.1));
            // 경고 습도
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 292);
            // -1 is the humidity "unused" marker, written as is for unused, one step
            // below 0.0.
            if (value == -1) UpdateTextBlock(txtAlarmSetupLowHumi, Res2Str("unused"));
            else UpdateTextBlock(txtAlarmSetupLowHumi, string.Format("{0:F1}%", (double)value * 0.1));
            // 경고 고습
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 293);
            // Register 293 uses the same -1 marker as the low humidity alarm above.
            if (value == -1) UpdateTextBlock(txtAlarmSetupHighHumi, Res2Str("unused"));
            else UpdateTextBlock(txtAlarmSetupHighHumi, string.Format("{0:F1}%", (double)value * 0.1));

            // 누적 운전 시간
            // Fan1(59)
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 294);
            // Registers 294–302 hold accumulated run times. They are unsigned and shown raw with
            // the hours label, so the display tops out at 65535.
            UpdateTextBlock(txtFan1AccumTime, string.Format("{0}{1}", svalue, Res2Str("hours")));
            // Fan2(60)
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 295);
            UpdateTextBlock(txtFan2AccumTime, string.Format("{0}{1}", svalue, Res2Str("hours")));
            // Comp1(61)
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 296);
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", svalue, Res2Str("hours")));
            // Comp2(62)
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 297);
            UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", svalue, Res2Str("hours")));
            // Heating1(63)
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 298);
            UpdateTextBlock(txtHeating1AccumTime, string.Format("{0}{1}", svalue, Res2Str("hours")));
            // Heating2(64)
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 299);
            UpdateTextBlock(txtHeating2AccumTime, string.Format("{0}{1}", svalue, Res2Str("hours")));
            // Heating3(65)
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 300);
            UpdateTextBlock(txtHeating3AccumTime, string.Format("{0}{1}", svalue, Res2Str("hours")));
            // Heating4(66)
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 301);
            UpdateTextBlock(txtHeating4AccumTime, string.Format("{0}{1}", svalue, Res2Str("hours")));
            // Humidifier(67)
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 302);
            UpdateTextBlock(txtHumiAccumTime, string.Format("{0}{1}", svalue, Res2Str("hours")));

            // 보정수정
            // 온도
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 309);
            // Calibration registers 309–311 are signed and scaled by 0.1, and their dialogs pass
            // scale 10 with limits of ±20.
            UpdateTextBlock(txtSensorSetupTempCal, string.Format("{0:F1}℃", (double)value * 0.1));
            // 습도
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 310);
            UpdateTextBlock(txtSensorSetupHumiCal, string.Format("{0:F1}%", (double)value * 0.1));
            // 검출전류
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 311);
            UpdateTextBlock(txtSensorSetupCurrentCal, string.Format("{0:F1}A", (double)value * 0.1));
            // AI1
            value = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 312);
            // Registers 312–314 are read through the SByte helper and then scaled by 0.1. Their
            // dialogs limit entries to -9.9 to 9.9 with scale 10.
            UpdateTextBlock(txtSensorSetupAI1Cal, string.Format("{0:F1}℃", (double)value * 0.1));
            // AI2
            value = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 313);
            UpdateTextBlock(txtSensorSetupAI2Cal, string.Format("{0:F1}℃", (double)value * 0.1));
            // AI3
            value = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 314);
            UpdateTextBlock(txtSensorSetupAI3Cal, string.Format("{0:F1}℃", (double)value * 0.1));

            //보정수정 AO(47~50)
            value = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 323);
            // AO corrections 323–326 use the same SByte helper but are shown as whole percentages.
            // Their dialogs allow -20 to 20 with scale 1.
            UpdateTextBlock(txtAOSetup1Correction, string.Format("{0}%", value));
            value = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 324);
            UpdateTextBlock(txtAOSetup2Correction, string.Format("{0}%", value));
            value = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 325);
            UpdateTextBlock(txtAOSetup3Correction, string.Format("{0}%", value));
            value = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 326);
            UpdateTextBlock(txtAOSetup4Correction, string.Format("{0}%", value));
            
            // 송풍기 제어(53)
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 334);
            // Register 334: 0 (manual) hides both fan-limit buttons and 1 (auto) shows them. Any
            // other value shows "unknown" and leaves the buttons as they were.
            switch (svalue)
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
                    UpdateTextBlock(txtSetupAirBlowMode, "unknown"); break;
            }

            // 송풍기 수동제어(54)
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 335);
            // Registers 335–337 are signed and shown as whole percentages, with no scaling.
            UpdateTextBlock(txtSetupAirBlowerManualControl, string.Format("{0}%", value));
            // 송풍하한리밋(55)
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 336);
            UpdateTextBlock(txtSetupFanLowerLimit, string.Format("{0}%", value));
            // 송풍상한리밋(56)
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 337);
            UpdateTextBlock(txtSetupFanUpperLimit, string.Format("{0}%", value));

            // 온수제어방법(57)
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 338);
            // Registers 338 and 339 are two-choice switches whose keys match the list dialogs in
            // btnOSSetupHotWaterControlMode and btnOSSetupHotWaterControlCondition.
            switch (svalue)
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

            // 온수제어조건사용(58)
            svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 339);
            switch (svalue)
            {
                case 0:
                    UpdateTextBlock(txtOSSetupHotWaterControlCondition, Res2Str("input")); break;
                case 1:
                    UpdateTextBlock(txtOSSetupHotWaterControlCondition, Res2Str("temper")); break;
                default:
                    UpdateTextBlock(txtOSSetupHotWaterControlCondition, "unknown"); break;
            }

            // 온수제어온도(59)
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 340);
            // Registers 340 and 341 are scaled by 0.1, and their dialogs pass scale 10.
            UpdateTextBlock(txtSetupHotWaterControl, string.Format("{0:F1}℃", (double)value * 0.1));

            // 온수제어편차(60)
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 341);
            UpdateTextBlock(txtSetupDevHotWaterControl, string.Format("{0:F1}℃", (double)value * 0.1));

            // 송풍기사용유무(61, 62)
            for (int i = 0; i < 2; ++i)
            {
                // On the pass with i = 0 the loop reads register 342 and fills the AirBlower1
                // text; on i = 1 it reads 343 and fills AirBlower2. Only a value of 1 counts as
                // used.
                svalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 342 + i);
                if (svalue == 1)
                    UpdateTextBlock(i == 0 ? txtParamSetupAirBlower1Use : txtParamSetupAirBlower2Use, Res2Str("used"));
                else
                    UpdateTextBlock(i == 0 ? txtParamSetupAirBlower1Use : txtParamSetupAirBlower2Use, Res2Str("unused"));
            }

            // 아날로그 출력(49)
            index = Util.CalAddress.mGetConverterAddressPos(394);
            // Bits 0x01–0x08 of register 394's second byte select the range label for AO1–AO4. A
            // set bit shows the offset ranges. ChangeAO toggles these same bits.
            UpdateTextBlock(txtAOSetup1, (data[index + 1] & 0x01) > 0 ? "1~5V, 2~10V, 4~20㎃" : "0~5V, 0~10V, 0~20㎃");
            UpdateTextBlock(txtAOSetup2, (data[index + 1] & 0x02) > 0 ? "1~5V, 2~10V, 4~20㎃" : "0~5V, 0~10V, 0~20㎃");
            UpdateTextBlock(txtAOSetup3, (data[index + 1] & 0x04) > 0 ? "1~5V, 2~10V, 4~20㎃" : "0~5V, 0~10V, 0~20㎃");
            UpdateTextBlock(txtAOSetup4, (data[index + 1] & 0x08) > 0 ? "1~5V, 2~10V, 4~20㎃" : "0~5V, 0~10V, 0~20㎃");


            // 최종 아니메
            index = Util.CalAddress.mGetConverterAddressPos(207);
            // The animation block reuses register 207's output byte. Example: the byte 0x09 has
            // fan bit 0x01, so the blower, exhaust and intake run. It also has bit 0x08, which
            // runs the evaporator, Cycle1Pipe and the Cycle1 compressor, condenser and fan. Bit
            // 0x04 is clear, so Cycle1SolenoidValve stops, and every Cycle2 part stops.
            index2 = index + 1;


            // 송풍기 1,2
            if ((data[index2] & 0x01) > 0 || (data[index2] & 0x02) > 0)
            {
                // Either fan bit (0x01 or 0x02) starts all three airflow parts together.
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


            // CycleA 증발기            
            if ((data[index2] & 0x04) > 0 || (data[index2] & 0x08) > 0 || (data[index2] & 0x010) > 0 || (data[index2] & 0x020) > 0)
            {
                // The evaporator runs when any of the SV1, Comp1, SV2 or Comp2 bits (0x04–0x20) is
                // set.
                UpdateAnimation(ani, "Evaporator", true);
            }
            else
            {
                UpdateAnimation(ani, "Evaporator", false);
            }

            // CycleA 냉매회로
            if ((data[index2] & 0x04) > 0 || (data[index2] & 0x08) > 0)
            {
                // Cycle1Pipe runs on SV1 (0x04) or Comp1 (0x08).
                UpdateAnimation(ani, "Cycle1Pipe", true);
            }
            else
            {
                UpdateAnimation(ani, "Cycle1Pipe", false);
            }

            // CycleB 냉매회로
            if ((data[index2] & 0x010) > 0 || (data[index2] & 0x020) > 0)
            {
                // Cycle2Pipe runs on SV2 (0x10) or Comp2 (0x20).
                UpdateAnimation(ani, "Cycle2Pipe", true);
            }
            else
            {
                UpdateAnimation(ani, "Cycle2Pipe", false);
            }

            // CycleA 전자밸브
            if ((data[index2] & 0x04) > 0)
            {
                // The Cycle1 solenoid valve follows only the SV1 bit, 0x04.
                UpdateAnimation(ani, "Cycle1SolenoidValve", true);
            }
            else
            {
                UpdateAnimation(ani, "Cycle1SolenoidValve", false);
            }

            // CycleB 전자밸브
            if ((data[index2] & 0x010) > 0)
            {
                // The Cycle2 solenoid valve follows only the SV2 bit, 0x10.
                UpdateAnimation(ani, "Cycle2SolenoidValve", true);
            }
            else
            {
                UpdateAnimation(ani, "Cycle2SolenoidValve", false);
            }

            // CycleA 압축기, 응축기, 응축팬
            if ((data[index2] & 0x08) > 0)
            {
                // The Cycle1 compressor, condenser and condenser fan all follow the Comp1 bit,
                // 0x08.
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

            // CycleB 압축기, 응축기, 응축팬
            if ((data[index2] & 0x20) > 0)
            {
                // The Cycle2 parts all follow the Comp2 bit, 0x20.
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

            // 유로
            if ((data[0] & 0x40) > 0)
            {
                // Tests bit 0x40 of the buffer's first byte directly, not a byte located through
                // mGetConverterAddressPos.
                UpdateAnimation(ani, "Stream", true);
            }
            else
            {
                UpdateAnimation(ani, "Stream", false);
            }

            // Heater
            index = Util.CalAddress.mGetConverterAddressPos(208);
            // Switches the animation source to register 208's second byte.
            index2 = index + 1;

            // The heater runs when any of RH1–RH4 (bits 0x01–0x08) is set.
            if ((data[index2] & 0x01) > 0 || (data[index2] & 0x02) > 0 || (data[index2] & 0x04) > 0 || (data[index2] & 0x08) > 0)
            {
                UpdateAnimation(ani, "Heater", true);
            }
            else
            {
                UpdateAnimation(ani, "Heater", false);
            }
        }

        /// <summary>
        /// Setup dialogs take a title, the current text, a unit, the target register, a scale, a
        /// range label, and a minimum and maximum. The scale of 10 here matches the 0.1 scaling
        /// UpdateUI uses for register 253.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 253, 10, Range2Str("-40.0~70.0", "℃"), -40.0, 70.0);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 254, 10, Range2Str("0.0~100.0%", "%"), 0, 100);
        }

        private void btnSetupHotWaterControl_Click(object sender, RoutedEventArgs e)
        {
            // Register 340 is displayed with 0.1 scaling, which matches the scale 10 passed here.
            SetupControllerValue(Res2Str("hot_water_control"), txtSetupHotWaterControl.Text, "℃", 340, 10, Range2Str("0.0~100.0", "℃"), -20, 100);
        }

        /// <summary>
        /// List dialogs take the cached current value and a set of keyed items. recent_data[134] is
        /// register 334, and keys 0 and 1 match the cases UpdateUI decodes for that register.
        /// </summary>
        private void btnSetupAirBlowMode_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            SetupControllerListValue(Res2Str("air_blow_mode"), controller.recent_data[134], 334, true, items);  // 53
        }

        private void btnSetupAirBlowerManualControl_Click(object sender, RoutedEventArgs e)
        {
            // Register 335 is a whole percentage, so the scale is 1.
            SetupControllerValue(Res2Str("airblower_manual_control"), txtSetupAirBlowerManualControl.Text, "%", 335, 1, Range2Str("0~100%", "%"), 0, 100);
        }

        /// <summary>
        /// The lower limit's maximum is the cached upper limit (recent_data[137], register 337),
        /// and the upper limit's minimum is the cached lower limit (recent_data[136], register
        /// 336). Example: lower 20 and upper 80 give a lower-limit range of 0~80 and an upper-limit
        /// range of 20~100. Both bounds come from the last reading, not from the text blocks.
        /// </summary>
        private void btnSetupFanLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str(string.Format("0~{0}", controller.recent_data[137]), "%");
            SetupControllerValue(Res2Str("fan_lower_limit"), txtSetupFanLowerLimit.Text, "%", 336, 1, sRange, 0, (double)controller.recent_data[137]);    
        }

        private void btnSetupFanUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str(string.Format("{0}~100", controller.recent_data[136]), "%");
            SetupControllerValue(Res2Str("fan_upper_limit"), txtSetupFanUpperLimit.Text, "%", 337, 1, sRange, (double)controller.recent_data[136], 100);      
        }

        /// <summary>
        /// All four deviations and the hot-water deviation allow 0.1 to 20 with scale 10, matching
        /// the 0.1 display scaling.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupDevCooling.Text, "℃", 255, 10, Range2Str("0.1~20.0", "℃"), 0.1, 20);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupDevHeating.Text, "℃", 256, 10, Range2Str("0.1~20.0", "℃"), 0.1, 20);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupDevHumidify.Text, "%", 257, 10, Range2Str("0.1~20.0", "%"), 0.1, 20);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDevDehumidify.Text, "%", 258, 10, Range2Str("0.1~20.0", "%"), 0.1, 20);
        }

        private void btnSetupDevHotWaterControl_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("hot_water_control_dev"), txtSetupDevHotWaterControl.Text, "℃", 341, 10, Range2Str("0.1~20.0", "℃"), 0.1, 20);
        }

        /// <summary>
        /// Passes 0 as the special value, labelled unused, with a normal range of 1–250 seconds.
        /// The last argument is true when the cached register 259 (recent_data[59]) holds 0, which
        /// is when UpdateUI shows it as unused.
        /// </summary>
        private void btnParamSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtParamSetupOutageRecovery.Text, Res2Str("sec"), 259, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[59] == 0);
        }

        private void btnParamSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtParamSetupStopDelay.Text, Res2Str("sec"), 260, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[60] == 0);
        }

        private void btnParamSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtParamSetupCoolingDelay.Text, Res2Str("sec"), 261, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[61] == 0);
        }

        private void btnParamSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtParamSetupHeatingDelay.Text, Res2Str("sec"), 262, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[62] == 0);
        }

        private void btnParamSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), txtParamSetupHumidDelay.Text, Res2Str("sec"), 263, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[63] == 0);
        }

        private void btnParamSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtParamSetupPumpDown.Text, Res2Str("sec"), 264, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[64] == 0);
        }

        private void btnParamSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            // Register 265 is scaled by 0.1, so the range is 0.1–10.0 with scale 10, and 0 again
            // stands for unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("dehumi_stop_temper"), txtParamSetupDeHumidStopTemp.Text, "℃", 265, 10, Range2Str("0.1~10.0", "℃"), 0.1, 10, true, 0, Res2Str("unused"), controller.recent_data[65] == 0);
        }

        /// <summary>
        /// The blower-use registers 342 and 343 take 0 or 1, and UpdateUI shows only 1 as used.
        /// </summary>
        private void btnParamSetupAirBlower1Use_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("air_blower1"), controller.recent_data[142], 342, true, items);    // 61
        }

        private void btnParamSetupAirBlower2Use_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("air_blower2"), controller.recent_data[143], 343, true, items);    // 62
        }

        /// <summary>
        /// The keys here must match UpdateUI's switch on register 266 so a chosen value reads back
        /// with the same label, including the literal "Stand-by" at 4.
        /// </summary>
        private void btnOSSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("proportion"));
            items.Add(4, "Stand-by");
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[66], 266, true, items);
        }

        private void btnOSSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));
            items.Add(5, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[67], 267, true, items);
        }

        private void btnOSSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[68], 268, true, items);
        }

        private void btnOSSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[69], 269, true, items);
        }

        private void btnOSSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("set_humi_in_cooling"), controller.recent_data[70], 270, true, items);
        }

        /// <summary>
        /// Keys 0 to 2 match the decode of register 271. Choosing 1 also makes UpdateUI open the
        /// humidifier current row.
        /// </summary>
        private void btnOSSetupHumidifierType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("electrode"));
            items.Add(2, Res2Str("heat_type"));
            SetupControllerListValue(Res2Str("humidifier_type"), controller.recent_data[71], 271, true, items);
        }

        /// <summary>
        /// Uses the ParameterSetupControllerValue variant with scale 1 and a range of 2 to 45.
        /// </summary>
        private void btnOSSetupSetupCapacity_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("humidifier_capacity"), txtOSSetupSetupCapacity.Text, "㎏/h", 273, 1, Range2Str("2~45", "㎏/h"), 2, 45);
        }

        /// <summary>
        /// Keys 0 to 4 map to the same voltage labels that UpdateUI shows for register 272.
        /// </summary>
        private void btnOSSetupSetupVoltage_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, "220V");
            items.Add(1, "380V");
            items.Add(2, "440V");
            items.Add(3, "460V");
            items.Add(4, "480V");
            SetupControllerListValue(Res2Str("electrode_volt"), controller.recent_data[72], 272, true, items);
        }

        private void btnOSSetupDrainCount_Click(object sender, RoutedEventArgs e)
        {
            // Drain count, register 274: whole numbers from 7 to 15.
            ParameterSetupControllerValue(Res2Str("drain_count"), txtOSSetupDrainCount.Text, Res2Str("count"), 274, 1, Range2Str("7~15", Res2Str("count")), 7, 15);
        }

        private void btnOSSetupHotWaterControlCondition_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("input"));
            items.Add(1, Res2Str("temper"));
            SetupControllerListValue(Res2Str("hot_water_control_condition"), controller.recent_data[139], 339, true, items);    // 58
        }

        private void btnOSSetupHotWaterControlMode_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("single"));
            items.Add(1, Res2Str("dual"));
            SetupControllerListValue(Res2Str("hot_water_control_mode"), controller.recent_data[138], 338, true, items);
        }

        /// <summary>
        /// Flips one analog-output range bit in register 394. It refuses while controller.IsRunning
        /// by showing a message and returning, so nothing is sent. It reads the cached word and
        /// tests the mask, where a set bit means the offset range (sA) is current. It then asks
        /// whether to switch to the other range and, on Yes, passes !b to SetupBitControl. Example:
        /// mask 0x0002 and cached value 0x0003 give b true, so the dialog offers sB and the bit is
        /// written clear.
        /// </summary>
        void ChangeAO(string name, ushort address, int recent_value_index, ushort mask)
        {
            if (controller.IsRunning)
            {
                System.Windows.MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            ushort value = (ushort)controller.recent_data[recent_value_index];
            string sA = "1~5V, 2~10V, 4~20㎃";
            string sB = "0~5V, 0~10V, 0~20㎃";

            string r = string.Empty;

            bool b = (value & mask) > 0;
            if (b) r = string.Format("{0}을 {1}으로 변경하시겠습니까?", name, sB);
            else r = string.Format("{0}을 {1}으로 변경하시겠습니까?", name, sA);

            if (MessageBox.Show(r, Res2Str("check"), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                SetupBitControl(name, address, mask, !b, sA, sB, true);
            }
        }

        /// <summary>
        /// The masks 0x0001–0x0008 are the same bits UpdateUI reads for txtAOSetup1–4. All four
        /// outputs share register 394, cached at recent_data[194].
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            ChangeAO("AO1", 394, 194, 0x0001);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            ChangeAO("AO2", 394, 194, 0x0002);
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            ChangeAO("AO3", 394, 194, 0x0004);
        }
        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            ChangeAO("AO4", 394, 194, 0x0008);
        }

        /// <summary>
        /// Offers keys 0–7, in the order of the AO_TYPE values and the UpdateAOType labels.
        /// data_index is the register address minus 200.
        /// </summary>
        void AOType(string item_name, int data_index, ushort address)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cooling"));
            items.Add(2, Res2Str("hot_water"));
            items.Add(3, Res2Str("humidify"));
            items.Add(4, Res2Str("dehumi"));
            items.Add(5, Res2Str("air_blow"));
            items.Add(6, Res2Str("heating"));
            items.Add(7, Res2Str("cooling_defrost"));
            SetupControllerListValue(item_name, controller.recent_data[data_index], address, true, items);
        }

        /// <summary>
        /// AO1 uses register 319, cached at index 119. The other three buttons step both numbers by
        /// one.
        /// </summary>
        private void btnAOSetup1Type_Click(object sender, RoutedEventArgs e)
        {
            AOType("AO1 Type", 119, 319);
        }

        private void btnAOSetup2Type_Click(object sender, RoutedEventArgs e)
        {
            AOType("AO2 Type", 120, 320);
        }

        private void btnAOSetup3Type_Click(object sender, RoutedEventArgs e)
        {
            AOType("AO3 Type", 121, 321);
        }

        private void btnAOSetup4Type_Click(object sender, RoutedEventArgs e)
        {
            AOType("AO4 Type", 122, 322);
        }

        /// <summary>
        /// The AO corrections are written unscaled (scale 1) within -20 to 20, matching the
        /// whole-percent display of registers 323–326.
        /// </summary>
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao1_cal"), txtAOSetup1Correction.Text, "%", 323, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao2_cal"), txtAOSetup2Correction.Text, "%", 324, 1, Range2Str("-20~20", "%"), -20, 20); 
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao3_cal"), txtAOSetup3Correction.Text, "%", 325, 1, Range2Str("-20~20", "%"), -20, 20);   
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao4_cal"), txtAOSetup4Correction.Text, "%", 326, 1, Range2Str("-20~20", "%"), -20, 20);   
        }

        /// <summary>
        /// Input delays 277–286 follow the same pattern as 259–264: 0 means unused and other values
        /// lie in 1–250 seconds. The last argument checks the cached register at address minus 200.
        /// </summary>
        private void btnISTSetupAirblower1_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("air_blower1"), txtISTSetupAirblower1.Text, Res2Str("sec"), 277, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[77] == 0);
        }

        private void btnISTSetupAirblower2_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("air_blower2"), txtISTSetupAirblower2.Text, Res2Str("sec"), 278, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[78] == 0);  
        }

        private void btnISTSetupComp1_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp1"), txtISTSetupComp1.Text, Res2Str("sec"), 279, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[79] == 0);    
        }

        private void btnISTSetupComp2_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp2"), txtISTSetupComp2.Text, Res2Str("sec"), 280, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[80] == 0);     
        }

        private void btnISTSetupHeater_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("heater"), txtISTSetupHeater.Text, Res2Str("sec"), 281, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[81] == 0);     
        }

        private void btnISTSetupHotWaterControl_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("hot_water_control"), txtISTSetupHotWaterControl.Text, Res2Str("sec"), 282, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[82] == 0);   
        }

        private void btnISTSetupWaterLeakage_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("wl"), txtISTSetupWaterLeakage.Text, Res2Str("sec"), 283, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[83] == 0);
        }

        private void btnISTSetupFilterDP_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("filter_dp"), txtISTSetupFilterDP.Text, Res2Str("sec"), 284, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[84] == 0);
        }

        private void btnISTSetupHalon_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("halon"), txtISTSetupHalon.Text, Res2Str("sec"), 285, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[85] == 0);
        }

        private void btnISTSetupRemoteStop_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("remote_stop"), txtISTSetupRemoteStop.Text, Res2Str("sec"), 286, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[86] == 0);
        }

        /// <summary>
        /// Both temperature alarms use the range -40.0 to 80.0 and scale 10. The last argument is
        /// true when the cached register already equals the marker.
        /// </summary>
        private void btnAlarmSetupLowTemp_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("-40.0~80.0", "℃");
            // -401 is written as is, the marker that UpdateUI shows as unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtAlarmSetupLowTemp.Text, "℃", 290, 10, sRange, -40, 80, true, -401, Res2Str("unused"), controller.recent_data[90] == -401);
        }

        private void btnAlarmSetupHighTemp_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("-40.0~80.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtAlarmSetupHighTemp.Text, "℃", 291, 10, sRange, -40, 80, true, -401, Res2Str("unused"), controller.recent_data[91] == -401);
        }

        /// <summary>
        /// Both humidity alarms use 0.0 to 100.0 with scale 10. The last argument is true when the
        /// cached register equals -1.
        /// </summary>
        private void btnAlarmSetupLowHumi_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("0.0~100.0", "%");
            // -1 is written as is, the marker that UpdateUI shows as unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtAlarmSetupLowHumi.Text, "%", 292, 10, sRange, 0, 100, true, -1, Res2Str("unused"), controller.recent_data[92] == -1);
        }

        private void btnAlarmSetupHighHumi_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("0.0~100.0", "%");
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtAlarmSetupHighHumi.Text, "%", 293, 10, sRange, 0, 100, true, -1, Res2Str("unused"), controller.recent_data[93] == -1);
        }

        /// <summary>
        /// AI use registers 328–330 take the keys 0 and 1, and UpdateUI shows a reading only for 1.
        /// </summary>
        private void btnSensorSetupAI1_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue("AI1", controller.recent_data[128], 328, true, items);      // 49 
        }

        private void btnSensorSetupAI2_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue("AI2", controller.recent_data[129], 329, true, items);  
        }

        private void btnSensorSetupAI3_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue("AI3", controller.recent_data[130], 330, true, items);
        }

        /// <summary>
        /// The temperature, humidity and current calibrations use ±20 with scale 10, matching the
        /// 0.1 display scaling of registers 309–311.
        /// </summary>
        private void btnSensorSetupTempCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSensorSetupTempCal.Text, "℃", 309, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSensorSetupHumiCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSensorSetupHumiCal.Text, "%", 310, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSensorSetupCurrentCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("current_cal"), txtSensorSetupCurrentCal.Text, "A", 311, 10, Range2Str("-20.0~20.0", "A"), -20, 20);
        }

        /// <summary>
        /// The AI calibrations use ±9.9 with scale 10 for registers 312–314.
        /// </summary>
        private void btnSensorSetupAI1Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("cold_water_temp_cal"), txtSensorSetupAI1Cal.Text, "℃", 312, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSensorSetupAI2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("cold_water_in_temp_cal"), txtSensorSetupAI2Cal.Text, "℃", 313, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSensorSetupAI3Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("cold_water_out_temp_cal"), txtSensorSetupAI3Cal.Text, "℃", 314, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        /// <summary>
        /// With no controller it shows an error and sends nothing. Otherwise it passes register
        /// 249, its cached value recent_data[49] and 1 to SetupChangePowerValue.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                SetupChangePowerValue(249, (UInt16)controller.recent_data[49], (UInt16)1);
        }

        /// <summary>
        /// Maps Sunday to 1 through Saturday to 7, the same numbering GetDayOfWeek decodes from
        /// register 206.
        /// </summary>
        private ushort DayOfWeekToU16(DayOfWeek dow)
        {
            switch(dow)
            {
                case DayOfWeek.Sunday: return 1;
                case DayOfWeek.Monday: return 2;
                case DayOfWeek.Tuesday: return 3;
                case DayOfWeek.Wednesday: return 4;
                case DayOfWeek.Thursday: return 5;
                case DayOfWeek.Friday: return 6;
                case DayOfWeek.Saturday: return 7;
                // Not reached for any defined DayOfWeek value.
                default: return 1;
            }
        }

        /// <summary>
        /// Runs only after the user confirms. The frame is: unit ID, function 0x10, start address
        /// 200, register count 7, byte count 14, seven registers and a CRC. That is 7 + 14 + 2 = 23
        /// bytes. The register order (hour, minute, second, day, month, year minus 2000, weekday)
        /// matches registers 200–206 as UpdateUI reads them.
        /// </summary>
        private void btnParamSetupClock_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show(Res2Str("set_control_clock_by_pc_clock"), Res2Str("current_time"), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // The time is read once, so all seven fields come from the same instant.
                DateTime now = DateTime.Now;

                int p = 0;

                byte[] bytes = new byte[23];
                // The first byte is the controller's unit ID and the second is the Modbus function
                // code for writing multiple registers.
                bytes[p++] = controller.ID;
                bytes[p++] = 0x10;

                ushort mAddress = 200;
                byte[] addBytes = BitConverter.GetBytes(mAddress);
                // BitConverter.GetBytes uses host byte order. Writing index 1 before index 0 puts
                // the high byte first on a little-endian host, which is the register byte order
                // Modbus uses.
                bytes[p++] = addBytes[1];
                bytes[p] = addBytes[0];
                ++p;

                ushort mRegCount = 7;
                byte[] regCntBytes = BitConverter.GetBytes(mRegCount);
                bytes[p++] = regCntBytes[1];
                bytes[p++] = regCntBytes[0];

                // The byte count is the register count times two: 7 << 1 = 14.
                bytes[p++] = (byte)(mRegCount << 1);

                // set time
                ushort c = (ushort)now.Hour;
                byte[] tempBytes = BitConverter.GetBytes(c);
                bytes[p++] = tempBytes[1];
                bytes[p++] = tempBytes[0];

                c = (ushort)now.Minute;
                tempBytes = BitConverter.GetBytes(c);
                bytes[p++] = tempBytes[1];
                bytes[p++] = tempBytes[0];

                c = (ushort)now.Second;
                tempBytes = BitConverter.GetBytes(c);
                bytes[p++] = tempBytes[1];
                bytes[p++] = tempBytes[0];

                // set date
                c = (ushort)now.Day;
                tempBytes = BitConverter.GetBytes(c);
                bytes[p++] = tempBytes[1];
                bytes[p++] = tempBytes[0];

                c = (ushort)now.Month;
                tempBytes = BitConverter.GetBytes(c);
                bytes[p++] = tempBytes[1];
                bytes[p++] = tempBytes[0];

                // Subtracting 2000 reverses the +2000 that UpdateUI adds when it shows register
                // 205.
                c = (ushort)(now.Year - 2000);
                tempBytes = BitConverter.GetBytes(c);
                bytes[p++] = tempBytes[1];
                bytes[p++] = tempBytes[0];

                // set day of week
                c = DayOfWeekToU16(now.DayOfWeek);
                // Stores the weekday as 1–7, as DayOfWeekToU16 encodes it.
                tempBytes = BitConverter.GetBytes(c);
                bytes[p++] = tempBytes[1];
                bytes[p++] = tempBytes[0];

                // CRC
                ushort mCRC = Util.CRC.GetCRC16(bytes, bytes.Length - 2);
                // The CRC covers the first 21 bytes, everything but the two slots it fills.
                tempBytes = BitConverter.GetBytes(mCRC);
                bytes[p++] = tempBytes[1];
                bytes[p] = tempBytes[0];

                // Register 200 and the changed_current_time message key go with the frame to the
                // base-class sender.
                SetCommandForController(bytes, bytes.Length, 200, Res2Str("changed_current_time"));
            }
        }

        /// <summary>
        /// Loads the schedule editor from cached registers 344–393, shows it as a modal dialog and,
        /// on OK, writes all 50 registers back in one frame.
        /// </summary>
        private void imgSetupLampSchedule_MouseUp(object sender, MouseButtonEventArgs e)
        {
            var schWnd = new XProtocol.SetupWindows.ScheduleWnd_7W_3step_per_day();
            schWnd.Owner = XProtocolManager.Instance().Owner;
            schWnd.Title = Res2Str("lighting_schedule");
            var model = schWnd.GetModel();

            // 현재 컨트롤러의 값으로 모델을 초기화함
            model.Use = controller.recent_data[144] > 0;
            
            // Registers 345–351 (cached at 145–151) run from Sunday to Saturday. In each, bits
            // 0x01, 0x02 and 0x04 enable steps 1 to 3.
            model.UseStep1_Sunday = (controller.recent_data[145] & 0x01) > 0;
            model.UseStep2_Sunday = (controller.recent_data[145] & 0x02) > 0;
            model.UseStep3_Sunday = (controller.recent_data[145] & 0x04) > 0;
            model.UseStep1_Monday = (controller.recent_data[146] & 0x01) > 0;
            model.UseStep2_Monday = (controller.recent_data[146] & 0x02) > 0;
            model.UseStep3_Monday = (controller.recent_data[146] & 0x04) > 0;
            model.UseStep1_Tuesday = (controller.recent_data[147] & 0x01) > 0;
            model.UseStep2_Tuesday = (controller.recent_data[147] & 0x02) > 0;
            model.UseStep3_Tuesday = (controller.recent_data[147] & 0x04) > 0;
            model.UseStep1_Wednesday = (controller.recent_data[148] & 0x01) > 0;
            model.UseStep2_Wednesday = (controller.recent_data[148] & 0x02) > 0;
            model.UseStep3_Wednesday = (controller.recent_data[148] & 0x04) > 0;
            model.UseStep1_Thursday = (controller.recent_data[149] & 0x01) > 0;
            model.UseStep2_Thursday = (controller.recent_data[149] & 0x02) > 0;
            model.UseStep3_Thursday = (controller.recent_data[149] & 0x04) > 0;
            model.UseStep1_Friday = (controller.recent_data[150] & 0x01) > 0;
            model.UseStep2_Friday = (controller.recent_data[150] & 0x02) > 0;
            model.UseStep3_Friday = (controller.recent_data[150] & 0x04) > 0;
            model.UseStep1_Saturday = (controller.recent_data[151] & 0x01) > 0;
            model.UseStep2_Saturday = (controller.recent_data[151] & 0x02) > 0;
            model.UseStep3_Saturday = (controller.recent_data[151] & 0x04) > 0;

            // Each start value sits in the upper byte of its register, and >> 8 drops the lower
            // byte. For example, 0x0700 gives 7. Registers 352–358 hold step 1 from Sunday to
            // Saturday, 359–365 step 2, and 366–372 step 3.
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

            // The finish values use the same upper-byte layout, in registers 373–393, grouped by
            // step and then by day.
            model.FinishStep1_Sunday = (controller.recent_data[173]) >> 8;
            model.FinishStep1_Monday = (controller.recent_data[174]) >> 8;
            model.FinishStep1_Tuesday = (controller.recent_data[175]) >> 8;
            model.FinishStep1_Wednesday = (controller.recent_data[176]) >> 8;
            model.FinishStep1_Thursday = (controller.recent_data[177]) >> 8;
            model.FinishStep1_Friday = (controller.recent_data[178]) >> 8;
            model.FinishStep1_Saturday = (controller.recent_data[179]) >> 8;

            model.FinishStep2_Sunday = (controller.recent_data[180]) >> 8;
            model.FinishStep2_Monday = (controller.recent_data[181]) >> 8;
            model.FinishStep2_Tuesday = (controller.recent_data[182]) >> 8;
            model.FinishStep2_Wednesday = (controller.recent_data[183]) >> 8;
            model.FinishStep2_Thursday = (controller.recent_data[184]) >> 8;
            model.FinishStep2_Friday = (controller.recent_data[185]) >> 8;
            model.FinishStep2_Saturday = (controller.recent_data[186]) >> 8;

            model.FinishStep3_Sunday = (controller.recent_data[187]) >> 8;
            model.FinishStep3_Monday = (controller.recent_data[188]) >> 8;
            model.FinishStep3_Tuesday = (controller.recent_data[189]) >> 8;
            model.FinishStep3_Wednesday = (controller.recent_data[190]) >> 8;
            model.FinishStep3_Thursday = (controller.recent_data[191]) >> 8;
            model.FinishStep3_Friday = (controller.recent_data[192]) >> 8;
            model.FinishStep3_Saturday = (controller.recent_data[193]) >> 8;

            // Called once all fields are loaded and before the dialog is shown.
            model.Update();

            // Only a true result leads to a write. Cancel sends nothing.
            if (schWnd.ShowDialog().Value)
            {
                int p = 0;

                // 109 bytes = 7 header bytes + 50 registers × 2 + 2 CRC bytes.
                byte[] bytes = new byte[109];
                bytes[p++] = controller.ID;
                bytes[p++] = 0x10;

                // The write starts at register 344, the use flag, and runs through register 393.
                ushort mAddress = 344;
                byte[] addBytes = BitConverter.GetBytes(mAddress);
                bytes[p++] = addBytes[1];
                bytes[p++] = addBytes[0];

                ushort mRegCount = 50;
                byte[] regCntBytes = BitConverter.GetBytes(mRegCount);
                bytes[p++] = regCntBytes[1];
                bytes[p++] = regCntBytes[0];

                // The byte count is 50 × 2 = 100.
                bytes[p++] = (byte)(mRegCount << 1);

                // The first data register, 344, is the use flag written as 1 or 0.
                ushort svalue = (ushort)(model.Use ? 1 : 0);
                byte[] tempBytes = BitConverter.GetBytes(svalue);
                bytes[p++] = tempBytes[1];
                bytes[p++] = tempBytes[0];

                // 49 words for registers 345–393: seven day bitmasks, then 21 start words, then 21
                // finish words. Because i advances once per word, the order of the assignments
                // fixes which register each value reaches, and it must mirror the read order
                // above.
                ushort[] us = new ushort[49];
                int i = 0;

                // 사용안함/사용 단계지령
                if (model.UseStep1_Sunday)  us[i] |= 0x01;
                // The ++i after each day's third bit moves on to the next day's register.
                if (model.UseStep2_Sunday)  us[i] |= 0x02;
                if (model.UseStep3_Sunday)  us[i] |= 0x04; ++i;
                if (model.UseStep1_Monday)  us[i] |= 0x01;
                if (model.UseStep2_Monday)  us[i] |= 0x02;
                if (model.UseStep3_Monday)  us[i] |= 0x04; ++i;
                if (model.UseStep1_Tuesday) us[i] |= 0x01;
                if (model.UseStep2_Tuesday) us[i] |= 0x02;
                if (model.UseStep3_Tuesday) us[i] |= 0x04; ++i;
                if (model.UseStep1_Wednesday)   us[i] |= 0x01;
                if (model.UseStep2_Wednesday)   us[i] |= 0x02;
                if (model.UseStep3_Wednesday)   us[i] |= 0x04; ++i;
                if (model.UseStep1_Thursday)    us[i] |= 0x01;
                if (model.UseStep2_Thursday)    us[i] |= 0x02;
                if (model.UseStep3_Thursday)    us[i] |= 0x04; ++i;
                if (model.UseStep1_Friday)      us[i] |= 0x01;
                if (model.UseStep2_Friday)      us[i] |= 0x02;
                if (model.UseStep3_Friday)      us[i] |= 0x04; ++i;
                if (model.UseStep1_Saturday)    us[i] |= 0x01;
                if (model.UseStep2_Saturday)    us[i] |= 0x02;
                if (model.UseStep3_Saturday)    us[i] |= 0x04; ++i;

                // 시간입력지령 시작시 (7 * 3 * 2)
                us[i] = (ushort)(model.StartStep1_Sunday << 8); ++i;
                // Each value is shifted back into the upper byte with a zero lower byte, so 7
                // becomes 0x0700. The ushort cast keeps only the low 16 bits.
                us[i] = (ushort)(model.StartStep1_Monday << 8); ++i;
                us[i] = (ushort)(model.StartStep1_Tuesday << 8); ++i;
                us[i] = (ushort)(model.StartStep1_Wednesday << 8); ++i;
                us[i] = (ushort)(model.StartStep1_Thursday << 8); ++i;
                us[i] = (ushort)(model.StartStep1_Friday << 8); ++i;
                us[i] = (ushort)(model.StartStep1_Saturday << 8); ++i;

                us[i] = (ushort)(model.StartStep2_Sunday << 8); ++i;
                us[i] = (ushort)(model.StartStep2_Monday << 8); ++i;
                us[i] = (ushort)(model.StartStep2_Tuesday << 8); ++i;
                us[i] = (ushort)(model.StartStep2_Wednesday << 8); ++i;
                us[i] = (ushort)(model.StartStep2_Thursday << 8); ++i;
                us[i] = (ushort)(model.StartStep2_Friday << 8); ++i;
                us[i] = (ushort)(model.StartStep2_Saturday << 8); ++i;

                us[i] = (ushort)(model.StartStep3_Sunday << 8); ++i;
                us[i] = (ushort)(model.StartStep3_Monday << 8); ++i;
                us[i] = (ushort)(model.StartStep3_Tuesday << 8); ++i;
                us[i] = (ushort)(model.StartStep3_Wednesday << 8); ++i;
                us[i] = (ushort)(model.StartStep3_Thursday << 8); ++i;
                us[i] = (ushort)(model.StartStep3_Friday << 8); ++i;
                us[i] = (ushort)(model.StartStep3_Saturday << 8); ++i;

                // 시간입력지령 종료시 (7 * 3 * 2)
                us[i] = (ushort)(model.FinishStep1_Sunday << 8); ++i;
                // The finish words follow the 21 start words, in the same step-then-day order.
                us[i] = (ushort)(model.FinishStep1_Monday << 8); ++i;
                us[i] = (ushort)(model.FinishStep1_Tuesday << 8); ++i;
                us[i] = (ushort)(model.FinishStep1_Wednesday << 8); ++i;
                us[i] = (ushort)(model.FinishStep1_Thursday << 8); ++i;
                us[i] = (ushort)(model.FinishStep1_Friday << 8); ++i;
                us[i] = (ushort)(model.FinishStep1_Saturday << 8); ++i;

                us[i] = (ushort)(model.FinishStep2_Sunday << 8); ++i;
                us[i] = (ushort)(model.FinishStep2_Monday << 8); ++i;
                us[i] = (ushort)(model.FinishStep2_Tuesday << 8); ++i;
                us[i] = (ushort)(model.FinishStep2_Wednesday << 8); ++i;
                us[i] = (ushort)(model.FinishStep2_Thursday << 8); ++i;
                us[i] = (ushort)(model.FinishStep2_Friday << 8); ++i;
                us[i] = (ushort)(model.FinishStep2_Saturday << 8); ++i;

                us[i] = (ushort)(model.FinishStep3_Sunday << 8); ++i;
                us[i] = (ushort)(model.FinishStep3_Monday << 8); ++i;
                us[i] = (ushort)(model.FinishStep3_Tuesday << 8); ++i;
                us[i] = (ushort)(model.FinishStep3_Wednesday << 8); ++i;
                us[i] = (ushort)(model.FinishStep3_Thursday << 8); ++i;
                us[i] = (ushort)(model.FinishStep3_Friday << 8); ++i;
                us[i] = (ushort)(model.FinishStep3_Saturday << 8); ++i;

                // us 배열 데이터를 byte로 변환
                for (int j = 0; j < us.Length; ++j)
                {
                    // Each word is written high byte first on a little-endian host. After the
                    // loop, p is 7 + 2 + 98 = 107, the CRC position.
                    tempBytes = BitConverter.GetBytes(us[j]);
                    bytes[p++] = tempBytes[1];
                    bytes[p++] = tempBytes[0];
                }

                // The CRC covers the first 107 bytes.
                ushort crc16Value = Util.CRC.GetCRC16(bytes, bytes.Length - 2);
                tempBytes = BitConverter.GetBytes(crc16Value);
                bytes[p++] = tempBytes[1];
                bytes[p] = tempBytes[0];
                
                // command
                SetCommandForController(bytes, bytes.Length, 344, Res2Str("changed_schedule"));
            }
        }

        /// <summary>
        /// Blanks the view. The animations stop, the state borders are set to OFF, the power image
        /// is given state 0, the stop labels are hidden and all text is emptied.
        /// </summary>
        public override void InitializeUI()
        {
            // Air flow
            RunAnimation(ani, false);

            // using
            SetHVACState(bdCooing, false);
            SetHVACState(bdHeating, false);
            SetHVACState(bdHumid, false);
            SetHVACState(bdDehumid, false);

            // power
            SetImagePowerButton(imgPower, 0, 0);

            // Hides the labels directly; bHaronStop and bRemoteStop are left as they are.
            ShowControl(txtHaronStop, false);
            ShowControl(txtRemoteStop, false);

            // Empty strings rather than dashes, so fields show nothing until the next UpdateUI.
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
            UpdateTextBlock(txtISTSetupAirblower2, "");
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

            // detail
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curHumidCurrent, "");

            // output LED
            SetLEDForSystem(0, 0x01, imgSystemFan);
            // Each LED call passes 0 as the data byte, so no mask bit is set, whatever mask is
            // given.
            SetLEDForSystem(0, 0x04, imgSystemTestRun);

            SetLEDForSystem(0, 0x08, imgOutputFan1);
            SetLEDForSystem(0, 0x10, imgOutputFan2);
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

            // Warning LEDs get the same zero data byte, so every mask tests clear.
            SetLEDForWarning(0, 0x01, imgWarnFan1);
            SetLEDForWarning(0, 0x10, imgWarnFan2);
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

            // Empties the live readings and the AO outputs. The humidifier current row keeps
            // whatever height UpdateUI last gave it.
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
            UpdateTextBlock(txtFan2AccumTime, "");
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtHeating1AccumTime, "");
            UpdateTextBlock(txtHeating2AccumTime, "");
            UpdateTextBlock(txtHeating3AccumTime, "");
            UpdateTextBlock(txtHeating4AccumTime, "");
            UpdateTextBlock(txtHumiAccumTime, "");

            UpdateTextBlock(txtCPFan1, "");
            UpdateTextBlock(txtCPFan2, "");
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
