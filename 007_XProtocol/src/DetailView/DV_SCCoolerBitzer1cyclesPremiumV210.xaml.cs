/*
 * Renders a detail panel for one screw-compressor cooler controller and turns clicks on that panel
 * into setpoint changes. UpdateUI takes the controller's raw byte frame and decodes fixed register
 * addresses through CalAddress into LEDs, animations, text blocks and row heights. It also stores
 * the control method and screw model it reads, so that later steps of the same pass can choose
 * labels. The click handlers read current values from controller.recent_data, work out allowed
 * ranges (some from neighbouring setpoints) and pass them with a target register address to the
 * base-class setup dialogs or to XProtocolManager. Init must run after controller is assigned,
 * because it reads the protocol key to show extra buttons and to set the isV321/isV324 flags that
 * swap several register pairs. While the defrost schedule window is open, each UpdateUI call feeds
 * it, and slot times edited there come back through SetDefrostTimeForDWController.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using Util;
using XLanguage;
using XProtocol.SetupWindows;
using XControls;
using Facilities;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SCCoolerBitzer1cyclesPremiumV210.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SCCoolerBitzer1cyclesPremiumV210 : BaseDetailView
    {
        // 프로토콜 V3.21.1을 적용한다.
        // 프로토콜 V3.24.1을 적용한다.

        // 락볼트형 스크류(정지점:50%, 100%)(V3.2.5 까지 디폴트값, 75%의 경우 50%로 표시함.)
        // JISF형 스크류(정지점, 75%, 100%)
        // 한벨형 스크류(정지점:10%, 50%, 100%)
        private enum SCREW_MODEL : byte { NONE = 0, CSH = 1, HS64, HS74, HANBELL };
        // 운전 모드.(V3.2.6 또는 V3.2.9호환)
        private enum CONTROL_TYPE : byte { NONE = 0, PRESSURE = 1, TEMPERATURE, TEMP_PRESS };

        /// <summary>
        /// Delegate signatures that let ShowUI and ShowGrid post themselves back onto the owning
        /// element's dispatcher, with the same arguments, when they are called from a thread that
        /// does not own the element.
        /// </summary>
        private delegate void ShowUIDelegate(UIElement el, bool b);
        private delegate void ShowGridDelegate(RowDefinition control, bool b);
        /// <summary>
        /// Shows or collapses any UI element from any thread. On the owning thread it sets
        /// Visibility at once; elsewhere it queues a call to itself with BeginInvoke, so the change
        /// only lands after the dispatcher runs that item.
        /// </summary>
        public void ShowUI(UIElement el, bool b)
        {
            // CheckAccess is true only on the thread that created the element. WPF elements may
            // only be touched from that thread, so the direct branch is limited to it.
            if (el.CheckAccess())
            {
                // Collapsed rather than Hidden, so a hidden element also gives up its layout
                // space.
                if (b) el.Visibility = Visibility.Visible;
                else el.Visibility = Visibility.Collapsed;
            }
            else
                el.Dispatcher.BeginInvoke(new ShowUIDelegate(ShowUI), new object[] { el, b });
        }
        /// <summary>
        /// Shows or hides a whole grid row by its height: 45 device-independent pixels when shown
        /// and 0 when hidden. The row's content stays in the tree and is only squeezed to nothing.
        /// UpdateUI uses it for sensor rows such as rdLP, rdHP, rdOP, rdTemp, rdDischarge, rdOil
        /// and rdMP.
        /// </summary>
        private void ShowGrid(RowDefinition control, bool b)
        {
            if (control.CheckAccess())
            {
                // Only the two heights 45 and 0 are ever set here. A row that needs another height
                // would be overwritten on the next UpdateUI pass that touches it.
                if (b) control.Height = new GridLength(45);
                else control.Height = new GridLength(0);
            }
            else
            {
                // BeginInvoke returns at once, so a caller off the UI thread sees the old height
                // until the dispatcher gets to the queued call. Two quick calls with opposite
                // flags run in the order they were queued.
                control.Dispatcher.BeginInvoke(new ShowGridDelegate(ShowGrid), new object[] { control, b });
            }
        }

        /// <summary>
        /// Set once in Init from the protocol key. isV324 swaps the meaning of register pairs
        /// 223/224, 315/316 and 323/324 and of two alarm bits. Either flag widens the high-pressure
        /// ranges in several dialogs from 35.0 to 50.0 bar.
        /// </summary>
        private bool isV321 = false;
        private bool isV324 = false;
        /// <summary>
        /// Non-null only while btnSetupDefrostSchedule_Click is inside ShowDialog. UpdateUI tests
        /// it to decide whether to push clock and schedule data into the chart.
        /// </summary>
        private ScheduleChartWnd defrostScheduleWnd = null;

        /// <summary>
        /// Written by UpdateUI from register 263 and read later in the same pass to choose the
        /// stop-type labels for register 399. It keeps its last value when 263 holds something
        /// other than 0, 1 or 2.
        /// </summary>
        private CONTROL_TYPE mControlType = CONTROL_TYPE.NONE;
        /// <summary>
        /// Written by UpdateUI from register 272 just before the output labels, alarm-step labels
        /// and stage names are chosen from it.
        /// </summary>
        private SCREW_MODEL mScrewType = SCREW_MODEL.NONE;

        /// <summary>
        /// Title for the DI1 alarm-delay dialog. UpdateUI sets it to the fan or pump alarm text
        /// according to register 271, and btnSetupWarnAirblow_Click passes it as the dialog
        /// caption.
        /// </summary>
        private string di1AlarmName;

        /// <summary>
        /// Parameterless constructor, as the XAML designer and tooling need. It still calls Init,
        /// which reads controller.ProtocolKey.
        /// </summary>
        public DV_SCCoolerBitzer1cyclesPremiumV210()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Main constructor. controller must be assigned before Init, because Init reads
        /// controller.ProtocolKey straight away.
        /// </summary>
        public DV_SCCoolerBitzer1cyclesPremiumV210(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            // 디텍일뷰의 상위 판넬을 설정해준다.
            controller = ctrl;

            // 컨트롤러 이름을 설정한다.
            UpdateTextBlock(txtDetailController, controllerName);

            Init();
        }

        /// <summary>
        /// Shows the stop-type and oil-high-temperature buttons for any of the three listed
        /// protocol keys, and records which of two specific keys is in use. For a key outside the
        /// list both flags stay false and the three buttons keep their XAML visibility.
        /// </summary>
        private void Init()
        {
            if (controller.ProtocolKey.Equals("SCDDC470SCREW1CYCLEPREMIUMV220001") ||
                controller.ProtocolKey.Equals("SCDDC470SCREW1CYCLEPREMIUMV321001") ||
                controller.ProtocolKey.Equals("SCDDC470SCREW1CYCLEPREMIUMV324001"))
            {
                ShowControl(btnSetupStopType, true);
                ShowControl(btnSetupWarnOilHighTemper, true);
                ShowControl(btnSetupWarnOilHighTemperDev, true);
                // Each flag is an exact string match, so at most one of isV321 and isV324 can be
                // true. The first listed key leaves both false.
                isV321 = controller.ProtocolKey.Equals("SCDDC470SCREW1CYCLEPREMIUMV321001");
                isV324 = controller.ProtocolKey.Equals("SCDDC470SCREW1CYCLEPREMIUMV324001");
            }
        }

        /// <summary>
        /// Decodes one full frame from the controller into the panel. Every value is read from a
        /// fixed register address through CalAddress, formatted and pushed to a named control. Some
        /// steps depend on earlier ones: ctrlMethod and model are read first, and mScrewType and
        /// mControlType are set before the steps that label stages and stop types.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // NULL 인 경우에는 오류 발생, 최초의 경우에 자료가 없을 수 도 있다.
            if (data == null) return;
            // An empty frame is skipped as well as a null one. Any shorter but non-empty frame is
            // still indexed directly, so callers must supply a frame that covers every address
            // read below.
            if (data.Length == 0) return;

            short iTemp;
            ushort usTemp;
            string strTemp = string.Empty;
            ushort ctrlMethod;
            ushort model;

            // Read at the top because several later steps need them: the unit of the capacity
            // setpoints, the ECO and hot-gas percentages, and the screw model branch. Example:
            // ctrlMethod 1 makes the 258–262 setpoints show ℃, and any other value shows bar.
            ctrlMethod = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 263);
            model = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 272);

            // 007 (H13)
            int iPos = CalAddress.mGetConverterAddressPos(207);
            // Each output register spans two bytes starting at iPos. These eight outputs are all
            // bits of the byte at iPos + 1, from mask 0x01 up to 0x80, and each bit drives one LED
            // image.
            SetLEDForSystem(data[iPos + 1], 0x01, imgOutputFan);
            SetLEDForSystem(data[iPos + 1], 0x02, imgOutputSV);
            SetLEDForSystem(data[iPos + 1], 0x04, imgOutputCMain);
            SetLEDForSystem(data[iPos + 1], 0x08, imgOutputCY);
            SetLEDForSystem(data[iPos + 1], 0x10, imgOutputCD);
            SetLEDForSystem(data[iPos + 1], 0x20, imgOutput1);
            SetLEDForSystem(data[iPos + 1], 0x40, imgOutput2);
            SetLEDForSystem(data[iPos + 1], 0x80, imgOutput3);
            // 008 (H13)
            iPos = CalAddress.mGetConverterAddressPos(208);
            // Register 208 holds the remaining compressor-side outputs in bits 0x01 to 0x40 of its
            // byte at iPos + 1. Bit 0x80 is not shown.
            SetLEDForSystem(data[iPos + 1], 0x01, imgOutput4);
            SetLEDForSystem(data[iPos + 1], 0x02, imgOutputEconomizer);
            SetLEDForSystem(data[iPos + 1], 0x04, imgOutputInjection);
            SetLEDForSystem(data[iPos + 1], 0x08, imgOutputBypass);
            SetLEDForSystem(data[iPos + 1], 0x10, imgOutputOilFan);
            SetLEDForSystem(data[iPos + 1], 0x20, imgOutputOBCT);
            SetLEDForSystem(data[iPos + 1], 0x40, imgOutputDefrost);
            // 009 (H13)
            iPos = CalAddress.mGetConverterAddressPos(209);
            // Register 209 carries only the four condenser fan outputs, in the low four bits.
            SetLEDForSystem(data[iPos + 1], 0x01, imgOutputCF1);
            SetLEDForSystem(data[iPos + 1], 0x02, imgOutputCF2);
            SetLEDForSystem(data[iPos + 1], 0x04, imgOutputCF3);
            SetLEDForSystem(data[iPos + 1], 0x08, imgOutputCF4);

            // The animations test fixed byte indices in the frame directly and do not go through
            // CalAddress. The masks match the LED masks above: defrost 0x40 as imgOutputDefrost,
            // and fan, valve and compressor bits as in register 207.
            if ((data[20] & 0x40) > 0) UpdateAnimation(ani, "Defrost", true);
            else UpdateAnimation(ani, "Defrost", false);
            if ((data[18] & 0x01) > 0) UpdateAnimation(ani, "Evaporator", true);
            else UpdateAnimation(ani, "Evaporator", false);
            if ((data[18] & 0x02) > 0) UpdateAnimation(ani, "SolenoidValve", true);
            else UpdateAnimation(ani, "SolenoidValve", false);
            // The compressor runs if any one of the three compressor-output bits is set (0x04,
            // 0x08 or 0x10). The pipe animation is switched together with it, so refrigerant flow
            // is shown exactly when a compressor stage is on.
            if ((data[18] & 0x04) > 0 ||
                (data[18] & 0x08) > 0 ||
                (data[18] & 0x10) > 0)
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Pipe", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Pipe", false);
            }            
            // The condenser animates when any of the four fan bits is set. Example: data[22] =
            // 0x04 (fan 3 only) still starts it.
            if ((data[22] & 0x01) > 0 ||
                (data[22] & 0x02) > 0 ||
                (data[22] & 0x04) > 0 ||
                (data[22] & 0x08) > 0)
            {
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Condensor", false);
            }

            // 인버터 1 출력 (013 H16)
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 213);
            // Inverter outputs are shown as the raw signed register value followed by a percent
            // sign, with no scaling. Example: 57 shows "57%".
            strTemp = string.Format("{0}%", iTemp);
            UpdateTextBlock(txtAO1, strTemp);
            // 인버터 2 출력 (014 H16)
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 214);
            strTemp = string.Format("{0}%", iTemp);
            UpdateTextBlock(txtAO2, strTemp);

            // 저압 입력 (017 H16)
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 217);
            // Pressures are stored in tenths of a bar. Example: a raw value of 123 becomes 12.3
            // and shows "12.3bar"; a raw value of -5 shows "-0.5bar".
            strTemp = string.Format("{0:F1}bar", iTemp * 0.1);
            UpdateTextBlock(curLP, strTemp); 
            // 고압 입력 (018 H16)
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 218);
            strTemp = string.Format("{0:F1}bar", iTemp * 0.1);
            UpdateTextBlock(curHP, strTemp); 
            // 오일압력(OP) (022 H16)
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 222);
            strTemp = string.Format("{0:F1}bar", iTemp * 0.1);
            UpdateTextBlock(curOP, strTemp); 
            
            // The V3.24 protocol swaps registers 223 and 224: outdoor temperature comes first and
            // discharge second. For all other keys the order is reversed. The same swap appears in
            // the sensor-alarm bits, the sensor-usage registers and the calibration registers
            // below.
            if (isV324)
            {
                // 외기 (023 H16)
                iTemp = CalAddress.mGetConverterAddrToInt16(data, 223);
                strTemp = string.Format("{0:F1}℃", iTemp * 0.1);
                UpdateTextBlock(curTemp, strTemp); // 023
                // 토출온도 (024 H16)
                iTemp = CalAddress.mGetConverterAddrToInt16(data, 224);
                strTemp = string.Format("{0:F1}℃", iTemp * 0.1);
                UpdateTextBlock(curDischarge, strTemp); // 024
            }
            else
            {
                // 토출온도 (023 H16)
                iTemp = CalAddress.mGetConverterAddrToInt16(data, 223);
                strTemp = string.Format("{0:F1}℃", iTemp * 0.1);
                UpdateTextBlock(curDischarge, strTemp); // 023
                // 외기 (024 H16)
                iTemp = CalAddress.mGetConverterAddrToInt16(data, 224);
                strTemp = string.Format("{0:F1}℃", iTemp * 0.1);
                UpdateTextBlock(curTemp, strTemp); // 024
            }
            // 오일온도 (025 H16)
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 225);
            strTemp = string.Format("{0:F1}℃", iTemp * 0.1);
            UpdateTextBlock(curOil, strTemp);
            // 미드압력 (026 H16)
            // 중압( MP)사용 (0)미사용 (1)사용
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 318) == 1)
            {
                // The mid-pressure row is shown and filled only when register 318 (AI7 usage) is
                // 1. Otherwise the row collapses and curMP keeps whatever text it had before. The
                // AI7 step further down sets the same row visibility again from the same register.
                ShowGrid(rdMP, true);
                iTemp = CalAddress.mGetConverterAddrToInt16(data, 226);
                strTemp = string.Format("{0:F1}bar", iTemp * 0.1);
                UpdateTextBlock(curMP, strTemp);
            }
            else
            {
                ShowGrid(rdMP, false);
            }            

            // 제상 남은 시간 (030 H17)
            usTemp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 230);
            // The defrost remaining time uses two registers: minutes from 230 and seconds from
            // 231. Example: 12 and 5 give "12" + minute text + " 5" + second text.
            strTemp = string.Format("{0}{1}", usTemp, Res2Str("minute"));
            usTemp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 231);
            strTemp = string.Format("{0} {1}{2}", strTemp, usTemp, Res2Str("sec"));
            UpdateTextBlock(txtDefrostRemainTime, strTemp); 
            // 제상간격 남은 시간 (032 H16)
            usTemp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 232);
            // Time left until the next defrost, built the same way from an hours register (232)
            // and a minutes register (233).
            strTemp = string.Format("{0}{1}", usTemp, Res2Str("hours"));
            usTemp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 233);
            strTemp = string.Format("{0} {1}{2}", strTemp, usTemp, Res2Str("minute"));
            UpdateTextBlock(txtDefrostCycleRemainTime, strTemp); 
            // 시스템 기동지연 남은 시간 (034 H16)
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 234);
            // The remaining-delay counters 234–241 are shown as raw seconds with no "unused" case,
            // so 0 simply shows as zero seconds.
            strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtStartRemainTime, strTemp); 
            // 1단 동작지연 남은 시간 (035 H16)
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 235);
            strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txt1StepRemainTime, strTemp); 
            // 2단 동작지연 남은 시간 (036 H16)
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 236);
            strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txt2StepRemainTime, strTemp); 
            // 3단 동작지연 남은 시간 (037 H16)
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 237);
            strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txt3StepRemainTime, strTemp); 
            // 4단 동작지연 남은 시간 (038 H16)
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 238);
            strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txt4StepRemainTime, strTemp); 
            // 재기동 지연 남은 시간 (039 H16)
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 239);
            strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtRestartRemainTime, strTemp); 
            // 정지지지연 남은시간 (040 H16)
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 240);
            strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtStopDelayRemainTime, strTemp); 
            // 정전복귀 지연 남은 시간 (041 H16)
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 241);
            strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtPowerReturnRemainTime, strTemp);

            iPos = CalAddress.mGetConverterAddressPos(242);
            // Only bit 0x01 of register 242 is shown, on the remote-input LED, and it goes through
            // the warning LED helper, not the system one.
            SetLEDForWarning(data[iPos + 1], 0x01, imgSystemRemote); // 리모콘입력

            // 구동 상태
            iPos = CalAddress.mGetConverterAddressPos(244);
            // Register 244 is the drive-state word. Bit 0x01 is running and bit 0x02 is forced
            // defrost. imgPower_MouseUp and imgForcedDefrost_MouseUp toggle these same bits using
            // recent_data[44].
            SetImagePowerButton(imgPower, data[iPos + 1], 0x01); // 운전중
            SetImageDefrostButton(imgForcedDefrost, data[iPos + 1], 0x02); // 강제제상중
            SetLEDForSystem(data[iPos + 1], 0x04, imgSystemCooling); // 냉각중            

            // 경보 상태
            iPos = CalAddress.mGetConverterAddressPos(245);
            // Register 245 packs sixteen alarm flags. The first eight come from the byte at iPos +
            // 1, the next eight from the byte at iPos, and each bit has its own LED.
            SetLEDForWarning(data[iPos + 1], 0x01, imgWarnAirblow); // 송풍기 이상
            SetLEDForWarning(data[iPos + 1], 0x02, imgWarnComp); // 압축기 이상
            SetLEDForWarning(data[iPos + 1], 0x04, imgWarnLPInput); // 저압 입력
            SetLEDForWarning(data[iPos + 1], 0x08, imgWarnHPInput); // 고압 입력
            SetLEDForWarning(data[iPos + 1], 0x10, imgWarnINT); // 인터록
            SetLEDForWarning(data[iPos + 1], 0x20, imgWarnOilFlow); // 오일유량 이상
            SetLEDForWarning(data[iPos + 1], 0x40, imgWarnOilLevel); // 오일레벨 이상
            SetLEDForWarning(data[iPos + 1], 0x80, imgWarnOilDP); // 오일 차압
            // From here the masks apply to the byte at iPos. This carries reverse phase, the four
            // condenser fans, LP unstable, HP and differential pressure.
            SetLEDForWarning(data[iPos], 0x01, imgWarnReverse); // 역전
            SetLEDForWarning(data[iPos], 0x02, imgWarnCF1); // 응축기 팬1이상
            SetLEDForWarning(data[iPos], 0x04, imgWarnCF2); // 응축기 팬2이상
            SetLEDForWarning(data[iPos], 0x08, imgWarnCF3); // 응축기 팬3이상
            SetLEDForWarning(data[iPos], 0x10, imgWarnCF4); // 응축기 팬4이상
            SetLEDForWarning(data[iPos], 0x20, imgWarnLPUnstable); // 저압 불안정
            SetLEDForWarning(data[iPos], 0x40, imgWarnHP); // 고압
            SetLEDForWarning(data[iPos], 0x80, imgWarnDP); // 차압
            // 경보 상태
            iPos = CalAddress.mGetConverterAddressPos(246);
            SetLEDForWarning(data[iPos + 1], 0x01, imgWarnLPSensor); // 저압(사용 설정시)
            SetLEDForWarning(data[iPos + 1], 0x02, imgWarnHPSensor); // 고압(사용 설정시)
            SetLEDForWarning(data[iPos + 1], 0x04, imgWarnOPSensor); // 오일압력(사용 설정시)
            // Under V3.24, bit 0x08 of register 246 is the control-temperature sensor and 0x10 is
            // the discharge sensor. Other keys have them the other way round, matching the swapped
            // registers 223/224.
            if (isV324)
            {
                SetLEDForWarning(data[iPos + 1], 0x08, imgWarnControlSensor); // 제어온도
                SetLEDForWarning(data[iPos + 1], 0x10, imgWarnDischargeSensor); // 토출온도 (사용 설정시)
            }
            else
            {
                SetLEDForWarning(data[iPos + 1], 0x08, imgWarnDischargeSensor); // 토출온도 (사용 설정시)
                SetLEDForWarning(data[iPos + 1], 0x10, imgWarnControlSensor); // 제어온도
            }
            SetLEDForWarning(data[iPos + 1], 0x20, imgWarnOilSensor); // 오일온도 (사용 설정시)
            SetLEDForWarning(data[iPos + 1], 0x40, imgWarnLPorMPSensor); // LP 또는 MP 센서의 이상 설정
            SetLEDForWarning(data[iPos + 1], 0x80, imgWarnHPOutdoor); // 외기
            SetLEDForWarning(data[iPos], 0x01, imgWarnDischargeHighTemp); // 토출고온
            SetLEDForWarning(data[iPos], 0x02, imgWarnOilFan); // 오일온도
            SetLEDForWarning(data[iPos], 0x04, imgWarnLowTemp); // 제어저온
            SetLEDForWarning(data[iPos], 0x08, imgWarnHighTemp); // 제어고온
            SetLEDForWarning(data[iPos], 0x10, imgWarnMP); // 중압
            SetLEDForWarning(data[iPos], 0x20, imgWarnWaterFlow); // 구조체 이상
            SetLEDForWarning(data[iPos], 0x40, imgWarnSuperCooling); // 과냉각
            SetLEDForWarning(data[iPos], 0x80, imgWarnMVP); // MVP 이상

            // 정전 복귀 지연
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 248);
            // In the settings registers 248 to 252, 0 means the delay is off and shows the
            // "unused" text. Any other value is seconds. btnSetupPowerReturn_Click and its
            // siblings write 0 for "unused" in the same way.
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetupPowerReturn, strTemp); 
            // 정지지연. 압축기 OFF후, 냉각기FAN 정지지연 시간
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 249);
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetupStopDelay, strTemp); 
            // 압축기 ON 지연
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 250);
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = usTemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompDelay, strTemp); 
            // 압축기 재기동
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 251);
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = usTemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompRestart, strTemp);
            // 응축팬 동작지연
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 252);
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = usTemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCondensorFanDelay, strTemp);
            // ECO 출력시간
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 254);
            // Register 254 mixes sentinels and minutes: -2 shows 100%, -1 shows a fixed stage
            // percentage, 0 shows unused, and a positive value shows minutes. The -1 stage depends
            // on the screw model: model 3 shows 50% and any other model 75%.
            if (iTemp == -2) strTemp = "100%";
            else if (iTemp == -1)
            {
                if (model == 3) strTemp = "50%";
                else strTemp = "75%";
            }
            else if (iTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0}{1}", iTemp, Res2Str("minute"));
            UpdateTextBlock(txtSetupECOOutput, strTemp);
            // 제어온도
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 255);
            strTemp = string.Format("{0:F1}℃", iTemp * 0.1);
            UpdateTextBlock(txtSetupTemp, strTemp);
            // The same control-temperature text also goes to the summary block curSetupTemp, so
            // both places always show the same value after each pass.
            UpdateTextBlock(curSetupTemp, strTemp); // 제어온도 설정 상단 동시 설정.
            // 온도차
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 256);
            strTemp = string.Format("{0:F1}℃", iTemp * 0.1);
            UpdateTextBlock(txtSetupTempDev, strTemp);
            // 저압설정
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 257);
            strTemp = string.Format("{0:F1}bar", iTemp * 0.1);
            UpdateTextBlock(txtSetupLP, strTemp);
            // The low-pressure setpoint is likewise mirrored into the summary block curSetupLP.
            UpdateTextBlock(curSetupLP, strTemp); // 제어저압 설정 상단 동시 설정.
            // 50% 운전
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 258);
            // Registers 258–262 are capacity-stage switch points. They are shown in ℃ only when
            // the control method is 1 (temperature) and in bar for 0 and 2. Example: a raw 35 with
            // method 2 shows "3.5bar".
            if (ctrlMethod == 1) strTemp = string.Format("{0:F1}℃", iTemp * 0.1);
            else strTemp = string.Format("{0:F1}bar", iTemp * 0.1);
            UpdateTextBlock(txtSetup50Run, strTemp);
            // 75% 정지
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 259);
            if (ctrlMethod == 1) strTemp = string.Format("{0:F1}℃", iTemp * 0.1);
            else strTemp = string.Format("{0:F1}bar", iTemp * 0.1);
            UpdateTextBlock(txtSetup75Stop, strTemp);
            // 75% 운전
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 260);
            if (ctrlMethod == 1) strTemp = string.Format("{0:F1}℃", iTemp * 0.1);
            else strTemp = string.Format("{0:F1}bar", iTemp * 0.1);
            UpdateTextBlock(txtSetup75Run, strTemp);
            // 100% 정지
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 261);
            if (ctrlMethod == 1) strTemp = string.Format("{0:F1}℃", iTemp * 0.1);
            else strTemp = string.Format("{0:F1}bar", iTemp * 0.1);
            UpdateTextBlock(txtSetup100Stop, strTemp);
            // 100% 운전
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 262);
            if (ctrlMethod == 1) strTemp = string.Format("{0:F1}℃", iTemp * 0.1);
            else strTemp = string.Format("{0:F1}bar", iTemp * 0.1);
            UpdateTextBlock(txtSetup100Run, strTemp);
            // 제어방법
            if (ctrlMethod == 0)
            {
                // Each control method shows only the setpoint buttons that apply: pressure needs
                // the LP setpoint, temperature needs the temperature setpoint, and the combined
                // mode needs all three. mControlType is stored here because the stop-type step at
                // the end of this method reads it.
                strTemp = Res2Str("pressure");
                ShowControl(btnSetupTemp, false);
                ShowControl(btnSetupTempDev, false);
                ShowControl(btnSetupLP, true);
                mControlType = CONTROL_TYPE.PRESSURE;
            }
            else if (ctrlMethod == 1)
            {
                strTemp = Res2Str("temper");
                ShowControl(btnSetupTemp, true);
                ShowControl(btnSetupTempDev, false);
                ShowControl(btnSetupLP, false);
                mControlType = CONTROL_TYPE.TEMPERATURE;
            }
            else if (ctrlMethod == 2)
            {
                strTemp = Res2Str("temper_pressure");
                ShowControl(btnSetupTemp, true);
                ShowControl(btnSetupTempDev, true);
                ShowControl(btnSetupLP, true);
                mControlType = CONTROL_TYPE.TEMP_PRESS;
            }
            UpdateTextBlock(txtSetupControlType, strTemp); 
            // 송풍기 운전방식
            usTemp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 264);
            // Only 0 (manual) and 1 (auto) have names. Any other value shows the literal
            // "unknown".
            if (usTemp == 0) strTemp = Res2Str("manual");
            else if (usTemp == 1) strTemp = Res2Str("auto");
            else strTemp = "unknown";
            UpdateTextBlock(txtSetupAirblowType, strTemp); 
            // 응축팬 동작단수
            usTemp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 265);
            // 0 turns condenser fan staging off. Other values show as a step count, e.g. 3 shows
            // "3" followed by the step text.
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0}{1}", usTemp, Res2Str("step"));
            UpdateTextBlock(txtSetupCondensorFanStep, strTemp);
            // 응축팬 동작제어방식
            usTemp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 266);
            if (usTemp == 0) strTemp = Res2Str("sequencial");
            else if (usTemp == 1) strTemp = Res2Str("runtime");
            else strTemp = "unknown";
            UpdateTextBlock(txtSetupCondensorFanSwitching, strTemp);
            // 응축팬 동작고압
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 267);
            strTemp = string.Format("{0:F1}bar", iTemp * 0.1);
            UpdateTextBlock(txtSetupCondensorFanHP, strTemp);
            // The condenser-fan operating pressure also fills the summary block curSetupHP, so the
            // top area shows the high-pressure target.
            UpdateTextBlock(curSetupHP, strTemp); // 제어고압 설정 상단 동시 설정.
            // 응축팬 동작고압차
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 268);
            strTemp = string.Format("{0:F1}bar", iTemp * 0.1);
            UpdateTextBlock(txtSetupCondensorFanHPDev, strTemp);
            // 저압방식
            usTemp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 269);
            // Registers 269 and 270 choose between pressure sensor (0) and the "record" source (1)
            // for LP and HP. onPreSetup keeps 269 = 1 and AI7 = MP from being chosen together.
            if (usTemp == 0) strTemp = Res2Str("pressure_sensor");
            else if (usTemp == 1) strTemp = Res2Str("record");
            else strTemp = "unknown";
            UpdateTextBlock(txtSetupLPPressure, strTemp);
            // 고압방식
            usTemp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 270);
            if (usTemp == 0) strTemp = Res2Str("pressure_sensor");
            else if (usTemp == 1) strTemp = Res2Str("record");
            else strTemp = "unknown";
            UpdateTextBlock(txtSetupHPPressure, strTemp);
            // V3.2.9제품선택
            usTemp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 271);
            // Product selection relabels the panel. Unit cooler (0) names DI1 as the fan alarm and
            // chiller (1) as the pump alarm. The alarm name is also kept in di1AlarmName for the
            // alarm-delay dialog title. Other values change nothing here.
            if (usTemp == 0)
            {
                UpdateTextBlock(txtSetupRunType, Res2Str("unit_cooler"));
                UpdateTextBlock(txtCPFanTitle, Res2Str("fan"));
                di1AlarmName = Res2Str("fan_alarm");
                UpdateTextBlock(txtDI1AlarmName, di1AlarmName);
            }
            else if (usTemp == 1)
            {
                UpdateTextBlock(txtSetupRunType, Res2Str("chiller"));
                UpdateTextBlock(txtCPFanTitle, Res2Str("pump"));
                di1AlarmName = Res2Str("pump_alarm");
                UpdateTextBlock(txtDI1AlarmName, di1AlarmName);
            }
            // 스크류모델
            if (model == 0)
            {
                // Register 272 maps 0–3 to CSH, HS64, HS74 and the Hanbell model. Any other value
                // shows "unknown" and sets mScrewType to NONE, which falls into the non-Hanbell
                // labels below.
                strTemp = "CSH";
                mScrewType = SCREW_MODEL.CSH;
            }
            else if (model == 1)
            {
                strTemp = "HS64";
                mScrewType = SCREW_MODEL.HS64;
            }
            else if (model == 2)
            {
                strTemp = "HS74";
                mScrewType = SCREW_MODEL.HS74;
            }
            else if (model == 3)
            {
                strTemp = Res2Str("hanbell");
                mScrewType = SCREW_MODEL.HANBELL;
            }
            else
            {
                strTemp = "unknown";
                mScrewType = SCREW_MODEL.NONE;
            }
            // Hanbell screws use solenoid-valve outputs and 10%/50% capacity stages, so the four
            // outputs are named SV1–SV4 and the stage rows are relabelled. All other models get
            // CR1–CR4 and the 50%/75% stage names.
            if (mScrewType == SCREW_MODEL.HANBELL)
            {
                UpdateTextBlock(txtOutput1, "SV1");
                UpdateTextBlock(txtOutput2, "SV2");
                UpdateTextBlock(txtOutput3, "SV3");
                UpdateTextBlock(txtOutput4, "SV4");
                UpdateTextBlock(txtSetup50or10Run, Res2Str("ten_percent_run"));
                UpdateTextBlock(txtSetup75or50Stop, Res2Str("fifty_percent_stop"));
                UpdateTextBlock(txtSetup75or50Run, Res2Str("fifty_percent_run"));
            }
            else
            {
                UpdateTextBlock(txtOutput1, "CR1");
                UpdateTextBlock(txtOutput2, "CR2");
                UpdateTextBlock(txtOutput3, "CR3");
                UpdateTextBlock(txtOutput4, "CR4");
                UpdateTextBlock(txtSetup50or10Run, Res2Str("fifty_percent_run"));
                UpdateTextBlock(txtSetup75or50Stop, Res2Str("seventy_five_percent_stop"));
                UpdateTextBlock(txtSetup75or50Run, Res2Str("seventy_five_percent_run"));
            }
            UpdateTextBlock(txtSetupScrewType, strTemp);
            // 운전단계
            usTemp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 243);
            // The stage codes in register 243 mean different capacity steps per model. Code 2 is a
            // start step on Hanbell but 25% on the others, and code 3 is 10% versus 50%. The
            // labels are fixed Korean strings, not resource keys, and a code above 5 leaves
            // strTemp unchanged.
            if (mScrewType == SCREW_MODEL.HANBELL)
            {
                if (usTemp == 0) strTemp = "정지단계";
                else if (usTemp == 1) strTemp = "스타트단계";
                else if (usTemp == 2) strTemp = "기동단계";
                else if (usTemp == 3) strTemp = "10%단계";
                else if (usTemp == 4) strTemp = "50%단계";
                else if (usTemp == 5) strTemp = "100%단계";
            }
            else
            {
                if (usTemp == 0) strTemp = "정지단계";
                else if (usTemp == 1) strTemp = "스타트단계";
                else if (usTemp == 2) strTemp = "25%단계";
                else if (usTemp == 3) strTemp = "50%단계";
                else if (usTemp == 4) strTemp = "75%단계";
                else if (usTemp == 5) strTemp = "100%단계";
            }
            UpdateTextBlock(txtCurStep, strTemp);
            // The same stage text goes to two text blocks, txtCurStep and txtStep, so both must be
            // kept in step if the labels change.
            UpdateTextBlock(txtStep, strTemp);
            // 압축기 타입
            usTemp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);
            // Compressor start type: 0 is the Y-delta type and 1 is the part-winding type. Other
            // values show "unknown".
            if (usTemp == 0) strTemp = Res2Str("yd_type");
            else if (usTemp == 1) strTemp = Res2Str("pw_type");
            else strTemp = "unknown";
            UpdateTextBlock(txtSetupCompType, strTemp);
            // 압축기 Y/D
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 274);
            // The Y/D switching time is stored in tenths of a second. Example: 25 shows "2.5"
            // followed by the second text, and 0 shows "unused". btnSetupYDDelay_Click writes with
            // a factor of 10.0 to match.
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0:F1}{1}", usTemp * 0.1, Res2Str("sec"));
            UpdateTextBlock(txtSetupYDDelay, strTemp);
            // 압축기 운전단수
            usTemp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 275);
            // Register 275 has only two codes, shown as fixed Korean step texts. Code 0 and code 1
            // map to two different step counts, and any other value shows "unknown".
            if (usTemp == 0) strTemp = "1단계";
            else if (usTemp == 1) strTemp = "3단계";
            else strTemp = "unknown";
            UpdateTextBlock(txtSetupStep, strTemp);
            // 50% 운전시간
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 276);
            // In registers 276–281, 0 means unused. Register 276 is in minutes and the others are
            // in seconds.
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0}{1}", usTemp, Res2Str("minute"));
            UpdateTextBlock(txtSetup50RunTime, strTemp);
            // 기동시간
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 277);
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetupStartTime, strTemp);
            // 1단동작지연
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 278);
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetup1StepDelay, strTemp);
            // 2단동작지연
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 279);
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetup2StepDelay, strTemp);
            // 3단동작지연
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 280);
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetup3StepDelay, strTemp);
            // 4단동작지연
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 281);
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetup4StepDelay, strTemp);
            // V330STOP출력온도(mduno: 282, H16) V322 STOP_TEMP
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 282);
            // 0 means unused for the stop output temperature. Nonzero values are tenths of a
            // degree, e.g. 855 shows "85.5℃".
            if (iTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0:F1}℃", iTemp * 0.1);
            UpdateTextBlock(txtSetupCompStop, strTemp);
            // V330INJ출력온도(mduno: 283, H16) V322
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 283);
            strTemp = string.Format("{0:F1}℃", iTemp * 0.1);
            UpdateTextBlock(txtSetupInjectionOutputTemp, strTemp);
            // V330INJ정지차온(mduno: 284, H16) V322
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 284);
            strTemp = string.Format("{0:F1}℃", iTemp * 0.1);
            UpdateTextBlock(txtSetupInjectionStopDev, strTemp);
            // V3.2.5INJ출력(mduno: 285, H16)
            usTemp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 285);
            // Injection output mode: 0 unused, 1 by time and 2 by temperature. The dialog in
            // btnSetupInjectionOutput_Click offers the same three codes.
            if (usTemp == 0) strTemp = Res2Str("unused");
            else if (usTemp == 1) strTemp = Res2Str("hours");
            else if (usTemp == 2) strTemp = Res2Str("temper");
            else strTemp = "unknown";
            UpdateTextBlock(txtSetupInjectionOutput, strTemp);
            // V3.2.5INJ출력지연(mduno: 286, H16)
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 286);
            strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetupInjectionDelay, strTemp);

            // 접점종류
            iPos = CalAddress.mGetConverterAddressPos(287);
            // Register 287 gives one contact type per digital input. A set bit shows normally
            // closed ("N.C") and a clear bit normally open ("N.O"). As with the alarm words, the
            // first eight inputs use the byte at iPos + 1 and the next eight the byte at iPos.
            UpdateTextBlock(txtCPFan, (data[iPos +1] & 0x01) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPComp, (data[iPos +1] & 0x02) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPLP, (data[iPos +1] & 0x04) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPHP, (data[iPos +1] & 0x08) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPINT, (data[iPos +1] & 0x10) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPOilFlow, (data[iPos +1] & 0x20) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPOilLevel, (data[iPos +1] & 0x40) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPOilDP, (data[iPos +1] & 0x80) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPOilFan, (data[iPos] & 0x01) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPRP, (data[iPos] & 0x02) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPDefrosting, (data[iPos] & 0x04) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPRemote, (data[iPos] & 0x08) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPCF1, (data[iPos] & 0x10) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPCF2, (data[iPos] & 0x20) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPCF3, (data[iPos] & 0x40) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPCF4, (data[iPos] & 0x80) > 0 ? "N.C" : "N.O");
            // Register 288 carries the last two contact types, water flow and supercooling, in the
            // low bits of its byte at iPos + 1.
            iPos = CalAddress.mGetConverterAddressPos(288);
            UpdateTextBlock(txtCPWF, (data[iPos +1] & 0x01) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPSuperCooling, (data[iPos +1] & 0x02) > 0 ? "N.C" : "N.O");
            // 경보지연 ( 차압 제외 0 ~ 999 ) (0: unused)
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 289);
            // Alarm delays 289–306 follow one rule: 0 shows unused and anything else shows
            // seconds. Each has a matching click handler that writes back with the same
            // 0-for-unused sentinel.
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnAirblow, strTemp);
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 290);
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnComp, strTemp); 
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 291);
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnLPInput, strTemp); 
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 292);
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnHPInput, strTemp); 
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 293);
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnINT, strTemp); 
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 294);
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnOilFlow, strTemp); 
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 295);
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnOilLevel, strTemp); 
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 296);
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnOilDP, strTemp); 
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 297);
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnOilFan, strTemp);
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 298);
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnReverse, strTemp); 
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 299);
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnDefrost, strTemp); 
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 300);
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnRemote, strTemp); 
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 301);
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnCondensorFan1, strTemp); 
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 302);
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnCondensorFan2, strTemp); 
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 303);
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnCondensorFan3, strTemp); 
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 304);
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnCondensorFan4, strTemp); 
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 305);
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnWaterFlow, strTemp); 
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 306);
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnSuperCooling, strTemp); 
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 307);
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0}{1}", usTemp, Res2Str("count"));
            UpdateTextBlock(txtSetupWarnLPUnstable, strTemp); 
            // 차압설정(미사용시 0) 
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 308);
            // A differential-pressure setpoint of 0 means the check is off. Otherwise it is tenths
            // of a bar, e.g. 15 shows "1.5bar".
            if (iTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0:F1}bar", iTemp * 0.1);
            UpdateTextBlock(txtSetupWarnDP, strTemp); 
            // 차압지연 
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 309);
            // The differential-pressure delay has no unused case, so 0 shows as zero seconds.
            strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnDPDelay, strTemp); 
            // 고온경보설정 
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 310);
            // For the temperature alarms, -451 is the "unused" sentinel, not a real reading. Any
            // other value is tenths of a degree. The two alarm dialogs pass -451.0 as their unused
            // value to match.
            if (iTemp == -451) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0:F1}℃", iTemp * 0.1);
            UpdateTextBlock(txtSetupWarnHighTemp, strTemp); 
            // 저온경보설정 
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 311);
            if (iTemp == -451) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0:F1}℃", iTemp * 0.1);
            UpdateTextBlock(txtSetupWarnLowTemp, strTemp); 
            // 저압센서사용여부 
            usTemp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 312);
            // Sensor usage registers 312–317 both label the setting and show or collapse the
            // matching live-reading row. Only 0 and 1 are handled, so other values leave the row
            // height as it was.
            if (usTemp == 0)
            {
                strTemp = Res2Str("unused");
                ShowGrid(rdLP, false);
            }
            else if (usTemp == 1)
            {
                strTemp = Res2Str("used");
                ShowGrid(rdLP, true);
            }
            UpdateTextBlock(txtSetupLPSensor, strTemp); 
            // 고압센서사용여부 
            usTemp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 313);
            if (usTemp == 0)
            {
                strTemp = Res2Str("unused");
                ShowGrid(rdHP, false);
            }
            else if (usTemp == 1)
            {
                strTemp = Res2Str("used");
                ShowGrid(rdHP, true);
            }
            UpdateTextBlock(txtSetupHPSensor, strTemp); 
            // 오일압센서사용여부 
            usTemp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 314);
            if (usTemp == 0)
            {
                strTemp = Res2Str("unused");
                ShowGrid(rdOP, false);
            }
            else if (usTemp == 1)
            {
                strTemp = Res2Str("used");
                ShowGrid(rdOP, true);
            }
            UpdateTextBlock(txtSetupOPSensor, strTemp); 

            // With V3.24, register 315 is the control-temperature sensor and 316 the discharge
            // sensor. Without it they are reversed. The click handlers for these two sensors apply
            // the same swap when they choose an address.
            if (isV324)
            {
                // 제어온도사용여부 
                usTemp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 315);
                if (usTemp == 0)
                {
                    strTemp = Res2Str("unused");
                    ShowGrid(rdTemp, false);
                }
                else if (usTemp == 1)
                {
                    strTemp = Res2Str("used");
                    ShowGrid(rdTemp, true);
                }
                UpdateTextBlock(txtSetupControlSensor, strTemp);
                // 토출온도사용여부 
                usTemp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 316);
                if (usTemp == 0)
                {
                    strTemp = Res2Str("unused");
                    ShowGrid(rdDischarge, false);
                }
                else if (usTemp == 1)
                {
                    strTemp = Res2Str("used");
                    ShowGrid(rdDischarge, true);
                }
                UpdateTextBlock(txtSetupDischargeSensor, strTemp);
            }
            else
            {
                // 토출온도사용여부 
                usTemp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 315);
                if (usTemp == 0)
                {
                    strTemp = Res2Str("unused");
                    ShowGrid(rdDischarge, false);
                }
                else if (usTemp == 1)
                {
                    strTemp = Res2Str("used");
                    ShowGrid(rdDischarge, true);
                }
                UpdateTextBlock(txtSetupDischargeSensor, strTemp);
                // 제어온도사용여부 
                usTemp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 316);
                if (usTemp == 0)
                {
                    strTemp = Res2Str("unused");
                    ShowGrid(rdTemp, false);
                }
                else if (usTemp == 1)
                {
                    strTemp = Res2Str("used");
                    ShowGrid(rdTemp, true);
                }
                UpdateTextBlock(txtSetupControlSensor, strTemp);
            }            
            // 오일온도사용여부 
            usTemp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 317);
            if (usTemp == 0) 
            {
                strTemp = Res2Str("unused");
                ShowGrid(rdOil, false);
            }
            else if (usTemp == 1) 
            {
                strTemp = Res2Str("used");
                ShowGrid(rdOil, true);
            }
            UpdateTextBlock(txtSetupOilSensor, strTemp); 
            // LP 또는 MP 센서의 이상 설정(AI7사용여부) 
            usTemp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 318);
            // Register 318 selects what analog input 7 measures. LP hides the mid-pressure row and
            // MP shows it, and the alarm hint text changes with it. Only 0 and 1 are handled.
            if (usTemp == 0)
            {
                strTemp = "LP";
                ShowGrid(rdMP, false);
                UpdateTextBlock(txtAlarmLPorMP, Res2Str("check_lp_outdoor_sensor"));
            }
            else if (usTemp == 1)
            {
                strTemp = "MP";
                ShowGrid(rdMP, true);
                UpdateTextBlock(txtAlarmLPorMP, Res2Str("check_mp_sensor"));
            }
            UpdateTextBlock(txtSetupAI7, strTemp);
            // 저압(구) 보정
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 320);
            // Calibration offsets 320–326 are signed tenths. Example: -3 shows "-0.3bar". The
            // dialogs allow -9.9 to 9.9.
            strTemp = string.Format("{0:F1}bar", iTemp * 0.1);
            UpdateTextBlock(txtSetupLPCal, strTemp); 
            // 고압(구) 보정
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 321);
            strTemp = string.Format("{0:F1}bar", iTemp * 0.1);
            UpdateTextBlock(txtSetupHPCal, strTemp); 
            // 오일압(구) 보정
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 322);
            strTemp = string.Format("{0:F1}bar", iTemp * 0.1);
            UpdateTextBlock(txtSetupOPCal, strTemp); 
            // The temperature calibration pair 323/324 follows the same V3.24 swap as the readings
            // and sensor flags above.
            if (isV324)
            {
                // 제어온도 보정
                iTemp = CalAddress.mGetConverterAddrToInt16(data, 323);
                strTemp = string.Format("{0:F1}℃", iTemp * 0.1);
                UpdateTextBlock(txtSetupControlTempCal, strTemp);
                // 토출온도 보정
                iTemp = CalAddress.mGetConverterAddrToInt16(data, 324);
                strTemp = string.Format("{0:F1}℃", iTemp * 0.1);
                UpdateTextBlock(txtSetupDischargeTempCal, strTemp);
            }
            else
            {
                // 토출온도 보정
                iTemp = CalAddress.mGetConverterAddrToInt16(data, 323);
                strTemp = string.Format("{0:F1}℃", iTemp * 0.1);
                UpdateTextBlock(txtSetupDischargeTempCal, strTemp);
                // 제어온도 보정
                iTemp = CalAddress.mGetConverterAddrToInt16(data, 324);
                strTemp = string.Format("{0:F1}℃", iTemp * 0.1);
                UpdateTextBlock(txtSetupControlTempCal, strTemp);
            }
            // 오일온도 보정
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 325);
            strTemp = string.Format("{0:F1}℃", iTemp * 0.1);
            UpdateTextBlock(txtSetupOilTempCal, strTemp); 
            // 중압 보정
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 326);
            strTemp = string.Format("{0:F1}bar", iTemp * 0.1);
            UpdateTextBlock(txtSetupMPCal, strTemp); 
            // 제상방식
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 328);
            // Defrost method codes 0–3: unused, heater, natural and hot gas. Any other value shows
            // "unknown".
            if (usTemp == 0) strTemp = Res2Str("unused");
            else if (usTemp == 1) strTemp = Res2Str("heater");
            else if (usTemp == 2) strTemp = Res2Str("natural");
            else if (usTemp == 3) strTemp = Res2Str("hotgas");
            else strTemp = "unknown";
            UpdateTextBlock(txtSetupDefrostType, strTemp); 
            // 제상운전방식
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 329);
            // Defrost trigger codes 0–3: cycle, input, cycle count and compressor run time.
            if (usTemp == 0) strTemp = Res2Str("cycle");
            else if (usTemp == 1) strTemp = Res2Str("input");
            else if (usTemp == 2) strTemp = Res2Str("cycle_count");
            else if (usTemp == 3) strTemp = Res2Str("comp_run_time");
            else strTemp = "unknown";
            UpdateTextBlock(txtSetupDefrostRun, strTemp); 
            // 제상주기
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 330);
            // Defrost cycle, time and count are shown raw, in hours, minutes and counts. Zero has
            // no special meaning here.
            strTemp = string.Format("{0}{1}", usTemp, Res2Str("hours"));
            UpdateTextBlock(txtSetupDefrostCycle, strTemp); 
            // 제상시간
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 331);
            strTemp = string.Format("{0}{1}", usTemp, Res2Str("minute"));
            UpdateTextBlock(txtSetupDefrostTime, strTemp); 
            // 제상횟수
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 332);
            strTemp = string.Format("{0}{1}", usTemp, Res2Str("count"));
            UpdateTextBlock(txtSetupDefrostCount, strTemp);
            // 제상 후 송풍 지연 타이머
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 353);
            // The after-defrost delays 353–355 are in minutes, and 0 shows unused.
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0}{1}", usTemp, Res2Str("minute"));
            UpdateTextBlock(txtSetupAfterAirblowDelay, strTemp);
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 354);
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0}{1}", usTemp, Res2Str("minute"));
            UpdateTextBlock(txtSetupAfterCoolingDelay, strTemp);
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 355);
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0}{1}", usTemp, Res2Str("minute"));
            UpdateTextBlock(txtSetupAfterHighTemp, strTemp);
            // 오일팬 온도
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 356);
            // Oil fan and OBCT settings 356–359 are signed tenths of a degree. The dialogs allow
            // -45.0 to 100.0 for the set temperatures and 0.1 to 9.9 for the differentials.
            strTemp = string.Format("{0:F1}℃", iTemp * 0.1);
            UpdateTextBlock(txtSetupOilFanTemp, strTemp);
            // 오일팬 온도차
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 357);
            strTemp = string.Format("{0:F1}℃", iTemp * 0.1);
            UpdateTextBlock(txtSetupOilFanTempDev, strTemp);
            // OBCT 설정온도
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 358);
            strTemp = string.Format("{0:F1}℃", iTemp * 0.1);
            UpdateTextBlock(txtSetupOBCTTemp, strTemp);
            // OBCT 작동 온도차
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 359);
            strTemp = string.Format("{0:F1}℃", iTemp * 0.1);
            UpdateTextBlock(txtSetupOBCTTempDev, strTemp);

            // 송풍 누적시간
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 364);
            // Accumulated run times are unsigned hours, so one register holds up to 65535 hours
            // before it wraps.
            strTemp = string.Format("{0}{1}", usTemp, Res2Str("hours"));
            UpdateTextBlock(txtAccumTimeAirblow, strTemp); 
            // 압축기 누적시간
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 365);
            strTemp = string.Format("{0}{1}", usTemp, Res2Str("hours"));
            UpdateTextBlock(txtAccumTimeComp, strTemp); 
            // 응축팬1 누적시간
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 366);
            strTemp = string.Format("{0}{1}", usTemp, Res2Str("hours"));
            UpdateTextBlock(txtAccumTimeCondensorFan1, strTemp); 
            // 응축팬2 누적시간
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 367);
            strTemp = string.Format("{0}{1}", usTemp, Res2Str("hours"));
            UpdateTextBlock(txtAccumTimeCondensorFan2, strTemp); 
            // 응축팬3 누적시간
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 368);
            strTemp = string.Format("{0}{1}", usTemp, Res2Str("hours"));
            UpdateTextBlock(txtAccumTimeCondensorFan3, strTemp); 
            // 응축팬4 누적시간
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 369);
            strTemp = string.Format("{0}{1}", usTemp, Res2Str("hours"));
            UpdateTextBlock(txtAccumTimeCondensorFan4, strTemp); 
            // 인버터1 출력
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 374);
            // Each inverter output can follow the control temperature (0), LP (1) or HP (2).
            if (usTemp == 0) strTemp = Res2Str("control_temper");
            else if (usTemp == 1) strTemp = "LP";
            else if (usTemp == 2) strTemp = "HP";
            else strTemp = "unknown";
            UpdateTextBlock(txtSetupAO1, strTemp);
            // 인버터2 출력
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 375);
            if (usTemp == 0) strTemp = Res2Str("control_temper");
            else if (usTemp == 1) strTemp = "LP";
            else if (usTemp == 2) strTemp = "HP";
            else strTemp = "unknown";
            UpdateTextBlock(txtSetupAO2, strTemp);
            // 기록온도 상한
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 382);
            strTemp = string.Format("{0:F1}℃", iTemp * 0.1);
            UpdateTextBlock(txtSetupTempUpperLimit, strTemp);
            // 기록온도 하한
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 383);
            strTemp = string.Format("{0:F1}℃", iTemp * 0.1);
            UpdateTextBlock(txtSetupTempLowerLimit, strTemp);
            // 기록압력 하한
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 384);
            strTemp = string.Format("{0:F1}bar", iTemp * 0.1);
            UpdateTextBlock(txtSetupPressureLowerLimit, strTemp);
            // 기록압력 상한
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 385);
            strTemp = string.Format("{0:F1}bar", iTemp * 0.1);
            UpdateTextBlock(txtSetupPressureUpperLimit, strTemp);
            // 컨트롤센서 횟수
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 386);
            // The control sensor count is shown as a plain signed number followed by the times
            // text.
            strTemp = string.Format("{0}{1}", iTemp, Res2Str("times"));
            UpdateTextBlock(txtSetupControlSensorAccm, strTemp);
            // V3.2.9고압설정
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 390);
            strTemp = string.Format("{0:F1}bar", iTemp * 0.1);
            UpdateTextBlock(txtSetupWarnHP, strTemp);
            // 운전대기 유무 (기동후 정지)
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 391);
            // Register 391 holds a stop-after-start wait in seconds, and 0 shows unused.
            if (usTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetupStopAfterStart, strTemp);
            // V3.2.5HOTGAS LSV 제어(사용여부)
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 392);
            if (usTemp == 0) strTemp = Res2Str("unused");
            else if (usTemp == 1) strTemp = Res2Str("used");
            else strTemp = "unknown";
            UpdateTextBlock(txtSetupHotGasLSV, strTemp);
            // V3.2.5HOTGAS 공급(압축기 용량)
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 393);
            // The hot-gas supply capacity codes 1 and 2 mean different stages per model. Code 1 is
            // 50% or 10% and code 2 is 75% or 50%, with model 3 taking the second value each time.
            // Code 3 is 100% on both.
            if (model != 3)
            {
                if (usTemp == 0) strTemp = Res2Str("unused");
                else if (usTemp == 1) strTemp = "50%";
                else if (usTemp == 2) strTemp = "75%";
                else if (usTemp == 3) strTemp = "100%";
                else strTemp = "unknown";
            }
            else
            {
                if (usTemp == 0) strTemp = Res2Str("unused");
                else if (usTemp == 1) strTemp = "10%";
                else if (usTemp == 2) strTemp = "50%";
                else if (usTemp == 3) strTemp = "100%";
                else strTemp = "unknown";
            }
            UpdateTextBlock(txtSetupHotGasComp, strTemp);
            // V3.2.9중압설정
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 394);
            // 0 means unused for the mid-pressure alarm. Other values are tenths of a bar.
            if (iTemp == 0) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0:F1}bar", iTemp * 0.1);
            UpdateTextBlock(txtSetupWarnMP, strTemp);
            // V3.2.9중압경보지연
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 395);
            strTemp = string.Format("{0}{1}", usTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetupWarnMPDelay, strTemp);
            // DI6 OFS/MPV 설정(올라감)mduno: 396, H16
            usTemp = CalAddress.mGetConverterAddrToUInt16(data, 396);
            // Register 396 changes what digital input 6 means. OFS relabels it as oil flow and MPV
            // relabels the input and its alarm to MPV. btnSetupWarnOilFlow_Click reads
            // recent_data[196] to pick the matching dialog title.
            if (usTemp == 0)
            {
                UpdateTextBlock(txtSetupDI6, "OFS");
                UpdateTextBlock(txtCPOilFlowTitle, Res2Str("oil_flow"));
                UpdateTextBlock(txtSetupWarnOilFlowText, Res2Str("oil_flow_alarm"));
            }
            else if (usTemp == 1)
            {
                UpdateTextBlock(txtSetupDI6, "MPV");
                UpdateTextBlock(txtCPOilFlowTitle, "MPV");
                UpdateTextBlock(txtSetupWarnOilFlowText, "MPV");
            }

            // 스케줄 설정
            if (defrostScheduleWnd != null)
            {
                // Runs only while the schedule dialog is open. Bytes 4 and 6 of the frame go to
                // the chart's clock, and each slot gets its hour byte, its minute byte and the raw
                // byte at index 266.
                defrostScheduleWnd.scheduleChart.SetCurrentTime(data[4], data[6]);
                // The hour registers 333–342 lie two bytes apart, starting at iPos, and the minute
                // registers 343–352 start 20 bytes later. Example: slot 3 takes its hour from iPos
                // + 4 (register 335) and its minute from iPos + 24 (register 345).
                iPos = CalAddress.mGetConverterAddressPos(333) + 1;
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, data[iPos], data[iPos + 20], data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, data[iPos + 2], data[iPos + 22], data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, data[iPos + 4], data[iPos + 24], data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, data[iPos + 6], data[iPos + 26], data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, data[iPos + 8], data[iPos + 28], data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, data[iPos + 10], data[iPos + 30], data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, data[iPos + 12], data[iPos + 32], data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, data[iPos + 14], data[iPos + 34], data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, data[iPos + 16], data[iPos + 36], data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(10, data[iPos + 18], data[iPos + 38], data[266]);
            }

            // 오일투입 고온 (397 H16)
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 397);
            // -1 is the unused sentinel for the oil-injection high temperature.
            // btnSetupWarnOilHighTemper_Click passes -1.0 as its unused value to match.
            if (iTemp == -1) strTemp = Res2Str("unused");
            else strTemp = string.Format("{0:F1}℃", iTemp * 0.1);
            UpdateTextBlock(txtSetupWarnOilHighTemper, strTemp);
            // 오일투입 고온차 // 398
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 398);
            strTemp = string.Format("{0:F1}℃", iTemp * 0.1);
            UpdateTextBlock(txtSetupWarnOilHighTemperDev, strTemp);
            // 단수동작 정지 조건 설정
            usTemp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 399);
            // mControlType was set from register 263 earlier in this same call, so this step must
            // stay after the control-method step. Temperature control names stop code 1 and 2 as
            // temperature-based, and every other method names them as pressure-based.
            if (mControlType == CONTROL_TYPE.TEMPERATURE)
            {
                switch (usTemp)
                {
                    case 0:
                        UpdateTextBlock(txtSetupStopType, Res2Str("time"));
                        break;
                    case 1:
                        UpdateTextBlock(txtSetupStopType, Res2Str("temper"));
                        break;
                    case 2:
                        UpdateTextBlock(txtSetupStopType, Res2Str("time_temp"));
                        break;
                    default:
                        UpdateTextBlock(txtSetupStopType, "unknown");
                        break;
                }
            }
            else
            {
                switch (usTemp)
                {
                    case 0:
                        UpdateTextBlock(txtSetupStopType, Res2Str("time"));
                        break;
                    case 1:
                        UpdateTextBlock(txtSetupStopType, Res2Str("pressure"));
                        break;
                    case 2:
                        UpdateTextBlock(txtSetupStopType, Res2Str("time_press"));
                        break;
                    default:
                        UpdateTextBlock(txtSetupStopType, "unknown");
                        break;
                }
            }
        }

        /// <summary>
        /// Toggles running through bit 0x01 of drive register 244. The current word comes from
        /// recent_data[44], the cached copy of register 244.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else SetupChangePowerValue((UInt16)244, (UInt16)controller.recent_data[44], (UInt16)0x01);
        }

        /// <summary>
        /// Toggles forced defrost through bit 0x02 of the same drive register 244.
        /// </summary>
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else SetupChangeDefrostValue((UInt16)244, (UInt16)controller.recent_data[44], (byte)0x02);
        }

        /// <summary>
        /// recent_data is indexed by register address minus 200 throughout these handlers, so [63]
        /// is the control method (263) and [58] the 50% run point (258). With temperature control,
        /// the setpoint must stay one step below the 50% run point. Example: [58] = 50 allows up to
        /// 4.9℃. Method 0 does nothing, and UpdateUI hides this button then.
        /// </summary>
        private void btnSetupTemp_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[63] == 1)
            {
                string hintText = Range2Str(string.Format("-45.0~{0:F1}", (controller.recent_data[58] - 1) * 0.1), "℃");
                SetupControllerValue(Res2Str("set_temp"), txtSetupTemp.Text, "℃", (UInt16)255, 10.0, hintText, -50.0, (controller.recent_data[58] - 1) * 0.1);
            }
            else if (controller.recent_data[63] == 2)
                SetupControllerValue(Res2Str("set_temp"), txtSetupTemp.Text, "℃", (UInt16)255, 10.0, Range2Str("-45.0~100.0", "℃"), -50.0, 100.0);
        }

        private void btnSetupTempDev_Click(object sender, RoutedEventArgs e)
        {
            // The temperature differential is stored in tenths, so the factor 10.0 turns an entry
            // of 2.5 into 25.
            SetupControllerValue(Res2Str("temper_dev"), txtSetupTempDev.Text, "℃", (UInt16)256, 10.0, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        /// <summary>
        /// Only the pressure and combined methods use an LP setpoint. The upper bound is one step
        /// below the 50% run point: [58] = 30 allows up to 2.9 bar. Method 1 does nothing, and
        /// UpdateUI hides this button then.
        /// </summary>
        private void btnSetupLP_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[63] == 0 ||
                controller.recent_data[63] == 2)
            {
                string hintText = Range2Str(string.Format("-1.0~{0:F1}", (controller.recent_data[58] - 1) * 0.1), "bar");
                SetupControllerValue(Res2Str("lp_set"), txtSetupLP.Text, "bar", (UInt16)257, 10.0, hintText, -1.0, (controller.recent_data[58] - 1) * 0.1);
            }
        }

        /// <summary>
        /// Capacity setpoints 257–262 must rise in order, and each dialog takes its bounds from the
        /// neighbouring cached values. For the 50% run point the lower neighbour is the LP setpoint
        /// ([57]) in pressure modes and the temperature setpoint ([55]) in temperature mode, and
        /// the upper neighbour is the 75% stop point ([59]).
        /// </summary>
        private void btnSetup50Run_Click(object sender, RoutedEventArgs e)
        {
            string hintText;
            if (controller.recent_data[63] == 0 ||
                controller.recent_data[63] == 2)
            {
                hintText = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[57] * 0.1, controller.recent_data[59] * 0.1), "bar");
                // The accepted minimum is one tenth above the lower neighbour. Example: [57] = 15
                // and [59] = 40 allow 1.6 to 4.0 bar.
                SetupControllerValue(Res2Str("fifty_percent_run"), txtSetup50Run.Text, "bar", (UInt16)258, 10.0, hintText, (controller.recent_data[57] + 1) * 0.1, controller.recent_data[59] * 0.1);
            }
            else if (controller.recent_data[63] == 1)
            {
                hintText = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[55] * 0.1, controller.recent_data[59] * 0.1), "℃");
                SetupControllerValue(Res2Str("fifty_percent_run"), txtSetup50Run.Text, "℃", (UInt16)258, 10.0, hintText, (controller.recent_data[55] + 1) * 0.1, controller.recent_data[59] * 0.1);
            }
        }

        /// <summary>
        /// The 75% stop point may range from the 50% run point up to one step below the 75% run
        /// point. Example: [58] = 30 and [60] = 45 accept 3.0 to 4.4.
        /// </summary>
        private void btnSetup75Stop_Click(object sender, RoutedEventArgs e)
        {
            string hintText;
            if (controller.recent_data[63] == 0 ||
                controller.recent_data[63] == 2)
            {
                hintText = Range2Str(string.Format("{0:F1}~{1:F1}", (controller.recent_data[58]) * 0.1, (controller.recent_data[60]) * 0.1), "bar");
                SetupControllerValue(Res2Str("seventy_five_percent_stop"), txtSetup75Stop.Text, "bar", (UInt16)259, 10.0, hintText, controller.recent_data[58] * 0.1, (controller.recent_data[60] - 1) * 0.1);
            }
            else if (controller.recent_data[63] == 1)
            {
                hintText = Range2Str(string.Format("{0:F1}~{1:F1}", (controller.recent_data[58]) * 0.1, (controller.recent_data[60]) * 0.1), "℃");
                SetupControllerValue(Res2Str("seventy_five_percent_stop"), txtSetup75Stop.Text, "℃", (UInt16)259, 10.0, hintText, controller.recent_data[58] * 0.1, (controller.recent_data[60] - 1) * 0.1);
            }
        }

        /// <summary>
        /// The 75% run point lies above the 75% stop point and at most at the 100% stop point.
        /// Example: [59] = 40 and [61] = 55 give 4.1 to 5.5.
        /// </summary>
        private void btnSetup75Run_Click(object sender, RoutedEventArgs e)
        {
            string hintText;
            if (controller.recent_data[63] == 0 ||
                controller.recent_data[63] == 2)
            {
                hintText = Range2Str(string.Format("{0:F1}~{1:F1}", (controller.recent_data[59] + 1) * 0.1, (controller.recent_data[61] * 0.1)), "bar");
                SetupControllerValue(Res2Str("seventy_five_percent_run"), txtSetup75Run.Text, "bar", (UInt16)260, 10.0, hintText, (controller.recent_data[59] + 1) * 0.1, controller.recent_data[61] * 0.1);
            }
            else if (controller.recent_data[63] == 1)
            {
                hintText = Range2Str(string.Format("{0:F1}~{1:F1}", (controller.recent_data[59] + 1) * 0.1, (controller.recent_data[61] * 0.1)), "℃");
                SetupControllerValue(Res2Str("seventy_five_percent_run"), txtSetup75Run.Text, "℃", (UInt16)260, 10.0, hintText, (controller.recent_data[59] + 1) * 0.1, controller.recent_data[61] * 0.1);
            }
        }

        /// <summary>
        /// The 100% stop point runs from the 75% run point to one step below the 100% run point.
        /// Example: [60] = 45 and [62] = 70 give 4.5 to 6.9.
        /// </summary>
        private void btnSetup100Stop_Click(object sender, RoutedEventArgs e)
        {
            string hintText;
            if (controller.recent_data[63] == 0 ||
                controller.recent_data[63] == 2)
            {
                hintText = Range2Str(string.Format("{0:F1}~{1:F1}", (controller.recent_data[60]) * 0.1, (controller.recent_data[62] - 1) * 0.1), "bar");
                SetupControllerValue(Res2Str("one_hundred_percent_stop"), txtSetup100Stop.Text, "bar", (UInt16)261, 10.0, hintText, (controller.recent_data[60]) * 0.1, (controller.recent_data[62] - 1) * 0.1);
            }
            else if (controller.recent_data[63] == 1)
            {
                hintText = Range2Str(string.Format("{0:F1}~{1:F1}", (controller.recent_data[60]) * 0.1, (controller.recent_data[62] - 1) * 0.1), "℃");
                SetupControllerValue(Res2Str("one_hundred_percent_stop"), txtSetup100Stop.Text, "℃", (UInt16)261, 10.0, hintText, (controller.recent_data[60]) * 0.1, (controller.recent_data[62] - 1) * 0.1);
            }
        }

        /// <summary>
        /// The 100% run point is the top of the chain. Its floor is one step above the 100% stop
        /// point, and its ceiling is fixed at 15.0 bar in pressure modes or 100.0℃ in temperature
        /// mode.
        /// </summary>
        private void btnSetup100Run_Click(object sender, RoutedEventArgs e)
        {
            string hintText;
            if (controller.recent_data[63] == 0 ||
                controller.recent_data[63] == 2)
            {
                hintText = Range2Str(string.Format("{0:F1}~15.0", (controller.recent_data[61] + 1) * 0.1), "bar");
                SetupControllerValue(Res2Str("one_hundred_percent_run"), txtSetup100Run.Text, "bar", (UInt16)262, 10.0, hintText, (controller.recent_data[61] + 1) * 0.1, 15.0);
            }
            else if (controller.recent_data[63] == 1)
            {
                hintText = Range2Str(string.Format("{0:F1}~100.0", (controller.recent_data[61] + 1) * 0.1), "℃");
                SetupControllerValue(Res2Str("one_hundred_percent_run"), txtSetup100Run.Text, "℃", (UInt16)262, 10.0, hintText, (controller.recent_data[61] + 1) * 0.1, 100.0);
            }
        }

        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // The single-matched-value dialogs take a normal range plus one sentinel (0.0 here,
            // shown as the unused text). The last argument tells the dialog whether the cached
            // value currently equals that sentinel. Factor 1.0 means whole seconds are written
            // unscaled.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), (UInt16)248, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), (UInt16)249, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), (UInt16)250, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnSetupCompRestart_Click(object sender, RoutedEventArgs e)
        {
            // The compressor restart delay allows up to 600 seconds. The neighbouring delay
            // dialogs stop at 250.
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_restart"), txtSetupCompRestart.Text, Res2Str("sec"), (UInt16)251, 1.0, Range2Str("1~600", Res2Str("sec")), 1.0, 600.0, true, 0.0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        private void btnSetupCondensorFanDelay_Click(object sender, RoutedEventArgs e)
        {
            // The condenser fan delay is capped at 252 seconds, as written in both the hint and
            // the bound.
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan_delay"), txtSetupCondensorFanDelay.Text, Res2Str("sec"), (UInt16)252, 1.0, Range2Str("1~252", Res2Str("sec")), 1.0, 252.0, true, 0.0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        /// <summary>
        /// The ECO output dialog offers minutes plus three named sentinels, 0, -1 and -2, matching
        /// how UpdateUI decodes register 254. The -1 label follows the screw model in
        /// recent_data[72]: model 3 reads 50% and any other model 75%.
        /// </summary>
        private void btnSetupECOOutput_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue;
            if (controller.recent_data[72] != 3)
            {
                listValue = new ListValueItems();
                listValue.Add(0, Res2Str("unused"));
                listValue.Add(-1, "75%");
                listValue.Add(-2, "100%");
                SetupControllerValue_MultiMatchedValue(Res2Str("eco_out"), txtSetupECOOutput.Text, Res2Str("minute"), (UInt16)254, 1.0, Range2Str("1~60", Res2Str("minute")), 1.0, 60.0, true, listValue, controller.recent_data[54]);
            }
            else
            {
                listValue = new ListValueItems();
                listValue.Add(0, Res2Str("unused"));
                listValue.Add(-1, "50%");
                listValue.Add(-2, "100%");
                SetupControllerValue_MultiMatchedValue(Res2Str("eco_out"), txtSetupECOOutput.Text, Res2Str("minute"), (UInt16)254, 1.0, Range2Str("1~60", Res2Str("minute")), 1.0, 60.0, true, listValue, controller.recent_data[54]);
            }
        }

        private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, "OFS");
            listValue.Add(1, "MPV");
            // DI6 switches between OFS (0) and MPV (1). After a change, the next UpdateUI pass
            // relabels the oil-flow row and its alarm.
            SetupControllerListValue("DI6", controller.recent_data[196], (UInt16)396, true, listValue);
        }

        private void btnSetupControlType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, Res2Str("pressure"));
            listValue.Add(1, Res2Str("temper"));
            listValue.Add(2, Res2Str("temper_pressure"));
            // Changing the control method also changes which setpoint buttons the next UpdateUI
            // pass shows and which units the capacity dialogs use.
            SetupControllerListValue(Res2Str("control_method"), controller.recent_data[63], (UInt16)263, true, listValue);
        }

        private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, Res2Str("manual"));
            listValue.Add(1, Res2Str("auto"));
            SetupControllerListValue(Res2Str("airblowing"), controller.recent_data[64], (UInt16)264, true, listValue);
        }

        private void btnSetupCondensorFanStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, Res2Str("unused"));
            listValue.Add(1, Res2Str("step1"));
            listValue.Add(2, Res2Str("step2"));
            listValue.Add(3, Res2Str("step3"));
            listValue.Add(4, Res2Str("step4"));
            // The fan step list goes from 0 (unused) to 4, one entry for each condenser fan.
            SetupControllerListValue(Res2Str("condenser_fan_step"), controller.recent_data[65], (UInt16)265, true, listValue);
        }

        private void btnSetupCondensorFanSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, Res2Str("sequencial_switching"));
            listValue.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("condenser_fan_shift"), controller.recent_data[66], (UInt16)266, true, listValue);
        }

        private void btnSetupCondensorFanHP_Click(object sender, RoutedEventArgs e)
        {
            // The V3.21 and V3.24 protocols allow condenser fan pressures up to 50.0 bar. Other
            // keys cap them at 35.0. The value is written in tenths.
            if (isV321 || isV324) SetupControllerValue(Res2Str("condenser_fan_hp"), txtSetupCondensorFanHP.Text, "bar", (UInt16)267, 10.0, Range2Str("-1.0~50.0", "bar"), -1.0, 50.0);
            else SetupControllerValue(Res2Str("condenser_fan_hp"), txtSetupCondensorFanHP.Text, "bar", (UInt16)267, 10.0, Range2Str("-1.0~35.0", "bar"), -1.0, 35.0);
        }

        private void btnSetupCondensorFanHPDev_Click(object sender, RoutedEventArgs e)
        {
            // The condenser fan pressure differential is stored in tenths of a bar and allowed
            // from 0.1 to 5.0.
            SetupControllerValue(Res2Str("condenser_fan_hp_dev"), txtSetupCondensorFanHPDev.Text, "bar", (UInt16)268, 10.0, Range2Str("0.1~5.0", "bar"), 0.1, 5.0);
        }

        private void btnSetupLPPressure_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, Res2Str("pressure_sensor"));
            listValue.Add(1, Res2Str("record"));
            // This handler and btnSetupAI7_Click go through XProtocolManager directly, not the
            // base helper, so that onPreSetup can run before the new value is sent.
            XProtocolManager.Instance().ChangeControllerListValueSetup(controller, Res2Str("lp"), controller.recent_data[69], (UInt16)269, listValue, true, onPreSetup);
        }

        private void btnSetupAI7_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, "LP");
            listValue.Add(1, "MP");
            // AI7 uses the same manager call with onPreSetup, for the same mutual check with
            // register 269.
            XProtocolManager.Instance().ChangeControllerListValueSetup(controller, "AI7", controller.recent_data[118], (UInt16)318, listValue, true, onPreSetup);
        }

        /// <summary>
        /// Runs before a list change is applied. It keeps two settings from being active together:
        /// LP from the "record" source (269 = 1) and AI7 measuring MP (318 = 1). The sender check
        /// ignores callbacks raised for other controllers.
        /// </summary>
        private void onPreSetup(object sender, ControllerSetupArgs e)
        {
            if (controller == sender)
            {
                // Example: choosing record for LP first sends 0 to register 318, so AI7 goes back
                // to LP. Choosing MP for AI7 first resets register 269 to the pressure sensor.
                if (e.Address == 269 && e.Value == 1d) SetValueForController((UInt16)318, 0);
                else if (e.Address == 318 && e.Value == 1d) SetValueForController((UInt16)269, 0);
            }
        }

        private void btnSetupHPPressure_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, Res2Str("pressure_sensor"));
            listValue.Add(1, Res2Str("record"));
            SetupControllerListValue(Res2Str("hp"), controller.recent_data[70], (UInt16)270, true, listValue);
        }

        private void btnSetupRunType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, Res2Str("unit_cooler"));
            listValue.Add(1, Res2Str("chiller"));
            // Switching between unit cooler and chiller relabels DI1 as fan or pump on the next
            // UpdateUI pass.
            SetupControllerListValue(Res2Str("product_select"), controller.recent_data[71], (UInt16)271, true, listValue);
        }

        private void btnSetupScrewType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, "CSH");
            listValue.Add(1, "HS64");
            listValue.Add(2, "HS74");
            listValue.Add(3, Res2Str("hanbell"));
            // The screw model code also changes the ECO and hot-gas percentage lists offered by
            // other handlers, since those read recent_data[72].
            SetupControllerListValue(Res2Str("screw_model"), controller.recent_data[72], (UInt16)272, true, listValue);
        }

        private void btnSetupCompType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, Res2Str("yd_type"));
            listValue.Add(1, Res2Str("pw_type"));
            SetupControllerListValue(Res2Str("comp_run_type"), controller.recent_data[73], (UInt16)273, true, listValue);
        }

        private void btnSetupYDDelay_Click(object sender, RoutedEventArgs e)
        {
            // The Y/D time is written in tenths, so an entry of 2.5 seconds becomes 25. The dialog
            // range is 0.1 to 30.0 seconds, and 0 stands for unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("yd_switching_time"), txtSetupYDDelay.Text, Res2Str("sec"), (UInt16)274, 10.0, Range2Str("0.1~30.0", Res2Str("sec")), 0.1, 30.0, true, 0.0, Res2Str("unused"), controller.recent_data[74] == 0);
        }

        private void btnSetupStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, Res2Str("step1_2"));
            listValue.Add(1, Res2Str("step3_2"));
            // The two step-run codes match the two labels UpdateUI shows for register 275.
            SetupControllerListValue(Res2Str("step_run"), controller.recent_data[75], (UInt16)275, true, listValue);
        }

        private void btnSetup50RunTime_Click(object sender, RoutedEventArgs e)
        {
            // The 50% run time is in minutes, from 1 to 240, with 0 for unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("fifty_percent_run"), txtSetup50RunTime.Text, Res2Str("minute"), (UInt16)276, 1.0, Range2Str("1~240", Res2Str("minute")), 1.0, 240.0, true, 0.0, Res2Str("unused"), controller.recent_data[76] == 0);
        }

        private void btnSetupStartTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("start_time"), txtSetupStartTime.Text, Res2Str("sec"), (UInt16)277, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[77] == 0);
        }

        private void btnSetup1StepDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("step1_delay_time"), txtSetup1StepDelay.Text, Res2Str("sec"), (UInt16)278, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[78] == 0);
        }

        private void btnSetup2StepDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("step2_delay_time"), txtSetup2StepDelay.Text, Res2Str("sec"), (UInt16)279, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[79] == 0);
        }

        private void btnSetup3StepDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("step3_delay_time"), txtSetup3StepDelay.Text, Res2Str("sec"), (UInt16)280, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[80] == 0);
        }

        private void btnSetup4StepDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("step4_delay_time"), txtSetup4StepDelay.Text, Res2Str("sec"), (UInt16)281, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[81] == 0);
        }

        private void btnSetupStartAfterStop_Click(object sender, RoutedEventArgs e)
        {
            // The stop-after-start wait targets register 391, with its cached value at
            // recent_data[191].
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_n_start_output"), txtSetupStopAfterStart.Text, Res2Str("sec"), (UInt16)391, 1.0, Range2Str("1~360", Res2Str("sec")), 1.0, 360.0, true, 0.0, Res2Str("unused"), controller.recent_data[191] == 0);
        }

        private void btnSetupWarnAirblow_Click(object sender, RoutedEventArgs e)
        {
            // The title comes from di1AlarmName, which UpdateUI fills from the product selection,
            // so the dialog reads fan or pump alarm to match the panel.
            SetupControllerValue_SingleMatchedValue(di1AlarmName, txtSetupWarnAirblow.Text, Res2Str("sec"), (UInt16)289, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[89] == 0);
        }

        private void btnSetupWarnComp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_comp"), txtSetupWarnComp.Text, Res2Str("sec"), (UInt16)290, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[90] == 0);
        }

        private void btnSetupWarnLPInput_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_input_alarm"), txtSetupWarnLPInput.Text, Res2Str("sec"), (UInt16)291, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[91] == 0);
        }

        private void btnSetupWarnHPInput_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("hp_input_alarm"), txtSetupWarnHPInput.Text, Res2Str("sec"), (UInt16)292, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[92] == 0);
        }

        private void btnSetupWarnINT_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("int_alarm"), txtSetupWarnINT.Text, Res2Str("sec"), (UInt16)293, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[93] == 0);
        }

        private void btnSetupWarnOilFlow_Click(object sender, RoutedEventArgs e)
        {
            // The title follows the DI6 mode: the oil flow alarm text for OFS (recent_data[196] =
            // 0) and MPV otherwise. Register, range and sentinel are the same in both cases.
            if (controller.recent_data[196] == 0) SetupControllerValue_SingleMatchedValue(Res2Str("oil_flow_alarm"), txtSetupWarnOilFlow.Text, Res2Str("sec"), (UInt16)294, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[94] == 0);
            else SetupControllerValue_SingleMatchedValue("MPV", txtSetupWarnOilFlow.Text, Res2Str("sec"), (UInt16)294, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[94] == 0);
        }

        private void btnSetupWarnOilLevel_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("oil_level_alarm"), txtSetupWarnOilLevel.Text, Res2Str("sec"), (UInt16)295, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[95] == 0);
        }

        private void btnSetupWarnOilDP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("oil_dp_alarm"), txtSetupWarnOilDP.Text, Res2Str("sec"), (UInt16)296, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[96] == 0);
        }

        private void btnSetupWarnOilFan_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("oil_fan_alarm"), txtSetupWarnOilFan.Text, Res2Str("sec"), (UInt16)297, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[97] == 0);
        }

        private void btnSetupWarnReverse_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_rp"), txtSetupWarnReverse.Text, Res2Str("sec"), (UInt16)298, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[98] == 0);
        }

        private void btnSetupWarnDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_sensing_time"), txtSetupWarnDefrost.Text, Res2Str("sec"), (UInt16)299, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[99] == 0);
        }

        private void btnSetupWarnRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupWarnRemote.Text, Res2Str("sec"), (UInt16)300, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[100] == 0);
        }

        private void btnSetupWarnCondensorFan1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan1_alarm"), txtSetupWarnCondensorFan1.Text, Res2Str("sec"), (UInt16)301, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[101] == 0);
        }

        private void btnSetupWarnCondensorFan2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan2_alarm"), txtSetupWarnCondensorFan2.Text, Res2Str("sec"), (UInt16)302, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[102] == 0);
        }

        private void btnSetupWarnCondensorFan3_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan3_alarm"), txtSetupWarnCondensorFan3.Text, Res2Str("sec"), (UInt16)303, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        private void btnSetupWarnCondensorFan4_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan4_alarm"), txtSetupWarnCondensorFan4.Text, Res2Str("sec"), (UInt16)304, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[104] == 0);
        }

        private void btnSetupWarnWaterFlow_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("water_flow_alarm"), txtSetupWarnWaterFlow.Text, Res2Str("sec"), (UInt16)305, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[105] == 0);
        }

        private void btnSetupWarnSuperCooling_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("supercooling_alarm"), txtSetupWarnSuperCooling.Text, Res2Str("sec"), (UInt16)306, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        private void btnSetupWarnLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            // The LP instability alarm counts occurrences, 1 to 20, not seconds.
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_unstable_alarm"), txtSetupWarnLPUnstable.Text, Res2Str("count"), (UInt16)307, 1.0, Range2Str("1~20", Res2Str("count")), 1.0, 20.0, true, 0.0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        private void btnSetupWarnHP_Click(object sender, RoutedEventArgs e)
        {
            // HP alarm ranges start at -1.1 bar. The upper limit is 50.0 bar for V3.21/V3.24 and
            // 35.0 bar otherwise. The value is written in tenths.
            if (isV321 || isV324) ParameterSetupControllerValue(Res2Str("hp_alarm"), txtSetupWarnHP.Text, "bar", (UInt16)390, 10.0, Range2Str("-1.1~50.0", "bar"), -1.1, 50.0);
            else ParameterSetupControllerValue(Res2Str("hp_alarm"), txtSetupWarnHP.Text, "bar", (UInt16)390, 10.0, Range2Str("-1.1~35.0", "bar"), -1.1, 35.0);
        }

        private void btnSetupWarnDP_Click(object sender, RoutedEventArgs e)
        {
            // The differential-pressure alarm is written in tenths of a bar with 0 as unused,
            // matching the display rule for register 308.
            SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm"), txtSetupWarnDP.Text, "bar", (UInt16)308, 10.0, Range2Str("0.1~10.0", "bar"), 0.1, 10.0, true, 0.0, Res2Str("unused"), controller.recent_data[108] == 0);
        }

        private void btnSetupWarnDPDelay_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the alarm delays above, the differential-pressure delay has no unused option.
            // It allows 1 to 600 seconds.
            ParameterSetupControllerValue(Res2Str("dp_alarm_time"), txtSetupWarnDPDelay.Text, Res2Str("sec"), (UInt16)309, 1.0, Range2Str("1~600", Res2Str("sec")), 1.0, 600.0);
        }

        private void btnSetupWarnMP_Click(object sender, RoutedEventArgs e)
        {
            // The mid-pressure alarm allows 0.0 as an ordinary entry, and UpdateUI shows a stored
            // 0 as unused.
            ParameterSetupControllerValue(Res2Str("mp"), txtSetupWarnMP.Text, "bar", (UInt16)394, 10.0, Range2Str("0.0~10.0", "bar"), 0.0, 10.0);
        }

        private void btnSetupWarnMPDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mp_alarm"), txtSetupWarnMPDelay.Text, Res2Str("sec"), (UInt16)395, 1.0, Range2Str("1~600", Res2Str("sec")), 1.0, 600.0);
        }

        private void btnSetupWarnHighTemp_Click(object sender, RoutedEventArgs e)
        {
            // The temperature alarms use -451.0 as their unused sentinel, matching the -451 check
            // in UpdateUI. recent_data[110] is compared with that same number to mark the current
            // state.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupWarnHighTemp.Text, "℃", (UInt16)310, 10.0, Range2Str("-45.0~100.0", "℃"), -50.0, 100.0, true, -451.0, Res2Str("unused"), controller.recent_data[110] == -451);
        }

        private void btnSetupWarnLowTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupWarnLowTemp.Text, "℃", (UInt16)311, 10.0, Range2Str("-45.0~100.0", "℃"), -50.0, 100.0, true, -451.0, Res2Str("unused"), controller.recent_data[111] == -451);
        }

        private void btnSetupLPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, Res2Str("unused"));
            listValue.Add(1, Res2Str("used"));
            // Changing a sensor usage flag also shows or collapses that sensor's reading row on
            // the next UpdateUI pass.
            SetupControllerListValue(Res2Str("use_lp_sensor"), controller.recent_data[112], (UInt16)312, true, listValue);
        }

        private void btnSetupHPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, Res2Str("unused"));
            listValue.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("use_hp_sensor"), controller.recent_data[113], (UInt16)313, true, listValue);
        }

        private void btnSetupOPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, Res2Str("unused"));
            listValue.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("use_op_sensor"), controller.recent_data[114], (UInt16)314, true, listValue);
        }

        private void btnSetupDischargeSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, Res2Str("unused"));
            listValue.Add(1, Res2Str("used"));
            // The discharge sensor is register 316 under V3.24 and 315 otherwise, mirroring the
            // swap in UpdateUI. This overload takes the clicked button itself in place of a title
            // and current text.
            if (isV324) SetupControllerListValue(sender, controller.recent_data[116], (UInt16)316, true, listValue);
            else SetupControllerListValue(sender, controller.recent_data[115], (UInt16)315, true, listValue);
        }

        private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, Res2Str("unused"));
            listValue.Add(1, Res2Str("used"));
            // The control temperature sensor takes the other register of the same 315/316 pair.
            if (isV324) SetupControllerListValue(sender, controller.recent_data[115], (UInt16)315, true, listValue);
            else SetupControllerListValue(sender, controller.recent_data[116], (UInt16)316, true, listValue);
        }

        private void btnSetupOilSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, Res2Str("unused"));
            listValue.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("use_oil_sensor"), controller.recent_data[117], (UInt16)317, true, listValue);
        }

        private void btnSetupLPCal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets are written in tenths and may be negative, from -9.9 to 9.9.
            ParameterSetupControllerValue(Res2Str("lp_cal"), txtSetupLPCal.Text, "bar", (UInt16)320, 10.0, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        private void btnSetupHPCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("hp_cal"), txtSetupHPCal.Text, "bar", (UInt16)321, 10.0, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        private void btnSetupOPCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("op_cal"), txtSetupOPCal.Text, "bar", (UInt16)322, 10.0, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        private void btnSetupMPCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mp_cal"), txtSetupMPCal.Text, "bar", (UInt16)326, 10.0, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        private void btnSetupControlTempCal_Click(object sender, RoutedEventArgs e)
        {
            // The control temperature calibration is register 323 under V3.24 and 324 otherwise,
            // the same swap UpdateUI uses when it shows the two offsets.
            if (isV324) ParameterSetupControllerValue(sender, "℃", (UInt16)323, 10.0, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
            else ParameterSetupControllerValue(sender, "℃", (UInt16)324, 10.0, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupDischargeTempCal_Click(object sender, RoutedEventArgs e)
        {
            // The discharge calibration takes the other register of the 323/324 pair.
            if (isV324) ParameterSetupControllerValue(sender, "℃", (UInt16)324, 10.0, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
            else ParameterSetupControllerValue(sender, "℃", (UInt16)323, 10.0, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupOilTempCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oil_temper_cal"), txtSetupOilTempCal.Text, "℃", (UInt16)325, 10.0, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupCompStop_Click(object sender, RoutedEventArgs e)
        {
            // The compressor stop temperature treats 0 as unused. Real entries start at 0.1 and
            // are written in tenths.
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_stop_temp"), txtSetupCompStop.Text, "℃", (UInt16)282, 10.0, Range2Str("0.1~150.0", "℃"), 0.1, 150.0, true, 0.0, Res2Str("unused"), controller.recent_data[82] == 0);
        }

        private void btnSetupInjectionOutputTemp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("injection_output_temp"), txtSetupInjectionOutputTemp.Text, "℃", (UInt16)283, 10.0, Range2Str("0.1~150.0", "℃"), 0.1, 150.0);
        }

        private void btnSetupInjectionStopDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("injection_stop_dev"), txtSetupInjectionStopDev.Text, "℃", (UInt16)284, 10.0, Range2Str("0.1~10.0", "℃"), 0.1, 10.0);
        }

        private void btnSetupInjectionOutput_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, Res2Str("unused"));
            listValue.Add(1, Res2Str("time"));
            listValue.Add(2, Res2Str("temper"));
            SetupControllerListValue(Res2Str("injection_output"), controller.recent_data[85], (UInt16)285, true, listValue);
        }

        private void btnSetupInjectionDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("injection_delay"), txtSetupInjectionDelay.Text, Res2Str("sec"), (UInt16)286, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0);
        }

        private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, Res2Str("control_temper"));
            listValue.Add(1, "LP");
            listValue.Add(2, "HP");
            // The AO1 and AO2 source lists match the three codes UpdateUI decodes for registers
            // 374 and 375.
            SetupControllerListValue("AO1", controller.recent_data[174], (UInt16)374, true, listValue);
        }

        private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, Res2Str("control_temper"));
            listValue.Add(1, "LP");
            listValue.Add(2, "HP");
            SetupControllerListValue("AO2", controller.recent_data[175], (UInt16)375, true, listValue);
        }

        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // The recording temperature limits are written in tenths over -50.0 to 100.0℃.
            ParameterSetupControllerValue(Res2Str("record_temper_upper_limit"), txtSetupTempUpperLimit.Text, "℃", (UInt16)382, 10.0, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("record_temper_lower_limit"), txtSetupTempLowerLimit.Text, "℃", (UInt16)383, 10.0, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }

        private void btnSetupPressureUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // The recording pressure limits follow the same protocol-dependent ceiling as the
            // other high-pressure values, 50.0 or 35.0 bar.
            if (isV321 || isV324) ParameterSetupControllerValue(Res2Str("pressure_upper_limit"), txtSetupPressureUpperLimit.Text, "bar", (UInt16)385, 10.0, Range2Str("-1.0~50.0", "bar"), -1.0, 50.0);
            else ParameterSetupControllerValue(Res2Str("pressure_upper_limit"), txtSetupPressureUpperLimit.Text, "bar", (UInt16)385, 10.0, Range2Str("-1.0~35.0", "bar"), -1.0, 35.0);
        }

        private void btnSetupPressureLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            if (isV321 || isV324) ParameterSetupControllerValue(Res2Str("pressure_lower_limit"), txtSetupPressureLowerLimit.Text, "bar", (UInt16)384, 10.0, Range2Str("-1.0~50.0", "bar"), -1.0, 50.0);
            else ParameterSetupControllerValue(Res2Str("pressure_lower_limit"), txtSetupPressureLowerLimit.Text, "bar", (UInt16)384, 10.0, Range2Str("-1.0~35.0", "bar"), -1.0, 35.0);
        }

        private void btnSetupControlSensorAccm_Click(object sender, RoutedEventArgs e)
        {
            // The control sensor count is written unscaled, from 1 to 10.
            ParameterSetupControllerValue(sender, Res2Str("times"), (UInt16)386, 1.0, Range2Str("1~10", Res2Str("times")), 1.0, 10.0);
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, Res2Str("unused"));
            listValue.Add(1, Res2Str("heater"));
            listValue.Add(2, Res2Str("natural"));
            listValue.Add(3, Res2Str("hotgas"));
            // The defrost method list uses the same four codes that UpdateUI shows for register
            // 328.
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[128], (UInt16)328, true, listValue);
        }

        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, Res2Str("cycle"));
            listValue.Add(1, Res2Str("input"));
            listValue.Add(2, Res2Str("cycle_count"));
            listValue.Add(3, Res2Str("comp_run_time"));
            SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[129], (UInt16)329, true, listValue);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            // Defrost cycle hours, time minutes and count below are all written unscaled with
            // factor 1.0.
            ParameterSetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), (UInt16)330, 1.0, Range2Str("1~24", Res2Str("hours")), 1.0, 24.0);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), (UInt16)331, 1.0, Range2Str("1~60", Res2Str("minute")), 1.0, 60.0);
        }

        private void btnSetupHotGasLSV_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, Res2Str("unused"));
            listValue.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("hotgas_lsv_control"), controller.recent_data[192], (UInt16)392, true, listValue);
        }

        private void btnSetupHotGasComp_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue;
            // Hot gas capacity options depend on the screw model, as in UpdateUI. Model 3 offers
            // 10/50/100%, and other models offer 50/75/100%, under the same codes 1–3.
            if (controller.recent_data[72] != 3)
            {
                listValue = new ListValueItems();
                listValue.Add(0, Res2Str("unused"));
                listValue.Add(1, "50%");
                listValue.Add(2, "75%");
                listValue.Add(3, "100%");
                SetupControllerListValue(Res2Str("hotgas_comp"), controller.recent_data[193], (UInt16)393, true, listValue);
            }
            else
            {
                listValue = new ListValueItems();
                listValue.Add(0, Res2Str("unused"));
                listValue.Add(1, "10%");
                listValue.Add(2, "50%");
                listValue.Add(3, "100%");
                SetupControllerListValue(Res2Str("hotgas_comp"), controller.recent_data[193], (UInt16)393, true, listValue);
            }
        }

        private void btnSetupDefrostCount_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("defrost_times"), txtSetupDefrostCount.Text, Res2Str("count"), (UInt16)332, 1.0, Range2Str("1~10", Res2Str("count")), 1.0, 10.0);
        }

        /// <summary>
        /// Opens the modal defrost schedule chart for this controller. A new window is built on
        /// each click, tagged with this controller's converter and controller IDs and name, and
        /// wired so that slot edits call ChangeDefrostTime.
        /// </summary>
        private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
        {
            defrostScheduleWnd = new ScheduleChartWnd();
            // IsUsedSchedule10 matches the ten hour/minute slot pairs that UpdateUI feeds and
            // SetDefrostTimeForDWController writes.
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = true;
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;

            // ShowDialog blocks this handler until the window closes. While it waits, UpdateUI
            // still runs on other frames and sees a non-null defrostScheduleWnd, so the chart gets
            // live times.
            defrostScheduleWnd.ShowDialog();
            // Clearing the field after close stops UpdateUI from touching a closed window's chart.
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Receives one slot edit from the schedule chart as a byte buffer. While the controller
        /// reports it is running, the change is refused with a message box and nothing is sent.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            // 원격접점 운전 컨트롤은 운전상태일때 강제 OFF가 발생되서는 안된다.
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                UInt16 packetID = 0;
                byte controllerID = 0;
                byte eqpNo = 0;
                byte count = 0;
                byte hour = 0;
                byte minute = 0;

                // Buffer layout: bytes 0–1 are an ID read with BitConverter in machine byte order,
                // then controller ID, equipment number, slot number (1–10), hour and minute. The
                // buffer must be at least 7 bytes long.
                packetID = BitConverter.ToUInt16(buffer, 0);
                controllerID = buffer[2];
                eqpNo = buffer[3];
                count = buffer[4];
                hour = buffer[5];
                minute = buffer[6];
                SetDefrostTimeForDWController(packetID, controllerID, eqpNo, count, hour, minute);
            }
        }

        /// <summary>
        /// Turns a slot number into its hour and minute registers and writes both. Exceptions are
        /// caught and logged, so a failed write does not reach the schedule window.
        /// </summary>
        public void SetDefrostTimeForDWController(UInt16 converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (controller != null)
                {
                    UInt16 controllerIdHour = 0;
                    UInt16 controllerIdMin = 0;
                    // Slot n maps to hour register 332 + n and minute register 342 + n. Example:
                    // slot 4 writes the hour to 336 and the minute to 346, the same addresses
                    // UpdateUI reads back into the chart.
                    switch (count)
                    {
                        case 1: controllerIdHour = 333; controllerIdMin = 343;
                            break;
                        case 2: controllerIdHour = 334; controllerIdMin = 344;
                            break;
                        case 3: controllerIdHour = 335; controllerIdMin = 345;
                            break;
                        case 4: controllerIdHour = 336; controllerIdMin = 346;
                            break;
                        case 5: controllerIdHour = 337; controllerIdMin = 347;
                            break;
                        case 6: controllerIdHour = 338; controllerIdMin = 348;
                            break;
                        case 7: controllerIdHour = 339; controllerIdMin = 349;
                            break;
                        case 8: controllerIdHour = 340; controllerIdMin = 350;
                            break;
                        case 9: controllerIdHour = 341; controllerIdMin = 351;
                            break;
                        case 10: controllerIdHour = 342; controllerIdMin = 352;
                            break;
                    }

                    string msg = string.Format(Res2Str("change_defrost_time"), count, hour, minute);
                    // The hour is sent first and without a message. Only the minute write carries
                    // the change text, so one confirmation covers the pair.
                    SetValueForController(controllerIdHour, hour);
                    SetValueForController(controllerIdMin, minute, msg);
                }
            }
            catch (Exception ex)
            {
                // The logged tag names a different class, so searches in the log must use that
                // text.
                Logging.PrintLog("DV_SCCoolerBitzer1cyclesPremiumV201::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        private void btnSetupAfterAirblowDelay_Click(object sender, RoutedEventArgs e)
        {
            // The after-defrost fan delay allows 1 to 360 minutes, with 0 for unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupAfterAirblowDelay.Text, Res2Str("minute"), (UInt16)353, 1.0, Range2Str("1~360", Res2Str("minute")), 1.0, 360.0, true, 0.0, Res2Str("unused"), controller.recent_data[153] == 0);
        }

        private void btnSetupAfterCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtSetupAfterCoolingDelay.Text, Res2Str("minute"), (UInt16)354, 1.0, Range2Str("1~360", Res2Str("minute")), 1.0, 360.0, true, 0.0, Res2Str("unused"), controller.recent_data[154] == 0);
        }

        private void btnSetupAfterHighTemp_Click(object sender, RoutedEventArgs e)
        {
            // The high-temperature alarm hold after defrost allows up to 240 minutes, less than
            // the two delays above.
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_high_temper_alarm_after_defrost"), txtSetupAfterHighTemp.Text, Res2Str("minute"), (UInt16)355, 1.0, Range2Str("1~240", Res2Str("minute")), 1.0, 240.0, true, 0.0, Res2Str("unused"), controller.recent_data[155] == 0);
        }

        private void btnSetupOilFanTemp_Click(object sender, RoutedEventArgs e)
        {
            // The oil fan temperature bounds really are -45.0 to 100.0, unlike the temperature
            // alarm dialogs, whose lower bound of -50.0 is below their hint.
            ParameterSetupControllerValue(Res2Str("oil_fan"), txtSetupOilFanTemp.Text, "℃", (UInt16)356, 10.0, Range2Str("-45.0~100.0", "℃"), -45.0, 100.0);
        }

        private void btnSetupOilFanTempDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oil_fan_dev"), txtSetupOilFanTempDev.Text, "℃", (UInt16)357, 10.0, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupOBCTTemp_Click(object sender, RoutedEventArgs e)
        {
            // The OBCT set temperature uses the fixed caption "OBCT" instead of a resource string.
            ParameterSetupControllerValue("OBCT", txtSetupOBCTTemp.Text, "℃", (UInt16)358, 10.0, Range2Str("-45.0~100.0", "℃"), -45.0, 100.0);
        }

        private void btnSetupOBCTTempDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("obct_dev"), txtSetupOBCTTempDev.Text, "℃", (UInt16)359, 10.0, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupWarnOilHighTemper_Click(object sender, RoutedEventArgs e)
        {
            // The oil-injection high temperature uses -1.0 as its unused sentinel, matching
            // UpdateUI, and gives its range hint as a literal string, not through Range2Str.
            SetupControllerValue_SingleMatchedValue(sender, "℃", (UInt16)397, 10.0, "0~150.0℃", 0.0, 150.0, true, -1.0, Res2Str("unused"), controller.recent_data[197] == -1);
        }

        private void btnSetupWarnOilHighTemperDev_Click(object sender, RoutedEventArgs e)
        {
            // The oil-injection high-temperature differential allows 0.1 to 20.0 in tenths, wider
            // than the 9.9 limit of the other differentials.
            ParameterSetupControllerValue(sender, "℃", (UInt16)398, 10.0, Range2Str("0.1~20.0", "℃"), 0.1, 20.0);
        }

        /// <summary>
        /// Offers the stop-condition codes with labels that follow the cached control method.
        /// Method 1 names codes 1 and 2 by temperature and any other method by pressure, as
        /// UpdateUI does for register 399.
        /// </summary>
        private void btnSetupStopType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue;
            if (controller.recent_data[63] == 1)
            {
                listValue = new ListValueItems();
                listValue.Add(0, Res2Str("time"));
                listValue.Add(1, Res2Str("temper"));
                listValue.Add(2, Res2Str("time_temp"));
                SetupControllerListValue(Res2Str("stop_type"), controller.recent_data[199], (UInt16)399, true, listValue);
            }
            else
            {
                listValue = new ListValueItems();
                listValue.Add(0, Res2Str("time"));
                listValue.Add(1, Res2Str("pressure"));
                listValue.Add(2, Res2Str("time_press"));
                SetupControllerListValue(Res2Str("stop_type"), controller.recent_data[199], (UInt16)399, true, listValue);
            }
        }

        /// <summary>
        /// Returns the panel to a blank, idle look, with animation stopped, LEDs cleared and text
        /// blocks emptied, before any frame has been decoded.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);
            // A zero byte with a zero mask means no bit can test as set, so each LED goes to its
            // off image.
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

            // Every text block that UpdateUI fills is set to the empty string. Labels that
            // UpdateUI picks by model or product, such as txtOutput1–4 and txtCPFanTitle, are not
            // reset here.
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

            // The power and forced-defrost buttons also get a zero state and zero mask, so both
            // show their inactive images.
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrost, 0, 0);
        }
    }
}
