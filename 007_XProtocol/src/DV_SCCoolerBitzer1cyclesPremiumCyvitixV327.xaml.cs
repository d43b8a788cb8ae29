/*
 * Turns raw controller data into a WPF detail view and sends single setting changes back. UpdateUI
 * takes one byte array and fills the view: LEDs and animations from bit flags, scaled sensor
 * readings, countdowns and every setup value. Values are looked up through BS by address number.
 * The click handlers open setup dialogs from base-class helpers. They read current values from
 * controller.recent_data at index address minus 200, so reads and writes must agree on one address
 * map. UpdateUI saves the control method and screw model in fields that later steps of the same
 * call use. InitializeUI clears the display before data arrives.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Util;

using BS = Util.CalAddress;
using Common;
using XControls;
using XLanguage;
using XProtocol.SetupWindows;
using Facilities;

using ListValueItems = XProtocol.SetupWindows.ListValueItems;

namespace XProtocol
{
    namespace DetailView
    {
        /// <summary>
        /// DV_SC_COOLER_BITZER_1CYCLESPREMIUM_CYVITIX_V327.xaml에 대한 상호 작용 논리
        /// </summary>
        public partial class DV_SCCoolerBitzer1cyclesPremiumCyvitixV327 : BaseDetailView
        {
            #region ========== DCLARE ==========

            /// <summary>
            /// Control method that UpdateUI reads from address 263 and uses again to label the stop
            /// type at address 399. Raw 0, 1 and 2 become PRESSURE, TEMPERATURE and TEMP_PRESS.
            /// NONE is only the starting value, because a raw value above 2 leaves the field as it
            /// was.
            /// </summary>
            private enum CONTROL_TYPE : byte
            {
                NONE = 0,
                PRESSURE,
                TEMPERATURE,
                TEMP_PRESS
            }
            /// <summary>
            /// Screw model that UpdateUI reads from address 272. Raw 0 to 3 become CSH, HS64, HS74
            /// and HANBELL, and any other value becomes NONE. Only HANBELL changes behaviour here:
            /// it swaps the 25/50/75/100 percent output and step labels for a 33/66/100 percent
            /// set.
            /// </summary>
            private enum SCREW_MODEL : byte
            {
                NONE = 0,
                CSH,
                HS64,
                HS74,
                HANBELL
            }

            /// <summary>
            /// Title for the DI1 alarm delay dialog opened by btnSetupWarnAirblow_Click. UpdateUI
            /// sets it from the run type at address 271: fan alarm text for 0, pump alarm text for
            /// 1. It stays null until an update has carried run type 0 or 1, and other run types
            /// leave it unchanged.
            /// </summary>
            private string di1AlarmName;

            /// <summary>
            /// The open defrost schedule dialog, or null. btnSetupDefrostSchedule_Click assigns it,
            /// blocks in ShowDialog and clears it afterwards. So UpdateUI pushes the current time
            /// and the ten defrost slots into the chart only while the dialog is on screen.
            /// </summary>
            private ScheduleChartWnd defrostScheduleWnd = null;

            /// <summary>
            /// Delegate types that let ShowUI and ShowGrid queue themselves again on the dispatcher
            /// with the same arguments when called from a thread without UI access.
            /// </summary>
            private delegate void ShowUIDelegate(UIElement el, bool b);
            private delegate void ShowGridDelegate(RowDefinition control, bool b);

            /// <summary>
            /// Last control method decoded by UpdateUI. It is written and read in the same call, so
            /// the stop-type labels follow the method from the same data array whenever that method
            /// is 0, 1 or 2.
            /// </summary>
            private CONTROL_TYPE mControlType = CONTROL_TYPE.NONE;
            /// <summary>
            /// Last screw model decoded by UpdateUI from address 272. It is read right afterwards
            /// to pick the output label set and the step names for address 243.
            /// </summary>
            private SCREW_MODEL mScrewType = SCREW_MODEL.NONE;

            #endregion DCLARE

            /// <summary>
            /// Builds the view without assigning a controller or showing a controller name. The
            /// power and forced defrost handlers test controller for null and show an error box
            /// instead of sending anything.
            /// </summary>
            public DV_SCCoolerBitzer1cyclesPremiumCyvitixV327()
            {
                InitializeComponent();
                Init();
            }

            /// <summary>
            /// Stores the controller before Init and before any data arrives, so the click handlers
            /// can read controller.recent_data. controllerName is only displayed in
            /// txtDetailController and is not kept.
            /// </summary>
            public DV_SCCoolerBitzer1cyclesPremiumCyvitixV327(Controller ctrl, string controllerName)
            {
                InitializeComponent();
                controller = ctrl;
                UpdateTextBlock(txtDetailController, controllerName);
                Init();
            }

            #region ========== ShowUI ==========

            /// <summary>
            /// Sets an element to Visible or Collapsed. Called off the UI thread, it posts the same
            /// call to the element's Dispatcher with BeginInvoke and returns at once. The change
            /// then takes effect later, not before the method returns.
            /// </summary>
            public void ShowUI(UIElement el, bool b)
            {
                if (el.CheckAccess())
                {
                    // Collapsed is used rather than Hidden, so a hidden element also gives up its
                    // space in the layout.
                    if (b)
                        el.Visibility = Visibility.Visible;
                    else
                        el.Visibility = Visibility.Collapsed;
                }
                else
                    el.Dispatcher.BeginInvoke(new ShowUIDelegate(ShowUI),
                        new object[] { el, b });
            }

            /// <summary>
            /// Shows or hides a grid row by its height: true gives a fixed row of 45
            /// device-independent units and false gives height 0. The row stays in the grid while
            /// its contents vanish. UpdateUI uses this for the live reading rows of sensors marked
            /// unused. It hands off to the dispatcher the same way ShowUI does.
            /// </summary>
            private void ShowGrid(RowDefinition control, bool b)
            {
                if (control.CheckAccess())
                {
                    if (b)
                        control.Height = new GridLength(45);
                    else
                        control.Height = new GridLength(0);
                }
                else
                {
                    // Asynchronous hand-off: the height changes after this call returns, once the
                    // dispatcher runs the queued call on the UI thread.
                    control.Dispatcher.BeginInvoke(new ShowGridDelegate(ShowGrid),
                        new object[] { control, b });
                }
            }

            #endregion ShowUI

            #region ========== Initialize ==========

            //초기화
            private void Init() { }

            #endregion Initialize

            #region ========== UpdateUI ==========
            /// <summary>
            /// Decodes one data snapshot into the whole view in a fixed order. The order is: output
            /// LEDs, animations, analog outputs, sensor readings, countdowns, alarm LEDs, then
            /// every setup value, the contact types and the defrost schedule. Numbers come through
            /// BS by address. LED and contact bits come from the two bytes around the position BS
            /// returns for an address. Later sections depend on the control method and screw model
            /// read earlier in the same call, so reordering them can change labels.
            /// </summary>
            public override void UpdateUI(byte[] data)
            {
                // A null or empty array returns before anything is touched, so the view keeps what
                // the last update or InitializeUI left on screen.
                if (data == null)
                    return;
                if (data.Length == 0)
                    return;

                byte[] temp = new byte[2];

                short sVal;
                ushort usVal;
                string strVal = string.Empty;
                // controlMethod and di6 are filled before any other section because several later
                // sections depend on them. They decide the unit of the five capacity thresholds
                // and the ECO output and hot gas labels.
                ushort controlMethod = 0;
                ushort di6 = 0;

                int addr = 0;

                // Address 263 is the control method (0 pressure, 1 temperature, 2 both), the same
                // value the click handlers read as recent_data[63].
                controlMethod = BS.mGetConverterAddrToUInt16IgnoreHighBit(data, 263);
                // Address 272 is the screw model. Value 3 selects the 33/66 percent labels in
                // several places below, matching the recent_data[72] == 3 checks in the click
                // handlers.
                di6 = BS.mGetConverterAddrToUInt16IgnoreHighBit(data, 272);
                #region Output_Status

                // Each output bit drives one LED, read from the byte one past the position BS
                // returns. For address 207, a byte of 0x05 lights the fan and main compressor LEDs
                // and leaves the other six off.
                addr = BS.mGetConverterAddressPos(207);
                SetLEDForSystem(data[addr + 1], 0x01, imgOutputFan);
                SetLEDForSystem(data[addr + 1], 0x02, imgOutputSV);
                SetLEDForSystem(data[addr + 1], 0x04, imgOutputCMain);
                SetLEDForSystem(data[addr + 1], 0x08, imgOutputCY);
                SetLEDForSystem(data[addr + 1], 0x10, imgOutputCD);
                SetLEDForSystem(data[addr + 1], 0x20, imgOutput1);
                SetLEDForSystem(data[addr + 1], 0x40, imgOutput2);
                SetLEDForSystem(data[addr + 1], 0x80, imgOutput3);

                // Address 208 uses seven bits of the same byte. Bit 0x80 has no LED in this view.
                addr = BS.mGetConverterAddressPos(208);
                SetLEDForSystem(data[addr + 1], 0x01, imgOutput4);
                SetLEDForSystem(data[addr + 1], 0x02, imgOutputEconomizer);
                SetLEDForSystem(data[addr + 1], 0x04, imgOutputInjection);
                SetLEDForSystem(data[addr + 1], 0x08, imgOutputBypass);
                SetLEDForSystem(data[addr + 1], 0x10, imgOutputOilFan);
                SetLEDForSystem(data[addr + 1], 0x20, imgOutputOBCT);
                SetLEDForSystem(data[addr + 1], 0x40, imgOutputDefrost);

                // Address 209 carries one bit per condenser fan output in its low four bits.
                addr = BS.mGetConverterAddressPos(209);
                SetLEDForSystem(data[addr + 1], 0x01, imgOutputCF1);
                SetLEDForSystem(data[addr + 1], 0x02, imgOutputCF2);
                SetLEDForSystem(data[addr + 1], 0x04, imgOutputCF3);
                SetLEDForSystem(data[addr + 1], 0x08, imgOutputCF4);
                #endregion Output_Status

                // The animation checks index data directly by byte offset instead of through BS.
                // They depend on the raw layout of the array, not on an address number, so they
                // must be kept in step with it separately.
                if ((data[20] & 0x40) > 0)
                    UpdateAnimation(ani, "Defrost", true);
                else
                    UpdateAnimation(ani, "Defrost", false);

                // Bit 0x01 of byte 18 runs the evaporator animation and bit 0x02 the solenoid
                // valve animation, each on its own.
                if ((data[18] & 0x1) > 0)
                    UpdateAnimation(ani, "Evaporator", true);
                else
                    UpdateAnimation(ani, "Evaporator", false);

                if ((data[18] & 0x2) > 0)
                    UpdateAnimation(ani, "SolenoidValve", true);
                else
                    UpdateAnimation(ani, "SolenoidValve", false);

                // The compressor and pipe animations start and stop together: either runs when any
                // of bits 0x04, 0x08 or 0x10 of byte 18 is set. A byte of 0x08 alone turns both
                // on, and 0x03 turns both off.
                if (((data[18] & 0x4) > 0) || ((data[18] & 0x8) > 0) || ((data[18] & 0x10) > 0))
                {
                    UpdateAnimation(ani, "Compressor", true);
                    UpdateAnimation(ani, "Pipe", true);
                }
                else
                {
                    UpdateAnimation(ani, "Compressor", false);
                    UpdateAnimation(ani, "Pipe", false);
                }

                // The condenser animation runs when any of the four low bits of byte 22 is set,
                // for example 0x04 alone.
                if (((data[22] & 0x1) > 0) || ((data[22] & 0x2) > 0) || ((data[22] & 0x4) > 0) || ((data[22] & 0x8) > 0))
                {
                    UpdateAnimation(ani, "Condensor", true);
                }
                else
                {
                    UpdateAnimation(ani, "Condensor", false);
                }

                //AO1
                sVal = BS.mGetConverterAddrToInt16(data, 213);
                // Analog output values are shown as unscaled integer percent, so a raw 75 prints
                // as 75%, unlike the tenth-based readings below.
                strVal = string.Format("{0}%", sVal);
                UpdateTextBlock(txtAO1, strVal);

                //AO2
                sVal = BS.mGetConverterAddrToInt16(data, 214);
                strVal = string.Format("{0}%", sVal);
                UpdateTextBlock(txtAO2, strVal);

                #region Sensors: Pressure, Temperature

                //LP
                sVal = BS.mGetConverterAddrToInt16(data, 217);
                // Pressures and temperatures are signed tenths. A raw 35 prints as 3.5bar and a
                // raw -12 as -1.2℃ through the F1 format.
                strVal = string.Format("{0:F1}bar", sVal * 0.1);
                UpdateTextBlock(curLP, strVal);

                //HP
                sVal = BS.mGetConverterAddrToInt16(data, 218);
                strVal = string.Format("{0:F1}bar", sVal * 0.1);
                UpdateTextBlock(curHP, strVal);

                //OP
                sVal = BS.mGetConverterAddrToInt16(data, 222);
                strVal = string.Format("{0:F1}bar", sVal * 0.1);

                UpdateTextBlock(curOP, strVal);
                //TEMP
                sVal = BS.mGetConverterAddrToInt16(data, 223);
                strVal = string.Format("{0:F1}℃", sVal * 0.1);
                UpdateTextBlock(curTemp, strVal);

                //DISCHARGE
                sVal = BS.mGetConverterAddrToInt16(data, 224);
                strVal = string.Format("{0:F1}℃", sVal * 0.1);
                UpdateTextBlock(curDischarge, strVal);

                //OIL TEMP
                sVal = BS.mGetConverterAddrToInt16(data, 225);
                strVal = string.Format("{0:F1}℃", sVal * 0.1);
                UpdateTextBlock(curOil, strVal);

                // The MP reading row is shown, and the MP value formatted, only when address 318
                // (the AI7 setting) is 1. Address 318 is checked again further down and the two
                // checks always agree.
                if (BS.mGetConverterAddrToUInt16IgnoreHighBit(data, 318) == 1)
                {
                    ShowGrid(rdMP, true);

                    //MP
                    sVal = BS.mGetConverterAddrToInt16(data, 226);
                    strVal = string.Format("{0:F1}bar", sVal * 0.1);
                    UpdateTextBlock(curMP, strVal);
                }
                else
                {
                    ShowGrid(rdMP, false);
                }
                #endregion Sensors: Pressure, Temperature

                //Defrost Remain Time
                usVal = BS.mGetConverterAddrToUInt16IgnoreHighBit(data, 230);
                // Two addresses form one countdown: minutes from 230 and seconds from 231. For
                // example, 12 and 5 give "12", the minute text, " 5" and the second text.
                strVal = string.Format("{0}{1}", usVal, Res2Str("minute"));
                usVal = BS.mGetConverterAddrToUInt16IgnoreHighBit(data, 231);
                strVal = string.Format("{0} {1}{2}", strVal, usVal, Res2Str("sec"));
                UpdateTextBlock(txtDefrostRemainTime, strVal);

                //Defrost Cycle Remain Time
                usVal = BS.mGetConverterAddrToUInt16IgnoreHighBit(data, 232);
                // Hours from 232 and minutes from 233 are joined the same way into the time left
                // in the defrost cycle.
                strVal = string.Format("{0}{1}", usVal, Res2Str("hours"));
                usVal = BS.mGetConverterAddrToUInt16IgnoreHighBit(data, 233);
                strVal = string.Format("{0} {1}{2}", strVal, usVal, Res2Str("minute"));
                UpdateTextBlock(txtDefrostCycleRemainTime, strVal);

                //StartRemainTime
                usVal = BS.mGetConverterAddrToUInt16(data, 234);
                strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txtStartRemainTime, strVal);

                //1StepRemainTime
                usVal = BS.mGetConverterAddrToUInt16(data, 235);
                strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txt1StepRemainTime, strVal);

                //2StepRemainTime
                usVal = BS.mGetConverterAddrToUInt16(data, 236);
                strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txt2StepRemainTime, strVal);

                //3StepRemainTime
                usVal = BS.mGetConverterAddrToUInt16(data, 237);
                strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txt3StepRemainTime, strVal);

                //4StepRemainTime
                usVal = BS.mGetConverterAddrToUInt16(data, 238);
                strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txt4StepRemainTime, strVal);

                //RestartRemainTime
                usVal = BS.mGetConverterAddrToUInt16(data, 239);
                strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txtRestartRemainTime, strVal);

                //StopRemainTime
                usVal = BS.mGetConverterAddrToUInt16(data, 240);
                strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txtStopDelayRemainTime, strVal);

                //Power return remain time
                usVal = BS.mGetConverterAddrToUInt16(data, 241);
                strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txtPowerReturnRemainTime, strVal);

                #region Parse_Warning_Datas

                // Address 242 contributes only its 0x01 bit, shown with the warning LED style on
                // the remote indicator.
                addr = BS.mGetConverterAddressPos(242);
                SetLEDForWarning(data[addr + 1], 0x01, imgSystemRemote);

                // Address 244 packs the run state. The third arguments 1 and 2 pick the bits for
                // the power and forced defrost button images, and 0x04 lights the cooling LED.
                // imgPower_MouseUp and imgForcedDefrost_MouseUp write back to this address with
                // the same 1 and 2.
                addr = BS.mGetConverterAddressPos(244);
                SetImagePowerButton(imgPower, data[addr + 1], 1);
                SetImageDefrostButton(imgForcedDefrost, data[addr + 1], 2);
                SetLEDForSystem(data[addr + 1], 0x04, imgSystemCooling);

                // Address 245 uses both bytes for sixteen alarm flags. The byte after the BS
                // position holds the first eight and the byte at the position holds the next
                // eight. Swapping the two bytes would move alarms between the two LED groups.
                addr = BS.mGetConverterAddressPos(245);
                SetLEDForWarning(data[addr + 1], 0x01, imgWarnAirblow);
                SetLEDForWarning(data[addr + 1], 0x02, imgWarnComp);
                SetLEDForWarning(data[addr + 1], 0x04, imgWarnLPInput);
                SetLEDForWarning(data[addr + 1], 0x08, imgWarnHPInput);
                SetLEDForWarning(data[addr + 1], 0x10, imgWarnINT);
                SetLEDForWarning(data[addr + 1], 0x20, imgWarnOilFlow);
                SetLEDForWarning(data[addr + 1], 0x40, imgWarnOilLevel);
                SetLEDForWarning(data[addr + 1], 0x80, imgWarnOilDP);

                SetLEDForWarning(data[addr], 0x01, imgWarnReverse);
                SetLEDForWarning(data[addr], 0x02, imgWarnCF1);
                SetLEDForWarning(data[addr], 0x04, imgWarnCF2);
                SetLEDForWarning(data[addr], 0x08, imgWarnCF3);
                SetLEDForWarning(data[addr], 0x10, imgWarnCF4);
                SetLEDForWarning(data[addr], 0x20, imgWarnLPUnstable);
                SetLEDForWarning(data[addr], 0x40, imgWarnHP);
                SetLEDForWarning(data[addr], 0x80, imgWarnDP);

                // Address 246 uses the same two-byte layout, for sensor faults in the first byte
                // and temperature and pressure alarms in the second.
                addr = BS.mGetConverterAddressPos(246);
                SetLEDForWarning(data[addr + 1], 0x01, imgWarnLPSensor);
                SetLEDForWarning(data[addr + 1], 0x02, imgWarnHPSensor);
                SetLEDForWarning(data[addr + 1], 0x04, imgWarnOPSensor);
                SetLEDForWarning(data[addr + 1], 0x08, imgWarnControlSensor);
                SetLEDForWarning(data[addr + 1], 0x10, imgWarnDischargeSensor);
                SetLEDForWarning(data[addr + 1], 0x20, imgWarnOilSensor);
                SetLEDForWarning(data[addr + 1], 0x40, imgWarnLPorMPSensor);
                SetLEDForWarning(data[addr + 1], 0x80, imgWarnHPOutdoor);

                SetLEDForWarning(data[addr], 0x01, imgWarnDischargeHighTemp);
                SetLEDForWarning(data[addr], 0x02, imgWarnOilFan);
                SetLEDForWarning(data[addr], 0x04, imgWarnLowTemp);
                SetLEDForWarning(data[addr], 0x08, imgWarnHighTemp);
                SetLEDForWarning(data[addr], 0x10, imgWarnMP);
                SetLEDForWarning(data[addr], 0x20, imgWarnWaterFlow);
                SetLEDForWarning(data[addr], 0x40, imgWarnSuperCooling);
                SetLEDForWarning(data[addr], 0x80, imgWarnMVP);
                #endregion Parse_Warning_Datas

                #region Parse_Set_Value_Datas

                //Power Retrun Setup Value
                usVal = BS.mGetConverterAddrToUInt16(data, 248);
                // Setup delays use 0 as their "unused" marker and show any other value in seconds.
                // The matching dialogs offer 0 with the unused label as their single matched
                // value.
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txtSetupPowerReturn, strVal);

                //Stop Delay Time Setup Value
                usVal = BS.mGetConverterAddrToUInt16(data, 249);
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txtSetupStopDelay, strVal);

                //COMP Delay Time Setup Value
                usVal = BS.mGetConverterAddrToUInt16(data, 250);
                // Concatenation gives the same text as the Format calls above: the value directly
                // followed by the unit.
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = usVal + Res2Str("sec");
                UpdateTextBlock(txtSetupCompDelay, strVal);

                //COMP Restart Time Setup Value
                usVal = BS.mGetConverterAddrToUInt16(data, 251);
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = usVal + Res2Str("sec");
                UpdateTextBlock(txtSetupCompRestart, strVal);

                //Condensor Fan Delay Setup Value
                usVal = BS.mGetConverterAddrToUInt16(data, 252);
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = usVal + Res2Str("sec");
                UpdateTextBlock(txtSetupCondensorFanDelay, strVal);

                //ECO Output Setup Value
                sVal = BS.mGetConverterAddrToInt16(data, 254);
                // ECO output packs two kinds of value in one signed number. -2 and -1 are fixed
                // load steps, 0 is unused and positive numbers are minutes, so a raw 15 shows as
                // 15 plus the minute text. For -1 the label depends on the screw model: 66% for
                // model 3, 75% otherwise. btnSetupECOOutput_Click offers the same list.
                if (sVal == -2)
                    strVal = "100%";
                else if (sVal == -1)
                {
                    if (di6 == 3) //hanbell
                        strVal = "66%";
                    else
                        strVal = "75%";
                }
                else if (sVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0}{1}", sVal, Res2Str("minute"));
                UpdateTextBlock(txtSetupECOOutput, strVal);

                #region Using LCD Setup Value

                //Temperature Setup Value
                sVal = BS.mGetConverterAddrToInt16(data, 255);
                // The set temperature goes both to the setup table and to the summary text next to
                // the live temperature. The LP set value below is shown in two places the same
                // way.
                strVal = string.Format("{0:F1}℃", sVal * 0.1);
                UpdateTextBlock(txtSetupTemp, strVal);
                UpdateTextBlock(curSetupTemp, strVal);

                //Temperature Device Setup Value
                sVal = BS.mGetConverterAddrToInt16(data, 256);
                strVal = string.Format("{0:F1}℃", sVal * 0.1);

                UpdateTextBlock(txtSetupTempDev, strVal);

                //LP Setup Value
                sVal = BS.mGetConverterAddrToInt16(data, 257);

                strVal = string.Format("{0:F1}bar", sVal * 0.1);

                UpdateTextBlock(txtSetupLP, strVal);
                UpdateTextBlock(curSetupLP, strVal);

                //50% Run Setup Value
                sVal = BS.mGetConverterAddrToInt16(data, 258);
                // The five thresholds at addresses 258 to 262 share one unit: ℃ only for control
                // method 1, bar for methods 0 and 2. For example, a raw 42 shows as 4.2℃ under
                // temperature control and as 4.2bar otherwise. The click handlers apply the same
                // rule.
                if (controlMethod == 1)
                    strVal = string.Format("{0:F1}℃", sVal * 0.1);
                else
                    strVal = string.Format("{0:F1}bar", sVal * 0.1);
                UpdateTextBlock(txtSetup50Run, strVal);

                //75% Stop Setup Value
                sVal = BS.mGetConverterAddrToInt16(data, 259);
                if (controlMethod == 1)
                    strVal = string.Format("{0:F1}℃", sVal * 0.1);
                else
                    strVal = string.Format("{0:F1}bar", sVal * 0.1);
                UpdateTextBlock(txtSetup75Stop, strVal);

                //75% Run Setup Value
                sVal = BS.mGetConverterAddrToInt16(data, 260);
                if (controlMethod == 1)
                    strVal = string.Format("{0:F1}℃", sVal * 0.1);
                else
                    strVal = string.Format("{0:F1}bar", sVal * 0.1);
                UpdateTextBlock(txtSetup75Run, strVal);

                //100% Stop Setup Value
                sVal = BS.mGetConverterAddrToInt16(data, 261);
                if (controlMethod == 1)
                    strVal = string.Format("{0:F1}℃", sVal * 0.1);
                else
                    strVal = string.Format("{0:F1}bar", sVal * 0.1);
                UpdateTextBlock(txtSetup100Stop, strVal);

                //100% Run Setup Value
                sVal = BS.mGetConverterAddrToInt16(data, 262);
                if (controlMethod == 1)
                    strVal = string.Format("{0:F1}℃", sVal * 0.1);
                else
                    strVal = string.Format("{0:F1}bar", sVal * 0.1);
                UpdateTextBlock(txtSetup100Run, strVal);
                #endregion Using LCD Setup Value

                // The control method decides which set-value buttons can be used. Pressure shows
                // only the LP button, temperature only the set temperature button, and the
                // combined method shows all three. It also records mControlType, which picks the
                // stop-type labels at the end of this method.
                if (controlMethod == 0)
                {
                    strVal = Res2Str("pressure");
                    ShowControl(btnSetupTemp, false);
                    ShowControl(btnSetupTempDev, false);
                    ShowControl(btnSetupLP, true);
                    mControlType = CONTROL_TYPE.PRESSURE;
                }
                else if (controlMethod == 1)
                {
                    strVal = Res2Str("temper");
                    ShowControl(btnSetupTemp, true);
                    ShowControl(btnSetupTempDev, false);
                    ShowControl(btnSetupLP, false);
                    mControlType = CONTROL_TYPE.TEMPERATURE;
                }
                else if (controlMethod == 2)
                {
                    strVal = Res2Str("temper_pressure");
                    ShowControl(btnSetupTemp, true);
                    ShowControl(btnSetupTempDev, true);
                    ShowControl(btnSetupLP, true);
                    mControlType = CONTROL_TYPE.TEMP_PRESS;
                }

                UpdateTextBlock(txtSetupControlType, strVal);

                //Airblow Setup Value
                usVal = BS.mGetConverterAddrToUInt16IgnoreHighBit(data, 264);
                // Airblow mode: 0 manual, 1 auto. Any other raw value is shown as a literal
                // "unknown" that is not localized, as in the other lookups below.
                if (usVal == 0)
                    strVal = Res2Str("manual");
                else if (usVal == 1)
                    strVal = Res2Str("auto");
                else
                    strVal = "unknown";
                UpdateTextBlock(txtSetupAirblowType, strVal);

                //Condensor Fan Step Setup Value
                usVal = BS.mGetConverterAddrToUInt16IgnoreHighBit(data, 265);
                // Condenser fan stage count. 0 is shown as unused, any other count with the step
                // unit.
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0}{1}", usVal, Res2Str("step"));
                UpdateTextBlock(txtSetupCondensorFanStep, strVal);

                //Condensor Fan Switching Setup Value
                usVal = BS.mGetConverterAddrToUInt16IgnoreHighBit(data, 266);
                // 0 and 1 select sequential or run-time based switching between condenser fans,
                // the same two choices btnSetupCondensorFanSwitching_Click offers.
                if (usVal == 0)
                    strVal = Res2Str("sequencial");
                else if (usVal == 1)
                    strVal = Res2Str("runtime");
                else
                    strVal = "unknown";

                UpdateTextBlock(txtSetupCondensorFanSwitching, strVal);

                //Condensor Fan High Pressure Value
                sVal = BS.mGetConverterAddrToInt16(data, 267);
                // The condenser fan pressure setting is also shown as the HP summary value beside
                // the live HP reading. Its deviation at 268 appears only in the table.
                strVal = string.Format("{0:F1}bar", sVal * 0.1);
                UpdateTextBlock(txtSetupCondensorFanHP, strVal);
                UpdateTextBlock(curSetupHP, strVal);

                //Condensor Fan High Pressure Device Value
                sVal = BS.mGetConverterAddrToInt16(data, 268);
                strVal = string.Format("{0:F1}bar", sVal * 0.1);

                UpdateTextBlock(txtSetupCondensorFanHPDev, strVal);

                //LP Pressure Sensor Type
                usVal = BS.mGetConverterAddrToUInt16IgnoreHighBit(data, 269);
                // 0 and 1 choose a pressure sensor or the record source for LP. The same mapping
                // follows for HP at address 270.
                if (usVal == 0)
                    strVal = Res2Str("pressure_sensor");
                else if (usVal == 1)
                    strVal = Res2Str("record");
                else
                    strVal = "unknown";
                UpdateTextBlock(txtSetupLPPressure, strVal);

                //HP Pressure Sensor Type
                usVal = BS.mGetConverterAddrToUInt16IgnoreHighBit(data, 270);
                if (usVal == 0)
                    strVal = Res2Str("pressure_sensor");
                else if (usVal == 1)
                    strVal = Res2Str("record");
                else
                    strVal = "unknown";
                UpdateTextBlock(txtSetupHPPressure, strVal);

                // Run type relabels shared widgets. 0 titles the DI1 contact as fan and 1 as pump,
                // and both set di1AlarmName for the alarm delay dialog. Other values leave the
                // previous labels and name in place.
                usVal = BS.mGetConverterAddrToUInt16IgnoreHighBit(data, 271);
                if (usVal == 0)
                {
                    UpdateTextBlock(txtSetupRunType, Res2Str("unit_cooler"));

                    UpdateTextBlock(txtCPFanTitle, Res2Str("fan"));
                    di1AlarmName = Res2Str("fan_alarm");
                    UpdateTextBlock(txtDI1AlarmName, di1AlarmName);
                }
                else if (usVal == 1)
                {
                    UpdateTextBlock(txtSetupRunType, Res2Str("chiller"));

                    UpdateTextBlock(txtCPFanTitle, Res2Str("pump"));
                    di1AlarmName = Res2Str("pump_alarm");
                    UpdateTextBlock(txtDI1AlarmName, di1AlarmName);
                }

                // di6 holds the screw model from address 272. This chain turns it into both its
                // display name and mScrewType, and the label choice right after reads mScrewType.
                if (di6 == 0)
                {
                    strVal = "CSH";
                    mScrewType = SCREW_MODEL.CSH;
                }
                else if (di6 == 1)
                {
                    strVal = "HS64";
                    mScrewType = SCREW_MODEL.HS64;
                }
                else if (di6 == 2)
                {
                    strVal = "HS74";
                    mScrewType = SCREW_MODEL.HS74;
                }
                else if (di6 == 3)
                {
                    strVal = Res2Str("hanbell");
                    mScrewType = SCREW_MODEL.HANBELL;
                }
                else
                {
                    strVal = "unknown";
                    mScrewType = SCREW_MODEL.NONE;
                }

                // HANBELL shows the four outputs as solenoid valves at 33, 66 and 100 percent.
                // Every other model, including an unknown one, shows capacity relays at 25, 50, 75
                // and 100 percent. The threshold titles switch along with them.
                if (mScrewType == SCREW_MODEL.HANBELL)
                {
                    UpdateTextBlock(txtOutput1, "SV1-NC");
                    UpdateTextBlock(txtOutput2, "SV2-33%");
                    UpdateTextBlock(txtOutput3, "SV3-66%");
                    UpdateTextBlock(txtOutput4, "SV4-100%");

                    // Under HANBELL the threshold titles are built from a fixed percent and the
                    // localized run word, not from their own resource keys.
                    UpdateTextBlock(txtSetup50or10Run, string.Format("33% {0}", Res2Str("run")));
                    UpdateTextBlock(txtSetup75or50Stop, string.Format("66% {0}", Res2Str("run")));
                    UpdateTextBlock(txtSetup75or50Run, string.Format("66% {0}", Res2Str("run")));

                    UpdateTextBlock(btnSetup50RunTimeName, string.Format("33% {0}", Res2Str("run")));
                }
                else
                {
                    UpdateTextBlock(txtOutput1, "CR1-25%");
                    UpdateTextBlock(txtOutput2, "CR2-50%");
                    UpdateTextBlock(txtOutput3, "CR3-75%");
                    UpdateTextBlock(txtOutput4, "CR4-100%");

                    UpdateTextBlock(txtSetup50or10Run, Res2Str("fifty_percent_run"));
                    UpdateTextBlock(txtSetup75or50Stop, Res2Str("seventy_five_percent_stop"));
                    UpdateTextBlock(txtSetup75or50Run, Res2Str("seventy_five_percent_run"));

                    UpdateTextBlock(btnSetup50RunTimeName, Res2Str("fifty_percent_run"));
                }

                UpdateTextBlock(txtSetupScrewType, strVal);

                // Address 243 is the current capacity step, 0 to 5. Steps 0 and 1 carry the same
                // labels for both models. HANBELL shows a third fixed label at step 2 and then 33,
                // 66 and 100 percent; other models show 25, 50, 75 and 100 percent.
                usVal = BS.mGetConverterAddrToUInt16IgnoreHighBit(data, 243);
                if (mScrewType == SCREW_MODEL.HANBELL)
                {
                    if (usVal == 0)
                        strVal = "정지단계";
                    else if (usVal == 1)
                        strVal = "스타트단계";
                    else if (usVal == 2)
                        strVal = "기동단계";
                    else if (usVal == 3)
                        strVal = "33%단계";
                    else if (usVal == 4)
                        strVal = "66%단계";
                    else if (usVal == 5)
                        strVal = "100%단계";
                }
                else
                {
                    if (usVal == 0)
                        strVal = "정지단계";
                    else if (usVal == 1)
                        strVal = "스타트단계";
                    else if (usVal == 2)
                        strVal = "25%단계";
                    else if (usVal == 3)
                        strVal = "50%단계";
                    else if (usVal == 4)
                        strVal = "75%단계";
                    else if (usVal == 5)
                        strVal = "100%단계";
                }

                // The same step text appears in two places in the view.
                UpdateTextBlock(txtCurStep, strVal);
                UpdateTextBlock(txtStep, strVal);

                // 0 and 1 select the two compressor start types that btnSetupCompType_Click
                // offers.
                usVal = BS.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);
                if (usVal == 0)
                    strVal = Res2Str("yd_type");
                else if (usVal == 1)
                    strVal = Res2Str("pw_type");
                else
                    strVal = "unknown";
                UpdateTextBlock(txtSetupCompType, strVal);

                usVal = BS.mGetConverterAddrToUInt16(data, 274);
                // YD switching time is stored in tenths of a second, with 0 meaning unused. A raw
                // 15 shows as 1.5 plus the second text. btnSetupYDDelay_Click edits the same
                // address with scale 10 and a range of 0.1 to 30.0.
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0:F1}{1}", usVal * 0.1, Res2Str("sec"));
                UpdateTextBlock(txtSetupYDDelay, strVal);

                // Address 275 chooses between two step counts, shown with fixed labels for 0 and
                // 1.
                usVal = BS.mGetConverterAddrToUInt16IgnoreHighBit(data, 275);
                if (usVal == 0)
                    strVal = "1단계";
                else if (usVal == 1)
                    strVal = "3단계";
                else
                    strVal = "unknown";
                UpdateTextBlock(txtSetupStep, strVal);

                //50% Run Setup Value
                usVal = BS.mGetConverterAddrToUInt16(data, 276);
                // Run time at the first capacity step, in minutes, with 0 meaning unused. This
                // value is separate from the threshold at address 258.
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0}{1}", usVal, Res2Str("minute"));
                UpdateTextBlock(txtSetup50RunTime, strVal);

                //StartTime Setup Value
                usVal = BS.mGetConverterAddrToUInt16(data, 277);
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txtSetupStartTime, strVal);

                //1StepDelay Setup Value
                usVal = BS.mGetConverterAddrToUInt16(data, 278);
                // The step delay settings 278 to 281 follow the same 0-is-unused,
                // seconds-otherwise rule as the start time.
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txtSetup1StepDelay, strVal);

                //2StepDelay Setup Value
                usVal = BS.mGetConverterAddrToUInt16(data, 279);
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txtSetup2StepDelay, strVal);

                //3StepDelay Setup Value
                usVal = BS.mGetConverterAddrToUInt16(data, 280);
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txtSetup3StepDelay, strVal);

                //4StepDelay Setup Value
                usVal = BS.mGetConverterAddrToUInt16(data, 281);
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txtSetup4StepDelay, strVal);

                sVal = BS.mGetConverterAddrToInt16(data, 282);
                // Compressor stop temperature uses 0 as unused, so a stored 0 always shows as
                // unused, never as 0.0℃. Its dialog range starts at 0.1.
                if (sVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0:F1}℃", sVal * 0.1);
                UpdateTextBlock(txtSetupCompStop, strVal);

                sVal = BS.mGetConverterAddrToInt16(data, 283);
                strVal = string.Format("{0:F1}℃", sVal * 0.1);

                UpdateTextBlock(txtSetupInjectionOutputTemp, strVal);

                sVal = BS.mGetConverterAddrToInt16(data, 284);
                strVal = string.Format("{0:F1}℃", sVal * 0.1);

                UpdateTextBlock(txtSetupInjectionStopDev, strVal);

                // Injection output mode: 0 unused, 1 and 2 the two active modes. The dialog offers
                // the same three values.
                usVal = BS.mGetConverterAddrToUInt16IgnoreHighBit(data, 285);
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else if (usVal == 1)
                    strVal = Res2Str("hours");
                else if (usVal == 2)
                    strVal = Res2Str("temper");
                else
                    strVal = "unknown";

                UpdateTextBlock(txtSetupInjectionOutput, strVal);

                // Injection delay has no unused marker, so 0 is shown as zero seconds.
                usVal = BS.mGetConverterAddrToUInt16(data, 286);
                strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txtSetupInjectionDelay, strVal);

                #region Contact_Point

                // A set contact bit means normally closed (N.C) and a clear bit normally open
                // (N.O). Address 287 uses both bytes in the same order as the alarm words: the
                // byte after the position holds the first eight contacts.
                addr = BS.mGetConverterAddressPos(287);
                UpdateTextBlock(txtCPFan, (data[addr + 1] & 0x01) > 0 ? "N.C" : "N.O");
                UpdateTextBlock(txtCPComp, (data[addr + 1] & 0x02) > 0 ? "N.C" : "N.O");
                UpdateTextBlock(txtCPLP, (data[addr + 1] & 0x04) > 0 ? "N.C" : "N.O");
                UpdateTextBlock(txtCPHP, (data[addr + 1] & 0x08) > 0 ? "N.C" : "N.O");
                UpdateTextBlock(txtCPINT, (data[addr + 1] & 0x10) > 0 ? "N.C" : "N.O");
                UpdateTextBlock(txtCPOilFlow, (data[addr + 1] & 0x20) > 0 ? "N.C" : "N.O");
                UpdateTextBlock(txtCPOilLevel, (data[addr + 1] & 0x40) > 0 ? "N.C" : "N.O");
                UpdateTextBlock(txtCPOilDP, (data[addr + 1] & 0x80) > 0 ? "N.C" : "N.O");

                UpdateTextBlock(txtCPOilFan, (data[addr] & 0x01) > 0 ? "N.C" : "N.O");
                UpdateTextBlock(txtCPRP, (data[addr] & 0x02) > 0 ? "N.C" : "N.O");
                UpdateTextBlock(txtCPDefrosting, (data[addr] & 0x04) > 0 ? "N.C" : "N.O");
                UpdateTextBlock(txtCPRemote, (data[addr] & 0x08) > 0 ? "N.C" : "N.O");
                UpdateTextBlock(txtCPCF1, (data[addr] & 0x10) > 0 ? "N.C" : "N.O");
                UpdateTextBlock(txtCPCF2, (data[addr] & 0x20) > 0 ? "N.C" : "N.O");
                UpdateTextBlock(txtCPCF3, (data[addr] & 0x40) > 0 ? "N.C" : "N.O");
                UpdateTextBlock(txtCPCF4, (data[addr] & 0x80) > 0 ? "N.C" : "N.O");

                // Address 288 adds two more contacts in its low bits. The remaining six bits are
                // not shown.
                addr = BS.mGetConverterAddressPos(288);
                UpdateTextBlock(txtCPWF, (data[addr + 1] & 0x01) > 0 ? "N.C" : "N.O");
                UpdateTextBlock(txtCPSuperCooling, (data[addr + 1] & 0x02) > 0 ? "N.C" : "N.O");
                #endregion Contact_Point

                // The alarm delays at addresses 289 to 306 all follow one rule: 0 is unused,
                // otherwise seconds. Each has a dialog whose matched value is 0.
                usVal = BS.mGetConverterAddrToUInt16(data, 289);
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txtSetupWarnAirblow, strVal);

                usVal = BS.mGetConverterAddrToUInt16(data, 290);
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txtSetupWarnComp, strVal);

                usVal = BS.mGetConverterAddrToUInt16(data, 291);
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txtSetupWarnLPInput, strVal);

                usVal = BS.mGetConverterAddrToUInt16(data, 292);
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txtSetupWarnHPInput, strVal);

                usVal = BS.mGetConverterAddrToUInt16(data, 293);
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txtSetupWarnINT, strVal);

                usVal = BS.mGetConverterAddrToUInt16(data, 294);
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txtSetupWarnOilFlow, strVal);

                usVal = BS.mGetConverterAddrToUInt16(data, 295);
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txtSetupWarnOilLevel, strVal);

                usVal = BS.mGetConverterAddrToUInt16(data, 296);
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txtSetupWarnOilDP, strVal);

                usVal = BS.mGetConverterAddrToUInt16(data, 297);
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txtSetupWarnOilFan, strVal);

                usVal = BS.mGetConverterAddrToUInt16(data, 298);
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txtSetupWarnReverse, strVal);

                usVal = BS.mGetConverterAddrToUInt16(data, 299);
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txtSetupWarnDefrost, strVal);

                usVal = BS.mGetConverterAddrToUInt16(data, 300);
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txtSetupWarnRemote, strVal);

                usVal = BS.mGetConverterAddrToUInt16(data, 301);
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txtSetupWarnCondensorFan1, strVal);

                usVal = BS.mGetConverterAddrToUInt16(data, 302);
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txtSetupWarnCondensorFan2, strVal);

                usVal = BS.mGetConverterAddrToUInt16(data, 303);
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txtSetupWarnCondensorFan3, strVal);

                usVal = BS.mGetConverterAddrToUInt16(data, 304);
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txtSetupWarnCondensorFan4, strVal);

                usVal = BS.mGetConverterAddrToUInt16(data, 305);
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txtSetupWarnWaterFlow, strVal);

                usVal = BS.mGetConverterAddrToUInt16(data, 306);
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txtSetupWarnSuperCooling, strVal);

                // Address 307 is a count of unstable events, not a time, again with 0 meaning
                // unused.
                usVal = BS.mGetConverterAddrToUInt16(data, 307);
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0}{1}", usVal, Res2Str("count"));
                UpdateTextBlock(txtSetupWarnLPUnstable, strVal);

                //LP Limit Value & Record Check Value
                sVal = BS.mGetConverterAddrToInt16(data, 308);
                // The differential pressure alarm uses 0 as unused and tenths of a bar otherwise.
                // Its delay at 309 has no unused marker.
                if (sVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0:F1}bar", sVal * 0.1);
                UpdateTextBlock(txtSetupWarnDP, strVal);

                usVal = BS.mGetConverterAddrToUInt16(data, 309);
                strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txtSetupWarnDPDelay, strVal);

                sVal = BS.mGetConverterAddrToInt16(data, 310);
                // The high and low temperature alarms use -451 rather than 0 as their unused
                // marker, so a stored 0 shows as 0.0℃. The dialogs for addresses 310 and 311 pass
                // -451 as their matched value.
                if (sVal == -451)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0:F1}℃", sVal * 0.1);
                UpdateTextBlock(txtSetupWarnHighTemp, strVal);

                sVal = BS.mGetConverterAddrToInt16(data, 311);
                if (sVal == -451)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0:F1}℃", sVal * 0.1);
                UpdateTextBlock(txtSetupWarnLowTemp, strVal);

                // Each sensor-use flag at addresses 312 to 317 labels the setting and also shows
                // or hides the matching live reading row, so marking a sensor unused hides its
                // reading. A raw value above 1 leaves the row height unchanged.
                usVal = BS.mGetConverterAddrToUInt16IgnoreHighBit(data, 312);
                if (usVal == 0)
                {
                    strVal = Res2Str("unused");
                    ShowGrid(rdLP, false);
                }
                else if (usVal == 1)
                {
                    strVal = Res2Str("used");
                    ShowGrid(rdLP, true);
                }
                UpdateTextBlock(txtSetupLPSensor, strVal);

                usVal = BS.mGetConverterAddrToUInt16IgnoreHighBit(data, 313);
                if (usVal == 0)
                {
                    strVal = Res2Str("unused");
                    ShowGrid(rdHP, false);
                }
                else if (usVal == 1)
                {
                    strVal = Res2Str("used");
                    ShowGrid(rdHP, true);
                }
                UpdateTextBlock(txtSetupHPSensor, strVal);

                usVal = BS.mGetConverterAddrToUInt16IgnoreHighBit(data, 314);
                if (usVal == 0)
                {
                    strVal = Res2Str("unused");
                    ShowGrid(rdOP, false);
                }
                else if (usVal == 1)
                {
                    strVal = Res2Str("used");
                    ShowGrid(rdOP, true);
                }
                UpdateTextBlock(txtSetupOPSensor, strVal);

                usVal = BS.mGetConverterAddrToUInt16IgnoreHighBit(data, 315);
                if (usVal == 0)
                {
                    strVal = Res2Str("unused");
                    ShowGrid(rdTemp, false);
                }
                else if (usVal == 1)
                {
                    strVal = Res2Str("used");
                    ShowGrid(rdTemp, true);
                }
                UpdateTextBlock(txtSetupControlSensor, strVal);

                usVal = BS.mGetConverterAddrToUInt16IgnoreHighBit(data, 316);
                if (usVal == 0)
                {
                    strVal = Res2Str("unused");
                    ShowGrid(rdDischarge, false);
                }
                else if (usVal == 1)
                {
                    strVal = Res2Str("used");
                    ShowGrid(rdDischarge, true);
                }
                UpdateTextBlock(txtSetupDischargeSensor, strVal);

                usVal = BS.mGetConverterAddrToUInt16IgnoreHighBit(data, 317);
                if (usVal == 0)
                {
                    strVal = Res2Str("unused");
                    ShowGrid(rdOil, false);
                }
                else if (usVal == 1)
                {
                    strVal = Res2Str("used");
                    ShowGrid(rdOil, true);
                }
                UpdateTextBlock(txtSetupOilSensor, strVal);

                // The AI7 setting is read again. Besides labelling the input LP or MP and setting
                // the MP row, it switches the sensor alarm hint between the LP outdoor check and
                // the MP check.
                usVal = BS.mGetConverterAddrToUInt16IgnoreHighBit(data, 318);
                if (usVal == 0)
                {
                    strVal = "LP";
                    ShowGrid(rdMP, false);
                    UpdateTextBlock(txtAlarmLPorMP, Res2Str("check_lp_outdoor_sensor"));
                }
                else if (usVal == 1)
                {
                    strVal = "MP";
                    ShowGrid(rdMP, true);
                    UpdateTextBlock(txtAlarmLPorMP, Res2Str("check_mp_sensor"));
                }
                UpdateTextBlock(txtSetupAI7, strVal);

                // Calibration offsets are signed tenths: a raw -5 shows as -0.5bar. Their dialogs
                // allow -9.9 to 9.9.
                sVal = BS.mGetConverterAddrToInt16(data, 320);
                strVal = string.Format("{0:F1}bar", sVal * 0.1);
                UpdateTextBlock(txtSetupLPCal, strVal);

                sVal = BS.mGetConverterAddrToInt16(data, 321);
                strVal = string.Format("{0:F1}bar", sVal * 0.1);
                UpdateTextBlock(txtSetupHPCal, strVal);

                sVal = BS.mGetConverterAddrToInt16(data, 322);
                strVal = string.Format("{0:F1}bar", sVal * 0.1);
                UpdateTextBlock(txtSetupOPCal, strVal);

                sVal = BS.mGetConverterAddrToInt16(data, 323);
                strVal = string.Format("{0:F1}℃", sVal * 0.1);
                UpdateTextBlock(txtSetupControlTempCal, strVal);

                sVal = BS.mGetConverterAddrToInt16(data, 324);
                strVal = string.Format("{0:F1}℃", sVal * 0.1);
                UpdateTextBlock(txtSetupDischargeTempCal, strVal);

                sVal = BS.mGetConverterAddrToInt16(data, 325);
                strVal = string.Format("{0:F1}℃", sVal * 0.1);
                UpdateTextBlock(txtSetupOilTempCal, strVal);

                sVal = BS.mGetConverterAddrToInt16(data, 326);
                strVal = string.Format("{0:F1}bar", sVal * 0.1);
                UpdateTextBlock(txtSetupMPCal, strVal);

                //Defrost Type
                usVal = BS.mGetConverterAddrToUInt16(data, 328);
                // Defrost type 0 to 3 and the defrost start mode below use the plain reader and
                // fall back to a literal unknown.
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else if (usVal == 1)
                    strVal = Res2Str("heater");
                else if (usVal == 2)
                    strVal = Res2Str("natural");
                else if (usVal == 3)
                    strVal = Res2Str("hotgas");
                else
                    strVal = "unknown";
                UpdateTextBlock(txtSetupDefrostType, strVal);

                usVal = BS.mGetConverterAddrToUInt16(data, 329);
                if (usVal == 0)
                    strVal = Res2Str("cycle");
                else if (usVal == 1)
                    strVal = Res2Str("input");
                else if (usVal == 2)
                    strVal = Res2Str("cycle_count");
                else if (usVal == 3)
                    strVal = Res2Str("comp_run_time");
                else
                    strVal = "unknown";
                UpdateTextBlock(txtSetupDefrostRun, strVal);

                // Defrost cycle in hours and defrost duration in minutes. Neither has an unused
                // case, so 0 is shown as a plain zero.
                usVal = BS.mGetConverterAddrToUInt16(data, 330);
                strVal = string.Format("{0}{1}", usVal, Res2Str("hours"));
                UpdateTextBlock(txtSetupDefrostCycle, strVal);

                usVal = BS.mGetConverterAddrToUInt16(data, 331);
                strVal = string.Format("{0}{1}", usVal, Res2Str("minute"));
                UpdateTextBlock(txtSetupDefrostTime, strVal);

                //Defrost Count
                usVal = BS.mGetConverterAddrToUInt16(data, 332);
                strVal = string.Format("{0}{1}", usVal, Res2Str("count"));
                UpdateTextBlock(txtSetupDefrostCount, strVal);

                //After Defrost Delays
                usVal = BS.mGetConverterAddrToUInt16(data, 353);
                // The three delays after defrost are minutes, with 0 meaning unused. They match
                // dialogs that allow up to 360, 360 and 240 minutes.
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0}{1}", usVal, Res2Str("minute"));
                UpdateTextBlock(txtSetupAfterAirblowDelay, strVal);

                usVal = BS.mGetConverterAddrToUInt16(data, 354);
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0}{1}", usVal, Res2Str("minute"));
                UpdateTextBlock(txtSetupAfterCoolingDelay, strVal);

                usVal = BS.mGetConverterAddrToUInt16(data, 355);
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0}{1}", usVal, Res2Str("minute"));
                UpdateTextBlock(txtSetupAfterHighTemp, strVal);

                //Oil Fan, OBCT
                sVal = BS.mGetConverterAddrToInt16(data, 356);
                // Oil fan and OBCT control each have a switching temperature and a deviation, all
                // signed tenths of a degree.
                strVal = string.Format("{0:F1}℃", sVal * 0.1);
                UpdateTextBlock(txtSetupOilFanTemp, strVal);

                sVal = BS.mGetConverterAddrToInt16(data, 357);
                strVal = string.Format("{0:F1}℃", sVal * 0.1);
                UpdateTextBlock(txtSetupOilFanTempDev, strVal);

                sVal = BS.mGetConverterAddrToInt16(data, 358);
                strVal = string.Format("{0:F1}℃", sVal * 0.1);
                UpdateTextBlock(txtSetupOBCTTemp, strVal);

                sVal = BS.mGetConverterAddrToInt16(data, 359);
                strVal = string.Format("{0:F1}℃", sVal * 0.1);
                UpdateTextBlock(txtSetupOBCTTempDev, strVal);

                //Accumulated Run Time
                usVal = BS.mGetConverterAddrToUInt16(data, 364);
                // Accumulated run hours come one per address from 364 to 369 and are shown as
                // plain hour counts with no scaling.
                strVal = string.Format("{0}{1}", usVal, Res2Str("hours"));
                UpdateTextBlock(txtAccumTimeAirblow, strVal);

                usVal = BS.mGetConverterAddrToUInt16(data, 365);
                strVal = string.Format("{0}{1}", usVal, Res2Str("hours"));
                UpdateTextBlock(txtAccumTimeComp, strVal);

                usVal = BS.mGetConverterAddrToUInt16(data, 366);
                strVal = string.Format("{0}{1}", usVal, Res2Str("hours"));
                UpdateTextBlock(txtAccumTimeCondensorFan1, strVal);

                usVal = BS.mGetConverterAddrToUInt16(data, 367);
                strVal = string.Format("{0}{1}", usVal, Res2Str("hours"));
                UpdateTextBlock(txtAccumTimeCondensorFan2, strVal);

                usVal = BS.mGetConverterAddrToUInt16(data, 368);
                strVal = string.Format("{0}{1}", usVal, Res2Str("hours"));
                UpdateTextBlock(txtAccumTimeCondensorFan3, strVal);

                usVal = BS.mGetConverterAddrToUInt16(data, 369);
                strVal = string.Format("{0}{1}", usVal, Res2Str("hours"));
                UpdateTextBlock(txtAccumTimeCondensorFan4, strVal);

                //AO1, AO2 Setup Value
                usVal = BS.mGetConverterAddrToUInt16(data, 374);
                // Each analog output selects its source: control temperature (0), LP (1) or HP
                // (2). The dialogs offer the same list.
                if (usVal == 0)
                    strVal = Res2Str("control_temper");
                else if (usVal == 1)
                    strVal = "LP";
                else if (usVal == 2)
                    strVal = "HP";
                else
                    strVal = "unknown";
                UpdateTextBlock(txtSetupAO1, strVal);

                usVal = BS.mGetConverterAddrToUInt16(data, 375);
                if (usVal == 0)
                    strVal = Res2Str("control_temper");
                else if (usVal == 1)
                    strVal = "LP";
                else if (usVal == 2)
                    strVal = "HP";
                else
                    strVal = "unknown";
                UpdateTextBlock(txtSetupAO2, strVal);

                //Record Limits
                sVal = BS.mGetConverterAddrToInt16(data, 382);
                // Temperature limits sit at 382 (upper) and 383 (lower), while pressure limits sit
                // at 384 (lower) and 385 (upper). The handlers below keep the same pairing.
                strVal = string.Format("{0:F1}℃", sVal * 0.1);
                UpdateTextBlock(txtSetupTempUpperLimit, strVal);

                sVal = BS.mGetConverterAddrToInt16(data, 383);
                strVal = string.Format("{0:F1}℃", sVal * 0.1);
                UpdateTextBlock(txtSetupTempLowerLimit, strVal);

                sVal = BS.mGetConverterAddrToInt16(data, 384);
                strVal = string.Format("{0:F1}bar", sVal * 0.1);
                UpdateTextBlock(txtSetupPressureLowerLimit, strVal);

                sVal = BS.mGetConverterAddrToInt16(data, 385);
                strVal = string.Format("{0:F1}bar", sVal * 0.1);
                UpdateTextBlock(txtSetupPressureUpperLimit, strVal);

                sVal = BS.mGetConverterAddrToInt16(data, 386);
                // The control sensor value is an integer count with the times unit, not tenths.
                strVal = string.Format("{0}{1}", sVal, Res2Str("times"));
                UpdateTextBlock(txtSetupControlSensorAccm, strVal);

                //HP Alarm
                sVal = BS.mGetConverterAddrToInt16(data, 390);
                // HP alarm pressure is signed tenths of a bar with no unused marker.
                strVal = string.Format("{0:F1}bar", sVal * 0.1);
                UpdateTextBlock(txtSetupWarnHP, strVal);

                //Stop and Start Output
                usVal = BS.mGetConverterAddrToUInt16(data, 391);
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txtSetupStopAfterStart, strVal);

                //Hot Gas and LSV
                usVal = BS.mGetConverterAddrToUInt16(data, 392);
                if (usVal == 0)
                    strVal = Res2Str("unused");
                else if (usVal == 1)
                    strVal = Res2Str("used");
                else
                    strVal = "unknown";
                UpdateTextBlock(txtSetupHotGasLSV, strVal);

                usVal = BS.mGetConverterAddrToUInt16(data, 393);
                // Hot gas compressor step labels follow the screw model. Values 1 and 2 mean 50
                // and 75 percent normally, and 33 and 66 percent when di6 is 3.
                // btnSetupHotGasComp_Click offers the matching set.
                if (di6 != 3)
                {
                    if (usVal == 0)
                        strVal = Res2Str("unused");
                    else if (usVal == 1)
                        strVal = "50%";
                    else if (usVal == 2)
                        strVal = "75%";
                    else if (usVal == 3)
                        strVal = "100%";
                    else
                        strVal = "unknown";
                }
                else
                {
                    if (usVal == 0)
                        strVal = Res2Str("unused");
                    else if (usVal == 1)
                        strVal = "33%";
                    else if (usVal == 2)
                        strVal = "66%";
                    else if (usVal == 3)
                        strVal = "100%";
                    else
                        strVal = "unknown";
                }
                UpdateTextBlock(txtSetupHotGasComp, strVal);

                sVal = BS.mGetConverterAddrToInt16(data, 394);
                if (sVal == 0)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0:F1}bar", sVal * 0.1);
                UpdateTextBlock(txtSetupWarnMP, strVal);

                usVal = BS.mGetConverterAddrToUInt16(data, 395);
                strVal = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txtSetupWarnMPDelay, strVal);

                usVal = BS.mGetConverterAddrToUInt16(data, 396);
                // Address 396 selects the DI6 input function. 0 (OFS) keeps the oil flow titles,
                // and 1 (MPV) renames the oil flow contact and its alarm to MPV.
                // btnSetupWarnOilFlow_Click reads the same setting to title its dialog.
                if (usVal == 0)
                {
                    UpdateTextBlock(txtSetupDI6, "OFS");

                    UpdateTextBlock(txtCPOilFlowTitle, Res2Str("oil_flow"));
                    UpdateTextBlock(txtSetupWarnOilFlowText, Res2Str("oil_flow_alarm"));
                }
                else if (usVal == 1)
                {
                    UpdateTextBlock(txtSetupDI6, "MPV");

                    UpdateTextBlock(txtCPOilFlowTitle, "MPV");
                    UpdateTextBlock(txtSetupWarnOilFlowText, "MPV");
                }

                // The schedule is fed only while the dialog exists. The current time is taken from
                // raw bytes 4 and 6 of the array rather than through BS.
                if (defrostScheduleWnd != null)
                {
                    defrostScheduleWnd.scheduleChart.SetCurrentTime(data[4], data[6]);

                    // For slot n, the hour byte is read at addr + 2(n−1) and the minute byte 20
                    // bytes further on. Slot 3, for example, uses addr+4 and addr+24. The +1
                    // selects the same byte the LED code reads, one past the position BS returns.
                    addr = BS.mGetConverterAddressPos(333) + 1;

                    // Slot numbers 1 to 10 match the counts SetDefrostTimeForDWController accepts
                    // when the chart writes a slot back.
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(1, data[addr], data[addr + 20], (ushort)data[266]);
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(2, data[addr + 2], data[addr + 22], (ushort)data[266]);
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(3, data[addr + 4], data[addr + 24], (ushort)data[266]);
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(4, data[addr + 6], data[addr + 26], (ushort)data[266]);
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(5, data[addr + 8], data[addr + 28], (ushort)data[266]);
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(6, data[addr + 10], data[addr + 30], (ushort)data[266]);
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(7, data[addr + 12], data[addr + 32], (ushort)data[266]);
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(8, data[addr + 14], data[addr + 34], (ushort)data[266]);
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(9, data[addr + 16], data[addr + 36], (ushort)data[266]);
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(10, data[addr + 18], data[addr + 38], (ushort)data[266]);
                }

                sVal = BS.mGetConverterAddrToInt16(data, 397);
                // The oil high temperature alarm uses -1 as its unused marker.
                // btnSetupWarnOilHighTemper_Click passes -1 as its matched value.
                if (sVal == -1)
                    strVal = Res2Str("unused");
                else
                    strVal = string.Format("{0:F1}℃", sVal * 0.1);

                UpdateTextBlock(txtSetupWarnOilHighTemper, strVal);

                sVal = BS.mGetConverterAddrToInt16(data, 398);
                strVal = string.Format("{0:F1}℃", sVal * 0.1);
                UpdateTextBlock(txtSetupWarnOilHighTemperDev, strVal);

                usVal = BS.mGetConverterAddrToUInt16IgnoreHighBit(data, 399);
                // The stop-type labels follow mControlType set earlier in this call. Temperature
                // control shows the time/temperature choices and every other method the
                // time/pressure ones. btnSetupStopType_Click makes the same split with
                // recent_data[63] == 1.
                if(mControlType == CONTROL_TYPE.TEMPERATURE)
                {
                    switch (usVal)
                    {
                        case 0: UpdateTextBlock(txtSetupStopType, Res2Str("time"));
                            break;
                        case 1: UpdateTextBlock(txtSetupStopType, Res2Str("temper"));
                            break;
                        case 2: UpdateTextBlock(txtSetupStopType, Res2Str("time_temp"));
                            break;
                        default: UpdateTextBlock(txtSetupStopType, "unknown");
                            break;
                    }
                }
                else
                {
                    switch(usVal)
                    {
                        case 0: UpdateTextBlock(txtSetupStopType, Res2Str("time"));
                            break;
                        case 1: UpdateTextBlock(txtSetupStopType, Res2Str("pressure"));
                            break;
                        case 2: UpdateTextBlock(txtSetupStopType, Res2Str("time_press"));
                            break;
                        default: UpdateTextBlock(txtSetupStopType, "unknown");
                            break;
                    }
                }
            }
            #endregion Parse_Set_Value_Datas
            #endregion UpdateUI

            #region ========== Power Control Operation ==========

            /// <summary>
            /// Toggles system power. The current value of address 244 comes from recent_data[44]
            /// and goes with bit 1 to SetupChangePowerValue. Without a controller, an error box is
            /// shown and nothing is sent.
            /// </summary>
            private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
            {
                if (controller == null)
                {
                    MessageBox.Show(Res2Str("control_invalid_controller"),
                        Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                // System Start
                ushort Power = (ushort)controller.recent_data[4 + 40];

                SetupChangePowerValue(244, Power, 1);
            }

            /// <summary>
            /// Forced defrost follows the same flow on the same address 244, with bit 2 and
            /// SetupChangeDefrostValue.
            /// </summary>
            private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
            {
                if (controller == null)
                {
                    MessageBox.Show(Res2Str("control_invalid_controller"),
                        Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                // Forced Defrost
                ushort Power = (ushort)controller.recent_data[4 + 40];

                SetupChangeDefrostValue(244, Power, 2);
            }
            #endregion Power Control Operation

            #region ========== Parameter and Value Types ==========

            /// <summary>
            /// Opens the set temperature dialog at scale 10. Under temperature control, the upper
            /// bound is one tenth below the current 50 percent run threshold: recent_data[58] = 30
            /// gives a maximum of 2.9℃. Under the combined method the bounds are fixed at 100.0.
            /// Under pressure control the handler does nothing.
            /// </summary>
            private void btnSetupTemp_Click(object sender, RoutedEventArgs e)
            {
                if (controller.recent_data[63] == 1)
                {
                    string strRange = Range2Str(string.Format("-45.0~{0:F1}", (controller.recent_data[58] - 1) * 0.1), "℃");
                    SetupControllerValue(Res2Str("set_temp"), txtSetupTemp.Text, "℃", 255, 10, strRange, -50, (controller.recent_data[58] - 1) * 0.1);
                }
                else if (controller.recent_data[63] == 2)
                {
                    SetupControllerValue(Res2Str("set_temp"), txtSetupTemp.Text, "℃", 255, 10, Range2Str("-45.0~100.0", "℃"), -50, 100.0);
                }
            }

            private void btnSetupTempDev_Click(object sender, RoutedEventArgs e)
            {
                // The deviation accepts 0.1 to 9.9℃ at scale 10, independent of the other
                // settings.
                SetupControllerValue(Res2Str("temper_dev"), txtSetupTempDev.Text, "℃", 256, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
            }

            /// <summary>
            /// The LP set value is edited only under the pressure and combined methods. Like the
            /// set temperature, it is kept one tenth below the 50 percent run threshold held in
            /// recent_data[58].
            /// </summary>
            private void btnSetupLP_Click(object sender, RoutedEventArgs e)
            {
                if (controller.recent_data[63] == 0 || controller.recent_data[63] == 2)
                {
                    string strRange = Range2Str(string.Format("-1.0~{0:F1}", (controller.recent_data[58] - 1) * 0.1), "bar");
                    SetupControllerValue(Res2Str("lp_set"), txtSetupLP.Text, "bar", 257, 10, strRange, -1, (controller.recent_data[58] - 1) * 0.1);
                }
            }

            /// <summary>
            /// The five threshold handlers keep an ordered chain. Each threshold's bounds come from
            /// its neighbours in recent_data: 57 (LP set) or 55 (set temperature), then 58 to 62.
            /// So 50% run stays above the set value and below 75% run, and so on up to 100% run.
            /// Pressure example: recent_data[57] = 20 and [59] = 40 give a minimum of 2.1 and a
            /// maximum of 4.0 bar.
            /// </summary>
            private void btnSetup50Run_Click(object sender, RoutedEventArgs e)
            {
                string strRange;

                // The pressure and combined methods bound the 50 percent run threshold from below
                // by the LP set value at index 57.
                if (controller.recent_data[63] == 0 || controller.recent_data[63] == 2)
                {
                    strRange = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[57] * 0.1, controller.recent_data[59] * 0.1), "bar");
                    SetupControllerValue(Res2Str("fifty_percent_run"), txtSetup50Run.Text, "bar", 258, 10, strRange, (controller.recent_data[57] + 1) * 0.1, controller.recent_data[59] * 0.1);
                }
                else if (controller.recent_data[63] == 1)
                {
                    // Temperature control uses the set temperature at index 55 as the lower
                    // neighbour instead.
                    strRange = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[55] * 0.1, controller.recent_data[59] * 0.1), "℃");
                    SetupControllerValue(Res2Str("fifty_percent_run"), txtSetup50Run.Text, "℃", 258, 10, strRange, (controller.recent_data[55] + 1) * 0.1, controller.recent_data[59] * 0.1);
                }
            }

            /// <summary>
            /// 75% stop runs from 50% run (index 58) to one tenth below 75% run (index 60). For
            /// example, 58 = 30 and 60 = 45 allow 3.0 to 4.4.
            /// </summary>
            private void btnSetup75Stop_Click(object sender, RoutedEventArgs e)
            {
                string strRange;

                if (controller.recent_data[63] == 0 || controller.recent_data[63] == 2)
                {
                    strRange = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[58] * 0.1, controller.recent_data[60] * 0.1), "bar");
                    SetupControllerValue(Res2Str("seventy_five_percent_stop"), txtSetup75Stop.Text, "bar", 259, 10, strRange, controller.recent_data[58] * 0.1, (controller.recent_data[60] - 1) * 0.1);
                }
                else if (controller.recent_data[63] == 1)
                {
                    strRange = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[58] * 0.1, controller.recent_data[60] * 0.1), "℃");
                    SetupControllerValue(Res2Str("seventy_five_percent_stop"), txtSetup75Stop.Text, "℃", 259, 10, strRange, controller.recent_data[58] * 0.1, (controller.recent_data[60] - 1) * 0.1);
                }
            }

            /// <summary>
            /// 75% run starts one tenth above 75% stop (index 59) and may reach 100% stop (index
            /// 61).
            /// </summary>
            private void btnSetup75Run_Click(object sender, RoutedEventArgs e)
            {
                string strRange;

                if (controller.recent_data[63] == 0 || controller.recent_data[63] == 2)
                {
                    strRange = Range2Str(string.Format("{0:F1}~{1:F1}", (controller.recent_data[59] + 1) * 0.1, controller.recent_data[61] * 0.1), "bar");
                    SetupControllerValue(Res2Str("seventy_five_percent_run"), txtSetup75Run.Text, "bar", 260, 10, strRange, (controller.recent_data[59] + 1) * 0.1, controller.recent_data[61] * 0.1);
                }
                else if (controller.recent_data[63] == 1)
                {
                    strRange = Range2Str(string.Format("{0:F1}~{1:F1}", (controller.recent_data[59] + 1) * 0.1, controller.recent_data[61] * 0.1), "℃");
                    SetupControllerValue(Res2Str("seventy_five_percent_run"), txtSetup75Run.Text, "℃", 260, 10, strRange, (controller.recent_data[59] + 1) * 0.1, controller.recent_data[61] * 0.1);
                }
            }

            /// <summary>
            /// 100% stop runs from 75% run (index 60) to one tenth below 100% run (index 62).
            /// </summary>
            private void btnSetup100Stop_Click(object sender, RoutedEventArgs e)
            {
                string strRange;

                if (controller.recent_data[63] == 0 || controller.recent_data[63] == 2)
                {
                    strRange = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[60] * 0.1, (controller.recent_data[62] - 1) * 0.1), "bar");
                    SetupControllerValue(Res2Str("one_hundred_percent_stop"), txtSetup100Stop.Text, "bar", 261, 10, strRange, controller.recent_data[60] * 0.1, (controller.recent_data[62] - 1) * 0.1);
                }
                else if (controller.recent_data[63] == 1)
                {
                    strRange = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[60] * 0.1, (controller.recent_data[62] - 1) * 0.1), "℃");
                    SetupControllerValue(Res2Str("one_hundred_percent_stop"), txtSetup100Stop.Text, "℃", 261, 10, strRange, controller.recent_data[60] * 0.1, (controller.recent_data[62] - 1) * 0.1);
                }
            }

            /// <summary>
            /// 100% run starts one tenth above 100% stop (index 61). Its top is a fixed 15.0 bar or
            /// 100.0℃ rather than another threshold.
            /// </summary>
            private void btnSetup100Run_Click(object sender, RoutedEventArgs e)
            {
                string strRange;

                if (controller.recent_data[63] == 0 || controller.recent_data[63] == 2)
                {
                    strRange = Range2Str(string.Format("{0:F1}~15.0", (controller.recent_data[61] + 1) * 0.1), "bar");
                    SetupControllerValue(Res2Str("one_hundred_percent_run"), txtSetup100Run.Text, "bar", 262, 10, strRange, (controller.recent_data[61] + 1) * 0.1, 15.0);
                }
                else if (controller.recent_data[63] == 1)
                {
                    strRange = Range2Str(string.Format("{0:F1}~100.0", (controller.recent_data[61] + 1) * 0.1), "℃");
                    SetupControllerValue(Res2Str("one_hundred_percent_run"), txtSetup100Run.Text, "℃", 262, 10, strRange, (controller.recent_data[61] + 1) * 0.1, 100.0);
                }
            }

            private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
            {
                // Delay dialogs with a single matched value offer 0 as the unused choice beside
                // the numeric range. The last argument is whether the current raw value, here
                // recent_data[48] for address 248, already equals 0. The handlers below differ
                // only in title, address, unit and range.
                SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 248, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
            }

            private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
            {
                SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 249, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
            }

            private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
            {
                SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), 250, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
            }

            private void btnSetupCompRestart_Click(object sender, RoutedEventArgs e)
            {
                // Compressor restart allows up to 600 seconds, unlike the 250-second limit of the
                // neighbouring delays.
                SetupControllerValue_SingleMatchedValue(Res2Str("comp_restart"), txtSetupCompRestart.Text, Res2Str("sec"), 251, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
            }

            private void btnSetupCondensorFanDelay_Click(object sender, RoutedEventArgs e)
            {
                // The condenser fan delay range stops at 252 seconds.
                SetupControllerValue_SingleMatchedValue(
                    Res2Str("condenser_fan_delay"),
                    txtSetupCondensorFanDelay.Text,
                    Res2Str("sec"),
                    252,
                    1,
                    Range2Str("1~252", Res2Str("sec")),
                    1,
                    252,
                    true,
                    0,
                    Res2Str("unused"),
                    controller.recent_data[52] == 0);
            }

            /// <summary>
            /// ECO output offers three fixed choices besides 1 to 60 minutes: unused (0), a partial
            /// step (-1) and 100 percent (-2). The partial step is labelled 66% when the screw
            /// model (recent_data[72]) is 3 and 75% otherwise, matching UpdateUI. recent_data[54]
            /// is the current raw value of address 254.
            /// </summary>
            private void btnSetupECOOutput_Click(object sender, RoutedEventArgs e)
            {
                if(controller.recent_data[72] != 3)
                {
                    //-1 : 75%
                    //값 -1 -> 75%

                    ListValueItems items = new ListValueItems();
                    items.Add(0, Res2Str("unused"));
                    items.Add(-1, "75%");
                    items.Add(-2, "100%");

                    SetupControllerValue_MultiMatchedValue(
                        Res2Str("eco_out"),
                        txtSetupECOOutput.Text,
                        Res2Str("minute"),
                        254,
                        1,
                        Range2Str("1~60", Res2Str("minute")),
                        1,
                        60,
                        true,
                        items,
                        controller.recent_data[54]);
                }
                else
                {
                    //-1 : 66%
                    //값 -1 -> 66%

                    ListValueItems items = new ListValueItems();
                    items.Add(0, Res2Str("unused"));
                    items.Add(-1, "66%");
                    items.Add(-2, "100%");

                    SetupControllerValue_MultiMatchedValue(
                        Res2Str("eco_out"),
                        txtSetupECOOutput.Text,
                        Res2Str("minute"),
                        254,
                        1,
                        Range2Str("1~60", Res2Str("minute")),
                        1,
                        60,
                        true,
                        items,
                        controller.recent_data[54]);
                }
                
            }

            /// <summary>
            /// The DI6 function is OFS (0) or MPV (1) at address 396. The choice renames the oil
            /// flow titles in UpdateUI.
            /// </summary>
            private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, "OFS");
                items.Add(1, "MPV");
                SetupControllerListValue("DI6", controller.recent_data[196], 396, true, items);
            }

            /// <summary>
            /// The control method written here decides which set-value buttons UpdateUI shows and
            /// which unit the thresholds and stop types use.
            /// </summary>
            private void btnSetupControlType_Click(object sender, RoutedEventArgs e)
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("pressure"));
                items.Add(1, Res2Str("temper"));
                items.Add(2, Res2Str("temper_pressure"));
                SetupControllerListValue(Res2Str("control_method"), controller.recent_data[63], 263, true, items);
            }

            private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e)
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("manual"));
                items.Add(1, Res2Str("auto"));
                SetupControllerListValue(Res2Str("airblowing"), controller.recent_data[64], 264, true, items);
            }

            /// <summary>
            /// The stage count 0 to 4 is shown in UpdateUI as unused or with the step unit.
            /// </summary>
            private void btnSetupCondensorFanStep_Click(object sender, RoutedEventArgs e)
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(1, Res2Str("step1"));
                items.Add(2, Res2Str("step2"));
                items.Add(3, Res2Str("step3"));
                items.Add(4, Res2Str("step4"));
                SetupControllerListValue(Res2Str("condenser_fan_step"), controller.recent_data[65], 265, true, items);
            }

            private void btnSetupCondensorFanSwitching_Click(object sender, RoutedEventArgs e)
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("sequencial_switching"));
                items.Add(1, Res2Str("integral_shift"));
                SetupControllerListValue(Res2Str("condenser_fan_shift"), controller.recent_data[66], 266, true, items);
            }

            private void btnSetupCondensorFanHP_Click(object sender, RoutedEventArgs e)
            {
                // The condenser fan pressure accepts -1.0 to 50.0 bar at scale 10, the same tenths
                // UpdateUI displays.
                SetupControllerValue(Res2Str("condenser_fan_hp"), txtSetupCondensorFanHP.Text, "bar", 267, 10, Range2Str("-1.0~50.0", "bar"), -1, 50.0);
            }

            private void btnSetupCondensorFanHPDev_Click(object sender, RoutedEventArgs e)
            {
                SetupControllerValue(Res2Str("condenser_fan_hp_dev"), txtSetupCondensorFanHPDev.Text, "bar", 268, 10, Range2Str("0.1~5.0", "bar"), 0.1, 5.0);
            }

            /// <summary>
            /// The LP pressure source goes through XProtocolManager with onPreSetup as its
            /// pre-setup callback, so choosing record (1) also clears AI7.
            /// </summary>
            private void btnSetupLPPressure_Click(object sender, RoutedEventArgs e)
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("pressure_sensor"));
                items.Add(1, Res2Str("record"));
                XProtocolManager.Instance().ChangeControllerListValueSetup(
                    controller,
                    Res2Str("lp"),
                    controller.recent_data[69],
                    269,
                    items,
                true,
                new XProtocolManager.OnPreControllerSetupDelegate(onPreSetup));
            }
            /// <summary>
            /// AI7 uses the same pre-setup callback, so choosing MP (1) also resets the LP source
            /// at address 269 to pressure sensor.
            /// </summary>
            private void btnSetupAI7_Click(object sender, RoutedEventArgs e)
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, "LP");
                items.Add(1, "MP");
                XProtocolManager.Instance().ChangeControllerListValueSetup(
                    controller,
                    "AI7",
                    controller.recent_data[118],
                    318,
                    items,
                true,
                new XProtocolManager.OnPreControllerSetupDelegate(onPreSetup));
            }

            /// <summary>
            /// Keeps the LP record source (269 = 1) and AI7 on MP (318 = 1) apart: setting either
            /// one to 1 writes 0 to the other. Callbacks raised for another controller are ignored
            /// by comparing sender with controller.
            /// </summary>
            private void onPreSetup(object sender, ControllerSetupArgs e)
            {
                if (controller != sender)
                    return;

                if (e.Address == 269 && e.Value == 1)
                    SetValueForController(318, 0);
                else if (e.Address == 318 && e.Value == 1)
                    SetValueForController(269, 0);
            }

            /// <summary>
            /// HP source uses the plain list helper without the pre-setup hook, so it has no
            /// coupling to AI7.
            /// </summary>
            private void btnSetupHPPressure_Click(object sender, RoutedEventArgs e)
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("pressure_sensor"));
                items.Add(1, Res2Str("record"));
                SetupControllerListValue(Res2Str("hp"), controller.recent_data[70], 270, true, items);
            }

            /// <summary>
            /// The run type written here relabels the DI1 contact and alarm on the next update.
            /// </summary>
            private void btnSetupRunType_Click(object sender, RoutedEventArgs e)
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("unit_cooler"));
                items.Add(1, Res2Str("chiller"));
                SetupControllerListValue(Res2Str("product_select"), controller.recent_data[71], 271, true, items);
            }
            /// <summary>
            /// The screw model written here changes the output labels, step names and the ECO and
            /// hot gas choice lists on the next update.
            /// </summary>
            private void btnSetupScrewType_Click(object sender, RoutedEventArgs e)
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, "CSH");
                items.Add(1, "HS64");
                items.Add(2, "HS74");
                items.Add(3, Res2Str("hanbell"));
                SetupControllerListValue(Res2Str("screw_model"), controller.recent_data[72], 272, true, items);
            }
            private void btnSetupCompType_Click(object sender, RoutedEventArgs e)
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("yd_type"));
                items.Add(1, Res2Str("pw_type"));
                SetupControllerListValue(Res2Str("comp_run_type"), controller.recent_data[73], 273, true, items);
            }

            /// <summary>
            /// YD switching time is edited at scale 10 within 0.1 to 30.0 seconds, with 0 offered
            /// as unused. recent_data[74] tells whether it is unused now.
            /// </summary>
            private void btnSetupYDDelay_Click(object sender, RoutedEventArgs e)
            {
                SetupControllerValue_SingleMatchedValue(
                    Res2Str("yd_switching_time"),
                    txtSetupYDDelay.Text,
                    Res2Str("sec"),
                    274,
                    10,
                    Range2Str("0.1~30.0", Res2Str("sec")),
                    0.1,
                    30,
                    true,
                    0,
                    Res2Str("unused"),
                    controller.recent_data[74] == 0
                    );
            }
            private void btnSetupStep_Click(object sender, RoutedEventArgs e)
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("step1_2"));
                items.Add(1, Res2Str("step3_2"));
                SetupControllerListValue(Res2Str("step_run"), controller.recent_data[75], 275, true, items);
            }
            /// <summary>
            /// The first step run time is in minutes, 1 to 240, with 0 as unused.
            /// </summary>
            private void btnSetup50RunTime_Click(object sender, RoutedEventArgs e)
            {
                SetupControllerValue_SingleMatchedValue(
                    Res2Str("fifty_percent_run"),
                    txtSetup50RunTime.Text,
                    Res2Str("minute"),
                    276,
                    1,
                    Range2Str("1~240", Res2Str("minute")),
                    1,
                    240,
                    true,
                    0,
                    Res2Str("unused"),
                    controller.recent_data[76] == 0
                    );
            }
            /// <summary>
            /// Start time and the four step delays below share a range of 1 to 250 seconds. Each
            /// reads recent_data at its address minus 200 for the unused check.
            /// </summary>
            private void btnSetupStartTime_Click(object sender, RoutedEventArgs e)
            {
                SetupControllerValue_SingleMatchedValue(
                    Res2Str("start_time"),
                    txtSetupStartTime.Text,
                    Res2Str("sec"),
                    277,
                    1,
                    Range2Str("1~250", Res2Str("sec")),
                    1,
                    250,
                    true,
                    0,
                    Res2Str("unused"),
                    controller.recent_data[77] == 0
                    );
            }

            private void btnSetup1StepDelay_Click(object sender, RoutedEventArgs e)
            {
                SetupControllerValue_SingleMatchedValue(
                    Res2Str("step1_delay_time"),
                    txtSetup1StepDelay.Text,
                    Res2Str("sec"),
                    278,
                    1,
                    Range2Str("1~250", Res2Str("sec")),
                    1,
                    250,
                    true,
                    0,
                    Res2Str("unused"),
                    controller.recent_data[78] == 0
                    );
            }

            private void btnSetup2StepDelay_Click(object sender, RoutedEventArgs e)
            {
                SetupControllerValue_SingleMatchedValue(
                    Res2Str("step2_delay_time"),
                    txtSetup2StepDelay.Text,
                    Res2Str("sec"),
                    279,
                    1,
                    Range2Str("1~250", Res2Str("sec")),
                    1,
                    250,
                    true,
                    0,
                    Res2Str("unused"),
                    controller.recent_data[79] == 0
                    );
            }

            private void btnSetup3StepDelay_Click(object sender, RoutedEventArgs e)
            {
                SetupControllerValue_SingleMatchedValue(
                    Res2Str("step3_delay_time"),
                    txtSetup3StepDelay.Text,
                    Res2Str("sec"),
                    280,
                    1,
                    Range2Str("1~250", Res2Str("sec")),
                    1,
                    250,
                    true,
                    0,
                    Res2Str("unused"),
                    controller.recent_data[80] == 0
                    );
            }

            private void btnSetup4StepDelay_Click(object sender, RoutedEventArgs e)
            {
                SetupControllerValue_SingleMatchedValue(
                    Res2Str("step4_delay_time"),
                    txtSetup4StepDelay.Text,
                    Res2Str("sec"),
                    281,
                    1,
                    Range2Str("1~250", Res2Str("sec")),
                    1,
                    250,
                    true,
                    0,
                    Res2Str("unused"),
                    controller.recent_data[81] == 0
                    );
            }

            /// <summary>
            /// Address 391 takes 1 to 360 seconds, and its unused check reads recent_data[191].
            /// </summary>
            private void btnSetupStartAfterStop_Click(object sender, RoutedEventArgs e)
            {
                SetupControllerValue_SingleMatchedValue(
                    Res2Str("stop_n_start_output"),
                    txtSetupStopAfterStart.Text,
                    Res2Str("sec"),
                    391,
                    1,
                    Range2Str("1~360", Res2Str("sec")),
                    1,
                    360,
                    true,
                    0,
                    Res2Str("unused"),
                    controller.recent_data[191] == 0);
            }
            /// <summary>
            /// The dialog title is di1AlarmName, which UpdateUI fills from the run type. It is null
            /// if no update has yet carried run type 0 or 1.
            /// </summary>
            private void btnSetupWarnAirblow_Click(object sender, RoutedEventArgs e)
            {
                SetupControllerValue_SingleMatchedValue(
                    di1AlarmName,
                    txtSetupWarnAirblow.Text,
                    Res2Str("sec"),
                    289,
                    1,
                    Range2Str("1~250", Res2Str("sec")),
                    1,
                    250,
                    true,
                    0,
                    Res2Str("unused"),
                    controller.recent_data[89] == 0);
            }
            private void btnSetupWarnComp_Click(object sender, RoutedEventArgs e)
            {
                SetupControllerValue_SingleMatchedValue(
                    Res2Str("alarm_comp"),
                    txtSetupWarnComp.Text,
                    Res2Str("sec"),
                    290,
                    1,
                    Range2Str("1~250", Res2Str("sec")),
                    1,
                    250,
                    true,
                    0,
                    Res2Str("unused"),
                    controller.recent_data[90] == 0);
            }
            /// <summary>
            /// The LP input alarm allows up to 600 seconds, unlike the 250-second alarms around it.
            /// </summary>
            private void btnSetupWarnLPInput_Click(object sender, RoutedEventArgs e)
            {
                SetupControllerValue_SingleMatchedValue(
                    Res2Str("lp_input_alarm"),
                    txtSetupWarnLPInput.Text,
                    Res2Str("sec"),
                    291,
                    1,
                    Range2Str("1~600", Res2Str("sec")),
                    1,
                    600,
                    true,
                    0,
                    Res2Str("unused"),
                    controller.recent_data[91] == 0);
            }
            private void btnSetupWarnHPInput_Click(object sender, RoutedEventArgs e)
            {
                SetupControllerValue_SingleMatchedValue(
                    Res2Str("hp_input_alarm"),
                    txtSetupWarnHPInput.Text,
                    Res2Str("sec"),
                    292,
                    1,
                    Range2Str("1~250", Res2Str("sec")),
                    1,
                    250,
                    true,
                    0,
                    Res2Str("unused"),
                    controller.recent_data[92] == 0);
            }
            private void btnSetupWarnINT_Click(object sender, RoutedEventArgs e)
            {
                SetupControllerValue_SingleMatchedValue(
                    Res2Str("int_alarm"),
                    txtSetupWarnINT.Text,
                    Res2Str("sec"),
                    293,
                    1,
                    Range2Str("1~250", Res2Str("sec")),
                    1,
                    250,
                    true,
                    0,
                    Res2Str("unused"),
                    controller.recent_data[93] == 0);
            }
            /// <summary>
            /// The title depends on the DI6 function in recent_data[196]. OFS gives the localized
            /// oil flow alarm title and MPV the literal "MPV"; address, range and unused handling
            /// are the same.
            /// </summary>
            private void btnSetupWarnOilFlow_Click(object sender, RoutedEventArgs e)
            {
                if (controller.recent_data[196] == 0)
                {
                    SetupControllerValue_SingleMatchedValue(
                        Res2Str("oil_flow_alarm"),
                        txtSetupWarnOilFlow.Text,
                        Res2Str("sec"),
                        294,
                        1,
                        Range2Str("1~250", Res2Str("sec")),
                        1,
                        250,
                        true,
                        0,
                        Res2Str("unused"),
                        controller.recent_data[94] == 0);
                }
                else
                {
                    SetupControllerValue_SingleMatchedValue(
                        "MPV",
                        txtSetupWarnOilFlow.Text,
                        Res2Str("sec"),
                        294,
                        1,
                        Range2Str("1~250", Res2Str("sec")),
                        1,
                        250,
                        true,
                        0,
                        Res2Str("unused"),
                        controller.recent_data[94] == 0);
                }
            }
            private void btnSetupWarnOilLevel_Click(object sender, RoutedEventArgs e)
            {
                SetupControllerValue_SingleMatchedValue(
                    Res2Str("oil_level_alarm"),
                    txtSetupWarnOilLevel.Text,
                    Res2Str("sec"),
                    295,
                    1,
                    Range2Str("1~250", Res2Str("sec")),
                    1,
                    250,
                    true,
                    0,
                    Res2Str("unused"),
                    controller.recent_data[95] == 0);
            }
            private void btnSetupWarnOilDP_Click(object sender, RoutedEventArgs e)
            {
                SetupControllerValue_SingleMatchedValue(
                    Res2Str("oil_dp_alarm"),
                    txtSetupWarnOilDP.Text,
                    Res2Str("sec"),
                    296,
                    1,
                    Range2Str("1~250", Res2Str("sec")),
                    1,
                    250,
                    true,
                    0,
                    Res2Str("unused"),
                    controller.recent_data[96] == 0);
            }
            private void btnSetupWarnOilFan_Click(object sender, RoutedEventArgs e)
            {
                SetupControllerValue_SingleMatchedValue(
                    Res2Str("oil_fan_alarm"),
                    txtSetupWarnOilFan.Text,
                    Res2Str("sec"),
                    297,
                    1,
                    Range2Str("1~250", Res2Str("sec")),
                    1,
                    250,
                    true,
                    0,
                    Res2Str("unused"),
                    controller.recent_data[97] == 0);
            }
            private void btnSetupWarnReverse_Click(object sender, RoutedEventArgs e)
            {
                SetupControllerValue_SingleMatchedValue(
                    Res2Str("alarm_rp"),
                    txtSetupWarnReverse.Text,
                    Res2Str("sec"),
                    298,
                    1,
                    Range2Str("1~250", Res2Str("sec")),
                    1,
                    250,
                    true,
                    0,
                    Res2Str("unused"),
                    controller.recent_data[98] == 0);
            }
            private void btnSetupWarnDefrost_Click(object sender, RoutedEventArgs e)
            {
                SetupControllerValue_SingleMatchedValue(
                    Res2Str("defrost_sensing_time"),
                    txtSetupWarnDefrost.Text,
                    Res2Str("sec"),
                    299,
                    1,
                    Range2Str("1~250", Res2Str("sec")),
                    1,
                    250,
                    true,
                    0,
                    Res2Str("unused"),
                    controller.recent_data[99] == 0);
            }
            private void btnSetupWarnRemote_Click(object sender, RoutedEventArgs e)
            {
                SetupControllerValue_SingleMatchedValue(
                    Res2Str("alarm_time_remote"),
                    txtSetupWarnRemote.Text,
                    Res2Str("sec"),
                    300,
                    1,
                    Range2Str("1~250", Res2Str("sec")),
                    1,
                    250,
                    true,
                    0,
                    Res2Str("unused"),
                    controller.recent_data[100] == 0);
            }
            private void btnSetupWarnCondensorFan1_Click(object sender, RoutedEventArgs e)
            {
                SetupControllerValue_SingleMatchedValue(
                    Res2Str("condenser_fan1_alarm"),
                    txtSetupWarnCondensorFan1.Text,
                    Res2Str("sec"),
                    301,
                    1,
                    Range2Str("1~250", Res2Str("sec")),
                    1,
                    250,
                    true,
                    0,
                    Res2Str("unused"),
                    controller.recent_data[101] == 0);
            }
            private void btnSetupWarnCondensorFan2_Click(object sender, RoutedEventArgs e)
            {
                SetupControllerValue_SingleMatchedValue(
                    Res2Str("condenser_fan2_alarm"),
                    txtSetupWarnCondensorFan2.Text,
                    Res2Str("sec"),
                    302,
                    1,
                    Range2Str("1~250", Res2Str("sec")),
                    1,
                    250,
                    true,
                    0,
                    Res2Str("unused"),
                    controller.recent_data[102] == 0);
            }
            private void btnSetupWarnCondensorFan3_Click(object sender, RoutedEventArgs e)
            {
                SetupControllerValue_SingleMatchedValue(
                    Res2Str("condenser_fan3_alarm"),
                    txtSetupWarnCondensorFan3.Text,
                    Res2Str("sec"),
                    303,
                    1,
                    Range2Str("1~250", Res2Str("sec")),
                    1,
                    250,
                    true,
                    0,
                    Res2Str("unused"),
                    controller.recent_data[103] == 0);
            }

            private void btnSetupWarnCondensorFan4_Click(object sender, RoutedEventArgs e)
            {
                SetupControllerValue_SingleMatchedValue(
                    Res2Str("condenser_fan4_alarm"),
                    txtSetupWarnCondensorFan4.Text,
                    Res2Str("sec"),
                    304,
                    1,
                    Range2Str("1~250", Res2Str("sec")),
                    1,
                    250,
                    true,
                    0,
                    Res2Str("unused"),
                    controller.recent_data[104] == 0);
            }

            private void btnSetupWarnWaterFlow_Click(object sender, RoutedEventArgs e)
            {
                SetupControllerValue_SingleMatchedValue(
                    Res2Str("water_flow_alarm"),
                    txtSetupWarnWaterFlow.Text,
                    Res2Str("sec"),
                    305,
                    1,
                    Range2Str("1~250", Res2Str("sec")),
                    1,
                    250,
                    true,
                    0,
                    Res2Str("unused"),
                    controller.recent_data[105] == 0);
            }
            private void btnSetupWarnSuperCooling_Click(object sender, RoutedEventArgs e)
            {
                SetupControllerValue_SingleMatchedValue(
                    Res2Str("supercooling_alarm"),
                    txtSetupWarnSuperCooling.Text,
                    Res2Str("sec"),
                    306,
                    1,
                    Range2Str("1~250", Res2Str("sec")),
                    1,
                    250,
                    true,
                    0,
                    Res2Str("unused"),
                    controller.recent_data[106] == 0);
            }
            /// <summary>
            /// The LP unstable alarm is a count from 1 to 20 with 0 as unused, matching the count
            /// unit UpdateUI shows.
            /// </summary>
            private void btnSetupWarnLPUnstable_Click(object sender, RoutedEventArgs e)
            {
                SetupControllerValue_SingleMatchedValue(
                    Res2Str("lp_unstable_alarm"),
                    txtSetupWarnLPUnstable.Text,
                    Res2Str("count"),
                    307,
                    1,
                    Range2Str("1~20", Res2Str("count")),
                    1,
                    20,
                    true,
                    0,
                    Res2Str("unused"),
                    controller.recent_data[107] == 0);
            }

            private void btnSetupWarnHP_Click(object sender, RoutedEventArgs e)
            {
                // ParameterSetupControllerValue is called without a matched value, so this dialog
                // offers no unused choice. The HP alarm accepts -1.1 to 50.0 bar at scale 10.
                ParameterSetupControllerValue(
                    Res2Str("hp_alarm"),
                    txtSetupWarnHP.Text,
                    "bar",
                    390,
                    10,
                    Range2Str("-1.1~50.0", "bar"),
                    -1.1,
                    50.0);
            }

            private void btnSetupWarnDP_Click(object sender, RoutedEventArgs e)
            {
                // The differential pressure alarm is edited in tenths, 0.1 to 10.0 bar, with 0 as
                // unused. recent_data[108] holds its current raw value.
                SetupControllerValue_SingleMatchedValue(
                    Res2Str("dp_alarm"),
                    txtSetupWarnDP.Text,
                    "bar",
                    308,
                    10,
                    Range2Str("0.1~10.0", "bar"),
                    0.1,
                    10.0,
                    true,
                    0,
                    Res2Str("unused"),
                    controller.recent_data[108] == 0);
            }
            private void btnSetupWarnDPDelay_Click(object sender, RoutedEventArgs e)
            {
                // The DP alarm delay is 1 to 600 seconds with no unused choice, like its display
                // in UpdateUI.
                ParameterSetupControllerValue(
                    Res2Str("dp_alarm_time"),
                    txtSetupWarnDPDelay.Text,
                    Res2Str("sec"),
                    309,
                    1,
                    Range2Str("1~600", Res2Str("sec")),
                    1,
                    600);
            }
            private void btnSetupWarnMP_Click(object sender, RoutedEventArgs e)
            {
                // The MP alarm pressure dialog accepts 0.0 to 10.0 bar at scale 10, with its delay
                // at address 395 below.
                ParameterSetupControllerValue(
                    Res2Str("mp"),
                    txtSetupWarnMP.Text,
                    "bar",
                    394,
                    10,
                    Range2Str("0.0~10.0", "bar"),
                    0.0,
                    10.0);
            }
            private void btnSetupWarnMPDelay_Click(object sender, RoutedEventArgs e)
            {
                ParameterSetupControllerValue(
                    Res2Str("mp_alarm"),
                    txtSetupWarnMPDelay.Text,
                    Res2Str("sec"),
                    395,
                    1,
                    Range2Str("1~600", Res2Str("sec")),
                    1,
                    600);
            }

            private void btnSetupWarnHighTemp_Click(object sender, RoutedEventArgs e)
            {
                // The high temperature alarm uses -451 as its matched unused value, the same
                // marker UpdateUI checks for address 310.
                SetupControllerValue_SingleMatchedValue(
                    Res2Str("alarm_high_temper"),
                    txtSetupWarnHighTemp.Text,
                    "℃",
                    310,
                    10,
                    Range2Str("-45.0~100.0", "℃"),
                    -50,
                    100.0,
                    true,
                    -451,
                    Res2Str("unused"),
                    controller.recent_data[110] == -451);
            }
            private void btnSetupWarnLowTemp_Click(object sender, RoutedEventArgs e)
            {
                // The low temperature alarm uses the same -451 marker for address 311.
                SetupControllerValue_SingleMatchedValue(
                    Res2Str("alarm_low_temper"),
                    txtSetupWarnLowTemp.Text,
                    "℃",
                    311,
                    10,
                    Range2Str("-45.0~100.0", "℃"),
                    -50,
                    100.0,
                    true,
                    -451,
                    Res2Str("unused"),
                    controller.recent_data[111] == -451);
            }

            /// <summary>
            /// The sensor-use flags written here decide on the next update whether the matching
            /// live reading row is shown or collapsed.
            /// </summary>
            private void btnSetupLPSensor_Click(object sender, RoutedEventArgs e)
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(1, Res2Str("used"));
                SetupControllerListValue(Res2Str("use_lp_sensor"), controller.recent_data[112], 312, true, items);
            }

            private void btnSetupHPSensor_Click(object sender, RoutedEventArgs e)
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(1, Res2Str("used"));
                SetupControllerListValue(Res2Str("use_hp_sensor"), controller.recent_data[113], 313, true, items);
            }

            private void btnSetupOPSensor_Click(object sender, RoutedEventArgs e)
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(1, Res2Str("used"));
                SetupControllerListValue(Res2Str("use_op_sensor"), controller.recent_data[114], 314, true, items);
            }

            private void btnSetupDischargeSensor_Click(object sender, RoutedEventArgs e)
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(1, Res2Str("used"));
                // This handler and the control sensor one pass sender in place of a title string,
                // using the other overload of the list helper.
                SetupControllerListValue(sender, controller.recent_data[116], 316, true, items);
            }

            private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e)
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(1, Res2Str("used"));
                SetupControllerListValue(sender, controller.recent_data[115], 315, true, items);
            }

            private void btnSetupOilSensor_Click(object sender, RoutedEventArgs e)
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(1, Res2Str("used"));
                SetupControllerListValue(Res2Str("use_oil_sensor"), controller.recent_data[117], 317, true, items);
            }

            private void btnSetupLPCal_Click(object sender, RoutedEventArgs e)
            {
                // Sensor calibration offsets all accept -9.9 to 9.9 at scale 10, in bar for
                // pressures and ℃ for temperatures.
                ParameterSetupControllerValue(
                    Res2Str("lp_cal"),
                    txtSetupLPCal.Text,
                    "bar",
                    320,
                    10,
                    Range2Str("-9.9~9.9", "bar"),
                    -9.9,
                    9.9);
            }

            private void btnSetupHPCal_Click(object sender, RoutedEventArgs e)
            {
                ParameterSetupControllerValue(
                    Res2Str("hp_cal"),
                    txtSetupHPCal.Text,
                    "bar",
                    321,
                    10,
                    Range2Str("-9.9~9.9", "bar"),
                    -9.9,
                    9.9);
            }

            private void btnSetupOPCal_Click(object sender, RoutedEventArgs e)
            {
                ParameterSetupControllerValue(
                    Res2Str("op_cal"),
                    txtSetupOPCal.Text,
                    "bar",
                    322,
                    10,
                    Range2Str("-9.9~9.9", "bar"),
                    -9.9,
                    9.9);
            }

            private void btnSetupMPCal_Click(object sender, RoutedEventArgs e)
            {
                ParameterSetupControllerValue(
                    Res2Str("mp_cal"),
                    txtSetupMPCal.Text,
                    "bar",
                    326,
                    10,
                    Range2Str("-9.9~9.9", "bar"),
                    -9.9,
                    9.9);
            }

            private void btnSetupControlTempCal_Click(object sender, RoutedEventArgs e)
            {
                // The sender overload is used here as well, with only unit, address, scale and
                // range given.
                ParameterSetupControllerValue(
                    sender,
                    "℃",
                    323,
                    10,
                    Range2Str("-9.9~9.9", "℃"),
                    -9.9,
                    9.9);
            }

            private void btnSetupDischargeTempCal_Click(object sender, RoutedEventArgs e)
            {
                ParameterSetupControllerValue(
                    sender,
                    "℃",
                    324,
                    10,
                    Range2Str("-9.9~9.9", "℃"),
                    -9.9,
                    9.9);
            }

            private void btnSetupOilTempCal_Click(object sender, RoutedEventArgs e)
            {
                ParameterSetupControllerValue(
                    Res2Str("oil_temper_cal"),
                    txtSetupOilTempCal.Text,
                    "℃",
                    325,
                    10,
                    Range2Str("-9.9~9.9", "℃"),
                    -9.9,
                    9.9);
            }

            private void btnSetupCompStop_Click(object sender, RoutedEventArgs e)
            {
                // Compressor stop temperature accepts 0.1 to 150.0℃ with 0 as unused, matching its
                // display rule in UpdateUI.
                SetupControllerValue_SingleMatchedValue(
                    Res2Str("comp_stop_temp"),
                    txtSetupCompStop.Text,
                    "℃",
                    282,
                    10,
                    Range2Str("0.1~150.0", "℃"),
                    0.1,
                    150,
                    true,
                    0,
                    Res2Str("unused"),
                    controller.recent_data[82] == 0);
            }

            private void btnSetupInjectionOutputTemp_Click(object sender, RoutedEventArgs e)
            {
                // Injection output temperature and its stop deviation are edited in tenths of a
                // degree, with no unused choice.
                ParameterSetupControllerValue(
                    Res2Str("injection_output_temp"),
                    txtSetupInjectionOutputTemp.Text,
                    "℃",
                    283,
                    10,
                    Range2Str("0.1~150.0", "℃"),
                    0.1,
                    150.0);
            }

            private void btnSetupInjectionStopDev_Click(object sender, RoutedEventArgs e)
            {
                ParameterSetupControllerValue(
                    Res2Str("injection_stop_dev"),
                    txtSetupInjectionStopDev.Text,
                    "℃",
                    284,
                    10,
                    Range2Str("0.1~10.0", "℃"),
                    0.1,
                    10.0);
            }

            private void btnSetupInjectionOutput_Click(object sender, RoutedEventArgs e)
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(1, Res2Str("time"));
                items.Add(2, Res2Str("temper"));
                // recent_data[85] is the current injection mode, the list index the dialog starts
                // from.
                SetupControllerListValue(Res2Str("injection_output"), controller.recent_data[85], 285, true, items);
            }

            private void btnSetupInjectionDelay_Click(object sender, RoutedEventArgs e)
            {
                // Injection delay is whole seconds, 1 to 250, at scale 1.
                ParameterSetupControllerValue(
                    Res2Str("injection_delay"),
                    txtSetupInjectionDelay.Text,
                    Res2Str("sec"),
                    286,
                    1,
                    Range2Str("1~250", Res2Str("sec")),
                    1,
                    250);
            }

            private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("control_temper"));
                items.Add(1, "LP");
                items.Add(2, "HP");
                // Both analog output source lists offer control temperature, LP and HP at indexes
                // 174 and 175.
                SetupControllerListValue("AO1", controller.recent_data[174], 374, true, items);
            }

            private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("control_temper"));
                items.Add(1, "LP");
                items.Add(2, "HP");
                SetupControllerListValue("AO2", controller.recent_data[175], 375, true, items);
            }

            private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
            {
                // The record limit handlers allow -50.0 to 100.0℃ for temperatures and -1.0 to
                // 50.0 bar for pressures, all at scale 10.
                ParameterSetupControllerValue(
                    Res2Str("record_temper_upper_limit"),
                    txtSetupTempUpperLimit.Text,
                    "℃",
                    382,
                    10,
                    Range2Str("-50.0~100.0", "℃"),
                    -50,
                    100.0);
            }

            private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
            {
                ParameterSetupControllerValue(
                    Res2Str("record_temper_lower_limit"),
                    txtSetupTempLowerLimit.Text,
                    "℃",
                    383,
                    10,
                    Range2Str("-50.0~100.0", "℃"),
                    -50,
                    100.0);
            }

            private void btnSetupPressureUpperLimit_Click(object sender, RoutedEventArgs e)
            {
                ParameterSetupControllerValue(
                    Res2Str("pressure_upper_limit"),
                    txtSetupPressureUpperLimit.Text,
                    "bar",
                    385,
                    10,
                    Range2Str("-1.0~50.0", "bar"),
                    -1,
                    50.0);
            }

            private void btnSetupPressureLowerLimit_Click(object sender, RoutedEventArgs e)
            {
                ParameterSetupControllerValue(
                    Res2Str("pressure_lower_limit"),
                    txtSetupPressureLowerLimit.Text,
                    "bar",
                    384,
                    10,
                    Range2Str("-1.0~50.0", "bar"),
                    -1,
                    50.0);
            }

            private void btnSetupControlSensorAccm_Click(object sender, RoutedEventArgs e)
            {
                // The control sensor count is 1 to 10 in whole units at scale 1, using the sender
                // overload.
                ParameterSetupControllerValue(
                    sender,
                    Res2Str("times"),
                    386,
                    1,
                    Range2Str("1~10", Res2Str("times")),
                    1,
                    10);
            }

            private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(1, Res2Str("heater"));
                items.Add(2, Res2Str("natural"));
                items.Add(3, Res2Str("hotgas"));
                // Defrost type values 0 to 3 match the labels UpdateUI shows for address 328.
                SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[128], 328, true, items);
            }

            private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("cycle"));
                items.Add(1, Res2Str("input"));
                items.Add(2, Res2Str("cycle_count"));
                items.Add(3, Res2Str("comp_run_time"));
                // Defrost start mode values 0 to 3 match the labels UpdateUI shows for address
                // 329.
                SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[129], 329, true, items);
            }

            private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
            {
                // Defrost cycle is 1 to 24 hours and defrost duration 1 to 60 minutes, neither
                // with an unused choice.
                ParameterSetupControllerValue(
                    Res2Str("defrost_cycle"),
                    txtSetupDefrostCycle.Text,
                    Res2Str("hours"),
                    330,
                    1,
                    Range2Str("1~24", Res2Str("hours")),
                    1,
                    24);
            }

            private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
            {
                ParameterSetupControllerValue(
                    Res2Str("defrost_time"),
                    txtSetupDefrostTime.Text,
                    Res2Str("minute"),
                    331,
                    1,
                    Range2Str("1~60", Res2Str("minute")),
                    1,
                    60);
            }

            private void btnSetupHotGasLSV_Click(object sender, RoutedEventArgs e)
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(1, Res2Str("used"));
                SetupControllerListValue(Res2Str("hotgas_lsv_control"), controller.recent_data[192], 392, true, items);
            }

            private void btnSetupHotGasComp_Click(object sender, RoutedEventArgs e)
            {
                // The hot gas compressor step list follows the screw model in recent_data[72]:
                // 33/66/100 percent for model 3, otherwise 50/75/100. Both lists write the same
                // index values 0 to 3 to address 393.
                if (controller.recent_data[72] != 3)
                {
                    ListValueItems items = new ListValueItems();
                    items.Add(0, Res2Str("unused"));
                    items.Add(1, "50%");
                    items.Add(2, "75%");
                    items.Add(3, "100%");
                    SetupControllerListValue(Res2Str("hotgas_comp"), controller.recent_data[193], 393, true, items);
                }
                else
                {
                    ListValueItems items = new ListValueItems();
                    items.Add(0, Res2Str("unused"));
                    items.Add(1, "33%");
                    items.Add(2, "66%");
                    items.Add(3, "100%");
                    SetupControllerListValue(Res2Str("hotgas_comp"), controller.recent_data[193], 393, true, items);
                }
            }

            private void btnSetupDefrostCount_Click(object sender, RoutedEventArgs e)
            {
                // Defrost count is 1 to 10.
                ParameterSetupControllerValue(
                    Res2Str("defrost_times"),
                    txtSetupDefrostCount.Text,
                    Res2Str("count"),
                    332,
                    1,
                    Range2Str("1~10", Res2Str("count")),
                    1,
                    10);
            }

            /// <summary>
            /// Opens a new schedule window on each click. It is configured with ten slots, the
            /// controller's ids and name, and ChangeDefrostTime as the write-back handler.
            /// ShowDialog blocks until the window closes, and during that time UpdateUI feeds it
            /// live times. Clearing the field afterwards stops those updates.
            /// </summary>
            private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
            {
                defrostScheduleWnd = new ScheduleChartWnd();
                defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = true;
                defrostScheduleWnd.scheduleChart.eqpNo = 0;
                defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
                defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
                defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
                // Edits made in the chart come back through this handler as a byte buffer parsed
                // by ChangeDefrostTime.
                defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
                defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
                defrostScheduleWnd.ShowDialog();

                defrostScheduleWnd = null;
            }

            /// <summary>
            /// Parses a slot edit from the chart and refuses it with an error box while
            /// controller.IsRunning. The buffer layout is: bytes 0-1 converter id (BitConverter,
            /// machine byte order), then controller id, equipment number, slot number, hour and
            /// minute.
            /// </summary>
            private void ChangeDefrostTime(byte[] buffer)
            {
                if (controller.IsRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"),
                        Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                ushort converter_id = 0;
                byte controller_id = 0;
                byte eqpNo = 0;
                byte count = 0;
                byte hour = 0;
                byte minute = 0;

                // The buffer must hold at least seven bytes. A shorter one throws here or at the
                // index reads below, before anything is written.
                converter_id = BitConverter.ToUInt16(buffer, 0);
                controller_id = buffer[2];
                eqpNo = buffer[3];
                count = buffer[4];
                hour = buffer[5];
                minute = buffer[6];

                SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
            }

            /// <summary>
            /// Writes one defrost slot. Slot n from 1 to 10 maps to hour address 332+n and minute
            /// address 342+n: slot 4 uses 336 and 346, matching the ten bytes UpdateUI reads for
            /// the chart. With no controller nothing is written. Exceptions are logged and not
            /// rethrown, so callers cannot tell a failed write from a successful one.
            /// </summary>
            public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
            {
                try
                {
                    {
                        if (controller != null)
                        {
                            ushort hourAdress = 0;
                            ushort minuteAddress = 0;

                            #region ========== Address Converting ==========

                            switch (count)
                            {
                                case 1:
                                    hourAdress = 333;
                                    minuteAddress = 343;

                                    break;
                                case 2:
                                    hourAdress = 334;
                                    minuteAddress = 344;
                                    break;
                                case 3:
                                    hourAdress = 335;
                                    minuteAddress = 345;
                                    break;
                                case 4:
                                    hourAdress = 336;
                                    minuteAddress = 346;
                                    break;
                                case 5:
                                    hourAdress = 337;
                                    minuteAddress = 347;
                                    break;
                                case 6:
                                    hourAdress = 338;
                                    minuteAddress = 348;
                                    break;
                                case 7:
                                    hourAdress = 339;
                                    minuteAddress = 349;
                                    break;
                                case 8:
                                    hourAdress = 340;
                                    minuteAddress = 350;
                                    break;
                                case 9:
                                    hourAdress = 341;
                                    minuteAddress = 351;
                                    break;
                                case 10:
                                    hourAdress = 342;
                                    minuteAddress = 352;
                                    break;
                            }
                            #endregion Address Converting

                            // The message takes slot, hour and minute in that order. It is
                            // attached only to the minute write, so one confirmation covers both
                            // values.
                            string strMsg = string.Format(Res2Str("change_defrost_time"), count, hour, minute);
                            // The hour is written first, without a message, and then the minute.
                            SetValueForController(hourAdress, hour);
                            SetValueForController(minuteAddress, minute, strMsg);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The log line carries the exception message and stack trace.
                    Util.Logging
                        .PrintLog("DV_SCCoolerBitzer1cyclesPremiumV201::SetDefrostTimeForDWController() : " +
                            ex.Message + "\n" + ex.StackTrace);
                }
            }
            private void btnSetupAfterAirblowDelay_Click(object sender, RoutedEventArgs e)
            {
                // The delays after defrost are minutes from 1 to 360, or 1 to 240 for the high
                // temperature alarm delay, each with 0 as unused.
                SetupControllerValue_SingleMatchedValue(
                    Res2Str("airblow_delay_after_defrost"),
                    txtSetupAfterAirblowDelay.Text,
                    Res2Str("minute"),
                    353,
                    1,
                    Range2Str("1~360", Res2Str("minute")),
                    1,
                    360,
                    true,
                    0,
                    Res2Str("unused"),
                    controller.recent_data[153] == 0);
            }
            private void btnSetupAfterCoolingDelay_Click(object sender, RoutedEventArgs e)
            {
                SetupControllerValue_SingleMatchedValue(
                    Res2Str("cooling_delay_after_defrost"),
                    txtSetupAfterCoolingDelay.Text,
                    Res2Str("minute"),
                    354,
                    1,
                    Range2Str("1~360", Res2Str("minute")),
                    1,
                    360,
                    true,
                    0,
                    Res2Str("unused"),
                    controller.recent_data[154] == 0);
            }

            private void btnSetupAfterHighTemp_Click(object sender, RoutedEventArgs e)
            {
                SetupControllerValue_SingleMatchedValue(
                    Res2Str("defrost_high_temper_alarm_after_defrost"),
                    txtSetupAfterHighTemp.Text,
                    Res2Str("minute"),
                    355,
                    1,
                    Range2Str("1~240", Res2Str("minute")),
                    1,
                    240,
                    true,
                    0,
                    Res2Str("unused"),
                    controller.recent_data[155] == 0);
            }

            private void btnSetupOilFanTemp_Click(object sender, RoutedEventArgs e)
            {
                // The oil fan and OBCT switching temperatures accept -45.0 to 100.0℃, and their
                // deviations 0.1 to 9.9℃.
                ParameterSetupControllerValue(
                    Res2Str("oil_fan"),
                    txtSetupOilFanTemp.Text,
                    "℃",
                    356,
                    10,
                    Range2Str("-45.0~100.0", "℃"),
                    -45,
                    100.0);
            }

            private void btnSetupOilFanTempDev_Click(object sender, RoutedEventArgs e)
            {
                ParameterSetupControllerValue(
                    Res2Str("oil_fan_dev"),
                    txtSetupOilFanTempDev.Text,
                    "℃",
                    357,
                    10,
                    Range2Str("0.1~9.9", "℃"),
                    0.1,
                    9.9);
            }

            private void btnSetupOBCTTemp_Click(object sender, RoutedEventArgs e)
            {
                ParameterSetupControllerValue(
                    "OBCT",
                    txtSetupOBCTTemp.Text,
                    "℃",
                    358,
                    10,
                    Range2Str("-45.0~100.0", "℃"),
                    -45,
                    100.0);
            }

            private void btnSetupOBCTTempDev_Click(object sender, RoutedEventArgs e)
            {
                ParameterSetupControllerValue(
                    Res2Str("obct_dev"),
                    txtSetupOBCTTempDev.Text,
                    "℃",
                    359,
                    10,
                    Range2Str("0.1~9.9", "℃"),
                    0.1,
                    9.9);
            }

            private void btnSetupWarnOilHighTemper_Click(object sender, RoutedEventArgs e)
            {
                // The oil high temperature alarm uses -1 as its unused marker, matching UpdateUI
                // for address 397. Its range text is a fixed string rather than one built by
                // Range2Str.
                SetupControllerValue_SingleMatchedValue(
                    sender,
                    "℃",
                    397,
                    10,
                    "0~150.0℃",
                    0,
                    150.0,
                    true,
                    -1,
                    Res2Str("unused"),
                    controller.recent_data[197] == -1);
            }

            private void btnSetupWarnOilHighTemperDev_Click(object sender, RoutedEventArgs e)
            {
                // The deviation for the oil high temperature alarm allows 0.1 to 20.0℃ with no
                // unused choice.
                ParameterSetupControllerValue(
                    sender,
                    "℃",
                    398,
                    10,
                    Range2Str("0.1~20.0", "℃"),
                    0.1,
                    20.0);
            }

            /// <summary>
            /// The stop-type list depends on the control method in recent_data[63]: temperature
            /// control offers time/temperature choices, and any other method time/pressure ones.
            /// recent_data[199] is the current value of address 399.
            /// </summary>
            private void btnSetupStopType_Click(object sender, RoutedEventArgs e)
            {
                if (controller.recent_data[63] == 1)
                {
                    ListValueItems items = new ListValueItems();
                    items.Add(0, Res2Str("time"));
                    items.Add(1, Res2Str("temper"));
                    items.Add(2, Res2Str("time_temp"));
                    SetupControllerListValue(Res2Str("stop_type"), controller.recent_data[199], 399, true, items);
                }
                else
                {
                    ListValueItems items = new ListValueItems();
                    items.Add(0, Res2Str("time"));
                    items.Add(1, Res2Str("pressure"));
                    items.Add(2, Res2Str("time_press"));
                    SetupControllerListValue(Res2Str("stop_type"), controller.recent_data[199], 399, true, items);
                }    
            }
            #endregion Functions

            #region ========== Resource ==========

            /// <summary>
            /// Resets the view to a no-data state: it stops the animation, turns each listed LED
            /// off by passing value 0 with mask 0, empties the listed texts and resets the power
            /// and defrost images. Row heights, button visibility and the saved control method and
            /// screw model keep their last values until the next UpdateUI.
            /// </summary>
            public override void InitializeUI()
            {
                RunAnimation(ani, false);

                // Warning LEDs are also reset through SetLEDForSystem here, since a zero mask
                // lights nothing in either style.
                SetLEDForSystem(0, 0, imgSystemCooling);
                SetLEDForSystem(0, 0, imgSystemRemote);
                SetLEDForSystem(0, 0, imgOutput1);
                SetLEDForSystem(0, 0, imgOutput2);
                SetLEDForSystem(0, 0, imgOutput3);
                SetLEDForSystem(0, 0, imgOutput4);

                SetLEDForSystem(0, 0, imgOutputBypass);
                SetLEDForSystem(0, 0, imgOutputCD);
                SetLEDForSystem(0, 0, imgOutputCF1);
                SetLEDForSystem(0, 0, imgOutputCF2);
                SetLEDForSystem(0, 0, imgOutputCF3);
                SetLEDForSystem(0, 0, imgOutputCF4);
                SetLEDForSystem(0, 0, imgOutputCMain);
                SetLEDForSystem(0, 0, imgOutputCY);
                SetLEDForSystem(0, 0, imgOutputDefrost);
                SetLEDForSystem(0, 0, imgOutputEconomizer);
                SetLEDForSystem(0, 0, imgOutputFan);
                SetLEDForSystem(0, 0, imgOutputInjection);
                SetLEDForSystem(0, 0, imgOutputOBCT);
                SetLEDForSystem(0, 0, imgOutputOilFan);
                SetLEDForSystem(0, 0, imgOutputSV);

                SetLEDForSystem(0, 0, imgWarnAirblow);
                SetLEDForSystem(0, 0, imgWarnCF1);
                SetLEDForSystem(0, 0, imgWarnCF2);
                SetLEDForSystem(0, 0, imgWarnCF3);
                SetLEDForSystem(0, 0, imgWarnCF4);
                SetLEDForSystem(0, 0, imgWarnComp);
                SetLEDForSystem(0, 0, imgWarnControlSensor);
                SetLEDForSystem(0, 0, imgWarnDischargeHighTemp);
                SetLEDForSystem(0, 0, imgWarnDischargeSensor);
                SetLEDForSystem(0, 0, imgWarnDP);
                SetLEDForSystem(0, 0, imgWarnHighTemp);
                SetLEDForSystem(0, 0, imgWarnHP);
                SetLEDForSystem(0, 0, imgWarnHPInput);
                SetLEDForSystem(0, 0, imgWarnHPOutdoor);
                SetLEDForSystem(0, 0, imgWarnHPSensor);
                SetLEDForSystem(0, 0, imgWarnINT);
                SetLEDForSystem(0, 0, imgWarnLowTemp);
                SetLEDForSystem(0, 0, imgWarnLPInput);
                SetLEDForSystem(0, 0, imgWarnLPorMPSensor);
                SetLEDForSystem(0, 0, imgWarnLPSensor);
                SetLEDForSystem(0, 0, imgWarnLPUnstable);
                SetLEDForSystem(0, 0, imgWarnMP);
                SetLEDForSystem(0, 0, imgWarnMVP);
                SetLEDForSystem(0, 0, imgWarnOilDP);
                SetLEDForSystem(0, 0, imgWarnOilFan);
                SetLEDForSystem(0, 0, imgWarnOilFlow);
                SetLEDForSystem(0, 0, imgWarnOilLevel);
                SetLEDForSystem(0, 0, imgWarnOilSensor);
                SetLEDForSystem(0, 0, imgWarnOPSensor);
                SetLEDForSystem(0, 0, imgWarnReverse);
                SetLEDForSystem(0, 0, imgWarnSuperCooling);
                SetLEDForSystem(0, 0, imgWarnWaterFlow);

                UpdateTextBlock(curDischarge, "");
                UpdateTextBlock(curHP, "");
                UpdateTextBlock(curLP, "");
                UpdateTextBlock(curMP, "");
                UpdateTextBlock(curOil, "");
                UpdateTextBlock(curOP, "");
                UpdateTextBlock(curSetupLP, "");
                UpdateTextBlock(curSetupTemp, "");
                UpdateTextBlock(curSetupHP, "");
                UpdateTextBlock(curTemp, "");
                UpdateTextBlock(txt1StepRemainTime, "");
                UpdateTextBlock(txt2StepRemainTime, "");
                UpdateTextBlock(txt3StepRemainTime, "");
                UpdateTextBlock(txt4StepRemainTime, "");
                UpdateTextBlock(txtAccumTimeAirblow, "");
                UpdateTextBlock(txtAccumTimeComp, "");
                UpdateTextBlock(txtAccumTimeCondensorFan1, "");
                UpdateTextBlock(txtAccumTimeCondensorFan2, "");
                UpdateTextBlock(txtAccumTimeCondensorFan3, "");
                UpdateTextBlock(txtAccumTimeCondensorFan4, "");
                UpdateTextBlock(txtAO1, "");
                UpdateTextBlock(txtAO2, "");
                UpdateTextBlock(txtDefrostCycleRemainTime, "");
                UpdateTextBlock(txtCurStep, "");
                UpdateTextBlock(txtDefrostRemainTime, "");
                UpdateTextBlock(txtPowerReturnRemainTime, "");
                UpdateTextBlock(txtRestartRemainTime, "");
                UpdateTextBlock(txtSetup100Run, "");
                UpdateTextBlock(txtSetup100Stop, "");
                UpdateTextBlock(txtSetup1StepDelay, "");
                UpdateTextBlock(txtSetup2StepDelay, "");
                UpdateTextBlock(txtSetup3StepDelay, "");
                UpdateTextBlock(txtSetup4StepDelay, "");
                UpdateTextBlock(txtSetup50or10Run, "");
                UpdateTextBlock(txtSetup50Run, "");
                UpdateTextBlock(txtSetup50RunTime, "");
                UpdateTextBlock(txtSetup75or50Run, "");
                UpdateTextBlock(txtSetup75or50Stop, "");
                UpdateTextBlock(txtSetup75Run, "");
                UpdateTextBlock(txtSetup75Stop, "");
                UpdateTextBlock(txtSetupAfterAirblowDelay, "");
                UpdateTextBlock(txtSetupAfterCoolingDelay, "");
                UpdateTextBlock(txtSetupAfterHighTemp, "");
                UpdateTextBlock(txtSetupAI7, "");
                UpdateTextBlock(txtSetupAirblowType, "");
                UpdateTextBlock(txtSetupAO1, "");
                UpdateTextBlock(txtSetupAO2, "");
                UpdateTextBlock(txtSetupCompDelay, "");
                UpdateTextBlock(txtSetupCompRestart, "");
                UpdateTextBlock(txtSetupCompStop, "");
                UpdateTextBlock(txtSetupCompType, "");
                UpdateTextBlock(txtSetupCondensorFanDelay, "");
                UpdateTextBlock(txtSetupCondensorFanHP, "");
                UpdateTextBlock(txtSetupCondensorFanHPDev, "");
                UpdateTextBlock(txtSetupCondensorFanStep, "");
                UpdateTextBlock(txtSetupCondensorFanSwitching, "");
                UpdateTextBlock(txtSetupControlSensor, "");
                UpdateTextBlock(txtSetupControlTempCal, "");
                UpdateTextBlock(txtSetupControlType, "");
                UpdateTextBlock(txtSetupDefrostCount, "");
                UpdateTextBlock(txtSetupDefrostCycle, "");
                UpdateTextBlock(txtSetupDefrostRun, "");
                UpdateTextBlock(txtSetupDefrostTime, "");
                UpdateTextBlock(txtSetupDefrostType, "");
                UpdateTextBlock(txtSetupDI6, "");
                UpdateTextBlock(txtSetupDischargeSensor, "");
                UpdateTextBlock(txtSetupDischargeTempCal, "");
                UpdateTextBlock(txtSetupECOOutput, "");
                UpdateTextBlock(txtSetupHotGasComp, "");
                UpdateTextBlock(txtSetupHotGasLSV, "");
                UpdateTextBlock(txtSetupHPCal, "");
                UpdateTextBlock(txtSetupHPPressure, "");
                UpdateTextBlock(txtSetupHPSensor, "");
                UpdateTextBlock(txtSetupInjectionDelay, "");
                UpdateTextBlock(txtSetupInjectionOutput, "");
                UpdateTextBlock(txtSetupInjectionOutputTemp, "");
                UpdateTextBlock(txtSetupInjectionStopDev, "");
                UpdateTextBlock(txtSetupLP, "");
                UpdateTextBlock(txtSetupLPCal, "");
                UpdateTextBlock(txtSetupLPPressure, "");
                UpdateTextBlock(txtSetupLPSensor, "");
                UpdateTextBlock(txtSetupMPCal, "");
                UpdateTextBlock(txtSetupOBCTTemp, "");
                UpdateTextBlock(txtSetupOBCTTempDev, "");
                UpdateTextBlock(txtSetupOilFanTemp, "");
                UpdateTextBlock(txtSetupOilFanTempDev, "");
                UpdateTextBlock(txtSetupOilSensor, "");
                UpdateTextBlock(txtSetupOilTempCal, "");
                UpdateTextBlock(txtSetupOPCal, "");
                UpdateTextBlock(txtSetupOPSensor, "");
                UpdateTextBlock(txtSetupPowerReturn, "");
                UpdateTextBlock(txtSetupPressureLowerLimit, "");
                UpdateTextBlock(txtSetupPressureUpperLimit, "");
                UpdateTextBlock(txtSetupRunType, "");
                UpdateTextBlock(txtSetupScrewType, "");
                UpdateTextBlock(txtSetupStartTime, "");
                UpdateTextBlock(txtSetupStep, "");
                UpdateTextBlock(txtSetupStopAfterStart, "");
                UpdateTextBlock(txtSetupStopDelay, "");
                UpdateTextBlock(txtSetupTemp, "");
                UpdateTextBlock(txtSetupTempDev, "");
                UpdateTextBlock(txtSetupTempLowerLimit, "");
                UpdateTextBlock(txtSetupTempUpperLimit, "");
                UpdateTextBlock(txtSetupWarnAirblow, "");
                UpdateTextBlock(txtSetupWarnComp, "");
                UpdateTextBlock(txtSetupWarnCondensorFan1, "");
                UpdateTextBlock(txtSetupWarnCondensorFan2, "");
                UpdateTextBlock(txtSetupWarnCondensorFan3, "");
                UpdateTextBlock(txtSetupWarnCondensorFan4, "");
                UpdateTextBlock(txtSetupWarnDefrost, "");
                UpdateTextBlock(txtSetupWarnDP, "");
                UpdateTextBlock(txtSetupWarnDPDelay, "");
                UpdateTextBlock(txtSetupWarnHighTemp, "");
                UpdateTextBlock(txtSetupWarnHP, "");
                UpdateTextBlock(txtSetupWarnHPInput, "");
                UpdateTextBlock(txtSetupWarnINT, "");
                UpdateTextBlock(txtSetupWarnLowTemp, "");
                UpdateTextBlock(txtSetupWarnLPInput, "");
                UpdateTextBlock(txtSetupWarnLPUnstable, "");
                UpdateTextBlock(txtSetupWarnMP, "");
                UpdateTextBlock(txtSetupWarnMPDelay, "");
                UpdateTextBlock(txtSetupWarnOilDP, "");
                UpdateTextBlock(txtSetupWarnOilFan, "");
                UpdateTextBlock(txtSetupWarnOilFlow, "");
                UpdateTextBlock(txtSetupWarnOilFlowText, "");
                UpdateTextBlock(txtSetupWarnOilLevel, "");
                UpdateTextBlock(txtSetupWarnRemote, "");
                UpdateTextBlock(txtSetupWarnReverse, "");
                UpdateTextBlock(txtSetupWarnSuperCooling, "");
                UpdateTextBlock(txtSetupWarnWaterFlow, "");
                UpdateTextBlock(txtSetupYDDelay, "");
                UpdateTextBlock(txtSetupStopType, "");
                UpdateTextBlock(txtSetupWarnOilHighTemperDev, "");
                UpdateTextBlock(txtSetupWarnOilHighTemper, "");

                UpdateTextBlock(txtCPFan, "");
                UpdateTextBlock(txtCPComp, "");
                UpdateTextBlock(txtCPLP, "");
                UpdateTextBlock(txtCPHP, "");
                UpdateTextBlock(txtCPINT, "");
                UpdateTextBlock(txtCPOilFlow, "");
                UpdateTextBlock(txtCPOilLevel, "");
                UpdateTextBlock(txtCPOilDP, "");
                UpdateTextBlock(txtCPOilFan, "");
                UpdateTextBlock(txtCPRP, "");
                UpdateTextBlock(txtCPDefrosting, "");
                UpdateTextBlock(txtCPRemote, "");
                UpdateTextBlock(txtCPCF1, "");
                UpdateTextBlock(txtCPCF2, "");
                UpdateTextBlock(txtCPCF3, "");
                UpdateTextBlock(txtCPCF4, "");
                UpdateTextBlock(txtCPWF, "");
                UpdateTextBlock(txtCPSuperCooling, "");

                // A zero byte with a zero bit selector shows both buttons in their off state until
                // the next update.
                SetImagePowerButton(imgPower, 0, 0);
                SetImageDefrostButton(imgForcedDefrost, 0, 0);
            }
            #endregion Resource
        }
    }
}
