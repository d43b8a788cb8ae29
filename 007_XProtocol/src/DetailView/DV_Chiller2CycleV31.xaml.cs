/*
 * A WPF detail view for a two-cycle chiller controller that turns raw controller bytes into
 * equipment animations and opens dialogs that read and write numbered controller parameters. Both
 * constructors run Init, which starts a one-second blink timer for the message row and takes the
 * view model from the XAML resources. The second constructor then stores the controller and its
 * name. UpdateUI passes each data frame to the model first and then drives the named animations
 * from the model's flags. The setup handlers give base-class helpers a parameter address, a
 * factor, a unit and limits, and many read the current value from controller.recent_data at index
 * address minus 200, for example 209 to 9 and 237 to 37.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using XControls;
using XProtocol.SetupWindows;
using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
    public partial class DV_Chiller2CycleV31 : BaseDetailView
    {
        #region Variables

        /// <summary>
        /// Taken from Resources["model"] with an as-cast, so it is null if that resource is missing
        /// or of another type, and UpdateUI and InitializeUI would then fail when they use it.
        /// </summary>
        private DV_Chiller2CycleV31Model model;
        /// <summary>
        /// Blinks stkMessages, running between the view's Loaded and Unloaded events.
        /// </summary>
        private DispatcherTimer tFlickerRemoteStop;

        #endregion

        #region Constructor

        /// <summary>
        /// The controller is not assigned here. Of the handlers that read it, only imgPower_MouseUp
        /// checks for null first.
        /// </summary>
        public DV_Chiller2CycleV31()
        {
            InitializeComponent();

            this.Init();
        }

        /// <summary>
        /// Init must run before the model is used below, because model is assigned only inside
        /// Init.
        /// </summary>
        public DV_Chiller2CycleV31(Common.Controller ctrl) 
        {
            InitializeComponent();

            this.Init();

            this.controller = ctrl;

            model.ControllerName = ctrl.Name;
        }

        private void Init()
        {
            // The timer runs while the view is loaded and blinks the message row once a second. It
            // starts here rather than on the first data update.
            tFlickerRemoteStop = new DispatcherTimer();
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += tFlickerRemoteStop_Tick;
            tFlickerRemoteStop.Start();
            Loaded += (s, e) => tFlickerRemoteStop.Start();
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();

            // The model instance is the one declared in the XAML resources, so bindings in the
            // markup and this code-behind share the same object.
            model = Resources["model"] as DV_Chiller2CycleV31Model;
        }

        private void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            // Switches between Hidden and Visible, so the row keeps its layout space while it
            // blinks. A row that is Collapsed becomes Hidden on the next tick, and Visible on the
            // tick after that.
            this.stkMessages.Visibility = this.stkMessages.Visibility == System.Windows.Visibility.Hidden ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;            
        }

        #endregion

        #region Public methods

        /// <summary>
        /// The model is updated before the animations so that every flag read below comes from this
        /// frame.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);

            this.UpdateAnimation(this.ani, "Pump", model.System_Pump);
            this.UpdateAnimation(this.ani, "Compressor1", model.System_Comp1);
            this.UpdateAnimation(this.ani, "Compressor2", model.System_Comp2);
            this.UpdateAnimation(this.ani, "SolenoidValve1", model.System_SV1);
            this.UpdateAnimation(this.ani, "SolenoidValve2", model.System_SV2);

            // A pipe animates while either its compressor or its solenoid valve is on. For
            // example, Comp1 off and SV1 on still animates Pipe1.
            this.UpdateAnimation(this.ani, "Pipe1", model.System_Comp1 || model.System_SV1);
            this.UpdateAnimation(this.ani, "Pipe2", model.System_Comp2 || model.System_SV2);

            // The Defrost animation follows the room heater flag, not a separate defrost flag.
            this.UpdateAnimation(this.ani, "Defrost", model.System_RoomHeater);
        }

        #region Evnets

        #region Setup Read-Write

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Temperature settings pass factor 10d with one-decimal limits, here -45.0 to 80.0 at
            // address 200. Time settings pass 1d with whole-number limits.
            SetupControllerValue(sender, "℃", (UInt16)200, 10d, Range2Str("-45.0~80.0", "℃"), -45.0d, 80.0d);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", (UInt16)201, 10d, Range2Str("0.2~9.9", "℃"), 0.2d, 9.9d);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            // Value 0 is the single matched value, shown with the text for "unused". The last
            // argument is true when the current byte recent_data[2] is 0.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)202, 1d, Range2Str("1~240", Res2Str("sec")), 1d, 240d, true, 0d, Res2Str("unused"), controller.recent_data[2] == 0);
        }

        private void btnSetupPumpDownTime_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as address 202, but the matched value 0 is shown as "LP". The upper
            // limit passed is 250d while the label text says 240.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)203, 1d, Range2Str("1~240", Res2Str("sec")), 1d, 250d, true, 0d, "LP", controller.recent_data[3] == 0);
        }

        private void btnSetupSensorCal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets at 204 and 205 share the symmetric range -9.9 to 9.9 with factor
            // 10d.
            ParameterSetupControllerValue(sender, "℃", (UInt16)204, 10d, Range2Str("-9.9~9.9", "℃"), -9.9d, 9.9d);
        }

        private void btnSetupRoomTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (UInt16)205, 10d, Range2Str("-9.9~9.9", "℃"), -9.9d, 9.9d);
        }

        private void btnSetupPowerCutReturnTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), (UInt16)206, 1d, Range2Str("1~240", Res2Str("sec")), 1d, 240d);
        }

        private void btnSetupStopDelayTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), (UInt16)207, 1d, Range2Str("1~240", Res2Str("sec")), 1d, 240d);
        }

        private void btnSetupCoolingDelayTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), (UInt16)208, 1d, Range2Str("1~240", Res2Str("sec")), 1d, 240d);
        }

        private void btnSetupCoolingDrive1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("stop"));
            listItems.Add(1, Res2Str("run"));

            // The current selection is read from recent_data[9] for address 209. The items are 0
            // for stop and 1 for run.
            SetupControllerListValue(sender, controller.recent_data[9], (UInt16)209, true, listItems);
        }

        private void btnSetupCoolingDrive2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("stop"));
            listItems.Add(1, Res2Str("run"));

            SetupControllerListValue(sender, controller.recent_data[10], (UInt16)210, true, listItems);            
        }

        private void btnSetupWarmupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the other temperature settings, the upper limit here is 75.0.
            ParameterSetupControllerValue(sender, "℃", (UInt16)211, 10d, Range2Str("-45.0~75.0", "℃"), -45d, 75d);
        }

        private void btnSetupFreezingWarmupRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("warmingup"));
            listItems.Add(1, Res2Str("freeze_protection"));

            SetupControllerListValue(sender, controller.recent_data[12], (UInt16)212, true, listItems);
        }

        private void btnSetupLowTemperWarning_Click(object sender, RoutedEventArgs e)
        {
            // Here the matched value is 19, not 0, and the flag passed is true when
            // recent_data[13] is 19 or less.
            SetupControllerValue_SingleMatchedValue(sender, "℃", (UInt16)213, 10d, Range2Str("2.0~80.0", "℃"), 2d, 80d, true, 19, Res2Str("unused"), controller.recent_data[13] <= 19);
        }

        private void btnSetupHighTemperWarning_Click(object sender, RoutedEventArgs e)
        {
            // Same as address 213: the matched value is 19, and the flag is true when
            // recent_data[14] is 19 or less.
            SetupControllerValue_SingleMatchedValue(sender, "℃", (UInt16)214, 10d, Range2Str("2.0~80.0", "℃"), 2d, 80d, true, 19, Res2Str("unused"), controller.recent_data[14] <= 19);
        }

        private void btnSetupCompWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)215, 1d, Range2Str("1~250", Res2Str("sec")), 1d, 250d, true, 0, Res2Str("unused"), controller.recent_data[15] == 0);
        }

        private void btnSetupLPWarning_Click(object sender, RoutedEventArgs e)
        {
            // The only setting with a minutes unit, limited to 1 to 60.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), (UInt16)216, 1d, Range2Str("1~60", Res2Str("minute")), 1d, 60d, true, 0, Res2Str("unused"), controller.recent_data[16] == 0);
        }

        private void btnSetupOverCoolingWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)217, 1d, Range2Str("1~240", Res2Str("sec")), 1d, 240d, true, 0, Res2Str("unused"), controller.recent_data[17] == 0);
        }

        private void btnSetupCPWarning_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), (UInt16)218, 1d, Range2Str("1~240", Res2Str("sec")), 1d, 240d);
        }

        private void btnSetupCPDrive_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("auto"));
            listItems.Add(1, Res2Str("manual"));

            // Address 219 reads its current selection from recent_data[19]: 0 is auto and 1 is
            // manual.
            SetupControllerListValue(sender, controller.recent_data[19], (UInt16)219, true, listItems);
        }

        private void btnSetupCondensorDriveDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), (UInt16)220, 1d, Range2Str("1~240", Res2Str("sec")), 1d, 240d);
        }

        private void btnSetupCondensorStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), (UInt16)221, 1d, Range2Str("1~240", Res2Str("sec")), 1d, 240d);
        }

        private void btnSetupRoomTemper_Click(object sender, RoutedEventArgs e)
        {
            // Addresses 225 and 226 repeat the limits of 200 and 201, using the same
            // SetupControllerValue path.
            SetupControllerValue(sender, "℃", (UInt16)225, 10d, Range2Str("-45.0~80.0", "℃"), -45d, 80d);
        }

        private void btnSetupRoomTemperTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", (UInt16)226, 10d, Range2Str("0.2~9.9", "℃"), 0.2d, 9.9d);
        }

        private void btnSetupCoolingSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("sequencial_switching"));
            listItems.Add(1, Res2Str("integral_shift"));

            // Address 237 reads recent_data[37], following the same address-minus-200 indexing.
            SetupControllerListValue(sender, controller.recent_data[37], (UInt16)237, true, listItems);
        }

        #endregion

        #region Setup Write        

        private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
        {
            // The second and third values are a bit and its 8-bit complement. Here 255 - 32 = 223,
            // which coincides with address 223, so one bit of 223 chooses between the two texts.
            SettingParameterBitValue(sender, (UInt16)223, (UInt16)32, (UInt16)223, Res2Str("rp"), Res2Str("supercooling"));
        }

        private void btnSetupDI8_Click(object sender, RoutedEventArgs e)
        {
            // Bit 128 of address 223, with complement 127, chooses between CP and RM.
            SettingParameterBitValue(sender, (UInt16)223, (UInt16)128, (UInt16)127, "CP", "RM");
        }

        private void btnSetupMode_Click(object sender, RoutedEventArgs e)
        {
            // Address 224 packs several flags. Bit 1 (complement 254) is the mode, bit 2 (253) is
            // the real temperature sensor, and bit 8 (247) is the cooling stop method.
            SettingParameterBitValue(sender, (UInt16)224, (UInt16)1, (UInt16)254, Res2Str("oil_cooler_mode"), Res2Str("chiller_mode"));
        }

        private void btnSetupUseRealTempSensor_Click(object sender, RoutedEventArgs e)
        {
            SettingParameterBitValue(sender, (UInt16)224, (UInt16)2, (UInt16)253, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSetupCoolingStop_Click(object sender, RoutedEventArgs e)
        {
            SettingParameterBitValue(sender, (UInt16)224, (UInt16)8, (UInt16)247, Res2Str("dual"), Res2Str("deviation"));
        }
        
        #endregion                     

        /// <summary>
        /// Checks the controller first, because the view built with the parameterless constructor
        /// has none. It shows an error and returns rather than indexing recent_data.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Address 231 takes its current value from recent_data[31]. The last argument is
            // passed as 1.
            SetupChangePowerValue((UInt16)231, (UInt16)controller.recent_data[31], (UInt16)1);
        }        

        #endregion

        #endregion

        #region Private methods

        /// <summary>
        /// Stops the animations and resets the model, clearing the view until the next UpdateUI. It
        /// is a public override, although it sits in the private methods region.
        /// </summary>
        public override void InitializeUI()
        {
            this.RunAnimation(ani, false);
            this.model.Init();
        }
        #endregion

    }
}
