/*
 * Shows the live state and settings of one controller with defrost, fan, compressor and solenoid
 * outputs, and sends changed settings back to it. UpdateUI takes a reply buffer of 16-bit words,
 * each stored high byte first. It turns them into setup texts, status and alarm LEDs, animation
 * states and a defrost countdown. While the schedule dialog is open it also feeds that dialog's
 * chart. Each setup click handler opens a base-class dialog and passes it a register address from
 * 200 to 263, plus the current raw value from controller.recent_data at index (address − 200).
 * Edits in the defrost schedule chart come back through ChangeDefrostTime to
 * SetDefrostTimeForDWController, which writes one schedule register. InitializeUI puts the view
 * back to a blank state.
 */
using Common;
using Facilities;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Util;
using XProtocol.SetupWindows;
using XControls;

namespace XProtocol.DetailView
{
    public partial class DV_UCDWDDC201NTCV460 : BaseDetailView
    {
        /// <summary>
        /// Holds the schedule window only while its modal dialog is open: it is set in
        /// imgSetupDefrostSchedule_MouseUp and cleared after ShowDialog returns. UpdateUI checks it
        /// for null to decide whether to push the clock and the 15 defrost start times into the
        /// chart.
        /// </summary>
        ScheduleChart15stepWnd defrostScheduleWnd = null;

        /// <summary>
        /// Leaves controller unassigned; the power and defrost image handlers check for that and
        /// show an error box, while the other setup handlers read controller.recent_data directly.
        /// </summary>
        public DV_UCDWDDC201NTCV460()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// InitializeComponent must run first so that txtDetailController exists before the
        /// controller name is written into it.
        /// </summary>
        public DV_UCDWDDC201NTCV460(Controller ctrl, String controllerName)
        {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }

        private void Init()
        {
        }

