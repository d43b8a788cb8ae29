/*
 * Shows one HVAC controller's live values through a model shared with the XAML, and turns button
 * clicks into setting writes at fixed register addresses. UpdateUI hands each non-empty buffer to
 * that model, then decodes the schedule block (addresses 270 to 291 and 374 to 383) into
 * WndSchedulemodel, the model the modal schedule window is built on. Handlers read current values
 * from the model or from the controller's recent_data, indexed by address minus 200, and pass
 * title, scale and range to the base-class setup helpers. The schedule window calls back through
 * two delegates, and a one-second timer blinks two stop indicators.
 */
using Common;
using Facilities;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Util;
using XControls;
using MessageBox = System.Windows.MessageBox;

namespace XProtocol.DetailView
{
    public partial class DV_HVAC_MIDENIX_V102 : BaseDetailView
    {
        /// <summary>
        /// Taken from the view's resources in Init rather than created here, so the XAML bindings
        /// and the code-behind work on the same instance; UpdateUI feeds it and most click handlers
        /// read their current display strings from it.
        /// </summary>
        XProtocol.DetailView.Models.DV_HVAC_MIDENIX_V102Model model;

        /// <summary>
        /// Assigns no controller, so Init skips copying a controller name, and handlers that check
        /// for a controller report an invalid-controller error instead of writing.
        /// </summary>
        public DV_HVAC_MIDENIX_V102()
        {
            // InitializeComponent has to come first, because Init looks up the "model" resource
            // that the XAML declares.
            this.InitializeComponent();
            this.Init();
        }

        /// <summary>
        /// Holds the schedule window only while it is shown modally; btnSchedule2_Click clears it
        /// once the dialog closes.
        /// </summary>
        public XProtocol.SetupWindows.SetupWndForSchedule3 WndSchedule = null;
        /// <summary>
        /// Created once with the view and kept across windows: UpdateUI refreshes it on every
        /// buffer, and each new schedule window is constructed on this same instance, so it opens
        /// already showing the last decoded schedule.
        /// </summary>
        public XProtocol.SetupWindows.Models.SetupWndForSchedule3Model WndSchedulemodel = new XProtocol.SetupWindows.Models.SetupWndForSchedule3Model();
        /// <summary>
        /// Drives the one-second blink of the halon and remote stop texts; started in Init and
        /// again on Loaded, stopped on Unloaded so it does not tick while the view is out of the
        /// visual tree.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer stopFlickerTimer = null;
        /// <summary>
        /// The controller is stored before Init runs, because Init copies its name into the model.
        /// </summary>
        public DV_HVAC_MIDENIX_V102(Common.Controller ctrl)
        {
            this.InitializeComponent();
            this.controller = ctrl;
            this.Init();
        }

        private void Init()
        {
            // The key "model" has to match the resource declared in the XAML, since this instance
            // is the one the bindings display.
            this.model = this.Resources["model"] as XProtocol.DetailView.Models.DV_HVAC_MIDENIX_V102Model;

            // Only the name is copied here; without a controller the model keeps whatever name it
            // starts with.
            if (this.controller != null)
                this.model.ControllerName = this.controller.Name;

            // With a one-second interval each indicator spends one second visible and one second
            // hidden while its flag is set.
            this.stopFlickerTimer = new System.Windows.Threading.DispatcherTimer();
            this.stopFlickerTimer.Tick += new System.EventHandler(this.stopFlickerTimer_Tick);
            this.stopFlickerTimer.Interval = new System.TimeSpan(0, 0, 1);
            this.stopFlickerTimer.Start();
            // Pairing Start with Loaded and Stop with Unloaded means a view that is removed and
            // added again resumes blinking.
            this.Loaded += (s, e) => this.stopFlickerTimer.Start();
            this.Unloaded += (s, e) => this.stopFlickerTimer.Stop();
        }
    

        /// <summary>
        /// DispatcherTimer raises Tick on the UI thread, so Visibility can be set directly. Each
        /// indicator flips between Visible and Hidden on every tick while its model flag is true;
        /// Hidden rather than Collapsed keeps its layout space, so nothing around it shifts as it
        /// blinks.
        /// </summary>
        private void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if(model.System_Halon)
            {
                if (this.txtHaronStop.Visibility == Visibility.Visible)
                    this.txtHaronStop.Visibility = Visibility.Hidden;
                else
                    txtHaronStop.Visibility = Visibility.Visible;
            }
            else
            {
                // Forcing Hidden when the flag clears stops the text from staying on screen if the
                // flag dropped during a visible phase.
                this.txtHaronStop.Visibility = Visibility.Hidden;
            }
            
            // Checked separately from the halon flag, so either text can blink while the other
            // stays hidden.
            if(model.System_RemoteStop)
            {
                if (this.txtRemoteStop.Visibility == Visibility.Visible)
                    this.txtRemoteStop.Visibility = Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = Visibility.Visible;
            }
            else
            {
                this.txtRemoteStop.Visibility = Visibility.Hidden;
            }
           
        }

        /// <summary>
        /// Called with each raw buffer from the controller; a null or empty buffer leaves both
        /// models untouched. The main model parses the buffer itself, and the rest of the method
        /// decodes only the schedule block into WndSchedulemodel, then calls its UIUpdate once.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;

            if (data.Length == 0)
                return;
            short itemp;
            ushort stemp;
            ushort htemp;
            string temp1 = string.Empty;
            model.Update(data);

            // The word at address 270 is the schedule on/off value: 0 gives the "unused" label and
            // any other value "used", matching the 0/1 list offered by btnSetupScheduleUse_Click.
            stemp = CalAddress.mGetConverterAddrToUInt16(data, 270); //200부터 시작
            temp1 = string.Empty;
            if (stemp == 0)
            {
                temp1 = Res2Str("unused");
            }
            else
                temp1 = Res2Str("used");

            WndSchedulemodel.UseSchedule = temp1;
            
            // The word at 271 is the step mask that btnSetupScheduleStep_Click writes as the
            // single bit 1 << (step - 1).
            stemp = CalAddress.mGetConverterAddrToUInt16(data, 271);

            // The step text shows maxstep, followed by the step suffix. For a value of 4 the text
            // is the step count 3, not the number 4.
            // maxstep is the position of the highest set bit in the low ten bits. For example,
            // 0x0004 gives 3 and 0x0005 also gives 3, so gaps below the top bit do not matter. If
            // none of those bits are set, the result is 0 and every step is marked unused.
            int maxstep = 0;
            // Bits 10 to 15 are never looked at, so a mask of 0x0400 alone yields 0.
            for (int i = 0; i < 10; i++)
            {
                if((stemp & (1 << i)) != 0)
                {
                    maxstep = i + 1;
                }
            }
            WndSchedulemodel.SetStep = string.Format("{0}{1}", maxstep, Res2Str("step_2"));

