/*
 * Shows one refrigeration rack controller's frame in a WPF detail view and sends edited settings
 * back to that controller. UpdateUI decodes the byte frame into text blocks, LEDs, animation parts
 * and sensor rows. That frame holds setting words as big-endian byte pairs, plus status and output
 * bit fields, live readings and run-hour counters. While the schedule dialog is open, UpdateUI
 * also redraws its defrost chart, and slots edited in that chart come back through
 * ChangeDefrostTime. Click handlers open setup dialogs through BaseDetailView helpers, passing a
 * parameter number, a scale and a range, and read the current raw value from
 * controller.recent_data. A one-second timer blinks the remote-stop label while the frame reports
 * remote stop.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Common;
using Util;
using XControls;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_Rack110UC110_V331.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_Rack110UC110_V331 : BaseDetailView
    {
        /// <summary>
        /// Blinks txtRemoteStop. Init creates it, UpdateUI enables it while the remote-stop byte is
        /// non-zero and disables it otherwise, and it is stopped when the control unloads.
        /// </summary>
        DispatcherTimer tFlickerRemoteStop;

        #region Initialize Functions
        /// <summary>
        /// Controller에 대한 정보 입력 없이 초기화 할때
        /// Controller는 필요시 별도로 설정하도록 한다.
        /// </summary>
        public DV_Rack110UC110_V331()
        {
            InitializeComponent();
            // This constructor does not assign controller, and the setup click handlers read
            // controller.recent_data, so controller must be set before any of them run.
            Init();
        }

        /// <summary>
        /// Controller 정보를 입력 받아 DetailView 초기화 하도록 한다.
        /// 이런 형태의 초기화가 기본이 되도록 구성해야 한다.
        /// </summary>
        /// <param name="ctrl">Controller</param>
        public DV_Rack110UC110_V331(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);

            controller = ctrl;
            Init();
        }

        /// <summary>
        /// Only prepares the timer and does not start it; UpdateUI starts it by setting IsEnabled.
        /// Both constructors call this after InitializeComponent, so txtRemoteStop exists before
        /// the first tick.
        /// </summary>
        private void Init()
        {
            tFlickerRemoteStop = new DispatcherTimer();
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += tFlickerRemoteStop_Tick;
            // Stopping on Unloaded keeps the blink from running after the view leaves the tree.
            // UpdateUI enables the timer again on the next frame that reports remote stop.
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();
        }

        /// <summary>
        /// Each tick flips the label's visibility, so at the one-second interval it is shown for
        /// one second and hidden for the next.
        /// </summary>
        void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (txtRemoteStop.Visibility == Visibility.Visible)
                ShowControl(txtRemoteStop, false);
            else
                ShowControl(txtRemoteStop, true);
        }
        #endregion

        #region Resize Functions
        /// <summary>
        /// Has the same signature as ShowSensorRowDefinitionCall, so that method can be queued
        /// through Dispatcher.BeginInvoke when the caller is not on the row's thread.
        /// </summary>
        private delegate void ResizeCurValuesPanelDelegate(RowDefinition rdf, bool bShow);
        private void ShowSensorRowDefinition(RowDefinition rdf, bool bShow)
        {
            // CheckAccess is true only on the thread that owns the row's dispatcher. Any other
            // thread queues the change asynchronously, so the height may still be unchanged when
            // this method returns.
            if (rdf.CheckAccess())
                ShowSensorRowDefinitionCall(rdf, bShow);
            else
                rdf.Dispatcher.BeginInvoke(new ResizeCurValuesPanelDelegate(ShowSensorRowDefinitionCall), rdf, bShow);
        }
        private void ShowSensorRowDefinitionCall(RowDefinition rdf, bool bShow)
        {
            // A height of 45 shows the sensor row and 0 collapses it. The row stays in the grid
            // either way, so the indexes of the other rows never shift.
            if (bShow)
                rdf.Height = new GridLength(45);
            else
                rdf.Height = new GridLength(0);
        }
        #endregion

        /// <summary>
        /// Decodes one frame in which parameter 200+k sits in bytes 2k+3 (high byte) and 2k+4 (low
        /// byte). So set temperature (200) is bytes 3 and 4, and the power and defrost word (250)
        /// is bytes 103 and 104. Single-byte settings read only the low byte. Direct indexes reach
        /// byte 134, and later parameters are read by number through CalAddress. A non-empty frame
        /// shorter than that throws IndexOutOfRangeException, because only null and empty frames
        /// are rejected here.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;
            // This two-byte buffer is reused for every 16-bit field. The frame's high byte goes
            // into index 1 and its low byte into index 0, so BitConverter on a little-endian host
            // reads the frame's big-endian words correctly.
            byte[] tmpInt16_2byte = new byte[2];
            short tmpShort;
            ushort tmpUshort;
            string strTxt;

            tmpInt16_2byte[0] = data[4];//피씨 쪽에서 4 3 값 바이트값 바꼈으니 넣어주고
            tmpInt16_2byte[1] = data[3];
            // Example: data[3]=0xFF and data[4]=0x38 give the buffer {0x38, 0xFF}, so ToInt16
            // returns -200 and the text is -20.0℃. A signed conversion is needed because the
            // editing range reaches -45.0.
            tmpShort = BitConverter.ToInt16(tmpInt16_2byte, 0);
            strTxt = (tmpShort * 0.1).ToString("F1") + "℃";
            UpdateTextBlock(txtSetupTemper, strTxt);

            // Cooling deviation (201) uses only its low byte, scaled by 0.1, so 15 displays as
            // 1.5℃.
            strTxt = (data[6] * 0.1).ToString("F1") + "℃";
            UpdateTextBlock(txtSetupCoolingDeviation, strTxt);

            // A raw 0 for heating deviation (202) is below the 0.1~9.9 editing range, so it is
            // shown as unused. btnSetupHeatingDeviation_Click passes the same 0 as its unused
            // value.
            if(data[8] == 0)
                strTxt = Res2Str("unused");
            else
                strTxt = (data[8] * 0.1).ToString("F1") + "℃";
            UpdateTextBlock(txtSetupHeatingDeviation, strTxt);

            // The high-pressure setting (203) is unsigned, so raw 350 shows 35.0bar. Its editing
            // range is 10.0~50.0bar.
            tmpInt16_2byte[0] = data[10];
            tmpInt16_2byte[1] = data[9];
            tmpUshort = BitConverter.ToUInt16(tmpInt16_2byte, 0);
            strTxt = (tmpUshort * 0.1).ToString("F1") + "bar";
            UpdateTextBlock(txtSetupHighPressure, strTxt);

            // Deviation (204) is one low byte scaled by 0.1, so the largest displayable value is
            // 25.5bar.
            strTxt = (data[12] * 0.1).ToString("F1") + "bar";
            UpdateTextBlock(txtSetupDeviation, strTxt);

            tmpInt16_2byte[0] = data[14];
            tmpInt16_2byte[1] = data[13];
            tmpShort = BitConverter.ToInt16(tmpInt16_2byte, 0);
            // Raw -11 is -1.1bar, one step below the -1.0 lower limit, and marks the low-pressure
            // cut (205) as unused. Any lower value is shown as unused too. The click handler tests
            // recent_data[5] against the same -11.
            if (tmpShort <= -11)
                strTxt = Res2Str("unused");
            else
                strTxt = (tmpShort * 0.1).ToString("F1") + "bar";
            UpdateTextBlock(txtSetupCutLowPressure, strTxt);

            // The defrost count (206) is shown raw with a localized count suffix, and is not
            // scaled.
            strTxt = data[16] + Res2Str("count");
            UpdateTextBlock(txtSetupDefrosting, strTxt);

            // Defrost time (207) is an unsigned whole number of minutes. The schedule chart also
            // receives parameter 207 for every slot further down.
            tmpInt16_2byte[0] = data[18];
            tmpInt16_2byte[1] = data[17];
            tmpUshort = BitConverter.ToUInt16(tmpInt16_2byte, 0);
            strTxt = tmpUshort.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostingTime, strTxt);

            // Maps codes 0 to 4 for defrost type (208). These are the same keys
            // btnSetupDefrostingType_Click offers in its list.
            if (data[20] == 0)
                strTxt = Res2Str("unused");
            else if (data[20] == 1)
                strTxt = Res2Str("natural");
            else if (data[20] == 2)
                strTxt = Res2Str("heater");
            else if (data[20] == 3)
                strTxt = Res2Str("hotgas");
            else if (data[20] == 4)
                strTxt = Res2Str("water_defrosting");
            UpdateTextBlock(txtSetupDefrostingType, strTxt);

            // Parameters 209 and 210 are unsigned second counts, edited as 0~600, and are shown
            // without scaling.
            tmpInt16_2byte[0] = data[22];
            tmpInt16_2byte[1] = data[21];
            tmpUshort = BitConverter.ToUInt16(tmpInt16_2byte, 0);
            UpdateTextBlock(txtSetupDefrostingNCoolingDelay, string.Format("{0}{1}", tmpUshort, Res2Str("sec")));

            tmpInt16_2byte[0] = data[24];
            tmpInt16_2byte[1] = data[23];
            tmpUshort = BitConverter.ToUInt16(tmpInt16_2byte, 0);
            UpdateTextBlock(txtSetupDefrostingNAirBlowDelay, string.Format("{0}{1}", tmpUshort, Res2Str("sec")));

            sbyte tmpSByte;
            // Calibration offsets (211, 212, 213) are single signed bytes. The low byte is
            // reinterpreted as sbyte, so 0xF6 becomes -10 and shows -1.0℃, inside the -9.9~9.9
            // editing range.
            tmpSByte = (sbyte)data[26];
            strTxt = (tmpSByte * 0.1).ToString("F1") + "℃";
            UpdateTextBlock(txtSetupTemperCal, strTxt);

            tmpSByte = (sbyte)data[28];
            strTxt = (tmpSByte * 0.1).ToString("F1") + "bar";
            UpdateTextBlock(txtSetupHPCal, strTxt);

            tmpSByte = (sbyte)data[30];
            strTxt = (tmpSByte * 0.1).ToString("F1") + "bar";
            UpdateTextBlock(txtSetupLowPressureCal, strTxt);

            // Power-recovery and stop delays (214, 215) show raw 0 as unused, matching the 0 their
            // click handlers pass as the unused value.
            if (data[32] == 0)
                strTxt = Res2Str("unused");
            else
                strTxt = data[32] + Res2Str("sec");
            UpdateTextBlock(txtSetupReturnPowerCut, strTxt);

            if (data[34] == 0)
                strTxt = Res2Str("unused");
            else
                strTxt = data[34] + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, strTxt);

            // The LP alarm (216) uses the same -11 rule as the low-pressure cut: -1.1bar or lower
            // displays as unused.
            tmpInt16_2byte[0] = data[36];
            tmpInt16_2byte[1] = data[35];
            tmpShort = BitConverter.ToInt16(tmpInt16_2byte, 0);
            if (tmpShort <= -11)
                strTxt = Res2Str("unused");
            else
                strTxt = (tmpShort * 0.1).ToString("F1") + "bar";
            UpdateTextBlock(txtSetupLPUrgent, strTxt);

            // The LP alarm delay (217) is an unsigned second count with no unused case. Its dialog
            // allows 0~600.
            tmpInt16_2byte[0] = data[38];
            tmpInt16_2byte[1] = data[37];
            tmpUshort = BitConverter.ToUInt16(tmpInt16_2byte, 0);
            UpdateTextBlock(txtSetupLPUrgentDelay, string.Format("{0}{1}", tmpUshort, Res2Str("sec")));

            // The HP alarm (218) treats -11 or less as unused, even though its editing range runs
            // up to 50.0bar.
            tmpInt16_2byte[0] = data[40];
            tmpInt16_2byte[1] = data[39];
            tmpShort = BitConverter.ToInt16(tmpInt16_2byte, 0);
            if (tmpShort <= -11)
                strTxt = Res2Str("unused");
            else
                strTxt = (tmpShort * 0.1).ToString("F1") + "bar";
            UpdateTextBlock(txtSetupHPUrgent, strTxt);

            // The LP unstable count (219) shows 0 as unused and otherwise shows the count
            // unscaled.
            if (data[42] == 0)
                strTxt = Res2Str("unused");
            else
                strTxt = data[42] + Res2Str("count");
            UpdateTextBlock(txtSetupLPUnstableCount, strTxt);

            // Values up to 2 are shown as a step count and anything above 2 as proportional. This
            // matches the list keys 1, 2 and 3 in btnSetupStep_Click.
            if (data[44] <= 2)
                strTxt = data[44] + Res2Str("step"); 
            else
                strTxt = Res2Str("proportion");

            UpdateTextBlock(txtSetupStep, strTxt);

            // For air blow type (221), 0 shows manual, 1 shows auto, and any other byte value
            // shows mixing.
            if (data[46] == 0)
                strTxt = Res2Str("manual");
            else if (data[46] == 1)
                strTxt = Res2Str("auto");
            else
                strTxt = Res2Str("mixing");
            UpdateTextBlock(txtSetupAirBlowType, strTxt);

            // The seconds text is built first but is only displayed when the compressor start
            // delay (222) is non-zero.
            strTxt = data[48] + Res2Str("sec");
            if (data[48] == 0)
                UpdateTextBlock(txtSetupCompDriveTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCompDriveTime, strTxt);

            // Pump-down (223) is unsigned seconds, with 0 as unused and 1~600 in its dialog.
            tmpInt16_2byte[0] = data[50];
            tmpInt16_2byte[1] = data[49];
            tmpUshort = BitConverter.ToUInt16(tmpInt16_2byte, 0);
            if (tmpUshort == 0)
                UpdateTextBlock(txtSetupCompStopTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCompStopTime, string.Format("{0}{1}", tmpUshort, Res2Str("sec")));

            // The high and low temperature alarms (226, 227) use -411 as unused. That is -41.1℃,
            // one step under the -41.0 limit in their dialogs, so any raw value at or below it
            // reads as unused.
            tmpInt16_2byte[0] = data[56];
            tmpInt16_2byte[1] = data[55];
            tmpShort = BitConverter.ToInt16(tmpInt16_2byte, 0);
            if (tmpShort <= -411)
                strTxt = Res2Str("unused");
            else
                strTxt = (tmpShort * 0.1).ToString("F1") + "℃";
            UpdateTextBlock(txtSetupHighTemperUrgent, strTxt);

            tmpInt16_2byte[0] = data[58];
            tmpInt16_2byte[1] = data[57];
            tmpShort = BitConverter.ToInt16(tmpInt16_2byte, 0);
            if (tmpShort <= -411)
                strTxt = Res2Str("unused");
            else
                strTxt = (tmpShort * 0.1).ToString("F1") + "℃";
            UpdateTextBlock(txtSetupLowTemperUrgent, strTxt);

            // Parameters 230 to 235 are alarm and sensing times in unsigned seconds. Each one
            // shows 0 as unused, the same value its click handler passes as the unused value.
            tmpInt16_2byte[0] = data[64];
            tmpInt16_2byte[1] = data[63];
            tmpUshort = BitConverter.ToUInt16(tmpInt16_2byte, 0);
            if (tmpUshort == 0)
                strTxt = Res2Str("unused");
            else
                strTxt = tmpUshort + Res2Str("sec");
            UpdateTextBlock(txtSetupAirBlowAlarmTime, strTxt);

            tmpInt16_2byte[0] = data[66];
            tmpInt16_2byte[1] = data[65];
            tmpUshort = BitConverter.ToUInt16(tmpInt16_2byte, 0);
            if (tmpUshort == 0)
                strTxt = Res2Str("unused");
            else
                strTxt = tmpUshort + Res2Str("sec");
            UpdateTextBlock(txtSetupCompAlarmTime, strTxt);

            tmpInt16_2byte[0] = data[68];
            tmpInt16_2byte[1] = data[67];
            tmpUshort = BitConverter.ToUInt16(tmpInt16_2byte, 0);
            if (tmpUshort == 0)
                strTxt = Res2Str("unused");
            else
                strTxt = tmpUshort + Res2Str("sec");
            UpdateTextBlock(txtSetupINTAlarmTime, strTxt);

            tmpInt16_2byte[0] = data[70];
            tmpInt16_2byte[1] = data[69];
            tmpUshort = BitConverter.ToUInt16(tmpInt16_2byte, 0);
            if (tmpUshort == 0)
                strTxt = Res2Str("unused");
            else
                strTxt = tmpUshort + Res2Str("sec");
            UpdateTextBlock(txtSetupOPReverseSensingTime, strTxt);

            tmpInt16_2byte[0] = data[72];
            tmpInt16_2byte[1] = data[71];
            tmpUshort = BitConverter.ToUInt16(tmpInt16_2byte, 0);
            if (tmpUshort == 0)
                strTxt = Res2Str("unused");
            else
                strTxt = tmpUshort + Res2Str("sec");
            UpdateTextBlock(txtSetupOverCoolingDoorSensingTime, strTxt);

            tmpInt16_2byte[0] = data[74];
            tmpInt16_2byte[1] = data[73];
            tmpUshort = BitConverter.ToUInt16(tmpInt16_2byte, 0);
            if (tmpUshort == 0)
                strTxt = Res2Str("unused");
            else
                strTxt = tmpUshort + Res2Str("sec");
            UpdateTextBlock(txtSetupRMAlarmTime, strTxt);
            
            // input 4/5/6 이름 표시
            if (data[76] == 0)
                strTxt = "OP";
            else
                strTxt = Res2Str("rp");
            UpdateTextBlock(txtSetupInput4, strTxt);
            // The input-4 label (parameter 236, byte 76) is written to both the setting text and
            // txtInput4Name. btnSetupOPReverseSensingTime_Click uses txtInput4Name.Text as its
            // dialog title, so that title follows the configured input type.
            UpdateTextBlock(txtInput4Name, strTxt);
            // Byte 78 is the low byte of parameter 237 and selects input 5's label. txtInput5Name
            // also becomes the title of the sensing-time dialog for input 5.
            if (data[78] == 0)
                strTxt = Res2Str("supercooling");
            else
                strTxt = Res2Str("door");
            UpdateTextBlock(txtSetupInput5, strTxt);
            UpdateTextBlock(txtInput5Name, strTxt);
            // DOTitle is chosen from the same byte 78 as input 5, switching between the humidify
            // and door labels.
            if (data[78] == 0)
                strTxt = Res2Str("humidify");
            else
                strTxt = Res2Str("door");
            UpdateTextBlock(DOTitle, strTxt);

            // Cut deviation (238) is a signed byte scaled by 0.1, the same way as the calibration
            // offsets.
            tmpSByte = (sbyte)data[80];
            strTxt = (tmpSByte * 0.1).ToString("F1") + "bar";
            UpdateTextBlock(txtSetupCutDeviation, strTxt);

            // Switching mode (239) has two labels: 0 is sequential, and any non-zero value is
            // integral shift.
            if (data[82] == 0)
                strTxt = Res2Str("sequencial_switching");
            else
                strTxt = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupSwitching, strTxt);

            // Air blower mixing start and stop times (240, 241) are whole minutes from one byte,
            // with 0 shown as unused.
            if (data[84] == 0)
                strTxt = Res2Str("unused");
            else
                strTxt = data[84] + Res2Str("minute");
            UpdateTextBlock(txtSetupAirBlowerSwitchingTime, strTxt);

            if (data[86] == 0)
                strTxt = Res2Str("unused");
            else
                strTxt = data[86] + Res2Str("minute");
            UpdateTextBlock(txtSetupAirBlowerSwitchingStopTime, strTxt);

            // Ventilation and humidify enables (242, 245) are flags: 0 is unused and any non-zero
            // byte is used.
            if (data[88] == 0)
                strTxt = Res2Str("unused");
            else
                strTxt = Res2Str("used");
            UpdateTextBlock(txtSetupUseVentilation, strTxt);

            // Ventilation and humidify run and stop times (243, 244, 246, 247) are read as signed
            // minutes, with 0 shown as unused.
            tmpInt16_2byte[0] = data[90];
            tmpInt16_2byte[1] = data[89];
            tmpShort = BitConverter.ToInt16(tmpInt16_2byte, 0);
            if (tmpShort == 0)
                strTxt = Res2Str("unused");
            else
                strTxt = tmpShort + Res2Str("minute");
            UpdateTextBlock(txtSetupVentilationRunTime, strTxt);

            tmpInt16_2byte[0] = data[92];
            tmpInt16_2byte[1] = data[91];
            tmpShort = BitConverter.ToInt16(tmpInt16_2byte, 0);
            if (tmpShort == 0)
                strTxt = Res2Str("unused");
            else
                strTxt = tmpShort + Res2Str("minute");
            UpdateTextBlock(txtSetupVentilationStopTime, strTxt);

            if (data[94] == 0)
                strTxt = Res2Str("unused");
            else
                strTxt = Res2Str("used");
            UpdateTextBlock(txtSetupUseHumi, strTxt);

            tmpInt16_2byte[0] = data[96];
            tmpInt16_2byte[1] = data[95];
            tmpShort = BitConverter.ToInt16(tmpInt16_2byte, 0);
            if (tmpShort == 0)
                strTxt = Res2Str("unused");
            else
                strTxt = tmpShort + Res2Str("minute");
            UpdateTextBlock(txtSetupHumiRunTime, strTxt);

            tmpInt16_2byte[0] = data[98];
            tmpInt16_2byte[1] = data[97];
            tmpShort = BitConverter.ToInt16(tmpInt16_2byte, 0);
            if (tmpShort == 0)
                strTxt = Res2Str("unused");
            else
                strTxt = tmpShort + Res2Str("minute");
            UpdateTextBlock(txtSetupHumiStopTime, strTxt);

            // Defrost run mode (248) maps 0, 1 and 2 to the same labels that
            // btnSetupDefrostingRun_Click offers.
            tmpInt16_2byte[0] = data[100];
            tmpInt16_2byte[1] = data[99];
            tmpShort = BitConverter.ToInt16(tmpInt16_2byte, 0);
            if (tmpShort == 0)
                strTxt = Res2Str("cycle");
            else if (tmpShort == 1)
                strTxt = Res2Str("defrost_times");
            else if (tmpShort == 2)
                strTxt = Res2Str("comp_run_time");

            UpdateTextBlock(txtSetupDefrostingRun, strTxt);

            // The defrost cycle (249) is a signed count of whole hours. Its dialog allows 1~24.
            tmpInt16_2byte[0] = data[102];
            tmpInt16_2byte[1] = data[101];
            tmpShort = BitConverter.ToInt16(tmpInt16_2byte, 0);
            strTxt = tmpShort + Res2Str("hours");
            UpdateTextBlock(txtSetupDefrostingCycle, strTxt);

            // status
            // Power SW
            SetImagePowerButton(imgPower, data[104], 1);

            // Forced Defrost SW
            SetImageDefrostButton(imgForcedDefrosting, data[104], 2);

            // warning
            SetLEDForWarning(data[106], 1, imgWarnComp);
            // Warning bits come from parameter 251. Its low byte (106) carries eight alarms under
            // masks 1 to 128, and its high byte (105) carries six more under masks 1 to 32. The
            // power and forced-defrost images above read bits 1 and 2 of byte 104, the low byte of
            // parameter 250. The MouseUp handlers send these back with the same masks.
            SetLEDForWarning(data[106], 2, imgWarnAirBlower);
            SetLEDForWarning(data[106], 4, imgWarnOP);
            SetLEDForWarning(data[106], 8, imgWarnINT);
            SetLEDForWarning(data[106], 16, imgWarnOverCooling);
            SetLEDForWarning(data[106], 32, imgWarnLowPressure);
            SetLEDForWarning(data[106], 64, imgWarnLowPressureSensor);
            SetLEDForWarning(data[106], 128, imgWarnHighPressure);
            SetLEDForWarning(data[105], 1, imgWarnHighPressureSensor);
            SetLEDForWarning(data[105], 2, imgWarnTemperSensor);
            SetLEDForWarning(data[105], 4, imgWarnHighTemper);
            SetLEDForWarning(data[105], 8, imgWarnLowTemper);
            SetLEDForWarning(data[105], 16, imgWarnReverse);
            SetLEDForWarning(data[105], 32, imgWarnLPUnstable);
            // output
            SetLEDForSystem(data[108], 1, imgOutputAirBlower);
            // Output LEDs come from byte 108, the low byte of parameter 252. The second condenser
            // fan alone comes from bit 1 of byte 110, the low byte of parameter 253.
            SetLEDForSystem(data[108], 2, imgOutputSV);
            SetLEDForSystem(data[108], 4, imgOutputComp);
            SetLEDForSystem(data[108], 8, imgOutputDefrostHeater);
            SetLEDForSystem(data[108], 16, imgOutputHeater);
            SetLEDForSystem(data[108], 32, imgOutputVentilation);
            SetLEDForSystem(data[108], 64, imgOutputDoorHumi);
            SetLEDForSystem(data[108], 128, imgOutputCondensor1);
            SetLEDForSystem(data[110], 1, imgOutputCondensor2);

            // animation
            if ((data[108] & (1 << 3)) > 0 || (data[108] & (1 << 4)) > 0)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            // The animation uses the same output byte 108. Heater bits 3 or 4 drive Defrost, bit 1
            // drives the solenoid valve, bit 2 drives both compressor and condenser, and bit 0
            // drives the evaporator. Example: 0x06 turns on SolenoidValve, Compressor, Condensor
            // and Pipe, and leaves Defrost and Evaporator off.
            if ((data[108] & (1 << 1)) > 0)
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);

            if ((data[108] & (1 << 2)) > 0)
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }

            // The pipe part runs when either the compressor output or the solenoid valve output is
            // on.
            if (((data[108] & (1 << 2)) > 0) || ((data[108] & (1 << 1)) > 0))
                UpdateAnimation(ani, "Pipe", true);
            else
                UpdateAnimation(ani, "Pipe", false);

            if ((data[108] & (1 << 0)) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            // Current temperature (255) is a signed word scaled by 0.1, so raw -35 shows -3.5℃.
            tmpInt16_2byte[0] = data[114];
            tmpInt16_2byte[1] = data[113];
            tmpShort = BitConverter.ToInt16(tmpInt16_2byte, 0);
            strTxt = (tmpShort * 0.1).ToString("F1") + "℃";
            UpdateTextBlock(txtCurTemper, strTxt);

            // Byte 130 (HP sensor enable, parameter 263) gates the live high-pressure reading.
            // When the sensor is disabled, the reading text is left unchanged and its row
            // collapses to zero height.
            if (data[130] > 0)
            {
                tmpInt16_2byte[0] = data[116];
                tmpInt16_2byte[1] = data[115];
                tmpShort = BitConverter.ToInt16(tmpInt16_2byte, 0);
                strTxt = (tmpShort * 0.1).ToString("F1") + "bar";
                UpdateTextBlock(txtCurHighPressure, strTxt);
                ShowSensorRowDefinition(rdfHP, true);
            }
            else
            {
                ShowSensorRowDefinition(rdfHP, false);
            }

            // Byte 132 (LP sensor enable, parameter 264) gates the low-pressure reading and its
            // row in the same way.
            if (data[132] > 0)
            {
                tmpInt16_2byte[0] = data[118];
                tmpInt16_2byte[1] = data[117];
                tmpShort = BitConverter.ToInt16(tmpInt16_2byte, 0);
                strTxt = (tmpShort * 0.1).ToString("F1") + "bar";
                UpdateTextBlock(txtCurLowPressure, strTxt);
                ShowSensorRowDefinition(rdfLP, true);
            }
            else
            {
                ShowSensorRowDefinition(rdfLP, false);
            }

            // Run-hour counters for parameters 258 to 261 are unsigned words, so they display up
            // to 65535 hours.
            tmpInt16_2byte[0] = data[120];
            tmpInt16_2byte[1] = data[119];
            tmpUshort = BitConverter.ToUInt16(tmpInt16_2byte, 0);
            strTxt = tmpUshort.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCompAccumTime, strTxt);

            tmpInt16_2byte[0] = data[122];
            tmpInt16_2byte[1] = data[121];
            tmpUshort = BitConverter.ToUInt16(tmpInt16_2byte, 0);
            strTxt = tmpUshort.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeatingAccumTime, strTxt);

            tmpInt16_2byte[0] = data[124];
            tmpInt16_2byte[1] = data[123];
            tmpUshort = BitConverter.ToUInt16(tmpInt16_2byte, 0);
            strTxt = tmpUshort.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCondensorFan1AccumTime, strTxt);

            tmpInt16_2byte[0] = data[126];
            tmpInt16_2byte[1] = data[125];
            tmpUshort = BitConverter.ToUInt16(tmpInt16_2byte, 0);
            strTxt = tmpUshort.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCondensorFan2AccumTime, strTxt);

            // Proportion calibration (262) is a signed whole percent with no scaling. Its dialog
            // allows -50~50.
            tmpInt16_2byte[0] = data[128];
            tmpInt16_2byte[1] = data[127];
            tmpShort = BitConverter.ToInt16(tmpInt16_2byte, 0);
            strTxt = string.Format("{0}%", tmpShort);
            UpdateTextBlock(txtSetupProportionCal, strTxt);

            // The same enable bytes that show or hide the sensor rows above also set the used or
            // unused text for the sensor settings.
            if (data[130] > 0)
                UpdateTextBlock(txtSetupUseHPSensor, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupUseHPSensor, Res2Str("unused"));

            if (data[132] > 0)
                UpdateTextBlock(txtSetupUseLPSensor, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupUseLPSensor, Res2Str("unused"));

            // remote off
            if (data[134] > 0)
            {
                // Only a stopped timer is enabled here, and enabling a DispatcherTimer starts it.
                if (!tFlickerRemoteStop.IsEnabled)
                    tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                // Disabling the timer alone could leave the label in its visible phase, so the
                // label is also hidden explicitly.
                tFlickerRemoteStop.IsEnabled = false;
                ShowControl(txtRemoteStop, false);
            }

            // Input 6 type is byte 52, the low byte of parameter 224. 0 shows RM, 1 shows defrost,
            // and any other value shows Unknown. Both labels are set, so the RM alarm-time dialog
            // uses this name as its title.
            if (data[52] == 0)
                strTxt = "RM";
            else if (data[52] == 1)
                strTxt = Res2Str("defrost");
            else
                strTxt = "Unknown";
            UpdateTextBlock(txtInput6Name, strTxt);
            UpdateTextBlock(txtSetupInput6, strTxt);

            // Parameters 284 and 285 are read by parameter number through CalAddress rather than
            // by a raw byte index. They show 0 as unused, matching their click handlers.
            tmpUshort = CalAddress.mGetConverterAddrToUInt16(data, 284);
            if (tmpUshort == 0)
                strTxt = Res2Str("unused");
            else
                strTxt = string.Format("{0}{1}", tmpUshort, Res2Str("sec"));
            UpdateTextBlock(txtSetupDefrostingPumpDelay, strTxt);

            tmpUshort = CalAddress.mGetConverterAddrToUInt16(data, 285);
            if (tmpUshort == 0)
                strTxt = Res2Str("unused");
            else
                strTxt = string.Format("{0}{1}", tmpUshort, Res2Str("sec"));
            UpdateTextBlock(txtSetupDefrostingNFuzzyDelay, strTxt);

            // The chart is refreshed only while the schedule dialog is open.
            // btnSetupDefrostingSchedule_Click sets this field before ShowDialog and clears it
            // afterwards.
            if (this.defrostScheduleWnd != null)
            {
                // The chart's current time comes from the low bytes of parameters 286 and 287.
                defrostScheduleWnd.scheduleChart.SetCurrentTime(CalAddress.mGetConverterAddrToLowByte(data, 286), CalAddress.mGetConverterAddrToLowByte(data, 287));

                // Slot n uses hour parameter 265+n and minute parameter 274+n, so slot 1 reads 266
                // and 275 and slot 9 reads 274 and 283. Every slot gets the defrost-time parameter
                // 207. SetDefrostTimeForDWController writes to these same parameters.
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, CalAddress.mGetConverterAddrToLowByte(data, 266), CalAddress.mGetConverterAddrToLowByte(data, 275), CalAddress.mGetConverterAddrToUInt16(data, 207));
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, CalAddress.mGetConverterAddrToLowByte(data, 267), CalAddress.mGetConverterAddrToLowByte(data, 276), CalAddress.mGetConverterAddrToUInt16(data, 207));
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, CalAddress.mGetConverterAddrToLowByte(data, 268), CalAddress.mGetConverterAddrToLowByte(data, 277), CalAddress.mGetConverterAddrToUInt16(data, 207));
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, CalAddress.mGetConverterAddrToLowByte(data, 269), CalAddress.mGetConverterAddrToLowByte(data, 278), CalAddress.mGetConverterAddrToUInt16(data, 207));
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, CalAddress.mGetConverterAddrToLowByte(data, 270), CalAddress.mGetConverterAddrToLowByte(data, 279), CalAddress.mGetConverterAddrToUInt16(data, 207));
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, CalAddress.mGetConverterAddrToLowByte(data, 271), CalAddress.mGetConverterAddrToLowByte(data, 280), CalAddress.mGetConverterAddrToUInt16(data, 207));
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, CalAddress.mGetConverterAddrToLowByte(data, 272), CalAddress.mGetConverterAddrToLowByte(data, 281), CalAddress.mGetConverterAddrToUInt16(data, 207));
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, CalAddress.mGetConverterAddrToLowByte(data, 273), CalAddress.mGetConverterAddrToLowByte(data, 282), CalAddress.mGetConverterAddrToUInt16(data, 207));
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, CalAddress.mGetConverterAddrToLowByte(data, 274), CalAddress.mGetConverterAddrToLowByte(data, 283), CalAddress.mGetConverterAddrToUInt16(data, 207));
            }
        }

        #region SetupWindow Command Functions
        /// <summary>
        /// Each setup handler passes a title, the current display text, a unit, a parameter number,
        /// a scale and the allowed range. The parameter number is 200 plus the word's index in the
        /// frame that UpdateUI decodes. The scale is 10 where UpdateUI multiplies the raw value by
        /// 0.1, and 1 where it shows the raw value as is.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: -45.0~40.0℃",Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, strMsg, -45, 40);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: 0.1~9.9℃",Res2Str("range"));
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 201, 10, strMsg, 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: 0.1~9.9℃",Res2Str("range"));
            // The SingleMatchedValue variant also takes a raw value that stands for unused, its
            // label, and whether the controller's current raw value equals it. recent_data is
            // indexed by parameter number minus 200, so index 2 here is parameter 202.
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 202, 10, strMsg, 0.1, 9.9, true, 0.0, Res2Str("unused"), controller.recent_data[2] == 0);
        }

        private void btnSetupHighPressure_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: 10.0~50.0bar",Res2Str("range"));
            // High pressure is scaled by 10 like UpdateUI's 0.1 display, so a typed 35.0
            // corresponds to raw 350.
            ParameterSetupControllerValue(controller, Res2Str("set_hp"), txtSetupHighPressure.Text, "bar", 203, 10, strMsg, 10, 50);
        }

        private void btnSetupDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: 0.1~9.9bar",Res2Str("range"));
            ParameterSetupControllerValue(controller, Res2Str("set_dev"), txtSetupDeviation.Text, "bar", 204, 10, strMsg, .1, 9.9);
        }

        private void btnSetupCutLowPressure_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: -1.0~10.0bar",Res2Str("range"));
            // The -11 unused value matches UpdateUI's display rule for parameter 205, and the
            // check reads recent_data[5], the slot for 205.
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_cut"), txtSetupCutLowPressure.Text, "bar", 205, 10, strMsg, -1, 10, true, -11, Res2Str("unused"), controller.recent_data[5] == -11);
        }

        private void btnSetupDefrosting_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: 1~9{1}",Res2Str("range"), Res2Str("count"));
            // The unused label is passed even though the range starts at 1. The flag reports
            // whether recent_data[6], the defrost count, is currently 0.
            SetupControllerValue_SingleMatchedValue(Res2Str("set_defrost"), txtSetupDefrosting.Text, Res2Str("count"), 206, 1, strMsg, 1, 9, false, 0, Res2Str("unused"), controller.recent_data[6] == 0);
        }

        private void btnSetupDefrostingTime_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: 1~360{1}",Res2Str("range"), Res2Str("minute"));
            SetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostingTime.Text, Res2Str("minute"), 207, 1, strMsg, 1, 360);
        }

        private void btnSetupDefrostingType_Click(object sender, RoutedEventArgs e)
        {
            // List keys are the raw values written to parameter 208, and they match the codes
            // UpdateUI maps from byte 20. The current selection comes from recent_data[8].
            ListValueItems lstValueDefrostingType = new ListValueItems();
            lstValueDefrostingType.Add(0, Res2Str("unused"));
            lstValueDefrostingType.Add(1, Res2Str("natural"));
            lstValueDefrostingType.Add(2, Res2Str("heater"));
            lstValueDefrostingType.Add(3, Res2Str("hotgas"));
            lstValueDefrostingType.Add(4, Res2Str("water_defrosting"));

            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[8], 208, false, lstValueDefrostingType);
        }

        private void btnSetupDefrostingNCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: 0~600{1}",Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(Res2Str("cooling_delay_after_defrost"), txtSetupDefrostingNCoolingDelay.Text, Res2Str("sec"), 209, 1, strMsg, 0, 600);
        }

        private void btnSetupDefrostingNAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: 0~600{1}",Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(Res2Str("airblow_delay_after_defrost"), txtSetupDefrostingNAirBlowDelay.Text, Res2Str("sec"), 210, 1, strMsg, 0, 600);
        }

        /// <summary>
        /// Calibration offsets can be negative. With scale 10, -9.9 corresponds to raw -99, which
        /// fits the signed byte UpdateUI reads.
        /// </summary>
        private void btnSetupTemperCal_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: -9.9~9.9℃",Res2Str("range"));
            ParameterSetupControllerValue(controller, Res2Str("temper_cal"), txtSetupTemperCal.Text, "℃", 211, 10, strMsg, -9.9, 9.9);
        }

        private void btnSetupHPCal_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: -9.9~9.9bar",Res2Str("range"));
            ParameterSetupControllerValue(controller, Res2Str("hp_cal"), txtSetupHPCal.Text, "bar", 212, 10, strMsg, -9.9, 9.9);
        }

        private void btnSetupLowPressureCal_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: -9.9~9.9bar",Res2Str("range"));
            ParameterSetupControllerValue(controller, Res2Str("lp_cal"), txtSetupLowPressureCal.Text, "bar", 213, 10, strMsg, -9.9, 9.9);
        }

        private void btnSetupReturnPowerCut_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: 1~100{1}",Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupReturnPowerCut.Text, Res2Str("sec"), 214, 1, strMsg, 1, 100, true, 0.0, Res2Str("unused"), controller.recent_data[14] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: 1~100{1}",Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 215, 1, strMsg, 1, 100, true, 0.0, Res2Str("unused"), controller.recent_data[15] == 0);
        }

        private void btnSetupLPUrgent_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: -1.0~10.0bar",Res2Str("range"));
            // The LP alarm shares the -11 unused value and the -1.0~10.0 range with the
            // low-pressure cut, and checks recent_data[16] for parameter 216.
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_alarm"), txtSetupLPUrgent.Text, "bar", 216, 10, strMsg, -1, 10, true, -11, Res2Str("unused"), controller.recent_data[16] == -11);
        }

        private void btnSetupLPUrgentDelay_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: 0~600{1}",Res2Str("range"), Res2Str("sec"));
            ParameterSetupControllerValue(controller, Res2Str("lp_alarm_delay"), txtSetupLPUrgentDelay.Text, Res2Str("sec"), 217, 1, strMsg, 0, 600);
        }

        private void btnSetupHPUrgent_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: -1.0~50.0bar",Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("hp_alarm"), txtSetupHPUrgent.Text, "bar", 218, 10, strMsg, -1, 50, true, -11, Res2Str("unused"), controller.recent_data[18] == -11);
        }

        private void btnSetupLPUnstableCount_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: 1~20{1}",Res2Str("range"), Res2Str("count"));
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_unstable"), txtSetupLPUnstableCount.Text, Res2Str("count"), 219, 1, strMsg, 1, 20, true, 0, Res2Str("unused"), controller.recent_data[19] == 0);
        }

        private void btnSetupStep_Click(object sender, RoutedEventArgs e)
        {
            // The step list starts at 1 and offers no 0. UpdateUI shows 1 and 2 as step counts and
            // 3 as proportional.
            ListValueItems lstValueStep = new ListValueItems();
            lstValueStep.Add(1, Res2Str("step1"));
            lstValueStep.Add(2, Res2Str("step2"));
            lstValueStep.Add(3, Res2Str("proportion"));

            SetupControllerListValue(Res2Str("step"), controller.recent_data[20], 220, true, lstValueStep);
        }

        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstValueAirBlowType = new ListValueItems();
            lstValueAirBlowType.Add(0, Res2Str("manual"));
            lstValueAirBlowType.Add(1, Res2Str("auto"));
            lstValueAirBlowType.Add(2, Res2Str("mixing"));

            // The current air blow type comes from recent_data[21]. UpdateUI shows any value above
            // 1 as mixing, but only 0, 1 and 2 are offered here.
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[21], 221, false, lstValueAirBlowType);
        }

        private void btnSetupCompDriveTime_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: 1~100{1}",Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_start_delay"), txtSetupCompDriveTime.Text, Res2Str("sec"), 222, 1, strMsg, 1, 100, true, 0, Res2Str("unused"), controller.recent_data[22] == 0);

        }

        private void btnSetupCompStopTime_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: 1~600{1}",Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupCompStopTime.Text, Res2Str("sec"), 223, 1, strMsg, 1, 600, true, 0, Res2Str("unused"), controller.recent_data[23] == 0);
        }


        private void btnSetupInput6_Click(object sender, RoutedEventArgs e)
        {
            // The input 6 keys, 0 for RM and 1 for defrost, are the values UpdateUI maps from byte
            // 52, and recent_data[24] holds the current choice.
            ListValueItems lstValueInput6 = new ListValueItems();
            lstValueInput6.Add(0, "RM");
            lstValueInput6.Add(1, Res2Str("defrost"));

            SetupControllerListValue(Res2Str("input_6"), controller.recent_data[24], 224, true, lstValueInput6);
        }

        private void btnSetupHighTemperUrgent_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: -41.0~60.0℃",Res2Str("range"));
            // The -411 unused value lies just below the -41.0 lower limit in the range message.
            // recent_data[26] is the current raw value of parameter 226.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTemperUrgent.Text, "℃", 226, 10, strMsg, -41, 60, true, -411, Res2Str("unused"), controller.recent_data[26] == -411);
        }

        private void btnSetupLowTemperUrgent_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: -41.0~60.0℃",Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTemperUrgent.Text, "℃", 227, 10, strMsg, -41, 60, true, -411, Res2Str("unused"), controller.recent_data[27] == -411);
        }

        private void btnSetupAirBlowAlarmTime_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: 1~360{1}",Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("air_blow_alarm_time"), txtSetupAirBlowAlarmTime.Text, Res2Str("sec"), 230, 1, strMsg, 1, 360, true, 0, Res2Str("unused"), controller.recent_data[30] == 0);
        }

        private void btnSetupCompAlarmTime_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: 1~360{1}",Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_comp"), txtSetupCompAlarmTime.Text, Res2Str("sec"), 231, 1, strMsg, 1, 360, true, 0, Res2Str("unused"), controller.recent_data[31] == 0);
        }

        private void btnSetupINTAlarmTime_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: 1~360{1}",Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("int_alarm_time"), txtSetupINTAlarmTime.Text, Res2Str("sec"), 232, 1, strMsg, 1, 360, true, 0, Res2Str("unused"), controller.recent_data[32] == 0);
        }

        private void btnSetupOPReverseSensingTime_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: 1~360{1}",Res2Str("range"), Res2Str("sec"));
            // The title is the input-4 name that UpdateUI wrote from parameter 236, so this dialog
            // is headed OP or the rp label depending on the configuration.
            SetupControllerValue_SingleMatchedValue(txtInput4Name.Text, txtSetupOPReverseSensingTime.Text, Res2Str("sec"), 233, 1, strMsg, 1, 360, true, 0, Res2Str("unused"), controller.recent_data[33] == 0);
        }

        private void btnSetupOverCoolingDoorSensingTime_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: 1~360{1}",Res2Str("range"), Res2Str("sec"));
            // The title follows input 5's configured label, so the dialog reads supercooling or
            // door.
            SetupControllerValue_SingleMatchedValue(txtInput5Name.Text, txtSetupOverCoolingDoorSensingTime.Text, Res2Str("sec"), 234, 1, strMsg, 1, 360, true, 0, Res2Str("unused"), controller.recent_data[34] == 0);
        }

        private void btnSetupRMAlarmTime_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: 1~360{1}",Res2Str("range"), Res2Str("sec"));
            // The title follows input 6's label, which is RM, defrost or Unknown as set by
            // UpdateUI from byte 52.
            SetupControllerValue_SingleMatchedValue(txtInput6Name.Text, txtSetupRMAlarmTime.Text, Res2Str("sec"), 235, 1, strMsg, 1, 360, true, 0, Res2Str("unused"), controller.recent_data[35] == 0);
        }

        private void btnSetupInput4_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstValueInput4 = new ListValueItems();
            lstValueInput4.Add(0, "OP");
            lstValueInput4.Add(1, Res2Str("rp"));

            // Changing input 4 changes the title used later by btnSetupOPReverseSensingTime_Click,
            // once the next frame updates txtInput4Name.
            SetupControllerListValue(Res2Str("input_4"), controller.recent_data[36], 236, true, lstValueInput4);
        }

        private void btnSetupInput5_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstValueInput5 = new ListValueItems();
            lstValueInput5.Add(0, Res2Str("supercooling"));
            lstValueInput5.Add(1, Res2Str("door"));

            SetupControllerListValue(Res2Str("input_5"), controller.recent_data[37], 237, true, lstValueInput5);
        }

        private void btnSetupCutDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: 0.1~9.9bar",Res2Str("range"));
            ParameterSetupControllerValue(controller, Res2Str("cut_dev"), txtSetupCutDeviation.Text, "bar", 238, 10, strMsg, 0.1, 9.9);
        }

        private void btnSetupSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstValueSwitching = new ListValueItems();
            lstValueSwitching.Add(0, Res2Str("sequencial_switching"));
            lstValueSwitching.Add(1, Res2Str("integral_shift"));

            // The switching list keys 0 and 1 match UpdateUI's two labels for byte 82.
            SetupControllerListValue(Res2Str("switching_op"), controller.recent_data[39], 239, true, lstValueSwitching);
        }

        private void btnSetupAirBlowerSwitchingTime_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: 1~60{1}",Res2Str("range"), Res2Str("minute"));
            // Mixing start and stop times allow 1~60 minutes, and 0 marks them as unused in both
            // this handler and UpdateUI.
            SetupControllerValue_SingleMatchedValue(Res2Str("air_blower_mixing_start_time"), txtSetupAirBlowerSwitchingTime.Text, Res2Str("minute"), 240, 1, strMsg, 1, 60, false, 0, Res2Str("unused"), controller.recent_data[40] == 0);
        }

        private void btnSetupAirBlowerSwitchingStopTime_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: 1~60{1}",Res2Str("range"), Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(Res2Str("air_blower_mixing_stop_time"), txtSetupAirBlowerSwitchingStopTime.Text, Res2Str("minute"), 241, 1, strMsg, 1, 60, false, 0, Res2Str("unused"), controller.recent_data[41] == 0);
        }

        private void btnSetupUseVentilation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstValueUseVentilation = new ListValueItems();
            lstValueUseVentilation.Add(0, Res2Str("unused"));
            lstValueUseVentilation.Add(1, Res2Str("used"));

            // Ventilation and humidify enables are two-item lists with keys 0 and 1. UpdateUI
            // treats any non-zero byte as used.
            SetupControllerListValue(Res2Str("enable_ventilation"), controller.recent_data[42], 242, false, lstValueUseVentilation);
        }

        private void btnSetupVentilationRunTime_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: 1~60{1}",Res2Str("range"), Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(Res2Str("ventilation_run_time"), txtSetupVentilationRunTime.Text, Res2Str("minute"), 243, 1, strMsg, 1, 60, false, 0, Res2Str("unused"), controller.recent_data[43] == 0);
        }

        private void btnSetupVentilationStopTime_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: 1~60{1}",Res2Str("range"), Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(Res2Str("ventilation_stop_time"), txtSetupVentilationStopTime.Text, Res2Str("minute"), 244, 1, strMsg, 1, 60, false, 0, Res2Str("unused"), controller.recent_data[44] == 0);
        }

        private void btnSetupUseHumi_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstValueUseHumi = new ListValueItems();
            lstValueUseHumi.Add(0, Res2Str("unused"));
            lstValueUseHumi.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("enable_humidify"), controller.recent_data[45], 245, false, lstValueUseHumi);
        }

        private void btnSetupHumiRunTime_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: 1~60{1}",Res2Str("range"), Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_run_time"), txtSetupHumiRunTime.Text, Res2Str("minute"), 246, 1, strMsg, 1, 60, false, 0, Res2Str("unused"), controller.recent_data[46] == 0);
        }

        private void btnSetupHumiStopTime_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: 1~60{1}",Res2Str("range"), Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_stop_time"), txtSetupHumiStopTime.Text, Res2Str("minute"), 247, 1, strMsg, 1, 60, false, 0, Res2Str("unused"), controller.recent_data[47] == 0);
        }

        private void btnSetupProportionCal_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: -50~50%",Res2Str("range"));
            // Proportion calibration uses scale 1, because UpdateUI shows its raw value as a whole
            // percent.
            ParameterSetupControllerValue(controller, Res2Str("proportion_cal"), txtSetupProportionCal.Text, "%", 262, 1, strMsg, -50, 50);
        }

        private void btnSetupUseHPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstValueUse = new ListValueItems();
            lstValueUse.Add(0, Res2Str("unused"));
            lstValueUse.Add(1, Res2Str("used"));

            // Turning this sensor on or off changes byte 130 in later frames, which shows or
            // collapses the high-pressure reading row.
            SetupControllerListValue(Res2Str("hp_sensor"), controller.recent_data[63], 263, true, lstValueUse);
        }

        private void btnSetupUseLPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstValueUse = new ListValueItems();
            lstValueUse.Add(0, Res2Str("unused"));
            lstValueUse.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("lp_sensor"), controller.recent_data[64], 264, true, lstValueUse);
            
        }
        #endregion

        #region Status Event Handler
        /// <summary>
        /// Toggles power through SetupChangePowerValue with parameter 250, the current word from
        /// recent_data[50], and mask 1, the same bit UpdateUI reads for the power image. With no
        /// controller, an error box is shown instead.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupChangePowerValue(250, (ushort)controller.recent_data[50], 1);
        }

        /// <summary>
        /// Works like the power toggle on the same word 250, but with mask 2, the bit UpdateUI
        /// reads for the forced-defrost image.
        /// </summary>
        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupChangeDefrostValue(250, (ushort)controller.recent_data[50], 2);
        }
        #endregion

        #region Specific Setting Event

        /// <summary>
        /// Holds the schedule dialog only while it is open. UpdateUI checks it for null before
        /// pushing chart data.
        /// </summary>
        private ScheduleChartWnd defrostScheduleWnd = null;
        private void btnSetupDefrostingSchedule_Click(object sender, RoutedEventArgs e)
        {
            // Editing the schedule is refused while the controller reports IsRunning.
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // The chart gets the converter and controller IDs with equipment number 0, and its
            // edits come back through ChangeDefrostTime. ShowDialog blocks until the dialog
            // closes, and the field is then cleared so UpdateUI stops updating the closed chart.
            defrostScheduleWnd = new ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = false;
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = this.controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = this.controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += ChangeDefrostTime;
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            defrostScheduleWnd.ShowDialog();
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Unpacks the chart's message: bytes 0 and 1 are the converter ID, byte 2 the controller
        /// ID, byte 3 the equipment number, byte 4 the slot (count), and bytes 5 and 6 the hour and
        /// minute. The converter ID is read by BitConverter in host byte order, unlike the
        /// big-endian frame fields in UpdateUI.
        /// </summary>
        void ChangeDefrostTime(byte[] buffer)
        {
            ushort converter_id = 0;
            byte controller_id = 0, eqpNo = 0, count = 0, hour = 0, minute = 0;

            converter_id = (ushort)BitConverter.ToUInt16(buffer, 0);
            controller_id = (byte)buffer[2];
            eqpNo = (byte)buffer[3];
            count = (byte)buffer[4];
            hour = (byte)buffer[5];
            minute = (byte)buffer[6];

            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
        }

        /// <summary>
        /// Writes one schedule slot as two parameter writes. Slot n from 1 to 9 maps to hour
        /// parameter 265+n and minute parameter 274+n, the same parameters UpdateUI reads back into
        /// the chart. For example, slot 3 set to 6:30 writes 6 to 268 and 30 to 277.
        /// </summary>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                // With no controller, nothing is written.
                if (controller == null)
                    return;

                ushort hourAddress = 0, minAddress = 0;
                switch (count)
                {
                    case 1:
                        hourAddress = 266;
                        minAddress = 275;
                        break;

                    case 2:
                        hourAddress = 267;
                        minAddress = 276;
                        break;

                    case 3:
                        hourAddress = 268;
                        minAddress = 277;
                        break;

                    case 4:
                        hourAddress = 269;
                        minAddress = 278;
                        break;

                    case 5:
                        hourAddress = 270;
                        minAddress = 279;
                        break;

                    case 6:
                        hourAddress = 271;
                        minAddress = 280;
                        break;

                    case 7:
                        hourAddress = 272;
                        minAddress = 281;
                        break;

                    case 8:
                        hourAddress = 273;
                        minAddress = 282;
                        break;

                    case 9:
                        hourAddress = 274;
                        minAddress = 283;
                        break;

                    default:
                        break;
                }

                // The message fills the localized change_defrost_time template with slot, hour and
                // minute. It goes only with the minute write, which follows the hour write.
                var strMsg = string.Format(Res2Str("change_defrost_time"), count, hour, minute);
                SetValueForController(hourAddress, hour);
                SetValueForController(minAddress, minute, strMsg);
            }
            catch (Exception ex)
            {
                // Any exception from the lookup or the writes is logged with its stack trace and
                // not rethrown, so the chart's callback returns normally.
                Logging.PrintLog("DV_Rack110UC110RV21::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        #endregion

        private void btnSetupDefrostingPumpDelay_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: 1~999{1}", Res2Str("range"), Res2Str("sec"));
            // Parameters 284 and 285 accept 1~999 seconds with 0 as unused. recent_data[84] and
            // recent_data[85] hold their current raw values.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_delay"), txtSetupDefrostingPumpDelay.Text, Res2Str("sec"), 284, 1, strMsg, 1, 999, false, 0, Res2Str("unused"), controller.recent_data[84] == 0);
        }

        private void btnSetupDefrostingNFuzzyDelay_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: 1~999{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("fuzzy_delay"), txtSetupDefrostingNFuzzyDelay.Text, Res2Str("sec"), 285, 1, strMsg, 1, 999, false, 0, Res2Str("unused"), controller.recent_data[85] == 0);
        }

        private void btnSetupDefrostingRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstValueRun = new ListValueItems();
            lstValueRun.Add(0, Res2Str("cycle"));
            lstValueRun.Add(1, Res2Str("defrost_times"));
            lstValueRun.Add(2, Res2Str("comp_run_time"));

            // Passes the clicked button instead of a title string, so a different
            // SetupControllerListValue overload is called. The list keys 0 to 2 match UpdateUI's
            // display of parameter 248.
            SetupControllerListValue(sender, controller.recent_data[48], 248, true, lstValueRun);
        }

        private void btnSetupDefrostingCycle_Click(object sender, RoutedEventArgs e)
        {
            string strMsg = string.Format("{0}: 1~24{1}", Res2Str("range"), Res2Str("hours"));
            // The defrost cycle (249) is edited in whole hours from 1 to 24 with scale 1, matching
            // UpdateUI's unscaled display.
            ParameterSetupControllerValue(controller, Res2Str("defrost_cycle"), txtSetupDefrostingCycle.Text, Res2Str("hours"), 249, 1, strMsg, 1, 24);
        }

        #region InitializeUI
        /// <summary>
        /// Returns the view to a blank state until the next UpdateUI fills it. The animation is
        /// stopped, and every warning and output LED that UpdateUI drives is redrawn with value 0
        /// and mask 0. The readings and most setup texts are emptied, and the power and defrost
        /// images are reset.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);

            // Warning LEDs are reset through SetLEDForSystem, not the SetLEDForWarning call
            // UpdateUI uses for them, with value 0 and mask 0.
            SetLEDForSystem(0, 0, imgWarnComp);
            SetLEDForSystem(0, 0, imgWarnAirBlower);
            SetLEDForSystem(0, 0, imgWarnOP);
            SetLEDForSystem(0, 0, imgWarnINT);
            SetLEDForSystem(0, 0, imgWarnOverCooling);
            SetLEDForSystem(0, 0, imgWarnLowPressure);
            SetLEDForSystem(0, 0, imgWarnLowPressureSensor);
            SetLEDForSystem(0, 0, imgWarnHighPressure);
            SetLEDForSystem(0, 0, imgWarnHighPressureSensor);
            SetLEDForSystem(0, 0, imgWarnTemperSensor);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnReverse);
            SetLEDForSystem(0, 0, imgWarnLPUnstable);

            SetLEDForSystem(0, 0, imgOutputAirBlower);
            SetLEDForSystem(0, 0, imgOutputSV);
            SetLEDForSystem(0, 0, imgOutputComp);
            SetLEDForSystem(0, 0, imgOutputDefrostHeater);
            SetLEDForSystem(0, 0, imgOutputHeater);
            SetLEDForSystem(0, 0, imgOutputVentilation);
            SetLEDForSystem(0, 0, imgOutputCondensor1);
            SetLEDForSystem(0, 0, imgOutputCondensor2);
            SetLEDForSystem(0, 0, imgOutputDoorHumi);

            // status
            UpdateTextBlock(txtCompAccumTime, "");
            UpdateTextBlock(txtHeatingAccumTime, "");
            UpdateTextBlock(txtCondensorFan1AccumTime, "");
            UpdateTextBlock(txtCondensorFan2AccumTime, "");

            UpdateTextBlock(txtCurTemper, "");
            UpdateTextBlock(txtCurHighPressure, "");
            UpdateTextBlock(txtCurLowPressure, "");

            // setup
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHighPressure, "");
            UpdateTextBlock(txtSetupDeviation, "");
            UpdateTextBlock(txtSetupCutLowPressure, "");
            UpdateTextBlock(txtSetupDefrosting, "");
            UpdateTextBlock(txtSetupDefrostingTime, "");
            UpdateTextBlock(txtSetupDefrostingType, "");
            UpdateTextBlock(txtSetupDefrostingNCoolingDelay, "");
            UpdateTextBlock(txtSetupDefrostingNAirBlowDelay, "");
            UpdateTextBlock(txtSetupTemperCal, "");
            UpdateTextBlock(txtSetupHPCal, "");
            UpdateTextBlock(txtSetupLowPressureCal, "");
            UpdateTextBlock(txtSetupReturnPowerCut, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupLPUrgent, "");
            UpdateTextBlock(txtSetupLPUrgentDelay, "");
            UpdateTextBlock(txtSetupHPUrgent, "");
            UpdateTextBlock(txtSetupLPUnstableCount, "");
            UpdateTextBlock(txtSetupStep, "");
            UpdateTextBlock(txtSetupAirBlowType, "");
            UpdateTextBlock(txtSetupCompDriveTime, "");
            UpdateTextBlock(txtSetupCompStopTime, "");
            UpdateTextBlock(txtSetupHighTemperUrgent, "");
            UpdateTextBlock(txtSetupLowTemperUrgent, "");
            UpdateTextBlock(txtSetupAirBlowAlarmTime, "");
            UpdateTextBlock(txtSetupCompAlarmTime, "");
            UpdateTextBlock(txtSetupINTAlarmTime, "");
            UpdateTextBlock(txtSetupRMAlarmTime, "");
            UpdateTextBlock(txtSetupOPReverseSensingTime, "");
            UpdateTextBlock(txtSetupOverCoolingDoorSensingTime, "");
            UpdateTextBlock(txtSetupInput4, "");
            UpdateTextBlock(txtSetupInput5, "");
            UpdateTextBlock(txtSetupCutDeviation, "");
            UpdateTextBlock(txtSetupSwitching, "");
            UpdateTextBlock(txtSetupAirBlowerSwitchingTime, "");
            UpdateTextBlock(txtSetupAirBlowerSwitchingStopTime, "");
            UpdateTextBlock(txtSetupUseVentilation, "");
            UpdateTextBlock(txtSetupVentilationRunTime, "");
            UpdateTextBlock(txtSetupVentilationStopTime, "");
            UpdateTextBlock(txtSetupUseHumi, "");
            UpdateTextBlock(txtSetupHumiRunTime, "");
            UpdateTextBlock(txtSetupHumiStopTime, "");
            UpdateTextBlock(txtSetupDefrostingPumpDelay, "");
            UpdateTextBlock(txtSetupDefrostingNFuzzyDelay, "");

            // Value 0 and mask 0 are passed to both button images, unlike the masks 1 and 2 that
            // UpdateUI uses.
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrosting, 0, 0);
        }
        #endregion
    }
}
