/*
 * Turns one device data frame into the text, LED images and state indicators of this detail view,
 * then passes the current sensor readings to the real-time graph. UpdateUI first reads the
 * sensor-use settings at addresses 360 to 363 into the members bUseDefrost, bUseOA, bUseEA and
 * bUseMA. Later blocks read those members to decide which readings to show, so that order must
 * stay. Each value is found by a protocol address given to CalAddress, which returns either a
 * decoded number or a byte position in the frame. Temperatures and humidities arrive in tenths and
 * are scaled by 0.1, while bit-packed words are tested mask by mask through helper methods of the
 * partial class.
 */
using System.Windows;
using System.Windows.Controls;
using Util;

namespace XProtocol.DetailView
{
    public partial class DV_HVACCO2License_DDC470_V100
    {
        #region Override UpdateUI
        /// <summary>
        /// Runs top to bottom over one frame and writes each result straight to its control. A null
        /// or empty array returns before anything is touched, so the controls keep what the
        /// previous frame drew.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {

            if (data == null)
                return;
            if (data.Length == 0)
                return;

            short shortData;
            ushort ushortData;
            string strVal;
            // The cur* values start at 0.0 and are overwritten only when their sensor block runs.
            // UpdateRealtimeGraph near the end therefore receives 0.0 for any outdoor, exhaust,
            // mixed or defrost reading whose sensor is disabled in this frame.
            double curTemperVal = 0.0;
            double curHumidVal = 0.0;
            double curOutdoorTemperVal = 0.0;
            double curOutdoorHumidVal = 0.0;
            double curExhaustTemperVal = 0.0;
            double curExhaustHumidVal = 0.0;
            double curMixedTemperVal = 0.0;
            double curMixedHumidVal = 0.0;
            double curCO2Val = 0.0;
            double curDefrostTemperVal = 0.0;

            int nPos = 0;

            // Address 360 enables the defrost temperature input: any nonzero value counts as used
            // and 0 as unused. The result is kept in the member bUseDefrost because the defrost
            // reading further down is shown only when it is set.
            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 360);
            if (ushortData > 0)
                bUseDefrost = true;  //use
            else
                bUseDefrost = false; //unused

            if (bUseDefrost)
                UpdateTextBlock(txtSetupAI4Sensor, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupAI4Sensor, Res2Str("unused"));

            // The same flag is handed to ShowTHCurrentInCurValuesPanel with rdeDefrostTemper, so
            // that element is driven by the setting again on every frame.
            ShowTHCurrentInCurValuesPanel(rdeDefrostTemper, bUseDefrost);

