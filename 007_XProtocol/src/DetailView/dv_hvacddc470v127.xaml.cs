/*
 * Shows the live state and settings of one HVAC controller and lets the user change them. UpdateUI
 * takes a raw byte array and decodes it into LEDs, text blocks, styled borders, grid row heights
 * and named values of the animation control ani. It reads some values through Util.CalAddress by
 * register number and others straight from the array. InitializeUI blanks the same controls. The
 * Halon and remote stop flags set in UpdateUI are the only state shared with the timer tick, which
 * blinks the two stop labels. The click handlers fill dialogs from the controller's recent_data
 * cache and send new values by register number through base-class helpers.
 */
using Common;
using Facilities;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Util;
using XProtocol;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    public partial class DV_HVACDDC470V127 : BaseDetailView
    {
        /// <summary>
        /// Border styles for the cooling, heating, humidifying and dehumidifying indicators. Init
        /// fills them from the view's resources, and SetHVACStateCall applies them. If a resource
        /// key is missing, the `as` cast leaves the field null.
        /// </summary>
        private Style hvacOnStyle = null;
        private Style hvacOffStyle = null;

        /// <summary>
        /// Written by UpdateUI on each data update and read by the timer tick, which is the only
        /// consumer. While a flag is false, the tick keeps its label hidden. While it is true, the
        /// tick toggles the label on every tick.
        /// </summary>
        private bool bHaronStop = false;
        private bool bRemoteStop = false;

        /// <summary>
        /// Runs while the view is loaded and blinks the Halon and remote stop labels about once a
        /// second.
        /// </summary>
        DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// Init runs here without this constructor assigning controller. The protocol-key check in
        /// Init therefore only passes if the base class has already supplied a controller.
        /// </summary>
        public DV_HVACDDC470V127()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Used when a concrete controller is known. The controller name goes into the header text,
        /// and the controller is stored before Init runs.
        /// </summary>
        public DV_HVACDDC470V127(Controller ctrl, String controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);

            // The assignment must come before Init, because Init decides from
            // controller.ProtocolKey whether to show the mix damper and dehumidifying step
            // buttons.
            controller = ctrl;

            Init();

        }

        /// <summary>
        /// Shared setup for both constructors, and it must run after InitializeComponent. It
        /// resolves the state styles from XAML resources, starts the blink timer, hides fans and
        /// dampers in the animation until data arrives, and shows extra setup buttons for one
        /// protocol key.
        /// </summary>
        void Init()
        {
            // Missing keys yield null through `as` instead of throwing. A border set to a null
            // style later loses its explicit style.
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            // A one-second DispatcherTimer ticks on the UI thread, so the tick handler can change
            // label visibility without marshaling.
            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += stopFlickerTimer_Tick;
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            // Ties the timer to the view's lifetime. It restarts each time the view is loaded and
            // stops when the view is unloaded, so a hidden view does not keep ticking.
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();

            // All four dampers and the two extra fans start hidden. UpdateUI later shows only the
            // dampers that an analog output is assigned to.
            UpdateAnimation(ani, "ShowEAFan", false);

            UpdateAnimation(ani, "ShowRAFan", false);

            UpdateAnimation(ani, "ShowOADamper", false);
            UpdateAnimation(ani, "ShowRADamper", false);
            UpdateAnimation(ani, "ShowEADamper", false);
            UpdateAnimation(ani, "ShowSADamper", false);

            // These two setup buttons exist only for this protocol key. UpdateUI reads registers
            // 376 and 377 under the same key check, and the AO list dialogs add a "Mix" entry for
            // it.
            if (controller != null && controller.ProtocolKey == "HVDDC470V132001")
            {
                ShowControl(btnSetupMixDamper, true);
                ShowControl(btnSetupDehumiStep, true);
            }
        }

        /// <summary>
        /// Blinks each stop label while its flag is set. Each tick flips Visible and Hidden, so a
        /// set flag gives one second shown and one second hidden. A cleared flag forces the label
        /// hidden on the next tick.
        /// </summary>
        void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (bHaronStop == true)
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

            if (bRemoteStop == true)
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
        /// Decodes one full data frame into the view. The sections run in a fixed order, and
        /// several later sections depend on values read earlier. ao1Value and ao2Value (registers
        /// 351 and 352) decide AI3 and AI4 visibility in the sensor section. ao3Value (register
        /// 266) selects the dehumidifying step table near the end.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame leaves every control as it was. A frame that is present but
            // shorter than the highest index used is not checked here.
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] addr = new byte[2];

            short sTemp;
            ushort usTemp;
            string updateInfo;
            double dTemp;
            byte baseValue;
            byte ao1Value;
            byte ao2Value;
            byte ao3Value;
            string curAO1 = string.Empty;
            string curAO2 = string.Empty;
            string curAO3 = string.Empty;
            string curAO4 = string.Empty;
            string curCoolingStep = string.Empty;
            string curHeatingStep = string.Empty;
            string curHumiStep = string.Empty;
            string curDehumiStep = string.Empty;
            // Slots 0 to 3 stand for OA, EA, RA and SA. The four AO sections set a slot when any
            // analog output is assigned to that damper. The loop after them hides each damper
            // whose slot stayed false.
            bool[] bFoundDamperInAO = new bool[4];

            //装置情報
            SetLEDForSystem(data[18], 0x01, imgOutputSupplyFan);
            // These calls index the raw array directly, unlike the CalAddress calls below, which
            // take a register number. Each call pairs one byte with a single-bit mask. For
            // example, data[18] = 0x09 lights the supply fan (0x01) and Comp1 (0x08) and leaves
            // the other six outputs of that byte dark.
            SetLEDForSystem(data[18], 0x02, imgOutputReturnFan);
            SetLEDForSystem(data[18], 0x04, imgOutputSol1);
            SetLEDForSystem(data[18], 0x08, imgOutputComp1);
            SetLEDForSystem(data[18], 0x10, imgOutputSol2);
            SetLEDForSystem(data[18], 0x20, imgOutputComp2);
            SetLEDForSystem(data[18], 0x40, imgOutputSol3);
            SetLEDForSystem(data[18], 0x80, imgOutputComp3);
            SetLEDForSystem(data[20], 0x01, imgOutputSol4);
            SetLEDForSystem(data[20], 0x02, imgOutputComp4);
            SetLEDForSystem(data[20], 0x04, imgOutputHeater1);
            SetLEDForSystem(data[20], 0x08, imgOutputHeater2);
            SetLEDForSystem(data[20], 0x10, imgOutputHeater3);
            SetLEDForSystem(data[20], 0x20, imgOutputHeater4);
            SetLEDForSystem(data[20], 0x40, imgOutputHeater5);
            SetLEDForSystem(data[20], 0x80, imgOutputHumi1);
            SetLEDForSystem(data[22], 0x01, imgOutputHumi2);
            SetLEDForSystem(data[22], 0x02, imgOutputVariable);
            SetLEDForSystem(data[22], 0x04, imgOutputWaterSupply);

            // Only evaluated when the enable byte data[216] is nonzero. The stop counts as active
            // when bit 0x01 of data[28] and bit 0x10 of data[187] agree, both set or both clear.
            // For example, data[28] = 0x01 and data[187] = 0x00 disagree, so the flag clears.
            if (data[216] != 0) //Haron Stop input is enable
            {
                if (((data[28] & 0x01) > 0) == ((data[187] & 0x10) > 0)) //Abnormal
                    bHaronStop = true;
                else
                    bHaronStop = false;
            }
            else
                bHaronStop = false;

            // Same rule as the Halon stop, using enable byte data[218], bit 0x02 of data[28] and
            // bit 0x20 of data[187]. The resulting flag only affects the blinking label through
            // the timer tick.
            if (data[218] != 0) //Remote Stop input is enable
            {
                if (((data[28] & 0x02) > 0) == ((data[187] & 0x20) > 0)) //Abnormal
                    bRemoteStop = true;
                else
                    bRemoteStop = false;
            }
            else
                bRemoteStop = false;

            //目標値
            //温度
            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
            // Temperatures are read as signed 16-bit values in tenths of a degree. A raw 235 shows
            // as 23.5℃ and a raw -52 as -5.2℃. The same one-decimal string also goes to the
            // animation without the unit.
            dTemp = sTemp * 0.1;
            updateInfo = string.Format("{0:F1}℃", dTemp);
            UpdateTextBlock(curTemper, updateInfo);
            UpdateAnimation(ani, "Temper", string.Format("{0:F1}", dTemp));

            //湿度
            usTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 214);
            // Humidity is read unsigned rather than signed, still in tenths. A raw 605 shows as
            // 60.5%.
            dTemp = usTemp * 0.1;
            updateInfo = string.Format("{0:F1}%", dTemp);
            UpdateTextBlock(curHumid, updateInfo);
            UpdateAnimation(ani, "Humi", string.Format("{0:F1}", dTemp));

            //出力
            //AO1
            usTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 215);
            // The analog output values are shown as whole percentages with no scaling. The same
            // string with its % sign goes to the animation under the Cooling, Heating, Humidifying
            // and Dehumidifying keys.
            updateInfo = string.Format("{0}%", usTemp);
            UpdateTextBlock(txtAO1, updateInfo);
            UpdateAnimation(ani, "Cooling", updateInfo);

            //AO2
            usTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
            updateInfo = string.Format("{0}%", usTemp);
            UpdateTextBlock(txtAO2, updateInfo);
            UpdateAnimation(ani, "Heating", updateInfo);

            //AO3
            usTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
            updateInfo = string.Format("{0}%", usTemp);
            UpdateTextBlock(txtAO3, updateInfo);
            UpdateAnimation(ani, "Humidifying", updateInfo);

            //AO4
            usTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
            updateInfo = string.Format("{0}%", usTemp);
            UpdateTextBlock(txtAO4, updateInfo);
            UpdateAnimation(ani, "Dehumidifying", updateInfo);

            //入力
            //温度
            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 220);
            // Inputs AI1 and AI2 are always formatted, with the same tenths scaling as the target
            // values above. Whether they are visible at all is decided later by the sensor-type
            // register 373.
            UpdateTextBlock(txtAI1, string.Format("{0:F1}℃", sTemp * 0.1));

            //湿度
            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 221);
            UpdateTextBlock(txtAI2, string.Format("{0:F1}%", sTemp * 0.1));

            //AI3
            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
            // Register 351 is the AI3 use flag. A low byte of zero replaces the reading with the
            // "unused" text, whatever register 222 holds.
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 351) == 0x00)
                updateInfo = Res2Str("unused");
            else
                updateInfo = string.Format("{0:F1}℃", sTemp * 0.1);
            UpdateTextBlock(txtAI3, updateInfo);

            //AI4
            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 352) == 0x00)
                updateInfo = Res2Str("unused");
            else
                updateInfo = string.Format("{0:F1}%", sTemp * 0.1);
            UpdateTextBlock(txtAI4, updateInfo);

            //乾燥STEP
            usTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 226);
            // Step counts are raw unsigned numbers followed by the localized "step" suffix. A raw
            // 3 shows as 3 and then the suffix.
            curDehumiStep = string.Format("{0}{1}", usTemp, Res2Str("step"));
            UpdateTextBlock(txtDehumiStep, curDehumiStep);

            //冷却STEP
            usTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 227);
            curCoolingStep = string.Format("{0}{1}", usTemp, Res2Str("step"));
            UpdateTextBlock(txtCoolingStep, curCoolingStep);

            //加熱STEP
            usTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 228);
            curHeatingStep = string.Format("{0}{1}", usTemp, Res2Str("step"));
            UpdateTextBlock(txtHeatingStep, curHeatingStep);

            //加湿STEP
            usTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 229);
            curHumiStep = string.Format("{0}{1}", usTemp, Res2Str("step"));
            UpdateTextBlock(txtHumiStep, curHumiStep);

            //行内温度
            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 230);
            // Registers 353, 354 and 355 are the outdoor, exhaust and mixed sensor use flags. A
            // zero shows "-" for both the temperature and the humidity of that sensor, and the
            // sensor section below also collapses its grid row.
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 353) == 0)
                updateInfo = "-";
            else
                updateInfo = string.Format("{0:F1}℃", sTemp * 0.1);
            UpdateTextBlock(curOutdoorTemper, updateInfo);

            //行内湿度
            usTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 231);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 353) == 0)
                updateInfo = "-";
            else
                updateInfo = string.Format("{0:F1}%", usTemp * 0.1);
            UpdateTextBlock(curOutdoorHumi, updateInfo);

            // 室外側温度
            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 232);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 354) == 0)
                updateInfo = "-";
            else
                updateInfo = string.Format("{0:F1}℃", sTemp * 0.1);
            UpdateTextBlock(curExhaustTemper, updateInfo);

            //室外側湿度
            usTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 233);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 354) == 0)
                updateInfo = "-";
            else
                updateInfo = string.Format("{0:F1}%", usTemp * 0.1);
            UpdateTextBlock(curExhaustHumi, updateInfo);

            //混気温度
            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 234);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 355) == 0)
                updateInfo = "-";
            else
                updateInfo = string.Format("{0:F1}℃", sTemp * 0.1);
            UpdateTextBlock(curMixedTemper, updateInfo);

            //混気湿度
            usTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 235);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 355) == 0)
                updateInfo = "-";
            else
                updateInfo = string.Format("{0:F1}%", usTemp * 0.1);
            UpdateTextBlock(curMixedHumi, updateInfo);

            //冷却比例
            usTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 236);
            // The four proportion registers are whole percentages with no tenths scaling.
            updateInfo = string.Format("{0}%", usTemp);
            UpdateTextBlock(txtCoolingProportion, updateInfo);

            //加熱比例
            usTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 237);
            updateInfo = string.Format("{0}%", usTemp);
            UpdateTextBlock(txtHeatingProportion, updateInfo);

            //加湿比例
            usTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 238);
            updateInfo = string.Format("{0}%", usTemp);
            UpdateTextBlock(txtHumiProportion, updateInfo);

            //乾燥比例
            usTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 239);
            updateInfo = string.Format("{0}%", usTemp);
            UpdateTextBlock(txtDehumiProportion, updateInfo);

            //装置状態
            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 244); //BaseAddressACDetailStatus
            // Bit 0x01 of register 244 drives the power button image. imgPower_MouseUp toggles the
            // same bit through register 244.
            SetImagePowerButton(imgPower, baseValue, 0x01);

            // Bits 0x02, 0x04, 0x08 and 0x10 of the same status byte pick the on or off style for
            // each mode border. Every border is set on each frame, so a cleared bit always reverts
            // to the off style.
            if ((baseValue & 0x02) > 0)
                SetHVACState(bdCooing, true);
            else
                SetHVACState(bdCooing, false);

            if ((baseValue & 0x04) > 0)
                SetHVACState(bdHeating, true);
            else
                SetHVACState(bdHeating, false);

            if ((baseValue & 0x08) > 0)
                SetHVACState(bdHumid, true);
            else
                SetHVACState(bdHumid, false);

            if ((baseValue & 0x10) > 0)
                SetHVACState(bdDehumid, true);
            else
                SetHVACState(bdDehumid, false);

            //警告状態
            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 245); //BaseAddressACDetailWanning1
            // The low byte of register 245 leaves bits 0x04 and 0x08 without an indicator. Only
            // the six masks listed light LEDs.
            SetLEDForWarning(baseValue, 0x01, imgWarnSupplyFan);
            SetLEDForWarning(baseValue, 0x02, imgWarnReturnFan);
            SetLEDForWarning(baseValue, 0x10, imgWarnAI1Sensor);
            SetLEDForWarning(baseValue, 0x20, imgWarnAI2Sensor);
            SetLEDForWarning(baseValue, 0x40, imgWarnAI3Sensor);
            SetLEDForWarning(baseValue, 0x80, imgWarnAI4Sensor);

            // The high byte of the same register 245 carries eight more warnings, one per bit from
            // 0x01 to 0x80.
            baseValue = Util.CalAddress.mGetConverterAddrToHighByte(data, 245); //BaseAddressACDetailWanning1
            SetLEDForWarning(baseValue, 0x01, imgWarnTemperSensor);
            SetLEDForWarning(baseValue, 0x02, imgWarnHumiSensor);
            SetLEDForWarning(baseValue, 0x04, imgWarnComp1);
            SetLEDForWarning(baseValue, 0x08, imgWarnComp2);
            SetLEDForWarning(baseValue, 0x10, imgWarnComp3);
            SetLEDForWarning(baseValue, 0x20, imgWarnComp4);
            SetLEDForWarning(baseValue, 0x40, imgWarnHeater);
            SetLEDForWarning(baseValue, 0x80, imgWarnHumidifier);

            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 246); //BaseAddressACDetailWanning2
            SetLEDForWarning(baseValue, 0x01, imgWarnWaterLeak);
            SetLEDForWarning(baseValue, 0x02, imgWarnWaterLevelBarConnect);
            SetLEDForWarning(baseValue, 0x04, imgWarnLowWaterLevel);
            SetLEDForWarning(baseValue, 0x08, imgWarnLowTemper);
            SetLEDForWarning(baseValue, 0x10, imgWarnHighTemper);
            SetLEDForWarning(baseValue, 0x20, imgWarnLowHumi);
            SetLEDForWarning(baseValue, 0x40, imgWarnHighHumi);
            SetLEDForWarning(baseValue, 0x80, imgWarnWaterSupply);

            baseValue = Util.CalAddress.mGetConverterAddrToHighByte(data, 246); //BaseAddressACDetailWanning2
            // In the high byte of register 246, bit 0x02 has no indicator, so a warning on that
            // bit is not shown.
            SetLEDForWarning(baseValue, 0x01, imgWarnDifferentailPressure);
            SetLEDForWarning(baseValue, 0x04, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(baseValue, 0x08, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(baseValue, 0x10, imgWarnExhaustTemperSensor);
            SetLEDForWarning(baseValue, 0x20, imgWarnExhaustHumiSensor);
            SetLEDForWarning(baseValue, 0x40, imgWarnMixedTemperSensor);
            SetLEDForWarning(baseValue, 0x80, imgWarnMixedHumiSensor);

            //設定項目
            //設定温度
            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 259);
            // The setpoints use tenths: signed for temperature, unsigned for humidity. These are
            // the values the setpoint click handlers pass as current text.
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", sTemp * 0.1));
            //設定湿度
            usTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 260);
            UpdateTextBlock(txtSetupHumid, string.Format("{0:F1}%", usTemp * 0.1));
            //冷却設定偏移
            usTemp = Util.CalAddress.mGetConverterAddrToLowByte(data, 261);
            // Each deviation is a single low byte, so its range is 0 to 255 and it shows as 0.0 to
            // 25.5. The setup handlers limit entry to 0.1 to 9.9.
            UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0:F1}℃", usTemp * 0.1));
            //加熱設定偏移
            usTemp = Util.CalAddress.mGetConverterAddrToLowByte(data, 262);
            UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0:F1}℃", usTemp * 0.1));
            //加湿設定偏移
            usTemp = Util.CalAddress.mGetConverterAddrToLowByte(data, 263);
            UpdateTextBlock(txtSetupHumidifyDeviation, string.Format("{0:F1}%", usTemp * 0.1));
            //乾燥設定偏移
            usTemp = Util.CalAddress.mGetConverterAddrToLowByte(data, 264);
            UpdateTextBlock(txtSetupDehumidifyDeviation, string.Format("{0:F1}%", usTemp * 0.1));

            //冷却コンプ
            usTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 314);
            // Accumulated run times are raw unsigned counts followed by the localized "hours"
            // suffix, with no scaling. A raw 1200 shows as 1200 followed by the suffix.
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", usTemp, Res2Str("hours")));
            usTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 315);
            UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", usTemp, Res2Str("hours")));
            usTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 316);
            UpdateTextBlock(txtComp3AccumTime, string.Format("{0}{1}", usTemp, Res2Str("hours")));
            usTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 317);
            UpdateTextBlock(txtComp4AccumTime, string.Format("{0}{1}", usTemp, Res2Str("hours")));
            //加熱ヒータ
            usTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 318);
            UpdateTextBlock(txtHeating1AccumTime, string.Format("{0}{1}", usTemp, Res2Str("hours")));
            usTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 319);
            UpdateTextBlock(txtHeating2AccumTime, string.Format("{0}{1}", usTemp, Res2Str("hours")));
            usTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 320);
            UpdateTextBlock(txtHeating3AccumTime, string.Format("{0}{1}", usTemp, Res2Str("hours")));
            usTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 321);
            UpdateTextBlock(txtHeating4AccumTime, string.Format("{0}{1}", usTemp, Res2Str("hours")));
            usTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 322);
            UpdateTextBlock(txtHeating5AccumTime, string.Format("{0}{1}", usTemp, Res2Str("hours")));
            //加湿
            usTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 323);
            UpdateTextBlock(txtHumi1AccumTime, string.Format("{0}{1}", usTemp, Res2Str("hours")));
            usTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 324);
            UpdateTextBlock(txtHumi2AccumTime, string.Format("{0}{1}", usTemp, Res2Str("hours")));

            // 可変出力2設定
            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 337);
            // Register 337 selects the variable output label: 0 and 1 map to localized texts and
            // anything else shows a literal "unknown". The same register is read again further
            // down and written to two text blocks.
            if (baseValue == 0)
                updateInfo = Res2Str("wl");
            else if (baseValue == 1)
                updateInfo = Res2Str("dehumi");
            else
                updateInfo = "unknown";
            UpdateTextBlock(txtVariable, updateInfo);

            // ファン SAFAN
            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 207);
            // Register 207's low byte holds several output bits. 0x01 drives the supply fan
            // animation, and 0x08, 0x20 and 0x80 drive Cooling1 to Cooling3.
            if ((baseValue & 0x01) > 0)
                UpdateAnimation(ani, "SAFan", true);
            else
                UpdateAnimation(ani, "SAFan", false);

            // 冷却制御出力1/2/3/4
            if ((baseValue & 0x08) > 0)
                UpdateAnimation(ani, "Cooling1", true);
            else
                UpdateAnimation(ani, "Cooling1", false);

            if ((baseValue & 0x20) > 0)
                UpdateAnimation(ani, "Cooling2", true);
            else
                UpdateAnimation(ani, "Cooling2", false);

            if ((baseValue & 0x80) > 0)
                UpdateAnimation(ani, "Cooling3", true);
            else
                UpdateAnimation(ani, "Cooling3", false);

            // Cooling4 moves to the next register, bit 0x02 of register 208's low byte. The same
            // byte then carries Heating1 to Heating5 on bits 0x04 to 0x40 and Steam1 on 0x80.
            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 208);
            if ((baseValue & 0x02) > 0)
                UpdateAnimation(ani, "Cooling4", true);
            else
                UpdateAnimation(ani, "Cooling4", false);

            // 加热制御出力1～5
            if ((baseValue & 0x04) > 0)
                UpdateAnimation(ani, "Heating1", true);
            else
                UpdateAnimation(ani, "Heating1", false);

            if ((baseValue & 0x08) > 0)
                UpdateAnimation(ani, "Heating2", true);
            else
                UpdateAnimation(ani, "Heating2", false);

            if ((baseValue & 0x10) > 0)
                UpdateAnimation(ani, "Heating3", true);
            else
                UpdateAnimation(ani, "Heating3", false);

            if ((baseValue & 0x20) > 0)
                UpdateAnimation(ani, "Heating4", true);
            else
                UpdateAnimation(ani, "Heating4", false);

            if ((baseValue & 0x40) > 0)
                UpdateAnimation(ani, "Heating5", true);
            else
                UpdateAnimation(ani, "Heating5", false);

            if ((baseValue & 0x80) > 0)
                UpdateAnimation(ani, "Steam1", true);
            else
                UpdateAnimation(ani, "Steam1", false);

            // 加湿制御出力1～2
            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 209);
            // The second steam output is the only bit taken from register 209 here.
            if ((baseValue & 0x01) > 0)
                UpdateAnimation(ani, "Steam2", true);
            else
                UpdateAnimation(ani, "Steam2", false);

            string updateMessage = string.Empty;
            usTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 248);
            // For these delay times a zero means the feature is unused, so it shows the "unused"
            // text instead of "0 sec". The matching click handlers pass 0 as the special value for
            // the same reason.
            if (usTemp == 0)
                updateInfo = Res2Str("unused");
            else
                updateInfo = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetupPowerReturn, updateInfo);

            usTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 249);
            if (usTemp == 0)
                updateInfo = Res2Str("unused");
            else
                updateInfo = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetupStopDelay, updateInfo);

            usTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 250);
            if (usTemp == 0)
                updateInfo = Res2Str("unused");
            else
                updateInfo = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetupCoolingDelay, updateInfo);

            usTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 251);
            if (usTemp == 0)
                updateInfo = Res2Str("unused");
            else
                updateInfo = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingDelay, updateInfo);

            usTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 252);
            if (usTemp == 0)
                updateInfo = Res2Str("unused");
            else
                updateInfo = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetupHumidDelay, updateInfo);

            usTemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 253);
            if (usTemp == 0)
                updateInfo = Res2Str("unused");
            else
                updateInfo = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetupPumpDown, updateInfo);

            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 254);
            // -201 is the "unused" marker for both temperature alarms. Scaled, it would be -20.1℃,
            // just below the -20.0 lower bound that the alarm setup dialogs accept.
            if (sTemp == -201)
                updateInfo = Res2Str("unused");
            else
                updateInfo = string.Format("{0:F1}℃", sTemp * 0.1);
            UpdateTextBlock(txtSetupHighTempAlarm, updateInfo);

            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            if (sTemp == -201)
                updateInfo = Res2Str("unused");
            else
                updateInfo = string.Format("{0:F1}℃", sTemp * 0.1);
            UpdateTextBlock(txtSetupLowTempAlarm, updateInfo);

            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            // For the humidity alarms the marker is -1, which would be -0.1% and lies just below
            // the 0.0 lower bound of their setup range.
            if (sTemp == -1)
                updateInfo = Res2Str("unused");
            else
                updateInfo = string.Format("{0:F1}%", sTemp * 0.1);
            UpdateTextBlock(txtSetupHighHumidAlarm, updateInfo);

            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 257);
            if (sTemp == -1)
                updateInfo = Res2Str("unused");
            else
                updateInfo = string.Format("{0:F1}%", sTemp * 0.1);
            UpdateTextBlock(txtSetuplowHumidAlarm, updateInfo);

            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 258);
            UpdateTextBlock(txtSetupDeHumidStopTemp, string.Format("{0:F1}℃", sTemp * 0.1));

            //冷却STEP
            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 265);

            // The animation receives the raw code as text, such as "5", before the code is turned
            // into a label. It therefore sees proportional modes as numbers too.
            UpdateAnimation(ani, "CoolingStep", baseValue.ToString());

            // Cooling step codes: 0 is unused, 1 to 4 are step counts, 5 is direct proportional, 6
            // is inverse proportional, and any other value is "unknown". btnSetupCoolingStep_Click
            // offers the same seven codes.
            if (baseValue == 0x00)
                updateInfo = Res2Str("unused");
            else if (baseValue > 0x00 && baseValue < 0x05)
                updateInfo = string.Format("{0}{1}", baseValue, Res2Str("step"));
            else if (baseValue == 0x05)
                updateInfo = Res2Str("direct_prop");
            else if (baseValue == 0x06)
                updateInfo = Res2Str("inverse_prop");
            else
                updateInfo = "unknown";
            UpdateTextBlock(txtSetupCoolingStep, updateInfo);

            //乾燥
            ao3Value = Util.CalAddress.mGetConverterAddrToLowByte(data, 266);
            // ao3Value holds register 266, the dehumidifying type: 0 unused, 1 cooling, 2 heating.
            // It stays in scope to the end of the method, where it selects the dehumidifying step
            // table.
            if (ao3Value == 0x00)
                updateInfo = Res2Str("unused");
            else if (ao3Value == 0x01)
                updateInfo = Res2Str("cooling");
            else if (ao3Value == 0x02)
                updateInfo = Res2Str("heating");
            else
                updateInfo = "unknown";
            UpdateTextBlock(txtSetupDehumidAlternation, updateInfo);

            //加熱STEP
            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 267);

            // Heating has one step more than cooling, so codes 1 to 5 are steps and direct and
            // inverse move to 6 and 7.
            UpdateAnimation(ani, "HeatingStep", baseValue.ToString());

            if (baseValue == 0x00)
                updateInfo = Res2Str("unused");
            else if (baseValue > 0x00 && baseValue < 0x06)
                updateInfo = string.Format("{0}{1}", baseValue, Res2Str("step"));
            else if (baseValue == 0x06)
                updateInfo = Res2Str("direct_prop");
            else if (baseValue == 0x07)
                updateInfo = Res2Str("inverse_prop");
            else
                updateInfo = "unknown";
            UpdateTextBlock(txtSetupHeatingStep, updateInfo);

            //加湿STEP
            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 268);

            UpdateAnimation(ani, "HumiStep", baseValue.ToString());

            // The humidifier animation key is built from the code. A code of 1 switches
            // "Humidifier1" on and 2 switches "Humidifier2" on. Both proportional codes (3 and 4)
            // switch on "Humidifier1".
            if (baseValue == 0x00)
            {
                updateInfo = Res2Str("unused");
                UpdateAnimation(ani, "Humidifier2", false);
            }
            else if (baseValue > 0x00 && baseValue < 0x03)
            {
                updateInfo = string.Format("{0}{1}", baseValue, Res2Str("step"));
                UpdateAnimation(ani, "Humidifier" + baseValue.ToString(), true);
            }
            else if (baseValue == 0x03)
            {
                updateInfo = Res2Str("direct_prop");
                UpdateAnimation(ani, "Humidifier1", true);
            }
            else if (baseValue == 0x04)
            {
                updateInfo = Res2Str("inverse_prop");
                UpdateAnimation(ani, "Humidifier1", true);
            }
            else
            {
                updateInfo = "unknown";
            }
            UpdateTextBlock(txtSetupHumidStep, updateInfo);

            //冷却で加湿
            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 269);
            // Register 269 maps 0 to unused and 1 to used.
            if (baseValue == 0x00)
                updateInfo = Res2Str("unused");
            else if (baseValue == 0x01)
                updateInfo = Res2Str("used");
            UpdateTextBlock(txtSetupCoolingHumid, updateInfo);

            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 294);
            // These alarm detection times are single bytes where zero means unused. A nonzero byte
            // such as 30 shows as 30 followed by the "sec" suffix.
            if (baseValue == 0)
                updateInfo = Res2Str("unused");
            else
                updateInfo = string.Format("{0}{1}", baseValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupSFAlarm, updateInfo);

            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 295);
            if (baseValue == 0)
                updateInfo = Res2Str("unused");
            else
                updateInfo = string.Format("{0}{1}", baseValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupRFAlarm, updateInfo);

            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 296);
            if (baseValue == 0)
                updateInfo = Res2Str("unused");
            else
                updateInfo = string.Format("{0}{1}", baseValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompAlarm, updateInfo);

            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 300);
            if (baseValue == 0)
                updateInfo = Res2Str("unused");
            else
                updateInfo = string.Format("{0}{1}", baseValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingAlarm, updateInfo);

            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 301);
            if (baseValue == 0)
                updateInfo = Res2Str("unused");
            else
                updateInfo = string.Format("{0}{1}", baseValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupHumidAlarm, updateInfo);

            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 302);
            if (baseValue == 0)
                updateInfo = Res2Str("unused");
            else
                updateInfo = string.Format("{0}{1}", baseValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupLeakAlarm, updateInfo);

            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 303);
            if (baseValue == 0)
                updateInfo = Res2Str("unused");
            else
                updateInfo = string.Format("{0}{1}", baseValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupDPAlarm, updateInfo);

            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 306);
            if (baseValue == 0)
                updateInfo = Res2Str("unused");
            else
                updateInfo = string.Format("{0}{1}", baseValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupHalonAlarm, updateInfo);

            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 307);
            if (baseValue == 0)
                updateInfo = Res2Str("unused");
            else
                updateInfo = string.Format("{0}{1}", baseValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupRemoteAlarm, updateInfo);

            // Sensor corrections are signed tenths, so a raw -15 shows as -1.5℃.
            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 312);
            UpdateTextBlock(txtSetupTempCorrection, string.Format("{0:F1}℃", sTemp * 0.1));
            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 313);
            UpdateTextBlock(txtSetupHumidCorrection, string.Format("{0:F1}%", sTemp * 0.1));

            //アナログ出力設定1
            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 325);
            // AO1 assignment codes: 0 to 4 are control quantities, 5 to 8 assign a damper, 9 is
            // Fan and 10 is MIX. The damper codes also show that damper in the animation, with its
            // opening taken from raw byte data[34].
            if (baseValue == 0x00)
                updateInfo = Res2Str("cooling");
            else if (baseValue == 0x01)
                updateInfo = Res2Str("heating");
            else if (baseValue == 0x02)
                updateInfo = Res2Str("humidify");
            else if (baseValue == 0x03)
                updateInfo = Res2Str("temper");
            else if (baseValue == 0x04)
                updateInfo = Res2Str("humi");
            else if (baseValue == 0x05)
            {
                updateInfo = "OA";

                // Only the damper branches touch the animation and the found-flags. With the other
                // codes the damper stays in whatever state earlier frames or later AO sections
                // leave it, until the hiding loop runs.
                UpdateAnimation(ani, "ShowOADamper", true);
                UpdateAnimation(ani, "OADamper", data[34].ToString());
                bFoundDamperInAO[0] = true;
            }
            else if (baseValue == 0x06)
            {
                updateInfo = "EA";

                UpdateAnimation(ani, "ShowEADamper", true);
                UpdateAnimation(ani, "EADamper", data[34].ToString());
                bFoundDamperInAO[1] = true;
            }
            else if (baseValue == 0x07)
            {
                updateInfo = "RA";

                UpdateAnimation(ani, "ShowRADamper", true);
                UpdateAnimation(ani, "RADamper", data[34].ToString());
                bFoundDamperInAO[2] = true;
            }
            else if (baseValue == 0x08)
            {
                updateInfo = "SA";

                UpdateAnimation(ani, "ShowSADamper", true);
                UpdateAnimation(ani, "SADamper", data[34].ToString());
                bFoundDamperInAO[3] = true;
            }
            else if (baseValue == 0x09)
                updateInfo = "Fan";
            else if (baseValue == 0x0A)
                updateInfo = "MIX";
            UpdateTextBlock(txtSetupAO1Output, updateInfo);

            // The animation gets the same label as the text block, so a damper assignment labels
            // the AO as OA, EA, RA or SA.
            UpdateAnimation(ani, "AO1Name", updateInfo);

            //アナログ出力設定2
            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 326);
            // AO2 uses the same codes as AO1, but its damper opening comes from raw byte data[36].
            // If two outputs name the same damper, the later section's opening value is the one
            // left in the animation.
            if (baseValue == 0x00)
                updateInfo = Res2Str("cooling");
            else if (baseValue == 0x01)
                updateInfo = Res2Str("heating");
            else if (baseValue == 0x02)
                updateInfo = Res2Str("humidify");
            else if (baseValue == 0x03)
                updateInfo = Res2Str("temper");
            else if (baseValue == 0x04)
                updateInfo = Res2Str("humi");
            else if (baseValue == 0x05)
            {
                updateInfo = "OA";

                UpdateAnimation(ani, "ShowOADamper", true);
                UpdateAnimation(ani, "OADamper", data[36].ToString());
                bFoundDamperInAO[0] = true;
            }
            else if (baseValue == 0x06)
            {
                updateInfo = "EA";

                UpdateAnimation(ani, "ShowEADamper", true);
                UpdateAnimation(ani, "EADamper", data[36].ToString());
                bFoundDamperInAO[1] = true;
            }
            else if (baseValue == 0x07)
            {
                updateInfo = "RA";

                UpdateAnimation(ani, "ShowRADamper", true);
                UpdateAnimation(ani, "RADamper", data[36].ToString());
                bFoundDamperInAO[2] = true;
            }
            else if (baseValue == 0x08)
            {
                updateInfo = "SA";
                UpdateAnimation(ani, "ShowSADamper", true);
                UpdateAnimation(ani, "SADamper", data[36].ToString());
                bFoundDamperInAO[3] = true;
            }
            else if (baseValue == 0x09)
                updateInfo = "Fan";
            else if (baseValue == 0x0A)
                updateInfo = "MIX";

            UpdateAnimation(ani, "AO2Name", updateInfo);

            UpdateTextBlock(txtSetupAO2Output, updateInfo);

            //アナログ出力設定3
            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 327);
            // AO3 repeats the mapping with damper opening data[38].
            if (baseValue == 0x00)
                updateInfo = Res2Str("cooling");
            else if (baseValue == 0x01)
                updateInfo = Res2Str("heating");
            else if (baseValue == 0x02)
                updateInfo = Res2Str("humidify");
            else if (baseValue == 0x03)
                updateInfo = Res2Str("temper");
            else if (baseValue == 0x04)
                updateInfo = Res2Str("humi");
            else if (baseValue == 0x05)
            {
                updateInfo = "OA";

                UpdateAnimation(ani, "ShowOADamper", true);
                UpdateAnimation(ani, "OADamper", data[38].ToString());
                bFoundDamperInAO[0] = true;
            }
            else if (baseValue == 0x06)
            {
                updateInfo = "EA";

                UpdateAnimation(ani, "ShowEADamper", true);
                UpdateAnimation(ani, "EADamper", data[38].ToString());
                bFoundDamperInAO[1] = true;
            }
            else if (baseValue == 0x07)
            {
                updateInfo = "RA";

                UpdateAnimation(ani, "ShowRADamper", true);
                UpdateAnimation(ani, "RADamper", data[38].ToString());
                bFoundDamperInAO[2] = true;
            }
            else if (baseValue == 0x08)
            {
                updateInfo = "SA";

                UpdateAnimation(ani, "ShowSADamper", true);
                UpdateAnimation(ani, "SADamper", data[38].ToString());
                bFoundDamperInAO[3] = true;
            }
            else if (baseValue == 0x09)
                updateInfo = "Fan";
            else if (baseValue == 0x0A)
                updateInfo = "MIX";

            UpdateAnimation(ani, "AO3Name", updateInfo);

            UpdateTextBlock(txtSetupAO3Output, updateInfo);

            //アナログ出力設定4
            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 328);
            // AO4 repeats the mapping with damper opening data[40]. Its section runs last, so it
            // wins when it shares a damper with an earlier output.
            if (baseValue == 0x00)
                updateInfo = Res2Str("cooling");
            else if (baseValue == 0x01)
                updateInfo = Res2Str("heating");
            else if (baseValue == 0x02)
                updateInfo = Res2Str("humidify");
            else if (baseValue == 0x03)
                updateInfo = Res2Str("temper");
            else if (baseValue == 0x04)
                updateInfo = Res2Str("humi");
            else if (baseValue == 0x05)
            {
                updateInfo = "OA";
                UpdateAnimation(ani, "ShowOADamper", true);
                UpdateAnimation(ani, "OADamper", data[40].ToString());
                bFoundDamperInAO[0] = true;
            }
            else if (baseValue == 0x06)
            {
                updateInfo = "EA";

                UpdateAnimation(ani, "ShowEADamper", true);
                UpdateAnimation(ani, "EADamper", data[40].ToString());
                bFoundDamperInAO[1] = true;
            }
            else if (baseValue == 0x07)
            {
                updateInfo = "RA";

                UpdateAnimation(ani, "ShowRADamper", true);
                UpdateAnimation(ani, "RADamper", data[40].ToString());
                bFoundDamperInAO[2] = true;
            }
            else if (baseValue == 0x08)
            {
                updateInfo = "SA";
                UpdateAnimation(ani, "ShowSADamper", true);
                UpdateAnimation(ani, "SADamper", data[40].ToString());
                bFoundDamperInAO[3] = true;
            }
            else if (baseValue == 0x09)
                updateInfo = "Fan";
            else if (baseValue == 0x0A)
                updateInfo = "MIX";

            UpdateAnimation(ani, "AO4Name", updateInfo);

            UpdateTextBlock(txtSetupAO4Output, updateInfo);

            // Hides every damper that none of the four outputs claimed in this frame. For example,
            // if only AO2 has code 0x07, RA stays shown at data[36] and OA, EA and SA are hidden.
            for (int i = 0; i < 4; i++)
            {
                if (bFoundDamperInAO[i] == false)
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

            // AO corrections are signed whole percentages with no tenths. The correction handlers
            // pass a multiplier of 1 and a range of -50 to 50 to match.
            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 329);
            UpdateTextBlock(txtSetupAO1Correction, string.Format("{0}%", sTemp));
            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 330);
            UpdateTextBlock(txtSetupAO2Correction, string.Format("{0}%", sTemp));
            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 331);
            UpdateTextBlock(txtSetupAO3Correction, string.Format("{0}%", sTemp));
            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 332);
            UpdateTextBlock(txtSetupAO4Correction, string.Format("{0}%", sTemp));

            // Control limits use signed tenths even for humidity, unlike the humidity setpoint,
            // which is read unsigned.
            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 333);
            UpdateTextBlock(txtSetupTempLowerLimit, string.Format("{0:F1}℃", sTemp * 0.1));
            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 334);
            UpdateTextBlock(txtSetupTempUpperLimit, string.Format("{0:F1}℃", sTemp * 0.1));
            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 335);
            UpdateTextBlock(txtSetupHumidLowerLimit, string.Format("{0:F1}%", sTemp * 0.1));
            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 336);
            UpdateTextBlock(txtSetupHumidUpperLimit, string.Format("{0:F1}%", sTemp * 0.1));

            // 可変出力2設定
            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 337);
            // This second read of register 337 updates both the summary text and the DO18 setup
            // text. For a value other than 0 or 1 it leaves updateInfo as set by the previous
            // section.
            if (baseValue == 0)
                updateInfo = Res2Str("wl");
            else if (baseValue == 1)
                updateInfo = Res2Str("dehumi");
            UpdateTextBlock(txtVariable, updateInfo);
            UpdateTextBlock(txtSetupDO18Output, updateInfo);

            //冷却・加熱・加湿切り替え
            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 339);
            // For the switching mode, zero is sequential switching and any nonzero value is
            // integral shift, so no value falls through as "unknown".
            if (baseValue == 0x00)
                updateInfo = Res2Str("sequencial_switching");
            else
                updateInfo = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupCoolingAlternation, updateInfo);

            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 340);
            if (baseValue == 0x00)
                updateInfo = Res2Str("sequencial_switching");
            else
                updateInfo = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHeatingAlternation, updateInfo);

            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 341);
            if (baseValue == 0x00)
                updateInfo = Res2Str("sequencial_switching");
            else
                updateInfo = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHumidAlternation, updateInfo);

            // The damper setpoints are single bytes shown as whole percentages. The damper click
            // handlers read the same positions from recent_data (145 to 148).
            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 345);
            UpdateTextBlock(txtSetupOADamper, string.Format("{0}%", baseValue));
            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 346);
            UpdateTextBlock(txtSetupRADamper, string.Format("{0}%", baseValue));
            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 347);
            UpdateTextBlock(txtSetupEADamper, string.Format("{0}%", baseValue));
            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 348);
            UpdateTextBlock(txtSetupSADamper, string.Format("{0}%", baseValue));

            //Use/Unused
            //AI3
            ao1Value = Util.CalAddress.mGetConverterAddrToLowByte(data, 351);
            // ao1Value and ao2Value are read here from the AI3 and AI4 use registers 351 and 352.
            // They must be set before the sensor-type section below, which uses them to decide
            // whether AI3 and AI4 stay visible.
            if (ao1Value == 0)
                updateInfo = Res2Str("unused");
            else if (ao1Value == 1)
                updateInfo = Res2Str("used");
            UpdateTextBlock(txtSetupAI3Input, updateInfo);

            //AI4
            ao2Value = Util.CalAddress.mGetConverterAddrToLowByte(data, 352);
            if (ao2Value == 0)
                updateInfo = Res2Str("unused");
            else if (ao2Value == 1)
                updateInfo = Res2Str("used");
            UpdateTextBlock(txtSetupAI4Input, updateInfo);

            //Outdoor sensor
            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 353);
            // A row height of 0 collapses the outdoor reading row and 45 restores it. This runs on
            // every frame, so switching the sensor off on the controller hides the row on the next
            // update.
            if (baseValue == 0)
            {
                updateInfo = Res2Str("unused");
                ShowGridRow(rdefOA, false);
            }
            else if (baseValue == 1)
            {
                updateInfo = Res2Str("used");
                ShowGridRow(rdefOA, true);
            }
            UpdateTextBlock(txtSetupOutdoorSensor, updateInfo);

            //Exhaust sensor
            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 354);
            if (baseValue == 0)
            {
                updateInfo = Res2Str("unused");
                ShowGridRow(rdefEA, false);
            }
            else if (baseValue == 1)
            {
                updateInfo = Res2Str("used");
                ShowGridRow(rdefEA, true);
            }
            UpdateTextBlock(txtSetupExhaustSensor, updateInfo);

            //Mix sensor
            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 355);
            if (baseValue == 0)
            {
                updateInfo = Res2Str("unused");
                ShowGridRow(rdefMA, false);
            }
            else if (baseValue == 1)
            {
                updateInfo = Res2Str("used");
                ShowGridRow(rdefMA, true);
            }
            UpdateTextBlock(txtSetupMixSensor, updateInfo);

            // Per-sensor corrections for outdoor, exhaust and mixed air use signed tenths like the
            // main corrections.
            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 356);
            UpdateTextBlock(txtSetupOutdoorTempCorrection, string.Format("{0:F1}℃", sTemp * 0.1));

            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 357);
            UpdateTextBlock(txtSetupOutdoorHumidCorrection, string.Format("{0:F1}%", sTemp * 0.1));

            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 358);
            UpdateTextBlock(txtSetupExhaustTempCorrection, string.Format("{0:F1}℃", sTemp * 0.1));
            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 359);
            UpdateTextBlock(txtSetupExhaustHumidCorrection, string.Format("{0:F1}%", sTemp * 0.1));

            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 360);
            UpdateTextBlock(txtSetupMixTempCorrection, string.Format("{0:F1}℃", sTemp * 0.1));
            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 361);
            UpdateTextBlock(txtSetupMixHumidCorrection, string.Format("{0:F1}%", sTemp * 0.1));

            // Monitoring limits and calibrations (365 to 372) follow the same signed-tenths
            // scaling.
            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 365);
            UpdateTextBlock(txtSetupWatchTempLowerLimit, string.Format("{0:F1}℃", sTemp * 0.1));

            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 366);
            UpdateTextBlock(txtSetupWatchTempUpperLimit, string.Format("{0:F1}℃", sTemp * 0.1));

            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 367);
            UpdateTextBlock(txtSetupWatchHumidLowerLimit, string.Format("{0:F1}%", sTemp * 0.1));

            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 368);
            UpdateTextBlock(txtSetupWatchHumidUpperLimit, string.Format("{0:F1}%", sTemp * 0.1));

            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 371);
            UpdateTextBlock(txtSetupWatchTemperCal, string.Format("{0:F1}℃", sTemp * 0.1));

            sTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 372);
            UpdateTextBlock(txtSetupWatcHumiCal, string.Format("{0:F1}%", sTemp * 0.1));

            // 温湿度センサ
            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 373);
            // Sensor type 0 hides all four analog input readings and their titles. Any other value
            // shows AI1 and AI2, and shows AI3 or AI4 only when its use flag read above is
            // nonzero.
            if (baseValue == 0x00)
            {
                updateInfo = "STH-CR5N";
                ShowControl(txtAI1Title, false);
                ShowControl(txtAI2Title, false);
                ShowControl(txtAI3Title, false);
                ShowControl(txtAI4Title, false);
                ShowControl(txtAI1, false);
                ShowControl(txtAI2, false);
                ShowControl(txtAI3, false);
                ShowControl(txtAI4, false);
            }
            else
            {
                updateInfo = "AI";

                ShowControl(txtAI1Title, true);
                ShowControl(txtAI2Title, true);
                ShowControl(txtAI1, true);
                ShowControl(txtAI2, true);

                if (ao1Value > 0)
                {
                    ShowControl(txtAI3Title, true);  
                    ShowControl(txtAI3, true);
                }
                else
                {
                    ShowControl(txtAI3Title, false);  
                    ShowControl(txtAI3, false);
                }

                if (ao2Value > 0)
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
            UpdateTextBlock(txtSetupSensor, updateInfo);

            //Fan回転比率
            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 374);
            // The fan ratio is a whole percentage taken from one low byte.
            UpdateTextBlock(txtSetupFanProportion, string.Format("{0}%", baseValue));

            baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 375);
            // A damper delay of zero means unused, in line with the other single-byte time
            // settings.
            if (baseValue == 0x00)
                updateInfo = Res2Str("unused");
            else
                updateInfo = string.Format("{0}{1}", baseValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupDamperDelay, updateInfo);

            // Registers 376 and 377 are decoded only for this protocol key, the same key that
            // makes their setup buttons visible in Init.
            if (controller.ProtocolKey == "HVDDC470V132001")
            {
                baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 376);
                // The dehumidifying step uses the cooling table (1 to 4 steps, 5 and 6
                // proportional) when dehumidifying runs by cooling. It uses the heating table (1
                // to 5, then 6 and 7) when it runs by heating. Any other type shows unused
                // whatever register 376 holds.
                if (ao3Value == 0x01) //cooling
                {
                    if (baseValue == 0)
                        updateInfo = Res2Str("unused");
                    else if (baseValue >= 1 && baseValue <= 4)
                        updateInfo = string.Format("{0}{1}", baseValue, Res2Str("step"));
                    else if (baseValue == 5)
                        updateInfo = Res2Str("direct_prop");
                    else if (baseValue == 6)
                        updateInfo = Res2Str("inverse_prop");
                    else
                        updateInfo = "unknown";
                }
                else if (ao3Value == 0x02) //heating
                {
                    if (baseValue == 0)
                        updateInfo = Res2Str("unused");
                    else if (baseValue > 0 && baseValue <= 5)
                        updateInfo = string.Format("{0}{1}", baseValue, Res2Str("step"));
                    else if (baseValue == 6)
                        updateInfo = Res2Str("direct_prop");
                    else if (baseValue == 7)
                        updateInfo = Res2Str("inverse_prop");
                    else
                        updateInfo = "unknown";
                }
                else
                    updateInfo = Res2Str("unused");
                UpdateTextBlock(txtSetupDehumiStep, updateInfo);

                //ミックスダンパー
                baseValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 377);
                // The mix damper opening is shown as a whole percentage, matching the multiplier
                // of 1 in btnSetupMixDamper_Click.
                UpdateTextBlock(txtSetupMixDamper, string.Format("{0}%", baseValue));
            }
        }

        /// <summary>
        /// Changes a grid row height from any thread. On the dispatcher thread it applies the
        /// change at once. Otherwise it queues ShowGridRowCall through BeginInvoke and returns
        /// before the row actually changes.
        /// </summary>
        private void ShowGridRow(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess()) // CheckAccess returns true if you're on the dispatcher thread
            {
                ShowGridRowCall(rdef, bShow);
                return;
            }
            else // Marshaling Call
            {
                rdef.Dispatcher.BeginInvoke(new ShowGridRowDelegate(ShowGridRowCall), rdef, bShow);
            }
        }

        /// <summary>
        /// Delegate type for the marshaled row-height call.
        /// </summary>
        delegate void ShowGridRowDelegate(RowDefinition rdef, bool b);

        /// <summary>
        /// Shown rows are a fixed 45 units high and hidden rows are 0. Changing the visible height
        /// means changing this constant.
        /// </summary>
        private void ShowGridRowCall(RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }



        /// <summary>
        /// Always queues the style change through BeginInvoke, even on the UI thread. The border
        /// therefore changes after the current UpdateUI or InitializeUI call returns, not during
        /// it.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }
        delegate void SetHVACStateDelegate(Border bd, bool bHVACState);

        /// <summary>
        /// Swaps the whole border style between the two resource styles loaded in Init.
        /// </summary>
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }

        //設定温度
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The multiplier 10 pairs with the 0.1 scaling UpdateUI uses for register 259, and the
            // range string and bounds limit entry to -20.0 to 100.0℃. The current value is passed
            // as the displayed text, unit included.
            SetupControllerValue(
                Res2Str("set_temp"),
                txtSetupTemper.Text,
                "℃",
                (ushort)259,
                10,
                Range2Str("-20.0~100.0", "℃"), -20.0, 100.0);
        }
        //設定湿度
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                Res2Str("set_humi"),
                txtSetupHumid.Text,
                "%",
                (ushort)260,
                10,
                Range2Str("0.0~100.0", "%"), 0.0, 100.0);
        }
        //冷却設定偏移
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // The four deviation handlers share the 0.1 to 9.9 range and a multiplier of 10. The
            // upper bound stays far below the 25.5 that a single low byte could show.
            SetupControllerValue(
                Res2Str("cooling_dev"),
                txtSetupCoolingDeviation.Text,
                "℃",
                (ushort)261,
                10,
                Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }
        //加熱設定偏移
        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                Res2Str("heating_dev"),
                txtSetupHeatingDeviation.Text,
                "℃",
                (ushort)262,
                10,
                Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }
        //加湿設定偏移
        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                Res2Str("humidifi_dev"),
                txtSetupHumidifyDeviation.Text,
                "%",
                (ushort)263,
                10,
                Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }
        //乾燥設定偏移
        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                Res2Str("dehumidifi_dev"),
                txtSetupDehumidifyDeviation.Text,
                "%",
                (ushort)264,
                10,
                Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }
        //OAダンパー開度
        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            // The damper handlers build the current value from the cached byte recent_data[145]
            // instead of reading the text block. 145 is the register 345 minus 200, the same
            // offset used for every recent_data index in this class.
            SetupControllerValue(
                Res2Str("oa_damper"),
                string.Format("{0}%", controller.recent_data[145]),
                "%",
                (ushort)345,
                1,
                Range2Str("0~100", "%"), 0, 100);
        }
        //EADダンパー開度
        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                Res2Str("ea_damper"),
                string.Format("{0}%", controller.recent_data[147]),
                "%",
                (ushort)347,
                1,
                Range2Str("0~100", "%"), 0, 100);
        }
        //RAダンパー開度
        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                Res2Str("ra_damper"),
                string.Format("{0}%", controller.recent_data[146]),
                "%",
                (ushort)346,
                1,
                Range2Str("0~100", "%"), 0, 100);
        }
        //SAダンパー開度
        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                Res2Str("sa_damper"),
                string.Format("{0}%", controller.recent_data[148]),
                "%",
                (ushort)348,
                1,
                Range2Str("0~100", "%"), 0, 100);
        }

        //停電復帰
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // Besides the 1 to 250 range, 0 is passed as the special value shown as "unused". The
            // last argument says whether the cached value recent_data[48] for register 248
            // currently equals that special value.
            SetupControllerValue_SingleMatchedValue(
                Res2Str("outage_recovery"),
                txtSetupPowerReturn.Text,
                Res2Str("sec"),
                (ushort)248,
                1,
                Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                true,
                0,// 0 is match
                Res2Str("unused"), controller.recent_data[48] == 0
                );
        }
        //停止時間
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("stop_delay"),
                txtSetupStopDelay.Text,
                Res2Str("sec"),
                (ushort)249,
                1,
                Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                true,
                0,// 0 is match
                Res2Str("unused"), controller.recent_data[49] == 0
                );
        }
        //冷却時間
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("cooling_delay"),
                txtSetupCoolingDelay.Text,
                Res2Str("sec"),
                (ushort)250,
                1,
                Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                true,
                0,// 0 is match
                Res2Str("unused"), controller.recent_data[50] == 0
                );
        }
        //加熱時間
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("heating_delay"),
                txtSetupHeatingDelay.Text,
                Res2Str("sec"),
                (ushort)251,
                1,
                Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                true,
                0,// 0 is match
                Res2Str("unused"), controller.recent_data[51] == 0
                );
        }
        //加湿時間
        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("humi_delay"),
                txtSetupHumidDelay.Text,
                Res2Str("sec"),
                (ushort)252,
                1,
                Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                true,
                0,// 0 is match
                Res2Str("unused"), controller.recent_data[52] == 0
                );
        }
        //ポンプダウン
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("pump_down"),
                txtSetupPumpDown.Text,
                Res2Str("sec"),
                (ushort)253,
                1,
                Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                true,
                0,// 0 is match
                Res2Str("unused"), controller.recent_data[53] == 0
                );
        }
        //低温アラーム
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The special value here is -201, the same marker UpdateUI turns into "unused" for
            // register 255. The dialog range -20.0 to 90.0℃ excludes it.
            SetupControllerValue_SingleMatchedValue(
                Res2Str("alarm_low_temper"),
                txtSetupLowTempAlarm.Text,
                "℃",
                (ushort)255,
                10,
                Range2Str("-20.0~90.0", "℃"), -20.0, 90.0,
                true,
                -201,// -201 is unused
                Res2Str("unused"), controller.recent_data[55] == -201
                );
        }
        //高温アラーム
        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("alarm_high_temper"),
                txtSetupHighTempAlarm.Text,
                "℃",
                (ushort)254,
                10,
                Range2Str("-20.0~90.0", "℃"), -20.0, 90.0,
                true,
                -201,// -201 is unused
                Res2Str("unused"), controller.recent_data[54] == -201
                );
        }
        //低湿度アラーム
        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Humidity alarms use -1 as the special value, matching the check in UpdateUI for
            // registers 256 and 257.
            SetupControllerValue_SingleMatchedValue(
                Res2Str("low_humi_alarm"),
                txtSetuplowHumidAlarm.Text,
                "%",
                (ushort)257,
                10,
                Range2Str("0.0~100.0", "%"), 0.0, 100.0,
                true,
                -1,// -1 is unused
                Res2Str("unused"), controller.recent_data[57] == -1
                );
        }
        //高湿度アラーム
        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("high_humi_alarm"),
                txtSetupHighHumidAlarm.Text,
                "%",
                (ushort)256,
                10,
                Range2Str("0.0~100.0", "%"), 0.0, 100.0,
                true,
                -1,// -1 is unused
                Res2Str("unused"), controller.recent_data[56] == -1
                );
        }
        //停止温度
        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            // This handler uses ParameterSetupControllerValue rather than SetupControllerValue,
            // with the same argument shape: title, current text, unit, register, multiplier, range
            // text and bounds.
            ParameterSetupControllerValue(
                Res2Str("dehumi_stop_temper"),
                txtSetupDeHumidStopTemp.Text,
                "℃",
                (ushort)258,
                10,
                Range2Str("-20.0~90.0", "℃"), -20.0, 90.0
                );
        }

        /// <summary>
        /// Offers the same codes that UpdateUI decodes for register 265, so the chosen key is the
        /// raw code sent. The current selection comes from recent_data[65].
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems li = new ListValueItems();
            li.Add(0x00, Res2Str("unused"));
            li.Add(0x01, Res2Str("step1"));
            li.Add(0x02, Res2Str("step2"));
            li.Add(0x03, Res2Str("step3"));
            li.Add(0x04, Res2Str("step4"));
            li.Add(0x05, Res2Str("direct_prop"));
            li.Add(0x06, Res2Str("inverse_prop"));

            SetupControllerListValue(
                Res2Str("cooling_step"),
                controller.recent_data[65],
                (ushort)265,
                true,
                li
                );
        }

        /// <summary>
        /// The heating list has an extra step5 entry, which shifts direct and inverse to 6 and 7 as
        /// in UpdateUI.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems li = new ListValueItems();
            li.Add(0x00, Res2Str("unused"));
            li.Add(0x01, Res2Str("step1"));
            li.Add(0x02, Res2Str("step2"));
            li.Add(0x03, Res2Str("step3"));
            li.Add(0x04, Res2Str("step4"));
            li.Add(0x05, Res2Str("step5"));
            li.Add(0x06, Res2Str("direct_prop"));
            li.Add(0x07, Res2Str("inverse_prop"));

            SetupControllerListValue(
                Res2Str("heating_step"),
                controller.recent_data[67],
                (ushort)267,
                true,
                li
                );
        }

        /// <summary>
        /// The humidifying list stops at two steps, with proportional modes at 3 and 4.
        /// </summary>
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems li = new ListValueItems();
            li.Add(0x00, Res2Str("unused"));
            li.Add(0x01, Res2Str("step1"));
            li.Add(0x02, Res2Str("step2"));
            li.Add(0x03, Res2Str("direct_prop"));
            li.Add(0x04, Res2Str("inverse_prop"));

            SetupControllerListValue(
                Res2Str("humi_step"),
                controller.recent_data[68],
                (ushort)268,
                true,
                li
                );
        }

        /// <summary>
        /// The three alternation handlers offer only codes 0 and 1, although UpdateUI treats any
        /// nonzero value as integral shift.
        /// </summary>
        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems li = new ListValueItems();
            li.Add(0x00, Res2Str("sequencial_switching"));
            li.Add(0x01, Res2Str("integral_shift"));

            SetupControllerListValue(
                Res2Str("cooling_shift"),
                controller.recent_data[139],
                (ushort)339,
                true,
                li
                );
        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems li = new ListValueItems();
            li.Add(0x00,Res2Str("sequencial_switching"));
            li.Add(0x01, Res2Str("integral_shift"));

            SetupControllerListValue(
                Res2Str("heating_shift"),
                controller.recent_data[140],
                (ushort)340,
                true,
                li
                );
        }

        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems li = new ListValueItems();
            li.Add(0x00, Res2Str("sequencial_switching"));
            li.Add(0x01, Res2Str("integral_shift"));

            SetupControllerListValue(
                Res2Str("humidify_shift"),
                controller.recent_data[141],
                (ushort)341,
                true,
                li
                );
        }

        /// <summary>
        /// Codes 1 and 2 of this setting choose which table btnSetupDehumidStep_Click and UpdateUI
        /// use for the dehumidifying step.
        /// </summary>
        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems li = new ListValueItems();
            li.Add(0x00, Res2Str("unused"));
            li.Add(0x01, Res2Str("cooling"));
            li.Add(0x02, Res2Str("heating"));

            SetupControllerListValue(
                Res2Str("dehumi_type"),
                controller.recent_data[66],
                (ushort)266,
                true,
                li
                );
        }

        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems li = new ListValueItems();
            li.Add(0x00, Res2Str("unused"));
            li.Add(0x01, Res2Str("used"));

            SetupControllerListValue(
                Res2Str("set_humi_in_cooling"),
                controller.recent_data[69],
                (ushort)269,
                true,
                li
                );
        }

        /// <summary>
        /// Writes the register 337 that UpdateUI shows in both txtVariable and txtSetupDO18Output.
        /// </summary>
        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems li = new ListValueItems();
            li.Add(0x00, Res2Str("wl"));
            li.Add(0x01, Res2Str("dehumi"));

            SetupControllerListValue(
                "DO18",
                controller.recent_data[137],
                (ushort)337,
                true,
                li
                );
        }

        //送風機アラーム判定時間
        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The alarm time handlers all accept 1 to 250 seconds with 0 as "unused". Each
            // compares its cached byte at register minus 200, such as recent_data[94] for register
            // 294.
            SetupControllerValue_SingleMatchedValue(
                Res2Str("sf_alarm_time"),
                txtSetupSFAlarm.Text,
                Res2Str("sec"),
                (ushort)294,
                1,
                Range2Str("1~250", Res2Str("sec")), 1, 250.0,
                true,
                0,// 0 is match
                Res2Str("unused"), controller.recent_data[94] == 0
                );
        }

        //還気ファンアラーム判定時間
        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("rf_alarm_time"),
                txtSetupRFAlarm.Text,
                Res2Str("sec"),
                (ushort)295,
                1,
                Range2Str("1~250", Res2Str("sec")), 1, 250.0,
                true,
                0,// 0 is match
                Res2Str("unused"), controller.recent_data[95] == 0
                );
        }

        //冷却コンプアラーム判定時間
        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("alarm_time_comp"),
                txtSetupCompAlarm.Text,
                Res2Str("sec"),
                (ushort)296,
                1,
                Range2Str("1~250", Res2Str("sec")), 1, 250.0,
                true,
                0,// 0 is match
                Res2Str("unused"), controller.recent_data[96] == 0
                );
        }

        //加熱ヒータアラーム判定時間
        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("alarm_time_heating"),
                txtSetupHeatingAlarm.Text,
                Res2Str("sec"),
                (ushort)300,
                1,
                Range2Str("1~250", Res2Str("sec")), 1, 250.0,
                true,
                0,// 0 is match
                Res2Str("unused"), controller.recent_data[100] == 0
                );
        }

        //加湿ヒータアラーム判定時間
        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("humidify_alarm_time"),
                txtSetupHumidAlarm.Text,
                Res2Str("sec"),
                (ushort)301,
                1,
                Range2Str("1~250", Res2Str("sec")), 1, 250.0,
                true,
                0,// 0 is match
                Res2Str("unused"), controller.recent_data[101] == 0
                );
        }

        //漏水検知アラーム判定時間
        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("alarm_time_wl"),
                txtSetupLeakAlarm.Text,
                Res2Str("sec"),
                (ushort)302,
                1,
                Range2Str("1~250", Res2Str("sec")), 1, 250.0,
                true,
                0,// 0 is match
                Res2Str("unused"), controller.recent_data[102] == 0
                );
        }

        //差圧アラーム判定時間
        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("dp_alarm_time"),
                txtSetupDPAlarm.Text,
                Res2Str("sec"),
                (ushort)303,
                1,
                Range2Str("1~250", Res2Str("sec")), 1, 250.0,
                true,
                0,// 0 is match
                Res2Str("unused"), controller.recent_data[103] == 0
                );
        }

        //ハロンアラーム判定時間
        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("alarm_time_halon"),
                txtSetupHalonAlarm.Text,
                Res2Str("sec"),
                (ushort)306,
                1,
                Range2Str("1~250", Res2Str("sec")), 1, 250.0,
                true,
                0,// 0 is match
                Res2Str("unused"), controller.recent_data[106] == 0
                );
        }

        //リモートアラーム判定時間
        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("alarm_time_remote"),
                txtSetupRemoteAlarm.Text,
                Res2Str("sec"),
                (ushort)307,
                1,
                Range2Str("1~250", Res2Str("sec")), 1, 250.0,
                true,
                0,// 0 is match
                Res2Str("unused"), controller.recent_data[107] == 0
                );
        }

        /// <summary>
        /// The control limit handlers do not compare the upper limit with the lower one. Each
        /// register is checked only against its own range.
        /// </summary>
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("control_temper_max"),
                txtSetupTempUpperLimit.Text,
                "℃",
                (ushort)334,
                10,
                Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("control_temper_min"),
                txtSetupTempLowerLimit.Text,
                "℃",
                (ushort)333,
                10,
                Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }

        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("control_humi_max"),
                txtSetupHumidUpperLimit.Text,
                "%",
                (ushort)336,
                10,
                Range2Str("0.0~100.0", "%"), 0.0, 100.0);
        }

        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("control_humi_min"),
                txtSetupHumidLowerLimit.Text,
                "%",
                (ushort)335,
                10,
                Range2Str("0.0~100.0", "%"), 0.0, 100.0);
        }

        //室外センサ
        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            // Turning a sensor on or off here changes the grid row visibility only once UpdateUI
            // receives a frame with the new register 353, 354 or 355 value.
            ListValueItems li = new ListValueItems();
            li.Add(0x00, Res2Str("unused"));
            li.Add(0x01, Res2Str("used"));

            SetupControllerListValue(
                Res2Str("oa_sensor"),
                controller.recent_data[153],
                (ushort)353,
                true,
                li
                );
        }

        //排気センサ
        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems li = new ListValueItems();
            li.Add(0x00, Res2Str("unused"));
            li.Add(0x01, Res2Str("used"));

            SetupControllerListValue(
                Res2Str("ea_sensor"),
                controller.recent_data[154],
                (ushort)354,
                true,
                li
                );
        }

        //混合センサ
        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems li = new ListValueItems();
            li.Add(0x00, Res2Str("unused"));
            li.Add(0x01, Res2Str("used"));

            SetupControllerListValue(
                Res2Str("mix_sensor"),
                controller.recent_data[155],
                (ushort)355,
                true,
                li
                );
        }

        /// <summary>
        /// The AI3 and AI4 use flags also control whether those inputs are visible when the sensor
        /// type is not 0.
        /// </summary>
        private void btnSetupAI3Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems li = new ListValueItems();
            li.Add(0x00, Res2Str("unused"));
            li.Add(0x01, Res2Str("used"));

            SetupControllerListValue(
                "AI3",
                controller.recent_data[151],
                (ushort)351,
                true,
                li
                );
        }

        private void btnSetupAI4Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems li = new ListValueItems();
            li.Add(0x00, Res2Str("unused"));
            li.Add(0x01, Res2Str("used"));

            SetupControllerListValue(
                "AI4",
                controller.recent_data[152],
                (ushort)352,
                true,
                li
                );
        }

        /// <summary>
        /// The MIX code 0x0A is offered only for the protocol key checked in Init. For other keys
        /// the list stops at Fan (0x09).
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems li = new ListValueItems();
            li.Add(0x00, Res2Str("cooling"));
            li.Add(0x01, Res2Str("heating"));
            li.Add(0x02, Res2Str("humidify"));
            li.Add(0x03, Res2Str("temper"));
            li.Add(0x04, Res2Str("humi"));
            li.Add(0x05, "OA");
            li.Add(0x06, "EA");
            li.Add(0x07, "RA");
            li.Add(0x08, "SA");
            li.Add(0x09, "Fan");

            if (controller.ProtocolKey == "HVDDC470V132001")
                li.Add(0x0A, "Mix");

            SetupControllerListValue(
                "AO1",
                controller.recent_data[125],
                (ushort)325,
                true,
                li
                );
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems li = new ListValueItems();
            li.Add(0x00, Res2Str("cooling"));
            li.Add(0x01, Res2Str("heating"));
            li.Add(0x02, Res2Str("humidify"));
            li.Add(0x03, Res2Str("temper"));
            li.Add(0x04, Res2Str("humi"));
            li.Add(0x05, "OA");
            li.Add(0x06, "EA");
            li.Add(0x07, "RA");
            li.Add(0x08, "SA");
            li.Add(0x09, "Fan");

            if (controller.ProtocolKey == "HVDDC470V132001")
                li.Add(0x0A, "Mix");

            SetupControllerListValue(
                "AO2",
                controller.recent_data[126],
                (ushort)326,
                true,
                li
                );
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems li = new ListValueItems();
            li.Add(0x00, Res2Str("cooling"));
            li.Add(0x01, Res2Str("heating"));
            li.Add(0x02, Res2Str("humidify"));
            li.Add(0x03, Res2Str("temper"));
            li.Add(0x04, Res2Str("humi"));
            li.Add(0x05, "OA");
            li.Add(0x06, "EA");
            li.Add(0x07, "RA");
            li.Add(0x08, "SA");
            li.Add(0x09, "Fan");

            if (controller.ProtocolKey == "HVDDC470V132001")
                li.Add(0x0A, "Mix");

            SetupControllerListValue(
                "AO3",
                controller.recent_data[127],
                (ushort)327,
                true,
                li
                );
        }

        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems li = new ListValueItems();
            li.Add(0x00, Res2Str("cooling"));
            li.Add(0x01, Res2Str("heating"));
            li.Add(0x02, Res2Str("humidify"));
            li.Add(0x03, Res2Str("temper"));
            li.Add(0x04, Res2Str("humi"));
            li.Add(0x05, "OA");
            li.Add(0x06, "EA");
            li.Add(0x07, "RA");
            li.Add(0x08, "SA");
            li.Add(0x09, "Fan");

            if (controller.ProtocolKey == "HVDDC470V132001")
                li.Add(0x0A, "Mix");

            SetupControllerListValue(
                "AO4",
                controller.recent_data[128],
                (ushort)328,
                true,
                li
                );
        }

        /// <summary>
        /// The AO correction handlers pass whole percentages with a multiplier of 1 and a range of
        /// -50 to 50.
        /// </summary>
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("ao1_cal"),
                txtSetupAO1Correction.Text,
                "%",
                (ushort)329,
                1,
                Range2Str("-50~50", "%"), -50.0, 50.0);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("ao2_cal"),
                txtSetupAO2Correction.Text,
                "%",
                (ushort)330,
                1,
                Range2Str("-50~50", "%"), -50.0, 50.0);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("ao3_cal"),
                txtSetupAO3Correction.Text,
                "%",
                (ushort)331,
                1,
                Range2Str("-50~50", "%"), -50.0, 50.0);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("ao4_cal"),
                txtSetupAO4Correction.Text,
                "%",
                (ushort)332,
                1,
                Range2Str("-50~50", "%"), -50.0, 50.0);
        }

        /// <summary>
        /// Temperature corrections allow -9.9 to 9.9℃ in tenths, and the humidity corrections below
        /// allow -20.0 to 20.0%.
        /// </summary>
        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("temper_cal"),
                txtSetupTempCorrection.Text,
                "℃",
                (ushort)312,
                10,
                Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("humi_cal"),
                txtSetupHumidCorrection.Text,
                "%",
                (ushort)313,
                10,
                Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }

        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("oa_temper_cal"),
                txtSetupOutdoorTempCorrection.Text,
                "℃",
                (ushort)356,
                10,
                Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("oa_humi_cal"),
                txtSetupOutdoorHumidCorrection.Text,
                "%",
                (ushort)357,
                10,
                Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }

        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("ea_temper_cal"),
                txtSetupExhaustTempCorrection.Text,
                "℃",
                (ushort)358,
                10,
                Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("ea_humi_cal"),
                txtSetupExhaustHumidCorrection.Text,
                "%",
                (ushort)359,
                10,
                Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
                  
        }

        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("mix_temp_cal"),
                txtSetupMixTempCorrection.Text,
                "℃",
                (ushort)360,
                10,
                Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("mix_humi_cal"),
                txtSetupMixHumidCorrection.Text,
                "%",
                (ushort)361,
                10,
                Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }

        /// <summary>
        /// Unlike the other temperature corrections, the monitoring temperature calibration allows
        /// -20.0 to 20.0℃.
        /// </summary>
        private void btnSetupWatchHumiCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("monitoring_humi_cal"),
                txtSetupWatcHumiCal.Text,
                "%",
                (ushort)372,
                10,
                Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }

        private void btnSetupWatchTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("monitoring_temper_cal"),
                txtSetupWatchTemperCal.Text,
                "℃",
                (ushort)371,
                10,
                Range2Str("-20.0~20.0", "℃"), -20.0, 20.0);
        }

        //温湿センサ
        private void btnSetupSensor_Click(object sender, RoutedEventArgs e)
        {
            // Code 0 is the first label and 1 is AI. UpdateUI hides all analog input readings for
            // code 0.
            ListValueItems li = new ListValueItems();
            li.Add(0x00, "STH-CR5N");
            li.Add(0x01, "AI");

            SetupControllerListValue(
                Res2Str("control_sensor"),
                controller.recent_data[173],
                (ushort)373,
                true,
                li
                );
        }
        //Fan回転比率
        private void btnSetupFanProportion_Click(object sender, RoutedEventArgs e)
        {
            // This uses the non-parameter setup helper with a multiplier of 1 for the 0 to 100%
            // range.
            SetupControllerValue(
                Res2Str("fan_rate"),
                txtSetupFanProportion.Text,
                "%",
                (ushort)374,
                1,
                Range2Str("0~100", "%"), 0.0, 100.0);
        }

        /// <summary>
        /// Passes 0 as the "unused" value. The comparison with 0x00 on recent_data[175] tells the
        /// dialog whether the damper delay is currently unused.
        /// </summary>
        private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("damper_delay"),
                txtSetupDamperDelay.Text,
                Res2Str("sec"),
                (ushort)375,
                1,
                Range2Str("1~250", Res2Str("sec")), 1.0, 250.0,
                true,
                0,// 0 is match
                Res2Str("unused"), (controller.recent_data[175] == 0x00)
                );
        }

        /// <summary>
        /// Monitoring limits share the control limit ranges: -50.0 to 100.0℃ and 0.0 to 100.0%.
        /// </summary>
        private void btnSetupWatchTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("monitoring_temper_upper_limit"),
                txtSetupWatchTempUpperLimit.Text,
                "℃",
                (ushort)366,
                10,
                Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);

        }

        private void btnSetupWatchTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("monitoring_temper_lower_limit"),
                txtSetupWatchTempLowerLimit.Text,
                "℃",
                (ushort)365,
                10,
                Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }

        private void btnSetupWatchHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("monitoring_humi_upper_limit"),
                txtSetupWatchHumidUpperLimit.Text,
                "%",
                (ushort)368,
                10,
                Range2Str("0.0~100.0", "%"), 0.0, 100.0);
        }

        private void btnSetupWatchHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("monitoring_humi_lower_limit"),
                txtSetupWatchHumidLowerLimit.Text,
                "%",
                (ushort)367,
                10,
                Range2Str("0.0~100.0", "%"), 0.0, 100.0);

        }

        /// <summary>
        /// Like the damper handlers, the current text comes from the cached byte recent_data[177]
        /// rather than the text block.
        /// </summary>
        private void btnSetupMixDamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                Res2Str("mix_damper"),
                string.Format("{0}%", controller.recent_data[177]),
                "%",
                (ushort)377,
                1,
                Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// Builds the step list from the cached dehumidifying type. Type 1 adds four steps and two
        /// proportional modes, and type 2 adds five steps and two proportional modes. Any other
        /// type leaves only the "unused" entry.
        /// </summary>
        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems li = new ListValueItems();
            li.Add(0x00, Res2Str("unused"));
            // This local shadows nothing but shares its name with the UpdateUI local. It reads
            // recent_data[66], which is register 266, the same dehumidifying type.
            int ao3Value = controller.recent_data[66];
            if (ao3Value == 1) //cooling
            {
                li.Add(0x01, Res2Str("step1_3"));
                li.Add(0x02, Res2Str("step2_3"));
                li.Add(0x03, Res2Str("step3_3"));
                li.Add(0x04, Res2Str("step4_3"));
                li.Add(0x05, Res2Str("direct_prop"));
                li.Add(0x06, Res2Str("inverse_prop"));
            }
            else if (ao3Value == 2)//heating
            {
                li.Add(0x01, Res2Str("step1_3"));
                li.Add(0x02, Res2Str("step2_3"));
                li.Add(0x03, Res2Str("step3_3"));
                li.Add(0x04, Res2Str("step4_3"));
                li.Add(0x05, Res2Str("step5_3"));
                li.Add(0x06, Res2Str("direct_prop"));
                li.Add(0x07, Res2Str("inverse_prop"));
            }

            SetupControllerListValue(
                Res2Str("dehumi_step"),
                controller.recent_data[176],
                (ushort)376,
                true,
                li
                );
        }

        /// <summary>
        /// On/Offボタン制御
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller an error box appears and nothing is sent. Otherwise bit 0x01 of
            // register 244 is sent with the cached register value, the same bit UpdateUI uses for
            // the power image.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            else
                SetupChangePowerValue((ushort)244, (ushort)controller.recent_data[44], 0x01);
        }

        /// <summary>
        /// Opens the schedule dialog, filled from the cache: recent_data[162] is the enable flag,
        /// 71 to 77 the start indexes from Sunday to Saturday, 78 to 84 the end indexes, and 85 to
        /// 91 the per-day use flags. Combo indexes are taken as the raw cached values.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            ScheduleWndForHVAC w = new ScheduleWndForHVAC();
            // ComboBox起動値設定
            if (controller.recent_data[162] > 0) w.chkUseSchedule.IsChecked = true;
            // Checkboxes are only ever checked here, never cleared, so each one keeps the dialog's
            // default when its cached flag is zero.
            if (controller.recent_data[85] > 0) w.chkSundayUse.IsChecked = true;
            w.cmbSundayStartTime.SelectedIndex = controller.recent_data[71];
            w.cmbSundayEndTime.SelectedIndex = controller.recent_data[78];
            if (controller.recent_data[86] > 0) w.chkMondayUse.IsChecked = true;
            w.cmbMondayStartTime.SelectedIndex = controller.recent_data[72];
            w.cmbMondayEndTime.SelectedIndex = controller.recent_data[79];
            if (controller.recent_data[87] > 0) w.chkTuesdayUse.IsChecked = true;
            w.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[73];
            w.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[80];
            if (controller.recent_data[88] > 0) w.chkWednsdayUse.IsChecked = true;
            w.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[74];
            w.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[81];
            if (controller.recent_data[89] > 0) w.chkThursdayUse.IsChecked = true;
            w.cmbThursdayStartTime.SelectedIndex = controller.recent_data[75];
            w.cmbThursdayEndTime.SelectedIndex = controller.recent_data[82];
            if (controller.recent_data[90] > 0) w.chkFridayUse.IsChecked = true;
            w.cmbFridayStartTime.SelectedIndex = controller.recent_data[76];
            w.cmbFridayEndTime.SelectedIndex = controller.recent_data[83];
            if (controller.recent_data[91] > 0) w.chkSaturdayUse.IsChecked = true;
            w.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[77];
            w.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[84];

            // Nothing is written unless the dialog returns true. A cancelled dialog leaves the
            // controller unchanged.
            if ((bool)w.ShowDialog())
            {
                // Changes are refused while bit 0x01 of the cached register 244 shows the unit as
                // running. The check comes after the dialog closes, so the user's edits are
                // discarded with a message.
                int curControllerOnOffState = controller.recent_data[44];
                bool curPowerOn = (curControllerOnOffState & 0x01) > 0 ? true : false;
                if (curPowerOn == true)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }
                ushort val;

                // 使う使わないを退避
                val = (w.chkUseSchedule.IsChecked.Value) ? (ushort)1 : (ushort)0;
                // The write order is the enable flag (362), then start times 271 to 277, end times
                // 278 to 284, and day flags 285 to 291. Each value is the combo index or 0/1
                // converted to double.
                SetValueForController((ushort)362, (double)val);

                // 開始時刻をUSS11rに送信
                val = (ushort)w.cmbSundayStartTime.SelectedIndex;
                // Start time registers follow the dialog's Sunday-first order, one register per
                // day, from 271 to 277.
                SetValueForController((ushort)271, (double)val);
                val = (ushort)w.cmbMondayStartTime.SelectedIndex;
                SetValueForController((ushort)272, (double)val);
                val = (ushort)w.cmbTuesdayStartTime.SelectedIndex;
                SetValueForController((ushort)273, (double)val);
                val = (ushort)w.cmbWednsdayStartTime.SelectedIndex;
                SetValueForController((ushort)274, (double)val);
                val = (ushort)w.cmbThursdayStartTime.SelectedIndex;
                SetValueForController((ushort)275, (double)val);
                val = (ushort)w.cmbFridayStartTime.SelectedIndex;
                SetValueForController((ushort)276, (double)val);
                val = (ushort)w.cmbSaturdayStartTime.SelectedIndex;
                SetValueForController((ushort)277, (double)val);
                // 終了時刻をUSS11rに送信
                val = (ushort)w.cmbSundayEndTime.SelectedIndex;
                // End time registers run from 278 to 284 in the same day order.
                SetValueForController((ushort)278, (double)val);
                val = (ushort)w.cmbMondayEndTime.SelectedIndex;
                SetValueForController((ushort)279, (double)val);
                val = (ushort)w.cmbTuesdayEndTime.SelectedIndex;
                SetValueForController((ushort)280, (double)val);
                val = (ushort)w.cmbWednsdayEndTime.SelectedIndex;
                SetValueForController((ushort)281, (double)val);
                val = (ushort)w.cmbThursdayEndTime.SelectedIndex;
                SetValueForController((ushort)282, (double)val);
                val = (ushort)w.cmbFridayEndTime.SelectedIndex;
                SetValueForController((ushort)283, (double)val);
                val = (ushort)w.cmbSaturdayEndTime.SelectedIndex;
                SetValueForController((ushort)284, (double)val);
                // 曜日使用不使用をUSS11rに送信
                val = (ushort)((w.chkSundayUse.IsChecked.Value) ? 1 : 0);
                // Day use flags go to 285 to 291. Only the final Saturday write passes the
                // "changed_schedule" message.
                SetValueForController((ushort)285, (double)val);
                val = (ushort)((w.chkMondayUse.IsChecked.Value) ? 1 : 0);
                SetValueForController((ushort)286, (double)val);
                val = (ushort)((w.chkTuesdayUse.IsChecked.Value) ? 1 : 0);
                SetValueForController((ushort)287, (double)val);
                val = (ushort)((w.chkWednsdayUse.IsChecked.Value) ? 1 : 0);
                SetValueForController((ushort)288, (double)val);
                val = (ushort)((w.chkThursdayUse.IsChecked.Value) ? 1 : 0);
                SetValueForController((ushort)289, (double)val);
                val = (ushort)((w.chkFridayUse.IsChecked.Value) ? 1 : 0);
                SetValueForController((ushort)290, (double)val);
                val = (ushort)((w.chkSaturdayUse.IsChecked.Value) ? 1 : 0);
                SetValueForController((ushort)291, (double)val, Res2Str("changed_schedule"));
            }
        }

        /// <summary>
        /// Returns the view to its no-data state. It sets the mode borders to the off style, the
        /// power image to state 0, hides both stop labels, clears every text block that UpdateUI
        /// fills, and switches the LEDs and animation flags off.
        /// </summary>
        public override void InitializeUI()
        {
            SetHVACState(bdCooing, false);
            SetHVACState(bdHeating, false);
            SetHVACState(bdHumid, false);
            SetHVACState(bdDehumid, false);

            // A value and mask of 0 give the power image its off state.
            SetImagePowerButton(imgPower, 0, 0);

            // Hides the stop labels immediately. The timer tick later keeps them hidden or blinks
            // them according to the flags from the last UpdateUI.
            ShowControl(txtHaronStop, false);
            ShowControl(txtRemoteStop, false);

            //設定項目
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

            // A byte value of 0x00 with each mask makes every bit test fail, so each output LED
            // gets the same state it would get from an all-clear frame.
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

            //警告状態
            SetLEDForWarning(0x00, 0x01, imgWarnSupplyFan);
            // The warning LEDs are cleared the same way, mask for mask as in UpdateUI.
            SetLEDForWarning(0x00, 0x02, imgWarnReturnFan);
            SetLEDForWarning(0x00, 0x10, imgWarnAI1Sensor);
            SetLEDForWarning(0x00, 0x20, imgWarnAI2Sensor);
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

            //出力
            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");
            UpdateTextBlock(txtAO4, "");
            //入力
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

            // Hides the extra fans and all four dampers. The damper found-flags are local to
            // UpdateUI, so the next frame decides again which dampers to show.
            UpdateAnimation(ani, "ShowEAFan", false);

            UpdateAnimation(ani, "ShowRAFan", false);

            UpdateAnimation(ani, "ShowOADamper", false);
            UpdateAnimation(ani, "ShowRADamper", false);
            UpdateAnimation(ani, "ShowEADamper", false);
            UpdateAnimation(ani, "ShowSADamper", false);


            // Switches off the cooling, heating and steam animations that UpdateUI drives from
            // registers 207 to 209. The humidifier animations are not reset here.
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
    }
}