        /// <summary>
        /// Apart from the values read through CalAddress, the word for register 200+k sits at
        /// data[3+2k] (high byte) and data[4+2k] (low byte). So register 200 is bytes 3-4, and
        /// register 219, the run-status word, is bytes 41-42. Null or empty input returns with
        /// nothing changed. The fixed offsets reach index 96, so a shorter buffer throws
        /// IndexOutOfRangeException partway through, after the earlier fields have already been
        /// updated.
        /// </summary>
        public override void UpdateUI(Byte[] data)
        {
            if (data == null)
                return;
            if (data.Length == 0)
                return;

            // buf is reused for every word and gets the low byte in [0] and the high byte in [1].
            // BitConverter reads host byte order, so on a little-endian machine this yields the
            // big-endian wire value. Both bytes are overwritten before each conversion.
            Byte[] buf = new Byte[2];
            Int16 i2;
            UInt16 u2;
            String str;
            SByte t1;
            Double setupTempVal = 0.0;
            Double currentTempVal = 0.0;

            buf[0] = data[4];
            buf[1] = data[3];
            // Signed tenths of a degree: bytes 0xFF,0x38 give -200, shown as "-20.0℃". The same
            // text goes to both the main display and the setup row.
            i2 = BitConverter.ToInt16(buf, 0);
            str = String.Format("{0:F1}℃", i2 * 0.1);
            UpdateTextBlock(setupTemper, str);
            UpdateTextBlock(txtSetupTemper, str);

            buf[0] = data[6];  // cooling deviation temperature
            buf[1] = data[5];
            // The deviations are read unsigned, so any raw value shows as zero or more; 15 shows
            // as "1.5℃".
            u2 = BitConverter.ToUInt16(buf, 0);
            str = String.Format("{0:F1}℃", u2 * 0.1);
            UpdateTextBlock(txtSetupCoolingTolerance, str);

            buf[0] = data[8];  // heating deviation temperature
            buf[1] = data[7];
            u2 = BitConverter.ToUInt16(buf, 0);
            str = String.Format("{0:F1}℃", u2 * 0.1);
            UpdateTextBlock(txtSetupHeatingTolerance, str);

            buf[0] = data[10];  // defrost count
            buf[1] = data[9];
            u2 = BitConverter.ToUInt16(buf, 0);
            // Plain whole number with the unit text appended, no scaling.
            str = String.Format("{0}{1}", u2, Res2Str("count"));
            UpdateTextBlock(txtSetupDefrostCount, str);

            buf[0] = data[12];  // remain defrost time
            buf[1] = data[11];
            u2 = BitConverter.ToUInt16(buf, 0);
            str = String.Format("{0}{1}", u2, Res2Str("minute"));
            UpdateTextBlock(txtSetupDefrostTime, str);

            buf[0] = data[14];  // airblow delay
            buf[1] = data[13];
            u2 = BitConverter.ToUInt16(buf, 0);
            // Zero is the marker for "unused" rather than a 0-second delay. The setup dialog for
            // this field pairs value 0 with the same label.
            if (u2 == 0)  // unused)
                str = Res2Str("unused");
            else
                str = String.Format("{0}{1}", u2, Res2Str("sec"));
            UpdateTextBlock(txtSetupAirBlowDelay, str);

            buf[0] = data[16];  // cooling delay
            buf[1] = data[15];
            u2 = BitConverter.ToUInt16(buf, 0);
            if (u2 == 0)  // unused)
                str = Res2Str("unused");
            else
                str = String.Format("{0}{1}", u2, Res2Str("sec"));
            UpdateTextBlock(txtSetupCoolingDelay, str);

            buf[0] = data[18];  // return air low alarm value
            buf[1] = data[17];
            u2 = BitConverter.ToUInt16(buf, 0);
            // For an unsigned word, "<= 0" only matches zero, so 0 shows unused and 35 shows
            // "3.5℃".
            if (u2 <= 0) // unused
                str = Res2Str("unused");
            else
                str = String.Format("{0:F1}℃", u2 * 0.1);
            UpdateTextBlock(txtSetupLowTemper, str);

            buf[0] = data[20];  // return air high alarm value
            buf[1] = data[19];
            u2 = BitConverter.ToUInt16(buf, 0);
            if (u2 <= 0) // unused
                str = Res2Str("unused");
            else
                str = String.Format("{0:F1}℃", u2 * 0.1);
            UpdateTextBlock(txtSetupHiTemper, str);

            buf[0] = data[22];  // defrost type
            buf[1] = data[21];
            u2 = BitConverter.ToUInt16(buf, 0);
            // Values 0, 1 and 2 match the list built in btnSetupDefrostType_Click; anything else
            // shows a fixed, untranslated "Unknown".
            switch (u2)
            {
                case 0:
                    str = Res2Str("natural");
                    break;
                case 1:
                    str = Res2Str("heater");
                    break;
                case 2:
                    str = Res2Str("water_defrosting");
                    break;
                default:
                    str = "Unknown";
                    break;
            }
            UpdateTextBlock(txtSetupDefrostType, str);

            buf[0] = data[24];  // airblow method
            buf[1] = data[23];
            u2 = BitConverter.ToUInt16(buf, 0);
            // Only zero reads as manual; any nonzero value shows auto.
            UpdateTextBlock(txtSetupAirBlowType, (u2 == 0) ? Res2Str("manual") : Res2Str("auto"));

            buf[0] = data[26];  // pump down setting
            buf[1] = data[25];
            u2 = BitConverter.ToUInt16(buf, 0);
            // The pump-down word packs three ranges. Values of 60 and up are minutes counted from
            // 60, so 60 means 1 minute and 65 means 6 minutes. Values 1 to 59 are seconds, and 0
            // is the off case. btnSetupPumpDown_Click builds its list keys 60..119 for 1..60
            // minutes to match.
            if (u2 >= 60)
            {
                u2 = Convert.ToUInt16(u2 - 59);
                str = String.Format("{0}{1}", u2, Res2Str("minute"));
            }
            else if (u2 >= 1)
                str = String.Format("{0}{1}", u2, Res2Str("sec"));
            else  // 0
            {
                // For zero, the label depends on the low byte of the LP alarm word (data[30],
                // register 213): zero there shows unused, otherwise "LP". btnSetupPumpDown_Click
                // makes the same test on recent_data[13].
                if (data[30] == 0)
                    str = Res2Str("unused");
                else
                    str = "LP";
            }
            UpdateTextBlock(txtSetupPumpDown, str);

            buf[0] = data[28];  // return air temper calibration
            buf[1] = data[27];
            // Only the low byte is used, cast to a signed byte, so 0xF6 gives -10 and shows
            // "-1.0℃"; the bytes copied into buf are not read here.
            t1 = (SByte)(data[28]);
            str = String.Format("{0:F1}℃", t1 * 0.1);
            UpdateTextBlock(txtSetupInnerSensorTemperCal, str);

            buf[0] = data[30];  // lp alarm (LP)
            buf[1] = data[29];
            u2 = BitConverter.ToUInt16(buf, 0);
            // Same split as pump down, but without a special zero case: 0 to 59 are seconds (0
            // shows as 0 seconds), and 60 and above are minutes, with 60 shown as 1.
            if (u2 <= 59)
                str = String.Format("{0}{1}", u2, Res2Str("sec"));
            else
                str = String.Format("{0}{1}", (u2 - 59), Res2Str("minute"));
            UpdateTextBlock(txtSetupLP, str);

            buf[0] = data[32];  // pump delay
            buf[1] = data[31];
            u2 = BitConverter.ToUInt16(buf, 0);
            str = String.Format("{0}{1}", u2, Res2Str("sec"));
            UpdateTextBlock(txtSetupPumpDelay, str);

            buf[0] = data[34];  // fuzzy delay
            buf[1] = data[33];
            u2 = BitConverter.ToUInt16(buf, 0);
            // Zero means unused, as for the air-blow and cooling delays.
            if (u2 == 0)
                str = Res2Str("unused");
            else
                str = String.Format("{0}{1}", u2, Res2Str("sec"));
            UpdateTextBlock(txtSetupFuzzyDelay, str);

            buf[0] = data[36];  // after defrost usage
            buf[1] = data[35];
            u2 = BitConverter.ToUInt16(buf, 0);
            // Any nonzero value counts as used. It opens the two panel rows and shows the two
            // buttons that edit the defrost-ending temperature and its sensor calibration; zero
            // collapses and hides them.
            UpdateTextBlock(txtSetupDefrostEndingRun, (u2 == 0 ? Res2Str("unused") : Res2Str("used")));
            if (u2 > 0)
            {
                ShowMainValuePanel(true);
                ShowControl(btnSetupDefrostSensorTemperCal, true);
                ShowControl(btnSetupDefrostEndingTemper, true);
            }
            else
            {
                ShowMainValuePanel(false);
                ShowControl(btnSetupDefrostSensorTemperCal, false);
                ShowControl(btnSetupDefrostEndingTemper, false);
            }

            buf[0] = data[38];  // after defrost ending temper
            buf[1] = data[37];
            // Signed tenths, like the set temperature, written to both the setup row and the
            // main-value display.
            i2 = BitConverter.ToInt16(buf, 0);
            str = String.Format("{0:F1}℃", i2 * 0.1);
            UpdateTextBlock(txtSetupDefrostEndingTemper, str);
            UpdateTextBlock(setupDefrostEndingTemper, str);

            buf[0] = data[40];  // after defrost temperature calibration -9.9℃~ 9.9℃
            buf[1] = data[39];
            // Low byte only, read as signed, the same way as the return air calibration.
            t1 = (SByte)(data[40]);
            str = String.Format("{0:F1}℃", t1 * 0.1);
            UpdateTextBlock(txtSetupDefrostSensorTemperCal, str);

            // Both buttons read the low byte of the run-status word (register 219). The power and
            // defrost images write that same word when clicked.
            SetImagePowerButton(imgPower, data[42], 1);
            SetImageDefrostButton(imgDefrost, data[42], 2);

            // Bits of data[42]: 0x02 defrost, 0x04 fan, 0x08 solenoid, 0x10 and 0x20 the two
            // compressors, 0x40 DH, 0x80 defrost water pump. The heater bit 0x01 is in the high
            // byte, data[41].
            SetLEDForSystem(data[42], 0x02, imgSystemDefrost);
            SetLEDForSystem(data[42], 0x04, imgSystemFan);
            SetLEDForSystem(data[42], 0x08, imgSystemSol);
            SetLEDForSystem(data[42], 0x10, imgSystemComp1);
            SetLEDForSystem(data[42], 0x20, imgSystemComp2);
            SetLEDForSystem(data[42], 0x40, imgSystemDH);
            SetLEDForSystem(data[42], 0x80, imgSystemDefrostWaterPump);
            SetLEDForSystem(data[41], 0x01, imgSystemHeater1);
            // Combines bit 0x20 of the low bytes of registers 224 (data[52]) and 227 (data[58])
            // into one indicator.
            SetLEDForRemoteStop4(data[52], 0x20, data[58], 0x20, imgSystemRemoteStop);

            // While defrost bit 0x02 is set, the animation follows the low byte of the defrost
            // type word (data[22], register 209): 1 runs "DH" and 2 runs "Defrost". Natural
            // defrost (0) or any other value stops both, as does defrost being off.
            if ((data[42] & 0x02) > 0) // Defrosting ON
            {
                if (data[22] == 1) // Heat Defrosting
                    UpdateAnimation(ani, "DH", true);
                else if (data[22] == 2) // Water Defrosting
                    UpdateAnimation(ani, "Defrost", true);
                else
                {
                    UpdateAnimation(ani, "DH", false);
                    UpdateAnimation(ani, "Defrost", false);
                }
            }
            else
            {
                UpdateAnimation(ani, "DH", false);
                UpdateAnimation(ani, "Defrost", false);
            }

            // The fan bit drives the evaporator animation.
            if ((data[42] & 0x04) > 0) // Fan ON
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            if ((data[42] & 0x08) > 0) // SOL ON
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);

