/*
 * Shows one controller's live state and settings from a raw register snapshot, and opens setup
 * prompts that send edited values back to it. UpdateUI decodes the byte array with the CalAddress
 * helpers into LED images, formatted text blocks, row heights, HVAC border styles and animation
 * states. The per-crop schedule is read from controller.recent_data instead of from that array.
 * Click handlers call base-class setup methods by register address and pass the cached raw value
 * found at recent_data[address - 200]. A one-second DispatcherTimer blinks the remote-stop label
 * from a flag that UpdateUI sets, and InitializeUI blanks the same controls; the scratch fields
 * sData, usData and sValue are shared by UpdateUI and its helpers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using XProtocol.SetupWindows;
using Util;

using Common;

namespace XProtocol.DetailView
{
    public partial class DV_UCCAContainer_V203 : BaseDetailView
    {
        /// <summary>
        /// Border styles for the HVAC state indicators, looked up in Init. If a resource key is
        /// missing, the 'as' cast yields null instead of throwing, and SetHVACStateCall then
        /// assigns a null style.
        /// </summary>
        Style hvacOnStyle = null;
        Style hvacOffStyle = null;

        /// <summary>
        /// Drives the remote-stop blink. It is created and started in Init, then started again on
        /// Loaded and stopped on Unloaded.
        /// </summary>
        DispatcherTimer tFlicker;

        /// <summary>
        /// Scratch values shared by UpdateUI and the Set* helpers: sData holds signed 16-bit reads,
        /// usData unsigned reads and sValue formatted text. SetZeroToUnusedItem overwrites usData
        /// and sValue, and SetUnusedItem overwrites sData and sValue, so a value has to be read
        /// again after any helper call rather than carried across it.
        /// </summary>
        short sData;
        ushort usData;
        string sValue;
        /// <summary>
        /// Holds the signed byte that UpdateUI reads for the CO₂ calibration display, scaled by
        /// 0.01 before formatting.
        /// </summary>
        sbyte sbyte1;
        /// <summary>
        /// Byte position in the data array of the register group being decoded. UpdateUI reassigns
        /// it before each group; SetInputContact declares its own local with the same name, which
        /// hides this field.
        /// </summary>
        int index;
        /// <summary>
        /// Written by UpdateUI from register 242 and read by tFlicker_Tick. This flag is the only
        /// link between incoming data and the blinking label.
        /// </summary>
        bool bRemoteStop = false;

        /// <summary>
        /// Ordinal values are the raw numbers held in register 380, with APPLE as 0 through PEAR as
        /// 4. The order must stay in step with the MakeItemName cases, the list built in
        /// btnCASetupFruit_Click, and the per-crop address switches in UpdateSchedule,
        /// SetStoreDuration and SetItemAir. Reordering it would shift every one of those mappings.
        /// </summary>
        enum FRUIT
        {
            APPLE,
            PERSIMMON,
            PEACH,
            GRAPE,
            PEAR
        };

        /// <summary>
        /// Crop decoded by the most recent UpdateUI. UpdateSchedule, SetStoreDuration and
        /// SetItemAir choose their register addresses from it. Until the first update it stays
        /// APPLE, so the schedule addresses for the first crop are used.
        /// </summary>
        FRUIT fruit = FRUIT.APPLE;


        /// <summary>
        /// Leaves controller at whatever the base class holds. The schedule helpers return early
        /// while it is null, and the power and defrost image handlers show an error box. The other
        /// setup handlers read controller.recent_data directly.
        /// </summary>
        public DV_UCCAContainer_V203()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Stores the controller before Init runs and writes the supplied name into
        /// txtDetailController. Every setup handler and the schedule display later read this
        /// controller's recent_data cache.
        /// </summary>
        public DV_UCCAContainer_V203(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);

            Init();
        }

        /// <summary>
        /// The timer starts in every constructor and runs while the view is loaded.
        /// </summary>
        private void Init()
        {
            // Both keys must exist in this control's Resources. Otherwise the HVAC borders get a
            // null style when their state changes.
            hvacOnStyle = Resources["HVACStateON"] as Style;
            hvacOffStyle = Resources["HVACStateOFF"] as Style;
            // With a one-second interval each tick flips the label, so while remote stop is active
            // the label is visible for one second and hidden for the next.
            tFlicker = new DispatcherTimer();
            tFlicker.Interval = new TimeSpan(0, 0, 1);
            tFlicker.Tick += tFlicker_Tick;
            tFlicker.Start();
            // Restarting on Loaded and stopping on Unloaded limits the ticks to the time the view
            // is part of the visual tree. The view can be unloaded and loaded again without
            // creating a second timer.
            Loaded += (s, e) => tFlicker.Start();
            Unloaded += (s, e) => tFlicker.Stop();
        }

        /// <summary>
        /// While bRemoteStop is set, flips txtRemoteStop between shown and hidden on every tick,
        /// based on its current Visibility. When the flag clears, the next tick hides the label, so
        /// it can stay visible for up to one second after an update turns remote stop off.
        /// </summary>
        private void tFlicker_Tick(object sender, EventArgs e)
        {
            if (bRemoteStop) {
                if (txtRemoteStop.Visibility == Visibility.Visible)
                    ShowControl(txtRemoteStop, false);
                else
                    ShowControl(txtRemoteStop, true);
            }
            else
                ShowControl(txtRemoteStop, false);
                
        }

        /// <summary>
        /// Queues the style change on the border's dispatcher with BeginInvoke and returns at once.
        /// This lets UpdateUI call it without being on that element's UI thread; the change is
        /// applied later, in queue order.
        /// </summary>
        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }

        /// <summary>
        /// Runs on the border's dispatcher and picks the ON or OFF style from the flag. Repeated
        /// calls with the same flag assign the same style again.
        /// </summary>
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }

        /// <summary>
        /// Same dispatcher-queued pattern as SetHVACState, used for the grid rows that hold the
        /// optional sensor readings.
        /// </summary>
        private delegate void ShowKeyValueDelegate(RowDefinition rdef, bool bShow);
        private void ShowKeyValue(RowDefinition rdef, bool bShow)
        {
            rdef.Dispatcher.BeginInvoke(new ShowKeyValueDelegate(ShowKeyValueCallback), rdef, bShow);
        }

        /// <summary>
        /// A 45-pixel row shows the reading; a zero-height row collapses it. The TextBlock inside
        /// keeps its last text, so a reading reappears unchanged when its row is shown again before
        /// new data arrives.
        /// </summary>
        private void ShowKeyValueCallback(RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }

        /// <summary>
        /// Decodes one register snapshot into every display on the view. Null and empty arrays are
        /// ignored. Every other read assumes the array reaches the highest address decoded here.
        /// The crop is read first because both the crop text and UpdateSchedule near the end depend
        /// on the fruit field.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            // Casts the raw register 380 value straight to FRUIT. A value above 4 is kept as is
            // and falls to the default branches, which show "unknown" and leave the schedule
            // unchanged.
            fruit = (FRUIT)CalAddress.mGetConverterAddrToUInt16(data, 380);
            // Registers 296, 297 and 298 are sensor-use settings. Any nonzero value in 296 or 297
            // counts as enabled, and the 298 value is kept as a number because 1 and 2 select
            // different range labels later. The same three values gate the optional key-value rows
            // and fill the sensor setup texts.
            usData = CalAddress.mGetConverterAddrToUInt16(data, 296);
            bool bEnableTempSensor = usData > 0;
            usData = CalAddress.mGetConverterAddrToUInt16(data, 297);
            bool bEnableHumiSensor = usData > 0;
            usData = CalAddress.mGetConverterAddrToUInt16(data, 298);
            int AIn3_use = usData;

            // mGetConverterAddressPos gives the byte position of register 207. The byte at +1
            // holds bits 0x01 to 0x80, and each bit drives one output LED. The animation block at
            // the end reads these same bits again.
            index = CalAddress.mGetConverterAddressPos(207) + 1;

            //system output
            SetLEDForSystem(data[index], 0x01, imgOutputVentilator);    
            SetLEDForSystem(data[index], 0x02, imgOutputUCFan);         
            SetLEDForSystem(data[index], 0x04, imgOutputSV1);           
            SetLEDForSystem(data[index], 0x08, imgOutputComp1);         
            SetLEDForSystem(data[index], 0x10, imgOutputSV2);           
            SetLEDForSystem(data[index], 0x20, imgOutputComp2);         
            SetLEDForSystem(data[index], 0x40, imgOutputRH1);           
            SetLEDForSystem(data[index], 0x80, imgOutputRH2);           

            // Register 208 carries eight more output bits. Bit 0x04 (imgOutputDF) is also one of
            // the conditions for the defrost animation.
            index = CalAddress.mGetConverterAddressPos(208) + 1;
            SetLEDForSystem(data[index], 0x01, imgOutputHH);    
            SetLEDForSystem(data[index], 0x02, imgOutputDH);    
            SetLEDForSystem(data[index], 0x04, imgOutputDF);    
            SetLEDForSystem(data[index], 0x08, imgOutputAirVOn);
            SetLEDForSystem(data[index], 0x10, imgOutputAirVOff);
            SetLEDForSystem(data[index], 0x20, imgOutputNitVOn);
            SetLEDForSystem(data[index], 0x40, imgOutputNitVOff);
            SetLEDForSystem(data[index], 0x80, imgOutputETHC);  

            // Only bits 0x01 and 0x08 of register 209 are shown; the other bits of this byte are
            // not read.
            index = CalAddress.mGetConverterAddressPos(209) + 1;
            SetLEDForSystem(data[index], 0x01, imgOutputNGT);   
            SetLEDForSystem(data[index], 0x08, imgOutputWarning);

            // Key values are signed tenths. For example, raw 235 becomes "23.5℃" and raw -12
            // becomes "-1.2℃". The F1 format always shows exactly one decimal.
            sData = CalAddress.mGetConverterAddrToInt16(data, 215);
            sValue = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtKeyValue1, sValue);

            sData = CalAddress.mGetConverterAddrToInt16(data, 216);
            sValue = string.Format("{0:F1}%", sData * 0.1);
            UpdateTextBlock(txtKeyValue2, sValue);

            // The reading is refreshed only while its sensor is enabled, but the row height is set
            // every time. A disabled sensor's row collapses and keeps its stale text hidden.
            if (bEnableTempSensor) {
                sData = CalAddress.mGetConverterAddrToInt16(data, 218);
                sValue = string.Format("{0:F1}%", sData * 0.1);
                UpdateTextBlock(txtKeyValue3, sValue);
            }
            ShowKeyValue(rdefKeyValue3, bEnableTempSensor);

            if (bEnableHumiSensor) {
                sData = CalAddress.mGetConverterAddrToInt16(data, 219);
                sValue = string.Format("{0:F1}%", sData * 0.1);
                UpdateTextBlock(txtKeyValue4, sValue);
            }
            ShowKeyValue(rdefKeyValue4, bEnableHumiSensor);

            // The third analog input is in hundredths, so raw 325 becomes "3.25%". Unlike the two
            // rows above, each branch sets the row height directly.
            if (AIn3_use > 0) {
                sData = CalAddress.mGetConverterAddrToInt16(data, 220);
                sValue = string.Format("{0:F2}%", sData * 0.01);
                UpdateTextBlock(txtKeyValue5, sValue);
                ShowKeyValue(rdefKeyValue5, true);
            }
            else
                ShowKeyValue(rdefKeyValue5, false);

            // Register 238 is a countdown in minutes to defrost start, split into hours and
            // zero-padded minutes. For example, 125 gives 125/60 = 2 and 125%60 = 5, shown as 2
            // and "05". Register 239 is read only when 238 is zero.
            usData = CalAddress.mGetConverterAddrToUInt16(data, 238);
            if(usData > 0) {
                sValue = string.Format("{0}시간 {1:D2}분 후 제상 시작", (usData / 60), (usData % 60));
                UpdateTextBlock(txtDefrostTime, sValue);
            }
            else {
                // Register 239 is a countdown in seconds to defrost end, split the same way: 75
                // gives 1 and "15". When both registers are zero, the text is cleared.
                usData = CalAddress.mGetConverterAddrToUInt16(data, 239);
                if (usData > 0) {
                    sValue = string.Format("{0}분 {1:D2}초 후 제상 종료", (usData / 60), (usData % 60));
                    UpdateTextBlock(txtDefrostTime, sValue);
                }
                else {
                    UpdateTextBlock(txtDefrostTime, "");
                }
            }

            // Registers 240 and 241 are second counts, shown as raw numbers. 240 takes priority,
            // 241 is read only when 240 is zero, and when both are zero the text is cleared.
            usData = CalAddress.mGetConverterAddrToUInt16(data, 240);
            if(usData > 0) {
                sValue = string.Format("{0}초 후 운전 정지", usData);
                UpdateTextBlock(txtOutageRecovery, sValue);
            }
            else {
                usData = CalAddress.mGetConverterAddrToUInt16(data, 241);
                if (usData > 0) {
                    sValue = string.Format("{0}초 후 운전 시작", usData);
                    UpdateTextBlock(txtOutageRecovery, sValue);
                }
                else {
                    UpdateTextBlock(txtOutageRecovery, "");
                }
            }

            // Only the flag is updated here. The visible blink comes from tFlicker_Tick, so the
            // label reacts within one tick.
            usData = CalAddress.mGetConverterAddrToUInt16(data, 242);
            bRemoteStop = usData > 0 ;

            // Register 261 holds run-state bits: 0x01 drives the power image, 0x20 the defrost
            // image, and 0x02 to 0x10 the four HVAC borders. imgPower_MouseUp and
            // imgDefrost_MouseUp toggle the same 0x01 and 0x20 bits through the cached value of
            // this register.
            index = CalAddress.mGetConverterAddressPos(261) + 1;
            SetImagePowerButton(imgPower, data[index], 0x01);
            SetImageDefrostButton(imgDefrost, data[index], 0x20);

            // Each border is set both when its bit is on and when it is off, so a bit that clears
            // on a later update returns the border to the OFF style.
            if((data[index] & 0x02) > 0)    SetHVACState(bdCooing, true);else SetHVACState(bdCooing, false);
            if((data[index] & 0x04) > 0)    SetHVACState(bdHeating, true);else SetHVACState(bdHeating, false);
            if((data[index] & 0x08) > 0)    SetHVACState(bdHumid, true);else SetHVACState(bdHumid, false);
            if((data[index] & 0x10) > 0)    SetHVACState(bdDehumid, true); else SetHVACState(bdDehumid, false);

            // For register 262, the byte at pos+1 holds the fan and sensor warning bits. The byte
            // at pos, read below as index - 1, holds the compressor and pressure warning bits.
            index = CalAddress.mGetConverterAddressPos(262) + 1;

            SetLEDForWarning(data[index], 0x01, imgWarnFan);                
            SetLEDForWarning(data[index], 0x02, imgWarnUCFan);              
            SetLEDForWarning(data[index], 0x04, imgWarnTemperSensor);       
            SetLEDForWarning(data[index], 0x08, imgWarnHumiSensor);         
            SetLEDForWarning(data[index], 0x10, imgWarnSensor1);            
            SetLEDForWarning(data[index], 0x20, imgWarnSensor2);            
            SetLEDForWarning(data[index], 0x40, imgWarnSensor3);            
            SetLEDForWarning(data[index], 0x80, imgWarnSensor4);            
             
            // index - 1 is the first byte of the same register, so these eight warnings come from
            // the same 16-bit value as the ones above.
            SetLEDForWarning(data[index - 1], 0x01, imgWarnComp1);      
            SetLEDForWarning(data[index - 1], 0x02, imgWarnComp2);      
            SetLEDForWarning(data[index - 1], 0x04, imgWarnLP1);        
            SetLEDForWarning(data[index - 1], 0x08, imgWarnHP1);        
            SetLEDForWarning(data[index - 1], 0x10, imgWarnLP2);        
            SetLEDForWarning(data[index - 1], 0x20, imgWarnHP2);        
            SetLEDForWarning(data[index - 1], 0x40, imgWarnLP1Unstable);
            SetLEDForWarning(data[index - 1], 0x80, imgWarnLP2Unstable);

            // Register 263 follows the same two-byte layout as 262. Only the lower six bits of its
            // first byte (0x01 to 0x20) are shown.
            index = CalAddress.mGetConverterAddressPos(263) + 1;

            SetLEDForWarning(data[index], 0x01, imgWarnINT1);               
            SetLEDForWarning(data[index], 0x02, imgWarnINT2);               
            SetLEDForWarning(data[index], 0x04, imgWarnOverheatingTC);      
            SetLEDForWarning(data[index], 0x08, imgWarnSupercoolingTC);     
            SetLEDForWarning(data[index], 0x10, imgWarnLowTemper);          
            SetLEDForWarning(data[index], 0x20, imgWarnHighTemper);         
            SetLEDForWarning(data[index], 0x40, imgWarnLowHumi);            
            SetLEDForWarning(data[index], 0x80, imgWarnHighHumi);           

            SetLEDForWarning(data[index - 1], 0x01, imgWarnO2Low);          
            SetLEDForWarning(data[index - 1], 0x02, imgWarnO2High);         
            SetLEDForWarning(data[index - 1], 0x04, imgWarnCO2Low);         
            SetLEDForWarning(data[index - 1], 0x08, imgWarnCO2High);        
            SetLEDForWarning(data[index - 1], 0x10, imgWarnRP);             
            SetLEDForWarning(data[index - 1], 0x20, imgWarnSensor);

            // Register 265 holds one contact-type bit per input, from 0x0001 to 0x1000.
            // SetInputContact chooses the byte that holds each bit, so masks above 0x80 can be
            // passed in their 16-bit form.
            SetInputContact(txtCPVentilator, data, 265, 0x0001);
            SetInputContact(txtCPUCFan, data, 265, 0x0002);
            SetInputContact(txtCPComp1, data, 265, 0x0004);
            SetInputContact(txtCPLP1, data, 265, 0x0008);
            SetInputContact(txtCPHP1, data, 265, 0x0010);
            SetInputContact(txtCPINT1, data, 265, 0x0020);
            SetInputContact(txtCPComp2, data, 265, 0x0040);
            SetInputContact(txtCPLP2, data, 265, 0x0080);
            SetInputContact(txtCPHP2, data, 265, 0x0100);
            SetInputContact(txtCPINT2, data, 265, 0x0200);
            SetInputContact(txtCPSHTC, data, 265, 0x0400);
            SetInputContact(txtCPSCTC, data, 265, 0x0800);
            SetInputContact(txtCPRP, data, 265, 0x1000);

            // Input-sense times for registers 267 to 280. Zero shows the unused label, and any
            // other value is shown as a second count.
            SetISTime(txtISSetupVentilator, data, 267);
            SetISTime(txtISSetupUCFan, data, 268);
            SetISTime(txtISSetupComp1, data, 269);
            SetISTime(txtISSetupLP1, data, 270);
            SetISTime(txtISSetupHP1, data, 271);
            SetISTime(txtISSetupINT1, data, 272);
            SetISTime(txtISSetupComp2, data, 273);
            SetISTime(txtISSetupLP2, data, 274);
            SetISTime(txtISSetupHP2, data, 275);
            SetISTime(txtISSetupINT2, data, 276);
            SetISTime(txtISSetupSHTC, data, 277);
            SetISTime(txtISSetupSCTC, data, 278);
            SetISTime(txtISSetupRP, data, 279);
            SetISTime(txtISSetupRemote, data, 280);

            // Accumulated run hours for registers 285 to 293, shown as raw unsigned counts
            // followed by the localized hours suffix.
            usData = CalAddress.mGetConverterAddrToUInt16(data, 285);
            UpdateTextBlock(txtAccumTimeVentilator, string.Format("{0}{1}", usData, Res2Str("hours")));

            usData = CalAddress.mGetConverterAddrToUInt16(data, 286);
            UpdateTextBlock(txtAccumTimeUCFan, string.Format("{0}{1}", usData, Res2Str("hours")));

            usData = CalAddress.mGetConverterAddrToUInt16(data, 287);
            UpdateTextBlock(txtAccumTimeComp1, string.Format("{0}{1}", usData, Res2Str("hours")));

            usData = CalAddress.mGetConverterAddrToUInt16(data, 288);
            UpdateTextBlock(txtAccumTimeComp2, string.Format("{0}{1}", usData, Res2Str("hours")));

            usData = CalAddress.mGetConverterAddrToUInt16(data, 289);
            UpdateTextBlock(txtAccumTimeRH1, string.Format("{0}{1}", usData, Res2Str("hours")));

            usData = CalAddress.mGetConverterAddrToUInt16(data, 290);
            UpdateTextBlock(txtAccumTimeRH2, string.Format("{0}{1}", usData, Res2Str("hours")));

            usData = CalAddress.mGetConverterAddrToUInt16(data, 291);
            UpdateTextBlock(txtAccumTimeHH, string.Format("{0}{1}", usData, Res2Str("hours")));

            usData = CalAddress.mGetConverterAddrToUInt16(data, 292);
            UpdateTextBlock(txtAccumTimeDH, string.Format("{0}{1}", usData, Res2Str("hours")));

            usData = CalAddress.mGetConverterAddrToUInt16(data, 293);
            UpdateTextBlock(txtAccumTimeDF, string.Format("{0}{1}", usData, Res2Str("hours")));

            // Both texts reuse the enable flags read from registers 296 and 297 at the top of
            // UpdateUI, so they always agree with the row visibility of the third and fourth key
            // values.
            UpdateTextBlock(txtSensorSetupDefrost, bEnableTempSensor ? "사용함" : Res2Str("unused"));
            UpdateTextBlock(txtSensorSetupO2, bEnableHumiSensor ? "사용함" : Res2Str("unused"));

            // Register 298 is shown as a label: 0 gives the unused text, 1 gives "0.0~5.0%" and 2
            // gives "0.0~25.0%". These three labels match the list built in
            // btnSensorSetupCO2_Click.
            if (AIn3_use == 0)
                sValue = Res2Str("unused");
            else if (AIn3_use == 1)
                sValue = "0.0~5.0%";
            else if (AIn3_use == 2)
                sValue = "0.0~25.0%";
            UpdateTextBlock(txtSensorSetupCO2, sValue);

            // Calibration offsets are signed tenths, so raw -15 becomes "-1.5℃".
            sData = CalAddress.mGetConverterAddrToInt16(data, 304);
            sValue = string.Format("{0:F1}℃", sData*0.1);
            UpdateTextBlock(txtSensorSetupDefrostTemperCal, sValue);

            sData = CalAddress.mGetConverterAddrToInt16(data, 305);
            sValue = string.Format("{0:F1}%", sData*0.1);
            UpdateTextBlock(txtSensorSetupO2Cal, sValue);

            // The CO₂ calibration is read as a signed byte through
            // mGetConverterAddrToSByteIgnoreHighBit and shown in hundredths. For example, -25
            // becomes "-0.25%", which lies within the ±0.5 range that btnSensorSetupCO2Cal_Click
            // offers.
            sbyte1 = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 306);
            sValue = string.Format("{0:F2}%", sbyte1*0.01);
            UpdateTextBlock(txtSensorSetupCO2Cal, sValue);

            // AO calibrations are whole-percent signed values shown without scaling, which matches
            // the scale of 1 used by their setup buttons.
            sData = CalAddress.mGetConverterAddrToInt16(data, 314);
            sValue = string.Format("{0}%", sData);
            UpdateTextBlock(txtAOSetupAO1Cal, sValue);

            sData = CalAddress.mGetConverterAddrToInt16(data, 315);
            sValue = string.Format("{0}%", sData);
            UpdateTextBlock(txtAOSetupAO2Cal, sValue);

            sData = CalAddress.mGetConverterAddrToInt16(data, 322);
            sValue = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtSensorSetupControlTemperCal, sValue);

            sData = CalAddress.mGetConverterAddrToInt16(data, 323);
            sValue = string.Format("{0:F1}%", sData * 0.1);
            UpdateTextBlock(txtSensorSetupControlHumiCal, sValue);

            // Zero in register 324 means unused. Any other value is the cycle in hours.
            SetZeroToUnusedItem(data, 324, Res2Str("hours"), txtSetupEthyleneRemoveCycle);

            // Register 325 has two special values: 0 shows OFF and 61 shows ON, while any other
            // value is a minute count. 61 is one past the 1–60 minute range offered by
            // btnSetupEthyleneRemoveTime_Click, and that handler lists 0 and 61 as named choices
            // beside the numeric range.
            usData = CalAddress.mGetConverterAddrToUInt16(data, 325);
            if (usData == 0)
                sValue = "OFF";
            else if (usData == 61)
                sValue = "ON";
            else
                sValue = string.Format("{0}분", usData);
            UpdateTextBlock(txtSetupEthyleneRemoveTime, sValue);

            // Register 326 is a zero-based stage number, and 3 marks completion. Otherwise the
            // text shows the stage plus one (raw 0 shows stage 1), the elapsed days from register
            // 236 and the total days from register 234.
            if (CalAddress.mGetConverterAddrToUInt16(data, 326) == 3)
            {
                sValue = "완료";
            }
            else
            {
                sValue = string.Format("{0}단계 {1}일 진행중. 총 {2}일 저장", CalAddress.mGetConverterAddrToUInt16(data, 326)+1, CalAddress.mGetConverterAddrToUInt16(data, 236), CalAddress.mGetConverterAddrToUInt16(data, 234));
            }
            UpdateTextBlock(txtStep, sValue);

            // Setpoints and deviations are signed tenths and use the same registers (330 to 335)
            // that the btnSetup*_Click handlers edit with a scale of 10.
            sData = CalAddress.mGetConverterAddrToInt16(data, 330);
            sValue = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtSetupTemper, sValue);

            sData = CalAddress.mGetConverterAddrToInt16(data, 331);
            sValue = string.Format("{0:F1}%", sData * 0.1);
            UpdateTextBlock(txtSetupHumi, sValue);

            sData = CalAddress.mGetConverterAddrToInt16(data, 332);
            sValue = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtSetupCoolingDev, sValue);

            sData = CalAddress.mGetConverterAddrToInt16(data, 333);
            sValue = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtSetupHeatingDev, sValue);

            sData = CalAddress.mGetConverterAddrToInt16(data, 334);
            sValue = string.Format("{0:F1}%", sData * 0.1);
            UpdateTextBlock(txtSetupHumiDev, sValue);

            sData = CalAddress.mGetConverterAddrToInt16(data, 335);
            sValue = string.Format("{0:F1}%", sData * 0.1);
            UpdateTextBlock(txtSetupDehumiDev, sValue);

            sData = CalAddress.mGetConverterAddrToInt16(data, 337);
            sValue = string.Format("{0:F1}℃", sData * 0.1);
            UpdateTextBlock(txtOPSystemSetupAirValve1Dev, sValue);

            // Delay and timing registers use zero to mean unused. Other values are shown with the
            // seconds or minutes suffix, and the matching buttons pass 0 as the unused sentinel.
            SetZeroToUnusedItem(data, 338, Res2Str("sec"), txtCASetupOutageRecovery);
            SetZeroToUnusedItem(data, 339, Res2Str("sec"), txtCASetupStopDelay);

            // Enumerated settings map each known raw value to a label and show "unknown" for any
            // other value, so new values from the controller appear but are not named.
            usData = CalAddress.mGetConverterAddrToUInt16(data, 340);
            if(usData == 0)
                sValue = Res2Str("manual");
            else if(usData == 1)
                sValue = Res2Str("auto");
            else if (usData == 2)
                sValue = "교반";
            else
                sValue = "unknown"; 
            UpdateTextBlock(txtCASetupAirblowType, sValue);

            SetZeroToUnusedItem(data, 341, Res2Str("minute"), txtCASetupMixingRunTime);
            SetZeroToUnusedItem(data, 342, Res2Str("minute"), txtCASetupMixingStopTime);

            SetZeroToUnusedItem(data, 343, Res2Str("sec"), txtCASetupPumpDown);
            SetZeroToUnusedItem(data, 344, Res2Str("sec"), txtCASetupCoolingDelay);
            SetZeroToUnusedItem(data, 345, Res2Str("sec"), txtCASetupHeatingDelay);
            SetZeroToUnusedItem(data, 346, Res2Str("sec"), txtCASetupCompDelay);

            usData = CalAddress.mGetConverterAddrToUInt16(data, 348);
            if(usData == 0)
                sValue = Res2Str("unused");
            else if (usData == 1)
                sValue = Res2Str("step1");
            else if (usData == 2)
                sValue = Res2Str("step2");
            else
                sValue = "unknown";
            UpdateTextBlock(txtOPSystemSetupCoolingStep, sValue);

            // Register 349 uses the same value-to-label mapping as register 348.
            usData = CalAddress.mGetConverterAddrToUInt16(data, 349);
            if (usData == 0)
                sValue = Res2Str("unused");
            else if (usData == 1)
                sValue = Res2Str("step1");
            else if (usData == 2)
                sValue = Res2Str("step2");
            else
                sValue = "unknown";
            UpdateTextBlock(txtOPSystemSetupHeatingStep, sValue);

            // Registers 350 and 351 share one two-value mapping shown with fixed Korean labels.
            // Their setup buttons build the list from localized resource strings instead.
            usData = CalAddress.mGetConverterAddrToUInt16(data, 350);
            if(usData == 0)
                sValue = "순차교번";
            else if(usData == 1)
                sValue = "적산교번";
            else
                sValue = "unknown";
            UpdateTextBlock(txtOPSystemSetupCoolingSwitching, sValue);

            usData = CalAddress.mGetConverterAddrToUInt16(data, 351);
            if (usData == 0)
                sValue = "순차교번";
            else if (usData == 1)
                sValue = "적산교번";
            else
                sValue = "unknown";
            UpdateTextBlock(txtOPSystemSetupHeatingSwitching, sValue);

            usData = CalAddress.mGetConverterAddrToUInt16(data, 352);
            if(usData == 0)
                sValue = Res2Str("unused");
            else if(usData == 1)
                sValue = Res2Str("used");
            else
                sValue = "unknown";
            UpdateTextBlock(txtOPSystemSetupHumiStep, sValue);

            usData = CalAddress.mGetConverterAddrToUInt16(data, 353);
            if(usData == 0)
                sValue = Res2Str("unused");
            else if(usData == 1)
                sValue = Res2Str("cooling_defrost");
            else if(usData == 2)
                sValue = "제습출력";
            else
                sValue = "unknown";
            UpdateTextBlock(txtOPSystemSetupDehumiStep, sValue);

            usData = CalAddress.mGetConverterAddrToUInt16(data, 354);
            if(usData == 0)
                sValue = Res2Str("natural");
            else if(usData == 1)
                sValue = Res2Str("heater");
            else
                sValue = "unknown";
            UpdateTextBlock(txtDefrostSetupType, sValue);

            // Defrost cycle hours (355) and run minutes (356) are shown as raw counts with fixed
            // Korean unit suffixes and no unused case.
            usData = CalAddress.mGetConverterAddrToUInt16(data, 355);
            sValue = string.Format("{0}시간", usData);
            UpdateTextBlock(txtDefrostSetupCycle, sValue);

            usData = CalAddress.mGetConverterAddrToUInt16(data, 356);
            sValue = string.Format("{0}분", usData);
            UpdateTextBlock(txtDefrostSetupRunTime, sValue);

            SetZeroToUnusedItem(data, 357, Res2Str("sec"), txtDefrostSetupFanDelayAfterDefrost);
            SetZeroToUnusedItem(data, 358, Res2Str("sec"), txtDefrostSetupCoolingDelayAfterDefrost);

            // Register 359 uses -451 as its unused sentinel, one tenth below the -45.0 lower bound
            // that btnDefrostSetupDefrostFinTemper_Click enforces. Any other value is divided by
            // 10, so raw 125 becomes "12.5℃".
            SetUnusedItem(data, 359, "℃", -451, 10, txtDefrostSetupDefrostFinTemper);

            usData = CalAddress.mGetConverterAddrToUInt16(data, 360);
            if(usData == 0)
                sValue = Res2Str("unused");
            else if(usData == 1)
                sValue = Res2Str("cycle");
            else if(usData == 2)
                sValue = "콤프적산";
            else
                sValue = "unknown";
            UpdateTextBlock(txtDefrostSetup, sValue);

            // Register 361 holds a compressor run-time count shown in hours, with no unused case.
            usData = CalAddress.mGetConverterAddrToUInt16(data, 361);
            sValue = string.Format("{0}시간", usData);
            UpdateTextBlock(txtDefrostSetupCompAccum, sValue);

            // Temperature alarm thresholds use -451 as their sentinel, and humidity thresholds use
            // -1. Both are tenths. The matching alarm buttons pass the same sentinels.
            SetUnusedItem(data, 364, "℃", -451, 10, txtISSetupLowTemperWarning);
            SetUnusedItem(data, 365, "℃", -451, 10, txtISSetupHighTemperWarning);
            SetUnusedItem(data, 366, "%", -1, 10, txtISSetupLowHumiWarning);
            SetUnusedItem(data, 367, "%", -1, 10, txtISSetupHighHumiWarning);
            SetZeroToUnusedItem(data, 368, "회", txtISSetupLPUnstable);

            usData = CalAddress.mGetConverterAddrToUInt16(data, 369);
            if(usData == 0)
                sValue = "저온저장고";
            else if(usData == 1)
                sValue = "CA저장고";
            else
                sValue = "unknown";
            UpdateTextBlock(txtOPSystemSetupOPMode, sValue);

            // Low-temperature CO₂ values are unsigned hundredths, so raw 50 becomes "0.50%".
            usData = CalAddress.mGetConverterAddrToUInt16(data, 372);
            sValue = string.Format("{0:F2}%", usData*0.01);
            UpdateTextBlock(txtLowTemperSetupCO2, sValue);

            usData = CalAddress.mGetConverterAddrToUInt16(data, 373);
            sValue = string.Format("{0:F2}%", usData*0.01);
            UpdateTextBlock(txtLowTemperSetupCO2Dev, sValue);

            // O₂ thresholds are tenths and CO₂ thresholds are hundredths. All four use -1 as the
            // unused sentinel, so raw 35 in register 378 becomes "0.35%".
            SetUnusedItem(data, 376, "%", -1, 10, txtISSetupO2LowWarning);
            SetUnusedItem(data, 377, "%", -1, 10, txtISSetupO2HighWarning);
            SetUnusedItem(data, 378, "%", -1, 100, txtISSetupCO2LowWarning);
            SetUnusedItem(data, 379, "%", -1, 100, txtISSetupCO2HighWarning);

            // Crop names follow the FRUIT ordinals in the same order as MakeItemName and the list
            // in btnCASetupFruit_Click.
            switch(fruit)
            {
                case FRUIT.APPLE: UpdateTextBlock(txtCASetupFruit, "후지사과"); break;
                case FRUIT.PERSIMMON: UpdateTextBlock(txtCASetupFruit, "감"); break;
                case FRUIT.PEACH: UpdateTextBlock(txtCASetupFruit, "복숭아"); break;
                case FRUIT.GRAPE: UpdateTextBlock(txtCASetupFruit, "포도"); break;
                case FRUIT.PEAR: UpdateTextBlock(txtCASetupFruit, "배"); break;
                default: UpdateTextBlock(txtCASetupFruit, "unknown"); break;
            }

            // O₂ concentration bounds are unsigned tenths, so raw 205 becomes "20.5%".
            usData = CalAddress.mGetConverterAddrToUInt16(data, 456);
            sValue = string.Format("{0:F1}%", usData*0.1);
            UpdateTextBlock(txtAOSetupO2ConcentrationLow, sValue);

            usData = CalAddress.mGetConverterAddrToUInt16(data, 457);
            sValue = string.Format("{0:F1}%", usData * 0.1);
            UpdateTextBlock(txtAOSetupO2ConcentrationHigh, sValue);

            // Register 458 is treated as a flag: zero shows individual control and any nonzero
            // value shows integrated control.
            usData = CalAddress.mGetConverterAddrToUInt16(data, 458);
            if (usData == 0)
                sValue = Res2Str("indivisual_control");
            else
                sValue = Res2Str("integration_control");
            UpdateTextBlock(txtCASetupNitrogenConcentrator, sValue);

            // Uses the fruit value decoded above, but reads the schedule values from
            // controller.recent_data rather than from this data array. It does nothing while
            // controller is null.
            UpdateSchedule();

            //animation
            index = CalAddress.mGetConverterAddressPos(207) + 1;
            int index2 = CalAddress.mGetConverterAddressPos(208) + 1;

            // Defrost animates when the bit behind imgOutputRH1 (0x40), imgOutputRH2 (0x80) or
            // imgOutputDF (0x04 of register 208) is set.
            if ((data[index] & 0x40) > 0 || (data[index] & 0x80)>0 || (data[index2] & 0x04)>0)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            // Each solenoid valve animation follows its output bit: 0x04 for valve 1 and 0x10 for
            // valve 2.
            index = CalAddress.mGetConverterAddressPos(207) + 1;
            if ((data[index] & 0x04) > 0)
                UpdateAnimation(ani, "SolenoidValve1", true);
            else
                UpdateAnimation(ani, "SolenoidValve1", false);

            index = CalAddress.mGetConverterAddressPos(207) + 1;
            if ((data[index] & 0x10) > 0)
                UpdateAnimation(ani, "SolenoidValve2", true);
            else
                UpdateAnimation(ani, "SolenoidValve2", false);

            // A compressor bit also switches its condenser. For condenser 1, the Pipe1 block below
            // runs later and sets the final state.
            index = CalAddress.mGetConverterAddressPos(207) + 1;
            if ((data[index] & 0x08) > 0) {
                UpdateAnimation(ani, "Compressor1", true);
                UpdateAnimation(ani, "Condensor1", true);
            }
            else {
                UpdateAnimation(ani, "Compressor1", false);
                UpdateAnimation(ani, "Condensor1", false);
            }

            index = CalAddress.mGetConverterAddressPos(207) + 1;
            if ((data[index] & 0x20) > 0) {
                UpdateAnimation(ani, "Compressor2", true);
                UpdateAnimation(ani, "Condensor2", true);
            }
            else {
                UpdateAnimation(ani, "Compressor2", false);
                UpdateAnimation(ani, "Condensor2", false);
            }

            // Runs after the compressor block, so this condition decides Condensor1's final state:
            // on when bit 0x04 or bit 0x08 is set. For example, a byte with only 0x04 set leaves
            // Compressor1 off but Condensor1 on.
            index = CalAddress.mGetConverterAddressPos(207) + 1;
            if ((data[index] & 0x04) > 0 || (data[index] & 0x08) > 0) {
                UpdateAnimation(ani, "Pipe1", true);
                UpdateAnimation(ani, "Condensor1", true);
            }
            else {
                UpdateAnimation(ani, "Pipe1", false);
                UpdateAnimation(ani, "Condensor1", false);
            }

            // The same rule for the second circuit: bit 0x10 or 0x20 switches Pipe2 and decides
            // Condensor2's final state.
            if ((data[index] & 0x10) > 0 || (data[index] & 0x20) > 0) {
                UpdateAnimation(ani, "Pipe2", true);
                UpdateAnimation(ani, "Condensor2", true);
            }
            else {
                UpdateAnimation(ani, "Pipe2", false);
                UpdateAnimation(ani, "Condensor2", false);
            }

            // The evaporator animation follows bit 0x02, which is also the imgOutputUCFan LED bit.
            if ((data[index] & 0x02) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);
        }

        /// <summary>
        /// Chooses fifteen schedule addresses for the current crop. Each crop's block starts three
        /// addresses after the previous one: APPLE uses 381, 396, 411, 426 and 441 as its first
        /// addresses, and PERSIMMON uses 384, 399, 414, 429 and 444. A fruit value outside the enum
        /// matches no case, so the schedule texts keep their previous contents.
        /// </summary>
        private void UpdateSchedule() {
            switch (fruit) {
                case FRUIT.APPLE:       ShowScheduleData(381, 382, 383, 396, 397, 398, 411, 412, 413, 426, 427, 428, 441, 442, 443); break;
                case FRUIT.PERSIMMON:   ShowScheduleData(384, 385, 386, 399, 400, 401, 414, 415, 416, 429, 430, 431, 444, 445, 446); break;
                case FRUIT.PEACH:       ShowScheduleData(387, 388, 389, 402, 403, 404, 417, 418, 419, 432, 433, 434, 447, 448, 449); break;
                case FRUIT.GRAPE:       ShowScheduleData(390, 391, 392, 405, 406, 407, 420, 421, 422, 435, 436, 437, 450, 451, 452); break;
                case FRUIT.PEAR:        ShowScheduleData(393, 394, 395, 408, 409, 410, 423, 424, 425, 438, 439, 440, 453, 454, 455); break;

            }
        }

        /// <summary>
        /// Refreshes the schedule from the fruit field set by the last UpdateUI. The combo box
        /// selection itself is not read here.
        /// </summary>
        private void cmbItem_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            UpdateSchedule();
        }
        
        /// <summary>
        /// Fills the three-stage schedule for one crop. Storage days are shown raw, O₂ setpoints
        /// and deviations are divided by 10, and CO₂ setpoints and deviations are divided by 100. A
        /// cached zero shows the unused label.
        /// </summary>
        private void ShowScheduleData(ushort store_step1_addr, ushort store_step2_addr, ushort store_step3_addr,
            ushort o2_setup_step1_addr, ushort o2_setup_step2_addr, ushort o2_setup_step3_addr,
            ushort o2_dev_step1_addr, ushort o2_dev_step2_addr, ushort o2_dev_step3_addr,
            ushort co2_setup_step1_addr, ushort co2_setup_step2_addr, ushort co2_setup_step3_addr,
            ushort co2_dev_step1_addr, ushort co2_dev_step2_addr, ushort co2_dev_step3_addr) {
            SetZeroToUnusedItemFromRecentData(store_step1_addr, "일", txtCASetupStep1Progress);
            SetZeroToUnusedItemFromRecentData(store_step2_addr, "일", txtCASetupStep2Progress);
            SetZeroToUnusedItemFromRecentData(store_step3_addr, "일", txtCASetupStep3Progress);

            SetZeroToUnusedItemFromRecentDataMultiply(o2_setup_step1_addr, "%", 10, txtCASetupStep1O2);
            SetZeroToUnusedItemFromRecentDataMultiply(o2_setup_step2_addr, "%", 10, txtCASetupStep2O2);
            SetZeroToUnusedItemFromRecentDataMultiply(o2_setup_step3_addr, "%", 10, txtCASetupStep3O2);

            SetZeroToUnusedItemFromRecentDataMultiply(o2_dev_step1_addr, "%", 10, txtCASetupStep1O2Dev);
            SetZeroToUnusedItemFromRecentDataMultiply(o2_dev_step2_addr, "%", 10, txtCASetupStep2O2Dev);
            SetZeroToUnusedItemFromRecentDataMultiply(o2_dev_step3_addr, "%", 10, txtCASetupStep3O2Dev);

            SetZeroToUnusedItemFromRecentDataMultiply(co2_setup_step1_addr, "%", 100, txtCASetupStep1CO2);
            SetZeroToUnusedItemFromRecentDataMultiply(co2_setup_step2_addr, "%", 100, txtCASetupStep2CO2);
            SetZeroToUnusedItemFromRecentDataMultiply(co2_setup_step3_addr, "%", 100, txtCASetupStep3CO2);

            SetZeroToUnusedItemFromRecentDataMultiply(co2_dev_step1_addr, "%", 100, txtCASetupStep1CO2Dev);
            SetZeroToUnusedItemFromRecentDataMultiply(co2_dev_step2_addr, "%", 100, txtCASetupStep2CO2Dev);
            SetZeroToUnusedItemFromRecentDataMultiply(co2_dev_step3_addr, "%", 100, txtCASetupStep3CO2Dev);
        }

        /// <summary>
        /// Reads the cached raw value at recent_data[address - 200] (address 396 reads
        /// recent_data[196]). Zero shows the unused label. Otherwise the value is divided by divide
        /// and shown with Log10(divide) decimals: divide 10 gives the format "{0:F1}%", so raw 35
        /// becomes "3.5%". The divisor is expected to be a power of ten so that Log10 gives a whole
        /// digit count. Returns without touching the text while controller is null.
        /// </summary>
        private void SetZeroToUnusedItemFromRecentDataMultiply(ushort address, string unit, double divide, TextBlock txt) {
            int value;

            if (controller == null)
                return;

            value = controller.recent_data[address - 200];

            if (value == 0)
                sValue = Res2Str("unused");
            else {
                // The doubled braces are literal braces, so formatting with 1 and "%" builds the
                // pattern "{0:F1}%". That pattern is then applied to the scaled value.
                string format = string.Format("{{0:F{0}}}{1}", Math.Log10(divide), unit);
                sValue = string.Format(format, value / divide);
            }
            UpdateTextBlock(txt, sValue);
        }

        /// <summary>
        /// Same lookup at recent_data[address - 200] as the method above, but the nonzero value is
        /// shown unscaled with its unit, so raw 30 with the day suffix shows 30 followed by that
        /// suffix.
        /// </summary>
        private void SetZeroToUnusedItemFromRecentData(ushort address, string unit, TextBlock txt) {
            int value;

            if (controller == null)
                return;

            value = controller.recent_data[address - 200];

            if (value == 0)
                sValue = Res2Str("unused");
            else
                sValue = string.Format("{0}{1}", value, unit);
            UpdateTextBlock(txt, sValue);
        }

        /// <summary>
        /// Unlike the recent_data helpers, this one reads the signed register from the snapshot and
        /// compares the raw value to the sentinel before scaling. For example, with multiply 10,
        /// raw -451 against sentinel -451 shows unused, while raw 125 shows "12.5℃". It overwrites
        /// the shared sData and sValue.
        /// </summary>
        private void SetUnusedItem(byte[] data, ushort address, string unit, short unused_value, double multiply, TextBlock txt) {
            sData = CalAddress.mGetConverterAddrToInt16(data, address);
            if (sData == unused_value)
                sValue = Res2Str("unused");
            else {
                string format = string.Format("{{0:F{0}}}{1}", Math.Log10(multiply), unit);
                sValue = string.Format(format, sData / multiply);
            }
            UpdateTextBlock(txt, sValue);
        }

        /// <summary>
        /// Reads an unsigned register from the snapshot. Zero means unused; any other value is
        /// shown raw with its unit. It overwrites the shared usData and sValue, which is why
        /// UpdateUI reads usData again after calling it.
        /// </summary>
        private void SetZeroToUnusedItem(byte[] data, ushort address, string unit, TextBlock txt) {
            usData = CalAddress.mGetConverterAddrToUInt16(data, address);
            if (usData == 0)
                sValue = Res2Str("unused");
            else
                sValue = string.Format("{0}{1}", usData, unit);
            UpdateTextBlock(txt, sValue);
        }

        /// <summary>
        /// Uses a local variable, so the shared usData is left untouched. Nonzero values get a
        /// fixed Korean seconds suffix rather than the localized one.
        /// </summary>
        private void SetISTime(TextBlock txt, byte[] data, ushort address) {
            ushort value = CalAddress.mGetConverterAddrToUInt16(data, address);
            if (value == 0)
                UpdateTextBlock(txt, Res2Str("unused"));
            else
                UpdateTextBlock(txt, string.Format("{0}초", value));
        }

        /// <summary>
        /// Masks up to 0x80 test the byte at pos+1, which the code treats as the low-order byte.
        /// Larger masks are shifted down eight bits and test the byte at pos. For example, 0x0010
        /// tests 0x10 at pos+1, and 0x0400 becomes 0x04 at pos. A set bit shows N.C. and a clear
        /// bit shows N.O.
        /// </summary>
        private void SetInputContact(TextBlock txt, byte[] data, ushort address, int bit_mask) {
            string contact = string.Empty;
            int index = CalAddress.mGetConverterAddressPos(address);

            if (bit_mask <= 0x80)
                index += 1;
            else
                bit_mask >>= 8;

            if ((data[index] & bit_mask) > 0)
                contact = "N.C.";
            else
                contact = "N.O.";

            UpdateTextBlock(txt, contact);
        }

        /// <summary>
        /// Passes the current text, unit, register 330, scale 10, range label and numeric bounds
        /// -45 to 80. Register 330 is the same register UpdateUI shows in txtSetupTemper as tenths.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 330, 10, "범위:-45.0~80.0℃", -45, 80);
        }

        /// <summary>
        /// Humidity, cooling, heating, humidification and dehumidification setpoints follow the
        /// same pattern: registers 331 to 335 with a scale of 10, matching the tenths UpdateUI
        /// shows.
        /// </summary>
        private void btnSetupHumi_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumi.Text, "%", 331, 10, "범위:5.0~99.9%", 5.0, 99.9);
        }

        private void btnSetupCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDev.Text, "℃", 332, 10, "범위:0.2~20.0℃", 0.2, 20.0);
        }

        private void btnSetupHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDev.Text, "℃", 333, 10, "범위:0.2~20.0℃", 0.2, 20.0);
        }

        private void btnSetupHumiDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumiDev.Text, "%", 334, 10, "범위:0.5~20.0%", 0.5, 20.0);
        }

        private void btnSetupDehumiDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumiDev.Text, "%", 335, 10, "범위:0.5~20.0%", 0.5, 20.0);
        }

        /// <summary>
        /// The last argument tells whether cached recent_data[124], which holds register 324,
        /// currently equals the 0.0 sentinel that is labelled unused.
        /// </summary>
        private void btnSetupEthyleneRemoveCycle_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("에틸렌 제거 주기", txtSetupEthyleneRemoveCycle.Text,
                Res2Str("hours"), 324, 1, "범위:1~24시간", 1, 24, false, 0.0, Res2Str("unused"), controller.recent_data[124] == 0);
        }

        /// <summary>
        /// Offers the named values 0 (OFF) and 61 (ON) beside the 1–60 minute range, matching the
        /// special cases UpdateUI decodes for register 325. The current raw value comes from
        /// recent_data[125].
        /// </summary>
        private void btnSetupEthyleneRemoveTime_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list_value = new ListValueItems();
            list_value.Add(0, "OFF");
            list_value.Add(61, "ON");
            SetupControllerValue_MultiMatchedValue("냉방스텝설정", txtSetupEthyleneRemoveTime.Text,
                Res2Str("minute"), 325, 1, "범위:1~60분", 1, 60, false, list_value, controller.recent_data[125]);
        }

        /// <summary>
        /// Registers 372 and 373 use a scale of 100, matching the hundredths UpdateUI shows for
        /// them.
        /// </summary>
        private void btnLowTemperSetupCO2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("CO₂설정", txtLowTemperSetupCO2.Text, "%", 372, 100, "범위:0.01~1.00%", 0.01, 1.00);
        }

        private void btnLowTemperSetupCO2Dev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("CO₂편차", txtLowTemperSetupCO2Dev.Text, "%", 373, 100, "범위:0.01~1.00%", 0.01, 1.00);
        }

        /// <summary>
        /// Prefixes the sub-item name with a crop name chosen by FRUIT ordinal. An index outside 0
        /// to 4 returns an empty string.
        /// </summary>
        private string MakeItemName(int index, string sub_itemName) {
            switch (index) {
                case 0: return string.Format("후지사과 {0}", sub_itemName);
                case 1: return string.Format("감 {0}", sub_itemName);
                case 2: return string.Format("복숭아 {0}", sub_itemName);
                case 3: return string.Format("포도 {0}", sub_itemName);
                case 4: return string.Format("배 {0}", sub_itemName);
                default: return "";
            }
        }

        /// <summary>
        /// The five addresses are one per crop, in FRUIT order, and the current fruit picks one.
        /// For example, PEACH with the step-1 addresses uses 387. The unused flag compares the
        /// cached recent_data[address - 200] with zero.
        /// </summary>
        private void SetStoreDuration(ushort item1_addr, ushort item2_addr, ushort item3_addr, ushort item4_addr, ushort item5_addr, string sub_itemName, TextBlock txt) {
            string itemName = MakeItemName((int)fruit, sub_itemName);
            ushort address = 0;

            switch (fruit) {
                case FRUIT.APPLE: address = item1_addr; break;
                case FRUIT.PERSIMMON: address = item2_addr; break;
                case FRUIT.PEACH: address = item3_addr; break;
                case FRUIT.GRAPE: address = item4_addr; break;
                case FRUIT.PEAR: address = item5_addr; break;
            }

            SetupControllerValue_SingleMatchedValue(itemName, txt.Text,
                "일", address, 1, "범위:1~365일", 1, 365, false, 0.0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        /// <summary>
        /// Builds the range label from low, high and unit: 0.1, 25 and "%" give the label followed
        /// by "0.1~25%". The bounds, scale and unused check then go to the same single-value setup
        /// call as SetStoreDuration.
        /// </summary>
        private void SetItemAir(ushort item1_addr, ushort item2_addr, ushort item3_addr, ushort item4_addr, ushort item5_addr, string sub_itemName, double multiply, string unit, double low, double high, TextBlock txt) {
            string itemName = MakeItemName((int)fruit, sub_itemName);
            ushort address = 0;

            switch (fruit) {
                case FRUIT.APPLE: address = item1_addr; break;
                case FRUIT.PERSIMMON: address = item2_addr; break;
                case FRUIT.PEACH: address = item3_addr; break;
                case FRUIT.GRAPE: address = item4_addr; break;
                case FRUIT.PEAR: address = item5_addr; break;
            }

            string range = string.Format("범위:{0}~{1}{2}", low, high, unit);
            SetupControllerValue_SingleMatchedValue(itemName, txt.Text,
                unit, address, multiply, range, low, high, false, 0.0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        /// <summary>
        /// The three storage-day buttons use the first three addresses of each crop's block, the
        /// same ones ShowScheduleData displays.
        /// </summary>
        private void btnCASetupStep1Progress_Click(object sender, RoutedEventArgs e) {
            SetStoreDuration(381, 384, 387, 390, 393, "1단계 저장일수", txtCASetupStep1Progress);
        }

        private void btnCASetupStep2Progress_Click(object sender, RoutedEventArgs e) {
            SetStoreDuration(382, 385, 388, 391, 394, "2단계 저장일수", txtCASetupStep2Progress);
        }

        private void btnCASetupStep3Progress_Click(object sender, RoutedEventArgs e) {
            SetStoreDuration(383, 386, 389, 392, 395, "3단계 저장일수", txtCASetupStep3Progress);
        }

        /// <summary>
        /// O₂ setpoints and deviations use a scale of 10 with bounds 0.1 to 25, matching the tenths
        /// ShowScheduleData shows for them.
        /// </summary>
        private void btnCASetupStep1O2_Click(object sender, RoutedEventArgs e) {
            SetItemAir(396, 399, 402, 405, 408, "1단계 O₂ 설정", 10, "%", 0.1, 25, txtCASetupStep1O2);
        }

        private void btnCASetupStep2O2_Click(object sender, RoutedEventArgs e) {
            SetItemAir(397, 400, 403, 406, 409, "2단계 O₂ 설정", 10, "%", 0.1, 25, txtCASetupStep2O2);
        }

        private void btnCASetupStep3O2_Click(object sender, RoutedEventArgs e) {
            SetItemAir(398, 401, 404, 407, 410, "3단계 O₂ 설정", 10, "%", 0.1, 25, txtCASetupStep3O2);
        }
        /// <summary>
        /// The O₂ deviation addresses start at 411 for APPLE and step by three per crop, like every
        /// other schedule group.
        /// </summary>
        private void btnCASetupStep1O2Dev_Click(object sender, RoutedEventArgs e) {
            SetItemAir(411, 414, 417, 420, 423, "1단계 O₂ 편차", 10, "%", 0.1, 25, txtCASetupStep1O2Dev);
        }

        private void btnCASetupStep2O2Dev_Click(object sender, RoutedEventArgs e) {
            SetItemAir(412, 415, 418, 421, 424, "2단계 O₂ 편차", 10, "%", 0.1, 25, txtCASetupStep2O2Dev);
        }

        private void btnCASetupStep3O2Dev_Click(object sender, RoutedEventArgs e) {
            SetItemAir(413, 416, 419, 422, 425, "3단계 O₂ 편차", 10, "%", 0.1, 25, txtCASetupStep3O2Dev);
        }

        /// <summary>
        /// CO₂ setpoints and deviations use a scale of 100 with bounds 0.01 to 1, matching the
        /// hundredths shown in the schedule.
        /// </summary>
        private void btnCASetupStep1CO2_Click(object sender, RoutedEventArgs e) {
            SetItemAir(426, 429, 432, 435, 438, "1단계 CO₂ 설정", 100, "%", 0.01, 1, txtCASetupStep1CO2);
        }

        private void btnCASetupStep2CO2_Click(object sender, RoutedEventArgs e) {
            SetItemAir(427, 430, 433, 436, 439, "2단계 CO₂ 설정", 100, "%", 0.01, 1, txtCASetupStep2CO2);
        }

        private void btnCASetupStep3CO2_Click(object sender, RoutedEventArgs e) {
            SetItemAir(428, 431, 434, 437, 440, "3단계 CO₂ 설정", 100, "%", 0.01, 1, txtCASetupStep3CO2);
        }

        private void btnCASetupStep1CO2Dev_Click(object sender, RoutedEventArgs e) {
            SetItemAir(441, 444, 447, 450, 453, "1단계 CO₂ 편차", 100, "%", 0.01, 1, txtCASetupStep1CO2Dev);
        }

        private void btnCASetupStep2CO2Dev_Click(object sender, RoutedEventArgs e) {
            SetItemAir(442, 445, 448, 451, 454, "2단계 CO₂ 편차", 100, "%", 0.01, 1, txtCASetupStep2CO2Dev);
        }

        private void btnCASetupStep3CO2Dev_Click(object sender, RoutedEventArgs e) {
            SetItemAir(443, 446, 449, 452, 455, "3단계 CO₂ 편차", 100, "%", 0.01, 1, txtCASetupStep3CO2Dev);
        }
		
        /// <summary>
        /// Each parameter button reads the cache slot for its register minus 200 (338 reads
        /// recent_data[138]) to tell the setup call whether the current value is the unused
        /// sentinel 0.
        /// </summary>
        private void btnParaSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtCASetupOutageRecovery.Text, 
                Res2Str("sec"), 338, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[138] == 0);
        }

        private void btnParaSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtCASetupStopDelay.Text,
                Res2Str("sec"), 339, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[139] == 0);
        }
        private void btnParaSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtCASetupPumpDown.Text,
                Res2Str("sec"), 343, 1, "범위:1~600초", 1, 600, true, 0, Res2Str("unused"), controller.recent_data[143] == 0);
        }

        private void btnParaSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtCASetupCoolingDelay.Text,
                Res2Str("sec"), 344, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[144] == 0);
        }

        private void btnParaSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtCASetupHeatingDelay.Text,
                Res2Str("sec"), 345, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[145] == 0);
        }

        /// <summary>
        /// Register 340 is cached at recent_data[140]. The list values 0 to 2 match the values
        /// UpdateUI names for txtCASetupAirblowType.
        /// </summary>
        private void btnParaSetupAirblowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("manual"));
            list.Add(1, Res2Str("auto"));
            list.Add(2, "교번");
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[140], 340, true, list);
        }

        /// <summary>
        /// Mixing run and stop times use a 1–60 minute range with zero as unused, matching the
        /// minute suffix UpdateUI shows for registers 341 and 342.
        /// </summary>
        private void btnParaSetupMixingRunTime_Click(object sender, RoutedEventArgs e)
        {

            SetupControllerValue_SingleMatchedValue("교반운전 시간", txtCASetupMixingRunTime.Text,
                Res2Str("minute"), 341, 1, "범위:1~60분", 1, 60, true, 0, Res2Str("unused"), controller.recent_data[141] == 0);
        }

        private void btnParaSetupMixingStopTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("교반정지 시간", txtCASetupMixingStopTime.Text,
                 Res2Str("minute"), 342, 1, "범위:1~60분", 1, 60, true, 0, Res2Str("unused"), controller.recent_data[142] == 0);
        }

        private void btnParaSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtCASetupCompDelay.Text,
                Res2Str("sec"), 346, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[146] == 0);
        }

        /// <summary>
        /// Registers 348 and 349 both take 0, 1 or 2, matching the step labels UpdateUI shows.
        /// Their current values come from recent_data[148] and recent_data[149].
        /// </summary>
        private void btnOPSystemSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[148], 348, true, list);
        }

        private void btnOPSystemSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[149], 349, true, list);
        }

        /// <summary>
        /// Humidification step takes only 0 or 1, and dehumidification step takes 0 to 2. These are
        /// the same value sets UpdateUI names for registers 352 and 353.
        /// </summary>
        private void btnOPSystemSetupHumiStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[152], 352, true, list);
        }
        private void btnOPSystemSetupDehumiStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("cooling_defrost"));
            list.Add(2, "제습출력");
            SetupControllerListValue("제습스텝", controller.recent_data[153], 353, true, list);
        }

        /// <summary>
        /// Switching modes for registers 350 and 351 take 0 or 1, read from recent_data[150] and
        /// recent_data[151].
        /// </summary>
        private void btnOPSystemSetupCoolingSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("sequencial_switching"));
            list.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[150], 350, true, list);
        }

        private void btnOPSystemSetupHeatingSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("sequencial_switching"));
            list.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[151], 351, true, list);
        }

        /// <summary>
        /// Register 369 selects between the two operating modes that UpdateUI shows, and its
        /// current value comes from recent_data[169].
        /// </summary>
        private void btnOPSystemSetupOPMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, "저온저장고");
            list.Add(1, "CA저장고");
            SetupControllerListValue("운전모드", controller.recent_data[169], 369, true, list);
        }
        /// <summary>
        /// Uses the value setup call that has no sentinel, with register 337 in tenths and bounds
        /// 0.1 to 20.0.
        /// </summary>
        private void btnOPSystemSetupAirValve1Dev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("공기출입밸브1 편차", txtOPSystemSetupAirValve1Dev.Text, "℃",
                337, 10, "범위:0.1~20.0℃", 0.1, 20.0);
        }
		
        /// <summary>
        /// Register 360 is cached at recent_data[160]. Values 0 to 2 match the three labels
        /// UpdateUI decodes for txtDefrostSetup.
        /// </summary>
        private void btnDefrostSetup_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("cycle"));
            list.Add(2, Res2Str("comp_run_time"));
            SetupControllerListValue("제상 설정", controller.recent_data[160], 360, true, list);
        }

        /// <summary>
        /// Register 354 takes 0 or 1, the two defrost types UpdateUI decodes.
        /// </summary>
        private void btnDefrostSetupType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("natural"));
            list.Add(1, Res2Str("heater"));
            SetupControllerListValue("제상 방식", controller.recent_data[154], 354, true, list);
        }
        /// <summary>
        /// Cycle and compressor-accumulation hours (355 and 361) and run minutes (356) use scale 1
        /// and have no unused sentinel. This matches UpdateUI, which shows them as raw counts.
        /// </summary>
        private void btnDefrostSetupCycle_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상 주기", txtDefrostSetupCycle.Text, Res2Str("hours"), 355, 
                1, "범위:1~24시간", 1, 24);
        }

        private void btnDefrostSetupCompAccum_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("콤프적산", txtDefrostSetupCompAccum.Text, Res2Str("hours"), 361,
                1, "범위:1~24시간", 1, 24);
        }

        private void btnDefrostSetupRunTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("defrost_time"), txtDefrostSetupRunTime.Text, Res2Str("minute"), 356,
                1, "범위:1~60분", 1, 60);
        }
        /// <summary>
        /// Post-defrost fan and cooling delays use zero as unused, checked against recent_data[157]
        /// and recent_data[158].
        /// </summary>
        private void btnDefrostSetupFanDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("제상 후 팬지연", txtDefrostSetupFanDelayAfterDefrost.Text, Res2Str("sec"),
                357, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[157] == 0);
        }

        private void btnDefrostSetupCoolingDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtDefrostSetupCoolingDelayAfterDefrost.Text,
                Res2Str("sec"), 358, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[158] == 0);
        }

        /// <summary>
        /// The sentinel -451 matches the value UpdateUI treats as unused for register 359, and it
        /// is compared against the cached raw value at recent_data[159].
        /// </summary>
        private void btnDefrostSetupDefrostFinTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("제상 마감 온도", txtDefrostSetupDefrostFinTemper.Text,
                "℃", 359, 10, "범위:-45.0~80.0℃", -45, 80, true, -451, Res2Str("unused"), controller.recent_data[159] == -451);
        }

        /// <summary>
        /// Registers 296 to 298 are the same sensor-use values that gate the optional key-value
        /// rows in UpdateUI. A change shows up in those rows on the next snapshot.
        /// </summary>
        private void btnSensorSetupDefrost_Click(object sender, RoutedEventArgs e)
        {

            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue("제상온도(AI1) 사용유무", controller.recent_data[96], 296, true, list);
        }

        private void btnSensorSetupO2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue("O₂ 사용유무", controller.recent_data[97], 297, true, list);
        }

        /// <summary>
        /// The list entries 0 to 2 carry the same range labels that UpdateUI shows for register
        /// 298.
        /// </summary>
        private void btnSensorSetupCO2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, "0.0~5.0%");
            list.Add(2, "0.0~25.0%");
            SetupControllerListValue("CO₂ 사용유무", controller.recent_data[98], 298, true, list);
        }

        /// <summary>
        /// Control temperature and humidity calibrations (322 and 323) and the defrost-temperature
        /// and O₂ calibrations (304 and 305) use a scale of 10, like their tenths display.
        /// </summary>
        private void btnSensorSetupControlTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제어온도 보정", txtSensorSetupControlTemperCal.Text, "℃", 
                322, 10, "범위:-20.0~20.0℃", -20.0, 20.0);
        }

        private void btnSensorSetupControlHumiCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue ("제어습도 보정", txtSensorSetupControlHumiCal.Text, "%", 
                323, 10, "범위:-20.0~20.0%", -20.0, 20.0);
        }

        private void btnSensorSetupDefrostTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상온도 보정", txtSensorSetupDefrostTemperCal.Text, "℃", 
                304, 10, "범위:-20.0~20.0℃", -20.0, 20.0);
        }

        private void btnSensorSetupO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("O₂ 보정", txtSensorSetupO2Cal.Text, "%",
                305, 10, "범위:-10.0~10.0%", -10.0, 10.0);
        }

        /// <summary>
        /// Register 306 uses a scale of 100 with bounds ±0.5, matching the hundredths UpdateUI
        /// shows for the signed-byte calibration.
        /// </summary>
        private void btnSensorSetupCO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("CO₂ 보정", txtSensorSetupCO2Cal.Text, "%",
                306, 100, "범위:-0.5~0.5%", -0.50, 0.50);
        }

        /// <summary>
        /// O₂ concentration bounds (456 and 457) use a scale of 10 and a range of 0 to 100.
        /// </summary>
        private void btnAOSetupO2ConcentrationLow_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("O₂ 제어농도 하한", txtAOSetupO2ConcentrationLow.Text, "%",
                456, 10, "범위:0.0~100.0%", 0.0, 100.0);
        }

        private void btnAOSetupO2ConcentrationHigh_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("O₂ 제어농도 상한", txtAOSetupO2ConcentrationHigh.Text, "%",
                457, 10, "범위:0.0~100.0%", 0.0, 100.0);
        }
        /// <summary>
        /// AO calibrations use a scale of 1, since UpdateUI shows them as whole percent.
        /// </summary>
        private void btnAOSetupAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("AO1 보정", txtAOSetupAO1Cal.Text, "%",
                314, 1, "범위:-20~20%", -20, 20);
        }

        private void btnAOSetupAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("AO2 보정", txtAOSetupAO2Cal.Text, "%",
                315, 1, "범위:-20~20%", -20, 20);
        }

        /// <summary>
        /// Input-sense times for registers 267 to 280 read their unused flag from recent_data[67]
        /// to recent_data[80], each slot being its register minus 200.
        /// </summary>
        private void btnISSetupVentilator_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("환기팬 입력감지시간", txtISSetupVentilator.Text, Res2Str("sec"), 267, 1,
                "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[67] == 0);
        }

        private void btnISSetupUCFan_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("유니트쿨러팬 입력감지시간", txtISSetupUCFan.Text,
                Res2Str("sec"), 268, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[68] == 0);
        }

        private void btnISSetupComp1_Click(object sender, RoutedEventArgs e)
        {

            SetupControllerValue_SingleMatchedValue("COMP1 입력감지시간", txtISSetupComp1.Text,
                Res2Str("sec"), 269, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[69] == 0);
        }

        private void btnISSetupLP1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("LP1 입력감지시간", txtISSetupLP1.Text,
                Res2Str("sec"), 270, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[70] == 0);
        }

        private void btnISSetupHP1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("HP1 입력감지시간", txtISSetupHP1.Text,
                Res2Str("sec"), 271, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[71] == 0);
        }

        private void btnISSetupINT1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("INT1 입력감지시간", txtISSetupINT1.Text,
                 Res2Str("sec"), 272, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[72] == 0);
        }

        private void btnISSetupComp2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("COMP2 입력감지시간", txtISSetupComp2.Text,
                 Res2Str("sec"), 273, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[73] == 0);
        }

        private void btnISSetupLP2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("LP2 입력감지시간", txtISSetupLP2.Text,
                 Res2Str("sec"), 274, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[74] == 0);
        }

        private void btnISSetupHP2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("HP2 입력감지시간", txtISSetupHP2.Text,
                 Res2Str("sec"), 275, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[75] == 0);
        }

        private void btnISSetupINT2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("INT2 입력감지시간", txtISSetupINT2.Text,
                 Res2Str("sec"), 276, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[76] == 0);
        }

        private void btnISSetupSHTC_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("SHTC 입력감지시간", txtISSetupSHTC.Text,
                Res2Str("sec"), 277, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[77] == 0);
        }

        private void btnISSetupSCTC_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("SCTC 입력감지시간", txtISSetupSCTC.Text,
                Res2Str("sec"), 278, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[78] == 0);
        }

        private void btnISSetupRP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("RP 입력감지시간", txtISSetupRP.Text,
                 Res2Str("sec"), 279, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[79] == 0);
        }

        private void btnISSetupRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("RM 입력감지시간", txtISSetupRemote.Text,
                Res2Str("sec"), 280, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[80] == 0);
        }

        /// <summary>
        /// Temperature alarms use the -451 sentinel and humidity alarms use -1. These are the same
        /// sentinels SetUnusedItem checks when UpdateUI shows registers 364 to 367.
        /// </summary>
        private void btnISSetupHighTemperWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtISSetupHighTemperWarning.Text, 
                "℃", 365, 10, "범위:-45.0~90.0℃", -45, 90, true, -451, Res2Str("unused"), controller.recent_data[165] == -451);
        }

        private void btnISSetupLowTemperWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtISSetupLowTemperWarning.Text,
                "℃", 364, 10, "범위:-45.0~90.0℃", -45, 90, true, -451, Res2Str("unused"), controller.recent_data[164] == -451);
        }

        private void btnISSetupHighHumiWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtISSetupHighHumiWarning.Text,
                "%", 367, 10, "범위:0.0~99.9%", 0, 99.9, true, -1, Res2Str("unused"), controller.recent_data[167] == -1);
        }

        private void btnISSetupLowHumiWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtISSetupLowHumiWarning.Text,
                "%", 366, 10, "범위:0.0~99.9%", 0, 99.9, true, -1, Res2Str("unused"), controller.recent_data[166] == -1);
        }

        /// <summary>
        /// Register 368 counts occurrences from 1 to 10, with zero as unused, matching the count
        /// suffix UpdateUI adds.
        /// </summary>
        private void btnISSetupLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("저압 불안정", txtISSetupLPUnstable.Text, "회",
                368, 1, "범위:1~10회", 1, 10, true, 0, Res2Str("unused"), controller.recent_data[168] == 0);
        }

        /// <summary>
        /// O₂ alarm thresholds use a scale of 10 and CO₂ thresholds a scale of 100, all with -1 as
        /// the sentinel, matching UpdateUI for registers 376 to 379.
        /// </summary>
        private void btnISSetupO2HighWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("O₂ 상한 경보", txtISSetupO2HighWarning.Text, "%", 
                377, 10, "범위:0.0~25.0%", 0, 25, true, -1, Res2Str("unused"), controller.recent_data[177] == -1);
        }

        private void btnISSetupO2LowWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("O₂ 하한 경보", txtISSetupO2LowWarning.Text, "%",
                376, 10, "범위:0.0~25.0%", 0, 25, true, -1, Res2Str("unused"), controller.recent_data[176] == -1);
        }

        private void btnISSetupCO2HighWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("CO₂ 상한 경보", txtISSetupCO2HighWarning.Text, "%", 
                379, 100, "범위:0.00~1.00%", 0, 1, true, -1, Res2Str("unused"), controller.recent_data[179] == -1);
        }

        private void btnISSetupCO2LowWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("CO₂ 하한 경보", txtISSetupCO2LowWarning.Text, "%",
                378, 100, "범위:0.00~1.00%", 0, 1, true, -1, Res2Str("unused"), controller.recent_data[178] == -1);
        }

        /// <summary>
        /// The entries 0 to 4 follow the FRUIT order. A new value in register 380 becomes the fruit
        /// field on the next UpdateUI, which also switches the schedule addresses.
        /// </summary>
        private void btnCASetupFruit_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, "후지사과");
            list.Add(1, "감");
            list.Add(2, "복숭아");
            list.Add(3, "포도");
            list.Add(4, "배");
            SetupControllerListValue("저장품목", controller.recent_data[180], 380, false, list);
        }

		 /// <summary>
		 /// Shows an error box instead of sending when no controller is set. Otherwise it passes
		 /// register 261, its cached value at recent_data[61], and bit 0x01, the same bit UpdateUI
		 /// uses for the power image.
		 /// </summary>
		 private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            SetupChangePowerValueForCAContainer(261, (ushort)controller.recent_data[61], 0x01, 2048);
        }

        /// <summary>
        /// Same guard as the power handler. Bit 0x20 of cached register 261 is the bit UpdateUI
        /// uses for the defrost image.
        /// </summary>
        private void imgDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            SetupChangeDefrostValue(261, (ushort)controller.recent_data[61], 0x20);
        }

        /// <summary>
        /// Register 458 is cached at recent_data[258]. The two entries match the zero and nonzero
        /// cases UpdateUI decodes.
        /// </summary>
        private void btnParaSetupNitrogenConcentrator_Click(object sender, RoutedEventArgs e) {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("indivisual_control"));
            list.Add(1, Res2Str("integration_control"));
            SetupControllerListValue(Res2Str("nitrogen_concentrator"), controller.recent_data[258], 458, false, list);
        }

        /// <summary>
        /// Blanks the text blocks and switches the LEDs off by passing a zero byte, so every mask
        /// tests clear. Row heights, HVAC border styles, animations and bRemoteStop are not changed
        /// here and keep their last state until the next UpdateUI.
        /// </summary>
        public override void InitializeUI()
        {
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgDefrost, 0, 0);

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumi, "");
            UpdateTextBlock(txtSetupCoolingDev, "");
            UpdateTextBlock(txtSetupHeatingDev, "");
            UpdateTextBlock(txtSetupHumiDev, "");
            UpdateTextBlock(txtSetupDehumiDev, "");
            UpdateTextBlock(txtSetupEthyleneRemoveCycle, "");
            UpdateTextBlock(txtSetupEthyleneRemoveTime, "");
            UpdateTextBlock(txtCASetupNitrogenConcentrator, "");
            UpdateTextBlock(txtLowTemperSetupCO2, "");
            UpdateTextBlock(txtLowTemperSetupCO2Dev, "");
            UpdateTextBlock(txtCASetupStep1Progress, "");
            UpdateTextBlock(txtCASetupStep2Progress, "");
            UpdateTextBlock(txtCASetupStep3Progress, "");
            UpdateTextBlock(txtCASetupStep1O2, "");
            UpdateTextBlock(txtCASetupStep2O2, "");
            UpdateTextBlock(txtCASetupStep3O2, "");
            UpdateTextBlock(txtCASetupStep1O2Dev, "");
            UpdateTextBlock(txtCASetupStep2O2Dev, "");
            UpdateTextBlock(txtCASetupStep3O2Dev, "");
            UpdateTextBlock(txtCASetupStep1CO2, "");
            UpdateTextBlock(txtCASetupStep2CO2, "");
            UpdateTextBlock(txtCASetupStep3CO2, "");
            UpdateTextBlock(txtCASetupStep1CO2Dev, "");
            UpdateTextBlock(txtCASetupStep2CO2Dev, "");
            UpdateTextBlock(txtCASetupStep3CO2Dev, "");
            UpdateTextBlock(txtCASetupOutageRecovery, "");
            UpdateTextBlock(txtCASetupStopDelay, "");
            UpdateTextBlock(txtCASetupPumpDown, "");
            UpdateTextBlock(txtCASetupCoolingDelay, "");
            UpdateTextBlock(txtCASetupHeatingDelay, "");
            UpdateTextBlock(txtCASetupAirblowType, "");
            UpdateTextBlock(txtCASetupMixingRunTime, "");
            UpdateTextBlock(txtCASetupMixingStopTime, "");
            UpdateTextBlock(txtCASetupCompDelay, "");
            UpdateTextBlock(txtOPSystemSetupCoolingStep, "");
            UpdateTextBlock(txtOPSystemSetupHeatingStep, "");
            UpdateTextBlock(txtOPSystemSetupHumiStep, "");
            UpdateTextBlock(txtOPSystemSetupDehumiStep, "");
            UpdateTextBlock(txtOPSystemSetupCoolingSwitching, "");
            UpdateTextBlock(txtOPSystemSetupHeatingSwitching, "");
            UpdateTextBlock(txtOPSystemSetupOPMode, "");
            UpdateTextBlock(txtOPSystemSetupAirValve1Dev, "");
            UpdateTextBlock(txtDefrostSetup, "");
            UpdateTextBlock(txtDefrostSetupType, "");
            UpdateTextBlock(txtDefrostSetupCycle, "");
            UpdateTextBlock(txtDefrostSetupCompAccum, "");
            UpdateTextBlock(txtDefrostSetupRunTime, "");
            UpdateTextBlock(txtDefrostSetupFanDelayAfterDefrost, "");
            UpdateTextBlock(txtDefrostSetupCoolingDelayAfterDefrost, "");
            UpdateTextBlock(txtDefrostSetupDefrostFinTemper, "");
            UpdateTextBlock(txtSensorSetupDefrost, "");
            UpdateTextBlock(txtSensorSetupO2, "");
            UpdateTextBlock(txtSensorSetupCO2, "");
            UpdateTextBlock(txtSensorSetupControlTemperCal, "");
            UpdateTextBlock(txtSensorSetupControlHumiCal, "");
            UpdateTextBlock(txtSensorSetupDefrostTemperCal, "");
            UpdateTextBlock(txtSensorSetupO2Cal, "");
            UpdateTextBlock(txtSensorSetupCO2Cal, "");
            UpdateTextBlock(txtAOSetupO2ConcentrationLow, "");
            UpdateTextBlock(txtAOSetupO2ConcentrationHigh, "");
            UpdateTextBlock(txtAOSetupAO1Cal, "");
            UpdateTextBlock(txtAOSetupAO2Cal, "");
            UpdateTextBlock(txtISSetupVentilator, "");
            UpdateTextBlock(txtISSetupUCFan, "");
            UpdateTextBlock(txtISSetupComp1, "");
            UpdateTextBlock(txtISSetupLP1, "");
            UpdateTextBlock(txtISSetupHP1, "");
            UpdateTextBlock(txtISSetupINT1, "");
            UpdateTextBlock(txtISSetupComp2, "");
            UpdateTextBlock(txtISSetupLP2, "");
            UpdateTextBlock(txtISSetupHP2, "");
            UpdateTextBlock(txtISSetupINT2, "");
            UpdateTextBlock(txtISSetupSHTC, "");
            UpdateTextBlock(txtISSetupSCTC, "");
            UpdateTextBlock(txtISSetupRP, "");
            UpdateTextBlock(txtISSetupRemote, "");
            UpdateTextBlock(txtISSetupHighTemperWarning, "");
            UpdateTextBlock(txtISSetupLowTemperWarning, "");
            UpdateTextBlock(txtISSetupHighHumiWarning, "");
            UpdateTextBlock(txtISSetupLowHumiWarning, "");
            UpdateTextBlock(txtISSetupLPUnstable, "");
            UpdateTextBlock(txtISSetupO2HighWarning, "");
            UpdateTextBlock(txtISSetupO2LowWarning, "");
            UpdateTextBlock(txtISSetupCO2HighWarning, "");
            UpdateTextBlock(txtISSetupCO2LowWarning, "");

            // Clearing the key values empties their text but leaves the optional rows at the
            // height last set by ShowKeyValue.
            UpdateTextBlock(txtKeyValue1, "");
            UpdateTextBlock(txtKeyValue2, "");
            UpdateTextBlock(txtKeyValue3, "");
            UpdateTextBlock(txtKeyValue4, "");
            UpdateTextBlock(txtKeyValue5, "");

            //system output
            SetLEDForSystem(0x00, 0x01, imgOutputVentilator);
            SetLEDForSystem(0x00, 0x02, imgOutputUCFan);
            SetLEDForSystem(0x00, 0x04, imgOutputSV1);
            SetLEDForSystem(0x00, 0x08, imgOutputComp1);
            SetLEDForSystem(0x00, 0x10, imgOutputSV2);
            SetLEDForSystem(0x00, 0x20, imgOutputComp2);
            SetLEDForSystem(0x00, 0x40, imgOutputRH1);
            SetLEDForSystem(0x00, 0x80, imgOutputRH2);

            SetLEDForSystem(0x00, 0x01, imgOutputHH);
            SetLEDForSystem(0x00, 0x02, imgOutputDH);
            SetLEDForSystem(0x00, 0x04, imgOutputDF);
            SetLEDForSystem(0x00, 0x08, imgOutputAirVOn);
            SetLEDForSystem(0x00, 0x10, imgOutputAirVOff);
            SetLEDForSystem(0x00, 0x20, imgOutputNitVOn);
            SetLEDForSystem(0x00, 0x40, imgOutputNitVOff);
            SetLEDForSystem(0x00, 0x80, imgOutputETHC);

            SetLEDForSystem(0x00, 0x01, imgOutputNGT);
            SetLEDForSystem(0x00, 0x08, imgOutputWarning);

            // The warning LEDs are cleared through SetLEDForSystem with a zero byte, whereas
            // UpdateUI drives them through SetLEDForWarning.
            SetLEDForSystem(0x00, 0x01, imgWarnFan);
            SetLEDForSystem(0x00, 0x02, imgWarnUCFan);
            SetLEDForSystem(0x00, 0x04, imgWarnTemperSensor);
            SetLEDForSystem(0x00, 0x08, imgWarnHumiSensor);
            SetLEDForSystem(0x00, 0x10, imgWarnSensor1);
            SetLEDForSystem(0x00, 0x20, imgWarnSensor2);
            SetLEDForSystem(0x00, 0x40, imgWarnSensor3);
            SetLEDForSystem(0x00, 0x80, imgWarnSensor4);

            SetLEDForSystem(0x00, 0x01, imgWarnComp1);
            SetLEDForSystem(0x00, 0x02, imgWarnComp2);
            SetLEDForSystem(0x00, 0x04, imgWarnLP1);
            SetLEDForSystem(0x00, 0x08, imgWarnHP1);
            SetLEDForSystem(0x00, 0x10, imgWarnLP2);
            SetLEDForSystem(0x00, 0x20, imgWarnHP2);
            SetLEDForSystem(0x00, 0x40, imgWarnLP1Unstable);
            SetLEDForSystem(0x00, 0x80, imgWarnLP2Unstable);

            SetLEDForSystem(0x00, 0x01, imgWarnINT1);
            SetLEDForSystem(0x00, 0x02, imgWarnINT2);
            SetLEDForSystem(0x00, 0x04, imgWarnOverheatingTC);
            SetLEDForSystem(0x00, 0x08, imgWarnSupercoolingTC);
            SetLEDForSystem(0x00, 0x10, imgWarnLowTemper);
            SetLEDForSystem(0x00, 0x20, imgWarnHighTemper);
            SetLEDForSystem(0x00, 0x40, imgWarnLowHumi);
            SetLEDForSystem(0x00, 0x80, imgWarnHighHumi);

            SetLEDForSystem(0x00, 0x01, imgWarnO2Low);
            SetLEDForSystem(0x00, 0x02, imgWarnO2High);
            SetLEDForSystem(0x00, 0x04, imgWarnCO2Low);
            SetLEDForSystem(0x00, 0x08, imgWarnCO2High);
            SetLEDForSystem(0x00, 0x10, imgWarnRP);
            SetLEDForSystem(0x00, 0x20, imgWarnSensor);

            // Run-hour and contact-type texts are emptied here and refilled from registers 285 to
            // 293 and register 265 on the next UpdateUI.
            UpdateTextBlock(txtAccumTimeVentilator, "");
            UpdateTextBlock(txtAccumTimeUCFan, "");
            UpdateTextBlock(txtAccumTimeComp1, "");
            UpdateTextBlock(txtAccumTimeComp2, "");
            UpdateTextBlock(txtAccumTimeRH1, "");
            UpdateTextBlock(txtAccumTimeRH2, "");
            UpdateTextBlock(txtAccumTimeHH, "");
            UpdateTextBlock(txtAccumTimeDH, "");
            UpdateTextBlock(txtAccumTimeDF, "");

            UpdateTextBlock(txtCPVentilator, "");
            UpdateTextBlock(txtCPUCFan, "");
            UpdateTextBlock(txtCPComp1, "");
            UpdateTextBlock(txtCPLP1, "");
            UpdateTextBlock(txtCPHP1, "");
            UpdateTextBlock(txtCPINT1, "");
            UpdateTextBlock(txtCPComp2, "");
            UpdateTextBlock(txtCPLP2, "");
            UpdateTextBlock(txtCPHP2, "");
            UpdateTextBlock(txtCPINT2, "");
            UpdateTextBlock(txtCPSHTC, "");
            UpdateTextBlock(txtCPSCTC, "");
            UpdateTextBlock(txtCPRP, "");
        }
    }
}