            // Each StepNUse flag is true for steps 1 through maxstep; with maxstep 3, steps 1 to 3
            // are enabled and 4 to 10 disabled.
            WndSchedulemodel.Step1Use = maxstep >= 1 ? true : false;
            WndSchedulemodel.Step2Use = maxstep >= 2 ? true : false;
            WndSchedulemodel.Step3Use = maxstep >= 3 ? true : false;
            WndSchedulemodel.Step4Use = maxstep >= 4 ? true : false;
            WndSchedulemodel.Step5Use = maxstep >= 5 ? true : false;
            WndSchedulemodel.Step6Use = maxstep >= 6 ? true : false;
            WndSchedulemodel.Step7Use = maxstep >= 7 ? true : false;
            WndSchedulemodel.Step8Use = maxstep >= 8 ? true : false;
            WndSchedulemodel.Step9Use = maxstep >= 9 ? true : false;
            WndSchedulemodel.Step10Use = maxstep >= 10 ? true : false;



            // Run times sit at the even addresses 272 to 290 and stop times at the odd addresses
            // 273 to 291, one word per time. The high-byte reading goes before the hour label and
            // the low-byte reading before the minute label, so readings of 8 and 30 produce 8, the
            // hour text, 30, the minute text.
            WndSchedulemodel.SetRunTime01 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 272).ToString(), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 272), Res2Str("minute"));
            WndSchedulemodel.SetRunTime02 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 274).ToString(), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 274), Res2Str("minute"));
            WndSchedulemodel.SetRunTime03 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 276).ToString(), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 276), Res2Str("minute"));
            WndSchedulemodel.SetRunTime04 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 278).ToString(), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 278), Res2Str("minute"));
            WndSchedulemodel.SetRunTime05 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 280).ToString(), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 280), Res2Str("minute"));
            WndSchedulemodel.SetRunTime06 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 282).ToString(), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 282), Res2Str("minute"));
            WndSchedulemodel.SetRunTime07 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 284).ToString(), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 284), Res2Str("minute"));
            WndSchedulemodel.SetRunTime08 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 286).ToString(), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 286), Res2Str("minute"));
            WndSchedulemodel.SetRunTime09 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 288).ToString(), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 288), Res2Str("minute"));
            WndSchedulemodel.SetRunTime10 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 290).ToString(), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 290), Res2Str("minute"));

            // Each step's stop time is read one address above its run time, at 273 + 2 × (n - 1)
            // for step n.
            WndSchedulemodel.SetStopTime01 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 273).ToString(), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 273), Res2Str("minute"));
            WndSchedulemodel.SetStopTime02 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 275).ToString(), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 275), Res2Str("minute"));
            WndSchedulemodel.SetStopTime03 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 277).ToString(), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 277), Res2Str("minute"));
            WndSchedulemodel.SetStopTime04 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 279).ToString(), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 279), Res2Str("minute"));
            WndSchedulemodel.SetStopTime05 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 281).ToString(), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 281), Res2Str("minute"));
            WndSchedulemodel.SetStopTime06 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 283).ToString(), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 283), Res2Str("minute"));
            WndSchedulemodel.SetStopTime07 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 285).ToString(), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 285), Res2Str("minute"));
            WndSchedulemodel.SetStopTime08 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 287).ToString(), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 287), Res2Str("minute"));
            WndSchedulemodel.SetStopTime09 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 289).ToString(), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 289), Res2Str("minute"));
            WndSchedulemodel.SetStopTime10 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 291).ToString(), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 291), Res2Str("minute"));

            // From here each step is decoded as a group: run time at 272 + 2 × (n - 1), stop time
            // one address above, and set temperature at 374 + (n - 1). For step 1 that is 272, 273
            // and 374; for step 10 it is 290, 291 and 383.
            stemp = CalAddress.mGetConverterAddrToHighByte(data, 272);
            htemp = CalAddress.mGetConverterAddrToLowByte(data, 272);
            WndSchedulemodel.SetRunTime01 = string.Format("{0}{1}{2}{3}", stemp, Res2Str("hours"), htemp, Res2Str("minute"));
            // Temperatures are read as signed 16-bit values in tenths of a degree, so a raw 235
            // shows as 23.5℃ and a raw -55 as -5.5℃; F1 rounds to one decimal, so residue from
            // multiplying by 0.1 never shows.
            itemp = CalAddress.mGetConverterAddrToInt16(data, 374);
            WndSchedulemodel.SetTemp01 = string.Format("{0:F1}℃", itemp * 0.1);

            stemp = CalAddress.mGetConverterAddrToHighByte(data, 273);
            htemp = CalAddress.mGetConverterAddrToLowByte(data, 273);
            WndSchedulemodel.SetStopTime01 = string.Format("{0}{1}{2}{3}", stemp, Res2Str("hours"), htemp, Res2Str("minute"));

            stemp = CalAddress.mGetConverterAddrToHighByte(data, 274);
            htemp = CalAddress.mGetConverterAddrToLowByte(data, 274);
            WndSchedulemodel.SetRunTime02 = string.Format("{0}{1}{2}{3}", stemp, Res2Str("hours"), htemp, Res2Str("minute"));
            // Temperatures advance one address per step while times advance two, so step 2's
            // temperature is at 375 but its run time is at 274.
            itemp = CalAddress.mGetConverterAddrToInt16(data, 375);
            WndSchedulemodel.SetTemp02 = string.Format("{0:F1}℃", itemp * 0.1);

            stemp = CalAddress.mGetConverterAddrToHighByte(data, 275);
            htemp = CalAddress.mGetConverterAddrToLowByte(data, 275);
            WndSchedulemodel.SetStopTime02 = string.Format("{0}{1}{2}{3}", stemp, Res2Str("hours"), htemp, Res2Str("minute"));

            stemp = CalAddress.mGetConverterAddrToHighByte(data, 276);
            htemp = CalAddress.mGetConverterAddrToLowByte(data, 276);
            WndSchedulemodel.SetRunTime03 = string.Format("{0}{1}{2}{3}", stemp, Res2Str("hours"), htemp, Res2Str("minute"));
            itemp = CalAddress.mGetConverterAddrToInt16(data, 376);
            WndSchedulemodel.SetTemp03 = string.Format("{0:F1}℃", itemp * 0.1);

            stemp = CalAddress.mGetConverterAddrToHighByte(data, 277);
            htemp = CalAddress.mGetConverterAddrToLowByte(data, 277);
            WndSchedulemodel.SetStopTime03 = string.Format("{0}{1}{2}{3}", stemp, Res2Str("hours"), htemp, Res2Str("minute"));

            stemp = CalAddress.mGetConverterAddrToHighByte(data, 278);
            htemp = CalAddress.mGetConverterAddrToLowByte(data, 278);
            WndSchedulemodel.SetRunTime04 = string.Format("{0}{1}{2}{3}", stemp, Res2Str("hours"), htemp, Res2Str("minute"));
            itemp = CalAddress.mGetConverterAddrToInt16(data, 377);
            WndSchedulemodel.SetTemp04 = string.Format("{0:F1}℃", itemp * 0.1);

            stemp = CalAddress.mGetConverterAddrToHighByte(data, 279);
            htemp = CalAddress.mGetConverterAddrToLowByte(data, 279);
            WndSchedulemodel.SetStopTime04 = string.Format("{0}{1}{2}{3}", stemp, Res2Str("hours"), htemp, Res2Str("minute"));

            stemp = CalAddress.mGetConverterAddrToHighByte(data, 280);
            htemp = CalAddress.mGetConverterAddrToLowByte(data, 280);
            WndSchedulemodel.SetRunTime05 = string.Format("{0}{1}{2}{3}", stemp, Res2Str("hours"), htemp, Res2Str("minute"));
            itemp = CalAddress.mGetConverterAddrToInt16(data, 378);
            WndSchedulemodel.SetTemp05 = string.Format("{0:F1}℃", itemp * 0.1);

            stemp = CalAddress.mGetConverterAddrToHighByte(data, 281);
            htemp = CalAddress.mGetConverterAddrToLowByte(data, 281);
            WndSchedulemodel.SetStopTime05 = string.Format("{0}{1}{2}{3}", stemp, Res2Str("hours"), htemp, Res2Str("minute"));

            stemp = CalAddress.mGetConverterAddrToHighByte(data, 282);
            htemp = CalAddress.mGetConverterAddrToLowByte(data, 282);
            WndSchedulemodel.SetRunTime06 = string.Format("{0}{1}{2}{3}", stemp, Res2Str("hours"), htemp, Res2Str("minute"));
            itemp = CalAddress.mGetConverterAddrToInt16(data, 379);
            WndSchedulemodel.SetTemp06 = string.Format("{0:F1}℃", itemp * 0.1);

            stemp = CalAddress.mGetConverterAddrToHighByte(data, 283);
            htemp = CalAddress.mGetConverterAddrToLowByte(data, 283);
            WndSchedulemodel.SetStopTime06 = string.Format("{0}{1}{2}{3}", stemp, Res2Str("hours"), htemp, Res2Str("minute"));

            stemp = CalAddress.mGetConverterAddrToHighByte(data, 284);
            htemp = CalAddress.mGetConverterAddrToLowByte(data, 284);
            WndSchedulemodel.SetRunTime07 = string.Format("{0}{1}{2}{3}", stemp, Res2Str("hours"), htemp, Res2Str("minute"));
            itemp = CalAddress.mGetConverterAddrToInt16(data, 380);
            WndSchedulemodel.SetTemp07 = string.Format("{0:F1}℃", itemp * 0.1);

            stemp = CalAddress.mGetConverterAddrToHighByte(data, 285);
            htemp = CalAddress.mGetConverterAddrToLowByte(data, 285);
            WndSchedulemodel.SetStopTime07 = string.Format("{0}{1}{2}{3}", stemp, Res2Str("hours"), htemp, Res2Str("minute"));

            stemp = CalAddress.mGetConverterAddrToHighByte(data, 286);
            htemp = CalAddress.mGetConverterAddrToLowByte(data, 286);
            WndSchedulemodel.SetRunTime08 = string.Format("{0}{1}{2}{3}", stemp, Res2Str("hours"), htemp, Res2Str("minute"));
            itemp = CalAddress.mGetConverterAddrToInt16(data, 381);
            WndSchedulemodel.SetTemp08 = string.Format("{0:F1}℃", itemp * 0.1);

            stemp = CalAddress.mGetConverterAddrToHighByte(data, 287);
            htemp = CalAddress.mGetConverterAddrToLowByte(data, 287);
            WndSchedulemodel.SetStopTime08 = string.Format("{0}{1}{2}{3}", stemp, Res2Str("hours"), htemp, Res2Str("minute"));

            stemp = CalAddress.mGetConverterAddrToHighByte(data, 288);
            htemp = CalAddress.mGetConverterAddrToLowByte(data, 288);
            WndSchedulemodel.SetRunTime09 = string.Format("{0}{1}{2}{3}", stemp, Res2Str("hours"), htemp, Res2Str("minute"));
            itemp = CalAddress.mGetConverterAddrToInt16(data, 382);
            WndSchedulemodel.SetTemp09 = string.Format("{0:F1}℃", itemp * 0.1);

            stemp = CalAddress.mGetConverterAddrToHighByte(data, 289);
            htemp = CalAddress.mGetConverterAddrToLowByte(data, 289);
            WndSchedulemodel.SetStopTime09 = string.Format("{0}{1}{2}{3}", stemp, Res2Str("hours"), htemp, Res2Str("minute"));

            // Step 10 is the last group, at 290, 291 and 383.
            stemp = CalAddress.mGetConverterAddrToHighByte(data, 290);
            htemp = CalAddress.mGetConverterAddrToLowByte(data, 290);
            WndSchedulemodel.SetRunTime10 = string.Format("{0}{1}{2}{3}", stemp, Res2Str("hours"), htemp, Res2Str("minute"));
            itemp = CalAddress.mGetConverterAddrToInt16(data, 383);
            WndSchedulemodel.SetTemp10 = string.Format("{0:F1}℃", itemp * 0.1);

            stemp = CalAddress.mGetConverterAddrToHighByte(data, 291);
            htemp = CalAddress.mGetConverterAddrToLowByte(data, 291);
            WndSchedulemodel.SetStopTime10 = string.Format("{0}{1}{2}{3}", stemp, Res2Str("hours"), htemp, Res2Str("minute"));

            // Called once, after every schedule property for this buffer has been assigned.
            WndSchedulemodel.UIUpdate();
        }

        /// <summary>
        /// Resets only the main model through its own Init; the schedule model keeps its last
        /// decoded values until the next UpdateUI.
        /// </summary>
        public override void InitializeUI()
        {
            this.model.Init();
        }

        /// <summary>
        /// Refuses to act without a controller, because the current value handed to the power
        /// helper comes from the controller's cached data.
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // Address 244 lives at recent_data index 44 by the minus-200 offset; the cached word
            // is cast to ushort before being passed along with the fixed argument 1.
            SetupChangePowerValue(244, (ushort)this.controller.recent_data[244 - 200], 1);

        }

        /// <summary>
        /// The settings handlers share one shape: title, the model's current display text, unit,
        /// register address, a factor, range text and numeric bounds. Entries whose ranges carry
        /// one decimal place pass 10, and whole-number entries pass 1.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_temp"), this.model.Setting_Temp, "℃", 259, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            // The humidity setpoint at 260 follows the temperature setpoint at 259, both with
            // factor 10.
            SetupControllerValue(Res2Str("set_humi"), this.model.Setting_Humi, "%", 260, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Cooling, heating, humidify and dehumidify deviations sit at the consecutive
            // addresses 261 to 264 and share the 0.1 to 9.9 range with factor 10.
            SetupControllerValue(Res2Str("cooling_dev"), this.model.Setting_CoolingDev, "℃", 261, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), this.model.Setting_HeatingDev, "℃", 262, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("humidifi_dev"), this.model.Setting_HumiDev, "%", 263, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("dehumidifi_dev"), this.model.Setting_DehumiDev, "%", 264, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            // Damper positions come straight from the controller's cached word with a percent sign
            // appended, not from the model, so these four handlers depend on a controller having
            // been supplied. Addresses are OA 345, RA 346, EA 347 and SA 348, in whole percent
            // with factor 1.
            SetupControllerValue(Res2Str("oa_damper"), $"{this.controller.recent_data[345 - 200]}%", "%" , 345, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            // EA uses 347 and RA uses 346, so the addresses do not follow the order in which the
            // handlers appear.
            SetupControllerValue(Res2Str("ea_damper"), $"{this.controller.recent_data[347 - 200]}%", "%", 347, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("ra_damper"), $"{this.controller.recent_data[346 - 200]}%", "%", 346, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("sa_damper"), $"{this.controller.recent_data[348 - 200]}%", "%", 348, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // The single-matched variant adds one special stored value with its own label: here 0
            // is offered as "unused" next to the 1 to 250 second range, and the last argument says
            // whether the cached word currently equals that value. Every delay and alarm-time
            // handler below uses 0 as this marker; only the two temperature alarms use another
            // value.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), this.model.SettingParam_OutageRecovery, Res2Str("sec"), 248, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[248 - 200] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // Delays occupy 248 to 253 in the order outage recovery, stop delay, cooling, heating,
            // humidify, pump down, while the damper delay sits apart at 373.
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), this.model.SettingParam_StopDelay, Res2Str("sec"), 249, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[249 - 200] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), this.model.SettingParam_PumpDown, Res2Str("sec"), 253, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[253 - 200] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), this.model.SettingParam_CoolingDelay, Res2Str("sec"), 250, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[250 - 200] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), this.model.SettingParam_HeatingDelay, Res2Str("sec"), 251, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[251 - 200] == 0);
        }

        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), this.model.SettingParam_HumiDelay, Res2Str("sec"), 252, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[252 - 200] == 0);
        }

        private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("damper_delay"), this.model.SettingParam_DamperDelay, Res2Str("sec"), 373, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[373 - 200] == 0);
        }

        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            // Scaled by 10 like the other temperatures, so its range has one decimal place, and
            // the 0 marker lies below the smallest selectable value of 0.1.
            SetupControllerValue_SingleMatchedValue(Res2Str("dehumi_stop_temper"), this.model.SettingParam_DehumiStopTemp, "℃", 258, 10, Range2Str("0.1~30.0", "℃"), 0.1, 30, true, 0, Res2Str("unused"), this.controller.recent_data[258 - 200] == 0);
        }

        /// <summary>
        /// Each Add pairs a numeric code with its label, and the cached word at the same address is
        /// passed as the current value. Cooling offers four steps plus the two proportional modes
        /// as codes 5 and 6.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items_cool_step = new XProtocol.SetupWindows.ListValueItems();
            items_cool_step.Add(0, Res2Str("unused"));
            items_cool_step.Add(1, Res2Str("step1"));
            items_cool_step.Add(2, Res2Str("step2"));
            items_cool_step.Add(3, Res2Str("step3"));
            items_cool_step.Add(4, Res2Str("step4"));
            items_cool_step.Add(5, Res2Str("direct_prop"));
            items_cool_step.Add(6, Res2Str("inverse_prop"));
            SetupControllerListValue(Res2Str("cooling_step"), this.controller.recent_data[265 - 200], 265, true, items_cool_step);
        }

        /// <summary>
        /// Heating has a fifth step, so its proportional modes are 6 and 7, one higher than
        /// cooling's; the codes belong to each list and differ between them.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items_heat_step = new XProtocol.SetupWindows.ListValueItems();
            items_heat_step.Add(0, Res2Str("unused"));
            items_heat_step.Add(1, Res2Str("step1"));
            items_heat_step.Add(2, Res2Str("step2"));
            items_heat_step.Add(3, Res2Str("step3"));
            items_heat_step.Add(4, Res2Str("step4"));
            items_heat_step.Add(5, Res2Str("step5"));
            items_heat_step.Add(6, Res2Str("direct_prop"));
            items_heat_step.Add(7, Res2Str("inverse_prop"));
            SetupControllerListValue(Res2Str("heating_step"), this.controller.recent_data[267 - 200], 267, true, items_heat_step);
        }

        /// <summary>
        /// Humidify has only two steps, which puts its proportional modes at 3 and 4.
        /// </summary>
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items_humi_step = new XProtocol.SetupWindows.ListValueItems();
            items_humi_step.Add(0, Res2Str("unused"));
            items_humi_step.Add(1, Res2Str("step1"));
            items_humi_step.Add(2, Res2Str("step2"));
            items_humi_step.Add(3, Res2Str("direct_prop"));
            items_humi_step.Add(4, Res2Str("inverse_prop"));
            SetupControllerListValue(Res2Str("humi_step"), this.controller.recent_data[268 - 200], 268, true, items_humi_step);
        }

        /// <summary>
        /// The three alternation lists at 339, 340 and 341 share the same two codes: 0 for
        /// sequential switching and 1 for integral shift.
        /// </summary>
        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items_cool_shift = new XProtocol.SetupWindows.ListValueItems();
            items_cool_shift.Add(0, Res2Str("sequencial_switching"));
            items_cool_shift.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("cooling_shift"), this.controller.recent_data[339 - 200], 339, true, items_cool_shift);
        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items_heat_shift = new XProtocol.SetupWindows.ListValueItems();
            items_heat_shift.Add(0, Res2Str("sequencial_switching"));
            items_heat_shift.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("heating_shift"), this.controller.recent_data[340 - 200], 340, true, items_heat_shift);
        }

        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items_humi_shift = new XProtocol.SetupWindows.ListValueItems();
            items_humi_shift.Add(0, Res2Str("sequencial_switching"));
            items_humi_shift.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("humidify_shift"), this.controller.recent_data[341 - 200], 341, true, items_humi_shift);
        }

        /// <summary>
        /// The dehumidify type at 266 sits between the cooling step at 265 and the heating step at
        /// 267; 0 is unused, 1 is labelled cooling and 2 heating.
        /// </summary>
        private void btnSetupDehumiType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items_dehumi_type = new XProtocol.SetupWindows.ListValueItems();
            items_dehumi_type.Add(0, Res2Str("unused"));
            items_dehumi_type.Add(1, Res2Str("cooling"));
            items_dehumi_type.Add(2, Res2Str("heating"));
            SetupControllerListValue(Res2Str("dehumi_type"), this.controller.recent_data[266 - 200], 266, true, items_dehumi_type);
        }

        /// <summary>
        /// The humidity-in-cooling flag at 269 is a plain 0/1 choice.
        /// </summary>
        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items_use_humi = new XProtocol.SetupWindows.ListValueItems();
            items_use_humi.Add(0, Res2Str("unused"));
            items_use_humi.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("set_humi_in_cooling"), this.controller.recent_data[269 - 200], 269, true, items_use_humi);
        }

        /// <summary>
        /// DO18 at 337 takes two codes, 0 and 1; this title and the AO titles below are fixed text,
        /// not passed through Res2Str.
        /// </summary>
        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items_do18 = new XProtocol.SetupWindows.ListValueItems();
            items_do18.Add(0, Res2Str("wl"));
            items_do18.Add(1, Res2Str("dehumi"));
            SetupControllerListValue("DO18", this.controller.recent_data[337 - 200], 337, true, items_do18);
        }

        /// <summary>
        /// The four analog outputs at 325 to 328 each build an identical nine-entry list; codes 0
        /// to 4 take resource labels and 5 to 8 the fixed damper abbreviations.
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items_ao1 = new XProtocol.SetupWindows.ListValueItems();
            items_ao1.Add(0, Res2Str("cooling"));
            items_ao1.Add(1, Res2Str("heating"));
            items_ao1.Add(2, Res2Str("humidify"));
            items_ao1.Add(3, Res2Str("temper"));
            items_ao1.Add(4, Res2Str("humi"));
            items_ao1.Add(5, "OA");
            items_ao1.Add(6, "EA");
            items_ao1.Add(7, "RA");
            items_ao1.Add(8, "SA");
            SetupControllerListValue("AO1", this.controller.recent_data[325 - 200], 325, true, items_ao1);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items_ao2 = new XProtocol.SetupWindows.ListValueItems();
            items_ao2.Add(0, Res2Str("cooling"));
            items_ao2.Add(1, Res2Str("heating"));
            items_ao2.Add(2, Res2Str("humidify"));
            items_ao2.Add(3, Res2Str("temper"));
            items_ao2.Add(4, Res2Str("humi"));
            items_ao2.Add(5, "OA");
            items_ao2.Add(6, "EA");
            items_ao2.Add(7, "RA");
            items_ao2.Add(8, "SA");
            SetupControllerListValue("AO2", this.controller.recent_data[326 - 200], 326, true, items_ao2);
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items_ao3 = new XProtocol.SetupWindows.ListValueItems();
            items_ao3.Add(0, Res2Str("cooling"));
            items_ao3.Add(1, Res2Str("heating"));
            items_ao3.Add(2, Res2Str("humidify"));
            items_ao3.Add(3, Res2Str("temper"));
            items_ao3.Add(4, Res2Str("humi"));
            items_ao3.Add(5, "OA");
            items_ao3.Add(6, "EA");
            items_ao3.Add(7, "RA");
            items_ao3.Add(8, "SA");
            SetupControllerListValue("AO3", this.controller.recent_data[327 - 200], 327, true, items_ao3);
        }

        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items_ao4 = new XProtocol.SetupWindows.ListValueItems();
            items_ao4.Add(0, Res2Str("cooling"));
            items_ao4.Add(1, Res2Str("heating"));
            items_ao4.Add(2, Res2Str("humidify"));
            items_ao4.Add(3, Res2Str("temper"));
            items_ao4.Add(4, Res2Str("humi"));
            items_ao4.Add(5, "OA");
            items_ao4.Add(6, "EA");
            items_ao4.Add(7, "RA");
            items_ao4.Add(8, "SA");
            SetupControllerListValue("AO4", this.controller.recent_data[328 - 200], 328, true, items_ao4);
        }

        /// <summary>
        /// Calibration titles are built from the output's current assignment text in the model
        /// followed by the calibration label, so the title names whatever that output is set to.
        /// Offsets sit at 329 to 332 in whole percent from -20 to 20, passed to
        /// ParameterSetupControllerValue with the same argument order as SetupControllerValue.
        /// </summary>
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue($"{this.model.SettingAO_AO1} {Res2Str("calibration")}", this.model.SettingAO_AO1Cal, "%", 329, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue($"{this.model.SettingAO_AO2} {Res2Str("calibration")}", this.model.SettingAO_AO2Cal, "%", 330, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue($"{this.model.SettingAO_AO3} {Res2Str("calibration")}", this.model.SettingAO_AO3Cal, "%", 331, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue($"{this.model.SettingAO_AO4} {Res2Str("calibration")}", this.model.SettingAO_AO4Cal, "%", 332, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        /// <summary>
        /// Each limit pair puts the lower limit at the lower address: temperature lower 333 and
        /// upper 334, humidity lower 335 and upper 336.
        /// </summary>
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("control_temper_max"), this.model.SettingRecord_ControlTempUpper, "℃", 334, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("control_temper_min"), this.model.SettingRecord_ControlTempLower, "℃", 333, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("control_humi_max"), this.model.SettingRecord_ControlHumiUpper, "%", 336, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("control_humi_min"), this.model.SettingRecord_ControlHumiLower, "%", 335, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }
        /// <summary>
        /// Lower output limits for AO1 to AO4 sit at 365 to 368 with factor 10; their titles are
        /// fixed Korean text rather than resource strings.
        /// </summary>
        private void btnSetupAO1outputlower_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("AO1출력하한설정", this.model.SettingAO1output, "%", 365, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }
        private void btnSetupAO2outputlower_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("AO2출력하한설정", this.model.SettingAO2output, "%", 366, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }
        private void btnSetupAO3outputlower_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("AO3출력하한설정", this.model.SettingAO3output, "%", 367, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }
        private void btnSetupAO4outputlower_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("AO4출력하한설정", this.model.SettingAO4output, "%", 368, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        /// <summary>
        /// Outdoor, exhaust and mix sensors at 353, 354 and 355 each take 0 for unused and 1 for
        /// used.
        /// </summary>
        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items_oa_use = new XProtocol.SetupWindows.ListValueItems();
            items_oa_use.Add(0, Res2Str("unused"));
            items_oa_use.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("oa_sensor"), this.controller.recent_data[353 - 200], 353, true, items_oa_use);
        }

        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items_ea_use = new XProtocol.SetupWindows.ListValueItems();
            items_ea_use.Add(0, Res2Str("unused"));
            items_ea_use.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("ea_sensor"), this.controller.recent_data[354 - 200], 354, true, items_ea_use);
        }

        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items_ma_use = new XProtocol.SetupWindows.ListValueItems();
            items_ma_use.Add(0, Res2Str("unused"));
            items_ma_use.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("mix_sensor"), this.controller.recent_data[355 - 200], 355, true, items_ma_use);
        }

        /// <summary>
        /// AI3 and AI4 at 351 and 352 choose between unused and two sensor kinds whose labels are
        /// fixed text, while their titles come from the monitoring temperature and humidity
        /// resources.
        /// </summary>
        private void btnSetupAI3Input_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items_ai3_use = new XProtocol.SetupWindows.ListValueItems();
            items_ai3_use.Add(0, Res2Str("unused"));
            items_ai3_use.Add(1, "온도 센서");
            items_ai3_use.Add(2, "압력 센서");
            SetupControllerListValue(Res2Str("monitoring_temper"), this.controller.recent_data[351 - 200], 351, true, items_ai3_use);
        }

        private void btnSetupAI4Input_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items_ai4_use = new XProtocol.SetupWindows.ListValueItems();
            items_ai4_use.Add(0, Res2Str("unused"));
            items_ai4_use.Add(1, "온도 센서");
            items_ai4_use.Add(2, "압력 센서");
            SetupControllerListValue(Res2Str("monitoring_humi"), this.controller.recent_data[352 - 200], 352, true, items_ai4_use);
        }

        /// <summary>
        /// Sensor corrections alternate temperature and humidity per sensor: control at 312 and
        /// 313, then outdoor, exhaust and mix pairs at 356 to 361. Temperature offsets span -9.9 to
        /// 9.9 ℃ and humidity -20.0 to 20.0 %, both with factor 10.
        /// </summary>
        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("temper_cal"), this.model.SetttingSC_ControlTemp, "℃", 312, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("humi_cal"), this.model.SetttingSC_ControlHumi, "%", 313, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oa_temper_cal"), this.model.SetttingSC_OATemp, "℃", 356, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oa_humi_cal"), this.model.SetttingSC_OAHumi, "%", 357, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ea_temper_cal"), this.model.SetttingSC_EATemp, "℃", 358, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ea_humi_cal"), this.model.SetttingSC_EAHumi, "%", 359, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mix_temp_cal"), this.model.SetttingSC_MixTemp, "℃", 360, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mix_humi_cal"), this.model.SetttingSC_MixHumi, "%", 361, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        /// <summary>
        /// Alarm times run from 294 upward with gaps: SF 294, RF 295, compressor 296, heating 300,
        /// humidify 301, leak 302, DP 303, level 304, halon 306, remote 307, COMP5 308.
        /// </summary>
        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("sf_alarm_time"), this.model.SettingAlarm_SF, Res2Str("sec"), 294, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[294 - 200] == 0);
        }

        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("rf_alarm_time"), this.model.SettingAlarm_RF, Res2Str("sec"), 295, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[295 - 200] == 0);
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_comp"), this.model.SettingAlarm_Comp, Res2Str("sec"), 296, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[296 - 200] == 0);
        }

        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), this.model.SettingAlarm_RH, Res2Str("sec"), 300, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[300 - 200] == 0);
        }

        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_alarm_time"), this.model.SettingAlarm_Humi, Res2Str("sec"), 301, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[301 - 200] == 0);
        }

        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), this.model.SettingAlarm_WaterLeak, Res2Str("sec"), 302, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[302 - 200] == 0);
        }

        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm_time"), this.model.SettingAlarm_DP, Res2Str("sec"), 303, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[303 - 200] == 0);
        }
        private void btnSetupWL_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("수위 감지1", this.model.SettingAlarm_WL, Res2Str("sec"), 304, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[304 - 200] == 0);
        }

        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"), this.model.SettingAlarm_Halon, Res2Str("sec"), 306, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[306 - 200] == 0);
        }

        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), this.model.SettingAlarm_Remote, Res2Str("sec"), 307, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[307 - 200] == 0);
        }

        private void btnSetupCOMP5_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("COMP5", this.model.SettingAlarm_COMP5, Res2Str("sec"), 308, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[308 - 200] == 0);
        }

        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Temperature alarm thresholds mark "unused" with -201 instead of 0, compared directly
            // against the cached word; the low alarm is at 255 and the high alarm at 254.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), this.model.SettingAlarm_TempLow, "℃", 255, 10, Range2Str("-20.0~90.0", "℃"), -20, 90, true, -201, Res2Str("unused"), this.controller.recent_data[255 - 200] == -201);
        }

        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), this.model.SettingAlarm_TempHigh, "℃", 254, 10, Range2Str("-20.0~90.0", "℃"), -20, 90, true, -201, Res2Str("unused"), this.controller.recent_data[254 - 200] == -201);
        }

        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Humidity alarm thresholds go back to 0 as the marker, with high at 256 and low at
            // 257.
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), this.model.SettingAlarm_HumiLow, "%", 257, 10, Range2Str("0.0~100.0", "%"), 0, 100, true, 0, Res2Str("unused"), this.controller.recent_data[257 - 200] == 0);
        }

        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), this.model.SettingAlarm_HumiHigh, "%", 256, 10, Range2Str("0.0~100.0", "%"), 0, 100, true, 0, Res2Str("unused"), this.controller.recent_data[256 - 200] == 0);
        }

        /// <summary>
        /// Opens the schedule editor modally on the shared schedule model; the two subscriptions
        /// route the window's buttons back into this view's handlers, and they are made fresh for
        /// each new window.
        /// </summary>
        private void btnSchedule2_Click(object sender, RoutedEventArgs e)
        {
            if (this.WndSchedule == null)
            {


                this.WndSchedule = new XProtocol.SetupWindows.SetupWndForSchedule3(this.WndSchedulemodel);
                // An owned WPF window stays above its owner and closes with it.
                this.WndSchedule.Owner = XProtocolManager.Instance().Owner;
                this.WndSchedule.SetBtnHandler += new XProtocol.SetupWindows.SetupWndForSchedule3.SetBtnClickDelegate(this.btnInSchedule);
                this.WndSchedule.SetBtnArrayHandler += new XProtocol.SetupWindows.SetupWndForSchedule3.SetBtnClickArrayDelegate(this.btnInScheduleArray);
                this.WndSchedule.ShowDialog();
                // Reached only after the dialog closes, since ShowDialog blocks; clearing the
                // field lets the next click open a new window.
                this.WndSchedule = null;
            }
        }

        /// <summary>
        /// Routes the schedule window's single-value buttons: Use goes to the schedule on/off list
        /// and Step to the step prompt; other button types are ignored here.
        /// </summary>
        private void btnInSchedule(object sender, XProtocol.SetupWindows.SetupWndForSchedule3.eBtnType type)
        {
            switch (type)
            {
                case XProtocol.SetupWindows.SetupWndForSchedule3.eBtnType.Use: this.btnSetupScheduleUse_Click(sender); break;
                case XProtocol.SetupWindows.SetupWndForSchedule3.eBtnType.Step: this.btnSetupScheduleStep_Click(sender); break;
            }
        }

        /// <summary>
        /// Routes the per-step buttons with the index the window supplies, unchanged; the time and
        /// stop-time handlers react only to odd indexes, while the temperature handler adds the
        /// index directly to 374.
        /// </summary>
        private void btnInScheduleArray(object sender, XProtocol.SetupWindows.SetupWndForSchedule3.eBtnType type, int arrayindex)
        {
            switch (type)
            {
                case XProtocol.SetupWindows.SetupWndForSchedule3.eBtnType.Time: this.btnSetupScheduleTime_Click(sender, arrayindex); break;
                case XProtocol.SetupWindows.SetupWndForSchedule3.eBtnType.Stop: this.btnSetupScheduleStopTime_Click(sender, arrayindex); break;
                case XProtocol.SetupWindows.SetupWndForSchedule3.eBtnType.Temp: this.btnSetupScheduleTemp_Click(sender, arrayindex); break;
            }
        }

        /// <summary>
        /// With a factor of 1 the bounds print as integers; otherwise they are divided by the
        /// factor and printed with one decimal, so -200, 1000 and 10 give "-20.0 ~ 100.0" followed
        /// by the unit.
        /// </summary>
        private string GetRange(int min, int max, double mul, string unit)
        {
            string ret = string.Empty;
            if (mul == 1.0)
                ret = string.Format("{0} : {1} ~ {2}{3}", Res2Str("range"), min, max, unit);
            else
                ret = string.Format("{0} : {1:F1} ~ {2:F1}{3}", Res2Str("range"), min / mul, max / mul, unit);
            return ret;
        }

        /// <summary>
        /// Address 270 is the schedule on/off word decoded at the top of UpdateUI. Unlike the other
        /// list handlers, this passes the clicked sender in the title position and false where they
        /// pass true.
        /// </summary>
        private void btnSetupScheduleUse_Click(object sender)
        {
            ushort addr = 270;
            XProtocol.SetupWindows.ListValueItems items_useschedule = new XProtocol.SetupWindows.ListValueItems();
            items_useschedule.Add(0, Res2Str("unused"));
            items_useschedule.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, this.controller.recent_data[addr - 200], addr, false, items_useschedule);
        }

        /// <summary>
        /// Asks for a step from 1 to 10 and writes it to 271 as a one-bit mask, so UpdateUI reads
        /// the same number back as maxstep: step 4 writes 0x8, and bit 3 gives maxstep 4. Cancel, a
        /// closed prompt or blank input returns without a message.
        /// </summary>
        private void btnSetupScheduleStep_Click(object sender)
        {
            string input = ShowInputDialog("설정할 스텝 번호를 입력하세요 (1~10):", "스텝 선택", "1");

            if (string.IsNullOrWhiteSpace(input))
                return; // 취소 or 빈 값

            int stepNum;
            // TryParse after Trim accepts surrounding spaces; text such as "3.5" fails to parse
            // and "11" is out of range, and both show the warning.
            if (!int.TryParse(input.Trim(), out stepNum) || stepNum < 1 || stepNum > 10)
            {
                MessageBox.Show("1~10 사이의 숫자를 입력하세요.", Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // Only one bit is ever set, so this replaces the whole mask rather than adding to
            // steps already enabled.
            ushort val = (ushort)(1 << (stepNum - 1));
            // The reason text carries the mask in hex, for example 0x200 for step 10.
            string reason = $"스텝 {stepNum} 선택 → 0x{val:X}";

            // The button caption changes only after a successful write and only when the sender is
            // a Button; on failure the manager's last error text is shown.
            if (SetValueForController(271, val, reason))
            {
                if (sender is Button btn)
                {
                    // The caption is the step number followed by a fixed step suffix, padded with
                    // a space on each side.
                    btn.Content = $" {stepNum}단계 ";
                }

                MessageBox.Show($"스텝 {stepNum} 적용됨", Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Only odd indexes 1 to 19 are handled; the address is 272 + index - 1, so index 1 targets
        /// 272, index 3 targets 274 and index 19 targets 290, the even run-time words UpdateUI
        /// reads. Index k stands for schedule step (k + 1) / 2, whose hour and minute fields are
        /// passed as current values; any other index falls through every branch and does nothing.
        /// </summary>
        private void btnSetupScheduleTime_Click(object sender, int step)
        {
            int stepaddr = 272;
            int finall = stepaddr + (step - 1);
            
            if(step == 1)
            {
                this.SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step1_2")), this.model.Startstep1hours, this.model.Startstep1min, (ushort)finall);
            }
            else if(step == 3)
            {
                this.SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step2_2")), this.model.Startstep2hours, this.model.Startstep2min, (ushort)finall);
            }
            else if (step == 5)
            {
                this.SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step3_2")), this.model.Startstep3hours, this.model.Startstep3min, (ushort)finall);
            }
            else if (step == 7)
            {
                this.SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step4_2")), this.model.Startstep4hours, this.model.Startstep4min, (ushort)finall);
            }
            else if (step == 9)
            {
                this.SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step5_2")), this.model.Startstep5hours, this.model.Startstep5min, (ushort)finall);
            }
            else if (step == 11)
            {
                this.SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step6_2")), this.model.Startstep6hours, this.model.Startstep6min, (ushort)finall);
            }
            else if (step == 13)
            {
                this.SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step7_2")), this.model.Startstep7hours, this.model.Startstep7min, (ushort)finall);
            }
            else if (step == 15)
            {
                this.SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step8_2")), this.model.Startstep8hours, this.model.Startstep8min, (ushort)finall);
            }
            else if (step == 17)
            {
                this.SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step9_2")), this.model.Startstep9hours, this.model.Startstep9min, (ushort)finall);
            }
            else if (step == 19)
            {
                this.SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step10_2")), this.model.Startstep10hours, this.model.Startstep10min, (ushort)finall);
            }
        }

        /// <summary>
        /// Same mapping with a base of 273, so index 1 targets 273, index 3 targets 275 and index
        /// 19 targets 291, the odd stop-time words; the title uses fixed end-time text instead of a
        /// resource lookup.
        /// </summary>
        private void btnSetupScheduleStopTime_Click(object sender, int step)
        {
            int stepaddr = 273;
            int finall = stepaddr + (step - 1);

            if (step == 1)
            {
                this.SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", "종료시간" + " " + Res2Str("step1_2")), this.model.Stopstep1hours, this.model.Stopstep1min, (ushort)finall);
            }
            else if (step == 3)
            {
                this.SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", "종료시간" + " " + Res2Str("step2_2")), this.model.Stopstep2hours, this.model.Stopstep2min, (ushort)finall);
            }
            else if (step == 5)
            {
                this.SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", "종료시간" + " " + Res2Str("step3_2")), this.model.Stopstep3hours, this.model.Stopstep3min, (ushort)finall);
            }
            else if (step == 7)
            {
                this.SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", "종료시간" + " " + Res2Str("step4_2")), this.model.Stopstep4hours, this.model.Stopstep4min, (ushort)finall);
            }
            else if (step == 9)
            {
                this.SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", "종료시간" + " " + Res2Str("step5_2")), this.model.Stopstep5hours, this.model.Stopstep5min, (ushort)finall);
            }
            else if (step == 11)
            {
                this.SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", "종료시간" + " " + Res2Str("step6_2")), this.model.Stopstep6hours, this.model.Stopstep6min, (ushort)finall);
            }
            else if (step == 13)
            {
                this.SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", "종료시간" + " " + Res2Str("step7_2")), this.model.Stopstep7hours, this.model.Stopstep7min, (ushort)finall);
            }
            else if (step == 15)
            {
                this.SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", "종료시간" + " " + Res2Str("step8_2")), this.model.Stopstep8hours, this.model.Stopstep8min, (ushort)finall);
            }
            else if (step == 17)
            {
                this.SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", "종료시간" + " " + Res2Str("step9_2")), this.model.Stopstep9hours, this.model.Stopstep9min, (ushort)finall);
            }
            else if (step == 19)
            {
                this.SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", "종료시간" + " " + Res2Str("step10_2")), this.model.Stopstep10hours, this.model.Stopstep10min, (ushort)finall);
            }
        }

        /// <summary>
        /// Here the index is added directly to 374, so index 1 writes 374 and index 10 writes 383,
        /// the ten temperature words UpdateUI reads in tenths, which is why the factor is 10. The
        /// current value is whatever the clicked button's last TextBlock shows, via GetCurValue.
        /// </summary>
        private void btnSetupScheduleTemp_Click(object sender, int step)
        {
            int stepaddr = 374;
            int finall = stepaddr + (step - 1);

            string unit = "℃";
            string range;
            range = range = string.Format("{0} : -20.0 ~ 100.0{1}", Res2Str("range"), unit);
            this.ParameterSetupControllerValue(this.GetScheduleStepTitle(step, SetupWindows.SetupWndForSchedule3.eBtnType.Temp), this.GetCurValue(sender), unit, (ushort)finall, 10, range, -20, 100);
        }

        /// <summary>
        /// Opens the same on/off list as the schedule window's Use button, with this view's button
        /// as sender.
        /// </summary>
        private void btnUseSchedule_Click(object sender, RoutedEventArgs e)
        {
            this.btnSetupScheduleUse_Click(sender);
        }

        /// <summary>
        /// Builds the title as step label, a space, then the field label. A step outside 1 to 10 or
        /// another button type leaves that part empty, so step 11 with Temp gives a leading space
        /// before the set-temperature label.
        /// </summary>
        private string GetScheduleStepTitle(int step, XProtocol.SetupWindows.SetupWndForSchedule3.eBtnType type)
        {
            string strstep = string.Empty;
            string strType = string.Empty;

            switch (step)
            {
                case 1: strstep = Res2Str("step1_2"); break;
                case 2: strstep = Res2Str("step2_2"); break;
                case 3: strstep = Res2Str("step3_2"); break;
                case 4: strstep = Res2Str("step4_2"); break;
                case 5: strstep = Res2Str("step5_2"); break;
                case 6: strstep = Res2Str("step6_2"); break;
                case 7: strstep = Res2Str("step7_2"); break;
                case 8: strstep = Res2Str("step8_2"); break;
                case 9: strstep = Res2Str("step9_2"); break;
                case 10: strstep = Res2Str("step10_2"); break;
            }
            switch (type)
            {
                case XProtocol.SetupWindows.SetupWndForSchedule3.eBtnType.Time: strType = Res2Str("operation_time"); break;
                case XProtocol.SetupWindows.SetupWndForSchedule3.eBtnType.Stop: strType = "종료시간"; break;
                case XProtocol.SetupWindows.SetupWndForSchedule3.eBtnType.Temp: strType = Res2Str("set_temp"); break;
            }
            return string.Format("{0} {1}", strstep, strType);
        }

        /// <summary>
        /// Builds a small modal prompt in code. OK copies the text and sets DialogResult true;
        /// Cancel, Escape or the title-bar close leave ShowDialog without true, so the caller gets
        /// null. Enter triggers OK through IsDefault. The window has no owner and opens centred on
        /// the screen.
        /// </summary>
        private string ShowInputDialog(string text, string caption, string defaultValue = "")
        {
            var prompt = new Window()
            {
                Width = 300,
                Height = 150,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                Title = caption,
                ResizeMode = ResizeMode.NoResize
            };

            var inputBox = new TextBox()
            {
                Text = defaultValue,
                Margin = new Thickness(0, 5, 0, 5)
            };

            var okButton = new Button()
            {
                Content = "OK",
                Width = 60,
                IsDefault = true,
                Margin = new Thickness(5, 0, 0, 0)
            };

            var cancelButton = new Button()
            {
                Content = "Cancel",
                Width = 60,
                IsCancel = true,
                Margin = new Thickness(5, 0, 0, 0)
            };

            string result = null;
            okButton.Click += (sender, e) => { result = inputBox.Text; prompt.DialogResult = true; prompt.Close(); };
            cancelButton.Click += (sender, e) => { prompt.DialogResult = false; prompt.Close(); };



            var stackPanel = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = System.Windows.HorizontalAlignment.Right };
            stackPanel.Children.Add(okButton);
            stackPanel.Children.Add(cancelButton);

            var contentPanel = new StackPanel
            {
                Margin = new Thickness(10)
            };

            var textBlock = new TextBlock { Text = text };
            contentPanel.Children.Add(textBlock);
            contentPanel.Children.Add(inputBox);
            contentPanel.Children.Add(stackPanel);
            prompt.Content = contentPanel;


            // ShowDialog returns a nullable bool, so comparing with true treats both false and
            // null as cancellation.
            return prompt.ShowDialog() == true ? result : null;
        }

        /// <summary>
        /// Reads the value shown on a settings button laid out as a StackPanel whose last TextBlock
        /// holds the value; a non-Button sender, another content type, fewer than two children or a
        /// last child that is not a TextBlock gives an empty string.
        /// </summary>
        private string GetCurValue(object sender)
        {
            Button btn = sender as Button;
            if (btn == null)
                return string.Empty;

            StackPanel panel = btn.Content as StackPanel;
            if (panel == null)
                return string.Empty;

            if (panel.Children.Count < 2)
                return string.Empty;

            TextBlock txt3 = panel.Children[panel.Children.Count - 1] as TextBlock;

            if (txt3 == null)
                return string.Empty;

            return txt3.Text.ToString();
        }
        /// <summary>
        /// Toggles one flag inside a cached word and writes the whole word back. Checks run in
        /// order: normal users are refused, a missing controller is an error, and with
        /// bUncontrollableOnPower set a running controller is refused. The button must carry a
        /// title TextBlock first and a value TextBlock last, or the method returns without any
        /// message.
        /// </summary>
        protected void SettingBitValue3(object sender, ushort address, ushort bit, ushort mask_bit, string on_value, string off_value, bool bUncontrollableOnPower)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            if (bUncontrollableOnPower)
            {
                if (controller.IsRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
            }

            // Same minus-200 offset as the handlers above: address 300 reads recent_data[100].
            int arridx = address - 200;
            // A bit argument with several bits set counts as on when any of them is set, and
            // turning it on sets them all.
            bool bFlags = (this.controller.recent_data[arridx] & bit) > 0;


            Button btn = sender as Button;
            if (btn == null)
                return;

            StackPanel panel = btn.Content as StackPanel;
            if (panel == null)
                return;

            if (panel.Children.Count < 2)
                return;

            TextBlock txt1 = panel.Children[0] as TextBlock;
            TextBlock txt2 = panel.Children[panel.Children.Count - 1] as TextBlock;

            if (txt1 == null || txt2 == null)
                return;

            // Colons are stripped so the title reads cleanly inside the confirmation and reason
            // text.
            string strSettingTitle = txt1.Text.Replace(":", "");

            MessageBoxResult result;
            // The prompt shows the value the flag will change to, the opposite of its current
            // state.
            if (bFlags)
                result = MessageBox.Show(string.Format("{0} {1} : {2}", strSettingTitle, Res2Str("changed"), off_value), strSettingTitle, MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                result = MessageBox.Show(string.Format("{0} {1} : {2}", strSettingTitle, Res2Str("changed"), on_value), strSettingTitle, MessageBoxButton.YesNo, MessageBoxImage.Question);

            // Answering No leaves both the cached word and the controller untouched.
            if (result == MessageBoxResult.No)
                return;

            bFlags = !bFlags;

            // Starts from the cached word so the other bits are written back unchanged. 0xFFFF -
            // bit equals the bitwise complement within 16 bits, so clearing 0x0004 from 0x0005
            // leaves 0x0001.
            ushort val = (ushort)this.controller.recent_data[arridx];
            if (bFlags)
                val |= bit;
            else
                val &= (ushort)(0xFFFF - bit);
            // The reason records the new state, matching the text the user just confirmed.
            string reason = string.Format("{0} {1} : {2}", strSettingTitle, Res2Str("changed"), bFlags ? on_value : off_value);

            // Success and failure both end in a message box; on failure it shows the manager's
            // last error text.
            if (SetValueForController(address, val, reason))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
    }
}