            // Either compressor bit is enough to animate the compressor and condensor together.
            if ((data[42] & 0x10) > 0 || (data[42] & 0x20) > 0) // Comp ON
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }

            // The pipe animates whenever the solenoid or either compressor is on.
            if ((data[42] & 0x08) > 0 || (data[42] & 0x10) > 0 || (data[42] & 0x20) > 0)
                UpdateAnimation(ani, "Pipe", true);
            else
                UpdateAnimation(ani, "Pipe", false);

            // Alarm Display
            SetLEDForWarning(data[44], 0x01, imgWarnTemperSensor);     //return air temperature sensor error
            SetLEDForWarning(data[44], 0x02, imgWarnFan);              //fan
            SetLEDForWarning(data[44], 0x04, imgWarnComp);             //compressor
            SetLEDForWarning(data[44], 0x08, imgWarnReverse);          //rp(off)/op(on)
            SetLEDForWarning(data[44], 0x10, imgWarnDefrostWaterPump); //defrost water pump
            SetLEDForWarning(data[44], 0x20, imgWarnLP);               //low pressure
            SetLEDForWarning(data[44], 0x40, imgWarnLowTemper);        //low temperature
            SetLEDForWarning(data[44], 0x80, imgWarnHiTemper);         //high temperature

            // These four alarms come from bits 0x01-0x08 of the high byte (data[43]) of register
            // 220; its low byte (data[44]) feeds the eight alarm LEDs above.
            SetLEDForWarning(data[43], 0x01, imgWarnDefrostSensor);    //defrosting sensor
            SetLEDForWarning(data[43], 0x02, imgWarnLPUnstabled);      //low pressure unstabled
            SetLEDForWarning(data[43], 0x04, imgWarnHP);               //HP
            SetLEDForWarning(data[43], 0x08, imgWarnINT);              //INT(off)/defrost(on)

