/*
 * Displays and edits the state of one compressor and defrost controller in a WPF detail view.
 * UpdateUI decodes a raw register frame byte by byte into text blocks, relay and warning LEDs and
 * animation states. While the defrost schedule dialog is open, UpdateUI also feeds it current and
 * scheduled times; InitializeUI blanks the same view. Each setup handler opens a value or list
 * editor through base-class helpers, passing the current text or a cached controller.recent_data
 * entry, a setup address and limits. Schedule edits come back from the chart as a byte buffer
 * through ChangeDefrostTime and are written with SetValueForController.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Ink;
using System.Runtime;
using System.Security;

namespace XProtocol.DetailView
{
    public partial class DV_UCDWDDC201NTCV400 : BaseDetailView
    {
        private delegate void ResizeMainValuePanelDelegate(bool bShow);
        /// <summary>
        /// Non-null only while imgSetupDefrostSchedule_MouseUp has the schedule dialog open
        /// modally, and reset to null once ShowDialog returns. UpdateUI pushes times into the chart
        /// only when this is non-null.
        /// </summary>
        private SetupWindows.ScheduleChartWnd defrostScheduleWnd = null;

        /// <summary>
        /// Init must run after InitializeComponent because it touches btnSetupDI8, which exists
        /// only once the XAML is loaded; Init also reads this.controller.
        /// </summary>
        public DV_UCDWDDC201NTCV400()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The controller is assigned before Init, since Init reads controller.ProtocolKey, and the
        /// given name goes into txtDetailController.
        /// </summary>
        public DV_UCDWDDC201NTCV400(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            this.controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }

        /// <summary>
        /// Shows the DI8 setup button only for protocol key UCDDC201WDNTCV403001, the same key test
        /// UpdateUI uses to decode register 248. For any other key the button keeps the visibility
        /// set in XAML. Requires controller to be non-null.
        /// </summary>
        private void Init()
        {
            if ( this.controller.ProtocolKey == "UCDDC201WDNTCV403001" )
            {
                this.btnSetupDI8.Visibility = Visibility.Visible;
            }
        }

        #region "Override Methods"

        /// <summary>
        /// Registers are two bytes each, high byte first, starting at index 3: register 4000 is
        /// data[3..4], 4001 is data[5..6], and 4018 is data[39..40]. Later blocks also reuse single
        /// low bytes of earlier registers, such as data[22], data[30], data[42] and data[12]. A
        /// null or empty frame is ignored. Any frame shorter than 97 bytes makes the direct
        /// indexing throw IndexOutOfRangeException part-way through, leaving earlier controls
        /// already updated.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            // Scratch buffer reused for every register. local[0] gets the low byte and local[1]
            // the high byte, so BitConverter, which reads in machine byte order, yields the
            // big-endian register value on a little-endian machine.
            byte [] local = new byte[2];
            Int16 Temp16Value = 0;
            UInt16 Temp16Value2 = 0;
            string strData;
            double curTemp = 0.0;
            double curDefrostTemp = 0.0;
            sbyte int8val;

                        
            #region 4000 : 설정 항목

            // 4000
            // set_temp
            local[0] = data[4];
            local[1] = data[3];
            // Set temperature is a signed value in tenths. Bytes 0xFF,0x38 read as -200 and show
            // -20.0℃, written to both the main display and the setup list.
            Temp16Value = BitConverter.ToInt16(local, 0);
            strData = string.Format( "{0:F1}℃", ( Temp16Value * 0.1 ) );
            UpdateTextBlock(setupTemper, strData);
            UpdateTextBlock(txtSetupTemper, strData);

            // 4001
            local[0] = data[6];
            local[1] = data[5];
            // Unsigned tenths: data[5]=0x00 and data[6]=0x0F read 15 and show 1.5℃.
            Temp16Value2 = BitConverter.ToUInt16(local, 0);
            strData = string.Format("{0:F1}℃", (Temp16Value2 * 0.1));
            UpdateTextBlock(txtSetupCoolingTolerance, strData);

            // 4002
            local[0] = data[8];
            local[1] = data[7];
            Temp16Value2 = BitConverter.ToUInt16(local, 0);
            strData = string.Format("{0:F1}℃", (Temp16Value2 * 0.1));
            UpdateTextBlock(txtSetupHeatingTolerance, strData);

            // 4003
            local[0] = data[10];
            local[1] = data[9];
            Temp16Value2 = BitConverter.ToUInt16(local, 0);
            // Plain count with no scaling, followed by the localized count unit.
            strData = string.Format("{0}{1}", Temp16Value2, Res2Str("count"));
            UpdateTextBlock(txtSetupDefrostCount, strData);

            // 4004
            local[0] = data[12];
            // Defrost time in minutes. Its low byte, data[12], is reused below as the last
            // argument for every schedule slot sent to the chart.
            local[1] = data[11];
            Temp16Value2 = BitConverter.ToUInt16(local, 0);
            strData = string.Format("{0}{1}", Temp16Value2, Res2Str("minute"));
            UpdateTextBlock(txtSetupDefrostTime, strData);
            
            // 4005
            local[0] = data[14];
            local[1] = data[13];
            Temp16Value2 = BitConverter.ToUInt16(local, 0);
            // A raw 0 shows the unused label. btnSetupAirBlowDelay_Click mirrors this by testing
            // whether controller.recent_data[5] is 0.
            if (Temp16Value2 == 0)  strData = Res2Str("unused");
            else                    strData = string.Format("{0}{1}", Temp16Value2, Res2Str("sec"));
            UpdateTextBlock(txtSetupAirBlowDelay, strData);

            // 4006
            local[0] = data[16];
            local[1] = data[15];
            Temp16Value2 = BitConverter.ToUInt16(local, 0);
            // Same rule as the air-blow delay: 0 shows unused, any other value shows seconds.
            if (Temp16Value2 == 0)  strData = Res2Str("unused");
            else                    strData = string.Format("{0}{1}", Temp16Value2, Res2Str("sec"));
            UpdateTextBlock(txtSetupCoolingDelay, strData);
            
            // 4007
            local[0] = data[18];
            local[1] = data[17];
            Temp16Value2 = BitConverter.ToUInt16(local, 0);
            // Alarm thresholds are unsigned tenths, so 1200 shows 120.0℃. On an unsigned value the
            // <= 0 test matches only 0, which shows unused.
            if (Temp16Value2 <= 0) strData = Res2Str("unused");
            else                    strData = string.Format("{0:F1}℃", (Temp16Value2 * 0.1));
            UpdateTextBlock(txtSetupLowTemper, strData);
            
            // 4008
            local[0] = data[20];
            local[1] = data[19];
            Temp16Value2 = BitConverter.ToUInt16(local, 0);
            if (Temp16Value2 <= 0) strData = Res2Str("unused");
            else                     strData = string.Format("{0:F1}℃", (Temp16Value2 * 0.1));
            UpdateTextBlock(txtSetupHiTemper, strData);
            
            // 4009
            local[0] = data[22];
            local[1] = data[21];
            Temp16Value2 = BitConverter.ToUInt16(local, 0);
            // Defrost type codes are 0 natural, 1 heater and 2 water defrosting; any other value
            // shows the literal Unknown. The same codes pick the defrost animation below via
            // data[22], this register's low byte. btnSetupDefrostType_Click offers the same codes
            // as list keys.
            switch ( Temp16Value2 )
            {
                case 0 :
                    strData = Res2Str( "natural" );
                    break;
                case 1 :
                    strData = Res2Str( "heater" );
                    break;
                case 2 :
                    strData = Res2Str( "water_defrosting" );
                    break;
                default :
                    strData = "Unknown";
                    break;
            }
            UpdateTextBlock(txtSetupDefrostType, strData);

            // 4010
            local[0] = data[24];
            local[1] = data[23];
            Temp16Value2 = BitConverter.ToUInt16(local, 0);
            // 0 shows manual; any nonzero value shows auto.
            UpdateTextBlock(txtSetupAirBlowType, (Temp16Value2 == 0 ? Res2Str("manual") : Res2Str("auto")));

            // 4011
            local[0] = data[26];
            local[1] = data[25];
            Temp16Value2 = BitConverter.ToUInt16(local, 0);
            // Pump-down time uses the same encoding as the list in btnSetupPumpDown_Click. Values
            // 60..119 are minutes offset by 59 (60 → 1 minute, 119 → 60 minutes), and 1..59 are
            // seconds. Value 0 is special, and its label depends on the LP alarm setting.
            if (Temp16Value2 >= 60)
            {
                // Temp16Value2 is at least 60 here, so the subtraction is never negative and
                // Convert.ToUInt16 cannot throw.
                Temp16Value2 = Convert.ToUInt16( Temp16Value2 - 59 );
                strData = String.Format("{0}{1}", Temp16Value2, Res2Str("minute"));
            }
            else if( Temp16Value2 >= 1 )
            {
                strData = String.Format("{0}{1}", Temp16Value2, Res2Str("sec"));
            }
            else
            {
                // data[30] is the low byte of register 4013, the LP alarm time. If that byte is 0,
                // a zero pump-down reads unused; otherwise it reads LP. btnSetupPumpDown_Click
                // applies the same rule with controller.recent_data[13].
                if (data[30] == 0)  strData = Res2Str("unused");
                else                strData = "LP";
            }
            UpdateTextBlock(txtSetupPumpDown, strData);

            // 4012
            local[0] = data[28];
            local[1] = data[27];
            // Calibration is read from the low byte alone as a signed 8-bit value in tenths: 0xFB
            // becomes -5 and shows -0.5℃. The high byte in data[27] does not affect the result.
            int8val = (sbyte)data[28];
            strData = string.Format("{0:F1}℃", (int8val * 0.1));
            UpdateTextBlock(txtSetupInnerSensorTemperCal, strData);
        
            // 4013 : LP alarm time, 1~59[sec], 60~119[min]
            local[0] = data[30];
            local[1] = data[29];
            // Values 0..59 show as seconds, and larger values are minutes offset by 59, so 65
            // shows 6 minutes. Unlike pump-down, 0 here prints as 0 seconds rather than unused.
            Temp16Value2 = System.BitConverter.ToUInt16(local, 0);
            if (Temp16Value2 <= 59)
                strData = string.Format("{0}{1}", Temp16Value2, Res2Str("sec"));
            else
                strData = string.Format("{0}{1}", (Temp16Value2 - 59), Res2Str("minute"));

            UpdateTextBlock(txtSetupLP, strData);

            // 4014
            local[0] = data[32];
            local[1] = data[31];
            Temp16Value2 = BitConverter.ToUInt16(local, 0);
            // Always shown in seconds with no unused case, so a raw 0 reads as 0 seconds.
            strData = string.Format("{0}{1}", Temp16Value2, Res2Str("sec"));
            UpdateTextBlock(txtSetupPumpDelay, strData);

            // 4015
            local[0] = data[34];
            local[1] = data[33];
            Temp16Value2 = BitConverter.ToUInt16(local, 0);
            // 0 shows unused, matching the recent_data[15] test in btnSetupFuzzyDelay_Click.
            if (Temp16Value2 == 0)  strData = Res2Str("unused");
            else                    strData = string.Format("{0}{1}", Temp16Value2, Res2Str("sec"));
            UpdateTextBlock(txtSetupFuzzyDelay, strData);

            // 4016
            local[0] = data[36];
            local[1] = data[35];
            Temp16Value2 = BitConverter.ToUInt16(local, 0);
            // 0 shows unused and hides, just below, the two defrost rows plus the buttons for
            // defrost-end temperature and defrost-sensor calibration. Any nonzero value shows them
            // all.
            UpdateTextBlock(txtSetupDefrostEndingRun, (Temp16Value2 == 0 ? Res2Str("unused") : Res2Str("used")));


            if (Temp16Value2 > 0)
            {
                // ShowMainValuePanel checks thread access per row and queues the resize on the
                // row's dispatcher when called from another thread.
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


            // 4017
            local[0] = data[38];
            local[1] = data[37];
            // Defrost-end temperature is signed tenths like the set temperature and goes to both
            // the setup text and the main display.
            Temp16Value = BitConverter.ToInt16(local, 0);
            strData = string.Format("{0:F1}℃", (Temp16Value * 0.1));
            UpdateTextBlock(txtSetupDefrostEndingTemper, strData);
            UpdateTextBlock(setupDefrostEndingTemper, strData);
            
            // 4018
            local[0] = data[40];
            local[1] = data[39];
            // Same low-byte signed reading as register 4012: 0x05 shows 0.5℃ and 0xF6 shows -1.0℃.
            int8val = (sbyte)data[40];
            strData = string.Format("{0:F1}℃", (int8val * 0.1));
            UpdateTextBlock(txtSetupDefrostSensorTemperCal, strData);




            #endregion

            #region 4100 : Output 관련
            // Power
            SetImagePowerButton(imgPower, data[42], (byte)CH_OnOff.CH_On);

            // Defrost
            SetImageDefrostButton(imgDefrost, data[42], (byte)CH_Defrost.CH_DefrostStart );

            // System Relay LED
            SetLEDForSystem(data[42], (byte)CH_System_Out.DEFROST, imgSystemDefrost);
            // Like the power and defrost buttons above, each relay LED tests one CH_System_Out
            // flag in data[42], the low byte of the output register at data[41..42]. Heater 1 is
            // the exception: it is read from the high byte data[41] with a CH_System_Out2 flag.
            SetLEDForSystem(data[42], (byte)CH_System_Out.FAN, imgSystemFan);
            SetLEDForSystem(data[42], (byte)CH_System_Out.SOL, imgSystemSol);
            SetLEDForSystem(data[42], (byte)CH_System_Out.COMP1, imgSystemComp1);
            SetLEDForSystem(data[42], (byte)CH_System_Out.COMP2, imgSystemComp2);
            SetLEDForSystem(data[42], (byte)CH_System_Out.DH, imgSystemDH);
            SetLEDForSystem(data[42], (byte)CH_System_Out.WP_DEFROST, imgSystemDefrostWaterPump);
            SetLEDForSystem(data[41], (byte)CH_System_Out2.HEATER1, imgSystemHeater1);
            // Remote stop combines a DO5 flag from data[52] with an SI5 flag from data[58], both
            // low bytes of later registers. How the two combine is decided inside
            // SetLEDForRemoteStop4.
            SetLEDForRemoteStop4(data[52], (byte)CH_System_Out.DO5, data[58], (byte)CH_System_Out.SI5, imgSystemRemoteStop);

            // The defrost animation depends on both the DEFROST output bit and data[22], the
            // defrost type's low byte. With the relay on, heater (1) switches the DH animation on
            // and water defrosting (2) switches Defrost on. Natural (0) or any other code switches
            // both off. With the relay off, both are switched off.
            if ( ( data[42] & ( UInt16 ) CH_System_Out.DEFROST ) > 0 )
            {
                if ( data[22] == 1 )      // heater
                {
                    UpdateAnimation( this.ani, "DH", true ); // defrost DH
                }

                else if ( data[22] == 2 ) // water defrosting
                {
                    UpdateAnimation( this.ani, "Defrost", true );
                }

                else
                {
                    UpdateAnimation( this.ani, "DH", false );
                    UpdateAnimation( this.ani, "Defrost", false );
                }
            }

            else
            {
                UpdateAnimation( this.ani, "DH", false );
                UpdateAnimation( this.ani, "Defrost", false );
            }

            // Fan ON/OFF
            if ((data[42] & ((UInt16)CH_System_Out.FAN)) > 0)   UpdateAnimation(this.ani, "Evaporator", true);
            else                                                UpdateAnimation(this.ani, "Evaporator", false);

            // Solenoid Valve ON/OFF
            if ((data[42] & ((UInt16)CH_System_Out.SOL)) > 0)   UpdateAnimation(this.ani, "SolenoidValve", true );
            else                                                UpdateAnimation(this.ani, "SolenoidValve", false );

            // Compressor ON/OFF
            if ((data[42] & ((UInt16)CH_System_Out.COMP1)) > 0 || (data[42] & ((UInt16)CH_System_Out.COMP2)) > 0 )
            {
                // Compressor and condenser animate together whenever either compressor relay bit
                // is set.
                UpdateAnimation(this.ani, "Compressor", true );
                UpdateAnimation(this.ani, "Condensor", true );
            }
            else
            {
                UpdateAnimation(this.ani, "Compressor", false );
                UpdateAnimation(this.ani, "Condensor", false );
            }

            // Pipe flow
            if ((data[42] & ((UInt16)CH_System_Out.SOL)) > 0 ||
                (data[42] & ((UInt16)CH_System_Out.COMP1)) > 0 ||
                (data[42] & ((UInt16)CH_System_Out.COMP2)) > 0 )
                UpdateAnimation(this.ani, "Pipe", true );
            else
                UpdateAnimation(this.ani, "Pipe", false );

            #endregion

            #region 4201 : Warning 관련

            // Warning LED
            SetLEDForWarning(data[44], (byte)CH_Warning.wDCNTemperSensorError, imgWarnTemperSensor);
            // Warnings are flags spread over two bytes. data[44], the low byte, carries sensor,
            // fan, pump, reverse, defrost pump, LP and temperature alarms. data[43], the high
            // byte, carries defrost sensor, LP unstable, HP and INT.
            SetLEDForWarning(data[44], (byte)CH_Warning.wDCNFanError, imgWarnFan);
            SetLEDForWarning(data[44], (byte)CH_Warning.wDCNWaterPumpError, imgWarnComp);
            SetLEDForWarning(data[44], (byte)CH_Warning.wDCNReverse, imgWarnReverse);
            SetLEDForWarning(data[44], (byte)CH_Warning.wDCNWaterPumpDefostingError, imgWarnDefrostWaterPump);
            SetLEDForWarning(data[44], (byte)CH_Warning.wDCNLP, imgWarnLP);
            SetLEDForWarning(data[44], (byte)CH_Warning.wDCNLowTemp, imgWarnLowTemper);
            SetLEDForWarning(data[44], (byte)CH_Warning.wDCNHighTemp, imgWarnHiTemper);
            SetLEDForWarning(data[43], (byte)CH_Warning.wDCNDefrostTemperSensorError, imgWarnDefrostSensor);
            SetLEDForWarning(data[43], (byte)CH_Warning.wDCNLPUnstable, imgWarnLPUnstabled);
            SetLEDForWarning(data[43], (byte)CH_Warning.wDCNHP, imgWarnHP);
            SetLEDForWarning(data[43], (byte)CH_Warning.wDCNINT, imgWarnINT);

            #endregion
            #region 4202 : 현재 정보 및 리모컨 주요 데이터
            

            
            // Current control temperature is signed tenths at data[45..46], and curTemp keeps it
            // in degrees. Bytes 0xFF,0xF6 read as -10 and show -1.0℃.
            local[0] = data[46];
            local[1] = data[45];
            Temp16Value = BitConverter.ToInt16(local, 0);
            curTemp = (Temp16Value * 0.1);
            strData = string.Format("{0:F1}℃", ( curTemp ) );


            UpdateTextBlock(curTemper, strData);

            // The defrost sensor temperature uses the same signed tenths encoding, from
            // data[47..48].
            local[0] = data[48];
            local[1] = data[47];
            Temp16Value = BitConverter.ToInt16(local, 0);
            curDefrostTemp = (Temp16Value * 0.1);
            strData = string.Format("{0:F1}℃", ( curDefrostTemp ) );
            UpdateTextBlock(curDefrostSensorTemper, strData);

            #endregion

            #region 
            // 5003
            local[0] = data[50];
            local[1] = data[49];
            // Register 5003 starts at data[49]. A raw 0 shows unused, matching the recent_data[23]
            // test in btnSetupComp_Click.
            Temp16Value2 = BitConverter.ToUInt16(local, 0);
            if (Temp16Value2 == 0)  strData = Res2Str("unused");
            else                    strData = string.Format("{0}{1}", Temp16Value2, Res2Str("sec"));
            UpdateTextBlock(txtSetupComp, strData);

            // 운전 정보
            //5004
            ushort[] TimeParser = new ushort[6];
            // Registers 5004 and 5005 hold the hours and minutes left before defrost, with minutes
            // zero-padded to two digits, so 2 and 5 give 2 hours 05 minutes. Bytes 51..52 are not
            // decoded here; data[52] is only used above for the remote stop LED.
            local[0] = data[54];
            local[1] = data[53];
            TimeParser[0] = BitConverter.ToUInt16(local, 0);

            // 5005
            local[0] = data[56];
            local[1] = data[55];
            TimeParser[1] = BitConverter.ToUInt16(local, 0);
            strData = String.Format("{0} : {1}{2}{3:D2}{4}",
                                          Res2Str("remain_time_start_to_defrost"),
                                          TimeParser[0],
                                          Res2Str("hours"),
                                          TimeParser[1],
                                          Res2Str("minute"));
            // While the DEFROST relay bit is set, the countdown text is replaced by the defrosting
            // label.
            if ((data[42] & ((UInt16)CH_System_Out.DEFROST)) > 0)
            {
                strData = Res2Str("defrosting");
          
            }

            UpdateTextBlock(txtDefrostStatus, strData);

            // 5006
            local[0] = data[60];
            local[1] = data[59];
            Temp16Value2 = BitConverter.ToUInt16(local, 0);
            // The year is stored as an offset from 2000. Convert.ToUInt16 throws OverflowException
            // for raw values above 63535, which would end this update at this point.
            TimeParser[0] = Convert.ToUInt16(Temp16Value2 + 2000);

            // 5007
            local[0] = data[62];
            local[1] = data[61];
            Temp16Value2 = BitConverter.ToUInt16(local, 0);
            // TimeParser[1] through TimeParser[5] take registers 5007..5011 unchanged, filling the
            // month, day, hour, minute and second positions of the format below.
            TimeParser[1] = Temp16Value2;

            // 5008
            local[0] = data[64];
            local[1] = data[63];
            Temp16Value2 = BitConverter.ToUInt16(local, 0);
            TimeParser[2] = Temp16Value2;

            // 5009
            local[0] = data[66];
            local[1] = data[65];
            Temp16Value2 = BitConverter.ToUInt16(local, 0);
            TimeParser[3] = Temp16Value2;

            // 5010
            local[0] = data[68];
            local[1] = data[67];
            Temp16Value2 = BitConverter.ToUInt16(local, 0);
            TimeParser[4] = Temp16Value2;

            // 5011
            local[0] = data[70];
            local[1] = data[69];
            Temp16Value2 = BitConverter.ToUInt16(local, 0);
            TimeParser[5] = Temp16Value2;

            // start time
            if (defrostScheduleWnd != null)
            {
                // The chart receives the current time from data[66] and data[68], the low bytes of
                // registers 5009 and 5010. It then gets nine defrost start times as byte pairs at
                // data[71..88], high byte first, matching the hour-high packing in
                // SetDefrostTimeForDWController. Every slot gets data[12] as its last argument.
                defrostScheduleWnd.scheduleChart.SetCurrentTime(data[66], data[68]);

                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, data[71], data[72], (ushort)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, data[73], data[74], (ushort)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, data[75], data[76], (ushort)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, data[77], data[78], (ushort)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, data[79], data[80], (ushort)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, data[81], data[82], (ushort)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, data[83], data[84], (ushort)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, data[85], data[86], (ushort)data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, data[87], data[88], (ushort)data[12]);
            }
            // Builds a zero-padded timestamp: a four-digit year, then two-digit month, day, hour,
            // minute and second, joined by slashes, a space and colons.
            strData = String.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}",
                                    TimeParser[0],
                                    TimeParser[1],
                                    TimeParser[2],
                                    TimeParser[3],
                                    TimeParser[4],
                                    TimeParser[5]);

            #endregion

            #region 5012 : DO5 Setting
            local[0] = data[90];
            local[1] = data[89];
            Temp16Value2 = BitConverter.ToUInt16(local, 0);
            // Codes 0..3 match the list keys in btnSetupA01Output_Click. Any other value leaves
            // the text block showing its previous content.
            if (Temp16Value2 == 0) UpdateTextBlock(txtSetupA01Output, Res2Str("cooling_prop"));
            else if (Temp16Value2 == 1) UpdateTextBlock(txtSetupA01Output, Res2Str("heating_prop"));
            else if (Temp16Value2 == 2) UpdateTextBlock(txtSetupA01Output, Res2Str("control_temper_record"));
            else if (Temp16Value2 == 3) UpdateTextBlock(txtSetupA01Output, Res2Str("defrost_temper_record"));
            #endregion

            #region 5013 : DO6 Setting
            local[0] = data[92];
            local[1] = data[91];
            Temp16Value2 = BitConverter.ToUInt16(local, 0);
            // Same codes and rule as DO5, for the second output.
            if(Temp16Value2==0) UpdateTextBlock(txtSetupA02Output, Res2Str("cooling_prop"));
            else if (Temp16Value2 == 1) UpdateTextBlock(txtSetupA02Output, Res2Str("heating_prop"));
            else if (Temp16Value2 == 2) UpdateTextBlock(txtSetupA02Output, Res2Str("control_temper_record"));
            else if (Temp16Value2 == 3) UpdateTextBlock(txtSetupA02Output, Res2Str("defrost_temper_record"));
            #endregion

            #region 5014 : Record Temper Lower Limit
            local[0] = data[94];
            local[1] = data[93];
            // Record limits are signed whole degrees with no 0.1 scaling, which matches the factor
            // 1 passed by the record-limit handlers.
            Temp16Value = BitConverter.ToInt16(local, 0);
            strData = String.Format("{0}℃", Temp16Value);
            UpdateTextBlock(txtSetupTemperRecordLower, strData);
            #endregion

            #region 5015 : Record Temper upper Limit
            local[0] = data[96];
            local[1] = data[95];
            Temp16Value = BitConverter.ToInt16(local, 0);
            strData = String.Format("{0}℃", Temp16Value);
            UpdateTextBlock(txtSetupTemperRecordUpper, strData);
            #endregion

            #region 5016 : DI5
            // DI5 is fetched by setting number 247 through Util.CalAddress rather than by a fixed
            // offset. 0 shows rp, 1 shows OP, and anything else shows unknown. The reverse-warning
            // caption is relabelled to match.
            Temp16Value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 247);
            if (Temp16Value2 == 0)
            {
                UpdateTextBlock(txtSetupDI5, Res2Str("rp"));
                UpdateTextBlock(txtWarnReverse, Res2Str("alarm_rp"));
            }
            else if (Temp16Value2 == 1)
            {
                UpdateTextBlock(txtSetupDI5, "OP");
                UpdateTextBlock(txtWarnReverse, Res2Str("op_alarm"));
            }
            else
            {
                UpdateTextBlock(txtSetupDI5, "unknown");
                UpdateTextBlock(txtWarnReverse, "unknown");
            }
            #endregion

            // Only this protocol key has the DI8 setting, fetched by number 248. Its value also
            // relabels the INT warning caption; other keys leave both texts untouched.
            if( controller.ProtocolKey == "UCDDC201WDNTCV403001")
            {
                #region DI8
                Temp16Value2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 248);
                if (Temp16Value2 == 0)
                {
                    UpdateTextBlock(txtSetupDI8, "INT");
                    UpdateTextBlock(txtWarnINT, Res2Str("int_alarm"));
                }
                else if (Temp16Value2 == 1)
                {
                    UpdateTextBlock(txtSetupDI8, Res2Str("defrost"));
                    UpdateTextBlock(txtWarnINT, Res2Str("defrost_alarm"));
                }
                else
                {
                    UpdateTextBlock(txtSetupDI8, "unknown");
                    UpdateTextBlock(txtWarnINT, "unknown");
                }
                #endregion
            }
        }



        /// <summary>
        /// Collapses or restores the two defrost rows. Each row is checked separately with
        /// CheckAccess: it is resized directly on its own thread, otherwise queued with
        /// BeginInvoke. A queued resize can therefore apply after UpdateUI has already returned.
        /// </summary>
        private void ShowMainValuePanel(bool bShow)
        {
            if( DefrostEndingSetupTemper.CheckAccess() )
            {
                ShowDefrostEndingSetupTemperCall(bShow);
            }
            else
            {
                DefrostEndingSetupTemper.Dispatcher.BeginInvoke(new ShowDefrostEndingSetupTemperDelegate(ShowDefrostEndingSetupTemperCall),
                    new object[] { bShow });
            }

            if( DefrostSensorTemper.CheckAccess() )
            {
                ShowDefrostSensorTemperCall( bShow );
            }
            else
            {
                DefrostSensorTemper.Dispatcher.BeginInvoke( new ShowDefrostSensorTemperDelegate( ShowDefrostSensorTemperCall ),
                    new object[] { bShow } );
            }
        }

        private delegate void ShowDefrostEndingSetupTemperDelegate(bool bShow);
        /// <summary>
        /// A height of 45 pixels shows the row; 0 collapses it while keeping it in the grid.
        /// </summary>
        private void ShowDefrostEndingSetupTemperCall(bool bShow)
        {
            if (bShow)  DefrostEndingSetupTemper.Height = new GridLength(45);
            else        DefrostEndingSetupTemper.Height = new GridLength(0);
        }

        private delegate void ShowDefrostSensorTemperDelegate(bool bShow);
        private void ShowDefrostSensorTemperCall(bool bShow)
        {
            if (bShow) DefrostSensorTemper.Height = new GridLength(45);
            else DefrostSensorTemper.Height = new GridLength(0);
        }



        /// <summary>
        /// Range -45.0..150.0℃ with factor 10.0, matching the tenths decoding of register 4000 in
        /// UpdateUI. strRange is only the label text; the numeric bounds are passed separately as
        /// the last two arguments.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:-45.0~150.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), this.txtSetupTemper.Text, "℃", (ushort)CH_Setup_Address.temp_target, 10.0, strRange, -45.0, 150.0);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // The lower bound 0.1 means a zero cooling tolerance is not among the bounds offered.
            string strRange = String.Format("{0}:0.1~9.9℃", Res2Str("range"));
            SetupControllerValue(Res2Str("cooling_dev"), this.txtSetupCoolingTolerance.Text, "℃", (ushort)CH_Setup_Address.cooling_deviation, 10.0, strRange, 0.1, 9.9);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:0~9.9℃", Res2Str("range"));
            // Unlike cooling tolerance, the heating tolerance bounds include 0.
            SetupControllerValue(Res2Str("heating_dev"), this.txtSetupHeatingTolerance.Text, "℃", (ushort)CH_Setup_Address.heating_diviation, 10.0, strRange, 0, 9.9);
        }

        private void btnSetupDefrostCount_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:0~9{1}", Res2Str("range"), Res2Str("count"));
            // Whole counts 0..9 with factor 1, since UpdateUI shows this register unscaled.
            SetupControllerValue(Res2Str("defrost_times"), this.txtSetupDefrostCount.Text, Res2Str("count"), (ushort)CH_Setup_Address.defrost_count, 1, strRange, 0, 9);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~59{1}", Res2Str("range"), Res2Str("minute"));
            // Minutes 1..59 with factor 1. The same register's low byte sets the slot duration in
            // the schedule chart.
            SetupControllerValue(Res2Str("defrost_time"), this.txtSetupDefrostTime.Text, Res2Str("minute"), (ushort)CH_Setup_Address.defrost_time, 1, strRange, 1, 59);
        }

        private void btnSetupAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~999{1}", Res2Str("range"), Res2Str("sec"));

            // Bounds 1..999 seconds, plus the single matched value 0 labelled unused, mirroring
            // UpdateUI's display of a raw 0. The last argument tells the editor whether the cached
            // recent_data[5] is currently 0.
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay"),
                                                    txtSetupAirBlowDelay.Text, 
                                                    Res2Str("sec"),
                                                    (ushort)CH_Setup_Address.airblow_delay,
                                                    1,
                                                    strRange,
                                                    1,
                                                    999,
                                                    false,
                                                    0,
                                                    Res2Str("unused"),
                                                    (controller.recent_data[5] == 0));
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~999{1}", Res2Str("range"), Res2Str("sec"));
            // Same pattern as the air-blow delay, with the cached value taken from recent_data[6].
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"),
                                                    txtSetupCoolingDelay.Text,
                                                    Res2Str("sec"),
                                                    (ushort)CH_Setup_Address.cooling_delay,
                                                    1,
                                                    strRange,
                                                    1,
                                                    999,
                                                    false,
                                                    0,
                                                    Res2Str("unused"),
                                                    (controller.recent_data[6] == 0));
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:0.1~120.0℃", Res2Str("range"));

            // Factor 10 with bounds 0.1..120 follows the tenths encoding, and 0 is again the
            // unused value, checked through recent_data[7].
            SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"),
                                                    txtSetupLowTemper.Text,
                                                    "℃",
                                                    (ushort)CH_Setup_Address.alarm_low_temper,
                                                    10,
                                                    strRange,
                                                    0.1,
                                                    120,
                                                    true,
                                                    0,
                                                    Res2Str("unused"),
                                                    (controller.recent_data[7] == 0));
        }

        private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:2.0~120.0℃", Res2Str("range"));
            // Same call shape as the low-temperature alarm, using alarm_high_temper and the cached
            // value from recent_data[8].
            SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"),
                                                    txtSetupHiTemper.Text,
                                                    "℃",
                                                    (ushort)CH_Setup_Address.alarm_high_temper,
                                                    10,
                                                    strRange,
                                                    0.1,
                                                    120,
                                                    true,
                                                    0,
                                                    Res2Str("unused"),
                                                    (controller.recent_data[8] == 0));
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            // List keys 0..2 are the raw defrost-type codes decoded in UpdateUI, and
            // recent_data[9] supplies the current selection.
            SetupWindows.ListValueItems listItems = new SetupWindows.ListValueItems();
            listItems.Add(0, Res2Str("natural"));
            listItems.Add(1, Res2Str("heater"));
            listItems.Add(2, Res2Str("water_defrosting"));

            SetupControllerListValue(Res2Str("defrost_type"),
                                       controller.recent_data[9],
                                       (ushort)CH_Setup_Address.defrost_type,
                                       true,
                                       listItems);
        }

        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            // Keys 0 and 1 map to manual and auto; UpdateUI shows auto for any nonzero value.
            SetupWindows.ListValueItems listItems = new SetupWindows.ListValueItems();
            listItems.Add(0, Res2Str("manual"));
            listItems.Add(1, Res2Str("auto"));

            SetupControllerListValue(Res2Str("airblow_type"),
                                       controller.recent_data[10],
                                       (ushort)CH_Setup_Address.airblow_auto,
                                       true,
                                       listItems);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems listItems = new SetupWindows.ListValueItems();

            // Key 0 is labelled LP or unused by the same LP-alarm test UpdateUI applies.
            // recent_data[11] supplies the current value, and seconds 1..59 are entered
            // numerically.
            if (controller.recent_data[13] == 0)    listItems.Add(0, Res2Str("unused"));
            else                                    listItems.Add(0, "LP");

            int i;
            // i = 0 adds key 60 as 1 minute and i = 59 adds key 119 as 60 minutes, the inverse of
            // the value - 59 rule in UpdateUI.
            for (i = 0; i < 60; i++)
            {
                listItems.Add((i + 60), String.Format("{0}{1}", (i + 1), Res2Str("minute")));
            }

            string strRange = String.Format("{0}:1~59{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_MultiMatchedValue(Res2Str("pump_down"),
                                                     txtSetupPumpDown.Text,
                                                     Res2Str("sec"),
                                                     (ushort)CH_Setup_Address.pumpdown_time,
                                                     1,
                                                     strRange,
                                                     1,
                                                     59,
                                                     true,
                                                     listItems,
                                                     controller.recent_data[11]);
        }

        private void btnSetupInnerSensorTemperCal_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:-5.0~5.0℃", Res2Str("range"));
            // Uses ParameterSetupControllerValue instead of SetupControllerValue. The range is
            // -5.0..5.0 in tenths, matching the signed low-byte decoding of register 4012.
            ParameterSetupControllerValue(Res2Str("sensor_dev"), this.txtSetupInnerSensorTemperCal.Text, "℃", (ushort)CH_Setup_Address.temp_sensor_cal, 10.0, strRange, -5.0, 5.0);
        }

        private void btnSetupLP_Click(object sender, RoutedEventArgs e)
        {
            // Same minute keys 60..119 as pump-down, except that key 0 is always unused;
            // recent_data[13] is the current value.
            SetupWindows.ListValueItems listItems = new SetupWindows.ListValueItems();

            // 0:unused, values
            listItems.Add(0, Res2Str("unused"));    // unused

            int i;
            for (i = 0; i < 60; i++)
            {
                listItems.Add((i + 60), String.Format("{0}{1}", (i + 1), Res2Str("minute")));
            }

            string strRange = String.Format("{0}:1~59{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_MultiMatchedValue(Res2Str("lp_alarm"),
                                                     txtSetupLP.Text,
                                                     Res2Str("sec"),
                                                     (ushort)CH_Setup_Address.lp_time,
                                                     1,
                                                     strRange,
                                                     1,
                                                     59,
                                                     true,
                                                     listItems,
                                                     controller.recent_data[13]);
        }

        private void btnSetupPumpDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~999{1}", Res2Str("range"), Res2Str("sec"));
            // Writes to the debounce_time_di3 address with bounds 1..999 seconds and no unused
            // option.
            SetupControllerValue(Res2Str("pump_delay"), this.txtSetupPumpDelay.Text, Res2Str("sec"), (ushort)CH_Setup_Address.debounce_time_di3, 1, strRange, 1, 999);
        }

        private void btnSetupFuzzyDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~999{1}", Res2Str("range"), Res2Str("sec"));
            // Writes to debounce_time_di6 and treats 0 as unused, checked through recent_data[15].
            SetupControllerValue_SingleMatchedValue(Res2Str("fuzzy_delay"),
                                                    txtSetupFuzzyDelay.Text,
                                                    Res2Str("sec"),
                                                    (ushort)CH_Setup_Address.debounce_time_di6,
                                                    1,
                                                    strRange,
                                                    1,
                                                    999,
                                                    false,
                                                    0,
                                                    Res2Str("unused"),
                                                    (controller.recent_data[15] == 0));
        }

        private void btnSetupDefrostEndingRun_Click(object sender, RoutedEventArgs e)
        {
            // Setting this to used makes the next UpdateUI show the two defrost rows and the
            // defrost-end and sensor-calibration buttons.
            SetupWindows.ListValueItems listItems = new SetupWindows.ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("defrost_fin_run"),
                                       controller.recent_data[16],
                                       (ushort)CH_Setup_Address.use_defrost_end_temper,
                                       true,
                                       listItems);
        }

        private void btnSetupDefrostEndingTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:-45.0~150.0℃", Res2Str("range"));
            // Signed tenths with the same -45.0..150.0 range as the set temperature. This button
            // is hidden by UpdateUI while defrost-ending run is 0.
            ParameterSetupControllerValue(Res2Str("defrost_end_temper"), this.txtSetupDefrostEndingTemper.Text, "℃", (ushort)CH_Setup_Address.defrost_end_temp, 10.0, strRange, -45.0, 150.0);
        }

        private void btnSetupDefrostSensorTemperCal_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:-9.9~9.9℃", Res2Str("range"));
            // Range -9.9..9.9 in tenths. This button is hidden along with the defrost-end button.
            ParameterSetupControllerValue(Res2Str("defrost_temper_cal"), this.txtSetupDefrostSensorTemperCal.Text, "℃", (ushort)CH_Setup_Address.defrost_sensor_cal, 10.0, strRange, -9.9, 9.9);
        }

        private void btnSetupComp_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Bounds 1..250 seconds with 0 as unused; recent_data[23] is the current value.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_comp"),
                                                    txtSetupComp.Text,
                                                    Res2Str("sec"),
                                                    (ushort)CH_Setup_Address.alarm_midtemper,
                                                    1,
                                                    strRange,
                                                    1,
                                                    250,
                                                    true,
                                                    0,
                                                    Res2Str("unused"),
                                                    (controller.recent_data[23] == 0));
        }

        private void btnSetupA01Output_Click(object sender, RoutedEventArgs e)
        {
            // Keys 0..3 match the decoding of register 5012, and recent_data[43] gives the current
            // value.
            SetupWindows.ListValueItems listItems = new SetupWindows.ListValueItems();
            listItems.Add(0, Res2Str("cooling_prop"));
            listItems.Add(1, Res2Str("heating_prop"));
            listItems.Add(2, Res2Str("control_temper_record"));
            listItems.Add(3, Res2Str("defrost_temper_record"));

            SetupControllerListValue(Res2Str("ao1_output"),
                                       controller.recent_data[43],
                                       (ushort)CH_Setup_Address.ao1,
                                       true,
                                       listItems);
        }

        private void btnSetupA02Output_Click(object sender, RoutedEventArgs e)
        {
            // Keys 0..3 match the decoding of register 5013, and recent_data[44] gives the current
            // value.
            SetupWindows.ListValueItems listItems = new SetupWindows.ListValueItems();
            listItems.Add(0, Res2Str("cooling_prop"));
            listItems.Add(1, Res2Str("heating_prop"));
            listItems.Add(2, Res2Str("control_temper_record"));
            listItems.Add(3, Res2Str("defrost_temper_record"));

            SetupControllerListValue(Res2Str("ao2_output"),
                                       controller.recent_data[44],
                                       (ushort)CH_Setup_Address.ao2,
                                       true,
                                       listItems);
        }

        // 245
        private void btnSetupTemperRecordLower_Click(object sender, RoutedEventArgs e)
        {
            // Whole degrees -45..150 with factor 1, written to record_lower_temper.
            string strRange = String.Format("{0}:-45~150℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("record_temper_lower_limit"), this.txtSetupTemperRecordLower.Text, "℃", (ushort)CH_Setup_Address.record_lower_temper, 1, strRange, -45, 150);
        }

        // 246
        private void btnSetupTemperRecordUpper_Click(object sender, RoutedEventArgs e)
        {
            // Same bounds and factor as the lower limit, written to record_upper_temper.
            string strRange = String.Format("{0}:-45~150℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("record_temper_upper_limit"), this.txtSetupTemperRecordUpper.Text, "℃", (ushort)CH_Setup_Address.record_upper_temper, 1, strRange, -45, 150);
        }

        // 247
        private void btnSetupDI5_Click(object sender, RoutedEventArgs e)
        {
            // Key 0 rp and key 1 OP match the DI5 decoding in UpdateUI, and recent_data[47] gives
            // the current value.
            SetupWindows.ListValueItems listItems = new SetupWindows.ListValueItems();
            listItems.Add(0, Res2Str("rp"));
            listItems.Add(1, "OP");

            SetupControllerListValue("DI5",
                                       controller.recent_data[47],
                                       (ushort)CH_Setup_Address.di5,
                                       true,
                                       listItems);
        }

        // 248
        private void btnSetupDI8_Click(object sender, RoutedEventArgs e)
        {
            // Reachable only when Init has made btnSetupDI8 visible. Keys match the DI8 decoding,
            // and recent_data[48] gives the current value.
            SetupWindows.ListValueItems listItems = new SetupWindows.ListValueItems();
            listItems.Add(0, "INT" );
            listItems.Add(1, Res2Str( "defrost" ) );

            SetupControllerListValue("DI8",
                                       controller.recent_data[48],
                                       (ushort)CH_Setup_Address.di8,
                                       true,
                                       listItems);
        }

        /// <summary>
        /// Creates a fresh schedule dialog on each click and fills it with the controller's
        /// converter ID, controller ID and name. It subscribes ChangeDefrostTime so chart edits are
        /// written back, then blocks in ShowDialog. While the dialog is open, UpdateUI feeds it
        /// live times through defrostScheduleWnd, which is cleared once the dialog closes.
        /// </summary>
        private void imgSetupDefrostSchedule_MouseUp(object sender, MouseButtonEventArgs e)
        {
            defrostScheduleWnd = new SetupWindows.ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new XControls.ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            defrostScheduleWnd.ShowDialog();
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Unpacks the chart's request: bytes 0..1 are the converter ID in machine byte order,
        /// followed by controller ID, channel, slot count, hour and minute. These are passed on
        /// unchanged. A buffer shorter than 7 bytes makes the reads throw.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            UInt16 converter_id = 0;
            byte controller_id = 0;
            byte channel = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;
            converter_id = System.BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            channel = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];

            SetDefrostTimeForDWController(converter_id, controller_id, channel, count, hour, minute);
        }

        // 234~242
        public void SetDefrostTimeForDWController(UInt16 converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            // Maps slot count 1..9 to addresses def_time_03 through def_time_11; any other count
            // leaves address at 0. On a little-endian machine the value packs the hour in the high
            // byte and the minute in the low byte, so hour 6 and minute 30 give 6 × 256 + 30 =
            // 1566. A null controller does nothing, and exceptions are logged and swallowed.
            try
            {
                if (controller != null)
                {
                    ushort address = 0;
                    switch (count)
                    {
                        case 1: // defrost time 3
                            address = (ushort)CH_Setup_Address.def_time_03;
                            break;
                        case 2: // defrost time 4
                            
                            address = (ushort)CH_Setup_Address.def_time_04;
                            break;
                        case 3: // defrost time 5
                            address = (ushort)CH_Setup_Address.def_time_05;
                            break;
                        case 4: // defrost time 6
                            address = (ushort)CH_Setup_Address.def_time_06;
                            break;
                        case 5: // defrost time 7
                            address = (ushort)CH_Setup_Address.def_time_07;
                            break;
                        case 6: // defrost time 8
                            address = (ushort)CH_Setup_Address.def_time_08;
                            break;
                        case 7: // defrost time 9
                            address = (ushort)CH_Setup_Address.def_time_09;
                            break;
                        case 8: // defrost time 10
                            address = (ushort)CH_Setup_Address.def_time_10;
                            break;
                        case 9: // defrost time 11
                            address = (ushort)CH_Setup_Address.def_time_11;
                            break;
                    }

                    byte[] temp = new byte[2];
                    temp[1] = hour;
                    temp[0] = minute;
                    ushort value = BitConverter.ToUInt16(temp, 0);
                    // The localized template receives count, hour and minute as its three
                    // arguments.
                    string strSetupText = String.Format(Res2Str("change_defrost_time"), count, hour, minute);
                    SetValueForController(address, value, strSetupText);
                }
            }
            catch (Exception ex)
            {
                Util.Logging.PrintLog("DV_UCDWDDC201V310::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // With no controller an error box is shown. Otherwise SetupChangePowerValue gets the
            // power address, the cached recent_data[19] and the CH_On flag.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                SetupChangePowerValue((ushort)CH_Setup_Address.power, (ushort)controller.recent_data[19], (ushort)CH_OnOff.CH_On);
            }
        }

        private void imgDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Same guard as power. The defrost request passes the cached recent_data[19] and the
            // defrost-start flag.
            if (controller == null)
            {
                MessageBox.Show( ( Res2Str( "control_invalid_controller" ) ), ( Res2Str( "error" ) ), MessageBoxButton.OK, MessageBoxImage.Hand );
            }
            else
            {
                SetupChangeDefrostValue((ushort)CH_Setup_Address.defrost, (ushort)controller.recent_data[19], (byte)CH_Defrost.CH_DefrostStart );
            }
        }

        /// <summary>
        /// Returns the view to a blank state: stops the animation, sends state 0 to the power and
        /// defrost buttons and every LED, and empties the main displays and setup texts. Warning
        /// images are reset through SetLEDForSystem too, with 0 as both the state byte and the
        /// flag.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(this.ani, false);

            SetImagePowerButton(this.imgPower, 0, 0);
            SetImageDefrostButton(this.imgDefrost, 0, 0);
            SetLEDForSystem(0, 0, this.imgSystemDefrost);
            SetLEDForSystem(0, 0, this.imgSystemFan);
            SetLEDForSystem(0, 0, this.imgSystemSol);
            SetLEDForSystem(0, 0, this.imgSystemComp1);
            SetLEDForSystem(0, 0, this.imgSystemComp2);
            SetLEDForSystem(0, 0, this.imgSystemDH);
            SetLEDForSystem(0, 0, this.imgSystemDefrostWaterPump);
            SetLEDForSystem(0, 0, this.imgSystemHeater1);
            SetLEDForSystem(0, 0, this.imgSystemRemoteStop);
            SetLEDForSystem(0, 0, this.imgWarnTemperSensor);
            SetLEDForSystem(0, 0, this.imgWarnFan);
            SetLEDForSystem(0, 0, this.imgWarnComp);
            SetLEDForSystem(0, 0, this.imgWarnReverse);
            SetLEDForSystem(0, 0, this.imgWarnDefrostWaterPump);
            SetLEDForSystem(0, 0, this.imgWarnLP);
            SetLEDForSystem(0, 0, this.imgWarnLowTemper);
            SetLEDForSystem(0, 0, this.imgWarnHiTemper);
            SetLEDForSystem(0, 0, this.imgWarnDefrostSensor);
            SetLEDForSystem(0, 0, this.imgWarnLPUnstabled);
            SetLEDForSystem(0, 0, this.imgWarnHP);
            SetLEDForSystem(0, 0, this.imgWarnINT);

            UpdateTextBlock(this.txtDefrostStatus, "");
            UpdateTextBlock(this.setupTemper, "");
            UpdateTextBlock(this.curTemper, "");
            UpdateTextBlock(this.setupDefrostEndingTemper, "");
            UpdateTextBlock(this.curDefrostSensorTemper, "");

            UpdateTextBlock(this.txtSetupTemper, "");
            UpdateTextBlock(this.txtSetupCoolingTolerance, "");
            UpdateTextBlock(this.txtSetupHeatingTolerance, "");
            UpdateTextBlock(this.txtSetupDefrostCount, "");
            UpdateTextBlock(this.txtSetupDefrostTime, "");
            UpdateTextBlock(this.txtSetupAirBlowDelay, "");
            UpdateTextBlock(this.txtSetupCoolingDelay, "");
            UpdateTextBlock(this.txtSetupLowTemper, "");
            UpdateTextBlock(this.txtSetupHiTemper, "");
            UpdateTextBlock(this.txtSetupDefrostType, "");
            UpdateTextBlock(this.txtSetupAirBlowType, "");
            UpdateTextBlock(this.txtSetupPumpDown, "");
            UpdateTextBlock(this.txtSetupInnerSensorTemperCal, "");
            UpdateTextBlock(this.txtSetupLP, "");
            UpdateTextBlock(this.txtSetupPumpDelay, "");
            UpdateTextBlock(this.txtSetupFuzzyDelay, "");
            UpdateTextBlock(this.txtSetupDefrostEndingRun, "");
            UpdateTextBlock(this.txtSetupDefrostEndingTemper, "");
            UpdateTextBlock(this.txtSetupDefrostSensorTemperCal, "");
        }

        #endregion
    }
}
