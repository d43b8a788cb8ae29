/*
 * Shows live status and settings for one controller and lets the user edit those settings.
 * UpdateUI takes a raw byte frame and reads words from it by address through CalAddress. It scales
 * and formats them into texts, LEDs, HVAC border styles, key-value row heights and animation
 * states. Edit handlers pass an address, display scale and limits to base-class setup helpers,
 * taking current raw values from controller.recent_data at address − 200. A one-second timer
 * blinks the remote-stop text from a flag that UpdateUI stores. The fruit value from the last
 * frame chooses which of five address sets the schedule and per-fruit editors use.
 */
using Facilities;
using Newtonsoft.Json;
using System;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Input;
using Util;
using Common;
using System.Windows;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_UCCAContainer_V20.xaml
    /// </summary>
    public partial class DV_UCCAContainer_V20 : BaseDetailView
    {
        /// <summary>
        /// The raw value at address 363 maps onto these members. The numbers 0–4 also serve as the
        /// MakeItemName index, as the keys of the fruit picker list and as the order of the five
        /// per-fruit addresses in UpdateSchedule, SetStoreDuration and SetItemAir. Renumbering or
        /// reordering the members shifts all of these together.
        /// </summary>
        enum FRUIT
        {
            APPLE = 0,
            PERSIMMON = 1,
            PEACH = 2,
            GRAPE = 3,
            PEAR = 4
        }
        /// <summary>
        /// Created and started in Init, restarted on every Loaded and stopped on Unloaded. Its only
        /// job is the remote-stop blink.
        /// </summary>
        private DispatcherTimer tFlicker = null;

        /// <summary>
        /// Looked up once in Init with an "as" cast, so a missing or mistyped resource key leaves
        /// the field null. SetHVACStateCall assigns one of the two styles to a border.
        /// </summary>
        private Style hvacOnStyle = null;
        private Style hvacOffStyle = null;
        /// <summary>
        /// Written by UpdateUI from the word at address 242, where any non-zero value counts as
        /// true. It is read only by the timer tick, so the blink starts or stops on the first tick
        /// after a frame changes it.
        /// </summary>
        private bool bRemoteStop = false;

        /// <summary>
        /// Scratch fields shared by UpdateUI and its helpers. SetUnusedItem, SetZeroToUnusedItem
        /// and the recent-data helpers overwrite sData, usData and sValue. Use any value held in
        /// them before the next helper call.
        /// </summary>
        private short sData;
        private ushort usData;
        private string sValue;
        private sbyte sbyte1;
        /// <summary>
        /// Holds the fruit from the most recent frame. The schedule display, the storage-day editor
        /// and the gas editors all pick their addresses from it. Until the first frame arrives they
        /// use APPLE (0).
        /// </summary>
        private FRUIT fruit = FRUIT.APPLE;

        /// <summary>
        /// Byte index into the frame. UpdateUI reuses it for each bit-field group it decodes.
        /// </summary>
        int index;

        #region init
        /// <summary>
        /// Leaves controller unassigned. The helpers that read recent_data check controller for
        /// null and return early.
        /// </summary>
        public DV_UCCAContainer_V20()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Stores the controller before Init runs and shows its name. The controller's recent_data
        /// later supplies current raw values to the schedule texts, to most edit dialogs and to the
        /// power and defrost buttons.
        /// </summary>
        public DV_UCCAContainer_V20(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }

        /// <summary>
        /// Must run after InitializeComponent, which loads the XAML resources and named elements
        /// used here.
        /// </summary>
        private void Init()
        {
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            // The timer runs while the view is loaded and does the blinking independently of how
            // often data arrives.
            tFlicker = new DispatcherTimer();
            // A one-second interval, so a set remote-stop flag gives one second visible and one
            // second hidden.
            tFlicker.Interval = new TimeSpan(0, 0, 1);
            tFlicker.Tick += tFlicker_Tick;
            // Starts at construction and again on each Loaded. Stopping on Unloaded halts the tick
            // while the view is detached, and the next Loaded resumes it.
            tFlicker.Start();
            Loaded += (s, e) => tFlicker.Start();
            Unloaded += (s, e) => tFlicker.Stop();
        }

        /// <summary>
        /// Toggles the remote-stop text on each tick while the flag is set. Once the flag is clear,
        /// the next tick forces the text hidden, so it cannot stay visible after a stop ends.
        /// </summary>
        void tFlicker_Tick(object sender, EventArgs e)
        {
            if ( bRemoteStop == true)
            {
                if (txtRemoteStop.Visibility == Visibility.Visible)
                    ShowControl(txtRemoteStop, false);
                else
                    ShowControl(txtRemoteStop, true);
            }
            else
                ShowControl(txtRemoteStop, false);
        }
        /// <summary>
        /// Delegate type used to pass the border and the state through Dispatcher.BeginInvoke.
        /// </summary>
        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        /// <summary>
        /// Queues the style change on the dispatcher that owns the border and returns at once, so
        /// the caller need not be on the UI thread. SetHVACStateCall applies the style later on
        /// that thread.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }
        /// <summary>
        /// Runs on the border's dispatcher thread. True selects the ON style and false the OFF
        /// style.
        /// </summary>
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }

        private delegate void ShowKeyValueDelegate(RowDefinition rdef, bool bShow);
        /// <summary>
        /// Uses the same dispatcher hand-off as SetHVACState, here to show or hide one key-value
        /// row of the grid.
        /// </summary>
        private void ShowKeyValue(RowDefinition rdef, bool bShow)
        {
            rdef.Dispatcher.BeginInvoke(new ShowKeyValueDelegate(ShowKeyValueCallback), rdef, bShow);
        }

        /// <summary>
        /// A height of 45 shows the row and 0 collapses it. The row's elements stay in the tree and
        /// its text is not touched.
        /// </summary>
        private void ShowKeyValueCallback(RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }
        #endregion

        #region UpdateUI
        /// <summary>
        /// Handles one frame. It decodes the byte array into the status area, the settings texts,
        /// the schedule and the animations, in that order. A null or empty frame returns at once
        /// and leaves the previous display in place.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            // Read first because the fruit label and UpdateSchedule depend on it. A raw value
            // outside 0–4 casts to an unnamed enum value: the label falls to the default case and
            // UpdateSchedule matches no case.
            fruit = (FRUIT)CalAddress.mGetConverterAddrToUInt16(data, 363);

            #region 공통데이터
            // LED - 출력
            usData = CalAddress.mGetConverterAddrToUInt16(data, 279);
            // The flags from addresses 279–281 decide whether key values 3–5 are read and their
            // rows shown. They also feed the sensor-use labels further down. Any non-zero word
            // counts as on.
            bool ydefkeyHumi = usData > 0;
            usData = CalAddress.mGetConverterAddrToUInt16(data, 280);
            bool ydefkeyO2 = usData > 0;
            usData = CalAddress.mGetConverterAddrToUInt16(data, 281);
            bool ydefkeyCO2 = usData > 0;
            // Position plus one selects the byte that SetInputContact also treats as bits 0–7 of a
            // word. Each mask from 1 to 128 tests one bit and drives one output LED. The same
            // bytes of words 207 and 208 are read again for the animations.
            index = CalAddress.mGetConverterAddressPos(207) + 1;
            SetLEDForSystem(data[index], 1, imgOutputVentilator);
            SetLEDForSystem(data[index], 2, imgOutputUCFan);
            SetLEDForSystem(data[index], 4, imgOutputSV1);
            SetLEDForSystem(data[index], 8, imgOutputComp1);
            SetLEDForSystem(data[index], 16, imgOutputSV2);
            SetLEDForSystem(data[index], 32, imgOutputComp2);
            SetLEDForSystem(data[index], 64, imgOutputRH1);
            SetLEDForSystem(data[index], 128, imgOutputRH2);
            index = CalAddress.mGetConverterAddressPos(208) + 1;
            SetLEDForSystem(data[index], 1, imgOutputHH);
            SetLEDForSystem(data[index], 2, imgOutputDH);
            SetLEDForSystem(data[index], 4, imgOutputDF);
            SetLEDForSystem(data[index], 8, imgOutputAirVOn);
            SetLEDForSystem(data[index], 16, imgOutputAirVOff);
            SetLEDForSystem(data[index], 32, imgOutputNitVOn);
            SetLEDForSystem(data[index], 64, imgOutputNitVOff);
            SetLEDForSystem(data[index], 128, imgOutputETHC);
            // Only bits 1 and 8 of word 209 are displayed.
            index = CalAddress.mGetConverterAddressPos(209) + 1;
            SetLEDForSystem(data[index], 1, imgOutputNGT);
            SetLEDForSystem(data[index], 8, imgOutputWarning);

            // KeyValue
            sData = CalAddress.mGetConverterAddrToInt16(data, 215);
            // Signed value in tenths. For example, raw 253 shows as 25.3℃ and raw −15 as −1.5℃.
            sValue = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtKeyValue1, sValue);
            sData = CalAddress.mGetConverterAddrToInt16(data, 216);
            sValue = string.Format("{0:F1}%", sData * 0.1);
            UpdateTextBlock(txtKeyValue2, sValue);
            // The text is refreshed only while the sensor flag is on. When the flag is off the row
            // is collapsed below, so the last value stays in the hidden text block.
            if ( ydefkeyHumi == true )
            {
                sData = CalAddress.mGetConverterAddrToInt16(data, 218);
                sValue = string.Format("{0:F1}%", sData * 0.1);
                UpdateTextBlock(txtKeyValue3, sValue);
            }
            ShowKeyValue(rdefKeyValue3, ydefkeyHumi);
            if (ydefkeyO2 == true)
            {
                sData = CalAddress.mGetConverterAddrToInt16(data, 219);
                sValue = string.Format("{0:F1}%", sData * 0.1);
                UpdateTextBlock(txtKeyValue4, sValue);
            }
            ShowKeyValue(rdefKeyValue4, ydefkeyO2);
            if (ydefkeyCO2 == true)
            {
                sData = CalAddress.mGetConverterAddrToInt16(data, 220);
                // CO2 is in hundredths with two decimals. For example, raw 45 shows as 0.45%.
                sValue = string.Format("{0:F2}%", sData * 0.01);
                UpdateTextBlock(txtKeyValue5, sValue);
            }
            ShowKeyValue(rdefKeyValue5, ydefkeyCO2);

            // 정보 표시
            usData = CalAddress.mGetConverterAddrToUInt16(data, 238);
            // Word 238 takes precedence over 239. Each is split with / 60 and % 60, and the
            // remainder is padded to two digits, so 125 becomes 2 and 05. When both words are zero
            // the text is cleared.
            if (usData > 0)
            {
                sValue = string.Format("{0}시간 {1:D2}분 후 제상 시작", usData / 60, usData % 60);
                UpdateTextBlock(txtDefrostTime, sValue);
            }
            else
            {
                usData = CalAddress.mGetConverterAddrToUInt16(data, 239);
                if (usData > 0)
                {
                    sValue = string.Format("{0}분 {1:D2}초 후 제상 종료", usData / 60, usData % 60);
                    UpdateTextBlock(txtDefrostTime, sValue);
                }
                else
                {
                    UpdateTextBlock(txtDefrostTime, "");
                }
            }

            // Same precedence scheme as the defrost text: word 240 if non-zero, otherwise 241,
            // otherwise an empty text. Both are shown as whole seconds without splitting.
            usData = CalAddress.mGetConverterAddrToUInt16(data, 240);
            if (usData > 0)
            {
                sValue = string.Format("{0}초 후 운전 정지", usData);
                UpdateTextBlock(txtOutageRecovery, sValue);
            }
            else
            {
                usData = CalAddress.mGetConverterAddrToUInt16(data, 241);
                if (usData > 0)
                {
                    sValue = string.Format("{0}초 후 운전 시작", usData);
                    UpdateTextBlock(txtOutageRecovery, sValue);
                }
                else
                {
                    UpdateTextBlock(txtOutageRecovery, "");
                }
            }

            // Only stored here. The timer tick turns it into the blinking text.
            bRemoteStop = CalAddress.mGetConverterAddrToUInt16(data, 242) > 0;

            // Word 244 packs button and mode states. Bit 1 drives the power image and bit 32 the
            // defrost image; imgDefrost_MouseUp sends that same bit as 0x20. Bits 2, 4, 8 and 16
            // switch the four HVAC borders between the ON and OFF styles.
            index = CalAddress.mGetConverterAddressPos(244) + 1;
            SetImagePowerButton(imgPower, data[index], 1);
            SetImageDefrostButton(imgDefrost, data[index], 32);
            if ((data[index] & 2) > 0)
                SetHVACState(bdCooing, true);
            else
                SetHVACState(bdCooing, false);
            if ((data[index] & 4) > 0)
                SetHVACState(bdHeating, true);
            else
                SetHVACState(bdHeating, false);
            if ((data[index] & 8) > 0)
                SetHVACState(bdHumid, true);
            else
                SetHVACState(bdHumid, false);
            if ((data[index] & 16) > 0)
                SetHVACState(bdDehumid, true);
            else
                SetHVACState(bdDehumid, false);

            // Warnings use both bytes of word 245. index is position plus one, and index − 1 is
            // the other byte of the word. By the SetInputContact layout, that byte carries bits
            // 8–15, so a mask of 1 on it stands for word bit 256.
            index = CalAddress.mGetConverterAddressPos(245) + 1;
            SetLEDForWarning(data[index], 1, imgWarnFan);
            SetLEDForWarning(data[index], 2, imgWarnUCFan);
            SetLEDForWarning(data[index], 4, imgWarnTemperSensor);
            SetLEDForWarning(data[index], 8, imgWarnHumiSensor);
            SetLEDForWarning(data[index], 16, imgWarnSensor1);
            SetLEDForWarning(data[index], 32, imgWarnSensor2);
            SetLEDForWarning(data[index], 64, imgWarnSensor3);
            SetLEDForWarning(data[index], 128, imgWarnSensor4);
            SetLEDForWarning(data[index - 1], 1, imgWarnComp1);
            SetLEDForWarning(data[index - 1], 2, imgWarnComp2);
            SetLEDForWarning(data[index - 1], 4, imgWarnLP1);
            SetLEDForWarning(data[index - 1], 8, imgWarnHP1);
            SetLEDForWarning(data[index - 1], 16, imgWarnLP2);
            SetLEDForWarning(data[index - 1], 32, imgWarnHP2);
            SetLEDForWarning(data[index - 1], 64, imgWarnLP1Unstable);
            SetLEDForWarning(data[index - 1], 128, imgWarnLP2Unstable);
            // Word 246 uses the same two-byte layout. Only masks 1–32 of its index − 1 byte are
            // shown.
            index = CalAddress.mGetConverterAddressPos(246) + 1;
            SetLEDForWarning(data[index], 1, imgWarnINT1);
            SetLEDForWarning(data[index], 2, imgWarnINT2);
            SetLEDForWarning(data[index], 4, imgWarnOverheatingTC);
            SetLEDForWarning(data[index], 8, imgWarnSupercoolingTC);
            SetLEDForWarning(data[index], 16, imgWarnLowTemper);
            SetLEDForWarning(data[index], 32, imgWarnHighTemper);
            SetLEDForWarning(data[index], 64, imgWarnLowHumi);
            SetLEDForWarning(data[index], 128, imgWarnHighHumi);
            SetLEDForWarning(data[index - 1], 1, imgWarnO2Low);
            SetLEDForWarning(data[index - 1], 2, imgWarnO2High);
            SetLEDForWarning(data[index - 1], 4, imgWarnCO2Low);
            SetLEDForWarning(data[index - 1], 8, imgWarnCO2High);
            SetLEDForWarning(data[index - 1], 16, imgWarnRP);
            SetLEDForWarning(data[index - 1], 32, imgWarnSensor);

            // IN 접점
            SetInputContact(txtCPVentilator, data, 248, 1);
            // Each contact of word 248 shows N.C. when its bit is set and N.O. otherwise.
            // SetInputContact itself picks the right byte for masks above 128, such as 256–4096
            // here.
            SetInputContact(txtCPUCFan, data, 248, 2);
            SetInputContact(txtCPComp1, data, 248, 4);
            SetInputContact(txtCPLP1, data, 248, 8);
            SetInputContact(txtCPHP1, data, 248, 16);
            SetInputContact(txtCPINT1, data, 248, 32);
            SetInputContact(txtCPComp2, data, 248, 64);
            SetInputContact(txtCPLP2, data, 248, 128);
            SetInputContact(txtCPHP2, data, 248, 256);
            SetInputContact(txtCPINT2, data, 248, 512);
            SetInputContact(txtCPSHTC, data, 248, 1024);
            SetInputContact(txtCPSCTC, data, 248, 2048);
            SetInputContact(txtCPRP, data, 248, 4096);

            // 입력감지시간
            SetISTime(txtISSetupVentilator, data, 250);
            // Addresses 250–263 are consecutive detection times, one text each. Zero shows as
            // unused.
            SetISTime(txtISSetupUCFan, data, 251);
            SetISTime(txtISSetupComp1, data, 252);
            SetISTime(txtISSetupLP1, data, 253);
            SetISTime(txtISSetupHP1, data, 254);
            SetISTime(txtISSetupINT1, data, 255);
            SetISTime(txtISSetupComp2, data, 256);
            SetISTime(txtISSetupLP2, data, 257);
            SetISTime(txtISSetupHP2, data, 258);
            SetISTime(txtISSetupINT2, data, 259);
            SetISTime(txtISSetupSHTC, data, 260);
            SetISTime(txtISSetupSCTC, data, 261);
            SetISTime(txtISSetupRP, data, 262);
            SetISTime(txtISSetupRemote, data, 263);

            // 누계시간
            usData = CalAddress.mGetConverterAddrToUInt16(data, 268);
            // Running hours from addresses 268–276 are shown as the raw unsigned value plus the
            // localized hours suffix, with no scaling.
            UpdateTextBlock(txtAccumTimeVentilator, string.Format("{0}{1}", usData, Res2Str("hours")));
            usData = CalAddress.mGetConverterAddrToUInt16(data, 269);
            UpdateTextBlock(txtAccumTimeUCFan, string.Format("{0}{1}", usData, Res2Str("hours")));
            usData = CalAddress.mGetConverterAddrToUInt16(data, 270);
            UpdateTextBlock(txtAccumTimeComp1, string.Format("{0}{1}", usData, Res2Str("hours")));
            usData = CalAddress.mGetConverterAddrToUInt16(data, 271);
            UpdateTextBlock(txtAccumTimeComp2, string.Format("{0}{1}", usData, Res2Str("hours")));
            usData = CalAddress.mGetConverterAddrToUInt16(data, 272);
            UpdateTextBlock(txtAccumTimeRH1, string.Format("{0}{1}", usData, Res2Str("hours")));
            usData = CalAddress.mGetConverterAddrToUInt16(data, 273);
            UpdateTextBlock(txtAccumTimeRH2, string.Format("{0}{1}", usData, Res2Str("hours")));
            usData = CalAddress.mGetConverterAddrToUInt16(data, 274);
            UpdateTextBlock(txtAccumTimeHH, string.Format("{0}{1}", usData, Res2Str("hours")));
            usData = CalAddress.mGetConverterAddrToUInt16(data, 275);
            UpdateTextBlock(txtAccumTimeDH, string.Format("{0}{1}", usData, Res2Str("hours")));
            usData = CalAddress.mGetConverterAddrToUInt16(data, 276);
            UpdateTextBlock(txtAccumTimeDF, string.Format("{0}{1}", usData, Res2Str("hours")));
            #endregion

            #region 운전
            // These labels reuse the three flags read at the top of UpdateUI instead of reading
            // the frame again.
            UpdateTextBlock(txtSensorSetupDefrost, ydefkeyHumi == true ? "사용함" : Res2Str("unused"));
            UpdateTextBlock(txtSensorSetupO2, ydefkeyO2 == true ? "사용함" : Res2Str("unused"));
            UpdateTextBlock(txtSensorSetupCO2, ydefkeyCO2 == true ? "사용함" : Res2Str("unused"));

            sData = CalAddress.mGetConverterAddrToInt16(data, 287);
            sValue = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtSensorSetupDefrostTemperCal, sValue);

            sData = CalAddress.mGetConverterAddrToInt16(data, 288);
            sValue = string.Format("{0:F1}%", sData * 0.1);
            UpdateTextBlock(txtSensorSetupO2Cal, sValue);

            // Read through the sign-aware byte reader and shown in hundredths. For example, −25
            // becomes −0.25%.
            sbyte1 = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 289);
            sValue = string.Format("{0:F2}%", sbyte1 * 0.01);
            UpdateTextBlock(txtSensorSetupCO2Cal, sValue);

            // AO calibration words are whole percentages, shown without scaling.
            usData = CalAddress.mGetConverterAddrToUInt16(data, 297);
            sValue = string.Format("{0}%", usData);
            UpdateTextBlock(txtAOSetupAO1Cal, sValue);

            usData = CalAddress.mGetConverterAddrToUInt16(data, 298);
            sValue = string.Format("{0}%", usData);
            UpdateTextBlock(txtAOSetupAO2Cal, sValue);

            sData = CalAddress.mGetConverterAddrToInt16(data, 305);
            sValue = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtSensorSetupControlTemperCal, sValue);

            sData = CalAddress.mGetConverterAddrToInt16(data, 306);
            sValue = string.Format("{0:F1}%", sData * 0.1);
            UpdateTextBlock(txtSensorSetupControlHumiCal, sValue);

            // 에틸렌 제거
            SetZeroToUnusedItem(data, 307, Res2Str("hours"), txtSetupEthyleneRemoveCycle);
            // The line above treats a zero cycle at 307 as unused. The time at 308 has three
            // cases: 0 is OFF, 61 is ON and any other value is minutes.
            // btnSetupEthyleneRemoveTime_Click offers the same two special codes next to its 1–60
            // range.
            usData = CalAddress.mGetConverterAddrToUInt16(data, 308);
            if (usData == 0)
                sValue = "OFF";
            else if (usData == 61)
                sValue = "ON";
            else
                sValue = string.Format("{0}분", usData);
            UpdateTextBlock(txtSetupEthyleneRemoveTime, sValue);

            // A step value of 3 selects a fixed completion text. Otherwise the zero-based step at
            // 309 is shown one-based (0 becomes 1), together with the day counts from words 236
            // and 234.
            if (CalAddress.mGetConverterAddrToUInt16(data, 309) == 3)
            {
                sValue = "완료";
            }
            else
            {
                sValue = string.Format("{0}단계 {1}일 진행중. 총 {2}일 저장", CalAddress.mGetConverterAddrToUInt16(data, 309) + 1,
                    CalAddress.mGetConverterAddrToUInt16(data, 236), CalAddress.mGetConverterAddrToUInt16(data, 234));
            }
            UpdateTextBlock(txtStep, sValue);

            // Setpoints and deviations at 313–318 are signed tenths. Their edit buttons pass a
            // scale of 10 to match.
            sData = CalAddress.mGetConverterAddrToInt16(data, 313);
            sValue = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtSetupTemper, sValue);
            sData = CalAddress.mGetConverterAddrToInt16(data, 314);
            sValue = string.Format("{0:F1}%", sData * 0.1);
            UpdateTextBlock(txtSetupHumi, sValue);
            sData = CalAddress.mGetConverterAddrToInt16(data, 315);
            sValue = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtSetupCoolingDev, sValue);
            sData = CalAddress.mGetConverterAddrToInt16(data, 316);
            sValue = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtSetupHeatingDev, sValue);
            sData = CalAddress.mGetConverterAddrToInt16(data, 317);
            sValue = string.Format("{0:F1}%", sData * 0.1);
            UpdateTextBlock(txtSetupHumiDev, sValue);
            sData = CalAddress.mGetConverterAddrToInt16(data, 318);
            sValue = string.Format("{0:F1}%", sData * 0.1);
            UpdateTextBlock(txtSetupDehumiDev, sValue);

            sData = CalAddress.mGetConverterAddrToInt16(data, 320);
            sValue = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtOPSystemSetupAirValve1Dev, sValue);

            // Addresses 321 and 322 use 0 as the unused marker, the same special value their edit
            // buttons pass.
            SetZeroToUnusedItem(data, 321, Res2Str("sec"), txtCASetupOutageRecovery);
            SetZeroToUnusedItem(data, 322, Res2Str("sec"), txtCASetupStopDelay);

            //기타설정
            usData = CalAddress.mGetConverterAddrToUInt16(data, 323);
            // Codes 0–2 map to labels and any other code shows unknown.
            // btnParaSetupAirblowType_Click offers the same three codes.
            if (usData == 0)
                sValue = Res2Str("manual");
            else if (usData == 1)
                sValue = Res2Str("auto");
            else if (usData == 2)
                sValue = "교반";
            else
                sValue = "unknown";
            UpdateTextBlock(txtCASetupAirblowType, sValue);
            SetZeroToUnusedItem(data, 324, Res2Str("minute"), txtCASetupMixingRunTime);
            SetZeroToUnusedItem(data, 325, Res2Str("minute"), txtCASetupMixingStopTime);
            SetZeroToUnusedItem(data, 326, Res2Str("sec"), txtCASetupPumpDown);

            //운전시스템설정
            SetZeroToUnusedItem(data, 327, Res2Str("sec"), txtCASetupCoolingDelay);
            SetZeroToUnusedItem(data, 328, Res2Str("sec"), txtCASetupHeatingDelay);
            SetZeroToUnusedItem(data, 329, Res2Str("sec"), txtCASetupCompDelay);

            // 냉방스텝
            usData = CalAddress.mGetConverterAddrToUInt16(data, 331);
            // Addresses 331 and 332 share one mapping: 0 is unused, 1 and 2 are the two step
            // labels, and anything else is unknown. Their edit buttons list the same three codes.
            if (usData == 0)
                sValue = Res2Str("unused");
            else if (usData == 1)
                sValue = Res2Str("step1");
            else if (usData == 2)
                sValue = Res2Str("step2");
            else
                sValue = "unknown";
            UpdateTextBlock(txtOPSystemSetupCoolingStep, sValue);

            // 난방스텝
            usData = CalAddress.mGetConverterAddrToUInt16(data, 332);
            if (usData == 0)
                sValue = Res2Str("unused");
            else if (usData == 1)
                sValue = Res2Str("step1");
            else if (usData == 2)
                sValue = Res2Str("step2");
            else
                sValue = "unknown";
            UpdateTextBlock(txtOPSystemSetupHeatingStep, sValue);

            // 냉방교번
            usData = CalAddress.mGetConverterAddrToUInt16(data, 333);
            // Switching modes at 333 and 334 accept codes 0 and 1 only. Their edit buttons list
            // the same two codes with localized labels.
            if (usData == 0)
                sValue = "순차교번";
            else if (usData == 1)
                sValue = "적산교번";
            else
                sValue = "unknown";
            UpdateTextBlock(txtOPSystemSetupCoolingSwitching, sValue);

            // 난방교번
            usData = CalAddress.mGetConverterAddrToUInt16(data, 334);
            if (usData == 0)
                sValue = "순차교번";
            else if (usData == 1)
                sValue = "적산교번";
            else
                sValue = "unknown";
            UpdateTextBlock(txtOPSystemSetupHeatingSwitching, sValue);

            // 가습스텝
            usData = CalAddress.mGetConverterAddrToUInt16(data, 335);
            if (usData == 0)
                sValue = Res2Str("unused");
            else if (usData == 1)
                sValue = Res2Str("used");
            else
                sValue = "unknown";
            UpdateTextBlock(txtOPSystemSetupHumiStep, sValue);

            // 제습스텝
            usData = CalAddress.mGetConverterAddrToUInt16(data, 336);
            // The dehumidify step has three codes. Code 2 uses a literal label both here and in
            // its edit list.
            if (usData == 0)
                sValue = Res2Str("unused");
            else if (usData == 1)
                sValue = Res2Str("cooling_defrost");
            else if (usData == 2)
                sValue = "제습출력";
            else
                sValue = "unknown";
            UpdateTextBlock(txtOPSystemSetupDehumiStep, sValue);

            // 제상방식
            usData = CalAddress.mGetConverterAddrToUInt16(data, 337);
            if (usData == 0)
                sValue = Res2Str("natural");
            else if (usData == 1)
                sValue = Res2Str("heater");
            else
                sValue = "unknown";
            UpdateTextBlock(txtDefrostSetupType, sValue);

            // 제상주기
            usData = CalAddress.mGetConverterAddrToUInt16(data, 338);
            // Defrost cycle and run time are shown unscaled with literal unit suffixes, and their
            // edit buttons use a scale of 1.
            sValue = string.Format("{0}시간", usData);
            UpdateTextBlock(txtDefrostSetupCycle, sValue);

            // 제상시간
            usData = CalAddress.mGetConverterAddrToUInt16(data, 339);
            sValue = string.Format("{0}분", usData);
            UpdateTextBlock(txtDefrostSetupRunTime, sValue);

            // 제상 후 팬지연
            SetZeroToUnusedItem(data, 340, Res2Str("sec"), txtDefrostSetupFanDelayAfterDefrost);

            // 제상 후 냉방지연
            SetZeroToUnusedItem(data, 341, Res2Str("sec"), txtDefrostSetupCoolingDelayAfterDefrost);

            // 제상 마감온도
            SetUnusedItem(data, 342, "℃", -451, 10, txtDefrostSetupDefrostFinTemper);

            // 제상설정
            usData = CalAddress.mGetConverterAddrToUInt16(data, 343);
            // Codes 0–2 match the list built by btnDefrostSetup_Click. Just above, the defrost
            // finish temperature at 342 treats −451 as unused and otherwise shows signed tenths.
            if (usData == 0)
                sValue = Res2Str("unused");
            else if (usData == 1)
                sValue = Res2Str("cycle");
            else if (usData == 2)
                sValue = "콤프적산";
            else
                sValue = "unknown";
            UpdateTextBlock(txtDefrostSetup, sValue);

            // 콤프적산
            usData = CalAddress.mGetConverterAddrToUInt16(data, 344);
            sValue = string.Format("{0}시간", usData);
            UpdateTextBlock(txtDefrostSetupCompAccum, sValue);


            // 경보설정
            SetUnusedItem(data, 347, "℃", -451, 10, txtISSetupLowTemperWarning);
            // Temperature alarms use −451 and humidity alarms −1 as the unused marker, all in
            // tenths. The matching edit buttons pass the same special values.
            SetUnusedItem(data, 348, "℃", -451, 10, txtISSetupHighTemperWarning);
            SetUnusedItem(data, 349, "%", -1, 10, txtISSetupLowHumiWarning);
            SetUnusedItem(data, 350, "%", -1, 10, txtISSetupHighHumiWarning);

            // A zero count means unused.
            SetZeroToUnusedItem(data, 351, "회", txtISSetupLPUnstable);

            // 운전모드
            usData = CalAddress.mGetConverterAddrToUInt16(data, 352);
            if (usData == 0)
                sValue = "저온저장고";
            else if (usData == 1)
                sValue = "CA저장고";
            else
                sValue = "unknown";
            UpdateTextBlock(txtOPSystemSetupOPMode, sValue);

            // Unsigned hundredths with two decimals. For example, raw 25 shows as 0.25%.
            usData = CalAddress.mGetConverterAddrToUInt16(data, 355);
            sValue = string.Format("{0:F2}%", usData * 0.01);
            UpdateTextBlock(txtLowTemperSetupCO2, sValue);

            usData = CalAddress.mGetConverterAddrToUInt16(data, 356);
            sValue = string.Format("{0:F2}%", usData * 0.01);
            UpdateTextBlock(txtLowTemperSetupCO2Dev, sValue);

            // 경보
            SetUnusedItem(data, 359, "%", -1, 10, txtISSetupO2LowWarning);
            // O2 alarms are tenths and CO2 alarms hundredths, all with −1 as unused. Through
            // SetUnusedItem the scale also sets the decimals: 10 gives F1 and 100 gives F2.
            SetUnusedItem(data, 360, "%", -1, 10, txtISSetupO2HighWarning);
            SetUnusedItem(data, 361, "%", -1, 100, txtISSetupCO2LowWarning);
            SetUnusedItem(data, 362, "%", -1, 100, txtISSetupCO2HighWarning);

            // 저장품목
            switch (fruit)
            {
                // Labels follow the enum order, the same order MakeItemName and the fruit picker
                // use.
                case FRUIT.APPLE:
                    UpdateTextBlock(txtCASetupFruit, "후지사과");
                    break;
                case FRUIT.PERSIMMON:
                    UpdateTextBlock(txtCASetupFruit, "감");
                    break;
                case FRUIT.PEACH:
                    UpdateTextBlock(txtCASetupFruit, "복숭아");
                    break;
                case FRUIT.GRAPE:
                    UpdateTextBlock(txtCASetupFruit, "포도");
                    break;
                case FRUIT.PEAR:
                    UpdateTextBlock(txtCASetupFruit, "배");
                    break;
                default:
                    UpdateTextBlock(txtCASetupFruit, "unknown");
                    break;
            }

            //제어농도 하한
            usData = CalAddress.mGetConverterAddrToUInt16(data, 439);
            // Unsigned tenths. For example, raw 215 shows as 21.5%. UpdateSchedule, called right
            // after the O2 limits, works from recent_data rather than from this frame.
            sValue = string.Format("{0:F1}%", usData * 0.1);
            UpdateTextBlock(txtAOSetupO2ConcentrationLow, sValue);

            //제어농도 상한
            usData = CalAddress.mGetConverterAddrToUInt16(data, 440);
            sValue = string.Format("{0:F1}%", usData * 0.1);
            UpdateTextBlock(txtAOSetupO2ConcentrationHigh, sValue);

            // schedule
            UpdateSchedule();
            #endregion

            #region Animation

            // The animations reuse the output bytes of words 207 and 208 that also drive the
            // output LEDs above.
            index = CalAddress.mGetConverterAddressPos(207) + 1;
            // Defrost animates when bit 4 of the word-208 byte (the DF LED bit) is set, or bit 64
            // or 128 of the word-207 byte (the RH1 and RH2 LED bits).
            int index1 = CalAddress.mGetConverterAddressPos(208) + 1;
            //Defrost
            if ((data[index1] & 4) > 0 || (data[index] & 64) > 0 || (data[index] & 128) > 0)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            // Solenoid valve 1 follows bit 4, the bit shown on the SV1 output LED.
            index = CalAddress.mGetConverterAddressPos(207) + 1;
            //2stage SolenoidValve1
            if ((data[index] & 4) > 0)
                UpdateAnimation(ani, "SolenoidValve1", true);
            else
                UpdateAnimation(ani, "SolenoidValve1", false);

            // Solenoid valve 2 follows bit 16, the bit shown on the SV2 output LED.
            index = CalAddress.mGetConverterAddressPos(207) + 1;
            //2stage SolenoidValve2
            if ((data[index] & 16) > 0)
                UpdateAnimation(ani, "SolenoidValve2", true);
            else
                UpdateAnimation(ani, "SolenoidValve2", false);

            // Compressor 1 and its condenser follow bit 8, the Comp1 LED bit.
            index = CalAddress.mGetConverterAddressPos(207) + 1;
            //Comp1
            if ((data[index] & 8) > 0)
            {
                UpdateAnimation(ani, "Compressor1", true);
                UpdateAnimation(ani, "Condensor1", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor1", false);
                UpdateAnimation(ani, "Condensor1", false);
            }

            // Compressor 2 and its condenser follow bit 32. index stays on the word-207 byte for
            // the pipe and evaporator tests after this block.
            index = CalAddress.mGetConverterAddressPos(207) + 1;
            //Comp2
            if ((data[index] & 32) > 0)
            {
                UpdateAnimation(ani, "Compressor2", true);
                UpdateAnimation(ani, "Condensor2", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor2", false);
                UpdateAnimation(ani, "Condensor2", false);
            }

            //Pipe1
            if ((data[index] & 4) > 0 || (data[index] & 8) > 0)
            {
                // Runs after the compressor block, so within each update the last Condensor1 call
                // uses this wider condition: bit 4 (SV1) or bit 8 (Comp1).
                UpdateAnimation(ani, "Pipe1", true);
                UpdateAnimation(ani, "Condensor1", true);
            }
            else
            {
                UpdateAnimation(ani, "Pipe1", false);
                UpdateAnimation(ani, "Condensor1", false);
            }


            //Pipe2
            if ((data[index] & 16) > 0 || (data[index] & 32) > 0)
            {
                // The second circuit works the same way. Bit 16 (SV2) or bit 32 (Comp2) drives
                // Pipe2 and, as its last call, Condensor2. The evaporator after this follows bit
                // 2, the UC fan LED bit.
                UpdateAnimation(ani, "Pipe2", true);
                UpdateAnimation(ani, "Condensor2", true);
            }
            else
            {
                UpdateAnimation(ani, "Pipe2", false);
                UpdateAnimation(ani, "Condensor2", false);
            }

            //Evaporator
            if ((data[index] & 2) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            #endregion
        }

        /// <summary>
        /// Picks the schedule address set for the current fruit. Each parameter owns a block of 15
        /// addresses with three steps per fruit, so address = block start + fruit × 3 + step − 1.
        /// For example, PEACH (2), step 2, O2 deviation gives 394 + 6 + 1 = 401. A fruit outside
        /// 0–4 matches no case and leaves the texts as they were.
        /// </summary>
        private void UpdateSchedule()
        {
            switch (fruit)
            {
                case FRUIT.APPLE:
                    ShowScheduleData(364, 365, 366, 379, 380, 381, 394, 395, 396, 409, 410, 411, 424, 425, 426);
                    break;
                case FRUIT.PERSIMMON:
                    ShowScheduleData(367, 368, 369, 382, 383, 384, 397, 398, 399, 412, 413, 414, 427, 428, 429);
                    break;
                case FRUIT.PEACH:
                    ShowScheduleData(370, 371, 372, 385, 386, 387, 400, 401, 402, 415, 416, 417, 430, 431, 432);
                    break;
                case FRUIT.GRAPE:
                    ShowScheduleData(373, 374, 375, 388, 389, 390, 403, 404, 405, 418, 419, 420, 433, 434, 435);
                    break;
                case FRUIT.PEAR:
                    ShowScheduleData(376, 377, 378, 391, 392, 393, 406, 407, 408, 421, 422, 423, 436, 437, 438);
                    break;
            }
        }

        /// <summary>
        /// Uses the fruit stored from the last frame and does not read the selection itself. It
        /// redraws that fruit's schedule from the current recent_data.
        /// </summary>
        private void cmbItem_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateSchedule();
        }

        /// <summary>
        /// Fills the fifteen schedule texts. Storage days are unscaled, O2 values are tenths and
        /// CO2 values hundredths. A zero in recent_data shows as unused.
        /// </summary>
        private void ShowScheduleData(
            ushort store_step1_addr, ushort store_step2_addr, ushort store_step3_addr,
            ushort o2_setup_step1_addr, ushort o2_setup_step2_addr, ushort o2_setup_step3_addr,
            ushort o2_dev_step1_addr, ushort o2_dev_step2_addr, ushort o2_dev_step3_addr,
            ushort co2_setup_step1_addr, ushort co2_setup_step2_addr, ushort co2_setup_step3_addr,
            ushort co2_dev_step1_addr, ushort co2_dev_step2_addr, ushort co2_dev_step3_addr
            )
        {
            SetZeroToUnusedItemFromRecentData(store_step1_addr, "일", txtCASetupStep1Progress);
            SetZeroToUnusedItemFromRecentData(store_step2_addr, "일", txtCASetupStep2Progress);
            SetZeroToUnusedItemFromRecentData(store_step3_addr, "일", txtCASetupStep3Progress);

            SetZeroToUnusedItemFromRecentDataMultiply(o2_setup_step1_addr, "%", 10, txtCASetupStep1O2);
            SetZeroToUnusedItemFromRecentDataMultiply(o2_setup_step2_addr, "%", 10, txtCASetupStep2O2);
            SetZeroToUnusedItemFromRecentDataMultiply(o2_setup_step3_addr, "%", 10, txtCASetupStep3O2);

            SetZeroToUnusedItemFromRecentDataMultiply(o2_dev_step1_addr, "%", 10, txtCASetupStep1O2Dev);
            SetZeroToUnusedItemFromRecentDataMultiply(o2_dev_step2_addr, "%", 10, txtCASetupStep2O2Dev);
            SetZeroToUnusedItemFromRecentDataMultiply(o2_dev_step3_addr, "%", 10, txtCASetupStep3O2Dev);

            SetZeroToUnusedItemFromRecentDataMultiply(co2_setup_step1_addr, "%", 100, txtCASetupStep1CO2);
            SetZeroToUnusedItemFromRecentDataMultiply(co2_setup_step2_addr, "%", 100, txtCASetupStep2CO2);
            SetZeroToUnusedItemFromRecentDataMultiply(co2_setup_step3_addr, "%", 100, txtCASetupStep3CO2);

            SetZeroToUnusedItemFromRecentDataMultiply(co2_dev_step1_addr, "%", 100, txtCASetupStep1CO2Dev);
            SetZeroToUnusedItemFromRecentDataMultiply(co2_dev_step2_addr, "%", 100, txtCASetupStep2CO2Dev);
            SetZeroToUnusedItemFromRecentDataMultiply(co2_dev_step3_addr, "%", 100, txtCASetupStep3CO2Dev);
        }

        /// <summary>
        /// Reads the current raw value from recent_data at address − 200; for example, 379 reads
        /// index 179. The divisor doubles as the decimal count, so 10 builds {0:F1} and 100 builds
        /// {0:F2}. Raw 215 with divisor 100 shows as 2.15%. Without a controller the text is left
        /// unchanged.
        /// </summary>
        private void SetZeroToUnusedItemFromRecentDataMultiply(ushort address, string unit, double divide, TextBlock txt)
        {
            if (controller == null)
                return;

            double value = controller.recent_data[address - 200];
            if (value == 0)
                sValue = Res2Str("unused");
            else
            {
                // The doubled braces come out as literal braces. The outer Format therefore yields
                // a format string such as {0:F2}%, which the next line applies to the scaled
                // value.
                string format = string.Format("{{0:F{0}}}{1}", Math.Log10(divide), unit);
                sValue = string.Format(format, value / divide);
            }
            UpdateTextBlock(txt, sValue);
        }

        /// <summary>
        /// Integer variant used for storage days. Zero shows as unused, and any other value is
        /// printed unscaled with the unit.
        /// </summary>
        private void SetZeroToUnusedItemFromRecentData(ushort address, string unit, TextBlock txt)
        {
            if (controller == null)
                return;

            int value = controller.recent_data[address - 200];
            if (value == 0)
                sValue = Res2Str("unused");
            else
                sValue = string.Format("{0}{1}", value, unit);
            UpdateTextBlock(txt, sValue);
        }

        /// <summary>
        /// Compares the raw signed word against the unused marker before any scaling. Other values
        /// are divided by the scale, which also sets the decimals through Math.Log10. For example,
        /// raw −50 with scale 10 and ℃ shows as −5.0℃. Overwrites sData and sValue.
        /// </summary>
        private void SetUnusedItem(byte[] data, ushort address, string unit, short unused_value, double multiply, TextBlock txt)
        {
            sData = CalAddress.mGetConverterAddrToInt16(data, address);
            if (sData == unused_value)
                sValue = Res2Str("unused");
            else
            {
                string format = string.Format("{{0:F{0}}}{1}", Math.Log10(multiply), unit);
                sValue = string.Format(format, sData / multiply);
            }
            UpdateTextBlock(txt, sValue);
        }

        /// <summary>
        /// Zero means unused. Otherwise the unsigned word is printed unscaled with its unit, for
        /// example 30 plus the seconds suffix. Overwrites usData and sValue.
        /// </summary>
        private void SetZeroToUnusedItem(byte[] data, ushort address, string unit, TextBlock txt)
        {
            usData = CalAddress.mGetConverterAddrToUInt16(data, address);
            if (usData == 0)
                sValue = Res2Str("unused");
            else
                sValue = string.Format("{0}{1}", usData, unit);
            UpdateTextBlock(txt, sValue);
        }

        /// <summary>
        /// Uses a local variable instead of the shared scratch fields. Zero shows as unused, and
        /// any other value as whole seconds.
        /// </summary>
        private void SetISTime(TextBlock txt, byte[] data, ushort address)
        {
            ushort s1 = CalAddress.mGetConverterAddrToUInt16(data, address);
            if (s1 == 0)
                UpdateTextBlock(txt, Res2Str("unused"));
            else
                UpdateTextBlock(txt, string.Format("{0}초", s1));
        }

        /// <summary>
        /// Maps a 16-bit mask onto one byte of the word. Masks up to 0x80 test the byte at position
        /// + 1. Larger masks are shifted right by 8 and test the byte at the position itself. For
        /// example, 256 tests bit 1 and 4096 tests bit 16 of that byte.
        /// </summary>
        private void SetInputContact(TextBlock txt, byte[] data, ushort address, int bit_mask)
        {
            string str = string.Empty;
            int index;

            index = CalAddress.mGetConverterAddressPos(address);
            if (bit_mask <= 0x80)
                index++;
            else
                bit_mask >>= 8;

            if ((data[index] & bit_mask) > 0)
                str = "N.C.";
            else
                str = "N.O.";
            UpdateTextBlock(txt, str);
        }
        #endregion

        /// <summary>
        /// Passes a title, the text currently shown, the unit, the target address, the display
        /// scale, a range text and the numeric low and high limits. The scale of 10 matches the
        /// tenths used when UpdateUI shows address 313.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 313, 10, "범위:-45.0~80.0℃",
                -45, 80);
        }

        private void btnSetupHumi_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumi.Text, "%", 314, 10, "범위:5.0~99.9%",
                5, 99.9);
        }

        private void btnSetupCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDev.Text, "℃", 315, 10, "범위:0.2~20.0℃",
                0.2, 20);
        }

        private void btnSetupHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDev.Text, "℃", 316, 10, "범위:0.2~20.0℃",
                0.2, 20);
        }

        private void btnSetupHumiDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumiDev.Text, "%", 317, 10, "범위:0.5~20.0%",
                0.5, 20);
        }

        private void btnSetupDehumiDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumiDev.Text, "%", 318, 10, "범위:0.5~20.0%",
                0.5, 20);
        }
        
        /// <summary>
        /// Passes 0 with the unused label as the special value, plus whether the current raw value
        /// already equals it. That raw value is recent_data[107], since 307 − 200 = 107.
        /// </summary>
        private void btnSetupEthyleneRemoveCycle_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("에틸렌 제거 주기", txtSetupEthyleneRemoveCycle.Text, Res2Str("hours"), 307, 1, "범위:1~24시간",
                1, 24, false, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }
        
        /// <summary>
        /// Supplies the special codes 0 and 61, which UpdateUI shows as OFF and ON, along with the
        /// 1–60 minute range and the current raw value at index 108.
        /// </summary>
        private void btnSetupEthyleneRemoveTime_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, "OFF");
            listItems.Add(61, "ON");
            SetupControllerValue_MultiMatchedValue("냉방스텝설정", txtSetupEthyleneRemoveTime.Text, Res2Str("minute"), 308, 1, "범위:1~60분",
                1, 60, false, listItems, controller.recent_data[108]);
        }

        /// <summary>
        /// A scale of 100 matches the two-decimal display of address 355, and the same holds for
        /// the deviation at 356.
        /// </summary>
        private void btnLowTemperSetupCO2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("CO₂설정", txtLowTemperSetupCO2.Text, "%", 355, 100, "범위:0.01~1.00%",
                0.01, 1);
        }

        private void btnLowTemperSetupCO2Dev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("CO₂편차", txtLowTemperSetupCO2Dev.Text, "%", 356, 100, "범위:0.01~1.00%",
                0.01, 1);
        }

        #region CA저장고 설정
        /// <summary>
        /// Turns a fruit number 0–4 into its label followed by the sub-item name, in enum order.
        /// Any other number yields an empty string.
        /// </summary>
        string MakeItemName(int index, string sub_itemName)
        {
            switch (index)
            {
                case 0:
                    return string.Format("후지사과 {0}", sub_itemName);
                case 1:
                    return string.Format("감 {0}", sub_itemName);
                case 2:
                    return string.Format("복숭아 {0}", sub_itemName);
                case 3:
                    return string.Format("포도 {0}", sub_itemName);
                case 4:
                    return string.Format("배 {0}", sub_itemName);
            }
            return "";
        }

        /// <summary>
        /// Takes the address of the current fruit from five candidates, one per fruit in enum
        /// order. It opens the days editor with 0 as the unused marker and the current raw value at
        /// address − 200.
        /// </summary>
        private void SetStoreDuration(
            ushort item1_addr,
            ushort item2_addr,
            ushort item3_addr,
            ushort item4_addr,
            ushort item5_addr,
            string sub_itemName, 
            TextBlock txt)
        {
            string itemName = MakeItemName((int)fruit, sub_itemName);
            ushort addr = 0;
            switch (fruit)
            {
                case FRUIT.APPLE:
                    addr = item1_addr;
                    break;
                case FRUIT.PERSIMMON:
                    addr = item2_addr;
                    break;
                case FRUIT.PEACH:
                    addr = item3_addr;
                    break;
                case FRUIT.GRAPE:
                    addr = item4_addr;
                    break;
                case FRUIT.PEAR:
                    addr = item5_addr;
                    break;
            }
            SetupControllerValue_SingleMatchedValue(itemName, txt.Text, "일", addr, 1, "범위:1~365일",
                1, 365, false, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Works like SetStoreDuration but with a caller-given scale, unit and limits. The range
        /// text is built from them; for example, 0.1, 25 and % give 범위:0.1~25%.
        /// </summary>
        private void SetItemAir(
            ushort item1_addr,
            ushort item2_addr,
            ushort item3_addr,
            ushort item4_addr,
            ushort item5_addr,
            string sub_itemName, 
            double multiply, string unit, 
            double low, double high, 
            TextBlock txt)
        {
            string itemName = MakeItemName((int)fruit, sub_itemName);
            ushort addr = 0;
            switch (fruit)
            {
                case FRUIT.APPLE:
                    addr = item1_addr;
                    break;
                case FRUIT.PERSIMMON:
                    addr = item2_addr;
                    break;
                case FRUIT.PEACH:
                    addr = item3_addr;
                    break;
                case FRUIT.GRAPE:
                    addr = item4_addr;
                    break;
                case FRUIT.PEAR:
                    addr = item5_addr;
                    break;
            }
            string param = string.Format("범위:{0}~{1}{2}", low, high, unit);
            SetupControllerValue_SingleMatchedValue(itemName, txt.Text, unit, addr, multiply, param,
                low, high, false, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Each step button passes the five per-fruit addresses of one step. The addresses are
        /// three apart because each fruit owns three consecutive step addresses in a block.
        /// </summary>
        private void btnCASetupStep1Progress_Click(object sender, RoutedEventArgs e)
        {
            SetStoreDuration(364, 367, 370, 373, 376, "1단계 저장일수", txtCASetupStep1Progress);
        }

        private void btnCASetupStep2Progress_Click(object sender, RoutedEventArgs e)
        {
            SetStoreDuration(365, 368, 371, 374, 377, "2단계 저장일수", txtCASetupStep2Progress);
        }

        private void btnCASetupStep3Progress_Click(object sender, RoutedEventArgs e)
        {
            SetStoreDuration(366, 369, 372, 375, 378, "3단계 저장일수", txtCASetupStep3Progress);
        }

        /// <summary>
        /// O2 setpoints use the block starting at 379, and the deviation buttons below use the
        /// block at 394. Both use scale 10 and the range 0.1–25.
        /// </summary>
        private void btnCASetupStep1O2_Click(object sender, RoutedEventArgs e)
        {
            SetItemAir(379, 382, 385, 388, 391, "1단계 O₂ 설정", 10, "%", 0.1, 25, txtCASetupStep1O2);
        }

        private void btnCASetupStep2O2_Click(object sender, RoutedEventArgs e)
        {
            SetItemAir(380, 383, 386, 389, 392, "2단계 O₂ 설정", 10, "%", 0.1, 25, txtCASetupStep2O2);
        }

        private void btnCASetupStep3O2_Click(object sender, RoutedEventArgs e)
        {
            SetItemAir(381, 384, 387, 390, 393, "3단계 O₂ 설정", 10, "%", 0.1, 25, txtCASetupStep3O2);
        }

        private void btnCASetupStep1O2Dev_Click(object sender, RoutedEventArgs e)
        {
            SetItemAir(394, 397, 400, 403, 406, "1단계 O₂ 편차", 10, "%", 0.1, 25, txtCASetupStep1O2Dev);
        }

        private void btnCASetupStep2O2Dev_Click(object sender, RoutedEventArgs e)
        {
            SetItemAir(395, 398, 401, 404, 407, "2단계 O₂ 편차", 10, "%", 0.1, 25, txtCASetupStep2O2Dev);
        }

        private void btnCASetupStep3O2Dev_Click(object sender, RoutedEventArgs e)
        {
            SetItemAir(396, 399, 402, 405, 408, "3단계 O₂ 편차", 10, "%", 0.1, 25, txtCASetupStep3O2Dev);
        }

        /// <summary>
        /// CO2 setpoints use the block starting at 409, and the deviation buttons below use the
        /// block at 424. Both use scale 100 and the range 0.01–1.
        /// </summary>
        private void btnCASetupStep1CO2_Click(object sender, RoutedEventArgs e)
        {
            SetItemAir(409, 412, 415, 418, 421, "1단계 CO₂ 설정", 100, "%", 0.01, 1, txtCASetupStep1CO2);
        }

        private void btnCASetupStep2CO2_Click(object sender, RoutedEventArgs e)
        {
            SetItemAir(410, 413, 416, 419, 422, "2단계 CO₂ 설정", 100, "%", 0.01, 1, txtCASetupStep2CO2);
        }

        private void btnCASetupStep3CO2_Click(object sender, RoutedEventArgs e)
        {
            SetItemAir(411, 414, 417, 420, 423, "3단계 CO₂ 설정", 100, "%", 0.01, 1, txtCASetupStep3CO2);
        }

        private void btnCASetupStep1CO2Dev_Click(object sender, RoutedEventArgs e)
        {
            SetItemAir(424, 427, 430, 433, 436, "1단계 CO₂ 편차", 100, "%", 0.01, 1, txtCASetupStep1CO2Dev);

        }

        private void btnCASetupStep2CO2Dev_Click(object sender, RoutedEventArgs e)
        {
            SetItemAir(425, 428, 431, 434, 437, "2단계 CO₂ 편차", 100, "%", 0.01, 1, txtCASetupStep2CO2Dev);
        }

        private void btnCASetupStep3CO2Dev_Click(object sender, RoutedEventArgs e)
        {
            SetItemAir(426, 429, 432, 435, 438, "3단계 CO₂ 편차", 100, "%", 0.01, 1, txtCASetupStep3CO2Dev);
        }


        /// <summary>
        /// These delay and time editors read the current raw value at address − 200. They pass 0 as
        /// the unused marker, matching how SetZeroToUnusedItem shows the same addresses.
        /// </summary>
        private void btnParaSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtCASetupOutageRecovery.Text, Res2Str("sec"), 321, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), controller.recent_data[121] == 0);
        }

        private void btnParaSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtCASetupStopDelay.Text, Res2Str("sec"), 322, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), controller.recent_data[122] == 0);
        }

        private void btnParaSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtCASetupPumpDown.Text, Res2Str("sec"), 326, 1, "범위:1~600초",
                1, 600, true, 0, Res2Str("unused"), controller.recent_data[126] == 0);
        }

        private void btnParaSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtCASetupCoolingDelay.Text, Res2Str("sec"), 327, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), controller.recent_data[127] == 0);
        }

        private void btnParaSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtCASetupHeatingDelay.Text, Res2Str("sec"), 328, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), controller.recent_data[128] == 0);
        }

        /// <summary>
        /// The list keys are the raw codes 0–2 that UpdateUI decodes for address 323. The current
        /// code comes from recent_data[123].
        /// </summary>
        private void btnParaSetupAirblowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("manual"));
            listItems.Add(1, Res2Str("auto"));
            listItems.Add(2, "교번");
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[123], 323, true, listItems);
        }

        private void btnParaSetupMixingRunTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("교반운전 시간", txtCASetupMixingRunTime.Text, Res2Str("minute"), 324, 1, "범위:1~60분",
                1, 60, true, 0, Res2Str("unused"), controller.recent_data[124] == 0);
        }

        private void btnParaSetupMixingStopTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("교반정지 시간", txtCASetupMixingStopTime.Text, Res2Str("minute"), 325, 1, "범위:1~60분",
                1, 60, true, 0, Res2Str("unused"), controller.recent_data[125] == 0);
        }

        private void btnParaSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtCASetupCompDelay.Text, Res2Str("sec"), 329, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), controller.recent_data[129] == 0);
        }

        /// <summary>
        /// Offers the same three codes as the display mapping for 331. The current code is at index
        /// 131, which is 331 − 200.
        /// </summary>
        private void btnOPSystemSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(1, Res2Str("step1"));
            listItems.Add(2, Res2Str("step2"));
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[131], 331, true, listItems);
        }

        private void btnOPSystemSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(1, Res2Str("step1"));
            listItems.Add(2, Res2Str("step2"));
            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[132], 332, true, listItems);
        }

        private void btnOPSystemSetupHumiStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[135], 335, true, listItems);
        }

        private void btnOPSystemSetupDehumiStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(1, Res2Str("cooling_defrost"));
            listItems.Add(2, "제습출력");
            SetupControllerListValue("제습스텝", controller.recent_data[136], 336, true, listItems);
        }

        private void btnOPSystemSetupCoolingSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("sequencial_switching"));
            listItems.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[133], 333, true, listItems);
        }

        private void btnOPSystemSetupHeatingSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("sequencial_switching"));
            listItems.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[134], 334, true, listItems);
        }

        /// <summary>
        /// Codes 0 and 1 match the two operating-mode labels shown for address 352.
        /// </summary>
        private void btnOPSystemSetupOPMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, "저온저장고");
            listItems.Add(1, "CA저장고");
            SetupControllerListValue("운전모드", controller.recent_data[152], 352, true, listItems);
        }

        /// <summary>
        /// A scale of 10 matches the tenths display of address 320.
        /// </summary>
        private void btnOPSystemSetupAirValve1Dev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("공기출입밸브1 편차", txtOPSystemSetupAirValve1Dev.Text, "℃", 320, 10, "범위:0.1~20.0℃",
                0.1, 20);
        }

        /// <summary>
        /// Codes 0–2 match the defrost-setting decoding for address 343.
        /// </summary>
        private void btnDefrostSetup_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(1, Res2Str("cycle"));
            listItems.Add(2, Res2Str("comp_run_time"));
            SetupControllerListValue("제상 설정", controller.recent_data[143], 343, true, listItems);
        }

        private void btnDefrostSetupType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("natural"));
            listItems.Add(1, Res2Str("heater"));
            SetupControllerListValue("제상 방식", controller.recent_data[137], 337, true, listItems);
        }

        /// <summary>
        /// Hours are unscaled, so the scale is 1.
        /// </summary>
        private void btnDefrostSetupCycle_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상 주기", txtDefrostSetupCycle.Text, Res2Str("hours"), 338, 1, "범위:1~24시간",
                1, 24);
        }

        private void btnDefrostSetupCompAccum_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("콤프적산", txtDefrostSetupCompAccum.Text, Res2Str("hours"), 344, 1, "범위:1~24시간",
                1, 24);
        }

        private void btnDefrostSetupRunTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("defrost_time"), txtDefrostSetupRunTime.Text, Res2Str("minute"), 339, 1, "범위:1~60분",
                1, 60);
        }

        private void btnDefrostSetupFanDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("제상 후 팬지연", txtDefrostSetupFanDelayAfterDefrost.Text, Res2Str("sec"), 340, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), controller.recent_data[140] == 0);
        }

        private void btnDefrostSetupCoolingDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtDefrostSetupCoolingDelayAfterDefrost.Text, Res2Str("sec"), 341, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), controller.recent_data[141] == 0);
        }

        /// <summary>
        /// Uses −451 as the unused marker, the same value SetUnusedItem checks for address 342. The
        /// current raw value is compared against it at index 142.
        /// </summary>
        private void btnDefrostSetupDefrostFinTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("제상 마감 온도", txtDefrostSetupDefrostFinTemper.Text, "℃", 342, 10, "범위:-45.0~80.0℃",
                -45, 80, true, -451, Res2Str("unused"), controller.recent_data[142] == -451);
        }

        /// <summary>
        /// Writes the sensor-use flags at 279–281. A non-zero flag makes UpdateUI read and show the
        /// matching extra key-value row.
        /// </summary>
        private void btnSensorSetupDefrost_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(1, Res2Str("used"));
            SetupControllerListValue("제상온도(AI1) 사용유무", controller.recent_data[79], 279, true, listItems);
        }

        private void btnSensorSetupO2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(1, Res2Str("used"));
            SetupControllerListValue("O₂ 사용유무", controller.recent_data[80], 280, true, listItems);
        }

        private void btnSensorSetupCO2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(1, Res2Str("used"));
            SetupControllerListValue("CO₂ 사용유무", controller.recent_data[81], 281, true, listItems);
        }

        /// <summary>
        /// Calibration values at 305, 306 and 287 are signed tenths, so the scale is 10.
        /// </summary>
        private void btnSensorSetupControlTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제어온도 보정", txtSensorSetupControlTemperCal.Text, "℃", 305, 10, "범위:-20.0~20.0℃",
                -20, 20);
        }

        private void btnSensorSetupControlHumiCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제어습도 보정", txtSensorSetupControlHumiCal.Text, "%", 306, 10, "범위:-20.0~20.0%",
                -20, 20);
        }

        private void btnSensorSetupDefrostTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상온도 보정", txtSensorSetupDefrostTemperCal.Text, "℃", 287, 10, "범위:-20.0~20.0℃",
                -20, 20);
        }

        private void btnSensorSetupO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("O₂ 보정", txtSensorSetupO2Cal.Text, "%", 288, 10, "범위:-10.0~10.0%",
                -10, 10);
        }

        /// <summary>
        /// CO2 calibration is shown in hundredths, so the scale is 100 and the limits are ±0.5.
        /// </summary>
        private void btnSensorSetupCO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("CO₂ 보정", txtSensorSetupCO2Cal.Text, "%", 289, 100, "범위:-0.5~0.5%",
                -0.5, 0.5);
        }

        /// <summary>
        /// The unsigned O2 control limits at 439 and 440 are tenths, so the scale is 10.
        /// </summary>
        private void btnAOSetupO2ConcentrationLow_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("O₂ 제어농도 하한", txtAOSetupO2ConcentrationLow.Text, "%", 439, 10, "범위:0.0~100.0%",
                0, 100);
        }

        private void btnAOSetupO2ConcentrationHigh_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("O₂ 제어농도 상한", txtAOSetupO2ConcentrationHigh.Text, "%", 440, 10, "범위:0.0~100.0%",
                0, 100);
        }

        /// <summary>
        /// AO calibration is whole percent, so the scale is 1.
        /// </summary>
        private void btnAOSetupAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("AO1 보정", txtAOSetupAO1Cal.Text, "%", 297, 1, "범위:0~20%",
                0, 20);
        }

        private void btnAOSetupAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("AO2 보정", txtAOSetupAO2Cal.Text, "%", 298, 1, "범위:0~20%",
                0, 20);
        }

        /// <summary>
        /// Detection times 250–263 use 0 as unused. Each reads its current raw value at address −
        /// 200, here index 50.
        /// </summary>
        private void btnISSetupVentilator_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("환기팬 입력감지시간", txtISSetupVentilator.Text, Res2Str("sec"), 250, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnISSetupUCFan_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("유니트쿨러팬 입력감지시간", txtISSetupUCFan.Text, Res2Str("sec"), 251, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        private void btnISSetupComp1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("COMP1 입력감지시간", txtISSetupComp1.Text, Res2Str("sec"), 252, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        private void btnISSetupLP1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("LP1 입력감지시간", txtISSetupLP1.Text, Res2Str("sec"), 253, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void btnISSetupHP1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("HP1 입력감지시간", txtISSetupHP1.Text, Res2Str("sec"), 254, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), controller.recent_data[54] == 0);
        }

        private void btnISSetupINT1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("INT1 입력감지시간", txtISSetupINT1.Text, Res2Str("sec"), 255, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), controller.recent_data[55] == 0);
        }

        private void btnISSetupComp2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("COMP2 입력감지시간", txtISSetupComp2.Text, Res2Str("sec"), 256, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), controller.recent_data[56] == 0);
        }

        private void btnISSetupLP2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("LP2 입력감지시간", txtISSetupLP2.Text, Res2Str("sec"), 257, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), controller.recent_data[57] == 0);
        }

        private void btnISSetupHP2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("HP2 입력감지시간", txtISSetupHP2.Text, Res2Str("sec"), 258, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), controller.recent_data[58] == 0);
        }

        private void btnISSetupINT2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("INT2 입력감지시간", txtISSetupINT2.Text, Res2Str("sec"), 259, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), controller.recent_data[59] == 0);
        }

        private void btnISSetupSHTC_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("SHTC 입력감지시간", txtISSetupSHTC.Text, Res2Str("sec"), 260, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), controller.recent_data[60] == 0);
        }

        private void btnISSetupSCTC_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("SCTC 입력감지시간", txtISSetupSCTC.Text, Res2Str("sec"), 261, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), controller.recent_data[61] == 0);
        }

        private void btnISSetupRP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("RP 입력감지시간", txtISSetupRP.Text, Res2Str("sec"), 262, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), controller.recent_data[62] == 0);
        }

        private void btnISSetupRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("RM 입력감지시간", txtISSetupRemote.Text, Res2Str("sec"), 263, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), controller.recent_data[63] == 0);
        }

        /// <summary>
        /// Temperature alarms pass −451 and humidity alarms −1 as the unused marker, the values
        /// SetUnusedItem checks for the same addresses.
        /// </summary>
        private void btnISSetupHighTemperWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtISSetupHighTemperWarning.Text, "℃", 348, 10, "범위:-45.0~90.0℃",
                -45, 90, true, -451, Res2Str("unused"), controller.recent_data[148] == -451);
        }

        private void btnISSetupLowTemperWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtISSetupLowTemperWarning.Text, "℃", 347, 10, "범위:-45.0~90.0℃",
                -45, 90, true, -451, Res2Str("unused"), controller.recent_data[147] == -451);
        }

        private void btnISSetupHighHumiWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtISSetupHighHumiWarning.Text, "%", 350, 10, "범위:0.0~99.9%",
                0, 99.9, true, -1, Res2Str("unused"), controller.recent_data[150] == -1);
        }

        private void btnISSetupLowHumiWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtISSetupLowHumiWarning.Text, "%", 349, 10, "범위:0.0~99.9%",
                0, 99.9, true, -1, Res2Str("unused"), controller.recent_data[149] == -1);
        }

        private void btnISSetupLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("저압 불안정", txtISSetupLPUnstable.Text, "회", 351, 1, "범위:1~10회",
                1, 10, true, 0, Res2Str("unused"), controller.recent_data[151] == 0);
        }

        /// <summary>
        /// O2 alarms use scale 10 and CO2 alarms scale 100, each with −1 as unused.
        /// </summary>
        private void btnISSetupO2HighWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("O₂ 상한 경보", txtISSetupO2HighWarning.Text, "%", 360, 10, "범위:0.0~25.0%",
                0, 25, true, -1, Res2Str("unused"), controller.recent_data[160] == -1);
        }

        private void btnISSetupO2LowWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("O₂ 하한 경보", txtISSetupO2LowWarning.Text, "%", 359, 10, "범위:0.0~25.0%",
                0, 25, true, -1, Res2Str("unused"), controller.recent_data[159] == -1);
        }

        private void btnISSetupCO2HighWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("CO₂ 상한 경보", txtISSetupCO2HighWarning.Text, "%", 362, 100, "범위:0.00~1.00%",
                0, 1, true, -1, Res2Str("unused"), controller.recent_data[162] == -1);
        }

        private void btnISSetupCO2LowWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("CO₂ 하한 경보", txtISSetupCO2LowWarning.Text, "%", 361, 100, "범위:0.00~1.00%",
                0, 1, true, -1, Res2Str("unused"), controller.recent_data[161] == -1);
        }

        /// <summary>
        /// Keys 0–4 follow the fruit enum. The value written to 363 is the one UpdateUI reads first
        /// to pick the schedule.
        /// </summary>
        private void btnCASetupFruit_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, "후지사과");
            listItems.Add(1, "감");
            listItems.Add(2, "복숭아");
            listItems.Add(3, "포도");
            listItems.Add(4, "배");
            SetupControllerListValue("저장품목", controller.recent_data[163], 363, false, listItems);
        }

        #endregion

        /// <summary>
        /// Shows an error and stops when there is no controller. Otherwise it passes address 244,
        /// its current raw word from recent_data[44], mask 1 (the bit UpdateUI shows on the power
        /// image) and a second value of 2048.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangePowerValueForCAContainer(244, (ushort)controller.recent_data[44], 1, 2048);
        }

        /// <summary>
        /// Same guard as the power button. Mask 0x20 is bit 32 of word 244, the bit that drives the
        /// defrost image in UpdateUI.
        /// </summary>
        private void imgDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangeDefrostValue(244, (ushort)controller.recent_data[44], 0x20);
        }

        /// <summary>
        /// Resets the view to blank. The buttons get value and mask 0, the texts are cleared, and
        /// each output and warning LED is passed value and mask 0 through SetLEDForSystem.
        /// </summary>
        public override void InitializeUI()
        {
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgDefrost, 0, 0);

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumi, "");
            UpdateTextBlock(txtSetupCoolingDev, "");
            UpdateTextBlock(txtSetupHeatingDev, "");
            UpdateTextBlock(txtSetupHumiDev, "");
            UpdateTextBlock(txtSetupDehumiDev, "");
            UpdateTextBlock(txtSetupEthyleneRemoveCycle, "");
            UpdateTextBlock(txtSetupEthyleneRemoveTime, "");

            UpdateTextBlock(txtLowTemperSetupCO2, "");
            UpdateTextBlock(txtLowTemperSetupCO2Dev, "");

            UpdateTextBlock(txtCASetupStep1Progress, "");
            UpdateTextBlock(txtCASetupStep2Progress, "");
            UpdateTextBlock(txtCASetupStep3Progress, "");
            UpdateTextBlock(txtCASetupStep1O2, "");
            UpdateTextBlock(txtCASetupStep2O2, "");
            UpdateTextBlock(txtCASetupStep3O2, "");
            UpdateTextBlock(txtCASetupStep1O2Dev, "");
            UpdateTextBlock(txtCASetupStep2O2Dev, "");
            UpdateTextBlock(txtCASetupStep3O2Dev, "");
            UpdateTextBlock(txtCASetupStep1CO2, "");
            UpdateTextBlock(txtCASetupStep2CO2, "");
            UpdateTextBlock(txtCASetupStep3CO2, "");
            UpdateTextBlock(txtCASetupStep1CO2Dev, "");
            UpdateTextBlock(txtCASetupStep2CO2Dev, "");
            UpdateTextBlock(txtCASetupStep3CO2Dev, "");

            UpdateTextBlock(txtCASetupOutageRecovery, "");
            UpdateTextBlock(txtCASetupStopDelay, "");
            UpdateTextBlock(txtCASetupPumpDown, "");
            UpdateTextBlock(txtCASetupCoolingDelay, "");
            UpdateTextBlock(txtCASetupHeatingDelay, "");
            UpdateTextBlock(txtCASetupAirblowType, "");
            UpdateTextBlock(txtCASetupMixingRunTime, "");
            UpdateTextBlock(txtCASetupMixingStopTime, "");
            UpdateTextBlock(txtCASetupCompDelay, "");
            UpdateTextBlock(txtOPSystemSetupCoolingStep, "");
            UpdateTextBlock(txtOPSystemSetupHeatingStep, "");
            UpdateTextBlock(txtOPSystemSetupHumiStep, "");
            UpdateTextBlock(txtOPSystemSetupDehumiStep, "");
            UpdateTextBlock(txtOPSystemSetupCoolingSwitching, "");
            UpdateTextBlock(txtOPSystemSetupHeatingSwitching, "");
            UpdateTextBlock(txtOPSystemSetupOPMode, "");
            UpdateTextBlock(txtOPSystemSetupAirValve1Dev, "");
            UpdateTextBlock(txtDefrostSetup, "");
            UpdateTextBlock(txtDefrostSetupType, "");
            UpdateTextBlock(txtDefrostSetupCycle, "");
            UpdateTextBlock(txtDefrostSetupCompAccum, "");
            UpdateTextBlock(txtDefrostSetupRunTime, "");
            UpdateTextBlock(txtDefrostSetupFanDelayAfterDefrost, "");
            UpdateTextBlock(txtDefrostSetupCoolingDelayAfterDefrost, "");
            UpdateTextBlock(txtDefrostSetupDefrostFinTemper, "");

            UpdateTextBlock(txtSensorSetupDefrost, "");
            UpdateTextBlock(txtSensorSetupO2, "");
            UpdateTextBlock(txtSensorSetupCO2, "");
            UpdateTextBlock(txtSensorSetupControlTemperCal, "");
            UpdateTextBlock(txtSensorSetupControlHumiCal, "");
            UpdateTextBlock(txtSensorSetupDefrostTemperCal, "");
            UpdateTextBlock(txtSensorSetupO2Cal, "");
            UpdateTextBlock(txtSensorSetupCO2Cal, "");

            UpdateTextBlock(txtAOSetupO2ConcentrationLow, "");
            UpdateTextBlock(txtAOSetupO2ConcentrationHigh, "");
            UpdateTextBlock(txtAOSetupAO1Cal, "");
            UpdateTextBlock(txtAOSetupAO2Cal, "");

            UpdateTextBlock(txtISSetupVentilator, "");
            UpdateTextBlock(txtISSetupUCFan, "");
            UpdateTextBlock(txtISSetupComp1, "");
            UpdateTextBlock(txtISSetupLP1, "");
            UpdateTextBlock(txtISSetupHP1, "");
            UpdateTextBlock(txtISSetupINT1, "");
            UpdateTextBlock(txtISSetupComp2, "");
            UpdateTextBlock(txtISSetupLP2, "");
            UpdateTextBlock(txtISSetupHP2, "");
            UpdateTextBlock(txtISSetupINT2, "");
            UpdateTextBlock(txtISSetupSHTC, "");
            UpdateTextBlock(txtISSetupSCTC, "");
            UpdateTextBlock(txtISSetupRP, "");
            UpdateTextBlock(txtISSetupRemote, "");
            UpdateTextBlock(txtISSetupHighTemperWarning, "");
            UpdateTextBlock(txtISSetupLowTemperWarning, "");
            UpdateTextBlock(txtISSetupHighHumiWarning, "");
            UpdateTextBlock(txtISSetupLowHumiWarning, "");
            UpdateTextBlock(txtISSetupLPUnstable, "");
            UpdateTextBlock(txtISSetupO2HighWarning, "");
            UpdateTextBlock(txtISSetupO2LowWarning, "");
            UpdateTextBlock(txtISSetupCO2HighWarning, "");
            UpdateTextBlock(txtISSetupCO2LowWarning, "");

            UpdateTextBlock(txtKeyValue1, "");
            UpdateTextBlock(txtKeyValue2, "");
            UpdateTextBlock(txtKeyValue3, "");
            UpdateTextBlock(txtKeyValue4, "");
            UpdateTextBlock(txtKeyValue5, "");

            SetLEDForSystem(0, 0, imgOutputVentilator);
            SetLEDForSystem(0, 0, imgOutputUCFan);
            SetLEDForSystem(0, 0, imgOutputSV1);
            SetLEDForSystem(0, 0, imgOutputComp1);
            SetLEDForSystem(0, 0, imgOutputSV2);
            SetLEDForSystem(0, 0, imgOutputComp2);
            SetLEDForSystem(0, 0, imgOutputRH1);
            SetLEDForSystem(0, 0, imgOutputRH2);
            SetLEDForSystem(0, 0, imgOutputHH);
            SetLEDForSystem(0, 0, imgOutputDH);
            SetLEDForSystem(0, 0, imgOutputDF);
            SetLEDForSystem(0, 0, imgOutputAirVOn);
            SetLEDForSystem(0, 0, imgOutputAirVOff);
            SetLEDForSystem(0, 0, imgOutputNitVOn);
            SetLEDForSystem(0, 0, imgOutputNitVOff);
            SetLEDForSystem(0, 0, imgOutputETHC);
            SetLEDForSystem(0, 0, imgOutputNGT);
            SetLEDForSystem(0, 0, imgOutputWarning);

            SetLEDForSystem(0, 0, imgWarnFan);
            SetLEDForSystem(0, 0, imgWarnUCFan);
            SetLEDForSystem(0, 0, imgWarnTemperSensor);
            SetLEDForSystem(0, 0, imgWarnHumiSensor);
            SetLEDForSystem(0, 0, imgWarnSensor1);
            SetLEDForSystem(0, 0, imgWarnSensor2);
            SetLEDForSystem(0, 0, imgWarnSensor3);
            SetLEDForSystem(0, 0, imgWarnSensor4);
            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnLP1);
            SetLEDForSystem(0, 0, imgWarnHP1);
            SetLEDForSystem(0, 0, imgWarnLP2);
            SetLEDForSystem(0, 0, imgWarnHP2);
            SetLEDForSystem(0, 0, imgWarnLP1Unstable);
            SetLEDForSystem(0, 0, imgWarnLP2Unstable);
            SetLEDForSystem(0, 0, imgWarnINT1);
            SetLEDForSystem(0, 0, imgWarnINT2);
            SetLEDForSystem(0, 0, imgWarnOverheatingTC);
            SetLEDForSystem(0, 0, imgWarnSupercoolingTC);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            SetLEDForSystem(0, 0, imgWarnLowHumi);
            SetLEDForSystem(0, 0, imgWarnHighHumi);
            SetLEDForSystem(0, 0, imgWarnO2Low);
            SetLEDForSystem(0, 0, imgWarnO2High);
            SetLEDForSystem(0, 0, imgWarnCO2Low);
            SetLEDForSystem(0, 0, imgWarnCO2High);
            SetLEDForSystem(0, 0, imgWarnRP);
            SetLEDForSystem(0, 0, imgWarnSensor);

            // Clears the running-hour and contact texts last. HVAC borders, key-value row heights
            // and the remote-stop flag are not reset in this method.
            UpdateTextBlock(txtAccumTimeVentilator, "");
            UpdateTextBlock(txtAccumTimeUCFan, "");
            UpdateTextBlock(txtAccumTimeComp1, "");
            UpdateTextBlock(txtAccumTimeComp2, "");
            UpdateTextBlock(txtAccumTimeRH1, "");
            UpdateTextBlock(txtAccumTimeRH2, "");
            UpdateTextBlock(txtAccumTimeHH, "");
            UpdateTextBlock(txtAccumTimeDH, "");
            UpdateTextBlock(txtAccumTimeDF, "");

            UpdateTextBlock(txtCPVentilator, "");
            UpdateTextBlock(txtCPUCFan, "");
            UpdateTextBlock(txtCPComp1, "");
            UpdateTextBlock(txtCPLP1, "");
            UpdateTextBlock(txtCPHP1, "");
            UpdateTextBlock(txtCPINT1, "");
            UpdateTextBlock(txtCPComp2, "");
            UpdateTextBlock(txtCPLP2, "");
            UpdateTextBlock(txtCPHP2, "");
            UpdateTextBlock(txtCPINT2, "");
            UpdateTextBlock(txtCPSHTC, "");
            UpdateTextBlock(txtCPSCTC, "");
            UpdateTextBlock(txtCPRP, "");
        }
    }
}
