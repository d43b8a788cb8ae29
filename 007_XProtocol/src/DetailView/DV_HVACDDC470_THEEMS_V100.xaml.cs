/*
 * Shows the live state of one HVAC controller in a WPF view and lets the operator edit its
 * settings. Each incoming data frame goes to UpdateUI, which hands it to the model taken from the
 * view's XAML resources and then pushes the model's outputs, percentages and stage counts into the
 * animation element ani by key name. The click handlers each call a base-class setup helper with a
 * hex value, a scale factor, a range and, for list or special-value settings, the controller's
 * current value read from controller.recent_data. Power and the weekly schedule have their own
 * handlers, and a one-second timer blinks the stop marker while the view is loaded.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using XLanguage;
using Facilities;
using XProtocol.SetupWindows;
using DDC470THEEMS = XProtocol.DetailView.Models.DV_HVACDDC470_THEEMS_V100Model;
using DDC470THEEMS_DEHUMI_TYPE = XProtocol.DetailView.Models.DV_HVACDDC470_THEEMS_V100Model.DEHUMI_TYPE;

namespace XProtocol.DetailView
{
    public partial class DV_HVACDDC470_THEEMS_V100 : BaseDetailView
    {
        /// <summary>
        /// Shared with the markup: Init takes the instance stored under the "model" resource, so
        /// XAML bindings and this code work on the same object. It stays null until Init has run.
        /// </summary>
        DDC470THEEMS model;
        /// <summary>
        /// Drives the blinking stop marker while the view is loaded; it is started in Init and
        /// again whenever the view is loaded, and stopped when it is unloaded.
        /// </summary>
        DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// This constructor assigns no controller, so handlers that read controller.recent_data
        /// depend on the constructor that takes one.
        /// </summary>
        public DV_HVACDDC470_THEEMS_V100()
        {
            // InitializeComponent has to come before Init, because Init reads the "model" resource
            // and drives ani, and both are created from the markup.
            InitializeComponent();
            Init();
        }

        public DV_HVACDDC470_THEEMS_V100( Common.Controller ctrl )
        {
            InitializeComponent();
            // controller is assigned before Init, and ControllerName is written after it: model is
            // only fetched inside Init, so writing ControllerName earlier would dereference a null
            // model.
            controller = ctrl;
            Init();
            model.ControllerName = ctrl.Name;
        }

        void Init()
        {
            // The "as" cast yields null if the resource is missing or has another type. model then
            // stays null, and the first model access (in the constructor, UpdateUI or
            // InitializeUI) throws NullReferenceException.
            model = this.Resources[ "model" ] as DDC470THEEMS;

            // A DispatcherTimer raises Tick on the UI thread, so stopFlickerTimer_Tick can change
            // stkStop directly without marshalling.
            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler( stopFlickerTimer_Tick );
            // Each tick flips the marker once, so it is visible for 1 s and hidden for 1 s, a full
            // blink every 2 s.
            stopFlickerTimer.Interval = new TimeSpan( 0, 0, 1 );
            // Starting here makes the blinking run from construction on. The Loaded handler starts
            // it again when the view comes back after an Unloaded has stopped it.
            stopFlickerTimer.Start();
            this.Loaded += ( s, args ) => stopFlickerTimer.Start();
            // Stopping on Unloaded keeps the timer from toggling a view that is off screen. Both
            // handlers are lambdas and are never detached.
            this.Unloaded += ( s, args ) => stopFlickerTimer.Stop();

            // Nothing in the shown code ever sets these six elements to true. They are hidden here
            // at construction and again in InitializeUI.
            UpdateAnimation( ani, "ShowEAFan" , false );
            UpdateAnimation( ani, "ShowRAFan" , false );
            UpdateAnimation( ani, "ShowOADamper" , false );
            UpdateAnimation( ani, "ShowRADamper" , false );
            UpdateAnimation( ani, "ShowEADamper" , false );
            UpdateAnimation( ani, "ShowSADamper" , false );
        }

        /// <summary>
        /// Switches between Hidden and Visible rather than Collapsed, so the marker keeps its
        /// layout space and nearby elements do not shift every second. Any state other than
        /// Visible, Collapsed included, becomes Visible on the next tick.
        /// </summary>
        void stopFlickerTimer_Tick( object sender, EventArgs e )
        {
            if ( stkStop.Visibility == Visibility.Visible )
                stkStop.Visibility = Visibility.Hidden;
            else
                stkStop.Visibility = Visibility.Visible;
        }

        public override void UpdateUI( byte[] data )
        {
            // This call has to come first: every model property read below must reflect this frame
            // rather than the previous one.
            model.Update( data );

            // The analog outputs are shown as text with a percent sign; for example, AO1 = 45
            // gives "45%".
            UpdateAnimation( ani, "Cooling", string.Format( "{0}%", model.AO1 ) );
            UpdateAnimation( ani, "Heating", string.Format( "{0}%", model.AO2 ) );
            UpdateAnimation( ani, "Humidifying", string.Format( "{0}%", model.AO3 ) );
            UpdateAnimation( ani, "Dehumidifying", string.Format( "{0}%", model.AO4 ) );

            // The stage counts go to ani as plain ToString text, with no unit.
            UpdateAnimation( ani, "CoolingStep", model.Step_Cooling.ToString() );
            UpdateAnimation( ani, "HeatingStep", model.Step_Heating.ToString() );
            UpdateAnimation( ani, "HumiStep", model.Step_Humi.ToString() );

            // OS_HumiStep is display text, compared against localized strings from Res2Str. The
            // branches match only when the model built its text from the same resources in the
            // current language. Only the "unused" branch switches an element off, and it turns off
            // only Humidifier2. The other branches switch one element on, and a value that matches
            // none leaves the humidifier elements as they were.
            if ( model.OS_HumiStep.Equals( Res2Str( "unused" ) ) )
            {
                UpdateAnimation( ani, "Humidifier2", false );
            }
            else if ( model.OS_HumiStep.Contains( Res2Str("step") ) )
            {
                // The key is "Humidifier" followed by the whole displayed text, so an element in
                // ani must carry a name that matches the localized step text exactly.
                UpdateAnimation( ani, "Humidifier" + model.OS_HumiStep, true );
            }
            else if ( model.OS_HumiStep.Equals( Res2Str("direct_prop") ) )
            {
                // Both proportional modes light the same element, Humidifier1.
                UpdateAnimation( ani, "Humidifier1", true );
            }
            else if ( model.OS_HumiStep.Equals( Res2Str("inverse_prop") ) )
            {
                UpdateAnimation( ani, "Humidifier1", true );
            }

            // These boolean outputs map straight to on/off. Unlike SAFan, the Cooling, Heating and
            // Steam elements are also switched off again in InitializeUI.
            UpdateAnimation( ani, "SAFan", model.Output_SF );
            UpdateAnimation( ani, "Cooling1", model.Output_Comp1 );
            UpdateAnimation( ani, "Cooling2", model.Output_Comp2 );
            UpdateAnimation( ani, "Cooling3", model.Output_Comp3 );
            UpdateAnimation( ani, "Cooling4", model.Output_Comp4 );
            UpdateAnimation( ani, "Heating1", model.Output_RH1 );
            UpdateAnimation( ani, "Heating2", model.Output_RH2 );
            UpdateAnimation( ani, "Heating3", model.Output_RH3 );
            UpdateAnimation( ani, "Heating4", model.Output_RH4 );
            UpdateAnimation( ani, "Heating5", model.Output_RH5 );
            UpdateAnimation( ani, "Steam1", model.Output_HH1 );
            UpdateAnimation( ani, "Steam2", model.Output_HH2 );
        }

        private void btnSetupTemper_Click( object sender, RoutedEventArgs e )
        {
            // Every plain value handler passes a unit, a hex value, a scale factor, the range text
            // and the numeric min and max. Where the range text has one decimal place the factor
            // is 10, otherwise it is 1. For example, this call pairs 10 with "-20.0~80.0", and the
            // damper handlers pair 1 with "0~100". Keep the range text and the numeric bounds in
            // step when editing either.
            SetupControllerValue( sender, "℃" , 0x103 , 10 , Range2Str("-20.0~80.0", "℃") , -20, 80 );
        }

        private void btnSetupHumid_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue( sender, "%" , 0x104 , 10 , Range2Str("0.0~100.0", "%") , 0, 100 );
        }

        private void btnSetupCoolingDeviation_Click( object sender, RoutedEventArgs e )
        {
            // The four deviation settings (0x105 to 0x108) share the range 0.1 to 9.9 with factor
            // 10 and differ only in unit and hex value.
            SetupControllerValue( sender, "℃" , 0x105 , 10 , Range2Str("0.1~9.9", "℃") , 0.1, 9.9 );
        }

        private void btnSetupHeatingDeviation_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue( sender, "℃" , 0x106 , 10 , Range2Str("0.1~9.9", "℃") , 0.1, 9.9 );
        }

        private void btnSetupHumidifyDeviation_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue( sender, "%" , 0x107 , 10 , Range2Str("0.1~9.9", "%") , 0.1, 9.9 );
        }

        private void btnSetupDehumidifyDeviation_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue( sender, "%" , 0x108 , 10 , Range2Str("0.1~9.9", "%") , 0.1, 9.9 );
        }

        private void btnSetupOADamper_Click( object sender, RoutedEventArgs e )
        {
            // The damper positions are whole percents with factor 1. The hex values do not follow
            // the button order: OA is 0x159, RA is 0x15A, EA is 0x15B and SA is 0x15C.
            SetupControllerValue( sender, "%" , 0x159 , 1 , Range2Str("0~100", "%") ,  0, 100 );
        }

        private void btnSetupEADamper_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue( sender, "%" , 0x15B , 1 , Range2Str("0~100", "%") ,  0, 100 );
        }

        private void btnSetupRADamper_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue( sender, "%" , 0x15A , 1 , Range2Str("0~100", "%") ,  0, 100 );
        }

        private void btnSetupSADamper_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue( sender, "%" , 0x15C , 1 , Range2Str("0~100", "%") ,  0, 100 );
        }

        private void btnSetupPowerReturn_Click( object sender, RoutedEventArgs e )
        {
            // Each SingleMatchedValue call also passes a matched value (0 here) with the label
            // "unused", plus a flag that is true when the controller currently holds that value.
            // In every pairing in this file the recent_data index is the hex value minus 200; for
            // example, 0xF8 = 248 pairs with recent_data[48]. Keep to that pairing when adding a
            // setting.
            SetupControllerValue_SingleMatchedValue( sender, Res2Str("sec"), 0xF8 , 1 , Range2Str("1~250", Res2Str("sec") ) ,  1, 250, true, 0, Res2Str("unused"), controller.recent_data[48]==0 );
        }

        private void btnSetupStopDelay_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue_SingleMatchedValue( sender, Res2Str("sec"), 0xF9 , 1 , Range2Str("1~250", Res2Str("sec") ) ,  1, 250, true, 0, Res2Str("unused"), controller.recent_data[49]==0 );
        }

        private void btnSetupCoolingDelay_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue_SingleMatchedValue( sender, Res2Str("sec"), 0xFA , 1 , Range2Str("1~250", Res2Str("sec") ) , 1, 250, true, 0, Res2Str("unused"), controller.recent_data[50]==0 );
        }

        private void btnSetupHeatingDelay_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue_SingleMatchedValue( sender, Res2Str("sec"), 0xFB , 1 , Range2Str("1~250", Res2Str("sec") ) , 1, 250, true, 0, Res2Str("unused"), controller.recent_data[51]==0 );
        }

        private void btnSetupHumidDelay_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue_SingleMatchedValue( sender, Res2Str("sec"), 0xFC , 1 , Range2Str("1~250", Res2Str("sec") ) , 1, 250, true, 0, Res2Str("unused"), controller.recent_data[52]==0 );
        }

        private void btnSetupPumpDown_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue_SingleMatchedValue( sender, Res2Str("sec"), 0xFD , 1 , Range2Str("1~250", Res2Str("sec") ) , 1, 250, true, 0, Res2Str("unused"), controller.recent_data[53]==0 );
        }

        private void btnSetupDeHumidStopTemp_Click( object sender, RoutedEventArgs e )
        {
            // In every SingleMatchedValue call here, the matched value lies outside min..max, so
            // it cannot collide with a typed value. Here 0 is below 0.1; elsewhere 0 is below 1
            // for the second counts, -201 is below -20 for the temperature alarms, and -1 is below
            // 0 for the humidity alarms.
            SetupControllerValue_SingleMatchedValue( sender, "℃" , 0x102 , 10 , Range2Str("0.1~30.0", "℃") , 0.1 , 30, true, 0, Res2Str("unused"), controller.recent_data[58]==0 );
        }

        private void btnSetupCoolingStep_Click( object sender, RoutedEventArgs e )
        {
            // List settings pass items keyed from 0 upward together with the controller's current
            // value, here recent_data[65] for 0x109 (265). The cooling list offers up to four
            // steps, the heating list five and the humidify list two, each followed by the two
            // proportional modes.
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str("unused") );
            items.Add( 1, Res2Str("step1") );
            items.Add( 2, Res2Str("step2") );
            items.Add( 3, Res2Str("step3") );
            items.Add( 4, Res2Str("step4") );
            items.Add( 5, Res2Str("direct_prop") );
            items.Add( 6, Res2Str("inverse_prop") );

            SetupControllerListValue( sender, controller.recent_data[65], 0x109 , true, items );
        }

        private void btnSetupHeatingStep_Click( object sender, RoutedEventArgs e )
        {
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str("unused") );
            items.Add( 1, Res2Str("step1") );
            items.Add( 2, Res2Str("step2") );
            items.Add( 3, Res2Str("step3") );
            items.Add( 4, Res2Str("step4") );
            items.Add( 5, Res2Str("step5") );
            items.Add( 6, Res2Str("direct_prop") );
            items.Add( 7, Res2Str("inverse_prop") );

            SetupControllerListValue( sender, controller.recent_data[67], 0x10B , true, items );
        }

        private void btnSetupHumidStep_Click( object sender, RoutedEventArgs e )
        {
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str("unused") );
            items.Add( 1, Res2Str("step1") );
            items.Add( 2, Res2Str("step2") );
            items.Add( 3, Res2Str("direct_prop") );
            items.Add( 4, Res2Str("inverse_prop") );

            SetupControllerListValue( sender, controller.recent_data[68], 0x10C , true, items );
        }

        private void btnSetupCoolingAlternation_Click( object sender, RoutedEventArgs e )
        {
            // The three alternation handlers offer the same two choices and differ only in the
            // pairs recent_data[139]/0x153, [140]/0x154 and [141]/0x155.
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str("sequencial_switching") );
            items.Add( 1, Res2Str("integral_shift") );

            SetupControllerListValue( sender, controller.recent_data[139], 0x153 , true, items );
        }

        private void btnSetupHeatingAlternation_Click( object sender, RoutedEventArgs e )
        {
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str("sequencial_switching") );
            items.Add( 1, Res2Str("integral_shift") );
            
            SetupControllerListValue( sender, controller.recent_data[140], 0x154 , true, items );
        }

        private void btnSetupHumidAlternation_Click( object sender, RoutedEventArgs e )
        {
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str("sequencial_switching") );
            items.Add( 1, Res2Str("integral_shift") );

            SetupControllerListValue( sender, controller.recent_data[141], 0x155 , true, items );
        }

        private void btnSetupDehumidAlternation_Click( object sender, RoutedEventArgs e )
        {
            // Unlike the alternation lists above, this one offers unused, cooling or heating, for
            // 0x10A with recent_data[66].
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str("unused") );
            items.Add( 1, Res2Str("cooling") );
            items.Add( 2, Res2Str("heating") );

            SetupControllerListValue( sender, controller.recent_data[66], 0x10A , true, items );
        }

        private void btnSetupCoolingHumid_Click( object sender, RoutedEventArgs e )
        {
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str("unused") );
            items.Add( 1, Res2Str("used") );

            SetupControllerListValue( sender, controller.recent_data[69], 0x10D , true, items );
        }

        private void btnSetupDO18Output_Click( object sender, RoutedEventArgs e )
        {
            // Two choices keyed 0 and 1, written to 0x151 with the current value from
            // recent_data[137].
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str("wl") );
            items.Add( 1, Res2Str("dehumi") );


            SetupControllerListValue( sender, controller.recent_data[137], 0x151 , true, items );
        }

        private void btnSetupSFAlarm_Click( object sender, RoutedEventArgs e )
        {
            // The alarm delays share the shape of the delay settings above. Gaps in their hex
            // values (0x129 to 0x12B, 0x130 to 0x131) are matched by gaps in the indices (97 to
            // 99, 104 to 105).
            SetupControllerValue_SingleMatchedValue( sender, Res2Str("sec"), 0x126 , 1 , Range2Str("1~250", Res2Str("sec")) , 1, 250, true, 0, Res2Str("unused"), controller.recent_data[94]==0 );
        }

        private void btnSetupRFAlarm_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue_SingleMatchedValue( sender, Res2Str("sec"), 0x127 , 1 , Range2Str("1~250", Res2Str("sec")) , 1, 250, true, 0, Res2Str("unused"), controller.recent_data[95]==0 );
        }

        private void btnSetupCompAlarm_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue_SingleMatchedValue( sender, Res2Str("sec"), 0x128 , 1 , Range2Str("1~250", Res2Str("sec")) , 1, 250, true, 0, Res2Str("unused"), controller.recent_data[96]==0 );
        }

        private void btnSetupHeatingAlarm_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue_SingleMatchedValue( sender, Res2Str("sec"), 0x12C , 1 , Range2Str("1~250", Res2Str("sec")) , 1, 250, true, 0, Res2Str("unused"), controller.recent_data[100]==0 );
        }

        private void btnSetupHumidAlarm_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue_SingleMatchedValue( sender, Res2Str("sec"), 0x12D , 1 , Range2Str("1~250", Res2Str("sec") ) , 1, 250, true, 0, Res2Str("unused"), controller.recent_data[101]==0 );
        }

        private void btnSetupLeakAlarm_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue_SingleMatchedValue( sender, Res2Str("sec"), 0x12E , 1 , Range2Str("1~250", Res2Str("sec") ) , 1, 250, true, 0, Res2Str("unused"), controller.recent_data[102]==0 );
        }

        private void btnSetupDPAlarm_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue_SingleMatchedValue( sender, Res2Str("sec"), 0x12F , 1 , Range2Str("1~250", Res2Str("sec") ) , 1, 250, true, 0, Res2Str("unused"), controller.recent_data[103]==0 );
        }

        private void btnSetupHalonAlarm_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue_SingleMatchedValue( sender, Res2Str("sec"), 0x132 , 1 , Range2Str("1~250", Res2Str("sec") ) , 1, 250, true, 0, Res2Str("unused"), controller.recent_data[106]==0 );
        }

        private void btnSetupRemoteAlarm_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue_SingleMatchedValue( sender, Res2Str("sec"), 0x133 , 1 , Range2Str("1~250", Res2Str("sec") ) , 1, 250, true, 0, Res2Str("unused"), controller.recent_data[107]==0 );
        }

        private void btnSetupLowTempAlarm_Click( object sender, RoutedEventArgs e )
        {
            // The temperature limits use -201 as the matched value because 0 lies inside -20..90.
            // Note the crossed order: the low limit uses 0xFF with recent_data[55], and the high
            // limit uses 0xFE with recent_data[54].
            SetupControllerValue_SingleMatchedValue( sender, "℃" , 0xFF, 10 , Range2Str("-20.0~90.0", "℃") , -20, 90, true, -201, Res2Str("unused"), controller.recent_data[55]==-201 );
        }

        private void btnSetupHighTempAlarm_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue_SingleMatchedValue( sender, "℃" , 0xFE , 10 , Range2Str("-20.0~90.0", "℃") , -20, 90, true, -201, Res2Str("unused"), controller.recent_data[54]==-201 );
        }

        private void btnSetuplowHumidAlarm_Click( object sender, RoutedEventArgs e )
        {
            // The humidity limits use -1 because 0 is a valid humidity. Low uses 0x101 with
            // recent_data[57], and high uses 0x100 with recent_data[56].
            SetupControllerValue_SingleMatchedValue( sender, "%" , 0x101 , 10 , Range2Str("0.0~100.0", "%") , 0, 100, true, -1, Res2Str("unused"), controller.recent_data[57]==-1 );
        }

        private void btnSetupHighHumidAlarm_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue_SingleMatchedValue( sender, "%" , 0x100 , 10 , Range2Str("0.0~100.0", "%") , 0, 100, true, -1, Res2Str("unused"), controller.recent_data[56]==-1 );
        }

        private void btnSetupTempUpperLimit_Click( object sender, RoutedEventArgs e )
        {
            // The limit settings go through ParameterSetupControllerValue with the wider range -50
            // to 100, and no recent_data value is passed. Lower comes before upper in hex: 0x14D
            // is lower and 0x14E is upper for temperature, then 0x14F and 0x150 for humidity.
            ParameterSetupControllerValue( sender, "℃" , 0x14E , 10 , Range2Str("-50.0~100.0", "℃") , -50, 100 );
        }

        private void btnSetupTempLowerLimit_Click( object sender, RoutedEventArgs e )
        {
            ParameterSetupControllerValue( sender, "℃" , 0x14D , 10 , Range2Str("-50.0~100.0", "℃") , -50, 100 );
        }

        private void btnSetupHumidUpperLimit_Click( object sender, RoutedEventArgs e )
        {
            ParameterSetupControllerValue( sender, "%" , 0x150 , 10 , Range2Str("0.0~100.0", "%") , 0, 100);
        }

        private void btnSetupHumidLowerLimit_Click( object sender, RoutedEventArgs e )
        {
            ParameterSetupControllerValue( sender, "%" , 0x14F , 10 , Range2Str("0.0~100.0", "%") , 0, 100);
        }

        private void btnSetupSetCoolingPro_Click( object sender, RoutedEventArgs e )
        {
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str("unused") );
            items.Add( 1, Res2Str("used") );


            // This list uses 0x152 with recent_data[138], keyed unused = 0 and used = 1. The value
            // it governs is set separately by btnSetupCoolingPro_Click.
            SetupControllerListValue( sender, controller.recent_data[138], 0x152 , true, items );
        }

        private void btnSetupCoolingPro_Click( object sender, RoutedEventArgs e )
        {
            // Factor 10 goes with the numeric bounds 1 and 99, matching the decimal in the range
            // text.
            ParameterSetupControllerValue( sender, "" , 0x156 , 10 , Range2Str("1~99.0", "") , 1, 99);
        }

        private void btnSetupSensorA3_Click( object sender, RoutedEventArgs e )
        {
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str("unused") );
            items.Add( 1, Res2Str("used") );


            // The five sensor enable lists share the unused/used keys and run in order A3, A4,
            // outdoor, exhaust and mix, over 0x15F to 0x163 with recent_data[151] to [155].
            SetupControllerListValue( sender, controller.recent_data[151], 0x15F , true, items );
        }

        private void btnSetupSensorA4_Click( object sender, RoutedEventArgs e )
        {
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str("unused") );
            items.Add( 1, Res2Str("used") );


            SetupControllerListValue( sender, controller.recent_data[152], 0x160 , true, items );
        }

        private void btnSetupOutdoorSensor_Click( object sender, RoutedEventArgs e )
        {
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str("unused") );
            items.Add( 1, Res2Str("used") );


            SetupControllerListValue( sender, controller.recent_data[153], 0x161 , true, items );
        }

        private void btnSetupExhaustSensor_Click( object sender, RoutedEventArgs e )
        {
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str("unused") );
            items.Add( 1, Res2Str("used") );


            SetupControllerListValue( sender, controller.recent_data[154], 0x162 , true, items );
        }

        private void btnSetupMixSensor_Click( object sender, RoutedEventArgs e )
        {
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str("unused") );
            items.Add( 1, Res2Str("used") );


            SetupControllerListValue( sender, controller.recent_data[155], 0x163 , true, items );
        }

        private void btnSetupAO1Output_Click( object sender, RoutedEventArgs e )
        {
            // All four AO assignment handlers build the same twelve items. Keys 0 to 4 use
            // localized labels, while 5 to 11 are literal text. Keep the four lists identical when
            // editing; they differ only in the pairs 0x145 to 0x148 and recent_data[125] to [128].
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str("cooling") );
            items.Add( 1, Res2Str("heating") );
            items.Add( 2, Res2Str("humidify") );
            items.Add( 3, Res2Str("temper") );
            items.Add( 4, Res2Str("humi") );
            items.Add( 5, "OA" );
            items.Add( 6, "EA" );
            items.Add( 7, "RA" );
            items.Add( 8, "SA" );
            items.Add( 9, "Mix" );
            items.Add( 10, "S/FAN" );
            items.Add( 11, "R/FAN" );

            SetupControllerListValue( sender, controller.recent_data[125], 0x145 , true, items );
        }

        private void btnSetupAO2Output_Click( object sender, RoutedEventArgs e )
        {
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str("cooling") );
            items.Add( 1, Res2Str("heating") );
            items.Add( 2, Res2Str("humidify") );
            items.Add( 3, Res2Str("temper") );
            items.Add( 4, Res2Str("humi") );
            items.Add( 5, "OA" );
            items.Add( 6, "EA" );
            items.Add( 7, "RA" );
            items.Add( 8, "SA" );
            items.Add( 9, "Mix" );
            items.Add( 10, "S/FAN" );
            items.Add( 11, "R/FAN" );

            SetupControllerListValue( sender, controller.recent_data[126], 0x146 , true, items );
        }

        private void btnSetupAO3Output_Click( object sender, RoutedEventArgs e )
        {
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str("cooling") );
            items.Add( 1, Res2Str("heating") );
            items.Add( 2, Res2Str("humidify") );
            items.Add( 3, Res2Str("temper") );
            items.Add( 4, Res2Str("humi") );
            items.Add( 5, "OA" );
            items.Add( 6, "EA" );
            items.Add( 7, "RA" );
            items.Add( 8, "SA" );
            items.Add( 9, "Mix" );
            items.Add( 10, "S/FAN" );
            items.Add( 11, "R/FAN" );

            SetupControllerListValue( sender, controller.recent_data[127], 0x147 , true, items );
        }

        private void btnSetupAO4Output_Click( object sender, RoutedEventArgs e )
        {
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str("cooling") );
            items.Add( 1, Res2Str("heating") );
            items.Add( 2, Res2Str("humidify") );
            items.Add( 3, Res2Str("temper") );
            items.Add( 4, Res2Str("humi") );
            items.Add( 5, "OA" );
            items.Add( 6, "EA" );
            items.Add( 7, "RA" );
            items.Add( 8, "SA" );
            items.Add( 9, "Mix" );
            items.Add( 10, "S/FAN" );
            items.Add( 11, "R/FAN" );

            SetupControllerListValue( sender, controller.recent_data[128], 0x148 , true, items );
        }

        private void btnSetupAO1Correction_Click( object sender, RoutedEventArgs e )
        {
            // The AO corrections are whole percents from -20 to 20 with factor 1, using 0x149 to
            // 0x14C. The sensor corrections below use factor 10 with one-decimal ranges.
            ParameterSetupControllerValue( sender, "%" , 0x149 , 1 , Range2Str("-20~20", "%") , -20, 20);
        }

        private void btnSetupAO2Correction_Click( object sender, RoutedEventArgs e )
        {
            ParameterSetupControllerValue( sender, "%" , 0x14A , 1 , Range2Str("-20~20", "%") , -20, 20);
        }

        private void btnSetupAO3Correction_Click( object sender, RoutedEventArgs e )
        {
            ParameterSetupControllerValue( sender, "%" , 0x14B , 1 , Range2Str("-20~20", "%") , -20, 20);
        }

        private void btnSetupAO4Correction_Click( object sender, RoutedEventArgs e )
        {
            ParameterSetupControllerValue( sender, "%" , 0x14C , 1 , Range2Str("-20~20", "%") , -20, 20);
        }

        private void btnSetupTempCorrection_Click( object sender, RoutedEventArgs e )
        {
            // Each sensor's temperature and humidity corrections sit on consecutive hex values,
            // temperature first: 0x138/0x139, 0x164/0x165, 0x166/0x167, 0x168/0x169 and
            // 0x173/0x174.
            ParameterSetupControllerValue( sender, "℃" , 0x138 , 10 , Range2Str("-20.0~20.0", "℃") , -20 , 20);
        }

        private void btnSetupHumidCorrection_Click( object sender, RoutedEventArgs e )
        {
            ParameterSetupControllerValue( sender, "%" , 0x139 , 10 , Range2Str("-20.0~20.0", "%") , -20 , 20);
        }

        private void btnSetupOutdoorTempCorrection_Click( object sender, RoutedEventArgs e )
        {
            ParameterSetupControllerValue( sender, "℃" , 0x164 , 10 , Range2Str("-20.0~20.0", "℃") , -20 , 20);
        }

        private void btnSetupOutdoorHumidCorrection_Click( object sender, RoutedEventArgs e )
        {
            ParameterSetupControllerValue( sender, "%" , 0x165 , 10 , Range2Str("-20.0~20.0", "%") , -20 , 20);
        }

        private void btnSetupExhaustTempCorrection_Click( object sender, RoutedEventArgs e )
        {
            ParameterSetupControllerValue( sender, "℃" , 0x166 , 10 , Range2Str("-20.0~20.0", "℃") , -20 , 20);
        }

        private void btnSetupExhaustHumidCorrection_Click( object sender, RoutedEventArgs e )
        {
            ParameterSetupControllerValue( sender, "%" , 0x167 , 10 , Range2Str("-20.0~20.0", "%") , -20 , 20);
        }

        private void btnSetupMixTempCorrection_Click( object sender, RoutedEventArgs e )
        {
            ParameterSetupControllerValue( sender, "℃" , 0x168 , 10 , Range2Str("-20.0~20.0", "℃") , -20 , 20);
        }

        private void btnSetupMixHumidCorrection_Click( object sender, RoutedEventArgs e )
        {
            ParameterSetupControllerValue( sender, "%" , 0x169 , 10 , Range2Str("-20.0~20.0", "%") , -20 , 20);
        }

        private void btnSensorTempCorrection_Click( object sender, RoutedEventArgs e )
        {
            ParameterSetupControllerValue( sender, "℃" , 0x173 , 10 , Range2Str("-20.0~20.0", "℃") , -20 , 20);
        }

        private void btnSensorHumidCorrection_Click( object sender, RoutedEventArgs e )
        {
            ParameterSetupControllerValue( sender, "%" , 0x174 , 10 , Range2Str("-20.0~20.0", "%") , -20 , 20);
        }

        private void btnSetupWatchHumiCal_Click( object sender, RoutedEventArgs e )
        {
            ParameterSetupControllerValue( sender, "%" , 0x174 , 10 , Range2Str("-20.0~20.0", "%") , -20 , 20);
        }

        private void btnSetupSensor_Click( object sender, RoutedEventArgs e )
        {
            // This list uses two keys, a literal model name and "AI", for 0x175 with
            // recent_data[173].
            ListValueItems items = new ListValueItems();
            items.Add( 0, "STH-CR5N" );
            items.Add( 1, "AI" );

            SetupControllerListValue( sender, controller.recent_data[173], 0x175 , true, items );
        }

        private void btnSetupSFProportion_Click( object sender, RoutedEventArgs e )
        {
            // The supply and return fan proportions are not adjacent in hex: SF uses 0x176 and RF
            // uses 0x17A.
            SetupControllerValue( sender, "%" , 0x176 , 1 , Range2Str("0~100", "%") ,  0, 100 );
        }

        private void btnSetupRFProportion_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue( sender, "%" , 0x17A , 1 , Range2Str("0~100", "%") ,  0, 100 );
        }

        private void btnSetupDamperDelay_Click( object sender, RoutedEventArgs e )
        {
            // Same matched-value form as the delays above: 0 means "unused" and is compared with
            // recent_data[175] for 0x177 (375).
            SetupControllerValue_SingleMatchedValue( sender, Res2Str("sec"), 0x177 , 1 , Range2Str("1~250", Res2Str("sec") ) ,  1, 250, true, 0, Res2Str("unused"), controller.recent_data[175]==0 );
        }

        private void btnSetupWatchTempUpperLimit_Click( object sender, RoutedEventArgs e )
        {
            // The watch limits mirror the limit settings 0x20 higher: lower 0x16D and upper 0x16E
            // for temperature, then 0x16F and 0x170 for humidity.
            ParameterSetupControllerValue( sender, "℃" , 0x16E , 10 , Range2Str("-50.0~100.0", "℃") , -50, 100 );
        }

        private void btnSetupWatchTempLowerLimit_Click( object sender, RoutedEventArgs e )
        {
            ParameterSetupControllerValue( sender, "℃" , 0x16D , 10 , Range2Str("-50.0~100.0", "℃") , -50, 100 );
        }

        private void btnSetupWatchHumidUpperLimit_Click( object sender, RoutedEventArgs e )
        {
            ParameterSetupControllerValue( sender, "%" , 0x170 , 10 , Range2Str("0.0~100.0", "%") , 0, 100);
        }

        private void btnSetupWatchHumidLowerLimit_Click( object sender, RoutedEventArgs e )
        {
            ParameterSetupControllerValue( sender, "%" , 0x16F , 10 , Range2Str("0.0~100.0", "%") , 0, 100);
        }

        private void btnSetupMixDamper_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue( sender, "%" , 0x179 , 1 , Range2Str("0~100", "%") ,  0, 100 );
        }

        private void btnSetupDehumidStep_Click( object sender, RoutedEventArgs e )
        {
            // The items depend on OS_EN_DehumiType, read from the model as of the last UpdateUI.
            // COOLING gives keys 0 to 6, laid out like the cooling step list. HEATING gives keys 0
            // to 7, like the heating step list. Any other type offers only key 0, "unused".
            ListValueItems items = new ListValueItems();
            items.Add( 0, Res2Str("unused") );
            if ( model.OS_EN_DehumiType == DDC470THEEMS_DEHUMI_TYPE.COOLING )
            {
                items.Add( 1, Res2Str("step1_3") );
                items.Add( 2, Res2Str("step2_3") );
                items.Add( 3, Res2Str("step3_3") );
                items.Add( 4, Res2Str("step4_3") );
                items.Add( 5, Res2Str("direct_prop") );
                items.Add( 6, Res2Str("inverse_prop") );
            }
            else if ( model.OS_EN_DehumiType == DDC470THEEMS_DEHUMI_TYPE.HEATING )
            {
                items.Add( 1, Res2Str("step1_3") );
                items.Add( 2, Res2Str("step2_3") );
                items.Add( 3, Res2Str("step3_3") );
                items.Add( 4, Res2Str("step4_3") );
                items.Add( 5, Res2Str("step5_3") );
                items.Add( 6, Res2Str("direct_prop") );
                items.Add( 7, Res2Str("inverse_prop") );
            }


            SetupControllerListValue( sender, controller.recent_data[176], 0x178 , true, items );
        }

        private void btnPower_Click( object sender, RoutedEventArgs e )
        {
            // This check runs before recent_data is read, so a view without a controller shows an
            // error box instead of throwing.
            if ( controller == null )
            {
                System.Windows.MessageBox.Show( Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error );
                return;
            }

            // The power value is sent with the current operating word. 0xF4 = 244 and 0x2C = 44
            // follow the same minus-200 pairing as the other settings.
            SetupChangePowerValue( 0xF4, (ushort)controller.recent_data[0x2C], 1 );
        }

        private void btnSchedule_Click( object sender, RoutedEventArgs e )
        {
            // Preloads the dialog from the model. On OK it writes 22 values: the overall flag
            // 0x16A, seven start times, seven end times and seven day flags.
            ScheduleWndForHVAC wnd = new ScheduleWndForHVAC();

            // 현재값을 설정창에 표시
            if ( model.Schedule_Use ) wnd.chkUseSchedule.IsChecked = true;
            // The checkboxes here are only ever set to true, never cleared, so an unchecked box
            // shows the window's own starting state. Each combo gets the model's stored value as a
            // list position; for example, a stored start of 8 selects the ninth entry.
            if ( model.Schedule_Use_Sunday ) wnd.chkSundayUse.IsChecked = true;
            wnd.cmbSundayStartTime.SelectedIndex = model.Schedule_Start_Sunday;
            wnd.cmbSundayEndTime.SelectedIndex = model.Schedule_Finish_Sunday;
            if ( model.Schedule_Use_Monday ) wnd.chkMondayUse.IsChecked = true;
            wnd.cmbMondayStartTime.SelectedIndex = model.Schedule_Start_Monday;
            wnd.cmbMondayEndTime.SelectedIndex = model.Schedule_Finish_Monday;
            if ( model.Schedule_Use_Tuesday ) wnd.chkTuesdayUse.IsChecked = true;
            wnd.cmbTuesdayStartTime.SelectedIndex = model.Schedule_Start_Tuesday;
            wnd.cmbTuesdayEndTime.SelectedIndex = model.Schedule_Finish_Tuesday;
            if ( model.Schedule_Use_Wednesday ) wnd.chkWednsdayUse.IsChecked = true;
            wnd.cmbWednsdayStartTime.SelectedIndex = model.Schedule_Start_Wednesday;
            wnd.cmbWednsdayEndTime.SelectedIndex = model.Schedule_Finish_Wednesday;
            if ( model.Schedule_Use_Thursday ) wnd.chkThursdayUse.IsChecked = true;
            wnd.cmbThursdayStartTime.SelectedIndex = model.Schedule_Start_Thursday;
            wnd.cmbThursdayEndTime.SelectedIndex = model.Schedule_Finish_Thursday;
            if ( model.Schedule_Use_Friday ) wnd.chkFridayUse.IsChecked = true;
            wnd.cmbFridayStartTime.SelectedIndex = model.Schedule_Start_Friday;
            wnd.cmbFridayEndTime.SelectedIndex = model.Schedule_Finish_Friday;
            if ( model.Schedule_Use_Saturday ) wnd.chkSaturdayUse.IsChecked = true;
            wnd.cmbSaturdayStartTime.SelectedIndex = model.Schedule_Start_Saturday;
            wnd.cmbSaturdayEndTime.SelectedIndex = model.Schedule_Finish_Saturday;

            // 설정값 변경
            if ( wnd.ShowDialog().Value )
            {
                // The running check comes after the dialog closes. Bit 0 of recent_data[0x2C]
                // decides it: 0x03 counts as running, so the message shows and every edit is
                // dropped unwritten; 0x02 counts as stopped and the writes go ahead.
                int OpVal = controller.recent_data[0x2C];
                bool power_on = ( OpVal & 0x01 ) > 0;
                if ( power_on )
                {
                    MessageBox.Show( Res2Str("cant_change_on_running" ) );
                    return;
                }

                // SelectedIndex is -1 when a combo has no selection, and the ushort casts below
                // turn that into 65535.
                ushort val = 0;
                // Use Schedule
                SetValueForController( ( 0x16A ), wnd.chkUseSchedule.IsChecked.Value ? 1 : 0 );

                // Each block holds seven consecutive hex values in week order, Sunday first:
                // starts 0x10F to 0x115, ends 0x116 to 0x11C, and day flags 0x11D to 0x123.
                val = (ushort)wnd.cmbSundayStartTime.SelectedIndex;
                SetValueForController( 0x10F, val );
                val = (ushort)wnd.cmbMondayStartTime.SelectedIndex;
                SetValueForController( 0x110, val );
                val = (ushort)wnd.cmbTuesdayStartTime.SelectedIndex;
                SetValueForController( 0x111, val );
                val = (ushort)wnd.cmbWednsdayStartTime.SelectedIndex;
                SetValueForController( 0x112, val );
                val = (ushort)wnd.cmbThursdayStartTime.SelectedIndex;
                SetValueForController( 0x113, val );
                val = (ushort)wnd.cmbFridayStartTime.SelectedIndex;
                SetValueForController( 0x114, val );
                val = (ushort)wnd.cmbSaturdayStartTime.SelectedIndex;
                SetValueForController( 0x115, val );

                val = (ushort)wnd.cmbSundayEndTime.SelectedIndex;
                SetValueForController( 0x116, val );
                val = (ushort)wnd.cmbMondayEndTime.SelectedIndex;
                SetValueForController( 0x117, val );
                val = (ushort)wnd.cmbTuesdayEndTime.SelectedIndex;
                SetValueForController( 0x118, val );
                val = (ushort)wnd.cmbWednsdayEndTime.SelectedIndex;
                SetValueForController( 0x119, val );
                val = (ushort)wnd.cmbThursdayEndTime.SelectedIndex;
                SetValueForController( 0x11A, val );
                val = (ushort)wnd.cmbFridayEndTime.SelectedIndex;
                SetValueForController( 0x11B, val );
                val = (ushort)wnd.cmbSaturdayEndTime.SelectedIndex;
                SetValueForController( 0x11C, val );

                // IsChecked.Value throws InvalidOperationException if a checkbox is in the
                // indeterminate null state; a two-state checkbox is always true or false.
                val = (ushort)( wnd.chkSundayUse.IsChecked.Value ? 1 : 0 );
                SetValueForController( 0x11D, val );
                val = (ushort)( wnd.chkMondayUse.IsChecked.Value ? 1 : 0 );
                SetValueForController( 0x11E, val );
                val = (ushort)( wnd.chkTuesdayUse.IsChecked.Value ? 1 : 0 );
                SetValueForController( 0x11F, val );
                val = (ushort)( wnd.chkWednsdayUse.IsChecked.Value ? 1 : 0 );
                SetValueForController( 0x120, val );
                val = (ushort)( wnd.chkThursdayUse.IsChecked.Value ? 1 : 0 );
                SetValueForController( 0x121, val );
                val = (ushort)( wnd.chkFridayUse.IsChecked.Value ? 1 : 0 );
                SetValueForController( 0x122, val );
                val = (ushort)( wnd.chkSaturdayUse.IsChecked.Value ? 1 : 0 );
                // Only this last write passes the "changed_schedule" text; the earlier writes pass
                // none, so keep it last if the writes are reordered.
                SetValueForController( 0x123, val, Res2Str("changed_schedule") );
            }
        }

        public override void InitializeUI()
        {
            // Resets the model, then hides the six Show* elements and switches off every staged
            // cooling, heating and steam output. UpdateAnimation is not called here for SAFan, the
            // humidifier elements or the percentage and step texts, so those keep their last
            // values until the next UpdateUI.
            model.Init();

            UpdateAnimation( ani, "ShowEAFan" , false );
            UpdateAnimation( ani, "ShowRAFan" , false );
            UpdateAnimation( ani, "ShowOADamper" , false );
            UpdateAnimation( ani, "ShowRADamper" , false );
            UpdateAnimation( ani, "ShowEADamper" , false );
            UpdateAnimation( ani, "ShowSADamper" , false );

            UpdateAnimation( ani, "Cooling1", false );
            UpdateAnimation( ani, "Cooling2", false );
            UpdateAnimation( ani, "Cooling3", false );
            UpdateAnimation( ani, "Cooling4", false );
            UpdateAnimation( ani, "Heating1", false );
            UpdateAnimation( ani, "Heating2", false );
            UpdateAnimation( ani, "Heating3", false );
            UpdateAnimation( ani, "Heating4", false );
            UpdateAnimation( ani, "Heating5", false );
            UpdateAnimation( ani, "Steam1", false );
            UpdateAnimation( ani, "Steam2", false );
        }
    }
}