            buf[0] = data[46];  // return air temper
            buf[1] = data[45];
            i2 = BitConverter.ToInt16(buf, 0);
            // currentTempVal only carries the value into the format call and is overwritten by the
            // defrost sensor reading below.
            currentTempVal = i2 * 0.1;
            str = String.Format("{0:F1}℃", currentTempVal);
            UpdateTextBlock(curTemper, str);

            buf[0] = data[48];  // defrosting sensor temper
            buf[1] = data[47];
            i2 = BitConverter.ToInt16(buf, 0);
            currentTempVal = i2 * 0.1;
            str = String.Format("{0:F1}℃", currentTempVal);
            UpdateTextBlock(curDefrostSensorTemper, str);

            buf[0] = data[50];  // comp alarm delay
            buf[1] = data[49];
            u2 = BitConverter.ToUInt16(buf, 0);
            // Zero means unused, matching the zero marker passed by btnSetupComp_Click.
            if (u2 == 0)
                str = Res2Str("unused");
            else
                str = String.Format("{0}{1}", u2, Res2Str("sec"));
            UpdateTextBlock(txtSetupComp, str);

            // v is reused: first its first two entries hold the defrost countdown, then all six
            // hold the controller's clock.
            UInt16[] v = new UInt16[6];
            buf[0] = data[54];  // hours until defrost
            buf[1] = data[53];
            v[0] = BitConverter.ToUInt16(buf, 0);
            buf[0] = data[56];  // minutes until defrost
            buf[1] = data[55];
            v[1] = BitConverter.ToUInt16(buf, 0);


            // Minutes are zero-padded to two digits, so 2 hours 5 minutes shows as "2", the hours
            // text, "05", then the minute text. When defrost bit 0x02 is set, the defrosting label
            // replaces the countdown.
            str = "{0} : {1}{2}{3:D2}{4}";
            str = String.Format(str, Res2Str("remain_time_start_to_defrost"), v[0], Res2Str("hours"), v[1], Res2Str("minute"));
            if ((data[42] & 0x02) > 0) // Defrosting ON
            {
                str = Res2Str("defrosting");
            }
            UpdateTextBlock(txtDefrostStatus, str);

            buf[0] = data[60];  // current year
            buf[1] = data[59];
            u2 = BitConverter.ToUInt16(buf, 0);
            // The year is stored as an offset from 2000. Convert.ToUInt16 throws OverflowException
            // if the sum exceeds 65535.
            v[0] = Convert.ToUInt16(u2 + 2000);
            buf[0] = data[62];  // current month
            buf[1] = data[61];
            u2 = BitConverter.ToUInt16(buf, 0);
            v[1] = u2;
            buf[0] = data[64];  // current day
            buf[1] = data[63];
            u2 = BitConverter.ToUInt16(buf, 0);
            v[2] = u2;
            buf[0] = data[66];  // current hour
            buf[1] = data[65];
            u2 = BitConverter.ToUInt16(buf, 0);
            v[3] = u2;
            buf[0] = data[68];  // current minute
            buf[1] = data[67];
            u2 = BitConverter.ToUInt16(buf, 0);
            v[4] = u2;
            buf[0] = data[70];  // current second
            buf[1] = data[69];
            u2 = BitConverter.ToUInt16(buf, 0);
            v[5] = u2;

