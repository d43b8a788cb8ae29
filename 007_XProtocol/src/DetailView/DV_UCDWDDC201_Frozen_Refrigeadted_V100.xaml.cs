/*
 * Shows and edits the live state of one refrigeration controller from a byte image of its
 * registers. Init builds a table keyed by register address (InsertModeBusData). UpdateUI first
 * renders every table entry into its text block. It then decodes the status, output, warning and
 * timer words bit by bit to drive icons, LEDs, animations, grid row heights and which setpoint
 * buttons are visible. Click handlers look up the same table to open a numeric, list or
 * single-option editor through base-class helpers, and the defrost schedule dialog writes slot
 * times back through SetDefrostTimeForDWController. Calls made off the UI thread are re-queued on
 * the element's Dispatcher, and a background thread blinks the remote-stop label while bit 0x80 of
 * the first byte of register 233 is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Util;
using Common;
using XProtocol.SetupWindows;
using XProtocol;
using XControls;
using System.Threading;
using Facilities;

namespace XProtocol.DetailView
{
	/// <summary>
	/// DV_UCDWDDC201_Frozen_Refrigeadted_V100.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class DV_UCDWDDC201_Frozen_Refrigeadted_V100 : BaseDetailView
	{
        /// <summary>
        /// Delegate types used with Dispatcher.BeginInvoke, so that a method called off the UI
        /// thread can be re-run on the element's own thread with the same arguments.
        /// </summary>
        private delegate void ShowUIDelegate(UIElement el, bool b);
        private delegate void ResizeMainValuePanelDelegate(bool bShow);
        private delegate void ShowDefrostEndingSetupTemperDelegate(bool bShow);
        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        private delegate void UPdateRemoteVisibility(bool bVal);
        private delegate void ShowDefrostSensorTemperDelegate(bool bShow);
        private delegate void ShowDefrostTempPanelCallDelegate(RowDefinition rdef, bool bShow);
        private delegate void ShowDefrostRemainTimePanelCallDelegate(RowDefinition rdef, bool bShow);
        /// <summary>
        /// Describes how one register is read, shown and edited: where its text goes, its raw
        /// range, its scale and unit, whether it is signed, and which raw values carry a fixed
        /// label.
        /// </summary>
        public class ModeBusInfo
        {
            /// <summary>
            /// True means the register holds a number, and dataOptions only labels special values.
            /// False means the value must match a dataOptions key: an unmatched value shows
            /// "MissMatchData", and editing goes through the list selector.
            /// </summary>
            public bool bDataFormat = true;
            /// <summary>
            /// Register address, also used as the key in updateinfos; the controller's stored copy
            /// of it is recent_data[addr - 200].
            /// </summary>
            public int addr = 0;
            /// <summary>
            /// Raw bounds, stored unscaled; for mul01 they are divided by 10 when shown, so
            /// -450..500 becomes -45.0..50.0.
            /// </summary>
            public int min = 0;
            public int max = 0;
            public Eunit unit = Eunit.empty;
            public Emulty multy = Emulty.empty;
            /// <summary>
            /// Picks a signed or unsigned 16-bit read in UpdateFromModeBusInfos.
            /// </summary>
            public Esize size = Esize.U2;
            /// <summary>
            /// Maps raw values to labels and is checked before numeric formatting, so a key such as
            /// 0 shows its label instead of a number.
            /// </summary>
            public ListValueItems dataOptions = null;
            /// <summary>
            /// TextBlock that UpdateFromModeBusInfos writes the formatted value into.
            /// </summary>
            public TextBlock upDateUI = null;

            /// <summary>
            /// Without options, bDataFormat stays true and dataOptions stays null, so the value is
            /// always shown as a number with its unit.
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
            /// Full form used for registers that have labeled values; bDataFormat decides whether
            /// unlabeled values still show as numbers.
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
        /// U2 is read as UInt16 and S2 as Int16; the raw word 0xFF85 reads as 65413 under U2 and as
        /// -123 under S2.
        /// </summary>
        public enum Esize
        {
            U2, S2
        }
        /// <summary>
        /// GetMulty returns 1 only for mul0 and returns 10 for mul01 and for empty, while
        /// UpdateFromModeBusInfos scales by 0.1 only for mul01.
        /// </summary>
        public enum Emulty
        {
            empty, mul0, mul01
        }
        /// <summary>
        /// Unit suffix chosen by GetUnit; empty adds no suffix.
        /// </summary>
        public enum Eunit
        {
            empty, tem, per, co2, step, sec, hour, min, count, hours
        }
        /// <summary>
        /// Filled once by InsertModeBusData; Dictionary.Add throws on a repeated key, so each
        /// address has exactly one entry.
        /// </summary>
        private Dictionary<int, ModeBusInfo> updateinfos;
        /// <summary>
        /// Non-null only while the schedule dialog is open, which is the only time UpdateUI pushes
        /// schedule data into it.
        /// </summary>
        private ScheduleChartWnd defrostScheduleWnd = null;

        /// <summary>
        /// Loaded from the control's resources in Init and applied to the cooling border by
        /// SetHVACStateCall.
        /// </summary>
        private Style hvacOnStyle = null;
        private Style hvacOffStyle = null;

        /// <summary>
        /// Shared between UpdateUI and the flicker thread: bthFlicker keeps the loop alive, and
        /// bFlicker chooses whether the next phase shows or hides the label.
        /// </summary>
        private bool bFlicker = false;
        private Thread thFlicker = null;
        private bool bthFlicker = false;

		/// <summary>
		/// Leaves controller unset but still builds the register table through Init.
		/// </summary>
		public DV_UCDWDDC201_Frozen_Refrigeadted_V100()
		{
			this.InitializeComponent();
            Init();
		}

        /// <summary>
        /// Sets controller and the caption before Init; the click handlers and UpdateUI read
        /// controller later.
        /// </summary>
        public DV_UCDWDDC201_Frozen_Refrigeadted_V100(Controller ctrl, string controllerName)
        {
            this.InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }

        /// <summary>
        /// The dictionary must exist before InsertModeBusData runs, because that method returns
        /// without adding anything when updateinfos is null.
        /// </summary>
        private void Init()
        {
            hvacOnStyle = Resources["stateOnStyle"] as Style;
            hvacOffStyle = Resources["stateOffStyle"] as Style;
            updateinfos = new Dictionary<int, ModeBusInfo>();
            InsertModeBusData();
        }

        /// <summary>
        /// Collapsed removes the element from layout; off the UI thread the change is only queued,
        /// so it takes effect after this call returns.
        /// </summary>
        public void ShowUI(UIElement el, bool b)
        {
            if (el.CheckAccess())
            {
                if (b)
                    el.Visibility = Visibility.Visible;
                else
                    el.Visibility = Visibility.Collapsed;
            }
            else
                el.Dispatcher.BeginInvoke(new ShowUIDelegate(ShowUI), el, b);
        }

        /// <summary>
        /// Does nothing for a null or empty buffer; otherwise expects data to cover every register
        /// address read below. Table-driven text comes first, and the hand-decoded fields follow.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;
            if (data.Length == 0)
                return;

            byte[] temp = new byte[2];
            Int16 s16Value;
            UInt16 u16Value;
            double dValue;
            String strValue;
            double minValue = 0;
            double maxValue = 0;
            int addr = 0;

            // Runs before the fixed decoding below, so any field written in both places ends with
            // the value written later in this method.
            UpdateFromModeBusInfos(data);
            #region System Status
            // Second byte of register 233: bit 0x02 drives the power icon, 0x08 the defrost icon
            // and 0x04 the cooling border.
            addr = CalAddress.mGetConverterAddressPos(233);
            SetImagePowerButton(imgPower, data[addr + 1], 0x02);
            SetImageDefrostButton(imgDefrost, data[addr + 1], 0x08);
            // While the defrost bit is set the remaining-time row is collapsed to height 0;
            // otherwise it is 18.
            if ((data[addr + 1] & 0x08) > 0)
                ShowDefrostRemainTimePanel(rdfDefrostremaintiem, false);
            else
                ShowDefrostRemainTimePanel(rdfDefrostremaintiem, true);

            if ((data[addr + 1] & 0x04) > 0)
                SetHVACState(bdCooing, true);
            else
                SetHVACState(bdCooing, false);

            // Bit 0x80 of the first byte starts the blink thread only when none is alive, so
            // repeated updates with the bit set never start a second thread. Setting bFlicker
            // makes the first phase show the label.
            if ((data[addr] & 0x80) > 0)
            {
                if (thFlicker == null || thFlicker.IsAlive == false)
                {
                    bFlicker = true;
                    bthFlicker = true;
                    thFlicker = new Thread(RemoteFlicker);
                    thFlicker.IsBackground = true;
                    thFlicker.Start();
                }
            }
            else
            {
                // Hides the label and clears both flags so the loop ends. The loop sees bthFlicker
                // only after its current 500 or 1500 ms sleep, and Join blocks this caller for at
                // most 500 ms.
                RemoteVisibility(false);
                bFlicker = false;
                bthFlicker = false;
                if (thFlicker != null && thFlicker.IsAlive == true)
                {
                    thFlicker.Join(500);
                }
            }
            #endregion
            #region Ani 처리
            // Second byte of register 207 holds one output per bit, from 0x01 (fan) to 0x40
            // (defrost); each bit lights its own LED image.
            addr = CalAddress.mGetConverterAddressPos(207);
            SetLEDForSystem(data[addr + 1], 0x01, imgOutputFan);
            SetLEDForSystem(data[addr + 1], 0x02, imgOutputRefrigeratedSV);
            SetLEDForSystem(data[addr + 1], 0x04, imgOutputFrozenSV);
            SetLEDForSystem(data[addr + 1], 0x08, imgOutputWaterSV);
            SetLEDForSystem(data[addr + 1], 0x10, imgOutputPump);
            SetLEDForSystem(data[addr + 1], 0x20, imgOutputFuzzySV);
            SetLEDForSystem(data[addr + 1], 0x40, imgOutputDefrost);

            // Defrost follows bit 0x40 and Evaporator follows 0x01. SolenoidValve, Compressor,
            // Condensor and Pipe run when 0x02 or 0x04 is set, so a byte of 0x05 turns on
            // Evaporator and those four and leaves Defrost off.
            if ((data[addr + 1] & 0x40) > 0)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);
            if ((data[addr + 1] & 0x01) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);
            if (((data[addr + 1] & 0x02) > 0) || ((data[addr + 1] & 0x04) > 0))
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);
            if (((data[addr + 1] & 0x02) > 0) || ((data[addr + 1] & 0x04) > 0))
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }
            if (((data[addr + 1] & 0x02) > 0) || ((data[addr + 1] & 0x04) > 0))
                UpdateAnimation(ani, "Pipe", true);
            else
                UpdateAnimation(ani, "Pipe", false);
            #endregion
            // Register 220 counts minutes: 135 becomes "2" + hours + "15" + minute, while 45
            // becomes "45" + minute because the hour part is dropped under 60.
            u16Value = CalAddress.mGetConverterAddrToUInt16(data, 220);
            if (u16Value / 60 > 0)
                strValue = string.Format("{0}{1}{2}{3}", u16Value / 60, Res2Str("hours"), u16Value % 60, Res2Str("minute"));
            else
                strValue = string.Format("{0}{1}", u16Value % 60, Res2Str("minute"));
            UpdateTextBlock(txtDefrostRemainTime, strValue);

            // Register 222 counts seconds with the same split: 135 becomes "2" + minute + "15" +
            // sec.
            u16Value = CalAddress.mGetConverterAddrToUInt16(data, 222);
            if (u16Value / 60 > 0)
                strValue = string.Format("{0}{1}{2}{3}", u16Value / 60, Res2Str("minute"), u16Value % 60, Res2Str("sec"));
            else
                strValue = string.Format("{0}{1}", u16Value % 60, Res2Str("sec"));
            UpdateTextBlock(txtDefrostProgresstime, strValue);

            #region Warning UI
            // Warning Occured
            addr = CalAddress.mGetConverterAddressPos(234);
            // Register 234 carries warnings in both bytes. The second byte uses bits 0x01, 0x02
            // and 0x10–0x80, the first byte uses all eight bits, and each bit lights one warning
            // image.
            SetLEDForWarning(data[addr + 1], 0x01, imgWarnIndoorTemper);//Indoor Temper
            SetLEDForWarning(data[addr + 1], 0x02, imgWarnDefrostTemper);//Defrost Temper
            SetLEDForWarning(data[addr + 1], 0x10, imgWarnFan);//Fan
            SetLEDForWarning(data[addr + 1], 0x20, imgWarnComp);//Comp
            SetLEDForWarning(data[addr + 1], 0x40, imgWarnLP);//LP
            SetLEDForWarning(data[addr + 1], 0x80, imgWarnHP);//HP
            SetLEDForWarning(data[addr], 0x01, imgWarnPump);//Warn Pump
            SetLEDForWarning(data[addr], 0x02, imgWarnRP);//Warn RP
            SetLEDForWarning(data[addr], 0x04, imgWarnINT);//Warn INT
            SetLEDForWarning(data[addr], 0x08, imgWarnSuperCooling);//Warn Supercooling
            SetLEDForWarning(data[addr], 0x10, imgWarnOP);//Warn OP
            SetLEDForWarning(data[addr], 0x20, imgWarnLowTemp);//Warn LowTemp
            SetLEDForWarning(data[addr], 0x40, imgWarnHighTemp);//Warn HighTemp
            SetLEDForWarning(data[addr], 0x80, imgWarnLpUnstable);//Warn LpUnstable

            // Register 235 contributes only the lock warning at bit 0x02.
            addr = CalAddress.mGetConverterAddressPos(235);
            SetLEDForWarning(data[addr + 1], 0x02, imgWarnLock);//Warn Lock
            #endregion

            #region MainSensorTemperPanel
            s16Value = CalAddress.mGetConverterAddrToInt16(data, 210);
            dValue = (double)s16Value * 0.1;
            // Current temperature is the signed value of register 218 times 0.1, so raw -185 shows
            // "-18.5℃". This is the same text its table entry wrote earlier.
            s16Value = CalAddress.mGetConverterAddrToInt16(data, 218);
            minValue = (double)s16Value * 0.1;
            //현재온도
            UpdateTextBlock(curTemper, string.Format("{0:F1}{1}", minValue, GetUnit(Eunit.tem)));

            // recent_data[92] is the controller's stored copy of register 292 (92 = 292 - 200),
            // the OP mode. A nonzero value shows the setpoint from register 293, and zero shows
            // register 236; the mode comes from that stored copy rather than from data.
            if (controller.recent_data[92] > 0)
                s16Value = CalAddress.mGetConverterAddrToInt16(data, 293); // 설정온도 냉동
            else
                s16Value = CalAddress.mGetConverterAddrToInt16(data, 236); // 설정온도 냉장
            //설정온도
            dValue = (double)s16Value * 0.1;
            // Shown with one decimal, so raw 35 appears as "3.5℃".
            UpdateTextBlock(setupTemper, string.Format("{0:F1}{1}", dValue, GetUnit(Eunit.tem)));
            // Registers 262 and 263 are used/unused switches; a nonzero value opens the matching
            // sensor row to height 45, and zero collapses it.
            u16Value = CalAddress.mGetConverterAddrToUInt16(data, 262);
            if (u16Value > 0)
                ShowDefrostTempPanel(IndoorSensorTemper, true);
            else
                ShowDefrostTempPanel(IndoorSensorTemper, false);

            u16Value = CalAddress.mGetConverterAddrToUInt16(data, 263);
            if (u16Value > 0)
                ShowDefrostTempPanel(DefrostSensorTemper, true);
            else
                ShowDefrostTempPanel(DefrostSensorTemper, false);

            //설정온도 OP모드
            u16Value = CalAddress.mGetConverterAddrToUInt16(data, 292);
            // OP mode decides which setpoint pair can be edited. Nonzero shows the buttons for
            // registers 293 and 294 and collapses those for 236 and 237; zero does the reverse.
            if (u16Value > 0)
            {
                ShowUI(btnSetupTemper, false);
                ShowUI(btnSetupCoolingTolerance, false);
                ShowUI(btnSetupFrozen, true);
                ShowUI(btnSetupFrozenDev, true);
            }
            else
            {
                ShowUI(btnSetupTemper, true);
                ShowUI(btnSetupCoolingTolerance, true);
                ShowUI(btnSetupFrozen, false);
                ShowUI(btnSetupFrozenDev, false);
            }
            #endregion

            #region Defrost Time
            // Cycle count from register 246, passed to every slot so the chart gets the same count
            // for each of them.
            u16Value = CalAddress.mGetConverterAddrToUInt16(data, 246);
            //제상 스케줄
            if (defrostScheduleWnd != null)
            {
                // Only while the dialog is open: the current time comes from the low bytes of
                // registers 200 and 201. Slots 1–9 read registers 253–261, the same addresses
                // SetDefrostTimeForDWController writes, and pass both bytes of each.
                defrostScheduleWnd.scheduleChart.SetCurrentTime(CalAddress.mGetConverterAddrToLowByte(data, 200), CalAddress.mGetConverterAddrToLowByte(data, 201));

                addr = CalAddress.mGetConverterAddressPos(253);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, data[addr], data[addr + 1], u16Value);

                addr = CalAddress.mGetConverterAddressPos(254);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, data[addr], data[addr + 1], u16Value);

                addr = CalAddress.mGetConverterAddressPos(255);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, data[addr], data[addr + 1], u16Value);

                addr = CalAddress.mGetConverterAddressPos(256);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, data[addr], data[addr + 1], u16Value);

                addr = CalAddress.mGetConverterAddressPos(257);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, data[addr], data[addr + 1], u16Value);

                addr = CalAddress.mGetConverterAddressPos(258);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, data[addr], data[addr + 1], u16Value);

                addr = CalAddress.mGetConverterAddressPos(259);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, data[addr], data[addr + 1], u16Value);

                addr = CalAddress.mGetConverterAddressPos(260);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, data[addr], data[addr + 1], u16Value);

                addr = CalAddress.mGetConverterAddressPos(261);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, data[addr], data[addr + 1], u16Value);
            }
            #endregion
        }

        /// <summary>
        /// Same dispatch pattern as ShowUI, but for a grid row; the delegate type only has to match
        /// the (RowDefinition, bool) signature.
        /// </summary>
        private void ShowDefrostRemainTimePanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowDefrostRemainTimePanelCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowDefrostTempPanelCallDelegate(ShowDefrostRemainTimePanelCall), rdef, bShow);
        }
        /// <summary>
        /// Sets a sensor temperature row open or closed, hopping to the row's Dispatcher when
        /// called from another thread.
        /// </summary>
        private void ShowDefrostTempPanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowDefrostTempPanelCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowDefrostTempPanelCallDelegate(ShowDefrostTempPanelCall), rdef, bShow);
        }

        /// <summary>
        /// Height 0 hides the remaining-time row and 18 shows it; only the row height changes, the
        /// row's content is untouched.
        /// </summary>
        private void ShowDefrostRemainTimePanelCall(RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(18);
            else
                rdef.Height = new GridLength(0);
        }
        /// <summary>
        /// Height 0 hides a sensor row and 45 shows it.
        /// </summary>
        private void ShowDefrostTempPanelCall(RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }

        /// <summary>
        /// Uses Hidden rather than Collapsed, so the label keeps its layout space and blinking does
        /// not shift the elements around it.
        /// </summary>
        public void RemoteVisibility(bool bVal)
        {
            if (txtRemoteStop.CheckAccess())
                if (bVal)
                    txtRemoteStop.Visibility = Visibility.Visible;
                else
                    txtRemoteStop.Visibility = Visibility.Hidden;
            else
                txtRemoteStop.Dispatcher.BeginInvoke(new UPdateRemoteVisibility(RemoteVisibility), bVal);
        }
        /// <summary>
        /// Body of the background blink thread: shown for 1.5 s, then hidden for 0.5 s, a 2 s cycle
        /// that repeats until bthFlicker is cleared. Each visibility change is queued to the UI
        /// thread through RemoteVisibility.
        /// </summary>
        public void RemoteFlicker()
        {
            while (bthFlicker)
            {
                if (bFlicker == true)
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
        /// Always queues through BeginInvoke, even on the UI thread, so the style change is applied
        /// after the current work finishes.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }

        /// <summary>
        /// Swaps the border between the two styles loaded in Init.
        /// </summary>
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }
        /// <summary>
        /// Sets the row height directly with no thread check, so the caller must already be on the
        /// row's Dispatcher thread.
        /// </summary>
        private void ShowDefrostSensorTemperCall(bool bShow)
        {
            if (bShow)
                DefrostSensorTemper.Height = new GridLength(45);
            else
                DefrostSensorTemper.Height = new GridLength(0);
        }

        #region delegate
        /// <summary>
        /// Setpoint edits for registers 236, 237, 293 and 294 skip BtnRuningFilter, so they are
        /// accepted while the controller runs.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            BtnEventFromModeBusInfos(236, sender);
        }

        /// <summary>
        /// Opens the schedule chart modally. While ShowDialog blocks, defrostScheduleWnd is
        /// non-null and UpdateUI keeps feeding it; clearing the field afterwards stops those
        /// pushes.
        /// </summary>
        private void imgSetupDefrostSchedule_MouseUp(object sender, MouseButtonEventArgs e)
        {

            defrostScheduleWnd = new ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            // Slot edits made in the chart come back through ChangeDefrostTime.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += ChangeDefrostTime;
            defrostScheduleWnd.ShowDialog();

            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Unpacks a seven-byte buffer: bytes 0–1 hold the converter id, then one byte each for
        /// controller id, equipment number, slot count, hour and minute.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            UInt16 converter_id = 0;
            byte controller_id = 0;
            byte eqpNo = 0;
            byte count = 0;
            byte hour = 0;
            byte min = 0;

            // BitConverter reads the two bytes in the machine's byte order.
            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            min = buffer[6];

            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, min);
        }
        /// <summary>
        /// Builds one register write for a defrost slot and a readable description of it, and logs
        /// any exception instead of throwing; nothing is written when controller is null.
        /// </summary>
        public void SetDefrostTimeForDWController(UInt16 converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (controller != null)
                {
                    UInt16 addr = 0;
                    byte[] temp = new byte[2];

                    // Slots 1 to 9 map to registers 0x00FD–0x0105, which is 253–261, the same
                    // registers UpdateUI reads into the chart.
                    switch (count)
                    {
                        case 1:
                            addr = 0x00FD;
                            break;
                        case 2:
                            addr = 0x00FE;
                            break;
                        case 3:
                            addr = 0x00FF;
                            break;
                        case 4:
                            addr = 0x0100;
                            break;
                        case 5:
                            addr = 0x0101;
                            break;
                        case 6:
                            addr = 0x0102;
                            break;
                        case 7:
                            addr = 0x0103;
                            break;
                        case 8:
                            addr = 0x0104;
                            break;
                        case 9:
                            addr = 0x0105;
                            break;
                    }

                    // Minute goes in byte 0 and hour in byte 1, so on a little-endian machine hour
                    // 6, minute 30 packs to 0x061E, which is 1566.
                    temp[1] = hour;
                    temp[0] = minute;

                    UInt16 value = BitConverter.ToUInt16(temp, 0);
                    // For slot 3 at 6:05 the text reads "No.3", the defrost_time label, then "6",
                    // hour2 and "05" with minute, because D2 zero-pads the minutes.
                    String strTemp = string.Format("No.{0} {1} : {2}{3} {4:D2}{5}", count, Res2Str("defrost_time"), hour, Res2Str("hour2"), minute, Res2Str("minute"));

                    SetValueForController(addr, value, strTemp);
                }
            }
            catch (Exception ex)
            {
                // Logs the message and stack trace so that a failed write does not propagate to
                // the chart's event.
                Logging.PrintLog("DV_UCDWDDC201V10::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Refuses with a message box when there is no controller.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // recent_data[33] is the stored copy of register 233 (33 = 233 - 200), and 0x02 is the
            // power bit UpdateUI reads from that register.
            SetupChangePowerValue((UInt16)233, (UInt16)controller.recent_data[33], (UInt16)0x02, (UInt16)0x01);
        }

        private void imgDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // Same register copy as the power button, here with the defrost bit 0x08 that UpdateUI
            // reads.
            SetupChangeDefrostValue((UInt16)233, (UInt16)controller.recent_data[33], (UInt16)0x08, (UInt16)0x1000);
        }
        #endregion

        /// <summary>
        /// Puts the view back to its idle look: the power and defrost icons, output LEDs and
        /// warning images get a zero value and a zero mask, and the setup text blocks are emptied
        /// until the next UpdateUI fills them from the table.
        /// </summary>
        public override void InitializeUI()
        {
            // UI Reset
            // -------------------------------------------- System Value
            // power icon
            SetImagePowerButton(imgPower, (byte)0, (byte)0);
            SetImageDefrostButton(imgDefrost, (byte)0, (byte)0);
            // LED Ani
            SetLEDForSystem((byte)0, (byte)0, imgOutputFan);
            SetLEDForSystem((byte)0, (byte)0, imgOutputRefrigeratedSV);
            SetLEDForSystem((byte)0, (byte)0, imgOutputFrozenSV);
            SetLEDForSystem((byte)0, (byte)0, imgOutputWaterSV);
            SetLEDForSystem((byte)0, (byte)0, imgOutputPump);
            SetLEDForSystem((byte)0, (byte)0, imgOutputFuzzySV);
            SetLEDForSystem((byte)0, (byte)0, imgOutputDefrost);
            //Warning Ani
            SetLEDForSystem((byte)0, (byte)0, imgWarnIndoorTemper);
            SetLEDForSystem((byte)0, (byte)0, imgWarnDefrostTemper);
            SetLEDForSystem((byte)0, (byte)0, imgWarnFan);
            SetLEDForSystem((byte)0, (byte)0, imgWarnComp);
            SetLEDForSystem((byte)0, (byte)0, imgWarnLP);
            SetLEDForSystem((byte)0, (byte)0, imgWarnHP);
            SetLEDForSystem((byte)0, (byte)0, imgWarnPump);
            SetLEDForSystem((byte)0, (byte)0, imgWarnRP);
            SetLEDForSystem((byte)0, (byte)0, imgWarnINT);
            SetLEDForSystem((byte)0, (byte)0, imgWarnSuperCooling);
            SetLEDForSystem((byte)0, (byte)0, imgWarnOP);
            SetLEDForSystem((byte)0, (byte)0, imgWarnLowTemp);
            SetLEDForSystem((byte)0, (byte)0, imgWarnHighTemp);
            SetLEDForSystem((byte)0, (byte)0, imgWarnLpUnstable);
            SetLEDForSystem((byte)0, (byte)0, imgWarnLock);
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupReturnPower, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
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
        /// Tolerance for the refrigeration setpoint, register 237, which is visible only while OP
        /// mode is zero.
        /// </summary>
        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            BtnEventFromModeBusInfos(237, sender);
        }

        /// <summary>
        /// This and the handlers down to the OP mode button call BtnRuningFilter first, so these
        /// settings can only be changed while the controller is not running.
        /// </summary>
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
        /// Register 262 is a used/unused switch; its value also opens or closes the indoor sensor
        /// row in UpdateUI.
        /// </summary>
        private void btnSetupIndoorTemp_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(262, sender);
        }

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

        private void btnSetupLOCK_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(291, sender);
        }

        /// <summary>
        /// Register 292 is the OP mode that UpdateUI uses to choose which setpoint and which pair
        /// of setpoint buttons to show.
        /// </summary>
        private void btnSetupOPMode_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(292, sender);
        }

        /// <summary>
        /// Frozen setpoint, register 293, shown only while OP mode is nonzero and editable even
        /// while running.
        /// </summary>
        private void btnSetupFrozen_Click(object sender, RoutedEventArgs e)
        {
            BtnEventFromModeBusInfos(293, sender);
        }

        private void btnSetupFrozenDev_Click(object sender, RoutedEventArgs e)
        {
            BtnEventFromModeBusInfos(294, sender);
        }


        /// <summary>
        /// Temperature, percent and ppm use fixed symbols, the other units come from localized
        /// resources, and empty returns an empty string.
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
            }
            return result;
        }
        /// <summary>
        /// 가동 상태등을 체크하여 디테일뷰에서 표시의 변경을 방지한다
        /// </summary>
        /// <returns></returns>
        public bool BtnRuningFilter()
        {
            // Dereferences controller, so it must be set; a true result tells the caller to
            // abandon the edit.
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// 정의된 Converter 주소의 ModelBus를 이용하여 설비 설정값표시를 처리하는 함수
        /// </summary>
        /// <param name="addr">주소</param>
        public void BtnEventFromModeBusInfos(UInt16 addr, object sender)
        {
            // Chooses an editor from the register's table entry and does nothing when there is no
            // table or no entry for addr. The current raw value always comes from recent_data[addr
            // - 200].
            String tmpStr = string.Empty;

            if (updateinfos == null)
                return;

            ModeBusInfo info;
            updateinfos.TryGetValue(addr, out info);

            if (info == null)
                return;

            // List-only registers open a selector over all their labels, with the stored value
            // passed so the current choice can be matched.
            if (info.bDataFormat == false)
            {
                SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, info.dataOptions);
            }
            else
            {
                // Numeric registers with a labeled special value pass only the first enumerated
                // option. Every such entry in this table has exactly one, such as 0 = unused for
                // register 239 or -451 = unused for 278, together with whether the stored value
                // currently equals it.
                if (info.dataOptions != null && info.dataOptions.Count > 0)
                {
                    Dictionary<int, string>.Enumerator enumerator = info.dataOptions.GetEnumerator();
                    if (enumerator.MoveNext())
                    {
                        // Bounds are divided by GetMulty as doubles, so register 237 (1..99,
                        // mul01) gives 0.1 and 9.9 with the range text "0.1 ~ 9.9℃".
                        tmpStr = GetRange(info.min, info.max, info.multy, info.unit);
                        SetupControllerValue_SingleMatchedValue(sender, GetUnit(info.unit), addr, GetMulty(info.multy), tmpStr, info.min / GetMulty(info.multy), info.max / GetMulty(info.multy), false, enumerator.Current.Key, enumerator.Current.Value, controller.recent_data[addr - 200] == enumerator.Current.Key);
                    }
                }
                else
                {
                    // Plain numeric registers get the range text and scaled bounds without any
                    // labeled option.
                    tmpStr = GetRange(info.min, info.max, info.multy, info.unit);
                    SetupControllerValue(sender, GetUnit(info.unit), addr, GetMulty(info.multy), tmpStr, info.min / GetMulty(info.multy), info.max / GetMulty(info.multy));
                }
            }
        }
        /// <summary>
        /// 정의된 update_info를 이용하여 설비 상태 표시를 처리하는 함수
        /// </summary>
        /// <param name="data">수신 데이터</param>
        public void UpdateFromModeBusInfos(byte[] data)
        {
            Int16 s16Value;
            UInt16 u16Value;
            String strValue, strValuesub;
            // Rebuilds the text of every table entry from data. A labeled value wins, then numeric
            // formatting when bDataFormat is true, otherwise "MissMatchData". The iteration order
            // of the dictionary values does not matter, because each entry writes its own
            // TextBlock.
            foreach (ModeBusInfo info in updateinfos.Values)
            {
                s16Value = 0;
                u16Value = 0;
                strValuesub = string.Empty;
                strValue = string.Empty;
                // Unsigned read: for register 239, raw 0 shows the unused label and raw 30 shows
                // "30" with the seconds suffix.
                if (info.size == Esize.U2)
                {
                    u16Value = CalAddress.mGetConverterAddrToUInt16(data, info.addr);
                    if(info.dataOptions != null)
                        info.dataOptions.TryGetValue(u16Value, out strValue);
                    // TryGetValue leaves the string null on a miss, so null and empty both count
                    // as "no label".
                    if (strValue == null || strValue == string.Empty || strValue == "")
                    {
                        if (info.bDataFormat)
                        {
                            if (info.multy == Emulty.mul01)
                                strValuesub = string.Format("{0:F1}", u16Value * 0.1);
                            else
                                strValuesub = u16Value.ToString();
                            strValue = string.Format("{0}{1}", strValuesub, GetUnit(info.unit));
                        }
                        else
                        {
                            // List-only registers such as register 221 show this marker for a
                            // value outside their labels, for example raw 7.
                            strValue = "MissMatchData";
                        }
                    }
                }
                else if (info.size == Esize.S2)
                {
                    // Signed read: for register 209, raw -123 with mul01 shows "-12.3℃".
                    s16Value = CalAddress.mGetConverterAddrToInt16(data, info.addr);
                    if (info.dataOptions != null)
                        info.dataOptions.TryGetValue(s16Value, out strValue);
                    if (strValue == null || strValue == string.Empty || strValue == "")
                    {
                        if (info.bDataFormat)
                        {
                            if (info.multy == Emulty.mul01)
                                strValuesub = string.Format("{0:F1}", s16Value * 0.1);
                            else
                                strValuesub = s16Value.ToString();
                            strValue = string.Format("{0}{1}", strValuesub, GetUnit(info.unit));
                        }
                        else
                        {
                            // A signed list-only register whose value has no label also shows this
                            // marker.
                            strValue = "MissMatchData";
                        }
                    }
                }
                // Called once per entry whichever branch produced the text.
                UpdateTextBlock(info.upDateUI, strValue);
            }
        }
        /// <summary>
        /// Option Data를 사용할경우 값을 찾아 출력하는 함수
        /// </summary>
        /// <param name="data">정의된 Address Value</param>
        /// <param name="info">UpdateModeBusinfo</param>
        /// <returns>불일치시 null</returns>
        public string OptionDataReturn(Int16 data, ModeBusInfo info)
        {
            // Requires a non-null dataOptions and returns the label for data, or null when data
            // has no label.
            string str;
            info.dataOptions.TryGetValue(data, out str);
            return str == null ? null : str;
        }
        /// <summary>
        /// Option Data를 사용할경우 값을 찾아 출력하는 함수
        /// </summary>
        /// <param name="data">정의된 Address Value</param>
        /// <param name="info">UpdateModeBusinfo</param>
        /// <returns>불일치시 null</returns>
        public string OptionDataReturn(UInt16 data, ModeBusInfo info)
        {
            // Unsigned overload with the same lookup, also returning null when the value has no
            // label.
            string str;
            info.dataOptions.TryGetValue(data, out str);
            return str == null ? null : str;
        }
        /// <summary>
        /// mul0 prints whole bounds (register 241 gives "1 ~ 900" with the seconds suffix); any
        /// other multiplier divides by 10 with one decimal (register 236 gives "-45.0 ~ 50.0℃").
        /// </summary>
        private string GetRange(int min, int max, Emulty mul, Eunit unit)
        {
            string result = string.Empty;
            if (mul == Emulty.mul0)
                result = string.Format("{0} : {1} ~ {2}{3}", Res2Str("range"), min, max, GetUnit(unit));
            else
                result = string.Format("{0} : {1:F1} ~ {2:F1}{3}", Res2Str("range"),(double)min / GetMulty(mul),(double)max / GetMulty(mul), GetUnit(unit));
            return result;
        }
        /// <summary>
        /// Divisor applied to raw bounds: 1 for mul0, 10 otherwise.
        /// </summary>
        private double GetMulty(Emulty mul)
        {
            return mul == Emulty.mul0 ? 1 : 10;
        }

        /// <summary>
        /// Defines every register the view reads or edits through the table, each keyed by its own
        /// address; it runs once per instance from Init.
        /// </summary>
        public void InsertModeBusData()
        {
            if (updateinfos == null)
                return;

            ListValueItems tempdata = null;

            // Sensor temperatures, signed with 0.1 °C steps; register 218 feeds the
            // current-temperature text.
            updateinfos.Add(209, new ModeBusInfo(curIndoorSensorTemper, 209, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2));
            updateinfos.Add(210, new ModeBusInfo(curDefrostSensorTemper, 210, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2));
            updateinfos.Add(218, new ModeBusInfo(curTemper, 218, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2));

            tempdata = new ListValueItems();
            tempdata.Add(0, Res2Str("ready"));
            tempdata.Add(1, Res2Str("pump_delay"));
            tempdata.Add(2, Res2Str("pump_run"));
            tempdata.Add(3, Res2Str("pump_end"));
            tempdata.Add(4, Res2Str("fuzzy_run"));
            tempdata.Add(5, Res2Str("completed2"));
            // Defrost step is list-only, so its six labels are the only values it can show.
            updateinfos.Add(221, new ModeBusInfo(txtDefrostStep, 221, 0, 5, Eunit.empty, Emulty.mul0, Esize.U2, tempdata, false));

            // Refrigeration (236) and frozen (293) setpoints share the range -45.0..50.0 ℃, and
            // their tolerances (237, 294) share 0.1..9.9 ℃.
            updateinfos.Add(236, new ModeBusInfo(txtSetupTemper, 236, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2));
            updateinfos.Add(293, new ModeBusInfo(txtSetupFrozen, 293, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2));
            updateinfos.Add(237, new ModeBusInfo(txtSetupCoolingTolerance, 237, 1, 99, Eunit.tem, Emulty.mul01, Esize.S2));
            updateinfos.Add(294, new ModeBusInfo(txtSetupFrozenDev, 294, 1, 99, Eunit.tem, Emulty.mul01, Esize.S2));
            tempdata = new ListValueItems();
            tempdata.Add(0, Res2Str("unused"));
            // Delay registers range from 1 upward, so the raw 0 that falls outside that range is
            // shown and offered as "unused" rather than as a number.
            updateinfos.Add(239, new ModeBusInfo(txtSetupReturnPower, 239, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, tempdata, true));
            tempdata = new ListValueItems();
            tempdata.Add(0, Res2Str("unused"));
            updateinfos.Add(240, new ModeBusInfo(txtSetupStopDelay, 240, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, tempdata, true));
            tempdata = new ListValueItems();
            tempdata.Add(0, Res2Str("unused"));
            updateinfos.Add(241, new ModeBusInfo(txtSetupCoolingDelay, 241, 1, 900, Eunit.sec, Emulty.mul0, Esize.U2, tempdata, true));
            tempdata = new ListValueItems();
            tempdata.Add(0, Res2Str("always"));
            tempdata.Add(1, Res2Str("interlock2"));
            // List-only choices: 0 and 1 for register 244, and 0 to 2 for register 245.
            updateinfos.Add(244, new ModeBusInfo(txtSetupAirBlow, 244, 0, 1, Eunit.empty, Emulty.mul0, Esize.U2, tempdata, false));
            tempdata = new ListValueItems();
            tempdata.Add(0, Res2Str("unused"));
            tempdata.Add(1, Res2Str("cycle"));
            tempdata.Add(2, Res2Str("input"));
            updateinfos.Add(245, new ModeBusInfo(txtSetupStartType, 245, 0, 2, Eunit.empty, Emulty.mul0, Esize.U2, tempdata, false));
            // Plain numeric settings with no labeled values: cycle count, pump delay and the two
            // run times.
            updateinfos.Add(246, new ModeBusInfo(txtSetupCycleCount, 246, 1, 9, Eunit.count, Emulty.mul0, Esize.U2));
            updateinfos.Add(247, new ModeBusInfo(txtSetupPumpDelay, 247, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2));
            updateinfos.Add(248, new ModeBusInfo(txtSetupPumpRun, 248, 1, 60, Eunit.min, Emulty.mul0, Esize.U2));
            updateinfos.Add(249, new ModeBusInfo(txtSetupFuzzyRun, 249, 1, 60, Eunit.min, Emulty.mul0, Esize.U2));
            tempdata = new ListValueItems();
            tempdata.Add(0, Res2Str("unused"));
            updateinfos.Add(250, new ModeBusInfo(txtSetupDefrostAfterAirBowDelay, 250, 1, 360, Eunit.sec, Emulty.mul0, Esize.U2, tempdata, true));
            tempdata = new ListValueItems();
            tempdata.Add(0, Res2Str("unused"));
            updateinfos.Add(251, new ModeBusInfo(txtSetupDefrostAfterCoolingDelay, 251, 1, 360, Eunit.sec, Emulty.mul0, Esize.U2, tempdata, true));
            tempdata = new ListValueItems();
            tempdata.Add(0, Res2Str("unused"));
            updateinfos.Add(252, new ModeBusInfo(txtSetupDefrostAfterHighTempDelay, 252, 1, 240, Eunit.min, Emulty.mul0, Esize.U2, tempdata, true));

            tempdata = new ListValueItems();
            tempdata.Add(0, Res2Str("unused"));
            tempdata.Add(1, Res2Str("used"));
            // Registers 262 and 263 share one option instance, so both always show the same
            // unused/used labels.
            updateinfos.Add(262, new ModeBusInfo(txtSetupIndoorTemp, 262, 0, 1, Eunit.empty, Emulty.mul0, Esize.U2, tempdata, false));
            updateinfos.Add(263, new ModeBusInfo(txtSetupDefrostTemp, 263, 0, 1, Eunit.empty, Emulty.mul0, Esize.U2, tempdata, false));
            updateinfos.Add(264, new ModeBusInfo(txtSetupIndoorTempCal, 264, -99, 99, Eunit.tem, Emulty.mul01, Esize.S2));
            updateinfos.Add(265, new ModeBusInfo(txtSetupDefrostTempCal, 265, -99, 99, Eunit.tem, Emulty.mul01, Esize.S2));

            tempdata = new ListValueItems();
            tempdata.Add(0, "OP");
            tempdata.Add(1, "INT");
            tempdata.Add(2, "OC");
            tempdata.Add(3, "RP");
            tempdata.Add(4, "DEF");
            tempdata.Add(5, "RM");
            tempdata.Add(6, "LOCK");
            // Digital inputs 6–8 each select one of seven input functions; each register gets its
            // own option instance holding the same seven labels.
            updateinfos.Add(266, new ModeBusInfo(txtSetupDI6, 266, 0, 6, Eunit.empty, Emulty.mul0, Esize.U2, tempdata, false));
            tempdata = new ListValueItems();
            tempdata.Add(0, "OP");
            tempdata.Add(1, "INT");
            tempdata.Add(2, "OC");
            tempdata.Add(3, "RP");
            tempdata.Add(4, "DEF");
            tempdata.Add(5, "RM");
            tempdata.Add(6, "LOCK");
            updateinfos.Add(267, new ModeBusInfo(txtSetupDI7, 267, 0, 6, Eunit.empty, Emulty.mul0, Esize.U2, tempdata, false));
            tempdata = new ListValueItems();
            tempdata.Add(0, "OP");
            tempdata.Add(1, "INT");
            tempdata.Add(2, "OC");
            tempdata.Add(3, "RP");
            tempdata.Add(4, "DEF");
            tempdata.Add(5, "RM");
            tempdata.Add(6, "LOCK");
            updateinfos.Add(268, new ModeBusInfo(txtSetupDI8, 268, 0, 6, Eunit.empty, Emulty.mul0, Esize.U2, tempdata, false));
            tempdata = new ListValueItems();
            tempdata.Add(0, Res2Str("unused"));
            updateinfos.Add(270, new ModeBusInfo(txtSetupSensorTimeFan, 270, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, tempdata, true));
            tempdata = new ListValueItems();
            tempdata.Add(0, Res2Str("unused"));
            updateinfos.Add(271, new ModeBusInfo(txtSetupSensorTimeComp, 271, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, tempdata, true));
            tempdata = new ListValueItems();
            tempdata.Add(0, Res2Str("unused"));
            updateinfos.Add(272, new ModeBusInfo(txtSetupSensorTimeLP, 272, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, tempdata, true));
            tempdata = new ListValueItems();
            tempdata.Add(0, Res2Str("unused"));
            updateinfos.Add(273, new ModeBusInfo(txtSetupSensorTimeHP, 273, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, tempdata, true));
            tempdata = new ListValueItems();
            tempdata.Add(0, Res2Str("unused"));
            updateinfos.Add(274, new ModeBusInfo(txtSetupSensorTimePump, 274, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, tempdata, true));
            tempdata = new ListValueItems();
            tempdata.Add(0, Res2Str("unused"));
            updateinfos.Add(275, new ModeBusInfo(txtSetupSensorTimeDI6, 275, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, tempdata, true));
            tempdata = new ListValueItems();
            tempdata.Add(0, Res2Str("unused"));
            updateinfos.Add(276, new ModeBusInfo(txtSetupSensorTimeDI7, 276, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, tempdata, true));
            tempdata = new ListValueItems();
            tempdata.Add(0, Res2Str("unused"));
            updateinfos.Add(277, new ModeBusInfo(txtSetupSensorTimeDI8, 277, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, tempdata, true));
            tempdata = new ListValueItems();
            // -451 sits one step below the -450 minimum, so that raw value is labeled unused,
            // while every value from -450 to 500 shows as a temperature.
            tempdata.Add(-451, Res2Str("unused"));
            updateinfos.Add(278, new ModeBusInfo(txtSetupLowTemp, 278, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2, tempdata, true));
            tempdata = new ListValueItems();
            tempdata.Add(-451, Res2Str("unused"));
            updateinfos.Add(279, new ModeBusInfo(txtSetupHighTemp, 279, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2, tempdata, true));
            tempdata = new ListValueItems();
            tempdata.Add(0, Res2Str("unused"));
            updateinfos.Add(280, new ModeBusInfo(txtSetupHLPUnstable, 280, 1, 20, Eunit.count, Emulty.mul0, Esize.U2, tempdata, true));

            // Accumulated run hours for five outputs, plain unsigned counts from 0 to 60000.
            updateinfos.Add(281, new ModeBusInfo(txtFanAccumTime, 281, 0, 60000, Eunit.hours, Emulty.mul0, Esize.U2));
            updateinfos.Add(282, new ModeBusInfo(txtRefrigeratedAccumTime, 282, 0, 60000, Eunit.hours, Emulty.mul0, Esize.U2));
            updateinfos.Add(283, new ModeBusInfo(txtFrozenAccumTime, 283, 0, 60000, Eunit.hours, Emulty.mul0, Esize.U2));
            updateinfos.Add(284, new ModeBusInfo(txtPumpAccumTime, 284, 0, 60000, Eunit.hours, Emulty.mul0, Esize.U2));
            updateinfos.Add(285, new ModeBusInfo(txtDefrostAccumTime, 285, 0, 60000, Eunit.hours, Emulty.mul0, Esize.U2));
            tempdata = new ListValueItems();
            tempdata.Add(0, Res2Str("normal_control"));
            tempdata.Add(1, Res2Str("output_off"));
            // Lock setting, list-only with two labels.
            updateinfos.Add(291, new ModeBusInfo(txtSetupLOCK, 291, 0, 1, Eunit.empty, Emulty.mul0, Esize.U2, tempdata, false));
            tempdata = new ListValueItems();
            tempdata.Add(0, Res2Str("refrigeration_mode"));
            tempdata.Add(1, Res2Str("forzen_mode"));
            // OP mode register 292, read back by UpdateUI through recent_data[92].
            updateinfos.Add(292, new ModeBusInfo(txtSetupOPMode, 292, 0, 1, Eunit.empty, Emulty.mul0, Esize.U2, tempdata, false));
        }
	}
}
