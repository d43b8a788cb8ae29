/*
 * Shows the live state and setup values of one HVAC controller and opens dialogs to change them.
 * UpdateUI takes a raw frame and hands it to the XAML model. It then decodes fixed addresses into
 * texts, warning LEDs, grid-row heights and keyed animation states, while InitializeUI blanks the
 * same controls. Click handlers call base-class setup helpers with a register address, a scale and
 * limits, and take current values from controller.recent_data at the address minus 200. A
 * one-second DispatcherTimer blinks the remote and halon stop texts from two flags that UpdateUI
 * sets, and the AO names UpdateUI decodes become the AO correction dialog titles.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using Common;
using XLanguage;
using XControls;
using Util;
using XProtocol;
using XProtocol.SetupWindows;
using XProtocol.DetailView.Models;
using Facilities;

namespace XProtocol.DetailView
{
    public partial class DV_HVACDDC470V150 : BaseDetailView
    {
        /// <summary>
        /// Display name decoded from the AO1 function code at address 325 on each UpdateUI call;
        /// btnSetupAO1Correction_Click builds its dialog title from it. A code outside 0 to 11
        /// matches no branch there, so the field keeps the name from the previous frame, or null
        /// before the first frame.
        /// </summary>
        private string ao1Name;
        /// <summary>
        /// Same role as ao1Name for AO2, decoded from address 326 and used in the AO2 correction
        /// dialog title.
        /// </summary>
        private string ao2Name;
        /// <summary>
        /// Same role for AO3, decoded from address 327 and used by btnSetupAO3Correction_Click.
        /// </summary>
        private string ao3Name;
        /// <summary>
        /// Same role for AO4, decoded from address 328 and used by btnSetupAO4Correction_Click.
        /// </summary>
        private string ao4Name;

        /// <summary>
        /// Binding model taken from the XAML resource named model in Init. UpdateUI feeds it each
        /// frame before decoding the rest by hand, and the controller constructor copies the
        /// controller name into it. The as cast leaves it null if the resource has another type.
        /// </summary>
        DV_HVACDDC470V150Model model;
        
        /// <summary>
        /// Constructor without a controller: controller is not assigned here, so Init's
        /// protocol-key check is skipped when it is null, and the model gets no controller name.
        /// </summary>
        public DV_HVACDDC470V150()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The controller is stored before Init so that Init's protocol-key check can see it.
        /// ControllerName is set only after Init because Init is where model is fetched from the
        /// resources; setting it earlier would dereference a null field.
        /// </summary>
        public DV_HVACDDC470V150(Controller ctrl)
        {
            InitializeComponent();
            controller = ctrl;

            Init();

            // 개별창 생성 시 컨트롤러 정보를 보내주어야 함.
            model.ControllerName = ctrl.Name;
        }

        /// <summary>
        /// Shared setup for both constructors. It fetches the model and the two HVAC styles from
        /// the resources, starts the stop-text blink timer, hides the fan and damper drawings, and
        /// shows two extra setup buttons for one protocol key. It must run after
        /// InitializeComponent, because the resources and named controls exist only from then on.
        /// </summary>
        void Init()
        {
            model = this.Resources["model"] as DV_HVACDDC470V150Model;
            // Both styles are resolved once here and later applied by SetHVACStateCall; a missing
            // resource leaves the field null.
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            // The timer is created on the UI thread, so a DispatcherTimer ticks on that dispatcher
            // and stopFlickerTimer_Tick can set control visibility directly. A 1 s interval gives
            // one visibility flip per second while a stop flag is true.
            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            // Started at once and again on each Loaded, because Unloaded stops it; a view that is
            // removed and later put back in the tree resumes blinking.
            stopFlickerTimer.Start();
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();


            // Exhaust and return fan drawings start hidden. Within this class these keys are only
            // ever set false, here and again in InitializeUI.
            UpdateAnimation(ani, "ShowEAFan", false);
            UpdateAnimation(ani, "ShowRAFan", false);

            // All four damper drawings start hidden through the same keyed calls.
            UpdateAnimation(ani, "ShowOADamper", false);
            UpdateAnimation(ani, "ShowRADamper", false);
            UpdateAnimation(ani, "ShowEADamper", false);
            UpdateAnimation(ani, "ShowSADamper", false);

            // Only a controller whose ProtocolKey is exactly HVDDC470V132001 gets the mix-damper
            // and dehumidification-step setup buttons. For any other key, or with no controller,
            // the buttons keep the visibility given in XAML.
            if ((controller != null) && (controller.ProtocolKey == "HVDDC470V132001"))
            {
                ShowControl(btnSetupMixDamper, true);
                ShowControl(btnSetupDehumiStep, true);
            }
        }


        /// <summary>
        /// Blink requests for the halon-stop and remote-stop texts. UpdateUI writes them from bits
        /// 0x02 and 0x01 of address 242, and stopFlickerTimer_Tick reads them.
        /// </summary>
        bool bHaronStop = false;
        bool bRemoteStop = false;
        /// <summary>
        /// Created in Init; its Tick handler is the only reader of the two flags above.
        /// </summary>
        DispatcherTimer stopFlickerTimer = null;
        /// <summary>
        /// Border styles for the running and stopped look, resolved from HVACStateON and
        /// HVACStateOFF in Init.
        /// </summary>
        Style hvacOnStyle = null;
        Style hvacOffStyle = null;


        /// <summary>
        /// Runs once a second on the UI dispatcher while this view is loaded: Init and Loaded
        /// start the timer and Unloaded stops it. While a stop flag is true, each tick flips
        /// the matching text between Visible and Hidden. Hidden keeps the layout slot, so the
        /// neighbouring text does not shift while it blinks. A false flag forces the text hidden on
        /// every tick.
        /// </summary>
        void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (bHaronStop)
            {
                if (txtHaronStop.Visibility == Visibility.Visible)
                    txtHaronStop.Visibility = Visibility.Hidden;
                else
                    txtHaronStop.Visibility = Visibility.Visible;
            }
            else
            {
                txtHaronStop.Visibility = Visibility.Hidden;
            }

            if (bRemoteStop)
            {
                if (txtRemoteStop.Visibility == Visibility.Visible)
                    txtRemoteStop.Visibility = Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = Visibility.Visible;
            }
            else
            {
                txtRemoteStop.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Decodes one controller frame into the detail view. The frame goes to the model first,
        /// then each display is filled from fixed addresses through the CalAddress helpers. Signed
        /// reads are used for values that may fall below zero, unsigned reads for the rest, and low
        /// or high byte reads for codes and bit masks. Most temperatures and humidities are stored
        /// in tenths, so a raw 235 shows as 23.5℃ and a raw -15 as -1.5℃.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame leaves every control and both stop flags as they were, so the
            // stop texts keep following the last decoded state.
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] tempByte = new byte[2];
            short tempShort;
            ushort tempUShort;
            string state;
            double tempDouble;
            byte targetByte;
            string subControlStr = string.Empty;
            string cooling = string.Empty;
            string heating = string.Empty;
            string humi = string.Empty;

            // Detail View의 Model Update
            model.Update(data);

            // AO 모델명 명칭 갱신
            targetByte = Util.CalAddress.mGetConverterAddrToLowByte(data, 325);
            // AO1's function code selects its label: 0 to 4 use localized resource keys and 5 to
            // 11 fixed abbreviations, so code 6 gives EA. Any other code falls through every
            // branch, and ao1Name keeps its earlier value.
            if (targetByte == 0) ao1Name = Res2Str("cooling"); 
            else if (targetByte == 1) ao1Name = Res2Str("heating");
            else if (targetByte == 2) ao1Name = Res2Str("humidify"); 
            else if (targetByte == 3) ao1Name = Res2Str("temper"); 
            else if (targetByte == 4) ao1Name = Res2Str("humi");
            else if (targetByte == 5) ao1Name = "OA"; 
            else if (targetByte == 6) ao1Name = "EA"; 
            else if (targetByte == 7) ao1Name = "RA";
            else if (targetByte == 8) ao1Name = "SA"; 
            else if (targetByte == 9) ao1Name = "MIX";
            else if (targetByte == 10) ao1Name = "S/FAN"; 
            else if (targetByte == 11) ao1Name = "R/FAN";

            // The same name goes to the setup label, the animation, the correction title and the
            // live title, so all four stay in step after each frame.
            UpdateTextBlock(txtSetupAO1Output, ao1Name);
            UpdateAnimation(ani, "AO1Name", ao1Name);
            UpdateTextBlock(txtSetupAO1CorrectionTitle, ao1Name);
            UpdateTextBlock(txtAO1Title, ao1Name);

            // AO2 uses the AO1 code table, read from address 326; the blocks differ only in the
            // address and the target controls.
            targetByte = Util.CalAddress.mGetConverterAddrToLowByte(data, 326);
            if (targetByte == 0) ao2Name = Res2Str("cooling"); 
            else if (targetByte == 1) ao2Name = Res2Str("heating");
            else if (targetByte == 2) ao2Name = Res2Str("humidify"); 
            else if (targetByte == 3) ao2Name = Res2Str("temper"); 
            else if (targetByte == 4) ao2Name = Res2Str("humi");
            else if (targetByte == 5) ao2Name = "OA"; 
            else if (targetByte == 6) ao2Name = "EA"; 
            else if (targetByte == 7) ao2Name = "RA";
            else if (targetByte == 8) ao2Name = "SA"; 
            else if (targetByte == 9) ao2Name = "MIX";
            else if (targetByte == 10) ao2Name = "S/FAN"; 
            else if (targetByte == 11) ao2Name = "R/FAN";

            UpdateAnimation(ani, "AO2Name", ao2Name);
            UpdateTextBlock(txtSetupAO2Output, ao2Name);
            UpdateTextBlock(txtSetupAO2CorrectionTitle, ao2Name);
            UpdateTextBlock(txtAO2Title, ao2Name);


            
            // AO3 is read from address 327 and feeds the AO3 controls the same way.
            targetByte = Util.CalAddress.mGetConverterAddrToLowByte(data, 327);
            if (targetByte == 0) ao3Name = Res2Str("cooling"); 
            else if (targetByte == 1) ao3Name = Res2Str("heating");
            else if (targetByte == 2) ao3Name = Res2Str("humidify"); 
            else if (targetByte == 3) ao3Name = Res2Str("temper"); 
            else if (targetByte == 4) ao3Name = Res2Str("humi");
            else if (targetByte == 5) ao3Name = "OA"; 
            else if (targetByte == 6) ao3Name = "EA"; 
            else if (targetByte == 7) ao3Name = "RA";
            else if (targetByte == 8) ao3Name = "SA"; 
            else if (targetByte == 9) ao3Name = "MIX";
            else if (targetByte == 10) ao3Name = "S/FAN"; 
            else if (targetByte == 11) ao3Name = "R/FAN";

            UpdateAnimation(ani, "AO3Name", ao3Name);
            UpdateTextBlock(txtSetupAO3Output, ao3Name);
            UpdateTextBlock(txtSetupAO3CorrectionTitle, ao3Name);
            UpdateTextBlock(txtAO3Title, ao3Name);

            // AO4 is read from address 328; codes 0 to 11 again select the label shown on the four
            // AO4 controls.
            targetByte = Util.CalAddress.mGetConverterAddrToLowByte(data, 328);
            if (targetByte == 0) ao4Name = Res2Str("cooling"); 
            else if (targetByte == 1) ao4Name = Res2Str("heating");
            else if (targetByte == 2) ao4Name = Res2Str("humidify"); 
            else if (targetByte == 3) ao4Name = Res2Str("temper"); 
            else if (targetByte == 4) ao4Name = Res2Str("humi");
            else if (targetByte == 5) ao4Name = "OA"; 
            else if (targetByte == 6) ao4Name = "EA"; 
            else if (targetByte == 7) ao4Name = "RA";
            else if (targetByte == 8) ao4Name = "SA"; 
            else if (targetByte == 9) ao4Name = "MIX";
            else if (targetByte == 10) ao4Name = "F/FAN"; 
            else if (targetByte == 11) ao4Name = "R/FAN";

            UpdateAnimation(ani, "AO4Name", ao4Name);
            UpdateTextBlock(txtSetupAO4Output, ao4Name);
            UpdateTextBlock(txtSetupAO4CorrectionTitle, ao4Name);
            UpdateTextBlock(txtAO4Title, ao4Name);

            // The control-sensor selection at address 373 decides which addresses feed the main
            // temperature and humidity. Code 0 uses 213 and 214, code 1 uses 220 and 221, and any
            // other value shows dashes. btnSetupSensor_Click offers exactly these two codes.
            int tempInt = Util.CalAddress.mGetConverterAddrToInt16(data, 373);
            switch (tempInt)
            {
                case 0:
                    UpdateTextBlock(txtSetupSensor, "STH-CR5N");
                    // Temperature is read signed so that negatives survive: a raw -50 shows as
                    // -5.0℃.
                    tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 213);                   
                    tempDouble = tempShort * 0.1;
                    state = string.Format("{0:F1}℃", tempDouble);
                    UpdateTextBlock(curTemper, state);

                    // Humidity is read unsigned in tenths: a raw 455 gives 45.5%.
                    tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 214);
                    tempDouble = tempUShort * 0.1;
                    state = string.Format("{0:F1}%", tempDouble);
                    UpdateTextBlock(curHumid, state);
                    break;
                case 1:
                    UpdateTextBlock(txtSetupSensor, "AI");
                    tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 220);
                    tempDouble = tempShort * 0.1;
                    state = string.Format("{0:F1}℃", tempDouble);
                    UpdateTextBlock(curTemper, state);

                    tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 221);
                    tempDouble = tempUShort * 0.1; 
                    state = string.Format("{0:F1}%", tempDouble);
                    UpdateTextBlock(curHumid, state);
                    break;
                default:
                    UpdateTextBlock(txtSetupSensor, "unknown");
                    UpdateTextBlock(curTemper, "-");
                    UpdateTextBlock(curHumid, "-");
                    break;
            }

            // Addresses 215 to 218 hold the four analog outputs as whole percentages, shown
            // without scaling, so a raw 73 becomes 73%. The same text goes to the animation under
            // the keys Cooling, Heating, Humidifying and Dehumidifying in that order, whatever
            // functions the AO codes above name.
            tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 215);
            state = string.Format("{0}%", tempUShort);
            UpdateTextBlock(txtAO1, state);
            UpdateAnimation(ani, "Cooling", state);

            tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
            state = string.Format("{0}%", tempUShort);
            UpdateTextBlock(txtAO2, state);
            UpdateAnimation(ani, "Heating", state);

            tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
            state = string.Format("{0}%", tempUShort);
            UpdateTextBlock(txtAO3, state);
            UpdateAnimation(ani, "Humidifying", state);

            tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
            state = string.Format("{0}%", tempUShort);
            UpdateTextBlock(txtAO4, state);
            UpdateAnimation(ani, "Dehumidifying", state);

            // AI4 is hidden first and shown again only if its enable code below is 1, so a frame
            // with that code cleared leaves it hidden.
            ShowControl(txtAI4Title, false);
            ShowControl(txtAI4, false);
            // The AI3 enable byte at address 351 counts as used only when it equals 1. In that
            // case address 222 is shown in tenths of a degree, so a raw 187 reads 18.7℃. Any other
            // value hides both the title and the value.
            tempInt = Util.CalAddress.mGetConverterAddrToLowByte(data, 351);
            if (tempInt == 1)
            {
                UpdateTextBlock(txtSetupAI3Input, Res2Str("used"));
                tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 222);                
                state = string.Format("{0:F1}℃", tempShort * 0.1);
                UpdateTextBlock(txtAI3, state);
                ShowControl(txtAI3Title, true);
                ShowControl(txtAI3, true);
            }
            else
            {
                UpdateTextBlock(txtSetupAI3Input, Res2Str("unused"));
                ShowControl(txtAI3Title, false);
                ShowControl(txtAI3, false);
            }           

            // AI4 mirrors AI3, with enable address 352 and value address 223, but is shown as a
            // percentage in tenths.
            tempInt = Util.CalAddress.mGetConverterAddrToLowByte(data, 352);
            if (tempInt == 1)
            {
                UpdateTextBlock(txtSetupAI4Input, Res2Str("used"));
                tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 223);                
                state = string.Format("{0:F1}%", tempShort * 0.1);
                UpdateTextBlock(txtAI4, state);
                ShowControl(txtAI4Title, true);
                ShowControl(txtAI4, true);
            }
            else
            {
                UpdateTextBlock(txtSetupAI4Input, Res2Str("unused"));
                ShowControl(txtAI4Title, false);
                ShowControl(txtAI4, false);
            }          
            
           
            // Addresses 226 to 229 are the current stage counts for dehumidifying, cooling,
            // heating and humidifying. Each is printed as the number followed by the localized
            // step word, so a raw 2 reads as 2 plus that word.
            tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 226);
            subControlStr = string.Format("{0}{1}", tempUShort, Res2Str("step"));
            UpdateTextBlock(txtDehumiStep, subControlStr);

            tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 227);
            cooling = string.Format("{0}{1}", tempUShort, Res2Str("step"));
            UpdateTextBlock(txtCoolingStep, cooling);

            tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 228);
            heating = string.Format("{0}{1}", tempUShort, Res2Str("step"));
            UpdateTextBlock(txtHeatingStep, heating);

            tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 229);
            humi = string.Format("{0}{1}", tempUShort, Res2Str("step"));
            UpdateTextBlock(txtHumiStep, humi);

            // Outdoor, exhaust and mixed readings at 230 to 235 are always read, but each shows as
            // a dash while its sensor enable code (353, 354 or 355) is 0. Any nonzero enable code
            // shows the value in tenths.
            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 230);
            if(Util.CalAddress.mGetConverterAddrToLowByte(data, 353) == 0)
                state = "-";
            else state = string.Format("{0:F1}℃", tempShort * 0.1);
            UpdateTextBlock(curOutdoorTemper, state);

            tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 231);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 353) == 0)
                state = "-";
            else state = string.Format("{0:F1}%", tempUShort * 0.1);
            UpdateTextBlock(curOutdoorHumi, state);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 232);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 354) == 0)
                state = "-";
            else state = string.Format("{0:F1}℃", tempShort * 0.1);
            UpdateTextBlock(curExhaustTemper, state);

            tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 233);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 354) == 0)
                state = "-";
            else state = string.Format("{0:F1}%", tempUShort * 0.1);
            UpdateTextBlock(curExhaustHumi, state);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 234);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 355) == 0)
                state = "-";
            else state = string.Format("{0:F1}℃", tempShort * 0.1);
            UpdateTextBlock(curMixedTemper, state);

            tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 235);
            if (Util.CalAddress.mGetConverterAddrToLowByte(data, 355) == 0)
                state = "-";
            else state = string.Format("{0:F1}%", tempUShort * 0.1);
            UpdateTextBlock(curMixedHumi, state);

            // The proportional outputs at 236 to 239 are plain whole percentages.
            tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 236);
            UpdateTextBlock(txtCoolingProportion, string.Format("{0}%", tempUShort));
            tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 237);
            UpdateTextBlock(txtHeatingProportion, string.Format("{0}%", tempUShort));
            tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 238);
            UpdateTextBlock(txtHumiProportion, string.Format("{0}%", tempUShort));
            tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 239);
            UpdateTextBlock(txtDehumiProportion, string.Format("{0}%", tempUShort));

            // The assignment inside each condition makes address 240 take priority: a nonzero
            // stop-delay countdown is shown and 241 is not read. Only when 240 is 0 is the
            // outage-recovery countdown at 241 tried, and with both at 0 the text is cleared. With
            // 240 = 0 and 241 = 12, the line shows the outage-recovery text, 12 and the seconds
            // word.
            if ((tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 240)) > 0)
                UpdateTextBlock(txtDelay, string.Format("{0} : {1}{2}", Res2Str("remain_time_stop_delay"), tempUShort, Res2Str("sec")));
            else if ((tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 241)) > 0)
                UpdateTextBlock(txtDelay, string.Format("{0} : {1}{2}", Res2Str("remain_time_outage_recovery"), tempUShort, Res2Str("sec")));
            else
                UpdateTextBlock(txtDelay, "");

            // Status bits at address 242 drive the two stop texts. While a bit is set, each frame
            // inverts its flag. When the bit clears, the flag is forced false and the next timer
            // tick hides the text.
            targetByte = Util.CalAddress.mGetConverterAddrToLowByte(data, 242);
            if ((targetByte & 0x01) > 0) // 원격정지
            {
                bRemoteStop = !bRemoteStop;
            }
            else
            {
                bRemoteStop = false;
            }

            if ((targetByte & 0x02) > 0) // 할론정지
            {
                bHaronStop = !bHaronStop;
            }
            else
            {
                bHaronStop = false;
            }

            targetByte = Util.CalAddress.mGetConverterAddrToLowByte(data, 244);

            targetByte = Util.CalAddress.mGetConverterAddrToLowByte(data, 245);
            // Warning LEDs come from the low byte of address 245: bits 0x01 and 0x02 for the
            // supply and return fans, and 0x10 to 0x80 for the four AI sensors. Each
            // SetLEDForWarning call gets the byte and one mask, so each LED follows a single bit.
            SetLEDForWarning(targetByte, 0x01, imgWarnSupplyFan);
            SetLEDForWarning(targetByte, 0x02, imgWarnReturnFan);
            SetLEDForWarning(targetByte, 0x10, imgWarnAI1Sensor);
            SetLEDForWarning(targetByte, 0x20, imgWarnAI2Sensor);
            SetLEDForWarning(targetByte, 0x40, imgWarnAI3Sensor);
            SetLEDForWarning(targetByte, 0x80, imgWarnAI4Sensor);

            // High byte of 245: temperature and humidity sensors, four compressors, the heater and
            // the humidifier, one bit each from 0x01 up to 0x80.
            targetByte = Util.CalAddress.mGetConverterAddrToHighByte(data, 245);
            SetLEDForWarning(targetByte, 0x01, imgWarnTemperSensor);
            SetLEDForWarning(targetByte, 0x02, imgWarnHumiSensor);
            SetLEDForWarning(targetByte, 0x04, imgWarnComp1);
            SetLEDForWarning(targetByte, 0x08, imgWarnComp2);
            SetLEDForWarning(targetByte, 0x10, imgWarnComp3);
            SetLEDForWarning(targetByte, 0x20, imgWarnComp4);
            SetLEDForWarning(targetByte, 0x40, imgWarnHeater);
            SetLEDForWarning(targetByte, 0x80, imgWarnHumidifier);

            // Low byte of 246: water leak, water-level bar connection, low water level, the low
            // and high temperature and humidity alarms, and water supply.
            targetByte = Util.CalAddress.mGetConverterAddrToLowByte(data, 246);
            SetLEDForWarning(targetByte, 0x01, imgWarnWaterLeak);
            SetLEDForWarning(targetByte, 0x02, imgWarnWaterLevelBarConnect);
            SetLEDForWarning(targetByte, 0x04, imgWarnLowWaterLevel);
            SetLEDForWarning(targetByte, 0x08, imgWarnLowTemper);
            SetLEDForWarning(targetByte, 0x10, imgWarnHighTemper);
            SetLEDForWarning(targetByte, 0x20, imgWarnLowHumi);
            SetLEDForWarning(targetByte, 0x40, imgWarnHighHumi);
            SetLEDForWarning(targetByte, 0x80, imgWarnWaterSupply);

            // High byte of 246: differential pressure on 0x01, and the outdoor, exhaust and mixed
            // sensor faults on 0x04 to 0x80.
            targetByte = Util.CalAddress.mGetConverterAddrToHighByte(data, 246);
            SetLEDForWarning(targetByte, 0x01, imgWarnDifferentailPressure);
            SetLEDForWarning(targetByte, 0x04, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(targetByte, 0x08, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(targetByte, 0x10, imgWarnExhaustTemperSensor);
            SetLEDForWarning(targetByte, 0x20, imgWarnExhaustHumiSensor);
            SetLEDForWarning(targetByte, 0x40, imgWarnMixedTemperSensor);
            SetLEDForWarning(targetByte, 0x80, imgWarnMixedHumiSensor);


            // The delay setups at 248 to 253 are whole seconds, with 0 meaning unused. The
            // matching setup buttons pass 0 and the unused label as their special value, so the
            // display and the dialog agree.
            tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 248);
            if (tempUShort == 0) state = Res2Str("unused"); else state = string.Format("{0}{1}", tempUShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupPowerReturn, state);

            tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 249);
            if (tempUShort == 0) state = Res2Str("unused"); else state = string.Format("{0}{1}", tempUShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupStopDelay, state);

            tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 250);
            if (tempUShort == 0) state = Res2Str("unused"); else state = string.Format("{0}{1}", tempUShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupCoolingDelay, state);

            tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 251);
            if (tempUShort == 0) state = Res2Str("unused"); else state = string.Format("{0}{1}", tempUShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingDelay, state);

            tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 252);
            if (tempUShort == 0) state = Res2Str("unused"); else state = string.Format("{0}{1}", tempUShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupHumidDelay, state);

            tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 253);
            if (tempUShort == 0) state = Res2Str("unused"); else state = string.Format("{0}{1}", tempUShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupPumpDown, state);

            // The temperature alarm limits at 254 and 255 are signed tenths with -201 as the
            // unused marker. A raw 350 shows 35.0℃, and -201 shows unused rather than -20.1℃. The
            // setup handlers use the same -201 marker.
            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 254);
            if (tempShort == -201) state = Res2Str("unused"); else state = string.Format("{0:F1}℃", tempShort * 0.1);
            UpdateTextBlock(txtSetupHighTempAlarm, state);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            if (tempShort == -201) state = Res2Str("unused"); else state = string.Format("{0:F1}℃", tempShort * 0.1);
            UpdateTextBlock(txtSetupLowTempAlarm, state);

            // The humidity alarm limits at 256 and 257 use -1 as the unused marker instead; a raw
            // 800 shows 80.0%.
            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            if (tempShort == -1) state = Res2Str("unused"); else state = string.Format("{0:F1}%", tempShort * 0.1);
            UpdateTextBlock(txtSetupHighHumidAlarm, state);

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 257);
            if (tempShort == -1) state = Res2Str("unused"); else state = string.Format("{0:F1}%", tempShort * 0.1);
            UpdateTextBlock(txtSetuplowHumidAlarm, state);

            // The dehumidification stop temperature at 258 reads 0 as unused and is otherwise
            // shown in signed tenths.
            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 258);
            if (tempShort == 0) UpdateTextBlock(txtSetupDeHumidStopTemp, Res2Str("unused"));else UpdateTextBlock(txtSetupDeHumidStopTemp, string.Format("{0:F1}℃", tempShort * 0.1));

            // The set temperature at 259 and the set humidity at 260 are both in tenths.
            // btnSetupTemper_Click and btnSetupHumid_Click target the same addresses with scale
            // 10.
            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 259);
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", tempShort * 0.1));

            tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 260);
            UpdateTextBlock(txtSetupHumid, string.Format("{0:F1}%", tempUShort * 0.1));

            // The four deviations at 261 to 264 come from the low byte only and are shown in
            // tenths, so a raw 15 shows 1.5. The setup range of 0.1 to 9.9 corresponds to raw
            // values 1 to 99, which fit in a byte.
            tempUShort = Util.CalAddress.mGetConverterAddrToLowByte(data, 261);
            UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0:F1}℃", tempUShort * 0.1));

            tempUShort = Util.CalAddress.mGetConverterAddrToLowByte(data, 262);
            UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0:F1}℃", tempUShort * 0.1));

            tempUShort = Util.CalAddress.mGetConverterAddrToLowByte(data, 263);
            UpdateTextBlock(txtSetupHumidifyDeviation, string.Format("{0:F1}%", tempUShort * 0.1));

            tempUShort = Util.CalAddress.mGetConverterAddrToLowByte(data, 264);
            UpdateTextBlock(txtSetupDehumidifyDeviation, string.Format("{0:F1}%", tempUShort * 0.1));

            // The cooling step code at 265 goes to the animation unchanged. The text maps 1 to 4
            // to step counts, 5 and 6 to the direct and inverse proportional modes, and anything
            // else to unknown. The list in btnSetupCoolingStep_Click uses the same codes.
            targetByte = Util.CalAddress.mGetConverterAddrToLowByte(data, 265);
            UpdateAnimation(ani, "CoolingStep", targetByte.ToString());
            if (targetByte == 0) state = Res2Str("unused");
            else if (targetByte > 0 && targetByte < 5) state = string.Format("{0}{1}", targetByte, Res2Str("step"));
            else if (targetByte == 5) state = Res2Str("direct_prop");
            else if (targetByte == 6) state = Res2Str("inverse_prop");
            else state = "unknown";
            UpdateTextBlock(txtSetupCoolingStep, state);

            // The dehumidification method at 266 is kept in its own variable because the
            // dehumidification step at 376, further down, is decoded differently for cooling (1)
            // and heating (2).
            byte tempValue = Util.CalAddress.mGetConverterAddrToLowByte(data, 266);
            if (tempValue == 0) state = Res2Str("unused");
            else if (tempValue == 1) state = Res2Str("cooling");
            else if (tempValue == 2) state = Res2Str("heating");
            else state = "unknown";
            UpdateTextBlock(txtSetupDehumidAlternation, state);

            // The heating step code at 267 follows the cooling scheme shifted by one: 1 to 5 are
            // steps, 6 is direct and 7 inverse proportional.
            targetByte = Util.CalAddress.mGetConverterAddrToLowByte(data, 267);
            UpdateAnimation(ani, "HeatingStep", targetByte.ToString());
            if (targetByte == 0) state = Res2Str("unused");
            else if (targetByte > 0 && targetByte < 6) state = string.Format("{0}{1}", targetByte, Res2Str("step"));
            else if (targetByte == 6) state = Res2Str("direct_prop");
            else if (targetByte == 7) state = Res2Str("inverse_prop");
            else state = "unknown";
            UpdateTextBlock(txtSetupHeatingStep, state);

            // The humidifier step code at 268 also switches the humidifier drawings. Code 0 hides
            // Humidifier2, codes 1 and 2 turn on Humidifier1 or Humidifier2 by building the key
            // from the number, and codes 3 and 4 turn on Humidifier1. A drawing not named in the
            // chosen branch keeps its previous state, so with code 2 Humidifier1 is left as it
            // was.
            targetByte = Util.CalAddress.mGetConverterAddrToLowByte(data, 268);
            UpdateAnimation(ani, "HumiStep", targetByte.ToString());
            if (targetByte == 0)
            {
                state = Res2Str("unused");
                UpdateAnimation(ani, "Humidifier2", false);
            }
            else if (targetByte > 0 && targetByte < 3)
            {
                state = string.Format("{0}{1}", targetByte, Res2Str("step"));
                UpdateAnimation(ani, "Humidifier" + targetByte.ToString(), true);
            }
            else if (targetByte == 3)
            {
                state = Res2Str("direct_prop");
                UpdateAnimation(ani, "Humidifier1", true);
            }
            else if (targetByte == 4)
            {
                state = Res2Str("inverse_prop");
                UpdateAnimation(ani, "Humidifier1", true);
            }
            else state = "unknown";
            UpdateTextBlock(txtSetupHumidStep, state);


            // Humidity control during cooling, at 269: 0 is shown as unused and 1 as used.
            targetByte = Util.CalAddress.mGetConverterAddrToLowByte(data, 269);
            if (targetByte == 0) state = Res2Str("unused"); else if (targetByte == 1) state = Res2Str("used");
            UpdateTextBlock(txtSetupCoolingHumid, state);

            // The alarm delays at 294 to 296, 300 to 303, 306 and 307 are single bytes of seconds,
            // with 0 meaning unused. Each pairs with a setup handler that reads recent_data at the
            // same address minus 200.
            targetByte = Util.CalAddress.mGetConverterAddrToLowByte(data, 294);
            if (targetByte == 0) state = Res2Str("unused"); else state = string.Format("{0}{1}", targetByte, Res2Str("sec"));
            UpdateTextBlock(txtSetupSFAlarm, state);
            
            targetByte = Util.CalAddress.mGetConverterAddrToLowByte(data, 295);
            if (targetByte == 0) state = Res2Str("unused"); else state = string.Format("{0}{1}", targetByte, Res2Str("sec"));
            UpdateTextBlock(txtSetupRFAlarm, state);

            targetByte = Util.CalAddress.mGetConverterAddrToLowByte(data, 296);
            if (targetByte == 0) state = Res2Str("unused"); else state = string.Format("{0}{1}", targetByte, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompAlarm, state);

            targetByte = Util.CalAddress.mGetConverterAddrToLowByte(data, 300);
            if (targetByte == 0) state = Res2Str("unused"); else state = string.Format("{0}{1}", targetByte, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingAlarm, state);
            
            targetByte = Util.CalAddress.mGetConverterAddrToLowByte(data, 301);
            if (targetByte == 0) state = Res2Str("unused"); else state = string.Format("{0}{1}", targetByte, Res2Str("sec"));
            UpdateTextBlock(txtSetupHumidAlarm, state);

            targetByte = Util.CalAddress.mGetConverterAddrToLowByte(data, 302);
            if (targetByte == 0) state = Res2Str("unused"); else state = string.Format("{0}{1}", targetByte, Res2Str("sec"));
            UpdateTextBlock(txtSetupLeakAlarm, state);

            targetByte = Util.CalAddress.mGetConverterAddrToLowByte(data, 303);
            if (targetByte == 0) state = Res2Str("unused"); else state = string.Format("{0}{1}", targetByte, Res2Str("sec"));
            UpdateTextBlock(txtSetupDPAlarm, state);

            targetByte = Util.CalAddress.mGetConverterAddrToLowByte(data, 306);
            if (targetByte == 0) state = Res2Str("unused"); else state = string.Format("{0}{1}", targetByte, Res2Str("sec"));
            UpdateTextBlock(txtSetupHalonAlarm, state);
            
            targetByte = Util.CalAddress.mGetConverterAddrToLowByte(data, 307);
            if (targetByte == 0) state = Res2Str("unused"); else state = string.Format("{0}{1}", targetByte, Res2Str("sec"));
            UpdateTextBlock(txtSetupRemoteAlarm, state);


            // Main sensor calibration at 312 and 313 is in signed tenths so offsets can be
            // negative: a raw -12 shows -1.2℃.
            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 312);
            UpdateTextBlock(txtSetupTempCorrection, string.Format("{0:F1}℃", tempShort * 0.1));

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 313);
            UpdateTextBlock(txtSetupHumidCorrection, string.Format("{0:F1}%", tempShort * 0.1));

            // Accumulated running hours at 314 to 324 cover four compressors, five heater stages
            // and two humidifiers, each a plain unsigned count followed by the hours word.
            tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 314);
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", tempUShort, Res2Str("hours")));

            tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 315);
            UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", tempUShort, Res2Str("hours")));

            tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 316);
            UpdateTextBlock(txtComp3AccumTime, string.Format("{0}{1}", tempUShort, Res2Str("hours")));

            tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 317);
            UpdateTextBlock(txtComp4AccumTime, string.Format("{0}{1}", tempUShort, Res2Str("hours")));

            tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 318);
            UpdateTextBlock(txtHeating1AccumTime, string.Format("{0}{1}", tempUShort, Res2Str("hours")));

            tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 319);
            UpdateTextBlock(txtHeating2AccumTime, string.Format("{0}{1}", tempUShort, Res2Str("hours")));

            tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 320);
            UpdateTextBlock(txtHeating3AccumTime, string.Format("{0}{1}", tempUShort, Res2Str("hours")));

            tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 321);
            UpdateTextBlock(txtHeating4AccumTime, string.Format("{0}{1}", tempUShort, Res2Str("hours")));
            
            tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 322);
            UpdateTextBlock(txtHeating5AccumTime, string.Format("{0}{1}", tempUShort, Res2Str("hours")));
            
            tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 323);
            UpdateTextBlock(txtHumi1AccumTime, string.Format("{0}{1}", tempUShort, Res2Str("hours")));

            tempUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, 324);
            UpdateTextBlock(txtHumi2AccumTime, string.Format("{0}{1}", tempUShort, Res2Str("hours")));
            
            // Output status bits at 207 drive the supply fan and the first three cooling stages:
            // 0x01 SAFan, 0x08 Cooling1, 0x20 Cooling2 and 0x80 Cooling3. Each key is set
            // explicitly true or false on every frame.
            targetByte = Util.CalAddress.mGetConverterAddrToLowByte(data, 207);
            if ((targetByte & 0x01) > 0)
                UpdateAnimation(ani, "SAFan", true);
            else
                UpdateAnimation(ani, "SAFan", false);

            if ((targetByte & 0x08) > 0)
                UpdateAnimation(ani, "Cooling1", true);
            else
                UpdateAnimation(ani, "Cooling1", false);

            if ((targetByte & 0x20) > 0)
                UpdateAnimation(ani, "Cooling2", true);
            else
                UpdateAnimation(ani, "Cooling2", false);

            if ((targetByte & 0x80) > 0)
                UpdateAnimation(ani, "Cooling3", true);
            else
                UpdateAnimation(ani, "Cooling3", false);

            // Address 208 continues the map: 0x02 is Cooling4, 0x04 to 0x40 are Heating1 to
            // Heating5, and 0x80 is Steam1.
            targetByte = Util.CalAddress.mGetConverterAddrToLowByte(data, 208);
            if ((targetByte & 0x02) > 0)
                UpdateAnimation(ani, "Cooling4", true);
            else
                UpdateAnimation(ani, "Cooling4", false);

            if ((targetByte & 0x04) > 0)
                UpdateAnimation(ani, "Heating1", true);
            else
                UpdateAnimation(ani, "Heating1", false);

            if ((targetByte & 0x08) > 0)
                UpdateAnimation(ani, "Heating2", true);
            else
                UpdateAnimation(ani, "Heating2", false);

            if ((targetByte & 0x10) > 0)
                UpdateAnimation(ani, "Heating3", true);
            else
                UpdateAnimation(ani, "Heating3", false);

            if ((targetByte & 0x20) > 0)
                UpdateAnimation(ani, "Heating4", true);
            else
                UpdateAnimation(ani, "Heating4", false);

            if ((targetByte & 0x40) > 0)
                UpdateAnimation(ani, "Heating5", true);
            else
                UpdateAnimation(ani, "Heating5", false);

            if ((targetByte & 0x80) > 0)
                UpdateAnimation(ani, "Steam1", true);
            else
                UpdateAnimation(ani, "Steam1", false);

            // Bit 0x01 of address 209 drives the second steam drawing.
            targetByte = Util.CalAddress.mGetConverterAddrToLowByte(data, 209);
            if ((targetByte & 0x01) > 0)
                UpdateAnimation(ani, "Steam2", true);
            else
                UpdateAnimation(ani, "Steam2", false);


            // v1.3.0
            // 출성력 세팅 값 변경 (강제 설정시 상태 값만 변경되도록 수정)
            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 329);
            // The AO corrections at 329 to 332 are signed whole percentages with no scaling, which
            // fits the scale 1 and the -20 to 20 range in the AO correction handlers.
            UpdateTextBlock(txtSetupAO1Correction, string.Format("{0}%", tempShort));
            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 330);
            UpdateTextBlock(txtSetupAO2Correction, string.Format("{0}%", tempShort));
            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 331);
            UpdateTextBlock(txtSetupAO3Correction, string.Format("{0}%", tempShort));
            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 332);
            UpdateTextBlock(txtSetupAO4Correction, string.Format("{0}%", tempShort));

            // The control limits at 333 to 336 are signed tenths. Their setup handlers use ranges
            // of -50 to 100 ℃ and 0 to 100 %.
            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 333);
            UpdateTextBlock(txtSetupTempLowerLimit, string.Format("{0:F1}℃", tempShort * 0.1));

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 334);
            UpdateTextBlock(txtSetupTempUpperLimit, string.Format("{0:F1}℃", tempShort * 0.1));

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 335);
            UpdateTextBlock(txtSetupHumidLowerLimit, string.Format("{0:F1}%", tempShort * 0.1));

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 336);
            UpdateTextBlock(txtSetupHumidUpperLimit, string.Format("{0:F1}%", tempShort * 0.1));

            // Alternation modes at 339 to 341: 0 is sequential switching, and every other value is
            // shown as integral shift.
            targetByte = Util.CalAddress.mGetConverterAddrToLowByte(data, 339);
            if (targetByte == 0) state = Res2Str("sequencial_switching");
            else state = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupCoolingAlternation, state);

            targetByte = Util.CalAddress.mGetConverterAddrToLowByte(data, 340);
            if (targetByte == 0) state = Res2Str("sequencial_switching");
            else state = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHeatingAlternation, state);

            targetByte = Util.CalAddress.mGetConverterAddrToLowByte(data, 341);
            if (targetByte == 0) state = Res2Str("sequencial_switching");
            else state = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHumidAlternation, state);

            // Damper positions at 345 to 348 are shown straight from the low byte as percentages.
            UpdateTextBlock(txtSetupOADamper, string.Format("{0}%",
                Util.CalAddress.mGetConverterAddrToLowByte(data, 345)));
            UpdateTextBlock(txtSetupRADamper, string.Format("{0}%",
                Util.CalAddress.mGetConverterAddrToLowByte(data, 346)));
            UpdateTextBlock(txtSetupEADamper, string.Format("{0}%",
               Util.CalAddress.mGetConverterAddrToLowByte(data, 347)));
            UpdateTextBlock(txtSetupSADamper, string.Format("{0}%",
               Util.CalAddress.mGetConverterAddrToLowByte(data, 348)));

            // 파라메타 변경 탭에서 외기/배기/혼합 센서 사용여부 변경시 Detail View에서 바로 확인 할 수 있도록 수정
            targetByte = Util.CalAddress.mGetConverterAddrToLowByte(data, 353);
            // The sensor enable codes at 353 to 355 also set grid-row heights: 0 collapses the row
            // and 1 restores it. A sensor turned on or off in the parameter tab therefore shows
            // here with the next frame. These are the same codes that gate the dashes for 230 to
            // 235 above.
            if (targetByte == 0) 
            {
                state = Res2Str("unused");
                ShowGridRow(rdefOA, false);
            }
            else if (targetByte == 1)
            {
                state = Res2Str("used");
                ShowGridRow(rdefOA, true);
            }
            UpdateTextBlock(txtSetupOutdoorSensor, state);

            // The exhaust sensor enable code drives the exhaust row the same way.
            targetByte = Util.CalAddress.mGetConverterAddrToLowByte(data, 354);
            if (targetByte == 0)
            {
                state = Res2Str("unused");
                ShowGridRow(rdefEA, false);
            }
            else if (targetByte == 1)
            {
                state = Res2Str("used");
                ShowGridRow(rdefEA, true);
            }
            UpdateTextBlock(txtSetupExhaustSensor, state);

            // The mixed sensor enable code drives the mixed-air row the same way.
            targetByte = Util.CalAddress.mGetConverterAddrToLowByte(data, 355);
            if (targetByte == 0)
            {
                state = Res2Str("unused");
                ShowGridRow(rdefMA, false);
            }
            else if (targetByte == 1)
            {
                state = Res2Str("used");
                ShowGridRow(rdefMA, true);
            }
            UpdateTextBlock(txtSetupMixSensor, state);

            // The outdoor, exhaust and mixed calibrations at 356 to 361 are signed tenths.
            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 356);
            UpdateTextBlock(txtSetupOutdoorTempCorrection, string.Format("{0:F1}℃", tempShort * 0.1));

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 357);
            UpdateTextBlock(txtSetupOutdoorHumidCorrection, string.Format("{0:F1}%", tempShort * 0.1));

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 358);
            UpdateTextBlock(txtSetupExhaustTempCorrection, string.Format("{0:F1}℃", tempShort * 0.1));

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 359);
            UpdateTextBlock(txtSetupExhaustHumidCorrection, string.Format("{0:F1}%", tempShort * 0.1));

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 360);
            UpdateTextBlock(txtSetupMixTempCorrection, string.Format("{0:F1}℃", tempShort * 0.1));

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 361);
            UpdateTextBlock(txtSetupMixHumidCorrection, string.Format("{0:F1}%", tempShort * 0.1));

            // The monitoring limits at 365 to 368 are signed tenths.
            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 365);
            UpdateTextBlock(txtSetupWatchTempLowerLimit, string.Format("{0:F1}℃", tempShort * 0.1));

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 366);
            UpdateTextBlock(txtSetupWatchTempUpperLimit, string.Format("{0:F1}℃", tempShort * 0.1));

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 367);
            UpdateTextBlock(txtSetupWatchHumidLowerLimit, string.Format("{0:F1}%", tempShort * 0.1));

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 368);
            UpdateTextBlock(txtSetupWatchHumidUpperLimit, string.Format("{0:F1}%", tempShort * 0.1));

            // The monitoring calibrations at 371 and 372 are signed tenths, matching the -20 to 20
            // range of their setup handlers.
            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 371);
            UpdateTextBlock(txtSetupWatchTemperCal, string.Format("{0:F1}℃", tempShort * 0.1));

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(data, 372);
            UpdateTextBlock(txtSetupWatcHumiCal, string.Format("{0:F1}%", tempShort * 0.1));


            // The supply fan proportion at 374 is a whole percentage from the low byte.
            targetByte = Util.CalAddress.mGetConverterAddrToLowByte(data, 374);
            UpdateTextBlock(txtSetupSFProportion, string.Format("{0}%", targetByte));

            // The damper delay at 375 reads 0 as unused and is otherwise shown in seconds.
            targetByte = Util.CalAddress.mGetConverterAddrToLowByte(data, 375);
            if (targetByte == 0) state = Res2Str("unused"); else state = string.Format("{0}{1}", targetByte, Res2Str("sec"));
            UpdateTextBlock(txtSetupDamperDelay, state);

            // The dehumidification step at 376 is decoded through the method read from 266. With
            // method cooling it uses the cooling-step codes, with heating it uses the heating-step
            // codes, and with any other method it shows unused whatever the step byte holds. For
            // example, method 2 with step 6 shows the direct proportional text.
            targetByte = Util.CalAddress.mGetConverterAddrToLowByte(data, 376);
            if (tempValue == 1)//쿨링
            {
                if (targetByte == 0) state = Res2Str("unused");
                else if (targetByte >= 1 && targetByte <= 4) state = string.Format("{0}{1}", targetByte, Res2Str("step"));
                else if (targetByte == 5) state = Res2Str("direct_prop");
                else if (targetByte == 6) state = Res2Str("inverse_prop");
                else state = "unknown";
            }
            else if (tempValue == 2) // 히팅
            {
                if (targetByte == 0) state = Res2Str("unused");
                else if (targetByte >= 1 && targetByte <= 5) state = string.Format("{0}{1}", targetByte, Res2Str("step"));
                else if (targetByte == 6) state = Res2Str("direct_prop");
                else if (targetByte == 7) state = Res2Str("inverse_prop");
                else state = "unknown";
            }
            else state = Res2Str("unused");
            UpdateTextBlock(txtSetupDehumiStep, state);

            // The mix damper at 377 and the return fan proportion at 378 are whole percentages.
            targetByte = Util.CalAddress.mGetConverterAddrToLowByte(data, 377);
            UpdateTextBlock(txtSetupMixDamper, string.Format("{0}%", targetByte));

            targetByte = Util.CalAddress.mGetConverterAddrToLowByte(data, 378);
            UpdateTextBlock(txtSetupRFProportion, string.Format("{0}%", targetByte));

           
        }

        /// <summary>
        /// Shows or collapses a grid row. When called from a thread other than the row's
        /// dispatcher, the change is queued with BeginInvoke and takes effect later, so callers
        /// must not expect the height to have changed on return.
        /// </summary>
        private void ShowGridRow(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess()) ShowGridRowCall(rdef, bShow);
            else rdef.Dispatcher.BeginInvoke(new ShowGridRowDelegate(ShowGridRowCall), rdef, bShow);

        }

        private delegate void ShowGridRowDelegate(RowDefinition rdef, bool b);
        /// <summary>
        /// Visible rows get a fixed height of 45 and hidden ones 0, replacing any height the XAML
        /// gave the row.
        /// </summary>
        private void ShowGridRowCall(RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }


        /// <summary>
        /// Switches a border between the running and stopped styles. The call is always queued with
        /// BeginInvoke, even from the UI thread, so the style changes after the current dispatcher
        /// work finishes.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }
        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);

        /// <summary>
        /// A true state picks hvacOnStyle and false picks hvacOffStyle, both resolved in Init.
        /// </summary>
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState) bd.Style = hvacOnStyle; else bd.Style = hvacOffStyle;
        }

        /// <summary>
        /// Setup handlers pass a localized title, the current display text, the unit, the register
        /// address, a scale, a range text and numeric limits. UpdateUI shows address 259 in tenths,
        /// and the scale passed here is 10.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃",
                (ushort)259, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%",
                (ushort)260, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        /// <summary>
        /// The deviation handlers share the 0.1 to 9.9 limits at scale 10, the byte-sized range
        /// that UpdateUI decodes at 261 to 264.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃",
                (ushort)261, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃",
                (ushort)262, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%",
                (ushort)263, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%",
                (ushort)264, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        /// <summary>
        /// The damper handlers take the current value from controller.recent_data at the address
        /// minus 200 (345 and 145 here) rather than from the display text, and use scale 1 with 0
        /// to 100 %.
        /// </summary>
        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("oa_damper"), string.Format("{0}%", controller.recent_data[145]),
                "%", (ushort)345, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("ea_damper"), string.Format("{0}%", controller.recent_data[147]),
                "%", (ushort)347, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("ra_damper"), string.Format("{0}%",controller.recent_data[146]),
                "%", (ushort)346, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("sa_damper"), string.Format("{0}%",controller.recent_data[148]),
                "%", (ushort)348, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// SetupControllerValue_SingleMatchedValue also takes a special value and its label: here 0
        /// with the unused text, plus whether recent_data[48] currently equals it. This mirrors
        /// UpdateUI, which shows 0 at address 248 as unused, while normal entries are limited to 1
        /// to 250 seconds.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"),
                (ushort)248, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[48] == 0));
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"),
                (ushort)249, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[49] == 0));
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"),
                (ushort)250, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[50] == 0));
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"),
                (ushort)251, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[51] == 0));
        }

        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), txtSetupHumidDelay.Text, Res2Str("sec"),
                (ushort)252, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[52] == 0));
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"),
                (ushort)253, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[53] == 0));
        }

        /// <summary>
        /// The dehumidification stop temperature uses scale 10 and 0.1 to 30 ℃ with 0 as the unused
        /// value, the same way UpdateUI decodes address 258.
        /// </summary>
        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("dehumi_stop_temper"), txtSetupDeHumidStopTemp.Text, "℃",
                (ushort)258, 10, Range2Str("0.1~30.0", "℃"), 0.1, 30, true,
                0, Res2Str("unused"), (controller.recent_data[58] == 0));
        }

        /// <summary>
        /// List setups build code-to-label pairs and pass the current code, here recent_data[65]
        /// with register 265. The codes match the cooling-step decode in UpdateUI: 0 unused, 1 to 4
        /// steps, 5 direct and 6 inverse proportional.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));
            items.Add(5, Res2Str("direct_prop"));
            items.Add(6, Res2Str("inverse_prop"));
            
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[65],
                (ushort)265, true, items);
        }

        /// <summary>
        /// The heating step list has one more step, so the proportional modes move to 6 and 7, as
        /// UpdateUI decodes address 267.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));
            items.Add(5, Res2Str("step5"));
            items.Add(6, Res2Str("direct_prop"));
            items.Add(7, Res2Str("inverse_prop"));

            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[67],
                (ushort)267, true, items);
        }

        /// <summary>
        /// Humidifier step list: 0 unused, 1 and 2 steps, 3 direct and 4 inverse proportional,
        /// matching the decode of address 268.
        /// </summary>
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("direct_prop"));
            items.Add(4, Res2Str("inverse_prop"));

            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[68],
                (ushort)268, true, items);
        }

        /// <summary>
        /// The three alternation lists offer only codes 0 and 1, while UpdateUI shows any nonzero
        /// value at 339 to 341 as integral shift.
        /// </summary>
        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[139],
                (ushort)339, true, items);
        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[140],
                (ushort)340, true, items);
        }

        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("humidify_shift"), controller.recent_data[141],
                (ushort)341, true, items);
        }

        /// <summary>
        /// Dehumidification method at 266: 0 unused, 1 cooling, 2 heating. This code also decides
        /// which list btnSetupDehumidStep_Click builds and how UpdateUI reads address 376.
        /// </summary>
        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cooling"));
            items.Add(2, Res2Str("heating"));

            SetupControllerListValue(Res2Str("dehumi_type"), controller.recent_data[66],
                (ushort)266, true, items);
        }

        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("set_humi_in_cooling"), controller.recent_data[69],
                (ushort)269, true, items);
        }

        /// <summary>
        /// DO18 selection at address 337 with two codes; UpdateUI does not decode 337 for display.
        /// </summary>
        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("wl"));
            items.Add(1, Res2Str("dehumi"));

            SetupControllerListValue("DO18", controller.recent_data[137],
                (ushort)337, true, items);
        }

        /// <summary>
        /// The alarm delay handlers all use 1 to 250 seconds with 0 as unused, each reading
        /// recent_data at the address minus 200, for example 294 and 94.
        /// </summary>
        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("sf_alarm_time"), txtSetupSFAlarm.Text, Res2Str("sec"),
                (ushort)294, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[94] == 0));
        }

        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("rf_alarm_time"), txtSetupRFAlarm.Text, Res2Str("sec"),
                (ushort)295, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[95] == 0));
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_comp"), txtSetupCompAlarm.Text, Res2Str("sec"),
                (ushort)296, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[96] == 0));
        }

        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupHeatingAlarm.Text, Res2Str("sec"),
                (ushort)300, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[100] == 0));
        }

        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_alarm_time"), txtSetupHumidAlarm.Text, Res2Str("sec"),
                (ushort)301, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[101] == 0));
        }

        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), txtSetupLeakAlarm.Text, Res2Str("sec"),
                (ushort)302, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[102] == 0));
        }

        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm_time"), txtSetupDPAlarm.Text, Res2Str("sec"),
                (ushort)303, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[103] == 0));
        }

        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"), txtSetupHalonAlarm.Text, Res2Str("sec"),
                (ushort)306, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[106] == 0));
        }

        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupRemoteAlarm.Text, Res2Str("sec"),
                (ushort)307, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[107] == 0));
        }

        /// <summary>
        /// The temperature alarm limits use -201 as the unused value and -20 to 90 ℃ at scale 10,
        /// the same marker UpdateUI tests at 254 and 255.
        /// </summary>
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTempAlarm.Text, "℃",
                (ushort)255, 10, Range2Str("-20.0~90.0", "℃"), -20, 90, true,
                -201, Res2Str("unused"), (controller.recent_data[55] == -201));
        }

        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTempAlarm.Text, "℃",
                (ushort)254, 10, Range2Str("-20.0~90.0", "℃"), -20, 90, true,
                -201, Res2Str("unused"), (controller.recent_data[54] == -201));
        }

        /// <summary>
        /// The humidity alarm limits use -1 as the unused value, matching UpdateUI at 256 and 257.
        /// </summary>
        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtSetuplowHumidAlarm.Text, "%",
                (ushort)257, 10, Range2Str("0.0~100.0", "%"), 0, 100, true,
               -1, Res2Str("unused"), (controller.recent_data[57] == -1));
        }

        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtSetupHighHumidAlarm.Text, "%",
                (ushort)256, 10, Range2Str("0.0~100.0", "%"), 0, 100, true,
                -1, Res2Str("unused"), (controller.recent_data[56] == -1));
        }

        /// <summary>
        /// The limit and calibration handlers call ParameterSetupControllerValue instead of
        /// SetupControllerValue, with the same argument layout.
        /// </summary>
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("control_temper_max"), txtSetupTempUpperLimit.Text, "℃",
                (ushort)334, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("control_temper_min"), txtSetupTempLowerLimit.Text, "℃",
                (ushort)333, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("control_humi_max"), txtSetupHumidUpperLimit.Text, "%",
                (ushort)336, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("control_humi_min"), txtSetupHumidLowerLimit.Text, "%",
                (ushort)335, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        /// <summary>
        /// The sensor enable lists at 353 to 355 offer unused and used; a change collapses or
        /// restores the matching grid row once the next frame arrives.
        /// </summary>
        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("oa_sensor"), controller.recent_data[153],
                (ushort)353, true, items);
        }

        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("ea_sensor"), controller.recent_data[154],
                (ushort)354, true, items);
        }

        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("mix_sensor"), controller.recent_data[155],
                (ushort)355, true, items);
        }

        /// <summary>
        /// The AI3 and AI4 enable lists at 351 and 352 offer two codes; UpdateUI shows the inputs
        /// only for code 1.
        /// </summary>
        private void btnSetupAI3Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("monitoring_temper"), controller.recent_data[151],
                (ushort)351, true, items);
        }

        private void btnSetupAI4Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("monitoring_humi"), controller.recent_data[152],
                (ushort)352, true, items);
        }

        /// <summary>
        /// The AO function lists offer the twelve codes 0 to 11 that UpdateUI turns into the AO
        /// names and titles.
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            items.Add(9, "Mix");
            items.Add(10, "S/FAN");
            items.Add(11, "R/FAN");

            SetupControllerListValue("AO1", controller.recent_data[125],
                (ushort)325, true, items);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            items.Add(9, "Mix");
            items.Add(10, "S/FAN");
            items.Add(11, "R/FAN");

            SetupControllerListValue("AO2", controller.recent_data[126],
                (ushort)326, true, items);
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            items.Add(9, "Mix");
            items.Add(10, "S/FAN");
            items.Add(11, "R/FAN");

            SetupControllerListValue("AO3", controller.recent_data[127],
                (ushort)327, true, items);
        }

        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            items.Add(9, "Mix");
            items.Add(10, "S/FAN");
            items.Add(11, "R/FAN");

            SetupControllerListValue("AO4", controller.recent_data[128],
                (ushort)328, true, items);
        }

        /// <summary>
        /// The dialog title joins the decoded AO name with the calibration word, so it depends on a
        /// frame having arrived. Before that, ao1Name is null and string.Format renders it as
        /// empty.
        /// </summary>
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(string.Format("{0} {1}", ao1Name, Res2Str("calibration")),
                txtSetupAO1Correction.Text, "%", (ushort)329, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(string.Format("{0} {1}", ao2Name, Res2Str("calibration")),
                txtSetupAO2Correction.Text, "%", (ushort)330, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(string.Format("{0} {1}", ao3Name, Res2Str("calibration")),
                txtSetupAO3Correction.Text, "%", (ushort)331, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(string.Format("{0} {1}", ao4Name, Res2Str("calibration")),
                txtSetupAO4Correction.Text, "%", (ushort)332, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        /// <summary>
        /// The calibration handlers use -20 to 20 at scale 10 on the addresses UpdateUI shows in
        /// tenths: 312, 313 and 356 to 361.
        /// </summary>
        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTempCorrection.Text, "℃",
                (ushort)312, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%",
                (ushort)313, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oa_temper_cal"), txtSetupOutdoorTempCorrection.Text, "℃",
                (ushort)356, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oa_humi_cal"), txtSetupOutdoorHumidCorrection.Text, "%",
                (ushort)357, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ea_temper_cal"), txtSetupExhaustTempCorrection.Text, "℃",
                (ushort)358, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ea_humi_cal"), txtSetupExhaustHumidCorrection.Text, "%",
                (ushort)359, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mix_temp_cal"), txtSetupMixTempCorrection.Text, "℃",
                (ushort)360, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mix_humi_cal"), txtSetupMixHumidCorrection.Text, "%",
                (ushort)361, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        /// <summary>
        /// The monitoring calibrations at 372 and 371 follow the same -20 to 20 scheme.
        /// </summary>
        private void btnSetupWatchHumiCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_humi_cal"), txtSetupWatcHumiCal.Text, "%",
                (ushort)372, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupWatchTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_temper_cal"), txtSetupWatchTemperCal.Text, "℃",
               (ushort)371, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        /// <summary>
        /// The control sensor list has codes 0 and 1, the two cases UpdateUI decodes at 373.
        /// </summary>
        private void btnSetupSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "STH-CR5N");
            items.Add(1, "AI");

            SetupControllerListValue(Res2Str("control_sensor"), controller.recent_data[173],
                (ushort)373, true, items);
        }

        /// <summary>
        /// The fan proportion handlers use an overload that takes the clicked button instead of a
        /// title and current text, with 0 to 100 % at scale 1.
        /// </summary>
        private void btnSetupSFProportion_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%",(ushort)374, 1,
               Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupRFProportion_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%",(ushort)378, 1,
               Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// The damper delay at 375 follows the alarm-delay pattern, with 0 as unused.
        /// </summary>
        private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("damper_delay"), txtSetupDamperDelay.Text, Res2Str("sec"),
                (ushort)375, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true,
                0, Res2Str("unused"), (controller.recent_data[175] == 0));
        }

        /// <summary>
        /// The monitoring limits at 365 to 368 use -50 to 100 ℃ and 0 to 100 %, at scale 10.
        /// </summary>
        private void btnSetupWatchTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_temper_upper_limit"), txtSetupWatchTempUpperLimit.Text, "℃",
                (ushort)366, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupWatchTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_temper_lower_limit"), txtSetupWatchTempLowerLimit.Text, "℃",
                (ushort)365, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupWatchHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_humi_upper_limit"), txtSetupWatchHumidUpperLimit.Text, "%",
               (ushort)368, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupWatchHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_humi_lower_limit"), txtSetupWatchHumidLowerLimit.Text, "%",
               (ushort)367, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        /// <summary>
        /// The mix damper setup reads its current value from recent_data[177] for register 377;
        /// Init shows its button only for one protocol key.
        /// </summary>
        private void btnSetupMixDamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("mix_damper"), string.Format("{0}%", controller.recent_data[177]),
                "%", (ushort)377, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// Builds the step list from the current dehumidification method in recent_data[66].
        /// Cooling (1) gets codes 1 to 6, heating (2) gets codes 1 to 7, and any other method
        /// leaves only the unused entry. For each method the codes match UpdateUI's decode of
        /// address 376.
        /// </summary>
        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));

            int type = controller.recent_data[66];
            if(type == 1) // 쿨링
            {
                items.Add(1, Res2Str("step1_3"));
                items.Add(2, Res2Str("step2_3"));
                items.Add(3, Res2Str("step3_3"));
                items.Add(4, Res2Str("step4_3"));
                items.Add(5, Res2Str("direct_prop"));
                items.Add(6, Res2Str("inverse_prop"));
            }
            else if(type == 2) // 히팅
            {
                items.Add(1, Res2Str("step1_3"));
                items.Add(2, Res2Str("step2_3"));
                items.Add(3, Res2Str("step3_3"));
                items.Add(4, Res2Str("step4_3"));
                items.Add(5, Res2Str("step5_3"));
                items.Add(6, Res2Str("direct_prop"));
                items.Add(7, Res2Str("inverse_prop"));
            }            

            SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[176],(ushort)376, true, items);
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // With no controller an error box is shown. Otherwise address 244 is sent with the
            // current recent_data[44] and 1; btnSchedule_Click treats bit 0x01 of that same
            // recent_data[44] as the run state.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"),
                    MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                SetupChangePowerValue((ushort)244, (ushort)controller.recent_data[44], 1);
        }

        /// <summary>
        /// Opens the schedule dialog preloaded from recent_data. If the user accepts and the unit
        /// is not running, it writes all 22 schedule registers.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            ScheduleWndForHVAC wnd = new ScheduleWndForHVAC();

            // 저장되어 있는 값 읽어서 표시
            if (controller.recent_data[162] > 0) wnd.chkUseSchedule.IsChecked = true;            
            // Per day, recent_data 85 to 91 hold the use flags, 71 to 77 the start codes and 78 to
            // 84 the end codes, Sunday first; the codes are used directly as combo-box indexes.
            // The check boxes are only ever set true here, so an unused day keeps the dialog's
            // default.
            if (controller.recent_data[85] > 0) wnd.chkSundayUse.IsChecked = true;
            wnd.cmbSundayStartTime.SelectedIndex = controller.recent_data[71];
            wnd.cmbSundayEndTime.SelectedIndex = controller.recent_data[78];
            if (controller.recent_data[86] > 0) wnd.chkMondayUse.IsChecked = true;
            wnd.cmbMondayStartTime.SelectedIndex = controller.recent_data[72];
            wnd.cmbMondayEndTime.SelectedIndex = controller.recent_data[79];
            if (controller.recent_data[87] > 0) wnd.chkTuesdayUse.IsChecked = true;
            wnd.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[73];
            wnd.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[80];
            if (controller.recent_data[88] > 0) wnd.chkWednsdayUse.IsChecked = true;
            wnd.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[74];
            wnd.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[81];
            if (controller.recent_data[89] > 0) wnd.chkThursdayUse.IsChecked = true;
            wnd.cmbThursdayStartTime.SelectedIndex = controller.recent_data[75];
            wnd.cmbThursdayEndTime.SelectedIndex = controller.recent_data[82];
            if (controller.recent_data[90] > 0) wnd.chkFridayUse.IsChecked = true;
            wnd.cmbFridayStartTime.SelectedIndex = controller.recent_data[76];
            wnd.cmbFridayEndTime.SelectedIndex = controller.recent_data[83];
            if (controller.recent_data[91] > 0) wnd.chkSaturdayUse.IsChecked = true;
            wnd.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[77];
            wnd.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[84];

            // 설정값 저장
            if (wnd.ShowDialog().Value)
            {
                // Run상태 체크
                int value = controller.recent_data[44];
                // Bit 0x01 of recent_data[44] is the run state, so a value of 0x03 counts as
                // running and 0x02 does not.
                bool bRun = ((value & 0x01) > 0) ? true : false;

                // While the unit runs, the accepted edits are dropped after a message, and nothing
                // is written.
                if (bRun)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }


                // Writes go to the recent_data indexes plus 200: 362 for the schedule switch, 271
                // to 277 for start times, 278 to 284 for end times and 285 to 291 for the use
                // flags.
                ushort sendValue = 0;
                // 스케쥴 사용여부
                SetValueForController(362, (wnd.chkUseSchedule.IsChecked.Value == true) ? 1 : 0); 

                // 시작시간
                sendValue = (ushort)wnd.cmbSundayStartTime.SelectedIndex;
                SetValueForController(271, sendValue); 

                sendValue = (ushort)wnd.cmbMondayStartTime.SelectedIndex;
                SetValueForController(272, sendValue); 

                sendValue = (ushort)wnd.cmbTuesdayStartTime.SelectedIndex; 
                SetValueForController(273, sendValue); 

                sendValue = (ushort)wnd.cmbWednsdayStartTime.SelectedIndex; 
                SetValueForController(274, sendValue); 

                sendValue = (ushort)wnd.cmbThursdayStartTime.SelectedIndex; 
                SetValueForController(275, sendValue); 

                sendValue = (ushort)wnd.cmbFridayStartTime.SelectedIndex; 
                SetValueForController(276, sendValue); 

                sendValue = (ushort)wnd.cmbSaturdayStartTime.SelectedIndex; 
                SetValueForController(277, sendValue); 

                // 끝시간
                sendValue = (ushort)wnd.cmbSundayEndTime.SelectedIndex; 
                SetValueForController(278, sendValue); 

                sendValue = (ushort)wnd.cmbMondayEndTime.SelectedIndex; 
                SetValueForController(279, sendValue); 

                sendValue = (ushort)wnd.cmbTuesdayEndTime.SelectedIndex; 
                SetValueForController(280, sendValue); 

                sendValue = (ushort)wnd.cmbWednsdayEndTime.SelectedIndex; 
                SetValueForController(281, sendValue); 

                sendValue = (ushort)wnd.cmbThursdayEndTime.SelectedIndex; 
                SetValueForController(282, sendValue); 

                sendValue = (ushort)wnd.cmbFridayEndTime.SelectedIndex; 
                SetValueForController(283, sendValue);

                sendValue = (ushort)wnd.cmbSaturdayEndTime.SelectedIndex; 
                SetValueForController(284, sendValue); 

                // 사용여부
                sendValue = (ushort)((wnd.chkSundayUse.IsChecked.Value == true ? 1 : 0)); 
                SetValueForController(285, sendValue); 

                sendValue = (ushort)((wnd.chkMondayUse.IsChecked.Value == true ? 1 : 0)); 
                SetValueForController(286, sendValue); 

                sendValue = (ushort)((wnd.chkTuesdayUse.IsChecked.Value == true ? 1 : 0)); 
                SetValueForController(287, sendValue); 

                sendValue = (ushort)((wnd.chkWednsdayUse.IsChecked.Value == true ? 1 : 0)); 
                SetValueForController(288, sendValue); 

                sendValue = (ushort)((wnd.chkThursdayUse.IsChecked.Value == true ? 1 : 0)); 
                SetValueForController(289, sendValue); 

                sendValue = (ushort)((wnd.chkFridayUse.IsChecked.Value == true ? 1 : 0)); 
                SetValueForController(290, sendValue); 

                sendValue = (ushort)((wnd.chkSaturdayUse.IsChecked.Value == true ? 1 : 0));
                // Only this last call passes the changed-schedule message, after all the other
                // SetValueForController calls.
                SetValueForController(291, sendValue, Res2Str("changed_schedule"));
            }
        }

        /// <summary>
        /// Resets the view to a blank state. The stop texts are hidden, most text blocks are
        /// emptied, and each warning LED is driven with byte 0. The fan, damper, cooling, heating
        /// and steam drawings are turned off. The humidifier drawings and the AO titles are not
        /// touched.
        /// </summary>
        public override void InitializeUI()
        {
            // The stop flags are not cleared here, so if one is still true the timer makes its
            // text visible again on a later tick.
            ShowControl(txtHaronStop, false);
            ShowControl(txtRemoteStop, false);

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");
            UpdateTextBlock(txtSetupAI3Input, "");
            UpdateTextBlock(txtSetupAI4Input, "");
            UpdateTextBlock(txtSetupAO1Correction, "");
            UpdateTextBlock(txtSetupAO1Output, "");
            UpdateTextBlock(txtSetupAO2Correction, "");
            UpdateTextBlock(txtSetupAO2Output, "");
            UpdateTextBlock(txtSetupAO3Correction, "");
            UpdateTextBlock(txtSetupAO3Output, "");
            UpdateTextBlock(txtSetupAO4Correction, "");
            UpdateTextBlock(txtSetupAO4Output, "");
            UpdateTextBlock(txtSetupCompAlarm, "");
            UpdateTextBlock(txtSetupCoolingAlternation, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupCoolingHumid, "");
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupDamperDelay, "");
            UpdateTextBlock(txtSetupDehumidAlternation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");
            UpdateTextBlock(txtSetupDeHumidStopTemp, "");
            UpdateTextBlock(txtSetupDPAlarm, "");
            UpdateTextBlock(txtSetupEADamper, "");
            UpdateTextBlock(txtSetupExhaustHumidCorrection, "");
            UpdateTextBlock(txtSetupExhaustSensor, "");
            UpdateTextBlock(txtSetupExhaustTempCorrection, "");
            UpdateTextBlock(txtSetupSFProportion, "");
            UpdateTextBlock(txtSetupRFProportion, "");
            UpdateTextBlock(txtSetupHalonAlarm, "");
            UpdateTextBlock(txtSetupHeatingAlarm, "");
            UpdateTextBlock(txtSetupHeatingAlternation,"");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHighHumidAlarm, "");
            UpdateTextBlock(txtSetupHighTempAlarm, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupHumidAlarm, "");
            UpdateTextBlock(txtSetupHumidAlternation, "");
            UpdateTextBlock(txtSetupHumidCorrection, "");
            UpdateTextBlock(txtSetupHumidDelay, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupHumidLowerLimit, "");
            UpdateTextBlock(txtSetupHumidStep, "");
            UpdateTextBlock(txtSetupHumidUpperLimit, "");
            UpdateTextBlock(txtSetupLeakAlarm, "");
            UpdateTextBlock(txtSetuplowHumidAlarm, "");
            UpdateTextBlock(txtSetupLowTempAlarm, "");
            UpdateTextBlock(txtSetupMixHumidCorrection, "");
            UpdateTextBlock(txtSetupMixSensor, "");
            UpdateTextBlock(txtSetupMixTempCorrection, "");
            UpdateTextBlock(txtSetupOADamper, "");
            UpdateTextBlock(txtSetupOutdoorHumidCorrection, "");
            UpdateTextBlock(txtSetupOutdoorSensor, "");
            UpdateTextBlock(txtSetupOutdoorTempCorrection, "");
            UpdateTextBlock(txtSetupPowerReturn, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupRADamper, "");
            UpdateTextBlock(txtSetupRemoteAlarm, "");
            UpdateTextBlock(txtSetupRFAlarm, "");
            UpdateTextBlock(txtSetupSADamper, "");
            UpdateTextBlock(txtSetupSensor, "");
            UpdateTextBlock(txtSetupSFAlarm, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupTempCorrection, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupTempLowerLimit, "");
            UpdateTextBlock(txtSetupTempUpperLimit,"");
            UpdateTextBlock(txtSetupWatchHumidLowerLimit, "");
            UpdateTextBlock(txtSetupWatchHumidUpperLimit, "");
            UpdateTextBlock(txtSetupWatchTemperCal, "");
            UpdateTextBlock(txtSetupWatchTempLowerLimit, "");
            UpdateTextBlock(txtSetupWatchTempUpperLimit, "");
            UpdateTextBlock(txtSetupWatcHumiCal,"");
            UpdateTextBlock(txtSetupMixDamper, "");
            UpdateTextBlock(txtSetupDehumiStep, "");
            UpdateTextBlock(txtCoolingProportion, "");
            UpdateTextBlock(txtHeatingProportion, "");
            UpdateTextBlock(txtHumiProportion, "");
            UpdateTextBlock(txtDehumiProportion,"");
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curOutdoorTemper, "");
            UpdateTextBlock(curOutdoorHumi, "");
            UpdateTextBlock(curExhaustTemper, "");
            UpdateTextBlock(curExhaustHumi, "");
            UpdateTextBlock(curMixedTemper, "");            
            UpdateTextBlock(curMixedHumi,"");
            // Passing 0 as the byte makes every bit test false, which puts each LED into its
            // no-warning state with the same masks that UpdateUI uses.
            SetLEDForWarning(0, 0x01, imgWarnSupplyFan);
            SetLEDForWarning(0, 0x02, imgWarnReturnFan);
            SetLEDForWarning(0, 0x10, imgWarnAI1Sensor);
            SetLEDForWarning(0, 0x20, imgWarnAI2Sensor);
            SetLEDForWarning(0, 0x40, imgWarnAI3Sensor);
            SetLEDForWarning(0, 0x80, imgWarnAI4Sensor);

            SetLEDForWarning(0, 0x01, imgWarnTemperSensor);
            SetLEDForWarning(0, 0x02, imgWarnHumiSensor);
            SetLEDForWarning(0, 0x04, imgWarnComp1);
            SetLEDForWarning(0, 0x08, imgWarnComp2);
            SetLEDForWarning(0, 0x10, imgWarnComp3);
            SetLEDForWarning(0, 0x20, imgWarnComp4);
            SetLEDForWarning(0, 0x40, imgWarnHeater);
            SetLEDForWarning(0, 0x80, imgWarnHumidifier);

            SetLEDForWarning(0, 0x01, imgWarnWaterLeak);
            SetLEDForWarning(0, 0x02, imgWarnWaterLevelBarConnect);
            SetLEDForWarning(0, 0x04, imgWarnLowWaterLevel);
            SetLEDForWarning(0, 0x08, imgWarnLowTemper);
            SetLEDForWarning(0, 0x10, imgWarnHighTemper);
            SetLEDForWarning(0, 0x20, imgWarnLowHumi);
            SetLEDForWarning(0, 0x40, imgWarnHighHumi);
            SetLEDForWarning(0, 0x80, imgWarnWaterSupply);

            SetLEDForWarning(0, 0x01, imgWarnDifferentailPressure);
            SetLEDForWarning(0, 0x04, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(0, 0x08, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(0, 0x10, imgWarnExhaustTemperSensor);
            SetLEDForWarning(0, 0x20, imgWarnExhaustHumiSensor);
            SetLEDForWarning(0, 0x40, imgWarnMixedTemperSensor);
            SetLEDForWarning(0, 0x80, imgWarnMixedHumiSensor);
            
            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");
            UpdateTextBlock(txtAO4, "");
            UpdateTextBlock(txtAI3, "");
            UpdateTextBlock(txtAI4, "");
            UpdateTextBlock(txtDehumiStep, "");
            UpdateTextBlock(txtCoolingStep, "");
            UpdateTextBlock(txtHeatingStep, "");
            UpdateTextBlock(txtHumiStep, "");
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtComp3AccumTime, "");
            UpdateTextBlock(txtComp4AccumTime, "");
            UpdateTextBlock(txtHumi1AccumTime, "");
            UpdateTextBlock(txtHumi2AccumTime, "");
            UpdateTextBlock(txtHeating1AccumTime, "");
            UpdateTextBlock(txtHeating2AccumTime, "");
            UpdateTextBlock(txtHeating3AccumTime, "");
            UpdateTextBlock(txtHeating4AccumTime, "");
            UpdateTextBlock(txtHeating5AccumTime, "");
            // Fan and damper drawings are hidden again, as in Init.
            UpdateAnimation(ani, "ShowEAFan", false);
            UpdateAnimation(ani, "ShowRAFan", false);

            UpdateAnimation(ani, "ShowOADamper", false);
            UpdateAnimation(ani, "ShowRADamper", false);
            UpdateAnimation(ani, "ShowEADamper", false);
            UpdateAnimation(ani, "ShowSADamper", false);

            // The stage drawings that UpdateUI sets from addresses 207 to 209 are all switched
            // off; they come back with the next decoded frame.
            UpdateAnimation(ani, "Cooling1", false);
            UpdateAnimation(ani, "Cooling2", false);
            UpdateAnimation(ani, "Cooling3", false);
            UpdateAnimation(ani, "Cooling4", false);
            UpdateAnimation(ani, "Heating1", false);
            UpdateAnimation(ani, "Heating2", false);
            UpdateAnimation(ani, "Heating3", false);
            UpdateAnimation(ani, "Heating4", false);
            UpdateAnimation(ani, "Heating5", false);
            UpdateAnimation(ani, "Steam1", false);
            UpdateAnimation(ani, "Steam2", false);
        }
    }
}
