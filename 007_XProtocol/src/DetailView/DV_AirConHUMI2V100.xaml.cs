/*
 * Shows one air-conditioning and humidifier controller as a WPF detail view and lets the user
 * change its settings. UpdateUI takes a raw frame and reads numbered addresses 200 to 263 through
 * CalAddress. It scales and formats those values into text blocks, drives warning and output LEDs
 * from single bits, switches the four mode borders between two styles, and turns named parts of
 * the `ani` animation on or off. InitializeUI blanks the same controls. The click handlers pass a
 * setting's address, scale and limits to base-class setup helpers, reading current values from the
 * text blocks or from `controller.recent_data`. Two blink timers are shared state: UpdateUI starts
 * and stops them from status bits, and their Tick handlers toggle the visibility of a warning
 * text.
 */
using Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using XProtocol.SetupWindows;
using Util;
using System.IO;

namespace XProtocol.DetailView
{
    public partial class DV_AirConHUMI2V100 : BaseDetailView
    {
        /// <summary>
        /// Each timer blinks one stop-warning text once a second. Init creates them stopped; only
        /// UpdateUI enables them, when the matching status bit is set.
        /// </summary>
        DispatcherTimer tFlickerRemoteStop;
        DispatcherTimer tFlickerHaronStop;
        /// <summary>
        /// Filled from the control's resources in Init; SetAirConStateCall applies one of the two
        /// to a mode border.
        /// </summary>
        Style AirConOnStyle = null;
        Style AirConOffStyle = null;
        /// <summary>
        /// Leaves `controller` unset, so imgPower_MouseUp shows an error instead of sending a power
        /// change.
        /// </summary>
        public DV_AirConHUMI2V100()
        {
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// `ctrl` must be non-null, because its Name is read at once for the header text. Init
        /// still runs last, as in the other constructor.
        /// </summary>
        public DV_AirConHUMI2V100(Controller ctrl)
        {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, ctrl.Name);
            Init();
        }
        
        /// <summary>
        /// Must run after InitializeComponent, because the two styles come from resources that the
        /// XAML load puts in place. If a key is missing or not a Style, the `as` cast leaves the
        /// field null.
        /// </summary>
        void Init()
        {

            tFlickerRemoteStop = new DispatcherTimer();
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += new EventHandler(tFlickerRemoteStop_Tick);
            // Stops a blinking timer when the view leaves the tree, so its Tick no longer toggles
            // a control that is not shown. A later UpdateUI with the bit set can start it again.
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();

            tFlickerHaronStop = new DispatcherTimer();
            tFlickerHaronStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerHaronStop.Tick += new EventHandler(tFlickerHaronStop_Tick);
            Unloaded += (s, e) => tFlickerHaronStop.Stop();
            AirConOnStyle = this.Resources["AirConStateON"] as Style;
            AirConOffStyle = this.Resources["AirConStateOFF"] as Style;            
        }

        delegate void ResizeCurValuesPanelDelegate(bool bShow);
        /// <summary>
        /// Lets ShowHumidCurrentInCurValuesPanelCall be queued on the row's dispatcher with its
        /// bool argument.
        /// </summary>
        delegate void ShowHumidCurrentInCurValuesPanelDelegate(bool bShow);
        /// <summary>
        /// May be called from any thread. It runs the resize directly when already on the row's
        /// dispatcher thread, otherwise it queues it with BeginInvoke, so the height may change
        /// after this returns.
        /// </summary>
        private void ShowHumidCurrentInCurValuesPanel(bool bShow)
        {
            if(HumidCurrentInCurValuesPanel.CheckAccess())
                ShowHumidCurrentInCurValuesPanelCall(bShow);
            else
                this.HumidCurrentInCurValuesPanel.Dispatcher.BeginInvoke(new ShowHumidCurrentInCurValuesPanelDelegate(ShowHumidCurrentInCurValuesPanelCall), new object[] { bShow });
        }
        /// <summary>
        /// A height of 45 shows the humidifier current row; 0 collapses it while the row stays in
        /// the grid.
        /// </summary>
        private void ShowHumidCurrentInCurValuesPanelCall(bool bShow)
        {
            if (bShow)
                HumidCurrentInCurValuesPanel.Height = new GridLength(45.0);
            else
                HumidCurrentInCurValuesPanel.Height = new GridLength(0.0);
        }



        /// <summary>
        /// Decodes one frame in a fixed order. The temporaries are reused from block to block, and
        /// after the Output 1 block nPos must keep its value until the heater test near the end.
        /// Null or empty frames leave the display unchanged.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Returning here keeps the previous readings on screen instead of clearing them;
            // InitializeUI is the method that blanks them.
            if (data == null)
                return;

            if (data.Length == 0)
                return;


            short i16Data;  // Setup
            ushort ui16Data;
            sbyte i8Data;   // Setup Correction

            String strVal, strUnit;
            int nPos;

