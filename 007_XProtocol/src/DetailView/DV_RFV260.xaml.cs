/*
 * Shows one controller's settings and live state in a WPF detail view and opens dialogs to change
 * those settings. UpdateUI decodes a byte frame in which setting word n sits at data[2*(n-200)+3]
 * (high byte) and data[2*(n-200)+4] (low byte). It scales each value into text and uses the status
 * bits of data[76] for buttons, LEDs and parts of the ani animation. Click handlers pass the same
 * word number n, a scale and a range to base-class setup helpers, and read current values from
 * controller.recent_data[n-200]. Init and UpdateUI branch on controller.ProtocolKey, and
 * InitializeUI blanks the shown values again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using System.Windows.Controls.Primitives;

using Common;
using Facilities;
using Util;

using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_RFV260.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_RFV260 : BaseDetailView
    {
        /// <summary>
        /// Builds the view and applies Init without storing a controller or showing a controller
        /// name.
        /// </summary>
        public DV_RFV260()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// controller is assigned before Init because Init branches on controller.ProtocolKey.
        /// After that, the element named "door" inside the ani animation is collapsed through
        /// ShowUI.
        /// </summary>
        public DV_RFV260(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);
            Init();

            UIElement uie = ani.FindName("door") as UIElement;
            ShowUI(uie, false);
        }

        /// <summary>
        /// Sets el to Visible when b is true and to Collapsed otherwise. Called off the UI thread,
        /// it queues itself on the element's Dispatcher with BeginInvoke and returns at once, so
        /// the change is applied later, not before the caller continues.
        /// </summary>
        public void ShowUI(UIElement el, bool b)
        {
            if (el.CheckAccess() == false)
                el.Dispatcher.BeginInvoke(new ShowUIDelegate(ShowUI), el, b);
            else
            {
                if (b) el.Visibility = Visibility.Visible;
                else el.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Delegate types that let ShowUI and ShowGrid re-post themselves to the Dispatcher with
        /// the same arguments.
        /// </summary>
        private delegate void ShowUIDelegate(UIElement el, bool b);
        private delegate void ShowGridDelegate(RowDefinition control, bool b);

        /// <summary>
        /// Shows or hides a grid row through its height: 45 device-independent pixels when b is
        /// true and 0 when false. Like ShowUI, it marshals to the row's Dispatcher when called from
        /// another thread.
        /// </summary>
        private void ShowGrid(RowDefinition control, bool b)
        {
            if (control.CheckAccess() == false)
            {
                control.Dispatcher.BeginInvoke(new ShowGridDelegate(ShowGrid), control, b);
            }
            else
            {
                if (b)
                    control.Height = new GridLength(45);
                else
                    control.Height = new GridLength(0);
            }    
        }

        /// <summary>
        /// For protocol key RFV320001, the auto-setting button is made visible and the over-cooling
        /// delay caption and alarm caption are relabelled; for any other key the XAML defaults
        /// stay. The same key check in UpdateUI fills txtSetupAuto, and
        /// btnSetupOverCoolingDelay_Click picks its range by key.
        /// </summary>
        private void Init()
        {
            if(controller.ProtocolKey == "RFV320001")
            {
                ShowUI(btnSetupAuto, true);
                UpdateTextBlock(txtSetupTitleOverCoolingDelay, "고압지연 : ");
                UpdateTextBlock(txtAlarmTitleOverCooling, Res2Str("hp_alarm"));
            }
        }

        #region UpdateUI
        /// <summary>
        /// Returns at once on a null or empty frame. Any other frame must reach at least data[112],
        /// or data[114] for RFV320001, because those indices are read without a length check. Setup
        /// words are decoded from 200 upward, then the status byte, the warnings, the live readings
        /// and the counters. When bit 2 of data[76] is set, the defrost line shows the minutes left
        /// from data[104]; otherwise it shows the cycle's remaining hours and minutes from
        /// data[106] and data[108], the low bytes of words 251 and 252.
        /// </summary>
        public override void UpdateUI(Byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            Byte[] byteTwoArray = new Byte[2];
            Int16 ivalue;
            UInt16 uivalue;
            double dvalue;
            String strTemp;

            // 설정값
            byteTwoArray[0] = data[4];
            // Words are big-endian in the frame, so the low byte data[4] goes first into the
            // buffer and BitConverter, on a little-endian host, yields data[3]*256+data[4].
            // Example: data[3]=0x01 and data[4]=0x2C give 300, shown as 300 followed by the
            // Res2Str("sec") text. A value of 0 shows the unused text instead. This is word 200,
            // the one btnSetupPowerReturn_Click writes.
            byteTwoArray[1] = data[3];
            uivalue = BitConverter.ToUInt16(byteTwoArray, 0);
            if (uivalue == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = uivalue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerReturn, strTemp);

            byteTwoArray[0] = data[6];
            // Word 201 is decoded the same way, with 0 meaning unused.
            byteTwoArray[1] = data[5];
            uivalue = BitConverter.ToUInt16(byteTwoArray, 0);
            if (uivalue == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = uivalue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, strTemp);

            byteTwoArray[0] = data[8];
            byteTwoArray[1] = data[7];
            // Signed words are read as Int16 and shown in tenths: bytes 0xFF and 0xF6 give -10,
            // displayed as -1 with ℃. The scale 10 that btnSetupControlTempCorrection_Click passes
            // for word 202 matches this 0.1 factor.
            ivalue = BitConverter.ToInt16(byteTwoArray, 0);
            dvalue = ivalue * 0.1;
            strTemp = dvalue.ToString() + "℃";
            UpdateTextBlock(txtSetupControlTempCorrection, strTemp);

            byteTwoArray[0] = data[10];
            byteTwoArray[1] = data[9];
            ivalue = BitConverter.ToInt16(byteTwoArray, 0);
            dvalue = ivalue * 0.1;
            strTemp = dvalue.ToString() + "℃";
            UpdateTextBlock(txtSetupDefrostTempCorrection, strTemp);

            byteTwoArray[0] = data[12];
            byteTwoArray[1] = data[11];
            ivalue = BitConverter.ToInt16(byteTwoArray, 0);
            dvalue = ivalue * 0.1;
            strTemp = dvalue.ToString() + "A";
            UpdateTextBlock(txtSetupCompCurrent, strTemp);

             byteTwoArray[0] = data[14];
            byteTwoArray[1] = data[13];
            ivalue = BitConverter.ToInt16(byteTwoArray, 0);
            // Fan current uses hundredths rather than tenths: 150 becomes 1.5 A. This matches the
            // scale 100 and the ±0.99 A range used for word 205 when it is set.
            dvalue = ivalue * 0.01;
            strTemp = dvalue.ToString() + "A";
            UpdateTextBlock(txtSetupFanCurrent, strTemp);

            byteTwoArray[0] = data[16];
            byteTwoArray[1] = data[15];
            // Words 206 and 207 are unsigned second counts where 0 shows as unused; word 206
            // allows up to 360 when set.
            uivalue = BitConverter.ToUInt16(byteTwoArray, 0);
            if (uivalue == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = uivalue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompDown, strTemp);

            byteTwoArray[0] = data[18];
            byteTwoArray[1] = data[17];
            uivalue = BitConverter.ToUInt16(byteTwoArray, 0);
            if (uivalue == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = uivalue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompDelay, strTemp);

            byteTwoArray[0] = data[20];
            byteTwoArray[1] = data[19];
            uivalue = BitConverter.ToUInt16(byteTwoArray, 0);
            // Word 208 is a code: 0 is Res2Str("stop") and 1 is the literal "기동", the same two
            // entries offered in btnSetupDefrostRun_Click.
            if (uivalue == 0)
                strTemp = Res2Str("stop");
            else if (uivalue == 1)
                strTemp = "기동";
            UpdateTextBlock(txtSetupDefrostRun, strTemp);

            byteTwoArray[0] = data[22];
            byteTwoArray[1] = data[21];
            ivalue = BitConverter.ToInt16(byteTwoArray, 0);
            // -451 is the unused marker for the low and high temperature limits (words 209 and
            // 210). In tenths it is -45.1℃, one step below the lowest settable -45.0℃. Their setup
            // handlers pass the same -451 as their special value.
            if (ivalue == -451)
                strTemp = Res2Str("unused");
            else
                strTemp = (ivalue * 0.1).ToString() + "℃";
            UpdateTextBlock(txtSetupLowTemp, strTemp);

            byteTwoArray[0] = data[24];
            byteTwoArray[1] = data[23];
            ivalue = BitConverter.ToInt16(byteTwoArray, 0);
            if (ivalue == -451)
                strTemp = Res2Str("unused");
            else
                strTemp = (ivalue * 0.1).ToString() + "℃";
            UpdateTextBlock(txtSetupHighTemp, strTemp);

            byteTwoArray[0] = data[26];
            byteTwoArray[1] = data[25];
            uivalue = BitConverter.ToUInt16(byteTwoArray, 0);
            if (uivalue == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = uivalue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupLPAlarm, strTemp);

            byteTwoArray[0] = data[28];
            byteTwoArray[1] = data[27];
            uivalue = BitConverter.ToUInt16(byteTwoArray, 0);
            // Alarm currents are unsigned, with 0 meaning unused. Word 212 is in tenths of an
            // ampere and word 213 in hundredths, matching scales 10 and 100 in their setup
            // handlers.
            if (uivalue == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = (uivalue * 0.1).ToString() + "A";
            UpdateTextBlock(txtSetupCompCurrentAlarm, strTemp);

            byteTwoArray[0] = data[30];
            byteTwoArray[1] = data[29];
            uivalue = BitConverter.ToUInt16(byteTwoArray, 0);
            if (uivalue == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = (uivalue * 0.01).ToString() + "A";
            UpdateTextBlock(txtSetupFanCurrentAlarm, strTemp);

            // Only the low bytes of words 214 and 215 (data[32] and data[34]) are read. Their
            // setup range of 1 to 30 seconds fits in one byte.
            UpdateTextBlock(txtSetupCompDelayAlarm, data[32].ToString() + Res2Str("sec"));
            UpdateTextBlock(txtSetupFanDelayAlarm, data[34].ToString() + Res2Str("sec"));

            // Single-byte reads such as data[36] take the low byte of a word, here word 216; 0
            // shows the unused text.
            if (data[36] == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = data[36].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupOverCoolingDelay, strTemp);

            // Word 217 holds 0 for Res2Str("manual") and 1 for Res2Str("auto"), the entries built
            // in btnSetupAirblowType_Click.
            if (data[38] == 0)
                strTemp = Res2Str("manual");
            else if (data[38] == 1)
                strTemp = Res2Str("auto");
            UpdateTextBlock(txtSetupAirblowType, strTemp);

            if (data[40] == 0)
                strTemp = Res2Str("unused");
            else if (data[40] == 1)
                strTemp = Res2Str("used");
            UpdateTextBlock(txtSetupDefrost, strTemp);
            // The evaporation-temperature row is collapsed only when the text equals the literal
            // "사용안함", so this relies on Res2Str("unused") returning exactly that text. A value of
            // 1 shows the row at 45 pixels through ShowGrid.
            if (strTemp.Equals("사용안함"))
            {
                ShowGrid(VaporizationTemperInCurValuesPanel, false);
            }
            else
            {
                ShowGrid(VaporizationTemperInCurValuesPanel, true);
            }

            byteTwoArray[0] = data[42];
            byteTwoArray[1] = data[41];
            ivalue = BitConverter.ToInt16(byteTwoArray, 0);
            // Words 219 to 221 are the set temperature and the cooling and heating tolerances, all
            // in tenths of a degree to match scale 10 in their handlers.
            strTemp = (ivalue * 0.1).ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, strTemp);

            byteTwoArray[0] = data[44];
            byteTwoArray[1] = data[43];
            ivalue = BitConverter.ToInt16(byteTwoArray, 0);
            strTemp = (ivalue * 0.1).ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingTolerance, strTemp);

            byteTwoArray[0] = data[46];
            byteTwoArray[1] = data[45];
            ivalue = BitConverter.ToInt16(byteTwoArray, 0);
            strTemp = (ivalue * 0.1).ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingTolerance, strTemp);

            // A defrost cycle of 0 is shown as "제상없음", the same label btnSetupDefrostCycle_Click
            // passes for its special value 0. Other values are hours taken from the low byte of
            // word 222.
            if (data[48] == 0)
                strTemp = "제상없음";
            else
                strTemp = data[48].ToString() + Res2Str("hours");
            UpdateTextBlock(txtSetupDefrostCycle, strTemp);

            // Defrost time is the low byte of word 223 in minutes and has no unused case; its
            // setup range is 0 to 59.
            strTemp = data[50].ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostTime, strTemp);

            // Defrost type codes 0 to 4 follow the same order as the list built in
            // btnSetupRoomTemperTolerance_Click for word 224.
            if (data[52] == 0)
                strTemp = Res2Str("natural");
            else if (data[52] == 1)
                strTemp = Res2Str("heater");
            else if (data[52] == 2)
                strTemp = "핫가스";
            else if (data[52] == 3)
                strTemp = "전류제상";
            else if (data[52] == 4)
                strTemp = Res2Str("temper");
            UpdateTextBlock(txtSetupDefrostType, strTemp);

            byteTwoArray[0] = data[54];
            byteTwoArray[1] = data[53];
            // Words 225 and 226, the defrost set and end temperatures, are signed tenths at
            // data[53..56].
            ivalue = BitConverter.ToInt16(byteTwoArray, 0);
            strTemp = (ivalue * 0.1).ToString() + "℃";
            UpdateTextBlock(txtSetupDefrostTemper, strTemp);

            byteTwoArray[0] = data[56];
            byteTwoArray[1] = data[55];
            ivalue = BitConverter.ToInt16(byteTwoArray, 0);
            strTemp = (ivalue * 0.1).ToString() + "℃";
            UpdateTextBlock(txtSetupDefrostEndTemper, strTemp);

            // Words 228 to 230 are read from their low bytes data[60], data[62] and data[64], each
            // with 0 shown as unused. Word 231 that follows is a full 16-bit value with no unused
            // case.
            if (data[60] == 0)
                UpdateTextBlock(txtSetupAirblowDelayAfterDefrost, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupAirblowDelayAfterDefrost, data[60].ToString() + Res2Str("sec"));

            if (data[62] == 0)
                UpdateTextBlock(txtSetupCoolingAfterDefrost, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCoolingAfterDefrost, data[62].ToString() + Res2Str("sec"));

            if (data[64] == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = data[64].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupOverHeatingTC, strTemp);

            byteTwoArray[0] = data[66];
            byteTwoArray[1] = data[65];
            uivalue = BitConverter.ToUInt16(byteTwoArray, 0);
            strTemp = uivalue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupDefrostDelay, strTemp);

            // Words 232 and 233 go through CalAddress.mGetConverterAddrToInt16 with the word
            // number itself rather than byte indices, and are shown as whole percentages.
            ivalue = CalAddress.mGetConverterAddrToInt16(data, 232);
            UpdateTextBlock(txtSetupReentry, String.Format("{0}%", ivalue));

            ivalue = CalAddress.mGetConverterAddrToInt16(data, 233);
            UpdateTextBlock(txtSetupDefrostDev, String.Format("{0}%", ivalue));

            // Word 235 packs two units into one byte: below 60 it counts seconds, and from 60
            // upward it counts minutes from 60. Example: 45 shows 45 seconds, 60 shows 1 minute
            // and 90 shows 31 minutes, matching the 60 to 90 list entries in
            // btnSetupDefrostCurrentSensing_Click.
            if (data[74] < 60)
                strTemp = data[74].ToString() + Res2Str("sec");
            else
                strTemp = (data[74] - 59).ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostCurrentSensing, strTemp);

            /// 화면 갱신
            SetImagePowerButton(imgPower, data[76], 1);
            // data[76], the low byte of word 236, is a status bit field. Bit 1 drives imgPower, 2
            // imgForcedDefrost, 8 imgSystemFan, 16 imgSystemLSV, 32 imgSystemComp and 64
            // imgSystemDefrostHeater. The power and defrost click handlers write word 236 back
            // with bits 1 and 2.
            SetImageDefrostButton(imgForcedDefrost, data[76], 2);
            SetLEDForSystem(data[76], 8, imgSystemFan);
            SetLEDForSystem(data[76], 16, imgSystemLSV);
            SetLEDForSystem(data[76], 32, imgSystemComp);
            SetLEDForSystem(data[76], 64, imgSystemDefrostHeater);

            // The Defrost animation runs for either the forced-defrost bit 2 or the defrost-heater
            // bit 64.
            if ((data[76] & 2) > 0 || (data[76] & 64) > 0)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            if ((data[76] & 16) > 0)
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);

            // Compressor, Condensor and Pipe all follow bit 32, SolenoidValve follows bit 16, and
            // Evaporator follows the fan bit 8.
            if ((data[76] & 32) > 0)
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }

            if ((data[76] & 32) > 0)
                UpdateAnimation(ani, "Pipe", true);
            else
                UpdateAnimation(ani, "Pipe", false);

            if ((data[76] & 8) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            /// 현재 상태
            if ((data[76] & 2) > 0)
                UpdateTextBlock(txtDefrostTime, String.Format("제상남은시간 : {0:0} 분", data[104]));
            else
                UpdateTextBlock(txtDefrostTime, String.Format("제상주기남은시간 : {0:0} 시간 {1:0} 분", data[106], data[108]));

            // Warnings come from word 237: its low byte data[78] carries eight flags in bits 1 to
            // 128, and its high byte data[77] carries two more in bits 1 and 2.
            SetLEDForWarning(data[78], 1, imgWarnControlSensor);
            SetLEDForWarning(data[78], 2, imgWarnVaporizationSensor);
            SetLEDForWarning(data[78], 4, imgWarnCompCurrent);
            SetLEDForWarning(data[78], 8, imgWarnFanCurrent);
            SetLEDForWarning(data[78], 16, imgWarnFanOverCurrent);
            SetLEDForWarning(data[78], 32, imgWarnCompOverCurrent);
            SetLEDForWarning(data[78], 64, imgWarnLP);
            SetLEDForWarning(data[78], 128, imgWarnLowTemp);
            SetLEDForWarning(data[77], 1, imgWarnHighTemp);
            SetLEDForWarning(data[77], 2, imgWarnOverCooling);

            /// 설비 상태
            byteTwoArray[0] = data[94];
            byteTwoArray[1] = data[93];
            ivalue = BitConverter.ToInt16(byteTwoArray, 0);
            // Live readings are words 245 to 248: the control and evaporation temperatures in
            // tenths of a degree, the compressor current in tenths of an ampere and the fan
            // current in hundredths of an ampere.
            double control_temper = ivalue * 0.1;
            strTemp = control_temper.ToString() + "℃";
            UpdateTextBlock(curTemper, strTemp);

            byteTwoArray[0] = data[96];
            byteTwoArray[1] = data[95];
            ivalue = BitConverter.ToInt16(byteTwoArray, 0);
            double vaporization_temper = ivalue * 0.1;
            strTemp = vaporization_temper.ToString() + "℃";
            UpdateTextBlock(curVaporization, strTemp);

            byteTwoArray[0] = data[98];
            byteTwoArray[1] = data[97];
            ivalue = BitConverter.ToInt16(byteTwoArray, 0);
            double comp_current = ivalue * 0.1;
            strTemp = comp_current.ToString() + "A";
            UpdateTextBlock(curCompCurrent, strTemp);

            byteTwoArray[0] = data[100];
            byteTwoArray[1] = data[99];
            ivalue = BitConverter.ToInt16(byteTwoArray, 0);
            double fan_current = ivalue * 0.01;
            strTemp = fan_current.ToString() + "A";
            UpdateTextBlock(curFanCurrent, strTemp);

            // data[114] is the low byte of word 255. It is read only for RFV320001, where Init
            // shows btnSetupAuto, and any nonzero value shows the auto text.
            if(controller.ProtocolKey == "RFV320001")
            {
                if(data[114] == 0)
                    strTemp = Res2Str("manual");
                else
                    strTemp = Res2Str("auto");
                UpdateTextBlock(txtSetupAuto, strTemp);
            }

            // Accumulated compressor time is taken from the low bytes of words 253 and 254, as
            // hours and minutes.
            UpdateTextBlock(txtCompAccumTime, String.Format("{0}시간 {1}분", data[110], data[112]));
        }
        #endregion

        #region EventHandler
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller there is no recent_data to read, so the click stops after an
            // error box.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // Passes word 236's current value from recent_data[36] with bit 1, the power bit of
            // the status byte. The forced-defrost handler below does the same with bit 2.
            SetupChangePowerValue(236, (ushort)controller.recent_data[36], 1);
        }

        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            SetupChangeDefrostValue(236, (ushort)controller.recent_data[36], 2);
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Passes the title, current text, unit, word number, scale, range text and the minimum
            // and maximum in display units. Scale 10 pairs with the 0.1 factor UpdateUI uses for
            // word 219, and -45 to 80 matches the range text.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 219, 10, "범위:-45.0~80.0℃", -45, 80);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 220, 10, "범위:0.2~9.9℃", 0.2, 9.9);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 221, 10, "범위:0.2~9.9℃", 0.2, 9.9);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            // The extra arguments give a special value and its label: 0 with "제상없음", the same text
            // UpdateUI shows, plus whether recent_data[22] currently holds that value. This
            // handler passes false where the other such calls pass true.
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 222, 1, "범위:1~24시간", 1, 24, 
                false, 0, "제상없음", controller.recent_data[22] == 0);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 223, 1, "범위:0~59분", 0, 59);
        }

        private void btnSetupRoomTemperTolerance_Click(object sender, RoutedEventArgs e)
        {
            // List codes 0 to 4 are the defrost type codes decoded in UpdateUI, and
            // recent_data[24] supplies the current code for word 224.
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("natural"));
            listItems.Add(1, Res2Str("heater"));
            listItems.Add(2, Res2Str("hotgas"));
            listItems.Add(3, "전류제상");
            listItems.Add(4, Res2Str("temper"));
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[24], 224, false, listItems);
        }

        private void btnSetupDefrostDev_Click(object sender, RoutedEventArgs e)
        {
            // Words 233 and 232 are set as whole percentages, scale 1, from 100 to 200.
            SetupControllerValue("제상편차", txtSetupDefrostDev.Text, "%", 233, 1, "범위:100~200%", 100, 200);
        }

        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // Zero is the unused value for word 200, and recent_data[0] == 0 tells the dialog
            // whether the setting is currently unused. Index 0 is word 200 minus 200, the same
            // offset every handler here uses.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 200, 1, "범위:1~250초", 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[0] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 201, 1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[1] == 0);
        }

        private void btnSetupControlTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets 202 to 205 go through ParameterSetupControllerValue instead of
            // SetupControllerValue. Words 202 to 204 use scale 10 for ±9.9, and word 205 uses
            // scale 100 for ±0.99 A.
            ParameterSetupControllerValue(Res2Str("control_temper_cal"), txtSetupControlTempCorrection.Text, "℃", 202, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupDefrostTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("증발온도보정", txtSetupDefrostTempCorrection.Text, "℃", 203, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupCompCurrent_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("콤프전류보정", txtSetupCompCurrent.Text, "A", 204, 10, "범위:-9.9~9.9A", -9.9, 9.9);
        }

        private void btnSetupFanCurrent_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("팬전류보정", txtSetupFanCurrent.Text, "A", 205, 100, "범위:-0.99~0.99A", -0.99, 0.99);
        }

        private void btnSetupCompDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupCompDown.Text, Res2Str("sec"), 206, 1, "범위:1~360초", 1, 360,
                true, 0, Res2Str("unused"), controller.recent_data[6] == 0);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), 207, 1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[7] == 0);
        }

        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("stop"));
            listItems.Add(1, "기동");
            // Word 208 offers the same two codes that UpdateUI decodes: 0 for stop and 1 for "기동".
            SetupControllerListValue("제상시 운전", controller.recent_data[8], 208, true, listItems);
        }

        private void btnSetupLowTemp_Click(object sender, RoutedEventArgs e)
        {
            // -451 is passed as the special unused value, and recent_data[9] == -451 marks it as
            // currently chosen. The handlers for words 209 and 210 differ only in title, word and
            // recent_data index.
            SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"), txtSetupLowTemp.Text, "℃", 209, 10, "범위:-45.0~80.0℃", -45, 80, 
                true, -451, Res2Str("unused"), controller.recent_data[9] == -451);
        }

        private void btnSetupHighTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), txtSetupHighTemp.Text, "℃", 210, 10, "범위:-45.0~80.0℃", -45, 80,
                true, -451, Res2Str("unused"), controller.recent_data[10] == -451);
        }

        private void btnSetupLPAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_alarm"), txtSetupLPAlarm.Text, Res2Str("sec"), 211, 1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[11] == 0);
        }

        private void btnSetupCompCurrentAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Word 212 is in tenths, hence scale 10 and the 0.1 to 30 A range; word 213 uses scale
            // 100 for 0.01 to 3.00 A.
            SetupControllerValue_SingleMatchedValue("콤프전류경보", txtSetupCompCurrentAlarm.Text, "A", 212, 10, "범위:0.1~30.0A", 0.1, 30, 
                true, 0, Res2Str("unused"), controller.recent_data[12] == 0);
        }

        private void btnSetupCompDelayAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Words 214 and 215 are plain second counts from 1 to 30 with no unused value.
            ParameterSetupControllerValue("콤프지연경보", txtSetupCompDelayAlarm.Text, Res2Str("sec"), 214, 1, "범위:1~30초", 1, 30);
        }

        private void btnSetupFanCurrentAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("팬전류경보", txtSetupFanCurrentAlarm.Text, "A", 213, 100, "범위:0.01~3.00A", 0.01, 3.00, 
                true, 0, Res2Str("unused"), controller.recent_data[13] == 0);
        }

        private void btnSetupFanDelayAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("팬지연경보", txtSetupFanDelayAlarm.Text, Res2Str("sec"), 215, 1, "범위:1~30초", 1, 30);
        }

        private void btnSetupOverCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Word 216 has a range that depends on the protocol: 1 to 99 seconds for RFV260001 and
            // 1 to 30 for RFV320001, where Init relabels it. With any other protocol key, the
            // click does nothing.
            if (controller.ProtocolKey == "RFV260001")
                SetupControllerValue_SingleMatchedValue("과냉지연경보", txtSetupOverCoolingDelay.Text, Res2Str("sec"), 216, 1, "범위:1~99초", 1, 99,
                    true, 0, Res2Str("unused"), controller.recent_data[16] == 0);
            else if (controller.ProtocolKey == "RFV320001")
                SetupControllerValue_SingleMatchedValue("고압지연경보", txtSetupOverCoolingDelay.Text, Res2Str("sec"), 216, 1, "범위:1~30초", 1, 30,
                    true, 0, Res2Str("unused"), controller.recent_data[16] == 0);
        }

        private void btnSetupOverHeatingTC_Click(object sender, RoutedEventArgs e)
        {
            // Word 230 follows the same rule that 0 means unused, checked through recent_data[30].
            SetupControllerValue_SingleMatchedValue("과열TC경보", txtSetupOverHeatingTC.Text, Res2Str("sec"), 230, 1, "범위:1~99초", 1, 99,
                true, 0, Res2Str("unused"), controller.recent_data[30] == 0);
        }

        private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("manual"));
            listItems.Add(1, Res2Str("auto"));
            // Codes 0 (manual) and 1 (auto) match the decoding of word 217 in UpdateUI.
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[17], 217, true, listItems);
        }

        private void btnSetupDefrost_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(1, Res2Str("used"));
            // The code chosen here for word 218 decides, on the next UpdateUI, whether the
            // evaporation-temperature row is shown.
            SetupControllerListValue("증발센서 사용유무", controller.recent_data[18], 218, true, listItems);
        }

        private void btnSetupDefrostTemper_Click(object sender, RoutedEventArgs e)
        {
            // Defrost set and end temperatures, words 225 and 226, are in tenths with a top of
            // 75℃, lower than the 80℃ of word 219.
            ParameterSetupControllerValue("제상설정온도", txtSetupDefrostTemper.Text, "℃", 225, 10, "범위:-45.0~75.0℃", -45, 75);
        }

        private void btnSetupDefrostEndTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("종료온도", txtSetupDefrostEndTemper.Text, "℃", 226, 10, "범위:-45.0~75.0℃", -45, 75);
        }

        private void btnSetupReentry_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("재진입", txtSetupReentry.Text, "%", 232, 1, "범위:100~200%", 100, 200);
        }

        private void btnSetupDefrostDelay_Click(object sender, RoutedEventArgs e)
        {
            // Word 231 allows 0, and UpdateUI shows 0 as 0 seconds rather than as unused.
            ParameterSetupControllerValue("제상지연", txtSetupDefrostDelay.Text, Res2Str("sec"), 231, 1, "범위:0~360초", 0, 360);
        }

        private void btnSetupAirblowDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            // Words 228 and 229 also allow 0, which UpdateUI shows as the unused text.
            ParameterSetupControllerValue("제상후송풍지연", txtSetupAirblowDelayAfterDefrost.Text, Res2Str("sec")
                , 228, 1, "범위:0~250초", 0, 250);
        }

        private void btnSetupCoolingAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상후냉방지연", txtSetupCoolingAfterDefrost.Text, Res2Str("sec")
                , 229, 1, "범위:0~250초", 0, 250);
        }

        private void btnSetupDefrostCurrentSensing_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            // Builds 31 entries, codes 60 to 90 labelled 1 to 31 minutes, for the minute half of
            // word 235. The numeric range 30 to 59 covers the seconds half, and recent_data[35] is
            // the current raw code.
            for(int i=0;i<=30;i++)
            {
                listItems.Add(i+60, String.Format("{0}분", i + 1));
            }
            SetupControllerValue_MultiMatchedValue("제상전류감지시간", txtSetupDefrostCurrentSensing.Text, "", 235, 1, "범위:30~59초"
                , 30, 59, true, listItems, controller.recent_data[35]);
        }

        private void btnSetupAuto_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("manual"));
            listItems.Add(1, Res2Str("auto"));
            // Word 255's current code comes from recent_data[55]; Init makes this button visible
            // only for RFV320001.
            SetupControllerListValue("자동설정", controller.recent_data[55], 255, true, listItems);
        }

        #endregion

        #region InitializeUI
        /// <summary>
        /// 프로토콜 변경시 UI 초기화에 관한 로직을 수행한다.
        /// </summary>
        public override void InitializeUI()
        {
            // Stops the animation, then resets every system and warning image, passing 0 for both
            // the status byte and the bit mask.
            RunAnimation(ani, false);

            /// 이미지 초기화
            SetLEDForSystem(0, 0, imgSystemComp);
            SetLEDForSystem(0, 0, imgSystemDefrostHeater);
            SetLEDForSystem(0, 0, imgSystemFan);
            SetLEDForSystem(0, 0, imgSystemLSV);
            SetLEDForSystem(0, 0, imgWarnCompCurrent);
            SetLEDForSystem(0, 0, imgWarnCompOverCurrent);
            SetLEDForSystem(0, 0, imgWarnControlSensor);
            SetLEDForSystem(0, 0, imgWarnFanCurrent);
            SetLEDForSystem(0, 0, imgWarnFanOverCurrent);
            SetLEDForSystem(0, 0, imgWarnHighTemp);
            SetLEDForSystem(0, 0, imgWarnLowTemp);
            SetLEDForSystem(0, 0, imgWarnLP);
            SetLEDForSystem(0, 0, imgWarnOverCooling);
            SetLEDForSystem(0, 0, imgWarnVaporizationSensor);

            // Blanks the live readings and setup texts, txtSetupAuto included, so values from a
            // previous protocol stay hidden until the next UpdateUI.
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curCompCurrent, "");
            UpdateTextBlock(curFanCurrent, "");
            UpdateTextBlock(curVaporization, "");

            UpdateTextBlock(txtSetupAirblowDelayAfterDefrost, "");
            UpdateTextBlock(txtSetupAirblowType, "");
            UpdateTextBlock(txtSetupCompCurrent, "");
            UpdateTextBlock(txtSetupCompCurrentAlarm, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupCompDelayAlarm, "");
            UpdateTextBlock(txtSetupCompDown, "");
            UpdateTextBlock(txtSetupControlTempCorrection, "");
            UpdateTextBlock(txtSetupCoolingAfterDefrost, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupDefrost, "");
            UpdateTextBlock(txtSetupDefrostCurrentSensing, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostDelay, "");
            UpdateTextBlock(txtSetupDefrostDev, "");
            UpdateTextBlock(txtSetupDefrostEndTemper, "");
            UpdateTextBlock(txtSetupDefrostRun, "");
            UpdateTextBlock(txtSetupDefrostTempCorrection, "");
            UpdateTextBlock(txtSetupDefrostTemper, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupAuto, "");
            UpdateTextBlock(txtSetupFanCurrent, "");
            UpdateTextBlock(txtSetupFanCurrentAlarm, "");
            UpdateTextBlock(txtSetupFanDelayAlarm, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            UpdateTextBlock(txtSetupHighTemp, "");
            UpdateTextBlock(txtSetupLowTemp, "");
            UpdateTextBlock(txtSetupLPAlarm, "");
            UpdateTextBlock(txtSetupOverCoolingDelay, "");
            UpdateTextBlock(txtSetupOverHeatingTC, "");
            UpdateTextBlock(txtSetupPowerReturn, "");
            UpdateTextBlock(txtSetupReentry, "");
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtCompAccumTime, "");

            /// 전원 버튼 초기화
            SetImagePowerButton(imgPower, 0, 0);
        }
        #endregion
    }
}
