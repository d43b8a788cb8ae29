/*
 * Drives a WPF detail panel for one HVAC controller. UpdateUI takes a raw status frame and decodes
 * fixed addresses into readings, LED states, animation keys and setup texts. Each click handler
 * opens a setup dialog through base-class helpers for a single address, reading its current value
 * from controller.recent_data at the address minus 200 (address 345 is recent_data[145]). Two stop
 * flags computed in UpdateUI are drawn only by a one-second DispatcherTimer that blinks two text
 * blocks. InitializeUI blanks what UpdateUI fills, and one protocol key enables extra mix-damper
 * and dehumidifying-step controls in Init, UpdateUI and the AO option lists.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using XLanguage;

using Common;
using Util;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACDDC470V101.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACDDC470V101 : BaseDetailView
    {
        /// <summary>
        /// Styles for the four HVAC state borders, resolved once in Init and swapped by
        /// SetHVACStateCall; the as cast in Init leaves a field null when its resource is not a
        /// Style.
        /// </summary>
        private Style hvacOnStyle = null;
        private Style hvacOffStyle = null;

        /// <summary>
        /// Blink requests written by UpdateUI and read by stopFlickerTimer_Tick; each is true only
        /// while its raw enable byte is nonzero and its two compared bits agree.
        /// </summary>
        bool bHaronStop = false;
        bool bRemoteStop = false;

        /// <summary>
        /// One-second timer that toggles txtHaronStop and txtRemoteStop; after construction it is
        /// the only code here that makes those texts visible.
        /// </summary>
        private DispatcherTimer stopFlickerTimer = null;
        
        /// <summary>
        /// Parameterless constructor: controller is not assigned here, so the protocol-key check in
        /// Init is skipped and the extra setup buttons keep their XAML visibility.
        /// </summary>
        public DV_HVACDDC470V101()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Sets the controller name text and the controller before calling Init, because Init reads
        /// controller.ProtocolKey to decide whether the mix-damper and dehumidifying-step buttons
        /// appear.
        /// </summary>
        public DV_HVACDDC470V101(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;

            Init();
        }

        /// <summary>
        /// Setup shared by both constructors: resolves the two state styles, starts the blink
        /// timer, hides every fan and damper animation until a frame arrives, and enables the
        /// protocol-specific setup buttons.
        /// </summary>
        private void Init()
        {
            // The as cast yields null instead of throwing when the resource exists but is not a
            // Style.
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            // The timer starts here and runs while the view is loaded. UpdateUI only sets
            // bHaronStop and bRemoteStop, and the blinking happens on the timer's dispatcher
            // thread.
            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += stopFlickerTimer_Tick;
            // A one-second interval gives one blink cycle every two seconds: visible for one tick,
            // hidden for the next.
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();            
            // Loaded starts the timer again after the view is reattached, and Unloaded stops it so
            // ticks do not keep touching text blocks of a view that is no longer shown.
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();

            // Every fan and damper animation starts hidden; UpdateUI later shows only the dampers
            // that some AO output is assigned to.
            UpdateAnimation(ani, "ShowEAFan", false);
            UpdateAnimation(ani, "ShowRAFan", false);
            UpdateAnimation(ani, "ShowOADamper", false);
            UpdateAnimation(ani, "ShowRADamper", false);
            UpdateAnimation(ani, "ShowEADamper", false);
            UpdateAnimation(ani, "ShowSADamper", false);

            if (controller != null)
            {
                // The same protocol key gates the mix-damper and dehumidifying-step decoding at
                // the end of UpdateUI and the extra Mix entry in the four AO option lists, so
                // these places have to change together.
                if (controller.ProtocolKey == "HVDDC470V132001")
                {
                    // 제습 단계 본기만 가능하게
                    ShowControl(btnSetupMixDamper, true);
                    ShowControl(btnSetupDehumiStep, true);
                }
            }
        }

        /// <summary>
        /// Runs on the dispatcher thread once per second. While a flag is set the matching text
        /// alternates between Visible and Hidden; once the flag is cleared the text is forced
        /// Hidden on the next tick, so it can stay visible for up to one second after UpdateUI
        /// clears the flag.
        /// </summary>
        private void stopFlickerTimer_Tick(object sender, EventArgs e)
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
                // Hidden rather than Collapsed keeps the text's layout space, so neighbouring
                // elements do not shift while it blinks.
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
        /// Decodes one status frame into the UI. Words are read through the CalAddress helpers at
        /// fixed addresses, while a few bytes are read straight from data by raw index; both kinds
        /// of numbers are fixed positions and must not be renumbered. Only a null or empty frame is
        /// rejected before decoding. Text and animation updates go through base-class helpers, and
        /// state borders and grid rows are queued on their dispatcher.
        /// </summary>
        public override void UpdateUI(Byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] srcData = new byte[2];
            Int16 e_i16;
            UInt16 e_u16;
            string strData;
            double rData;
            string strCooling = string.Empty;
            string strHeating = string.Empty;
            string strHumi = string.Empty;
            string strDehumi = string.Empty;
            string strOutdoorTemp = string.Empty;
            string strOutdoorHumi = string.Empty;
            string strExhaustTemp = string.Empty;
            string strExhaustHumi = string.Empty;
            // warningValue is reused as a scratch byte for many unrelated fields below, so each
            // block assigns it before testing it.
            Byte warningValue, coolingValue, heatingValue, humiValue, dehumivalue;
            bool[] bDmpr = new bool[4];

            #region * Output

            // Each call tests one mask against the byte: data[18] carries eight outputs in bits 0
            // to 7, so a value of 0x09 lights the supply fan (mask 1) and compressor 1 (mask 8)
            // and leaves the other six off.
            SetLEDForSystem(data[18], 1, imgOutputSupplyFan);
            SetLEDForSystem(data[18], 2, imgOutputReturnFan);
            SetLEDForSystem(data[18], 4, imgOutputSol1);
            SetLEDForSystem(data[18], 8, imgOutputComp1);
            SetLEDForSystem(data[18], 16, imgOutputSol2);
            SetLEDForSystem(data[18], 32, imgOutputComp2);
            SetLEDForSystem(data[18], 64, imgOutputSol3);
            SetLEDForSystem(data[18], 128, imgOutputComp3);

            // data[20] continues the output list with the same one-mask-per-LED scheme, covering
            // solenoid and compressor 4, five heaters and humidifier 1.
            SetLEDForSystem(data[20], 1, imgOutputSol4);
            SetLEDForSystem(data[20], 2, imgOutputComp4);
            SetLEDForSystem(data[20], 4, imgOutputHeater1);
            SetLEDForSystem(data[20], 8, imgOutputHeater2);
            SetLEDForSystem(data[20], 16, imgOutputHeater3);
            SetLEDForSystem(data[20], 32, imgOutputHeater4);
            SetLEDForSystem(data[20], 64, imgOutputHeater5);
            SetLEDForSystem(data[20], 128, imgOutputHumi1);

            // data[22] only has its three lowest bits read here.
            SetLEDForSystem(data[22], 1, imgOutputHumi2);
            SetLEDForSystem(data[22], 2, imgOutputVariable);
            SetLEDForSystem(data[22], 4, imgOutputWaterSupply);

            // Scratch bits shared by the two stop checks below.
            bool b1, b2;

            // BIT0: 외부연동
            if (data[216] != 0)
            {
                // bHaronStop is set when bit 0x01 of data[28] and bit 0x10 of data[187] agree,
                // both set or both clear: data[28]=0x01 with data[187]=0x10 gives true, 0x01 with
                // 0x00 gives false, and 0x00 with 0x00 gives true again.
                b1 = (data[28] & 0x01) > 0;
                b2 = (data[187] & 0x10) > 0;

                if (b1 == b2)
                    bHaronStop = true;
                else
                    bHaronStop = false;
            }
            else
                bHaronStop = false;

            // BIT1: 리모컨연동
            if (data[218] != 0)
            {
                // Same agreement test for bRemoteStop, using bit 0x02 of data[28] and bit 0x20 of
                // data[187], and only while the raw byte data[218] is nonzero; otherwise the flag
                // is cleared.
                b1 = (data[28] & 0x02) > 0;
                b2 = (data[187] & 0x20) > 0;

                if (b1 == b2)
                    bRemoteStop = true;
                else
                    bRemoteStop = false;
            }
            else
                bRemoteStop = false;


            #endregion

            #region * Reading value

            // Signed word scaled by 0.1: a raw 235 shows as 23.5℃ and a raw -15 as -1.5℃. The
            // animation receives the same number without the unit.
            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
            rData = (double)e_i16 * 0.1;
            strData = string.Format("{0:F1}℃", rData);
            UpdateTextBlock(curTemper, strData);

            UpdateAnimation(ani, "Temper",
                string.Format("{0:F1}", rData));

            // Humidity is read unsigned with the same 0.1 scaling, so a raw 655 shows as 65.5%.
            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 214);
            rData = (double)e_u16 * 0.1;
            strData = string.Format("{0:F1}%", rData);
            UpdateTextBlock(curHumid, strData);

            UpdateAnimation(ani, "Humi",
                string.Format("{0:F1}", rData));

            // AO readings are whole percentages with no scaling; unlike temperature and humidity,
            // the animation receives the text with its % sign.
            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 215);
            strData = string.Format("{0}%", e_u16);
            UpdateTextBlock(txtAO1, strData);

            UpdateAnimation(ani, "Cooling", strData);

            // AO2 at 216 feeds the heating animation; AO3 at 217 and AO4 at 218 follow the same
            // pattern for humidifying and dehumidifying.
            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
            strData = string.Format("{0}%", e_u16);
            UpdateTextBlock(txtAO2, strData);

            UpdateAnimation(ani, "Heating", strData);

            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
            strData = string.Format("{0}%", e_u16);
            UpdateTextBlock(txtAO3, strData);

            UpdateAnimation(ani, "Humidifying", strData);

            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
            strData = string.Format("{0}%", e_u16);
            UpdateTextBlock(txtAO4, strData);

            UpdateAnimation(ani, "Dehumidifying", strData);

            // AI1 and AI2 are always formatted with 0.1 scaling; AI3 and AI4 below show the unused
            // label instead when their enable byte at 351 or 352 is zero.
            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 220);            
            UpdateTextBlock(txtAI1, string.Format("{0:F1}℃", e_i16 * 0.1));

            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 221);            
            UpdateTextBlock(txtAI2, string.Format("{0:F1}%", e_i16 * 0.1));

            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 351) == 0)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0:F1}℃", e_i16 * 0.1);
            UpdateTextBlock(txtAI3, strData);

            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 352) == 0)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0:F1}%", e_i16 * 0.1);
            UpdateTextBlock(txtAI4, strData);

            #region * STARTUP NOTE - Start Up 조건 정보 Update
            
            // Current step counts are shown as the number followed by the localized step word, so
            // a raw 2 becomes "2" plus Res2Str("step").
            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 226);
            string strDehumiStep = string.Format("{0}{1}", e_u16, Res2Str("step"));
            UpdateTextBlock(txtDehumiStep, strDehumiStep);

            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 227);
            strCooling = string.Format("{0}{1}", e_u16, Res2Str("step"));
            UpdateTextBlock(txtCoolingStep, strCooling);

            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 228);
            strHeating = string.Format("{0}{1}", e_u16, Res2Str("step"));
            UpdateTextBlock(txtHeatingStep, strHeating);

            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 229);
            strHumi = string.Format("{0}{1}", e_u16, Res2Str("step"));
            UpdateTextBlock(txtHumiStep, strHumi);

            // Each outdoor, exhaust and mixed pair shares one enable byte (353, 354, 355); when it
            // is zero both values show "-" instead of a reading, and the sensor blocks further
            // down also collapse the matching grid row.
            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 230);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 353) == 0)
                strData = "-";
            else
                strData = string.Format("{0:F1}℃", e_i16 * 0.1);
            UpdateTextBlock(curOutdoorTemper, strData);

            // The humidity of each pair is read unsigned while its temperature is read signed, so
            // only temperatures can display below zero.
            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 231);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 353) == 0)
                strData = "-";
            else
                strData = string.Format("{0:F1}%", e_u16 * 0.1);
            UpdateTextBlock(curOutdoorHumi, strData);

            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 232);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 354) == 0)
                strData = "-";
            else
                strData = string.Format("{0:F1}℃", e_i16 * 0.1);
            UpdateTextBlock(curExhaustTemper, strData);

            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 233);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 354) == 0)
                strData = "-";
            else
                strData = string.Format("{0:F1}%", e_u16 * 0.1);
            UpdateTextBlock(curExhaustHumi, strData);

            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 234);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 355) == 0)
                strData = "-";
            else
                strData = string.Format("{0:F1}℃", e_i16 * 0.1);
            UpdateTextBlock(curMixedTemper, strData);

            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 235);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 355) == 0)
                strData = "-";
            else
                strData = string.Format("{0:F1}%", e_u16 * 0.1);
            UpdateTextBlock(curMixedHumi, strData);
                        
            #endregion 

            #region * STARVUP NOTE - PID 제어동작정보

            // PID outputs are raw percentages, one unsigned word each at 236 to 239 for cooling,
            // heating, humidifying and dehumidifying.
            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 236);
            UpdateTextBlock(txtCoolingProportion, string.Format("{0}%", e_u16));

            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 237);
            UpdateTextBlock(txtHeatingProportion, string.Format("{0}%", e_u16));

            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 238);
            UpdateTextBlock(txtHumiProportion, string.Format("{0}%", e_u16));

            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 239);
            UpdateTextBlock(txtDehumiProportion, string.Format("{0}%", e_u16));

            #endregion


            
            // Low byte of 244: bit 0 drives the power image through SetImagePowerButton with mask
            // 1, and bits 1 to 4 switch the cooling, heating, humidifying and dehumidifying
            // borders between their on and off styles.
            warningValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 244);
            SetImagePowerButton(imgPower, warningValue, 1);
            if ((warningValue & 0x02) > 0)
                SetHVACState(bdCooing, true);
            else
                SetHVACState(bdCooing, false);

            if ((warningValue & 0x04) > 0)
                SetHVACState(bdHeating, true);
            else
                SetHVACState(bdHeating, false);

            if ((warningValue & 0x08) > 0)
                SetHVACState(bdHumid, true);
            else
                SetHVACState(bdHumid, false);

            if ((warningValue & 0x10) > 0)
                SetHVACState(bdDehumid, true);
            else
                SetHVACState(bdDehumid, false);

            // Warnings come from the low and high halves of words 245 and 246; each mask lights
            // one LED, so the same mask value stands for a different alarm in each half.
            warningValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 245);
            SetLEDForWarning(warningValue, 1, imgWarnSupplyFan);
            SetLEDForWarning(warningValue, 2, imgWarnReturnFan);

            SetLEDForWarning(warningValue, 16, imgWarnAI1Sensor);
            SetLEDForWarning(warningValue, 32, imgWarnAI2Sensor);
            SetLEDForWarning(warningValue, 64, imgWarnAI3Sensor);
            SetLEDForWarning(warningValue, 128, imgWarnAI4Sensor);

            // High byte of 245 uses all eight bits, for the main temperature and humidity sensors,
            // four compressors, the heater and the humidifier.
            warningValue = Util.CalAddress.mGetConverterAddrToHighByte(data, 245);
            SetLEDForWarning(warningValue, 1, imgWarnTemperSensor);
            SetLEDForWarning(warningValue, 2, imgWarnHumiSensor);
            SetLEDForWarning(warningValue, 4, imgWarnComp1);
            SetLEDForWarning(warningValue, 8, imgWarnComp2);
            SetLEDForWarning(warningValue, 16, imgWarnComp3);
            SetLEDForWarning(warningValue, 32, imgWarnComp4);
            SetLEDForWarning(warningValue, 64, imgWarnHeater);
            SetLEDForWarning(warningValue, 128, imgWarnHumidifier);

            // Low byte of 246 also uses all eight bits, for leak, water level, temperature and
            // humidity limits and water supply.
            warningValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 246);
            SetLEDForWarning(warningValue, 1, imgWarnWaterLeak);
            SetLEDForWarning(warningValue, 2, imgWarnWaterLevelBarConnect);
            SetLEDForWarning(warningValue, 4, imgWarnLowWaterLevel);
            SetLEDForWarning(warningValue, 8, imgWarnLowTemper);
            SetLEDForWarning(warningValue, 16, imgWarnHighTemper);
            SetLEDForWarning(warningValue, 32, imgWarnLowHumi);
            SetLEDForWarning(warningValue, 64, imgWarnHighHumi);
            SetLEDForWarning(warningValue, 128, imgWarnWaterSupply);

            // High byte of 246 covers differential pressure and the outdoor, exhaust and mixed
            // sensor warnings.
            warningValue = Util.CalAddress.mGetConverterAddrToHighByte(data, 246);
            SetLEDForWarning(warningValue, 1, imgWarnDifferentailPressure);
            SetLEDForWarning(warningValue, 4, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(warningValue, 8, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(warningValue, 16, imgWarnExhaustTemperSensor);
            SetLEDForWarning(warningValue, 32, imgWarnExhaustHumiSensor);
            SetLEDForWarning(warningValue, 64, imgWarnMixedTemperSensor);
            SetLEDForWarning(warningValue, 128, imgWarnMixedHumiSensor);

            #region * Setting...

            // Setpoints use the 0.1 scaling that the matching click handlers invert with a factor
            // of 10.0; the temperature is signed and the humidity unsigned.
            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 259);
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", e_i16 * 0.1));

            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 260);
            UpdateTextBlock(txtSetupHumid, string.Format("{0:F1}%", e_u16 * 0.1));

            // Deviations are single unsigned bytes, so the display can range from 0.0 to 25.5
            // while the deviation dialogs accept 0.1 to 9.9.
            coolingValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 261);
            UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0:F1}℃", coolingValue * 0.1));

            heatingValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 262);
            UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0:F1}℃", heatingValue * 0.1));

            humiValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 263);
            UpdateTextBlock(txtSetupHumidifyDeviation, string.Format("{0:F1}%", humiValue * 0.1));

            dehumivalue = Util.CalAddress.mGetConverterAddrToLowByte(data, 264);
            UpdateTextBlock(txtSetupDehumidifyDeviation, string.Format("{0:F1}%", dehumivalue * 0.1));

            #endregion

            // Accumulated run hours, one unsigned word per device from 314 to 324, shown as
            // integers followed by the localized hours suffix.
            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 314);
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", e_u16, Res2Str("hours")));

            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 315);
            UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", e_u16, Res2Str("hours")));

            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 316);
            UpdateTextBlock(txtComp3AccumTime, string.Format("{0}{1}", e_u16, Res2Str("hours")));

            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 317);
            UpdateTextBlock(txtComp4AccumTime, string.Format("{0}{1}", e_u16, Res2Str("hours")));

            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 318);
            UpdateTextBlock(txtHeating1AccumTime, string.Format("{0}{1}", e_u16, Res2Str("hours")));

            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 319);
            UpdateTextBlock(txtHeating2AccumTime, string.Format("{0}{1}", e_u16, Res2Str("hours")));

            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 320);
            UpdateTextBlock(txtHeating3AccumTime, string.Format("{0}{1}", e_u16, Res2Str("hours")));

            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 321);
            UpdateTextBlock(txtHeating4AccumTime, string.Format("{0}{1}", e_u16, Res2Str("hours")));

            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 322);
            UpdateTextBlock(txtHeating5AccumTime, string.Format("{0}{1}", e_u16, Res2Str("hours")));

            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 323);
            UpdateTextBlock(txtHumi1AccumTime, string.Format("{0}{1}", e_u16, Res2Str("hours")));

            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 324);
            UpdateTextBlock(txtHumi2AccumTime, string.Format("{0}{1}", e_u16, Res2Str("hours")));

            // Byte 337 selects what the variable output means: 0 and 1 map to two localized labels
            // and any other value shows "unknown".
            warningValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 337);
            if (warningValue == 0)
                strData = Res2Str("wl");
            else if (warningValue == 1)
                strData = Res2Str("dehumi");
            else
                strData = "unknown";

            UpdateTextBlock(txtVariable, strData);

            // Running-animation bits: byte 207 bits 0, 3, 5 and 7 drive the supply fan and cooling
            // 1 to 3; byte 208 bits 1 to 7 drive cooling 4, heating 1 to 5 and steam 1; byte 209
            // bit 0 drives steam 2.
            warningValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 207);
            if ((warningValue & 0x01) > 0)
                UpdateAnimation(ani, "SAFan", true);
            else
                UpdateAnimation(ani, "SAFan", false);

            if ((warningValue & 0x08) > 0)
                UpdateAnimation(ani, "Cooling1", true);
            else
                UpdateAnimation(ani, "Cooling1", false);

            if ((warningValue & 0x20) > 0)
                UpdateAnimation(ani, "Cooling2", true);
            else
                UpdateAnimation(ani, "Cooling2", false);

            if ((warningValue & 0x80) > 0)
                UpdateAnimation(ani, "Cooling3", true);
            else
                UpdateAnimation(ani, "Cooling3", false);

            // Byte 208 starts at mask 0x02; its bit 0 is not read here.
            warningValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 208);
            if ((warningValue & 0x02) > 0)
                UpdateAnimation(ani, "Cooling4", true);
            else
                UpdateAnimation(ani, "Cooling4", false);

            if ((warningValue & 0x04) > 0)
                UpdateAnimation(ani, "Heating1", true);
            else
                UpdateAnimation(ani, "Heating1", false);

            if ((warningValue & 0x08) > 0)
                UpdateAnimation(ani, "Heating2", true);
            else
                UpdateAnimation(ani, "Heating2", false);

            if ((warningValue & 0x10) > 0)
                UpdateAnimation(ani, "Heating3", true);
            else
                UpdateAnimation(ani, "Heating3", false);

            if ((warningValue & 0x20) > 0)
                UpdateAnimation(ani, "Heating4", true);
            else
                UpdateAnimation(ani, "Heating4", false);

            if ((warningValue & 0x40) > 0)
                UpdateAnimation(ani, "Heating5", true);
            else
                UpdateAnimation(ani, "Heating5", false);

            if ((warningValue & 0x80) > 0)
                UpdateAnimation(ani, "Steam1", true);
            else
                UpdateAnimation(ani, "Steam1", false);

            warningValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 209);
            if ((warningValue & 0x01) > 0)
                UpdateAnimation(ani, "Steam2", true);
            else
                UpdateAnimation(ani, "Steam2", false);

            // Delays at 248 to 253 treat zero as unused and otherwise show whole seconds; their
            // click handlers pass 0.0 together with the same unused label.
            string strstpwerreturn = string.Empty;
            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 248);
            if (e_u16 == 0)
                strstpwerreturn = Res2Str("unused");
            else
                strstpwerreturn = string.Format("{0}{1}", e_u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupPowerReturn, strstpwerreturn);

            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 249);
            if (e_u16 == 0)
                strstpwerreturn = Res2Str("unused");
            else
                strstpwerreturn = string.Format("{0}{1}", e_u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupStopDelay, strstpwerreturn);

            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 250);
            if (e_u16 == 0)
                strstpwerreturn = Res2Str("unused");
            else
                strstpwerreturn = string.Format("{0}{1}", e_u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupCoolingDelay, strstpwerreturn);

            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 251);
            if (e_u16 == 0)
                strstpwerreturn = Res2Str("unused");
            else
                strstpwerreturn = string.Format("{0}{1}", e_u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingDelay, strstpwerreturn);

            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 252);
            if (e_u16 == 0)
                strstpwerreturn = Res2Str("unused");
            else
                strstpwerreturn = string.Format("{0}{1}", e_u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupHumidDelay, strstpwerreturn);

            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 253);
            if (e_u16 == 0)
                strstpwerreturn = Res2Str("unused");
            else
                strstpwerreturn = string.Format("{0}{1}", e_u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupPumpDown, strstpwerreturn);

            // Temperature alarms use -201 as the unused marker; read as a reading it would be
            // -20.1℃, just below the -20.0 lower bound the alarm dialogs are given.
            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 254);
            if (e_i16 == -201)
                strstpwerreturn = Res2Str("unused");
            else
                strstpwerreturn = string.Format("{0:F1}℃", e_i16 * 0.1);
            UpdateTextBlock(txtSetupHighTempAlarm, strstpwerreturn);

            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            if (e_i16 == -201)
                strstpwerreturn = Res2Str("unused");
            else
                strstpwerreturn = string.Format("{0:F1}℃", e_i16 * 0.1);
            UpdateTextBlock(txtSetupLowTempAlarm, strstpwerreturn);

            // Humidity alarms use -1 as the unused marker, which would read as -0.1%, just below
            // the 0.0 lower bound of their dialogs.
            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            if (e_i16 == -1)
                strstpwerreturn = Res2Str("unused");
            else
                strstpwerreturn = string.Format("{0:F1}%", e_i16 * 0.1);
            UpdateTextBlock(txtSetupHighHumidAlarm, strstpwerreturn);

            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 257);
            if (e_i16 == -1)
                strstpwerreturn = Res2Str("unused");
            else
                strstpwerreturn = string.Format("{0:F1}%", e_i16 * 0.1);
            UpdateTextBlock(txtSetuplowHumidAlarm, strstpwerreturn);

            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 258);
            // The dehumidifying stop temperature is always shown, with the same signed 0.1
            // scaling.
            UpdateTextBlock(txtSetupDeHumidStopTemp, string.Format("{0:F1}℃", e_i16 * 0.1));
            
            // 냉방단계
            coolingValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 265);
            // The animation receives the raw byte, while the text below accepts only 0 to 4, the
            // same values the cooling step dialog offers.
            UpdateAnimation(ani, "CoolingStep", coolingValue.ToString());

            if (coolingValue == 0)
                strCooling = Res2Str("unused");
            else if (coolingValue > 0 && coolingValue < 5)
                strCooling = string.Format("{0}{1}", coolingValue, Res2Str("step"));
            else
                strCooling = "unknown";

            UpdateTextBlock(txtSetupCoolingStep, strCooling);

            // 제습단계 확인
            dehumivalue = Util.CalAddress.mGetConverterAddrToLowByte(data, 266);
            // dehumivalue keeps this dehumidifying type (0 unused, 1 cooling, 2 heating) for the
            // protocol-specific step check at the end of this method.
            if (dehumivalue == 0)
                strDehumi = Res2Str("unused");
            else if (dehumivalue == 1)
                strDehumi = Res2Str("cooling");
            else if (dehumivalue == 2)
                strDehumi = Res2Str("heating");
            else
                strDehumi = "unknown";

            UpdateTextBlock(txtSetupDehumidAlternation, strDehumi);

            // 난방단계
            heatingValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 267);

            // Heating accepts 1 to 5 steps, one more than cooling, matching the five step entries
            // in the heating step dialog.
            UpdateAnimation(ani, "HeatingStep", heatingValue.ToString());

            if (heatingValue == 0)
                strHeating = Res2Str("unused");
            else if (heatingValue > 0 && heatingValue < 6)
                strHeating = string.Format("{0}{1}", heatingValue, Res2Str("step"));
            else
                strHeating = "unknown";

            UpdateTextBlock(txtSetupHeatingStep, strHeating);

            humiValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 268);

            // Humidifier mode: 1 or 2 builds the animation key from the number ("Humidifier" plus
            // 2 gives "Humidifier2"), 3 and 4 are the proportional modes and use Humidifier1, and
            // 0 turns Humidifier2 off.
            UpdateAnimation(ani, "HumiStep", humiValue.ToString());

            if (humiValue == 0)
            {
                strData = Res2Str("unused");
                UpdateAnimation(ani, "Humidifier2", false);
            }
            else if (humiValue > 0 && humiValue < 3)
            {
                strData = string.Format("{0}{1}", humiValue, Res2Str("step"));
                UpdateAnimation(ani, "Humidifier" + humiValue.ToString(), true);
            }
            else if (humiValue == 3)
            {
                strData = Res2Str("direct_prop");
                UpdateAnimation(ani, "Humidifier1", true);
            }
            else if (humiValue == 4)
            {
                strData = Res2Str("inverse_prop");
                UpdateAnimation(ani, "Humidifier1", true);
            }
            else
            {
                strData = "unknown";
            }

            UpdateTextBlock(txtSetupHumidStep, strData);

            warningValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 269);
            if (warningValue == 0)
                strData = Res2Str("unused");
            else if (warningValue == 1)
                strData = Res2Str("used");

            UpdateTextBlock(txtSetupCoolingHumid, strData);
            
            // Alarm times at 294 and 300 to 307 are read as single bytes, while 295 and 296 are
            // full words; the RF fan and compressor dialogs allow up to 600 seconds, which does
            // not fit in a byte.
            warningValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 294);
            if (warningValue == 0) strData = Res2Str("unused"); else strData = string.Format("{0}{1}", warningValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupSFAlarm, strData);

            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 295);
            if (e_u16 == 0) strData = Res2Str("unused"); else strData = string.Format("{0}{1}", e_u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupRFAlarm, strData);

            e_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 296);
            if (e_u16 == 0) strData = Res2Str("unused"); else strData = string.Format("{0}{1}", e_u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompAlarm, strData);

            warningValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 300);
            if (warningValue == 0) strData = Res2Str("unused"); else strData = string.Format("{0}{1}", warningValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingAlarm, strData);
            
            warningValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 301);
            if (warningValue == 0) strData = Res2Str("unused"); else strData = string.Format("{0}{1}", warningValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupHumidAlarm, strData);
            
            warningValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 302);
            if (warningValue == 0) strData = Res2Str("unused"); else strData = string.Format("{0}{1}", warningValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupLeakAlarm, strData);

            warningValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 303);
            if (warningValue == 0) strData = Res2Str("unused"); else strData = string.Format("{0}{1}", warningValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupDPAlarm, strData);

            warningValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 306);
            if (warningValue == 0) strData = Res2Str("unused"); else strData = string.Format("{0}{1}", warningValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupHalonAlarm, strData);

            warningValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 307);
            if (warningValue == 0) strData = Res2Str("unused"); else strData = string.Format("{0}{1}", warningValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupRemoteAlarm, strData);

            // Corrections are signed with 0.1 scaling, so a raw -5 shows as -0.5℃ and a raw 12 as
            // 1.2%.
            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 312);
            UpdateTextBlock(txtSetupTempCorrection, string.Format("{0:F1}℃", e_i16 * 0.1));

            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 313);
            UpdateTextBlock(txtSetupHumidCorrection, string.Format("{0:F1}%", e_i16 * 0.1));

            // Each AO assignment byte (325 to 328) maps 0 to 4 to localized control labels, 5 to 8
            // to a damper, 9 to Fan and 10 to MIX. A damper choice shows that damper's animation
            // with the AO's raw level byte and marks its slot in bDmpr.
            warningValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 325);

            if (warningValue == 0) strData = Res2Str("cooling"); else if (warningValue == 1) strData = Res2Str("heating"); else if (warningValue == 2) strData = Res2Str("humidify"); else if (warningValue == 3) strData = Res2Str("temper"); else if (warningValue == 4) strData = Res2Str("humi");
            else if (warningValue == 5)
            {
                strData = "OA";
                UpdateAnimation(ani, "ShowOADamper", true);
                // AO1's damper level comes from data[34] by raw index; AO2 to AO4 use data[36],
                // data[38] and data[40].
                UpdateAnimation(ani, "OADamper", data[34].ToString());
                bDmpr[0] = true;
            }
            else if (warningValue == 6)
            {
                strData = "EA";
                UpdateAnimation(ani, "ShowEADamper", true);
                UpdateAnimation(ani, "EADamper", data[34].ToString());
                bDmpr[1] = true;
            }
            else if (warningValue == 7)
            {
                strData = "RA";
                UpdateAnimation(ani, "ShowRADamper", true);
                UpdateAnimation(ani, "RADamper", data[34].ToString());
                bDmpr[2] = true;
            }
            else if (warningValue == 8)
            {
                strData = "SA";
                UpdateAnimation(ani, "ShowSADamper", true);
                UpdateAnimation(ani, "SADamper", data[34].ToString());
                bDmpr[3] = true;
            }
            else if (warningValue == 9)
                strData = "Fan";
            else if (warningValue == 10)
                strData = "MIX";

            UpdateTextBlock(txtSetupAO1Output, strData);
            UpdateAnimation(ani, "AO1Name", strData);

            // AO2 repeats the AO1 mapping with its level byte at data[36]; two AOs may name the
            // same damper, and the later block then sets its level.
            warningValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 326);

            if (warningValue == 0) strData = Res2Str("cooling"); else if (warningValue == 1) strData = Res2Str("heating"); else if (warningValue == 2) strData = Res2Str("humidify"); else if (warningValue == 3) strData = Res2Str("temper"); else if (warningValue == 4) strData = Res2Str("humi");
            else if (warningValue == 5)
            {
                strData = "OA";
                UpdateAnimation(ani, "ShowOADamper", true);
                UpdateAnimation(ani, "OADamper", data[36].ToString());
                bDmpr[0] = true;
            }
            else if (warningValue == 6)
            {
                strData = "EA";
                UpdateAnimation(ani, "ShowEADamper", true);
                UpdateAnimation(ani, "EADamper", data[36].ToString());
                bDmpr[1] = true;
            }
            else if (warningValue == 7)
            {
                strData = "RA";
                UpdateAnimation(ani, "ShowRADamper", true);
                UpdateAnimation(ani, "RADamper", data[36].ToString());
                bDmpr[2] = true;
            }
            else if (warningValue == 8)
            {
                strData = "SA";
                UpdateAnimation(ani, "ShowSADamper", true);
                UpdateAnimation(ani, "SADamper", data[36].ToString());
                bDmpr[3] = true;
            }
            else if (warningValue == 9)
                strData = "Fan";
            else if (warningValue == 10)
                strData = "MIX";

            UpdateAnimation(ani, "AO2Name", strData);

            UpdateTextBlock(txtSetupAO2Output, strData);

            // AO3 uses the same mapping with its level byte at data[38].
            warningValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 327);
            if (warningValue == 0) strData = Res2Str("cooling"); else if (warningValue == 1) strData = Res2Str("heating"); else if (warningValue == 2) strData = Res2Str("humidify"); else if (warningValue == 3) strData = Res2Str("temper"); else if (warningValue == 4) strData = Res2Str("humi");
            else if (warningValue == 5)
            {
                strData = "OA";
                UpdateAnimation(ani, "ShowOADamper", true);
                UpdateAnimation(ani, "OADamper", data[38].ToString());
                bDmpr[0] = true;
            }
            else if (warningValue == 6)
            {
                strData = "EA";
                UpdateAnimation(ani, "ShowEADamper", true);
                UpdateAnimation(ani, "EADamper", data[38].ToString());
                bDmpr[1] = true;
            }
            else if (warningValue == 7)
            {
                strData = "RA";
                UpdateAnimation(ani, "ShowRADamper", true);
                UpdateAnimation(ani, "RADamper", data[38].ToString());
                bDmpr[2] = true;
            }
            else if (warningValue == 8)
            {
                strData = "SA";
                UpdateAnimation(ani, "ShowSADamper", true);
                UpdateAnimation(ani, "SADamper", data[38].ToString());
                bDmpr[3] = true;
            }
            else if (warningValue == 9)
                strData = "Fan";
            else if (warningValue == 10)
                strData = "MIX";

            UpdateAnimation(ani, "AO3Name", strData);

            UpdateTextBlock(txtSetupAO3Output, strData);

            // AO4 uses the same mapping with its level byte at data[40].
            warningValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 328);
            if (warningValue == 0) strData = Res2Str("cooling"); else if (warningValue == 1) strData = Res2Str("heating"); else if (warningValue == 2) strData = Res2Str("humidify"); else if (warningValue == 3) strData = Res2Str("temper"); else if (warningValue == 4) strData = Res2Str("humi");
            else if (warningValue == 5)
            {
                strData = "OA";
                UpdateAnimation(ani, "ShowOADamper", true);
                UpdateAnimation(ani, "OADamper", data[40].ToString());
                bDmpr[0] = true;
            }
            else if (warningValue == 6)
            {
                strData = "EA";
                UpdateAnimation(ani, "ShowEADamper", true);
                UpdateAnimation(ani, "EADamper", data[40].ToString());
                bDmpr[1] = true;
            }
            else if (warningValue == 7)
            {
                strData = "RA";
                UpdateAnimation(ani, "ShowRADamper", true);
                UpdateAnimation(ani, "RADamper", data[40].ToString());
                bDmpr[2] = true;
            }
            else if (warningValue == 8)
            {
                strData = "SA";
                UpdateAnimation(ani, "ShowSADamper", true);
                UpdateAnimation(ani, "SADamper", data[40].ToString());
                bDmpr[3] = true;
            }
            else if (warningValue == 9)
                strData = "Fan";
            else if (warningValue == 10)
                strData = "MIX";

            UpdateAnimation(ani, "AO4Name", strData);

            UpdateTextBlock(txtSetupAO4Output, strData);

            // Show flags are only turned on inside the four AO blocks, so this pass turns off
            // every damper that no AO claimed in this frame; with AO1=5 and AO3=7, bDmpr is {true,
            // false, true, false} and EA and SA are hidden.
            for (int i = 0; i < 4; i++)
            {
                if (!bDmpr[i])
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

            // AO corrections are signed whole percentages with no scaling, matching the factor 1.0
            // and the -50 to 50 range of their dialogs.
            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 329);
            UpdateTextBlock(txtSetupAO1Correction, string.Format("{0}%", e_i16));

            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 330);
            UpdateTextBlock(txtSetupAO2Correction, string.Format("{0}%", e_i16));

            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 331);
            UpdateTextBlock(txtSetupAO3Correction, string.Format("{0}%", e_i16));

            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 332);
            UpdateTextBlock(txtSetupAO4Correction, string.Format("{0}%", e_i16));

            // Control limits share the signed 0.1 scaling of the current readings.
            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 333);
            UpdateTextBlock(txtSetupTempLowerLimit, string.Format("{0:F1}℃", e_i16 * 0.1));

            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 334);
            UpdateTextBlock(txtSetupTempUpperLimit, string.Format("{0:F1}℃", e_i16 * 0.1));

            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 335);
            UpdateTextBlock(txtSetupHumidLowerLimit, string.Format("{0:F1}%", e_i16 * 0.1));

            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 336);
            UpdateTextBlock(txtSetupHumidUpperLimit, string.Format("{0:F1}%", e_i16 * 0.1));

            // Byte 337 is decoded again so the DO18 setup text shows the same label as
            // txtVariable.
            warningValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 337);
            if (warningValue == 0)
                strData = Res2Str("wl");
            else if (warningValue == 1)
                strData = Res2Str("dehumi");

            UpdateTextBlock(txtVariable, strData);
            UpdateTextBlock(txtSetupDO18Output, strData);

            // Alternation bytes 339 to 341: zero shows sequential switching and any nonzero value
            // integral shift, matching the two-entry lists of their dialogs.
            warningValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 339);
            if (warningValue == 0)
                strData = Res2Str("sequencial_switching");
            else
                strData = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupCoolingAlternation, strData);

            warningValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 340);
            if (warningValue == 0)
                strData = Res2Str("sequencial_switching");
            else
                strData = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHeatingAlternation, strData);

            warningValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 341);
            if (warningValue == 0)
                strData = Res2Str("sequencial_switching");
            else
                strData = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHumidAlternation, strData);

            // Damper setpoints are raw percentages from low bytes 345 to 348; their click handlers
            // read the same values from recent_data[145] to recent_data[148].
            UpdateTextBlock(txtSetupOADamper, string.Format("{0}%", Util.CalAddress.mGetConverterAddrToLowByte(data, 345)));
            UpdateTextBlock(txtSetupRADamper, string.Format("{0}%", Util.CalAddress.mGetConverterAddrToLowByte(data, 346)));
            UpdateTextBlock(txtSetupEADamper, string.Format("{0}%", Util.CalAddress.mGetConverterAddrToLowByte(data, 347)));
            UpdateTextBlock(txtSetupSADamper, string.Format("{0}%", Util.CalAddress.mGetConverterAddrToLowByte(data, 348)));
                                    
            // AI3, 4
            byte ai3Value = Util.CalAddress.mGetConverterAddrToLowByte(data, 351);
            if (ai3Value == 0)
                strData = Res2Str("unused");
            else if (ai3Value == 1)
                strData = Res2Str("used");
            UpdateTextBlock(txtSetupAI3Input, strData);

            byte ai4Value = Util.CalAddress.mGetConverterAddrToLowByte(data, 352);
            if (ai4Value == 0)
                strData = Res2Str("unused");
            else if (ai4Value == 1)
                strData = Res2Str("used");
            UpdateTextBlock(txtSetupAI4Input, strData);
                        
            // Sensor enable bytes also size the matching grid row: 0 collapses it to height 0 and
            // 1 opens it to 45, alongside the "-" placeholders already chosen in the readings
            // section.
            warningValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 353);
            if (warningValue == 0)
            {
                strData = Res2Str("unused");
                ShowGridRow(rdefOA, false);
            }
            else if (warningValue == 1)
            {
                strData = Res2Str("used");
                ShowGridRow(rdefOA, true);
            }
            UpdateTextBlock(txtSetupOutdoorSensor, strData);

            // Byte 354 controls the exhaust row rdefEA the same way.
            warningValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 354);
            if (warningValue == 0)
            {
                strData = Res2Str("unused");
                ShowGridRow(rdefEA, false);
            }
            else if (warningValue == 1)
            {
                strData = Res2Str("used");
                ShowGridRow(rdefEA, true);
            }
            UpdateTextBlock(txtSetupExhaustSensor, strData);

            // Byte 355 controls the mixed-air row rdefMA the same way.
            warningValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 355);
            if (warningValue == 0)
            {
                strData = Res2Str("unused");
                ShowGridRow(rdefMA, false);
            }
            else if (warningValue == 1)
            {
                strData = Res2Str("used");
                ShowGridRow(rdefMA, true);
            }
            UpdateTextBlock(txtSetupMixSensor, strData);

            // Outdoor, exhaust and mixed corrections are signed with 0.1 scaling, at 356 to 361 in
            // temperature-then-humidity pairs.
            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 356);
            UpdateTextBlock(txtSetupOutdoorTempCorrection, string.Format("{0:F1}℃", e_i16 * 0.1));

            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 357);
            UpdateTextBlock(txtSetupOutdoorHumidCorrection, string.Format("{0:F1}%", e_i16 * 0.1));

            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 358);
            UpdateTextBlock(txtSetupExhaustTempCorrection, string.Format("{0:F1}℃", e_i16 * 0.1));

            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 359);
            UpdateTextBlock(txtSetupExhaustHumidCorrection, string.Format("{0:F1}%", e_i16 * 0.1));

            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 360);
            UpdateTextBlock(txtSetupMixTempCorrection, string.Format("{0:F1}℃", e_i16 * 0.1));

            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 361);
            UpdateTextBlock(txtSetupMixHumidCorrection, string.Format("{0:F1}%", e_i16 * 0.1));
                        
            // Monitoring limits at 365 to 368 and calibrations at 371 and 372 follow the same
            // signed 0.1 scaling.
            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 365);
            UpdateTextBlock(txtSetupWatchTempLowerLimit, string.Format("{0:F1}℃", e_i16 * 0.1));

            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 366);
            UpdateTextBlock(txtSetupWatchTempUpperLimit, string.Format("{0:F1}℃", e_i16 * 0.1));

            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 367);
            UpdateTextBlock(txtSetupWatchHumidLowerLimit, string.Format("{0:F1}%", e_i16 * 0.1));

            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 368);
            UpdateTextBlock(txtSetupWatchHumidUpperLimit, string.Format("{0:F1}%", e_i16 * 0.1));

            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 371);
            UpdateTextBlock(txtSetupWatchTemperCal, string.Format("{0:F1}℃", e_i16 * 0.1));

            e_i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 372);
            UpdateTextBlock(txtSetupWatcHumiCal, string.Format("{0:F1}%", e_i16 * 0.1));
                        
            // Control sensor
            warningValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 373);
            // Zero selects the first sensor option and hides all four AI readings with their
            // titles; any other value shows AI1 and AI2 and shows AI3 or AI4 only when its enable
            // byte is nonzero, so ai3Value and ai4Value must already be read at this point.
            if (warningValue == 0)
            {
                strData = "STH-CR5N";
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
                strData = "AI";
                ShowControl(txtAI1Title, true);
                ShowControl(txtAI2Title, true);
                ShowControl(txtAI1, true);
                ShowControl(txtAI2, true);

                if (ai3Value > 0)
                {
                    ShowControl(txtAI3Title, true);
                    ShowControl(txtAI3, true);
                }
                else
                {
                    ShowControl(txtAI3Title, false);
                    ShowControl(txtAI3, false);
                }

                if (ai4Value > 0)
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
            UpdateTextBlock(txtSetupSensor, strData);

            // Fan rate
            warningValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 374);
            // Fan rate is a raw percentage byte, matching the factor 1.0 and 0 to 100 bounds of
            // its dialog.
            UpdateTextBlock(txtSetupFanProportion, string.Format("{0}%", warningValue));


            warningValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 375);
            // Damper delay treats zero as unused and otherwise shows seconds, like the other delay
            // fields.
            if (warningValue == 0)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0}{1}", warningValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupDamperDelay, strData);
                        
            // Only for the protocol key checked in Init: byte 376 is validated against the
            // dehumidifying type in dehumivalue, 1 to 4 steps for cooling and 1 to 5 for heating,
            // and any other type shows unused whatever the byte holds. The same ranges build the
            // item list in btnSetupDehumidStep_Click.
            if (controller.ProtocolKey == "HVDDC470V132001")
            {

                warningValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 376);
                // 제습방식
                if (dehumivalue == 1)
                {
                    // (1) 냉방 제습: 제습단계 1 ~ 4단계
                    if (warningValue == 0)
                        strData = Res2Str("unused");
                    else if (warningValue >= 1 && warningValue <= 4)
                        strData = string.Format("{0}{1}", warningValue, Res2Str("step"));
                    else
                        strData = "unknown";
                }
                else if (dehumivalue == 2)
                {
                    // (2) 난방 제습: 제습단계 1 ~ 5단계
                    if (warningValue == 0)
                        strData = Res2Str("unused");
                    else if (warningValue >= 1 && warningValue <= 5)
                        strData = string.Format("{0}{1}", warningValue, Res2Str("step"));
                    else
                        strData = "unknown";
                }
                else
                    strData = Res2Str("unused");

                UpdateTextBlock(txtSetupDehumiStep, strData);

                // MIX 댐퍼
                warningValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 377);
                // The mix damper position is a raw percentage at 377, read back in its click
                // handler as recent_data[177].
                UpdateTextBlock(txtSetupMixDamper, string.Format("{0}%", warningValue));
            }

            #endregion
        }

        /// <summary>
        /// Changes a row height on the row's own thread: it calls through directly when already on
        /// the dispatcher thread and otherwise queues the change with BeginInvoke, which returns
        /// before the row is resized.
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
            // 45.0 is the fixed height of a shown row and 0.0 collapses it, so the content
            // disappears without the row being removed from the grid.
            if (bShow)
                rdef.Height = new GridLength(45.0);
            else
                rdef.Height = new GridLength(0.0);
        }

        private delegate void ShowGridRowDelegate(RowDefinition rdef, bool b);

        /// <summary>
        /// Always queues the style change with BeginInvoke, even from the UI thread, so the border
        /// changes only after the current work finishes; calls queued for one border at the same
        /// priority run in the order they were queued.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }

        /// <summary>
        /// Picks one of the two cached styles; if the cached style is null, the border is left with
        /// no explicit style.
        /// </summary>
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }

        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Setpoint handlers pass the title, current text, unit, address, scale factor, range
            // label and numeric bounds; the factor 10.0 is the inverse of the 0.1 UpdateUI applies
            // to address 259, and 1.0 is passed where the display shows raw integers.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 259, 10.0, Range2Str("-20.0~100.0", "℃"), -20.0, 100.0);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%",  260, 10.0, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Deviation handlers use the 0.1 to 9.9 range with factor 10.0, for addresses 261 to
            // 264.
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃",  261, 10.0, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃",  262, 10.0, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%",  263, 10.0, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 264, 10.0, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            // Damper handlers build the current text from recent_data[145], address 345 minus 200,
            // rather than from a text block.
            SetupControllerValue(Res2Str("oa_damper"), string.Format("{0}%", controller.recent_data[145]), "%", 345, 1.0, Range2Str("0~100", "%"), 0.0, 100.0);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("ea_damper"), string.Format("{0}%", controller.recent_data[147]), "%", 347, 1.0, Range2Str("0~100", "%"), 0.0, 100.0);
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("ra_damper"), string.Format("{0}%", controller.recent_data[146]), "%", 346, 1.0, Range2Str("0~100", "%"), 0.0, 100.0);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("sa_damper"), string.Format("{0}%", controller.recent_data[148]), "%", 348, 1.0, Range2Str("0~100", "%"), 0.0, 100.0);
        }

        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // Single-matched-value handlers add four arguments: true, the value 0.0, the unused
            // label, and whether recent_data at the address minus 200 (recent_data[48] for 248)
            // currently holds zero, the same value UpdateUI shows as unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 248, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 249, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 250, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 251, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), txtSetupHumidDelay.Text, Res2Str("sec"), 252, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 253, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            // The dehumidifying stop temperature goes through ParameterSetupControllerValue with
            // factor 10.0 and a -20.0 to 90.0 range.
            ParameterSetupControllerValue(Res2Str("dehumi_stop_temper"), txtSetupDeHumidStopTemp.Text, "℃", 258, 10.0, Range2Str("-20.0~90.0", "℃"), -20.0, 90.0);
        }

        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));
            // List handlers build value-to-label items and pass the current raw value from
            // recent_data[65] with address 265; the values 0 to 4 are the same range UpdateUI
            // accepts for the cooling step.
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[65], 265, true, items);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));
            items.Add(5, Res2Str("step5"));
            // Heating offers values 0 to 5, one more step than cooling, read from recent_data[67]
            // for address 267.
            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[67], 267, true, items);
        }

        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("direct_prop"));
            items.Add(4, Res2Str("inverse_prop"));
            // Values 3 and 4 are the proportional modes that UpdateUI shows with the direct_prop
            // and inverse_prop labels.
            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[68], 268, true, items);
        }

        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));
            // Each alternation list has two entries, 0 sequential switching and 1 integral shift,
            // for addresses 339 to 341.
            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[139], 339, true, items);
        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[140], 340, true, items);
        }

        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("humidify_shift"), controller.recent_data[141], 341, true, items);
        }

        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cooling"));
            items.Add(2, Res2Str("heating"));
            // The chosen value 0, 1 or 2 is what btnSetupDehumidStep_Click later reads back from
            // recent_data[66] to decide how many steps it offers.
            SetupControllerListValue(Res2Str("dehumi_type"), controller.recent_data[66], 266, true, items);
        }

        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Value 1 turns humidity control during cooling on; UpdateUI shows the used label for
            // it.
            SetupControllerListValue(Res2Str("set_humi_in_cooling"), controller.recent_data[69], 269, true, items);
        }

        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("wl"));
            items.Add(1, Res2Str("dehumi"));
            // DO18 uses the same two labels UpdateUI shows for byte 337.
            SetupControllerListValue("DO18", controller.recent_data[137], 337, true, items);
        }

        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            // SF alarm time at 294 is limited to 1 to 250 seconds, which fits the single byte
            // UpdateUI reads there.
            SetupControllerValue_SingleMatchedValue(Res2Str("sf_alarm_time"), txtSetupSFAlarm.Text, Res2Str("sec"), 294, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[94] == 0);
        }

        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            // RF fan and compressor alarm times allow up to 600 seconds because addresses 295 and
            // 296 are read as full words.
            SetupControllerValue_SingleMatchedValue(Res2Str("rf_alarm_time"), txtSetupRFAlarm.Text, Res2Str("sec"), 295, 1.0, Range2Str("1~600", Res2Str("sec")), 1.0, 600.0, true, 0.0, Res2Str("unused"), controller.recent_data[95] == 0);
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_comp"), txtSetupCompAlarm.Text, Res2Str("sec"), 296, 1.0, Range2Str("1~600", Res2Str("sec")), 1.0, 600.0, true, 0.0, Res2Str("unused"), controller.recent_data[96] == 0);
        }

        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupHeatingAlarm.Text, Res2Str("sec"), 300, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[100] == 0);
        }

        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_alarm_time"), txtSetupHumidAlarm.Text, Res2Str("sec"), 301, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[101] == 0);
        }

        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), txtSetupLeakAlarm.Text, Res2Str("sec"), 302, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[102] == 0);
        }

        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm_time"), txtSetupDPAlarm.Text, Res2Str("sec"), 303, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"), txtSetupHalonAlarm.Text, Res2Str("sec"), 306, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupRemoteAlarm.Text, Res2Str("sec"), 307, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[107] == 0);
        }
        
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Temperature alarms pass -201.0 as the matched value, the marker UpdateUI shows as
            // unused, and compare recent_data[55] with it.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTempAlarm.Text, "℃", 255, 10.0, Range2Str("-20.0~90.0", "℃"), -20.0, 90.0, true, -201.0, Res2Str("unused"), controller.recent_data[55] == -201);
        }

        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTempAlarm.Text, "℃", 254, 10.0, Range2Str("-20.0~90.0", "℃"), -20.0, 90.0, true, -201.0, Res2Str("unused"), controller.recent_data[54] == -201);
        }
        
        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Humidity alarms pass -1.0 as the matched value for the unused label, the marker
            // UpdateUI checks at 256 and 257.
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtSetuplowHumidAlarm.Text, "%", 257, 10.0, Range2Str("0.0~100.0", "%"), 0.0, 100.0, true, -1.0, Res2Str("unused"), controller.recent_data[57] == -1);
        }

        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtSetupHighHumidAlarm.Text, "%", 256, 10.0, Range2Str("0.0~100.0", "%"), 0.0, 100.0, true, -1.0, Res2Str("unused"), controller.recent_data[56] == -1);
        }

        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Limit handlers use factor 10.0 with -50.0 to 100.0 for temperature and 0.0 to 100.0
            // for humidity.
            ParameterSetupControllerValue(Res2Str("control_temper_max"), txtSetupTempUpperLimit.Text, "℃", 334, 10.0, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("control_temper_min"), txtSetupTempLowerLimit.Text, "℃", 333, 10.0, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }

        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("control_humi_max"), txtSetupHumidUpperLimit.Text, "%", 336, 10.0, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
        }

        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("control_humi_min"), txtSetupHumidLowerLimit.Text, "%", 335, 10.0, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
        }

        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Sensor enable lists hold 0 unused and 1 used; UpdateUI also uses these bytes to show
            // or collapse the matching grid row.
            SetupControllerListValue(Res2Str("oa_sensor"), controller.recent_data[153], 353, true, items);
        }

        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("ea_sensor"), controller.recent_data[154], 354, true, items);
        }

        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("mix_sensor"), controller.recent_data[155], 355, true, items);
        }

        private void btnSetupAI3Input_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // AI3 and AI4 enables decide whether those readings appear when the control sensor is
            // set to AI.
            SetupControllerListValue("AI3", controller.recent_data[151], 351, true, items);
        }

        private void btnSetupAI4Input_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue("AI4", controller.recent_data[152], 352, true, items);
        }

        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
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
            if (controller.ProtocolKey == "HVDDC470V132001")
                items.Add(10, "Mix");
            // AO option values 0 to 9 match the decoding in UpdateUI; value 10 is added only for
            // the protocol key checked in Init, so other controllers cannot select the MIX
            // assignment here.
            SetupControllerListValue("AO1", controller.recent_data[125], 325, true, items);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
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
            if (controller.ProtocolKey == "HVDDC470V132001")
                items.Add(10, "Mix");
            SetupControllerListValue("AO2", controller.recent_data[126], 326, true, items);
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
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
            if (controller.ProtocolKey == "HVDDC470V132001")
                items.Add(10, "Mix");
            SetupControllerListValue("AO3", controller.recent_data[127], 327, true, items);
        }

        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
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
            if (controller.ProtocolKey == "HVDDC470V132001")
                items.Add(10, "Mix");
            SetupControllerListValue("AO4", controller.recent_data[128], 328, true, items);
        }

        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            // AO corrections are whole percentages with factor 1.0 and a -50 to 50 range.
            ParameterSetupControllerValue(Res2Str("ao1_cal"), txtSetupAO1Correction.Text, "%",  329, 1.0, Range2Str("-50~50", "%"), -50.0, 50.0);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao2_cal"), txtSetupAO2Correction.Text, "%", 330, 1.0, Range2Str("-50~50", "%"), -50.0, 50.0);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao3_cal"), txtSetupAO3Correction.Text, "%", 331, 1.0, Range2Str("-50~50", "%"), -50.0, 50.0);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao4_cal"), txtSetupAO4Correction.Text, "%", 332, 1.0, Range2Str("-50~50", "%"), -50.0, 50.0);
        }

        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // The main temperature correction allows -9.9 to 9.9 and the humidity correction -20.0
            // to 20.0, both with factor 10.0.
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTempCorrection.Text, "℃",  312, 10.0, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%",  313, 10.0, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }

        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Outdoor, exhaust and mixed temperature corrections use the same -9.9 to 9.9 range as
            // the main sensor.
            ParameterSetupControllerValue(Res2Str("oa_temper_cal"), txtSetupOutdoorTempCorrection.Text, "℃", 356, 10.0, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oa_humi_cal"), txtSetupOutdoorHumidCorrection.Text, "%", 357, 10.0, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }

        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ea_temper_cal"), txtSetupExhaustTempCorrection.Text, "℃", 358, 10.0, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ea_humi_cal"), txtSetupExhaustHumidCorrection.Text, "%", 359, 10.0, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }

        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mix_temp_cal"), txtSetupMixTempCorrection.Text, "℃", 360, 10.0, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mix_humi_cal"), txtSetupMixHumidCorrection.Text, "%", 361, 10.0, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }

        private void btnSetupWatchHumiCal_Click(object sender, RoutedEventArgs e)
        {
            // Monitoring calibrations allow -20.0 to 20.0 for both temperature and humidity.
            ParameterSetupControllerValue(Res2Str("monitoring_humi_cal"), txtSetupWatcHumiCal.Text, "%", 372, 10.0, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
        }

        private void btnSetupWatchTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_temper_cal"), txtSetupWatchTemperCal.Text, "℃", 371, 10.0, Range2Str("-20.0~20.0", "℃"), -20.0, 20.0);
        }

        private void btnSetupSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "STH-CR5N");
            items.Add(1, "AI");
            // Value 0 is the first sensor option, which makes UpdateUI hide the AI readings; 1
            // selects AI.
            SetupControllerListValue(Res2Str("control_sensor"), controller.recent_data[173], 373, true, items);
        }

        private void btnSetupFanProportion_Click(object sender, RoutedEventArgs e)
        {
            // Fan rate goes through SetupControllerValue with integer bounds 0 and 100 and factor
            // 1.0.
            SetupControllerValue(Res2Str("fan_rate"), txtSetupFanProportion.Text, "%", 374, 1.0, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            // Damper delay at 375 follows the same zero-means-unused pattern as the other delays.
            SetupControllerValue_SingleMatchedValue(Res2Str("damper_delay"), txtSetupDamperDelay.Text, Res2Str("sec"), 375, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[175] == 0);
        }

        private void btnSetupWatchTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Monitoring limits use factor 10.0 with the same ranges as the control limits.
            ParameterSetupControllerValue(Res2Str("monitoring_temper_upper_limit"), txtSetupWatchTempUpperLimit.Text, "℃", 366, 10.0, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }

        private void btnSetupWatchTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_temper_lower_limit"), txtSetupWatchTempLowerLimit.Text, "℃", 365, 10.0, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }

        private void btnSetupWatchHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_humi_upper_limit"), txtSetupWatchHumidUpperLimit.Text, "%", 368, 10.0, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
        }

        private void btnSetupWatchHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_humi_lower_limit"), txtSetupWatchHumidLowerLimit.Text, "%", 367, 10.0, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
        }

        private void btnSetupMixDamper_Click(object sender, RoutedEventArgs e)
        {
            // Mix damper reads its current value from recent_data[177] for address 377.
            SetupControllerValue(Res2Str("mix_damper"), string.Format("{0}%", controller.recent_data[177]), "%", 377, 1.0, Range2Str("0~100", "%"), 0.0, 100.0);
        }

        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            // The offered steps depend on the dehumidifying type in recent_data[66]: 1 adds four
            // steps, 2 adds five, and any other type leaves only the unused entry, matching the
            // checks at the end of UpdateUI.
            if (controller.recent_data[66] == 1)
            {
                items.Add(1, Res2Str("step1_3"));
                items.Add(2, Res2Str("step2_3"));
                items.Add(3, Res2Str("step3_3"));
                items.Add(4, Res2Str("step4_3"));
            }
            else if (controller.recent_data[66] == 2)
            {
                items.Add(1, Res2Str("step1_3"));
                items.Add(2, Res2Str("step2_3"));
                items.Add(3, Res2Str("step3_3"));
                items.Add(4, Res2Str("step4_3"));
                items.Add(5, Res2Str("step5_3"));
            }
            SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[176], 376, true, items);
        }

        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Power toggle: the current word at recent_data[44] (address 244) is passed with mask
            // 1, the same bit UpdateUI uses to draw the power image.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                SetupChangePowerValue(244, (UInt16)controller.recent_data[44], 1);
        }

        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            // Loads the schedule dialog from recent_data, and after the dialog is accepted writes
            // each field back to its own address, refusing while bit 0 of recent_data[44] is set.
            SetupWindows.ScheduleWndForHVAC wndSch = new SetupWindows.ScheduleWndForHVAC();
            // Index layout, all at address minus 200: 162 is the schedule enable, 71 to 77 the
            // Sunday-to-Saturday start indexes, 78 to 84 the end indexes and 85 to 91 the per-day
            // enables; checkboxes are only ever set to checked here.
            if (controller.recent_data[162] > 0)
                wndSch.chkUseSchedule.IsChecked = true;
            if (controller.recent_data[85] > 0)
                wndSch.chkSundayUse.IsChecked = true;
            // Combo box indexes are the stored values themselves, so a stored 5 selects the sixth
            // entry.
            wndSch.cmbSundayStartTime.SelectedIndex = controller.recent_data[71];
            wndSch.cmbSundayEndTime.SelectedIndex = controller.recent_data[78];
            if (controller.recent_data[86] > 0)
                wndSch.chkMondayUse.IsChecked = true;
            wndSch.cmbMondayStartTime.SelectedIndex = controller.recent_data[72];
            wndSch.cmbMondayEndTime.SelectedIndex = controller.recent_data[79];
            if (controller.recent_data[87] > 0)
                wndSch.chkTuesdayUse.IsChecked = true;
            wndSch.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[73];
            wndSch.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[80];
            if (controller.recent_data[88] > 0)
                wndSch.chkWednsdayUse.IsChecked = true;
            wndSch.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[74];
            wndSch.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[81];
            if (controller.recent_data[89] > 0)
                wndSch.chkThursdayUse.IsChecked = true;
            wndSch.cmbThursdayStartTime.SelectedIndex = controller.recent_data[75];
            wndSch.cmbThursdayEndTime.SelectedIndex = controller.recent_data[82];
            if (controller.recent_data[90] > 0)
                wndSch.chkFridayUse.IsChecked = true;
            wndSch.cmbFridayStartTime.SelectedIndex = controller.recent_data[76];
            wndSch.cmbFridayEndTime.SelectedIndex = controller.recent_data[83];
            if (controller.recent_data[91] > 0)
                wndSch.chkSaturdayUse.IsChecked = true;
            wndSch.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[77];
            wndSch.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[84];

            // ShowDialog returns a nullable bool, and only an accepted dialog leads to any write.
            if (wndSch.ShowDialog().Value)
            {
                Int32 yoilValue = controller.recent_data[44];
                // Bit 0 of word 244 is the bit drawn as the power state, so the schedule can only
                // be changed while it is clear.
                bool bYoil = (yoilValue & 0x01) > 0;

                if (bYoil)
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                else
                {
                    UInt16 sendData = 0;

                    // Writes go one address per call: 362 enable, 271 to 277 starts, 278 to 284
                    // ends, 285 to 291 day enables; for example the Tuesday start goes to 273, the
                    // address whose value was read from recent_data[73].
                    SetValueForController(362, (double)(wndSch.chkUseSchedule.IsChecked.Value == true ? 1 : 0));

                    sendData = (UInt16)wndSch.cmbSundayStartTime.SelectedIndex;
                    SetValueForController(271, (double)sendData);
                    sendData = (UInt16)wndSch.cmbMondayStartTime.SelectedIndex;
                    SetValueForController(272, (double)sendData);
                    sendData = (UInt16)wndSch.cmbTuesdayStartTime.SelectedIndex;
                    SetValueForController(273, (double)sendData);
                    sendData = (UInt16)wndSch.cmbWednsdayStartTime.SelectedIndex;
                    SetValueForController(274, (double)sendData);
                    sendData = (UInt16)wndSch.cmbThursdayStartTime.SelectedIndex;
                    SetValueForController(275, (double)sendData);
                    sendData = (UInt16)wndSch.cmbFridayStartTime.SelectedIndex;
                    SetValueForController(276, (double)sendData);
                    sendData = (UInt16)wndSch.cmbSaturdayStartTime.SelectedIndex;
                    SetValueForController(277, (double)sendData);

                    sendData = (UInt16)wndSch.cmbSundayEndTime.SelectedIndex;
                    SetValueForController(278, (double)sendData);
                    sendData = (UInt16)wndSch.cmbMondayEndTime.SelectedIndex;
                    SetValueForController(279, (double)sendData);
                    sendData = (UInt16)wndSch.cmbTuesdayEndTime.SelectedIndex;
                    SetValueForController(280, (double)sendData);
                    sendData = (UInt16)wndSch.cmbWednsdayEndTime.SelectedIndex;
                    SetValueForController(281, (double)sendData);
                    sendData = (UInt16)wndSch.cmbThursdayEndTime.SelectedIndex;
                    SetValueForController(282, (double)sendData);
                    sendData = (UInt16)wndSch.cmbFridayEndTime.SelectedIndex;
                    SetValueForController(283, (double)sendData);
                    sendData = (UInt16)wndSch.cmbSaturdayEndTime.SelectedIndex;
                    SetValueForController(284, (double)sendData);

                    // Checkbox states are sent as 1 or 0.
                    sendData = (UInt16)(wndSch.chkSundayUse.IsChecked.Value == true ? 1 : 0);
                    SetValueForController(285, (double)sendData);
                    sendData = (UInt16)(wndSch.chkMondayUse.IsChecked.Value == true ? 1 : 0);
                    SetValueForController(286, (double)sendData);
                    sendData = (UInt16)(wndSch.chkTuesdayUse.IsChecked.Value == true ? 1 : 0);
                    SetValueForController(287, (double)sendData);
                    sendData = (UInt16)(wndSch.chkWednsdayUse.IsChecked.Value == true ? 1 : 0);
                    SetValueForController(288, (double)sendData);
                    sendData = (UInt16)(wndSch.chkThursdayUse.IsChecked.Value == true ? 1 : 0);
                    SetValueForController(289, (double)sendData);
                    sendData = (UInt16)(wndSch.chkFridayUse.IsChecked.Value == true ? 1 : 0);
                    SetValueForController(290, (double)sendData);
                    sendData = (UInt16)(wndSch.chkSaturdayUse.IsChecked.Value == true ? 1 : 0);

                    // Only this last write passes the changed-schedule message.
                    SetValueForController(291, (double)sendData, Res2Str("changed_schedule"));
                }
            }
        }

        /// <summary>
        /// Resets the view to a blank state: texts that UpdateUI writes are cleared, state borders
        /// and the power image are drawn as off, and the running animations are stopped.
        /// </summary>
        public override void InitializeUI()
        {
            SetHVACState(bdCooing, false);
            SetHVACState(bdHeating, false);
            SetHVACState(bdHumid, false);
            SetHVACState(bdDehumid, false);

            SetImagePowerButton(imgPower, 0x00, 0);

            // Hides the stop texts immediately; the timer still decides their visibility from
            // bHaronStop and bRemoteStop on later ticks.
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



            // Passing 0x00 with each LED's own mask makes every masked test false, so all output
            // LEDs show off.
            SetLEDForSystem(0x00, 1, imgOutputSupplyFan);
            SetLEDForSystem(0x00, 2, imgOutputReturnFan);
            SetLEDForSystem(0x00, 4, imgOutputSol1);
            SetLEDForSystem(0x00, 8, imgOutputComp1);
            SetLEDForSystem(0x00, 16, imgOutputSol2);
            SetLEDForSystem(0x00, 32, imgOutputComp2);
            SetLEDForSystem(0x00, 64, imgOutputSol3);
            SetLEDForSystem(0x00, 128, imgOutputComp3);
            SetLEDForSystem(0x00, 1, imgOutputSol4);
            SetLEDForSystem(0x00, 2, imgOutputComp4);
            SetLEDForSystem(0x00, 4, imgOutputHeater1);
            SetLEDForSystem(0x00, 8, imgOutputHeater2);
            SetLEDForSystem(0x00, 16, imgOutputHeater3);
            SetLEDForSystem(0x00, 32, imgOutputHeater4);
            SetLEDForSystem(0x00, 64, imgOutputHeater5);
            SetLEDForSystem(0x00, 128, imgOutputHumi1);
            SetLEDForSystem(0x00, 1, imgOutputHumi2);
            SetLEDForSystem(0x00, 2, imgOutputVariable);
            SetLEDForSystem(0x00, 4, imgOutputWaterSupply);

            // The same zero byte with each warning mask turns every warning LED off.
            SetLEDForWarning(0x00, 1, imgWarnSupplyFan);
            SetLEDForWarning(0x00, 2, imgWarnReturnFan);
            SetLEDForWarning(0x00, 16, imgWarnAI1Sensor);
            SetLEDForWarning(0x00, 32, imgWarnAI2Sensor);
            SetLEDForWarning(0x00, 64, imgWarnAI3Sensor);
            SetLEDForWarning(0x00, 128, imgWarnAI4Sensor);
            SetLEDForWarning(0x00, 1, imgWarnTemperSensor);
            SetLEDForWarning(0x00, 2, imgWarnHumiSensor);
            SetLEDForWarning(0x00, 4, imgWarnComp1);
            SetLEDForWarning(0x00, 8, imgWarnComp2);
            SetLEDForWarning(0x00, 16, imgWarnComp3);
            SetLEDForWarning(0x00, 32, imgWarnComp4);
            SetLEDForWarning(0x00, 64, imgWarnHeater);
            SetLEDForWarning(0x00, 128, imgWarnHumidifier);
            SetLEDForWarning(0x00, 1, imgWarnWaterLeak);
            SetLEDForWarning(0x00, 2, imgWarnWaterLevelBarConnect);
            SetLEDForWarning(0x00, 4, imgWarnLowWaterLevel);
            SetLEDForWarning(0x00, 8, imgWarnLowTemper);
            SetLEDForWarning(0x00, 16, imgWarnHighTemper);
            SetLEDForWarning(0x00, 32, imgWarnLowHumi);
            SetLEDForWarning(0x00, 64, imgWarnHighHumi);
            SetLEDForWarning(0x00, 128, imgWarnWaterSupply);
            SetLEDForWarning(0x00, 1, imgWarnDifferentailPressure);
            SetLEDForWarning(0x00, 4, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(0x00, 8, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(0x00, 16, imgWarnExhaustTemperSensor);
            SetLEDForWarning(0x00, 32, imgWarnExhaustHumiSensor);
            SetLEDForWarning(0x00, 64, imgWarnMixedTemperSensor);
            SetLEDForWarning(0x00, 128, imgWarnMixedHumiSensor);

            // AO and AI readings are blanked; their visibility set by the control sensor block is
            // left as it is.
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

            // Run-hour texts are cleared so an unreachable controller does not keep showing stale
            // totals.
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

            // Damper and fan animations are hidden again, as in Init, until UpdateUI assigns
            // dampers from the AO bytes.
            UpdateAnimation(ani, "ShowEAFan", false);
            UpdateAnimation(ani, "ShowRAFan", false);
            UpdateAnimation(ani, "ShowOADamper", false);
            UpdateAnimation(ani, "ShowRADamper", false);
            UpdateAnimation(ani, "ShowEADamper", false);
            UpdateAnimation(ani, "ShowSADamper", false);

            // Running animations are turned off one by one, matching every key UpdateUI switches
            // from bytes 208 and 209; SAFan is not reset here.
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