            if (defrostScheduleWnd != null)
            {
                // Passes only the low bytes of the hour and minute words (registers 231 and 232).
                defrostScheduleWnd.scheduleChart.SetCurrentTime(data[66], data[68]);
                // The schedule bytes are located through CalAddress rather than a fixed offset.
                // Step n (1..15) takes bytes t+2(n−1) and t+2(n−1)+1 in stream order, high byte
                // then low. This matches the hour-high, minute-low word that
                // SetDefrostTimeForDWController writes to register 248+n. Every step also gets the
                // low byte of the defrost-time word (data[12], register 204).
                Int32 t = CalAddress.mGetConverterAddressPos(249);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, data[t], data[t + 1], (UInt16)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, data[t + 2], data[t + 3], (UInt16)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, data[t + 4], data[t + 5], (UInt16)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, data[t + 6], data[t + 7], (UInt16)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, data[t + 8], data[t + 9], (UInt16)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, data[t + 10], data[t + 11], (UInt16)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, data[t + 12], data[t + 13], (UInt16)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, data[t + 14], data[t + 15], (UInt16)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, data[t + 16], data[t + 17], (UInt16)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(10, data[t + 18], data[t + 19], (UInt16)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(11, data[t + 20], data[t + 21], (UInt16)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(12, data[t + 22], data[t + 23], (UInt16)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(13, data[t + 24], data[t + 25], (UInt16)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(14, data[t + 26], data[t + 27], (UInt16)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(15, data[t + 28], data[t + 29], (UInt16)data[12]);
            }

            // Builds the clock text as four-digit year and two-digit month, day, hour, minute and
            // second from v.
            str = String.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}",
                                v[0], v[1], v[2], v[3], v[4], v[5]);

            // a01 output select
            buf[0] = data[90];
            buf[1] = data[89];
            // Only values 0 to 3 update the text; any other value leaves the previous text in
            // place. The labels match the list in btnSetupA01Output_Click.
            u2 = BitConverter.ToUInt16(buf, 0);
            if (u2 == 0)
                UpdateTextBlock(txtSetupA01Output, Res2Str("cooling_prop"));
            else if (u2 == 1)
                UpdateTextBlock(txtSetupA01Output, Res2Str("heating_prop"));
            else if (u2 == 2)
                UpdateTextBlock(txtSetupA01Output, Res2Str("control_temper_record"));
            else if (u2 == 3)
                UpdateTextBlock(txtSetupA01Output, Res2Str("defrost_temper_record"));

            // a02 output select
            buf[0] = data[92];
            buf[1] = data[91];
            u2 = BitConverter.ToUInt16(buf, 0);
            if (u2 == 0)
                UpdateTextBlock(txtSetupA02Output, Res2Str("cooling_prop"));
            else if (u2 == 1)
                UpdateTextBlock(txtSetupA02Output, Res2Str("heating_prop"));
            else if (u2 == 2)
                UpdateTextBlock(txtSetupA02Output, Res2Str("control_temper_record"));
            else if (u2 == 3)
                UpdateTextBlock(txtSetupA02Output, Res2Str("defrost_temper_record"));

            // record temper lower
            buf[0] = data[94];
            buf[1] = data[93];
            // Whole degrees, signed, with no ×0.1 scaling, matching the scale 1 that the
            // record-limit setup handlers pass.
            i2 = BitConverter.ToInt16(buf, 0);
            str = String.Format("{0}℃", i2);
            UpdateTextBlock(txtSetupTemperRecordLower, str);

            // record Temper Upper
            buf[0] = data[96];
            buf[1] = data[95];
            i2 = BitConverter.ToInt16(buf, 0);
            str = String.Format("{0}℃", i2);
            UpdateTextBlock(txtSetupTemperRecordUpper, str);

            // DI5 select
            u2 = CalAddress.mGetConverterAddrToUInt16(data, 247);
            if (u2 == 0)
            {
                UpdateTextBlock(txtSetupDI5, Res2Str("rp"));
                UpdateTextBlock(txtWarnReverse, Res2Str("alarm_rp"));
            }
            else if (u2 == 1)
            {
                UpdateTextBlock(txtSetupDI5, "OP");
                UpdateTextBlock(txtWarnReverse, Res2Str("op_alarm"));
            }
            else
            {
                UpdateTextBlock(txtSetupDI5, "unknown");
                UpdateTextBlock(txtWarnReverse, "unknown");
            }

            // DI8 select
            u2 = CalAddress.mGetConverterAddrToUInt16(data, 248);
            if (u2 == 0)
            {
                UpdateTextBlock(txtSetupDI8, "INT");
                UpdateTextBlock(txtWarnINT, Res2Str("int_alarm"));
            }
            else if (u2 == 1)
            {
                UpdateTextBlock(txtSetupDI8, Res2Str("defrost"));
                UpdateTextBlock(txtWarnINT, Res2Str("defrost_alarm"));
            }
            else
            {
                UpdateTextBlock(txtSetupDI8, "unknown");
                UpdateTextBlock(txtWarnINT, "unknown");
            }
        }

        private delegate void ResizeMainValuePanelDelegate(Boolean bShow);

        /// <summary>
        /// Collapses or restores the two grid rows from whichever thread UpdateUI runs on.
        /// CheckAccess chooses a direct call on the owning thread or an asynchronous BeginInvoke,
        /// so off that thread the height can change after UpdateUI has returned.
        /// </summary>
        private void ShowMainValuePanel(Boolean bShow)
        {
            if (DefrostEndingSetupTemper.CheckAccess())
                ShowDefrostEndingSetupTemperCall(bShow);
            else
                DefrostEndingSetupTemper.Dispatcher.BeginInvoke(new ShowDefrostEndingSetupTemperDelegate(ShowDefrostEndingSetupTemperCall), bShow);

            if (DefrostSensorTemper.CheckAccess())
                ShowDefrostSensorTemperCall(bShow);
            else
                DefrostSensorTemper.Dispatcher.BeginInvoke(new ShowDefrostSensorTemperDelegate(ShowDefrostSensorTemperCall), bShow);
        }

        private delegate void ShowDefrostEndingSetupTemperDelegate(Boolean bShow);
        /// <summary>
        /// A height of 0 hides the row while keeping its contents in the grid; 45 restores it.
        /// </summary>
        private void ShowDefrostEndingSetupTemperCall(Boolean bShow)
        {
            if (bShow)
                DefrostEndingSetupTemper.Height = new GridLength(45);
            else
                DefrostEndingSetupTemper.Height = new GridLength(0);
        }

        private delegate void ShowDefrostSensorTemperDelegate(Boolean bShow);
        private void ShowDefrostSensorTemperCall(Boolean bShow)
        {
            if (bShow)
                DefrostSensorTemper.Height = new GridLength(45);
            else
                DefrostSensorTemper.Height = new GridLength(0);
        }

        /// <summary>
        /// The setup handlers share one argument pattern: label, current display text, unit,
        /// register address, scale, range text and numeric limits. Scale 10 is passed for fields
        /// UpdateUI shows in tenths, and scale 1 for whole-number fields.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            String range;

            range = String.Format("{0}:-45.0~150.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, range, -45.0, 150.0);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            String range;

            range = String.Format("{0}:0.1~9.9℃", Res2Str("range"));
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 201, 10, range, 0.1, 9.9);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            String range;

            range = String.Format("{0}:0~9.9℃", Res2Str("range"));
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 202, 10, range, 0, 9.9);
        }

