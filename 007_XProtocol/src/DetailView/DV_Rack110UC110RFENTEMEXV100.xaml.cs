/*
 * Displays a controller's live readings and stored settings, covering temperature, pressure,
 * defrost, alarm and output state, and lets the user change each setting. UpdateUI turns each
 * received byte frame into formatted text, alarm and output LEDs, animation segments and
 * sensor-row visibility, and refreshes the defrost schedule chart while that dialog is open. Each
 * click handler opens an edit dialog through base-class helpers. It passes the parameter address
 * whose word UpdateUI decodes and the current value taken from controller.recent_data. A
 * one-second timer blinks the remote-stop label while the frame flags remote stop, and
 * InitializeUI blanks the display.
 */
using Common;
using Facilities;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Util;
using XControls;
using XLanguage;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_Rack110UC110RFENTEMEXV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_Rack110UC110RFENTEMEXV100 : BaseDetailView
    {
        /// <summary>
        /// Blinks txtRemoteStop while UpdateUI sees the remote-stop byte set. UpdateUI turns it on
        /// and off, and the Unloaded handler added in Init stops it.
        /// </summary>
        DispatcherTimer tFlickerRemoteStop = null;
        /// <summary>
        /// Non-null only while the schedule dialog opened by btnSetupDefrostingSchedule_Click is
        /// showing. UpdateUI treats a non-null value as the signal to push schedule values into the
        /// chart, and the click handler sets it back to null when ShowDialog returns.
        /// </summary>
        ScheduleChartWnd defrostScheduleWnd = null;

        /// <summary>
        /// This constructor does not assign controller. Among the handlers below, only the power
        /// and forced-defrost image handlers check controller for null before using it.
        /// </summary>
        public DV_Rack110UC110RFENTEMEXV100()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// InitializeComponent must run first so that the named elements exist before the header
        /// text is written. ctrl becomes the controller whose recent_data array the setup handlers
        /// read for current values.
        /// </summary>
        public DV_Rack110UC110RFENTEMEXV100(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;

            Init();
        }

        /// <summary>
        /// Creates the remote-stop timer with a one-second interval but does not start it; UpdateUI
        /// enables it. Stopping the timer on Unloaded ends the blinking when the view goes away,
        /// though a later UpdateUI call can enable it again.
        /// </summary>
        private void Init()
        {
            tFlickerRemoteStop = new DispatcherTimer();
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += tFlickerRemoteStop_Tick;
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();
        }

        /// <summary>
        /// Each tick flips the label's visibility, so it shows for one second and hides for the
        /// next, giving a two-second blink cycle.
        /// </summary>
        void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            //Control.IsVisible이 어떤 이유인지 false로 잡히지 않아, Visibility로 대체함
            if (txtRemoteStop.Visibility == Visibility.Visible)
                ShowControl(txtRemoteStop, false);
            else
                ShowControl(txtRemoteStop, true);
        }

        /// <summary>
        /// Has the same signature as ShowSensorRowDefinitionCall so that method can be queued
        /// through Dispatcher.BeginInvoke.
        /// </summary>
        private delegate void ResizeCurValuesPanelDelegate(RowDefinition rdf, bool bShow);

        /// <summary>
        /// Lets a grid row be resized from any thread. If the caller owns the row's dispatcher, the
        /// height is set at once. Otherwise the call is queued with BeginInvoke, which is
        /// asynchronous, so the height may change after UpdateUI has already returned.
        /// </summary>
        private void ShowSensorRowDefinition(RowDefinition rdf, bool bShow)
        {
            if (rdf.CheckAccess())
                ShowSensorRowDefinitionCall(rdf, bShow);
            else
                rdf.Dispatcher.BeginInvoke(new ResizeCurValuesPanelDelegate(ShowSensorRowDefinitionCall), rdf, bShow);
        }

        /// <summary>
        /// A height of 45 shows the row and 0 collapses it, so a sensor switched off takes no space
        /// in the current-values panel.
        /// </summary>
        private void ShowSensorRowDefinitionCall(RowDefinition rdf, bool bShow)
        {
            if (bShow)
                rdf.Height = new GridLength(45);
            else
                rdf.Height = new GridLength(0);
        }

        /// <summary>
        /// Decodes one received frame. The first three bytes are not read here. After them the
        /// frame holds 16-bit words, high byte first, one per parameter address starting at 200:
        /// the word for address A sits at data[3+2(A-200)] and data[4+2(A-200)]. For example,
        /// address 200 is data[3..4] and address 207 is data[17..18]. Single-byte settings read
        /// only the low byte, the second of each pair. Only null and empty frames are rejected; the
        /// fixed offsets reach data[134].
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;
            if (data.Length == 0)
                return;

            // Scratch buffer reused for every word. The frame's low byte goes into b[0] and its
            // high byte into b[1], so BitConverter, which reads little-endian on the usual hosts,
            // yields the big-endian value. Example: data[3]=0xFF and data[4]=0xCE give
            // b={0xCE,0xFF}, Int16 -50, shown as "-5.0℃".
            byte[] b = new byte[2];
            b[0] = data[4];
            b[1] = data[3];
            Int16 iSetTemper;
            iSetTemper = BitConverter.ToInt16(b, 0);
            ushort iValue;
            string str = "";

            // Set temperature (address 200) is a signed value in tenths of a degree: raw 250 shows
            // as "25.0℃", and raw -550 as "-55.0℃".
            str = string.Format("{0:F1}℃", iSetTemper * 0.1);
            UpdateTextBlock(txtSetupTemper, str);

            // Cooling deviation is only the unsigned low byte of word 201, so it can show 0.0 to
            // 25.5; raw 15 shows as "1.5℃".
            str = string.Format("{0:F1}℃", data[6] * 0.1);
            UpdateTextBlock(txtSetupCoolingDeviation, str);

            //사용하지 않음은 0(미사용)으로 구분
            if (data[8] == 0)
                str = Res2Str("unused");
            else
            {
                // Heating deviation, the low byte of word 202, in tenths. This is the same address
                // the heating-deviation dialog writes, with 0 as its unused value.
                str = string.Format("{0:F1}℃", data[8] * 0.1);
            }
            UpdateTextBlock(txtSetupHeatingDeviation, str);

            b[0] = data[10];
            b[1] = data[9];
            // High pressure, word 203, is unsigned, so raw 180 shows as "18.0bar" and the word can
            // never read as negative.
            iValue = BitConverter.ToUInt16(b, 0);
            str = string.Format("{0:F1}bar", iValue * 0.1);
            UpdateTextBlock(txtSetupHighPressure, str);

            str = string.Format("{0:F1}bar", data[12] * 0.1);
            UpdateTextBlock(txtSetupDeviation, str);

            b[0] = data[14];
            b[1] = data[13];
            // Low-pressure cut, word 205, is signed in tenths. Raw -11 is -1.1 bar, just under the
            // -1.0 bar minimum the edit dialog allows, and it or anything lower shows as unused
            // instead of a pressure.
            iSetTemper = BitConverter.ToInt16(b, 0);
            if (iSetTemper <= -11)
                str = Res2Str("unused");
            else
                str = string.Format("{0:F1}bar", iSetTemper * 0.1);
            UpdateTextBlock(txtSetupCutLowPressure, str);

            // Defrost count, the low byte of word 206, shown as a plain number with no scaling and
            // no unused case.
            str = data[16].ToString() + Res2Str("count");
            UpdateTextBlock(txtSetupDefrosting, str);

            b[0] = data[18];
            b[1] = data[17];
            // Defrost time, word 207, in whole minutes. The schedule chart receives this same word
            // for every slot while it is open.
            iValue = BitConverter.ToUInt16(b, 0);
            str = iValue.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostingTime, str);

            // Codes 0 to 4 are the same keys btnSetupDefrostingType_Click offers in its list for
            // address 208.
            if (data[20] == 0)
                str = Res2Str("unused");
            else if (data[20] == 1)
                str = Res2Str("natural");
            else if (data[20] == 2)
                str = Res2Str("heater");
            else if (data[20] == 3)
                str = Res2Str("hotgas");
            else if (data[20] == 4)
                str = Res2Str("water_defrosting");

            UpdateTextBlock(txtSetupDefrostingType, str);

            b[0] = data[22];
            b[1] = data[21];
            iValue = BitConverter.ToUInt16(b, 0);
            // The after-defrost delays, words 209 and 210, are whole seconds with no unused value.
            // Their dialogs allow 0 as a normal setting.
            UpdateTextBlock(txtSetupDefrostingNCoolingDelay, string.Format("{0}{1}", iValue, Res2Str("sec"))); ;

            b[0] = data[24];
            b[1] = data[23];
            iValue = BitConverter.ToUInt16(b, 0);
            UpdateTextBlock(txtSetupDefrostingNAirBlowDelay, string.Format("{0}{1}", iValue, Res2Str("sec")));

            sbyte iTemp;
            // Calibration offsets are a single signed byte in tenths. A byte of 0xF6 is -10 and
            // shows as "-1.0℃", so the shown range is -12.8 to 12.7; the dialog limits it to ±9.9.
            iTemp = (sbyte)data[26];
            str = string.Format("{0:F1}℃", iTemp * 0.1);
            UpdateTextBlock(txtSetupTemperCal, str);

            iTemp = (sbyte)data[28];
            str = string.Format("{0:F1}bar", iTemp * 0.1);
            UpdateTextBlock(txtSetupHPCal, str);

            iTemp = (sbyte)data[30];
            str = string.Format("{0:F1}bar", iTemp * 0.1);
            UpdateTextBlock(txtSetupLowPressureCal, str);

            // Outage recovery (214) and stop delay (215) are whole seconds read from a low byte,
            // with 0 meaning unused, as the dialogs' 0 sentinel expects.
            if (data[32] == 0)
                str = Res2Str("unused");
            else
                str = data[32].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupReturnPowerCut, str);

            if (data[34] == 0)
                str = Res2Str("unused");
            else
                str = data[34].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, str);

            b[0] = data[36];
            b[1] = data[35];
            iSetTemper = BitConverter.ToInt16(b, 0);
            // Low-pressure alarm, word 216, uses the same -11 sentinel and tenth scaling as the
            // low-pressure cut above.
            if (iSetTemper <= -11)
                str = Res2Str("unused");
            else
                str = string.Format("{0:F1}bar", iSetTemper * 0.1);
            UpdateTextBlock(txtSetupLPUrgent, str);

            b[0] = data[38];
            b[1] = data[37];
            iValue = BitConverter.ToUInt16(b, 0);
            // Low-pressure alarm delay, word 217, in whole seconds; 0 is a normal value here, not
            // unused.
            UpdateTextBlock(txtSetupLPUrgentDelay, string.Format("{0}{1}", iValue, Res2Str("sec")));

            b[0] = data[40];
            b[1] = data[39];
            iSetTemper = BitConverter.ToInt16(b, 0);
            // High-pressure alarm, word 218, also treats -11 or lower as unused, even though its
            // dialog range reaches 50.0 bar.
            if (iSetTemper <= -11)
                str = Res2Str("unused");
            else
                str = string.Format("{0:F1}bar", iSetTemper * 0.1);
            UpdateTextBlock(txtSetupHPUrgent, str);

            // Low-pressure unstable count, the low byte of word 219: 0 shows unused, any other
            // value a plain count.
            if (data[42] == 0)
                str = Res2Str("unused");
            else
                str = data[42].ToString() + Res2Str("count");
            UpdateTextBlock(txtSetupLPUnstableCount, str);

            //단위 제어 1, 2, 비례제어
            if (data[44] <= 2)
                str = data[44].ToString() + Res2Str("step");
            else
                str = Res2Str("proportion");
            // Value 0 also takes the first branch and shows as "0" steps, while the edit list
            // offers only 1, 2 and 3.
            UpdateTextBlock(txtSetupStep, str);

            // Low byte of word 221: 0 is manual, 1 is auto, and any other value shows as mixing.
            if (data[46] == 0)
                str = Res2Str("manual");
            else if (data[46] == 1)
                str = Res2Str("auto");
            else
                str = Res2Str("mixing");
            UpdateTextBlock(txtSetupAirBlowType, str);

            // The seconds text is built before the zero check and only used when the low byte of
            // word 222 is nonzero.
            str = data[48].ToString() + Res2Str("sec");
            if (data[48] == 0)
            {
                UpdateTextBlock(txtSetupCompDriveTime, Res2Str("unused"));
            }
            else
                UpdateTextBlock(txtSetupCompDriveTime, str);

            b[0] = data[50];
            b[1] = data[49];
            // Compressor stop time, word 223, is read as a full unsigned word, unlike 222 above,
            // which uses only its low byte.
            iValue = BitConverter.ToUInt16(b, 0);

            if (iValue == 0)
                UpdateTextBlock(txtSetupCompStopTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCompStopTime, string.Format("{0}{1}", iValue, Res2Str("sec")));

            b[0] = data[56];
            b[1] = data[55];
            // High-temperature alarm, word 226, signed in tenths. Raw -551 is -55.1℃, just below
            // the -55.0℃ dialog minimum, so it or anything lower shows as unused.
            iSetTemper = BitConverter.ToInt16(b, 0);
            if (iSetTemper <= -551)
                str = Res2Str("unused");
            else
                str = string.Format("{0:F1}℃", iSetTemper * 0.1);
            UpdateTextBlock(txtSetupHighTemperUrgent, str);

            b[0] = data[58];
            b[1] = data[57];
            // Low-temperature alarm, word 227, uses the same -551 sentinel.
            iSetTemper = BitConverter.ToInt16(b, 0);
            if (iSetTemper <= -551)
                str = Res2Str("unused");
            else
                str = string.Format("{0:F1}℃", iSetTemper * 0.1);
            UpdateTextBlock(txtSetupLowTemperUrgent, str);

            // Words 230 to 235 share one pattern: unsigned whole seconds, with 0 shown as unused
            // to match the 0 sentinel their dialogs pass.
            b[0] = data[64];
            b[1] = data[63];
            iValue = BitConverter.ToUInt16(b, 0);
            if (iValue == 0)
                str = Res2Str("unused");
            else
                str = iValue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAirBlowAlarmTime, str);

            b[0] = data[66];
            b[1] = data[65];
            iValue = BitConverter.ToUInt16(b, 0);
            if (iValue == 0)
                str = Res2Str("unused");
            else
                str = iValue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompAlarmTime, str);

            b[0] = data[68];
            b[1] = data[67];
            iValue = BitConverter.ToUInt16(b, 0);
            if (iValue == 0)
                str = Res2Str("unused");
            else
                str = iValue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupINTAlarmTime, str);

            b[0] = data[70];
            b[1] = data[69];
            iValue = BitConverter.ToUInt16(b, 0);
            if (iValue == 0)
                str = Res2Str("unused");
            else
                str = iValue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupOPReverseSensingTime, str);

            b[0] = data[72];
            b[1] = data[71];
            iValue = BitConverter.ToUInt16(b, 0);
            if (iValue == 0)
                str = Res2Str("unused");
            else
                str = iValue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupOverCoolingDoorSensingTime, str);

            b[0] = data[74];
            b[1] = data[73];
            iValue = BitConverter.ToUInt16(b, 0);
            if (iValue == 0)
                str = Res2Str("unused");
            else
                str = iValue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupRMAlarmTime, str);

            // Input 4's function, the low byte of word 236, labels both the setting field and
            // txtInput4Name. btnSetupOPReverseSensingTime_Click later uses txtInput4Name as its
            // dialog title.
            if (data[76] == 0)
                str = "OP";
            else
                str = Res2Str("rp");
            UpdateTextBlock(txtSetupInput4, str);
            UpdateTextBlock(txtInput4Name, str);

            // Input 5's function, the low byte of word 237, names the input the same way, and
            // txtInput5Name titles the sensing-time dialog for address 234.
            if (data[78] == 0)
                str = Res2Str("supercooling");
            else
                str = Res2Str("door");
            UpdateTextBlock(txtSetupInput5, str);
            UpdateTextBlock(txtInput5Name, str);

            // The same byte data[78] also titles the DO section, but a 0 there reads "humidify"
            // rather than "supercooling". A nonzero value gives "door" for both.
            if (data[78] == 0)
                str = Res2Str("humidify");
            else
                str = Res2Str("door");
            UpdateTextBlock(DOTitle, str);

            // Cut deviation, the low byte of word 238, is a signed byte in tenths of a bar, like
            // the calibrations.
            iTemp = (sbyte)data[80];
            str = string.Format("{0:F1}bar", iTemp * 0.1);
            UpdateTextBlock(txtSetupCutDeviation, str);

            if (data[82] == 0)
                str = Res2Str("sequencial_switching");
            else
                str = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupSwitching, str);

            // Air-blower switching start and stop times, words 240 and 241, are whole minutes from
            // the low byte, with 0 meaning unused.
            if (data[84] == 0)
                str = Res2Str("unused");
            else
                str = data[84].ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupAirBlowerSwitchingTime, str);

            if (data[86] == 0)
                str = Res2Str("unused");
            else
                str = data[86].ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupAirBlowerSwitchingStopTime, str);

            // Word 242 is shown as a simple on/off: any nonzero low byte means used.
            if (data[88] == 0)
                str = Res2Str("unused");
            else
                str = Res2Str("used");
            UpdateTextBlock(txtSetupUseVentilation, str);

            b[0] = data[90];
            b[1] = data[89];
            // Ventilation run and stop times, words 243 and 244, and the humidify times, words 246
            // and 247, are signed words in whole minutes, with 0 meaning unused.
            iSetTemper = BitConverter.ToInt16(b, 0);
            if (iSetTemper == 0)
                str = Res2Str("unused");
            else
                str = iSetTemper.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupVentilationRunTime, str);

            b[0] = data[92];
            b[1] = data[91];
            iSetTemper = BitConverter.ToInt16(b, 0);
            if (iSetTemper == 0)
                str = Res2Str("unused");
            else
                str = iSetTemper.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupVentilationStopTime, str);

            if (data[94] == 0)
                str = Res2Str("unused");
            else
                str = Res2Str("used");
            UpdateTextBlock(txtSetupUseHumi, str);

            b[0] = data[96];
            b[1] = data[95];
            iSetTemper = BitConverter.ToInt16(b, 0);
            if (iSetTemper == 0)
                str = Res2Str("unused");
            else
                str = iSetTemper.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupHumiRunTime, str);

            b[0] = data[98];
            b[1] = data[97];
            iSetTemper = BitConverter.ToInt16(b, 0);
            if (iSetTemper == 0)
                str = Res2Str("unused");
            else
                str = iSetTemper.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupHumiStopTime, str);

            b[0] = data[100];
            b[1] = data[99];
            // Word 248 selects how defrost is triggered: 0 is cycle, 1 is defrost count, and 2 is
            // compressor run time. These are the same keys btnSetupDefrostingRun_Click offers.
            iSetTemper = BitConverter.ToInt16(b, 0);
            if (iSetTemper == 0)
                str = Res2Str("cycle");
            else if (iSetTemper == 1)
                str = Res2Str("defrost_times");
            else if (iSetTemper == 2)
                str = Res2Str("comp_run_time");
            UpdateTextBlock(txtSetupDefrostingRun, str);

            b[0] = data[102];
            b[1] = data[101];
            // Defrost cycle, word 249, in whole hours with no unused value.
            iSetTemper = BitConverter.ToInt16(b, 0);
            str = iSetTemper.ToString() + Res2Str("hours");
            UpdateTextBlock(txtSetupDefrostingCycle, str);

            // Both images come from data[104], the low byte of word 250, picked out by 1 for power
            // and 2 for forced defrost. The matching image handlers write address 250 with the
            // same 1 and 2.
            SetImagePowerButton(imgPower, data[104], 1);
            SetImageDefrostButton(imgForcedDefrosting, data[104], 2);
            //경보
            SetLEDForWarning(data[106], 0x01, imgWarnComp);
            // Alarm word 251: the low byte data[106] carries eight flags, 0x01 for the compressor
            // line just above through 0x80, and the high byte data[105] carries six more, 0x01 to
            // 0x20.
            SetLEDForWarning(data[106], 0x02, imgWarnAirBlower);
            SetLEDForWarning(data[106], 0x04, imgWarnOP);
            SetLEDForWarning(data[106], 0x08, imgWarnINT);
            SetLEDForWarning(data[106], 0x10, imgWarnOverCooling);
            SetLEDForWarning(data[106], 0x20, imgWarnLowPressure);
            SetLEDForWarning(data[106], 0x40, imgWarnLowPressureSensor);
            SetLEDForWarning(data[106], 0x80, imgWarnHighPressure);
            SetLEDForWarning(data[105], 0x01, imgWarnHighPressureSensor);
            SetLEDForWarning(data[105], 0x02, imgWarnTemperSensor);
            SetLEDForWarning(data[105], 0x04, imgWarnHighTemper);
            SetLEDForWarning(data[105], 0x08, imgWarnLowTemper);
            SetLEDForWarning(data[105], 0x10, imgWarnReverse);
            SetLEDForWarning(data[105], 0x20, imgWarnLPUnstable);

            // Output LEDs come from the low byte of word 252, data[108], plus bit 0x01 of
            // data[110], the low byte of word 253, for the second condensor.
            SetLEDForSystem(data[108], 0x01, imgOutputAirBlower);
            SetLEDForSystem(data[108], 0x02, imgOutputSV);
            SetLEDForSystem(data[108], 0x04, imgOutputComp);
            SetLEDForSystem(data[108], 0x08, imgOutputDefrostHeater);
            SetLEDForSystem(data[108], 0x10, imgOutputHeater);
            SetLEDForSystem(data[108], 0x20, imgOutputVentilation);
            SetLEDForSystem(data[108], 0x40, imgOutputDoorHumi);
            SetLEDForSystem(data[108], 0x80, imgOutputCondensor1);
            SetLEDForSystem(data[110], 0x01, imgOutputCondensor2);

            // The animation uses the same output bits. Either 0x08 or 0x10 runs the defrost
            // segment. For example, data[108]=0x14 runs defrost, compressor, condensor and pipe,
            // but not the solenoid valve or evaporator.
            if ((data[108] & 0x08) > 0 || (data[108] & 0x10) > 0) //defrost heater, defrost hotgas
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            if ((data[108] & 0x02) > 0) //solenoid valve
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);

            // Compressor and condensor animations follow the single compressor bit 0x04 together.
            if ((data[108] & 0x04) > 0) //compressor, condensor
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }

            // The pipe animates whenever the solenoid valve or the compressor output is on.
            if ((data[108] & 0x02) > 0 || (data[108] & 0x04) > 0) //solenoid valve, compressor
                UpdateAnimation(ani, "Pipe", true);
            else
                UpdateAnimation(ani, "Pipe", false);

            if ((data[108] & 0x01) > 0) //air blow fan
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            b[0] = data[114];
            b[1] = data[113];
            // Current temperature, word 255, signed in tenths, shown with no unused case.
            iSetTemper = BitConverter.ToInt16(b, 0);
            str = string.Format("{0:F1}℃", iSetTemper * 0.1);
            UpdateTextBlock(txtCurTemper, str);

            //Sensor not equiped 일 경우, row height 조절 0
            if (data[130] > 0x00)
            {
                // data[130] is the low byte of word 263, the same setting
                // btnSetupUseHPSensor_Click edits. While it is 0 the row collapses and
                // txtCurHighPressure is not refreshed, so it keeps its last text.
                b[0] = data[116];
                b[1] = data[115];
                iSetTemper = BitConverter.ToInt16(b, 0);
                str = string.Format("{0:F1}bar", iSetTemper * 0.1);
                UpdateTextBlock(txtCurHighPressure, str);

                ShowSensorRowDefinition(rdfHP, true);
            }
            else
            {
                ShowSensorRowDefinition(rdfHP, false);
            }

            if (data[132] > 0x00)
            {
                // data[132], the low byte of word 264, gates the low-pressure row and its value
                // the same way.
                b[0] = data[118];
                b[1] = data[117];
                iSetTemper = BitConverter.ToInt16(b, 0);
                str = string.Format("{0:F1}bar", iSetTemper * 0.1);
                UpdateTextBlock(txtCurLowPressure, str);

                ShowSensorRowDefinition(rdfLP, true);
            }
            else
            {
                ShowSensorRowDefinition(rdfLP, false);
            }

            b[0] = data[120];
            b[1] = data[119];
            // Accumulated run hours, words 258 to 261, are unsigned whole hours, so the display
            // tops out at 65535.
            iValue = BitConverter.ToUInt16(b, 0);
            str = iValue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCompAccumTime, str);

            b[0] = data[122];
            b[1] = data[121];
            iValue = BitConverter.ToUInt16(b, 0);
            str = iValue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeatingAccumTime, str);

            b[0] = data[124];
            b[1] = data[123];
            iValue = BitConverter.ToUInt16(b, 0);
            str = iValue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCondensorFan1AccumTime, str);

            b[0] = data[126];
            b[1] = data[125];
            iValue = BitConverter.ToUInt16(b, 0);
            str = iValue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCondensorFan2AccumTime, str);

            b[0] = data[128];
            b[1] = data[127];
            // Proportional calibration, word 262, is a signed whole percent, so raw -20 shows as
            // "-20%".
            iSetTemper = BitConverter.ToInt16(b, 0);
            UpdateTextBlock(txtSetupProportionCal, string.Format("{0}%", iSetTemper));

            // The sensor-use fields repeat the two flags that gate the pressure rows above.
            if (data[130] > 0x00)
                UpdateTextBlock(txtSetupUseHPSensor, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupUseHPSensor, Res2Str("unused"));

            if (data[132] > 0x00)
                UpdateTextBlock(txtSetupUseLPSensor, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupUseLPSensor, Res2Str("unused"));

            if (data[134] > 0x00) //remote stop
            {
                // The check means repeated remote-stop frames leave an already running timer
                // alone. The else branch both stops the timer and hides the label, so the label is
                // not left showing mid-blink.
                if (!tFlickerRemoteStop.IsEnabled)
                    tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                tFlickerRemoteStop.IsEnabled = false;
                ShowControl(txtRemoteStop, false);
            }

            //DC기본설정 > 입력 6번 설정 리스트값, Detail화면의 입력 6번 라벨명칭 변경
            if (data[52] == 0)
                str = "RM";
            else if (data[52] == 1)
                str = Res2Str("defrost");
            else
                str = "Unknown";
            // data[52] is the low byte of word 224, the input 6 setting. txtInput6Name also titles
            // the alarm-time dialog for address 235.
            UpdateTextBlock(txtInput6Name, str);
            UpdateTextBlock(txtSetupInput6, str);

            //제상수액펌프 딜레이, 퍼지제어 딜레이 설정
            uint iValCalResult = CalAddress.mGetConverterAddrToUInt16(data, 284);
            // These two words are fetched through CalAddress by address (284 and 285) rather than
            // by a fixed byte offset. They are the addresses the pump and fuzzy delay handlers
            // write, and 0 shows as unused.
            if (iValCalResult == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", iValCalResult, Res2Str("sec"));
            UpdateTextBlock(txtSetupDefrostingPumpDelay, str);

            iValCalResult = CalAddress.mGetConverterAddrToUInt16(data, 285);
            if (iValCalResult == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", iValCalResult, Res2Str("sec"));
            UpdateTextBlock(txtSetupDefrostingNFuzzyDelay, str);

            //제상 일정 갱신
            if (defrostScheduleWnd != null)
            {
                // Runs only while the schedule dialog is open. It pushes the values from addresses
                // 286 and 287 as the current time. For slots 1 to 9 it pushes the hour at 265+slot
                // and the minute at 274+slot, each with word 207; slot 4, for example, reads 269
                // and 278. SetDefrostTimeForDWController writes the same pairs.
                defrostScheduleWnd.scheduleChart.SetCurrentTime(CalAddress.mGetConverterAddrToLowByte(data, 286), CalAddress.mGetConverterAddrToLowByte(data, 287));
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

        /// <summary>
        /// Each setup handler passes a title, the current display text, a unit, the parameter
        /// address and a factor. The factor is 10 for values UpdateUI shows in tenths and 1 for
        /// whole units. It also passes a range caption and the minimum and maximum that the caption
        /// states.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: -55.0~30.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, strRange, -55.0, 30.0);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: 0.1~9.9℃", Res2Str("range"));
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 201, 10, strRange, 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: 0.1~9.9℃", Res2Str("range"));
            // The SingleMatchedValue form adds a sentinel and its label. The sentinel is the value
            // UpdateUI shows as unused, here 0. The last argument tells whether the current value
            // already equals it, read from recent_data at address minus 200, so address 202 reads
            // recent_data[2].
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃",
                    202, 10, strRange, 0.1, 9.9,
                    true, 0, Res2Str("unused"),
                    controller.recent_data[2] == 0);
        }

        private void btnSetupHighPressure_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: 10.0~50.0bar", Res2Str("range"));
            // High pressure, address 203, uses the variant that takes the controller explicitly;
            // its limits are 10 to 50 bar in tenths.
            ParameterSetupControllerValue(controller, Res2Str("set_hp"), txtSetupHighPressure.Text, "bar",
                203, 10, strRange, 10, 50);
        }

        private void btnSetupDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: 0.1~9.9bar", Res2Str("range"));
            ParameterSetupControllerValue(controller, Res2Str("set_dev"), txtSetupDeviation.Text, "bar",
                204, 10, strRange, 0.1, 9.9);
        }

        private void btnSetupCutLowPressure_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: -1.0~10.0bar", Res2Str("range"));
            // Uses the -11 sentinel (-1.1 bar), the same one UpdateUI checks for word 205, and
            // compares recent_data[5].
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_cut"), txtSetupCutLowPressure.Text, "bar",
                    205, 10, strRange, -1.0, 10,
                    true, -11, Res2Str("unused"),
                    controller.recent_data[5] == -11);
        }

        private void btnSetupDefrosting_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: 1~9{1}", Res2Str("range"), Res2Str("count"));
            // Defrost count, 1 to 9, whole units, with the 0 sentinel compared at recent_data[6].
            SetupControllerValue_SingleMatchedValue(Res2Str("set_defrost"), txtSetupDefrosting.Text, Res2Str("count"),
                    206, 1, strRange, 1, 9,
                    false, 0, Res2Str("unused"),
                    controller.recent_data[6] == 0);
        }

        private void btnSetupDefrostingTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: 1~360{1}", Res2Str("range"), Res2Str("minute"));
            // Address 207 is also the word handed to every slot of the schedule chart.
            SetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostingTime.Text, Res2Str("minute"),
                207, 1, strRange, 1, 360);
        }

        private void btnSetupDefrostingType_Click(object sender, RoutedEventArgs e)
        {
            // Keys 0 to 4 match the codes UpdateUI decodes from data[20]. The current value comes
            // from recent_data[8], for address 208.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("natural"));
            items.Add(2, Res2Str("heater"));
            items.Add(3, Res2Str("hotgas"));
            items.Add(4, Res2Str("water_defrosting"));

            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[8], 208,
                    false, items);
        }

        private void btnSetupDefrostingNCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: 0~600{1}", Res2Str("range"), Res2Str("sec"));
            // The range starts at 0, so no sentinel is needed for this delay or for the next one
            // (address 210).
            SetupControllerValue(Res2Str("cooling_delay_after_defrost"), txtSetupDefrostingNCoolingDelay.Text, Res2Str("sec"),
                    209, 1, strRange, 0, 600);
        }

        private void btnSetupDefrostingNAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: 0~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(Res2Str("airblow_delay_after_defrost"), txtSetupDefrostingNAirBlowDelay.Text, Res2Str("sec"),
                    210, 1, strRange, 0, 600);
        }

        private void btnSetupTemperCal_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: -9.9~9.9℃", Res2Str("range"));
            // Calibrations span -9.9 to 9.9 in tenths, raw -99 to 99, which fits in the signed
            // byte UpdateUI reads them from.
            ParameterSetupControllerValue(controller, Res2Str("temper_cal"), txtSetupTemperCal.Text, "℃",
                211, 10, strRange, -9.9, 9.9);
        }

        private void btnSetupHPCal_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: -9.9~9.9bar", Res2Str("range"));
            // High-pressure calibration, address 212, in tenths of a bar.
            ParameterSetupControllerValue(controller, Res2Str("hp_cal"), txtSetupHPCal.Text, "bar",
                212, 10, strRange, -9.9, 9.9);
        }

        private void btnSetupLowPressureCal_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: -9.9~9.9bar", Res2Str("range"));
            // Low-pressure calibration, address 213, in tenths of a bar.
            ParameterSetupControllerValue(controller, Res2Str("lp_cal"), txtSetupLowPressureCal.Text, "bar",
                213, 10, strRange, -9.9, 9.9);
        }

        private void btnSetupReturnPowerCut_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: 1~100{1}", Res2Str("range"), Res2Str("sec"));
            // Outage recovery, address 214, allows 1 to 100 seconds, with 0 standing for unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupReturnPowerCut.Text, Res2Str("sec"),
                    214, 1, strRange, 1, 100,
                    true, 0, Res2Str("unused"),
                    controller.recent_data[14] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: 1~100{1}", Res2Str("range"), Res2Str("sec"));
            // Stop delay, address 215, follows the same 1 to 100 second and 0 sentinel pattern.
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"),
                215, 1, strRange, 1, 100,
                true, 0, Res2Str("unused"),
                controller.recent_data[15] == 0);
        }

        private void btnSetupLPUrgent_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: -1.0~10.0bar", Res2Str("range"));
            // Low-pressure alarm, address 216, with the -11 sentinel compared at recent_data[16].
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_alarm"), txtSetupLPUrgent.Text, "bar",
                    216, 10, strRange, -1.0, 10,
                    true, -11, Res2Str("unused"),
                    controller.recent_data[16] == -11);
        }

        private void btnSetupLPUrgentDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: 0~600{1}", Res2Str("range"), Res2Str("sec"));
            // Low-pressure alarm delay, address 217, in whole seconds; 0 is an allowed value.
            ParameterSetupControllerValue(controller, Res2Str("lp_alarm_delay"), txtSetupLPUrgentDelay.Text, Res2Str("sec"),
                217, 1, strRange, 0.0, 600);
        }

        private void btnSetupHPUrgent_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: -1.0~50.0bar", Res2Str("range"));
            // High-pressure alarm allows -1.0 to 50.0 bar, with -11 as unused at recent_data[18].
            SetupControllerValue_SingleMatchedValue(Res2Str("hp_alarm"), txtSetupHPUrgent.Text, "bar",
                    218, 10, strRange, -1.0, 50,
                    true, -11, Res2Str("unused"),
                    controller.recent_data[18] == -11);
        }

        private void btnSetupLPUnstableCount_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: 1~20{1}", Res2Str("range"), Res2Str("count"));
            // Low-pressure unstable count, address 219, from 1 to 20, with 0 meaning unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_unstable"), txtSetupLPUnstableCount.Text, Res2Str("count"),
                    219, 1, strRange, 1, 20,
                    true, 0, Res2Str("unused"),
                    controller.recent_data[19] == 0);
        }

        private void btnSetupStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("proportion"));
            // Key 3 is shown as proportion by UpdateUI because it is greater than 2.
            SetupControllerListValue(Res2Str("step"), controller.recent_data[20], 220,
                    true, items);
        }

        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            items.Add(2, Res2Str("mixing"));
            // Air-blow type keys 0 to 2 for address 221; UpdateUI shows any key above 1 as mixing.
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[21], 221,
                    false, items);
        }

        private void btnSetupCompDriveTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: 1~100{1}", Res2Str("range"), Res2Str("sec"));
            // Compressor start delay, address 222, 1 to 100 seconds, with 0 meaning unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_start_delay"), txtSetupCompDriveTime.Text, Res2Str("sec"),
                    222, 1, strRange, 1, 100,
                    true, 0, Res2Str("unused"),
                    controller.recent_data[22] == 0);
        }

        private void btnSetupCompStopTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: 1~600{1}", Res2Str("range"), Res2Str("sec"));
            // Pump-down, address 223, 1 to 600 seconds, with 0 meaning unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupCompStopTime.Text, Res2Str("sec"),
                    223, 1, strRange, 1, 600,
                    true, 0, Res2Str("unused"),
                    controller.recent_data[23] == 0);
        }

        private void btnSetupInput6_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "RM");
            items.Add(1, Res2Str("defrost"));
            // Labels match the strings UpdateUI assigns from data[52]. Changing this also renames
            // the RM alarm-time dialog title after the next frame.
            SetupControllerListValue(Res2Str("input_6"), controller.recent_data[24], 224,
                    true, items);
        }

        private void btnSetupHighTemperUrgent_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: -55.0~30.0℃", Res2Str("range"));
            // High-temperature alarm, address 226, uses the -551 sentinel (-55.1℃) compared at
            // recent_data[26].
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTemperUrgent.Text, "℃",
                    226, 10, strRange, -55, 30,
                    true, -551, Res2Str("unused"),
                    controller.recent_data[26] == -551);
        }

        private void btnSetupLowTemperUrgent_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: -55.0~30.0℃", Res2Str("range"));
            // Low-temperature alarm, address 227, uses the same -551 sentinel at recent_data[27].
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTemperUrgent.Text, "℃",
                    227, 10, strRange, -55, 30,
                    true, -551, Res2Str("unused"),
                    controller.recent_data[27] == -551);
        }

        private void btnSetupAirBlowAlarmTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: 1~360{1}", Res2Str("range"), Res2Str("sec"));
            // Alarm times at addresses 230 to 235 all allow 1 to 360 seconds, with 0 as the unused
            // sentinel.
            SetupControllerValue_SingleMatchedValue(Res2Str("air_blow_alarm_time"), txtSetupAirBlowAlarmTime.Text, Res2Str("sec"),
                    230, 1, strRange, 1, 360,
                    true, 0, Res2Str("unused"),
                    controller.recent_data[30] == 0);
        }

        private void btnSetupCompAlarmTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: 1~360{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_comp"), txtSetupCompAlarmTime.Text, Res2Str("sec"),
                    231, 1, strRange, 1, 360,
                    true, 0, Res2Str("unused"),
                    controller.recent_data[31] == 0);
        }

        private void btnSetupINTAlarmTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: 1~360{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("int_alarm_time"), txtSetupINTAlarmTime.Text, Res2Str("sec"),
                    232, 1, strRange, 1, 360,
                    true, 0, Res2Str("unused"),
                    controller.recent_data[32] == 0);
        }

        private void btnSetupOPReverseSensingTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: 1~360{1}", Res2Str("range"), Res2Str("sec"));
            // The title is whatever UpdateUI last put in txtInput4Name, so it follows the current
            // input 4 function and is empty before the first frame.
            SetupControllerValue_SingleMatchedValue(txtInput4Name.Text, txtSetupOPReverseSensingTime.Text, Res2Str("sec"),
                    233, 1, strRange, 1, 360,
                    true, 0, Res2Str("unused"),
                    controller.recent_data[33] == 0);
        }

        private void btnSetupOverCoolingDoorSensingTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: 1~360{1}", Res2Str("range"), Res2Str("sec"));
            // Titled from txtInput5Name, so it follows the current input 5 function.
            SetupControllerValue_SingleMatchedValue(txtInput5Name.Text, txtSetupOverCoolingDoorSensingTime.Text, Res2Str("sec"),
                    234, 1, strRange, 1, 360,
                    true, 0, Res2Str("unused"),
                    controller.recent_data[34] == 0);
        }

        private void btnSetupRMAlarmTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: 1~360{1}", Res2Str("range"), Res2Str("sec"));
            // Titled from txtInput6Name, which UpdateUI sets from the input 6 setting.
            SetupControllerValue_SingleMatchedValue(txtInput6Name.Text, txtSetupRMAlarmTime.Text, Res2Str("sec"),
                    235, 1, strRange, 1, 360,
                    true, 0, Res2Str("unused"),
                    controller.recent_data[35] == 0);
        }

        private void btnSetupInput4_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "OP");
            items.Add(1, Res2Str("rp"));
            // Keys 0 and 1 match the two labels UpdateUI chooses from data[76].
            SetupControllerListValue(Res2Str("input_4"), controller.recent_data[36], 236,
                    true, items);
        }

        private void btnSetupInput5_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("supercooling"));
            items.Add(1, Res2Str("door"));
            // Keys match the input 5 labels chosen from data[78].
            SetupControllerListValue(Res2Str("input_5"), controller.recent_data[37], 237,
                    true, items);
        }

        private void btnSetupCutDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: 0.1~9.9bar", Res2Str("range"));
            // Cut deviation, address 238, in tenths of a bar.
            ParameterSetupControllerValue(controller, Res2Str("cut_dev"), txtSetupCutDeviation.Text, "bar",
                238, 10, strRange, 0.1, 9.9);
        }

        private void btnSetupSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));
            // Switching keys match the two labels UpdateUI picks from data[82].
            SetupControllerListValue(Res2Str("switching_op"), controller.recent_data[39], 239,
                    true, items);
        }

        private void btnSetupAirBlowerSwitchingTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: 1~60{1}", Res2Str("range"), Res2Str("minute"));
            // Switching times, addresses 240 and 241, in whole minutes, with 0 meaning unused at
            // recent_data[40] and [41].
            SetupControllerValue_SingleMatchedValue(Res2Str("air_blower_mixing_start_time"), txtSetupAirBlowerSwitchingTime.Text, Res2Str("minute"),
                    240, 1, strRange, 1, 60,
                    false, 0, Res2Str("unused"),
                    controller.recent_data[40] == 0);
        }

        private void btnSetupAirBlowerSwitchingStopTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: 1~60{1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(Res2Str("air_blower_mixing_stop_time"), txtSetupAirBlowerSwitchingStopTime.Text, Res2Str("minute"),
                    241, 1, strRange, 1, 60,
                    false, 0, Res2Str("unused"),
                    controller.recent_data[41] == 0);
        }

        private void btnSetupUseVentilation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // On/off list for address 242; UpdateUI shows any nonzero value as used.
            SetupControllerListValue(Res2Str("enable_ventilation"), controller.recent_data[42], 242,
                    false, items);
        }

        private void btnSetupVentilationRunTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: 1~360{1}", Res2Str("range"), Res2Str("minute"));
            // Ventilation run and stop times, addresses 243 and 244, in minutes, with 0 meaning
            // unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("ventilation_run_time"), txtSetupVentilationRunTime.Text, Res2Str("minute"),
                    243, 1, strRange, 1, 360,
                    false, 0, Res2Str("unused"),
                    controller.recent_data[43] == 0);
        }

        private void btnSetupVentilationStopTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: 1~360{1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(Res2Str("ventilation_stop_time"), txtSetupVentilationStopTime.Text, Res2Str("minute"),
                    244, 1, strRange, 1, 360,
                    false, 0, Res2Str("unused"),
                    controller.recent_data[44] == 0);
        }

        private void btnSetupUseHumi_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Humidify on/off for address 245.
            SetupControllerListValue(Res2Str("enable_humidify"), controller.recent_data[45], 245,
                    false, items);
        }

        private void btnSetupHumiRunTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: 1~360{1}", Res2Str("range"), Res2Str("minute"));
            // Humidify run and stop times, addresses 246 and 247, in minutes, with 0 meaning
            // unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_run_time"), txtSetupHumiRunTime.Text, Res2Str("minute"),
                    246, 1, strRange, 1, 360,
                    false, 0, Res2Str("unused"),
                    controller.recent_data[46] == 0);
        }

        private void btnSetupHumiStopTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: 1~360{1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_stop_time"), txtSetupHumiStopTime.Text, Res2Str("minute"),
                    247, 1, strRange, 1, 360,
                    false, 0, Res2Str("unused"),
                    controller.recent_data[47] == 0);
        }

        private void btnSetupProportionCal_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: -50~50%", Res2Str("range"));
            // Proportional calibration, address 262, whole percent from -50 to 50.
            ParameterSetupControllerValue(controller, Res2Str("proportion_cal"), txtSetupProportionCal.Text, "%",
                262, 1, strRange, -50, 50);
        }

        private void btnSetupUseHPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Changing this setting, address 263, also decides whether UpdateUI shows or collapses
            // the high-pressure row.
            SetupControllerListValue(Res2Str("hp_sensor"), controller.recent_data[63], 263,
                    true, items);
        }

        private void btnSetupUseLPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Address 264 likewise gates the low-pressure row.
            SetupControllerListValue(Res2Str("lp_sensor"), controller.recent_data[64], 264,
                    true, items);
        }

        /// <summary>
        /// Writes address 250 from its current value in recent_data[50]. The selector 1 is the same
        /// one used to draw imgPower from data[104].
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangePowerValue(250, (ushort)controller.recent_data[50], 1);
        }

        /// <summary>
        /// Uses the same word 250 as the power button but selector 2, matching how
        /// imgForcedDefrosting is drawn.
        /// </summary>
        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangeDefrostValue(250, (ushort)controller.recent_data[50], 2);
        }

        /// <summary>
        /// Refuses to open while the controller is running. ShowDialog blocks here, and any
        /// UpdateUI call meanwhile finds defrostScheduleWnd set and refreshes the chart. The field
        /// is cleared afterwards so that later frames leave the closed window alone.
        /// </summary>
        private void btnSetupDefrostingSchedule_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            defrostScheduleWnd = new ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = false;
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            // The chart is tied to this controller's converter and ID, with eqpNo fixed at 0.
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            // Registers ChangeDefrostTime as the chart's defrost-time handler, so edits come back
            // through SetDefrostTimeForDWController.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            defrostScheduleWnd.ShowDialog();
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Unpacks a buffer of at least seven bytes. Bytes 0 and 1 are the converter ID, read in
        /// BitConverter's native order rather than swapped like frame words. Byte 2 is the
        /// controller, 3 the equipment number, 4 the slot 1 to 9, 5 the hour and 6 the minute.
        /// </summary>
        void ChangeDefrostTime(byte[] buffer)
        {
            ushort convID = 0;
            byte contID = 0;
            byte eqpNo = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;

            convID = BitConverter.ToUInt16(buffer, 0);
            contID = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];

            SetDefrostTimeForDWController(convID, contID, eqpNo, count, hour, minute);
        }

        /// <summary>
        /// Writes one schedule slot. count picks the hour and minute addresses, 265+count and
        /// 274+count; count 9 gives 274 and 283, the same addresses UpdateUI reads back into the
        /// chart. Exceptions are logged with their stack trace and not rethrown, so the chart sees
        /// no failure.
        /// </summary>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (controller != null)
                {
                    ushort wAddrH = 0;
                    ushort wAddrM = 0;

                    switch (count)
                    {
                        case 1:
                            wAddrH = 266;
                            wAddrM = 275;
                            break;
                        case 2:
                            wAddrH = 267;
                            wAddrM = 276;
                            break;
                        case 3:
                            wAddrH = 268;
                            wAddrM = 277;
                            break;
                        case 4:
                            wAddrH = 269;
                            wAddrM = 278;
                            break;
                        case 5:
                            wAddrH = 270;
                            wAddrM = 279;
                            break;
                        case 6:
                            wAddrH = 271;
                            wAddrM = 280;
                            break;
                        case 7:
                            wAddrH = 272;
                            wAddrM = 281;
                            break;
                        case 8:
                            wAddrH = 273;
                            wAddrM = 282;
                            break;
                        case 9:
                            wAddrH = 274;
                            wAddrM = 283;
                            break;
                    }

                    // The message formats count, hour and minute into the change_defrost_time
                    // resource string and goes with the minute write only.
                    string str = string.Format(Res2Str("change_defrost_time"), count, hour, minute);

                    // The hour is written before the minute, and only the minute write carries the
                    // message.
                    SetValueForController(wAddrH, hour);
                    SetValueForController(wAddrM, minute, str);
                }
            }
            catch (Exception e)
            {
                Logging.PrintLog("DV_Rack110UC110RV21::SetDefrostTimeForDWController() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        //제상 수액펌프 지연 시간
        private void btnSetupDefrostingPumpDelay_Click(object sender, RoutedEventArgs e)
        {
            // Pump delay, address 284, 1 to 999 seconds. The 0 sentinel is compared at
            // recent_data[84], and UpdateUI shows 0 as unused.
            string strRange = string.Format("{0}: 1~999{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_delay"), txtSetupDefrostingPumpDelay.Text, Res2Str("sec"),
                    284, 1, strRange, 1, 999,
                    false, 0, Res2Str("unused"),
                    controller.recent_data[84] == 0);
        }

        private void btnSetupDefrostingNFuzzyDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: 1~999{1}", Res2Str("range"), Res2Str("sec"));
            // Fuzzy delay, address 285, follows the same pattern at recent_data[85].
            SetupControllerValue_SingleMatchedValue(Res2Str("fuzzy_delay"), txtSetupDefrostingNFuzzyDelay.Text, Res2Str("sec"),
                    285, 1, strRange, 1, 999,
                    false, 0, Res2Str("unused"),
                    controller.recent_data[85] == 0);
        }

        private void btnSetupDefrostingRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cycle"));
            items.Add(1, Res2Str("defrost_times"));
            items.Add(2, Res2Str("comp_run_time"));
            // Defrost run keys 0 to 2 match UpdateUI's decoding of word 248. The clicked control
            // is passed where other list handlers pass a title string.
            SetupControllerListValue(sender, controller.recent_data[48], 248,
                    true, items);
        }

        private void btnSetupDefrostingCycle_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: 1~24{1}", Res2Str("range"), Res2Str("hours"));
            // Defrost cycle, address 249, 1 to 24 whole hours.
            ParameterSetupControllerValue(controller, Res2Str("defrost_cycle"), txtSetupDefrostingCycle.Text, Res2Str("hours"),
                249, 1, strRange, 1, 24);
        }

        /// <summary>
        /// Returns the view to a blank state. It stops the animation, draws each listed LED with
        /// zero value and zero mask, empties the listed readings and settings, and draws the power
        /// and defrost images with zero. Input names and the fields not listed here keep their last
        /// text.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);
            //경보
            SetLEDForSystem(0x00, 0x00, imgWarnComp);
            // The warning LEDs are reset through SetLEDForSystem with zeros, the same call used
            // for the output LEDs below.
            SetLEDForSystem(0x00, 0x00, imgWarnAirBlower);
            SetLEDForSystem(0x00, 0x00, imgWarnOP);
            SetLEDForSystem(0x00, 0x00, imgWarnINT);
            SetLEDForSystem(0x00, 0x00, imgWarnOverCooling);
            SetLEDForSystem(0x00, 0x00, imgWarnLowPressure);
            SetLEDForSystem(0x00, 0x00, imgWarnLowPressureSensor);
            SetLEDForSystem(0x00, 0x00, imgWarnHighPressure);
            SetLEDForSystem(0x00, 0x00, imgWarnHighPressureSensor);
            SetLEDForSystem(0x00, 0x00, imgWarnTemperSensor);
            SetLEDForSystem(0x00, 0x00, imgWarnHighTemper);
            SetLEDForSystem(0x00, 0x00, imgWarnLowTemper);
            SetLEDForSystem(0x00, 0x00, imgWarnReverse);
            SetLEDForSystem(0x00, 0x00, imgWarnLPUnstable);

            SetLEDForSystem(0x00, 0x00, imgOutputAirBlower);
            SetLEDForSystem(0x00, 0x00, imgOutputSV);
            SetLEDForSystem(0x00, 0x00, imgOutputComp);
            SetLEDForSystem(0x00, 0x00, imgOutputDefrostHeater);
            SetLEDForSystem(0x00, 0x00, imgOutputHeater);
            SetLEDForSystem(0x00, 0x00, imgOutputVentilation);
            SetLEDForSystem(0x00, 0x00, imgOutputCondensor1);
            SetLEDForSystem(0x00, 0x00, imgOutputCondensor2);
            SetLEDForSystem(0x00, 0x00, imgOutputDoorHumi);

            // Blanking the readings means a stale value from a previous connection is not shown
            // before the next frame.
            UpdateTextBlock(txtCompAccumTime, "");
            UpdateTextBlock(txtHeatingAccumTime, "");
            UpdateTextBlock(txtCondensorFan1AccumTime, "");
            UpdateTextBlock(txtCondensorFan2AccumTime, "");

            UpdateTextBlock(txtCurTemper, "");
            UpdateTextBlock(txtCurHighPressure, "");
            UpdateTextBlock(txtCurLowPressure, "");

            // Setting fields are emptied so the dialogs opened before the next frame receive an
            // empty current text.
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

            // Selector 0 with value 0 draws both buttons in their off state before any frame
            // arrives.
            SetImagePowerButton(imgPower, 0x00, 0);
            SetImageDefrostButton(imgForcedDefrosting, 0x00, 0);
        }
    }
}
