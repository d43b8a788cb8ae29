/*
 * Shows a detail view for a state controller with ten digital channels and lets the user change
 * its settings. UpdateUI decodes a raw register frame through CalAddress into channel names,
 * output states, temperature and humidity, warning LEDs and setup values. It also fills the shared
 * doNames array and hands the ten output states to the ani sign board on the UI thread. The click
 * handlers read current settings from controller.recent_data, where index N holds the register at
 * address N + 200, and pass the target address to the base-class setup dialogs. The schedule image
 * opens a modal SetupWnd_DOSchedule, and each edited schedule is written back register by register
 * on a worker thread, with half-second pauses, while a wait window is shown.
 */
using Common;
using Facilities;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Util;
using XProtocol.SetupWindows;
using XProtocol.SetupWindows.DOControl;
using XProtocol.SetupWindows.DOControl.Models;
using XProtocol.SetupWindows.DOControl.ViewModels;
using XProtocol.Utility;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_StateController_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_StateController_V100 : BaseDetailView
    {
        /// <summary>
        /// Lets ShowKeyValuePanel queue ShowKeyValueCB onto the dispatcher of bdKeyValue when it is
        /// called from a thread other than the UI thread.
        /// </summary>
        private delegate void ShowKeyValuePanelDelegate(bool bShow);

        /// <summary>
        /// Refers to the schedule dialog only while it is open: it is set just before ShowDialog
        /// and cleared after the dialog closes, so schedule_OnModifySchedule can place its wait
        /// window over it. At any other time it is null.
        /// </summary>
        SetupWnd_DOSchedule doScheduleWnd = null;
        /// <summary>
        /// Holds the names of the ten channels, with index 0 for channel 1. UpdateUI refills it
        /// from every non-empty frame, and the click handlers and the sign-board handler read it
        /// for their labels. Entries stay null until the first frame arrives, and string.Format
        /// then renders them as empty text.
        /// </summary>
        string[] doNames = new string[10];

        /// <summary>
        /// Builds the controls only. No controller is assigned and the sign board's OnChangeOutSign
        /// is not subscribed, so in a view made this way clicks on the sign board send nothing.
        /// </summary>
        public DV_StateController_V100()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Takes the controller whose recent_data cache the handlers read and whose registers they
        /// write. It shows the controller's name and subscribes to the sign board, so a click on an
        /// output sends a manual command.
        /// </summary>
        public DV_StateController_V100(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            // This must be set before any handler runs, because nearly all handlers dereference
            // controller.recent_data directly.
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);
            ani.OnChangeOutSign += new OutSignBoard10.ChangeOutSignEventHandler(ani_OnChangeOutSign);
        }

        /// <summary>
        /// Turns a click on sign-board output e.Number into a bit write at address 309. The request
        /// is built from the negation of bit 0 of e.IsOn. It acts only while address 311, cached in
        /// recent_data[111], is 0, which is the value UpdateUI labels 수동모드; in any other mode the
        /// click is ignored.
        /// </summary>
        void ani_OnChangeOutSign(object sender, ChangeOutSignEventArgs e)
		{
			if (controller.recent_data[111] == 0)
			{
				// For a Number outside 1 to 10 no case matches, so bitVal stays 0 and the label is
				// built from an empty name.
				int bitVal = 0;
				string diName = string.Empty;
				switch (e.Number)
				{
					// Output n pairs its own BitMask flag with doNames[n - 1], and the name only
					// goes into the dialog label.
					case 1:
						bitVal = (int)BitMask._1;
                        diName = doNames[0];
						break;

					case 2:
						bitVal = (int)BitMask._2;
                        diName = doNames[1];
						break;

					case 3:
						bitVal = (int)BitMask._3;
                        diName = doNames[2];
						break;

					case 4:
						bitVal = (int)BitMask._4;
                        diName = doNames[3];
						break;

					case 5:
						bitVal = (int)BitMask._5;
                        diName = doNames[4];
						break;

					case 6:
						bitVal = (int)BitMask._6;
                        diName = doNames[5];
						break;

					case 7:
						bitVal = (int)BitMask._7;
                        diName = doNames[6];
						break;

					case 8:
						bitVal = (int)BitMask._8;
                        diName = doNames[7];
						break;

					case 9:
						bitVal = (int)BitMask._9;
                        diName = doNames[8];
						break;

					case 10:
						bitVal = (int)BitMask._10;
                        diName = doNames[9];
						break;
				}
                // The fourth argument is true when bit 0 of IsOn is clear. For example, IsOn 3
                // (bit 0 set) passes false and IsOn 2 passes true. The trailing false differs from
                // the warning-recovery handlers, which pass true in that position.
                SetupBitControl(string.Format("{0} 수동모드 사용", diName), 309, bitVal, ((e.IsOn & 1) > 0) == false, "ON", "OFF", false);
			}
        }

        /// <summary>
        /// Pushes all ten names and states to the sign board in one call. Off the UI thread it
        /// queues the copy with BeginInvoke and returns at once, so the board may still show the
        /// old values when the method returns. On the UI thread it runs the copy inline.
        /// </summary>
        private void UpdateOutSignDisplay(string out1Name, string out2Name, string out3Name, string out4Name, string out5Name, string out6Name, string out7Name, string out8Name, string out9Name, string out10Name,
            int bOut1, int bOut2, int bOut3, int bOut4, int bOut5, int bOut6, int bOut7, int bOut8, int bOut9, int bOut10)
        {
            // The object array must list the twenty values in the same order as the UpdateOutSign
            // parameters, because the dispatcher binds them by position.
            if (!ani.CheckAccess())
                ani.Dispatcher.BeginInvoke(new UpdateOutSign(UpdateOutSignDisplayCall), new object[] {out1Name, out2Name, out3Name, out4Name, out5Name, out6Name, out7Name, out8Name, out9Name, out10Name,
                    bOut1, bOut2, bOut3, bOut4, bOut5, bOut6, bOut7, bOut8, bOut9, bOut10});
            else
                UpdateOutSignDisplayCall(out1Name, out2Name, out3Name, out4Name, out5Name, out6Name, out7Name, out8Name, out9Name, out10Name,
                    bOut1, bOut2, bOut3, bOut4, bOut5, bOut6, bOut7, bOut8, bOut9, bOut10);
        }
        /// <summary>
        /// Matches the signature of UpdateOutSignDisplayCall so the dispatcher can invoke it with
        /// the boxed arguments.
        /// </summary>
        private delegate void UpdateOutSign(string out1Name, string out2Name, string out3Name, string out4Name, string out5Name, string out6Name, string out7Name, string out8Name, string out9Name, string out10Name, 
            int bOut1, int bOut2, int bOut3, int bOut4, int bOut5, int bOut6, int bOut7, int bOut8, int bOut9, int bOut10);
        /// <summary>
        /// Runs on the UI thread and copies each name and state onto the matching OutNName and
        /// IsOutN property of the sign board.
        /// </summary>
        private void UpdateOutSignDisplayCall(string out1Name, string out2Name, string out3Name, string out4Name, string out5Name, string out6Name, string out7Name, string out8Name, string out9Name, string out10Name,
            int bOut1, int bOut2, int bOut3, int bOut4, int bOut5, int bOut6, int bOut7, int bOut8, int bOut9, int bOut10)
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
            // States are the 0 to 3 codes built in UpdateUI: 2 for the flag from the address 220
            // word, plus 1 for the flag from the address 207 byte.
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
		/// Decodes one register frame and refreshes the view. A null or empty frame is ignored and
		/// leaves the display as it was. Otherwise the frame is expected to be long enough to reach
		/// every address read below, the highest being 311, because the reads use fixed positions
		/// with no length check.
		/// </summary>
		public override void UpdateUI(byte[] data)
		{
			if(data==null)
				return;
			
			if(data.Length == 0)
				return;

            // Names are refreshed first, because the labels, the sign board and the later click
            // handlers all read doNames.
            for (int i = 0; i < 10; i++)
            {
                doNames[i] = Util_StateController_V100.GetDIName(data, i);
            }
            // The same ten names are copied into five label groups: warnings, contact type,
            // warning recovery, sensing time and AT. A new group has to be filled here and cleared
            // in InitializeUI.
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

            // bitStartPos is the second byte of address 207, whose bits 0 to 7 carry the 1-flag
            // for outputs 1 to 8. Outputs 9 and 10 take bits 0 and 1 of the byte two positions
            // further on.
            int bitStartPos = Util.CalAddress.mGetConverterAddressPos(207) + 1;
            // The whole word at address 220 supplies the 2-flag, with bits 0 to 9 mapped to
            // outputs 1 to 10. It is the same register that drives the warning LEDs below.
            UInt16 bitValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 220);
            // Each output state is a code from 0 to 3. For example, a 220 word of 0x0005 and a 207
            // byte of 0x01 give bOut1 = 2 + 1 = 3, bOut2 = 0 and bOut3 = 2 + 0 = 2.
            int bOut1 = ((bitValue & 1) > 0) ? 2 : 0;
            bOut1 += ((data[bitStartPos] & 1) > 0) ? 1 : 0;
            int bOut2 = ((bitValue & 2) > 0) ? 2 : 0;
            bOut2 += ((data[bitStartPos] & 2) > 0) ? 1 : 0;
            int bOut3 = ((bitValue & 4) > 0) ? 2 : 0;
            bOut3 += ((data[bitStartPos] & 4) > 0) ? 1 : 0;
            int bOut4 = ((bitValue & 8) > 0) ? 2 : 0;
            bOut4 += ((data[bitStartPos] & 8) > 0) ? 1 : 0;
            int bOut5 = ((bitValue & 16) > 0) ? 2 : 0;
            bOut5 += ((data[bitStartPos] & 16) > 0) ? 1 : 0;
            int bOut6 = ((bitValue & 32) > 0) ? 2 : 0;
            bOut6 += ((data[bitStartPos] & 32) > 0) ? 1 : 0;
            int bOut7 = ((bitValue & 64) > 0) ? 2 : 0;
            bOut7 += ((data[bitStartPos] & 64) > 0) ? 1 : 0;
            int bOut8 = ((bitValue & 128) > 0) ? 2 : 0;
            bOut8 += ((data[bitStartPos] & 128) > 0) ? 1 : 0;
            int bOut9 = ((bitValue & 256) > 0) ? 2 : 0;
            // Output 9 moves to the next byte and starts over at mask 1, while its 2-flag keeps
            // counting up in the word at mask 256.
            bOut9 += ((data[bitStartPos + 2] & 1) > 0) ? 1 : 0;

            int bOut10 = ((bitValue & 512) > 0) ? 2 : 0;
            bOut10 += ((data[bitStartPos + 2] & 2) > 0) ? 1 : 0;
            
                // When UpdateUI runs off the UI thread, this copy is only queued and happens
                // later.
                UpdateOutSignDisplay(doNames[0], doNames[1], doNames[2], doNames[3], doNames[4], doNames[5], doNames[6], doNames[7], doNames[8], doNames[9], bOut1, bOut2, bOut3, bOut4, bOut5, bOut6, bOut7, bOut8, bOut9, bOut10);

            // Temperature is a signed 16-bit value in tenths. Raw 235 prints 23.5℃ and raw -35
            // prints -3.5℃; F1 keeps one decimal.
            Int16 signedShort = CalAddress.mGetConverterAddrToInt16(data, 211);
            string tempStr = string.Format("{0:F1}℃", signedShort * 0.1);
            UpdateTextBlock(curTemper, tempStr);

            // Humidity at address 212 uses the same tenths scale, so raw 605 prints 60.5%.
            signedShort = CalAddress.mGetConverterAddrToInt16(data, 212);
            tempStr = string.Format("{0:F1}%", signedShort * 0.1);
            UpdateTextBlock(curHumidity, tempStr);

            // The second byte of address 219 drives the power button image. imgPower_MouseUp reads
            // the same register from recent_data[19].
            bitStartPos = Util.CalAddress.mGetConverterAddressPos(219) + 1;

            SetImagePowerButton(imgPower, data[bitStartPos], 1);

            // In address 220, the second byte holds the warning bits for channels 1 to 8. The
            // first byte holds channels 9 and 10 in bits 0 and 1, followed by the temperature and
            // humidity sensor warnings.
            bitStartPos = Util.CalAddress.mGetConverterAddressPos(220);

            SetLEDForWarning(data[bitStartPos + 1], (byte)BitMask._1, imgWarnDI1);
            SetLEDForWarning(data[bitStartPos + 1], (byte)BitMask._2, imgWarnDI2);
            SetLEDForWarning(data[bitStartPos + 1], (byte)BitMask._3, imgWarnDI3);
            SetLEDForWarning(data[bitStartPos + 1], (byte)BitMask._4, imgWarnDI4);
            SetLEDForWarning(data[bitStartPos + 1], (byte)BitMask._5, imgWarnDI5);
            SetLEDForWarning(data[bitStartPos + 1], (byte)BitMask._6, imgWarnDI6);
            SetLEDForWarning(data[bitStartPos + 1], (byte)BitMask._7, imgWarnDI7);
            SetLEDForWarning(data[bitStartPos + 1], (byte)BitMask._8, imgWarnDI8);

            SetLEDForWarning(data[bitStartPos], (byte)BitMask._1, imgWarnDI9);
            SetLEDForWarning(data[bitStartPos], (byte)BitMask._2, imgWarnDI10);

            SetLEDForWarning(data[bitStartPos], (byte)BitMask._3, imgWarnTemperSensor);
            SetLEDForWarning(data[bitStartPos], (byte)BitMask._4, imgWarnHumiSensor);

            // Outage recovery time is in seconds. A value of 0 shows the localized unused text
            // instead of 0초, matching the 0 that btnSetupOutageRecovery_Click offers as its unused
            // choice.
            UInt16 wData = CalAddress.mGetConverterAddrToUInt16(data, 222);
            // The unused text is looked up once and reused for every field below in which 0 means
            // unused.
            string valueUnuse = Res2Str("unused");
            string valStr = (wData == 0) ? valueUnuse : string.Format("{0}초", wData);
            UpdateTextBlock(txtSetupOutageRecovery, valStr);

            wData = CalAddress.mGetConverterAddrToUInt16(data, 223);
            valStr = (wData == 0) ? valueUnuse : string.Format("{0}초", wData);
            UpdateTextBlock(txtSetupStopDelay, valStr);

            // Calibration offsets are read as an sbyte through
            // mGetConverterAddrToSByteIgnoreHighBit and shown in tenths, so raw -12 prints -1.2℃.
            sbyte sbData = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 224);
            valStr = string.Format("{0:F1}℃", sbData * 0.1);
            UpdateTextBlock(txtSetupTemperCal, valStr);

            sbData = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 225);
            valStr = string.Format("{0:F1}%", sbData * 0.1);
            UpdateTextBlock(txtSetupHumiCal, valStr);

            // Any non-zero value at address 226 counts as used and reveals the bdKeyValue panel. A
            // value of 0 hides the panel.
            wData = CalAddress.mGetConverterAddrToUInt16(data, 226);
            if (wData > 0)
            {
                UpdateTextBlock(txtSetupUseSensor, Res2Str("used"));
                ShowKeyValuePanel(true);
            }
            else
            {
                UpdateTextBlock(txtSetupUseSensor, Res2Str("unused"));
                ShowKeyValuePanel(false);
            }

            // Address 227 holds one contact-type bit per channel, with the same byte split as
            // address 220: second byte for channels 1 to 8, first byte for channels 9 and 10. A
            // clear bit shows N.O. and a set bit shows N.C.
            bitStartPos = Util.CalAddress.mGetConverterAddressPos(227);

            UpdateTextBlock(txtCPDI1, ((data[bitStartPos + 1] & 1) == 0) ? "N.O." : "N.C.");
            UpdateTextBlock(txtCPDI2, ((data[bitStartPos + 1] & 2) == 0) ? "N.O." : "N.C.");
            UpdateTextBlock(txtCPDI3, ((data[bitStartPos + 1] & 4) == 0) ? "N.O." : "N.C.");
            UpdateTextBlock(txtCPDI4, ((data[bitStartPos + 1] & 8) == 0) ? "N.O." : "N.C.");
            UpdateTextBlock(txtCPDI5, ((data[bitStartPos + 1] & 16) == 0) ? "N.O." : "N.C.");
            UpdateTextBlock(txtCPDI6, ((data[bitStartPos + 1] & 32) == 0) ? "N.O." : "N.C.");
            UpdateTextBlock(txtCPDI7, ((data[bitStartPos + 1] & 64) == 0) ? "N.O." : "N.C.");
            UpdateTextBlock(txtCPDI8, ((data[bitStartPos + 1] & 128) == 0) ? "N.O." : "N.C.");

            UpdateTextBlock(txtCPDI9, ((data[bitStartPos] & 1) == 0) ? "N.O." : "N.C.");
            UpdateTextBlock(txtCPDI10, ((data[bitStartPos] & 2) == 0) ? "N.O." : "N.C.");

            // In address 228, a set bit shows auto and a clear bit shows manual. The
            // warning-recovery buttons read the same bits from recent_data[28] to decide which
            // state to request.
            bitStartPos = Util.CalAddress.mGetConverterAddressPos(228);

            UpdateTextBlock(txtSetupWarningRecoveryDI1, ((data[bitStartPos + 1] & 1) > 0) ? Res2Str("auto") : Res2Str("manual"));
            UpdateTextBlock(txtSetupWarningRecoveryDI2, ((data[bitStartPos + 1] & 2) > 0) ? Res2Str("auto") : Res2Str("manual"));
            UpdateTextBlock(txtSetupWarningRecoveryDI3, ((data[bitStartPos + 1] & 4) > 0) ? Res2Str("auto") : Res2Str("manual"));
            UpdateTextBlock(txtSetupWarningRecoveryDI4, ((data[bitStartPos + 1] & 8) > 0) ? Res2Str("auto") : Res2Str("manual"));
            UpdateTextBlock(txtSetupWarningRecoveryDI5, ((data[bitStartPos + 1] & 16) > 0) ? Res2Str("auto") : Res2Str("manual"));
            UpdateTextBlock(txtSetupWarningRecoveryDI6, ((data[bitStartPos + 1] & 32) > 0) ? Res2Str("auto") : Res2Str("manual"));
            UpdateTextBlock(txtSetupWarningRecoveryDI7, ((data[bitStartPos + 1] & 64) > 0) ? Res2Str("auto") : Res2Str("manual"));
            UpdateTextBlock(txtSetupWarningRecoveryDI8, ((data[bitStartPos + 1] & 128) > 0) ? Res2Str("auto") : Res2Str("manual"));

            UpdateTextBlock(txtSetupWarningRecoveryDI9, ((data[bitStartPos] & 1) > 0) ? Res2Str("auto") : Res2Str("manual"));
            UpdateTextBlock(txtSetupWarningRecoveryDI10, ((data[bitStartPos] & 2) > 0) ? Res2Str("auto") : Res2Str("manual"));

            // Sensing times for the ten channels sit at consecutive addresses 229 to 238, with
            // channel n at 228 + n. A value of 0 shows the unused text.
            wData = CalAddress.mGetConverterAddrToUInt16(data, 229);
            valStr = (wData == 0) ? valueUnuse : string.Format("{0}초", wData);
            UpdateTextBlock(txtSetupInSensingTimeDO1, valStr);

            wData = CalAddress.mGetConverterAddrToUInt16(data, 230);
            valStr = (wData == 0) ? valueUnuse : string.Format("{0}초", wData);
            UpdateTextBlock(txtSetupInSensingTimeDO2, valStr);

            wData = CalAddress.mGetConverterAddrToUInt16(data, 231);
            valStr = (wData == 0) ? valueUnuse : string.Format("{0}초", wData);
            UpdateTextBlock(txtSetupInSensingTimeDO3, valStr);

            wData = CalAddress.mGetConverterAddrToUInt16(data, 232);
            valStr = (wData == 0) ? valueUnuse : string.Format("{0}초", wData);
            UpdateTextBlock(txtSetupInSensingTimeDO4, valStr);

            wData = CalAddress.mGetConverterAddrToUInt16(data, 233);
            valStr = (wData == 0) ? valueUnuse : string.Format("{0}초", wData);
            UpdateTextBlock(txtSetupInSensingTimeDO5, valStr);

            wData = CalAddress.mGetConverterAddrToUInt16(data, 234);
            valStr = (wData == 0) ? valueUnuse : string.Format("{0}초", wData);
            UpdateTextBlock(txtSetupInSensingTimeDO6, valStr);

            wData = CalAddress.mGetConverterAddrToUInt16(data, 235);
            valStr = (wData == 0) ? valueUnuse : string.Format("{0}초", wData);
            UpdateTextBlock(txtSetupInSensingTimeDO7, valStr);

            wData = CalAddress.mGetConverterAddrToUInt16(data, 236);
            valStr = (wData == 0) ? valueUnuse : string.Format("{0}초", wData);
            UpdateTextBlock(txtSetupInSensingTimeDO8, valStr);

            wData = CalAddress.mGetConverterAddrToUInt16(data, 237);
            valStr = (wData == 0) ? valueUnuse : string.Format("{0}초", wData);
            UpdateTextBlock(txtSetupInSensingTimeDO9, valStr);

            wData = CalAddress.mGetConverterAddrToUInt16(data, 238);
            valStr = (wData == 0) ? valueUnuse : string.Format("{0}초", wData);
            UpdateTextBlock(txtSetupInSensingTimeDO10, valStr);

            // AT DI
            wData = CalAddress.mGetConverterAddrToUInt16(data, 239);
            // AT values at addresses 239 to 248 print in hours with no unused case, so 0 prints as
            // 0시간.
            valStr = string.Format("{0}시간", wData);
            UpdateTextBlock(txtATDI1, valStr);

            wData = CalAddress.mGetConverterAddrToUInt16(data, 240);
            valStr = string.Format("{0}시간", wData);
            UpdateTextBlock(txtATDI2, valStr);

            wData = CalAddress.mGetConverterAddrToUInt16(data, 241);
            valStr = string.Format("{0}시간", wData);
            UpdateTextBlock(txtATDI3, valStr);

            wData = CalAddress.mGetConverterAddrToUInt16(data, 242);
            valStr = string.Format("{0}시간", wData);
            UpdateTextBlock(txtATDI4, valStr);

            wData = CalAddress.mGetConverterAddrToUInt16(data, 243);
            valStr = string.Format("{0}시간", wData);
            UpdateTextBlock(txtATDI5, valStr);

            wData = CalAddress.mGetConverterAddrToUInt16(data, 244);
            valStr = string.Format("{0}시간", wData);
            UpdateTextBlock(txtATDI6, valStr);

            wData = CalAddress.mGetConverterAddrToUInt16(data, 245);
            valStr = string.Format("{0}시간", wData);
            UpdateTextBlock(txtATDI7, valStr);

            wData = CalAddress.mGetConverterAddrToUInt16(data, 246);
            valStr = string.Format("{0}시간", wData);
            UpdateTextBlock(txtATDI8, valStr);

            wData = CalAddress.mGetConverterAddrToUInt16(data, 247);
            valStr = string.Format("{0}시간", wData);
            UpdateTextBlock(txtATDI9, valStr);

            wData = CalAddress.mGetConverterAddrToUInt16(data, 248);
            valStr = string.Format("{0}시간", wData);
            UpdateTextBlock(txtATDI10, valStr);

            // Address 311 selects the mode. A value of 0 shows 수동모드 and hides the schedule image;
            // any other value shows 스케줄 모드 and shows the image. The schedule dialog can therefore
            // be opened only in that mode, and the same 0 test gates ani_OnChangeOutSign.
            wData = CalAddress.mGetConverterAddrToUInt16(data, 311);
            if (wData == 0)
            {
                valStr = "수동모드";
                ShowControl(imgSetupSchedule, false);
            }
            else
            {
                valStr = "스케줄 모드";
                ShowControl(imgSetupSchedule, true);
            }            
            // The mode text goes to both the setup row and the header label txtMode.
            UpdateTextBlock(txtSetupOPMode, valStr);
            UpdateTextBlock(txtMode, valStr);

            // The DO setup rows show the channel names from doNames, not the type codes stored at
            // addresses 312 to 321.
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
        /// Shows or hides the key-value panel from any thread. Off the UI thread the change is
        /// queued, so callers cannot assume the panel has changed by the time this returns.
        /// </summary>
        private void ShowKeyValuePanel(bool bShow)
        {
            if (!bdKeyValue.CheckAccess())
                bdKeyValue.Dispatcher.BeginInvoke(new ShowKeyValuePanelDelegate(ShowKeyValueCB), new object[] { bShow});
            else
                ShowKeyValueCB(bShow);
        }

        /// <summary>
        /// Uses Collapsed rather than Hidden for false, so the hidden panel gives up its layout
        /// space.
        /// </summary>
        private void ShowKeyValueCB(bool bShow)
        {
            if (bShow)
                bdKeyValue.Visibility = Visibility.Visible;
            else
                bdKeyValue.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Opens the editor for address 222 with a range of 1 to 250 seconds and 0 as the unused
        /// choice. The last argument is true when recent_data[22], the cached value of address 222,
        /// is 0, which is the state UpdateUI shows as unused.
        /// </summary>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupOutageRecovery.Text, Res2Str("sec"), 222, 1.0, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[22] == 0);
        }

        /// <summary>
        /// Follows the same pattern for the stop delay at address 223, using recent_data[23] to
        /// tell whether it is currently 0.
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 223, 1.0, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[23] == 0);
        }

        /// <summary>
        /// Offers the two mode codes, 0 and 1, for address 311 and passes the cached current value
        /// from recent_data[111].
        /// </summary>
        private void btnSetupOPMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "수동모드");
            items.Add(1, "스케줄 모드");
            SetupControllerListValue("운전모드", controller.recent_data[111], 311, true, items);
        }

        /// <summary>
        /// Offers eight type codes, 0 to 7, for DO1 and sends the choice to address 312. DO2 to
        /// DO10 repeat this list for addresses 313 to 321 (DOn at 311 + n), so a change to the list
        /// has to be made in all ten handlers.
        /// </summary>
        private void btnSetupDO1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "출력");
            items.Add(1, "팬");
            items.Add(2, "전등");
            items.Add(3, "펌프");
            items.Add(4, "보일러");
            items.Add(5, "급기");
            items.Add(6, "배기");
            items.Add(7, Res2Str("damper"));
            // The label passed here is the fixed text DO1, not the channel name from doNames.
            SetupDOControl("DO1", 312, true, items);
        }

        private void btnSetupDO2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "출력");
            items.Add(1, "팬");
            items.Add(2, "전등");
            items.Add(3, "펌프");
            items.Add(4, "보일러");
            items.Add(5, "급기");
            items.Add(6, "배기");
            items.Add(7, Res2Str("damper"));
			// Address 313 follows the rule 311 + n for channel 2.
			SetupDOControl("DO2", 313, true, items);
        }

        private void btnSetupDO3_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "출력");
            items.Add(1, "팬");
            items.Add(2, "전등");
            items.Add(3, "펌프");
            items.Add(4, "보일러");
            items.Add(5, "급기");
            items.Add(6, "배기");
            items.Add(7, Res2Str("damper"));
            // Address 314 follows the rule 311 + n for channel 3.
            SetupDOControl("DO3", 314, true, items);
        }

        private void btnSetupDO4_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "출력");
            items.Add(1, "팬");
            items.Add(2, "전등");
            items.Add(3, "펌프");
            items.Add(4, "보일러");
            items.Add(5, "급기");
            items.Add(6, "배기");
            items.Add(7, Res2Str("damper"));
            // Address 315 follows the rule 311 + n for channel 4.
            SetupDOControl("DO4", 315, true, items);
        }

        private void btnSetupDO5_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "출력");
            items.Add(1, "팬");
            items.Add(2, "전등");
            items.Add(3, "펌프");
            items.Add(4, "보일러");
            items.Add(5, "급기");
            items.Add(6, "배기");
            items.Add(7, Res2Str("damper"));
            // Address 316 follows the rule 311 + n for channel 5.
            SetupDOControl("DO5", 316, true, items);
        }

        private void btnSetupDO6_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "출력");
            items.Add(1, "팬");
            items.Add(2, "전등");
            items.Add(3, "펌프");
            items.Add(4, "보일러");
            items.Add(5, "급기");
            items.Add(6, "배기");
            items.Add(7, Res2Str("damper"));
            // Address 317 follows the rule 311 + n for channel 6.
            SetupDOControl("DO6", 317, true, items);
        }

        private void btnSetupDO7_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "출력");
            items.Add(1, "팬");
            items.Add(2, "전등");
            items.Add(3, "펌프");
            items.Add(4, "보일러");
            items.Add(5, "급기");
            items.Add(6, "배기");
            items.Add(7, Res2Str("damper"));
            // Address 318 follows the rule 311 + n for channel 7.
            SetupDOControl("DO7", 318, true, items);
        }

        private void btnSetupDO8_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "출력");
            items.Add(1, "팬");
            items.Add(2, "전등");
            items.Add(3, "펌프");
            items.Add(4, "보일러");
            items.Add(5, "급기");
            items.Add(6, "배기");
            items.Add(7, Res2Str("damper"));
            // Address 319 follows the rule 311 + n for channel 8.
            SetupDOControl("DO8", 319, true, items);
        }

        private void btnSetupDO9_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "출력");
            items.Add(1, "팬");
            items.Add(2, "전등");
            items.Add(3, "펌프");
            items.Add(4, "보일러");
            items.Add(5, "급기");
            items.Add(6, "배기");
            items.Add(7, Res2Str("damper"));
            // Address 320 follows the rule 311 + n for channel 9.
            SetupDOControl("DO9", 320, true, items);
        }

        private void btnSetupDO10_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "출력");
            items.Add(1, "팬");
            items.Add(2, "전등");
            items.Add(3, "펌프");
            items.Add(4, "보일러");
            items.Add(5, "급기");
            items.Add(6, "배기");
            items.Add(7, Res2Str("damper"));
            // Address 321 for channel 10 is the last of the DO type registers. The next register,
            // 322, is not used in this view.
            SetupDOControl("DO10", 321, true, items);
        }

        /// <summary>
        /// Edits channel 1's sensing time at address 229, labelled with its name from doNames.
        /// Channel n uses address 228 + n and checks recent_data[28 + n] to tell whether the value
        /// is currently 0 (unused). The range of 1 to 250 seconds matches the other time fields.
        /// </summary>
        private void btnSetupInSensingTimeDO1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(string.Format("{0}입력감지시간", doNames[0]), txtSetupInSensingTimeDO1.Text, Res2Str("sec"), 229, 1.0, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[29] == 0);
        }

        private void btnSetupInSensingTimeDO2_Click(object sender, RoutedEventArgs e)
        {
            // Channel 2 uses address 230 and recent_data[30], keeping the offset of 200 between
            // each address and its cache index.
            SetupControllerValue_SingleMatchedValue(string.Format("{0}입력감지시간", doNames[1]), txtSetupInSensingTimeDO2.Text, Res2Str("sec"), 230, 1.0, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[30] == 0);
        }

        private void btnSetupInSensingTimeDO3_Click(object sender, RoutedEventArgs e)
        {
            // Channel 3 uses address 231 and recent_data[31].
            SetupControllerValue_SingleMatchedValue(string.Format("{0}입력감지시간", doNames[2]), txtSetupInSensingTimeDO3.Text, Res2Str("sec"), 231, 1.0, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[31] == 0);
        }

        private void btnSetupInSensingTimeDO4_Click(object sender, RoutedEventArgs e)
        {
            // Channel 4 uses address 232 and recent_data[32].
            SetupControllerValue_SingleMatchedValue(string.Format("{0}입력감지시간", doNames[3]), txtSetupInSensingTimeDO4.Text, Res2Str("sec"), 232, 1.0, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[32] == 0);
        }

        private void btnSetupInSensingTimeDO5_Click(object sender, RoutedEventArgs e)
        {
            // Channel 5 uses address 233 and recent_data[33].
            SetupControllerValue_SingleMatchedValue(string.Format("{0}입력감지시간", doNames[4]), txtSetupInSensingTimeDO5.Text, Res2Str("sec"), 233, 1.0, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[33] == 0);
        }

        private void btnSetupInSensingTimeDO6_Click(object sender, RoutedEventArgs e)
        {
            // Channel 6 uses address 234 and recent_data[34].
            SetupControllerValue_SingleMatchedValue(string.Format("{0}입력감지시간", doNames[5]), txtSetupInSensingTimeDO6.Text, Res2Str("sec"), 234, 1.0, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[34] == 0);
        }

        private void btnSetupInSensingTimeDO7_Click(object sender, RoutedEventArgs e)
        {
            // Channel 7 uses address 235 and recent_data[35].
            SetupControllerValue_SingleMatchedValue(string.Format("{0}입력감지시간", doNames[6]), txtSetupInSensingTimeDO7.Text, Res2Str("sec"), 235, 1.0, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[35] == 0);
        }

        private void btnSetupInSensingTimeDO8_Click(object sender, RoutedEventArgs e)
        {
            // Channel 8 uses address 236 and recent_data[36].
            SetupControllerValue_SingleMatchedValue(string.Format("{0}입력감지시간", doNames[7]), txtSetupInSensingTimeDO8.Text, Res2Str("sec"), 236, 1.0, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[36] == 0);
        }

        private void btnSetupInSensingTimeDO9_Click(object sender, RoutedEventArgs e)
        {
            // Channel 9 uses address 237 and recent_data[37].
            SetupControllerValue_SingleMatchedValue(string.Format("{0}입력감지시간", doNames[8]), txtSetupInSensingTimeDO9.Text, Res2Str("sec"), 237, 1.0, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[37] == 0);
        }

        private void btnSetupInSensingTimeDO10_Click(object sender, RoutedEventArgs e)
        {
            // Channel 10 uses address 238 and recent_data[38], the last of the sensing-time
            // registers that UpdateUI reads.
            SetupControllerValue_SingleMatchedValue(string.Format("{0}입력감지시간", doNames[9]), txtSetupInSensingTimeDO10.Text, Res2Str("sec"), 238, 1.0, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[38] == 0);
        }

        /// <summary>
        /// Toggles channel 1's recovery bit in address 228. bOn is the current bit taken from
        /// recent_data[wAddress - 200], which is recent_data[28]. The call passes the negation of
        /// bOn, with auto as the label for a set bit and manual for a clear bit, matching how
        /// UpdateUI prints this register.
        /// </summary>
        private void btnSetupWarningRecoveryDI1_Click(object sender, RoutedEventArgs e)
        {
            UInt16 wAddress = 228;
            int bitVal = (int)BitMask._1;
            // The cache index is derived from the address instead of being hard-coded, so changing
            // wAddress keeps the read and the write on the same register.
            bool bOn = ((controller.recent_data[wAddress - 200] & bitVal) > 0);
            SetupBitControl(string.Format("{0} 경보복귀", doNames[0]), wAddress, bitVal, (bOn == false), Res2Str("auto"), Res2Str("manual"), true);
        }

        private void btnSetupWarningRecoveryDI2_Click(object sender, RoutedEventArgs e)
        {
            UInt16 wAddress = 228;
            int bitVal = (int)BitMask._2;
            bool bOn = ((controller.recent_data[wAddress - 200] & bitVal) > 0);
            // Channel 2 differs from channel 1 only in its BitMask flag and its doNames entry.
            SetupBitControl(string.Format("{0} 경보복귀", doNames[1]), wAddress, bitVal, (bOn == false), Res2Str("auto"), Res2Str("manual"), true);
        }

        private void btnSetupWarningRecoveryDI3_Click(object sender, RoutedEventArgs e)
        {
            UInt16 wAddress = 228;
            int bitVal = (int)BitMask._3;
            bool bOn = ((controller.recent_data[wAddress - 200] & bitVal) > 0);
            SetupBitControl(string.Format("{0} 경보복귀", doNames[2]), wAddress, bitVal, (bOn == false), Res2Str("auto"), Res2Str("manual"), true);
        }

        private void btnSetupWarningRecoveryDI4_Click(object sender, RoutedEventArgs e)
        {
            UInt16 wAddress = 228;
            int bitVal = (int)BitMask._4;
            bool bOn = ((controller.recent_data[wAddress - 200] & bitVal) > 0);
            SetupBitControl(string.Format("{0} 경보복귀", doNames[3]), wAddress, bitVal, (bOn == false), Res2Str("auto"), Res2Str("manual"), true);
        }

        private void btnSetupWarningRecoveryDI5_Click(object sender, RoutedEventArgs e)
        {
            UInt16 wAddress = 228;
            int bitVal = (int)BitMask._5;
            bool bOn = ((controller.recent_data[wAddress - 200] & bitVal) > 0);
            SetupBitControl(string.Format("{0} 경보복귀", doNames[4]), wAddress, bitVal, (bOn == false), Res2Str("auto"), Res2Str("manual"), true);
        }

        private void btnSetupWarningRecoveryDI6_Click(object sender, RoutedEventArgs e)
        {
            UInt16 wAddress = 228;
            int bitVal = (int)BitMask._6;
            bool bOn = ((controller.recent_data[wAddress - 200] & bitVal) > 0);
            SetupBitControl(string.Format("{0} 경보복귀", doNames[5]), wAddress, bitVal, (bOn == false), Res2Str("auto"), Res2Str("manual"), true);
        }

        private void btnSetupWarningRecoveryDI7_Click(object sender, RoutedEventArgs e)
        {
            UInt16 wAddress = 228;
            int bitVal = (int)BitMask._7;
            bool bOn = ((controller.recent_data[wAddress - 200] & bitVal) > 0);
            SetupBitControl(string.Format("{0} 경보복귀", doNames[6]), wAddress, bitVal, (bOn == false), Res2Str("auto"), Res2Str("manual"), true);
        }

        private void btnSetupWarningRecoveryDI8_Click(object sender, RoutedEventArgs e)
        {
            UInt16 wAddress = 228;
            int bitVal = (int)BitMask._8;
            bool bOn = ((controller.recent_data[wAddress - 200] & bitVal) > 0);
            SetupBitControl(string.Format("{0} 경보복귀", doNames[7]), wAddress, bitVal, (bOn == false), Res2Str("auto"), Res2Str("manual"), true);
        }

        /// <summary>
        /// Channels 9 and 10 use the same address 228; only the BitMask flag changes. In UpdateUI
        /// their bits are read from the first byte of the register rather than the second.
        /// </summary>
        private void btnSetupWarningRecoveryDI9_Click(object sender, RoutedEventArgs e)
        {
            UInt16 wAddress = 228;
            int bitVal = (int)BitMask._9;
            bool bOn = ((controller.recent_data[wAddress - 200] & bitVal) > 0);
            SetupBitControl(string.Format("{0} 경보복귀", doNames[8]), wAddress, bitVal, (bOn == false), Res2Str("auto"), Res2Str("manual"), true);
        }

        private void btnSetupWarningRecoveryDI10_Click(object sender, RoutedEventArgs e)
        {
            UInt16 wAddress = 228;
            int bitVal = (int)BitMask._10;
            bool bOn = ((controller.recent_data[wAddress - 200] & bitVal) > 0);
            SetupBitControl(string.Format("{0} 경보복귀", doNames[9]), wAddress, bitVal, (bOn == false), Res2Str("auto"), Res2Str("manual"), true);
        }

        /// <summary>
        /// Offers unused (0) and used (1) for address 226 and passes the cached current value from
        /// recent_data[26]. UpdateUI treats any non-zero value as used.
        /// </summary>
        private void btnSetupUseSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));            
            SetupControllerListValue("센서 사용", controller.recent_data[26], 226, true, items);
        }

        private void btnSetupTemperCal_Click(object sender, RoutedEventArgs e)
        {
            // The temperature offset at address 224 takes -9.9 to 9.9℃. The factor 10.0 is the
            // reciprocal of the 0.1 that UpdateUI applies when it displays this address.
            SetupControllerValue(Res2Str("temper_cal"), txtSetupTemperCal.Text, "℃", 224, 10.0, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupHumiCal_Click(object sender, RoutedEventArgs e)
        {
            // The humidity offset at address 225 uses the same range and factor as the temperature
            // offset, with % as its unit.
            SetupControllerValue(Res2Str("humi_cal"), txtSetupHumiCal.Text, "%", 225, 10.0, "범위:-9.9~9.9%", -9.9, 9.9);
        }

        /// <summary>
        /// Builds a schedule view model from the cached registers and opens it modally. Channel n's
        /// enable flag is bit n - 1 of recent_data[110], which is address 310. Its start word for
        /// range k (0 to 2) is recent_data[49 + 3(n - 1) + k], and the matching finish word sits 30
        /// indices higher.
        /// </summary>
        private void imgSetupSchedule_MouseUp(object sender, MouseButtonEventArgs e)
        {
            DOScheduleViewModel viewModel = new DOScheduleViewModel();

            DOScheduleModel dOSchedule1 = viewModel.AddSchedule(1, doNames[0], ((controller.recent_data[110] & 0x0001) > 0));
            // Each start and finish word is split into its high and low byte before being passed
            // to AddTimeRange. For example, 0x081E gives 8 and 30.
            dOSchedule1.AddTimeRange(0, (controller.recent_data[49] & 0xff00) >> 8, (controller.recent_data[49] & 0x00ff), (controller.recent_data[79] & 0xff00) >> 8, (controller.recent_data[79] & 0x00ff));
            dOSchedule1.AddTimeRange(1, (controller.recent_data[50] & 0xff00) >> 8, (controller.recent_data[50] & 0x00ff), (controller.recent_data[80] & 0xff00) >> 8, (controller.recent_data[80] & 0x00ff));
            dOSchedule1.AddTimeRange(2, (controller.recent_data[51] & 0xff00) >> 8, (controller.recent_data[51] & 0x00ff), (controller.recent_data[81] & 0xff00) >> 8, (controller.recent_data[81] & 0x00ff));
            // Every model raises OnModifySchedule into the same handler, which writes that one
            // schedule back to the controller.
            dOSchedule1.OnModifySchedule += new DOScheduleModel.ModifyScheduleEventHandler(schedule_OnModifySchedule);
          
            DOScheduleModel dOSchedule2 = viewModel.AddSchedule(2, doNames[1], ((controller.recent_data[110] & 0x0002) > 0));
            dOSchedule2.AddTimeRange(0, (controller.recent_data[52] & 0xff00) >> 8, (controller.recent_data[52] & 0x00ff), (controller.recent_data[82] & 0xff00) >> 8, (controller.recent_data[82] & 0x00ff));
            dOSchedule2.AddTimeRange(1, (controller.recent_data[53] & 0xff00) >> 8, (controller.recent_data[53] & 0x00ff), (controller.recent_data[83] & 0xff00) >> 8, (controller.recent_data[83] & 0x00ff));
            dOSchedule2.AddTimeRange(2, (controller.recent_data[54] & 0xff00) >> 8, (controller.recent_data[54] & 0x00ff), (controller.recent_data[84] & 0xff00) >> 8, (controller.recent_data[84] & 0x00ff));
            dOSchedule2.OnModifySchedule += new DOScheduleModel.ModifyScheduleEventHandler(schedule_OnModifySchedule);

            DOScheduleModel dOSchedule3 = viewModel.AddSchedule(3, doNames[2], ((controller.recent_data[110] & 0x0004) > 0));
            dOSchedule3.AddTimeRange(0, (controller.recent_data[55] & 0xff00) >> 8, (controller.recent_data[55] & 0x00ff), (controller.recent_data[85] & 0xff00) >> 8, (controller.recent_data[85] & 0x00ff));
            dOSchedule3.AddTimeRange(1, (controller.recent_data[56] & 0xff00) >> 8, (controller.recent_data[56] & 0x00ff), (controller.recent_data[86] & 0xff00) >> 8, (controller.recent_data[86] & 0x00ff));
            dOSchedule3.AddTimeRange(2, (controller.recent_data[57] & 0xff00) >> 8, (controller.recent_data[57] & 0x00ff), (controller.recent_data[87] & 0xff00) >> 8, (controller.recent_data[87] & 0x00ff));
            dOSchedule3.OnModifySchedule += new DOScheduleModel.ModifyScheduleEventHandler(schedule_OnModifySchedule);

            DOScheduleModel dOSchedule4 = viewModel.AddSchedule(4, doNames[3], ((controller.recent_data[110] & 0x0008) > 0));
            dOSchedule4.AddTimeRange(0, (controller.recent_data[58] & 0xff00) >> 8, (controller.recent_data[58] & 0x00ff), (controller.recent_data[88] & 0xff00) >> 8, (controller.recent_data[88] & 0x00ff));
            dOSchedule4.AddTimeRange(1, (controller.recent_data[59] & 0xff00) >> 8, (controller.recent_data[59] & 0x00ff), (controller.recent_data[89] & 0xff00) >> 8, (controller.recent_data[89] & 0x00ff));
            dOSchedule4.AddTimeRange(2, (controller.recent_data[60] & 0xff00) >> 8, (controller.recent_data[60] & 0x00ff), (controller.recent_data[90] & 0xff00) >> 8, (controller.recent_data[90] & 0x00ff));
            dOSchedule4.OnModifySchedule += new DOScheduleModel.ModifyScheduleEventHandler(schedule_OnModifySchedule);
            
            DOScheduleModel dOSchedule5 = viewModel.AddSchedule(5, doNames[4], ((controller.recent_data[110] & 0x0010) > 0));
            dOSchedule5.AddTimeRange(0, (controller.recent_data[61] & 0xff00) >> 8, (controller.recent_data[61] & 0x00ff), (controller.recent_data[91] & 0xff00) >> 8, (controller.recent_data[91] & 0x00ff));
            dOSchedule5.AddTimeRange(1, (controller.recent_data[62] & 0xff00) >> 8, (controller.recent_data[62] & 0x00ff), (controller.recent_data[92] & 0xff00) >> 8, (controller.recent_data[92] & 0x00ff));
            dOSchedule5.AddTimeRange(2, (controller.recent_data[63] & 0xff00) >> 8, (controller.recent_data[63] & 0x00ff), (controller.recent_data[93] & 0xff00) >> 8, (controller.recent_data[93] & 0x00ff));
            dOSchedule5.OnModifySchedule += new DOScheduleModel.ModifyScheduleEventHandler(schedule_OnModifySchedule);

            DOScheduleModel dOSchedule6 = viewModel.AddSchedule(6, doNames[5], ((controller.recent_data[110] & 0x0020) > 0));
            dOSchedule6.AddTimeRange(0, (controller.recent_data[64] & 0xff00) >> 8, (controller.recent_data[64] & 0x00ff), (controller.recent_data[94] & 0xff00) >> 8, (controller.recent_data[94] & 0x00ff));
            dOSchedule6.AddTimeRange(1, (controller.recent_data[65] & 0xff00) >> 8, (controller.recent_data[65] & 0x00ff), (controller.recent_data[95] & 0xff00) >> 8, (controller.recent_data[95] & 0x00ff));
            dOSchedule6.AddTimeRange(2, (controller.recent_data[66] & 0xff00) >> 8, (controller.recent_data[66] & 0x00ff), (controller.recent_data[96] & 0xff00) >> 8, (controller.recent_data[96] & 0x00ff));
            dOSchedule6.OnModifySchedule += new DOScheduleModel.ModifyScheduleEventHandler(schedule_OnModifySchedule);

            DOScheduleModel dOSchedule7 = viewModel.AddSchedule(7, doNames[6], ((controller.recent_data[110] & 0x0040) > 0));
            dOSchedule7.AddTimeRange(0, (controller.recent_data[67] & 0xff00) >> 8, (controller.recent_data[67] & 0x00ff), (controller.recent_data[97] & 0xff00) >> 8, (controller.recent_data[97] & 0x00ff));
            dOSchedule7.AddTimeRange(1, (controller.recent_data[68] & 0xff00) >> 8, (controller.recent_data[68] & 0x00ff), (controller.recent_data[98] & 0xff00) >> 8, (controller.recent_data[98] & 0x00ff));
            dOSchedule7.AddTimeRange(2, (controller.recent_data[69] & 0xff00) >> 8, (controller.recent_data[69] & 0x00ff), (controller.recent_data[99] & 0xff00) >> 8, (controller.recent_data[99] & 0x00ff));
            dOSchedule7.OnModifySchedule += new DOScheduleModel.ModifyScheduleEventHandler(schedule_OnModifySchedule);

            DOScheduleModel dOSchedule8 = viewModel.AddSchedule(8, doNames[7], ((controller.recent_data[110] & 0x0080) > 0));
            dOSchedule8.AddTimeRange(0, (controller.recent_data[70] & 0xff00) >> 8, (controller.recent_data[70] & 0x00ff), (controller.recent_data[100] & 0xff00) >> 8, (controller.recent_data[100] & 0x00ff));
            dOSchedule8.AddTimeRange(1, (controller.recent_data[71] & 0xff00) >> 8, (controller.recent_data[71] & 0x00ff), (controller.recent_data[101] & 0xff00) >> 8, (controller.recent_data[101] & 0x00ff));
            dOSchedule8.AddTimeRange(2, (controller.recent_data[72] & 0xff00) >> 8, (controller.recent_data[72] & 0x00ff), (controller.recent_data[102] & 0xff00) >> 8, (controller.recent_data[102] & 0x00ff));
            dOSchedule8.OnModifySchedule += new DOScheduleModel.ModifyScheduleEventHandler(schedule_OnModifySchedule);

            DOScheduleModel dOSchedule9 = viewModel.AddSchedule(9, doNames[8], ((controller.recent_data[110] & 0x0100) > 0));
            dOSchedule9.AddTimeRange(0, (controller.recent_data[73] & 0xff00) >> 8, (controller.recent_data[73] & 0x00ff), (controller.recent_data[103] & 0xff00) >> 8, (controller.recent_data[103] & 0x00ff));
            dOSchedule9.AddTimeRange(1, (controller.recent_data[74] & 0xff00) >> 8, (controller.recent_data[74] & 0x00ff), (controller.recent_data[104] & 0xff00) >> 8, (controller.recent_data[104] & 0x00ff));
            dOSchedule9.AddTimeRange(2, (controller.recent_data[75] & 0xff00) >> 8, (controller.recent_data[75] & 0x00ff), (controller.recent_data[105] & 0xff00) >> 8, (controller.recent_data[105] & 0x00ff));
            dOSchedule9.OnModifySchedule += new DOScheduleModel.ModifyScheduleEventHandler(schedule_OnModifySchedule);

            // Channel 10's enable flag is mask 0x0200, bit 9, the highest of the ten. Its finish
            // words at indices 106 to 108 end just before the mode register cached at 111.
            DOScheduleModel dOSchedule10 = viewModel.AddSchedule(10, doNames[9], ((controller.recent_data[110] & 0x0200) > 0));
            dOSchedule10.AddTimeRange(0, (controller.recent_data[76] & 0xff00) >> 8, (controller.recent_data[76] & 0x00ff), (controller.recent_data[106] & 0xff00) >> 8, (controller.recent_data[106] & 0x00ff));
            dOSchedule10.AddTimeRange(1, (controller.recent_data[77] & 0xff00) >> 8, (controller.recent_data[77] & 0x00ff), (controller.recent_data[107] & 0xff00) >> 8, (controller.recent_data[107] & 0x00ff));
            dOSchedule10.AddTimeRange(2, (controller.recent_data[78] & 0xff00) >> 8, (controller.recent_data[78] & 0x00ff), (controller.recent_data[108] & 0xff00) >> 8, (controller.recent_data[108] & 0x00ff));
            dOSchedule10.OnModifySchedule += new DOScheduleModel.ModifyScheduleEventHandler(schedule_OnModifySchedule);

            // doScheduleWnd is assigned before ShowDialog so the modify handler, which runs while
            // the dialog is open, can show its wait window over it. ShowDialog blocks until the
            // dialog closes, and the field is cleared afterwards.
            doScheduleWnd = new SetupWnd_DOSchedule(viewModel);
            doScheduleWnd.ShowDialog();
            doScheduleWnd = null;
        }

        /// <summary>
        /// Writes one edited schedule to the controller. It runs on a worker thread because it
        /// sleeps 500 ms between writes, for up to seven writes and three seconds of sleep in
        /// total. The schedule's Number (1 to 10) selects the enable bit and the six time
        /// addresses.
        /// </summary>
        private void ChangeSchedule(Object obj)
        {
            DOScheduleModel schedule = obj as DOScheduleModel;
            int bitDO = 0x0000;
            UInt16 wStartH1M1 = 0, wFinishH1M1 = 0, wStartH2M2 = 0, wFinishH2M2 = 0, wStartH3M3 = 0, wFinishH3M3 = 0;
            // Channel n's start address for range k is 249 + 3(n - 1) + k, and its finish address
            // is 30 higher. For example, channel 3, range 1 gives start 256 and finish 286, the
            // same words that imgSetupSchedule_MouseUp read from recent_data[56] and [86].
            switch(schedule.Number)
            {
                case 1:
                    bitDO = (int)BitMask._1;
                    wStartH1M1 = 249;
                    wFinishH1M1 = 279;
                    wStartH2M2 = 250;
                    wFinishH2M2 = 280;
                    wStartH3M3 = 251;
                    wFinishH3M3 = 281;
                    break;

                case 2:
                    bitDO = (int)BitMask._2;
                    wStartH1M1 = 252;
                    wFinishH1M1 = 282;
                    wStartH2M2 = 253;
                    wFinishH2M2 = 283;
                    wStartH3M3 = 254;
                    wFinishH3M3 = 284;
                    break;

                case 3:
                    bitDO = (int)BitMask._3;
                    wStartH1M1 = 255;
                    wFinishH1M1 = 285;
                    wStartH2M2 = 256;
                    wFinishH2M2 = 286;
                    wStartH3M3 = 257;
                    wFinishH3M3 = 287;
                    break;

                case 4:
                    bitDO = (int)BitMask._4;
                    wStartH1M1 = 258;
                    wFinishH1M1 = 288;
                    wStartH2M2 = 259;
                    wFinishH2M2 = 289;
                    wStartH3M3 = 260;
                    wFinishH3M3 = 290;
                    break;

                case 5:
                    bitDO = (int)BitMask._5;
                    wStartH1M1 = 261;
                    wFinishH1M1 = 291;
                    wStartH2M2 = 262;
                    wFinishH2M2 = 292;
                    wStartH3M3 = 263;
                    wFinishH3M3 = 293;
                    break;

                case 6:
                    bitDO = (int)BitMask._6;
                    wStartH1M1 = 264;
                    wFinishH1M1 = 294;
                    wStartH2M2 = 265;
                    wFinishH2M2 = 295;
                    wStartH3M3 = 266;
                    wFinishH3M3 = 296;
                    break;

                case 7:
                    bitDO = (int)BitMask._7;
                    wStartH1M1 = 267;
                    wFinishH1M1 = 297;
                    wStartH2M2 = 268;
                    wFinishH2M2 = 298;
                    wStartH3M3 = 269;
                    wFinishH3M3 = 299;
                    break;

                case 8:
                    bitDO = (int)BitMask._8;
                    wStartH1M1 = 270;
                    wFinishH1M1 = 300;
                    wStartH2M2 = 271;
                    wFinishH2M2 = 301;
                    wStartH3M3 = 272;
                    wFinishH3M3 = 302;
                    break;

                case 9:
                    bitDO = (int)BitMask._9;
                    wStartH1M1 = 273;
                    wFinishH1M1 = 303;
                    wStartH2M2 = 274;
                    wFinishH2M2 = 304;
                    wStartH3M3 = 275;
                    wFinishH3M3 = 305;
                    break;

                case 10:
                    bitDO = (int)BitMask._10;
                    wStartH1M1 = 276;
                    wFinishH1M1 = 306;
                    wStartH2M2 = 277;
                    wFinishH2M2 = 307;
                    wStartH3M3 = 278;
                    wFinishH3M3 = 308;
                    break;
            }

            // A Number outside 1 to 10 falls back to the first channel's name for the labels. No
            // case of the switch above matched in that case, so bitDO and all six addresses stay
            // 0.
            string doName = (schedule.Number >= 1 && schedule.Number <= doNames.Length) ? doNames[schedule.Number - 1] : doNames[0];

			// The current enable flag comes from the cached recent_data[110], not from a fresh
			// read, so the comparison is only as current as the last cached values.
			bool bOnCurrent = ((controller.recent_data[110] & bitDO) > 0);

            // The enable word at address 310 is rewritten only when the flag differs, and then as
            // a whole word with only this channel's bit changed. For example, a cached 0x0005 with
            // bitDO 0x0002 turned on writes 0x0007, and with bitDO 0x0001 turned off it writes
            // 0x0004.
            if(bOnCurrent != schedule.IsScheduleOn)
            {
                int tempBit = controller.recent_data[110];
                if (schedule.IsScheduleOn)
                {
                    tempBit |= bitDO;
                }
                else
                {
                    // ~bitDO clears only this channel's bit and keeps the rest of the word.
                    int iTempBit = (~bitDO);
                    tempBit &= iTempBit;
                }
                XProtocolManager.Instance().SetValueForController(controller, 310, tempBit, string.Format("{0} 스케줄 사용", doName), "", 1.0, 0);
                // Pauses after the enable write. The same 500 ms gap follows each time write
                // except the last.
                Thread.Sleep(500);
            }

            // MergeStartHourMin(k) combines range k back into one word for its start register, and
            // MergeFinishHourMin(k) does the same for the finish register. The six time writes are
            // sent whether or not their values changed.
            int hourMin = schedule.MergeStartHourMin(0);
            
            XProtocolManager.Instance().SetValueForController(controller, wStartH1M1, hourMin, string.Format("{0} 시작시간 1", doName), "", 1.0, 0);
            Thread.Sleep(500);

            hourMin = schedule.MergeFinishHourMin(0);
            XProtocolManager.Instance().SetValueForController(controller, wFinishH1M1, hourMin, string.Format("{0} 종료시간 1", doName), "", 1.0, 0);
            Thread.Sleep(500);

            hourMin = schedule.MergeStartHourMin(1);
            XProtocolManager.Instance().SetValueForController(controller, wStartH2M2, hourMin, string.Format("{0} 시작시간 2", doName), "", 1.0, 0);
            Thread.Sleep(500);

            hourMin = schedule.MergeFinishHourMin(1);
            XProtocolManager.Instance().SetValueForController(controller, wFinishH2M2, hourMin, string.Format("{0} 종료시간 2", doName), "", 1.0, 0);
            Thread.Sleep(500);

            hourMin = schedule.MergeStartHourMin(2);
            XProtocolManager.Instance().SetValueForController(controller, wStartH3M3, hourMin, string.Format("{0} 시작시간 3", doName), "", 1.0, 0);
            Thread.Sleep(500);

            hourMin = schedule.MergeFinishHourMin(2);
            XProtocolManager.Instance().SetValueForController(controller, wFinishH3M3, hourMin, string.Format("{0} 종료시간 3", doName), "", 1.0, 0);

        }

        /// <summary>
        /// Starts ChangeSchedule on a new thread with the changed model, then shows a wait window
        /// over the open schedule dialog with 15 as its argument. The UI thread is therefore not
        /// held by the paced writes. Each modification starts its own thread.
        /// </summary>
        private void schedule_OnModifySchedule(Object sender)
        {
            new Thread(new ParameterizedThreadStart(ChangeSchedule)).Start(sender);

            ShowAutoCloseWaitWindow(doScheduleWnd, 15);
        }

        /// <summary>
        /// Shows an error and stops when there is no controller. Otherwise it asks for a power
        /// change at address 219, passing the cached recent_data[19] as the current value.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            SetupChangePowerValue(219, (UInt16)controller.recent_data[19], 1);
        }

        /// <summary>
        /// Resets the view to a blank state. It stops the sign-board animation, sets the power
        /// button image with value 0, clears the text labels and sets the ten warning LEDs through
        /// SetLEDForSystem with zeros. doNames is left untouched, so the handlers keep the last
        /// names until the next frame.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);
            SetImagePowerButton(imgPower, 0, 0);
            UpdateTextBlock(txtSetupOutageRecovery, string.Empty);
            UpdateTextBlock(txtSetupStopDelay, string.Empty);
            UpdateTextBlock(txtSetupOPMode, string.Empty);

            UpdateTextBlock(txtSetupDO1, string.Empty);
            UpdateTextBlock(txtSetupDO2, string.Empty);
            UpdateTextBlock(txtSetupDO3, string.Empty);
            UpdateTextBlock(txtSetupDO4, string.Empty);
            UpdateTextBlock(txtSetupDO5, string.Empty);
            UpdateTextBlock(txtSetupDO6, string.Empty);
            UpdateTextBlock(txtSetupDO7, string.Empty);
            UpdateTextBlock(txtSetupDO8, string.Empty);
            UpdateTextBlock(txtSetupDO9, string.Empty);
            UpdateTextBlock(txtSetupDO10, string.Empty);

            UpdateTextBlock(txtSetupInSensingTimeDO1Name, string.Empty);
            UpdateTextBlock(txtSetupInSensingTimeDO2Name, string.Empty);
            UpdateTextBlock(txtSetupInSensingTimeDO3Name, string.Empty);
            UpdateTextBlock(txtSetupInSensingTimeDO4Name, string.Empty);
            UpdateTextBlock(txtSetupInSensingTimeDO5Name, string.Empty);
            UpdateTextBlock(txtSetupInSensingTimeDO6Name, string.Empty);
            UpdateTextBlock(txtSetupInSensingTimeDO7Name, string.Empty);
            UpdateTextBlock(txtSetupInSensingTimeDO8Name, string.Empty);
            UpdateTextBlock(txtSetupInSensingTimeDO9Name, string.Empty);
            UpdateTextBlock(txtSetupInSensingTimeDO10Name, string.Empty);

            UpdateTextBlock(txtSetupInSensingTimeDO1, string.Empty);
            UpdateTextBlock(txtSetupInSensingTimeDO2, string.Empty);
            UpdateTextBlock(txtSetupInSensingTimeDO3, string.Empty);
            UpdateTextBlock(txtSetupInSensingTimeDO4, string.Empty);
            UpdateTextBlock(txtSetupInSensingTimeDO5, string.Empty);
            UpdateTextBlock(txtSetupInSensingTimeDO6, string.Empty);
            UpdateTextBlock(txtSetupInSensingTimeDO7, string.Empty);
            UpdateTextBlock(txtSetupInSensingTimeDO8, string.Empty);
            UpdateTextBlock(txtSetupInSensingTimeDO9, string.Empty);
            UpdateTextBlock(txtSetupInSensingTimeDO10, string.Empty);

            UpdateTextBlock(txtSetupWarningRecoveryDI1Name, string.Empty);
            UpdateTextBlock(txtSetupWarningRecoveryDI2Name, string.Empty);
            UpdateTextBlock(txtSetupWarningRecoveryDI3Name, string.Empty);
            UpdateTextBlock(txtSetupWarningRecoveryDI4Name, string.Empty);
            UpdateTextBlock(txtSetupWarningRecoveryDI5Name, string.Empty);
            UpdateTextBlock(txtSetupWarningRecoveryDI6Name, string.Empty);
            UpdateTextBlock(txtSetupWarningRecoveryDI7Name, string.Empty);
            UpdateTextBlock(txtSetupWarningRecoveryDI8Name, string.Empty);
            UpdateTextBlock(txtSetupWarningRecoveryDI9Name, string.Empty);
            UpdateTextBlock(txtSetupWarningRecoveryDI10Name, string.Empty);

            UpdateTextBlock(txtSetupWarningRecoveryDI1, string.Empty);
            UpdateTextBlock(txtSetupWarningRecoveryDI2, string.Empty);
            UpdateTextBlock(txtSetupWarningRecoveryDI3, string.Empty);
            UpdateTextBlock(txtSetupWarningRecoveryDI4, string.Empty);
            UpdateTextBlock(txtSetupWarningRecoveryDI5, string.Empty);
            UpdateTextBlock(txtSetupWarningRecoveryDI6, string.Empty);
            UpdateTextBlock(txtSetupWarningRecoveryDI7, string.Empty);
            UpdateTextBlock(txtSetupWarningRecoveryDI8, string.Empty);
            UpdateTextBlock(txtSetupWarningRecoveryDI9, string.Empty);
            UpdateTextBlock(txtSetupWarningRecoveryDI10, string.Empty);

            UpdateTextBlock(txtSetupUseSensor, string.Empty);
            UpdateTextBlock(txtSetupTemperCal, string.Empty);
            UpdateTextBlock(txtSetupHumiCal, string.Empty);
            UpdateTextBlock(txtDefrostStatus, string.Empty);

            UpdateTextBlock(curTemper, string.Empty);
            UpdateTextBlock(curHumidity, string.Empty);

            UpdateTextBlock(txtWarnDI1, string.Empty);
            UpdateTextBlock(txtWarnDI2, string.Empty);
            UpdateTextBlock(txtWarnDI3, string.Empty);
            UpdateTextBlock(txtWarnDI4, string.Empty);
            UpdateTextBlock(txtWarnDI5, string.Empty);
            UpdateTextBlock(txtWarnDI6, string.Empty);
            UpdateTextBlock(txtWarnDI7, string.Empty);
            UpdateTextBlock(txtWarnDI8, string.Empty);
            UpdateTextBlock(txtWarnDI9, string.Empty);
            UpdateTextBlock(txtWarnDI10, string.Empty);

            // The LEDs are reset with SetLEDForSystem rather than with the SetLEDForWarning that
            // UpdateUI uses to set them from the warning bits.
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

            // The contact-type name and value labels are cleared here so that no stale N.O. or
            // N.C. text stays on screen before the next frame.
            UpdateTextBlock(txtCPDI1Name, string.Empty);
            UpdateTextBlock(txtCPDI2Name, string.Empty);
            UpdateTextBlock(txtCPDI3Name, string.Empty);
            UpdateTextBlock(txtCPDI4Name, string.Empty);
            UpdateTextBlock(txtCPDI5Name, string.Empty);
            UpdateTextBlock(txtCPDI6Name, string.Empty);
            UpdateTextBlock(txtCPDI7Name, string.Empty);
            UpdateTextBlock(txtCPDI8Name, string.Empty);
            UpdateTextBlock(txtCPDI9Name, string.Empty);
            UpdateTextBlock(txtCPDI10Name, string.Empty);

            UpdateTextBlock(txtCPDI1, string.Empty);
            UpdateTextBlock(txtCPDI2, string.Empty);
            UpdateTextBlock(txtCPDI3, string.Empty);
            UpdateTextBlock(txtCPDI4, string.Empty);
            UpdateTextBlock(txtCPDI5, string.Empty);
            UpdateTextBlock(txtCPDI6, string.Empty);
            UpdateTextBlock(txtCPDI7, string.Empty);
            UpdateTextBlock(txtCPDI8, string.Empty);
            UpdateTextBlock(txtCPDI9, string.Empty);
            UpdateTextBlock(txtCPDI10, string.Empty);

            UpdateTextBlock(txtATDI1Name, string.Empty);
            UpdateTextBlock(txtATDI2Name, string.Empty);
            UpdateTextBlock(txtATDI3Name, string.Empty);
            UpdateTextBlock(txtATDI4Name, string.Empty);
            UpdateTextBlock(txtATDI5Name, string.Empty);
            UpdateTextBlock(txtATDI6Name, string.Empty);
            UpdateTextBlock(txtATDI7Name, string.Empty);
            UpdateTextBlock(txtATDI8Name, string.Empty);
            UpdateTextBlock(txtATDI9Name, string.Empty);
            UpdateTextBlock(txtATDI10Name, string.Empty);

            UpdateTextBlock(txtATDI1, string.Empty);
            UpdateTextBlock(txtATDI2, string.Empty);
            UpdateTextBlock(txtATDI3, string.Empty);
            UpdateTextBlock(txtATDI4, string.Empty);
            UpdateTextBlock(txtATDI5, string.Empty);
            UpdateTextBlock(txtATDI6, string.Empty);
            UpdateTextBlock(txtATDI7, string.Empty);
            UpdateTextBlock(txtATDI8, string.Empty);
            UpdateTextBlock(txtATDI9, string.Empty);
            UpdateTextBlock(txtATDI10, string.Empty);
        }
    }
}
