/*
 * Turns one raw data block from the controller into the whole detail screen. Values are read by
 * register address through the CalAddress helpers, as signed, unsigned, high-bit-masked or
 * low-byte values. Each is then scaled, mapped to a resource string or used as a bit mask, and
 * pushed into text blocks, LED images, HVAC state indicators and contact labels. The pass first
 * stores the defrost, monitoring, forced-stop and schedule flags in instance fields, and later
 * steps in the same pass read those flags. It ends by feeding the current readings to the realtime
 * graph and then calling RefreshSchedule.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Util;
using XLanguage;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_TORVALOR_HVACCO2License_DDC470_V110.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_TORVALOR_HVACCO2License_DDC470_V110 : BaseDetailView
    {        
        /// <summary>
        /// Redraws every field of the detail view from one received block. Most reads go through
        /// CalAddress with a register number, such as 213 for current temperature. Bit-packed
        /// registers are read instead by getting a position from mGetConverterAddressPos and
        /// indexing data at that position or that position plus one. The steps run in a fixed order
        /// because the flags set at the top gate later blocks, and some text blocks are written
        /// twice, with the later write winning.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {   
            // A null or empty block returns before anything is touched, so the screen keeps the
            // values from the last good update rather than being half cleared.
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] addrData = new byte[2];
            short gettedShortData;
            UInt16 gettedUIntData;

            string strResult;
             
            // These readings start at zero and are filled only where their guard allows. At the
            // end they all go to UpdateRealtimeGraph, so a disabled sensor is drawn as 0 rather
            // than skipped.
            double ptTemperature = 0;           //현재온도
            double ptHumid = 0;                 //현재습도           
            double ptCO2Value = 0;              //현재 CO2 

            double ptMonitoringTemp1 = 0;       //모니터링1 현재온도
            double ptMonitoringHumi1 = 0;       //모니터링1 현재습도

            double ptMonitoringTemp2 = 0;       //모니터링2 현재온도
            double ptMonitoringHumi2 = 0;       //모니터링2 현재습도

            double ptMonitoringTemp3 = 0;       //모니터링3 현재온도
            double ptMonitoringHumi3 = 0;       //모니터링3 현재습도

            double ptDefrostTempr = 0;          //제상감지온도
            double ptDefrostSetTempr = 0;       //제상설정온도

            string strDetail = string.Empty;
            string strAddress = string.Empty;
            string strText = string.Empty;
            string showOutput = string.Empty;

            string updateAddress = string.Empty;

            bool[] bData = new bool[4] { false, false, false, false };

            int SearchAddress = 0;
            
            // Register 360 is read with the high-bit-ignoring helper, and any nonzero result
            // counts as defrost sensing enabled. The result is kept in bUseDefrost because the
            // defrost temperature block further down is gated on it, so this read must stay ahead
            // of that block.
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 360);
            this.bUseDefrost = (gettedUIntData > 0);
            if (this.bUseDefrost)
            {
                //열교환기 AI5 사용시 재상감지 온도 입력측정가능
                UpdateTextBlock(txtSetupAI4Sensor, Res2Str("used"));
            }
            else
            {
                // The setup text and the current-values panel are both driven from the same flag,
                // so the panel row and the used/unused label cannot disagree within one update.
                UpdateTextBlock(txtSetupAI4Sensor, Res2Str("unused"));                
            }
            // Shows or hides the defrost temperature row in the current-values panel according to
            // the flag just computed.
            ShowTHCurrentInCurValuesPanel(rdeDefrostTemper, this.bUseDefrost);

            // Registers 361, 362 and 363 enable monitoring points 1, 2 and 3 in turn, each
            // counting as used when nonzero. The flags are stored before the monitoring value
            // blocks run further down, because those blocks are skipped entirely when their flag
            // is false.
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 361);
            this.bMonitoring1Use = (gettedUIntData>0);
            if (this.bMonitoring1Use)
            {                
                UpdateTextBlock(txtSetupMonitoring1, Res2Str("used"));                              
            }
            else
            {
                UpdateTextBlock(txtSetupMonitoring1, Res2Str("unused"));                
            }
            // Keeps the monitoring 1 row in the current-values panel in step with the used/unused
            // setup text.
            ShowTHCurrentInCurValuesPanel(rMonitoring1, this.bMonitoring1Use);

            // Same pattern for monitoring point 2: register 362, nonzero means used.
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 362);
            this.bMonitoring2Use = (gettedUIntData > 0);
            if (this.bMonitoring2Use)
            {                
                UpdateTextBlock(txtSetupMonitoring2, Res2Str("used"));                              
            }
            else
            {
                UpdateTextBlock(txtSetupMonitoring2, Res2Str("unused"));
            }
            // Shows or hides the monitoring 2 row according to bMonitoring2Use.
            ShowTHCurrentInCurValuesPanel(rMonitoring2, this.bMonitoring2Use);

            // Same pattern for monitoring point 3: register 363, nonzero means used.
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 363);
            this.bMonitoring3Use = (gettedUIntData > 0);
            if (this.bMonitoring3Use)
            {                
                UpdateTextBlock(txtSetupMonitoring3, Res2Str("used"));                              
            }
            else
            {
                UpdateTextBlock(txtSetupMonitoring3, Res2Str("unused"));
            }
            // Shows or hides the monitoring 3 row according to bMonitoring3Use.
            ShowTHCurrentInCurValuesPanel(rMonitoring3, this.bMonitoring3Use);

            // Register 207 carries eight digital outputs as single bits in the byte at its
            // position plus one. Each SetLEDForSystem call tests one mask from 0x01 up to 0x80.
            // For example, a byte of 0x09 lights the supply fan (0x01) and compressor 1 (0x08) and
            // leaves the other six off.
            SearchAddress = CalAddress.mGetConverterAddressPos(int.Parse("207"));            
            SetLEDForSystem(data[SearchAddress + 1], 0x01, this.imgOutputSupplyFan);       //Data DO1 : 送風FAN출력 ON/OFF
            SetLEDForSystem(data[SearchAddress + 1], 0x02, this.imgOutputReturnFan);       //Data DO2 : 環氣FAN출력 ON/OFF
            SetLEDForSystem(data[SearchAddress + 1], 0x04, this.imgOutputSol1);            //Data DO3 : 압축기#1 電磁弁 ON/OFF
            SetLEDForSystem(data[SearchAddress + 1], 0x08, this.imgOutputComp1);           //Data DO4 : 압축기#1출력 ON/OFF
            SetLEDForSystem(data[SearchAddress + 1], 0x10, this.imgOutputSol2);            //Data DO5 : 압축기#2 電磁弁 ON/OFF
            SetLEDForSystem(data[SearchAddress + 1], 0x20, this.imgOutputComp2);           //Data DO6 : 압축기#2출력 ON/OFF
            SetLEDForSystem(data[SearchAddress + 1], 0x40, this.imgOutputSol3);            //Data DO7 : 압축기#3 電磁弁 ON/OFF
            SetLEDForSystem(data[SearchAddress + 1], 0x80, this.imgOutputComp3);           //Data DO8 : 압축기#3출력 ON/OFF
            // Register 208 carries the next eight outputs, DO9 to DO16, in the same byte position
            // and with the same 0x01 to 0x80 masks.
            SearchAddress = CalAddress.mGetConverterAddressPos(int.Parse("208"));            
            SetLEDForSystem(data[SearchAddress + 1], 0x01, this.imgOutputLamp);            //Data DO9 : Halon 증기와합성 램프출력 ON/OFF
            SetLEDForSystem(data[SearchAddress + 1], 0x02, this.imgOutputDefrost);         //Data DO10 : HEATER(전열기 or 제상) 출력 ON/OFF
            SetLEDForSystem(data[SearchAddress + 1], 0x04, this.imgOutputRH1);             //Data DO11 : 加湿출력#1 ON/OFF
            SetLEDForSystem(data[SearchAddress + 1], 0x08, this.imgOutputRH2);             //Data DO12 : 加湿출력#2 ON/OFF
            SetLEDForSystem(data[SearchAddress + 1], 0x10, this.imgOutputRH3);             //Data DO13 : 加湿출력#3 ON/OFF
            SetLEDForSystem(data[SearchAddress + 1], 0x20, this.imgOutputRH4);             //Data DO14 : 加湿출력#4 ON/OFF
            SetLEDForSystem(data[SearchAddress + 1], 0x40, this.imgOutputCO2Fan);          //Data DO15 : CO2 FAN(増湿FAN出力) ON/OFF
            SetLEDForSystem(data[SearchAddress + 1], 0x80, this.imgOutputHH1);             //Data DO16 : 予備加湿 ON/OFF
            // Register 209 uses only the low four bits, for DO17 to DO20. Bits 0x10 to 0x80 of
            // this byte are not read here.
            SearchAddress = CalAddress.mGetConverterAddressPos(int.Parse("209"));            
            SetLEDForSystem(data[SearchAddress + 1], 0x01, this.imgOutputHH2);             //Data DO17 : 電極봉排水 ON/OFF
            SetLEDForSystem(data[SearchAddress + 1], 0x02, this.imgOutputWaterLeak);       //Data DO18 : 수트레이 누수출력 ON/OFF             
            SetLEDForSystem(data[SearchAddress + 1], 0x04, this.imgOutputWaterSupply);     //Data DO19 : 급수밸브 ON/OFF
            SetLEDForSystem(data[SearchAddress + 1], 0x08, this.imgOutputAlarm);           //Data DO20 : 警報報知器 ON/OFF


            // The Halon forced-stop state is only evaluated when the byte at position plus one of
            // register 312 is nonzero. Register 312 is also shown further down as the Halon alarm
            // delay. When that byte is zero, bHaronStop is forced to false.
            SearchAddress = CalAddress.mGetConverterAddressPos(int.Parse("312"));
            if (data[SearchAddress + 1] != 0)
            {  //강제정지 DI1:HARON SW
                SearchAddress = CalAddress.mGetConverterAddressPos(int.Parse("211"));             
                // Bit 0x04 of the byte at position plus one of register 211 is the live input
                // state used for the Halon comparison.
                bool isOn = ((data[SearchAddress + 1] & 0x04) > 0);

                // This reads the byte at the position itself, not position plus one, of register
                // 300. The contact-setting section below shows that same byte and bit 0x04 as the
                // Halon contact, so the comparison matches the input against its configured
                // contact type.
                SearchAddress = CalAddress.mGetConverterAddressPos(int.Parse("300"));
                //DDC가 켜진상태(bOn==false) 아이콘 구별
                bool isIconOn = ((data[SearchAddress] & 0x04) > 0);                

                // The stop flag is true when the input bit equals the contact-setting bit. For
                // example, input 1 with setting 1 gives true, input 0 with setting 0 gives true,
                // and input 1 with setting 0 gives false. One test therefore covers both contact
                // types.
                if (isOn == isIconOn)
                {
                    this.bHaronStop = true;
                }
                else
                {
                    this.bHaronStop = false;
                }
            }
            else
            {
                // Resetting here keeps a true value from an earlier update from staying set once
                // register 312 reads zero.
                this.bHaronStop = false;
            }

            
            // The remote-control forced stop mirrors the Halon block. It is gated on register 313,
            // and register 313 is also shown below as the remote alarm delay.
            SearchAddress = CalAddress.mGetConverterAddressPos(int.Parse("313"));
            if (data[SearchAddress + 1] != 0)
            {  //강제정지 DI2:Remote Control SW
                SearchAddress = CalAddress.mGetConverterAddressPos(int.Parse("211"));                
                // Bit 0x08 of register 211 is the remote input. It is compared with bit 0x08 of
                // the register 300 byte, which the contact section labels as the remote ON/OFF
                // contact.
                bool isOn = ((data[SearchAddress + 1] & 0x08) > 0);

                SearchAddress = CalAddress.mGetConverterAddressPos(int.Parse("300"));
                //DDC가 켜진상태(bOn==false) 아이콘 구별
                bool isIconOn = ((data[SearchAddress] & 0x08) > 0);

                // As with Halon, equal bits mean stopped. For example, input 0 with contact
                // setting 0 gives bRemoteStop true.
                if (isOn== isIconOn)
                {
                    this.bRemoteStop = true;
                }
                else
                {
                    this.bRemoteStop = false;
                }
            }
            else
            {
                // Clears any earlier remote stop state when register 313 reads zero.
                this.bRemoteStop = false;
            }


            //Data AI1 현재온도
            gettedShortData = CalAddress.mGetConverterAddrToInt16(data, 213);
            // Temperatures come in tenths of a degree as signed values. A raw 235 becomes 23.5 and
            // is formatted with F1 as "23.5℃", and a raw -52 becomes "-5.2℃". The scaled value is
            // also kept for the graph.
            ptTemperature = gettedShortData * 0.1;
            strResult = string.Format("{0:F1}℃", ptTemperature);
            UpdateTextBlock(this.curTemper, strResult);
            // The temperature setpoint at register 235 uses the same tenths scaling but is only
            // displayed and does not go to the graph.
            gettedShortData = CalAddress.mGetConverterAddrToInt16(data, 235);
            strResult = string.Format("{0:F1}℃", gettedShortData * 0.1);
            UpdateTextBlock(this.curSetTemper, strResult);

            //Data AI2 현재상대습도
            gettedShortData = CalAddress.mGetConverterAddrToInt16(data, 214);
            // Humidity is also in tenths. A raw 553 becomes 55.3 and displays as "55.3%", and the
            // value is kept for the graph.
            ptHumid = gettedShortData * 0.1;
            strResult = string.Format("{0:F1}%", ptHumid);
            UpdateTextBlock(this.curHumid, strResult);
            // The humidity setpoint at register 236 is displayed in tenths with the same
            // formatting and is not graphed.
            gettedShortData = CalAddress.mGetConverterAddrToInt16(data, 236);
            strResult = string.Format("{0:F1}%", gettedShortData * 0.1);
            UpdateTextBlock(this.curSetHumid, strResult);

            //Data AO1 냉각D/C 대응 제어출력 % 
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 215);
            // The analog output levels at registers 215 to 218 are shown as raw unsigned integers
            // with a percent sign and no scaling, so a raw 75 displays as "75%".
            UpdateTextBlock(this.txtAO1, string.Format("{0}%", gettedUIntData));

            //Data AO2 가습D/C 대응 제어출력 %
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 216);
            UpdateTextBlock(this.txtAO2, string.Format("{0}%", gettedUIntData));

            //Data AO3 재습D/C 대응 제어출력 %
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 217);
            UpdateTextBlock(this.txtAO3, string.Format("{0}%", gettedUIntData));

            //Data AO4 加濕冷卻変換D/C출력 %        
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 218);
            UpdateTextBlock(this.txtAO4, string.Format("{0}%", gettedUIntData));


            //Data AI3 온도측정
            gettedShortData = CalAddress.mGetConverterAddrToInt16(data, 220);
            // The reading from register 220 is written to txtAI1 here. The input-type check on
            // register 357 near the end of this method can overwrite it with "-", and that later
            // write wins.
            strResult = string.Format("{0:F1}℃", gettedShortData * 0.1);
            UpdateTextBlock(this.txtAI1, strResult);

            //Data AI4 습도측정
            gettedShortData = CalAddress.mGetConverterAddrToInt16(data, 221);
            // The reading from register 221 goes to txtAI2 and may likewise be replaced by "-" by
            // the register 358 check further down.
            strResult = string.Format("{0:F1}%", gettedShortData * 0.1);
            UpdateTextBlock(this.txtAI2, strResult);

            //Data AI5 CO2   전송값출력(환경거실 CO₂實)              
            gettedShortData = CalAddress.mGetConverterAddrToInt16(data, 222);
            // This CO2 value is scaled by 0.1, so a raw 4500 displays as "450.0ppm". It can be
            // overwritten with "-" by the register 359 check further down.
            strResult = string.Format("{0:F1}ppm", gettedShortData * 0.1);
            UpdateTextBlock(this.txtAI3, strResult);

            // The current CO2 value at register 246 is used unscaled. A raw 450 displays as
            // "450ppm", and the same unscaled number is kept for the graph.
            gettedShortData = CalAddress.mGetConverterAddrToInt16(data, 246);
            ptCO2Value = gettedShortData;
            strResult = string.Format("{0}ppm", ptCO2Value);
            UpdateTextBlock(this.curCO2, strResult);
            // The CO2 setpoint at register 237 is shown as a plain signed integer in ppm.
            gettedShortData = CalAddress.mGetConverterAddrToInt16(data, 237);
            strResult = string.Format("{0}ppm", gettedShortData);
            UpdateTextBlock(this.curSetCO2, strResult);

            // Only when defrost sensing is enabled are the defrost reading (223) and defrost
            // setpoint (291) read and shown. Otherwise those text blocks keep whatever they last
            // showed, and ptDefrostTempr stays 0 for the graph.
            if (this.bUseDefrost)
            {
                gettedShortData = CalAddress.mGetConverterAddrToInt16(data, 223);
                ptDefrostTempr = gettedShortData * 0.1;
                UpdateTextBlock(this.curDefrostTemper, string.Format("{0:F1}℃", ptDefrostTempr));

                // Register 291 is read again near the end of this method for
                // txtDefrostSetupDefrostStart, with the same tenths scaling.
                gettedShortData = CalAddress.mGetConverterAddrToInt16(data, 291);
                ptDefrostSetTempr = gettedShortData * 0.1;
                UpdateTextBlock(this.curDefrostTemperSet, string.Format("{0:F1}℃", ptDefrostSetTempr));
            }

            //Data HR0 스케줄 현재 스텝
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 225);
            // The current schedule step is zero-based on the wire and shown one-based. A raw 3
            // displays as step 4, and raw 0 to 9 cover steps 1 to 10. Any other value shows the
            // fixed text "unknown" rather than a resource string.
            if (gettedUIntData >= 0 && gettedUIntData < 10)
            {
                UpdateTextBlock(this.txtScheduleCurrentStep, string.Format("{0}: {1}{2}", Res2Str("schedule_current_step"),gettedUIntData + 1, Res2Str("step_2")));
            }
            else
            {
                UpdateTextBlock(this.txtScheduleCurrentStep, "unknown");
            }

            //Data HR1 스케줄 현재 스텝 동작시간
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 226);
            // The step time is in minutes and split with integer division. A raw 135 gives 135 /
            // 60 = 2 hours and 135 % 60 = 15 minutes. A raw 45 gives 0 hours and takes the else
            // branch, so only "45" minutes is shown.
            if ((gettedUIntData / 60) > 0)
            {
                UpdateTextBlock(this.txtScheduleSetTime, string.Format("{0}: {1}{2}{3}{4}", Res2Str("schedule_current_step_set_time"),gettedUIntData / 60, Res2Str("hours"), gettedUIntData % 60, Res2Str("minute")));
            string.Format("{0}{1}", gettedUIntData % 60, Res2Str("minute"));
            }
            else
            {
                UpdateTextBlock(this.txtScheduleSetTime, string.Format("{0}: {1}{2}", Res2Str("schedule_current_step_set_time"),gettedUIntData % 60, Res2Str("minute")));
            }

            //Data HR2 스케줄 현재 스텝 남은 시간
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 227);
            // The remaining time uses the same hours/minutes split. For example, a raw 61 shows 1
            // hour and 1 minute, while a raw 59 shows 59 minutes only.
            if ((gettedUIntData / 60) > 0)
            {
                UpdateTextBlock(this.txtScheduleRemainTime, string.Format("{0}: {1}{2}{3}{4}", Res2Str("schedule_current_step_remain_time"),gettedUIntData / 60   , Res2Str("hours"), gettedUIntData % 60, Res2Str("minute")));
            }
            else
            {
                UpdateTextBlock(this.txtScheduleRemainTime, string.Format("{0}: {1}{2}", Res2Str("schedule_current_step_remain_time"),gettedUIntData % 60, Res2Str("minute")));
            }


            // Monitoring point 1 values are read and scaled by 0.1 only when its flag is set. The
            // scaled numbers are stored for the graph whichever text is shown, and when the flag
            // is false the text blocks keep their previous contents.
            if (this.bMonitoring1Use)
            {
                gettedShortData = CalAddress.mGetConverterAddrToInt16(data, 229);
                ptMonitoringTemp1 = gettedShortData * 0.1;
                gettedUIntData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 361);
                if (gettedUIntData == 0)
                {
                    strResult = "-";
                }
                else
                {
                    strResult = string.Format("{0:F1}℃", ptMonitoringTemp1);
                }
                
                UpdateTextBlock(this.curMonitoringTemp1, strResult);

                gettedShortData = CalAddress.mGetConverterAddrToInt16(data, 230);
                ptMonitoringHumi1 = gettedShortData * 0.1;
                gettedUIntData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 361);
                if (gettedUIntData == 0)
                {
                    strResult = "-";
                }
                else
                {
                    strResult = string.Format("{0:F1}%", ptMonitoringHumi1);
                }
                
                UpdateTextBlock(this.curMonitoringHumi1, strResult);
            }

            // Monitoring point 2 reads temperature from register 231 and humidity from register
            // 232, gated by the register 362 flag.
            if (this.bMonitoring2Use)
            {
                gettedShortData = CalAddress.mGetConverterAddrToInt16(data, 231);
                ptMonitoringTemp2 = gettedShortData * 0.1;
                gettedUIntData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 362);
                if (gettedUIntData == 0)
                {
                    strResult = "-";
                }
                else
                {
                    strResult = string.Format("{0:F1}℃", ptMonitoringTemp2);
                }
                
                UpdateTextBlock(this.curMonitoringTemp2, strResult);

                gettedShortData = CalAddress.mGetConverterAddrToInt16(data, 232);
                ptMonitoringHumi2 = gettedShortData * 0.1;
                gettedUIntData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 362);
                if (gettedUIntData == 0)
                {
                    strResult = "-";
                }
                else
                {
                    strResult = string.Format("{0:F1}%", ptMonitoringHumi2);
                }
                
                UpdateTextBlock(this.curMonitoringHumi2, strResult);
            }

            // Monitoring point 3 reads temperature from register 233 and humidity from register
            // 234, gated by the register 363 flag.
            if (this.bMonitoring3Use)
            {
                gettedShortData = CalAddress.mGetConverterAddrToInt16(data, 233);
                ptMonitoringTemp3 = gettedShortData * 0.1;
                gettedUIntData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 363);
                if (gettedUIntData == 0)
                {
                    strResult = "-";
                }
                else
                {
                    strResult = string.Format("{0:F1}℃", ptMonitoringTemp3);
                }
                
                UpdateTextBlock(this.curMonitoringTemp3, strResult);

                gettedShortData = CalAddress.mGetConverterAddrToInt16(data, 234);
                ptMonitoringHumi3 = gettedShortData * 0.1;
                    gettedUIntData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 363);
                    if (gettedUIntData == 0)
                {
                    strResult = "-";
                }
                else
                {
                    strResult = string.Format("{0:F1}%", ptMonitoringHumi3);
                }
                
                UpdateTextBlock(this.curMonitoringHumi3, strResult);
            }

            // One text block shows at most one countdown. Outage recovery at register 244 takes
            // priority, and stop delay at register 245 is shown only when 244 is zero. When both
            // are zero the block is cleared to an empty string.
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 244);
            if (gettedUIntData > 0)
            {
                UpdateTextBlock(this.txtOutageRecovery, string.Format("{0} : {1}{2}", Res2Str("outage_recovery"), gettedUIntData, Res2Str("sec")));                
            }
            else
            {
                gettedUIntData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 245);
                if (gettedUIntData > 0)
                {
                    UpdateTextBlock(this.txtOutageRecovery, string.Format("{0} : {1}{2}", Res2Str("stop_delay"), gettedUIntData, Res2Str("sec")));
                }
                else
                {
                    UpdateTextBlock(this.txtOutageRecovery, "");
                }
                    
            }
                

            // The register 252 status byte at position plus one is reused by every check down to
            // the dehumidify state. Bit 0x01 drives the power button image and bit 0x02 drives the
            // forced-defrost button image.
            SearchAddress = CalAddress.mGetConverterAddressPos(int.Parse("252"));
            SetImagePowerButton(this.imgPower, data[SearchAddress + 1], 0x01);
            SetImageDefrostButton(this.imgForcedDefrost, data[SearchAddress + 1], 0x02);
            // The defrost bit selects which countdown pair is shown. When set, registers 240 and
            // 241 are shown as minutes and seconds, for example 12 and 30 as "12 minute 30 sec".
            // When clear, registers 242 and 243 are shown as hours and minutes.
            if ((data[SearchAddress+1] & 0x02)>0)
            {
                //장강제정지 시간 남음 시간
                strResult = string.Format("{0} : {1}{2} {3}{4}", Res2Str("remain_time_stop_to_defrost"),CalAddress.mGetConverterAddrToUInt16(data, 240), Res2Str("minute"), CalAddress.mGetConverterAddrToUInt16(data, 241), Res2Str("sec"));
            }
            else
            {
                //장강제정지 시간 남음 시간
                strResult = string.Format("{0} : {1}{2} {3}{4}", Res2Str("remain_time_start_to_defrost"),CalAddress.mGetConverterAddrToUInt16(data, 242), Res2Str("hours"), CalAddress.mGetConverterAddrToUInt16(data, 243), Res2Str("minute"));
            }
            UpdateTextBlock(this.txtDefrostTime, strResult);

            //냉방시
            if ((data[SearchAddress+1] & 0x04)>0)
            {
                SetHVACState(this.bdCooing, true);
            }
            else
            {
                SetHVACState(this.bdCooing, false);
            }
            //난방시
            if ((data[SearchAddress + 1] & 0x08) > 0)
            {
                SetHVACState(this.bdHeating, true);
            }
            else
            {
                SetHVACState(this.bdHeating, false);
            }
            // Bit 0x10 drives the humidify indicator and bit 0x20 the dehumidify indicator. Bits
            // 0x40 and 0x80 of this byte are not read here.
            if ((data[SearchAddress + 1] &0x10) >0)
            {
                SetHVACState(this.bdHumid, true);
            }
            else
            {
                SetHVACState(this.bdHumid, false);
            }

            if ((data[SearchAddress+1] & 0x20)>0)
            {
                SetHVACState(this.bdDehumid, true);
            }
            else
            {
                SetHVACState(this.bdDehumid, false);
            }


            // Register 253 packs sixteen warnings across both bytes. The byte at position plus one
            // is tested first with masks 1 to 128, and the byte at the position itself after that.
            // The decimal masks equal 0x01 to 0x80, so 128 is the top bit.
            SearchAddress = CalAddress.mGetConverterAddressPos(int.Parse("253"));
            SetLEDForWarning(data[SearchAddress+1], 1, this.imgWarnSupplyFan);                      //送風FAN異常
            SetLEDForWarning(data[SearchAddress+1], 2, this.imgWarnReturnFan);                      //環氣FAN異常
            SetLEDForWarning(data[SearchAddress+1], 4, this.imgWarnSTHC250comm);                    //冷却出力 温湿度センサー通信異常
            SetLEDForWarning(data[SearchAddress+1], 8, this.imgWarnNeedWater);                      //加湿出力 温湿度センサー通信異常
            SetLEDForWarning(data[SearchAddress+1], 16, this.imgWarnControlTemp);                   //ON/OFF 제어 온도 異常
            SetLEDForWarning(data[SearchAddress+1], 32, this.imgWarnControlHumi);                   //ON/OFF 제어 습도 異常
            SetLEDForWarning(data[SearchAddress+1], 64, this.imgWarnControlCo2);                    //ON/OFF 제어 CO2농도 異常
            SetLEDForWarning(data[SearchAddress+1], 128, this.imgWarnAI4);                          //AI5교환기 AO4羅靑자 不良(단선, 단락)
            // From here the byte at the position itself is tested, covering the sensor,
            // compressor, lamp, heater and humidifier warnings.
            SetLEDForWarning(data[SearchAddress], 1, this.imgWarnAI5);                              //AI5온습도計 不良{미접속)
            SetLEDForWarning(data[SearchAddress], 2, this.imgWarnSTHC250Sensor);                    //冷却出力 온습 이도계 異常
            SetLEDForWarning(data[SearchAddress], 4, this.imgWarnComp1);                            //압축기 #1운전 不良
            SetLEDForWarning(data[SearchAddress], 8, this.imgWarnComp2);                            //압축기 #2운전 不良
            SetLEDForWarning(data[SearchAddress], 16, this.imgWarnComp3);                           //압축기 #3운전 不良
            SetLEDForWarning(data[SearchAddress], 32, this.imgWarnLamp);                            //Halon 증기와합성 램프 不良 ( 고압, 불밝)
            SetLEDForWarning(data[SearchAddress], 64, this.imgWarnHeating);                         //可熱HEATER#1,2,3,4,5 不良 (단선,과전류)
            SetLEDForWarning(data[SearchAddress], 128, this.imgWarnHumidify);                       //加湿가열 可熱 HEATER 不良


            // Register 254 holds the second warning set. The byte at position plus one covers
            // water, level, temperature and humidity alarms. In the byte at the position itself,
            // bits 1 and 2 are pressure and overcurrent, and bits 4 to 128 are the wiring faults
            // for the three monitoring points.
            SearchAddress = CalAddress.mGetConverterAddressPos(int.Parse("254"));

            SetLEDForWarning(data[SearchAddress + 1], 1, this.imgWarnWaterLeak);                     //누수센서 非正常检知
            SetLEDForWarning(data[SearchAddress + 1], 2, this.imgWarnWaterLevelSensor);              //수위조절 세서 不良
            SetLEDForWarning(data[SearchAddress + 1], 4, this.imgWarnDran);                          //배수팬감지레벨 不良
            SetLEDForWarning(data[SearchAddress + 1], 8, this.imgWarnLowTemper);                    //低温異常검지
            SetLEDForWarning(data[SearchAddress + 1], 16, this.imgWarnHighTemper);                  //高温異常검지
            SetLEDForWarning(data[SearchAddress + 1], 32, this.imgWarnLowHumi);                     //低湿異常검지
            SetLEDForWarning(data[SearchAddress + 1], 64, this.imgWarnHighHumi);                    //高湿異常검지
            SetLEDForWarning(data[SearchAddress + 1], 128, this.imgWarnWaterSupply);                //連續급수 不良
            SetLEDForWarning(data[SearchAddress], 1, this.imgWarnDifferentailPressure);             //差壓스위체 不良
            SetLEDForWarning(data[SearchAddress], 2, this.imgWarnOverCurent);                       //R1,R2,R3,R4 전류過大
            
            SetLEDForWarning(data[SearchAddress], 4, this.imgWarnMonitoring1TempSensor);             //모니터링1 온도센서 결선불량
            SetLEDForWarning(data[SearchAddress], 8, this.imgWarnMonitoring1HumiSensor);             //모니터링1 습도센서 결선불량
            SetLEDForWarning(data[SearchAddress], 16, this.imgWarnMonitoring2TempSensor);           //모니터링2 온도센서 결선불량
            SetLEDForWarning(data[SearchAddress], 32, this.imgWarnMonitoring2HumiSensor);           //모니터링2 습도센서 결선불량
            SetLEDForWarning(data[SearchAddress], 64, this.imgWarnMonitoring3TempSensor);           //모니터링3 온도센서 결선불량
            SetLEDForWarning(data[SearchAddress], 128, this.imgWarnMonitoring3HumiSensor);          //모니터링3 습도센서 결선불량
            


            // Working variables for the setup section. tempInt takes signed reads and tempUint
            // takes unsigned ones.
            showOutput = string.Empty;
            UInt16 tempUint = 0;
            Int16 tempInt = 0;

            //Data 시스템설정-운전설정
            tempInt = CalAddress.mGetConverterAddrToInt16(data, 256);        //전원정지복귀시간
            // For the delay settings at registers 256 to 261, zero means the feature is off and
            // shows "unused". Any other value is shown as whole seconds, so a raw 30 displays as
            // "30" plus the seconds suffix.
            if (tempInt == 0)
            {
                UpdateTextBlock(this.txtSetupPowerReturn, Res2Str("unused"));                
            }
            else
            {
                UpdateTextBlock(this.txtSetupPowerReturn, string.Format("{0}{1}", tempInt, Res2Str("sec")));
            }

            tempInt = CalAddress.mGetConverterAddrToInt16(data, 257);        //강제정지 지연시간
            if (tempInt == 0)
            {
                UpdateTextBlock(this.txtSetupStopDelay, Res2Str("unused"));
            }
            else
            {
                UpdateTextBlock(this.txtSetupStopDelay, string.Format("{0}{1}", tempInt, Res2Str("sec")));
            }

            tempInt = CalAddress.mGetConverterAddrToInt16(data, 258);        //냉각 지연시간
            if (tempInt == 0)
            {
                UpdateTextBlock(this.txtSetupCoolingDelay, Res2Str("unused"));
            }
            else
            {
                UpdateTextBlock(this.txtSetupCoolingDelay, string.Format("{0}{1}", tempInt, Res2Str("sec")));
            }

            tempInt = CalAddress.mGetConverterAddrToInt16(data, 259);        //난방 지연시간
            if (tempInt == 0)
            {
                UpdateTextBlock(this.txtSetupHeatingDelay, Res2Str("unused"));
            }
            else
            {
                UpdateTextBlock(this.txtSetupHeatingDelay, string.Format("{0}{1}", tempInt, Res2Str("sec")));
            }

            tempInt = CalAddress.mGetConverterAddrToInt16(data, 260);        //加湿 지연시간
            if (tempInt == 0)
            {
                UpdateTextBlock(this.txtSetupHumidDelay, Res2Str("unused"));
            }
            else
            {
                UpdateTextBlock(this.txtSetupHumidDelay, string.Format("{0}{1}", tempInt, Res2Str("sec")));
            }
            
            tempInt = CalAddress.mGetConverterAddrToInt16(data, 261);        //펌프다운 시간
            if (tempInt == 0)
            {
                UpdateTextBlock(this.txtSetupPumpDown, Res2Str("unused"));
            }
            else
            {
                UpdateTextBlock(this.txtSetupPumpDown, string.Format("{0}{1}", tempInt, Res2Str("sec")));
            }

            // The temperature alarm limits use -201 as the off value. Every other value is scaled
            // by 0.1, so a raw 350 shows "35.0℃" and a raw -200 still shows "-20.0℃".
            tempInt = CalAddress.mGetConverterAddrToInt16(data, 262);        //온도경보 上限값 
            if (tempInt == -201)
            {
                UpdateTextBlock(this.txtSetupHighTempAlarm, Res2Str("unused"));
            }
            else
            {
                UpdateTextBlock(this.txtSetupHighTempAlarm, string.Format("{0:F1}℃", tempInt * 0.1));
            }

            // The lower temperature alarm uses the same -201 off value as the upper one.
            tempInt = CalAddress.mGetConverterAddrToInt16(data, 263);        //온도경보 下限값 
            if (tempInt == -201)
            {
                UpdateTextBlock(this.txtSetupLowTempAlarm, Res2Str("unused"));
            }
            else
            {
                UpdateTextBlock(this.txtSetupLowTempAlarm, string.Format("{0:F1}℃", tempInt * 0.1));
            }

            tempInt = CalAddress.mGetConverterAddrToInt16(data, 264);        //습도경보 上限값 
            // The humidity alarm limits use -1 as the off value instead. A raw 0 is therefore
            // displayed as "0.0%" rather than "unused".
            if (tempInt == -1)
            {
                UpdateTextBlock(this.txtSetupHighHumidAlarm, Res2Str("unused"));
            }
            else
            {
                UpdateTextBlock(this.txtSetupHighHumidAlarm, string.Format("{0:F1}%", tempInt * 0.1));
            }

            
            tempInt = CalAddress.mGetConverterAddrToInt16(data, 265);        //습도경보 下限값 
            if (tempInt == -1)
            {
                UpdateTextBlock(this.txtSetuplowHumidAlarm, Res2Str("unused"));
            }
            else
            {
                UpdateTextBlock(this.txtSetuplowHumidAlarm, string.Format("{0:F1}%", tempInt * 0.1));
            }


            // For the dehumidify stop temperature, zero means off. Other values are shown in
            // tenths, so a raw 180 displays as "18.0℃".
            tempInt = CalAddress.mGetConverterAddrToInt16(data, 266);        //除湿運転停止温度 값 
            if (tempInt == 0)
            {
                UpdateTextBlock(this.txtSetupDeHumidStopTemp, Res2Str("unused"));
            }
            else
            {
                UpdateTextBlock(this.txtSetupDeHumidStopTemp, string.Format("{0:F1}℃", tempInt * 0.1));
            }

            //시스템설정 - 운전정보
            tempInt = CalAddress.mGetConverterAddrToInt16(data, 267);            //온도설정
            // The operating setpoints and deviations at registers 267 to 272 have no off value and
            // are always shown in tenths. A raw 10 deviation displays as "1.0℃" or "1.0%".
            UpdateTextBlock(this.txtSetupTemper, string.Format("{0:F1}℃", tempInt * 0.1));


            tempInt = CalAddress.mGetConverterAddrToInt16(data, 268);            //습도설정
            UpdateTextBlock(this.txtSetupHumid, string.Format("{0:F1}%", tempInt * 0.1));


            tempInt = CalAddress.mGetConverterAddrToInt16(data, 269);            //온도冷却偏差
            UpdateTextBlock(this.txtSetupCoolingDeviation, string.Format("{0:F1}℃", tempInt*0.1));


            tempInt = CalAddress.mGetConverterAddrToInt16(data, 270);            //온도加熱偏差
            UpdateTextBlock(this.txtSetupHeatingDeviation, string.Format("{0:F1}℃", tempInt * 0.1));


            tempInt = CalAddress.mGetConverterAddrToInt16(data, 271);            //加湿偏差
            UpdateTextBlock(this.txtSetupHumidifyDeviation, string.Format("{0:F1}%", tempInt * 0.1));

            
            tempInt = CalAddress.mGetConverterAddrToInt16(data, 272);            //除湿偏差
            UpdateTextBlock(this.txtSetupDehumidifyDeviation, string.Format("{0:F1}%", tempInt * 0.1));


            // The order of checks matters because 4 and 5 also satisfy >= 1. A raw 5 shows the
            // inverse-proportional label and a raw 4 the direct-proportional label. Any other
            // positive value shows as a step count, so a raw 2 gives "2" plus the step suffix.
            // Zero or negative shows "unused".
            tempInt = CalAddress.mGetConverterAddrToInt16(data, 273);            //냉각제어 設定옵션정보
            if (tempInt == 5)
            {
                UpdateTextBlock(this.txtSetupCoolingStep, Res2Str("inverse_prop"));
            }
            else if (tempInt == 4)
            {
                UpdateTextBlock(this.txtSetupCoolingStep, Res2Str("direct_prop"));                
            }
            else if (tempInt >= 1)
            {
                UpdateTextBlock(this.txtSetupCoolingStep, string.Format("{0}{1}", tempInt, Res2Str("step")));
            }
            else
            {
                UpdateTextBlock(this.txtSetupCoolingStep, Res2Str("unused"));
            }


            //자동교류시   5, 5블로킹제어로 강제 설정
            //수동최초    4, 4블로킹제어로 강제 설정
            tempInt = CalAddress.mGetConverterAddrToInt16(data,274);            //자동빈도 설정옵션
            // Register 274 maps 2 and 1 to the two defrost labels. Every other value, including
            // negatives, shows "unused".
            if (tempInt == 2)
            {
                UpdateTextBlock(this.txtSetupDehumidAlternation, Res2Str("heating_defrost"));
            }
            else if(tempInt == 1)
            {
                UpdateTextBlock(this.txtSetupDehumidAlternation, Res2Str("cooling_defrost"));                
            }
            else
            {
                UpdateTextBlock(this.txtSetupDehumidAlternation, Res2Str("unused"));
            }


            // The heating thresholds sit one higher than the cooling ones: 6 is inverse, 5 is
            // direct, and other positive values such as 3 show as a step count.
            tempInt = CalAddress.mGetConverterAddrToInt16(data, 275);            //난방제어 設定옵션 정보
            if (tempInt == 6)
            {
                UpdateTextBlock(this.txtSetupHeatingStep, Res2Str("inverse_prop"));                                              
            }
            else if (tempInt == 5)
            {
                UpdateTextBlock(this.txtSetupHeatingStep, Res2Str("direct_prop"));
            }
            else if (tempInt >= 1)
            {
                UpdateTextBlock(this.txtSetupHeatingStep, string.Format("{0}{1}", tempInt, Res2Str("step")));
            }
            else
            {
                UpdateTextBlock(this.txtSetupHeatingStep, Res2Str("unused"));
            }

            // Only 1 and 2 are accepted, each shown as its number with the step suffix. Anything
            // else shows the fixed text "unKnown".
            tempInt = CalAddress.mGetConverterAddrToInt16(data,276);            //습제어 設定옵션 정보
            if (tempInt == 1)
            {
                UpdateTextBlock(this.txtSetupHumidStep, string.Format("{0}{1}", tempInt, Res2Str("step")));
            }
            else if (tempInt == 2)
            {
                UpdateTextBlock(this.txtSetupHumidStep, string.Format("{0}{1}", tempInt, Res2Str("step")));
            }
            else
            {
                UpdateTextBlock(this.txtSetupHumidStep, "unKnown");
            }
            

            // Cooling dehumidification counts as used only for exactly 1. Every other value shows
            // "unused".
            tempInt = CalAddress.mGetConverterAddrToInt16(data, 277);            //냉각 제습사용유무 정보
            if (tempInt == 1)
            {
                UpdateTextBlock(this.txtSetupCoolingHumid, Res2Str("used"));
            }
            else
            {
                UpdateTextBlock(this.txtSetupCoolingHumid, Res2Str("unused"));
            }



            //시스템설정-접점설정
            SearchAddress = CalAddress.mGetConverterAddressPos(int.Parse("300"));
            SetContactPoint(data, SearchAddress+1, 0x01, this.txtCPSF);                //Data contact1: StuBit1 : SF FAN 접촉 0x01
            SetContactPoint(data, SearchAddress+1, 0x02, this.txtCPRF);                //Data contact1: StuBit2 : RF FAN 접촉 0x02
            SetContactPoint(data, SearchAddress+1, 0x04, this.txtCPComp1);             //Data contact1: StuBit3 : 압축기1 접촉 0x04
            SetContactPoint(data, SearchAddress+1, 0x08, this.txtCPComp2);             //Data contact1: StuBit4 : 압축기2 접촉 0x08
            SetContactPoint(data, SearchAddress+1, 0x10, this.txtCPComp3);             //Data contact1: StuBit5 : 압축기3 접촉 0x10
            SetContactPoint(data, SearchAddress+1, 0x20, this.txtCPLamp);              //Data contact1: StuBit6 : 램프 접촉 0x20
            SetContactPoint(data, SearchAddress+1, 0x40, this.txtCPHeater);            //Data contact1: StuBit7 : 加熱기 접촉 0x40
            SetContactPoint(data, SearchAddress+1, 0x80, this.txtCPHumi);               //Data contact1: StuBit8 : 加湿기열 출력 접촉 0x80
            SetContactPoint(data, SearchAddress, 0x01, this.txtCPWaterLeak);           //Data contact2: StuBit1 : 수트레이 누수경보 접촉 0x01
            SetContactPoint(data, SearchAddress, 0x02, this.txtCPDP);                  //Data contact2: StuBit2 : 差壓 접촉 0x02
            SetContactPoint(data, SearchAddress, 0x04, this.txtCPHalon);               //Data contact2: StuBit3 : Halon제독 접촉 0x04
            SetContactPoint(data, SearchAddress, 0x08, this.txtCPRemote);              //Data contact2: StuBit4 : 원격ON/OFF 접촉 0x08
            SetContactPoint(data, SearchAddress, 0x10, this.txtCPWaterLevel1);         //Data contact2: StuBit5 : 수위LEVEL1 접촉 0x10
            SetContactPoint(data, SearchAddress, 0x20, this.txtCPWaterLevel2);         //Data contact2: StuBit6 : 수위LEVEL2 접촉 0x20

            // Registers 302 and 303 are read as signed and 304 to 309 as unsigned, with the same
            // rule for each: zero shows "unused" and anything else shows seconds.
            tempInt = CalAddress.mGetConverterAddrToInt16(data,302);            //送風FAN 경보지연	단위 : 初	表3-8 系統기본설정 「무]送風FAN oFF경보지연시간」
            if (tempInt == 0)
            {
                UpdateTextBlock(this.txtSetupSFAlarm, Res2Str("unused"));
            }
            else
            {
                UpdateTextBlock(this.txtSetupSFAlarm, string.Format("{0}{1}", tempInt, Res2Str("sec")));
            }

            tempInt = CalAddress.mGetConverterAddrToInt16(data,303);            //環氣FAN 경보지연	단위 : 初	表3-8 系統기본설정 「환기FAN oFF경보 지연 시간」
            if (tempInt == 0)
            {
                UpdateTextBlock(this.txtSetupRFAlarm, Res2Str("unused"));
            }
            else
            {
                UpdateTextBlock(this.txtSetupRFAlarm, string.Format("{0}{1}", tempInt, Res2Str("sec")));
            }

            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 304);            //압축기#1 경보지연	단위 : 初	表3-8 系統기본설정 「m축기# 1oFF경보 지연 시간」
            if (gettedUIntData == 0)
            {
                UpdateTextBlock(this.txtSetupCompAlarm, Res2Str("unused"));
            }
            else
            {
                UpdateTextBlock(this.txtSetupCompAlarm, string.Format("{0}{1}", gettedUIntData, Res2Str("sec")));
            }

            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data,305);            //압축기#2 경보지연	단위 : 初	表3-8 系統기본설정 「압축기# 2oFF경보 지연 시간」
            if (gettedUIntData == 0)
            {
                UpdateTextBlock(this.txtSetupComp2Alarm, Res2Str("unused"));
            }
            else
            {
                UpdateTextBlock(this.txtSetupComp2Alarm, string.Format("{0}{1}", gettedUIntData, Res2Str("sec")));
            }

            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data,306);            //압축기#3 경보지연	단위 : 初	表3-8 系統기본설정 「압축기#3OFF경보지연 시간」
            if (gettedUIntData == 0)
            {
                UpdateTextBlock(this.txtSetupComp3Alarm, Res2Str("unused"));
            }
            else
            {
                UpdateTextBlock(this.txtSetupComp3Alarm, string.Format("{0}{1}", gettedUIntData, Res2Str("sec")));
            }

            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data,307);            //램프 경보지연	단위 : 初	表3-8 系統기본설정 「램프 oFF경보 지연 시간」
            if (gettedUIntData == 0)
            {
                UpdateTextBlock(this.txtSetupLampAlarm, Res2Str("unused"));
            }
            else
            {
                UpdateTextBlock(this.txtSetupLampAlarm, string.Format("{0}{1}", gettedUIntData, Res2Str("sec")));
            }

            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data,308);            //加熱기	경보 지연	단위 : 初	表3-8 系統기본설정 「加熱기 oFF경보지연 시간」
            if (gettedUIntData == 0)
            {
                UpdateTextBlock(this.txtSetupHeatingAlarm, Res2Str("unused"));
            }
            else
            {
                UpdateTextBlock(this.txtSetupHeatingAlarm, string.Format("{0}{1}", gettedUIntData, Res2Str("sec")));
            }

            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 309);            //加湿가열기 경보 지연	단위 : 初	表3-8 系統기본설정[加湿가열기 oFF경보지연 시간」
            if (gettedUIntData == 0)
            {
                UpdateTextBlock(this.txtSetupHumidAlarm, Res2Str("unused"));
            }
            else
            {
                UpdateTextBlock(this.txtSetupHumidAlarm, string.Format("{0}{1}", gettedUIntData, Res2Str("sec")));
            }

            // Registers 310 to 315 use the high-bit-ignoring read, with the same zero-means-unused
            // rule. Registers 312 and 313 are also the gates for the forced-stop evaluation at the
            // top, so one nonzero delay both shows a time here and enables that check.
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 310);            //수트레이 누수 경보지연	단위 : 初	值和 : 取消경보지연	表3-8 系統기본설정 「누수경보 시 압축기 OFF시간」
            if (gettedUIntData == 0)
            {
                UpdateTextBlock(this.txtSetupLeakAlarm, Res2Str("unused"));
            }
            else
            {
                UpdateTextBlock(this.txtSetupLeakAlarm, string.Format("{0}{1}", gettedUIntData, Res2Str("sec")));
            }

            gettedUIntData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 311);            //差壓 알려투지연	단위 : 初	값和 : 취소경보지연	表3-8 系統기본설정 「差壓경보 시 압축기 OFF시간」
            if (gettedUIntData == 0)
            {
                UpdateTextBlock(this.txtSetupDPAlarm, Res2Str("unused"));
            }
            else
            {
                UpdateTextBlock(this.txtSetupDPAlarm, string.Format("{0}{1}", gettedUIntData, Res2Str("sec")));
            }

            gettedUIntData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 312);            //Halon 경보지연	단위: 初	값和:취소경보지연	表3-8 系統기본설정 「HALON경보시 압축기 oFF시간」
            if (gettedUIntData == 0)
            {
                UpdateTextBlock(this.txtSetupHalonAlarm, Res2Str("unused"));
            }
            else
            {
                UpdateTextBlock(this.txtSetupHalonAlarm, string.Format("{0}{1}", gettedUIntData, Res2Str("sec")));
            }
            
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 313);            //원격ON/OFF 경보지연	단위 : 初	값和 : 취소경보지연	表3-8 系統기본설정 「취소경보시 압축기 OFF시간]
            if (gettedUIntData == 0)
            {
                UpdateTextBlock(this.txtSetupRemoteAlarm, Res2Str("unused"));
            }
            else
            {
                UpdateTextBlock(this.txtSetupRemoteAlarm, string.Format("{0}{1}", gettedUIntData, Res2Str("sec")));
            }

            gettedUIntData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 314);            //수위LEVEL1 경보지연	단위 : 初	값和 : 취소경보지연	表3-8 系統기본설정 「수위레벨1경보 시 압축기 OFF시간」
            if (gettedUIntData == 0)
            {
                UpdateTextBlock(this.txtSetupWaterLevel1Alarm, Res2Str("unused"));
            }
            else
            {
                UpdateTextBlock(this.txtSetupWaterLevel1Alarm, string.Format("{0}{1}", gettedUIntData, Res2Str("sec")));
            }

            gettedUIntData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 315);            //수위LEVEL2 경보지연	단위 : 初	값和 : 취소경보지연	表3-8 系統기본설정 「수위레벨2경보 시 압축기 OFF시간」
            if (gettedUIntData == 0)
            {
                UpdateTextBlock(this.txtSetupWaterLevel2Alarm, Res2Str("unused"));
            }
            else
            {
                UpdateTextBlock(this.txtSetupWaterLevel2Alarm, string.Format("{0}{1}", gettedUIntData, Res2Str("sec")));
            }

            
            // The room temperature correction is signed and in tenths, so a raw -15 shows "-1.5℃".
            tempInt = CalAddress.mGetConverterAddrToInt16(data, 320);            //온도보정	단위 : 度	출력-止단위 : °c	表3-8 系統기본설정 「실내온도 보정치」
            UpdateTextBlock(this.txtSetupTempCorrection, string.Format("{0:F1}℃", tempInt * 0.1));


            // The humidity correction is signed and in tenths, so a raw 20 shows "2.0%".
            tempInt = CalAddress.mGetConverterAddrToInt16(data, 321);            //습도보정 단위 : °c	출력-止 단위 : °c	表3-8 系統기본설정[실내습 보정치]
            UpdateTextBlock(this.txtSetupHumidCorrection, string.Format("{0:F1}%", tempInt * 0.1));


            //전체부하시간
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 322);
            UpdateTextBlock(this.txtComp1AccumTime, string.Format("{0}{1}", gettedUIntData, Res2Str("hours")));

            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 323);
            UpdateTextBlock(this.txtComp2AccumTime, string.Format("{0}{1}", gettedUIntData, Res2Str("hours")));

            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 324);
            UpdateTextBlock(this.txtComp3AccumTime, string.Format("{0}{1}", gettedUIntData, Res2Str("hours")));

            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 326);
            UpdateTextBlock(this.txtHeating1AccumTime, string.Format("{0}{1}", gettedUIntData, Res2Str("hours")));

            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 327);
            UpdateTextBlock(this.txtHeating2AccumTime, string.Format("{0}{1}", gettedUIntData, Res2Str("hours")));

            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 328);
            UpdateTextBlock(this.txtHeating3AccumTime, string.Format("{0}{1}", gettedUIntData, Res2Str("hours")));

            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 329);
            UpdateTextBlock(this.txtHeating4AccumTime, string.Format("{0}{1}", gettedUIntData, Res2Str("hours")));

            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 330);
            UpdateTextBlock(this.txtCO2FanAccumTime, string.Format("{0}{1}", gettedUIntData, Res2Str("hours")));

            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 331);
            UpdateTextBlock(this.txtHumi1AccumTime, string.Format("{0}{1}", gettedUIntData, Res2Str("hours")));

            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 332);
            UpdateTextBlock(this.txtHumi2AccumTime, string.Format("{0}{1}", gettedUIntData, Res2Str("hours")));


            //시스템설정-기본설정-기타정보
            //Data AO1	RT8AO출력확인 옵션 정보
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 333);
            // The function of analog output 1 is an index from 0 to 13 mapped to labels. Index 11
            // is the literal "CO₂REC" rather than a resource, and anything above 13 shows "-". The
            // same table is repeated for outputs 2 to 4, so a new option has to be added in all
            // four chains.
            if (gettedUIntData == 0)
            {
                UpdateTextBlock(this.txtSetupAO1Output, Res2Str("cooling"));                
            }
            else if (gettedUIntData == 1)
            {
                UpdateTextBlock(this.txtSetupAO1Output, Res2Str("heating"));                
            }
            else if (gettedUIntData == 2)
            {
                UpdateTextBlock(this.txtSetupAO1Output, Res2Str("humidify"));                
            }
            else if (gettedUIntData == 3)
            {
                UpdateTextBlock(this.txtSetupAO1Output, Res2Str("temper"));                
            }
            else if (gettedUIntData == 4)
            {
                UpdateTextBlock(this.txtSetupAO1Output, Res2Str("humi"));                
            }
            else if (gettedUIntData == 5)
            {
                UpdateTextBlock(this.txtSetupAO1Output, Res2Str("oa_damper"));             
            }
            else if (gettedUIntData == 6)
            {
                UpdateTextBlock(this.txtSetupAO1Output, Res2Str("ea_damper"));                
            }
            else if (gettedUIntData == 7)
            {
                UpdateTextBlock(this.txtSetupAO1Output, Res2Str("ra_damper"));                
            }
            else if (gettedUIntData == 8)
            {
                UpdateTextBlock(this.txtSetupAO1Output, Res2Str("sa_damper"));                
            }
            else if (gettedUIntData == 9)
            {
                UpdateTextBlock(this.txtSetupAO1Output, Res2Str("co2_direct_prop"));
            }
            else if (gettedUIntData == 10)
            {
                UpdateTextBlock(this.txtSetupAO1Output, Res2Str("co2_inverse_prop"));                
            }
            else if (gettedUIntData == 11)
            {
                UpdateTextBlock(this.txtSetupAO1Output, "CO₂REC");                
            }
            else if (gettedUIntData == 12)
            {
                UpdateTextBlock(this.txtSetupAO1Output, Res2Str("co2_damper"));                
            }
            else if (gettedUIntData == 13)
            {
                UpdateTextBlock(this.txtSetupAO1Output, Res2Str("fan_rate"));                
            }
            else
            {
                UpdateTextBlock(this.txtSetupAO1Output, "-");
            }

            //Data AO2 RT8AO출력확인 옵션 정보
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 334);
            // Register 334 maps through the same 0-to-13 table, with the result going to output 2.
            if (gettedUIntData == 0)
            {
                UpdateTextBlock(this.txtSetupAO2Output, Res2Str("cooling"));                
            }
            else if (gettedUIntData == 1)
            {
                UpdateTextBlock(this.txtSetupAO2Output, Res2Str("heating"));                
            }
            else if (gettedUIntData == 2)
            {
                UpdateTextBlock(this.txtSetupAO2Output, Res2Str("humidify"));                
            }
            else if (gettedUIntData == 3)
            {
                UpdateTextBlock(this.txtSetupAO2Output, Res2Str("temper"));                
            }
            else if (gettedUIntData == 4)
            {
                UpdateTextBlock(this.txtSetupAO2Output, Res2Str("humi"));                
            }
            else if (gettedUIntData == 5)
            {
                UpdateTextBlock(this.txtSetupAO2Output, Res2Str("oa_damper"));                
            }
            else if (gettedUIntData == 6)
            {
                UpdateTextBlock(this.txtSetupAO2Output, Res2Str("ea_damper"));                
            }
            else if (gettedUIntData == 7)
            {
                UpdateTextBlock(this.txtSetupAO2Output, Res2Str("ra_damper"));                
            }
            else if (gettedUIntData == 8)
            {
                UpdateTextBlock(this.txtSetupAO2Output, Res2Str("sa_damper"));                
            }
            else if (gettedUIntData == 9)
            {
                UpdateTextBlock(this.txtSetupAO2Output, Res2Str("co2_direct_prop"));                
            }
            else if (gettedUIntData == 10)
            {
                UpdateTextBlock(this.txtSetupAO2Output, Res2Str("co2_inverse_prop"));                
            }
            else if (gettedUIntData == 11)
            {
                UpdateTextBlock(this.txtSetupAO2Output, "CO₂REC");                
            }
            else if (gettedUIntData == 12)
            {
                UpdateTextBlock(this.txtSetupAO2Output, Res2Str("co2_damper"));                
            }
            else if (gettedUIntData == 13)
            {
                UpdateTextBlock(this.txtSetupAO2Output, Res2Str("fan_rate"));                
            }
            else
            {
                UpdateTextBlock(this.txtSetupAO2Output, "-");
            }

            //Data AO3 RT8AO출력확인 옵션 정보
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 335);
            // Register 335 maps through the same 0-to-13 table, with the result going to output 3.
            if (gettedUIntData == 0)
            {
                UpdateTextBlock(this.txtSetupAO3Output, Res2Str("cooling"));                
            }
            else if (gettedUIntData == 1)
            {
                UpdateTextBlock(this.txtSetupAO3Output, Res2Str("heating"));                
            }
            else if (gettedUIntData == 2)
            {
                UpdateTextBlock(this.txtSetupAO3Output, Res2Str("humidify"));                
            }
            else if (gettedUIntData == 3)
            {
                UpdateTextBlock(this.txtSetupAO3Output, Res2Str("temper"));                
            }
            else if (gettedUIntData == 4)
            {
                UpdateTextBlock(this.txtSetupAO3Output, Res2Str("humi"));                
            }
            else if (gettedUIntData == 5)
            {
                UpdateTextBlock(this.txtSetupAO3Output, Res2Str("oa_damper"));                 
            }
            else if (gettedUIntData == 6)
            {
                UpdateTextBlock(this.txtSetupAO3Output, Res2Str("ea_damper"));             
            }
            else if (gettedUIntData == 7)
            {
                UpdateTextBlock(this.txtSetupAO3Output, Res2Str("ra_damper"));                
            }
            else if (gettedUIntData == 8)
            {
                UpdateTextBlock(this.txtSetupAO3Output, Res2Str("sa_damper"));                
            }
            else if (gettedUIntData == 9)
            {
                UpdateTextBlock(this.txtSetupAO3Output, Res2Str("co2_direct_prop"));                
            }
            else if (gettedUIntData == 10)
            {
                UpdateTextBlock(this.txtSetupAO3Output, Res2Str("co2_inverse_prop"));                
            }
            else if (gettedUIntData == 11)
            {
                UpdateTextBlock(this.txtSetupAO3Output, "CO₂REC");                
            }
            else if (gettedUIntData == 12)
            {
                UpdateTextBlock(this.txtSetupAO3Output, Res2Str("co2_damper"));                
            }
            else if (gettedUIntData == 13)
            {
                UpdateTextBlock(this.txtSetupAO3Output, Res2Str("fan_rate"));                
            }
            else
            {
                UpdateTextBlock(this.txtSetupAO3Output, "-");
            }

            //Data AO4 RT8AO출력확인 옵션 정보
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 336);
            // Register 336 maps through the same 0-to-13 table, with the result going to output 4.
            if (gettedUIntData == 0)
            {
                UpdateTextBlock(this.txtSetupAO4Output, Res2Str("cooling"));                
            }
            else if (gettedUIntData == 1)
            {
                UpdateTextBlock(this.txtSetupAO4Output, Res2Str("heating"));                
            }
            else if (gettedUIntData == 2)
            {
                UpdateTextBlock(this.txtSetupAO4Output, Res2Str("humidify"));                
            }
            else if (gettedUIntData == 3)
            {
                UpdateTextBlock(this.txtSetupAO4Output, Res2Str("temper"));                
            }
            else if (gettedUIntData == 4)
            {
                UpdateTextBlock(this.txtSetupAO4Output, Res2Str("humi"));                
            }
            else if (gettedUIntData == 5)
            {
                UpdateTextBlock(this.txtSetupAO4Output, Res2Str("oa_damper"));                
            }
            else if (gettedUIntData == 6)
            {
                UpdateTextBlock(this.txtSetupAO4Output, Res2Str("ea_damper"));                
            }
            else if (gettedUIntData == 7)
            {
                UpdateTextBlock(this.txtSetupAO4Output, Res2Str("ra_damper"));                
            }
            else if (gettedUIntData == 8)
            {
                UpdateTextBlock(this.txtSetupAO4Output, Res2Str("sa_damper"));                
            }
            else if (gettedUIntData == 9)
            {
                UpdateTextBlock(this.txtSetupAO4Output, Res2Str("co2_direct_prop"));                
            }
            else if (gettedUIntData == 10)
            {
                UpdateTextBlock(this.txtSetupAO4Output, Res2Str("co2_inverse_prop"));                
            }
            else if (gettedUIntData == 11)
            {
                UpdateTextBlock(this.txtSetupAO4Output, "CO₂REC");               
            }
            else if (gettedUIntData == 12)
            {
                UpdateTextBlock(this.txtSetupAO4Output, Res2Str("co2_damper"));                
            }
            else if (gettedUIntData == 13)
            {
                UpdateTextBlock(this.txtSetupAO4Output, Res2Str("fan_rate"));                
            }
            else
            {
                UpdateTextBlock(this.txtSetupAO4Output, "-");
            }

            //Data AO1 D/C 대응 제어출력 補正
            tempInt = CalAddress.mGetConverterAddrToInt16(data, 337);
            // The output corrections are signed whole percents with no scaling, so a raw -5 shows
            // "-5%".
            UpdateTextBlock(this.txtSetupAO1Correction, string.Format("{0}%", tempInt));

            //Data AO2 D/C 대응 제어출력 補正
            tempInt = CalAddress.mGetConverterAddrToInt16(data, 338);
            UpdateTextBlock(this.txtSetupAO2Correction, string.Format("{0}%", tempInt));


            //Data AO3 D/C 대응 제어출력 補正
            tempInt = CalAddress.mGetConverterAddrToInt16(data, 339);
            UpdateTextBlock(this.txtSetupAO3Correction, string.Format("{0}%", tempInt));

            //Data AO4 D/C 대응 제어출력 補正
            tempInt = CalAddress.mGetConverterAddrToInt16(data, 340);
            UpdateTextBlock(this.txtSetupAO4Correction, string.Format("{0}%", tempInt));

            //Data AI1 값記錄온도 下限
            tempInt = CalAddress.mGetConverterAddrToInt16(data, 341);
            // The recording limits for temperature and humidity are signed tenths. For example, a
            // raw 400 upper limit shows "40.0℃".
            UpdateTextBlock(this.txtSetupRecordTempLowerLimit, string.Format("{0:F1}℃", tempInt * 0.1));
            
            //Data AI1 값記錄온도 上限
            tempInt = CalAddress.mGetConverterAddrToInt16(data, 342);
            UpdateTextBlock(this.txtSetupRecordTempUpperLimit, string.Format("{0:F1}℃", tempInt * 0.1));

            //Data AI2 값記錄습도 下限
            tempInt = CalAddress.mGetConverterAddrToInt16(data, 343);
            UpdateTextBlock(this.txtSetupRecordHumidLowerLimit, string.Format("{0:F1}%", tempInt * 0.1));

            //Data AI2 값記錄습도 上限
            tempInt = CalAddress.mGetConverterAddrToInt16(data, 344);
            UpdateTextBlock(this.txtSetupRecordHumidUpperLimit, string.Format("{0:F1}%", tempInt * 0.1));

            //DO18	정지감지출력정보   필요없음 
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 345);
            // Register 345 picks the label for two text blocks at once: 0 gives the "wl" resource
            // and 1 the "dehumi" resource.
            if (gettedUIntData == 0)
            {
                strResult = Res2Str("wl");                
            }
            else if (gettedUIntData == 1)
            {
                strResult = Res2Str("dehumi");                
            }
            // The same label is written to both txtVariable and the DO18 setup field so that the
            // two stay identical.
            UpdateTextBlock(this.txtVariable, strResult);
            UpdateTextBlock(this.txtSetupDO18Output, strResult);
            
            //Data HOST 冷却切替指示 自動교류시 5, 手動時 4
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 347);
            // The switching mode for cooling (347), heating (348) and humidifying (349) uses one
            // mapping: 0 is sequential switching, 1 is integral shift, and anything else shows
            // "-".
            if (gettedUIntData == 0)
            {
                UpdateTextBlock(this.txtSetupCoolingAlternation, Res2Str("sequencial_switching"));                
            }
            else if(gettedUIntData == 1)
            {
                UpdateTextBlock(this.txtSetupCoolingAlternation, Res2Str("integral_shift"));                
            }
            else
            {
                UpdateTextBlock(this.txtSetupCoolingAlternation, "-");
            }
            


            //Data HOST 加熱切替指示 自動교류시 6, 手動時 5
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 348);
            if (gettedUIntData == 0)
            {
                UpdateTextBlock(this.txtSetupHeatingAlternation, Res2Str("sequencial_switching"));                
            }
            else if(gettedUIntData==1)
            {
                UpdateTextBlock(this.txtSetupHeatingAlternation, Res2Str("integral_shift"));                
            }
            else
            {
                UpdateTextBlock(this.txtSetupHeatingAlternation, "-");
            }


            //Data HOST 加濕切替指示 自動교류시 2, 手動時 1
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 349);
            if (gettedUIntData == 0)
            {
                UpdateTextBlock(this.txtSetupHumidAlternation, Res2Str("sequencial_switching"));                
            }
            else if (gettedUIntData == 1)
            {
                UpdateTextBlock(this.txtSetupHumidAlternation, Res2Str("integral_shift"));                
            }
            else
            {
                UpdateTextBlock(this.txtSetupHumidAlternation, "-");
            }

            //Data OA Damper개도율
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 353);
            // The damper openings at registers 353 to 356 are shown as raw percents with the high
            // bit ignored.
            UpdateTextBlock(this.txtSetupOADamper, string.Format("{0}%", gettedUIntData));

            //Data RA Damper개도율
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 354);
            UpdateTextBlock(this.txtSetupRADamper, string.Format("{0}%", gettedUIntData));

            //Data EA Damper개도율 
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 355);
            UpdateTextBlock(this.txtSetupEADamper, string.Format("{0}%", gettedUIntData));

            //Data SA Damper개도율
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 356);
            UpdateTextBlock(this.txtSetupSADamper, string.Format("{0}%", gettedUIntData));



            
            // Register 357 sets the input type: 1 is NTC and 2 is communication. Any other value
            // marks it unused and also writes "-" over the reading placed in txtAI1 earlier, which
            // is why this check must stay after that earlier write.
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 357);
            if (gettedUIntData == 1)
            {
                UpdateTextBlock(this.txtSetupAI1, "NTC");
            }
            else if (gettedUIntData == 2)
            {
                UpdateTextBlock(this.txtSetupAI1, Res2Str("comm"));
            }
            else
            {
                UpdateTextBlock(this.txtSetupAI1, Res2Str("unused"));
                UpdateTextBlock(this.txtAI1, "-");
            }
            



            // Register 358 does the same for txtAI2, with 1 mapped to the proportional label.
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 358);
            if (gettedUIntData == 1)
            {
                UpdateTextBlock(this.txtSetupAI2, Res2Str("proportion"));                
            }
            else if (gettedUIntData == 2)
            {
                UpdateTextBlock(this.txtSetupAI2, Res2Str("comm"));                
            }
            else
            {
                UpdateTextBlock(this.txtSetupAI2,Res2Str("unused"));
                UpdateTextBlock(this.txtAI2, "-");
            }
            

            // Register 359 does the same for txtAI3, which earlier showed the CO2 transmitter
            // value.
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 359);
            if (gettedUIntData == 1)
            {
                UpdateTextBlock(this.txtSetupAI3, Res2Str("proportion"));               
            }
            else if (gettedUIntData == 2)
            {
                UpdateTextBlock(this.txtSetupAI3, Res2Str("comm"));                
            }
            else
            {
                UpdateTextBlock(this.txtSetupAI3,Res2Str("unused"));
                UpdateTextBlock(this.txtAI3, "-");
            }



            //모니터링1 온도보정
            tempInt = CalAddress.mGetConverterAddrToInt16(data, 364);
            // The corrections for the three monitoring points at registers 364 to 369 are signed
            // tenths. A raw -8 shows "-0.8℃" or "-0.8%".
            UpdateTextBlock(this.txtSetupMonitoring1TempCor, string.Format("{0:F1}℃", tempInt * 0.1));
            

            //모니터링1 습도보정
            tempInt = CalAddress.mGetConverterAddrToInt16(data, 365);
            UpdateTextBlock(this.txtSetupMonitoring1HumidCor, string.Format("{0:F1}%", tempInt * 0.1));
            

            //모니터링2 온도보정
            tempInt = CalAddress.mGetConverterAddrToInt16(data, 366);
            UpdateTextBlock(this.txtSetupMonitoring2TempCor, string.Format("{0:F1}℃", tempInt * 0.1));


            //모니터링2 습도보정
            tempInt = CalAddress.mGetConverterAddrToInt16(data, 367);
            UpdateTextBlock(this.txtSetupMonitoring2HumidCor, string.Format("{0:F1}%", tempInt * 0.1));


            //모니터링3 온도보정
            tempInt = CalAddress.mGetConverterAddrToInt16(data, 368);
            UpdateTextBlock(this.txtSetupMonitoring3TempCor, string.Format("{0:F1}℃", tempInt * 0.1));


            //모니터링3 습도보정
            tempInt = CalAddress.mGetConverterAddrToInt16(data, 369);
            UpdateTextBlock(this.txtSetupMonitoring3HumidCor, string.Format("{0:F1}%", tempInt * 0.1));

            
            // The CO2 settings at registers 373 and 374 are unsigned whole ppm values shown
            // without scaling.
            tempUint = CalAddress.mGetConverterAddrToUInt16(data, 373);             //Data HR11: CO₂关制湿度       설정ppm
            UpdateTextBlock(this.txtSetupCO2, string.Format("{0}ppm", tempUint));
            

            tempUint = CalAddress.mGetConverterAddrToUInt16(data, 374);             //Data HR12: CO₂濃度偏差   설정ppm
            UpdateTextBlock(this.txtSetupCO2Deviation, string.Format("{0}ppm", tempUint));


            // The CO2 correction is read as signed, so a raw -50 shows "-50ppm".
            tempInt = CalAddress.mGetConverterAddrToInt16(data, 375);                    //Data HR13: CO₂濃度補正   설정ppm
            UpdateTextBlock(this.txtSetupCO2Correction, string.Format("{0}ppm", tempInt));


            //Data HR18 값記錄 CO₂濃度   下限
            tempUint = CalAddress.mGetConverterAddrToUInt16(data, 380);
            UpdateTextBlock(this.txtAIRangeSetupCO2LowerLimit, string.Format("{0}ppm", tempUint));


            //Data HR19 値記錄 CO₂濃度   上限
            tempUint = CalAddress.mGetConverterAddrToUInt16(data, 381);
            UpdateTextBlock(this.txtAIRangeSetupCO2UpperLimit, string.Format("{0}ppm", tempUint));


            //Data HR20 제상감지 온도 보정
            tempInt = CalAddress.mGetConverterAddrToInt16(data, 379);                   
            // The defrost sensor correction at register 379 is signed and multiplied by 0.1 before
            // display.
            UpdateTextBlock(this.txtSetupDefrostTemperCorrection, string.Format("{0}℃", tempInt * 0.1));

            //Data HR65 DF Mode
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 298);
            if (gettedUIntData == 0)
            {
                UpdateTextBlock(this.txtDefrostSetupCycle, Res2Str("unused"));                
            }
            else
            {
                UpdateTextBlock(this.txtDefrostSetupCycle, string.Format("{0}{1}", gettedUIntData, Res2Str("hours")));
            }
            
            //Data HR66 DF 인터벌 설정
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 299);
            UpdateTextBlock(this.txtDefrostSetupTime, string.Format("{0}{1}", gettedUIntData, Res2Str("minute")));
            


            //Data HR13 送風FAN 운전 옵션정보
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 278);
            if (gettedUIntData == 0)
            {
                UpdateTextBlock(this.txtSetupAirBlowOPMode, Res2Str("manual"));                
            }
            else
            {
                UpdateTextBlock(this.txtSetupAirBlowOPMode,Res2Str("auto"));
            }
            

            //Data HR14 DF방식 선택 옵션 정보
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 279);
            // The defrost method maps 0 to fan, 1 to heater and 2 to both. Other values show the
            // literal "unknown".
            if (gettedUIntData == 0)
            {
                strResult = Res2Str("fan");                
            }
            else if (gettedUIntData == 1)
            {
                strResult = Res2Str("heater");
            }
            else if (gettedUIntData == 2)
            {
                strResult = Res2Str("fan_heater");
            }            
            else
            {
                strResult = "unknown";
            }
            UpdateTextBlock(this.txtDefrostSetupMode, strResult);
            

            //Data HR15 DF 送風FAN 지연시간
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 280);                
            if (gettedUIntData == 0)
            {
                UpdateTextBlock(this.txtDefrostSetupAirBlowDelay, Res2Str("unused"));                
            }
            else {
                UpdateTextBlock(this.txtDefrostSetupAirBlowDelay, string.Format("{0}{1}", gettedUIntData, Res2Str("sec")));
            }
            
            

            //Data HR16 送風FAN 비례출력 운전방식[送風FAN 可変 운전방식]
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 282);
            // The fan proportional mode maps 0, 1 and 2 to the cooling, heating and
            // constant-temperature labels, and anything else to "-".
            if (gettedUIntData == 0)
            {
                UpdateTextBlock(this.txtFanPropSetupMode, Res2Str("cooling_mode"));                
            }
            else if (gettedUIntData == 1)
            {
                UpdateTextBlock(this.txtFanPropSetupMode, Res2Str("heating_mode"));                
            }
            else if (gettedUIntData == 2)
            {
                UpdateTextBlock(this.txtFanPropSetupMode, Res2Str("constant_temp_mode"));                
            }
            else
            {
                UpdateTextBlock(this.txtFanPropSetupMode,"-");
            }
            

            //Data HR17 送風FAN 비례출력 최소운전
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 283);
            // The minimum and maximum fan output at registers 283 and 284 are shown as raw
            // percents with the high bit ignored.
            UpdateTextBlock(this.txtFanPropSetupRunMin, string.Format("{0}%", gettedUIntData));


            //Data HR18 送風FAN 비례출력 최대운전
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 284);
            UpdateTextBlock(this.txtFanPropSetupRunMax, string.Format("{0}%", gettedUIntData));
            

            //Data HR19 DF 제어조건 운전방식
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 285);
            // The defrost trigger maps 1 to cycle, 2 to compressor run time and 3 to temperature.
            // Zero shows "unused", and other values show "unknown".
            if (gettedUIntData == 0)
            {
                //0으로 설정이 허용되지 않음
                strResult = Res2Str("unused");                
            }
            else if (gettedUIntData == 1)
            {
                strResult = Res2Str("cycle");                
            }
            else if (gettedUIntData == 2)
            {
                strResult = Res2Str("comp_run_time");
            }
            else if (gettedUIntData == 3)
            {
                strResult = Res2Str("temper");
            }
            else
            {
                strResult = "unknown";
            }
            UpdateTextBlock(this.txtDefrostSetupOperation, strResult);
            

            //Data HR20 DF 종료후 압축기운전 지연시간
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 286);
            // The compressor delay after defrost (286) is shown in seconds, while the defrost
            // alarm delay (287) below it is shown in minutes. Both show "unused" for zero.
            if (gettedUIntData == 0)
            {
                UpdateTextBlock(this.txtDefrostSetupCoolingDelay, Res2Str("unused"));                
            }
            else
            {
                UpdateTextBlock(this.txtDefrostSetupCoolingDelay, string.Format("{0}{1}", gettedUIntData, Res2Str("sec")));
            }
            

            //Data HR21 DF 경보지연
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 287);
            if (gettedUIntData == 0)
            {
                UpdateTextBlock(this.txtDefrostSetupAlarmDelay, Res2Str("unused"));                
            }
            else
            {
                UpdateTextBlock(this.txtDefrostSetupAlarmDelay, string.Format("{0}{1}", gettedUIntData, Res2Str("minute")));
            }
            



            //Data HR22 Lamp제어 옵션    주기조명 을 사용[使用しない(初期値):0, 使用する   1]
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 288);
            // The lamp control option shows used for 1, unused for 0 and "-" for anything else.
            if (gettedUIntData == 0)
            {
                UpdateTextBlock(this.txtLampControl, Res2Str("unused"));
            }
            else if (gettedUIntData == 1)
            {
                UpdateTextBlock(this.txtLampControl, Res2Str("used"));
            }
            else
            {
                UpdateTextBlock(this.txtLampControl, "-");
            }            



            //제상 종료온도
            tempInt = CalAddress.mGetConverterAddrToInt16(data, 291);
            // This is the same register 291 value shown earlier as the defrost setpoint, displayed
            // here in the defrost setup panel.
            UpdateTextBlock(this.txtDefrostSetupDefrostStart, string.Format("{0:F1}℃", tempInt * 0.1));

            //Data HR74 CO2 비례출력 최소개도율
            gettedUIntData = CalAddress.mGetConverterAddrToLowByte(data, 292);
            // Registers 292 to 297 are read with the low-byte helper, so only that byte's value is
            // shown. The CO2 minimum and maximum openings display as percents.
            UpdateTextBlock(this.txtSetupCO2PropMin, string.Format("{0}%", gettedUIntData));


            //Data HR75 CO2 비례출력 최대개도율
            gettedUIntData = CalAddress.mGetConverterAddrToLowByte(data, 293);
            UpdateTextBlock(this.txtSetupCO2PropMax, string.Format("{0}%", gettedUIntData));

            // The graph receives the readings gathered above. Any sensor whose block was skipped,
            // such as monitoring 2 when it is disabled, is passed as 0. The defrost temperature is
            // likewise 0 unless bUseDefrost is set.
            UpdateRealtimeGraph(ptTemperature, ptHumid, ptCO2Value,
                ptMonitoringTemp1, ptMonitoringHumi1, ptMonitoringTemp2, ptMonitoringHumi2, ptMonitoringTemp3, ptMonitoringHumi3, ptDefrostTempr);
            
            //Data HR76 加濕器 종류
            gettedUIntData = CalAddress.mGetConverterAddrToLowByte(data, 294);
            // The humidifier type maps 0 to 4 to unused, electrode, heat type, direct proportional
            // and inverse proportional.
            if (gettedUIntData == 0)
            {
                strResult = Res2Str("unused");
            }
            else if (gettedUIntData == 1)
            {
                strResult = Res2Str("electrode");
            }
            else if (gettedUIntData == 2)
            {
                strResult = Res2Str("heat_type");
            }
            else if (gettedUIntData == 3)
            {
                strResult = Res2Str("direct_prop");
            }
            else if (gettedUIntData == 4)
            {
                strResult = Res2Str("inverse_prop");
            }
            UpdateTextBlock(this.txtSetupHumidifierType, strResult);

            //Data HR77 電極봉加湿器 급전전압 種類
            gettedUIntData = CalAddress.mGetConverterAddrToLowByte(data, 295);
            // The electrode supply voltage is a table index: 0 is 220V, 1 is 380V, 2 is 440V, 3 is
            // 460V and 4 is 480V.
            if (gettedUIntData == 0)
            {
                strResult = "220V";                
            }
            else if (gettedUIntData == 1)
            {
                strResult = "380V";
            }
            else if (gettedUIntData == 2)
            {
                strResult = "440V";
            }
            else if (gettedUIntData == 3)
            {
                strResult = "460V";
            }
            else if (gettedUIntData == 4)
            {
                strResult = "480V";
            }
            UpdateTextBlock(this.txtSetupElectrodeVolt, strResult);
            

            //Data HR78 電極봉加湿器 용량규격
            gettedUIntData = CalAddress.mGetConverterAddrToLowByte(data, 296);
            // The electrode capacity is shown as the low byte in kg, and the drain count as the
            // low byte with the count suffix.
            UpdateTextBlock(this.txtSetupElectrodeCapacity, string.Format("{0}kg", gettedUIntData));
            


            //Data HR79 電極봉加湿器 排水횟수
            gettedUIntData = CalAddress.mGetConverterAddrToLowByte(data, 297);
            UpdateTextBlock(this.txtSetupElectrodeDranCount, string.Format("{0}{1}", gettedUIntData, Res2Str("count")));
            

            //LAMP 상시점등용 용도
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 289);
            // The lamp cycle (289) and on time (290) are raw unsigned seconds.
            UpdateTextBlock(this.txtLampCycle, string.Format("{0}{1}", gettedUIntData, Res2Str("sec")));

            //LAMP 점등시간
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 290);
            UpdateTextBlock(this.txtLampOn, string.Format("{0}{1}", gettedUIntData, Res2Str("sec")));


            //Data HR27: 압축기 재기동지연
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 316);
            // The compressor restart delay shows "unused" for zero and seconds otherwise.
            if (gettedUIntData == 0)
            {
                UpdateTextBlock(this.txtSetupCompRestartDelay, Res2Str("unused"));
            }
            else
            {
                UpdateTextBlock(this.txtSetupCompRestartDelay, string.Format("{0}{1}", gettedUIntData, Res2Str("sec")));
            }
            


            //Data HR28 加湿제어 설정
            gettedUIntData = CalAddress.mGetConverterAddrToLowByte(data, 317);
            // The humidify output type maps a low byte of 0 to continuous and 1 to cycle.
            if (gettedUIntData == 0)
            {
                strResult = Res2Str("continuity");                
            }
            else if (gettedUIntData == 1)
            {
                strResult = Res2Str("cycle");
            }
            UpdateTextBlock(this.txtSetupHumidOutputType, strResult);

            //Data HR29 加湿 출력시간
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 318);
            // The humidify output time (318) and interval (319) are raw unsigned seconds.
            UpdateTextBlock(this.txtSetupHumidOutputTime, string.Format("{0}{1}", gettedUIntData, Res2Str("sec")));

            //Data HR30 加湿 인터벌 설정
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 319);
            UpdateTextBlock(this.txtSetupHumidOutputCycle, string.Format("{0}{1}", gettedUIntData, Res2Str("sec")));

            //Data HR62 스케줄 사용 없음(0)/ 있음(1)
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 370);
            // Register 370 also drives bSchedudleEnable: 0 clears it and 1 sets it. Any other
            // value leaves the flag as an earlier update set it.
            if (gettedUIntData == 0)
            {
                strResult = Res2Str("unused");
                this.bSchedudleEnable = false;
            }                
            else if (gettedUIntData == 1)
            {
                strResult = Res2Str("used");
                this.bSchedudleEnable = true;
            }
            UpdateTextBlock(this.txtScheduleUse, strResult);

            //Data HR63 스케줄 스텝수
            gettedUIntData = CalAddress.mGetConverterAddrToUInt16(data, 371);
            // Unlike the zero-based current step, the step count is one-based. 1 to 10 display as
            // a count, and 0 or anything above 10 shows "unknown".
            if (gettedUIntData>0 && gettedUIntData <= 10)
            {
                strResult = string.Format("{0}{1}", gettedUIntData, Res2Str("step_2"));
                
            }
            else
            {
                strResult = "unknown";
            }
            UpdateTextBlock(this.txtScheduleStep, strResult);

            // The schedule refresh runs last, after bSchedudleEnable and the step count have been
            // updated in this pass.
            RefreshSchedule();
        }
    }
}
