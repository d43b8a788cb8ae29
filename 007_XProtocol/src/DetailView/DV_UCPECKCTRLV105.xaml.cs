using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Threading;

using Common;
using Util;
using Facilities;
using System.Diagnostics;
using Newtonsoft.Json.Linq;
using XProtocol.SetupWindows;
using Newtonsoft.Json;
using XControls;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UCPECKCTRLV105.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UCPECKCTRLV105 : BaseDetailView
    {
        /// <summary>
        /// Non-null only while the dialog opened by imgSetupDefrostSchedule_MouseUp is showing;
        /// UpdateUI checks it to decide whether to push the clock and the nine schedule slots into
        /// the chart.
        /// </summary>
        ScheduleChartWnd defrostScheduleWnd = null;
        /// <summary>
        /// Border styles looked up from the control's resources in Init and applied by
        /// SetHVACStateCall; the as cast leaves them null if a resource is not a Style.
        /// </summary>
        Style hvacOnStyle = null;
        Style hvacOffStyle = null;

        /// <summary>
        /// Register address to display/edit rules. Each key equals its entry's addr, so a lookup by
        /// address in BtnEventFromModeBusInfos finds the same entry that UpdateFromModeBusInfos
        /// renders.
        /// </summary>
        private Dictionary<int, ModeBusInfo> updateinfos;

        /// <summary>
        /// Scale of a register value. UpdateFromModeBusInfos shows mul01 values multiplied by 0.1,
        /// and GetMulty turns mul0 into a divisor of 1 and every other member, empty included, into
        /// 10.
        /// </summary>
        public enum Emulty
        {
            empty = 0,
            mul0 = 1,
            mul01 = 2
        }

        /// <summary>
        /// Chooses how a register is read: U2 entries go through mGetConverterAddrToUInt16 and S2
        /// entries through mGetConverterAddrToInt16, so registers that can hold negative
        /// temperatures use S2.
        /// </summary>
        public enum Esize
        {
            U2 = 0,
            S2 = 1
        }

        /// <summary>
        /// Unit suffix appended to displayed values and range text; GetUnit maps tem, per and co2
        /// to fixed symbols, the other named units to Res2Str strings, and empty to an empty
        /// string.
        /// </summary>
        public enum Eunit
        {
            empty = 0,
            tem = 1,
            per = 2,
            co2 = 3,//ppm
            step = 4,
            sec = 5,
            hour = 6,
            min = 7,
            count = 8,
            hours = 9
        }

        /// <summary>
        /// One register's display and edit rules. min and max are raw register values before
        /// scaling, so a temperature with range -450 to 500 and mul01 means -45.0 to 50.0 degrees.
        /// </summary>
        public class ModeBusInfo
        {
            public bool bDataFormat = true;  // true일 경우 숫자로 false일 경우 설명으로 출력

            public int addr = 0;
            public int min = 0;
            public int max = 0;
            public Eunit unit = Eunit.empty;
            public Emulty multy = Emulty.empty;
            public Esize size = Esize.U2;

            /// <summary>
            /// Optional raw-value-to-label map; when a read value has a label, the label replaces
            /// the number even if bDataFormat is true, as with 0 shown as the unused label for
            /// delay settings.
            /// </summary>
            public ListValueItems dataOptions = null;

            /// <summary>
            /// TextBlock that UpdateFromModeBusInfos writes this register's text into on every
            /// update.
            /// </summary>
            public TextBlock upDateUI = null;
            /// <summary>
            /// Short form for purely numeric registers: no labels, and bDataFormat keeps its
            /// default true.
            /// </summary>
            public ModeBusInfo(TextBlock upDateUI, int addr, int min, int max, Eunit unit, Emulty multy, Esize size)
            {
                this.upDateUI = upDateUI;
                this.addr = addr;
                this.min = min;
                this.max = max;
                this.unit = unit;
                this.multy = multy;
                this.size = size;
            }

            /// <summary>
            /// Full form for registers with labels; with bDataFormat false, a value without a label
            /// is shown as MissMatchData and editing opens a pick list instead of a number entry.
            /// </summary>
            public ModeBusInfo(TextBlock upDateUI, int addr, int min, int max, Eunit unit, Emulty multy, Esize size, ListValueItems dataOptions, bool bDataFormat)
            {
                this.upDateUI = upDateUI;
                this.addr = addr;
                this.min = min;
                this.max = max;
                this.unit = unit;
                this.multy = multy;
                this.size = size;
                this.dataOptions = dataOptions;
                this.bDataFormat = bDataFormat;
            }
        }

        /// <summary>
        /// Blink state shared with the background thread: bFlicker is the next visibility phase,
        /// bthFlicker keeps RemoteFlicker's loop running, and thFlicker is the thread itself,
        /// replaced only after the previous one has ended.
        /// </summary>
        bool bFlicker = false;
        private bool bthFlicker = false;
        System.Threading.Thread thFlicker = null;

        /// <summary>
        /// Assigns no controller; Init still builds the register table and styles.
        /// </summary>
        public DV_UCPECKCTRLV105()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// InitializeComponent must come first because UpdateTextBlock and Init use the named XAML
        /// elements; the controller name is written into the header before the table is built.
        /// </summary>
        public DV_UCPECKCTRLV105(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            this.controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }

        /// <summary>
        /// Must run once per instance: InsertModeBusData adds fixed keys with Dictionary.Add, which
        /// throws on a duplicate address. The dictionary is created first because InsertModeBusData
        /// returns without adding anything when updateinfos is null.
        /// </summary>
        void Init()
        {
            hvacOnStyle = this.Resources["stateOnStyle"] as Style;
            hvacOffStyle = this.Resources["stateOffStyle"] as Style;

            updateinfos = new Dictionary<int, ModeBusInfo>();
            InsertModeBusData();
        }

        /// <summary>
        /// A null or empty array is ignored; otherwise indexes are not range-checked, so the
        /// snapshot must reach every address used here and in the table (up to 291). Table-driven
        /// text is rendered first, then bit fields, timers, sensor values, row visibility and the
        /// schedule window.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;
            if (data.Length == 0)
                return;

            byte[] buf = new byte[2];
            short wTmp_s;
            ushort wTmp;
            double dTmp;

            string strTmp;
            double DownTemper = 0.0;
            double ControlTemper = 0.0;

            int nAddress = 0;
            // Renders every updateinfos entry; later lines in this method write
            // txtControlSensorTemper and curTemper again with identically formatted text.
            UpdateFromModeBusInfos(data);

            //애니메이션 부분
            #region  애니메이션
            nAddress = Util.CalAddress.mGetConverterAddressPos(233);

            //전원
            SetImagePowerButton(imgPower, data[nAddress + 1], 1);

            // Register 233 carries control bits in its second byte: 1 drives the power button
            // image, 8 the defrost button and 4 the cooling state; bit 128 of its first byte
            // starts the remote-stop blink.
            SetImageDefrostButton(imgDefrost, data[nAddress + 1], 8);

            // While defrost bit 8 is set the remaining-time row is collapsed to height 0;
            // otherwise it is shown at height 18.
            if ((data[nAddress + 1] & 8) > 0)
            {
                ShowDefrostRemainTimePanel(rdfDefrostremaintiem, false);
            }
            else
            {
                ShowDefrostRemainTimePanel(rdfDefrostremaintiem, true);
            }

            //Cooling
            if ((data[nAddress + 1] & 4) > 0)
            {
                // Bit 4 switches the cooling border between the on and off styles loaded in Init.
                SetHVACState(bdCooing, true);
            }
            else
            {
                SetHVACState(bdCooing, false);
            }

            // A new blink thread starts only when none exists or the last one has exited, so
            // repeated updates with the bit set keep a single thread instead of piling them up.
            if ((data[nAddress] & 128) > 0)
            {
                //장치ON 시간지연&Lock
                if (thFlicker == null || !thFlicker.IsAlive)
                {
                    bFlicker = true;
                    bthFlicker = true;
                    thFlicker = new System.Threading.Thread(RemoteFlicker);
                    // IsBackground lets the process exit while the blink loop is still running.
                    thFlicker.IsBackground = true;
                    thFlicker.Start();
                }
            }
            else
            {
                // Bit cleared: hide the text first, then clear both flags so RemoteFlicker leaves
                // its loop after its current sleep.
                RemoteVisibility(false);
                bFlicker = false;
                bthFlicker = false;
                if(thFlicker != null && thFlicker.IsAlive)
                {
                    // Waits at most 500 ms while the thread's sleeps last up to 1500 ms, so it may
                    // still be alive afterwards; in that case the next update with the bit set
                    // starts no new thread until the old one has exited.
                    thFlicker.Join(500);
                }
            }
            #endregion

            #region 알람모니터링
            //Output Status 모니터링 처리.
            //Bit0 : Fan 모니터링
            //Bit1 : Liquid Valve 모니터링
            //Bit2 : Comp 모니터링
            //Bit3 : Water Valve 모니터링
            //Bit4 : Pump 모니터링
            //Bit5 : Fuzzy Valve 모니터링
            //Bit6 : Defrost 모니터링
            //Bit7 : Alarm 모니터링.
            nAddress = Util.CalAddress.mGetConverterAddressPos(207); //Output status
            // All eight output LEDs read the second byte of register 207, each through its own
            // one-bit mask.
            SetLEDForSystem(data[nAddress + 1], 0x01, imgOutputFan);
            SetLEDForSystem(data[nAddress + 1], 0x02, imgOutputLsv);
            SetLEDForSystem(data[nAddress + 1], 0x04, imgOutputComp);
            SetLEDForSystem(data[nAddress + 1], 0x08, imgOutputWaterSV);
            SetLEDForSystem(data[nAddress + 1], 0x10, imgOutputPump);
            SetLEDForSystem(data[nAddress + 1], 0x20, imgOutputFuzzySV);
            SetLEDForSystem(data[nAddress + 1], 0x40, imgOutputDefrost);
            SetLEDForSystem(data[nAddress + 1], 0x80, imgOutputAlarm);

            // The same output bits also drive named parts of the ani animation: 0x40 defrost, 0x01
            // evaporator, 0x02 solenoid valve, and 0x04 compressor together with condenser.
            if ((data[nAddress + 1] & 0x40) > 0)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            if ((data[nAddress + 1] & 0x01) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            if ((data[nAddress + 1] & 0x02) > 0)
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);

            if ((data[nAddress + 1] & 0x04) > 0)
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }

            // Pipe animates when either bit 0x02 or bit 0x04 is set; a byte of 0x04 alone still
            // runs it.
            if ((data[nAddress + 1] & 0x02) > 0 || (data[nAddress + 1] & 0x04) > 0)
                UpdateAnimation(ani, "Pipe", true);
            else
                UpdateAnimation(ani, "Pipe", false);

            #endregion

            #region Info37,38
            //남은 제상시간,진행 시간
            wTmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 220);
            // Register 220 holds minutes; e.g. 125 gives 125/60 = 2 and 125%60 = 5, shown as 2
            // hours 5 minutes, while 45 skips the hour part and shows 45 minutes.
            if ((wTmp / 60) > 0)
            {
                strTmp = string.Format("{0}{1}{2}{3}", (wTmp / 60), Res2Str("hours"), wTmp % 60, Res2Str("minute"));
            }
            else
            {
                strTmp = string.Format("{0}{1}", (wTmp % 60), Res2Str("minute"));
            }
            UpdateTextBlock(txtDefrostRemainTime, strTmp);

            // Register 222 holds seconds and uses the same split with minute and second labels;
            // e.g. 75 becomes 1 minute 15 seconds.
            wTmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 222);
            if ((wTmp / 60) > 0)
            {
                strTmp = string.Format("{0}{1}{2}{3}", (wTmp / 60), Res2Str("minute"), wTmp % 60, Res2Str("sec"));
            }
            else
            {
                strTmp = string.Format("{0}{1}", (wTmp % 60), Res2Str("sec"));
            }
            UpdateTextBlock(txtDefrostProgresstime, strTmp);
            #endregion

            #region 경보출력
            // Register 234 holds the warning flags: its second byte feeds the next six LEDs, with
            // no LED here reading 0x04 or 0x08, and its first byte feeds the eight after that.
            nAddress = Util.CalAddress.mGetConverterAddressPos(234);//경보 출력
            SetLEDForWarning(data[nAddress + 1], 0x01, imgWarnControlTemper);
            SetLEDForWarning(data[nAddress + 1], 0x02, imgWarnDefrostTemper);
            SetLEDForWarning(data[nAddress + 1], 0x10, imgWarnFan);
            SetLEDForWarning(data[nAddress + 1], 0x20, imgWarnComp);
            SetLEDForWarning(data[nAddress + 1], 0x40, imgWarnLP);
            SetLEDForWarning(data[nAddress + 1], 0x80, imgWarnHP);

            SetLEDForWarning(data[nAddress], 0x01, imgWarnPump);
            SetLEDForWarning(data[nAddress], 0x02, imgWarnRP);
            SetLEDForWarning(data[nAddress], 0x04, imgWarnINT);
            SetLEDForWarning(data[nAddress], 0x08, imgWarnSuperCooling);
            SetLEDForWarning(data[nAddress], 0x10, imgWarnOP);
            SetLEDForWarning(data[nAddress], 0x20, imgWarnLowTemp);
            SetLEDForWarning(data[nAddress], 0x40, imgWarnHighTemp);
            SetLEDForWarning(data[nAddress], 0x80, imgWarnLpUnstable);

            // Register 235 adds two more warning flags in its second byte.
            nAddress = Util.CalAddress.mGetConverterAddressPos(235);//경보 출력
            SetLEDForWarning(data[nAddress + 1], 0x01, imgWarnPumpDown);
            SetLEDForWarning(data[nAddress + 1], 0x02, imgWarnLock);
            #endregion

            #region 센서온도
            // Temperatures are signed tenths of a degree: a raw -25 becomes -2.5 and is shown with
            // one decimal and the degree sign.
            wTmp_s = Util.CalAddress.mGetConverterAddrToInt16(data, 209); //입력센서1 온도
            ControlTemper = wTmp_s * 0.1;
            UpdateTextBlock(txtControlSensorTemper, string.Format("{0:F1}{1}", ControlTemper, GetUnit(Eunit.tem)));

            wTmp_s = Util.CalAddress.mGetConverterAddrToInt16(data, 210); //입력센서2 온도
            DownTemper = wTmp_s * 0.1;

            // Registers 215 and 216 are shown as raw unsigned seconds, with no scaling.
            wTmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 215);
            UpdateTextBlock(txtOutageRecovery, string.Format("{0}{1}", wTmp, Res2Str("sec"))); //정전복구
            
            wTmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
            UpdateTextBlock(txtStopDelay, string.Format("{0}{1}", wTmp, Res2Str("sec"))); //정지지연

            wTmp_s = Util.CalAddress.mGetConverterAddrToInt16(data, 218); //출구온도 TS0
            dTmp = wTmp_s * 0.1;
            UpdateTextBlock(curTemper, string.Format("{0:F1}{1}", dTmp, GetUnit(Eunit.tem)));

            // Register 236 is also rendered by the table into txtSetupTemper; here it fills the
            // separate setupTemper display.
            wTmp_s = Util.CalAddress.mGetConverterAddrToInt16(data, 236); //설정온도
            dTmp = wTmp_s * 0.1;
            UpdateTextBlock(setupTemper, string.Format("{0:F1}{1}", dTmp, GetUnit(Eunit.tem))); //설정온도
            #endregion

            #region 설정변경처리
            // Registers 262 and 263 act as enable switches: any nonzero value shows the matching
            // temperature row at height 45, zero collapses it.
            wTmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 262);
            if (wTmp > 0)
                ShowDefrostTempPanel(ControltSensorTemper, true);
            else
                ShowDefrostTempPanel(ControltSensorTemper, false);

            wTmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 263);
            if (wTmp > 0)
                ShowDefrostTempPanel(DefrostSensorTemper, true);
            else
                ShowDefrostTempPanel(DefrostSensorTemper, false);

            #endregion

            //제상 스케줄 갱신
            #region 제상-스케줄관련
            //최소제상시간
            wTmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 246);
            // Register 246, read just above, is the same register the table shows as
            // txtSetupCycleCount (range 1 to 9) and is passed to every slot as the fourth
            // argument. The chart is fed only while its dialog is open.
            if (defrostScheduleWnd != null)
            {
                //현재시간
                defrostScheduleWnd.scheduleChart.SetCurrentTime(Util.CalAddress.mGetConverterAddrToLowByte(data, 200), Util.CalAddress.mGetConverterAddrToLowByte(data, 201));
                //스케줄시간
                nAddress = Util.CalAddress.mGetConverterAddressPos(253);
                // Slots 1 to 9 read registers 253 to 261, passing each register's two bytes in
                // stored order; SetDefrostTimeForDWController writes edits back to the same
                // addresses.
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, data[nAddress], data[nAddress + 1], wTmp);
                nAddress = Util.CalAddress.mGetConverterAddressPos(254);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, data[nAddress], data[nAddress + 1], wTmp);
                nAddress = Util.CalAddress.mGetConverterAddressPos(255);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, data[nAddress], data[nAddress + 1], wTmp);
                nAddress = Util.CalAddress.mGetConverterAddressPos(256);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, data[nAddress], data[nAddress + 1], wTmp);
                nAddress = Util.CalAddress.mGetConverterAddressPos(257);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, data[nAddress], data[nAddress + 1], wTmp);
                nAddress = Util.CalAddress.mGetConverterAddressPos(258);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, data[nAddress], data[nAddress + 1], wTmp);
                nAddress = Util.CalAddress.mGetConverterAddressPos(259);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, data[nAddress], data[nAddress + 1], wTmp);
                nAddress = Util.CalAddress.mGetConverterAddressPos(260);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, data[nAddress], data[nAddress + 1], wTmp);
                nAddress = Util.CalAddress.mGetConverterAddressPos(261);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, data[nAddress], data[nAddress + 1], wTmp);
            }
            #endregion
        }

        /// <summary>
        /// Runs the height change directly on the row's owning thread, or queues it asynchronously
        /// through the row's Dispatcher when called from another thread, since WPF objects may only
        /// be changed on their owning thread.
        /// </summary>
        void ShowDefrostRemainTimePanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowDefrostRemainTimePanelCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowDefrostTempPanelCallDelegate(ShowDefrostRemainTimePanelCall), rdef, bShow);
        }

        /// <summary>
        /// Same thread routing as ShowDefrostRemainTimePanel, but the row is shown at height 45
        /// instead of 18.
        /// </summary>
        void ShowDefrostTempPanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowDefrostTempPanelCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowDefrostTempPanelCallDelegate(ShowDefrostTempPanelCall), rdef, bShow);
        }

        /// <summary>
        /// 제상 남은시간 ON/OFF
        /// </summary>
        /// <param name="rdef"></param>
        /// <param name="bShow"></param>
        void ShowDefrostRemainTimePanelCall(RowDefinition rdef, bool bShow)
        {
            // Only the height changes; a zero-height row hides its content while keeping its place
            // in the grid.
            if (bShow)
                rdef.Height = new GridLength(18);
            else
                rdef.Height = new GridLength(0);
        }

        void ShowDefrostTempPanelCall(RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }

        /// <summary>
        /// Delegate types for Dispatcher.BeginInvoke calls made from threads that do not own the
        /// controls.
        /// </summary>
        private delegate void ResizeMainValuePanelDelegate(bool bShow);
        private delegate void ShowDefrostEndingSetupTemperDelegate(bool bShow);
        private delegate void ShowDefrostSensorTemperDelegate(bool bShow);
        private delegate void ShowDefrostTempPanelCallDelegate(RowDefinition rdef, bool bShow);
        private delegate void ShowDefrostRemainTimePanelCallDelegate(RowDefinition rdef, bool bShow);

        private delegate void UPdateRemoteVisibility(bool bVal);
        /// <summary>
        /// Hidden rather than Collapsed keeps the text's layout space, so the panel does not shift
        /// while blinking. From another thread it re-enters itself through BeginInvoke, so the
        /// blink thread never waits on the UI.
        /// </summary>
        public void RemoteVisibility(bool bVal)
        {
            if (txtRemoteStop.CheckAccess())
            {
                if(bVal)
                    txtRemoteStop.Visibility = Visibility.Visible;
                else
                    txtRemoteStop.Visibility = Visibility.Hidden;
            }
            else
                txtRemoteStop.Dispatcher.BeginInvoke(new UPdateRemoteVisibility(RemoteVisibility), bVal);
        }

        /// <summary>
        /// Blink loop for the background thread: shows the text for 1500 ms, hides it for 500 ms,
        /// and repeats until UpdateUI clears bthFlicker. The flag is checked only between sleeps,
        /// so stopping takes up to one full phase.
        /// </summary>
        public void RemoteFlicker()
        {
            while (bthFlicker)
            {
                if (bFlicker)
                {
                    RemoteVisibility(true);
                    bFlicker = false;
                    System.Threading.Thread.Sleep(1500);
                }
                else
                {
                    RemoteVisibility(false);
                    bFlicker = true;
                    System.Threading.Thread.Sleep(500);
                }
            }
        }


        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        /// <summary>
        /// Always queues through BeginInvoke, even on the UI thread, so the style changes after the
        /// current call returns rather than immediately.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }

        #region 센서 표시
        /// <summary>
        /// These set row heights with no thread check, so they must be called on the UI thread.
        /// </summary>
        private void ShowDefrostSensorTemperCall(bool bShow)
        {
            if (bShow)
                DefrostSensorTemper.Height = new GridLength(45);
            else
                DefrostSensorTemper.Height = new GridLength(0);
        }

        private void ShowControlSensorTemperCall(bool bShow)
        {
            if (bShow)
                ControltSensorTemper.Height = new GridLength(45);
            else
                ControltSensorTemper.Height = new GridLength(0);
        }
        #endregion

        #region 버튼이벤트

        #region 설정변경
        // 목표온도를 변경할 수 있는 팝업 창으로 설정
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Register 236 is not guarded by BtnRuningFilter, so the target temperature can be
            // edited while the controller is running; the same holds for 237 below.
            BtnEventFromModeBusInfos(236, sender);
        }

        //스케줄표 변경
        private void imgSetupDefrostSchedule_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // A new window per click; it is stored in the field so UpdateUI can feed it live data
            // while ShowDialog blocks, and the field is cleared once the dialog closes.
            defrostScheduleWnd = new ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.eqpNo = 0;

            defrostScheduleWnd.scheduleChart.converterID = this.controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = this.controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(this.controller.Name);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            // Chart edits come back as byte buffers through ChangeDefrostTime.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(this.ChangeDefrostTime);
            defrostScheduleWnd.ShowDialog();
            defrostScheduleWnd = null;
        }
        /// <summary>
        /// Unpacks the chart's buffer: bytes 0-1 converter id via BitConverter (host byte order),
        /// byte 2 controller id, 3 eqpNo, 4 slot number, 5 hour, 6 minute; the buffer must hold at
        /// least seven bytes.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            UInt16 converter_id = 0;
            byte controller_id = 0;
            byte eqpNo = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;

            converter_id = System.BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];
            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
        }
        /// <summary>
        /// Writes one schedule slot: slot numbers 1 to 9 select registers 253 to 261, and hour and
        /// minute are packed into one word with hour in buf[1] and minute in buf[0]. On a
        /// little-endian host that is hour*256 + minute, e.g. 06:30 gives 1566. Nothing is sent
        /// when controller is null, and exceptions are logged, not raised.
        /// </summary>
        public void SetDefrostTimeForDWController(UInt16 converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (this.controller != null)
                {
                    UInt16 startAddr = 0;
                    switch (count)
                    {
                        case 1:
                            startAddr = Convert.ToUInt16(253);
                            break;
                        case 2:
                            startAddr = Convert.ToUInt16(254);
                            break;
                        case 3:
                            startAddr = Convert.ToUInt16(255);
                            break;
                        case 4:
                            startAddr = Convert.ToUInt16(256);
                            break;
                        case 5:
                            startAddr = Convert.ToUInt16(257);
                            break;
                        case 6:
                            startAddr = Convert.ToUInt16(258);
                            break;
                        case 7:
                            startAddr = Convert.ToUInt16(259);
                            break;
                        case 8:
                            startAddr = Convert.ToUInt16(260);
                            break;
                        case 9:
                            startAddr = Convert.ToUInt16(261);
                            break;
                        default:
                            break;
                    }
                    byte[] buf = new byte[2];
                    buf[1] = hour;
                    buf[0] = minute;
                    UInt16 wValue = BitConverter.ToUInt16(buf, 0);
                    // {4:D2} pads the minute to two digits, so a minute of 5 prints as 05 in the
                    // text passed along with the value.
                    string str = string.Format("No.{0} {1} : {2}{3} {4:D2}{5}", count, Res2Str("defrost_time"), hour, Res2Str("hour2"), minute, Res2Str("minute"));
                    SetValueForController(startAddr, (double)wValue, str);
                }
            }
            catch (Exception ec)
            {
                Logging.PrintLog("DV_UCDWDDC201V10::SetDefrostTimeForDWController() : " + ec.Message + "\n" + ec.StackTrace);
            }
        }

        /// <summary>
        /// Passes register 233, its last value from recent_data (index 233 - 200 = 33) and mask 1,
        /// the power bit that UpdateUI reads for imgPower.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                SetupChangePowerValue(233, (ushort)controller.recent_data[33], 1);
        }

        /// <summary>
        /// Same register and recent value as the power button, with mask 8, the bit UpdateUI reads
        /// for imgDefrost.
        /// </summary>
        private void imgDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                SetupChangeDefrostValue(233, (ushort)controller.recent_data[33], 8, 4096);
        }
        #endregion

        #region 컨트롤러 초기화 부분
        /// <summary>
        /// Resets indicators and text to a blank state: the image setters get value 0, the LEDs a
        /// zero mask, and the listed text blocks an empty string.
        /// </summary>
        public override void InitializeUI()
        {
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgDefrost, 0, 0);
            SetLEDForSystem(0, 0x0, imgOutputFan);
            SetLEDForSystem(0, 0x0, imgOutputLsv);
            SetLEDForSystem(0, 0x0, imgOutputComp);
            SetLEDForSystem(0, 0x0, imgOutputWaterSV);
            SetLEDForSystem(0, 0x0, imgOutputPump);
            SetLEDForSystem(0, 0x0, imgOutputFuzzySV);
            SetLEDForSystem(0, 0x0, imgOutputDefrost);
            SetLEDForSystem(0, 0x0, imgOutputAlarm);

            SetLEDForSystem(0, 0x0, imgWarnControlTemper);
            SetLEDForSystem(0, 0x0, imgWarnDefrostTemper);
            SetLEDForSystem(0, 0x0, imgWarnFan);
            SetLEDForSystem(0, 0x0, imgWarnComp);
            SetLEDForSystem(0, 0x0, imgWarnLP);
            SetLEDForSystem(0, 0x0, imgWarnHP);
            SetLEDForSystem(0, 0x0, imgWarnPump);
            SetLEDForSystem(0, 0x0, imgWarnRP);
            SetLEDForSystem(0, 0x0, imgWarnINT);

            SetLEDForSystem(0, 0x0, imgWarnSuperCooling);
            SetLEDForSystem(0, 0x0, imgWarnOP);
            SetLEDForSystem(0, 0x0, imgWarnLowTemp);
            SetLEDForSystem(0, 0x0, imgWarnHighTemp);

            //default value setup

            //운전데이터
            UpdateTextBlock(txtSetupCtrlTemp, "");

            //출력
            UpdateTextBlock(txtCoolingStep, "");
            UpdateTextBlock(txtOutageRecovery, "");
            UpdateTextBlock(txtStopDelay, "");

            //Temperature
            UpdateTextBlock(txtControlSensorTemper, "");

            //설정값
            UpdateTextBlock(txtSetupTemper, ""); //설정온도

            UpdateTextBlock(txtSetupCoolingTolerance, "");//냉각허용온도
            UpdateTextBlock(txtSetupReturnPower, "");//ON복귀전원지연
            UpdateTextBlock(txtSetupStopDelay, "");//정지지연
            UpdateTextBlock(txtSetupCoolingDelay, "");

            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupPumpDown, "");

            UpdateTextBlock(txtSetupAirBlow, "");
            UpdateTextBlock(txtSetupStartType, "");
            UpdateTextBlock(txtSetupPumpDelay, "");

            UpdateTextBlock(txtSetupPumpRun, "");
            UpdateTextBlock(txtSetupFuzzyRun, "");

            UpdateTextBlock(txtSetupCycleCount, "");

            UpdateTextBlock(txtSetupDefrostAfterAirBowDelay, "");
            UpdateTextBlock(txtSetupDefrostAfterCoolingDelay, "");
            UpdateTextBlock(txtSetupDefrostAfterHighTempDelay, "");

            UpdateTextBlock(txtSetupDefrostTemp, "");
            UpdateTextBlock(txtSetupIndoorTempCal, "");
            UpdateTextBlock(txtSetupDefrostTempCal, "");

            UpdateTextBlock(txtSetupDI6, "");
            UpdateTextBlock(txtSetupDI7, "");
            UpdateTextBlock(txtSetupDI8, "");

            UpdateTextBlock(txtSetupSensorTimeFan, "");
            UpdateTextBlock(txtSetupSensorTimeComp, "");
            UpdateTextBlock(txtSetupSensorTimeLP, "");

            UpdateTextBlock(txtSetupSensorTimeHP, "");
            UpdateTextBlock(txtSetupSensorTimePump, "");
            UpdateTextBlock(txtSetupSensorTimeDI6, "");

            UpdateTextBlock(txtSetupSensorTimeDI7, "");
            UpdateTextBlock(txtSetupSensorTimeDI8, "");

            UpdateTextBlock(txtSetupLowTemp, "");
            UpdateTextBlock(txtSetupHighTemp, "");
            UpdateTextBlock(txtSetupHLPUnstable, "");
        }
        #endregion

        #region 설정값 변경
        /// <summary>
        /// Each setup handler passes the register address whose updateinfos entry owns its
        /// TextBlock. Apart from 236 and 237, every handler first calls BtnRuningFilter and does
        /// nothing while the controller is running.
        /// </summary>
        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            BtnEventFromModeBusInfos(237, sender);
        }
        private void btnSetupReturnPower_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;
            BtnEventFromModeBusInfos(239, sender);
        }
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;
            BtnEventFromModeBusInfos(240, sender);
        }
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;
            BtnEventFromModeBusInfos(241, sender);
        }
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;

            BtnEventFromModeBusInfos(242, sender);
        }
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;

            BtnEventFromModeBusInfos(243, sender);
        }
        private void btnSetupAirBlow_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;
            BtnEventFromModeBusInfos(244, sender);
        }
        private void btnSetupStartType_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;
            BtnEventFromModeBusInfos(245, sender);
        }
        private void btnSetupCycleCount_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;
            BtnEventFromModeBusInfos(246, sender);
        }
        private void btnSetupPumpDelay_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;
            BtnEventFromModeBusInfos(247, sender);
        }
        private void btnSetupPumpRun_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;
            BtnEventFromModeBusInfos(248, sender);
        }
        private void btnSetupFuzzyRun_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;
            BtnEventFromModeBusInfos(249, sender);
        }
        private void btnSetupDefrostAfterAirBowDelay_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;
            BtnEventFromModeBusInfos(250, sender);
        }
        private void btnSetupDefrostAfterCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;
            BtnEventFromModeBusInfos(251, sender);
        }
        private void btnSetupDefrostAfterHighTempDelay_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;
            BtnEventFromModeBusInfos(252, sender);
        }
        private void btnSetupControlTemp_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;
            BtnEventFromModeBusInfos(262, sender);
        }
        private void btnSetupDefrostTemp_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;
            BtnEventFromModeBusInfos(263, sender);
        }
        private void btnSetupIndoorTempCal_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;
            // Calibration registers 264 and 265 are signed tenths, edited within -9.9 to 9.9
            // degrees.
            BtnEventFromModeBusInfos(264, sender);
        }
        private void btnSetupDefrostTempCal_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;
            BtnEventFromModeBusInfos(265, sender);
        }
        private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;
            BtnEventFromModeBusInfos(266, sender);
        }
        private void btnSetupDI7_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;
            BtnEventFromModeBusInfos(267, sender);
        }
        private void btnSetupDI8_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;
            BtnEventFromModeBusInfos(268, sender);
        }
        /// <summary>
        /// Registers 270 to 277 are sensor times in seconds, 1 to 600, with 0 shown as the unused
        /// label.
        /// </summary>
        private void btnSetupSensorTimeFan_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;
            BtnEventFromModeBusInfos(270, sender);
        }
        private void btnSetupSensorTimeComp_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;
            BtnEventFromModeBusInfos(271, sender);
        }
        private void btnSetupSensorTimeLP_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;
            BtnEventFromModeBusInfos(272, sender);
        }
        private void btnSetupSensorTimeHP_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;
            BtnEventFromModeBusInfos(273, sender);
        }
        private void btnSetupSensorTimepPump_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;
            BtnEventFromModeBusInfos(274, sender);
        }
        private void btnSetupSensorTimeDI6_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;
            BtnEventFromModeBusInfos(275, sender);
        }
        private void btnSetupSensorTimeDI7_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;
            BtnEventFromModeBusInfos(276, sender);
        }
        private void btnSetupSensorTimeDI8_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;
            BtnEventFromModeBusInfos(277, sender);
        }
        private void btnSetupLowTemp_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;
            BtnEventFromModeBusInfos(278, sender);
        }
        private void btnSetupHighTemp_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;
            BtnEventFromModeBusInfos(279, sender);
        }
        private void btnSetupLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;
            BtnEventFromModeBusInfos(280, sender);
        }
        /// <summary>
        /// Register 291 chooses between the normal-control and output-off labels and is edited as a
        /// pick list.
        /// </summary>
        private void btnSetupLOCK_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;
            BtnEventFromModeBusInfos(291, sender);
        }
        #endregion

        /// <summary>
        /// tem, per and co2 return literal symbols, the other named units come from Res2Str, and
        /// any unit not listed, empty included, yields an empty string.
        /// </summary>
        public string GetUnit(Eunit unit)
        {
            string result = string.Empty;
            switch (unit)
            {
                case Eunit.tem:
                    result = "℃";
                    break;
                case Eunit.per:
                    result = "%";
                    break;
                case Eunit.co2:
                    result = "ppm";
                    break;
                case Eunit.step:
                    result = Res2Str("step");
                    break;
                case Eunit.sec:
                    result = Res2Str("sec");
                    break;
                case Eunit.hour:
                    result = Res2Str("hour");
                    break;
                case Eunit.min:
                    result = Res2Str("minute");
                    break;
                case Eunit.count:
                    result = Res2Str("count");
                    break;
                case Eunit.hours:
                    result = Res2Str("hours");
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Returns true after showing a notice when controller.IsRunning; callers return on true,
        /// so settings are not edited while the controller runs.
        /// </summary>
        public bool BtnRuningFilter()
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Opens the edit dialog for one register from its table entry; an address missing from the
        /// table does nothing. The current value comes from controller.recent_data[addr - 200], so
        /// register 239 reads element 39.
        /// </summary>
        public void BtnEventFromModeBusInfos(ushort addr, object sender)
        {
            string strRange = string.Empty;

            if (updateinfos == null)
                return;
            ModeBusInfo mdinfo = null;
            updateinfos.TryGetValue(addr, out mdinfo);

            if (mdinfo == null)
                return;

            // Label-only registers (bDataFormat false) open a pick list built from dataOptions.
            if (!mdinfo.bDataFormat)
            {
                SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, mdinfo.dataOptions);
            }
            else
            {
                // Numeric registers with labels: the loop breaks after its first pass, so only the
                // first label the enumerator yields is offered as the special value, flagged when
                // the current value equals its key. For 239 that is 0 shown as unused, next to the
                // range of 1 to 250 seconds.
                if (mdinfo.dataOptions != null && mdinfo.dataOptions.Count > 0)
                {
                    var optEnum = mdinfo.dataOptions.GetEnumerator();
                    while (optEnum.MoveNext())
                    {
                        strRange = GetRange(mdinfo.min, mdinfo.max, mdinfo.multy, mdinfo.unit);
                        SetupControllerValue_SingleMatchedValue(sender, GetUnit(mdinfo.unit), addr, GetMulty(mdinfo.multy), strRange, mdinfo.min / GetMulty(mdinfo.multy), mdinfo.max / GetMulty(mdinfo.multy), false, optEnum.Current.Key, optEnum.Current.Value, controller.recent_data[addr - 200] == optEnum.Current.Key);
                        break;
                    }
                }
                else
                {
                    // Plain numeric entry: scale, range text and bounds all come from the raw
                    // min/max; for 236 (-450 to 500, mul01) the dialog gets scale 10 and bounds
                    // -45.0 and 50.0.
                    strRange = GetRange(mdinfo.min, mdinfo.max, mdinfo.multy, mdinfo.unit);
                    SetupControllerValue(sender, GetUnit(mdinfo.unit), addr, GetMulty(mdinfo.multy), strRange, mdinfo.min / GetMulty(mdinfo.multy), mdinfo.max / GetMulty(mdinfo.multy));
                }
            }
        }

        /// <summary>
        /// Reads each register unsigned or signed by size, shows a matching label if dataOptions
        /// has one, otherwise the number (times 0.1 with one decimal for mul01) plus unit, or
        /// MissMatchData when bDataFormat is false. E.g. 278 raw -451 shows the unused label, raw
        /// -125 shows -12.5℃, and 221 raw 7 shows MissMatchData.
        /// </summary>
        public void UpdateFromModeBusInfos(byte[] data)
        {
            short tmpShort;
            ushort tmpUShort;
            string strData, strOption;
            foreach (var item in updateinfos.Values)
            {
                tmpShort = 0;
                tmpUShort = 0;
                strData = string.Empty;
                // strOption is reset for each entry, so a label from the previous entry never
                // carries over when TryGetValue is skipped for a null dataOptions.
                strOption = string.Empty;
                if (item.size == Esize.U2)
                {
                    tmpUShort = Util.CalAddress.mGetConverterAddrToUInt16(data, item.addr);
                    if (item.dataOptions != null)
                        item.dataOptions.TryGetValue(tmpUShort, out strOption);
                    if (strOption == null || strOption == string.Empty || strOption == "")
                    {
                        if (item.bDataFormat)
                        {
                            if (item.multy == Emulty.mul01)
                                strData = string.Format("{0:F1}", tmpUShort * 0.1);
                            else
                                strData = tmpUShort.ToString();
                            strOption = string.Format("{0}{1}", strData, GetUnit(item.unit));
                        }
                        else
                        {
                            strOption = "MissMatchData";
                        }
                    }
                    
                }
                else if (item.size == Esize.S2)
                {
                    tmpShort = Util.CalAddress.mGetConverterAddrToInt16(data, item.addr);
                    if(item.dataOptions != null)
                        item.dataOptions.TryGetValue(tmpShort, out strOption);
                    if (strOption == null || strOption == string.Empty || strOption == "")
                    {
                        if (item.bDataFormat)
                        {
                            if (item.multy == Emulty.mul01)
                                strData = string.Format("{0:F1}", tmpShort * 0.1);
                            else
                                strData = tmpShort.ToString();
                            strOption = string.Format("{0}{1}", strData, GetUnit(item.unit));
                        }
                        else
                        {
                            strOption = "MissMatchData";
                        }
                    }
                }

                // Every entry writes its TextBlock on each update, so the text always follows the
                // latest snapshot.
                UpdateTextBlock(item.upDateUI, strOption);
            }
        }

        /// <summary>
        /// Looks up the label for a signed or unsigned raw value and returns what TryGetValue
        /// leaves in rdata; info.dataOptions must not be null.
        /// </summary>
        public string OptionDataReturn(short data, ModeBusInfo info)
        {
            string rdata;
            info.dataOptions.TryGetValue(data, out rdata);
            return rdata == null ? null : rdata;
        }
        public string OptionDataReturn(ushort data, ModeBusInfo info)
        {
            string rdata;
            info.dataOptions.TryGetValue(data, out rdata);
            return rdata == null ? null : rdata;
        }

        /// <summary>
        /// Builds the range text for edit dialogs: mul0 prints raw min and max as integers, any
        /// other scale divides them by GetMulty, e.g. 1 and 99 with mul01 print as 0.1 ~ 9.9 with
        /// the degree sign.
        /// </summary>
        private string GetRange(int min, int max, Emulty mul, Eunit unit)
        {
            string strRange = string.Empty;

            if (mul == Emulty.mul0)
                strRange = string.Format("{0} : {1} ~ {2}{3}", Res2Str("range"), min, max, GetUnit(unit));
            else
                strRange = string.Format("{0} : {1:F1} ~ {2:F1}{3}", Res2Str("range"), min / GetMulty(mul), max / GetMulty(mul), GetUnit(unit));

            return strRange;
        }

        /// <summary>
        /// Divisor applied to raw min/max: 1 for mul0, 10 for every other value.
        /// </summary>
        private double GetMulty(Emulty mul)
        {
            return mul == Emulty.mul0 ? 1.0 : 10.0;
        }


        /// <summary>
        /// Fills the table once; each key equals its entry's addr. Each entry gets its own
        /// ListValueItems instance, except 262 and 263, which share one.
        /// </summary>
        public void InsertModeBusData()
        {
            if (updateinfos == null)
                return;
            ListValueItems listitems = null;
            // Sensor temperatures 209, 210 and 218 are signed tenths limited to -45.0 to 50.0
            // degrees.
            updateinfos.Add(209, new ModeBusInfo(txtControlSensorTemper, 209, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2));
            updateinfos.Add(210, new ModeBusInfo(curDefrostSensorTemper, 210, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2));
            updateinfos.Add(218, new ModeBusInfo(curTemper, 218, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2));

            updateinfos.Add(219, new ModeBusInfo(txtCoolingStep, 219, 0, 1, Eunit.step, Emulty.mul0, Esize.S2));

            listitems = new ListValueItems();
            listitems.Add(0, Res2Str("ready"));
            listitems.Add(1, Res2Str("pump_delay"));
            listitems.Add(2, Res2Str("pump_run"));
            listitems.Add(3, Res2Str("pump_end"));
            listitems.Add(4, Res2Str("fuzzy_run"));
            listitems.Add(5, Res2Str("completed2"));

            // Defrost step 0 to 5 is shown only as labels; any other value shows MissMatchData.
            updateinfos.Add(221, new ModeBusInfo(txtDefrostStep, 221, 0, 5, Eunit.empty, Emulty.mul0, Esize.U2, listitems, false));

            updateinfos.Add(236, new ModeBusInfo(txtSetupTemper, 236, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2));
            updateinfos.Add(237, new ModeBusInfo(txtSetupCoolingTolerance, 237, 1, 99, Eunit.tem, Emulty.mul01, Esize.S2));
            listitems = new ListValueItems();
            listitems.Add(0, Res2Str("unused"));
            // Delay settings where 0 shows as the unused label instead of 0 seconds, while edits
            // take 1 to 250 seconds.
            updateinfos.Add(239, new ModeBusInfo(txtSetupReturnPower, 239, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, listitems, true));
            listitems = new ListValueItems();
            listitems.Add(0, Res2Str("unused"));
            updateinfos.Add(240, new ModeBusInfo(txtSetupStopDelay, 240, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, listitems, true));
            listitems = new ListValueItems();
            listitems.Add(0, Res2Str("unused"));
            updateinfos.Add(241, new ModeBusInfo(txtSetupCoolingDelay, 241, 1, 900, Eunit.sec, Emulty.mul0, Esize.U2, listitems, true));
            listitems = new ListValueItems();
            listitems.Add(0, Res2Str("unused"));
            updateinfos.Add(242, new ModeBusInfo(txtSetupCompDelay, 242, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, listitems, true));
            listitems = new ListValueItems();
            // Here a value of 0 is labelled LP instead of unused.
            listitems.Add(0, "LP");
            updateinfos.Add(243, new ModeBusInfo(txtSetupPumpDown, 243, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, listitems, true));
            listitems = new ListValueItems();
            listitems.Add(0, Res2Str("always"));
            listitems.Add(1, Res2Str("interlock2"));
            updateinfos.Add(244, new ModeBusInfo(txtSetupAirBlow, 244, 0, 1, Eunit.empty, Emulty.mul0, Esize.U2, listitems, false));
            listitems = new ListValueItems();
            listitems.Add(0, Res2Str("unused"));
            listitems.Add(1, Res2Str("cycle"));
            listitems.Add(2, Res2Str("input"));
            updateinfos.Add(245, new ModeBusInfo(txtSetupStartType, 245, 0, 2, Eunit.empty, Emulty.mul0, Esize.U2, listitems, false));
            // Register 246 has no labels and shows as a count from 1 to 9; UpdateUI also passes it
            // to the schedule chart.
            updateinfos.Add(246, new ModeBusInfo(txtSetupCycleCount, 246, 1, 9, Eunit.count, Emulty.mul0, Esize.U2));
            updateinfos.Add(247, new ModeBusInfo(txtSetupPumpDelay, 247, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2));
            updateinfos.Add(248, new ModeBusInfo(txtSetupPumpRun, 248, 1, 60, Eunit.min, Emulty.mul0, Esize.U2));
            updateinfos.Add(249, new ModeBusInfo(txtSetupFuzzyRun, 249, 1, 60, Eunit.min, Emulty.mul0, Esize.U2));
            listitems = new ListValueItems();
            listitems.Add(0, Res2Str("unused"));
            updateinfos.Add(250, new ModeBusInfo(txtSetupDefrostAfterAirBowDelay, 250, 1, 360, Eunit.min, Emulty.mul0, Esize.U2, listitems, true));
            listitems = new ListValueItems();
            listitems.Add(0, Res2Str("unused"));
            updateinfos.Add(251, new ModeBusInfo(txtSetupDefrostAfterCoolingDelay, 251, 1, 360, Eunit.min, Emulty.mul0, Esize.U2, listitems, true));
            listitems = new ListValueItems();
            listitems.Add(0, Res2Str("unused"));
            updateinfos.Add(252, new ModeBusInfo(txtSetupDefrostAfterHighTempDelay, 252, 1, 360, Eunit.min, Emulty.mul0, Esize.U2, listitems, true));

            listitems = new ListValueItems();
            listitems.Add(0, Res2Str("unused"));
            listitems.Add(1, Res2Str("used"));
            // 262 and 263 share the list object filled just above, so a change to it affects both.
            updateinfos.Add(262, new ModeBusInfo(txtSetupCtrlTemp, 262, 0, 1, Eunit.empty, Emulty.mul0, Esize.U2, listitems, false));
            updateinfos.Add(263, new ModeBusInfo(txtSetupDefrostTemp, 263, 0, 1, Eunit.empty, Emulty.mul0, Esize.U2, listitems, false));
            updateinfos.Add(264, new ModeBusInfo(txtSetupIndoorTempCal, 264, -99, 99, Eunit.tem, Emulty.mul01, Esize.S2));
            updateinfos.Add(265, new ModeBusInfo(txtSetupDefrostTempCal, 265, -99, 99, Eunit.tem, Emulty.mul01, Esize.S2));

            listitems = new ListValueItems();
            listitems.Add(0, "OP");
            listitems.Add(1, "INT");
            listitems.Add(2, "OC");
            listitems.Add(3, "RP");
            listitems.Add(4, "DEF");
            listitems.Add(5, "RM");
            listitems.Add(6, "LOCK");
            // DI6 to DI8 each show one of the seven listed labels for values 0 to 6, each from its
            // own list instance.
            updateinfos.Add(266, new ModeBusInfo(txtSetupDI6, 266, 0, 6, Eunit.empty, Emulty.mul0, Esize.U2, listitems, false));
            listitems = new ListValueItems();
            listitems.Add(0, "OP");
            listitems.Add(1, "INT");
            listitems.Add(2, "OC");
            listitems.Add(3, "RP");
            listitems.Add(4, "DEF");
            listitems.Add(5, "RM");
            listitems.Add(6, "LOCK");
            updateinfos.Add(267, new ModeBusInfo(txtSetupDI7, 267, 0, 6, Eunit.empty, Emulty.mul0, Esize.U2, listitems, false));
            listitems = new ListValueItems();
            listitems.Add(0, "OP");
            listitems.Add(1, "INT");
            listitems.Add(2, "OC");
            listitems.Add(3, "RP");
            listitems.Add(4, "DEF");
            listitems.Add(5, "RM");
            listitems.Add(6, "LOCK");
            updateinfos.Add(268, new ModeBusInfo(txtSetupDI8, 268, 0, 6, Eunit.empty, Emulty.mul0, Esize.U2, listitems, false));
            listitems = new ListValueItems();
            listitems.Add(0, Res2Str("unused"));
            updateinfos.Add(270, new ModeBusInfo(txtSetupSensorTimeFan, 270, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, listitems, true));
            listitems = new ListValueItems();
            listitems.Add(0, Res2Str("unused"));
            updateinfos.Add(271, new ModeBusInfo(txtSetupSensorTimeComp, 271, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, listitems, true));
            listitems = new ListValueItems();
            listitems.Add(0, Res2Str("unused"));
            updateinfos.Add(272, new ModeBusInfo(txtSetupSensorTimeLP, 272, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, listitems, true));
            listitems = new ListValueItems();
            listitems.Add(0, Res2Str("unused"));
            updateinfos.Add(273, new ModeBusInfo(txtSetupSensorTimeHP, 273, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, listitems, true));
            listitems = new ListValueItems();
            listitems.Add(0, Res2Str("unused"));
            updateinfos.Add(274, new ModeBusInfo(txtSetupSensorTimePump, 274, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, listitems, true));
            listitems = new ListValueItems();
            listitems.Add(0, Res2Str("unused"));
            updateinfos.Add(275, new ModeBusInfo(txtSetupSensorTimeDI6, 275, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, listitems, true));
            listitems = new ListValueItems();
            listitems.Add(0, Res2Str("unused"));
            updateinfos.Add(276, new ModeBusInfo(txtSetupSensorTimeDI7, 276, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, listitems, true));
            listitems = new ListValueItems();
            listitems.Add(0, Res2Str("unused"));
            updateinfos.Add(277, new ModeBusInfo(txtSetupSensorTimeDI8, 277, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, listitems, true));
            listitems = new ListValueItems();
            // -451, one below the minimum of -450, is the raw value shown as unused for the low
            // and high temperature limits.
            listitems.Add(-451, Res2Str("unused"));
            updateinfos.Add(278, new ModeBusInfo(txtSetupLowTemp, 278, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2, listitems, true));
            listitems = new ListValueItems();
            listitems.Add(-451, Res2Str("unused"));
            updateinfos.Add(279, new ModeBusInfo(txtSetupHighTemp, 279, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2, listitems, true));
            listitems = new ListValueItems();
            listitems.Add(0, Res2Str("unused"));
            updateinfos.Add(280, new ModeBusInfo(txtSetupHLPUnstable, 280, 1, 20, Eunit.count, Emulty.mul0, Esize.U2, listitems, true));

            // Accumulated times 281 to 284 are unsigned, shown with the hours unit, and have no
            // setup handler.
            updateinfos.Add(281, new ModeBusInfo(txtFanAccumTime, 281, 0, 60000, Eunit.hours, Emulty.mul0, Esize.U2));
            updateinfos.Add(282, new ModeBusInfo(txtCompAccumTime, 282, 0, 60000, Eunit.hours, Emulty.mul0, Esize.U2));
            updateinfos.Add(283, new ModeBusInfo(txtPumpAccumTime, 283, 0, 60000, Eunit.hours, Emulty.mul0, Esize.U2));
            updateinfos.Add(284, new ModeBusInfo(txtDefrostAccumTime, 284, 0, 60000, Eunit.hours, Emulty.mul0, Esize.U2));
            listitems = new ListValueItems();
            listitems.Add(0, Res2Str("normal_control"));
            listitems.Add(1, Res2Str("output_off"));
            // 291 is edited through btnSetupLOCK_Click as a two-choice pick list.
            updateinfos.Add(291, new ModeBusInfo(txtSetupLOCK, 291, 0, 1, Eunit.empty, Emulty.mul0, Esize.U2, listitems, false));
        }

        #endregion

    }
}