            // Addresses 361, 362 and 363 follow the same pattern for the outdoor, exhaust and
            // mixed sensors, filling bUseOA, bUseEA and bUseMA. Those members gate the matching
            // temperature and humidity blocks later in this method.
            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 361);
            if (ushortData > 0)
                bUseOA = true;
            else
                bUseOA = false;

            if (bUseOA)
                UpdateTextBlock(txtSetupOutdoorSensor, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupOutdoorSensor, Res2Str("unused"));

            ShowTHCurrentInCurValuesPanel(rdefOA, bUseOA);

            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 362);
            if (ushortData > 0)
                bUseEA = true;
            else
                bUseEA = false;

            if (bUseEA)
                UpdateTextBlock(txtSetupExhaustSensor, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupExhaustSensor, Res2Str("unused"));

            ShowTHCurrentInCurValuesPanel(rdefEA, bUseEA);

            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 363);
            if (ushortData > 0)
                bUseMA = true;
            else
                bUseMA = false;

            if (bUseMA)
                UpdateTextBlock(txtSetupMixSensor, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupMixSensor, Res2Str("unused"));

            ShowTHCurrentInCurValuesPanel(rdefMA, bUseMA);


            // Address 207 is read as a bit field: the byte at nPos + 1 carries eight output flags,
            // one per mask from 1 to 128, and each drives one output LED. Example: a byte of 0x05
            // sets masks 1 and 4, so only the supply fan and Sol1 masks test as set.
            nPos = CalAddress.mGetConverterAddressPos(207);
            SetLEDForSystem(data[nPos + 1], 1, imgOutputSupplyFan);
            SetLEDForSystem(data[nPos + 1], 2, imgOutputReturnFan);
            SetLEDForSystem(data[nPos + 1], 4, imgOutputSol1);
            SetLEDForSystem(data[nPos + 1], 8, imgOutputComp1);
            SetLEDForSystem(data[nPos + 1], 16, imgOutputSol2);
            SetLEDForSystem(data[nPos + 1], 32, imgOutputComp2);
            SetLEDForSystem(data[nPos + 1], 64, imgOutputSol3);
            SetLEDForSystem(data[nPos + 1], 128, imgOutputComp3);

            // Address 208 uses the same eight-mask layout for the next group of outputs, from the
            // lamp at 1 to HH1 at 128.
            nPos = CalAddress.mGetConverterAddressPos(208);
            SetLEDForSystem(data[nPos + 1], 1, imgOutputLamp);
            SetLEDForSystem(data[nPos + 1], 2, imgOutputDefrost);
            SetLEDForSystem(data[nPos + 1], 4, imgOutputRH1);
            SetLEDForSystem(data[nPos + 1], 8, imgOutputRH2);
            SetLEDForSystem(data[nPos + 1], 16, imgOutputRH3);
            SetLEDForSystem(data[nPos + 1], 32, imgOutputRH4);
            SetLEDForSystem(data[nPos + 1], 64, imgOutputCO2Fan);
            SetLEDForSystem(data[nPos + 1], 128, imgOutputHH1);

            // Address 209 uses only the three lowest masks (1, 2, 4). Masks 8 to 128 of this byte
            // are not read.
            nPos = CalAddress.mGetConverterAddressPos(209);
            SetLEDForSystem(data[nPos + 1], 1, imgOutputHH2);
            SetLEDForSystem(data[nPos + 1], 2, imgOutputWaterLeak);
            SetLEDForSystem(data[nPos + 1], 4, imgOutputWaterSupply);

            // currStop and prevStop are reused for both the halon and the remote stop checks
            // below.
            bool currStop;
            bool prevStop;
            //하론 중지
            nPos = CalAddress.mGetConverterAddressPos(312);
            // The halon stop state is computed only when the byte at nPos + 1 of address 312 is
            // nonzero; otherwise bHaronStop is forced false. The whole value at 312 is shown later
            // as the halon alarm delay.
            if (data[nPos + 1] != 0)
            {
                // Mask 4 is compared between the byte at nPos + 1 of address 211 and the byte at
                // nPos of address 300, which is the same byte and mask the contact section reads
                // for the halon contact. Equal bits set bHaronStop true, so both set and both
                // clear give true and a mismatch gives false.
                nPos = CalAddress.mGetConverterAddressPos(211);
                currStop = ((data[nPos +1] & 4) > 0) ? true : false;
                nPos = CalAddress.mGetConverterAddressPos(300);
                prevStop = ((data[nPos] & 4) > 0) ? true : false;
                if (currStop == prevStop)
                    this.bHaronStop = true;                
                else
                    this.bHaronStop = false;
            }
            else
                this.bHaronStop = false;

            //원격중지
            nPos = CalAddress.mGetConverterAddressPos(313);
            // The remote stop uses the same comparison with mask 8, gated by address 313. Mask 8
            // in byte nPos of address 300 is the remote contact point shown in the contact
            // section.
            if (data[nPos + 1] != 0)
            {
                nPos = CalAddress.mGetConverterAddressPos(211);
                currStop = ((data[nPos + 1] & 8) > 0) ? true : false;
                nPos = CalAddress.mGetConverterAddressPos(300);
                prevStop = ((data[nPos] & 8) > 0) ? true : false;
                if (currStop == prevStop)
                    this.bRemoteStop = true;
                else
                    this.bRemoteStop = false;
            }
            else
                this.bRemoteStop = false;


            //3.현재 온도
            shortData = CalAddress.mGetConverterAddrToInt16(data, 213);   //ADDRESS 적용.
            // The current temperature arrives as a signed value in tenths. Example: 253 becomes
            // 25.3 and shows 25.3℃, and -35 shows -3.5℃. The scaled value stays in curTemperVal
            // for the graph at the end.
            curTemperVal = shortData * 0.1;
            strVal = string.Format("{0:F1}℃", curTemperVal);
            UpdateTextBlock(curTemper, strVal);     //ADDRESS 적용.


            //4.현재 습도
            shortData = CalAddress.mGetConverterAddrToInt16(data, 214);     //ADDRESS 적용.
            // Humidity uses the same tenths scaling, e.g. 456 shows 45.6%, and is also kept for
            // the graph.
            curHumidVal = shortData * 0.1;
            strVal = string.Format("{0:F1}%", curHumidVal);
            UpdateTextBlock(curHumid, strVal);  //ADDRESS 적용.

            //4.출력
            ushortData = CalAddress.mGetConverterAddrToUInt16(data, 215);           //ADDRESS 적용.
            // The four analog outputs at 215 to 218 are shown unscaled as whole percentages, e.g.
            // 75 shows 75%.
            UpdateTextBlock(txtAO1, string.Format("{0}%", ushortData));
            ushortData = CalAddress.mGetConverterAddrToUInt16(data, 216);           //ADDRESS 적용.
            UpdateTextBlock(txtAO2, string.Format("{0}%", ushortData));
            ushortData = CalAddress.mGetConverterAddrToUInt16(data, 217);           //ADDRESS 적용.
            UpdateTextBlock(txtAO3, string.Format("{0}%", ushortData));
            ushortData = CalAddress.mGetConverterAddrToUInt16(data, 218);           //ADDRESS 적용.
            UpdateTextBlock(txtAO4, string.Format("{0}%", ushortData));

            // Monitoring temperatures 220 to 222 are shown in tenths of a degree. When a
            // monitoring sensor is disabled, the multi-sensor block further down replaces this
            // text with "-", so that block must keep running after this one.
            shortData = CalAddress.mGetConverterAddrToInt16(data, 220);    //ADDRESS 적용.
            strVal = string.Format("{0:F1}℃", shortData * 0.1);
            UpdateTextBlock(txtMonitoring1, strVal);    //ADDRESS 적용.
            shortData = CalAddress.mGetConverterAddrToInt16(data, 221);   //ADDRESS 적용.
            strVal = string.Format("{0:F1}℃", shortData * 0.1);
            UpdateTextBlock(txtMonitoring2, strVal);    //ADDRESS 적용.
            shortData = CalAddress.mGetConverterAddrToInt16(data, 222);   //ADDRESS 적용.
            strVal = string.Format("{0:F1}℃", shortData * 0.1);
            UpdateTextBlock(txtMonitoring3, strVal);    //ADDRESS 적용.

            //8.CO2  
            shortData = CalAddress.mGetConverterAddrToInt16(data, 246);      //ADDRESS 적용.
            // CO2 is the raw signed value with no scaling, e.g. 812 shows 812ppm. It is stored as
            // a double only so it can be passed to UpdateRealtimeGraph.
            curCO2Val = shortData;
            strVal = string.Format("{0}ppm", curCO2Val);
            UpdateTextBlock(curCO2, strVal);    //ADDRESS 적용.

            // The defrost temperature at 223 is read only when bUseDefrost was set from address
            // 360. Otherwise curDefrostTemper keeps its previous text and curDefrostTemperVal
            // stays 0.0 for the graph.
            if (bUseDefrost)
            {
                //9.제상 온도   
                shortData = CalAddress.mGetConverterAddrToInt16(data, 223);     //ADDRESS 적용.
                curDefrostTemperVal = shortData * 0.1;
                UpdateTextBlock(curDefrostTemper, string.Format("{0:F1}℃", curDefrostTemperVal));
            }

            // 현재 제습 스탭
            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 274);  //ADDRESS 적용.
            // The running dehumidify step depends on which stage dehumidification uses, as set at
            // 274. A value of 1 branches on the cooling setting at 273, 2 branches on the heating
            // setting at 275, and anything else shows "-". The setup text for 274 below names 1 as
            // cooling and 2 as heating.
            if (ushortData == 1)
            {
                ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);       //ADDRESS 적용.
                // Cooling settings of 4 or more, the proportional modes named in the setup
                // section, show the percentage at 238. Settings 1 to 3 show the step count at 225.
                // Example: 273 = 2 and 225 = 1 shows "1" followed by the localized step word.
                if (ushortData >= 4) //화전
                {
                    ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 238);   //ADDRESS 적용.
                    UpdateTextBlock(txtDehumiStep, string.Format("{0}%", ushortData));
                }
                else if (ushortData >= 1) //순차, 적분
                {
                    ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 225);     //ADDRESS 적용.
                    UpdateTextBlock(txtDehumiStep, string.Format("{0}{1}", ushortData, Res2Str("step")));
                }
                else//사용안함 처리.
                {
                    UpdateTextBlock(txtDehumiStep, "-");
                }
            }
            else if (ushortData == 2)
            {
                ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 275);     //ADDRESS 적용.
                // For the heating setting the proportional modes start at 5, one higher than for
                // cooling, because 1 to 4 are step counts for heating. Values of 5 or more show
                // the percentage at 238.
                if (ushortData >= 5) //화전
                {
                    ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 238);  //ADDRESS 적용.
                    UpdateTextBlock(txtDehumiStep, string.Format("{0}%", ushortData));
                }
                else if (ushortData >= 1) //순차, 적분
                {
                    ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 225);      //ADDRESS 적용.
                    UpdateTextBlock(txtDehumiStep, string.Format("{0}{1}", ushortData, Res2Str("step")));
                }
                else//사용안함 처리.
                {
                    UpdateTextBlock(txtDehumiStep, "-");
                }
            }
            else//사용안함 처리.
            {
                UpdateTextBlock(txtDehumiStep, "-");
            }


            //냉각 단 
            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);
            // For the cooling stage, the setting at 273 picks the reading. Values of 4 or more
            // show the percentage at 235, 1 to 3 show the step count at 226, and 0 shows "-". Only
            // >= 4 is tested, so values above 5 also take the percentage branch.
            if (ushortData >= 4) //화전
            {
                ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 235);
                UpdateTextBlock(txtCoolingStep, string.Format("{0}%", ushortData));
            }
            else if (ushortData >= 1) //순차, 적분
            {
                ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 226);
                UpdateTextBlock(txtCoolingStep, string.Format("{0}{1}", ushortData, Res2Str("step")));
            }
            else//사용안함 처리.
            {
                UpdateTextBlock(txtCoolingStep, "-");
            }
            //가열 단   
            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 275);
            // Heating uses the same split with its own threshold of 5 at address 275. It reads the
            // percentage from 236 and the step count from 227.
            if (ushortData >= 5) //화전
            {
                ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 236);
                UpdateTextBlock(txtHeatingStep, string.Format("{0}%", ushortData));
            }
            else if (ushortData >= 1) //순차, 적분
            {
                ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 227);
                UpdateTextBlock(txtHeatingStep, string.Format("{0}{1}", ushortData, Res2Str("step")));
            }
            else//사용안함 처리.
            {
                UpdateTextBlock(txtHeatingStep, "-");
            }
            //가습 단
            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 276);
            // Humidifying switches to the percentage at 237 from 3 upward, while 1 and 2 show the
            // step count at 228. The setup text for 276 further down shows a step label only for 1
            // and 2.
            if (ushortData >= 3) //화전
            {
                ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 237);
                UpdateTextBlock(txtHumiStep, string.Format("{0}%", ushortData));
            }
            else if (ushortData >= 1)
            {
                ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 228);
                UpdateTextBlock(txtHumiStep, string.Format("{0}{1}", ushortData, Res2Str("step")));
            }
            else//사용안함 처리.
            {
                UpdateTextBlock(txtHumiStep, "-");
            }
            // Outdoor temperature and humidity (229, 230) are updated only while bUseOA is set.
            // Otherwise both text blocks keep their previous content and the graph values stay
            // 0.0. Inside the block, address 361 is read again for each value, and a zero turns
            // the text into "-".
            if (bUseOA)
            {
                //외기 온도 
                shortData = CalAddress.mGetConverterAddrToInt16(data, 229);     //ADDRESS 적용.
                curOutdoorTemperVal = shortData * 0.1;
                ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 361);     //ADDRESS 적용.
                if (ushortData == 0)
                    strVal = "-";
                else
                    strVal = string.Format("{0:F1}℃", curOutdoorTemperVal);
                UpdateTextBlock(curOutdoorTemper, strVal);  //ADDRESS 적용.
                //외기 습도
                shortData = CalAddress.mGetConverterAddrToInt16(data, 230);     //ADDRESS 적용.
                curOutdoorHumidVal = shortData * 0.1;
                ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 361);     //ADDRESS 적용.
                if (ushortData == 0)
                    strVal = "-";
                else
                    strVal = string.Format("{0:F1}%", curOutdoorHumidVal);
                UpdateTextBlock(curOutdoorHumi, strVal);    //ADDRESS 적용.
            }
            // The exhaust readings 231 and 232 follow the outdoor block, gated by bUseEA and
            // address 362.
            if (bUseEA)
            {
                //배기 온도
                shortData = CalAddress.mGetConverterAddrToInt16(data, 231);     //ADDRESS 적용.
                curExhaustTemperVal = shortData * 0.1;
                ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 362);     //ADDRESS 적용.
                if (ushortData == 0)
                    strVal = "-";
                else
                    strVal = string.Format("{0:F1}℃", curExhaustTemperVal);
                UpdateTextBlock(curExhaustTemper, strVal);  //ADDRESS 적용.
                //배기 습도
                shortData = CalAddress.mGetConverterAddrToInt16(data, 232);     //ADDRESS 적용.
                curExhaustHumidVal = shortData * 0.1;
                ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 362);     //ADDRESS 적용.
                if (ushortData == 0)
                    strVal = "-";
                else
                    strVal = string.Format("{0:F1}%", curExhaustHumidVal);
                UpdateTextBlock(curExhaustHumi, strVal);    //ADDRESS 적용.
            }
            // The mixed-air readings 233 and 234 follow the same pattern, gated by bUseMA and
            // address 363.
            if (bUseMA)
            {
                //혼기 온도
                shortData = CalAddress.mGetConverterAddrToInt16(data, 233);     //ADDRESS 적용.
                curMixedTemperVal = shortData * 0.1;
                ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 363);     //ADDRESS 적용.
                if (ushortData == 0)
                    strVal = "-";
                else
                    strVal = string.Format("{0:F1}℃", curMixedTemperVal);
                UpdateTextBlock(curMixedTemper, strVal);    //ADDRESS 적용.
                //혼기 습도
                shortData = CalAddress.mGetConverterAddrToInt16(data, 234);     //ADDRESS 적용.
                curMixedHumidVal = shortData * 0.1;
                ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 363);     //ADDRESS 적용.
                if (ushortData == 0)
                    strVal = "-";
                else
                    strVal = string.Format("{0:F1}%", curMixedHumidVal);
                UpdateTextBlock(curMixedHumi, strVal);  //ADDRESS 적용.
            }
            //야간 모드 
            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 239);     //ADDRESS 적용.
            // Any nonzero value at 239 shows the night-mode image; 0 hides it.
            if (ushortData == 0)
                ShowControl(imgNightMode, false);
            else
                ShowControl(imgNightMode, true);

            // The mGetDataBit result chooses which countdown goes into txtDefrostTime. When true,
            // the text uses minutes and seconds from 240 and 241; when false, hours and minutes
            // from 242 and 243. Example: false with 242 = 3 and 243 = 15 gives the start label, 3,
            // the hours word, 15 and the minute word.
            bool bRunTime = CalAddress.mGetDataBit(data, 244, (ushort)2);  //기동 시간 기준이면 true, 기동 시간 기준이 아니라면 false
            if (bRunTime)
            {
                strVal = string.Format("{0} : {1}{2} {3}{4}", Res2Str("remain_time_stop_to_defrost"),
                    CalAddress.mGetConverterAddrToUInt16(data, 240),
                    Res2Str("minute"),
                    CalAddress.mGetConverterAddrToUInt16(data, 241),
                    Res2Str("sec"));
            }
            else
            {
                strVal = string.Format("{0} : {1}{2} {3}{4}", Res2Str("remain_time_start_to_defrost"),
                    CalAddress.mGetConverterAddrToUInt16(data, 242),
                    Res2Str("hours"),
                    CalAddress.mGetConverterAddrToUInt16(data, 243),
                    Res2Str("minute"));
            }
            UpdateTextBlock(txtDefrostTime, strVal);

            // Address 244 is then read as a whole value. A nonzero value is shown as the
            // outage-recovery countdown in seconds and takes priority. Only when it is 0 is the
            // stop delay at 245 shown, and when both are 0 the text is cleared.
            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 244);
            if (ushortData > 0)
            {
                UpdateTextBlock(txtOutageRecovery, string.Format("{0} : {1}{2}"
                    , Res2Str("outage_recovery")
                    , ushortData
                    , Res2Str("sec")));
            }
            else
            {
                ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 245);
                if (ushortData > 0)
                {
                    UpdateTextBlock(txtOutageRecovery, string.Format("{0} : {1}{2}"
                        , Res2Str("stop_delay")
                        , ushortData
                        , Res2Str("sec")));
                }
                else
                {
                    UpdateTextBlock(txtOutageRecovery, "");
                }
            }

            /********************************************************* 시스템**********************************/
            nPos = CalAddress.mGetConverterAddressPos(252);

            //전원
            SetImagePowerButton(imgPower, data[nPos + 1], 1);
            // Address 252 packs the system state in its byte at nPos + 1. Mask 1 goes to the power
            // button image and mask 2 to the forced-defrost image, then masks 4, 8, 16 and 32 each
            // switch one of the cooling, heating, humidifying and dehumidifying state borders.
            SetImageDefrostButton(imgForcedDefrost, data[nPos + 1], 2);

            // Each mode flag is a bitwise AND against the same byte. Example: a byte of 0x0C sets
            // masks 4 and 8, so cooling and heating are shown active and humidifying and
            // dehumidifying inactive.
            if ((data[nPos + 1] & 4) > 0)
                SetHVACState(bdCooing, true);
            else
                SetHVACState(bdCooing, false);

            if ((data[nPos + 1] & 8) > 0)
                SetHVACState(bdHeating, true);
            else
                SetHVACState(bdHeating, false);

            if ((data[nPos + 1] & 16) > 0)
                SetHVACState(bdHumid, true);
            else
                SetHVACState(bdHumid, false);

            if ((data[nPos + 1] & 32) > 0)
                SetHVACState(bdDehumid, true);
            else
                SetHVACState(bdDehumid, false);
            //경보
            nPos = CalAddress.mGetConverterAddressPos(253);

            // Alarm word 253 uses both bytes. The byte at nPos + 1 holds the first eight alarms
            // (fans, CO2 sensor, water, AI1 to AI4), and the byte at nPos holds the next eight
            // (AI5, AI6, compressors, lamp, heating, humidifying). Swapping the two reads would
            // send every flag to the wrong LED.
            SetLEDForWarning(data[nPos + 1], 1, imgWarnSupplyFan);
            SetLEDForWarning(data[nPos + 1], 2, imgWarnReturnFan);
            SetLEDForWarning(data[nPos + 1], 4, imgWarnCO2Sensor);
            SetLEDForWarning(data[nPos + 1], 8, imgWarnNeedWater);
            SetLEDForWarning(data[nPos + 1], 16, imgWarnAI1);
            SetLEDForWarning(data[nPos + 1], 32, imgWarnAI2);
            SetLEDForWarning(data[nPos + 1], 64, imgWarnAI3);
            SetLEDForWarning(data[nPos + 1], 128, imgWarnAI4);


            // The byte at nPos is tested with the same masks. Example: a byte of 0x04 sets only
            // the Comp1 warning.
            SetLEDForWarning(data[nPos], 1, imgWarnAI5);
            SetLEDForWarning(data[nPos], 2, imgWarnAI6);
            SetLEDForWarning(data[nPos], 4, imgWarnComp1);
            SetLEDForWarning(data[nPos], 8, imgWarnComp2);
            SetLEDForWarning(data[nPos], 16, imgWarnComp3);
            SetLEDForWarning(data[nPos], 32, imgWarnLamp);
            SetLEDForWarning(data[nPos], 64, imgWarnHeating);
            SetLEDForWarning(data[nPos], 128, imgWarnHumidify);

            nPos = CalAddress.mGetConverterAddressPos(254);

            // Alarm word 254 has the same two-byte layout. Leak, level, drain, limit and
            // water-supply alarms are in the byte at nPos + 1. Differential pressure, overcurrent
            // and the six outdoor, exhaust and mixed sensor faults are in the byte at nPos.
            SetLEDForWarning(data[nPos + 1], 1, imgWarnWaterLeak);
            SetLEDForWarning(data[nPos + 1], 2, imgWarnWaterLevelSensor);
            SetLEDForWarning(data[nPos + 1], 4, imgWarnDran);
            SetLEDForWarning(data[nPos + 1], 8, imgWarnLowTemper);
            SetLEDForWarning(data[nPos + 1], 16, imgWarnHighTemper);
            SetLEDForWarning(data[nPos + 1], 32, imgWarnLowHumi);
            SetLEDForWarning(data[nPos + 1], 64, imgWarnHighHumi);
            SetLEDForWarning(data[nPos + 1], 128, imgWarnWaterSupply);


            SetLEDForWarning(data[nPos], 1, imgWarnDifferentailPressure);
            SetLEDForWarning(data[nPos], 2, imgWarnOverCurent);
            SetLEDForWarning(data[nPos], 4, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(data[nPos], 8, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(data[nPos], 16, imgWarnExhaustTemperSensor);
            SetLEDForWarning(data[nPos], 32, imgWarnExhaustHumiSensor);
            SetLEDForWarning(data[nPos], 64, imgWarnMixedTemperSensor);
            SetLEDForWarning(data[nPos], 128, imgWarnMixedHumiSensor);

            //정지지연, 기동지연
            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 256);
            // Delay settings 256 to 261 share one rule: 0 means the function is off and shows the
            // localized unused text, and any other value is a number of seconds, e.g. 30 shows 30
            // followed by the seconds word.
            if(ushortData == 0)
                UpdateTextBlock(txtSetupPowerReturn, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupPowerReturn, string.Format("{0}{1}", ushortData, Res2Str("sec")));

            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 257);
            if (ushortData == 0)
                UpdateTextBlock(txtSetupStopDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupStopDelay, string.Format("{0}{1}", ushortData, Res2Str("sec")));

            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 258);
            if (ushortData == 0)
                UpdateTextBlock(txtSetupCoolingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCoolingDelay, string.Format("{0}{1}", ushortData, Res2Str("sec")));

            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 259);
            if (ushortData == 0)
                UpdateTextBlock(txtSetupHeatingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHeatingDelay, string.Format("{0}{1}", ushortData, Res2Str("sec")));

            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 260);
            if (ushortData == 0)
                UpdateTextBlock(txtSetupHumidDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHumidDelay, string.Format("{0}{1}", ushortData, Res2Str("sec")));

            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 261);
            if (ushortData == 0)
                UpdateTextBlock(txtSetupPumpDown, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupPumpDown, string.Format("{0}{1}", ushortData, Res2Str("sec")));



            // The temperature alarm limits use -201 as the off marker rather than 0, so 0.0℃
            // remains a valid limit. Any other value is in tenths, e.g. 350 shows 35.0℃ and -50
            // shows -5.0℃.
            shortData = CalAddress.mGetConverterAddrToInt16(data, 262);     //ADDRESS 적용.
            if (shortData == -201)
                UpdateTextBlock(txtSetupHighTempAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHighTempAlarm, string.Format("{0:F1}℃", shortData * 0.1));

            shortData = CalAddress.mGetConverterAddrToInt16(data, 263);     //ADDRESS 적용.
            if (shortData == -201)
                UpdateTextBlock(txtSetupLowTempAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLowTempAlarm, string.Format("{0:F1}℃", shortData * 0.1));

            // The humidity alarm limits use -1 as the off marker instead, so a raw 0 shows 0.0%.
            shortData = CalAddress.mGetConverterAddrToInt16(data, 264);     //ADDRESS 적용.
            if (shortData == -1)
                UpdateTextBlock(txtSetupHighHumidAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHighHumidAlarm, string.Format("{0:F1}%", shortData * 0.1));

            shortData = CalAddress.mGetConverterAddrToInt16(data, 265);     //ADDRESS 적용.
            if (shortData == -1)
                UpdateTextBlock(txtSetuplowHumidAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetuplowHumidAlarm, string.Format("{0:F1}%", shortData * 0.1));

            // Here, unlike the alarm limits, a raw 0 shows the unused text, and other values are
            // tenths of a degree.
            shortData = CalAddress.mGetConverterAddrToInt16(data, 266);     //ADDRESS 적용.
            if (shortData == 0)
                UpdateTextBlock(txtSetupDeHumidStopTemp, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDeHumidStopTemp, string.Format("{0:F1}℃", shortData * 0.1));

            // Set points 267 and 268 have no off marker and are always shown in tenths.
            shortData = CalAddress.mGetConverterAddrToInt16(data, 267);     //ADDRESS 적용.
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", shortData * 0.1));

            shortData = CalAddress.mGetConverterAddrToInt16(data, 268);     //ADDRESS 적용.
            UpdateTextBlock(txtSetupHumid, string.Format("{0:F1}%", shortData * 0.1));

            // The four deviations 269 to 272 are read unsigned and scaled by 0.1, e.g. 15 shows
            // 1.5℃ or 1.5%.
            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 269);     //ADDRESS 적용.
            UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0:F1}℃", ushortData * 0.1));

            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 270);     //ADDRESS 적용.
            UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0:F1}℃", ushortData * 0.1));

            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 271);     //ADDRESS 적용.
            UpdateTextBlock(txtSetupHumidifyDeviation, string.Format("{0:F1}%", ushortData * 0.1));

            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 272);     //ADDRESS 적용.
            UpdateTextBlock(txtSetupDehumidifyDeviation, string.Format("{0:F1}%", ushortData * 0.1));

            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);     //ADDRESS 적용.

            // Address 273 is the cooling setting that the running-step logic above also branches
            // on: 5 is inverse proportional, 4 is direct proportional, and 0 is unused. Any other
            // value falls into the step branch, so 7 shows as 7 steps.
            if (ushortData == 5)
                UpdateTextBlock(txtSetupCoolingStep, Res2Str("inverse_prop"));
            else if (ushortData == 4)
                UpdateTextBlock(txtSetupCoolingStep, Res2Str("direct_prop"));
            else if(ushortData >= 1)
                UpdateTextBlock(txtSetupCoolingStep, string.Format("{0}{1}", ushortData, Res2Str("step")));
            else
                UpdateTextBlock(txtSetupCoolingStep, Res2Str("unused"));
            
            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 274); //ADDRESS 적용.
            // Address 274 chooses the stage used for dehumidifying and matches the branch of the
            // running dehumidify step: 2 is heating, 1 is cooling, and anything else is unused.
            if (ushortData == 2)
                UpdateTextBlock(txtSetupDehumidAlternation, Res2Str("heating_defrost"));
            else if (ushortData == 1)
                UpdateTextBlock(txtSetupDehumidAlternation, Res2Str("cooling_defrost"));
            else
                UpdateTextBlock(txtSetupDehumidAlternation, Res2Str("unused"));

            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 275);    //ADDRESS 적용.
            // The heating setting at 275 is offset by one from cooling: 6 is inverse and 5 is
            // direct proportional. Values from 1 to 4, and any value above 6, show a step count,
            // and 0 is unused.
            if (ushortData == 6)
                UpdateTextBlock(txtSetupHeatingStep, Res2Str("inverse_prop"));
            else if (ushortData == 5)
                UpdateTextBlock(txtSetupHeatingStep, Res2Str("direct_prop"));
            else if(ushortData >= 1)
                UpdateTextBlock(txtSetupHeatingStep, string.Format("{0}{1}", ushortData, Res2Str("step")));
            else
                UpdateTextBlock(txtSetupHeatingStep, Res2Str("unused"));

            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 276); //ADDRESS 적용.
            // Only 1 and 2 produce a step label for humidifying. Every other value, 0 included,
            // shows the literal text unKnown rather than a localized string.
            if (ushortData == 1)
                UpdateTextBlock(txtSetupHumidStep, string.Format("{0}{1}", ushortData, Res2Str("step")));
            else if (ushortData == 2)
                UpdateTextBlock(txtSetupHumidStep, string.Format("{0}{1}", ushortData, Res2Str("step")));
            else
                UpdateTextBlock(txtSetupHumidStep, "unKnown");

            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 277);//ADDRESS 적용.
            // Only exactly 1 at 277 counts as used, unlike the sensor flags, which accept any
            // nonzero value.
            if (ushortData == 1)
                UpdateTextBlock(txtSetupCoolingHumid, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupCoolingHumid, Res2Str("unused"));


            /********************************************************* 접점**********************************/
            nPos = CalAddress.mGetConverterAddressPos(300);

            // Contact points at address 300 are split across two bytes. The byte at nPos + 1 holds
            // the fans, compressors, lamp, RH and HH. The byte at nPos holds leak, differential
            // pressure, halon at 4, remote at 8 and the two water levels. The halon and remote
            // bits here are the ones compared for the stop states near the top.
            SetContactPoint(data, nPos + 1, 1, txtCPSF);
            SetContactPoint(data, nPos + 1, 2, txtCPRF);
            SetContactPoint(data, nPos + 1, 4, txtCPComp1);
            SetContactPoint(data, nPos + 1, 8, txtCPComp2);
            SetContactPoint(data, nPos + 1, 16, txtCPComp3);
            SetContactPoint(data, nPos + 1, 32, txtCPLamp);
            SetContactPoint(data, nPos + 1, 64, txtCPRH);
            SetContactPoint(data, nPos + 1, 128, txtCPHH);

            SetContactPoint(data, nPos, 1, txtCPWaterLeak);
            SetContactPoint(data, nPos, 2, txtCPDP);
            SetContactPoint(data, nPos, 4, txtCPHalon);
            SetContactPoint(data, nPos, 8, txtCPRemote);
            SetContactPoint(data, nPos, 16, txtCPWaterLevel1);
            SetContactPoint(data, nPos, 32, txtCPWaterLevel2);

            /********************************************************* 접점**********************************/
            /********************************************************* 설정 ********************************/
            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 302);    //ADDRESS 적용.
            // Alarm delays 302 to 315 follow the same rule as the earlier delays: 0 shows unused
            // and any other value shows seconds. Addresses 304 to 307 go through
            // mGetConverterAddrToUInt16, and the rest use the IgnoreHighBit reader, so the zero
            // test applies to whatever each reader returns.
            if (ushortData == 0)
                UpdateTextBlock(txtSetupSFAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupSFAlarm, string.Format("{0}{1}", ushortData, Res2Str("sec")));

            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 303);    //ADDRESS 적용.
            if (ushortData == 0)
                UpdateTextBlock(txtSetupRFAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupRFAlarm, string.Format("{0}{1}", ushortData, Res2Str("sec")));

            ushortData = CalAddress.mGetConverterAddrToUInt16(data, 304); //ADDRESS 적용.
            if (ushortData == 0)
                UpdateTextBlock(txtSetupCompAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCompAlarm, string.Format("{0}{1}", ushortData, Res2Str("sec")));

            ushortData = CalAddress.mGetConverterAddrToUInt16(data, 305); //ADDRESS 적용.
            if (ushortData == 0)
                UpdateTextBlock(txtSetupComp2Alarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupComp2Alarm, string.Format("{0}{1}", ushortData, Res2Str("sec")));

            ushortData = CalAddress.mGetConverterAddrToUInt16(data, 306); //ADDRESS 적용.
            if (ushortData == 0)
                UpdateTextBlock(txtSetupComp3Alarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupComp3Alarm, string.Format("{0}{1}", ushortData, Res2Str("sec")));

            ushortData = CalAddress.mGetConverterAddrToUInt16(data, 307);     //ADDRESS 적용.
            if (ushortData == 0)
                UpdateTextBlock(txtSetupLampAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLampAlarm, string.Format("{0}{1}", ushortData, Res2Str("sec")));

            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 308);    //ADDRESS 적용.
            if (ushortData == 0)
                UpdateTextBlock(txtSetupHeatingAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHeatingAlarm, string.Format("{0}{1}", ushortData, Res2Str("sec")));

            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 309);    //ADDRESS 적용.
            if (ushortData == 0)
                UpdateTextBlock(txtSetupHumidAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHumidAlarm, string.Format("{0}{1}", ushortData, Res2Str("sec")));

            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 310);    //ADDRESS 적용.
            if (ushortData == 0)
                UpdateTextBlock(txtSetupLeakAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLeakAlarm, string.Format("{0}{1}", ushortData, Res2Str("sec")));

            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 311);    //ADDRESS 적용.
            if (ushortData == 0)
                UpdateTextBlock(txtSetupDPAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDPAlarm, string.Format("{0}{1}", ushortData, Res2Str("sec")));

            // This is the same address whose byte gated the halon stop check near the top. Here
            // the whole value is shown as a delay in seconds.
            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 312);    //ADDRESS 적용.
            if (ushortData == 0)
                UpdateTextBlock(txtSetupHalonAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHalonAlarm, string.Format("{0}{1}", ushortData, Res2Str("sec")));

            // Likewise, 313 gated the remote stop check and is shown here as its delay.
            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 313);    //ADDRESS 적용.
            if (ushortData == 0)
                UpdateTextBlock(txtSetupRemoteAlarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupRemoteAlarm, string.Format("{0}{1}", ushortData, Res2Str("sec")));

            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 314);    //ADDRESS 적용.
            if (ushortData == 0)
                UpdateTextBlock(txtSetupWaterLevel1Alarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupWaterLevel1Alarm, string.Format("{0}{1}", ushortData, Res2Str("sec")));

            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 315);    //ADDRESS 적용.
            if (ushortData == 0)
                UpdateTextBlock(txtSetupWaterLevel2Alarm, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupWaterLevel2Alarm, string.Format("{0}{1}", ushortData, Res2Str("sec")));


            // Correction offsets 320 and 321 are signed tenths, so negative corrections show a
            // minus sign, e.g. -12 shows -1.2℃.
            shortData = CalAddress.mGetConverterAddrToInt16(data, 320);     //ADDRESS 적용.
            UpdateTextBlock(txtSetupTempCorrection, string.Format("{0:F1}℃", shortData * 0.1));

            shortData = CalAddress.mGetConverterAddrToInt16(data, 321);     //ADDRESS 적용.
            UpdateTextBlock(txtSetupHumidCorrection, string.Format("{0:F1}%", shortData * 0.1));


            // Accumulated run hours are shown as raw whole counts with the hours word: 322 to 324
            // for the three compressors and 326 to 329 for the heaters. Address 325 is not read.
            ushortData = CalAddress.mGetConverterAddrToUInt16(data, 322);    //ADDRESS 적용.
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", ushortData, Res2Str("hours")));

            ushortData = CalAddress.mGetConverterAddrToUInt16(data, 323);   //ADDRESS 적용.
            UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", ushortData, Res2Str("hours")));

            ushortData = CalAddress.mGetConverterAddrToUInt16(data, 324);   //ADDRESS 적용.
            UpdateTextBlock(txtComp3AccumTime, string.Format("{0}{1}", ushortData, Res2Str("hours")));

            ushortData = CalAddress.mGetConverterAddrToUInt16(data, 326);   //ADDRESS 적용.
            UpdateTextBlock(txtHeating1AccumTime, string.Format("{0}{1}", ushortData, Res2Str("hours")));

            ushortData = CalAddress.mGetConverterAddrToUInt16(data, 327);   //ADDRESS 적용.
            UpdateTextBlock(txtHeating2AccumTime, string.Format("{0}{1}", ushortData, Res2Str("hours")));

            ushortData = CalAddress.mGetConverterAddrToUInt16(data, 328);    //ADDRESS 적용.
            UpdateTextBlock(txtHeating3AccumTime, string.Format("{0}{1}", ushortData, Res2Str("hours")));

            ushortData = CalAddress.mGetConverterAddrToUInt16(data, 329); //ADDRESS 적용.
            UpdateTextBlock(txtHeating4AccumTime, string.Format("{0}{1}", ushortData, Res2Str("hours")));

            // Address 330 is the CO2 fan, and 331 and 332 are the two humidifiers, all in whole
            // hours.
            ushortData = CalAddress.mGetConverterAddrToUInt16(data, 330); //ADDRESS 적용.
            UpdateTextBlock(txtCO2FanAccumTime, string.Format("{0}{1}", ushortData, Res2Str("hours")));

            ushortData = CalAddress.mGetConverterAddrToUInt16(data, 331); //ADDRESS 적용.
            UpdateTextBlock(txtHumi1AccumTime, string.Format("{0}{1}", ushortData, Res2Str("hours")));

            ushortData = CalAddress.mGetConverterAddrToUInt16(data, 332);    //ADDRESS 적용.
            UpdateTextBlock(txtHumi2AccumTime, string.Format("{0}{1}", ushortData, Res2Str("hours")));

            // The function code of each analog output maps 0 to 13 to a localized name. Code 11
            // shows the fixed text CO₂REC without Res2Str, and codes above 13 show "-". The same
            // table is repeated for AO2 to AO4 at 334 to 336, so a new code has to be added to all
            // four.
            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 333);  //ADDRESS 적용.
            if (ushortData == 0)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("cooling"));
            else if (ushortData == 1)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("heating"));
            else if (ushortData == 2)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("humidify"));
            else if (ushortData == 3)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("temper"));
            else if (ushortData == 4)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("humi"));
            else if (ushortData == 5)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("oa_damper"));
            else if (ushortData == 6)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("ea_damper"));
            else if (ushortData == 7)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("ra_damper"));
            else if (ushortData == 8)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("sa_damper"));
            else if (ushortData == 9)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("co2_direct_prop"));
            else if (ushortData == 10)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("co2_inverse_prop"));
            else if (ushortData == 11)
                UpdateTextBlock(txtSetupAO1Output, "CO₂REC");
            else if (ushortData == 12)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("co2_damper"));
            else if (ushortData == 13)
                UpdateTextBlock(txtSetupAO1Output, Res2Str("fan_rate"));
            else
                UpdateTextBlock(txtSetupAO1Output, "-");          


            // Same 0 to 13 table for AO2, read from 334.
            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 334);  //ADDRESS 적용.
            if (ushortData == 0)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("cooling"));
            else if (ushortData == 1)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("heating"));
            else if (ushortData == 2)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("humidify"));
            else if (ushortData == 3)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("temper"));
            else if (ushortData == 4)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("humi"));
            else if (ushortData == 5)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("oa_damper"));
            else if (ushortData == 6)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("ea_damper"));
            else if (ushortData == 7)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("ra_damper"));
            else if (ushortData == 8)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("sa_damper"));
            else if (ushortData == 9)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("co2_direct_prop"));
            else if (ushortData == 10)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("co2_inverse_prop"));
            else if (ushortData == 11)
                UpdateTextBlock(txtSetupAO2Output, "CO₂REC");
            else if (ushortData == 12)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("co2_damper"));
            else if (ushortData == 13)
                UpdateTextBlock(txtSetupAO2Output, Res2Str("fan_rate"));
            else
                UpdateTextBlock(txtSetupAO2Output, "-");        


            // Same table for AO3, read from 335.
            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 335);  //ADDRESS 적용.
            if (ushortData == 0)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("cooling"));
            else if (ushortData == 1)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("heating"));
            else if (ushortData == 2)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("humidify"));
            else if (ushortData == 3)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("temper"));
            else if (ushortData == 4)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("humi"));
            else if (ushortData == 5)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("oa_damper"));
            else if (ushortData == 6)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("ea_damper"));
            else if (ushortData == 7)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("ra_damper"));
            else if (ushortData == 8)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("sa_damper"));
            else if (ushortData == 9)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("co2_direct_prop"));
            else if (ushortData == 10)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("co2_inverse_prop"));
            else if (ushortData == 11)
                UpdateTextBlock(txtSetupAO3Output, "CO₂REC");
            else if (ushortData == 12)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("co2_damper"));
            else if (ushortData == 13)
                UpdateTextBlock(txtSetupAO3Output, Res2Str("fan_rate"));
            else
                UpdateTextBlock(txtSetupAO3Output, "-");         


            // Same table for AO4, read from 336.
            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 336);  //ADDRESS 적용.
            if (ushortData == 0)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("cooling"));
            else if (ushortData == 1)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("heating"));
            else if (ushortData == 2)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("humidify"));
            else if (ushortData == 3)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("temper"));
            else if (ushortData == 4)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("humi"));
            else if (ushortData == 5)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("oa_damper"));
            else if (ushortData == 6)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("ea_damper"));
            else if (ushortData == 7)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("ra_damper"));
            else if (ushortData == 8)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("sa_damper"));
            else if (ushortData == 9)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("co2_direct_prop"));
            else if (ushortData == 10)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("co2_inverse_prop"));
            else if (ushortData == 11)
                UpdateTextBlock(txtSetupAO4Output, "CO₂REC");
            else if (ushortData == 12)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("co2_damper"));
            else if (ushortData == 13)
                UpdateTextBlock(txtSetupAO4Output, Res2Str("fan_rate"));
            else
                UpdateTextBlock(txtSetupAO4Output, "-");        


            // The AO corrections 337 to 340 are signed whole percentages with no scaling, e.g. -5
            // shows -5%.
            shortData = CalAddress.mGetConverterAddrToInt16(data, 337);     //ADDRESS 적용.
            UpdateTextBlock(txtSetupAO1Correction, string.Format("{0}%", shortData));

            shortData = CalAddress.mGetConverterAddrToInt16(data, 338);     //ADDRESS 적용.
            UpdateTextBlock(txtSetupAO2Correction, string.Format("{0}%", shortData));

            shortData = CalAddress.mGetConverterAddrToInt16(data, 339);     //ADDRESS 적용.
            UpdateTextBlock(txtSetupAO3Correction, string.Format("{0}%", shortData));

            shortData = CalAddress.mGetConverterAddrToInt16(data, 340);     //ADDRESS 적용.
            UpdateTextBlock(txtSetupAO4Correction, string.Format("{0}%", shortData));

            // Record limits 341 to 344 are signed tenths: two temperature limits followed by two
            // humidity limits.
            shortData = CalAddress.mGetConverterAddrToInt16(data, 341);     //ADDRESS 적용.
            UpdateTextBlock(txtSetupRecordTempLowerLimit, string.Format("{0:F1}℃", shortData * 0.1));

            shortData = CalAddress.mGetConverterAddrToInt16(data, 342);     //ADDRESS 적용.
            UpdateTextBlock(txtSetupRecordTempUpperLimit, string.Format("{0:F1}℃", shortData * 0.1));

            shortData = CalAddress.mGetConverterAddrToInt16(data, 343);     //ADDRESS 적용.
            UpdateTextBlock(txtSetupRecordHumidLowerLimit, string.Format("{0:F1}%", shortData * 0.1));

            shortData = CalAddress.mGetConverterAddrToInt16(data, 344);     //ADDRESS 적용.
            UpdateTextBlock(txtSetupRecordHumidUpperLimit, string.Format("{0:F1}%", shortData * 0.1));

            // Address 345 chooses the text that goes to both txtVariable and txtSetupDO18Output: 0
            // gives the wl resource and 1 gives dehumi.
            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 345);    //ADDRESS 적용.
            if (ushortData == 0)
                strVal = Res2Str("wl");
            else if (ushortData == 1)
                strVal = Res2Str("dehumi");

            UpdateTextBlock(txtVariable, strVal);
            UpdateTextBlock(txtSetupDO18Output, strVal);

            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 347);     //ADDRESS 적용.
            // Alternation settings 347 to 349 share one mapping: 0 is sequential switching, 1 is
            // integral shift, and anything else shows "-". Address 346 is not read.
            if (ushortData == 0)
                UpdateTextBlock(txtSetupCoolingAlternation, Res2Str("sequencial_switching"));
            else if (ushortData == 1)
                UpdateTextBlock(txtSetupCoolingAlternation, Res2Str("integral_shift"));
            else
                UpdateTextBlock(txtSetupCoolingAlternation, "-");

            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 348);     //ADDRESS 적용.
            if (ushortData == 0)
                UpdateTextBlock(txtSetupHeatingAlternation, Res2Str("sequencial_switching"));
            else if (ushortData == 1)
                UpdateTextBlock(txtSetupHeatingAlternation, Res2Str("integral_shift"));
            else
                UpdateTextBlock(txtSetupHeatingAlternation, "-");

            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 349);     //ADDRESS 적용.
            if (ushortData == 0)
                UpdateTextBlock(txtSetupHumidAlternation, Res2Str("sequencial_switching"));
            else if (ushortData == 1)
                UpdateTextBlock(txtSetupHumidAlternation, Res2Str("integral_shift"));
            else
                UpdateTextBlock(txtSetupHumidAlternation, "-");

            // Damper positions 353 to 356 are unsigned whole percentages, in the order OA, RA, EA,
            // SA.
            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 353);     //ADDRESS 적용.
            UpdateTextBlock(txtSetupOADamper, string.Format("{0}%", ushortData));

            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 354);     //ADDRESS 적용.
            UpdateTextBlock(txtSetupRADamper, string.Format("{0}%", ushortData));

            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 355);     //ADDRESS 적용.
            UpdateTextBlock(txtSetupEADamper, string.Format("{0}%", ushortData));

            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 356);     //ADDRESS 적용.
            UpdateTextBlock(txtSetupSADamper, string.Format("{0}%", ushortData));


            //---------멀티 센서------------
            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 357);     //ADDRESS 적용.
            // Monitoring sensor enable flags 357 to 359 accept any nonzero value as used. When a
            // flag is 0, the reading written earlier from 220 to 222 is overwritten with "-", so
            // that earlier write must stay before this block.
            if (ushortData > 0)
                UpdateTextBlock(txtSetupMonitoring1Sensor, Res2Str("used"));
            else
            {
                UpdateTextBlock(txtSetupMonitoring1Sensor, Res2Str("unused"));
                UpdateTextBlock(txtMonitoring1, "-");
            }

            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data,358);     //ADDRESS 적용.
            if (ushortData > 0)
                UpdateTextBlock(txtSetupMonitoring2Sensor, Res2Str("used"));
            else
            {
                UpdateTextBlock(txtSetupMonitoring2Sensor, Res2Str("unused"));
                UpdateTextBlock(txtMonitoring2, "-");
            }

            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 359);     //ADDRESS 적용.
            if (ushortData > 0)
                UpdateTextBlock(txtSetupMonitoring3Sensor, Res2Str("used"));
            else
            {
                UpdateTextBlock(txtSetupMonitoring3Sensor, Res2Str("unused"));
                UpdateTextBlock(txtMonitoring3, "-");
            }


            // Corrections for the outdoor, exhaust and mixed sensors (364 to 369) alternate
            // between temperature and humidity, each in signed tenths.
            shortData = CalAddress.mGetConverterAddrToInt16(data, 364);     //ADDRESS 적용.
            UpdateTextBlock(txtSetupOutdoorTempCorrection, string.Format("{0:F1}℃", shortData * 0.1));

            shortData = CalAddress.mGetConverterAddrToInt16(data, 365);     //ADDRESS 적용.
            UpdateTextBlock(txtSetupOutdoorHumidCorrection, string.Format("{0:F1}%", shortData * 0.1));

            shortData = CalAddress.mGetConverterAddrToInt16(data, 366);     //ADDRESS 적용.
            UpdateTextBlock(txtSetupExhaustTempCorrection, string.Format("{0:F1}℃", shortData * 0.1));

            shortData = CalAddress.mGetConverterAddrToInt16(data, 367);     //ADDRESS 적용.
            UpdateTextBlock(txtSetupExhaustHumidCorrection, string.Format("{0:F1}%", shortData * 0.1));

            shortData = CalAddress.mGetConverterAddrToInt16(data, 368);     //ADDRESS 적용.
            UpdateTextBlock(txtSetupMixTempCorrection, string.Format("{0:F1}℃", shortData * 0.1));

            shortData = CalAddress.mGetConverterAddrToInt16(data, 369);     //ADDRESS 적용.
            UpdateTextBlock(txtSetupMixHumidCorrection, string.Format("{0:F1}%", shortData * 0.1));

            // The CO2 set point and deviation are unsigned, unscaled ppm values. The correction at
            // 375 is signed, so -20 shows -20ppm.
            ushortData = CalAddress.mGetConverterAddrToUInt16(data, 373);     //ADDRESS 적용.
            UpdateTextBlock(txtSetupCO2, string.Format("{0}ppm", ushortData));

            ushortData = CalAddress.mGetConverterAddrToUInt16(data, 374);     //10 | [1] High Alarm Deviation ADDRESS 적용.
            UpdateTextBlock(txtSetupCO2Deviation, string.Format("{0}ppm", ushortData));

            shortData = CalAddress.mGetConverterAddrToInt16(data, 375);     //ADDRESS 적용.
            UpdateTextBlock(txtSetupCO2Correction, string.Format("{0}ppm", shortData));

            ////10 | [1] Instructions 입력범위. 오른쪽 하단 
            ushortData = CalAddress.mGetConverterAddrToUInt16(data, 379);     //ADDRESS 적용.
            // The CO2 input range limits at 379 and 380 are unsigned ppm values with no scaling.
            UpdateTextBlock(txtAIRangeSetupCO2LowerLimit, string.Format("{0}ppm", ushortData));

            ushortData = CalAddress.mGetConverterAddrToUInt16(data, 380);     //ADDRESS 적용.
            UpdateTextBlock(txtAIRangeSetupCO2UpperLimit, string.Format("{0}ppm", ushortData));


            // Monitoring corrections 381 to 383 are signed tenths of a degree.
            shortData = CalAddress.mGetConverterAddrToInt16(data, 381);     //ADDRESS 적용.
            UpdateTextBlock(txtSetupMonitoring1Correction, string.Format("{0:F1}℃", shortData * 0.1));

            shortData = CalAddress.mGetConverterAddrToInt16(data, 382);     //ADDRESS 적용.
            UpdateTextBlock(txtSetupMonitoring2Correction, string.Format("{0:F1}℃", shortData * 0.1));

            shortData = CalAddress.mGetConverterAddrToInt16(data, 383);     //ADDRESS 적용.
            UpdateTextBlock(txtSetupMonitoring3Correction, string.Format("{0:F1}℃", shortData * 0.1));

            shortData = CalAddress.mGetConverterAddrToInt16(data, 384);     //ADDRESS 적용.
            UpdateTextBlock(txtSetupDefrostTemperCorrection, string.Format("{0}℃", shortData * 0.1));

            // A defrost cycle of 0 shows unused. The defrost time at 386 has no off marker and
            // always shows minutes.
            ushortData = CalAddress.mGetConverterAddrToUInt16(data, 385);     //ADDRESS 적용.
            if (ushortData == 0)
                UpdateTextBlock(txtDefrostSetupCycle, Res2Str("unused"));
            else
                UpdateTextBlock(txtDefrostSetupCycle, string.Format("{0}{1}", ushortData, Res2Str("hours")));

            ushortData = CalAddress.mGetConverterAddrToUInt16(data, 386);     //ADDRESS 적용.
            UpdateTextBlock(txtDefrostSetupTime, string.Format("{0}{1}", ushortData, Res2Str("minute")));


            ushortData = CalAddress.mGetConverterAddrToUInt16(data, 388); //ADDRESS 적용.
            // Only exactly 1 at 388 shows night operation as used; every other value shows unused.
            if (ushortData == 1) //야간 사용        
                UpdateTextBlock(txtNightSetupUse, Res2Str("used"));
            else //야간 사용 안함
                UpdateTextBlock(txtNightSetupUse, Res2Str("unused"));

            //야간. 온도   
            shortData = CalAddress.mGetConverterAddrToInt16(data, 389);     //ADDRESS 적용.
            // Night temperature is signed tenths, e.g. 220 shows 22.0℃, while night humidity at
            // 390 is read unsigned and also scaled by 0.1.
            UpdateTextBlock(txtNightSetupTemper, string.Format("{0:F1}℃", shortData * 0.1));

            //야간. 습도   
            ushortData = CalAddress.mGetConverterAddrToUInt16(data, 390);     //ADDRESS 적용.
            UpdateTextBlock(txtNightSetupHumid, string.Format("{0:F1}%", ushortData * 0.1));

            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 391);     //ADDRESS 적용.
            // Night start and stop at 391 and 392 are whole hours shown with the hour2 resource.
            UpdateTextBlock(txtNightSetupStartTime, string.Format("{0}{1}", ushortData, Res2Str("hour2")));

            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 392);     //ADDRESS 적용.
            UpdateTextBlock(txtNightSetupStopTime, string.Format("{0}{1}", ushortData, Res2Str("hour2")));

            ushortData = CalAddress.mGetConverterAddrToUInt16(data, 394); //0 수동 1 자동
            // Only 0 at 394 shows manual; every other value shows auto.
            if (ushortData == 0)
                UpdateTextBlock(txtSetupAirBlowOPMode, Res2Str("manual"));
            else
                UpdateTextBlock(txtSetupAirBlowOPMode, Res2Str("auto"));

            ushortData = CalAddress.mGetConverterAddrToUInt16(data, 395); //0 팬 1 히터 2 팬+히터
            // Defrost mode codes 0 to 2 select fan, heater or both. Any other value shows the
            // literal text unknown.
            if (ushortData == 0)
                strVal = Res2Str("fan");
            else if (ushortData == 1)
                strVal = Res2Str("heater");
            else if (ushortData == 2)
                strVal = Res2Str("fan_heater");
            else
                strVal = "unknown";
            UpdateTextBlock(txtDefrostSetupMode, strVal);

            ushortData = CalAddress.mGetConverterAddrToUInt16(data, 396);     //ADDRESS 적용.
            if (ushortData == 0)
                UpdateTextBlock(txtDefrostSetupAirBlowDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtDefrostSetupAirBlowDelay, string.Format("{0}{1}", ushortData, Res2Str("sec")));

            ushortData = CalAddress.mGetConverterAddrToUInt16(data, 398); //하절기 냉방 0 동절기 냉방 1 항온 2            
            // Fan mode codes 0 to 2 select cooling, heating or constant temperature, and other
            // values show "-".
            if (ushortData == 0)
                UpdateTextBlock(txtFanPropSetupMode, Res2Str("cooling_mode"));
            else if (ushortData == 1)
                UpdateTextBlock(txtFanPropSetupMode, Res2Str("heating_mode"));
            else if (ushortData == 2)
                UpdateTextBlock(txtFanPropSetupMode, Res2Str("constant_temp_mode"));
            else
                UpdateTextBlock(txtFanPropSetupMode, "-");

            // The minimum and maximum run rates at 399 and 400 are whole percentages.
            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 399);
            UpdateTextBlock(txtFanPropSetupRunMin, string.Format("{0}%", ushortData));

            ushortData = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 400);
            UpdateTextBlock(txtFanPropSetupRunMax, string.Format("{0}%", ushortData));

            ushortData = CalAddress.mGetConverterAddrToUInt16(data, 401);
            // Defrost operation codes 0 to 3 map to unused, cycle, compressor run time and
            // temperature. Any other value shows the literal text unknown.
            if (ushortData == 0)
                strVal = Res2Str("unused");
            else if (ushortData == 1)
                strVal = Res2Str("cycle");
            else if (ushortData == 2)
                strVal = Res2Str("comp_run_time");
            else if (ushortData == 3)
                strVal = Res2Str("temper");
            else
                strVal = "unknown";
            UpdateTextBlock(txtDefrostSetupOperation, strVal);

            // The defrost cooling delay at 402 counts seconds, and the alarm delay at 403 counts
            // minutes. Both show unused at 0.
            ushortData = CalAddress.mGetConverterAddrToUInt16(data, 402);
            if (ushortData == 0)
                UpdateTextBlock(txtDefrostSetupCoolingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtDefrostSetupCoolingDelay, string.Format("{0}{1}", ushortData, Res2Str("sec")));

            ushortData = CalAddress.mGetConverterAddrToUInt16(data, 403);
            if (ushortData == 0)
                UpdateTextBlock(txtDefrostSetupAlarmDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtDefrostSetupAlarmDelay, string.Format("{0}{1}", ushortData, Res2Str("minute")));

            ushortData = CalAddress.mGetConverterAddrToUInt16(data, 404);
            // Lamp codes are 0 unused, 1 manual and 2 auto. Any other value shows "-".
            if (ushortData == 0)
                UpdateTextBlock(txtSetupLamp, Res2Str("unused"));
            else if (ushortData == 1)
                UpdateTextBlock(txtSetupLamp, Res2Str("manual"));
            else if (ushortData == 2)
                UpdateTextBlock(txtSetupLamp, Res2Str("auto"));
            else
                UpdateTextBlock(txtSetupLamp, "-");

            //하절기_야간 풍량 0 -100%            
            ushortData = CalAddress.mGetConverterAddrToLowByte(data, 405);
            // The night run rates at 405 and 406 are read with mGetConverterAddrToLowByte rather
            // than the word readers used elsewhere, and are shown as whole percentages.
            UpdateTextBlock(txtFanPropSetupRunNightMin, string.Format("{0}%", ushortData));

            ushortData = CalAddress.mGetConverterAddrToLowByte(data, 406);
            UpdateTextBlock(txtFanPropSetupRunNightMax, string.Format("{0}%", ushortData));

            //제상온도
            shortData = CalAddress.mGetConverterAddrToInt16(data, 407);
            // The defrost start temperature at 407 is signed tenths, e.g. -30 shows -3.0℃.
            UpdateTextBlock(txtDefrostSetupDefrostStart, string.Format("{0:F1}℃", shortData * 0.1));

            //CO2 최소
            ushortData = CalAddress.mGetConverterAddrToLowByte(data, 408);
            // The CO2 proportional limits at 408 and 409 also go through
            // mGetConverterAddrToLowByte and are shown as whole percentages.
            UpdateTextBlock(txtSetupCO2PropMin, string.Format("{0}%", ushortData));

            //CO2 최대
            ushortData = CalAddress.mGetConverterAddrToLowByte(data, 409);                 //ADDRESS 적용.
            UpdateTextBlock(txtSetupCO2PropMax, string.Format("{0}%", ushortData));

            //[ 실시간 출력 부분
            UpdateRealtimeGraph(curTemperVal, curHumidVal, curCO2Val, curOutdoorTemperVal, curOutdoorHumidVal,
                curExhaustTemperVal, curExhaustHumidVal, curMixedTemperVal, curMixedHumidVal, curDefrostTemperVal);

            //가습기 타입
            ushortData = CalAddress.mGetConverterAddrToLowByte(data, 410);                 //ADDRESS 적용.
            // Humidifier type codes 0 to 4 map to unused, electrode, heat type, direct
            // proportional and inverse proportional. This and the remaining fields are written
            // after the graph update, which does not depend on them.
            if (ushortData == 0)
                strVal = Res2Str("unused");
            else if (ushortData == 1)
                strVal = Res2Str("electrode");
            else if (ushortData == 2)
                strVal = Res2Str("heat_type");
            else if (ushortData == 3)
                strVal = Res2Str("direct_prop");
            else if (ushortData == 4)
                strVal = Res2Str("inverse_prop");
            UpdateTextBlock(txtSetupHumidifierType, strVal);

            //전극식 전압  
            ushortData = CalAddress.mGetConverterAddrToLowByte(data, 411);                 //ADDRESS 적용.
            // Electrode voltage codes 0 to 4 select fixed voltage strings from 220V to 480V, which
            // are not localized.
            if (ushortData == 0)
                strVal = "220V";
            else if (ushortData == 1)
                strVal = "380V";
            else if (ushortData == 2)
                strVal = "440V";
            else if (ushortData == 3)
                strVal = "460V";
            else if (ushortData == 4)
                strVal = "480V";
            UpdateTextBlock(txtSetupElectrodeVolt, strVal);

            //10 | [1] Manual Dranine ADDRESS 적용.
            ushortData = CalAddress.mGetConverterAddrToLowByte(data, 412); //전극인 엑셀
            // Electrode capacity at 412 is shown in whole kilograms, and the drain count at 413 as
            // a plain number with the count word. Both are read with mGetConverterAddrToLowByte.
            UpdateTextBlock(txtSetupElectrodeCapacity, string.Format("{0}kg", ushortData));

            ushortData = CalAddress.mGetConverterAddrToLowByte(data, 413); //전극인 엑셀
            UpdateTextBlock(txtSetupElectrodeDranCount, string.Format("{0}{1}", ushortData, Res2Str("count")));
        }
        #endregion

    }
}
