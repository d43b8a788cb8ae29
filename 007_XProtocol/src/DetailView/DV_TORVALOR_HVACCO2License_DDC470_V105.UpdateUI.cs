/*
 * Turns one snapshot of controller register data, passed in as a byte array, into the text, LED
 * images, state borders and flags of a climate-control detail view. UpdateUI is the only method
 * here. It reads each value by register number through the Util.CalAddress helpers, scales or maps
 * it, looks up display words with Res2Str, and writes them with UpdateTextBlock, SetLEDForSystem,
 * SetLEDForWarning and similar helpers. The four sensor-use flags are computed first because the
 * later defrost, outdoor, exhaust and mixed-air blocks depend on them, and those flags stay in
 * fields after the call. The method ends by passing the collected readings to UpdateRealtimeGraph
 * and then calling RefreshSchedule after the schedule flag has been set.
 */
using Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using XLanguage;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_TORVALOR_HVACCO2License_DDC470_V105.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_TORVALOR_HVACCO2License_DDC470_V105 : BaseDetailView
    {
        /// <summary>
        /// Redraws the view from one register snapshot. Each call overwrites what the previous call
        /// showed, except where a block is skipped because its sensor flag is off; those controls
        /// keep their last text.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or zero-length buffer returns before any control or field is touched, so the
            // view keeps the previous snapshot's contents and flags.
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] src = new byte[2];
            short value0=0;
            ushort value1 = 0;
            String sUpdate;
            // These readings start at 0 and are only set inside their blocks, so a sensor whose
            // use flag is off reaches UpdateRealtimeGraph as 0.
            double curT = 0;
            double curH = 0;
            double curCO2 = 0;
            double curOT = 0;
            double curOH = 0;
            double curET = 0;
            double curEH = 0;
            double curMT = 0;
            double curMH = 0;
            double curDT = 0;
            double setPointCO2 = 0;
            string rString = string.Empty;
            string stringTest = string.Empty;
            string stringTest2 = string.Empty;
            string stringTest3 = string.Empty;
            string stringTest4 = string.Empty;
            string stringTest5 = string.Empty;
            string szFormat = string.Empty;
            string szText = string.Empty;
            bool[] tmp = new bool[4];
            int addr = 0;

            
            // Registers 360 to 363 are tested for any nonzero value to set the defrost, outdoor,
            // exhaust and mixed sensor flags. Each result goes to a field, a "used"/"unused" label
            // and ShowTHCurrentInCurValuesPanel, and the field then gates the matching readout
            // block further down.
            value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 360);
            if (value1 > 0) bUseDefrost = true;
            else bUseDefrost = false;
            if (bUseDefrost) UpdateTextBlock(this.txtSetupAI4Sensor, Res2Str("used"));
            else UpdateTextBlock(this.txtSetupAI4Sensor, Res2Str("unused"));
            // ShowTHCurrentInCurValuesPanel gets the same flag as the label, so this panel follows
            // register 360 on every call.
            ShowTHCurrentInCurValuesPanel(rdeDefrostTemper, bUseDefrost);

            // Register 361 is read again inside the bUseOA block below, so the same nonzero test
            // decides both this flag and the "-" substitution there.
            value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 361);
            if (value1 > 0) bUseOA = true;
            else bUseOA = false;
            if (bUseOA) UpdateTextBlock(this.txtSetupOutdoorSensor, Res2Str("used"));
            else UpdateTextBlock(this.txtSetupOutdoorSensor, Res2Str("unused"));
            ShowTHCurrentInCurValuesPanel(rdefOA, bUseOA);

            value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 362);
            if (value1 > 0) bUseEA = true;
            else bUseEA = false;
            if (bUseEA) UpdateTextBlock(this.txtSetupExhaustSensor, Res2Str("used"));
            else UpdateTextBlock(this.txtSetupExhaustSensor, Res2Str("unused"));
            ShowTHCurrentInCurValuesPanel(rdefEA, bUseEA);

            value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 363);
            if (value1 > 0) bUseMA = true;
            else bUseMA = false;
            if (bUseMA) UpdateTextBlock(this.txtSetupMixSensor, Res2Str("used"));
            else UpdateTextBlock(this.txtSetupMixSensor, Res2Str("unused"));
            ShowTHCurrentInCurValuesPanel(rdefMA, bUseMA);
            // mGetConverterAddressPos turns a register number into a byte position in data.
            // Throughout this method the byte at position+1 carries bit masks 1 to 128; for
            // registers 253, 254 and 300, the byte at the position itself carries a second set of
            // masks. Register 207 drives eight output LEDs, one per bit.
            addr = Util.CalAddress.mGetConverterAddressPos(207);
            SetLEDForSystem(data[addr + 1], 1, imgOutputSupplyFan);
            SetLEDForSystem(data[addr + 1], 2, imgOutputReturnFan);
            SetLEDForSystem(data[addr + 1], 4, imgOutputSol1);
            SetLEDForSystem(data[addr + 1], 8, imgOutputComp1);
            SetLEDForSystem(data[addr + 1], 16, imgOutputSol2);
            SetLEDForSystem(data[addr + 1], 32, imgOutputComp2);
            SetLEDForSystem(data[addr + 1], 64, imgOutputSol3);
            SetLEDForSystem(data[addr + 1], 128, imgOutputComp3);

            // Register 208 continues the output LEDs, using all eight bits of the position+1 byte.
            addr = Util.CalAddress.mGetConverterAddressPos(208);
            SetLEDForSystem(data[addr + 1], 1, imgOutputLamp);
            SetLEDForSystem(data[addr + 1], 2, imgOutputDefrost);
            SetLEDForSystem(data[addr + 1], 4, imgOutputRH1);
            SetLEDForSystem(data[addr + 1], 8, imgOutputRH2);
            SetLEDForSystem(data[addr + 1], 16, imgOutputRH3);
            SetLEDForSystem(data[addr + 1], 32, imgOutputRH4);
            SetLEDForSystem(data[addr + 1], 64, imgOutputCO2Fan);
            SetLEDForSystem(data[addr + 1], 128, imgOutputHH1);

            // Register 209 uses only masks 1, 2, 4 and 8; higher bits of that byte are not shown.
            addr = Util.CalAddress.mGetConverterAddressPos(209);
            SetLEDForSystem(data[addr + 1], 1, imgOutputHH2);
            SetLEDForSystem(data[addr + 1], 2, imgOutputWaterLeak);
            SetLEDForSystem(data[addr + 1], 4, imgOutputWaterSupply);
            SetLEDForSystem(data[addr + 1], 8, imgOutputAlarm);

            // bHaronStop is only evaluated when the position+1 byte of register 312 is nonzero;
            // the same register later feeds txtSetupHalonAlarm. When evaluated, bit 4 of register
            // 211's position+1 byte is compared with bit 4 of register 300's byte at the position
            // itself, which is also the txtCPHalon contact. The flag is true when the two agree.
            // For example, both set gives true, both clear also gives true, and one set with one
            // clear gives false.
            addr = Util.CalAddress.mGetConverterAddressPos(312);
            if (data[addr + 1] != 0)
            {
                addr = Util.CalAddress.mGetConverterAddressPos(211);
                bool bUse = (data[addr + 1] & 4) > 0;
                addr = Util.CalAddress.mGetConverterAddressPos(300);
                bool bOn = (data[addr] & 4) > 0;

                if (bUse == bOn)
                {
                    bHaronStop = true;
                }
                else
                {
                    bHaronStop = false;
                }
            }
            else bHaronStop = false;

            // Same comparison as above for bRemoteStop, using register 313 as the enable test and
            // mask 8 in registers 211 and 300. Mask 8 of register 300's first byte is also the
            // contact shown in txtCPRemote.
            addr = Util.CalAddress.mGetConverterAddressPos(313);
            if (data[addr + 1] != 0)
            {
                addr = Util.CalAddress.mGetConverterAddressPos(211);
                bool bUse = (data[addr + 1] & 8) > 0;
                addr = Util.CalAddress.mGetConverterAddressPos(300);
                bool bOn = (data[addr] & 8) > 0;

                if (bUse == bOn)
                {
                    bRemoteStop = true;
                }
                else
                {
                    bRemoteStop = false;
                }
            }
            else bRemoteStop = false;

            // Temperatures and humidities in this method are signed tenths: a raw 235 shows as
            // "23.5℃" and a raw -15 as "-1.5℃". curT and curH keep the scaled values for the
            // graph.
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
            curT = value0 * 0.1;
            sUpdate = string.Format("{0:F1}℃", curT);
            UpdateTextBlock(this.curTemper, sUpdate);

            // The set temperature and set humidity (registers 235 and 236) use the same tenths
            // scaling but are display-only and are not passed to the graph.
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 235);
            sUpdate = string.Format("{0:F1}℃", value0 * 0.1);
            UpdateTextBlock(this.curSetTemper, sUpdate);
            
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 214);
            curH = value0 * 0.1;
            sUpdate = string.Format("{0:F1}%", curH);
            UpdateTextBlock(this.curHumid, sUpdate);

            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 236);
            sUpdate = string.Format("{0:F1}%", value0 * 0.1);
            UpdateTextBlock(this.curSetHumid, sUpdate);

            // The four analog outputs (registers 215 to 218) are shown as unsigned raw percentages
            // with no scaling, so 75 shows as "75%".
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 215);
            UpdateTextBlock(this.txtAO1, string.Format("{0}%", value1));
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
            UpdateTextBlock(this.txtAO2, string.Format("{0}%", value1));
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
            UpdateTextBlock(this.txtAO3, string.Format("{0}%", value1));
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
            UpdateTextBlock(this.txtAO4, string.Format("{0}%", value1));

            // The three monitoring temperatures are written here on every call. If their sensors
            // are marked unused (registers 357 to 359), the text is replaced with "-" near the end
            // of the method, so that later block must stay after this one.
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 220);
            sUpdate = string.Format("{0:F1}℃", value0 * 0.1);
            UpdateTextBlock(this.txtMonitoring1, sUpdate);
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 221);
            sUpdate = string.Format("{0:F1}℃", value0 * 0.1);
            UpdateTextBlock(this.txtMonitoring2, sUpdate);
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
            sUpdate = string.Format("{0:F1}℃", value0 * 0.1);
            UpdateTextBlock(this.txtMonitoring3, sUpdate);

            // CO2 is a whole number of ppm with no 0.1 scaling: a raw 850 shows "850ppm" and feeds
            // the graph as 850.
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 246);
            curCO2 = value0;
            sUpdate = string.Format("{0}ppm", curCO2);
            UpdateTextBlock(this.curCO2, sUpdate);

            // The set CO2 from register 237 is read as signed whole ppm and is display-only.
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 237);
            sUpdate = string.Format("{0}ppm", value0);
            UpdateTextBlock(this.curSetCO2, sUpdate);



            // The defrost reading and its setting are only refreshed when register 360 was
            // nonzero; otherwise both controls keep their old text and curDT stays 0 for the
            // graph. The setting comes from register 291, which is shown again unconditionally as
            // the defrost start temperature further down.
            if (bUseDefrost)
            {
                value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
                curDT = value0 * 0.1;
                UpdateTextBlock(this.curDefrostTemper, string.Format("{0:F1}℃", curDT));

                value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 291);
                setPointCO2 = value0 * 0.1;
                UpdateTextBlock(this.curDefrostTemperSet, string.Format("{0:F1}℃", setPointCO2));
            }

            // The current schedule step is stored from 0 and shown from 1: a raw 0 gives step 1, a
            // raw 9 gives step 10, and 10 or more gives the literal "unknown". This matches the 1
            // to 10 range accepted for the schedule step count at the end of the method.
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 225);
            if (value1 >= 0 && value1 < 10)
            {
                UpdateTextBlock(this.txtScheduleCurrentStep, string.Format("{0}: {1}{2}", Res2Str("schedule_current_step"), value1 + 1, Res2Str("step_2")));
            }
            else
            {
                UpdateTextBlock(this.txtScheduleCurrentStep, "unknown");
            }

            // The step set time is shown as the raw register value followed by the hours word.
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 226);           
            UpdateTextBlock(this.txtScheduleSetTime, string.Format("{0}: {1}{2}", Res2Str("schedule_current_step_set_time"), value1, Res2Str("hours")));

            // The remaining time is divided by 60 with integer division before the hours word, so
            // a raw 150 shows 2 and a raw 59 shows 0.
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 227);
            UpdateTextBlock(this.txtScheduleRemainTime, string.Format("{0}: {1}{2}", Res2Str("schedule_current_step_remain_time"), value1/60, Res2Str("hours")));

            // Outdoor temperature and humidity come from registers 229 and 230 as tenths, with "-"
            // shown instead when register 361 reads zero. curOT and curOH keep the scaled numbers
            // for the graph whether or not "-" is displayed.
            if (bUseOA)
            {
                value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 229);
                curOT = value0 * 0.1;
                value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 361);
                if (value1 == 0) rString = "-";
                else rString = string.Format("{0:F1}℃", curOT);
                UpdateTextBlock(this.curOutdoorTemper, rString);

                value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 230);
                curOH = value0 * 0.1;
                value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 361);
                if (value1 == 0) rString = "-";
                else rString = string.Format("{0:F1}%", curOH);
                UpdateTextBlock(this.curOutdoorHumi, rString);
            }

            // The exhaust pair comes from registers 231 and 232 and is tested against register
            // 362, in the same pattern as the outdoor block.
            if (bUseEA)
            {
                value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 231);
                curET = value0 * 0.1;
                value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 362);
                if (value1 == 0) rString = "-";
                else rString = string.Format("{0:F1}℃", curET);
                UpdateTextBlock(this.curExhaustTemper, rString);

                value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 232);
                curEH = value0 * 0.1;
                value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 362);
                if (value1 == 0) rString = "-";
                else rString = string.Format("{0:F1}%", curEH);
                UpdateTextBlock(this.curExhaustHumi, rString);
            }

            // The mixed-air pair comes from registers 233 and 234 and is tested against register
            // 363, in the same pattern.
            if (bUseMA)
            {
                value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 233);
                curMT = value0 * 0.1;
                value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 363);
                if (value1 == 0) rString = "-";
                else rString = string.Format("{0:F1}℃", curMT);
                UpdateTextBlock(this.curMixedTemper, rString);

                value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 234);
                curMH = value0 * 0.1;
                value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 363);
                if (value1 == 0) rString = "-";
                else rString = string.Format("{0:F1}%", curMH);
                UpdateTextBlock(this.curMixedHumi, rString);
            }

            // The night-mode icon is shown for any nonzero value of register 239 and hidden for
            // zero.
            value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 239);
            if (value1 == 0) ShowControl(this.imgNightMode, false);
            else ShowControl(this.imgNightMode, true);
                        
            // Bit 2 of register 244, read through mGetDataBit, selects which countdown is shown.
            // When it is set, the stop-to-defrost time comes from registers 240 and 241, labelled
            // minutes and seconds. When it is clear, the start-to-defrost time comes from
            // registers 242 and 243, labelled hours and minutes. For example, with the bit clear,
            // 242 = 3 and 243 = 15 gives the label, then 3 with the hours word, then 15 with the
            // minute word.
            bool dv95 = Util.CalAddress.mGetDataBit(data, 244, 2);
            if(dv95)
            {
                string szType = "{0} : {1}{2} {3}{4}";
                rString = string.Format(szType, Res2Str("remain_time_stop_to_defrost"), Util.CalAddress.mGetConverterAddrToUInt16(data, 240), Res2Str("minute"), Util.CalAddress.mGetConverterAddrToUInt16(data, 241), Res2Str("sec"));
            }
            else
            {
                string szType = "{0} : {1}{2} {3}{4}";
                rString = string.Format(szType, Res2Str("remain_time_start_to_defrost"), Util.CalAddress.mGetConverterAddrToUInt16(data, 242), Res2Str("hours"), Util.CalAddress.mGetConverterAddrToUInt16(data, 243), Res2Str("minute"));
            }
           
            UpdateTextBlock(txtDefrostTime, rString);

            // Register 244 is read again here through the IgnoreHighBit helper as a count of
            // seconds. A nonzero value is shown as outage recovery. Otherwise register 245 is
            // shown as stop delay if nonzero, and if both are zero the text block is cleared. For
            // example, 244 = 0 and 245 = 30 shows the stop-delay label with 30 seconds.
            value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 244);
            szFormat = string.Format("{0} : {1}{2}", Res2Str("outage_recovery"), value1, Res2Str("sec"));
            if (value1 > 0)UpdateTextBlock(txtOutageRecovery, szFormat);
            else
            {
                value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 245);
                szFormat = string.Format("{0} : {1}{2}", Res2Str("stop_delay"), value1, Res2Str("sec"));
                if (value1 > 0)UpdateTextBlock(txtOutageRecovery, szFormat);
                else UpdateTextBlock(txtOutageRecovery, "");
            }

            // Register 252's position+1 byte holds six state bits: 1 is the power button image, 2
            // the forced-defrost button image, and 4, 8, 16 and 32 are the cooling, heating,
            // humidify and dehumidify state borders. Each border is set to false when its bit is
            // clear, so a state turns off on the next snapshot.
            addr = Util.CalAddress.mGetConverterAddressPos(252);
            SetImagePowerButton(imgPower, data[addr + 1], 1);
            SetImageDefrostButton(imgForcedDefrost, data[addr + 1], 2);
            if ((data[addr + 1] & 4) > 0) SetHVACState(bdCooing, true);
            else SetHVACState(bdCooing, false);
            if ((data[addr + 1] & 8) > 0) SetHVACState(bdHeating, true);
            else SetHVACState(bdHeating, false);
            if ((data[addr + 1] & 16) > 0) SetHVACState(bdHumid, true);
            else SetHVACState(bdHumid, false);
            if ((data[addr + 1] & 32) > 0) SetHVACState(bdDehumid, true);
            else SetHVACState(bdDehumid, false);

            // Registers 253 and 254 each carry sixteen warning LEDs. Masks 1 to 128 of the
            // position+1 byte come first, then masks 1 to 128 of the byte at the position itself.
            addr = Util.CalAddress.mGetConverterAddressPos(253);
            SetLEDForWarning(data[addr + 1], 1, imgWarnSupplyFan);
            SetLEDForWarning(data[addr + 1], 2, imgWarnReturnFan);
            SetLEDForWarning(data[addr + 1], 4, imgWarnCO2Sensor);
            SetLEDForWarning(data[addr + 1], 8, imgWarnNeedWater);
            SetLEDForWarning(data[addr + 1], 16, imgWarnAI1);
            SetLEDForWarning(data[addr + 1], 32, imgWarnAI2);
            SetLEDForWarning(data[addr + 1], 64, imgWarnAI3);
            SetLEDForWarning(data[addr + 1], 128, imgWarnAI4);

            // The byte at register 253's own position supplies the remaining eight warnings, one
            // per mask.
            SetLEDForWarning(data[addr], 1, imgWarnAI5);
            SetLEDForWarning(data[addr], 2, imgWarnAI6);
            SetLEDForWarning(data[addr], 4, imgWarnComp1);
            SetLEDForWarning(data[addr], 8, imgWarnComp2);
            SetLEDForWarning(data[addr], 16, imgWarnComp3);
            SetLEDForWarning(data[addr], 32, imgWarnLamp);
            SetLEDForWarning(data[addr], 64, imgWarnHeating);
            SetLEDForWarning(data[addr], 128, imgWarnHumidify);

            addr = Util.CalAddress.mGetConverterAddressPos(254);
            SetLEDForWarning(data[addr + 1], 1, imgWarnWaterLeak);
            SetLEDForWarning(data[addr + 1], 2, imgWarnWaterLevelSensor);
            SetLEDForWarning(data[addr + 1], 4, imgWarnDran);
            SetLEDForWarning(data[addr + 1], 8, imgWarnLowTemper);
            SetLEDForWarning(data[addr + 1], 16, imgWarnHighTemper);
            SetLEDForWarning(data[addr + 1], 32, imgWarnLowHumi);
            SetLEDForWarning(data[addr + 1], 64, imgWarnHighHumi);
            SetLEDForWarning(data[addr + 1], 128, imgWarnWaterSupply);

            // The byte at register 254's own position supplies the sensor and pressure warnings,
            // one per mask.
            SetLEDForWarning(data[addr], 1, imgWarnDifferentailPressure);
            SetLEDForWarning(data[addr], 2, imgWarnOverCurent);
            SetLEDForWarning(data[addr], 4, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(data[addr], 8, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(data[addr], 16, imgWarnExhaustTemperSensor);
            SetLEDForWarning(data[addr], 32, imgWarnExhaustHumiSensor);
            SetLEDForWarning(data[addr], 64, imgWarnMixedTemperSensor);
            SetLEDForWarning(data[addr], 128, imgWarnMixedHumiSensor);

            szText = string.Empty;            
            // Delay settings in registers 256 to 261 are signed seconds where 0 means unused: 0
            // shows the "unused" word and 45 shows 45 followed by the seconds word.
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            if (value0 == 0) UpdateTextBlock(txtSetupPowerReturn, Res2Str("unused"));
            else UpdateTextBlock(txtSetupPowerReturn, string.Format("{0}{1}", value0, Res2Str("sec")));
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 257);
            if (value0 == 0) UpdateTextBlock(txtSetupStopDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupStopDelay, string.Format("{0}{1}", value0, Res2Str("sec")));
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 258);
            if (value0 == 0) UpdateTextBlock(txtSetupCoolingDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupCoolingDelay, string.Format("{0}{1}", value0, Res2Str("sec")));
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 259);
            if (value0 == 0) UpdateTextBlock(txtSetupHeatingDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHeatingDelay, string.Format("{0}{1}", value0, Res2Str("sec")));
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 260);
            if (value0 == 0) UpdateTextBlock(txtSetupHumidDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHumidDelay, string.Format("{0}{1}", value0, Res2Str("sec")));
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 261);
            if (value0 == 0) UpdateTextBlock(txtSetupPumpDown, Res2Str("unused"));
            else UpdateTextBlock(txtSetupPumpDown, string.Format("{0}{1}", value0, Res2Str("sec")));

            // The alarm limits use their own values for unused: -201 for the two temperature
            // limits and -1 for the two humidity limits. Any other value is shown in tenths, so
            // 350 shows "35.0℃". A temperature limit of 0 is displayed as 0.0℃ here, unlike the
            // delay settings above.
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 262);
            if (value0 == -201) UpdateTextBlock(txtSetupHighTempAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHighTempAlarm, string.Format("{0:F1}℃", value0 * 0.1));
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 263);
            if (value0 == -201) UpdateTextBlock(txtSetupLowTempAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupLowTempAlarm, string.Format("{0:F1}℃", value0 * 0.1));
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 264);
            if (value0 == -1) UpdateTextBlock(txtSetupHighHumidAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHighHumidAlarm, string.Format("{0:F1}%", value0 * 0.1));
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 265);
            if (value0 == -1) UpdateTextBlock(txtSetuplowHumidAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetuplowHumidAlarm, string.Format("{0:F1}%", value0 * 0.1));

            // The dehumidify stop temperature treats 0 as unused, so 0.0℃ is never displayed for
            // it.
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 266);
            if (value0 == 0) UpdateTextBlock(txtSetupDeHumidStopTemp, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDeHumidStopTemp, string.Format("{0:F1}℃", value0 * 0.1));

            // Target temperature and humidity and the four deviations that follow are always shown
            // in tenths, with no unused case.
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 267);
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", value0 * 0.1));
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 268);
            UpdateTextBlock(txtSetupHumid, string.Format("{0:F1}%", value0 * 0.1));

            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 269);
            UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0:F1}℃", value0 * 0.1));
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 270);
            UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0:F1}℃", value0 * 0.1));
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 271);
            UpdateTextBlock(txtSetupHumidifyDeviation, string.Format("{0:F1}%", value0 * 0.1));
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 272);
            UpdateTextBlock(txtSetupDehumidifyDeviation, string.Format("{0:F1}%", value0 * 0.1));

            // Cooling stage: 5 and 4 are tested before the general case. So 5 shows the
            // inverse-proportional word, 4 the direct-proportional word, 1 to 3 and 6 or more show
            // the number with the step word, and 0 or negative shows unused.
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 273);
            if (value0 == 5) UpdateTextBlock(txtSetupCoolingStep, Res2Str("inverse_prop"));
            else if (value0 == 4) UpdateTextBlock(txtSetupCoolingStep, Res2Str("direct_prop"));
            else if (value0 >= 1) UpdateTextBlock(txtSetupCoolingStep, string.Format("{0}{1}", value0, Res2Str("step")));
            else UpdateTextBlock(txtSetupCoolingStep, Res2Str("unused"));
            // Dehumidify alternation: 2 and 1 select the two defrost words; every other value,
            // including negative ones, shows unused.
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 274);
            if (value0 == 2) UpdateTextBlock(txtSetupDehumidAlternation, Res2Str("heating_defrost"));
            else if (value0 == 1) UpdateTextBlock(txtSetupDehumidAlternation, Res2Str("cooling_defrost"));
            else UpdateTextBlock(txtSetupDehumidAlternation, Res2Str("unused"));
            // Heating stage uses the same pattern shifted by one: 6 is inverse-proportional, 5 is
            // direct-proportional, 1 to 4 and 7 or more are step counts, and 0 or below is unused.
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 275);
            if (value0 == 6) UpdateTextBlock(txtSetupHeatingStep, Res2Str("inverse_prop"));
            else if (value0 == 5) UpdateTextBlock(txtSetupHeatingStep, Res2Str("direct_prop"));
            else if (value0 >= 1) UpdateTextBlock(txtSetupHeatingStep, string.Format("{0}{1}", value0, Res2Str("step")));
            else UpdateTextBlock(txtSetupHeatingStep, Res2Str("unused"));
            // Humidify stages accept only 0, 1 and 2; anything else shows the literal "unKnown"
            // rather than a resource string.
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 276);
            if (value0 == 0) UpdateTextBlock(txtSetupHumidStep, Res2Str("unused"));
            else if (value0 == 1) UpdateTextBlock(txtSetupHumidStep, string.Format("{0}{1}", value0, Res2Str("step")));
            else if (value0 == 2) UpdateTextBlock(txtSetupHumidStep, string.Format("{0}{1}", value0, Res2Str("step")));
            else UpdateTextBlock(txtSetupHumidStep, "unKnown");

            // Only exactly 1 counts as used here; values such as 2 or -1 show unused.
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 277);
            if (value0 == 1) UpdateTextBlock(txtSetupCoolingHumid, Res2Str("used"));
            else UpdateTextBlock(txtSetupCoolingHumid, Res2Str("unused"));

            // SetContactPoint receives the whole buffer and a byte index rather than a byte value.
            // Register 300's position+1 byte holds eight contact points, and the byte at the
            // position holds six using masks 1 to 32. Masks 4 and 8 of that second byte are the
            // same bits compared in the halon and remote stop checks above.
            addr = Util.CalAddress.mGetConverterAddressPos(300);
            SetContactPoint(data, addr + 1, 1, txtCPSF);
            SetContactPoint(data, addr + 1, 2, txtCPRF);
            SetContactPoint(data, addr + 1, 4, txtCPComp1);
            SetContactPoint(data, addr + 1, 8, txtCPComp2);
            SetContactPoint(data, addr + 1, 16, txtCPComp3);
            SetContactPoint(data, addr + 1, 32, txtCPLamp);
            SetContactPoint(data, addr + 1, 64, txtCPRH);
            SetContactPoint(data, addr + 1, 128, txtCPHH);

            SetContactPoint(data, addr, 1, txtCPWaterLeak);
            SetContactPoint(data, addr, 2, txtCPDP);
            SetContactPoint(data, addr, 4, txtCPHalon);
            SetContactPoint(data, addr, 8, txtCPRemote);
            SetContactPoint(data, addr, 16, txtCPWaterLevel1);
            SetContactPoint(data, addr, 32, txtCPWaterLevel2);

            // Alarm delays in registers 302 to 315 all treat 0 as unused and show any other value
            // in seconds. 302 and 303 are read as signed, 304 to 309 as unsigned, and 310 to 315
            // through the IgnoreHighBit helper.
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 302);
            if (value0 == 0) UpdateTextBlock(txtSetupSFAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupSFAlarm, string.Format("{0}{1}", value0, Res2Str("sec")));
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 303);
            if (value0 == 0) UpdateTextBlock(txtSetupRFAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupRFAlarm, string.Format("{0}{1}", value0, Res2Str("sec")));
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 304);
            if (value1 == 0) UpdateTextBlock(txtSetupCompAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupCompAlarm, string.Format("{0}{1}", value1, Res2Str("sec")));
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 305);
            if (value1 == 0) UpdateTextBlock(txtSetupComp2Alarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupComp2Alarm, string.Format("{0}{1}", value1, Res2Str("sec")));
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 306);
            if (value1 == 0) UpdateTextBlock(txtSetupComp3Alarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupComp3Alarm, string.Format("{0}{1}", value1, Res2Str("sec")));
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 307);
            if (value1 == 0) UpdateTextBlock(txtSetupLampAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupLampAlarm, string.Format("{0}{1}", value1, Res2Str("sec")));
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 308);
            if (value1 == 0) UpdateTextBlock(txtSetupHeatingAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHeatingAlarm, string.Format("{0}{1}", value1, Res2Str("sec")));
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 309);
            if (value1 == 0) UpdateTextBlock(txtSetupHumidAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHumidAlarm, string.Format("{0}{1}", value1, Res2Str("sec")));
            value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 310);
            if (value1 == 0) UpdateTextBlock(txtSetupLeakAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupLeakAlarm, string.Format("{0}{1}", value1, Res2Str("sec")));
            value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 311);
            if (value1 == 0) UpdateTextBlock(txtSetupDPAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDPAlarm, string.Format("{0}{1}", value1, Res2Str("sec")));
            value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 312);
            if (value1 == 0) UpdateTextBlock(txtSetupHalonAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHalonAlarm, string.Format("{0}{1}", value1, Res2Str("sec")));
            value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 313);
            if (value1 == 0) UpdateTextBlock(txtSetupRemoteAlarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupRemoteAlarm, string.Format("{0}{1}", value1, Res2Str("sec")));
            value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 314);
            if (value1 == 0) UpdateTextBlock(txtSetupWaterLevel1Alarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupWaterLevel1Alarm, string.Format("{0}{1}", value1, Res2Str("sec")));
            value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 315);
            if (value1 == 0) UpdateTextBlock(txtSetupWaterLevel2Alarm, Res2Str("unused"));
            else UpdateTextBlock(txtSetupWaterLevel2Alarm, string.Format("{0}{1}", value1, Res2Str("sec")));

            // The main temperature and humidity corrections are signed tenths, so a raw -5 shows
            // "-0.5℃".
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 320);
            UpdateTextBlock(txtSetupTempCorrection, string.Format("{0:F1}℃", value0 * 0.1));
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 321);
            UpdateTextBlock(txtSetupHumidCorrection, string.Format("{0:F1}%", value0 * 0.1));

            // Accumulated run times for compressors, heaters, the CO2 fan and humidifiers are
            // unsigned hour counts shown unscaled.
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 322);
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", value1, Res2Str("hours")));
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 323);
            UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", value1, Res2Str("hours")));
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 324);
            UpdateTextBlock(txtComp3AccumTime, string.Format("{0}{1}", value1, Res2Str("hours")));

            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 326);
            UpdateTextBlock(txtHeating1AccumTime, string.Format("{0}{1}", value1, Res2Str("hours")));
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 327);
            UpdateTextBlock(txtHeating2AccumTime, string.Format("{0}{1}", value1, Res2Str("hours")));
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 328);
            UpdateTextBlock(txtHeating3AccumTime, string.Format("{0}{1}", value1, Res2Str("hours")));
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 329);
            UpdateTextBlock(txtHeating4AccumTime, string.Format("{0}{1}", value1, Res2Str("hours")));

            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 330);
            UpdateTextBlock(txtCO2FanAccumTime, string.Format("{0}{1}", value1, Res2Str("hours")));

            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 331);
            UpdateTextBlock(txtHumi1AccumTime, string.Format("{0}{1}", value1, Res2Str("hours")));
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 332);
            UpdateTextBlock(txtHumi2AccumTime, string.Format("{0}{1}", value1, Res2Str("hours")));

            // Each analog output's function comes from registers 333 to 336 using one table: 0 is
            // cooling through 13 fan rate, and any value above 13 shows "-". Code 11 shows the
            // fixed text "CO₂REC" instead of a resource lookup. For example, 5 maps to the
            // outdoor-air damper word. The four chains are identical except for the target
            // control.
            value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 333);
            if (value1 == 0) UpdateTextBlock(this.txtSetupAO1Output, Res2Str("cooling"));
            else if (value1 == 1) UpdateTextBlock(this.txtSetupAO1Output, Res2Str("heating"));
            else if (value1 == 2) UpdateTextBlock(this.txtSetupAO1Output, Res2Str("humidify"));
            else if (value1 == 3) UpdateTextBlock(this.txtSetupAO1Output, Res2Str("temper"));
            else if (value1 == 4) UpdateTextBlock(this.txtSetupAO1Output, Res2Str("humi"));
            else if (value1 == 5) UpdateTextBlock(this.txtSetupAO1Output, Res2Str("oa_damper"));
            else if (value1 == 6) UpdateTextBlock(this.txtSetupAO1Output, Res2Str("ea_damper"));
            else if (value1 == 7) UpdateTextBlock(this.txtSetupAO1Output, Res2Str("ra_damper"));
            else if (value1 == 8) UpdateTextBlock(this.txtSetupAO1Output, Res2Str("sa_damper"));
            else if (value1 == 9) UpdateTextBlock(this.txtSetupAO1Output, Res2Str("co2_direct_prop"));
            else if (value1 == 10) UpdateTextBlock(this.txtSetupAO1Output, Res2Str("co2_inverse_prop"));		        
            else if (value1 == 11) UpdateTextBlock(this.txtSetupAO1Output, "CO₂REC");
            else if (value1 == 12) UpdateTextBlock(this.txtSetupAO1Output, Res2Str("co2_damper"));
            else if (value1 == 13) UpdateTextBlock(this.txtSetupAO1Output, Res2Str("fan_rate"));
            else UpdateTextBlock(this.txtSetupAO1Output, "-");
            // Same table as the first output, applied to register 334 and the second output label.
            value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 334);
            if (value1 == 0) UpdateTextBlock(this.txtSetupAO2Output, Res2Str("cooling"));
            else if (value1 == 1) UpdateTextBlock(this.txtSetupAO2Output, Res2Str("heating"));
            else if (value1 == 2) UpdateTextBlock(this.txtSetupAO2Output, Res2Str("humidify"));
            else if (value1 == 3) UpdateTextBlock(this.txtSetupAO2Output, Res2Str("temper"));
            else if (value1 == 4) UpdateTextBlock(this.txtSetupAO2Output, Res2Str("humi"));
            else if (value1 == 5) UpdateTextBlock(this.txtSetupAO2Output, Res2Str("oa_damper"));
            else if (value1 == 6) UpdateTextBlock(this.txtSetupAO2Output, Res2Str("ea_damper"));
            else if (value1 == 7) UpdateTextBlock(this.txtSetupAO2Output, Res2Str("ra_damper"));
            else if (value1 == 8) UpdateTextBlock(this.txtSetupAO2Output, Res2Str("sa_damper"));
            else if (value1 == 9) UpdateTextBlock(this.txtSetupAO2Output, Res2Str("co2_direct_prop"));
            else if (value1 == 10) UpdateTextBlock(this.txtSetupAO2Output, Res2Str("co2_inverse_prop"));		        
            else if (value1 == 11) UpdateTextBlock(this.txtSetupAO2Output, "CO₂REC");
            else if (value1 == 12) UpdateTextBlock(this.txtSetupAO2Output, Res2Str("co2_damper"));
            else if (value1 == 13) UpdateTextBlock(this.txtSetupAO2Output, Res2Str("fan_rate"));
            else UpdateTextBlock(this.txtSetupAO2Output, "-");
            // Same table, applied to register 335 and the third output label.
            value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 335);
            if (value1 == 0) UpdateTextBlock(this.txtSetupAO3Output, Res2Str("cooling"));
            else if (value1 == 1) UpdateTextBlock(this.txtSetupAO3Output, Res2Str("heating"));
            else if (value1 == 2) UpdateTextBlock(this.txtSetupAO3Output, Res2Str("humidify"));
            else if (value1 == 3) UpdateTextBlock(this.txtSetupAO3Output, Res2Str("temper"));
            else if (value1 == 4) UpdateTextBlock(this.txtSetupAO3Output, Res2Str("humi"));
            else if (value1 == 5) UpdateTextBlock(this.txtSetupAO3Output, Res2Str("oa_damper"));
            else if (value1 == 6) UpdateTextBlock(this.txtSetupAO3Output, Res2Str("ea_damper"));
            else if (value1 == 7) UpdateTextBlock(this.txtSetupAO3Output, Res2Str("ra_damper"));
            else if (value1 == 8) UpdateTextBlock(this.txtSetupAO3Output, Res2Str("sa_damper"));
            else if (value1 == 9) UpdateTextBlock(this.txtSetupAO3Output, Res2Str("co2_direct_prop"));
            else if (value1 == 10) UpdateTextBlock(this.txtSetupAO3Output, Res2Str("co2_inverse_prop"));		        
            else if (value1 == 11) UpdateTextBlock(this.txtSetupAO3Output, "CO₂REC");
            else if (value1 == 12) UpdateTextBlock(this.txtSetupAO3Output, Res2Str("co2_damper"));
            else if (value1 == 13) UpdateTextBlock(this.txtSetupAO3Output, Res2Str("fan_rate"));
            else UpdateTextBlock(this.txtSetupAO3Output, "-");
            // Same table, applied to register 336 and the fourth output label.
            value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 336);
            if (value1 == 0) UpdateTextBlock(this.txtSetupAO4Output, Res2Str("cooling"));
            else if (value1 == 1) UpdateTextBlock(this.txtSetupAO4Output, Res2Str("heating"));
            else if (value1 == 2) UpdateTextBlock(this.txtSetupAO4Output, Res2Str("humidify"));
            else if (value1 == 3) UpdateTextBlock(this.txtSetupAO4Output, Res2Str("temper"));
            else if (value1 == 4) UpdateTextBlock(this.txtSetupAO4Output, Res2Str("humi"));
            else if (value1 == 5) UpdateTextBlock(this.txtSetupAO4Output, Res2Str("oa_damper"));
            else if (value1 == 6) UpdateTextBlock(this.txtSetupAO4Output, Res2Str("ea_damper"));
            else if (value1 == 7) UpdateTextBlock(this.txtSetupAO4Output, Res2Str("ra_damper"));
            else if (value1 == 8) UpdateTextBlock(this.txtSetupAO4Output, Res2Str("sa_damper"));
            else if (value1 == 9) UpdateTextBlock(this.txtSetupAO4Output, Res2Str("co2_direct_prop"));
            else if (value1 == 10) UpdateTextBlock(this.txtSetupAO4Output, Res2Str("co2_inverse_prop"));		        
            else if (value1 == 11) UpdateTextBlock(this.txtSetupAO4Output, "CO₂REC");
            else if (value1 == 12) UpdateTextBlock(this.txtSetupAO4Output, Res2Str("co2_damper"));
            else if (value1 == 13) UpdateTextBlock(this.txtSetupAO4Output, Res2Str("fan_rate"));
            else UpdateTextBlock(this.txtSetupAO4Output, "-");

            // Output corrections are signed whole percentages with no scaling, so -3 shows "-3%".
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 337);
            UpdateTextBlock(txtSetupAO1Correction, string.Format("{0}%", value0));
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 338);
            UpdateTextBlock(txtSetupAO2Correction, string.Format("{0}%", value0));
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 339);
            UpdateTextBlock(txtSetupAO3Correction, string.Format("{0}%", value0));
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 340);
            UpdateTextBlock(txtSetupAO4Correction, string.Format("{0}%", value0));

            // Recording limits for temperature and humidity are signed tenths, for example 400
            // shows "40.0℃".
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 341);
            UpdateTextBlock(txtSetupRecordTempLowerLimit, string.Format("{0:F1}℃", value0 * 0.1));
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 342);
            UpdateTextBlock(txtSetupRecordTempUpperLimit, string.Format("{0:F1}℃", value0 * 0.1));
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 343);
            UpdateTextBlock(txtSetupRecordHumidLowerLimit, string.Format("{0:F1}%", value0 * 0.1));
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 344);
            UpdateTextBlock(txtSetupRecordHumidUpperLimit, string.Format("{0:F1}%", value0 * 0.1));

            // Register 345 produces one string that goes to both txtVariable and
            // txtSetupDO18Output: 0 gives the "wl" word and 1 the dehumidify word.
            value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 345);
            if (value1 == 0) rString = Res2Str("wl");
            else if (value1 == 1) rString = Res2Str("dehumi");
            UpdateTextBlock(this.txtVariable, rString);
            UpdateTextBlock(this.txtSetupDO18Output, rString);

            // The three alternation settings share one mapping: 0 is sequential switching, 1 is
            // integral shift, and anything else shows "-".
            value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 347);
            if (value1 == 0) UpdateTextBlock(this.txtSetupCoolingAlternation, Res2Str("sequencial_switching"));
            else if (value1 == 1) UpdateTextBlock(this.txtSetupCoolingAlternation, Res2Str("integral_shift"));
            else UpdateTextBlock(this.txtSetupCoolingAlternation, "-");
            value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 348);
            if (value1 == 0) UpdateTextBlock(this.txtSetupHeatingAlternation, Res2Str("sequencial_switching"));
            else if (value1 == 1) UpdateTextBlock(this.txtSetupHeatingAlternation, Res2Str("integral_shift"));
            else UpdateTextBlock(this.txtSetupHeatingAlternation, "-");
            value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 349);
            if (value1 == 0) UpdateTextBlock(this.txtSetupHumidAlternation, Res2Str("sequencial_switching"));
            else if (value1 == 1) UpdateTextBlock(this.txtSetupHumidAlternation, Res2Str("integral_shift"));
            else UpdateTextBlock(this.txtSetupHumidAlternation, "-");
            // Control sensor source: 0 shows the comm word, 1 the literal "NTC", and other values
            // "-".
            value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 350);
            if (value1 == 0) UpdateTextBlock(this.txtSetupControlsensor, Res2Str("comm"));
            else if (value1 == 1) UpdateTextBlock(this.txtSetupControlsensor, "NTC");
            else UpdateTextBlock(this.txtSetupControlsensor, "-");
            // Damper positions in registers 353 to 356 are shown as raw percentages.
            value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 353);
            UpdateTextBlock(this.txtSetupOADamper, string.Format("{0}%", value1));
            value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 354);
            UpdateTextBlock(this.txtSetupRADamper, string.Format("{0}%", value1));
            value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 355);
            UpdateTextBlock(this.txtSetupEADamper, string.Format("{0}%", value1));
            value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 356);
            UpdateTextBlock(this.txtSetupSADamper, string.Format("{0}%", value1));

            // When a monitoring sensor is unused, its reading written earlier is overwritten with
            // "-". A used sensor keeps the tenths value from registers 220 to 222.
            value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 357);
            if (value1 > 0) UpdateTextBlock(txtSetupMonitoring1Sensor, Res2Str("used"));
            else
            {
                UpdateTextBlock(txtSetupMonitoring1Sensor, Res2Str("unused"));
                UpdateTextBlock(this.txtMonitoring1, "-");
            }

            value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 358);
            if (value1 > 0) UpdateTextBlock(txtSetupMonitoring2Sensor, Res2Str("used"));
            else
            {
                UpdateTextBlock(txtSetupMonitoring2Sensor, Res2Str("unused"));
                UpdateTextBlock(this.txtMonitoring2, "-");
            }

            value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 359);
            if (value1 > 0) UpdateTextBlock(txtSetupMonitoring3Sensor, Res2Str("used"));
            else
            {
                UpdateTextBlock(txtSetupMonitoring3Sensor, Res2Str("unused"));
                UpdateTextBlock(this.txtMonitoring3, "-");
            }

            // Corrections for the outdoor, exhaust and mixed sensors are signed tenths and are
            // shown even when those sensors are flagged unused.
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 364);
            UpdateTextBlock(txtSetupOutdoorTempCorrection, string.Format("{0:F1}℃", value0 * 0.1));
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 365);
            UpdateTextBlock(txtSetupOutdoorHumidCorrection, string.Format("{0:F1}%", value0 * 0.1));
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 366);
            UpdateTextBlock(txtSetupExhaustTempCorrection, string.Format("{0:F1}℃", value0 * 0.1));
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 367);
            UpdateTextBlock(txtSetupExhaustHumidCorrection, string.Format("{0:F1}%", value0 * 0.1));
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 368);
            UpdateTextBlock(txtSetupMixTempCorrection, string.Format("{0:F1}℃", value0 * 0.1));
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 369);
            UpdateTextBlock(txtSetupMixHumidCorrection, string.Format("{0:F1}%", value0 * 0.1));

            // The CO2 set point and deviation are unsigned ppm and the correction is signed ppm
            // (-20 shows "-20ppm"). The input range limits come from registers 380 and 381.
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 373);
            UpdateTextBlock(txtSetupCO2, string.Format("{0}ppm", value1));

            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 374);
            UpdateTextBlock(txtSetupCO2Deviation, string.Format("{0}ppm", value1));

            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 375);
            UpdateTextBlock(txtSetupCO2Correction, string.Format("{0}ppm", value0));

            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 380);
            UpdateTextBlock(txtAIRangeSetupCO2LowerLimit, string.Format("{0}ppm", value1));

            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 381);
            UpdateTextBlock(txtAIRangeSetupCO2UpperLimit, string.Format("{0}ppm", value1));
           

            // Monitoring sensor corrections are signed tenths, so 12 shows "1.2℃".
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 376);
            UpdateTextBlock(txtSetupMonitoring1Correction, string.Format("{0:F1}℃", value0 * 0.1));

            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 377);
            UpdateTextBlock(txtSetupMonitoring2Correction, string.Format("{0:F1}℃", value0 * 0.1));

            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 378);
            UpdateTextBlock(txtSetupMonitoring3Correction, string.Format("{0:F1}℃", value0 * 0.1));

            // The defrost sensor correction is also scaled by 0.1 but formatted with "{0}" instead
            // of "{0:F1}", so its decimal digits follow default double formatting rather than a
            // fixed single digit.
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 379);
            UpdateTextBlock(txtSetupDefrostTemperCorrection, string.Format("{0}℃", value0 * 0.1));

            // A defrost cycle of 0 means unused; otherwise the value is shown in hours. The
            // defrost time is always shown in minutes, with no unused case.
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 298);
            if (value1 == 0) UpdateTextBlock(txtDefrostSetupCycle, Res2Str("unused"));
            else UpdateTextBlock(txtDefrostSetupCycle, string.Format("{0}{1}", value1, Res2Str("hours")));
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 299);
            UpdateTextBlock(txtDefrostSetupTime, string.Format("{0}{1}", value1, Res2Str("minute")));

            // Air-blow mode is manual only for 0; every nonzero value shows auto.
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 278);
            UpdateTextBlock(txtSetupAirBlowOPMode, (value1 == 0 ? Res2Str("manual") : Res2Str("auto")));
            // Defrost mode: 0 is fan, 1 heater, 2 fan and heater, and other values show the
            // literal "unknown".
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 279);
            if (value1 == 0) rString = Res2Str("fan");
            else if (value1 == 1) rString = Res2Str("heater");
            else if (value1 == 2) rString = Res2Str("fan_heater");
            else rString = "unknown";
            UpdateTextBlock(txtDefrostSetupMode, rString);

            // Air-blow delay: 0 shows unused, and any other value is shown in seconds.
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 280);
            UpdateTextBlock(txtDefrostSetupAirBlowDelay, (value1 == 0 ? Res2Str("unused") : string.Format("{0}{1}", value1, Res2Str("sec"))));

            // Fan proportional mode: 0 to 2 select the cooling, heating and constant-temperature
            // words, and anything else shows "-".
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 282);
            if (value1 == 0) UpdateTextBlock(txtFanPropSetupMode, Res2Str("cooling_mode"));
            else if (value1 == 1) UpdateTextBlock(txtFanPropSetupMode, Res2Str("heating_mode"));
            else if (value1 == 2) UpdateTextBlock(txtFanPropSetupMode, Res2Str("constant_temp_mode"));
            else UpdateTextBlock(txtFanPropSetupMode, "-");

            // Fan minimum and maximum run rates are raw percentages read through the IgnoreHighBit
            // helper.
            value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 283);
            UpdateTextBlock(txtFanPropSetupRunMin, string.Format("{0}%", value1));
            value1 = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 284);
            UpdateTextBlock(txtFanPropSetupRunMax, string.Format("{0}%", value1));

            // Defrost operation: 0 is unused, 1 cycle, 2 compressor run time, 3 temperature, and
            // anything else shows the literal "unknown".
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 285);
            if (value1 == 0) rString = Res2Str("unused");
            else if (value1 == 1) rString = Res2Str("cycle");
            else if (value1 == 2) rString = Res2Str("comp_run_time");
            else if (value1 == 3) rString = Res2Str("temper");
            else rString = "unknown";
            UpdateTextBlock(txtDefrostSetupOperation, rString);

            // The defrost cooling delay is in seconds and the defrost alarm delay in minutes; both
            // show unused for 0.
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 286);
            UpdateTextBlock(txtDefrostSetupCoolingDelay, (value1 == 0 ? Res2Str("unused") : string.Format("{0}{1}", value1, Res2Str("sec"))));
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 287);
            UpdateTextBlock(txtDefrostSetupAlarmDelay, (value1 == 0 ? Res2Str("unused") : string.Format("{0}{1}", value1, Res2Str("minute"))));

            // Lamp control has only 0 (unused) and 1 (used); other values show "-".
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 288);
            if (value1 == 0) UpdateTextBlock(txtLampControl, Res2Str("unused"));
            else if (value1 == 1) UpdateTextBlock(txtLampControl, Res2Str("used"));
            else UpdateTextBlock(txtLampControl, "-");

            // Register 291 is shown here on every call, while the same register feeds
            // curDefrostTemperSet only when the defrost sensor flag is on.
            value0 = Util.CalAddress.mGetConverterAddrToInt16(data, 291);
            UpdateTextBlock(txtDefrostSetupDefrostStart, string.Format("{0:F1}℃", value0 * 0.1));

            // The CO2 proportional limits are read with mGetConverterAddrToLowByte instead of the
            // UInt16 helpers and shown as percentages.
            value1 = Util.CalAddress.mGetConverterAddrToLowByte(data, 292);
            UpdateTextBlock(txtSetupCO2PropMin, string.Format("{0}%", value1));
            value1 = Util.CalAddress.mGetConverterAddrToLowByte(data, 293);
            UpdateTextBlock(txtSetupCO2PropMax, string.Format("{0}%", value1));

            // The graph receives ten values in a fixed order: main temperature, humidity and CO2,
            // then the outdoor, exhaust and mixed temperature/humidity pairs, then the defrost
            // temperature. Readings from blocks skipped by a sensor flag are passed as 0.
            UpdateRealtimeGraph(curT, curH, curCO2, curOT, curOH, curET, curEH, curMT, curMH, curDT);

            // Humidifier type codes 0 to 4 map to the unused, electrode, heat type,
            // direct-proportional and inverse-proportional words.
            value1 = Util.CalAddress.mGetConverterAddrToLowByte(data, 294);
            if (value1 == 0) rString = Res2Str("unused");
            else if (value1 == 1) rString = Res2Str("electrode");
            else if (value1 == 2) rString = Res2Str("heat_type");
            else if (value1 == 3) rString = Res2Str("direct_prop");
            else if (value1 == 4) rString = Res2Str("inverse_prop");
            UpdateTextBlock(txtSetupHumidifierType, rString);
            // Electrode voltage codes 0 to 4 map to fixed strings from 220V to 480V; for example,
            // 2 shows "440V".
            value1 = Util.CalAddress.mGetConverterAddrToLowByte(data, 295);
            if (value1 == 0) rString = "220V";
            else if (value1 == 1) rString = "380V";
            else if (value1 == 2) rString = "440V";
            else if (value1 == 3) rString = "460V";
            else if (value1 == 4) rString = "480V";
            UpdateTextBlock(txtSetupElectrodeVolt, rString);
            // Electrode capacity and drain count come from mGetConverterAddrToLowByte and are
            // shown with the kg and count labels.
            value1 = Util.CalAddress.mGetConverterAddrToLowByte(data, 296);
            UpdateTextBlock(txtSetupElectrodeCapacity, string.Format("{0}kg", value1));
            value1 = Util.CalAddress.mGetConverterAddrToLowByte(data, 297);
            UpdateTextBlock(txtSetupElectrodeDranCount, string.Format("{0}{1}", value1, Res2Str("count")));

            // Lamp cycle and lamp on time are shown as raw minutes.
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 289);
            UpdateTextBlock(txtLampCycle, string.Format("{0}{1}", value1, Res2Str("minute")));
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 290);
            UpdateTextBlock(txtLampOn, string.Format("{0}{1}", value1, Res2Str("minute")));

            // Compressor restart delay: 0 shows unused, and any other value is shown in seconds.
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 316);
            UpdateTextBlock(txtSetupCompRestartDelay, (value1 == 0 ? Res2Str("unused") : string.Format("{0}{1}", value1, Res2Str("sec"))));


            // Humidify output type: 0 shows the continuity word and 1 the cycle word.
            value1 = Util.CalAddress.mGetConverterAddrToLowByte(data, 317);
            if (value1 == 0) rString = Res2Str("continuity");
            else if (value1 == 1) rString = Res2Str("cycle");
            UpdateTextBlock(txtSetupHumidOutputType, rString);

            // Humidify output time and cycle are shown as raw seconds.
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 318);
            UpdateTextBlock(txtSetupHumidOutputTime, string.Format("{0}{1}", value1, Res2Str("sec")));
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 319);
            UpdateTextBlock(txtSetupHumidOutputCycle, string.Format("{0}{1}", value1, Res2Str("sec")));

            // Register 370 sets bSchedudleEnable as well as the label: 0 clears the field, 1 sets
            // it, and other values leave it as it was.
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 370);
            if (value1 == 0)
            {
                rString = Res2Str("unused");
                bSchedudleEnable = false;
            }
            else if (value1 == 1)
            {
                rString = Res2Str("used");
                bSchedudleEnable = true;
            }
            UpdateTextBlock(txtScheduleUse, rString);
            // The schedule step count is accepted only from 1 to 10; for example, 0 or 11 shows
            // "unknown".
            value1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 371);
            if (value1 > 0 && value1 <=10) rString = string.Format("{0}{1}", value1, Res2Str("step_2"));
            else rString = "unknown";
            UpdateTextBlock(txtScheduleStep, rString);

            // RefreshSchedule runs last, after bSchedudleEnable has been updated from this
            // snapshot.
            RefreshSchedule();
        }

        
    }
}
