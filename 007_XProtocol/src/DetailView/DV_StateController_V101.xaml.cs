/*
 * Shows the live state and settings of a ten-channel controller in a WPF detail panel and sends
 * setting changes back to it. UpdateUI decodes each raw byte frame through CalAddress into channel
 * names, output states, temperature, humidity, warning LEDs and per-channel settings. The click
 * handlers read the last values in controller.recent_data, indexed as address minus 200, and pass
 * an address to the base-class setup helpers. Channel names come from the controller's "STATE"
 * dictionary and are copied into doNames on each non-empty frame, so the handlers use whatever
 * names the last frame left there. Schedule edits open a modal dialog and are written back on a
 * worker thread, with half-second pauses between writes.
 */
using Common;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Generic;
using System.Windows.Threading;
using Util;
using System.Threading;
using System.Linq;
using XProtocol.SetupWindows.DOControl;
using XProtocol.SetupWindows.DOControl.Models;
using XProtocol.SetupWindows.DOControl.ViewModels;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_StateController_V101.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_StateController_V101 : BaseDetailView, IDetailView
    {
        /// <summary>
        /// Schedule dialog opened by imgSetupSchedule_MouseUp. It is set only while ShowDialog is
        /// blocking, and schedule_OnModifySchedule passes it as the owner of the wait window.
        /// </summary>
        SetupWnd_DOSchedule doScheduleWnd = null;
        /// <summary>
        /// Display names of the ten channels, with index 0 for channel 1. UpdateUI refills the
        /// array from names on each non-empty frame. Before that every entry is null, and string
        /// concatenation and string.Format in the click handlers render null as empty text.
        /// </summary>
        string[] doNames = new string[10];
        /// <summary>
        /// Name map taken from the controller's "STATE" entry. UpdateUI uses only the values of its
        /// first ten entries, in enumeration order, and never looks at the keys.
        /// </summary>
        Dictionary<string, string> names = null;


        /// <summary>
        /// Builds only the visual tree. controller, names and the OnChangeOutSign subscription are
        /// set up only by the two-argument constructor.
        /// </summary>
        public DV_StateController_V101()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Binds the view to one controller, takes its channel-name map, writes the given name into
        /// the header and starts listening for clicks on the sign board.
        /// </summary>
        public DV_StateController_V101(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            controller = ctrl;
            // The cast needs the "STATE" entry to be a Dictionary<string, string>. Any other type
            // throws InvalidCastException here, when the view is built, rather than on the first
            // frame.
            names = (Dictionary<string, string>)((controller.additional_List)["STATE"]);

            UpdateTextBlock(txtDetailController, controllerName);
            // Clicks on an output of the animated sign board reach ani_OnChangeOutSign, which may
            // start a change to that output's bit at address 309.
            ani.OnChangeOutSign += new Facilities.OutSignBoard10.ChangeOutSignEventHandler(ani_OnChangeOutSign);
        }

        /// <summary>
        /// Turns a click on output 1–10 of the sign board into a bit setup request for address 309,
        /// labelled with the output's current name.
        /// </summary>
        void ani_OnChangeOutSign(object sender, Facilities.ChangeOutSignEventArgs e)
        {
            // Acts only while the value for address 311 (recent_data index 111) is 0, the mode
            // that UpdateUI labels 수동모드. In any other mode a click on the board does nothing.
            if (controller.recent_data[111] == 0)
            {
                int num = 0;
                string doName = string.Empty;

                // Maps the 1-based output number to a one-bit mask, 1 << (Number - 1). Output 5
                // gives 0x10 and output 10 gives 0x200. A number outside 1–10 leaves num at 0 and
                // doName empty.
                switch (e.Number)
                {
                    case 1:
                        num = 0x01;
                        doName = doNames[0];
                        break;
                    case 2:
                        num = 0x02;
                        doName = doNames[1];
                        break;
                    case 3:
                        num = 0x04;
                        doName = doNames[2];
                        break;
                    case 4:
                        num = 0x08;
                        doName = doNames[3];
                        break;
                    case 5:
                        num = 0x10;
                        doName = doNames[4];
                        break;
                    case 6:
                        num = 0x20;
                        doName = doNames[5];
                        break;
                    case 7:
                        num = 0x40;
                        doName = doNames[6];
                        break;
                    case 8:
                        num = 0x80;
                        doName = doNames[7];
                        break;
                    // The ninth and tenth outputs take masks 0x100 and 0x200, which lie above the
                    // low eight bits used by outputs 1–8.
                    case 9:
                        num = 0x100;
                        doName = doNames[8];
                        break;
                    case 10:
                        num = 0x200;
                        doName = doNames[9];
                        break;
                }

                // Bit 0 of IsOn is the bit UpdateUI took from the address-207 byte. The flag
                // passed is its inverse, true when that bit is clear, in the same way the settings
                // handlers below pass the negation of the bit they read from recent_data.
                SetupBitControl(doName + " 수동모드 사용", 309, num, ((e.IsOn & 1) <= 0), "ON", "OFF", false);
            }
        }

        /// <summary>
        /// Has the same signature as UpdateOutSignDisplayCall, so the call can be queued on the
        /// sign board's dispatcher with all twenty arguments.
        /// </summary>
        private delegate void UpdateOutSign(string out1Name, string out2Name, string out3Name, string out4Name, string out5Name, string out6Name, string out7Name, string out8Name, string out9Name, string out10Name
            , int bOut1, int bOut2, int bOut3, int bOut4, int bOut5, int bOut6, int bOut7, int bOut8, int bOut9, int bOut10);

        private void UpdateOutSignDisplay(string out1Name, string out2Name, string out3Name, string out4Name, string out5Name, string out6Name, string out7Name, string out8Name,string out9Name,string out10Name
            , int bOut1, int bOut2, int bOut3, int bOut4, int bOut5, int bOut6, int bOut7, int bOut8, int bOut9, int bOut10)
        {
            // CheckAccess is true only on the thread that owns ani. From any other thread the
            // update is queued with BeginInvoke, and this method returns before the board has
            // changed.
            if (ani.CheckAccess())
                UpdateOutSignDisplayCall(out1Name, out2Name, out3Name, out4Name, out5Name, out6Name, out7Name, out8Name, out9Name, out10Name
                    , bOut1, bOut2, bOut3, bOut4, bOut5, bOut6, bOut7, bOut8, bOut9, bOut10);
            else
                ani.Dispatcher.BeginInvoke(new UpdateOutSign(UpdateOutSignDisplayCall), out1Name, out2Name, out3Name, out4Name, out5Name, out6Name, out7Name, out8Name, out9Name, out10Name
                    , bOut1, bOut2, bOut3, bOut4, bOut5, bOut6, bOut7, bOut8, bOut9, bOut10);
        }

        /// <summary>
        /// Copies the ten names and ten state values onto the sign board's properties. It must run
        /// on ani's dispatcher thread, which UpdateOutSignDisplay ensures.
        /// </summary>
        private void UpdateOutSignDisplayCall(string out1Name, string out2Name, string out3Name, string out4Name, string out5Name, string out6Name, string out7Name, string out8Name, string out9Name, string out10Name
            , int bOut1, int bOut2, int bOut3, int bOut4, int bOut5, int bOut6, int bOut7, int bOut8, int bOut9, int bOut10)
        {
            ani.Out1Name = out1Name;
            ani.Out2Name = out2Name;
            ani.Out3Name = out3Name;
            ani.Out4Name = out4Name;
            ani.Out5Name = out5Name;
            ani.Out6Name = out6Name;
            ani.Out7Name = out7Name;
            ani.Out8Name = out8Name;
            ani.Out9Name = out9Name;
            ani.Out10Name = out10Name;
            ani.IsOut1 = bOut1;
            ani.IsOut2 = bOut2;
            ani.IsOut3 = bOut3;
            ani.IsOut4 = bOut4;
            ani.IsOut5 = bOut5;
            ani.IsOut6 = bOut6;
            ani.IsOut7 = bOut7;
            ani.IsOut8 = bOut8;
            ani.IsOut9 = bOut9;
            ani.IsOut10 = bOut10;
        }

        /// <summary>
        /// Decodes one raw frame and refreshes every live value and setting on the panel. Values
        /// are fetched by address through CalAddress: whole 16-bit words where a number is shown,
        /// and single bytes at offsets from mGetConverterAddressPos where individual bits are
        /// needed. The sign board is updated through UpdateOutSignDisplay, which marshals to ani's
        /// dispatcher when needed.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame leaves the panel, including doNames, exactly as it was.
            if (data == null) return;
            if (data.Length == 0) return;

            // ElementAt needs names to hold at least ten entries. It takes the values in the
            // dictionary's enumeration order, so channel i gets the value of the i-th entry
            // whatever its key.
            for (int i = 0; i < 10; i++)
            {
                doNames[i] = names.ElementAt(i).Value;
            }

            // The same ten names are copied into each per-channel section of the panel: the
            // warning rows, the N.O./N.C. rows, warning recovery, sensing time and the hour
            // counters. The output-type rows get them near the end of this method.
            UpdateTextBlock(txtWarnDI1, doNames[0]);
            UpdateTextBlock(txtWarnDI2, doNames[1]);
            UpdateTextBlock(txtWarnDI3, doNames[2]);
            UpdateTextBlock(txtWarnDI4, doNames[3]);
            UpdateTextBlock(txtWarnDI5, doNames[4]);
            UpdateTextBlock(txtWarnDI6, doNames[5]);
            UpdateTextBlock(txtWarnDI7, doNames[6]);
            UpdateTextBlock(txtWarnDI8, doNames[7]);
            UpdateTextBlock(txtWarnDI9, doNames[8]);
            UpdateTextBlock(txtWarnDI10, doNames[9]);

            UpdateTextBlock(txtCPDI1Name, doNames[0]);
            UpdateTextBlock(txtCPDI2Name, doNames[1]);
            UpdateTextBlock(txtCPDI3Name, doNames[2]);
            UpdateTextBlock(txtCPDI4Name, doNames[3]);
            UpdateTextBlock(txtCPDI5Name, doNames[4]);
            UpdateTextBlock(txtCPDI6Name, doNames[5]);
            UpdateTextBlock(txtCPDI7Name, doNames[6]);
            UpdateTextBlock(txtCPDI8Name, doNames[7]);
            UpdateTextBlock(txtCPDI9Name, doNames[8]);
            UpdateTextBlock(txtCPDI10Name, doNames[9]);

            UpdateTextBlock(txtSetupWarningRecoveryDI1Name, doNames[0]);
            UpdateTextBlock(txtSetupWarningRecoveryDI2Name, doNames[1]);
            UpdateTextBlock(txtSetupWarningRecoveryDI3Name, doNames[2]);
            UpdateTextBlock(txtSetupWarningRecoveryDI4Name, doNames[3]);
            UpdateTextBlock(txtSetupWarningRecoveryDI5Name, doNames[4]);
            UpdateTextBlock(txtSetupWarningRecoveryDI6Name, doNames[5]);
            UpdateTextBlock(txtSetupWarningRecoveryDI7Name, doNames[6]);
            UpdateTextBlock(txtSetupWarningRecoveryDI8Name, doNames[7]);
            UpdateTextBlock(txtSetupWarningRecoveryDI9Name, doNames[8]);
            UpdateTextBlock(txtSetupWarningRecoveryDI10Name, doNames[9]);

            UpdateTextBlock(txtSetupInSensingTimeDO1Name, doNames[0]);
            UpdateTextBlock(txtSetupInSensingTimeDO2Name, doNames[1]);
            UpdateTextBlock(txtSetupInSensingTimeDO3Name, doNames[2]);
            UpdateTextBlock(txtSetupInSensingTimeDO4Name, doNames[3]);
            UpdateTextBlock(txtSetupInSensingTimeDO5Name, doNames[4]);
            UpdateTextBlock(txtSetupInSensingTimeDO6Name, doNames[5]);
            UpdateTextBlock(txtSetupInSensingTimeDO7Name, doNames[6]);
            UpdateTextBlock(txtSetupInSensingTimeDO8Name, doNames[7]);
            UpdateTextBlock(txtSetupInSensingTimeDO9Name, doNames[8]);
            UpdateTextBlock(txtSetupInSensingTimeDO10Name, doNames[9]);

            UpdateTextBlock(txtATDI1Name, doNames[0]);
            UpdateTextBlock(txtATDI2Name, doNames[1]);
            UpdateTextBlock(txtATDI3Name, doNames[2]);
            UpdateTextBlock(txtATDI4Name, doNames[3]);
            UpdateTextBlock(txtATDI5Name, doNames[4]);
            UpdateTextBlock(txtATDI6Name, doNames[5]);
            UpdateTextBlock(txtATDI7Name, doNames[6]);
            UpdateTextBlock(txtATDI8Name, doNames[7]);
            UpdateTextBlock(txtATDI9Name, doNames[8]);
            UpdateTextBlock(txtATDI10Name, doNames[9]);
                      
            int pos;

            // pos points one byte past the start of address 207. That byte's bits 0–7 supply bit 0
            // of output states 1–8.
            pos = CalAddress.mGetConverterAddressPos(207) + 1;

            // This is the same address-220 word that the warning LEDs show further down. Its bits
            // 0–9 supply bit 1 of output states 1–10.
            ushort answer = CalAddress.mGetConverterAddrToUInt16(data, 220);

            // Each output state packs two flags into a value from 0 to 3: 2 when the channel's bit
            // in address 220 is set, plus 1 when its bit in the address-207 byte is set. For
            // example, answer 0x0001 with data[pos] 0x01 gives bOut1 = 3, and answer 0x0000 with
            // data[pos] 0x01 gives 1.
            int bOut1 = ((answer & 0x01) > 0 ? 2 : 0);
            bOut1 |= ((data[pos] & 0x01) > 0 ? 1 : 0);
            int bOut2 = ((answer & 0x02) > 0 ? 2 : 0);
            bOut2 |= ((data[pos] & 0x02) > 0 ? 1 : 0);
            int bOut3 = ((answer & 0x04) > 0 ? 2 : 0);
            bOut3 |= ((data[pos] & 0x04) > 0 ? 1 : 0);
            int bOut4 = ((answer & 0x08) > 0 ? 2 : 0);
            bOut4 |= ((data[pos] & 0x08) > 0 ? 1 : 0);
            int bOut5 = ((answer & 0x10) > 0 ? 2 : 0);
            bOut5 |= ((data[pos] & 0x10) > 0 ? 1 : 0);
            int bOut6 = ((answer & 0x20) > 0 ? 2 : 0);
            bOut6 |= ((data[pos] & 0x20) > 0 ? 1 : 0);
            int bOut7 = ((answer & 0x40) > 0 ? 2 : 0);
            bOut7 |= ((data[pos] & 0x40) > 0 ? 1 : 0);
            int bOut8 = ((answer & 0x80) > 0 ? 2 : 0);
            bOut8 |= ((data[pos] & 0x80) > 0 ? 1 : 0);
            // Outputs 9 and 10 take their low flag from bits 0 and 1 of the byte two positions
            // after pos. Their high flag comes from answer masks 0x100 and 0x200.
            int bOut9 = ((answer & 0x100) > 0 ? 2 : 0);
            bOut9 |= ((data[pos + 2] & 0x01) > 0 ? 1 : 0);
            int bOut10 = ((answer & 0x200) > 0 ? 2 : 0);
            bOut10 |= ((data[pos + 2] & 0x02) > 0 ? 1 : 0);

            // The sign board receives all names and states in one call. If this frame is handled
            // off ani's thread, the change is queued rather than applied at once.
            UpdateOutSignDisplay(doNames[0], doNames[1], doNames[2], doNames[3], doNames[4], doNames[5], doNames[6], doNames[7], doNames[8], doNames[9], bOut1, bOut2, bOut3, bOut4, bOut5, bOut6, bOut7, bOut8, bOut9, bOut10);
            // Temperature and humidity are signed words in tenths. For example, 235 shows as
            // "23.5℃", -12 as "-1.2℃", and 655 at address 212 as "65.5%".
            short value = CalAddress.mGetConverterAddrToInt16(data, 211);
            string curTemperStr = string.Format("{0:F1}℃", value * 0.1);
            UpdateTextBlock(curTemper, curTemperStr);

            value = CalAddress.mGetConverterAddrToInt16(data, 212);
            string curHumidityStr = string.Format("{0:F1}%", value * 0.1);
            UpdateTextBlock(curHumidity, curHumidityStr);

            // Only the byte after the start of address 219 is handed to the power image, together
            // with 1. The other byte of that word is not used here.
            pos = CalAddress.mGetConverterAddressPos(219) + 1;
            SetImagePowerButton(imgPower, data[pos], 1);


            // Here pos is the start of address 220 itself. The byte at pos + 1 holds the warning
            // bits for inputs 1–8. The byte at pos holds inputs 9 and 10 in bits 0 and 1, and the
            // temperature and humidity sensor warnings in bits 2 and 3. This agrees with the 0x100
            // and 0x200 masks that the click handlers use for channels 9 and 10 on whole words.
            pos = CalAddress.mGetConverterAddressPos(220);

            SetLEDForWarning(data[pos + 1], 0x01, imgWarnDI1);
            SetLEDForWarning(data[pos + 1], 0x02, imgWarnDI2);
            SetLEDForWarning(data[pos + 1], 0x04, imgWarnDI3);
            SetLEDForWarning(data[pos + 1], 0x08, imgWarnDI4);
            SetLEDForWarning(data[pos + 1], 0x10, imgWarnDI5);
            SetLEDForWarning(data[pos + 1], 0x20, imgWarnDI6);
            SetLEDForWarning(data[pos + 1], 0x40, imgWarnDI7);
            SetLEDForWarning(data[pos + 1], 0x80, imgWarnDI8);
            SetLEDForWarning(data[pos + 0], 0x01, imgWarnDI9);
            SetLEDForWarning(data[pos + 0], 0x02, imgWarnDI10);
            SetLEDForWarning(data[pos + 0], 0x04, imgWarnTemperSensor);
            SetLEDForWarning(data[pos + 0], 0x08, imgWarnHumiSensor);

            // Outage-recovery time is shown in seconds. A value of 0 is shown with the "unused"
            // resource string instead of "0초", the same pairing of 0.0 with the unused label that
            // btnSetupOutageRecovery_Click passes to its setup dialog.
            ushort uvalue = CalAddress.mGetConverterAddrToUInt16(data, 222);
            string txtText = "";
            if (uvalue == 0) txtText = Res2Str("unused");
            else txtText = string.Format("{0}초", uvalue);
            UpdateTextBlock(txtSetupOutageRecovery, txtText);

            // Stop delay at address 223 follows the same rule as address 222: zero is shown as
            // unused, anything else as whole seconds.
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 223);
            if (uvalue == 0) txtText = Res2Str("unused");
            else txtText = string.Format("{0}초", uvalue);
            UpdateTextBlock(txtSetupStopDelay, txtText);

            // Calibration offsets are read through mGetConverterAddrToSByteIgnoreHighBit and
            // scaled by 0.1, so -5 shows as "-0.5℃". The calibration buttons pass a factor of 10
            // for the same addresses.
            sbyte unit = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 224);
            string unitText = string.Format("{0:F1}℃", unit * 0.1);
            UpdateTextBlock(txtSetupTemperCal, unitText);

            unit = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 225);
            unitText = string.Format("{0:F1}%", unit * 0.1);
            UpdateTextBlock(txtSetupHumiCal, unitText);

            // Any non-zero value at address 226 is shown as used and also makes the bdKeyValue
            // panel visible. Zero collapses the panel.
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 226);
            if (uvalue > 0)
            {
                UpdateTextBlock(txtSetupUseSensor, Res2Str("used"));
                ShowKeyValuePanel(true);
            }
            else
            {
                UpdateTextBlock(txtSetupUseSensor, Res2Str("unused"));
                ShowKeyValuePanel(false);
            }

            // Contact type per input at address 227: a clear bit shows "N.O." and a set bit shows
            // "N.C.". The byte layout is the same as for address 220, with pos + 1 for inputs 1–8
            // and pos for inputs 9 and 10. SettingCP edits these same bits.
            pos = CalAddress.mGetConverterAddressPos(227);
            UpdateTextBlock(txtCPDI1, (data[pos + 1] & 0x01) == 0 ? "N.O." : "N.C.");
            UpdateTextBlock(txtCPDI2, (data[pos + 1] & 0x02) == 0 ? "N.O." : "N.C.");
            UpdateTextBlock(txtCPDI3, (data[pos + 1] & 0x04) == 0 ? "N.O." : "N.C.");
            UpdateTextBlock(txtCPDI4, (data[pos + 1] & 0x08) == 0 ? "N.O." : "N.C.");
            UpdateTextBlock(txtCPDI5, (data[pos + 1] & 0x10) == 0 ? "N.O." : "N.C.");
            UpdateTextBlock(txtCPDI6, (data[pos + 1] & 0x20) == 0 ? "N.O." : "N.C.");
            UpdateTextBlock(txtCPDI7, (data[pos + 1] & 0x40) == 0 ? "N.O." : "N.C.");
            UpdateTextBlock(txtCPDI8, (data[pos + 1] & 0x80) == 0 ? "N.O." : "N.C.");
            UpdateTextBlock(txtCPDI9, (data[pos] & 0x01) == 0 ? "N.O." : "N.C.");
            UpdateTextBlock(txtCPDI10, (data[pos] & 0x02) == 0 ? "N.O." : "N.C.");


            // Warning recovery per input at address 228: a set bit shows the "auto" string and a
            // clear bit shows "manual". These are the same labels the recovery buttons pass when
            // editing the bit.
            pos = CalAddress.mGetConverterAddressPos(228);
            UpdateTextBlock(txtSetupWarningRecoveryDI1, (data[pos + 1] & 0x01) > 0 ? Res2Str("auto") : Res2Str("manual"));
            UpdateTextBlock(txtSetupWarningRecoveryDI2, (data[pos + 1] & 0x02) > 0 ? Res2Str("auto") : Res2Str("manual"));
            UpdateTextBlock(txtSetupWarningRecoveryDI3, (data[pos + 1] & 0x04) > 0 ? Res2Str("auto") : Res2Str("manual"));
            UpdateTextBlock(txtSetupWarningRecoveryDI4, (data[pos + 1] & 0x08) > 0 ? Res2Str("auto") : Res2Str("manual"));
            UpdateTextBlock(txtSetupWarningRecoveryDI5, (data[pos + 1] & 0x10) > 0 ? Res2Str("auto") : Res2Str("manual"));
            UpdateTextBlock(txtSetupWarningRecoveryDI6, (data[pos + 1] & 0x20) > 0 ? Res2Str("auto") : Res2Str("manual"));
            UpdateTextBlock(txtSetupWarningRecoveryDI7, (data[pos + 1] & 0x40) > 0 ? Res2Str("auto") : Res2Str("manual"));
            UpdateTextBlock(txtSetupWarningRecoveryDI8, (data[pos + 1] & 0x80) > 0 ? Res2Str("auto") : Res2Str("manual"));
            UpdateTextBlock(txtSetupWarningRecoveryDI9, (data[pos] & 0x01) > 0 ? Res2Str("auto") : Res2Str("manual"));
            UpdateTextBlock(txtSetupWarningRecoveryDI10, (data[pos] & 0x02) > 0 ? Res2Str("auto") : Res2Str("manual"));


            // Addresses 229–238 hold the sensing times of channels 1–10 in order, so address = 228
            // + channel. Each uses the zero-means-unused display.
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 229);
            if (uvalue == 0) txtText = Res2Str("unused");
            else txtText = string.Format("{0}초", uvalue);
            UpdateTextBlock(txtSetupInSensingTimeDO1, txtText);

            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 230);
            if (uvalue == 0) txtText = Res2Str("unused");
            else txtText = string.Format("{0}초", uvalue);
            UpdateTextBlock(txtSetupInSensingTimeDO2, txtText);

            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 231);
            if (uvalue == 0) txtText = Res2Str("unused");
            else txtText = string.Format("{0}초", uvalue);
            UpdateTextBlock(txtSetupInSensingTimeDO3, txtText);

            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 232);
            if (uvalue == 0) txtText = Res2Str("unused");
            else txtText = string.Format("{0}초", uvalue);
            UpdateTextBlock(txtSetupInSensingTimeDO4, txtText);

            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 233);
            if (uvalue == 0) txtText = Res2Str("unused");
            else txtText = string.Format("{0}초", uvalue);
            UpdateTextBlock(txtSetupInSensingTimeDO5, txtText);

            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 234);
            if (uvalue == 0) txtText = Res2Str("unused");
            else txtText = string.Format("{0}초", uvalue);
            UpdateTextBlock(txtSetupInSensingTimeDO6, txtText);

            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 235);
            if (uvalue == 0) txtText = Res2Str("unused");
            else txtText = string.Format("{0}초", uvalue);
            UpdateTextBlock(txtSetupInSensingTimeDO7, txtText);

            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 236);
            if (uvalue == 0) txtText = Res2Str("unused");
            else txtText = string.Format("{0}초", uvalue);
            UpdateTextBlock(txtSetupInSensingTimeDO8, txtText);

            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 237);
            if (uvalue == 0) txtText = Res2Str("unused");
            else txtText = string.Format("{0}초", uvalue);
            UpdateTextBlock(txtSetupInSensingTimeDO9, txtText);

            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 238);
            if (uvalue == 0) txtText = Res2Str("unused");
            else txtText = string.Format("{0}초", uvalue);
            UpdateTextBlock(txtSetupInSensingTimeDO10, txtText);

            // Addresses 239–248 hold an hour count for channels 1–10, so address = 238 + channel.
            // Unlike the second-based values, 0 is shown as "0시간" rather than as unused.
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 239);
            txtText = string.Format("{0}시간", uvalue);
            UpdateTextBlock(txtATDI1, txtText);

            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 240);
            txtText = string.Format("{0}시간", uvalue);
            UpdateTextBlock(txtATDI2, txtText);

            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 241);
            txtText = string.Format("{0}시간", uvalue);
            UpdateTextBlock(txtATDI3, txtText);

            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 242);
            txtText = string.Format("{0}시간", uvalue);
            UpdateTextBlock(txtATDI4, txtText);

            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 243);
            txtText = string.Format("{0}시간", uvalue);
            UpdateTextBlock(txtATDI5, txtText);

            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 244);
            txtText = string.Format("{0}시간", uvalue);
            UpdateTextBlock(txtATDI6, txtText);

            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 245);
            txtText = string.Format("{0}시간", uvalue);
            UpdateTextBlock(txtATDI7, txtText);

            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 246);
            txtText = string.Format("{0}시간", uvalue);
            UpdateTextBlock(txtATDI8, txtText);

            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 247);
            txtText = string.Format("{0}시간", uvalue);
            UpdateTextBlock(txtATDI9, txtText);

            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 248);
            txtText = string.Format("{0}시간", uvalue);
            UpdateTextBlock(txtATDI10, txtText);

            // Address 311 selects the operating mode, with labels for 0, 1 and 2. ShowControl is
            // given true for the schedule icon only in mode 1, and false in modes 0 and 2.
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 311);
            if (uvalue == 0)
            {
                txtText = "수동모드";
                ShowControl(imgSetupSchedule, false);
            }
            else if (uvalue == 1)
            {
                txtText = "스케줄 모드";
                ShowControl(imgSetupSchedule, true);
            }
            else if (uvalue == 2)
            {
                txtText = "입력 모드";
                ShowControl(imgSetupSchedule, false);
            }
            // The same mode text goes to both the settings row and the header, so the two always
            // agree after a frame.
            UpdateTextBlock(txtSetupOPMode, txtText);
            UpdateTextBlock(txtMode, txtText);

            // The output rows show the channel names; the type chosen through the DO buttons is
            // not shown here.
            UpdateTextBlock(txtSetupDO1, doNames[0]);
            UpdateTextBlock(txtSetupDO2, doNames[1]);
            UpdateTextBlock(txtSetupDO3, doNames[2]);
            UpdateTextBlock(txtSetupDO4, doNames[3]);
            UpdateTextBlock(txtSetupDO5, doNames[4]);
            UpdateTextBlock(txtSetupDO6, doNames[5]);
            UpdateTextBlock(txtSetupDO7, doNames[6]);
            UpdateTextBlock(txtSetupDO8, doNames[7]);
            UpdateTextBlock(txtSetupDO9, doNames[8]);
            UpdateTextBlock(txtSetupDO10, doNames[9]);
        }

        /// <summary>
        /// Lets ShowKeyValuePanel queue ShowKeyValueCB on bdKeyValue's dispatcher.
        /// </summary>
        private delegate void ShowKeyValuePanelDelegate(bool bShow);

        /// <summary>
        /// Runs ShowKeyValueCB directly when called on bdKeyValue's own thread, and otherwise
        /// queues it without waiting.
        /// </summary>
        private void ShowKeyValuePanel(bool bShow)
        {
            if (bdKeyValue.CheckAccess())
                ShowKeyValueCB(bShow);
            else
                bdKeyValue.Dispatcher.BeginInvoke(new ShowKeyValuePanelDelegate(ShowKeyValueCB), bShow);
        }

        /// <summary>
        /// Collapsed, unlike Hidden, also gives up the panel's layout space while the sensor
        /// setting is zero.
        /// </summary>
        private void ShowKeyValueCB(bool bShow)
        {
            if (bShow) bdKeyValue.Visibility = System.Windows.Visibility.Visible;
            else bdKeyValue.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Edits address 222 within 1–250 seconds, passing 0.0 with the "unused" label, the same
        /// pairing UpdateUI uses to display zero. The final flag is true when the last known value,
        /// recent_data[22] (address 222 minus 200), is zero.
        /// </summary>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupOutageRecovery.Text, Res2Str("sec"), 222, 1, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[22] == 0);
        }

        /// <summary>
        /// Same setup as outage recovery, but for address 223, with its zero flag read from
        /// recent_data[23].
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 223, 1, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[23] == 0);
        }

        /// <summary>
        /// The list values 0–2 must match the labels UpdateUI shows for address 311, and the
        /// current value comes from recent_data[111]. Choosing 0 is also what enables manual output
        /// clicks in ani_OnChangeOutSign.
        /// </summary>
        private void btnSetupOPMode_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "수동모드");
            items.Add(1, "스케줄 모드");
            items.Add(2, "입력 모드");

            SetupControllerListValue("운전모드", controller.recent_data[111], 311, true, items);
        }

        /// <summary>
        /// Offers eight output types with values 0–7 and passes the choice to SetupDOControl for
        /// address 312. The buttons for DO2 to DO10 repeat this for addresses 313 to 321, so
        /// address = 311 + channel.
        /// </summary>
        private void btnSetupDO1_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "출력");
            items.Add(1, "팬");
            items.Add(2, "전등");
            items.Add(3, "펌프");
            items.Add(4, "보일러");
            items.Add(5, "급기");
            items.Add(6, "배기");
            items.Add(7, Res2Str("damper"));

            SetupDOControl("DO1", 312, true, items);
        }

        /// <summary>
        /// Same type list as DO1, written to address 313 for the second channel.
        /// </summary>
        private void btnSetupDO2_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "출력");
            items.Add(1, "팬");
            items.Add(2, "전등");
            items.Add(3, "펌프");
            items.Add(4, "보일러");
            items.Add(5, "급기");
            items.Add(6, "배기");
            items.Add(7, Res2Str("damper"));

            SetupDOControl("DO2", 313, true, items);
        }

        private void btnSetupDO3_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "출력");
            items.Add(1, "팬");
            items.Add(2, "전등");
            items.Add(3, "펌프");
            items.Add(4, "보일러");
            items.Add(5, "급기");
            items.Add(6, "배기");
            items.Add(7, Res2Str("damper"));

            SetupDOControl("DO3", 314, true, items);
        }

        private void btnSetupDO4_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "출력");
            items.Add(1, "팬");
            items.Add(2, "전등");
            items.Add(3, "펌프");
            items.Add(4, "보일러");
            items.Add(5, "급기");
            items.Add(6, "배기");
            items.Add(7, Res2Str("damper"));

            SetupDOControl("DO4", 315, true, items);
        }

        private void btnSetupDO5_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "출력");
            items.Add(1, "팬");
            items.Add(2, "전등");
            items.Add(3, "펌프");
            items.Add(4, "보일러");
            items.Add(5, "급기");
            items.Add(6, "배기");
            items.Add(7, Res2Str("damper"));

            SetupDOControl("DO5", 316, true, items);
        }

        private void btnSetupDO6_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "출력");
            items.Add(1, "팬");
            items.Add(2, "전등");
            items.Add(3, "펌프");
            items.Add(4, "보일러");
            items.Add(5, "급기");
            items.Add(6, "배기");
            items.Add(7, Res2Str("damper"));

            SetupDOControl("DO6", 317, true, items);
        }

        private void btnSetupDO7_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "출력");
            items.Add(1, "팬");
            items.Add(2, "전등");
            items.Add(3, "펌프");
            items.Add(4, "보일러");
            items.Add(5, "급기");
            items.Add(6, "배기");
            items.Add(7, Res2Str("damper"));

            SetupDOControl("DO7", 318, true, items);
        }

        private void btnSetupDO8_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "출력");
            items.Add(1, "팬");
            items.Add(2, "전등");
            items.Add(3, "펌프");
            items.Add(4, "보일러");
            items.Add(5, "급기");
            items.Add(6, "배기");
            items.Add(7, Res2Str("damper"));

            SetupDOControl("DO8", 319, true, items);
        }

        private void btnSetupDO9_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "출력");
            items.Add(1, "팬");
            items.Add(2, "전등");
            items.Add(3, "펌프");
            items.Add(4, "보일러");
            items.Add(5, "급기");
            items.Add(6, "배기");
            items.Add(7, Res2Str("damper"));

            SetupDOControl("DO9", 320, true, items);
        }

        /// <summary>
        /// Last of the output-type buttons, for address 321. Any change to the type list has to be
        /// repeated in all ten handlers.
        /// </summary>
        private void btnSetupDO10_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "출력");
            items.Add(1, "팬");
            items.Add(2, "전등");
            items.Add(3, "펌프");
            items.Add(4, "보일러");
            items.Add(5, "급기");
            items.Add(6, "배기");
            items.Add(7, Res2Str("damper"));

            SetupDOControl("DO10", 321, true, items);
        }

        /// <summary>
        /// Edits channel 1's sensing time at address 229, within 1–250 seconds and with 0 as
        /// unused. The zero flag reads recent_data[29]. Channels 2–10 follow with address 228 +
        /// channel and index 28 + channel, and each label begins with the channel's current name.
        /// </summary>
        private void btnSetupInSensingTimeDO1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(doNames[0] + "입력감지시간", txtSetupInSensingTimeDO1.Text, Res2Str("sec"), 229, 1, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[29] == 0);
        }

        /// <summary>
        /// Channel 2: address 230, with its zero flag from recent_data[30].
        /// </summary>
        private void btnSetupInSensingTimeDO2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(doNames[1] + "입력감지시간", txtSetupInSensingTimeDO2.Text, Res2Str("sec"), 230, 1, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[30] == 0);
        }

        private void btnSetupInSensingTimeDO3_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(doNames[2] + "입력감지시간", txtSetupInSensingTimeDO3.Text, Res2Str("sec"), 231, 1, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[31] == 0);
        }

        private void btnSetupInSensingTimeDO4_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(doNames[3] + "입력감지시간", txtSetupInSensingTimeDO4.Text, Res2Str("sec"), 232, 1, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[32] == 0);
        }

        private void btnSetupInSensingTimeDO5_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(doNames[4] + "입력감지시간", txtSetupInSensingTimeDO5.Text, Res2Str("sec"), 233, 1, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[33] == 0);
        }

        private void btnSetupInSensingTimeDO6_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(doNames[5] + "입력감지시간", txtSetupInSensingTimeDO6.Text, Res2Str("sec"), 234, 1, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[34] == 0);
        }

        private void btnSetupInSensingTimeDO7_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(doNames[6] + "입력감지시간", txtSetupInSensingTimeDO7.Text, Res2Str("sec"), 235, 1, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[35] == 0);
        }

        private void btnSetupInSensingTimeDO8_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(doNames[7] + "입력감지시간", txtSetupInSensingTimeDO8.Text, Res2Str("sec"), 236, 1, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[36] == 0);
        }

        private void btnSetupInSensingTimeDO9_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(doNames[8] + "입력감지시간", txtSetupInSensingTimeDO9.Text, Res2Str("sec"), 237, 1, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[37] == 0);
        }

        private void btnSetupInSensingTimeDO10_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(doNames[9] + "입력감지시간", txtSetupInSensingTimeDO10.Text, Res2Str("sec"), 238, 1, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[38] == 0);
        }

        /// <summary>
        /// Reads the current auto-recovery bit of input 1 from recent_data[28], which is address
        /// 228 minus 200. It passes the negation of that bit along with the auto and manual labels.
        /// For example, recent_data[28] = 0x0001 makes isChecked true, so false is passed.
        /// </summary>
        private void btnSetupWarningRecoveryDI1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 228;
            int bit_mask = 0x01;
            bool isChecked = (controller.recent_data[address - 200] & bit_mask) > 0;
            SetupBitControl(doNames[0] + " 경보복귀", address, bit_mask, !isChecked, Res2Str("auto"), Res2Str("manual"), true);

        }

        /// <summary>
        /// Input 2 uses the same address 228 with mask 0x02, and the label is built from
        /// doNames[1].
        /// </summary>
        private void btnSetupWarningRecoveryDI2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 228;
            int bit_mask = 0x02;
            bool isChecked = (controller.recent_data[address - 200] & bit_mask) > 0;
            SetupBitControl(doNames[1] + " 경보복귀", address, bit_mask, !isChecked, Res2Str("auto"), Res2Str("manual"), true);

        }

        private void btnSetupWarningRecoveryDI3_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 228;
            int bit_mask = 0x04;
            bool isChecked = (controller.recent_data[address - 200] & bit_mask) > 0;
            SetupBitControl(doNames[2] + " 경보복귀", address, bit_mask, !isChecked, Res2Str("auto"), Res2Str("manual"), true);

        }

        private void btnSetupWarningRecoveryDI4_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 228;
            int bit_mask = 0x08;
            bool isChecked = (controller.recent_data[address - 200] & bit_mask) > 0;
            SetupBitControl(doNames[3] + " 경보복귀", address, bit_mask, !isChecked, Res2Str("auto"), Res2Str("manual"), true);
        }

        private void btnSetupWarningRecoveryDI5_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 228;
            int bit_mask = 0x10;
            bool isChecked = (controller.recent_data[address - 200] & bit_mask) > 0;
            SetupBitControl(doNames[4] + " 경보복귀", address, bit_mask, !isChecked, Res2Str("auto"), Res2Str("manual"), true);
        }

        private void btnSetupWarningRecoveryDI6_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 228;
            int bit_mask = 0x20;
            bool isChecked = (controller.recent_data[address - 200] & bit_mask) > 0;
            SetupBitControl(doNames[5] + " 경보복귀", address, bit_mask, !isChecked, Res2Str("auto"), Res2Str("manual"), true);
        }

        private void btnSetupWarningRecoveryDI7_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 228;
            int bit_mask = 0x40;
            bool isChecked = (controller.recent_data[address - 200] & bit_mask) > 0;
            SetupBitControl(doNames[6] + " 경보복귀", address, bit_mask, !isChecked, Res2Str("auto"), Res2Str("manual"), true);
        }

        private void btnSetupWarningRecoveryDI8_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 228;
            int bit_mask = 0x80;
            bool isChecked = (controller.recent_data[address - 200] & bit_mask) > 0;
            SetupBitControl(doNames[7] + " 경보복귀", address, bit_mask, !isChecked, Res2Str("auto"), Res2Str("manual"), true);
        }

        /// <summary>
        /// Channels 9 and 10 use masks 0x100 and 0x200 because recent_data holds the whole 16-bit
        /// word. UpdateUI reads the same bits as bits 0 and 1 of the byte at the start of address
        /// 228.
        /// </summary>
        private void btnSetupWarningRecoveryDI9_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 228;
            int bit_mask = 0x100;
            bool isChecked = (controller.recent_data[address - 200] & bit_mask) > 0;
            SetupBitControl(doNames[8] + " 경보복귀", address, bit_mask, !isChecked, Res2Str("auto"), Res2Str("manual"), true);
        }

        private void btnSetupWarningRecoveryDI10_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 228;
            int bit_mask = 0x200;
            bool isChecked = (controller.recent_data[address - 200] & bit_mask) > 0;
            SetupBitControl(doNames[9] + " 경보복귀", address, bit_mask, !isChecked, Res2Str("auto"), Res2Str("manual"), true);
        }

        

        /// <summary>
        /// Values 0 and 1 match UpdateUI's unused/used display, which treats any non-zero value at
        /// address 226 as used. The current value is recent_data[26].
        /// </summary>
        private void btnSetupUseSensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue("센서 사용", controller.recent_data[26], 226, true, items);
        }

        /// <summary>
        /// Edits the temperature offset at address 224 within -9.9 to 9.9 ℃. The factor 10 goes
        /// with the 0.1 scale that UpdateUI applies when showing this address.
        /// </summary>
        private void btnSetupTemperCal_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("temper_cal"), txtSetupTemperCal.Text, "℃", 224, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        /// <summary>
        /// Same as the temperature offset, but for humidity at address 225 with a % unit.
        /// </summary>
        private void btnSetupHumiCal_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("humi_cal"), txtSetupHumiCal.Text, "%", 225, 10, "범위:-9.9~9.9%", -9.9, 9.9);
        }

        /// <summary>
        /// Each contact-type button passes its input's 16-bit mask and zero-based name index to
        /// SettingCP. Input n uses 1 &lt;&lt; (n - 1) and n - 1, so input 1 passes 0x01 and 0.
        /// </summary>
        private void btnSetupCPDI1_Click(object sender, RoutedEventArgs e)
        {
            SettingCP(0x01, 0);
        }

        private void btnSetupCPDI2_Click(object sender, RoutedEventArgs e)
        {
            SettingCP(0x02, 1);
        }

        private void btnSetupCPDI3_Click(object sender, RoutedEventArgs e)
        {
            SettingCP(0x04, 2);
        }

        private void btnSetupCPDI4_Click(object sender, RoutedEventArgs e)
        {
            SettingCP(0x08, 3);
        }

        private void btnSetupCPDI5_Click(object sender, RoutedEventArgs e)
        {
            SettingCP(0x10, 4);
        }

        private void btnSetupCPDI6_Click(object sender, RoutedEventArgs e)
        {
            SettingCP(0x20, 5);
        }

        private void btnSetupCPDI7_Click(object sender, RoutedEventArgs e)
        {
            SettingCP(0x40, 6);
        }

        private void btnSetupCPDI8_Click(object sender, RoutedEventArgs e)
        {
            SettingCP(0x80, 7);
        }

        private void btnSetupCPDI9_Click(object sender, RoutedEventArgs e)
        {
            // Input 9 uses 0x100, which is the bit UpdateUI reads as bit 0 of the byte at the
            // start of address 227.
            SettingCP(0x100, 8);
        }

        private void btnSetupCPDI10_Click(object sender, RoutedEventArgs e)
        {
            SettingCP(0x200, 9);
        }

        /// <summary>
        /// Reads the input's contact bit from recent_data[27] (address 227 minus 200) and passes
        /// its negation with the "N.C." and "N.O." labels, matching UpdateUI, where a set bit shows
        /// N.C. For example, recent_data[27] = 0x0004 with mask 0x04 makes isChecked true, so false
        /// is passed for input 3.
        /// </summary>
        private void SettingCP(int bit_mask, int idx_do_name)
        {
            ushort address = 227;
            bool isChecked = (controller.recent_data[address - 200] & bit_mask) > 0;
            SetupBitControl(string.Format("{0} {1}", doNames[idx_do_name], Res2Str("cp")), address, bit_mask, !isChecked, "N.C.", "N.O.", true);
        }

        /// <summary>
        /// Builds a view model holding ten schedules from the last known words and opens the
        /// schedule dialog modally. Each schedule's enable flag is its bit in recent_data[110]
        /// (address 310). Its three ranges start at recent_data[49 + 3(n-1) + k] and end at
        /// recent_data[79 + 3(n-1) + k], the same addresses ChangeSchedule writes. Each word is
        /// split into its high and low byte, so 0x081E passes 8 and 30.
        /// </summary>
        private void imgSetupSchedule_MouseUp(object sender, MouseButtonEventArgs e)
        {
            DOScheduleViewModel schedule1ViewModel = new DOScheduleViewModel();

            // ChangeSchedule switches on these schedule numbers 1–10 to choose the enable mask and
            // addresses, so they must stay in step with the address table there.
            DOScheduleModel schedule = schedule1ViewModel.AddSchedule(1, doNames[0], (controller.recent_data[110] & 0x01) > 0);
            schedule.AddTimeRange(0, (controller.recent_data[49] & 0xff00) >> 8, controller.recent_data[49] & 0xff, (controller.recent_data[79] & 0xff00) >> 8, controller.recent_data[79] & 0xff);
            schedule.AddTimeRange(1, (controller.recent_data[50] & 0xff00) >> 8, controller.recent_data[50] & 0xff, (controller.recent_data[80] & 0xff00) >> 8, controller.recent_data[80] & 0xff);
            schedule.AddTimeRange(2, (controller.recent_data[51] & 0xff00) >> 8, controller.recent_data[51] & 0xff, (controller.recent_data[81] & 0xff00) >> 8, controller.recent_data[81] & 0xff);
            // Each schedule reports its changes through schedule_OnModifySchedule, which saves
            // that one schedule on its own worker thread.
            schedule.OnModifySchedule += new SetupWindows.DOControl.Models.DOScheduleModel.ModifyScheduleEventHandler(schedule_OnModifySchedule);

            schedule = schedule1ViewModel.AddSchedule(2, doNames[1], (controller.recent_data[110] & 0x02) > 0);
            schedule.AddTimeRange(0, (controller.recent_data[52] & 0xff00) >> 8, controller.recent_data[52] & 0xff, (controller.recent_data[82] & 0xff00) >> 8, controller.recent_data[82] & 0xff);
            schedule.AddTimeRange(1, (controller.recent_data[53] & 0xff00) >> 8, controller.recent_data[53] & 0xff, (controller.recent_data[83] & 0xff00) >> 8, controller.recent_data[83] & 0xff);
            schedule.AddTimeRange(2, (controller.recent_data[54] & 0xff00) >> 8, controller.recent_data[54] & 0xff, (controller.recent_data[84] & 0xff00) >> 8, controller.recent_data[84] & 0xff);
            schedule.OnModifySchedule += new SetupWindows.DOControl.Models.DOScheduleModel.ModifyScheduleEventHandler(schedule_OnModifySchedule);

            schedule = schedule1ViewModel.AddSchedule(3, doNames[2], (controller.recent_data[110] & 0x04) > 0);
            schedule.AddTimeRange(0, (controller.recent_data[55] & 0xff00) >> 8, controller.recent_data[55] & 0xff, (controller.recent_data[85] & 0xff00) >> 8, controller.recent_data[85] & 0xff);
            schedule.AddTimeRange(1, (controller.recent_data[56] & 0xff00) >> 8, controller.recent_data[56] & 0xff, (controller.recent_data[86] & 0xff00) >> 8, controller.recent_data[86] & 0xff);
            schedule.AddTimeRange(2, (controller.recent_data[57] & 0xff00) >> 8, controller.recent_data[57] & 0xff, (controller.recent_data[87] & 0xff00) >> 8, controller.recent_data[87] & 0xff);
            schedule.OnModifySchedule += new SetupWindows.DOControl.Models.DOScheduleModel.ModifyScheduleEventHandler(schedule_OnModifySchedule);

            schedule = schedule1ViewModel.AddSchedule(4, doNames[3], (controller.recent_data[110] & 0x08) > 0);
            schedule.AddTimeRange(0, (controller.recent_data[58] & 0xff00) >> 8, controller.recent_data[58] & 0xff, (controller.recent_data[88] & 0xff00) >> 8, controller.recent_data[88] & 0xff);
            schedule.AddTimeRange(1, (controller.recent_data[59] & 0xff00) >> 8, controller.recent_data[59] & 0xff, (controller.recent_data[89] & 0xff00) >> 8, controller.recent_data[89] & 0xff);
            schedule.AddTimeRange(2, (controller.recent_data[60] & 0xff00) >> 8, controller.recent_data[60] & 0xff, (controller.recent_data[90] & 0xff00) >> 8, controller.recent_data[90] & 0xff);
            schedule.OnModifySchedule += new SetupWindows.DOControl.Models.DOScheduleModel.ModifyScheduleEventHandler(schedule_OnModifySchedule);

            schedule = schedule1ViewModel.AddSchedule(5, doNames[4], (controller.recent_data[110] & 0x10) > 0);
            schedule.AddTimeRange(0, (controller.recent_data[61] & 0xff00) >> 8, controller.recent_data[61] & 0xff, (controller.recent_data[91] & 0xff00) >> 8, controller.recent_data[91] & 0xff);
            schedule.AddTimeRange(1, (controller.recent_data[62] & 0xff00) >> 8, controller.recent_data[62] & 0xff, (controller.recent_data[92] & 0xff00) >> 8, controller.recent_data[92] & 0xff);
            schedule.AddTimeRange(2, (controller.recent_data[63] & 0xff00) >> 8, controller.recent_data[63] & 0xff, (controller.recent_data[93] & 0xff00) >> 8, controller.recent_data[93] & 0xff);
            schedule.OnModifySchedule += new SetupWindows.DOControl.Models.DOScheduleModel.ModifyScheduleEventHandler(schedule_OnModifySchedule);

            schedule = schedule1ViewModel.AddSchedule(6, doNames[5], (controller.recent_data[110] & 0x20) > 0);
            schedule.AddTimeRange(0, (controller.recent_data[64] & 0xff00) >> 8, controller.recent_data[64] & 0xff, (controller.recent_data[94] & 0xff00) >> 8, controller.recent_data[94] & 0xff);
            schedule.AddTimeRange(1, (controller.recent_data[65] & 0xff00) >> 8, controller.recent_data[65] & 0xff, (controller.recent_data[95] & 0xff00) >> 8, controller.recent_data[95] & 0xff);
            schedule.AddTimeRange(2, (controller.recent_data[66] & 0xff00) >> 8, controller.recent_data[66] & 0xff, (controller.recent_data[96] & 0xff00) >> 8, controller.recent_data[96] & 0xff);
            schedule.OnModifySchedule += new SetupWindows.DOControl.Models.DOScheduleModel.ModifyScheduleEventHandler(schedule_OnModifySchedule);

            schedule = schedule1ViewModel.AddSchedule(7, doNames[6], (controller.recent_data[110] & 0x40) > 0);
            schedule.AddTimeRange(0, (controller.recent_data[67] & 0xff00) >> 8, controller.recent_data[67] & 0xff, (controller.recent_data[97] & 0xff00) >> 8, controller.recent_data[97] & 0xff);
            schedule.AddTimeRange(1, (controller.recent_data[68] & 0xff00) >> 8, controller.recent_data[68] & 0xff, (controller.recent_data[98] & 0xff00) >> 8, controller.recent_data[98] & 0xff);
            schedule.AddTimeRange(2, (controller.recent_data[69] & 0xff00) >> 8, controller.recent_data[69] & 0xff, (controller.recent_data[99] & 0xff00) >> 8, controller.recent_data[99] & 0xff);
            schedule.OnModifySchedule += new SetupWindows.DOControl.Models.DOScheduleModel.ModifyScheduleEventHandler(schedule_OnModifySchedule);

            schedule = schedule1ViewModel.AddSchedule(8, doNames[7], (controller.recent_data[110] & 0x80) > 0);
            schedule.AddTimeRange(0, (controller.recent_data[70] & 0xff00) >> 8, controller.recent_data[70] & 0xff, (controller.recent_data[100] & 0xff00) >> 8, controller.recent_data[100] & 0xff);
            schedule.AddTimeRange(1, (controller.recent_data[71] & 0xff00) >> 8, controller.recent_data[71] & 0xff, (controller.recent_data[101] & 0xff00) >> 8, controller.recent_data[101] & 0xff);
            schedule.AddTimeRange(2, (controller.recent_data[72] & 0xff00) >> 8, controller.recent_data[72] & 0xff, (controller.recent_data[102] & 0xff00) >> 8, controller.recent_data[102] & 0xff);
            schedule.OnModifySchedule += new SetupWindows.DOControl.Models.DOScheduleModel.ModifyScheduleEventHandler(schedule_OnModifySchedule);

            schedule = schedule1ViewModel.AddSchedule(9, doNames[8], (controller.recent_data[110] & 0x100) > 0);
            schedule.AddTimeRange(0, (controller.recent_data[73] & 0xff00) >> 8, controller.recent_data[73] & 0xff, (controller.recent_data[103] & 0xff00) >> 8, controller.recent_data[103] & 0xff);
            schedule.AddTimeRange(1, (controller.recent_data[74] & 0xff00) >> 8, controller.recent_data[74] & 0xff, (controller.recent_data[104] & 0xff00) >> 8, controller.recent_data[104] & 0xff);
            schedule.AddTimeRange(2, (controller.recent_data[75] & 0xff00) >> 8, controller.recent_data[75] & 0xff, (controller.recent_data[105] & 0xff00) >> 8, controller.recent_data[105] & 0xff);
            schedule.OnModifySchedule += new SetupWindows.DOControl.Models.DOScheduleModel.ModifyScheduleEventHandler(schedule_OnModifySchedule);

            schedule = schedule1ViewModel.AddSchedule(10, doNames[9], (controller.recent_data[110] & 0x200) > 0);
            schedule.AddTimeRange(0, (controller.recent_data[76] & 0xff00) >> 8, controller.recent_data[76] & 0xff, (controller.recent_data[106] & 0xff00) >> 8, controller.recent_data[106] & 0xff);
            schedule.AddTimeRange(1, (controller.recent_data[77] & 0xff00) >> 8, controller.recent_data[77] & 0xff, (controller.recent_data[107] & 0xff00) >> 8, controller.recent_data[107] & 0xff);
            schedule.AddTimeRange(2, (controller.recent_data[78] & 0xff00) >> 8, controller.recent_data[78] & 0xff, (controller.recent_data[108] & 0xff00) >> 8, controller.recent_data[108] & 0xff);
            schedule.OnModifySchedule += new SetupWindows.DOControl.Models.DOScheduleModel.ModifyScheduleEventHandler(schedule_OnModifySchedule);


            // ShowDialog blocks until the dialog closes. doScheduleWnd is therefore set while
            // edits can arrive, and clearing it afterwards leaves no closed window behind as an
            // owner.
            doScheduleWnd = new SetupWindows.DOControl.SetupWnd_DOSchedule(schedule1ViewModel);
            doScheduleWnd.ShowDialog();
            doScheduleWnd = null;
        }

        /// <summary>
        /// Writes one edited schedule back to the controller. It runs on the thread started by
        /// schedule_OnModifySchedule, and obj is the DOScheduleModel that raised the event. The
        /// enable bit is written first, and only if it differs from recent_data[110]. All six start
        /// and finish times are then written whether or not they changed.
        /// </summary>
        private void ChangeSchedule(object obj)
        {
            DOScheduleModel model = obj as DOScheduleModel;

            int usingMask = 0;
            ushort address1 = 0, address2 = 0, address3 = 0, address4 = 0, address5 = 0, address6 = 0;

            // Schedule n uses mask 1 << (n - 1). Its first, second and third starts are at 249 +
            // 3(n - 1) plus 0, 1 and 2, and each finish is 30 higher. For example, n = 4 gives
            // mask 0x08, starts 258, 259 and 260, and finishes 288, 289 and 290.
            switch (model.Number)
            {
                case 1:
                    usingMask = 0x01;
                    address1 = 249;
                    address2 = 279;
                    address3 = 250;
                    address4 = 280;
                    address5 = 251;
                    address6 = 281;
                    break;
                case 2:
                    usingMask = 0x02;
                    address1 = 252;
                    address2 = 282;
                    address3 = 253;
                    address4 = 283;
                    address5 = 254;
                    address6 = 284;
                    break;
                case 3:
                    usingMask = 0x04;
                    address1 = 255;
                    address2 = 285;
                    address3 = 256;
                    address4 = 286;
                    address5 = 257;
                    address6 = 287;
                    break;
                case 4:
                    usingMask = 0x08;
                    address1 = 258;
                    address2 = 288;
                    address3 = 259;
                    address4 = 289;
                    address5 = 260;
                    address6 = 290;
                    break;
                case 5:
                    usingMask = 0x10;
                    address1 = 261;
                    address2 = 291;
                    address3 = 262;
                    address4 = 292;
                    address5 = 263;
                    address6 = 293;
                    break;
                case 6:
                    usingMask = 0x20;
                    address1 = 264;
                    address2 = 294;
                    address3 = 265;
                    address4 = 295;
                    address5 = 266;
                    address6 = 296;
                    break;
                case 7:
                    usingMask = 0x40;
                    address1 = 267;
                    address2 = 297;
                    address3 = 268;
                    address4 = 298;
                    address5 = 269;
                    address6 = 299;
                    break;
                case 8:
                    usingMask = 0x80;
                    address1 = 270;
                    address2 = 300;
                    address3 = 271;
                    address4 = 301;
                    address5 = 272;
                    address6 = 302;
                    break;
                case 9:
                    usingMask = 0x100;
                    address1 = 273;
                    address2 = 303;
                    address3 = 274;
                    address4 = 304;
                    address5 = 275;
                    address6 = 305;
                    break;
                case 10:
                    usingMask = 0x200;
                    address1 = 276;
                    address2 = 306;
                    address3 = 277;
                    address4 = 307;
                    address5 = 278;
                    address6 = 308;
                    break;
            }

            // A number outside 1–10 falls back to channel 1's name for the labels sent with each
            // write.
            string doName = (model.Number >= 1 && model.Number <= 10) ? doNames[model.Number - 1] : doNames[0];

            // Address 310 holds all ten enable bits in one word. A change to one schedule is
            // therefore merged into the last known word rather than written on its own.
            bool orginValue = (controller.recent_data[110] & usingMask) > 0;

            if (orginValue != model.IsScheduleOn)
            {
                // For example, with recent_data[110] = 0x0005, turning schedule 2 on writes
                // 0x0007, and turning schedule 1 off writes 0x0004.
                int tempMask = controller.recent_data[110];

                if (model.IsScheduleOn)
                    tempMask |= usingMask;
                else
                {
                    int mask = ~usingMask;
                    tempMask &= mask;
                }

                // The merged word goes to address 310, labelled with the channel name and 스케줄 사용.
                XProtocolManager.Instance().SetValueForController(controller, 310, tempMask,
                    doName + " 스케줄 사용", "", 1, 0);
                // Each write except the last is followed by a 500 ms pause on this worker thread.
                // A full save therefore sleeps 2.5 s, or 3 s when the enable bit changed, and the
                // UI thread is never blocked by it.
                Thread.Sleep(500);
            }

            // MergeStartHourMin and MergeFinishHourMin turn range k's two parts back into the
            // single value written to address1 to address6. imgSetupSchedule_MouseUp split those
            // parts from each word's high and low bytes.
            int value = model.MergeStartHourMin(0);
            XProtocolManager.Instance().SetValueForController(controller, address1, value,
                doName + " 시작시간 1", "", 1, 0);
            Thread.Sleep(500);

            value = model.MergeFinishHourMin(0);
            XProtocolManager.Instance().SetValueForController(controller, address2, value,
               doName + " 종료시간 1", "", 1, 0);
            Thread.Sleep(500);

            value = model.MergeStartHourMin(1);
            XProtocolManager.Instance().SetValueForController(controller, address3, value,
               doName + " 시작시간 2", "", 1, 0);
            Thread.Sleep(500);

            value = model.MergeFinishHourMin(1);
            XProtocolManager.Instance().SetValueForController(controller, address4, value,
              doName + " 종료시간 2", "", 1, 0);
            Thread.Sleep(500);

            value = model.MergeStartHourMin(2);
            XProtocolManager.Instance().SetValueForController(controller, address5, value,
               doName + " 시작시간 3", "", 1, 0);
            Thread.Sleep(500);

            value = model.MergeFinishHourMin(2);
            XProtocolManager.Instance().SetValueForController(controller, address6, value,
              doName + " 종료시간 3", "", 1, 0);
        }
        /// <summary>
        /// Handles a schedule change from the dialog. The save runs on a new thread so its
        /// half-second sleeps do not freeze the UI. Meanwhile the wait window is shown over the
        /// still-open schedule dialog, with 15 passed to ShowAutoCloseWaitWindow.
        /// </summary>
        private void schedule_OnModifySchedule(object sender)
        {
            // The thread is started before the wait window is shown. sender is passed on unchanged
            // and becomes ChangeSchedule's obj.
            Thread saveThread = new Thread(new System.Threading.ParameterizedThreadStart(ChangeSchedule));
            saveThread.Start(sender);

            ShowAutoCloseWaitWindow(doScheduleWnd, 15);
        }

        /// <summary>
        /// Sends a power change for address 219, passing the last known word recent_data[19]. If
        /// there is no controller, an error box is shown instead.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // This guard comes before the recent_data read below, which needs a controller.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangePowerValue(219, (ushort)controller.recent_data[19], 1);
        }

        /// <summary>
        /// Resets the panel to a blank state: the sign board animation is run with false, the power
        /// image gets 0, and the text blocks and warning LEDs are cleared. doNames and names are
        /// left as they are, and the next non-empty UpdateUI refills everything.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);
            SetImagePowerButton(imgPower, 0, 0);
            UpdateTextBlock(txtSetupOutageRecovery, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupOPMode, "");
            UpdateTextBlock(txtSetupDO1, "");
            UpdateTextBlock(txtSetupDO2, "");
            UpdateTextBlock(txtSetupDO3, "");
            UpdateTextBlock(txtSetupDO4, "");
            UpdateTextBlock(txtSetupDO5, "");
            UpdateTextBlock(txtSetupDO6, "");
            UpdateTextBlock(txtSetupDO7, "");
            UpdateTextBlock(txtSetupDO8, "");
            UpdateTextBlock(txtSetupDO9, "");
            UpdateTextBlock(txtSetupDO10, "");

            UpdateTextBlock(txtSetupInSensingTimeDO1Name, "");
            UpdateTextBlock(txtSetupInSensingTimeDO2Name, "");
            UpdateTextBlock(txtSetupInSensingTimeDO3Name, "");
            UpdateTextBlock(txtSetupInSensingTimeDO4Name, "");
            UpdateTextBlock(txtSetupInSensingTimeDO5Name, "");
            UpdateTextBlock(txtSetupInSensingTimeDO6Name, "");
            UpdateTextBlock(txtSetupInSensingTimeDO7Name, "");
            UpdateTextBlock(txtSetupInSensingTimeDO8Name, "");
            UpdateTextBlock(txtSetupInSensingTimeDO9Name, "");
            UpdateTextBlock(txtSetupInSensingTimeDO10Name, "");
            UpdateTextBlock(txtSetupInSensingTimeDO1, "");
            UpdateTextBlock(txtSetupInSensingTimeDO2, "");
            UpdateTextBlock(txtSetupInSensingTimeDO3, "");
            UpdateTextBlock(txtSetupInSensingTimeDO4, "");
            UpdateTextBlock(txtSetupInSensingTimeDO5, "");
            UpdateTextBlock(txtSetupInSensingTimeDO6, "");
            UpdateTextBlock(txtSetupInSensingTimeDO7, "");
            UpdateTextBlock(txtSetupInSensingTimeDO8, "");
            UpdateTextBlock(txtSetupInSensingTimeDO9, "");
            UpdateTextBlock(txtSetupInSensingTimeDO10, "");

            UpdateTextBlock(txtSetupWarningRecoveryDI1Name, "");
            UpdateTextBlock(txtSetupWarningRecoveryDI2Name, "");
            UpdateTextBlock(txtSetupWarningRecoveryDI3Name, "");
            UpdateTextBlock(txtSetupWarningRecoveryDI4Name, "");
            UpdateTextBlock(txtSetupWarningRecoveryDI5Name, "");
            UpdateTextBlock(txtSetupWarningRecoveryDI6Name, "");
            UpdateTextBlock(txtSetupWarningRecoveryDI7Name, "");
            UpdateTextBlock(txtSetupWarningRecoveryDI8Name, "");
            UpdateTextBlock(txtSetupWarningRecoveryDI9Name, "");
            UpdateTextBlock(txtSetupWarningRecoveryDI10Name, "");
            UpdateTextBlock(txtSetupWarningRecoveryDI1, "");
            UpdateTextBlock(txtSetupWarningRecoveryDI2, "");
            UpdateTextBlock(txtSetupWarningRecoveryDI3, "");
            UpdateTextBlock(txtSetupWarningRecoveryDI4, "");
            UpdateTextBlock(txtSetupWarningRecoveryDI5, "");
            UpdateTextBlock(txtSetupWarningRecoveryDI6, "");
            UpdateTextBlock(txtSetupWarningRecoveryDI7, "");
            UpdateTextBlock(txtSetupWarningRecoveryDI8, "");
            UpdateTextBlock(txtSetupWarningRecoveryDI9, "");
            UpdateTextBlock(txtSetupWarningRecoveryDI10, "");

            UpdateTextBlock(txtSetupUseSensor, "");
            UpdateTextBlock(txtSetupTemperCal, "");
            UpdateTextBlock(txtSetupHumiCal, "");
            UpdateTextBlock(txtDefrostStatus, "");
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumidity, "");
            UpdateTextBlock(txtWarnDI1, "");
            UpdateTextBlock(txtWarnDI2, "");
            UpdateTextBlock(txtWarnDI3, "");
            UpdateTextBlock(txtWarnDI4, "");
            UpdateTextBlock(txtWarnDI5, "");
            UpdateTextBlock(txtWarnDI6, "");
            UpdateTextBlock(txtWarnDI7, "");
            UpdateTextBlock(txtWarnDI8, "");
            UpdateTextBlock(txtWarnDI9, "");
            UpdateTextBlock(txtWarnDI10, "");
            // The warning LEDs are reset here with SetLEDForSystem(0, 0), while UpdateUI drives
            // them with SetLEDForWarning.
            SetLEDForSystem(0, 0, imgWarnDI1);
            SetLEDForSystem(0, 0, imgWarnDI2);
            SetLEDForSystem(0, 0, imgWarnDI3);
            SetLEDForSystem(0, 0, imgWarnDI4);
            SetLEDForSystem(0, 0, imgWarnDI5);
            SetLEDForSystem(0, 0, imgWarnDI6);
            SetLEDForSystem(0, 0, imgWarnDI7);
            SetLEDForSystem(0, 0, imgWarnDI8);
            SetLEDForSystem(0, 0, imgWarnDI9);
            SetLEDForSystem(0, 0, imgWarnDI10);

            UpdateTextBlock(txtCPDI1Name, "");
            UpdateTextBlock(txtCPDI2Name, "");
            UpdateTextBlock(txtCPDI3Name, "");
            UpdateTextBlock(txtCPDI4Name, "");
            UpdateTextBlock(txtCPDI5Name, "");
            UpdateTextBlock(txtCPDI6Name, "");
            UpdateTextBlock(txtCPDI7Name, "");
            UpdateTextBlock(txtCPDI8Name, "");
            UpdateTextBlock(txtCPDI9Name, "");
            UpdateTextBlock(txtCPDI10Name, "");
            UpdateTextBlock(txtCPDI1, "");
            UpdateTextBlock(txtCPDI2, "");
            UpdateTextBlock(txtCPDI3, "");
            UpdateTextBlock(txtCPDI4, "");
            UpdateTextBlock(txtCPDI5, "");
            UpdateTextBlock(txtCPDI6, "");
            UpdateTextBlock(txtCPDI7, "");
            UpdateTextBlock(txtCPDI8, "");
            UpdateTextBlock(txtCPDI9, "");
            UpdateTextBlock(txtCPDI10, "");

            UpdateTextBlock(txtATDI1Name, "");
            UpdateTextBlock(txtATDI2Name, "");
            UpdateTextBlock(txtATDI3Name, "");
            UpdateTextBlock(txtATDI4Name, "");
            UpdateTextBlock(txtATDI5Name, "");
            UpdateTextBlock(txtATDI6Name, "");
            UpdateTextBlock(txtATDI7Name, "");
            UpdateTextBlock(txtATDI8Name, "");
            UpdateTextBlock(txtATDI9Name, "");
            UpdateTextBlock(txtATDI10Name, "");
            UpdateTextBlock(txtATDI1, "");
            UpdateTextBlock(txtATDI2, "");
            UpdateTextBlock(txtATDI3, "");
            UpdateTextBlock(txtATDI4, "");
            UpdateTextBlock(txtATDI5, "");
            UpdateTextBlock(txtATDI6, "");
            UpdateTextBlock(txtATDI7, "");
            UpdateTextBlock(txtATDI8, "");
            UpdateTextBlock(txtATDI9, "");
            UpdateTextBlock(txtATDI10, "");
        }
    }
}