            // Setup Value
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 200);
            // Signed values are stored in tenths: a raw 235 shows as "23.5℃" and a raw -50 as
            // "-5.0℃".
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", i16Data * 0.1));
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 201);
            UpdateTextBlock(txtSetupHumid, string.Format("{0:F1}%", i16Data * 0.1));

            // Timers at 202 to 204 are shown as the raw unsigned count followed by the text
            // Res2Str returns for "sec"; no scaling is applied.
            ui16Data = CalAddress.mGetConverterAddrToUInt16(data, 202);
            UpdateTextBlock(txtSetupPowerCutReturn, string.Format("{0}{1}", ui16Data, Res2Str("sec")));
            ui16Data = CalAddress.mGetConverterAddrToUInt16(data, 203);
            UpdateTextBlock(txtSetupStopDelay, string.Format("{0}{1}", ui16Data, Res2Str("sec")));
            ui16Data = CalAddress.mGetConverterAddrToUInt16(data, 204);
            UpdateTextBlock(txtSetupCompAlarm, string.Format("{0}{1}", ui16Data, Res2Str("sec")));

            // Setup Correction
            i8Data = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 206);
            // Corrections are one signed byte in tenths: a raw -5 shows as "-0.5℃". A raw ±99
            // gives the ±9.9 limits the matching setup handlers use.
            UpdateTextBlock(txtSetupTemperCorrection, string.Format("{0:F1}℃", i8Data * 0.1));
            i8Data = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 207);
            UpdateTextBlock(txtSetupHumidCorrection, string.Format("{0:F1}%", i8Data * 0.1));
            i8Data = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 208);
            UpdateTextBlock(txtSetupAmperCorrection, string.Format("{0:F1}A", i8Data * 0.1));

            ui16Data = CalAddress.mGetConverterAddrToUInt16(data, 209);
            // Codes 0 to 4 match the list btnSetupVoltage_Click offers. Any other code shows the
            // literal "unknown" rather than a resource text.
            switch (ui16Data)
            {
                case 0: strVal = "220V"; break;
                case 1: strVal = "380V"; break;
                case 2: strVal = "440V"; break;
                case 3: strVal = "460V"; break;
                case 4: strVal = "480V"; break;
                default: strVal = "unknown"; break;
            }
            UpdateTextBlock(txtSetupVoltage, strVal);
            ui16Data = CalAddress.mGetConverterAddrToUInt16(data, 210);
            UpdateTextBlock(txtSetupCapacity, string.Format("{0}㎏/h", ui16Data));
            ui16Data = CalAddress.mGetConverterAddrToUInt16(data, 211);
            UpdateTextBlock(txtSetupDrainCount, string.Format("{0}{1}", ui16Data, Res2Str("count")));
            ui16Data = CalAddress.mGetConverterAddrToUInt16(data, 212);
            // For addresses 212 to 214 a zero shows as the "unused" text, and any other value as
            // seconds. The SingleMatchedValue handlers pass 0.0 with the same "unused" text.
            if (ui16Data == 0) strVal = Res2Str("unused");
            else strVal = string.Format("{0}{1}", ui16Data, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompDelay, strVal);
            ui16Data = CalAddress.mGetConverterAddrToUInt16(data, 213);
            if (ui16Data == 0) strVal = Res2Str("unused");
            else strVal = string.Format("{0}{1}", ui16Data, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingDelay, strVal);
            ui16Data = CalAddress.mGetConverterAddrToUInt16(data, 214);
            if (ui16Data == 0) strVal = Res2Str("unused");
            else strVal = string.Format("{0}{1}", ui16Data, Res2Str("sec"));
            UpdateTextBlock(txtSetupPumpDown, strVal);
            ui16Data = CalAddress.mGetConverterAddrToUInt16(data, 215);
            // The codes here must stay in step with btnSetupHumidType_Click's list, because the
            // user picks a code there that is read back here.
            switch (ui16Data)
            {
                case 0: strVal = Res2Str("unused"); break;
                case 1: strVal = Res2Str("electrode"); break;
                case 2: strVal = Res2Str("heat_type"); break;
                case 3: strVal = Res2Str("proportion"); break;
                default: strVal = "unknown"; break;
            }
            UpdateTextBlock(txtSetupHumidType, strVal);
            ShowHumidCurrentInCurValuesPanel((ui16Data == 1) ? true : false);   // Show Humidifier Current Display only at Eletrode Humidifier type
            // ui16Data is overwritten from here on, so the humidifier-type check on the line above
            // must stay before this read.
            ui16Data = CalAddress.mGetConverterAddrToUInt16(data, 216);
            // Codes 1 and 2 show the number followed by the "step" text, so a 2 shows as "2" plus
            // that text; 3 shows as proportional. The same pattern holds for address 217.
            switch (ui16Data)
            {
                case 0: strVal = Res2Str("unused"); break;
                case 1:
                case 2: strVal = string.Format("{0}{1}", ui16Data, Res2Str("step")); break;
                case 3: strVal = Res2Str("proportion"); break;
                default: strVal = "unknown"; break;
            }
            UpdateTextBlock(txtSetupCoolingStep, strVal);
            ui16Data = CalAddress.mGetConverterAddrToUInt16(data, 217);
            switch (ui16Data)
            {
                case 0: strVal = Res2Str("unused"); break;
                case 1:
                case 2: strVal = string.Format("{0}{1}", ui16Data, Res2Str("step")); break;
                case 3: strVal = Res2Str("proportion"); break;
                default: strVal = "unknown"; break;
            }
            UpdateTextBlock(txtSetupDehumidStep, strVal);
            ui16Data = CalAddress.mGetConverterAddrToUInt16(data, 218);
            // Heating has five step codes, so proportional is code 6 here, while cooling,
            // dehumidifying and humidifying use code 3 for it.
            switch (ui16Data)
            {
                case 0: strVal = Res2Str("unused"); break;
                case 1:
                case 2:
                case 3:
                case 4:
                case 5: strVal = string.Format("{0}{1}", ui16Data, Res2Str("step")); break;
                case 6: strVal = Res2Str("proportion"); break;
                default: strVal = "unknown"; break;
            }
            UpdateTextBlock(txtSetupHeatingStep, strVal);
            ui16Data = CalAddress.mGetConverterAddrToUInt16(data, 219);
            switch (ui16Data)
            {
                case 0: strVal = Res2Str("unused"); break;
                case 1:
                case 2: strVal = string.Format("{0}{1}", ui16Data, Res2Str("step")); break;
                case 3: strVal = Res2Str("proportion"); break;
                default: strVal = "unknown"; break;
            }
            UpdateTextBlock(txtSetupHumidStep, strVal);
            // The four deviations at 220 to 223 use the same signed tenths as the setpoints.
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 220);
            UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0:F1}℃", i16Data * 0.1));
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 221);
            UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0:F1}℃", i16Data * 0.1));
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 222);
            UpdateTextBlock(txtSetupHumidifyDeviation, string.Format("{0:F1}%", i16Data * 0.1));
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 223);
            UpdateTextBlock(txtSetupDehumidifyDeviation, string.Format("{0:F1}%", i16Data * 0.1));

            // Hour counters at 225 to 233 are raw unsigned values, so a raw 1200 shows as "1200"
            // plus the "hours" text.
            ui16Data = CalAddress.mGetConverterAddrToUInt16(data, 225);
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", ui16Data, Res2Str("hours")));
            ui16Data = CalAddress.mGetConverterAddrToUInt16(data, 226);
            UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", ui16Data, Res2Str("hours")));
            ui16Data = CalAddress.mGetConverterAddrToUInt16(data, 227);
            UpdateTextBlock(txtHeater1AccumTime, string.Format("{0}{1}", ui16Data, Res2Str("hours")));
            ui16Data = CalAddress.mGetConverterAddrToUInt16(data, 228);
            UpdateTextBlock(txtHeater2AccumTime, string.Format("{0}{1}", ui16Data, Res2Str("hours")));
            ui16Data = CalAddress.mGetConverterAddrToUInt16(data, 229);
            UpdateTextBlock(txtHeater3AccumTime, string.Format("{0}{1}", ui16Data, Res2Str("hours")));
            ui16Data = CalAddress.mGetConverterAddrToUInt16(data, 230);
            UpdateTextBlock(txtHeater4AccumTime, string.Format("{0}{1}", ui16Data, Res2Str("hours")));
            ui16Data = CalAddress.mGetConverterAddrToUInt16(data, 231);
            UpdateTextBlock(txtHeater5AccumTime, string.Format("{0}{1}", ui16Data, Res2Str("hours")));
            ui16Data = CalAddress.mGetConverterAddrToUInt16(data, 232);
            UpdateTextBlock(txtHumid1AccumTime, string.Format("{0}{1}", ui16Data, Res2Str("hours")));
            ui16Data = CalAddress.mGetConverterAddrToUInt16(data, 233);
            UpdateTextBlock(txtHumid2AccumTime, string.Format("{0}{1}", ui16Data, Res2Str("hours")));            

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 234);
            UpdateTextBlock(txtSetupHighTemper, string.Format("{0:F1}℃", i16Data * 0.1));
            // Code 0 shows N.O and 1 shows N.C, the same two entries btnSetupHaron_Click offers.
            ui16Data = CalAddress.mGetConverterAddrToUInt16(data, 235);
            switch (ui16Data)
            {
                case 0: strVal = "N.O"; break;
                case 1: strVal = "N.C"; break;
                default: strVal = "unknown"; break;
            }
            UpdateTextBlock(txtSetupHaron, strVal);
            
            // Power On/Off & Operation mode
            nPos = CalAddress.mGetConverterAddressPos(236);
            // Address 236 packs flags into two bytes. In the byte at nPos + 1, 0x01 is power, 0x04
            // cooling, 0x08 heating, 0x10 humidifying and 0x20 dehumidifying. For example, 0x15
            // shows power, cooling and humidifying on, with heating and dehumidifying off.
            SetImagePowerButton(imgPower, data[nPos + 1], 0x01);
            
            if ((data[nPos + 1] & 0x04) > 0)
            {
                SetAirConState(bdCooing, true);
            }
            else
            {
                SetAirConState(bdCooing, false);
            }
            if ((data[nPos + 1] & 0x08) > 0)
            {
                SetAirConState(bdHeating, true);
            }
            else
            {
                SetAirConState(bdHeating, false);
            }
            if ((data[nPos + 1] & 0x10) > 0)
            {
                SetAirConState(bdHumid, true);
            }
            else
            {
                SetAirConState(bdHumid, false);
            }
            if ((data[nPos + 1] & 0x20) > 0)
            {
                SetAirConState(bdDeHumid, true);
            }
            else
            {
                SetAirConState(bdDeHumid, false);
            }
            // In the byte at nPos, 0x04 is remote stop. The timer is only enabled while it is
            // stopped, so repeated frames with the bit set leave a running blink alone.
            if ((data[nPos] & 0x04) > 0)
            {
                if (tFlickerRemoteStop.IsEnabled == false)
                    tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                // Hides the text as well as stopping the timer; otherwise a blink stopped
                // mid-cycle could leave the remote-stop text visible.
                tFlickerRemoteStop.IsEnabled = false;
                ShowControl(txtRemoteStop, false);                
            }
            // Bit 0x08 of the same byte drives the Haron stop text, handled the same way as remote
            // stop above.
            if ((data[nPos] & 0x08) > 0)
            {
                if (tFlickerHaronStop.IsEnabled == false)
                    tFlickerHaronStop.IsEnabled = true;
            }
            else
            {
                tFlickerHaronStop.IsEnabled = false;
                ShowControl(txtHaronStop, false);
            }

            // Address 237 uses only the byte at nPos + 1, with one warning LED per bit from 0x01
            // to 0x40.
            nPos = CalAddress.mGetConverterAddressPos(237);

            // Warning 1
            SetLEDForWarning(data[nPos + 1], 0x01, imgWarnHeater);
            SetLEDForWarning(data[nPos + 1], 0x02, imgWarnCurrentSensor);
            SetLEDForWarning(data[nPos + 1], 0x04, imgWarnDrainCheck);
            SetLEDForWarning(data[nPos + 1], 0x08, imgWarnOverCurrent);
            SetLEDForWarning(data[nPos + 1], 0x10, imgWarnWaterSupply);
            SetLEDForWarning(data[nPos + 1], 0x20, imgWarnWaterLevelConnectCheck);
            SetLEDForWarning(data[nPos + 1], 0x40, imgWarnWaterShortage);

            // Warning 2
            nPos = CalAddress.mGetConverterAddressPos(238);
            // Address 238 uses both bytes: bits 0x01 to 0x20 of nPos + 1 for six warnings, and
            // bits 0x02 and 0x04 of nPos for two more.
            SetLEDForWarning(data[nPos + 1], 0x01, imgWarnAirBlower);
            SetLEDForWarning(data[nPos + 1], 0x02, imgWarnComp1);
            SetLEDForWarning(data[nPos + 1], 0x04, imgWarnComp2);
            SetLEDForWarning(data[nPos + 1], 0x08, imgWarnTemperSensor);
            SetLEDForWarning(data[nPos + 1], 0x10, imgWarnHumidSensor);
            SetLEDForWarning(data[nPos + 1], 0x20, imgWarnHumidifier);
            SetLEDForWarning(data[nPos + 0], 0x02, imgWarnHighTemper);
            SetLEDForWarning(data[nPos + 0], 0x04, imgWarnHumidifier2); // Humid Over Current
           
            // Proportional outputs at 242 to 245 are raw unsigned percentages, unscaled, so a raw
            // 75 shows as "75%".
            ui16Data = CalAddress.mGetConverterAddrToUInt16(data, 242);
            UpdateTextBlock(txtCoolingProp, string.Format("{0}%", ui16Data));
            ui16Data = CalAddress.mGetConverterAddrToUInt16(data, 243);
            UpdateTextBlock(txtHeatingProp, string.Format("{0}%", ui16Data));
            ui16Data = CalAddress.mGetConverterAddrToUInt16(data, 244);
            UpdateTextBlock(txtHumiProp, string.Format("{0}%", ui16Data));
            ui16Data = CalAddress.mGetConverterAddrToUInt16(data, 245);
            UpdateTextBlock(txtDehumiProp, string.Format("{0}%", ui16Data));
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 246);
            // Signed tenths of an ampere, so a raw 123 shows as "12.3A". The row holding it is
            // sized by ShowHumidCurrentInCurValuesPanel.
            UpdateTextBlock(curHumidCurrent, string.Format("{0:F1}A", i16Data * 0.1));


            // Output 1 & Animation
            nPos = CalAddress.mGetConverterAddressPos(254) + 1;
            // Here nPos already includes the +1, so data[nPos] is the output byte. It must not be
            // reassigned before the heater test below, which reads this byte again.
            SetLEDForSystem(data[nPos], 0x01, imgOutputAirBlower);
            SetLEDForSystem(data[nPos], 0x02, imgOutputSol1);
            SetLEDForSystem(data[nPos], 0x04, imgOutputComp1);
            SetLEDForSystem(data[nPos], 0x08, imgOutputSol2);
            SetLEDForSystem(data[nPos], 0x10, imgOutputComp2);
            SetLEDForSystem(data[nPos], 0x20, imgOutputHeater1);
            SetLEDForSystem(data[nPos], 0x40, imgOutputHeater2);
            SetLEDForSystem(data[nPos], 0x80, imgOutputHeater3);
            // Animation
            if ((data[nPos] & 0x01) > 0)
            {
                // Blower bit 0x01 drives the blower, exhaust and intake parts together.
                UpdateAnimation(ani, "AirBlower", true);
                UpdateAnimation(ani, "AirExhaust", true);
                UpdateAnimation(ani, "AirIntake", true);
            }
            else
            {
                UpdateAnimation(ani, "AirBlower", false);
                UpdateAnimation(ani, "AirExhaust", false);
                UpdateAnimation(ani, "AirIntake", false);
            }
            // The evaporator runs when any of Sol1, Comp1, Sol2 or Comp2 (bits 0x02 to 0x10) is
            // on. For example, 0x0C (Comp1 plus Sol2) turns on the evaporator, both cycle pipes,
            // the cycle 2 valve and the cycle 1 compressor group.
            if ((data[nPos] & 0x06) > 0 || (data[nPos] & 0x18) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            // Each cycle's pipe follows its solenoid or its compressor: 0x02 or 0x04 for cycle 1,
            // and 0x08 or 0x10 for cycle 2.
            if ((data[nPos] & 0x02) > 0 || (data[nPos] & 0x04) > 0)
                UpdateAnimation(ani, "Cycle1Pipe", true);
            else
                UpdateAnimation(ani, "Cycle1Pipe", false);
            
            if ((data[nPos] & 0x08) > 0 || (data[nPos] & 0x10) > 0)
                UpdateAnimation(ani, "Cycle2Pipe", true);
            else
                UpdateAnimation(ani, "Cycle2Pipe", false);
            
            if ((data[nPos] & 0x02) > 0)
                UpdateAnimation(ani, "Cycle1SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle1SolenoidValve", false);
            
            if ((data[nPos] & 0x08) > 0)
                UpdateAnimation(ani, "Cycle2SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle2SolenoidValve", false);
            
            // The compressor, condenser and condenser fan of a cycle always switch together, on
            // bit 0x04 for cycle 1 and 0x10 for cycle 2.
            if ((data[nPos] & 0x04) > 0)
            {
                UpdateAnimation(ani, "Cycle1Compressor", true);
                UpdateAnimation(ani, "Cycle1Condensor", true);
                UpdateAnimation(ani, "Cycle1CondFan", true);
            }
            else
            {
                UpdateAnimation(ani, "Cycle1Compressor", false);
                UpdateAnimation(ani, "Cycle1Condensor", false);
                UpdateAnimation(ani, "Cycle1CondFan", false);
            }
            if ((data[nPos] & 0x10) > 0)
            {
                UpdateAnimation(ani, "Cycle2Compressor", true);
                UpdateAnimation(ani, "Cycle2Condensor", true);
                UpdateAnimation(ani, "Cycle2CondFan", true);
            }
            else
            {
                UpdateAnimation(ani, "Cycle2Compressor", false);
                UpdateAnimation(ani, "Cycle2Condensor", false);
                UpdateAnimation(ani, "Cycle2CondFan", false);
            }


            // Output 2
            int n2Pos = CalAddress.mGetConverterAddressPos(255) + 1;
            SetLEDForSystem(data[n2Pos], 0x01, imgOutputHeater4);
            SetLEDForSystem(data[n2Pos], 0x02, imgOutputHeater5);
            SetLEDForSystem(data[n2Pos], 0x04, imgOutputHumid1);
            SetLEDForSystem(data[n2Pos], 0x08, imgOutputHumid2);
            SetLEDForSystem(data[n2Pos], 0x10, imgOutputWaterSupply);
            SetLEDForSystem(data[n2Pos], 0x20, imgOutputDrain);
            SetLEDForSystem(data[n2Pos], 0x40, imgOutputAlarm);
            // The steam stream shows when either humidifier output, bit 0x04 or 0x08, is on.
            if ((data[n2Pos] & 0x04) > 0 || (data[n2Pos] & 0x08) > 0)  // Humid Output1 | Humid Output2
                UpdateAnimation(ani, "Stream", true);
            else
                UpdateAnimation(ani, "Stream", false);
            // Heater animation should show when any heater output is on.
            if ((data[nPos] & 0x20) > 0 || (data[nPos] & 0x40) > 0 || (data[nPos] & 0x80) > 0 || (data[n2Pos] & 0x01) > 0 || (data[n2Pos] & 0x02) > 0)  // Heater 1, Heater 2, Heater 3, Heater 4, Heater 5
                UpdateAnimation(ani, "Heater", true);
            else
                UpdateAnimation(ani, "Heater", false);


            // Present temperature and humidity are signed tenths, like the setpoints.
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 258);
            UpdateTextBlock(curTemper, string.Format("{0:F1}℃", i16Data * 0.1));
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 259);
            UpdateTextBlock(curHumid, string.Format("{0:F1}%", i16Data * 0.1));
            // Codes 0 and 1 match the list btnSetupCoolingHumid_Click offers.
            ui16Data = CalAddress.mGetConverterAddrToUInt16(data, 262);
            switch(ui16Data)
            {
                case 0: strVal = Res2Str("unused"); break;
                case 1: strVal = Res2Str("used"); break;
                default: strVal = "unknown"; break;
            }
            UpdateTextBlock(txtSetupCoolingHumid, strVal);
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 263);
            // A zero means the feature is off and shows the "unused" text; any other value is
            // tenths of a degree, so a raw 35 shows as "3.5℃".
            if (i16Data == 0)
                strVal = Res2Str("unused");
            else
                strVal = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(txtSetupDehumidTemper, strVal);
        }


        /// <summary>
        /// Always queues through BeginInvoke, even on the UI thread. Calls at the same priority run
        /// in the order they are issued, so the last state queued for a border is the one that
        /// sticks.
        /// </summary>
        void SetAirConState(Border bd, bool bAirContate)
        {                        
            bd.Dispatcher.BeginInvoke(new SetAirConStateDelegate(SetAirConStateCall), new object[] { bd, bAirContate });
        }
        delegate void SetAirConStateDelegate(Border bd, bool bHVACState);
        void SetAirConStateCall(Border bd, bool bAirContate)
        {
            // If the resource lookup in Init found no matching Style, a null is assigned here.
            if (bAirContate)
                bd.Style = AirConOnStyle;
            else
                bd.Style = AirConOffStyle;            
        }
        
        /// <summary>
        /// Toggles between visible and hidden each second. Any visibility other than Visible counts
        /// as hidden and is switched on.
        /// </summary>
        void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (txtRemoteStop.Visibility == Visibility.Visible)
                ShowControl(txtRemoteStop, false);
            else
                ShowControl(txtRemoteStop, true);
        }

        void tFlickerHaronStop_Tick(object sender, EventArgs e)
        {
            if (txtHaronStop.Visibility == Visibility.Visible)
                ShowControl(txtHaronStop, false);
            else
                ShowControl(txtHaronStop, true);
        }

        /// <summary>
        /// Returns the view to a blank state: the animation stopped, all four mode borders off,
        /// every LED off and every value text empty.
        /// </summary>
        public override void InitializeUI()
        {  
            // Stops the whole animation at once rather than each named part.
            RunAnimation(ani, false);
            SetAirConState(bdCooing, false);
            SetAirConState(bdHeating, false);
            SetAirConState(bdHumid, false);
            SetAirConState(bdDeHumid, false);
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curHumidCurrent, "");
            #region Output & Warning Init
            // Value 0 with mask 0 leaves no bit that could be set, so each LED is shown off. The
            // warning LEDs are reset the same way.
            SetLEDForSystem(0, 0, imgOutputComp1);
            SetLEDForSystem(0, 0, imgOutputSol1);
            SetLEDForSystem(0, 0, imgOutputComp2);
            SetLEDForSystem(0, 0, imgOutputSol2);
            SetLEDForSystem(0, 0, imgOutputHeater1);
            SetLEDForSystem(0, 0, imgOutputHeater2);
            SetLEDForSystem(0, 0, imgOutputHeater3);
            SetLEDForSystem(0, 0, imgOutputHeater4);
            SetLEDForSystem(0, 0, imgOutputHeater5);
            SetLEDForSystem(0, 0, imgOutputAirBlower);
            SetLEDForSystem(0, 0, imgOutputHumid1);
            SetLEDForSystem(0, 0, imgOutputHumid2);
            SetLEDForSystem(0, 0, imgOutputWaterSupply);
            SetLEDForSystem(0, 0, imgOutputDrain);
            SetLEDForSystem(0, 0, imgOutputAlarm);
            SetLEDForSystem(0, 0, imgWarnHeater);
            SetLEDForSystem(0, 0, imgWarnCurrentSensor);
            SetLEDForSystem(0, 0, imgWarnDrainCheck);
            SetLEDForSystem(0, 0, imgWarnOverCurrent);
            SetLEDForSystem(0, 0, imgWarnWaterSupply);
            SetLEDForSystem(0, 0, imgWarnWaterLevelConnectCheck);
            SetLEDForSystem(0, 0, imgWarnWaterShortage);
            SetLEDForSystem(0, 0, imgWarnAirBlower);
            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnTemperSensor);
            SetLEDForSystem(0, 0, imgWarnHumidSensor);
            SetLEDForSystem(0, 0, imgWarnHumidifier);
            SetLEDForSystem(0, 0, imgWarnHumidifier2);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            #endregion

            // Setup Value Clear
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumid, "");            
            UpdateTextBlock(txtSetupPowerCutReturn, "");
            UpdateTextBlock(txtSetupStopDelay, "");            
            UpdateTextBlock(txtSetupCompAlarm, "");

            // Setup Correction Clear
            UpdateTextBlock(txtSetupTemperCorrection, "");
            UpdateTextBlock(txtSetupHumidCorrection, "");
            UpdateTextBlock(txtSetupAmperCorrection, "");
            UpdateTextBlock(txtSetupVoltage, "");
            UpdateTextBlock(txtSetupCapacity, "");
            UpdateTextBlock(txtSetupDrainCount, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupHumidType, "");
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupDehumidStep, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHumidStep, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");            
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtHeater1AccumTime, "");
            UpdateTextBlock(txtHeater2AccumTime, "");
            UpdateTextBlock(txtHeater3AccumTime, "");
            UpdateTextBlock(txtHeater4AccumTime, "");
            UpdateTextBlock(txtHeater5AccumTime, "");
            UpdateTextBlock(txtHumid1AccumTime, "");
            UpdateTextBlock(txtHumid2AccumTime, "");
            UpdateTextBlock(txtSetupHighTemper, "");
            UpdateTextBlock(txtSetupHaron, "");
            UpdateTextBlock(txtSetupCoolingHumid, "");
            UpdateTextBlock(txtSetupDehumidTemper, "");

            UpdateTextBlock(txtCoolingProp, "");
            UpdateTextBlock(txtHeatingProp, "");
            UpdateTextBlock(txtHumiProp, "");
            UpdateTextBlock(txtDehumiProp, "");

            // Value 0 with mask 0 shows the power button in its off state.
            SetImagePowerButton(imgPower, 0, 0);
        }

        /// <summary>
        /// A view built with the parameterless constructor has no controller, so the click is
        /// refused with an error box.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // recent_data is indexed by address minus 200 in every handler here: 36 goes with 236,
            // 9 with 209, and 63 with 263. The mask 1 matches the 0x01 power bit UpdateUI tests.
            SetupChangePowerValue(236, (ushort)controller.recent_data[36], 1);
        }        
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // 10.0 is the reciprocal of the 0.1 display factor for this address. The shown text
            // and the numeric limits both cover -40.0 to 70.0.
            string strRange = Range2Str("-40.0~70.0", "℃");
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10.0, strRange, -40.0, 70.0);
        }
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("0.1~99.9", "%");
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 201, 10.0, strRange, 0.1, 99.9);
        }

        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~255", Res2Str("sec"));
            // Settings shown as raw integers pass 1.0 as their scale; the value is the current
            // text of the matching text block.
            ParameterSetupControllerValue(Res2Str("outage_recovery"), txtSetupPowerCutReturn.Text, Res2Str("sec"), 202, 1.0, strRange, 1.0, 255.0);
        }
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~255", Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 203, 1.0, strRange, 1.0, 255.0);
        }        
        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("0~250", Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("alarm_comp"), txtSetupCompAlarm.Text, Res2Str("sec"), 204, 1.0, strRange, 0.0, 250.0);
        }
        private void btnSetupTemperCorrection_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("-9.9~9.9", "℃");
            // With the 0.1 display factor, ±9.9 is a raw ±99, inside the signed byte range
            // UpdateUI reads addresses 206 to 208 as.
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTemperCorrection.Text, "℃", 206, 10.0, strRange, -9.9, 9.9);
        }
        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("-9.9~9.9", "%");
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%", 207, 10.0, strRange, -9.9, 9.9);
        }
        private void btnSetupAmperCorrection_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("-9.9~9.9", "A");
            ParameterSetupControllerValue(Res2Str("current_cal"), txtSetupAmperCorrection.Text, "A", 208, 10.0, strRange, -9.9, 9.9);
        }
        private void btnSetupVoltage_Click(object sender, RoutedEventArgs e)
        {
            // Codes 0 to 4 must match the voltage switch in UpdateUI; the current code comes from
            // recent_data[9].
            ListValueItems setupVoltage = new ListValueItems();
            setupVoltage.Add(0, "220V");
            setupVoltage.Add(1, "380V");
            setupVoltage.Add(2, "440V");
            setupVoltage.Add(3, "460V");
            setupVoltage.Add(4, "480V");

            SetupControllerListValue(Res2Str("set_volt"), controller.recent_data[9], 209, true, setupVoltage);            
        }
        private void btnSetupCapacity_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("2~45", "㎏/h");
            // The capacity is shown raw in ㎏/h, so it uses scale 1.0 with limits of 2 to 45.
            ParameterSetupControllerValue(Res2Str("set_capacity"), txtSetupCapacity.Text, "㎏/h", 210, 1.0, strRange, 2.0, 45.0);   
        }
        private void btnSetupDrainCount_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("7~15", Res2Str("count"));
            ParameterSetupControllerValue(Res2Str("drain_count"), txtSetupDrainCount.Text, Res2Str("count"), 211, 1.0, strRange, 7.0, 15.0);
        }
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            // Besides the 1 to 250 second range, a single value 0.0 stands for the "unused" text.
            // The last argument is true when the stored value is currently 0.
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), 212, 1.0, strRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[12] == 0.0);
        }
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 213, 1.0, strRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[13] == 0.0);
        }
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 214, 1.0, strRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[14] == 0.0);
        }
        private void btnSetupHumidType_Click(object sender, RoutedEventArgs e)
        {
            // Codes must match the humidifier-type switch in UpdateUI. Picking 1 makes the current
            // row appear at the next frame.
            ListValueItems setupHumidType = new ListValueItems();
            setupHumidType.Add(0, Res2Str("unused"));
            setupHumidType.Add(1, Res2Str("electrode"));
            setupHumidType.Add(2, Res2Str("heat_type"));
            setupHumidType.Add(3, Res2Str("proportion"));

            SetupControllerListValue(Res2Str("humidifier_type"), controller.recent_data[15], 215, true, setupHumidType);      
        }
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems setupCoolingStep = new ListValueItems();
            setupCoolingStep.Add(0, Res2Str("unused"));
            setupCoolingStep.Add(1, Res2Str("step1"));
            setupCoolingStep.Add(2, Res2Str("step2"));
            setupCoolingStep.Add(3, Res2Str("proportion"));

            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[16], 216, true, setupCoolingStep);            
        }
        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems setupDehumidStep = new ListValueItems();
            setupDehumidStep.Add(0, Res2Str("unused"));
            setupDehumidStep.Add(1, Res2Str("step1"));
            setupDehumidStep.Add(2, Res2Str("step2"));
            setupDehumidStep.Add(3, Res2Str("proportion"));

            SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[17], 217, true, setupDehumidStep);
        }
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            // Seven codes, with proportional at 6, as in the heating-step switch in UpdateUI.
            ListValueItems setupHeatingStep = new ListValueItems();
            setupHeatingStep.Add(0, Res2Str("unused"));
            setupHeatingStep.Add(1, Res2Str("step1"));
            setupHeatingStep.Add(2, Res2Str("step2"));
            setupHeatingStep.Add(3, Res2Str("step3"));
            setupHeatingStep.Add(4, Res2Str("step4"));
            setupHeatingStep.Add(5, Res2Str("step5"));
            setupHeatingStep.Add(6, Res2Str("proportion"));

            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[18], 218, true, setupHeatingStep);            
        }
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems setupHumidStep = new ListValueItems();
            setupHumidStep.Add(0, Res2Str("unused"));
            setupHumidStep.Add(1, Res2Str("step1"));
            setupHumidStep.Add(2, Res2Str("step2"));
            setupHumidStep.Add(3, Res2Str("proportion"));

            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[19], 219, true, setupHumidStep);            
        }
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1.0~20.0", "℃");
            // The numeric limits start at 0.1 while the range text shows 1.0; the same holds for
            // the heating deviation handler below. The humidity deviations use 1.0 for both.
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 220, 10.0, strRange, 0.1, 20.0);
        }
        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1.0~20.0", "℃");
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 221, 10.0, strRange, 0.1, 20.0);
        }
        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1.0~20.0", "%");
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 222, 10.0, strRange, 1.0, 20.0);
        }
        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1.0~20.0", "%");
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 223, 10.0, strRange, 1.0, 20.0);
        }
        private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("-45.0~99.9", "℃");
            // Same tenths scaling as the setpoint, with limits of -45.0 to 99.9.
            SetupControllerValue(Res2Str("alarm_high_temper"), txtSetupHighTemper.Text, "℃", 234, 10.0, strRange, -45.0, 99.9);
        }
        private void btnSetupHaron_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems setupHaron = new ListValueItems();
            setupHaron.Add(0, "N.O");
            setupHaron.Add(1, "N.C");

            // The codes match the N.O/N.C switch for address 235.
            SetupControllerListValue(Res2Str("halon_cp"), controller.recent_data[35], 235, true, setupHaron);            
        }
        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems setupCoolingHumid = new ListValueItems();
            setupCoolingHumid.Add(0, Res2Str("unused"));
            setupCoolingHumid.Add(1, Res2Str("used"));

            // The current code comes from recent_data[62], which goes with address 262.
            SetupControllerListValue(Res2Str("set_humi_in_cooling"), controller.recent_data[62], 262, true, setupCoolingHumid);
        }
        private void btnSetupDehumidTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("0.0~10.0", "℃");
            // The numeric range starts at 0.1 because 0.0 is kept as the single "unused" value,
            // the same zero that UpdateUI shows for address 263.
            SetupControllerValue_SingleMatchedValue(Res2Str("dehumi_high_temper"), txtSetupDehumidTemper.Text, "℃", 263, 10.0, strRange, 0.1, 10.0, true, 0.0, Res2Str("unused"), controller.recent_data[63] == 0.0);
        }
    }
}
