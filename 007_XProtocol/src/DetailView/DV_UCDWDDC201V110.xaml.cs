/*
 * Shows and edits one controller's defrost-related state in a WPF detail view, working from raw
 * register bytes. Init builds updateinfos, a table keyed by register address that ties each
 * address to a TextBlock and its size, scaling, unit, raw range and option labels.
 * InsertModeBusData must fill that table before the first UpdateUI call. Each UpdateUI call first
 * renders every table entry through UpdateFromModeBusInfos. It then decodes bit flags and counters
 * at fixed addresses into buttons, LEDs, animations, row heights, a flickering remote label and,
 * while it is open, the defrost schedule chart. Setup click handlers look up the same table in
 * BtnEventFromModeBusInfos, which reads the current value from controller.recent_data at address
 * minus 200.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using XProtocol.SetupWindows;
using System.Windows.Media.Animation;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Defrosting
    /// </summary>
    public partial class DV_UCDWDDC201V110 : BaseDetailView
    {
        /// <summary>
        /// Maps a register address to its display and edit description; each key equals that
        /// entry's ModeBusInfo.addr. InsertModeBusData fills it once, UpdateFromModeBusInfos reads
        /// it on every refresh and BtnEventFromModeBusInfos reads it on every setup click.
        /// </summary>
        private Dictionary<int, ModeBusInfo> updateinfos;
        /// <summary>
        /// Non-null only while the modal schedule window opened by imgSetupDefrostSchedule_MouseUp
        /// is showing. UpdateUI checks it to decide whether to push the current time and the nine
        /// defrost slots to that window's chart.
        /// </summary>
        private SetupWindows.ScheduleChartWnd defrostScheduleWnd = null;

        /// <summary>
        /// Describes how one register is decoded for display and how its editor is set up: the
        /// TextBlock that shows it, its raw min and max, unit, scaling, signedness and optional
        /// labels for particular raw values.
        /// </summary>
        public class ModeBusInfo
        {
            /// <summary>
            /// True: a value with no matching label is shown as a scaled number with its unit.
            /// False: the value must match a dataOptions key, otherwise the text becomes
            /// "MissMatchData", and clicks go to SetupControllerListValue instead of a numeric
            /// editor.
            /// </summary>
            public bool bDataFormat = true;
            public int addr = 0;
            /// <summary>
            /// min and max are raw register values; the editor calls divide them by GetMulty, so
            /// -450 with mul01 becomes -45.0.
            /// </summary>
            public int min = 0;
            public int max = 0;
            public Eunit unit = Eunit.empty;
            /// <summary>
            /// Only mul01 scales the displayed value by 0.1. GetMulty, used for ranges and editor
            /// limits, treats every value except mul0 as a factor of 10.
            /// </summary>
            public Emulty multy = Emulty.empty;
            /// <summary>
            /// U2 reads the register as ushort and S2 as short; a raw 0xFFFF is 65535 under U2 and
            /// -1 under S2.
            /// </summary>
            public Esize size = Esize.U2;
            /// <summary>
            /// Labels keyed by raw value. A hit replaces the numeric text, so 0 can read as the
            /// unused label while other values still print as seconds.
            /// </summary>
            public ListValueItems dataOptions = null;
            public TextBlock upDateUI = null;

            /// <summary>
            /// Numeric-only entry: dataOptions stays null and bDataFormat stays true, so
            /// UpdateFromModeBusInfos always formats the value as a number with its unit.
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
            /// Entry with value labels; pass bDataFormat false for pure selection registers where
            /// every legal value has a label.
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
        /// Scaling selector: mul0 means raw units and mul01 means tenths, so raw 235 shows as 23.5.
        /// </summary>
        public enum Emulty
        {
            empty = 0,
            mul0 = 1,
            mul01 = 2
        };
        public enum Esize
        {
            U2 = 0,
            S2 = 1
        };
        /// <summary>
        /// Unit selector that GetUnit turns into a display suffix; empty gives no suffix.
        /// </summary>
        public enum Eunit
        {
            empty = 0,
            tem = 1,
            per = 2,
            co2 = 3,
            step = 4,
            sec = 5,
            hour = 6,
            min = 7,
            count = 8,
            hours = 9
        }
        /// <summary>
        /// Border styles for the cooling indicator. Init loads them from the view's resources and
        /// SetHVACStateCall swaps between them.
        /// </summary>
        private System.Windows.Style hvacOnStyle = null;
        private System.Windows.Style hvacOffStyle = null;

        /// <summary>
        /// Next phase for RemoteFlicker: true means the next step shows the label, false means it
        /// hides it. UpdateUI sets it to true before starting the thread, so the first phase is
        /// visible.
        /// </summary>
        private bool bFlicker = false;
        /// <summary>
        /// Background thread that runs RemoteFlicker. UpdateUI starts a new one only when none is
        /// alive.
        /// </summary>
        private Thread thFlicker = null;
        /// <summary>
        /// Loop condition for RemoteFlicker. Clearing it lets the thread exit once its current
        /// sleep ends, which is at most 1.5 s later.
        /// </summary>
        private bool bthFlicker = false;

        private delegate void ResizeMainValuePanelDelegate(bool bShow);

        /// <summary>
        /// Delegate types used to post the helpers below to the Dispatcher together with their
        /// arguments.
        /// </summary>
        private delegate void UPdateRemoteVisibility(bool bVal);
        private delegate void ShowDefrostRemainTimePanelCallDelegate(RowDefinition rdef, bool bShow);
        private delegate void ShowDefrostTempPanelCallDelegate(RowDefinition rdef, bool bShow);
        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        private delegate void ShowDefrostSensorTemperDelegate(bool bShow);
        private delegate void ShowDefrostEndingSetupTemperDelegate(bool bShow);

        /// <summary>
        /// Constructor
        /// </summary>
        public DV_UCDWDDC201V110()
        {
            // This constructor assigns no controller, so handlers that dereference controller need
            // the other constructor.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ctrl">Controller Object</param>
        public DV_UCDWDDC201V110(Common.Controller ctrl, string controllerName)
        {
            // InitializeComponent must run first so that the named controls exist; Init then
            // stores references to them in updateinfos.
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }

        /// <summary>
        /// Initialize
        /// </summary>
        private void Init()
        {
            // `as` yields null when a key is missing or is not a Style, and SetHVACStateCall would
            // then assign that null.
            hvacOnStyle = this.Resources["stateOnStyle"] as System.Windows.Style;
            hvacOffStyle = this.Resources["stateOffStyle"] as System.Windows.Style;
            // Must be created before InsertModeBusData, which does nothing when the table is null.
            // UpdateFromModeBusInfos iterates the table without a null check, so Init has to run
            // before the first UpdateUI.
            updateinfos = new Dictionary<int, ModeBusInfo>();

            InsertModeBusData();
        }

        /// <summary>
        /// Update UI
        /// </summary>
        /// <param name="data">Receive Data</param>
        public override void UpdateUI(byte[] data)
        {
            // Null or empty frames are ignored. No other length is checked, so data must be long
            // enough for every address decoded below.
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] t = new byte[2];

            short s16;
            ushort u16;
            double setpoint_max = 0.0;
            double taiopoint_max = 0.0;

            int difpos = 0;

            // The table-driven pass runs first. Later writes in this method to the same control
            // replace its text; curTemper, for example, is written again below in the same format.
            UpdateFromModeBusInfos(data);


            // Address 233 is decoded bit by bit. In its second byte, 0x01 drives the power button,
            // 0x08 drives the defrost button and the remaining-time row, and 0x04 drives the
            // cooling indicator. Bit 0x80 of its first byte starts or stops the remote label
            // flicker.
            difpos = Util.CalAddress.mGetConverterAddressPos(233);
            SetImagePowerButton(imgPower, data[difpos + 1], 1);
            SetImageDefrostButton(imgDefrost, data[difpos + 1], 8);

            // Bit 0x08 set collapses the remaining-time row to height 0; bit clear shows it at
            // height 18.
            if ((data[difpos + 1] & 0x08) > 0)
                ShowDefrostRemainTimePanel(rdfDefrostremaintiem,false);
            else
                ShowDefrostRemainTimePanel(rdfDefrostremaintiem, true);

            if ((data[difpos + 1] & 0x04) > 0)
                SetHVACState(bdCooing, true);
            else
                SetHVACState(bdCooing, false);

            // Setting
            if ((data[difpos] & 0x80) > 0)
            {
                // Only one flicker thread runs at a time. While one is alive, later frames with
                // the bit still set leave it running.
                if (thFlicker == null || !thFlicker.IsAlive)
                {
                    // Both flags become true before Start, so the thread's loop runs and its first
                    // phase shows the label.
                    bFlicker = true;
                    bthFlicker = true;
                    thFlicker = new Thread(RemoteFlicker);
                    thFlicker.IsBackground = true;
                    thFlicker.Start();
                }
            }
            else
            {
                // Hides the label now. Clearing bthFlicker ends RemoteFlicker's loop when its
                // current sleep finishes.
                RemoteVisibility(false);
                bFlicker = false;
                bthFlicker = false;
                if (thFlicker != null && thFlicker.IsAlive)
                {
                    // Join returns after at most 500 ms even if the thread is still inside a 1500
                    // ms sleep, so UpdateUI never blocks longer than that.
                    thFlicker.Join(500);
                }
            }

            // The second byte of address 207 carries one bit per output. The same byte drives the
            // LEDs below and the animations after them.
            difpos = Util.CalAddress.mGetConverterAddressPos(207);

            SetLEDForSystem(data[difpos + 1], 1, imgOutputFan);  //Fan
            SetLEDForSystem(data[difpos + 1], 2, imgOutputLsv);  //Liquid SV
            SetLEDForSystem(data[difpos + 1], 4, imgOutputComp);  //Comp
            SetLEDForSystem(data[difpos + 1], 8, imgOutputWaterSV);  //Water SV
            SetLEDForSystem(data[difpos + 1], 0x10, imgOutputPump);  //Water Pump
            SetLEDForSystem(data[difpos + 1], 0x20, imgOutputFuzzySV);  //Fuzzy SV
            SetLEDForSystem(data[difpos + 1], 0x40, imgOutputDefrost);  //Defrost

            // Animations are looked up by name in ani: Defrost follows bit 0x40, Evaporator bit
            // 0x01 and SolenoidValve bit 0x02.
            if ((data[difpos + 1] & 0x40) > 0)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);


             if ((data[difpos + 1] & 0x01) > 0)
                 UpdateAnimation(ani, "Evaporator", true);
             else
                 UpdateAnimation(ani, "Evaporator", false);

             if ((data[difpos + 1] & 0x02) > 0)
                 UpdateAnimation(ani, "SolenoidValve", true);
             else
                 UpdateAnimation(ani, "SolenoidValve", false);


             // Bit 0x04 runs both Compressor and Condensor. Pipe then runs when 0x02 or 0x04 is
             // set: a byte of 0x02, 0x04 or 0x06 runs it, and 0x00 stops it.
             if ((data[difpos + 1] & 0x04) > 0)
             {
                 UpdateAnimation(ani, "Compressor", true);
                 UpdateAnimation(ani, "Condensor", true);
             }
             else
             {
                 UpdateAnimation(ani, "Compressor", false);
                 UpdateAnimation(ani, "Condensor", false);
             }

            // Valve State

            if ((data[difpos + 1] & 0x02) > 0 || (data[difpos + 1] & 0x04) > 0)
                UpdateAnimation(ani, "Pipe", true);
            else
                UpdateAnimation(ani, "Pipe", false);

            // 잔여 제상 시간
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 220);
            string remaintime;

            // Register 220 is split into hours and minutes. For 125, 125/60 = 2 and 125 % 60 = 5,
            // giving "2" + hours label + "5" + minute label. Below 60, for example 45, only the
            // minute part is shown.
            if (u16 / 60 > 0)
                remaintime = string.Format("{0}{1}{2}{3}", u16 / 60, Res2Str("hours"), u16 % 60, Res2Str("minute"));
            else
                remaintime = string.Format("{0}{1}", u16 % 60, Res2Str("minute"));

            UpdateTextBlock(txtDefrostRemainTime, remaintime);

            // 제상 진행 시간
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 222);
            // Register 222 is formatted the same way, one unit smaller: 75 becomes 1 minute 15
            // seconds, and 0 shows as 0 seconds.
            if (u16 / 60 > 0)
                remaintime = string.Format("{0}{1}{2}{3}", u16 / 60, Res2Str("minute"), u16 % 60, Res2Str("sec"));
            else
                remaintime = string.Format("{0}{1}", u16 % 60, Res2Str("sec"));
            
            UpdateTextBlock(txtDefrostProgresstime, remaintime);


            // Alarm
            difpos = Util.CalAddress.mGetConverterAddressPos(234);
            // Address 234 holds alarm bits in both of its bytes, and address 235 holds two more in
            // its second byte. Each bit lights one warning LED.
            SetLEDForWarning(data[difpos + 1], 0x01, imgWarnControlTemper);  // 토출 온도 센서
            SetLEDForWarning(data[difpos + 1], 0x02, imgWarnDefrostTemper);  // 제상 온도 센서 표시
            SetLEDForWarning(data[difpos + 1], 0x10, imgWarnFan);  // FAN 표시
            SetLEDForWarning(data[difpos + 1], 0x20, imgWarnComp);  // Comp 표시
            SetLEDForWarning(data[difpos + 1], 0x40, imgWarnLP);  //LP 표시
            SetLEDForWarning(data[difpos + 1], 0x80, imgWarnHP);  //HP 표시

            SetLEDForWarning(data[difpos], 0x01, imgWarnPump);  // Pump 표시
            SetLEDForWarning(data[difpos], 0x02, imgWarnRP);  // RP 표시
            SetLEDForWarning(data[difpos], 0x04, imgWarnINT);  //INT 표시
            SetLEDForWarning(data[difpos], 0x08, imgWarnSuperCooling);  //Super Cooling 표시
            SetLEDForWarning(data[difpos], 0x10, imgWarnOP);  //OP 표시
            SetLEDForWarning(data[difpos], 0x20, imgWarnLowTemp);  //Low temp 표시
            SetLEDForWarning(data[difpos], 0x40, imgWarnHighTemp);  //High 표시
            SetLEDForWarning(data[difpos], 0x80, imgWarnLpUnstable);  //LP Unstable 표시

            difpos = Util.CalAddress.mGetConverterAddressPos(235);
            SetLEDForWarning(data[difpos + 1], 0x01, imgWarnPumpDown);  //Pump Down 표시
            SetLEDForWarning(data[difpos + 1], 0x02, imgWarnLock); //Lock 표시

            // Signed registers in tenths: raw 235 becomes 23.5 and raw -12 becomes -1.2, printed
            // with F1 and the unit.
            s16 = Util.CalAddress.mGetConverterAddrToInt16(data, 210);
            taiopoint_max = (double)((double)s16 / 10);

            // Register 218 is written to curTemper again, in the same format the table pass used.
            s16 = Util.CalAddress.mGetConverterAddrToInt16(data, 218);
            setpoint_max = (double)((double)s16 / 10);

            UpdateTextBlock(curTemper, string.Format("{0:F1}{1}", setpoint_max, GetUnit(Eunit.tem)));

            // Register 236 feeds setupTemper, a different control from txtSetupTemper, which the
            // table fills from the same address.
            s16 = Util.CalAddress.mGetConverterAddrToInt16(data, 236);
            taiopoint_max = (double)((double)s16 / 10);

            UpdateTextBlock(setupTemper, string.Format("{0:F1}{1}", taiopoint_max, GetUnit(Eunit.tem)));

            // Destrot
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 263);
            // Register 263 carries the unused/used labels in the table. Any non-zero value shows
            // the defrost sensor row at height 45.
            if (u16 > 0)
                ShowDefrostTempPanel(DefrostSensorTemper, true);
            else
                ShowDefrostTempPanel(DefrostSensorTemper, false);

            // Register 246 is the table's cycle count, ranged 1 to 9. It is passed to every
            // SetDefrostTime call together with each slot's two bytes.
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 246);

            if (defrostScheduleWnd != null)
            {
                // The current time comes from the low bytes of registers 200 and 201.
                defrostScheduleWnd.scheduleChart.SetCurrentTime(Util.CalAddress.mGetConverterAddrToLowByte(data, 200), Util.CalAddress.mGetConverterAddrToLowByte(data, 201));

                difpos = Util.CalAddress.mGetConverterAddressPos(253);
                // Slots 1 to 9 read registers 253 to 261, so slot n uses register 252 + n.
                // SetDefrostTimeForDWController uses the same mapping when it writes a slot back.
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, data[difpos], data[difpos + 1], u16);

                difpos = Util.CalAddress.mGetConverterAddressPos(254);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, data[difpos], data[difpos + 1], u16);

                difpos = Util.CalAddress.mGetConverterAddressPos(255);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, data[difpos], data[difpos + 1], u16);

                difpos = Util.CalAddress.mGetConverterAddressPos(256);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, data[difpos], data[difpos + 1], u16);

                difpos = Util.CalAddress.mGetConverterAddressPos(257);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, data[difpos], data[difpos + 1], u16);

                difpos = Util.CalAddress.mGetConverterAddressPos(258);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, data[difpos], data[difpos + 1], u16);

                difpos = Util.CalAddress.mGetConverterAddressPos(259);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, data[difpos], data[difpos + 1], u16);

                difpos = Util.CalAddress.mGetConverterAddressPos(260);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, data[difpos], data[difpos + 1], u16);

                difpos = Util.CalAddress.mGetConverterAddressPos(261);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, data[difpos], data[difpos + 1], u16);
            }
        }
        /// <summary>
        /// On the UI thread the change happens directly. From any other thread it is queued with
        /// BeginInvoke and happens after this method returns. The temp-panel delegate type is
        /// reused because its signature matches.
        /// </summary>
        private void ShowDefrostRemainTimePanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowDefrostRemainTimePanelCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowDefrostTempPanelCallDelegate(ShowDefrostRemainTimePanelCall), new object[] { rdef, bShow });
        }
        /// <summary>
        /// Same thread handling as ShowDefrostRemainTimePanel, applied to the defrost sensor row.
        /// </summary>
        private void ShowDefrostTempPanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowDefrostTempPanelCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowDefrostTempPanelCallDelegate(ShowDefrostTempPanelCall), new object[] { rdef, bShow });
        }
        /// <summary>
        /// Height 0 collapses the row; 18 is the remaining-time row's visible height.
        /// </summary>
        private void ShowDefrostRemainTimePanelCall(RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(18);
            else
                rdef.Height = new GridLength(0);
        }

        /// <summary>
        /// The sensor row is 45 high when visible.
        /// </summary>
        private void ShowDefrostTempPanelCall(RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }
        /// <summary>
        /// When called off the UI thread, which happens whenever RemoteFlicker calls it, the method
        /// re-invokes itself through the Dispatcher. Hidden keeps the label's layout space, so
        /// toggling it does not move nearby controls.
        /// </summary>
        public void RemoteVisibility(bool bVal)
        {
            if (txtRemoteStop.CheckAccess())
            {
                if (bVal)
                    txtRemoteStop.Visibility = Visibility.Visible;
                else
                    txtRemoteStop.Visibility = Visibility.Hidden;
            }
            else
                txtRemoteStop.Dispatcher.BeginInvoke(new UPdateRemoteVisibility(RemoteVisibility), new object[] { bVal });
        }

        /// <summary>
        /// Runs on the background thread: the label is visible for 1500 ms, then hidden for 500 ms,
        /// repeating. bthFlicker is re-checked only between phases.
        /// </summary>
        public void RemoteFlicker()
        {
            while (bthFlicker)
            {
                if (bFlicker)
                {
                    RemoteVisibility(true);
                    bFlicker = false;
                    Thread.Sleep(1500);
                }
                else
                {
                    RemoteVisibility(false);
                    bFlicker = true;
                    Thread.Sleep(500);
                }

            }

        }
        /// <summary>
        /// Unlike the panel helpers, this always queues through BeginInvoke, even on the UI thread,
        /// so the style changes only after the current call returns.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), new object[] { bd, bHVACState });
        }
        /// <summary>
        /// Runs on the UI thread through the Dispatcher and picks one of the two styles loaded in
        /// Init.
        /// </summary>
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }

        private void ShowDefrostSensorTemperCall(bool bShow)
        {
            if (bShow)
                DefrostSensorTemper.Height = new GridLength(45);
            else
                DefrostSensorTemper.Height = new GridLength(0);
        }

        /// <summary>
        /// Set Up Temperature
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Set temperature and cooling tolerance are the two setup handlers that skip
            // BtnRuningFilter, so they can be edited while the controller runs.
            BtnEventFromModeBusInfos(236, sender);
        }
        /// <summary>
        /// Opens the defrost schedule modally. defrostScheduleWnd is set before ShowDialog so that
        /// UpdateUI keeps feeding the chart, and it is cleared once ShowDialog returns, which stops
        /// that feed.
        /// </summary>
        private void imgSetupDefrostSchedule_MouseUp(object sender, MouseButtonEventArgs e)
        {
            defrostScheduleWnd = new SetupWindows.ScheduleChartWnd();

            defrostScheduleWnd.scheduleChart.eqpNo = 0;

            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);

            defrostScheduleWnd.Owner = XProtocol.XProtocolManager.Instance().Owner;
            // Slot edits made in the chart come back through ChangeDefrostTime. Each click creates
            // a new window, so this subscription is never added twice to the same instance.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new XControls.ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            defrostScheduleWnd.ShowDialog();
            defrostScheduleWnd = null;
        }
        /// <summary>
        /// Unpacks the chart's buffer: bytes 0–1 hold the converter ID (read by BitConverter in
        /// host byte order), byte 2 the controller ID, byte 3 the equipment number, byte 4 the slot
        /// number, byte 5 the hour and byte 6 the minute. The buffer needs at least 7 bytes,
        /// otherwise indexing throws.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            ushort converter_id = 0;
            byte controller_id = 0;
            byte eqpNo = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;

            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];

            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);

        }
        /// <summary>
        /// Writes one defrost slot: a count from 1 to 9 selects register 252 + count (253 to 261),
        /// and hour and minute are packed into one value. Exceptions are logged here rather than
        /// thrown back into the chart's callback.
        /// </summary>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (controller != null)
                {
                    ushort adr = 0;

                    switch (count)
                    {
                        case 1:
                            adr = 253;
                            break;
                        case 2:
                            adr = 254;
                            break;
                        case 3:
                            adr = 255;
                            break;
                        case 4:
                            adr = 256;
                            break;
                        case 5:
                            adr = 257;
                            break;
                        case 6:
                            adr = 258;
                            break;
                        case 7:
                            adr = 259;
                            break;
                        case 8:
                            adr = 260;
                            break;
                        case 9:
                            adr = 261;
                            break;
                    }

                    // Minute goes in b[0] and hour in b[1]. On a little-endian host ToUInt16 then
                    // gives hour * 256 + minute, so 06:30 becomes 6 * 256 + 30 = 1566.
                    byte[] b = new byte[2];
                    b[1] = hour;
                    b[0] = minute;

                    ushort val = BitConverter.ToUInt16(b, 0);

                    // The confirmation text pads the minute to two digits with D2 but leaves the
                    // hour unpadded, so slot 3 at 6:05 reads "No.3 … : 6… 05…".
                    string strDisplay = string.Format("No.{0} {1} : {2}{3} {4:D2}{5}", count, Res2Str("defrost_time"), hour, Res2Str("hour2"), minute, Res2Str("minute"));

                    // The packed value, its register and the display text are handed to
                    // SetValueForController.
                    SetValueForController(adr, (double)val, strDisplay);
                }
            }
            catch (Exception ex)
            {
                Util.Logging.PrintLog("DV_UCDWDDC201V10::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Power On/Off
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // The power and defrost buttons guard against a missing controller here. The setup
            // buttons go through BtnRuningFilter, which reads controller directly.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // recent_data[33] is register 233 under the address-minus-200 indexing used by
            // BtnEventFromModeBusInfos. Mask 1 is the mask UpdateUI passes for imgPower.
            SetupChangePowerValue(233, (ushort)controller.recent_data[33], 1);
        }
        private void imgDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Same status register with mask 8, the mask UpdateUI passes for imgDefrost.
            SetupChangeDefrostValue(233, (ushort)controller.recent_data[33], 8);
        }

        #region Button Events
        /// <summary>
        /// Init UI
        /// </summary>
        public override void InitializeUI()
        {
            // Resets the view to a blank state: buttons and LEDs get a zero input and a zero mask,
            // and the setup texts are cleared.
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgDefrost, 0, 0);

            SetLEDForSystem(0, 0, imgOutputFan);  //Fan
            SetLEDForSystem(0, 0, imgOutputLsv);  //Liquid SV
            SetLEDForSystem(0, 0, imgOutputComp);  //Comp
            SetLEDForSystem(0, 0, imgOutputWaterSV);  //Water SV
            SetLEDForSystem(0, 0, imgOutputPump);  //Water Pump
            SetLEDForSystem(0, 0, imgOutputFuzzySV);  //Fuzzy SV
            SetLEDForSystem(0, 0, imgOutputDefrost);  //Defrost

            SetLEDForSystem(0, 0, imgWarnControlTemper);
            SetLEDForSystem(0, 0, imgWarnDefrostTemper);
            SetLEDForSystem(0, 0, imgWarnFan);  // FAN 표시
            SetLEDForSystem(0, 0, imgWarnComp);  // Comp 표시
            SetLEDForSystem(0, 0, imgWarnLP);  //LP 표시
            SetLEDForSystem(0, 0, imgWarnHP);  //HP 표시
            SetLEDForSystem(0, 0, imgWarnPump);  // Pump 표시
            SetLEDForSystem(0, 0, imgWarnRP);  // RP 표시
            SetLEDForSystem(0, 0, imgWarnINT);  //INT 표시
            SetLEDForSystem(0, 0, imgWarnSuperCooling);  //Super Cooling 표시
            SetLEDForSystem(0, 0, imgWarnOP);  //OP 표시
            SetLEDForSystem(0, 0, imgWarnLowTemp);  //Low temp 표시
            SetLEDForSystem(0, 0, imgWarnHighTemp);  //High 표시

            // Only the setup texts are cleared. Live readings such as curTemper, txtDefrostStep
            // and the accumulated times keep their last values until the next UpdateUI.
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupCoolingTolerance,"");
            UpdateTextBlock(txtSetupReturnPower, "");
            UpdateTextBlock(txtSetupStopDelay, "");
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
        /// <summary>
        /// Setup Cooling Tolerance
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // Passes only the register address; the editor type, range and unit all come from the
            // updateinfos entry for 237.
            BtnEventFromModeBusInfos(237,sender);
        }
        /// <summary>
        /// Setup ReturnPowerTemperature
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupReturnPower_Click(object sender, RoutedEventArgs e)
        {
            // From here on, settings are blocked while the controller runs: BtnRuningFilter shows
            // a notice and returns true, and the handler quits before any editor opens.
            if (BtnRuningFilter())
                return;

            BtnEventFromModeBusInfos(239, sender);
        }
        /// <summary>
        /// Setup StopDelay
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;

            BtnEventFromModeBusInfos(240, sender);
        }
        /// <summary>
        /// Setup CoolingDelay
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;

            BtnEventFromModeBusInfos(241, sender);
        }
        /// <summary>
        /// Setup CompDelay
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;

            BtnEventFromModeBusInfos(242, sender);
        }
        /// <summary>
        /// Setup PumpDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;

            BtnEventFromModeBusInfos(243, sender);
        }
        /// <summary>
        /// Setup AirBlow
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAirBlow_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;

            BtnEventFromModeBusInfos(244, sender);
        }
        /// <summary>
        /// Setup StartType
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupStartType_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;


            BtnEventFromModeBusInfos(245, sender);
        }
        /// <summary>
        /// Setup CycleCount
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCycleCount_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;

            BtnEventFromModeBusInfos(246, sender);
        }
        /// <summary>
        /// Setup PumpDelay
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupPumpDelay_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;

            BtnEventFromModeBusInfos(247, sender);
        }
        /// <summary>
        /// Setup PumpRun
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupPumpRun_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;

            BtnEventFromModeBusInfos(248, sender);
        }
        /// <summary>
        /// Setup FuzzyRun
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupFuzzyRun_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;

            BtnEventFromModeBusInfos(249, sender);
        }
        /// <summary>
        /// Setup DefrostAfterAirBowDelay
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDefrostAfterAirBowDelay_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;

            BtnEventFromModeBusInfos(250, sender);
        }
        /// <summary>
        /// Setup DefrostAfterCoolingDelay
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDefrostAfterCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;

            BtnEventFromModeBusInfos(251, sender);
        }
        /// <summary>
        /// Setup DefrostAfterHighTempDelay
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDefrostAfterHighTempDelay_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;

            BtnEventFromModeBusInfos(252,sender);
        }
        /// <summary>
        /// Setup DefrostTemp
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDefrostTemp_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;

            BtnEventFromModeBusInfos(263, sender);
        }
        /// <summary>
        /// Setup AirTempCal
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupIndoorTempCal_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;

            BtnEventFromModeBusInfos(264, sender);
        }
        /// <summary>
        /// Setup DefrostTempCal
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDefrostTempCal_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;

            BtnEventFromModeBusInfos(265, sender);
        }
        /// <summary>
        /// Setup DI6
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;

            BtnEventFromModeBusInfos(266, sender);
        }
        /// <summary>
        /// Setup DI7
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDI7_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;

            BtnEventFromModeBusInfos(267, sender);
        }
        /// <summary>
        /// Setup DI8
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDI8_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;

            BtnEventFromModeBusInfos(268, sender);
        }
        /// <summary>
        /// Setup SensorTimeFan
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupSensorTimeFan_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;

            BtnEventFromModeBusInfos(270, sender);
        }
        /// <summary>
        /// Setup SensorTimeComp
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupSensorTimeComp_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;

            BtnEventFromModeBusInfos(271, sender);
        }
        /// <summary>
        /// Setup SensorTimeLP
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupSensorTimeLP_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;

            BtnEventFromModeBusInfos(272, sender);
        }
        /// <summary>
        /// Setup SensorTimeHP
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupSensorTimeHP_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;

            BtnEventFromModeBusInfos(273, sender);
        }
        /// <summary>
        /// Setup SensorTimeWaterPump
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupSensorTimepPump_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;

            BtnEventFromModeBusInfos(274, sender);
        }
        /// <summary>
        /// Setup SensorTimeDI6
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupSensorTimeDI6_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;

            BtnEventFromModeBusInfos(275, sender);
        }
        /// <summary>
        /// Setup SensorTimeDI7
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupSensorTimeDI7_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;

            BtnEventFromModeBusInfos(276, sender);
        }
        /// <summary>
        /// Setup SensorTimeDI8
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupSensorTimeDI8_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;

            BtnEventFromModeBusInfos(277,sender);
        }
        /// <summary>
        /// Setup LowTemp
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupLowTemp_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;

            BtnEventFromModeBusInfos(278, sender);
        }
        /// <summary>
        /// Setup HighTemp
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHighTemp_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;

            BtnEventFromModeBusInfos(279, sender);
        }
        /// <summary>
        /// Setup HLPUnstable
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;

            BtnEventFromModeBusInfos(280, sender);
        }
        /// <summary>
        /// Setup Lock
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupLOCK_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;

            BtnEventFromModeBusInfos(291, sender);
        }
        /// <summary>
        /// Setup Alarm
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAlarm_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;

            BtnEventFromModeBusInfos(292, sender);
        }
        #endregion
        #region Reusing Funcions
        /// <summary>
        /// Maps a unit to its display suffix. Temperature, percent and ppm are literal strings, the
        /// other units come from Res2Str keys, and empty or unlisted units give an empty string.
        /// </summary>
        public string GetUnit(Eunit unit)
        {
            string res = string.Empty;
            switch (unit)
            {
                case Eunit.tem:
                    res = "℃";
                    break;
                case Eunit.per:
                    res = "%";
                    break;
                case Eunit.co2:
                    res = "ppm";
                    break;
                case Eunit.step:
                    res = Res2Str("step");
                    break;
                case Eunit.sec:
                    res = Res2Str("sec");
                    break;
                case Eunit.hour:
                    res = Res2Str("hour");
                    break;
                case Eunit.min:
                    res = Res2Str("minute");
                    break;
                case Eunit.count:
                    res = Res2Str("count");
                    break;
                case Eunit.hours:
                    res = Res2Str("hours");
                    break;
                default:
                    break;
            }
            return res;
        }
        /// <summary>
        /// Returns true, after showing a notice, when a change must be refused because
        /// controller.IsRunning is set. controller must not be null.
        /// </summary>
        public bool BtnRuningFilter()
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Opens the editor for one register using its updateinfos entry; an address with no entry
        /// is ignored without any message. The current value comes from controller.recent_data[addr
        /// - 200], so addr 236 reads index 36.
        /// </summary>
        public void BtnEventFromModeBusInfos(ushort addr, object sender)
        {
            string res=string.Empty;

            if (updateinfos == null)
                return;

            ModeBusInfo info;
            updateinfos.TryGetValue(addr, out info);

            if (info == null)
                return;

            // Selection registers (bDataFormat false) hand their whole dataOptions to
            // SetupControllerListValue instead of a numeric range.
            if (!info.bDataFormat)
            {
                /*****OnOff Data Format*****/
                SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, info.dataOptions);
            }
            else
            {
                // Numeric registers with labels get one special value besides the range. Only the
                // first enumerated label is passed on, such as 0 = unused for register 239,
                // together with whether the current value already equals that key.
                if (info.dataOptions != null && info.dataOptions.Count > 0)
                {
                    /*****One MatchedData Format*****/

                    System.Collections.Generic.Dictionary<int, string>.Enumerator e = info.dataOptions.GetEnumerator();
                    if (e.MoveNext())
                    {
                        res = GetRange(info.min, info.max, info.multy, info.unit);

                        // Range limits are converted to display units: register 236 passes -450 /
                        // 10 = -45.0 and 500 / 10 = 50.0, while mul0 registers pass min and max
                        // unchanged.
                        SetupControllerValue_SingleMatchedValue(sender, GetUnit(info.unit),
                             addr, GetMulty(info.multy), res,
                             (double)info.min / GetMulty(info.multy), (double)info.max / GetMulty(info.multy)
                             , false, e.Current.Key, e.Current.Value, controller.recent_data[addr - 200] == e.Current.Key);
                    }
                }
                else
                {
                    // Plain numeric registers get the range text and the scaled limits, with no
                    // special value.
                    res = GetRange(info.min, info.max, info.multy, info.unit);

                    SetupControllerValue(sender, GetUnit(info.unit),
                         addr, GetMulty(info.multy), res, (double)info.min / GetMulty(info.multy), (double)info.max / GetMulty(info.multy));
                } 
            }
        }
        /// <summary>
        /// Renders every updateinfos entry from one frame. Each entry is read as ushort or short;
        /// its label is used if dataOptions has the raw value, otherwise it is formatted as a
        /// number, or as "MissMatchData" for selection registers. For example, register 239 shows
        /// the unused label for raw 0 and "30" plus the seconds suffix for raw 30.
        /// </summary>
        public void UpdateFromModeBusInfos(byte[] data)
        {
            short s16_value;
            ushort u16_value;

            string te;
            string value = string.Empty;
            foreach (ModeBusInfo info in updateinfos.Values)
            {
                s16_value = 0;
                u16_value = 0;
                // Reset for each entry so that a label or number from the previous register cannot
                // carry over into this one.
                te = string.Empty;
                value = string.Empty;

                if (info.size == Esize.U2)
                {
                    u16_value = Util.CalAddress.mGetConverterAddrToUInt16(data, info.addr);

                    // A missing key leaves value null, which the next check treats the same as
                    // having no label.
                    if (info.dataOptions != null)
                        info.dataOptions.TryGetValue(u16_value, out value);

                    if (value == null || value == string.Empty || value == "")
                    {
                        if (info.bDataFormat)
                        {
                            // mul01 shows tenths with one decimal, so raw 150 gives 15.0. Any
                            // other scaling prints the raw integer.
                            if (info.multy == Emulty.mul01)
                                te = string.Format("{0:F1}", (double)(u16_value * 0.1));
                            else
                                te = u16_value.ToString();

                            value = string.Format("{0}{1}", te, GetUnit(info.unit));
                        }
                        else
                        {
                            // A selection register whose raw value has no label shows this literal
                            // text.
                            value = "MissMatchData";
                        }
                    }
                }
                else if (info.size == Esize.S2)
                {
                    // The signed path is needed for negative temperatures: raw -451 read through
                    // the unsigned path would give 65085.
                    s16_value = Util.CalAddress.mGetConverterAddrToInt16(data, info.addr);

                    if (info.dataOptions != null)
                        info.dataOptions.TryGetValue(s16_value, out value);

                    if (value == null || value == string.Empty || value == "")
                    {
                        // For registers 278 and 279, raw -551 matches its label; -550 and above
                        // print as temperatures, with -550 shown as -55.0.
                        if (info.bDataFormat)
                        {
                            if (info.multy == Emulty.mul01)
                                te = string.Format("{0:F1}", (double)(s16_value * 0.1));
                            else
                                te = s16_value.ToString();

                            value = string.Format("{0}{1}", te, GetUnit(info.unit));
                        }
                        else
                        {
                            value = "MissMatchData";
                        }
                    }
                }

                // UpdateTextBlock runs for every entry, even when value is still empty.
                UpdateTextBlock(info.upDateUI, value);
            }
        }
        /// <summary>
        /// Looks up the label for a signed raw value and returns null when there is none.
        /// info.dataOptions must be non-null, otherwise the lookup throws.
        /// </summary>
        public string OptionDataReturn(short data, ModeBusInfo info)
        {
            string str;

            info.dataOptions.TryGetValue(data, out str);

            return str == null ? null : str;
        }
        /// <summary>
        /// Same lookup for an unsigned raw value.
        /// </summary>
        public string OptionDataReturn(ushort data, ModeBusInfo info)
        {
            string str;

            info.dataOptions.TryGetValue(data, out str);

            return str == null ? null : str;
        }
        /// <summary>
        /// Builds the range hint passed to the editors. mul0 prints integers, for example "1 ~ 900"
        /// plus the seconds suffix for register 241. Other scalings divide by 10 and print one
        /// decimal, for example "-45.0 ~ 50.0" plus ℃ for register 236.
        /// </summary>
        private string GetRange(int min, int max, Emulty mul, Eunit unit)
        {
            string res = string.Empty;

            if (mul == Emulty.mul0)
                res = string.Format("{0} : {1} ~ {2}{3}", Res2Str("range"), min, max, GetUnit(unit));
            else
                res = string.Format("{0} : {1:F1} ~ {2:F1}{3}", Res2Str("range"), (double)min / GetMulty(mul), (double)max / GetMulty(mul), GetUnit(unit));

            return res;
        }
        /// <summary>
        /// Only mul0 gives a factor of 1; mul01 and empty both give 10.
        /// </summary>
        private double GetMulty(Emulty mul)
        {
            return mul == Emulty.mul0 ? 1f : 10f;
        }
        #endregion
        /// <summary>
        /// Fills updateinfos. Dictionary.Add throws on a duplicate address, so a second call on the
        /// same table would fail. Every labelled entry gets its own new ListValueItems, so no two
        /// entries share a label set.
        /// </summary>
        public void InsertModeBusData()
        {
            if (updateinfos == null)
                return;

            ListValueItems optionValues = null;

            // Live temperatures are signed tenths; the raw range -450 to 500 covers -45.0 to 50.0.
            updateinfos.Add(210, new ModeBusInfo(this.curDefrostSensorTemper, 210, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2));
            updateinfos.Add(218, new ModeBusInfo(this.curTemper, 218, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2));

            optionValues = new ListValueItems();
            optionValues.Add(0, Res2Str("ready"));
            optionValues.Add(1, Res2Str("pump_delay"));
            optionValues.Add(2, Res2Str("pump_run"));
            optionValues.Add(3, Res2Str("pump_end"));
            optionValues.Add(4, Res2Str("fuzzy_run"));
            optionValues.Add(5, Res2Str("completed2"));
            
            // All values 0 to 5 of the defrost step register have labels. With bDataFormat false,
            // any other value shows "MissMatchData".
            updateinfos.Add(221, new ModeBusInfo(this.txtDefrostStep, 221, 0,5, Eunit.empty, Emulty.mul0, Esize.U2, optionValues, false));
                
                
            updateinfos.Add(236, new ModeBusInfo(this.txtSetupTemper, 236, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2));
            updateinfos.Add(237, new ModeBusInfo(this.txtSetupCoolingTolerance, 237, 1, 99, Eunit.tem, Emulty.mul01, Esize.S2));

            // Numeric settings where 0 has its own meaning: 0 shows the unused label, 1 to 250
            // print as seconds, and 0 is the one matched value passed to
            // SetupControllerValue_SingleMatchedValue.
            optionValues = new ListValueItems();
            optionValues.Add(0, Res2Str("unused"));
            updateinfos.Add(239, new ModeBusInfo(this.txtSetupReturnPower, 239, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, optionValues,true));
            optionValues = new ListValueItems();
            optionValues.Add(0, Res2Str("unused"));

            updateinfos.Add(240, new ModeBusInfo(this.txtSetupStopDelay, 240, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, optionValues, true));
            optionValues = new ListValueItems();
            optionValues.Add(0, Res2Str("unused"));
            updateinfos.Add(241, new ModeBusInfo(this.txtSetupCoolingDelay, 241, 1, 900, Eunit.sec, Emulty.mul0, Esize.U2, optionValues, true));
            optionValues = new ListValueItems();
            optionValues.Add(0, Res2Str("unused"));
            updateinfos.Add(242, new ModeBusInfo(this.txtSetupCompDelay, 242, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, optionValues, true));
            optionValues = new ListValueItems();
            // For the pump-down entry, 0 is labelled with the literal LP rather than a resource
            // string.
            optionValues.Add(0, "LP");
            updateinfos.Add(243, new ModeBusInfo(this.txtSetupPumpDown, 243, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, optionValues, true));
            optionValues = new ListValueItems();
            optionValues.Add(0, Res2Str("always"));
            optionValues.Add(1, Res2Str("interlock2"));
            // Two-state selections: 0 and 1 are the only labelled values.
            updateinfos.Add(244, new ModeBusInfo(this.txtSetupAirBlow, 244, 0, 1, Eunit.empty, Emulty.mul0, Esize.U2, optionValues, false));
            optionValues = new ListValueItems();
            optionValues.Add(0, Res2Str("unused"));
            optionValues.Add(1, Res2Str("cycle"));
            optionValues.Add(2, Res2Str("input"));
            updateinfos.Add(245, new ModeBusInfo(this.txtSetupStartType, 245, 0, 2, Eunit.empty, Emulty.mul0, Esize.U2, optionValues, false));
            // Cycle count from 1 to 9; UpdateUI also passes this register to every defrost slot in
            // the schedule chart.
            updateinfos.Add(246, new ModeBusInfo(this.txtSetupCycleCount, 246, 1, 9, Eunit.count, Emulty.mul0, Esize.U2));
            updateinfos.Add(247, new ModeBusInfo(this.txtSetupPumpDelay, 247, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2));
            updateinfos.Add(248, new ModeBusInfo(this.txtSetupPumpRun, 248, 1, 60, Eunit.min, Emulty.mul0, Esize.U2));
            updateinfos.Add(249, new ModeBusInfo(this.txtSetupFuzzyRun, 249, 1, 60, Eunit.min, Emulty.mul0, Esize.U2));

            optionValues = new ListValueItems();
            optionValues.Add(0, Res2Str("unused"));
            updateinfos.Add(250, new ModeBusInfo(this.txtSetupDefrostAfterAirBowDelay, 250, 1, 360, Eunit.min, Emulty.mul0, Esize.U2, optionValues, true));
            optionValues = new ListValueItems();
            optionValues.Add(0, Res2Str("unused"));
            updateinfos.Add(251, new ModeBusInfo(this.txtSetupDefrostAfterCoolingDelay, 251, 1, 360, Eunit.min, Emulty.mul0, Esize.U2, optionValues, true));
            optionValues = new ListValueItems();
            optionValues.Add(0, Res2Str("unused"));

            updateinfos.Add(252, new ModeBusInfo(this.txtSetupDefrostAfterHighTempDelay, 252, 1, 360, Eunit.min, Emulty.mul0, Esize.U2, optionValues, true));
            optionValues = new ListValueItems();
            optionValues.Add(0, Res2Str("unused"));
            optionValues.Add(1, Res2Str("used"));
            // UpdateUI also reads this register to show or hide the defrost sensor row.
            updateinfos.Add(263, new ModeBusInfo(this.txtSetupDefrostTemp, 263, 0, 1, Eunit.empty, Emulty.mul0, Esize.U2, optionValues, false));
            // Calibration offsets in tenths: -99 to 99 raw covers -9.9 to 9.9 degrees.
            updateinfos.Add(264, new ModeBusInfo(this.txtSetupIndoorTempCal, 264, -99, 99, Eunit.tem, Emulty.mul01, Esize.S2));
            updateinfos.Add(265, new ModeBusInfo(this.txtSetupDefrostTempCal, 265, -99, 99, Eunit.tem, Emulty.mul01, Esize.S2));

            // DI6, DI7 and DI8 each get their own copy of the same seven labels for values 0 to 6.
            optionValues = new ListValueItems();
            optionValues.Add(0, "OP");
            optionValues.Add(1, "INT");
            optionValues.Add(2, "OC");
            optionValues.Add(3, "RP");
            optionValues.Add(4, "DEF");
            optionValues.Add(5, "RM");
            optionValues.Add(6, "LOCK");

            updateinfos.Add(266, new ModeBusInfo(this.txtSetupDI6, 266, 0, 6, Eunit.empty, Emulty.mul0, Esize.U2, optionValues, false));

            optionValues = new ListValueItems();
            optionValues.Add(0, "OP");
            optionValues.Add(1, "INT");
            optionValues.Add(2, "OC");
            optionValues.Add(3, "RP");
            optionValues.Add(4, "DEF");
            optionValues.Add(5, "RM");
            optionValues.Add(6, "LOCK");

            updateinfos.Add(267, new ModeBusInfo(this.txtSetupDI7, 267, 0, 6, Eunit.empty, Emulty.mul0, Esize.U2, optionValues, false));

            optionValues = new ListValueItems();
            optionValues.Add(0, "OP");
            optionValues.Add(1, "INT");
            optionValues.Add(2, "OC");
            optionValues.Add(3, "RP");
            optionValues.Add(4, "DEF");
            optionValues.Add(5, "RM");
            optionValues.Add(6, "LOCK");

            updateinfos.Add(268, new ModeBusInfo(this.txtSetupDI8, 268, 0, 6, Eunit.empty, Emulty.mul0, Esize.U2, optionValues, false));

            optionValues = new ListValueItems();
            optionValues.Add(0, Res2Str("unused"));
            updateinfos.Add(270, new ModeBusInfo(this.txtSetupSensorTimeFan, 270, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, optionValues, true));

            optionValues = new ListValueItems();
            optionValues.Add(0, Res2Str("unused"));
            updateinfos.Add(271, new ModeBusInfo(this.txtSetupSensorTimeComp, 271, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, optionValues, true));
            optionValues = new ListValueItems();
            optionValues.Add(0, Res2Str("unused"));
            updateinfos.Add(272, new ModeBusInfo(this.txtSetupSensorTimeLP, 272, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, optionValues, true));
            optionValues = new ListValueItems();
            optionValues.Add(0, Res2Str("unused"));
            updateinfos.Add(273, new ModeBusInfo(this.txtSetupSensorTimeHP, 273, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, optionValues, true));
            optionValues = new ListValueItems();
            optionValues.Add(0, Res2Str("unused"));
            updateinfos.Add(274, new ModeBusInfo(this.txtSetupSensorTimePump, 274, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, optionValues, true));
            optionValues = new ListValueItems();
            optionValues.Add(0, Res2Str("unused"));
            updateinfos.Add(275, new ModeBusInfo(this.txtSetupSensorTimeDI6, 275, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, optionValues, true));
            optionValues = new ListValueItems();
            optionValues.Add(0, Res2Str("unused"));
            updateinfos.Add(276, new ModeBusInfo(this.txtSetupSensorTimeDI7, 276, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, optionValues, true));
            optionValues = new ListValueItems();
            optionValues.Add(0, Res2Str("unused"));

            updateinfos.Add(277, new ModeBusInfo(this.txtSetupSensorTimeDI8, 277, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, optionValues, true));
            optionValues = new ListValueItems();
            // The low and high temperature limits label -551, one below the -550 minimum, so that
            // value shows the unused label while -550 still shows as -55.0.
            optionValues.Add(-551, Res2Str("unused"));
            updateinfos.Add(278, new ModeBusInfo(this.txtSetupLowTemp, 278, -550, 550, Eunit.tem, Emulty.mul01, Esize.S2, optionValues, true));
            optionValues = new ListValueItems();
            optionValues.Add(-551, Res2Str("unused"));
            updateinfos.Add(279, new ModeBusInfo(this.txtSetupHighTemp, 279, -550, 550, Eunit.tem, Emulty.mul01, Esize.S2, optionValues, true));
            optionValues = new ListValueItems();
            optionValues.Add(0, Res2Str("unused"));
            updateinfos.Add(280, new ModeBusInfo(this.txtSetupHLPUnstable, 280, 1, 20, Eunit.count, Emulty.mul0, Esize.U2, optionValues, true));

            // Total Driving Time Monitoring
            updateinfos.Add(281, new ModeBusInfo(this.txtFanAccumTime, 281, 0, 60000, Eunit.hours, Emulty.mul0, Esize.U2));
            // Accumulated run times in whole hours, unsigned, from 0 to 60000; register 281 above
            // uses the same layout.
            updateinfos.Add(282, new ModeBusInfo(this.txtCompAccumTime, 282, 0, 60000, Eunit.hours, Emulty.mul0, Esize.U2));
            updateinfos.Add(283, new ModeBusInfo(this.txtPumpAccumTime, 283, 0, 60000, Eunit.hours, Emulty.mul0, Esize.U2));
            updateinfos.Add(284, new ModeBusInfo(this.txtDefrostAccumTime, 284, 0, 60000, Eunit.hours, Emulty.mul0, Esize.U2));

            // LOCK
            optionValues = new ListValueItems();
            // Lock and alarm modes are two-state selections, edited through
            // BtnEventFromModeBusInfos from btnSetupLOCK_Click and btnSetupAlarm_Click.
            optionValues.Add(0, Res2Str("normal_control"));
            optionValues.Add(1, Res2Str("output_off"));
            updateinfos.Add(291, new ModeBusInfo(this.txtSetupLOCK, 291, 0, 1, Eunit.empty, Emulty.mul0, Esize.U2, optionValues, false));

            // ALARM
            optionValues = new ListValueItems();
            optionValues.Add(0, Res2Str("individual_stop"));
            optionValues.Add(1, Res2Str("total_stop"));
            updateinfos.Add(292, new ModeBusInfo(this.txtSetupAlarm, 292, 0, 1, Eunit.empty, Emulty.mul0, Esize.U2, optionValues, false));


        }

    }
}