        private void btnSetupDefrostCount_Click(object sender, RoutedEventArgs e)
        {
            String range;

            range = String.Format("{0}:0~15{1}", Res2Str("range"), Res2Str("count"));
            SetupControllerValue(Res2Str("defrost_times"), txtSetupDefrostCount.Text, Res2Str("count"), 203, 1, range, 0, 15);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            String range;

            range = String.Format("{0}:1~59{1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 204, 1, range, 1, 59);
        }

        private void btnSetupAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            String range;

            range = String.Format("{0}:1~999{1}", Res2Str("range"), Res2Str("sec"));
            // Value 0 is paired with the unused label. The last argument tells whether the
            // controller's current raw value (recent_data[5], register 205) is zero, and the range
            // 1..999 covers the nonzero values.
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay"), txtSetupAirBlowDelay.Text, Res2Str("sec"), 205, 1, range, 1, 999, false, 0,
                Res2Str("unused"), controller.recent_data[5] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            String range;

            range = String.Format("{0}:1~999{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 206, 1, range, 1, 999, false, 0,
                Res2Str("unused"), controller.recent_data[6] == 0);
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            String range;

            range = String.Format("{0}:0.1~120.0℃", Res2Str("range"));
            // Temperature alarm thresholds use scale 10 and the same zero-means-unused pairing as
            // the delays, but pass true where the delays pass false.
            SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"), txtSetupLowTemper.Text, "℃", 207, 10, range, 0.1, 120.0, true, 0,
                Res2Str("unused"), controller.recent_data[7] == 0);
        }

        private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
        {
            String range;

            range = String.Format("{0}:2.0~120.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), txtSetupHiTemper.Text, "℃", 208, 10, range, 0.1, 120.0, true, 0,
                Res2Str("unused"), controller.recent_data[8] == 0);
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("natural"));
            items.Add(1, Res2Str("heater"));
            items.Add(2, Res2Str("water_defrosting"));
            // List dialogs get the current raw value from recent_data at (register − 200), with
            // item keys matching the values UpdateUI decodes.
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[9], 209, true, items);
        }

        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[10], 210, true, items);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            int t0;

            // The label for key 0 follows the LP alarm setting (recent_data[13], register 213), as
            // in UpdateUI. Keys 60..119 carry 1..60 minutes, and the numeric entry 1..59 covers
            // seconds, so one dialog edits all three ranges of the word.
            if (controller.recent_data[13] == 0)
                items.Add(0, Res2Str("unused"));
            else
                items.Add(0, "LP");
            for (t0 = 0; t0 < 60; t0++)
                items.Add((t0 + 60), String.Format("{0}{1}", (t0 + 1), Res2Str("minute")));
            String range = String.Format("{0}:1~59{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_MultiMatchedValue(
                Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 211, 1, range, 1, 59, true, items, controller.recent_data[11]);
        }

        private void btnSetupInnerSensorTemperCal_Click(object sender, RoutedEventArgs e)
        {
            String range;

            range = String.Format("{0}:-5.0~5.0℃", Res2Str("range"));
            // Range -5.0..5.0 ℃ at scale 10; UpdateUI reads this field back from its low byte
            // only, as a signed value.
            ParameterSetupControllerValue(Res2Str("sensor_dev"), txtSetupInnerSensorTemperCal.Text, "℃", 212, 10, range, -5.0, 5.0);
        }

        private void btnSetupLP_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            int t0;

            items.Add(0, Res2Str("unused"));
            // Unlike pump down, key 0 here always carries the unused label; the minute keys use
            // the same 60-based offset.
            for (t0 = 0; t0 < 60; t0++)
                items.Add(t0 + 60, String.Format("{0}{1}", (t0 + 1), Res2Str("minute")));
            String range = String.Format("{0}:1~59{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_MultiMatchedValue(Res2Str("lp_alarm"), txtSetupLP.Text, Res2Str("sec"), 213, 1, range, 1, 59, true, items, controller.recent_data[13]);
        }

        private void btnSetupPumpDelay_Click(object sender, RoutedEventArgs e)
        {
            String range;

            range = String.Format("{0}:1~999{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue(Res2Str("pump_delay"), txtSetupPumpDelay.Text, Res2Str("sec"), 214, 1, range, 1, 999);
        }

        private void btnSetupFuzzyDelay_Click(object sender, RoutedEventArgs e)
        {
            String range;

            range = String.Format("{0}:1~999{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("fuzzy_delay"), txtSetupFuzzyDelay.Text, Res2Str("sec"), 215, 1, range, 1, 999, false, 0,
                Res2Str("unused"), controller.recent_data[15] == 0);
        }

        private void btnSetupDefrostEndingRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // The value written here decides, on the next UpdateUI, whether the defrost-ending
            // rows and buttons are shown.
            SetupControllerListValue(Res2Str("defrost_fin_run"), controller.recent_data[16], 216, true, items);
        }

        private void btnSetupDefrostEndingTemper_Click(object sender, RoutedEventArgs e)
        {
            String range;

            range = String.Format("{0}:-45.0~150.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("defrost_end_temper"), txtSetupDefrostEndingTemper.Text, "℃", 217, 10, range, -45.0, 150.0);
        }

        private void btnSetupDefrostSensorTemperCal_Click(object sender, RoutedEventArgs e)
        {
            String range;

            range = String.Format("{0}:-9.9~9.9℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("defrost_temper_cal"), txtSetupDefrostSensorTemperCal.Text, "℃", 218, 10, range, -9.9, 9.9);
        }

        private void btnSetupComp_Click(object sender, RoutedEventArgs e)
        {
            String range;
            range = String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Register 223 pairs with recent_data[23]. The range is 1..250 seconds, with 0 offered
            // as unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_comp"), txtSetupComp.Text, Res2Str("sec"), 223, 1, range, 1, 250, true, 0,
                Res2Str("unused"), controller.recent_data[23] == 0);
        }

        private void btnSetupA01Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling_prop"));
            items.Add(1, Res2Str("heating_prop"));
            items.Add(2, Res2Str("control_temper_record"));
            items.Add(3, Res2Str("defrost_temper_record"));
            SetupControllerListValue(Res2Str("ao1_output"), controller.recent_data[43], 243, true, items);
        }

        private void btnSetupA02Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling_prop"));
            items.Add(1, Res2Str("heating_prop"));
            items.Add(2, Res2Str("control_temper_record"));
            items.Add(3, Res2Str("defrost_temper_record"));
            SetupControllerListValue(Res2Str("ao2_output"), controller.recent_data[44], 244, true, items);
        }

        private void btnSetupTemperRecordLower_Click(object sender, RoutedEventArgs e)
        {
            String range;

            range = String.Format("{0}:-45~150℃", Res2Str("range"));
            // Scale 1 and whole-degree limits, matching UpdateUI's unscaled display of this field.
            ParameterSetupControllerValue(Res2Str("record_temper_lower_limit"), txtSetupTemperRecordLower.Text, "℃", 245, 1, range, -45,
                150);
        }

        private void btnSetupTemperRecordUpper_Click(object sender, RoutedEventArgs e)
        {
            String range;

            range = String.Format("{0}:-45~150℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("record_temper_upper_limit"), txtSetupTemperRecordUpper.Text, "℃", 246, 1, range, -45,
                150);
        }

        private void btnSetupDI5_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("rp"));
            items.Add(1, "OP");
            // Register 247 is the same number UpdateUI passes to CalAddress for DI5; the dialog
            // title is the literal "DI5".
            SetupControllerListValue("DI5", controller.recent_data[47], 247, true, items);
        }

        private void btnSetupDI8_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "INT");
            items.Add(1, Res2Str("defrost"));
            SetupControllerListValue("DI8", controller.recent_data[48], 248, true, items);
        }

        /// <summary>
        /// Creates a new window on each click and ties its chart to this controller's converter ID,
        /// controller ID and name. It subscribes ChangeDefrostTime so edits in the chart reach the
        /// controller. ShowDialog blocks until the window closes, and the field is then cleared so
        /// UpdateUI stops feeding the closed chart.
        /// </summary>
        private void imgSetupDefrostSchedule_MouseUp(object sender, MouseButtonEventArgs e)
        {
            defrostScheduleWnd = new ScheduleChart15stepWnd();
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new ScheduleChartControl15step.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            defrostScheduleWnd.ShowDialog();
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Unpacks the buffer sent by the chart, which needs at least 7 bytes. Bytes 0-1 are the
        /// converter ID, read in host byte order by BitConverter. They are followed by one byte
        /// each for controller ID, equipment number, schedule step, hour and minute.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            UInt16 converter_id = 0;
            Byte controller_id = 0;
            Byte eqpNo = 0;
            Byte count = 0;
            Byte hour = 0;
            Byte minute = 0;

            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];
            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
        }

        /// <summary>
        /// Maps schedule step 1..15 to registers 249..263, so step 3 goes to 251. It packs the time
        /// as hour in the high byte and minute in the low byte: on a little-endian host, 6:30
        /// becomes 6×256+30 = 1566. Does nothing when no controller is set, and logs any exception
        /// instead of letting it reach the chart's event.
        /// </summary>
        public void SetDefrostTimeForDWController(UInt16 converter_id, Byte controller_id, Byte eqpNo, Byte count, Byte hour, Byte minute)
        {
            try
            {
                if (controller != null)
                {
                    UInt16 addr = 0;

                    switch (count)
                    {
                        case 1:
                            addr = 249;
                            break;
                        case 2:
                            addr = 250;
                            break;
                        case 3:
                            addr = 251;
                            break;
                        case 4:
                            addr = 252;
                            break;
                        case 5:
                            addr = 253;
                            break;
                        case 6:
                            addr = 254;
                            break;
                        case 7:
                            addr = 255;
                            break;
                        case 8:
                            addr = 256;
                            break;
                        case 9:
                            addr = 257;
                            break;
                        case 10:
                            addr = 258;
                            break;
                        case 11:
                            addr = 259;
                            break;
                        case 12:
                            addr = 260;
                            break;
                        case 13:
                            addr = 261;
                            break;
                        case 14:
                            addr = 262;
                            break;
                        case 15:
                            addr = 263;
                            break;
                    }

                    // On a little-endian host, buf[1] becomes the high byte in
                    // BitConverter.ToUInt16, so the hour lands in the upper 8 bits.
                    Byte[] buf = new Byte[2];
                    buf[1] = hour;
                    buf[0] = minute;

                    UInt16 setValue = BitConverter.ToUInt16(buf, 0);
                    // The resource text is used as a format string that takes step, hour and
                    // minute in that order.
                    String msg = String.Format(Res2Str("change_defrost_time"), count, hour, minute);
                    SetValueForController(addr, setValue, msg);
                }
            }
            catch (Exception ex)
            {
                Logging.PrintLog("DV_UCDWDDC201V310::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                // Sends the current raw status word (recent_data[19], register 219) with 1. The
                // defrost image sends the same word with 0x02; these are the values UpdateUI
                // passes with data[42] to set the two images.
                SetupChangePowerValue(219, (ushort)controller.recent_data[19], 1);
            }
        }

        private void imgDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                SetupChangeDefrostValue(219, (ushort)controller.recent_data[19], 0x02);
            }
        }

        /// <summary>
        /// Stops the animation and clears every status and alarm LED by passing a zero byte and
        /// zero mask to SetLEDForSystem, including the alarm LEDs. Then it empties the main
        /// displays and the setup texts listed below.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgDefrost, 0, 0);
            SetLEDForSystem(0, 0, imgSystemDefrost);
            SetLEDForSystem(0, 0, imgSystemFan);
            SetLEDForSystem(0, 0, imgSystemSol);
            SetLEDForSystem(0, 0, imgSystemComp1);
            SetLEDForSystem(0, 0, imgSystemComp2);
            SetLEDForSystem(0, 0, imgSystemDH);
            SetLEDForSystem(0, 0, imgSystemDefrostWaterPump);
            SetLEDForSystem(0, 0, imgSystemHeater1);
            SetLEDForSystem(0, 0, imgSystemRemoteStop);

            SetLEDForSystem(0, 0, imgWarnTemperSensor);
            SetLEDForSystem(0, 0, imgWarnFan);
            SetLEDForSystem(0, 0, imgWarnComp);
            SetLEDForSystem(0, 0, imgWarnReverse);
            SetLEDForSystem(0, 0, imgWarnDefrostWaterPump);
            SetLEDForSystem(0, 0, imgWarnLP);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnHiTemper);
            SetLEDForSystem(0, 0, imgWarnDefrostSensor);
            SetLEDForSystem(0, 0, imgWarnLPUnstabled);
            SetLEDForSystem(0, 0, imgWarnHP);
            SetLEDForSystem(0, 0, imgWarnINT);

            UpdateTextBlock(txtDefrostStatus, "");
            UpdateTextBlock(setupTemper, "");
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(setupDefrostEndingTemper, "");
            UpdateTextBlock(curDefrostSensorTemper, "");

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            UpdateTextBlock(txtSetupDefrostCount, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupAirBlowDelay, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupLowTemper, "");
            UpdateTextBlock(txtSetupHiTemper, "");
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupAirBlowType, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupInnerSensorTemperCal, "");
            UpdateTextBlock(txtSetupLP, "");
            UpdateTextBlock(txtSetupPumpDelay, "");
            UpdateTextBlock(txtSetupFuzzyDelay, "");
            UpdateTextBlock(txtSetupDefrostEndingRun, "");
            UpdateTextBlock(txtSetupDefrostEndingTemper, "");
            UpdateTextBlock(txtSetupDefrostSensorTemperCal, "");
        }
    }
}
