/*
 * Shows live register data from one controller in a WPF detail panel and sends edited settings
 * back to it. Init builds a table of ModeBusInfo entries keyed by register address. On each
 * UpdateUI call that table fills the generic text fields first; hand-written code then decodes bit
 * fields into LEDs, animations, row heights and a flickering remote-stop label. The same table
 * drives the setting buttons: BtnEventFromModeBusInfos looks up an address and opens a range or
 * list editor seeded from controller.recent_data. While the defrost schedule window is open,
 * UpdateUI feeds it the nine schedule slots, and slot edits come back through
 * SetDefrostTimeForDWController.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using XControls;
using Util;
using Common;
using XProtocol.SetupWindows;
using Facilities;
using XLanguage;

namespace XProtocol.DetailView
{
    public partial class DV_UCDWDDC201V104 : BaseDetailView
    {
        /// <summary>
        /// Unit suffix for a value; GetUnit turns it into text, and empty gives no suffix at all.
        /// </summary>
        public enum Eunit
        {
            empty,tem,per,co2,step,
            sec,hour,min,count,hours
        }
        /// <summary>
        /// How a register's 16 bits are read. U2 goes through mGetConverterAddrToUInt16 and S2
        /// through mGetConverterAddrToInt16, so only S2 entries can show negative values such as
        /// -45.0.
        /// </summary>
        public enum Esize
        {
            U2,S2
        }
        /// <summary>
        /// Display scale. mul01 shows the raw value times 0.1 and mul0 shows it unchanged. GetMulty
        /// returns 1 only for mul0, so empty is scaled like mul01 there.
        /// </summary>
        public enum Emulty
        {
            empty,mul0,mul01
        }
        /// <summary>
        /// Describes one register: its address, the TextBlock that shows it, how to scale and label
        /// it, and the range the edit dialog offers. min and max are raw register values, so for a
        /// mul01 entry -450 and 500 mean -45.0 to 50.0.
        /// </summary>
        public class ModeBusInfo
        {
            /// <summary>
            /// When true the register is a number that may also have a few named special values in
            /// dataOptions. When false it is a pure list choice, and a raw value with no option
            /// text is shown as MissMatchData.
            /// </summary>
            public bool bDataFormat = true;
            public int addr = 0;
            public int min = 0;
            public int max = 0;
            public Eunit unit = Eunit.empty;
            public Emulty multy = Emulty.empty;
            public Esize size = Esize.U2;
            /// <summary>
            /// Maps raw values to display text; null means the register has no named values. Keys
            /// are compared with the raw value as read, so a negative key such as -451 can only
            /// match an S2 register.
            /// </summary>
            public ListValueItems dataOptions = null;
            public TextBlock upDateUI = null;
            /// <summary>
            /// Plain numeric register: dataOptions stays null and bDataFormat keeps its default of
            /// true.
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
            /// Register with named values; pass bDataFormat false for settings that are only a
            /// choice from the list.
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
        /// Register address to ModeBusInfo. It is built once in InsertModeBusData and then read by
        /// both UpdateFromModeBusInfos, for display, and BtnEventFromModeBusInfos, for editing.
        /// </summary>
        Dictionary<int, ModeBusInfo> updateinfos;

        /// <summary>
        /// Set only while the schedule dialog is open, which is how UpdateUI knows whether to feed
        /// the chart.
        /// </summary>
        SetupWindows.ScheduleChartWnd defrostScheduleWnd = null;

        /// <summary>
        /// Styles applied to bdCooing by SetHVACStateCall. They come from the control's resources;
        /// the as-cast yields null if a key is missing or is not a Style.
        /// </summary>
        private Style hvacOnStyle = null;
        private Style hvacOffStyle = null;

        /// <summary>
        /// Flicker state shared with the RemoteFlicker thread. bFlicker picks the next phase (show
        /// or hide), bthFlicker keeps the loop running, and thFlicker holds the last started
        /// thread. UpdateUI sets both flags true before starting a thread and false to stop it.
        /// </summary>
        private bool bFlicker = false;
        private Thread thFlicker = null;
        private bool bthFlicker = false;

        #region constructor / init
        /// <summary>
        /// Constructor without a controller: this.controller stays unset, so the click handlers
        /// that read it need the other overload.
        /// </summary>
        public DV_UCDWDDC201V104()
        {
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// Stores the controller before Init and writes the given name straight into
        /// txtDetailController.
        /// </summary>
        public DV_UCDWDDC201V104(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            this.controller = ctrl;
            this.UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }
        /// <summary>
        /// Must run after InitializeComponent, because InsertModeBusData captures the named
        /// TextBlocks. The dictionary has to be created before InsertModeBusData runs, since that
        /// method adds nothing when updateinfos is null.
        /// </summary>
        private void Init()
        {
            this.hvacOnStyle = this.Resources["stateOnStyle"] as Style;
            this.hvacOffStyle = this.Resources["stateOffStyle"] as Style;
            updateinfos = new Dictionary<int, ModeBusInfo>();
            InsertModeBusData();
        }
        #endregion


        #region UI Update
        // 제어기에서 얻어오는 모드버스 데이터를 화면에 표시하기 위한 delegate
        private delegate void ResizeMainValuePanelDelegate(bool bShow);
        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        private delegate void UPdateRemoteVisibility(bool bVal);
        private delegate void ShowDefrostSensorTemperDelegate(bool bShow);
        private delegate void ShowDefrostEndingSetupTemperDelegate(bool bShow);
        private delegate void ShowDefrostRemainTimePanelCallDelegate(RowDefinition rdef, bool bShow);
        private delegate void ShowDefrostTempPanelCallDelegate(RowDefinition rdef, bool bShow);
        // 데이터를 받아 화면에 업데이트 한다
        public override void UpdateUI(byte[] data)
        {
            // Null or empty frames are ignored and the panel keeps its last values. No other
            // length check is made; every address read below is assumed to lie inside data.
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] tempaddr = new byte[2];
            Int16 s_temp;
            UInt16 u_temp;
            double temper;
            double controlTemper = 0;
            double defrostTemper = 0;
            string str_temp = "";
            int pos = 0;

            // Table-driven fields go first. curTemper is one of them and is written again below
            // from the same register 218, in the same one-decimal format.
            UpdateFromModeBusInfos(data);

            // Register 233. In the byte at pos + 1, bit 1 drives the power image, bit 8 the
            // defrost image and the remaining-time row, and bit 4 the bdCooing style. Bit 128 of
            // the byte at pos drives the remote-stop flicker.
            pos = Util.CalAddress.mGetConverterAddressPos(233);
            SetImagePowerButton(imgPower, data[pos + 1], 1);
            SetImageDefrostButton(imgDefrost, data[pos + 1], 8);
            // While bit 8 is set the remaining-time row collapses to height 0; otherwise it is 18
            // high. Example: a byte of 0x09 has bits 1 and 8 set, so the power image shows on and
            // the row is hidden.
            if ((data[pos + 1] & 8) > 0)
                this.ShowDefrostRemainTimePanel(rdfDefrostremaintiem, false);
            else
                this.ShowDefrostRemainTimePanel(rdfDefrostremaintiem, true);

            if ((data[pos + 1] & 4) > 0)
                SetHVACState(bdCooing, true);
            else
                SetHVACState(bdCooing, false);

            // A new flicker thread starts only when none is alive, so repeated frames with the bit
            // set do not pile up threads. IsBackground means the thread does not keep the process
            // running on exit.
            if ((data[pos] & 128) > 0)
            {
                if (thFlicker == null ||
                    thFlicker.IsAlive == false)
                {
                    this.bFlicker = true;
                    this.bthFlicker = true;
                    thFlicker = new Thread(RemoteFlicker);
                    thFlicker.IsBackground = true;
                    thFlicker.Start();
                }
            }
            else    // 원격 정지
            {
                // Hides the label first, then clears both flags so the loop exits at its next
                // check. Join waits at most 500 ms. If the thread is inside its 1500 ms sleep,
                // UpdateUI carries on before the thread has ended.
                RemoteVisibility(false);
                this.bFlicker = false;
                this.bthFlicker = false;
                if (thFlicker != null &&
                    thFlicker.IsAlive == true)
                {
                    thFlicker.Join(500);
                }
            }

            // Register 207 output bits in the byte at pos + 1: 1 fan, 2 Lsv, 4 Comp, 8 WaterSV, 16
            // Pump, 32 FuzzySV, 64 Defrost. The same byte also selects which parts of the
            // animation run.
            pos = Util.CalAddress.mGetConverterAddressPos(207);
            SetLEDForSystem(data[pos + 1], 1, imgOutputFan);
            SetLEDForSystem(data[pos + 1], 2, imgOutputLsv);
            SetLEDForSystem(data[pos + 1], 4, imgOutputComp);
            SetLEDForSystem(data[pos + 1], 8, imgOutputWaterSV);
            SetLEDForSystem(data[pos + 1], 16, imgOutputPump);
            SetLEDForSystem(data[pos + 1], 32, imgOutputFuzzySV);
            SetLEDForSystem(data[pos + 1], 64, imgOutputDefrost);

            // Each animation part follows one bit of the same byte: 64 Defrost, 1 Evaporator, 2
            // SolenoidValve, and 4 both Compressor and Condensor.
            if ((data[pos + 1] & 64) > 0)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            if ((data[pos + 1] & 1) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            if ((data[pos + 1] & 2) > 0)
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);

            if ((data[pos + 1] & 4) > 0)
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }

            // The pipe animates when bit 2 or bit 4 is set; 0x02, 0x04 and 0x06 all turn it on,
            // and 0x01 alone does not.
            if ((data[pos + 1] & 2) > 0 ||
                (data[pos + 1] & 4) > 0)
            {
                UpdateAnimation(ani, "Pipe", true);
            }
            else
            {
                UpdateAnimation(ani, "Pipe", false);
            }

            // Register 220 is shown as hours and minutes once it reaches 60. For example, 135
            // gives 2, the hours text, 15 and the minute text, while 45 gives only 45 and the
            // minute text.
            u_temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 220);
            if (u_temp / 60 > 0)
            {
                str_temp = string.Format("{0}{1}{2}{3}", u_temp / 60, Res2Str("hours"), u_temp % 60, Res2Str("minute"));
            }
            else
            {
                str_temp = string.Format("{0}{1}", u_temp % 60, Res2Str("minute"));
            }
            UpdateTextBlock(txtDefrostRemainTime, str_temp);

            // Register 222 uses the same split but labels the parts minutes and seconds. For
            // example, 75 gives 1, the minute text, 15 and the sec text.
            u_temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 222);
            if (u_temp / 60 > 0)
            {
                str_temp = string.Format("{0}{1}{2}{3}", u_temp / 60, Res2Str("minute"), u_temp % 60, Res2Str("sec"));
            }
            else
            {
                str_temp = string.Format("{0}{1}", u_temp % 60, Res2Str("sec"));
            }
            UpdateTextBlock(txtDefrostProgresstime, str_temp);

            // Register 234 warning bits. The byte at pos + 1 covers control temper, defrost
            // temper, fan, comp, LP and HP on bits 1, 2, 16, 32, 64 and 128. The byte at pos
            // covers eight more warnings, one per bit from 1 to 128.
            pos = Util.CalAddress.mGetConverterAddressPos(234);
            SetLEDForWarning(data[pos + 1], 1, imgWarnControlTemper);
            SetLEDForWarning(data[pos + 1], 2, imgWarnDefrostTemper);
            SetLEDForWarning(data[pos + 1], 16, imgWarnFan);
            SetLEDForWarning(data[pos + 1], 32, imgWarnComp);
            SetLEDForWarning(data[pos + 1], 64, imgWarnLP);
            SetLEDForWarning(data[pos + 1], 128, imgWarnHP);
            SetLEDForWarning(data[pos], 1, imgWarnPump);
            SetLEDForWarning(data[pos], 2, imgWarnRP);
            SetLEDForWarning(data[pos], 4, imgWarnINT);
            SetLEDForWarning(data[pos], 8, imgWarnSuperCooling);
            SetLEDForWarning(data[pos], 16, imgWarnOP);
            SetLEDForWarning(data[pos], 32, imgWarnLowTemp);
            SetLEDForWarning(data[pos], 64, imgWarnHighTemp);
            SetLEDForWarning(data[pos], 128, imgWarnLpUnstable);

            // Register 235 adds pump-down and lock warnings on bits 1 and 2 of its byte at pos +
            // 1.
            pos = Util.CalAddress.mGetConverterAddressPos(235);
            SetLEDForWarning(data[pos + 1], 1, imgWarnPumpDown);
            SetLEDForWarning(data[pos + 1], 2, imgWarnLock);

            // Temperatures are signed tenths. A raw -125 becomes -12.5 and is shown with one
            // decimal plus the ℃ suffix.
            s_temp = Util.CalAddress.mGetConverterAddrToInt16(data, 210);
            defrostTemper = s_temp * 0.1;
            s_temp = Util.CalAddress.mGetConverterAddrToInt16(data, 218);
            controlTemper = s_temp * 0.1;
            UpdateTextBlock(curTemper, string.Format("{0:F1}{1}", controlTemper, GetUnit(Eunit.tem)));
            // setupTemper shows register 236 here, while the table entry for 236 writes the same
            // value into txtSetupTemper.
            s_temp = Util.CalAddress.mGetConverterAddrToInt16(data, 236);
            temper = (double)(s_temp * 0.1);
            UpdateTextBlock(setupTemper, string.Format("{0:F1}{1}", temper, GetUnit(Eunit.tem)));

            // A non-zero register 263 expands the DefrostSensorTemper row to height 45, and zero
            // collapses it. The same register is the used/unused list setting in the table.
            u_temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 263);
            if (u_temp > 0) ShowDefrostTempPanel(DefrostSensorTemper, true);
            else ShowDefrostTempPanel(DefrostSensorTemper, false);

            // Register 246 is read once and passed to every slot; the table lists it as
            // txtSetupCycleCount with a range of 1 to 9.
            u_temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 246);
            // Runs only while the schedule dialog is open. The current time comes from the low
            // bytes of registers 200 and 201. Slots 1 to 9 come from registers 253 to 261, each
            // passed as its two bytes in data order. SetDefrostTimeForDWController writes slot n
            // back to register 252 + n, the same mapping.
            if (defrostScheduleWnd != null)
            {
                defrostScheduleWnd.scheduleChart.SetCurrentTime(Util.CalAddress.mGetConverterAddrToLowByte(data, 200), Util.CalAddress.mGetConverterAddrToLowByte(data, 201));

                pos = Util.CalAddress.mGetConverterAddressPos(253);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, data[pos], data[pos + 1], u_temp);

                pos = Util.CalAddress.mGetConverterAddressPos(254);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, data[pos], data[pos + 1], u_temp);

                pos = Util.CalAddress.mGetConverterAddressPos(255);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, data[pos], data[pos + 1], u_temp);

                pos = Util.CalAddress.mGetConverterAddressPos(256);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, data[pos], data[pos + 1], u_temp);

                pos = Util.CalAddress.mGetConverterAddressPos(257);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, data[pos], data[pos + 1], u_temp);

                pos = Util.CalAddress.mGetConverterAddressPos(258);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, data[pos], data[pos + 1], u_temp);

                pos = Util.CalAddress.mGetConverterAddressPos(259);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, data[pos], data[pos + 1], u_temp);

                pos = Util.CalAddress.mGetConverterAddressPos(260);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, data[pos], data[pos + 1], u_temp);

                pos = Util.CalAddress.mGetConverterAddressPos(261);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, data[pos], data[pos + 1], u_temp);
            }
        }


        /// <summary>
        /// Resizes directly when the calling thread owns the row. Otherwise it queues the resize on
        /// the row's dispatcher without waiting, so it works whether or not UpdateUI is called on
        /// the UI thread.
        /// </summary>
        private void ShowDefrostRemainTimePanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess()) ShowDefrostRemainTimePanelCall(rdef, bShow);
            else rdef.Dispatcher.BeginInvoke(new ShowDefrostTempPanelCallDelegate(ShowDefrostRemainTimePanelCall), new object[] { rdef, bShow });
        }

        /// <summary>
        /// Same dispatch pattern as ShowDefrostRemainTimePanel, applied to the defrost sensor row.
        /// </summary>
        private void ShowDefrostTempPanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess()) ShowDefrostTempPanelCall(rdef, bShow);
            else rdef.Dispatcher.BeginInvoke(new ShowDefrostTempPanelCallDelegate(ShowDefrostTempPanelCall), new object[] { rdef, bShow });
        }
        /// <summary>
        /// A zero height hides the row while keeping it in the grid, so showing it again only needs
        /// the height of 18 back.
        /// </summary>
        private void ShowDefrostRemainTimePanelCall(RowDefinition rdef, bool bShow)
        {
            if (bShow) rdef.Height = new GridLength(18);
            else rdef.Height = new GridLength(0);
        }

        /// <summary>
        /// 45 is the expanded height of the defrost sensor row; 0 hides it.
        /// </summary>
        private void ShowDefrostTempPanelCall(RowDefinition rdef, bool bShow)
        {
            if (bShow) rdef.Height = new GridLength(45);
            else rdef.Height = new GridLength(0);
        }

        /// <summary>
        /// When called off the UI thread it re-enters itself through the label's dispatcher.
        /// Hidden, rather than Collapsed, keeps the label's layout space, so the flicker does not
        /// shift the surrounding controls.
        /// </summary>
        public void RemoteVisibility(bool bVal)
        {
            if (this.txtRemoteStop.CheckAccess())
                if (bVal) this.txtRemoteStop.Visibility = Visibility.Visible;
                else this.txtRemoteStop.Visibility = Visibility.Hidden;
            else
                this.txtRemoteStop.Dispatcher.BeginInvoke(new UPdateRemoteVisibility(this.RemoteVisibility), new object[] { bVal });
        }
        /// <summary>
        /// Runs on thFlicker and alternates the label between visible for 1500 ms and hidden for
        /// 500 ms. bthFlicker is checked once per phase, so after UpdateUI clears it the loop can
        /// still finish one sleep before ending.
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
        /// Unlike the other helpers, this always queues through BeginInvoke, even when already on
        /// the UI thread. The style change therefore happens after the current call returns.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new DV_UCDWDDC201V104.SetHVACStateDelegate(SetHVACStateCall), new object[] { bd, bHVACState });
        }

        /// <summary>
        /// Picks one of the two styles loaded in Init; a missing resource leaves bd with a null
        /// style.
        /// </summary>
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState)
                bd.Style = this.hvacOnStyle;
            else
                bd.Style = this.hvacOffStyle;
        }

        private void ShowDefrostSensorTemperCall(bool bShow)
        {
            if (bShow) this.DefrostSensorTemper.Height = new GridLength(45);
            else this.DefrostSensorTemper.Height = new GridLength(0);
        }
        #endregion

        #region Event Handler
        #region General Control
        /// <summary>
        /// Setup temperature is edited without the BtnRuningFilter check, as is cooling tolerance,
        /// so both stay editable while the controller runs.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            BtnEventFromModeBusInfos(236, sender);
        }
        #endregion

        /// <summary>
        /// ShowDialog blocks until the window closes. defrostScheduleWnd is therefore non-null only
        /// while the dialog is up, and UpdateUI pushes values into it meanwhile. The subscription
        /// gives chart edits a path back to the controller through ChangeDefrostTime. Needs
        /// this.controller set.
        /// </summary>
        private void imgSetupDefrostSchedule_MouseUp(object sender, MouseButtonEventArgs e)
        {
            defrostScheduleWnd = new SetupWindows.ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = this.controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = this.controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(this.controller.Name);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            defrostScheduleWnd.ShowDialog();
            // Clearing the field stops UpdateUI from touching a closed window.
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Unpacks the chart's buffer. Bytes 0-1 are the converter id, read with BitConverter;
        /// bytes 2 to 6 are controller id, equipment number, slot count, hour and minute. A buffer
        /// shorter than seven bytes throws before anything is sent.
        /// </summary>
        void ChangeDefrostTime(byte[] buffer)
        {
            UInt16 converter_id = 0;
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
        /// Maps slot count 1 to 9 onto registers 253 to 261 and packs hour and minute into one
        /// value; any other count leaves addr at 0. Exceptions are logged with their stack trace
        /// and not rethrown.
        /// </summary>
        public void SetDefrostTimeForDWController(UInt16 converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (this.controller != null)
                {
                    UInt16 addr = 0;
                    switch (count)
                    {
                        case 1:
                            addr = 253;
                            break;
                        case 2:
                            addr = 254;
                            break;
                        case 3:
                            addr = 255;
                            break;
                        case 4:
                            addr = 256;
                            break;
                        case 5:
                            addr = 257;
                            break;
                        case 6:
                            addr = 258;
                            break;
                        case 7:
                            addr = 259;
                            break;
                        case 8:
                            addr = 260;
                            break;
                        case 9:
                            addr = 261;
                            break;
                    }
                    // The hour goes in bytes[1] and the minute in bytes[0]. On a little-endian
                    // machine BitConverter reads that as hour * 256 + minute, so 6:30 becomes
                    // 1566.
                    byte[] bytes = new byte[2];
                    bytes[1] = hour;
                    bytes[0] = minute;
                    UInt16 value = BitConverter.ToUInt16(bytes, 0);
                    // Confirmation text. For example, count 2, hour 6, minute 5 gives No.2, the
                    // defrost_time text, then 6 with the hour2 text and 05 with the minute text.
                    string msg = string.Format("No.{0} {1} : {2}{3} {4:D2}{5}", count, Res2Str("defrost_time"), hour, Res2Str("hour2"), minute, Res2Str("minute"));

                    SetValueForController(addr, value, msg);
                }
            }
            catch (Exception e)
            {
                Logging.PrintLog("DV_UCDWDDC201V10::SetDefrostTimeForDWController() : " + e.Message + "\n" + e.StackTrace);
            }
        }
        #endregion

        /// <summary>
        /// Toggles power through bit 1 of register 233. recent_data is indexed by address minus
        /// 200, so recent_data[33] is that same register.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null) { MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error); return; }
            else
                SetupChangePowerValue(233, (ushort)this.controller.recent_data[33], 1);
        }

        /// <summary>
        /// Same as power, but for bit 8 of register 233, the bit UpdateUI reads for the defrost
        /// image.
        /// </summary>
        private void imgDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null) { MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error); return; }
            else
                SetupChangeDefrostValue(233, (ushort)this.controller.recent_data[33], 8);
        }

        /// <summary>
        /// Resets the view to a blank state. The image helpers get zero data with a zero mask, and
        /// the setting texts are emptied until the next UpdateUI fills them again.
        /// </summary>
        public override void InitializeUI()
        {
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgDefrost, 0, 0);
            SetLEDForSystem(0x00, 0, imgOutputFan);
            SetLEDForSystem(0x00, 0, imgOutputLsv);
            SetLEDForSystem(0x00, 0, imgOutputComp);
            SetLEDForSystem(0x00, 0, imgOutputWaterSV);
            SetLEDForSystem(0x00, 0, imgOutputPump);
            SetLEDForSystem(0x00, 0, imgOutputFuzzySV);
            SetLEDForSystem(0x00, 0, imgOutputDefrost);
            SetLEDForSystem(0x00, 0, imgWarnControlTemper);
            SetLEDForSystem(0x00, 0, imgWarnDefrostTemper);
            SetLEDForSystem(0x00, 0, imgWarnFan);
            SetLEDForSystem(0x00, 0, imgWarnComp);
            SetLEDForSystem(0x00, 0, imgWarnLP);
            SetLEDForSystem(0x00, 0, imgWarnHP);
            SetLEDForSystem(0x00, 0, imgWarnPump);
            SetLEDForSystem(0x00, 0, imgWarnRP);
            SetLEDForSystem(0x00, 0, imgWarnINT);
            SetLEDForSystem(0x00, 0, imgWarnSuperCooling);
            SetLEDForSystem(0x00, 0, imgWarnOP);
            SetLEDForSystem(0x00, 0, imgWarnLowTemp);
            SetLEDForSystem(0x00, 0, imgWarnHighTemp);
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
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
        /// From here on, each handler passes its own register address, which must be a key in
        /// updateinfos or the click does nothing. Apart from cooling tolerance, they all refuse
        /// while the controller is running.
        /// </summary>
        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            BtnEventFromModeBusInfos(237, sender);
        }

        private void btnSetupReturnPower_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(239, sender);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(240, sender);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(241, sender);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(242, sender);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(243, sender);
        }

        private void btnSetupAirBlow_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(244, sender);
        }

        private void btnSetupStartType_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(245, sender);
        }

        /// <summary>
        /// Cycle count 246 is also the value UpdateUI passes to every schedule slot.
        /// </summary>
        private void btnSetupCycleCount_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(246, sender);
        }

        private void btnSetupPumpDelay_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(247, sender);
        }

        private void btnSetupPumpRun_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(248, sender);
        }

        private void btnSetupFuzzyRun_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(249, sender);
        }

        private void btnSetupDefrostAfterAirBowDelay_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(250, sender);
        }

        private void btnSetupDefrostAfterCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(251, sender);
        }

        private void btnSetupDefrostAfterHighTempDelay_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(252, sender);
        }

        /// <summary>
        /// Register 263 is list-only, so this opens the list editor rather than a range.
        /// </summary>
        private void btnSetupDefrostTemp_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(263, sender);
        }

        private void btnSetupIndoorTempCal_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(264, sender);
        }

        private void btnSetupDefrostTempCal_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(265, sender);
        }

        /// <summary>
        /// DI6 to DI8 each have the same seven-item list, held in separate ListValueItems
        /// instances.
        /// </summary>
        private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(266, sender);
        }

        private void btnSetupDI7_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(267, sender);
        }

        private void btnSetupDI8_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(268, sender);
        }

        private void btnSetupSensorTimeFan_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(270, sender);
        }

        private void btnSetupSensorTimeComp_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(271, sender);
        }

        private void btnSetupSensorTimeLP_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(272, sender);
        }

        private void btnSetupSensorTimeHP_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(273, sender);
        }

        private void btnSetupSensorTimepPump_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(274, sender);
        }

        private void btnSetupSensorTimeDI6_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(275, sender);
        }

        private void btnSetupSensorTimeDI7_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(276, sender);
        }

        private void btnSetupSensorTimeDI8_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(277, sender);
        }

        /// <summary>
        /// Low and high temperature use -451, one below the -450 minimum, as their unused value.
        /// </summary>
        private void btnSetupLowTemp_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(278, sender);
        }

        private void btnSetupHighTemp_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(279, sender);
        }

        private void btnSetupLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(280, sender);
        }

        /// <summary>
        /// 291 is list-only, offering normal_control or output_off.
        /// </summary>
        private void btnSetupLOCK_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(291, sender);
        }

        /// <summary>
        /// The temperature, percent and ppm suffixes are fixed strings; the others come from the
        /// language resources. empty gives an empty string.
        /// </summary>
        public string GetUnit(Eunit unit)
        {
            string sReturn = string.Empty;
            switch (unit)
            {
                case Eunit.tem: sReturn = "℃"; break;
                case Eunit.per: sReturn = "%"; break;
                case Eunit.co2: sReturn = "ppm"; break;
                case Eunit.step: sReturn = Res2Str("step"); break;
                case Eunit.sec: sReturn = Res2Str("sec"); break;
                case Eunit.hour: sReturn = Res2Str("hour"); break;
                case Eunit.min: sReturn = Res2Str("minute"); break;
                case Eunit.count: sReturn = Res2Str("count"); break;
                case Eunit.hours: sReturn = Res2Str("hours"); break;
            }
            return sReturn;
        }
        /// <summary>
        /// When controller.IsRunning it tells the user and returns true, and callers return at once
        /// so no editor opens. Needs this.controller set.
        /// </summary>
        public bool BtnRuningFilter()
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads the current raw value from recent_data[addr - 200]; for example, 239 reads index
        /// 39, so addr must be at least 200. An unknown address returns silently. List-only entries
        /// open SetupControllerListValue with every option. Numeric entries open a range editor
        /// with min and max divided by GetMulty, so 237 gives 0.1 to 9.9.
        /// </summary>
        public void BtnEventFromModeBusInfos(UInt16 addr, object sender)
        {
            string tvalue = string.Empty;
            if (updateinfos == null) return;
            ModeBusInfo minfo;
            updateinfos.TryGetValue(addr, out minfo);
            if (minfo == null) return;
            if (!minfo.bDataFormat)
            {
                SetupControllerListValue(
                    sender,
                    this.controller.recent_data[addr - 200],
                    addr,
                    true,
                    minfo.dataOptions
                    );
            }
            else
            {
                // Only the first option is offered alongside the numeric range, for example 0 as
                // "unused". The last argument is true when the current raw value equals that
                // option's key.
                if (minfo.dataOptions != null && minfo.dataOptions.Count > 0)
                {
                    Dictionary<int, string>.Enumerator oe = minfo.dataOptions.GetEnumerator();
                    if (oe.MoveNext())
                    {
                        // For 278 this gives a range text of -45.0 ~ 50.0℃ and offers -451 as the
                        // single named value, selected when recent_data[78] equals -451.
                        tvalue = GetRange(minfo.min, minfo.max, minfo.multy, minfo.unit);
                        SetupControllerValue_SingleMatchedValue(
                            sender,
                            GetUnit(minfo.unit),
                            addr,
                            GetMulty(minfo.multy),
                            tvalue,
                            minfo.min / GetMulty(minfo.multy),
                            minfo.max / GetMulty(minfo.multy),
                            false,
                            oe.Current.Key,
                            oe.Current.Value,
                            this.controller.recent_data[addr - 200] == oe.Current.Key
                            );
                    }
                }
                else
                {
                    // Plain numeric entry. For example, 248 gives the range text 1 ~ 60 with the
                    // minute text, a multiplier of 1, and bounds 1 and 60.
                    tvalue = GetRange(minfo.min, minfo.max, minfo.multy, minfo.unit);
                    SetupControllerValue(
                        sender,
                        GetUnit(minfo.unit),
                        addr,
                        GetMulty(minfo.multy),
                        tvalue,
                        minfo.min / GetMulty(minfo.multy),
                        minfo.max / GetMulty(minfo.multy)
                    );
                }
            }
        }

        /// <summary>
        /// For each table entry, reads the register as unsigned or signed 16 bits and tries its
        /// named values first; otherwise it formats the number with its unit. The result goes to
        /// the entry's TextBlock. Entries are visited in the dictionary's enumeration order.
        /// </summary>
        public void UpdateFromModeBusInfos(byte[] data)
        {
            foreach (ModeBusInfo mInfo in updateinfos.Values)
            {
                Int16 d_value = 0;
                UInt16 dd_value = 0;
                string tvalue = string.Empty;
                string convalue = string.Empty;

                // 2. 데이터 형식 체크
                if (mInfo.size == Esize.U2)
                {
                    // For example, 239 with raw 0 shows the unused text and raw 30 shows 30 with
                    // the sec text. TryGetValue sets convalue to null on a miss, and an option
                    // whose text is empty also counts as no match.
                    dd_value = Util.CalAddress.mGetConverterAddrToUInt16(data, mInfo.addr);
                    if (mInfo.dataOptions != null) mInfo.dataOptions.TryGetValue(dd_value, out convalue);
                    if (convalue == null || convalue == string.Empty || convalue == "")
                    {
                        if (mInfo.bDataFormat)
                        {
                            if (mInfo.multy == Emulty.mul01) tvalue = string.Format("{0:F1}", dd_value * 0.1);
                            else tvalue = dd_value.ToString();
                            convalue = string.Format("{0}{1}", tvalue, GetUnit(mInfo.unit));
                        }
                        else
                        {
                            // List-only entry whose raw value has no option, for example 221
                            // holding 7.
                            convalue = "MissMatchData";
                        }
                    }
                }
                else if (mInfo.size == Esize.S2)
                {
                    // Signed read. For example, 278 with raw -451 shows the unused text, and raw
                    // -50 shows -5.0℃.
                    d_value = Util.CalAddress.mGetConverterAddrToInt16(data, mInfo.addr);
                    if (mInfo.dataOptions != null) mInfo.dataOptions.TryGetValue(d_value, out convalue);
                    if (convalue == null || convalue == string.Empty || convalue == "")
                    {
                        if (mInfo.bDataFormat)
                        {
                            if (mInfo.multy == Emulty.mul01) tvalue = string.Format("{0:F1}", d_value * 0.1);
                            else tvalue = d_value.ToString();
                            convalue = string.Format("{0}{1}", tvalue, GetUnit(mInfo.unit));
                        }
                        else
                        {
                            convalue = "MissMatchData";
                        }
                    }
                }

                // 3. 보여주기
                UpdateTextBlock(mInfo.upDateUI, convalue);
            }
        }

        /// <summary>
        /// Returns the option text for data, or null when it is not a key; info.dataOptions must
        /// not be null.
        /// </summary>
        public string OptionDataReturn(Int16 data, ModeBusInfo info)
        {
            string svalue;
            info.dataOptions.TryGetValue(data, out svalue);
            return (svalue == null ? null : svalue);
        }

        /// <summary>
        /// Unsigned overload; the value widens to int for the lookup.
        /// </summary>
        public string OptionDataReturn(UInt16 data, ModeBusInfo info)
        {
            string svalue;
            info.dataOptions.TryGetValue(data, out svalue);
            return (svalue == null ? null : svalue);
        }

        /// <summary>
        /// With mul0, min and max are printed unchanged. Any other scale prints them divided by 10
        /// with one decimal, so -450 and 500 give -45.0 ~ 50.0℃.
        /// </summary>
        private string GetRange(int min, int max, Emulty mul, Eunit unit)
        {
            string svalue = string.Empty;
            if (mul == Emulty.mul0)
            {
                svalue = string.Format("{0} : {1} ~ {2}{3}", Res2Str("range"), min, max, GetUnit(unit));
            }
            else
            {
                svalue = string.Format("{0} : {1:F1} ~ {2:F1}{3}", Res2Str("range"), min / GetMulty(mul), max / GetMulty(mul), GetUnit(unit));
            }
            return svalue;
        }

        /// <summary>
        /// Divisor between raw register values and shown values; only mul0 gives 1.
        /// </summary>
        private double GetMulty(Emulty mul)
        {
            return (mul == Emulty.mul0 ? 1 : 10);
        }

        /// <summary>
        /// Registers every field this panel shows or edits. Each address may be added only once,
        /// because Dictionary.Add throws on a repeated key. Entries with named values get their own
        /// ListValueItems instance.
        /// </summary>
        public void InsertModeBusData()
        {
            if (updateinfos == null) return;
            ListValueItems cmbItems = null;
            // Sensor temperatures 210 and 218 are signed tenths from -45.0 to 50.0, with no
            // setting handler.
            updateinfos.Add(210, new ModeBusInfo(curDefrostSensorTemper, 210, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2));
            updateinfos.Add(218, new ModeBusInfo(curTemper, 218, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2));
            cmbItems = new ListValueItems();
            cmbItems.Add(0, Res2Str("ready"));
            cmbItems.Add(1, Res2Str("pump_delay"));
            cmbItems.Add(2, Res2Str("pump_run"));
            cmbItems.Add(3, Res2Str("pump_end"));
            cmbItems.Add(4, Res2Str("fuzzy_run"));
            cmbItems.Add(5, Res2Str("completed2"));
            // Defrost step 221 is list-only, with six states from 0 to 5.
            updateinfos.Add(221, new ModeBusInfo(txtDefrostStep, 221, 0, 5, Eunit.empty, Emulty.mul0, Esize.U2,cmbItems,false));
            updateinfos.Add(236, new ModeBusInfo(txtSetupTemper, 236, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2));
            updateinfos.Add(237, new ModeBusInfo(txtSetupCoolingTolerance, 237, 1, 99, Eunit.tem, Emulty.mul01, Esize.S2));
            cmbItems = new ListValueItems();
            cmbItems.Add(0, Res2Str("unused"));
            // Numeric with one named value: 0 shows the unused text and 1 to 250 seconds are
            // normal values. The editor offers both.
            updateinfos.Add(239, new ModeBusInfo(txtSetupReturnPower, 239, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, cmbItems, true));
            cmbItems = new ListValueItems();
            cmbItems.Add(0, Res2Str("unused"));
            updateinfos.Add(240, new ModeBusInfo(txtSetupStopDelay, 240, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, cmbItems, true));
            cmbItems = new ListValueItems();
            cmbItems.Add(0, Res2Str("unused"));
            updateinfos.Add(241, new ModeBusInfo(txtSetupCoolingDelay, 241, 1, 900, Eunit.sec, Emulty.mul0, Esize.U2, cmbItems, true));
            cmbItems = new ListValueItems();
            cmbItems.Add(0, Res2Str("unused"));
            updateinfos.Add(242, new ModeBusInfo(txtSetupCompDelay, 242, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, cmbItems, true));
            cmbItems = new ListValueItems();
            cmbItems.Add(0, "LP");
            // Pump down labels its 0 value LP instead of unused.
            updateinfos.Add(243, new ModeBusInfo(txtSetupPumpDown, 243, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, cmbItems, true));
            cmbItems = new ListValueItems();
            cmbItems.Add(0, Res2Str("always"));
            cmbItems.Add(1, Res2Str("interlock2"));
            updateinfos.Add(244, new ModeBusInfo(txtSetupAirBlow, 244, 0, 1, Eunit.empty, Emulty.mul0, Esize.U2, cmbItems, false));
            cmbItems = new ListValueItems();
            cmbItems.Add(0, Res2Str("unused"));
            cmbItems.Add(1, Res2Str("cycle"));
            cmbItems.Add(2, Res2Str("input"));
            updateinfos.Add(245, new ModeBusInfo(txtSetupStartType, 245, 0, 2, Eunit.empty, Emulty.mul0, Esize.U2, cmbItems, false));
            // 246 to 249 have no named values, so every raw value is shown as a number.
            updateinfos.Add(246, new ModeBusInfo(txtSetupCycleCount, 246, 1, 9, Eunit.count, Emulty.mul0, Esize.U2));
            updateinfos.Add(247, new ModeBusInfo(txtSetupPumpDelay, 247, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2));
            updateinfos.Add(248, new ModeBusInfo(txtSetupPumpRun, 248, 1, 60, Eunit.min, Emulty.mul0, Esize.U2));
            updateinfos.Add(249, new ModeBusInfo(txtSetupFuzzyRun, 249, 1, 60, Eunit.min, Emulty.mul0, Esize.U2));
            cmbItems = new ListValueItems();
            cmbItems.Add(0, Res2Str("unused"));
            updateinfos.Add(250, new ModeBusInfo(txtSetupDefrostAfterAirBowDelay, 250, 1, 360, Eunit.min, Emulty.mul0, Esize.U2, cmbItems, true));
            cmbItems = new ListValueItems();
            cmbItems.Add(0, Res2Str("unused"));
            updateinfos.Add(251, new ModeBusInfo(txtSetupDefrostAfterCoolingDelay, 251, 1, 360, Eunit.min, Emulty.mul0, Esize.U2, cmbItems, true));
            cmbItems = new ListValueItems();
            cmbItems.Add(0, Res2Str("unused"));
            updateinfos.Add(252, new ModeBusInfo(txtSetupDefrostAfterHighTempDelay, 252, 1, 360, Eunit.min, Emulty.mul0, Esize.U2, cmbItems, true));
            cmbItems = new ListValueItems();
            cmbItems.Add(0, Res2Str("unused"));
            cmbItems.Add(1, Res2Str("used"));
            updateinfos.Add(263, new ModeBusInfo(txtSetupDefrostTemp, 263, 0, 1, Eunit.empty, Emulty.mul0, Esize.U2,cmbItems, false));
            updateinfos.Add(264, new ModeBusInfo(txtSetupIndoorTempCal, 264, -99, 99, Eunit.tem, Emulty.mul01, Esize.S2));
            updateinfos.Add(265, new ModeBusInfo(txtSetupDefrostTempCal, 265, -99, 99, Eunit.tem, Emulty.mul01, Esize.S2));
            cmbItems = new ListValueItems();
            cmbItems.Add(0, "OP");
            cmbItems.Add(1, "INT");
            cmbItems.Add(2, "OC");
            cmbItems.Add(3, "RP");
            cmbItems.Add(4, "DEF");
            cmbItems.Add(5, "RM");
            cmbItems.Add(6, "LOCK");
            updateinfos.Add(266, new ModeBusInfo(txtSetupDI6, 266, 0, 6, Eunit.empty, Emulty.mul0, Esize.U2, cmbItems, false));
            cmbItems = new ListValueItems();
            cmbItems.Add(0, "OP");
            cmbItems.Add(1, "INT");
            cmbItems.Add(2, "OC");
            cmbItems.Add(3, "RP");
            cmbItems.Add(4, "DEF");
            cmbItems.Add(5, "RM");
            cmbItems.Add(6, "LOCK");
            updateinfos.Add(267, new ModeBusInfo(txtSetupDI7, 267, 0, 6, Eunit.empty, Emulty.mul0, Esize.U2, cmbItems, false));
            cmbItems = new ListValueItems();
            cmbItems.Add(0, "OP");
            cmbItems.Add(1, "INT");
            cmbItems.Add(2, "OC");
            cmbItems.Add(3, "RP");
            cmbItems.Add(4, "DEF");
            cmbItems.Add(5, "RM");
            cmbItems.Add(6, "LOCK");
            updateinfos.Add(268, new ModeBusInfo(txtSetupDI8, 268, 0, 6, Eunit.empty, Emulty.mul0, Esize.U2, cmbItems, false));
            cmbItems = new ListValueItems();
            cmbItems.Add(0, Res2Str("unused"));
            updateinfos.Add(270, new ModeBusInfo(txtSetupSensorTimeFan, 270, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, cmbItems, true));
            cmbItems = new ListValueItems();
            cmbItems.Add(0, Res2Str("unused"));
            updateinfos.Add(271, new ModeBusInfo(txtSetupSensorTimeComp, 271, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, cmbItems, true));
            cmbItems = new ListValueItems();
            cmbItems.Add(0, Res2Str("unused"));
            updateinfos.Add(272, new ModeBusInfo(txtSetupSensorTimeLP, 272, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, cmbItems, true));
            cmbItems = new ListValueItems();
            cmbItems.Add(0, Res2Str("unused"));
            updateinfos.Add(273, new ModeBusInfo(txtSetupSensorTimeHP, 273, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, cmbItems, true));
            cmbItems = new ListValueItems();
            cmbItems.Add(0, Res2Str("unused"));
            updateinfos.Add(274, new ModeBusInfo(txtSetupSensorTimePump, 274, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, cmbItems, true));
            cmbItems = new ListValueItems();
            cmbItems.Add(0, Res2Str("unused"));
            updateinfos.Add(275, new ModeBusInfo(txtSetupSensorTimeDI6, 275, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, cmbItems, true));
            cmbItems = new ListValueItems();
            cmbItems.Add(0, Res2Str("unused"));
            updateinfos.Add(276, new ModeBusInfo(txtSetupSensorTimeDI7, 276, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, cmbItems, true));
            cmbItems = new ListValueItems();
            cmbItems.Add(0, Res2Str("unused"));
            updateinfos.Add(277, new ModeBusInfo(txtSetupSensorTimeDI8, 277, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, cmbItems, true));
            cmbItems = new ListValueItems();
            // -451 sits one below the -450 minimum, so the unused value cannot coincide with a
            // temperature in range.
            cmbItems.Add((-450-1), Res2Str("unused"));
            updateinfos.Add(278, new ModeBusInfo(txtSetupLowTemp, 278, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2, cmbItems, true));
            cmbItems = new ListValueItems();
            cmbItems.Add((-450 - 1), Res2Str("unused"));
            updateinfos.Add(279, new ModeBusInfo(txtSetupHighTemp, 279, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2, cmbItems, true));
            cmbItems = new ListValueItems();
            cmbItems.Add(0, Res2Str("unused"));
            updateinfos.Add(280, new ModeBusInfo(txtSetupHLPUnstable, 280, 1, 20, Eunit.count, Emulty.mul0, Esize.U2, cmbItems, true));
            // Accumulated run times 281 to 284 are display-only, from 0 to 60000, shown with the
            // hours text.
            updateinfos.Add(281, new ModeBusInfo(txtFanAccumTime, 281, 0, 60000, Eunit.hours, Emulty.mul0, Esize.U2));
            updateinfos.Add(282, new ModeBusInfo(txtCompAccumTime, 282, 0, 60000, Eunit.hours, Emulty.mul0, Esize.U2));
            updateinfos.Add(283, new ModeBusInfo(txtPumpAccumTime, 283, 0, 60000, Eunit.hours, Emulty.mul0, Esize.U2));
            updateinfos.Add(284, new ModeBusInfo(txtDefrostAccumTime, 284, 0, 60000, Eunit.hours, Emulty.mul0, Esize.U2));
            cmbItems = new ListValueItems();
            cmbItems.Add(0, Res2Str("normal_control"));
            cmbItems.Add(1, Res2Str("output_off"));
            // LOCK setting 291, list-only, edited through btnSetupLOCK_Click.
            updateinfos.Add(291, new ModeBusInfo(txtSetupLOCK, 291, 0, 1, Eunit.empty, Emulty.mul0, Esize.U2, cmbItems, false));
        }
    }
}
