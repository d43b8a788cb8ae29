/*
 * Shows one temperature controller's live status and settings in a WPF detail view, and opens
 * setup dialogs that write new values back to it. UpdateUI decodes a raw register block. It sets
 * two remote-stop flags that a one-second DispatcherTimer turns into blinking labels, drives LEDs
 * and equipment animations from status bits, and routes cooling/heating border styles through the
 * dispatcher. It also formats each setting with its scale, unit and unused sentinel. The click
 * handlers use the same register addresses, scale factors and sentinels, and read current values
 * from the controller's recent_data array. isV13, set once in Init, picks the temperature ranges
 * used both when displaying and when editing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using Util;

using System.Windows.Threading;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_TIC4M_V10.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_TIC4M_V10 : BaseDetailView
    {
        #region local variables
        /// <summary>
        /// Set by UpdateUI from the first remote-stop configuration and device-status bit 0x02.
        /// Only the timer tick reads it, so the blinking label follows it within about one second.
        /// </summary>
        private bool bRemoteStop = false;
        /// <summary>
        /// Same role as bRemoteStop for the second remote-stop input, using device-status bit 0x04
        /// and the second pair of configuration registers.
        /// </summary>
        private bool bRemoteStop2 = false;
        /// <summary>
        /// Fires every second on the UI dispatcher. Each tick toggles the remote-stop labels, so a
        /// label is shown for one second and hidden for the next.
        /// </summary>
        private DispatcherTimer stopFlickerTimer = null;
        /// <summary>
        /// True only when the controller's ProtocolKey is exactly the V13 key. It chooses between
        /// the -40.0~150.0℃ ranges with sentinel -401 and the -50.0~50.0℃ ranges with sentinel
        /// -501.
        /// </summary>
        private bool isV13 = false;    // default false
        #endregion local variables

        #region styles
        /// <summary>
        /// Looked up once in Init from this view's resources. If a key is missing, the as-cast
        /// leaves null and that null is what SetHVACStateCall assigns.
        /// </summary>
        private Style hvacOnStyle = null;
        private Style hvacOffStyle = null;
        #endregion styles

        #region constructors
        public DV_TIC4M_V10()
        {
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// Builds the view for one controller. The name goes into the header text block, and
        /// controller is assigned before Init because Init reads its ProtocolKey.
        /// </summary>
        public DV_TIC4M_V10( Controller ctrl, string controllerName )
        {
            InitializeComponent();
            UpdateTextBlock( this.txtDetailController, controllerName );
            this.controller = ctrl;
            Init();
        }
        #endregion constructors

        #region helper methods
        /// <summary>
        /// Sets the version flag, caches the two HVAC styles and wires the flicker timer. Must run
        /// after InitializeComponent so that Resources and the named elements exist.
        /// </summary>
        private void Init()
        {
            if ( controller.ProtocolKey.Equals( "TIC4MV130001" ) )
                isV13 = true;

            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            // timer for flicker
            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler( stopFlickerTimer_Tick );
            stopFlickerTimer.Interval = new TimeSpan( 0, 0, 1 );
            stopFlickerTimer.Start();
            // The timer is stopped on Unloaded and started again on Loaded, so apart from the
            // first start here it only ticks while the view is in the visual tree.
            Loaded += ( s, e ) => stopFlickerTimer.Start();
            Unloaded += ( s, e ) => stopFlickerTimer.Stop();
        }
        /// <summary>
        /// Runs on the UI thread each second. While a flag is set, its label alternates between
        /// Visible and Hidden. Once the flag clears, the label is forced Hidden on the next tick,
        /// so it never stays lit after the stop ends. Hidden keeps the label's layout space, so the
        /// blink does not shift neighbouring elements.
        /// </summary>
        private void stopFlickerTimer_Tick( object sender, EventArgs e )
        {
            if ( bRemoteStop )
            {
                if ( txtRemoteStop.Visibility == Visibility.Visible )
                    txtRemoteStop.Visibility = Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = Visibility.Visible;
            }
            else
            {
                txtRemoteStop.Visibility = Visibility.Hidden;
            }

            if ( bRemoteStop2 )
            {
                if ( txtRemoteStop2.Visibility == Visibility.Visible )
                    txtRemoteStop2.Visibility = Visibility.Hidden;
                else
                    txtRemoteStop2.Visibility = Visibility.Visible;
            }
            else
            {
                txtRemoteStop2.Visibility = Visibility.Hidden;
            }
        }

        // 냉각/가열 가동상태 표시
        private delegate void SetHVACStateDelegate( Border bd, bool bHVACState );
        /// <summary>
        /// Queues the style change on the border's dispatcher with BeginInvoke. Callers on any
        /// thread return at once, and the change is applied later in dispatcher order.
        /// </summary>
        private void SetHVACState( Border bd, bool bHVACState )
        {
            bd.Dispatcher.BeginInvoke( new SetHVACStateDelegate( SetHVACStateCall ), new object[] { bd, bHVACState } );
        }
        /// <summary>
        /// Runs on the border's dispatcher thread. True selects the ON style and false the OFF
        /// style, both cached in Init.
        /// </summary>
        private void SetHVACStateCall( Border bd, bool bHVACState )
        {
            if ( bHVACState )
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }

        #endregion helper methods

        #region Methods for BaseDetailView

        /// <summary>
        /// Decodes one raw register snapshot into the view; null or empty data is ignored and the
        /// previous display stays. Byte positions come from CalAddress, so data must be long enough
        /// to hold every register read here. Temperatures are signed values in tenths of a degree,
        /// and times and counters are read as unsigned integers.
        /// </summary>
        public override void UpdateUI( byte[] data )
        {
            if ( data == null ) return;
            if ( data.Length == 0 ) return;

            #region 기기상태 06E0
            int addr06E0 = 0;
            int len06E0 = 0;
            short i16Temp = 0;
            int key_value = 0;
            string sDispVal;

            //06E0 - 원격정지1
            addr06E0 = CalAddress.mGetConverterAddrToInt16( data, ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_08F8_REMOTE_STOP_BIT_ADDR );
            // The first remote-stop state is decoded only when this configuration register reads
            // 4. Any other value clears bRemoteStop, so the label stops blinking on the next tick.
            if ( addr06E0 == 0x04 )
            {//기기상태
                len06E0 = CalAddress.mGetConverterAddrToInt16( data, ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_08FA_REMOTE_STOP_BIT_DATA2 );
                // The second configuration register selects the polarity. When it is 0, a cleared
                // bit 0x02 in the byte after the 06E0 position means stopped: byte 0x00 sets the
                // flag and 0x02 clears it. Otherwise the bit is read directly, so 0x02 sets the
                // flag.
                if ( len06E0 == ( ushort )0x00 )
                {//원격정지 미사용 - 시간설정 ON으로 원격정지
                    key_value = CalAddress.mGetConverterAddressPos( ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06E0_DEVICE_STATUS_ADDR );
                    if ( ( data[key_value + 1] & 0x02 ) > 0 )
                        this.bRemoteStop = false;
                    else
                        this.bRemoteStop = true;
                }
                else
                {//원격정지 사용 - 원격IN단자 ON으로 원격정지
                    key_value = CalAddress.mGetConverterAddressPos( ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06E0_DEVICE_STATUS_ADDR );
                    if ( ( data[key_value + 1] & 0x02 ) > 0 )
                        this.bRemoteStop = true;
                    else
                        this.bRemoteStop = false;
                }
            }
            else
            {
                this.bRemoteStop = false;
            }

            //06E1 - 원격정지2
            addr06E0 = CalAddress.mGetConverterAddrToInt16( data, ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_08F9_REMOTE_STOP_BIT_ADDR_02 );
            // Same decoding for the second input. Register 08F9 must read 4, register 08FB picks
            // the polarity, and the bit tested is 0x04 of the same 06E0 byte.
            if ( addr06E0 == 0x04 )
            {//기기상태
                len06E0 = CalAddress.mGetConverterAddrToInt16( data, ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_08FB_REMOTE_STOP_BIT_DATA2_02 );
                if ( len06E0 == ( ushort )0x00 )
                {//원격정지 미사용 - 시간설정 ON으로 원격정지
                    key_value = CalAddress.mGetConverterAddressPos( ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06E0_DEVICE_STATUS_ADDR );
                    if ( ( data[key_value + 1] & 0x04 ) > 0 )
                        this.bRemoteStop2 = false;
                    else
                        this.bRemoteStop2 = true;
                }
                else
                {//원격정지 사용 - 원격IN단자 ON으로 원격정지
                    key_value = CalAddress.mGetConverterAddressPos( ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06E0_DEVICE_STATUS_ADDR );
                    if ( ( data[key_value + 1] & 0x04 ) > 0 )
                        this.bRemoteStop2 = true;
                    else
                        this.bRemoteStop2 = false;
                }
            }
            else
            {
                this.bRemoteStop2 = false;
            }

            // One status byte drives the four output LEDs, one bit each: 0x01 fan, 0x02
            // compressor, 0x04 heating and 0x08 defrost.
            key_value = CalAddress.mGetConverterAddressPos( ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06DF_DEVICE_STATUS_ADDR );
            SetLEDForSystem( data[key_value + 1], 0x01, imgOutputFan );
            SetLEDForSystem( data[key_value + 1], 0x02, imgOutputComp );
            SetLEDForSystem( data[key_value + 1], 0x04, imgOutputHeating );
            SetLEDForSystem( data[key_value + 1], 0x08, imgOutputDefrosting );

            // The defrost animation runs when either bit 0x04 or bit 0x08 is set. For example,
            // byte 0x06 turns on the defrost animation and the compressor group below, but not the
            // evaporator.
            if ( ( data[key_value + 1] & 0x04 ) > 0 || ( data[key_value + 1] & 0x08 ) > 0 )
                this.UpdateAnimation( ani, "Defrost", true );
            else
                this.UpdateAnimation( ani, "Defrost", false );

            // Compressor bit 0x02 switches the four compressor-related animations together, so
            // they always stay in step.
            if ( ( data[key_value + 1] & 0x02 ) > 0 )
            {
                this.UpdateAnimation( ani, "Compressor", true );
                this.UpdateAnimation( ani, "Condensor", true );
                this.UpdateAnimation( ani, "SolenoidValve", true );
                this.UpdateAnimation( ani, "Pipe", true );
            }
            else
            {
                this.UpdateAnimation( ani, "Compressor", false );
                this.UpdateAnimation( ani, "Condensor", false );
                this.UpdateAnimation( ani, "SolenoidValve", false );
                this.UpdateAnimation( ani, "Pipe", false );
            }

            // Fan bit 0x01 alone drives the evaporator animation.
            if ( ( data[key_value + 1] & 0x01 ) > 0 )
                this.UpdateAnimation( ani, "Evaporator", true );
            else
                this.UpdateAnimation( ani, "Evaporator", false );

            // The raw value is in tenths of a degree: for example, -35 becomes -3.5 and is shown
            // as "-3.5℃" with one decimal.
            i16Temp = CalAddress.mGetConverterAddrToInt16( data, ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06D1_RETURN_AIR_TEMP_ADDR );
            sDispVal = string.Format( "{0:F1}℃", ( double )( i16Temp * 0.1 ) );
            UpdateTextBlock( this.txtKeyValue1, sDispVal );

            //06E8	전원스위치, 제상버튼, 설정온도 유효성, 냉각,가열 동작상태
            key_value = CalAddress.mGetConverterAddressPos( ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06E8_MACHINE_ON_OFF_ADDR );
            // The byte after the 06E8 position carries power bit 1 and the forced-defrost bit.
            // This is the same register that imgPower_MouseUp and imgForcedDefrost_MouseUp write
            // back.
            SetImagePowerButton( this.imgPower, data[key_value + 1], 1 );
            SetImageDefrostButton( this.imgForcedDefrost, data[key_value + 1], ( byte )CONTROLLER_STATUS_BITS.BIT1 );

            // Cooling state is bit 0x40 of that same byte, while heating state below is bit 0x02
            // of the byte at the position itself. Both go through SetHVACState, so the border
            // styles update asynchronously.
            if ( ( data[key_value + 1] & 0x40 ) > 0 )   //아래 데이터 추가
                SetHVACState( this.bdCooing, true );
            else
                SetHVACState( this.bdCooing, false );

            if ( ( data[key_value] & 0x02 ) > 0 )
                SetHVACState( this.bdHeating, true );
            else
                SetHVACState( this.bdHeating, false );

            //06E9	경보발생1
            key_value = CalAddress.mGetConverterAddressPos( ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06E9_ALARM_1_ADDR );
            // In the alarm register, the eight bits of the byte after the position map in order
            // (0x01 to 0x80) to eight warning LEDs. Bit 0x01 of the byte at the position drives
            // the ninth, the low-temperature sensor warning.
            SetLEDForWarning( data[key_value + 1], 0x01, imgWarnFan );
            SetLEDForWarning( data[key_value + 1], 0x02, imgWarnComp );
            SetLEDForWarning( data[key_value + 1], 0x04, imgWarnHeater );
            SetLEDForWarning( data[key_value + 1], 0x08, imgWarnDefrosting );
            SetLEDForWarning( data[key_value + 1], 0x10, imgWarnIndoorTemperSensor );
            SetLEDForWarning( data[key_value + 1], 0x20, imgWarnDefrostTemperSensor );
            SetLEDForWarning( data[key_value + 1], 0x40, imgWarnTemporaryTemperSensor );
            SetLEDForWarning( data[key_value + 1], 0x80, imgWarnHighTemperSensor );
            SetLEDForWarning( data[key_value], 0x01, imgWarnLowTemperSensor );
            #endregion 기기상태

            #region 기기설정 값 - [추가] 관련
            // The setpoint and the two deviations use the same tenths scaling, so raw 250 shows
            // "25.0℃". The setup buttons pass 10.0 as the matching factor.
            i16Temp = CalAddress.mGetConverterAddrToInt16( data, ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06EC_SETTING_TEMP );
            sDispVal = string.Format( "{0:F1}℃", ( double )( i16Temp * 0.1 ) );
            this.UpdateTextBlock( this.txtSetupTemper, sDispVal );

            i16Temp = CalAddress.mGetConverterAddrToInt16( data, ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06ED_COOLING_DIFFERENCE );
            sDispVal = string.Format( "{0:F1}℃", ( double )( i16Temp * 0.1 ) );
            this.UpdateTextBlock( this.txtSetupCoolingDeviation, sDispVal );

            i16Temp = CalAddress.mGetConverterAddrToInt16( data, ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06EE_HEATING_DIFFERENCE );
            sDispVal = string.Format( "{0:F1}℃", ( double )( i16Temp * 0.1 ) );
            this.UpdateTextBlock( this.txtSetupHeatingDeviation, sDispVal );

            // Zero marks this delay as unused and shows the localized word; any other value is
            // shown in seconds, so 30 gives "30초". The outage-recovery click handler treats 0 the
            // same way.
            key_value = CalAddress.mGetConverterAddrToUInt16( data, ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06EF_OUTAGE_RECOVERY_TIME );
            if ( key_value == ( ushort )0x00 )
                sDispVal = Res2Str( "unused" );
            else
                sDispVal = string.Format( "{0}초", ( double )key_value );
            this.UpdateTextBlock( this.txtSetupOutageRecovery, sDispVal );

            key_value = CalAddress.mGetConverterAddrToUInt16( data, ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06F0_STOPPING_DELAY_TIME );
            if ( key_value == ( ushort )0x00 )
                sDispVal = Res2Str( "unused" );
            else
                sDispVal = string.Format( "{0}초", ( double )key_value );
            this.UpdateTextBlock( this.txtSetupStopDelay, sDispVal );

            // Cooling delay has no unused case: 0 is shown as "0초". This matches its click
            // handler, which offers only the 1~250 range.
            key_value = CalAddress.mGetConverterAddrToUInt16( data, ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06F1_COOLING_DELAY_TIME );
            sDispVal = string.Format( "{0}초", ( double )key_value );
            this.UpdateTextBlock( this.txtSetupCoolingDelay, sDispVal );

            key_value = CalAddress.mGetConverterAddrToUInt16( data, ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06F2_HEATING_DELAY_TIME );
            if ( key_value == ( ushort )0x00 )
                sDispVal = Res2Str( "unused" );
            else
                sDispVal = string.Format( "{0}초", ( double )key_value );
            this.UpdateTextBlock( this.txtSetupHeatingDelay, sDispVal );

            key_value = CalAddress.mGetConverterAddrToUInt16( data, ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06F3_COMP_DELAY_TIME );
            if ( key_value == ( ushort )0x00 )
                sDispVal = Res2Str( "unused" );
            else
                sDispVal = string.Format( "{0}초", ( double )key_value );
            this.UpdateTextBlock( this.txtSetupCompDelay, sDispVal );

            key_value = CalAddress.mGetConverterAddrToUInt16( data, ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06F4_COMP_ALARM_DELAY );
            if ( key_value == ( ushort )0x00 )
                sDispVal = Res2Str( "unused" );
            else
                sDispVal = string.Format( "{0}초", ( double )key_value );
            this.UpdateTextBlock( this.txtSetupCompAlarmDelay, sDispVal );

            key_value = CalAddress.mGetConverterAddrToUInt16( data, ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06F5_HEATER_ALARM_DELAY );
            if ( key_value == ( ushort )0x00 )
                sDispVal = Res2Str( "unused" );
            else
                sDispVal = string.Format( "{0}초", ( double )key_value );
            this.UpdateTextBlock( this.txtSetupHeaterAlarmDelay, sDispVal );

            // The low-temperature alarm uses a version-dependent cutoff. On V13 any raw value at
            // or below -401 shows unused, so -401 reads unused while -400 reads "-40.0℃".
            // Otherwise the cutoff is -501, so -450 still shows "-45.0℃".
            i16Temp = CalAddress.mGetConverterAddrToInt16( data, ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06F6_LOW_TEMPER_ALARM );
            if ( isV13 )
            {
                if ( i16Temp <= -401 )
                    sDispVal = Res2Str( "unused" );
                else
                    sDispVal = string.Format( "{0:F1}℃", ( double )( i16Temp * 0.1 ) );
            }
            else
            {
                if ( i16Temp <= -501 )
                    sDispVal = Res2Str( "unused" );
                else
                    sDispVal = string.Format( "{0:F1}℃", ( double )( i16Temp * 0.1 ) );
            }
            this.UpdateTextBlock( this.txtSetupLowTemperAlarm, sDispVal );

            // The high-temperature alarm applies the same version-dependent cutoffs as the low
            // alarm.
            i16Temp = CalAddress.mGetConverterAddrToInt16( data, ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06F7_HIGH_TEMPER_ALARM );
            if ( isV13 )
            {
                if ( i16Temp <= -401 )
                    sDispVal = Res2Str( "unused" );
                else
                    sDispVal = string.Format( "{0:F1}℃", ( double )( i16Temp * 0.1 ) );
            }
            else
            {
                if ( i16Temp <= -501 )
                    sDispVal = Res2Str( "unused" );
                else
                    sDispVal = string.Format( "{0:F1}℃", ( double )( i16Temp * 0.1 ) );
            }
            this.UpdateTextBlock( this.txtSetupHighTemperAlarm, sDispVal );

            // Codes 0, 1 and 2 map to OFF, heater and natural, the same set
            // btnSetupDefrostType_Click offers. Any other code shows Unknown.
            i16Temp = CalAddress.mGetConverterAddrToInt16( data, ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06F8_DEFROST_TYPE );
            if ( i16Temp == 0 )
                sDispVal = "OFF";
            else if ( i16Temp == 1 )
                sDispVal = Res2Str( "heater" );
            else if ( i16Temp == 2 )
                sDispVal = Res2Str( "natural" );
            else
                sDispVal = "Unknown";
            this.UpdateTextBlock( this.txtSetupDefrostType, sDispVal );

            // Defrost cycle (in hours) and defrost time (in minutes) are shown as raw integers
            // with no unused case.
            key_value = CalAddress.mGetConverterAddrToUInt16( data, ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06F9_DEFROST_CYCLE );
            sDispVal = string.Format( "{0}시간", ( double )key_value );
            this.UpdateTextBlock( this.txtSetupDefrostCycle, sDispVal );

            key_value = CalAddress.mGetConverterAddrToUInt16( data, ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06FA_DEFROST_TIME );
            sDispVal = string.Format( "{0}분", ( double )key_value );
            this.UpdateTextBlock( this.txtSetupDefrostTime, sDispVal );

            // Zero again means unused, here for the two post-defrost delays in seconds and for the
            // post-defrost high-temperature alarm in minutes.
            key_value = CalAddress.mGetConverterAddrToUInt16( data, ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06FB_DEFROST_AND_AIR_BLOW_DELAY );
            if ( key_value == ( ushort )0x00 )
                sDispVal = Res2Str( "unused" );
            else
                sDispVal = string.Format( "{0}초", ( double )key_value );
            this.UpdateTextBlock( this.txtSetupDefrostAndAirBlowDelay, sDispVal );

            key_value = CalAddress.mGetConverterAddrToUInt16( data, ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06FC_DEFROST_AND_COOLING_DELAY );
            if ( key_value == ( ushort )0x00 )
                sDispVal = Res2Str( "unused" );
            else
                sDispVal = string.Format( "{0}초", ( double )key_value );
            this.UpdateTextBlock( this.txtSetupDefrostAndCoolingDelay, sDispVal );

            key_value = CalAddress.mGetConverterAddrToUInt16( data, ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06FD_DEFROST_AND_HIGH_TEMPER_ALARM );
            if ( key_value == ( ushort )0x00 )
                sDispVal = Res2Str( "unused" );
            else
                sDispVal = string.Format( "{0}분", ( double )key_value );
            this.UpdateTextBlock( this.txtSetupDefrostAndHighTemperAlarm, sDispVal );

            // These two registers choose the output captions. For heating, 0 shows the heating
            // text and nonzero the localized defrost text. For defrost, 0 shows the defrost text
            // and nonzero the alarm text.
            key_value = CalAddress.mGetConverterAddrToUInt16( data, ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06FE_OUTPUT_HEATING );
            if ( key_value == ( ushort )0x00 )
                this.UpdateTextBlock( this.txtOutputHeating, "난방" );
            else
                this.UpdateTextBlock( this.txtOutputHeating, Res2Str( "defrost" ) );

            key_value = CalAddress.mGetConverterAddrToUInt16( data, ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06FF_OUTPUT_DEFROST );
            if ( key_value == ( ushort )0x00 )
                this.UpdateTextBlock( this.txtOutputDefrosting, "제상" );
            else
                this.UpdateTextBlock( this.txtOutputDefrosting, "알람" );

            // The sensor offset and the upper and lower setpoint limits are signed tenths like the
            // other temperatures. The limits also bound the setpoint dialog in
            // btnSetupTemper_Click.
            i16Temp = CalAddress.mGetConverterAddrToInt16( data, ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_0707_SENSOR_OFFSET );
            sDispVal = string.Format( "{0:F1}℃", ( double )( i16Temp * 0.1 ) );
            this.UpdateTextBlock( this.txtSetupSensorCal1, sDispVal );

            i16Temp = CalAddress.mGetConverterAddrToInt16( data, ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_070A_TEMPER_SETUP_NEAR_MAX );
            sDispVal = string.Format( "{0:F1}℃", ( double )( i16Temp * 0.1 ) );
            this.UpdateTextBlock( this.txtSetupTemperMax, sDispVal );

            i16Temp = CalAddress.mGetConverterAddrToInt16( data, ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_070B_TEMPER_SETUP_NEAR_MIN );
            sDispVal = string.Format( "{0:F1}℃", ( double )( i16Temp * 0.1 ) );
            this.UpdateTextBlock( this.txtSetupTemperMin, sDispVal );

            // Fan mode is read signed, unlike the other integer settings. 0 shows the always-on
            // text, 1 the localized auto text and anything else Unknown, matching the two items
            // btnSetupFanType_Click offers.
            key_value = CalAddress.mGetConverterAddrToInt16( data, ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_070C_FAN_TYPE );
            if ( key_value == 0 )
                sDispVal = "항시";
            else if ( key_value == 1 )
                sDispVal = Res2Str( "auto" );
            else
                sDispVal = "Unknown";
            this.UpdateTextBlock( this.txtSetupFanType, sDispVal );
            #endregion 기기설정 값

            #region 누적가동시간 - 추가
            // Accumulated run times for the fan, compressor, heater and reserved counter are shown
            // as whole hours.
            key_value = CalAddress.mGetConverterAddrToUInt16( data, ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_070D_FAN_ACCUM_TIME );
            sDispVal = string.Format( "{0}시간", ( double )key_value );
            this.UpdateTextBlock( this.txtFanAccumTime, sDispVal );
            key_value = CalAddress.mGetConverterAddrToUInt16( data, ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_070E_COMP_ACCUM_TIME );
            sDispVal = string.Format( "{0}시간", ( double )key_value );
            this.UpdateTextBlock( this.txtCompAccumTime, sDispVal );
            key_value = CalAddress.mGetConverterAddrToUInt16( data, ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_070F_HEATER_ACCUM_TIME );
            sDispVal = string.Format( "{0}시간", ( double )key_value );
            this.UpdateTextBlock( this.txtHeaterAccumTime, sDispVal );
            key_value = CalAddress.mGetConverterAddrToUInt16( data, ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_0710_RESERVED_ACCUM_TIME );
            sDispVal = string.Format( "{0}시간", ( double )key_value );
            this.UpdateTextBlock( this.txtReservedAccumTime, sDispVal );
            #endregion 누적가동시간 - 추가
        }
        #endregion Methods for BaseDetailView

        #region event handlers
        /// <summary>
        /// The setpoint range is not fixed: it comes from the limit registers in recent_data, index
        /// 59 as minimum and 58 as maximum, scaled by 0.1. Throughout this file each recent_data
        /// index equals the register address minus 0x06D0, so 0x070B gives 59 and 0x070A gives 58.
        /// </summary>
        private void btnSetupTemper_Click( object sender, RoutedEventArgs e )
        {
            string sRange = string.Format( "범위:{0:F1}~{1:F1}℃", ( double )( controller.recent_data[59] * 0.1 ), ( double )( controller.recent_data[58] * 0.1 ) );
            this.SetupControllerValue( Res2Str( "set_temp" ), this.txtSetupTemper.Text, "℃", ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06EC_SETTING_TEMP, 10.0, sRange, ( double )( controller.recent_data[59] * 0.1 ), ( double )( controller.recent_data[58] * 0.1 ) );
        }

        /// <summary>
        /// Deviations are entered in degrees. The factor 10.0 matches the 0.1 scaling in UpdateUI,
        /// and the allowed range is 0.1~9.9℃.
        /// </summary>
        private void btnSetupCoolingDeviation_Click( object sender, RoutedEventArgs e )
        {
            this.SetupControllerValue( Res2Str( "cooling_dev" ), this.txtSetupCoolingDeviation.Text, "℃", ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06ED_COOLING_DIFFERENCE, 10.0, "범위:0.1~9.9℃", 0.1, 9.9 );
        }

        private void btnSetupHeatingDeviation_Click( object sender, RoutedEventArgs e )
        {
            this.SetupControllerValue( Res2Str( "heating_dev" ), this.txtSetupHeatingDeviation.Text, "℃", ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06EE_HEATING_DIFFERENCE, 10.0, "범위:0.1~9.9℃", 0.1, 9.9 );
        }

        /// <summary>
        /// Offers 1~250 seconds plus the single special value 0, labelled unused. The last argument
        /// tells the dialog whether the stored value (recent_data[31], register 0x06EF) currently
        /// equals that special value.
        /// </summary>
        private void btnSetupOutageRecovery_Click( object sender, RoutedEventArgs e )
        {
            this.SetupControllerValue_SingleMatchedValue( Res2Str( "outage_recovery" ), this.txtSetupOutageRecovery.Text, Res2Str( "sec" ), ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06EF_OUTAGE_RECOVERY_TIME, 1.0, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str( "unused" ), controller.recent_data[31]==0 );
        }

        private void btnSetupStopDelay_Click( object sender, RoutedEventArgs e )
        {
            this.SetupControllerValue_SingleMatchedValue( Res2Str( "stop_delay" ), this.txtSetupStopDelay.Text, Res2Str( "sec" ), ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06F0_STOPPING_DELAY_TIME, 1.0, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str( "unused" ), controller.recent_data[32] == 0 );
        }

        /// <summary>
        /// Uses the plain parameter dialog, which has no unused option, so 0 cannot be chosen for
        /// this delay.
        /// </summary>
        private void btnSetupCoolingDelay_Click( object sender, RoutedEventArgs e )
        {
            this.ParameterSetupControllerValue( Res2Str( "cooling_delay" ), this.txtSetupCoolingDelay.Text, Res2Str( "sec" ), ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06F1_COOLING_DELAY_TIME, 1.0, "범위:1~250초", 1.0, 250.0 );
        }

        private void btnSetupHeatingDelay_Click( object sender, RoutedEventArgs e )
        {
            this.SetupControllerValue_SingleMatchedValue( Res2Str( "heating_delay" ), this.txtSetupHeatingDelay.Text, Res2Str( "sec" ), ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06F2_HEATING_DELAY_TIME, 1.0, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str( "unused" ), controller.recent_data[34] == 0 );
        }

        private void btnSetupCompDelay_Click( object sender, RoutedEventArgs e )
        {
            this.SetupControllerValue_SingleMatchedValue( Res2Str( "comp_delay" ), this.txtSetupCompDelay.Text, Res2Str( "sec" ), ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06F3_COMP_DELAY_TIME, 1.0, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str( "unused" ), controller.recent_data[35] == 0 );
        }

        /// <summary>
        /// Same 0-means-unused handling as the other delays, with recent_data[36] for register
        /// 0x06F4 and a literal title instead of a resource lookup.
        /// </summary>
        private void btnSetupCompAlarmDelay_Click( object sender, RoutedEventArgs e )
        {
            this.SetupControllerValue_SingleMatchedValue( "콤프알람지연", this.txtSetupCompAlarmDelay.Text, Res2Str( "sec" ), ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06F4_COMP_ALARM_DELAY, 1.0, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str( "unused" ), controller.recent_data[36] == 0 );
        }

        private void btnSetupHeaterAlarmDelay_Click( object sender, RoutedEventArgs e )
        {
            this.SetupControllerValue_SingleMatchedValue( "히터알람지연", this.txtSetupHeaterAlarmDelay.Text, Res2Str( "sec" ), ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06F5_HEATER_ALARM_DELAY, 1.0, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str( "unused" ), controller.recent_data[37] == 0 );
        }

        /// <summary>
        /// The special value is the raw sentinel (-401 on V13, -501 otherwise), which UpdateUI
        /// displays as unused. The current-value check compares the raw recent_data[38] with it,
        /// without the 0.1 scaling.
        /// </summary>
        private void btnSetupLowTemperAlarm_Click( object sender, RoutedEventArgs e )
        {
            if ( isV13 )
                this.SetupControllerValue_SingleMatchedValue( Res2Str( "alarm_low_temper" ), this.txtSetupLowTemperAlarm.Text, "℃", ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06F6_LOW_TEMPER_ALARM, 10.0, "범위:-40.0~150.0℃", -40.0, 150.0, true, -401.0, Res2Str( "unused" ), controller.recent_data[38] == -401.0 );
            else
                this.SetupControllerValue_SingleMatchedValue( Res2Str( "alarm_low_temper" ), this.txtSetupLowTemperAlarm.Text, "℃", ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06F6_LOW_TEMPER_ALARM, 10.0, "범위:-50.0~50.0℃", -50.0, 50.0, true, -501.0, Res2Str( "unused" ), controller.recent_data[38] == -501.0 );
        }

        /// <summary>
        /// Mirrors the low-alarm handler for register 0x06F7, using recent_data[39].
        /// </summary>
        private void btnSetupHighTemperAlarm_Click( object sender, RoutedEventArgs e )
        {
            if(isV13)
                this.SetupControllerValue_SingleMatchedValue( Res2Str( "alarm_high_temper" ), this.txtSetupHighTemperAlarm.Text, "℃", ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06F7_HIGH_TEMPER_ALARM, 10.0, "범위:-40.0~150.0℃", -40.0, 150.0, true, -401.0, Res2Str( "unused" ), controller.recent_data[39] == -401.0 );
            else
                this.SetupControllerValue_SingleMatchedValue( Res2Str( "alarm_high_temper" ), this.txtSetupHighTemperAlarm.Text, "℃", ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06F7_HIGH_TEMPER_ALARM, 10.0, "범위:-50.0~50.0℃", -50.0, 50.0, true, -501.0, Res2Str( "unused" ), controller.recent_data[39] == -501.0 );
        }

        /// <summary>
        /// Builds the code-to-label list for the defrost type and passes it together with the
        /// current raw code from recent_data[40].
        /// </summary>
        private void btnSetupDefrostType_Click( object sender, RoutedEventArgs e )
        {
            XProtocol.SetupWindows.ListValueItems valItems = new SetupWindows.ListValueItems();
            valItems.Add( 0, "OFF" );
            valItems.Add( 1, Res2Str( "heater" ) );
            valItems.Add( 2, Res2Str( "natural" ) );
            this.SetupControllerListValue( Res2Str( "defrost_type" ), controller.recent_data[40], ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06F8_DEFROST_TYPE, true, valItems );
        }

        /// <summary>
        /// Defrost cycle accepts 1~24 hours and defrost time (below) accepts 1~60 minutes. Neither
        /// has an unused value, matching their plain display in UpdateUI.
        /// </summary>
        private void btnSetupDefrostCycle_Click( object sender, RoutedEventArgs e )
        {
            ParameterSetupControllerValue( Res2Str( "defrost_cycle" ), this.txtSetupDefrostCycle.Text, Res2Str( "hours" ), ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06F9_DEFROST_CYCLE, 1.0, "범위:1~24시간", 1.0, 24.0 );
        }

        private void btnSetupDefrostTime_Click( object sender, RoutedEventArgs e )
        {
            ParameterSetupControllerValue( Res2Str( "defrost_time" ), this.txtSetupDefrostTime.Text, Res2Str( "minute" ), ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06FA_DEFROST_TIME, 1.0, "범위:1~60분", 1.0, 60.0 );
        }

        /// <summary>
        /// The post-defrost settings follow the same 0-means-unused pattern, checking
        /// recent_data[43], [44] and [45] for registers 0x06FB, 0x06FC and 0x06FD.
        /// </summary>
        private void btnSetupDefrostAndAirBlowDelay_Click( object sender, RoutedEventArgs e )
        {
            this.SetupControllerValue_SingleMatchedValue( Res2Str( "airblow_delay_after_defrost" ), this.txtSetupDefrostAndAirBlowDelay.Text, Res2Str( "sec" ), ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06FB_DEFROST_AND_AIR_BLOW_DELAY, 1.0, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str( "unused" ), controller.recent_data[43] == 0 );
        }

        private void btnSetupDefrostAndCoolingDelay_Click( object sender, RoutedEventArgs e )
        {
            this.SetupControllerValue_SingleMatchedValue( Res2Str( "cooling_delay_after_defrost" ), this.txtSetupDefrostAndCoolingDelay.Text, Res2Str( "sec" ), ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06FC_DEFROST_AND_COOLING_DELAY, 1.0, "범위:1~250초", 1.0, 250.0, true, 0.0, Res2Str( "unused" ), controller.recent_data[44] == 0 );
        }

        private void btnSetupDefrostAndHighTemperAlarm_Click( object sender, RoutedEventArgs e )
        {
            this.SetupControllerValue_SingleMatchedValue( "제상 후 고온경보", this.txtSetupDefrostAndHighTemperAlarm.Text, Res2Str( "minute" ), ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06FD_DEFROST_AND_HIGH_TEMPER_ALARM, 1.0, "범위:1~60분", 1.0, 60.0, true, 0.0, Res2Str( "unused" ), controller.recent_data[45] == 0 );
        }

        /// <summary>
        /// Two fan modes, codes 0 and 1, with the current code taken from recent_data[60] (register
        /// 0x070C).
        /// </summary>
        private void btnSetupFanType_Click( object sender, RoutedEventArgs e )
        {
            XProtocol.SetupWindows.ListValueItems valItems = new SetupWindows.ListValueItems();
            valItems.Add( 0, "항시" );
            valItems.Add( 1, Res2Str( "auto" ) );
            this.SetupControllerListValue( "팬 방식", controller.recent_data[60], ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_070C_FAN_TYPE, true, valItems );
        }

        // event handler for UI for device status
        private void imgPower_MouseUp( object sender, MouseButtonEventArgs e )
        {
            // Without a controller recent_data cannot be read, so an error box is shown and
            // nothing is sent.
            if ( controller == null )
            {
                MessageBox.Show( Res2Str( "control_invalid_controller" ), Res2Str( "error" ), MessageBoxButton.OK, MessageBoxImage.Hand );
                return;
            }
            // Passes the current 0x06E8 word from recent_data[24] together with bit 1. This is the
            // same bit UpdateUI reads for the power image.
            SetupChangePowerValue( ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06E8_MACHINE_ON_OFF_ADDR, ( ushort )controller.recent_data[24], 1 );
        }

        private void imgForcedDefrost_MouseUp( object sender, MouseButtonEventArgs e )
        {
            if ( controller == null )
            {
                MessageBox.Show( Res2Str( "control_invalid_controller" ), Res2Str( "error" ), MessageBoxButton.OK, MessageBoxImage.Hand );
                return;
            }
            // Same register and current value as the power toggle, but for the forced-defrost bit.
            SetupChangeDefrostValue( ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_06E8_MACHINE_ON_OFF_ADDR, ( ushort )controller.recent_data[24], ( byte )CONTROLLER_STATUS_BITS.BIT1 );
        }

        /// <summary>
        /// Resets the indicators by passing a zero byte and clears the text fields, leaving a blank
        /// state until UpdateUI fills the view again.
        /// </summary>
        public override void InitializeUI()
        {
            #region Initialize UI
            #region 기기상태 06E0
            //0x06DF-
            this.SetLEDForSystem( 0, 0x01, this.imgOutputFan );
            this.SetLEDForSystem( 0, 0x02, this.imgOutputComp );
            this.SetLEDForSystem( 0, 0x04, this.imgOutputHeating );
            this.SetLEDForSystem( 0, 0x08, this.imgOutputDefrosting );
        
            this.UpdateTextBlock( this.txtKeyValue1, "" );
        
            //06E8	전원버튼스위치
            this.SetImagePowerButton( this.imgPower, 0, 0 );
            this.SetImageDefrostButton( this.imgForcedDefrost, 0, 0 );

            //06E9	경보발생1
            this.SetLEDForSystem( 0, 0x00, this.imgWarnFan );
            this.SetLEDForSystem( 0, 0x00, this.imgWarnComp );
            this.SetLEDForSystem( 0, 0x00, this.imgWarnHeater );
            this.SetLEDForSystem( 0, 0x00, this.imgWarnDefrosting );
            this.SetLEDForSystem( 0, 0x00, this.imgWarnIndoorTemperSensor );
            this.SetLEDForSystem( 0, 0x00, this.imgWarnDefrostTemperSensor );
            this.SetLEDForSystem( 0, 0x00, this.imgWarnTemporaryTemperSensor );
            this.SetLEDForSystem( 0, 0x00, this.imgWarnHighTemperSensor );
            this.SetLEDForSystem( 0, 0x00, this.imgWarnLowTemperSensor );
            #endregion 기기상태

            #region 기기설정 값 - [추가] 관련
            this.UpdateTextBlock( this.txtSetupTemper, "" );
            this.UpdateTextBlock( this.txtSetupCoolingDeviation, "" );
            this.UpdateTextBlock( this.txtSetupHeatingDeviation, "" );
            this.UpdateTextBlock( this.txtSetupOutageRecovery, "" );
            this.UpdateTextBlock( this.txtSetupStopDelay, "" );
            this.UpdateTextBlock( this.txtSetupCoolingDelay, "" );
            this.UpdateTextBlock( this.txtSetupHeatingDelay, "" );
            this.UpdateTextBlock( this.txtSetupCompDelay, "" );
            this.UpdateTextBlock( this.txtSetupCompAlarmDelay, "" );
            this.UpdateTextBlock( this.txtSetupHeaterAlarmDelay, "" );
            this.UpdateTextBlock( this.txtSetupLowTemperAlarm, "" );
            this.UpdateTextBlock( this.txtSetupHighTemperAlarm, "" );
            this.UpdateTextBlock( this.txtSetupDefrostType, "" );
            this.UpdateTextBlock( this.txtSetupDefrostCycle, "" );
            this.UpdateTextBlock( this.txtSetupDefrostTime, "" );
            this.UpdateTextBlock( this.txtSetupDefrostAndAirBlowDelay, "" );
            this.UpdateTextBlock( this.txtSetupDefrostAndCoolingDelay, "" );
            this.UpdateTextBlock( this.txtSetupDefrostAndHighTemperAlarm, "" );
        
            this.UpdateTextBlock( this.txtSetupFanType, "" );
            #endregion 기기설정 값
        
            #region 누적가동시간 - 추가
            this.UpdateTextBlock( this.txtFanAccumTime, "" );
            this.UpdateTextBlock( this.txtCompAccumTime, "" );
            this.UpdateTextBlock( this.txtHeaterAccumTime, "" );
            this.UpdateTextBlock( this.txtReservedAccumTime, "" );
            #endregion 누적가동시간 - 추가
            #endregion Initialize UI
        }
        /// <summary>
        /// This overload takes the clicked button as sender. The offset range is -9.9~9.9℃, entered
        /// in degrees and scaled by 10.0.
        /// </summary>
        private void btnSetupSensorCal1_Click( object sender, RoutedEventArgs e )
        {
            this.ParameterSetupControllerValue( sender, "℃", ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_0707_SENSOR_OFFSET, 10.0, Res2Str( "range" ) + ":-9.9~9.9℃", -9.9, 9.9 );
        }

        /// <summary>
        /// The upper setpoint limit shares the version-dependent ranges of the temperature alarms:
        /// -40.0~150.0℃ on V13, -50.0~50.0℃ otherwise.
        /// </summary>
        private void btnSetupTemperMax_Click( object sender, RoutedEventArgs e )
        {
            if ( isV13 )
                this.ParameterSetupControllerValue( sender, "℃", ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_070A_TEMPER_SETUP_NEAR_MAX, 10.0, Res2Str( "range" ) + ":-40.0~150.0℃", -40.0, 150.0 );
            else
                this.ParameterSetupControllerValue( sender, "℃", ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_070A_TEMPER_SETUP_NEAR_MAX, 10.0, Res2Str( "range" ) + ":-50.0~50.0℃", -50.0, 50.0 );
        }

        /// <summary>
        /// The lower limit uses the same ranges; together with the upper limit it sets the bounds
        /// btnSetupTemper_Click offers for the setpoint.
        /// </summary>
        private void btnSetupTemperMin_Click( object sender, RoutedEventArgs e )
        {
            if ( isV13 )
                this.ParameterSetupControllerValue( sender, "℃", ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_070B_TEMPER_SETUP_NEAR_MIN, 10.0, Res2Str( "range" ) + ":-40.0~150.0℃", -40.0, 150.0 );
            else
                this.ParameterSetupControllerValue( sender, "℃", ( ushort )CONTROLLER_ADDR_TIC.M_ADDR_070B_TEMPER_SETUP_NEAR_MIN, 10.0, Res2Str( "range" ) + ":-50.0~50.0℃", -50.0, 50.0 );
        }

        #endregion event handlers
    }
}
