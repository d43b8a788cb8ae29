/*
 * Drives a WPF detail panel for one controller. UpdateUI decodes a raw buffer into LED images,
 * pipe and component animations, and formatted text blocks. InitializeUI blanks the same controls,
 * and the click handlers open setup dialogs for one controller address each. Status bits are read
 * directly from byte offsets such as data[18] and data[88], while numeric settings come through
 * CalAddress converters by address. The handlers take the current value from
 * controller.recent_data at the address minus 200, so address 251 reads recent_data[51]. Only the
 * two-argument constructor assigns controller.
 */
using System;
using System.Windows;
using System.Windows.Shapes;
using Common;
using Util;
using System.Windows.Controls;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_BRDDC470BC14V102.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_BRDDC470BC14V102 : BaseDetailView
    {
        #region Attribute
        #endregion

        // Layout 1. 단순 자료형에 대한 SET 메쏘드
        #region Layout 1. Value Update Method For Simple Variables

        #region object with a single value or radio button
        /// <summary>
        /// Rectangle의 Style 변경용 Delegate
        /// </summary>
        private delegate void SetRectangleStyleDelegate(Rectangle rec, int status);
        #endregion        

        #region Control Size

        /// <summary>
        /// Sets a grid row to a fixed height from any thread. GridLength(double) creates an
        /// absolute pixel size, so a row that was Auto or star-sized loses that sizing. When called
        /// off the UI thread, the method re-queues itself on the row's dispatcher and returns
        /// before the height changes, so a caller must not read Height right after calling it.
        /// </summary>
        protected void SetRowDefinitionHeight(RowDefinition rowDef, double height)
        {
            // CheckAccess is true only on the thread that owns the row's dispatcher. WPF rejects a
            // Height write from any other thread, which is why the branch is needed.
            if (rowDef.CheckAccess())
            {
                rowDef.Height = new GridLength(height);
            }
            else
            {
                // Re-posts this same method with the same arguments. On the dispatcher thread the
                // second call passes CheckAccess and writes the height. BeginInvoke does not wait,
                // so calls from several threads take effect in dispatcher queue order.
                rowDef.Dispatcher.BeginInvoke(new SetRowDefinitionHeightDelegate(SetRowDefinitionHeight), new object[] { rowDef, height });
            }
        }

        /// <summary>
        /// Signature used to marshal SetRowDefinitionHeight. The object array is bound by position,
        /// so the row must come first and the height second.
        /// </summary>
        private delegate void SetRowDefinitionHeightDelegate(RowDefinition grid, double height);

        #endregion       

        #region Control Hide/Show

        /// <summary>
        /// Shows or hides an element from any thread, using the same self-marshalling pattern as
        /// SetRowDefinitionHeight.
        /// </summary>
        protected void SetViewVisibility(UIElement ui, bool b)
        {
            if (ui.CheckAccess())
            {
                // Hiding uses Collapsed rather than Hidden, so the element also gives up its
                // layout space and neighbouring controls move into it.
                if (b)
                    ui.Visibility = Visibility.Visible;
                else
                    ui.Visibility = Visibility.Collapsed;
            }
            else
            {
                // Queues the call on the element's dispatcher without waiting. The array order,
                // element then flag, must match SetViewVisibilityDelegate.
                ui.Dispatcher.BeginInvoke(new SetViewVisibilityDelegate(SetViewVisibility), new object[] { ui, b });
            }
        }

        /// <summary>
        /// Delegate type for re-queuing SetViewVisibility on the dispatcher thread.
        /// </summary>
        private delegate void SetViewVisibilityDelegate(UIElement ui, bool b);

        #endregion
        #endregion

        // Layout 2. 생성자
        #region Layout 2. Constructor
        /// <summary>
		/// Constructor (for supporting designer)
		/// </summary>
		public DV_BRDDC470BC14V102()
        {
            // Loads the XAML and creates the named controls. This must run before Init, because
            // Init and every Update call below reach those fields.
            InitializeComponent();

            // This path assigns no controller. The power and defrost handlers check for that and
            // show an error box instead.
            Init();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ctrl">해당 장치의 Controller 객체</param>
        public DV_BRDDC470BC14V102(Controller ctrl, string controllerName)
        {
            // Creates the controls first, so the header text block exists before it is written.
            InitializeComponent();

            // Shows the caller-supplied controller name in the header text block.
            UpdateTextBlock(txtDetailController, controllerName);

            // Stored in the base-class field. The click handlers read recent_data from it, and the
            // power and defrost handlers null-check it.
            controller = ctrl;

            // Runs the shared start-up step after the controller is stored.
            Init();
        }

        /// <summary>
        /// Shared start-up step for both constructors. It switches off the blue pipe overlay, so
        /// the panel starts in the non-cooling look until UpdateUI reads the mode register at
        /// address 246.
        /// </summary>
        private void Init()
        {
            UpdateAnimation(ani, "BluePipeVisible", false);
        }
        #endregion
       
        // Layout 3. 실시간 정보 갱신
        #region Layout 3. Update Data On Runtime-Method
        /// <summary>
        /// 실시간 입력 버퍼에 대한 변경 데이터를 UI에 반영한다.
        /// </summary>
        /// <param name="data">읽어들인 채널 데이터</param>
        public override void UpdateUI(byte[] data)
        {
            // Rejects a null or empty buffer and leaves every control as it was. No other length
            // check follows, so the buffer must reach data[92] and cover every address read below
            // through CalAddress, up to 406.
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            byte[] raw = new byte[2];
            Int16 i16Data;
            UInt16 u16Data;

            string strData;

            byte byteData = 0;

            int id;

            // Defaults to false. If address 246 holds neither 0 nor 1, the compressor pipes are
            // drawn red and the mode text reads heating, while BluePipeVisible keeps its last
            // state.
            bool bBluePipe = false;

            #region Operation System Information
            // data[18] packs eight outputs, one per bit from 0x01 (pump) to 0x80 (SV3), and each
            // call gets the byte plus one mask. For example, 0x09 has the pump bit 0x01 and the
            // Comp1 bit 0x08 set, so only those two of the eight images match.
            SetLEDForSystem(data[18], 0x01, imgPump);
            SetLEDForSystem(data[18], 0x02, imgFan1);
            SetLEDForSystem(data[18], 0x04, imgFan2);
            SetLEDForSystem(data[18], 0x08, imgComp1);
            SetLEDForSystem(data[18], 0x10, imgComp2);
            SetLEDForSystem(data[18], 0x20, imgSV1);
            SetLEDForSystem(data[18], 0x40, imgSV2);
            SetLEDForSystem(data[18], 0x80, imgSV3);
            // The last two outputs sit in the low bits of data[20]: 0x01 for SV4 and 0x02 for the
            // drain heater. data[19] is not read here.
            SetLEDForSystem(data[20], 0x01, imgSV4);
            SetLEDForSystem(data[20], 0x02, imgDrainHeater);

            // Operating mode register, also edited by btnSetupMode_Click, whose list maps 0 to
            // cooling and 1 to heating.
            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 246);
            
            // Mode 0 shows the blue pipe overlay and sets bBluePipe. This must be decided here,
            // before the compressor blocks below choose between blue and red pipes.
            if (u16Data == 0)
            {
                UpdateAnimation(ani, "BluePipeVisible", true);
                bBluePipe = true;
            }
            else if (u16Data == 1)
            {
                // Mode 1 hides the overlay. Any other value takes neither branch and leaves the
                // overlay as it was.
                UpdateAnimation(ani, "BluePipeVisible", false);
                bBluePipe = false;
            }

            // The pump bit 0x01 runs the pump animation and the pink pipe flow together. Both
            // start and stop on the same test.
            if ((data[18] & 0x01) > 0)
            {
                UpdateAnimation(ani, "Pump", true);
                UpdateAnimation(ani, "PinkPipe", true);
            }
            else
            {
                UpdateAnimation(ani, "Pump", false);
                UpdateAnimation(ani, "PinkPipe", false);
            }

            // Compressor 1 (bit 0x08) drives the Hi pipe pair. While it is on, exactly one of
            // HiBluePipe and HiRedPipe runs, chosen by the mode. When it is off both stop, so a
            // mode change with the compressor off leaves no stale pipe running.
            if ((data[18] & 0x08) > 0)
            {
                UpdateAnimation(ani, "Comp1", true);

                // Blue means cooling mode here, because bBluePipe is true only when address 246 is
                // 0.
                if (bBluePipe)
                {
                    UpdateAnimation(ani, "HiBluePipe", true);
                    UpdateAnimation(ani, "HiRedPipe", false);
                }
                else
                {
                    UpdateAnimation(ani, "HiRedPipe", true);
                    UpdateAnimation(ani, "HiBluePipe", false);
                }
            }
            else
            {
                UpdateAnimation(ani, "Comp1", false);
                UpdateAnimation(ani, "HiRedPipe", false);
                UpdateAnimation(ani, "HiBluePipe", false);
            }

            // Same rule for compressor 2 (bit 0x10) and the Low pipe pair. Example: data[18] =
            // 0x18 in cooling mode runs Comp1, Comp2, HiBluePipe and LowBluePipe, and stops both
            // red pipes.
            if ((data[18] & 0x10) > 0)
            {
                UpdateAnimation(ani, "Comp2", true);

                if (bBluePipe)
                {
                    UpdateAnimation(ani, "LowBluePipe", true);
                    UpdateAnimation(ani, "LowRedPipe", false);
                }
                else
                {
                    UpdateAnimation(ani, "LowRedPipe", true);
                    UpdateAnimation(ani, "LowBluePipe", false);
                }
            }
            else
            {
                UpdateAnimation(ani, "Comp2", false);
                UpdateAnimation(ani, "LowRedPipe", false);
                UpdateAnimation(ani, "LowBluePipe", false);
            }

            // One fan animation stands for both fans. It runs when either bit 0x02 or 0x04 is set,
            // so 0x04 alone is enough to run it.
            if ((data[18] & 0x02) > 0 || (data[18] & 0x04) > 0)
                UpdateAnimation(ani, "Fan", true);
            else
                UpdateAnimation(ani, "Fan", false);
            #endregion

            #region Operation Status Information
            // data[88] carries the run state: 0x01 power and 0x02 defrost feed the button images,
            // and 0x04 and 0x08 the cooling and heating LEDs. imgPower_MouseUp and
            // imgDefrost_MouseUp pass the same masks 1 and 2.
            SetImagePowerButton(imgPower, data[88], 0x01);
            SetImageDefrostButton(imgDefrost, data[88], 0x02);
            SetLEDForSystem(data[88], 0x04, imgSystemCooling);
            SetLEDForSystem(data[88], 0x08, imgSystemHeating);

            // Warning bytes are read in the order 90, 89, 92, 91, 84, with one bit per warning
            // LED. The call order does not matter, but each image must stay paired with its own
            // byte and mask.
            id = 90;
            SetLEDForWarning(data[id], 0x01, imgWarnPump);
            SetLEDForWarning(data[id], 0x02, imgWarnAirblower1);
            SetLEDForWarning(data[id], 0x04, imgWarnAirblower2);
            SetLEDForWarning(data[id], 0x08, imgWarn134CompDefect);
            SetLEDForWarning(data[id], 0x10, imgWarnComp1);
            SetLEDForWarning(data[id], 0x20, imgWarnComp2);
            SetLEDForWarning(data[id], 0x40, imgWarnEmergencyShutdown);
            SetLEDForWarning(data[id], 0x80, imgWarnReverse);

            // Byte 89 holds the sensor-fault warnings: drain, inject, outdoor, the four
            // refrigerant inhale/discharge sensors, and freeze protection.
            id = 89;
            SetLEDForWarning(data[id], 0x01, imgWarnDrainSensor);
            SetLEDForWarning(data[id], 0x02, imgWarnInjectSensor);
            SetLEDForWarning(data[id], 0x04, imgWarnOutdoorSensor);
            SetLEDForWarning(data[id], 0x08, imgWarn134InhaleSensor);
            SetLEDForWarning(data[id], 0x10, imgWarn134DischargeSnesor);
            SetLEDForWarning(data[id], 0x20, imgWarn410InhaleSensor);
            SetLEDForWarning(data[id], 0x40, imgWarn410DischargeSensor);
            SetLEDForWarning(data[id], 0x80, imgWarnFreezeProtectionSensor);

            // Byte 92 holds the temperature limits, freeze, and the high- and low-pressure trips
            // for both compressors, with the HP1 sensor fault in bit 0x80.
            id = 92;
            SetLEDForWarning(data[id], 0x01, imgWarnHighTemper);
            SetLEDForWarning(data[id], 0x02, imgWarnLowTemper);
            SetLEDForWarning(data[id], 0x04, imgWarnFreeze);
            SetLEDForWarning(data[id], 0x08, imgWarnHP2);
            SetLEDForWarning(data[id], 0x10, imgWarnLP2);
            SetLEDForWarning(data[id], 0x20, imgWarnHP1);
            SetLEDForWarning(data[id], 0x40, imgWarnLP1);
            SetLEDForWarning(data[id], 0x80, imgWarnHP1Sensor);

            // Byte 91 continues with the remaining pressure-sensor faults, the unstable-LP
            // warnings, and the compressor-defect and overheating flags.
            id = 91;
            SetLEDForWarning(data[id], 0x01, imgWarnLP1Sensor);
            SetLEDForWarning(data[id], 0x02, imgWarnHP2Sensor);
            SetLEDForWarning(data[id], 0x04, imgWarnLP2Sensor);
            SetLEDForWarning(data[id], 0x08, imgWarnLP1Unstable);
            SetLEDForWarning(data[id], 0x10, imgWarnLP2Unstable);
            SetLEDForWarning(data[id], 0x20, imgWarn410CompDefect);
            SetLEDForWarning(data[id], 0x40, imgWarn134OverHeating);
            SetLEDForWarning(data[id], 0x80, imgWarn410OverHeating);

            // data[84] uses only its two low bits: the cooling inject high temperature warning and
            // the heating inject low temperature warning.
            id = 84;
            SetLEDForWarning(data[id], 0x01, imgWarnCoolingInjectHighTemper);
            SetLEDForWarning(data[id], 0x02, imgWarnHeatingInjectLowTemper);

            // Analog outputs are signed tenths of a percent. A raw 457 shows as 45.7% and a raw -3
            // as -0.3%, and F1 always prints one decimal.
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 213);

            strData = string.Format("{0:F1}%", i16Data * 0.1);
            UpdateTextBlock(txtAO1, strData);
            
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 214);

            strData = string.Format("{0:F1}%", i16Data * 0.1);
            UpdateTextBlock(txtAO2, strData);

            // Measured temperatures at addresses 216 to 223 are signed tenths of a degree: raw 235
            // gives 23.5℃ and raw -52 gives -5.2℃. Four of these may later be overwritten with "-"
            // when their sensor is set to unused.
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 216);

            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(curOut, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 217);

            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(curIn, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 218);

            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(curOutdoor, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 219);

            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(curInhale, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 220);

            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(curDischarge, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 221);

            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(cur134Inhale, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 222);

            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(cur134Discharge, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 223);

            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(curFreeze, strData);

            // Compressor pressures at 233 to 236 use the same tenths scaling in Bar, so raw 185
            // shows 18.5Bar.
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 233);

            strData = string.Format("{0:F1}Bar", i16Data * 0.1);
            UpdateTextBlock(curComp1HP, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 234);

            strData = string.Format("{0:F1}Bar", i16Data * 0.1);
            UpdateTextBlock(curComp1LP, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 235);

            strData = string.Format("{0:F1}Bar", i16Data * 0.1);
            UpdateTextBlock(curComp2HP, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 236);

            strData = string.Format("{0:F1}Bar", i16Data * 0.1);
            UpdateTextBlock(curComp2LP, strData);

            // The mode decided from address 246 also picks the mode label and the visibility of
            // the cooling drain setup buttons. In heating mode ShowControl gets false for both,
            // while their text blocks are still filled further down.
            if (bBluePipe)
            {
                strData = Res2Str("cooling");
                ShowControl(btnSetupCoolingDrain, true);
                ShowControl(btnSetupCoolingDrainDev, true);
            }                
            else
            {
                strData = Res2Str("heating");
                ShowControl(btnSetupCoolingDrain, false);
                ShowControl(btnSetupCoolingDrainDev, false);
            }
                
            UpdateTextBlock(txtSetupMode, strData);
            #endregion

            #region Operation Setup Information
            // Setup values start here. Each address matches the one its btnSetup handler edits:
            // UpdateUI divides by ten where the handler passes scale 10, and shows the raw number
            // where it passes 1.
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 247);

            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(txtSetupHeatingDrain, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 248);

            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(txtSetupHeatingDrainDev, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 249);

            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(txtSetupCoolingDrain, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 250);

            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(txtSetupCoolingDrainDev, strData);

            // Timer settings are unsigned seconds, and 0 means the feature is off. Raw 0 shows the
            // localized "unused" label, while raw 30 shows "30" followed by the localized seconds
            // suffix. The matching handlers allow 1 to 250, with 0 as the single matched value.
            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 251);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupRunDelay, strData);

            // Fan run timer, same seconds rule, edited through recent_data[52].
            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 252);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupFanRun, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 253);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupSV1Run, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 254);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupComp1Run, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 255);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupComp2Run, strData);            

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 256);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupFanStop, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 257);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupSV1Stop, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 258);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupComp1Stop, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 259);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupComp2Stop, strData);

            // Pressure setpoints for compressors 1 and 2, in tenths of a Bar. Their handlers allow
            // -1.0 to 35.0 and offer no unused value.
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 260);

            strData = string.Format("{0:F1}Bar", i16Data * 0.1);
            UpdateTextBlock(txtSetupCP1HP, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 261);

            strData = string.Format("{0:F1}Bar", i16Data * 0.1);
            UpdateTextBlock(txtSetupCP1LP, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 262);

            strData = string.Format("{0:F1}Bar", i16Data * 0.1);
            UpdateTextBlock(txtSetupCP2HP, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 263);

            strData = string.Format("{0:F1}Bar", i16Data * 0.1);
            UpdateTextBlock(txtSetupCP2LP, strData);

            // Repeat count, where 0 shows as unused. The handler limits real values to 1 to 10.
            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 264);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("count");

            UpdateTextBlock(txtSetupLPRepeat, strData);

            // Outdoor run temperature and its deviation, in signed tenths of a degree.
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 265);

            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(txtSetupOutdoorRun, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 266);

            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(txtSetupOutdoorRunDev, strData);

            // Raw -11 is -1.1Bar, one step below the -1.0Bar minimum the handler allows. It can
            // therefore mark "unused" without clashing with any real setpoint.
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 267);

            if (i16Data == -11)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0:F1}Bar", i16Data * 0.1);

            UpdateTextBlock(txtSetupCP2HP2, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 268);

            strData = string.Format("{0:F1}Bar", i16Data * 0.1);
            UpdateTextBlock(txtSetupCP2HP2Dev, strData);

            // Cooling-mode timers at 269 to 274, each with 0 meaning unused.
            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 269);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupCoolingFanRun, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 270);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupCoolingSV4Run, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 271);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupCoolingComp2Run, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 272);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupCoolingComp2Stop, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 273);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupCoolingFanStop, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 274);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupCoolingSV4Stop, strData);

            // Cooling compressor 2 pressures in tenths of a Bar.
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 275);

            strData = string.Format("{0:F1}Bar", i16Data * 0.1);
            UpdateTextBlock(txtSetupCoolingCP2HP, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 276);

            strData = string.Format("{0:F1}Bar", i16Data * 0.1);
            UpdateTextBlock(txtSetupCoolingCP2LP, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 277);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("count");

            UpdateTextBlock(txtSetupCoolingLPRepeat, strData);

            // Cooling counterpart of address 267, with the same -11 marker.
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 278);

            if (i16Data == -11)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0:F1}Bar", i16Data * 0.1);

            UpdateTextBlock(txtSetupCoolingCP2HP2, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 279);

            strData = string.Format("{0:F1}Bar", i16Data * 0.1);
            UpdateTextBlock(txtSetupCoolingCP2HP2Dev, strData);

            // Defrost temperatures in tenths of a degree, with no unused marker.
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 280);

            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(txtSetupDefrostOutdoor, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 281);

            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(txtSetupDefrostDev, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 282);

            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(txtSetupDefrostStop, strData);

            // 0 means unused for this hold time, as for the other second timers.
            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 283);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupDefrostTemperMaintain, strData);

            // Unlike the other timers, the defrost maximum time has no unused case. Raw 0 shows as
            // "0" with the minute suffix, and its handler offers no matched value.
            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 284);

            strData = u16Data.ToString() + Res2Str("minute");

            UpdateTextBlock(txtSetupDefrostMaxTime, strData);

            // Defrost-mode timers at 285 to 290, again with 0 meaning unused.
            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 285);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupDefrostSV4Run, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 286);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupDefrostComp2Run, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 287);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupDefrostComp2Stop, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 288);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupDefrostFanRun, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 289);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupDefrostFanStop, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 290);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupDefrostSV4Stop, strData);

            // Only 0 and 1 are mapped here. For any other value strData is not reassigned, so
            // txtSetupPump receives the text just built for txtSetupDefrostSV4Stop.
            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 291);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else if (u16Data == 1)
                strData = Res2Str("used");

            UpdateTextBlock(txtSetupPump, strData);

            // Pump timers at 292 to 295, in seconds with 0 meaning unused.
            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 292);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupPumpRun, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 293);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupPumpControlStart, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 294);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupPumpControlStop, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 295);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupPumpStop, strData);

            // Bypass settings begin with the outdoor temperature, in tenths of a degree.
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 296);

            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(txtSetupBPOutdoor, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 297);

            if (i16Data == -11)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0:F1}Bar", i16Data * 0.1);

            UpdateTextBlock(txtSetupBPPressure, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 298);

            strData = string.Format("{0:F1}Bar", i16Data * 0.1);
            UpdateTextBlock(txtSetupBPPressureDev, strData);

            // The marker here is -1 (shown as -0.1℃), one step below the handler's 0.0℃ minimum,
            // rather than -11 or -201.
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 299);

            if (i16Data == -1)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0:F1}℃", i16Data * 0.1);

            UpdateTextBlock(txtSetupBPTemper, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 300);

            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(txtSetupBPTemperDev, strData);

            // Sensor enable flags at 305 to 308. When a flag is 0, the live reading written
            // earlier in this method is replaced with "-". This block must stay after the reading
            // block, or the number would overwrite the dash.
            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 305);

            if (u16Data == 0)
            {
                strData = Res2Str("unused");
                UpdateTextBlock(curDischarge, "-");
            }                
            else
            {
                strData = Res2Str("used");
                // byteData collects one bit per enabled sensor, 0x01 to 0x08, in address order.
                byteData |= 0x01;
            }                

            UpdateTextBlock(txtSetup410DischargeSensor, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 306);

            if (u16Data == 0)
            {
                strData = Res2Str("unused");
                UpdateTextBlock(cur134Inhale, "-");
            }                
            else
            {
                strData = Res2Str("used");
                byteData |= 0x02;
            }                

            UpdateTextBlock(txtSetup134InhaleSensor, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 307);

            if (u16Data == 0)
            {
                strData = Res2Str("unused");
                UpdateTextBlock(cur134Discharge, "-");
            }                
            else
            {
                strData = Res2Str("used");
                byteData |= 0x04;
            }                

            UpdateTextBlock(txtSetup134DischargeSensor, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 308);

            if (u16Data == 0)
            {
                strData = Res2Str("unused");
                UpdateTextBlock(curFreeze, "-");
            }                
            else
            {
                strData = Res2Str("used");
                byteData |= 0x08;
            }                

            UpdateTextBlock(txtSetupFreezeProtectionSensor, strData);

            // Calibration offsets in signed tenths: raw -15 shows as -1.5℃. The handlers allow
            // -20.0 to 20.0.
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 309);

            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(txtSetupDrainTemperCal, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 310);
            
            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(txtSetupInjectTemperCal, strData);
            
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 311);
            
            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(txtSetupOutdoorTemperCal, strData);
            
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 312);
            
            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(txtSetup410InhaleTemperCal, strData);
            
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 313);
            
            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(txtSetup410DischargeTemperCal, strData);
            
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 314);

            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(txtSetup134InhaleTemperCal, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 315);

            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(txtSetup134DischargeTemperCal, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 316);

            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(txtSetupFreezeProtectionCal, strData);

            // Pressure calibrations at 317 to 320 use the same signed tenths, in Bar.
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 317);

            strData = string.Format("{0:F1}Bar", i16Data * 0.1);
            UpdateTextBlock(txtSetupCP1HPPressureCal, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 318);

            strData = string.Format("{0:F1}Bar", i16Data * 0.1);
            UpdateTextBlock(txtSetupCP1LPPressureCal, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 319);

            strData = string.Format("{0:F1}Bar", i16Data * 0.1);
            UpdateTextBlock(txtSetupCP2HPPressureCal, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 320);

            strData = string.Format("{0:F1}Bar", i16Data * 0.1);
            UpdateTextBlock(txtSetupCP2LPPressureCal, strData);

            // Warning delay timers in seconds, with 0 meaning unused.
            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 321);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupWarnPump, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 322);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupWarnFan1, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 323);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupWarnFan2, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 324);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupWarnComp1, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 325);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupWarnComp2, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 326);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupWarnINT1, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 327);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupWarnINT2, strData);

            // The addresses jump from 327 to 331, so 328 to 330 are not read.
            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 331);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupWarnReverse, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 332);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupWarnEmergencyShutdown, strData);

            // Raw -201 is -20.1℃, one step below the -20.0℃ minimum that the warning temperature
            // handlers allow, so it serves as their unused marker.
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 339);

            if (i16Data == -201)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0:F1}℃", i16Data * 0.1);

            UpdateTextBlock(txtSetupWarnHIghTemper, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 340);

            if (i16Data == -201)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0:F1}℃", i16Data * 0.1);

            UpdateTextBlock(txtSetupWarnLowTemper, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 341);

            if (i16Data == -201)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0:F1}℃", i16Data * 0.1);

            UpdateTextBlock(txtSetupWarnFreezeProtection, strData);

            // Accumulated running hours, unsigned and shown raw with no unused case, so raw 0
            // shows "0" plus the hours suffix. One UInt16 register tops out at 65535.
            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 348);

            strData = u16Data.ToString() + Res2Str("hours");
            UpdateTextBlock(txtPumpAccumTime, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 349);

            strData = u16Data.ToString() + Res2Str("hours");
            UpdateTextBlock(txtFan1AccumTime, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 350);

            strData = u16Data.ToString() + Res2Str("hours");
            UpdateTextBlock(txtFan2AccumTime, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 351);

            strData = u16Data.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp1AccumTime, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 352);

            strData = u16Data.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp2AccumTime, strData);

            // Accumulated defrost and compressor start totals at 353 to 355, shown with the count
            // suffix.
            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 353);

            strData = u16Data.ToString() + Res2Str("count");
            UpdateTextBlock(txtDefrostCountAccumTime, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 354);

            strData = u16Data.ToString() + Res2Str("count");
            UpdateTextBlock(txtComp1CountAccumTime, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 355);

            strData = u16Data.ToString() + Res2Str("count");
            UpdateTextBlock(txtComp2CountAccumTime, strData);

            // Bypass initial run time in minutes, with 0 meaning unused. Its handler allows 1 to
            // 10.
            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 360);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("minute");

            UpdateTextBlock(txtSetupBPInitialRun, strData);

            // Drain heater, defrost inhale and preheater temperatures plus defrost compressor 2
            // pressures. All are signed tenths with no unused marker.
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 361);

            strData = string.Format("{0:F1}℃", i16Data * 0.1);

            UpdateTextBlock(txtSetupDrainHeaterTemper, strData);
            
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 362);

            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(txtSetupDrainHeaterDev, strData);
            
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 363);

            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(txtSetupDefrostInhale, strData);
            
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 364);

            strData = string.Format("{0:F1}Bar", i16Data * 0.1);
            UpdateTextBlock(txtSetupDefrostCP2HP, strData);
            
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 365);

            strData = string.Format("{0:F1}Bar", i16Data * 0.1);
            UpdateTextBlock(txtSetupDefrostCP2LP, strData);
            
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 366);

            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(txtSetupLiquidPreheaterDrain, strData);
            
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 367);

            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(txtSetupLiquidPreheaterDrainDev, strData);
            
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 368);

            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(txtSetupLiquidPreheaterInhale, strData);
            
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 369);

            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(txtSetupLiquidPreheaterInhaleDev, strData);
            
            // SV5 and SV6 timers follow the usual seconds rule, where 0 means unused.
            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 370);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupSV5Run, strData);
            
            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 371);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupSV5Stop, strData);
            
            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 372);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupCoolingSV6Run, strData);
            
            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 373);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupCoolingSV6Stop, strData);
            
            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 374);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupDefrostSV6Run, strData);
            
            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 375);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("sec");

            UpdateTextBlock(txtSetupDefrostSV6Stop, strData);
            
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 376);

            strData = string.Format("{0:F1}Bar", i16Data * 0.1);
            UpdateTextBlock(txtSetupDefrostCP2LPDev, strData);
            
            // Defrost repeat count, shown as unused at 0, although its handler offers only 1 to
            // 10.
            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 377);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("count");

            UpdateTextBlock(txtSetupDefrostLPRepeat, strData);
            
            // Addresses 378 and 379 are shown in Bar, matching the Bar unit their handlers use.
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 378);
            
            strData = string.Format("{0:F1}Bar", i16Data * 0.1);
            UpdateTextBlock(txtSetupDefrostSV7Run, strData);
            
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 379);
            
            strData = string.Format("{0:F1}Bar", i16Data * 0.1);
            UpdateTextBlock(txtSetupDefrostSV7RunDev, strData);
            
            // Inject temperature warning thresholds use the -201 marker, like the other warning
            // temperatures.
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 380);

            if (i16Data == -201)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0:F1}℃", i16Data * 0.1);

            UpdateTextBlock(txtSetupWarnCoolingInjectHighTemper, strData);
            
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 381);

            if (i16Data == -201)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0:F1}℃", i16Data * 0.1);

            UpdateTextBlock(txtSetupWarnHeatingInjectLowTemper, strData);
            
            // This pressure threshold is signed, and 0 means unused. The handler allows 0.1 to
            // 35.0Bar, so 0 sits one step below the range.
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 382);

            if (i16Data == 0)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0:F1}Bar", i16Data * 0.1);

            UpdateTextBlock(txtSetupWarnCompressDefect, strData);
            
            // Always shown in minutes. The handler allows 1 to 60 with no unused value.
            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 383);

            strData = u16Data.ToString() + Res2Str("minute");

            UpdateTextBlock(txtSetupWarnCompressDefectTime, strData);
            
            // EVI discharge thresholds use -201 as unused. Their handlers allow -20.0 to 90.0℃.
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 384);

            if (i16Data == -201)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0:F1}℃", i16Data * 0.1);

            UpdateTextBlock(txtSetupBPEVI1Discharge, strData);
            
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 385);
            
            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(txtSetupBPEVI1DischargeDev, strData);
            
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 386);

            if (i16Data == -201)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0:F1}℃", i16Data * 0.1);

            UpdateTextBlock(txtSetupBPEVI2Discharge, strData);
            
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 387);
            
            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(txtSetupBPEVI2DischargeDev, strData);
            
            // The marker here is 399, which is 39.9℃ and one step below the handler's 40.0℃
            // minimum. A raw 400 shows as 40.0℃.
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 388);

            if (i16Data == 399)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0:F1}℃", i16Data * 0.1);

            UpdateTextBlock(txtSetupWarn134DischargeHighTemper, strData);
            
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 389);

            if (i16Data == 399)
                strData = Res2Str("unused");
            else
                strData = string.Format("{0:F1}℃", i16Data * 0.1);

            UpdateTextBlock(txtSetupWarn410DischargeHighTemper, strData);
            
            // Any non-zero value counts as used here, unlike address 291, which maps only 0 and 1.
            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 390);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = Res2Str("used");

            UpdateTextBlock(txtSetupPumpProportionControl, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 391);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = Res2Str("used");

            UpdateTextBlock(txtSetupFanProportionControl, strData);

            // Output limits are whole unsigned percents with no scaling, so raw 80 shows 80%.
            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 392);
            
            strData = u16Data.ToString() + "%";
            UpdateTextBlock(txtSetupPumpMinimumOutput, strData);

            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 393);
            
            strData = u16Data.ToString() + "%";
            UpdateTextBlock(txtSetupFanMinimumOutput, strData);
            
            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 394);
            
            strData = u16Data.ToString() + "%";
            UpdateTextBlock(txtSetupPumpMaximumOutput, strData);
            
            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 395);
            
            strData = u16Data.ToString() + "%";
            UpdateTextBlock(txtSetupFanMaximumOutput, strData);
            
            // Pump and fan control pressures and their deviations, in tenths of a Bar.
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 396);
            
            strData = string.Format("{0:F1}Bar", i16Data * 0.1);
            UpdateTextBlock(txtSetupPumpHeatingPressure, strData);
            
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 397);
            
            strData = string.Format("{0:F1}Bar", i16Data * 0.1);
            UpdateTextBlock(txtSetupPumpHeatingDev, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 398);

            strData = string.Format("{0:F1}Bar", i16Data * 0.1);
            UpdateTextBlock(txtSetupFanPressure, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 399);

            strData = string.Format("{0:F1}Bar", i16Data * 0.1);
            UpdateTextBlock(txtSetupFanDev, strData);

            // Fan outdoor temperature and its deviation, in signed tenths of a degree.
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 400);

            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(txtSetupFanOutdoorTemper, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 401);

            strData = string.Format("{0:F1}℃", i16Data * 0.1);
            UpdateTextBlock(txtSetupFanOutdoorDev, strData);

            // Output calibrations are signed whole percents, formatted without scaling: raw -5
            // shows -5%, against a handler range of -20 to 20.
            i16Data = CalAddress.mGetConverterAddrToInt16(data, 402);

            strData = string.Format("{0}%", i16Data);
            UpdateTextBlock(txtSetupPumpOutputCal, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 403);

            strData = string.Format("{0}%", i16Data);
            UpdateTextBlock(txtSetupFanOutputCal, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 404);

            strData = string.Format("{0:F1}Bar", i16Data * 0.1);
            UpdateTextBlock(txtSetupPumpCoolingPressure, strData);

            i16Data = CalAddress.mGetConverterAddrToInt16(data, 405);

            strData = string.Format("{0:F1}Bar", i16Data * 0.1);
            UpdateTextBlock(txtSetupPumpCoolingDev, strData);

            // Rerun delay in minutes, with 0 meaning unused. Its handler reads recent_data[206]
            // for this address 406.
            u16Data = CalAddress.mGetConverterAddrToUInt16(data, 406);

            if (u16Data == 0)
                strData = Res2Str("unused");
            else
                strData = u16Data.ToString() + Res2Str("minute"); 
            
            UpdateTextBlock(txtSetupRerunDelay, strData);
            #endregion
        }
        #endregion

        // Layout 5. Event Handler Of Control
        #region Layout 5. Event Handler Of Control
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // controller can be null, because the parameterless constructor does not set it. In
            // that case a localized error is shown instead of reading recent_data.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Sends address 242 with its current value from recent_data[42] and mask 1. This is
            // the same 0x01 bit that UpdateUI reads from data[88] for imgPower.
            SetupChangePowerValue(242, (ushort)controller.recent_data[42], 1);
        }

        private void imgDefrost_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Same null guard as the power button.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Uses the same register 242 as the power button, with mask 2 for the defrost bit,
            // which is 0x02 in data[88].
            SetupChangeDefrostValue(242, (ushort)controller.recent_data[42], 2);
        }
        #endregion

        // Layout 6. 사용자 정의 메쏘드
        #region Layout 6. User Define Method

        #region Setup Screen Initialize
        public override void InitializeUI()
        {
            // Returns the panel to a blank state: stops the animations, hides the blue pipe, draws
            // power and defrost from a zero byte, clears the text blocks, and resets the LEDs. It
            // does not change the controller or the visibility of the cooling drain buttons.
            RunAnimation(ani, false);
            UpdateAnimation(ani, "BluePipeVisible", false);

            // Passes a zero byte and a zero mask, so no bit can test as set.
            SetImagePowerButton(imgPower, 0x00, 0x00);
            SetImageDefrostButton(imgDefrost, 0x00, 0x00);

            // Blanks the setup text blocks that UpdateUI fills. The next UpdateUI call writes them
            // again.
            UpdateTextBlock(txtSetup134DischargeSensor, "");
            UpdateTextBlock(txtSetup134DischargeTemperCal, "");
            UpdateTextBlock(txtSetup134InhaleSensor, "");
            UpdateTextBlock(txtSetup134InhaleTemperCal, "");
            UpdateTextBlock(txtSetup410DischargeSensor, "");
            UpdateTextBlock(txtSetup410DischargeTemperCal, "");
            UpdateTextBlock(txtSetup410InhaleTemperCal, "");
            UpdateTextBlock(txtSetupBPEVI1Discharge, "");
            UpdateTextBlock(txtSetupBPEVI1DischargeDev, "");
            UpdateTextBlock(txtSetupBPEVI2DischargeDev, "");
            UpdateTextBlock(txtSetupBPEVI2Discharge, "");
            UpdateTextBlock(txtSetupBPEVI1Discharge, "");
            UpdateTextBlock(txtSetupBPEVI1DischargeDev, "");
            UpdateTextBlock(txtSetupBPEVI2Discharge, "");
            UpdateTextBlock(txtSetupBPEVI2DischargeDev, "");
            UpdateTextBlock(txtSetupBPInitialRun, "");
            UpdateTextBlock(txtSetupBPOutdoor, "");
            UpdateTextBlock(txtSetupBPPressure, "");
            UpdateTextBlock(txtSetupBPPressureDev, "");
            UpdateTextBlock(txtSetupBPTemper, "");
            UpdateTextBlock(txtSetupBPTemperDev, "");
            UpdateTextBlock(txtSetupComp1Run, "");
            UpdateTextBlock(txtSetupComp1Stop, "");
            UpdateTextBlock(txtSetupComp2Run, "");
            UpdateTextBlock(txtSetupComp2Stop, "");
            UpdateTextBlock(txtSetupCoolingComp2Run, "");
            UpdateTextBlock(txtSetupCoolingComp2Stop, "");
            UpdateTextBlock(txtSetupCoolingCP2HP, "");
            UpdateTextBlock(txtSetupCoolingCP2HP2, "");
            UpdateTextBlock(txtSetupCoolingCP2HP2Dev, "");
            UpdateTextBlock(txtSetupCoolingCP2LP, "");
            UpdateTextBlock(txtSetupCoolingDrain, "");
            UpdateTextBlock(txtSetupCoolingDrainDev, "");
            UpdateTextBlock(txtSetupCoolingFanRun, "");
            UpdateTextBlock(txtSetupCoolingFanStop, "");
            UpdateTextBlock(txtSetupCoolingLPRepeat, "");
            UpdateTextBlock(txtSetupCoolingSV4Run, "");
            UpdateTextBlock(txtSetupCoolingSV4Stop, "");
            UpdateTextBlock(txtSetupCoolingSV6Run, "");
            UpdateTextBlock(txtSetupCoolingSV6Stop, "");
            UpdateTextBlock(txtSetupCP1HP, "");
            UpdateTextBlock(txtSetupCP1HPPressureCal, "");
            UpdateTextBlock(txtSetupCP1LP, "");
            UpdateTextBlock(txtSetupCP1LPPressureCal, "");
            UpdateTextBlock(txtSetupCP2HP, "");
            UpdateTextBlock(txtSetupCP2HP2, "");
            UpdateTextBlock(txtSetupCP2HP2Dev, "");
            UpdateTextBlock(txtSetupCP2HPPressureCal, "");
            UpdateTextBlock(txtSetupCP2LP, "");
            UpdateTextBlock(txtSetupCP2LPPressureCal, "");
            UpdateTextBlock(txtSetupDefrostComp2Run, "");
            UpdateTextBlock(txtSetupDefrostComp2Stop, "");
            UpdateTextBlock(txtSetupDefrostCP2HP, "");
            UpdateTextBlock(txtSetupDefrostCP2LP, "");
            UpdateTextBlock(txtSetupDefrostCP2LPDev, "");
            UpdateTextBlock(txtSetupDefrostDev, "");
            UpdateTextBlock(txtSetupDefrostFanRun, "");
            UpdateTextBlock(txtSetupDefrostFanStop, "");
            UpdateTextBlock(txtSetupDefrostInhale, "");
            UpdateTextBlock(txtSetupDefrostLPRepeat, "");
            UpdateTextBlock(txtSetupDefrostMaxTime, "");
            UpdateTextBlock(txtSetupDefrostOutdoor, "");
            UpdateTextBlock(txtSetupDefrostStop, "");
            UpdateTextBlock(txtSetupDefrostSV4Run, "");
            UpdateTextBlock(txtSetupDefrostSV4Stop, "");
            UpdateTextBlock(txtSetupDefrostSV6Run, "");
            UpdateTextBlock(txtSetupDefrostSV6Stop, "");
            UpdateTextBlock(txtSetupDefrostSV7Run, "");
            UpdateTextBlock(txtSetupDefrostSV7RunDev, "");
            UpdateTextBlock(txtSetupDefrostTemperMaintain, "");
            UpdateTextBlock(txtSetupDrainHeaterDev, "");
            UpdateTextBlock(txtSetupDrainHeaterTemper, "");
            UpdateTextBlock(txtSetupDrainTemperCal, "");
            UpdateTextBlock(txtSetupFanDev, "");
            UpdateTextBlock(txtSetupFanMaximumOutput, "");
            UpdateTextBlock(txtSetupFanMinimumOutput, "");
            UpdateTextBlock(txtSetupFanOutdoorDev, "");
            UpdateTextBlock(txtSetupFanOutdoorTemper, "");
            UpdateTextBlock(txtSetupFanOutputCal, "");
            UpdateTextBlock(txtSetupFanPressure, "");
            UpdateTextBlock(txtSetupFanProportionControl, "");
            UpdateTextBlock(txtSetupFanRun, "");
            UpdateTextBlock(txtSetupFanStop, "");
            UpdateTextBlock(txtSetupFreezeProtectionSensor, "");
            UpdateTextBlock(txtSetupHeatingDrain, "");
            UpdateTextBlock(txtSetupHeatingDrainDev, "");
            UpdateTextBlock(txtSetupInjectTemperCal, "");
            UpdateTextBlock(txtSetupLiquidPreheaterDrain, "");
            UpdateTextBlock(txtSetupLiquidPreheaterDrainDev, "");
            UpdateTextBlock(txtSetupLiquidPreheaterInhale, "");
            UpdateTextBlock(txtSetupLiquidPreheaterInhaleDev, "");
            UpdateTextBlock(txtSetupLPRepeat, "");
            UpdateTextBlock(txtSetupMode, "");
            UpdateTextBlock(txtSetupOutdoorRun, "");
            UpdateTextBlock(txtSetupOutdoorRunDev, "");
            UpdateTextBlock(txtSetupOutdoorTemperCal, "");
            UpdateTextBlock(txtSetupPump, "");
            UpdateTextBlock(txtSetupPumpControlStart, "");
            UpdateTextBlock(txtSetupPumpControlStop, "");
            UpdateTextBlock(txtSetupPumpCoolingDev, "");
            UpdateTextBlock(txtSetupPumpCoolingPressure, "");
            UpdateTextBlock(txtSetupPumpHeatingDev, "");
            UpdateTextBlock(txtSetupPumpHeatingPressure, "");
            UpdateTextBlock(txtSetupPumpMaximumOutput, "");
            UpdateTextBlock(txtSetupPumpMinimumOutput, "");
            UpdateTextBlock(txtSetupPumpOutputCal, "");
            UpdateTextBlock(txtSetupPumpProportionControl, "");
            UpdateTextBlock(txtSetupPumpRun, "");
            UpdateTextBlock(txtSetupPumpStop, "");
            UpdateTextBlock(txtSetupRerunDelay, "");
            UpdateTextBlock(txtSetupRunDelay, "");
            UpdateTextBlock(txtSetupSV1Run, "");
            UpdateTextBlock(txtSetupSV1Stop, "");
            UpdateTextBlock(txtSetupSV5Run, "");
            UpdateTextBlock(txtSetupSV5Stop, "");
            UpdateTextBlock(txtSetupWarn134DischargeHighTemper, "");
            UpdateTextBlock(txtSetupWarn410DischargeHighTemper, "");
            UpdateTextBlock(txtSetupWarnComp1, "");
            UpdateTextBlock(txtSetupWarnComp2, "");
            UpdateTextBlock(txtSetupWarnCompressDefect, "");
            UpdateTextBlock(txtSetupWarnCompressDefectTime, "");
            UpdateTextBlock(txtSetupWarnCoolingInjectHighTemper, "");
            UpdateTextBlock(txtSetupWarnEmergencyShutdown, "");
            UpdateTextBlock(txtSetupWarnFan1, "");
            UpdateTextBlock(txtSetupWarnFan2, "");
            UpdateTextBlock(txtSetupWarnFreezeProtection, "");
            UpdateTextBlock(txtSetupWarnHeatingInjectLowTemper, "");
            UpdateTextBlock(txtSetupWarnHIghTemper, "");
            UpdateTextBlock(txtSetupWarnINT1, "");
            UpdateTextBlock(txtSetupWarnINT2, "");
            UpdateTextBlock(txtSetupWarnLowTemper, "");
            UpdateTextBlock(txtSetupWarnPump, "");
            UpdateTextBlock(txtSetupWarnReverse, "");

            // AO outputs and compressor pressure readings from the status section.
            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");

            UpdateTextBlock(txtSetupFreezeProtectionCal, "");

            UpdateTextBlock(curComp1HP, "");
            UpdateTextBlock(curComp2HP, "");
            UpdateTextBlock(curComp1LP, "");
            UpdateTextBlock(curComp2LP, "");

            // A zero byte and zero mask for each image, including the warning LEDs that UpdateUI
            // drives through SetLEDForWarning.
            SetLEDForSystem(0, 0, imgComp1);
            SetLEDForSystem(0, 0, imgComp2);
            SetLEDForSystem(0, 0, imgDefrost);
            SetLEDForSystem(0, 0, imgDrainHeater);
            SetLEDForSystem(0, 0, imgFan1);
            SetLEDForSystem(0, 0, imgFan2);
            SetLEDForSystem(0, 0, imgPump);
            SetLEDForSystem(0, 0, imgSV1);
            SetLEDForSystem(0, 0, imgSV2);
            SetLEDForSystem(0, 0, imgSV3);
            SetLEDForSystem(0, 0, imgSV4);
            SetLEDForSystem(0, 0, imgSystemCooling);
            SetLEDForSystem(0, 0, imgSystemHeating);
            SetLEDForSystem(0, 0, imgWarn134CompDefect);
            SetLEDForSystem(0, 0, imgWarn134DischargeSnesor);
            SetLEDForSystem(0, 0, imgWarn134InhaleSensor);
            SetLEDForSystem(0, 0, imgWarn134OverHeating);
            SetLEDForSystem(0, 0, imgWarn410CompDefect);
            SetLEDForSystem(0, 0, imgWarn410DischargeSensor);
            SetLEDForSystem(0, 0, imgWarn410InhaleSensor);
            SetLEDForSystem(0, 0, imgWarn410OverHeating);            
            SetLEDForSystem(0, 0, imgWarnAirblower1);
            SetLEDForSystem(0, 0, imgWarnAirblower2);
            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnCoolingInjectHighTemper);
            SetLEDForSystem(0, 0, imgWarnDrainSensor);
            SetLEDForSystem(0, 0, imgWarnEmergencyShutdown);
            SetLEDForSystem(0, 0, imgWarnFreeze);
            SetLEDForSystem(0, 0, imgWarnFreezeProtectionSensor);
            SetLEDForSystem(0, 0, imgWarnHeatingInjectLowTemper);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            SetLEDForSystem(0, 0, imgWarnHP1);
            SetLEDForSystem(0, 0, imgWarnHP1Sensor);
            SetLEDForSystem(0, 0, imgWarnHP2);
            SetLEDForSystem(0, 0, imgWarnHP2Sensor);
            SetLEDForSystem(0, 0, imgWarnInjectSensor);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnLP1);
            SetLEDForSystem(0, 0, imgWarnLP1Sensor);
            SetLEDForSystem(0, 0, imgWarnLP1Unstable);            
            SetLEDForSystem(0, 0, imgWarnLP2);
            SetLEDForSystem(0, 0, imgWarnLP2Sensor);
            SetLEDForSystem(0, 0, imgWarnLP2Unstable);
            SetLEDForSystem(0, 0, imgWarnOutdoorSensor);
            SetLEDForSystem(0, 0, imgWarnPump);
            SetLEDForSystem(0, 0, imgWarnReverse);
            SetLEDForSystem(0, 0, imgSystemCooling);
            SetLEDForSystem(0, 0, imgSystemHeating);

            // Live readings, including the four that UpdateUI replaces with "-" when their sensor
            // is unused.
            UpdateTextBlock(cur134Discharge, "");
            UpdateTextBlock(cur134Inhale, "");
            UpdateTextBlock(curDischarge, "");
            UpdateTextBlock(curFreeze, "");
            UpdateTextBlock(curIn, "");
            UpdateTextBlock(curInhale, "");
            UpdateTextBlock(curOut, "");
            UpdateTextBlock(curOutdoor, "");

            // Accumulated hours and start totals.
            UpdateTextBlock(txtPumpAccumTime, "");
            UpdateTextBlock(txtFan1AccumTime, "");
            UpdateTextBlock(txtFan2AccumTime, "");
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtDefrostCountAccumTime, "");
            UpdateTextBlock(txtComp1CountAccumTime, "");
            UpdateTextBlock(txtComp2CountAccumTime, "");
        }
        #endregion

        #region Setup
        /// <summary>
        /// Mode picker. The list keys are the raw values for address 246, 0 for cooling and 1 for
        /// heating, which is how UpdateUI reads that register.
        /// </summary>
        private void btnSetupMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();

            listValue.Add(0, Res2Str("cooling"));
            listValue.Add(1, Res2Str("heating"));

            // The current value is taken from recent_data[46], following the address-minus-200
            // offset.
            SetupControllerListValue(sender, controller.recent_data[46], 246, false, listValue);
        }

        /// <summary>
        /// Heating drain setpoint at 247, scale 10 over 0 to 90.0℃, the same tenths UpdateUI shows
        /// for that address.
        /// </summary>
        private void btnSetupHeatingDrain_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 247, 10, "0~90.0℃", 0.0, 90.0);
        }

        /// <summary>
        /// Deviation for the heating drain setpoint, 0 to 30.0℃.
        /// </summary>
        private void btnSetupHeatingDrainDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 248, 10, "0~30.0℃", 0.0, 30.0);
        }

        /// <summary>
        /// Cooling drain setpoint at 249. UpdateUI passes this button to ShowControl with true only
        /// in cooling mode.
        /// </summary>
        private void btnSetupCoolingDrain_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 249, 10, "0~90.0℃", 0.0, 90.0);
        }

        private void btnSetupCoolingDrainDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 250, 10, "0~30.0℃", 0.0, 30.0);
        }

        /// <summary>
        /// Seconds timer, range 1 to 250, with 0 as the single matched unused value one below the
        /// minimum. The last argument is true when recent_data[51] already holds 0.
        /// </summary>
        private void btnSetupRunDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 251, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        /// <summary>
        /// Address 406 pairs with recent_data[206], keeping the minus-200 offset. The unit here is
        /// minutes.
        /// </summary>
        private void btnSetupRerunDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 406, 1, Range2Str("1~250", Res2Str("minute")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[206] == 0);
        }

        /// <summary>
        /// Pump use flag at 291, offered as a 0/1 list with the current value from recent_data[91].
        /// </summary>
        private void btnSetupPump_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();

            listValue.Add(0, Res2Str("unused"));
            listValue.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[91], 291, true, listValue);
        }

        private void btnSetupPumpRun_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 292, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[92] == 0);
        }

        private void btnSetupPumpControlStart_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 293, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[93] == 0);
        }

        private void btnSetupPumpControlStop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 294, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[94] == 0);
        }

        private void btnSetupPumpStop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 295, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[95] == 0);
        }

        private void btnSetupFanRun_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 252, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        private void btnSetupSV1Run_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 253, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void btnSetupSV5Run_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 370, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[170] == 0);
        }

        private void btnSetupComp1Run_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 254, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[54] == 0);
        }

        private void btnSetupComp2Run_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 255, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[55] == 0);
        }

        private void btnSetupComp1Stop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 258, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[58] == 0);
        }

        private void btnSetupComp2Stop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 259, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[59] == 0);
        }

        private void btnSetupFanStop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 256, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[56] == 0);
        }

        private void btnSetupSV1Stop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 257, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[57] == 0);
        }

        private void btnSetupSV5Stop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 371, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[171] == 0);
        }

        /// <summary>
        /// Pressure setpoints use scale 10 over -1.0 to 35.0Bar with no unused value.
        /// </summary>
        private void btnSetupCP1HP_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "Bar", 260, 10, "-1.0~35.0Bar", -1.0, 35.0);
        }

        private void btnSetupCP1LP_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "Bar", 261, 10, "-1.0~35.0Bar", -1.0, 35.0);
        }

        private void btnSetupCP2HP_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "Bar", 262, 10, "-1.0~35.0Bar", -1.0, 35.0);
        }

        private void btnSetupCP2LP_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "Bar", 263, 10, "-1.0~35.0Bar", -1.0, 35.0);
        }

        /// <summary>
        /// Repeat counts run from 1 to 10, with 0 as unused.
        /// </summary>
        private void btnSetupLPRepeat_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("count"), 264, 1, Range2Str("1~10", Res2Str("count")), 1, 10, true, 0, Res2Str("unused"), controller.recent_data[64] == 0);
        }

        private void btnSetupOutdoorRun_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 265, 10, "0~90.0℃", 0, 90.0);
        }

        private void btnSetupOutdoorRunDev_Click(object sender, RoutedEventArgs e)
        {
            // Deviation setpoints use 0.1 to 9.9. At scale 10 this corresponds to raw 1 to 99 as
            // UpdateUI reads the register.
            ParameterSetupControllerValue(sender, "℃", 266, 10, "0.1~9.9℃", 0.1, 9.9);
        }

        private void btnSetupCP2HP2_Click(object sender, RoutedEventArgs e)
        {
            // Optional pressure. Raw -11 (shown as -1.1Bar) is the unused marker, just below the
            // -1.0 minimum, and recent_data[67] is compared to it to tell the dialog whether
            // unused is current.
            SetupControllerValue_SingleMatchedValue(sender, "Bar", 267, 10, Range2Str("-1.0~35.0", "Bar"), -1.0, 35.0, true, -11, Res2Str("unused"), controller.recent_data[67] == -11);
        }

        private void btnSetupCP2HP2Dev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "Bar", 268, 10, "0.1~9.9Bar", 0.1, 9.9);
        }

        private void btnSetupCoolingFanRun_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 269, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[69] == 0);
        }

        private void btnSetupCoolingSV4Run_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 270, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[70] == 0);
        }

        private void btnSetupCoolingSV6Run_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 372, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[172] == 0);
        }

        private void btnSetupCoolingComp2Run_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 271, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[71] == 0);
        }

        private void btnSetupCoolingComp2Stop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 272, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[72] == 0);
        }

        private void btnSetupCoolingFanStop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 273, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[73] == 0);
        }

        private void btnSetupCoolingSV4Stop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 274, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[74] == 0);
        }

        private void btnSetupCoolingSV6Stop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 373, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[173] == 0);
        }

        private void btnSetupCoolingCP2HP_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "Bar", 275, 10, "-1.0~35.0Bar", -1.0, 35.0);
        }

        private void btnSetupCoolingCP2LP_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "Bar", 276, 10, "-1.0~35.0Bar", -1.0, 35.0);
        }

        private void btnSetupCoolingLPRepeat_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("count"), 277, 1, Range2Str("1~10", Res2Str("count")), 1, 10, true, 0, Res2Str("unused"), controller.recent_data[77] == 0);
        }

        private void btnSetupCoolingCP2HP2_Click(object sender, RoutedEventArgs e)
        {
            // Cooling counterpart of btnSetupCP2HP2_Click, using address 278 and recent_data[78].
            SetupControllerValue_SingleMatchedValue(sender, "Bar", 278, 10, Range2Str("-1.0~35.0", "Bar"), -1.0, 35.0, true, -11, Res2Str("unused"), controller.recent_data[78] == -11);
        }

        private void btnSetupCoolingCP2HP2Dev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "Bar", 279, 10, "0.1~9.9Bar", 0.1, 9.9);
        }

        private void btnSetupDefrostOutdoor_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 280, 10, "0~90.0℃", 0.0, 90.0);
        }

        private void btnSetupDefrostDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 281, 10, "0~90.0℃", 0, 90.0);
        }

        private void btnSetupDefrostInhale_Click(object sender, RoutedEventArgs e)
        {
            // Defrost inhale temperature allows negative values down to -50.0℃.
            ParameterSetupControllerValue(sender, "℃", 363, 10, "-50.0~50.0℃", -50.0, 50.0);
        }

        private void btnSetupDefrostStop_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 282, 10, "0~90.0℃", 0, 90.0);
        }

        private void btnSetupDefrostTemperMaintain_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 283, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[83] == 0);
        }

        private void btnSetupDefrostMaxTime_Click(object sender, RoutedEventArgs e)
        {
            // Defrost maximum time has no unused value, and UpdateUI shows 0 as "0" minutes.
            ParameterSetupControllerValue(sender, Res2Str("minute"), 284, 1, Range2Str("1~250", Res2Str("minute")), 1, 250);
        }

        private void btnSetupDefrostSV4Run_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 285, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[85] == 0);
        }

        private void btnSetupDefrostSV6Run_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 374, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[174] == 0);
        }

        private void btnSetupDefrostComp2Run_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 286, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[86] == 0);
        }

        private void btnSetupDefrostComp2Stop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 287, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[87] == 0);
        }

        private void btnSetupDefrostFanRun_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 288, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[88] == 0);
        }

        private void btnSetupDefrostFanStop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 289, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[89] == 0);
        }

        private void btnSetupDefrostSV4Stop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 290, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[90] == 0);
        }

        private void btnSetupDefrostSV6Stop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 375, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[175] == 0);
        }

        private void btnSetupDefrostCP2HP_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "Bar", 364, 10, "-1.0~35.0Bar", -1.0, 35.0);
        }

        private void btnSetupDefrostCP2LP_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "Bar", 365, 10, "-1.0~35.0Bar", -1.0, 35.0);
        }

        private void btnSetupDefrostCP2LPDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "Bar", 376, 10, "0.1~9.9Bar", 0.1, 9.9);
        }

        private void btnSetupDefrostLPRepeat_Click(object sender, RoutedEventArgs e)
        {
            // Address 377 is edited here as a plain 1 to 10 count, with no unused option.
            ParameterSetupControllerValue(sender, Res2Str("count"), 377, 1, Range2Str("1~10", Res2Str("count")), 1, 10);
        }

        private void btnSetupDefrostSV7Run_Click(object sender, RoutedEventArgs e)
        {
            // Address 378 is edited in Bar over -1.0 to 35.0, and 379 is its deviation.
            ParameterSetupControllerValue(sender, "Bar", 378, 10, "-1.0~35.0Bar", -1.0, 35.0);
        }

        private void btnSetupDefrostSV7RunDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "Bar", 379, 10, "0.1~9.9Bar", 0.1, 9.9);
        }

        private void btnSetupBPOutdoor_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 296, 10, "0~90.0℃", 0.0, 90.0);
        }

        private void btnSetupBPPressure_Click(object sender, RoutedEventArgs e)
        {
            // Bypass pressure, with the -11 unused marker read through recent_data[97].
            SetupControllerValue_SingleMatchedValue(sender, "Bar", 297, 10, Range2Str("-1.0~35.0", "Bar"), -1.0, 35.0, true, -11, Res2Str("unused"), controller.recent_data[97] == -11);
        }

        private void btnSetupBPPressureDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "Bar", 298, 10, "0.1~9.9Bar", 0.1, 9.9);
        }

        private void btnSetupBPInitialRun_Click(object sender, RoutedEventArgs e)
        {
            // Bypass initial run in minutes, 1 to 10, with 0 as unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 360, 1, Range2Str("1~10", Res2Str("minute")), 1, 10, true, 0, Res2Str("unused"), controller.recent_data[160] == 0);
        }

        private void btnSetupBPTemper_Click(object sender, RoutedEventArgs e)
        {
            // The matched value is passed as -1.0 but compared as raw -1 against recent_data[99].
            // This is the same raw -1 that UpdateUI shows as unused.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 299, 10, Range2Str("0.0~90.0", "℃"), 0.0, 90.0, true, -1.0, Res2Str("unused"), controller.recent_data[99] == -1);
        }

        private void btnSetupBPTemperDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 300, 10, "0.1~9.9℃", 0.1, 9.9);
        }

        private void btnSetupBPEVI1Discharge_Click(object sender, RoutedEventArgs e)
        {
            // EVI discharge threshold with the -201 marker over -20.0 to 90.0℃. Address 385 is its
            // deviation.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 384, 10, Range2Str("-20.0~90.0", "℃"), -20.0, 90.0, true, -201, Res2Str("unused"), controller.recent_data[184] == -201);
        }

        private void btnSetupBPEVI1DischargeDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 385, 10, "0.1~9.9℃", 0.1, 9.9);
        }

        private void btnSetupBPEVI2Discharge_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 386, 10, Range2Str("-20.0~90.0", "℃"), -20.0, 90.0, true, -201, Res2Str("unused"), controller.recent_data[186] == -201);
        }

        private void btnSetupBPEVI2DischargeDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 387, 10, "0.1~9.9℃", 0.1, 9.9);
        }

        private void btnSetupDrainTemperCal_Click(object sender, RoutedEventArgs e)
        {
            // Temperature calibrations, -20.0 to 20.0℃ at scale 10.
            ParameterSetupControllerValue(sender, "℃", 309, 10, "-20.0~20.0℃", -20.0, 20.0);
        }

        private void btnSetupInjectTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 310, 10, "-20.0~20.0℃", -20.0, 20.0);
        }

        private void btnSetupOutdoorTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 311, 10, "-20.0~20.0℃", -20.0, 20.0);
        }

        private void btnSetup410InhaleTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 312, 10, "-20.0~20.0℃", -20.0, 20.0);
        }

        private void btnSetup410DischargeTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 313, 10, "-20.0~20.0℃", -20.0, 20.0);
        }

        private void btnSetup134InhaleTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 314, 10, "-20.0~20.0℃", -20.0, 20.0);
        }

        private void btnSetup134DischargeTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 315, 10, "-20.0~20.0℃", -20.0, 20.0);
        }

        private void btnSetupFreezeProtectionCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 316, 10, "-20.0~20.0℃", -20.0, 20.0);
        }

        private void btnSetupCP1HPPressureCal_Click(object sender, RoutedEventArgs e)
        {
            // Pressure calibrations share the -20.0 to 20.0 range, in Bar.
            ParameterSetupControllerValue(sender, "Bar", 317, 10, "-20.0~20.0Bar", -20.0, 20.0);
        }

        private void btnSetupCP1LPPressureCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "Bar", 318, 10, "-20.0~20.0Bar", -20.0, 20.0);
        }

        private void btnSetupCP2HPPressureCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "Bar", 319, 10, "-20.0~20.0Bar", -20.0, 20.0);
        }

        private void btnSetupCP2LPPressureCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "Bar", 320, 10, "-20.0~20.0Bar", -20.0, 20.0);
        }

        private void btnSetup410DischargeSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();

            listValue.Add(0, Res2Str("unused"));
            listValue.Add(1, Res2Str("used"));

            // Sensor enable list. Choosing 0 makes UpdateUI show "-" for that sensor's live
            // reading.
            SetupControllerListValue(sender, controller.recent_data[105], 305, true, listValue);
        }

        private void btnSetup134InhaleSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();

            listValue.Add(0, Res2Str("unused"));
            listValue.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[106], 306, true, listValue);
        }

        private void btnSetup134DischargeSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();

            listValue.Add(0, Res2Str("unused"));
            listValue.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[107], 307, true, listValue);
        }

        private void btnSetupFreezeProtectionSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();

            listValue.Add(0, Res2Str("unused"));
            listValue.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[108], 308, true, listValue);
        }

        private void btnSetupWarnPump_Click(object sender, RoutedEventArgs e)
        {
            // Warning delay timers, 1 to 250 seconds with 0 as unused, read from recent_data[121]
            // onward.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 321, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[121] == 0);
        }

        private void btnSetupWarnFan1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 322, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[122] == 0);
        }

        private void btnSetupWarnFan2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 323, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[123] == 0);
        }

        private void btnSetupWarnComp1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 324, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[124] == 0);
        }

        private void btnSetupWarnComp2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 325, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[125] == 0);
        }

        private void btnSetupWarnINT1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 326, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[126] == 0);
        }

        private void btnSetupWarnINT2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 327, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[127] == 0);
        }

        private void btnSetupWarnReverse_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 331, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[131] == 0);
        }

        private void btnSetupWarnEmergencyShutdown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 332, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[132] == 0);
        }

        private void btnSetupWarnHighTemper_Click(object sender, RoutedEventArgs e)
        {
            // Warning temperature thresholds, -20.0 to 95.0℃, with -201 as unused.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 339, 10, Range2Str("-20.0~95.0", "℃"), -20.0, 95.0, true, -201, Res2Str("unused"), controller.recent_data[139] == -201);
        }

        private void btnSetupWarnLowTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 340, 10, Range2Str("-20.0~95.0", "℃"), -20.0, 95.0, true, -201, Res2Str("unused"), controller.recent_data[140] == -201);
        }

        private void btnSetupWarnFreezeProtection_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 341, 10, Range2Str("-20.0~95.0", "℃"), -20.0, 95.0, true, -201, Res2Str("unused"), controller.recent_data[141] == -201);
        }

        private void btnSetupWarnCoolingInjectHIghTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 380, 10, Range2Str("-20.0~95.0", "℃"), -20.0, 95.0, true, -201, Res2Str("unused"), controller.recent_data[180] == -201);
        }

        private void btnSetupWarnHeatingInjectLowTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 381, 10, Range2Str("-20.0~95.0", "℃"), -20.0, 95.0, true, -201, Res2Str("unused"), controller.recent_data[181] == -201);
        }

        private void btnSetupWarnCompressDefect_Click(object sender, RoutedEventArgs e)
        {
            // Compressor defect pressure, 0.1 to 35.0Bar, with 0 as unused.
            SetupControllerValue_SingleMatchedValue(sender, "Bar", 382, 10, Range2Str("0.1~35.0", "Bar"), 0.1, 35.0, true, 0, Res2Str("unused"), controller.recent_data[182] == 0);
        }

        private void btnSetupWarnCompressDefectTime_Click(object sender, RoutedEventArgs e)
        {
            // Defect time, 1 to 60 minutes, with no unused value.
            ParameterSetupControllerValue(sender, Res2Str("minute"), 383, 1, Range2Str("1~60", Res2Str("minute")), 1, 60);
        }

        private void btnSetupWarn134DischargeHighTemper_Click(object sender, RoutedEventArgs e)
        {
            // Discharge high temperature, 40.0 to 140.0℃, with 399 (39.9℃) as unused.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 388, 10, Range2Str("40.0~140.0", "℃"), 40.0, 140.0, true, 399, Res2Str("unused"), controller.recent_data[188] == 399);
        }

        private void btnSetupWarn410DischargeHighTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 389, 10, Range2Str("40.0~140.0", "℃"), 40.0, 140.0, true, 399, Res2Str("unused"), controller.recent_data[189] == 399);
        }

        private void btnSetupDrainHeaterTemper_Click(object sender, RoutedEventArgs e)
        {
            // Drain heater temperature and deviation, both at scale 10.
            ParameterSetupControllerValue(sender, "℃", 361, 10, "0.0~90.0℃", 0.0, 90.0);
        }

        private void btnSetupDrainHeaterDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 362, 10, "0.1~9.9℃", 0.1, 9.9);
        }

        private void btnSetupLiquidPreheaterDrain_Click(object sender, RoutedEventArgs e)
        {
            // Preheater temperatures allow -50.0 to 90.0℃.
            ParameterSetupControllerValue(sender, "℃", 366, 10, "-50.0~90.0℃", -50.0, 90.0);
        }

        private void btnSetupLiquidPreheaterDrainDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 367, 10, "0.1~9.9℃", 0.1, 9.9);
        }

        private void btnSetupLiquidPreheaterInhale_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 368, 10, "-50.0~90.0℃", -50.0, 90.0);
        }

        private void btnSetupLiquidPreheaterInhaleDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 369, 10, "0.1~9.9℃", 0.1, 9.9);
        }

        private void btnSetupPumpProportionControl_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();

            listValue.Add(0, Res2Str("unused"));
            listValue.Add(1, Res2Str("used"));

            // Proportional control flag. UpdateUI treats any non-zero value as used.
            SetupControllerListValue(sender, controller.recent_data[190], 390, true, listValue);
        }

        private void btnSetupPumpHeatingPressure_Click(object sender, RoutedEventArgs e)
        {
            // Pump heating and cooling pressures at 396 and 404, with their deviations at 397 and
            // 405.
            ParameterSetupControllerValue(sender, "Bar", 396, 10, "-1.0~35.0Bar", -1.0, 35.0);
        }

        private void btnSetupPumpHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "Bar", 397, 10, "0.1~9.9Bar", 0.1, 9.9);
        }

        private void btnSetupPumpCoolingPressure_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "Bar", 404, 10, "-1.0~35.0Bar", -1.0, 35.0);
        }

        private void btnSetupPumpCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "Bar", 405, 10, "0.1~9.9Bar", 0.1, 9.9);
        }

        private void btnSetupPumpMinimumOutput_Click(object sender, RoutedEventArgs e)
        {
            // Output limits as whole percents, scale 1, 0 to 100.
            ParameterSetupControllerValue(sender, "%", 392, 1, "0~100%", 0, 100);
        }

        private void btnSetupPumpMaximumOutput_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 394, 1, "0~100%", 0, 100);
        }

        private void btnSetupPumpOutputCal_Click(object sender, RoutedEventArgs e)
        {
            // Pump output calibration, -20 to 20 percent at scale 1, shown raw by UpdateUI.
            ParameterSetupControllerValue(sender, "%", 402, 1, "-20~20%", -20, 20);
        }

        private void btnSetupFanProportionControl_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();

            listValue.Add(0, Res2Str("unused"));
            listValue.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[191], 391, true, listValue);
        }

        private void btnSetupFanPressure_Click(object sender, RoutedEventArgs e)
        {
            // Fan control pressure and deviation, in Bar at scale 10.
            ParameterSetupControllerValue(sender, "Bar", 398, 10, "-1.0~35.0Bar", -1.0, 35.0);
        }

        private void btnSetupFanDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "Bar", 399, 10, "0.1~9.9Bar", 0.1, 9.9);
        }

        private void btnSetupFanOutdoorTemper_Click(object sender, RoutedEventArgs e)
        {
            // Fan outdoor temperature, -35.0 to 50.0℃.
            ParameterSetupControllerValue(sender, "℃", 400, 10, "-35.0~50.0℃", -35.0, 50.0);
        }

        private void btnSetupFanOutdoorDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 401, 10, "0.1~9.9℃", 0.1, 9.9);
        }

        private void btnSetupFanMinimumOutput_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 393, 1, "0~100%", 0, 100);
        }

        private void btnSetupFanMaximumOutput_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 395, 1, "0~100%", 0, 100);
        }

        private void btnSetupFanOutputCal_Click(object sender, RoutedEventArgs e)
        {
            // Fan output calibration, with the same -20 to 20 percent range as the pump.
            ParameterSetupControllerValue(sender, "%", 403, 1, "-20~20%", -20, 20);
        }
        #endregion

        #endregion
    }
}
